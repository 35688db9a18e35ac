/*
 * Shows one graph of an AS60ConversionProject as a TeeChart overview and lets the user pick a time
 * window on it, storing that window in the graph's Analysis.ReviewSelectStartDate and
 * ReviewSelectEndDate. Setting GraphIndex draws the series through an OverviewProc chosen by
 * machine type and measurement mode, then adds a rectangle Shape that marks the selection, and
 * only after that lets the mouse handlers act. Mouse drags, the Prev/Next buttons and the date
 * pickers all write the selection back into the project, redraw the Shape and refresh the pickers.
 * When a change is final they raise the OnGraphSelectRangeChanged callback. The review range
 * (ReviewStartDate/ReviewEndDate) bounds every selection and, through SetRange, decides which
 * resolution series and which over/under labels are shown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SQLite;
using Steema.TeeChart.Styles;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Drawing;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// 履歴解析画面にまとめグラフを表示するイカのコントローラー
    /// </summary>
    public class OverviewOwner
        : UserControl
    {
        /// <summary>
        /// 領域クリック種類
        /// </summary>
        private enum OverviewSelectType
        {
            /// <summary>
            /// Left and Right are the 5-pixel bands just inside each edge of the selection
            /// rectangle, as judged by CheckSelectType; Center is everything between them.
            /// </summary>
            Left,
            Center,
            Right,
        }

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Panel panelOverView;
        protected System.Windows.Forms.Panel panelGraph;
        protected System.Windows.Forms.Panel panelTop;
        protected System.Windows.Forms.Button buttonReport;
        protected System.Windows.Forms.DateTimePicker dateTimePickerSelectEnd;
        protected System.Windows.Forms.DateTimePicker dateTimePickerSelectStart;
        protected System.Windows.Forms.Label label60;
        protected System.Windows.Forms.Label labelSelectRange;
        protected System.Windows.Forms.Button buttonSelectRange;
        protected Steema.TeeChart.TChart tChartAll;
        private Button buttonPrev;
        private Button buttonNext;
        private Label labelUnder;
        private Label labelOver;

        /// <summary>
        /// Project that holds the data and the review and selection dates; every method reads it
        /// through _GraphIndex, so most members fail until both are set.
        /// </summary>
        private AS60ConversionProject _AS60Project;
        /// <summary>
        /// Index of the graph in _AS60Project that this control shows and edits.
        /// </summary>
        private int _GraphIndex;
        /// <summary>
        /// True from an accepted left press inside the review range until MouseUp; while it is set,
        /// MouseMove drags the selection instead of only changing the cursor.
        /// </summary>
        private Boolean _MouseDown;
        /// <summary>
        /// Which part of the selection the current drag moves; MouseMove can flip Left and Right
        /// when an edge is dragged past the other one.
        /// </summary>
        private OverviewSelectType _DragState;
        /// <summary>
        /// OLE Automation date of the last applied pointer position during a Center drag, so each
        /// move shifts the selection only by the new difference.
        /// </summary>
        private double _BeforeXPos;
        /// <summary>
        /// Cursor saved on MouseEnter and put back whenever the pointer is not over the selection
        /// or leaves the chart.
        /// </summary>
        private Cursor _Cursor = null;
        /// <summary>
        /// Set only at the end of the GraphIndex setter; MouseDown and MouseMove do nothing before
        /// that, because the selection Shape does not exist yet.
        /// </summary>
        private Boolean _Initalize = false;

        private ReportButtonClick _OnReportButtonClick = null;
        private OverviewSelectRangeChanged _OnGraphSelectRangeChanged = null;

        /// <summary>
        /// Standard designer disposal: the component container is disposed only when called from
        /// Dispose(), then the base class releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Bottom, left and right axes are set to manual scaling so the
        /// code controls their ranges, the bottom, right and top axes are hidden, and zoom and
        /// panning are switched off so mouse drags reach the selection handlers instead of the
        /// chart's own tools.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverviewOwner));
            this.panelOverView = new System.Windows.Forms.Panel();
            this.panelGraph = new System.Windows.Forms.Panel();
            this.tChartAll = new Steema.TeeChart.TChart();
            this.panelTop = new System.Windows.Forms.Panel();
            this.labelUnder = new System.Windows.Forms.Label();
            this.labelOver = new System.Windows.Forms.Label();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonPrev = new System.Windows.Forms.Button();
            this.buttonSelectRange = new System.Windows.Forms.Button();
            this.buttonReport = new System.Windows.Forms.Button();
            this.dateTimePickerSelectEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerSelectStart = new System.Windows.Forms.DateTimePicker();
            this.label60 = new System.Windows.Forms.Label();
            this.labelSelectRange = new System.Windows.Forms.Label();
            this.panelOverView.SuspendLayout();
            this.panelGraph.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelOverView
            // 
            this.panelOverView.Controls.Add(this.panelGraph);
            this.panelOverView.Controls.Add(this.panelTop);
            resources.ApplyResources(this.panelOverView, "panelOverView");
            this.panelOverView.Name = "panelOverView";
            // 
            // panelGraph
            // 
            this.panelGraph.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGraph.Controls.Add(this.tChartAll);
            resources.ApplyResources(this.panelGraph, "panelGraph");
            this.panelGraph.Name = "panelGraph";
            // 
            // tChartAll
            // 
            this.tChartAll.Aspect.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            this.tChartAll.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.tChartAll.Aspect.View3D = false;
            this.tChartAll.Aspect.ZOffset = 0;
            this.tChartAll.Axes.Bottom.Automatic = false;
            this.tChartAll.Axes.Bottom.AutomaticMaximum = false;
            this.tChartAll.Axes.Bottom.AutomaticMinimum = false;
            this.tChartAll.Axes.Bottom.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Bottom.AxisPen.Width = 1;
            this.tChartAll.Axes.Bottom.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartAll.Axes.Bottom.Labels.Font.Name = "Tahoma";
            this.tChartAll.Axes.Bottom.Labels.Font.Size = 10;
            this.tChartAll.Axes.Bottom.Labels.Font.SizeFloat = 10F;
            this.tChartAll.Axes.Bottom.Maximum = 0;
            this.tChartAll.Axes.Bottom.Minimum = 0;
            this.tChartAll.Axes.Bottom.MinorTicks.Visible = false;
            this.tChartAll.Axes.Bottom.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Bottom.Ticks.Length = 2;
            this.tChartAll.Axes.Bottom.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Bottom.Title.Font.Name = "Tahoma";
            this.tChartAll.Axes.Bottom.Title.Transparent = true;
            this.tChartAll.Axes.Bottom.Visible = false;
            this.tChartAll.Axes.Depth.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Depth.AxisPen.Width = 1;
            this.tChartAll.Axes.Depth.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Depth.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartAll.Axes.Depth.Labels.Font.Name = "Tahoma";
            this.tChartAll.Axes.Depth.Labels.Font.Size = 10;
            this.tChartAll.Axes.Depth.Labels.Font.SizeFloat = 10F;
            this.tChartAll.Axes.Depth.MinorTicks.Visible = false;
            this.tChartAll.Axes.Depth.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Depth.Ticks.Length = 2;
            this.tChartAll.Axes.Depth.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Depth.Title.Font.Name = "Tahoma";
            this.tChartAll.Axes.Depth.Title.Transparent = true;
            this.tChartAll.Axes.DepthTop.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.DepthTop.AxisPen.Width = 1;
            this.tChartAll.Axes.DepthTop.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.DepthTop.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartAll.Axes.DepthTop.Labels.Font.Name = "Tahoma";
            this.tChartAll.Axes.DepthTop.Labels.Font.Size = 10;
            this.tChartAll.Axes.DepthTop.Labels.Font.SizeFloat = 10F;
            this.tChartAll.Axes.DepthTop.MinorTicks.Visible = false;
            this.tChartAll.Axes.DepthTop.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.DepthTop.Ticks.Length = 2;
            this.tChartAll.Axes.DepthTop.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.DepthTop.Title.Font.Name = "Tahoma";
            this.tChartAll.Axes.DepthTop.Title.Transparent = true;
            this.tChartAll.Axes.Left.Automatic = false;
            this.tChartAll.Axes.Left.AutomaticMaximum = false;
            this.tChartAll.Axes.Left.AutomaticMinimum = false;
            this.tChartAll.Axes.Left.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Left.AxisPen.Width = 1;
            this.tChartAll.Axes.Left.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Left.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartAll.Axes.Left.Labels.Font.Name = "TAHOMA";
            this.tChartAll.Axes.Left.Labels.Font.Size = 10;
            this.tChartAll.Axes.Left.Labels.Font.SizeFloat = 10F;
            this.tChartAll.Axes.Left.Maximum = 0;
            this.tChartAll.Axes.Left.Minimum = 0;
            this.tChartAll.Axes.Left.MinorTicks.Visible = false;
            this.tChartAll.Axes.Left.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Left.Ticks.Length = 2;
            this.tChartAll.Axes.Left.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Left.Title.Font.Name = "Tahoma";
            this.tChartAll.Axes.Left.Title.Transparent = true;
            this.tChartAll.Axes.Right.Automatic = false;
            this.tChartAll.Axes.Right.AutomaticMaximum = false;
            this.tChartAll.Axes.Right.AutomaticMinimum = false;
            this.tChartAll.Axes.Right.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Right.AxisPen.Width = 1;
            this.tChartAll.Axes.Right.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Right.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartAll.Axes.Right.Labels.Font.Name = "Tahoma";
            this.tChartAll.Axes.Right.Labels.Font.Size = 10;
            this.tChartAll.Axes.Right.Labels.Font.SizeFloat = 10F;
            this.tChartAll.Axes.Right.Maximum = 0;
            this.tChartAll.Axes.Right.Minimum = 0;
            this.tChartAll.Axes.Right.MinorTicks.Visible = false;
            this.tChartAll.Axes.Right.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Right.Ticks.Length = 2;
            this.tChartAll.Axes.Right.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Right.Title.Font.Name = "Tahoma";
            this.tChartAll.Axes.Right.Title.Transparent = true;
            this.tChartAll.Axes.Right.Visible = false;
            this.tChartAll.Axes.Top.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Top.AxisPen.Width = 1;
            this.tChartAll.Axes.Top.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Top.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartAll.Axes.Top.Labels.Font.Name = "Tahoma";
            this.tChartAll.Axes.Top.Labels.Font.Size = 10;
            this.tChartAll.Axes.Top.Labels.Font.SizeFloat = 10F;
            this.tChartAll.Axes.Top.MinorTicks.Visible = false;
            this.tChartAll.Axes.Top.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Top.Ticks.Length = 2;
            this.tChartAll.Axes.Top.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Axes.Top.Title.Font.Name = "Tahoma";
            this.tChartAll.Axes.Top.Title.Transparent = true;
            this.tChartAll.Axes.Top.Visible = false;
            this.tChartAll.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tChartAll, "tChartAll");
            this.tChartAll.Footer.Font.Name = "Tahoma";
            this.tChartAll.Header.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartAll.Header.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Header.Brush.Gradient.SigmaFocus = 0F;
            this.tChartAll.Header.Brush.Gradient.SigmaScale = 0F;
            this.tChartAll.Header.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartAll.Header.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Header.Font.Name = "Tahoma";
            this.tChartAll.Header.Font.Size = 12;
            this.tChartAll.Header.Font.SizeFloat = 12F;
            this.tChartAll.Header.Pen.Visible = false;
            this.tChartAll.Header.Visible = false;
            this.tChartAll.Legend.Alignment = Steema.TeeChart.LegendAlignments.Top;
            this.tChartAll.Legend.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartAll.Legend.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Legend.Brush.Gradient.SigmaFocus = 0F;
            this.tChartAll.Legend.Brush.Gradient.SigmaScale = 0F;
            this.tChartAll.Legend.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartAll.Legend.Font.Name = "Tahoma";
            this.tChartAll.Legend.Font.Size = 10;
            this.tChartAll.Legend.Font.SizeFloat = 10F;
            this.tChartAll.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
            this.tChartAll.Legend.Pen.Visible = false;
            this.tChartAll.Legend.Symbol.DefaultPen = false;
            this.tChartAll.Legend.Symbol.Pen.Visible = false;
            this.tChartAll.Legend.Title.Font.Name = "Tahoma";
            this.tChartAll.Legend.Transparent = true;
            this.tChartAll.Legend.Visible = false;
            this.tChartAll.Name = "tChartAll";
            this.tChartAll.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChartAll.Panel.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartAll.Panel.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartAll.Panel.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Panel.Brush.Gradient.SigmaFocus = 0F;
            this.tChartAll.Panel.Brush.Gradient.SigmaScale = 0F;
            this.tChartAll.Panel.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartAll.Panel.Brush.Gradient.UseMiddle = false;
            this.tChartAll.Panel.Brush.Gradient.Visible = false;
            this.tChartAll.Panel.MarginBottom = 10;
            this.tChartAll.Panel.MarginLeft = 1;
            this.tChartAll.Panel.MarginRight = 1;
            this.tChartAll.Panel.MarginTop = 20;
            this.tChartAll.Panning.Allow = Steema.TeeChart.ScrollModes.None;
            this.tChartAll.SubFooter.Font.Name = "Tahoma";
            this.tChartAll.SubHeader.Font.Name = "Tahoma";
            this.tChartAll.Walls.Back.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartAll.Walls.Back.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartAll.Walls.Back.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Walls.Back.Brush.Gradient.SigmaFocus = 0F;
            this.tChartAll.Walls.Back.Brush.Gradient.SigmaScale = 0F;
            this.tChartAll.Walls.Back.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartAll.Walls.Back.Brush.Gradient.Visible = false;
            this.tChartAll.Walls.Bottom.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartAll.Walls.Bottom.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Walls.Bottom.Brush.Gradient.SigmaFocus = 0F;
            this.tChartAll.Walls.Bottom.Brush.Gradient.SigmaScale = 0F;
            this.tChartAll.Walls.Bottom.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartAll.Walls.Left.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartAll.Walls.Left.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartAll.Walls.Left.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Walls.Left.Brush.Gradient.SigmaFocus = 0F;
            this.tChartAll.Walls.Left.Brush.Gradient.SigmaScale = 0F;
            this.tChartAll.Walls.Left.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartAll.Walls.Right.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartAll.Walls.Right.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartAll.Walls.Right.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartAll.Walls.Right.Brush.Gradient.SigmaFocus = 0F;
            this.tChartAll.Walls.Right.Brush.Gradient.SigmaScale = 0F;
            this.tChartAll.Walls.Right.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartAll.Zoom.Allow = false;
            this.tChartAll.GetAxisLabel += new Steema.TeeChart.GetAxisLabelEventHandler(this.tChartAll_GetAxisLabel);
            this.tChartAll.AfterDraw += new Steema.TeeChart.PaintChartEventHandler(this.tChartAll_AfterDraw);
            this.tChartAll.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tChartAll_MouseUp);
            this.tChartAll.MouseEnter += new System.EventHandler(this.tChartAll_MouseEnter);
            this.tChartAll.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tChartAll_MouseMove);
            this.tChartAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tChartAll_MouseDown);
            this.tChartAll.MouseLeave += new System.EventHandler(this.tChartAll_MouseLeave);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.labelUnder);
            this.panelTop.Controls.Add(this.labelOver);
            this.panelTop.Controls.Add(this.buttonNext);
            this.panelTop.Controls.Add(this.buttonPrev);
            this.panelTop.Controls.Add(this.buttonSelectRange);
            this.panelTop.Controls.Add(this.buttonReport);
            this.panelTop.Controls.Add(this.dateTimePickerSelectEnd);
            this.panelTop.Controls.Add(this.dateTimePickerSelectStart);
            this.panelTop.Controls.Add(this.label60);
            this.panelTop.Controls.Add(this.labelSelectRange);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // labelUnder
            // 
            resources.ApplyResources(this.labelUnder, "labelUnder");
            this.labelUnder.BackColor = System.Drawing.Color.Blue;
            this.labelUnder.ForeColor = System.Drawing.Color.White;
            this.labelUnder.Name = "labelUnder";
            // 
            // labelOver
            // 
            resources.ApplyResources(this.labelOver, "labelOver");
            this.labelOver.BackColor = System.Drawing.Color.Red;
            this.labelOver.ForeColor = System.Drawing.Color.White;
            this.labelOver.Name = "labelOver";
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonPrev
            // 
            resources.ApplyResources(this.buttonPrev, "buttonPrev");
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.UseVisualStyleBackColor = true;
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // buttonSelectRange
            // 
            resources.ApplyResources(this.buttonSelectRange, "buttonSelectRange");
            this.buttonSelectRange.Name = "buttonSelectRange";
            this.buttonSelectRange.UseVisualStyleBackColor = true;
            this.buttonSelectRange.Click += new System.EventHandler(this.buttonSelectRange_Click);
            // 
            // buttonReport
            // 
            resources.ApplyResources(this.buttonReport, "buttonReport");
            this.buttonReport.Name = "buttonReport";
            this.buttonReport.UseVisualStyleBackColor = true;
            this.buttonReport.Click += new System.EventHandler(this.buttonReport_Click);
            // 
            // dateTimePickerSelectEnd
            // 
            resources.ApplyResources(this.dateTimePickerSelectEnd, "dateTimePickerSelectEnd");
            this.dateTimePickerSelectEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerSelectEnd.Name = "dateTimePickerSelectEnd";
            // 
            // dateTimePickerSelectStart
            // 
            resources.ApplyResources(this.dateTimePickerSelectStart, "dateTimePickerSelectStart");
            this.dateTimePickerSelectStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerSelectStart.Name = "dateTimePickerSelectStart";
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            // 
            // labelSelectRange
            // 
            resources.ApplyResources(this.labelSelectRange, "labelSelectRange");
            this.labelSelectRange.Name = "labelSelectRange";
            // 
            // OverviewOwner
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelOverView);
            this.Name = "OverviewOwner";
            this.Load += new System.EventHandler(this.OverviewOwner_Load);
            this.panelOverView.ResumeLayout(false);
            this.panelGraph.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Builds the designer layout and then replaces the left-axis label font.
        /// </summary>
        public OverviewOwner()
        {
            InitializeComponent();

            // Courier New is monospaced, so the left labels, which tChartAll_GetAxisLabel pads to
            // 10 characters, line up in a fixed-width column.
            this.tChartAll.Axes.Left.Labels.Font.Name = "Courier New";
            this.tChartAll.Axes.Left.Labels.Font.Size = 8;
            this.tChartAll.Axes.Left.Labels.Font.SizeFloat = 8;
        }

        /// <summary>
        /// Load時処理
        /// </summary>
        /// <param name="sender">
        /// 呼出し元
        /// </param>
        /// <param name="e">
        /// 呼出し元第二引数
        /// </param>
        private void OverviewOwner_Load(object sender, EventArgs e)
        {
            // グラフの軸幅を一定に
            this.tChartAll.Chart.Axes.Left.Automatic = false;
            // Keeps the axis ranges fixed to the values the code sets instead of letting TeeChart
            // rescale them to the data.
            this.tChartAll.Chart.Axes.Bottom.Automatic = false;
            this.tChartAll.Chart.Axes.Left.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;

            // Applies the configured date format to the bottom axis and both pickers once the
            // control is loaded.
            SetDateNotation();
        }

        /// <summary>
        /// チャートをクリックしたとき
        /// これをしておかないと、MouseUpに行く前にFormかなんかのクリックとみなされているようで、
        /// MouseUp時にMouseDown＝trueになってないので、何もできないようです
        /// </summary>
        /// <param name="sender">
        /// 呼出し元
        /// </param>
        /// <param name="e">
        /// 呼出し元第二引数
        /// </param>
        private void tChartAll_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Series[4] is the selection Shape made by InitSelectRange, so nothing is done until
            // GraphIndex has been set and DrawChart has run.
            if (!this._Initalize)
            {
                return;
            }

            // The selection rectangle, looked up by the same index DrawSelectRange uses.
            Steema.TeeChart.Styles.Shape shape = (Steema.TeeChart.Styles.Shape)this.tChartAll.Series[AnalysisConst.OverviewSelectRangeSeriesIndex];
            // Converts the pixel X into an OLE Automation date (days as a double) on the bottom
            // axis, so it can be compared with the ToOADate values below.
            double xValue = this.tChartAll.Chart[0].XScreenToValue(e.X);

            // 左以外のクリックは何もしない
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Presses outside the review range are ignored; after SetCtrlRange that range is also
            // the visible span of the bottom axis.
            if (xValue < this._AS60Project[_GraphIndex].Analysis.ReviewStartDate.ToOADate() ||
                xValue > this._AS60Project[_GraphIndex].Analysis.ReviewEndDate.ToOADate())
            {
                // チャートエリア以外は処理しない
                return;
            }

            // From here on the press counts as a drag, so MouseUp will redraw and raise the change
            // callback.
            this._MouseDown = true;

            // 選択域外なら、長さ0で選択域を右側につける
            if (xValue < shape.MinXValue() || xValue > shape.MaxXValue())
            {
                // A press outside the current selection starts a new one at the pointer and drags
                // its right edge; for example, with MinimumRange 60 a press at 10:00 gives
                // 10:00–10:01, and moving right then stretches the end.
                this._DragState = OverviewSelectType.Right;

                this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = DateTime.FromOADate(xValue);
                this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = DateTime.FromOADate(xValue).AddSeconds(this._AS60Project[_GraphIndex].MinimumRange);

                // クリック位置が表示右端なら、右側の終了日を右端にしないと、以降処理が出来ない
                if (xValue == this.tChartAll.Chart.Axes.Bottom.Maximum)
                {
                    // At the right edge the selection cannot extend further, so it is placed to
                    // the left instead; with MinimumRange 60 a press at 12:00 gives 11:59–12:00.
                    this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = DateTime.FromOADate(xValue).AddSeconds(-(this._AS60Project[_GraphIndex].MinimumRange));
                    this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = DateTime.FromOADate(xValue);
                }
            }
            else
            {
                // Inside the selection the press picks an edge or the middle, and the start
                // position is kept so a Center drag can move by differences.
                this._DragState = CheckSelectType(shape, e);
                this._BeforeXPos = xValue;
            }

            // Redraws the rectangle and the pickers at once; the change callback waits until
            // MouseUp.
            DrawSelectRange();
            SetDateTimePicker();
        }

        /// <summary>
        /// MouseMove
        /// </summary>
        /// <param name="sender">
        /// 呼出し元
        /// </param>
        /// <param name="e">
        /// 呼出し元第二引数
        /// </param>
        private void tChartAll_MouseMove(object sender, MouseEventArgs e)
        {
            DateTime curDt;
            double xDiff;
            TimeSpan span;

            // Before GraphIndex has been set there is no selection Shape to look up.
            if (!this._Initalize)
            {
                return;
            }

            if((this._AS60Project == null) || (this._AS60Project.Count <= 0))
            {
                return;
            }

            // Both X and Y are converted to axis values so the hover test below can use the date
            // range and the left-axis range.
            Steema.TeeChart.Styles.Shape shape = (Steema.TeeChart.Styles.Shape)this.tChartAll.Series[AnalysisConst.OverviewSelectRangeSeriesIndex];
            double xValue = this.tChartAll.Chart[0].XScreenToValue(e.X);
            double yValue = this.tChartAll.Chart[0].YScreenToValue(e.Y);

            // クリック中ではない
            if (!this._MouseDown)
            {
                // Hovering outside the selected dates restores the saved cursor.
                if (xValue < this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate() ||
                    xValue > this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate.ToOADate())
                {
                    this.tChartAll.Cursor = this._Cursor;
                    return;
                }

                // Hovering above or below the left axis's plotted range also restores the cursor.
                if (yValue < this.tChartAll.Axes.Left.Minimum || yValue > this.tChartAll.Axes.Left.Maximum)
                {
                    this.tChartAll.Cursor = this._Cursor;
                    return;
                }

                // 現在の座標がどの領域にいるかを判別して
                OverviewSelectType dragtype = CheckSelectType(shape, e);
                // Edges get a split cursor and the middle a hand cursor, hinting at stretching or
                // moving.
                switch (dragtype)
                {
                    case OverviewSelectType.Left:
                    case OverviewSelectType.Right:
                        this.tChartAll.Cursor = System.Windows.Forms.Cursors.VSplit;
                        break;
                    case OverviewSelectType.Center:
                        this.tChartAll.Cursor = System.Windows.Forms.Cursors.Hand;
                        break;
                }
                return;
            }

            // クリック中
            // 座標が描画エリア外なら適当なとこにでっち上げる
            if (xValue < this._AS60Project[_GraphIndex].Analysis.ReviewStartDate.ToOADate())
            {
                xValue = this._AS60Project[_GraphIndex].Analysis.ReviewStartDate.ToOADate();
            }
            else if (xValue > this._AS60Project[_GraphIndex].Analysis.ReviewEndDate.ToOADate())
            {
                xValue = this._AS60Project[_GraphIndex].Analysis.ReviewEndDate.ToOADate();
            }


            switch (this._DragState)
            {
                    // 左端を掴んでいたら、左端をドラッグに合わせる
                case OverviewSelectType.Left:
                    // The start edge follows the pointer, then is pulled back if the window got
                    // shorter than MinimumRange; for example, with end 10:10 and MinimumRange 60,
                    // dragging the start to 10:09:30 leaves the start at 10:09.
                    this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = DateTime.FromOADate(xValue);

                    // スパンが指定値より短くなってしまった場合
                    span = this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate - this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
                    if (span.TotalSeconds < this._AS60Project[_GraphIndex].MinimumRange)
                    {
                        this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate.AddSeconds(this._AS60Project[_GraphIndex].MinimumRange * -1);
                    }

                    if (this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate > this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
                    {
                        // 右端を右から左に持ってきたら、掴む場所を反対にしてやる
                        this._DragState = OverviewSelectType.Right;
                    }
                    break;
                    // 右端を掴んでいたら、右端をドラッグに合わせる
                case OverviewSelectType.Right:
                    // The end edge follows the pointer and is pushed out to start plus
                    // MinimumRange if the window got too short.
                    this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = DateTime.FromOADate(xValue);

                    span = this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate - this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
                    // スパンが指定値より短くなってしまった場合
                    if (span.TotalSeconds < this._AS60Project[_GraphIndex].MinimumRange)
                    {
                        this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.AddSeconds(this._AS60Project[_GraphIndex].MinimumRange);
                    }

                    if (this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate > this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
                    {
                        // 右端を右から左に持ってきたら、掴む場所を反対にしてやる
                        this._DragState = OverviewSelectType.Left;
                    }
                    break;

                    // 中央を掴んでいたら、差分を足しこむ
                case OverviewSelectType.Center:
                    // 現在座標と、最後にチェックした座標の差分を出す
                    xDiff = xValue - this._BeforeXPos;
                    if (xDiff == 0)
                    {
                        return;
                    }

                    // The shift is shortened so the window stops at the review start or review end
                    // while keeping its length; for example, a start of 10:02 with a review start
                    // of 10:00 and a shift of -5 minutes becomes -2 minutes.
                    if (xDiff < 0)
                    {
                        if (DateTime.FromOADate(this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate() + xDiff) < this._AS60Project[_GraphIndex].Analysis.ReviewStartDate)
                        {
                            xDiff = this._AS60Project[_GraphIndex].Analysis.ReviewStartDate.ToOADate() - this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
                        }
                    }
                    else
                    {
                        if (DateTime.FromOADate(this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate.ToOADate() + xDiff) > this._AS60Project[_GraphIndex].Analysis.ReviewEndDate)
                        {
                            // 右端にくっつける
                            xDiff = this._AS60Project[_GraphIndex].Analysis.ReviewEndDate.ToOADate() - this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate.ToOADate();
                        }
                    }

                    // バーを左側に移動させた時　かつ　バーの左端が左端外　だったら移動させない

                    // 掴んでた場所の高さ分の領域を移動させる
                    curDt = DateTime.FromOADate(this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate() + xDiff);
                    // Both ends move by the same shift, so a Center drag never changes the window
                    // length.
                    DateTime endDt = DateTime.FromOADate(this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate.ToOADate() + xDiff);

                    // If the shifted start would still come before the review start, this move is
                    // dropped and _BeforeXPos keeps its old value.
                    if (curDt < this._AS60Project[_GraphIndex].Analysis.ReviewStartDate)
                    {
                        // 選択期間先頭が表示開始より前に行く場合
                        return;
                    }

                    this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = curDt;
                    this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = endDt;

                    // 座標入れ替え
                    this._BeforeXPos = xValue;
                    break;
            }

            // Redraws the rectangle and updates the pickers on every move; listeners are told only
            // on MouseUp.
            DrawSelectRange();
            SetDateTimePicker();
        }

        /// <summary>
        /// MouseUp
        /// </summary>
        /// <param name="sender">
        /// 呼出し元
        /// </param>
        /// <param name="e">
        /// 呼出し元第二引数
        /// </param>
        private void tChartAll_MouseUp(object sender, MouseEventArgs e)
        {
            // A release that did not follow an accepted press (for example, a right click or a
            // press outside the review range) is ignored.
            if (!this._MouseDown)
            {
                return;
            }

            // 枠を最終的なところに合わせる
            DrawSelectRange();

            // Pickers and listeners get the selection as the drag left it.
            SetDateTimePicker();

            // Rangechanged呼出し
            SelectRangeChanged();

            // Cleared last, so a later MouseMove only changes the cursor again.
            this._MouseDown = false;
        }

        /// <summary>
        /// MouseEnter
        /// </summary>
        /// <param name="sender">
        /// 呼出し元
        /// </param>
        /// <param name="e">
        /// 呼出し元第二引数
        ///  </param>
        private void tChartAll_MouseEnter(object sender, EventArgs e)
        {
            // Saves the cursor in effect on entry so hover feedback can be undone later.
            this._Cursor = this.tChartAll.Cursor;
        }

        /// <summary>
        /// MouseLeave
        /// </summary>
        /// <param name="sender">
        /// 呼出し元
        /// </param>
        /// <param name="e">
        /// 呼出し元第二引数
        /// </param>
        private void tChartAll_MouseLeave(object sender, EventArgs e)
        {
            // Restores the cursor saved on entry, undoing any split or hand cursor left by
            // hovering.
            this.tChartAll.Cursor = this._Cursor;
        }

        /// <summary>
        /// 一つ前ボタンクリック
        /// </summary>
        /// <param name="sender">
        /// 呼出し元
        /// </param>
        /// <param name="e">
        /// 呼出し元第二引数
        /// </param>
        private void buttonPrev_Click(object sender, EventArgs e)
        {
            // Steps the selection back by its own length, keeping that length; for example,
            // 10:00–10:10 becomes 09:50–10:00.
            DateTime start = this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            DateTime end = this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
            TimeSpan span = end - start;

            // 1つ前は時間１つ分先
            start = start.AddSeconds(-span.TotalSeconds);
            // もし差分が超過していたら
            if (start < this._AS60Project[_GraphIndex].Analysis.ReviewStartDate)
            {
                // Clamped at the review start, and the end is then recomputed from the kept
                // length; with a review start of 09:55 the example above gives 09:55–10:05, which
                // overlaps the old window.
                start = this._AS60Project[_GraphIndex].Analysis.ReviewStartDate;
            }

            //＊終了時間計算
            end = start.AddSeconds( span.TotalSeconds );
            // 開始時間を書き換える
            SetSelectRange(start, end);

            // Rangechanged呼出し
            SelectRangeChanged();
        }

        /// <summary>
        /// 一つ後ろボタンクリック
        /// </summary>
        /// <param name="sender">
        /// 呼出し元
        /// </param>
        /// <param name="e">
        /// 呼出し元第二引数
        /// </param>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Steps the selection forward by its own length; for example, 10:00–10:10 becomes
            // 10:10–10:20.
            DateTime start = this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            DateTime end = this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
            TimeSpan span = end - start;

            // 1つ後ろは時間１つ分後
            end = end.AddSeconds(span.TotalSeconds);
            // もし差分が超過していたら
            if (end > this._AS60Project[_GraphIndex].Analysis.ReviewEndDate)
            {
                // Clamped at the review end, and the start is then recomputed from the kept
                // length; with a review end of 10:15 the example gives 10:05–10:15.
                end = this._AS60Project[_GraphIndex].Analysis.ReviewEndDate;
            }

            //＊開始時間計算
            start = end.AddSeconds( -(span.TotalSeconds) );
            // 開始時間を書き換える
            SetSelectRange(start, end);

            // Rangechanged呼出し
            SelectRangeChanged();
        }

        /// <summary>
        /// GetAxisLabelイベント
        /// </summary>
        /// <param name="sender">
        /// 呼出し元
        /// </param>
        /// <param name="e">
        /// 呼出し元第二引数
        /// </param>
        private void tChartAll_GetAxisLabel(object sender, GetAxisLabelEventArgs e)
        {
            // Labels are requested during any repaint, including before a project or a valid index
            // has been set, so both are checked first.
            if((this._AS60Project != null) && (this._GraphIndex < this._AS60Project.Count))
            {
                // For DA40Viewer data with a unit other than empty or "dB", the left-axis values
                // are shown in scientific notation instead of as plain numbers.
                if((this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.DA40Viewer)
                    && (this._AS60Project[_GraphIndex].Data.InformationData.AnotherUnit != "")
                    && (this._AS60Project[_GraphIndex].Data.InformationData.AnotherUnit != "dB"))
                {
                    if(sender.Equals(this.tChartAll.Axes.Left))
                    {
                        // The label text is parsed with the current culture and written with two
                        // decimals and a three-digit exponent; for example, 0.00123 becomes "
                        // 1.23e-003" after padding to 10 characters.
                        double d = double.Parse(e.LabelText);
                        e.LabelText = d.ToString("e2").PadLeft(10);
                        return;
                    }
                }
                else if (sender.Equals(this.tChartAll.Axes.Left))
                {
                   // Other left-axis labels are only right-aligned to 10 characters to match the
                   // fixed-width font set in the constructor.
                   e.LabelText = e.LabelText.PadLeft(10);
                }
            }

        }

        /// <summary>
        /// レンジ選択ボタンクリック
        /// </summary>
        /// <param name="sender">
        /// 呼出し元
        /// </param>
        /// <param name="e">
        /// 呼出し元第二引数
        /// </param>
        private void buttonSelectRange_Click(object sender, EventArgs e)
        {
            // Validates and clamps the typed dates, then writes them into the project and back
            // into the pickers.
            DateTimePickerSelectChange(this.dateTimePickerSelectStart, this.dateTimePickerSelectEnd);

            // 枠を書く
            DrawSelectRange();

            // Rangechanged呼出し
            SelectRangeChanged();
        }

        /// <summary>
        /// レポートボタンクリック
        /// </summary>
        /// <param name="sender">
        /// 呼出し元
        /// </param>
        /// <param name="e">
        /// 呼出し元第二引数
        /// </param>
        protected void buttonReport_Click(object sender, EventArgs e)
        {
            // Forwards the click only when a handler has been assigned.
            if (this._OnReportButtonClick != null)
            {
                // 呼出す
                this._OnReportButtonClick();
            }
        }

        /// <summary>
        /// 選択領域変更通知
        /// </summary>
        protected void SelectRangeChanged()
        {
            // Passes the graph index with the selected start and end; nothing is raised when no
            // handler has been assigned.
            if (this._OnGraphSelectRangeChanged != null)
            {
                this._OnGraphSelectRangeChanged(this._GraphIndex
                                                , this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate
                                                , this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }

        /// <summary>
        /// AS60Project
        /// </summary>
        public AS60ConversionProject AS60Project
        {
            // Plain storage; setting it draws nothing until GraphIndex is set.
            get
            {
                return this._AS60Project;
            }
            set
            {
                this._AS60Project = value;
            }
        }

        /// <summary>
        /// _GraphIndex
        /// </summary>
        public int GraphIndex
        {
            // Index of the graph in AS60Project.
            get
            {
                return this._GraphIndex;
            }

            // Assigning the index draws the whole control; the steps below must keep this order,
            // since each step uses what the one before it built.
            set
            {
                // The index is stored even without a project, but then nothing is drawn and the
                // control stays uninitialised.
                this._GraphIndex = value;

                if (this._AS60Project == null)
                {
                    return;
                }

                // グラフ描画
                DrawChart();

                // DrawChart sets the bottom axis to the whole recorded span; this narrows it to
                // the review range.
                SetCtrlRange();

                // selectrange枠を描く
                DrawSelectRange();
                // The pickers are synced after the rectangle is drawn.
                SetDateTimePicker();

                // Overview描画(ここでSelectRange枠が書かれていないとこの中でバグるので必ず外で枠を描いておくこと。
                SelectOverviewSeries();

                // Over/under labels are shown only for the current review range.
                SetOverUnderVisible();

                // Mouse handling is enabled only now that the selection Shape exists.
                this._Initalize = true;

            }
        }

        /// <summary>
        /// OnReportButtonClick
        /// </summary>
        public ReportButtonClick OnReportButtonClick
        {
            get
            {
                return this._OnReportButtonClick;
            }
            set
            {
                this._OnReportButtonClick = value;
            }
        }

        /// <summary>
        /// OnGraphSelectRangeChanged
        /// </summary>
        public OverviewSelectRangeChanged OnGraphSelectRangeChanged
        {
            get
            {
                return this._OnGraphSelectRangeChanged;
            }
            set
            {
                this._OnGraphSelectRangeChanged = value;
            }
        }

        /// <summary>
        /// まとめグラフを表示します
        /// </summary>
        public void DrawChart()
        {
            // グラフを全部除去する
            this.tChartAll.Chart.Series.Clear();

            // 左端右端を求めて軸の設定を行う
            this.tChartAll.Chart.Axes.Bottom.Minimum = this._AS60Project[_GraphIndex].Data.InformationData.StartDate.ToOADate();
            // The axis first spans the recorded start to end dates from InformationData, before
            // the processor draws the data.
            this.tChartAll.Chart.Axes.Bottom.Maximum = this._AS60Project[_GraphIndex].Data.InformationData.EndDate.ToOADate();

            // The Y axis is set by the same processor type that draws the series below.
            ResetGraphYRange();
           
            // 解析データから最大値、最小値を求めて軸を調整する
            SelectOverviewProc().DrawChart(this.tChartAll, this._AS60Project, this._GraphIndex);
        
            // Overview描画(ここでSelectRange枠が書かれていないとこの中でバグるので必ず外で枠を描いておくこと。SelectRangeの初期値はすべて０なので、起動時にDrawChart以前に呼ばれるのはやばい
            InitSelectRange();

            DrawSelectRange();
        }

        /// <summary>
        /// まとめグラフのグラフ最大最小再設定
        /// </summary>
        public void ResetGraphYRange()
        {
            // Delegates the left-axis limits to the OverviewProc chosen for this machine and mode.
            SelectOverviewProc().SetAxisY(this.tChartAll, this._AS60Project, this._GraphIndex);
        }

        /// <summary>
        /// まとめグラフ上の過大、過小を現在の表示範囲のみにする
        /// </summary>
        public void SetOverUnderVisible()
        {
            // Over/under checks cover the review range, not the selected window.
            DateTime sDt = this._AS60Project[_GraphIndex].Analysis.ReviewStartDate;
            DateTime eDt = this._AS60Project[_GraphIndex].Analysis.ReviewEndDate;

            // The VM/VX vibration models check channels X, Y and Z, and a label is shown if any
            // channel has over or under data in the range.
            if ((this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VM53A)
                || (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VM53PA1)
                || (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VM55)
                || (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VM57)
                || (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VX55RT)
                || (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VX57RT))
            {
                labelOver.Visible = this._AS60Project[_GraphIndex].Data.InformationData.SelectOverData(sDt, eDt, VibrationChannel.X)
                    || this._AS60Project[_GraphIndex].Data.InformationData.SelectOverData(sDt, eDt, VibrationChannel.Y)
                    || this._AS60Project[_GraphIndex].Data.InformationData.SelectOverData(sDt, eDt, VibrationChannel.Z);

                labelUnder.Visible = this._AS60Project[_GraphIndex].Data.InformationData.SelectUnderData(sDt, eDt, VibrationChannel.X)
                    || this._AS60Project[_GraphIndex].Data.InformationData.SelectUnderData(sDt, eDt, VibrationChannel.Y)
                    || this._AS60Project[_GraphIndex].Data.InformationData.SelectUnderData(sDt, eDt, VibrationChannel.Z);
            }
            else if (Common.IsNL43Series(this._AS60Project[_GraphIndex].Data.InformationData.MachineName))
            {
                labelOver.Visible = this._AS60Project[_GraphIndex].Data.InformationData.SelectOverData(sDt, eDt, SoundChannel.Main)
                        || this._AS60Project[_GraphIndex].Data.InformationData.SelectOverData(sDt, eDt, SoundChannel.Sub1)
                        || this._AS60Project[_GraphIndex].Data.InformationData.SelectOverData(sDt, eDt, SoundChannel.Sub2)
                        || this._AS60Project[_GraphIndex].Data.InformationData.SelectOverData(sDt, eDt, SoundChannel.Sub3);

                labelUnder.Visible = this._AS60Project[_GraphIndex].Data.InformationData.SelectUnderData(sDt, eDt, SoundChannel.Main)
                    || this._AS60Project[_GraphIndex].Data.InformationData.SelectUnderData(sDt, eDt, SoundChannel.Sub1)
                    || this._AS60Project[_GraphIndex].Data.InformationData.SelectUnderData(sDt, eDt, SoundChannel.Sub2)
                    || this._AS60Project[_GraphIndex].Data.InformationData.SelectUnderData(sDt, eDt, SoundChannel.Sub3);

            }
            else if (Common.IsNX43RT63RT(this._AS60Project[_GraphIndex].Data.InformationData.MachineName))
            {
                labelOver.Visible = this._AS60Project[_GraphIndex].Data.InformationData.SelectOverData(sDt, eDt, SoundChannelRT.Main)
                        || this._AS60Project[_GraphIndex].Data.InformationData.SelectOverData(sDt, eDt, SoundChannelRT.Sub1)
                        || this._AS60Project[_GraphIndex].Data.InformationData.SelectOverData(sDt, eDt, SoundChannelRT.Sub2)
                        || this._AS60Project[_GraphIndex].Data.InformationData.SelectOverData(sDt, eDt, SoundChannelRT.Sub3)
                        || this._AS60Project[_GraphIndex].Data.InformationData.SelectOverData(sDt, eDt, SoundChannelRT.Band);

                labelUnder.Visible = this._AS60Project[_GraphIndex].Data.InformationData.SelectUnderData(sDt, eDt, SoundChannel.Main)
                    || this._AS60Project[_GraphIndex].Data.InformationData.SelectUnderData(sDt, eDt, SoundChannel.Sub1)
                    || this._AS60Project[_GraphIndex].Data.InformationData.SelectUnderData(sDt, eDt, SoundChannel.Sub2)
                    || this._AS60Project[_GraphIndex].Data.InformationData.SelectUnderData(sDt, eDt, SoundChannel.Sub3);
            }
            else
            {
                // All other machines use the channel-less overloads.
                labelOver.Visible = this._AS60Project[_GraphIndex].Data.InformationData.SelectOverData(sDt, eDt);

                labelUnder.Visible = this._AS60Project[_GraphIndex].Data.InformationData.SelectUnderData(sDt, eDt);
            }
        }

        /// <summary>
        /// 現在のグラフのクリック座標がどの領域かを判断します
        /// </summary>
        /// <param name="shape">
        /// 選択領域を表すオブジェクト
        /// </param>
        /// <param name="e">
        /// MouseEventArgs
        /// </param>
        /// <returns>
        /// 選択領域
        /// </returns>
        private OverviewSelectType CheckSelectType(Steema.TeeChart.Styles.Shape shape, MouseEventArgs e)
        {
            // Edge bands are 5 pixels inside each edge; for example, edges at pixels 100 and 200
            // give sp 105 and ep 195, so x 197 is Right, x 103 is Left and x 150 is Center.
            Int32 sp = this.tChartAll.Chart[0].CalcXPosValue(shape.MinXValue()) + 5;
            Int32 ep = this.tChartAll.Chart[0].CalcXPosValue(shape.MaxXValue()) - 5;

            // 現在の座標がどの領域にいるかを判別して
            if (e.X >= ep)
            {
                // 右端
                return OverviewSelectType.Right;
            }
            else if (e.X <= sp)
            {
                // 左端
                return OverviewSelectType.Left;
            }

            // 中
            return OverviewSelectType.Center;
        }

        /// <summary>
        /// DateTimePicker
        /// </summary>
        /// <param name="start">
        /// 選択開始日時
        /// </param>
        /// <param name="end">
        /// 選択終了日時
        /// </param>
        protected void DateTimePickerSelectChange(System.Windows.Forms.DateTimePicker start, System.Windows.Forms.DateTimePicker end)
        {
            // Reads the pickers, orders them, clamps them to the review range, enforces the
            // minimum and maximum window length, then writes the result to the pickers and the
            // project.
            DateTime startDt = start.Value;
            DateTime endDt = end.Value;

            // Swapped start and end are put in order, so 12:00–11:00 becomes 11:00–12:00.
            if (startDt > endDt)
            {
                // 逆転してたら
                DateTime dt = startDt;
                startDt = endDt;
                endDt = dt;
            }

            // スパンが表示範囲内に収まるように制限
            if (startDt < this._AS60Project[_GraphIndex].Analysis.ReviewStartDate)
            {
                startDt = this._AS60Project[_GraphIndex].Analysis.ReviewStartDate;
            }

            if (endDt > this._AS60Project[_GraphIndex].Analysis.ReviewEndDate)
            {
                endDt = this._AS60Project[_GraphIndex].Analysis.ReviewEndDate;
            }

            // This span is measured after clamping and before the minimum adjustment, and the
            // maximum-length test below also uses it.
            TimeSpan span = endDt - startDt;
            // スパンが最小スパンより短くなってしまった場合
            if (span.TotalSeconds < this._AS60Project[_GraphIndex].MinimumRange)
            {
                // A window shorter than MinimumRange is extended to the right; if that passes the
                // review end, it is moved back so it ends there, keeping MinimumRange.
                endDt = startDt.AddSeconds(this._AS60Project[_GraphIndex].MinimumRange);

                // 調整したら端点を超えそうな場合
                if (endDt > this._AS60Project[_GraphIndex].Analysis.ReviewEndDate)
                {
                    endDt = this._AS60Project[_GraphIndex].Analysis.ReviewEndDate;
                    startDt = endDt.AddSeconds(-this._AS60Project[_GraphIndex].MinimumRange);
                }
            }

            // 指定したスパンを超えたら
            if (span.TotalSeconds > 3600000)
            {
                // A window too long is cut to MaxOverviewHour hours from its start, or pinned to
                // the review end if that end would be passed.
                endDt = startDt.AddHours(AnalysisConst.MaxOverviewHour);

                // 調整したら端点を超えそうな場合
                if (endDt > this._AS60Project[_GraphIndex].Analysis.ReviewEndDate)
                {
                    endDt = this._AS60Project[_GraphIndex].Analysis.ReviewEndDate;
                    startDt = endDt.AddHours(-AnalysisConst.MaxOverviewHour);
                }
            }

            // 結果を反映
            start.Value = startDt;
            end.Value = endDt;
            
            this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = startDt;
            this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = endDt;
        }

        /// <summary>
        /// RangeStart
        /// </summary>
        public DateTime RangeStart
        {
            // Start of the current review range of the shown graph.
            get
            {
                return this._AS60Project[_GraphIndex].Analysis.ReviewStartDate;
            }
        }

        /// <summary>
        /// RangeEnd
        /// </summary>
        public DateTime RangeEnd
        {
            // End of the current review range of the shown graph.
            get
            {
                return this._AS60Project[_GraphIndex].Analysis.ReviewEndDate;
            }
        }

        /// <summary>
        /// SetRange
        /// </summary>
        /// <param name="start">
        /// 開始
        /// </param>
        /// <param name="end">
        /// 終り
        /// </param>
        public void SetRange(DateTime start, DateTime end)
        {
            // Replaces the review range, enforces MinimumRange on it, resets the selection to the
            // whole range and redraws everything that depends on it.
            this._AS60Project[_GraphIndex].Analysis.ReviewStartDate = start;
            this._AS60Project[_GraphIndex].Analysis.ReviewEndDate = end;

            if ((this._AS60Project[_GraphIndex].Analysis.ReviewEndDate - this._AS60Project[_GraphIndex].Analysis.ReviewStartDate).TotalSeconds < this._AS60Project[_GraphIndex].MinimumRange)
            {
                // For example, with MinimumRange 60 and start equal to end, the end becomes the
                // start plus 60 seconds.
                this._AS60Project[_GraphIndex].Analysis.ReviewEndDate = this._AS60Project[_GraphIndex].Analysis.ReviewStartDate.AddSeconds(this._AS60Project[_GraphIndex].MinimumRange);
            }

            // The selection is reset to cover the whole new review range, so it can never be
            // outside it.
            this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = this._AS60Project[_GraphIndex].Analysis.ReviewStartDate;
            this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = this._AS60Project[_GraphIndex].Analysis.ReviewEndDate;

            SetCtrlRange();
            DrawSelectRange();
            SetDateTimePicker();

            // 元グラフの範囲設定
            SelectOverviewSeries();
            SelectRangeChanged();
            SetOverUnderVisible();
        }

        /// <summary>
        /// SetSelectRange
        /// </summary>
        /// <param name="start">
        /// 開始
        /// </param>
        /// <param name="end">
        /// 終り
        /// </param>
        public void SetSelectRange(DateTime start, DateTime end)
        {
            // Stores and shows the selection as given, with no clamping and no change callback;
            // the Prev/Next handlers clamp before calling it and raise the callback after it.
            this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = start;
            this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = end;

            DrawSelectRange();
            SetDateTimePicker();
        }

        /// <summary>
        /// 選択範囲を表示します
        /// </summary>
        public void UpdateSelectRange()
        {
            // Redraws from the dates already stored in the project, for use after other code has
            // changed them.
            DrawSelectRange();
            SetDateTimePicker();

        }

        /// <summary>
        /// アゴ表示フォーマット取得
        /// </summary>
        public void SetDateNotation()
        {
            // ホントはAS60Config.Instance().GRAPHOPTION.DateNotationを使いたいが、
            // AS40EzPlayerと共用なので仕方がない
            this.tChartAll.Axes.Bottom.Labels.DateTimeFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";

            // Pickers use the same date format as the axis labels so both show identical text.
            this.dateTimePickerSelectStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            this.dateTimePickerSelectEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";

        }

        /// <summary>
        /// コントロールの表示期間を設定する
        /// </summary>
        protected void SetCtrlRange()
        {
            // The bottom axis shows the review range, which is also the range the mouse handlers
            // accept.
            this.tChartAll.Axes.Bottom.Minimum = this._AS60Project[_GraphIndex].Analysis.ReviewStartDate.ToOADate();
            this.tChartAll.Chart.Axes.Bottom.Maximum = this._AS60Project[_GraphIndex].Analysis.ReviewEndDate.ToOADate();
        }

        /// <summary>
        /// 選択域初期化
        /// </summary>
        protected void InitSelectRange()
        {
            // The rectangle is drawn against the right axis, so its 0 and 1000 heights from
            // DrawSelectRange do not depend on the left axis's data scale.
            Steema.TeeChart.Styles.Shape shape = new Steema.TeeChart.Styles.Shape(this.tChartAll.Chart);
            shape.Style = ShapeStyles.Rectangle;
            shape.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
            shape.Color = ColorInfo.Instance().OverviewSelectColor;
        }

        /// <summary>
        /// 選択域を描く
        /// </summary>
        protected void DrawSelectRange()
        {
            // The rectangle is rebuilt as two points: the selected start at height 0 and the
            // selected end at height 1000, which give its opposite corners.
            Steema.TeeChart.Styles.Shape shape = (Steema.TeeChart.Styles.Shape)this.tChartAll.Series[AnalysisConst.OverviewSelectRangeSeriesIndex];
            shape.Clear();
            shape.Add(this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate, 0);
            shape.Add(this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate, 1000);

            // Forces an immediate repaint so the rectangle follows the mouse during drags.
            this.tChartAll.Refresh();
        }

        private void SetDateTimePicker()
        {
            // Copies the stored selection into both pickers; it does not run the validation in
            // DateTimePickerSelectChange.
            this.dateTimePickerSelectStart.Value = this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            this.dateTimePickerSelectEnd.Value = this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;

            this.dateTimePickerSelectStart.Refresh();
            this.dateTimePickerSelectEnd.Refresh();

        }

        /// <summary>
        /// 下部の表示元グラフを選択します
        /// </summary>
        private void SelectOverviewSeries()
        {
            // Chooses which of series 0–3 is visible from the length of the review range; series 0
            // is shown as drawn, while 1–3 are first rebuilt for the range with CutDown2, 3 or 4.
            TimeSpan span = this._AS60Project[_GraphIndex].Analysis.ReviewEndDate - this._AS60Project[_GraphIndex].Analysis.ReviewStartDate;

            // Besides the span, this test is given the point count of series 0.
            if (this._AS60Project[_GraphIndex].Data.InformationData.CheckCutData1LimitMinute(span, this.tChartAll.Series[0].Count))
            {
                this.tChartAll.Series[0].Visible = true;
                this.tChartAll.Series[1].Visible = false;
                this.tChartAll.Series[2].Visible = false;
                this.tChartAll.Series[3].Visible = false;
            }
            else if (this._AS60Project[_GraphIndex].Data.InformationData.CheckCutData2LimitMinute(span))
            {
                SelectOverviewProc().DrawCutDown(this.tChartAll, this._AS60Project, this._AS60Project[_GraphIndex].Analysis.ReviewStartDate, this._AS60Project[_GraphIndex].Analysis.ReviewEndDate, this._GraphIndex, CutDownType.CutDown2);

                this.tChartAll.Series[0].Visible = false;
                this.tChartAll.Series[1].Visible = true;
                this.tChartAll.Series[2].Visible = false;
                this.tChartAll.Series[3].Visible = false;
            }
            else if (this._AS60Project[_GraphIndex].Data.InformationData.CheckCutData3LimitMinute(span))
            {
                SelectOverviewProc().DrawCutDown(this.tChartAll, this._AS60Project, this._AS60Project[_GraphIndex].Analysis.ReviewStartDate, this._AS60Project[_GraphIndex].Analysis.ReviewEndDate, this._GraphIndex, CutDownType.CutDown3);

                this.tChartAll.Series[0].Visible = false;
                this.tChartAll.Series[1].Visible = false;
                this.tChartAll.Series[2].Visible = true;
                this.tChartAll.Series[3].Visible = false;
            }
            else
            {
                SelectOverviewProc().DrawCutDown(this.tChartAll, this._AS60Project, this._AS60Project[_GraphIndex].Analysis.ReviewStartDate, this._AS60Project[_GraphIndex].Analysis.ReviewEndDate, this._GraphIndex, CutDownType.CutDown4);

                this.tChartAll.Series[0].Visible = false;
                this.tChartAll.Series[1].Visible = false;
                this.tChartAll.Series[2].Visible = false;
                this.tChartAll.Series[3].Visible = true;
            }
        }

        /// <summary>
        /// まとめグラフ表示範囲内のグラフ最大、最小を変えるかどうかで、オブジェクト変える
        /// </summary>
        /// <returns>
        /// OverviewProc
        /// </returns>
        private OverviewProc SelectOverviewProc()
        {
            // Picks the overview processor by machine family and measurement mode; for any mode
            // other than Lp or Leq the result stays null.
            OverviewProc objOverview = null;

            if (Common.IsNX42RT62RT(this._AS60Project[_GraphIndex].Data.InformationData.MachineName)
                || Common.IsNX43RT63RT(this._AS60Project[_GraphIndex].Data.InformationData.MachineName)
                || (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                || (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NA28))
            {
                switch (this._AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
                {
                    case StoreMeasurementMode.Lp:
                        objOverview = new OverviewProcOctaveAuto1();
                        break;
                    case StoreMeasurementMode.Leq:
                        objOverview = new OverviewProcOctaveAuto2();
                        break;
                }
            }
            else if ((this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VM53A)
                || (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VM53PA1)
                || (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VM55)
                || (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VM57)
                || (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VX55RT)
                || (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VX57RT))
            {
                switch (this._AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
                {
                    case StoreMeasurementMode.Lp:
                        objOverview = new OverviewProcVMAuto1();
                        break;
                    case StoreMeasurementMode.Leq:
                        objOverview = new OverviewProcVMAuto2();
                        break;
                }
            }
            else if (Common.IsNL43Series(this._AS60Project[_GraphIndex].Data.InformationData.MachineName))
            {
                switch (this._AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
                {
                    case StoreMeasurementMode.Lp:
                        objOverview = new OverviewProcNLAuto1();
                        break;
                    case StoreMeasurementMode.Leq:
                        objOverview = new OverviewProcNLAuto2();
                        break;
                }
            }
            else
            {
                switch (this._AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
                {
                    case StoreMeasurementMode.Lp:
                        // In Lp mode, an empty or "dB" unit uses the NL processor and any other
                        // unit uses OverviewProcEU.
                        if ((this._AS60Project[_GraphIndex].Data.InformationData.AnotherUnit == "")
                            || (this._AS60Project[_GraphIndex].Data.InformationData.AnotherUnit == "dB"))
                        {
                            objOverview = new OverviewProcNLAuto1();
                        }
                        else
                        {
                            objOverview = new OverviewProcEU();
                        }
                        break;
                    case StoreMeasurementMode.Leq:
                        objOverview = new OverviewProcNLAuto2();
                        break;
                }

            }

            return objOverview;
        }

        /// <summary>
        /// AfterDrawイベント
        /// </summary>
        /// <param name="sender">
        /// 呼出し元
        /// </param>
        /// <param name="g">
        /// Graphics3D
        /// </param>
        private void tChartAll_AfterDraw(object sender, Graphics3D g)
        {
            // Draws only when a project is set and the index is in range, since repaints can
            // happen at any time.
            if (this._AS60Project != null && this._AS60Project.Count > _GraphIndex)
            {
                // 加速度一次の表示
                if ((this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VM53A)
                    || (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VM53PA1)
                    || (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VM55)
                    || (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VM57)
                    || (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VX55RT)
                    || (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.VX57RT))
                {

                    string str;

                    // Lp mode formats the text from DataKind.Lv; other modes use the stored
                    // CalcFirst kind, both with CalcFirstAddtion.
                    if (this._AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        str = StringAdapter.VibrationToStr(DataKind.Lv, this._AS60Project[_GraphIndex].Data.CalcFirstAddtion);
                    }
                    else
                    {
                        str = StringAdapter.VibrationToStr(this._AS60Project[_GraphIndex].Data.CalcFirst, this._AS60Project[_GraphIndex].Data.CalcFirstAddtion);
                    }

                    // Written at the top-left corner of the chart canvas after every repaint, so
                    // it stays visible when the chart redraws.
                    g.TextOut(0, 0, str);
                }
            }
        }
    }
}
