using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using Steema.TeeChart;
using Steema.TeeChart.Export;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Drameza.ELVERIX.AS60.DataProcess;
using System.IO;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// VM-55参照画面
    /// </summary>
    public class GraphVM55 : GraphBase
    {
        /// <summary>
        /// Win32 message that turns a window's redrawing off (wParam false) or back on (wParam
        /// true). InitGraph brackets the chart rebuild with it so that the many series additions do
        /// not each trigger a repaint.
        /// </summary>
        private const int WM_SETREDRAW = 11;

        /// <summary>
        /// Designer container that owns the two context menus; Dispose(bool) disposes it only when
        /// disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The single chart. Its Tools[0] is the CursorTool added in InitGraph, and its Series list
        /// holds the value blocks plus the shapes and markers addressed by AnalysisConstVM55
        /// indices.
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
        /// Menu shown after a drag or a picker update that leaves a non-empty selection. Its items
        /// call the same handlers as the matching items of contextMenuStripButtonProc.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStripGraphSelect;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCapture;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCaptureNonCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCaptureCalc;
        protected System.Windows.Forms.Label labelLength;
        protected System.Windows.Forms.Button buttonRangeUpdate;
        /// <summary>
        /// Preset display lengths. The selected index picks an entry of
        /// AnalysisConst.DisplayLengthSec, and -1 means no preset, which SetRangeDateTime sets
        /// after a manual range change.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxLength;
        /// <summary>
        /// Sync toggle; its handler decides whether this graph follows the source graph's range and
        /// cursor or navigates on its own.
        /// </summary>
        protected System.Windows.Forms.CheckBox checkBoxSync;
        /// <summary>
        /// The two range pickers hold the displayed time span. buttonRangeUpdate reads them back
        /// through DateTimeRangeCheck, and SetCtrlRange writes the stored range into them.
        /// </summary>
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
        /// Menu opened by a right click inside the plotted time range. Its Opening handler greys
        /// out the range commands while the selection is empty.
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
        /// Statistics results of the last Calc, filled by DisplayCalcList; before any calculation
        /// it stays empty.
        /// </summary>
        private System.Windows.Forms.ListView listViewCalc;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        protected System.Windows.Forms.Panel panelCalcBottom;
        protected System.Windows.Forms.Button buttonCopyCalc;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        /// <summary>
        /// Values at the cursor time. DrawCursorInfo rebuilds it on every cursor move, including
        /// every mouse move during a drag.
        /// </summary>
        private System.Windows.Forms.ListView listViewCursor;
        protected System.Windows.Forms.Panel panelAll;
        protected System.Windows.Forms.Panel panelCenter;
        protected System.Windows.Forms.Button buttonSelectStartBack;
        protected System.Windows.Forms.Button buttonSelectStartNext;
        protected System.Windows.Forms.Button buttonSelectEndBack;
        protected System.Windows.Forms.Button buttonSelectEndNext;
        private System.Windows.Forms.Button buttonSelectRangeUpdate;
        /// <summary>
        /// Selection pickers. SetCtrlSelectRange keeps them showing the ordered selection, and
        /// buttonSelectRangeUpdate applies edits made in them.
        /// </summary>
        protected System.Windows.Forms.DateTimePicker dateTimePickerSelectEnd;
        protected System.Windows.Forms.DateTimePicker dateTimePickerSelectStart;
        protected System.Windows.Forms.Label label10;
        protected System.Windows.Forms.Panel panelRight;
        protected System.Windows.Forms.TabControl tabControlGraphInfo;
        protected System.Windows.Forms.TabPage tabPageCursor;
        protected System.Windows.Forms.TabPage tabPageDisp;
        /// <summary>
        /// Kept between exports so the last file name is offered again; a failed save clears the
        /// name.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        /// <summary>
        /// One checkable row per displayable series. Each row's Tag is a CalcItemsBase, and row
        /// index i pairs with Analysis.CalcItem[i], which ItemCheck writes and DrawCursorInfo
        /// counts.
        /// </summary>
        private System.Windows.Forms.ListView listViewDisp;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderColor;
        private System.Windows.Forms.Panel panelDispBottom;
        private System.Windows.Forms.Button buttonDispAll;
        private System.Windows.Forms.Button buttonDispZ;
        private System.Windows.Forms.Button buttonDispUncheck;

        /// <summary>VM-55参照画面のデータ種別の並び（Lv測定）</summary>
        private List<DataKind> _DataKindGraphIdx_Lv;
        /// <summary>VM-55参照画面のデータ種別の並び（Leq測定）</summary>
        private List<DataKind> _DataKindGraphIdx_Leq;

        /// <summary>一覧の表示順のチャンネル（振動速度X・Y・Z、振動加速度X・Y・Z）</summary>
        private static readonly VibrationChannel[] _ListChannels = new VibrationChannel[]
        {
            VibrationChannel.X, VibrationChannel.Y, VibrationChannel.Z,
            VibrationChannel.X, VibrationChannel.Y, VibrationChannel.Z
        };

        /// <summary>一覧の表示順のデータ種別</summary>
        private static readonly DataAdditionKind[] _ListAdditions = new DataAdditionKind[]
        {
            DataAdditionKind.Lvx, DataAdditionKind.Lvy, DataAdditionKind.Lvz,
            DataAdditionKind.Lvax, DataAdditionKind.Lvay, DataAdditionKind.Lvaz
        };

        /// <summary>オーバー・アンダー表示のチャンネル</summary>
        private static readonly VibrationChannel[] _AxisChannels = new VibrationChannel[]
        {
            VibrationChannel.X, VibrationChannel.Y, VibrationChannel.Z
        };

        /// <summary>オーバー・アンダー表示のチャンネル名</summary>
        private static readonly string[] _AxisNames = new string[] { "X ", "Y ", "Z " };

        /// <summary>
        /// Runs when the control first loads: it enables double buffering on the cursor list,
        /// switches the chart grids to dotted lines, creates the statistics object that Calc fills,
        /// and applies the date formats.
        /// </summary>
        private void GraphVM_Load(object sender, EventArgs e)
        {
            //Flickerを停止する
            int style = NativeMethods.SendMessage(listViewCursor.Handle,
                LVM_GETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)0);
            // OR-ing in the double-buffer bit keeps the list's other extended styles, which
            // writing the bit alone would clear. The cursor list is rebuilt on each drag step, and
            // buffering keeps those rebuilds from flickering.
            style |= LVS_EX_DOUBLEBUFFER;
            NativeMethods.SendMessage(listViewCursor.Handle,
                LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)style);

            // Overrides the Solid bottom-grid style set by the designer, for both axes.
            this.tChartGraph.Chart.Axes.Left.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            this.tChartGraph.Chart.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;

            // Calc, DisplayCalcList and CalcCopy read this object. Its results are only used after
            // Calc has set _CalcAlready.
            _AnalysisiStatisticsData = new Drameza.ELVERIX.AS60.DataProcess.AnalysisiStatisticsData();

            // SetDateNotation reads the project's display range, so the project and graph index
            // must already be assigned when the control loads.
            SetDateNotation();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GraphVM55()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // A monospaced label font matters here. tChartGraph_GetAxisLabel pads left-axis labels
            // to 10 characters, and that only lines them up at the right edge when every character
            // has the same width.
            this.tChartGraph.Axes.Left.Labels.Font.Name = "Courier New";
            this.tChartGraph.Axes.Left.Labels.Font.Size = 8;
            this.tChartGraph.Axes.Left.Labels.Font.SizeFloat = 8F;
            // The bottom axis gets the same monospaced 8-point font, replacing the designer's
            // Times New Roman 10.
            this.tChartGraph.Axes.Bottom.Labels.Font.Name = "Courier New";
            this.tChartGraph.Axes.Bottom.Labels.Font.Size = 8;
            this.tChartGraph.Axes.Bottom.Labels.Font.SizeFloat = 8F;


            // Series order inside one axis group for data not recorded in Leq mode. A DataKind's
            // IndexOf in this list is its offset from the group base. For example, Lmax is at
            // offset 3, so X-velocity Lmax is 0+3 and Y-velocity Lmax is 9+3 = 12 inside a block.
            _DataKindGraphIdx_Lv = new List<DataKind>();
            _DataKindGraphIdx_Lv.Add(DataKind.Lv);
            _DataKindGraphIdx_Lv.Add(DataKind.Leq);
            _DataKindGraphIdx_Lv.Add(DataKind.Lmax);
            _DataKindGraphIdx_Lv.Add(DataKind.Lmin);

            // Series order for Leq-mode data, eight kinds from Leq at offset 0 to LN5 at offset 7.
            // For example, Z-acceleration LN3 is 45+5 = 50 inside a block.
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
        /// グラフ参照データをVM-55参照画面のデータ順
        /// （Lv・Lveq・Lvmax・Lvmin、Lveq・Lvmax・Lvmin・LN1～LN5）に並び変えた物
        /// </summary>
        public enum VM55LvGraphData
        {
            /// <summary>X Lv。</summary>
            X_Lv = 0,
            /// <summary>X Lveq。</summary>
            X_Lveq,
            /// <summary>X Lvmax。</summary>
            X_Lvmax,
            /// <summary>X Lvmin。</summary>
            X_Lvmin,
            /// <summary>Y Lv。</summary>
            Y_Lv,
            /// <summary>Y Lveq。</summary>
            Y_Lveq,
            /// <summary>Y Lvmax。</summary>
            Y_Lvmax,
            /// <summary>Y Lvmin。</summary>
            Y_Lvmin,
            /// <summary>Z Lv。</summary>
            Z_Lv,
            /// <summary>Z Lveq。</summary>
            Z_Lveq,
            /// <summary>Z Lvmax。</summary>
            Z_Lvmax,
            /// <summary>Z Lvmin。</summary>
            Z_Lvmin,

            /// <summary>X Lva。</summary>
            X_Lva,
            /// <summary>X Lvaeq。</summary>
            X_Lvaeq,
            /// <summary>X Lvamax。</summary>
            X_Lvamax,
            /// <summary>X Lvamin。</summary>
            X_Lvamin,
            /// <summary>Y Lva。</summary>
            Y_Lva,
            /// <summary>Y Lvaeq。</summary>
            Y_Lvaeq,
            /// <summary>Y Lvamax。</summary>
            Y_Lvamax,
            /// <summary>Y Lvamin。</summary>
            Y_Lvamin,
            /// <summary>Z Lva。</summary>
            Z_Lva,
            /// <summary>Z Lvaeq。</summary>
            Z_Lvaeq,
            /// <summary>Z Lvamax。</summary>
            Z_Lvamax,
            /// <summary>Z Lvamin。</summary>
            Z_Lvamin,
        }

        /// <summary>
        /// グラフ参照データをVM-55参照画面のデータ順
        /// （Lveq・Lvmax・Lvmin・LN1～LN5）に並び変えた物
        /// </summary>
        public enum VM55LeqGraphData
        {
            /// <summary>X Lveq。</summary>
            X_Lveq = 0,
            /// <summary>X Lvmax。</summary>
            X_Lvmax,
            /// <summary>X Lvmin。</summary>
            X_Lvmin,
            /// <summary>X LvN1。</summary>
            X_LvN1,
            /// <summary>X LvN2。</summary>
            X_LvN2,
            /// <summary>X LvN3。</summary>
            X_LvN3,
            /// <summary>X LvN4。</summary>
            X_LvN4,
            /// <summary>X LvN5。</summary>
            X_LvN5,
            /// <summary>Y Lveq。</summary>
            Y_Lveq,
            /// <summary>Y Lvmax。</summary>
            Y_Lvmax,
            /// <summary>Y Lvmin。</summary>
            Y_Lvmin,
            /// <summary>Y LvN1。</summary>
            Y_LvN1,
            /// <summary>Y LvN2。</summary>
            Y_LvN2,
            /// <summary>Y LvN3。</summary>
            Y_LvN3,
            /// <summary>Y LvN4。</summary>
            Y_LvN4,
            /// <summary>Y LvN5。</summary>
            Y_LvN5,
            /// <summary>Z Lveq。</summary>
            Z_Lveq,
            /// <summary>Z Lvmax。</summary>
            Z_Lvmax,
            /// <summary>Z Lvmin。</summary>
            Z_Lvmin,
            /// <summary>Z LvN1。</summary>
            Z_LvN1,
            /// <summary>Z LvN2。</summary>
            Z_LvN2,
            /// <summary>Z LvN3。</summary>
            Z_LvN3,
            /// <summary>Z LvN4。</summary>
            Z_LvN4,
            /// <summary>Z LvN5。</summary>
            Z_LvN5,
            
            /// <summary>X Lvaeq。</summary>
            X_Lvaeq,
            /// <summary>X Lvamax。</summary>
            X_Lvamax,
            /// <summary>X Lvamin。</summary>
            X_Lvamin,
            /// <summary>X LvaN1。</summary>
            X_LvaN1,
            /// <summary>X LvaN2。</summary>
            X_LvaN2,
            /// <summary>X LvaN3。</summary>
            X_LvaN3,
            /// <summary>X LvaN4。</summary>
            X_LvaN4,
            /// <summary>X LvaN5。</summary>
            X_LvaN5,
            /// <summary>Y Lvaeq。</summary>
            Y_Lvaeq,
            /// <summary>Y Lvamax。</summary>
            Y_Lvamax,
            /// <summary>Y Lvamin。</summary>
            Y_Lvamin,
            /// <summary>Y LvaN1。</summary>
            Y_LvaN1,
            /// <summary>Y LvaN2。</summary>
            Y_LvaN2,
            /// <summary>Y LvaN3。</summary>
            Y_LvaN3,
            /// <summary>Y LvaN4。</summary>
            Y_LvaN4,
            /// <summary>Y LvaN5。</summary>
            Y_LvaN5,
            /// <summary>Z Lvaeq。</summary>
            Z_Lvaeq,
            /// <summary>Z Lvamax。</summary>
            Z_Lvamax,
            /// <summary>Z Lvamin。</summary>
            Z_Lvamin,
            /// <summary>Z LvaN1。</summary>
            Z_LvaN1,
            /// <summary>Z LvaN2。</summary>
            Z_LvaN2,
            /// <summary>Z LvaN3。</summary>
            Z_LvaN3,
            /// <summary>Z LvaN4。</summary>
            Z_LvaN4,
            /// <summary>Z LvaN5。</summary>
            Z_LvaN5,
        }
        
        /// <summary>
        /// 解析系リソースを解放
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose. On the finalizer path
            // (disposing false) only the base call runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer-generated layout. Both context menus route their items to the same click
        /// handlers, and the capture items pass their mode in Tag: "0" copies without the
        /// calculation-range shape and "1" copies it as drawn. Bottom and left axis limits are not
        /// automatic because SetCtrlRange and SetAxisY set them. The hidden right axis spans 0 to
        /// 100 and carries the selection shapes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphVM55));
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
            this.tChartGraph.Header.Lines = new string[] { "" };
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

        #region IDispose
        /// <summary>Windowsハンドルを破棄する</summary>
        public override void Dispose()
        {
            //WindowsFormsのバグ回避
            this.DestroyHandle();
            // DestroyHandle runs first, so base.Dispose starts with the window handle already
            // gone.
            base.Dispose();
        }

        /// <summary>ハンドルが破棄されると発生する</summary>
        /// <param name="e">イベントデータを格納しているEventArgs</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Only forwards to the base; no extra teardown happens here.
            base.OnHandleDestroyed(e);
        }
        #endregion


        #region "UI"
        /// <summary>
        /// Applies the range pickers. dateTimePickerRangeChange orders and clamps them, enforces
        /// the minimum span and stores the result as the display range, then the owner is told the
        /// new range.
        /// </summary>
        private void buttonRangeUpdate_Click(object sender, EventArgs e)
        {
            dateTimePickerRangeChange(dateTimePickerRangeStart, dateTimePickerRangeEnd);

            //Owner側の描画要求
            if (OnOverviewSelectRangeChanged != null)
            {
                // The event carries the stored project range rather than the picker values,
                // because the clamping step may have changed them.
                OnOverviewSelectRangeChanged(this._GraphIndex,
                    this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate,
                    this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }

        /// <summary>
        /// Raised before the row's check state changes, so the new state comes from e.NewValue and
        /// not from the row. The handler maps the row to a chart series index, records the choice
        /// in Analysis.CalcItem, and shows that series only in the cut-down block currently on
        /// screen.
        /// </summary>
        private void listViewDisp_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The row's Tag supplies the axis and quantity through Octave, and the kind through
            // Index.
            CalcItemsBase cItem = (CalcItemsBase)this.listViewDisp.Items[e.Index].Tag;
            int i = 0;
            VibrationChannel vibCh = VibrationChannel.X;
            // Base offset of the axis group inside a 54-series block: X, Y and Z velocity at 0, 9
            // and 18, and X, Y and Z acceleration at 27, 36 and 45. Any other Octave leaves i at 0
            // and vibCh at X.
            switch (cItem.Octave)
            {
                case DataAdditionKind.Lvx:
                    vibCh = VibrationChannel.X;
                    break;

                case DataAdditionKind.Lvy:
                    vibCh = VibrationChannel.Y;
                    i = 9;
                    break;

                case DataAdditionKind.Lvz:
                    vibCh = VibrationChannel.Z;
                    i = 18;
                    break;

                case DataAdditionKind.Lvax:
                    vibCh = VibrationChannel.X;
                    i = 27;
                    break;

                case DataAdditionKind.Lvay:
                    vibCh = VibrationChannel.Y;
                    i = 36;
                    break;

                case DataAdditionKind.Lvaz:
                    vibCh = VibrationChannel.Z;
                    i = 45;
                    break;

            }

            //チャンネル有効かどうか
            if (!_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(vibCh))
                return;

            //データセット位置の算出
            int m = 0;
            // The kind's offset inside the group depends on the measurement mode, because the two
            // modes use different kind lists. Example: in Leq mode, Y-velocity Lmin gives 9 + 2 =
            // 11.
            if (this._AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
            {
                m = _DataKindGraphIdx_Leq.IndexOf(cItem.Index);        
            }
            else
            {
                m = _DataKindGraphIdx_Lv.IndexOf(cItem.Index);
            }
            

            // A kind absent from the list leaves i at the group base.
            if (m != -1)
                i += m;

            #region "表示設定、非表示"
            //解析切り替え
            _AS60Project[this._GraphIndex].Analysis.CalcItem[e.Index] = e.NewValue == System.Windows.Forms.CheckState.Checked;
            // Each cut-down type owns one 54-series block, so the same logical series exists once
            // per type at i + type value × 54. Only the copy in _VisibleCutDownType can become
            // visible, and the copies in the other blocks are set hidden.
            foreach (CutDownType cutType in System.Enum.GetValues(typeof(CutDownType)))
            {
                //解析表示設定の画面表示設定(CalcItemにsetした時点で、onchangeが入ってるぽい）
                bool flag = _AS60Project[this._GraphIndex].Analysis.CalcItem[e.Index] && cutType == this._VisibleCutDownType;
                // Example: i = 11 and a cut-down type whose value is 2 address series 11 + 108 =
                // 119.
                this.tChartGraph.Series[i + (int)cutType * 54].Visible = flag;
                //解析表示設定のデータに追加
                if (cutType == this._VisibleCutDownType)
                    cItem.Disp = flag;
            }
            #endregion
        }

        /// <summary>
        /// Raised after the check state has changed, so code reading Items[i].Checked sees the new
        /// value. That is why the cursor list, the calculation list and the over/under markers are
        /// refreshed here and not in ItemCheck.
        /// </summary>
        private void listViewDisp_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            //カーソル再描画
            DrawCursorInfo(this._CursorPos);

            // Exceptions from these refreshes are discarded here. DisplayCalcList returns at once
            // when no calculation has run.
            try
            {
                DisplayCalcList();
                SetVisibleOverUnderMarker();
            }
            catch {}
        }

        /// <summary>
        /// 表示・非表示の切替と、現在の表示設定によりX・Y・Z・振動加速度LvMax・LvMin用の折線を描画
        /// 初期表示時はすべてDisp=Trueなので、全部表示。
        /// 表示が変わり次第書き換える方針でユーザビリティ向上
        /// </summary>
        private void SetVisibleOverUnderMarker()
        {
            // One flag per axis. An axis counts as shown when any checked row belongs to it,
            // whether velocity or acceleration.
            bool X = false;
            bool Y = false;
            bool Z = false;
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                if (listViewDisp.Items[i].Checked)
                {
                    CalcItemsBase cItem = (CalcItemsBase)this.listViewDisp.Items[i].Tag;
                    switch (cItem.Octave)
                    {
                        case DataAdditionKind.Lvx:
                        case DataAdditionKind.Lvax:
                            X = true;
                            break;

                        case DataAdditionKind.Lvy:
                        case DataAdditionKind.Lvay:
                            Y = true;
                            break;

                        case DataAdditionKind.Lvz:
                        case DataAdditionKind.Lvaz:
                            Z = true;
                            break;

                        default:
                            break;
                    }
                }
            }

            // The over and under markers of an axis share that axis's flag, so they appear and
            // disappear together. Example: checking only Y-acceleration rows shows the two Y
            // markers and hides the X and Z pairs.
            this.tChartGraph.Series[AnalysisConstVM55.GraphOverXMarker].Visible = X;
            this.tChartGraph.Series[AnalysisConstVM55.GraphUnderXMarker].Visible = X;

            this.tChartGraph.Series[AnalysisConstVM55.GraphOverYMarker].Visible = Y;
            this.tChartGraph.Series[AnalysisConstVM55.GraphUnderYMarker].Visible = Y;

            this.tChartGraph.Series[AnalysisConstVM55.GraphOverZMarker].Visible = Z;
            this.tChartGraph.Series[AnalysisConstVM55.GraphUnderZMarker].Visible = Z;

        }

        /// <summary>
        /// The right button opens the range menu inside the data area, or the Y-scale dialog left
        /// of it. The left button starts a drag: it either moves one edge of the selection or
        /// begins a new selection at the clicked time, then redraws and, with Sync on, informs the
        /// owner.
        /// </summary>
        private void tChartGraph_MouseDown(object sender, MouseEventArgs e)
        {
            // Tools[0] is the vertical CursorTool that InitGraph adds.
            CursorTool cursor = (CursorTool)tChartGraph.Tools[0];

            Double x = this.tChartGraph.Chart[0].XScreenToValue(e.X);

            try
            {
                #region "右ボタンClick"
                //右ボタンClick
                if (e.Button == MouseButtons.Right)
                {
                    // The bottom axis minimum is ReviewSelectStartDate (set in SetCtrlRange), so a
                    // time before it means the click landed left of the plot area.
                    DateTime value = DateTime.FromOADate(this.tChartGraph.Chart[0].XScreenToValue(e.X));

                    //「▲」前で右クリック => 範囲選択部を右クリックした時の処理
                    if (value >= this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate)
                    {
                        // The menu position is converted from chart client coordinates to screen
                        // coordinates, which this Show overload takes.
                        Point p = new Point();
                        p.X = e.X;
                        p.Y = e.Y;
                        this.contextMenuStripButtonProc.Show(this.tChartGraph.PointToScreen(p));
                        return;
                    }

                    //「▲」左クリック => YScale変更ダイアログ
                    FormGraphConfigBasic owner = new FormGraphConfigBasic();
                    //Y軸スケール
                    owner.YScaleItem = this._AS60Project[this._GraphIndex].Analysis.AnalysisScale;
                    owner.SetAnotherUnit(_AS60Project[_GraphIndex].Data.InformationData.AnotherUnit);
                    // Only an OK result reapplies the Y range and raises OnChangeYScale.
                    if (owner.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ResetGraphYRange();

                        //Owner側の描画要求
                        if (OnChangeYScale != null)
                        {
                            this.OnChangeYScale(this._GraphIndex);
                        }
                    }
                    // A right click never starts a drag, so the drag flag is cleared before
                    // leaving.
                    this._MouseDown = false;

                    return;
                }
                #endregion

                #region "左ボタンClick"
                //左ボタンClick以外は何もしない
                if (e.Button != MouseButtons.Left)
                    return;

                //SyncをONにして、原点解析Graphのみ
                if ((_AS60Project[_GraphIndex].Analysis.Sync) && (_GraphIndex != _AS60Project.SelectGraphIndex))
                    return;

                // The click time is clamped to the displayed range. For example, a click past the
                // right end of the axis becomes ReviewSelectEndDate, so the selection stays inside
                // the visible span.
                DateTime cursorTime = DateTime.FromOADate(this.tChartGraph.Chart[0].XScreenToValue(e.X));

                //データから逸脱したクリックの補正
                if (cursorTime < this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate)
                {
                    cursorTime = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate;
                }
                if (cursorTime > this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate)
                {
                    cursorTime = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate;
                }

                // From here on, MouseMove treats pointer movement as a drag until MouseUp clears
                // the flag.
                this._MouseDown = true;
                Shape shape = (Shape)tChartGraph.Chart.Series[AnalysisConstVM55.GraphSelectRange];

                // Which edge, if any, is under the pointer decides what the drag edits;
                // CheckSelectType applies a 5-pixel window at each edge.
                this._DragState = CheckSelectType(shape, e);
                //画面表示変更チェック
                UpdateListViewDispLN();
                
                switch (this._DragState)
                {
                    // A click away from both edges collapses the selection to the clicked instant
                    // and makes the shape a zero-width band. The drag is then switched to Right,
                    // so moving the mouse extends the end while the start stays at the click.
                    case GraphSelectType.Ohter:
                        //クリックポイント
                        this._SelectRangeStart = cursorTime;
                        this._SelectRangeEnd = cursorTime;
                        //カーソル位置移動
                        cursor.XValue = cursorTime.ToOADate();
                        //選択エリアの初期化
                        shape.Clear();
                        // The shape's two points sit at -1000 and 1000 on the hidden right axis,
                        // whose range is 0 to 100, so the rectangle always spans the full plot
                        // height.
                        shape.Add(cursor.XValue, -1000);
                        shape.Add(cursor.XValue, 1000);

                        //カーソルデータの作成
                        DrawCursorInfo(this._SelectRangeStart);

                        //ドラック開始位置を強制的に「右」
                        this._DragState = GraphSelectType.Right;
                        break;

                    // Grabbing the left edge moves only the start; the end stays where it was.
                    case GraphSelectType.Left:
                        this._SelectRangeStart = cursorTime;
                        //カーソルデータの作成
                        DrawCursorInfo(cursorTime);
                        break;

                    // Grabbing the right edge moves only the end.
                    case GraphSelectType.Right:
                        this._SelectRangeEnd = cursorTime;
                        //カーソルデータの作成
                        DrawCursorInfo(cursorTime);
                        break;
                }

                //選択範囲の開始位置の設定
                DrawSelectRange();

                //Owner側の描画要求
                if (this._AS60Project[this._GraphIndex].Analysis.Sync)
                {
                    if (this.OnGraphSelectRangeChanged != null)
                    {
                        this.OnGraphSelectRangeChanged(_GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, cursorTime);
                    }
                }
                #endregion
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ends a left-button drag. It puts the selection in ascending order, then offers the
        /// selection menu only when the band has a non-zero width.
        /// </summary>
        private void tChartGraph_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                //左ボタンClick以外は何もしない
                if (e.Button != MouseButtons.Left)
                    return;

                if (this._AS60Project == null)
                    return;

                //SyncをONにして、原点解析Graphのみ
                if ((_AS60Project[_GraphIndex].Analysis.Sync) && (_GraphIndex != _AS60Project.SelectGraphIndex))
                    return;

                _MouseDown = false;

                DateTime time;

                //選択範囲の開始/終了が逆
                if (this._SelectRangeStart > this._SelectRangeEnd)
                {
                    // Dragging the end left past the start leaves start > end. Swapping here gives
                    // every later command an ordered pair; for example, start 10:05 and end 10:02
                    // become 10:02–10:05.
                    time = this._SelectRangeStart;
                    this._SelectRangeStart = this._SelectRangeEnd;
                    this._SelectRangeEnd = time;
                }

                //範囲がなければなんもしない
                Shape shape = (Shape)this.tChartGraph.Chart.Series[AnalysisConstVM55.GraphSelectRange];
                // A shape without exactly two points, or with equal x values as after a plain
                // click, leaves nothing to act on, so no menu opens.
                if (shape.XValues.Count != 2)
                    return;

                if (shape.XValues[0] == shape.XValues[1])
                    return;

                // The sender is the chart itself, since this handler is attached only to
                // tChartGraph.
                TChart chart = (TChart)sender;

                Point point = new Point();
                point.X = e.X;
                point.Y = e.Y;
                //メニューの表示
                this.contextMenuStripGraphSelect.Show(chart.PointToScreen(point));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Without a pressed button, only the pointer shape changes: VSplit over a selection edge
        /// inside the plot, and the remembered cursor outside it. With the left button held after a
        /// MouseDown here, it moves the edge chosen at MouseDown, redraws, and forwards the range
        /// when Sync is on.
        /// </summary>
        private void tChartGraph_MouseMove(object sender, MouseEventArgs e)
        {
            CursorTool cursor = (CursorTool)tChartGraph.Tools[0];

            DateTime time;

            Double x = this.tChartGraph.Chart[0].XScreenToValue(e.X);
            Double y = this.tChartGraph.Chart[0].YScreenToValue(e.Y);

            try
            {
                if (this._AS60Project == null)
                    return;

                // While _NoUpdate is set, pointer movement is ignored, as are axis labels, the
                // title overlay and resizes in the handlers below.
                if (this._NoUpdate)
                    return;

                #region "マウスクリックがされていない場合"
                // Hover path. Before InitGraph has added the selection shape, the series list is
                // shorter than GraphSelectRange and the check below returns early.
                if (this._MouseDown == false)
                {
                    //カーソルが画面設定(Windowsハンドル＋データ領域）された後で動かないと発生する？
                    if (tChartGraph.Series.Count < AnalysisConstVM55.GraphSelectRange)
                        return;

                    Shape shape = (Shape)this.tChartGraph.Series[AnalysisConstVM55.GraphSelectRange];
                    
                    // Outside the displayed time span or the left axis's value range the pointer
                    // is over axes or margins, so the cursor saved in MouseEnter is restored.
                    if (x < this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate.ToOADate()
                        || x > this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate.ToOADate())
                    {
                        this.tChartGraph.Cursor = this._Cursor;
                        return;
                    }

                    if (y < this.tChartGraph.Axes.Left.Minimum
                        || y > this.tChartGraph.Axes.Left.Maximum)
                    {
                        this.tChartGraph.Cursor = this._Cursor;
                        return;
                    }

                    // Only the two edges change the pointer; other positions fall through the
                    // switch without a change.
                    switch (this.CheckSelectType(shape, e))
                    {
                        case GraphSelectType.Left:
                        case GraphSelectType.Right:
                            this.tChartGraph.Cursor = Cursors.VSplit;
                            break;
                    }
                    return;
                }
                #endregion

                #region "マウスドラック中"
                //左ボタンClick時だけ処理
                if (e.Button != MouseButtons.Left)
                    return;

                //SyncをONにして、原点解析Graphのみ
                if ((_AS60Project[_GraphIndex].Analysis.Sync) && (_GraphIndex != _AS60Project.SelectGraphIndex))
                    return;


                // Drag path. The time is clamped as in MouseDown, and only the edge fixed by
                // _DragState moves. The other edge stays even when the pointer crosses it, and
                // MouseUp later swaps the pair.
                if (_MouseDown)
                {
                    try
                    {
                        time = DateTime.FromOADate(this.tChartGraph.Chart[0].XScreenToValue(e.X));
                        //データから逸脱したクリックの補正
                        if (time < this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate)
                        {
                            time = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate;
                        }
                        if (time > this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate)
                        {
                            time = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate;
                        }
                        cursor.XValue = time.ToOADate();

                        if (this._DragState == GraphSelectType.Left)
                        {
                            this._SelectRangeStart = time;
                        }
                        else
                        {
                            this._SelectRangeEnd = time;
                        }

                        //選択範囲の開始/終了位置の設定・描画
                        DrawSelectRange();

                        //カーソルデータの作成
                        DrawCursorInfo(time);

                        // Refresh paints at once, so the band and cursor list follow the pointer
                        // during the drag.
                        this.Refresh();

                        //Owner側の描画要求
                        if (this._AS60Project[this._GraphIndex].Analysis.Sync)
                        {
                            if (this.OnGraphSelectRangeChanged != null)
                            {
                                this.OnGraphSelectRangeChanged(this._GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, time);
                            }
                        }

                    }
                    catch {
                    }
                }
                #endregion
            }
            catch {
            }
        }

        /// <summary>
        /// Pads left-axis labels to 10 characters with leading spaces. For example, "-20" becomes
        /// seven spaces plus "-20", so labels of different lengths end at the same column in the
        /// monospaced font.
        /// </summary>
        private void tChartGraph_GetAxisLabel(object sender, GetAxisLabelEventArgs e)
        {
            if (this._AS60Project == null)
                return;

            if (this._NoUpdate)
                return;
            
            // Labels longer than 10 characters are left as they are, because PadLeft never
            // shortens text.
            if (sender.Equals(this.tChartGraph.Axes.Left))
            {
                // Y軸ラベルを右寄せ
                e.LabelText = e.LabelText.PadLeft(10);
            }
        }
        
        /// <summary>
        /// Draws2Dの直後に呼ばれる（Steema イベント）
        ///グラフタイトルなど
        /// </summary>
        /// <param name="sender"><see cref="Steema.TeeChart.TChart"/>.</param>
        /// <param name="g"></param>
        private void tChartGraph_AfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {
            if (this._AS60Project == null)
                return;

            if (this._NoUpdate)
                return;
            
            // Both strings use the anchor (70, 25) inside the 45-pixel top margin. Near alignment
            // starts the file name at x = 70, and far alignment makes the unit text end at that
            // point, just left of the file name.
            g.SetTextAlign(StringAlignment.Near);
            g.TextOut(70, 25, Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_FileName + this._AS60Project[this._GraphIndex].Data.InformationData.StoreFileName);

            g.SetTextAlign(StringAlignment.Far);
            string unit = _AS60Project[_GraphIndex].Data.InformationData.AnotherUnit;
            // An empty AnotherUnit falls back to the label "dB".
            if (unit == "")
            {
                unit = "dB";
            }
            g.TextOut(70, 25, unit);
        }

        /// <summary>振動波形の線をクリックした時。
        ///振動波形(初期非表示)を表示され、wav確認可能
        /// </summary>
        private void tChartGraph_ClickSeries(object sender, Series s, int valueIndex, System.Windows.Forms.MouseEventArgs e)
        {
            //一番最後の振動波形の折線でなければ、無視
            if (s != this.tChartGraph[AnalysisConstVM55.GraphSoundMarker])
                return;

            // Only a click on the series at GraphSoundMarker gets here, and the only effect is
            // this information message.
            MessageBox.Show(CommonResource.VibrationWavePlayWarn, CommonResource.InformationTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Wired to the cursor tool's Change event in InitGraph. The method has no body, so moving
        /// the cursor tool itself updates nothing here.
        /// </summary>
        private void OnCursorChangeEvent(object sender, CursorChangeEventArgs e)
        {
            //範囲選択の場合の動作が通常のカーソルと違うため、マウスドラックで対応
        }
        #endregion

        #region "イベント"
        #region "「表示～」クリック"
        /// <summary>
        /// Marks the selection invalid. The item is disabled while the work runs and checked on
        /// entry, so a click arriving meanwhile returns at once. The guard reads
        /// toolStripMenuItemDisable even when the button-menu item raised the event.
        /// OnCommandRun(true) before and OnCommandRun(false) in finally bracket the work, and
        /// finally also restores the item and pointer when SelectTimeInvalid throws.
        /// </summary>
        private void toolStripMenuItemDisable_Click(object sender, EventArgs e)
        {
            try
            {
                //グレーアウト状態(処理中)にクリックしても何もしない
                if (!toolStripMenuItemDisable.Enabled)
                    return;

                //Owner側の描画要求
                if (OnCommandRun != null)
                {
                    this.OnCommandRun(true);
                }

                // The previous pointer is saved so that finally can restore it after the wait
                // cursor.
                System.Windows.Forms.Cursor current = System.Windows.Forms.Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemDisable.Enabled = false;
                try
                {
                    SelectTimeInvalid();
                }
                finally
                {
                    //Owner側の描画要求
                    if (OnCommandRun != null)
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

        /// <summary>
        /// Same bracket as the disable handler, around SelectTimeEnable, which clears the invalid
        /// mark over the selection.
        /// </summary>
        private void toolStripMenuItemEnable_Click(object sender, EventArgs e)
        {
            try
            {
                //グレーアウト状態(処理中)にクリックしても何もしない
                if (!toolStripMenuItemEnable.Enabled)
                    return;

                //Owner側の描画要求
                if (OnCommandRun != null)
                {
                    this.OnCommandRun(true);
                }

                System.Windows.Forms.Cursor current = System.Windows.Forms.Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemEnable.Enabled = false;
                try
                {
                    SelectTimeEnable();
                }
                finally
                {
                    //Owner側の描画要求
                    if (OnCommandRun != null)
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

        /// <summary>
        /// Same bracket around SelectTimeZoom, which turns the selection into the new display
        /// range, or shows an error when the selection is shorter than MinimumRange.
        /// </summary>
        private void toolStripMenuItemZoom_Click(object sender, EventArgs e)
        {
            try
            {
                //グレーアウト状態(処理中)にクリックしても何もしない
                if (!toolStripMenuItemZoom.Enabled)
                    return;

                //Owner側の描画要求
                if (OnCommandRun != null)
                {
                    this.OnCommandRun(true);
                }
                System.Windows.Forms.Cursor current = System.Windows.Forms.Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemZoom.Enabled = false;
                try
                {
                    SelectTimeZoom();
                }
                finally
                {
                    //Owner側の描画要求
                    if (OnCommandRun != null)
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

        /// <summary>
        /// Same bracket around SelectTimeCreateUserMarker, which sets a user marker over the
        /// selection and notifies the owner.
        /// </summary>
        private void toolStripMenuItemCreateMarker_Click(object sender, EventArgs e)
        {
            try
            {
                //グレーアウト状態(処理中)にクリックしても何もしない
                if (!toolStripMenuItemCreateMarker.Enabled)
                    return;

                //Owner側の描画要求
                if (OnCommandRun != null)
                {
                    this.OnCommandRun(true);
                }

                System.Windows.Forms.Cursor current = System.Windows.Forms.Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemCreateMarker.Enabled = false;
                try
                {
                    SelectTimeCreateUserMarker();
                }
                finally
                {
                    //Owner側の描画要求
                    if (OnCommandRun != null)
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

        /// <summary>
        /// Same bracket around SelectTimeDeleteUserMarker, which removes user markers over the
        /// selection.
        /// </summary>
        private void toolStripMenuItemDeleteMarker_Click(object sender, EventArgs e)
        {
            try
            {
                //グレーアウト状態(処理中)にクリックしても何もしない
                if (!toolStripMenuItemDeleteMarker.Enabled)
                    return;

                //Owner側の描画要求
                if (OnCommandRun != null)
                {
                    this.OnCommandRun(true);
                }

                System.Windows.Forms.Cursor current = System.Windows.Forms.Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemDeleteMarker.Enabled = false;
                try
                {
                    SelectTimeDeleteUserMarker();
                }
                finally
                {
                    //Owner側の描画要求
                    if (OnCommandRun != null)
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

        /// <summary>
        /// Same bracket around the statistics run. Demo mode (per HaspInfo) returns before
        /// OnCommandRun is raised, so a refused calculation produces no start/stop pair for the
        /// owner.
        /// </summary>
        private void toolStripMenuItemCalc_Click(object sender, EventArgs e)
        {
            try
            {
                //グレーアウト状態(処理中)にクリックしても何もしない
                if (!toolStripMenuItemCalc.Enabled)
                    return;

                if (HaspInfo.Instance().DemoMode)
                {
                    MessageBox.Show(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormMain_HaspDemoCalcMsg, CommonResource.InformationTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                //Owner側の描画要求
                if (OnCommandRun != null)
                {
                    this.OnCommandRun(true);
                }

                System.Windows.Forms.Cursor current = System.Windows.Forms.Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemCalc.Enabled = false;
                try
                {
                    SelectTimeCalc();
                }
                finally
                {
                    //Owner側の描画要求
                    if (OnCommandRun != null)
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
        #endregion

        #region "[解析表示ボタン→一覧コピー]クリック"
        /// <summary>
        /// This item is hidden every time contextMenuStripButtonProc opens, so buttonCopyCalc is
        /// the visible route to CalcCopy. HaspCheck runs first, then DemoMode decides whether the
        /// copy is refused.
        /// </summary>
        private void toolStripMenuItemProcCalcCopy_Click(object sender, EventArgs e)
        {
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormMain_HaspDemoErrMsg, CommonResource.InformationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            CalcCopy();
        }
        #endregion

        #region "[解析表示ボタン_出力]クリック"
        /// <summary>
        /// The output items of both menus land here. Demo mode refuses the export with a message
        /// before any dialog opens.
        /// </summary>
        private void toolStripMenuItemOutput_Click(object sender, EventArgs e)
        {
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormMain_HaspDemoErrMsg, CommonResource.InformationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            OutputValue();
        }
        #endregion


        #region "「グラフコピー」「グラフコピー（[S],[C]を除く）」クリック"
        /// <summary>
        /// Copies the chart image to the clipboard in two formats. For Tag "0" the
        /// calculation-range shape is hidden first and shown again afterwards, so the copy omits it
        /// while the screen ends up as before.
        /// </summary>
        private void toolStripMenuItemGraphCapture_Click(object sender, EventArgs e)
        {
            Shape sC = (Shape)tChartGraph.Chart.Series[AnalysisConstVM55.GraphCalcRange];

            if ((string)((ToolStripMenuItem)sender).Tag == "0")
            {
                sC.Visible = false;
            }
            // The export bitmap is sized to the control's current width and height.
            this.tChartGraph.Export.Image.Bitmap.Width = this.tChartGraph.Width;
            this.tChartGraph.Export.Image.Bitmap.Height = this.tChartGraph.Height;

            // The chart is saved as a BMP file into memory. That stream supplies the Image for the
            // Bitmap format and, without its file header, the DIB.
            MemoryStream ms = new MemoryStream();
            BITMAPFILEHEADER bfh = new BITMAPFILEHEADER();
            this.tChartGraph.Export.Image.Bitmap.Save(ms);

            Image img = Image.FromStream(ms);

            MemoryStream dib = new MemoryStream();
            // GetBuffer returns the whole internal array, which can be longer than the written
            // data, so the byte count comes from ms.Length minus the header size.
            byte[] memData = ms.GetBuffer();
            dib.Write(memData, System.Runtime.InteropServices.Marshal.SizeOf(bfh), (int)ms.Length - System.Runtime.InteropServices.Marshal.SizeOf(bfh));

            DataObject obj = new DataObject();
            // Offering both Bitmap and Dib lets receivers that accept only one of the two formats
            // paste the image.
            obj.SetData(DataFormats.Bitmap, img);
            obj.SetData(DataFormats.Dib, dib);

            // Passing true keeps the data on the clipboard after this application exits.
            Clipboard.SetDataObject(obj, true);
            // Restored only for the mode that hid it; with Tag "1" the shape was not touched.
            if ((string)((ToolStripMenuItem)sender).Tag == "0")
            {
                sC.Visible = true;
            }
        }
        #endregion

        #region "コントロール表示処理"
        /// <summary>
        /// Range commands need a non-zero selection. When start equals end, as after a click or a
        /// cursor step, all seven range items are greyed out. The calculation-copy item is hidden
        /// on every opening.
        /// </summary>
        private void contextMenuStripButtonProc_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.toolStripMenuItemProcCalc.Enabled = this._SelectRangeStart != this._SelectRangeEnd;
            this.toolStripMenuItemProcCreateMarker.Enabled = this._SelectRangeStart != this._SelectRangeEnd;
            this.toolStripMenuItemProcDeleteMarker.Enabled = this._SelectRangeStart != this._SelectRangeEnd;
            this.toolStripMenuItemProcDisable.Enabled = this._SelectRangeStart != this._SelectRangeEnd;
            this.toolStripMenuItemProcEnable.Enabled = this._SelectRangeStart != this._SelectRangeEnd;
            this.toolStripMenuItemProcOutputData.Enabled = this._SelectRangeStart != this._SelectRangeEnd;
            this.toolStripMenuItemProcZoom.Enabled = this._SelectRangeStart != this._SelectRangeEnd;
            this.toolStripMenuItemProcCalcCopy.Visible = false;
        }
        #endregion

        /// <summary>
        /// 選択範囲変更
        /// </summary>
        private void buttonSelectRangeUpdate_Click(object sender, EventArgs e)
        {
            // Takes the selection pickers, orders them and clamps them to the displayed span.
            // Example: pickers at 10:10 and 10:00 with a display of 10:02–10:30 become
            // 10:02–10:10.
            DateTime start = this.dateTimePickerSelectStart.Value;
            DateTime end = this.dateTimePickerSelectEnd.Value;

            if (start > end)
            {
                DateTime tmp = start;
                start = end;
                end = tmp;
            }

            if (start < this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate)
            {
                start = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate;
            }
            if (end > this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate)
            {
                end = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate;
            }

            // SetSelectRange moves the cursor to the start and redraws before the owner hears of
            // the change.
            SetSelectRange(start, end);

            //Owner側の描画要求
            if (this._AS60Project[this._GraphIndex].Analysis.Sync)
            {
                if (this.OnGraphSelectRangeChanged != null)
                {
                    // The cursor time passed on is the selection end, and the fourth argument is
                    // false here, while the mouse and cursor-button paths pass true.
                    this.OnGraphSelectRangeChanged(_GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, false, this._SelectRangeEnd);
                }
            }

            Shape shape = (Shape)this.tChartGraph.Chart.Series[AnalysisConstVM55.GraphSelectRange];
            if (shape.XValues.Count != 2)
                return;

            if (shape.XValues[0] == shape.XValues[1])
                return;

            // When the selection has width, the menu opens just below the update button, as it
            // does after a mouse drag.
            Point point = new Point();
            point.X = this.buttonSelectRangeUpdate.Left;
            point.Y = this.buttonSelectRangeUpdate.Top + this.buttonSelectRangeUpdate.Height;
            this.contextMenuStripGraphSelect.Show(this.tChartGraph.PointToScreen(point));

        }

        /// <summary>
        /// Syncボタン
        /// ONの場合は「このデータを原点解析分析対象とする」
        /// </summary>
        private void checkBoxSync_CheckedChanged(object sender, EventArgs e)
        {
            // The source graph (SelectGraphIndex) cannot leave Sync: its box is forced back on,
            // all navigation stays enabled, and the owner receives the stored Sync value. Setting
            // Checked to true re-enters this handler once if the box had been cleared; that nested
            // pass takes the same branch, so the events below are raised once per pass.
            if (this._GraphIndex == this._AS60Project.SelectGraphIndex)
            {
                //原点解析を切り替えない場合
                this.checkBoxSync.Checked = true;
                CursorTool cursor = (CursorTool)tChartGraph.Tools[0];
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

                //原点解析切替指示
                if (OnGraphSyncChanged != null)
                {
                    OnGraphSyncChanged(this._AS60Project[this._GraphIndex].Analysis.Sync);
                }
            }
            else
            {
                // For any other graph, turning Sync on hands navigation to the source: the cursor
                // tool is deactivated and every range and cursor control is disabled. Turning it
                // off gives them back.
                _AS60Project[this._GraphIndex].Analysis.Sync = checkBoxSync.Checked;
                CursorTool cursor = (CursorTool)tChartGraph.Tools[0];
                cursor.Active = !_AS60Project[this._GraphIndex].Analysis.Sync;

                this.buttonRangeUpdate.Enabled = !_AS60Project[this._GraphIndex].Analysis.Sync;
                this.comboBoxLength.Enabled = !_AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonSelectStartBack.Enabled = !_AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonSelectStartNext.Enabled = !_AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonSelectEndBack.Enabled = !_AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonSelectEndNext.Enabled = !_AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonSelectRangeUpdate.Enabled = !_AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonCursorPrev.Enabled = !_AS60Project[this._GraphIndex].Analysis.Sync;
                this.buttonCursorNext.Enabled = !_AS60Project[this._GraphIndex].Analysis.Sync;

                //原点解析切替指示
                if (_AS60Project[this._GraphIndex].Analysis.Sync)
                {
                    //開始/終了時間の設定
                    this.SetRangeDateTime(_AS60Project[_AS60Project.SelectGraphIndex].Analysis.ReviewSelectStartDate,
                        _AS60Project[_AS60Project.SelectGraphIndex].Analysis.ReviewSelectEndDate);

                    //Owner側の選択範囲から、選択範囲を設定し、カーソル合わせて、カーソル描画
                    if (this.OnGraphSyncOwnerSelectRange != null)
                    {
                        //Owner側から取得
                        DateTime cursorDate;
                        // The owner fills the selection fields by reference and returns the cursor
                        // time. This graph then adopts the source's display range (set just
                        // above), its selection and its cursor, in that order.
                        this.OnGraphSyncOwnerSelectRange(ref this._SelectRangeStart, ref this._SelectRangeEnd, out cursorDate);

                        //コントロールに設定し、Graphに描画
                        this.SetSelectRange(this._SelectRangeStart, this._SelectRangeEnd);

                        //カーソルを移動
                        this.DrawCursorInfo(cursorDate);
                    }
                }

            }

            // Raised on every path through this handler, so the owner learns of each toggle.
            if (OnProjectAction != null)
            {
                OnProjectAction();
            }
        }

        private void tChartGraph_Resize(object sender, EventArgs e)
        {
            if (this._AS60Project == null)
                return;

            if (this._NoUpdate)
                return;

            // The chart is refreshed first, so its new size is in place before ResetGanttSize
            // reads the chart.
            this.tChartGraph.Refresh();
            SelectGraphProc().ResetGanttSize(this.tChartGraph);
        }

        /// <summary>
        /// Headers use stock drawing; OwnerDraw is on so that value cells can be painted
        /// right-aligned.
        /// </summary>
        private void listViewCursor_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Column 0 (names) uses default drawing. With DrawDefault false a cell shows only what
        /// this handler paints, so value cells draw their own highlight background and text colour
        /// for selected rows and are right-aligned.
        /// </summary>
        private void listViewCursor_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
                return;
            }

            StringFormat sFormat = new StringFormat();
            sFormat.Alignment = StringAlignment.Far;

            Brush brush;
            if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                brush = SystemBrushes.HighlightText;
            }
            else
            {
                brush = SystemBrushes.WindowText;
            }

            e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, brush, e.Bounds, sFormat);
        }

        private void listViewCalc_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Same right-aligned painting as the cursor list, applied to calculation values.
        /// </summary>
        private void listViewCalc_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
                return;
            }

            StringFormat sFormat = new StringFormat();
            sFormat.Alignment = StringAlignment.Far;

            Brush brush;
            if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                brush = SystemBrushes.HighlightText;
            }
            else
            {
                brush = SystemBrushes.WindowText;
            }

            e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, brush, e.Bounds, sFormat);
        }

        private void listViewDisp_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Column 1 shows the series colour as a 2-pixel bar centred vertically. For example, a
        /// 17-pixel-high cell gets its bar at Top + 7 (17 / 2 − 1 with integer division). Other
        /// columns, including the checkbox and name, use default drawing.
        /// </summary>
        private void listViewDisp_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            if (e.ColumnIndex != 1)
            {
                e.DrawDefault = true;
                return;
            }

            Rectangle r = new Rectangle(e.Bounds.Left, e.Bounds.Top + ((e.Bounds.Height) / 2 - 1), e.Bounds.Width, 2);

            CalcItemsBase cItem = (CalcItemsBase)listViewDisp.Items[e.ItemIndex].Tag;
            // The colour comes from the currently selected gradation preset, looked up by the
            // row's DataKind and addition kind.
            SolidBrush brush = new SolidBrush(
                AS60Config.Instance().AnalysisConfig.VM55GradationList[((int)AS60Config.Instance().AnalysisConfig.SelectGradation)].GetColor(cItem.Index, cItem.Octave));

            e.Graphics.FillRectangle(brush, r);
        }

        /// <summary>
        /// Visible route for copying results. Demo mode refuses the copy as the menu item does, and
        /// CalcCopy itself does nothing before the first calculation.
        /// </summary>
        private void buttonCopyCalc_Click(object sender, EventArgs e)
        {
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormMain_HaspDemoErrMsg, CommonResource.InformationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            CalcCopy();
        }

        private void tabControlGraphInfo_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Steps the cursor back one data point. If the record CursorLocation finds is already
        /// earlier than the cursor, that record is the target; otherwise PreviousCursorLocation
        /// steps back from it. A target before the displayed start is refused.
        /// </summary>
        private void buttonCursorPrev_Click(object sender, EventArgs e)
        {
            DateTime cursorTime;
            AS60ConversionItem item = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
            if (item == null)
                return;

            if (item.EventDateTime < _CursorPos)
            {
                cursorTime = item.EventDateTime;
            }
            else
            {
                cursorTime = _AS60Project.PreviousCursorLocation(_GraphIndex, item.EventDateTime);
            }

            if (cursorTime < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                return;

            // SetCursor collapses the selection onto the new cursor time, so stepping the cursor
            // discards a range selection.
            SetCursor(cursorTime);
            DrawCursorInfo(cursorTime);
            DrawSelectRange();

            //Owner側の描画要求
            if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
            {
                OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, cursorTime);
            }
        }

        /// <summary>
        /// Steps forward from the record at the cursor with NextCursorLocation and refuses to pass
        /// the displayed end.
        /// </summary>
        private void buttonCursorNext_Click(object sender, EventArgs e)
        {
            AS60ConversionItem item = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
            if (item == null)
                return;

            DateTime cursorTime = _AS60Project.NextCursorLocation(_GraphIndex, item.EventDateTime);
            if (cursorTime > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
                return;

            SetCursor(cursorTime);
            DrawCursorInfo(cursorTime);
            DrawSelectRange();

            //Owner側の描画要求
            if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
            {
                OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, cursorTime);
            }
        }

        /// <summary>
        /// Saves the pointer shape current on entry; MouseMove and MouseLeave put it back after the
        /// VSplit edge cursor.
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
        /// Moves the selection start one data point earlier. The new start has to stay inside the
        /// displayed span and strictly before the end, otherwise nothing changes. The cursor
        /// follows the moved edge.
        /// </summary>
        private void buttonSelectStartBack_Click(object sender, EventArgs e)
        {
            DateTime start = _AS60Project.PreviousCursorLocation(_GraphIndex, _SelectRangeStart);
            if (start < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                return;
            if (start >= _SelectRangeEnd)
                return;

            MoveSelectRange(start, _SelectRangeEnd, start);
        }

        /// <summary>
        /// Moves the start one point later. The strict check against the end keeps the selection
        /// non-empty, so a start one step before the end cannot advance.
        /// </summary>
        private void buttonSelectStartNext_Click(object sender, EventArgs e)
        {
            DateTime start = _AS60Project.NextCursorLocation(_GraphIndex, _SelectRangeStart);
            if (start < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                return;
            if (start >= _SelectRangeEnd)
                return;

            MoveSelectRange(start, _SelectRangeEnd, start);
        }

        /// <summary>
        /// Mirror of the start buttons for the end edge: the new end has to stay within the display
        /// end and strictly after the start.
        /// </summary>
        private void buttonSelectEndBack_Click(object sender, EventArgs e)
        {
            DateTime end = _AS60Project.PreviousCursorLocation(_GraphIndex, _SelectRangeEnd);
            if (end > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
                return;
            if (end <= _SelectRangeStart)
                return;

            MoveSelectRange(_SelectRangeStart, end, end);
        }

        private void buttonSelectEndNext_Click(object sender, EventArgs e)
        {
            DateTime end = _AS60Project.NextCursorLocation(_GraphIndex, _SelectRangeEnd);
            if (end > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
                return;
            if (end <= _SelectRangeStart)
                return;

            MoveSelectRange(_SelectRangeStart, end, end);
        }

        /// <summary>
        /// 選択範囲を移動し、カーソルを合わせる
        /// </summary>
        private void MoveSelectRange(DateTime start, DateTime end, DateTime cursorTime)
        {
            // SetSelectRange puts the cursor at the start. DrawCursorInfo then lists values for
            // the moved edge, and SetCursorPos moves the cursor line to that edge.
            SetSelectRange(start, end);
            DrawCursorInfo(cursorTime);
            SetCursorPos(cursorTime);

            //Owner側の描画要求
            if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
            {
                OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, cursorTime);
            }
        }

        /// <summary>
        /// Index -1 arrives when SetRangeDateTime clears the combo; ignoring it keeps that reset
        /// from changing the range again.
        /// </summary>
        private void comboBoxLength_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxLength.SelectedIndex == -1)
                return;

            DateTime start = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            // The preset keeps the current display start and sets a new end; for example, a
            // 60-second entry from 10:00:00 gives 10:00:00–10:01:00. Passing false keeps the
            // chosen preset shown instead of clearing it.
            DateTime end = start.AddSeconds((double)AnalysisConst.DisplayLengthSec[comboBoxLength.SelectedIndex]);
            SetRangeDateTime(start, end, false);

            //Owner側の描画要求
            if (OnOverviewSelectRangeChanged != null)
            {
                OnOverviewSelectRangeChanged(_GraphIndex,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }

        /// <summary>
        /// Setting Checked on each row raises ItemCheck and ItemChecked for every row whose state
        /// changes, so series visibility, CalcItem and the lists update row by row.
        /// </summary>
        private void buttonDispAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                listViewDisp.Items[i].Checked = true;
            }
        }

        private void buttonDispUncheck_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                listViewDisp.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// Leaves only the Z-velocity and Z-acceleration rows checked. InitGraph disables this
        /// button when the Z channel is not valid.
        /// </summary>
        private void buttonDispZ_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                CalcItemsBase cItem = (CalcItemsBase)listViewDisp.Items[i].Tag;
                listViewDisp.Items[i].Checked = cItem.Octave == DataAdditionKind.Lvz || cItem.Octave == DataAdditionKind.Lvaz;
            }
        }
        #endregion

        #region "グラフ操作"
        /// <summary>
        /// グラフ番号の設定
        /// </summary>
        protected override void SetGraphIndex()
        {
            // Nothing is set until a project exists.
            if (_AS60Project == null)
                return;

            DateTime start = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            DateTime end = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
            // The stored display range is normalised before use: ordered, clamped to the data span
            // and widened to MinimumRange.
            DateTimeRangeCheck(ref start, ref end);
            _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = start;
            _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = end;

            labelGraphNo.Text = StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex);
        }

        /// <summary>
        /// グラフの初期化
        /// </summary>
        public override void InitGraph()
        {
            //描画停止
            SendMessage(this.tChartGraph.Handle, WM_SETREDRAW, Win32False, 0);

            // The graph proc for the stored measurement mode creates the data series that
            // everything below addresses by index.
            SelectGraphProc().InitGraph(tChartGraph, _AS60Project, _GraphIndex);

            //カーソル
            CursorTool cursor = new CursorTool(tChartGraph.Chart);
            // Other methods reach this tool as Tools[0]. It starts at the display start and is
            // tied to series 0 for its x scale.
            cursor.Series = tChartGraph.Series[0];
            cursor.Style = CursorToolStyles.Vertical;
            cursor.Pen.Color = ColorInfo.Instance().CursorColor;
            cursor.Pen.Width = 1;
            cursor.XValue = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            cursor.Change += new CursorChangeEventHandler(OnCursorChangeEvent);

            //選択範囲
            Shape shape = new Shape(tChartGraph.Chart);
            // The selection band is drawn against the hidden right axis (0–100) with points at
            // ±1000, so it covers the full height whatever the left-axis scale. Later code reaches
            // it only as Series[AnalysisConstVM55.GraphSelectRange], so the order of creation here
            // decides which index it takes.
            shape.Style = ShapeStyles.Rectangle;
            shape.Color = ColorInfo.Instance().GraphSelectColor;
            shape.VertAxis = VerticalAxis.Right;
            shape.Add(cursor.XValue, -1000);
            shape.Add(cursor.XValue, 1000);

            // These calls fill the value series and add the over/under lines, markers, invalid
            // areas and sound marker.
            SelectGraphProc().DrawGraph(tChartGraph, _AS60Project, _GraphIndex);
            SelectGraphProc().DrawOverUnderMarker(tChartGraph, _AS60Project, _GraphIndex);
            SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);
            SelectGraphProc().DrawSoundMarker(tChartGraph, _AS60Project, _GraphIndex);

            // The display rows have to exist before the range setup below, because
            // SelectGraphSeries and DrawCursorInfo read listViewDisp.
            InitDisplaySettings();
            InitHeader();
            SetCtrlRange();
            // ClearCursor collapses the selection to the display start, so SetCtrlSelectRange then
            // shows that instant in both selection pickers.
            ClearCursor();
            SetCtrlSelectRange();
            ResetGraphYRange();
            SetListViewSize();
            DrawCursorInfo(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);
            SetVisibleOverUnderMarker();

            // Without a valid Z channel the Z-only filter button stays disabled.
            if (!_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z))
            {
                buttonDispZ.Enabled = false;
            }

            // Snapshots of the LN configuration. _CursorLN tracks the names shown in the display
            // list and _CalcLN the names used for the last calculation; UpdateListViewDispLN and
            // Calc renew them.
            AS60Config.Instance().CommonConfig.LN.CopyTo(_CursorLN);
            AS60Config.Instance().CommonConfig.LN.CopyTo(_CalcLN);

            //描画再開
            SendMessage(this.tChartGraph.Handle, WM_SETREDRAW, Win32True, 0);
            // Redraw was suspended, so an explicit Refresh is needed to show the rebuilt chart.
            this.tChartGraph.Refresh();
        }

        /// <summary>
        /// 表示範囲の設定
        /// </summary>
        public override void SetRangeDateTime(DateTime Start, DateTime End)
        {
            // This overload always clears the length preset.
            SetRangeDateTime(Start, End, true);
        }

        /// <summary>
        /// 表示範囲の設定
        /// </summary>
        public override void SetRangeDateTime(DateTime Start, DateTime End, bool ClearLengthComboBox)
        {
            // The project range is stored first because SetCtrlRange, ClearCursor and
            // SetCtrlSelectRange all read it back. ClearCursor then resets the selection to the
            // new start.
            _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = Start;
            _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = End;

            SetCtrlRange();
            UpdateListViewDispLN();
            ClearCursor();
            SetCtrlSelectRange();

            if (ClearLengthComboBox)
            {
                comboBoxLength.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// 表示範囲の更新
        /// </summary>
        public override void UpdateRangeDateTime()
        {
            // Same refresh as SetRangeDateTime for a range already stored in the project, and it
            // leaves the length preset untouched.
            SetCtrlRange();
            UpdateListViewDispLN();
            ClearCursor();
            SetCtrlSelectRange();
        }

        /// <summary>
        /// 選択範囲の設定
        /// </summary>
        public override void SetSelectRange(DateTime start, DateTime end)
        {
            // Fields and pickers take the values as given, with no ordering or clamping here. The
            // cursor goes to the start, and the band and cursor list are redrawn.
            dateTimePickerSelectStart.Value = start;
            dateTimePickerSelectEnd.Value = end;
            _SelectRangeStart = start;
            _SelectRangeEnd = end;

            SetCursorPos(_SelectRangeStart);
            DrawSelectRange();
            UpdateListViewDispLN();
            DrawCursorInfo(_SelectRangeStart);
        }

        /// <summary>
        /// Moves only the cursor line; the selection and the lists stay as they are.
        /// </summary>
        private void SetCursorPos(DateTime cursorPos)
        {
            CursorTool cursor = (CursorTool)tChartGraph.Tools[0];
            cursor.XValue = cursorPos.ToOADate();
        }

        /// <summary>
        /// Y軸の範囲を再設定
        /// </summary>
        public override void ResetGraphYRange()
        {
            // The left-axis limits come from the graph proc for the current mode and the project's
            // scale settings.
            SelectGraphProc().SetAxisY(tChartGraph, _AS60Project, _GraphIndex);
        }

        /// <summary>
        /// 日付表記の設定
        /// </summary>
        public override void SetDateNotation()
        {
            // TimeSpan.Days counts whole days, so any span under 24 hours shows the time only. For
            // example, 23:59:00 gives Days 0 and "HH:mm:ss.f", while 25 hours gives Days 1 and the
            // configured date prefix.
            if ((_AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate - _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate).Days == 0)
            {
                tChartGraph.Axes.Bottom.Labels.DateTimeFormat = "HH:mm:ss.f";
            }
            else
            {
                tChartGraph.Axes.Bottom.Labels.DateTimeFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss.f";
            }

            // The pickers always include the date and have no tenths of a second.
            dateTimePickerRangeStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            dateTimePickerRangeEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            dateTimePickerSelectStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            dateTimePickerSelectEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
        }

        /// <summary>
        /// 画面をクリップボードへコピー
        /// </summary>
        public override void ImageToClipboard()
        {
            // Copies the whole control, not just the chart, at its current client size.
            SetGraphicClipboard(this.CreateGraphics(), this.ClientRectangle.Width, this.ClientRectangle.Height);
        }

        /// <summary>
        /// 選択範囲の無効/有効の設定
        /// </summary>
        public override void InvalidAreaControl(bool value)
        {
            // The selection is ordered in place, so later commands also see start ≤ end.
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                DateTime tmp = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = tmp;
            }

            // A value of true marks [start, end] invalid and false clears it. The invalid-area
            // overlay is redrawn, then the owner is told that the project changed and which
            // graph's validity changed.
            _AS60Project.InvalidArea(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, value);
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);

            if (OnProjectAction != null)
            {
                OnProjectAction();
            }
            if (OnInvalidChanged != null)
            {
                OnInvalidChanged(_GraphIndex);
            }
        }

        /// <summary>
        /// 無効範囲の描画
        /// </summary>
        public override void DrawInvalidArea()
        {
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);
        }

        /// <summary>
        /// 選択範囲のマーカー設定/解除
        /// </summary>
        public override void UserMarkerControl(bool value)
        {
            // Same ordering as InvalidAreaControl. Only the marker overlay is redrawn, and only
            // OnProjectAction is raised.
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                DateTime tmp = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = tmp;
            }

            _AS60Project.UserMarkerArea(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, value);
            SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);

            if (OnProjectAction != null)
            {
                OnProjectAction();
            }
        }

        /// <summary>
        /// マーカーの描画
        /// </summary>
        public override void DrawMarker()
        {
            SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);
        }

        /// <summary>
        /// 全マーカーの変換
        /// </summary>
        public override void ChangeMarkerAll()
        {
            // Converts this graph's markers through MarkerConvert. The result is drawn on the
            // invalid-area overlay and reported through OnInvalidChanged, as an invalid-area
            // change is.
            _AS60Project.MarkerConvert(_GraphIndex);
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);

            if (OnProjectAction != null)
            {
                OnProjectAction();
            }
            if (OnInvalidChanged != null)
            {
                OnInvalidChanged(_GraphIndex);
            }
        }

        /// <summary>
        /// マーカーの変換
        /// </summary>
        public override void ChangeMarker(DataSup dSup)
        {
            // Like ChangeMarkerAll, but limited to the markers described by dSup.
            _AS60Project.MarkerConvert(_GraphIndex, dSup);
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);

            if (OnProjectAction != null)
            {
                OnProjectAction();
            }
            if (OnInvalidChanged != null)
            {
                OnInvalidChanged(_GraphIndex);
            }
        }

        /// <summary>
        /// 選択範囲の演算
        /// </summary>
        public override void Calc()
        {
            // The ordered selection is written back, so the calculation range and later commands
            // agree.
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                DateTime tmp = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = tmp;
            }

            // Statistics are computed from this graph's stored data file, not from the chart
            // series.
            string fileName = AS60Project.CurrentFolderName + AS60Project[_GraphIndex].CurrentStoreDataFileName;
            DateTime start = _SelectRangeStart;
            DateTime end = _SelectRangeEnd;

            System.Windows.Forms.Cursor current = System.Windows.Forms.Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The progress dialog is closed in the outer finally, which also runs on the error
                // returns below.
                RangeCalcProgressDialogShow();
                try
                {
                    // DoRangeCalcEventHandler receives the tally events raised during Execute.
                    _AnalysisiStatisticsData.TallyEvent += new TallyStatisticsData.TallyEventHandler(DoRangeCalcEventHandler);
                    // This graph's measurement information and report display settings are copied
                    // into the statistics object before Execute runs.
                    _AnalysisiStatisticsData.InformationData.Assign(AS60Project[_GraphIndex].Data.InformationData);
                    _AnalysisiStatisticsData.ReportDisplay.Assign(AS60Project[_GraphIndex].Report.ReportDisplay);
                    _AnalysisiStatisticsData.Execute(start, end, fileName);
                }
                catch (TallyDataException ex)
                {
                    // A calculation error and a user cancel each show their own message.
                    if (ex.TallyException == TallyError.CalcError)
                    {
                        MessageBox.Show(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.LpCalcError, CommonResource.ErrorTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (ex.TallyException == TallyError.Cancel)
                    {
                        MessageBox.Show(CommonResource.StoreCancel, CommonResource.ErrorTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            finally
            {
                RangeCalcProgressDialogClose();
                Cursor.Current = current;
            }

            // A calculation error or a cancel returns above, so no stale result is shown.
            // DrawCalcRange then moves shape 232 to the calculated range.
            _CalcAlready = true;
            // Snapshot of the LN names at calculation time. DisplayCalcList and CalcCopy label
            // their rows with it even if the setting changes later.
            AS60Config.Instance().CommonConfig.LN.CopyTo(_CalcLN);
            DisplayCalcList();
            // The calculation tab is brought to the front so the new results are visible at once.
            tabControlGraphInfo.SelectTab(tabPageCalc);
            DrawCalcRange();
        }

        /// <summary>
        /// Adds one row per value the statistics return for this axis and quantity; an invalid
        /// channel adds nothing.
        /// </summary>
        private void DisplayCalcListCommon(VibrationChannel ch, DataAdditionKind dak)
        {
            if (!_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch))
                return;

            foreach (AS60ConversionItems item in _AnalysisiStatisticsData[0].VM55_57Data(_AS60Project[_GraphIndex].Data.InformationData, ch, dak))
            {
                // Row labels use the LN snapshot from the last Calc, and values are formatted by
                // the current mode's graph proc.
                ListViewItem lvi = listViewCalc.Items.Add(StringAdapter.VibrationToStr(item.Index, item.Octave, _CalcLN));
                lvi.SubItems.Add(SelectGraphProc().CalcValueToString(item.Value));
            }
        }

        /// <summary>
        /// 演算結果の一覧表示
        /// </summary>
        private void DisplayCalcList()
        {
            // Before the first calculation the list is left as it is.
            if (!_CalcAlready)
                return;

            // Rows are six blocks in _ListChannels/_ListAdditions order (X, Y, Z velocity, then X,
            // Y, Z acceleration), a blank separator, the start date and time, the end date and
            // time, the invalid-data flag, and then an over row and an under row for each valid
            // axis with a checked display row.
            listViewCalc.Items.Clear();

            for (int n = 0; n < _ListChannels.Length; n++)
            {
                DisplayCalcListCommon(_ListChannels[n], _ListAdditions[n]);
            }

            ListViewItem lvi = listViewCalc.Items.Add("");

            lvi = listViewCalc.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcStartDate);
            lvi.SubItems.Add(StringAdapter.DateToString(_AnalysisiStatisticsData.SelectStartDate));
            lvi = listViewCalc.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcStartTime);
            lvi.SubItems.Add(StringAdapter.LongTimeToString(_AnalysisiStatisticsData.SelectStartDate));
            lvi = listViewCalc.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcEndDate);
            lvi.SubItems.Add(StringAdapter.DateToString(_AnalysisiStatisticsData.SelectEndDate));
            lvi = listViewCalc.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcEndTime);
            lvi.SubItems.Add(StringAdapter.LongTimeToString(_AnalysisiStatisticsData.SelectEndDate));

            lvi = listViewCalc.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Invalid);
            lvi.SubItems.Add(OnOffText(_AnalysisiStatisticsData[0].InvalidData));

            //オーバー・アンダー
            for (int n = 0; n < _AxisChannels.Length; n++)
            {
                VibrationChannel ch = _AxisChannels[n];
                // Example: with only Z rows checked, the X and Y over/under rows are left out even
                // when those channels are valid.
                if (!_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch) || !CheckDisplayCh(ch))
                    continue;

                lvi = listViewCalc.Items.Add(_AxisNames[n] + Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcOver);
                lvi.SubItems.Add(OnOffText(_AnalysisiStatisticsData[0].OverVibrationCalcData(ch)));
                lvi = listViewCalc.Items.Add(_AxisNames[n] + Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcUnder);
                lvi.SubItems.Add(OnOffText(_AnalysisiStatisticsData[0].UnderVibrationCalcData(ch)));
            }
        }

        /// <summary>
        /// ON/OFFの表示文字列
        /// </summary>
        private static string OnOffText(bool value)
        {
            // Maps a flag to the localised ON/OFF text used by both the list and the clipboard
            // copy.
            return value ? Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_ON : Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_OFF;
        }

        /// <summary>
        /// カーソル位置の設定
        /// </summary>
        public override void SetCursor(DateTime CursorPos)
        {
            // Cursor and selection collapse to one instant, so range commands stay disabled until
            // a new drag. The shape is reset to a zero-width band before DrawSelectRange redraws
            // it from the fields.
            _SelectRangeStart = CursorPos;
            _SelectRangeEnd = CursorPos;

            CursorTool cursor = (CursorTool)tChartGraph.Tools[0];
            cursor.XValue = CursorPos.ToOADate();

            Shape shape = (Shape)tChartGraph.Chart.Series[AnalysisConstVM55.GraphSelectRange];
            shape.Clear();
            shape.Add(cursor.XValue, -1000);
            shape.Add(cursor.XValue, 1000);

            DrawSelectRange();
            UpdateListViewDispLN();
            DrawCursorInfo(CursorPos);
        }

        /// <summary>
        /// Sync関連コントロールの有効/無効設定
        /// </summary>
        public override void SetSyncControlEnabled()
        {
            // Setting Checked raises checkBoxSync_CheckedChanged when the value differs. The
            // explicit settings below then fix the final enable state.
            checkBoxSync.Checked = _AS60Project[_GraphIndex].Analysis.Sync;

            // The source graph keeps every control enabled.
            if (_GraphIndex == _AS60Project.SelectGraphIndex)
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
                return;
            }

            // Other graphs lock navigation while they follow the source.
            bool enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
            buttonRangeUpdate.Enabled = enabled;
            comboBoxLength.Enabled = enabled;
            buttonSelectStartBack.Enabled = enabled;
            buttonSelectStartNext.Enabled = enabled;
            buttonSelectEndBack.Enabled = enabled;
            buttonSelectEndNext.Enabled = enabled;
            buttonSelectRangeUpdate.Enabled = enabled;
            buttonCursorPrev.Enabled = enabled;
            buttonCursorNext.Enabled = enabled;

            // Another graph's Sync box can be toggled only while the source graph has Sync on.
            checkBoxSync.Enabled = _AS60Project[_AS60Project.SelectGraphIndex].Analysis.Sync;
        }

        /// <summary>
        /// 一覧のサイズ設定
        /// </summary>
        public override void SetListViewSize()
        {
            float fontSize;
            int width0;
            int width1;
            // Large mode uses a 300 px panel, 12 pt text and columns of 120/140; otherwise a 200
            // px panel, 8 pt and 80/80. The same font and widths go to all three lists.
            if (AS60Config.Instance().AnalysisConfig.LargeMode == LargeMode.Large)
            {
                panelRight.Width = 300;
                fontSize = 12F;
                width0 = 120;
                width1 = 140;
            }
            else
            {
                panelRight.Width = 200;
                fontSize = 8F;
                width0 = 80;
                width1 = 80;
            }

            foreach (ListView listView in new ListView[] { listViewCursor, listViewCalc, listViewDisp })
            {
                // A new Font is built from the list's current family at the chosen size.
                listView.Font = new Font(listView.Font.Name, fontSize);
                listView.Columns[0].Width = width0;
                listView.Columns[1].Width = width1;
            }
        }

        /// <summary>
        /// タイトルのフォント設定
        /// </summary>
        public override void SetTitleFont(bool value)
        {
            // Besides the label style, this stores the Sync flag and checks the box, which can
            // raise checkBoxSync_CheckedChanged.
            _AS60Project[_GraphIndex].Analysis.Sync = value;
            checkBoxSync.Checked = value;
            CursorTool cursor = (CursorTool)tChartGraph.Tools[0];

            // A value of true styles this graph as the sync source (bold blue number, source
            // caption) and reactivates the cursor tool. False restores the plain style and leaves
            // the cursor tool's state unchanged.
            if (value)
            {
                labelGraphNo.Font = new Font(labelGraphNo.Font.Name, 10F, FontStyle.Bold);
                labelGraphNo.ForeColor = Color.Blue;
                checkBoxSync.Text = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_SyncSource;
                cursor.Active = true;
                return;
            }

            labelGraphNo.Font = new Font(labelGraphNo.Font.Name, 8F);
            labelGraphNo.ForeColor = Color.Black;
            checkBoxSync.Text = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Sync;
        }
        #endregion

        #region "カーソル情報"
        /// <summary>
        /// カーソル一覧に項目を追加
        /// </summary>
        protected void AddCursorListView(Line Lines, ListViewItem Lvi, DateTime cursorPos, int DispCount, AS60ConversionItem CursorInfo, VibrationChannel ch, DataKind dk, DataAdditionKind dak)
        {
            // Adds the cursor-time values for one axis, quantity and DataKind. Rows for unchecked
            // series get a "#" prefix, and when exactly one series is displayed its value is also
            // plotted on the symbol line at the cursor time.
            if (!_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch))
                return;

            foreach (AS60ConversionItems item in CursorInfo.CalcItems)
            {
                string mark = "";
                // Only entries whose addition kind and DataKind both match are listed.
                if (item.Addition != dak || item.Index != dk)
                    continue;

                if (!CheckDisplayItem(item))
                {
                    mark = "#";
                }
                else if (DispCount == 1)
                {
                    // dispCount counts the CalcItem flags. With 1 the cursor point is drawn; with
                    // 0 or with 2 or more the symbol line stays empty.
                    Lines.Add(cursorPos, (double)item.Value);
                }

                // Lvi is a by-value parameter, so this reassignment does not change the caller's
                // variable.
                Lvi = listViewCursor.Items.Add(mark + StringAdapter.VibrationToStr(item.Index, item.Octave));
                Lvi.SubItems.Add(SelectGraphProc().CursorValueToString(item.Value));
            }
        }

        /// <summary>
        /// カーソル情報の描画
        /// </summary>
        public override void DrawCursorInfo(DateTime cursorPos)
        {
            // Rebuilds the cursor list for cursorPos. The symbol line is cleared first, so nothing
            // from the previous position remains when the lookup finds no record.
            int dispCount = 0;
            // _CursorPos is stored before any early return; the cursor buttons start from it.
            _CursorPos = cursorPos;

            listViewCursor.SuspendLayout();
            listViewCursor.Items.Clear();

            Line line = (Line)tChartGraph[AnalysisConstVM55.GraphSelectSymbol];
            line.Clear();

            try
            {
                // The number of displayed series decides whether AddCursorListView plots a point.
                for (int i = 0; i < listViewDisp.Items.Count; i++)
                {
                    if (_AS60Project[_GraphIndex].Analysis.CalcItem[i])
                        dispCount++;
                }

                // The lookup uses the cut-down type currently on screen.
                AS60ConversionItem info = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, cursorPos, false);
                if (info == null)
                    return;

                ListViewItem lvi = listViewCursor.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Date);
                lvi.SubItems.Add(StringAdapter.DateToString(info.EventDateTime));
                lvi = listViewCursor.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Time);
                lvi.SubItems.Add(StringAdapter.LongTimeToString(info.EventDateTime));

                // Lp data lists Lv, Leq, Lmax and Lmin per group; any other mode uses the eight
                // Leq-mode kinds.
                bool lpMode = _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp;
                List<DataKind> kinds = lpMode ? _DataKindGraphIdx_Lv : _DataKindGraphIdx_Leq;

                for (int n = 0; n < _ListChannels.Length; n++)
                {
                    foreach (DataKind dk in kinds)
                    {
                        AddCursorListView(line, lvi, cursorPos, dispCount, info, _ListChannels[n], dk, _ListAdditions[n]);
                    }
                }

                // In Lp mode a blank row follows, carrying the frequency attribute as a third
                // cell, then the dynamic attribute row, where "630 ms" is shown as "0.63s".
                if (lpMode)
                {
                    lvi = listViewCursor.Items.Add("");
                    lvi.SubItems.Add("");
                    lvi.SubItems.Add(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreq);

                    lvi = listViewCursor.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphVM_DynamicAttr);
                    if (_AS60Project[_GraphIndex].Data.InformationData.AttributeTime == "630 ms")
                    {
                        lvi.SubItems.Add("0.63s");
                    }
                    else
                    {
                        lvi.SubItems.Add(_AS60Project[_GraphIndex].Data.InformationData.AttributeTime);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// LN設定が変わっていれば表示設定の名称を更新
        /// </summary>
        private void UpdateListViewDispLN()
        {
            // Compares the configured LN values with the snapshot. On the first difference it
            // copies all of them, renames the display rows once, and stops.
            for (int i = 0; i < _CursorLN.Length; i++)
            {
                if (AS60Config.Instance().CommonConfig.LN[i] != _CursorLN[i])
                {
                    AS60Config.Instance().CommonConfig.LN.CopyTo(_CursorLN);

                    // The check handlers are detached while rows are renamed and attached again
                    // afterwards, so the rename runs without those handlers touching series
                    // visibility or CalcItem.
                    listViewDisp.ItemCheck -= new ItemCheckEventHandler(listViewDisp_ItemCheck);
                    listViewDisp.ItemChecked -= new ItemCheckedEventHandler(listViewDisp_ItemChecked);
                    UpdtDisplaySettings();
                    listViewDisp.ItemCheck += new ItemCheckEventHandler(listViewDisp_ItemCheck);
                    listViewDisp.ItemChecked += new ItemCheckedEventHandler(listViewDisp_ItemChecked);
                    return;
                }
            }
        }

        private void UpdtDisplaySettings()
        {
            // Only Leq-mode rows carry LN names; in other modes nothing is renamed.
            if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode != StoreMeasurementMode.Leq)
                return;

            // idx walks the listViewDisp rows in channel-then-kind order, so the rows have to have
            // been created in that same order for each valid channel.
            int idx = 0;
            for (int n = 0; n < _ListChannels.Length; n++)
            {
                foreach (DataKind dk in _DataKindGraphIdx_Leq)
                {
                    UpdtDisplayListView(listViewDisp, _ListChannels[n], dk, _ListAdditions[n], ref idx);
                }
            }
        }

        private void UpdtDisplayListView(ListView listView, VibrationChannel ch, DataKind dk, DataAdditionKind dak, ref int idx)
        {
            if (!_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch))
                return;

            // Each data item that matches this axis and kind renames the next row, advancing the
            // idx shared across calls.
            foreach (CalcItemsBase item in _AS60Project[_GraphIndex].Data.InformationData.DataItem.Items)
            {
                if (item.Addition != dak || item.Index != dk)
                    continue;

                if (item.Index == DataKind.Lv)
                    break;

                listView.Items[idx++].Text = StringAdapter.VibrationToStr(dk, dak, _CursorLN);
            }
        }

        /// <summary>
        /// True only when a display row with the same DataKind and addition kind exists and is
        /// checked. An item with no row counts as hidden and gets "#" in the cursor list.
        /// </summary>
        private bool CheckDisplayItem(AS60ConversionItems Item)
        {
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                CalcItemsBase cItem = (CalcItemsBase)listViewDisp.Items[i].Tag;
                if (cItem != null && cItem.Index == Item.Index && cItem.Octave == Item.Octave)
                {
                    return listViewDisp.Items[i].Checked;
                }
            }
            return false;
        }

        /// <summary>
        /// True when any checked row belongs to the axis, velocity or acceleration. Example: with
        /// only Lvay checked, Y is true and X and Z are false.
        /// </summary>
        private bool CheckDisplayCh(VibrationChannel chIdx)
        {
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                if (!listViewDisp.Items[i].Checked)
                    continue;

                switch (((CalcItemsBase)listViewDisp.Items[i].Tag).Octave)
                {
                    case DataAdditionKind.Lvx:
                    case DataAdditionKind.Lvax:
                        if (chIdx == VibrationChannel.X)
                            return true;
                        break;

                    case DataAdditionKind.Lvy:
                    case DataAdditionKind.Lvay:
                        if (chIdx == VibrationChannel.Y)
                            return true;
                        break;

                    case DataAdditionKind.Lvz:
                    case DataAdditionKind.Lvaz:
                        if (chIdx == VibrationChannel.Z)
                            return true;
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Narrower form: the checked row has to have exactly the addition kind dak, and dak has to
        /// belong to the given axis.
        /// </summary>
        private bool CheckDisplayChKind(VibrationChannel chIdx, DataAdditionKind dak)
        {
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                DataAdditionKind octave = ((CalcItemsBase)listViewDisp.Items[i].Tag).Octave;
                if (octave != dak || !listViewDisp.Items[i].Checked)
                    continue;

                switch (octave)
                {
                    case DataAdditionKind.Lvx:
                    case DataAdditionKind.Lvax:
                        if (chIdx == VibrationChannel.X)
                            return true;
                        break;

                    case DataAdditionKind.Lvy:
                    case DataAdditionKind.Lvay:
                        if (chIdx == VibrationChannel.Y)
                            return true;
                        break;

                    case DataAdditionKind.Lvz:
                    case DataAdditionKind.Lvaz:
                        if (chIdx == VibrationChannel.Z)
                            return true;
                        break;
                }
            }
            return false;
        }
        #endregion

        #region "範囲"
        /// <summary>
        /// Pushes the stored display range into the range pickers and the bottom axis limits (as
        /// OLE dates), refreshes the date formats, and picks the cut-down level for the new span.
        /// </summary>
        private void SetCtrlRange()
        {
            dateTimePickerRangeStart.Value = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            dateTimePickerRangeEnd.Value = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;

            tChartGraph.Chart.Axes.Bottom.Minimum = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            tChartGraph.Chart.Axes.Bottom.Maximum = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate.ToOADate();

            SetDateNotation();
            SelectGraphSeries();
        }

        /// <summary>
        /// The pickers show the selection in ascending order; the fields themselves are left as
        /// they are.
        /// </summary>
        private void SetCtrlSelectRange()
        {
            DateTime start = _SelectRangeStart;
            DateTime end = _SelectRangeEnd;
            if (start > end)
            {
                DateTime tmp = start;
                start = end;
                end = tmp;
            }

            dateTimePickerSelectStart.Value = start;
            dateTimePickerSelectEnd.Value = end;
        }

        /// <summary>
        /// The header boxes are read-only copies of the measurement's machine name and first memo.
        /// </summary>
        private void InitHeader()
        {
            textBoxMeasName.Text = StringAdapter.MachineTypeToStr(_AS60Project[_GraphIndex].Data.InformationData.MachineName);
            textBoxMemo.Text = _AS60Project[_GraphIndex].Data.InformationData.Memo1;
        }

        /// <summary>
        /// The rows and their Tags come from the mode's graph proc, and UpdtDisplaySettings relies
        /// on their order.
        /// </summary>
        private void InitDisplaySettings()
        {
            SelectGraphProc().InitDisplaySettings(listViewDisp, _AS60Project, _GraphIndex);
        }

        /// <summary>
        /// Reads both pickers, normalises them and applies them as the new display range.
        /// </summary>
        private void dateTimePickerRangeChange(DateTimePicker start, DateTimePicker end)
        {
            DateTime startDate = start.Value;
            DateTime endDate = end.Value;
            DateTimeRangeCheck(ref startDate, ref endDate);
            SetRangeDateTime(startDate, endDate);
        }

        /// <summary>
        /// Orders the pair, clamps it to the whole reviewable span (ReviewStartDate to
        /// ReviewEndDate), and extends the end when the span is shorter than MinimumRange seconds.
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

            //最小範囲
            if ((end - start).TotalSeconds < _AS60Project[_GraphIndex].MinimumRange)
            {
                // Example: 10:00:00–10:00:02 with MinimumRange 10 becomes 10:00:00–10:00:10.
                end = start.AddSeconds(_AS60Project[_GraphIndex].MinimumRange);
            }
        }

        /// <summary>
        /// 表示範囲に応じて間引きデータを切り替える
        /// </summary>
        private void SelectGraphSeries()
        {
            // Chooses the data resolution for the displayed span. The point count comes from the
            // first series of the first valid channel (series 0, 9 or 18) and stays 0 when no
            // channel is valid. The count and the span decide whether CutDown1 is used; otherwise
            // the limit checks choose coarser levels, ending at CutDown4.
            TimeSpan span = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate - _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            int count = 0;

            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.X))
            {
                count = tChartGraph.Series[0].Count;
            }
            else if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.Y))
            {
                count = tChartGraph.Series[9].Count;
            }
            else if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z))
            {
                count = tChartGraph.Series[18].Count;
            }

            CutDownType type;
            if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData1LimitMinute(span, count))
            {
                type = CutDownType.CutDown1;
            }
            else if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData2LimitMinute(span))
            {
                type = CutDownType.CutDown2;
            }
            else if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData3LimitMinute(span))
            {
                type = CutDownType.CutDown3;
            }
            else
            {
                type = CutDownType.CutDown4;
            }

            _VisibleCutDownType = type;
            // A coarser block is refilled for the current span before it is shown; CutDown1 is
            // used as loaded.
            if (type != CutDownType.CutDown1)
            {
                SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate, _GraphIndex, type);
            }

            // Every block is hidden, and only the chosen block gets its checked series shown.
            GraphSeriesVisible(CutDownType.CutDown1, type == CutDownType.CutDown1);
            GraphSeriesVisible(CutDownType.CutDown2, type == CutDownType.CutDown2);
            GraphSeriesVisible(CutDownType.CutDown3, type == CutDownType.CutDown3);
            GraphSeriesVisible(CutDownType.CutDown4, type == CutDownType.CutDown4);
        }

        private void GraphSeriesVisible(CutDownType type, bool value)
        {
            // The block base is the type value × 54; for example, value 3 gives series 162–215,
            // all hidden first. When value is true, each checked row of a valid channel turns on
            // series top + group base + kind offset, computed as in listViewDisp_ItemCheck.
            int top = (int)type * 54;
            for (int i = top; i < top + 54; i++)
            {
                tChartGraph.Series[i].Visible = false;
            }

            if (!value)
                return;

            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                if (!listViewDisp.Items[i].Checked)
                    continue;

                CalcItemsBase cItem = (CalcItemsBase)listViewDisp.Items[i].Tag;
                int idx = 0;
                VibrationChannel vibCh = VibrationChannel.X;
                switch (cItem.Octave)
                {
                    case DataAdditionKind.Lvx:
                        vibCh = VibrationChannel.X;
                        break;

                    case DataAdditionKind.Lvy:
                        vibCh = VibrationChannel.Y;
                        idx = 9;
                        break;

                    case DataAdditionKind.Lvz:
                        vibCh = VibrationChannel.Z;
                        idx = 18;
                        break;

                    case DataAdditionKind.Lvax:
                        vibCh = VibrationChannel.X;
                        idx = 27;
                        break;

                    case DataAdditionKind.Lvay:
                        vibCh = VibrationChannel.Y;
                        idx = 36;
                        break;

                    case DataAdditionKind.Lvaz:
                        vibCh = VibrationChannel.Z;
                        idx = 45;
                        break;
                }

                if (!_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(vibCh))
                    continue;

                int m;
                if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    m = _DataKindGraphIdx_Leq.IndexOf(cItem.Index);
                }
                else
                {
                    m = _DataKindGraphIdx_Lv.IndexOf(cItem.Index);
                }

                if (m != -1)
                    idx += m;

                tChartGraph.Series[top + idx].Visible = true;
            }
        }

        private void DrawSelectRange()
        {
            // Rebuilds the band from the fields, with the start at y −1000 and the end at y 1000,
            // so the rectangle covers the selected times at full height. The pickers are then
            // synced.
            Shape shape = (Shape)tChartGraph.Chart.Series[AnalysisConstVM55.GraphSelectRange];
            shape.Clear();
            shape.Add(_SelectRangeStart, -1000);
            shape.Add(_SelectRangeEnd, 1000);

            SetCtrlSelectRange();
        }

        private void DrawCalcRange()
        {
            // Same band form for the range actually used by the last calculation, read from the
            // statistics object.
            Shape shape = (Shape)tChartGraph.Chart.Series[AnalysisConstVM55.GraphCalcRange];
            shape.Clear();
            shape.Add(_AnalysisiStatisticsData.SelectStartDate, -1000);
            shape.Add(_AnalysisiStatisticsData.SelectEndDate, 1000);
        }

        private GraphProc SelectGraphProc()
        {
            // Returns a new proc on each call, chosen by the stored mode. Lp and Leq each have
            // one, and any other mode yields null.
            GraphProc proc = null;
            switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
            {
                case StoreMeasurementMode.Lp:
                    proc = new GraphProcVM55Auto1();
                    break;

                case StoreMeasurementMode.Leq:
                    proc = new GraphProcVM55Auto2();
                    break;
            }
            return proc;
        }

        private void SelectRangeChanged()
        {
            // Reports the current selection as a range to the overview listener, if one is
            // attached.
            if (_OnOverviewSelectRangeChanged != null)
            {
                _OnOverviewSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd);
            }
        }

        private void ClearCursor()
        {
            // Resets the cursor line to the display start, collapses the selection there, and
            // refreshes the cursor list.
            CursorTool cursor = (CursorTool)tChartGraph.Tools[0];
            cursor.XValue = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            ClearSelectShape(cursor);
            DrawCursorInfo(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);
        }

        private void ClearSelectShape(CursorTool cursor)
        {
            Shape shape = (Shape)tChartGraph.Chart.Series[AnalysisConstVM55.GraphSelectRange];
            shape.Clear();
            shape.Add(cursor.XValue, -1000);
            shape.Add(cursor.XValue, 1000);

            // Both fields get the display start, which leaves an empty selection and disables the
            // range commands.
            _SelectRangeStart = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            _SelectRangeEnd = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
        }
        #endregion

        #region "選択範囲の処理"
        private void SelectTimeEnable()
        {
            // Clears the invalid mark on this graph, then reports InvalidAreaOff with this graph's
            // Sync state through OnGraphSyncProc.
            InvalidAreaControl(false);
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc(_GraphIndex, SyncProcType.InvalidAreaOff, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        private void SelectTimeInvalid()
        {
            // Sets the invalid mark, then reports InvalidAreaOn the same way.
            InvalidAreaControl(true);
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc(_GraphIndex, SyncProcType.InvalidAreaOn, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        private void SelectTimeZoom()
        {
            // Zooming needs at least MinimumRange seconds; for example, with 10 a 4-second
            // selection only shows the error message.
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                DateTime tmp = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = tmp;
            }

            TimeSpan span = _SelectRangeEnd - _SelectRangeStart;
            if (span.TotalSeconds < _AS60Project[_GraphIndex].MinimumRange)
            {
                MessageBox.Show(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_RangeErrMsg, CommonResource.ErrorTitle);
                return;
            }

            // The selection is reported before SetRangeDateTime, because that call ends in
            // ClearCursor, which resets both selection fields to the new start.
            SelectRangeChanged();
            SetRangeDateTime(_SelectRangeStart, _SelectRangeEnd);
            ClearCursor();
            SetCtrlSelectRange();

            //Owner側の描画要求
            if (OnOverviewSelectRangeChanged != null)
            {
                // The owner gets the newly stored display range.
                OnOverviewSelectRangeChanged(_GraphIndex,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }

        private void SelectTimeCreateUserMarker()
        {
            // Sets a user marker over the selection, then reports MarkerOn.
            UserMarkerControl(true);
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc(_GraphIndex, SyncProcType.MarkerOn, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        private void SelectTimeDeleteUserMarker()
        {
            // Removes user markers over the selection, then reports MarkerOff.
            UserMarkerControl(false);
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc(_GraphIndex, SyncProcType.MarkerOff, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        private void SelectTimeCalc()
        {
            // Runs the statistics, then reports Calc with this graph's Sync state.
            Calc();
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc(_GraphIndex, SyncProcType.Calc, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        /// <summary>
        /// Produces one tab-separated line per value, with the same labels and formatting as
        /// DisplayCalcListCommon.
        /// </summary>
        private void CalcCopyCommon(List<string> StringList, VibrationChannel ch, DataAdditionKind dak)
        {
            if (!_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch))
                return;

            foreach (AS60ConversionItems item in _AnalysisiStatisticsData[0].VM55_57Data(_AS60Project[_GraphIndex].Data.InformationData, ch, dak))
            {
                StringList.Add(StringAdapter.VibrationToStr(item.Index, item.Octave, _CalcLN) + "\t" + SelectGraphProc().CalcValueToString(item.Value));
            }
        }

        /// <summary>
        /// 演算結果をクリップボードへコピー
        /// </summary>
        private void CalcCopy()
        {
            // Before any calculation the clipboard is left untouched.
            if (!_CalcAlready)
                return;

            // The lines are the graph name, start date and time, end date and time, a blank line,
            // the value lines in list order, the invalid flag, and then over/under lines for valid
            // axes with a checked row, joined with CRLF.
            List<string> lines = new List<string>();
            lines.Add(StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex));
            lines.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcStartDate + "\t" + StringAdapter.DateToString(_AnalysisiStatisticsData.SelectStartDate));
            lines.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcStartTime + "\t" + StringAdapter.LongTimeToString(_AnalysisiStatisticsData.SelectStartDate));
            lines.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcEndDate + "\t" + StringAdapter.DateToString(_AnalysisiStatisticsData.SelectEndDate));
            lines.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcEndTime + "\t" + StringAdapter.LongTimeToString(_AnalysisiStatisticsData.SelectEndDate));
            lines.Add("");

            for (int n = 0; n < _ListChannels.Length; n++)
            {
                CalcCopyCommon(lines, _ListChannels[n], _ListAdditions[n]);
            }

            lines.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Invalid + "\t" + OnOffText(_AnalysisiStatisticsData[0].InvalidData));

            //オーバー・アンダー
            for (int n = 0; n < _AxisChannels.Length; n++)
            {
                VibrationChannel ch = _AxisChannels[n];
                if (!_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch) || !CheckDisplayCh(ch))
                    continue;

                lines.Add(_AxisNames[n] + Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcOver + "\t"
                    + OnOffText(_AnalysisiStatisticsData[0].OverVibrationCalcData(ch)));
                lines.Add(_AxisNames[n] + Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcUnder + "\t"
                    + OnOffText(_AnalysisiStatisticsData[0].UnderVibrationCalcData(ch)));
            }

            Clipboard.SetText(string.Join("\r\n", lines));
        }

        /// <summary>
        /// 選択範囲のデータをファイルへ出力
        /// </summary>
        private void OutputValue()
        {
            // Starts in the folder of the last successful export. The filter and extension follow
            // the configured separator, CSV or TSV.
            saveFileDialog.InitialDirectory = AS60Config.Instance().AnalysisConfig.OutputContext;
            if (AS60Config.Instance().CommonConfig.BreakWord == BreakWord.Csv)
            {
                saveFileDialog.Filter = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_TextoutCsv;
                saveFileDialog.DefaultExt = ".csv";
            }
            else
            {
                saveFileDialog.Filter = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_TextoutTsv;
                saveFileDialog.DefaultExt = ".tsv";
            }

            // A name left from an earlier export is rebuilt from its base name and the current
            // DefaultExt.
            if (!string.IsNullOrEmpty(saveFileDialog.FileName))
            {
                string name = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                saveFileDialog.FileName = name + "." + saveFileDialog.DefaultExt;
            }

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                _ProgressDialogFormOutPutStart();
                // Exports the selected time range using the current LN names. On success the
                // folder is remembered and the configuration saved.
                _AS60Project.SelectionDataFromFile(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, saveFileDialog.FileName, _CursorLN);
                AS60Config.Instance().AnalysisConfig.OutputContext = Path.GetDirectoryName(saveFileDialog.FileName);
                AS60Config.Instance().SaveToXML();
            }
            catch (StoreDataException ex)
            {
                // Of the store-layer errors, only SaveError produces a message. After a failure
                // the dialog's name is cleared, so the next export starts without it.
                if (ex.StoreException == StoreError.SaveError)
                {
                    MessageBox.Show(CommonResource.SaveFileError, CommonResource.ErrorTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    saveFileDialog.FileName = "";
                }
            }
            catch
            {
                MessageBox.Show(CommonResource.SaveFileError, CommonResource.ErrorTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                saveFileDialog.FileName = "";
            }
            finally
            {
                // The progress dialog closes on every path, failures included.
                _ProgressDialogFormOutPutEnd();
            }
        }

        /// <summary>
        /// マウス位置が選択範囲の左端・右端のどちらにあるかを判定
        /// </summary>
        private GraphSelectType CheckSelectType(Shape shape, MouseEventArgs e)
        {
            // Converts the band's x extremes to pixels and tests a 5-pixel window just inside each
            // edge, right edge first. Example: with left 100 and right 300, X 297 gives Right, X
            // 103 gives Left, and X 200 gives Ohter. When the band is narrower than 5 pixels both
            // windows overlap and Right wins, so a zero-width selection is grabbed by its end.
            int left = tChartGraph.Chart[0].CalcXPosValue(shape.MinXValue());
            int right = tChartGraph.Chart[0].CalcXPosValue(shape.MaxXValue());

            if (e.X >= right - 5 && e.X <= right)
                return GraphSelectType.Right;

            if (e.X <= left + 5 && e.X >= left)
                return GraphSelectType.Left;

            return GraphSelectType.Ohter;
        }
        #endregion
    }
}
