/*
 * Builds a standalone, fully styled TeeChart for printing or export, and keeps the control's
 * on-screen charts, grids and range-over panel in step when the tab changes.
 * GetChartChannelVM55_57 takes its size and X range from one of the two on-screen charts and its Y
 * range from the report's scale settings. It then briefly replaces the shared channel, level and
 * sound fields with the requested ones, fills the new chart through one of two plotting methods,
 * and puts the saved values back before returning. The other methods attach or detach the
 * after-draw handler on the on-screen charts, react to tab changes by refreshing the chart,
 * invoking the tab callback and rebuilding grid scroll bars, and expose the selection fields as
 * properties.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Report
{
    /// <summary>
    /// 計算値、毎時傾向データ、代表時間帯のデータ表示コントロール
    /// </summary>
    public partial class UserControlDispData : UserControl
    {
        #region "public メソッド"

        /// <summary>
        /// Chartオブジェクトを取得する
        /// </summary>
        public Steema.TeeChart.TChart GetChartChannelVM55_57
            (ReportType chartReport, GridDataType chartGrid, Int32 channel, VM55LvLva lvlva, PrintMode pMode)
        {
            #region "public メソッド"

            // A fresh chart with no parent, so none of the on-screen chart's settings carry over;
            // every look-and-feel property below is set by hand, and later assignments to the same
            // property win over earlier ones.
            var chartClone = new Steema.TeeChart.TChart();

            // Anti-aliasing is applied to both shapes and text, and 3D is switched off with zero
            // depth offset, so the chart draws as a flat 2D plot.
            chartClone.Aspect.SmoothingMode = SmoothingMode.AntiAlias;
            chartClone.Aspect.TextRenderingHint = TextRenderingHint.AntiAlias;
            chartClone.Aspect.View3D = false;
            chartClone.Aspect.ZOffset = 0;

            // chartGrid only picks which on-screen chart the size is copied from: Calc uses the
            // calculated-value chart, and any other value uses the average chart.
            if (chartGrid == GridDataType.Calc)
            {
                chartClone.Size = tChartCalcValue.Size;
            }
            else
            {
                chartClone.Size = tChartAverageValue.Size;
            }
            // The header stays hidden, and it is hidden again further down, so the title styling
            // set later has no visible effect.
            chartClone.Header.Visible = false;
            chartClone.Legend.Transparent = true;
            chartClone.Panel.Bevel.Outer = BevelStyles.None;
            chartClone.Panel.Brush.Color = Color.White;
            // These gradient colours are set up but never shown, because the panel gradient is
            // turned off a few lines below and the panel is painted solid white.
            chartClone.Panel.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            chartClone.Panel.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            chartClone.Panel.Brush.Gradient.SigmaFocus = 0;
            chartClone.Panel.Brush.Gradient.SigmaScale = 0;
            chartClone.Panel.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            chartClone.Panel.Brush.Gradient.UseMiddle = false;
            chartClone.Panel.Brush.Gradient.Visible = false;
            chartClone.Panel.MarginBottom = 0;
            chartClone.Panel.MarginLeft = 20;
            chartClone.Panel.MarginRight = 0;
            chartClone.Panel.MarginTop = 20;
            // The 20-pixel left and top margins are counted in pixels, not percent, so they stay
            // the same width whatever size the chart was given.
            chartClone.Panel.MarginUnits = PanelMarginUnits.Pixels;
            chartClone.Panning.Allow = ScrollModes.None;
            // Automatic scaling is off on the bottom axis, so the zero minimum and maximum set
            // here are only placeholders until the X range is copied from an on-screen chart
            // further down.
            chartClone.Axes.Bottom.Automatic = false;
            chartClone.Axes.Bottom.AutomaticMaximum = false;
            chartClone.Axes.Bottom.AutomaticMinimum = false;
            chartClone.Axes.Bottom.AxisPen.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Bottom.AxisPen.Style = DashStyle.Dot;
            chartClone.Axes.Bottom.AxisPen.Width = 1;
            chartClone.Axes.Bottom.Grid.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Bottom.Grid.Style = DashStyle.Solid;
            chartClone.Axes.Bottom.Labels.Font.Name = "Times New Roman";
            chartClone.Axes.Bottom.Labels.Font.Size = 10;
            chartClone.Axes.Bottom.Labels.Font.SizeFloat = 10F;
            chartClone.Axes.Bottom.Maximum = 0;
            chartClone.Axes.Bottom.Minimum = 0;
            chartClone.Axes.Bottom.MinorTicks.Visible = false;
            chartClone.Axes.Bottom.Ticks.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Bottom.Ticks.Length = 2;
            chartClone.Axes.Bottom.TicksInner.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Bottom.Title.Font.Name = "Times New Roman";
            chartClone.Axes.Bottom.Title.Transparent = true;
            chartClone.Axes.Depth.AxisPen.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Depth.AxisPen.Width = 1;
            chartClone.Axes.Depth.Grid.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Depth.Grid.Style = DashStyle.Solid;
            chartClone.Axes.Depth.Labels.Font.Name = "Times New Roman";
            chartClone.Axes.Depth.Labels.Font.Size = 10;
            chartClone.Axes.Depth.Labels.Font.SizeFloat = 10F;
            chartClone.Axes.Depth.MinorTicks.Visible = false;
            chartClone.Axes.Depth.Ticks.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Depth.Ticks.Length = 2;
            chartClone.Axes.Depth.TicksInner.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Depth.Title.Font.Name = "Times New Roman";
            chartClone.Axes.Depth.Title.Transparent = true;
            chartClone.Axes.DepthTop.AxisPen.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.DepthTop.AxisPen.Width = 1;
            chartClone.Axes.DepthTop.Grid.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.DepthTop.Grid.Style = DashStyle.Solid;
            chartClone.Axes.DepthTop.Labels.Font.Name = "Times New Roman";
            chartClone.Axes.DepthTop.Labels.Font.Size = 10;
            chartClone.Axes.DepthTop.Labels.Font.SizeFloat = 10F;
            chartClone.Axes.DepthTop.MinorTicks.Visible = false;
            chartClone.Axes.DepthTop.Ticks.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.DepthTop.Ticks.Length = 2;
            chartClone.Axes.DepthTop.TicksInner.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.DepthTop.Title.Font.Name = "Times New Roman";
            chartClone.Axes.DepthTop.Title.Transparent = true;
            // Axes are drawn in front of the series rather than behind them.
            chartClone.Axes.DrawBehind = false;
            chartClone.Axes.Left.Automatic = false;
            chartClone.Axes.Left.AutomaticMaximum = false;
            chartClone.Axes.Left.AutomaticMinimum = false;
            chartClone.Axes.Left.AxisPen.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Left.AxisPen.Style = DashStyle.Dot;
            chartClone.Axes.Left.AxisPen.Width = 1;
            chartClone.Axes.Left.Grid.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Left.Grid.Style = DashStyle.Solid;
            // The left axis labels use a fixed custom size and show plain values.
            chartClone.Axes.Left.Labels.CustomSize = 1;
            chartClone.Axes.Left.Labels.Font.Name = "Times New Roman";
            chartClone.Axes.Left.Labels.Font.Size = 10;
            chartClone.Axes.Left.Labels.Font.SizeFloat = 10F;
            chartClone.Axes.Left.Labels.Style = AxisLabelStyle.Value;
            chartClone.Axes.Left.Maximum = 0;
            chartClone.Axes.Left.Minimum = 0;
            chartClone.Axes.Left.MinorTicks.Visible = false;
            chartClone.Axes.Left.Ticks.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Left.Ticks.Length = 2;
            chartClone.Axes.Left.TicksInner.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Left.Title.Font.Name = "Times New Roman";
            chartClone.Axes.Left.Title.Transparent = true;
            chartClone.Axes.Right.AxisPen.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Right.AxisPen.Style = DashStyle.Dot;
            chartClone.Axes.Right.AxisPen.Width = 1;
            chartClone.Axes.Right.Grid.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Right.Grid.Style = DashStyle.Solid;
            chartClone.Axes.Right.Labels.Font.Name = "Times New Roman";
            chartClone.Axes.Right.Labels.Font.Size = 10;
            chartClone.Axes.Right.Labels.Font.SizeFloat = 10F;
            chartClone.Axes.Right.MinorTicks.Visible = false;
            chartClone.Axes.Right.Ticks.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Right.Ticks.Length = 2;
            chartClone.Axes.Right.TicksInner.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Right.Title.Font.Name = "Times New Roman";
            chartClone.Axes.Right.Title.Transparent = true;
            // Only the left and bottom axes stay visible; the right axis here and the top axis
            // below are both hidden.
            chartClone.Axes.Right.Visible = false;
            chartClone.Axes.Top.AxisPen.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Top.AxisPen.Style = DashStyle.Dot;
            chartClone.Axes.Top.AxisPen.Width = 1;
            chartClone.Axes.Top.Grid.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Top.Grid.Style = DashStyle.Solid;
            chartClone.Axes.Top.Labels.Font.Name = "Times New Roman";
            chartClone.Axes.Top.Labels.Font.Size = 10;
            chartClone.Axes.Top.Labels.Font.SizeFloat = 10F;
            chartClone.Axes.Top.MinorTicks.Visible = false;
            chartClone.Axes.Top.Ticks.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Top.Ticks.Length = 2;
            chartClone.Axes.Top.TicksInner.Color = Color.FromArgb(0, 0, 0);
            chartClone.Axes.Top.Title.Font.Name = "Times New Roman";
            chartClone.Axes.Top.Title.Transparent = true;
            // The top axis is hidden, matching the right axis.
            chartClone.Axes.Top.Visible = false;
            chartClone.BackColor = Color.White;
            chartClone.Cursor = Cursors.Default;
            chartClone.Footer.Font.Name = "ＭＳ Ｐゴシック";
            chartClone.Header.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            chartClone.Header.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            chartClone.Header.Brush.Gradient.SigmaFocus = 0;
            chartClone.Header.Brush.Gradient.SigmaScale = 0;
            chartClone.Header.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            chartClone.Header.Font.Brush.Color = Color.FromArgb(0, 0, 0);
            chartClone.Header.Font.Name = "Times New Roman";
            chartClone.Header.Font.Size = 12;
            chartClone.Header.Font.SizeFloat = 12F;
            chartClone.Header.Pen.Visible = false;
            chartClone.Header.Visible = false;
            chartClone.Legend.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            chartClone.Legend.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            chartClone.Legend.Brush.Gradient.SigmaFocus = 0;
            chartClone.Legend.Brush.Gradient.SigmaScale = 0;
            chartClone.Legend.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            // This Meiryo 9-point legend font is replaced further down by Tahoma 8, which is what
            // actually applies.
            chartClone.Legend.Font.Name = "メイリオ";
            chartClone.Legend.Font.Shadow.Brush.Gradient.Visible = true;
            chartClone.Legend.Font.Shadow.Brush.Solid = false;
            chartClone.Legend.Font.Size = 9;
            chartClone.Legend.Font.SizeFloat = 9F;
            chartClone.Legend.LegendStyle = LegendStyles.Series;
            chartClone.Legend.Pen.Visible = false;
            chartClone.Legend.Shadow.Visible = false;
            // This setting is turned back to true after the legend setup, so the final legend
            // symbols use the series' own pen.
            chartClone.Legend.Symbol.DefaultPen = false;
            chartClone.Legend.Symbol.Pen.Visible = false;
            chartClone.Legend.Symbol.Shadow.Brush.Color = Color.FromArgb(0, 0, 0);
            chartClone.Legend.TextStyle = LegendTextStyles.Plain;
            chartClone.Legend.Title.Font.Name = "ＭＳ Ｐゴシック";
            chartClone.Legend.Transparent = true;
            // The minimum height of 170 pixels keeps the chart from shrinking below that when it
            // is laid out.
            chartClone.MinimumSize = new System.Drawing.Size(0, 170);
            chartClone.SubFooter.Font.Name = "ＭＳ Ｐゴシック";
            chartClone.SubHeader.Font.Name = "ＭＳ Ｐゴシック";
            chartClone.TabStop = false;
            chartClone.Walls.Back.Brush.Color = Color.FromArgb(255, 255, 255);
            chartClone.Walls.Back.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            chartClone.Walls.Back.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            chartClone.Walls.Back.Brush.Gradient.SigmaFocus = 0;
            chartClone.Walls.Back.Brush.Gradient.SigmaScale = 0;
            chartClone.Walls.Back.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            chartClone.Walls.Back.Brush.Gradient.Visible = false;
            chartClone.Walls.Bottom.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            chartClone.Walls.Bottom.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            chartClone.Walls.Bottom.Brush.Gradient.SigmaFocus = 0;
            chartClone.Walls.Bottom.Brush.Gradient.SigmaScale = 0;
            chartClone.Walls.Bottom.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            chartClone.Walls.Left.Brush.Color = Color.FromArgb(255, 255, 255);
            chartClone.Walls.Left.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            chartClone.Walls.Left.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            chartClone.Walls.Left.Brush.Gradient.SigmaFocus = 0;
            chartClone.Walls.Left.Brush.Gradient.SigmaScale = 0;
            chartClone.Walls.Left.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            chartClone.Walls.Right.Brush.Color = Color.FromArgb(255, 255, 255);
            chartClone.Walls.Right.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 0);
            chartClone.Walls.Right.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            chartClone.Walls.Right.Brush.Gradient.SigmaFocus = 0;
            chartClone.Walls.Right.Brush.Gradient.SigmaScale = 0;
            chartClone.Walls.Right.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            // Zoom and panning are both disabled, so the copied axis ranges cannot be changed by
            // the mouse.
            chartClone.Zoom.Allow = false;
            // The chart uses this control's own axis-label handler, so any label text that handler
            // supplies also appears on the copy.
            chartClone.GetAxisLabel += new GetAxisLabelEventHandler(tChart_GetAxisLabel);
            // The after-draw handler is attached only when the mode is not Excel; Excel output is
            // drawn without it.
            if (pMode != PrintMode.Excel)
            {
                chartClone.AfterDraw += new PaintChartEventHandler(tChart_AfterDraw);
            }

            //'凡例位置
            chartClone.Chart.Legend.TopLeftPos = 0;

            //'凡例のフォント
            chartClone.Chart.Legend.Font = new Steema.TeeChart.Drawing.ChartFont(chartClone.Chart, new Font("tahoma", 8));

            // This overrides the earlier false setting, and the 50-pixel symbol width makes each
            // legend line sample long enough to show its pen style.
            chartClone.Legend.Symbol.DefaultPen = true;
            chartClone.Legend.Symbol.Width = 50;


            // These Tahoma 8 fonts replace the Times New Roman label fonts set on the left and
            // bottom axes above.
            chartClone.Chart.Axes.Left.Labels.Font = new Steema.TeeChart.Drawing.ChartFont(chartClone.Chart, new Font("tahoma", 8));
            chartClone.Chart.Axes.Bottom.Labels.Font = new Steema.TeeChart.Drawing.ChartFont(chartClone.Chart, new Font("tahoma", 8));


            //'色線
            Steema.TeeChart.Tools.ColorLine Line1 = new Steema.TeeChart.Tools.ColorLine(chartClone.Chart);
            // The red vertical line is tied to the X axis and cannot be dragged; it is created
            // inactive, so it does not draw unless something activates it.
            Line1.Axis = chartClone.Axes.Bottom;                                //'X軸
            Line1.Pen.Color = Color.Red;                                        //'線色
            Line1.Pen.Width = 1;                                                //'線幅
            Line1.AllowDrag = false;                                            //'ドラッグで移動不可設定
            Line1.Active = false;                                               //'使用不可

            // The series are cleared before the plotting call fills the chart; this removes series
            // only, so the colour-line tool created above is kept.
            chartClone.Chart.Series.Clear();
            // Dashed grid lines replace the solid style set above on both axes.
            chartClone.Chart.Axes.Left.Grid.Style = DashStyle.Dash;
            chartClone.Chart.Axes.Bottom.Grid.Style = DashStyle.Dash;

            //軸スケール調整値用
            chartClone.Chart.Axes.Left.Automatic = false;                       //縦軸目盛りの自動調整
            // Automatic scaling stays off on both axes, so the fixed ranges assigned below are
            // kept when data is added.
            chartClone.Chart.Axes.Bottom.Automatic = false;                     //横軸目盛りの自動調整

            // Set in both branches below, so it is never read unassigned.
            YScaleItem yScale;
            // The report type picks the Y scale (Period uses PeriodScale, anything else uses
            // DailyScale). It also picks which on-screen chart the X range is copied from. This is
            // independent of chartGrid, which picks the size and the data list.
            if (chartReport == ReportType.Period)
            {
                // The Period report copies its X range from the calculated-value chart, so the
                // printed chart shows the same span as the one on screen.
                yScale = _AS60ConversionProjectItem.Report.PeriodScale;

                chartClone.Chart.Axes.Bottom.Minimum = tChartCalcValue.Chart.Axes.Bottom.Minimum;
                chartClone.Chart.Axes.Bottom.Maximum = tChartCalcValue.Chart.Axes.Bottom.Maximum;
            }
            else
            {
                // Any report type other than Period copies its X range from the average chart
                // instead.
                yScale = _AS60ConversionProjectItem.Report.DailyScale;

                // Only Minimum and Maximum are copied, not the increment or the label settings of
                // the on-screen axis.
                chartClone.Chart.Axes.Bottom.Minimum = tChartAverageValue.Chart.Axes.Bottom.Minimum;
                chartClone.Chart.Axes.Bottom.Maximum = tChartAverageValue.Chart.Axes.Bottom.Maximum;
            }

            // In manual mode the stored lower and upper bounds are used as given. In any other
            // mode GraphScale works out the bounds from the stored data minimum and maximum.
            if (yScale.YScaleMode == YScaleModeCode.Manual)
            {
                chartClone.Chart.Axes.Left.Minimum = yScale.YScaleLower;
                chartClone.Chart.Axes.Left.Maximum = yScale.YScaleUpper;
            }
            else
            {
                // The auto bounds come from the _MinValue and _MaxValue fields held by this
                // control, not from the data that is about to be plotted.
                chartClone.Chart.Axes.Left.Minimum = GraphScale.DBAutoScaleMin(_MinValue);
                chartClone.Chart.Axes.Left.Maximum = GraphScale.DBAutoScaleMax(_MaxValue);
            }

            // The current vibration channel and level are saved so they can be put back after
            // plotting; the request's lvlva is always written into the shared field.
            VibrationChannel tmpChannel = _VibrationChannel;
            VM55LvLva tmpLvLva = _VM55LvLva;

            _VM55LvLva = lvlva;

            // channel 0, 1 and 2 map to X, Y and Z. Any other value, 3 for example, leaves the
            // vibration channel at its current value.
            switch (channel)
            {
                case 0:
                    _VibrationChannel = VibrationChannel.X;
                    break;
                case 1:
                    _VibrationChannel = VibrationChannel.Y;
                    break;
                case 2:
                    _VibrationChannel = VibrationChannel.Z;
                    break;
                default:
                    break;
            }

            // The sound channel is saved too, so that all three shared fields can be restored
            // together.
            SoundChannel tmpSound = _SoundChannel;

            // The same channel index maps 0 to 3 onto Main and Sub1 to Sub3. For example, channel
            // 3 sets Sub3 while the vibration channel keeps its old value, and channel 5 changes
            // neither field.
            switch (channel)
            {
                case 0:
                    _SoundChannel = SoundChannel.Main;
                    break;
                case 1:
                    _SoundChannel = SoundChannel.Sub1;
                    break;
                case 2:
                    _SoundChannel = SoundChannel.Sub2;
                    break;
                case 3:
                    _SoundChannel = SoundChannel.Sub3;
                    break;
                default:

                    break;

            }

            //'データプロット
            if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 ||
                _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT ||
                _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 ||
                _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
            {
                // The four VM55/VX55RT/VM57/VX57RT machine types use the VM55_57 plotter; every
                // other machine type uses the vibration plotter. In both branches, Calc plots the
                // statistics value list and any other grid type plots the average list with
                // GridDataType.Average.
                if (chartGrid == GridDataType.Calc)
                {
                    UpdateGraphDataVM55_57(chartReport, GridDataType.Calc, chartClone, _StatisticsValueList);
                }
                else
                {
                    UpdateGraphDataVM55_57(chartReport, GridDataType.Average, chartClone, _StatisticsAverageList);
                }
            }
            else
            {
                // Any machine type not in the list above goes through the vibration plotter, with
                // the same Calc or average split.
                if (chartGrid == GridDataType.Calc)
                {
                    UpdateGraphDataVibration(chartReport, GridDataType.Calc, chartClone, _StatisticsValueList);
                }
                else
                {
                    UpdateGraphDataVibration(chartReport, GridDataType.Average, chartClone, _StatisticsAverageList);
                }
            }


            // The saved values are restored only after plotting, so once the method returns the
            // control's displayed selection is the same as before the call.
            _VibrationChannel = tmpChannel;
            _VM55LvLva = tmpLvLva;
            _SoundChannel = tmpSound;

            // The caller receives the new chart; it has not been added to any form, so the caller
            // decides where it is drawn or exported.
            return chartClone;
            
            #endregion //"public メソッド"
        }

        /// <summary>
        /// 画像出力設定
        /// </summary>
        /// <param name="eventValue"></param>
        public void PaintChartEventHandler(bool eventValue,int SelectedIndex)
        {
            // With true the handler is attached and the chart is refreshed so it redraws at once.
            // With false it is detached with no refresh. Index 0 selects the calculated-value
            // chart and any other index selects the average chart.
            if(eventValue)
            {
                if(SelectedIndex == 0)
                {
                    // Each call with true adds one more subscription of the same handler, so
                    // repeated true calls make it run more than once per draw.
                    tChartCalcValue.AfterDraw += new PaintChartEventHandler(tChart_AfterDraw);
                    tChartCalcValue.Refresh();
                }
                else
                {
                    tChartAverageValue.AfterDraw += new PaintChartEventHandler(tChart_AfterDraw);
                    tChartAverageValue.Refresh();
                }
            }
            else
            {
                if (SelectedIndex == 0)
                {
                    // Removing a newly created delegate works because C# matches event handlers by
                    // target and method, and each call removes one matching subscription.
                    tChartCalcValue.AfterDraw -= new PaintChartEventHandler(tChart_AfterDraw);
                }
                else
                {
                    tChartAverageValue.AfterDraw -= new PaintChartEventHandler(tChart_AfterDraw);
                }
            }
        }

        #endregion

        #region "パブリックプロパティ"

        /// <summary>
        /// コンテキストグラフ作成
        /// </summary>
        public ContextGraphConfigBasic OnContextGraphConfigBasic
        {
            get
            {
                // Holds the callback for creating the context graph; this member only stores it.
                return _OnContextGraphConfigBasic;
            }
            set
            {
                _OnContextGraphConfigBasic = value;
            }
        }

        /// <summary>
        /// イベント処理：タブ選択変更
        /// </summary>
        public TabSelectedIndexChanged OnTabSelectedIndexChanged
        {
            get
            {
                return _OnTabSelectedIndexChanged;
            }
            set
            {
                _OnTabSelectedIndexChanged = value;
            }
        }

        #region Events

        /// <summary>
        ///[EVENT] タブの選択が変更された
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void tabControlData_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_OnTabSelectedIndexChanged != null)
            {
                // When a tab callback is set, the chart on the newly selected tab is refreshed
                // before the callback runs. The callback gets false for tab 0 and true for any
                // other tab.
                if ((sender as TabControl).SelectedIndex == 0)
                {
                    tChartCalcValue.Refresh();
                    _OnTabSelectedIndexChanged.Invoke(false);

                    #region Grid scroll-bar refresh
                    // All three grids have their scroll bars rebuilt, starting with the grid on
                    // the selected tab.
                    GridViewScrollBarsUpdate(dataGridViewCalcValue);
                    GridViewScrollBarsUpdate(dataGridViewAveragePerHour);
                    GridViewScrollBarsUpdate(dataGridViewBaseTimeZone);
                    #endregion //Grid scroll-bar refresh
                }
                else
                {
                    tChartAverageValue.Refresh();
                    // For any tab other than 0 the average chart is refreshed, and the grids are
                    // rebuilt starting with the hourly-average grid.
                    _OnTabSelectedIndexChanged.Invoke(true);

                    #region Grid scroll-bar refresh
                    GridViewScrollBarsUpdate(dataGridViewAveragePerHour);
                    GridViewScrollBarsUpdate(dataGridViewBaseTimeZone);
                    GridViewScrollBarsUpdate(dataGridViewCalcValue);
                    #endregion //Grid scroll-bar refresh
                }
            }
            else
            {
                #region Grid scroll-bar refresh
                // With no callback set, only the grid scroll bars are rebuilt, in the same
                // tab-dependent order.
                if ((sender as TabControl).SelectedIndex == 0)
                {
                    GridViewScrollBarsUpdate(dataGridViewCalcValue);
                    GridViewScrollBarsUpdate(dataGridViewAveragePerHour);
                    GridViewScrollBarsUpdate(dataGridViewBaseTimeZone);
                }
                else
                {
                    GridViewScrollBarsUpdate(dataGridViewAveragePerHour);
                    GridViewScrollBarsUpdate(dataGridViewBaseTimeZone);
                    GridViewScrollBarsUpdate(dataGridViewCalcValue);
                }
                #endregion //Grid scroll-bar refresh
            }
            
            // The range-over panel's visibility is kept per tab and looked up by the selected
            // index, so each tab shows or hides it on its own.
            panelRangeOver.Visible = _rangeOverVisible[(sender as TabControl).SelectedIndex];
            
        }
        #endregion // Events

        #endregion //"パブリックプロパティ"

        /// <summary>
        /// dataGridView表示の更新
        /// （動的にスクロールバーを変更幅を表示する）
        /// </summary>
        #region RefreshGridViewScrollBarsUpdate Method

       
        /// <summary>
        /// 現在表示しているtabページのdataGridViewの表示更新を行う
        /// </summary>
        public void RefreshGridViewScrollBarsUpdate()
        {
            // Rebuilds the scroll bars of all three grids, whichever tab is showing.
            this.GridViewScrollBarsUpdate(dataGridViewCalcValue);
            this.GridViewScrollBarsUpdate(dataGridViewAveragePerHour);
            this.GridViewScrollBarsUpdate(dataGridViewBaseTimeZone);
        }

        #endregion //RefreshGridViewScrollBarsUpdate Method

        /// <summary>
        /// draidgridviewのスクロールバー更新する
        /// </summary>
        /// <param name="value"></param>
        private void GridViewScrollBarsUpdate(DataGridView value)
        {
             // Setting ScrollBars to the value it already has would change nothing, so it is first
             // cleared and then set to Both; this makes the grid lay out its scroll bars anew for
             // its current size and rows.
             value.ScrollBars = ScrollBars.None;
             value.ScrollBars = ScrollBars.Both;
        }

        #region VM-55/VM-56情報データ処理

        /// <summary>
        /// 選択した振動方向を取得
        /// </summary>
        public VibrationChannel Channel
        {
            // This reads and writes the same field that GetChartChannelVM55_57 overwrites for the
            // length of its plotting call and then restores.
            get { return _VibrationChannel; }
            set { _VibrationChannel = value; }
        }

        /// <summary>
        /// 選択したレベル値を取得
        /// </summary>
        public VM55LvLva LvLva
        {
            // This is the shared level field that GetChartChannelVM55_57 temporarily replaces with
            // its lvlva argument.
            get { return _VM55LvLva; }
            set { _VM55LvLva = value; }
        }

        #endregion

        #region AS-60 音響/振動データ処理

        /// <summary>
        /// 選択したサウンドデータの取得
        /// </summary>
        public SoundChannel Sound
        {
            // This is the shared sound-channel field, which GetChartChannelVM55_57 sets from its
            // channel index and restores afterward.
            get { return _SoundChannel; }
            set { _SoundChannel = value; }
        }

        #endregion
        
    }

   
}
