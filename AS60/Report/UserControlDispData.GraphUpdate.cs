/*
 * Builds and updates the two graph pages of the measurement-data control: one chart for calculated
 * values and one for averages, each paired with a grid. UpdateGraph rebuilds both charts. It
 * clears their tools, re-runs init to recreate the cursor line and the legend scroll bars, and
 * computes range-over flags. It then hands each statistics list to UpdateGraphData, which picks a
 * drawing routine by display type and machine model. Selecting a grid row moves a red vertical
 * cursor on the matching chart, and right-clicking a chart opens a Y-scale dialog whose result
 * goes to a callback. The project item, the statistics lists and the channel and min/max fields
 * must be set before UpdateGraph runs, since it reads them without null checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace Drameza.ELVERIX.AS60.Report
{

    /// <summary>
    /// 測定データ表示コントロール
    /// </summary>
    public partial class UserControlDispData: UserControl
    {
        private ValueColorList _ValueColorList = new ValueColorList();
        private ReportDisplay _ReportDisplay = new ReportDisplay();

        /// <summary>
        /// One flag per data tab, filled by SetRangeOverVisible: index 0 for the calculated-value
        /// list and index 1 for the average list.
        /// </summary>
        private bool[] _rangeOverVisible = new bool[2];

        public UserControlDispData()
        {
            InitializeComponent();
            // init must follow InitializeComponent, because it sets fonts and adds tools on the
            // chart controls that the designer code creates.
            init();
        }

        #region コントロール処理

        private void dataGridViewCalcValue_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The cursor only moves for a single selected row; an empty selection or a multi-row
            // selection leaves it where it is.
            if (dataGridViewCalcValue.SelectedRows.Count == 0) return;
            if (dataGridViewCalcValue.SelectedRows.Count >= 2) return;

            // The first selected cell is expected to hold a date/time string. Its OLE Automation
            // date is the X value used on the chart's DateTime bottom axis.
            DateTime dt = Common.DateTimeParse(dataGridViewCalcValue.SelectedCells[0].Value.ToString(), false);

            // init creates the ColorLine before any scroll-bar tool, and UpdateGraph clears the
            // tools before calling init, so the code takes Tools[0] to be that cursor line.
            ColorLine cLineH = (ColorLine)tChartCalcValue.Tools[0];
            // The line is created inactive in init and only becomes visible once a row is first
            // entered.
            cLineH.Active = true;
            cLineH.Value = dt.ToOADate();
        }

        private void dataGridViewAveragePerHour_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridViewAveragePerHour.SelectedRows.Count == 0) return;
            if (dataGridViewAveragePerHour.SelectedRows.Count >= 2) return;

            // Same handling as the calculated-value grid, but it drives the cursor on the average
            // chart.
            DateTime dt = Common.DateTimeParse(dataGridViewAveragePerHour.SelectedCells[0].Value.ToString(), false);

            ColorLine cLineH = (ColorLine)tChartAverageValue.Tools[0];
            cLineH.Active = true;
            cLineH.Value = dt.ToOADate();
        }

        private void ToolStripMenuItemCopyClipBoard_Click(object sender, EventArgs e)
        {
            // _DataGridView is set by a right-click in dataGridView_MouseDown and cleared when the
            // clicked grid has no rows or the graph is rebuilt. With no grid recorded, the menu
            // does nothing.
            if (_DataGridView == null) return;

            // The header text is included so the pasted block carries the column titles along with
            // the selected cells.
            _DataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            DataObject dobj = _DataGridView.GetClipboardContent();
            Clipboard.SetText(dobj.GetText());
        }

        private void tChart_MouseClick(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                // Only a right click opens the Y-scale dialog. The scale item shown depends on
                // _ReportType: the daily scale for daily reports and the period scale for every
                // other type.
                FormGraphConfigBasic fGraphConfigBasic = new FormGraphConfigBasic();

                if(_ReportType == ReportType.Daily)
                    fGraphConfigBasic.YScaleItem = _AS60ConversionProjectItem.Report.DailyScale;
                else
                    fGraphConfigBasic.YScaleItem = _AS60ConversionProjectItem.Report.PeriodScale;

                fGraphConfigBasic.SetAnotherUnit("");

                // The edited scale is passed on only when the user confirms with OK and a callback
                // has been registered; otherwise the dialog's changes are dropped.
                if (fGraphConfigBasic.ShowDialog() == DialogResult.OK && _OnContextGraphConfigBasic != null)
                {
                    _OnContextGraphConfigBasic(fGraphConfigBasic.YScaleItem);
                }
                    

                // The modal dialog is disposed explicitly because ShowDialog does not dispose the
                // form when it closes.
                fGraphConfigBasic.Dispose();
            }
        }

        private void dataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Any mouse button on an empty grid clears the clipboard source, so the copy menu
            // cannot copy from a grid with no rows.
            if ((sender as DataGridView).RowCount <= 0)
            {
                _DataGridView = null;
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                // Only a right click on a non-empty grid records it as the grid the context-menu
                // copy will read from.
                _DataGridView = sender as DataGridView;
            }
        }

        private void tChart_AfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {
            // After each redraw the unit caption is written near the top-left corner at (24, 0).
            // It shows the alternative unit when one is set, and "dB" when that string is empty.
            if (_AS60ConversionProjectItem != null)
            {
                g.SetTextAlign(StringAlignment.Near);
                string s = _AS60ConversionProjectItem.Data.InformationData.AnotherUnit;

                if (s == "")
                    s = "dB";

                g.TextOut(24, 0, s);
            }
        }

        private void tChart_GetAxisLabel(object sender, GetAxisLabelEventArgs e)
        {
            // Left alone when no project item is set. Otherwise every label is padded to 10
            // characters so the axis keeps a fixed width.
            if(_AS60ConversionProjectItem != null)
            {
                if (_AS60ConversionProjectItem.Data.InformationData.AnotherUnit != "")
                {
                    // With an alternative unit, the label must parse as a number. For example,
                    // 1234.5 formatted with "e2" becomes "1.23e+003", which is then padded to "
                    // 1.23e+003".
                    double dbl = double.Parse(e.LabelText);
                    e.LabelText = dbl.ToString("e2").PadLeft(10);
                }
                else
                    e.LabelText = e.LabelText.PadLeft(10);
            }
        }

        #endregion

        #region パーシャルメソッド

        private void init()
        {
            // グラフデータ初期化
            //-----------------------
            tChartCalcValue.Chart.Legend.TopLeftPos = 0;
            // Both charts get identical 8-point Tahoma fonts for the legend and both axes. The
            // legend symbol is drawn 50 wide with the series pen.
            tChartCalcValue.Chart.Legend.Font = new Steema.TeeChart.Drawing.ChartFont(tChartCalcValue.Chart, new Font("tahoma", 8));
            tChartCalcValue.Legend.Symbol.DefaultPen = true;
            tChartCalcValue.Legend.Symbol.Width = 50;

            tChartCalcValue.Chart.Axes.Left.Labels.Font = new Steema.TeeChart.Drawing.ChartFont(tChartCalcValue.Chart, new Font("tahoma", 8));
            tChartCalcValue.Chart.Axes.Bottom.Labels.Font = new Steema.TeeChart.Drawing.ChartFont(tChartCalcValue.Chart, new Font("tahoma", 8));
            tChartCalcValue.Chart.AutoRepaint = true;

            tChartAverageValue.Chart.Legend.TopLeftPos = 0;
            tChartAverageValue.Chart.Legend.Font = new Steema.TeeChart.Drawing.ChartFont(tChartAverageValue.Chart, new Font("tahoma", 8));
            tChartAverageValue.Legend.Symbol.DefaultPen = true;
            tChartAverageValue.Legend.Symbol.Width = 50;

            tChartAverageValue.Chart.Axes.Left.Labels.Font = new Steema.TeeChart.Drawing.ChartFont(tChartAverageValue.Chart, new Font("tahoma", 8));
            tChartAverageValue.Chart.Axes.Bottom.Labels.Font = new Steema.TeeChart.Drawing.ChartFont(tChartAverageValue.Chart, new Font("tahoma", 8));
            tChartAverageValue.Chart.AutoRepaint = true;

            // グラフ線作成
            //-------------------
            ColorLine ColorLineH = new ColorLine(tChartCalcValue.Chart);
            // The cursor line is tied to the bottom (time) axis, so its Value is an OLE Automation
            // date set from the grid row handlers. It cannot be dragged and stays hidden until a
            // row is entered.
            ColorLineH.Axis = tChartCalcValue.Axes.Bottom;
            ColorLineH.Pen.Color = System.Drawing.Color.Red;
            ColorLineH.Pen.Width = 1;
            ColorLineH.AllowDrag = false;
            ColorLineH.Active = false;

            // Same cursor setup for the average chart; this is the Tools[0] read by
            // dataGridViewAveragePerHour_RowEnter.
            ColorLine ColorLineM = new ColorLine(tChartAverageValue.Chart);
            ColorLineM.Axis = tChartAverageValue.Axes.Bottom;
            ColorLineM.Pen.Color = System.Drawing.Color.Red;
            ColorLineM.Pen.Width = 1;
            ColorLineM.AllowDrag = false;
            ColorLineM.Active = false;


            //レンジオーバー判定追加
            if (_AS60ConversionProjectItem != null)
            {
                // Legend scroll bars are added only for vibration displays or NL43-series and
                // NX43RT/63RT machines, drawn only when needed. With no project item, none is
                // added. UpdateGraph clears the tools and re-runs init, so the scroll bars follow
                // the current project.
                switch (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay)
                {
                    case MachineDisplayType.Vibration:
                        legendScrollCalcBar = new Steema.TeeChart.Tools.LegendScrollBar();
                        legendScrollAverageBar = new Steema.TeeChart.Tools.LegendScrollBar();
                        legendScrollCalcBar.DrawStyle = ScrollBarDrawStyle.WhenNeeded;
                        legendScrollAverageBar.DrawStyle = ScrollBarDrawStyle.WhenNeeded;
                        tChartCalcValue.Tools.Add(legendScrollCalcBar);
                        tChartAverageValue.Tools.Add(legendScrollAverageBar);
                        tChartCalcValue.Invalidate();
                        tChartAverageValue.Invalidate();
                        break;
                    default:
                        if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName) || 
                            Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
                        {
                            legendScrollCalcBar = new Steema.TeeChart.Tools.LegendScrollBar();
                            legendScrollAverageBar = new Steema.TeeChart.Tools.LegendScrollBar();
                            legendScrollCalcBar.DrawStyle = ScrollBarDrawStyle.WhenNeeded;
                            legendScrollAverageBar.DrawStyle = ScrollBarDrawStyle.WhenNeeded;
                            tChartCalcValue.Tools.Add(legendScrollCalcBar);
                            tChartAverageValue.Tools.Add(legendScrollAverageBar);
                            tChartCalcValue.Invalidate();
                            tChartAverageValue.Invalidate();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// ｙ軸更新
        /// </summary>
        /// <param name="reportType"></param>
        public void UpdateGraphYValue(ReportType reportType)
        {
            // Resets the left-axis range on both charts from the same scale item without
            // rebuilding any series.
            UpdateGraphYValue(reportType, tChartCalcValue);
            UpdateGraphYValue(reportType, tChartAverageValue);
        }

        public void UpdateGraph(ReportType reportType)
        {

            // Rebuild order: the clipboard source is reset and the tools are cleared before init.
            // That keeps init from stacking a second cursor line and second scroll bars onto the
            // charts.
            _DataGridView = null;
            //グラフ更新
            //--------------------
            tChartCalcValue.Tools.Clear();
            tChartAverageValue.Tools.Clear();

            init();

            ClearGraph();

            // The range-over panel is hidden here. Each tab's flag is computed from its own list:
            // 0 for calculated values, 1 for averages.
            panelRangeOver.Visible = false;
            SetRangeOverVisible(0, _StatisticsValueList);
            SetRangeOverVisible(1, _StatisticsAverageList);

            int tabIdx = this.tabControlData.SelectedIndex;

            // Both branches draw the chart on the tab that is not current first, then switch back
            // and draw the current one. Each chart's tab is selected while its series are built,
            // and DoEvents lets pending UI messages run between the two draws.
            if (tabIdx == 0)
            {
                tabControlData.SelectedIndex = 1;

                UpdateGraphData(reportType, GridDataType.Average, tChartAverageValue, _StatisticsAverageList);
                Application.DoEvents();
                tChartAverageValue.Refresh();

                this.tabControlData.SelectedIndex = tabIdx;

                UpdateGraphData(reportType, GridDataType.Calc, tChartCalcValue, _StatisticsValueList);
                tChartCalcValue.Refresh();
                Application.DoEvents();
            }
            else
            {
                this.tabControlData.SelectedIndex = 0;
                UpdateGraphData(reportType, GridDataType.Calc, tChartCalcValue, _StatisticsValueList);
                tChartCalcValue.Refresh();
                Application.DoEvents();

                this.tabControlData.SelectedIndex = tabIdx;

                UpdateGraphData(reportType, GridDataType.Average, tChartAverageValue, _StatisticsAverageList);
                tChartAverageValue.Refresh();
                Application.DoEvents();
            }

            // After drawing, the shown tab is set from the project's report mode for the report
            // type: a true Daily/Period mode selects tab 1 (averages), false selects tab 0.
            if (reportType == ReportType.Daily)
            {
                if (_AS60ConversionProjectItem.Report.DailyMode == true)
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
                if (_AS60ConversionProjectItem.Report.PeriodMode == true)
                {
                    this.tabControlData.SelectedIndex = 1;
                }
                else
                {
                    this.tabControlData.SelectedIndex = 0;
                }
            }
        }

        private void SetRangeOverVisible(int tabIdx, StatisticsDataList statisticsList)
        {
            // Starts false, so an empty list or one with no range-over record leaves the tab's
            // flag cleared.
            _rangeOverVisible[tabIdx] = false;

            // Vibration displays check the three channel indices (0 to 2) mapped by
            // IndexToVibrationChannel. Only channels whose bit is set in the _VibrationChannel
            // flag mask are checked, and the first range-over record ends the search.
            if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
            {
                //VM55/57
                for (int ch = 0; ch < 3; ch++)
                {
                    VibrationChannel vibChannel = Common.IndexToVibrationChannel(ch);

                    if ((_VibrationChannel & vibChannel) == vibChannel)
                    {
                        for (int r = 0; r <= statisticsList.Count - 1; r++)
                        {
                            //レンジオーバー判定
                            if (statisticsList[r].OverVibrationCalcData(vibChannel) == true)
                            {
                                _rangeOverVisible[tabIdx] = true;
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                // NL43-series and NX43RT/63RT machines check the four sound channels (Main, Sub1
                // to Sub3), skipping those the project marks invalid. Each DataAdditionKind is
                // mapped to the matching SoundChannel before asking a record whether it is over
                // range.
                if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName) ||
                    Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
                {
                    //NL43/NXRT63/63RT
                    DataAdditionKind[] soundChannels =
                      {
                          DataAdditionKind.Main,
                          DataAdditionKind.Sub1,
                          DataAdditionKind.Sub2,
                          DataAdditionKind.Sub3
                      };

                    for (int snd = 0; snd < 4; snd++)
                    {
                        if (_AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(soundChannels[snd]))
                        {
                            SoundChannel soundChannel = SoundChannel.Non;

                            if (DataAdditionKind.Main == soundChannels[snd])
                                soundChannel = SoundChannel.Main;
                            else if (DataAdditionKind.Sub1 == soundChannels[snd])
                                soundChannel = SoundChannel.Sub1;
                            else if (DataAdditionKind.Sub2 == soundChannels[snd])
                                soundChannel = SoundChannel.Sub2;
                            else if (DataAdditionKind.Sub3 == soundChannels[snd])
                                soundChannel = SoundChannel.Sub3;

                            bool rangeOver = false;

                            for (int r = 0; r < statisticsList.Count; r++)
                            {
                                //レンジオーバー判定
                                if (statisticsList[r].OverSoundCalcData(soundChannel) == true)
                                {
                                    rangeOver = true;
                                    break;
                                }
                            }

                            // The first valid channel with any range-over record sets the flag and
                            // stops. Later channels are not examined.
                            if (rangeOver == true)
                            {
                                _rangeOverVisible[tabIdx] = rangeOver;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    //AS60
                    for (int r = 0; r <= statisticsList.Count - 1; r++)
                    {
                        //レンジオーバー判定
                        if (statisticsList[r].OverCalcData == true)
                        {
                            _rangeOverVisible[tabIdx] = true;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// タブ変更
        /// </summary>
        /// <param name="index"></param>
        public void SelectDataIndex(int index)
        {
            // Index 0 selects the calculated-value tab; every other value, including negatives,
            // selects tab 1.
            switch (index)
            {
                case 0:
                    tabControlData.SelectedIndex = 0;
                    break;
                default:
                    tabControlData.SelectedIndex = 1;
                    break;
            }
        }

        /// <summary>
        /// タブ変更
        /// </summary>
        /// <param name="dailyMode"></param>
        public void UpdateTabIndex(bool dailyMode)
        {
            // Same mapping as the end of UpdateGraph: daily mode true shows tab 1, false shows tab
            // 0.
            if (dailyMode)
                tabControlData.SelectedIndex = 1;
            else
                tabControlData.SelectedIndex = 0;
        }

        #endregion

        #region 画面データ描画用メソッド

        /// <summary>
        /// グリッドに合成値を表示
        /// </summary>
        public void UpdateGrid(bool LdnDisplay)
        {
            // The grids are cleared first, then filled in a fixed order: calculated values,
            // averages, then the base-time grid, which receives the Ldn display switch.
            ClearGrid();

            UpdateCalcValueGrid();

            UpdateAverageValueGrid();

            UpdateBaseTimeGrid(LdnDisplay);
        }

        /// <summary>
        /// ｙ軸更新
        /// </summary>
        /// <param name="reportType"></param>
        private void UpdateGraphYValue(ReportType reportType, Steema.TeeChart.TChart targetChart)
        {
            AS60ConversionItem aS60ConversionItem = new AS60ConversionItem();

            YScaleItem yItem;
            // Daily reports use the daily scale; every other report type falls to the period
            // scale.
            switch (reportType)
            {
                case ReportType.Daily: yItem = _AS60ConversionProjectItem.Report.DailyScale; break;
                default: yItem = _AS60ConversionProjectItem.Report.PeriodScale; break;
            }

            YScaleModeCode yScaleMode;

            yScaleMode = yItem.YScaleMode;

            // Manual mode takes the stored lower and upper limits as the left-axis range. Any
            // other mode derives an auto range from the _MinValue and _MaxValue fields through
            // GraphScale.
            switch (yScaleMode)
            {
                case YScaleModeCode.Manual:
                    targetChart.Chart.Axes.Left.Minimum = (double)yItem.YScaleLower;
                    targetChart.Chart.Axes.Left.Maximum = (double)yItem.YScaleUpper;
                    break;
                default:
                    targetChart.Chart.Axes.Left.Minimum = GraphScale.DBAutoScaleMin(_MinValue);
                    targetChart.Chart.Axes.Left.Maximum = GraphScale.DBAutoScaleMax(_MaxValue);
                    break;
            }
        }

        private void UpdateGraphData(ReportType reportType, GridDataType dataType, Steema.TeeChart.TChart targetChart, StatisticsDataList dataList)
        {
            // Dispatch by device: VM55, VX55RT, VM57 and VX57RT use the VM55/57 routine, and other
            // vibration models the generic vibration one. Among sound devices, NL43-series and
            // NX43RT/63RT use the NL43 routine, and everything else the AS60 sound routine.
            if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
            {
                if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 ||
                    _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT ||
                    _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 ||
                    _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    //VM55/VM57
                    UpdateGraphDataVM55_57(reportType, dataType, targetChart, dataList);
                }
                else
                {
                    UpdateGraphDataVibration(reportType, dataType, targetChart, dataList);
                }
            }
            else
            {
                if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName) ||
                    Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
                {
                    UpdateGraphDataNL43(reportType, dataType, targetChart, dataList);
                }
                else
                {
                    //AS60
                    UpdateGraphDataSound(reportType, dataType, targetChart, dataList);
                }
            }
        }

        /// <summary>
        /// Draws stair-step lines for each enabled vibration channel (X, Y, Z) and quantity (Lv,
        /// Lva), one line per valid report-display entry. An extra trailing point copies the last
        /// record's values at a computed end time, so the last step spans a full interval instead
        /// of ending at the last record's start.
        /// </summary>
        private void UpdateGraphDataVM55_57(ReportType reportType, GridDataType dataType, Steema.TeeChart.TChart targetChart, StatisticsDataList dataList)
        {
            AS60ConversionItem endTimeItem = new AS60ConversionItem();

            YScaleItem yItem;

            // With an empty list lastIdx is -1. The whole end-point block is skipped and
            // endTimeItem keeps its default time.
            int lastIdx = dataList.Count - 1;
            DateTime wRecTime;

            Application.DoEvents();

            VibrationChannel vibChannel = VibrationChannel.Non;

            if (dataList.Count > 0)
            {
                endTimeItem.EventDateTime = dataList[lastIdx].EventDateTime;

                // The end point copies only the items that pass the same filters the series loop
                // applies below: the channel must be in _VibrationChannel, valid for the VM55
                // data, and its Lv or Lva quantity enabled in _VM55LvLva.
                foreach (CalcItemsBase calcItemsBase in _AS60ConversionProjectItem.Data.InformationData.DataItem.Items)
                {
                    if (calcItemsBase.Octave == DataAdditionKind.Lvx || calcItemsBase.Octave == DataAdditionKind.Lvax)
                    {
                        vibChannel = VibrationChannel.X;

                        if ((_VibrationChannel & VibrationChannel.X) != VibrationChannel.X)
                            continue;
                    }
                    else if (calcItemsBase.Octave == DataAdditionKind.Lvy || calcItemsBase.Octave == DataAdditionKind.Lvay)
                    {
                        vibChannel = VibrationChannel.Y;

                        if ((_VibrationChannel & VibrationChannel.Y) != VibrationChannel.Y)
                            continue;
                    }
                    else if (calcItemsBase.Octave == DataAdditionKind.Lvz || calcItemsBase.Octave == DataAdditionKind.Lvaz)
                    {
                        vibChannel = VibrationChannel.Z;
                        if ((_VibrationChannel & VibrationChannel.Z) != VibrationChannel.Z)
                        {
                            continue;
                        }
                    }

                    // The switch skips an item whose quantity is turned off. Its continue applies
                    // to the enclosing foreach, so the item is not added to the end point.
                    if (_AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(vibChannel))
                    {
                        switch (calcItemsBase.Octave)
                        {
                            case DataAdditionKind.Lvx:
                            case DataAdditionKind.Lvy:
                            case DataAdditionKind.Lvz:
                                if ((_VM55LvLva & VM55LvLva.Lv) != VM55LvLva.Lv)
                                {
                                    continue;
                                }
                                break;
                            case DataAdditionKind.Lvax:
                            case DataAdditionKind.Lvay:
                            case DataAdditionKind.Lvaz:
                                if ((_VM55LvLva & VM55LvLva.Lva) != VM55LvLva.Lva)
                                {
                                    continue;
                                }
                                break;
                            default:
                                break;
                        }

                        endTimeItem.Add(calcItemsBase.Index, calcItemsBase.Octave, dataList[lastIdx].GetCalcItems(calcItemsBase.Index, calcItemsBase.Octave));
                    }

                }

                // The average chart ends one hour after its last record, so each step is taken as
                // one hour long.
                if (dataType == GridDataType.Average)
                {
                    wRecTime = dataList[lastIdx].EventDateTime.AddHours(1);
                }
                else
                {
                    //VM55/57はデータ中にタイマ測定の時間を表す項目が無い為、無理やり計算で求める
                    double calcTime;
                    // Lp (Auto1) mode uses 500 s when that option is on. Otherwise a specified time is
                    // minutes * 60 + seconds (10 min 30 s gives 630 s), or else the preset
                    // calculation time converted to seconds.
                    if (_AS60ConversionProjectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        //Lp
                        if (AS60Config.Instance().ReportConfig.Auto1CalcTime500s == Valid.ON)
                            calcTime = 500;
                        else
                        {
                            if (AS60Config.Instance().ReportConfig.Auto1SpecifiedCalc == Valid.ON)
                                calcTime = AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcTime * CommonDef.SecsPerMin
                                            + AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcSecond;
                            else
                                calcTime = Common.CalcTimeToSeconds(AS60Config.Instance().ReportConfig.Auto1CalcTime);
                        }
                    }
                    else
                    {
                        //Leq
                        if (AS60Config.Instance().ReportConfig.Auto2MeasTime != Valid.ON)
                        {
                            if (AS60Config.Instance().ReportConfig.Auto2SpecifiedCalc == Valid.ON)
                                calcTime = AS60Config.Instance().ReportConfig.Auto2SpecifiedCalcTime * CommonDef.SecsPerMin
                                            + AS60Config.Instance().ReportConfig.Auto2SpecifiedCalcSecond;
                            else
                                calcTime = Common.CalcTimeToSeconds(AS60Config.Instance().ReportConfig.Auto2CalcTime);
                        }
                        else
                        {
                            // With Auto2MeasTime on, the end offset is the sampling cycle
                            // converted by CommonDef.MSecsPerSec. A zero or negative result falls
                            // back to 60 seconds.
                            calcTime = (int)_AS60ConversionProjectItem.Data.InformationData.GetSamplingCycle / CommonDef.MSecsPerSec;

                            if (calcTime <= 0)
                            {
                                calcTime = 60;
                            }
                        }
                        wRecTime = dataList[lastIdx].EventDateTime.AddSeconds(calcTime);
                    }

                    // For calculated values the end time is the last record's time plus calcTime
                    // seconds, whichever branch produced calcTime.
                    wRecTime = dataList[lastIdx].EventDateTime.AddSeconds(calcTime);
                }

                endTimeItem.EventDateTime = wRecTime;
            }


            targetChart.Chart.Axes.Left.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            targetChart.Chart.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            // Automatic scaling is turned off on both axes so the ranges set below are kept when
            // series are added.
            targetChart.Chart.Axes.Left.Automatic = false;
            targetChart.Chart.Axes.Bottom.Automatic = false;


            switch (reportType)
            {
                // The scale item is chosen the same way as in UpdateGraphYValue: daily scale for
                // daily reports, period scale otherwise.
                case ReportType.Daily: yItem = _AS60ConversionProjectItem.Report.DailyScale; break;
                default: yItem = _AS60ConversionProjectItem.Report.PeriodScale; break;
            }


            YScaleModeCode yScaleMode;

            yScaleMode = yItem.YScaleMode;

            DataAdditionKind dataAddition;

            switch (yScaleMode)
            {
                case YScaleModeCode.Manual:
                    targetChart.Chart.Axes.Left.Minimum = (double)yItem.YScaleLower;
                    targetChart.Chart.Axes.Left.Maximum = (double)yItem.YScaleUpper;

                    // The bottom axis runs from the first record of the list that belongs to the
                    // target chart to the computed end time. That list must hold at least one
                    // record, since its first entry is read directly. The two dataType branches
                    // only apply when targetChart is neither control field.
                    if (targetChart == tChartCalcValue)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsValueList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = endTimeItem.EventDateTime.ToOADate();
                    }
                    else if (targetChart == tChartAverageValue)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsAverageList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = endTimeItem.EventDateTime.ToOADate();
                    }
                    else if (dataType == GridDataType.Calc)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsValueList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = endTimeItem.EventDateTime.ToOADate();
                    }
                    else if (dataType == GridDataType.Average)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsAverageList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = endTimeItem.EventDateTime.ToOADate();
                    }
                    break;

                default:
                    if (targetChart == tChartCalcValue)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsValueList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = endTimeItem.EventDateTime.ToOADate();
                    }
                    else if (targetChart == tChartAverageValue)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsAverageList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = endTimeItem.EventDateTime.ToOADate();
                    }
                    else if (dataType == GridDataType.Calc)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsValueList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = endTimeItem.EventDateTime.ToOADate();
                    }
                    else if (dataType == GridDataType.Average)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsAverageList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = endTimeItem.EventDateTime.ToOADate();
                    }

                    // In auto mode the left axis is set from _MinValue and _MaxValue after the
                    // time range. In manual mode it comes straight from the stored limits.
                    targetChart.Chart.Axes.Left.Minimum = GraphScale.DBAutoScaleMin(_MinValue);
                    targetChart.Chart.Axes.Left.Maximum = GraphScale.DBAutoScaleMax(_MaxValue);
                    break;

            }

            dataAddition = DataAdditionKind.Lvx;
            vibChannel = VibrationChannel.Non;

            // Six passes cover three axes times two quantities. Even ch values draw "Lv" and odd
            // ones "Lva": ch 0/1 are X, ch 2/3 are Y and ch 4/5 are Z, so ch 3 gives the Y-axis
            // "Lva" kind.
            for (int ch = 0; ch <= 5; ch++)
            {
                string strOctave = "Lv";
                if (ch == 0 || ch == 1)
                {
                    vibChannel = VibrationChannel.X;
                    if ((_VibrationChannel & VibrationChannel.X) != VibrationChannel.X)
                    {
                        continue;
                    }
                    if (ch == 1)
                        strOctave = "Lva";
                    dataAddition = Common.ChannelToDataAdditionKind(VibrationChannel.X, strOctave);
                }
                else if (ch == 2 || ch == 3)
                {
                    vibChannel = VibrationChannel.Y;
                    if ((_VibrationChannel & VibrationChannel.Y) != VibrationChannel.Y)
                    {
                        continue;
                    }
                    if (ch == 3)
                        strOctave = "Lva";
                    dataAddition = Common.ChannelToDataAdditionKind(VibrationChannel.Y, strOctave);
                }
                else
                {
                    vibChannel = VibrationChannel.Z;
                    if ((_VibrationChannel & VibrationChannel.Z) != VibrationChannel.Z)
                    {
                        continue;
                    }
                    if (ch == 5)
                        strOctave = "Lva";
                    dataAddition = Common.ChannelToDataAdditionKind(VibrationChannel.Z, strOctave);
                }

                // Each pass must clear three checks, in this order: the channel flag in
                // _VibrationChannel, the channel's validity in the project data, then the Lv or
                // Lva switch in _VM55LvLva.
                if (_AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(vibChannel))
                {
                    if (strOctave == "Lv")
                    {
                        if ((_VM55LvLva & VM55LvLva.Lv) != VM55LvLva.Lv)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if ((_VM55LvLva & VM55LvLva.Lva) != VM55LvLva.Lva)
                        {
                            continue;
                        }
                    }

                    Application.DoEvents();

                    for (int index = 0; index <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; index++)
                    {
                        // One stair-step Line per valid report-display entry. Its colour comes
                        // from the selected VM55 gradation for that data index and kind, and its
                        // title from StringAdapter.
                        if (_AS60ConversionProjectItem.Report.ReportDisplay[index].DataValid == true)
                        {
                            Line fastLine2 = new Line(targetChart.Chart);
                            System.Drawing.Color color = AS60Config.Instance().AnalysisConfig.VM55GradationList.GetColor(AS60Config.Instance().AnalysisConfig.SelectGradation, _AS60ConversionProjectItem.Report.ReportDisplay[index].DataIndex, dataAddition);

                            fastLine2.Color = color;
                            fastLine2.Stairs = true;
                            fastLine2.Title = StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[index].DataIndex, dataAddition);
                            fastLine2.XValues.DateTime = true;
                            targetChart.Chart.Axes.Bottom.Labels.DateTimeFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm";

                            for (int i = 0; i <= dataList.Count - 1; i++)
                            {
                                // One point per record, at the record's time with the value for
                                // this data index and kind. An empty label is given so no
                                // per-point text is shown.
                                fastLine2.Add(dataList[i].EventDateTime.ToOADate(), dataList[i].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[index].DataIndex, dataAddition), "");
                            }

                            // In Leq mode with Auto2MeasTime on and a positive interval time, each
                            // record also gets a second point at its time plus the sampling cycle
                            // (in milliseconds), carrying the fixed constant value shown.
                            if (AS60Config.Instance().ReportConfig.Auto2MeasTime == Valid.ON)//測定時間強制終了
                            {
                                if (_AS60ConversionProjectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                                {
                                    if (_AS60ConversionProjectItem.Data.InformationData.GetIntervalTime > 0d)
                                    {
                                        for (int i = 0; i <= dataList.Count - 1; i++)
                                        {
                                            DateTime recDatetime;
                                            recDatetime = dataList[i].EventDateTime.AddMilliseconds(_AS60ConversionProjectItem.Data.InformationData.GetSamplingCycle);
                                            fastLine2.Add(recDatetime.ToOADate(), -3.4028234663852886E+38);
                                        }
                                    }
                                }
                            }


                            // The trailing point at the computed end time repeats the last
                            // record's values, so the final stair step reaches the end of the
                            // bottom axis.
                            if (dataList.Count > 0)
                                fastLine2.Add(endTimeItem.EventDateTime.ToOADate(), endTimeItem.GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[index].DataIndex, dataAddition), "");
                        }
                    }
                }
            }
        }
        #endregion
    }
}
