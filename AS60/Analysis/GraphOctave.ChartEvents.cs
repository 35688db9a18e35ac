/*
 * Handles the user-interface events of the octave graph screen, which has three TeeChart panes:
 * the time-history graph (tChartGraph), the cursor graph (tChartCursor) and the calculation graph
 * (tChartCalc). Mouse clicks, buttons, combo boxes and context menus update the shared per-graph
 * analysis settings in _AS60Project[_GraphIndex].Analysis. They then call the redraw helpers in a
 * fixed sequence and raise the screen's events so that the owner window and synchronized graphs
 * can follow. Long-running menu commands are wrapped between OnCommandRun(true) and
 * OnCommandRun(false) with a wait cursor. Chart images are copied to the clipboard both as an
 * Image and as a headerless DIB stream. Two one-shot timers apply cursor positions while a control
 * flag is raised.
 */
using System;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Shape = Steema.TeeChart.Styles.Shape;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Export;
using System.Drawing;
using Drameza.ELVERIX.AS60.Analysis.Properties;
using System.IO;
using System.Runtime.InteropServices;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// オクターブ用グラフ画面
    /// </summary>
    public partial class GraphOctave : GraphBase
    {
        #region カーソルグラフ
        /// <summary>
        /// Handles mouse clicks on the calculation pane. A right click either opens the calculation
        /// context menu or the Y-axis scale dialog, depending on where it lands, and a left click
        /// moves the calculation cursor. Any exception is swallowed.
        /// </summary>
        private void tChartCalc_MouseDown(object sender, MouseEventArgs e)
        {
            // Nothing reacts until a project is loaded and redraw is not suspended by _NoUpdate.
            if (_AS60Project == null || _NoUpdate)
                return;
            double curorPos = tChartCalc.Chart[0].XScreenToValue(e.X);
            try
            {
                //右クリック
                if (e.Button == MouseButtons.Right)
                {
                    //グラフの表示範囲確認
                    double cx = tChartCalc.Chart[0].XScreenToValue(e.X);
                    // The click's X value is compared with the bottom-axis minimum of the cursor
                    // chart. At or beyond that minimum the click counts as inside the plotted
                    // range and opens the context menu; to the left of it, over the axis area, it
                    // opens the Y-scale dialog.
                    if (cx >= tChartCursor.Axes.Bottom.Minimum)
                    {
                        // The calculation context menu is shown only once a calculation has been
                        // run.
                        if (_CalcAlready == false)
                            return;
                        Point pos = new Point();
                        pos.X = e.X;
                        pos.Y = e.Y;
                        // The menu is placed at the click point, converted from chart client
                        // coordinates to screen coordinates.
                        contextMenuStripCalc.Show(tChartCalc.PointToScreen(pos));
                    }
                    else
                    {
                        //Y軸の変更表示
                        FormGraphConfigBasic dlg = new FormGraphConfigBasic();
                        // The dialog receives the same _CalcScale object that is re-applied to the
                        // calculation chart after OK, together with the graph's alternate unit
                        // text.
                        dlg.YScaleItem = _CalcScale;
                        dlg.SetAnotherUnit(_AS60Project[_GraphIndex].Data.InformationData.AnotherUnit);
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            SetOctaveGraphScale(tChartCalc, _CalcScale);
                        }
                        // _MouseDown is cleared after the modal dialog closes, whatever the dialog
                        // result.
                        _MouseDown = false;
                    }
                    return;
                }
                else if (e.Button != MouseButtons.Left)
                    return;

                // Left clicks are ignored until a calculation result exists.
                if (_CalcAlready == false)
                    return;
                CursorTool cursorTool = (CursorTool)tChartCalc.Tools[CursorToolIndex];
                double cur = tChartCalc.Chart[0].XScreenToValue(e.X);
                // _CursorControl is raised only while the cursor tool is moved and snapped here,
                // so code that reads it sees this move as a programmatic one.
                _CursorControl = true;
                cursorTool.XValue = cur;
                // SnapToPoint moves XValue onto the nearest series point, so the value passed on
                // below is the snapped position rather than the raw click position.
                cursorTool.SnapToPoint();
                _CursorControl = false;
                Steema.TeeChart.Tools.CursorChangeEventArgs vargs = new Steema.TeeChart.Tools.CursorChangeEventArgs();
                vargs.XValue = cursorTool.XValue;
                // The change handler is called directly with a new event-args object that carries
                // the snapped X value, so this move produces the same update as a cursor drag.
                DoCursorCalcChangeEventHandler(tChartCalc, vargs);
            }
            catch { }
        }

        /// <summary>
        /// 演算条件エリアの描画
        /// </summary>
        private void tChartCalc_AfterDraw(object sender, Graphics3D g)
        {
            if (_AS60Project == null || _NoUpdate)
                return;

            //演算条件表示
            string info = Resources.GraphOctave_Calc;
            g.SetTextAlign(StringAlignment.Near);
            g.TextOut(40, 5, info);

            //単位表示
            g.SetTextAlign(StringAlignment.Near);
            string unit = "dB";
            g.TextOut(15, 5, unit);
        }

        /// <summary>
        /// Steps the cursor back by one data point and redraws every cursor-dependent view.
        /// </summary>
        private void buttonCursorPrev_Click(object sender, EventArgs e)
        {
            // The final argument is true here; the Cursor Point menu handlers call CursorLocation
            // with false. A null result means there is no item at the cursor, and nothing moves.
            AS60ConversionItem ccItem = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, true);
            if (ccItem == null)
                return;
            DateTime prevDateTime;
            // If the item found lies strictly before the cursor time, that item already is the
            // previous point. Otherwise the project is asked for the point before it. For example,
            // with the cursor at 10:00:05 and the item at 10:00:04, the cursor goes to 10:00:04
            // and PreviousCursorLocation is not called.
            if (ccItem.EventDateTime < _CursorPos)
                prevDateTime = ccItem.EventDateTime;
            else
                prevDateTime = _AS60Project.PreviousCursorLocation(_GraphIndex, ccItem.EventDateTime);
            // The cursor is never moved before the start of the displayed review range.
            if (prevDateTime < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                return;

            // The cursor is set first and every view is then redrawn at the new time, ending with
            // the selection range.
            SetCursor(prevDateTime);
            DrawCursorInfo(prevDateTime);
            DrawCursorGraphList(prevDateTime);
            DrawOctaveGraphCursor();
            SelectCursorList();
            DrawSelectRange();
            // When this graph is synchronized, other graphs are told about the current selection
            // range and the new cursor time. The true flag marks the change as a cursor move,
            // whereas the range-update button passes false.
            if (_AS60Project[_GraphIndex].Analysis.Sync)
            {
                if (OnGraphSelectRangeChanged != null)
                    OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, prevDateTime);
            }
        }

        /// <summary>
        /// Steps the cursor forward by one data point. Unlike the previous button, it always asks
        /// the project for the point after the item found at the cursor.
        /// </summary>
        private void buttonCursorNext_Click(object sender, EventArgs e)
        {
            AS60ConversionItem ccItem = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, true);
            if (ccItem == null)
                return;
            DateTime nextDateTime = _AS60Project.NextCursorLocation(_GraphIndex, ccItem.EventDateTime);

            // The cursor is never moved past the end of the displayed review range.
            if (nextDateTime > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
                return;

            SetCursor(nextDateTime);
            DrawCursorInfo(nextDateTime);
            DrawCursorGraphList(nextDateTime);
            DrawOctaveGraphCursor();
            SelectCursorList();
            DrawSelectRange();
            if (_AS60Project[_GraphIndex].Analysis.Sync)
            {
                if (OnGraphSelectRangeChanged != null)
                    OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, nextDateTime);
            }
        }
        #endregion
        #region 表示範囲

        /// <summary>
        /// Applies the two display-range pickers and then reports the resulting review range to the
        /// overview, so that the master graph follows.
        /// </summary>
        private void buttonRangeUpdate_Click(object sender, EventArgs e)
        {
            dateTimePickerRangeChange(dateTimePickerRangeStart, dateTimePickerRangeEnd);
            //マスタのグラフ情報を変更する。
            if (OnOverviewSelectRangeChanged != null)
                OnOverviewSelectRangeChanged(_GraphIndex, _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate, _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
        }

        /// <summary>
        /// Applies the Sync check box. When a graph is synchronized, its own range, span, selection
        /// and cursor-step controls are disabled, and its range and cursor are taken from the owner
        /// graph.
        /// </summary>
        private void checkBoxSync_CheckedChanged(object sender, EventArgs e)
        {
            //親グラフの場合　常に１
            if (_GraphIndex == _AS60Project.SelectGraphIndex)
            {
                // The owner graph cannot be unsynchronized, so the box is forced back to checked.
                // If the user had unchecked it, this assignment changes the value and raises
                // CheckedChanged once more, which comes back into this branch.
                checkBoxSync.Checked = true;
                //タイマー動作
                CursorTool cursorTool = (CursorTool)tChartGraph.Tools[CursorToolIndex];
                // On the owner graph the time-history cursor tool and all range and cursor
                // controls stay enabled, and only OnGraphSyncChanged is raised with the stored
                // Sync value.
                cursorTool.Active = true;
                buttonRangeUpdate.Enabled = true;
                //スパン
                comboBoxLength.Enabled = true;
                buttonSelectStartBack.Enabled = true;
                buttonSelectStartNext.Enabled = true;
                buttonSelectEndBack.Enabled = true;
                buttonSelectEndNext.Enabled = true;
                buttonSelectRangeUpdate.Enabled = true;
                buttonCursorPrev.Enabled = true;
                buttonCursorNext.Enabled = true;
                if (OnGraphSyncChanged != null)
                    OnGraphSyncChanged(_AS60Project[_GraphIndex].Analysis.Sync);
            }
            else
            {
                //解析情報に設定
                _AS60Project[_GraphIndex].Analysis.Sync = checkBoxSync.Checked;
                //タイマー動作
                CursorTool cursorTool = (CursorTool)tChartGraph.Tools[CursorToolIndex];
                // The cursor tool and each control below are enabled exactly when Sync is false,
                // so a synchronized graph can only follow the owner.
                cursorTool.Active = !_AS60Project[_GraphIndex].Analysis.Sync;
                //表示範囲を操作させない
                buttonRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                //スパン
                comboBoxLength.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectStartBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectStartNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectEndBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectEndNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                //カーソル移動を禁止する
                buttonCursorPrev.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonCursorNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                // Turning Sync on copies the owner graph's review range into this graph and then
                // asks the owner, through OnGraphSyncOwnerSelectRange, for its selection range and
                // cursor time.
                if (_AS60Project[_GraphIndex].Analysis.Sync)
                {
                    //対象ウインドウの場合は親ウインドウに来てもらう
                    SetRangeDateTime(_AS60Project[_AS60Project.SelectGraphIndex].Analysis.ReviewSelectStartDate, _AS60Project[_AS60Project.SelectGraphIndex].Analysis.ReviewSelectEndDate);
                    if (OnGraphSyncOwnerSelectRange != null)
                    {
                        DateTime cursorPos;

                        // The handler writes straight into _SelectRangeStart and _SelectRangeEnd
                        // by ref. SetSelectRange then re-applies them, and the cursor views are
                        // redrawn at the returned time.
                        OnGraphSyncOwnerSelectRange(ref _SelectRangeStart, ref _SelectRangeEnd, out cursorPos);
                        //表示を更新する
                        SetSelectRange(_SelectRangeStart, _SelectRangeEnd);
                        DrawCursorInfo(cursorPos);
                        DrawCursorGraphList(cursorPos);
                        DrawOctaveGraphCursor();
                    }
                }
            }
            // OnProjectAction is raised after every change of the check box, on both branches.
            if (OnProjectAction != null)
                OnProjectAction();
        }
        #endregion
        #region 画面の見かけ
        /// <summary>
        /// Splits the client height in the ratio 10:8 between the top and bottom panels. For a
        /// height of 540, one unit is 30, so the top panel gets 300 and the bottom 240. Because of
        /// the int truncation, a height of 100 gives 55 and 44.
        /// </summary>
        private void GraphOctave_Resize(object sender, EventArgs e)
        {
            double height = this.ClientRectangle.Height / 18.0;
            panelTop.Height = (int)(height * 10.0);
            panelBottom.Height = (int)(height * 8.0);
        }
        #endregion

        #region カーソル・演算領域のグラフの幅

        private void panelCenterBottm_Resize(object sender, EventArgs e)
        {
            // Keeps the cursor graph at half the width of the bottom-centre panel; the rest of
            // that panel is left for the calculation area.
            panelCursorGraph.Width = panelCenterBottm.Width / 2;
        }

        #endregion

        #region Gr添付ペイン
        /// <summary>
        /// Writes the file name and the data-kind line (Main, Sub, Band) with its unit onto the
        /// time-history graph after each redraw. The wording depends on the machine type and the
        /// measurement mode.
        /// </summary>
        private void tChartGraph_AfterDraw(object sender, Graphics3D g)
        {
            if (_AS60Project == null || _NoUpdate)
                return;
            g.SetTextAlign(StringAlignment.Near);
            g.TextOut(5, 5, Resources.GraphOwner_FileName + _AS60Project[_GraphIndex].Data.InformationData.StoreFileName);
            DataKind mainKind, subKind, bandKind;
            // SXA1RT data shows only the Main and Band kinds. Its kinds come from the
            // four-argument GetDataKindIndex, which includes the machine and the time-level kind.
            if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
            {
                try
                {
                    mainKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.AttributeFreq, _AS60Project[_GraphIndex].Data.InformationData.AttributeTime, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
                    bandKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, _AS60Project[_GraphIndex].Data.InformationData.Band_Time, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
                    // The kinds are formatted by DataKindString2 with _CursorLN.
                    string info = "Main:" + StringAdapter.DataKindString2(mainKind, _CursorLN) + "  Band:" + StringAdapter.DataKindString2(bandKind, _CursorLN);
                    g.SetTextAlign(StringAlignment.Near);
                    g.TextOut(40, 25, info);
                    //単位表示
                    g.SetTextAlign(StringAlignment.Far);
                    string unit = _AS60Project[_GraphIndex].Data.InformationData.AnotherUnit;
                    // Only an empty alternate unit falls back to "dB". The unit is drawn with far
                    // alignment at x=30, to the left of the info text, which starts at x=40.
                    if (unit == "")
                        unit = "dB";
                    g.TextOut(30, 25, unit);
                }
                catch { }
            }
            else if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
            {
                try
                {
                    // In Lp measurement mode the two-argument GetDataKindIndex is used, without
                    // the machine or time-level kind, and the kinds are shown by their enum names
                    // through ToString rather than by DataKindString2.
                    mainKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreq, _AS60Project[_GraphIndex].Data.InformationData.AttributeTime);
                    subKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.Sub_Frequency, _AS60Project[_GraphIndex].Data.InformationData.Sub_Time);
                    bandKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, _AS60Project[_GraphIndex].Data.InformationData.Band_Time);
                    string info = "Main:" + mainKind.ToString();
                    // The Sub kind is listed only when the data item marks the Sub addition as
                    // valid.
                    if (_AS60Project[_GraphIndex].Data.InformationData.DataItem.IsValid(DataAdditionKind.Sub))
                    {
                        info = info + "  Sub:" + subKind.ToString();
                    }
                    info = info + "  Band:" + bandKind.ToString();
                    g.SetTextAlign(StringAlignment.Near);
                    g.TextOut(40, 25, info);
                    //単位表示
                    g.SetTextAlign(StringAlignment.Far);
                    string unit = _AS60Project[_GraphIndex].Data.InformationData.AnotherUnit;
                    if (unit == "")
                        unit = "dB";
                    g.TextOut(30, 25, unit);
                }
                catch { }
            }
            else
            {
                // All other machines show Main, the optional Sub, and Band, each formatted by
                // DataKindString2.
                try
                {
                    mainKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.AttributeFreq, _AS60Project[_GraphIndex].Data.InformationData.AttributeTime, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
                    subKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.Sub_Frequency, _AS60Project[_GraphIndex].Data.InformationData.Sub_Time, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
                    bandKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, _AS60Project[_GraphIndex].Data.InformationData.Band_Time, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
                    string info = "Main:" + StringAdapter.DataKindString2(mainKind, _CursorLN);
                    if (_AS60Project[_GraphIndex].Data.InformationData.DataItem.IsValid(DataAdditionKind.Sub))
                    {
                        info = info + "  Sub:" + StringAdapter.DataKindString2(subKind, _CursorLN);
                    }
                    info = info + "  Band:" + StringAdapter.DataKindString2(bandKind, _CursorLN);
                    g.SetTextAlign(StringAlignment.Near);
                    g.TextOut(40, 25, info);
                    //単位表示
                    g.SetTextAlign(StringAlignment.Far);
                    string unit = _AS60Project[_GraphIndex].Data.InformationData.AnotherUnit;
                    if (unit == "")
                        unit = "dB";
                    g.TextOut(30, 25, unit);
                }
                catch { }
            }
        }
        #endregion

        #region 選択範囲コンテキストメニュー
        /// <summary>
        /// Every selection command needs a selection that is not empty. When the start equals the
        /// end, all seven menu items are disabled.
        /// </summary>
        private void contextMenuStripGraphSelect_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool flag = (_SelectRangeStart != _SelectRangeEnd);
            toolStripMenuItemCalc.Enabled = flag;
            toolStripMenuItemZoom.Enabled = flag;
            toolStripMenuItemEnable.Enabled = flag;
            toolStripMenuItemDisable.Enabled = flag;
            toolStripMenuItemCreateMarker.Enabled = flag;
            toolStripMenuItemDeleteMarker.Enabled = flag;
            toolStripMenuItemOutput.Enabled = flag;
        }

        /// <summary>
        /// Marks the selected time range as invalid. The Enabled check stops a second run while one
        /// is in progress, because the item stays disabled until the finally block.
        /// </summary>
        private void toolStripMenuItemDisable_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolStripMenuItemDisable.Enabled == false)
                    return;
                // OnCommandRun(true) before the work and OnCommandRun(false) in finally bracket
                // the command, so listeners are always told it has ended, even after an exception.
                // That exception is then swallowed by the outer catch.
                if (OnCommandRun != null)
                    OnCommandRun(true);
                Cursor cur = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                toolStripMenuItemDisable.Enabled = false;
                try
                {
                    SelectTimeInvalid();
                }
                finally
                {
                    if (OnCommandRun != null)
                        OnCommandRun(false);
                    Cursor.Current = cur;
                    toolStripMenuItemDisable.Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Marks the selected time range as valid again, using the same guard, busy notification
        /// and wait cursor as the disable command.
        /// </summary>
        private void toolStripMenuItemEnable_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolStripMenuItemEnable.Enabled == false)
                    return;
                if (OnCommandRun != null)
                    OnCommandRun(true);
                Cursor cur = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                toolStripMenuItemEnable.Enabled = false;
                try
                {
                    SelectTimeEnable();
                }
                finally
                {
                    if (OnCommandRun != null)
                        OnCommandRun(false);
                    Cursor.Current = cur;
                    toolStripMenuItemEnable.Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Zooms to the selected time range, wrapped in the same busy bracket.
        /// </summary>
        private void toolStripMenuItemZoom_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolStripMenuItemZoom.Enabled == false)
                    return;
                if (OnCommandRun != null)
                    OnCommandRun(true);
                Cursor cur = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                toolStripMenuItemZoom.Enabled = false;
                try
                {
                    SelectTimeZoom();
                }
                finally
                {
                    if (OnCommandRun != null)
                        OnCommandRun(false);
                    Cursor.Current = cur;
                    toolStripMenuItemZoom.Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Creates a user marker over the selected time range.
        /// </summary>
        private void toolStripMenuItemCreateMarker_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolStripMenuItemCreateMarker.Enabled == false)
                    return;
                if (OnCommandRun != null)
                    OnCommandRun(true);
                Cursor cur = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                toolStripMenuItemCreateMarker.Enabled = false;
                try
                {
                    SelectTimeCreateUserMarker();
                }
                finally
                {
                    if (OnCommandRun != null)
                        OnCommandRun(false);
                    Cursor.Current = cur;
                    toolStripMenuItemCreateMarker.Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Deletes the user markers in the selected time range.
        /// </summary>
        private void toolStripMenuItemDeleteMarker_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolStripMenuItemDeleteMarker.Enabled == false)
                    return;
                if (OnCommandRun != null)
                    OnCommandRun(true);
                Cursor cur = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                toolStripMenuItemDeleteMarker.Enabled = false;
                try
                {
                    SelectTimeDeleteUserMarker();
                }
                finally
                {
                    if (OnCommandRun != null)
                        OnCommandRun(false);
                    Cursor.Current = cur;
                    toolStripMenuItemDeleteMarker.Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs the calculation over the selected range. In demo mode it only shows a message and
        /// returns before any busy notification is raised.
        /// </summary>
        private void toolStripMenuItemCalc_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolStripMenuItemCalc.Enabled == false)
                    return;
                if (HaspInfo.Instance().DemoMode)
                {
                    MessageBox.Show(Resources.FormMain_HaspDemoCalcMsg
                        , CommonResource.InformationTitle
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Asterisk);
                    return;
                }
                if (OnCommandRun != null)
                    OnCommandRun(true);
                Cursor cur = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                toolStripMenuItemCalc.Enabled = false;
                try
                {
                    SelectTimeCalc();
                }
                finally
                {
                    if (OnCommandRun != null)
                        OnCommandRun(false);
                    Cursor.Current = cur;
                    toolStripMenuItemCalc.Enabled = true;
                }
            }
            catch { }
        }
        #endregion

        #region 演算領域コンテキストメニュー
        /// <summary>
        /// Copies the calculation values. HaspCheck runs first, and in demo mode the copy is
        /// refused with a message.
        /// </summary>
        private void toolStripMenuItemProcCalcCopy_Click(object sender, EventArgs e)
        {
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Resources.FormMain_HaspDemoErrMsg
                    , CommonResource.InformationTitle
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Asterisk);
                return;
            }
            CalcCopy();
        }
        /// <summary>
        /// Outputs the calculation values, with the same check and demo-mode refusal as the copy
        /// command.
        /// </summary>
        private void toolStripMenuItemOutput_Click(object sender, EventArgs e)
        {
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Resources.FormMain_HaspDemoErrMsg
                    , CommonResource.InformationTitle
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Asterisk);
                return;
            }
            OutputValue();
        }
        #endregion

        #region グラフ画面をコピーする

        /// <summary>
        /// Copies the time-history chart to the clipboard. The menu item's Tag of "0" means the
        /// calculation-range shape is hidden for the capture and shown again afterwards.
        /// </summary>
        private void toolStripMenuItemGraphCapture_Click(object sender, EventArgs e)
        {
            Shape selectPoint = (Shape)tChartGraph.Chart.Series[AnalysisConstRT.GraphCalcRange];
            string ts = (string)((ToolStripMenuItem)sender).Tag;

            if (ts == "0")
            {
                selectPoint.Visible = false;
            }

            // The bitmap export is sized to the control, so the image matches what is on screen.
            ImageExportFormat exp = (ImageExportFormat)tChartGraph.Export.Image.Bitmap;
            exp.Width = tChartGraph.Width;
            exp.Height = tChartGraph.Height;

            MemoryStream ms = new MemoryStream();
            BITMAPFILEHEADER bmfh = new BITMAPFILEHEADER();
            // The chart is saved as a BMP file into memory, which starts with a BITMAPFILEHEADER.
            exp.Save(ms);

            // An Image is decoded from the same stream for the Bitmap clipboard format.
            Image img = Image.FromStream(ms);
            MemoryStream ms2 = new MemoryStream();
            byte[] b = ms.GetBuffer();        //BITMAPFILEHEADERを除いて格納

            // The DIB clipboard format carries no file header. So the stream is copied starting
            // after the marshaled size of BITMAPFILEHEADER, and ms.Length rather than the buffer
            // length limits the count, because GetBuffer can return unused capacity at the end.
            ms2.Write(b, Marshal.SizeOf(bmfh), (int)ms.Length - Marshal.SizeOf(bmfh));

            DataObject dt = new DataObject();
            dt.SetData(DataFormats.Bitmap, img);
            dt.SetData(DataFormats.Dib, ms2);
            // Passing true asks Windows to keep the data on the clipboard after the application
            // exits.
            Clipboard.SetDataObject(dt, true);

            // The range shape is restored only when it was hidden above.
            if (ts == "0")
            {
                selectPoint.Visible = true;
            }
        }

        /// <summary>
        /// Copies the cursor chart to the clipboard in both Bitmap and headerless DIB form, in the
        /// same way as the time-history capture but without hiding any series.
        /// </summary>
        private void toolStripMenuItemGraphCaptureCursor_Click(object sender, EventArgs e)
        {
            ImageExportFormat exp = (ImageExportFormat)tChartCursor.Export.Image.Bitmap;
            exp.Width = tChartCursor.Width;
            exp.Height = tChartCursor.Height;

            MemoryStream ms = new MemoryStream();
            BITMAPFILEHEADER bmfh = new BITMAPFILEHEADER();
            exp.Save(ms);

            Image img = Image.FromStream(ms);
            MemoryStream ms2 = new MemoryStream();
            byte[] b = ms.GetBuffer();        //BITMAPFILEHEADERを除いて格納

            ms2.Write(b, Marshal.SizeOf(bmfh), (int)ms.Length - Marshal.SizeOf(bmfh));

            DataObject dt = new DataObject();
            dt.SetData(DataFormats.Bitmap, img);
            dt.SetData(DataFormats.Dib, ms2);
            Clipboard.SetDataObject(dt, true);
        }
        #endregion

        #region 演算領域のコピー

        /// <summary>
        /// Copies the calculation chart to the clipboard in both Bitmap and headerless DIB form.
        /// </summary>
        private void toolStripMenuItemGraphCaptureCalc_Click(object sender, EventArgs e)
        {
            ImageExportFormat exp = (ImageExportFormat)tChartCalc.Export.Image.Bitmap;
            exp.Width = tChartCalc.Width;
            exp.Height = tChartCalc.Height;

            MemoryStream ms = new MemoryStream();
            BITMAPFILEHEADER bmfh = new BITMAPFILEHEADER();
            exp.Save(ms);

            Image img = Image.FromStream(ms);
            MemoryStream ms2 = new MemoryStream();
            byte[] b = ms.GetBuffer();        //BITMAPFILEHEADERを除いて格納

            ms2.Write(b, Marshal.SizeOf(bmfh), (int)ms.Length - Marshal.SizeOf(bmfh));

            DataObject dt = new DataObject();
            dt.SetData(DataFormats.Bitmap, img);
            dt.SetData(DataFormats.Dib, ms2);
            Clipboard.SetDataObject(dt, true);
        }
        #endregion

        #region RangeMaster制御
        /// <summary>
        /// Applies the selection pickers as the new selection range and, when a non-empty selection
        /// results, opens the selection command menu under the button.
        /// </summary>
        private void buttonSelectRangeUpdate_Click(object sender, EventArgs e)
        {

            DateTime selStart = dateTimePickerSelectStart.Value;
            DateTime selEnd = dateTimePickerSelectEnd.Value;
            // The pickers may be in either order, so they are swapped when the start is later than
            // the end.
            if (selStart > selEnd)
            {
                DateTime dt = selStart;
                selStart = selEnd;
                selEnd = dt;
            }
            // The selection is then clamped to the review range. For example, a pick of 10:05 to
            // 10:00 with a review range of 10:01 to 10:30 becomes 10:01 to 10:05.
            if (selStart < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
            {
                selStart = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            }
            if (selEnd > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
            {
                selEnd = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
            }
            //新しい範囲でアナライズする
            SetSelectRange(selStart, selEnd);

            // Synchronized graphs receive the new range with the flag false and the range end as
            // the cursor time.
            if (_AS60Project[_GraphIndex].Analysis.Sync)
            {
                if (OnGraphSelectRangeChanged != null)
                    OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, false, _SelectRangeEnd);
            }
            Shape shape = (Shape)tChartGraph.Chart.Series[(int)GraphSeriesIndex.Mark];

            // The menu opens only when the Mark series holds exactly two points with different X
            // values, that is, a selection with a real width.
            if (shape.XValues.Count != 2)
                return;
            if (shape.XValues[0] == shape.XValues[1])
                return;
            Point pos = new Point();
            pos.X = buttonSelectRangeUpdate.Left;
            pos.Y = buttonSelectRangeUpdate.Top + buttonSelectRangeUpdate.Height;
            // The menu is placed at the button's bottom-left corner, converted through
            // tChartGraph.
            contextMenuStripGraphSelect.Show(tChartGraph.PointToScreen(pos));
        }
        #endregion

        #region SetCursorPos
        /// <summary>
        /// Opens the menu for sending the current cursor position to cursor point 1 or 2, placed
        /// below the button.
        /// </summary>
        private void buttonCursorPointCursur_Click(object sender, EventArgs e)
        {
            Point pos = new Point();
            pos.X = buttonCursorPointCursur.Left;
            pos.Y = buttonCursorPointCursur.Top + buttonCursorPointCursur.Height;
            contextMenuStripCursorPointCursor.Show(panelCursorBottom.PointToScreen(pos));
        }

        /// <summary>
        /// Sends the cursor time to slot 0 (point 1). DateTime.MinValue is passed as the end time
        /// because a cursor is a single instant, and the item comes from CursorLocation with false.
        /// </summary>
        private void toolStripMenuItemCursorPoint1Cursor_Click(object sender, EventArgs e)
        {
            if (_OnSetCursorPoint != null)
            {
                AS60ConversionItem ccItem = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
                _OnSetCursorPoint(_GraphIndex, 0, _CursorPos, DateTime.MinValue, ccItem);
            }
        }

        /// <summary>
        /// The same as point 1 but targets slot 1 (point 2).
        /// </summary>
        private void toolStripMenuItemCursorPoint2Cursor_Click(object sender, EventArgs e)
        {
            if (_OnSetCursorPoint != null)
            {
                AS60ConversionItem ccItem = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
                _OnSetCursorPoint(_GraphIndex, 1, _CursorPos, DateTime.MinValue, ccItem);
            }
        }
        /// <summary>
        /// Copies the cursor values after the HASP and demo-mode check.
        /// </summary>
        private void buttonCursorCopy_Click(object sender, EventArgs e)
        {
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Resources.FormMain_HaspDemoErrMsg
                    , CommonResource.InformationTitle
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Asterisk);
                return;
            }
            CursorCopy();
        }

        #endregion

        #region SetCalcPos

        /// <summary>
        /// Opens the menu for sending the calculation range to point 1 or 2.
        /// </summary>
        private void buttonCursorPointCalc_Click(object sender, EventArgs e)
        {
            Point pos = new Point();
            pos.X = buttonCursorPointCalc.Left;
            pos.Y = buttonCursorPointCalc.Top + buttonCursorPointCalc.Height;
            contextMenuStripCursorPointCalc.Show(panelCalcBottom.PointToScreen(pos));
        }

        /// <summary>
        /// Sends the statistics selection start and end times and the first statistics item to slot
        /// 0.
        /// </summary>
        private void toolStripMenuItemCursorPoint1Calc_Click(object sender, EventArgs e)
        {
            if (_OnSetCursorPoint != null)
            {
                _OnSetCursorPoint(_GraphIndex, 0, _AnalysisiStatisticsData.SelectStartDate, _AnalysisiStatisticsData.SelectEndDate, _AnalysisiStatisticsData[0]);
            }
        }

        /// <summary>
        /// The same as point 1 of the calculation range but targets slot 1.
        /// </summary>
        private void toolStripMenuItemCursorPoint2Calc_Click(object sender, EventArgs e)
        {
            if (_OnSetCursorPoint != null)
            {
                _OnSetCursorPoint(_GraphIndex, 1, _AnalysisiStatisticsData.SelectStartDate, _AnalysisiStatisticsData.SelectEndDate, _AnalysisiStatisticsData[0]);
            }
        }
        #endregion

        #region setting _TimeLevelKind
        /// <summary>
        /// 時間補正の計算方法が変更になったことを通知
        /// </summary>
        private void comboBoxTLCalc_SelectedIndexChanged(object sender, EventArgs e)
        {
            //解析情報に設定
            _AS60Project[_GraphIndex].Analysis.TimeLevelKind = (DataDisplayKind)comboBoxTLCalc.SelectedIndex;
            //タイムヒストリの描画
            SelectGraphProc().DrawGraph(tChartGraph, _AS60Project, _GraphIndex, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
            //選択状態の再描画
            SelectGraphSeries();
            // The cursor info is redrawn at the unchanged cursor time so that its values use the
            // new time-level kind.
            DrawCursorInfo(_CursorPos);
        }

        /// <summary>
        /// Stores the octave cursor calculation kind, taken by index as above, and redraws the
        /// cursor list and the octave cursor graph at the current cursor time.
        /// </summary>
        private void comboBoxCursorCalc_SelectedIndexChanged(object sender, EventArgs e)
        {
            //解析情報の再設定
            _AS60Project[_GraphIndex].Analysis.OctaveCursorKind = (DataDisplayKind)comboBoxCursorCalc.SelectedIndex;
            //カーソルの再描画
            DrawCursorGraphList(_CursorPos);
            DrawOctaveGraphCursor();
            SelectCursorList();
        }

        /// <summary>
        /// Stores the octave calculation kind, taken by index as above, and recalculates the
        /// calculation area through DrawCalcInfo.
        /// </summary>
        private void comboBoxCalcCalc_SelectedIndexChanged(object sender, EventArgs e)
        {
            //解析情報の再設定
            _AS60Project[_GraphIndex].Analysis.OctaveCalculationKind = (DataDisplayKind)comboBoxCalcCalc.SelectedIndex;
            //演算の再設定
            DrawCalcInfo();
        }
        #endregion
        #region （つまみ操作抑止用）タイマー動作フラグ設定
        /// <summary>
        /// One-shot timer: it is disabled first so that the cursor is applied once per start.
        /// _CursorControl is raised only while SetGraphCursor runs.
        /// </summary>
        private void timerCursor_Tick(object sender, EventArgs e)
        {
            timerCursor.Enabled = false;
            _CursorControl = true;
            SetGraphCursor();
            _CursorControl = false;
        }

        /// <summary>
        /// The same one-shot pattern for the calculation cursor, using its own flag,
        /// _CursorControlCalc.
        /// </summary>
        private void timerCalc_Tick(object sender, EventArgs e)
        {
            timerCalc.Enabled = false;
            _CursorControlCalc = true;
            SetGraphCursorCalc();
            _CursorControlCalc = false;
        }
        #endregion

    }
}
