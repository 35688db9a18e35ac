/*
 * Renders multi-page statistics reports through PrintDocument PrintPage handlers, drawing one page
 * per call. The four handlers cover period or daily data, as measured values or as averages. The
 * caller first loads a job with SetPeriodData or SetDailyData, which resets the counters, copies
 * the charts and picks the first selected channel; it then attaches one handler to the
 * PrintDocument, and the framework calls it until HasMorePages is false. Between calls the
 * handlers keep their place in fields: the next row index, the page number, whether the chart is
 * still due, the current channel and, for daily reports, the day index. Each selected channel gets
 * its own run of pages, each with a header block, a chart on its first page and a ruled table.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart.Tools;
using Steema.TeeChart;


namespace Drameza.ELVERIX.AS60.Report
{
    /// <summary>
    /// Keeps all job progress in instance fields, so one instance serves one print job at a time,
    /// and a Set*Data call must come before each job.
    /// </summary>
    public class PrintDataVM
    {
        #region 定数定義
        // 印刷用定数定義
        public const int PrintPerPageDataCount = 50;    // 値一覧の1ページあたりのデータ数
        public const int PrintAlarmDataCount = 500;     // アラーム一覧の1ページあたりのデータ数
        /// <summary>
        /// Besides its name, this value 10 serves in both header methods as the HeaderOffsetY index
        /// of the third memo title row.
        /// </summary>
        public const int PrintAlarmPageCount = 10;      // アラーム一覧の印刷ページ数
        /// <summary>
        /// Height of the header block drawn on every page; its last row sits at offset 250, so
        /// tables start 15 units below it.
        /// </summary>
        private const int PrintHeader = 265;
        /// <summary>
        /// Row pitch of every table; a row's text is bottom-aligned at its y and that row's top
        /// rule is drawn 15 units above.
        /// </summary>
        private const int OffsetYHeight = 15;           // Y位置OffSet値
        /// <summary>
        /// Width of each data column; every column x is a base offset plus a multiple of 66.
        /// </summary>
        private const int ItemLength = 66;
        private const string PrintHeaderChannel = "ch:";
        private const string PrintChannel_X = "X";
        private const string PrintChannel_Y = "Y";
        private const string PrintChannel_Z = "Z";
        #endregion

        #region メンバー定義
        /// <summary>
        /// Created in Init; PrintDefaultSetting writes margins and orientation into its default
        /// page settings.
        /// </summary>
        PrintDocument _PrintDocument;
        PeriodStatistics _PeriodStatistics;
        DailyStatisticsData _DailyStatisticsData;
        AS60ConversionProjectItem _AS60ConversionProjectItem;
        AS60ConversionProject _AS60ConversionProject;
        /// <summary>
        /// Charts keyed by day index times 3 plus 0, 1 or 2 for X, Y, Z; period jobs keep
        /// _DateIndex at 0, so they use keys 0 to 2.
        /// </summary>
        Dictionary<int, TChart> _ChartList = new Dictionary<int, TChart>();

        /// <summary>
        /// Day being printed in daily jobs; it advances only after every selected channel of that
        /// day is done.
        /// </summary>
        private int _DateIndex;
        /// <summary>
        /// Index of the next row to print in the current list; it is reset to 0 for each channel.
        /// </summary>
        private int _DataCount;
        /// <summary>
        /// Footer page number; it grows after each page that printed rows and restarts at 0 for
        /// each new day.
        /// </summary>
        private int _PrintPage;
        /// <summary>
        /// True until the current channel's chart has been drawn; it is set back to true on each
        /// channel change so the next channel's first page carries a chart.
        /// </summary>
        private bool _PrintGraph = true;
        /// <summary>
        /// Set on a channel's first average page when a valid LN1 to LN5 item is shown; it selects
        /// the longer title of the time-zone block.
        /// </summary>
        private bool _CalcAvg = false;
        /// <summary>
        /// When true, the average handlers add one 66-unit column and one row to the time-zone
        /// table for the Lden value.
        /// </summary>
        private bool LdnDisplay;

        /// <summary>
        /// Number of ReportDisplay entries whose DataValid is true; the column loops take entries 0
        /// to this count minus one, in list order.
        /// </summary>
        private int _ValidDataCount = 0;
        /// <summary>
        /// Right end of the horizontal rules in measured-value tables, computed by
        /// SetLineRightEdge.
        /// </summary>
        private int _CalcLineRightEdge = 0;
        /// <summary>
        /// Right end of the horizontal rules in average tables, also computed by SetLineRightEdge.
        /// </summary>
        private int _AvgLineRightEdge = 0;
        /// <summary>
        /// Y of the current table's top rule; the vertical lines run from here down to the last row
        /// rule.
        /// </summary>
        private int _DrawStartY;
        /// <summary>
        /// Running x of the current column; each loop first sets it to its own base offset.
        /// </summary>
        private int _OffSetItemX;
        /// <summary>
        /// Channel being printed now; VibrationChannel.Non means no channel is left and the job
        /// ends.
        /// </summary>
        private VibrationChannel _Channel;
        /// <summary>
        /// Bit flags of every channel chosen for printing; PrintStartChannel and PrintNextChannel
        /// test bits in it.
        /// </summary>
        private VibrationChannel _VibrationChannel;       //選択チャンネル

        /// <summary>
        /// Y offsets of the twelve header rows, relative to the top margin.
        /// </summary>
        private int[] HeaderOffsetY = { 0, 30, 50, 70, 110, 130, 150, 170, 190, 210, 230, 250 };

        /// <summary>
        /// The three formats are configured in Init.
        /// </summary>
        private StringFormat _FormatLeft;
        private StringFormat _FormatCenter;
        private StringFormat _FormatRight;
        private Font _PrintFont;
        private Pen _DrawPen;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrintDataVM()
        {
            // 初期化
            Init();
            // Must run after Init, because it writes into the PrintDocument that Init creates.
            PrintDefaultSetting();
        }
        #endregion

        #region Period Print Method
        /// <summary>
        /// PrintPage handler for the period measured-value report. Each call prints one page for
        /// _Channel: the header, the chart if still due, then as many StatisticsData rows from
        /// _DataCount as fit. When the list is exhausted it moves to the next selected channel, and
        /// it ends the job when none is left.
        /// </summary>
        public void pdPeriod_CalcValue(object sender, PrintPageEventArgs e)
        {
            int offsetY = 0;
            int offsetX = 0;

            // The origin is the top-left corner of the margin bounds; every position below is
            // relative to it.
            offsetY = e.MarginBounds.Top;
            offsetX = e.MarginBounds.Left;

            // ヘッダー部分
            PrintPeriodHeader(offsetY, offsetX, Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderPeriodValue, _Channel, e);
            // The header takes 265 units on every page, so continuation pages also start their
            // table below it.
            offsetY = PrintHeader + offsetY;

            // 最後のデータまで印刷したかチェック
            if (_PeriodStatistics.StatisticsData.Count != _DataCount)
            {
                // グラフ部分
                if (_PrintGraph)
                {
                    // Cleared before drawing so only the channel's first page carries the chart;
                    // DrawChartGraph moves offsetY past the chart and a gap.
                    _PrintGraph = false;
                    _CalcAvg = false;
                    DrawChartGraph(e, ref offsetY, offsetX, _Channel);
                }

                // 計算値のヘッダー部生成
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderMeasValue, _PrintFont, Brushes.Black, offsetX, offsetY, _FormatLeft);
                // The start-date and time-setting labels go on the second header line.
                offsetY += OffsetYHeight;
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, offsetX + 61, offsetY, _FormatCenter);
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeSetting, _PrintFont, Brushes.Black, offsetX + 160, offsetY, _FormatCenter);
                // Titles are centred at 167 + 66k for k from 1. With three items they fall at 233,
                // 299 and 365, the midpoints of the dividers drawn later at 200, 266, 332 and 398.
                _OffSetItemX = 167;
                for (int i = 0; i <= _ValidDataCount - 1; i++)
                {
                    _OffSetItemX += ItemLength;
                    // Each column title comes from StringAdapter.VibrationToStr for the item's
                    // DataIndex and a data kind derived from the channel and the file's
                    // AttributeFreq.
                    string Title = 
                        StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex,
                        Common.ChannelToDataAdditionKind(_Channel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq));
                    e.Graphics.DrawString(Title, _PrintFont, Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatCenter);
                }
                // The top rule sits one row pitch above the title line, because text is
                // bottom-aligned at offsetY.
                e.Graphics.DrawLine(_DrawPen, offsetX, offsetY - OffsetYHeight, offsetX + _CalcLineRightEdge, offsetY - OffsetYHeight);
                // Saves the top rule's y so the vertical lines can start there.
                _DrawStartY = offsetY - OffsetYHeight;
                offsetY += OffsetYHeight;
 
                // Each pass draws a row's top rule and then either stops or fills that row. It
                // stops when the list is exhausted or when the next row, plus 12 for the footer
                // and the font size, would pass the bottom margin.
                while (true)
                {
                    // Lets the UI message loop run between rows while a long page is being built.
                    Application.DoEvents();

                    e.Graphics.DrawLine(_DrawPen, offsetX, offsetY - OffsetYHeight, offsetX + _CalcLineRightEdge, offsetY - OffsetYHeight);

                    // 最終データかどうか
                    if ((_PeriodStatistics.StatisticsData.Count == _DataCount)
                        || ((offsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom))
                    {
                        // Steps back one row so the vertical lines end on the last rule drawn, not
                        // one pitch below it.
                        offsetY -= OffsetYHeight;
                        e.Graphics.DrawLine(_DrawPen, offsetX, _DrawStartY, offsetX, offsetY);
                        // Draws the left border at x, then a divider at x + 121 between the date
                        // and time-setting columns; in C#, 0121 is the decimal 121.
                        e.Graphics.DrawLine(_DrawPen, offsetX + 0121, _DrawStartY, offsetX + 121, offsetY);
                        // Dividers sit at 134 + 66k for k = 1 to _ValidDataCount + 1; with three
                        // items at 200, 266, 332 and 398, the last meeting _CalcLineRightEdge.
                        _OffSetItemX = 134;
                        for (int i = 0; i <= _ValidDataCount; i++)
                        {
                            _OffSetItemX += ItemLength;
                            e.Graphics.DrawLine(_DrawPen, offsetX + _OffSetItemX, _DrawStartY, offsetX + _OffSetItemX, offsetY);
                        }

                        break;
                    }

                    // Start date and time, left-aligned 3 units inside the left border.
                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.StatisticsData[_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, offsetX + 3, offsetY, _FormatLeft);
                    // Measured time, right-aligned at 190, just inside the divider at 200.
                    e.Graphics.DrawString(StringAdapter.TimeSpanToString(_PeriodStatistics.StatisticsData[_DataCount].MeasTime), _PrintFont, Brushes.Black, offsetX + 190, offsetY, _FormatRight);
                    
                    // Values are right-aligned at 189 + 66k: 255, 321 and 387 for three items,
                    // each 11 units left of its column's right divider.
                    _OffSetItemX = 189;
                    for (int i = 0; i <= _ValidDataCount - 1; i++)
                    {
                        _OffSetItemX += ItemLength;
                        // Each cell is the row's GetCalcItems value for the item's DataIndex and
                        // channel-derived data kind, formatted by StringAdapter.MeasDataToString.
                        string Value = 
                            StringAdapter.MeasDataToString(_PeriodStatistics.StatisticsData[_DataCount].GetCalcItems(
                            _AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex,
                            Common.ChannelToDataAdditionKind(_Channel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq)));
                        e.Graphics.DrawString(Value, _PrintFont, Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatRight);
                    }
                    // The index advances only after a row is fully drawn, so a page break resumes
                    // at the first unprinted row.
                    _DataCount++;
                    offsetY += OffsetYHeight;
                }

                // Counts only pages that printed rows; the first such page shows 1.
                _PrintPage++;

            }
            // Centres the footer page number and ends it 12 units above the bottom margin, the
            // space the row fit test reserves.
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + e.MarginBounds.Width / 2, e.MarginBounds.Bottom - 12, _FormatCenter);

            // 印刷データ数に変化があったかチェック
            if (_PeriodStatistics.StatisticsData.Count <= _DataCount)
            {
                // The channel is finished, so the next page starts a fresh table at row 0 with its
                // chart.
                _PrintGraph = true;
                _DataCount = 0;
                // Channels follow the order X, Y, Z, limited to those set in _VibrationChannel.
                _Channel = PrintNextChannel(_Channel);
                if (_Channel == VibrationChannel.Non)
                {
                    e.HasMorePages = false;
                    return;
                }
                e.HasMorePages = true;
                return;
            }

            // 改ページする。
            e.HasMorePages = true;
            return;

        }

        /// <summary>
        /// PrintPage handler for the period average report. It prints StatisticsAverage rows page
        /// by page, then adds a time-zone table from TimeZoneData. If that table does not fit below
        /// the last rows, the page ends; the next call finds no rows left and prints the header and
        /// the time-zone table alone.
        /// </summary>
        public void pdPeriod_AverageValue(object sender, PrintPageEventArgs e)
        {
            int offsetY = 0;
            int offsetX = 0;
            LdnDisplay = false;

            int AvgWidth = 0;
            int CalcDataNumber = 0;
            int DataNumber = 0;

            // Width and row and column counts of the time-zone table; the Lden flag adds one
            // 66-unit column, one row and one divider.
            AvgWidth = _AvgLineRightEdge;
            // One time-zone row per entry of TimeZoneData.
            DataNumber = _PeriodStatistics.TimeZoneData.Count;
            CalcDataNumber = _ValidDataCount;

            if (LdnDisplay == true)
            {
                AvgWidth = _AvgLineRightEdge + ItemLength;
                DataNumber++;
                CalcDataNumber++;
            }

            offsetY = e.MarginBounds.Top;
            offsetX = e.MarginBounds.Left;

            // ヘッダー部分
            PrintPeriodHeader(offsetY, offsetX, Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderPeriodAverage, _Channel, e);
            offsetY = PrintHeader + offsetY;

            // 最後のデータまで印刷したかチェック
            if (_PeriodStatistics.StatisticsAverage.Count != _DataCount)
            {
                // グラフ部分
                if (_PrintGraph)
                {
                    // The chart and _CalcAvg are worked out once per channel, on its first average
                    // page.
                    _PrintGraph = false;
                    _CalcAvg = false;
                    // デザイン時点で生成されない為、ここで直接生成
                    DrawChartGraph(e, ref offsetY, offsetX, _Channel);

                    // Sets _CalcAvg when any of the first _ValidDataCount entries is LN1 to LN5
                    // with DataValid true.
                    for (int i = 0; i <= _ValidDataCount - 1; i++)
                    {
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex)
                        {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[i].DataValid)
                                {
                                    _CalcAvg = true;
                                }
                                break;
                        }
                    }
                }

                // 時間Zoneなどのヘッダー部
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderAverageValue, _PrintFont, Brushes.Black, offsetX, offsetY, _FormatLeft);
                offsetY += OffsetYHeight;
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, offsetX + 61, offsetY, _FormatCenter);
                // Average tables have no time-setting column: titles are centred at 97 + 66k (163,
                // 229, ...), between dividers at 128, 194 and on.
                _OffSetItemX = 97;
                for (int i = 0; i <= _ValidDataCount - 1; i++)
                {
                    _OffSetItemX += ItemLength;
                    string Title = 
                        StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex,
                        Common.ChannelToDataAdditionKind(_Channel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq));
                    e.Graphics.DrawString(Title, _PrintFont, Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatCenter);
                }
                // The rule ends at _AvgLineRightEdge, which is 62 + 66 × (_ValidDataCount + 1).
                e.Graphics.DrawLine(_DrawPen, offsetX, offsetY - OffsetYHeight, offsetX + _AvgLineRightEdge, offsetY - OffsetYHeight);
                _DrawStartY = offsetY - OffsetYHeight;
                offsetY += OffsetYHeight;

                while (true)
                {
                    Application.DoEvents();
                    e.Graphics.DrawLine(_DrawPen, offsetX, offsetY - OffsetYHeight, offsetX + _AvgLineRightEdge, offsetY - OffsetYHeight);

                    // 最終データかどうか
                    if ((_PeriodStatistics.StatisticsAverage.Count == _DataCount)
                        || ((offsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom))
                    {
                        offsetY -= OffsetYHeight;
                        e.Graphics.DrawLine(_DrawPen, offsetX, _DrawStartY, offsetX, offsetY);
                        // Dividers sit at 62 + 66k for k = 1 to _ValidDataCount + 1; the first, at
                        // 128, closes the date column.
                        _OffSetItemX = 62;
                        for (int i = 0; i <= _ValidDataCount; i++)
                        {
                            _OffSetItemX += ItemLength;
                            e.Graphics.DrawLine(_DrawPen, offsetX + _OffSetItemX, _DrawStartY, offsetX + _OffSetItemX, offsetY);
                        }
                        break;
                    }

                    // 時間部分
                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.StatisticsAverage[_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, offsetX + 3, offsetY, _FormatLeft);

                    // 計算値部分
                    _OffSetItemX = 118;
                    // Values are right-aligned at 118 + 66k: 184, 250 and 316 for three items,
                    // each 10 units left of its divider.
                    for (int i = 0; i <= _ValidDataCount - 1; i++)
                    {
                        _OffSetItemX += ItemLength;
                        string Value = 
                            StringAdapter.MeasDataToString(_PeriodStatistics.StatisticsAverage[_DataCount].GetCalcItems(
                            _AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex,
                            Common.ChannelToDataAdditionKind(_Channel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq)));
                        e.Graphics.DrawString(Value, _PrintFont, Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatRight);
                    }
                    // Rows are consumed in list order, and the next page resumes at this index.
                    _DataCount++;
                    offsetY += OffsetYHeight;
                }

                _PrintPage++;

            }
            // The footer is drawn on every call, including a page that holds only the time-zone
            // block.
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + e.MarginBounds.Width / 2, e.MarginBounds.Bottom - 12, _FormatCenter);
            // 印刷データ数に変化があったかチェック
            if (_PeriodStatistics.StatisticsAverage.Count > _DataCount)
            {
                // 改ページする。
                e.HasMorePages = true;
                // Rows remain, so the page ends here and the next call continues at _DataCount.
                return;
            }

            // 時間ZoneAverage部
            if ((offsetY + 75 + 12 + _PrintFont.Size) < e.MarginBounds.Bottom)
            {
                // The 30-unit gap follows the fit test above, which asked for 75 units plus footer
                // room before starting the block.
                offsetY += 30;
                // With _CalcAvg set, the block title also carries the Leq-average text.
                if (_CalcAvg)
                {
                    e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneAverageShort + Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderLeqAverage, _PrintFont, Brushes.Black, offsetX, offsetY, _FormatLeft);
                }
                else
                {
                    e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneAverageShort, _PrintFont, Brushes.Black, offsetX, offsetY, _FormatLeft);
                }

                // This rule lies under the title text and forms the block's top border.
                e.Graphics.DrawLine(_DrawPen, offsetX, offsetY, offsetX + AvgWidth, offsetY);
                offsetY += OffsetYHeight;
                // The time-zone label is centred at 60, inside the first column that ends at 128.
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneShort, _PrintFont, Brushes.Black, offsetX + 60, offsetY, _FormatCenter);
                _OffSetItemX = 97;
                for (int i = 0; i <= _ValidDataCount - 1; i++)
                {
                    _OffSetItemX += ItemLength;
                    // LN1 to LN5 titles get a leading "*", while other items print their plain
                    // title.
                    switch (_AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex)
                    {
                        case DataKind.LN1:
                        case DataKind.LN2:
                        case DataKind.LN3:
                        case DataKind.LN4:
                        case DataKind.LN5:
                            string LnMarkAndTitle = "*" + StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex,
                                Common.ChannelToDataAdditionKind(_Channel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq));
                            e.Graphics.DrawString(LnMarkAndTitle, _PrintFont, Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatCenter);
                            break;
                        default:
                            string Title =
                                StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex,
                                Common.ChannelToDataAdditionKind(_Channel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq));
                            e.Graphics.DrawString(Title, _PrintFont, Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatCenter);
                            break;
                    }
                }
                e.Graphics.DrawLine(_DrawPen, offsetX, offsetY, offsetX + AvgWidth, offsetY);
                // The vertical lines start at the block's top rule, one row pitch above the header
                // text line.
                _DrawStartY = offsetY - OffsetYHeight;
                offsetY += OffsetYHeight;

                // DataNumber exceeds TimeZoneData.Count only when the Lden flag added a row; that
                // extra row gets a rule but no text in this handler.
                for (int i = 0; i <= DataNumber - 1; i++)
                {
                    if (i < _PeriodStatistics.TimeZoneData.Count)
                    {
                        // Each time-zone span is formatted from StartHour and EndHour and centred
                        // at 60.
                        e.Graphics.DrawString(StringAdapter.BaseTimeFormat(_PeriodStatistics.TimeZoneData[i].StartHour,
                            _PeriodStatistics.TimeZoneData[i].EndHour), _PrintFont, Brushes.Black, offsetX + 60, offsetY, _FormatCenter);

                        _OffSetItemX = 118;
                        for (int j = 0; j <= _ValidDataCount - 1; j++)
                        {
                            _OffSetItemX += ItemLength;
                            string Value = 
                                StringAdapter.MeasDataToString(_PeriodStatistics.TimeZoneData[i].GetCalcItems(
                                _AS60ConversionProjectItem.Report.ReportDisplay[j].DataIndex,
                                Common.ChannelToDataAdditionKind(_Channel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq)));
                            e.Graphics.DrawString(Value, _PrintFont, Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatRight);
                        }
                    }
                    // Draws the rule under each row; with no time zones, no rows or rules follow
                    // the header.
                    e.Graphics.DrawLine(_DrawPen, offsetX, offsetY, offsetX + AvgWidth, offsetY);
                    offsetY += OffsetYHeight;
                }

                // The left border runs from the top rule to the last row rule.
                e.Graphics.DrawLine(_DrawPen, offsetX, _DrawStartY, offsetX, offsetY - OffsetYHeight);
                _OffSetItemX = 62;
                // Draws CalcDataNumber + 1 dividers from 128 onward, the last meeting AvgWidth.
                for (int i = 0; i <= CalcDataNumber; i++)
                {
                    _OffSetItemX += ItemLength;
                    e.Graphics.DrawLine(_DrawPen, offsetX + _OffSetItemX, _DrawStartY, offsetX + _OffSetItemX, offsetY - OffsetYHeight);
                }

                // The time-zone block closes the channel, so the row index, chart flag and channel
                // advance as in the measured-value handler.
                _PrintGraph = true;
                _DataCount = 0;
                _Channel = PrintNextChannel(_Channel);
                if (_Channel == VibrationChannel.Non)
                {
                    e.HasMorePages = false;
                    return;
                }
                e.HasMorePages = true;
                return;
            }

            // 改ページする。
            e.HasMorePages = true;
        }
        #endregion

        #region Daily Print Method
        /// <summary>
        /// PrintPage handler for daily measured values, with the same page logic as
        /// pdPeriod_CalcValue but reading StatisticsData[_DateIndex], one day's list. After a day's
        /// last channel it moves to the next day, restarting the page number and the channel order,
        /// until the last day is done.
        /// </summary>
        public void pdDaily_CalcValue(object sender, PrintPageEventArgs e)
        {
            int offsetY = 0;
            int offsetX = 0;

            offsetY += e.MarginBounds.Top;
            offsetX += e.MarginBounds.Left;

            // ヘッダー部分
            PrintDailyHeader(offsetY, offsetX, Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderDailyValue, _Channel, e);
            // Rows start below the fixed 265-unit header.
            offsetY = PrintHeader + offsetY;


            // 最後のデータまで印刷したかチェック
            if (_DailyStatisticsData.StatisticsData[_DateIndex].Count != _DataCount)
            {
                // グラフ部分
                if (_PrintGraph)
                {
                    _PrintGraph = false;
                    _CalcAvg = false;
                    // The chart key is _DateIndex × 3 plus the channel offset, so each day prints
                    // its own three charts.
                    DrawChartGraph(e, ref offsetY, offsetX, _Channel);
                }

                // 計算値のヘッダー部生成
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderMeasValue, _PrintFont, Brushes.Black, offsetX, offsetY, _FormatLeft);
                offsetY += OffsetYHeight;
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, offsetX + 61, offsetY, _FormatCenter);
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeSetting, _PrintFont, Brushes.Black, offsetX + 160, offsetY, _FormatCenter);
                _OffSetItemX = 167;
                for (int i = 0; i <= _ValidDataCount - 1; i++)
                {
                    _OffSetItemX += ItemLength;
                    string Title =
                        StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex,
                        Common.ChannelToDataAdditionKind(_Channel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq));
                    e.Graphics.DrawString(Title, _PrintFont, Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatCenter);
                }
                e.Graphics.DrawLine(_DrawPen, offsetX, offsetY - OffsetYHeight, offsetX + _CalcLineRightEdge, offsetY - OffsetYHeight);
                _DrawStartY = offsetY - OffsetYHeight;
                offsetY += OffsetYHeight;
                // Cleared here; every later loop sets its own base before use.
                _OffSetItemX = 0;

                while (true)
                {
                    Application.DoEvents();
                    e.Graphics.DrawLine(_DrawPen, offsetX, offsetY - OffsetYHeight, offsetX + _CalcLineRightEdge, offsetY - OffsetYHeight);

                    // 最終データかどうか
                    if ((_DailyStatisticsData.StatisticsData[_DateIndex].Count == _DataCount)
                        || ((offsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom))
                    {
                        // The vertical lines end at offsetY − OffsetYHeight, the rule drawn at the
                        // top of this loop pass.
                        e.Graphics.DrawLine(_DrawPen, offsetX, _DrawStartY, offsetX, offsetY - OffsetYHeight);
                        e.Graphics.DrawLine(_DrawPen, offsetX + 0121, _DrawStartY, offsetX + 121, offsetY - OffsetYHeight);
                        // Uses the same divider positions as the period table: 200, 266 and on for
                        // k = 1 to _ValidDataCount + 1.
                        _OffSetItemX = 134;
                        for (int i = 0; i <= _ValidDataCount; i++)
                        {
                            _OffSetItemX += ItemLength;
                            e.Graphics.DrawLine(_DrawPen, offsetX + _OffSetItemX, _DrawStartY, offsetX + _OffSetItemX, offsetY - OffsetYHeight);
                        }


                        break;
                    }

                    // Rows come from the list of the current day, indexed by _DataCount.
                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, offsetX + 3, offsetY, _FormatLeft);
                    e.Graphics.DrawString(StringAdapter.TimeSpanToString(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].MeasTime), _PrintFont, Brushes.Black, offsetX + 190, offsetY, _FormatRight);

                    _OffSetItemX = 189;
                    for (int i = 0; i <= _ValidDataCount - 1; i++)
                    {
                        _OffSetItemX += ItemLength;
                        string Value = 
                            StringAdapter.MeasDataToString(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].GetCalcItems(
                            _AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex,
                            Common.ChannelToDataAdditionKind(_Channel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq)));
                        e.Graphics.DrawString(Value, _PrintFont, Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatRight);
                    }
                    // The next page of the same day and channel resumes at this row.
                    _DataCount++;
                    offsetY += OffsetYHeight;
                }

                _PrintPage++;

            }
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + e.MarginBounds.Width / 2, e.MarginBounds.Bottom - 12, _FormatCenter);
            // 印刷データ数に変化があったかチェック
            if (_DailyStatisticsData.StatisticsData[_DateIndex].Count <= _DataCount)
            {
                // The day's channel is finished, so the next page starts a fresh table with its
                // chart.
                _PrintGraph = true;
                _DataCount = 0;
                _Channel = PrintNextChannel(_Channel);
                if (_Channel == VibrationChannel.Non)
                {
                    // The last day is reached when _DateIndex is at least StatisticsData.Count −
                    // 1; with 3 days, the job ends after day index 2.
                    if (_DailyStatisticsData.StatisticsData.Count - 1 <= _DateIndex)
                    {
                        // 全て印刷し終わった場合は印刷終了
                        e.HasMorePages = false;
                        return;
                    }
                    else
                    {
                        e.HasMorePages = true;
                        // On a new day, page numbering restarts from 0 and channels restart from
                        // the first selected one; the row index and chart flag are already reset.
                        _DateIndex++;
                        _PrintPage = 0;
                        PrintStartChannel();
                        return;
                    }
                }
                e.HasMorePages = true;
                return;
            }
            // 改ページする。
            e.HasMorePages = true;
        }

        /// <summary>
        /// PrintPage handler for daily averages. It prints StatisticsAverage[_DateIndex] rows, then
        /// the day's time-zone table from TimeZoneData[_DateIndex], optionally with an Lden column
        /// and row. It then moves on to the next channel, and after the last channel to the next
        /// day.
        /// </summary>
        public void pdDaily_AverageValue(object sender, PrintPageEventArgs e)
        {
            int offsetY = 0;
            int offsetX = 0;
            LdnDisplay = false;

            int AvgWidth = 0;
            int CalcDataNumber = 0;
            int DataNumber = 0;

            AvgWidth = _AvgLineRightEdge;
            // Time-zone row count for the current day only.
            DataNumber = _DailyStatisticsData.TimeZoneData[_DateIndex].Count;
            CalcDataNumber = _ValidDataCount;


            if (LdnDisplay == true)
            {
                AvgWidth = _AvgLineRightEdge + ItemLength;
                DataNumber++;
                CalcDataNumber++;
            }

            offsetY += e.MarginBounds.Top;
            offsetX = e.MarginBounds.Left;

            // ヘッダー部分
            PrintDailyHeader(offsetY, offsetX, Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderDailyAverage, _Channel, e);
            // The table starts below the 265-unit header, as on every page.
            offsetY = PrintHeader + offsetY;

            // 最後のデータまで印刷したかチェック
            if (_DailyStatisticsData.StatisticsAverage[_DateIndex].Count != _DataCount)
            {
                // グラフ部分
                if (_PrintGraph)
                {
                    _PrintGraph = false;
                    _CalcAvg = false;
                    // デザイン時点で生成されない為、ここで直接生成
                    DrawChartGraph(e, ref offsetY, offsetX, _Channel);

                    // Sets _CalcAvg when any of the first _ValidDataCount entries is a valid LN1
                    // to LN5 item, checked once per channel.
                    for (int i = 0; i <= _ValidDataCount - 1; i++)
                    {
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex)
                        {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[i].DataValid)
                                {
                                    _CalcAvg = true;
                                }
                                break;
                        }
                    }
                }

                // 時間Zoneなどのヘッダー部
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderAverageValue, _PrintFont, Brushes.Black, offsetX, offsetY, _FormatLeft);
                offsetY += OffsetYHeight;
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, offsetX + 61, offsetY, _FormatCenter);
                _OffSetItemX = 97;
                for (int i = 0; i <= _ValidDataCount - 1; i++)
                {
                    _OffSetItemX += ItemLength;
                    string Title =
                        StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex,
                        Common.ChannelToDataAdditionKind(_Channel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq));
                    e.Graphics.DrawString(Title, _PrintFont, Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatCenter);
                }
                // Uses the average-table layout: dividers from 62 plus 66 per column, with the
                // rule ending at _AvgLineRightEdge.
                e.Graphics.DrawLine(_DrawPen, offsetX, offsetY - OffsetYHeight, offsetX + _AvgLineRightEdge, offsetY - OffsetYHeight);
                _DrawStartY = offsetY - OffsetYHeight;
                offsetY += OffsetYHeight;


                while (true)
                {
                    Application.DoEvents();
                    e.Graphics.DrawLine(_DrawPen, offsetX, offsetY - OffsetYHeight, offsetX + _AvgLineRightEdge, offsetY - OffsetYHeight);

                    // 最終データかどうか
                    if ((_DailyStatisticsData.StatisticsAverage[_DateIndex].Count == _DataCount)
                        || ((offsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom))
                    {
                        offsetY -= OffsetYHeight;
                        e.Graphics.DrawLine(_DrawPen, offsetX, _DrawStartY, offsetX, offsetY);
                        _OffSetItemX = 62;
                        for (int i = 0; i <= _ValidDataCount; i++)
                        {
                            _OffSetItemX += ItemLength;
                            e.Graphics.DrawLine(_DrawPen, offsetX + _OffSetItemX, _DrawStartY, offsetX + _OffSetItemX, offsetY);
                        }
                        break;
                    }

                    // 時間部分
                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsAverage[_DateIndex][_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, offsetX + 3, offsetY, _FormatLeft);

                    // 計算値部分
                    _OffSetItemX = 118;
                    for (int i = 0; i <= _ValidDataCount - 1; i++)
                    {
                        _OffSetItemX += ItemLength;
                        string Value = 
                            StringAdapter.MeasDataToString(_DailyStatisticsData.StatisticsAverage[_DateIndex][_DataCount].GetCalcItems(
                            _AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex,
                            Common.ChannelToDataAdditionKind(_Channel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq)));
                        e.Graphics.DrawString(Value, _PrintFont, Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatRight);
                    }
                    // Rows are consumed in order, and a page break resumes here.
                    _DataCount++;
                    offsetY += OffsetYHeight;
                }

                _PrintPage++;

            }
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + e.MarginBounds.Width / 2, e.MarginBounds.Bottom - 12, _FormatCenter);
            // 印刷データ数に変化があったかチェック
            if (_DailyStatisticsData.StatisticsAverage[_DateIndex].Count > _DataCount)
            {
                // 改ページする。
                e.HasMorePages = true;
                // Rows remain, so the page ends and the next call continues with the same day and
                // channel.
                return;
            }

            // Continues while _DateIndex is a valid day of StatisticsAverage; otherwise the else
            // branch ends the job.
            if ((_DailyStatisticsData.StatisticsAverage.Count - 1) >= _DateIndex)
            {
                // 時間ZoneAverage部
                if ((offsetY + 75 + 12 + _PrintFont.Size) < e.MarginBounds.Bottom)
                {
                    // Adds a 30-unit gap; the fit test required 75 units plus footer room.
                    offsetY += 30;
                    if (_CalcAvg)
                    {
                        e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneAverageShort + Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderLeqAverage, _PrintFont, Brushes.Black, offsetX, offsetY, _FormatLeft);
                    }
                    else
                    {
                        e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneAverageShort, _PrintFont, Brushes.Black, offsetX, offsetY, _FormatLeft);
                    }

                    // This rule forms the block's top border, under its title.
                    e.Graphics.DrawLine(_DrawPen, offsetX, offsetY, offsetX + AvgWidth, offsetY);
                    offsetY += OffsetYHeight;

                    e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneShort, _PrintFont, Brushes.Black, offsetX + 60, offsetY, _FormatCenter);
                    _OffSetItemX = 97;
                    for (int i = 0; i <= _ValidDataCount - 1; i++)
                    {
                        _OffSetItemX += ItemLength;
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex)
                        {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                string LnMarkAndTitle = 
                                    "*" + StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex,
                                    Common.ChannelToDataAdditionKind(_Channel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq));
                                // A leading "*" marks LN1 to LN5 titles in the time-zone table.
                                e.Graphics.DrawString(LnMarkAndTitle, _PrintFont, Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatCenter);
                                break;
                            default:
                                string Title =
                                    StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex,
                                    Common.ChannelToDataAdditionKind(_Channel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq));
                                e.Graphics.DrawString(Title, _PrintFont, Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatCenter);
                                break;
                        }
                    }

                    //start LDen display
                    if (LdnDisplay == true)
                    {
                        // The extra column after the last item holds the Lden heading, built from
                        // the channel name and TimeZoneData[0].LdenName.
                        _OffSetItemX += ItemLength;
                        e.Graphics.DrawString(_Channel.ToString() + " " + _DailyStatisticsData.TimeZoneData[0].LdenName.ToString(), _PrintFont, Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatCenter);
                    }
                    //end LDen DISplay

                    e.Graphics.DrawLine(_DrawPen, offsetX, offsetY, offsetX + AvgWidth, offsetY);
                    // The vertical lines start at the block's top rule.
                    _DrawStartY = offsetY - OffsetYHeight;
                    offsetY += OffsetYHeight;

                    // With the Lden flag, one row past the last time zone holds the Lden value.
                    for (int i = 0; i <= DataNumber - 1; i++)
                    {
                        if (i < _DailyStatisticsData.TimeZoneData[_DateIndex].Count)
                        {
                            // Each row shows the time-zone span of the current day, centred at 60.
                            e.Graphics.DrawString(StringAdapter.BaseTimeFormat(_DailyStatisticsData.TimeZoneData[_DateIndex][i].StartHour, _DailyStatisticsData.TimeZoneData[_DateIndex][i].EndHour), _PrintFont, Brushes.Black, offsetX + 60, offsetY, _FormatCenter);

                            _OffSetItemX = 118;
                            for (int j = 0; j <= _ValidDataCount - 1; j++)
                            {
                                _OffSetItemX += ItemLength;
                                string Value = 
                                    StringAdapter.MeasDataToString(_DailyStatisticsData.TimeZoneData[_DateIndex][i].GetCalcItems(
                                    _AS60ConversionProjectItem.Report.ReportDisplay[j].DataIndex,
                                    Common.ChannelToDataAdditionKind(_Channel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq)));
                                e.Graphics.DrawString(Value, _PrintFont, Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatRight);
                            }
                        }
                        //start LDen display
                        else if (LdnDisplay == true)
                        {
                            // After the last time-zone row, _OffSetItemX still holds 118 + 66 ×
                            // _ValidDataCount, so adding 66 right-aligns the Lden value in the
                            // extra column.
                            _OffSetItemX += ItemLength;
                            // GetChannelLden picks the current day's Lden value for the current
                            // channel.
                            e.Graphics.DrawString((StringAdapter.MeasDataToString(GetChannelLden(_DateIndex, _Channel))), _PrintFont, Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatRight);
                        }
                        //end

                        e.Graphics.DrawLine(_DrawPen, offsetX, offsetY, offsetX + AvgWidth, offsetY);
                        offsetY += OffsetYHeight;
                    }

                    // The left border runs from the block's top rule to the last row rule.
                    e.Graphics.DrawLine(_DrawPen, offsetX, _DrawStartY, offsetX, offsetY - OffsetYHeight);
                    _OffSetItemX = 62;
                    // Draws CalcDataNumber + 1 dividers from 128, which includes the extra Lden
                    // divider when that flag is set.
                    for (int i = 0; i <= CalcDataNumber; i++)
                    {
                        _OffSetItemX += ItemLength;
                        e.Graphics.DrawLine(_DrawPen, offsetX + _OffSetItemX, _DrawStartY, offsetX + _OffSetItemX, offsetY - OffsetYHeight);
                    }

                    _PrintGraph = true;
                    _DataCount = 0;
                    // The block finishes this channel for the day, so the next selected channel
                    // follows.
                    _Channel = PrintNextChannel(_Channel);
                    if (_Channel == VibrationChannel.Non)
                    {
                        // The last day is reached when _DateIndex equals StatisticsAverage.Count −
                        // 1.
                        if (_DailyStatisticsData.StatisticsAverage.Count - 1 == _DateIndex)
                        {
                            e.HasMorePages = false;
                        }
                        else
                        {
                            e.HasMorePages = true;
                            // The next day restarts the page number and the channel sequence.
                            _DateIndex++;
                            _PrintPage = 0;
                            PrintStartChannel();
                        }
                        return;
                    }
                    e.HasMorePages = true;
                    return;
                }

                // 改ページする。
                e.HasMorePages = true;
            }
            else
            {
                // _DateIndex is past the last day of StatisticsAverage, so nothing more is
                // printed.
                e.HasMorePages = false;
                return;
            }
        }
        #endregion

        #region Common Print Method
        /// <summary>
        /// Draws the 265-unit period header: a title with a channel suffix, the print time, the
        /// project and file, the selected range from _PeriodStatistics, machine details, sampling
        /// settings and three memo titles with their texts. It reads _PeriodStatistics, so
        /// SetPeriodData must have loaded it.
        /// </summary>
        private void PrintPeriodHeader(int offsetY, int offsetX, string TitleName, VibrationChannel Channel, PrintPageEventArgs e)
        {
            // Ch追加 
            string TitleNameAndChr = TitleName + TitleChStr(Channel);

            // 機械名　印刷日時
            e.Graphics.DrawString(TitleNameAndChr, _PrintFont, Brushes.Black, offsetX, offsetY + HeaderOffsetY[0], _FormatLeft);
            // The print time is read from the clock on each page and right-aligned at the right
            // margin.
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderPrintDateTime + " " + StringAdapter.DateTimeToString(DateTime.Now, true), _PrintFont, Brushes.Black, e.MarginBounds.Right, offsetY + HeaderOffsetY[0], _FormatRight);

            // プロジェクト名
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderProjectName, _PrintFont, Brushes.Black, offsetX + 100, offsetY + HeaderOffsetY[1], _FormatRight);
            // Labels are right-aligned at x + 100 and values left-aligned at x + 102, leaving a
            // 2-unit gap.
            e.Graphics.DrawString(_AS60ConversionProject.ProjectName, _PrintFont, Brushes.Black, offsetX + 102, offsetY + HeaderOffsetY[1], _FormatLeft);
            // ファイル名
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderFileName, _PrintFont, Brushes.Black, offsetX + 100, offsetY + HeaderOffsetY[2], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.StoreFileName, _PrintFont, Brushes.Black, offsetX + 102, offsetY + HeaderOffsetY[2], _FormatLeft);

            // 範囲（鍵と時期）
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderRange, _PrintFont, Brushes.Black, offsetX + 100, offsetY + HeaderOffsetY[3], _FormatRight);
            e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.SelectStartDate, true), _PrintFont, Brushes.Black, offsetX + 102, offsetY + HeaderOffsetY[3], _FormatLeft);
            // The range is drawn as the start date, "-" at x + 216 and the end date at x + 226.
            e.Graphics.DrawString("-", _PrintFont, Brushes.Black, offsetX + 216, offsetY + HeaderOffsetY[3], _FormatLeft);
            e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.SelectEndDate, true), _PrintFont, Brushes.Black, offsetX + 226, offsetY + HeaderOffsetY[3], _FormatLeft);

            // 機械タイプ
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderMachineType, _PrintFont, Brushes.Black, offsetX + 142, offsetY + HeaderOffsetY[4], _FormatRight);
            // Header row 4 holds four label and value pairs, at 142/144, 296/298, 450/452 and
            // 604/606.
            e.Graphics.DrawString(StringAdapter.MachineTypeToStr(_AS60ConversionProjectItem.Data.InformationData.MachineName), _PrintFont, Brushes.Black, offsetX + 144, offsetY + HeaderOffsetY[4], _FormatLeft);

            // シリアルNo
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderSerialNo, _PrintFont, Brushes.Black, offsetX + 296, offsetY + HeaderOffsetY[4], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.SerialNumber, _PrintFont, Brushes.Black, offsetX + 298, offsetY + HeaderOffsetY[4], _FormatLeft);

            // 機械ID
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderMachineID, _PrintFont, Brushes.Black, offsetX + 450, offsetY + HeaderOffsetY[4], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.MachineID, _PrintFont, Brushes.Black, offsetX + 452, offsetY + HeaderOffsetY[4], _FormatLeft);

            // 測定モード
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderStoreMode, _PrintFont, Brushes.Black, offsetX + 604, offsetY + HeaderOffsetY[4], _FormatRight);
            // The measurement mode is shown as text from Common.StoreMeasurementModeToVibration.
            string MeasModeStr = Common.StoreMeasurementModeToVibration(_AS60ConversionProjectItem.Data.InformationData.MeasurementMode);
            e.Graphics.DrawString(MeasModeStr, _PrintFont, Brushes.Black, offsetX + 606, offsetY + HeaderOffsetY[4], _FormatLeft);

            // AutoMode間隔
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderAuto2Cycle, _PrintFont, Brushes.Black, offsetX + 142, offsetY + HeaderOffsetY[5], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.TimeSetting, _PrintFont, Brushes.Black, offsetX + 144, offsetY + HeaderOffsetY[5], _FormatLeft);

            // AutoMode周期
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderAuto1Cycle, _PrintFont, Brushes.Black, offsetX + 373, offsetY + HeaderOffsetY[5], _FormatRight);
            string AutoModeCycle = _AS60ConversionProjectItem.Data.InformationData.SamplingCycle;
            // For VM53A machines a sampling cycle other than "-" gets a " s" unit appended.
            if (_AS60ConversionProjectItem.Data.InformationData.SamplingCycle != "-" && _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53A)
            {
                AutoModeCycle = AutoModeCycle + " s";
            }
            e.Graphics.DrawString(AutoModeCycle, _PrintFont, Brushes.Black, offsetX + 375, offsetY + HeaderOffsetY[5], _FormatLeft);

            // 間隔周期
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderIntervalTime, _PrintFont, Brushes.Black, offsetX + 604, offsetY + HeaderOffsetY[5], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.IntervalTime, _PrintFont, Brushes.Black, offsetX + 606, offsetY + HeaderOffsetY[5], _FormatLeft);

            // Memo
            e.Graphics.DrawString(CommonDef.GetMemoName(0, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[6], _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo1, _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[7], _FormatLeft);
            e.Graphics.DrawString(CommonDef.GetMemoName(1, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[8], _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo2, _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[9], _FormatLeft);
            // Index PrintAlarmPageCount is 10, the row between the Memo2 text (row 9) and the
            // Memo3 text (row 11).
            e.Graphics.DrawString(CommonDef.GetMemoName(2, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[PrintAlarmPageCount], _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo3, _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[11], _FormatLeft);
        }

        /// <summary>
        /// Draws the same layout as PrintPeriodHeader, but the range is one day of
        /// StatisticsData[_DateIndex], from its DailyDate to DailyDate plus one day. SetDailyData
        /// must have loaded the data first.
        /// </summary>
        private void PrintDailyHeader(int offsetY, int offsetX, string TitleName, VibrationChannel Channel, PrintPageEventArgs e)
        {
            // Ch追加
            string TitleNameAndChr = TitleName + TitleChStr(Channel);

            // 機械名　印刷日時
            e.Graphics.DrawString(TitleNameAndChr, _PrintFont, Brushes.Black, offsetX, offsetY + HeaderOffsetY[0], _FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderPrintDateTime + " " + StringAdapter.DateTimeToString(DateTime.Now, true), _PrintFont, Brushes.Black, e.MarginBounds.Right, offsetY + HeaderOffsetY[0], _FormatRight);

            // プロジェクト名
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderProjectName, _PrintFont, Brushes.Black, offsetX + 100, offsetY + HeaderOffsetY[1], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProject.ProjectName, _PrintFont, Brushes.Black, offsetX + 102, offsetY + HeaderOffsetY[1], _FormatLeft);
            // ファイル名
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderFileName, _PrintFont, Brushes.Black, offsetX + 100, offsetY + HeaderOffsetY[2], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.StoreFileName, _PrintFont, Brushes.Black, offsetX + 102, offsetY + HeaderOffsetY[2], _FormatLeft);

            // 範囲（鍵と時期）
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderRange, _PrintFont, Brushes.Black, offsetX + 100, offsetY + HeaderOffsetY[3], _FormatRight);
            // Reads StatisticsData for the date even on average pages, so that list needs an entry
            // for every _DateIndex that gets printed.
            e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsData[_DateIndex].DailyDate, true), _PrintFont, Brushes.Black, offsetX + 102, offsetY + HeaderOffsetY[3], _FormatLeft);
            e.Graphics.DrawString("-", _PrintFont, Brushes.Black, offsetX + 216, offsetY + HeaderOffsetY[3], _FormatLeft);
            e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsData[_DateIndex].DailyDate.AddDays(1), true), _PrintFont, Brushes.Black, offsetX + 226, offsetY + HeaderOffsetY[3], _FormatLeft);

            // 機械タイプ
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderMachineType, _PrintFont, Brushes.Black, offsetX + 142, offsetY + HeaderOffsetY[4], _FormatRight);
            e.Graphics.DrawString(StringAdapter.MachineTypeToStr(_AS60ConversionProjectItem.Data.InformationData.MachineName), _PrintFont, Brushes.Black, offsetX + 144, offsetY + HeaderOffsetY[4], _FormatLeft);

            // シリアルNo
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderSerialNo, _PrintFont, Brushes.Black, offsetX + 296, offsetY + HeaderOffsetY[4], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.SerialNumber, _PrintFont, Brushes.Black, offsetX + 298, offsetY + HeaderOffsetY[4], _FormatLeft);

            // 機械ID
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderMachineID, _PrintFont, Brushes.Black, offsetX + 450, offsetY + HeaderOffsetY[4], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.MachineID, _PrintFont, Brushes.Black, offsetX + 452, offsetY + HeaderOffsetY[4], _FormatLeft);

            // 測定モード
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderStoreMode, _PrintFont, Brushes.Black, offsetX + 604, offsetY + HeaderOffsetY[4], _FormatRight);
            string MeasModeStr = Common.StoreMeasurementModeToVibration(_AS60ConversionProjectItem.Data.InformationData.MeasurementMode);
            e.Graphics.DrawString(MeasModeStr, _PrintFont, Brushes.Black, offsetX + 606, offsetY + HeaderOffsetY[4], _FormatLeft);

            // AutoMode間隔
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderAuto2Cycle, _PrintFont, Brushes.Black, offsetX + 142, offsetY + HeaderOffsetY[5], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.TimeSetting, _PrintFont, Brushes.Black, offsetX + 144, offsetY + HeaderOffsetY[5], _FormatLeft);

            // AutoMode周期
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderAuto1Cycle, _PrintFont, Brushes.Black, offsetX + 373, offsetY + HeaderOffsetY[5], _FormatRight);
            string AutoModeCycle = _AS60ConversionProjectItem.Data.InformationData.SamplingCycle;
            if (_AS60ConversionProjectItem.Data.InformationData.SamplingCycle != "-" && _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53A)
            {
                AutoModeCycle = AutoModeCycle + " s";
            }
            e.Graphics.DrawString(AutoModeCycle, _PrintFont, Brushes.Black, offsetX + 375, offsetY + HeaderOffsetY[5], _FormatLeft);

            // 間隔周期
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderIntervalTime, _PrintFont, Brushes.Black, offsetX + 604, offsetY + HeaderOffsetY[5], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.IntervalTime, _PrintFont, Brushes.Black, offsetX + 606, offsetY + HeaderOffsetY[5], _FormatLeft);

            // Memo
            e.Graphics.DrawString(CommonDef.GetMemoName(0, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[6], _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo1, _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[7], _FormatLeft);
            e.Graphics.DrawString(CommonDef.GetMemoName(1, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[8], _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo2, _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[9], _FormatLeft);
            e.Graphics.DrawString(CommonDef.GetMemoName(2, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[PrintAlarmPageCount], _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo3, _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[11], _FormatLeft);
        }

        /// <summary>
        /// Sets all four margins of the default page settings to 50 hundredths of an inch, the unit
        /// PrintDocument uses, and portrait orientation.
        /// </summary>
        private void PrintDefaultSetting()
        {
            // マージン
            _PrintDocument.DefaultPageSettings.Margins.Top = PrintPerPageDataCount;
            _PrintDocument.DefaultPageSettings.Margins.Left = PrintPerPageDataCount;
            _PrintDocument.DefaultPageSettings.Margins.Bottom = PrintPerPageDataCount;
            _PrintDocument.DefaultPageSettings.Margins.Right = PrintPerPageDataCount;
            // 横方向
            _PrintDocument.DefaultPageSettings.Landscape = false;
        }

        /// <summary>
        /// Gives every data field a fresh empty object, so the instance exists in a consistent
        /// state before Set*Data. Also builds the font, pen and three string formats that all
        /// drawing shares.
        /// </summary>
        private void Init()
        {
            _PrintDocument = new PrintDocument();
            _PeriodStatistics = new PeriodStatistics();
            _DailyStatisticsData = new DailyStatisticsData();
            _AS60ConversionProjectItem = new AS60ConversionProjectItem();
            _AS60ConversionProject = new AS60ConversionProject(ApplicationType.Report);

            // 8-point font; its Size also takes part in every fit test as headroom for a row.
            _PrintFont = new Font("ＭＳ ゴシック", 8);
            _DataCount = 0;
            _PrintPage = 0;

            _FormatLeft = new StringFormat();
            _FormatCenter = new StringFormat();
            _FormatRight = new StringFormat();

            // A 1-unit black pen draws every rule and divider.
            _DrawPen = new Pen(Color.Black, 1);
             
            // LineAlignment Far makes text end at the given y, which is why each row's rules are
            // drawn one row pitch above its text.
            _FormatLeft.Alignment = StringAlignment.Near;
            _FormatLeft.LineAlignment = StringAlignment.Far;
            _FormatCenter.Alignment = StringAlignment.Center;
            _FormatCenter.LineAlignment = StringAlignment.Far;
            _FormatRight.Alignment = StringAlignment.Far;
            _FormatRight.LineAlignment = StringAlignment.Far;
        }

        /// <summary>
        /// Replacing the document does not copy the margins set in PrintDefaultSetting.
        /// </summary>
        public PrintDocument PrintDocument
        {
            get { return _PrintDocument; }
            set { _PrintDocument = value; }
        }

        /// <summary>
        /// Loads a period job: it resets the row, page and day counters, drops the daily data,
        /// copies the charts, derives the column count and rule widths, and picks the first
        /// selected channel. The input dictionary needs keys 0 to Count − 1, because each key is
        /// read by index.
        /// </summary>
        public void SetPeriodData(PeriodStatistics periodStatistics, AS60ConversionProject aS60ConversionProject,
            AS60ConversionProjectItem aS60ConversionProjectItem, VibrationChannel aS60VibrationChannel, Dictionary<int, TChart> chart)
        {
            _DataCount = 0;
            _PrintPage = 0;
            _DateIndex = 0;

            _PeriodStatistics = periodStatistics;
            // With daily data set to null, the daily handlers and PrintDailyHeader cannot run
            // until SetDailyData is called.
            _DailyStatisticsData = null;
            _AS60ConversionProject = aS60ConversionProject;
            _AS60ConversionProjectItem = aS60ConversionProjectItem;
            _PrintGraph = true;
            // Removes charts from a previous job before copying.
            _ChartList.Clear();

            for (Int16 i = 0; i < chart.Count; i++)
            {
                _ChartList.Add(i, chart[i]);
            }

            // The count must be set before SetLineRightEdge, which derives the rule widths from
            // it.
            SetValidDataCount();
            SetLineRightEdge();
            // Stored before PrintStartChannel, which reads these flags.
            _VibrationChannel = aS60VibrationChannel;
            PrintStartChannel();
        }

        /// <summary>
        /// Loads a daily job the same way but drops the period data instead. DrawChartGraph later
        /// reads chart key day × 3 plus the channel offset, so the dictionary needs three charts
        /// per day.
        /// </summary>
        public void SetDailyData(DailyStatisticsData dailyStatisticsData, AS60ConversionProject aS60ConversionProject,
            AS60ConversionProjectItem aS60ConversionProjectItem, VibrationChannel aS60VibrationChannel, Dictionary<int, TChart> chart)
        {
            _DataCount = 0;
            _PrintPage = 0;
            _DateIndex = 0;

            _PeriodStatistics = null;
            _DailyStatisticsData = dailyStatisticsData;
            _AS60ConversionProject = aS60ConversionProject;
            _AS60ConversionProjectItem = aS60ConversionProjectItem;
            _PrintGraph = true;
            _ChartList.Clear();

            for (int i = 0; i <= chart.Count - 1; i++)
            {
                _ChartList.Add(i, chart[i]);
            }

            SetValidDataCount();
            SetLineRightEdge();
            _VibrationChannel = aS60VibrationChannel;

            // 印刷するチャンネル情報開始
            PrintStartChannel();
        }


        /// <summary>
        /// 日誌、期間印刷時のグラフ印刷メソッド
        /// </summary>
        /// <param name="e"></param>
        /// <param name="offSetY"></param>
        /// <param name="channel"></param>
        private void DrawChartGraph(PrintPageEventArgs e, ref int offSetY, int offSetX, VibrationChannel channel)
        {
            // The key into _ChartList is _DateIndex × 3 plus 0 for X, 1 for Y or 2 for Z; for
            // example, day 2 on channel Z gives 8.
            int chartNo = 0;
              
            chartNo = _DateIndex * 3;
            switch (channel)
            {
                case VibrationChannel.Y:
                    chartNo++;
                    break;
                case VibrationChannel.Z:
                    chartNo += 2;
                    break;
            }
            // The chart's first tool is cast to ColorLine and switched off for printing, then
            // switched back on and refreshed at the end so the on-screen chart shows it again.
            ColorLine tool = (ColorLine)_ChartList[chartNo].Tools[0];
            tool.Active = false;

            _ChartList[chartNo].Refresh();

            Rectangle rect;
            rect = new Rectangle();
            rect.X = offSetX;
            rect.Y = offSetY;
            rect.Width = e.MarginBounds.Width;
            // The chart fills the margin width at the chart's minimum height.
            rect.Height = _ChartList[chartNo].MinimumSize.Height;

            // TeeChart draws the chart onto the printer Graphics inside this rectangle.
            _ChartList[chartNo].Chart.Draw(e.Graphics, rect);

            // Draws a "dB" unit label near the chart's top-left corner.
            e.Graphics.DrawString("dB", _PrintFont, Brushes.Black, offSetX + 6, offSetY + 12, _FormatLeft);
            // offsetY, passed by ref, moves below the chart plus a 30-unit gap, where the table
            // then starts.
            offSetY = offSetY + rect.Height + 30;
            tool.Active = true;
            _ChartList[chartNo].Refresh();
        }

        /// <summary>
        /// 線の長さ調整
        /// </summary>
        private void SetLineRightEdge()
        {
            // 測定値
            _CalcLineRightEdge = 134;
            // Gives 134 + 66 × (_ValidDataCount + 1); with three items that is 398, the x of the
            // last divider in measured-value tables.
            for (int i = 0; i <= _ValidDataCount; i++)
            {
                _CalcLineRightEdge += ItemLength;
            }

            // 時間帯Average値
            _AvgLineRightEdge = 62;
            // Gives 62 + 66 × (_ValidDataCount + 1); with three items that is 326, the x of the
            // last divider in average tables.
            for (int i = 0; i <= _ValidDataCount; i++)
            {
                _AvgLineRightEdge += ItemLength;
            }
        }


        /// <summary>
        /// ReportDisplayのデータ数取得
        /// </summary>
        private void SetValidDataCount()
        {
            // An empty ReportDisplay gives 0, which leaves only the fixed date and time columns.
            _ValidDataCount = 0;
            for (int i = 0; i <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; i++)
            {
                if (_AS60ConversionProjectItem.Report.ReportDisplay[i].DataValid == true)
                {
                    _ValidDataCount++;
                }
            }
        }

        /// <summary>
        /// Maps X, Y and Z to "(X)", "(Y)" and "(Z)"; any other value, including combined flags or
        /// Non, gives "(X)".
        /// </summary>
        private string ItemChStr(VibrationChannel channel)
        {
            string ChrStr = "";
            switch (channel)
            {
                case VibrationChannel.X:
                    ChrStr = "(X)";
                    break;
                case VibrationChannel.Y:
                    ChrStr = "(Y)";
                    break;
                case VibrationChannel.Z:
                    ChrStr = "(Z)";
                    break;
                default:
                    ChrStr = "(X)";
                    break;
            }
            return ChrStr;
        }

        /// <summary>
        /// Returns a title suffix such as " ch:Y", falling back to X for any other value.
        /// </summary>
        private string TitleChStr(VibrationChannel channel)
        {
            string ChrStr = "";
            switch (channel)
            {
                case VibrationChannel.X:
                    ChrStr = " " + PrintHeaderChannel + PrintChannel_X;
                    break;
                case VibrationChannel.Y:
                    ChrStr = " " + PrintHeaderChannel + PrintChannel_Y;
                    break;
                case VibrationChannel.Z:
                    ChrStr = " " + PrintHeaderChannel + PrintChannel_Z;
                    break;
                default:
                    ChrStr = " " + PrintHeaderChannel + PrintChannel_X;
                    break;
            }
            return ChrStr;
        }

        /// <summary>
        /// Returns LdenVibration[0], [1] or [2] from the day's time-zone data by testing the X bit,
        /// then the Y bit; any value with neither bit reads index 2.
        /// </summary>
        private float GetChannelLden(int dateidx, VibrationChannel channel)
        {
            float Lden;
            if ((channel & VibrationChannel.X) == VibrationChannel.X)
            {
                Lden = _DailyStatisticsData.TimeZoneData[dateidx].LdenVibration[0];
            }
            else if ((channel & VibrationChannel.Y) == VibrationChannel.Y)
            {
                Lden = _DailyStatisticsData.TimeZoneData[dateidx].LdenVibration[1];
            }
            else
            {
                Lden = _DailyStatisticsData.TimeZoneData[dateidx].LdenVibration[2];
            }
            return Lden;
        }

        /// <summary>
        /// 印刷するチャンネル情報開始
        /// </summary>
        private void PrintStartChannel()
        {
            // Picks the first selected channel in the order X, Y, Z; when neither X nor Y is set,
            // Z is chosen without testing its bit.
            if ((_VibrationChannel & VibrationChannel.X) == VibrationChannel.X)
            {
                _Channel = VibrationChannel.X;
            }
            else
            {
                if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                {
                    _Channel = VibrationChannel.Y;
                }
                else
                {
                    _Channel = VibrationChannel.Z;
                }
            }
        }

        /// <summary>
        /// 印刷する次のチャンネルを返却
        /// </summary>
        private VibrationChannel PrintNextChannel(VibrationChannel channel)
        {
            // Returns the next selected channel after the given one in the order X, Y, Z, or Non
            // when none follows; Z or any other input gives Non.
            VibrationChannel NextChannel;

            switch (channel)
            {
                case VibrationChannel.X:
                    if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                    {
                        NextChannel = VibrationChannel.Y;
                    }
                    else
                    {
                        if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                        {
                            NextChannel = VibrationChannel.Z;
                        }
                        else
                        {
                            NextChannel = VibrationChannel.Non;
                        }
                    }
                    break;

                case VibrationChannel.Y:
                    if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                    {
                        NextChannel = VibrationChannel.Z;
                    }
                    else
                    {
                        NextChannel = VibrationChannel.Non;
                    }
                    break;

                default:
                    NextChannel = VibrationChannel.Non;
                    break;
            }

            return NextChannel;
        }
        #endregion
    }
}
