/*
 * Prints vibration statistics reports page by page through a PrintDocument, either for a whole
 * selected period or split into single days. The caller passes the statistics, the project data,
 * the selected channel and level flags, and the charts to SetPeriodData or SetDailyData. It then
 * attaches one of the four pdPeriod_ or pdDaily_ handlers to PrintDocument. Each handler call
 * draws one page: the header, the chart on a section's first page, then ruled table rows from a
 * row cursor kept in a field until the rows or the page run out. A finished section moves on to
 * the next selected unit, then channel, then (daily) day, and HasMorePages stays true until all
 * are printed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart;

namespace Drameza.ELVERIX.AS60.Report
{
    /// <summary>
    /// Holds both the layout constants and all paging state for one print job. _PrintPage,
    /// _DateIndex and _DataCount start from the values set by SetPeriodData or SetDailyData, so one
    /// of them must run before each job. The page handlers then read and advance that state from
    /// one page event to the next.
    /// </summary>
    public class PrintDataVM57
    {
        #region 印刷データ数定数宣言
        /// <summary>
        /// PrintDefaultSetting uses this value for every page margin, so each margin is 50
        /// hundredths of an inch. MarginBounds in the handlers is derived from those margins.
        /// </summary>
        public const int PrintPerPageDataCount = 50;//印刷データ数
        public const int PrintAlarmDataCount = 500;//アラーム印刷データ数
        public const int PrintAlarmPageCount = 10;//アラーム印刷ページ数
        #endregion
        #region 印刷する帳票の定数定義
        /// <summary>
        /// Vertical space reserved for the header block. Header text is bottom-aligned on its Y, so
        /// the last memo line ends at offset 250 and the chart or table starts 15 units lower.
        /// </summary>
        private const int PrintHeader = 265;//header 68 + margin 45 + caption 70
        /// <summary>
        /// Row pitch of every table. Each page-fit test also reserves one such row, plus 12 for the
        /// page-number band, plus the font size, before drawing another row.
        /// </summary>
        private const int OffsetYHeight = 15;//印刷Ｙ座標増減値
        /// <summary>
        /// Width of each value column. Column rules are a base offset plus multiples of this: with
        /// base 134, the first three rules fall at 200, 266 and 332.
        /// </summary>
        private const int ItemLength = 66;//印刷項目サイズ
        /// <summary>
        /// TitleChStr joins this with a channel letter to build the title suffix, for example "
        /// ch:Y".
        /// </summary>
        private const string PrintHeaderChannel = "ch:";//印刷　チャネル
        private const string PrintChannel_X = "X";
        private const string PrintChannel_Y = "Y";
        private const string PrintChannel_Z = "Z";
        #endregion
        #region クラスフィールドのメンバ変数定義
        /// <summary>
        /// Created in Init and given margins by PrintDefaultSetting. Exposed through the
        /// PrintDocument property so the caller can attach a handler and print.
        /// </summary>
        private System.Drawing.Printing.PrintDocument _PrintDocument;
        /// <summary>
        /// Data source for the pdPeriod_ handlers. SetDailyData sets it to null.
        /// </summary>
        private PeriodStatistics _PeriodStatistics;
        /// <summary>
        /// Holds per-day lists indexed by _DateIndex for the pdDaily_ handlers. SetPeriodData sets
        /// it to null.
        /// </summary>
        private DailyStatisticsData _DailyStatisticsData;
        /// <summary>
        /// Supplies the header information and Report.ReportDisplay. The first _ValidDataCount
        /// entries of ReportDisplay define the printed value columns, in order.
        /// </summary>
        private AS60ConversionProjectItem _AS60ConversionProjectItem;
        private AS60ConversionProject _AS60ConversionProject;

        /// <summary>
        /// Index of the day being printed in daily reports. It stays 0 for period reports, and
        /// DrawChartGraph also uses it to pick the chart group.
        /// </summary>
        private int _DateIndex;
        /// <summary>
        /// Row cursor into the current section's list. It survives between page events, so the next
        /// page resumes at the first unprinted row; it is reset to 0 when a section finishes.
        /// </summary>
        private int _DataCount;
        /// <summary>
        /// Page number drawn as "- N -". It is incremented only on pages that draw a data block,
        /// and restarted at 0 when a daily report moves to the next day.
        /// </summary>
        private int _PrintPage;//印刷ページ数
        /// <summary>
        /// Cleared on the chart page of each average section, then set if any shown LN1 to LN5 item
        /// is valid. It selects the summary title with the LeqAverage suffix.
        /// </summary>
        private bool _CalcAvg;//演算ＡＶＧ
        /// <summary>
        /// Number of ReportDisplay entries with DataValid set, counted by SetValidDataCount. The
        /// heading, value and rule loops all run from this count.
        /// </summary>
        private int _ValidDataCount;//演算データがバリッドである
        /// <summary>
        /// Right end of the measured-value tables' horizontal rules, computed by SetLineRightEdge.
        /// It must equal the last vertical column rule, or the rules overhang or fall short.
        /// </summary>
        private int _CalcLineRightEdge;//「上段値」罫線の右端
        /// <summary>
        /// Right end of the average tables' horizontal rules. The average handlers also use it as
        /// the starting width of the time-zone summary rules.
        /// </summary>
        private int _AvgLineRightEdge;//「上段AVG」罫線の右端(LdenDisplayなしの状態）
        /// <summary>
        /// Y of the table's top rule, set just before the rows are drawn. Every vertical column
        /// rule starts there.
        /// </summary>
        private int _DrawStartY;//行罫線描画開始Ｙ座標
        /// <summary>
        /// Scratch X offset. Each drawing loop resets it before use, so no value carries over
        /// between loops.
        /// </summary>
        private int _OffSetItemX;//処理用Ｘ座標
        /// <summary>
        /// Channel of the section now printing. It becomes Non once every selected channel has been
        /// printed.
        /// </summary>
        private VibrationChannel _Channel;
        /// <summary>
        /// Level unit of the section now printing. Non tells the handlers that the current
        /// channel's units are finished and the channel must advance.
        /// </summary>
        private VM55LvLva _PrintLvLva; // 活性オブジェクト単位
        /// <summary>
        /// All three formats use LineAlignment Far, so text drawn at a point ends at that Y. Each
        /// row's text therefore sits between the rule at Y - 15 and the rule drawn at Y.
        /// </summary>
        private StringFormat _FormatLeft;
        private StringFormat _FormatCenter;
        private StringFormat _FormatRight;
        private Font _PrintFont;
        private Pen _DrawPen;
        /// <summary>
        /// Charts keyed from 0 upward, copied from the caller by SetPeriodData or SetDailyData.
        /// They are looked up by the group index that DrawChartGraph builds.
        /// </summary>
        private Dictionary<int, TChart> _ChartList = new Dictionary<int, TChart>();//ＴＣＨＡＲＴ_リスト用
        /// <summary>
        /// True at the start of every section. The first page of a section draws the chart and
        /// clears this flag, so continuation pages go straight to the table.
        /// </summary>
        private bool _PrintGraph = true;//印刷のためにグラフを出力する
        #endregion
        #region ヘッダ用Ｙ座標
        /// <summary>
        /// Y offsets from the top margin for the twelve header lines. From index 6 on, memo
        /// captions and memo texts alternate line by line.
        /// </summary>
        private int[] HeaderOffsetY = {
                                        0,//印刷日時
                                        30,//プロジェクト名
                                        50,//ファイル名
                                        70,//測定期間
                                        110,//機種
                                        130, //測定時間
                                        150, //メモ１
                                        170,
                                        190, //メモ２
                                        210,
                                        230, //メモ３
                                        250
                                      };
        /// <summary>
        /// The average handlers clear this at the start of each call, before deriving OffsetLength,
        /// TimeZoneDataCount and lineCount from it.
        /// </summary>
        private bool LdnDisplay = false;
        /// <summary>
        /// Channels selected by the caller, as flags. PrintStartChannel and PrintNextChannel walk
        /// them in X, Y, Z order.
        /// </summary>
        private VibrationChannel _VibrationChannel;
        /// <summary>
        /// Level units selected by the caller, as flags. PrintStartLvLva and PrintNextLvLva walk
        /// them Lv first, then Lva.
        /// </summary>
        private VM55LvLva _VM55LvLva;

        #endregion

        /// <summary>
        /// Init fills every field with placeholder objects, so they are non-null until
        /// SetPeriodData or SetDailyData replaces them with real data.
        /// </summary>
        public PrintDataVM57()
        {
            // Init creates _PrintDocument, which PrintDefaultSetting then configures. Calling them
            // in the other order throws NullReferenceException.
            Init();

            PrintDefaultSetting();
        }
        #region periodValue印刷フレームイベントメソッド
        /// <summary>
        /// periodValue印刷フレームイベントメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void pdPeriod_CalcValue(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Draws one page of the period measured-value table for the current channel and unit.
            // PrintDocument raises this handler again for as long as HasMorePages stays true, and
            // each call starts at the margin's top-left corner.
            int PrintMainY = 0, PrintStartX = 0;
            string PrintTextValue;
            int cnt, cnt2, cntValidData;

            //ヘッダ印刷標準Ｙ座標値設定
            PrintMainY = e.MarginBounds.Top;
            PrintStartX = e.MarginBounds.Left;
            //ヘッダの印刷
            PrintPeriodHeader(PrintMainY,
                              PrintStartX,
                              Properties.Resources.PrintHeaderPeriodValue,
                              _Channel, e);

            //ヘッダの印刷範囲分オフセットする
            PrintMainY += PrintHeader;
            #region データの印刷
            // A section with rows left draws a data block. An empty list (Count 0 with _DataCount
            // 0) gets only the header and the page number "- 0 -", and the section is closed
            // further down.
            if (_PeriodStatistics.StatisticsData.Count != _DataCount)//指定したデータ数になるまで・・・
            {
                if (_PrintGraph == true)
                {
                    // Cleared before drawing so that continuation pages of this section skip the
                    // chart. DrawChartGraph moves PrintMainY below the chart through its ref
                    // parameter.
                    _PrintGraph = false;
                    _CalcAvg = false;//演算ＡＶＧ初期化
                    DrawChartGraph(e, ref PrintMainY, PrintStartX, _Channel, _PrintLvLva);

                }
                // The headings take two rows: the caption alone, then start time, measurement time
                // and one label per shown item.
                e.Graphics.DrawString(Properties.Resources.HeaderMeasValue, _PrintFont, Brushes.Black, PrintStartX, PrintMainY, _FormatLeft);
                PrintMainY += OffsetYHeight;
                e.Graphics.DrawString(Properties.Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, PrintStartX + 61, PrintMainY, _FormatCenter);
                e.Graphics.DrawString(Properties.Resources.HeaderTimeSetting, _PrintFont, Brushes.Black, PrintStartX + 160, PrintMainY, _FormatCenter);
                // Label centers start at 167 + 66 = 233, the middle of the first value column
                // between the rules at 200 and 266.
                _OffSetItemX = 167;//＋１カウント
                for (cnt = 0; cnt <= _ValidDataCount - 1; cnt++)//演算項目数分
                {
                    _OffSetItemX += ItemLength;//演算項目サイズ分＋
                    // The label combines the item's DataIndex with the current channel and the
                    // unit's enum name, so the same item heads its column differently in each
                    // section.
                    PrintTextValue = StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[cnt].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString()));
                    e.Graphics.DrawString(PrintTextValue, _PrintFont, Brushes.Black, PrintStartX + _OffSetItemX, PrintMainY, _FormatCenter);
                }
                // Top rule of the table, one row above the heading row. Its Y is stored in
                // _DrawStartY, where every vertical rule drawn later starts.
                e.Graphics.DrawLine(_DrawPen, PrintStartX, PrintMainY - OffsetYHeight, PrintStartX + _CalcLineRightEdge, PrintMainY - OffsetYHeight);//減算＋横線
                _DrawStartY = PrintMainY - OffsetYHeight;
                // From here on, each row's text ends at PrintMainY and has a rule at PrintMainY -
                // 15 above it.
                PrintMainY += OffsetYHeight;
                //このままだと列の罫線が幅が半分はみ出してしまう幅をデバイス長さに修正
                while (true)//「繰り返す」
                {
                    // Lets the UI thread process pending window messages once per row while the
                    // page is being drawn.
                    System.Windows.Forms.Application.DoEvents();
                    // Rule above the current row slot; on the final pass it becomes the table's
                    // bottom rule. The loop then stops when all rows are printed, or when one more
                    // row plus 12 plus the font size would pass the bottom margin. Example: bottom
                    // 1050, font 8 and PrintMainY 1020 give 1020 + 15 + 12 + 8 = 1055 > 1050, so
                    // the page ends.
                    e.Graphics.DrawLine(_DrawPen, PrintStartX, PrintMainY - OffsetYHeight, PrintStartX + _CalcLineRightEdge, PrintMainY - OffsetYHeight);
                    //データ終了
                    if (_PeriodStatistics.StatisticsData.Count == _DataCount || (PrintMainY + OffsetYHeight + 12 + (int)_PrintFont.Size) > e.MarginBounds.Bottom)
                    {
                        // Steps back to the rule just drawn, so the vertical rules end exactly on
                        // the table's bottom edge.
                        PrintMainY -= OffsetYHeight;
                        e.Graphics.DrawLine(_DrawPen, PrintStartX, _DrawStartY, PrintStartX, PrintMainY);

                        // Border between the start-time column and the measurement-time column.
                        e.Graphics.DrawLine(_DrawPen, PrintStartX + 121, _DrawStartY, PrintStartX + 121, PrintMainY);
                        // Starting at 134, this loop runs _ValidDataCount + 1 times and draws
                        // rules at 200, 266 and onward, ending at _CalcLineRightEdge. The rule at
                        // 200 closes the measurement-time column.
                        _OffSetItemX = 134;//測定平均値の列幅は121
                        for (cnt2 = 0; cnt2 <= _ValidDataCount; cnt2++)
                        {
                            _OffSetItemX += ItemLength;
                            e.Graphics.DrawLine(_DrawPen, PrintStartX + _OffSetItemX, _DrawStartY, PrintStartX + _OffSetItemX, PrintMainY);
                        }
                        break;
                    }
                    // The start time is left-aligned 3 units in. The measurement time is
                    // right-aligned at 190, inside the column that ends at 200.
                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.StatisticsData[_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, PrintStartX + 3, PrintMainY, _FormatLeft);
                    e.Graphics.DrawString(StringAdapter.TimeSpanToStringHHMMSSFFF(_PeriodStatistics.StatisticsData[_DataCount].MeasTime), _PrintFont, Brushes.Black, PrintStartX + 190, PrintMainY, _FormatRight);
                    // Values are right-aligned at 189 + 66 = 255, then 321, 387 and so on, 11
                    // units left of each column's right rule.
                    _OffSetItemX = 189;//＋１カウント
                    for (cntValidData = 0; cntValidData <= _ValidDataCount - 1; cntValidData++)//演算項目数分
                    {
                        _OffSetItemX += ItemLength;//演算項目サイズ分＋
                        PrintTextValue = StringAdapter.MeasDataToString(_PeriodStatistics.StatisticsData[_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[cntValidData].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString())));
                        e.Graphics.DrawString(PrintTextValue, _PrintFont, Brushes.Black, PrintStartX + _OffSetItemX, PrintMainY, _FormatRight);
                    }
                    // Advancing the field-level cursor here lets the next page event resume on the
                    // following row.
                    _DataCount += 1;
                    PrintMainY += OffsetYHeight;//演算データＹ位置＋１行
                }
                // Counted only on pages that drew a data block, so the "- N -" drawn below
                // reflects data pages.
                _PrintPage += 1;
            }
            #endregion
            //印刷ページ番号（- N -）
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + e.MarginBounds.Width / 2, e.MarginBounds.Bottom - 12, _FormatCenter);
            #region ページのデータ印刷の終了
            // If rows remain, another page is requested for the same section. Otherwise the
            // section ends: the chart flag and cursor are reset and the next section is chosen.
            if (_PeriodStatistics.StatisticsData.Count > _DataCount)//指定したデータ数になるまで・・・
            {
                //印刷の継続が有りにする
                e.HasMorePages = true;
            }
            else
            {
                //新規によるＧＲＡＰＨ印刷をＯＮ
                this._PrintGraph = true;
                //演算データ数を初期化
                _DataCount = 0;

                // The unit advances first (Lv to Lva). Only when the units are used up does the
                // channel advance, so with X|Z and Lv|Lva selected the order is X/Lv, X/Lva, Z/Lv,
                // Z/Lva.
                this._PrintLvLva = this.PrintNextLvLva(this._PrintLvLva);
                //Ｖ軸が終了して、Ａを印刷する必要がなくなったか？
                if (this._PrintLvLva == VM55LvLva.Non)
                {
                    //ＸＹＺを印刷する必要があるか？
                    this._Channel = this.PrintNextChannel(this._Channel);
                    //すでにＸＹＺは印刷が終了したか？
                    if (this._Channel == VibrationChannel.Non)
                    {
                        //印刷が終了
                        e.HasMorePages = false;
                    }
                    else
                    {
                        // Another channel is pending. PrintStartLvLva below restarts that channel
                        // from its first selected unit.
                        e.HasMorePages = true;
                    }
                    //振動加速度スタート単位を算出する
                    this.PrintStartLvLva();
                }
                else
                {
                    //印刷継続が有りＯＮ
                    e.HasMorePages = true;
                }
            }
            #endregion
        }
        #endregion
        #region periodAverage印刷フレームイベントメソッド
        /// <summary>
        /// periodAverage印刷フレームイベントメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void pdPeriod_AverageValue(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Draws one page of the period average table. Once all averages are printed and space
            // allows, it also draws the time-zone summary box. The section advances only after
            // that summary has been drawn.
            int PrintMainY, PrintStartX;
            string PrintTextValue;
            int cntValidData, cnt2, cntTime;
            PrintMainY = e.MarginBounds.Top;
            PrintStartX = e.MarginBounds.Left;
            LdnDisplay = false;

            int TimeZoneDataCount;
            int OffsetLength;
            int lineCount;
            // The summary rule width, the number of summary rows and the number of summary column
            // rules start from the average table's width, the time-zone count and the valid item
            // count.
            OffsetLength = _AvgLineRightEdge;
            TimeZoneDataCount = _PeriodStatistics.TimeZoneData.Count;
            lineCount = _ValidDataCount;
            if (LdnDisplay == true)
            {
                OffsetLength = _AvgLineRightEdge + ItemLength;
                TimeZoneDataCount = TimeZoneDataCount + 1;
                lineCount = lineCount + 1;
            }

            //ヘッダの印刷
            PrintPeriodHeader(PrintMainY, PrintStartX, Properties.Resources.PrintHeaderPeriodAverage, _Channel, e);

            //ヘッダの印刷範囲分オフセットする
            PrintMainY += PrintHeader;

            // Same block structure as the measured-value page, but only a start-time column comes
            // before the items.
            if (_PeriodStatistics.StatisticsAverage.Count != _DataCount)
            {
                //印刷のためにグラフを出力した場合
                if (_PrintGraph == true)
                {
                    _PrintGraph = false;
                    _CalcAvg = false;//演算ＡＶＧ初期化
                    DrawChartGraph(e, ref PrintMainY, PrintStartX, _Channel, _PrintLvLva);
                    //演算データ数分・・・
                    for (cntValidData = 0; cntValidData <= _ValidDataCount - 1; cntValidData++)
                    {
                        // _CalcAvg becomes true if any of the first _ValidDataCount display
                        // entries is an LN1 to LN5 item with DataValid set. It is decided once per
                        // section, on the page that draws the chart.
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[cntValidData].DataIndex)
                        {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[cntValidData].DataValid == true)
                                {
                                    _CalcAvg = true;
                                }
                                break;
                        }
                    }
                }

                e.Graphics.DrawString(Properties.Resources.HeaderAverageValue, _PrintFont, Brushes.Black, PrintStartX, PrintMainY, _FormatLeft);
                PrintMainY += OffsetYHeight;
                e.Graphics.DrawString(Properties.Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, PrintStartX + 61, PrintMainY, _FormatCenter);
                // Label centers fall at 97 + 66 = 163, then 229 and so on, for the columns bounded
                // by the rules at 128, 194 and onward.
                _OffSetItemX = 97;//＋１カウント
                for (cntValidData = 0; cntValidData <= _ValidDataCount - 1; cntValidData++)//演算項目数分
                {
                    _OffSetItemX += ItemLength;//演算項目サイズ分＋
                    PrintTextValue = StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[cntValidData].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString()));
                    e.Graphics.DrawString(PrintTextValue, _PrintFont, Brushes.Black, PrintStartX + _OffSetItemX, PrintMainY, _FormatCenter);
                }
                // The average table's rules end at _AvgLineRightEdge rather than
                // _CalcLineRightEdge.
                e.Graphics.DrawLine(_DrawPen, PrintStartX, PrintMainY - OffsetYHeight, PrintStartX + _AvgLineRightEdge, PrintMainY - OffsetYHeight);//減算＋横線
                _DrawStartY = PrintMainY - OffsetYHeight;//罫線描画開始Ｙ座標を見出し最上端にＹ座標セット
                PrintMainY += OffsetYHeight;//設定データの描画Ｙ座標点
                while (true)//「繰り返す」
                {
                    System.Windows.Forms.Application.DoEvents();
                    // Same rule-then-fit test as the measured-value loop: stop when the averages
                    // are done or another row would crowd the page number.
                    e.Graphics.DrawLine(_DrawPen, PrintStartX, PrintMainY - OffsetYHeight, PrintStartX + _AvgLineRightEdge, PrintMainY - OffsetYHeight);
                    //データ終了
                    if (_PeriodStatistics.StatisticsAverage.Count == _DataCount || (PrintMainY + OffsetYHeight + 12 + (int)_PrintFont.Size) > e.MarginBounds.Bottom)
                    {
                        PrintMainY -= OffsetYHeight;
                        e.Graphics.DrawLine(_DrawPen, PrintStartX, _DrawStartY, PrintStartX, PrintMainY);
                        // Rules start at 62 + 66 = 128, which closes the start-time column, and
                        // run up to _AvgLineRightEdge.
                        _OffSetItemX = 62;
                        for (cnt2 = 0; cnt2 <= _ValidDataCount; cnt2++)
                        {
                            _OffSetItemX += ItemLength;
                            e.Graphics.DrawLine(_DrawPen, PrintStartX + _OffSetItemX, _DrawStartY, PrintStartX + _OffSetItemX, PrintMainY);
                        }
                        break;
                    }
                    //演算結果データ（日付時分）
                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.StatisticsAverage[_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, PrintStartX + 3, PrintMainY, _FormatLeft);
                    // Values are right-aligned at 118 + 66 = 184, then 250 and so on, 10 units
                    // left of each column rule.
                    _OffSetItemX = 118;//＋１カウント
                    for (cntValidData = 0; cntValidData <= _ValidDataCount - 1; cntValidData++)//演算項目数分
                    {
                        _OffSetItemX += ItemLength;//演算項目サイズ分＋
                        PrintTextValue = StringAdapter.MeasDataToString(_PeriodStatistics.StatisticsAverage[_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[cntValidData].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString())));
                        e.Graphics.DrawString(PrintTextValue, _PrintFont, Brushes.Black, PrintStartX + _OffSetItemX, PrintMainY, _FormatRight);//材値
                    }
                    _DataCount += 1;
                    PrintMainY += OffsetYHeight;//演算データＹ位置＋１行
                }
                _PrintPage += 1;
            }

            //印刷ページ番号（- N -）
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + e.MarginBounds.Width / 2, e.MarginBounds.Bottom - 12, _FormatCenter);

            // If averages remain, only another page is requested. The summary waits until the last
            // average row has been printed.
            if (_PeriodStatistics.StatisticsAverage.Count > _DataCount)//指定したデータ数になるまで・・・
            {
                e.HasMorePages = true;
            }
            else
            {
                //頁が残り無し
                //印刷のため時間帯間隔及び最大最小ＢＯＸを印刷する為スペースを空ける。
                if (PrintMainY + 75 + 12 + (int)_PrintFont.Size < e.MarginBounds.Bottom)
                {
                    // The summary is drawn only when 75 units plus the page-number band fit below
                    // the table. Otherwise HasMorePages is set and nothing advances. On that next
                    // page _DataCount already equals Count, so the data block and its page
                    // increment are skipped and the summary follows the header directly. Here the
                    // summary starts after a 30-unit gap.
                    PrintMainY += 30;
                    if (_CalcAvg == true)
                    {
                        e.Graphics.DrawString(Properties.Resources.HeaderTimeZoneAverageShort + Properties.Resources.HeaderLeqAverage, _PrintFont, Brushes.Black, PrintStartX, PrintMainY, _FormatLeft);
                    }
                    else
                    {
                        e.Graphics.DrawString(Properties.Resources.HeaderTimeZoneAverageShort, _PrintFont, Brushes.Black, PrintStartX, PrintMainY, _FormatLeft);
                    }
                    // The rule runs along the bottom of the summary title, because the title text
                    // ends at this Y.
                    e.Graphics.DrawLine(_DrawPen, PrintStartX, PrintMainY, PrintStartX + OffsetLength, PrintMainY);
                    PrintMainY += OffsetYHeight;

                    // The time-zone column label is centered at 60. The item labels reuse the
                    // average table's centers.
                    e.Graphics.DrawString(Properties.Resources.HeaderTimeZoneShort, _PrintFont, Brushes.Black, PrintStartX + 60, PrintMainY, _FormatCenter);
                    _OffSetItemX = 97;//＋１カウント
                    for (cnt2 = 0; cnt2 <= _ValidDataCount - 1; cnt2++)//演算項目数分
                    {
                        _OffSetItemX += ItemLength;//演算項目サイズ分＋
                        // LN1 to LN5 labels get a leading "*"; every other item prints its plain
                        // label.
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[cnt2].DataIndex)
                        {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                PrintTextValue = "*" + StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[cnt2].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString()));
                                break;
                            default:
                                PrintTextValue = StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[cnt2].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString()));
                                break;
                        }
                        e.Graphics.DrawString(PrintTextValue, _PrintFont, Brushes.Black, PrintStartX + _OffSetItemX, PrintMainY, _FormatCenter);
                    }

                    e.Graphics.DrawLine(_DrawPen, PrintStartX, PrintMainY, PrintStartX + OffsetLength, PrintMainY);
                    // Vertical rules start at the title rule, one row above the heading row.
                    _DrawStartY = PrintMainY - OffsetYHeight;
                    PrintMainY += OffsetYHeight;

                    // One row per time zone. Each is labeled with its start and end hour through
                    // BaseTimeFormat, and a rule is drawn along its bottom.
                    for (cntTime = 0; cntTime <= TimeZoneDataCount - 1; cntTime++)
                    {
                        if (cntTime < _PeriodStatistics.TimeZoneData.Count)
                        {
                            e.Graphics.DrawString(StringAdapter.BaseTimeFormat(_PeriodStatistics.TimeZoneData[cntTime].StartHour, _PeriodStatistics.TimeZoneData[cntTime].EndHour), _PrintFont, Brushes.Black, PrintStartX + 60, PrintMainY, _FormatCenter);
                            _OffSetItemX = 118;//＋１カウント
                            for (cntValidData = 0; cntValidData <= _ValidDataCount - 1; cntValidData++)//演算項目数分
                            {
                                _OffSetItemX += ItemLength;//演算項目サイズ分＋
                                PrintTextValue = StringAdapter.MeasDataToString(_PeriodStatistics.TimeZoneData[cntTime].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[cntValidData].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString())));
                                e.Graphics.DrawString(PrintTextValue, _PrintFont, Brushes.Black, PrintStartX + _OffSetItemX, PrintMainY, _FormatRight);//値
                            }
                        }

                        e.Graphics.DrawLine(_DrawPen, PrintStartX, PrintMainY, PrintStartX + OffsetLength, PrintMainY);
                        PrintMainY += OffsetYHeight;//センター値描画Ｙ座標点
                    }
                    // Left border from the title rule down to the last row's rule, which lies at
                    // PrintMainY - 15 after the loop's final step.
                    e.Graphics.DrawLine(_DrawPen, PrintStartX, _DrawStartY, PrintStartX, PrintMainY - OffsetYHeight);
                    //印刷
                    _OffSetItemX = 62;//＋１カウント

                    // Draws lineCount + 1 rules at 128, 194 and onward, matching the average
                    // table's columns.
                    for (cnt2 = 0; cnt2 <= lineCount; cnt2++)//演算項目数分
                    {
                        _OffSetItemX += ItemLength;
                        e.Graphics.DrawLine(_DrawPen, PrintStartX + _OffSetItemX, _DrawStartY, PrintStartX + _OffSetItemX, PrintMainY - OffsetYHeight);
                    }

                    //新規によるＧＲＡＰＨ印刷をＯＮ
                    this._PrintGraph = true;
                    //演算データ数を初期化
                    _DataCount = 0;

                    // Same unit-then-channel advance as in pdPeriod_CalcValue, reached only once
                    // the summary is on paper.
                    this._PrintLvLva = this.PrintNextLvLva(this._PrintLvLva);
                    //Ｖ軸が終了して、Ａを印刷する必要がなくなったか？
                    if (this._PrintLvLva == VM55LvLva.Non)
                    {
                        //ＸＹＺを印刷する必要があるか？
                        this._Channel = PrintNextChannel(this._Channel);
                        //すでにＸＹＺは印刷が終了したか？
                        if (this._Channel == VibrationChannel.Non)
                        {
                            //印刷が終了
                            e.HasMorePages = false;
                        }
                        else
                        {
                            e.HasMorePages = true;
                        }
                        //振動加速度スタート単位を算出する
                        this.PrintStartLvLva();
                    }
                    else
                    {
                        //印刷継続が有りＯＮ
                        e.HasMorePages = true;
                    }
                }
                else
                {
                    // There was no room for the summary. Another page is requested with the
                    // section state unchanged, so the summary is tried again there.
                    e.HasMorePages = true;
                }
            }
        }
        #endregion
        #region ヘッダ印刷メソッド
        /// <summary>
        /// periodヘッダ印刷メソッド
        /// </summary>
        /// <param name="offsetY">Ｙ座標値</param>
        /// <param name="offsetX">Ｘ座標値</param>
        /// <param name="TitleName">タイトル名称</param>
        /// <param name="Channel">チャンネル名称</param>
        /// <param name="e"></param>
        private void PrintPeriodHeader(int offsetY, int offsetX, string TitleName, VibrationChannel Channel, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Draws the twelve-line header. It starts with the title plus channel suffix and the
            // print time flush with the right margin. Then come label/value pairs, where each
            // label ends at its X and its value starts 2 units to the right.
            string PrintTextValue;
            PrintTextValue = TitleName + TitleChStr(Channel);
            e.Graphics.DrawString(PrintTextValue, _PrintFont, Brushes.Black, offsetX, offsetY + HeaderOffsetY[0], _FormatLeft);
            // The current time is read for every page, so the printed time can differ from page to
            // page.
            e.Graphics.DrawString(Properties.Resources.PrintHeaderPrintDateTime + " " + StringAdapter.DateTimeToString(System.DateTime.Now, true), _PrintFont, Brushes.Black, e.MarginBounds.Right, offsetY + HeaderOffsetY[0], _FormatRight);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderProjectName, _PrintFont, Brushes.Black, offsetX + 100, offsetY + HeaderOffsetY[1], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProject.ProjectName, _PrintFont, Brushes.Black, offsetX + 102, offsetY + HeaderOffsetY[1], _FormatLeft);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderFileName, _PrintFont, Brushes.Black, offsetX + 100, offsetY + HeaderOffsetY[2], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.StoreFileName, _PrintFont, Brushes.Black, offsetX + 102, offsetY + HeaderOffsetY[2], _FormatLeft);
            // Range line: the selected start date at 102, a dash at 216 and the selected end date
            // at 226.
            e.Graphics.DrawString(Properties.Resources.PrintHeaderRange, _PrintFont, Brushes.Black, offsetX + 100, offsetY + HeaderOffsetY[3], _FormatRight);
            //演算データからの測定期間
            e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.SelectStartDate, true), _PrintFont, Brushes.Black, offsetX + 102, offsetY + HeaderOffsetY[3], _FormatLeft);
            e.Graphics.DrawString("-", _PrintFont, Brushes.Black, offsetX + 216, offsetY + HeaderOffsetY[3], _FormatLeft);
            e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.SelectEndDate, true), _PrintFont, Brushes.Black, offsetX + 226, offsetY + HeaderOffsetY[3], _FormatLeft);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderMachineType, _PrintFont, Brushes.Black, offsetX + 142, offsetY + HeaderOffsetY[4], _FormatRight);
            e.Graphics.DrawString(StringAdapter.MachineTypeToStr(_AS60ConversionProjectItem.Data.InformationData.MachineName), _PrintFont, Brushes.Black, offsetX + 144, offsetY + HeaderOffsetY[4], _FormatLeft);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderSerialNo, _PrintFont, Brushes.Black, offsetX + 296, offsetY + HeaderOffsetY[4], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.SerialNumber, _PrintFont, Brushes.Black, offsetX + 298, offsetY + HeaderOffsetY[4], _FormatLeft);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderMachineID, _PrintFont, Brushes.Black, offsetX + 450, offsetY + HeaderOffsetY[4], _FormatRight);
            // MachineID must parse as an int, or int.Parse throws FormatException out of the page
            // handler. The parsed value is padded to four digits, so "7" prints as "0007".
            e.Graphics.DrawString(string.Format("{0:0000}", int.Parse(_AS60ConversionProjectItem.Data.InformationData.MachineID)), _PrintFont, Brushes.Black, offsetX + 452, offsetY + HeaderOffsetY[4], _FormatLeft);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderStoreMode, _PrintFont, Brushes.Black, offsetX + 604, offsetY + HeaderOffsetY[4], _FormatRight);
            // The measurement mode is turned into display text by
            // Common.StoreMeasurementModeToVM55.
            PrintTextValue = Common.StoreMeasurementModeToVM55(_AS60ConversionProjectItem.Data.InformationData.MeasurementMode);
            e.Graphics.DrawString(PrintTextValue, _PrintFont, Brushes.Black, offsetX + 606, offsetY + HeaderOffsetY[4], _FormatLeft);

            e.Graphics.DrawString(Properties.Resources.PrintHeaderMeasTime, _PrintFont, Brushes.Black, offsetX + 142, offsetY + HeaderOffsetY[5], _FormatRight);
            string timeSetting;
            //測定記録時刻を取得
            if (_AS60ConversionProjectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
            {
                //測定記録モードが定常時はタイマー設定なし
                timeSetting = "-";
            }
            else
            {
                // Outside Leq mode the stored timer setting is shown; Leq mode prints "-".
                timeSetting = _AS60ConversionProjectItem.Data.InformationData.TimeSetting;
            }
            // Printed under the measurement-time label on the second information line.
            e.Graphics.DrawString(timeSetting, _PrintFont, Brushes.Black, offsetX + 144, offsetY + HeaderOffsetY[5], _FormatLeft);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderSamplingCycleVM55, _PrintFont, Brushes.Black, offsetX + 296, offsetY + HeaderOffsetY[5], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.SamplingCycle, _PrintFont, Brushes.Black, offsetX + 298, offsetY + HeaderOffsetY[5], _FormatLeft);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderIntervalTime, _PrintFont, Brushes.Black, offsetX + 450, offsetY + HeaderOffsetY[5], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.IntervalTime, _PrintFont, Brushes.Black, offsetX + 452, offsetY + HeaderOffsetY[5], _FormatLeft);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderDBStandard, _PrintFont, Brushes.Black, offsetX + 604, offsetY + HeaderOffsetY[5], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.DBStandard, _PrintFont, Brushes.Black, offsetX + 606, offsetY + HeaderOffsetY[5], _FormatLeft);

            // Memo captions come from CommonDef.GetMemoName with indexes 0 to 2. Each is followed
            // by its memo text on the next header line.
            e.Graphics.DrawString(CommonDef.GetMemoName(0, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[6], _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo1, _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[7], _FormatLeft);
            e.Graphics.DrawString(CommonDef.GetMemoName(1, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[8], _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo2, _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[9], _FormatLeft);
            e.Graphics.DrawString(CommonDef.GetMemoName(2, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[10], _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo3, _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[11], _FormatLeft);
        }
        #endregion

        #region dailyValue印刷フレームイベントメソッド
        /// <summary>
        /// dailyValue印刷フレームイベントメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void pdDaily_CalcValue(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Draws one page of the measured-value table for the current day, channel and unit.
            // The layout matches pdPeriod_CalcValue, but the rows come from
            // StatisticsData[_DateIndex].
            int PrintMainY = 0, PrintStartX = 0;

            // Adding to 0 leaves the margin's top-left corner as the start point, as in the period
            // handlers.
            PrintMainY += e.MarginBounds.Top;
            PrintStartX += e.MarginBounds.Left;

            //ヘッダの印刷
            PrintDailyHeader(PrintMainY, PrintStartX, Properties.Resources.PrintHeaderDailyValue, _Channel, e);

            //ヘッダの印刷範囲分オフセットする
            PrintMainY += PrintHeader;

            string PrintTextValue;
            int cnt, cnt2, cnt3;
            #region データの印刷
            // _DateIndex must name an existing day. A day with an empty list draws only the header
            // and page number before its section closes.
            if (_DailyStatisticsData.StatisticsData[_DateIndex].Count != _DataCount)//指定したデータ数になるまで・・・
            {
                if (_PrintGraph == true)
                {
                    _PrintGraph = false;
                    _CalcAvg = false;//演算ＡＶＧ初期化
                    DrawChartGraph(e, ref PrintMainY, PrintStartX, _Channel, _PrintLvLva);
                }
                e.Graphics.DrawString(Properties.Resources.HeaderMeasValue, _PrintFont, Brushes.Black, PrintStartX, PrintMainY, _FormatLeft);
                PrintMainY += OffsetYHeight;
                e.Graphics.DrawString(Properties.Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, PrintStartX + 61, PrintMainY, _FormatCenter);
                e.Graphics.DrawString(Properties.Resources.HeaderTimeSetting, _PrintFont, Brushes.Black, PrintStartX + 160, PrintMainY, _FormatCenter);

                // Same heading centers as the period table: 233, 299 and onward.
                _OffSetItemX = 167;//＋１カウント
                for (cnt = 0; cnt <= _ValidDataCount - 1; cnt++)//演算項目数分
                {
                    _OffSetItemX += ItemLength;//演算項目サイズ分＋
                    PrintTextValue = StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[cnt].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString()));
                    e.Graphics.DrawString(PrintTextValue, _PrintFont, Brushes.Black, PrintStartX + _OffSetItemX, PrintMainY, _FormatCenter);
                }

                e.Graphics.DrawLine(_DrawPen, PrintStartX, PrintMainY - OffsetYHeight, PrintStartX + _CalcLineRightEdge, PrintMainY - OffsetYHeight); //減算＋横線
                _DrawStartY = PrintMainY - OffsetYHeight;
                PrintMainY += OffsetYHeight;
                _OffSetItemX = 0;
                //このままだと列の罫線が幅が半分はみ出してしまう幅をデバイス長さに修正
                while (true)//「繰り返す」
                {
                    System.Windows.Forms.Application.DoEvents();
                    // The same fit test as the period loop follows: stop when the day's rows are
                    // done, or when one more row, 12 units and the font size would pass the bottom
                    // margin.
                    e.Graphics.DrawLine(_DrawPen, PrintStartX, PrintMainY - OffsetYHeight, PrintStartX + _CalcLineRightEdge, PrintMainY - OffsetYHeight);
                    //データ終了
                    if (_DailyStatisticsData.StatisticsData[_DateIndex].Count == _DataCount || (PrintMainY + OffsetYHeight + 12 + (int)_PrintFont.Size) > e.MarginBounds.Bottom)
                    {
                        // Instead of moving PrintMainY back first, this branch ends the rules
                        // directly at PrintMainY - 15, the bottom rule.
                        e.Graphics.DrawLine(_DrawPen, PrintStartX, _DrawStartY, PrintStartX, PrintMainY - OffsetYHeight);

                        e.Graphics.DrawLine(_DrawPen, PrintStartX + 121, _DrawStartY, PrintStartX + 121, PrintMainY - OffsetYHeight);
                        _OffSetItemX = 134;//測定平均値の列幅は121
                        for (cnt2 = 0; cnt2 <= _ValidDataCount; cnt2++)
                        {
                            _OffSetItemX += ItemLength;
                            e.Graphics.DrawLine(_DrawPen, PrintStartX + _OffSetItemX, _DrawStartY, PrintStartX + _OffSetItemX, PrintMainY - OffsetYHeight);
                        }
                        break;
                    }
                    // Reads the row at the shared cursor from the current day's list.
                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, PrintStartX + 3, PrintMainY, _FormatLeft);
                    e.Graphics.DrawString(StringAdapter.TimeSpanToStringHHMMSSFFF(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].MeasTime), _PrintFont, Brushes.Black, PrintStartX + 190, PrintMainY, _FormatRight);
                    // Values are right-aligned at 255, 321 and onward, matching the period layout.
                    _OffSetItemX = 189;//＋１カウント
                    for (cnt3 = 0; cnt3 <= _ValidDataCount - 1; cnt3++)//演算項目数分
                    {
                        _OffSetItemX += ItemLength;//演算項目サイズ分＋
                        PrintTextValue = StringAdapter.MeasDataToString(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[cnt3].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString())));
                        e.Graphics.DrawString(PrintTextValue, _PrintFont, Brushes.Black, PrintStartX + _OffSetItemX, PrintMainY, _FormatRight);
                    }

                    _DataCount += 1;
                    PrintMainY += OffsetYHeight;//演算データＹ位置＋１行
                }
                _PrintPage += 1;
            }
            #endregion
            //印刷ページ番号（- N -）
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + e.MarginBounds.Width / 2, e.MarginBounds.Bottom - 12, _FormatCenter);
            #region ページのデータ印刷の終了
            // Rows left for this day and section mean only another page is requested.
            if (_DailyStatisticsData.StatisticsData[_DateIndex].Count > _DataCount)//指定したデータ数になるまで・・・
            {
                //印刷の継続が有りにする
                e.HasMorePages = true;
            }
            else
            {
                //新規によるＧＲＡＰＨ印刷をＯＮ
                this._PrintGraph = true;
                //演算データ数を初期化
                _DataCount = 0;

                // The unit advances first. The channel advances only after Lva or a lone unit has
                // been printed.
                this._PrintLvLva = this.PrintNextLvLva(this._PrintLvLva);
                //Ｖ軸が終了して、Ａを印刷する必要がなくなったか？
                if (this._PrintLvLva == VM55LvLva.Non)
                {
                    //ＸＹＺを印刷する必要があるか？
                    this._Channel = this.PrintNextChannel(this._Channel);
                    //すでにＸＹＺは印刷が終了したか？
                    if (this._Channel == VibrationChannel.Non)
                    {
                        // Every channel is done for this day. If another day exists, the report
                        // moves to it, restarts page numbering at 0, and selects the first channel
                        // again; PrintStartLvLva then resets the unit. On the last day the job
                        // ends.
                        if (_DailyStatisticsData.StatisticsData.Count - 1 > _DateIndex)
                        {
                            //印刷が終了以外の場合は次のページ
                            e.HasMorePages = true;
                            //開始日付データを更新
                            _DateIndex += 1;

                            //演算結果データ数カウンタを初期化
                            _PrintPage = 0;
                            //振動加速度スタートチャネルを算出する
                            this.PrintStartChannel();
                        }
                        else
                        {
                            //印刷を終了
                            e.HasMorePages = false;
                        }
                    }
                    else
                    {
                        // Another channel remains for this day. The unit is reset just below.
                        e.HasMorePages = true;
                    }
                    //振動加速度スタート単位を算出する
                    this.PrintStartLvLva();
                }
                else
                {
                    //印刷継続が有りＯＮ
                    e.HasMorePages = true;
                }
            }
            #endregion
        }
        #endregion
        #region dailyAverage印刷フレームイベントメソッド
        /// <summary>
        /// dailyAverage印刷フレームイベントメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void pdDaily_AverageValue(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Draws one page of the current day's average table and, when it fits, that day's
            // time-zone summary. It follows pdPeriod_AverageValue, using day-indexed lists and
            // adding a day advance.
            int PrintMainY, PrintStartX;
            int cntValue, cnt2, cnt3, cntTime;
            string PrintTextValue;
            PrintMainY = 0;
            PrintStartX = 0;
            LdnDisplay = false;
            int TimeZoneDataCount;
            int OffsetLength;
            int lineCount;
            OffsetLength = _AvgLineRightEdge;
            // The summary row count comes from the current day's time-zone list.
            TimeZoneDataCount = _DailyStatisticsData.TimeZoneData[_DateIndex].Count;
            lineCount = _ValidDataCount;
            if (LdnDisplay == true)
            {
                OffsetLength = _AvgLineRightEdge + ItemLength;
                TimeZoneDataCount = TimeZoneDataCount + 1;
                lineCount = lineCount + 1;
            }

            PrintMainY += e.MarginBounds.Top;
            PrintStartX += e.MarginBounds.Left;
            //ヘッダの印刷
            PrintDailyHeader(PrintMainY, PrintStartX, Properties.Resources.PrintHeaderDailyAverage, _Channel, e);

            //ヘッダの印刷範囲分オフセットする
            PrintMainY += PrintHeader;

            // The average data block runs only while unprinted averages remain for this day.
            if (_DailyStatisticsData.StatisticsAverage[_DateIndex].Count != _DataCount)
            {
                //印刷のためにグラフを出力した場合
                if (_PrintGraph == true)
                {
                    _PrintGraph = false;
                    _CalcAvg = false;//演算ＡＶＧ初期化

                    // The chart group index includes _DateIndex, so each day prints its own chart.
                    DrawChartGraph(e, ref PrintMainY, PrintStartX, _Channel, _PrintLvLva);
                    //演算データ数分・・・
                    for (cnt2 = 0; cnt2 <= _ValidDataCount - 1; cnt2++)
                    {
                        // _CalcAvg is decided here once per section, from the same LN1 to LN5 test
                        // used in the period average page.
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[cnt2].DataIndex)
                        {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[cnt2].DataValid == true)
                                {
                                    _CalcAvg = true;
                                }
                                break;
                        }
                    }
                }

                e.Graphics.DrawString(Properties.Resources.HeaderAverageValue, _PrintFont, Brushes.Black, PrintStartX, PrintMainY, _FormatLeft);
                PrintMainY += OffsetYHeight;
                e.Graphics.DrawString(Properties.Resources.HeaderStartDateTime, _PrintFont, Brushes.Black, PrintStartX + 61, PrintMainY, _FormatCenter);
                // Label centers start at 163, as in the period average table.
                _OffSetItemX = 97;//＋１カウント
                for (cnt3 = 0; cnt3 <= _ValidDataCount - 1; cnt3++)//演算項目数分
                {
                    _OffSetItemX += ItemLength;//演算項目サイズ分＋
                    PrintTextValue = StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[cnt3].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString()));
                    e.Graphics.DrawString(PrintTextValue, _PrintFont, Brushes.Black, PrintStartX + _OffSetItemX, PrintMainY, _FormatCenter);
                }
                // The top rule's Y is stored in _DrawStartY for the vertical rules.
                e.Graphics.DrawLine(_DrawPen, PrintStartX, PrintMainY - OffsetYHeight, PrintStartX + _AvgLineRightEdge, PrintMainY - OffsetYHeight);//減算＋横線
                _DrawStartY = PrintMainY - OffsetYHeight;//罫線描画開始Ｙ座標を見出し最上端にＹ座標セット
                PrintMainY += OffsetYHeight;//設定データの描画Ｙ座標点
                while (true)//「繰り返す」
                {
                    System.Windows.Forms.Application.DoEvents();
                    // Same rule-then-fit test as the other row loops.
                    e.Graphics.DrawLine(_DrawPen, PrintStartX, PrintMainY - OffsetYHeight, PrintStartX + _AvgLineRightEdge, PrintMainY - OffsetYHeight);
                    //データ終了
                    if (_DailyStatisticsData.StatisticsAverage[_DateIndex].Count == _DataCount || (PrintMainY + OffsetYHeight + 12 + (int)_PrintFont.Size) > e.MarginBounds.Bottom)
                    {
                        PrintMainY -= OffsetYHeight;
                        e.Graphics.DrawLine(_DrawPen, PrintStartX, _DrawStartY, PrintStartX, PrintMainY);

                        // Column rules start at 128 and end at _AvgLineRightEdge.
                        _OffSetItemX = 62;
                        for (cnt2 = 0; cnt2 <= _ValidDataCount; cnt2++)
                        {
                            _OffSetItemX += ItemLength;
                            e.Graphics.DrawLine(_DrawPen, PrintStartX + _OffSetItemX, _DrawStartY, PrintStartX + _OffSetItemX, PrintMainY);
                        }
                        break;
                    }
                    //演算結果データ（日付時分）
                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsAverage[_DateIndex][_DataCount].EventDateTime, true), _PrintFont, Brushes.Black, PrintStartX + 3, PrintMainY, _FormatLeft);
                    // Values are right-aligned at 184, 250 and onward.
                    _OffSetItemX = 118;//＋１カウント
                    for (cntValue = 0; cntValue <= _ValidDataCount - 1; cntValue++)//演算項目数分
                    {
                        _OffSetItemX += ItemLength;//演算項目サイズ分＋
                        PrintTextValue = StringAdapter.MeasDataToString(_DailyStatisticsData.StatisticsAverage[_DateIndex][_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[cntValue].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString())));
                        e.Graphics.DrawString(PrintTextValue, _PrintFont, Brushes.Black, PrintStartX + _OffSetItemX, PrintMainY, _FormatRight);//材値

                    }
                    _DataCount += 1;
                    PrintMainY += OffsetYHeight;//演算データＹ位置＋１行
                }
                _PrintPage += 1;
            }

            //印刷ページ番号（- N -）
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, Brushes.Black, e.MarginBounds.Left + e.MarginBounds.Width / 2, e.MarginBounds.Bottom - 12, _FormatCenter);

            // If averages remain for this day, another page follows.
            if (_DailyStatisticsData.StatisticsAverage[_DateIndex].Count > _DataCount)//指定したデータ数になるまで・・・
            {
                e.HasMorePages = true;
            }
            else//ページのデータ印刷の終了
            {
                // Continues only while _DateIndex still names a day in StatisticsAverage;
                // otherwise the job ends below.
                if (_DailyStatisticsData.StatisticsAverage.Count - 1 >= _DateIndex)//印刷データ継続があるとき
                {

                    //頁が残り無し
                    //印刷のため時間帯間隔及び最大最小ＢＯＸを印刷する為スペースを空ける。
                    if (PrintMainY + 75 + 12 + (int)_PrintFont.Size < e.MarginBounds.Bottom)//印刷が収まる場合
                    {
                        // The summary fit test (75 units plus the page-number band) has passed;
                        // leave a 30-unit gap before the title.
                        PrintMainY += 30;
                        if (_CalcAvg == true)
                        {
                            e.Graphics.DrawString(Properties.Resources.HeaderTimeZoneAverageShort + Properties.Resources.HeaderLeqAverage, _PrintFont, Brushes.Black, PrintStartX, PrintMainY, _FormatLeft);
                        }
                        else
                        {
                            e.Graphics.DrawString(Properties.Resources.HeaderTimeZoneAverageShort, _PrintFont, Brushes.Black, PrintStartX, PrintMainY, _FormatLeft);
                        }
                        // The title rule lies along the bottom of the title text.
                        e.Graphics.DrawLine(_DrawPen, PrintStartX, PrintMainY, PrintStartX + OffsetLength, PrintMainY);
                        PrintMainY += OffsetYHeight;

                        e.Graphics.DrawString(Properties.Resources.HeaderTimeZoneShort, _PrintFont, Brushes.Black, PrintStartX + 60, PrintMainY, _FormatCenter);
                        // Summary labels reuse the average table's centers, starting at 163.
                        _OffSetItemX = 97;//＋１カウント

                        for (cnt2 = 0; cnt2 <= _ValidDataCount - 1; cnt2++)//演算項目数分
                        {
                            _OffSetItemX += ItemLength;//演算項目サイズ分＋
                            switch (_AS60ConversionProjectItem.Report.ReportDisplay[cnt2].DataIndex)
                            {
                                case DataKind.LN1:
                                case DataKind.LN2:
                                case DataKind.LN3:
                                case DataKind.LN4:
                                case DataKind.LN5:
                                    PrintTextValue = "*" + StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[cnt2].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString()));
                                    break;
                                default:
                                    PrintTextValue = StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[cnt2].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString()));
                                    break;
                            }
                            e.Graphics.DrawString(PrintTextValue, _PrintFont, Brushes.Black, PrintStartX + _OffSetItemX, PrintMainY, _FormatCenter);
                        }

                        if (LdnDisplay == true)
                        {
                            _OffSetItemX += ItemLength;//演算項目サイズ分＋
                            e.Graphics.DrawString(_Channel + " " + _DailyStatisticsData.TimeZoneData[0].LdenName + "(" + _PrintLvLva + ")", _PrintFont, Brushes.Black, PrintStartX + _OffSetItemX, PrintMainY, _FormatCenter);
                        }

                        e.Graphics.DrawLine(_DrawPen, PrintStartX, PrintMainY, PrintStartX + OffsetLength, PrintMainY);
                        // Vertical rules start at the title rule, one row above the labels.
                        _DrawStartY = PrintMainY - OffsetYHeight;
                        PrintMainY += OffsetYHeight;

                        // One row per time zone of the current day, each closed by a rule at its
                        // own Y.
                        for (cntTime = 0; cntTime <= TimeZoneDataCount - 1; cntTime++)
                        {
                            if (cntTime < _DailyStatisticsData.TimeZoneData[_DateIndex].Count)
                            {
                                // Hours come from the current day's time zone at position cntTime.
                                e.Graphics.DrawString(StringAdapter.BaseTimeFormat(_DailyStatisticsData.TimeZoneData[_DateIndex][cntTime].StartHour, _DailyStatisticsData.TimeZoneData[_DateIndex][cntTime].EndHour), _PrintFont, Brushes.Black, PrintStartX + 60, PrintMainY, _FormatCenter);
                                _OffSetItemX = 118;//＋１カウント
                                for (cnt3 = 0; cnt3 <= _ValidDataCount - 1; cnt3++)//演算項目数分
                                {
                                    _OffSetItemX += ItemLength;//演算項目サイズ分＋
                                    PrintTextValue = StringAdapter.MeasDataToString(_DailyStatisticsData.TimeZoneData[_DateIndex][cntTime].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[cnt3].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString())));
                                    e.Graphics.DrawString(PrintTextValue, _PrintFont, Brushes.Black, PrintStartX + _OffSetItemX, PrintMainY, _FormatRight);//値
                                }
                            }
                            else
                            {
                                if (LdnDisplay == true)
                                {
                                    _OffSetItemX += ItemLength;//演算項目サイズ分＋

                                    float Lden;
                                    Lden = GetChannelLden(_DateIndex, _Channel, _PrintLvLva);
                                    e.Graphics.DrawString(StringAdapter.MeasDataToString(Lden), _PrintFont, Brushes.Black, PrintStartX + _OffSetItemX, PrintMainY, _FormatRight);
                                }
                            }

                            e.Graphics.DrawLine(_DrawPen, PrintStartX, PrintMainY, PrintStartX + OffsetLength, PrintMainY);
                            PrintMainY += OffsetYHeight;//センター値描画Ｙ座標点
                        }
                        // Left border from the title rule down to the last row's rule.
                        e.Graphics.DrawLine(_DrawPen, PrintStartX, _DrawStartY, PrintStartX, PrintMainY - OffsetYHeight);
                        //印刷
                        _OffSetItemX = 62;//＋１カウント

                        // Column rules at 128, 194 and onward, lineCount + 1 of them.
                        for (cntValue = 0; cntValue <= lineCount; cntValue++)//演算項目数分
                        {
                            _OffSetItemX += ItemLength;
                            e.Graphics.DrawLine(_DrawPen, PrintStartX + _OffSetItemX, _DrawStartY, PrintStartX + _OffSetItemX, PrintMainY - OffsetYHeight);
                        }

                        //新規によるＧＲＡＰＨ印刷をＯＮ
                        this._PrintGraph = true;
                        //演算データ数を初期化
                        _DataCount = 0;

                        // The section is finished and the unit advances. Only after the units run
                        // out does the channel, and then the day, move on.
                        this._PrintLvLva = this.PrintNextLvLva(this._PrintLvLva);
                        //Ｖ軸が終了して、Ａを印刷する必要がなくなったか？
                        if (this._PrintLvLva == VM55LvLva.Non)
                        {
                            //ＸＹＺを印刷する必要があるか？
                            this._Channel = this.PrintNextChannel(this._Channel);
                            //すでにＸＹＺは印刷が終了したか？
                            if (this._Channel == VibrationChannel.Non)
                            {
                                // When _DateIndex equals Count - 1 this was the last day and
                                // printing stops. Otherwise the report moves to the next day with
                                // page numbers restarted and the first selected channel.
                                if (_DailyStatisticsData.StatisticsAverage.Count - 1 == _DateIndex)
                                {
                                    //印刷が終了
                                    e.HasMorePages = false;
                                }
                                else
                                {
                                    //印刷が終了以外の場合は次のページ
                                    e.HasMorePages = true;
                                    //開始日付データを更新
                                    _DateIndex += 1;

                                    //演算結果データ数カウンタを初期化
                                    _PrintPage = 0;
                                    //振動加速度スタートチャネルを算出する
                                    this.PrintStartChannel();
                                   
                                }
                            }
                            else
                            {
                                // Another channel remains on this day.
                                e.HasMorePages = true;
                            }
                            //振動加速度スタート単位を算出する
                            this.PrintStartLvLva();
                        }
                        else
                        {
                            //印刷継続が有りＯＮ
                            e.HasMorePages = true;
                        }
                    }//印刷が収まらない場合サマリー印刷分で、コントローラーで判定できる。
                    else
                    {
                        // The summary did not fit. The section state is left as is, so the next
                        // page, with no data rows left, draws the summary under the header.
                        e.HasMorePages = true;
                    }
                }
                else
                {
                    // _DateIndex lies past the last day, so the job ends.
                    e.HasMorePages = false;
                }

            }

        }
        #endregion
        #region ヘッダ印刷メソッド
        /// <summary>
        /// dailyヘッダ印刷メソッド
        /// </summary>
        /// <param name="offsetY">Ｙ座標値</param>
        /// <param name="offsetX">Ｘ座標値</param>
        /// <param name="TitleName">タイトル名称</param>
        /// <param name="Channel">チャンネル名称</param>
        /// <param name="e"></param>
        private void PrintDailyHeader(int offsetY, int offsetX, string TitleName, VibrationChannel Channel, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Same header layout as PrintPeriodHeader. Only the range line is built differently.
            string PrintTextValue;
            PrintTextValue = TitleName + TitleChStr(Channel);
            e.Graphics.DrawString(PrintTextValue, _PrintFont, Brushes.Black, offsetX, offsetY + HeaderOffsetY[0], _FormatLeft);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderPrintDateTime + " " + StringAdapter.DateTimeToString(System.DateTime.Now, true), _PrintFont, Brushes.Black, e.MarginBounds.Right, offsetY + HeaderOffsetY[0], _FormatRight);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderProjectName, _PrintFont, Brushes.Black, offsetX + 100, offsetY + HeaderOffsetY[1], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProject.ProjectName, _PrintFont, Brushes.Black, offsetX + 102, offsetY + HeaderOffsetY[1], _FormatLeft);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderFileName, _PrintFont, Brushes.Black, offsetX + 100, offsetY + HeaderOffsetY[2], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.StoreFileName, _PrintFont, Brushes.Black, offsetX + 102, offsetY + HeaderOffsetY[2], _FormatLeft);
            // The range covers one day, from the day's DailyDate to DailyDate plus one day. Both
            // dates are read from StatisticsData, even on average pages.
            e.Graphics.DrawString(Properties.Resources.PrintHeaderRange, _PrintFont, Brushes.Black, offsetX + 100, offsetY + HeaderOffsetY[3], _FormatRight);
            //演算データからの測定期間
            e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsData[_DateIndex].DailyDate, true), _PrintFont, Brushes.Black, offsetX + 102, offsetY + HeaderOffsetY[3], _FormatLeft);
            e.Graphics.DrawString("-", _PrintFont, Brushes.Black, offsetX + 216, offsetY + HeaderOffsetY[3], _FormatLeft);
            e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsData[_DateIndex].DailyDate.AddDays(1), true), _PrintFont, Brushes.Black, offsetX + 226, offsetY + HeaderOffsetY[3], _FormatLeft);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderMachineType, _PrintFont, Brushes.Black, offsetX + 142, offsetY + HeaderOffsetY[4], _FormatRight);
            e.Graphics.DrawString(StringAdapter.MachineTypeToStr(_AS60ConversionProjectItem.Data.InformationData.MachineName), _PrintFont, Brushes.Black, offsetX + 144, offsetY + HeaderOffsetY[4], _FormatLeft);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderSerialNo, _PrintFont, Brushes.Black, offsetX + 296, offsetY + HeaderOffsetY[4], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.SerialNumber, _PrintFont, Brushes.Black, offsetX + 298, offsetY + HeaderOffsetY[4], _FormatLeft);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderMachineID, _PrintFont, Brushes.Black, offsetX + 450, offsetY + HeaderOffsetY[4], _FormatRight);
            e.Graphics.DrawString(string.Format("{0:0000}", int.Parse(_AS60ConversionProjectItem.Data.InformationData.MachineID)), _PrintFont, Brushes.Black, offsetX + 452, offsetY + HeaderOffsetY[4], _FormatLeft);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderStoreMode, _PrintFont, Brushes.Black, offsetX + 604, offsetY + HeaderOffsetY[4], _FormatRight);
            PrintTextValue = Common.StoreMeasurementModeToVM55(_AS60ConversionProjectItem.Data.InformationData.MeasurementMode);
            e.Graphics.DrawString(PrintTextValue, _PrintFont, Brushes.Black, offsetX + 606, offsetY + HeaderOffsetY[4], _FormatLeft);

            e.Graphics.DrawString(Properties.Resources.PrintHeaderMeasTime, _PrintFont, Brushes.Black, offsetX + 142, offsetY + HeaderOffsetY[5], _FormatRight);
            string timeSetting;
            //測定記録時刻を取得
            if (_AS60ConversionProjectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
            {
                //測定記録モードが定常時はタイマー設定なし
                timeSetting = "-";
            }
            else
            {
                // Outside Leq mode, the stored timer setting is printed.
                timeSetting = _AS60ConversionProjectItem.Data.InformationData.TimeSetting;
            }
            e.Graphics.DrawString(timeSetting, _PrintFont, Brushes.Black, offsetX + 144, offsetY + HeaderOffsetY[5], _FormatLeft);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderSamplingCycleVM55, _PrintFont, Brushes.Black, offsetX + 296, offsetY + HeaderOffsetY[5], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.SamplingCycle, _PrintFont, Brushes.Black, offsetX + 298, offsetY + HeaderOffsetY[5], _FormatLeft);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderIntervalTime, _PrintFont, Brushes.Black, offsetX + 450, offsetY + HeaderOffsetY[5], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.IntervalTime, _PrintFont, Brushes.Black, offsetX + 452, offsetY + HeaderOffsetY[5], _FormatLeft);
            e.Graphics.DrawString(Properties.Resources.PrintHeaderDBStandard, _PrintFont, Brushes.Black, offsetX + 604, offsetY + HeaderOffsetY[5], _FormatRight);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.DBStandard, _PrintFont, Brushes.Black, offsetX + 606, offsetY + HeaderOffsetY[5], _FormatLeft);

            e.Graphics.DrawString(CommonDef.GetMemoName(0, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[6], _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo1, _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[7], _FormatLeft);
            e.Graphics.DrawString(CommonDef.GetMemoName(1, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[8], _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo2, _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[9], _FormatLeft);
            e.Graphics.DrawString(CommonDef.GetMemoName(2, false), _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[10], _FormatLeft);
            e.Graphics.DrawString(_AS60ConversionProjectItem.Data.InformationData.Memo3, _PrintFont, Brushes.Black, offsetX + 20, offsetY + HeaderOffsetY[11], _FormatLeft);
        }
        #endregion
        #region 印刷初期設定メソッド
        /// <summary>
        /// 印刷初期設定を行う。
        /// </summary>
        private void PrintDefaultSetting()
        {
            //頁のマージン設定（上下、左右）
            _PrintDocument.DefaultPageSettings.Margins.Top = PrintPerPageDataCount; //上端距離[0.01インチ単位]
            // All four margins take the same value, 50 hundredths of an inch. Each handler's
            // MarginBounds is the page minus these margins.
            _PrintDocument.DefaultPageSettings.Margins.Left = PrintPerPageDataCount; //左端距離[0.01インチ単位]
            _PrintDocument.DefaultPageSettings.Margins.Bottom = PrintPerPageDataCount; //下端距離[0.01インチ単位]
            _PrintDocument.DefaultPageSettings.Margins.Right = PrintPerPageDataCount; //右端距離[0.01インチ単位]
            //横印刷flag初期設定
            _PrintDocument.DefaultPageSettings.Landscape = false;
        }
        #endregion
        #region 初期化メソッド
        /// <summary>
        /// 印刷初期設定
        /// </summary>
        private void Init()
        {
            //生成
            _PrintDocument = new System.Drawing.Printing.PrintDocument();
            // Placeholder data objects; the project is created for ApplicationType.Report.
            _PeriodStatistics = new PeriodStatistics();
            _DailyStatisticsData = new DailyStatisticsData();
            _AS60ConversionProjectItem = new AS60ConversionProjectItem();
            _AS60ConversionProject = new AS60ConversionProject(ApplicationType.Report);
            //初期化
            _PrintFont = new Font("ＭＳ ゴシック", 8);//印刷文字種類設定
            _DataCount = 0;
            _PrintPage = 0;
            _FormatLeft = new StringFormat();
            _FormatCenter = new StringFormat();
            _FormatRight = new StringFormat();
            _DrawPen = new Pen(Color.Black, 1.0f);

            // Near, Center and Far set the horizontal anchor at the given X: left text starts
            // there, centered text is centered on it, right text ends there. Vertically, all three
            // end at the given Y.
            _FormatLeft.Alignment = StringAlignment.Near;
            _FormatLeft.LineAlignment = StringAlignment.Far;
            _FormatCenter.Alignment = StringAlignment.Center;
            _FormatCenter.LineAlignment = StringAlignment.Far;
            _FormatRight.Alignment = StringAlignment.Far;
            _FormatRight.LineAlignment = StringAlignment.Far;
        }
        #endregion

        #region グラフ用メソッド
        /// <summary>
        /// ＴＣｈａｒｔグラフを描画する。
        /// </summary>
        /// <param name="e"></param>
        /// <param name="offSetY"></param>
        /// <param name="offSetX"></param>
        /// <param name="channel"></param>
        /// <param name="freq"></param>
        private void DrawChartGraph(System.Drawing.Printing.PrintPageEventArgs e, ref int offSetY, int offSetX, VibrationChannel channel, VM55LvLva freq)
        {
            //グラフ番号＝日付インデックス＊６＋チャネル（Ｘ：０、Ｙ：２、Ｚ：４）＋（Ｌｖ：０、Ｌｖａ：１）
            int RecordingGroup;
            // Charts are grouped six per day: _DateIndex 1, channel Y and unit Lva give 6 + 3 = 9.
            // Period reports always use 0 to 5. _ChartList must contain the computed key, or its
            // indexer throws KeyNotFoundException.
            RecordingGroup = _DateIndex * 6;
            // A channel other than X, Y or Z leaves the index at the day's base value.
            switch (channel)
            {
                case VibrationChannel.X:
                    // Any unit other than Lv, including Non, takes the Lva slot.
                    if (freq == VM55LvLva.Lv)
                    {
                        // X with Lv keeps the day's base offset.
                        RecordingGroup = RecordingGroup;
                    }
                    else
                    {
                        RecordingGroup = RecordingGroup + 1;
                    }
                    break;
                case VibrationChannel.Y:
                    if (freq == VM55LvLva.Lv)
                    {
                        RecordingGroup = RecordingGroup + 2;
                    }
                    else
                    {
                        RecordingGroup = RecordingGroup + 3;
                    }
                    break;
                case VibrationChannel.Z:
                    if (freq == VM55LvLva.Lv)
                    {
                        RecordingGroup = RecordingGroup + 4;
                    }
                    else
                    {
                        RecordingGroup = RecordingGroup + 5;
                    }
                    break;
            }
            //グラフの先頭ツール（ColorLine）を取得
            // Tools[0] of the chart must be a ColorLine, or this cast throws InvalidCastException.
            // The line is switched off and the chart refreshed so that the marker is not drawn on
            // paper.
            Steema.TeeChart.Tools.ColorLine colorLine = (Steema.TeeChart.Tools.ColorLine)_ChartList[RecordingGroup].Tools[0];
            colorLine.Active = false;
            // Refresh makes the chart redraw with the line hidden before Chart.Draw renders it
            // onto the page.
            _ChartList[RecordingGroup].Refresh();

            // The chart spans the full margin width at the chart control's minimum height,
            // starting at the current Y.
            System.Drawing.Rectangle destRecting = new Rectangle();
            destRecting.X = offSetX;
            destRecting.Y = offSetY;
            destRecting.Width = e.MarginBounds.Width;
            destRecting.Height = _ChartList[RecordingGroup].MinimumSize.Height;
            _ChartList[RecordingGroup].Chart.Draw(e.Graphics, destRecting);
            // The "dB" unit caption is drawn over the chart's top-left corner.
            e.Graphics.DrawString("dB", _PrintFont, Brushes.Black, offSetX + 6, offSetY + 12, _FormatLeft);
            // The caller's Y moves past the chart plus a 30-unit gap, so a chart height of 300
            // puts the table caption 330 lower.
            offSetY += destRecting.Height + 30;

            // Restores the line and refreshes again so the on-screen chart shows it.
            colorLine.Active = true;
            _ChartList[RecordingGroup].Refresh();

        }

        #endregion

        #region プロパティ
        /// <summary>
        /// 印刷ドキュメント
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Printing.PrintDocument PrintDocument
        {
            // Returns the document created in Init, unless the setter has replaced it.
            get { return _PrintDocument; }
            // A document assigned here does not receive the margins or portrait setting from
            // PrintDefaultSetting.
            set { this._PrintDocument = value; }
        }

        #endregion

        #region 印刷の準備をする
        /// <summary>
        /// 印刷ドキュメントを作成するためのインスタンス値を渡す
        /// </summary>
        /// <param name="periodStatistics"></param>
        /// <param name="aS60ConversionProject"></param>
        /// <param name="aS60ConversionProjectItem"></param>
        /// <param name="aS60VibrationChannel"></param>
        /// <param name="aS60LvLva"></param>
        /// <param name="chart"></param>
        public void SetPeriodData(PeriodStatistics periodStatistics, AS60ConversionProject aS60ConversionProject, AS60ConversionProjectItem aS60ConversionProjectItem, VibrationChannel aS60VibrationChannel, VM55LvLva aS60LvLva, Dictionary<int, TChart> chart)
        {
            // Resets paging so a new job starts at the first row, page 0 and day 0.
            this._DataCount = 0;
            this._PrintPage = 0;

            this._DateIndex = 0;//ＡＳ６０日数計算用ＤａｔｅＩｎｄｅｘ初期化

            this._PeriodStatistics = periodStatistics;
            // Cleared so that only the pdPeriod_ handlers can be used with this data; a pdDaily_
            // handler would throw NullReferenceException on the day lists.
            this._DailyStatisticsData = null;

            this._AS60ConversionProject = aS60ConversionProject;
            this._AS60ConversionProjectItem = aS60ConversionProjectItem;
            //新規によるＧＲＡＰＨ印刷をＯＮ
            this._PrintGraph = true;
            //ＴＣｈａｒｔリスト用初期化
            _ChartList.Clear();
            // Copies the caller's charts under keys 0 to Count - 1. The caller's dictionary must
            // use exactly those keys, or its indexer throws KeyNotFoundException.
            for (short RecordingGroup = 0; RecordingGroup < chart.Count; RecordingGroup++)
            {
                this._ChartList.Add(RecordingGroup, chart[RecordingGroup]);
            }

            // SetLineRightEdge depends on the count computed here, so these two calls must stay in
            // this order.
            SetValidDataCount();
            SetLineRightEdge();

            // The selection flags must be stored before PrintStartChannel and PrintStartLvLva read
            // them.
            this._VibrationChannel = aS60VibrationChannel;
            //振動加速度スタートチャネルを算出する
            PrintStartChannel();

            this._VM55LvLva = aS60LvLva;
            //振動加速度スタート単位を算出する
            PrintStartLvLva();
        }

        /// <summary>
        /// Daily counterpart of SetPeriodData, with the same resets and setup. It keeps the day
        /// lists and clears _PeriodStatistics, so only the pdDaily_ handlers apply afterwards.
        /// </summary>
        public void SetDailyData(DailyStatisticsData dailyStatisticsData, AS60ConversionProject aS60ConversionProject, AS60ConversionProjectItem aS60ConversionProjectItem, VibrationChannel aS60VibrationChannel, VM55LvLva aS60LvLva, Dictionary<int, TChart> chart)
        {
            this._DataCount = 0;
            this._PrintPage = 0;

            this._DateIndex = 0;//ＡＳ６０日数計算用ＤａｔｅＩｎｄｅｘ初期化

            this._PeriodStatistics = null;
            this._DailyStatisticsData = dailyStatisticsData;

            this._AS60ConversionProject = aS60ConversionProject;
            this._AS60ConversionProjectItem = aS60ConversionProjectItem;
            //新規によるＧＲＡＰＨ印刷をＯＮ
            this._PrintGraph = true;
            //ＴＣｈａｒｔリスト用初期化
            _ChartList.Clear();
            // Same key rule as in SetPeriodData: the caller's charts must be keyed 0 to Count - 1.
            for (int RecordingGroup = 0; RecordingGroup <= chart.Count - 1; RecordingGroup++)
            {

                this._ChartList.Add(RecordingGroup, chart[RecordingGroup]);
            }

            SetValidDataCount();
            SetLineRightEdge();

            this._VibrationChannel = aS60VibrationChannel;
            //振動加速度スタートチャネルを算出する
            PrintStartChannel();

            this._VM55LvLva = aS60LvLva;
            //振動加速度スタート単位を算出する
            PrintStartLvLva();
        }
        /// <summary>
        /// 演算結果データに値がある項目をピックアップしてロイド数をセットする
        /// </summary>
        private void SetValidDataCount()
        {
            // Counts every ReportDisplay entry with DataValid set. With no valid entries, the
            // tables keep only their time columns.
            this._ValidDataCount = 0;
            //演算データ項目数分
            for (int MeasData = 0; MeasData <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; MeasData++)
            {
                //データにある項目のみをロイドする。
                if (_AS60ConversionProjectItem.Report.ReportDisplay[MeasData].DataValid == true)
                {
                    this._ValidDataCount += 1;//演算データ項目がバリッドなら加算
                }
            }
        }
        /// <summary>
        /// 罫線の右端座標を計段結果日付以降に出力する列幅の右端座標
        /// </summary>
        private void SetLineRightEdge()
        {
            // Each loop runs _ValidDataCount + 1 times: one step per item plus one for the column
            // that the first rule at base + 66 closes. Three valid items give 134 + 4 × 66 = 398.
            this._CalcLineRightEdge = 134;//演算結果日付以降に出力する列幅の右端座標
            for (int MeasDataCount = 0; MeasDataCount <= this._ValidDataCount; MeasDataCount++)
            {
                _CalcLineRightEdge = _CalcLineRightEdge + ItemLength;
            }
            // The average table has no measurement-time column, so its base is 62 and its first
            // rule, at 128, closes the start-time column. Three items give 62 + 4 × 66 = 326.
            this._AvgLineRightEdge = 62;//日付時分以降に出力するAVGの右端座標
            for (int MeasDataCount = 0; MeasDataCount <= this._ValidDataCount; MeasDataCount++)
            {
                _AvgLineRightEdge = _AvgLineRightEdge + ItemLength;
            }
        }
        #endregion
        #region プライベートメソッド
        /// <summary>
        /// 印刷チャネル名称取得
        /// </summary>
        /// <returns></returns>
        string ItemChStr(VibrationChannel channel)
        {
            // Returns the channel letter in parentheses, such as "(Y)". Any other value, including
            // Non, gives "(X)".
            string strCh;
            switch (channel)
            {
                case VibrationChannel.X:
                    strCh = "(" + PrintChannel_X + ")";
                    break;
                case VibrationChannel.Y:
                    strCh = "(" + PrintChannel_Y + ")";
                    break;
                case VibrationChannel.Z:
                    strCh = "(" + PrintChannel_Z + ")";
                    break;
                default:
                    strCh = "(" + PrintChannel_X + ")";
                    break;

            }
            return strCh;
        }

        /// <summary>
        /// 印刷チャネル名称取得
        /// </summary>
        /// <returns></returns>
        string TitleChStr(VibrationChannel channel)
        {
            // Builds the title suffix, such as " ch:Z". Values other than X, Y and Z fall back to
            // X.
            string strCh;
            switch (channel)
            {
                case VibrationChannel.X:
                    strCh = " " + PrintHeaderChannel + PrintChannel_X;
                    break;
                case VibrationChannel.Y:
                    strCh = " " + PrintHeaderChannel + PrintChannel_Y;
                    break;
                case VibrationChannel.Z:
                    strCh = " " + PrintHeaderChannel + PrintChannel_Z;
                    break;
                default:
                    strCh = " " + PrintHeaderChannel + PrintChannel_X;
                    break;

            }
            return strCh;
        }

        /// <summary>
        /// Ldenデータから対象の値を取得
        /// </summary>
        /// <param name="dateidx"></param>
        /// <param name="channel"></param>
        /// <param name="lvlva"></param>
        /// <returns></returns>
        private float GetChannelLden(int dateidx, VibrationChannel channel, VM55LvLva lvlva)
        {
            // Returned unchanged when lvlva has neither the Lv nor the Lva bit set.
            float Lden = float.MinValue;

            // Flags are tested X, then Y, and otherwise Z, so a combined value resolves to its
            // first set channel. The six LdenVibration entries are read in the same X, Y, Z and
            // Lv, Lva order as the chart offsets in DrawChartGraph.
            if ((channel & VibrationChannel.X) == VibrationChannel.X)
            {
                // Lv takes precedence over Lva when both bits are set.
                if ((lvlva & VM55LvLva.Lv) == VM55LvLva.Lv)
                {
                    Lden = _DailyStatisticsData.TimeZoneData[dateidx].LdenVibration[0];
                }
                else if ((lvlva & VM55LvLva.Lva) == VM55LvLva.Lva)
                {
                    Lden = _DailyStatisticsData.TimeZoneData[dateidx].LdenVibration[1];
                }
            }
            else if ((channel & VibrationChannel.Y) == VibrationChannel.Y)
            {
                if ((lvlva & VM55LvLva.Lv) == VM55LvLva.Lv)
                {
                    Lden = _DailyStatisticsData.TimeZoneData[dateidx].LdenVibration[2];
                }
                else if ((lvlva & VM55LvLva.Lva) == VM55LvLva.Lva)
                {
                    Lden = _DailyStatisticsData.TimeZoneData[dateidx].LdenVibration[3];
                }
            }
            else
            {
                if ((lvlva & VM55LvLva.Lv) == VM55LvLva.Lv)
                {
                    Lden = _DailyStatisticsData.TimeZoneData[dateidx].LdenVibration[4];
                }
                else if ((lvlva & VM55LvLva.Lva) == VM55LvLva.Lva)
                {
                    Lden = _DailyStatisticsData.TimeZoneData[dateidx].LdenVibration[5];
                }
            }

            return Lden;
        }

        /// <summary>
        /// 開始チャネルを取得
        /// </summary>
        private void PrintStartChannel()
        {
            // Picks the first selected channel in X, Y, Z order. If neither X nor Y is selected,
            // it falls back to Z whether or not Z is set.
            if ((this._VibrationChannel & VibrationChannel.X) == VibrationChannel.X)
            {
                this._Channel = VibrationChannel.X;
            }
            else if ((this._VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
            {
                this._Channel = VibrationChannel.Y;
            }
            else
            {
                this._Channel = VibrationChannel.Z;
            }
        }

        /// <summary>
        /// 開始動作単位を取得
        /// </summary>
        private void PrintStartLvLva()
        {
            // Lv if selected, else Lva, else Non. With Non, a section still prints once, and
            // PrintNextLvLva then returns Non, so each channel gets a single section.
            if ((this._VM55LvLva & VM55LvLva.Lv) == VM55LvLva.Lv)
            {
                this._PrintLvLva = VM55LvLva.Lv;
            }
            else if ((this._VM55LvLva & VM55LvLva.Lva) == VM55LvLva.Lva)
            {
                this._PrintLvLva = VM55LvLva.Lva;
            }
            else
            {
                this._PrintLvLva = VM55LvLva.Non;
            }
        }

        /// <summary>
        /// 印刷を行うチャネルを取得する
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        private VibrationChannel PrintNextChannel(VibrationChannel channel)
        {
            // Returns the next selected channel after the given one, or Non when none follows; Z
            // and any other input return Non. With Y|Z selected, Y leads to Z and Z leads to Non.
            VibrationChannel nextChannel;
            switch (channel)
            {
                case VibrationChannel.X:
                    if ((this._VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                    {
                        nextChannel = VibrationChannel.Y;
                    }
                    else if ((this._VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                    {
                        nextChannel = VibrationChannel.Z;
                    }
                    else
                    {
                        nextChannel = VibrationChannel.Non;
                    }
                    break;
                case VibrationChannel.Y:
                    if ((this._VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                    {
                        nextChannel = VibrationChannel.Z;
                    }
                    else
                    {
                        nextChannel = VibrationChannel.Non;
                    }
                    break;
                default:
                    nextChannel = VibrationChannel.Non;
                    break;
            }
            return nextChannel;
        }

        /// <summary>
        /// 印刷を行う動作単位を取得
        /// </summary>
        /// <param name="freq"></param>
        /// <returns></returns>
        private VM55LvLva PrintNextLvLva(VM55LvLva freq)
        {
            // Only Lv can be followed, and only by Lva when Lva is selected. Lva and Non map to
            // Non, which ends the current channel's units.
            VM55LvLva nextFreq = VM55LvLva.Non;
            switch (freq)
            {
                case VM55LvLva.Lv:
                    if ((this._VM55LvLva & VM55LvLva.Lva) == VM55LvLva.Lva)
                    {
                        nextFreq = VM55LvLva.Lva;
                    }
                    else
                    {
                        nextFreq = VM55LvLva.Non;
                    }
                    break;
            }
            return nextFreq;
        }
        #endregion
    }
}
