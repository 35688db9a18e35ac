/*
 * Declares the WinForms controls and view state of a graph view derived from GraphBase. These
 * include a main TeeChart with separate cursor and calc charts, date-range pickers, list views,
 * context menus and two timers. An enum gives fixed series positions in the main chart from 3768
 * upward. The only behavior here is disposal, which releases the designer's component container
 * before handing off to the base class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;




namespace Drameza.ELVERIX.AS60.Analysis
{
  public partial class GraphNX43RT : GraphBase
  {
    /// <summary>
    /// Series of tChartGraph by position, as the graph processors create them after the 3768 level
    /// lines: the over bars (Main to Sub3, then P.O.A), the under bars (Main to Sub3) and the four
    /// judge markers that follow them.
    /// </summary>
    private enum SeriesIndex
    {
      /// <summary>
      /// Later members count up by one from here, so RangeOver_POA is 3772, RangeUnder_Main is 3773
      /// and RangeJudge_Sub3 is 3780. Inserting or reordering a member shifts every position after
      /// it.
      /// </summary>
      RangeOver_Main = 3768,
      RangeOver_Sub1,
      RangeOver_Sub2,
      RangeOver_Sub3,
      RangeOver_POA,
      /// <summary>
      /// The under group has no P.O.A entry, so it holds four positions, 3773 to 3776, directly
      /// after the fifth over bar.
      /// </summary>
      RangeUnder_Main,
      RangeUnder_Sub1,
      RangeUnder_Sub2,
      RangeUnder_Sub3,
      /// <summary>
      /// Judge markers take positions 3777 to 3780, one each for Main, Sub1, Sub2 and Sub3.
      /// </summary>
      RangeJudge_Main,
      RangeJudge_Sub1,
      RangeJudge_Sub2,
      RangeJudge_Sub3,
    }

    /// <summary>
    /// Container for designer-created components. It may stay null, which Dispose checks before
    /// releasing it.
    /// </summary>
    private IContainer components;
    protected Panel panelTop;
    protected Panel panelCenter;
    private Button buttonSelectRangeUpdate;
    protected DateTimePicker dateTimePickerSelectEnd;
    protected DateTimePicker dateTimePickerSelectStart;
    protected Label label3;
    protected TChart tChartGraph;
    protected Label label10;
    protected Panel panelRight;
    protected Panel panelLeft;
    private Button buttonCursorNext;
    private Button buttonCursorPrev;
    private Label label2;
    protected Button buttonRangeUpdate;
    protected CheckBox checkBoxSync;
    protected Label label1;
    protected DateTimePicker dateTimePickerRangeEnd;
    protected DateTimePicker dateTimePickerRangeStart;
    protected Label labelGraphNo;
    protected TextBox textBoxMemo;
    protected Label labelMemo;
    protected TextBox textBoxMeasName;
    protected Label labelMeasName;
    private Label labelTLCalc;
    private ComboBox comboBoxTLCalc;
    private TabControl tabControlTimeLevel;
    private TabPage tabPageCursorRight;
    private ListView listViewCursorRight;
    private ColumnHeader columnHeader1;
    private ColumnHeader columnHeader2;
    private TabPage tabPage2;
    private ListView listViewDisp;
    private ColumnHeader columnHeaderName;
    private ColumnHeader columnHeaderColor;
    private Panel panelBottom;
    protected Panel panelBottomRight;
    private ListView listViewCalc;
    private ColumnHeader columnHeader7;
    private ColumnHeader columnHeader8;
    protected Panel panelCalcBottom;
    protected Button buttonCalcCopy;
    protected Panel panelBottomLeft;
    private ListView listViewCursor;
    private ColumnHeader columnHeader5;
    private ColumnHeader columnHeader6;
    protected Panel panelCursorBottom;
    protected Button buttonCursorCopy;
    protected Panel panelCenterBottm;
    private Panel panelCalcGraph;
    private ComboBox comboBoxCalcCalc;
    private Label labelCalcCalc;
    protected TChart tChartCalc;
    private Panel panelCursorGraph;
    private ComboBox comboBoxCursorCalc;
    private Label labelCursorCalc;
    protected TChart tChartCursor;
    private ContextMenuStrip contextMenuStripGraphSelect;
    private ToolStripMenuItem toolStripMenuItemCalc;
    private ToolStripMenuItem toolStripMenuItemZoom;
    private ToolStripMenuItem toolStripMenuItemDisable;
    private ToolStripMenuItem toolStripMenuItemEnable;
    private ToolStripMenuItem toolStripMenuItemCreateMarker;
    private ToolStripMenuItem toolStripMenuItemDeleteMarker;
    private ToolStripMenuItem toolStripMenuItemOutput;
    private SaveFileDialog saveFileDialog;
    private Button buttonCursorPointCalc;
    private Button buttonCursorPointCursur;
    private Panel panel1;
    private ContextMenuStrip contextMenuStripCursorPointCursor;
    private ToolStripMenuItem toolStripMenuItemCursorPoint1Cursor;
    private ToolStripMenuItem toolStripMenuItemCursorPoint2Cursor;
    private ContextMenuStrip contextMenuStripCursorPointCalc;
    private ToolStripMenuItem toolStripMenuItemCursorPoint1Calc;
    private ToolStripMenuItem toolStripMenuItemCursorPoint2Calc;
    private ToolStripMenuItem toolStripMenuItemGraphCapture;
    private Panel panelAll;
    /// <summary>
    /// These resolve to the Windows Forms timer, whose Tick event runs on the UI thread, so
    /// handlers may touch the controls directly.
    /// </summary>
    private Timer timerCursor;
    private Timer timerCalc;
    private ContextMenuStrip contextMenuStripCursor;
    private ToolStripMenuItem toolStripMenuItemGraphCaptureCursor;
    private ContextMenuStrip contextMenuStripCalc;
    private ToolStripMenuItem toolStripMenuItemGraphCaptureCalc;
    private Panel panel2;
    private ComboBox comboBoxOctRange;
    private Label labelOctaveRange;
    private ToolStripMenuItem toolStripMenuItemGraphCaptureNonCalc;
    private ToolStripMenuItem toolStripMenuItemGraphCaptureOKCalc;
    private Button buttonSelectEndNext;
    private Button buttonSelectStartBack;
    private Button buttonSelectStartNext;
    private Button buttonSelectEndBack;
    protected Label labelLength;
    private ComboBox comboBoxLength;
    private Label labelCalcRT2;
    private Label labelCalcRT1;
    private ComboBox comboBoxCalcBand;
    private Label labelCalcBand;
    private ComboBox comboBoxCursorBand;
    private Label labelCursorBand;
    private Label labelCursorRT2;
    private Label labelCursorRT1;
    private CheckBox checkBoxListViewDisp;
    /// <summary>
    /// Sort state is held in two fields, one for the cursor list and one for the calc list, so each
    /// list keeps its own order.
    /// </summary>
    private SortType _SortTypeCursor;
    private SortType _SortTypeCalc;
    private int _PrevCursorItemCount;
    private Dictionary<int, DataDisplayKind> _Dic_DataDisplayKind;
    private Dictionary<int, DataDisplayKind> _Dic_DataDisplayKind_CalcCalc;
    private SetCursorPoint _OnSetCursorPoint;
    private bool _IsCheckBoxSetting;

    protected override void Dispose(bool disposing)
    {
      // Managed components are released only on an explicit Dispose, when disposing is true, and
      // are left alone on the finalizer path. The null check covers a form whose container was
      // never created.
      if (disposing && this.components != null)
        this.components.Dispose();
      // Called on both paths and last, so GraphBase releases its own resources after this class
      // has released its components.
      base.Dispose(disposing);
    }
  }
}
