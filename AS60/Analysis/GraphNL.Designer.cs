namespace Drameza.ELVERIX.AS60.Analysis
{
    partial class GraphNL
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphNL));
            this.panelAll = new System.Windows.Forms.Panel();
            this.panelCenter = new System.Windows.Forms.Panel();
            this.buttonSelectStartBack = new System.Windows.Forms.Button();
            this.buttonSelectStartNext = new System.Windows.Forms.Button();
            this.buttonSelectEndBack = new System.Windows.Forms.Button();
            this.buttonSelectEndNext = new System.Windows.Forms.Button();
            this.buttonSelectRangeUpdate = new System.Windows.Forms.Button();
            this.dateTimePickerSelectEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerSelectStart = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.tChartGraph = new Steema.TeeChart.TChart();
            this.panelRight = new System.Windows.Forms.Panel();
            this.tabControlGraphInfo = new System.Windows.Forms.TabControl();
            this.tabPageCursor = new System.Windows.Forms.TabPage();
            this.listViewCursor = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.panelCursorBottom = new System.Windows.Forms.Panel();
            this.buttonCursorNext = new System.Windows.Forms.Button();
            this.buttonCursorPrev = new System.Windows.Forms.Button();
            this.labelCursor = new System.Windows.Forms.Label();
            this.tabPageCalc = new System.Windows.Forms.TabPage();
            this.panelCalcMain = new System.Windows.Forms.Panel();
            this.listViewCalc = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.panelCalcBottom = new System.Windows.Forms.Panel();
            this.buttonCopyCalc = new System.Windows.Forms.Button();
            this.tabPageDisp = new System.Windows.Forms.TabPage();
            this.listViewDisp = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderColor = new System.Windows.Forms.ColumnHeader();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.labelLength = new System.Windows.Forms.Label();
            this.buttonRangeUpdate = new System.Windows.Forms.Button();
            this.comboBoxLength = new System.Windows.Forms.ComboBox();
            this.checkBoxSync = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerRangeEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerRangeStart = new System.Windows.Forms.DateTimePicker();
            this.labelGraphNo = new System.Windows.Forms.Label();
            this.textBoxMemo = new System.Windows.Forms.TextBox();
            this.labelMemo = new System.Windows.Forms.Label();
            this.textBoxMeasName = new System.Windows.Forms.TextBox();
            this.labelMeasName = new System.Windows.Forms.Label();
            this.contextMenuStripGraphSelect = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDisable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCreateMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGraphCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGraphCaptureNonCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGraphCaptureCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripButtonProc = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemProcCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcDisable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcCreateMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcDeleteMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcOutputData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcCalcCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcGraphCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcGraphCaptureNonCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcGraphCaptureCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panelAll.SuspendLayout();
            this.panelCenter.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.tabControlGraphInfo.SuspendLayout();
            this.tabPageCursor.SuspendLayout();
            this.panelCursorBottom.SuspendLayout();
            this.tabPageCalc.SuspendLayout();
            this.panelCalcMain.SuspendLayout();
            this.panelCalcBottom.SuspendLayout();
            this.tabPageDisp.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.contextMenuStripGraphSelect.SuspendLayout();
            this.contextMenuStripButtonProc.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAll
            // 
            this.panelAll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAll.Controls.Add(this.panelCenter);
            this.panelAll.Controls.Add(this.panelRight);
            this.panelAll.Controls.Add(this.panelLeft);
            resources.ApplyResources(this.panelAll, "panelAll");
            this.panelAll.Name = "panelAll";
            // 
            // panelCenter
            // 
            this.panelCenter.Controls.Add(this.buttonSelectStartBack);
            this.panelCenter.Controls.Add(this.buttonSelectStartNext);
            this.panelCenter.Controls.Add(this.buttonSelectEndBack);
            this.panelCenter.Controls.Add(this.buttonSelectEndNext);
            this.panelCenter.Controls.Add(this.buttonSelectRangeUpdate);
            this.panelCenter.Controls.Add(this.dateTimePickerSelectEnd);
            this.panelCenter.Controls.Add(this.dateTimePickerSelectStart);
            this.panelCenter.Controls.Add(this.label10);
            this.panelCenter.Controls.Add(this.tChartGraph);
            resources.ApplyResources(this.panelCenter, "panelCenter");
            this.panelCenter.Name = "panelCenter";
            // 
            // buttonSelectStartBack
            // 
            resources.ApplyResources(this.buttonSelectStartBack, "buttonSelectStartBack");
            this.buttonSelectStartBack.Name = "buttonSelectStartBack";
            this.buttonSelectStartBack.UseVisualStyleBackColor = true;
            this.buttonSelectStartBack.Click += new System.EventHandler(this.buttonSelectStartBack_Click);
            // 
            // buttonSelectStartNext
            // 
            resources.ApplyResources(this.buttonSelectStartNext, "buttonSelectStartNext");
            this.buttonSelectStartNext.Name = "buttonSelectStartNext";
            this.buttonSelectStartNext.UseVisualStyleBackColor = true;
            this.buttonSelectStartNext.Click += new System.EventHandler(this.buttonSelectStartNext_Click);
            // 
            // buttonSelectEndBack
            // 
            resources.ApplyResources(this.buttonSelectEndBack, "buttonSelectEndBack");
            this.buttonSelectEndBack.Name = "buttonSelectEndBack";
            this.buttonSelectEndBack.UseVisualStyleBackColor = true;
            this.buttonSelectEndBack.Click += new System.EventHandler(this.buttonSelectEndBack_Click);
            // 
            // buttonSelectEndNext
            // 
            resources.ApplyResources(this.buttonSelectEndNext, "buttonSelectEndNext");
            this.buttonSelectEndNext.Name = "buttonSelectEndNext";
            this.buttonSelectEndNext.UseVisualStyleBackColor = true;
            this.buttonSelectEndNext.Click += new System.EventHandler(this.buttonSelectEndNext_Click);
            // 
            // buttonSelectRangeUpdate
            // 
            resources.ApplyResources(this.buttonSelectRangeUpdate, "buttonSelectRangeUpdate");
            this.buttonSelectRangeUpdate.Name = "buttonSelectRangeUpdate";
            this.buttonSelectRangeUpdate.UseVisualStyleBackColor = true;
            this.buttonSelectRangeUpdate.Click += new System.EventHandler(this.buttonSelectRangeUpdate_Click);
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
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BackColor = System.Drawing.SystemColors.Window;
            this.label10.Name = "label10";
            // 
            // tChartGraph
            // 
            this.tChartGraph.Aspect.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            this.tChartGraph.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.tChartGraph.Aspect.View3D = false;
            this.tChartGraph.Aspect.ZOffset = 0D;
            this.tChartGraph.Axes.Bottom.Automatic = false;
            this.tChartGraph.Axes.Bottom.AutomaticMaximum = false;
            this.tChartGraph.Axes.Bottom.AutomaticMinimum = false;
            this.tChartGraph.Axes.Bottom.AxisPen.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Bottom.AxisPen.Width = 1;
            this.tChartGraph.Axes.Bottom.Grid.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartGraph.Axes.Bottom.Labels.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Bottom.Labels.Font.Size = 10;
            this.tChartGraph.Axes.Bottom.Labels.Font.SizeFloat = 10F;
            this.tChartGraph.Axes.Bottom.Maximum = 0D;
            this.tChartGraph.Axes.Bottom.Minimum = 0D;
            this.tChartGraph.Axes.Bottom.MinorTicks.Visible = false;
            this.tChartGraph.Axes.Bottom.Ticks.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Bottom.Ticks.Length = 2;
            this.tChartGraph.Axes.Bottom.TicksInner.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Bottom.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Bottom.Title.Transparent = true;
            this.tChartGraph.Axes.Depth.AxisPen.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Depth.AxisPen.Width = 1;
            this.tChartGraph.Axes.Depth.Grid.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Depth.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartGraph.Axes.Depth.Labels.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Depth.Labels.Font.Size = 10;
            this.tChartGraph.Axes.Depth.Labels.Font.SizeFloat = 10F;
            this.tChartGraph.Axes.Depth.MinorTicks.Visible = false;
            this.tChartGraph.Axes.Depth.Ticks.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Depth.Ticks.Length = 2;
            this.tChartGraph.Axes.Depth.TicksInner.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Depth.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Depth.Title.Transparent = true;
            this.tChartGraph.Axes.DepthTop.AxisPen.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.DepthTop.AxisPen.Width = 1;
            this.tChartGraph.Axes.DepthTop.Grid.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.DepthTop.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartGraph.Axes.DepthTop.Labels.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.DepthTop.Labels.Font.Size = 10;
            this.tChartGraph.Axes.DepthTop.Labels.Font.SizeFloat = 10F;
            this.tChartGraph.Axes.DepthTop.MinorTicks.Visible = false;
            this.tChartGraph.Axes.DepthTop.Ticks.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.DepthTop.Ticks.Length = 2;
            this.tChartGraph.Axes.DepthTop.TicksInner.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.DepthTop.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.DepthTop.Title.Transparent = true;
            this.tChartGraph.Axes.Left.Automatic = false;
            this.tChartGraph.Axes.Left.AutomaticMaximum = false;
            this.tChartGraph.Axes.Left.AutomaticMinimum = false;
            this.tChartGraph.Axes.Left.AxisPen.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Left.AxisPen.Width = 1;
            this.tChartGraph.Axes.Left.Grid.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Left.Labels.Font.Name = "Tahoma";
            this.tChartGraph.Axes.Left.Maximum = 0D;
            this.tChartGraph.Axes.Left.Minimum = 0D;
            this.tChartGraph.Axes.Left.MinorTicks.Visible = false;
            this.tChartGraph.Axes.Left.Ticks.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Left.Ticks.Length = 2;
            this.tChartGraph.Axes.Left.TicksInner.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Left.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Left.Title.Transparent = true;
            this.tChartGraph.Axes.Right.Automatic = false;
            this.tChartGraph.Axes.Right.AutomaticMaximum = false;
            this.tChartGraph.Axes.Right.AutomaticMinimum = false;
            this.tChartGraph.Axes.Right.AxisPen.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Right.AxisPen.Width = 1;
            this.tChartGraph.Axes.Right.Grid.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Right.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartGraph.Axes.Right.Labels.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Right.Labels.Font.Size = 10;
            this.tChartGraph.Axes.Right.Labels.Font.SizeFloat = 10F;
            this.tChartGraph.Axes.Right.Maximum = 100D;
            this.tChartGraph.Axes.Right.Minimum = 0D;
            this.tChartGraph.Axes.Right.MinorTicks.Visible = false;
            this.tChartGraph.Axes.Right.Ticks.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Right.Ticks.Length = 2;
            this.tChartGraph.Axes.Right.TicksInner.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Right.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Right.Title.Transparent = true;
            this.tChartGraph.Axes.Right.Visible = false;
            this.tChartGraph.Axes.Top.AxisPen.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Top.AxisPen.Width = 1;
            this.tChartGraph.Axes.Top.Grid.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Top.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartGraph.Axes.Top.Labels.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Top.Labels.Font.Size = 10;
            this.tChartGraph.Axes.Top.Labels.Font.SizeFloat = 10F;
            this.tChartGraph.Axes.Top.MinorTicks.Visible = false;
            this.tChartGraph.Axes.Top.Ticks.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Top.Ticks.Length = 2;
            this.tChartGraph.Axes.Top.TicksInner.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Axes.Top.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Top.Title.Transparent = true;
            this.tChartGraph.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tChartGraph, "tChartGraph");
            this.tChartGraph.Footer.Font.Name = "ＭＳ Ｐゴシック";
            this.tChartGraph.Header.AdjustFrame = false;
            this.tChartGraph.Header.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            this.tChartGraph.Header.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.tChartGraph.Header.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Header.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Header.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tChartGraph.Header.Font.Brush.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartGraph.Header.Font.Name = "Times New Roman";
            this.tChartGraph.Header.Font.Size = 12;
            this.tChartGraph.Header.Font.SizeFloat = 12F;
            this.tChartGraph.Header.Lines = new string[] {
        ""};
            this.tChartGraph.Header.Pen.Visible = false;
            this.tChartGraph.Header.Visible = false;
            this.tChartGraph.Legend.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            this.tChartGraph.Legend.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.tChartGraph.Legend.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Legend.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Legend.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tChartGraph.Legend.Font.Name = "Times New Roman";
            this.tChartGraph.Legend.Font.Size = 10;
            this.tChartGraph.Legend.Font.SizeFloat = 10F;
            this.tChartGraph.Legend.Pen.Visible = false;
            this.tChartGraph.Legend.Symbol.DefaultPen = false;
            this.tChartGraph.Legend.Symbol.Pen.Visible = false;
            this.tChartGraph.Legend.Title.Font.Name = "ＭＳ Ｐゴシック";
            this.tChartGraph.Legend.Transparent = true;
            this.tChartGraph.Legend.Visible = false;
            this.tChartGraph.Name = "tChartGraph";
            this.tChartGraph.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChartGraph.Panel.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tChartGraph.Panel.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            this.tChartGraph.Panel.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.tChartGraph.Panel.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Panel.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Panel.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tChartGraph.Panel.Brush.Gradient.UseMiddle = false;
            this.tChartGraph.Panel.Brush.Gradient.Visible = false;
            this.tChartGraph.Panel.MarginBottom = 0D;
            this.tChartGraph.Panel.MarginLeft = 0D;
            this.tChartGraph.Panel.MarginRight = 1D;
            this.tChartGraph.Panel.MarginTop = 45D;
            this.tChartGraph.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
            this.tChartGraph.Panning.Allow = Steema.TeeChart.ScrollModes.None;
            this.tChartGraph.SubFooter.Font.Name = "ＭＳ Ｐゴシック";
            this.tChartGraph.SubHeader.Font.Name = "ＭＳ Ｐゴシック";
            this.tChartGraph.Walls.Back.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tChartGraph.Walls.Back.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            this.tChartGraph.Walls.Back.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.tChartGraph.Walls.Back.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Walls.Back.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Walls.Back.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tChartGraph.Walls.Back.Brush.Gradient.Visible = false;
            this.tChartGraph.Walls.Bottom.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            this.tChartGraph.Walls.Bottom.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.tChartGraph.Walls.Bottom.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Walls.Bottom.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Walls.Bottom.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tChartGraph.Walls.Left.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tChartGraph.Walls.Left.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            this.tChartGraph.Walls.Left.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.tChartGraph.Walls.Left.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Walls.Left.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Walls.Left.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tChartGraph.Walls.Right.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tChartGraph.Walls.Right.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            this.tChartGraph.Walls.Right.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.tChartGraph.Walls.Right.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Walls.Right.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Walls.Right.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tChartGraph.Zoom.Allow = false;
            this.tChartGraph.GetAxisLabel += new Steema.TeeChart.GetAxisLabelEventHandler(this.tChartGraph_GetAxisLabel);
            this.tChartGraph.AfterDraw += new Steema.TeeChart.PaintChartEventHandler(this.tChartGraph_AfterDraw);
            this.tChartGraph.ClickSeries += new Steema.TeeChart.TChart.SeriesEventHandler(this.tChartGraph_ClickSeries);
            this.tChartGraph.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tChartGraph_MouseUp);
            this.tChartGraph.MouseEnter += new System.EventHandler(this.tChartGraph_MouseEnter);
            this.tChartGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tChartGraph_MouseMove);
            this.tChartGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tChartGraph_MouseDown);
            this.tChartGraph.Resize += new System.EventHandler(this.tChartGraph_Resize);
            this.tChartGraph.MouseLeave += new System.EventHandler(this.tChartGraph_MouseLeave);
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.tabControlGraphInfo);
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.Name = "panelRight";
            // 
            // tabControlGraphInfo
            // 
            this.tabControlGraphInfo.Controls.Add(this.tabPageCursor);
            this.tabControlGraphInfo.Controls.Add(this.tabPageCalc);
            this.tabControlGraphInfo.Controls.Add(this.tabPageDisp);
            resources.ApplyResources(this.tabControlGraphInfo, "tabControlGraphInfo");
            this.tabControlGraphInfo.Name = "tabControlGraphInfo";
            this.tabControlGraphInfo.SelectedIndex = 0;
            this.tabControlGraphInfo.SelectedIndexChanged += new System.EventHandler(this.tabControlGraphInfo_SelectedIndexChanged);
            // 
            // tabPageCursor
            // 
            this.tabPageCursor.Controls.Add(this.listViewCursor);
            this.tabPageCursor.Controls.Add(this.panelCursorBottom);
            resources.ApplyResources(this.tabPageCursor, "tabPageCursor");
            this.tabPageCursor.Name = "tabPageCursor";
            this.tabPageCursor.UseVisualStyleBackColor = true;
            // 
            // listViewCursor
            // 
            this.listViewCursor.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            resources.ApplyResources(this.listViewCursor, "listViewCursor");
            this.listViewCursor.FullRowSelect = true;
            this.listViewCursor.GridLines = true;
            this.listViewCursor.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewCursor.Name = "listViewCursor";
            this.listViewCursor.OwnerDraw = true;
            this.listViewCursor.UseCompatibleStateImageBehavior = false;
            this.listViewCursor.View = System.Windows.Forms.View.Details;
            this.listViewCursor.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listViewCursor_DrawColumnHeader);
            this.listViewCursor.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listViewCursor_DrawSubItem);
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // panelCursorBottom
            // 
            this.panelCursorBottom.Controls.Add(this.buttonCursorNext);
            this.panelCursorBottom.Controls.Add(this.buttonCursorPrev);
            this.panelCursorBottom.Controls.Add(this.labelCursor);
            resources.ApplyResources(this.panelCursorBottom, "panelCursorBottom");
            this.panelCursorBottom.Name = "panelCursorBottom";
            // 
            // buttonCursorNext
            // 
            resources.ApplyResources(this.buttonCursorNext, "buttonCursorNext");
            this.buttonCursorNext.Name = "buttonCursorNext";
            this.buttonCursorNext.UseVisualStyleBackColor = true;
            this.buttonCursorNext.Click += new System.EventHandler(this.buttonCursorNext_Click);
            // 
            // buttonCursorPrev
            // 
            resources.ApplyResources(this.buttonCursorPrev, "buttonCursorPrev");
            this.buttonCursorPrev.Name = "buttonCursorPrev";
            this.buttonCursorPrev.UseVisualStyleBackColor = true;
            this.buttonCursorPrev.Click += new System.EventHandler(this.buttonCursorPrev_Click);
            // 
            // labelCursor
            // 
            resources.ApplyResources(this.labelCursor, "labelCursor");
            this.labelCursor.Name = "labelCursor";
            // 
            // tabPageCalc
            // 
            this.tabPageCalc.Controls.Add(this.panelCalcMain);
            resources.ApplyResources(this.tabPageCalc, "tabPageCalc");
            this.tabPageCalc.Name = "tabPageCalc";
            this.tabPageCalc.UseVisualStyleBackColor = true;
            // 
            // panelCalcMain
            // 
            this.panelCalcMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCalcMain.Controls.Add(this.listViewCalc);
            this.panelCalcMain.Controls.Add(this.panelCalcBottom);
            resources.ApplyResources(this.panelCalcMain, "panelCalcMain");
            this.panelCalcMain.Name = "panelCalcMain";
            // 
            // listViewCalc
            // 
            this.listViewCalc.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            resources.ApplyResources(this.listViewCalc, "listViewCalc");
            this.listViewCalc.FullRowSelect = true;
            this.listViewCalc.GridLines = true;
            this.listViewCalc.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewCalc.Name = "listViewCalc";
            this.listViewCalc.OwnerDraw = true;
            this.listViewCalc.UseCompatibleStateImageBehavior = false;
            this.listViewCalc.View = System.Windows.Forms.View.Details;
            this.listViewCalc.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listViewCalc_DrawColumnHeader);
            this.listViewCalc.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listViewCalc_DrawSubItem);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // panelCalcBottom
            // 
            this.panelCalcBottom.Controls.Add(this.buttonCopyCalc);
            resources.ApplyResources(this.panelCalcBottom, "panelCalcBottom");
            this.panelCalcBottom.Name = "panelCalcBottom";
            // 
            // buttonCopyCalc
            // 
            resources.ApplyResources(this.buttonCopyCalc, "buttonCopyCalc");
            this.buttonCopyCalc.Name = "buttonCopyCalc";
            this.buttonCopyCalc.UseVisualStyleBackColor = true;
            this.buttonCopyCalc.Click += new System.EventHandler(this.buttonCopyCalc_Click);
            // 
            // tabPageDisp
            // 
            this.tabPageDisp.Controls.Add(this.listViewDisp);
            resources.ApplyResources(this.tabPageDisp, "tabPageDisp");
            this.tabPageDisp.Name = "tabPageDisp";
            this.tabPageDisp.UseVisualStyleBackColor = true;
            // 
            // listViewDisp
            // 
            this.listViewDisp.CheckBoxes = true;
            this.listViewDisp.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderColor});
            resources.ApplyResources(this.listViewDisp, "listViewDisp");
            this.listViewDisp.GridLines = true;
            this.listViewDisp.Name = "listViewDisp";
            this.listViewDisp.OwnerDraw = true;
            this.listViewDisp.UseCompatibleStateImageBehavior = false;
            this.listViewDisp.View = System.Windows.Forms.View.Details;
            this.listViewDisp.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listViewDisp_DrawColumnHeader);
            this.listViewDisp.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewDisp_ItemCheck);
            this.listViewDisp.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listViewDisp_DrawSubItem);
            // 
            // columnHeaderName
            // 
            resources.ApplyResources(this.columnHeaderName, "columnHeaderName");
            // 
            // columnHeaderColor
            // 
            resources.ApplyResources(this.columnHeaderColor, "columnHeaderColor");
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.labelLength);
            this.panelLeft.Controls.Add(this.buttonRangeUpdate);
            this.panelLeft.Controls.Add(this.comboBoxLength);
            this.panelLeft.Controls.Add(this.checkBoxSync);
            this.panelLeft.Controls.Add(this.label1);
            this.panelLeft.Controls.Add(this.dateTimePickerRangeEnd);
            this.panelLeft.Controls.Add(this.dateTimePickerRangeStart);
            this.panelLeft.Controls.Add(this.labelGraphNo);
            this.panelLeft.Controls.Add(this.textBoxMemo);
            this.panelLeft.Controls.Add(this.labelMemo);
            this.panelLeft.Controls.Add(this.textBoxMeasName);
            this.panelLeft.Controls.Add(this.labelMeasName);
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.Name = "panelLeft";
            // 
            // labelLength
            // 
            this.labelLength.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.labelLength, "labelLength");
            this.labelLength.Name = "labelLength";
            // 
            // buttonRangeUpdate
            // 
            resources.ApplyResources(this.buttonRangeUpdate, "buttonRangeUpdate");
            this.buttonRangeUpdate.Name = "buttonRangeUpdate";
            this.buttonRangeUpdate.UseVisualStyleBackColor = true;
            this.buttonRangeUpdate.Click += new System.EventHandler(this.buttonRangeUpdate_Click);
            // 
            // comboBoxLength
            // 
            this.comboBoxLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLength.FormattingEnabled = true;
            this.comboBoxLength.Items.AddRange(new object[] {
            resources.GetString("comboBoxLength.Items"),
            resources.GetString("comboBoxLength.Items1"),
            resources.GetString("comboBoxLength.Items2")});
            resources.ApplyResources(this.comboBoxLength, "comboBoxLength");
            this.comboBoxLength.Name = "comboBoxLength";
            this.comboBoxLength.SelectedIndexChanged += new System.EventHandler(this.comboBoxLength_SelectedIndexChanged);
            // 
            // checkBoxSync
            // 
            resources.ApplyResources(this.checkBoxSync, "checkBoxSync");
            this.checkBoxSync.Name = "checkBoxSync";
            this.checkBoxSync.UseVisualStyleBackColor = true;
            this.checkBoxSync.CheckedChanged += new System.EventHandler(this.checkBoxSync_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dateTimePickerRangeEnd
            // 
            resources.ApplyResources(this.dateTimePickerRangeEnd, "dateTimePickerRangeEnd");
            this.dateTimePickerRangeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerRangeEnd.Name = "dateTimePickerRangeEnd";
            // 
            // dateTimePickerRangeStart
            // 
            resources.ApplyResources(this.dateTimePickerRangeStart, "dateTimePickerRangeStart");
            this.dateTimePickerRangeStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerRangeStart.Name = "dateTimePickerRangeStart";
            // 
            // labelGraphNo
            // 
            resources.ApplyResources(this.labelGraphNo, "labelGraphNo");
            this.labelGraphNo.Name = "labelGraphNo";
            // 
            // textBoxMemo
            // 
            resources.ApplyResources(this.textBoxMemo, "textBoxMemo");
            this.textBoxMemo.Name = "textBoxMemo";
            this.textBoxMemo.ReadOnly = true;
            // 
            // labelMemo
            // 
            resources.ApplyResources(this.labelMemo, "labelMemo");
            this.labelMemo.Name = "labelMemo";
            // 
            // textBoxMeasName
            // 
            resources.ApplyResources(this.textBoxMeasName, "textBoxMeasName");
            this.textBoxMeasName.Name = "textBoxMeasName";
            this.textBoxMeasName.ReadOnly = true;
            // 
            // labelMeasName
            // 
            resources.ApplyResources(this.labelMeasName, "labelMeasName");
            this.labelMeasName.Name = "labelMeasName";
            // 
            // contextMenuStripGraphSelect
            // 
            resources.ApplyResources(this.contextMenuStripGraphSelect, "contextMenuStripGraphSelect");
            this.contextMenuStripGraphSelect.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCalc,
            this.toolStripMenuItemZoom,
            this.toolStripMenuItemDisable,
            this.toolStripMenuItemEnable,
            this.toolStripMenuItemCreateMarker,
            this.toolStripMenuItemDeleteMarker,
            this.toolStripMenuItemOutput,
            this.toolStripMenuItemGraphCapture});
            this.contextMenuStripGraphSelect.Name = "contextMenuStrip1";
            // 
            // toolStripMenuItemCalc
            // 
            this.toolStripMenuItemCalc.Name = "toolStripMenuItemCalc";
            resources.ApplyResources(this.toolStripMenuItemCalc, "toolStripMenuItemCalc");
            this.toolStripMenuItemCalc.Click += new System.EventHandler(this.toolStripMenuItemCalc_Click);
            // 
            // toolStripMenuItemZoom
            // 
            this.toolStripMenuItemZoom.Name = "toolStripMenuItemZoom";
            resources.ApplyResources(this.toolStripMenuItemZoom, "toolStripMenuItemZoom");
            this.toolStripMenuItemZoom.Click += new System.EventHandler(this.toolStripMenuItemZoom_Click);
            // 
            // toolStripMenuItemDisable
            // 
            this.toolStripMenuItemDisable.Name = "toolStripMenuItemDisable";
            resources.ApplyResources(this.toolStripMenuItemDisable, "toolStripMenuItemDisable");
            this.toolStripMenuItemDisable.Click += new System.EventHandler(this.toolStripMenuItemDisable_Click);
            // 
            // toolStripMenuItemEnable
            // 
            this.toolStripMenuItemEnable.Name = "toolStripMenuItemEnable";
            resources.ApplyResources(this.toolStripMenuItemEnable, "toolStripMenuItemEnable");
            this.toolStripMenuItemEnable.Click += new System.EventHandler(this.toolStripMenuItemEnable_Click);
            // 
            // toolStripMenuItemCreateMarker
            // 
            this.toolStripMenuItemCreateMarker.Name = "toolStripMenuItemCreateMarker";
            resources.ApplyResources(this.toolStripMenuItemCreateMarker, "toolStripMenuItemCreateMarker");
            this.toolStripMenuItemCreateMarker.Click += new System.EventHandler(this.toolStripMenuItemCreateMarker_Click);
            // 
            // toolStripMenuItemDeleteMarker
            // 
            this.toolStripMenuItemDeleteMarker.Name = "toolStripMenuItemDeleteMarker";
            resources.ApplyResources(this.toolStripMenuItemDeleteMarker, "toolStripMenuItemDeleteMarker");
            this.toolStripMenuItemDeleteMarker.Click += new System.EventHandler(this.toolStripMenuItemDeleteMarker_Click);
            // 
            // toolStripMenuItemOutput
            // 
            this.toolStripMenuItemOutput.Name = "toolStripMenuItemOutput";
            resources.ApplyResources(this.toolStripMenuItemOutput, "toolStripMenuItemOutput");
            this.toolStripMenuItemOutput.Click += new System.EventHandler(this.toolStripMenuItemOutput_Click);
            // 
            // toolStripMenuItemGraphCapture
            // 
            this.toolStripMenuItemGraphCapture.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemGraphCaptureNonCalc,
            this.toolStripMenuItemGraphCaptureCalc});
            this.toolStripMenuItemGraphCapture.Name = "toolStripMenuItemGraphCapture";
            resources.ApplyResources(this.toolStripMenuItemGraphCapture, "toolStripMenuItemGraphCapture");
            // 
            // toolStripMenuItemGraphCaptureNonCalc
            // 
            this.toolStripMenuItemGraphCaptureNonCalc.Name = "toolStripMenuItemGraphCaptureNonCalc";
            resources.ApplyResources(this.toolStripMenuItemGraphCaptureNonCalc, "toolStripMenuItemGraphCaptureNonCalc");
            this.toolStripMenuItemGraphCaptureNonCalc.Tag = "0";
            this.toolStripMenuItemGraphCaptureNonCalc.Click += new System.EventHandler(this.toolStripMenuItemGraphCapture_Click);
            // 
            // toolStripMenuItemGraphCaptureCalc
            // 
            this.toolStripMenuItemGraphCaptureCalc.Name = "toolStripMenuItemGraphCaptureCalc";
            resources.ApplyResources(this.toolStripMenuItemGraphCaptureCalc, "toolStripMenuItemGraphCaptureCalc");
            this.toolStripMenuItemGraphCaptureCalc.Tag = "1";
            this.toolStripMenuItemGraphCaptureCalc.Click += new System.EventHandler(this.toolStripMenuItemGraphCapture_Click);
            // 
            // contextMenuStripButtonProc
            // 
            resources.ApplyResources(this.contextMenuStripButtonProc, "contextMenuStripButtonProc");
            this.contextMenuStripButtonProc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemProcCalc,
            this.toolStripMenuItemProcZoom,
            this.toolStripMenuItemProcDisable,
            this.toolStripMenuItemProcEnable,
            this.toolStripMenuItemProcCreateMarker,
            this.toolStripMenuItemProcDeleteMarker,
            this.toolStripMenuItemProcOutputData,
            this.toolStripMenuItemProcCalcCopy,
            this.toolStripMenuItemProcGraphCapture});
            this.contextMenuStripButtonProc.Name = "contextMenuStripButtonProc";
            this.contextMenuStripButtonProc.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripButtonProc_Opening);
            // 
            // toolStripMenuItemProcCalc
            // 
            this.toolStripMenuItemProcCalc.Name = "toolStripMenuItemProcCalc";
            resources.ApplyResources(this.toolStripMenuItemProcCalc, "toolStripMenuItemProcCalc");
            this.toolStripMenuItemProcCalc.Click += new System.EventHandler(this.toolStripMenuItemCalc_Click);
            // 
            // toolStripMenuItemProcZoom
            // 
            this.toolStripMenuItemProcZoom.Name = "toolStripMenuItemProcZoom";
            resources.ApplyResources(this.toolStripMenuItemProcZoom, "toolStripMenuItemProcZoom");
            this.toolStripMenuItemProcZoom.Click += new System.EventHandler(this.toolStripMenuItemZoom_Click);
            // 
            // toolStripMenuItemProcDisable
            // 
            this.toolStripMenuItemProcDisable.Name = "toolStripMenuItemProcDisable";
            resources.ApplyResources(this.toolStripMenuItemProcDisable, "toolStripMenuItemProcDisable");
            this.toolStripMenuItemProcDisable.Click += new System.EventHandler(this.toolStripMenuItemDisable_Click);
            // 
            // toolStripMenuItemProcEnable
            // 
            this.toolStripMenuItemProcEnable.Name = "toolStripMenuItemProcEnable";
            resources.ApplyResources(this.toolStripMenuItemProcEnable, "toolStripMenuItemProcEnable");
            this.toolStripMenuItemProcEnable.Click += new System.EventHandler(this.toolStripMenuItemEnable_Click);
            // 
            // toolStripMenuItemProcCreateMarker
            // 
            this.toolStripMenuItemProcCreateMarker.Name = "toolStripMenuItemProcCreateMarker";
            resources.ApplyResources(this.toolStripMenuItemProcCreateMarker, "toolStripMenuItemProcCreateMarker");
            this.toolStripMenuItemProcCreateMarker.Click += new System.EventHandler(this.toolStripMenuItemCreateMarker_Click);
            // 
            // toolStripMenuItemProcDeleteMarker
            // 
            this.toolStripMenuItemProcDeleteMarker.Name = "toolStripMenuItemProcDeleteMarker";
            resources.ApplyResources(this.toolStripMenuItemProcDeleteMarker, "toolStripMenuItemProcDeleteMarker");
            this.toolStripMenuItemProcDeleteMarker.Click += new System.EventHandler(this.toolStripMenuItemDeleteMarker_Click);
            // 
            // toolStripMenuItemProcOutputData
            // 
            this.toolStripMenuItemProcOutputData.Name = "toolStripMenuItemProcOutputData";
            resources.ApplyResources(this.toolStripMenuItemProcOutputData, "toolStripMenuItemProcOutputData");
            this.toolStripMenuItemProcOutputData.Click += new System.EventHandler(this.toolStripMenuItemOutput_Click);
            // 
            // toolStripMenuItemProcCalcCopy
            // 
            this.toolStripMenuItemProcCalcCopy.Name = "toolStripMenuItemProcCalcCopy";
            resources.ApplyResources(this.toolStripMenuItemProcCalcCopy, "toolStripMenuItemProcCalcCopy");
            this.toolStripMenuItemProcCalcCopy.Click += new System.EventHandler(this.toolStripMenuItemProcCalcCopy_Click);
            // 
            // toolStripMenuItemProcGraphCapture
            // 
            this.toolStripMenuItemProcGraphCapture.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemProcGraphCaptureNonCalc,
            this.toolStripMenuItemProcGraphCaptureCalc});
            this.toolStripMenuItemProcGraphCapture.Name = "toolStripMenuItemProcGraphCapture";
            resources.ApplyResources(this.toolStripMenuItemProcGraphCapture, "toolStripMenuItemProcGraphCapture");
            // 
            // toolStripMenuItemProcGraphCaptureNonCalc
            // 
            this.toolStripMenuItemProcGraphCaptureNonCalc.Name = "toolStripMenuItemProcGraphCaptureNonCalc";
            resources.ApplyResources(this.toolStripMenuItemProcGraphCaptureNonCalc, "toolStripMenuItemProcGraphCaptureNonCalc");
            this.toolStripMenuItemProcGraphCaptureNonCalc.Tag = "0";
            this.toolStripMenuItemProcGraphCaptureNonCalc.Click += new System.EventHandler(this.toolStripMenuItemGraphCapture_Click);
            // 
            // toolStripMenuItemProcGraphCaptureCalc
            // 
            this.toolStripMenuItemProcGraphCaptureCalc.Name = "toolStripMenuItemProcGraphCaptureCalc";
            resources.ApplyResources(this.toolStripMenuItemProcGraphCaptureCalc, "toolStripMenuItemProcGraphCaptureCalc");
            this.toolStripMenuItemProcGraphCaptureCalc.Tag = "1";
            this.toolStripMenuItemProcGraphCaptureCalc.Click += new System.EventHandler(this.toolStripMenuItemGraphCapture_Click);
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // GraphNL
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelAll);
            this.Name = "GraphNL";
            this.Load += new System.EventHandler(this.GraphNL_Load);
            this.panelAll.ResumeLayout(false);
            this.panelCenter.ResumeLayout(false);
            this.panelCenter.PerformLayout();
            this.panelRight.ResumeLayout(false);
            this.tabControlGraphInfo.ResumeLayout(false);
            this.tabPageCursor.ResumeLayout(false);
            this.panelCursorBottom.ResumeLayout(false);
            this.tabPageCalc.ResumeLayout(false);
            this.panelCalcMain.ResumeLayout(false);
            this.panelCalcBottom.ResumeLayout(false);
            this.tabPageDisp.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            this.contextMenuStripGraphSelect.ResumeLayout(false);
            this.contextMenuStripButtonProc.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.Panel panelAll;
        protected System.Windows.Forms.Panel panelCenter;
        protected Steema.TeeChart.TChart tChartGraph;
        protected System.Windows.Forms.Panel panelRight;
        protected System.Windows.Forms.TabControl tabControlGraphInfo;
        protected System.Windows.Forms.TabPage tabPageCursor;
        protected System.Windows.Forms.TabPage tabPageCalc;
        protected System.Windows.Forms.Panel panelCalcMain;
        protected System.Windows.Forms.Panel panelCalcBottom;
        protected System.Windows.Forms.Button buttonCopyCalc;
        protected System.Windows.Forms.TabPage tabPageDisp;
        protected System.Windows.Forms.Panel panelLeft;
        protected System.Windows.Forms.CheckBox checkBoxSync;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.DateTimePicker dateTimePickerRangeEnd;
        protected System.Windows.Forms.DateTimePicker dateTimePickerRangeStart;
        protected System.Windows.Forms.Label labelGraphNo;
        protected System.Windows.Forms.TextBox textBoxMemo;
        protected System.Windows.Forms.Label labelMemo;
        protected System.Windows.Forms.TextBox textBoxMeasName;
        protected System.Windows.Forms.Label labelMeasName;
        protected System.Windows.Forms.DateTimePicker dateTimePickerSelectEnd;
        protected System.Windows.Forms.DateTimePicker dateTimePickerSelectStart;
        protected System.Windows.Forms.Label label10;
        protected System.Windows.Forms.Button buttonRangeUpdate;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripGraphSelect;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoom;
        private System.Windows.Forms.Button buttonSelectRangeUpdate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDisable;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEnable;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCreateMarker;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteMarker;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOutput;
        private System.Windows.Forms.ListView listViewDisp;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderColor;
        private System.Windows.Forms.ListView listViewCalc;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ListView listViewCursor;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripButtonProc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcDisable;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcEnable;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcZoom;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcCreateMarker;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcDeleteMarker;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcOutputData;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcCalcCopy;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Button buttonCursorPrev;
        private System.Windows.Forms.Label labelCursor;
        private System.Windows.Forms.Button buttonCursorNext;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcGraphCapture;
        private System.Windows.Forms.Panel panelCursorBottom;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCapture;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCaptureNonCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCaptureCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcGraphCaptureNonCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcGraphCaptureCalc;
        protected System.Windows.Forms.Label labelLength;
        private System.Windows.Forms.ComboBox comboBoxLength;
        protected System.Windows.Forms.Button buttonSelectEndBack;
        protected System.Windows.Forms.Button buttonSelectEndNext;
        protected System.Windows.Forms.Button buttonSelectStartBack;
        protected System.Windows.Forms.Button buttonSelectStartNext;
    }
}
