/*
 * A WinForms control that plots stored three-axis vibration levels on a TeeChart chart and lets
 * the user pick a time span on it. A view change from the range pickers, the length combo box or
 * zoom is written to the project's ReviewSelectStartDate and ReviewSelectEndDate. SetCtrlRange
 * then sets the bottom axis, and SelectGraphSeries chooses which of four 54-series cut-down blocks
 * is shown. Mouse drags, step buttons and the select pickers move _SelectRangeStart and
 * _SelectRangeEnd. DrawSelectRange mirrors those fields into a shape series, and DrawCursorInfo
 * lists the readings at the cursor. Menu commands act on that span and raise events, so the owner
 * can make synced graphs follow the selected graph.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// Project state (_AS60Project, _GraphIndex), the selection fields, the cursor position and the
    /// notification events are not declared here, so they come from GraphBase. The chart series are
    /// laid out in blocks of 54 per CutDownType. Inside a block there are six groups of 9 series,
    /// at offsets 0, 9, 18, 27, 36 and 45, for the Lvx, Lvy, Lvz, Lvax, Lvay and Lvaz items. The
    /// listViewDisp handlers, GraphSeriesVisible and SelectGraphSeries all compute series indices
    /// from this layout.
    /// </summary>
    public class GraphVM57 : GraphBase
    {
        /// <summary>
        /// Container that owns the two context menus; Dispose(bool) disposes it together with them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds every data series, the cursor tool that InitGraph adds as Tools[0], and the
        /// selection, calc-range, marker and symbol series. Code elsewhere reads these back by
        /// AnalysisConstVM57 index, so the order in which they are created matters.
        /// </summary>
        protected Steema.TeeChart.TChart tChartGraph;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDisable;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEnable;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCreateMarker;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteMarker;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOutput;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoom;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCalc;
        /// <summary>
        /// Shown when a left drag ends on a span with two distinct edges, and below
        /// buttonSelectRangeUpdate after a typed span is applied. Its items act on
        /// _SelectRangeStart and _SelectRangeEnd.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStripGraphSelect;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCapture;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCaptureNonCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCaptureCalc;
        protected System.Windows.Forms.Label labelLength;
        protected System.Windows.Forms.Button buttonRangeUpdate;
        /// <summary>
        /// DropDownList of fixed display lengths. Index i maps to AnalysisConst.DisplayLengthSec[i]
        /// seconds. SelectedIndex -1 means no length is shown as chosen.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxLength;
        /// <summary>
        /// Reflects Analysis.Sync for this graph. Its handler also enables or disables every range
        /// and cursor control to match.
        /// </summary>
        protected System.Windows.Forms.CheckBox checkBoxSync;
        protected System.Windows.Forms.DateTimePicker dateTimePickerRangeEnd;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcOutputData;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcCalcCopy;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcGraphCapture;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcGraphCaptureNonCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcGraphCaptureCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcDeleteMarker;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcCreateMarker;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcEnable;
        /// <summary>
        /// Opened by a right click inside the plotted span. Its Opening handler enables the
        /// commands only when the selection has a non-zero width.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStripButtonProc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcZoom;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcDisable;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Panel panelLeft;
        protected System.Windows.Forms.DateTimePicker dateTimePickerRangeStart;
        protected System.Windows.Forms.Label labelGraphNo;
        protected System.Windows.Forms.TextBox textBoxMemo;
        protected System.Windows.Forms.Label labelMemo;
        protected System.Windows.Forms.TextBox textBoxMeasName;
        protected System.Windows.Forms.Label labelMeasName;
        private System.Windows.Forms.Panel panelCursorBottom;
        private System.Windows.Forms.Button buttonCursorNext;
        private System.Windows.Forms.Button buttonCursorPrev;
        private System.Windows.Forms.Label labelCursor;
        protected System.Windows.Forms.TabPage tabPageCalc;
        protected System.Windows.Forms.Panel panelCalcMain;
        /// <summary>
        /// Shows the last calculation result as two columns, name and value. It is owner-drawn so
        /// that values can be right-aligned.
        /// </summary>
        private System.Windows.Forms.ListView listViewCalc;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        protected System.Windows.Forms.Panel panelCalcBottom;
        protected System.Windows.Forms.Button buttonCopyCalc;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        /// <summary>
        /// Shows the reading for each item at the cursor position, refilled by DrawCursorInfo. Rows
        /// for items that are not displayed carry a "#" prefix.
        /// </summary>
        private System.Windows.Forms.ListView listViewCursor;
        protected System.Windows.Forms.Panel panelAll;
        protected System.Windows.Forms.Panel panelCenter;
        protected System.Windows.Forms.Button buttonSelectStartBack;
        protected System.Windows.Forms.Button buttonSelectStartNext;
        protected System.Windows.Forms.Button buttonSelectEndBack;
        protected System.Windows.Forms.Button buttonSelectEndNext;
        private System.Windows.Forms.Button buttonSelectRangeUpdate;
        protected System.Windows.Forms.DateTimePicker dateTimePickerSelectEnd;
        protected System.Windows.Forms.DateTimePicker dateTimePickerSelectStart;
        protected System.Windows.Forms.Label label10;
        protected System.Windows.Forms.Panel panelRight;
        protected System.Windows.Forms.TabControl tabControlGraphInfo;
        protected System.Windows.Forms.TabPage tabPageCursor;
        protected System.Windows.Forms.TabPage tabPageDisp;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        /// <summary>
        /// One checkable row per plottable item; each row's Tag is a CalcItemsBase. Row i
        /// corresponds to Analysis.CalcItem[i], so row order must match the flag array. Checking a
        /// row sets series visibility through ItemCheck, then refreshes the lists through
        /// ItemChecked.
        /// </summary>
        private System.Windows.Forms.ListView listViewDisp;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderColor;
        private System.Windows.Forms.Panel panelDispBottom;
        private System.Windows.Forms.Button buttonDispAll;
        private System.Windows.Forms.Button buttonDispZ;
        private System.Windows.Forms.Button buttonDispUncheck;

        /// <summary>
        /// Position of each DataKind inside a 9-series channel group when the measurement mode is
        /// not Leq. Lv is at 0, Leq at 1, Lmax at 2 and Lmin at 3. A kind missing from the list
        /// gives IndexOf -1, and the group offset is then used unchanged.
        /// </summary>
        private List<DataKind> _DataKindGraphIdx_Lv;
        /// <summary>
        /// Same mapping for Leq mode: Leq 0, Lmax 1, Lmin 2 and LN1 to LN5 at 3 to 7. Example: an
        /// LN3 row in the Lvay group gives 36 + 5 = 41 inside its cut-down block.
        /// </summary>
        private List<DataKind> _DataKindGraphIdx_Leq;

        /// <summary>
        /// Disposes the designer container only on explicit disposal, not on finalization, then
        /// lets the base release the rest.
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphVM57));
            this.tChartGraph = new Steema.TeeChart.TChart();
            this.toolStripMenuItemDisable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCreateMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripGraphSelect = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemGraphCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGraphCaptureNonCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGraphCaptureCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.labelLength = new System.Windows.Forms.Label();
            this.buttonRangeUpdate = new System.Windows.Forms.Button();
            this.comboBoxLength = new System.Windows.Forms.ComboBox();
            this.checkBoxSync = new System.Windows.Forms.CheckBox();
            this.dateTimePickerRangeEnd = new System.Windows.Forms.DateTimePicker();
            this.toolStripMenuItemProcOutputData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcCalcCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcGraphCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcGraphCaptureNonCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcGraphCaptureCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcDeleteMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcCreateMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripButtonProc = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemProcCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProcDisable = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.dateTimePickerRangeStart = new System.Windows.Forms.DateTimePicker();
            this.labelGraphNo = new System.Windows.Forms.Label();
            this.textBoxMemo = new System.Windows.Forms.TextBox();
            this.labelMemo = new System.Windows.Forms.Label();
            this.textBoxMeasName = new System.Windows.Forms.TextBox();
            this.labelMeasName = new System.Windows.Forms.Label();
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
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.listViewCursor = new System.Windows.Forms.ListView();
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
            this.panelRight = new System.Windows.Forms.Panel();
            this.tabControlGraphInfo = new System.Windows.Forms.TabControl();
            this.tabPageCursor = new System.Windows.Forms.TabPage();
            this.tabPageDisp = new System.Windows.Forms.TabPage();
            this.listViewDisp = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderColor = new System.Windows.Forms.ColumnHeader();
            this.panelDispBottom = new System.Windows.Forms.Panel();
            this.buttonDispZ = new System.Windows.Forms.Button();
            this.buttonDispUncheck = new System.Windows.Forms.Button();
            this.buttonDispAll = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.contextMenuStripGraphSelect.SuspendLayout();
            this.contextMenuStripButtonProc.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panelCursorBottom.SuspendLayout();
            this.tabPageCalc.SuspendLayout();
            this.panelCalcMain.SuspendLayout();
            this.panelCalcBottom.SuspendLayout();
            this.panelAll.SuspendLayout();
            this.panelCenter.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.tabControlGraphInfo.SuspendLayout();
            this.tabPageCursor.SuspendLayout();
            this.tabPageDisp.SuspendLayout();
            this.panelDispBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tChartGraph
            // 
            this.tChartGraph.Aspect.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            this.tChartGraph.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.tChartGraph.Aspect.View3D = false;
            this.tChartGraph.Aspect.ZOffset = 0;
            this.tChartGraph.Axes.Bottom.Automatic = false;
            this.tChartGraph.Axes.Bottom.AutomaticMaximum = false;
            this.tChartGraph.Axes.Bottom.AutomaticMinimum = false;
            this.tChartGraph.Axes.Bottom.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Bottom.AxisPen.Width = 1;
            this.tChartGraph.Axes.Bottom.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartGraph.Axes.Bottom.Labels.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Bottom.Labels.Font.Size = 10;
            this.tChartGraph.Axes.Bottom.Labels.Font.SizeFloat = 10F;
            this.tChartGraph.Axes.Bottom.Maximum = 0;
            this.tChartGraph.Axes.Bottom.Minimum = 0;
            this.tChartGraph.Axes.Bottom.MinorTicks.Visible = false;
            this.tChartGraph.Axes.Bottom.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Bottom.Ticks.Length = 2;
            this.tChartGraph.Axes.Bottom.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Bottom.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Bottom.Title.Transparent = true;
            this.tChartGraph.Axes.Depth.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Depth.AxisPen.Width = 1;
            this.tChartGraph.Axes.Depth.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Depth.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartGraph.Axes.Depth.Labels.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Depth.Labels.Font.Size = 10;
            this.tChartGraph.Axes.Depth.Labels.Font.SizeFloat = 10F;
            this.tChartGraph.Axes.Depth.MinorTicks.Visible = false;
            this.tChartGraph.Axes.Depth.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Depth.Ticks.Length = 2;
            this.tChartGraph.Axes.Depth.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Depth.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Depth.Title.Transparent = true;
            this.tChartGraph.Axes.DepthTop.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.DepthTop.AxisPen.Width = 1;
            this.tChartGraph.Axes.DepthTop.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.DepthTop.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartGraph.Axes.DepthTop.Labels.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.DepthTop.Labels.Font.Size = 10;
            this.tChartGraph.Axes.DepthTop.Labels.Font.SizeFloat = 10F;
            this.tChartGraph.Axes.DepthTop.MinorTicks.Visible = false;
            this.tChartGraph.Axes.DepthTop.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.DepthTop.Ticks.Length = 2;
            this.tChartGraph.Axes.DepthTop.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.DepthTop.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.DepthTop.Title.Transparent = true;
            this.tChartGraph.Axes.Left.Automatic = false;
            this.tChartGraph.Axes.Left.AutomaticMaximum = false;
            this.tChartGraph.Axes.Left.AutomaticMinimum = false;
            this.tChartGraph.Axes.Left.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Left.AxisPen.Width = 1;
            this.tChartGraph.Axes.Left.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Left.Labels.Font.Name = "Tahoma";
            this.tChartGraph.Axes.Left.Maximum = 0;
            this.tChartGraph.Axes.Left.Minimum = 0;
            this.tChartGraph.Axes.Left.MinorTicks.Visible = false;
            this.tChartGraph.Axes.Left.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Left.Ticks.Length = 2;
            this.tChartGraph.Axes.Left.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Left.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Left.Title.Transparent = true;
            this.tChartGraph.Axes.Right.Automatic = false;
            this.tChartGraph.Axes.Right.AutomaticMaximum = false;
            this.tChartGraph.Axes.Right.AutomaticMinimum = false;
            this.tChartGraph.Axes.Right.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Right.AxisPen.Width = 1;
            this.tChartGraph.Axes.Right.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Right.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartGraph.Axes.Right.Labels.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Right.Labels.Font.Size = 10;
            this.tChartGraph.Axes.Right.Labels.Font.SizeFloat = 10F;
            this.tChartGraph.Axes.Right.Maximum = 100;
            this.tChartGraph.Axes.Right.Minimum = 0;
            this.tChartGraph.Axes.Right.MinorTicks.Visible = false;
            this.tChartGraph.Axes.Right.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Right.Ticks.Length = 2;
            this.tChartGraph.Axes.Right.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Right.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Right.Title.Transparent = true;
            this.tChartGraph.Axes.Right.Visible = false;
            this.tChartGraph.Axes.Top.AxisPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Top.AxisPen.Width = 1;
            this.tChartGraph.Axes.Top.Grid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Top.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartGraph.Axes.Top.Labels.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Top.Labels.Font.Size = 10;
            this.tChartGraph.Axes.Top.Labels.Font.SizeFloat = 10F;
            this.tChartGraph.Axes.Top.MinorTicks.Visible = false;
            this.tChartGraph.Axes.Top.Ticks.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Top.Ticks.Length = 2;
            this.tChartGraph.Axes.Top.TicksInner.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Axes.Top.Title.Font.Name = "Times New Roman";
            this.tChartGraph.Axes.Top.Title.Transparent = true;
            this.tChartGraph.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tChartGraph, "tChartGraph");
            this.tChartGraph.Footer.Font.Name = "ＭＳ Ｐゴシック";
            this.tChartGraph.Header.AdjustFrame = false;
            this.tChartGraph.Header.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartGraph.Header.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Header.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Header.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Header.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartGraph.Header.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Header.Font.Name = "Times New Roman";
            this.tChartGraph.Header.Font.Size = 12;
            this.tChartGraph.Header.Font.SizeFloat = 12F;
            this.tChartGraph.Header.Lines = new string[] {
        ""};
            this.tChartGraph.Header.Pen.Visible = false;
            this.tChartGraph.Header.Visible = false;
            this.tChartGraph.Legend.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartGraph.Legend.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Legend.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Legend.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Legend.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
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
            this.tChartGraph.Panel.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartGraph.Panel.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartGraph.Panel.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Panel.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Panel.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Panel.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartGraph.Panel.Brush.Gradient.UseMiddle = false;
            this.tChartGraph.Panel.Brush.Gradient.Visible = false;
            this.tChartGraph.Panel.MarginBottom = 0;
            this.tChartGraph.Panel.MarginLeft = 0;
            this.tChartGraph.Panel.MarginRight = 1;
            this.tChartGraph.Panel.MarginTop = 45;
            this.tChartGraph.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
            this.tChartGraph.Panning.Allow = Steema.TeeChart.ScrollModes.None;
            this.tChartGraph.SubFooter.Font.Name = "ＭＳ Ｐゴシック";
            this.tChartGraph.SubHeader.Font.Name = "ＭＳ Ｐゴシック";
            this.tChartGraph.Walls.Back.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartGraph.Walls.Back.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartGraph.Walls.Back.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Walls.Back.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Walls.Back.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Walls.Back.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartGraph.Walls.Back.Brush.Gradient.Visible = false;
            this.tChartGraph.Walls.Bottom.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartGraph.Walls.Bottom.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Walls.Bottom.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Walls.Bottom.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Walls.Bottom.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartGraph.Walls.Left.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChartGraph.Walls.Left.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.tChartGraph.Walls.Left.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tChartGraph.Walls.Left.Brush.Gradient.SigmaFocus = 0F;
            this.tChartGraph.Walls.Left.Brush.Gradient.SigmaScale = 0F;
            this.tChartGraph.Walls.Left.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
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
            this.tChartGraph.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tChartGraph_MouseUp);
            this.tChartGraph.MouseEnter += new System.EventHandler(this.tChartGraph_MouseEnter);
            this.tChartGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tChartGraph_MouseMove);
            this.tChartGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tChartGraph_MouseDown);
            this.tChartGraph.Resize += new System.EventHandler(this.tChartGraph_Resize);
            this.tChartGraph.MouseLeave += new System.EventHandler(this.tChartGraph_MouseLeave);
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
            // toolStripMenuItemZoom
            // 
            this.toolStripMenuItemZoom.Name = "toolStripMenuItemZoom";
            resources.ApplyResources(this.toolStripMenuItemZoom, "toolStripMenuItemZoom");
            this.toolStripMenuItemZoom.Click += new System.EventHandler(this.toolStripMenuItemZoom_Click);
            // 
            // toolStripMenuItemCalc
            // 
            this.toolStripMenuItemCalc.Name = "toolStripMenuItemCalc";
            resources.ApplyResources(this.toolStripMenuItemCalc, "toolStripMenuItemCalc");
            this.toolStripMenuItemCalc.Click += new System.EventHandler(this.toolStripMenuItemCalc_Click);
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
            // dateTimePickerRangeEnd
            // 
            resources.ApplyResources(this.dateTimePickerRangeEnd, "dateTimePickerRangeEnd");
            this.dateTimePickerRangeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerRangeEnd.Name = "dateTimePickerRangeEnd";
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
            // toolStripMenuItemProcDeleteMarker
            // 
            this.toolStripMenuItemProcDeleteMarker.Name = "toolStripMenuItemProcDeleteMarker";
            resources.ApplyResources(this.toolStripMenuItemProcDeleteMarker, "toolStripMenuItemProcDeleteMarker");
            this.toolStripMenuItemProcDeleteMarker.Click += new System.EventHandler(this.toolStripMenuItemDeleteMarker_Click);
            // 
            // toolStripMenuItemProcCreateMarker
            // 
            this.toolStripMenuItemProcCreateMarker.Name = "toolStripMenuItemProcCreateMarker";
            resources.ApplyResources(this.toolStripMenuItemProcCreateMarker, "toolStripMenuItemProcCreateMarker");
            this.toolStripMenuItemProcCreateMarker.Click += new System.EventHandler(this.toolStripMenuItemCreateMarker_Click);
            // 
            // toolStripMenuItemProcEnable
            // 
            this.toolStripMenuItemProcEnable.Name = "toolStripMenuItemProcEnable";
            resources.ApplyResources(this.toolStripMenuItemProcEnable, "toolStripMenuItemProcEnable");
            this.toolStripMenuItemProcEnable.Click += new System.EventHandler(this.toolStripMenuItemEnable_Click);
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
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
            // 
            // tabPageCursor
            // 
            this.tabPageCursor.Controls.Add(this.listViewCursor);
            this.tabPageCursor.Controls.Add(this.panelCursorBottom);
            resources.ApplyResources(this.tabPageCursor, "tabPageCursor");
            this.tabPageCursor.Name = "tabPageCursor";
            this.tabPageCursor.UseVisualStyleBackColor = true;
            // 
            // tabPageDisp
            // 
            this.tabPageDisp.Controls.Add(this.listViewDisp);
            this.tabPageDisp.Controls.Add(this.panelDispBottom);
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
            this.panelDispBottom.Controls.Add(this.buttonDispZ);
            this.panelDispBottom.Controls.Add(this.buttonDispUncheck);
            this.panelDispBottom.Controls.Add(this.buttonDispAll);
            resources.ApplyResources(this.panelDispBottom, "panelDispBottom");
            this.panelDispBottom.Name = "panelDispBottom";
            // 
            // buttonDispZ
            // 
            resources.ApplyResources(this.buttonDispZ, "buttonDispZ");
            this.buttonDispZ.Name = "buttonDispZ";
            this.buttonDispZ.UseVisualStyleBackColor = true;
            this.buttonDispZ.Click += new System.EventHandler(this.buttonDispZ_Click);
            // 
            // buttonDispUncheck
            // 
            resources.ApplyResources(this.buttonDispUncheck, "buttonDispUncheck");
            this.buttonDispUncheck.Name = "buttonDispUncheck";
            this.buttonDispUncheck.UseVisualStyleBackColor = true;
            this.buttonDispUncheck.Click += new System.EventHandler(this.buttonDispUncheck_Click);
            // 
            // buttonDispAll
            // 
            resources.ApplyResources(this.buttonDispAll, "buttonDispAll");
            this.buttonDispAll.Name = "buttonDispAll";
            this.buttonDispAll.UseVisualStyleBackColor = true;
            this.buttonDispAll.Click += new System.EventHandler(this.buttonDispAll_Click);
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // GraphVM
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelAll);
            this.Name = "GraphVM";
            this.Load += new System.EventHandler(this.GraphVM_Load);
            this.contextMenuStripGraphSelect.ResumeLayout(false);
            this.contextMenuStripButtonProc.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            this.panelCursorBottom.ResumeLayout(false);
            this.tabPageCalc.ResumeLayout(false);
            this.panelCalcMain.ResumeLayout(false);
            this.panelCalcBottom.ResumeLayout(false);
            this.panelAll.ResumeLayout(false);
            this.panelCenter.ResumeLayout(false);
            this.panelCenter.PerformLayout();
            this.panelRight.ResumeLayout(false);
            this.tabControlGraphInfo.ResumeLayout(false);
            this.tabPageCursor.ResumeLayout(false);
            this.tabPageDisp.ResumeLayout(false);
            this.panelDispBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Builds the designer layout, then overrides some of its settings. It also fills the two
        /// DataKind lookup lists that map a display row to its series offset.
        /// </summary>
        public GraphVM57()
        {
            InitializeComponent();
            // The axis labels switch to an 8 pt monospaced font. With the padding in
            // tChartGraph_GetAxisLabel, left-axis labels keep a constant width.
            tChartGraph.Axes.Left.Labels.Font.Name = "Courier New";
            tChartGraph.Axes.Left.Labels.Font.Size = 8;
            tChartGraph.Axes.Left.Labels.Font.SizeFloat = 8;
            tChartGraph.Axes.Bottom.Labels.Font.Name = "Courier New";
            tChartGraph.Axes.Bottom.Labels.Font.Size = 8;
            tChartGraph.Axes.Bottom.Labels.Font.SizeFloat = 8;

            // List order is the series order inside each channel group; reordering it would point
            // rows at the wrong series.
            _DataKindGraphIdx_Lv = new List<DataKind>();
            _DataKindGraphIdx_Lv.Add(DataKind.Lv);
            _DataKindGraphIdx_Lv.Add(DataKind.Leq);
            _DataKindGraphIdx_Lv.Add(DataKind.Lmax);
            _DataKindGraphIdx_Lv.Add(DataKind.Lmin);

            _DataKindGraphIdx_Leq = new List<DataKind>();
            _DataKindGraphIdx_Leq.Add(DataKind.Leq);
            _DataKindGraphIdx_Leq.Add(DataKind.Lmax);
            _DataKindGraphIdx_Leq.Add(DataKind.Lmin);
            _DataKindGraphIdx_Leq.Add(DataKind.LN1);
            _DataKindGraphIdx_Leq.Add(DataKind.LN2);
            _DataKindGraphIdx_Leq.Add(DataKind.LN3);
            _DataKindGraphIdx_Leq.Add(DataKind.LN4);
            _DataKindGraphIdx_Leq.Add(DataKind.LN5);

        }

        /// <summary>
        /// Destroys the window handle before the base disposal runs, so handle-destroy processing
        /// happens while child objects still exist.
        /// </summary>
        public override void Dispose()
        {
            base.DestroyHandle();
            base.Dispose();
        }

        /// <summary>
        /// Passes straight to the base with no extra work.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Numbers Leq-mode items in eight-entry groups per axis: X, Y and Z first, then the Lva
        /// variants of X, Y and Z. Each group runs eq, max, min, N1 to N5, giving 48 entries from 0
        /// to 47.
        /// </summary>
        public enum VM57LeqGraphData : int
        {
            X_Lveq = 0,
            X_Lvmax = 1,
            X_Lvmin = 2,
            X_LvN1 = 3,
            X_LvN2 = 4,
            X_LvN3 = 5,
            X_LvN4 = 6,
            X_LvN5 = 7,
            Y_Lveq = 8,
            Y_Lvmax = 9,
            Y_Lvmin = 10,
            Y_LvN1 = 11,
            Y_LvN2 = 12,
            Y_LvN3 = 13,
            Y_LvN4 = 14,
            Y_LvN5 = 15,
            Z_Lveq = 16,
            Z_Lvmax = 17,
            Z_Lvmin = 18,
            Z_LvN1 = 19,
            Z_LvN2 = 20,
            Z_LvN3 = 21,
            Z_LvN4 = 22,
            Z_LvN5 = 23,
            X_Lvaeq = 24,
            X_Lvamax = 25,
            X_Lvamin = 26,
            X_LvaN1 = 27,
            X_LvaN2 = 28,
            X_LvaN3 = 29,
            X_LvaN4 = 30,
            X_LvaN5 = 31,
            Y_Lvaeq = 32,
            Y_Lvamax = 33,
            Y_Lvamin = 34,
            Y_LvaN1 = 35,
            Y_LvaN2 = 36,
            Y_LvaN3 = 37,
            Y_LvaN4 = 38,
            Y_LvaN5 = 39,
            Z_Lvaeq = 40,
            Z_Lvamax = 41,
            Z_Lvamin = 42,
            Z_LvaN1 = 43,
            Z_LvaN2 = 44,
            Z_LvaN3 = 45,
            Z_LvaN4 = 46,
            Z_LvaN5 = 47,
        }

        /// <summary>
        /// Numbers Lp-style items in four-entry groups per axis: X, Y and Z, then the Lva variants.
        /// Each group runs base, eq, max, min, giving 24 entries from 0 to 23.
        /// </summary>
        public enum VM57LvGraphData : int
        {
            X_Lv = 0,
            X_Lveq = 1,
            X_Lvmax = 2,
            X_Lvmin = 3,
            Y_Lv = 4,
            Y_Lveq = 5,
            Y_Lvmax = 6,
            Y_Lvmin = 7,
            Z_Lv = 8,
            Z_Lveq = 9,
            Z_Lvmax = 10,
            Z_Lvmin = 11,
            X_Lva = 12,
            X_Lvaeq = 13,
            X_Lvamax = 14,
            X_Lvamin = 15,
            Y_Lva = 16,
            Y_Lvaeq = 17,
            Y_Lvamax = 18,
            Y_Lvamin = 19,
            Z_Lva = 20,
            Z_Lvaeq = 21,
            Z_Lvamax = 22,
            Z_Lvamin = 23,
        }

        /// <summary>
        /// Runs once the control is loaded. It calls SetDateNotation, which indexes _AS60Project,
        /// so the project and graph index must already be assigned.
        /// </summary>
        private void GraphVM_Load(object sender, EventArgs e)
        {
            // Reads the extended list-view style, ORs in LVS_EX_DOUBLEBUFFER and writes it back.
            // Other extended flags are kept. Double buffering stops the cursor list flickering
            // while DrawCursorInfo clears and refills it during drags.
            int lvTemp = NativeMethods.SendMessage(listViewCursor.Handle, LVM_GETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)0);
            lvTemp |= LVS_EX_DOUBLEBUFFER;
            NativeMethods.SendMessage(listViewCursor.Handle, LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)lvTemp);

            // The designer's solid grid is replaced with dotted lines on both main axes.
            tChartGraph.Chart.Axes.Left.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            tChartGraph.Chart.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;

            // A fresh statistics object per control; Calc fills it, and DisplayCalcList, CalcCopy
            // and DrawCalcRange read the last result from it.
            _AnalysisiStatisticsData = new Drameza.ELVERIX.AS60.DataProcess.AnalysisiStatisticsData();
            SetDateNotation();
        }

        /// <summary>
        /// DateTimeRangeCheck swaps, clamps and widens the picker values before SetRangeDateTime
        /// stores them. The event therefore reports the corrected range read back from the project,
        /// not the raw picker values.
        /// </summary>
        private void buttonRangeUpdate_Click(object sender, EventArgs e)
        {
            dateTimePickerRangeChange(dateTimePickerRangeStart, dateTimePickerRangeEnd);
            if (OnOverviewSelectRangeChanged != null)
            { 
                OnOverviewSelectRangeChanged(_GraphIndex, _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate, _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }

        /// <summary>
        /// Raised before the check state changes, so the new state comes from e.NewValue rather
        /// than the row's Checked. It stores the flag in Analysis.CalcItem, then shows or hides the
        /// matching series in every cut-down block.
        /// </summary>
        private void listViewDisp_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            CalcItemsBase item = (CalcItemsBase)((System.Windows.Forms.ListView)sender).Items[e.Index].Tag;

            // Group offset by item kind: Lvx 0, Lvy 9, Lvz 18, Lvax 27, Lvay 36 and Lvaz 45. The
            // channel is needed for the validity check below.
            int graphIdxBlock = 0;
            VibrationChannel chIdx = VibrationChannel.X;
            switch (item.Octave)
            {
                case DataAdditionKind.Lvx:
                    chIdx = VibrationChannel.X;
                    break;
                case DataAdditionKind.Lvy:
                    chIdx = VibrationChannel.Y;
                    graphIdxBlock = 9;
                    break;
                case DataAdditionKind.Lvz:
                    chIdx = VibrationChannel.Z;
                    graphIdxBlock = 18;
                    break;
                case DataAdditionKind.Lvax:
                    chIdx = VibrationChannel.X;
                    graphIdxBlock = 27;
                    break;
                case DataAdditionKind.Lvay:
                    chIdx = VibrationChannel.Y;
                    graphIdxBlock = 36;
                    break;
                case DataAdditionKind.Lvaz:
                    chIdx = VibrationChannel.Z;
                    graphIdxBlock = 45;
                    break;
            }

            // For a channel the data does not hold, nothing is recorded or drawn. CalcItem keeps
            // its old value even though the check box still toggles.
            if (!_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(chIdx))
            {
                return; // VB6版では、エラー表示はなし
            }

            // Adds the kind's position from the list that matches the measurement mode. Example:
            // Leq mode, an Lmax row on Lvz gives 18 + 1 = 19.
            int graphDataIndex = 0;
            if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
            {
                graphDataIndex = _DataKindGraphIdx_Leq.IndexOf(item.Index);
                if (graphDataIndex != -1)
                {
                    graphIdxBlock += graphDataIndex;
                }
            }
            else
            {
                graphDataIndex = _DataKindGraphIdx_Lv.IndexOf(item.Index);
                if (graphDataIndex != -1)
                {
                    graphIdxBlock += graphDataIndex;
                }
            }

            // CalcItem is indexed by row number, the same index DrawCursorInfo counts over.
            _AS60Project[_GraphIndex].Analysis.CalcItem[e.Index] = (e.NewValue == System.Windows.Forms.CheckState.Checked) ? true : false;

            // The same series index is repeated every 54 series, once per cut-down type. Only the
            // copy in the block currently on screen (_VisibleCutDownType) becomes visible, and the
            // others are forced hidden. Example: index 19 in a type whose integer value is 1 is
            // series 73. item.Disp follows the visible block's state.
            foreach (CutDownType cutDownType in Enum.GetValues(typeof(CutDownType)))
            {
                bool visible = _AS60Project[_GraphIndex].Analysis.CalcItem[e.Index] && cutDownType == _VisibleCutDownType;
                tChartGraph.Series[graphIdxBlock + ((int)cutDownType * 54)].Visible = visible;
                if (cutDownType == _VisibleCutDownType)
                {
                    item.Disp = visible;
                }
            }

        }
        /// <summary>
        /// Raised after the check state has changed, so the cursor list and calc list see the new
        /// Checked values. DisplayCalcList and SetVisibleOverUnderMarker can throw, for example
        /// while the chart has not been built yet, and the empty catch drops that.
        /// </summary>
        private void listViewDisp_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            DrawCursorInfo(_CursorPos);

            try
            {
                // 演算一覧表示更新
                DisplayCalcList();
                SetVisibleOverUnderMarker();
            }
            catch
            { }
        }

        /// <summary>
        /// An axis's over and under marker series are shown when any checked row belongs to that
        /// axis, whether Lv or Lva. With no rows checked, all six are hidden.
        /// </summary>
        private void SetVisibleOverUnderMarker()
        {
            bool TimeOverLevelX = false;
            bool TimeOverLevelY = false;
            bool TimeOverLevelZ = false;
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                if (!listViewDisp.Items[i].Checked)
                {
                    continue;
                }
                CalcItemsBase calcItem = (CalcItemsBase)listViewDisp.Items[i].Tag;
                switch (calcItem.Octave)
                {
                    case DataAdditionKind.Lvx:
                    case DataAdditionKind.Lvax:
                        TimeOverLevelX = true;
                        break;
                    case DataAdditionKind.Lvy:
                    case DataAdditionKind.Lvay:
                        TimeOverLevelY = true;
                        break;
                    case DataAdditionKind.Lvz:
                    case DataAdditionKind.Lvaz:
                        TimeOverLevelZ = true;
                        break;
                }
            }
            tChartGraph.Series[AnalysisConstVM57.GraphOverXMarker].Visible = TimeOverLevelX;
            tChartGraph.Series[AnalysisConstVM57.GraphUnderXMarker].Visible = TimeOverLevelX;
            tChartGraph.Series[AnalysisConstVM57.GraphOverYMarker].Visible = TimeOverLevelY;
            tChartGraph.Series[AnalysisConstVM57.GraphUnderYMarker].Visible = TimeOverLevelY;
            tChartGraph.Series[AnalysisConstVM57.GraphOverZMarker].Visible = TimeOverLevelZ;
            tChartGraph.Series[AnalysisConstVM57.GraphUnderZMarker].Visible = TimeOverLevelZ;
        }

        /// <summary>
        /// The right button either opens the command menu or, left of the plotted span, the Y-scale
        /// dialog. The left button starts or adjusts a selection. When this graph is synced but is
        /// not the selected graph, left clicks are ignored, because the selected graph drives the
        /// span.
        /// </summary>
        private void tChartGraph_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Tools[0] is the CursorTool created in InitGraph. Before InitGraph runs, the cast
            // fails outside the try and the exception leaves the handler.
            Steema.TeeChart.Tools.CursorTool c = (Steema.TeeChart.Tools.CursorTool)this.tChartGraph.Tools[0];
            double temp2 = this.tChartGraph.Chart[0].XScreenToValue((int)e.X);

            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // Converts the click's pixel to an OLE date through the first series'
                    // horizontal axis, the same conversion used for drags.
                    System.DateTime temp = System.DateTime.FromOADate(this.tChartGraph.Chart[0].XScreenToValue((int)e.X));
                    // A point at or after ReviewSelectStartDate is inside the plot. A point before
                    // it lies in the left axis area, which opens the scale dialog.
                    if (temp >= _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                    {
                        System.Drawing.Point point = new System.Drawing.Point();
                        point.X = e.X;
                        point.Y = e.Y;
                        contextMenuStripButtonProc.Show(this.tChartGraph.PointToScreen(point));
                        return;
                    }
                    else
                    {
                        // On OK the Y range is reapplied from the project's AnalysisScale, and
                        // OnChangeYScale lets the owner update the other graphs.
                        FormGraphConfigBasic form = new FormGraphConfigBasic();
                        form.YScaleItem = _AS60Project[_GraphIndex].Analysis.AnalysisScale;
                        form.SetAnotherUnit(_AS60Project[_GraphIndex].Data.InformationData.AnotherUnit);
                        if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            ResetGraphYRange();
                            if (OnChangeYScale != null)
                            {
                                OnChangeYScale(this._GraphIndex);
                            }
                        }
                    }
                    // The right button never starts a drag, so the drag flag is cleared in case a
                    // left drag was left open.
                    _MouseDown = false;
                }
                else if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    if (_AS60Project[_GraphIndex].Analysis.Sync)
                    {
                        if (_GraphIndex != _AS60Project.SelectGraphIndex)
                        {
                            return;
                        }
                    }
                    // The clicked time is clamped to the visible span. Example: visible span 10:00
                    // to 10:10 and a click mapping to 09:59 gives 10:00.
                    System.DateTime tempSelectPosition = System.DateTime.FromOADate(this.tChartGraph.Chart[0].XScreenToValue((int)e.X));
                    if (tempSelectPosition < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                    {
                        tempSelectPosition = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
                    }
                    if (tempSelectPosition > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
                    {
                        tempSelectPosition = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
                    }
                    this._MouseDown = true;
                    Steema.TeeChart.Styles.Shape selectionShape = (Steema.TeeChart.Styles.Shape)this.tChartGraph.Chart.Series[AnalysisConstVM57.GraphSelectRange];
                    // The edge test runs against the shape's current extent before it is replaced.
                    // Within 5 pixels inside an edge the user drags that edge; anywhere else a new
                    // span starts.
                    this._DragState = CheckSelectType(selectionShape, e);
                    // Relabels the display rows if the LN settings changed since the last relabel.
                    UpdateListViewDispLN();
                    // A new span starts as a zero-width line at the click. The drag state is set
                    // to Right, so the following mouse moves extend _SelectRangeEnd while the
                    // start stays put.
                    if (this._DragState == GraphSelectType.Ohter)
                    {
                        this._SelectRangeStart = tempSelectPosition;
                        this._SelectRangeEnd = tempSelectPosition;
                        c.XValue = tempSelectPosition.ToOADate();
                        selectionShape.Clear();
                        // The ±1000 values go on the hidden right axis, whose range is fixed at 0
                        // to 100. The shape therefore always spans the full plot height.
                        selectionShape.Add(c.XValue, -1000);
                        selectionShape.Add(c.XValue, 1000);
                        DrawCursorInfo(this._SelectRangeStart);
                        this._DragState = GraphSelectType.Right;
                    }
                    else
                    {
                        // Dragging an edge moves only that field. The other edge keeps its place
                        // even if the two cross, and MouseUp restores the order.
                        if (this._DragState == GraphSelectType.Left)
                        {
                            this._SelectRangeStart = tempSelectPosition;
                        }
                        else
                        {
                            this._SelectRangeEnd = tempSelectPosition;
                        }
                        DrawCursorInfo(tempSelectPosition);
                    }
                    // DrawSelectRange also copies the span into the select pickers.
                    DrawSelectRange();

                    // -- グラフ同期ありの時に他のグラフの詳細情報に敷いて位置を表示
                    if (this._AS60Project[_GraphIndex].Analysis.Sync)
                    {
                        if (OnGraphSelectRangeChanged != null)
                        {
                            // The trailing true and the clicked time tell listeners to show cursor
                            // details at that time.
                            OnGraphSelectRangeChanged(_GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, tempSelectPosition);
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Ends a left drag. The span is put in order, and the selection menu is shown only when
        /// the span has a width. A click with no movement leaves both shape points equal, so no
        /// menu appears.
        /// </summary>
        private void tChartGraph_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    if (_AS60Project == null)
                    {
                        return;
                    }
                    if (_AS60Project[_GraphIndex].Analysis.Sync)
                    {
                        if (_GraphIndex != _AS60Project.SelectGraphIndex)
                        {
                            return;
                        }
                    }
                    this._MouseDown = false;
                    // A leftward drag of the Right edge leaves start after end, so the two are
                    // swapped here. Everything downstream expects start <= end.
                    if (this._SelectRangeStart > this._SelectRangeEnd)
                    {
                        DateTime temp = this._SelectRangeStart;
                        this._SelectRangeStart = this._SelectRangeEnd;
                        this._SelectRangeEnd = temp;
                    }

                    Steema.TeeChart.Styles.Shape selectionShape = (Steema.TeeChart.Styles.Shape)this.tChartGraph.Chart.Series[AnalysisConstVM57.GraphSelectRange];

                    // The shape must hold exactly the two corner points that DrawSelectRange
                    // writes. A zero-width span means nothing was selected.
                    if (selectionShape.XValues.Count != 2)
                    {
                        return;
                    }
                    if (selectionShape.XValues[0] == selectionShape.XValues[1])
                    {
                        return;
                    }
                    Steema.TeeChart.TChart chart = (Steema.TeeChart.TChart)sender;

                    System.Drawing.Point point = new System.Drawing.Point();
                    point.X = e.X;
                    point.Y = e.Y;
                    contextMenuStripGraphSelect.Show((chart).PointToScreen(point));
                }
            }
            catch
            { }
        }

        /// <summary>
        /// With no button held it only changes the mouse cursor over the selection edges. While
        /// dragging it moves the active edge, redraws and broadcasts to synced graphs. The axis
        /// conversions run before the try, so a missing series throws out of the handler.
        /// </summary>
        private void tChartGraph_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Steema.TeeChart.Tools.CursorTool c = (Steema.TeeChart.Tools.CursorTool)this.tChartGraph.Tools[0];
            double tempPositionX = this.tChartGraph.Chart[0].XScreenToValue((int)e.X);
            double yPos = this.tChartGraph.Chart[0].YScreenToValue((int)e.Y);

            try
            {
                if (_AS60Project == null)
                {
                    return;
                }
                // _NoUpdate lets the base suppress all chart interaction during bulk updates.
                if (this._NoUpdate)
                {
                    return;
                }

                // Hover mode.
                if (!_MouseDown)
                {
                    // Returns when the chart does not yet hold the series up to the selection
                    // shape's index, as before InitGraph has run.
                    if (this.tChartGraph.Series.Count < AnalysisConstVM57.GraphSelectRange)
                    {
                        return;
                    }
                    Steema.TeeChart.Styles.Shape selectionShape = (Steema.TeeChart.Styles.Shape)this.tChartGraph.Series[AnalysisConstVM57.GraphSelectRange];

                    // Outside the visible time span or outside the left axis value range, the
                    // cursor saved on MouseEnter is restored.
                    if (tempPositionX < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate() || tempPositionX > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate.ToOADate())
                    {
                        this.tChartGraph.Cursor = _Cursor;
                        return;
                    }
                    if (yPos < this.tChartGraph.Axes.Left.Minimum || yPos > this.tChartGraph.Axes.Left.Maximum)
                    {
                        this.tChartGraph.Cursor = _Cursor;
                        return;
                    }
                    // Only the Left and Right results change the cursor to the split arrow. Over
                    // the body of the span the cursor is left as it is.
                    switch (CheckSelectType(selectionShape, e))
                    {
                        case GraphSelectType.Left:
                        case GraphSelectType.Right:
                            this.tChartGraph.Cursor = System.Windows.Forms.Cursors.VSplit;
                            break;
                    }
                    return;
                }

                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // Only the graph that owns the sync may drag; synced followers get their span
                    // through OnGraphSelectRangeChanged.
                    if (_AS60Project[_GraphIndex].Analysis.Sync)
                    {
                        if (_GraphIndex != _AS60Project.SelectGraphIndex)
                        {
                            return;
                        }
                    }
                    if (this._MouseDown)
                    {
                        try
                        {
                            // Same clamping as MouseDown. Example: dragging past the right end
                            // keeps the edge at ReviewSelectEndDate.
                            System.DateTime tempSelectPosition = System.DateTime.FromOADate(this.tChartGraph.Chart[0].XScreenToValue((int)e.X));

                            if (tempSelectPosition < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                            {
                                tempSelectPosition = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
                            }

                            if (tempSelectPosition > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
                            {
                                tempSelectPosition = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
                            }
                            // The vertical cursor line follows the edge being dragged, and
                            // DrawCursorInfo shows readings at that time.
                            c.XValue = tempSelectPosition.ToOADate();
                            if (this._DragState == GraphSelectType.Left)
                            {
                                this._SelectRangeStart = tempSelectPosition;
                            }
                            else
                            {
                                this._SelectRangeEnd = tempSelectPosition;
                            }
                            DrawSelectRange();
                            DrawCursorInfo(tempSelectPosition);
                            // Refresh repaints at once, so the shape and list keep up during a
                            // drag instead of waiting for queued paint messages.
                            this.Refresh();

                            // -- グラフ同期ありの時に他のグラフの詳細情報に敷いて位置を表示
                            if (this._AS60Project[_GraphIndex].Analysis.Sync)
                            {
                                if (OnGraphSelectRangeChanged != null)
                                {
                                    OnGraphSelectRangeChanged(_GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, tempSelectPosition);
                                }
                            }
                        }
                        catch
                        { }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Pads left-axis labels to 10 characters. In the monospaced font set in the constructor,
        /// the plot's left edge then stays put as the value range changes. Example: "-40" becomes
        /// seven spaces followed by "-40".
        /// </summary>
        private void tChartGraph_GetAxisLabel(object sender, Steema.TeeChart.GetAxisLabelEventArgs e)
        {
            if (_AS60Project == null)
            { return; }
            if (this._NoUpdate)
            { return; }
            if (((Steema.TeeChart.Axis)sender).Equals(this.tChartGraph.Axes.Left))
            {
                e.LabelText = e.LabelText.PadLeft(10);
            }
        }

        /// <summary>
        /// Paints the stored file name left-aligned and the unit right-aligned in the 45-pixel top
        /// margin after each chart draw. With Far alignment, the same coordinates act as the right
        /// end of the unit text.
        /// </summary>
        private void tChartGraph_AfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {
            if (_AS60Project == null)
            {
                return;
            }
            if (this._NoUpdate)
            { return; }
            g.SetTextAlign(System.Drawing.StringAlignment.Near);
            g.TextOut(70, 25, Properties.Resources.GraphOwner_FileName + _AS60Project[_GraphIndex].Data.InformationData.StoreFileName);
            g.SetTextAlign(System.Drawing.StringAlignment.Far);

            string anotherUnitText = _AS60Project[_GraphIndex].Data.InformationData.AnotherUnit;
            // An empty AnotherUnit falls back to "dB".
            if (anotherUnitText == "")
            {
                anotherUnitText = "dB";
            }
            g.TextOut(70, 25, anotherUnitText);
        }


        /// <summary>
        /// Clicks on any series other than the sound marker are ignored. For this graph, a
        /// sound-marker click only shows an information message.
        /// </summary>
        private void tChartGraph_ClickSeries(object sender, Steema.TeeChart.Styles.Series s, int valueIndex, System.Windows.Forms.MouseEventArgs e)
        {
            if (!s.Equals(tChartGraph[AnalysisConstVM57.GraphSoundMarker]))
            {
                return;
            }

            System.Windows.Forms.MessageBox.Show(CommonResource.VibrationWavePlayWarn, CommonResource.InformationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Attached to the cursor tool's Change event in InitGraph; it takes no action.
        /// </summary>
        private void OnCursorChangeEvent(Object sender, Steema.TeeChart.Tools.CursorChangeEventArgs e)
        {
        }

        /// <summary>
        /// The menu item is disabled while the command runs and re-enabled in finally. The Enabled
        /// check at entry therefore drops a second click that arrives during the run.
        /// OnCommandRun(true/false) brackets the work so the owner can block other actions. Any
        /// exception is swallowed by the outer catch.
        /// </summary>
        private void toolStripMenuItemDisable_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.toolStripMenuItemDisable.Enabled) return;

                if (OnCommandRun != null)
                {
                    OnCommandRun(true);
                }

                // The previous cursor is saved and restored in finally, so the wait cursor cannot
                // stay stuck after an exception.
                Cursor tmp = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemDisable.Enabled = false;
                try
                {
                    SelectTimeInvalid();
                }
                finally
                {
                    if (OnCommandRun != null)
                    {
                        OnCommandRun(false);
                    }
                    Cursor.Current = tmp;
                    this.toolStripMenuItemDisable.Enabled = true;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Same guard, busy and restore pattern as the disable command. It clears invalid marking
        /// over the selected span.
        /// </summary>
        private void toolStripMenuItemEnable_Click(object sender, EventArgs e)
        {
            try
            {
                if (!toolStripMenuItemEnable.Enabled) return;

                if (OnCommandRun != null)
                {
                    OnCommandRun(true);
                }

                Cursor tmp = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemEnable.Enabled = false;
                try
                {
                    SelectTimeEnable();
                }
                finally
                {
                    if (OnCommandRun != null)
                    {
                        OnCommandRun(false);
                    }
                    Cursor.Current = tmp;
                    this.toolStripMenuItemEnable.Enabled = true;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Same guard pattern. It makes the selected span the new visible span.
        /// </summary>
        private void toolStripMenuItemZoom_Click(object sender, EventArgs e)
        {
            try
            {
                if (!toolStripMenuItemZoom.Enabled) return;

                if (OnCommandRun != null)
                {
                    OnCommandRun(true);
                }

                Cursor tmp = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemZoom.Enabled = false;
                try
                {
                    SelectTimeZoom();
                }
                finally
                {
                    if (OnCommandRun != null)
                    {
                        OnCommandRun(false);
                    }
                    Cursor.Current = tmp;
                    this.toolStripMenuItemZoom.Enabled = true;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Same guard pattern. It creates a user marker over the selected span.
        /// </summary>
        private void toolStripMenuItemCreateMarker_Click(object sender, EventArgs e)
        {
            try
            {
                if (!toolStripMenuItemCreateMarker.Enabled) return;

                if (OnCommandRun != null)
                {
                    OnCommandRun(true);
                }

                Cursor tmp = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemCreateMarker.Enabled = false;
                try
                {
                    SelectTimeCreateUserMarker();
                }
                finally
                {
                    if (OnCommandRun != null)
                    {
                        OnCommandRun(false);
                    }
                    Cursor.Current = tmp;
                    this.toolStripMenuItemCreateMarker.Enabled = true;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Same guard pattern. It removes user markers over the selected span.
        /// </summary>
        private void toolStripMenuItemDeleteMarker_Click(object sender, EventArgs e)
        {
            try
            {
                if (!toolStripMenuItemDeleteMarker.Enabled) return;

                if (OnCommandRun != null)
                {
                    OnCommandRun(true);
                }

                Cursor tmp = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemDeleteMarker.Enabled = false;
                try
                {
                    SelectTimeDeleteUserMarker();
                }
                finally
                {
                    if (OnCommandRun != null)
                    {
                        OnCommandRun(false);
                    }
                    Cursor.Current = tmp;
                    this.toolStripMenuItemDeleteMarker.Enabled = true;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Runs the statistics calculation over the selection. When HaspInfo reports demo mode, a
        /// message is shown and nothing else runs. The check comes before OnCommandRun, so the
        /// owner is never told a command started.
        /// </summary>
        private void toolStripMenuItemCalc_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.toolStripMenuItemCalc.Enabled) return;
                #region HASPチェック
                if (HaspInfo.Instance().DemoMode)
                {
                    MessageBox.Show(Properties.Resources.FormMain_HaspDemoCalcMsg, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                #endregion

                if (OnCommandRun != null)
                {
                    OnCommandRun(true);
                }

                Cursor tmp = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemCalc.Enabled = false;
                try
                {
                    SelectTimeCalc();
                }
                finally
                {
                    if (OnCommandRun != null)
                    {
                        OnCommandRun(false);
                    }
                    Cursor.Current = tmp;
                    this.toolStripMenuItemCalc.Enabled = true;
                }
            }
            catch
            { }
        }

        private void toolStripMenuItemProcCalcCopy_Click(object sender, EventArgs e)
        {
            #region HASPチェック
            // Common.HaspCheck is called before DemoMode is read, so the flag is refreshed first.
            // In demo mode the copy is refused with a message.
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Properties.Resources.FormMain_HaspDemoErrMsg, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            #endregion
            CalcCopy();
        }

        private void toolStripMenuItemOutput_Click(object sender, EventArgs e)
        {
            #region HASPチェック
            // Same demo-mode gate as the copy command; it then writes the selected span to a file.
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Properties.Resources.FormMain_HaspDemoErrMsg, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            #endregion
            OutputValue();
        }

        /// <summary>
        /// Copies the chart image to the clipboard. The Tag "0" item hides the calc-range shape
        /// during the copy, and the Tag "1" item keeps it. The same handler serves both menus.
        /// </summary>
        private void toolStripMenuItemGraphCapture_Click(object sender, EventArgs e)
        {
            Steema.TeeChart.Styles.Shape validRangeShape = (Steema.TeeChart.Styles.Shape)this.tChartGraph.Chart.Series[AnalysisConstVM57.GraphCalcRange];

            if ((string)((System.Windows.Forms.ToolStripMenuItem)sender).Tag == "0")
            {
                validRangeShape.Visible = false;
            }

            // The export bitmap is sized to the control, so the image matches what is on screen.
            tChartGraph.Export.Image.Bitmap.Width = tChartGraph.Width;
            tChartGraph.Export.Image.Bitmap.Height = tChartGraph.Height;
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // Only the marshalled size of BITMAPFILEHEADER is used. The bytes after the file
            // header form the packed DIB that the Dib clipboard format expects.
            BITMAPFILEHEADER BFH = new BITMAPFILEHEADER();
            this.tChartGraph.Export.Image.Bitmap.Save(ms);

            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
            System.IO.MemoryStream ms2 = new System.IO.MemoryStream();
            byte[] buffer = ms.GetBuffer();
            // GetBuffer returns the stream's underlying array, which can be longer than the data.
            // The count is therefore taken from ms.Length, not the array length.
            ms2.Write(buffer, System.Runtime.InteropServices.Marshal.SizeOf(BFH), (int)ms.Length - System.Runtime.InteropServices.Marshal.SizeOf(BFH));
            System.Windows.Forms.DataObject dataObject = new System.Windows.Forms.DataObject();
            dataObject.SetData(System.Windows.Forms.DataFormats.Bitmap, img);
            dataObject.SetData(System.Windows.Forms.DataFormats.Dib, ms2);
            // Passing true leaves the data on the clipboard after the application exits. Readers
            // can take either the Bitmap or the Dib format.
            System.Windows.Forms.Clipboard.SetDataObject(dataObject, true);

            if ((string)((System.Windows.Forms.ToolStripMenuItem)sender).Tag == "0")
            {
                validRangeShape.Visible = true;
            }
        }

        /// <summary>
        /// Every span command needs a non-zero width, so a bare cursor position disables all of
        /// them. The calc-copy item is hidden from this menu in every case.
        /// </summary>
        private void contextMenuStripButtonProc_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            toolStripMenuItemProcCalc.Enabled = (_SelectRangeStart != _SelectRangeEnd) ? true : false;
            toolStripMenuItemProcCreateMarker.Enabled = (_SelectRangeStart != _SelectRangeEnd) ? true : false;
            toolStripMenuItemProcDeleteMarker.Enabled = (_SelectRangeStart != _SelectRangeEnd) ? true : false;
            toolStripMenuItemProcDisable.Enabled = (_SelectRangeStart != _SelectRangeEnd) ? true : false;
            toolStripMenuItemProcEnable.Enabled = (_SelectRangeStart != _SelectRangeEnd) ? true : false;
            toolStripMenuItemProcOutputData.Enabled = (_SelectRangeStart != _SelectRangeEnd) ? true : false;
            toolStripMenuItemProcZoom.Enabled = (_SelectRangeStart != _SelectRangeEnd) ? true : false;
            toolStripMenuItemProcCalcCopy.Visible = false;
        }

        /// <summary>
        /// Applies a span typed into the select pickers. Reversed values are swapped and each end
        /// is clamped into the visible span. Example: visible span 10:00 to 10:10 and typed 10:12
        /// then 10:05 become 10:05 to 10:10.
        /// </summary>
        private void buttonSelectRangeUpdate_Click(object sender, EventArgs e)
        {
            DateTime dt1 = dateTimePickerSelectStart.Value;
            DateTime dt2 = dateTimePickerSelectEnd.Value;
            DateTime tmp;
            if (dt1 > dt2)
            {
                tmp = dt1;
                dt1 = dt2;
                dt2 = tmp;
            }
            if (dt1 < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
            {
                dt1 = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            }
            if (dt2 > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
            {
                dt2 = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
            }
            this.SetSelectRange(dt1, dt2);

            // -- グラフ同期ありの時に他のグラフの詳細情報に敷いて位置を表示
            if (this._AS60Project[_GraphIndex].Analysis.Sync)
            {
                if (OnGraphSelectRangeChanged != null)
                {
                    // The false flag means no cursor detail is attached. The end time is passed in
                    // the cursor slot only to fill the argument.
                    OnGraphSelectRangeChanged(_GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, false, this._SelectRangeEnd);
                }
            }

            Steema.TeeChart.Styles.Shape selectionShape = (Steema.TeeChart.Styles.Shape)this.tChartGraph.Chart.Series[AnalysisConstVM57.GraphSelectRange];
            // The command menu is offered only for a span with width, placed below the update
            // button.
            if (selectionShape.XValues.Count != 2)
            {
                return;
            }
            if (selectionShape.XValues[0] == selectionShape.XValues[1])
            {
                return;
            }
            System.Drawing.Point point = new System.Drawing.Point();
            point.X = buttonSelectRangeUpdate.Left;
            point.Y = buttonSelectRangeUpdate.Top + buttonSelectRangeUpdate.Height;
            contextMenuStripGraphSelect.Show((this.tChartGraph).PointToScreen(point));
        }

        /// <summary>
        /// For the selected graph the box is forced back to checked and every control stays
        /// enabled; that graph is the sync source. Setting Checked here re-enters the handler once
        /// when the value changes, and the second pass takes the same branch.
        /// </summary>
        private void checkBoxSync_CheckedChanged(object sender, EventArgs e)
        {
            if (this._GraphIndex == this._AS60Project.SelectGraphIndex)
            {
                checkBoxSync.Checked = true;

                Steema.TeeChart.Tools.CursorTool c = (Steema.TeeChart.Tools.CursorTool)this.tChartGraph.Tools[0];
                c.Active = true;
                this.buttonRangeUpdate.Enabled = true;
                this.comboBoxLength.Enabled = true;
                this.buttonSelectStartBack.Enabled = true;
                this.buttonSelectStartNext.Enabled = true;
                this.buttonSelectEndBack.Enabled = true;
                this.buttonSelectEndNext.Enabled = true;
                this.buttonSelectRangeUpdate.Enabled = true;
                this.buttonCursorPrev.Enabled = true;
                this.buttonCursorNext.Enabled = true;

                if (this.OnGraphSyncChanged != null)
                {
                    this.OnGraphSyncChanged(this._AS60Project[this._GraphIndex].Analysis.Sync);
                }
            }
            else
            {
                // For any other graph the box sets Analysis.Sync. Syncing disables the local
                // range, step and cursor controls and the cursor tool, because the source graph
                // drives them.
                _AS60Project[_GraphIndex].Analysis.Sync = checkBoxSync.Checked;

                Steema.TeeChart.Tools.CursorTool c = (Steema.TeeChart.Tools.CursorTool)this.tChartGraph.Tools[0];
                c.Active = !_AS60Project[_GraphIndex].Analysis.Sync;
                this.buttonRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                this.comboBoxLength.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                this.buttonSelectStartBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                this.buttonSelectStartNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                this.buttonSelectEndBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                this.buttonSelectEndNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                this.buttonSelectRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                this.buttonCursorPrev.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                this.buttonCursorNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;

                if (_AS60Project[_GraphIndex].Analysis.Sync)
                {
                    // When syncing starts, this graph copies the source graph's visible span. It
                    // then asks the owner for the source's selection and cursor position and
                    // applies them.
                    this.SetRangeDateTime(this._AS60Project[this._AS60Project.SelectGraphIndex].Analysis.ReviewSelectStartDate, this._AS60Project[this._AS60Project.SelectGraphIndex].Analysis.ReviewSelectEndDate);
                    if (this.OnGraphSyncOwnerSelectRange != null)
                    {
                        DateTime cursorPosition;
                        // The owner writes the span straight into the selection fields through the
                        // ref parameters. SetSelectRange then repaints the fields' new values.
                        this.OnGraphSyncOwnerSelectRange(ref this._SelectRangeStart, ref this._SelectRangeEnd, out cursorPosition);
                        SetSelectRange(this._SelectRangeStart, this._SelectRangeEnd);
                        this.DrawCursorInfo(cursorPosition);
                    }
                }
            }
            // Lets the owner record that the project changed.
            if (OnProjectAction != null)
            {
                OnProjectAction();
            }
        }

        /// <summary>
        /// After a resize the chart is repainted, so its new pixel geometry is known before the
        /// graph proc resizes its bars to it.
        /// </summary>
        private void tChartGraph_Resize(object sender, EventArgs e)
        {
            if (_AS60Project == null)
            {
                return;
            }
            if (this._NoUpdate)
            { return; }
            this.tChartGraph.Refresh();
            SelectGraphProc().ResetGanttSize(tChartGraph);
        }

        /// <summary>
        /// The header keeps the system look. Only the value cells are custom-drawn.
        /// </summary>
        private void listViewCursor_DrawColumnHeader(object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Column 0 is drawn by the system. The value column is drawn right-aligned with highlight
        /// colours when the row is selected, so numbers line up on their last digit.
        /// </summary>
        private void listViewCursor_DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e)
        {
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
            }
            else
            {
                System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();
                stringFormat.Alignment = System.Drawing.StringAlignment.Far;
                System.Drawing.Brush textBrush;
                if ((e.ItemState & System.Windows.Forms.ListViewItemStates.Selected) == System.Windows.Forms.ListViewItemStates.Selected)
                {
                    e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, e.Bounds);
                    textBrush = System.Drawing.SystemBrushes.HighlightText;
                }
                else
                {
                    textBrush = System.Drawing.SystemBrushes.WindowText;
                }
                e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, textBrush, e.Bounds, stringFormat);
            }
        }

        private void listViewCalc_DrawColumnHeader(object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Same right-aligned value drawing as the cursor list.
        /// </summary>
        private void listViewCalc_DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e)
        {
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
            }
            else
            {
                System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();
                stringFormat.Alignment = System.Drawing.StringAlignment.Far;
                System.Drawing.Brush textBrush;
                if ((e.ItemState & System.Windows.Forms.ListViewItemStates.Selected) == System.Windows.Forms.ListViewItemStates.Selected)
                {
                    e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, e.Bounds);
                    textBrush = System.Drawing.SystemBrushes.HighlightText;
                }
                else
                {
                    textBrush = System.Drawing.SystemBrushes.WindowText;
                }
                e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, textBrush, e.Bounds, stringFormat);
            }
        }

        private void listViewDisp_DrawColumnHeader(object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Column 0, including the check box, is drawn by the system. Column 1 shows a 2-pixel
        /// colour line for the item instead of text.
        /// </summary>
        private void listViewDisp_DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e)
        {
            if (e.ColumnIndex != 1)
            {
                e.DrawDefault = true;
            }
            else
            {
                System.Drawing.Rectangle rect;
                CalcItemsBase item = (CalcItemsBase)((System.Windows.Forms.ListView)sender).Items[e.ItemIndex].Tag;
                System.Drawing.Rectangle temp = e.Bounds;
                // The line is centred vertically: Example: a 17-pixel cell gives top + 7, so the
                // line covers rows 7 and 8 of the cell.
                rect = new System.Drawing.Rectangle(temp.Left, e.Bounds.Top + ((e.Bounds.Height / 2) - 1), e.Bounds.Width, 2);
                // The colour comes from the configured gradation set, looked up by the item's kind
                // and its Octave.
                System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(
                    AS60Config.Instance().AnalysisConfig.
                    VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].
                    GetColor(item.Index, item.Octave));
                e.Graphics.FillRectangle(brush, rect);
            }
        }

        /// <summary>
        /// Same demo-mode gate as the menu copy command. It copies the last calculation result as
        /// text.
        /// </summary>
        private void buttonCopyCalc_Click(object sender, EventArgs e)
        {
            #region HASPチェック
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Properties.Resources.FormMain_HaspDemoErrMsg, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            #endregion
            CalcCopy();
        }

        private void tabControlGraphInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #region Base処理

        /// <summary>
        /// Applied when the graph index is set. The stored visible span is corrected with
        /// DateTimeRangeCheck (ordered, clamped, minimum length) and written back. The graph name
        /// label is then refreshed.
        /// </summary>
        protected override void SetGraphIndex()
        {
            if (_AS60Project == null)
            {
                return;
            }
            DateTime startPos = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            DateTime endPos = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
            DateTimeRangeCheck(ref startPos, ref endPos);

            _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = startPos;
            _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = endPos;

            labelGraphNo.Text = StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex);
        }

        public override void InitGraph()
        {
            // 更新抑止
            SendMessage(this.tChartGraph.Handle, WM_SETREDRAW, Win32False, 0);

            // Redraw is switched off with WM_SETREDRAW above and on again at the end. The many
            // series and tools built in between therefore cause a single repaint. The proc for the
            // measurement mode creates the data series first.
            SelectGraphProc().InitGraph(tChartGraph, _AS60Project, _GraphIndex);
            // Created after the data series, this becomes Tools[0], the index every handler uses
            // to find the cursor. It is bound to series 0 for its axis conversion.
            Steema.TeeChart.Tools.CursorTool c = new Steema.TeeChart.Tools.CursorTool(this.tChartGraph.Chart);
            c.Series = this.tChartGraph.Series[0];
            c.Style = Steema.TeeChart.Tools.CursorToolStyles.Vertical;
            c.Pen.Color = ColorInfo.Instance().CursorColor;
            c.Pen.Width = 1;

            // The cursor starts at the left edge of the visible span.
            c.XValue = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            c.Change += new Steema.TeeChart.Tools.CursorChangeEventHandler(this.OnCursorChangeEvent);

            // The selection rectangle is appended after the proc's series. Its position must equal
            // AnalysisConstVM57.GraphSelectRange, which all later lookups use. It is drawn against
            // the hidden right axis so the ±1000 corners fill the height.
            Steema.TeeChart.Styles.Shape selectionShape = new Steema.TeeChart.Styles.Shape(tChartGraph.Chart);
            selectionShape.Style = Steema.TeeChart.Styles.ShapeStyles.Rectangle;
            selectionShape.Color = ColorInfo.Instance().GraphSelectColor;
            selectionShape.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
            selectionShape.Add(c.XValue, -1000);
            selectionShape.Add(c.XValue, 1000);

            // Data, over/under markers, user markers, invalid areas and sound markers are drawn in
            // this order.
            SelectGraphProc().DrawGraph(tChartGraph, _AS60Project, _GraphIndex);
            SelectGraphProc().DrawOverUnderMarker(tChartGraph, _AS60Project, _GraphIndex);
            SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);
            SelectGraphProc().DrawSoundMarker(tChartGraph, _AS60Project, _GraphIndex);

            // Setup order matters. SetCtrlRange picks the cut-down block, which the display
            // settings affect. ClearCursor must run before SetCtrlSelectRange, which reads the
            // selection fields that ClearCursor resets.
            InitDisplaySettings();
            InitHeader();
            SetCtrlRange();
            ClearCursor();
            SetCtrlSelectRange();
            ResetGraphYRange();

            SetListViewSize();

            // DrawCursorInfo fills the cursor list for the start position.
            DrawCursorInfo(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);

            SetVisibleOverUnderMarker();

            // Without a Z channel, the button that shows only Z rows is disabled.
            if (!_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z))
            {
                this.buttonDispZ.Enabled = false;
            }

            // Both LN snapshots start from the current configuration. UpdateListViewDispLN and the
            // calc list later compare against their own copy.
            AS60Config.Instance().CommonConfig.LN.CopyTo(_CursorLN);
            AS60Config.Instance().CommonConfig.LN.CopyTo(_CalcLN);

            // 更新有効
            SendMessage(this.tChartGraph.Handle, WM_SETREDRAW, Win32True, 0);
            // Refresh forces the repaint once drawing is allowed again.
            this.tChartGraph.Refresh();
        }

        /// <summary>
        /// The length combo box is always cleared by this overload.
        /// </summary>
        public override void SetRangeDateTime(DateTime Start, DateTime End)
        {
            SetRangeDateTime(Start, End, true);
        }

        /// <summary>
        /// Stores a new visible span and rebuilds everything that depends on it. SetCtrlRange sets
        /// the pickers and axis and reselects the cut-down block. The selection then collapses to
        /// the new start.
        /// </summary>
        public override void SetRangeDateTime(DateTime Start, DateTime End, bool ClearLengthComboBox)
        {
            _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = Start;
            _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = End;
            SetCtrlRange();
            UpdateListViewDispLN();
            ClearCursor();
            SetCtrlSelectRange();
            // Clearing SelectedIndex raises SelectedIndexChanged, which returns at once on -1. The
            // length handler passes false here, so its own choice stays visible.
            if (ClearLengthComboBox)
            {
                comboBoxLength.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Rebuilds the controls from the span already stored in the project, for example after
        /// another graph changed it. The selection is reset.
        /// </summary>
        public override void UpdateRangeDateTime()
        {
            SetCtrlRange();
            UpdateListViewDispLN();
            ClearCursor();
            SetCtrlSelectRange();
        }


        /// <summary>
        /// Sets the selection from outside or from the step buttons. The pickers are written first
        /// and the cursor moves to the start. start &lt;= end is expected; nothing here swaps them.
        /// </summary>
        public override void SetSelectRange(DateTime start, DateTime end)
        {
            this.dateTimePickerSelectStart.Value = start;
            this.dateTimePickerSelectEnd.Value = end;
            this._SelectRangeStart = start;
            this._SelectRangeEnd = end;
            SetCursorPos(_SelectRangeStart);
            DrawSelectRange();
            UpdateListViewDispLN();
            DrawCursorInfo(_SelectRangeStart);
        }
        private void SetCursorPos(DateTime cursorPos)
        {
            Steema.TeeChart.Tools.CursorTool c = (Steema.TeeChart.Tools.CursorTool)this.tChartGraph.Tools[0];
            c.XValue = cursorPos.ToOADate();
        }

        /// <summary>
        /// The proc applies the project's stored Y scale to the left axis.
        /// </summary>
        public override void ResetGraphYRange()
        {
            SelectGraphProc().SetAxisY(this.tChartGraph, this._AS60Project, this._GraphIndex);
        }

        /// <summary>
        /// A visible span under one whole day (TimeSpan.Days == 0) shows only time of day on the
        /// axis. Longer spans prefix the configured date notation. Example: 23 h 59 m gives Days 0,
        /// so HH:mm:ss.fff.
        /// </summary>
        public override void SetDateNotation()
        {
            if ((_AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate - _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate).Days == 0)
            {
                tChartGraph.Axes.Bottom.Labels.DateTimeFormat = "HH:mm:ss.fff";
            }
            else
            {
                tChartGraph.Axes.Bottom.Labels.DateTimeFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss.fff";
            }

            // The pickers always show date and time to the second, whatever the span.
            dateTimePickerRangeStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            dateTimePickerRangeEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            dateTimePickerSelectStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            dateTimePickerSelectEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
        }

        /// <summary>
        /// Renders the whole control, not only the chart, through the base clipboard helper.
        /// </summary>
        public override void ImageToClipboard()
        {
            this.SetGraphicClipboard(this.CreateGraphics(), this.ClientRectangle.Width, this.ClientRectangle.Height);
        }

        /// <summary>
        /// Marks (true) or clears (false) invalid data over the selection. It redraws the invalid
        /// areas and notifies the owner of the project change and of the invalid state of this
        /// graph.
        /// </summary>
        public override void InvalidAreaControl(bool value)
        {
            // 大きさ逆転チェック
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                DateTime temp = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = temp;
            }

            // The selection is put in order first because the project call takes it as start and
            // end.
            _AS60Project.InvalidArea(this._GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, value);
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);
            if (OnProjectAction != null)
            {
                OnProjectAction();
            }

            if (this.OnInvalidChanged != null)
            {
                this.OnInvalidChanged(this._GraphIndex);
            }
        }

        public override void DrawInvalidArea()
        {
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project,_GraphIndex);
        }

        /// <summary>
        /// Adds (true) or removes (false) a user marker over the ordered selection, then redraws
        /// only the marker series.
        /// </summary>
        public override void UserMarkerControl(bool value)
        {
            // 大きさ逆転チェック
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                DateTime temp = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = temp;
            }

            _AS60Project.UserMarkerArea(_GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, value);
            SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);
            if (OnProjectAction != null)
            {
                OnProjectAction();
            }
        }

        public override void DrawMarker()
        {
            SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);
        }

        /// <summary>
        /// Converts every marker of this graph through the project. Invalid areas are then redrawn,
        /// so the conversion is seen as a change in invalid marking.
        /// </summary>
        public override void ChangeMarkerAll()
        {
            _AS60Project.MarkerConvert(_GraphIndex);
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);
            if (OnProjectAction != null)
            {
                OnProjectAction();
            }

            if (this.OnInvalidChanged != null)
            {
                this.OnInvalidChanged(this._GraphIndex);
            }
        }

        /// <summary>
        /// Same as ChangeMarkerAll, limited to markers matching dSup.
        /// </summary>
        public override void ChangeMarker(DataSup dSup)
        {
            _AS60Project.MarkerConvert(_GraphIndex, dSup);
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);
            if (OnProjectAction != null)
            {
                OnProjectAction();
            }

            if (this.OnInvalidChanged != null)
            {
                this.OnInvalidChanged(this._GraphIndex);
            }
        }

        /// <summary>演算を実行します</summary>
        public override void Calc()
        {
            // Calculation runs against the stored data file for the ordered selection. Errors of
            // kind CalcError or Cancel show a message and return before the result is marked
            // ready. Any other TallyError leaves the catch and continues to the display steps.
            DateTime startDateTime;
            DateTime endDateTime;
            string storeFileName;

            // -- 演算開始・終了位置の取得
            if (this._SelectRangeStart > this._SelectRangeEnd)
            {
                DateTime temp = this._SelectRangeStart;
                this._SelectRangeStart = this._SelectRangeEnd;
                this._SelectRangeEnd = temp;
            }
            // The path is the project folder joined with the graph's store file name, read through
            // the AS60Project property.
            storeFileName = AS60Project.CurrentFolderName + AS60Project[_GraphIndex].CurrentStoreDataFileName;
            startDateTime = this._SelectRangeStart;
            endDateTime = this._SelectRangeEnd;

            Cursor tmp = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                RangeCalcProgressDialogShow();
                try
                {
                    // The progress handler is attached to the shared statistics object before
                    // Execute, so progress events from the run reach the dialog.
                    this._AnalysisiStatisticsData.TallyEvent += new Drameza.ELVERIX.AS60.DataProcess.TallyStatisticsData.TallyEventHandler(DoRangeCalcEventHandler);
                    // Measurement information and report settings are copied in, so the
                    // calculation uses this graph's channels and options.
                    this._AnalysisiStatisticsData.InformationData.Assign(this.AS60Project[this._GraphIndex].Data.InformationData);
                    this._AnalysisiStatisticsData.ReportDisplay.Assign(this.AS60Project[this._GraphIndex].Report.ReportDisplay);
                    this._AnalysisiStatisticsData.Execute(startDateTime, endDateTime, storeFileName);
                }
                catch (TallyDataException exc)
                {
                    if (exc.TallyException == TallyError.CalcError)
                    {
                        MessageBox.Show(Properties.Resources.LpCalcError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (exc.TallyException == TallyError.Cancel)
                    {
                        MessageBox.Show(CommonResource.StoreCancel, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            finally
            {
                // The dialog is closed and the cursor restored on every path, including the early
                // returns in the catch.
                RangeCalcProgressDialogClose();
                Cursor.Current = tmp;
            }


            // _CalcAlready gates DisplayCalcList and CalcCopy. _CalcLN is refreshed so the result
            // labels use the LN settings of this run.
            this._CalcAlready = true;
            AS60Config.Instance().CommonConfig.LN.CopyTo(_CalcLN);
            DisplayCalcList();
            // The Calc tab is brought to the front, and the calculated span is drawn on the chart.
            this.tabControlGraphInfo.SelectTab(tabPageCalc);
            DrawCalcRange();
        }

        /// <summary>
        /// Adds one row per value that the statistics return for a channel and item group; a
        /// channel the data lacks adds none. Labels use the _CalcLN snapshot, so they match this
        /// run even if LN settings change later.
        /// </summary>
        private void DisplayCalcListCommon(VibrationChannel ch, DataAdditionKind dak)
        {
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                foreach (AS60ConversionItems calcitem in _AnalysisiStatisticsData[0].VM55_57Data(_AS60Project[_GraphIndex].Data.InformationData, ch, dak))
                {
                    System.Windows.Forms.ListViewItem lItem = listViewCalc.Items.Add(StringAdapter.VibrationToStr(calcitem.Index, calcitem.Octave, _CalcLN));
                    lItem.SubItems.Add(SelectGraphProc().CalcValueToString(calcitem.Value));
                }
            }
        }

        /// <summary>
        /// Rebuilds the calc list from the last result. It does nothing until a calculation has
        /// run. Rows for the six item groups come first, then a blank row, then the start and end
        /// date and time and the invalid flag.
        /// </summary>
        private void DisplayCalcList()
        {
            if (!_CalcAlready)
            {
                return;
            }
            listViewCalc.Items.Clear();
            DisplayCalcListCommon(VibrationChannel.X, DataAdditionKind.Lvx);
            DisplayCalcListCommon(VibrationChannel.Y, DataAdditionKind.Lvy);
            DisplayCalcListCommon(VibrationChannel.Z, DataAdditionKind.Lvz);
            DisplayCalcListCommon(VibrationChannel.X, DataAdditionKind.Lvax);
            DisplayCalcListCommon(VibrationChannel.Y, DataAdditionKind.Lvay);
            DisplayCalcListCommon(VibrationChannel.Z, DataAdditionKind.Lvaz);


            // This empty row separates the readings from the summary rows.
            System.Windows.Forms.ListViewItem lvItem = listViewCalc.Items.Add("");
            lvItem = listViewCalc.Items.Add(Properties.Resources.GraphOwner_CalcStartDate);
            lvItem.SubItems.Add(StringAdapter.DateToString(_AnalysisiStatisticsData.SelectStartDate));
            lvItem = listViewCalc.Items.Add(Properties.Resources.GraphOwner_CalcStartTime);
            lvItem.SubItems.Add(StringAdapter.LongTimeToStringHHMMSSFFF(_AnalysisiStatisticsData.SelectStartDate));
            lvItem = listViewCalc.Items.Add(Properties.Resources.GraphOwner_CalcEndDate);
            lvItem.SubItems.Add(StringAdapter.DateToString(_AnalysisiStatisticsData.SelectEndDate));
            lvItem = listViewCalc.Items.Add(Properties.Resources.GraphOwner_CalcEndTime);
            lvItem.SubItems.Add(StringAdapter.LongTimeToStringHHMMSSFFF(_AnalysisiStatisticsData.SelectEndDate));
            lvItem = listViewCalc.Items.Add(Properties.Resources.GraphOwner_Invalid);
            string tempOption = Properties.Resources.GraphOwner_OFF;
            // Only the first result entry's flags are read here, as everywhere else for this
            // result.
            if (this._AnalysisiStatisticsData[0].InvalidData)
            {
                tempOption = Properties.Resources.GraphOwner_ON;
            }
            lvItem.SubItems.Add(tempOption);

            // Over and under rows appear for an axis only if the data has that channel and at
            // least one of its rows is checked in listViewDisp. Unchecking all X rows therefore
            // removes the X lines from the list.
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.X) && CheckDisplayCh(VibrationChannel.X))
            {
                lvItem = listViewCalc.Items.Add("X " + Properties.Resources.GraphOwner_CalcOver);
                tempOption = Properties.Resources.GraphOwner_OFF;
                if (this._AnalysisiStatisticsData[0].OverVibrationCalcData(VibrationChannel.X))
                {
                    tempOption = Properties.Resources.GraphOwner_ON;
                }
                lvItem.SubItems.Add(tempOption);
                lvItem = listViewCalc.Items.Add("X " + Properties.Resources.GraphOwner_CalcUnder);
                tempOption = Properties.Resources.GraphOwner_OFF;
                if (this._AnalysisiStatisticsData[0].UnderVibrationCalcData(VibrationChannel.X))
                {
                    tempOption = Properties.Resources.GraphOwner_ON;
                }
                lvItem.SubItems.Add(tempOption);
            }
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.Y) && CheckDisplayCh(VibrationChannel.Y))
            {
                lvItem = listViewCalc.Items.Add("Y " + Properties.Resources.GraphOwner_CalcOver);
                tempOption = Properties.Resources.GraphOwner_OFF;
                if (this._AnalysisiStatisticsData[0].OverVibrationCalcData(VibrationChannel.Y))
                {
                    tempOption = Properties.Resources.GraphOwner_ON;
                }
                lvItem.SubItems.Add(tempOption);
                lvItem = listViewCalc.Items.Add("Y " + Properties.Resources.GraphOwner_CalcUnder);
                tempOption = Properties.Resources.GraphOwner_OFF;
                if (this._AnalysisiStatisticsData[0].UnderVibrationCalcData(VibrationChannel.Y))
                {
                    tempOption = Properties.Resources.GraphOwner_ON;
                }
                lvItem.SubItems.Add(tempOption);
            }
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z) && CheckDisplayCh(VibrationChannel.Z))
            {
                lvItem = listViewCalc.Items.Add("Z " + Properties.Resources.GraphOwner_CalcOver);
                tempOption = Properties.Resources.GraphOwner_OFF;
                if (this._AnalysisiStatisticsData[0].OverVibrationCalcData(VibrationChannel.Z))
                {
                    tempOption = Properties.Resources.GraphOwner_ON;
                }
                lvItem.SubItems.Add(tempOption);
                lvItem = listViewCalc.Items.Add("Z " + Properties.Resources.GraphOwner_CalcUnder);
                tempOption = Properties.Resources.GraphOwner_OFF;
                if (this._AnalysisiStatisticsData[0].UnderVibrationCalcData(VibrationChannel.Z))
                {
                    tempOption = Properties.Resources.GraphOwner_ON;
                }
                lvItem.SubItems.Add(tempOption);
            }
        }

        /// <summary>
        /// Collapses the selection to a single time. The cursor tool and the zero-width shape go
        /// there, then the shape, the LN labels and the readings are refreshed.
        /// </summary>
        public override void SetCursor(DateTime CursorPos)
        {
            this._SelectRangeStart = CursorPos;
            this._SelectRangeEnd = CursorPos;

            Steema.TeeChart.Tools.CursorTool c = (Steema.TeeChart.Tools.CursorTool)this.tChartGraph.Tools[0];
            c.XValue = CursorPos.ToOADate();

            Steema.TeeChart.Styles.Shape selectionShape = (Steema.TeeChart.Styles.Shape)this.tChartGraph.Chart.Series[AnalysisConstVM57.GraphSelectRange];
            selectionShape.Clear();
            selectionShape.Add(c.XValue, -1000);
            selectionShape.Add(c.XValue, 1000);

            DrawSelectRange();
            UpdateListViewDispLN();
            DrawCursorInfo(CursorPos);
        }

        /// <summary>
        /// Sets the enabled state of the controls from the sync flags. The selected graph keeps
        /// everything enabled. Other graphs lose their range and cursor controls while synced.
        /// </summary>
        public override void SetSyncControlEnabled()
        {
            checkBoxSync.Checked = _AS60Project[_GraphIndex].Analysis.Sync;
            if (this._GraphIndex == this._AS60Project.SelectGraphIndex)
            {
                checkBoxSync.Enabled = true;

                buttonRangeUpdate.Enabled = true;
                comboBoxLength.Enabled = true;
                buttonSelectStartBack.Enabled = true;
                buttonSelectStartNext.Enabled = true;
                buttonSelectEndBack.Enabled = true;
                buttonSelectEndNext.Enabled = true;
                buttonSelectRangeUpdate.Enabled = true;
                buttonCursorPrev.Enabled = true;
                buttonCursorNext.Enabled = true;
            }
            else
            {
                buttonRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                comboBoxLength.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectStartBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectStartNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectEndBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectEndNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonCursorPrev.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonCursorNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;

                // The sync box on another graph can be used only while the selected graph is
                // syncing. Without a source there is nothing to follow.
                if (this._AS60Project[_AS60Project.SelectGraphIndex].Analysis.Sync)
                {
                    checkBoxSync.Enabled = true;
                }
                else
                {
                    checkBoxSync.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Large mode widens the right panel to 300 pixels, uses 12 pt fonts and 120/140-pixel
        /// columns. Otherwise the panel is 200 pixels with 8 pt fonts and 80/80 columns. A new Font
        /// object is made each call.
        /// </summary>
        public override void SetListViewSize()
        {
            if (AS60Config.Instance().AnalysisConfig.LargeMode == LargeMode.Large)
            {
                panelRight.Width = 300;

                listViewCursor.Font = new System.Drawing.Font(listViewCursor.Font.Name, 12);
                listViewCursor.Columns[0].Width = 120;
                listViewCursor.Columns[1].Width = 140;
                listViewCalc.Font = new System.Drawing.Font(listViewCalc.Font.Name, 12);
                listViewCalc.Columns[0].Width = 120;
                listViewCalc.Columns[1].Width = 140;
                listViewDisp.Font = new System.Drawing.Font(listViewDisp.Font.Name, 12);
                listViewDisp.Columns[0].Width = 120;
                listViewDisp.Columns[1].Width = 140;
            }
            else
            {
                panelRight.Width = 200;

                listViewCursor.Font = new System.Drawing.Font(listViewCursor.Font.Name, 8);
                listViewCursor.Columns[0].Width = 80;
                listViewCursor.Columns[1].Width = 80;
                listViewCalc.Font = new System.Drawing.Font(listViewCalc.Font.Name, 8);
                listViewCalc.Columns[0].Width = 80;
                listViewCalc.Columns[1].Width = 80;
                listViewDisp.Font = new System.Drawing.Font(listViewDisp.Font.Name, 8);
                listViewDisp.Columns[0].Width = 80;
                listViewDisp.Columns[1].Width = 80;
            }
        }

        /// <summary>
        /// Marks this graph as the sync source when value is true, with a bold blue title, the
        /// source caption and an active cursor. When false it restores the normal caption without
        /// changing the cursor tool.
        /// </summary>
        public override void SetTitleFont(bool value)
        {
            _AS60Project[_GraphIndex].Analysis.Sync = value;
            // Setting Checked to a different value raises checkBoxSync_CheckedChanged, which then
            // updates control states.
            this.checkBoxSync.Checked = value;
            Steema.TeeChart.Tools.CursorTool c = (Steema.TeeChart.Tools.CursorTool)this.tChartGraph.Tools[0];
            if (value)
            {
                this.labelGraphNo.Font = new System.Drawing.Font(labelGraphNo.Font.Name, 10, System.Drawing.FontStyle.Bold);
                this.labelGraphNo.ForeColor = System.Drawing.Color.Blue;
                this.checkBoxSync.Text = Properties.Resources.GraphOwner_SyncSource;
                c.Active = true;
            }
            else
            {
                this.labelGraphNo.Font = new System.Drawing.Font(labelGraphNo.Font.Name, 8);
                this.labelGraphNo.ForeColor = System.Drawing.Color.Black;
                this.checkBoxSync.Text = Properties.Resources.GraphOwner_Sync;
            }
        }

        /// <summary>
        /// Adds a list row for each cursor item matching one kind and group, for a channel the data
        /// holds. Items whose display row is unchecked get a "#" prefix. When exactly one item is
        /// displayed, each value is also plotted as a point on the cursor symbol line. The Lvi
        /// argument is only a local slot; the caller's variable is not updated.
        /// </summary>
        protected void AddCursorListView(Steema.TeeChart.Styles.Line Lines, System.Windows.Forms.ListViewItem Lvi,System.DateTime cursorPos, int DispCount, AS60ConversionItem CursorInfo, VibrationChannel ch, DataKind dk, DataAdditionKind dak)
        {
            string header;
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                foreach (AS60ConversionItems item in CursorInfo.CalcItems)
                {
                    header = "";
                    if (item.Addition == dak && item.Index == dk)
                    {
                        if (!CheckDisplayItem(item))
                        {
                            header = "#";
                        }
                        else
                        {
                            // A point is drawn only when exactly one item is shown; with two or
                            // more the symbol line stays empty.
                            if (DispCount == 1)
                            {
                                Lines.Add(cursorPos, item.Value);
                            }
                        }

                        Lvi = listViewCursor.Items.Add(header + StringAdapter.VibrationToStr(item.Index, item.Octave));
                        Lvi.SubItems.Add(SelectGraphProc().CursorValueToString(item.Value));
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the cursor list for a time and saves it as _CursorPos, which the cursor step
        /// buttons start from. The reading comes from the visible cut-down level, so it matches the
        /// drawn points. Any exception leaves a partially filled list.
        /// </summary>
        public override void DrawCursorInfo(DateTime cursorPos)
        {
            int DispCount = 0;
            _CursorPos = cursorPos;
            listViewCursor.SuspendLayout();
            listViewCursor.Items.Clear();
            // The single-point symbol line is cleared on every call. A stale point never remains
            // after the cursor moves or the display count changes.
            Steema.TeeChart.Styles.Line AberLine = (Steema.TeeChart.Styles.Line)this.tChartGraph[AnalysisConstVM57.GraphSelectSymbol];
            AberLine.Clear();

            try
            {
                // Counts the CalcItem flags for as many entries as listViewDisp has rows, so
                // CalcItem must be at least that long.
                for (int i = 0; i < listViewDisp.Items.Count; i++)
                {
                    if (this._AS60Project[_GraphIndex].Analysis.CalcItem[i])
                    {
                        DispCount++;
                    }
                }

                System.Windows.Forms.ListViewItem Lvi;

                // When no data lies at the position, the result is null and the list stays empty
                // apart from being cleared.
                AS60ConversionItem CursorInfo = _AS60Project.CursorLocation(this._GraphIndex, this._VisibleCutDownType, cursorPos, false);

                if (CursorInfo != null)
                {
                    Lvi = listViewCursor.Items.Add(Properties.Resources.GraphOwner_Date);
                    Lvi.SubItems.Add(StringAdapter.DateToString(CursorInfo.EventDateTime));
                    Lvi = listViewCursor.Items.Add(Properties.Resources.GraphOwner_Time);
                    Lvi.SubItems.Add(StringAdapter.LongTimeToStringHHMMSSFFF(CursorInfo.EventDateTime));

                    System.Globalization.NumberFormatInfo provider = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name, false).NumberFormat;
                    provider.NumberDecimalSeparator = ".";

                    // In Lp mode each axis lists Lv, Leq, Lmax and Lmin. The Leq branch lists Leq,
                    // Lmax, Lmin and LN1 to LN5. Both follow the order X, Y, Z, then the Lva
                    // groups of X, Y and Z.
                    if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvx);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Leq, DataAdditionKind.Lvx);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Lmax, DataAdditionKind.Lvx);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Lmin, DataAdditionKind.Lvx);
                        // YCH
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvy);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Leq, DataAdditionKind.Lvy);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Lmax, DataAdditionKind.Lvy);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Lmin, DataAdditionKind.Lvy);
                        // ZCH
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Leq, DataAdditionKind.Lvz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Lmax, DataAdditionKind.Lvz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Lmin, DataAdditionKind.Lvz);


                        // XCHA
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvax);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Leq, DataAdditionKind.Lvax);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Lmax, DataAdditionKind.Lvax);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Lmin, DataAdditionKind.Lvax);
                        // YCH
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvay);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Leq, DataAdditionKind.Lvay);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Lmax, DataAdditionKind.Lvay);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Lmin, DataAdditionKind.Lvay);
                        // ZCH
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvaz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Leq, DataAdditionKind.Lvaz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Lmax, DataAdditionKind.Lvaz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Lmin, DataAdditionKind.Lvaz);

                        // The frequency attribute and the dynamic attribute are appended only in
                        // Lp mode.
                        Lvi = listViewCursor.Items.Add("");
                        Lvi.SubItems.Add("");
                        Lvi.SubItems.Add(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreq);
                        Lvi = listViewCursor.Items.Add(Properties.Resources.GraphVM_DynamicAttr);
                        // The "630 ms" attribute text is shown as "0.63s". Any other value appears
                        // as stored.
                        if (_AS60Project[_GraphIndex].Data.InformationData.AttributeTime == "630 ms")
                        {
                            Lvi.SubItems.Add("0.63s");
                        }
                        else
                        {
                            Lvi.SubItems.Add(_AS60Project[_GraphIndex].Data.InformationData.AttributeTime);
                        }
                    }
                    else
                    {
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Leq, DataAdditionKind.Lvx);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Lmax, DataAdditionKind.Lvx);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Lmin, DataAdditionKind.Lvx);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.LN1, DataAdditionKind.Lvx);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.LN2, DataAdditionKind.Lvx);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.LN3, DataAdditionKind.Lvx);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.LN4, DataAdditionKind.Lvx);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.LN5, DataAdditionKind.Lvx);
                        // YCH
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Leq, DataAdditionKind.Lvy);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Lmax, DataAdditionKind.Lvy);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Lmin, DataAdditionKind.Lvy);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.LN1, DataAdditionKind.Lvy);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.LN2, DataAdditionKind.Lvy);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.LN3, DataAdditionKind.Lvy);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.LN4, DataAdditionKind.Lvy);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.LN5, DataAdditionKind.Lvy);
                        // ZCH
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Leq, DataAdditionKind.Lvz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Lmax, DataAdditionKind.Lvz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Lmin, DataAdditionKind.Lvz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.LN1, DataAdditionKind.Lvz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.LN2, DataAdditionKind.Lvz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.LN3, DataAdditionKind.Lvz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.LN4, DataAdditionKind.Lvz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.LN5, DataAdditionKind.Lvz);

                        // XCHA
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Leq, DataAdditionKind.Lvax);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Lmax, DataAdditionKind.Lvax);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Lmin, DataAdditionKind.Lvax);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.LN1, DataAdditionKind.Lvax);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.LN2, DataAdditionKind.Lvax);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.LN3, DataAdditionKind.Lvax);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.LN4, DataAdditionKind.Lvax);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.LN5, DataAdditionKind.Lvax);

                        // YCH
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Leq, DataAdditionKind.Lvay);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Lmax, DataAdditionKind.Lvay);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Lmin, DataAdditionKind.Lvay);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.LN1, DataAdditionKind.Lvay);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.LN2, DataAdditionKind.Lvay);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.LN3, DataAdditionKind.Lvay);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.LN4, DataAdditionKind.Lvay);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.LN5, DataAdditionKind.Lvay);

                        // ZCH
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Leq, DataAdditionKind.Lvaz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Lmax, DataAdditionKind.Lvaz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Lmin, DataAdditionKind.Lvaz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.LN1, DataAdditionKind.Lvaz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.LN2, DataAdditionKind.Lvaz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.LN3, DataAdditionKind.Lvaz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.LN4, DataAdditionKind.Lvaz);
                        AddCursorListView(AberLine, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.LN5, DataAdditionKind.Lvaz);
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Relabels the display rows only when the configured LN settings differ from the _CursorLN
        /// snapshot. The first difference copies the whole array and stops the loop, so a change is
        /// handled once per call.
        /// </summary>
        private void UpdateListViewDispLN()
        {
            for (int i = 0;i < _CursorLN.Length; i++)
            {
                if(AS60Config.Instance().CommonConfig.LN[i] != _CursorLN[i])
                {
                    AS60Config.Instance().CommonConfig.LN.CopyTo(_CursorLN);
                    // The check handlers are detached while rows are relabelled and then attached
                    // again. The -=/+= pairs must stay balanced, or each check would run a handler
                    // twice or not at all.
                    listViewDisp.ItemCheck -= new System.Windows.Forms.ItemCheckEventHandler(this.listViewDisp_ItemCheck);
                    listViewDisp.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(this.listViewDisp_ItemChecked);
                    UpdtDisplaySettings();
                    listViewDisp.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewDisp_ItemCheck);
                    listViewDisp.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewDisp_ItemChecked);
                    break;
                }
            }
        }

        /// <summary>
        /// Relabels rows only in Leq mode, the mode whose labels carry LN values. The shared idx
        /// walks listViewDisp rows in the same axis and kind order the rows were built in.
        /// </summary>
        private void UpdtDisplaySettings()
        {
            if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
            {
                int idx = 0;
                UpdtDisplayListView(listViewDisp, VibrationChannel.X, DataKind.Leq, DataAdditionKind.Lvx, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.X, DataKind.Lmax, DataAdditionKind.Lvx, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.X, DataKind.Lmin, DataAdditionKind.Lvx, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.X, DataKind.LN1, DataAdditionKind.Lvx, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.X, DataKind.LN2, DataAdditionKind.Lvx, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.X, DataKind.LN3, DataAdditionKind.Lvx, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.X, DataKind.LN4, DataAdditionKind.Lvx, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.X, DataKind.LN5, DataAdditionKind.Lvx, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Y, DataKind.Leq, DataAdditionKind.Lvy, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Y, DataKind.Lmax, DataAdditionKind.Lvy, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Y, DataKind.Lmin, DataAdditionKind.Lvy, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Y, DataKind.LN1, DataAdditionKind.Lvy, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Y, DataKind.LN2, DataAdditionKind.Lvy, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Y, DataKind.LN3, DataAdditionKind.Lvy, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Y, DataKind.LN4, DataAdditionKind.Lvy, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Y, DataKind.LN5, DataAdditionKind.Lvy, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Z, DataKind.Leq, DataAdditionKind.Lvz, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Z, DataKind.Lmax, DataAdditionKind.Lvz, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Z, DataKind.Lmin, DataAdditionKind.Lvz, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Z, DataKind.LN1, DataAdditionKind.Lvz, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Z, DataKind.LN2, DataAdditionKind.Lvz, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Z, DataKind.LN3, DataAdditionKind.Lvz, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Z, DataKind.LN4, DataAdditionKind.Lvz, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Z, DataKind.LN5, DataAdditionKind.Lvz, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.X, DataKind.Leq, DataAdditionKind.Lvax, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.X, DataKind.Lmax, DataAdditionKind.Lvax, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.X, DataKind.Lmin, DataAdditionKind.Lvax, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.X, DataKind.LN1, DataAdditionKind.Lvax, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.X, DataKind.LN2, DataAdditionKind.Lvax, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.X, DataKind.LN3, DataAdditionKind.Lvax, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.X, DataKind.LN4, DataAdditionKind.Lvax, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.X, DataKind.LN5, DataAdditionKind.Lvax, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Y, DataKind.Leq, DataAdditionKind.Lvay, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Y, DataKind.Lmax, DataAdditionKind.Lvay, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Y, DataKind.Lmin, DataAdditionKind.Lvay, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Y, DataKind.LN1, DataAdditionKind.Lvay, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Y, DataKind.LN2, DataAdditionKind.Lvay, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Y, DataKind.LN3, DataAdditionKind.Lvay, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Y, DataKind.LN4, DataAdditionKind.Lvay, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Y, DataKind.LN5, DataAdditionKind.Lvay, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Z, DataKind.Leq, DataAdditionKind.Lvaz, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Z, DataKind.Lmax, DataAdditionKind.Lvaz, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Z, DataKind.Lmin, DataAdditionKind.Lvaz, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Z, DataKind.LN1, DataAdditionKind.Lvaz, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Z, DataKind.LN2, DataAdditionKind.Lvaz, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Z, DataKind.LN3, DataAdditionKind.Lvaz, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Z, DataKind.LN4, DataAdditionKind.Lvaz, ref idx);
                UpdtDisplayListView(listViewDisp, VibrationChannel.Z, DataKind.LN5, DataAdditionKind.Lvaz, ref idx);
            }
        }
        /// <summary>
        /// For a channel the data holds, relabels one row per matching data item. idx is shared by
        /// ref across calls, so each call continues where the previous one stopped. Skipping a
        /// channel does not move idx.
        /// </summary>
        private void UpdtDisplayListView(System.Windows.Forms.ListView listView, VibrationChannel ch, DataKind dk, DataAdditionKind dak, ref int idx)
        {
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                foreach (CalcItemsBase item in _AS60Project[_GraphIndex].Data.InformationData.DataItem.Items)
                {
                    if (item.Addition == dak && item.Index == dk)
                    {
                        // The walk stops at a NoData entry. idx advances only for rows that exist.
                        if (item.Index == DataKind.NoData)
                        {
                            break;
                        }
                        // The label uses _CursorLN, so the rows show the LN values that the cursor
                        // list is built with.
                        listView.Items[idx++].Text = StringAdapter.VibrationToStr(dk, dak, _CursorLN);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the display row with the same kind and octave as a cursor item and returns its
        /// check state. With no matching row it returns false, so AddCursorListView marks the item
        /// with "#".
        /// </summary>
        private bool CheckDisplayItem(AS60ConversionItems Item)
        {
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                if (listViewDisp.Items[i].Tag != null)
                {
                    if (((CalcItemsBase)listViewDisp.Items[i].Tag).Index == Item.Index && ((CalcItemsBase)listViewDisp.Items[i].Tag).Octave == Item.Octave)
                    {
                        return listViewDisp.Items[i].Checked;
                    };
                }
            }
            return false;
        }

        /// <summary>
        /// True when any checked row belongs to the axis, counting both the Lv and Lva groups. The
        /// calc list and the copied text use it to decide whether to include over/under lines.
        /// </summary>
        private bool CheckDisplayCh(VibrationChannel chIdx)
        {
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                switch (((CalcItemsBase)listViewDisp.Items[i].Tag).Octave)
                {
                    case DataAdditionKind.Lvx:
                    case DataAdditionKind.Lvax:
                        if (chIdx == VibrationChannel.X)
                        {
                            if (listViewDisp.Items[i].Checked == true)
                            {
                                return true;
                            }
                        }
                        break;
                    case DataAdditionKind.Lvy:
                    case DataAdditionKind.Lvay:
                        if (chIdx == VibrationChannel.Y)
                        {
                            if (listViewDisp.Items[i].Checked == true)
                            {
                                return true;
                            }
                        }
                        break;
                    case DataAdditionKind.Lvz:
                    case DataAdditionKind.Lvaz:
                        if (chIdx == VibrationChannel.Z)
                        {
                            if (listViewDisp.Items[i].Checked == true)
                            {
                                return true;
                            }
                        }
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Like CheckDisplayCh, but it matches a single group (for example Lvay only, not Lvy) for
        /// the axis and returns true on the first checked row.
        /// </summary>
        private bool CheckDisplayChKind(VibrationChannel chIdx, DataAdditionKind dak)
        {
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                switch (((CalcItemsBase)listViewDisp.Items[i].Tag).Octave)
                {
                    case DataAdditionKind.Lvx:
                        if (chIdx == VibrationChannel.X)
                        {
                            if (DataAdditionKind.Lvx == dak)
                            {
                                if (listViewDisp.Items[i].Checked == true)
                                {
                                    return true;
                                }
                            }
                        }
                        break;
                    case DataAdditionKind.Lvax:
                        if (chIdx == VibrationChannel.X)
                        {
                            if (DataAdditionKind.Lvax == dak)
                            {
                                if (listViewDisp.Items[i].Checked == true)
                                {
                                    return true;
                                }
                            }
                        }
                        break;
                    case DataAdditionKind.Lvy:
                        if (chIdx == VibrationChannel.Y)
                        {
                            if (DataAdditionKind.Lvy == dak)
                            {
                                if (listViewDisp.Items[i].Checked == true)
                                {
                                    return true;
                                }
                            }
                        }
                        break;
                    case DataAdditionKind.Lvay:
                        if (chIdx == VibrationChannel.Y)
                        {
                            if (DataAdditionKind.Lvay == dak)
                            {
                                if (listViewDisp.Items[i].Checked == true)
                                {
                                    return true;
                                }
                            }
                        }
                        break;
                    case DataAdditionKind.Lvz:
                        if (chIdx == VibrationChannel.Z)
                        {
                            if (DataAdditionKind.Lvz == dak)
                            {
                                if (listViewDisp.Items[i].Checked == true)
                                {
                                    return true;
                                }
                            }
                        }
                        break;
                    case DataAdditionKind.Lvaz:
                        if (chIdx == VibrationChannel.Z)
                        {
                            if (DataAdditionKind.Lvaz == dak)
                            {
                                if (listViewDisp.Items[i].Checked == true)
                                {
                                    return true;
                                }
                            }
                        }
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Pushes the stored visible span into the range pickers and the bottom axis, in OLE date
        /// units. It refreshes the date format and picks the cut-down block that fits the span.
        /// </summary>
        private void SetCtrlRange()
        {
            this.dateTimePickerRangeStart.Value = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            this.dateTimePickerRangeEnd.Value = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;

            this.tChartGraph.Chart.Axes.Bottom.Minimum = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            this.tChartGraph.Chart.Axes.Bottom.Maximum = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate.ToOADate();
            SetDateNotation();
            // Must follow the axis update, because the block choice depends on the span and the
            // new min and max are needed for drawing.
            SelectGraphSeries();
        }
        /// <summary>
        /// Shows the selection in the pickers in order, without changing the fields. Example: after
        /// a leftward drag, start 10:05 and end 10:02 show as 10:02 and 10:05.
        /// </summary>
        private void SetCtrlSelectRange()
        {
            DateTime dt1 = _SelectRangeStart;
            DateTime dt2 = _SelectRangeEnd;
            if (dt1 > dt2)
            {
                DateTime tmp = dt1;
                dt1 = dt2;
                dt2 = tmp;
            }
            this.dateTimePickerSelectStart.Value = dt1;
            this.dateTimePickerSelectEnd.Value = dt2;
        }

        private void InitHeader()
        {
            // The measurement device name and the first memo are shown read-only in the header.
            textBoxMeasName.Text = StringAdapter.MachineTypeToStr(this._AS60Project[this._GraphIndex].Data.InformationData.MachineName);
            textBoxMemo.Text = this._AS60Project[this._GraphIndex].Data.InformationData.Memo1;
        }

        private void InitDisplaySettings()
        {
            // The proc for the mode builds the display rows, their Tags and their initial check
            // states.
            SelectGraphProc().InitDisplaySettings(listViewDisp, _AS60Project, _GraphIndex);
        }

        /// <summary>
        /// Reads both pickers, corrects the pair and applies it as the new visible span, clearing
        /// the length combo box.
        /// </summary>
        private void dateTimePickerRangeChange(System.Windows.Forms.DateTimePicker start, System.Windows.Forms.DateTimePicker end)
        {
            DateTime tempStart = start.Value;
            DateTime tempEnd = end.Value;
            DateTimeRangeCheck(ref tempStart, ref tempEnd);
            SetRangeDateTime(tempStart, tempEnd);
        }

        /// <summary>
        /// Orders the pair, then clamps it to the whole recorded span of ReviewStartDate and
        /// ReviewEndDate. Zoom and the length combo box can narrow the visible span, but never past
        /// the recording.
        /// </summary>
        private void DateTimeRangeCheck(ref DateTime start, ref DateTime end)
        {
            if (start > end)
            {
                DateTime tmp = start;
                start = end;
                end = tmp;
            }
            if (start < _AS60Project[_GraphIndex].Analysis.ReviewStartDate)
            {
                start = _AS60Project[_GraphIndex].Analysis.ReviewStartDate;
            }
            if (end > _AS60Project[_GraphIndex].Analysis.ReviewEndDate)
            {
                end = _AS60Project[_GraphIndex].Analysis.ReviewEndDate;
            }
            // A span shorter than MinimumRange seconds is widened by moving the end. Example:
            // MinimumRange 10 with 12:00:00 to 12:00:04 becomes 12:00:00 to 12:00:10.
            if ((end - start).TotalSeconds < _AS60Project[_GraphIndex].MinimumRange)
            {
                end = start.AddSeconds(_AS60Project[_GraphIndex].MinimumRange);
            }
        }

        /// <summary>
        /// Chooses how coarse the plotted data is for the current span and shows only that block of
        /// 54 series. It records the choice in _VisibleCutDownType, which the check handler and the
        /// cursor readings use.
        /// </summary>
        private void SelectGraphSeries()
        {
            TimeSpan span;
            int index = 0;

            span = (_AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate - _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);

            // The point count comes from the first series of the first axis the data holds: series
            // 0 for X, 9 for Y, 18 for Z. With no channel the count stays 0.
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.X))
            {
                index = this.tChartGraph.Series[0].Count;
            }
            else if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.Y))
            {
                index = this.tChartGraph.Series[9].Count;
            }
            else if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z))
            {
                index = this.tChartGraph.Series[18].Count;
            }

            // The finest level is chosen from both span and point count; its series were drawn in
            // InitGraph. The coarser levels are redrawn for the current span by DrawCutDown each
            // time they are chosen.
            if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData1LimitMinute(span, index))
            {
                this._VisibleCutDownType = CutDownType.CutDown1;
                GraphSeriesVisible(CutDownType.CutDown1, true);
                GraphSeriesVisible(CutDownType.CutDown2, false);
                GraphSeriesVisible(CutDownType.CutDown3, false);
                GraphSeriesVisible(CutDownType.CutDown4, false);
            }
            else if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData2LimitMinute(span))
            {
                this._VisibleCutDownType = CutDownType.CutDown2;
                SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project, _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate, _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate, _GraphIndex, CutDownType.CutDown2);
                GraphSeriesVisible(CutDownType.CutDown1, false);
                GraphSeriesVisible(CutDownType.CutDown2, true);
                GraphSeriesVisible(CutDownType.CutDown3, false);
                GraphSeriesVisible(CutDownType.CutDown4, false);
            }
            else if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData3LimitMinute(span))
            {
                this._VisibleCutDownType = CutDownType.CutDown3;
                SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project, _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate, _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate, _GraphIndex, CutDownType.CutDown3);
                GraphSeriesVisible(CutDownType.CutDown1, false);
                GraphSeriesVisible(CutDownType.CutDown2, false);
                GraphSeriesVisible(CutDownType.CutDown3, true);
                GraphSeriesVisible(CutDownType.CutDown4, false);
            }
            else
            {
                this._VisibleCutDownType = CutDownType.CutDown4;
                SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project, _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate, _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate, _GraphIndex, CutDownType.CutDown4);
                GraphSeriesVisible(CutDownType.CutDown1, false);
                GraphSeriesVisible(CutDownType.CutDown2, false);
                GraphSeriesVisible(CutDownType.CutDown3, false);
                GraphSeriesVisible(CutDownType.CutDown4, true);
            }
        }

        /// <summary>
        /// Hides all 54 series of a block. When value is true, it then shows the series of each
        /// checked display row that belongs to a valid channel.
        /// </summary>
        private void GraphSeriesVisible(CutDownType type, bool value)
        {
            int i = (int)type * 54;
            // The range runs from type * 54 to type * 54 + 53. Example: a type with integer value
            // 2 covers series 108 to 161.
            for (; i < (int)type * 54 + 54; i++)
            {
                this.tChartGraph.Series[i].Visible = false;
            }
            if (!value)
            {
                return;
            }

            // Uses the same group-plus-kind offset as listViewDisp_ItemCheck, but reads the row's
            // Checked value because no check event is in progress.
            for (i = 0; i < this.listViewDisp.Items.Count; i++)
            {
                if (this.listViewDisp.Items[i].Checked)
                {
                    CalcItemsBase item = (CalcItemsBase)this.listViewDisp.Items[i].Tag;
                    int graphIdxBlock = 0;
                    VibrationChannel chIdx = VibrationChannel.X;
                    switch (item.Octave)
                    {
                        case DataAdditionKind.Lvx:
                            chIdx = VibrationChannel.X;
                            break;
                        case DataAdditionKind.Lvy:
                            chIdx = VibrationChannel.Y;
                            graphIdxBlock = 9;
                            break;
                        case DataAdditionKind.Lvz:
                            chIdx = VibrationChannel.Z;
                            graphIdxBlock = 18;
                            break;
                        case DataAdditionKind.Lvax:
                            chIdx = VibrationChannel.X;
                            graphIdxBlock = 27;
                            break;
                        case DataAdditionKind.Lvay:
                            chIdx = VibrationChannel.Y;
                            graphIdxBlock = 36;
                            break;
                        case DataAdditionKind.Lvaz:
                            chIdx = VibrationChannel.Z;
                            graphIdxBlock = 45;
                            break;
                    }
                    if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(chIdx))
                    {
                        int graphDataIndex = 0;
                        if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                        {
                            graphDataIndex = this._DataKindGraphIdx_Leq.IndexOf(item.Index);
                            if (graphDataIndex != -1)
                            {
                                graphIdxBlock += graphDataIndex;
                            }
                        }
                        else
                        {
                            graphDataIndex = this._DataKindGraphIdx_Lv.IndexOf(item.Index);
                            if (graphDataIndex != -1)
                            {
                                graphIdxBlock += graphDataIndex;
                            }
                        }
                        this.tChartGraph.Series[((int)type * 54) + graphIdxBlock].Visible = true;
                    }
                }
            }
        }
        /// <summary>グラフ上に選択範囲を描画する</summary>
        private void DrawSelectRange()
        {
            // The rectangle runs from start to end across the full height on the hidden axis; the
            // pickers are then updated to match.
            Steema.TeeChart.Styles.Shape selectionShape = (Steema.TeeChart.Styles.Shape)this.tChartGraph.Chart.Series[AnalysisConstVM57.GraphSelectRange];
            selectionShape.Clear();
            selectionShape.Add(_SelectRangeStart, -1000);
            selectionShape.Add(_SelectRangeEnd, 1000);
            SetCtrlSelectRange();
        }

        /// <summary>
        /// Marks the span of the last calculation, taken from the statistics result rather than the
        /// current selection. It stays in place when the selection moves.
        /// </summary>
        private void DrawCalcRange()
        {
            Steema.TeeChart.Styles.Shape calcRangeShape = (Steema.TeeChart.Styles.Shape)this.tChartGraph.Chart.Series[AnalysisConstVM57.GraphCalcRange];
            calcRangeShape.Clear();
            calcRangeShape.Add(_AnalysisiStatisticsData.SelectStartDate, -1000);
            calcRangeShape.Add(_AnalysisiStatisticsData.SelectEndDate, 1000);
        }

        /// <summary>
        /// A new proc object is made on every call, with Lp mapped to GraphProcVM57Auto1 and Leq to
        /// GraphProcVM57Auto2. Any other mode returns null, and callers then fail on their first
        /// member access.
        /// </summary>
        private GraphProc SelectGraphProc()
        {
            GraphProc proc = null;
            switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
            {
                case StoreMeasurementMode.Lp: proc = new GraphProcVM57Auto1(); break;
                case StoreMeasurementMode.Leq: proc = new GraphProcVM57Auto2(); break;
            }
            return proc;

        }

        /// <summary>
        /// Reports the current selection through the base's private delegate field. SelectTimeZoom
        /// calls it before the selection becomes the new visible span.
        /// </summary>
        private void SelectRangeChanged()
        {
            if (_OnOverviewSelectRangeChanged != null)
            {
                _OnOverviewSelectRangeChanged(_GraphIndex, this._SelectRangeStart, this._SelectRangeEnd);
            }
        }

        /// <summary>
        /// Puts the cursor at the start of the visible span, collapses the selection there and
        /// refreshes the readings.
        /// </summary>
        private void ClearCursor()
        {
            Steema.TeeChart.Tools.CursorTool c = (Steema.TeeChart.Tools.CursorTool)this.tChartGraph.Tools[0];
            c.XValue = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            ClearSelectShape(c);
            DrawCursorInfo(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);
        }

        /// <summary>
        /// Resets both selection fields to the visible start, ignoring the cursor's time. The
        /// shape, however, is drawn at the cursor's XValue. ClearCursor sets the cursor to that
        /// start first, so the two agree.
        /// </summary>
        private void ClearSelectShape(Steema.TeeChart.Tools.CursorTool cursor)
        {
            Steema.TeeChart.Styles.Shape selectionShape = (Steema.TeeChart.Styles.Shape)this.tChartGraph.Chart.Series[AnalysisConstVM57.GraphSelectRange];
            selectionShape.Clear();
            selectionShape.Add(cursor.XValue, -1000);
            selectionShape.Add(cursor.XValue, 1000);
            this._SelectRangeStart = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            this._SelectRangeEnd = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
        }

        /// <summary>
        /// Clears invalid marking locally, then asks the owner to repeat the command on synced
        /// graphs. The Sync flag and a true flag are passed with the command.
        /// </summary>
        private void SelectTimeEnable()
        {
            InvalidAreaControl(false);
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc(this._GraphIndex, SyncProcType.InvalidAreaOff, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        /// <summary>
        /// Marks the span invalid locally, then forwards the command for synced graphs.
        /// </summary>
        private void SelectTimeInvalid()
        {
            InvalidAreaControl(true);
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc(this._GraphIndex, SyncProcType.InvalidAreaOn, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        /// <summary>
        /// Zooms the view to the ordered selection. A span shorter than MinimumRange seconds is
        /// refused with a message. Example: MinimumRange 10 and a 6-second selection give an error
        /// and no change.
        /// </summary>
        private void SelectTimeZoom()
        {
            TimeSpan range;
            if (this._SelectRangeStart > this._SelectRangeEnd)
            {
                DateTime temp = this._SelectRangeStart;
                this._SelectRangeStart = this._SelectRangeEnd;
                this._SelectRangeEnd = temp;
            }
            range = (this._SelectRangeEnd - this._SelectRangeStart);
            if (range.TotalSeconds < _AS60Project[_GraphIndex].MinimumRange)
            {
                MessageBox.Show(Properties.Resources.GraphOwner_RangeErrMsg, CommonResource.ErrorTitle);
                return;
            }
            // The old selection is reported first. SetRangeDateTime then resets the selection to
            // the new start.
            this.SelectRangeChanged();
            this.SetRangeDateTime(this._SelectRangeStart, this._SelectRangeEnd);
            this.ClearCursor();
            this.SetCtrlSelectRange();
            if (OnOverviewSelectRangeChanged != null)
            {
                OnOverviewSelectRangeChanged(_GraphIndex, _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate, _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }

        /// <summary>
        /// Creates the user marker locally, then forwards the command to synced graphs.
        /// </summary>
        private void SelectTimeCreateUserMarker()
        {
            UserMarkerControl(true);
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc(this._GraphIndex, SyncProcType.MarkerOn, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }
        /// <summary>
        /// Deletes user markers locally, then forwards the command.
        /// </summary>
        private void SelectTimeDeleteUserMarker()
        {
            UserMarkerControl(false);
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc(this._GraphIndex, SyncProcType.MarkerOff, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        /// <summary>
        /// Runs the calculation locally, then forwards it so synced graphs calculate their own copy
        /// of the span.
        /// </summary>
        private void SelectTimeCalc()
        {
            Calc();
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc(this._GraphIndex, SyncProcType.Calc, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        /// <summary>
        /// Appends one tab-separated name and value line per result value for a channel and group
        /// the data holds. It uses the same _CalcLN labels as the calc list.
        /// </summary>
        private void CalcCopyCommon(List<string> StringList, VibrationChannel ch, DataAdditionKind dak)
        {
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                foreach (AS60ConversionItems calcitem in _AnalysisiStatisticsData[0].VM55_57Data(_AS60Project[_GraphIndex].Data.InformationData, ch, dak))
                {
                    string tmp = StringAdapter.VibrationToStr(calcitem.Index, calcitem.Octave, _CalcLN) + '\t' + SelectGraphProc().CalcValueToString(calcitem.Value);
                    StringList.Add(tmp);
                }
            }
        }

        /// <summary>
        /// Copies the last result as tab-separated text: the graph name, the start and end date and
        /// time, a blank line, the values, the invalid flag, then over/under lines for axes with
        /// checked rows. It does nothing before any calculation has run.
        /// </summary>
        private void CalcCopy()
        {
            string line;
            List<string> StringList = new List<string>();

            if (!_CalcAlready)
            {
                return;
            }
            StringList.Add(StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex));

            line = Properties.Resources.GraphOwner_CalcStartDate + '\t' + StringAdapter.DateToString(this._AnalysisiStatisticsData.SelectStartDate);
            StringList.Add(line);
            line = Properties.Resources.GraphOwner_CalcStartTime + '\t' + StringAdapter.LongTimeToStringHHMMSSFFF(this._AnalysisiStatisticsData.SelectStartDate);
            StringList.Add(line);
            line = Properties.Resources.GraphOwner_CalcEndDate + '\t' + StringAdapter.DateToString(this._AnalysisiStatisticsData.SelectEndDate);
            StringList.Add(line);
            line = Properties.Resources.GraphOwner_CalcEndTime + '\t' + StringAdapter.LongTimeToStringHHMMSSFFF(this._AnalysisiStatisticsData.SelectEndDate);
            StringList.Add(line);
            line = "";
            StringList.Add(line);

            CalcCopyCommon(StringList, VibrationChannel.X, DataAdditionKind.Lvx);
            CalcCopyCommon(StringList, VibrationChannel.Y, DataAdditionKind.Lvy);
            CalcCopyCommon(StringList, VibrationChannel.Z, DataAdditionKind.Lvz);
            CalcCopyCommon(StringList, VibrationChannel.X, DataAdditionKind.Lvax);
            CalcCopyCommon(StringList, VibrationChannel.Y, DataAdditionKind.Lvay);
            CalcCopyCommon(StringList, VibrationChannel.Z, DataAdditionKind.Lvaz);

            line = Properties.Resources.GraphOwner_Invalid + '\t';
            if (this._AnalysisiStatisticsData[0].InvalidData)
            {
                line = line + Properties.Resources.GraphOwner_ON;
            }
            else
            {
                line = line + Properties.Resources.GraphOwner_OFF;
            }
            StringList.Add(line);

            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.X) && CheckDisplayCh(VibrationChannel.X))
            {
                line = "X " + Properties.Resources.GraphOwner_CalcOver + '\t';
                if (this._AnalysisiStatisticsData[0].OverVibrationCalcData(VibrationChannel.X))
                {
                    line = line + Properties.Resources.GraphOwner_ON;
                }
                else
                {
                    line = line + Properties.Resources.GraphOwner_OFF;
                }
                StringList.Add(line);
                line = "X " + Properties.Resources.GraphOwner_CalcUnder + '\t';
                if (this._AnalysisiStatisticsData[0].UnderVibrationCalcData(VibrationChannel.X))
                {
                    line = line + Properties.Resources.GraphOwner_ON;
                }
                else
                {
                    line = line + Properties.Resources.GraphOwner_OFF;
                }
                StringList.Add(line);
            }
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.Y) && CheckDisplayCh(VibrationChannel.Y))
            {
                line = "Y " + Properties.Resources.GraphOwner_CalcOver + '\t';
                if (this._AnalysisiStatisticsData[0].OverVibrationCalcData(VibrationChannel.Y))
                {
                    line = line + Properties.Resources.GraphOwner_ON;
                }
                else
                {
                    line = line + Properties.Resources.GraphOwner_OFF;
                }
                StringList.Add(line);
                line = "Y " + Properties.Resources.GraphOwner_CalcUnder + '\t';
                if (this._AnalysisiStatisticsData[0].UnderVibrationCalcData(VibrationChannel.Y))
                {
                    line = line + Properties.Resources.GraphOwner_ON;
                }
                else
                {
                    line = line + Properties.Resources.GraphOwner_OFF;
                }
                StringList.Add(line);
            }
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z) && CheckDisplayCh(VibrationChannel.Z))
            {
                line = "Z " + Properties.Resources.GraphOwner_CalcOver + '\t';
                if (this._AnalysisiStatisticsData[0].OverVibrationCalcData(VibrationChannel.Z))
                {
                    line = line + Properties.Resources.GraphOwner_ON;
                }
                else
                {
                    line = line + Properties.Resources.GraphOwner_OFF;
                }
                StringList.Add(line);
                line = "Z " + Properties.Resources.GraphOwner_CalcUnder + '\t';
                if (this._AnalysisiStatisticsData[0].UnderVibrationCalcData(VibrationChannel.Z))
                {
                    line = line + Properties.Resources.GraphOwner_ON;
                }
                else
                {
                    line = line + Properties.Resources.GraphOwner_OFF;
                }
                StringList.Add(line);
            }

            string bufferString = "";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Lines are joined with CRLF and no trailing line break. Example: three lines give
            // "a\r\nb\r\nc".
            for (int i = 0; i < StringList.Count; i++)
            {
                if (i != 0)
                {
                    sb.Append("\r\n");
                }
                sb.Append(StringList[i]);
            }
            bufferString = sb.ToString();
            Clipboard.SetText(bufferString);
        }
        /// <summary>
        /// Writes the raw data for the selection to a file the user picks. The progress dialog is
        /// open only during the write. The output folder is remembered in the configuration only on
        /// success.
        /// </summary>
        private void OutputValue()
        {
            saveFileDialog.InitialDirectory = AS60Config.Instance().AnalysisConfig.OutputContext;
            // The separator setting picks both the filter and the default extension, CSV or TSV.
            if (AS60Config.Instance().CommonConfig.BreakWord == BreakWord.Csv)
            {
                this.saveFileDialog.Filter = Properties.Resources.GraphOwner_TextoutCsv;
                saveFileDialog.DefaultExt = ".csv";
            }
            else
            {
                this.saveFileDialog.Filter = Properties.Resources.GraphOwner_TextoutTsv;
                saveFileDialog.DefaultExt = ".tsv";
            }

            if (!string.IsNullOrEmpty(saveFileDialog.FileName))
            {
                string fName = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                saveFileDialog.FileName = fName + "." + saveFileDialog.DefaultExt;
            }

            // Cancelling the dialog ends the command before any progress dialog or file work.
            if (this.saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // -- 処理の準備を行う。
            try
            {
                _ProgressDialogFormOutPutStart();
                
                // The export uses the selection fields as they stand, without reordering, and the
                // _CursorLN labels.
                this._AS60Project.SelectionDataFromFile(
                    this._GraphIndex,
                    this._SelectRangeStart,
                    this._SelectRangeEnd,
                    this.saveFileDialog.FileName,
                    _CursorLN);

                // SaveToXML writes the configuration at once, so the remembered folder survives a
                // restart.
                AS60Config.Instance().AnalysisConfig.OutputContext = Path.GetDirectoryName(saveFileDialog.FileName);
                AS60Config.Instance().SaveToXML();
            }
            catch (StoreDataException exc)
            {
                // A SaveError gets a message and the remembered file name is cleared. Other
                // StoreError kinds are swallowed without a message. Any other exception type gets
                // the same save-error message.
                if (exc.StoreException == StoreError.SaveError)
                {
                    MessageBox.Show(CommonResource.SaveFileError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.saveFileDialog.FileName = "";
                    return;
                }
            }
            catch
            {
                MessageBox.Show(CommonResource.SaveFileError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.saveFileDialog.FileName = "";
                return;
            }
            finally
            {
                _ProgressDialogFormOutPutEnd();
            }
        }

        /// <summary>
        /// Decides which part of the selection a mouse position hits, in chart pixels. The zones
        /// lie 5 pixels inside each edge, and the right edge is tested first.
        /// </summary>
        private GraphSelectType CheckSelectType(Steema.TeeChart.Styles.Shape shape, System.Windows.Forms.MouseEventArgs e)
        {
            int left = tChartGraph.Chart[0].CalcXPosValue(shape.MinXValue()) + 5;
            int right = tChartGraph.Chart[0].CalcXPosValue(shape.MaxXValue()) - 5;

            // Example: a shape from pixel 100 to 300 gives a Right zone of 295 to 300 and a Left
            // zone of 100 to 105. A zero-width shape at 200 returns Right for 195 to 200 and Left
            // for 201 to 205.
            if (e.X >= right && e.X <= tChartGraph.Chart[0].CalcXPosValue(shape.MaxXValue()))
            {
                return GraphSelectType.Right;
            }

            if (e.X <= left && e.X >= tChartGraph.Chart[0].CalcXPosValue(shape.MinXValue()))
            {
                return GraphSelectType.Left;
            }

            return GraphSelectType.Ohter;
        }

        /// <summary>
        /// Steps the cursor to the previous data point at the visible cut-down level. When the
        /// found point lies before _CursorPos, the cursor sat between points and moves to that
        /// point. Otherwise the project's previous location is used.
        /// </summary>
        private void buttonCursorPrev_Click(object sender, EventArgs e)
        {
            DateTime newCursor;

            AS60ConversionItem CursorInfo = _AS60Project.CursorLocation(this._GraphIndex, this._VisibleCutDownType, _CursorPos, false);
            if (CursorInfo == null)
            {
                return;
            }
            if (CursorInfo.EventDateTime < _CursorPos)
            {
                newCursor = CursorInfo.EventDateTime;
            }
            else
            {
                newCursor = _AS60Project.PreviousCursorLocation(this._GraphIndex, CursorInfo.EventDateTime);
            }

            // The step never leaves the visible span; a result before its start is dropped.
            if (newCursor < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
            {
                return;
            }
            // SetCursor collapses the selection to the new time. The extra redraws that follow
            // repeat work SetCursor has already done.
            SetCursor(newCursor);
            DrawCursorInfo(newCursor);
            DrawSelectRange();

            if (_AS60Project[_GraphIndex].Analysis.Sync)
            {
                if (OnGraphSelectRangeChanged != null)
                {
                    OnGraphSelectRangeChanged(_GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, newCursor);
                }
            }
        }

        /// <summary>
        /// Steps from the point at the cursor to the next point. A step past the visible end is
        /// dropped.
        /// </summary>
        private void buttonCursorNext_Click(object sender, EventArgs e)
        {
            AS60ConversionItem CursorInfo = _AS60Project.CursorLocation(this._GraphIndex, this._VisibleCutDownType, _CursorPos, false);
            if (CursorInfo == null)
            {
                return;
            }
            DateTime newCursor = _AS60Project.NextCursorLocation(this._GraphIndex, CursorInfo.EventDateTime);

            if (newCursor > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
            {
                return;
            }
            SetCursor(newCursor);
            DrawCursorInfo(newCursor);
            DrawSelectRange();
            if (_AS60Project[_GraphIndex].Analysis.Sync)
            {
                if (OnGraphSelectRangeChanged != null)
                {
                    OnGraphSelectRangeChanged(_GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, newCursor);
                }
            }

        }

        /// <summary>
        /// The chart's mouse cursor is saved on entry, so MouseMove and MouseLeave can put it back
        /// after showing the split arrow.
        /// </summary>
        private void tChartGraph_MouseEnter(object sender, EventArgs e)
        {
            _Cursor = this.tChartGraph.Cursor;
        }

        private void tChartGraph_MouseLeave(object sender, EventArgs e)
        {
            this.tChartGraph.Cursor = _Cursor;
        }

        /// <summary>
        /// Moves the selection start back one data point. The move is refused when it would leave
        /// the visible span or meet or pass the end. Example: with start 10:00:02 and end 10:00:05,
        /// it goes to the point before 10:00:02.
        /// </summary>
        private void buttonSelectStartBack_Click(object sender, EventArgs e)
        {
            DateTime sPos;
            DateTime newCursor = _AS60Project.PreviousCursorLocation(this._GraphIndex, this._SelectRangeStart);
            if (newCursor < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
            {
                return;
            }
            // The start must stay strictly before the end, so the span keeps a width.
            if (newCursor >= this._SelectRangeEnd)
            {
                return;
            }
            sPos = this._SelectRangeEnd;
            this.SetSelectRange(newCursor, sPos);
            DrawCursorInfo(newCursor);
            SetCursorPos(newCursor);
            if (_AS60Project[_GraphIndex].Analysis.Sync)
            {
                if (OnGraphSelectRangeChanged != null)
                {
                    OnGraphSelectRangeChanged(_GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, newCursor);
                }
            }
        }

        /// <summary>
        /// Moves the start forward one data point, still strictly before the end.
        /// </summary>
        private void buttonSelectStartNext_Click(object sender, EventArgs e)
        {
            DateTime sPos;
            DateTime newCursor = _AS60Project.NextCursorLocation(this._GraphIndex, this._SelectRangeStart);
            if (newCursor < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
            {
                return;
            }
            if (newCursor >= this._SelectRangeEnd)
            {
                return;
            }
            sPos = this._SelectRangeEnd;
            this.SetSelectRange(newCursor, sPos);
            DrawCursorInfo(newCursor);
            SetCursorPos(newCursor);
            if (_AS60Project[_GraphIndex].Analysis.Sync)
            {
                if (OnGraphSelectRangeChanged != null)
                {
                    OnGraphSelectRangeChanged(_GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, newCursor);
                }
            }

        }

        /// <summary>
        /// Moves the selection end back one data point. The move is refused when it would meet or
        /// pass the start.
        /// </summary>
        private void buttonSelectEndBack_Click(object sender, EventArgs e)
        {
            DateTime sPos;
            DateTime newCursor = _AS60Project.PreviousCursorLocation(this._GraphIndex, this._SelectRangeEnd);
            if (newCursor > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
            {
                return;
            }
            if (newCursor <= this._SelectRangeStart)
            {
                return;
            }
            sPos = this._SelectRangeStart;
            this.SetSelectRange(sPos, newCursor);
            DrawCursorInfo(newCursor);
            SetCursorPos(newCursor);
            if (_AS60Project[_GraphIndex].Analysis.Sync)
            {
                if (OnGraphSelectRangeChanged != null)
                {
                    OnGraphSelectRangeChanged(_GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, newCursor);
                }
            }
        }

        /// <summary>
        /// Moves the end forward one point, within the visible span and after the start.
        /// </summary>
        private void buttonSelectEndNext_Click(object sender, EventArgs e)
        {
            DateTime sPos;
            DateTime newCursor = _AS60Project.NextCursorLocation(this._GraphIndex, this._SelectRangeEnd);
            if (newCursor > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
            {
                return;
            }
            if (newCursor <= this._SelectRangeStart)
            {
                return;
            }
            sPos = this._SelectRangeStart;
            this.SetSelectRange(sPos, newCursor);
            DrawCursorInfo(newCursor);
            SetCursorPos(newCursor);
            if (_AS60Project[_GraphIndex].Analysis.Sync)
            {
                if (OnGraphSelectRangeChanged != null)
                {
                    OnGraphSelectRangeChanged(_GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, newCursor);
                }
            }

        }

        /// <summary>
        /// Sets the visible span to a fixed length from the current visible start. It passes false
        /// so the chosen length stays shown.
        /// </summary>
        private void comboBoxLength_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SetRangeDateTime elsewhere resets the index to -1, which raises this event again;
            // the early return ends that pass.
            if (this.comboBoxLength.SelectedIndex == -1)
            {
                return;
            }
            DateTime sStartTime = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate;
            // Example: an entry of 60 seconds with the start at 10:00:00 gives 10:00:00 to
            // 10:01:00. The range is not checked against the recording end here.
            DateTime sEndTime = sStartTime.AddSeconds(AnalysisConst.DisplayLengthSec[this.comboBoxLength.SelectedIndex]);
            SetRangeDateTime(sStartTime, sEndTime, false);
            if (OnOverviewSelectRangeChanged != null)
            {
                OnOverviewSelectRangeChanged(_GraphIndex, _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate, _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }

        /// <summary>
        /// Each Checked change raises ItemCheck and ItemChecked for that row, so series and lists
        /// update row by row.
        /// </summary>
        private void buttonDispAll_Click(object sender, EventArgs e)
        {
            int i;
            for (i = 0; i < this.listViewDisp.Items.Count; i++)
            {
                this.listViewDisp.Items[i].Checked = true;
            }
        }

        private void buttonDispUncheck_Click(object sender, EventArgs e)
        {
            int i;
            for (i = 0; i < this.listViewDisp.Items.Count; i++)
            {
                this.listViewDisp.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// Leaves only the Z rows checked, both Lvz and Lvaz. Any other kind, including the default
        /// case, is unchecked.
        /// </summary>
        private void buttonDispZ_Click(object sender, EventArgs e)
        {
            int i;
            for (i = 0; i < this.listViewDisp.Items.Count; i++)
            {
                CalcItemsBase item = (CalcItemsBase)this.listViewDisp.Items[i].Tag;
                switch (item.Octave)
                {
                    case DataAdditionKind.Lvx:
                    case DataAdditionKind.Lvy:
                    case DataAdditionKind.Lvax:
                    case DataAdditionKind.Lvay:
                    default:
                        this.listViewDisp.Items[i].Checked = false;
                        break;

                    case DataAdditionKind.Lvz:
                    case DataAdditionKind.Lvaz:
                        this.listViewDisp.Items[i].Checked = true;
                        break;
                }
            }
        }
        #endregion
    }
}
