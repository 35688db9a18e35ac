/*
 * Handles mouse, button, resize and menu events for one analysis view built from several TeeChart
 * controls: the trend chart tChartGraph, the cursor pair tChartCursor/tChartCursorOct and the calc
 * pair tChartCalc/tChartCalcOct. Mouse handlers turn pixel positions into axis values, move each
 * chart's first CursorTool, snap it to a data point, and pass the snapped value to the matching
 * Do...ChangeEventHandler. State such as _AS60Project, _GraphIndex, _NoUpdate, _MouseDown,
 * _DragState, _CursorControl and the selection range fields is shared across the handlers, and
 * almost every handler returns early while the project is null or _NoUpdate is set. In sync mode,
 * range and cursor changes are passed on through OnGraphSelectRangeChanged. Menu commands share
 * one pattern: re-check Enabled, raise OnCommandRun(true), show the wait cursor, disable the item,
 * run the work, then restore all of this in a finally block.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using Res = Drameza.ELVERIX.AS60.Analysis.Properties.Resources;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class GraphVX57RT : GraphBase
    {
        /// <summary>
        /// 閲覧グラフドラッグ時のマウス移動処理を実行します。
        /// </summary>
        private void tChartGraph_MouseMove(object sender, MouseEventArgs e)
        {
            // マウス位置を求める
            double x = tChartGraph.Chart[0].XScreenToValue(e.X);
            // x is an OLE Automation date value on the bottom axis and y is in left-axis units;
            // both are compared against the review window and the axis limits below.
            double y = tChartGraph.Chart[0].YScreenToValue(e.Y);

            // Only the drag branch moves this cursor line; hovering leaves it alone.
            CursorTool cursor = (CursorTool)this.tChartGraph.Tools[0]; // カーソルライン
            DateTime dt;
            try {

                // プロジェクト(AS-60)が未生成または作成中なら何もしない
                if (_AS60Project == null || _NoUpdate)
                {
                    // Returning here means nothing below indexes _AS60Project while it is missing
                    // or still being built.
                    return;
                }

                // マウスを押していない場合
                if (!_MouseDown)
                {
                    // マーカー・再生マークを見つける
                    if (tChartGraph.Series.Count < AnalysisConstVX57RT.GraphSelectRange)
                    {
                        // The selection shape is read from series index GraphSelectRange, so hover
                        // handling is skipped until that many series exist, which avoids an
                        // out-of-range series index.
                        return;
                    }
                    // This cast assumes the series at GraphSelectRange is a Shape; the outer catch
                    // swallows the exception if it is not.
                    Steema.TeeChart.Styles.Shape seriesShape = (Steema.TeeChart.Styles.Shape)tChartGraph.Series[AnalysisConstVX57RT.GraphSelectRange];

                    // 範囲外なら終了
                    if ((x < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate()) ||
                        (x > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate.ToOADate()))
                    {
                        // Outside the reviewed time span, the cursor is restored to the shape
                        // saved in tChartGraph_MouseEnter.
                        this.tChartGraph.Cursor = _Cursor;
                        return;
                    }

                    // Y軸が最大値〜最小値の範囲の外なら終了
                    if ((y < this.tChartGraph.Axes.Left.Minimum) ||
                        (y > this.tChartGraph.Axes.Left.Maximum))
                    {
                        // The same restore happens when the pointer is above or below the left
                        // axis limits.
                        this.tChartGraph.Cursor = _Cursor;
                        return;
                    }

                    // カーソル形状の設定
                    GraphSelectType type = CheckSelectType(seriesShape, e);
                    // Only the Left and Right edge results switch to VSplit; any other result
                    // leaves the current cursor shape as it is.
                    switch (type)
                    {
                        case GraphSelectType.Left:
                        case GraphSelectType.Right:
                            this.tChartGraph.Cursor = Cursors.VSplit;
                            break;
                    }

                    // 終了
                    return;
                }

                // 左ボタンを押していない場合
                if (e.Button != MouseButtons.Left)
                {
                    // Dragging is only handled with the left button held; other buttons are
                    // ignored while _MouseDown is set.
                    return;
                }

                // 同期かつ、自プロジェクトが選択プロジェクトでない場合は後始末なし終了
                if (_AS60Project[_GraphIndex].Analysis.Sync && _GraphIndex != _AS60Project.SelectGraphIndex)
                {
                    // When sync is on, only the graph whose index equals SelectGraphIndex reacts
                    // to a drag; the other synced graphs return here without changing anything.
                    return;
                }

                // 以下、左ボタンで、自プロジェクトが選択プロジェクトの時だけ処理
                if (_MouseDown)
                {
                    // _MouseDown is always true at this point, because the not-pressed case has
                    // already returned above.
                    try {
                        // The raw pixel is converted again here, using the same conversion as x
                        // above, and then turned into a DateTime.
                        dt = DateTime.FromOADate(tChartGraph.Chart[0].XScreenToValue(e.X));
                        //OLE自動化で値がおかしくなってしまう対応
                        if (dt < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate) {
                            dt = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
                        }
                        if (dt > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate) {
                            dt = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
                        }
                        // The cursor line is set to the clamped time, not to the raw pointer
                        // value.
                        cursor.XValue = dt.ToOADate();
                    
                        // Only the Left drag state moves the start edge; Right or any other value
                        // moves the end edge.
                        if (_DragState == GraphSelectType.Left)
                        {
                            _SelectRangeStart = dt;
                        }
                        else
                        {
                            _SelectRangeEnd = dt;
                        }

                        // 最新の状態で再描画
                        DrawSelectRange();
                        // Redraw order during a drag: the selection band first, then cursor info
                        // and cursor graphs at dt, then the octave cursor and cursor list, and
                        // finally a Refresh.
                        DrawCursorInfo( dt );
                        DrawCursorGraphList( dt );

                        // 振動レベル演算 表示

                        // 振動演算カーソル
                        DrawOctaveGraphCursor();

                        // オクターブバンド分析
                        SelectCursorList();


                        // Forces this control to repaint right away, so the new range and cursor
                        // appear during the drag rather than after it.
                        this.Refresh();

                        #region 対象データベースの選択位置情報を更新する２

                        // 同期で値を持つ場合
                        if (_AS60Project[_GraphIndex].Analysis.Sync)
                        {
                            if (this.OnGraphSelectRangeChanged != null)
                            {
                                // Passes the new range together with the cursor time dt; the true
                                // flag marks that this graph is the source, as its inline comment
                                // says.
                                this.OnGraphSelectRangeChanged(
                                    _GraphIndex,
                                    _SelectRangeStart,
                                    _SelectRangeEnd,
                                    true, // 当該グラフは変更しない
                                    dt);
                            }
                        }


                        #endregion
                    } catch {} // ウィンドウを閉じたときにやられてしまったので、対応
                }
            } catch {}
        }
        /// <summary>
        /// Saves the chart's cursor on entry so that MouseMove and MouseLeave can restore it after
        /// a VSplit hover.
        /// </summary>
        private void tChartGraph_MouseEnter(object sender, EventArgs e)
        {
            _Cursor = this.tChartGraph.Cursor;
        }
        /// <summary>マウスがグラフから外に行ったらカーソルを戻す</summary>
        private void tChartGraph_MouseLeave(object sender, EventArgs e)
        {
            // Undoes any VSplit shape left over from hovering over a selection edge.
            this.tChartGraph.Cursor = _Cursor;
        }
        /// <summary>
        /// カーソルのマウスダウン処理を実行します。
        /// </summary>
        private void tChartCursor_MouseDown(object sender, MouseEventArgs e)
        {
            // プロジェクト(AS-60)が未生成または作成中なら何もしない
            if (_AS60Project == null || _NoUpdate)
            {
                // Guard clause shared by all chart handlers: nothing runs without a project or
                // during an update.
                return;
            }

            // The cursor chart's first tool is used as its CursorTool.
            CursorTool cursorTool = (CursorTool)this.tChartCursor.Tools[0];

            double mouseValueX = this.tChartCursor.Chart[0].XScreenToValue(e.X);
            try {
                // A right click does one of two things depending on where it lands: inside the
                // plot it opens the context menu, and to the left of the bottom axis minimum it
                // opens the Y-scale dialog.
                if (e.Button == MouseButtons.Right) {
                    double clickPosX = this.tChartCursor.Chart[0].XScreenToValue(e.X);
                    // An X value below the bottom axis minimum means the click fell left of the
                    // plotted area, for example over the vertical axis labels.
                    if (clickPosX >= this.tChartCursor.Axes.Bottom.Minimum) {
                        Point ms = new Point();
                        ms.X = e.X;
                        ms.Y = e.Y;

                        // PointToScreen converts the control-relative click point into screen
                        // coordinates, which ContextMenuStrip.Show expects here.
                        this.contextMenuStripCursor.Show( this.tChartCursor.PointToScreen(ms) );
                    } else {
                        FormGraphConfigBasic dlg = new FormGraphConfigBasic();
                        // The dialog is given _CursorScale; on OK that same scale object is
                        // applied to both tChartCursor and tChartCursorOct, so the two charts keep
                        // one Y scale.
                        dlg.YScaleItem = _CursorScale;
                        // The alternate unit from the data information is passed to the dialog for
                        // unit display.
                        dlg.SetAnotherUnit(_AS60Project[_GraphIndex].Data.InformationData.AnotherUnit);	// 他単位の設定
                        if( dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK ) {
                            this.SetOctaveGraphScale( this.tChartCursor, _CursorScale );
                            this.SetOctaveGraphScale( this.tChartCursorOct, _CursorScale );
                        }
                        // _MouseDown is cleared after the dialog closes, whatever its result, so
                        // no drag state outlives the modal dialog.
                        _MouseDown = false;
                    }
                } else if (e.Button == MouseButtons.Left) {
                    double cursorX = this.tChartCursor.Chart[0].XScreenToValue(e.X);
                    // _CursorControl is set to true only around this programmatic move of the
                    // cursor and cleared right after SnapToPoint.
                    _CursorControl = true;
                    cursorTool.XValue = cursorX;
                    // SnapToPoint moves the cursor onto a series point, so the X passed on below
                    // is a data point's X rather than the raw mouse value.
                    cursorTool.SnapToPoint();
                    _CursorControl = false;

                    // カーソルの移動処理
                    Steema.TeeChart.Tools.CursorChangeEventArgs cursorChangeEventArgs = new Steema.TeeChart.Tools.CursorChangeEventArgs();
                    // The event args are built by hand so that a click takes the same path,
                    // DoCursorChangeEventHandler, as a normal cursor change.
                    cursorChangeEventArgs.XValue = cursorTool.XValue;
                    this.DoCursorChangeEventHandler(this.tChartCursor, cursorChangeEventArgs);
                }
            } catch {} // グラフの位置が画面外で値が取得できない時あり
        }
        /// <summary>
        /// カーソルのマウス移動処理を実行します。
        /// </summary>
        private void tChartCursor_MouseMove(object sender, MouseEventArgs e)
        {
            // プロジェクト(AS-60)が未生成または作成中なら何もしない
            if (_AS60Project == null || _NoUpdate)
            {
                // Same guard as the other chart handlers.
                return;
            }
            // 左ボタンを押していない場合は終了
            if (e.Button != MouseButtons.Left)
            {
                // Only left-button drags move the cursor; plain hovering does nothing on this
                // chart.
                return;
            }
            CursorTool cursorTool = (CursorTool)this.tChartCursor.Tools[0];
    
            try {
                // Each move event repeats the left-click path of tChartCursor_MouseDown: convert,
                // snap, then hand off to DoCursorChangeEventHandler.
                double cursorX = this.tChartCursor.Chart[0].XScreenToValue(e.X);
                _CursorControl = true;
                cursorTool.XValue = cursorX;
                cursorTool.SnapToPoint();
                _CursorControl = false;
    
                // カーソルの移動処理
                CursorChangeEventArgs changeEventArgs = new CursorChangeEventArgs();
                changeEventArgs.XValue = cursorTool.XValue;
                this.DoCursorChangeEventHandler(this.tChartCursor, changeEventArgs);

            } catch {} // グラフの位置が画面外で値が取得できない時あり
        }
        /// <summary>
        /// Two-axis counterpart of tChartCursor_MouseDown: it sets both X and Y on the cursor,
        /// routes to DoCursorOctChangeEventHandler, and defers the very first left click to
        /// timerCursor.
        /// </summary>
        private void tChartCursorOct_MouseDown(object sender, MouseEventArgs e)
        {
            // プロジェクト(AS-60)が未生成または作成中なら何もしない
            if (_AS60Project == null || _NoUpdate) {
                return;
            }

            CursorTool cursorTool = (CursorTool)this.tChartCursorOct.Tools[0];
            try {
                if (e.Button == MouseButtons.Right) {
                    double clickPosX = this.tChartCursorOct.Chart[0].XScreenToValue(e.X);
                    if (clickPosX >= this.tChartCursorOct.Axes.Bottom.Minimum) {
                        Point ms = new Point();
                        ms.X = e.X;
                        ms.Y = e.Y;
                        this.contextMenuStripCursor.Show( this.tChartCursorOct.PointToScreen(ms) );
                    } else {
                        // Unlike tChartCursor, a right click left of the axis opens no scale
                        // dialog here; it only clears _MouseDown.
                        _MouseDown = false;
                    }
                } else if (e.Button == MouseButtons.Left) {
                    double cursorX = this.tChartCursorOct.Chart[0].XScreenToValue(e.X);
                    // Y is also converted, because this cursor is placed by both coordinates
                    // before snapping.
                    double cursorY = this.tChartCursorOct.Chart[0].YScreenToValue(e.Y);
                    _CursorControl = true;
                    cursorTool.XValue = cursorX;
                    cursorTool.YValue = cursorY;
                    cursorTool.SnapToPoint();
                    _CursorControl = false;

                    //マウスイベントを初めて引数を送る時、グラフサイズの調整が出来た。
                    if (_FirstCursorOct) {
                        _FirstCursorOct = false;
                        this._cursorOctMouseEventArg = e;
                        this.timerCursor.Enabled = true;
                    } else {
                        // カーソルの移動処理
                        Steema.TeeChart.Tools.CursorChangeEventArgs changeEventArgs = new Steema.TeeChart.Tools.CursorChangeEventArgs();
                        changeEventArgs.XValue = cursorTool.XValue;
                        changeEventArgs.YValue = cursorTool.YValue;
                        this.DoCursorOctChangeEventHandler(this.tChartCursorOct, changeEventArgs);                
                    }
                }
            } catch { }
        }
        /// <summary>
        /// カーソルのマウス移動処理を実行します。
        /// </summary>
        private void tChartCursorOct_MouseMove(object sender, MouseEventArgs e)
        {
            // プロジェクト(AS-60)が未生成または作成中なら何もしない
            if (_AS60Project == null || _NoUpdate)
            {
                return;
            }
            // 左ボタンを押していない場合は終了
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Drag version of the octave cursor click; it has no first-click deferral, so every
            // move event calls the handler directly.
            CursorTool cursorTool = (CursorTool)this.tChartCursorOct.Tools[0];
            try {
                // マウス位置を求める
                double cursorX = this.tChartCursorOct.Chart[0].XScreenToValue(e.X);
                // Both coordinates are converted from the same pointer event before they are
                // assigned.
                double cursorY = this.tChartCursorOct.Chart[0].YScreenToValue(e.Y);
    
                _CursorControl = true;
                cursorTool.XValue = cursorX;
                cursorTool.YValue = cursorY;
                cursorTool.SnapToPoint();
                _CursorControl = false;
    
                // カーソルの移動処理
                Steema.TeeChart.Tools.CursorChangeEventArgs changeEventArgs = new Steema.TeeChart.Tools.CursorChangeEventArgs();
                changeEventArgs.XValue = cursorTool.XValue;
                changeEventArgs.YValue = cursorTool.YValue;
                this.DoCursorOctChangeEventHandler(this.tChartCursorOct, changeEventArgs);

            } catch { }
        }
        /// <summary>
        /// トレンドグラフに関する情報を描画します。
        /// </summary>
        private void tChartCursor_AfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {
            // プロジェクト(AS-60)が未生成または作成中なら何もしない
            if (_AS60Project == null || _NoUpdate)
            {
                // Same guard, so the label is not drawn before a project exists.
                return;
            }
            // Bandの表示
            g.SetTextAlign(StringAlignment.Near);

            // After each repaint, the fixed unit label "dB" is drawn near-aligned at pixel (15,
            // 22) of the cursor chart.
            string text = "dB";
            g.TextOut(15, 22, text);
        }
        /// <summary>
        /// Mirrors tChartCursor_MouseDown for the calc chart, but the context menu and cursor moves
        /// are allowed only once _CalcAlready is true; the scale dialog is always available.
        /// </summary>
        private void tChartCalc_MouseDown(object sender, MouseEventArgs e)
        {
            // プロジェクト(AS-60)が未生成または作成中なら何もしない
            if (_AS60Project == null || _NoUpdate)
            {
                return;
            }

            CursorTool cursorTool = (CursorTool)this.tChartCalc.Tools[0];

            double mouseValueX = this.tChartCalc.Chart[0].XScreenToValue(e.X);
            try {
                if (e.Button == MouseButtons.Right) {
                    double clickPosX = this.tChartCalc.Chart[0].XScreenToValue(e.X);
                    if (clickPosX >= this.tChartCalc.Axes.Bottom.Minimum) {
                        // Before any calculation has run, a right click inside the plot shows no
                        // menu.
                        if (_CalcAlready == false) {
                            return;
                        }
                        Point ms = new Point();
                        ms.X = e.X;
                        ms.Y = e.Y;
                        this.contextMenuStripCalc.Show( this.tChartCalc.PointToScreen(ms) );
                    } else {
                        // On OK, _CalcScale is applied to both tChartCalc and tChartCalcOct, the
                        // same way the cursor pair shares _CursorScale.
                        FormGraphConfigBasic dlg = new FormGraphConfigBasic();
                        dlg.YScaleItem = _CalcScale;
                        dlg.SetAnotherUnit(_AS60Project[_GraphIndex].Data.InformationData.AnotherUnit);	// 他単位の設定
                        if( dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK ) {
                            this.SetOctaveGraphScale( this.tChartCalc, _CalcScale );
                            this.SetOctaveGraphScale( this.tChartCalcOct, _CalcScale );
                        }
                        // As in the cursor chart, _MouseDown is cleared after the modal dialog
                        // closes.
                        _MouseDown = false;
                    }
                } else if (e.Button == MouseButtons.Left) {
                    // Left clicks cannot move the calc cursor until a calculation exists.
                    if (_CalcAlready == false) {
                        return;
                    }
                    // The rest of this path matches the cursor chart: snap, then
                    // DoCursorCalcChangeEventHandler.
                    double cursorX = this.tChartCalc.Chart[0].XScreenToValue(e.X);
                    _CursorControl = true;
                    cursorTool.XValue = cursorX;
                    cursorTool.SnapToPoint();
                    _CursorControl = false;

                    // カーソルの移動処理
                    Steema.TeeChart.Tools.CursorChangeEventArgs changeEventArgs = new Steema.TeeChart.Tools.CursorChangeEventArgs();
                    changeEventArgs.XValue = cursorTool.XValue;
                    this.DoCursorCalcChangeEventHandler(this.tChartCalc, changeEventArgs);
                }
            } catch {} // グラフの位置が画面外で値が取得できない時あり
        }
        /// <summary>
        /// Left-drag handler for the calc chart; it does nothing until _CalcAlready is set.
        /// </summary>
        private void tChartCalc_MouseMove(object sender, MouseEventArgs e)
        {
            // プロジェクト(AS-60)が未生成または作成中なら何もしない
            if (_AS60Project == null || _NoUpdate)
            {
                return;
            }
            // 左ボタンを押していない場合は終了
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            try {
                // This check sits inside the try block, so the button and project guards run
                // first.
                if (_CalcAlready == false) {
                    return;
                }
                CursorTool cursorTool = (CursorTool)this.tChartCalc.Tools[0];

                double cursorX = this.tChartCalc.Chart[0].XScreenToValue(e.X);
                _CursorControl = true;
                cursorTool.XValue = cursorX;
                cursorTool.SnapToPoint();
                _CursorControl = false;

                // カーソルの移動処理
                CursorChangeEventArgs changeEventArgs = new CursorChangeEventArgs();
                changeEventArgs.XValue = cursorTool.XValue;
                // Every move event passes the snapped X on, so the handler runs once per mouse
                // move while dragging.
                this.DoCursorCalcChangeEventHandler(this.tChartCalc, changeEventArgs);
            } catch {} // グラフの位置が画面外で値が取得できない時あり
        }
        /// <summary>
        /// Calc counterpart of tChartCursorOct_MouseDown, with its own first-click flag
        /// _FirstCursorCalcOct and its own timer timerCalc.
        /// </summary>
        private void tChartCalcOct_MouseDown(object sender, MouseEventArgs e)
        {
            // プロジェクト(AS-60)が未生成または作成中なら何もしない
            if (_AS60Project == null || _NoUpdate) {
                return;
            }

            CursorTool cursorTool = (CursorTool)this.tChartCalcOct.Tools[0];
            try {
                if (e.Button == MouseButtons.Right) {
                    double clickPosX = this.tChartCalcOct.Chart[0].XScreenToValue(e.X);
                    if (clickPosX >= this.tChartCalcOct.Axes.Bottom.Minimum) {
                        Point ms = new Point();
                        ms.X = e.X;
                        ms.Y = e.Y;
                        this.contextMenuStripCalc.Show( this.tChartCalcOct.PointToScreen(ms) );
                    } else {
                        // A right click left of the axis only clears _MouseDown; the scale dialog
                        // is opened from tChartCalc.
                        _MouseDown = false;
                    }
                } else if (e.Button == MouseButtons.Left) {
                    // Left clicks are ignored until a calculation has run.
                    if (_CalcAlready == false) {
                        return;
                    }
                    double cursorX = this.tChartCalcOct.Chart[0].XScreenToValue(e.X);
                    double cursorY = this.tChartCalcOct.Chart[0].YScreenToValue(e.Y);
                    _CursorControl = true;
                    cursorTool.XValue = cursorX;
                    cursorTool.YValue = cursorY;
                    cursorTool.SnapToPoint();
                    _CursorControl = false;

                    //マウスイベントを初めて引数を送る時、グラフサイズの調整が出来た。
                    if (_FirstCursorCalcOct) {
                        _FirstCursorCalcOct = false;
                        this._calcOctMouseEventArg = e;
                        this.timerCalc.Enabled = true;
                    }
                    else {
                        // カーソルの移動処理
                        Steema.TeeChart.Tools.CursorChangeEventArgs changeEventArgs = new Steema.TeeChart.Tools.CursorChangeEventArgs();
                        changeEventArgs.XValue = cursorTool.XValue;
                        changeEventArgs.YValue = cursorTool.YValue;
                        this.DoCursorCalcOctChangeEventHandler(this.tChartCalcOct, changeEventArgs);
                    }
                }
            } catch { }
        }
        /// <summary>
        /// Drag handler for the calc octave chart; X and Y are snapped and handed to
        /// DoCursorCalcOctChangeEventHandler on every move.
        /// </summary>
        private void tChartCalcOct_MouseMove(object sender, MouseEventArgs e)
        {
            // プロジェクト(AS-60)が未生成または作成中なら何もしない
            if (_AS60Project == null || _NoUpdate)
            {
                return;
            }
            // 左ボタンを押していない場合は終了
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            CursorTool cursorTool = (CursorTool)this.tChartCalcOct.Tools[0];
            try {
                // Returns inside the try block when no calculation exists, so no cursor tool is
                // moved.
                if (_CalcAlready == false) {
                    return;
                }
                // マウス位置を求める
                double cursorX = this.tChartCalcOct.Chart[0].XScreenToValue(e.X);
                double cursorY = this.tChartCalcOct.Chart[0].YScreenToValue(e.Y);

                _CursorControl = true;
                cursorTool.XValue = cursorX;
                cursorTool.YValue = cursorY;
                cursorTool.SnapToPoint();
                _CursorControl = false;

                // カーソルの移動処理
                Steema.TeeChart.Tools.CursorChangeEventArgs changeEventArgs = new Steema.TeeChart.Tools.CursorChangeEventArgs();
                changeEventArgs.XValue = cursorTool.XValue;
                changeEventArgs.YValue = cursorTool.YValue;
                this.DoCursorCalcOctChangeEventHandler(this.tChartCalcOct, changeEventArgs);

            } catch { }
        }
        /// <summary>
        /// 演算グラフ上に、必要な情報を表示します。
        /// </summary>
        private void tChartCalc_AfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {
            // プロジェクト(AS-60)が未生成または作成中なら何もしない
            if (_AS60Project == null || _NoUpdate)
            {
                // Same guard as tChartCursor_AfterDraw.
                return;
            }
            // Bandの表示
            g.SetTextAlign(StringAlignment.Near);

            // The same fixed "dB" label at pixel (15, 22) as on the cursor chart.
            string text = "dB";
            g.TextOut(15, 22, text);
        }

        /// <summary>
        /// Steps the cursor back. If the item CursorLocation found is already earlier than
        /// _CursorPos, the cursor moves to that item; otherwise PreviousCursorLocation is asked for
        /// the point before it. For example, if the cursor sits a few seconds after the found
        /// item's time, the cursor jumps back to that item.
        /// </summary>
        private void buttonCursorPrev_Click(object sender, System.EventArgs e)
        {
            // 前の位置（同期の場合）
            AS60ConversionItem useAs60 = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, true);
            // With no located item, nothing moves and no redraw or sync happens.
            if (useAs60 == null) {
                return;
            }
            DateTime newTim;
            if (useAs60.EventDateTime < _CursorPos) {
                newTim = useAs60.EventDateTime;
            } else {
                newTim = _AS60Project.PreviousCursorLocation(_GraphIndex, useAs60.EventDateTime);
            }
            // The cursor is never moved before the start of the review window; the click is then
            // simply ignored.
            if (newTim < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate) {
                return;
            }
            // Unlike the drag path, the cursor here is set through SetCursor, and the selection
            // band is redrawn last, after the cursor views.
            this.SetCursor(newTim);

            // 最新の状態で再描画
            DrawCursorInfo( newTim );
            DrawCursorGraphList( newTim );

            // 振動レベル演算 表示

            DrawOctaveGraphCursor();

            // オクターガバンド分析
            SelectCursorList();

            // 表示範囲読み出し
            DrawSelectRange();

            #region 対象データベースの選択位置情報を更新する


            // 同期で値を持つ場合
            if (_AS60Project[_GraphIndex].Analysis.Sync)
            {
                // Synced graphs receive the unchanged selection range together with the new cursor
                // time.
                if (this.OnGraphSelectRangeChanged != null)
                {
                    this.OnGraphSelectRangeChanged(
                        _GraphIndex,
                        _SelectRangeStart,
                        _SelectRangeEnd,
                        true, // 当該グラフは変更しない
                        newTim);
                }
            }

            #endregion
        }
        /// <summary>
        /// カーソルを次に移動します。
        /// </summary>
        private void buttonCursorNext_Click(object sender, EventArgs e)
        {
            // 次の位置（同期の場合）
            AS60ConversionItem useAs60 = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, true);
            if (useAs60 == null) {
                return;
            }
            DateTime newTim = _AS60Project.NextCursorLocation(_GraphIndex, useAs60.EventDateTime);
            // A target past the end of the review window cancels the step, so no redraw or sync
            // happens.
            if (newTim > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate) {
                return;
            }
            // The redraw and sync steps below match buttonCursorPrev_Click.
            this.SetCursor(newTim);

            // 最新の状態で再描画
            DrawCursorInfo( newTim );
            DrawCursorGraphList( newTim );

            // 振動レベル演算 表示

            DrawOctaveGraphCursor();

            // オクターガバンド分析
            SelectCursorList();

            // 表示範囲読み出し
            DrawSelectRange();

            #region 対象データベースの選択位置情報を更新する


            // 同期で値を持つ場合
            if (_AS60Project[_GraphIndex].Analysis.Sync)
            {
                if (this.OnGraphSelectRangeChanged != null)
                {
                    this.OnGraphSelectRangeChanged(
                        _GraphIndex,
                        _SelectRangeStart,
                        _SelectRangeEnd,
                        true, // 当該グラフは変更しない
                        newTim);
                }
            }

            #endregion
        }
        private void buttonRangeUpdate_Click(object sender, System.EventArgs e)
        {

            // Applies the two date pickers to the review range before the event below reads it
            // back from the project.
            dateTimePickerRangeChange(dateTimePickerRangeStart, dateTimePickerRangeEnd);

            #region 対象データベースの選択位置情報を更新する


            // Raised whether or not sync is on, with the review dates now stored in the project
            // rather than the picker values.
            if (this.OnOverviewSelectRangeChanged != null)
            {
                this.OnOverviewSelectRangeChanged(
                    _GraphIndex,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
            }

            #endregion

        }
        /// <summary>
        /// 同期の設定を行います。
        /// </summary>
        private void checkBoxSync_CheckedChanged(object sender, System.EventArgs e)
        {
            // プロジェクトの同次データを更新
            if (_GraphIndex == _AS60Project.SelectGraphIndex)
            {
                // 選択側は同期解除出来ない
                checkBoxSync.Checked = true;
                // カーソルは常にアクティブにする
                CursorTool cursorTool = (CursorTool)this.tChartGraph.Tools[0];
                // The selected graph always keeps an active cursor and all range and cursor
                // controls enabled. If the user had just unchecked the box, the assignment above
                // sets it back to true, which raises CheckedChanged once more and runs this branch
                // again.
                cursorTool.Active = true;
                buttonRangeUpdate.Enabled = true;
                comboBoxLength.Enabled = true;
                buttonSelectStartBack.Enabled = true;
                buttonSelectStartNext.Enabled = true;
                buttonSelectEndBack.Enabled = true;
                buttonSelectEndNext.Enabled = true;
                buttonSelectRangeUpdate.Enabled = true;
                buttonCursorPrev.Enabled = true;
                buttonCursorNext.Enabled = true;
                if (this.OnGraphSyncChanged != null)
                {
                    // Reports the current Sync value, which this branch does not change.
                    this.OnGraphSyncChanged(_AS60Project[_GraphIndex].Analysis.Sync);
                }

            }
            else
            {
                // その他プロジェクトは自プロジェクトでチェック
                _AS60Project[_GraphIndex].Analysis.Sync = checkBoxSync.Checked;
                // For the other graphs, the checkbox value is stored as Sync, and a synced graph
                // has its cursor tool and nine range and cursor controls disabled. For example,
                // ticking the box makes Sync true, so cursorTool.Active and every Enabled below
                // become false.
                CursorTool cursorTool = (CursorTool)this.tChartGraph.Tools[0];
                cursorTool.Active = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                comboBoxLength.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectStartBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectStartNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectEndBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectEndNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonCursorPrev.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonCursorNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;

                // 同期になった場合
                if (_AS60Project[_GraphIndex].Analysis.Sync)
                {
                    // 選択位置表示更新
                    SetRangeDateTime(
                        _AS60Project[_AS60Project.SelectGraphIndex].Analysis.ReviewSelectStartDate,
                        _AS60Project[_AS60Project.SelectGraphIndex].Analysis.ReviewSelectEndDate);

                    // 自グラフを同期の場合の、選択範囲取得（プロジェクト）
                    if (this.OnGraphSyncOwnerSelectRange != null)
                    {
                        DateTime cursorStart;
                        // Fetches the owner graph's selection range into _SelectRangeStart and
                        // _SelectRangeEnd by ref, and its cursor time into cursorStart, before the
                        // range is redrawn.
                        this.OnGraphSyncOwnerSelectRange(ref _SelectRangeStart, ref _SelectRangeEnd, out cursorStart);
                        this.SetSelectRange(_SelectRangeStart, _SelectRangeEnd);

                        // カーソル移動を手動で行う
                        DrawCursorInfo(cursorStart);
                        DrawCursorGraphList(cursorStart);
                        DrawOctaveGraphCursor();
                    }
                }
            }
            // Raised in both branches after any sync change.
            if (this.OnProjectAction != null)
            {
                this.OnProjectAction();
            }
        }
        private void GraphVX57RT_Resize(object sender, System.EventArgs e)
        {
            // The client height is split into 18 parts, 10 for the top panel and 8 for the bottom.
            // For example, 540 px gives 30 per part, so 300 and 240. The int casts truncate, so
            // 545 px gives 302 and 242, and 1 px is lost.
            double partHeight = (this.ClientRectangle.Height) / 18.0;
            panelTop.Height = (int)(partHeight * 10);
            panelBottom.Height = (int)(partHeight * 8);
        }
        private void panelCenterBottm_Resize(object sender, System.EventArgs e)
        {
            // Each chart pair gets half the width, with 15% of that half for the cursor chart and
            // the rest for the octave chart. For example, 1000 px gives 500, so 75 and 425; the
            // calc pair copies the same widths.
            int panelWidth = panelCenterBottm.Width / 2;
            panelCursorGraph.Width = (int)(panelWidth * 0.15);
            panelCursorGraphOct.Width = panelWidth - panelCursorGraph.Width;
            panelCalcGraph.Width = panelCursorGraph.Width;
            panelCalcGraphOct.Width = panelCursorGraphOct.Width;
        }
        /// <summary>
        /// トレンドグラフに関する情報を描画します。
        /// </summary>
        private void tChartGraph_AfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {
            // プロジェクト(AS-60)が未生成または作成中なら何もしない
            if (_AS60Project == null || _NoUpdate)
            {
                // Same guard as the other draw handlers.
                return;
            }
            // ファイル名の表示
            g.SetTextAlign(StringAlignment.Near);
            // Draws the resource prefix followed by the stored file name at the top-left corner
            // (5, 5) of the trend chart.
            g.TextOut(5, 5, Res.GraphOwner_FileName + _AS60Project[_GraphIndex].Data.InformationData.StoreFileName);

            // データ内容の表示
            if( _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp ) {
                try {
                    string text = "  Band:"  + _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency;
                    g.SetTextAlign(StringAlignment.Near);
                    g.TextOut(40, 25, text);

                    g.SetTextAlign(StringAlignment.Far);
                    string anotherUnit = _AS60Project[_GraphIndex].Data.InformationData.AnotherUnit;	// 他単位
                    // An empty alternate unit falls back to the label "dB".
                    if( anotherUnit == "" ) {
                        anotherUnit = "dB";
                    }
                    g.TextOut(30, 25, anotherUnit);        
                } catch { }
            } else {
                try {
                    DataAdditionKind additionKind = DataAdditionKind.Lvx;
                    // Band_Frequency "Lva" selects Lvax; any other value keeps Lvx.
                    if (_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency == "Lva") {
                        additionKind = DataAdditionKind.Lvax;
                    }
                    // If TimeLevelKind has no entry in dictDataDispKind, the lookup throws
                    // KeyNotFoundException, the catch swallows it, and the band and unit text are
                    // skipped for this paint.
                    DataKind dataDispKind = CommonConst.dictDataDispKind[_AS60Project[_GraphIndex].Analysis.TimeLevelKind];
                    string text = "  Band:"  + StringAdapter.VibrationToStr2( dataDispKind, additionKind, _CursorLN );
                    g.SetTextAlign(StringAlignment.Near);
                    g.TextOut(40, 25, text);

                    g.SetTextAlign(StringAlignment.Far);
                    string anotherUnit = _AS60Project[_GraphIndex].Data.InformationData.AnotherUnit;	// 他単位
                    if( anotherUnit == "" ) {
                        anotherUnit = "dB";
                    }
                    g.TextOut(30, 25, anotherUnit);
                } catch { }
            }

        }
        private void contextMenuStripGraphSelect_Opening(object sender, CancelEventArgs e)
        {
            // マーカ指定の有効／無効の切り替えを行います。
            bool enabled = (_SelectRangeStart != _SelectRangeEnd);
            toolStripMenuItemCalc.Enabled = enabled;
            toolStripMenuItemZoom.Enabled = enabled;
            toolStripMenuItemEnable.Enabled = enabled;
            toolStripMenuItemDisable.Enabled = enabled;
            toolStripMenuItemCreateMarker.Enabled = enabled;
            toolStripMenuItemDeleteMarker.Enabled = enabled;
            toolStripMenuItemOutput.Enabled = enabled;
        }
        /// <summary>
        /// 選択したファイル名の演算データを無効にします。
        /// </summary>
        private void toolStripMenuItemDisable_Click(object sender, EventArgs e)
        {
            try {
                // 使用可能かどうか
                if (this.toolStripMenuItemDisable.Enabled == false) {
                    return;
                }
                // コマンド動作中状態へ
                if (this.OnCommandRun != null) {
                    this.OnCommandRun( true );
                }
                // ボタンを操作禁止に
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                // The item stays disabled until the finally block re-enables it.
                this.toolStripMenuItemDisable.Enabled = false;

                try {
                    // 無効化処理
                    SelectTimeInvalid();
                }
                finally {
                    // コマンド動作中状態を解除
                    if (OnCommandRun != null) {
                        this.OnCommandRun( false );
                    }
                    // ボタンを操作許可に戻す
                    Cursor.Current = oldCursor;
                    this.toolStripMenuItemDisable.Enabled = true;
                }
            } catch { }
        }
        /// <summary>
        /// 選択したファイル名の演算データを有効にします。
        /// </summary>
        private void toolStripMenuItemEnable_Click(object sender, EventArgs e)
        {
            try {
                // 使用可能かどうか
                if (this.toolStripMenuItemEnable.Enabled == false) {
                    return;
                }
                // コマンド動作中状態へ
                if (OnCommandRun != null) {
                    this.OnCommandRun( true );
                }

                // ボタンを操作禁止に
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemEnable.Enabled = false;

                try {
                    // 有効化処理
                    SelectTimeEnable();
                }
                finally {
                    // コマンド動作中状態を解除
                    if (OnCommandRun != null) {
                        this.OnCommandRun( false );
                    }

                    // ボタンを操作許可に戻す
                    Cursor.Current = oldCursor;
                    this.toolStripMenuItemEnable.Enabled = true;
                }
            } catch { }
        }
        /// <summary>
        /// 選択したファイル名の演算データを拡大処理を行います。
        /// 閲覧時間、後解析（演算時間）を変更します。
        /// </summary>
        private void toolStripMenuItemZoom_Click(object sender, EventArgs e)
        {
            try {
                // 使用可能かどうか
                if (this.toolStripMenuItemZoom.Enabled == false) {
                    return;
                }
                // コマンド動作中状態へ
                if (this.OnCommandRun != null) {
                    this.OnCommandRun( true );
                }
                // ボタンを操作禁止に
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemZoom.Enabled = false;

                try {
                    // 拡大処理
                    SelectTimeZoom();
                }
                finally {
                    // コマンド動作中状態を解除
                    if (this.OnCommandRun != null) {
                        this.OnCommandRun( false );
                    }
                    // ボタンを操作許可に戻す
                    Cursor.Current = oldCursor;
                    this.toolStripMenuItemZoom.Enabled = true;
                }
            } catch { }
        }
        private void toolStripMenuItemCreateMarker_Click(object sender, EventArgs e)
        {
            try {
                // 使用可能かどうか
                if (this.toolStripMenuItemCreateMarker.Enabled == false) {
                    return;
                }
                // コマンド動作中状態へ
                if (this.OnCommandRun != null) {
                    this.OnCommandRun( true );
                }
                // ボタンを操作禁止に
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemCreateMarker.Enabled = false;

                try {
                    SelectTimeCreateUserMarker();
                }
                finally {
                    // コマンド動作中状態を解除
                    if (this.OnCommandRun != null) {
                        this.OnCommandRun( false );
                    }
                    // ボタンを操作許可に戻す
                    Cursor.Current = oldCursor;
                    this.toolStripMenuItemCreateMarker.Enabled = true;
                }
            } catch { }
        }
        /// <summary>
        /// ユーザーマーカの削除を行います。
        /// </summary>
        private void toolStripMenuItemDeleteMarker_Click(object sender, EventArgs e)
        {
            try {
                // 使用可能かどうか
                if (this.toolStripMenuItemDeleteMarker.Enabled == false) {
                    return;
                }
                // コマンド動作中状態へ
                if (this.OnCommandRun != null) {
                    this.OnCommandRun( true );
                }
                // ボタンを操作禁止に
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemDeleteMarker.Enabled = false;

                try {
                    SelectTimeDeleteUserMarker();
                }
                finally {
                    // コマンド動作中状態を解除
                    if (this.OnCommandRun != null) {
                        this.OnCommandRun( false );
                    }
                    // ボタンを操作許可に戻す
                    Cursor.Current = oldCursor;
                    this.toolStripMenuItemDeleteMarker.Enabled = true;
                }
            } catch { }
        }
        private void toolStripMenuItemCalc_Click(object sender, EventArgs e)
        {
            try {
                // 使用可能かどうか
                if (this.toolStripMenuItemCalc.Enabled == false) {
                    return;
                }
                //選択したグラフの演算実行はHASPDEMOでは無効
                if (HaspInfo.Instance().DemoMode) {
                    MessageBox.Show(Res.FormMain_HaspDemoCalcMsg, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // コマンド動作中状態へ
                if (OnCommandRun != null) {
                    this.OnCommandRun( true );
                }

                // ボタンを操作禁止に
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemCalc.Enabled = false;

                // The command state and the menu item are restored in finally whether
                // SelectTimeCalc completes or throws.
                try {
                    // 演算処理を開始する。
                    SelectTimeCalc();
                }
                finally {
                    // コマンド動作中状態を解除
                    if (OnCommandRun != null) {
                        this.OnCommandRun( false );
                    }

                    // ボタンを操作許可に戻す
                    Cursor.Current = oldCursor;
                    this.toolStripMenuItemCalc.Enabled = true;
                }
            } catch { }
        }
        /// <summary>
        /// 選択したグラフの演算データを、別画面にコピーします。
        /// </summary>
        private void toolStripMenuItemProcCalcCopy_Click(object sender, EventArgs e)
        {
            // Common.HaspCheck runs before DemoMode is read; in DemoMode a message is shown and
            // CalcCopy is not called.
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode) {
                MessageBox.Show(Res.FormMain_HaspDemoErrMsg, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            CalcCopy();
        }
        /// <summary>
        /// 選択したグラフの情報をファイルへ出力実行を行います。
        /// </summary>
        private void toolStripMenuItemOutput_Click(object sender, EventArgs e)
        {
            // Same check as the copy command: HaspCheck first, then a message and no OutputValue
            // call in DemoMode.
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode) {
                MessageBox.Show(Res.FormMain_HaspDemoErrMsg, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            OutputValue();
        }
    }
}
