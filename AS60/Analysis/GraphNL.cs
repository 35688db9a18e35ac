/*
 * Implements an interactive time-series chart control for one graph of a project, built on the
 * base class's shared state: the project (_AS60Project), the graph index, the selection bounds
 * (_SelectRangeStart/_SelectRangeEnd) and the visible resolution (_VisibleCutDownType). InitGraph
 * builds the chart series, the cursor tool and the selection shape. After that, the mouse
 * handlers, arrow buttons and date pickers all move the selection, and each change flows through
 * DrawSelectRange and DrawCursorInfo into the shape, the pickers and the cursor list. The context
 * menus run range commands (calculate, zoom, invalid area, markers, export, capture) and then
 * raise events so that synced graphs can repeat the same action. When a graph is synced and is not
 * the selected graph, it ignores its own mouse input and disables its range controls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Drameza.ELVERIX.AS60.Analysis;
using Drameza.ELVERIX.AS60.DataProcess;
using System.IO;

namespace Drameza.ELVERIX.AS60.Analysis
{
    #region "記録計Lp,穴あきLeq共通グラフコントロールクラス" 

    /// <summary>
    /// 記録計Lp,穴あきLeq共通グラフコントロールクラス
    /// </summary>
    public partial class GraphNL : GraphBase
    {
        #region "コンストラクタ・デストラクタ" 

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GraphNL()
        {
            // InitializeComponent has to run first, because it creates tChartGraph. The font
            // changes below would otherwise act on a null chart.
            InitializeComponent();

            // This overrides the designer's axis label fonts with fixed-width Courier New at size
            // 8. Because the font is fixed-width, the left-axis labels, which
            // tChartGraph_GetAxisLabel pads to 10 characters, line up in a column.
            tChartGraph.Chart.Axes.Left.Labels.Font.Name = "Courier New";
            tChartGraph.Chart.Axes.Left.Labels.Font.Size = 8;
            tChartGraph.Chart.Axes.Left.Labels.Font.SizeFloat = 8f;
            tChartGraph.Chart.Axes.Bottom.Labels.Font.Name = "Courier New";
            tChartGraph.Chart.Axes.Bottom.Labels.Font.Size = 8;
            tChartGraph.Chart.Axes.Bottom.Labels.Font.SizeFloat = 8f;
        }

        /// <summary>
        /// デストラクタ
        /// </summary> 
        public override void Dispose()
        {
            // The window handle is destroyed before the base disposal runs, so the control stops
            // receiving window messages while its resources are being released.
            DestroyHandle();			//　ウィンドウハンドル破棄    
            base.Dispose() ;            //  メモリ解放
        }

        #endregion

        #region "プロジェクトイベント" 

        /// <summary>
        /// Form終了時の処理
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// GraphNL_Load
        /// </summary>
        private void GraphNL_Load(object sender, EventArgs e)
        {
            //ListViewのダブルバッファ
            int pos = NativeMethods.SendMessage(listViewCursor.Handle, LVM_GETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)0);
            // ORing the flag into the current extended style keeps any bits that are already set.
            // The cursor list is cleared and refilled by DrawCursorInfo on every drag step, and
            // double buffering reduces the redraw flicker that causes.
            pos |= LVS_EX_DOUBLEBUFFER;
            NativeMethods.SendMessage(listViewCursor.Handle, LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)pos);
            // Both grids switch from the designer's solid style to dotted. The right axis keeps
            // its designer settings, but it is hidden.
            tChartGraph.Chart.Axes.Left.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            tChartGraph.Chart.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;

            // One statistics object is created per control. Calc fills it, and DrawCalcRange and
            // CalcCopy later read its dates and results. The SetDateNotation call that follows
            // indexes _AS60Project[_GraphIndex], so the project and graph index must already be
            // assigned when Load fires.
            _AnalysisiStatisticsData = new Drameza.ELVERIX.AS60.DataProcess.AnalysisiStatisticsData();
            //メニュー表示における、日時フォーマットの設定して、コントロールを表示。
            SetDateNotation();
        }

        /// <summary>
        /// buttonRangeUpdate_Click
        /// </summary>
        private void buttonRangeUpdate_Click(object sender, EventArgs e)
        {
            // 表示時間始点のチェック
            dateTimePickerRangeChange(dateTimePickerRangeStart, dateTimePickerRangeEnd);
            // The overview receives the normalized dates stored in the project, not the raw picker
            // values. This matters because DateTimeRangeCheck may have swapped, clamped or
            // lengthened the picker range.
            if (OnOverviewSelectRangeChanged != null)
            {
                OnOverviewSelectRangeChanged.Invoke(_GraphIndex,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }

        /// <summary>
        /// listViewDisp_ItemCheck
        /// </summary>
        private void listViewDisp_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the checkbox state changes, so the new state is taken from
            // e.NewValue and not from the item's Checked property.
            _AS60Project[_GraphIndex].Analysis.CalcItem[e.Index] = e.NewValue == CheckState.Checked;
            // Each CutDownType owns a block of 20 consecutive chart series, indexed item + type *
            // 20. For example, with item 3 the loop touches series 3, 23, 43 and so on, one for
            // each enum value. Only the series in the block of the currently visible resolution
            // can become visible.
            foreach (CutDownType c in Enum.GetValues(typeof(CutDownType)))
            {
                tChartGraph.Series[e.Index + (int)c * 20].Visible =
                    _AS60Project[_GraphIndex].Analysis.CalcItem[e.Index] && c == _VisibleCutDownType;
            }
        }


        /// <summary>
        /// tChartGraph_MouseDown
        /// </summary>
        private void tChartGraph_MouseDown(object sender, MouseEventArgs e)
        {
            // Tools[0] is the vertical cursor tool that InitGraph adds. Every handler that casts
            // Tools[0] relies on it being the first tool in the chart.
            Steema.TeeChart.Tools.CursorTool ct = (Steema.TeeChart.Tools.CursorTool)tChartGraph.Tools[0];
            double valueX = tChartGraph.Chart[0].XScreenToValue(e.X);
            try
            {
                DateTime date;
                Steema.TeeChart.Styles.Shape sp;

                // A right click never changes the selection; it either opens a menu or opens a
                // dialog.
                if (e.Button == MouseButtons.Right)
                {
                    date = DateTime.FromOADate(tChartGraph.Chart[0].XScreenToValue(e.X));
                    // A click at or after the visible start (the bottom-axis minimum) opens the
                    // command menu. A click further left, over the left-axis area, opens the
                    // Y-scale dialog instead.
                    if (date >= _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                    {
                        contextMenuStripButtonProc.Show(tChartGraph.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
                    }
                    else
                    {
                        // Y軸範囲設定
                        FormGraphConfigBasic yfc = new FormGraphConfigBasic();
                        // The dialog is given the project's scale object and the unit string. On
                        // OK, ResetGraphYRange reapplies the axis from the project, and
                        // OnChangeYScale lets the owner update the other graphs.
                        yfc.YScaleItem = _AS60Project[_GraphIndex].Analysis.AnalysisScale;
                        yfc.SetAnotherUnit(_AS60Project[_GraphIndex].Data.InformationData.AnotherUnit);
                        if (yfc.ShowDialog() == DialogResult.OK)
                        { 
                            ResetGraphYRange();
                            if (OnChangeYScale != null)
                            {
                                OnChangeYScale.Invoke(_GraphIndex);
                            } 
                        }
                    // Clearing the pressed flag after the modal dialog closes stops a later
                    // MouseMove from treating the button as still held for a drag.
                    _MouseDown = false;
                    }
                    return;
                }

                if (e.Button != MouseButtons.Left) { return; }
                // A synced graph that is not the selected graph ignores left clicks. Its selection
                // is driven by the selected graph through OnGraphSelectRangeChanged.
                if (_AS60Project[_GraphIndex].Analysis.Sync && _GraphIndex != _AS60Project.SelectGraphIndex) { return; }
                // The clicked time is clamped to the visible range. For example, a click left of
                // the plot area gives an earlier time, which becomes ReviewSelectStartDate.
                date = DateTime.FromOADate(tChartGraph.Chart[0].XScreenToValue(e.X));
                if (date < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                {
                    date = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
                }
                if (date > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
                {
                    date = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
                }

                _MouseDown = true;
                // The display list is rebuilt if the LN settings changed since the last cursor
                // draw.
                UpdateListViewDispLN();
                sp = (Steema.TeeChart.Styles.Shape)tChartGraph.Chart.Series[AnalysisConst.GraphSelectRange];
                // CheckSelectType reports whether the press landed within 5 pixels inside the left
                // or right edge of the current selection shape.
                _DragState = CheckSelectType(sp, e);

                // A press away from both edges starts a new zero-width selection at the clicked
                // time. Setting the state to Right makes the following MouseMove steps move the
                // end while the start stays anchored.
                if (_DragState == GraphSelectType.Ohter)
                {
                    _SelectRangeStart = date;
                    _SelectRangeEnd = date;
                    ct.XValue = date.ToOADate();
                    sp.Clear();
                    // The shape is drawn on the right axis, which the designer fixes at 0 to 100
                    // and hides. The Y values -1000 and 1000 therefore always cover the full plot
                    // height.
                    sp.Add(ct.XValue, (double)-1000);
                    sp.Add(ct.XValue, (double)1000);
                    DrawCursorInfo(_SelectRangeStart);
                    _DragState = GraphSelectType.Right;
                }
                else
                {
                    // A press on an edge moves only that edge to the clicked time, and the cursor
                    // info follows it.
                    if (_DragState == GraphSelectType.Left)
                    {
                        _SelectRangeStart = date;
                    }
                    else
                    {
                        _SelectRangeEnd = date;
                    }
                    DrawCursorInfo(date);
                }
                DrawSelectRange();
                // The true flag and the clicked time go to the other synced graphs so that they
                // can mirror both the selection and the cursor position.
                if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
                {
                    OnGraphSelectRangeChanged.Invoke(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, date);
                }
            }
            catch { } 
        }

        /// <summary>
        /// tChartGraph_MouseUp
        /// </summary>
        private void tChartGraph_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the end of a left-button drag is handled here. Right clicks are fully
                // handled in MouseDown.
                if (e.Button != MouseButtons.Left) { return; }
                if (_AS60Project == null) { return; }
                // The same follower check as in MouseDown is repeated. Without it, a follower
                // would reorder the range and pop up a menu for a selection it does not own.
                if (_AS60Project[_GraphIndex].Analysis.Sync && _GraphIndex != _AS60Project.SelectGraphIndex) { return; }

                _MouseDown = false;
                DateTime date;
                // Dragging an edge past the other edge leaves start greater than end. Swapping
                // here restores start <= end. For example, a start at 10:05 and an end at 10:02
                // become 10:02 to 10:05.
                if (_SelectRangeStart > _SelectRangeEnd)
                {
                    date = _SelectRangeStart;
                    _SelectRangeStart = _SelectRangeEnd;
                    _SelectRangeEnd = date;
                }
                Steema.TeeChart.Styles.Shape sp = (Steema.TeeChart.Styles.Shape)tChartGraph.Chart.Series[AnalysisConst.GraphSelectRange];
                // The selection menu is shown only when the shape has exactly its two points and
                // they differ. A plain click, which gives a zero-width range, opens no menu.
                if (sp.XValues.Count != 2) { return; }
                if (sp.XValues[0] == sp.XValues[1]) { return; }
                Steema.TeeChart.TChart tc = (Steema.TeeChart.TChart)sender;
                System.Drawing.Point p = new System.Drawing.Point(e.X, e.Y);
                contextMenuStripGraphSelect.Show(tc.PointToScreen(p));
            }
            catch { }
        }

        /// <summary>
        /// tChartGraph_MouseMove
        /// </summary>
        private void tChartGraph_MouseMove(object sender, MouseEventArgs e)
        {
            Steema.TeeChart.Tools.CursorTool ct = (Steema.TeeChart.Tools.CursorTool)tChartGraph.Tools[0];
            double valueX = tChartGraph.Chart[0].XScreenToValue(e.X);
            double valueY = tChartGraph.Chart[0].YScreenToValue(e.Y);

            DateTime date;
            try
            {
                if (_AS60Project == null) { return; }
                if (_NoUpdate) { return; }

                // With no button held, this only updates the mouse pointer. It shows VSplit over a
                // selection edge and restores the saved pointer outside the plot area.
                if (_MouseDown == false)
                {
                    // This guard returns while the chart does not yet have enough series to reach
                    // the selection shape's index, for example before InitGraph has run.
                    if (tChartGraph.Series.Count < AnalysisConst.GraphSelectRange) { return; }
                    Steema.TeeChart.Styles.Shape sp = (Steema.TeeChart.Styles.Shape)tChartGraph.Series[AnalysisConst.GraphSelectRange];
                    // When the pointer is outside the visible time range, the pointer saved on
                    // MouseEnter is restored.
                    if (valueX < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate() ||
                        valueX > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate.ToOADate())
                    {
                        tChartGraph.Cursor = _Cursor;
                        return;
                    }
                    // When the pointer is above or below the left-axis range, the saved pointer is
                    // restored as well.
                    if (valueY < tChartGraph.Axes.Left.Minimum ||
                        valueY > tChartGraph.Axes.Left.Maximum)
                    {
                        tChartGraph.Cursor = _Cursor;
                        return;
                    }
                    // Only the edge zones returned by CheckSelectType change the pointer. Any
                    // other position inside the plot leaves it unchanged.
                    switch (CheckSelectType(sp, e))
                    {
                        case GraphSelectType .Left :
                        case GraphSelectType .Right :
                            tChartGraph.Cursor = System.Windows.Forms.Cursors.VSplit;
                            break;
                    }
                    return;
                }

                // Dragging needs the left button. A synced follower ignores the drag, just as it
                // ignores the press.
                if (e.Button != MouseButtons.Left) { return; }
                if (_AS60Project[_GraphIndex].Analysis.Sync && _GraphIndex != _AS60Project.SelectGraphIndex) { return; }

                if (_MouseDown)
                {
                    try
                    {
                        // The time under the pointer is clamped to the visible range so that the
                        // dragged edge cannot leave the plot.
                        date = DateTime.FromOADate(tChartGraph.Chart[0].XScreenToValue(e.X));
                        if (date < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                        {
                            date = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
                        }
                        if (date > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
                        {
                            date = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
                        }
                        ct.XValue = date.ToOADate();
                        // Only the edge chosen in MouseDown moves. Start may pass end during the
                        // drag; MouseUp swaps them back.
                        if (_DragState == GraphSelectType.Left)
                        {
                            _SelectRangeStart = date;
                        }
                        else
                        {
                            _SelectRangeEnd = date;
                        }
                        DrawSelectRange();
                        DrawCursorInfo(date);
                        // An immediate repaint on each move step keeps the shape and cursor list
                        // in step with the pointer during the drag.
                        this.Refresh();
                        if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
                        {
                            // Every drag step is forwarded to synced graphs, so their selections
                            // follow continuously rather than only when the button is released.
                            OnGraphSelectRangeChanged.Invoke(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, date);
                        }
                    }
                    catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// tChartGraph_GetAxisLabel
        /// </summary>
        private void tChartGraph_GetAxisLabel(object sender, Steema.TeeChart.GetAxisLabelEventArgs e)
        {
            if (_AS60Project == null) { return; }
            if (_NoUpdate) { return; }
            // For data with an engineering unit other than dB, left-axis labels are converted to
            // exponent notation so that very large or very small values fit the axis.
            if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.DA40Viewer
                && _AS60Project[_GraphIndex].Data.InformationData.AnotherUnit != ""
                && _AS60Project[_GraphIndex].Data.InformationData.AnotherUnit != "dB")
            {
                if (((Steema.TeeChart.Axis)sender).Equals(tChartGraph.Axes.Left))
                {
                    // The label text is parsed as a double and reformatted with two decimals of
                    // mantissa. For example, "0.5" becomes "5.00e-001" and, after padding to 10
                    // characters, " 5.00e-001".
                    double value = double.Parse(e.LabelText);
                    e.LabelText = value.ToString("e2").PadLeft(10);
                }
            }
            else
            {
                if (((Steema.TeeChart.Axis)sender).Equals(tChartGraph.Axes.Left))
                {
                    // Padding to 10 characters keeps the axis width the same whatever the value
                    // length. With the fixed-width font set in the constructor, the labels line up
                    // on the right.
                    e.LabelText = e.LabelText.PadLeft(10);
                }
            }
        }

        /// <summary>
        /// tChartGraph_AfterDraw
        /// </summary>
        private void tChartGraph_AfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {
            if (_AS60Project == null)
            {
                return;
            }
            if (_NoUpdate)
            { 
                return;
            }
            // Both texts are drawn in the 45-pixel top margin that the designer reserves. The file
            // name is drawn with near alignment and the unit with far alignment, from the same
            // anchor point.
            g.SetTextAlign(StringAlignment.Near);
            g.TextOut(70, 25, Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_FileName + _AS60Project[_GraphIndex].Data.InformationData.StoreFileName);
            g.SetTextAlign(StringAlignment.Far);
            string unitString = _AS60Project[_GraphIndex].Data.InformationData.AnotherUnit;
            // An empty unit string means plain decibel data, so "dB" is shown in that case.
            if (unitString == "")
            {
                unitString = "dB";
            }
            g.TextOut(70, 25, unitString);
        }

        /// <summary>
        /// tChartGraph_ClickSeries
        /// </summary>
        private void tChartGraph_ClickSeries(object sender, Steema.TeeChart.Styles.Series s, int valueIndex, MouseEventArgs e)
        { 
            // Clicks on every series except the sound-marker series are ignored.
            if (s != tChartGraph[AnalysisConst.GraphSoundMarker]) { return; }
            if (OnPlaySound != null)
            {
                // The offset is measured from the start of the clicked sound entry and floored to
                // whole seconds. For example, a click 12.7 s after the sound starts plays from
                // second 12.
                DateTime clickTime = DateTime.FromOADate(s.XScreenToValue(e.X));
                TimeSpan ts = clickTime - _AS60Project[_GraphIndex].Data.InformationData.SoundList[valueIndex].StartDate;
                OnPlaySound.Invoke(_GraphIndex, valueIndex, (int)Math.Floor(ts.TotalSeconds));
            } 
        }

        /// <summary>
        /// OnCursorChangeEvent
        /// </summary>
        private void OnCursorChangeEvent(object sender, Steema.TeeChart.Tools.CursorChangeEventArgs e)
        {
        }

        /// <summary>
        /// toolStripMenuItemDisable_Click
        /// </summary>
        private void toolStripMenuItemDisable_Click(object sender, EventArgs e)
        {
            try
            {
                // Each command handler follows the same pattern. It returns if the item is already
                // disabled, raises OnCommandRun(true), shows the wait cursor and disables the item
                // so that a second click cannot start another run. The finally block undoes each
                // of these steps even if the work throws. The check reads the selection menu's
                // item, even when the click comes from the button menu's item that shares this
                // handler.
                if (toolStripMenuItemDisable.Enabled == false) { return; }

                // メニュー処理有効チェック
                if (OnCommandRun != null)
                {
                    // OnCommandRun(true) tells the owner that a command is running, and the
                    // finally block always sends the matching false.
                    OnCommandRun.Invoke(true);
                }
                // カーソルを砂時計に変更
                Cursor bc = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                // メニュー処理禁止に設定
                toolStripMenuItemDisable.Enabled = false;
                //処理
                try
                {
                    // SelectTimeInvalid marks the selection as an invalid area and forwards the
                    // command to synced graphs.
                    SelectTimeInvalid();
                }
                finally
                {
                    // メニュー処理有効チェック
                    if (OnCommandRun != null)
                    {
                        OnCommandRun.Invoke(false);
                    }
                    // カーソルを元に戻す
                    Cursor.Current = bc;
                    // メニュー処理可能に設定
                    toolStripMenuItemDisable.Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// toolStripMenuItemEnable_Click
        /// </summary>
        private void toolStripMenuItemEnable_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolStripMenuItemEnable.Enabled == false) { return; }

                // メニュー処理有効チェック
                if (OnCommandRun != null)
                {
                    OnCommandRun.Invoke(true);
                }
                // カーソルを砂時計に変更
                Cursor bc = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                // メニュー処理禁止に設定
                toolStripMenuItemEnable.Enabled = false;
                //処理
                try
                {
                    // SelectTimeEnable clears the invalid mark over the selection and forwards the
                    // command to synced graphs.
                    SelectTimeEnable();
                }
                finally
                {
                    // メニュー処理有効チェック
                    if (OnCommandRun != null)
                    {
                        OnCommandRun.Invoke(false);
                    }
                    // カーソルを元に戻す
                    Cursor.Current = bc;
                    // メニュー処理可能に設定
                    toolStripMenuItemEnable.Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// toolStripMenuItemZoom_Click
        /// </summary>
        private void toolStripMenuItemZoom_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolStripMenuItemZoom.Enabled == false) { return; }

                // メニュー処理有効チェック
                if (OnCommandRun != null)
                {
                    OnCommandRun.Invoke(true);
                }
                // カーソルを砂時計に変更
                Cursor bc = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                // メニュー処理禁止に設定
                toolStripMenuItemZoom.Enabled = false;
                //処理
                try
                {
                    // SelectTimeZoom may refuse with a message when the selection is shorter than
                    // the graph's minimum range. The finally block still restores the cursor and
                    // the menu item.
                    SelectTimeZoom();
                }
                finally
                {
                    // メニュー処理有効チェック
                    if (OnCommandRun != null)
                    {
                        OnCommandRun.Invoke(false);
                    }
                    // カーソルを元に戻す
                    Cursor.Current = bc;
                    // メニュー処理可能に設定
                    toolStripMenuItemZoom.Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// toolStripMenuItemCreateMarker_Click
        /// </summary>
        private void toolStripMenuItemCreateMarker_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolStripMenuItemCreateMarker.Enabled == false) { return; }

                // メニュー処理有効チェック
                if (OnCommandRun != null)
                {
                    OnCommandRun.Invoke(true);
                }
                // カーソルを砂時計に変更
                Cursor bc = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                // メニュー処理禁止に設定
                toolStripMenuItemCreateMarker.Enabled = false;
                //処理
                try
                {
                    // SelectTimeCreateUserMarker adds a user marker over the selection and
                    // forwards the command to synced graphs.
                    SelectTimeCreateUserMarker();
                }
                finally
                {
                    // メニュー処理有効チェック
                    if (OnCommandRun != null)
                    {
                        OnCommandRun.Invoke(false);
                    }
                    // カーソルを元に戻す
                    Cursor.Current = bc;
                    // メニュー処理可能に設定
                    toolStripMenuItemCreateMarker.Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// toolStripMenuItemDeleteMarker_Click
        /// </summary>
        private void toolStripMenuItemDeleteMarker_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolStripMenuItemDeleteMarker.Enabled == false) { return; }

                // メニュー処理有効チェック
                if (OnCommandRun != null)
                {
                    OnCommandRun.Invoke(true);
                }
                // カーソルを砂時計に変更
                Cursor bc = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                // メニュー処理禁止に設定
                toolStripMenuItemDeleteMarker.Enabled = false;
                //処理
                try
                {
                    // SelectTimeDeleteUserMarker removes user markers over the selection and
                    // forwards the command to synced graphs.
                    SelectTimeDeleteUserMarker();
                }
                finally
                {
                    // メニュー処理有効チェック
                    if (OnCommandRun != null)
                    {
                        OnCommandRun.Invoke(false);
                    }
                    // カーソルを元に戻す
                    Cursor.Current = bc;
                    // メニュー処理可能に設定
                    toolStripMenuItemDeleteMarker.Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// toolStripMenuItemCalc_Click
        /// </summary>
        private void toolStripMenuItemCalc_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolStripMenuItemCalc.Enabled == false) { return; }

                // In demo mode, the calculation is refused with an information message before any
                // state is touched, so OnCommandRun is never raised.
                if (HaspInfo.Instance().DemoMode)
                {
                    MessageBox.Show(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormMain_HaspDemoCalcMsg,
                                           CommonResource.InformationTitle,
                                           MessageBoxButtons.OK,
                                           MessageBoxIcon.Information);
                    return;
                }

                // メニュー処理有効チェック
                if (OnCommandRun != null)
                {
                    OnCommandRun.Invoke(true);
                }
                // カーソルを砂時計に変更
                Cursor bc = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                // メニュー処理禁止に設定
                toolStripMenuItemCalc.Enabled = false;
                //処理
                try
                {
                    // SelectTimeCalc runs the range statistics and then asks synced graphs to
                    // calculate too. Exceptions that escape are swallowed by the outer catch.
                    SelectTimeCalc();
                }
                finally
                {
                    // メニュー処理有効チェック
                    if (OnCommandRun != null)
                    {
                        OnCommandRun.Invoke(false);
                    }
                    // カーソルを元に戻す
                    Cursor.Current = bc;
                    // メニュー処理可能に設定
                    toolStripMenuItemCalc.Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// toolStripMenuItemProcCalcCopy_Click
        /// </summary>
        private void toolStripMenuItemProcCalcCopy_Click(object sender, EventArgs e)
        {
            // The key state is refreshed through Common.HaspCheck first, so that DemoMode reflects
            // the current key before the copy is allowed.
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormMain_HaspDemoErrMsg,
                                       CommonResource.InformationTitle,
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Information);
                return;
            }
            CalcCopy();
        }

        /// <summary>
        /// toolStripMenuItemOutput_Click
        /// </summary>
        private void toolStripMenuItemOutput_Click(object sender, EventArgs e)
        {
            // Export follows the same key check as copy. In demo mode it stops before the save
            // dialog opens.
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormMain_HaspDemoErrMsg,
                                       CommonResource.InformationTitle,
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Information);
                return;
            }
            OutputValue();
        }

        /// <summary>
        /// toolStripMenuItemGraphCapture_Click
        /// </summary>
        private void toolStripMenuItemGraphCapture_Click(object sender, EventArgs e)
        {
            // The capture has two variants, chosen by the menu item's Tag. Tag "0" hides the
            // calculated-range shape during the capture and restores it afterwards; Tag "1" leaves
            // it visible.
            Steema.TeeChart.Styles.Shape sp = (Steema.TeeChart.Styles.Shape)tChartGraph.Chart.Series[AnalysisConst.GraphCalcRange];
            if ((string)((ToolStripMenuItem)sender).Tag == "0")
            {
                sp.Visible = false;
            }
            // The export bitmap is sized to the on-screen chart so that the captured image matches
            // what the user sees.
            tChartGraph.Export.Image.Bitmap.Width = tChartGraph.Width;
            tChartGraph.Export.Image.Bitmap.Height = tChartGraph.Height;

            MemoryStream bitmapData = new MemoryStream();
            BITMAPFILEHEADER fileHeader = new BITMAPFILEHEADER();
            // The chart is saved as a BMP file into memory. The same bytes are then used both to
            // build an Image and to produce a headerless DIB copy.
            tChartGraph.Export.Image.Bitmap.Save(bitmapData);
            Image image = Image.FromStream(bitmapData);
            MemoryStream dibData = new MemoryStream();
            byte[] buffer = bitmapData.GetBuffer();
            // Skipping the size of the BMP file header leaves the bitmap info header and pixel
            // data, which is the layout the DIB clipboard format expects. Length is used instead
            // of the buffer size because GetBuffer can return unused trailing capacity.
            dibData.Write(buffer, Marshal.SizeOf(fileHeader), (int)bitmapData.Length - Marshal.SizeOf(fileHeader));

            DataObject data = new DataObject();
            data.SetData(DataFormats.Bitmap, image);
            data.SetData(DataFormats.Dib, dibData);
            // Both formats are offered, so a target can take whichever it supports. The true
            // argument keeps the data on the clipboard after the application exits.
            Clipboard.SetDataObject(data, true);

            // The calculated-range shape is shown again only in the variant that hid it.
            if ((string)((ToolStripMenuItem)sender).Tag == "0")
            {
                sp.Visible = true;
            }
        }

        /// <summary>
        /// contextMenuStripButtonProc_Opening
        /// </summary>
        private void contextMenuStripButtonProc_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Range commands are enabled only when the selection has nonzero width. This menu can
            // also open from a right click that follows a plain click, which leaves a zero-width
            // selection.
            toolStripMenuItemProcCalc.Enabled = _SelectRangeStart != _SelectRangeEnd;
            toolStripMenuItemProcCreateMarker.Enabled = (_SelectRangeStart != _SelectRangeEnd);
            toolStripMenuItemProcDeleteMarker.Enabled = (_SelectRangeStart != _SelectRangeEnd);
            toolStripMenuItemProcDisable.Enabled = (_SelectRangeStart != _SelectRangeEnd);
            toolStripMenuItemProcEnable.Enabled = (_SelectRangeStart != _SelectRangeEnd);
            toolStripMenuItemProcOutputData.Enabled = (_SelectRangeStart != _SelectRangeEnd);
            toolStripMenuItemProcZoom.Enabled = (_SelectRangeStart != _SelectRangeEnd);
            // The copy command is always hidden in this menu. Copying remains available through
            // the Calc tab's button.
            toolStripMenuItemProcCalcCopy.Visible = false;
        }

        /// <summary>
        /// buttonSelectRangeUpdate_Click
        /// </summary>
        private void buttonSelectRangeUpdate_Click(object sender, EventArgs e)
        {
            DateTime start = dateTimePickerSelectStart.Value;
            DateTime end = dateTimePickerSelectEnd.Value;
            DateTime temp;
            // Pickers may be entered in either order, so they are swapped to give start <= end
            // before clamping.
            if (start > end)
            {
                temp = start;
                start = end;
                end = temp;
            }
            // 認識可能はじめの時間（録音はじめ）
            if (start < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
            {
                // The picked range is clamped to the visible range. For example, a start earlier
                // than the view becomes the view start.
                start = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            }
            // 認識可能おわりの時間（録音おわり）
            if (end > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
            {
                end = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
            }
            // 範囲設定
            SetSelectRange(start, end);
            // The false flag tells synced graphs that this change came from the pickers and not
            // from a mouse drag. The end time is passed as the cursor position.
            if (_AS60Project[_GraphIndex].Analysis.Sync == true && OnGraphSelectRangeChanged != null)
            {
                OnGraphSelectRangeChanged.Invoke(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, false, _SelectRangeEnd);
            }

            Steema.TeeChart.Styles.Shape sp = (Steema.TeeChart.Styles.Shape)tChartGraph.Chart.Series[AnalysisConst.GraphSelectRange];
            // As in MouseUp, the selection menu appears only for a nonzero-width selection. Here
            // it is placed under the button, not at the mouse position.
            if (sp.XValues.Count != 2) { return; }
            if (sp.XValues[0] == sp.XValues[1]) { return; }
            System.Drawing.Point p = new System.Drawing.Point(buttonSelectRangeUpdate.Left, buttonSelectRangeUpdate.Top + buttonSelectRangeUpdate.Height);
            contextMenuStripGraphSelect.Show(tChartGraph.PointToScreen(p));
        }

        /// <summary>
        /// checkBoxSync_CheckedChanged
        /// </summary>
        private void checkBoxSync_CheckedChanged(object sender, EventArgs e)
        {
            // _NoUpdate suppresses reactions while the owner sets controls programmatically.
            if (_NoUpdate) { return; }
            // The selected graph is the sync source. Its box is forced back to checked and all of
            // its controls stay enabled. Setting Checked again raises this handler once more,
            // which takes the same branch without further change.
            if (_GraphIndex == _AS60Project.SelectGraphIndex)
            {
                checkBoxSync.Checked = true;
                Steema.TeeChart.Tools.CursorTool ct = (Steema.TeeChart.Tools.CursorTool)tChartGraph.Tools[0];
                ct.Active = true;
                buttonRangeUpdate.Enabled = true;
                comboBoxLength.Enabled = true;
                buttonSelectStartBack.Enabled = true;
                buttonSelectStartNext.Enabled = true;
                buttonSelectEndBack.Enabled = true;
                buttonSelectEndNext.Enabled = true;
                buttonSelectRangeUpdate.Enabled = true;
                buttonCursorPrev.Enabled = true;
                buttonCursorNext.Enabled = true;

                if (OnGraphSyncChanged != null)
                {
                    // The selected graph only reports its current Sync value. It does not change
                    // that value here.
                    OnGraphSyncChanged.Invoke(_AS60Project[_GraphIndex].Analysis.Sync);
                }
            }
            else
            {
                // For other graphs, the checkbox drives Sync directly. A synced follower loses its
                // cursor tool and every range control, so its range can only change through the
                // source graph.
                _AS60Project[_GraphIndex].Analysis.Sync = checkBoxSync.Checked;
                Steema.TeeChart.Tools.CursorTool ct = (Steema.TeeChart.Tools.CursorTool)tChartGraph.Tools[0];
                ct.Active = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                comboBoxLength.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectStartBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectStartNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectEndBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectEndNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonCursorPrev.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonCursorNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;

                if (_AS60Project[_GraphIndex].Analysis.Sync)
                {
                    // When sync turns on, the follower first adopts the source graph's visible
                    // range. It then asks the owner, through the ref parameters, for the source's
                    // selection and cursor, and applies them.
                    SetRangeDateTime(_AS60Project[_AS60Project.SelectGraphIndex].Analysis.ReviewSelectStartDate,
                                     _AS60Project[_AS60Project.SelectGraphIndex].Analysis.ReviewSelectEndDate);
                    if (OnGraphSyncOwnerSelectRange != null)
                    {
                        DateTime cursorPos;
                        OnGraphSyncOwnerSelectRange.Invoke(ref _SelectRangeStart, ref _SelectRangeEnd, out cursorPos);
                        SetSelectRange(_SelectRangeStart, _SelectRangeEnd);
                        DrawCursorInfo(cursorPos);
                    }
                }
            }
            // The project is reported as changed whatever branch was taken.
            if (OnProjectAction != null)
            {
                OnProjectAction.Invoke();
            }

        }

        /// <summary>
        /// tChartGraph_Resize
        /// </summary>
        private void tChartGraph_Resize(object sender, EventArgs e)
        {
            if (_AS60Project == null) { return; }
            if (_NoUpdate) { return; }
            // The chart is refreshed before ResetGanttSize so that it can measure the chart at its
            // new size.
            tChartGraph.Refresh();
            SelectGraphProc().ResetGanttSize(tChartGraph);
        }

        /// <summary>
        /// listViewCursor_DrawColumnHeader
        /// </summary>
        private void listViewCursor_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// listViewCursor_DrawSubItem
        /// </summary>
        private void listViewCursor_DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e)
        {
            // Column 0, the item name, uses default drawing. The value column is drawn
            // right-aligned.
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
                return;
            }

            StringFormat right = new StringFormat();
            right.Alignment = StringAlignment.Far;
            Brush backColor;
            // Selected rows get the highlight background, and the chosen brush is used as the text
            // colour to match it.
            if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds); //背景色を設定【選択行】
                backColor = SystemBrushes.HighlightText;
            }
            else
            {
                backColor = SystemBrushes.WindowText;
            }

            e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, backColor, e.Bounds, right);
        }

        /// <summary>
        /// listViewCalc_DrawColumnHeader
        /// </summary>
        private void listViewCalc_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// listViewCalc_DrawSubItem
        /// </summary>
        private void listViewCalc_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // This uses the same drawing rules as listViewCursor_DrawSubItem: default drawing for
            // the name column and right-aligned values with highlight handling.
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
                return;
            }

            StringFormat right = new StringFormat();
            right.Alignment = StringAlignment.Far;
            Brush backColor;
            if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds); //背景色を設定【選択行】
                backColor = SystemBrushes.HighlightText;
            }
            else
            {
                backColor = SystemBrushes.WindowText;
            }

            e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, backColor, e.Bounds, right);
        }

        /// <summary>
        /// listViewDisp_DrawColumnHeader
        /// </summary>
        private void listViewDisp_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// listViewDisp_DrawSubItem
        /// </summary>
        private void listViewDisp_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Only column 1 is custom drawn. The name column and its checkbox use default drawing.
            if (e.ColumnIndex != 1)
            {
                e.DrawDefault = true;
                return;
            }

            Rectangle r = e.Bounds;
            // The colour sample is a 2-pixel line centred vertically in the cell, matching the
            // line colour of the item's series.
            Rectangle colorRect = new Rectangle(
                r.Left,
                e.Bounds.Top + ((e.Bounds.Height / 2) - 1),
                e.Bounds.Width,
                2);
            // Colours cycle through 10 entries by row, so item 12 uses colour 2, the same as item
            // 2.
            SolidBrush sb = new SolidBrush(ColorInfo.Instance().ValueColorList.ValueColor[e.ItemIndex % 10]);
            e.Graphics.FillRectangle(sb, colorRect);
        }

        /// <summary>
        /// buttonCopyCalc_Click
        /// </summary>
        private void buttonCopyCalc_Click(object sender, EventArgs e)
        {
            // The key check and demo-mode refusal are the same as for the context-menu copy.
            // CalcCopy itself does nothing until a calculation has run.
            Common.HaspCheck();	// HASPキーチェック
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormMain_HaspDemoErrMsg,
                                       CommonResource.InformationTitle,
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Information);
                return;
            }
            CalcCopy();
        }

        /// <summary>
        /// tabControlGraphInfo_SelectedIndexChanged
        /// </summary>
        private void tabControlGraphInfo_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion 

        #region "オーバライドメソッド" 

        /// <summary>
        /// SetGraphIndex
        /// </summary>
        protected override void SetGraphIndex() 
        {
            // When the graph index changes, the stored visible range is normalized by swapping,
            // clamping to the data range and enforcing the minimum length. It is written back
            // before anything reads it.
            if (_AS60Project == null) { return; }
            DateTime start = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            DateTime end = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
            DateTimeRangeCheck(ref start, ref end);
            _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = start;
            _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = end;
            labelGraphNo.Text = StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex);
        }

        /// <summary>
        /// グラフ初期表示
        /// </summary>
        public override void InitGraph() 
        {
            // Redraw is suspended while the series, tools and markers are rebuilt, and re-enabled
            // at the end before a single refresh.
            GraphBase.SendMessage(tChartGraph.Handle, WM_SETREDRAW, Win32False, 0);

            // グラフ初期化処理
            SelectGraphProc().InitGraph(tChartGraph, _AS60Project, _GraphIndex);
            // カーソル
            Steema.TeeChart.Tools.CursorTool ct = new Steema.TeeChart.Tools.CursorTool(tChartGraph.Chart);
            // The cursor is bound to series 0 and starts at the visible start. It must be the
            // first tool added, because every other method casts Tools[0].
            ct.Series = tChartGraph.Series[0];
            ct.Style = Steema.TeeChart.Tools.CursorToolStyles.Vertical;
            ct.Pen.Color = ColorInfo.Instance().CursorColor;
            ct.Pen.Width = 1;
            // The cursor starts at the visible start, and the selection shape below takes the same
            // X value so that the selection begins with zero width.
            ct.XValue = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            ct.Change += new Steema.TeeChart.Tools.CursorChangeEventHandler(OnCursorChangeEvent);
            // 選択範囲
            Steema.TeeChart.Styles.Shape sp = new Steema.TeeChart.Styles.Shape(tChartGraph.Chart);
            // The selection shape is added after GraphProc's InitGraph, so its position in the
            // series list depends on how many series InitGraph creates. It is later located by
            // AnalysisConst.GraphSelectRange.
            sp.Style = Steema.TeeChart.Styles.ShapeStyles.Rectangle;
            sp.Color = ColorInfo.Instance().GraphSelectColor;
            sp.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
            // The shape spans -1000 to 1000 on the hidden right axis, whose range is 0 to 100, so
            // it covers the full plot height.
            sp.Add(ct.XValue, (double)-1000);
            sp.Add(ct.XValue, (double)1000);

            //表示コントロールの初期化
            SelectGraphProc().DrawGraph(tChartGraph, _AS60Project, _GraphIndex);
            //過大過小マーカー描画
            SelectGraphProc().DrawOverUnderMarker(tChartGraph, _AS60Project, _GraphIndex);
            //ユーザマーカー描画
            SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);
            //無効区間の色付け
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);
            //音声マーカー描画
            SelectGraphProc().DrawSoundMarker(tChartGraph, _AS60Project, _GraphIndex);

            //表示項目の初期化
            InitDisplaySettings();

            // InitDisplaySettings has to fill listViewDisp first, because SetCtrlRange, through
            // GraphSeriesVisible, hides every series whose item index is not below the list's item
            // count.
            InitHeader();
            SetCtrlRange();
            // ClearCursor comes after SetCtrlRange because DrawCursorInfo reads
            // _VisibleCutDownType, which SelectGraphSeries sets.
            ClearCursor();
            SetCtrlSelectRange();
            ResetGraphYRange();
            SetListViewSize();

            // The cursor list starts at the visible start, which matches the cursor tool's
            // position.
            DrawCursorInfo(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);

            // 指標合成条件情報
            AS60Config.Instance().CommonConfig.LN.CopyTo(_CursorLN);
            // Snapshots of the LN configuration are taken for both the cursor and the calculation.
            // UpdateListViewDispLN compares against the cursor snapshot, and CalcCopy labels rows
            // from the calculation snapshot.
            AS60Config.Instance().CommonConfig.LN.CopyTo(_CalcLN);

            // Redraw is turned back on, and the explicit Refresh paints the whole rebuilt chart
            // once.
            GraphBase.SendMessage(tChartGraph.Handle, WM_SETREDRAW, Win32True, 0);
            tChartGraph.Refresh();
        }

        /// <summary>
        /// グラフ表示範囲を変更する。
        /// </summary>
        public override void SetRangeDateTime(DateTime Start, DateTime End)
        {
            // The default overload clears the length combo box, because a range set from outside
            // no longer matches any preset length.
            SetRangeDateTime(Start, End, true);
        }

        /// <summary>
        /// グラフ表示範囲を変更する。
        /// </summary>
        public override void SetRangeDateTime(DateTime Start, DateTime End, bool ClearLengthComboBox)
        {
            // The project's dates are the stored range. The controls, axis and series choice are
            // all derived from them by SetCtrlRange.
            _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = Start;
            _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = End;
            SetCtrlRange();
            // Changing the range resets the selection and cursor to zero width at the new start.
            // Any previous selection is dropped.
            ClearCursor();
            SetCtrlSelectRange();
            if (ClearLengthComboBox)
            {
                // Setting -1 raises comboBoxLength_SelectedIndexChanged, which returns at once on
                // -1, so no second range change occurs.
                comboBoxLength.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// 表示範囲表示更新
        /// </summary>
        public override void UpdateRangeDateTime()
        {
            // This is used when the project range was changed elsewhere. It differs from
            // SetRangeDateTime in also rechecking the LN display settings, and it does not touch
            // the combo box.
            SetCtrlRange();
            UpdateListViewDispLN();
            ClearCursor();
            SetCtrlSelectRange();
        }

        /// <summary>
        /// 選択範囲
        /// </summary>
        public override void SetSelectRange(DateTime start, DateTime end)
        {
            // The pickers take the values in the given order. DrawSelectRange then rewrites them
            // in sorted order through SetCtrlSelectRange.
            dateTimePickerSelectStart.Value = start;
            dateTimePickerSelectEnd.Value = end;
            _SelectRangeStart = start;
            _SelectRangeEnd = end;
            // The cursor always moves to the selection start. The cursor info is redrawn there
            // last, after any display-list rebuild.
            SetCursorPos(_SelectRangeStart);
            DrawSelectRange();
            UpdateListViewDispLN();
            DrawCursorInfo(_SelectRangeStart);
        }

        /// <summary>
        /// カーソル位置設定
        /// </summary>
        private void SetCursorPos(DateTime cursorPos)
        {
            // Only the cursor line moves here; the selection and the cursor list are left
            // unchanged.
            Steema.TeeChart.Tools.CursorTool ct = (Steema.TeeChart.Tools.CursorTool)tChartGraph.Tools[0];
            ct.XValue = cursorPos.ToOADate();
        }

        /// <summary>
        /// ResetGraphYRange
        /// </summary>
        public override void ResetGraphYRange()
        {
            // The Y-axis scale is computed by the GraphProc chosen for the current measurement
            // mode and unit.
            SelectGraphProc().SetAxisY(tChartGraph, _AS60Project, _GraphIndex);
        }

        /// <summary>
        /// SetDateNotation
        /// </summary>
        /// <remarks>X軸の短期/長期に変換です。</remarks>
        public override void SetDateNotation()
        {
            // Days is 0 when the visible span is under 24 hours, for example 23 h 59 min. In that
            // case axis labels show time only. Longer spans prefix the configured date notation.
            if ((_AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate - _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate).Days == 0)
            { 
                // For the 10 ms cycle, labels show hundredths of a second. Otherwise they show
                // tenths.
                if (_AS60Project[_GraphIndex].Data.InformationData.IsLp10msCycle())
                {
                    tChartGraph.Axes.Bottom.Labels.DateTimeFormat = "HH:mm:ss.ff";
                }
                else
                {
                    tChartGraph.Axes.Bottom.Labels.DateTimeFormat = "HH:mm:ss.f";
                }
            }
            else
            {
                if (_AS60Project[_GraphIndex].Data.InformationData.IsLp10msCycle())
                { 
                    tChartGraph.Axes.Bottom.Labels.DateTimeFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss.ff";
                }
                else
                {
                    tChartGraph.Axes.Bottom.Labels.DateTimeFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss.f";
                }
            }
            // The pickers show whole seconds only, whatever the axis precision.
            dateTimePickerRangeStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            dateTimePickerRangeEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            dateTimePickerSelectStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            dateTimePickerSelectEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
        }

        /// <summary>
        /// ImageToClipboard
        /// </summary>
        public override void ImageToClipboard()
        {
            // The whole control surface, including the side panels, is handed to the base class's
            // clipboard routine, not only the chart.
            SetGraphicClipboard(this.CreateGraphics(), this.ClientRectangle.Width, this.ClientRectangle.Height);
        }

        /// <summary>
        /// InvalidAreaControl
        /// </summary>
        public override void InvalidAreaControl(bool value)
        {
            DateTime temp;
            // The range is ordered start <= end before it is handed to the project. The swap is
            // stored back into the fields.
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                temp = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = temp;
            }
            // The project marks or clears the invalid flag over the range, and the shading is then
            // redrawn from the project's data.
            _AS60Project.InvalidArea(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, value);
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);
            if (OnProjectAction != null)
            {
                OnProjectAction.Invoke();
            }
            // OnInvalidChanged lets the owner refresh anything that depends on invalid areas.
            // Marker changes in UserMarkerControl do not raise it.
            if (OnInvalidChanged != null)
            {
                OnInvalidChanged.Invoke(_GraphIndex);
            }
        }

        /// <summary>
        /// DrawInvalidArea
        /// </summary>
        public override void DrawInvalidArea()
        {
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex); 
        }

        /// <summary>
        /// ユーザマーカー追加
        /// </summary> 
        public override void UserMarkerControl(bool value)
        {
            DateTime temp;
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                temp = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = temp;
            }
            // The true value adds a marker over the range and false removes markers. Only the
            // marker layer is redrawn afterwards.
            _AS60Project.UserMarkerArea(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, value);
            SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);
            if (OnProjectAction != null)
            {
                OnProjectAction.Invoke();
            }
        }

        /// <summary>
        /// DrawMarker
        /// </summary>
        public override void DrawMarker()
        {
            SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);
        }

        /// <summary>
        /// ユーザマーカー強制無効化
        /// </summary>
        public override void ChangeMarkerAll()
        {
            // The project converts the graph's user markers. The code then treats the result as an
            // invalid-area change: it redraws the shading and raises OnInvalidChanged.
            _AS60Project.MarkerConvert(_GraphIndex);
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);
            if (OnProjectAction != null)
            {
                OnProjectAction.Invoke();
            }
            if (OnInvalidChanged != null)
            {
                OnInvalidChanged.Invoke(_GraphIndex);
            }
        }

        /// <summary>
        /// ChangeMarker
        /// </summary>
        public override void ChangeMarker(DataSup dSup)
        {
            // This is the same as ChangeMarkerAll, but the conversion is limited by the given
            // dSup.
            _AS60Project.MarkerConvert(_GraphIndex, dSup);
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);
            if (OnProjectAction != null)
            {
                OnProjectAction.Invoke();
            }
            if (OnInvalidChanged != null)
            {
                OnInvalidChanged.Invoke(_GraphIndex);
            }
        }

        /// <summary>
        /// 指定範囲の計算
        /// </summary>
        public override void Calc()
        {
            // The range is ordered so that the statistics always receive start <= end. The swap
            // also persists in the fields.
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                DateTime temp;
                temp = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = temp;
            }
            // The statistics are read from the graph's stored data file in the project's current
            // folder, not from the in-memory chart series.
            string sFile = AS60Project.CurrentFolderName + AS60Project[_GraphIndex].CurrentStoreDataFileName;
            DateTime start = _SelectRangeStart;
            DateTime end = _SelectRangeEnd;

            string result;

            // カーソルを砂時計に変更
            Cursor bc = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
             
                // The progress dialog is closed in the outer finally block, even when a
                // TallyDataException leads to the early return below.
                RangeCalcProgressDialogShow();
                try
                {
                    // The statistics object is given copies of the graph's information and report
                    // settings before Execute runs. Progress is reported through
                    // DoRangeCalcEventHandler.
                    _AnalysisiStatisticsData.TallyEvent += new Drameza.ELVERIX.AS60.DataProcess.TallyStatisticsData.TallyEventHandler(DoRangeCalcEventHandler);
                    _AnalysisiStatisticsData.InformationData.Assign(AS60Project[_GraphIndex].Data.InformationData);
                    _AnalysisiStatisticsData.ReportDisplay.Assign(AS60Project[_GraphIndex].Report.ReportDisplay);
                    _AnalysisiStatisticsData.Execute(start, end, sFile);
                }
                catch (TallyDataException ex)
                {
                    // A calculation error and a cancel each show their own message. Other
                    // TallyError values return without a message. Exceptions of other types pass
                    // up after the finally block.
                    if (ex.TallyException == TallyError.CalcError)
                    {
                        MessageBox.Show(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.LpCalcError,
                                                CommonResource.ErrorTitle,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);
                    }
                    else if (ex.TallyException == TallyError.Cancel)
                    {
                        MessageBox.Show(CommonResource.StoreCancel,
                                                CommonResource.ErrorTitle,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);
                    }
                    // On failure, the previous result list, _CalcAlready and the calculated-range
                    // shape are all left unchanged.
                    return;
                }
            }
            finally
            {
                RangeCalcProgressDialogClose();
                // カーソルを元に戻す
                Cursor.Current = bc;
            }

            // The result list is rebuilt from _AnalysisiStatisticsData[0], with one row per
            // calculated item.
            listViewCalc.Items.Clear();

            // 指標（指定）
            foreach (AS60ConversionItems cdi in _AnalysisiStatisticsData[0].CalcItems)
            {
                // For this machine type in non-Lp mode, item names come from the output-string
                // table, and values are formatted as cursor values instead of calculated values.
                if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NA28SLM) 
                {
                    if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        ListViewItem lvi = listViewCalc.Items.Add(DataKindToString(cdi.Index, cdi.Octave));
                        lvi.SubItems.Add(SelectGraphProc().CalcValueToString(cdi.Value));
                    }
                    else
                    {
                        ListViewItem lvi = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToOutputStr(cdi.Index, cdi.Octave));
                        lvi.SubItems.Add(SelectGraphProc().CursorValueToString(cdi.Value));
                    }
                }
                else
                {
                    ListViewItem lvi = listViewCalc.Items.Add(DataKindToString(cdi.Index, cdi.Octave));
                    lvi.SubItems.Add(SelectGraphProc().CalcValueToString(cdi.Value));
                }
            }
				
            // The 10 ms cycle flag selects the time precision used for the start and end time
            // rows.
            bool temStamp = _AS60Project[GraphIndex].Data.InformationData.IsLp10msCycle();

            // An empty row separates the item values from the period and flag rows.
            ListViewItem row = listViewCalc.Items.Add("");
            
            // 開始日付
            row = listViewCalc.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcStartDate);
            row.SubItems.Add(StringAdapter.DateToString(_AnalysisiStatisticsData.SelectStartDate));
            // 開始時刻
            row = listViewCalc.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcStartTime);
            row.SubItems.Add(StringAdapter.LongTimeToString2(_AnalysisiStatisticsData.SelectStartDate, temStamp));
            // 終了日付
            row = listViewCalc.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcEndDate);
            row.SubItems.Add(StringAdapter.DateToString(_AnalysisiStatisticsData.SelectEndDate));
            // 終了時刻
            row = listViewCalc.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcEndTime);
            row.SubItems.Add(StringAdapter.LongTimeToString2(_AnalysisiStatisticsData.SelectEndDate, temStamp));
            // 無効フラグ
            row = listViewCalc.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Invalid);
            result = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_OFF;
            // Each flag row shows the resource ON text when the statistics report true for that
            // flag, and OFF otherwise.
            if (_AnalysisiStatisticsData[0].InvalidData == true) { result = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_ON; }
            row.SubItems.Add(result);
            // 過大過小
            row = listViewCalc.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcOver);
            result = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_OFF;
            if (_AnalysisiStatisticsData[0].OverCalcData == true) { result = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_ON; }
            row.SubItems.Add(result);
            row = listViewCalc.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcUnder);
            result = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_OFF;
            if (_AnalysisiStatisticsData[0].UnderCalcData == true) { result = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_ON; }
            row.SubItems.Add(result);
            

            // Setting _CalcAlready enables CalcCopy. The Calc tab is brought to front so that the
            // new results are visible.
            _CalcAlready = true;
            tabControlGraphInfo.SelectTab(tabPageCalc);
            // The calculated-range shape uses the dates the statistics actually used, which may
            // differ from the requested selection.
            DrawCalcRange();
            // The LN settings in force now are captured so that CalcCopy labels rows the same way
            // even if the settings change later.
            AS60Config.Instance().CommonConfig.LN.CopyTo(_CalcLN);
        }

        /// <summary>
        /// カーソル位置設定
        /// </summary> 
        public override void SetCursor(DateTime CursorPos)
        {
            // Placing the cursor collapses the selection to a single instant at that time, and
            // redraws the shape as a vertical line there.
            _SelectRangeStart = CursorPos;
            _SelectRangeEnd = CursorPos;
            Steema.TeeChart.Tools.CursorTool ct = (Steema.TeeChart.Tools.CursorTool)tChartGraph.Tools[0];
            ct.XValue = CursorPos.ToOADate();
            Steema.TeeChart.Styles.Shape sp = (Steema.TeeChart.Styles.Shape)tChartGraph.Chart.Series[AnalysisConst.GraphSelectRange];
            sp.Clear();
            sp.Add(ct.XValue, (double)-1000);
            sp.Add(ct.XValue, (double)1000);
            DrawSelectRange();
            UpdateListViewDispLN();
            DrawCursorInfo(CursorPos);
        }

        /// <summary>
        /// 結合コントロールの使用可否を設定
        /// </summary> 
        public override void SetSyncControlEnabled()
        {
            // The checkbox mirrors the stored Sync value. This raises CheckedChanged unless the
            // owner has set _NoUpdate.
            checkBoxSync.Checked = _AS60Project[_GraphIndex].Analysis.Sync;
            // The selected graph is the sync source and always keeps its controls enabled.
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
            }
            else
            {
                // A follower disables its range controls while synced and enables them when
                // independent.
                buttonRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                comboBoxLength.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectStartBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectStartNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectEndBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectEndNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonCursorPrev.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonCursorNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                // A follower's sync box is usable only while the selected graph itself is in sync
                // mode. Otherwise there is no source to follow.
                if (_AS60Project[_AS60Project.SelectGraphIndex].Analysis.Sync == true)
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
        /// SetListViewSize
        /// </summary>
        public override void SetListViewSize()
        {
            // Large mode widens the right panel from 200 to 300 pixels and uses 12-point list
            // fonts with wider columns. The normal mode uses 8-point fonts and 80-pixel columns.
            if (AS60Config.Instance().AnalysisConfig.LargeMode == LargeMode.Large)
            {
                panelRight.Width = 300;
                listViewCursor.Font = new Font(listViewCursor.Font.Name, 12);
                listViewCursor.Columns[0].Width = 120;
                listViewCursor.Columns[1].Width = 140;
                listViewCalc.Font = new Font(listViewCalc.Font.Name, 12);
                listViewCalc.Columns[0].Width = 120;
                listViewCalc.Columns[1].Width = 140;
                listViewDisp.Font = new Font(listViewDisp.Font.Name, 12);
                listViewDisp.Columns[0].Width = 120;
                listViewDisp.Columns[1].Width = 140;
            }
            else
            {
                panelRight.Width = 200;
                listViewCursor.Font = new Font(listViewCursor.Font.Name, 8);
                listViewCursor.Columns[0].Width = 80;
                listViewCursor.Columns[1].Width = 80;
                listViewCalc.Font = new Font(listViewCalc.Font.Name, 8);
                listViewCalc.Columns[0].Width = 80;
                listViewCalc.Columns[1].Width = 80;
                listViewDisp.Font = new Font(listViewDisp.Font.Name, 8);
                listViewDisp.Columns[0].Width = 80;
                listViewDisp.Columns[1].Width = 80;
            }
        }

        /// <summary>
        /// SetTitleFont
        /// </summary>
        public override void SetTitleFont(bool value)
        {
            // Despite its name, this sets the graph's Sync flag and the checkbox as well as the
            // title style.
            _AS60Project[_GraphIndex].Analysis.Sync = value;
            // Setting Checked may raise checkBoxSync_CheckedChanged, which reapplies control
            // enabling for the new value.
            checkBoxSync.Checked = value;
            Steema.TeeChart.Tools.CursorTool ct = (Steema.TeeChart.Tools.CursorTool)tChartGraph.Tools[0];
            if (value)
            {
                labelGraphNo.Font = new System.Drawing.Font(labelGraphNo.Font.Name, 10, FontStyle.Bold);
                labelGraphNo.ForeColor = System.Drawing.Color.Blue;
                checkBoxSync.Text = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_SyncSource; 
                // The cursor tool is reactivated only when sync turns on. Turning sync off leaves
                // its Active state unchanged.
                ct.Active = true;
            }
            else
            {
                labelGraphNo.Font = new System.Drawing.Font(labelGraphNo.Font.Name, 8);
                labelGraphNo.ForeColor = System.Drawing.Color.Black;
                checkBoxSync.Text = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Sync;
            }
        }

        /// <summary>
        /// カーソル位置表示
        /// </summary>
		public override void DrawCursorInfo(DateTime cursorPos)
		{
            int clmin;
            // The requested position is stored even if no data is found, so the cursor Prev/Next
            // buttons start from it.
            _CursorPos = cursorPos;
            listViewCursor.SuspendLayout();
			listViewCursor.Items.Clear();
			try
			{
				// The data item is looked up at the requested time in the currently visible
				// resolution. If nothing is found, the list stays empty.
				AS60ConversionItem cd = _AS60Project.CursorLocation(
                    _GraphIndex, _VisibleCutDownType, cursorPos, false);
				if (cd == null) { return; }

                // The 10 ms cycle flag selects the precision of the time row.
                bool temStamp = _AS60Project[GraphIndex].Data.InformationData.IsLp10msCycle();

				ListViewItem lvi = listViewCursor.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Date);
				lvi.SubItems.Add(StringAdapter.DateToString(cd.EventDateTime));
				lvi = listViewCursor.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Time); 
                lvi.SubItems.Add(StringAdapter.LongTimeToString2(cd.EventDateTime, temStamp));

				int dsp = 0;
				// The symbol series is cleared on each call. It receives a point only in the
				// single-visible-item case below.
				Steema.TeeChart.Styles.Line sp = (Steema.TeeChart.Styles.Line)tChartGraph[AnalysisConst.GraphSelectSymbol];
				sp.Clear();
                System.Globalization.NumberFormatInfo nfi = new System.Globalization.CultureInfo(
                    System.Globalization.CultureInfo.CurrentCulture.Name, false).NumberFormat;             
                nfi.NumberDecimalSeparator = ".";    

                clmin = 0;

                // The first pass counts the enabled items. CalcItem is indexed in the same order
                // as cd.CalcItems.
                foreach (AS60ConversionItems cdi in cd.CalcItems)
                {
                    if (_AS60Project[_GraphIndex].Analysis.CalcItem[dsp]) { clmin++; }
                    dsp++;
                }
                
                
                dsp = 0;
                foreach (AS60ConversionItems cdi in cd.CalcItems)
                {
                    string spacer = "";
                    // Disabled items are still listed, with a "#" prefix. Only when exactly one
                    // item is enabled is a marker point placed at its value. For example, CalcItem
                    // {true, false} gives one point, while {true, true} gives none.
                    if (!_AS60Project[_GraphIndex].Analysis.CalcItem[dsp])
                    {
                        spacer = "#";
                    }
                    else if (clmin == 1)
                    {
                        sp.Add(cursorPos, (double)cdi.Value);
                    } 
                    // Naming follows the same machine and mode rule as in Calc, but the values
                    // here always use cursor formatting.
                    if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NA28SLM)
                    {
                        if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                        {
                            lvi = listViewCursor.Items.Add(spacer + DataKindToString(cdi.Index, cdi.Octave));
                            lvi.SubItems.Add(SelectGraphProc().CursorValueToString(cdi.Value));
                        }
                        else
                        {
                            lvi = listViewCursor.Items.Add(spacer + StringAdapterDataKind.DataKindToOutputStr(cdi.Index, cdi.Octave));
                            lvi.SubItems.Add(SelectGraphProc().CursorValueToString(cdi.Value));
                        }
                    }
                    else
                    {
                        lvi = listViewCursor.Items.Add(spacer + DataKindToString(cdi.Index, cdi.Octave));
                        lvi.SubItems.Add(SelectGraphProc().CursorValueToString(cdi.Value));
                    }
                    // The item index advances for every item, listed or prefixed, so that it stays
                    // aligned with CalcItem.
                    dsp++;
                }
				// 指標合成条件情報
				AS60Config.Instance().CommonConfig.LN.CopyTo(_CursorLN);
			}
			catch { }
		}

        /// <summary>
        /// リストビューの表示/非表示項目更新
        /// </summary>
        private void UpdateListViewDispLN()
        {
            // When any LN level differs from the snapshot taken by the last DrawCursorInfo, the
            // display list is rebuilt once and the check stops. The snapshot itself is refreshed
            // only by DrawCursorInfo or InitGraph.
            for (int level = 0; level < _CursorLN.Length; level++)
            {
                if (AS60Config.Instance().CommonConfig.LN[level] != _CursorLN[level])
                {
                    InitDisplaySettings();
                    return;
                }
            }
        }

        /// <summary>
        /// 表示範囲日付無けコントロール
        /// </summary>
        private void SetCtrlRange()
        {
            // The pickers, the bottom axis, the label format and the resolution choice are all
            // derived from the stored visible range.
            dateTimePickerRangeStart.Value = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            dateTimePickerRangeEnd.Value = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
            // The axis works in OLE Automation dates, so every X value in the chart and the cursor
            // tool uses ToOADate.
            tChartGraph.Chart.Axes.Bottom.Minimum = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            tChartGraph.Chart.Axes.Bottom.Maximum = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate.ToOADate();
            SetDateNotation();
            // The resolution is chosen last, because DrawCutDown redraws series for the range that
            // was just stored.
            SelectGraphSeries();
        }

        /// <summary>
        /// 選択範囲日付無けコントロール
        /// </summary>
        private void SetCtrlSelectRange()
        {
            DateTime start = _SelectRangeStart;
            DateTime end = _SelectRangeEnd;
            // The pickers always show start <= end, even while a drag has crossed the edges.
            if (start > end)
            {
                DateTime temp = start;
                start = end;
                end = temp;
            }
            dateTimePickerSelectStart.Value = start;
            dateTimePickerSelectEnd.Value = end;
        }

        /// <summary>
        /// ヘッダデータ初期化
        /// </summary>
        private void InitHeader()
        {
            // The header shows the machine type name and the first memo of the graph's data. Both
            // text boxes are read-only.
            textBoxMeasName.Text = StringAdapter.MachineTypeToStr(_AS60Project[_GraphIndex].Data.InformationData.MachineName);
            textBoxMemo.Text = _AS60Project[_GraphIndex].Data.InformationData.Memo1;
        }

        /// <summary>表示項目の初期化</summary>
        private void InitDisplaySettings()
        {
            // GraphProc fills the display list for this graph's data type, and that list's item
            // count limits which series GraphSeriesVisible may show.
            SelectGraphProc().InitDisplaySettings(listViewDisp, _AS60Project, _GraphIndex);
        }

        /// <summary>
        /// dateTimePickerRangeChange
        /// </summary>
        private void dateTimePickerRangeChange(DateTimePicker start, DateTimePicker end)
        {
            DateTime pickStart = start.Value;
            DateTime pickEnd = end.Value;
            // Picker input is normalized before it is applied: swapped, clamped and stretched to
            // the minimum length.
            DateTimeRangeCheck(ref pickStart, ref pickEnd);
            SetRangeDateTime(pickStart, pickEnd);
        }

        /// <summary>
        /// 新しい表示範囲を設定する際の有効範囲のチェック
        /// </summary>
        private void DateTimeRangeCheck(ref DateTime start, ref DateTime end)
        {
            // The rules are applied in this order: swap if reversed, clamp the start to the data
            // start, clamp the end to the data end, then enforce the minimum length.
            if (start > end)
            {
                DateTime temp = start;
                start = end;
                end = temp;
            }
            // These limits are ReviewStartDate and ReviewEndDate, the full data range, not the
            // visible ReviewSelect range.
            if (start < _AS60Project[_GraphIndex].Analysis.ReviewStartDate)
            {
                start = _AS60Project[_GraphIndex].Analysis.ReviewStartDate;
            }
            if (end > _AS60Project[_GraphIndex].Analysis.ReviewEndDate)
            {
                end = _AS60Project[_GraphIndex].Analysis.ReviewEndDate;
            }
            // A range shorter than MinimumRange is lengthened from its start. For example, with a
            // minimum of 10 s, 10:00:00 to 10:00:04 becomes 10:00:00 to 10:00:10.
            if ((end - start).TotalSeconds < _AS60Project[_GraphIndex].MinimumRange)
            {
                end = start.AddSeconds(_AS60Project[_GraphIndex].MinimumRange);
            }
        }

        /// <summary>
        /// 表示範囲に応じて、最適なグラフを表示
        /// </summary>
        private void SelectGraphSeries()
        {
            TimeSpan tsRange = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate -
                _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;

            // The finest resolution, CutDown1, is kept when the data's check accepts this span and
            // the loaded point count. Its series are only shown, not recalculated.
            if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData1LimitMinute(tsRange, tChartGraph.Series[0].Count))
            {
                _VisibleCutDownType = CutDownType.CutDown1;
                GraphSeriesVisible(CutDownType.CutDown1, true);
                GraphSeriesVisible(CutDownType.CutDown2, false);
                GraphSeriesVisible(CutDownType.CutDown3, false);
                GraphSeriesVisible(CutDownType.CutDown4, false);
                return;
            }
            // 積み上げグラフ注意
            if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData2LimitMinute(tsRange))
            {
                // For the coarser resolutions, DrawCutDown recalculates that level's series for
                // the current range before it is shown. The checks run from finer to coarser, and
                // the first match wins.
                _VisibleCutDownType = CutDownType.CutDown2;
                SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate,
                    _GraphIndex, CutDownType.CutDown2);
                GraphSeriesVisible(CutDownType.CutDown1, false);
                GraphSeriesVisible(CutDownType.CutDown2, true);
                GraphSeriesVisible(CutDownType.CutDown3, false);
                GraphSeriesVisible(CutDownType.CutDown4, false);
                return;
            }
            if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData3LimitMinute(tsRange))
            {
                _VisibleCutDownType = CutDownType.CutDown3;
                SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate,
                    _GraphIndex, CutDownType.CutDown3);
                GraphSeriesVisible(CutDownType.CutDown1, false);
                GraphSeriesVisible(CutDownType.CutDown2, false);
                GraphSeriesVisible(CutDownType.CutDown3, true);
                GraphSeriesVisible(CutDownType.CutDown4, false);
                return;
            }
            // When no finer level qualifies, the coarsest level, CutDown4, is drawn.
            _VisibleCutDownType = CutDownType.CutDown4;
            SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate,
                    _GraphIndex, CutDownType.CutDown4);
            GraphSeriesVisible(CutDownType.CutDown1, false);
            GraphSeriesVisible(CutDownType.CutDown2, false);
            GraphSeriesVisible(CutDownType.CutDown3, false);
            GraphSeriesVisible(CutDownType.CutDown4, true);
        }

        /// <summary>
        /// GraphSeriesVisible
        /// </summary>
        private void GraphSeriesVisible(CutDownType type, bool value)
        {
            // Each resolution owns series type * 20 through type * 20 + 19. For example, if
            // (int)type were 1, the loop would cover series 20 to 39.
            for (int i = (int)type * 20; i < (int)type * 20 + 20; i++)
            {
                // Slots beyond the number of display items are always hidden. For example, with 6
                // items, slots 6 to 19 stay hidden.
                if (i % 20 >= listViewDisp.Items.Count)
                {
                    tChartGraph.Series[i].Visible = false;
                }
                else
                {
                    // A slot is shown only when its resolution is visible and its display item is
                    // enabled.
                    tChartGraph.Series[i].Visible = value && _AS60Project[_GraphIndex].Analysis.CalcItem[i % 20];
                }
            }
        }

        /// <summary>
        /// 表示範囲を表示
        /// </summary>
        private void DrawSelectRange()
        {
            Steema.TeeChart.Styles.Shape sp = (Steema.TeeChart.Styles.Shape)tChartGraph.Chart.Series[AnalysisConst.GraphSelectRange];
            // The shape is rebuilt from the selection fields. The points are not sorted, because
            // the shape's minimum and maximum X values define its extent.
            sp.Clear(); 
            sp.Add((double)_SelectRangeStart.ToOADate(), (double)-1000);
            sp.Add((double)_SelectRangeEnd.ToOADate(), (double)1000);
            // Redrawing the selection also rewrites the pickers in sorted order.
            SetCtrlSelectRange();
        }

        /// <summary>
        /// 計算範囲を表示
        /// </summary>
        private void DrawCalcRange()
        {
            Steema.TeeChart.Styles.Shape sp = (Steema.TeeChart.Styles.Shape)tChartGraph.Chart.Series[AnalysisConst.GraphCalcRange];
            sp.Clear(); 
            // The calculated-range shape uses the dates from the statistics object, so it shows
            // the period that was actually calculated.
            sp.Add((double)_AnalysisiStatisticsData.SelectStartDate.ToOADate(), (double)-1000);
            sp.Add((double)_AnalysisiStatisticsData.SelectEndDate.ToOADate(), (double)1000);
        }

        /// <summary>
        /// 処理クラス生成
        /// </summary>
        private GraphProc SelectGraphProc()
        {
            GraphProc ret = null;
            // A new GraphProc is created on every call. Lp with no unit or "dB" uses
            // GraphProcNLAuto1, Lp with another unit uses GraphProcEU, and Leq uses
            // GraphProcNLAuto2.
            switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
            {
                case StoreMeasurementMode.Lp:
                    if (_AS60Project[_GraphIndex].Data.InformationData.AnotherUnit == "" || _AS60Project[_GraphIndex].Data.InformationData.AnotherUnit == "dB")
                    {
                        ret = new GraphProcNLAuto1();
                    }
                    else
                    {
                        ret = new GraphProcEU();
                    }
                    break;
                case StoreMeasurementMode.Leq:
                    ret = new GraphProcNLAuto2();
                    break;
            }
            // Any other measurement mode returns null.
            return ret;
        }

        /// <summary>
        /// SelectRangeChanged
        /// </summary>
        private void SelectRangeChanged()
        {
            // The overview receives the current selection, not the stored visible range.
            if (_OnOverviewSelectRangeChanged != null)
            {
                _OnOverviewSelectRangeChanged.Invoke(_GraphIndex, _SelectRangeStart, _SelectRangeEnd);
            }
        }

        /// <summary>
        ///  カーソルをクリアする
        /// </summary>
        private void ClearCursor()
        {
            Steema.TeeChart.Tools.CursorTool ct = (Steema.TeeChart.Tools.CursorTool)tChartGraph.Tools[0];
            // The cursor is reset to the visible start, the selection collapses there, and the
            // cursor list is redrawn for that time.
            ct.XValue = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            ClearSelectShape(ct);
            DrawCursorInfo(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);
        }

        /// <summary>
        ///  場所指定シェープをクリアする
        /// </summary>
        private void ClearSelectShape(Steema.TeeChart.Tools.CursorTool cursor)
        {
            Steema.TeeChart.Styles.Shape sp = (Steema.TeeChart.Styles.Shape)tChartGraph.Chart.Series[AnalysisConst.GraphSelectRange];
            sp.Clear();
            sp.Add(cursor.XValue, (double)-1000);
            sp.Add(cursor.XValue, (double)1000);
            // Both fields take the visible start, which gives a zero-width selection matching the
            // shape's vertical line.
            _SelectRangeStart = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            _SelectRangeEnd = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
        }

        private string DataKindToString(DataKind kind, DataAdditionKind octaveKind)
        {
            if(octaveKind == DataAdditionKind.NoData)
            {
                return StringAdapter.DataKindToStrDisp(kind, false);
            }
            else
            {
                return StringAdapter.DataKindToStrDisp(kind, false);
            }
        }

        /// <summary>
        /// This overload passes an explicit LN array to the name lookup. CalcCopy passes _CalcLN so
        /// that copied names match the settings captured when the calculation ran.
        /// </summary>
        private string DataKindToString(DataKind kind, DataAdditionKind octaveKind, float[] LN)
        {
            return StringAdapter.DataKindToStrDisp(kind, false, LN); 
        }

        /// <summary>
        /// 有効化を実行
        /// </summary>
        private void SelectTimeEnable()
        {
            // The change is applied locally first. The true argument then tells the owner the
            // command came from this graph, along with its Sync flag, so that synced graphs can
            // repeat it.
            InvalidAreaControl(false);
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc.Invoke(_GraphIndex, SyncProcType.InvalidAreaOff, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        /// <summary>
        /// 無効化を実行
        /// </summary>
        private void SelectTimeInvalid()
        {
            InvalidAreaControl(true);
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc.Invoke(_GraphIndex, SyncProcType.InvalidAreaOn, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        /// <summary>
        /// ズームを実行
        /// </summary>
        private void SelectTimeZoom()
        {
            TimeSpan used;
            // The range is ordered and stored back before its length is measured.
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                DateTime temp = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = temp;
            }
            used = _SelectRangeEnd - _SelectRangeStart;
            // A zoom shorter than MinimumRange is refused. For example, with a minimum of 10 s, a
            // 4 s selection shows the range error and changes nothing.
            if (used.TotalSeconds < _AS60Project[_GraphIndex].MinimumRange)
            {
                MessageBox.Show(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_RangeErrMsg, 
                    CommonResource.ErrorTitle);
                return;
            }
            // The overview is told about the selection before SetRangeDateTime runs, because
            // SetRangeDateTime's ClearCursor resets the selection fields to the new view start.
            SelectRangeChanged();
            SetRangeDateTime(_SelectRangeStart, _SelectRangeEnd);
            ClearCursor();
            SetCtrlSelectRange();
            // After the zoom, the overview receives the new stored visible range as well.
            if (OnOverviewSelectRangeChanged != null)
            {
                OnOverviewSelectRangeChanged.Invoke(_GraphIndex,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }
        /// <summary>
        /// ユーザマーカー追加を実行
        /// </summary>
        private void SelectTimeCreateUserMarker()
        {
            // The true argument adds a marker over the selection. The owner is then told, with
            // this graph's Sync flag, so that synced graphs can add the same marker.
            UserMarkerControl(true);
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc.Invoke(_GraphIndex, SyncProcType.MarkerOn, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        /// <summary>
        /// ユーザマーカー削除を実行
        /// </summary>
        private void SelectTimeDeleteUserMarker()
        {
            UserMarkerControl(false);
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc.Invoke(_GraphIndex, SyncProcType.MarkerOff, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        /// <summary>
        /// 指定範囲の計算を実行
        /// </summary>
        private void SelectTimeCalc()
        {
            // The calculation runs locally first, and then synced graphs are asked to calculate
            // over their own selections.
            Calc();
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc.Invoke(_GraphIndex, SyncProcType.Calc, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        /// <summary>
        /// 集計コピー
        /// </summary>
        private void CalcCopy()
        {
            string buf;
            List<string> work = new List<string>();
            // Nothing is copied before the first successful Calc, because the statistics object
            // would hold no results.
            if (!_CalcAlready) { return; }

            // The first line names the graph. Each following line is a label, a tab and a value,
            // so the text pastes into two spreadsheet columns.
            work.Add(StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex));
            // 開始日付
            buf = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcStartDate + '\t' + StringAdapter.DateToString(_AnalysisiStatisticsData.SelectStartDate);
            work.Add(buf);
            bool temStamp = _AS60Project[GraphIndex].Data.InformationData.IsLp10msCycle();
            // 開始時刻
            buf = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcStartTime + '\t' + StringAdapter.LongTimeToString2(_AnalysisiStatisticsData.SelectStartDate, temStamp);
            work.Add(buf);
            // 終了日付
            buf = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcEndDate + '\t' + StringAdapter.DateToString(_AnalysisiStatisticsData.SelectEndDate);
            work.Add(buf);
            // 終了時刻
            buf = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcEndTime + '\t' + StringAdapter.LongTimeToString2(_AnalysisiStatisticsData.SelectEndDate, temStamp);
            work.Add(buf);
            work.Add("");
            // 指標（指定）
            foreach (AS60ConversionItems cdi in _AnalysisiStatisticsData[0].CalcItems)
            {
                if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NA28SLM)
                {
                    if ((int)_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == (int)StoreMeasurementMode.Lp)
                    {
                        buf = DataKindToString(cdi.Index, cdi.Octave, _CalcLN)
                            + '\t' + SelectGraphProc().CalcValueToString(cdi.Value);
                    }
                    else
                    {
                        buf = StringAdapterDataKind.DataKindToOutputStr(cdi.Index, cdi.Octave, _CalcLN)
                            + '\t' + SelectGraphProc().CalcValueToString(cdi.Value);
                    }
                }
                else
                {
                    buf = DataKindToString(cdi.Index, cdi.Octave, _CalcLN)
                        + '\t' + SelectGraphProc().CalcValueToString(cdi.Value);
                }
                work.Add(buf);
            }
            buf = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Invalid + '\t';
            if (_AnalysisiStatisticsData[0].InvalidData == true)
            {
                buf += Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_ON;
            }
            else
            {
                buf += Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_OFF;
            }
            work.Add(buf);
            buf = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcOver + '\t';
            if (_AnalysisiStatisticsData[0].OverCalcData == true)
            {
                buf += Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_ON;
            }
            else
            {
                buf += Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_OFF; 
            }
            work.Add(buf);
            buf = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcUnder + '\t';
            if (_AnalysisiStatisticsData[0].UnderCalcData == true)
            {
                buf += Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_ON;
            }
            else
            {
                buf += Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_OFF; 
            }
			work.Add(buf);
			string resout = "";
			StringBuilder sb = new StringBuilder();
			// Lines are joined with CRLF and no trailing newline.
			for(int level = 0; level < work.Count; level++)
			{
				if(level != 0) { sb.Append("\r\n"); }
				sb.Append(work[level]);
			}
			resout = sb.ToString();
			Clipboard.SetText(resout);
        }

        /// <summary>
        /// 出力条件を出力
        /// </summary>
		private void OutputValue()
		{
            saveFileDialog.InitialDirectory = AS60Config.Instance().AnalysisConfig.OutputContext;
            // The file filter and default extension follow the configured separator: CSV when set
            // to Csv, TSV otherwise.
            if ((int)AS60Config.Instance().CommonConfig.BreakWord == (int)BreakWord.Csv)
            {
                saveFileDialog.Filter = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_TextoutCsv;
                saveFileDialog.DefaultExt = ".csv";
            }
            else
            {
                saveFileDialog.Filter = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_TextoutTsv;
                saveFileDialog.DefaultExt = ".tsv";
            }
            // A name from an earlier save is reused without its folder or extension, so the dialog
            // opens in the stored output folder.
            if (!String.IsNullOrEmpty(saveFileDialog.FileName))
            {
                string bufPath = System.IO.Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                saveFileDialog.FileName = bufPath + '.' + saveFileDialog.DefaultExt;
            }
            // ダイアログを表示し、戻り値が [OK] の場合は、
            // 選択したファイルを表示するようにします
            if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            try
            {
                // ProgressDialog動作開始
                _ProgressDialogFormOutPutStart();

                // The rows for the selection are read from the project data and written to the
                // chosen file, with items labelled using the cursor's LN snapshot.
                _AS60Project.SelectionDataFromFile(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, 
                                                   saveFileDialog.FileName, _CursorLN);
                // The folder is remembered in the configuration only after a successful write.
                AS60Config.Instance().AnalysisConfig.OutputContext = Path.GetDirectoryName(saveFileDialog.FileName);
                AS60Config.Instance().SaveToXML();
            }
            catch (StoreDataException ex)
            {
                // A save failure shows an error and clears the file name so that the failed name
                // is not offered again.
                if (ex.StoreException == StoreError.SaveError)
                {
                    MessageBox.Show(
                        CommonResource.SaveFileError,
                        CommonResource.ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    saveFileDialog.FileName = "";
                    return;
                }
            }
            catch
            {
                // Any other exception gets the same message and name reset. The progress dialog is
                // closed by the finally block in every case.
                MessageBox.Show(
                    CommonResource.SaveFileError,
                    CommonResource.ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                saveFileDialog.FileName = "";
                return;
            }
            finally
            {
                // ProgressDialog動作終了
                _ProgressDialogFormOutPutEnd();
            }
        }

        /// <summary>
        /// CheckSelectType
        /// </summary>
        private GraphSelectType CheckSelectType(Steema.TeeChart.Styles.Shape shape, MouseEventArgs e)
        {
            // The grab zone is 5 pixels wide inside each edge of the shape. For example, with
            // edges at x = 100 and x = 300, x from 295 to 300 is Right, x from 100 to 105 is Left,
            // and anything else is Other.
            int left = tChartGraph.Chart[0].CalcXPosValue(shape.MinXValue()) + 5;
            int right = tChartGraph.Chart[0].CalcXPosValue(shape.MaxXValue()) - 5;
            // Right is tested first, so for a shape narrower than 10 pixels an overlapping
            // position counts as Right.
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
        /// buttonCursorPrev_Click
        /// </summary>
        private void buttonCursorPrev_Click(object sender, EventArgs e)
        {
            DateTime prev;
            // The data item at the stored cursor position is looked up in the visible resolution.
            // If none is found, the cursor stays where it is.
            AS60ConversionItem cd = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
            if (cd == null) { return; }
            // If the cursor lies between samples, the first step back snaps to the sample at or
            // before it. Otherwise the step goes to the previous sample.
            if (cd.EventDateTime < _CursorPos)
            {
                prev = cd.EventDateTime;
            }
            else
            {
                prev = _AS60Project.PreviousCursorLocation(_GraphIndex, cd.EventDateTime);
            }
            // The cursor never steps before the visible start. Past that point the button does
            // nothing.
            if (prev < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate) { return; }
            SetCursor(prev);
            DrawCursorInfo(prev);
            DrawSelectRange();
            // The new position is sent to synced graphs only when this graph is in sync mode.
            if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
            {
                OnGraphSelectRangeChanged.Invoke(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, prev);
            }
        }

        /// <summary>
        /// buttonCursorNext_Click
        /// </summary>
        private void buttonCursorNext_Click(object sender, EventArgs e)
        {
            AS60ConversionItem cd = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
            if (cd == null) { return; }
            // Next always steps from the found sample's time, so a cursor between samples moves to
            // the following sample.
            DateTime next = _AS60Project.NextCursorLocation(_GraphIndex, cd.EventDateTime);
            // The cursor never steps past the visible end.
            if (next > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate) { return; }
            SetCursor(next);
            DrawCursorInfo(next);
            DrawSelectRange();
            if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
            {
                OnGraphSelectRangeChanged.Invoke(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, next);
            } 
        }

        /// <summary>
        /// tChartGraph_MouseEnter
        /// </summary>
        private void tChartGraph_MouseEnter(object sender, EventArgs e)
        {
            // The chart's pointer is saved on entry so that MouseMove and MouseLeave can restore
            // it after showing VSplit.
            _Cursor = tChartGraph.Cursor;
        }

        /// <summary>
        /// tChartGraph_MouseLeave
        /// </summary>
        private void tChartGraph_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the chart always restores the saved pointer, even in the middle of a VSplit
            // hover.
            tChartGraph.Cursor = _Cursor;
        }

        /// <summary>
        /// buttonSelectStartBack_Click
        /// </summary>
        private void buttonSelectStartBack_Click(object sender, EventArgs e)
        {
            DateTime end;
            // The selection start moves one sample earlier, computed by the project from the
            // current start.
            DateTime next = _AS60Project.PreviousCursorLocation(_GraphIndex, _SelectRangeStart);
            // The move is refused if it would leave the visible range or reach the end, so the
            // selection keeps a nonzero width.
            if (next < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate) { return; }
            if (next >= _SelectRangeEnd) { return; }
            end = _SelectRangeEnd;
            // SetSelectRange already redraws the shape, the list and the cursor. The two calls
            // after it place the cursor on the moved edge rather than at the start.
            SetSelectRange(next, end);
            DrawCursorInfo(next);
            SetCursorPos(next);
            if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
            {
                OnGraphSelectRangeChanged.Invoke(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, next);
            }
        }

        /// <summary>
        /// buttonSelectStartNext_Click
        /// </summary>
        private void buttonSelectStartNext_Click(object sender, EventArgs e)
        {
            DateTime end;
            // The selection start moves one sample later. It must stay strictly before the end.
            DateTime next = _AS60Project.NextCursorLocation(_GraphIndex, _SelectRangeStart);
            if (next < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate) { return; }
            if (next >= _SelectRangeEnd) { return; }
            end = _SelectRangeEnd;
            SetSelectRange(next, end);
            DrawCursorInfo(next);
            SetCursorPos(next);
            if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
            {
                OnGraphSelectRangeChanged.Invoke(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, next);
            }
        }

        /// <summary>
        /// buttonSelectEndBack_Click
        /// </summary>
        private void buttonSelectEndBack_Click(object sender, EventArgs e)
        {
            DateTime start;
            // The selection end moves one sample earlier. It must stay strictly after the start.
            DateTime next = _AS60Project.PreviousCursorLocation(_GraphIndex, _SelectRangeEnd);
            if (next > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate) { return; }
            // This refuses a step that would collapse or invert the selection.
            if (next <= _SelectRangeStart) { return; }
            start = _SelectRangeStart;
            SetSelectRange(start, next);
            DrawCursorInfo(next);
            SetCursorPos(next);
            if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
            {
                OnGraphSelectRangeChanged.Invoke(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, next);
            }
        }

        /// <summary>
        /// buttonSelectEndNext_Click
        /// </summary>
        private void buttonSelectEndNext_Click(object sender, EventArgs e)
        {
            DateTime start;
            // The selection end moves one sample later, but never beyond the visible end.
            DateTime next = _AS60Project.NextCursorLocation(_GraphIndex, _SelectRangeEnd);
            if (next > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate) { return; }
            if (next <= _SelectRangeStart) { return; }
            start = _SelectRangeStart;
            SetSelectRange(start, next);
            DrawCursorInfo(next);
            SetCursorPos(next);
            if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
            {
                OnGraphSelectRangeChanged.Invoke(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, next);
            }
        }

        /// <summary>
        /// comboBoxLength_SelectedIndexChanged
        /// </summary>
        private void comboBoxLength_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 comes from SetRangeDateTime clearing the box and is ignored.
            if (comboBoxLength.SelectedIndex == -1) { return; }
            DateTime start = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            // The preset length is added to the current visible start. For a table entry of 60, a
            // start of 10:00:00 gives an end of 10:01:00. The end is not clamped to the data range
            // here.
            DateTime end = start.AddSeconds(AnalysisConst.DisplayLengthSec[comboBoxLength.SelectedIndex]);
            // The false argument keeps the combo box on the chosen preset instead of clearing it.
            SetRangeDateTime(start, end, false);
            // 概要グラフのデータをセット
            if (OnOverviewSelectRangeChanged != null)
            {
                // The overview is given the new stored visible range so that its marker matches
                // this graph.
                OnOverviewSelectRangeChanged.Invoke(_GraphIndex,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }
        #endregion

    }
    #endregion
}
