/*
 * Builds and refreshes the report page's data views: a time-zone grid with columns for the valid
 * report items of four data kinds, and the two charts shown on tabs 0 and 1. The Set methods store
 * the project item and statistics results in fields that UpdateBaseTimeGridNL43 and
 * UpdateStoreFileData later read, so they need to run first. ClearGrid and ClearGraph empty the
 * views before a rebuild, because each chart update adds series rather than replacing them. The
 * tab index ties the parts together: UpdateStoreFileData selects it from the Daily or Period mode
 * flag, SetTabSelect writes it back into those flags, and the clipboard copy and GetChart pick a
 * chart by it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Steema.TeeChart;
using Steema.TeeChart.Styles;
using System.Resources;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Report.Properties;


namespace Drameza.ELVERIX.AS60.Report
{
  public partial class UserControlDispData : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Rebuilds dataGridViewBaseTimeZone from _AS60ConversionProjectItem.Report.ReportDisplay
        /// and _TimeZoneData in three passes: create the columns, label them, then fill one row per
        /// time zone. Each pass walks the four data kinds in the same order (index 0 to 3 through
        /// GetDataAdditionKindOfIndex) and the valid items in list order, advancing iColumn by one
        /// per column. Column positions depend on the passes keeping that shared order.
        /// </summary>
        private void UpdateBaseTimeGridNL43( bool LdnDisplay )
        {
            // Total of valid report items across all kinds; it sizes the data part of the column
            // count set further down.
            int NwUpperCount = 0;
            int iCnt;
            int iDataCnt;
            int iColumn;
            int iBaseTimeIndex;
            DataAdditionKind cDataAdditionKind;
            string strChannel;

            // One flag per data kind: 0 Main, 1 Sub1, 2 Sub2, 3 Sub3. A kind gets columns only
            // when at least one valid item uses it.
            var bUpperDisplay = new bool[ 4 ];

            //変数初期化
            for ( iDataCnt = 0; iDataCnt <= this._AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; iDataCnt++ )
            {
                bool bValid = this._AS60ConversionProjectItem.Report.ReportDisplay[ iDataCnt ].DataValid;
                if ( bValid )
                {
                    NwUpperCount++;

                    // Each valid item sets the flag of its own kind; further items of the same
                    // kind set the same flag again, so the flag records presence, not a count.
                    if ( this._AS60ConversionProjectItem.Report.ReportDisplay[ iDataCnt ].OctaveIndex
                         == DataAdditionKind.Main )
                        bUpperDisplay[ 0 ] = true;

                    if ( this._AS60ConversionProjectItem.Report.ReportDisplay[ iDataCnt ].OctaveIndex
                         == DataAdditionKind.Sub1 )
                        bUpperDisplay[ 1 ] = true;

                    if ( this._AS60ConversionProjectItem.Report.ReportDisplay[ iDataCnt ].OctaveIndex
                         == DataAdditionKind.Sub2 )
                        bUpperDisplay[ 2 ] = true;

                    if ( this._AS60ConversionProjectItem.Report.ReportDisplay[ iDataCnt ].OctaveIndex
                         == DataAdditionKind.Sub3 )
                        bUpperDisplay[ 3 ] = true;
                }
            }

            // Each sound channel contributes one Over and one Under column to the column count
            // below.
            int iSoundChannelCount = this.GetSoundChannelCount();

            //GRID初期化
            //項目の作成
            this.dataGridViewBaseTimeZone.Columns.Clear();

            //1.時間帯項目作成
            DataGridViewTextBoxColumn Column = new DataGridViewTextBoxColumn();
            Column.HeaderText = Resources.HeaderTimeZoneLong;
            Column.Width = 120;
            Column.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column.ReadOnly = true;
            Column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewBaseTimeZone.Columns.Add( Column );

            //2.測定項目作成
            for ( iCnt = 0; iCnt <= 4 - 1; iCnt++ )
            {
                // Example: with two valid Main items and one valid Sub2 item, this loop adds two
                // columns for index 0, skips indexes 1 and 3, then adds one column for index 2.
                cDataAdditionKind = GetDataAdditionKindOfIndex( iCnt );

                if ( !bUpperDisplay[ iCnt ] )
                    continue;

                for ( iColumn = 0;
                      iColumn <= this._AS60ConversionProjectItem.Report.ReportDisplay.Count - 1;
                      iColumn++ )
                {
                    if ( this._AS60ConversionProjectItem.Report.ReportDisplay[ iColumn ].DataValid
                         && this._AS60ConversionProjectItem.Report.ReportDisplay[ iColumn ].OctaveIndex == cDataAdditionKind )
                    {
                        Column = new DataGridViewTextBoxColumn();
                        Column.Width = 120;
                        Column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        Column.SortMode = DataGridViewColumnSortMode.NotSortable;

                        DataKind kd = this._AS60ConversionProjectItem.Report.ReportDisplay[ iColumn ].DataIndex;
                        switch ( kd )
                        {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                // The header text set here is provisional. The labelling pass
                                // below writes HeaderCell.Value, with the channel prefix, for
                                // these same columns.
                                Column.HeaderText = "*" + StringAdapter.DataKindToStrDisp( kd, false );
                                break;
                            default:
                                Column.HeaderText = "*" + StringAdapter.DataKindToStrDisp( kd, false );
                                break;
                        }

                        Column.ReadOnly = true;
                        this.dataGridViewBaseTimeZone.Columns.Add( Column );
                    }
                }

            }

            // With Lden, an extra column with an empty header is added, and the row count grows by
            // one.
            if ( LdnDisplay )
            {
                Column = new DataGridViewTextBoxColumn();
                Column.Width = 120;
                Column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                Column.SortMode = DataGridViewColumnSortMode.NotSortable;

                Column.HeaderText = "";
                this.dataGridViewBaseTimeZone.Columns.Add( Column );

                // Setting ColumnCount removes or appends text-box columns at the end until the
                // total matches. Example: 3 valid items and 2 sound channels give 1 + 3 + 4 + 1 +
                // 1 = 10 columns here, or 9 in the branch without Lden.
                this.dataGridViewBaseTimeZone.ColumnCount = 1         //時間帯
                                                            + NwUpperCount  //データ
                                                            + 2*iSoundChannelCount //オーバ・アンダー(音場chの数だけ)
                                                            + 1         //範囲外
                                                            + 1;         //Ldenラベル
                this.dataGridViewBaseTimeZone.RowCount = this._TimeZoneData.Count + 1;


            }
            else
            {
                // Without Lden, the grid has exactly one row per time zone.
                this.dataGridViewBaseTimeZone.RowCount = this._TimeZoneData.Count;
                this.dataGridViewBaseTimeZone.ColumnCount = 1         //時間帯
                                                            + NwUpperCount  //データ
                                                            + 2*iSoundChannelCount //オーバ・アンダー(音場chの数だけ)
                                                            + 1;         //範囲外
            }


            //データの挿入
            //時間帯項目
            this.dataGridViewBaseTimeZone.Columns[ 0 ].Width = 120;
            this.dataGridViewBaseTimeZone.Columns[ 0 ].DefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleLeft;

            this.dataGridViewBaseTimeZone.Columns[ 0 ].HeaderCell.Value =
                " " + Resources.HeaderTimeZoneLong + " ";

            //測定値
            iColumn = 1;
            // Labelling pass: iColumn starts at 1 because column 0 holds the time-zone label, and
            // it moves one step for each column labelled.
            for ( iBaseTimeIndex = 0; iBaseTimeIndex < 4; iBaseTimeIndex++ )
            {
                cDataAdditionKind = GetDataAdditionKindOfIndex( iBaseTimeIndex );

                if ( !bUpperDisplay[ iBaseTimeIndex ] )
                    continue;

                if ( iBaseTimeIndex == 0 )
                {
                    // The Main kind is labelled only when _SoundChannel contains the Main flag,
                    // while a Sub kind needs only a valid item. The channel prefix chosen here
                    // begins every header in that kind's block.
                    if ( (this._SoundChannel & SoundChannel.Main) != SoundChannel.Main )
                        continue;
                    strChannel = "Main ";
                }
                else if ( iBaseTimeIndex == 1 )
                    strChannel = "Sub1 ";
                else if ( iBaseTimeIndex == 2 )
                    strChannel = "Sub2 ";
                else if ( iBaseTimeIndex == 3 )
                    strChannel = "Sub3 ";
                else
                    continue;

                for ( iDataCnt = 0;
                      iDataCnt <= this._AS60ConversionProjectItem.Report.ReportDisplay.Count - 1;
                      iDataCnt++ )
                {
                    if ( this._AS60ConversionProjectItem.Report.ReportDisplay[ iDataCnt ].DataValid
                         && this._AS60ConversionProjectItem.Report.ReportDisplay[ iDataCnt ].OctaveIndex == cDataAdditionKind )
                    {
                        this.dataGridViewBaseTimeZone.Columns[ iColumn ].Width = 120;
                        this.dataGridViewBaseTimeZone.Columns[ iColumn ].DefaultCellStyle.Alignment =
                            DataGridViewContentAlignment.MiddleRight;


                        DataKind kd = this._AS60ConversionProjectItem.Report.ReportDisplay[ iDataCnt ].DataIndex;
                        // LN1 to LN5 headers get an asterisk in front of the channel prefix. Other
                        // kinds show only the prefix and the name.
                        switch ( kd )
                        {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                this.dataGridViewBaseTimeZone.Columns[ iColumn ].HeaderCell.Value =
                                    "*" + strChannel + StringAdapter.DataKindToStrDisp( kd, false );
                                break;
                            default:
                                this.dataGridViewBaseTimeZone.Columns[ iColumn ].HeaderCell.Value =
                                    strChannel + StringAdapter.DataKindToStrDisp( kd, false );
                                break;
                        }

                        iColumn = iColumn + 1;
                    }
                }

                // Each labelled kind block ends with two narrower columns, Over then Under. These
                // match the two boolean cells the fill pass writes after that block's values.
                this.dataGridViewBaseTimeZone.Columns[ iColumn ].Width = 80;
                this.dataGridViewBaseTimeZone.Columns[ iColumn ].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                this.dataGridViewBaseTimeZone.Columns[ iColumn ].HeaderCell.Value = strChannel + Resources.HeaderOver;
                iColumn = iColumn + 1;

                this.dataGridViewBaseTimeZone.Columns[ iColumn ].Width = 80;
                this.dataGridViewBaseTimeZone.Columns[ iColumn ].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                this.dataGridViewBaseTimeZone.Columns[ iColumn ].HeaderCell.Value = strChannel + Resources.HeaderUnder;
                iColumn = iColumn + 1;
            }


            // After all kind blocks comes the invalid-range column. When Lden is shown, the next
            // column carries the Lden name from _TimeZoneData.
            this.dataGridViewBaseTimeZone.Columns[ iColumn ].Width = 120;
            this.dataGridViewBaseTimeZone.Columns[ iColumn ].DefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewBaseTimeZone.Columns[ iColumn ].HeaderCell.Value = Resources.HeaderInvalidRange;

            if ( LdnDisplay )
            {
                iColumn = iColumn + 1;

                this.dataGridViewBaseTimeZone.Columns[ iColumn ].Width = 80;
                this.dataGridViewBaseTimeZone.Columns[ iColumn ].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                this.dataGridViewBaseTimeZone.Columns[ iColumn ].HeaderCell.Value = this._TimeZoneData.LdenName;
            }


            // Covers column 1 through the last, including columns appended by the ColumnCount
            // setter, which were not set to NotSortable when they were created.
            for ( iColumn = 1; iColumn <= this.dataGridViewBaseTimeZone.ColumnCount - 1; iColumn++ )
            {
                this.dataGridViewBaseTimeZone.Columns[ iColumn ].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                this.dataGridViewBaseTimeZone.Columns[ iColumn ].SortMode = DataGridViewColumnSortMode.NotSortable;
            }


            // Fill pass: one grid row per time zone. It walks the kinds and items in the same
            // order as the header passes, so each value lands under its header.
            for ( iBaseTimeIndex = 0; iBaseTimeIndex <= this._TimeZoneData.Count - 1; iBaseTimeIndex++ )
            {
                //測定値
                iColumn = 1;
                for ( iCnt = 0; iCnt < 4; iCnt++ )
                {
                    cDataAdditionKind = GetDataAdditionKindOfIndex( iCnt );

                    // Maps the data kind to the sound channel used for the Over and Under lookups.
                    // Non remains only when the kind matches none of the four.
                    SoundChannel cChannel = SoundChannel.Non;
                    if ( DataAdditionKind.Main == cDataAdditionKind )
                        cChannel = SoundChannel.Main;
                    else if ( DataAdditionKind.Sub1 == cDataAdditionKind )
                        cChannel = SoundChannel.Sub1;
                    else if ( DataAdditionKind.Sub2 == cDataAdditionKind )
                        cChannel = SoundChannel.Sub2;
                    else if ( DataAdditionKind.Sub3 == cDataAdditionKind )
                        cChannel = SoundChannel.Sub3;

                    if ( bUpperDisplay[ iCnt ] )
                    {
                        // The time-zone label, built from the zone's start and end hours, is
                        // written to column 0 once per displayed kind; each write stores the same
                        // value.
                        this.dataGridViewBaseTimeZone[ 0, iBaseTimeIndex ].Value =
                            StringAdapter.BaseTimeFormat( this._TimeZoneData[ iBaseTimeIndex ].StartHour,
                                                          this._TimeZoneData[ iBaseTimeIndex ].EndHour );

                        // Uses the same filter as the header passes: valid items whose kind
                        // matches, in list order.
                        for ( iDataCnt = 0;
                              iDataCnt <= this._AS60ConversionProjectItem.Report.ReportDisplay.Count - 1;
                              iDataCnt++ )
                        {
                            if ( this._AS60ConversionProjectItem.Report.ReportDisplay[ iDataCnt ].DataValid
                                 && this._AS60ConversionProjectItem.Report.ReportDisplay[ iDataCnt ].OctaveIndex == cDataAdditionKind )
                            {
                                // DoEvents runs pending window messages before each cell is
                                // written. This keeps the form responsive during a long fill, but
                                // it also lets other UI handlers run before the grid is complete.
                                Application.DoEvents();
                                // Each cell holds the zone's calculated result for this item's
                                // data kind and this addition kind, converted to text.
                                this.dataGridViewBaseTimeZone[ iColumn, iBaseTimeIndex ].Value =
                                    StringAdapter.MeasDataToString(
                                        this._TimeZoneData[ iBaseTimeIndex ].GetCalcItems(
                                            this._AS60ConversionProjectItem.Report.ReportDisplay[ iDataCnt ].DataIndex,
                                            cDataAdditionKind ) );

                                iColumn = iColumn + 1;
                            }
                        }

                        // Over and Under are the zone's per-channel booleans, written right after
                        // the kind's value columns.
                        this.dataGridViewBaseTimeZone[ iColumn, iBaseTimeIndex ].Value =
                            StringAdapter.BoolToString(
                                this._TimeZoneData[ iBaseTimeIndex ].OverSoundCalcData( cChannel ) );
                        iColumn = iColumn + 1;

                        this.dataGridViewBaseTimeZone[ iColumn, iBaseTimeIndex ].Value =
                            StringAdapter.BoolToString(
                                this._TimeZoneData[ iBaseTimeIndex ].UnderSoundCalcData( cChannel ) );
                        iColumn = iColumn + 1;
                    }
                }

                // After the four kinds, iColumn points at this row's invalid-range column.
                this.dataGridViewBaseTimeZone[ iColumn, iBaseTimeIndex ].Value =
                    StringAdapter.BoolToString( this._TimeZoneData[ iBaseTimeIndex ].InvalidData );
            }

            // iColumn still holds the invalid-range column from the last row filled, so one step
            // to the right is the Lden column.
            if ( LdnDisplay )
            {
                iColumn = iColumn + 1;
                this.dataGridViewBaseTimeZone[ iColumn, 4 ].Value = StringAdapter.MeasDataToString( this._TimeZoneData.Lden);
            }


            //ラベル非表示
            this.labelAverageNoData.Visible = false;

            // AllCells sizing fits each column to its header and cell text, so the fixed widths
            // set above do not decide the final widths. ClearGrid turns sizing back to None.
            this.dataGridViewBaseTimeZone.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// データの更新
        /// </summary>
        public void UpdateStoreFileData( ReportType reportType )
        {
            // Both charts get the same axis range and the same series set. The tab is then chosen
            // from the saved mode: DailyMode for Daily reports, PeriodMode otherwise. True selects
            // tab 1 (the average chart) and false selects tab 0 (the calculated-value chart);
            // SetTabSelect writes these flags back from the tab.
            this.UpdateStoreFileData(reportType, tChartCalcValue );
            this.UpdateStoreFileData(reportType, tChartAverageValue );

            if ( reportType == ReportType.Daily )
            {
                if ( this._AS60ConversionProjectItem.Report.DailyMode )
                {
                    this.tabControlData.SelectedIndex = 1;
                }
                else
                {
                    this.tabControlData.SelectedIndex = 0;
                }
            }
            else
            {
                if ( this._AS60ConversionProjectItem.Report.PeriodMode )
                {
                    this.tabControlData.SelectedIndex = 1;
                }
                else
                {
                    this.tabControlData.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// データの更新
        /// </summary>
        private void UpdateStoreFileData(ReportType reportType, TChart targetChart)
        {
            //スケールを実線にするか、点線にするか、設定をする
            targetChart.Chart.Axes.Left.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            targetChart.Chart.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;

            //Axisの自動修正機能を無効する
            targetChart.Chart.Axes.Left.Automatic = false;
            // With Automatic turned off, the chart keeps the Minimum and Maximum set below instead
            // of recomputing them from its data.
            targetChart.Chart.Axes.Bottom.Automatic = false;

            // 軸のスケール
            if ( reportType == ReportType.Daily )
            {
                // Every DailyScale value falls to default. The bottom axis spans the whole start
                // day, from midnight to the next midnight, expressed as OLE Automation date
                // doubles.
                switch ( this._AS60ConversionProjectItem.Report.DailyScale )
                {
                    default:
                    targetChart.Chart.Axes.Bottom.Minimum = this._AS60ConversionProjectItem.Data.InformationData.StartDate.Date.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = this._AS60ConversionProjectItem.Data.InformationData.StartDate.Date.AddDays( 1 ).ToOADate();
                        break;
                }
            }
            else
            {
                // Every PeriodScale value also falls to default. The axis runs from the start date
                // to the end date, each first passed through CommonDef.RoundSecond.
                switch ( this._AS60ConversionProjectItem.Report.PeriodScale )
                {
                    default:
                    targetChart.Chart.Axes.Bottom.Minimum = CommonDef.RoundSecond(this._AS60ConversionProjectItem.Data.InformationData.StartDate).ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = CommonDef.RoundSecond(this._AS60ConversionProjectItem.Data.InformationData.EndDate).ToOADate();
                        break;
                }
            }

            // Counts the valid report items; each one is a candidate for a chart series.
            int iDataCount = 0;
            for ( int iCount = 0; iCount <= this._AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; iCount++ )
            {
                bool bValid = this._AS60ConversionProjectItem.Report.ReportDisplay[ iCount ].DataValid;
                if ( bValid )
                {
                    iDataCount++;
                }
            }

            for ( int iCount = 0; iCount <= iDataCount - 1; iCount++ )
            {
                // For NL43-series and NX43RT63RT machine names, every candidate gets a series. For
                // any other machine, only the first 32 do.
                if(Common.IsNL43Series(this._AS60ConversionProjectItem.Data.InformationData.MachineName)
                    || Common.IsNX43RT63RT( this._AS60ConversionProjectItem.Data.InformationData.MachineName )
                    || iCount < 32)
                {
                    // Constructing the Line with the chart attaches the series to it, so repeated
                    // calls add more series unless ClearGraph runs first.
                    Steema.TeeChart.Styles.Line series = new Steema.TeeChart.Styles.Line( targetChart.Chart );

                    // The color comes from the configured sound gradation for the item's data kind
                    // and is always looked up as the Main kind.
                    System.Drawing.Color color = ( AS60Config.Instance().AnalysisConfig.SoundGradationList )
                        .GetColor( AS60Config.Instance().AnalysisConfig.SoundGradation, this._AS60ConversionProjectItem.Report.ReportDisplay[iCount].DataIndex, DataAdditionKind.Main );

                    series.Color = color;
                    // Stairs draws horizontal steps between points instead of sloped lines.
                    series.Stairs = true;

                    series.Title = StringAdapter.DataKindToStrDisp( this._AS60ConversionProjectItem.Report.ReportDisplay[iCount].DataIndex, false );

                    //目盛の表示
                    targetChart.Chart[0].XValues.DateTime = true;

                    //日時軸の表示形式
                    targetChart.Chart.Axes.Bottom.Labels.DateTimeFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm";
                }
            }
            
            // Redraws the chart with the new axis range and series.
            targetChart.Update();
        }

        /// <summary>
        /// グラフのクリア
        /// </summary>
        private void ClearGraph()
        {
            // Removes every series from both charts. UpdateStoreFileData only adds series, so
            // clearing first stops each refresh from stacking new series on the old ones.
            tChartCalcValue.Chart.Series.Clear();
            tChartAverageValue.Chart.Series.Clear();
        }

        /// <summary>
        /// グリッドのクリア
        /// </summary>
        private void ClearGrid()
        {
            //2.計算値
            this.dataGridViewCalcValue.Rows.Clear();
            // Only the rows are removed here; the columns stay. Setting sizing back to None undoes
            // the AllCells mode that the grid update sets.
            this.dataGridViewCalcValue.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            //3.1時間平均
            this.dataGridViewAveragePerHour.Rows.Clear();
            this.dataGridViewAveragePerHour.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            //時間帯
            this.dataGridViewBaseTimeZone.Rows.Clear();
            this.dataGridViewBaseTimeZone.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            //ラベル表示
            this.labelAverageNoData.Visible = true;
            // Both no-data labels stay visible until a refresh fills the grids;
            // UpdateBaseTimeGridNL43 hides labelAverageNoData again.
            this.labelCalcNoData.Visible = true;
        }

        /// <summary>
        /// 期間統計結果の設定
        /// </summary>
        public void SetPeriodStatisticsData( PeriodStatistics periodStatistics )
        {
            // Stores references to the period results. The grid update reads _TimeZoneData, so
            // this call must come before it.
            this._StatisticsValueList = periodStatistics.StatisticsData;
            this._StatisticsAverageList = periodStatistics.StatisticsAverage;
            this._TimeZoneData = periodStatistics.TimeZoneData;
            this._MaxValue = periodStatistics.MaxData;
            this._MinValue = periodStatistics.MinData;

        }

        /// <summary>
        /// 日別統計結果の設定
        /// </summary>
        public void SetDailyStatisticsData( DailyStatisticsData dailyStatisticsData, int dateIndex )
        {
            // dateIndex selects one day's lists and time zones and must be a valid index into
            // each. The max and min data are taken whole, not per day.
            this._StatisticsValueList = dailyStatisticsData.StatisticsData[dateIndex];
            this._StatisticsAverageList = dailyStatisticsData.StatisticsAverage[dateIndex];
            this._TimeZoneData = dailyStatisticsData.TimeZoneData[dateIndex];
            this._MaxValue = dailyStatisticsData.MaxData;
            this._MinValue = dailyStatisticsData.MinData;
        }

        public void SetAS60ConversionProject(AS60ConversionProject aS60ConversionProject)
        {
            this._AS60ConversionProject = aS60ConversionProject;
        }
        
        public void SetAS60ConversionProjectItem( AS60ConversionProjectItem aS60ConversionProjectItem )
        {
            // The item's Report settings and Data information drive every grid column and chart
            // axis in this class, so it must be set before any update.
            this._AS60ConversionProjectItem = aS60ConversionProjectItem;
        }

        /// <summary>
        /// 出力レポートの設定
        /// </summary>
        public ReportDisplay ReportDisplay
        {
            get
            {
                return _ReportDisplay;
            }

            set
            {
                this._ReportDisplay = value;
            }
        }

        /// <summary>
        /// 出力レポートの設定
        /// </summary>
        public void SetReportType( ReportType reportType )
        {
            this._ReportType = reportType;
        }


        /// <summary>
        /// クリップボードへのコピー
        /// </summary>
        protected void SetTChartClipboard(Steema.TeeChart.TChart i_Chart)
        {
            // The bitmap is sized to the chart control and made compatible with the chart's screen
            // graphics.
            Bitmap wkBitmap = new Bitmap( i_Chart.Width, i_Chart.Height, i_Chart.CreateGraphics() );

            // The source is the chart's on-screen device context, so the copy captures the pixels
            // as drawn rather than a fresh rendering.
            IntPtr hSrcDC = i_Chart.CreateGraphics().GetHdc();

            Graphics dstGraphics = Graphics.FromImage( wkBitmap );
            IntPtr hDstDC = dstGraphics.GetHdc();


            //  用意したデバイスコンテキストに 対して、BitBlt API を使って欲しい画像をビットブロック転送
            BitBlt( hDstDC, 0, 0, wkBitmap.Width, wkBitmap.Height, hSrcDC, 0, 0, (int) CopyPixelOperation.SourceCopy );

            // The destination handle is released before the Graphics is disposed and before the
            // bitmap is handed on, because GDI+ cannot use the bitmap while its HDC is held.
            dstGraphics.ReleaseHdc( hDstDC );
            dstGraphics.Dispose();

            // Puts the bitmap on the clipboard in the standard Bitmap format.
            Clipboard.SetData( DataFormats.Bitmap, wkBitmap );
        }

        public void CopyChartClipBoard()
        {
			// Tab 0 copies the calculated-value chart and any other tab copies the average chart,
			// the same mapping GetChart uses.
			if ( this.tabControlData.SelectedIndex == 0 )
			{
                SetTChartClipboard( this.tChartCalcValue );
			}
			else
			{
                SetTChartClipboard( this.tChartAverageValue );
			}
        }

        public void SetTabSelect( ReportType reportType, AS60ConversionProjectItem aS60ConversionProjectItem )
        {
            // Writes the current tab back into the project item: tab 0 clears the mode flag and
            // any other tab sets it. Report types other than Daily and Period change nothing.
            switch ( reportType )
            {
                case ReportType.Daily:
                    if ( this.tabControlData.SelectedIndex == 0 )
                    {
                        aS60ConversionProjectItem.Report.DailyMode = false;
                    }
                    else
                    {
                        aS60ConversionProjectItem.Report.DailyMode = true;
                    }
                    break;

                case ReportType.Period:
                    if ( this.tabControlData.SelectedIndex == 0 )
                    {
                        aS60ConversionProjectItem.Report.PeriodMode = false;
                    }
                    else
                    {
                        aS60ConversionProjectItem.Report.PeriodMode = true;
                    }
                    break;
            }
        }

        public Steema.TeeChart.TChart GetChart(int selectIndex)
        {
            // Index 0 returns the calculated-value chart; every other value, including negative
            // ones, returns the average chart.
            if(selectIndex == 0)
            {
                return this.tChartCalcValue;
            }
            else
            {
                return this.tChartAverageValue;
            }
        }
    }
}
