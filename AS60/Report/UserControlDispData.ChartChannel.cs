/*
 * Builds a standalone TeeChart for one channel of the report, for printing or export. It first
 * switches the shared _VibrationChannel and _SoundChannel fields to the requested channel index
 * and saves their old values. It then styles the new chart and takes its size and bottom-axis
 * range from the on-screen tChartCalcValue or tChartAverageValue chart. The left-axis range comes
 * from the report's Y scale settings. A machine-specific UpdateGraphData method then fills the
 * series from either the value list or the average list. The channel fields are restored only
 * after the fill call returns, so the fill runs while the requested channel is selected.
 */
using System.Drawing;
using System.Windows.Forms;
#region ADD 2015/11/11
using Drameza.ELVERIX.AS60.DataProcess;
#endregion
#region ADD 2019/05/20
#endregion

namespace Drameza.ELVERIX.AS60.Report
{
    public partial class UserControlDispData : UserControl
    {
        #region ADD 2015/11/11

        #region マルチスケール対応 2020/11/11
        /// <summary>
        /// グラフチャンネル取得
        /// </summary>
        public Steema.TeeChart.TChart GetChartChannel(ReportType chartReport, GridDataType chartGrid, int channel, PrintMode pMode)
        {
            // The current vibration channel is saved so it can be put back after the fill. Channel
            // 0, 1 and 2 map to X, Y and Z. Any other index, such as 3, matches no case and leaves
            // the field unchanged, so the fill then sees the saved vibration channel.
            VibrationChannel save_VibrationChannel = _VibrationChannel;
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
            }

            // The same index is mapped a second time, onto the four sound channels 0 to 3. For
            // example, channel 1 selects vibration Y and sound Sub1. Channel 3 selects Sub3 but
            // leaves vibration as it was. A negative index or one above 3 changes neither field.
            SoundChannel save_SoundChannel = _SoundChannel;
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
            }

            //--------------------------------------
            // グラフ生成
            //--------------------------------------
            Steema.TeeChart.TChart tChart = new Steema.TeeChart.TChart();

            // Anti-aliasing smooths lines and text. The chart is drawn flat in 2D with no depth
            // offset.
            tChart.Aspect.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            tChart.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            tChart.Aspect.View3D = false;
            tChart.Aspect.ZOffset = 0D;
            // The size is copied from the on-screen chart of the same grid type. Calc uses
            // tChartCalcValue, and every other GridDataType falls to tChartAverageValue.
            if (chartGrid == GridDataType.Calc)
            {
                tChart.Size = tChartCalcValue.Size;
            }
            else
            {
                tChart.Size = tChartAverageValue.Size;
            }
            // The header is hidden here and hidden again further down, after its font and brush
            // are set.
            tChart.Header.Visible = false;
            tChart.Legend.Transparent = true;
            tChart.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            // The panel is filled plain white and its gradient is switched off. The gradient
            // colours below are set but the gradient is not shown.
            tChart.Panel.Brush.Color = System.Drawing.Color.White;
            tChart.Panel.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            tChart.Panel.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            tChart.Panel.Brush.Gradient.SigmaFocus = 0f;
            tChart.Panel.Brush.Gradient.SigmaScale = 0F;
            tChart.Panel.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            tChart.Panel.Brush.Gradient.UseMiddle = false;
            tChart.Panel.Brush.Gradient.Visible = false;
            // Margins are in pixels: 20 on the left and top, none on the right and bottom.
            tChart.Panel.MarginBottom = 0D;
            tChart.Panel.MarginLeft = 20D;
            tChart.Panel.MarginRight = 0D;
            tChart.Panel.MarginTop = 20D;
            tChart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
            // Panning is off here and zoom is off further down, so the chart cannot be scrolled or
            // rescaled by the mouse.
            tChart.Panning.Allow = Steema.TeeChart.ScrollModes.None;
            // The bottom axis is put in manual mode with a 0 to 0 range. These are placeholders
            // until the range is copied from the on-screen chart in the report-type branch below.
            tChart.Axes.Bottom.Automatic = false;
            tChart.Axes.Bottom.AutomaticMaximum = false;
            tChart.Axes.Bottom.AutomaticMinimum = false;
            tChart.Axes.Bottom.AxisPen.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            // The bottom axis line is drawn dotted. Its grid starts solid but is switched to
            // dashed further down.
            tChart.Axes.Bottom.AxisPen.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            tChart.Axes.Bottom.AxisPen.Width = 1;
            tChart.Axes.Bottom.Grid.Color = System.Drawing.Color.FromArgb(0, 0, 0); // ADD 2020/06/11 scale_line
            tChart.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            // Times New Roman 10 is set on every axis. For the left and bottom labels it is later
            // replaced by Tahoma 8, so it stays only for titles and the other axes.
            tChart.Axes.Bottom.Labels.Font.Name = "Times New Roman";
            tChart.Axes.Bottom.Labels.Font.Size = 10; // 設定を固めました 帳票追従
            tChart.Axes.Bottom.Labels.Font.SizeFloat = 10.00F; // 設定を固めました 帳票追従
            tChart.Axes.Bottom.Maximum = 0D;
            tChart.Axes.Bottom.Minimum = 0D;
            tChart.Axes.Bottom.MinorTicks.Visible = false;
            tChart.Axes.Bottom.Ticks.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            tChart.Axes.Bottom.Ticks.Length = 2;
            tChart.Axes.Bottom.TicksInner.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            tChart.Axes.Bottom.Title.Font.Name = "Times New Roman";
            tChart.Axes.Bottom.Title.Transparent = true;
            // The depth axes are styled like the others even though View3D is false.
            tChart.Axes.Depth.AxisPen.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            tChart.Axes.Depth.AxisPen.Width = 1;
            tChart.Axes.Depth.Grid.Color = System.Drawing.Color.FromArgb(0, 0, 0); // ADD 2020/06/11 scale_line
            tChart.Axes.Depth.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            tChart.Axes.Depth.Labels.Font.Name = "Times New Roman";
            tChart.Axes.Depth.Labels.Font.Size = 10; // 設定を固めました 帳票追従
            tChart.Axes.Depth.Labels.Font.SizeFloat = 10.00F; // 設定を固めました 帳票追従
            tChart.Axes.Depth.MinorTicks.Visible = false;
            tChart.Axes.Depth.Ticks.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            tChart.Axes.Depth.Ticks.Length = 2;
            tChart.Axes.Depth.TicksInner.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            tChart.Axes.Depth.Title.Font.Name = "Times New Roman";
            tChart.Axes.Depth.Title.Transparent = true;
            tChart.Axes.DepthTop.AxisPen.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            tChart.Axes.DepthTop.AxisPen.Width = 1;
            tChart.Axes.DepthTop.Grid.Color = System.Drawing.Color.FromArgb(0, 0, 0); // ADD 2020/06/11 scale_line
            tChart.Axes.DepthTop.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            tChart.Axes.DepthTop.Labels.Font.Name = "Times New Roman";
            tChart.Axes.DepthTop.Labels.Font.Size = 10; // 設定を固めました 帳票追従
            tChart.Axes.DepthTop.Labels.Font.SizeFloat = 10.00F; // 設定を固めました 帳票追従
            tChart.Axes.DepthTop.MinorTicks.Visible = false;
            tChart.Axes.DepthTop.Ticks.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            tChart.Axes.DepthTop.Ticks.Length = 2;
            tChart.Axes.DepthTop.TicksInner.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            tChart.Axes.DepthTop.Title.Font.Name = "Times New Roman";
            tChart.Axes.DepthTop.Title.Transparent = true;
            tChart.Axes.DrawBehind = false;
            // The left axis is also manual with a 0 to 0 placeholder range. The Y scale switch
            // below overwrites both limits.
            tChart.Axes.Left.Automatic = false;
            tChart.Axes.Left.AutomaticMaximum = false;
            tChart.Axes.Left.AutomaticMinimum = false;
            tChart.Axes.Left.AxisPen.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            tChart.Axes.Left.AxisPen.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            tChart.Axes.Left.AxisPen.Width = 1;
            tChart.Axes.Left.Grid.Color = System.Drawing.Color.FromArgb(0, 0, 0); // ADD 2020/06/11 scale_line
            tChart.Axes.Left.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            // A fixed custom label size of 1 is set for the left axis, and its labels show axis
            // values.
            tChart.Axes.Left.Labels.CustomSize = 1;
            tChart.Axes.Left.Labels.Font.Name = "Times New Roman";
            tChart.Axes.Left.Labels.Font.Size = 10; // 設定を固めました 帳票追従
            tChart.Axes.Left.Labels.Font.SizeFloat = 10.00F; // 設定を固めました 帳票追従
            tChart.Axes.Left.Labels.Style = Steema.TeeChart.AxisLabelStyle.Value;
            tChart.Axes.Left.Maximum = 0D;
            tChart.Axes.Left.Minimum = 0D;
            tChart.Axes.Left.MinorTicks.Visible = false;
            tChart.Axes.Left.Ticks.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            tChart.Axes.Left.Ticks.Length = 2;
            tChart.Axes.Left.TicksInner.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            tChart.Axes.Left.Title.Font.Name = "Times New Roman";
            tChart.Axes.Left.Title.Transparent = true;
            tChart.Axes.Right.AxisPen.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            tChart.Axes.Right.AxisPen.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            tChart.Axes.Right.AxisPen.Width = 1;
            tChart.Axes.Right.Grid.Color = System.Drawing.Color.FromArgb(0, 0, 0); // ADD 2020/06/11 scale_line
            tChart.Axes.Right.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            tChart.Axes.Right.Labels.Font.Name = "Times New Roman";
            tChart.Axes.Right.Labels.Font.Size = 10; // 設定を固めました 帳票追従
            tChart.Axes.Right.Labels.Font.SizeFloat = 10.00F; // 設定を固めました 帳票追従
            tChart.Axes.Right.MinorTicks.Visible = false;
            tChart.Axes.Right.Ticks.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            tChart.Axes.Right.Ticks.Length = 2;
            tChart.Axes.Right.TicksInner.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            tChart.Axes.Right.Title.Font.Name = "Times New Roman";
            tChart.Axes.Right.Title.Transparent = true;
            // The right and top axes are hidden, so only the left and bottom axes are drawn.
            tChart.Axes.Right.Visible = false;
            tChart.Axes.Top.AxisPen.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            tChart.Axes.Top.AxisPen.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            tChart.Axes.Top.AxisPen.Width = 1;
            tChart.Axes.Top.Grid.Color = System.Drawing.Color.FromArgb(0, 0, 0); // ADD 2020/06/11 scale_line
            tChart.Axes.Top.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            tChart.Axes.Top.Labels.Font.Name = "Times New Roman";
            tChart.Axes.Top.Labels.Font.Size = 10; // 設定を固めました 帳票追従
            tChart.Axes.Top.Labels.Font.SizeFloat = 10.00F; // 設定を固めました 帳票追従
            tChart.Axes.Top.MinorTicks.Visible = false;
            tChart.Axes.Top.Ticks.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            tChart.Axes.Top.Ticks.Length = 2;
            tChart.Axes.Top.TicksInner.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            tChart.Axes.Top.Title.Font.Name = "Times New Roman";
            tChart.Axes.Top.Title.Transparent = true;
            tChart.Axes.Top.Visible = false;
            tChart.BackColor = System.Drawing.Color.White;
            tChart.Cursor = Cursors.Default;
            // The footer, sub-header and sub-footer fonts use a Japanese font name, although the
            // header and legend are set separately.
            tChart.Footer.Font.Name = "ＭＳ Ｐゴシック"; // UserControlDispData_Test2Inspection.csから必須
            tChart.Header.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            tChart.Header.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            tChart.Header.Brush.Gradient.SigmaFocus = 0F;
            tChart.Header.Brush.Gradient.SigmaScale = 0F;
            tChart.Header.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            tChart.Header.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            tChart.Header.Font.Name = "Times New Roman";
            tChart.Header.Font.Size = 12; // 設定を固めました
            tChart.Header.Font.SizeFloat = 12.00F; // 設定を固めました
            tChart.Header.Pen.Visible = false; // UserControlDispData_Test2Inspection.csから必須
            tChart.Header.Visible = false;
            tChart.Legend.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            tChart.Legend.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            tChart.Legend.Brush.Gradient.SigmaFocus = 0f;
            tChart.Legend.Brush.Gradient.SigmaScale = 0f;
            tChart.Legend.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // The legend font is set to Meiryo 9 here, but the legend font is replaced by Tahoma 8
            // further down.
            tChart.Legend.Font.Name = "メイリオ";
            tChart.Legend.Font.Shadow.Brush.Gradient.Visible = true;
            tChart.Legend.Font.Shadow.Brush.Solid = false;
            tChart.Legend.Font.Size = 9; // 設定を固めました 帳票追従
            tChart.Legend.Font.SizeFloat = 9.00F; // 設定を固めました 帳票追従
            // The legend lists one entry per series, as plain text, with no frame or shadow.
            tChart.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
            tChart.Legend.Pen.Visible = false;
            tChart.Legend.Shadow.Visible = false;
            // DefaultPen is turned off here and back on further down, before the symbol width is
            // set to 50.
            tChart.Legend.Symbol.DefaultPen = false;
            tChart.Legend.Symbol.Pen.Visible = false;
            tChart.Legend.Symbol.Shadow.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            tChart.Legend.TextStyle = Steema.TeeChart.LegendTextStyles.Plain;
            tChart.Legend.Title.Font.Name = "ＭＳ Ｐゴシック";
            tChart.Legend.Transparent = true;
            // The chart keeps a minimum height of 170 pixels whatever size was copied above.
            tChart.MinimumSize = new System.Drawing.Size(0, 170);
            tChart.SubFooter.Font.Name = "ＭＳ Ｐゴシック"; // UserControlDispData_Test2Inspection.csから必須
            tChart.SubHeader.Font.Name = "ＭＳ Ｐゴシック"; // UserControlDispData_Test2Inspection.csから必須
            tChart.TabStop = false; // UserControlDispData_Test2Inspection.csから必須
            // The back, left and right walls are filled white. The gradient colours set on each
            // wall mirror those used for the panel.
            tChart.Walls.Back.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            tChart.Walls.Back.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            tChart.Walls.Back.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            tChart.Walls.Back.Brush.Gradient.SigmaFocus = 0F;
            tChart.Walls.Back.Brush.Gradient.SigmaScale = 0F;
            tChart.Walls.Back.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            tChart.Walls.Back.Brush.Gradient.Visible = false;
            tChart.Walls.Bottom.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            tChart.Walls.Bottom.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            tChart.Walls.Bottom.Brush.Gradient.SigmaFocus = 0F;
            tChart.Walls.Bottom.Brush.Gradient.SigmaScale = 0F;
            tChart.Walls.Bottom.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            tChart.Walls.Left.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            tChart.Walls.Left.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            tChart.Walls.Left.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            tChart.Walls.Left.Brush.Gradient.SigmaFocus = 0F;
            tChart.Walls.Left.Brush.Gradient.SigmaScale = 0F;
            tChart.Walls.Left.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            tChart.Walls.Right.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            tChart.Walls.Right.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            tChart.Walls.Right.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            tChart.Walls.Right.Brush.Gradient.SigmaFocus = 0F;
            tChart.Walls.Right.Brush.Gradient.SigmaScale = 0F;
            tChart.Walls.Right.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            tChart.Zoom.Allow = false;
#region 2020/09/07 全折れ線表示対応
            // The axis-label handler is attached for every print mode, unlike the AfterDraw
            // handler below.
            tChart.GetAxisLabel += tChart_GetAxisLabel;
#endregion
            // The AfterDraw handler is attached only when the output is not Excel, so the Excel
            // image is drawn without it.
            if (pMode != PrintMode.Excel)
            {
                tChart.AfterDraw += new Steema.TeeChart.PaintChartEventHandler(tChart_AfterDraw);
            }
            // The legend is placed at position 0, the top left.
            tChart.Chart.Legend.TopLeftPos = 0; // 左上 // UserControlDispData_Test2Inspection.csから必須
            // These Tahoma 8 fonts replace the legend, left-label and bottom-label fonts set
            // earlier.
            tChart.Chart.Legend.Font = new Steema.TeeChart.Drawing.ChartFont(tChart.Chart, new Font("tahoma", 8));

            tChart.Legend.Symbol.DefaultPen = true;
            tChart.Legend.Symbol.Width = 50;
            tChart.Chart.Axes.Left.Labels.Font = new Steema.TeeChart.Drawing.ChartFont(tChart.Chart, new Font("tahoma", 8));
            tChart.Chart.Axes.Bottom.Labels.Font = new Steema.TeeChart.Drawing.ChartFont(tChart.Chart, new Font("tahoma", 8));
            // A red vertical line tool is bound to the bottom axis. It cannot be dragged and is
            // inactive, so it is not drawn unless something sets Active to true later.
            Steema.TeeChart.Tools.ColorLine colorLine;
            colorLine = new Steema.TeeChart.Tools.ColorLine(tChart.Chart); // MOD 2020/06/09 ガイド線がつかなかった
            colorLine.Axis = tChart.Axes.Bottom;
            colorLine.Pen.Color = System.Drawing.Color.Red;
            colorLine.Pen.Width = 1;
            colorLine.AllowDrag = false;
            colorLine.Active = false;
            // All series are cleared so the fill method starts from an empty chart.
            tChart.Chart.Series.Clear();
            // The grid style switches from the solid style set above to dashed on the left and
            // bottom axes.
            tChart.Chart.Axes.Left.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            tChart.Chart.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            tChart.Chart.Axes.Left.Automatic = false;
            tChart.Chart.Axes.Bottom.Automatic = false;

            // The report type picks both the Y scale settings and the source of the X range.
            // Period uses PeriodScale and tChartCalcValue's bottom range, and every other
            // ReportType uses DailyScale and tChartAverageValue's. This choice is independent of
            // chartGrid, which only picked the size and picks the data list below.
            Drameza.ELVERIX.AS60.DataProcess.YScaleItem yScaleItem;
            if (chartReport == ReportType.Period)
            {
                yScaleItem = this._AS60ConversionProjectItem.Report.PeriodScale;
                #region ADD 2016/04/27 test3
                tChart.Chart.Axes.Bottom.Minimum = tChartCalcValue.Chart.Axes.Bottom.Minimum; // 2016/04/27 test3
                tChart.Chart.Axes.Bottom.Maximum = tChartCalcValue.Chart.Axes.Bottom.Maximum; // 2016/04/27 test3
                #endregion
            }
            else
            {
                yScaleItem = this._AS60ConversionProjectItem.Report.DailyScale;
                #region ADD 2016/04/27 test3
                tChart.Chart.Axes.Bottom.Minimum = tChartAverageValue.Chart.Axes.Bottom.Minimum; // 2016/04/27 test3
                tChart.Chart.Axes.Bottom.Maximum = tChartAverageValue.Chart.Axes.Bottom.Maximum; // 2016/04/27 test3
                #endregion
            }
            // In Manual mode the stored lower and upper limits are cast to double and used as they
            // are. Any other mode derives both limits from the _MinValue and _MaxValue fields
            // through GraphScale's auto-scale functions.
            YScaleModeCode yScaleMode = yScaleItem.YScaleMode;
            switch (yScaleMode)
            {
                case YScaleModeCode.Manual:
                    tChart.Chart.Axes.Left.Minimum = (double)yScaleItem.YScaleLower;
                    tChart.Chart.Axes.Left.Maximum = (double)yScaleItem.YScaleUpper;
                    break;
                default:
                    tChart.Chart.Axes.Left.Minimum = GraphScale.DBAutoScaleMin(_MinValue);
                    tChart.Chart.Axes.Left.Maximum = GraphScale.DBAutoScaleMax(_MaxValue);
                    break;
            }

            // For these four machine types the VM55_57 filler is used for every grid type. Calc
            // passes _StatisticsValueList and every other grid passes _StatisticsAverageList, each
            // with the grid type written out explicitly.
            if ((_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55) ||
                (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT) ||
                (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57) ||
                (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT))
            {
                if (chartGrid == GridDataType.Calc)
                {
                    #region ADD 2020/05/15 大容量対応
                    UpdateGraphDataVM55_57(chartReport, GridDataType.Calc, tChart, _StatisticsValueList);
                    #endregion
                }
                else
                {
                    #region ADD 2020/05/15 大容量対応
                    UpdateGraphDataVM55_57(chartReport, GridDataType.Average, tChart, _StatisticsAverageList);
                    #endregion
                }
            }
            else if (chartGrid == GridDataType.Calc)
            {
                // For other machines the Calc branch uses the NL43 filler when the machine is in
                // the NL43 series or is an NX43RT/63RT. All remaining machines use the vibration
                // filler, and both get _StatisticsValueList.
                if ((Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName) == true) || (Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName) == true))
                {
                    #region ADD 2020/05/15 大容量対応
                    UpdateGraphDataNL43(chartReport, GridDataType.Calc, tChart, _StatisticsValueList);
                    #endregion
                }
                else
                {
                    #region ADD 2020/05/15 大容量対応
                    UpdateGraphDataVibration(chartReport, GridDataType.Calc, tChart, _StatisticsValueList);
                    #endregion
                }
            }
            else
            {
                // The non-Calc branch follows the same machine test but passes
                // GridDataType.Average and _StatisticsAverageList.
                if ((Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName) == true) || (Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName) == true))
                {
                    #region ADD 2020/05/15 大容量対応
                    UpdateGraphDataNL43(chartReport, GridDataType.Average, tChart, _StatisticsAverageList);
                    #endregion
                }
                else
                {
                    #region ADD 2020/05/15 大容量対応
                    UpdateGraphDataVibration(chartReport, GridDataType.Average, tChart, _StatisticsAverageList);
                    #endregion
                }
            }
            // Both channel fields go back to their saved values, so the control's own channel
            // selection is unchanged after the call. The returned chart is new and is not added to
            // this control.
            _VibrationChannel = save_VibrationChannel;
            _SoundChannel = save_SoundChannel;
            return tChart;
        }
        #endregion
        #endregion
    }
}
