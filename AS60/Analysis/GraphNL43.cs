using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Drawing2D;

using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Drawing;

using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Analysis.Properties;

using Shape = Steema.TeeChart.Styles.Shape;
using Panel = System.Windows.Forms.Panel;


namespace Drameza.ELVERIX.AS60.Analysis
{
    /// -----------------------------------------------------------------------------
    /// <summary>解析画面グラフ部(NL-43形)</summary>
    /// -----------------------------------------------------------------------------
    public partial class GraphNL43 : GraphBase
    {
        /// <summary>
        /// Series of tChartGraph by position, as the graph processors and InitGraph create them: the
        /// level lines (0-207), the over and under bars (208-215), the markers (216-220), the invalid
        /// periods (221), the sound bars (222), the measurement period line (223), the cursor point
        /// (224), the calculation range (225) and the selection range (226).
        /// </summary>
        private enum GraphSeries
        {
            /// <summary>
            /// Besides being the first level line, the Power series supplies the axes that turn
            /// every mouse pixel into a time or level, and the cursor tool is bound to it, so
            /// position 0 must exist before any mouse handler runs.
            /// </summary>
            Power = 0,
            /// <summary>
            /// SetVisibleOverUnderMarker shows or hides these eight bar series per channel,
            /// depending on whether any row of that channel is checked in listViewDisp.
            /// </summary>
            MainOverMarker = 208,
            Sub1OverMarker = 209,
            Sub2OverMarker = 210,
            Sub3OverMarker = 211,
            MainUnderMarker = 212,
            Sub1UnderMarker = 213,
            Sub2UnderMarker = 214,
            Sub3UnderMarker = 215,
            /// <summary>
            /// tChartGraph_ClickSeries reacts only to clicks on this series and uses the clicked
            /// point index as an index into SoundList, so its points have to follow SoundList
            /// order.
            /// </summary>
            VoiceStartMarker = 222,
            // No series draws limit lines of its own: these stand on the measurement period line,
            // which is drawn transparent.
            UnderLine = 223,
            /// <summary>
            /// All four limit-line names resolve to 223, so the four visibility assignments in
            /// SetVisibleOverUnderMarker act on a single series.
            /// </summary>
            OverLine = 223,
            LineUpperBoundary = 223,
            LineLowerBoundary = 223,
            /// <summary>
            /// DrawCursorInfo casts this series to Line, clears it on each refresh and adds a point
            /// only when exactly one trace is enabled, marking where the cursor crosses that trace.
            /// </summary>
            Cursor = 224,
            /// <summary>
            /// DrawCalcRange fills this shape from the last calculation's start and end; the
            /// capture command hides it for the variant whose Tag is "0".
            /// </summary>
            CalcRangeShape = 225,
            /// <summary>
            /// The selection shape holds two points: equal X values draw a bare cursor line,
            /// different ones a rectangle from _SelectRangeStart to _SelectRangeEnd.
            /// </summary>
            RangeShape = 226,
        }

        /// <summary>
        /// Tools of tChartGraph by position: InitGraph adds the cursor first.
        /// </summary>
        private enum GraphTools
        {
            /// <summary>
            /// Every handler fetches the cursor by this index and casts it to CursorTool, so no
            /// other tool may be added before InitGraph adds the cursor.
            /// </summary>
            CursorTool = 0,
        }

        /// <summary>
        /// Right-axis extent of the range shapes, past the axis at any chart height.
        /// </summary>
        private double MinGraphY
        {
            // Used with MaxGraphY as the bottom Y of each Shape.Add call for the selection and
            // calculation ranges.
            get { return -1000d; }
        }

        /// <summary>
        /// Top Y for the same range shapes, used as the second point of each pair.
        /// </summary>
        private double MaxGraphY
        {
            get { return 1000d; }
        }

        #region "コンポーネントデザイナ生成コード"
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components;

        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns both context menus, which were created with it; they are released
            // only when disposing is true, that is on an explicit Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphNL43));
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
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.panelCursorBottom = new System.Windows.Forms.Panel();
            this.buttonCursorNext = new System.Windows.Forms.Button();
            this.buttonCursorPrev = new System.Windows.Forms.Button();
            this.labelCursor = new System.Windows.Forms.Label();
            this.tabPageCalc = new System.Windows.Forms.TabPage();
            this.panelCalcMain = new System.Windows.Forms.Panel();
            this.listViewCalc = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.panelCalcBottom = new System.Windows.Forms.Panel();
            this.buttonCopyCalc = new System.Windows.Forms.Button();
            this.tabPageDisp = new System.Windows.Forms.TabPage();
            this.checkBoxListViewDisp = new System.Windows.Forms.CheckBox();
            this.listViewDisp = new System.Windows.Forms.ListView();
            this.columnHeaderName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderColor = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.panelDispBottom = new System.Windows.Forms.Panel();
            this.buttonDispSub3 = new System.Windows.Forms.Button();
            this.buttonDispSub2 = new System.Windows.Forms.Button();
            this.buttonDispSub1 = new System.Windows.Forms.Button();
            this.buttonDispMain = new System.Windows.Forms.Button();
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
            this.panelDispBottom.SuspendLayout();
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
            this.label10.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tChartGraph
            // 
            // 
            // 
            // 
            this.tChartGraph.Aspect.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            this.tChartGraph.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.tChartGraph.Aspect.View3D = false;
            this.tChartGraph.Aspect.ZOffset = 0;
            // 
            // 
            // 
            // 
            // 
            // 
            this.tChartGraph.Axes.Bottom.Automatic = false;
            this.tChartGraph.Axes.Bottom.AutomaticMaximum = false;
            this.tChartGraph.Axes.Bottom.AutomaticMinimum = false;
            this.tChartGraph.Axes.Bottom.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Bottom.AxisPen.Width = 1;
            // 
            // 
            // 
            this.tChartGraph.Axes.Bottom.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            // 
            // 
            // 
            this.tChartGraph.Axes.Bottom.Labels.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Bottom.Labels.Font.Size = 10;
            this.tChartGraph.Axes.Bottom.Labels.Font.SizeFloat = 10F;
            this.tChartGraph.Axes.Bottom.Maximum = 0;
            this.tChartGraph.Axes.Bottom.Minimum = 0;
            this.tChartGraph.Axes.Bottom.MinorTicks.Visible = false;
            // 
            // 
            // 
            this.tChartGraph.Axes.Bottom.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Bottom.Ticks.Length = 2;
            // 
            // 
            // 
            this.tChartGraph.Axes.Bottom.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // 
            // 
            // 
            this.tChartGraph.Axes.Bottom.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Bottom.Title.Transparent = true;
            // 
            // 
            // 
            // 
            // 
            // 
            this.tChartGraph.Axes.Depth.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Depth.AxisPen.Width = 1;
            // 
            // 
            // 
            this.tChartGraph.Axes.Depth.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Depth.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            // 
            // 
            // 
            this.tChartGraph.Axes.Depth.Labels.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Depth.Labels.Font.Size = 10;
            this.tChartGraph.Axes.Depth.Labels.Font.SizeFloat = 10F;
            // 
            // 
            // 
            // 
            // 
            // 
            this.tChartGraph.Axes.Depth.MinorTicks.Visible = false;
            // 
            // 
            // 
            this.tChartGraph.Axes.Depth.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Depth.Ticks.Length = 2;
            // 
            // 
            // 
            this.tChartGraph.Axes.Depth.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // 
            // 
            // 
            this.tChartGraph.Axes.Depth.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Depth.Title.Transparent = true;
            // 
            // 
            // 
            // 
            // 
            // 
            this.tChartGraph.Axes.DepthTop.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.DepthTop.AxisPen.Width = 1;
            // 
            // 
            // 
            this.tChartGraph.Axes.DepthTop.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.DepthTop.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            // 
            // 
            // 
            this.tChartGraph.Axes.DepthTop.Labels.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.DepthTop.Labels.Font.Size = 10;
            this.tChartGraph.Axes.DepthTop.Labels.Font.SizeFloat = 10F;
            // 
            // 
            // 
            // 
            // 
            // 
            this.tChartGraph.Axes.DepthTop.MinorTicks.Visible = false;
            // 
            // 
            // 
            this.tChartGraph.Axes.DepthTop.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.DepthTop.Ticks.Length = 2;
            // 
            // 
            // 
            this.tChartGraph.Axes.DepthTop.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // 
            // 
            // 
            this.tChartGraph.Axes.DepthTop.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.DepthTop.Title.Transparent = true;
            // 
            // 
            // 
            // 
            // 
            // 
            this.tChartGraph.Axes.Left.Automatic = false;
            this.tChartGraph.Axes.Left.AutomaticMaximum = false;
            this.tChartGraph.Axes.Left.AutomaticMinimum = false;
            this.tChartGraph.Axes.Left.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Left.AxisPen.Width = 1;
            // 
            // 
            // 
            this.tChartGraph.Axes.Left.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // 
            // 
            // 
            this.tChartGraph.Axes.Left.Labels.Font.Name = "Tahoma";
            this.tChartGraph.Axes.Left.Maximum = 0;
            this.tChartGraph.Axes.Left.Minimum = 0;
            this.tChartGraph.Axes.Left.MinorTicks.Visible = false;
            // 
            // 
            // 
            this.tChartGraph.Axes.Left.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Left.Ticks.Length = 2;
            // 
            // 
            // 
            this.tChartGraph.Axes.Left.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // 
            // 
            // 
            this.tChartGraph.Axes.Left.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Left.Title.Transparent = true;
            // 
            // 
            // 
            // 
            // 
            // 
            this.tChartGraph.Axes.Right.Automatic = false;
            this.tChartGraph.Axes.Right.AutomaticMaximum = false;
            this.tChartGraph.Axes.Right.AutomaticMinimum = false;
            this.tChartGraph.Axes.Right.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Right.AxisPen.Width = 1;
            // 
            // 
            // 
            this.tChartGraph.Axes.Right.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Right.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            // 
            // 
            // 
            this.tChartGraph.Axes.Right.Labels.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Right.Labels.Font.Size = 10;
            this.tChartGraph.Axes.Right.Labels.Font.SizeFloat = 10F;
            this.tChartGraph.Axes.Right.Maximum = 100;
            this.tChartGraph.Axes.Right.Minimum = 0;
            this.tChartGraph.Axes.Right.MinorTicks.Visible = false;
            // 
            // 
            // 
            this.tChartGraph.Axes.Right.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Right.Ticks.Length = 2;
            // 
            // 
            // 
            this.tChartGraph.Axes.Right.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // 
            // 
            // 
            this.tChartGraph.Axes.Right.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Right.Title.Transparent = true;
            this.tChartGraph.Axes.Right.Visible = false;
            // 
            // 
            // 
            this.tChartGraph.Axes.Top.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Top.AxisPen.Width = 1;
            // 
            // 
            // 
            this.tChartGraph.Axes.Top.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Top.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            // 
            // 
            // 
            this.tChartGraph.Axes.Top.Labels.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Top.Labels.Font.Size = 10;
            this.tChartGraph.Axes.Top.Labels.Font.SizeFloat = 10F;
            // 
            // 
            // 
            this.tChartGraph.Axes.Top.MinorTicks.Visible = false;
            // 
            // 
            // 
            this.tChartGraph.Axes.Top.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Top.Ticks.Length = 2;
            // 
            // 
            // 
            this.tChartGraph.Axes.Top.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // 
            // 
            // 
            this.tChartGraph.Axes.Top.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Top.Title.Transparent = true;
            this.tChartGraph.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tChartGraph, "tChartGraph");
            // 
            // 
            // 
            this.tChartGraph.Footer.Font.Name = "ＭＳ Ｐゴシック";
            // 
            // 
            // 
            this.tChartGraph.Header.AdjustFrame = false;
            // 
            // 
            // 
            this.tChartGraph.Header.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartGraph.Header.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Header.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Header.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Header.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.tChartGraph.Header.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Header.Font.Name = "Times New Roman";
            this.tChartGraph.Header.Font.Size = 12;
            this.tChartGraph.Header.Font.SizeFloat = 12F;
            this.tChartGraph.Header.Lines = new string[] {
        ""};
            // 
            // 
            // 
            this.tChartGraph.Header.Pen.Visible = false;
            this.tChartGraph.Header.Visible = false;
            // 
            // 
            // 
            this.tChartGraph.Legend.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartGraph.Legend.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Legend.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Legend.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Legend.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.tChartGraph.Legend.Font.Name = "Times New Roman";
            this.tChartGraph.Legend.Font.Size = 10;
            this.tChartGraph.Legend.Font.SizeFloat = 10F;
            // 
            // 
            // 
            this.tChartGraph.Legend.Pen.Visible = false;
            // 
            // 
            // 
            // 
            // 
            // 
            this.tChartGraph.Legend.Symbol.DefaultPen = false;
            this.tChartGraph.Legend.Symbol.Pen.Visible = false;
            // 
            // 
            // 
            this.tChartGraph.Legend.Title.Font.Name = "ＭＳ Ｐゴシック";
            this.tChartGraph.Legend.Transparent = true;
            this.tChartGraph.Legend.Visible = false;
            this.tChartGraph.Name = "tChartGraph";
            // 
            // 
            // 
            this.tChartGraph.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            // 
            // 
            // 
            this.tChartGraph.Panel.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartGraph.Panel.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartGraph.Panel.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Panel.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Panel.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Panel.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartGraph.Panel.Brush.Gradient.UseMiddle = false;
            this.tChartGraph.Panel.Brush.Gradient.Visible = false;
            this.tChartGraph.Panel.MarginBottom = ((double)(0));
            this.tChartGraph.Panel.MarginLeft = ((double)(0));
            this.tChartGraph.Panel.MarginRight = ((double)(1));
            this.tChartGraph.Panel.MarginTop = ((double)(45));
            this.tChartGraph.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
            this.tChartGraph.Panning.Allow = Steema.TeeChart.ScrollModes.None;
            // 
            // 
            // 
            this.tChartGraph.SubFooter.Font.Name = "ＭＳ Ｐゴシック";
            // 
            // 
            // 
            this.tChartGraph.SubHeader.Font.Name = "ＭＳ Ｐゴシック";
            // 
            // 
            // 
            this.tChartGraph.Walls.Back.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartGraph.Walls.Back.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartGraph.Walls.Back.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Walls.Back.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Walls.Back.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Walls.Back.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartGraph.Walls.Back.Brush.Gradient.Visible = false;
            // 
            // 
            // 
            this.tChartGraph.Walls.Bottom.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartGraph.Walls.Bottom.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Walls.Bottom.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Walls.Bottom.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Walls.Bottom.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.tChartGraph.Walls.Left.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartGraph.Walls.Left.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartGraph.Walls.Left.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Walls.Left.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Walls.Left.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Walls.Left.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.tChartGraph.Walls.Right.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartGraph.Walls.Right.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartGraph.Walls.Right.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Walls.Right.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Walls.Right.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Walls.Right.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartGraph.Zoom.Allow = false;
            this.tChartGraph.GetAxisLabel += new Steema.TeeChart.GetAxisLabelEventHandler(this.tChartGraph_GetAxisLabel);
            this.tChartGraph.AfterDraw += new Steema.TeeChart.PaintChartEventHandler(this.tChartGraph_AfterDraw);
            this.tChartGraph.ClickSeries += new Steema.TeeChart.TChart.SeriesEventHandler(this.tChartGraph_ClickSeries);
            this.tChartGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tChartGraph_MouseMove);
            this.tChartGraph.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tChartGraph_MouseUp);
            this.tChartGraph.Resize += new System.EventHandler(this.tChartGraph_Resize);
            this.tChartGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tChartGraph_MouseDown);
            this.tChartGraph.MouseEnter += new System.EventHandler(this.tChartGraph_MouseEnter);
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
            this.tabPageDisp.Controls.Add(this.checkBoxListViewDisp);
            this.tabPageDisp.Controls.Add(this.listViewDisp);
            this.tabPageDisp.Controls.Add(this.panelDispBottom);
            resources.ApplyResources(this.tabPageDisp, "tabPageDisp");
            this.tabPageDisp.Name = "tabPageDisp";
            this.tabPageDisp.UseVisualStyleBackColor = true;
            // 
            // checkBoxListViewDisp
            // 
            resources.ApplyResources(this.checkBoxListViewDisp, "checkBoxListViewDisp");
            this.checkBoxListViewDisp.Name = "checkBoxListViewDisp";
            this.checkBoxListViewDisp.UseVisualStyleBackColor = true;
            this.checkBoxListViewDisp.CheckedChanged += new System.EventHandler(this.checkBoxListViewDisp_CheckedChanged);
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
            this.listViewDisp.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewDisp_ItemChecked);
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
            // panelDispBottom
            // 
            this.panelDispBottom.Controls.Add(this.buttonDispSub3);
            this.panelDispBottom.Controls.Add(this.buttonDispSub2);
            this.panelDispBottom.Controls.Add(this.buttonDispSub1);
            this.panelDispBottom.Controls.Add(this.buttonDispMain);
            resources.ApplyResources(this.panelDispBottom, "panelDispBottom");
            this.panelDispBottom.Name = "panelDispBottom";
            // 
            // buttonDispSub3
            // 
            resources.ApplyResources(this.buttonDispSub3, "buttonDispSub3");
            this.buttonDispSub3.Name = "buttonDispSub3";
            this.buttonDispSub3.UseVisualStyleBackColor = true;
            this.buttonDispSub3.Click += new System.EventHandler(this.buttonDispSub3_Click);
            // 
            // buttonDispSub2
            // 
            resources.ApplyResources(this.buttonDispSub2, "buttonDispSub2");
            this.buttonDispSub2.Name = "buttonDispSub2";
            this.buttonDispSub2.UseVisualStyleBackColor = true;
            this.buttonDispSub2.Click += new System.EventHandler(this.buttonDispSub2_Click);
            // 
            // buttonDispSub1
            // 
            resources.ApplyResources(this.buttonDispSub1, "buttonDispSub1");
            this.buttonDispSub1.Name = "buttonDispSub1";
            this.buttonDispSub1.UseVisualStyleBackColor = true;
            this.buttonDispSub1.Click += new System.EventHandler(this.buttonDispSub1_Click);
            // 
            // buttonDispMain
            // 
            resources.ApplyResources(this.buttonDispMain, "buttonDispMain");
            this.buttonDispMain.Name = "buttonDispMain";
            this.buttonDispMain.UseVisualStyleBackColor = true;
            this.buttonDispMain.Click += new System.EventHandler(this.buttonDispMain_Click);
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
            // GraphNL43
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelAll);
            this.Name = "GraphNL43";
            this.Load += new System.EventHandler(this.GraphNL43_Load);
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
            this.tabPageDisp.PerformLayout();
            this.panelDispBottom.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            this.contextMenuStripGraphSelect.ResumeLayout(false);
            this.contextMenuStripButtonProc.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected Panel panelAll;
        protected Panel panelCenter;
        /// <summary>
        /// Every series and tool sits on this chart at fixed positions given by GraphSeries and
        /// GraphTools, so any code that adds series must keep those offsets.
        /// </summary>
        protected TChart tChartGraph;
        protected Panel panelRight;
        protected TabControl tabControlGraphInfo;
        protected TabPage tabPageCursor;
        protected TabPage tabPageCalc;
        protected Panel panelCalcMain;
        protected Panel panelCalcBottom;
        protected Button buttonCopyCalc;
        protected TabPage tabPageDisp;
        protected Panel panelLeft;
        protected CheckBox checkBoxSync;
        protected Label label1;
        protected DateTimePicker dateTimePickerRangeEnd;
        protected DateTimePicker dateTimePickerRangeStart;
        protected Label labelGraphNo;
        protected TextBox textBoxMemo;
        protected Label labelMemo;
        protected TextBox textBoxMeasName;
        protected Label labelMeasName;
        protected DateTimePicker dateTimePickerSelectEnd;
        protected DateTimePicker dateTimePickerSelectStart;
        protected Label label10;
        protected Button buttonRangeUpdate;
        /// <summary>
        /// Menu for a finished selection, opened by tChartGraph_MouseUp after a drag and by
        /// buttonSelectRangeUpdate_Click, and only when the range shape has nonzero width.
        /// </summary>
        private ContextMenuStrip contextMenuStripGraphSelect;
        private ToolStripMenuItem toolStripMenuItemZoom;
        private Button buttonSelectRangeUpdate;
        private ToolStripMenuItem toolStripMenuItemCalc;
        private ToolStripMenuItem toolStripMenuItemDisable;
        private ToolStripMenuItem toolStripMenuItemEnable;
        private ToolStripMenuItem toolStripMenuItemCreateMarker;
        private ToolStripMenuItem toolStripMenuItemDeleteMarker;
        private ToolStripMenuItem toolStripMenuItemOutput;
        private ListView listViewDisp;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderColor;
        private ListView listViewCalc;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private ListView listViewCursor;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        /// <summary>
        /// Menu for a right click on the plot at or after the display start; its Opening handler
        /// enables the range commands only for a nonzero selection and always hides the
        /// calculation-copy item.
        /// </summary>
        private ContextMenuStrip contextMenuStripButtonProc;
        private ToolStripMenuItem toolStripMenuItemProcCalc;
        private ToolStripMenuItem toolStripMenuItemProcDisable;
        private ToolStripMenuItem toolStripMenuItemProcEnable;
        private ToolStripMenuItem toolStripMenuItemProcZoom;
        private ToolStripMenuItem toolStripMenuItemProcCreateMarker;
        private ToolStripMenuItem toolStripMenuItemProcDeleteMarker;
        private ToolStripMenuItem toolStripMenuItemProcOutputData;
        private ToolStripMenuItem toolStripMenuItemProcCalcCopy;
        /// <summary>
        /// Kept between exports: OutputValue reuses the previous FileName for the next dialog and
        /// clears it after a failed save.
        /// </summary>
        private SaveFileDialog saveFileDialog;
        private Button buttonCursorPrev;
        private Label labelCursor;
        private Button buttonCursorNext;
        private ToolStripMenuItem toolStripMenuItemProcGraphCapture;
        private Panel panelCursorBottom;
        private ToolStripMenuItem toolStripMenuItemGraphCapture;
        private ToolStripMenuItem toolStripMenuItemGraphCaptureNonCalc;
        private ToolStripMenuItem toolStripMenuItemGraphCaptureCalc;
        private ToolStripMenuItem toolStripMenuItemProcGraphCaptureNonCalc;
        private ToolStripMenuItem toolStripMenuItemProcGraphCaptureCalc;

        #endregion

        protected Label labelLength;
        /// <summary>
        /// Entries map by index into AnalysisConst.DisplayLengthSec; SelectedIndex -1 means no
        /// preset length and is ignored by the change handler.
        /// </summary>
        private ComboBox comboBoxLength;
        protected Button buttonSelectEndBack;
        protected Button buttonSelectEndNext;
        protected Button buttonSelectStartBack;
        protected Button buttonSelectStartNext;
        private Panel panelDispBottom;
        private Button buttonDispSub2;
        private Button buttonDispSub1;
        private Button buttonDispMain;
        private Button buttonDispSub3;
        /// <summary>
        /// Shows whether every row of listViewDisp is checked; toggling it by hand checks or
        /// unchecks all non-blank rows.
        /// </summary>
        private CheckBox checkBoxListViewDisp;

        /// <summary>
        /// Set while the code itself changes check states, so checkBoxListViewDisp_CheckedChanged,
        /// SetListViewDispItemsOfButton and the cursor-label part of listViewDisp_ItemChecked skip
        /// changes they did not start.
        /// </summary>
        private bool _IsCheckBoxSetting = false;

        //------------------------------------------------------------------
        //	GraphNL43
        /// <summary>コンストラクト</summary>
        //------------------------------------------------------------------
        public GraphNL43() : base()
        {
            // Designer setup runs first because the lines below override fonts it assigns.
            this.InitializeComponent();

            // Replaces the designer's Tahoma on the left axis with a fixed-width font, so the
            // ten-character padding from tChartGraph_GetAxisLabel gives labels of equal width.
            this.tChartGraph.Axes.Left.Labels.Font.Name = "Courier New";
            this.tChartGraph.Axes.Left.Labels.Font.Size = 8;
            this.tChartGraph.Axes.Left.Labels.Font.SizeFloat = 8;

            // Bottom-axis time labels get the same 8-point fixed-width font.
            this.tChartGraph.Axes.Bottom.Labels.Font.Name = "Courier New";
            this.tChartGraph.Axes.Bottom.Labels.Font.Size = 8;
            this.tChartGraph.Axes.Bottom.Labels.Font.SizeFloat = 8;
        }


        //------------------------------------------------------------------
		//	Dispose
		/// <summary>リソースの解放処理</summary>
		//------------------------------------------------------------------
        public override void Dispose()
        {
            // The window handle is destroyed before base disposal runs.
            this.DestroyHandle();
            base.Dispose();
        }

        //------------------------------------------------------------------
        //  OnHandleDestroyed
        /// <summary>HandleDestroyedイベントの発生処理</summary>
        //------------------------------------------------------------------
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
        }

        //------------------------------------------------------------------
		//	GraphNL43_Load
		/// <summary>GraphNL43_Load処理</summary>
		//------------------------------------------------------------------
		private void GraphNL43_Load(object sender, EventArgs e)
        {
            // Attached here rather than in the designer; both handlers clear any check that a
            // blank separator row picks up.
            listViewDisp.ItemActivate += new EventHandler(listViewDisp_ItemActivate);
            listViewDisp.Click += new EventHandler(listViewDisp_Click);

            // Reads the list's current extended style bits so the double-buffer flag can be added
            // without dropping the others.
            int styles = NativeMethods.SendMessage(this.listViewCursor.Handle, LVM_GETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)0);
            styles |= LVS_EX_DOUBLEBUFFER;

            // Double buffering cuts flicker in listViewCursor, which DrawCursorInfo clears and
            // refills on every drag step.
            NativeMethods.SendMessage(this.listViewCursor.Handle, LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)styles);

            // Dotted grid lines replace the solid style set in the designer.
            this.tChartGraph.Chart.Axes.Left.Grid.Style = DashStyle.Dot;
            this.tChartGraph.Chart.Axes.Bottom.Grid.Style = DashStyle.Dot;

            // One statistics object per graph: Calc fills it, and CalcCopy and DrawCalcRange later
            // read its results and its SelectStartDate and SelectEndDate.
            this._AnalysisiStatisticsData = new Drameza.ELVERIX.AS60.DataProcess.AnalysisiStatisticsData();

            // SetDateNotation indexes _AS60Project without a null check, so the project and graph
            // index must be assigned before the control loads.
            this.SetDateNotation();

            // Visits each of the three tab pages once and ends on the cursor page, so every page
            // has been shown once before its list receives data.
            this.tabControlGraphInfo.SelectedIndex = 0;
            this.tabControlGraphInfo.SelectedIndex = 1;
            this.tabControlGraphInfo.SelectedIndex = 2;
            this.tabControlGraphInfo.SelectedIndex = 0;
        }

        #region "グラフ(グラフ詳細)イベント"

        //------------------------------------------------------------------
		//	buttonRangeUpdate_Click
		/// <summary>buttonRangeUpdate_Click</summary>
		//------------------------------------------------------------------
		private void buttonRangeUpdate_Click(object sender, EventArgs e)
        {
            // The picker values are swapped if reversed, clamped to the review range and widened
            // to MinimumRange before they become the display range; the cursor and selection are
            // also reset to the new start.
            this.dateTimePickerRangeChange(this.dateTimePickerRangeStart, this.dateTimePickerRangeEnd);

            // The overview receives the stored range, which can differ from what the pickers
            // showed because of that correction.
            if (this.OnOverviewSelectRangeChanged != null)
            {
                this.OnOverviewSelectRangeChanged(this._GraphIndex,
                    this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate,
                    this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }
        
        //------------------------------------------------------------------
		//	listViewDisp_ItemCheck
		/// <summary>listViewDisp_ItemCheck</summary>
		//------------------------------------------------------------------
		private void listViewDisp_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // 空白行は勝手にチェックされても戻す
            if (listViewDisp.Items[e.Index].Text == string.Empty)
            {
                // A blank separator row is kept unchecked and never maps to a CalcItem entry.
                if (e.NewValue == CheckState.Checked)
                {
                    listViewDisp.Items[e.Index].Checked = false;
                }
                return;
            }

            // Blank rows up to the clicked row are counted so that the list index can be turned
            // into a CalcItem index.
            int blank_cnt = 0;
            for (int i = 0; i < (e.Index + 1); i++)
            {
                if (listViewDisp.Items[i].Text == string.Empty)
                {
                    blank_cnt++;
                }
            }

            // main/sub1/sub2/sub3データ分
            int name = e.Index - blank_cnt;
            // Example: for rows Main-A, Main-B, blank, Sub1-A, a click on Sub1-A (index 3) finds
            // one blank, so CalcItem[2] is set. e.NewValue is used because Checked still holds the
            // old state during ItemCheck.
            this._AS60Project[this._GraphIndex].Analysis.CalcItem[name] =
                e.NewValue == CheckState.Checked ? true : false;

            // 現在の切り出しレベル・main/sub1/sub2/sub3データすべて
            foreach (CutDownType type in Enum.GetValues(typeof(CutDownType)))
            {
                // Each cut-down level owns a block of 52 series starting at (int)type*52. The
                // item's series is hidden in every block and shown, when enabled, only in the
                // block of _VisibleCutDownType; for example, item 2 with (int)type 1 is series 54.
                this.tChartGraph.Series[name + ((int)type * 52)].Visible =
                    this._AS60Project[this._GraphIndex].Analysis.CalcItem[name] &&
                    type == this._VisibleCutDownType;
            }
        }

        //------------------------------------------------------------------
		//	tChartGraph_MouseDown
		/// <summary>tChartGraph_MouseDown</summary>
		//------------------------------------------------------------------
		private void tChartGraph_MouseDown(object sender, MouseEventArgs e)
        {
            // The vertical cursor added by InitGraph, moved below when the press is away from the
            // selection edges.
            CursorTool cursor = (CursorTool)this.tChartGraph.Tools[(int)GraphTools.CursorTool];

            this.tChartGraph.Chart[(int)GraphSeries.Power].XScreenToValue(e.X);

            try
			{
                // A right click opens either the operations menu or, left of the display start,
                // the Y-scale dialog.
                if (e.Button == MouseButtons.Right)
                {
                    // The pixel X is converted through the Power series' horizontal axis to an OLE
                    // Automation date and then to DateTime.
                    DateTime mouse_pos = DateTime.FromOADate(this.tChartGraph.Chart[(int)GraphSeries.Power].XScreenToValue(e.X));
                    // SetCtrlRange sets the bottom axis minimum to ReviewSelectStartDate, so an
                    // earlier time means the click was left of the plotted data, where a right
                    // click edits the Y scale instead.
                    if (mouse_pos >= this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate)
                    {
                        System.Drawing.Point pt = new System.Drawing.Point();
                        pt.X = e.X;
                        pt.Y = e.Y;
                        this.contextMenuStripButtonProc.Show(this.tChartGraph.PointToScreen(pt));
                    }
                    else
                    {
                        // The dialog receives the project's AnalysisScale and the alternative
                        // unit; after OK, ResetGraphYRange rebuilds the axis from the project and
                        // OnChangeYScale tells the owner.
                        FormGraphConfigBasic frmConfig = new FormGraphConfigBasic();
                        frmConfig.YScaleItem = this._AS60Project[this._GraphIndex].Analysis.AnalysisScale;
                        frmConfig.SetAnotherUnit(this._AS60Project[this._GraphIndex].Data.InformationData.AnotherUnit);
                        if (frmConfig.ShowDialog() == DialogResult.OK)
                        {
                            this.ResetGraphYRange();
                            if (this.OnChangeYScale != null)
                            {
                                this.OnChangeYScale(this._GraphIndex);
                            }
                        }

                        // The drag flag is cleared because the dialog took the mouse.
                        this._MouseDown = false;
                    }
                    return;
                }

                // Only the left button starts a selection or a drag.
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                // With sync on, a graph other than the sync source (SelectGraphIndex) ignores the
                // press and follows the source through owner events instead.
                if (this._AS60Project[this._GraphIndex].Analysis.Sync)
                {
                    if (this._GraphIndex != this._AS60Project.SelectGraphIndex)
                    {
                        return;
                    }
                }

				// The pressed time is clamped to the displayed range; for example, a press right
				// of the last sample lands on ReviewSelectEndDate.
				DateTime date_time = DateTime.FromOADate(this.tChartGraph.Chart[(int)GraphSeries.Power].XScreenToValue(e.X));
				if (date_time < this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate)
				{
					date_time = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate;
				}
                if (date_time > this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate)
				{
                    date_time = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate;
				}

                // Marks a drag in progress; tChartGraph_MouseMove follows the pointer only while
                // this is true, and MouseUp clears it.
                this._MouseDown = true;

                // Rebuilds the display list if the shared LN configuration changed since the last
                // snapshot.
                this.UpdateListViewDispLN();

                // クリックした位置の判定
                Shape select_range = (Shape)this.tChartGraph.Chart.Series[(int)GraphSeries.RangeShape];
                // Decides whether the press grabbed the left edge, the right edge or neither edge
                // of the selection shape.
                this._DragState = this.CheckSelectType(select_range, e);

                // Away from both edges, the selection collapses to zero width at the press and
                // _DragState becomes Right, so the following drag moves the end. Dragging left
                // leaves the start after the end, which MouseUp swaps.
                if (this._DragState == GraphSelectType.Ohter)
                {
                    // ラインがクリックされていない場合はカーソルを移動する
                    this._SelectRangeStart = date_time;
                    this._SelectRangeEnd = date_time;
                    cursor.XValue = date_time.ToOADate();

                    //枠
                    select_range.Clear();
                    // Both points share one X, so the shape draws as a vertical line from
                    // MinGraphY to MaxGraphY.
                    select_range.Add(cursor.XValue, this.MinGraphY);
                    select_range.Add(cursor.XValue, this.MaxGraphY);

                    this.DrawCursorInfo(this._SelectRangeStart);
                    this._DragState = GraphSelectType.Right;
                }
                else
                {
                    // ラインをクリックした場合は、枠の変更する
                    // クリックされたのがレンジの左側か右側かを判断
                    if (this._DragState == GraphSelectType.Left)
                    {
                        // A grabbed left edge moves the start; a grabbed right edge moves the end.
                        this._SelectRangeStart = date_time;
                    }
                    else
                    {
                        this._SelectRangeEnd = date_time;
                    }

                    // Cursor info follows the edge being moved, while the cursor tool stays where
                    // it was.
                    this.DrawCursorInfo(date_time);
                }

                // Redraws the shape from the two fields and copies the ordered range into the
                // selection pickers.
                this.DrawSelectRange();

                // In sync mode the new selection and the pressed time go to the owner; the fourth
                // argument is true for mouse and step-button changes and false from
                // buttonSelectRangeUpdate_Click.
                if (this._AS60Project[this._GraphIndex].Analysis.Sync)
                {
                    if (this.OnGraphSelectRangeChanged != null)
                    {
                        this.OnGraphSelectRangeChanged(this._GraphIndex,
                                                       this._SelectRangeStart,
                                                       this._SelectRangeEnd,
                                                                      true,
                                                        date_time			);
                    }
                }
            }
            catch
            { }
        }

        //------------------------------------------------------------------
		//	tChartGraph_MouseUp
		/// <summary>tChartGraph_MouseUp</summary>
		//------------------------------------------------------------------
		private void tChartGraph_MouseUp(object sender, MouseEventArgs e)
        {
            try
			{
                // Only a left-button release ends a selection.
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                // Guards against events that arrive before a project is assigned.
                if (this._AS60Project == null)
                {
                    return;
                }

                // Sync followers leave the drag state alone; only the source ends a drag.
                if (this._AS60Project[this._GraphIndex].Analysis.Sync)
                {
                    if (this._GraphIndex != this._AS60Project.SelectGraphIndex)
                    {
                        return;
                    }
                }

                // Ends the drag, so MouseMove goes back to hover feedback.
                this._MouseDown = false;

                // A leftward drag leaves the start after the end, and swapping restores the order;
                // for example, a drag from 10:00:05 back to 10:00:02 becomes 10:00:02 to 10:00:05.
                if (this._SelectRangeStart > this._SelectRangeEnd)
                {
                    DateTime date_time = this._SelectRangeStart;
                    this._SelectRangeStart = this._SelectRangeEnd;
                    this._SelectRangeEnd = date_time;
                }

                Shape range_shape = (Shape)this.tChartGraph.Chart.Series[(int)GraphSeries.RangeShape];
                // Without exactly two shape points there is no range to act on.
                if (range_shape.XValues.Count != 2)
                {
                    return;
                }
                // Equal X values mean a press without a drag, which only moves the cursor and
                // opens no menu.
                if (range_shape.XValues[0] == range_shape.XValues[1])
                {
                    return;
                }

                TChart tchart = (TChart)sender;

                System.Drawing.Point pt = new System.Drawing.Point();
                pt.X = e.X;
                pt.Y = e.Y;
                // The mouse position is in chart client coordinates, so it is converted to screen
                // coordinates for the menu.
                this.contextMenuStripGraphSelect.Show(tchart.PointToScreen(pt));
            }
            catch
            { }
        }

		//------------------------------------------------------------------
		//	tChartGraph_MouseMove
		/// <summary>tChartGraph_MouseMove</summary>
		//------------------------------------------------------------------
		private void tChartGraph_MouseMove(object sender, MouseEventArgs e)
        {
            CursorTool cursor = (CursorTool)this.tChartGraph.Tools[(int)GraphTools.CursorTool];

            // X軸は日付をOADateに変換して取得する
            double xValue = this.tChartGraph.Chart[(int)GraphSeries.Power].XScreenToValue(e.X);
            // Y is read only for the hover test, against the left axis limits.
            double yValue = this.tChartGraph.Chart[(int)GraphSeries.Power].YScreenToValue(e.Y);

            try
            {
                if (this._AS60Project == null)
                {
                    return;
                }

                // While _NoUpdate is set, moves are ignored, as in the axis-label, after-draw and
                // resize handlers.
                if (this._NoUpdate)
                {
                    return;
                }

                // With no drag in progress, a move only changes the pointer shape near a selection
                // edge.
                if (this._MouseDown == false)
                {
                    // マウスがグラフ内のレンジの近くに来たときにカーソル形状を変える
                    // レンジは見た目は太さがあるが、座標値的には太さを持っていない
                    // 任意の座標値でレンジの位置を指定するときは、その近辺が左右どちらのレンジの近くかを判定

                    // 番外シリーズソースが無降り通知されていたら処理しない
                    if (this.tChartGraph.Series.Count < ((int)GraphSeries.RangeShape + 1))
                    {
                        // Fewer than RangeShape + 1 series means the selection shape does not
                        // exist yet, so the cast below would fail.
                        return;
                    }

                    // クリックした位置の判定
                    Shape select_range = (Shape)this.tChartGraph.Series[(int)GraphSeries.RangeShape];

                    // レンジ範囲外のマウスの動きについては、カーソルの形状を変えない
                    if (xValue < this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate.ToOADate() ||
                        xValue > this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate.ToOADate())
                    {
                        // Outside the displayed time range, the pointer saved on MouseEnter is
                        // restored.
                        this.tChartGraph.Cursor = this._Cursor;
                        return;
                    }
                    if (yValue < this.tChartGraph.Axes.Left.Minimum ||
                        yValue > this.tChartGraph.Axes.Left.Maximum)
                    {
                        // The same restore applies above or below the left axis range.
                        this.tChartGraph.Cursor = this._Cursor;
                        return;
                    }

                    switch (this.CheckSelectType(select_range, e))
                    {
                        case GraphSelectType.Left:
                        case GraphSelectType.Right:
                            // Near either edge a split pointer shows that the edge can be dragged.
                            // Elsewhere the pointer is left as it is, so it stays a split pointer
                            // until it leaves the displayed range.
                            this.tChartGraph.Cursor = Cursors.VSplit;
                            break;
                        default:
                            // 近くに無いときはカーソルの形状を変えない
                            break;
                    }
                    return;
                }

                // A drag continues only while the left button is held.
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                // Sync followers ignore drags.
                if (this._AS60Project[this._GraphIndex].Analysis.Sync)
                {
                    if (this._GraphIndex != this._AS60Project.SelectGraphIndex)
                    {
                        return;
                    }
                }

                if (this._MouseDown == true)
                {
                    try
                    {
                        // The dragged time is clamped to the displayed range, so an edge cannot be
                        // pulled past the axis ends.
                        DateTime date_time = DateTime.FromOADate(this.tChartGraph.Chart[(int)GraphSeries.Power].XScreenToValue(e.X));
                        if (date_time < this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate)
                        {
                            date_time = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate;
                        }
                        if (date_time > this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate)
                        {
                            date_time = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate;
                        }

                        // The cursor tool follows the dragged edge.
                        cursor.XValue = date_time.ToOADate();

                        // クリックされたのがレンジの左側か右側かを判断
                        if (this._DragState == GraphSelectType.Left)
                        {
                            // _DragState is Left only when the left edge was grabbed; a grabbed
                            // right edge and a press away from the edges both move the end.
                            this._SelectRangeStart = date_time;
                        }
                        else
                        {
                            this._SelectRangeEnd = date_time;
                        }

                        // During a drag the start may pass the end; the shape is drawn from the
                        // raw fields, while the pickers show them ordered.
                        this.DrawSelectRange();

                        this.DrawCursorInfo(date_time);
                        // Forces an immediate repaint so the shape keeps up with the pointer.
                        this.Refresh();

                        // In sync mode each drag step goes to the owner.
                        if (this._AS60Project[this._GraphIndex].Analysis.Sync)
                        {
                            if (this.OnGraphSelectRangeChanged != null)
                            {
                                this.OnGraphSelectRangeChanged(this._GraphIndex,
                                                                this._SelectRangeStart,
                                                                this._SelectRangeEnd,
                                                                true,
                                                                date_time);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            { }
        }

        //------------------------------------------------------------------
        //  tChartGraph_GetAxisLabel
        /// <summary>tChartGraph_GetAxisLabel</summary>
        //------------------------------------------------------------------
        private void tChartGraph_GetAxisLabel(object sender, GetAxisLabelEventArgs e)
        {
            // Labels are left as the chart formats them until a project exists.
            if (this._AS60Project == null)
            {
                return;
            }

            if (this._NoUpdate)
            {
                return;
            }

            // 10進の１行に最大１０文字の仕様かつ、SEL・MINGAP・LEQのy軸ラベル位置を変更

            if (((Axis)sender).Equals(this.tChartGraph.Axes.Left))
            {
                // Left-axis labels are padded on the left to ten characters; for example, "85"
                // becomes eight spaces followed by "85", so values of different length line up on
                // the right in the fixed-width font.
                e.LabelText = e.LabelText.PadLeft(10);
            }
        }

        //------------------------------------------------------------------
        //	tChartGraph_AfterDraw
        /// <summary>tChartGraph_AfterDraw</summary>
        /// <remarks>
        /// X軸、Y軸に説明を付ける
        /// </remarks> 
        //------------------------------------------------------------------
        private void tChartGraph_AfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
		{
            if (this._AS60Project == null)
            {
                return;
            }

            if (this._NoUpdate)
            {
                return;
            }

            // After each draw the file name is written into the 45-pixel top margin set in the
            // designer, at x 70 and y 25.
            g.SetTextAlign(StringAlignment.Near);
            g.TextOut(70, 25, Resources.GraphOwner_FileName +
                              this._AS60Project[this._GraphIndex].Data.InformationData.StoreFileName);

            g.SetTextAlign(StringAlignment.Far);
            string anotherUnit = this._AS60Project[this._GraphIndex].Data.InformationData.AnotherUnit;
            // An empty alternative unit falls back to "dB" for the unit label.
            if (anotherUnit == "")
            {
                anotherUnit = "dB";
            }
            g.TextOut(70, 25, anotherUnit);
            
        }

        //------------------------------------------------------------------
        //	tChartGraph_ClickSeries
        /// <summary>tChartGraph_ClickSeries</summary>
        //------------------------------------------------------------------
        private void tChartGraph_ClickSeries(object sender, Series s, int valueIndex, MouseEventArgs e)
        {
            // Only the sound bar series starts playback.
            if (s != this.tChartGraph[(int)GraphSeries.VoiceStartMarker])
            {
                return;
            }

            //「グラフ表示部分がクリックされた時の処理」
            if (this.OnPlaySound != null)
            {
                // The click time comes from the clicked pixel through the series' own axis.
                DateTime clickTime = DateTime.FromOADate(s.XScreenToValue(e.X));

                // valueIndex is the clicked bar's point index and selects the matching SoundList
                // entry, whose start is subtracted.
                TimeSpan ts = clickTime - this._AS60Project[this._GraphIndex].Data.InformationData.SoundList[valueIndex].
                                          StartDate;

                // The offset is rounded down to whole seconds; for example, a click 12.7 s after
                // the sound's start asks for playback from second 12.
                this.OnPlaySound(this._GraphIndex, valueIndex, (int)Math.Floor(ts.TotalSeconds));
            }
        }

        #endregion

        #region "グラフ(カーソル情報)イベント"

        //------------------------------------------------------------------
		//	OnCursorChangeEvent
		/// <summary>オンカーソル変更イベント</summary>
		//------------------------------------------------------------------
		private void OnCursorChangeEvent(object sender, CursorChangeEventArgs e)
		{
            
		}

        #endregion

        #region "FormAnalysis(グラフ選択右クリックメニュー)イベント"

        //------------------------------------------------------------------
        //	toolStripMenuItemDisable_Click
        ///<summary>FormAnalysis有効/無効メニュー無効click</summary>
        //------------------------------------------------------------------
        private void toolStripMenuItemDisable_Click(object sender, EventArgs e)
        {

            try
            {
                // The item is disabled while its command runs, so a click that arrives meanwhile
                // returns here.
                if (!this.toolStripMenuItemDisable.Enabled)
                {
                    return;
                }

                if (this.OnCommandRun != null)
                {
                    // OnCommandRun(true) tells the owner that a command is starting; the finally
                    // block always sends false, even when the command throws.
                    this.OnCommandRun(true);
                }
                Cursor current = Cursor.Current;
                // A wait cursor is shown during the operation, and the previous cursor is restored
                // in finally.
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemDisable.Enabled = false;

                try
                {
                    // Marks the selection invalid and forwards InvalidAreaOn to the owner.
                    this.SelectTimeInvalid();
                }
                finally
                {
                    if (this.OnCommandRun != null)
                    {
                        this.OnCommandRun(false);
                    }

                    Cursor.Current = current;
                    this.toolStripMenuItemDisable.Enabled = true;
                }
            }
            catch
            {
            }
        }

        //------------------------------------------------------------------
        //	toolStripMenuItemEnable_Click
        ///<summary>FormAnalysis有効/無効メニュー有効click</summary>
        //------------------------------------------------------------------
        private void toolStripMenuItemEnable_Click(object sender, EventArgs e)
        {

            try
            {
                // Same guard as the disable command, against a second click while this one runs.
                if (!this.toolStripMenuItemEnable.Enabled)
                {
                    return;
                }

                if (this.OnCommandRun != null)
                {
                    this.OnCommandRun(true);
                }
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemEnable.Enabled = false;

                try
                {
                    // Clears the invalid mark over the selection and forwards InvalidAreaOff.
                    this.SelectTimeEnable();
                }
                finally
                {
                    if (this.OnCommandRun != null)
                    {
                        this.OnCommandRun(false);
                    }

                    Cursor.Current = current;
                    this.toolStripMenuItemEnable.Enabled = true;
                }
            }
            catch
            {
            }
        }

        //------------------------------------------------------------------
        //	toolStripMenuItemZoom_Click
        ///<summary>FormAnalysisズームメニューclick</summary>
        //------------------------------------------------------------------
        private void toolStripMenuItemZoom_Click(object sender, EventArgs e)
        {

            try
            {
                // Skipped while a zoom is already running.
                if (!this.toolStripMenuItemZoom.Enabled)
                {
                    return;
                }

                if (this.OnCommandRun != null)
                {
                    this.OnCommandRun(true);
                }
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemZoom.Enabled = false;

                try
                {
                    // Makes the selection the new display range, provided it is at least
                    // MinimumRange long.
                    this.SelectTimeZoom();
                }
                finally
                {
                    if (this.OnCommandRun != null)
                    {
                        this.OnCommandRun(false);
                    }

                    Cursor.Current = current;
                    this.toolStripMenuItemZoom.Enabled = true;
                }
            }
            catch
            {
            }
        }

        //------------------------------------------------------------------
        //	toolStripMenuItemCreateMarker_Click
        ///<summary>FormAnalysisマーカー作成メニューclick</summary>
        //------------------------------------------------------------------
        private void toolStripMenuItemCreateMarker_Click(object sender, EventArgs e)
        {

            try
            {
                // Skipped while marker creation is already running.
                if (!this.toolStripMenuItemCreateMarker.Enabled)
                {
                    return;
                }

                if (this.OnCommandRun != null)
                {
                    this.OnCommandRun(true);
                }
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemCreateMarker.Enabled = false;

                try
                {
                    // Adds user markers over the selection and forwards MarkerOn.
                    this.SelectTimeCreateUserMarker();
                }
                finally
                {
                    if (this.OnCommandRun != null)
                    {
                        this.OnCommandRun(false);
                    }

                    Cursor.Current = current;
                    this.toolStripMenuItemCreateMarker.Enabled = true;
                }
            }
            catch
            {
            }
        }

        //------------------------------------------------------------------
        //	toolStripMenuItemDeleteMarker_Click
        ///<summary>FormAnalysisマーカー削除メニューclick</summary>
        //------------------------------------------------------------------
        private void toolStripMenuItemDeleteMarker_Click(object sender, EventArgs e)
        {

            try
            {
                // Skipped while marker deletion is already running.
                if (!this.toolStripMenuItemDeleteMarker.Enabled)
                {
                    return;
                }

                if (this.OnCommandRun != null)
                {
                    this.OnCommandRun(true);
                }
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemDeleteMarker.Enabled = false;

                try
                {
                    // Removes user markers over the selection and forwards MarkerOff.
                    this.SelectTimeDeleteUserMarker();
                }
                finally
                {
                    if (this.OnCommandRun != null)
                    {
                        this.OnCommandRun(false);
                    }

                    Cursor.Current = current;
                    this.toolStripMenuItemDeleteMarker.Enabled = true;
                }
            }
            catch
            {
            }
        }

        //------------------------------------------------------------------
		//toolStripMenuItemCalc_Click
		///<summary>FormAnalysis演算メニューclick</summary>
		//------------------------------------------------------------------
        private void toolStripMenuItemCalc_Click(object sender, EventArgs e)
		{

			try
			{
				if (!this.toolStripMenuItemCalc.Enabled) 
				{
					return;
				}

                // In demo mode the calculation is refused before OnCommandRun is raised, so
                // nothing needs restoring.
                if (HaspInfo.Instance().DemoMode)
                {
                    MessageBox.Show(Resources.FormMain_HaspDemoCalcMsg, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (this.OnCommandRun != null)
                {
                    this.OnCommandRun(true);
                }
				Cursor current = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				this.toolStripMenuItemCalc.Enabled = false;

				try
				{
					// Runs the range calculation on this graph, then forwards SyncProcType.Calc.
					this.SelectTimeCalc();
				}
				finally
                {
                    if (this.OnCommandRun != null)
                    {
                        this.OnCommandRun(false);
                    }

					Cursor.Current = current;
					this.toolStripMenuItemCalc.Enabled = true;
				}
			}
			catch
			{
			}
		}

        //------------------------------------------------------------------
		//	toolStripMenuItemProcCalcCopy_Click
		///<summary>FormAnalysis結果コピーメニューclick</summary>
		//------------------------------------------------------------------
        private void toolStripMenuItemProcCalcCopy_Click(object sender, EventArgs e)
        {
            Common.HaspCheck();
            // The copy is refused in demo mode once Common.HaspCheck has run.
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Resources.FormMain_HaspDemoErrMsg, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // CalcCopy does nothing until a calculation has completed.
            this.CalcCopy();
        }

        //------------------------------------------------------------------
		//	toolStripMenuItemOutput_Click
		///<summary>FormAnalysis出力データメニューclick</summary>
		//------------------------------------------------------------------
        private void toolStripMenuItemOutput_Click(object sender, EventArgs e)
        {
            Common.HaspCheck();
            // The export is refused in demo mode, like the copy commands.
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Resources.FormMain_HaspDemoErrMsg, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Exports the data of the current selection to a file the user picks.
            this.OutputValue();
        }

        //------------------------------------------------------------------
        //	toolStripMenuItemGraphCapture_Click
        ///<summary>FormAnalysisグラフキャプチャclick</summary>
        //------------------------------------------------------------------
        private void toolStripMenuItemGraphCapture_Click(object sender, EventArgs e)
        {
            // Tag "0" is the capture without the calculation range: the shape is hidden during the
            // export and shown again afterwards.
            Shape select_range = (Shape)this.tChartGraph.Chart.Series[(int)GraphSeries.CalcRangeShape];
            if ((string)((ToolStripMenuItem)sender).Tag == "0")
            {
                select_range.Visible = false;
            }

            #region "Clipboardへ出力"
            // The exported bitmap has the same size as the chart control on screen.
            this.tChartGraph.Export.Image.Bitmap.Width = this.tChartGraph.Width;
            this.tChartGraph.Export.Image.Bitmap.Height = this.tChartGraph.Height;
            MemoryStream stream = new MemoryStream();
			BITMAPFILEHEADER header = new BITMAPFILEHEADER();
			// Saving writes a complete BMP file, header included, into the stream.
			this.tChartGraph.Export.Image.Bitmap.Save(stream);
			// The Bitmap clipboard format gets an Image decoded from that stream.
			Image img = Image.FromStream(stream);

			MemoryStream dibstream = new MemoryStream();
			// GetBuffer returns the whole internal buffer, which can be longer than the data, so
			// the copy length comes from stream.Length.
			byte[] bmbuf = stream.GetBuffer();
			// The DIB clipboard format is a BMP without its BITMAPFILEHEADER, so the header's
			// marshalled size is skipped at the front.
			dibstream.Write(bmbuf, Marshal.SizeOf(header), (int)stream.Length - Marshal.SizeOf(header));

			DataObject dataObj = new DataObject();
			dataObj.SetData(DataFormats.Bitmap, img);
			dataObj.SetData(DataFormats.Dib, dibstream);
			// Passing true keeps the data on the clipboard after the application exits.
			Clipboard.SetDataObject(dataObj, true);
            #endregion

            if ((string)((ToolStripMenuItem)sender).Tag == "0")
            {
                // The calculation range becomes visible again once the capture is on the
                // clipboard.
                select_range.Visible = true;
            }
        }

        #endregion

        #region "FormAnalysis(グラフ処理右クリックメニュー)イベント"

        //------------------------------------------------------------------
        //contextMenuStripButtonProc_Opening
        /// <summary>contextMenuStripButtonProc_Opening</summary>
        //------------------------------------------------------------------
        private void contextMenuStripButtonProc_Opening(object sender, CancelEventArgs e)
        {
            // Every range command needs start != end; a bare cursor disables them all, and the
            // copy item is always hidden in this menu.
            this.toolStripMenuItemProcCalc.Enabled = (this._SelectRangeStart != this._SelectRangeEnd);
            this.toolStripMenuItemProcCreateMarker.Enabled = (this._SelectRangeStart != this._SelectRangeEnd);
            this.toolStripMenuItemProcDeleteMarker.Enabled = (this._SelectRangeStart != this._SelectRangeEnd);
            this.toolStripMenuItemProcDisable.Enabled = (this._SelectRangeStart != this._SelectRangeEnd);
            this.toolStripMenuItemProcEnable.Enabled = (this._SelectRangeStart != this._SelectRangeEnd);
            this.toolStripMenuItemProcOutputData.Enabled = (this._SelectRangeStart != this._SelectRangeEnd);
            this.toolStripMenuItemProcZoom.Enabled = (this._SelectRangeStart != this._SelectRangeEnd);
            this.toolStripMenuItemProcCalcCopy.Visible = false;
        }

        #endregion

        #region "FormAnalysis(解析)画面部品操作イベント"

        //------------------------------------------------------------------
		//	buttonSelectRangeUpdate_Click
		/// <summary>buttonSelectRangeUpdate_Click</summary>
		//------------------------------------------------------------------
		private void buttonSelectRangeUpdate_Click(object sender, EventArgs e)
		{
            DateTime start_date = this.dateTimePickerSelectStart.Value;
            DateTime end_date = this.dateTimePickerSelectEnd.Value;
            // Reversed picker values are swapped first.
            if (start_date > end_date)
            {
                DateTime date_time = start_date;
                start_date = end_date;
                end_date = date_time;
            }

            // Clamped to the displayed range rather than the whole review range.
            if (start_date < this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate)
            {
                start_date = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate;
            }
            if (end_date > this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate)
            {
                end_date = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate;
            }

            // Applies the range to the pickers, the fields, the cursor at the start, the shape and
            // the cursor info.
            this.SetSelectRange(start_date, end_date);
    
			// In sync mode the owner receives false as the mouse flag and the range end as the
			// cursor time.
			if (this._AS60Project[this._GraphIndex].Analysis.Sync)
			{
				if (this.OnGraphSelectRangeChanged != null)
				{
					this.OnGraphSelectRangeChanged(this._GraphIndex,
								                  this._SelectRangeStart,
                                                  this._SelectRangeEnd,
                                                  false,
                                                  this._SelectRangeEnd);
				}
			}

            Shape select_range = (Shape)this.tChartGraph.Chart.Series[(int)GraphSeries.RangeShape];
            // No menu for a zero-width selection.
            if (select_range.XValues.Count != 2)
            {
                return;
            }
            if (select_range.XValues[0] == select_range.XValues[1])
            {
                return;
            }

            // クリックされたボタンのTopに高さを足して表示する
            System.Drawing.Point pt = new System.Drawing.Point();
            // The menu opens at the button's bottom-left corner; the point is converted through
            // the chart, which shares panelCenter with the button.
            pt.X = buttonSelectRangeUpdate.Left;
            pt.Y = buttonSelectRangeUpdate.Top + buttonSelectRangeUpdate.Height;
            this.contextMenuStripGraphSelect.Show(this.tChartGraph.PointToScreen(pt));
		}

		//------------------------------------------------------------------
		//	checkBoxSync_CheckedChanged
		/// <summary>checkBoxSync_CheckedChanged</summary>
		//------------------------------------------------------------------
		private void checkBoxSync_CheckedChanged(object sender, EventArgs e)
        {
            // Changes made while _NoUpdate is set, such as programmatic updates, are not acted on.
            if (this._NoUpdate)
            {
                return;
            }

            // The sync source cannot leave sync through its own check box: it is forced back to
            // checked and keeps every control enabled.
            if (this._GraphIndex == this._AS60Project.SelectGraphIndex)
            {
                this.checkBoxSync.Checked = true;

                CursorTool cursor = (CursorTool)this.tChartGraph.Tools[(int)GraphTools.CursorTool];
                // The source keeps an active cursor tool.
                cursor.Active = true;

                this.buttonRangeUpdate.Enabled = true;
                this.comboBoxLength.Enabled = true;
                this.buttonSelectStartBack.Enabled = true;
                this.buttonSelectStartNext.Enabled = true;
                this.buttonSelectEndBack.Enabled = true;
                this.buttonSelectEndNext.Enabled = true;
                this.buttonSelectRangeUpdate.Enabled = true;
                this.buttonCursorPrev.Enabled = true;
                this.buttonCursorNext.Enabled = true;

                // The owner receives the source's current sync flag.
                if (this.OnGraphSyncChanged != null)
                {
                    this.OnGraphSyncChanged(this._AS60Project[this._GraphIndex].Analysis.Sync);
                }
            }
            else
            {
                // A follower stores the new state in its project analysis.
                this._AS60Project[this._GraphIndex].Analysis.Sync = this.checkBoxSync.Checked;

                CursorTool cursor = (CursorTool)this.tChartGraph.Tools[(int)GraphTools.CursorTool];
                // While following, the cursor tool is inactive and every range and cursor control
                // is disabled, so the graph only moves with the source.
                cursor.Active = !this._AS60Project[this._GraphIndex].Analysis.Sync;

                this.buttonRangeUpdate.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;
                this.comboBoxLength.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonSelectStartBack.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonSelectStartNext.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonSelectEndBack.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonSelectEndNext.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonSelectRangeUpdate.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonCursorPrev.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonCursorNext.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;

                // On joining, the follower first takes the source's display range, then its
                // selection and cursor time.
                if (this._AS60Project[this._GraphIndex].Analysis.Sync)
                {
                    this.SetRangeDateTime(this._AS60Project[this._AS60Project.SelectGraphIndex].Analysis.ReviewSelectStartDate,
                                    this._AS60Project[this._AS60Project.SelectGraphIndex].Analysis.ReviewSelectEndDate);

                    if (this.OnGraphSyncOwnerSelectRange != null)
                    {
                        DateTime		TempDateTime;
                        // The owner fills both selection fields by reference and returns the
                        // cursor time through TempDateTime.
                        this.OnGraphSyncOwnerSelectRange(ref this._SelectRangeStart,
                                                         ref this._SelectRangeEnd,
                                                         out TempDateTime            );
                        // After the range is drawn, the cursor info is redrawn at the source's
                        // cursor time instead of the range start.
                        this.SetSelectRange(this._SelectRangeStart, this._SelectRangeEnd);
                        this.DrawCursorInfo(TempDateTime);
                    }
                }
            }

            // Raised after every check-box change, so the owner can store the new sync state with
            // the project.
            if (this.OnProjectAction != null)
            {
                this.OnProjectAction();
            }
        }

		//------------------------------------------------------------------
		//	tChartGraph_Resize
		/// <summary>tChartGraph_Resize</summary>
		//------------------------------------------------------------------
		private void tChartGraph_Resize(object sender, EventArgs e)
		{
			// No resize work is done before a project is assigned.
			if (this._AS60Project == null)
			{
				return;
			}

			//	チャートのリサイズ中に、他のチャートのリサイズが入るとエラーが発生するらしい？？
            if (this._NoUpdate)
            {
                return;
            }

            // The chart is refreshed before the processor's ResetGanttSize adjusts to the new
            // size.
            this.tChartGraph.Refresh();

			this.SelectGraphProc().ResetGanttSize(this.tChartGraph);
		}

		#endregion

		#region "FormAnalysis(カーソル情報操作)イベント"

		//------------------------------------------------------------------
		//	listViewCursor_DrawColumnHeader
		/// <summary>listViewCursor_DrawColumnHeader</summary>
		//------------------------------------------------------------------
		private void listViewCursor_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
		}

		//------------------------------------------------------------------
		//	listViewCursor_DrawSubItem
		/// <summary>listViewCursor_DrawSubItem</summary>
		//------------------------------------------------------------------
		private void listViewCursor_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			// Column 0 is drawn by the system; the value column is drawn by hand, aligned to the
			// right.
			if (e.Header.Index == 0) 
			{
				e.DrawDefault = true;
				return;
			}
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Far;
			Brush fontBrush;
			// Selected rows get the system highlight background and text colours.
			if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected) 
			{
				e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
				fontBrush = SystemBrushes.HighlightText;
			} 
			else 
			{
				fontBrush = SystemBrushes.WindowText;
			}

			// The text uses the item font, which SetListViewSize switches between 8 and 12 point.
			e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, fontBrush, e.Bounds, sf);
		}

        #endregion

        #region "FormAnalysis(演算情報操作)イベント"

        //------------------------------------------------------------------
		//	listViewCalc_DrawColumnHeader
		/// <summary>listViewCalc_DrawColumnHeader</summary>
		//------------------------------------------------------------------
		private void listViewCalc_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
		}

		//------------------------------------------------------------------
		//	listViewCalc_DrawSubItem
		/// <summary>listViewCalc_DrawSubItem</summary>
		//------------------------------------------------------------------
		private void listViewCalc_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			// The result column is drawn like the cursor list's value column, aligned to the
			// right.
			if (e.Header.Index == 0) 
			{
				e.DrawDefault = true;
				return;
			}
            StringFormat sf = new System.Drawing.StringFormat();
            sf.Alignment = StringAlignment.Far;
            Brush fontBrush;
            if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                fontBrush = SystemBrushes.HighlightText;
            }
            else
            {
                fontBrush = SystemBrushes.WindowText;
            }

            e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, fontBrush, e.Bounds, sf);
		}

        #endregion

        #region "FormAnalysis(表示情報操作)イベント"

        //------------------------------------------------------------------
        //	listViewDisp_DrawColumnHeader
        /// <summary>listViewDisp_DrawColumnHeader</summary>
        //------------------------------------------------------------------
        private void listViewDisp_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        //------------------------------------------------------------------
        //	listViewDisp_DrawSubItem
        /// <summary>listViewDisp_DrawSubItem</summary>
        //------------------------------------------------------------------
        private void listViewDisp_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Column 1 shows a colour line instead of text; the other columns are drawn by the
            // system.
            if (e.ColumnIndex != 1)
            {
                e.DrawDefault = true;
                return;
            }

            // The row's Tag must hold a CalcItemsBase, whose Index and Addition select the colour.
            CalcItemsBase item = (CalcItemsBase)((ListView)sender).Items[e.ItemIndex].Tag;
            // The line is two pixels high and centred; for a cell at top 20 with height 17, y is
            // 20 + 8 - 1 = 27.
            Rectangle rect = new Rectangle(e.Bounds.Left,
                                           e.Bounds.Top + e.Bounds.Height / 2 - 1,
                                           e.Bounds.Width,
                                           2);
            // The colour comes from the first entry of the configured sound gradation list.
            SolidBrush brush = new SolidBrush(AS60Config.Instance().AnalysisConfig.SoundGradationList[0].
                                                             GetColor(item.Index, item.Addition));
            e.Graphics.FillRectangle(brush, rect);
        }

        #endregion

        #region "FormAnalysis(演算情報操作)ボタンイベント"

        //------------------------------------------------------------------
		//	buttonCopyCalc_Click
		///<summary>FormAnalysis演演算結果コピーボタンclick</summary>
		//------------------------------------------------------------------
        private void buttonCopyCalc_Click(object sender, EventArgs e)
        {
            Common.HaspCheck();
            // The same demo-mode refusal as the menu copy command.
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Resources.FormMain_HaspDemoErrMsg, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            
            this.CalcCopy();
        }

        #endregion

        #region "FormAnalysis(タブコントロール)イベント"
        
        //------------------------------------------------------------------
        //	tabControlGraphInfo_SelectedIndexChanged
        /// <summary>tabControlGraphInfo_SelectedIndexChanged</summary>
        //------------------------------------------------------------------
        private void tabControlGraphInfo_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region "グラフパブリック操作メソッド(共通)"
        //---------------------------------------------------------------------
        //	SetGraphIndex
        /// <summary>SetGraphIndex</summary>
        //---------------------------------------------------------------------
        protected override void SetGraphIndex()
        {
            // Nothing is normalised until a project is assigned.
            if (this._AS60Project == null)
            {
                return;
            }

            DateTime start = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate;
            DateTime end = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate;

            // The stored display range is normalised by DateTimeRangeCheck and written back, so
            // the graph starts with an ordered range inside the review range that is at least
            // MinimumRange long.
            this.DateTimeRangeCheck(ref start, ref end);

            this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate = start;
            this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate = end;

            labelGraphNo.Text = StringAdapterAnalysis.GraphIndexToGraphName(this._GraphIndex);
        }

        //---------------------------------------------------------------------
		//	InitGraph
		/// <summary>InitGraph</summary>
		//---------------------------------------------------------------------
		public override void InitGraph()
		{
			// Chart redrawing is switched off until setup ends, so the chart is not repainted
			// while its series are filled.
			SendMessage(this.tChartGraph.Handle, WM_SETREDRAW, Win32False, 0);

            // The processor creates the series at the positions that GraphSeries names, and
            // everything below relies on them.
            this.SelectGraphProc().InitGraph(this.tChartGraph, this._AS60Project, this._GraphIndex);

            // The cursor tool is added after the graph processor has set up the chart. Tools[0]
            // is read as this tool, as Tools[(int)GraphTools.CursorTool], throughout the
            // class.
            CursorTool cursor = new CursorTool(this.tChartGraph.Chart);
            // The cursor tool reads its positions through the Power series.
            cursor.Series = this.tChartGraph.Series[(int)GraphSeries.Power];
            cursor.Style = CursorToolStyles.Vertical;
            cursor.Pen.Color = ColorInfo.Instance().CursorColor;
            cursor.Pen.Width = 1;
            // The cursor starts at the display start, matching what ClearCursor sets below.
            cursor.XValue = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            // Cursor changes are reported to OnCursorChangeEvent, whose body is empty.
            cursor.Change += new CursorChangeEventHandler(this.OnCursorChangeEvent);

            // Created after the processor's series, this shape is the one later read as
            // Series[(int)GraphSeries.RangeShape].
            Shape shape = new Shape(this.tChartGraph.Chart);
            shape.Style = ShapeStyles.Rectangle;
            shape.Color = ColorInfo.Instance().GraphSelectColor;
            // Annotation位置のYAxisをYLeftにすると、+ベストフィットしたYAxisLeftが負の時にShapeが表示されない
            shape.VertAxis = VerticalAxis.Right;
            // The selection starts with zero width at the cursor.
            shape.Add(cursor.XValue, this.MinGraphY);
            shape.Add(cursor.XValue, this.MaxGraphY);

            // Traces, over and under bars, markers, invalid periods and sound bars are drawn in
            // that order after the shape exists.
            this.SelectGraphProc().DrawGraph(this.tChartGraph, this._AS60Project, this._GraphIndex);
            this.SelectGraphProc().DrawOverUnderMarker(this.tChartGraph, this._AS60Project, this._GraphIndex);
            this.SelectGraphProc().DrawMarker(this.tChartGraph, this._AS60Project, this._GraphIndex);
            this.SelectGraphProc().DrawInvalidArea(this.tChartGraph, this._AS60Project, this._GraphIndex);
            this.SelectGraphProc().DrawSoundMarker(this.tChartGraph, this._AS60Project, this._GraphIndex);

            // The display list is filled before SetCtrlRange, because SelectGraphSeries counts its
            // rows to decide which series may be shown.
            this.InitDisplaySettings();
            this.InitHeader();
            this.SetCtrlRange();
            // Resets the cursor and selection to the display start and rebuilds the cursor info.
            this.ClearCursor();
            this.SetCtrlSelectRange();
            this.ResetGraphYRange();

            //	常時変更できないように禁止する
            this.SetListViewSize(); //	大小変更含む
            // Cursor info is drawn at the display start.
            this.DrawCursorInfo(this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate);
            // The LN snapshots are taken here; UpdateListViewDispLN compares against the cursor
            // copy, and CalcCopy labels its lines from the calculation copy.
            AS60Config.Instance().CommonConfig.LN.CopyTo(this._CursorLN);
            AS60Config.Instance().CommonConfig.LN.CopyTo(this._CalcLN);
			// Redrawing resumes, and one full refresh paints the finished chart.
			SendMessage(this.tChartGraph.Handle, WM_SETREDRAW, Win32True, 0);
			this.tChartGraph.Refresh();
		}
		
		//------------------------------------------------------------------
		//	SetRangeDateTime
		/// <summary>SetRangeDateTime</summary>
		//------------------------------------------------------------------
		public override void SetRangeDateTime(DateTime Start, DateTime End)
		{
			// The two-argument form always clears the length preset.
			this.SetRangeDateTime(Start, End, true);
		}

		public override void SetRangeDateTime(DateTime Start, DateTime End, bool ClearLengthComboBox)
		{
            // Stored without checks; callers such as dateTimePickerRangeChange normalise the
            // values first.
            this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate = Start;
            this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate = End;
            // The pickers and bottom axis follow the new range, and the cut-down level is chosen
            // again for the new span.
            this.SetCtrlRange();

			// A range change resets the cursor and the selection to the new start.
			this.ClearCursor();
			this.SetCtrlSelectRange();

            if (ClearLengthComboBox)
            {
			    // With index -1, comboBoxLength_SelectedIndexChanged returns at once, so clearing
			    // the box sets no new range.
			    this.comboBoxLength.SelectedIndex = -1;
            }
		}

        //------------------------------------------------------------------
		//	UpdateRangeDateTime
		/// <summary>UpdateRangeDateTime</summary>
		//------------------------------------------------------------------
		public override void UpdateRangeDateTime()
		{
			// Re-applies the range stored in the project, and rebuilds the display list if LN
			// changed.
			this.SetCtrlRange();
            this.UpdateListViewDispLN();
			this.ClearCursor();
			this.SetCtrlSelectRange();
		}

		//------------------------------------------------------------------
		//	SetSelectRange
		/// <summary>SetSelectRange</summary>
		//------------------------------------------------------------------
		public override void SetSelectRange(DateTime start, DateTime end)
		{
			// No ordering or clamping here: the pickers get the values as given, and
			// DrawSelectRange later shows them ordered.
			this.dateTimePickerSelectStart.Value = start;
			this.dateTimePickerSelectEnd.Value = end;
			this._SelectRangeStart = start;
			this._SelectRangeEnd = end;
            // The cursor moves to the range start.
            this.SetCursorPos(this._SelectRangeStart);
			this.DrawSelectRange();
            this.UpdateListViewDispLN();
            this.DrawCursorInfo(this._SelectRangeStart);
		}

        //------------------------------------------------------------------
		//	SetCursorPos
		/// <summary>SetCursorPos</summary>
		//------------------------------------------------------------------
		private void SetCursorPos(DateTime cursorPos)
		{
			CursorTool cursor = (CursorTool)this.tChartGraph.Tools[(int)GraphTools.CursorTool];
            // Only the cursor tool moves; the selection and cursor info are left unchanged.
            cursor.XValue = cursorPos.ToOADate();
		}

		//------------------------------------------------------------------
		//	ResetGraphYRange
		/// <summary>ResetGraphYRange</summary>
		//------------------------------------------------------------------
		public override void ResetGraphYRange()
		{
	         // Y-axis scaling is left entirely to the processor.
	         this.SelectGraphProc().SetAxisY(this.tChartGraph, this._AS60Project, this._GraphIndex);
		}

		//------------------------------------------------------------------
		//	SetDateNotation
		/// <summary>SetDateNotation</summary>
		//------------------------------------------------------------------
		public override void SetDateNotation()
		{
            // （この条件式では、上手く月変わりを表示できない）
            if ((this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate - this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate).Days == 0)
            {
				// A span shorter than one whole day shows time only; for example, 23:00 to 01:00
				// the next day is two hours, Days is 0, and no date appears even though the date
				// changes.
				this.tChartGraph.Axes.Bottom.Labels.DateTimeFormat = "HH:mm:ss.fff";
			}
			else
			{
				// Longer spans put the configured date notation before the time.
				this.tChartGraph.Axes.Bottom.Labels.DateTimeFormat = AS60Config.Instance().CommonConfig.DateNotation +
                                                                 " HH:mm:ss.fff";
			}

            // The pickers always show date and time to the second.
            this.dateTimePickerRangeStart.CustomFormat =   AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            this.dateTimePickerRangeEnd.CustomFormat =     AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            this.dateTimePickerSelectStart.CustomFormat =  AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            this.dateTimePickerSelectEnd.CustomFormat =    AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
		}

		//------------------------------------------------------------------
		//	ImageToClipboard
		/// <summary>ImageToClipboard</summary>
		//------------------------------------------------------------------
		public override void ImageToClipboard()
		{
            // Graphics for the whole control, so the capture covers the side panels as well as the
            // chart.
            Graphics g = this.CreateGraphics();
            this.SetGraphicClipboard(g, this.ClientRectangle.Width, this.ClientRectangle.Height);
        }

        //------------------------------------------------------------------
		//	InvalidAreaControl
		/// <summary>InvalidAreaControl</summary>
		//------------------------------------------------------------------
		public override void InvalidAreaControl(bool value)
        {
            // The order is restored before the range goes to the project.
            if (this._SelectRangeStart > this._SelectRangeEnd)
            {
                DateTime date_time = this._SelectRangeStart;
                this._SelectRangeStart = this._SelectRangeEnd;
                this._SelectRangeEnd = date_time;
            }

            // true marks the selection invalid; false clears the mark.
            this._AS60Project.InvalidArea(this._GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, value);

            // Only the invalid-period series is redrawn.
            this.SelectGraphProc().DrawInvalidArea(this.tChartGraph, this._AS60Project, this._GraphIndex);

            //	１設定ごとに解析結果ファイルを書き込む場合
            if (this.OnProjectAction != null)
            {
                // OnProjectAction follows every change, so the owner can write the analysis result
                // each time.
                this.OnProjectAction();
            }

            if (this.OnInvalidChanged != null)
			{
				// Tells the owner which graph's invalid periods changed.
				this.OnInvalidChanged(this._GraphIndex);
			}
        }

        //------------------------------------------------------------------
        //	DrawInvalidArea
        /// <summary>DrawInvalidArea</summary>
        //------------------------------------------------------------------
        public override void DrawInvalidArea()
        {
            this.SelectGraphProc().DrawInvalidArea(this.tChartGraph, this._AS60Project, this._GraphIndex);
        }

        //------------------------------------------------------------------
		//	UserMarkerControl
		/// <summary>UserMarkerControl</summary>
		//------------------------------------------------------------------
		public override void UserMarkerControl(bool value)
        {
            // The order is restored before the range goes to the project.
            if (this._SelectRangeStart > this._SelectRangeEnd)
            {
                DateTime date_time = this._SelectRangeStart;
                this._SelectRangeStart = this._SelectRangeEnd;
                this._SelectRangeEnd = date_time;
            }

            // true adds user markers over the range; false removes them.
            this._AS60Project.UserMarkerArea(this._GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, value);

            this.SelectGraphProc().DrawMarker(this.tChartGraph, this._AS60Project, this._GraphIndex);

            //	１設定ごとに解析結果ファイルを書き込む場合
            if (this.OnProjectAction != null)
            {
                // Unlike InvalidAreaControl, only OnProjectAction is raised.
                this.OnProjectAction();
            }
		}

        //------------------------------------------------------------------
		//	DrawMarker
		/// <summary>DrawMarker</summary>
		//------------------------------------------------------------------
		public override void DrawMarker()
		{
            this.SelectGraphProc().DrawMarker(this.tChartGraph, this._AS60Project, this._GraphIndex);
        }

		//------------------------------------------------------------------
		//	ChangeMarkerAll
		/// <summary>ChangeMarkerAll</summary>
		//------------------------------------------------------------------
		public override void ChangeMarkerAll()
        {
            // Converts the markers of the whole graph; afterwards the invalid periods are redrawn
            // and both owner events are raised, as in InvalidAreaControl.
            this._AS60Project.MarkerConvert(this._GraphIndex);

            this.SelectGraphProc().DrawInvalidArea(this.tChartGraph, this._AS60Project, this._GraphIndex);

            //	１設定ごとに解析結果ファイルを書き込む場合
            if (this.OnProjectAction != null)
            {
                this.OnProjectAction();
            }

            if (this.OnInvalidChanged != null)
			{
				this.OnInvalidChanged(this._GraphIndex);
			}
        }

		//------------------------------------------------------------------
		//	ChangeMarker
		/// <summary>ChangeMarker</summary>
		//------------------------------------------------------------------
		public override void ChangeMarker(DataSup dSup)
		{
            // The same conversion for the markers of one DataSup only.
            this._AS60Project.MarkerConvert(this._GraphIndex, dSup);

            this.SelectGraphProc().DrawInvalidArea(this.tChartGraph, this._AS60Project, this._GraphIndex);

            //	１設定ごとに解析結果ファイルを書き込む場合
            if (this.OnProjectAction != null)
            {
                this.OnProjectAction();
            }

            if (this.OnInvalidChanged != null)
			{
				this.OnInvalidChanged(this._GraphIndex);
			}
        }

        //------------------------------------------------------------------
		//	Calc
		/// <summary>Calc</summary>
		//------------------------------------------------------------------
		public override void Calc()
        {
            // The calculation always runs over an ordered range.
            if (this._SelectRangeStart > this._SelectRangeEnd)
            {
                DateTime date_time = this._SelectRangeStart;
                this._SelectRangeStart = this._SelectRangeEnd;
                this._SelectRangeEnd = date_time;
            }

            // The data file path is the project's current folder name followed by this graph's
            // store data file name.
            string fileName = AS60Project.CurrentFolderName +
                              this._AS60Project[this._GraphIndex].CurrentStoreDataFileName;
            DateTime start = this._SelectRangeStart;
            DateTime end = this._SelectRangeEnd;

            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // The progress dialog stays open until the finally block, which also runs on the
                // early return from the catch.
                this.RangeCalcProgressDialogShow();

                try
                {
                    // DoRangeCalcEventHandler receives the tally progress events.
                    this._AnalysisiStatisticsData.TallyEvent += new TallyStatisticsData.TallyEventHandler(this.DoRangeCalcEventHandler);

                    //解析データに集計処理をさせるのに、測定条件と表示条件をコピーする
                    this._AnalysisiStatisticsData.InformationData.Assign(this._AS60Project[this._GraphIndex].Data.InformationData);
                    // Measurement information and report display settings are copied into the
                    // statistics object before it tallies.
                    this._AnalysisiStatisticsData.ReportDisplay.Assign(this._AS60Project[this._GraphIndex].Report.ReportDisplay);

                    // Tallies the data file between start and end.
                    this._AnalysisiStatisticsData.Execute(start, end, fileName);
                }
                catch (TallyDataException e)
                {
                    // Only CalcError and Cancel show a message. Other TallyError values end
                    // silently. Either way the result list below is left as it was.
                    if (e.TallyException == TallyError.CalcError)
                    {
                        MessageBox.Show(Resources.LpCalcError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (e.TallyException == TallyError.Cancel)
                    {
                        MessageBox.Show(CommonResource.StoreCancel, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }
            }
            finally
            {
                // Runs on success, failure and cancel alike.
                this.RangeCalcProgressDialogClose();
                Cursor.Current = current;
            }

            // Earlier results are removed only after a successful tally.
            this.listViewCalc.Items.Clear();

            ListViewItem item;
            int calcKindNo = 0;
            DataAdditionKind eOldDataAdditionKind = DataAdditionKind.Main;
            // A blank row separates groups whenever Addition changes; for example, items Main,
            // Main, Sub1 give the rows Main, Main, blank, Sub1.
            foreach (AS60ConversionItems kind in this._AnalysisiStatisticsData[0].CalcItems)
            {
                // 追加データの種類が変わったら行間をあける
                if (calcKindNo == 0)
                {
                    eOldDataAdditionKind = kind.Addition;
                }
                DataAdditionKind nowKind = kind.Addition;
                if (nowKind != eOldDataAdditionKind)
                {
                    eOldDataAdditionKind = nowKind;
                    // 空白行
                    item = this.listViewCalc.Items.Add("");
                    item.SubItems.Add("");
                }
                item = this.listViewCalc.Items.Add(StringAdapter.SoundToStr(kind.Index, kind.Octave));
                item.SubItems.Add(this.SelectGraphProc().CalcValueToString(kind.Value));
                calcKindNo++;
            }

            this._AS60Project[GraphIndex].Data.InformationData.IsLp10msCycle();
            
            // 空白行
            item = this.listViewCalc.Items.Add("");

            // Date and time rows follow a blank row after the values.
            item = this.listViewCalc.Items.Add(Resources.GraphOwner_CalcStartDate);
            item.SubItems.Add(StringAdapter.DateToString(this._AnalysisiStatisticsData.SelectStartDate));

            item = this.listViewCalc.Items.Add(Resources.GraphOwner_CalcStartTime);
            item.SubItems.Add(StringAdapter.LongTimeToStringHHMMSSFFF(this._AnalysisiStatisticsData.SelectStartDate));

            item = this.listViewCalc.Items.Add(Resources.GraphOwner_CalcEndDate);
            item.SubItems.Add(StringAdapter.DateToString(this._AnalysisiStatisticsData.SelectEndDate));

            item = this.listViewCalc.Items.Add(Resources.GraphOwner_CalcEndTime);
            item.SubItems.Add(StringAdapter.LongTimeToStringHHMMSSFFF(this._AnalysisiStatisticsData.SelectEndDate));

            // ON means the tally reported invalid data in the range.
            item = this.listViewCalc.Items.Add(Resources.GraphOwner_Invalid);
            string str = Resources.GraphOwner_OFF;
            if (this._AnalysisiStatisticsData[0].InvalidData)
            {
                str = Resources.GraphOwner_ON;
            }
            item.SubItems.Add(str);

            SoundChannel[] channels = new SoundChannel[] {SoundChannel.Main,
                                                          SoundChannel.Sub1,
                                                          SoundChannel.Sub2,
                                                          SoundChannel.Sub3, };
            // Over and under rows appear only for channels that the measurement information
            // reports as valid.
            for (int index = 0; index < channels.Length; index++)
            {
                if (this._AS60Project[this._GraphIndex].Data.InformationData.IsSoundChannelValid(channels[index]) == false)
                { continue; }

                item = this.listViewCalc.Items.Add(StringAdapter.SoundToStr(channels[index]) + Resources.GraphOwner_CalcOver);
                str = Resources.GraphOwner_OFF;
                if (this._AnalysisiStatisticsData[0].OverSoundCalcData(channels[index]))
                {
                    str = Resources.GraphOwner_ON;
                }
                item.SubItems.Add(str);

                item = this.listViewCalc.Items.Add(StringAdapter.SoundToStr(channels[index]) + Resources.GraphOwner_CalcUnder);
                str = Resources.GraphOwner_OFF;
                if (this._AnalysisiStatisticsData[0].UnderSoundCalcData(channels[index]))
                {
                    str = Resources.GraphOwner_ON;
                }
                item.SubItems.Add(str);
            }

            // Allows CalcCopy from now on.
            this._CalcAlready = true;
            // The results tab is brought to the front.
            this.tabControlGraphInfo.SelectTab(this.tabPageCalc);
            // The calculation range shape is drawn from the statistics object's own start and end.
            this.DrawCalcRange();
            // The LN snapshot used by CalcCopy for its labels.
            AS60Config.Instance().CommonConfig.LN.CopyTo(this._CalcLN);
        }

        //------------------------------------------------------------------
		//	SetCursor
		/// <summary>SetCursor</summary>
		//------------------------------------------------------------------
		public override void SetCursor(DateTime CursorPos)
		{
			// The selection collapses to the cursor time.
			this._SelectRangeStart = CursorPos;
			this._SelectRangeEnd = CursorPos;

			CursorTool cursor = (CursorTool)this.tChartGraph.Tools[(int)GraphTools.CursorTool];
            cursor.XValue = CursorPos.ToOADate();

            Shape cursorShape = (Shape)this.tChartGraph.Chart.Series[(int)GraphSeries.RangeShape];
            // The shape becomes a vertical line at the cursor.
            cursorShape.Clear();
            cursorShape.Add(cursor.XValue, this.MinGraphY);
            cursorShape.Add(cursor.XValue, this.MaxGraphY);

            // Redraws the same zero-width shape from the fields and syncs the pickers.
            this.DrawSelectRange();
            this.UpdateListViewDispLN();
            this.DrawCursorInfo(CursorPos);
        }

        //----------------------------------------------------------------------
        //	SetSyncControlEnabled
        /// <summary>SetSyncControlEnabled</summary>
        //----------------------------------------------------------------------
        public override void SetSyncControlEnabled()
        {
            // The check box mirrors the stored flag; assigning Checked raises
            // checkBoxSync_CheckedChanged when the value changes.
            this.checkBoxSync.Checked = this._AS60Project[this._GraphIndex].Analysis.Sync;

            // The sync source always has every control enabled.
            if (this._GraphIndex == this._AS60Project.SelectGraphIndex)
            {
                this.checkBoxSync.Enabled = true;
                this.buttonRangeUpdate.Enabled = true;
                this.comboBoxLength.Enabled = true;
                this.buttonSelectStartBack.Enabled = true;
                this.buttonSelectStartNext.Enabled = true;
                this.buttonSelectEndBack.Enabled = true;
                this.buttonSelectEndNext.Enabled = true;
                this.buttonSelectRangeUpdate.Enabled = true;
                this.buttonCursorPrev.Enabled = true;
                this.buttonCursorNext.Enabled = true;
            }
            else
            {
                // A follower's range and cursor controls are disabled while it is synced.
                this.buttonRangeUpdate.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;
                this.comboBoxLength.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonSelectStartBack.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonSelectStartNext.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonSelectEndBack.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonSelectEndNext.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonSelectRangeUpdate.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonCursorPrev.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonCursorNext.Enabled = !this._AS60Project[this._GraphIndex].Analysis.Sync;

                // A follower's check box is usable only while the source is in sync mode.
                if (this._AS60Project[this._AS60Project.SelectGraphIndex].Analysis.Sync)
                {
                    this.checkBoxSync.Enabled = true;
                }
                else
                {
                    this.checkBoxSync.Enabled = false;
                }
            }
        }

        //----------------------------------------------------------------------
        //	SetListViewSize
        /// <summary>SetListViewSize</summary>
        //----------------------------------------------------------------------
        public override void SetListViewSize()
        {
            // Large mode widens the right panel to 300 pixels with 12-point lists and columns of
            // 120 and 140 pixels; otherwise 200 pixels, 8 point, and 80-pixel columns.
            if (AS60Config.Instance().AnalysisConfig.LargeMode == LargeMode.Large)
            {
                this.panelRight.Width = 300;

                this.listViewCursor.Font = new Font(this.listViewCursor.Font.Name, 12f);
                this.listViewCursor.Columns[0].Width = 120;
                this.listViewCursor.Columns[1].Width = 140;

                this.listViewCalc.Font = new Font(this.listViewCalc.Font.Name, 12f);
                this.listViewCalc.Columns[0].Width = 120;
                this.listViewCalc.Columns[1].Width = 140;

                this.listViewDisp.Font = new Font(this.listViewDisp.Font.Name, 12f);
                this.listViewDisp.Columns[0].Width = 120;
                this.listViewDisp.Columns[1].Width = 140;
            }
            else 
            {

                this.panelRight.Width = 200;

                this.listViewCursor.Font = new Font(this.listViewCursor.Font.Name, 8f);
                this.listViewCursor.Columns[0].Width = 80;
                this.listViewCursor.Columns[1].Width = 80;

                this.listViewCalc.Font = new Font(this.listViewCalc.Font.Name, 8f);
                this.listViewCalc.Columns[0].Width = 80;
                this.listViewCalc.Columns[1].Width = 80;

                this.listViewDisp.Font = new Font(this.listViewDisp.Font.Name, 8f);
                this.listViewDisp.Columns[0].Width = 80;
                this.listViewDisp.Columns[1].Width = 80;
            }
        }

        //----------------------------------------------------------------------
        //	SetTitleFont
        /// <summary>SetTitleFont</summary>
        //----------------------------------------------------------------------
        public override void SetTitleFont(bool value)
        {
            // Besides the label, sets the sync flag and check box; the check-box change runs
            // checkBoxSync_CheckedChanged unless _NoUpdate is set.
            this._AS60Project[this._GraphIndex].Analysis.Sync = value;
            this.checkBoxSync.Checked = value;

            CursorTool cursor = (CursorTool)this.tChartGraph.Tools[(int)GraphTools.CursorTool];
            // true gives a bold blue label, the source caption and an active cursor; false gives a
            // plain label and the follower caption, and leaves cursor.Active as it was.
            if (value)
            {
                this.labelGraphNo.Font = new Font(this.labelGraphNo.Font.Name, 10, FontStyle.Bold);
                this.labelGraphNo.ForeColor = Color.Blue;
                this.checkBoxSync.Text = Resources.GraphOwner_SyncSource;
                cursor.Active = true;
            }
            else
            {
                this.labelGraphNo.Font = new Font(this.labelGraphNo.Font.Name, 8);
                this.labelGraphNo.ForeColor = Color.Black;
                this.checkBoxSync.Text = Resources.GraphOwner_Sync;
            }
        }
        #endregion

        #region "グラフメンバメソッド"

        //------------------------------------------------------------------
		//	DrawCursorInfo
		/// <summary>DrawCursorInfo</summary>
		//------------------------------------------------------------------
		public override void DrawCursorInfo(DateTime cursorPos)
		{
			int iCount = 0;
            // The position stored here is where the Prev and Next cursor buttons start from.
            this._CursorPos = cursorPos;
			//	変更の激しいlistView以下、描画を停止する
			this.listViewCursor.SuspendLayout();
			// Items are cleared first, so a null lookup below leaves the list empty.
			this.listViewCursor.Items.Clear();

            try
            {
                // Data at the cursor time comes from the currently visible cut-down level.
                AS60ConversionItem CursorData = this._AS60Project.CursorLocation(this._GraphIndex, this._VisibleCutDownType, cursorPos, false);
                if (CursorData == null)
                { return; }

                this._AS60Project[GraphIndex].Data.InformationData.IsLp10msCycle();

                // Date and time take rows 0 and 1, which is why the loops that edit value labels
                // start at row 2.
                ListViewItem item1 = this.listViewCursor.Items.Add(Resources.GraphOwner_Date);
                item1.SubItems.Add(StringAdapter.DateToString(CursorData.EventDateTime));
                ListViewItem item2 = this.listViewCursor.Items.Add(Resources.GraphOwner_Time);
                item2.SubItems.Add(StringAdapter.LongTimeToStringHHMMSSFFF(CursorData.EventDateTime));

                int indx = 0;
                Line pointLine = (Line)this.tChartGraph[(int)GraphSeries.Cursor];
                // The point series is cleared on every redraw.
                pointLine.Clear();
                NumberFormatInfo format = new CultureInfo(CultureInfo.CurrentCulture.Name, false).NumberFormat;
                format.NumberDecimalSeparator = ".";

                // Counts the enabled items to decide whether a crossing point is drawn.
                foreach (AS60ConversionItems dis_d in CursorData.CalcItems)
                {
                    // 表示設定されているもの
                    if (this._AS60Project[this._GraphIndex].Analysis.CalcItem[indx] == true)
                    {
                        iCount++;
                    }
                    indx++;
                }

                indx = 0;
                DataAdditionKind eOldDataAdditionKind = DataAdditionKind.Main;
                foreach (AS60ConversionItems disp in CursorData.CalcItems)
                {
                    if (indx == 0)
                    {
                        eOldDataAdditionKind = disp.Addition;
                    }
                    DataAdditionKind nowKind = disp.Addition;
                    string str = "";
                    if (this._AS60Project[this._GraphIndex].Analysis.CalcItem[indx] == false)
                    {
                        // Disabled items keep their row but get a "#" prefix, which the check
                        // handlers add and remove.
                        str = "#";
                    }
                    else if (iCount == 1)
                    {
                        // With exactly one enabled item, its value at the cursor is marked on the
                        // point series.
                        pointLine.Add(cursorPos, (double)disp.Value);
                    }

                    // A blank row separates groups whenever Addition changes.
                    if (nowKind != eOldDataAdditionKind)
                    {
                        eOldDataAdditionKind = nowKind;
                        // 空白行
                        item1 = this.listViewCursor.Items.Add("");
                        item1.SubItems.Add("");
                    }

                    item1 = this.listViewCursor.Items.Add(str + StringAdapter.SoundToStr(disp.Index, disp.Addition));

                    item1.SubItems.Add(this.SelectGraphProc().CursorValueToString(disp.Value));

                    indx++;
                }
                // Records the LN the list was built with.
                AS60Config.Instance().CommonConfig.LN.CopyTo(this._CursorLN);
            }
            catch
            {
            }
        }


        // 表示画面ポイント関数
        private void UpdateListViewDispLN()
        {
            // 表示画面ポイント判断
            for (int n = 0; n < this._CursorLN.Length; n++)
            {
                // Compares the configuration element by element with the snapshot; the first
                // difference rebuilds the display list and stops. The configuration's LN must have
                // at least as many elements as _CursorLN.
                if (AS60Config.Instance().CommonConfig.LN[n] != this._CursorLN[n])
                {
                    this.InitDisplaySettings();
                    return;
                }
            }
        }

		//------------------------------------------------------------------
		//	SetCtrlRange
		/// <summary>SetCtrlRange</summary>
		//------------------------------------------------------------------
		private void SetCtrlRange()
		{
			this.dateTimePickerRangeStart.Value = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate;
			this.dateTimePickerRangeEnd.Value = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate;
            // The bottom axis limits are set in OLE Automation dates, matching the X values of
            // every series.
            this.tChartGraph.Chart.Axes.Bottom.Minimum = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            this.tChartGraph.Chart.Axes.Bottom.Maximum = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate.ToOADate();

			// The label format is chosen for the new span.
			this.SetDateNotation();
            // The cut-down level is chosen again, which may redraw series.
            this.SelectGraphSeries();
		}

        //------------------------------------------------------------------
		//	SetCtrlSelectRange
		/// <summary>SetCtrlSelectRange</summary>
		//------------------------------------------------------------------
		private void SetCtrlSelectRange()
		{
			DateTime start = this._SelectRangeStart;
			DateTime end = this._SelectRangeEnd;
			// The pickers get the ordered pair, while the fields keep their raw order.
			if(start > end)
			{
				DateTime date_time = start;
				start = end;
				end = date_time;
			}
			this.dateTimePickerSelectStart.Value = start;
			this.dateTimePickerSelectEnd.Value = end;
		}

		//------------------------------------------------------------------
		//	InitHeader
		/// <summary>InitHeader</summary>
		//------------------------------------------------------------------
		private void InitHeader()
        {
            // The header shows the machine type and the first memo from the measurement
            // information.
            this.textBoxMeasName.Text = StringAdapter.MachineTypeToStr(this._AS60Project[this._GraphIndex].Data.InformationData.MachineName);
            this.textBoxMemo.Text = this._AS60Project[this._GraphIndex].Data.InformationData.Memo1;
        }

		//------------------------------------------------------------------
		//	InitDisplaySettings
		/// <summary>InitDisplaySettings</summary>
		//------------------------------------------------------------------
		private void InitDisplaySettings()
        {
            // The processor fills listViewDisp with rows, blank separators and check states.
            this.SelectGraphProc().InitDisplaySettings(this.listViewDisp, this._AS60Project, this._GraphIndex);

            // The guard stops the all-check box update from checking or unchecking every row.
            this._IsCheckBoxSetting = true;
            this.CheckBoxListViewDispControl();
            this._IsCheckBoxSetting = false;
        }

        //------------------------------------------------------------------
		//	dateTimePickerRangeChange
		/// <summary>
        /// 解析範囲を変更する
        /// 補正処理
        /// 開始日付が終了日付よりも大きかったら入れ替える
        /// 解析範囲を超えたらレビュー範囲に合わせる
        /// 設定した解析範囲が最小レンジより小さい場合は最小レンジの値に調整する
        /// </summary>
		//------------------------------------------------------------------
		private void dateTimePickerRangeChange(DateTimePicker start, DateTimePicker end)
		{
			DateTime StartDate = start.Value;
			DateTime EndDate = end.Value;

            // Normalised first, then applied, which also resets the cursor and selection and
            // clears the length preset.
            this.DateTimeRangeCheck(ref StartDate, ref EndDate);

			this.SetRangeDateTime(StartDate, EndDate);
		}

        //------------------------------------------------------------------
		//	DateTimeRangeCheck
		/// <summary>DateTimeRangeCheck</summary>
		//------------------------------------------------------------------
		private void DateTimeRangeCheck(ref DateTime start, ref DateTime end)
        {
            // Reversed values are swapped.
            if (start > end)
            {
                DateTime date_time = start;
                start = end;
                end = date_time;
            }

            // Clamped to the full review range (ReviewStartDate and ReviewEndDate), which is wider
            // than the displayed range used by the selection clamps.
            if (start < this._AS60Project[this._GraphIndex].Analysis.ReviewStartDate)
            {
                start = this._AS60Project[this._GraphIndex].Analysis.ReviewStartDate;
            }
            if (end > this._AS60Project[this._GraphIndex].Analysis.ReviewEndDate)
            {
                end = this._AS60Project[this._GraphIndex].Analysis.ReviewEndDate;
            }

            // A range that is too short has its end moved; with MinimumRange 10 s, 10:00:00 to
            // 10:00:04 becomes 10:00:00 to 10:00:10.
            TimeSpan range = (end - start);
            if (range.TotalSeconds < this._AS60Project[this._GraphIndex].MinimumRange)
            {
                end = start.AddSeconds(this._AS60Project[this._GraphIndex].MinimumRange);
            }
        }

        //------------------------------------------------------------------
		//	SelectGraphSeries
		/// <summary>SelectGraphSeries</summary>
		//------------------------------------------------------------------
		private void SelectGraphSeries()
        {
            // The span of the displayed range decides the cut-down level.
            TimeSpan time_span = 
                             this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate-
                             this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate;
            // Level 1 is chosen from the span and the Power point count; its series were drawn by
            // DrawGraph, so only their visibility changes.
            if(this._AS60Project[this._GraphIndex].Data.InformationData.CheckCutData1LimitMinute(time_span, 
                                                     this.tChartGraph.Series[(int)GraphSeries.Power].Count))
            {
                // _VisibleCutDownType is read by DrawCursorInfo, the cursor buttons and
                // listViewDisp_ItemCheck.
                this._VisibleCutDownType = CutDownType.CutDown1;
                this.GraphSeriesVisible(CutDownType.CutDown1, true);
                this.GraphSeriesVisible(CutDownType.CutDown2, false);
                this.GraphSeriesVisible(CutDownType.CutDown3, false);
                this.GraphSeriesVisible(CutDownType.CutDown4, false);
            }
            else if (this._AS60Project[this._GraphIndex].Data.InformationData.CheckCutData2LimitMinute(time_span))
			{
                this._VisibleCutDownType = CutDownType.CutDown2;
                // Coarser levels are redrawn for the current range before their block is shown.
                this.SelectGraphProc().DrawCutDown(this.tChartGraph, this._AS60Project,
                                this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate,
                                this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate,
                                                                  this._GraphIndex,
                                                 CutDownType.CutDown2               );
                this.GraphSeriesVisible(CutDownType.CutDown1, false);
                this.GraphSeriesVisible(CutDownType.CutDown2, true);
                this.GraphSeriesVisible(CutDownType.CutDown3, false);
                this.GraphSeriesVisible(CutDownType.CutDown4, false);
			}
            else if (this._AS60Project[this._GraphIndex].Data.InformationData.CheckCutData3LimitMinute(time_span))
			{
                this._VisibleCutDownType = CutDownType.CutDown3;
                this.SelectGraphProc().DrawCutDown(this.tChartGraph, this._AS60Project,
                                this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate,
                                this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate,
                                                                  this._GraphIndex,
                                                 CutDownType.CutDown3               );
                this.GraphSeriesVisible(CutDownType.CutDown1, false);
                this.GraphSeriesVisible(CutDownType.CutDown2, false);
                this.GraphSeriesVisible(CutDownType.CutDown3, true);
                this.GraphSeriesVisible(CutDownType.CutDown4, false);
			}
			else
            {
                // Level 4 is used when none of the three checks passes.
                this._VisibleCutDownType = CutDownType.CutDown4;
                this.SelectGraphProc().DrawCutDown(this.tChartGraph, this._AS60Project,
                                this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate,
                                this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate,
                                                                  this._GraphIndex,
                                                 CutDownType.CutDown4               );
                this.GraphSeriesVisible(CutDownType.CutDown1, false);
                this.GraphSeriesVisible(CutDownType.CutDown2, false);
                this.GraphSeriesVisible(CutDownType.CutDown3, false);
                this.GraphSeriesVisible(CutDownType.CutDown4, true);
            }
		}

        //------------------------------------------------------------------
		//	GraphSeriesVisible
		/// <summary>GraphSeriesVisible</summary>
		//------------------------------------------------------------------
		private void GraphSeriesVisible(CutDownType type, bool value)
        {
            // listViewDisp空白行を数える
            int i_blank_cnt = 0;
            // Blank rows are counted so that only real items map to series offsets.
            for (int i = 0; i < this.listViewDisp.Items.Count; i++)
            {
                if (this.listViewDisp.Items[i].Text == string.Empty)
                {
                    i_blank_cnt++;
                }
            }

            for (int i = (int)type * 52; i < ((int)type * 52) + 52; i++)
            {
                // Offsets beyond the number of real rows are always hidden; for example, 10 rows
                // with 2 blanks leave 8 items, so offsets 0 to 7 follow CalcItem and 8 to 51 stay
                // hidden.
                if ((i % 52) >= (this.listViewDisp.Items.Count) - i_blank_cnt)
                {
                    this.tChartGraph.Series[i].Visible = false;
                }
                else
                {
                    // Shown only when the level is visible and the item is enabled.
                    this.tChartGraph.Series[i].Visible = (value == true) ? this._AS60Project[this._GraphIndex].Analysis.CalcItem[i % 52] : false;
                }
            }
        }

        //------------------------------------------------------------------
		//	DrawSelectRange
		/// <summary>DrawSelectRange</summary>
		//------------------------------------------------------------------
		private void DrawSelectRange()
        {
            Shape select_range = (Shape)this.tChartGraph.Chart.Series[(int)GraphSeries.RangeShape];
            select_range.Clear();
            // The start goes at the bottom and the end at the top, so the rectangle spans the two
            // times, and equal times draw a line.
            select_range.Add(this._SelectRangeStart, this.MinGraphY);
            select_range.Add(this._SelectRangeEnd, this.MaxGraphY);

            // The pickers are updated with the ordered pair.
            this.SetCtrlSelectRange();
        }

        //------------------------------------------------------------------
		//	DrawCalcRange
		/// <summary>DrawCalcRange</summary>
		//------------------------------------------------------------------
		private void DrawCalcRange()
        {
            Shape calc_range = (Shape)this.tChartGraph.Chart.Series[(int)GraphSeries.CalcRangeShape];
            calc_range.Clear();
            // The calculation range uses the tally's own dates, not the current selection.
            calc_range.Add(this._AnalysisiStatisticsData.SelectStartDate, this.MinGraphY);
            calc_range.Add(this._AnalysisiStatisticsData.SelectEndDate, this.MaxGraphY);
        }

		//------------------------------------------------------------------
		//	SelectGraphProc
		/// <summary>SelectGraphProc</summary>
		//------------------------------------------------------------------
		private GraphProc SelectGraphProc()
        {
            // A new processor is created on every call, chosen by measurement mode: Lp gives
            // GraphProcNL43Auto1 and Leq gives GraphProcNL43Auto2; any other mode returns null.
            GraphProc Call__Class = null;
            switch (this._AS60Project[this._GraphIndex].Data.InformationData.MeasurementMode)
            {
                case StoreMeasurementMode.Lp:
                    Call__Class = new GraphProcNL43Auto1();
                    break;
                case StoreMeasurementMode.Leq:
                    Call__Class = new GraphProcNL43Auto2();
                    break;
            }

			return Call__Class;
		}

        //------------------------------------------------------------------
		//	SelectRangeChanged
		/// <summary>SelectRangeChanged</summary>
		//------------------------------------------------------------------
		private void SelectRangeChanged()
		{
			// Reports the selection, not the display range, through the backing field.
			if(this._OnOverviewSelectRangeChanged != null)
			{
				this._OnOverviewSelectRangeChanged(this._GraphIndex, this._SelectRangeStart,
                                                                            this._SelectRangeEnd);
			}
		}

		//------------------------------------------------------------------
		//	ClearCursor
		/// <summary>ClearCursor</summary>
		//------------------------------------------------------------------
		private void ClearCursor()
        {
            CursorTool cursor = (CursorTool)this.tChartGraph.Tools[(int)GraphTools.CursorTool];
            // The cursor returns to the display start.
            cursor.XValue = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            this.ClearSelectShape(cursor);
			this.DrawCursorInfo(this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate);
		}

        //------------------------------------------------------------------
		//	ClearSelectShape
		/// <summary>ClearSelectShape</summary>
		//------------------------------------------------------------------
		private void ClearSelectShape(CursorTool cursor)
        {
            Shape select_range = (Shape)this.tChartGraph.Chart.Series[(int)GraphSeries.RangeShape];
            select_range.Clear();
            // The selection shape collapses to a line at the cursor.
            select_range.Add(cursor.XValue, MinGraphY);
            select_range.Add(cursor.XValue, MaxGraphY);

            // Both fields are set to the display start.
            this._SelectRangeStart = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate;
            this._SelectRangeEnd = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate;
		}

        //------------------------------------------------------------------
		//	SelectTimeEnable
		/// <summary>SelectTimeEnable</summary>
		//------------------------------------------------------------------
		private void SelectTimeEnable()
		{
            // Clears the invalid mark, then tells the owner about the operation, this graph's sync
            // flag and true.
            this.InvalidAreaControl(false);

			if(this.OnGraphSyncProc != null)
			{
                this.OnGraphSyncProc(this._GraphIndex,
                                SyncProcType.InvalidAreaOff,
                                this._AS60Project[this._GraphIndex].Analysis.Sync,
                                                       true	);
			}
		}

        //------------------------------------------------------------------
		//	SelectTimeInvalid
		/// <summary>SelectTimeInvalid</summary>
		//------------------------------------------------------------------
		private void SelectTimeInvalid()
        {
            // Sets the invalid mark, then forwards InvalidAreaOn.
            this.InvalidAreaControl(true);

			if(this.OnGraphSyncProc != null)
			{
                this.OnGraphSyncProc(this._GraphIndex,
                                SyncProcType.InvalidAreaOn,
                                this._AS60Project[this._GraphIndex].Analysis.Sync,
                                                       true		);
            }
        }

        //------------------------------------------------------------------
		//	SelectTimeZoom
		/// <summary>SelectTimeZoom</summary>
		//------------------------------------------------------------------
		private void SelectTimeZoom()
        {
            // The order is restored so the span below is not negative.
            if (this._SelectRangeStart > this._SelectRangeEnd)
            {
                DateTime date_time = this._SelectRangeStart;
                this._SelectRangeStart = this._SelectRangeEnd;
                this._SelectRangeEnd = date_time;
            }
            TimeSpan span = this._SelectRangeEnd - this._SelectRangeStart;

            // A selection below MinimumRange is refused with a message; for example, 4 s with
            // MinimumRange 10 s.
            if (span.TotalSeconds < this._AS60Project[this._GraphIndex].MinimumRange)
            {
                MessageBox.Show(Resources.GraphOwner_RangeErrMsg, CommonResource.ErrorTitle);
                return;
            }

            // The overview is told the selection before it becomes the display range.
            this.SelectRangeChanged();
            // The selection becomes the display range, which also resets the cursor and clears the
            // length preset.
            this.SetRangeDateTime(this._SelectRangeStart, this._SelectRangeEnd);
			this.ClearCursor();
			this.SetCtrlSelectRange();

            // The overview then gets the range as stored.
            if (this.OnOverviewSelectRangeChanged != null)
            {
                this.OnOverviewSelectRangeChanged(this._GraphIndex,
                                                this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate,
                                                this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }

        //------------------------------------------------------------------
		//	SelectTimeCreateUserMarker
		/// <summary>SelectTimeCreateUserMarker</summary>
		//------------------------------------------------------------------
		private void SelectTimeCreateUserMarker()
        {
            // Adds markers over the selection, then forwards MarkerOn.
            this.UserMarkerControl(true);

			if(this.OnGraphSyncProc != null)
			{
				this.OnGraphSyncProc(this._GraphIndex,
                               SyncProcType.MarkerOn,
                               this._AS60Project[this._GraphIndex].Analysis.Sync,
                                                  true	);
            }
        }

        //------------------------------------------------------------------
		//	SelectTimeDeleteUserMarker
		/// <summary>SelectTimeDeleteUserMarker</summary>
		//------------------------------------------------------------------
		private void SelectTimeDeleteUserMarker()
        {
            // Removes markers over the selection, then forwards MarkerOff.
            this.UserMarkerControl(false);

			if(this.OnGraphSyncProc != null)
			{
				this.OnGraphSyncProc(this._GraphIndex,
                               SyncProcType.MarkerOff,
                               this._AS60Project[this._GraphIndex].Analysis.Sync,
                                                  true	);
			}
		}

        //------------------------------------------------------------------
		//	SelectTimeCalc
		/// <summary>SelectTimeCalc</summary>
		//------------------------------------------------------------------
		private void SelectTimeCalc()
		{
			// Calculates on this graph, then forwards SyncProcType.Calc.
			this.Calc();

			if(this.OnGraphSyncProc != null)
			{
				this.OnGraphSyncProc(this._GraphIndex,
                                      SyncProcType.Calc,
                                      this._AS60Project[this._GraphIndex].Analysis.Sync,
                                                         true	);
			}
		}

		//------------------------------------------------------------------
		//	CalcCopy
		/// <summary>CalcCopy</summary>
		//------------------------------------------------------------------
        private void CalcCopy()
        {
            // Nothing is copied until Calc has filled the statistics object.
            if (this._CalcAlready == false)
            {
                return;
            }

            List<string> lines = new List<string>();

            // グラフ番号
            lines.Add(StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex));

            // 集計開始日付
            string str = Resources.GraphOwner_CalcStartDate + '\t' +
                StringAdapter.DateToString(this._AnalysisiStatisticsData.SelectStartDate);
            // Lines are tab-separated label and value pairs.
            lines.Add(str);

            this._AS60Project[GraphIndex].Data.InformationData.IsLp10msCycle();

            
            // 集計開始時刻
            str = Resources.GraphOwner_CalcStartTime + '\t' +
                StringAdapter.LongTimeToStringHHMMSSFFF(this._AnalysisiStatisticsData.SelectStartDate);
            lines.Add(str);

            // 集計終了日付
            str = Resources.GraphOwner_CalcEndDate + '\t' +
                StringAdapter.DateToString(this._AnalysisiStatisticsData.SelectEndDate);
            lines.Add(str);

            // 集計終了時刻
            str = Resources.GraphOwner_CalcEndTime + '\t' +
                StringAdapter.LongTimeToStringHHMMSSFFF(this._AnalysisiStatisticsData.SelectEndDate);
            lines.Add(str);

            // A blank line separates the dates from the results.
            lines.Add("");

            // 各演算結果データ
            foreach (AS60ConversionItems kind in this._AnalysisiStatisticsData[0].CalcItems)
            {
                // Result labels use the LN snapshot taken at calculation time.
                str = StringAdapter.DataKindToStrDisp(kind.Index, kind.Octave, false, this._CalcLN) + '\t' +
                    this.SelectGraphProc().CalcValueToString(kind.Value);
                lines.Add(str);
            }

            // 無効データ処理結果データ
            str = Resources.GraphOwner_Invalid + '\t';
            if (this._AnalysisiStatisticsData[0].InvalidData)
            {
                str += Resources.GraphOwner_ON;
            }
            else
            {
                str += Resources.GraphOwner_OFF;
            }
            lines.Add(str);

            // NoData as the start value makes the first item start a pair; after that, a new Over
            // and Under pair is written whenever Octave changes, for example Main, Main, Sub1
            // gives pairs for Main and Sub1.
            DataAdditionKind nOpt = DataAdditionKind.NoData;
            foreach (AS60ConversionItems opt in this._AnalysisiStatisticsData[0].CalcItems)
            {
                if (nOpt != opt.Octave)
                {
                    nOpt = opt.Octave;

                    SoundChannel soundChannel = SoundChannel.Non;

                    // The kind is mapped to the matching sound channel; any other kind leaves
                    // SoundChannel.Non.
                    if (DataAdditionKind.Main == nOpt)
                    {
                        soundChannel = SoundChannel.Main;
                    }
                    else if (DataAdditionKind.Sub1 == nOpt)
                    {
                        soundChannel = SoundChannel.Sub1;
                    }
                    else if (DataAdditionKind.Sub2 == nOpt)
                    {
                        soundChannel = SoundChannel.Sub2;
                    }
                    else if (DataAdditionKind.Sub3 == nOpt)
                    {
                        soundChannel = SoundChannel.Sub3;
                    }

                    str = StringAdapter.SoundToStr(nOpt);
                    str += Resources.GraphOwner_CalcOver + '\t';
                    if (this._AnalysisiStatisticsData[0].OverSoundCalcData(soundChannel))
                    {
                        str += Resources.GraphOwner_ON;
                    }
                    else
                    {
                        str += Resources.GraphOwner_OFF;
                    }
                    lines.Add(str);

                    str = StringAdapter.SoundToStr(nOpt);
                    str += Resources.GraphOwner_CalcUnder + '\t';
                    if (this._AnalysisiStatisticsData[0].UnderSoundCalcData(soundChannel))
                    {
                        str += Resources.GraphOwner_ON;
                    }
                    else
                    {
                        str += Resources.GraphOwner_OFF;
                    }
                    lines.Add(str);
                }
            }

            str = "";
            StringBuilder sb = new StringBuilder();
            // Lines are joined with CRLF, with no trailing line break.
            for (int i = 0; i < lines.Count; i++)
            {
                if (i != 0)
                {
                    sb.Append("\r\n");

                }
                sb.Append(lines[i]);
            }
            str = sb.ToString();

            // The text replaces the clipboard contents.
            Clipboard.SetText(str);
		}

        //------------------------------------------------------------------
		//	OutputValue
		/// <summary>OutputValue</summary>
		//------------------------------------------------------------------
		private void OutputValue()
		{
            //拡張子
            this.saveFileDialog.InitialDirectory = AS60Config.Instance().AnalysisConfig.OutputContext;
            // The configured separator chooses the CSV or TSV filter and extension.
            if ((BreakWord)AS60Config.Instance().CommonConfig.BreakWord == BreakWord.Csv)
            {
                this.saveFileDialog.Filter = Resources.GraphOwner_TextoutCsv;
                this.saveFileDialog.DefaultExt = ".csv";
            }
            else
            {
                this.saveFileDialog.Filter = Resources.GraphOwner_TextoutTsv;
                this.saveFileDialog.DefaultExt = ".tsv";
            }

            //ファイル名
            if (!string.IsNullOrEmpty(this.saveFileDialog.FileName))
            {
                string str = Path.GetFileNameWithoutExtension(this.saveFileDialog.FileName);
                this.saveFileDialog.FileName = str + '.' + this.saveFileDialog.DefaultExt;
            }

            // Cancelling returns before any progress dialog opens.
            if (this.saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // 指定したファイルパスからファイルを作成
			try
			{
                // プログレスダイアログの表示
                this._ProgressDialogFormOutPutStart();

                // 設定項目を出力する
                this._AS60Project.SelectionDataFromFile(this._GraphIndex,
                                                          this._SelectRangeStart,
                                                          this._SelectRangeEnd,
                                                          this.saveFileDialog.FileName,
                                                          this._CursorLN		);

                // The directory is remembered and the configuration saved only after a successful
                // export.
                AS60Config.Instance().AnalysisConfig.OutputContext = Path.GetDirectoryName(this.saveFileDialog.FileName);
                AS60Config.Instance().SaveToXML();
            }
            catch (StoreDataException e)
            {
                // Only SaveError shows a message and clears the name; other StoreError values end
                // without a message.
                if (e.StoreException == StoreError.SaveError)
                {
                    MessageBox.Show(CommonResource.SaveFileError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.saveFileDialog.FileName = "";
                    return;
                }
            }
            catch
            {
                // Any other exception is reported as a save error and clears the name.
                MessageBox.Show(CommonResource.SaveFileError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.saveFileDialog.FileName = "";
                return;
            }
            finally
            {
                // The progress dialog is closed on every path.
                this._ProgressDialogFormOutPutEnd();
            }
		}


		#endregion

        #region "グラフプライベートメソッド"

        //------------------------------------------------------------------
		//	CheckSelectType
		/// <summary>CheckSelectType</summary>
		//------------------------------------------------------------------
		private GraphSelectType CheckSelectType(Shape shape, MouseEventArgs e)
        {
            // Edge bands are 5 pixels wide inside the range; with the start at x 100 and the end
            // at x 300, Left covers 100 to 105 and Right covers 295 to 300.
            int range = 5; //判定幅(Pixel)

            int min = this.tChartGraph.Chart[(int)GraphSeries.Power].CalcXPosValue(shape.MinXValue()) + range;
            int max = this.tChartGraph.Chart[(int)GraphSeries.Power].CalcXPosValue(shape.MaxXValue()) - range;
            // Right is tested first, so it wins where the bands overlap; for a zero-width range at
            // x 200, 195 to 200 gives Right and 201 to 205 gives Left.
            if (e.X >= max && e.X <= this.tChartGraph.Chart[(int)GraphSeries.Power].CalcXPosValue(shape.MaxXValue()))
            {
                return GraphSelectType.Right;
            }
            else if (e.X <= min && e.X >= this.tChartGraph.Chart[(int)GraphSeries.Power].CalcXPosValue(shape.MinXValue()))
            {
                return GraphSelectType.Left;
            }
            return GraphSelectType.Ohter;
        }

        //------------------------------------------------------------------
		//	buttonCursorPrev_Click
		/// <summary>buttonCursorPrev_Click</summary>
		//------------------------------------------------------------------
		private void buttonCursorPrev_Click(object sender, EventArgs e)
        {
            // Looks up the sample at the stored cursor time.
            AS60ConversionItem CursorData = this._AS60Project.CursorLocation(this._GraphIndex, this._VisibleCutDownType, this._CursorPos, false);
            if (CursorData == null)
            {
                return;
            }

            DateTime moveTime;
            // If the cursor sits between samples, the found sample lies before it and becomes the
            // target; otherwise the project's previous location is used.
            if (CursorData.EventDateTime < this._CursorPos)
            {
                // 現在の位置にカーソルがある場合、前の表示位置が現在のカーソル位置を返してくるので
                // 一回返した場合は、メモリ位置を使用する
                moveTime = CursorData.EventDateTime;
            }
            else
            {
                moveTime = this._AS60Project.PreviousCursorLocation(this._GraphIndex, CursorData.EventDateTime);
            }

            // The cursor does not move before the display start.
            if (moveTime < this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate)
            {
                return;
            }

            // SetCursor also collapses the selection to the new time.
            this.SetCursor(moveTime);
            this.DrawCursorInfo(moveTime);
            this.DrawSelectRange();

            // In sync mode the move goes to the owner.
            if (this._AS60Project[this._GraphIndex].Analysis.Sync)
            {
                if (this.OnGraphSelectRangeChanged != null)
                {
                    this.OnGraphSelectRangeChanged(this._GraphIndex,
                                                   this._SelectRangeStart,
                                                   this._SelectRangeEnd,
                                                                 true,
                                                   moveTime);
                }
            }
        }

        //------------------------------------------------------------------
		//	buttonCursorNext_Click
		/// <summary>buttonCursorNext_Click</summary>
		//------------------------------------------------------------------
		private void buttonCursorNext_Click(object sender, EventArgs e)
        {
            // Looks up the sample at the stored cursor time.
            AS60ConversionItem CursorData = this._AS60Project.CursorLocation(this._GraphIndex, this._VisibleCutDownType, this._CursorPos, false);
            if (CursorData == null)
            {
                return;
            }
            // The step goes from the found sample to the next location.
            DateTime moveTime = this._AS60Project.NextCursorLocation(this._GraphIndex, CursorData.EventDateTime);
            // The cursor does not move past the display end.
            if (moveTime > this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate)
            {
                return;
            }

            // The selection collapses to the new time.
            this.SetCursor(moveTime);
            this.DrawCursorInfo(moveTime);
            this.DrawSelectRange();

            if (this._AS60Project[this._GraphIndex].Analysis.Sync)
            {
                if (this.OnGraphSelectRangeChanged != null)
                {
                    this.OnGraphSelectRangeChanged(this._GraphIndex,
                                                   this._SelectRangeStart,
                                                   this._SelectRangeEnd,
                                                                 true,
                                                   moveTime);
                }
            }
        }

        //------------------------------------------------------------------
		//	tChartGraph_MouseEnter
		/// <summary>tChartGraph_MouseEnter</summary>
		//------------------------------------------------------------------
		private void tChartGraph_MouseEnter(object sender, EventArgs e)
        {
            // Saves the pointer on entry so hover changes can be undone.
            this._Cursor = this.tChartGraph.Cursor;
        }

        //------------------------------------------------------------------
        //	tChartGraph_MouseLeave
        /// <summary>tChartGraph_MouseLeave</summary>
        //------------------------------------------------------------------
        private void tChartGraph_MouseLeave(object sender, EventArgs e)
        {
            // Restores the pointer saved on entry.
            this.tChartGraph.Cursor = this._Cursor;
        }

        //------------------------------------------------------------------
		//	buttonSelectStartBack_Click
		/// <summary>buttonSelectStartBack_Click</summary>
		//------------------------------------------------------------------
		private void buttonSelectStartBack_Click(object sender, EventArgs e)
        {
            // The start steps to the previous sample location.
            DateTime moveTime = this._AS60Project.PreviousCursorLocation(this._GraphIndex, this._SelectRangeStart);
            if (moveTime < this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate)
            {
                return;
            }
            // The start must stay inside the display and before the end.
            if (moveTime >= this._SelectRangeEnd)
            {
                return;
            }

            DateTime Start__WORK_DateTime = this._SelectRangeStart;
            DateTime End__WORK_DateTime = this._SelectRangeEnd;
            Start__WORK_DateTime = moveTime;

            // Applies the new range and moves the cursor to the new start.
            this.SetSelectRange(Start__WORK_DateTime, End__WORK_DateTime);
            this.DrawCursorInfo(moveTime);
            this.SetCursorPos(moveTime);

            // In sync mode the owner gets the new selection and the moved time.
            if (this._AS60Project[this._GraphIndex].Analysis.Sync)
            {
                if (this.OnGraphSelectRangeChanged != null)
                {
                    this.OnGraphSelectRangeChanged(this._GraphIndex,
                                                          this._SelectRangeStart,
                                                          this._SelectRangeEnd,
                                                          true,
                                                          moveTime);
                }
            }
        }

        //------------------------------------------------------------------
		//	buttonSelectStartNext_Click
		/// <summary>buttonSelectStartNext_Click</summary>
		//------------------------------------------------------------------
		private void buttonSelectStartNext_Click(object sender, EventArgs e)
        {
            // The start steps to the next sample location.
            DateTime moveTime = this._AS60Project.NextCursorLocation(this._GraphIndex, this._SelectRangeStart);
            if (moveTime < this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate)
            {
                return;
            }
            // Refused if it would reach or pass the end.
            if (moveTime >= this._SelectRangeEnd)
            {
                return;
            }

            DateTime Start__WORK_DateTime = this._SelectRangeStart;
            DateTime End__WORK_DateTime = this._SelectRangeEnd;
            Start__WORK_DateTime = moveTime;

            this.SetSelectRange(Start__WORK_DateTime, End__WORK_DateTime);
            this.DrawCursorInfo(moveTime);
            this.SetCursorPos(moveTime);

            if (this._AS60Project[this._GraphIndex].Analysis.Sync)
            {
                if (this.OnGraphSelectRangeChanged != null)
                {
                    this.OnGraphSelectRangeChanged(this._GraphIndex,
                                                          this._SelectRangeStart,
                                                          this._SelectRangeEnd,
                                                          true,
                                                          moveTime);
                }
            }
        }

        //------------------------------------------------------------------
		//	buttonSelectEndBack_Click
		/// <summary>buttonSelectEndBack_Click</summary>
		//------------------------------------------------------------------
		private void buttonSelectEndBack_Click(object sender, EventArgs e)
        {
            // The end steps to the previous sample location.
            DateTime moveTime = this._AS60Project.PreviousCursorLocation(this._GraphIndex, this._SelectRangeEnd);
            if (moveTime > this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate)
            {
                return;
            }
            // Refused if it would reach or pass the start.
            if (moveTime <= this._SelectRangeStart)
            {
                return;
            }

            DateTime Start__WORK_DateTime = this._SelectRangeStart;
            DateTime End__WORK_DateTime = this._SelectRangeEnd;
            End__WORK_DateTime = moveTime;

            // The cursor follows the moved end.
            this.SetSelectRange(Start__WORK_DateTime, End__WORK_DateTime);
            this.DrawCursorInfo(moveTime);
            this.SetCursorPos(moveTime);

            if (this._AS60Project[this._GraphIndex].Analysis.Sync)
            {
                if (this.OnGraphSelectRangeChanged != null)
                {
                    this.OnGraphSelectRangeChanged(this._GraphIndex,
                                                          this._SelectRangeStart,
                                                          this._SelectRangeEnd,
                                                          true,
                                                          moveTime);
                }
            }
        }

        //------------------------------------------------------------------
		//	buttonSelectEndNext_Click
		/// <summary>buttonSelectEndNext_Click</summary>
		//------------------------------------------------------------------
		private void buttonSelectEndNext_Click(object sender, EventArgs e)
        {
            // The end steps to the next sample location.
            DateTime moveTime = this._AS60Project.NextCursorLocation(this._GraphIndex, this._SelectRangeEnd);
            // The end does not move past the display end.
            if (moveTime > this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate)
            {
                return;
            }
            // The end must stay after the start.
            if (moveTime <= this._SelectRangeStart)
            {
                return;
            }

            DateTime Start__WORK_DateTime = this._SelectRangeStart;
            DateTime End__WORK_DateTime = this._SelectRangeEnd;
            End__WORK_DateTime = moveTime;

            this.SetSelectRange(Start__WORK_DateTime, End__WORK_DateTime);
            this.DrawCursorInfo(moveTime);
            this.SetCursorPos(moveTime);

            if (this._AS60Project[this._GraphIndex].Analysis.Sync)
            {
                if (this.OnGraphSelectRangeChanged != null)
                {
                    this.OnGraphSelectRangeChanged(this._GraphIndex,
                                                this._SelectRangeStart,
                                                this._SelectRangeEnd,
                                                true,
                                                moveTime);
                }
            }
        }

        //------------------------------------------------------------------
		//	comboBoxLength_SelectedIndexChanged
		/// <summary>comboBoxLength_SelectedIndexChanged</summary>
		//------------------------------------------------------------------
		private void comboBoxLength_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 is set by SetRangeDateTime when it clears the box and is ignored here.
            if (this.comboBoxLength.SelectedIndex == -1)
            {
                return;
            }

            DateTime Start__WORK_DateTime = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate;
            // The end is the display start plus the chosen length; for an entry of 60 seconds, a
            // start of 10:00:00 gives 10:01:00. This range does not pass through
            // DateTimeRangeCheck.
            DateTime End__WORK_DateTime = Start__WORK_DateTime.AddSeconds(AnalysisConst.DisplayLengthSec[this.comboBoxLength.SelectedIndex]);

            //	選択した時間の詳細表示は維持する
            this.SetRangeDateTime(Start__WORK_DateTime, End__WORK_DateTime, false);

            // The overview gets the new display range.
            if (this.OnOverviewSelectRangeChanged != null)
            {
                this.OnOverviewSelectRangeChanged(this._GraphIndex,
                                                this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate,
                                                this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }

        //------------------------------------------------------------------
		//	buttonDispMain_Click
		/// <summary>buttonDispMain_Click</summary>
		//------------------------------------------------------------------
		private void buttonDispMain_Click(object sender, EventArgs e)
        {
            // The enum name is matched against the first four characters of each row's text.
            this.SetListViewDispItemsOfButton(DataAdditionKind.Main.ToString());
        }

        //------------------------------------------------------------------
		//	buttonDispSub1_Click
		/// <summary>buttonDispSub1_Click</summary>
		//------------------------------------------------------------------
		private void buttonDispSub1_Click(object sender, EventArgs e)
        {
            this.SetListViewDispItemsOfButton(DataAdditionKind.Sub1.ToString());
        }

        //------------------------------------------------------------------
		//	buttonDispSub2_Click
		/// <summary>buttonDispSub2_Click</summary>
		//------------------------------------------------------------------
        private void buttonDispSub2_Click(object sender, EventArgs e)
        {
            this.SetListViewDispItemsOfButton(DataAdditionKind.Sub2.ToString());
        }

        //------------------------------------------------------------------
		//	buttonDispSub3_Click
		/// <summary>buttonDispSub3_Click</summary>
		//------------------------------------------------------------------
		private void buttonDispSub3_Click(object sender, EventArgs e)
        {
            this.SetListViewDispItemsOfButton(DataAdditionKind.Sub3.ToString());
        }

        //------------------------------------------------------------------
		//	SetListViewDispItemsOfButton
		/// <summary>SetListViewDispItemsOfButton</summary>
		//------------------------------------------------------------------
        private void SetListViewDispItemsOfButton(string i_Channel)
        {
            //「NL-43：ボタンをクリックした時の処理について」
            if (this._IsCheckBoxSetting)
            {
                // Ignored while another check update is running.
                return;
            }
            // Stops the check changes below from updating cursor labels in
            // listViewDisp_ItemChecked; ItemCheck still updates CalcItem and series for each row.
            this._IsCheckBoxSetting = true;

            // 表示設定
            for (int i = 0; i < this.listViewDisp.Items.Count; i++)
            {
                // 空白だったら処理をしない
                if (this.listViewDisp.Items[i].Text == string.Empty)
                {
                    ListViewItem Temp__WORK = this.listViewDisp.Items[i];
                    // A blank row's check box image is hidden.
                    Temp__WORK.StateImageIndex = -1;
                    continue;
                }

                // Text is padded with four spaces so that Substring(0, 4) never fails on short
                // names; for example, "Sub" becomes "Sub " and matches none of the channels.
                if (i_Channel.ToString() == (this.listViewDisp.Items[i].Text + "    ").Substring(0, 4))
                {
                    // The channel's rows are only checked here, never unchecked, so the channel is
                    // added to what is shown.
                    this.listViewDisp.Items[i].Checked = true;
                }
            }

            // The all-check box follows the rows.
            this.CheckBoxListViewDispControl();

            this._IsCheckBoxSetting = false;

            // カーソル情報設定
            for (int i = 2; i < this.listViewCursor.Items.Count; i++)
            {
                // Rows below row 2 that are shorter than five characters cannot carry "#" and a
                // four-character channel prefix.
                if (this.listViewCursor.Items[i].Text.Length < 5)
                {
                    continue;
                }
                else if ("#" + i_Channel == (this.listViewCursor.Items[i].Text).Substring(0, 5))
                {
                    // The "#" is removed from the channel's cursor rows because the guard kept
                    // listViewDisp_ItemChecked from doing it.
                    this.listViewCursor.Items[i].Text = this.listViewCursor.Items[i].Text.Replace("#", "");
                }
            }

            // Marker visibility follows the checked channels.
            this.SetVisibleOverUnderMarker();
        }

        //------------------------------------------------------------------
		//	checkBoxListViewDisp_CheckedChanged
		/// <summary>リスト全選択チェックボタンが変更された場合に実行するイベント</summary>
		//------------------------------------------------------------------
		private void checkBoxListViewDisp_CheckedChanged(object sender, EventArgs e)
        {
            if (this._IsCheckBoxSetting)
            {
                // Ignored when the box is set by code under the guard.
                return;
            }
            this._IsCheckBoxSetting = true;

            for (int i = 0; i < this.listViewDisp.Items.Count; i++)
            {
                // 空白だったら処理をしない
                if (this.listViewDisp.Items[i].Text == string.Empty)
                {
                    ListViewItem Temp__WORK = this.listViewDisp.Items[i];
                    Temp__WORK.StateImageIndex = -1;
                    continue;
                }

                // Each row change raises ItemCheck, which updates CalcItem and series visibility.
                this.listViewDisp.Items[i].Checked = this.checkBoxListViewDisp.Checked;
            }

            this._IsCheckBoxSetting = false;

            for (int i = 2; i < this.listViewCursor.Items.Count; i++)
            {
                // Rows below row 2 with fewer than two characters, such as blank separators, are
                // skipped.
                if (this.listViewCursor.Items[i].Text.Length < 2)
                {
                    continue;
                }
                if (this.checkBoxListViewDisp.Checked)
                {
                    this.listViewCursor.Items[i].Text = this.listViewCursor.Items[i].Text.Replace("#", "");
                }
                else
                {
                    // Any existing "#" is removed before one is added, so the prefix never
                    // doubles.
                    this.listViewCursor.Items[i].Text = "#" + this.listViewCursor.Items[i].Text.Replace("#", "");
                }
            }

            this.SetVisibleOverUnderMarker();
        }

        //------------------------------------------------------------------
		//	listViewDisp_ItemChecked
		/// <summary>listViewDispのアイテムのチェックボックスが変更された場合に実行するイベント</summary>
		//------------------------------------------------------------------
		private void listViewDisp_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            string name = e.Item.Text;
            string nameCursor = "#" + e.Item.Text;

            // 空白行を押したら全てdisableにしてreturn（表示/非表示ともに処理しない）
            if (string.Empty == e.Item.Text)
            {
                // A blank row only hides the check box images of all blank rows and changes
                // nothing else.
                for (int blankCount = 0; blankCount < this.listViewDisp.Items.Count; blankCount++)
                {
                    if (this.listViewDisp.Items[blankCount].Text == string.Empty)
                    {
                        ListViewItem Temp__WORK = this.listViewDisp.Items[blankCount];
                        Temp__WORK.StateImageIndex = -1;
                    }
                }
                return;
            }

            // Changes made by the user rather than by code update the all-check box and the cursor
            // label.
            if (!this._IsCheckBoxSetting)
            {
                this._IsCheckBoxSetting = true;
                this.CheckBoxListViewDispControl();
                this._IsCheckBoxSetting = false;

                for (int i = 0; i < this.listViewCursor.Items.Count; i++)
                {
                    // The cursor label matches with or without "#", so the first match is switched
                    // to the new state.
                    if (this.listViewCursor.Items[i].Text == name ||
                        this.listViewCursor.Items[i].Text == nameCursor)
                    {
                        if (e.Item.Checked)
                        {
                            this.listViewCursor.Items[i].Text = name;
                        }
                        else
                        {
                            this.listViewCursor.Items[i].Text = nameCursor;
                        }
                        break;
                    }
                }
            }

            // 行表示時、空白行が選択できないように
            for (int i = 0; i < this.listViewDisp.Items.Count; i++)
            {
                // 空白だったら処理を行わず、次のループへ
                if (this.listViewDisp.Items[i].Text == string.Empty)
                {
                    // Blank rows lose their check box image again after each change.
                    ListViewItem Temp__WORK = this.listViewDisp.Items[i];
                    Temp__WORK.StateImageIndex = -1;
                }
            }
        }

        //------------------------------------------------------------------
		//	CheckBoxListViewDispControl
		/// <summary>CheckBoxListViewDispControl</summary>
		//------------------------------------------------------------------
        private void CheckBoxListViewDispControl()
        {
            // True only when every row is checked; an empty list gives true.
            bool check = true;
            for (int i = 0; i < this.listViewDisp.Items.Count; i++)
            {
                if (!this.listViewDisp.Items[i].Checked)
                {
                    check = false;
                    break;
                }
            }
            // Callers set _IsCheckBoxSetting first, so this assignment does not re-check or
            // uncheck the rows.
            this.checkBoxListViewDisp.Checked = check;

            this.SetVisibleOverUnderMarker();
        }

        //------------------------------------------------------------------
		//	SetVisibleOverUnderMarker
		/// <summary>SetVisibleOverUnderMarker</summary>
		//------------------------------------------------------------------
		private void SetVisibleOverUnderMarker()
        {
            // The array is indexed by (int)DataAdditionKind, up to Sub3.
            bool[] chk = new bool[(int)DataAdditionKind.Sub3 + 1];

            for (int i = 0; i < this.listViewDisp.Items.Count; i++)
            {
                // 空白だったら処理を行わず、次のループへ
                if (this.listViewDisp.Items[i].Text == string.Empty)
                {
                    continue;
                }

                // Each channel counts as shown if at least one of its rows is checked, matched on
                // the first four characters.
                if (DataAdditionKind.Main.ToString() == (this.listViewDisp.Items[i].Text + "    ").Substring(0, 4))
                {
                    if (this.listViewDisp.Items[i].Checked)
                    {
                        chk[(int)DataAdditionKind.Main] = true;
                    }
                }
                else if (DataAdditionKind.Sub1.ToString() == (this.listViewDisp.Items[i].Text + "    ").Substring(0, 4))
                {
                    if (this.listViewDisp.Items[i].Checked)
                    {
                        chk[(int)DataAdditionKind.Sub1] = true;
                    }
                }
                else if (DataAdditionKind.Sub2.ToString() == (this.listViewDisp.Items[i].Text + "    ").Substring(0, 4))
                {
                    if (this.listViewDisp.Items[i].Checked)
                    {
                        chk[(int)DataAdditionKind.Sub2] = true;
                    }
                }
                else if (DataAdditionKind.Sub3.ToString() == (this.listViewDisp.Items[i].Text + "    ").Substring(0, 4))
                {
                    if (this.listViewDisp.Items[i].Checked)
                    {
                        chk[(int)DataAdditionKind.Sub3] = true;
                    }
                }
            }

            // Over and under bars follow their channel.
            this.tChartGraph.Series[(int)GraphSeries.MainOverMarker].Visible = chk[(int)DataAdditionKind.Main];
            this.tChartGraph.Series[(int)GraphSeries.Sub1OverMarker].Visible = chk[(int)DataAdditionKind.Sub1];
            this.tChartGraph.Series[(int)GraphSeries.Sub2OverMarker].Visible = chk[(int)DataAdditionKind.Sub2];
            this.tChartGraph.Series[(int)GraphSeries.Sub3OverMarker].Visible = chk[(int)DataAdditionKind.Sub3];
            this.tChartGraph.Series[(int)GraphSeries.MainUnderMarker].Visible = chk[(int)DataAdditionKind.Main];
            this.tChartGraph.Series[(int)GraphSeries.Sub1UnderMarker].Visible = chk[(int)DataAdditionKind.Sub1];
            this.tChartGraph.Series[(int)GraphSeries.Sub2UnderMarker].Visible = chk[(int)DataAdditionKind.Sub2];
            this.tChartGraph.Series[(int)GraphSeries.Sub3UnderMarker].Visible = chk[(int)DataAdditionKind.Sub3];

            if (!chk[(int)DataAdditionKind.Main] && !chk[(int)DataAdditionKind.Sub1] &&
                !chk[(int)DataAdditionKind.Sub2] && !chk[(int)DataAdditionKind.Sub3])
            {
                // With no channel shown, the measurement period line is hidden too.
                this.tChartGraph.Series[(int)GraphSeries.UnderLine].Visible = false;
                this.tChartGraph.Series[(int)GraphSeries.OverLine].Visible = false;
                this.tChartGraph.Series[(int)GraphSeries.LineUpperBoundary].Visible = false;
                this.tChartGraph.Series[(int)GraphSeries.LineLowerBoundary].Visible = false;
            }
            else
            {
                this.tChartGraph.Series[(int)GraphSeries.UnderLine].Visible = true;
                this.tChartGraph.Series[(int)GraphSeries.OverLine].Visible = true;
                this.tChartGraph.Series[(int)GraphSeries.LineUpperBoundary].Visible = true;
                this.tChartGraph.Series[(int)GraphSeries.LineLowerBoundary].Visible = true;
            }
        }

        //------------------------------------------------------------------
		//	listViewDisp_Click
		/// <summary>listViewDisp_Click</summary>
		//------------------------------------------------------------------
		private void listViewDisp_Click(object sender, EventArgs e)
        {
            // 行表示時、空白行をチェックされないように対応
            for (int i = 0; i < this.listViewDisp.Items.Count; i++)
            {
                // チェック解除し、次のループへ
                if (this.listViewDisp.Items[i].Checked)
                {
                    if (this.listViewDisp.Items[i].Text == string.Empty)
                    {
                        // Unchecking raises ItemCheck, which returns early for blank rows.
                        this.listViewDisp.Items[i].Checked = false;
                        ListViewItem Temp__WORK = this.listViewDisp.Items[i];
                        Temp__WORK.StateImageIndex = -1;
                    }
                }
            }
        }

        //------------------------------------------------------------------
		//	listViewDisp_ItemActivate
		/// <summary>listViewDisp_ItemActivate</summary>
		//------------------------------------------------------------------
		private void listViewDisp_ItemActivate(object sender, EventArgs e)
        {
            // 行表示時、空白行をチェックされないように対応
            for (int i = 0; i < this.listViewDisp.Items.Count; i++)
            {
                // チェック解除し、次のループへ
                if (this.listViewDisp.Items[i].Checked)
                {
                    if (this.listViewDisp.Items[i].Text == string.Empty)
                    {
                        // The same blank-row uncheck as on a click, for rows activated from the
                        // keyboard or by double-click.
                        this.listViewDisp.Items[i].Checked = false;
                        ListViewItem Temp__WORK = this.listViewDisp.Items[i];
                        Temp__WORK.StateImageIndex = -1;
                    }
                }
            }
        }

        #endregion

    }
}
