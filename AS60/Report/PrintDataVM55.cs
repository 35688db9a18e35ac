/*
 * Lays out and prints VM55 vibration reports, one page per PrintPage callback, for either a period
 * statistics set or a per-day statistics set. SetPeriodData or SetDailyData loads the data, the
 * chart dictionary and the selected channel and Lv/Lva flags, then counts the displayed items and
 * fixes the table widths. One of the four page handlers then draws each page, keeping its progress
 * in shared fields: current channel, current Lv/Lva, next row index, page number and, for daily
 * data, the day index. Each section prints a header block, a chart and a bordered value table
 * split over as many pages as needed. Sections advance Lv then Lva within a channel and X, Y, Z
 * across channels, setting HasMorePages until every selection is done.
 */
namespace Drameza.ELVERIX.AS60.Report {
    
    
    /// <summary>
    /// One instance holds the state of a single print job; SetPeriodData or SetDailyData has to run
    /// before a page handler, because the handlers index the loaded lists, report items and charts
    /// directly.
    /// </summary>
    public class PrintDataVM55 {
        
        /// <summary>
        /// Document whose default margins and orientation are set in the constructor through
        /// PrintDefaultSetting.
        /// </summary>
        private System.Drawing.Printing.PrintDocument _PrintDocument;
        
        /// <summary>
        /// Data source for the two pdPeriod handlers; SetDailyData sets it to null, so after that
        /// call only the daily handlers have data to read.
        /// </summary>
        private Drameza.ELVERIX.AS60.DataProcess.PeriodStatistics _PeriodStatistics;
        
        /// <summary>
        /// Data source for the two pdDaily handlers, holding one list per day; SetPeriodData sets
        /// it to null.
        /// </summary>
        private Drameza.ELVERIX.AS60.DataProcess.DailyStatisticsData _DailyStatisticsData;
        
        private Drameza.ELVERIX.AS60.DataProcess.AS60ConversionProjectItem _AS60ConversionProjectItem;
        
        private Drameza.ELVERIX.AS60.DataProcess.AS60ConversionProject _AS60ConversionProject;
        
        /// <summary>
        /// Zero-based index of the day being printed in the daily lists; it also selects the block
        /// of six charts in DrawChartGraph. The period handlers leave it at the 0 set by
        /// SetPeriodData.
        /// </summary>
        private int _DateIndex;
        
        /// <summary>
        /// Index of the next row to print in the current list. It grows as rows are drawn, carries
        /// over between pages of the same section, and returns to 0 when a handler moves on to the
        /// next Lv/Lva, channel or day.
        /// </summary>
        private int _DataCount;
        
        /// <summary>
        /// Page number shown in the footer. It is incremented before the footer on each page that
        /// prints rows, so the first table page shows 1; the daily handlers reset it to 0 when they
        /// move to the next day.
        /// </summary>
        private int _PrintPage;
        
        /// <summary>
        /// Set when any displayed column is an LN1..LN5 item with DataValid; in the average
        /// handlers it picks the longer title of the time-zone table.
        /// </summary>
        private bool _CalcAvg;
        
        /// <summary>
        /// Number of ReportDisplay entries with DataValid set. Every table prints one column for
        /// each of the first _ValidDataCount entries of ReportDisplay, in list order.
        /// </summary>
        private int _ValidDataCount;
        
        /// <summary>
        /// Right end, measured from the left margin, of the horizontal rules in the measured-value
        /// tables: 134 + (_ValidDataCount + 1) * 66, e.g. 398 for three columns.
        /// </summary>
        private int _CalcLineRightEdge;
        
        /// <summary>
        /// Right end of the horizontal rules in the average tables, built the same way from 62: 62
        /// + (_ValidDataCount + 1) * 66, e.g. 326 for three columns.
        /// </summary>
        private int _AvgLineRightEdge;
        
        /// <summary>
        /// Y of the rule above the label row of the table being drawn; the closing vertical rules
        /// run from here down to the last row rule.
        /// </summary>
        private int _DrawStartY;
        
        /// <summary>
        /// Scratch x offset from the left margin. Each loop reloads it with a base value and adds
        /// ItemLength before every column, so column k sits at base + 66 * (k + 1).
        /// </summary>
        private int _OffSetItemX;
        
        /// <summary>
        /// Channel of the section now printing; it becomes VibrationChannel.Non after the last
        /// selected channel, and that is what ends the job.
        /// </summary>
        private VibrationChannel _Channel;
        
        /// <summary>
        /// Lv or Lva of the section now printing; it becomes Non once both selected values are done
        /// for the current channel.
        /// </summary>
        private VM55LvLva _PrintLvLva;
        
        /// <summary>
        /// All three formats set LineAlignment to Far, so the y given to DrawString is the bottom
        /// of the text: a row drawn at offsetY fills the 15 units above it.
        /// </summary>
        private System.Drawing.StringFormat _FormatLeft;
        
        private System.Drawing.StringFormat _FormatCenter;
        
        private System.Drawing.StringFormat _FormatRight;
        
        /// <summary>
        /// Font used for all text; its Size also enters every bottom-of-page check.
        /// </summary>
        private System.Drawing.Font _PrintFont;
        
        private System.Drawing.Pen _DrawPen;
        
        /// <summary>
        /// Own copy of the chart dictionary handed to SetPeriodData or SetDailyData, keyed 0 to
        /// Count-1; DrawChartGraph picks from it by day, channel and Lv/Lva.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, Steema.TeeChart.TChart> _ChartList = new System.Collections.Generic.Dictionary<int, Steema.TeeChart.TChart>();
        
        /// <summary>
        /// True when the next page that prints rows starts a new section and must draw the chart
        /// first. It is cleared once the chart is drawn and set again when a section ends.
        /// </summary>
        private bool _PrintGraph = true;
        
        /// <summary>
        /// PrintDefaultSetting assigns this value, 50, to each of the four default page margins.
        /// </summary>
        public const int PrintPerPageDataCount = 50;
        
        public const int PrintAlarmDataCount = 500;
        
        /// <summary>
        /// Both header methods also use this value as index 10 into HeaderOffsetY, which places the
        /// third memo caption at 230.
        /// </summary>
        public const int PrintAlarmPageCount = 10;
        
        /// <summary>
        /// Height reserved for the header block. The handlers add it to the top margin before the
        /// chart or table, which puts them just below the last header row at 250.
        /// </summary>
        private const int PrintHeader = 265;
        
        /// <summary>
        /// Height of one table row and the step between stacked lines of text.
        /// </summary>
        private const int OffsetYHeight = 15;
        
        /// <summary>
        /// Width of one data column; every column position and table width is a base offset plus
        /// multiples of this.
        /// </summary>
        private const int ItemLength = 66;
        
        /// <summary>
        /// TitleChStr joins a space, this prefix and one of the letters below into the title
        /// suffix, e.g. " ch:Y".
        /// </summary>
        private const string PrintHeaderChannel = "ch:";

        private const string PrintChannel_X = "X";

        private const string PrintChannel_Y = "Y";

        private const string PrintChannel_Z = "Z";

        /// <summary>
        /// When true, the average handlers add one column and one row to the time-zone table for
        /// the Lden value; both handlers assign false to it on entry.
        /// </summary>
        private bool LdnDisplay;
        
        /// <summary>
        /// Offsets below the top margin for the header rows: title at 0, project at 30, file at 50,
        /// range at 70, machine data at 110 and 130, then memo captions and memo texts alternating
        /// from 150 to 250.
        /// </summary>
        private int[] HeaderOffsetY = new int[] {
                0, 
                30, 
                50, 
                70, 
                110, 
                130, 
                150, 
                170, 
                190, 
                210, 
                230, 
                250}
        ;
        
        /// <summary>
        /// Flag set of the channels chosen for printing; PrintStartChannel and PrintNextChannel
        /// walk it in X, Y, Z order.
        /// </summary>
        private VibrationChannel _VibrationChannel;
        
        /// <summary>
        /// Flag set of the chosen Lv/Lva values; PrintStartLvLva and PrintNextLvLva walk it Lv
        /// first, then Lva.
        /// </summary>
        private VM55LvLva _VM55LvLva;
        
        /// <summary>
        /// Init must run first because it creates the PrintDocument whose margins are set next. In
        /// the reverse order PrintDefaultSetting would dereference a null document.
        /// </summary>
        public PrintDataVM55() {
            Init();
            PrintDefaultSetting();
        }

        /// <summary>
        /// 定時レポート計測値の印刷
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        public void pdPeriod_CalcValue(object sender, System.Drawing.Printing.PrintPageEventArgs e) {
            // Draws one page of the period measured-value report. The first page of a section gets
            // header, chart and table; later pages get the header and as many further rows as fit.
            // When the current list is exhausted, it advances the Lv/Lva or channel and tells the
            // print loop whether another page follows.
            int offsetY = 0;
            int offsetX = 0;
            string str_temp = "";
            int cntX = 0;
            int cntY = 0;
            int cntA = 0;
            // Everything below works in margin coordinates; all x values are offsets from
            // MarginBounds.Left.
            offsetY = e.MarginBounds.Top;
            offsetX = e.MarginBounds.Left;
            // The header is drawn on every page, including pages that print no rows.
            this.PrintPeriodHeader(offsetY, offsetX, Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderPeriodValue, this._Channel, e);
            offsetY += PrintHeader;
            // When every row of this list has been printed already, or the list is empty, the
            // table is skipped. No rows are drawn, the page number is not incremented, and the
            // footer shows the unchanged number.
            if (this._PeriodStatistics.StatisticsData.Count != this._DataCount) {
                // Only the first page of a section carries the chart; clearing _PrintGraph keeps
                // continuation pages from drawing it again. DrawChartGraph moves offsetY below the
                // chart.
                if (this._PrintGraph) {
                    this._PrintGraph = false;
                    this._CalcAvg = false;
                    this.DrawChartGraph(e, ref offsetY, offsetX, this._Channel, this._PrintLvLva);
                }
                // Table caption, then the label row: start time over the date column, time setting
                // over the second column, then one label per displayed item.
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderMeasValue, this._PrintFont, System.Drawing.Brushes.Black, ((float)(offsetX)), ((float)(offsetY)), this._FormatLeft);
                offsetY += OffsetYHeight;
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderStartDateTime, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 61))), ((float)(offsetY)), this._FormatCenter);
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeSetting, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 160))), ((float)(offsetY)), this._FormatCenter);
                // Labels are centred from base 167 plus 66 per column, so with three items they
                // fall at 233, 299 and 365.
                this._OffSetItemX = 167;
                for (cntX = 0; (cntX <= (this._ValidDataCount - 1)); cntX++) {
                    this._OffSetItemX += ItemLength;
                    // Each label is formatted from the item's DataIndex and a data kind built from
                    // the current channel and the Lv/Lva enum name.
                    str_temp = StringAdapter.VibrationToStr(this._AS60ConversionProjectItem.Report.ReportDisplay[cntX].DataIndex, Common.ChannelToDataAdditionKind(this._Channel, this._PrintLvLva.ToString()));
                    e.Graphics.DrawString(str_temp, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + this._OffSetItemX))), ((float)(offsetY)), this._FormatCenter);
                }
                // This is the rule above the label row: because text sits above its y, offsetY -
                // 15 is the top of that row.
                e.Graphics.DrawLine(this._DrawPen, offsetX, (offsetY - OffsetYHeight), (offsetX + this._CalcLineRightEdge), (offsetY - OffsetYHeight));
                this._DrawStartY = (offsetY - OffsetYHeight);
                offsetY += OffsetYHeight;
                for (; true; ) {
                    // Pending window messages are processed once per row while the page is being
                    // laid out.
                    System.Windows.Forms.Application.DoEvents();
                    // Each pass draws the rule above the row about to be printed; on the exiting
                    // pass it is the rule under the last printed row.
                    e.Graphics.DrawLine(this._DrawPen, offsetX, (offsetY - OffsetYHeight), (offsetX + this._CalcLineRightEdge), (offsetY - OffsetYHeight));
                    // Stop when the list is finished or the next row would leave too little room
                    // above the footer: row 15, footer 12, plus the font size. With
                    // MarginBounds.Bottom at 1000 and an 8-point font, rows stop once offsetY
                    // passes 965.
                    if ((this._PeriodStatistics.StatisticsData.Count == this._DataCount) 
                                || ((offsetY + OffsetYHeight + 12 + this._PrintFont.Size) > e.MarginBounds.Bottom)) {
                        // Step back to the last horizontal rule, so the vertical rules end there
                        // and not one row lower.
                        offsetY = (offsetY - OffsetYHeight);
                        e.Graphics.DrawLine(this._DrawPen, offsetX, this._DrawStartY, offsetX, offsetY);
                        // The rule at x = 121 separates the start-time column from the
                        // time-setting column.
                        e.Graphics.DrawLine(this._DrawPen, (offsetX + 121), this._DrawStartY, (offsetX + 121), offsetY);
                        this._OffSetItemX = 134;
                        // Vertical rules start at 134 + 66 = 200 and are drawn _ValidDataCount + 1
                        // times, so the last one lands on _CalcLineRightEdge and closes the table
                        // on the right.
                        for (cntY = 0; (cntY <= this._ValidDataCount); cntY++) {
                            this._OffSetItemX += ItemLength;
                            e.Graphics.DrawLine(this._DrawPen, (offsetX + this._OffSetItemX), this._DrawStartY, (offsetX + this._OffSetItemX), offsetY);
                        }
                        break;
                    }
                    // Start time is left-aligned at +3 and measuring time right-aligned at +190,
                    // between the separator at 121 and the first item rule at 200.
                    e.Graphics.DrawString(StringAdapter.DateTimeToString(this._PeriodStatistics.StatisticsData[this._DataCount].EventDateTime, true), this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 3))), ((float)(offsetY)), this._FormatLeft);
                    e.Graphics.DrawString(StringAdapter.TimeSpanToString(this._PeriodStatistics.StatisticsData[this._DataCount].MeasTime), this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 190))), ((float)(offsetY)), this._FormatRight);
                    // Values are right-aligned from base 189, so column k ends at 189 + 66 * (k +
                    // 1), 11 units inside its right rule at 200 + 66 * (k + 1).
                    this._OffSetItemX = 189;
                    for (cntA = 0; (cntA <= (this._ValidDataCount - 1)); cntA++) {
                        this._OffSetItemX += ItemLength;
                        // GetCalcItems picks the value of the column's DataIndex for the current
                        // channel and Lv/Lva, and MeasDataToString formats it.
                        str_temp = StringAdapter.MeasDataToString(this._PeriodStatistics.StatisticsData[this._DataCount].GetCalcItems(this._AS60ConversionProjectItem.Report.ReportDisplay[cntA].DataIndex, Common.ChannelToDataAdditionKind(this._Channel, this._PrintLvLva.ToString())));
                        e.Graphics.DrawString(str_temp, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + this._OffSetItemX))), ((float)(offsetY)), this._FormatRight);
                    }
                    // The shared row index advances here, so the next page resumes right after
                    // this row.
                    this._DataCount++;
                    offsetY += OffsetYHeight;
                }
                // Incremented only on pages that printed a table, and before the footer is drawn.
                this._PrintPage++;
            }
            // Footer page number, centred on the margin width, 12 units above the bottom margin.
            e.Graphics.DrawString(("- " 
                            + (this._PrintPage.ToString() + " -")), this._PrintFont, System.Drawing.Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width / 2), ((float)((e.MarginBounds.Bottom - 12))), this._FormatCenter);
            // Rows remain: the same section continues on the next page without its chart.
            if (this._PeriodStatistics.StatisticsData.Count > this._DataCount) {
                e.HasMorePages = true;
            }
            else {
                // Section finished: re-arm the chart, restart rows at 0 and step to Lva if it is
                // selected, otherwise to the next selected channel.
                this._PrintGraph = true;
                this._DataCount = 0;
                this._PrintLvLva = this.PrintNextLvLva(this._PrintLvLva);
                // Both values done for this channel, so move on; HasMorePages stays true while
                // another channel is selected. With X and Z selected and both Lv and Lva, sections
                // run X/Lv, X/Lva, Z/Lv, Z/Lva, then the job ends.
                if (this._PrintLvLva == VM55LvLva.Non) {
                    this._Channel = this.PrintNextChannel(this._Channel);
                    if (this._Channel == VibrationChannel.Non) {
                        e.HasMorePages = false;
                    }
                    else {
                        e.HasMorePages = true;
                    }
                    // Rewinds Lv/Lva to the first selected value for the new channel.
                    this.PrintStartLvLva();
                }
                else {
                    e.HasMorePages = true;
                }
            }
        }
        
        /// <summary>
        /// 定時レポート平均値の印刷
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        public void pdPeriod_AverageValue(object sender, System.Drawing.Printing.PrintPageEventArgs e) {
            // Draws one page of the period average report: StatisticsAverage rows paginated as in
            // pdPeriod_CalcValue, followed at the end by a time-zone table of TimeZoneData. The
            // time-zone table is printed only when enough room remains; otherwise one more page is
            // requested, on which the row table is skipped and the time-zone table follows the
            // header.
            int offsetY = 0;
            int offsetX = 0;
            // With LdnDisplay assigned false here, cnt, valid and AvgLine keep the TimeZoneData
            // count, _ValidDataCount and _AvgLineRightEdge.
            LdnDisplay = false;
            // cnt is the number of time-zone rows, valid the index of the last vertical rule in
            // that table, AvgLine the width of its horizontal rules.
            int cnt = _PeriodStatistics.TimeZoneData.Count;
            int valid = _ValidDataCount;
            int AvgLine = _AvgLineRightEdge;
            if (LdnDisplay) {
                AvgLine += ItemLength;
                cnt++;
                valid++;
            }

            string str_temp;
            int cntX;
            int cntY;
            int cntA;
            int cntB;
            int cntC;
            int cntD;
            int cntE;
            int cntF;

            offsetY = e.MarginBounds.Top;
            offsetX = e.MarginBounds.Left;

            PrintPeriodHeader(offsetY, offsetX, Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderPeriodAverage, _Channel, e);

            offsetY += PrintHeader;

            // Skipped once every average row has been printed, which is the case on a page
            // requested only for the time-zone table.
            if (_PeriodStatistics.StatisticsAverage.Count != _DataCount) {
                if (_PrintGraph) {
                    _PrintGraph = false;
                    _CalcAvg = false;
                    DrawChartGraph(e, ref offsetY, offsetX, _Channel, _PrintLvLva);
                    // While the chart page is prepared, check whether any displayed column is an
                    // LN1..LN5 item with DataValid; that choice sets the time-zone title later.
                    for (cntX = 0; cntX <= (_ValidDataCount - 1); cntX++) {
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[cntX].DataIndex) {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[cntX].DataValid) {
                                    _CalcAvg = true;
                                }
                                break;
                        }
                    }
                }
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderAverageValue, _PrintFont, System.Drawing.Brushes.Black, offsetX, offsetY, _FormatLeft);
                offsetY += OffsetYHeight;
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderStartDateTime, _PrintFont, System.Drawing.Brushes.Black, offsetX + 61, offsetY, _FormatCenter);
                // Average tables have no time-setting column: labels start at 97 + 66 = 163,
                // values at 118 + 66 = 184 and rules at 62 + 66 = 128, the rule that closes the
                // date column.
                _OffSetItemX = 97;
                for (cntY = 0; cntY <= (_ValidDataCount - 1); cntY++) {
                    _OffSetItemX += ItemLength;
                    str_temp = StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[cntY].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString()));
                    e.Graphics.DrawString(str_temp, _PrintFont, System.Drawing.Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatCenter);
                }

                // Horizontal rules span _AvgLineRightEdge, which covers the date column and every
                // item column.
                e.Graphics.DrawLine(_DrawPen, offsetX, offsetY - OffsetYHeight, offsetX + _AvgLineRightEdge, offsetY - OffsetYHeight);

                _DrawStartY = offsetY - OffsetYHeight;
                offsetY = offsetY + OffsetYHeight;
                for (; ; ) {
                    System.Windows.Forms.Application.DoEvents();
                    e.Graphics.DrawLine(_DrawPen, offsetX, offsetY - OffsetYHeight, offsetX + _AvgLineRightEdge, offsetY - OffsetYHeight);
                    // Same bottom check as the measured-value table: row 15, footer 12 and the
                    // font size must fit above MarginBounds.Bottom.
                    if ((_PeriodStatistics.StatisticsAverage.Count == _DataCount)
                                || (offsetY + OffsetYHeight + 12 + _PrintFont.Size > e.MarginBounds.Bottom)) {
                        offsetY = offsetY - OffsetYHeight;
                        e.Graphics.DrawLine(_DrawPen, offsetX, _DrawStartY, offsetX, offsetY);
                        // Rules at 128, 194 and onward, one more than the number of item columns,
                        // the last at _AvgLineRightEdge.
                        _OffSetItemX = 62;
                        for (cntA = 0; cntA <= _ValidDataCount; cntA++) {
                            _OffSetItemX += ItemLength;
                            e.Graphics.DrawLine(_DrawPen, offsetX + _OffSetItemX, _DrawStartY, offsetX + _OffSetItemX, offsetY);
                        }
                        break;
                    }
                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_PeriodStatistics.StatisticsAverage[_DataCount].EventDateTime, true), _PrintFont, System.Drawing.Brushes.Black, offsetX + 3, offsetY, _FormatLeft);
                    // Each value is right-aligned 10 units inside its column's right rule, e.g.
                    // 184 against 194 for the first column.
                    _OffSetItemX = 118;
                    for (cntB = 0; cntB <= _ValidDataCount - 1; cntB++) {
                        _OffSetItemX += ItemLength;
                        str_temp = StringAdapter.MeasDataToString(_PeriodStatistics.StatisticsAverage[_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[cntB].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString())));
                        e.Graphics.DrawString(str_temp, _PrintFont, System.Drawing.Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatRight);
                    }
                    _DataCount++;
                    offsetY = offsetY + OffsetYHeight;
                }
                _PrintPage++;
            }
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, System.Drawing.Brushes.Black, e.MarginBounds.Left + e.MarginBounds.Width / 2, e.MarginBounds.Bottom - 12, _FormatCenter);

            // More average rows remain: continue this section on the next page.
            if (_PeriodStatistics.StatisticsAverage.Count > _DataCount) {
                e.HasMorePages = true;
            }
            else {
                // The time-zone table is drawn only if more than 75 + 12 + font size units remain;
                // with MarginBounds.Bottom at 1000 and an 8-point font, offsetY must be below 905.
                // Otherwise the else branch requests one more page and leaves the section state as
                // it is.
                if (offsetY + 75 + 12 + _PrintFont.Size < e.MarginBounds.Bottom) {
                    // A 30-unit gap separates the average table from the time-zone title.
                    offsetY += 30;
                    // The title gets the Leq-average suffix only when _CalcAvg found a valid LN
                    // column.
                    if (_CalcAvg) {
                        e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneAverageShort + Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderLeqAverage, _PrintFont, System.Drawing.Brushes.Black, offsetX, offsetY, _FormatLeft);
                    }
                    else {
                        e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneAverageShort, _PrintFont, System.Drawing.Brushes.Black, offsetX, offsetY, _FormatLeft);
                    }
                    // Rule directly under the title, which sits above it because of LineAlignment
                    // Far.
                    e.Graphics.DrawLine(_DrawPen, offsetX, offsetY, offsetX + AvgLine, offsetY);
                    offsetY = offsetY + OffsetYHeight;
                    e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneShort, _PrintFont, System.Drawing.Brushes.Black, offsetX + 60, offsetY, _FormatCenter);
                    // The label row uses the average table's column positions; LN1..LN5 labels get
                    // a leading asterisk.
                    _OffSetItemX = 97;
                    for (cntC = 0; cntC <= (_ValidDataCount - 1); cntC++) {
                        _OffSetItemX += ItemLength;
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[cntC].DataIndex) {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                str_temp = "*" + StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[cntC].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString()));
                                e.Graphics.DrawString(str_temp, _PrintFont, System.Drawing.Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatCenter);
                                break;
                            default:
                                str_temp = StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[cntC].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString()));
                                e.Graphics.DrawString(str_temp, _PrintFont, System.Drawing.Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatCenter);
                                break;
                        }
                    }
                    e.Graphics.DrawLine(_DrawPen, offsetX, offsetY, offsetX + AvgLine, offsetY);
                    // Top of the label row, where the vertical rules start.
                    _DrawStartY = offsetY - OffsetYHeight;
                    offsetY = offsetY + OffsetYHeight;
                    // One row per time-zone entry. A row beyond TimeZoneData, which only
                    // LdnDisplay adds, gets just its rule in this handler.
                    for (cntD = 0; cntD <= cnt - 1; cntD++) {
                        if (cntD < _PeriodStatistics.TimeZoneData.Count) {
                            // The row label is the zone's start and end hour formatted by
                            // BaseTimeFormat, centred at +60.
                            e.Graphics.DrawString(StringAdapter.BaseTimeFormat(_PeriodStatistics.TimeZoneData[cntD].StartHour, _PeriodStatistics.TimeZoneData[cntD].EndHour), _PrintFont, System.Drawing.Brushes.Black, offsetX + 60, offsetY, _FormatCenter);
                            _OffSetItemX = 118;
                            for (cntE = 0; cntE <= _ValidDataCount - 1; cntE++) {
                                _OffSetItemX += ItemLength;
                                str_temp = StringAdapter.MeasDataToString(_PeriodStatistics.TimeZoneData[cntD].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[cntE].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString())));
                                e.Graphics.DrawString(str_temp, _PrintFont, System.Drawing.Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatRight);
                            }
                        }

                        // Rule under each row; the last one is where the vertical rules end.
                        e.Graphics.DrawLine(_DrawPen, offsetX, offsetY, offsetX + AvgLine, offsetY);
                        offsetY = offsetY + OffsetYHeight;
                    }
                    // Left border, then valid + 1 vertical rules from 128 onward, the last one at
                    // AvgLine.
                    e.Graphics.DrawLine(_DrawPen, offsetX, _DrawStartY, offsetX, offsetY - OffsetYHeight);
                    _OffSetItemX = 62;
                    for (cntF = 0; cntF <= valid; cntF++) {
                        _OffSetItemX += ItemLength;
                        e.Graphics.DrawLine(_DrawPen, offsetX + _OffSetItemX, _DrawStartY, offsetX + _OffSetItemX, offsetY - OffsetYHeight);
                    }
                    // The section ends only after its time-zone table is printed; the state then
                    // advances as in pdPeriod_CalcValue.
                    _PrintGraph = true;
                    _DataCount = 0;
                    _PrintLvLva = PrintNextLvLva(_PrintLvLva);
                    if (_PrintLvLva == VM55LvLva.Non) {
                        _Channel = PrintNextChannel(_Channel);
                        if (_Channel == VibrationChannel.Non) {
                            e.HasMorePages = false;
                        }
                        else {
                            e.HasMorePages = true;
                        }
                        PrintStartLvLva();
                    }
                    else {
                        e.HasMorePages = true;
                    }
                }
                else {
                    // No room for the time-zone table, so ask for another page. _DataCount already
                    // equals the row count, so that page skips the row table and tries the
                    // time-zone table right below the header.
                    e.HasMorePages = true;
                }
            }
        }
        
        /// <summary>
        /// Draws the header block of every period page: title with channel suffix and print time on
        /// the first row, then project, file, selected range, machine data, measuring settings and
        /// three memo caption and text pairs. Captions are right-aligned at an x and their values
        /// left-aligned 2 units to its right, e.g. 100 and 102.
        /// </summary>
        private void PrintPeriodHeader(int offsetY, int offsetX, string TitleName, VibrationChannel Channel, System.Drawing.Printing.PrintPageEventArgs e) {
            string str_temp;
            str_temp = (TitleName + this.TitleChStr(Channel));
            e.Graphics.DrawString(str_temp, this._PrintFont, System.Drawing.Brushes.Black, ((float)(offsetX)), ((float)((offsetY + this.HeaderOffsetY[0]))), this._FormatLeft);
            // Print time is the clock reading when each page is laid out, right-aligned to the
            // right margin.
            e.Graphics.DrawString((Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderPrintDateTime + (" " + StringAdapter.DateTimeToString(System.DateTime.Now, true))), this._PrintFont, System.Drawing.Brushes.Black, ((float)(e.MarginBounds.Right)), ((float)((offsetY + this.HeaderOffsetY[0]))), this._FormatRight);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderProjectName, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 100))), ((float)((offsetY + this.HeaderOffsetY[1]))), this._FormatRight);
            e.Graphics.DrawString(this._AS60ConversionProject.ProjectName, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 102))), ((float)((offsetY + this.HeaderOffsetY[1]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderFileName, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 100))), ((float)((offsetY + this.HeaderOffsetY[2]))), this._FormatRight);
            e.Graphics.DrawString(this._AS60ConversionProjectItem.Data.InformationData.StoreFileName, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 102))), ((float)((offsetY + this.HeaderOffsetY[2]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderRange, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 100))), ((float)((offsetY + this.HeaderOffsetY[3]))), this._FormatRight);
            // The period range runs from SelectStartDate to SelectEndDate, with a dash between
            // them at +216.
            e.Graphics.DrawString(StringAdapter.DateTimeToString(this._PeriodStatistics.SelectStartDate, true), this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 102))), ((float)((offsetY + this.HeaderOffsetY[3]))), this._FormatLeft);
            e.Graphics.DrawString("-", this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 216))), ((float)((offsetY + this.HeaderOffsetY[3]))), this._FormatLeft);
            e.Graphics.DrawString(StringAdapter.DateTimeToString(this._PeriodStatistics.SelectEndDate, true), this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 226))), ((float)((offsetY + this.HeaderOffsetY[3]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderMachineType, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 142))), ((float)((offsetY + this.HeaderOffsetY[4]))), this._FormatRight);
            e.Graphics.DrawString(StringAdapter.MachineTypeToStr(this._AS60ConversionProjectItem.Data.InformationData.MachineName), this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 144))), ((float)((offsetY + this.HeaderOffsetY[4]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderSerialNo, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 296))), ((float)((offsetY + this.HeaderOffsetY[4]))), this._FormatRight);
            e.Graphics.DrawString(this._AS60ConversionProjectItem.Data.InformationData.SerialNumber, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 298))), ((float)((offsetY + this.HeaderOffsetY[4]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderMachineID, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 450))), ((float)((offsetY + this.HeaderOffsetY[4]))), this._FormatRight);
            e.Graphics.DrawString(this._AS60ConversionProjectItem.Data.InformationData.MachineID, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 452))), ((float)((offsetY + this.HeaderOffsetY[4]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderStoreMode, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 604))), ((float)((offsetY + this.HeaderOffsetY[4]))), this._FormatRight);
            str_temp = Common.StoreMeasurementModeToVM55(this._AS60ConversionProjectItem.Data.InformationData.MeasurementMode);
            e.Graphics.DrawString(str_temp, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 606))), ((float)((offsetY + this.HeaderOffsetY[4]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderMeasTime, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 142))), ((float)((offsetY + this.HeaderOffsetY[5]))), this._FormatRight);
            string TimeSetting;
            // In Leq store mode the measuring time shows "-" in place of the TimeSetting text.
            if ((this._AS60ConversionProjectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)) {
                TimeSetting = "-";
            }
            else {
                TimeSetting = this._AS60ConversionProjectItem.Data.InformationData.TimeSetting;
            }
            e.Graphics.DrawString(TimeSetting, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 144))), ((float)((offsetY + this.HeaderOffsetY[5]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderSamplingCycleVM55, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 373))), ((float)((offsetY + this.HeaderOffsetY[5]))), this._FormatRight);
            e.Graphics.DrawString(this._AS60ConversionProjectItem.Data.InformationData.SamplingCycle, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 375))), ((float)((offsetY + this.HeaderOffsetY[5]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderIntervalTime, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 604))), ((float)((offsetY + this.HeaderOffsetY[5]))), this._FormatRight);
            e.Graphics.DrawString(this._AS60ConversionProjectItem.Data.InformationData.IntervalTime, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 606))), ((float)((offsetY + this.HeaderOffsetY[5]))), this._FormatLeft);
            // Memo captions come from CommonDef.GetMemoName with indexes 0 to 2, each followed one
            // offset lower by the matching memo text.
            e.Graphics.DrawString(CommonDef.GetMemoName(0, false), this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 20))), ((float)((offsetY + this.HeaderOffsetY[6]))), this._FormatLeft);
            e.Graphics.DrawString(this._AS60ConversionProjectItem.Data.InformationData.Memo1, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 20))), ((float)((offsetY + this.HeaderOffsetY[7]))), this._FormatLeft);
            e.Graphics.DrawString(CommonDef.GetMemoName(1, false), this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 20))), ((float)((offsetY + this.HeaderOffsetY[8]))), this._FormatLeft);
            e.Graphics.DrawString(this._AS60ConversionProjectItem.Data.InformationData.Memo2, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 20))), ((float)((offsetY + this.HeaderOffsetY[9]))), this._FormatLeft);
            // PrintAlarmPageCount is 10, so this caption lands at HeaderOffsetY[10] = 230 and its
            // memo at 250.
            e.Graphics.DrawString(CommonDef.GetMemoName(2, false), this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 20))), ((float)((offsetY + this.HeaderOffsetY[PrintAlarmPageCount]))), this._FormatLeft);
            e.Graphics.DrawString(this._AS60ConversionProjectItem.Data.InformationData.Memo3, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 20))), ((float)((offsetY + this.HeaderOffsetY[11]))), this._FormatLeft);
        }
        
        /// <summary>
        /// 日報計測値の印刷
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        public void pdDaily_CalcValue(object sender, System.Drawing.Printing.PrintPageEventArgs e) {
            // Draws one page of the daily measured-value report for day _DateIndex. Layout and
            // pagination match pdPeriod_CalcValue, but the lists are indexed by day, and after the
            // last channel of a day printing moves on to the next day with page numbering
            // restarted.
            int offsetY = 0;
            int offsetX = 0;
            offsetY += e.MarginBounds.Top;
            offsetX += e.MarginBounds.Left;
            PrintDailyHeader(offsetY, offsetX, Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderDailyValue, _Channel, e);

            offsetY += PrintHeader;
            string str_temp;
            int cntX;
            int cntY;
            int cntA;

            // StatisticsData[_DateIndex] is the current day's row list; an entry has to exist for
            // every _DateIndex reached.
            if (_DailyStatisticsData.StatisticsData[_DateIndex].Count != _DataCount) {
                if (_PrintGraph) {
                    _PrintGraph = false;
                    _CalcAvg = false;
                    DrawChartGraph(e, ref offsetY, offsetX, _Channel, _PrintLvLva);
                }
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderMeasValue, _PrintFont, System.Drawing.Brushes.Black, offsetX, offsetY, _FormatLeft);
                offsetY += OffsetYHeight;
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderStartDateTime, _PrintFont, System.Drawing.Brushes.Black, offsetX + 61, offsetY, _FormatCenter);
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeSetting, _PrintFont, System.Drawing.Brushes.Black, offsetX + 160, offsetY, _FormatCenter);
                _OffSetItemX = 167;
                for (cntX = 0; cntX <= _ValidDataCount - 1; cntX++) {
                    _OffSetItemX += ItemLength;
                    str_temp = StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[cntX].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString()));
                    e.Graphics.DrawString(str_temp, _PrintFont, System.Drawing.Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatCenter);
                }
                e.Graphics.DrawLine(_DrawPen, offsetX, offsetY - OffsetYHeight, offsetX + _CalcLineRightEdge, offsetY - OffsetYHeight);
                _DrawStartY = offsetY - OffsetYHeight;
                offsetY += OffsetYHeight;
                _OffSetItemX = 0;
                for (; ; ) {
                    System.Windows.Forms.Application.DoEvents();
                    e.Graphics.DrawLine(_DrawPen, offsetX, offsetY - OffsetYHeight, offsetX + _CalcLineRightEdge, offsetY - OffsetYHeight);
                    if ((_DailyStatisticsData.StatisticsData[_DateIndex].Count == _DataCount)
                                || (offsetY + OffsetYHeight + 12 + _PrintFont.Size > e.MarginBounds.Bottom)) {
                        // Vertical rules end at offsetY - 15 without changing offsetY, the same
                        // end point the period handler reaches by subtracting first.
                        e.Graphics.DrawLine(_DrawPen, offsetX, _DrawStartY, offsetX, offsetY - OffsetYHeight);
                        e.Graphics.DrawLine(_DrawPen, offsetX + 121, _DrawStartY, offsetX + 121, offsetY - OffsetYHeight);
                        _OffSetItemX = 134;
                        for (cntY = 0; cntY <= _ValidDataCount; cntY++) {
                            _OffSetItemX += ItemLength;
                            e.Graphics.DrawLine(_DrawPen, offsetX + _OffSetItemX, _DrawStartY, offsetX + _OffSetItemX, offsetY - OffsetYHeight);
                        }
                        break;
                    }
                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].EventDateTime, true), _PrintFont, System.Drawing.Brushes.Black, offsetX + 3, offsetY, _FormatLeft);
                    e.Graphics.DrawString(StringAdapter.TimeSpanToString(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].MeasTime), _PrintFont, System.Drawing.Brushes.Black, offsetX + 190, offsetY, _FormatRight);
                    _OffSetItemX = 189;
                    for (cntA = 0; cntA <= _ValidDataCount - 1; cntA++) {
                        _OffSetItemX += ItemLength;
                        str_temp = StringAdapter.MeasDataToString(_DailyStatisticsData.StatisticsData[_DateIndex][_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[cntA].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString())));
                        e.Graphics.DrawString(str_temp, _PrintFont, System.Drawing.Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatRight);
                    }
                    _DataCount++;
                    offsetY += OffsetYHeight;
                }
                _PrintPage++;
            }
            e.Graphics.DrawString("- " + _PrintPage.ToString() + " -", _PrintFont, System.Drawing.Brushes.Black, e.MarginBounds.Left + e.MarginBounds.Width / 2, e.MarginBounds.Bottom - 12, _FormatCenter);
            // Rows remain in this day's current section: continue on the next page.
            if (_DailyStatisticsData.StatisticsData[_DateIndex].Count > _DataCount) {
                e.HasMorePages = true;
            }
            else {
                _PrintGraph = true;
                _DataCount = 0;
                _PrintLvLva = PrintNextLvLva(_PrintLvLva);
                if (_PrintLvLva == VM55LvLva.Non) {
                    _Channel = PrintNextChannel(_Channel);
                    if (_Channel == VibrationChannel.Non) {
                        // After the last channel of a day, move to the next day if StatisticsData
                        // has one: _DateIndex + 1, page number back to 0 so the next page shows 1,
                        // channel back to the first selected one. Three days give indexes 0, 1, 2,
                        // and the job ends after day 2.
                        if (_DailyStatisticsData.StatisticsData.Count - 1 > _DateIndex) {
                            e.HasMorePages = true;
                            _DateIndex++;
                            _PrintPage = 0;
                            PrintStartChannel();
                        }
                        else {
                            e.HasMorePages = false;
                        }
                    }
                    else {
                        e.HasMorePages = true;
                    }
                    // Rewinds Lv/Lva to the first selected value for the new channel or day; it
                    // also runs when the job is ending.
                    PrintStartLvLva();
                }
                else {
                    e.HasMorePages = true;
                }
            }
        }

        /// <summary>
        /// 日報平均値の印刷
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        public void pdDaily_AverageValue(object sender, System.Drawing.Printing.PrintPageEventArgs e) {
            // Daily counterpart of pdPeriod_AverageValue: paginated StatisticsAverage rows for day
            // _DateIndex, then that day's time-zone table, then the next Lv/Lva, channel or day.
            int offsetY = 0;
            int offsetX = 0;
            LdnDisplay = false;
            // cnt starts as the number of time-zone entries of the day; with LdnDisplay the table
            // would grow by one row and one column.
            int cnt = _DailyStatisticsData.TimeZoneData[_DateIndex].Count;
            int valid = _ValidDataCount;
            int AvgLine = _AvgLineRightEdge;
            if(LdnDisplay) {
                AvgLine += ItemLength;
                cnt++;
                valid++;
            }
            offsetY += e.MarginBounds.Top;
            offsetX += e.MarginBounds.Left;
            PrintDailyHeader(offsetY, offsetX, Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderDailyAverage, _Channel, e);

            offsetY += PrintHeader;
            string str_temp;
            int cntX;
            int cntY;
            int cntA;
            int cntB;
            int cntD;
            int cntE;
            int cntF;
            // Skipped once every average row of the day has been printed, as on a page requested
            // only for the time-zone table.
            if (_DailyStatisticsData.StatisticsAverage[_DateIndex].Count != _DataCount) {
                if (_PrintGraph) {
                    _PrintGraph = false;
                    _CalcAvg = false;
                    DrawChartGraph(e, ref offsetY, offsetX, _Channel, _PrintLvLva);
                    for (cntX = 0; cntX <= _ValidDataCount - 1; cntX++) {
                        switch (_AS60ConversionProjectItem.Report.ReportDisplay[cntX].DataIndex) {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                if (_AS60ConversionProjectItem.Report.ReportDisplay[cntX].DataValid) {
                                    _CalcAvg = true;
                                }
                                break;
                        }
                    }
                }
                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderAverageValue, _PrintFont, System.Drawing.Brushes.Black, offsetX, offsetY, _FormatLeft);
                offsetY += OffsetYHeight;

                e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderStartDateTime, _PrintFont, System.Drawing.Brushes.Black, offsetX + 61, offsetY, _FormatCenter);

                _OffSetItemX = 97;
                for (cntY = 0; cntY <= _ValidDataCount - 1; cntY++) {
                    _OffSetItemX += ItemLength;
                    str_temp = StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[cntY].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString()));
                    e.Graphics.DrawString(str_temp, _PrintFont, System.Drawing.Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatCenter);
                }
                e.Graphics.DrawLine(_DrawPen, offsetX, offsetY - OffsetYHeight, offsetX + _AvgLineRightEdge, offsetY - OffsetYHeight);

                _DrawStartY = offsetY - OffsetYHeight;
                offsetY = offsetY + OffsetYHeight;
                for (; ; ) {
                    System.Windows.Forms.Application.DoEvents();
                    e.Graphics.DrawLine(_DrawPen, offsetX, offsetY - OffsetYHeight, offsetX + _AvgLineRightEdge, offsetY - OffsetYHeight);
                    if ((_DailyStatisticsData.StatisticsAverage[_DateIndex].Count == _DataCount)
                                || (offsetY + OffsetYHeight + 12 + _PrintFont.Size > e.MarginBounds.Bottom)) {
                        offsetY = offsetY - OffsetYHeight;
                        e.Graphics.DrawLine(_DrawPen, offsetX, _DrawStartY, offsetX, offsetY);
                        _OffSetItemX = 62;
                        for (cntA = 0; cntA <= _ValidDataCount; cntA++) {
                            _OffSetItemX += ItemLength;
                            e.Graphics.DrawLine(_DrawPen, offsetX + _OffSetItemX, _DrawStartY, offsetX + _OffSetItemX, offsetY);
                        }
                        break;
                    }
                    e.Graphics.DrawString(StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsAverage[_DateIndex][_DataCount].EventDateTime, true), _PrintFont, System.Drawing.Brushes.Black, offsetX + 3, offsetY, _FormatLeft);
                    _OffSetItemX = 118;
                    for (cntB = 0; cntB <= _ValidDataCount - 1; cntB++) {
                        _OffSetItemX += ItemLength;
                        str_temp = StringAdapter.MeasDataToString(_DailyStatisticsData.StatisticsAverage[_DateIndex][_DataCount].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[cntB].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString())));
                        e.Graphics.DrawString(str_temp, _PrintFont, System.Drawing.Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatRight);
                    }
                    _DataCount++;
                    offsetY = offsetY + OffsetYHeight;
                }
                _PrintPage++;
            }
            e.Graphics.DrawString(("- " 
                            + (_PrintPage.ToString() + " -")), _PrintFont, System.Drawing.Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width / 2), ((float)((e.MarginBounds.Bottom - 12))), _FormatCenter);
            if (_DailyStatisticsData.StatisticsAverage[_DateIndex].Count > _DataCount) {
                e.HasMorePages = true;
            }
            else {
                // The job ends here only if _DateIndex is past the last StatisticsAverage entry;
                // otherwise the time-zone table is tried.
                if (_DailyStatisticsData.StatisticsAverage.Count - 1 >= _DateIndex) {
                    // Same room check as the period handler: offsetY + 75 + 12 + font size must
                    // stay above MarginBounds.Bottom.
                    if (offsetY + 75 + 12 + _PrintFont.Size < e.MarginBounds.Bottom) {
                        offsetY += 30;
                        if (_CalcAvg) {
                            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneAverageShort + Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderLeqAverage, _PrintFont, System.Drawing.Brushes.Black, offsetX, offsetY, _FormatLeft);
                        }
                        else {
                            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneAverageShort, _PrintFont, System.Drawing.Brushes.Black, offsetX, offsetY, _FormatLeft);
                        }
                        e.Graphics.DrawLine(_DrawPen, offsetX, offsetY, offsetX + AvgLine, offsetY);
                        offsetY = offsetY + OffsetYHeight;
                        e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneShort, _PrintFont, System.Drawing.Brushes.Black, offsetX + 60, offsetY, _FormatCenter);
                        _OffSetItemX = 97;
                        for (cntD = 0; cntD <= _ValidDataCount - 1; cntD++) {
                            _OffSetItemX += ItemLength;
                            switch (_AS60ConversionProjectItem.Report.ReportDisplay[cntD].DataIndex) {
                                case DataKind.LN1:
                                case DataKind.LN2:
                                case DataKind.LN3:
                                case DataKind.LN4:
                                case DataKind.LN5:
                                    str_temp = "*" + StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[cntD].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString()));
                                    e.Graphics.DrawString(str_temp, _PrintFont, System.Drawing.Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatCenter);
                                    break;
                                default:
                                    str_temp = StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[cntD].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString()));
                                    e.Graphics.DrawString(str_temp, _PrintFont, System.Drawing.Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatCenter);
                                    break;
                            }
                        }
                        // With LdnDisplay, the label row gets one extra column after the item
                        // labels, built from the channel, the LdenName of TimeZoneData[0] and the
                        // Lv/Lva name.
                        if (LdnDisplay) {
                            _OffSetItemX += ItemLength;
                            e.Graphics.DrawString(_Channel + " " + _DailyStatisticsData.TimeZoneData[0].LdenName + "(" + _PrintLvLva + ")", _PrintFont, System.Drawing.Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatCenter);
                        }
                        e.Graphics.DrawLine(_DrawPen, offsetX, offsetY, offsetX + AvgLine, offsetY);
                        _DrawStartY = offsetY - OffsetYHeight;
                        offsetY = offsetY + OffsetYHeight;
                        // One row per time zone of the day; when LdnDisplay adds a row past the
                        // last zone, that row carries only the Lden value.
                        for (cntE = 0; cntE <= cnt - 1; cntE++) {
                            if (cntE < _DailyStatisticsData.TimeZoneData[_DateIndex].Count) {
                                e.Graphics.DrawString(StringAdapter.BaseTimeFormat(_DailyStatisticsData.TimeZoneData[_DateIndex][cntE].StartHour, _DailyStatisticsData.TimeZoneData[_DateIndex][cntE].EndHour), _PrintFont, System.Drawing.Brushes.Black, offsetX + 60, offsetY, _FormatCenter);
                                _OffSetItemX = 118;
                                for (cntF = 0; cntF <= _ValidDataCount - 1; cntF++) {
                                    _OffSetItemX += ItemLength;
                                    str_temp = StringAdapter.MeasDataToString(_DailyStatisticsData.TimeZoneData[_DateIndex][cntE].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[cntF].DataIndex, Common.ChannelToDataAdditionKind(_Channel, _PrintLvLva.ToString())));
                                    e.Graphics.DrawString(str_temp, _PrintFont, System.Drawing.Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatRight);
                                }
                            }
                            else if (LdnDisplay) {
                                _OffSetItemX += ItemLength;
                                // GetChannelLden picks the day's Lden for the current channel and
                                // Lv/Lva.
                                e.Graphics.DrawString(StringAdapter.MeasDataToString(GetChannelLden(_DateIndex, _Channel, _PrintLvLva)), _PrintFont, System.Drawing.Brushes.Black, offsetX + _OffSetItemX, offsetY, _FormatRight);
                            }

                            e.Graphics.DrawLine(_DrawPen, offsetX, offsetY, offsetX + AvgLine, offsetY);
                            offsetY = offsetY + OffsetYHeight;
                        }
                        e.Graphics.DrawLine(_DrawPen, offsetX, _DrawStartY, offsetX, offsetY - OffsetYHeight);
                        _OffSetItemX = 62;
                        for (cntF = 0; cntF <= valid; cntF++) {
                            _OffSetItemX += ItemLength;
                            e.Graphics.DrawLine(_DrawPen, offsetX + _OffSetItemX, _DrawStartY, offsetX + _OffSetItemX, offsetY - OffsetYHeight);
                        }
                        _PrintGraph = true;
                        _DataCount = 0;
                        _PrintLvLva = PrintNextLvLva(_PrintLvLva);
                        if (_PrintLvLva == VM55LvLva.Non) {
                            _Channel = PrintNextChannel(_Channel);
                            if (_Channel == VibrationChannel.Non) {
                                // Here the day test is made on StatisticsAverage: the job ends
                                // when _DateIndex is its last index; otherwise the next day starts
                                // with page number 0 and the first selected channel.
                                if (_DailyStatisticsData.StatisticsAverage.Count - 1 == _DateIndex) {
                                    e.HasMorePages = false;
                                }
                                else {
                                    e.HasMorePages = true;
                                    _DateIndex++;
                                    _PrintPage = 0;
                                    PrintStartChannel();
                                }
                            }
                            else {
                                e.HasMorePages = true;
                            }
                            PrintStartLvLva();
                        }
                        else {
                            e.HasMorePages = true;
                        }
                    }
                    else {
                        // No room for the time-zone table: request another page, on which the row
                        // table is skipped.
                        e.HasMorePages = true;
                    }
                }
                else {
                    e.HasMorePages = false;
                }
            }
        }

        /// <summary>
        /// Same header layout as PrintPeriodHeader except for the range row, which shows the
        /// current day from its DailyDate to one day later. It reads StatisticsData[_DateIndex]
        /// even when called from the average handler, so that list needs an entry for every day
        /// printed.
        /// </summary>
        private void PrintDailyHeader(int offsetY, int offsetX, string TitleName, VibrationChannel Channel, System.Drawing.Printing.PrintPageEventArgs e) {
            string str_temp;
            str_temp = (TitleName + this.TitleChStr(Channel));
            e.Graphics.DrawString(str_temp, this._PrintFont, System.Drawing.Brushes.Black, ((float)(offsetX)), ((float)((offsetY + this.HeaderOffsetY[0]))), this._FormatLeft);
            e.Graphics.DrawString((Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderPrintDateTime + (" " + StringAdapter.DateTimeToString(System.DateTime.Now, true))), this._PrintFont, System.Drawing.Brushes.Black, ((float)(e.MarginBounds.Right)), ((float)((offsetY + this.HeaderOffsetY[0]))), this._FormatRight);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderProjectName, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 100))), ((float)((offsetY + this.HeaderOffsetY[1]))), this._FormatRight);
            e.Graphics.DrawString(this._AS60ConversionProject.ProjectName, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 102))), ((float)((offsetY + this.HeaderOffsetY[1]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderFileName, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 100))), ((float)((offsetY + this.HeaderOffsetY[2]))), this._FormatRight);
            e.Graphics.DrawString(this._AS60ConversionProjectItem.Data.InformationData.StoreFileName, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 102))), ((float)((offsetY + this.HeaderOffsetY[2]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderRange, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 100))), ((float)((offsetY + this.HeaderOffsetY[3]))), this._FormatRight);
            e.Graphics.DrawString(StringAdapter.DateTimeToString(this._DailyStatisticsData.StatisticsData[this._DateIndex].DailyDate, true), this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 102))), ((float)((offsetY + this.HeaderOffsetY[3]))), this._FormatLeft);
            e.Graphics.DrawString("-", this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 216))), ((float)((offsetY + this.HeaderOffsetY[3]))), this._FormatLeft);
            e.Graphics.DrawString(StringAdapter.DateTimeToString(this._DailyStatisticsData.StatisticsData[this._DateIndex].DailyDate.AddDays(1), true), this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 226))), ((float)((offsetY + this.HeaderOffsetY[3]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderMachineType, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 142))), ((float)((offsetY + this.HeaderOffsetY[4]))), this._FormatRight);
            e.Graphics.DrawString(StringAdapter.MachineTypeToStr(this._AS60ConversionProjectItem.Data.InformationData.MachineName), this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 144))), ((float)((offsetY + this.HeaderOffsetY[4]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderSerialNo, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 296))), ((float)((offsetY + this.HeaderOffsetY[4]))), this._FormatRight);
            e.Graphics.DrawString(this._AS60ConversionProjectItem.Data.InformationData.SerialNumber, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 298))), ((float)((offsetY + this.HeaderOffsetY[4]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderMachineID, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 450))), ((float)((offsetY + this.HeaderOffsetY[4]))), this._FormatRight);
            e.Graphics.DrawString(this._AS60ConversionProjectItem.Data.InformationData.MachineID, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 452))), ((float)((offsetY + this.HeaderOffsetY[4]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderStoreMode, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 604))), ((float)((offsetY + this.HeaderOffsetY[4]))), this._FormatRight);
            str_temp = Common.StoreMeasurementModeToVM55(this._AS60ConversionProjectItem.Data.InformationData.MeasurementMode);
            e.Graphics.DrawString(str_temp, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 606))), ((float)((offsetY + this.HeaderOffsetY[4]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderMeasTime, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 142))), ((float)((offsetY + this.HeaderOffsetY[5]))), this._FormatRight);
            string TimeSetting;
            if ((this._AS60ConversionProjectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)) {
                TimeSetting = "-";
            }
            else {
                TimeSetting = this._AS60ConversionProjectItem.Data.InformationData.TimeSetting;
            }
            e.Graphics.DrawString(TimeSetting, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 144))), ((float)((offsetY + this.HeaderOffsetY[5]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderSamplingCycleVM55, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 373))), ((float)((offsetY + this.HeaderOffsetY[5]))), this._FormatRight);
            e.Graphics.DrawString(this._AS60ConversionProjectItem.Data.InformationData.SamplingCycle, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 375))), ((float)((offsetY + this.HeaderOffsetY[5]))), this._FormatLeft);
            e.Graphics.DrawString(Drameza.ELVERIX.AS60.Report.Properties.Resources.PrintHeaderIntervalTime, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 604))), ((float)((offsetY + this.HeaderOffsetY[5]))), this._FormatRight);
            e.Graphics.DrawString(this._AS60ConversionProjectItem.Data.InformationData.IntervalTime, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 606))), ((float)((offsetY + this.HeaderOffsetY[5]))), this._FormatLeft);
            e.Graphics.DrawString(CommonDef.GetMemoName(0, false), this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 20))), ((float)((offsetY + this.HeaderOffsetY[6]))), this._FormatLeft);
            e.Graphics.DrawString(this._AS60ConversionProjectItem.Data.InformationData.Memo1, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 20))), ((float)((offsetY + this.HeaderOffsetY[7]))), this._FormatLeft);
            e.Graphics.DrawString(CommonDef.GetMemoName(1, false), this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 20))), ((float)((offsetY + this.HeaderOffsetY[8]))), this._FormatLeft);
            e.Graphics.DrawString(this._AS60ConversionProjectItem.Data.InformationData.Memo2, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 20))), ((float)((offsetY + this.HeaderOffsetY[9]))), this._FormatLeft);
            e.Graphics.DrawString(CommonDef.GetMemoName(2, false), this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 20))), ((float)((offsetY + this.HeaderOffsetY[PrintAlarmPageCount]))), this._FormatLeft);
            e.Graphics.DrawString(this._AS60ConversionProjectItem.Data.InformationData.Memo3, this._PrintFont, System.Drawing.Brushes.Black, ((float)((offsetX + 20))), ((float)((offsetY + this.HeaderOffsetY[11]))), this._FormatLeft);
        }

        /// <summary>
        /// Sets 50 on all four margins, which is half an inch since Margins are in hundredths of an
        /// inch, and portrait orientation. The handlers lay everything out from MarginBounds, so
        /// changing these margins moves all content.
        /// </summary>
        private void PrintDefaultSetting() {
            _PrintDocument.DefaultPageSettings.Margins.Top = PrintPerPageDataCount;
            _PrintDocument.DefaultPageSettings.Margins.Left = PrintPerPageDataCount;
            _PrintDocument.DefaultPageSettings.Margins.Bottom = PrintPerPageDataCount;
            _PrintDocument.DefaultPageSettings.Margins.Right = PrintPerPageDataCount;
            _PrintDocument.DefaultPageSettings.Landscape = false;
        }
        
        /// <summary>
        /// Creates the document, empty data holders, an 8-point font, a black pen 1 unit wide and
        /// three string formats, so these fields are non-null before SetPeriodData or SetDailyData
        /// replaces the data holders.
        /// </summary>
        private void Init() {
            _PrintDocument = new System.Drawing.Printing.PrintDocument();
            _PeriodStatistics = new Drameza.ELVERIX.AS60.DataProcess.PeriodStatistics();
            _DailyStatisticsData = new Drameza.ELVERIX.AS60.DataProcess.DailyStatisticsData();
            _AS60ConversionProjectItem = new Drameza.ELVERIX.AS60.DataProcess.AS60ConversionProjectItem();
            _AS60ConversionProject = new Drameza.ELVERIX.AS60.DataProcess.AS60ConversionProject(ApplicationType.Report);
            _PrintFont = new System.Drawing.Font("ＭＳ ゴシック", 8);
            _DataCount = 0;
            _PrintPage = 0;
            _FormatLeft = new System.Drawing.StringFormat();
            _FormatCenter = new System.Drawing.StringFormat();
            _FormatRight = new System.Drawing.StringFormat();
            _DrawPen = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
            _FormatLeft.Alignment = System.Drawing.StringAlignment.Near;
            // LineAlignment Far on all formats makes each DrawString y the bottom of the text
            // line; the row and rule arithmetic in the handlers depends on this.
            _FormatLeft.LineAlignment = System.Drawing.StringAlignment.Far;
            _FormatCenter.Alignment = System.Drawing.StringAlignment.Center;
            _FormatCenter.LineAlignment = System.Drawing.StringAlignment.Far;
            _FormatRight.Alignment = System.Drawing.StringAlignment.Far;
            _FormatRight.LineAlignment = System.Drawing.StringAlignment.Far;
        }
        
        /// <summary>
        /// Prints the chart for the current day, channel and Lv/Lva at the top of a section, scaled
        /// to the margin width, and moves offSetY below it. The chart's first tool, a ColorLine, is
        /// switched off for the print and back on afterwards.
        /// </summary>
        private void DrawChartGraph(System.Drawing.Printing.PrintPageEventArgs e, ref int offSetY, int offSetX, VibrationChannel channel, VM55LvLva freq) {
            int ct;
            Steema.TeeChart.Tools.ColorLine colorLine;
            System.Drawing.Rectangle Rect = new System.Drawing.Rectangle();

            // Charts come in blocks of six per day: X Lv, X Lva, Y Lv, Y Lva, Z Lv, Z Lva at
            // offsets 0 to 5. Day 2, channel Y, Lva gives 2 * 6 + 3 = 15. Any value other than Lv
            // takes the odd offset, and a channel other than X, Y or Z keeps offset 0.
            ct = _DateIndex * 6;
            switch (channel) {
                case VibrationChannel.X:
                    if (freq != VM55LvLva.Lv) {
                        ct += 1;
                    }
                    break;
                case VibrationChannel.Y:
                    if (freq == VM55LvLva.Lv) {
                        ct += 2;
                    }
                    else {
                        ct += 3;
                    }
                    break;
                case VibrationChannel.Z:
                    if (freq == VM55LvLva.Lv) {
                        ct += 4;
                    }
                    else {
                        ct += 5;
                    }
                    break;
            }

            // Tools[0] has to be a ColorLine or the cast throws; it is hidden while the chart is
            // drawn to paper.
            colorLine = (Steema.TeeChart.Tools.ColorLine)_ChartList[ct].Tools[0];
            colorLine.Active = false;
            _ChartList[ct].Refresh();

            Rect.X = offSetX;
            Rect.Y = offSetY;
            // Width follows the printable width; height is the chart control's MinimumSize height.
            Rect.Width = e.MarginBounds.Width;
            Rect.Height = _ChartList[ct].MinimumSize.Height;

            // Chart.Draw renders into the page Graphics, and a "dB" label is added near the
            // chart's top-left corner.
            _ChartList[ct].Chart.Draw(e.Graphics, Rect);
            e.Graphics.DrawString("dB", _PrintFont, System.Drawing.Brushes.Black, offSetX + 6, offSetY + 12, _FormatLeft);

            // Leaves a 30-unit gap between the chart and the table caption.
            offSetY += Rect.Height + 30;

            // Restores the line and refreshes the on-screen chart.
            colorLine.Active = true;
            _ChartList[ct].Refresh();
        }
        
        /// <summary>
        /// Computes the right ends of both table kinds from _ValidDataCount, which has to be
        /// counted first. Each loop runs _ValidDataCount + 1 times, so with 3 items
        /// _CalcLineRightEdge is 134 + 4 * 66 = 398 and _AvgLineRightEdge is 62 + 4 * 66 = 326,
        /// matching the last vertical rule each handler draws.
        /// </summary>
        private void SetLineRightEdge() {
            int cnt;
            _CalcLineRightEdge = 134;
            for (cnt = 0; cnt <= _ValidDataCount; cnt++) {
                _CalcLineRightEdge += ItemLength;
            }

            _AvgLineRightEdge = 62;
            for (cnt = 0; cnt <= _ValidDataCount; cnt++) {
                _AvgLineRightEdge += ItemLength;
            }
        }
        
        /// <summary>
        /// Counts ReportDisplay entries with DataValid; an empty list gives 0, and the tables then
        /// have only their leading date and time columns.
        /// </summary>
        private void SetValidDataCount() {
            int cnt;
            _ValidDataCount = 0;
            for (cnt = 0; cnt <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; cnt++) {
                if (_AS60ConversionProjectItem.Report.ReportDisplay[cnt].DataValid) {
                    _ValidDataCount++;
                }
            }
        }
        
        /// <summary>
        /// Returns the channel in parentheses, e.g. "(Y)"; any value other than Y or Z gives "(X)".
        /// </summary>
        private string ItemChStr(VibrationChannel channel) {
            string ch_str;
            switch (channel) {
                case VibrationChannel.X:
                    ch_str = "(X)";
                    break;
                case VibrationChannel.Y:
                    ch_str = "(Y)";
                    break;
                case VibrationChannel.Z:
                    ch_str = "(Z)";
                    break;
                default:
                    ch_str = "(X)";
                    break;
            }
            return ch_str;
        }

        /// <summary>
        /// Title suffix for the header, e.g. " ch:Z"; any value other than Y or Z falls back to X.
        /// </summary>
        private string TitleChStr(VibrationChannel channel) {
            string ch_str;
            switch (channel) {
                case VibrationChannel.X:
                    ch_str = " " + PrintHeaderChannel + PrintChannel_X;
                    break;
                case VibrationChannel.Y:
                    ch_str = " " + PrintHeaderChannel + PrintChannel_Y;
                    break;
                case VibrationChannel.Z:
                    ch_str = " " + PrintHeaderChannel + PrintChannel_Z;
                    break;
                default:
                    ch_str = " " + PrintHeaderChannel + PrintChannel_X;
                    break;
            }
            return ch_str;
        }
        /// <summary>
        /// Reads one of six Lden values of the day from TimeZoneData[dateidx].LdenVibration: X Lv
        /// 0, X Lva 1, Y Lv 2, Y Lva 3, any other channel 4 and 5. Bits are tested, so X wins over
        /// Y and Lv over Lva; with neither Lv nor Lva set it returns float.MinValue.
        /// </summary>
        private float GetChannelLden(int dateidx, VibrationChannel channel, VM55LvLva lvlva) {
            float retLden = float.MinValue;

            if ((channel & VibrationChannel.X) == VibrationChannel.X) {
                if ((lvlva & VM55LvLva.Lv) == VM55LvLva.Lv) {
                    retLden = _DailyStatisticsData.TimeZoneData[dateidx].LdenVibration[0];
                } else if ((lvlva & VM55LvLva.Lva) == VM55LvLva.Lva) {
                    retLden = _DailyStatisticsData.TimeZoneData[dateidx].LdenVibration[1];
                }
            } else if ((channel & VibrationChannel.Y) == VibrationChannel.Y) {
                if ((lvlva & VM55LvLva.Lv) == VM55LvLva.Lv) {
                    retLden = _DailyStatisticsData.TimeZoneData[dateidx].LdenVibration[2];
                } else if ((lvlva & VM55LvLva.Lva) == VM55LvLva.Lva) {
                    retLden = _DailyStatisticsData.TimeZoneData[dateidx].LdenVibration[3];
                }
            } else {
                if ((lvlva & VM55LvLva.Lv) == VM55LvLva.Lv) {
                    retLden = _DailyStatisticsData.TimeZoneData[dateidx].LdenVibration[4];
                } else if ((lvlva & VM55LvLva.Lva) == VM55LvLva.Lva) {
                    retLden = _DailyStatisticsData.TimeZoneData[dateidx].LdenVibration[5];
                }
            }

            return retLden;
        }

        /// <summary>
        /// Sets the first channel to print: X if selected, else Y if selected, else Z, which is
        /// taken without testing its bit.
        /// </summary>
        private void PrintStartChannel() {
            if ((_VibrationChannel & VibrationChannel.X) == VibrationChannel.X) {
                _Channel = VibrationChannel.X;
            } else if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y) {
                _Channel = VibrationChannel.Y;
            } else {
                _Channel = VibrationChannel.Z;
            }
        }
        
        /// <summary>
        /// Sets the first of Lv and Lva found in the selection, or Non if neither is set.
        /// </summary>
        private void PrintStartLvLva() {
            if ((_VM55LvLva & VM55LvLva.Lv) == VM55LvLva.Lv) {
                _PrintLvLva = VM55LvLva.Lv;
            }
            else if ((_VM55LvLva & VM55LvLva.Lva) == VM55LvLva.Lva) {
                _PrintLvLva = VM55LvLva.Lva;
            }
            else {
                _PrintLvLva = VM55LvLva.Non;
            }
        }
        
        /// <summary>
        /// Returns the next selected channel after the given one in X, Y, Z order, or Non when none
        /// follows; Z and any other value give Non. A selection of X and Z yields X, then Z, then
        /// Non.
        /// </summary>
        private VibrationChannel PrintNextChannel(VibrationChannel channel) {
            VibrationChannel RetChannel;
            switch (channel) {
                case VibrationChannel.X:
                    if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y) {
                        RetChannel = VibrationChannel.Y;
                    }
                    else if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z) {
                        RetChannel = VibrationChannel.Z;
                    }
                    else {
                        RetChannel = VibrationChannel.Non;
                    }
                    break;
                case VibrationChannel.Y:
                    if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z) {
                        RetChannel = VibrationChannel.Z;
                    }
                    else {
                        RetChannel = VibrationChannel.Non;
                    }
                    break;
                default:
                    RetChannel = VibrationChannel.Non;
                    break;
            }
            return RetChannel;
        }

        /// <summary>
        /// Only Lv has a successor: Lva, when Lva is selected. Lva, Non or any other value returns
        /// Non, which sends the handlers on to the next channel.
        /// </summary>
        private VM55LvLva PrintNextLvLva(VM55LvLva freq) {
            VM55LvLva retFreq = VM55LvLva.Non;
            switch (freq) {
                case VM55LvLva.Lv:
                    if ((_VM55LvLva & VM55LvLva.Lva) == VM55LvLva.Lva) {
                        retFreq = VM55LvLva.Lva;
                    }
                    else {
                        retFreq = VM55LvLva.Non;
                    }
                    break;
            }
            return retFreq;
        }

        /// <summary>
        /// A document assigned here does not get the margins and orientation that
        /// PrintDefaultSetting set on the original one.
        /// </summary>
        public System.Drawing.Printing.PrintDocument PrintDocument {
            get {
                return this._PrintDocument;
            }
            set {
                _PrintDocument = value;
            }
        }

        /// <summary>
        /// 定時レポートの印刷データ設定処理
        /// </summary>
        /// <param name="periodStatistics">定時統計情報</param>
        /// <param name="aS60ConversionProject">コンバーションプロジェクト</param>
        /// <param name="aS60ConversionProjectItem">コンバーションプロジェクトアイテム</param>
        public void SetPeriodData(Drameza.ELVERIX.AS60.DataProcess.PeriodStatistics periodStatistics, Drameza.ELVERIX.AS60.DataProcess.AS60ConversionProject aS60ConversionProject, Drameza.ELVERIX.AS60.DataProcess.AS60ConversionProjectItem aS60ConversionProjectItem, VibrationChannel aS60VibrationChannel, VM55LvLva aS60LvLva, System.Collections.Generic.Dictionary<int, Steema.TeeChart.TChart> chart) {
            // Loads a period report and resets all progress: row index, page number and day index
            // to 0, chart re-armed, daily data set to null. The chart dictionary is copied key by
            // key from 0 to Count-1, so the source has to contain exactly those keys.
            _DataCount = 0;
            _PrintPage = 0;
            _DateIndex = 0;
            _PeriodStatistics = periodStatistics;
            _DailyStatisticsData = null;
            _AS60ConversionProject = aS60ConversionProject;
            _AS60ConversionProjectItem = aS60ConversionProjectItem;
            _PrintGraph = true;
            _ChartList.Clear();
            for (short cnt = 0; cnt < chart.Count; cnt++) {
                this._ChartList.Add(cnt, chart[cnt]);
            }
            // SetLineRightEdge reads the count from SetValidDataCount, so the two calls keep this
            // order.
            SetValidDataCount();
            SetLineRightEdge();

            _VibrationChannel = aS60VibrationChannel;
            _VM55LvLva = aS60LvLva;

            // The first channel and Lv/Lva are chosen only after the selection flags are stored,
            // because both methods read them.
            PrintStartChannel();
            PrintStartLvLva();
        }

        /// <summary>
        /// Daily counterpart of SetPeriodData, with the same resets and setup order and the period
        /// data set to null. The chart dictionary needs six entries per day, keyed from 0, because
        /// DrawChartGraph reads key _DateIndex * 6 plus 0 to 5.
        /// </summary>
        public void SetDailyData(Drameza.ELVERIX.AS60.DataProcess.DailyStatisticsData dailyStatisticsData, Drameza.ELVERIX.AS60.DataProcess.AS60ConversionProject aS60ConversionProject, Drameza.ELVERIX.AS60.DataProcess.AS60ConversionProjectItem aS60ConversionProjectItem, VibrationChannel aS60VibrationChannel, VM55LvLva aS60LvLva, System.Collections.Generic.Dictionary<int, Steema.TeeChart.TChart> chart) {
            _DataCount = 0;
            _PrintPage = 0;
            _DateIndex = 0;
            _PeriodStatistics = null;
            _DailyStatisticsData = dailyStatisticsData;
            _AS60ConversionProject = aS60ConversionProject;
            _AS60ConversionProjectItem = aS60ConversionProjectItem;
            _PrintGraph = true;
            _ChartList.Clear();
            for (int cnt = 0; cnt <= chart.Count - 1; cnt++) {
                _ChartList.Add(cnt, chart[cnt]);
            }
            SetValidDataCount();
            SetLineRightEdge();

            _VibrationChannel = aS60VibrationChannel;
            _VM55LvLva = aS60LvLva;

            PrintStartChannel();
            PrintStartLvLva();
        }
    }
}
