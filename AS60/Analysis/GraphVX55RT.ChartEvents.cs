/*
 * Turns mouse, button, menu, checkbox and resize events into changes to the selection range and
 * cursor positions of one analysis graph and its cursor, calculation and octave charts. Dragging
 * on the overview chart moves one edge of the selection, clamped to the review span. Each change
 * is redrawn in a fixed order, and when sync is on it is passed to other graphs through
 * OnGraphSelectRangeChanged. Clicks on the smaller charts snap their cursor tools to data points
 * and report through the DoCursor...ChangeEventHandler methods. State is shared through fields
 * such as _MouseDown, _DragState, _SelectRangeStart/_SelectRangeEnd, _CursorControl, _CalcAlready
 * and the project's Analysis.Sync flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// Import data process
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Analysis.Properties;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

#pragma warning disable CS1591

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// グラフコントローラに関するクラスです。
    /// </summary>
    public partial class GraphVX55RT : GraphBase
    {
        #region メソッド

        #region 総合グラフに対するイベントハンドラ

        /// <summary>
        /// 総合グラフ内でのマウスの移動時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void tChartGraph_MouseMove(object sender, MouseEventArgs e)
        {
            // Tools[0] of the overview chart is used as its cursor tool; during a drag its XValue
            // is moved to follow the selection edge under the mouse.
            Steema.TeeChart.Tools.CursorTool tool =
                (Steema.TeeChart.Tools.CursorTool)this.tChartGraph.Tools[0];

            DateTime dtCursor;
            // Mouse pixels become axis values of the first series. X is a date held as an OLE
            // Automation number, which is why it is compared against
            // ReviewSelectStartDate.ToOADate() below; Y is a value on the left axis.
            double dComponentXScreenPoint = this.tChartGraph.Chart[0].XScreenToValue(e.X);
            double dComponentYScreenPoint = this.tChartGraph.Chart[0].YScreenToValue(e.Y);

            try
            {
                // With no project loaded, or while _NoUpdate is set, nothing happens; most chart
                // handlers in this file open with the same guard.
                if (_AS60Project == null || _NoUpdate)
                {
                    return; // プロジェクトなし。
                }

                // Without a pressed button this handler only picks the mouse pointer: a split
                // pointer near a selection edge, the saved pointer elsewhere. The selection itself
                // is never moved on this path.
                if (_MouseDown == false)
                {
                    // マウスがダウンしていない
                    if (this.tChartGraph.Series.Count < AnalysisConstVX55RT.GraphSelectRange)
                    {
                        // The selection shape sits at series index
                        // AnalysisConstVX55RT.GraphSelectRange; when the chart has fewer series
                        // than that, there is no shape to test and the pointer is left as it is.
                        return;
                    }

                    Steema.TeeChart.Styles.Shape shapeSelect = (Steema.TeeChart.Styles.Shape)this.tChartGraph.Series[AnalysisConstVX55RT.GraphSelectRange];

                    // 範囲外か
                    if (dComponentXScreenPoint < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate()
                        || dComponentXScreenPoint > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate.ToOADate())
                    {
                        // Outside the review span the pointer saved on MouseEnter is restored. For
                        // example, a mouse X left of ReviewSelectStartDate ends here.
                        this.tChartGraph.Cursor = _Cursor;
                        return;
                    }

                    // メイングラフの上下範囲はカーソルの動作対象外とする
                    if (dComponentYScreenPoint < this.tChartGraph.Axes.Left.Minimum || dComponentYScreenPoint > this.tChartGraph.Axes.Left.Maximum)
                    {
                        // The same restore happens above the left axis Maximum or below its
                        // Minimum, so the plot margins never show the split pointer.
                        this.tChartGraph.Cursor = _Cursor;
                        return;
                    }
                    // CheckSelectType compares the shape with the mouse position. Only Left and
                    // Right switch to VSplit; any other result keeps the current pointer.
                    switch (CheckSelectType(shapeSelect, e))
                    {
                        case GraphSelectType.Left:
                        case GraphSelectType.Right:
                            this.tChartGraph.Cursor = Cursors.VSplit;
                            break;
                    }
                    return;
                }

                // From here on a drag is in progress, and only the left button moves a selection
                // edge.
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                // 同期表示で非オーナー グラフ処理。
                if (_AS60Project[_GraphIndex].Analysis.Sync && _GraphIndex != _AS60Project.SelectGraphIndex)
                {
                    // With sync on, only the owner graph (the one at SelectGraphIndex) accepts
                    // drags. Other synced graphs get their range through OnGraphSelectRangeChanged
                    // instead.
                    return;
                }

                if (_MouseDown)
                {
                    // 左ボタン処理
                    try
                    {
                        // The mouse date is clamped to the review span. Dragging past
                        // ReviewSelectEndDate pins the edge at that end, and dragging left of
                        // ReviewSelectStartDate pins it at the start, so the selection cannot
                        // leave the span.
                        dtCursor = DateTime.FromOADate(this.tChartGraph.Chart[0].XScreenToValue(e.X));
                        if (dtCursor < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                            dtCursor = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
                        if (dtCursor > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
                            dtCursor = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;

                        tool.XValue = dtCursor.ToOADate();
                        // _DragState chooses the edge that follows the mouse: Left moves
                        // _SelectRangeStart, and any other state moves _SelectRangeEnd. The cursor
                        // tool is placed on that same edge, so the cursor readouts follow the edge
                        // being dragged.
                        if (_DragState == GraphSelectType.Left)
                            _SelectRangeStart = dtCursor;
                        else
                            _SelectRangeEnd = dtCursor;

                        // The range shape is redrawn first. Then the readouts, cursor graph lists
                        // and octave cursor are rebuilt for dtCursor and the cursor list selection
                        // is updated. Refresh repaints the whole control once, at the end.
                        DrawSelectRange();
                        DrawCursorInfo(dtCursor);
                        DrawCursorGraphList(dtCursor);
                        DrawOctaveGraphCursor();
                        SelectCursorList();

                        this.Refresh();

                        // 同期表示なら選択範囲変更通知
                        if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
                        {
                            // Synced graphs receive the new start, end and cursor date. Every call
                            // in this file passes true as the fourth argument.
                            OnGraphSelectRangeChanged(_GraphIndex,
                                                                _SelectRangeStart,
                                                                _SelectRangeEnd,
                                                                true,
                                                                dtCursor);
                        }
                    }
                    catch
                    { }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// 総合グラフ内に入った際に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void tChartGraph_MouseEnter(object sender, EventArgs e)
        {
            // Saves the pointer in use on entry. MouseLeave and the out-of-range paths of
            // MouseMove put this value back after VSplit was shown.
            this._Cursor = this.tChartGraph.Cursor;
        }

        /// <summary>
        /// 総合グラフから外れた際に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void tChartGraph_MouseLeave(object sender, EventArgs e)
        {
            // Restores the pointer saved on entry, so a VSplit set while hovering an edge does not
            // stay after the mouse leaves the chart.
            this.tChartGraph.Cursor = this._Cursor;
        }

        #endregion // 総合グラフに対するイベントハンドラ

        #region カーソルグラフに対するイベントハンドラ

        /// <summary>
        /// カーソルグラフ内でのマウスボタン押下時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void tChartCursor_MouseDown(object sender, MouseEventArgs e)
        {
            if (this._AS60Project == null || this._NoUpdate)
            {
                return; // プロジェクトなし。
            }

            // Tools[0] of the cursor graph is its cursor tool; a left click snaps it to a data
            // point of the series.
            Steema.TeeChart.Tools.CursorTool tool =
                        (Steema.TeeChart.Tools.CursorTool)this.tChartCursor.Tools[0];
            this.tChartCursor.Chart[0].XScreenToValue(e.X);
            try
            {
                // 右ボタン
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // A right click is split by position. An X value at or past the bottom axis
                    // Minimum lies inside the plot and opens the cursor context menu at the click.
                    // A value left of it, such as over the Y axis labels, opens the scale dialog
                    // instead.
                    double screenValueX = this.tChartCursor.Chart[0].XScreenToValue(e.X);

                    // グラフ領域の場合
                    if (screenValueX >= tChartCursor.Axes.Bottom.Minimum)
                    {
                        Point p = new Point();
                        p.X = e.X;
                        p.Y = e.Y;
                        // PointToScreen turns chart-relative pixel coordinates into screen
                        // coordinates, which ContextMenuStrip.Show expects.
                        this.contextMenuStripCursor.Show(this.tChartCursor.PointToScreen(p));
                        return;
                    }
                    else
                    {
                        // The dialog starts from _CursorScale and the data's AnotherUnit. On OK,
                        // _CursorScale is applied to both the cursor graph and its octave graph,
                        // so their Y scales stay matched.
                        FormGraphConfigBasic formGraphConfigBasic = new FormGraphConfigBasic();
                        formGraphConfigBasic.YScaleItem = _CursorScale;
                        formGraphConfigBasic.SetAnotherUnit(_AS60Project[_GraphIndex].Data.InformationData.AnotherUnit);

                        if (formGraphConfigBasic.ShowDialog() == DialogResult.OK)
                        {
                            this.SetOctaveGraphScale(tChartCursor, _CursorScale);
                            this.SetOctaveGraphScale(tChartCursorOct, _CursorScale);
                        }
                        // _MouseDown is cleared after the modal dialog, whatever its result, so
                        // the overview chart's MouseMove, which reads that field, does not treat
                        // later moves as a drag.
                        _MouseDown = false;
                    }


                    return; //イベント抑止
                }

                // Middle and extra buttons are ignored.
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                double dComponentXScreenPoint = this.tChartCursor.Chart[0].XScreenToValue(e.X);

                // カーソルを線上に合わせる処理
                _CursorControl = true;
                // _CursorControl is true only while the tool is moved and snapped here. Code that
                // checks the flag during that window sees the move as one made by this handler.
                tool.XValue = dComponentXScreenPoint;
                // SnapToPoint moves XValue from the raw mouse value to a point of the series, so
                // the X value reported is a sample position and not an arbitrary pixel value.
                tool.SnapToPoint();
                _CursorControl = false;

                // A CursorChangeEventArgs is built by hand with the snapped X. MouseDown and
                // MouseMove both end here, so a click and a drag reach DoCursorChangeEventHandler
                // with the same kind of argument.
                Steema.TeeChart.Tools.CursorChangeEventArgs p_value = new Steema.TeeChart.Tools.CursorChangeEventArgs();
                p_value.XValue = tool.XValue;

                DoCursorChangeEventHandler(tChartCursor, p_value);
            }
            catch
            {
            }
        }
        /// <summary>
        /// カーソルグラフ内でのマウスの移動時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void tChartCursor_MouseMove(object sender, MouseEventArgs e)
        {
            if (this._AS60Project == null || this._NoUpdate)
            {
                return; // プロジェクトなし。
            }

            // Only moves with the left button held track the cursor; hovering does nothing on this
            // chart.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            Steema.TeeChart.Tools.CursorTool tool =
                (Steema.TeeChart.Tools.CursorTool)this.tChartCursor.Tools[0];

            try
            {
                // Each move repeats the click logic: convert the mouse X, snap, then report the
                // snapped value.
                double dComponentXScreenPoint = this.tChartCursor.Chart[0].XScreenToValue(e.X);

                // カーソルを線上に合わせる処理
                _CursorControl = true;
                tool.XValue = dComponentXScreenPoint;
                tool.SnapToPoint();
                _CursorControl = false;

                Steema.TeeChart.Tools.CursorChangeEventArgs p_value = new Steema.TeeChart.Tools.CursorChangeEventArgs();
                p_value.XValue = tool.XValue;
                DoCursorChangeEventHandler(tChartCursor, p_value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// オクターブカーソルグラフ内でのマウスボタン押下時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void tChartCursorOct_MouseDown(object sender, MouseEventArgs e)
        {
            if (this._AS60Project == null || this._NoUpdate)
            {
                return; // プロジェクトなし。
            }

            // Tools[0] of the octave cursor graph is its cursor tool, fetched before the try
            // block.
            Steema.TeeChart.Tools.CursorTool tool =
                        (Steema.TeeChart.Tools.CursorTool)this.tChartCursorOct.Tools[0];
            try
            {
                // 右ボタン
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // A right click inside the plot opens the same cursor context menu used by the
                    // cursor graph. Left of the bottom axis there is no dialog here; only
                    // _MouseDown is cleared.
                    double screenValueX = this.tChartCursorOct.Chart[0].XScreenToValue(e.X);

                    // グラフ領域の場合
                    if (screenValueX >= this.tChartCursorOct.Axes.Bottom.Minimum)
                    {
                        Point p = new Point();
                        p.X = e.X;
                        p.Y = e.Y;
                        this.contextMenuStripCursor.Show(this.tChartCursorOct.PointToScreen(p));
                        return;
                    }
                    else
                    {
                        _MouseDown = false;
                        return;
                    }
                }

                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                // The octave graph tracks both axes: the mouse X and Y are converted and set
                // before SnapToPoint, and both snapped values are reported.
                double dComponentXScreenPoint = this.tChartCursorOct.Chart[0].XScreenToValue(e.X);
                double dComponentYScreenPoint = this.tChartCursorOct.Chart[0].YScreenToValue(e.Y);

                // カーソルを線上に合わせる処理
                _CursorControl = true;
                tool.XValue = dComponentXScreenPoint;
                tool.YValue = dComponentYScreenPoint;
                tool.SnapToPoint();
                _CursorControl = false;

                // The first left click while _FirstCursorOct is set does not report the cursor. It
                // stores the mouse arguments in _cursorOctMouseEventArg, enables timerCursor and
                // returns without calling DoCursorOctChangeEventHandler. The flag is cleared here,
                // so the next click reports directly.
                if (_FirstCursorOct == true)
                {
                    _FirstCursorOct = false;
                    _cursorOctMouseEventArg = e;
                    this.timerCursor.Enabled = true;
                    return;
                }

                Steema.TeeChart.Tools.CursorChangeEventArgs p_value = new Steema.TeeChart.Tools.CursorChangeEventArgs();
                p_value.XValue = tool.XValue;
                p_value.YValue = tool.YValue;

                DoCursorOctChangeEventHandler(tChartCursorOct, p_value);
            }
            catch
            {
            }
        }
        /// <summary>
        /// オクターブカーソルグラフ内でのマウスの移動時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void tChartCursorOct_MouseMove(object sender, MouseEventArgs e)
        {
            if (this._AS60Project == null || this._NoUpdate)
            {
                return; // プロジェクトなし。
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            Steema.TeeChart.Tools.CursorTool tool =
                (Steema.TeeChart.Tools.CursorTool)this.tChartCursorOct.Tools[0];
            try
            {
                // Drag tracking on the octave graph converts, snaps and reports both X and Y, as
                // MouseDown does, but without the first-click deferral.
                double dComponentXScreenPoint = this.tChartCursorOct.Chart[0].XScreenToValue(e.X);
                double dComponentYScreenPoint = this.tChartCursorOct.Chart[0].YScreenToValue(e.Y);

                // カーソルを線上に合わせる処理
                _CursorControl = true;
                tool.XValue = dComponentXScreenPoint;
                tool.YValue = dComponentYScreenPoint;
                tool.SnapToPoint();
                _CursorControl = false;

                Steema.TeeChart.Tools.CursorChangeEventArgs p_value = new Steema.TeeChart.Tools.CursorChangeEventArgs();
                p_value.XValue = tool.XValue;
                p_value.YValue = tool.YValue;

                DoCursorOctChangeEventHandler(tChartCursorOct, p_value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// カーソルグラフのグラフ描画を済ませた際に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="g">描画情報</param>
        private void tChartCursor_AfterDraw(object sender, Graphics3D g)
        {
            if (this._AS60Project == null || this._NoUpdate)
            {
                return;
            }

            // After each repaint a fixed "dB" label is drawn left-aligned at chart pixel (15, 22).
            // Unlike the overview chart's unit label, it does not follow AnotherUnit.
            g.SetTextAlign(StringAlignment.Near);
            string s;
            s = "dB";
            g.TextOut(15, 22, s);
        }

        #endregion // カーソルグラフに対するイベントハンドラ

        #region 演算グラフに対するイベントハンドラ

        /// <summary>
        /// 演算グラフ内でのマウスボタン押下時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void tChartCalc_MouseDown(object sender, MouseEventArgs e)
        {
            if (this._AS60Project == null || this._NoUpdate)
            {
                return; // プロジェクトなし。
            }
            this.tChartCalc.Chart[0].XScreenToValue(e.X);
            try
            {
                // 右ボタン
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // As on the cursor graph, the click X decides between the plot area and the
                    // axis strip. Here the context menu opens only after a calculation has run
                    // (_CalcAlready), while the axis strip always offers the scale dialog.
                    double screenValueX = this.tChartCalc.Chart[0].XScreenToValue(e.X);

                    // グラフ領域の場合
                    if (screenValueX >= this.tChartCalc.Axes.Bottom.Minimum)
                    {
                        // 演算実行済みの場合のみ
                        if (_CalcAlready == false)
                        {
                            return;
                        }

                        Point p = new Point();
                        p.X = e.X;
                        p.Y = e.Y;
                        this.contextMenuStripCalc.Show(this.tChartCalc.PointToScreen(p));
                        return;
                    }
                    else
                    {
                        // The calculation graph's dialog works on _CalcScale and, on OK, applies
                        // it to both tChartCalc and tChartCalcOct.
                        FormGraphConfigBasic formGraphConfigBasic = new FormGraphConfigBasic();
                        formGraphConfigBasic.YScaleItem = _CalcScale;
                        formGraphConfigBasic.SetAnotherUnit(_AS60Project[_GraphIndex].Data.InformationData.AnotherUnit);


                        if (formGraphConfigBasic.ShowDialog() == DialogResult.OK)
                        {
                            this.SetOctaveGraphScale(tChartCalc, _CalcScale);
                            this.SetOctaveGraphScale(tChartCalcOct, _CalcScale);
                        }
                        // Cleared whatever the dialog result, as on the cursor graph.
                        _MouseDown = false;
                    }


                    return; //イベント抑止
                }

                if (e.Button != MouseButtons.Left)
                {
                    return;
                }
                // 演算未実行なら抜ける
                if (_CalcAlready == false)
                {
                    // Left clicks do nothing until a calculation has produced data to place the
                    // cursor on.
                    return;
                }

                // The tool is fetched after the checks, so a click made before any calculation
                // never touches it.
                Steema.TeeChart.Tools.CursorTool tool =
                            (Steema.TeeChart.Tools.CursorTool)this.tChartCalc.Tools[0];

                double dComponentXScreenPoint = this.tChartCalc.Chart[0].XScreenToValue(e.X);

                // カーソルを線上に合わせる処理
                _CursorControl = true;
                // The same raw-X, snap, report sequence as the cursor graph, guarded by
                // _CursorControl.
                tool.XValue = dComponentXScreenPoint;
                tool.SnapToPoint();
                _CursorControl = false;

                Steema.TeeChart.Tools.CursorChangeEventArgs p_value = new Steema.TeeChart.Tools.CursorChangeEventArgs();
                p_value.XValue = tool.XValue;

                // Changes on the calculation graph go to DoCursorCalcChangeEventHandler, a
                // separate handler from the one the cursor graph uses.
                DoCursorCalcChangeEventHandler(tChartCalc, p_value);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 演算グラフ内でのマウスの移動時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void tChartCalc_MouseMove(object sender, MouseEventArgs e)
        {
            if (this._AS60Project == null || this._NoUpdate)
            {
                return; // プロジェクトなし。
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            try
            {
                // 演算未実行なら抜ける
                if (_CalcAlready == false)
                {
                    // Drags are ignored before a calculation, the same rule MouseDown applies.
                    return;
                }

                Steema.TeeChart.Tools.CursorTool tool =
                    (Steema.TeeChart.Tools.CursorTool)this.tChartCalc.Tools[0];

                double dComponentXScreenPoint = this.tChartCalc.Chart[0].XScreenToValue(e.X);

                // カーソルを線上に合わせる処理
                _CursorControl = true;
                tool.XValue = dComponentXScreenPoint;
                tool.SnapToPoint();
                _CursorControl = false;

                Steema.TeeChart.Tools.CursorChangeEventArgs p_value = new Steema.TeeChart.Tools.CursorChangeEventArgs();
                p_value.XValue = tool.XValue;
                DoCursorCalcChangeEventHandler(tChartCalc, p_value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 演算オクターブグラフ内でのマウスボタン押下時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void tChartCalcOct_MouseDown(object sender, MouseEventArgs e)
        {
            if (this._AS60Project == null || this._NoUpdate)
            {
                return; // プロジェクトなし。
            }

            Steema.TeeChart.Tools.CursorTool tool =
                        (Steema.TeeChart.Tools.CursorTool)this.tChartCalcOct.Tools[0];
            try
            {
                // 右ボタン
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // A right click inside the plot shows the calculation context menu here
                    // without the _CalcAlready test that tChartCalc makes. Left of the axis, only
                    // _MouseDown is cleared.
                    double screenValueX = this.tChartCalcOct.Chart[0].XScreenToValue(e.X);

                    // グラフ領域の場合
                    if (screenValueX >= this.tChartCalcOct.Axes.Bottom.Minimum)
                    {
                        Point p = new Point();
                        p.X = e.X;
                        p.Y = e.Y;
                        this.contextMenuStripCalc.Show(this.tChartCalcOct.PointToScreen(p));
                        return;
                    }
                    else
                    {
                        _MouseDown = false;
                        return;
                    }
                }

                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                // 演算未実行なら抜ける
                if (_CalcAlready == false)
                {
                    // Left clicks do nothing until a calculation has run.
                    return;
                }


                double dComponentXScreenPoint = this.tChartCalcOct.Chart[0].XScreenToValue(e.X);
                double dComponentYScreenPoint = this.tChartCalcOct.Chart[0].YScreenToValue(e.Y);

                // カーソルを線上に合わせる処理
                _CursorControl = true;
                tool.XValue = dComponentXScreenPoint;
                tool.YValue = dComponentYScreenPoint;
                tool.SnapToPoint();
                _CursorControl = false;

                // The same one-time deferral as the octave cursor graph, using
                // _FirstCursorCalcOct, _calcOctMouseEventArg and timerCalc.
                if (_FirstCursorCalcOct == true)
                {
                    _FirstCursorCalcOct = false;
                    _calcOctMouseEventArg = e;
                    this.timerCalc.Enabled = true;
                    return;
                }

                Steema.TeeChart.Tools.CursorChangeEventArgs p_value = new Steema.TeeChart.Tools.CursorChangeEventArgs();
                p_value.XValue = tool.XValue;
                p_value.YValue = tool.YValue;

                // Later clicks report the snapped X and Y straight to
                // DoCursorCalcOctChangeEventHandler.
                DoCursorCalcOctChangeEventHandler(tChartCalcOct, p_value);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 演算オクターブグラフ内でのマウスの移動時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void tChartCalcOct_MouseMove(object sender, MouseEventArgs e)
        {
            if (this._AS60Project == null || this._NoUpdate)
            {
                return; // プロジェクトなし。
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            Steema.TeeChart.Tools.CursorTool tool =
                (Steema.TeeChart.Tools.CursorTool)this.tChartCalcOct.Tools[0];
            try
            {
                // 演算未実行なら抜ける
                if (_CalcAlready == false)
                {
                    return;
                }

                // Drag tracking converts, snaps and reports both axes after the _CalcAlready
                // check.
                double dComponentXScreenPoint = this.tChartCalcOct.Chart[0].XScreenToValue(e.X);
                double dComponentYScreenPoint = this.tChartCalcOct.Chart[0].YScreenToValue(e.Y);

                // カーソルを線上に合わせる処理
                _CursorControl = true;
                tool.XValue = dComponentXScreenPoint;
                tool.YValue = dComponentYScreenPoint;
                tool.SnapToPoint();
                _CursorControl = false;

                Steema.TeeChart.Tools.CursorChangeEventArgs p_value = new Steema.TeeChart.Tools.CursorChangeEventArgs();
                p_value.XValue = tool.XValue;
                p_value.YValue = tool.YValue;

                DoCursorCalcOctChangeEventHandler(tChartCalcOct, p_value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 演算グラフのグラフ描画を済ませた際に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="g">描画情報</param>
        private void tChartCalc_AfterDraw(object sender, Graphics3D g)
        {
            if (this._AS60Project == null || this._NoUpdate)
            {
                return;
            }

            // The same fixed "dB" label at (15, 22) as on the cursor graph.
            g.SetTextAlign(StringAlignment.Near);
            string s;
            s = "dB";
            g.TextOut(15, 22, s);
        }

        #endregion // 演算グラフに対するイベントハンドラ

        #region カーソル<ボタンに対するイベントハンドラ

        /// <summary>
        /// カーソル<ボタンのクリック時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void buttonCursorPrev_Click(object sender, EventArgs e)
        {
            DateTime curDate;
            // CursorLocation finds the item at _CursorPos for this graph and _VisibleCutDownType.
            // When no item is found there is nothing to step from, and the cursor stays where it
            // is.
            AS60ConversionItem item = _AS60Project.CursorLocation(_GraphIndex,
                _VisibleCutDownType, _CursorPos, true);
            if (item == null)
                return;

            // If the found item lies before the cursor, stepping back lands on that item; if it
            // lies at or after the cursor, PreviousCursorLocation supplies the earlier time.
            // Example: item at t=5 with the cursor at t=7 gives 5; item at t=7 with the cursor at
            // t=7 asks for the time before 7.
            if (item.EventDateTime < _CursorPos)
            {
                curDate = item.EventDateTime;
            }
            else
            {
                curDate = _AS60Project.PreviousCursorLocation(_GraphIndex, item.EventDateTime);
            }

            // A step that would go before ReviewSelectStartDate is dropped, and no redraw happens.
            if (curDate < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                return;

            // The cursor is set and the views are redrawn in the same order as during a drag, then
            // the range shape is redrawn.
            SetCursor(curDate);
            DrawCursorInfo(curDate);
            DrawCursorGraphList(curDate);
            DrawOctaveGraphCursor();
            SelectCursorList();

            DrawSelectRange();

            // 同期表示なら選択範囲変更通知
            if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
            {
                // Synced graphs receive _SelectRangeStart, _SelectRangeEnd and the new cursor
                // date.
                OnGraphSelectRangeChanged(_GraphIndex,
                                                    _SelectRangeStart,
                                                    _SelectRangeEnd,
                                                    true,
                                                    curDate);
            }
        }
        /// <summary>
        /// カーソル＞ボタンのクリック時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void buttonCursorNext_Click(object sender, EventArgs e)
        {
            // The forward step always asks NextCursorLocation for the time after the found item,
            // without the before-or-at test the back button makes.
            AS60ConversionItem item = _AS60Project.CursorLocation(_GraphIndex,
                _VisibleCutDownType, _CursorPos, true);
            if (item == null)
                return;

            DateTime date = _AS60Project.NextCursorLocation(_GraphIndex, item.EventDateTime);

            // A next time beyond ReviewSelectEndDate is dropped, and the cursor stays where it
            // was.
            if (date > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
                return;

            SetCursor(date);
            DrawCursorInfo(date);
            DrawCursorGraphList(date);
            DrawOctaveGraphCursor();
            SelectCursorList();

            DrawSelectRange();
            // 同期表示なら選択範囲変更通知
            if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
            {
                OnGraphSelectRangeChanged(_GraphIndex,
                                                    _SelectRangeStart,
                                                    _SelectRangeEnd,
                                                    true,
                                                    date);
            }
        }

        #endregion // カーソル<ボタンに対するイベントハンドラ

        #region レンジ表示ボタンに対するイベントハンドラ

        /// <summary>
        /// レンジ表示ボタンのクリック時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void buttonRangeUpdate_Click(object sender, EventArgs e)
        {
            // dateTimePickerRangeChange receives both pickers. The notification reads
            // ReviewSelectStartDate and ReviewSelectEndDate only afterwards, so listeners see the
            // range as it stands after that call.
            dateTimePickerRangeChange(this.dateTimePickerRangeStart, this.dateTimePickerRangeEnd);
            // 環境設定の選択範囲変更通知
            if (OnOverviewSelectRangeChanged != null)
            {
                OnOverviewSelectRangeChanged(_GraphIndex,
                                                        _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                                                        _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }

        #endregion // レンジ表示ボタンに対するイベントハンドラ

        #region チェックボックスに対するイベントハンドラ

        /// <summary>
        /// 同期表示チェックボックスの変更後に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void checkBoxSync_CheckedChanged(object sender, EventArgs e)
        {
            // 同期表示オーナーグラフなら 同期をOnにする
            if (_GraphIndex == _AS60Project.SelectGraphIndex)
            {
                // The owner graph (the one at SelectGraphIndex) cannot leave sync mode. Its box is
                // forced back to checked and all its range and cursor controls stay enabled,
                // because it is the graph whose drags other synced graphs follow.
                this.checkBoxSync.Checked = true;

                Steema.TeeChart.Tools.CursorTool tool =
                            (Steema.TeeChart.Tools.CursorTool)this.tChartGraph.Tools[0];

                tool.Active = true;
                this.buttonRangeUpdate.Enabled = true; // レンジ表示ボタンをOnに
                this.comboBoxLength.Enabled = true; // コンボボックスをOnに
                this.buttonSelectStartBack.Enabled = true; // 選択範囲開始ボタンをOnに
                this.buttonSelectStartNext.Enabled = true; // 選択範囲開始ボタンをOnに
                this.buttonSelectEndBack.Enabled = true; // 選択範囲終了ボタンをOnに
                this.buttonSelectEndNext.Enabled = true; // 選択範囲終了ボタンをOnに
                this.buttonSelectRangeUpdate.Enabled = true; // 選択範囲変更ボタン
                this.buttonCursorPrev.Enabled = true; // カーソル移動ボタン
                this.buttonCursorNext.Enabled = true;

                if (OnGraphSyncChanged != null)
                {
                    // OnGraphSyncChanged receives this graph's stored Sync value, which this
                    // branch does not write.
                    OnGraphSyncChanged(_AS60Project[_GraphIndex].Analysis.Sync);
                }
            }
            else
            {
                // A non-owner graph stores the box state as its Sync flag. Every control below is
                // then enabled exactly when Sync is off, so a synced graph cannot drag, step or
                // change its range by itself.
                _AS60Project[_GraphIndex].Analysis.Sync = this.checkBoxSync.Checked;

                Steema.TeeChart.Tools.CursorTool tool =
                            (Steema.TeeChart.Tools.CursorTool)this.tChartGraph.Tools[0];

                // The overview cursor tool is inactive while synced, matching the drag block in
                // tChartGraph_MouseMove.
                tool.Active = !_AS60Project[_GraphIndex].Analysis.Sync;
                this.buttonRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync; // レンジ表示ボタンをOffに
                this.comboBoxLength.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync; // コンボボックスをOffに
                this.buttonSelectStartBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync; // 選択範囲開始ボタンをOffに
                this.buttonSelectStartNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync; // 選択範囲開始ボタンをOffに
                this.buttonSelectEndBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync; // 選択範囲終了ボタンをOffに
                this.buttonSelectEndNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync; // 選択範囲終了ボタンをOffに
                this.buttonSelectRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync; // 選択範囲変更ボタン
                this.buttonCursorPrev.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync; // カーソル移動ボタン
                this.buttonCursorNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync; // カーソル移動ボタン

                // 同期表示になったらビューの選択範囲をコピー
                if (_AS60Project[_GraphIndex].Analysis.Sync)
                {
                    // When sync is turned on, the review span is copied from the owner graph
                    // first.
                    SetRangeDateTime(_AS60Project[_AS60Project.SelectGraphIndex].Analysis.ReviewSelectStartDate,
                            _AS60Project[_AS60Project.SelectGraphIndex].Analysis.ReviewSelectEndDate);

                    if (OnGraphSyncOwnerSelectRange != null)
                    {
                        DateTime dtCursor;
                        // The owner's selection is fetched through the event: _SelectRangeStart
                        // and _SelectRangeEnd are passed by ref, and the cursor date comes back as
                        // out. The result is then shown with the same redraw calls used elsewhere.
                        OnGraphSyncOwnerSelectRange(ref _SelectRangeStart, ref _SelectRangeEnd, out dtCursor);
                        this.SetSelectRange(_SelectRangeStart, _SelectRangeEnd);
                        this.DrawCursorInfo(dtCursor);
                        this.DrawCursorGraphList(dtCursor);
                        this.DrawOctaveGraphCursor();
                    }
                }
            }

            // OnProjectAction fires in both branches, after the sync state and controls have been
            // updated.
            if (OnProjectAction != null)
            {
                OnProjectAction();
            }
        }

        #endregion // チェックボックスに対するイベントハンドラ

        #region パネルに対するイベントハンドラ

        /// <summary>
        /// ユーザー コントロールのサイズ変更時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void GraphVX55RT_Resize(object sender, EventArgs e)
        {
            // The height is split into 18 parts, 10 for the top panel and 8 for the bottom. For
            // example, 540 px gives 30 per part, so 300 and 240. 100 px gives 5.55…, truncated to
            // 55 and 44, which leaves one pixel over.
            double dResize = (double)this.ClientRectangle.Height / 18;
            this.panelTop.Height = (int)(dResize * 10);
            this.panelBottom.Height = (int)(dResize * 8);
        }

        /// <summary>
        /// トップパネルのサイズ変更時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void panelCenterBottm_Resize(object sender, EventArgs e)
        {
            // Half the width is shared by the two cursor panels: 15 % to the plain graph and the
            // rest to the octave graph. For example, 1000 px gives 500, then 75 and 425; 1001 px
            // gives the same, since the integer division drops the odd pixel.
            int width = this.panelCenterBottm.Width / 2;
            this.panelCursorGraph.Width = (int)(width * 0.15);
            this.panelCursorGraphOct.Width = width - this.panelCursorGraph.Width;

            // The calculation panels copy these widths so the two rows line up column for column.
            this.panelCalcGraph.Width = this.panelCursorGraph.Width;
            this.panelCalcGraphOct.Width = this.panelCursorGraphOct.Width;
        }

        #endregion // パネルに対するイベントハンドラ

        #region グラフに対するイベントハンドラ

        /// <summary>
        /// 総合グラフのグラフ描画を済ませた際に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="g">監視情報</param>
        private void tChartGraph_AfterDraw(object sender, Graphics3D g)
        {
            if (this._AS60Project == null || this._NoUpdate)
            {
                return; // プロジェクトなし。
            }

            // ファイル名を表示 
            g.SetTextAlign(StringAlignment.Near);
            // The file name is drawn at (5, 5) on every repaint, after the resource prefix
            // GraphOwner_FileName.
            g.TextOut(5, 5, Resources.GraphOwner_FileName + _AS60Project[_GraphIndex].Data.InformationData.StoreFileName);

            // VX55RTではバンド情報を表示する
            if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
            {
                // In Lp mode the band text is Band_Frequency as stored; the other modes build it
                // in the else branch. Any exception while drawing is swallowed, so that line is
                // simply not drawn.
                try
                {
                    string bandStr = "  Band:" + _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency;
                    g.SetTextAlign(StringAlignment.Near);
                    g.TextOut(40, 25, bandStr);

                    // 単位情報
                    g.SetTextAlign(StringAlignment.Far);
                    // The unit label is AnotherUnit, or "dB" when that is empty. With Far
                    // alignment it is placed against x=30, to the left of the band text that
                    // starts at x=40.
                    string mes2 = _AS60Project[_GraphIndex].Data.InformationData.AnotherUnit;
                    if (mes2 == "")
                        mes2 = "dB";
                    g.TextOut(30, 25, mes2);

                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    // Only a Band_Frequency equal to "Lva" switches the addition type to Lvax; any
                    // other value keeps Lvx.
                    DataAdditionKind addType = DataAdditionKind.Lvx;
                    if ("Lva".Equals(_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency))
                    {
                        addType = DataAdditionKind.Lvax;
                    }

                    // TimeLevelKind is mapped to a DataKind through CommonConst.dictDataDispKind.
                    // A key missing from that dictionary throws, and the catch then leaves both
                    // the band and unit text undrawn.
                    DataKind kind = CommonConst.dictDataDispKind[_AS60Project[_GraphIndex].Analysis.TimeLevelKind];

                    // VibrationToStr2 combines the kind, the addition type and _CursorLN into the
                    // band text.
                    string bandStr = "  Band:" + StringAdapter.VibrationToStr2(kind, addType, _CursorLN);
                    g.SetTextAlign(StringAlignment.Near);
                    g.TextOut(40, 25, bandStr);

                    // 単位情報
                    g.SetTextAlign(StringAlignment.Far);
                    string mes2 = _AS60Project[_GraphIndex].Data.InformationData.AnotherUnit;
                    if (mes2 == "")
                        mes2 = "dB";
                    g.TextOut(30, 25, mes2);

                }
                catch
                {
                }
            }
        }

        #endregion // グラフに対するイベントハンドラ

        #region メニューに対するイベントハンドラ

        /// <summary>
        /// メニュー「演算」開始のために発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void contextMenuStripGraphSelect_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every item of the selection menu needs a selection of non-zero width. When
            // _SelectRangeStart equals _SelectRangeEnd, all seven items open disabled.
            bool bEnable = _SelectRangeStart != _SelectRangeEnd;
            this.toolStripMenuItemCalc.Enabled = bEnable;
            this.toolStripMenuItemZoom.Enabled = bEnable;
            this.toolStripMenuItemEnable.Enabled = bEnable;
            this.toolStripMenuItemDisable.Enabled = bEnable;
            this.toolStripMenuItemCreateMarker.Enabled = bEnable;
            this.toolStripMenuItemDeleteMarker.Enabled = bEnable;
            this.toolStripMenuItemOutput.Enabled = bEnable;
        }

        /// <summary>
        /// メニュー「禁止開始」クリック時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void toolStripMenuItemDisable_Click(object sender, EventArgs e)
        {
            try
            {
                // Enabled also acts as a busy flag: the item is switched off while
                // SelectTimeInvalid runs and back on in finally, so a second click during the run
                // returns here.
                if (!this.toolStripMenuItemDisable.Enabled)
                {
                    return;
                }

                // コマンド実行状態の変更を通知
                if (OnCommandRun != null)
                {
                    // OnCommandRun(true) before the work and OnCommandRun(false) in finally
                    // bracket it, so listeners see the end even when the work throws. The wait
                    // cursor is restored in the same finally.
                    OnCommandRun(true);
                }

                Cursor oldC = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                this.toolStripMenuItemDisable.Enabled = false;
                try
                {
                    SelectTimeInvalid();
                }
                finally
                {
                    // コマンド実行状態の変更を通知
                    if (OnCommandRun != null)
                    {
                        OnCommandRun(false);
                    }
                    Cursor.Current = oldC;

                    this.toolStripMenuItemDisable.Enabled = true;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// メニュー「範囲内許可」クリック時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void toolStripMenuItemEnable_Click(object sender, EventArgs e)
        {
            try
            {
                // The same busy-flag and OnCommandRun bracket as the disable command, wrapped
                // around SelectTimeEnable.
                if (!this.toolStripMenuItemEnable.Enabled)
                {
                    return;
                }
                // コマンド実行状態の変更を通知
                if (OnCommandRun != null)
                {
                    OnCommandRun(true);
                }

                Cursor oldC = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                this.toolStripMenuItemEnable.Enabled = false;
                try
                {
                    SelectTimeEnable();
                }
                finally
                {
                    // コマンド実行状態の変更を通知
                    if (OnCommandRun != null)
                    {
                        OnCommandRun(false);
                    }
                    Cursor.Current = oldC;

                    this.toolStripMenuItemEnable.Enabled = true;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// メニュー「ズーム」クリック時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void toolStripMenuItemZoom_Click(object sender, EventArgs e)
        {
            try
            {
                // The same bracket around SelectTimeZoom; the item stays disabled until the zoom
                // returns or throws.
                if (!this.toolStripMenuItemZoom.Enabled)
                {
                    return;
                }
                // コマンド実行状態の変更を通知
                if (OnCommandRun != null)
                {
                    OnCommandRun(true);
                }

                Cursor oldC = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                this.toolStripMenuItemZoom.Enabled = false;
                try
                {
                    SelectTimeZoom();
                }
                finally
                {
                    // コマンド実行状態の変更を通知
                    if (OnCommandRun != null)
                    {
                        OnCommandRun(false);
                    }
                    Cursor.Current = oldC;

                    this.toolStripMenuItemZoom.Enabled = true;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// メニュー「マーカー生成」クリック時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void toolStripMenuItemCreateMarker_Click(object sender, EventArgs e)
        {
            try
            {
                // The same bracket around SelectTimeCreateUserMarker.
                if (!this.toolStripMenuItemCreateMarker.Enabled)
                {
                    return;
                }
                // コマンド実行状態の変更を通知
                if (OnCommandRun != null)
                {
                    OnCommandRun(true);
                }

                Cursor oldC = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                this.toolStripMenuItemCreateMarker.Enabled = false;
                try
                {
                    SelectTimeCreateUserMarker();
                }
                finally
                {
                    // コマンド実行状態の変更を通知
                    if (OnCommandRun != null)
                    {
                        OnCommandRun(false);
                    }
                    Cursor.Current = oldC;

                    this.toolStripMenuItemCreateMarker.Enabled = true;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// メニュー「マーカー削除」クリック時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void toolStripMenuItemDeleteMarker_Click(object sender, EventArgs e)
        {
            try
            {
                // The same bracket around SelectTimeDeleteUserMarker.
                if (!this.toolStripMenuItemDeleteMarker.Enabled)
                {
                    return;
                }

                // コマンド実行状態の変更を通知
                if (OnCommandRun != null)
                {
                    OnCommandRun(true);
                }

                Cursor oldC = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                this.toolStripMenuItemDeleteMarker.Enabled = false;
                try
                {
                    SelectTimeDeleteUserMarker();
                }
                finally
                {
                    // コマンド実行状態の変更を通知
                    if (OnCommandRun != null)
                    {
                        OnCommandRun(false);
                    }
                    Cursor.Current = oldC;

                    this.toolStripMenuItemDeleteMarker.Enabled = true;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// メニュー「演算」クリック時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void toolStripMenuItemCalc_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.toolStripMenuItemCalc.Enabled)
                {
                    return;
                }

                // In demo mode the calculation is refused with a message before OnCommandRun is
                // raised, so listeners see neither a start nor an end.
                if (HaspInfo.Instance().DemoMode)
                {//HASP不検出の場合
                    MessageBox.Show(Resources.FormMain_HaspDemoCalcMsg, CommonResource.InformationTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // コマンド実行状態の変更を通知
                if (OnCommandRun != null)
                {
                    OnCommandRun(true);
                }

                Cursor oldC = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                this.toolStripMenuItemCalc.Enabled = false;
                try
                {
                    // SelectTimeCalc runs under the same busy-flag and notification bracket as the
                    // other selection commands.
                    SelectTimeCalc();
                }
                finally
                {
                    // コマンド実行状態の変更を通知
                    if (OnCommandRun != null)
                    {
                        OnCommandRun(false);
                    }
                    Cursor.Current = oldC;

                    this.toolStripMenuItemCalc.Enabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// メニュー「コピー」クリック時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void toolStripMenuItemProcCalcCopy_Click(object sender, EventArgs e)
        {
            // DemoMode is read only after Common.HaspCheck() has run; in demo mode the copy is
            // refused with a message and CalcCopy is not called.
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {//HASP不検出の場合
                MessageBox.Show(Resources.FormMain_HaspDemoErrMsg, CommonResource.InformationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            CalcCopy();
        }

        /// <summary>
        /// メニュー「出力」クリック時に発生するイベントをハンドルします。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">監視情報</param>
        private void toolStripMenuItemOutput_Click(object sender, EventArgs e)
        {
            // The same check as the copy command, guarding OutputValue.
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {//HASP不検出の場合
                MessageBox.Show(Resources.FormMain_HaspDemoErrMsg, CommonResource.InformationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            OutputValue();
        }

        #endregion // メニューに対するイベントハンドラ

        #endregion // メソッド
    }
}
