/*
 * Event handlers and helpers for a vibration analysis graph form with a time chart, an octave
 * chart and two band lists. A cursor move on the octave calculation chart turns the pointer
 * position into a frequency band. That band then drives the calculation list selection, the cursor
 * tool positions and which series are highlighted. Buttons step the analysis range start or end to
 * the previous or next cursor location, redraw, and raise the sync event when syncing is on. The
 * channel dialogs rewrite the project's channel masks and, if the selected band's channel is no
 * longer shown, move the selection to another shown channel for the same band. Shared fields such
 * as _SelBand, _SelCh, _SelGraph and _SelectCursorOctaveCalc carry the current selection between
 * these methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Tools;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class GraphVX57RT : GraphBase
    {
        #region フォームイベントの処理
        /// <summary>
        /// Maps a cursor move on tChartCalcOct to a band: it collects every band whose X index
        /// equals the rounded X, then keeps the one whose calculated Lv value is nearest the
        /// rounded Y. The chosen band is stored in _SelectCursorOctaveCalc, and the list, cursors
        /// and highlighted series are refreshed from it.
        /// </summary>
        private void DoCursorCalcOctChangeEventHandler(object sender, CursorChangeEventArgs e)
        {
            CursorTool cursorTool = (CursorTool)tChartCalcOct.Tools[0];

            //周波数帯を求める
            List<DataAdditionKind> DakPoint = new List<DataAdditionKind>();
            // Adding 0.5 before the int cast rounds positive values to the nearest index, e.g.
            // 12.6 becomes 13 and 12.4 becomes 12.
            int PointX = (int)(e.XValue + 0.5);
            int PointY = (int)(e.YValue + 0.5);
            DataAdditionKind selDak = DataAdditionKind.NoData;
            // While this handler is already running, further change events are ignored, so its own
            // list and cursor updates are not handled again as new user moves.
            if (_CursorControlCalc)
            {
                return;
            }

            // The first change event after _FirstCursorCalcOct is set does no band selection; it
            // only clears the flag and starts timerCalc.
            if (_FirstCursorCalcOct)
            {
                _FirstCursorCalcOct = false;
                timerCalc.Enabled = true;
                return;
            }

            _CursorControlCalc = true;
            try
            {
                // The table gives each band's X index on the octave chart; the 80Hz range uses a
                // different table, so the same X can mean different bands per range.
                Dictionary<DataAdditionKind, int> snakeListIndex = AnalysisConstVX55RT.Octave3_AllListIndex;
                if (AS60Config.Instance().AnalysisConfig.VX55RTBandRange == VX55RTBandRange.Range80Hz)
                {
                    // 80Hz レンジのときはリストを切り替えます
                    snakeListIndex = AnalysisConstVX55RT.Octave3_80HzListIndex;
                }

                // Several bands can share one X index (one per channel), so every match is
                // collected rather than stopping at the first.
                foreach (KeyValuePair<DataAdditionKind, int> dic in snakeListIndex)
                {
                    if (PointX == dic.Value)
                    {
                        DakPoint.Add(dic.Key);
                    }
                }

                if (DakPoint.Count > 0)
                {
                    //DataAdditionKindからチャンネルを求める
                    Dictionary<DataAdditionKind, VibrationChannel> dakch = AnalysisConstVX55RT.GetBandCh();
                    // Nearest-Y search: with PointY 60 and candidate values 55 and 70, the diffs
                    // are 5 and 10, so the first band wins; ties keep the earlier band because the
                    // test is strictly less.
                    float minValue = float.MaxValue;
                    for (int i = 0; i < DakPoint.Count; i++)
                    {
                        float serYvalue = GetDakCalcValue(dakch[DakPoint[i]], _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh, DataKind.Lv, DakPoint[i]);
                        // float.MinValue marks a band with no calculated value, so it is never
                        // chosen by distance.
                        if (serYvalue == float.MinValue)
                        {
                            continue;
                        }
                        float diff = Math.Abs(PointY - serYvalue);
                        if (diff < minValue)
                        {
                            selDak = DakPoint[i];
                            minValue = diff;
                        }
                    }
                    if (selDak != DataAdditionKind.NoData)
                    {
                        // Reselecting the band already active on the calculation graph returns
                        // early and skips the redraw; the finally block still clears the guard.
                        if (_SelectCursorOctaveCalc == selDak && _SelGraph == SelBandGraph.Calc)
                        {
                            return;
                        }
                        _SelectCursorOctaveCalc = selDak;
                    }
                    else
                    {
                        // When every candidate lacked a value, the last collected band is used so
                        // a click on a matching X still selects something.
                        _SelectCursorOctaveCalc = DakPoint[DakPoint.Count - 1];
                    }
                    // The list is synced first, then the cursor tools, then the highlight state
                    // and cursor info that depend on the new selection.
                    SelectCursorListCalc();
                    SetGraphCursorCalc();
                    UpdateSelDispSeriesInCalc();
                }
            }
            finally
            {
                _CursorControlCalc = false;
            }

        }

        /// <summary>
        /// Cursor処理再設定リストビュー2でカーソルでクリックされた周波数帯をチェック
        /// </summary>
        private void SelectCursorListCalc()
        {
            // --- リスト ---
            for (int i = 0; i < listViewCalc.Items.Count; i++)
            {
                // Items are matched by the DataAdditionKind stored in Tag; only the first match is
                // selected and scrolled into view, and if none matches, the stored index and
                // selection stay as they were.
                if ((DataAdditionKind)listViewCalc.Items[i].Tag == _SelectCursorOctaveCalc)
                {
                    _SelectCursorOctaveIndexCalc = i;
                    listViewCalc.Items[i].Selected = true;
                    listViewCalc.EnsureVisible(i);
                    break;
                }
            }
        }
        /// <summary>
        /// カーソルグラフ再表示処理2(オクターブ用）
        /// </summary>
        private void SetGraphCursorCalc()
        {
            // Both charts are expected to hold a CursorTool as their first tool; the cast throws
            // otherwise.
            CursorTool cursorToolT = (CursorTool)tChartCalc.Tools[0];
            CursorTool cursorToolO = (CursorTool)tChartCalcOct.Tools[0];

            // --- カーソル移動 ---
            if (tChartCalc.Series.Count > 0)
            {
                // The time chart cursor follows its first series and the octave cursor its second,
                // each only when that series exists.
                cursorToolT.Series = tChartCalc.Series[0];
            }
            if (tChartCalcOct.Series.Count > 1)
            {
                cursorToolO.Series = tChartCalcOct.Series[1];
            }

            // The six per-axis totals sit on the time chart at fixed X positions (Lvax 0, Lvay 1,
            // Lvaz 2, Lvx 4, Lvy 5, Lvz 6), so only that cursor is shown; NoData leaves both
            // cursors untouched.
            switch (_SelectCursorOctaveCalc)
            {
                case DataAdditionKind.NoData:
                    break;
                case DataAdditionKind.Lvx:
                    cursorToolT.XValue = 4;
                    cursorToolT.Active = true;
                    cursorToolO.Active = false;
                    break;
                case DataAdditionKind.Lvy:
                    cursorToolT.XValue = 5;
                    cursorToolT.Active = true;
                    cursorToolO.Active = false;
                    break;
                case DataAdditionKind.Lvz:
                    cursorToolT.XValue = 6;
                    cursorToolT.Active = true;
                    cursorToolO.Active = false;
                    break;
                case DataAdditionKind.Lvax:
                    cursorToolT.XValue = 0;
                    cursorToolT.Active = true;
                    cursorToolO.Active = false;
                    break;
                case DataAdditionKind.Lvay:
                    cursorToolT.XValue = 1;
                    cursorToolT.Active = true;
                    cursorToolO.Active = false;
                    break;
                case DataAdditionKind.Lvaz:
                    cursorToolT.XValue = 2;
                    cursorToolT.Active = true;
                    cursorToolO.Active = false;
                    break;
                default:
                    // Any other band is placed on the octave chart at the X index from the
                    // all-bands table, whatever band range is configured; if the band is not in
                    // the table, XValue keeps its old value.
                    foreach (KeyValuePair<DataAdditionKind, int> dic in AnalysisConstVX55RT.Octave3_AllListIndex)
                    {
                        if (_SelectCursorOctaveCalc == dic.Key)
                        {
                            cursorToolO.XValue = dic.Value;
                            break;
                        }
                    }
                    cursorToolT.Active = false;
                    cursorToolO.Active = true;
                    // Showing the octave cursor for the first time also clears the first-time flag
                    // and starts timerCalc, as the cursor-change handler does.
                    if (_FirstCursorCalcOct)
                    {
                        _FirstCursorCalcOct = false;

                        // 表示しているグラフの表示範囲を更新する
                        timerCalc.Enabled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// ListView用ソート記号設定1
        /// </summary>
        private void DrawlistViewSortMarkCursor()
        {
            // The sort icon is always descending; column 0 is marked for sorting by type, column 1
            // for any other sort type.
            if (_SortTypeCursor == SortType.Type)
            {
                this.listViewCursor.SetSortIcon(0, SortOrder.Descending);
            }
            else
            {
                this.listViewCursor.SetSortIcon(1, SortOrder.Descending);
            }
        }

        /// <summary>
        /// ListView用ソート記号設定2
        /// </summary>
        private void DrawlistViewSortMarkCalc()
        {
            // Same column rule as the cursor list, applied to the calculation list and its own
            // sort setting.
            if (_SortTypeCalc == SortType.Type)
            {
                this.listViewCalc.SetSortIcon(0, SortOrder.Descending);
            }
            else
            {
                this.listViewCalc.SetSortIcon(1, SortOrder.Descending);
            }
        }

        /// <summary>
        /// 解析範囲の開始位置戻るボタン
        /// </summary>
        private void buttonSelectStartBack_Click(object sender, EventArgs e)
        {
            // Steps the range start back one cursor location. The move is refused if it would fall
            // before the review start or reach or pass the current range end, so start stays
            // strictly below end.
            DateTime tmpDt = _AS60Project.PreviousCursorLocation(_GraphIndex, _SelectRangeStart);
            if (tmpDt < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate || _SelectRangeEnd <= tmpDt)
            {
                return;
            }
            DateTime endDtBack = _SelectRangeEnd;
            // Only the start changes; the end is passed back unchanged, and the cursor, list and
            // octave graph are then redrawn at the new start.
            SetSelectRange(tmpDt, endDtBack);
            DrawCursorInfo(tmpDt);
            SetCursorPos(tmpDt);
            DrawCursorGraphList(tmpDt);
            DrawOctaveGraphCursor();

            //同期処理
            if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
            {
                // Linked graphs get the new range and the moved position, and only when this
                // graph's Sync setting is on.
                OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, tmpDt);
            }
        }

        /// <summary>
        /// 解析範囲の開始位置進むボタン
        /// </summary>
        private void buttonSelectStartNext_Click(object sender, EventArgs e)
        {
            // Forward step of the start, with the same bounds as the back step: not before the
            // review start and strictly before the range end.
            DateTime tmpDt = _AS60Project.NextCursorLocation(_GraphIndex, _SelectRangeStart);
            if (tmpDt < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate || _SelectRangeEnd <= tmpDt)
            {
                return;
            }
            DateTime endDtBack = _SelectRangeEnd;
            SetSelectRange(tmpDt, endDtBack);
            DrawCursorInfo(tmpDt);
            SetCursorPos(tmpDt);
            DrawCursorGraphList(tmpDt);
            DrawOctaveGraphCursor();

            //同期処理
            if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
            {
                OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, tmpDt);
            }
        }

        /// <summary>
        /// 解析範囲の終了位置戻るボタン
        /// </summary>
        private void buttonSelectEndBack_Click(object sender, EventArgs e)
        {
            // Steps the range end back one cursor location, refused if it would pass the review
            // end or reach or fall below the range start.
            DateTime tmpDt = _AS60Project.PreviousCursorLocation(_GraphIndex, _SelectRangeEnd);
            if (tmpDt > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate || tmpDt <= _SelectRangeStart)
            {
                return;
            }
            DateTime startDtBack = _SelectRangeStart;
            SetSelectRange(startDtBack, tmpDt);
            DrawCursorInfo(tmpDt);
            SetCursorPos(tmpDt);
            DrawCursorGraphList(tmpDt);
            DrawOctaveGraphCursor();

            //同期処理
            if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
            {
                OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, tmpDt);
            }
        }

        /// <summary>
        /// 解析範囲の終了位置進むボタン
        /// </summary>
        private void buttonSelectEndNext_Click(object sender, EventArgs e)
        {
            // Forward step of the end with the same bounds; the cursor is redrawn at the new end
            // position.
            DateTime tmpDt = _AS60Project.NextCursorLocation(_GraphIndex, _SelectRangeEnd);
            if (tmpDt > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate || tmpDt <= _SelectRangeStart)
            {
                return;
            }
            DateTime startDtBack = _SelectRangeStart;
            SetSelectRange(startDtBack, tmpDt);
            DrawCursorInfo(tmpDt);
            SetCursorPos(tmpDt);
            DrawCursorGraphList(tmpDt);
            DrawOctaveGraphCursor();

            //同期処理
            if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
            {
                OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, tmpDt);
            }
        }
        /// <summary>
        /// データ取得時間コンボボックスの選択が変更されたとき
        /// </summary>
        private void comboBoxLength_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so there is no length to look up.
            if (comboBoxLength.SelectedIndex == -1)
            {
                return;
            }

            DateTime start = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            // The new end is the review start plus the selected display length in seconds, e.g. an
            // entry of 60 gives start plus one minute.
            DateTime end = start.AddSeconds(AnalysisConst.DisplayLengthSec[comboBoxLength.SelectedIndex]);
            //範囲を設定
            SetRangeDateTime(start, end, false);

            //同期処理
            if (OnOverviewSelectRangeChanged != null)
            {
                // The project's review dates are read after SetRangeDateTime, so listeners receive
                // the range as that call left it, not the local start and end.
                OnOverviewSelectRangeChanged(_GraphIndex, _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate, _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }

        /// <summary>
        /// カーソル1ch設定すべて外す
        /// </summary>
        private void buttonDispUncheck_Click(object sender, EventArgs e)
        {
            // Unchecks every item in the display list; nothing else is reset here.
            for (int iLoop = 0; iLoop < this.listViewDisp.Items.Count; iLoop++)
            {
                this.listViewDisp.Items[iLoop].Checked = false;
            }
        }

        /// <summary>
        /// カーソル時 ※※※ 押したとき
        /// </summary>
        private void buttonCursorChDisp_Click(object sender, EventArgs e)
        {
            // The band selected before the dialog is kept to decide afterwards whether its channel
            // is still shown.
            DataAdditionKind savedSelectCursorOctave = _SelectCursorOctave;
            FormDispCh formDispCh = new FormDispCh();
            formDispCh.MeasCh = _AS60Project[_GraphIndex].Analysis.OctaveCursorCh;

            // チャンネル表示設定の前に、コンボボックスのドロップを避ける
            ParentForm.AllowDrop = false;

            // Changes apply only on OK; a cancel still restores AllowDrop and disposes the dialog.
            if (formDispCh.ShowDialog(this) == DialogResult.OK)
            {
                _AS60Project[_GraphIndex].Analysis.OctaveCursorCh = formDispCh.MeasCh;

                //Chを表示
                this.textBoxCursorCh.Text = _AS60Project[_GraphIndex].Analysis.OctaveCursorChStr();
                if (_SelGraph == SelBandGraph.Cursor)
                {
                    _SelCh = _AS60Project[_GraphIndex].Analysis.OctaveCursorCh;
                }

                //カーソルグラフ再表示
                DrawCursorInfo(_CursorPos);
                DrawCursorGraphList(_CursorPos);

                // If the previous band's channel is now hidden or invalid, the selection moves to
                // the same band on another valid channel.
                VibrationChannel selCh = Common.dak2VCh(savedSelectCursorOctave);
                if (!IsValidCh(_GraphIndex, selCh, _AS60Project[_GraphIndex].Analysis.OctaveCursorCh))
                {
                    // 選択されているチャンネルが表示されていなかったので、自動選択
                    _SelectCursorOctave = GetValidOctave(selCh, Common.dak2band(savedSelectCursorOctave), _AS60Project[_GraphIndex].Analysis.OctaveCursorCh);
                }
                //リストビューとチャンネルの選択のおかしくならないように
                SelectCursorList();
                DrawOctaveGraphCursor();

                // なぜかグラフ全体が表示されなくなることがあるので復元
                GraphSeriesVisibleAll();
            }
            // 他の画面のComboBoxを有効にする
            ParentForm.AllowDrop = true;
            formDispCh.Dispose();            
        }

        /// <summary>
        /// カーソル時 ※※※ 押したとき
        /// </summary>
        private void buttonCalcChDisp_Click(object sender, EventArgs e)
        {
            // Same flow as the cursor channel dialog, but for the calculation channel mask and
            // _SelectCursorOctaveCalc.
            DataAdditionKind savedSelectCursorOctave = _SelectCursorOctaveCalc;
            FormDispCh formDispCh = new FormDispCh();
            formDispCh.MeasCh = _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh;
                    
            // チャンネル表示設定の前に、マウスイベントを無効にする
            ParentForm.AllowDrop = false;

            if (formDispCh.ShowDialog(this) == DialogResult.OK)
            {
                _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh = formDispCh.MeasCh;

                //Chを表示
                this.textBoxCalcCh.Text = _AS60Project[_GraphIndex].Analysis.OctaveCalculationChStr();
                if (_SelGraph == SelBandGraph.Calc)
                {
                    _SelCh = _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh;
                }

                //カーソル計算値再表示
                DrawCalcInfo();

                VibrationChannel selCh = Common.dak2VCh(savedSelectCursorOctave);
                if (!IsValidCh(_GraphIndex, selCh, _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh))
                {
                    // 選択されているチャンネルが表示されていなかったので、自動選択
                    _SelectCursorOctaveCalc = GetValidOctave(selCh, Common.dak2band(savedSelectCursorOctave), _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh);
                }
                //リストビューとチャンネルの選択のおかしくならないように
                SelectCursorListCalc();
                // なぜかグラフ全体が表示されなくなることがあるので復元
                GraphSeriesVisibleAll();

                // カーソルグラフ再表示
                DrawCursorInfo(_CursorPos);
                // The calculation cursors are placed last, after the list selection and series
                // visibility are restored.
                SetGraphCursorCalc();
            }
            // 他の画面のComboBoxを有効にする
            ParentForm.AllowDrop = true;
            formDispCh.Dispose();           
        }

        /// <summary>
        /// 現在、表示対象とされているチャンネルから有効な帯域を取得
        /// </summary>
        private DataAdditionKind GetValidOctave(VibrationChannel ch, DataAdditionKind band, VibrationChannel dispCh)
        {
            // Rotation starts with the channel after ch (Z to Y, Y to X, X to Z), so the given
            // channel is tried last: for ch Z the order is Y, X, then Z.
            do
            {
                switch (ch)
                {
                    case VibrationChannel.Z: ch = VibrationChannel.Y; break;
                    case VibrationChannel.Y: ch = VibrationChannel.X; break;
                    case VibrationChannel.X: ch = VibrationChannel.Z; break;
                    default: ch = VibrationChannel.X; break; // 未定義になることはない
                }
            }
            while (!IsValidCh(_GraphIndex, ch, dispCh));

            // The found channel is combined with the original band to give that band's kind on the
            // new channel.
            return CommonConst.VX55RTGetChDataKind(ch, band);
        }

        /// <summary>
        /// CursorTChartのChartのサイズ変更ハンドラ．凡例位置を調節．
        /// </summary>
        private void tChartCursorOct_Resize(object sender, EventArgs e)
        {
            // The legend is kept 50 pixels in from the right edge and 50 pixels from the top after
            // each resize.
            tChartCursorOct.Legend.Left = tChartCursorOct.Size.Width - 50;
            tChartCursorOct.Legend.Top = 50;
        }

        /// <summary>
        /// チャンネルが有効かどうか
        /// </summary>
        private bool IsValidCh(int GraphIndex, VibrationChannel Ch, VibrationChannel DispCh)
        {
            bool ret = false;

            // A channel counts only when the device information marks it valid and every bit of Ch
            // is set in the DispCh flags.
            if (_AS60Project[GraphIndex].Data.InformationData.IsVM55ChannelValid(Ch) && (DispCh & Ch) == Ch)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// リサイズのタイミングで表示場所を設定
        /// </summary>
        private void panelCenterMiddle_Resize(object sender, EventArgs e)
        {
            // Both halves get half the width by integer division, so an odd width such as 301
            // leaves 150 each and 1 pixel unused.
            int halfWidth = panelCenterMiddle.Width / 2;
            panelCenterMiddleLeft.Width = halfWidth;
            panelCenterMiddleRight.Width = halfWidth;

            // Each combo box is right-aligned within its half, and its label sits directly to its
            // left.
            comboBoxCalcCalc.Left = panelCenterMiddleRight.Width - comboBoxCalcCalc.Width;
            labelCalcCalc.Left = comboBoxCalcCalc.Left - labelCalcCalc.Width;
            comboBoxCursorCalc.Left = panelCenterMiddleLeft.Width - comboBoxCursorCalc.Width;
            labelCursorCalc.Left = comboBoxCursorCalc.Left - labelCursorCalc.Width;
        }

        /// <summary>
        /// 選択されている帯域かどうか？
        /// </summary>
        /// <param name="ch">0:X,1:Y,2:Z,3:3ch表示</param>
        /// <param name="octave">0:1/1 OCT,1:1/3 OCT</param>
        /// <returns></returns>
        private bool IsDispBand(VibrationChannel ch, DataAdditionKind octave)
        {
            DataAdditionKind band = Common.dak2band(octave);
            bool ret = false;
            // True only when the band resolves, the channel is inside the selected channel mask,
            // and the band equals the selected band.
            if ((band != DataAdditionKind.NoData) &&  // 見つからなかった(バグ)
                (_SelCh & ch) == ch &&                // 表示CHに含まれているか
                _SelBand == band)                     // 選択帯域であるか
                ret = true;
            return ret;
        }

        /// <summary>
        /// 計算値表示選択帯域更新
        /// </summary>
        private void UpdateSelDispSeriesInCalc()
        {
            // Records the calculation graph as the source of the selection, with its band and
            // channel mask, then redraws visibility and cursor info from that state.
            _SelBand = Common.dak2band(_SelectCursorOctaveCalc);
            _SelGraph = SelBandGraph.Calc;
            _SelCh = _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh;
            GraphSeriesVisibleAll();
            DrawCursorInfo(_CursorPos);
        }

        /// <summary>
        /// カーソル表示選択帯域更新
        /// </summary>
        private void UpdateSelSeriesInCursor()
        {
            // Cursor-graph counterpart: band, source and channel mask come from the cursor
            // selection and the cursor channel setting.
            _SelBand = Common.dak2band(_SelectCursorOctave);
            _SelGraph = SelBandGraph.Cursor;
            _SelCh = _AS60Project[_GraphIndex].Analysis.OctaveCursorCh;
            GraphSeriesVisibleAll();
            DrawCursorInfo(_CursorPos);
        }

        /// <summary>
        /// グラフカーソル移動処理(画面更新最終段階で実行)
        /// </summary>
        private void GraphVX57RT_Paint(object sender, PaintEventArgs e)
        {
            // _CursorControl is raised only while SetGraphCursor runs during paint and lowered
            // right after it returns.
            _CursorControl = true;
            SetGraphCursor();
            _CursorControl = false;
        }

        /// <summary>
        /// カーソル情報を更新
        /// </summary>
        /// <param name="cursorPos"></param>
        override public void UpdateCursorInfo(DateTime cursorPos)
        {
            // Cursor info, the cursor list and the octave graph are redrawn in that order for the
            // given position.
            DrawCursorInfo(cursorPos);
            DrawCursorGraphList(cursorPos);
            DrawOctaveGraphCursor();
        }

        #endregion        

        /// <summary>
        /// Designer components are disposed only on an explicit dispose, not on finalization, and
        /// the base class always runs afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
