/*
 * Handles mouse, drawing, button, menu and resize events for the RT graph view. The view shows a
 * main chart (tChartGraph), a cursor chart (tChartCursor) and a calculation chart (tChartCalc) for
 * the project entry at _GraphIndex. A click on either lower chart opens a context menu, opens a
 * Y-scale dialog, or moves that chart's cursor tool and raises a cursor-change event. The
 * prev/next buttons step the cursor through the project's cursor locations inside the review
 * range, redraw the dependent views and, when Sync is on, notify listeners through
 * OnGraphSelectRangeChanged. The MouseDown and AfterDraw handlers return early while _AS60Project
 * is null or _NoUpdate is set, and the menu handlers wrap the selection commands in busy-state
 * bookkeeping.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Export;
using Steema.TeeChart.Tools;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// RT測定グラフ
    /// </summary>
    public partial class GraphNX43RT : GraphBase
    {
        #region EventHandler

        /// <summary>
        /// マウス移動時のハンドラ（グラフの外に出たら通常のポインタに戻す）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tChartGraph_MouseLeave(object sender, EventArgs e)
        {
            // Puts back the pointer held in _Cursor once the mouse leaves the main chart.
            this.tChartGraph.Cursor = _Cursor;
        }

        #endregion

        #region カーソルグラフイベントハンドラ

        /// <summary>
        /// カーソルグラフマウスダウンハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tChartCursor_MouseDown(object sender, MouseEventArgs e)
        {
            // Both guards run before anything else, so no click is handled while there is no
            // project or while updates are suspended through _NoUpdate.
            if (this._AS60Project == null)
                return;
            if (_NoUpdate)
                return;

            //カーソルツールが無効なのでグラフから秒数を取ることにする。
            CursorTool tool = (CursorTool)this.tChartCursor.Tools[0];

            // グラフ内の位置
            int x = e.X;
            // e.X and e.Y are chart client coordinates; y is used only to place the context menu.
            int y = e.Y;
            tChartCursor.Chart[0].XScreenToValue(x);

            // Any exception from the conversion, the dialog or the cursor tool is swallowed, so a
            // failing click ends silently without an error message.
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    //カーソルの右クリック
                    double seconds = tChartCursor.Chart[0].XScreenToValue(x);
                    // A click value at or above the bottom axis minimum lies inside the plotted
                    // range and opens the context menu. A smaller value, such as a click left of
                    // the plot area, opens the scale dialog instead.
                    if (seconds >= this.tChartCursor.Axes.Bottom.Minimum)
                    {
                        //コンテキストメニュー
                        System.Drawing.Point contextpoint = new System.Drawing.Point();
                        contextpoint.X = x;
                        contextpoint.Y = y;
                        // PointToScreen turns the client click point into the screen coordinates
                        // that ContextMenuStrip.Show(Point) expects.
                        this.contextMenuStripCursor.Show(tChartCursor.PointToScreen(contextpoint));
                    }
                    else
                    {
                        //数値範囲指定
                        FormGraphConfigBasic form = new FormGraphConfigBasic();
                        // _CursorScale is handed to the dialog and then passed to
                        // SetOctaveGraphScale on OK, so the rescale works from that same field.
                        form.YScaleItem = this._CursorScale;
                        form.SetAnotherUnit(_AS60Project[_GraphIndex].Data.InformationData.AnotherUnit);
                        if (form.ShowDialog() == DialogResult.OK)
                            SetOctaveGraphScale(tChartCursor, _CursorScale);

                        // _MouseDown is cleared whatever the dialog result, but only on this
                        // dialog path; the context-menu path and left clicks leave it as it is.
                        _MouseDown = false;
                    }
                    // Right clicks end here, so a right click never moves the cursor.
                    return;
                }
                //クリックしたポイントにカーソルを移動
                if (e.Button == MouseButtons.Left)
                {
                    // The click x is turned into a bottom-axis value and handed to the cursor
                    // tool.
                    double seconds = tChartCursor.Chart[0].XScreenToValue(x);
                    // _CursorControl is true only around the XValue assignment and SnapToPoint,
                    // which marks these cursor moves as made from code while they happen.
                    _CursorControl = true;
                    tool.XValue = seconds;
                    // SnapToPoint moves the cursor onto a series point, so the value read back
                    // below can differ from the clicked value.
                    tool.SnapToPoint();
                    _CursorControl = false;
                    CursorChangeEventArgs a = new CursorChangeEventArgs();
                    // Listeners receive the snapped XValue rather than the raw click value, so the
                    // reported position matches an actual data point.
                    a.XValue = tool.XValue;
                    DoCursorChangeEventHandler(tChartCursor, a);
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// カーソルグラフデータ表示後のハンドラ
        /// タイトルと単位を表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="g"></param>
        private void tChartCursor_AfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {
            if (this._AS60Project == null)
                return;
            if (_NoUpdate)
                return;

            // The title text comes from the resources, so it follows the UI language.
            string footer = Properties.Resources.FormCursorPoint_Cursor;
            // Alignment is set before each TextOut because the graphics object keeps the last
            // alignment set on it.
            g.SetTextAlign(StringAlignment.Near);
            // The title is drawn at x=40 and "dB" at x=15, both 5 pixels from the top, which
            // places the unit label to the left of the title.
            g.TextOut(40, 5, footer);

            g.SetTextAlign(StringAlignment.Near);
            string leftfooter = "dB";
            g.TextOut(15, 5, leftfooter);
        }

        #endregion

        #region データ計算グラフイベントハンドラ

        /// <summary>
        /// データ計算グラフマウスダウンハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tChartCalc_MouseDown(object sender, MouseEventArgs e)
        {
            // As in the cursor chart, both guards run before any mouse handling.
            if (this._AS60Project == null)
                return;
            if (_NoUpdate)
                return;

            // Only x is read here; the context menu below takes e.X and e.Y directly.
            int x = e.X;
            tChartCalc.Chart[0].XScreenToValue(x);

            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    //カーソルの右クリック
                    double seconds = tChartCalc.Chart[0].XScreenToValue(x);
                    if (seconds >= this.tChartCursor.Axes.Bottom.Minimum)
                    {
                        // Until a calculation exists (_CalcAlready false), a right click inside
                        // the plot does nothing, while the scale dialog in the else branch is
                        // still offered.
                        if (!_CalcAlready)
                            return;
                        //コンテキストメニュー
                        System.Drawing.Point contextpoint = new System.Drawing.Point();
                        contextpoint.X = e.X;
                        contextpoint.Y = e.Y;
                        this.contextMenuStripCalc.Show(tChartCalc.PointToScreen(contextpoint));
                    }
                    else
                    {
                        //数値範囲指定
                        FormGraphConfigBasic form = new FormGraphConfigBasic();
                        // This is the same dialog flow as the cursor chart, but it works on
                        // _CalcScale and rescales tChartCalc.
                        form.YScaleItem = this._CalcScale;
                        form.SetAnotherUnit(_AS60Project[_GraphIndex].Data.InformationData.AnotherUnit);
                        if (form.ShowDialog() == DialogResult.OK)
                            SetOctaveGraphScale(tChartCalc, _CalcScale);

                        _MouseDown = false;
                    }

                    return;
                }
                //クリックしたポイントにカーソルを移動
                if (e.Button == MouseButtons.Left)
                {
                    // Left clicks are ignored until a calculation exists, so this chart's cursor
                    // tool is not moved by clicks before then.
                    if (!_CalcAlready)
                        return;
                    // Unlike the cursor chart, the tool is fetched inside the try, so a failure
                    // here is swallowed too.
                    CursorTool tool = (CursorTool)this.tChartCalc.Tools[0];
                    double seconds = tChartCalc.Chart[0].XScreenToValue(x);
                    _CursorControl = true;
                    tool.XValue = seconds;
                    tool.SnapToPoint();
                    _CursorControl = false;
                    CursorChangeEventArgs a = new CursorChangeEventArgs();
                    a.XValue = tool.XValue;
                    // This raises the calculation-chart event instead of
                    // DoCursorChangeEventHandler, so moves on this chart are reported separately
                    // from cursor-chart moves.
                    DoCursorCalcChangeEventHandler(tChartCalc, a);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// データ計算グラフデータ表示後のハンドラ
        /// タイトルと単位を表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="g"></param>
        private void tChartCalc_AfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {
            if (this._AS60Project == null)
                return;
            if (_NoUpdate)
                return;

            // The layout is the same as the cursor chart title, using the calculation title text.
            string footer = Properties.Resources.GraphOctave_Calc;
            g.SetTextAlign(StringAlignment.Near);
            g.TextOut(40, 5, footer);

            g.SetTextAlign(StringAlignment.Near);
            string leftfooter = "dB";
            g.TextOut(15, 5, leftfooter);
        }

        #endregion

        #region コントロールイベントハンドラ


        /// <summary>
        /// カーソル移動（左）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCursorPrev_Click(object sender, EventArgs e)
        {
            DateTime nextCursor;
            // CursorLocation looks up the project's cursor item for _CursorPos using
            // _VisibleCutDownType. Null means there is nothing to step from, and the click is
            // ignored.
            AS60ConversionItem nowCursor = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, true);
            if (nowCursor == null)
                return;
            // If the found item lies before the current position, that item itself is the previous
            // stop; otherwise the project is asked for the location before it. Example: with the
            // cursor at 5 s, an item found at 3 s becomes the target, while an item found at
            // exactly 5 s leads to PreviousCursorLocation from 5 s.
            if (nowCursor.EventDateTime < _CursorPos)
                nextCursor = nowCursor.EventDateTime;
            else
                nextCursor = _AS60Project.PreviousCursorLocation(_GraphIndex, nowCursor.EventDateTime);

            // A target earlier than ReviewSelectStartDate ends the click with nothing changed,
            // which keeps the cursor inside the review range.
            if (nextCursor < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                return;

            // SetCursor runs before the redraws, which all take the new time; the next-button
            // handler uses the same order.
            SetCursor(nextCursor);

            DrawCursorInfo(nextCursor);
            DrawCursorGraphList(nextCursor);
            DrawOctaveGraphCursor();
            SelectCursorList();
            DrawSelectRange();
            // Other graphs hear about the move only when this graph is synced and a listener is
            // attached; the last argument carries the new cursor time.
            if ((_AS60Project[_GraphIndex].Analysis.Sync) &&
                (OnGraphSelectRangeChanged != null))
            {
                OnGraphSelectRangeChanged(_GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, nextCursor);
            }

        }

        /// <summary>
        /// カーソル移動（右）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCursorNext_Click(object sender, EventArgs e)
        {
            // This is the same lookup as the previous button, and null again means there is
            // nothing to step from.
            AS60ConversionItem nowCursor = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, true);
            if (nowCursor == null)
                return;
            // Unlike the previous button, the target is always the location after the found item,
            // so the found item itself is never chosen.
            DateTime nextCursor = _AS60Project.NextCursorLocation(_GraphIndex, nowCursor.EventDateTime);
            // A target after ReviewSelectEndDate is refused, which keeps the cursor inside the
            // review range.
            if (nextCursor > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
                return;

            SetCursor(nextCursor);

            DrawCursorInfo(nextCursor);
            DrawCursorGraphList(nextCursor);
            DrawOctaveGraphCursor();
            SelectCursorList();
            DrawSelectRange();
            if ((_AS60Project[_GraphIndex].Analysis.Sync) &&
                (OnGraphSelectRangeChanged != null))
            {
                OnGraphSelectRangeChanged(_GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, nextCursor);
            }
        }

        /// <summary>
        /// 表示するレンジの更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRangeUpdate_Click(object sender, EventArgs e)
        {
            // The two range pickers are applied first. The overview listener then receives the
            // review dates read back from the project after that call, not the picker values.
            dateTimePickerRangeChange(dateTimePickerRangeStart, dateTimePickerRangeEnd);
            if (OnOverviewSelectRangeChanged != null)
            {
                OnOverviewSelectRangeChanged(_GraphIndex, 
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate, 
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }

        /// <summary>
        /// Syncモードの変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxSync_CheckedChanged(object sender, EventArgs e)
        {
            // The selected graph cannot leave Sync, so its checkbox is forced back on and all its
            // range and cursor controls stay enabled. Setting Checked to true re-raises this
            // handler if the box was unchecked; that nested call takes this same branch and finds
            // no change.
            if (_GraphIndex == _AS60Project.SelectGraphIndex)
            {
                //選択中のグラフは必ずSync
                checkBoxSync.Checked = true;

                CursorTool tool = (CursorTool)this.tChartGraph.Tools[0];
                tool.Active = true;
                buttonRangeUpdate.Enabled = true;
                comboBoxLength.Enabled = true;
                buttonSelectStartBack.Enabled = true;
                buttonSelectStartNext.Enabled = true;
                buttonSelectEndBack.Enabled = true;
                buttonSelectEndNext.Enabled = true;
                buttonSelectRangeUpdate.Enabled = true;
                buttonCursorPrev.Enabled = true;
                buttonCursorNext.Enabled = true;

                // This branch does not write Sync into the project; it reports the value already
                // stored there.
                if (OnGraphSyncChanged != null)
                    OnGraphSyncChanged(_AS60Project[_GraphIndex].Analysis.Sync);
            }
            else
            {
                // For other graphs the checkbox value is stored as the project's Sync flag. The
                // listed range and cursor controls and the main chart's cursor tool are then
                // enabled only when Sync is off.
                _AS60Project[_GraphIndex].Analysis.Sync = checkBoxSync.Checked;

                CursorTool tool = (CursorTool)this.tChartGraph.Tools[0];
                tool.Active = !_AS60Project[_GraphIndex].Analysis.Sync;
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
                    // Turning Sync on copies the selected graph's review range into this graph
                    // before the selection range and cursor are pulled from the owner.
                    SetRangeDateTime(_AS60Project[_AS60Project.SelectGraphIndex].Analysis.ReviewSelectStartDate, _AS60Project[_AS60Project.SelectGraphIndex].Analysis.ReviewSelectEndDate);

                    if (OnGraphSyncOwnerSelectRange != null)
                    {
                        DateTime seconds;
                        // The listener fills _SelectRangeStart and _SelectRangeEnd through ref and
                        // supplies the cursor time through out. The following calls then apply and
                        // draw those values.
                        OnGraphSyncOwnerSelectRange(ref _SelectRangeStart, ref _SelectRangeEnd, out seconds);
                        SetSelectRange(_SelectRangeStart, _SelectRangeEnd);
                        DrawCursorInfo(seconds);
                        DrawCursorGraphList(seconds);
                        DrawOctaveGraphCursor();
                    }
                }
            }

            // OnProjectAction is raised after either branch, including when the selected graph's
            // checkbox was only forced back on.
            if (OnProjectAction != null)
                OnProjectAction();
        }


        #endregion

        #region 画面の配置

        /// <summary>
        /// フォームのサイズが変わったら画面の位置も調整
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GraphNX43RT_Resize(object sender, EventArgs e)
        {
            // The client height is split into 18 parts, 10 for the top panel and 8 for the bottom.
            // Example: height 540 gives pitchBase 30, top 300 and bottom 240. Height 500 gives
            // 27.78, top 277 and bottom 222, because each cast truncates.
            double pitchBase = this.ClientRectangle.Height / 18.0;
            panelTop.Height = (int)(pitchBase * 10);
            panelBottom.Height = (int)(pitchBase * 8);
        }

        /// <summary>
        /// 下段に配置しているカーソルグラフと計算グラフの横幅を合わせる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelCenterBottm_Resize(object sender, EventArgs e)
        {
            // Integer division gives the cursor chart half the width, rounded down; for example,
            // 801 gives 400.
            panelCursorGraph.Width = panelCenterBottm.Width / 2;
        }



        #endregion

        #region Z特性表記の置換
        /// <summary>
        /// For the three Z variants only, this replaces every "Z" in freqString with the full name
        /// given in baseString. For example, "ZLeq" with "Z(LPF100Hz)" becomes "Z(LPF100Hz)Leq".
        /// Any other baseString returns freqString unchanged.
        /// </summary>
        private string ReplaceZFreq(string freqString, string baseString)
        {
            switch (baseString)
            {
                case "Z(HPF)":
                    return freqString.Replace("Z", "Z(HPF)");

                case "Z(LPF100Hz)":
                    return freqString.Replace("Z", "Z(LPF100Hz)");

                case "Z(LPF500Hz)":
                    return freqString.Replace("Z", "Z(LPF500Hz)");

                default:
                    return freqString;
            }
        }
        #endregion

        /// <summary>
        /// 共用のグラフ表示後のハンドラ
        /// オーバーレイ計測器、計測条件の情報を表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="g"></param>
        private void tChartGraph_AfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {
            // These are the same guards as in the other AfterDraw handlers.
            if (_AS60Project == null)
                return;
            if (_NoUpdate)
                return;

            g.SetTextAlign(StringAlignment.Near);
            // The file name line is drawn at (5,5) before any channel data is read, so it still
            // appears if building the mode text below throws and is swallowed.
            string footer = Properties.Resources.GraphOwner_FileName + _AS60Project[_GraphIndex].Data.InformationData.StoreFileName;
            g.TextOut(5, 5, footer);

            DataKind mainDataKind;
            DataKind sub1DataKind;
            DataKind sub2DataKind;
            DataKind sub3DataKind;
            DataKind rt1DataKind;
            DataKind rt2DataKind;

            //ブロード
            if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
            {
                // In Lp mode the kinds come from the frequency and time attributes alone. RT1 and
                // RT2 share Band_Frequency and differ only in Band_Time versus Band2_Time.
                try
                {
                    mainDataKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreqMain, _AS60Project[_GraphIndex].Data.InformationData.AttributeTimeMain);
                    sub1DataKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub1, _AS60Project[_GraphIndex].Data.InformationData.AttributeTimeSub1);
                    sub2DataKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub2, _AS60Project[_GraphIndex].Data.InformationData.AttributeTimeSub2);
                    sub3DataKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub3, _AS60Project[_GraphIndex].Data.InformationData.AttributeTimeSub3);
                    rt1DataKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, _AS60Project[_GraphIndex].Data.InformationData.Band_Time);
                    rt2DataKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, _AS60Project[_GraphIndex].Data.InformationData.Band2_Time);

                    string modeString = string.Empty;
                    // Main assigns rather than appends, so when Main is off the text starts with
                    // the two spaces before the first active Sub label.
                    if ("On" == _AS60Project[_GraphIndex].Data.InformationData.AttributeMainChannel)
                        modeString = "Main:" + ReplaceZFreq(mainDataKind.ToString(), _AS60Project[_GraphIndex].Data.InformationData.AttributeFreqMain);
                    if ("On" == _AS60Project[_GraphIndex].Data.InformationData.AttributeSubChannel1)
                        modeString += "  Sub1:" + ReplaceZFreq(sub1DataKind.ToString(), _AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub1);
                    if ("On" == _AS60Project[_GraphIndex].Data.InformationData.AttributeSubChannel2)
                        modeString += "  Sub2:" + ReplaceZFreq(sub2DataKind.ToString(), _AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub2);
                    if ("On" == _AS60Project[_GraphIndex].Data.InformationData.AttributeSubChannel3)
                        modeString += "  Sub3:" + ReplaceZFreq(sub3DataKind.ToString(), _AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub3);

                    // RT labels depend on AnalysisMode. "Octave" and "1/3 Octave" add RT2 only
                    // when Additional_Band is "On", while "Octave + 1/3 Octave" always adds both;
                    // any other mode adds no RT label.
                    if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                    {
                        modeString += "  RT1:" + ReplaceZFreq(rt1DataKind.ToString(), _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
                        if ("On" == _AS60Project[_GraphIndex].Data.InformationData.Additional_Band)
                            modeString += "  RT2:" + ReplaceZFreq(rt2DataKind.ToString(), _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
                    }
                    else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                    {
                        modeString += "  RT1:" + ReplaceZFreq(rt1DataKind.ToString(), _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
                        if ("On" == _AS60Project[_GraphIndex].Data.InformationData.Additional_Band)
                            modeString += "  RT2:" + ReplaceZFreq(rt2DataKind.ToString(), _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
                    }
                    else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                    {
                        modeString += "  RT1:" + ReplaceZFreq(rt1DataKind.ToString(), _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
                        modeString += "  RT2:" + ReplaceZFreq(rt2DataKind.ToString(), _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
                    }

                    g.SetTextAlign(StringAlignment.Near);
                    // The mode text starts at x=40 on the second row, at y=25.
                    g.TextOut(40, 25, modeString);
                    // Far alignment anchors the unit text by its far end at x=30, so it sits just
                    // left of the mode text. The other AfterDraw handlers set their own alignment
                    // before drawing.
                    g.SetTextAlign(StringAlignment.Far);

                    string leftfooter = _AS60Project[_GraphIndex].Data.InformationData.AnotherUnit;
                    // An empty AnotherUnit falls back to "dB"; a null value is not replaced.
                    if (leftfooter == "")
                        leftfooter = "dB";
                    g.TextOut(30, 25, leftfooter);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Outside Lp mode the kinds also depend on MachineName and the analysis
                // TimeLevelKind, so the labels change with the displayed level kind.
                try
                {
                    //選択Cursor表示で必要
                    mainDataKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.AttributeFreqMain, _AS60Project[_GraphIndex].Data.InformationData.AttributeTimeMain, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
                    sub1DataKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub1, _AS60Project[_GraphIndex].Data.InformationData.AttributeTimeSub1, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
                    sub2DataKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub2, _AS60Project[_GraphIndex].Data.InformationData.AttributeTimeSub2, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
                    sub3DataKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub3, _AS60Project[_GraphIndex].Data.InformationData.AttributeTimeSub3, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
                    rt1DataKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, _AS60Project[_GraphIndex].Data.InformationData.Band_Time, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
                    rt2DataKind = Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, _AS60Project[_GraphIndex].Data.InformationData.Band2_Time, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);

                    string modeString = string.Empty;
                    // Labels here are built with StringAdapter.DataKindString2 and _CursorLN
                    // instead of DataKind.ToString. As in Lp mode, Main assigns and the other
                    // channels append.
                    if ("On" == _AS60Project[_GraphIndex].Data.InformationData.AttributeMainChannel)
                        modeString = "Main:" + ReplaceZFreq(StringAdapter.DataKindString2(mainDataKind, this._CursorLN), _AS60Project[_GraphIndex].Data.InformationData.AttributeFreqMain);
                    if ("On" == _AS60Project[_GraphIndex].Data.InformationData.AttributeSubChannel1)
                        modeString += "  Sub1:" + ReplaceZFreq(StringAdapter.DataKindString2(sub1DataKind, this._CursorLN), _AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub1);
                    if ("On" == _AS60Project[_GraphIndex].Data.InformationData.AttributeSubChannel2)
                        modeString += "  Sub2:" + ReplaceZFreq(StringAdapter.DataKindString2(sub2DataKind, this._CursorLN), _AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub2);
                    if ("On" == _AS60Project[_GraphIndex].Data.InformationData.AttributeSubChannel3)
                        modeString += "  Sub3:" + ReplaceZFreq(StringAdapter.DataKindString2(sub3DataKind, this._CursorLN), _AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub3);

                    // RT band labels appear only when TimeLevelKind lies from Leq to Lmin
                    // inclusive. This depends on the declared order of DataDisplayKind.
                    if ((DataDisplayKind.Leq <= _AS60Project[_GraphIndex].Analysis.TimeLevelKind) && (_AS60Project[_GraphIndex].Analysis.TimeLevelKind <= DataDisplayKind.Lmin))
                    {
                        if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            modeString += "  RT1:" + ReplaceZFreq(StringAdapter.DataKindString2(rt1DataKind, this._CursorLN), _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
                            if ("On" == _AS60Project[_GraphIndex].Data.InformationData.Additional_Band)
                                modeString += "  RT2:" + ReplaceZFreq(StringAdapter.DataKindString2(rt2DataKind, this._CursorLN), _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
                        }
                        else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            modeString += "  RT1:" + ReplaceZFreq(StringAdapter.DataKindString2(rt1DataKind, this._CursorLN), _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
                            if ("On" == _AS60Project[_GraphIndex].Data.InformationData.Additional_Band)
                                modeString += "  RT2:" + ReplaceZFreq(StringAdapter.DataKindString2(rt2DataKind, this._CursorLN), _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
                        }
                        else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            modeString += "  RT1:" + ReplaceZFreq(StringAdapter.DataKindString2(rt1DataKind, this._CursorLN), _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
                            modeString += "  RT2:" + ReplaceZFreq(StringAdapter.DataKindString2(rt2DataKind, this._CursorLN), _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
                        }
                    }
                    // Placement and the "dB" fallback are the same as in the Lp branch.
                    g.SetTextAlign(StringAlignment.Near);
                    g.TextOut(40, 25, modeString);
                    g.SetTextAlign(StringAlignment.Far);

                    string leftfooter = _AS60Project[_GraphIndex].Data.InformationData.AnotherUnit;
                    if (leftfooter == "")
                        leftfooter = "dB";
                    g.TextOut(30, 25, leftfooter);
                }
                catch (Exception)
                {
                }
            }
        }

        #region グラフＰ
        /// <summary>
        /// データ表示グラフコンテキストメニューハンドラ
        /// 選択範囲が無い時はメニューを無効にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStripGraphSelect_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // These seven selection commands need a non-empty range, so all of them are disabled
            // when start equals end. Items not listed here keep their state.
            bool menuItemEnable = this._SelectRangeStart != this._SelectRangeEnd;
            this.toolStripMenuItemCalc.Enabled = menuItemEnable;
            this.toolStripMenuItemZoom.Enabled = menuItemEnable;
            this.toolStripMenuItemEnable.Enabled = menuItemEnable;
            this.toolStripMenuItemDisable.Enabled = menuItemEnable;
            this.toolStripMenuItemCreateMarker.Enabled = menuItemEnable;
            this.toolStripMenuItemDeleteMarker.Enabled = menuItemEnable;
            this.toolStripMenuItemOutput.Enabled = menuItemEnable;
        }

        /// <summary>
        /// RT解析の無効範囲チェクメニューハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemDisable_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The Enabled check stops the command while the Opening handler has disabled it,
                // or while a previous run still holds it disabled.
                if (!this.toolStripMenuItemDisable.Enabled)
                    return;
                // OnCommandRun(true) and the wait cursor are set before the inner try. The finally
                // undoes both and re-enables the item even if SelectTimeInvalid throws, and the
                // outer catch then swallows the error.
                if (OnCommandRun != null)
                    OnCommandRun(true);
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemDisable.Enabled = false;

                try
                {
                    SelectTimeInvalid();
                }
                finally
                {
                    if (OnCommandRun != null)
                        OnCommandRun(false);
                    Cursor.Current = current;
                    this.toolStripMenuItemDisable.Enabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// RT解析の有効範囲チェクメニューハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemEnable_Click(object sender, System.EventArgs e)
        {
            try
            {
                // This uses the same guard and busy-state pattern as the invalid-range command,
                // around SelectTimeEnable.
                if (!this.toolStripMenuItemEnable.Enabled)
                    return;
                if (OnCommandRun != null)
                    OnCommandRun(true);
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemEnable.Enabled = false;

                try
                {
                    SelectTimeEnable();
                }
                finally
                {
                    if (OnCommandRun != null)
                        OnCommandRun(false);
                    Cursor.Current = current;
                    this.toolStripMenuItemEnable.Enabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Zoomメニューハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemZoom_Click(object sender, System.EventArgs e)
        {
            try
            {
                // This uses the same guard and busy-state pattern, around SelectTimeZoom.
                if (!this.toolStripMenuItemZoom.Enabled)
                    return;
                if (OnCommandRun != null)
                    OnCommandRun(true);
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemZoom.Enabled = false;

                try
                {
                    SelectTimeZoom();
                }
                finally
                {
                    if (OnCommandRun != null)
                        OnCommandRun(false);
                    Cursor.Current = current;
                    this.toolStripMenuItemZoom.Enabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// ユーザーマーカー作成メニューハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCreateMarker_Click(object sender, System.EventArgs e)
        {
            try
            {
                // This uses the same guard and busy-state pattern, around
                // SelectTimeCreateUserMarker.
                if (!this.toolStripMenuItemCreateMarker.Enabled)
                    return;
                if (OnCommandRun != null)
                    OnCommandRun(true);
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemCreateMarker.Enabled = false;

                try
                {
                    SelectTimeCreateUserMarker();
                }
                finally
                {
                    if (OnCommandRun != null)
                        OnCommandRun(false);
                    Cursor.Current = current;
                    this.toolStripMenuItemCreateMarker.Enabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// ユーザーマーカー削除メニューハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemDeleteMarker_Click(object sender, System.EventArgs e)
        {
            try
            {
                // This uses the same guard and busy-state pattern, around
                // SelectTimeDeleteUserMarker.
                if (!this.toolStripMenuItemDeleteMarker.Enabled)
                    return;
                if (OnCommandRun != null)
                    OnCommandRun(true);
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemDeleteMarker.Enabled = false;

                try
                {
                    SelectTimeDeleteUserMarker();
                }
                finally
                {
                    if (OnCommandRun != null)
                        OnCommandRun(false);
                    Cursor.Current = current;
                    this.toolStripMenuItemDeleteMarker.Enabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// データ計算メニューハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCalc_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.toolStripMenuItemCalc.Enabled)
                    return;

                // In demo mode the calculation is refused with a message before any busy state is
                // set, so nothing needs undoing.
                if (HaspInfo.Instance().DemoMode)
                {
                    MessageBox.Show(Properties.Resources.FormMain_HaspDemoCalcMsg,
                        CommonResource.InformationTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return;
                }

                if (OnCommandRun != null)
                    OnCommandRun(true);

                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.toolStripMenuItemCalc.Enabled = false;

                try
                {
                    // SelectTimeCalc runs with the item disabled. The finally restores the cursor
                    // and the item and calls OnCommandRun(false), whether the calculation succeeds
                    // or throws.
                    SelectTimeCalc();
                }
                finally
                {
                    if (OnCommandRun != null)
                        OnCommandRun(false);

                    Cursor.Current = current;
                    this.toolStripMenuItemCalc.Enabled = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// レベルコピーメニューハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemProcCalcCopy_Click(object sender, EventArgs e)
        {
            // HaspCheck runs before DemoMode is read, and in demo mode the copy is refused with a
            // message. Unlike the calculation item, there is no Enabled guard or busy state here.
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Properties.Resources.FormMain_HaspDemoErrMsg,
                    CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            CalcCopy();
        }

        /// <summary>
        /// データ出力メニューハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemOutput_Click(object sender, EventArgs e)
        {
            // This runs the same licence check as the level copy, then OutputValue.
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Properties.Resources.FormMain_HaspDemoErrMsg,
                    CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            OutputValue();
        }

        /// <summary>
        /// グラフコピーメニューハンドラ
        /// グラフ部分のビットマップをクリップボードにコピー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemGraphCapture_Click(object sender, EventArgs e)
        {
            // The series at GraphCalcRange is cast to Shape. When the menu item's Tag is "0", the
            // series is hidden for the export and shown again afterwards, so a capture can be made
            // without it. A null or different Tag leaves it as it is.
            Shape cursorPoint = (Shape)this.tChartGraph.Chart.Series[AnalysisConstNX43RT.GraphCalcRange]; // カーソル位置;
            if ((string)((ToolStripMenuItem)sender).Tag == "0")
                cursorPoint.Visible = false;

            // The export bitmap is sized to the control, so the image matches the chart as shown.
            this.tChartGraph.Export.Image.Bitmap.Width = this.tChartGraph.Width;
            this.tChartGraph.Export.Image.Bitmap.Height = this.tChartGraph.Height;
            MemoryStream ms = new MemoryStream();
            BITMAPFILEHEADER bm = new BITMAPFILEHEADER();
            // Save writes the chart image into ms. ms is not disposed, since Image.FromStream
            // needs its stream to stay open as long as the image lives.
            this.tChartGraph.Export.Image.Bitmap.Save(ms);

            Image img = Image.FromStream(ms);

            MemoryStream dib = new MemoryStream();

            // GetBuffer returns the internal array, which can be longer than the written data, so
            // the copy length is taken from ms.Length.
            byte[] b = ms.GetBuffer();
            // Skipping a BITMAPFILEHEADER-sized prefix leaves, for BMP output, the info header and
            // pixel data that the Dib clipboard format holds.
            dib.Write(b, Marshal.SizeOf(bm), (int)ms.Length - Marshal.SizeOf(bm));
            System.Windows.Forms.DataObject d = new System.Windows.Forms.DataObject();
            // Both Bitmap and Dib are offered, so the pasting program can take either form.
            d.SetData(System.Windows.Forms.DataFormats.Bitmap, img);
            d.SetData(System.Windows.Forms.DataFormats.Dib, dib);

            // Passing true keeps the data on the clipboard after this program exits.
            System.Windows.Forms.Clipboard.SetDataObject(d, true);

            if ((string)((ToolStripMenuItem)sender).Tag == "0")
                cursorPoint.Visible = true;
        }
        #endregion






    }
}
