/*
 * Renders period and daily sound-level statistics reports onto printed pages through
 * System.Drawing.Printing page events. A caller first picks the data with SetPeriodData or
 * SetDailyData. These setters reset the shared cursors (_DataCount, _PrintPage, _DateIndex and,
 * for daily channel jobs, _ChIndex), store the statistics, project and charts, and precompute
 * column counts and table widths. Each pd* handler has the PrintPageEventHandler shape, draws one
 * page per call and sets e.HasMorePages; the printing system keeps raising the event while that is
 * true. A page holds a fixed header block, a chart at the start of a section, and a ruled table
 * continuing from _DataCount; the average handlers then add a time-zone table. The plain handlers
 * use one chart and the first _ValidDataCount display items, while the NL43 and 43RT handlers
 * print one section per selected sound channel, stepping _Channel with PrintNextChannel or
 * PrintStartCh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Printing;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Report.Properties;

namespace Drameza.ELVERIX.AS60.Report {
    /// <summary>
    /// Keeps all printing state in instance fields so the page handlers can resume where the
    /// previous page event stopped. One instance serves either period or daily printing depending
    /// on which setter ran last, because each setter stores its own statistics object and sets the
    /// other one to null. After a job the cursors are left at their end values, so a new job needs
    /// a setter call before the first page event, or the first page will find no rows left.
    /// </summary>
    public class PrintData {
        /// <summary>
        /// Besides its name, PrintDefaultSetting uses this value as all four page margins, so
        /// changing it also moves the margins.
        /// </summary>
        public const int PrintPerPageDataCount = 50;
        public const int PrintAlarmDataCount = 500;
        public const int PrintAlarmPageCount = 10;

        /// <summary>
        /// Text is drawn with its bottom edge on the y it is given, so the last header line
        /// (offsetY + 250) fills the band that ends at 250, and content drawn at offsetY + 265
        /// fills the next 15-unit band directly below it. A header line moved below +250 needs this
        /// value raised. Example: with MarginBounds.Top 50 the first line after the header is drawn
        /// at y 315, or below the chart on a section's first page.
        /// </summary>
        private const int PrintHeader = 265;                    // 印刷時ヘッダエリアの大きさは265と仮定して座標を調整していく
        private const int OffsetYHeight = 15;                   // １行の大きさ

        /// <summary>
        /// Column width used by SetLineRightEdge for the plain table edges and by the plain average
        /// handlers for the extra Lden column. The plain handlers' column loops add a literal 48
        /// rather than this constant, so a different value here would move the right edges and the
        /// Lden column but not the caption, value and rule positions inside the table.
        /// </summary>
        private const int ItemLength = 48;
        /// <summary>
        /// Column width for the NL43 and 43RT handlers and for SetLineRightEdgeNL43 and
        /// SetLineRightEdgeNL43_Daily; it is separate from ItemLength, so the per-channel tables
        /// can be resized without touching the plain ones.
        /// </summary>
        private const int ItemLengthNL43 = 48;

        /// <summary>
        /// Prefix that TitleChStr puts before the channel name in a page title, giving for example
        /// " ch:Sub1" after the title text.
        /// </summary>
        private const string PrintHeaderChannel = "ch:";
        /// <summary>
        /// Document whose default page settings PrintDefaultSetting fills in during construction;
        /// it is exposed through the PrintDocument property, and replacing it there drops those
        /// settings.
        /// </summary>
        PrintDocument _PrintDocument = null;
        /// <summary>
        /// Source for all period pages. SetPeriodData replaces it and SetDailyData sets it to null,
        /// so a period handler called after a daily setter would dereference null.
        /// </summary>
        PeriodStatistics _PeriodStatistics = null;
        /// <summary>
        /// Source for daily pages, indexed by day through _DateIndex in StatisticsData,
        /// StatisticsAverage and TimeZoneData; SetPeriodData sets it to null.
        /// </summary>
        DailyStatisticsData _DailyStatisticsData = null;

        /// <summary>
        /// Supplies ReportDisplay, whose entries define the printed columns (DataIndex, DataValid,
        /// OctaveIndex), and InformationData, whose machine name and settings fill the header block
        /// and decide the chart height.
        /// </summary>
        AS60ConversionProjectItem _AS60ConversionProjectItem = null;
        /// <summary>
        /// Only ProjectName is read, for the project line of the header block.
        /// </summary>
        AS60ConversionProject _AS60ConversionProject = null;

        /// <summary>
        /// In every daily handler this is the day index into the daily lists and header. In the
        /// NL43 and 43RT period handlers it instead counts the channel position: it indexes
        /// _ValidDataCountAry and _ValidDataStIdxAry and is the _ChartList key that DrawChartGraph
        /// reads, so it is incremented once per finished channel.
        /// </summary>
        private int _DateIndex = 0;
        /// <summary>
        /// Index of the next row to print in the current row list. It survives between page events
        /// so each page resumes where the previous one stopped, and it is reset to 0 when a new day
        /// or channel section begins; once it equals the list count, the handlers skip the table
        /// and go on to the time-zone table or the section change.
        /// </summary>
        private int _DataCount = 0;                                         // 処理回数カウント用
        /// <summary>
        /// Page number printed in the footer, incremented on each page that draws a table. The
        /// plain handlers draw the chart only when it is 0, and the plain daily handlers reset it
        /// for every day, so numbering restarts per day there; the NL43 and 43RT handlers never
        /// reset it, so numbering runs on across channels and days.
        /// </summary>
        private int _PrintPage = 0;                                         // ページ
        /// <summary>
        /// Set only while a section's first page is drawn and kept afterwards, so continuation
        /// pages of the same table repeat the same title suffix.
        /// </summary>
        private bool _LAeq = false;                                         // LAeqのデータが表示対象に入っているか
        /// <summary>
        /// Set together with _LAeq by the average handlers when a valid LN1 to LN5 item is among
        /// the section's columns; with _LAeq it selects one of four titles for the time-zone table.
        /// </summary>
        private bool _CalcAvg = false;                                      // 演算値の平均値が表示対象に入っているか
        /// <summary>
        /// Number of ReportDisplay entries with DataValid set, computed by SetValidDataCount() in
        /// the plain setters. The plain handlers use it as the column count and take ReportDisplay
        /// entries from index 0 up to this count minus one for captions and values.
        /// </summary>
        private int _ValidDataCount = 0;                                    // 有効な表示データの数
        /// <summary>
        /// Right end of the horizontal rules in value tables; it equals the x of the last vertical
        /// rule. See SetLineRightEdge and SetLineRightEdgeNL43 for how it is derived from the
        /// column count.
        /// </summary>
        private int _CalcLineRightEdge = 0;                                 // 演算値の縦罫線右端の座標（表示領域）
        /// <summary>
        /// Right end of the horizontal rules in average tables and the base width of the time-zone
        /// table, derived like _CalcLineRightEdge but from a 72-unit start because average tables
        /// have no time column.
        /// </summary>
        private int _AvgLineRightEdge = 0;                                  // 平均値の縦罫線右端の座標（表示領域）
        /// <summary>
        /// Top y of the current table's vertical rules, set to the top border when the table starts
        /// and read again when the table is closed on the same page.
        /// </summary>
        private int _DrawStartY;                                            // 縦罫線の描画開始座標         
        /// <summary>
        /// Running x of the current column, relative to the table's left edge. Each loop reassigns
        /// it before use; the only place its leftover value matters is the Lden column, which is
        /// placed 48 after wherever the last caption or value loop stopped.
        /// </summary>
        private int _OffSetItemX;                                           // 項目座標
        /// <summary>
        /// Init gives all three formats LineAlignment Far, so DrawString puts the text's bottom
        /// edge on the y it is given. That is why a row's rule is drawn at y - OffsetYHeight and
        /// its text at y.
        /// </summary>
        private StringFormat _FormatLeft;                                   // 文字列の配置（左）
        private StringFormat _FormatCenter;                                 // 文字列の配置（センター）
        private StringFormat _FormatRight;                                  // 文字列の配置（右）
        /// <summary>
        /// 8-point font created in Init; its Size is also added in every row-fit and time-zone room
        /// test as part of the footer allowance.
        /// </summary>
        private Font _PrintFont;                                            // フォント
        /// <summary>
        /// 1-unit black pen shared by every horizontal and vertical rule.
        /// </summary>
        private Pen _DrawPen;                                               // ペン

        /// <summary>
        /// When true an average page's time-zone table gains one extra column and one extra row for
        /// the Lden value. Each average handler sets it at its start: to false on period pages and
        /// from Common.CultureInfoNotJP() on daily pages.
        /// </summary>
        private bool LdnDisplay = false;

        /// <summary>
        /// Channel whose section is being printed. PrintPeriodHeader and PrintDailyHeader append
        /// its name through TitleChStr for NL43 and NX43RT63RT machines. PrintNextChannel returns
        /// Non after the last selected channel, and the per-channel handlers end the job when they
        /// see Non.
        /// </summary>
        SoundChannel _Channel = SoundChannel.Non;

        /// <summary>印刷制御用のフラグ</summary>
        SoundChannel _SoundChannel = SoundChannel.Non;      // 印刷するチャンネル
        /// <summary>
        /// Channel selector passed to GetCalcItems to pick a channel's value, and compared with
        /// each entry's OctaveIndex in the 43RT lookup layout. The channel setters set it to the
        /// first selected channel, and PrintNextChannel and PrintStartCh keep it in step with
        /// _Channel.
        /// </summary>
        DataAdditionKind _DataAdditionKind = DataAdditionKind.NoData;           // 印刷するチャンネル

        /// <summary>有効なデータ数</summary>
        int[] _ValidDataCountAry = null;                    // チャンネル単位の有効データ数
        /// <summary>
        /// Filled by SetValidDataCount(int, DataAdditionKind[]) with one entry per selected channel
        /// in Main, Sub1, Sub2, Sub3 order. Each NL43 or 43RT period handler prints
        /// ReportDisplay[start] through ReportDisplay[start + count - 1] for position _DateIndex,
        /// so in the Lp layout only a contiguous run beginning at the channel's first valid item is
        /// printed.
        /// </summary>
        int[] _ValidDataStIdxAry = null;                    // チャンネル単位の有効データ開始位置
        /// <summary>
        /// Daily, per-channel counts and start indices indexed [day][position], built in
        /// SetDailyData. A channel with no valid items gets count 0 and start 0 here.
        /// </summary>
        int[][] _ValidDataCountAryDaily = null;             // チャンネル・日単位の有効データ数
        int[][] _ValidDataStIdxAryDaily = null;             // チャンネル・日単位の有効データ開始位置
        /// <summary>
        /// Per day, the _ChartList keys of that day's selected channels in Main, Sub1, Sub2, Sub3
        /// order. Keys keep counting across days, and each inner array's length is the number of
        /// selected channels, which the daily NL43 and 43RT handlers compare with _ChIndex to
        /// decide when a day is finished.
        /// </summary>
        int[][] _ValidDataChartIdxAryDaily = null;          // チャンネル・日単位のグラフ情報
        /// <summary>
        /// Position of the current channel inside the day's inner arrays; the daily NL43 and 43RT
        /// handlers advance it per channel and reset it to 0 when they move to the next day.
        /// </summary>
        int _ChIndex = 0;                                   // チャンネル単位
        /// <summary>
        /// Read by the 43RT daily handlers: Lp prints the contiguous column run of the channel, and
        /// any other mode looks the columns up by OctaveIndex.
        /// </summary>
        StoreMeasurementMode _StoreMeasurementMode_Daily = StoreMeasurementMode.Lp;
        /// <summary>
        /// Read by the 43RT period handlers with the same meaning as the daily mode: Lp uses the
        /// contiguous run, other modes use the OctaveIndex lookup.
        /// </summary>
        StoreMeasurementMode _StoreMeasurementMode_Period = StoreMeasurementMode.Lp;

        /// <summary>グラフカウンタ</summary>
        private Dictionary<int, TChart> _ChartList = new Dictionary<int, TChart>();
        /// <summary>
        /// In the NL43 and 43RT handlers, true means the next table page starts a channel section:
        /// the handler draws the chart and rescans the LAeq and LN flags there. Most of them clear
        /// it after drawing, and every one sets it back to true when a section ends.
        /// </summary>
        private bool _PrintGraph = true;

        /// <summary>
        /// Store mode for daily 43RT printing, set by the caller before printing; it defaults to
        /// Lp, the contiguous column layout.
        /// </summary>
        public StoreMeasurementMode StoreMeasurementMode_Daily {
            get { return _StoreMeasurementMode_Daily; }
            set { _StoreMeasurementMode_Daily = value; }
        }

        /// <summary>
        /// Store mode for period 43RT printing, defaulting to Lp.
        /// </summary>
        public StoreMeasurementMode StoreMeasurementMode_Period {
            get { return _StoreMeasurementMode_Period; }
            set { _StoreMeasurementMode_Period = value; }
        }
        /// <summary>
        /// Left shift for the measured-value tables of the NL43 and 43RT handlers, applied after
        /// the section heading. It equals the margin set in PrintDefaultSetting.
        /// </summary>
        private int _OffsetX_Chousei = 50;   // PC小Daily印刷調整

        /// <summary>
        /// チャンネル名称
        /// </summary>
        // no trans 2018/03/08
        string[] PrintChannel = { "Main", "Sub1", "Sub2", "Sub3" };

        /// <summary>
        /// チャンネル名称のインデックス
        /// </summary>
        private enum PrintChIndex { Main, Sub1, Sub2, Sub3 }

        /// <summary>
        /// Init must run first, because PrintDefaultSetting writes margins into the PrintDocument
        /// that Init creates.
        /// </summary>
        public PrintData() {
            Init();

            PrintDefaultSetting();
        }

        /// <summary>
        /// Draws one page of the plain period value table. It draws the header block, then on the
        /// first page the chart and the LAeq check, then a ruled table whose rows come from
        /// _PeriodStatistics.StatisticsData starting at _DataCount. Rows stop when the list ends or
        /// the next row would not fit above the footer. HasMorePages stays true while rows remain,
        /// so the next event resumes at _DataCount. If the list is empty on the first call, only
        /// the header and a footer showing "- 0 -" are drawn.
        /// </summary>
        public void pdPeriod_CalcValue(object sender, PrintPageEventArgs e) {
            int iOffsetY = 0;
            int iOffsetX = 0;
            //----------------------------------------------
            // マージン設定
            //----------------------------------------------
            iOffsetY = e.MarginBounds.Top;
            // With the 50-unit margins from PrintDefaultSetting both offsets start at 50; every
            // later x in this method is measured from this left edge, so captions, values and
            // rules all move together if the margins change.
            iOffsetX = e.MarginBounds.Left;

            // 印刷ヘッダ描画
            // Period statistics printing header drawing
            PrintPeriodHeader(iOffsetY, iOffsetX, Resources.PrintHeaderPeriodValue, e);
            // Skip past the header block; see PrintHeader for why 265.
            iOffsetY = PrintHeader + iOffsetY;

            //----------------------------------------------
            // 表示する項目の名称取得
            //----------------------------------------------
            if (_PeriodStatistics.StatisticsData.Count != _DataCount) {
                // First page of the job only: draw the chart, which moves iOffsetY down by the
                // chart height plus 30, and decide whether the table title gets the 1-second Leq
                // suffix. Later pages start their table directly below the header.
                if (_PrintPage == 0) {
                    _LAeq = false;
                    _CalcAvg = false;

                    // Uses _ChartList[_DateIndex]; SetPeriodData stores the single chart under key
                    // 0 and sets _DateIndex to 0, so this is that chart.
                    DrawChartGraph(e, ref iOffsetY, iOffsetX);

                    // LAeqが表示対象に入っているかを確認
                    // Check if LAeq is in the target of display
                    for (int iCnt = 0; iCnt <= _ValidDataCount - 1; iCnt++) {
                        // Only entries with DataValid set count, and any one LAeq_1s_N1 to N5 item
                        // gives the whole table the suffix. The scan covers the first
                        // _ValidDataCount entries, the same ones that become columns.
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                            case DataKind.LAeq_1s_N1:
                            case DataKind.LAeq_1s_N2:
                            case DataKind.LAeq_1s_N3:
                            case DataKind.LAeq_1s_N4:
                            case DataKind.LAeq_1s_N5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _LAeq = true;
                                }
                                break;
                        }
                    }
                }

                // 演算値ヘッダ描画
                // Drawing header of calculation value
                if (_LAeq) {
                    e.Graphics.DrawString(Resources.HeaderMeasValue + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                else {
                    e.Graphics.DrawString(Resources.HeaderMeasValue, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                // Captions go on the next row. The top border of the table is drawn later on the
                // title's own baseline, between the title and the captions.
                iOffsetY += OffsetYHeight;

                // Captions are centred in the fixed date column, which runs from 0 to the rule at
                // 121, and the time column, which runs from 121 to the rule at 200.
                e.Graphics.DrawString(Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, iOffsetX + 61, iOffsetY, _FormatCenter);
                e.Graphics.DrawString(Resources.HeaderTimeSetting, _PrintFont, Brushes.Black, iOffsetX + 160, iOffsetY, _FormatCenter);

                // Value columns are 48 wide and start at x 200. Starting from 176 and adding 48
                // before each draw centres caption k at 224 + 48k, midway between the rules at 200
                // + 48k and 248 + 48k. Example: with three items the captions sit at 224, 272 and
                // 320.
                _OffSetItemX = 176;
                for (int iCnt = 0; iCnt <= _ValidDataCount - 1; iCnt++) {
                    _OffSetItemX = _OffSetItemX + 48;
                    e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                }
                // Top border on the title's baseline, out to _CalcLineRightEdge, which equals the
                // last vertical rule; with three items that is 152 + 48 * 4 = 344.
                e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _CalcLineRightEdge, iOffsetY - OffsetYHeight);
                // Remember the top border so the closing code can draw the vertical rules from it
                // down to the last row, even though more rows are added below first.
                _DrawStartY = iOffsetY - OffsetYHeight;
                iOffsetY += OffsetYHeight;

                // Read once per page; it tells TimeSpanToString2 which duration format to use for
                // the time column.
                bool blLp10msSampling = _AS60ConversionProjectItem.Data.InformationData.IsLp10msCycle();

                // Each pass draws the rule above the current row band, then either closes the
                // table or prints one row. The loop only ends through the break in the stop test.
                while (true) {
                    // Lets the application process pending window messages while a long page is
                    // drawn.
                    System.Windows.Forms.Application.DoEvents();

                    // Drawn before the stop test, so on the final pass this line becomes the
                    // table's bottom edge.
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _CalcLineRightEdge, iOffsetY - OffsetYHeight);
                    // データが終端に来たか？
                    // ページ最大位置に達した場合がどちらか一方
                    // ・印刷終了
                    // ・印刷ページ終了（一旦引込み）
                    if (_PeriodStatistics.StatisticsData.Count == _DataCount || (iOffsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom) {
                        // 下タイトル線
                        iOffsetY -= OffsetYHeight;
                        // iOffsetY was just moved back one row, so it now equals the rule drawn at
                        // the top of this pass, which is the table's last horizontal line; every
                        // vertical rule ends there. The stop test keeps iOffsetY + 15 + 12 + font
                        // size within MarginBounds.Bottom. Example: with Bottom 1050 and the
                        // 8-point font, the last row printed on a page has y at most 1015.
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY);
                        // Separator between the date column and the time column.
                        e.Graphics.DrawLine(_DrawPen, iOffsetX + 121, _DrawStartY, iOffsetX + 121, iOffsetY);
                        // N + 1 rules at 200, 248, and so on up to 152 + 48 * (N + 1): the first
                        // is the time column's right edge and the last matches _CalcLineRightEdge.
                        // With N = 0 only the rule at 200 is drawn.
                        _OffSetItemX = 152;
                        for (int iCnt = 0; iCnt <= _ValidDataCount; iCnt++) {
                            _OffSetItemX = _OffSetItemX + 48;
                            e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY);
                        }
                        break;
                    }

                    // The date is left-aligned 3 units inside the left border; the measurement
                    // time is right-aligned at 190, 10 units inside the rule at 200.
                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.StatisticsData[_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, iOffsetX + 3, iOffsetY, _FormatLeft);
                    // TimeSpanToString2 receives the 10 ms sampling flag read before the loop, so
                    // the time column's format follows the stored sampling cycle.
                    e.Graphics.DrawString(StringAdapter.TimeSpanToString2(_PeriodStatistics.StatisticsData[_DataCount].MeasTime, blLp10msSampling), _PrintFont, Brushes.Black, iOffsetX + 190, iOffsetY, _FormatRight);

                    // Values are right-aligned 3 units left of each column's right rule: 197 + 48
                    // = 245 for the rule at 248, then 293 for 296, and so on.
                    _OffSetItemX = 197;
                    for (int iCnt = 0; iCnt <= _ValidDataCount - 1; iCnt++) {
                        _OffSetItemX = _OffSetItemX + 48;
                        // GetCalcItems picks this row's value for the column's DataKind, and
                        // MeasDataToString formats it for printing.
                        e.Graphics.DrawString(StringAdapter.MeasDataToString(_PeriodStatistics.StatisticsData[_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                    }

                    // The cursor and the row position advance together; the cursor persists into
                    // the next page event so no row is printed twice or skipped.
                    _DataCount++;
                    iOffsetY += OffsetYHeight;
                }

                // Counted only when a table was drawn, so a call that skips the table does not
                // advance the page number.
                _PrintPage++;
            }
            // Footer page number, centred on the margin area and 12 units above its bottom edge,
            // which is the 12 reserved in the row-fit test.
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width / 2), e.MarginBounds.Bottom - 12, _FormatCenter);

            // 印刷継続するか
            if (_PeriodStatistics.StatisticsData.Count > _DataCount) {
                e.HasMorePages = true;
            }
            else {
                e.HasMorePages = false;
            }
        }
        /// <summary>
        /// Draws one page of the plain period averages. Rows come from
        /// _PeriodStatistics.StatisticsAverage, with a date column and one column per display item.
        /// Once the rows run out, a time-zone table built from TimeZoneData follows if five rows
        /// plus the footer still fit. If not, HasMorePages is set, and the next call, finding no
        /// rows left, draws only the header, the footer and the time-zone table. The flags set on
        /// the first page also choose the time-zone table's title.
        /// </summary>
        public void pdPeriod_AverageValue(object sender, PrintPageEventArgs e) {
            int iOffsetY = 0;
            int iOffsetX = 0;

            LdnDisplay = false;

            //----------------------------------------------
            // 時間帯の情報（自然L時間<=24）でLden表示用の数を保持（ループ数）
            //----------------------------------------------
            int iOffsetTimeZone = _AvgLineRightEdge;
            // Row count for the time-zone table, one per time zone; when LdnDisplay is true one
            // more row carries only the Lden value.
            int iLdenCount = _PeriodStatistics.TimeZoneData.Count;
            // Column count used when closing the time-zone table with vertical rules; LdnDisplay
            // adds the Lden column to it.
            int iCalcCount = _ValidDataCount;
            // With Lden the time-zone table is one 48-unit column wider: for three items the right
            // edge moves from 264 to 312 and the rules go from four to five.
            if (LdnDisplay) {
                iOffsetTimeZone = _AvgLineRightEdge + ItemLength;
                iLdenCount = iLdenCount + 1;
                iCalcCount = iCalcCount + 1;
            }

            //----------------------------------------------
            // マージン設定
            //----------------------------------------------
            iOffsetY = e.MarginBounds.Top;
            iOffsetX = e.MarginBounds.Left;

            // For NL43-series machines the channel is set to Non. PrintPeriodHeader appends
            // TitleChStr(_Channel) for those machines, so the title then ends with the bare " ch:"
            // prefix.
            if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName)) {
                _Channel = SoundChannel.Non;
            }

            // 印刷ヘッダ描画
            // Period statistics printing header drawing
            PrintPeriodHeader(iOffsetY, iOffsetX, Resources.PrintHeaderPeriodAverage, e);
            iOffsetY = PrintHeader + iOffsetY;


            //----------------------------------------------
            // 表示する項目の名称取得
            //----------------------------------------------
            if (_PeriodStatistics.StatisticsAverage.Count != _DataCount) {
                // First page only: draw the chart, then scan the shown items for LN1 to LN5, which
                // sets _CalcAvg, and LAeq_1s_N1 to N5, which sets _LAeq. Both flags persist for
                // the time-zone title even if that table is drawn on a later page.
                if (_PrintPage == 0) {
                    _LAeq = false;
                    _CalcAvg = false;

                    DrawChartGraph(e, ref iOffsetY, iOffsetX);

                    // LAeqが表示対象に入っているかを確認
                    // Check if LAeq is in the target of display
                    for (int iCnt = 0; iCnt <= _ValidDataCount - 1; iCnt++) {
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _CalcAvg = true;
                                }
                                break;
                            case DataKind.LAeq_1s_N1:
                            case DataKind.LAeq_1s_N2:
                            case DataKind.LAeq_1s_N3:
                            case DataKind.LAeq_1s_N4:
                            case DataKind.LAeq_1s_N5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _LAeq = true;
                                }
                                break;
                        }
                    }
                }

                // 演算値ヘッダ描画
                // Drawing header of calculation value
                if (_LAeq) {
                    e.Graphics.DrawString(Resources.HeaderAverageValue + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                else {
                    e.Graphics.DrawString(Resources.HeaderAverageValue, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                iOffsetY += OffsetYHeight;

                // Average rows have no time column, so the date column ends at the first rule, x
                // 120.
                e.Graphics.DrawString(Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, iOffsetX + 61, iOffsetY, _FormatCenter);

                // Starting at 96 centres caption k at 144 + 48k, between the rules at 120 + 48k
                // and 168 + 48k.
                _OffSetItemX = 96;
                for (int iCnt = 0; iCnt <= _ValidDataCount - 1; iCnt++) {
                    _OffSetItemX = _OffSetItemX + 48;
                    e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                }
                // Top border out to _AvgLineRightEdge; for three items 72 + 48 * 4 = 264, the x of
                // the last vertical rule.
                e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _AvgLineRightEdge, iOffsetY - OffsetYHeight);
                _DrawStartY = iOffsetY - OffsetYHeight;
                iOffsetY += OffsetYHeight;
                // Same row loop as the value table, only without the time column; the stop test
                // and cursor handling are identical.
                while (true) {
                    System.Windows.Forms.Application.DoEvents();

                    // This line becomes the bottom edge when the stop test fires on the same pass.
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _AvgLineRightEdge, iOffsetY - OffsetYHeight);
                    // データが終端に来たか？
                    // ページ最大位置に達した場合のどちらか一方
                    // ・演算時刻印刷終了
                    // ・演算時刻印刷ページ終了（次のページ）
                    if (_PeriodStatistics.StatisticsAverage.Count == _DataCount || (iOffsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom) {
                        // 下タイトル線
                        iOffsetY -= OffsetYHeight;
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY);
                        // N + 1 rules at 120, 168, and so on; the last one is at
                        // _AvgLineRightEdge.
                        _OffSetItemX = 72;
                        for (int iCnt = 0; iCnt <= _ValidDataCount; iCnt++) {
                            _OffSetItemX = _OffSetItemX + 48;
                            e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY);
                        }
                        break;
                    }

                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.StatisticsAverage[_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, iOffsetX + 3, iOffsetY, _FormatLeft);

                    // 118 + 48 = 166 right-aligns each value 2 units left of its rule at 168.
                    _OffSetItemX = 118;
                    for (int iCnt = 0; iCnt <= _ValidDataCount - 1; iCnt++) {
                        _OffSetItemX = _OffSetItemX + 48;
                        e.Graphics.DrawString(StringAdapter.MeasDataToString(_PeriodStatistics.StatisticsAverage[_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                    }

                    // If the page ends here, the next call resumes the averages at this index and
                    // only reaches the time-zone table after the last row.
                    _DataCount++;
                    iOffsetY += OffsetYHeight;
                }

                _PrintPage++;
            }
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width / 2), e.MarginBounds.Bottom - 12, _FormatCenter);

            // 印刷継続するか
            if (_PeriodStatistics.StatisticsAverage.Count > _DataCount) {
                // Rows remain, so the time-zone table waits for the page on which the rows run
                // out.
                e.HasMorePages = true;
            }
            else {
                // Room test for the time-zone table: a two-row gap plus title and caption rows
                // make five rows, and 12 plus the font size stay free for the footer. Example:
                // with MarginBounds.Bottom 1050 and the 8-point font, the table starts on this
                // page only if iOffsetY < 955.
                if (iOffsetY + (OffsetYHeight * 5) + 12 + _PrintFont.Size < e.MarginBounds.Bottom) {
                    // Two blank rows between the averages table and the time-zone table.
                    iOffsetY = iOffsetY + OffsetYHeight * 2;
                    // The title suffix is one of four texts, chosen from the two flags set on the
                    // section's first page.
                    if (_LAeq && _CalcAvg) {
                        e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeq1secAndAverage, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                    }
                    else if (_LAeq) {
                        e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                    }
                    else if (_CalcAvg) {
                        e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeqAverage, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                    }
                    else {
                        e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                    }

                    // Top border of the time-zone table under its title; it spans iOffsetTimeZone,
                    // which includes the Lden column when LdnDisplay is set.
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                    iOffsetY = iOffsetY + OffsetYHeight;
                    // Time-zone labels are centred at 60 in the first column, which ends at the
                    // rule at 120.
                    e.Graphics.DrawString(Resources.HeaderTimeZoneShort, _PrintFont, Brushes.Black, iOffsetX + 60, iOffsetY, _FormatCenter);

                    _OffSetItemX = 96;
                    for (int iCnt = 0; iCnt <= _ValidDataCount - 1; iCnt++) {
                        _OffSetItemX = _OffSetItemX + 48;
                        // LN1 to LN5 captions get a leading "*" in the time-zone table only; the
                        // averages table above prints them plain.
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                e.Graphics.DrawString("*" + StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                break;
                            default:
                                e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                break;
                        }
                    }
                    // The Lden caption goes in the column after the last item caption, continuing
                    // _OffSetItemX from the caption loop.
                    if (LdnDisplay) {
                        _OffSetItemX = _OffSetItemX + 48;
                        e.Graphics.DrawString(_PeriodStatistics.TimeZoneData.LdenName.ToString(), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                    }
                    // Line under the captions. _DrawStartY is then set one row higher, on the top
                    // border, so the vertical rules also frame the caption row.
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                    _DrawStartY = iOffsetY - OffsetYHeight;
                    iOffsetY = iOffsetY + OffsetYHeight;

                    // One row per time zone; with Lden the extra last row has no time-zone entry
                    // and prints only the Lden value.
                    for (int iCnt = 0; iCnt <= iLdenCount - 1; iCnt++) {
                        // Ldenの場合は指定時間帯外のデータとなることからＬｄｅｎを表示させる
                        // In the case of Lden, print Lden because it's out of the specified time range
                        if (iCnt < _PeriodStatistics.TimeZoneData.Count) {
                            // BaseTimeFormat turns the zone's StartHour and EndHour into the row
                            // label.
                            e.Graphics.DrawString(StringAdapter.BaseTimeFormat(_PeriodStatistics.TimeZoneData[iCnt].StartHour, _PeriodStatistics.TimeZoneData[iCnt].EndHour), _PrintFont, Brushes.Black, iOffsetX + 60, iOffsetY, _FormatCenter);

                            _OffSetItemX = 118;
                            for (int iDtCnt = 0; iDtCnt <= _ValidDataCount - 1; iDtCnt++) {
                                _OffSetItemX = _OffSetItemX + 48;
                                // Time-zone values use the same first N display items as the
                                // captions, right-aligned 2 units left of each rule.
                                e.Graphics.DrawString(StringAdapter.MeasDataToString(_PeriodStatistics.TimeZoneData[iCnt].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iDtCnt].DataIndex)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                            }
                        }
                        else {
                            // The Lden value goes in the column after the last item. _OffSetItemX
                            // still holds the previous row's last value position, 118 + 48N, so
                            // one more 48 right-aligns it against the Lden column's rule.
                            if (LdnDisplay) {
                                _OffSetItemX = _OffSetItemX + 48;
                                e.Graphics.DrawString(StringAdapter.MeasDataToString(_PeriodStatistics.TimeZoneData.Lden), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                            }
                        }
                        // Each row is closed by a line at its own baseline; the last one is the
                        // table's bottom edge.
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                        iOffsetY = iOffsetY + OffsetYHeight;
                    }

                    // Left border from the top border down to the last row line, one row above the
                    // current iOffsetY.
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY - OffsetYHeight);
                    _OffSetItemX = 72;
                    // iCalcCount + 1 rules, at 120 through 120 + 48 * iCalcCount.
                    for (int iCnt = 0; iCnt <= iCalcCount; iCnt++) {
                        _OffSetItemX = _OffSetItemX + 48;
                        e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY - OffsetYHeight);
                    }
                    // The time-zone table is the last part of a period average job, so printing
                    // ends with this page.
                    e.HasMorePages = false;
                }
                else {
                    // 印刷継続
                    e.HasMorePages = true;
                }
            }
        }

        /// <summary>
        /// Draws the fixed header block: the title and print time on the first line, then project,
        /// file and date range, machine details at +110, measurement settings at +130, and three
        /// memo caption and text pairs from +150 to +250. Labels are right-aligned ending at a
        /// fixed x and their values left-aligned 2 units further right; for example the project
        /// label ends at offsetX + 100 and the name starts at offsetX + 102. The range shows the
        /// period's SelectStartDate and SelectEndDate.
        /// </summary>
        private void PrintPeriodHeader(int offsetY, int offsetX, string TitleName, PrintPageEventArgs e) {
            //draw head page.
            if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName)) {
                // NL43 and NX43RT63RT machines get the current channel appended to the title, for
                // example the title followed by " ch:Main".
                e.Graphics.DrawString(TitleName + TitleChStr(_Channel), _PrintFont, Brushes.Black, offsetX, offsetY, _FormatLeft);
            }
            else {
                e.Graphics.DrawString(TitleName, _PrintFont, Brushes.Black, offsetX, offsetY, _FormatLeft);
            }
            // The print time is read from the clock on every page, so pages of one job can show
            // different times; it is right-aligned to the right margin.
            e.Graphics.DrawString(Resources.PrintHeaderPrintDateTime + " " + StringAdapter.DateTimeToString(DateTime.Now, true), _PrintFont, Brushes.Black, e.MarginBounds.Right, offsetY, _FormatRight);
            e.Graphics.DrawString(Resources.PrintHeaderProjectName, _PrintFont, Brushes.Black, offsetX + 100, offsetY + 30, _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProject.ProjectName, _PrintFont, Brushes.Black, offsetX + 102, offsetY + 30, _FormatLeft);
            e.Graphics.DrawString(Resources.PrintHeaderFileName, _PrintFont, Brushes.Black, offsetX + 100, offsetY + 50, _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.StoreFileName, _PrintFont, Brushes.Black, offsetX + 102, offsetY + 50, _FormatLeft);
            e.Graphics.DrawString(Resources.PrintHeaderRange, _PrintFont, Brushes.Black, offsetX + 100, offsetY + 70, _FormatRight);
            e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.SelectStartDate, true), _PrintFont, Brushes.Black, offsetX + 102, offsetY + 70, _FormatLeft);
            // Separator between the range's start and end dates; the end date starts at +226.
            e.Graphics.DrawString("-", _PrintFont, Brushes.Black, offsetX + 216, offsetY + 70, _FormatLeft);
            e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.SelectEndDate, true), _PrintFont, Brushes.Black, offsetX + 226, offsetY + 70, _FormatLeft);
            e.Graphics.DrawString(Resources.PrintHeaderMachineType, _PrintFont, Brushes.Black, offsetX + 142, offsetY + 110, _FormatRight);
            e.Graphics.DrawString(StringAdapter.MachineTypeToStr(_AS60ConversionProjectItem.Data.InformationData.MachineName), _PrintFont, Brushes.Black, offsetX + 144, offsetY + 110, _FormatLeft);
            e.Graphics.DrawString(Resources.PrintHeaderSerialNo, _PrintFont, Brushes.Black, offsetX + 296, offsetY + 110, _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.SerialNumber, _PrintFont, Brushes.Black, offsetX + 298, offsetY + 110, _FormatLeft);
            e.Graphics.DrawString(Resources.PrintHeaderMachineID, _PrintFont, Brushes.Black, offsetX + 450, offsetY + 110, _FormatRight);
            // For machines where Common.HasIndex4 is true, the ID is parsed as an integer and
            // zero-padded to four digits, so "7" prints as "0007"; int.Parse throws
            // FormatException if the stored ID is not numeric and ArgumentNullException if it is
            // null.
            if (Common.HasIndex4(_AS60ConversionProjectItem.Data.InformationData.MachineName)) {
                // 値が4桁
                String sMachineID = String.Format("{0:0000}", int.Parse(_AS60ConversionProjectItem.Data.InformationData.MachineID));
                e.Graphics.DrawString(sMachineID, _PrintFont, Brushes.Black, offsetX + 452, offsetY + 110, _FormatLeft);
            }
            else {
                e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.MachineID, _PrintFont, Brushes.Black, offsetX + 452, offsetY + 110, _FormatLeft);
            }
            e.Graphics.DrawString(Resources.PrintHeaderStoreMode, _PrintFont, Brushes.Black, offsetX + 604, offsetY + 110, _FormatRight);
            // The stored measurement mode is printed through its ToString().
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.MeasurementMode.ToString(), _PrintFont, Brushes.Black, offsetX + 606, offsetY + 110, _FormatLeft);
            e.Graphics.DrawString(Resources.PrintHeaderMeasTime, _PrintFont, Brushes.Black, offsetX + 142, offsetY + 130, _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.TimeSetting, _PrintFont, Brushes.Black, offsetX + 144, offsetY + 130, _FormatLeft);
            e.Graphics.DrawString(Resources.PrintHeaderSamplingCycle, _PrintFont, Brushes.Black, offsetX + 373, offsetY + 130, _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.SamplingCycle, _PrintFont, Brushes.Black, offsetX + 375, offsetY + 130, _FormatLeft);
            e.Graphics.DrawString(Resources.PrintHeaderIntervalTime, _PrintFont, Brushes.Black, offsetX + 604, offsetY + 130, _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.IntervalTime, _PrintFont, Brushes.Black, offsetX + 606, offsetY + 130, _FormatLeft);
            // GetMemoName supplies each memo's caption, and the memo text follows on the next
            // 20-unit line.
            e.Graphics.DrawString(CommonDef.GetMemoName(0, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + 150, _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo1, _PrintFont, Brushes.Black, offsetX + 20, offsetY + 170, _FormatLeft);
            e.Graphics.DrawString(CommonDef.GetMemoName(1, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + 190, _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo2, _PrintFont, Brushes.Black, offsetX + 20, offsetY + 210, _FormatLeft);
            e.Graphics.DrawString(CommonDef.GetMemoName(2, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + 230, _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo3, _PrintFont, Brushes.Black, offsetX + 20, offsetY + 250, _FormatLeft);
        }

        /// <summary>
        /// Draws one page of the plain daily value tables, one table per day from
        /// _DailyStatisticsData.StatisticsData[_DateIndex]. When a day's rows are done and later
        /// days exist, it moves to the next day, resets _DataCount and _PrintPage, and requests
        /// another page, so each day starts on a new page with its own chart and page number 1. The
        /// layout matches pdPeriod_CalcValue, except that the vertical rules end at iOffsetY -
        /// OffsetYHeight without changing iOffsetY.
        /// </summary>
        public void pdDaily_CalcValue(object sender, PrintPageEventArgs e) {
            int iOffsetY = 0;
            int iOffsetX = 0;
            //----------------------------------------------
            // マージン設定
            //----------------------------------------------
            iOffsetY += e.MarginBounds.Top;
            iOffsetX += e.MarginBounds.Left;

            // 印刷ヘッダ描画
            // Period statistics printing header drawing
            PrintDailyHeader(iOffsetY, iOffsetX, Resources.PrintHeaderDailyValue, e);
            iOffsetY = PrintHeader + iOffsetY;

            //----------------------------------------------
            // 表示する項目の名称取得
            //----------------------------------------------
            if (_DailyStatisticsData.StatisticsData[_DateIndex].Count != _DataCount) {
                // First page of each day, since _PrintPage is reset per day. The chart is
                // _ChartList[_DateIndex], so the four-argument SetDailyData must have stored one
                // chart per day under keys 0, 1, 2 and so on.
                if (_PrintPage == 0) {
                    _LAeq = false;
                    _CalcAvg = false;
                    // LAeqが表示対象に入っているかを確認
                    // Check if LAeq is in the target of display
                    DrawChartGraph(e, ref iOffsetY, iOffsetX);
                    // Same LAeq check as the period table, over the first _ValidDataCount display
                    // items.
                    for (int iCnt = 0; iCnt <= _ValidDataCount - 1; iCnt++) {
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                            case DataKind.LAeq_1s_N1:
                            case DataKind.LAeq_1s_N2:
                            case DataKind.LAeq_1s_N3:
                            case DataKind.LAeq_1s_N4:
                            case DataKind.LAeq_1s_N5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _LAeq = true;
                                }
                                break;
                        }
                    }
                }

                // 演算値ヘッダ描画
                // Drawing header of calculation value
                if (_LAeq) {
                    e.Graphics.DrawString(Resources.HeaderMeasValue + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                else {
                    e.Graphics.DrawString(Resources.HeaderMeasValue, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                iOffsetY += OffsetYHeight;

                e.Graphics.DrawString(Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, iOffsetX + 61, iOffsetY, _FormatCenter);
                e.Graphics.DrawString(Resources.HeaderTimeSetting, _PrintFont, Brushes.Black, iOffsetX + 160, iOffsetY, _FormatCenter);

                _OffSetItemX = 176;
                for (int iCnt = 0; iCnt <= _ValidDataCount - 1; iCnt++) {
                    _OffSetItemX = _OffSetItemX + 48;
                    e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                }
                e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _CalcLineRightEdge, iOffsetY - OffsetYHeight);
                _DrawStartY = iOffsetY - OffsetYHeight;
                iOffsetY += OffsetYHeight;

                bool blLp10msSampling = _AS60ConversionProjectItem.Data.InformationData.IsLp10msCycle();
                _OffSetItemX = 0;
                while (true) {
                    System.Windows.Forms.Application.DoEvents();

                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _CalcLineRightEdge, iOffsetY - OffsetYHeight);

                    // データが終端に来たか？
                    // ページ最大位置に達した場合のどちらか一方
                    // ・印刷終了
                    // ・印刷ページ終了
                    if (_DailyStatisticsData.StatisticsData[_DateIndex].Count == _DataCount || (iOffsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom) {
                        // 下タイトル線
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY - OffsetYHeight);
                        // Unlike the period handlers, iOffsetY is not moved back here; the rules
                        // end at iOffsetY - OffsetYHeight, which is the same last horizontal line.
                        e.Graphics.DrawLine(_DrawPen, iOffsetX + 121, _DrawStartY, iOffsetX + 121, iOffsetY - OffsetYHeight);
                        _OffSetItemX = 152;
                        for (int iCnt = 0; iCnt <= _ValidDataCount; iCnt++) {
                            _OffSetItemX = _OffSetItemX + 48;
                            e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY - OffsetYHeight);
                        }
                        break;
                    }

                    // Row values come from the current day's list at the resume index.
                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, iOffsetX + 3, iOffsetY, _FormatLeft);
                    e.Graphics.DrawString(StringAdapter.TimeSpanToString2(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].MeasTime, blLp10msSampling), _PrintFont, Brushes.Black, iOffsetX + 190, iOffsetY, _FormatRight);

                    _OffSetItemX = 197;
                    for (int iCnt = 0; iCnt <= _ValidDataCount - 1; iCnt++) {
                        _OffSetItemX = _OffSetItemX + 48;
                        e.Graphics.DrawString(StringAdapter.MeasDataToString(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                    }

                    _DataCount++;
                    iOffsetY += OffsetYHeight;
                }
                _PrintPage++;
            }
            // The page number counts pages within the current day, because _PrintPage restarts at
            // 0 for every day.
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, (e.MarginBounds.Left + (e.MarginBounds.Width / 2)), (e.MarginBounds.Bottom - 12), _FormatCenter);

            // 印刷継続するか
            if (_DailyStatisticsData.StatisticsData[_DateIndex].Count > _DataCount) {
                e.HasMorePages = true;
            }
            else {
                // Day finished: if a later day exists, switch to it before returning, so the next
                // PrintPage event starts that day with a chart (because _PrintPage is 0) and rows
                // from index 0. With three days the job ends when _DateIndex is 2 and that day's
                // rows are done.
                if (_DailyStatisticsData.StatisticsData.Count - 1 > _DateIndex) {
                    e.HasMorePages = true;
                    _DateIndex++;
                    _DataCount = 0;
                    _PrintPage = 0;
                }
                else {
                    e.HasMorePages = false;
                }
            }
        }

        /// <summary>
        /// Daily counterpart of pdPeriod_AverageValue. For each day it prints the
        /// StatisticsAverage[_DateIndex] rows and then that day's TimeZoneData[_DateIndex] table,
        /// and it moves to the next day only after the time-zone table is drawn. LdnDisplay comes
        /// from Common.CultureInfoNotJP(); when it is true, an Lden column and row are added to
        /// each day's time-zone table.
        /// </summary>
        public void pdDaily_AverageValue(object sender, PrintPageEventArgs e) {
            int iOffsetY = 0;
            int iOffsetX = 0;

            // Recomputed on every page, so the widths and row counts computed just below always
            // match the current setting.
            LdnDisplay = Common.CultureInfoNotJP();

            //----------------------------------------------
            // 時間帯の情報（自然L時間<=24）でLden表示用の数を保持（ループ数）
            //----------------------------------------------
            int iOffsetTimeZone = _AvgLineRightEdge;
            // Time-zone row count for the current day, computed before any day change later in
            // this call; LdnDisplay adds the Lden row.
            int iLdenCount = _DailyStatisticsData.TimeZoneData[_DateIndex].Count;
            int iCalcCount = _ValidDataCount;
            // Example with three items and Lden: the time-zone table's right edge moves from 264
            // to 312, and the closing rules go from four to five.
            if (LdnDisplay) {
                iOffsetTimeZone = _AvgLineRightEdge + ItemLength;
                iLdenCount = iLdenCount + 1;
                iCalcCount = iCalcCount + 1;
            }
            //----------------------------------------------
            // マージン設定
            //----------------------------------------------
            iOffsetY += e.MarginBounds.Top;
            iOffsetX += e.MarginBounds.Left;

            // 印刷ヘッダ描画
            // Period statistics printing header drawing
            PrintDailyHeader(iOffsetY, iOffsetX, Resources.PrintHeaderDailyAverage, e);
            iOffsetY = PrintHeader + iOffsetY;

            //----------------------------------------------
            // 表示する項目の名称取得
            //----------------------------------------------
            if (_DailyStatisticsData.StatisticsAverage[_DateIndex].Count != _DataCount) {
                // First page of each day: chart plus LN and LAeq flags for the time-zone title.
                if (_PrintPage == 0) {
                    _LAeq = false;
                    _CalcAvg = false;
                    DrawChartGraph(e, ref iOffsetY, iOffsetX);
                    // LAeqが表示対象に入っているかを確認
                    // Check if LAeq is in the target of display
                    for (int iCnt = 0; iCnt <= _ValidDataCount - 1; iCnt++) {
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _CalcAvg = true;
                                }
                                break;
                            case DataKind.LAeq_1s_N1:
                            case DataKind.LAeq_1s_N2:
                            case DataKind.LAeq_1s_N3:
                            case DataKind.LAeq_1s_N4:
                            case DataKind.LAeq_1s_N5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _LAeq = true;
                                }
                                break;
                        }
                    }
                }

                // 演算値ヘッダ描画
                // Drawing header of calculation value
                if (_LAeq) {
                    e.Graphics.DrawString(Resources.HeaderAverageValue + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                else {
                    e.Graphics.DrawString(Resources.HeaderAverageValue, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                iOffsetY += OffsetYHeight;

                e.Graphics.DrawString(Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, iOffsetX + 61, iOffsetY, _FormatCenter);

                _OffSetItemX = 96;
                for (int iCnt = 0; iCnt <= _ValidDataCount - 1; iCnt++) {
                    _OffSetItemX = _OffSetItemX + 48;
                    e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                }
                e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _AvgLineRightEdge, iOffsetY - OffsetYHeight);
                _DrawStartY = iOffsetY - OffsetYHeight;
                iOffsetY += OffsetYHeight;
                while (true) {
                    System.Windows.Forms.Application.DoEvents();

                    // Drawn before the stop test, so on the last pass it is the table's bottom
                    // edge.
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _AvgLineRightEdge, iOffsetY - OffsetYHeight);
                    // データが終端に来たか？
                    // ページ最大位置に達した場合のどちらか一方
                    // ・演算時刻印刷終了
                    // ・演算時刻印刷ページ終了（次のページ）
                    if (_DailyStatisticsData.StatisticsAverage[_DateIndex].Count == _DataCount || (iOffsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom) {
                        // 下タイトル線
                        iOffsetY -= OffsetYHeight;
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY);
                        _OffSetItemX = 72;
                        for (int iCnt = 0; iCnt <= _ValidDataCount; iCnt++) {
                            _OffSetItemX = _OffSetItemX + 48;
                            e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY);
                        }
                        break;
                    }

                    // Date of the average row from the current day's list, left-aligned 3 units
                    // inside the border.
                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsAverage[_DateIndex][_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, iOffsetX + 3, iOffsetY, _FormatLeft);

                    _OffSetItemX = 118;
                    for (int iCnt = 0; iCnt <= _ValidDataCount - 1; iCnt++) {
                        _OffSetItemX = _OffSetItemX + 48;
                        e.Graphics.DrawString(StringAdapter.MeasDataToString(_DailyStatisticsData.StatisticsAverage[_DateIndex][_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                    }

                    _DataCount++;
                    iOffsetY += OffsetYHeight;
                }
                _PrintPage++;
            }
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width / 2), e.MarginBounds.Bottom - 12, _FormatCenter);

            // Rows remain for this day, so its time-zone table waits for the page on which they
            // run out.
            if (_DailyStatisticsData.StatisticsAverage[_DateIndex].Count > _DataCount) {
                e.HasMorePages = true;
            }
            else {
                // 印刷継続するか
                if (_DailyStatisticsData.StatisticsAverage.Count - 1 >= _DateIndex) {
                    // Same five-row room test as for period averages. Failing it requests a page
                    // on which only the header, the footer and this table are drawn, because the
                    // cursor already equals the row count.
                    if (iOffsetY + (OffsetYHeight * 5) + 12 + _PrintFont.Size < e.MarginBounds.Bottom) {
                        iOffsetY = iOffsetY + OffsetYHeight * 2;
                        if (_LAeq && _CalcAvg) {
                            e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeq1secAndAverage, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                        }
                        else if (_LAeq) {
                            e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                        }
                        else if (_CalcAvg) {
                            e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeqAverage, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                        }
                        else {
                            e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                        }
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                        iOffsetY = iOffsetY + OffsetYHeight;
                        e.Graphics.DrawString(Resources.HeaderTimeZoneShort, _PrintFont, Brushes.Black, iOffsetX + 60, iOffsetY, _FormatCenter);
                        _OffSetItemX = 96;
                        for (int iCnt = 0; iCnt <= _ValidDataCount - 1; iCnt++) {
                            _OffSetItemX = _OffSetItemX + 48;
                            switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                                case DataKind.LN1:
                                case DataKind.LN2:
                                case DataKind.LN3:
                                case DataKind.LN4:
                                case DataKind.LN5:
                                    e.Graphics.DrawString("*" + StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                    break;
                                default:
                                    e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                    break;
                            }
                        }
                        if (LdnDisplay) {
                            _OffSetItemX = _OffSetItemX + 48;
                            // The Lden caption is taken from the first day's time-zone data on
                            // every day.
                            e.Graphics.DrawString(_DailyStatisticsData.TimeZoneData[0].LdenName.ToString(), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                        }
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                        _DrawStartY = iOffsetY - OffsetYHeight;
                        iOffsetY = iOffsetY + OffsetYHeight;

                        // Rows for this day's time zones, plus the Lden row when shown.
                        for (int iCnt = 0; iCnt <= iLdenCount - 1; iCnt++) {
                            // Ldenの場合は指定時間帯外のデータとなることからＬｄｅｎを表示させる
                            // In the case of Lden, print Lden because it's out of the specified time range
                            if (iCnt < _DailyStatisticsData.TimeZoneData[_DateIndex].Count) {
                                e.Graphics.DrawString(StringAdapter.BaseTimeFormat(_DailyStatisticsData.TimeZoneData[_DateIndex][iCnt].StartHour, _DailyStatisticsData.TimeZoneData[_DateIndex][iCnt].EndHour), _PrintFont, Brushes.Black, iOffsetX + 60, iOffsetY, _FormatCenter);
                                _OffSetItemX = 118;
                                for (int iDtCnt = 0; iDtCnt <= _ValidDataCount - 1; iDtCnt++) {
                                    _OffSetItemX = _OffSetItemX + 48;
                                    // Values for this day's time zone, one per shown item,
                                    // right-aligned against the item rules.
                                    e.Graphics.DrawString(StringAdapter.MeasDataToString(_DailyStatisticsData.TimeZoneData[_DateIndex][iCnt].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iDtCnt].DataIndex)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                                }
                            }
                            else {
                                if (LdnDisplay) {
                                    _OffSetItemX = _OffSetItemX + 48;
                                    // The Lden value comes from the current day's TimeZoneData.
                                    e.Graphics.DrawString(StringAdapter.MeasDataToString(_DailyStatisticsData.TimeZoneData[_DateIndex].Lden), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                                }
                            }
                            e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                            iOffsetY = iOffsetY + OffsetYHeight;
                        }

                        e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY - OffsetYHeight);
                        _OffSetItemX = 72;
                        for (int iCnt = 0; iCnt <= iCalcCount; iCnt++) {
                            _OffSetItemX = _OffSetItemX + 48;
                            e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY - OffsetYHeight);
                        }
                        // After the last day's time-zone table the job ends. Otherwise the next
                        // day starts on a new page with _PrintPage back at 0, so it gets its own
                        // chart and restarts the page numbers.
                        if (_DailyStatisticsData.StatisticsAverage.Count - 1 == _DateIndex) {
                            e.HasMorePages = false;
                        }
                        else {
                            // 印刷継続
                            e.HasMorePages = true;
                            _DateIndex++;
                            _DataCount = 0;
                            _PrintPage = 0;
                        }
                    }
                    else {
                        // 印刷継続
                        e.HasMorePages = true;
                    }
                }
                else {
                    e.HasMorePages = false;
                }
            }
        }

        /// <summary>
        /// Same header block as PrintPeriodHeader, except that the range shows the current day's
        /// DailyDate and DailyDate plus one day, both taken from StatisticsData[_DateIndex], also
        /// when averages are printed. The title gets the current channel for NL43 and NX43RT63RT
        /// machines, which for the per-channel daily handlers is the channel of the section on this
        /// page.
        /// </summary>
        private void PrintDailyHeader(int offsetY, int offsetX, string TitleName, PrintPageEventArgs e) {
            //draw head page.
            if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName)) {
                e.Graphics.DrawString(TitleName + TitleChStr(_Channel), _PrintFont, Brushes.Black, offsetX, offsetY, _FormatLeft);
            }
            else {
                e.Graphics.DrawString(TitleName, _PrintFont, Brushes.Black, offsetX, offsetY, _FormatLeft);
            }
            e.Graphics.DrawString(Resources.PrintHeaderPrintDateTime + " " + StringAdapter.DateTimeToString(DateTime.Now, true), _PrintFont, Brushes.Black, e.MarginBounds.Right, offsetY, _FormatRight);
            e.Graphics.DrawString(Resources.PrintHeaderProjectName, _PrintFont, Brushes.Black, offsetX + 100, offsetY + 30, _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProject.ProjectName, _PrintFont, Brushes.Black, offsetX + 102, offsetY + 30, _FormatLeft);
            e.Graphics.DrawString(Resources.PrintHeaderFileName, _PrintFont, Brushes.Black, offsetX + 100, offsetY + 50, _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.StoreFileName, _PrintFont, Brushes.Black, offsetX + 102, offsetY + 50, _FormatLeft);
            e.Graphics.DrawString(Resources.PrintHeaderRange, _PrintFont, Brushes.Black, offsetX + 100, offsetY + 70, _FormatRight);
            e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsData[_DateIndex].DailyDate, true), _PrintFont, Brushes.Black, offsetX + 102, offsetY + 70, _FormatLeft);
            e.Graphics.DrawString("-", _PrintFont, Brushes.Black, offsetX + 216, offsetY + 70, _FormatLeft);
            // End of the range is one calendar day after DailyDate, via AddDays(1).
            e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsData[_DateIndex].DailyDate.AddDays(1), true), _PrintFont, Brushes.Black, offsetX + 226, offsetY + 70, _FormatLeft);
            e.Graphics.DrawString(Resources.PrintHeaderMachineType, _PrintFont, Brushes.Black, offsetX + 142, offsetY + 110, _FormatRight);
            e.Graphics.DrawString(StringAdapter.MachineTypeToStr(_AS60ConversionProjectItem.Data.InformationData.MachineName), _PrintFont, Brushes.Black, offsetX + 144, offsetY + 110, _FormatLeft);
            e.Graphics.DrawString(Resources.PrintHeaderSerialNo, _PrintFont, Brushes.Black, offsetX + 296, offsetY + 110, _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.SerialNumber, _PrintFont, Brushes.Black, offsetX + 298, offsetY + 110, _FormatLeft);
            e.Graphics.DrawString(Resources.PrintHeaderMachineID, _PrintFont, Brushes.Black, offsetX + 450, offsetY + 110, _FormatRight);
            if (Common.HasIndex4(_AS60ConversionProjectItem.Data.InformationData.MachineName)) {
                // 値が4桁
                String sMachineID = String.Format("{0:0000}", int.Parse(_AS60ConversionProjectItem.Data.InformationData.MachineID));
                e.Graphics.DrawString(sMachineID, _PrintFont, Brushes.Black, offsetX + 452, offsetY + 110, _FormatLeft);
            }
            else {
                e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.MachineID, _PrintFont, Brushes.Black, offsetX + 452, offsetY + 110, _FormatLeft);
            }
            e.Graphics.DrawString(Resources.PrintHeaderStoreMode, _PrintFont, Brushes.Black, offsetX + 604, offsetY + 110, _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.MeasurementMode.ToString(), _PrintFont, Brushes.Black, offsetX + 606, offsetY + 110, _FormatLeft);
            e.Graphics.DrawString(Resources.PrintHeaderMeasTime, _PrintFont, Brushes.Black, offsetX + 142, offsetY + 130, _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.TimeSetting, _PrintFont, Brushes.Black, offsetX + 144, offsetY + 130, _FormatLeft);
            e.Graphics.DrawString(Resources.PrintHeaderSamplingCycle, _PrintFont, Brushes.Black, offsetX + 373, offsetY + 130, _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.SamplingCycle, _PrintFont, Brushes.Black, offsetX + 375, offsetY + 130, _FormatLeft);
            e.Graphics.DrawString(Resources.PrintHeaderIntervalTime, _PrintFont, Brushes.Black, offsetX + 604, offsetY + 130, _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.IntervalTime, _PrintFont, Brushes.Black, offsetX + 606, offsetY + 130, _FormatLeft);
            e.Graphics.DrawString(CommonDef.GetMemoName(0, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + 150, _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo1, _PrintFont, Brushes.Black, offsetX + 20, offsetY + 170, _FormatLeft);
            e.Graphics.DrawString(CommonDef.GetMemoName(1, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + 190, _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo2, _PrintFont, Brushes.Black, offsetX + 20, offsetY + 210, _FormatLeft);
            e.Graphics.DrawString(CommonDef.GetMemoName(2, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + 230, _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo3, _PrintFont, Brushes.Black, offsetX + 20, offsetY + 250, _FormatLeft);
        }

        /// <summary>
        /// Prints the period value table once per selected channel. _DateIndex here is the channel
        /// position: it picks the chart in _ChartList and the column run that starts at
        /// ReportDisplay[_ValidDataStIdxAry[pos]] and has _ValidDataCountAry[pos] items. Every
        /// section reads the same StatisticsData rows, and the channel's values are selected by
        /// passing _DataAdditionKind to GetCalcItems. When a section's rows run out, the cursor
        /// resets, PrintNextChannel advances the channel, _DateIndex moves on and a new page
        /// starts; page numbers keep counting.
        /// </summary>
        public void pdPeriod_CalcValueNL43(object sender, PrintPageEventArgs e) {
            int iOffsetY = 0;
            int iOffsetX = 0;
            //----------------------------------------------
            // マージン設定
            //----------------------------------------------
            iOffsetY = e.MarginBounds.Top;
            iOffsetX = e.MarginBounds.Left;

            // 印刷ヘッダ描画
            // Period statistics printing header drawing
            PrintPeriodHeader(iOffsetY, iOffsetX, Resources.PrintHeaderPeriodValue, e);
            iOffsetY = PrintHeader + iOffsetY;

            //----------------------------------------------
            // 表示する項目の名称取得
            //----------------------------------------------
            if (_PeriodStatistics.StatisticsData.Count != _DataCount) {
                // _PrintGraph, not _PrintPage, marks a section's first page here, because
                // _PrintPage keeps counting across channels.
                if (_PrintGraph) {
                    _PrintGraph = false;
                    _LAeq = false;
                    _CalcAvg = false;
                    DrawChartGraph(e, ref iOffsetY, iOffsetX);
                    // LAeqが表示対象に入っているかを確認
                    // Check if LAeq is in the target of display
                    for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iCnt++) {
                        // The LAeq scan covers only this channel's column run; for a channel with
                        // count 0 the loop runs from start to start - 1 and does nothing.
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                            case DataKind.LAeq_1s_N1:
                            case DataKind.LAeq_1s_N2:
                            case DataKind.LAeq_1s_N3:
                            case DataKind.LAeq_1s_N4:
                            case DataKind.LAeq_1s_N5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _LAeq = true;
                                }
                                break;
                        }
                    }
                }

                // 演算値ヘッダ描画
                // Drawing header of calculation value
                if (_LAeq) {
                    e.Graphics.DrawString(Resources.HeaderMeasValue + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                else {
                    e.Graphics.DrawString(Resources.HeaderMeasValue, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                iOffsetY += OffsetYHeight;

                // Moves the table 50 units left of the margin; the section heading above was drawn
                // before the shift and stays at the margin. With the 50 margin set by
                // PrintDefaultSetting, the table's left border lands at x = 0. iOffsetX is local,
                // so every page starts again at the margin.
                iOffsetX = iOffsetX - _OffsetX_Chousei;
                // Captions keep the plain handlers' relative positions (61 and 160), now measured
                // from the shifted left edge.
                e.Graphics.DrawString(Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, iOffsetX + 61, iOffsetY, _FormatCenter);
                e.Graphics.DrawString(Resources.HeaderTimeSetting, _PrintFont, Brushes.Black, iOffsetX + 160, iOffsetY, _FormatCenter);

                _OffSetItemX = 176;
                for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iCnt++) {
                    // Both branches add ItemLengthNL43, so caption k of the run is centred at 224
                    // + 48k from the shifted edge, as in the plain table.
                    if (_ValidDataStIdxAry[_DateIndex] == iCnt) {
                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                    }
                    else {
                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                    }

                    string str = StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true);

                    e.Graphics.DrawString(str, _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                }
                // The top border spans _CalcLineRightEdge from SetLineRightEdgeNL43, which is
                // sized for the channel with the most columns, so for a narrower channel it runs
                // past that channel's last vertical rule.
                e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _CalcLineRightEdge, iOffsetY - OffsetYHeight);
                _DrawStartY = iOffsetY - OffsetYHeight;
                iOffsetY += OffsetYHeight;

                while (true) {
                    System.Windows.Forms.Application.DoEvents();

                    // The rule above each row also spans the widest channel's width.
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _CalcLineRightEdge, iOffsetY - OffsetYHeight);
                    // データが終端に来たか？
                    // ページ最大位置に達した場合がどちらか一方
                    // ・印刷終了
                    // ・印刷ページ終了（一旦引込み）
                    if (_PeriodStatistics.StatisticsData.Count == _DataCount || (iOffsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom) {
                        // 下タイトル線
                        iOffsetY -= OffsetYHeight;
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY);
                        e.Graphics.DrawLine(_DrawPen, iOffsetX + 121, _DrawStartY, iOffsetX + 121, iOffsetY);
                        _OffSetItemX = 152;
                        // count + 1 rules for this channel's run: the first at 200 and the last at
                        // 200 + 48 * count from the shifted edge.
                        for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex]; iCnt++) {
                            if (_ValidDataStIdxAry[_DateIndex] == iCnt) {
                                _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            }
                            else {
                                _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            }
                            e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY);
                        }
                        break;
                    }

                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.StatisticsData[_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, iOffsetX + 3, iOffsetY, _FormatLeft);
                    // The NL43 handlers format the measurement time with TimeSpanToStringHHMMSSFFF
                    // rather than the sampling-dependent format of the plain handlers.
                    e.Graphics.DrawString(StringAdapter.TimeSpanToStringHHMMSSFFF(_PeriodStatistics.StatisticsData[_DataCount].MeasTime), _PrintFont, Brushes.Black, iOffsetX + 190, iOffsetY, _FormatRight);

                    _OffSetItemX = 197;
                    for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iCnt++) {
                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        // iCnt is the absolute ReportDisplay index within the channel's run, and
                        // _DataAdditionKind selects this channel's value for that DataKind from
                        // the shared row.
                        e.Graphics.DrawString(StringAdapter.MeasDataToString(_PeriodStatistics.StatisticsData[_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                    }

                    _DataCount++;
                    iOffsetY += OffsetYHeight;
                }

                _PrintPage++;
            }
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width / 2), e.MarginBounds.Bottom - 12, _FormatCenter);

            // 印刷継続するか
            if (_PeriodStatistics.StatisticsData.Count > _DataCount) {
                e.HasMorePages = true;
            }
            else {
                // Section end: reset for the next channel. PrintNextChannel returns Non after the
                // last selected channel, which ends the job; otherwise _DateIndex moves to the
                // next position, which belongs to the next channel because SetPeriodData built the
                // arrays and chart keys in the same Main, Sub1, Sub2, Sub3 order.
                _PrintGraph = true;
                _DataCount = 0;
                _Channel = PrintNextChannel(_Channel);
                if (_Channel == SoundChannel.Non) {
                    e.HasMorePages = false;
                }
                else {
                    _DateIndex++;
                    e.HasMorePages = true;
                }
            }
        }

        /// <summary>
        /// Per-channel version of pdPeriod_AverageValue, using the channel's column run and
        /// _DataAdditionKind as in pdPeriod_CalcValueNL43. Each channel's time-zone table follows
        /// its average rows, and the handler moves to the next channel only after that table is
        /// drawn. This handler does not apply the _OffsetX_Chousei shift, so its tables start at
        /// the margin.
        /// </summary>
        public void pdPeriod_AverageValueNL43(object sender, PrintPageEventArgs e) {
            int iOffsetY = 0;
            int iOffsetX = 0;

            LdnDisplay = false;

            //----------------------------------------------
            // 時間帯の情報（自然L時間<=24）でLden表示用の数を保持（ループ数）
            //----------------------------------------------
            int iOffsetTimeZone = _AvgLineRightEdge;
            int iLdenCount = _PeriodStatistics.TimeZoneData.Count;
            int iCalcCount = _ValidDataCountAry[_DateIndex];
            if (LdnDisplay) {
                iOffsetTimeZone = _AvgLineRightEdge + ItemLengthNL43;
                iLdenCount = iLdenCount + 1;
                iCalcCount = iCalcCount + 1;
            }

            //----------------------------------------------
            // マージン設定
            //----------------------------------------------
            iOffsetY = e.MarginBounds.Top;
            iOffsetX = e.MarginBounds.Left;

            // 印刷ヘッダ描画
            // Period statistics printing header drawing
            PrintPeriodHeader(iOffsetY, iOffsetX, Resources.PrintHeaderPeriodAverage, e);
            iOffsetY = PrintHeader + iOffsetY;

            //----------------------------------------------
            // 表示する項目の名称取得
            //----------------------------------------------
            if (_PeriodStatistics.StatisticsAverage.Count != _DataCount) {
                // Section start: chart from _ChartList[_DateIndex], then the LN and LAeq flags for
                // this channel's run only.
                if (_PrintGraph) {
                    _PrintGraph = false;
                    _LAeq = false;
                    _CalcAvg = false;
                    DrawChartGraph(e, ref iOffsetY, iOffsetX);

                    // LAeqが表示対象に入っているかを確認
                    // Check if LAeq is in the target of display
                    for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iCnt++) {
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _CalcAvg = true;
                                }
                                break;
                            case DataKind.LAeq_1s_N1:
                            case DataKind.LAeq_1s_N2:
                            case DataKind.LAeq_1s_N3:
                            case DataKind.LAeq_1s_N4:
                            case DataKind.LAeq_1s_N5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _LAeq = true;
                                }
                                break;
                        }
                    }
                }

                // 演算値ヘッダ描画
                // Drawing header of calculation value
                if (_LAeq) {
                    e.Graphics.DrawString(Resources.HeaderAverageValue + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                else {
                    e.Graphics.DrawString(Resources.HeaderAverageValue, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                iOffsetY += OffsetYHeight;

                e.Graphics.DrawString(Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, iOffsetX + 61, iOffsetY, _FormatCenter);

                _OffSetItemX = 96;
                for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iCnt++) {
                    _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                    e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                }
                e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _AvgLineRightEdge, iOffsetY - OffsetYHeight);
                _DrawStartY = iOffsetY - OffsetYHeight;
                iOffsetY += OffsetYHeight;
                while (true) {
                    System.Windows.Forms.Application.DoEvents();

                    // Row rule out to _AvgLineRightEdge, which is sized for the widest channel.
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _AvgLineRightEdge, iOffsetY - OffsetYHeight);
                    // データが終端に来たか？
                    // ページ最大位置に達した場合のどちらか一方
                    // ・演算時刻印刷終了
                    // ・演算時刻印刷ページ終了（次のページ）
                    if (_PeriodStatistics.StatisticsAverage.Count == _DataCount || (iOffsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom) {
                        // 下タイトル線
                        iOffsetY -= OffsetYHeight;
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY);
                        _OffSetItemX = 72;
                        // Vertical rules for this channel's run: count + 1 lines starting at 120.
                        for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex]; iCnt++) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY);
                        }
                        break;
                    }

                    // Average row date; the values follow from the channel's run with
                    // _DataAdditionKind.
                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.StatisticsAverage[_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, iOffsetX + 3, iOffsetY, _FormatLeft);

                    _OffSetItemX = 118;
                    for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iCnt++) {
                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        e.Graphics.DrawString(StringAdapter.MeasDataToString(_PeriodStatistics.StatisticsAverage[_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                    }

                    _DataCount++;
                    iOffsetY += OffsetYHeight;

                }

                _PrintPage++;
            }
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width / 2), e.MarginBounds.Bottom - 12, _FormatCenter);

            // 印刷継続するか
            if (_PeriodStatistics.StatisticsAverage.Count > _DataCount) {
                e.HasMorePages = true;
            }
            else {
                // Time-zone room test. If it fails, the next call skips the rows because the
                // cursor is at the end, and draws the time-zone table on a fresh page before
                // moving to the next channel.
                if (iOffsetY + (OffsetYHeight * 5) + 12 + _PrintFont.Size < e.MarginBounds.Bottom) {
                    iOffsetY = iOffsetY + OffsetYHeight * 2;
                    if (_LAeq && _CalcAvg) {
                        e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeq1secAndAverage, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                    }
                    else if (_LAeq) {
                        e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                    }
                    else if (_CalcAvg) {
                        e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeqAverage, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                    }
                    else {
                        e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                    }

                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                    iOffsetY = iOffsetY + OffsetYHeight;
                    e.Graphics.DrawString(Resources.HeaderTimeZoneShort, _PrintFont, Brushes.Black, iOffsetX + 60, iOffsetY, _FormatCenter);

                    _OffSetItemX = 96;
                    for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iCnt++) {
                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                e.Graphics.DrawString("*" + StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                break;
                            default:
                                e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                break;
                        }
                    }
                    if (LdnDisplay) {
                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        e.Graphics.DrawString(_PeriodStatistics.TimeZoneData.LdenName.ToString(), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                    }
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                    _DrawStartY = iOffsetY - OffsetYHeight;
                    iOffsetY = iOffsetY + OffsetYHeight;

                    // Time-zone rows use the same channel run and _DataAdditionKind as the average
                    // rows above.
                    for (int iCnt = 0; iCnt <= iLdenCount - 1; iCnt++) {
                        // Ldenの場合は指定時間帯外のデータとなることからＬｄｅｎを表示させる
                        // In the case of Lden, print Lden because it's out of the specified time range
                        if (iCnt < _PeriodStatistics.TimeZoneData.Count) {
                            e.Graphics.DrawString(StringAdapter.BaseTimeFormat(_PeriodStatistics.TimeZoneData[iCnt].StartHour, _PeriodStatistics.TimeZoneData[iCnt].EndHour), _PrintFont, Brushes.Black, iOffsetX + 60, iOffsetY, _FormatCenter);

                            _OffSetItemX = 118;
                            for (int iDtCnt = _ValidDataStIdxAry[_DateIndex]; iDtCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iDtCnt++) {
                                _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                e.Graphics.DrawString(StringAdapter.MeasDataToString(_PeriodStatistics.TimeZoneData[iCnt].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iDtCnt].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                            }
                        }
                        else {
                            if (LdnDisplay) {
                                _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                e.Graphics.DrawString(StringAdapter.MeasDataToString(_PeriodStatistics.TimeZoneData.Lden), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                            }
                        }
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                        iOffsetY = iOffsetY + OffsetYHeight;
                    }

                    e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY - OffsetYHeight);
                    _OffSetItemX = 72;
                    // count + 1 rules, the last at 120 + 48 * count.
                    for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex]; iCnt++) {
                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY - OffsetYHeight);
                    }
                    // Channel finished after its time-zone table: the same hand-over as the value
                    // table, ending the job when PrintNextChannel returns Non.
                    _PrintGraph = true;
                    _DataCount = 0;
                    _Channel = PrintNextChannel(_Channel);
                    if (_Channel == SoundChannel.Non) {
                        e.HasMorePages = false;
                    }
                    else {
                        _DateIndex++;
                        e.HasMorePages = true;
                    }
                }
                else {
                    // 印刷継続
                    e.HasMorePages = true;
                }
            }
        }

        /// <summary>
        /// Prints daily value tables for every day and every selected channel, day by day with the
        /// channels in Main, Sub1, Sub2, Sub3 order within each day. The chart key, column start
        /// and column count come from the [day][position] arrays built by the five-argument
        /// SetDailyData. Rows come from StatisticsData[_DateIndex], with the channel chosen by
        /// _DataAdditionKind. At the end of a section it either moves to the day's next channel or
        /// restarts at the first selected channel of the next day; page numbers continue
        /// throughout.
        /// </summary>
        public void pdDaily_CalcValueNL43(object sender, PrintPageEventArgs e) {
            int iOffsetY = 0;
            int iOffsetX = 0;
            //----------------------------------------------
            // マージン設定
            //----------------------------------------------
            iOffsetY += e.MarginBounds.Top;
            iOffsetX += e.MarginBounds.Left;

            // 印刷ヘッダ描画
            // Period statistics printing header drawing
            PrintDailyHeader(iOffsetY, iOffsetX, Resources.PrintHeaderDailyValue, e);
            iOffsetY = PrintHeader + iOffsetY;

            //----------------------------------------------
            // 表示する項目の名称取得
            //----------------------------------------------
            if (_DailyStatisticsData.StatisticsData[_DateIndex].Count != _DataCount) {
                if (_PrintGraph) {
                    _LAeq = false;
                    _CalcAvg = false;
                    // LAeqが表示対象に入っているかを確認
                    // Check if LAeq is in the target of display
                    _PrintGraph = false;
                    // The chart is looked up through the day's chart-key array because keys run on
                    // across days: with Main and Sub1 selected, the second day's Sub1 chart has
                    // key 3.
                    DrawChartGraph(e, ref iOffsetY, iOffsetX, _ValidDataChartIdxAryDaily[_DateIndex][_ChIndex]);
                    // Scans this channel's column run, which is the same on every day because
                    // SetDailyData derives it from ReportDisplay alone.
                    for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iCnt++) {
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                            case DataKind.LAeq_1s_N1:
                            case DataKind.LAeq_1s_N2:
                            case DataKind.LAeq_1s_N3:
                            case DataKind.LAeq_1s_N4:
                            case DataKind.LAeq_1s_N5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _LAeq = true;
                                }
                                break;
                        }
                    }
                }

                // 演算値ヘッダ描画
                // Drawing header of calculation value
                if (_LAeq) {
                    e.Graphics.DrawString(Resources.HeaderMeasValue + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                else {
                    e.Graphics.DrawString(Resources.HeaderMeasValue, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                iOffsetY += OffsetYHeight;

                // Same left shift of the table as in pdPeriod_CalcValueNL43; the title above stays
                // at the margin.
                iOffsetX = iOffsetX - _OffsetX_Chousei;
                e.Graphics.DrawString(Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, iOffsetX + 61, iOffsetY, _FormatCenter);
                e.Graphics.DrawString(Resources.HeaderTimeSetting, _PrintFont, Brushes.Black, iOffsetX + 160, iOffsetY, _FormatCenter);

                _OffSetItemX = 176;
                for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iCnt++) {
                    _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                    e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                }
                e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _CalcLineRightEdge, iOffsetY - OffsetYHeight);
                _DrawStartY = iOffsetY - OffsetYHeight;
                iOffsetY += OffsetYHeight;

                _OffSetItemX = 0;
                while (true) {
                    System.Windows.Forms.Application.DoEvents();

                    // Row rule out to _CalcLineRightEdge, which SetLineRightEdgeNL43_Daily sized
                    // for the widest channel.
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _CalcLineRightEdge, iOffsetY - OffsetYHeight);

                    // データが終端に来たか？
                    // ページ最大位置に達した場合のどちらか一方
                    // ・印刷終了
                    // ・印刷ページ終了
                    if (_DailyStatisticsData.StatisticsData[_DateIndex].Count == _DataCount || (iOffsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom) {
                        // 下タイトル線
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY - OffsetYHeight);
                        e.Graphics.DrawLine(_DrawPen, iOffsetX + 121, _DrawStartY, iOffsetX + 121, iOffsetY - OffsetYHeight);
                        _OffSetItemX = 152;
                        for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex]; iCnt++) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY - OffsetYHeight);
                        }
                        break;
                    }

                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, iOffsetX + 3, iOffsetY, _FormatLeft);
                    // The time is right-aligned at 197 here, 7 units further right than the period
                    // handlers' 190 and 3 units inside the rule at 200.
                    e.Graphics.DrawString(StringAdapter.TimeSpanToStringHHMMSSFFF(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].MeasTime), _PrintFont, Brushes.Black, iOffsetX + 197, iOffsetY, _FormatRight);

                    _OffSetItemX = 197;
                    for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iCnt++) {
                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        // Values come from this day's rows, filtered to the channel by
                        // _DataAdditionKind.
                        e.Graphics.DrawString(StringAdapter.MeasDataToString(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                    }
                    _DataCount++;
                    iOffsetY += OffsetYHeight;
                }
                _PrintPage++;
            }
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width / 2), e.MarginBounds.Bottom - 12, _FormatCenter);

            // 印刷継続するか
            if (_DailyStatisticsData.StatisticsData[_DateIndex].Count > _DataCount) {
                e.HasMorePages = true;
            }
            else {
                // More channels today: move to the next position and channel on a new page,
                // keeping _DateIndex.
                if ((_ValidDataChartIdxAryDaily[_DateIndex].Length - 1) > _ChIndex) {
                    _ChIndex++;
                    _DataCount = 0;
                    _PrintGraph = true;
                    _Channel = PrintNextChannel(_Channel);
                    if (_Channel == SoundChannel.Non) {
                        e.HasMorePages = false;
                    }
                    else {
                        e.HasMorePages = true;
                    }
                }
                else if ((_ValidDataChartIdxAryDaily[_DateIndex].Length - 1) == _ChIndex) {
                    // Last channel of the day: if another day exists, restart at position 0 with
                    // the first selected channel from PrintStartCh, which also resets
                    // _DataAdditionKind, then advance the day. Example with two days and
                    // Main|Sub1: sections run (day 0, Main), (day 0, Sub1), (day 1, Main), (day 1,
                    // Sub1).
                    if ((_ValidDataChartIdxAryDaily.Length - 1) > _DateIndex) {
                        _ChIndex = 0;
                        _DataCount = 0;
                        _PrintGraph = true;
                        _Channel = PrintStartCh();
                        if (_Channel == SoundChannel.Non) {
                            e.HasMorePages = false;
                        }
                        else {
                            _DateIndex++;
                            e.HasMorePages = true;
                        }
                    }
                    else {
                        // The last channel of the last day ends the job.
                        e.HasMorePages = false;
                    }
                }
                else {
                    // A _ChIndex past the day's positions also ends the job.
                    e.HasMorePages = false;
                }
            }
        }

        /// <summary>
        /// Daily per-channel averages. For each day and selected channel it prints the
        /// StatisticsAverage[_DateIndex] rows for the channel's column run, then that day's
        /// time-zone table, then hands over to the next channel or day by the same rules as
        /// pdDaily_CalcValueNL43. LdnDisplay comes from the culture check and, when true, widens
        /// the time-zone table by one 48-unit column and one row.
        /// </summary>
        public void pdDaily_AverageValueNL43(object sender, PrintPageEventArgs e) {
            int iOffsetY = 0;
            int iOffsetX = 0;

            LdnDisplay = Common.CultureInfoNotJP();

            //----------------------------------------------
            // 時間帯の情報（自然L時間<=24）でLden表示用の数を保持（ループ数）
            //----------------------------------------------
            int iOffsetTimeZone = _AvgLineRightEdge;
            int iLdenCount = _DailyStatisticsData.TimeZoneData[_DateIndex].Count;
            int iCalcCount = _ValidDataCount;
            if (LdnDisplay) {
                iOffsetTimeZone = _AvgLineRightEdge + ItemLengthNL43;
                iLdenCount = iLdenCount + 1;
                iCalcCount = iCalcCount + 1;
            }
            //----------------------------------------------
            // マージン設定
            //----------------------------------------------
            iOffsetY += e.MarginBounds.Top;
            iOffsetX += e.MarginBounds.Left;

            // 印刷ヘッダ描画
            // Period statistics printing header drawing
            PrintDailyHeader(iOffsetY, iOffsetX, Resources.PrintHeaderDailyAverage, e);
            iOffsetY = PrintHeader + iOffsetY;

            //----------------------------------------------
            // 表示する項目の名称取得
            //----------------------------------------------
            if (_DailyStatisticsData.StatisticsAverage[_DateIndex].Count != _DataCount) {
                if (_PrintGraph) {
                    _LAeq = false;
                    _CalcAvg = false;
                    // Chart key from the day's chart-key array at _ChIndex.
                    DrawChartGraph(e, ref iOffsetY, iOffsetX, _ValidDataChartIdxAryDaily[_DateIndex][_ChIndex]);
                    // LAeqが表示対象に入っているかを確認
                    // Check if LAeq is in the target of display
                    for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iCnt++) {
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _CalcAvg = true;
                                }
                                break;
                            case DataKind.LAeq_1s_N1:
                            case DataKind.LAeq_1s_N2:
                            case DataKind.LAeq_1s_N3:
                            case DataKind.LAeq_1s_N4:
                            case DataKind.LAeq_1s_N5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _LAeq = true;
                                }
                                break;
                        }
                    }
                }

                // 演算値ヘッダ描画
                // Drawing header of calculation value
                if (_LAeq) {
                    e.Graphics.DrawString(Resources.HeaderAverageValue + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                else {
                    e.Graphics.DrawString(Resources.HeaderAverageValue, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                iOffsetY += OffsetYHeight;

                e.Graphics.DrawString(Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, iOffsetX + 61, iOffsetY, _FormatCenter);

                _OffSetItemX = 96;
                for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iCnt++) {
                    _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                    e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                }
                e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _AvgLineRightEdge, iOffsetY - OffsetYHeight);
                _DrawStartY = iOffsetY - OffsetYHeight;
                iOffsetY += OffsetYHeight;
                while (true) {
                    System.Windows.Forms.Application.DoEvents();

                    // Row rule across the widest channel's width.
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _AvgLineRightEdge, iOffsetY - OffsetYHeight);
                    // データが終端に来たか？
                    // ページ最大位置に達した場合のどちらか一方
                    // ・演算時刻印刷終了
                    // ・演算時刻印刷ページ終了（次のページ）
                    if (_DailyStatisticsData.StatisticsAverage[_DateIndex].Count == _DataCount || (iOffsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom) {
                        // 下タイトル線
                        iOffsetY -= OffsetYHeight;
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY);
                        _OffSetItemX = 72;
                        for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex]; iCnt++) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY);
                        }
                        break;
                    }

                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsAverage[_DateIndex][_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, iOffsetX + 3, iOffsetY, _FormatLeft);

                    _OffSetItemX = 118;
                    for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iCnt++) {
                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        // Average values for this day and channel, read from the channel's column
                        // run.
                        e.Graphics.DrawString(StringAdapter.MeasDataToString(_DailyStatisticsData.StatisticsAverage[_DateIndex][_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                    }

                    _DataCount++;
                    iOffsetY += OffsetYHeight;
                }
                _PrintPage++;
            }
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width / 2), e.MarginBounds.Bottom - 12, _FormatCenter);

            if (_DailyStatisticsData.StatisticsAverage[_DateIndex].Count > _DataCount) {
                e.HasMorePages = true;
            }
            else {
                // 印刷継続するか
                if ((_ValidDataChartIdxAryDaily[_DateIndex].Length - 1) >= _ChIndex) {
                    if (iOffsetY + (OffsetYHeight * 5) + 12 + _PrintFont.Size < e.MarginBounds.Bottom) {
                        iOffsetY = iOffsetY + OffsetYHeight * 2;
                        if (_LAeq && _CalcAvg) {
                            e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeq1secAndAverage, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                        }
                        else if (_LAeq) {
                            e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                        }
                        else if (_CalcAvg) {
                            e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeqAverage, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                        }
                        else {
                            e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                        }
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                        iOffsetY = iOffsetY + OffsetYHeight;
                        e.Graphics.DrawString(Resources.HeaderTimeZoneShort, _PrintFont, Brushes.Black, iOffsetX + 60, iOffsetY, _FormatCenter);
                        _OffSetItemX = 96;
                        for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iCnt++) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                                case DataKind.LN1:
                                case DataKind.LN2:
                                case DataKind.LN3:
                                case DataKind.LN4:
                                case DataKind.LN5:
                                    e.Graphics.DrawString("*" + StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                    break;
                                default:
                                    e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                    break;
                            }
                        }
                        if (LdnDisplay) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            // Lden caption from the first day's time-zone data, as in the plain
                            // daily averages.
                            e.Graphics.DrawString(_DailyStatisticsData.TimeZoneData[0].LdenName.ToString(), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                        }
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                        _DrawStartY = iOffsetY - OffsetYHeight;
                        iOffsetY = iOffsetY + OffsetYHeight;

                        for (int iCnt = 0; iCnt <= iLdenCount - 1; iCnt++) {
                            // Ldenの場合は指定時間帯外のデータとなることからＬｄｅｎを表示させる
                            // In the case of Lden, print Lden because it's out of the specified time range
                            if (iCnt < _DailyStatisticsData.TimeZoneData[_DateIndex].Count) {
                                e.Graphics.DrawString(StringAdapter.BaseTimeFormat(_DailyStatisticsData.TimeZoneData[_DateIndex][iCnt].StartHour, _DailyStatisticsData.TimeZoneData[_DateIndex][iCnt].EndHour), _PrintFont, Brushes.Black, iOffsetX + 60, iOffsetY, _FormatCenter);
                                _OffSetItemX = 118;
                                for (int iDtCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iDtCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iDtCnt++) {
                                    _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                    // Time-zone values for this day, filtered to the channel by
                                    // _DataAdditionKind.
                                    e.Graphics.DrawString(StringAdapter.MeasDataToString(_DailyStatisticsData.TimeZoneData[_DateIndex][iCnt].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iDtCnt].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                                }
                            }
                            else {
                                if (LdnDisplay) {
                                    _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                    e.Graphics.DrawString(StringAdapter.MeasDataToString(_DailyStatisticsData.TimeZoneData[_DateIndex].Lden), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                                }
                            }
                            e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                            iOffsetY = iOffsetY + OffsetYHeight;
                        }

                        e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY - OffsetYHeight);
                        _OffSetItemX = 72;
                        for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex]; iCnt++) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY - OffsetYHeight);
                        }
                        // Hand-over after the time-zone table, identical to the daily value
                        // handler: next channel of the day, otherwise first channel of the next
                        // day, otherwise the end of the job.
                        if ((_ValidDataChartIdxAryDaily[_DateIndex].Length - 1) > _ChIndex) {
                            _ChIndex++;
                            _DataCount = 0;
                            _PrintGraph = true;
                            _Channel = PrintNextChannel(_Channel);
                            if (_Channel == SoundChannel.Non) {
                                e.HasMorePages = false;
                            }
                            else {
                                e.HasMorePages = true;
                            }
                        }
                        else if ((_ValidDataChartIdxAryDaily[_DateIndex].Length - 1) == _ChIndex) {
                            if ((_ValidDataChartIdxAryDaily.Length - 1) > _DateIndex) {
                                _ChIndex = 0;
                                _DataCount = 0;
                                _PrintGraph = true;
                                _Channel = PrintStartCh();
                                if (_Channel == SoundChannel.Non) {
                                    e.HasMorePages = false;
                                }
                                else {
                                    _DateIndex++;
                                    e.HasMorePages = true;
                                }
                            }
                            else {
                                e.HasMorePages = false;
                            }
                        }
                        else {
                            e.HasMorePages = false;
                        }
                    }
                    else {
                        e.HasMorePages = true;
                    }
                }
                else {
                    e.HasMorePages = false;
                }
            }
        }

        /// <summary>
        /// Per-channel period value table like pdPeriod_CalcValueNL43, with a second column layout
        /// for store modes other than Lp. In Lp mode the columns are the contiguous run from the
        /// channel's first valid item. In other modes the caption pass walks ReportDisplay and
        /// fills each column slot with the next entry whose OctaveIndex equals _DataAdditionKind,
        /// recording the indices in a list that the row loop then follows. The section hand-over at
        /// the end matches the NL43 handler.
        /// </summary>
        public void pdPeriod_CalcValue43RT(object sender, PrintPageEventArgs e) {
            int iOffsetY = 0;
            int iOffsetX = 0;
            //----------------------------------------------
            // マージン設定
            //----------------------------------------------
            iOffsetY = e.MarginBounds.Top;
            iOffsetX = e.MarginBounds.Left;

            // 印刷ヘッダ描画
            // Period statistics printing header drawing
            PrintPeriodHeader(iOffsetY, iOffsetX, Resources.PrintHeaderPeriodValue, e);
            iOffsetY = PrintHeader + iOffsetY;

            //----------------------------------------------
            // 表示する項目の名称取得
            //----------------------------------------------
            if (_PeriodStatistics.StatisticsData.Count != _DataCount) {
                if (_PrintGraph) {
                    _PrintGraph = false;
                    _LAeq = false;
                    _CalcAvg = false;
                    DrawChartGraph(e, ref iOffsetY, iOffsetX);
                    // LAeqが表示対象に入っているかを確認
                    // Check if LAeq is in the target of display
                    for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iCnt++) {
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                            case DataKind.LAeq_1s_N1:
                            case DataKind.LAeq_1s_N2:
                            case DataKind.LAeq_1s_N3:
                            case DataKind.LAeq_1s_N4:
                            case DataKind.LAeq_1s_N5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _LAeq = true;
                                }
                                break;
                        }
                    }
                }

                // 演算値ヘッダ描画
                // Drawing header of calculation value
                if (_LAeq) {
                    e.Graphics.DrawString(Resources.HeaderMeasValue + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                else {
                    e.Graphics.DrawString(Resources.HeaderMeasValue, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                iOffsetY += OffsetYHeight;

                // 43RT PC小印刷
                iOffsetX = iOffsetX - _OffsetX_Chousei;
                e.Graphics.DrawString(Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, iOffsetX + 61, iOffsetY, _FormatCenter);
                e.Graphics.DrawString(Resources.HeaderTimeSetting, _PrintFont, Brushes.Black, iOffsetX + 160, iOffsetY, _FormatCenter);
                _OffSetItemX = 176;
                // Lp keeps the contiguous run; any other store mode uses the OctaveIndex lookup in
                // the else branch.
                if (_StoreMeasurementMode_Period == StoreMeasurementMode.Lp) {
                    for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iCnt++) {
                        if (_ValidDataStIdxAry[_DateIndex] == iCnt) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        }
                        else {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        }

                        string str = StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true);

                        e.Graphics.DrawString(str, _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                    }
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _CalcLineRightEdge, iOffsetY - OffsetYHeight);
                    _DrawStartY = iOffsetY - OffsetYHeight;
                    iOffsetY += OffsetYHeight;

                    while (true) {
                        System.Windows.Forms.Application.DoEvents();

                        // Row rule for the Lp layout; the table closes on the pass that meets the
                        // stop test.
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _CalcLineRightEdge, iOffsetY - OffsetYHeight);
                        // データが終端に来たか？
                        // ページ最大位置に達した場合がどちらか一方
                        // ・印刷終了
                        // ・印刷ページ終了（一旦引込み）
                        if (_PeriodStatistics.StatisticsData.Count == _DataCount || (iOffsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom) {
                            // 下タイトル線
                            iOffsetY -= OffsetYHeight;
                            e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY);
                            e.Graphics.DrawLine(_DrawPen, iOffsetX + 121, _DrawStartY, iOffsetX + 121, iOffsetY);
                            _OffSetItemX = 152;
                            for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex]; iCnt++) {
                                if (_ValidDataStIdxAry[_DateIndex] == iCnt) {
                                    _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                }
                                else {
                                    _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                }
                                e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY);
                            }
                            break;
                        }

                        e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.StatisticsData[_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, iOffsetX + 3, iOffsetY, _FormatLeft);
                        e.Graphics.DrawString(StringAdapter.TimeSpanToStringHHMMSSFFF(_PeriodStatistics.StatisticsData[_DataCount].MeasTime), _PrintFont, Brushes.Black, iOffsetX + 190, iOffsetY, _FormatRight);

                        _OffSetItemX = 197;
                        for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iCnt++) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            // Lp layout: values read by absolute index across the channel's run.
                            e.Graphics.DrawString(StringAdapter.MeasDataToString(_PeriodStatistics.StatisticsData[_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                        }

                        _DataCount++;
                        iOffsetY += OffsetYHeight;
                    }
                }
                else {
                    // iCnt2 is where the search resumes, so each slot takes a later ReportDisplay
                    // entry than the slot before it.
                    int iCnt2 = 0;
                    List<int> _ValidDataStIdxList = new List<int>();
                    for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iCnt++) {
                        if (_ValidDataStIdxAry[_DateIndex] == iCnt) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        }
                        else {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        }
                        // Entries are matched on OctaveIndex alone, without DataValid, while the
                        // slot count comes from _ValidDataCountAry, which counts only valid
                        // matching entries. Example: OctaveIndex [Main, Sub1, Main, Sub1] with
                        // both Sub1 entries valid and Sub1 current gives count 2 and the list [1,
                        // 3], whereas the Lp run would use indices 1 and 2.
                        for (int iIdx = iCnt2; iIdx < _AS60ConversionProjectItem.Report.ReportDisplay.Count; iIdx++) {
                            if (_AS60ConversionProjectItem.Report.ReportDisplay[iIdx].OctaveIndex == _DataAdditionKind) {
                                _ValidDataStIdxList.Add(iIdx);
                                iCnt2 = iIdx + 1;
                                // モード毎の切り分け、制御を変えないだけのため処理をここに追加
                                string str = StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iIdx].DataIndex, true);
                                // A slot with no further matching entry gets no caption and adds
                                // nothing to the list.
                                e.Graphics.DrawString(str, _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                break;
                            }
                        }
                    }
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _CalcLineRightEdge, iOffsetY - OffsetYHeight);
                    _DrawStartY = iOffsetY - OffsetYHeight;
                    iOffsetY += OffsetYHeight;

                    while (true) {
                        System.Windows.Forms.Application.DoEvents();

                        // Row rule for the lookup layout, with the same stop test as the Lp
                        // branch.
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _CalcLineRightEdge, iOffsetY - OffsetYHeight);
                        // データが終端に来たか？
                        // ページ最大位置に達した場合がどちらか一方
                        // ・印刷終了
                        // ・印刷ページ終了（一旦引込み）
                        if (_PeriodStatistics.StatisticsData.Count == _DataCount || (iOffsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom) {
                            // 下タイトル線
                            iOffsetY -= OffsetYHeight;
                            e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY);
                            e.Graphics.DrawLine(_DrawPen, iOffsetX + 121, _DrawStartY, iOffsetX + 121, iOffsetY);
                            _OffSetItemX = 152;
                            for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex]; iCnt++) {
                                if (_ValidDataStIdxAry[_DateIndex] == iCnt) {
                                    _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                }
                                else {
                                    _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                }
                                e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY);
                            }
                            break;
                        }

                        e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.StatisticsData[_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, iOffsetX + 3, iOffsetY, _FormatLeft);
                        e.Graphics.DrawString(StringAdapter.TimeSpanToStringHHMMSSFFF(_PeriodStatistics.StatisticsData[_DataCount].MeasTime), _PrintFont, Brushes.Black, iOffsetX + 190, iOffsetY, _FormatRight);

                        _OffSetItemX = 197;
                        // The row loop reads the list by position, so it must hold at least as
                        // many indices as there are slots; with fewer, _ValidDataStIdxList[iCnt2]
                        // throws ArgumentOutOfRangeException.
                        iCnt2 = 0;
                        for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iCnt++) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            // Value for slot iCnt2, using the ReportDisplay index recorded while
                            // the captions were drawn.
                            e.Graphics.DrawString(StringAdapter.MeasDataToString(_PeriodStatistics.StatisticsData[_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[_ValidDataStIdxList[iCnt2]].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                            iCnt2++;
                        }

                        _DataCount++;
                        iOffsetY += OffsetYHeight;
                    }
                }
                _PrintPage++;
            }
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width / 2), e.MarginBounds.Bottom - 12, _FormatCenter);

            // 印刷継続するか
            if (_PeriodStatistics.StatisticsData.Count > _DataCount) {
                e.HasMorePages = true;
            }
            else {
                // Section end, handled as in pdPeriod_CalcValueNL43.
                _PrintGraph = true;
                _DataCount = 0;
                _Channel = PrintNextChannel(_Channel);
                if (_Channel == SoundChannel.Non) {
                    e.HasMorePages = false;
                }
                else {
                    _DateIndex++;
                    e.HasMorePages = true;
                }
            }
        }

        /// <summary>
        /// Per-channel period averages with the same Lp and OctaveIndex-lookup layouts as
        /// pdPeriod_CalcValue43RT, applied both to the average rows and to the time-zone table. The
        /// time-zone part builds its own index list because it can run on a later call whose row
        /// branch was skipped.
        /// </summary>
        public void pdPeriod_AverageValue43RT(object sender, PrintPageEventArgs e) {
            int iOffsetY = 0;
            int iOffsetX = 0;

            LdnDisplay = false;

            //----------------------------------------------
            // 時間帯の情報（自然L時間<=24）でLden表示用の数を保持（ループ数）
            //----------------------------------------------
            int iOffsetTimeZone = _AvgLineRightEdge;
            int iLdenCount = _PeriodStatistics.TimeZoneData.Count;
            int iCalcCount = _ValidDataCountAry[_DateIndex];
            if (LdnDisplay) {
                iOffsetTimeZone = _AvgLineRightEdge + ItemLengthNL43;
                iLdenCount = iLdenCount + 1;
                iCalcCount = iCalcCount + 1;
            }

            //----------------------------------------------
            // マージン設定
            //----------------------------------------------
            iOffsetY = e.MarginBounds.Top;
            iOffsetX = e.MarginBounds.Left;

            // 印刷ヘッダ描画
            // Period statistics printing header drawing
            PrintPeriodHeader(iOffsetY, iOffsetX, Resources.PrintHeaderPeriodAverage, e);
            iOffsetY = PrintHeader + iOffsetY;

            //----------------------------------------------
            // 表示する項目の名称取得
            //----------------------------------------------
            if (_PeriodStatistics.StatisticsAverage.Count != _DataCount) {
                if (_PrintGraph) {
                    _PrintGraph = false;
                    _LAeq = false;
                    _CalcAvg = false;
                    DrawChartGraph(e, ref iOffsetY, iOffsetX);

                    // LAeqが表示対象に入っているかを確認
                    // Check if LAeq is in the target of display
                    for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iCnt++) {
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _CalcAvg = true;
                                }
                                break;
                            case DataKind.LAeq_1s_N1:
                            case DataKind.LAeq_1s_N2:
                            case DataKind.LAeq_1s_N3:
                            case DataKind.LAeq_1s_N4:
                            case DataKind.LAeq_1s_N5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _LAeq = true;
                                }
                                break;
                        }
                    }
                }

                // 演算値ヘッダ描画
                // Drawing header of calculation value
                if (_LAeq) {
                    e.Graphics.DrawString(Resources.HeaderAverageValue + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                else {
                    e.Graphics.DrawString(Resources.HeaderAverageValue, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                iOffsetY += OffsetYHeight;

                e.Graphics.DrawString(Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, iOffsetX + 61, iOffsetY, _FormatCenter);

                _OffSetItemX = 96;
                // Lp mode: contiguous column run, as in pdPeriod_AverageValueNL43.
                if (_StoreMeasurementMode_Period == StoreMeasurementMode.Lp) {
                    for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iCnt++) {
                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                    }
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _AvgLineRightEdge, iOffsetY - OffsetYHeight);
                    _DrawStartY = iOffsetY - OffsetYHeight;
                    iOffsetY += OffsetYHeight;
                    while (true) {
                        System.Windows.Forms.Application.DoEvents();

                        // Row rule for the Lp averages, spanning the widest channel.
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _AvgLineRightEdge, iOffsetY - OffsetYHeight);
                        // データが終端に来たか？
                        // ページ最大位置に達した場合のどちらか一方
                        // ・演算時刻印刷終了
                        // ・演算時刻印刷ページ終了（次のページ）
                        if (_PeriodStatistics.StatisticsAverage.Count == _DataCount || (iOffsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom) {
                            // 下タイトル線
                            iOffsetY -= OffsetYHeight;
                            e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY);
                            _OffSetItemX = 72;
                            for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex]; iCnt++) {
                                _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY);
                            }
                            break;
                        }

                        e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.StatisticsAverage[_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, iOffsetX + 3, iOffsetY, _FormatLeft);

                        _OffSetItemX = 118;
                        for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iCnt++) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            // Lp averages: values by absolute index across the run.
                            e.Graphics.DrawString(StringAdapter.MeasDataToString(_PeriodStatistics.StatisticsAverage[_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                        }

                        _DataCount++;
                        iOffsetY += OffsetYHeight;

                    }
                }
                else {
                    // Other modes: build the slot-to-entry index list while drawing captions; iCnt
                    // holds the point where the search resumes.
                    int iCnt = 0;
                    List<int> _ValidDataStIdxList = new List<int>();
                    for (int iIdx1 = _ValidDataStIdxAry[_DateIndex]; iIdx1 <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iIdx1++) {
                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        for (int iIdx2 = iCnt; iIdx2 < _AS60ConversionProjectItem.Report.ReportDisplay.Count; iIdx2++) {
                            if (_AS60ConversionProjectItem.Report.ReportDisplay[iIdx2].OctaveIndex == _DataAdditionKind) {
                                _ValidDataStIdxList.Add(iIdx2);
                                iCnt = iIdx2 + 1;
                                string str = StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iIdx2].DataIndex, true);
                                e.Graphics.DrawString(str, _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                break;
                            }
                        }
                    }
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _AvgLineRightEdge, iOffsetY - OffsetYHeight);
                    _DrawStartY = iOffsetY - OffsetYHeight;
                    iOffsetY += OffsetYHeight;

                    while (true) {
                        System.Windows.Forms.Application.DoEvents();

                        e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _AvgLineRightEdge, iOffsetY - OffsetYHeight);
                        // データが終端に来たか？
                        // ページ最大位置に達した場合のどちらか一方
                        // ・演算時刻印刷終了
                        // ・演算時刻印刷ページ終了（次のページ）
                        if (_PeriodStatistics.StatisticsAverage.Count == _DataCount || (iOffsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom) {
                            // 下タイトル線
                            iOffsetY -= OffsetYHeight;
                            e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY);
                            _OffSetItemX = 72;
                            for (int iCnt2 = _ValidDataStIdxAry[_DateIndex]; iCnt2 <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex]; iCnt2++) {
                                _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY);
                            }
                            break;
                        }

                        e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.StatisticsAverage[_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, iOffsetX + 3, iOffsetY, _FormatLeft);

                        _OffSetItemX = 118;
                        // iCnt is reused as the position in the index list and restarts at 0 for
                        // every row.
                        iCnt = 0;
                        for (int iIdx = _ValidDataStIdxAry[_DateIndex]; iIdx <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iIdx++) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            // Value for each slot through the list built with the captions.
                            e.Graphics.DrawString(StringAdapter.MeasDataToString(_PeriodStatistics.StatisticsAverage[_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[_ValidDataStIdxList[iCnt]].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                            iCnt++;
                        }

                        _DataCount++;
                        iOffsetY += OffsetYHeight;
                    }
                }
                _PrintPage++;
            }
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width / 2), e.MarginBounds.Bottom - 12, _FormatCenter);

            // 印刷継続するか
            if (_PeriodStatistics.StatisticsAverage.Count > _DataCount) {
                e.HasMorePages = true;
            }
            else {
                if (iOffsetY + (OffsetYHeight * 5) + 12 + _PrintFont.Size < e.MarginBounds.Bottom) {
                    iOffsetY = iOffsetY + OffsetYHeight * 2;
                    if (_LAeq && _CalcAvg) {
                        e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeq1secAndAverage, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                    }
                    else if (_LAeq) {
                        e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                    }
                    else if (_CalcAvg) {
                        e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeqAverage, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                    }
                    else {
                        e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                    }

                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                    iOffsetY = iOffsetY + OffsetYHeight;
                    e.Graphics.DrawString(Resources.HeaderTimeZoneShort, _PrintFont, Brushes.Black, iOffsetX + 60, iOffsetY, _FormatCenter);

                    _OffSetItemX = 96;
                    // The time-zone table chooses its layout from the same store mode as the rows
                    // above.
                    if (_StoreMeasurementMode_Period == StoreMeasurementMode.Lp) {
                        for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iCnt++) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                                case DataKind.LN1:
                                case DataKind.LN2:
                                case DataKind.LN3:
                                case DataKind.LN4:
                                case DataKind.LN5:
                                    e.Graphics.DrawString("*" + StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                    break;
                                default:
                                    e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                    break;
                            }
                        }
                        if (LdnDisplay) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            e.Graphics.DrawString(_PeriodStatistics.TimeZoneData.LdenName.ToString(), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                        }
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                        _DrawStartY = iOffsetY - OffsetYHeight;
                        iOffsetY = iOffsetY + OffsetYHeight;

                        for (int iCnt = 0; iCnt <= iLdenCount - 1; iCnt++) {
                            // Ldenの場合は指定時間帯外のデータとなることからＬｄｅｎを表示させる
                            // In the case of Lden, print Lden because it's out of the specified time range
                            if (iCnt < _PeriodStatistics.TimeZoneData.Count) {
                                e.Graphics.DrawString(StringAdapter.BaseTimeFormat(_PeriodStatistics.TimeZoneData[iCnt].StartHour, _PeriodStatistics.TimeZoneData[iCnt].EndHour), _PrintFont, Brushes.Black, iOffsetX + 60, iOffsetY, _FormatCenter);

                                _OffSetItemX = 118;
                                for (int iDtCnt = _ValidDataStIdxAry[_DateIndex]; iDtCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iDtCnt++) {
                                    _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                    // Lp time-zone values use the contiguous run with
                                    // _DataAdditionKind.
                                    e.Graphics.DrawString(StringAdapter.MeasDataToString(_PeriodStatistics.TimeZoneData[iCnt].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iDtCnt].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                                }
                            }
                            else {
                                if (LdnDisplay) {
                                    _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                    e.Graphics.DrawString(StringAdapter.MeasDataToString(_PeriodStatistics.TimeZoneData.Lden), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                                }
                            }
                            e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                            iOffsetY = iOffsetY + OffsetYHeight;
                        }
                    }
                    else {
                        // モード毎の切り分け、制御を変えないだけのため処理をここに追加
                        int iCnt = 0;
                        // The list is rebuilt here because the one built for the rows is scoped to
                        // that block and, when the time-zone table moved to a new page, was not
                        // built during this call at all.
                        List<int> _ValidDataStIdxList = new List<int>();
                        for (int iIdx1 = _ValidDataStIdxAry[_DateIndex]; iIdx1 <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iIdx1++) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            for (int iIdx2 = iCnt; iIdx2 < _AS60ConversionProjectItem.Report.ReportDisplay.Count; iIdx2++) {
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iIdx2].OctaveIndex == _DataAdditionKind) {
                                    _ValidDataStIdxList.Add(iIdx2);
                                    iCnt = iIdx2 + 1;
                                    // LN items get the "*" prefix in the time-zone captions in
                                    // this layout too.
                                    switch (_AS60ConversionProjectItem.Report.ReportDisplay[iIdx2].DataIndex) {
                                        case DataKind.LN1:
                                        case DataKind.LN2:
                                        case DataKind.LN3:
                                        case DataKind.LN4:
                                        case DataKind.LN5:
                                            e.Graphics.DrawString("*" + StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iIdx2].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                            break;
                                        default:
                                            e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iIdx2].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                            break;
                                    }
                                    break;
                                }
                            }
                        }
                        if (LdnDisplay) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            e.Graphics.DrawString(_PeriodStatistics.TimeZoneData.LdenName.ToString(), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                        }
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                        _DrawStartY = iOffsetY - OffsetYHeight;
                        iOffsetY = iOffsetY + OffsetYHeight;

                        for (int iTzCnt = 0; iTzCnt <= iLdenCount - 1; iTzCnt++) {
                            // Ldenの場合は指定時間帯外のデータとなることからＬｄｅｎを表示させる
                            // In the case of Lden, print Lden because it's out of the specified time range
                            if (iTzCnt < _PeriodStatistics.TimeZoneData.Count) {
                                e.Graphics.DrawString(StringAdapter.BaseTimeFormat(_PeriodStatistics.TimeZoneData[iTzCnt].StartHour, _PeriodStatistics.TimeZoneData[iTzCnt].EndHour), _PrintFont, Brushes.Black, iOffsetX + 60, iOffsetY, _FormatCenter);

                                _OffSetItemX = 118;
                                iCnt = 0;
                                for (int iDtCnt = _ValidDataStIdxAry[_DateIndex]; iDtCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex] - 1; iDtCnt++) {
                                    _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                    // Each time-zone row restarts the list position at 0 and walks
                                    // the same slots as the captions.
                                    e.Graphics.DrawString(StringAdapter.MeasDataToString(_PeriodStatistics.TimeZoneData[iTzCnt].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[_ValidDataStIdxList[iCnt]].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                                    iCnt++;
                                }
                            }
                            else {
                                if (LdnDisplay) {
                                    _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                    e.Graphics.DrawString(StringAdapter.MeasDataToString(_PeriodStatistics.TimeZoneData.Lden), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                                }
                            }
                            e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                            iOffsetY = iOffsetY + OffsetYHeight;
                        }
                    }

                    e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY - OffsetYHeight);
                    _OffSetItemX = 72;
                    // count + 1 rules, from 120 to 120 + 48 * count.
                    for (int iCnt = _ValidDataStIdxAry[_DateIndex]; iCnt <= _ValidDataStIdxAry[_DateIndex] + _ValidDataCountAry[_DateIndex]; iCnt++) {
                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY - OffsetYHeight);
                    }
                    // Channel finished after its time-zone table; next channel or end of job, as
                    // in the NL43 period handler.
                    _PrintGraph = true;
                    _DataCount = 0;
                    _Channel = PrintNextChannel(_Channel);
                    if (_Channel == SoundChannel.Non) {
                        e.HasMorePages = false;
                    }
                    else {
                        _DateIndex++;
                        e.HasMorePages = true;
                    }
                }
                else {
                    // 印刷継続
                    e.HasMorePages = true;
                }
            }
        }

        /// <summary>
        /// Daily per-channel value tables like pdDaily_CalcValueNL43, with the Lp and
        /// OctaveIndex-lookup column layouts of pdPeriod_CalcValue43RT chosen by
        /// StoreMeasurementMode_Daily. Rows come from StatisticsData[_DateIndex], the time is
        /// right-aligned at 197, and the day and channel hand-over at the end is the same as in the
        /// NL43 daily handler.
        /// </summary>
        public void pdDaily_CalcValue43RT(object sender, PrintPageEventArgs e) {
            int iOffsetY = 0;
            int iOffsetX = 0;
            //----------------------------------------------
            // マージン設定
            //----------------------------------------------
            iOffsetY += e.MarginBounds.Top;
            iOffsetX += e.MarginBounds.Left;

            // 印刷ヘッダ描画
            // Period statistics printing header drawing
            PrintDailyHeader(iOffsetY, iOffsetX, Resources.PrintHeaderDailyValue, e);
            iOffsetY = PrintHeader + iOffsetY;

            //----------------------------------------------
            // 表示する項目の名称取得
            //----------------------------------------------
            if (_DailyStatisticsData.StatisticsData[_DateIndex].Count != _DataCount) {
                if (_PrintGraph) {
                    _LAeq = false;
                    _CalcAvg = false;
                    // LAeqが表示対象に入っているかを確認
                    // Check if LAeq is in the target of display
                    _PrintGraph = false;
                    // Chart for the current day and channel position, looked up through the
                    // chart-key array.
                    DrawChartGraph(e, ref iOffsetY, iOffsetX, _ValidDataChartIdxAryDaily[_DateIndex][_ChIndex]);
                    for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iCnt++) {
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                            case DataKind.LAeq_1s_N1:
                            case DataKind.LAeq_1s_N2:
                            case DataKind.LAeq_1s_N3:
                            case DataKind.LAeq_1s_N4:
                            case DataKind.LAeq_1s_N5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _LAeq = true;
                                }
                                break;
                        }
                    }
                }

                // 演算値ヘッダ描画
                // Drawing header of calculation value
                if (_LAeq) {
                    e.Graphics.DrawString(Resources.HeaderMeasValue + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                else {
                    e.Graphics.DrawString(Resources.HeaderMeasValue, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                iOffsetY += OffsetYHeight;

                iOffsetX = iOffsetX - _OffsetX_Chousei;
                e.Graphics.DrawString(Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, iOffsetX + 61, iOffsetY, _FormatCenter);
                e.Graphics.DrawString(Resources.HeaderTimeSetting, _PrintFont, Brushes.Black, iOffsetX + 160, iOffsetY, _FormatCenter);

                _OffSetItemX = 176;
                // Lp: contiguous run; otherwise the slots are filled by OctaveIndex lookup.
                if (_StoreMeasurementMode_Daily == StoreMeasurementMode.Lp) {
                    for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iCnt++) {
                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                    }
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _CalcLineRightEdge, iOffsetY - OffsetYHeight);
                    _DrawStartY = iOffsetY - OffsetYHeight;
                    iOffsetY += OffsetYHeight;

                    _OffSetItemX = 0;
                    while (true) {
                        System.Windows.Forms.Application.DoEvents();

                        // Row rule for the Lp layout across the widest channel's width.
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _CalcLineRightEdge, iOffsetY - OffsetYHeight);

                        // データが終端に来たか？
                        // ページ最大位置に達した場合のどちらか一方
                        // ・印刷終了
                        // ・印刷ページ終了
                        if (_DailyStatisticsData.StatisticsData[_DateIndex].Count == _DataCount || (iOffsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom) {
                            // 下タイトル線
                            e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY - OffsetYHeight);
                            e.Graphics.DrawLine(_DrawPen, iOffsetX + 121, _DrawStartY, iOffsetX + 121, iOffsetY - OffsetYHeight);
                            _OffSetItemX = 152;
                            for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex]; iCnt++) {
                                _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY - OffsetYHeight);
                            }
                            break;
                        }

                        e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, iOffsetX + 3, iOffsetY, _FormatLeft);
                        // Time right-aligned at 197, as in the NL43 daily table.
                        e.Graphics.DrawString(StringAdapter.TimeSpanToStringHHMMSSFFF(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].MeasTime), _PrintFont, Brushes.Black, iOffsetX + 197, iOffsetY, _FormatRight);

                        _OffSetItemX = 197;
                        for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iCnt++) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            // Lp values by absolute index across the day's channel run.
                            e.Graphics.DrawString(StringAdapter.MeasDataToString(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                        }
                        _DataCount++;
                        iOffsetY += OffsetYHeight;
                    }
                }
                else {
                    // モード毎の切り分け、制御を変えないだけのため処理をここに追加
                    int iCnt = 0;
                    // Index list for the lookup layout; it is local, so it is rebuilt from the
                    // start of ReportDisplay on every page.
                    List<int> _ValidDataStIdxList = new List<int>();
                    for (int iIdx1 = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iIdx1 <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iIdx1++) {
                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        for (int iIdx2 = iCnt; iIdx2 < _AS60ConversionProjectItem.Report.ReportDisplay.Count; iIdx2++) {
                            if (_AS60ConversionProjectItem.Report.ReportDisplay[iIdx2].OctaveIndex == _DataAdditionKind) {
                                _ValidDataStIdxList.Add(iIdx2);
                                iCnt = iIdx2 + 1;
                                e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iIdx2].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                break;
                            }
                        }
                    }
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _CalcLineRightEdge, iOffsetY - OffsetYHeight);
                    _DrawStartY = iOffsetY - OffsetYHeight;
                    iOffsetY += OffsetYHeight;

                    _OffSetItemX = 0;
                    while (true) {
                        System.Windows.Forms.Application.DoEvents();

                        e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _CalcLineRightEdge, iOffsetY - OffsetYHeight);

                        // データが終端に来たか？
                        // ページ最大位置に達した場合のどちらか一方
                        // ・印刷終了
                        // ・印刷ページ終了
                        if (_DailyStatisticsData.StatisticsData[_DateIndex].Count == _DataCount || (iOffsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom) {
                            // 下タイトル線
                            e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY - OffsetYHeight);
                            e.Graphics.DrawLine(_DrawPen, iOffsetX + 121, _DrawStartY, iOffsetX + 121, iOffsetY - OffsetYHeight);
                            _OffSetItemX = 152;
                            for (int iCnt2 = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt2 <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex]; iCnt2++) {
                                _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY - OffsetYHeight);
                            }
                            break;
                        }

                        e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, iOffsetX + 3, iOffsetY, _FormatLeft);
                        e.Graphics.DrawString(StringAdapter.TimeSpanToStringHHMMSSFFF(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].MeasTime), _PrintFont, Brushes.Black, iOffsetX + 197, iOffsetY, _FormatRight);

                        _OffSetItemX = 197;
                        // Reset the list position for each row.
                        iCnt = 0;
                        for (int iCnt2 = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt2 <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iCnt2++) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            // Value for each slot through the list built with this page's
                            // captions.
                            e.Graphics.DrawString(StringAdapter.MeasDataToString(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[_ValidDataStIdxList[iCnt]].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                            iCnt++;
                        }
                        _DataCount++;
                        iOffsetY += OffsetYHeight;
                    }
                }
                _PrintPage++;
            }
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width / 2), e.MarginBounds.Bottom - 12, _FormatCenter);

            // 印刷継続するか
            if (_DailyStatisticsData.StatisticsData[_DateIndex].Count > _DataCount) {
                e.HasMorePages = true;
            }
            else {
                // Next channel of the same day, if any.
                if ((_ValidDataChartIdxAryDaily[_DateIndex].Length - 1) > _ChIndex) {
                    _ChIndex++;
                    _DataCount = 0;
                    _PrintGraph = true;
                    _Channel = PrintNextChannel(_Channel);
                    if (_Channel == SoundChannel.Non) {
                        e.HasMorePages = false;
                    }
                    else {
                        e.HasMorePages = true;
                    }
                }
                else if ((_ValidDataChartIdxAryDaily[_DateIndex].Length - 1) == _ChIndex) {
                    // Last channel of the day: the next day restarts at the first selected
                    // channel, otherwise the job ends.
                    if ((_ValidDataChartIdxAryDaily.Length - 1) > _DateIndex) {
                        _ChIndex = 0;
                        _DataCount = 0;
                        _PrintGraph = true;
                        _Channel = PrintStartCh();
                        if (_Channel == SoundChannel.Non) {
                            e.HasMorePages = false;
                        }
                        else {
                            _DateIndex++;
                            e.HasMorePages = true;
                        }
                    }
                    else {
                        e.HasMorePages = false;
                    }
                }
                else {
                    e.HasMorePages = false;
                }
            }
        }
        /// <summary>
        /// Daily per-channel averages that combine the day and channel sequencing of
        /// pdDaily_AverageValueNL43 with the two store-mode layouts, used for both the average rows
        /// and the time-zone table. LdnDisplay follows the culture check and adds the Lden column
        /// and row when true.
        /// </summary>
        public void pdDaily_AverageValue43RT(object sender, PrintPageEventArgs e) {
            int iOffsetY = 0;
            int iOffsetX = 0;

            LdnDisplay = Common.CultureInfoNotJP();

            //----------------------------------------------
            // 時間帯の情報（自然L時間<=24）でLden表示用の数を保持（ループ数）
            //----------------------------------------------
            int iOffsetTimeZone = _AvgLineRightEdge;
            int iLdenCount = _DailyStatisticsData.TimeZoneData[_DateIndex].Count;
            int iCalcCount = _ValidDataCount;
            if (LdnDisplay) {
                iOffsetTimeZone = _AvgLineRightEdge + ItemLengthNL43;
                iLdenCount = iLdenCount + 1;
                iCalcCount = iCalcCount + 1;
            }
            //----------------------------------------------
            // マージン設定
            //----------------------------------------------
            iOffsetY += e.MarginBounds.Top;
            iOffsetX += e.MarginBounds.Left;

            // 印刷ヘッダ描画
            // Period statistics printing header drawing
            PrintDailyHeader(iOffsetY, iOffsetX, Resources.PrintHeaderDailyAverage, e);
            iOffsetY = PrintHeader + iOffsetY;

            //----------------------------------------------
            // 表示する項目の名称取得
            //----------------------------------------------
            if (_DailyStatisticsData.StatisticsAverage[_DateIndex].Count != _DataCount) {
                if (_PrintGraph) {
                    _LAeq = false;
                    _CalcAvg = false;
                    // Chart for the current day and channel; the LN and LAeq flags are rescanned
                    // for this section's run.
                    DrawChartGraph(e, ref iOffsetY, iOffsetX, _ValidDataChartIdxAryDaily[_DateIndex][_ChIndex]);
                    // LAeqが表示対象に入っているかを確認
                    // Check if LAeq is in the target of display
                    for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iCnt++) {
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _CalcAvg = true;
                                }
                                break;
                            case DataKind.LAeq_1s_N1:
                            case DataKind.LAeq_1s_N2:
                            case DataKind.LAeq_1s_N3:
                            case DataKind.LAeq_1s_N4:
                            case DataKind.LAeq_1s_N5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                                    _LAeq = true;
                                }
                                break;
                        }
                    }
                }

                // 演算値ヘッダ描画
                // Drawing header of calculation value
                if (_LAeq) {
                    e.Graphics.DrawString(Resources.HeaderAverageValue + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                else {
                    e.Graphics.DrawString(Resources.HeaderAverageValue, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                }
                iOffsetY += OffsetYHeight;

                e.Graphics.DrawString(Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, iOffsetX + 61, iOffsetY, _FormatCenter);

                _OffSetItemX = 96;
                // The store mode chooses between the contiguous run and the OctaveIndex lookup for
                // the rows.
                if (_StoreMeasurementMode_Daily == StoreMeasurementMode.Lp) {
                    for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iCnt++) {
                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                    }
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _AvgLineRightEdge, iOffsetY - OffsetYHeight);
                    _DrawStartY = iOffsetY - OffsetYHeight;
                    iOffsetY += OffsetYHeight;
                    while (true) {
                        System.Windows.Forms.Application.DoEvents();

                        e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _AvgLineRightEdge, iOffsetY - OffsetYHeight);
                        // データが終端に来たか？
                        // ページ最大位置に達した場合のどちらか一方
                        // ・演算時刻印刷終了
                        // ・演算時刻印刷ページ終了（次のページ）
                        if (_DailyStatisticsData.StatisticsAverage[_DateIndex].Count == _DataCount || (iOffsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom) {
                            // 下タイトル線
                            iOffsetY -= OffsetYHeight;
                            e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY);
                            _OffSetItemX = 72;
                            for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex]; iCnt++) {
                                _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY);
                            }
                            break;
                        }

                        e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsAverage[_DateIndex][_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, iOffsetX + 3, iOffsetY, _FormatLeft);

                        _OffSetItemX = 118;
                        for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iCnt++) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            // Lp averages by absolute index across the run.
                            e.Graphics.DrawString(StringAdapter.MeasDataToString(_DailyStatisticsData.StatisticsAverage[_DateIndex][_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                        }

                        _DataCount++;
                        iOffsetY += OffsetYHeight;
                    }
                }
                else {
                    // モード毎の切り分け、制御を変えないだけのため処理をここに追加
                    int iCnt = 0;
                    // Lookup list for the rows; only the row loop in this block reads it.
                    List<int> _ValidDataStIdxList = new List<int>();
                    for (int iIdx1 = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iIdx1 <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iIdx1++) {
                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                        for (int iIdx2 = iCnt; iIdx2 < _AS60ConversionProjectItem.Report.ReportDisplay.Count; iIdx2++) {
                            if (_AS60ConversionProjectItem.Report.ReportDisplay[iIdx2].OctaveIndex == _DataAdditionKind) {
                                _ValidDataStIdxList.Add(iIdx2);
                                iCnt = iIdx2 + 1;
                                e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iIdx2].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                break;
                            }
                        }
                    }
                    e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _AvgLineRightEdge, iOffsetY - OffsetYHeight);
                    _DrawStartY = iOffsetY - OffsetYHeight;
                    iOffsetY += OffsetYHeight;

                    while (true) {
                        System.Windows.Forms.Application.DoEvents();

                        e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY - OffsetYHeight, iOffsetX + _AvgLineRightEdge, iOffsetY - OffsetYHeight);
                        // データが終端に来たか？
                        // ページ最大位置に達した場合のどちらか一方
                        // ・演算時刻印刷終了
                        // ・演算時刻印刷ページ終了（次のページ）
                        if (_DailyStatisticsData.StatisticsAverage[_DateIndex].Count == _DataCount || (iOffsetY + OffsetYHeight + 12 + _PrintFont.Size) > e.MarginBounds.Bottom) {
                            // 下タイトル線
                            iOffsetY -= OffsetYHeight;
                            e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY);
                            _OffSetItemX = 72;
                            for (int iCnt2 = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt2 <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex]; iCnt2++) {
                                _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY);
                            }
                            break;
                        }

                        e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsAverage[_DateIndex][_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, iOffsetX + 3, iOffsetY, _FormatLeft);

                        _OffSetItemX = 118;
                        // The list position restarts for each row.
                        iCnt = 0;
                        for (int iIdx = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iIdx <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iIdx++) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            // Value for each slot through the list built with the captions.
                            e.Graphics.DrawString(StringAdapter.MeasDataToString(_DailyStatisticsData.StatisticsAverage[_DateIndex][_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[_ValidDataStIdxList[iCnt]].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                            iCnt++;
                        }
                        _DataCount++;
                        iOffsetY += OffsetYHeight;
                    }
                }
                _PrintPage++;
            }
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width / 2), e.MarginBounds.Bottom - 12, _FormatCenter);

            if (_DailyStatisticsData.StatisticsAverage[_DateIndex].Count > _DataCount) {
                e.HasMorePages = true;
            }
            else {
                // 印刷継続するか
                if ((_ValidDataChartIdxAryDaily[_DateIndex].Length - 1) >= _ChIndex) {
                    if (iOffsetY + (OffsetYHeight * 5) + 12 + _PrintFont.Size < e.MarginBounds.Bottom) {
                        iOffsetY = iOffsetY + OffsetYHeight * 2;
                        if (_LAeq && _CalcAvg) {
                            e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeq1secAndAverage, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                        }
                        else if (_LAeq) {
                            e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeq1Sec, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                        }
                        else if (_CalcAvg) {
                            e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort + Resources.HeaderLeqAverage, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                        }
                        else {
                            e.Graphics.DrawString(Resources.HeaderTimeZoneAverageShort, _PrintFont, Brushes.Black, iOffsetX, iOffsetY, _FormatLeft);
                        }
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                        iOffsetY = iOffsetY + OffsetYHeight;
                        e.Graphics.DrawString(Resources.HeaderTimeZoneShort, _PrintFont, Brushes.Black, iOffsetX + 60, iOffsetY, _FormatCenter);
                        _OffSetItemX = 96;

                        // Time-zone captions and rows use the same store-mode choice as the rows.
                        if (_StoreMeasurementMode_Daily == StoreMeasurementMode.Lp) {
                            for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iCnt++) {
                                _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                switch (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex) {
                                    case DataKind.LN1:
                                    case DataKind.LN2:
                                    case DataKind.LN3:
                                    case DataKind.LN4:
                                    case DataKind.LN5:
                                        e.Graphics.DrawString("*" + StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                        break;
                                    default:
                                        e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                        break;
                                }
                            }
                            if (LdnDisplay) {
                                _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                // Lden caption from the first day's time-zone data.
                                e.Graphics.DrawString(_DailyStatisticsData.TimeZoneData[0].LdenName.ToString(), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                            }
                            e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                            _DrawStartY = iOffsetY - OffsetYHeight;
                            iOffsetY = iOffsetY + OffsetYHeight;

                            for (int iCnt = 0; iCnt <= iLdenCount - 1; iCnt++) {
                                // Ldenの場合は指定時間帯外のデータとなることからＬｄｅｎを表示させる
                                // In the case of Lden, print Lden because it's out of the specified time range
                                if (iCnt < _DailyStatisticsData.TimeZoneData[_DateIndex].Count) {
                                    e.Graphics.DrawString(StringAdapter.BaseTimeFormat(_DailyStatisticsData.TimeZoneData[_DateIndex][iCnt].StartHour, _DailyStatisticsData.TimeZoneData[_DateIndex][iCnt].EndHour), _PrintFont, Brushes.Black, iOffsetX + 60, iOffsetY, _FormatCenter);
                                    _OffSetItemX = 118;
                                    for (int iDtCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iDtCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iDtCnt++) {
                                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                        // Lp time-zone values for this day and channel.
                                        e.Graphics.DrawString(StringAdapter.MeasDataToString(_DailyStatisticsData.TimeZoneData[_DateIndex][iCnt].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[iDtCnt].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                                    }
                                }
                                else {
                                    if (LdnDisplay) {
                                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                        e.Graphics.DrawString(StringAdapter.MeasDataToString(_DailyStatisticsData.TimeZoneData[_DateIndex].Lden), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                                    }
                                }
                                e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                                iOffsetY = iOffsetY + OffsetYHeight;
                            }
                        }
                        else {
                            // モード毎の切り分け、制御を変えないだけのため処理をここに追加
                            int iCnt = 0;
                            // Rebuilt for the time-zone table, which can be drawn on a later call
                            // than the rows.
                            List<int> _ValidDataStIdxList = new List<int>();
                            for (int iIdx1 = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iIdx1 <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iIdx1++) {
                                _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                for (int iIdx2 = iCnt; iIdx2 < _AS60ConversionProjectItem.Report.ReportDisplay.Count; iIdx2++) {
                                    if (_AS60ConversionProjectItem.Report.ReportDisplay[iIdx2].OctaveIndex == _DataAdditionKind) {
                                        _ValidDataStIdxList.Add(iIdx2);
                                        iCnt = iIdx2 + 1;
                                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[iIdx2].DataIndex) {
                                            case DataKind.LN1:
                                            case DataKind.LN2:
                                            case DataKind.LN3:
                                            case DataKind.LN4:
                                            case DataKind.LN5:
                                                e.Graphics.DrawString("*" + StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iIdx2].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                                break;
                                            default:
                                                e.Graphics.DrawString(StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[iIdx2].DataIndex, true), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                                                break;
                                        }
                                        break;
                                    }
                                }
                            }
                            if (LdnDisplay) {
                                _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                e.Graphics.DrawString(_DailyStatisticsData.TimeZoneData[0].LdenName.ToString(), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatCenter);
                            }
                            e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                            _DrawStartY = iOffsetY - OffsetYHeight;
                            iOffsetY = iOffsetY + OffsetYHeight;

                            for (int iTzCnt = 0; iTzCnt <= iLdenCount - 1; iTzCnt++) {
                                // Ldenの場合は指定時間帯外のデータとなることからＬｄｅｎを表示させる
                                // In the case of Lden, print Lden because it's out of the specified time range
                                if (iTzCnt < _DailyStatisticsData.TimeZoneData[_DateIndex].Count) {
                                    e.Graphics.DrawString(StringAdapter.BaseTimeFormat(_DailyStatisticsData.TimeZoneData[_DateIndex][iTzCnt].StartHour, _DailyStatisticsData.TimeZoneData[_DateIndex][iTzCnt].EndHour), _PrintFont, Brushes.Black, iOffsetX + 60, iOffsetY, _FormatCenter);
                                    _OffSetItemX = 118;
                                    iCnt = 0;
                                    for (int iDtCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iDtCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex] - 1; iDtCnt++) {
                                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                        // Values follow the list built with the captions, one list
                                        // entry per column.
                                        e.Graphics.DrawString(StringAdapter.MeasDataToString(_DailyStatisticsData.TimeZoneData[_DateIndex][iTzCnt].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[_ValidDataStIdxList[iCnt]].DataIndex, _DataAdditionKind)), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                                        iCnt++;
                                    }
                                }
                                else {
                                    if (LdnDisplay) {
                                        _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                                        e.Graphics.DrawString(StringAdapter.MeasDataToString(_DailyStatisticsData.TimeZoneData[_DateIndex].Lden), _PrintFont, Brushes.Black, iOffsetX + _OffSetItemX, iOffsetY, _FormatRight);
                                    }
                                }
                                e.Graphics.DrawLine(_DrawPen, iOffsetX, iOffsetY, iOffsetX + iOffsetTimeZone, iOffsetY);
                                iOffsetY = iOffsetY + OffsetYHeight;
                            }
                        }

                        // Close the time-zone table: left border, then count + 1 rules from 120.
                        e.Graphics.DrawLine(_DrawPen, iOffsetX, _DrawStartY, iOffsetX, iOffsetY - OffsetYHeight);
                        _OffSetItemX = 72;
                        for (int iCnt = _ValidDataStIdxAryDaily[_DateIndex][_ChIndex]; iCnt <= _ValidDataStIdxAryDaily[_DateIndex][_ChIndex] + _ValidDataCountAryDaily[_DateIndex][_ChIndex]; iCnt++) {
                            _OffSetItemX = _OffSetItemX + ItemLengthNL43;
                            e.Graphics.DrawLine(_DrawPen, iOffsetX + _OffSetItemX, _DrawStartY, iOffsetX + _OffSetItemX, iOffsetY - OffsetYHeight);
                        }
                        // Hand-over to the next channel or day, identical to
                        // pdDaily_AverageValueNL43.
                        if ((_ValidDataChartIdxAryDaily[_DateIndex].Length - 1) > _ChIndex) {
                            _ChIndex++;
                            _DataCount = 0;
                            _PrintGraph = true;
                            _Channel = PrintNextChannel(_Channel);
                            if (_Channel == SoundChannel.Non) {
                                e.HasMorePages = false;
                            }
                            else {
                                e.HasMorePages = true;
                            }
                        }
                        else if ((_ValidDataChartIdxAryDaily[_DateIndex].Length - 1) == _ChIndex) {
                            if ((_ValidDataChartIdxAryDaily.Length - 1) > _DateIndex) {
                                _ChIndex = 0;
                                _DataCount = 0;
                                _PrintGraph = true;
                                _Channel = PrintStartCh();
                                if (_Channel == SoundChannel.Non) {
                                    e.HasMorePages = false;
                                }
                                else {
                                    _DateIndex++;
                                    e.HasMorePages = true;
                                }
                            }
                            else {
                                e.HasMorePages = false;
                            }
                        }
                        else {
                            e.HasMorePages = false;
                        }
                    }
                    else {
                        e.HasMorePages = true;
                    }
                }
                else {
                    e.HasMorePages = false;
                }
            }
        }

        /// <summary>
        /// Sets all four default margins to 50 and the orientation to portrait; PrintDocument
        /// margins are in hundredths of an inch, so these are half-inch margins. It writes into
        /// _PrintDocument, which is why the constructor calls Init first.
        /// </summary>
        private void PrintDefaultSetting() {
            _PrintDocument.DefaultPageSettings.Margins.Top = PrintPerPageDataCount;        // 上
            _PrintDocument.DefaultPageSettings.Margins.Left = PrintPerPageDataCount;       // 左
            _PrintDocument.DefaultPageSettings.Margins.Bottom = PrintPerPageDataCount;     // 下
            _PrintDocument.DefaultPageSettings.Margins.Right = PrintPerPageDataCount;      // 右
            _PrintDocument.DefaultPageSettings.Landscape = false;           // 横向きの指定
        }

        /// <summary>
        /// Creates empty placeholder data objects, the document, the font, the pen and the three
        /// text formats, and zeroes the cursors; the setters later replace the data objects with
        /// the ones to be printed.
        /// </summary>
        private void Init() {
            //Initialize.
            _PrintDocument = new PrintDocument();
            _PeriodStatistics = new PeriodStatistics();
            _DailyStatisticsData = new DailyStatisticsData();
            _AS60ConversionProjectItem = new AS60ConversionProjectItem();
            _AS60ConversionProject = new AS60ConversionProject(ApplicationType.Report);
            // MS Gothic at 8 points; the Size value 8 also enters every row-fit test.
            _PrintFont = new Font("ＭＳ ゴシック", 8);
            _DataCount = 0;
            _PrintPage = 0;
            _FormatLeft = new StringFormat();
            _FormatCenter = new StringFormat();
            _FormatRight = new StringFormat();
            _DrawPen = new Pen(Color.Black, 1);
            // Near, Center and Far give left, centred and right placement around the x passed to
            // DrawString; LineAlignment Far on all three puts the text above the y passed in, with
            // its bottom edge on that y.
            _FormatLeft.Alignment = StringAlignment.Near;
            _FormatLeft.LineAlignment = StringAlignment.Far;
            _FormatCenter.Alignment = StringAlignment.Center;
            _FormatCenter.LineAlignment = StringAlignment.Far;
            _FormatRight.Alignment = StringAlignment.Far;
            _FormatRight.LineAlignment = StringAlignment.Far;
        }

        /// <summary>
        /// グラフを描画
        /// </summary>
        /// <param name="offSetY"></param>
        private void DrawChartGraph(PrintPageEventArgs e, ref int offSetY, int offSetX) {
            ColorLine clUnderLine = _ChartList[_DateIndex].Tools[0] as ColorLine;
            clUnderLine.Active = false;
            _ChartList[_DateIndex].Refresh();
            Rectangle r = new Rectangle();
            r.X = offSetX;
            r.Y = offSetY;
            r.Width = e.MarginBounds.Width;
            // NL-43 グラフ下段情報部を含めて印刷
            if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName)) {
                // Example: MinimumSize.Height 300 gives a 330-unit rectangle, after which offSetY
                // moves down by 360.
                r.Height = _ChartList[_DateIndex].MinimumSize.Height + 30;
            }
            else {
                r.Height = _ChartList[_DateIndex].MinimumSize.Height;
            }
            _ChartList[_DateIndex].Chart.Draw(e.Graphics, r);
            // The "dB" label goes near the chart's top-left corner, 6 units in from the left and
            // 12 below the top.
            e.Graphics.DrawString("dB", _PrintFont, Brushes.Black, offSetX + 6, offSetY + 12, _FormatLeft);
            offSetY = offSetY + r.Height + 30;
            // Restore the tool and redraw, so the chart looks on screen as it did before printing.
            clUnderLine.Active = true;
            _ChartList[_DateIndex].Refresh();
        }

        /// <summary>
        /// グラフを描画
        /// </summary>
        /// <param name="offSetY"></param>
        private void DrawChartGraph(PrintPageEventArgs e, ref int offSetY, int offSetX, int idx) {
            ColorLine clUnderLine = _ChartList[idx].Tools[0] as ColorLine;
            clUnderLine.Active = false;
            _ChartList[idx].Refresh();
            Rectangle r = new Rectangle();
            r.X = offSetX;
            r.Y = offSetY;
            r.Width = e.MarginBounds.Width;
            // NL-43 グラフ下段情報部を含めて印刷
            if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName)) {
                r.Height = _ChartList[idx].MinimumSize.Height + 30;
            }
            else {
                r.Height = _ChartList[idx].MinimumSize.Height;
            }
            _ChartList[idx].Chart.Draw(e.Graphics, r);
            e.Graphics.DrawString("dB", _PrintFont, Brushes.Black, offSetX + 6, offSetY + 12, _FormatLeft);
            offSetY = offSetY + r.Height + 30;
            clUnderLine.Active = true;
            _ChartList[idx].Refresh();
        }

        /// <summary>
        /// 罫線の右端を求める
        /// </summary>
        private void SetLineRightEdge() {
            // Each loop runs N + 1 times: value tables end at 152 + 48 * (N + 1) and average
            // tables at 72 + 48 * (N + 1), which are exactly the last vertical rules the plain
            // handlers draw. Example: N = 3 gives 344 and 264; N = 0 gives 200 and 120, the edges
            // of the time and date columns.
            _CalcLineRightEdge = 152;
            for (int iCnt = 0; iCnt <= _ValidDataCount; iCnt++) {
                _CalcLineRightEdge = _CalcLineRightEdge + ItemLength;
            }

            _AvgLineRightEdge = 72;
            for (int iCnt = 0; iCnt <= _ValidDataCount; iCnt++) {
                _AvgLineRightEdge = _AvgLineRightEdge + ItemLength;
            }
        }

        /// <summary>
        /// 有効なデータ数を算出
        /// </summary>
        private void SetValidDataCount() {
            // Counts every ReportDisplay entry with DataValid set; the plain handlers then take
            // that many entries from the start of ReportDisplay. An empty ReportDisplay gives 0,
            // and the tables then have only their date (and time) columns.
            _ValidDataCount = 0;
            for (int iCnt = 0; iCnt <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; iCnt++) {
                if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                    _ValidDataCount++;
                }
            }
        }

        /// <summary>
        /// 有効なデータ数を算出
        /// </summary>
        private void SetValidDataCount(int iLen, DataAdditionKind[] dataAdditionKindAry) {
            // One count and one start index per channel, in the order of dataAdditionKindAry; iLen
            // must not exceed that array's length.
            _ValidDataCountAry = new int[iLen];
            _ValidDataStIdxAry = new int[iLen];
            int iCntTotal = 0;
            int iCntIdx = 0;
            // For each channel, count the valid entries whose OctaveIndex matches and remember the
            // index of the first one. Example: valid OctaveIndex values [Main, Main, Sub1] give
            // Main count 2, start 0 and Sub1 count 1, start 2; a channel with no match gets count
            // 0 and start 0.
            for (int iIdx = 0; iIdx < iLen; iIdx++) {
                iCntTotal = 0;
                iCntIdx = 0;
                for (int iCnt = 0; iCnt <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; iCnt++) {
                    if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].DataValid) {
                        if (_AS60ConversionProjectItem.Report.ReportDisplay[iCnt].OctaveIndex == dataAdditionKindAry[iIdx]) {
                            iCntTotal++;
                            if (1 == iCntTotal) {
                                iCntIdx = iCnt;
                            }
                        }
                    }
                }
                _ValidDataCountAry[iIdx] = iCntTotal;
                _ValidDataStIdxAry[iIdx] = iCntIdx;
            }
        }

        /// <summary>
        /// 有効なデータ数を算出
        /// </summary>
        private void SetValidDataCount(DataAdditionKind dataAdditionKind, out int iCnt, out int iIdx) {
            // iIdx stays -1 when no entry qualifies; SetDailyData then records the channel with
            // count 0 and start 0 in its count and start lists.
            iCnt = 0;
            // Example: valid entries at indices 3 and 5 for the requested channel give iCnt 2 and
            // iIdx 3.
            iIdx = -1;
            for (int i = 0; i <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; i++) {
                if (_AS60ConversionProjectItem.Report.ReportDisplay[i].DataValid) {
                    if (_AS60ConversionProjectItem.Report.ReportDisplay[i].OctaveIndex == dataAdditionKind) {
                        iCnt = iCnt + 1;
                        if (1 == iCnt) {
                            iIdx = i;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// NL-43の時間範囲でのピーク値の印刷用罫線算出
        /// </summary>
        private void SetLineRightEdgeNL43() {
            // The widest channel decides the table width, so every channel's horizontal rules
            // reach the same x. Example: counts [3, 5] give 152 + 48 * 6 = 440 and 72 + 48 * 6 =
            // 360; with no channels the edges are 200 and 120.
            int iMax = 0;
            for (int iIdx = 0; iIdx < _ValidDataCountAry.Length; iIdx++) {
                if (_ValidDataCountAry[iIdx] > iMax) {
                    iMax = _ValidDataCountAry[iIdx];
                }
            }

            _CalcLineRightEdge = 152;
            for (int iCnt = 0; iCnt <= iMax; iCnt++) {
                _CalcLineRightEdge = _CalcLineRightEdge + ItemLengthNL43;
            }

            _AvgLineRightEdge = 72;
            for (int iCnt = 0; iCnt <= iMax; iCnt++) {
                _AvgLineRightEdge = _AvgLineRightEdge + ItemLengthNL43;
            }
        }

        /// <summary>
        /// NL-43のDaily用範囲でのピーク値の印刷用罫線算出
        /// </summary>
        private void SetLineRightEdgeNL43_Daily() {
            // Same as SetLineRightEdgeNL43 but over every day and channel position; since each day
            // repeats the same counts, the result follows the widest channel.
            int iMax = 0;
            for (int iIdx = 0; iIdx < _ValidDataCountAryDaily.Length; iIdx++) {
                for (int iIdx2 = 0; iIdx2 < _ValidDataCountAryDaily[iIdx].Length; iIdx2++) {
                    if (_ValidDataCountAryDaily[iIdx][iIdx2] > iMax) {
                        iMax = _ValidDataCountAryDaily[iIdx][iIdx2];
                    }
                }
            }

            _CalcLineRightEdge = 152;
            for (int iCnt = 0; iCnt <= iMax; iCnt++) {
                _CalcLineRightEdge = _CalcLineRightEdge + ItemLengthNL43;
            }

            _AvgLineRightEdge = 72;
            for (int iCnt = 0; iCnt <= iMax; iCnt++) {
                _AvgLineRightEdge = _AvgLineRightEdge + ItemLengthNL43;
            }
        }

        #region 43RT 印刷機能強化対応

        /// <summary>
        /// Title用チャンネル名称取得
        /// </summary>
        /// <param name="channel">Target Channel</param>
        private string TitleChStr(SoundChannel channel) {
            // Returns a leading space, the "ch:" prefix and the channel's display name, such as "
            // ch:Sub2". Values other than the four single channels, including Non and combined
            // flags, give just " ch:".
            string strCh = string.Empty;
            switch (channel) {
                case SoundChannel.Main:
                    strCh = " " + PrintHeaderChannel + PrintChannel[(int)PrintChIndex.Main];
                    break;
                case SoundChannel.Sub1:
                    strCh = " " + PrintHeaderChannel + PrintChannel[(int)PrintChIndex.Sub1];
                    break;
                case SoundChannel.Sub2:
                    strCh = " " + PrintHeaderChannel + PrintChannel[(int)PrintChIndex.Sub2];
                    break;
                case SoundChannel.Sub3:
                    strCh = " " + PrintHeaderChannel + PrintChannel[(int)PrintChIndex.Sub3];
                    break;
                default:
                    // Not support
                    strCh = " " + PrintHeaderChannel;
                    break;
            }

            return strCh;
        }

        /// <summary>
        /// チャンネル名称取得
        /// </summary>
        /// <param name="channel">Target Channel</param>
        /// <param name="blAddSp">true:add space / false:no space</param>
        /// <returns>チャンネル名称</returns>
        private string GetStrCh(SoundChannel channel, bool blAddSp) {
            // Returns the channel's display name, followed by a space when blAddSp is true, such
            // as "Main "; any other value returns a single space whatever blAddSp is.
            string strChannel = string.Empty;
            string strSpace = string.Empty;

            if (blAddSp) {
                strSpace = " ";
            }

            switch (channel) {
                case SoundChannel.Main:
                    strChannel = PrintChannel[(int)PrintChIndex.Main] + strSpace;
                    break;
                case SoundChannel.Sub1:
                    strChannel = PrintChannel[(int)PrintChIndex.Sub1] + strSpace;
                    break;
                case SoundChannel.Sub2:
                    strChannel = PrintChannel[(int)PrintChIndex.Sub2] + strSpace;
                    break;
                case SoundChannel.Sub3:
                    strChannel = PrintChannel[(int)PrintChIndex.Sub3] + strSpace;
                    break;
                default:
                    // Not support
                    strChannel = " ";
                    break;
            }

            return strChannel;
        }

        /// <summary>
        /// 開始チャンネル位置取得
        /// </summary>
        private void PrintStartChannel() {
            // Puts the first selected channel in Main, Sub1, Sub2, Sub3 order into _Channel, or
            // Non when none is selected. It does not touch _DataAdditionKind, which the channel
            // setters have already set to the same first channel.
            if ((_SoundChannel & SoundChannel.Main) == SoundChannel.Main) {
                _Channel = SoundChannel.Main;
            }
            else if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1) {
                _Channel = SoundChannel.Sub1;
            }
            else if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2) {
                _Channel = SoundChannel.Sub2;
            }
            else if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3) {
                _Channel = SoundChannel.Sub3;
            }
            else {
                _Channel = SoundChannel.Non;
            }
        }

        /// <summary>
        /// 次回印刷用現在チャンネル更新
        /// </summary>
        private SoundChannel PrintNextChannel(SoundChannel channel) {
            // Returns the next selected channel after the given one in Main, Sub1, Sub2, Sub3
            // order and moves _DataAdditionKind to match. After the last selected channel, after
            // Sub3, or from Non it returns Non and leaves _DataAdditionKind unchanged. Example:
            // with Main|Sub2 selected, Main gives Sub2 and Sub2 gives Non.
            SoundChannel soundChannel;
            switch (channel) {
                case SoundChannel.Main:
                    if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1) {
                        soundChannel = SoundChannel.Sub1;
                        _DataAdditionKind = DataAdditionKind.Sub1;
                    }
                    else if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2) {
                        soundChannel = SoundChannel.Sub2;
                        _DataAdditionKind = DataAdditionKind.Sub2;
                    }
                    else if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3) {
                        soundChannel = SoundChannel.Sub3;
                        _DataAdditionKind = DataAdditionKind.Sub3;
                    }
                    else {
                        soundChannel = SoundChannel.Non;
                    }
                    break;
                case SoundChannel.Sub1:
                    if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2) {
                        soundChannel = SoundChannel.Sub2;
                        _DataAdditionKind = DataAdditionKind.Sub2;
                    }
                    else if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3) {
                        soundChannel = SoundChannel.Sub3;
                        _DataAdditionKind = DataAdditionKind.Sub3;
                    }
                    else {
                        soundChannel = SoundChannel.Non;
                    }
                    break;
                case SoundChannel.Sub2:
                    if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3) {
                        soundChannel = SoundChannel.Sub3;
                        _DataAdditionKind = DataAdditionKind.Sub3;
                    }
                    else {
                        soundChannel = SoundChannel.Non;
                    }
                    break;
                default:
                    // Not support
                    soundChannel = SoundChannel.Non;
                    break;
            }

            return soundChannel;
        }

        #endregion

        #region パブリック内容

        /// <summary>
        /// Replacing the document discards the margins and orientation set by PrintDefaultSetting.
        /// </summary>
        public PrintDocument PrintDocument {
            get { return _PrintDocument; }
            set { _PrintDocument = value; }
        }

        /// <summary>
        /// 印刷の対象データを設定する
        /// </summary>
        /// <param name="periodStatistics">設定する対象データ</param>
        /// <param name="aS60ConversionProject">設定するプロジェクト</param>
        /// <param name="aS60ConversionProjectItem">設定するアイテム</param>
        public void SetPeriodData(PeriodStatistics periodStatistics, AS60ConversionProject aS60ConversionProject, AS60ConversionProjectItem aS60ConversionProjectItem, Steema.TeeChart.TChart chart) {
            // Prepares a plain period job: it resets the cursors, stores the data, puts the single
            // chart under key 0, which DrawChartGraph reads while _DateIndex is 0, and computes
            // _ValidDataCount and the table edges. _PrintGraph and _Channel keep their earlier
            // values; the header prints _Channel for NL43 and NX43RT63RT machines, except that
            // pdPeriod_AverageValue sets it to Non for NL43-series machines.
            _DataCount= 0;
            _PrintPage = 0;
            _DateIndex = 0;
            _PeriodStatistics = periodStatistics;
            _DailyStatisticsData = null;
            _AS60ConversionProject = aS60ConversionProject;
            _AS60ConversionProjectItem = aS60ConversionProjectItem;
            _ChartList.Clear();
            _ChartList.Add(0, chart);
            SetValidDataCount();
            SetLineRightEdge();
        }
        /// <summary>
        /// 印刷の対象データを設定する
        /// </summary>
        /// <param name="periodStatistics">設定する対象データ</param>
        /// <param name="aS60ConversionProject">設定するプロジェクト</param>
        /// <param name="aS60ConversionProjectItem">設定するアイテム</param>
        public void SetPeriodData(PeriodStatistics periodStatistics, AS60ConversionProject aS60ConversionProject, AS60ConversionProjectItem aS60ConversionProjectItem, SoundChannel i_Channel, Dictionary<int, Steema.TeeChart.TChart> chart) {
            // Prepares a per-channel period job for the NL43 and 43RT handlers. Each selected
            // channel's chart, read from chart[0] to chart[3] for Main to Sub3, is stored under
            // the next free key starting at 0, and its DataAdditionKind is appended in the same
            // order. Position p in _ChartList, _ValidDataCountAry and _ValidDataStIdxAry therefore
            // refers to the same channel. Example: Main|Sub2 gives keys 0 and 1 holding chart[0]
            // and chart[2].
            _DataCount = 0;
            _PrintPage = 0;
            _DateIndex = 0;
            _PeriodStatistics = periodStatistics;
            _DailyStatisticsData = null;
            _AS60ConversionProject = aS60ConversionProject;
            _AS60ConversionProjectItem = aS60ConversionProjectItem;
            _PrintGraph = true;
            _ChartList.Clear();
            bool bl1stCH = true;
            int iCntCh = 0;
            List<DataAdditionKind> _DataAdditionKindList = new List<DataAdditionKind>();

            // A selected channel whose key is missing from chart makes the dictionary indexer
            // throw KeyNotFoundException.
            if ((i_Channel & SoundChannel.Main) == SoundChannel.Main) {
                _ChartList.Add(iCntCh, chart[0]);
                iCntCh++;
                _DataAdditionKindList.Add(DataAdditionKind.Main);
                if (bl1stCH) {
                    bl1stCH = false;
                    _DataAdditionKind = DataAdditionKind.Main;
                }
            }
            if ((i_Channel & SoundChannel.Sub1) == SoundChannel.Sub1) {
                _ChartList.Add(iCntCh, chart[1]);
                iCntCh++;
                _DataAdditionKindList.Add(DataAdditionKind.Sub1);
                if (bl1stCH) {
                    bl1stCH = false;
                    _DataAdditionKind = DataAdditionKind.Sub1;
                }
            }
            if ((i_Channel & SoundChannel.Sub2) == SoundChannel.Sub2) {
                _ChartList.Add(iCntCh, chart[2]);
                iCntCh++;
                _DataAdditionKindList.Add(DataAdditionKind.Sub2);
                if (bl1stCH) {
                    bl1stCH = false;
                    _DataAdditionKind = DataAdditionKind.Sub2;
                }
            }
            if ((i_Channel & SoundChannel.Sub3) == SoundChannel.Sub3) {
                _ChartList.Add(iCntCh, chart[3]);
                iCntCh++;
                _DataAdditionKindList.Add(DataAdditionKind.Sub3);
                if (bl1stCH) {
                    bl1stCH = false;
                    _DataAdditionKind = DataAdditionKind.Sub3;
                }
            }
            // Counts and start indices per position, then edges sized for the widest channel; the
            // count array's length equals the number of stored charts.
            SetValidDataCount(_ChartList.Count, _DataAdditionKindList.ToArray());
            SetLineRightEdgeNL43();
            // _SoundChannel must be set before PrintStartChannel reads it to choose the starting
            // channel.
            _SoundChannel = i_Channel;
            PrintStartChannel();
        }
        /// <summary>
        /// 印刷の対象データを設定する
        /// </summary>
        /// <param name="dailyStatisticsData">設定する対象データ</param>
        /// <param name="aS60ConversionProject">設定するプロジェクト</param>
        /// <param name="aS60ConversionProjectItem">設定するアイテム</param>
        public void SetDailyData(DailyStatisticsData dailyStatisticsData, AS60ConversionProject aS60ConversionProject, AS60ConversionProjectItem aS60ConversionProjectItem, SoundChannel i_Channel, Dictionary<int, Steema.TeeChart.TChart> chart) {
            // Prepares a per-day, per-channel job. The incoming chart dictionary is read in groups
            // of four keys per day (Main, Sub1, Sub2 and Sub3 at 4d to 4d + 3), and each selected
            // chart is renumbered with keys that keep counting across all days. For every day it
            // records the selected channels' chart keys, column counts and start indices, giving
            // the [day][position] arrays that the daily NL43 and 43RT handlers read.
            _DataCount = 0;
            _PrintPage = 0;
            _DateIndex = 0;
            _ChIndex = 0;
            _PeriodStatistics = null;
            _DailyStatisticsData = dailyStatisticsData;
            _AS60ConversionProject = aS60ConversionProject;
            _AS60ConversionProjectItem = aS60ConversionProjectItem;
            _PrintGraph = true;
            _ChartList.Clear();
            List<int[]> _ValidDataCountAryDailyList = new List<int[]>();
            List<int> _ValidDataCountList = new List<int>();
            List<int[]> _ValidDataStIdxAryDailyList = new List<int[]>();
            List<int> _ValidDataStIdxList = new List<int>();
            List<int[]> _ValidDataChartIdxAryDailyList = new List<int[]>();
            List<int> _ValidDataChartIdxList = new List<int>();
            bool bl1stCH = true;
            int iCntCh = 0;
            List<DataAdditionKind> _DataAdditionKindList = new List<DataAdditionKind>();

            int iCnt = 0;
            // The day count is chart.Count divided by 4, rounded up, as iCnt steps by 4. The
            // handlers index the daily statistics lists with the same _DateIndex, so the
            // dictionary must hold one group per day of data. Example: 8 charts with Main|Sub1
            // selected give chart keys [[0, 1], [2, 3]].
            while (iCnt < chart.Count) {
                if ((i_Channel & SoundChannel.Main) == SoundChannel.Main) {
                    // Main reads key iCnt and the other channels iCnt + 1 to iCnt + 3; a selected
                    // channel without its key throws KeyNotFoundException.
                    _ChartList.Add(iCntCh, chart[iCnt]);
                    _ValidDataChartIdxList.Add(iCntCh);
                    iCntCh++;
                    _DataAdditionKindList.Add(DataAdditionKind.Main);
                    if (bl1stCH) {
                        bl1stCH = false;
                        _DataAdditionKind = DataAdditionKind.Main;
                    }
                    int iCntTotalAdd = -1;
                    int iCntIdx = -1;
                    // The count and first index come from ReportDisplay alone and do not depend on
                    // the day, so every day gets the same values for a given channel. They are
                    // added as found when the channel has at least one valid item; otherwise
                    // iCntIdx stays -1 and count 0 with start 0 is added.
                    SetValidDataCount(DataAdditionKind.Main, out iCntTotalAdd, out iCntIdx);
                    //有効データがなければ件数0で登録　Register a zero count if there is no valid data
                    if (-1 != iCntIdx) {
                        _ValidDataCountList.Add(iCntTotalAdd);
                        _ValidDataStIdxList.Add(iCntIdx);
                    }
                    else {
                        _ValidDataCountList.Add(0);
                        _ValidDataStIdxList.Add(0);
                    }
                }
                if ((i_Channel & SoundChannel.Sub1) == SoundChannel.Sub1) {
                    _ChartList.Add(iCntCh, chart[iCnt + 1]);
                    _ValidDataChartIdxList.Add(iCntCh);
                    iCntCh++;
                    _DataAdditionKindList.Add(DataAdditionKind.Sub1);
                    if (bl1stCH) {
                        bl1stCH = false;
                        _DataAdditionKind = DataAdditionKind.Sub1;
                    }
                    int iCntTotalAdd = -1;
                    int iCntIdx = -1;
                    SetValidDataCount(DataAdditionKind.Sub1, out iCntTotalAdd, out iCntIdx);
                    //有効データがなければ件数0で登録　Register a zero count if there is no valid data
                    if (-1 != iCntIdx) {
                        _ValidDataCountList.Add(iCntTotalAdd);
                        _ValidDataStIdxList.Add(iCntIdx);
                    }
                    else {
                        _ValidDataCountList.Add(0);
                        _ValidDataStIdxList.Add(0);
                    }
                }
                if ((i_Channel & SoundChannel.Sub2) == SoundChannel.Sub2) {
                    _ChartList.Add(iCntCh, chart[iCnt + 2]);
                    _ValidDataChartIdxList.Add(iCntCh);
                    iCntCh++;
                    _DataAdditionKindList.Add(DataAdditionKind.Sub2);
                    if (bl1stCH) {
                        bl1stCH = false;
                        _DataAdditionKind = DataAdditionKind.Sub2;
                    }
                    int iCntTotalAdd = -1;
                    int iCntIdx = -1;
                    SetValidDataCount(DataAdditionKind.Sub2, out iCntTotalAdd, out iCntIdx);
                    //有効データがなければ件数0で登録　Register a zero count if there is no valid data
                    if (-1 != iCntIdx) {
                        _ValidDataCountList.Add(iCntTotalAdd);
                        _ValidDataStIdxList.Add(iCntIdx);
                    }
                    else {
                        _ValidDataCountList.Add(0);
                        _ValidDataStIdxList.Add(0);
                    }
                }
                if ((i_Channel & SoundChannel.Sub3) == SoundChannel.Sub3) {
                    _ChartList.Add(iCntCh, chart[iCnt + 3]);
                    _ValidDataChartIdxList.Add(iCntCh);
                    iCntCh++;
                    _DataAdditionKindList.Add(DataAdditionKind.Sub3);
                    if (bl1stCH) {
                        bl1stCH = false;
                        _DataAdditionKind = DataAdditionKind.Sub3;
                    }
                    int iCntTotalAdd = -1;
                    int iCntIdx = -1;
                    SetValidDataCount(DataAdditionKind.Sub3, out iCntTotalAdd, out iCntIdx);
                    //有効データがなければ件数0で登録　Register a zero count if there is no valid data
                    if (-1 != iCntIdx) {
                        _ValidDataCountList.Add(iCntTotalAdd);
                        _ValidDataStIdxList.Add(iCntIdx);
                    }
                    else {
                        _ValidDataCountList.Add(0);
                        _ValidDataStIdxList.Add(0);
                    }
                }
                iCnt = iCnt + 4;
                // Close the day: copy its per-position lists into the day arrays, then clear them
                // for the next group of four.
                _ValidDataCountAryDailyList.Add(_ValidDataCountList.ToArray());
                _ValidDataStIdxAryDailyList.Add(_ValidDataStIdxList.ToArray());
                _ValidDataChartIdxAryDailyList.Add(_ValidDataChartIdxList.ToArray());
                _ValidDataCountList.Clear();
                _ValidDataStIdxList.Clear();
                _ValidDataChartIdxList.Clear();
            }
            _ValidDataCountAryDaily = _ValidDataCountAryDailyList.ToArray();
            _ValidDataStIdxAryDaily = _ValidDataStIdxAryDailyList.ToArray();
            _ValidDataChartIdxAryDaily = _ValidDataChartIdxAryDailyList.ToArray();
            // Widths from the widest channel over all days, then the starting channel from the
            // selection.
            SetLineRightEdgeNL43_Daily();
            _SoundChannel = i_Channel;
            PrintStartChannel();
        }

        /// <summary>
        /// Returns the first selected channel in Main, Sub1, Sub2, Sub3 order and sets
        /// _DataAdditionKind to match, so the daily handlers can start a new day at its first
        /// channel. With nothing selected it returns Non and leaves _DataAdditionKind unchanged.
        /// </summary>
        private SoundChannel PrintStartCh() {
            SoundChannel soundChannel;
            if ((_SoundChannel & SoundChannel.Main) == SoundChannel.Main) {
                soundChannel = SoundChannel.Main;
                _DataAdditionKind = DataAdditionKind.Main;
            } else if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1) {
                soundChannel = SoundChannel.Sub1;
                _DataAdditionKind = DataAdditionKind.Sub1;
            } else if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2) {
                soundChannel = SoundChannel.Sub2;
                _DataAdditionKind = DataAdditionKind.Sub2;
            } else if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3) {
                soundChannel = SoundChannel.Sub3;
                _DataAdditionKind = DataAdditionKind.Sub3;
            } else {
                soundChannel = SoundChannel.Non;
            }
            return soundChannel;
        }

        /// <summary>
        /// 印刷の対象データを設定する
        /// </summary>
        /// <param name="dailyStatisticsData">設定する対象データ</param>
        /// <param name="aS60ConversionProject">設定するプロジェクト</param>
        /// <param name="aS60ConversionProjectItem">設定するアイテム</param>
        public void SetDailyData(DailyStatisticsData dailyStatisticsData, AS60ConversionProject aS60ConversionProject, AS60ConversionProjectItem aS60ConversionProjectItem, Dictionary<int, Steema.TeeChart.TChart> chart) {
            // Prepares a plain daily job. Charts are copied under keys 0 to Count - 1, one per
            // day, because the plain daily handlers read _ChartList[_DateIndex]; the copy reads
            // chart[0] onward, so the source keys must also run from 0 to Count - 1.
            _DataCount = 0;
            _PrintPage = 0;
            _DateIndex = 0;
            _PeriodStatistics = null;
            _DailyStatisticsData = dailyStatisticsData;
            _AS60ConversionProject = aS60ConversionProject;
            _AS60ConversionProjectItem = aS60ConversionProjectItem;
            _ChartList.Clear();
            for (int iCnt = 0; iCnt <= chart.Count - 1; iCnt++) {
                _ChartList.Add(iCnt, chart[iCnt]);
            }
            // Same column count and edges as a period job. _ChIndex keeps its value, which the
            // plain handlers do not read, and _Channel also keeps its value, which the header
            // prints for NL43 and NX43RT63RT machines.
            SetValidDataCount();
            SetLineRightEdge();
        }

        #endregion
    }
}
