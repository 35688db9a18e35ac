/*
 * A WinForms control that shows octave analysis data in three TeeChart charts: a main time graph
 * (tChartGraph), a cursor graph and a calc graph, with owner-drawn list views beside them. On the
 * main graph, a left press places the cursor or grabs an edge of the selection mark, dragging
 * moves that edge, and releasing over a non-empty range opens the selection context menu. A right
 * press opens either that menu or a Y-scale dialog, depending on where it lands. Selecting a row
 * in the cursor or calc list records the chosen octave and redraws that cursor. The handlers share
 * _AS60Project[_GraphIndex], _MouseDown, _DragState and the selection range. When Sync is on, only
 * the selected graph accepts mouse input, and it forwards range changes through
 * OnGraphSelectRangeChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Drawing;

using Drameza.ELVERIX.AS60.DataProcess;
using System.Threading;
using Steema.TeeChart.Tools;
using Shape = Steema.TeeChart.Styles.Shape;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class GraphOctave : GraphBase
    {        
        /// <summary>
        /// Series of tChartGraph by position: the band lines (0-999, 250 per cut-down type), then the
        /// graph processor's bands up to the sound icons (1008), and the selection shape InitGraph adds (1012).
        /// </summary>
        private enum GraphSeriesIndex
        {
            /// <summary>
            /// The mouse handlers use this series as the reference for converting screen X/Y
            /// positions into time and level values.
            /// </summary>
            Octave = 0,
            /// <summary>
            /// tChartGraph_ClickSeries acts only on clicks on this series, and uses the clicked
            /// point index as the index into SoundList.
            /// </summary>
            SoundIcon = 1008,
            /// <summary>
            /// A Shape series whose two X values mark the selection edges; tChartGraph_MouseUp
            /// treats a range as selected only when both values exist and differ.
            /// </summary>
            Mark = 1012,
        }

        /// <summary>
        /// Line series per cut-down type, and the colours of ValueColorList the rows take in turn.
        /// </summary>
        private enum ValueCount
        {
            /// <summary>
            /// Example: with 10 colours, the Disp list row with index 12 is drawn in colour 12 % 10
            /// = 2.
            /// </summary>
            ValuePlotgroupMAX = 10,
            /// <summary>
            /// The line series for Disp row i and cut-down type c sits at i + c * 250; for row 3
            /// and cut type 2 that is series 503.
            /// </summary>
            ValuePlotMAX = 250,
        }

        /// <summary>
        /// The cursor tool is the first tool InitGraph adds to each chart.
        /// </summary>
        private const int CursorToolIndex = 0;

        /// <summary>
        /// Sort order of the cursor list. A click on column 1 sets Value and a click on any other
        /// column sets Type; the calc list's order is kept separately below.
        /// </summary>
        SortType _SortTypeCursor = SortType.Value;
        SortType _SortTypeCalc = SortType.Value;

        /// <summary>
        /// 直前のカーソルの表示項目数
        /// </summary>
        int _PrevCursorItemCount = 0;

        /// <summary>
        /// Backing field for OnSetCursorPoint; it stays null until a caller assigns a delegate.
        /// </summary>
        SetCursorPoint _OnSetCursorPoint = null;
        public SetCursorPoint OnSetCursorPoint
        {
            get { return _OnSetCursorPoint; }
            set { _OnSetCursorPoint = value; }
        }

        /// <summary>
        /// Y-scale settings edited by the right-click dialog on tChartCursor; after OK they are
        /// applied with SetOctaveGraphScale.
        /// </summary>
        YScaleItem _CursorScale = new YScaleItem();
        YScaleItem _CalcScale = new YScaleItem();

        #region Designer管理のメソッド

        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.Panel panelTop;
        protected System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Button buttonSelectRangeUpdate;
        protected System.Windows.Forms.DateTimePicker dateTimePickerSelectEnd;
        protected System.Windows.Forms.DateTimePicker dateTimePickerSelectStart;
        protected System.Windows.Forms.Label label3;
        protected Steema.TeeChart.TChart tChartGraph;
        protected System.Windows.Forms.Label label10;
        protected System.Windows.Forms.Panel panelRight;
        protected System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Button buttonCursorNext;
        private System.Windows.Forms.Button buttonCursorPrev;
        private System.Windows.Forms.Label label2;
        protected System.Windows.Forms.Button buttonRangeUpdate;
        protected System.Windows.Forms.CheckBox checkBoxSync;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.DateTimePicker dateTimePickerRangeEnd;
        protected System.Windows.Forms.DateTimePicker dateTimePickerRangeStart;
        protected System.Windows.Forms.Label labelGraphNo;
        protected System.Windows.Forms.TextBox textBoxMemo;
        protected System.Windows.Forms.Label labelMemo;
        protected System.Windows.Forms.TextBox textBoxMeasName;
        protected System.Windows.Forms.Label labelMeasName;
        private System.Windows.Forms.Label labelTLCalc;
        private System.Windows.Forms.ComboBox comboBoxTLCalc;
        private System.Windows.Forms.TabControl tabControlTimeLevel;
        private System.Windows.Forms.TabPage tabPageCursorRight;
        private System.Windows.Forms.ListView listViewCursorRight;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView listViewDisp;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderColor;
        private System.Windows.Forms.Panel panelBottom;
        protected System.Windows.Forms.Panel panelBottomRight;
        private System.Windows.Forms.ListView listViewCalc;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        protected System.Windows.Forms.Panel panelCalcBottom;
        protected System.Windows.Forms.Button buttonCalcCopy;
        protected System.Windows.Forms.Panel panelBottomLeft;
        private System.Windows.Forms.ListView listViewCursor;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        protected System.Windows.Forms.Panel panelCursorBottom;
        protected System.Windows.Forms.Button buttonCursorCopy;
        protected System.Windows.Forms.Panel panelCenterBottm;
        private System.Windows.Forms.Panel panelCalcGraph;
        private System.Windows.Forms.ComboBox comboBoxCalcCalc;
        private System.Windows.Forms.Label labelCalcCalc;
        protected Steema.TeeChart.TChart tChartCalc;
        private System.Windows.Forms.Panel panelCursorGraph;
        private System.Windows.Forms.ComboBox comboBoxCursorCalc;
        private System.Windows.Forms.Label labelCursorCalc;
        protected Steema.TeeChart.TChart tChartCursor;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripGraphSelect;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoom;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDisable;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEnable;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCreateMarker;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteMarker;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOutput;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Button buttonCursorPointCalc;
        private System.Windows.Forms.Button buttonCursorPointCursur;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripCursorPointCursor;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCursorPoint1Cursor;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCursorPoint2Cursor;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripCursorPointCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCursorPoint1Calc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCursorPoint2Calc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCapture;
        private System.Windows.Forms.Panel panelAll;
        private System.Windows.Forms.Timer timerCursor;
        private System.Windows.Forms.Timer timerCalc;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripCursor;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCaptureCursor;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCaptureCalc;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox comboBoxOctRange;
        private System.Windows.Forms.Label labelOctaveRange;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCaptureNonCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCaptureOKCalc;
        private Button buttonSelectEndNext;
        private Button buttonSelectStartBack;
        private Button buttonSelectStartNext;
        private Button buttonSelectEndBack;
        protected Label labelLength;
        private ComboBox comboBoxLength;

        /// <summary>
        /// Octave kind currently shown by the cursor graph, taken from the Tag of the selected
        /// cursor-list row.
        /// </summary>
        DataAdditionKind _SelectCursorOctave = DataAdditionKind.Main;
        /// <summary>
        /// Row of listViewCursor painted WhiteSmoke as the current octave; it starts at row 2.
        /// </summary>
        int _SelectCursorOctaveIndex = 2;
        /// <summary>
        /// Re-entrancy guard for listViewCursor_SelectedIndexChanged, which returns while this is
        /// true. It starts true, so list selections are ignored until a path such as
        /// tChartCursor_MouseDown sets it back to false.
        /// </summary>
        bool _CursorControl = true;
        bool _FirstCursor = true;

        /// <summary>
        /// Calc-list counterparts of the four cursor fields above, used by
        /// listViewCalc_SelectedIndexChanged and listViewCalc_DrawSubItem.
        /// </summary>
        DataAdditionKind _SelectCursorOctaveCalc = DataAdditionKind.Main;
        int _SelectCursorOctaveIndexCalc = 2;
        bool _CursorControlCalc = true;
        bool _FirstCursorCalc = true;

        SortItemList _SortItemListCursor = new SortItemList();
        SortItemList _SortItemListCalc = new SortItemList();

        /// <summary>
        /// The label fonts can only be set after InitializeComponent has created the charts. Both
        /// axes of all three charts get monospaced Courier New at 8 points, with both Size and
        /// SizeFloat set to the same value.
        /// </summary>
        public GraphOctave()
        {
            InitializeComponent();

            this.tChartGraph.Axes.Left.Labels.Font.Name = "Courier New";
            this.tChartGraph.Axes.Left.Labels.Font.Size = 8;
            this.tChartGraph.Axes.Left.Labels.Font.SizeFloat = 8;
            this.tChartGraph.Axes.Bottom.Labels.Font.Name = "Courier New";
            this.tChartGraph.Axes.Bottom.Labels.Font.Size = 8;
            this.tChartGraph.Axes.Bottom.Labels.Font.SizeFloat = 8;

            this.tChartCursor.Axes.Left.Labels.Font.Name = "Courier New";
            this.tChartCursor.Axes.Left.Labels.Font.Size = 8;
            this.tChartCursor.Axes.Left.Labels.Font.SizeFloat = 8;
            this.tChartCursor.Axes.Bottom.Labels.Font.Name = "Courier New";
            this.tChartCursor.Axes.Bottom.Labels.Font.Size = 8;
            this.tChartCursor.Axes.Bottom.Labels.Font.SizeFloat = 8;

            this.tChartCalc.Axes.Left.Labels.Font.Name = "Courier New";
            this.tChartCalc.Axes.Left.Labels.Font.Size = 8;
            this.tChartCalc.Axes.Left.Labels.Font.SizeFloat = 8;
            this.tChartCalc.Axes.Bottom.Labels.Font.Name = "Courier New";
            this.tChartCalc.Axes.Bottom.Labels.Font.Size = 8;
            this.tChartCalc.Axes.Bottom.Labels.Font.SizeFloat = 8;
        }
        /// <summary>
        /// Destroys the window handle before base disposal runs.
        /// </summary>
        public override void Dispose()
        {
            this.DestroyHandle();
            base.Dispose();
        }
        /// <summary>
        /// Only forwards to the base handler.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
        }

        #region "GraphBase Method"
        /// <summary>
        /// Turns on list double buffering, sets the calc controls' start state, dots the main grid,
        /// and creates a fresh AnalysisiStatisticsData before the date format is set.
        /// </summary>
        private void GraphOctave_Load(object sender, System.EventArgs e)
        {
            // The extended style is read first and the flag is ORed in, so any extended styles
            // already set on the list stay in place when the value is written back.
            int Style = GraphBase.NativeMethods.SendMessage(this.listViewCursorRight.Handle, LVM_GETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)0);
            Style |= LVS_EX_DOUBLEBUFFER;
            GraphBase.NativeMethods.SendMessage(this.listViewCursorRight.Handle, LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)Style);

            Style = GraphBase.NativeMethods.SendMessage(this.listViewCursor.Handle, LVM_GETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)0);
            Style |= LVS_EX_DOUBLEBUFFER;
            GraphBase.NativeMethods.SendMessage(this.listViewCursor.Handle, LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)Style);

            // The calc combo box, the calc copy button and the calc cursor-point button start
            // disabled.
            this.comboBoxCalcCalc.Enabled = false;
            this.buttonCalcCopy.Enabled = false;
            this.buttonCursorPointCalc.Enabled = false;

            this.tChartGraph.Chart.Axes.Left.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            this.tChartGraph.Chart.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;

            _AnalysisiStatisticsData = new AnalysisiStatisticsData();
            this.SetDateNotation();
        }
        #endregion

        #region "Graph Event Method"

        //Timelevelリストの描画
        private void listViewCursorRight_DrawColumnHeader(object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e)
        {
            // The header is drawn by the system; only the sub-items below are painted by hand.
            e.DrawDefault = true;
        }

        //Timelevelリストの描画
        private void listViewCursorRight_DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e)
        {
            // Column 0 keeps default drawing. Every other column is right-aligned by hand through
            // a StringFormat with Far alignment.
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
                return;
            }
            System.Drawing.StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Far;

            Brush TextColor;
            // Here a selected row is highlighted whether or not it has focus, unlike the cursor
            // and calc lists, which also require Focused.
            if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                TextColor = SystemBrushes.HighlightText;
            }
            else
            {
                TextColor = SystemBrushes.WindowText;
            };

            //項目の描画
            e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, TextColor, e.Bounds, strFormat); ;
        }

        //Disp選択リストの描画
        private void listViewDisp_DrawColumnHeader(object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void listViewDisp_DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e)
        {
            // Only column 1 is painted by hand, as a legend line in the series colour; all other
            // columns use default drawing.
            if (e.ColumnIndex != 1)
            {
                e.DrawDefault = true;
                return;
            }

            Rectangle rc;
            SolidBrush brush;
            Rectangle rcTemp = e.Bounds;

            // A 2-pixel bar centred vertically in the cell. Example: Top 100 and Height 17 give y
            // = 100 + (8 - 1) = 107, so rows 107 and 108 are filled across the full cell width.
            rc = new System.Drawing.Rectangle(rcTemp.Left, e.Bounds.Top + (e.Bounds.Height / 2 - 1), e.Bounds.Width, 2);
            brush = new SolidBrush(ColorInfo.Instance().ValueColorList.ValueColor[e.ItemIndex % (int)ValueCount.ValuePlotgroupMAX]);
            e.Graphics.FillRectangle(brush, rc);
        }

        /// <summary>
        /// Stores the new check state and shows that row's series only for the currently visible
        /// cut-down type.
        /// </summary>
        private void listViewDisp_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // e.NewValue is used because ItemCheck is raised before the item's Checked state
            // changes.
            _AS60Project[_GraphIndex].Analysis.CalcItem[e.Index] = e.NewValue == CheckState.Checked ? true : false;
            foreach (CutDownType cut in Enum.GetValues(typeof(CutDownType)))
            {
                // Example: row 3 with three cut-down types touches series 3, 253 and 503. Only the
                // one whose type equals _VisibleCutDownType can become visible, and only when
                // CalcItem[3] is true.
                tChartGraph.Series[(int)e.Index + (int)cut * (int)ValueCount.ValuePlotMAX].Visible = _AS60Project[_GraphIndex].Analysis.CalcItem[(int)e.Index] && cut == _VisibleCutDownType;
            }
        }

        //Cursorリストの描画
        private void listViewCursor_DrawColumnHeader(object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        //Cursorリストの描画
        private void listViewCursor_DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e)
        {
            // Column 0 is drawn by default; the other columns are right-aligned by hand.
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
                return;
            }

            System.Drawing.StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Far;

            Brush TextColor;
            //選択された項目と非ふくt選択項目
            if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected
                && (e.ItemState & ListViewItemStates.Focused) == ListViewItemStates.Focused)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                TextColor = SystemBrushes.HighlightText;
            }
            else if (e.ItemIndex == _SelectCursorOctaveIndex)
            {
                e.Graphics.FillRectangle(Brushes.WhiteSmoke, e.Bounds);
                TextColor = SystemBrushes.WindowText;
            }
            else
            {
                TextColor = SystemBrushes.WindowText;
            };
            //項目の描画
            e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, TextColor, e.Bounds, strFormat); ;
        }

        /// <summary>
        /// Records the selected row and, when its octave kind is non-zero and different from the
        /// current one, redraws the cursor graph through SetGraphCursor.
        /// </summary>
        private void listViewCursor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_CursorControl)
            {
                return;
            }
            // The flag is raised here so that selection changes fired while SetGraphCursor runs
            // return at the guard above. The finally block clears it again on every exit from the
            // try, including the early returns.
            _CursorControl = true;
            try
            {
                if (listViewCursor.SelectedItems.Count == 0)
                {
                    return;
                }
                // The row index is stored before the Tag checks. This makes the WhiteSmoke mark
                // follow the selection even when the kind is 0 or unchanged.
                _SelectCursorOctaveIndex = listViewCursor.SelectedItems[0].Index;
                DataAdditionKind index = (DataAdditionKind)listViewCursor.SelectedItems[0].Tag;

                // Rows whose Tag casts to 0 only move the mark and never change the displayed
                // octave.
                if ((int)index == 0)
                {
                    return;
                }

                // Reselecting the kind already shown skips the redraw.
                if (_SelectCursorOctave == index)
                {
                    return;
                }
                _SelectCursorOctave = index;

                SetGraphCursor();
            }
            finally
            {
                _CursorControl = false;
            }
        }

        //Cursorリスト
        private void listViewCursor_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Column 1 sorts the cursor list by value and any other column sorts it by type. The
            // sort mark is redrawn afterwards in both cases.
            if (e.Column == 1)
            {
                _SortTypeCursor = SortType.Value;
                DrawCursorGraphListSort();
            }
            else
            {
                _SortTypeCursor = SortType.Type;
                DrawCursorGraphListSort();
            }
            DrawlistViewSortMarkCursor();
        }

        //CalcOptionリスト
        private void listViewCalc_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Clicks on the calc list's headers are ignored until _CalcAlready is set.
            if (!_CalcAlready)
            {
                return;
            }

            if (e.Column == 1)
            {
                _SortTypeCalc = SortType.Value;
                DrawCalcInfo();
            }
            else
            {
                _SortTypeCalc = SortType.Type;
                DrawCalcInfo();
            }
            DrawlistViewSortMarkCalc();
        }

        //Cursorリスト
        private void listViewCalc_DrawColumnHeader(object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        //Cursorリスト
        private void listViewCalc_DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e)
        {
            // Same drawing rules as listViewCursor, but the WhiteSmoke row is
            // _SelectCursorOctaveIndexCalc.
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
                return;
            }

            System.Drawing.StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Far;

            Brush TextColor;
            //選択された項目と非ふくt選択項目
            if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected
                && (e.ItemState & ListViewItemStates.Focused) == ListViewItemStates.Focused)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                TextColor = SystemBrushes.HighlightText;
            }
            else if (e.ItemIndex == _SelectCursorOctaveIndexCalc)
            {
                e.Graphics.FillRectangle(Brushes.WhiteSmoke, e.Bounds);
                TextColor = SystemBrushes.WindowText;
            }
            else
            {
                TextColor = SystemBrushes.WindowText;
            };
            //項目の描画
            e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, TextColor, e.Bounds, strFormat); ;
        }

        /// <summary>
        /// Calc-list counterpart of listViewCursor_SelectedIndexChanged: it does nothing before
        /// _CalcAlready is set, and redraws through SetGraphCursorCalc.
        /// </summary>
        private void listViewCalc_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_CalcAlready)
            {
                return;
            }
            if (_CursorControlCalc)
            {
                return;
            }
            // Suppresses nested handling while SetGraphCursorCalc runs; the finally block clears
            // the flag on every exit from the try.
            _CursorControlCalc = true;
            try
            {
                if (listViewCalc.SelectedItems.Count == 0)
                {
                    return;
                }
                _SelectCursorOctaveIndexCalc = listViewCalc.SelectedItems[0].Index;
                DataAdditionKind index = (DataAdditionKind)listViewCalc.SelectedItems[0].Tag;

                if ((int)index == 0)
                {
                    return;
                }

                if (_SelectCursorOctaveCalc == index)
                {
                    return;
                }
                _SelectCursorOctaveCalc = index;

                SetGraphCursorCalc();
            }
            finally
            {
                _CursorControlCalc = false;
            }
        }

        //GraphのResize
        private void tChartGraph_Resize(object sender, System.EventArgs e)
        {
            // Does nothing while there is no project or while _NoUpdate is set.
            if (_AS60Project == null
                || _NoUpdate)
            {
                return;
            }

            // The chart is repainted first, and only then does the graph processor resize its
            // gantt drawing area on tChartGraph.
            this.tChartGraph.Refresh();
            // ガントチャートの描画領域をResize
            this.SelectGraphProc().ResetGanttSize(this.tChartGraph);
        }

        //Graphをクリック
        private void tChartGraph_ClickSeries(object sender, Series s, int valueIndex, MouseEventArgs e)
        {
            // Only clicks on the sound-icon series play sound; clicks on any other series are
            // ignored.
            if (s != this.tChartGraph[(int)GraphSeriesIndex.SoundIcon])
            {
                return;
            }

            if (this.OnPlaySound != null)
            {
                // The start offset is the clicked time minus the start of that sound entry,
                // rounded down to whole seconds. Example: a click at 10:00:12.7 on a sound
                // starting at 10:00:00 plays from second 12.
                TimeSpan timeSpan = DateTime.FromOADate(s.XScreenToValue(e.X)) - _AS60Project[_GraphIndex].Data.InformationData.SoundList[valueIndex].StartDate;
                this.OnPlaySound(_GraphIndex, valueIndex, (Int32)Math.Floor(timeSpan.TotalSeconds));
            }

        }

        //Graph上でマウスのボタンを押した
        private void tChartGraph_MouseDown(object sender, MouseEventArgs e)
        {
            // Places the cursor or grabs a selection edge on a left press, and opens a menu or the
            // scale dialog on a right press.
            CursorTool tlc = (CursorTool)tChartGraph.Tools[CursorToolIndex];
            double seriesX = tChartGraph.Chart[(int)GraphSeriesIndex.Octave].XScreenToValue(e.X);

            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // A right press at or after ReviewSelectStartDate opens the selection menu at
                    // the pointer. A right press before it opens the Y-scale dialog for
                    // AnalysisScale.
                    DateTime datetime = DateTime.FromOADate(tChartGraph.Chart[(int)GraphSeriesIndex.Octave].XScreenToValue(e.X));
                    if (datetime >= _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                    {
                        Point point = new Point();
                        point.X = e.X;
                        point.Y = e.Y;
                        contextMenuStripGraphSelect.Show(tChartGraph.PointToScreen(point));
                        return;
                    }
                    else
                    {
                        FormGraphConfigBasic form = new FormGraphConfigBasic();
                        form.YScaleItem = _AS60Project[_GraphIndex].Analysis.AnalysisScale;
                        form.SetAnotherUnit(_AS60Project[_GraphIndex].Data.InformationData.AnotherUnit);

                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            // After OK the axis is rebuilt from the project's scale, and
                            // OnChangeYScale, if set, is told which graph changed.
                            this.SelectGraphProc().SetAxisY(this.tChartGraph, _AS60Project, _GraphIndex);
                            if (OnChangeYScale != null)
                            {
                                OnChangeYScale(_GraphIndex);
                            }
                        }
                    }
                    _MouseDown = false;
                    return;
                }
                else if (e.Button != System.Windows.Forms.MouseButtons.Left)
                {
                    return;
                }

                // 同期＆表示が非対象の場合は抜ける
                if(_AS60Project[_GraphIndex].Analysis.Sync && (_GraphIndex != _AS60Project.SelectGraphIndex))
                {
                    return;
                }

                // The clicked time is clamped into the review range. Example: with a range of
                // 10:00 to 11:00, a click at 09:58 becomes 10:00.
                DateTime targetDate = DateTime.FromOADate(tChartGraph.Chart[(int)GraphSeriesIndex.Octave].XScreenToValue(e.X));

                if (targetDate < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                {
                    targetDate = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
                }
                if (targetDate > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
                {
                    targetDate = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
                }

                _MouseDown = true;
                Shape xMarkSeries = (Shape)tChartGraph.Chart.Series[(int)GraphSeriesIndex.Mark];
                // CheckSelectType reports whether the press hit the Left or Right edge of the
                // mark, or neither (Ohter).
                _DragState = CheckSelectType(xMarkSeries, e);
                // マークの上でなかったらマークを移動する
                if (_DragState == GraphSelectType.Ohter)
                {
                    // マークをマウス位置に移動
                    _SelectRangeStart = targetDate;
                    _SelectRangeEnd = targetDate;
                    tlc.XValue = targetDate.ToOADate();
                    xMarkSeries.Clear();
                    xMarkSeries.Add(tlc.XValue, -1000);
                    xMarkSeries.Add(tlc.XValue, 1000);

                    DrawCursorInfo(_SelectRangeStart);
                    DrawCursorGraphList(_SelectRangeStart);
                    DrawOctaveGraphCursor();
                    SelectCursorList();
                    UpdateComboboxItems();
                    _DragState = GraphSelectType.Right;
                }
                else
                {
                    // A press on an edge moves only that edge to the clicked time, and the cursor
                    // views are redrawn at that time.
                    if (_DragState == GraphSelectType.Left)
                    {
                        _SelectRangeStart = targetDate;
                    }
                    else
                    {
                        _SelectRangeEnd = targetDate;
                    }
                    DrawCursorInfo(targetDate);
                    DrawCursorGraphList(targetDate);
                    DrawOctaveGraphCursor();
                    SelectCursorList();
                    UpdateComboboxItems();
                }
                DrawSelectRange();

                // With Sync on, the new range and cursor time are passed to
                // OnGraphSelectRangeChanged.
                if (_AS60Project[_GraphIndex].Analysis.Sync)
                {
                    if (OnGraphSelectRangeChanged != null)
                    {
                        OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, targetDate);
                    }
                }
            }
            catch
            {
            }
        }
        //Graph上でマウスのボタンを押した離した
        private void tChartGraph_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends a left-button drag and opens the selection menu when a non-empty range is
            // marked.
            try
            {
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                if (_AS60Project == null
                    || _NoUpdate)
                {
                    return;
                }

                // 同期＆表示が非対象の場合は抜ける
                if (_AS60Project[_GraphIndex].Analysis.Sync && (_GraphIndex != _AS60Project.SelectGraphIndex))
                {
                    return;
                }

                _MouseDown = false;

                // 開始と終了が逆なら入れ替える
                if (_SelectRangeStart > _SelectRangeEnd)
                {
                    DateTime swapDate = _SelectRangeStart;
                    _SelectRangeStart = _SelectRangeEnd;
                    _SelectRangeEnd = swapDate;
                }

                Shape xMarkSeries = (Shape)tChartGraph.Chart.Series[(int)GraphSeriesIndex.Mark];
                // No menu opens unless the mark holds exactly two X values that differ, so a plain
                // click with no drag shows nothing.
                if (xMarkSeries.XValues.Count != 2)
                {
                    return;
                }
                if (xMarkSeries.XValues[0] == xMarkSeries.XValues[1])
                {
                    return;
                }

                // The menu is placed at the release point in screen coordinates; sender is cast to
                // TChart, so this handler expects to be attached to a chart.
                TChart chart = (TChart)sender;
                Point point = new Point();
                point.X = e.X;
                point.Y = e.Y;
                contextMenuStripGraphSelect.Show(chart.PointToScreen(point));
            }
            catch
            {
            }
        }
        // Graph上でマウスを移動
        private void tChartGraph_MouseMove(object sender, MouseEventArgs e)
        {
            // Without a pressed button this sets the hover cursor; during a left-button drag it
            // moves the grabbed edge.
            CursorTool ct = (CursorTool)tChartGraph.Tools[CursorToolIndex];
            double mouseX = tChartGraph.Chart[(int)GraphSeriesIndex.Octave].XScreenToValue(e.X);
            double mouseY = tChartGraph.Chart[(int)GraphSeriesIndex.Octave].YScreenToValue(e.Y);

            try
            {
                if (_AS60Project == null
                    || _NoUpdate)
                {
                    return;
                }

                // マウスボタンを押していない
                if (_MouseDown == false)
                {
                    // Returns while the chart holds fewer series than the Mark position.
                    if (tChartGraph.Series.Count < (Int32)GraphSeriesIndex.Mark)
                    {
                        return;
                    }
                    Shape series = (Shape)tChartGraph.Series[(Int32)GraphSeriesIndex.Mark];
                    // When the pointer is outside the review range in X, or outside the left axis
                    // range in Y, the cursor saved in _Cursor is restored.
                    if ((mouseX < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate()) || (mouseX > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate.ToOADate()))
                    {
                        tChartGraph.Cursor = _Cursor;
                        return;
                    }

                    if ((mouseY < tChartGraph.Axes.Left.Minimum) || (mouseY > tChartGraph.Axes.Left.Maximum))
                    {
                        tChartGraph.Cursor = _Cursor;
                        return;
                    }

                    // Over either edge of the mark the pointer becomes VSplit to show that the
                    // edge can be dragged.
                    switch (CheckSelectType(series, e))
                    {
                        case GraphSelectType.Left:
                        case GraphSelectType.Right:
                            tChartGraph.Cursor = Cursors.VSplit;
                            break;
                    }
                    return;
                }
                else if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                if(_AS60Project[_GraphIndex].Analysis.Sync && (_GraphIndex != _AS60Project.SelectGraphIndex))
                {
                    return;
                }

                if (_MouseDown == true)
                {
                    try
                    {
                        // Clamped into the review range the same way as in tChartGraph_MouseDown.
                        DateTime targetDate = DateTime.FromOADate(tChartGraph.Chart[(int)GraphSeriesIndex.Octave].XScreenToValue(e.X));
                        if (targetDate < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                        {
                            targetDate = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
                        }
                        if (targetDate > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
                        {
                            targetDate = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
                        }
                        ct.XValue = targetDate.ToOADate();
                        // 開始位置を移動
                        if (_DragState == GraphSelectType.Left)
                        {
                            _SelectRangeStart = targetDate;
                        }
                        else
                        {
                            _SelectRangeEnd = targetDate;
                        }

                        DrawSelectRange();
                        DrawCursorInfo(targetDate);
                        DrawCursorGraphList(targetDate);
                        DrawOctaveGraphCursor();
                        SelectCursorList();

                        // The control is repainted on every move so the range and cursor follow
                        // the pointer during the drag.
                        Refresh();
                        if (_AS60Project[_GraphIndex].Analysis.Sync)
                        {
                            if (OnGraphSelectRangeChanged != null)
                            {
                                OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, targetDate);
                            }
                        }
                    }
                    catch
                    {
                    }

                    return;
                }

                return;
            }
            catch
            {
            }
        }

        private void tChartGraph_MouseEnter(object sender, System.EventArgs e)
        {
            // Saves the chart's cursor on entry; tChartGraph_MouseLeave and the out-of-range hover
            // cases restore it.
            _Cursor = tChartGraph.Cursor;
        }

        private void tChartGraph_MouseLeave(object sender, EventArgs e)
        {
            tChartGraph.Cursor = _Cursor;
        }
        #endregion

        #region Cursorグラフ
        //Cursorグラフ
        private void tChartCursor_MouseDown(object sender, MouseEventArgs e)
        {
            // Does nothing while there is no project or while _NoUpdate is set.
            if (_AS60Project == null
                || _NoUpdate)
            {
                return;
            }

            CursorTool ct = (CursorTool)tChartCursor.Tools[CursorToolIndex];
            double targetDate = tChartCursor.Chart[(int)GraphSeriesIndex.Octave].XScreenToValue(e.X);

            try
            {
                // A right press at or after the bottom axis minimum opens the cursor chart's menu.
                // A right press further left opens the Y-scale dialog for _CursorScale, which is
                // applied on OK.
                if (e.Button == MouseButtons.Right)
                {
                    double datetime = tChartCursor.Chart[(int)GraphSeriesIndex.Octave].XScreenToValue(e.X);
                    if (datetime >= tChartCursor.Axes.Bottom.Minimum)
                    {
                        Point point = new Point();
                        point.X = e.X;
                        point.Y = e.Y;
                        contextMenuStripCursor.Show(tChartCursor.PointToScreen(point));
                        return;
                    }
                    else
                    {
                        FormGraphConfigBasic form = new FormGraphConfigBasic();
                        form.YScaleItem = _CursorScale;
                        form.SetAnotherUnit(_AS60Project[_GraphIndex].Data.InformationData.AnotherUnit);

                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            SetOctaveGraphScale(this.tChartCursor, _CursorScale);
                        }
                    }
                    _MouseDown = false;
                    return;
                }
                else if (e.Button != System.Windows.Forms.MouseButtons.Left)
                {
                    return;
                }

                // The cursor tool is moved to the clicked X and snapped to the nearest data point.
                // _CursorControl is held true during the move and is then cleared, which also
                // re-enables cursor-list selection handling.
                targetDate = tChartCursor.Chart[(int)GraphSeriesIndex.Octave].XScreenToValue(e.X);
                _CursorControl = true;
                ct.XValue = targetDate;
                ct.SnapToPoint();

                _CursorControl = false;

                // The snapped X value is passed straight to DoCursorChangeEventHandler, as if the
                // cursor tool had raised a change.
                CursorChangeEventArgs cce = new CursorChangeEventArgs();
                cce.XValue = ct.XValue;
                DoCursorChangeEventHandler(tChartCursor, cce);
            }
            catch
            {
            }
        }

        /// <summary>
        /// After each paint, draws the resource caption at (40, 5) and "dB" at (15, 5) in chart
        /// pixel coordinates, both left-aligned; nothing is drawn while there is no project or
        /// while _NoUpdate is set.
        /// </summary>
        private void tChartCursor_AfterDraw(object sender, Graphics3D g)
        {
            if (_AS60Project == null
                || _NoUpdate)
            {
                return;
            }

            string text = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormCursorPoint_Cursor;
            g.SetTextAlign(StringAlignment.Near);
            g.TextOut(40, 5, text);

            g.SetTextAlign(StringAlignment.Near);
            text = "dB";
            g.TextOut(15, 5, text);
        }
        #endregion
        #endregion
    }
}
