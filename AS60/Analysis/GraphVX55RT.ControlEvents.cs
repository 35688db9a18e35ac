/*
 * Handles user input on the VX-55RT analysis workspace: cursor drags on the calculation 1/3-octave
 * chart, buttons that step the selection range bounds, the channel-selection dialogs and panel
 * resizes. A drag is snapped to a list index and matched to the nearest band value. The result is
 * then shown in the calculation list view, the chart cursors and the shared selection fields
 * _SelBand, _SelGraph and _SelCh, which IsDispBand reads. The flags _CursorControlCalc and
 * _FirstCursorCalcOct make the drag handler ignore changes raised while it is already updating,
 * and make it spend the first event on enabling timerCalc. The range-step handlers redraw the
 * cursor views and, when Sync is on, raise OnGraphSelectRangeChanged.
 */
namespace Drameza.ELVERIX.AS60.Analysis
{
    using Drameza.ELVERIX.AS60;
    using Steema.TeeChart;
    using Steema.TeeChart.Drawing;
    using Steema.TeeChart.Styles;
    using Steema.TeeChart.Tools;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>ワークスペース　VX-55RT観測モード時</summary>
    public partial class GraphVX55RT : GraphBase
    {
        #region 定数定義
        #endregion

        #region 列挙体
        #endregion

        #region フィールド
        #endregion

        #region プロパティ
        #endregion

        #region イベント
        #endregion

        #region コンストラクタ・デストラクタ
        #endregion

        #region 主要メソッド
        /// <summary>
        /// Turns a cursor position on tChartCalcOct into a selected band. X and Y are rounded by
        /// adding 0.5 and truncating, so an XValue of 7.6 becomes 8 and one of 7.4 becomes 7.
        /// </summary>
        private void DoCursorCalcOctChangeEventHandler(object sender, CursorChangeEventArgs e)
        {
            CursorTool Cursor = (CursorTool)tChartCalcOct.Tools[0];
            List<DataAdditionKind> SelList = new List<DataAdditionKind>();
            int XVal = (int)(e.XValue + 0.5);
            int YVal = (int)(e.YValue + 0.5);
            DataAdditionKind SelOctave = DataAdditionKind.NoData;
            // Any cursor change raised while this handler is already updating (flag set below) is
            // ignored, so repositioning the cursors cannot re-enter it.
            if (_CursorControlCalc)
            {
                return;
            }
            // The first event only clears the flag and enables timerCalc; no band is selected.
            // SetGraphCursorCalc also clears this flag, so this branch runs at most once per set.
            if (_FirstCursorCalcOct)
            {
                _FirstCursorCalcOct = false;
                //タイマーをリセットする
                timerCalc.Enabled = true;
                return;
            }

            // The flag is set before the try so the finally clears it on every exit, including the
            // early return when nothing changed.
            _CursorControlCalc = true;
            try
            {
                Dictionary<DataAdditionKind, int> Octave3 = AnalysisConstVX55RT.Octave3_AllListIndex;
                // In the 80 Hz band range the X positions map to bands through a separate index
                // table.
                if (AS60Config.Instance().AnalysisConfig.VX55RTBandRange == VX55RTBandRange.Range80Hz)
                {
                    Octave3 = AnalysisConstVX55RT.Octave3_80HzListIndex;
                }
                // Collects every kind whose list index equals the rounded X; if more than one
                // shares that index, the Y value picks among them below.
                foreach (KeyValuePair<DataAdditionKind, int> pair in Octave3)
                {
                    if (XVal == pair.Value)
                    {
                        SelList.Add(pair.Key);
                    }
                }
                if (SelList.Count > 0)
                {
                    Dictionary<DataAdditionKind, VibrationChannel> Band2Ch = AnalysisConstVX55RT.GetBandCh();
                    // Starting from float.MaxValue lets the first candidate with a value win;
                    // later ones replace it only when strictly closer, so ties keep the earlier
                    // kind.
                    float Length = float.MaxValue;
                    for (int i = 0; i < SelList.Count; i++)
                    {
                        // Candidates whose value is float.MinValue are skipped. Example: YVal 60
                        // with candidate levels 55 and 62 gives distances 5 and 2, so the 62 one
                        // is selected.
                        float DispVal = GetDakCalcValue(Band2Ch[SelList[i]], _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh, DataKind.Lv, SelList[i]);
                        if (DispVal != float.MinValue)
                        {
                            float L = Math.Abs(YVal - DispVal);
                            if (L < Length)
                            {
                                SelOctave = SelList[i];
                                Length = L;
                            }
                        }
                    }
                    if (SelOctave != DataAdditionKind.NoData)
                    {
                        // Re-selecting the same band while the calculation graph already owns the
                        // selection needs no redraw, so the handler returns (the finally still
                        // clears the guard).
                        if (_SelectCursorOctaveCalc == SelOctave)
                        {
                            if (_SelGraph == SelBandGraph.Calc)
                            {
                                return;
                            }
                        }
                        _SelectCursorOctaveCalc = SelOctave;
                    }
                    else
                    {
                        // When no candidate has a value, the last collected kind is used.
                        _SelectCursorOctaveCalc = SelList[SelList.Count - 1];
                    }
                    //リストから現在選択中のオクターブ情報を探す
                    SelectCursorListCalc();
                    //　選択中のオクターブにグラフ矢印をセット
                    SetGraphCursorCalc();
                    // 演算中バンド情報を更新する
                    UpdateSelDispSeriesInCalc();
                }
            }
            finally
            {
                _CursorControlCalc = false;
            }
        }

        /// <summary>
        /// Selects and scrolls to the first list item whose Tag equals _SelectCursorOctaveCalc and
        /// records its index. If no item matches, the index and list selection stay as they were.
        /// Every Tag must be a DataAdditionKind for the cast to succeed.
        /// </summary>
        private void SelectCursorListCalc()
        {
            for (int i = 0; i < listViewCalc.Items.Count; i++)
            {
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
        /// Places the arrow for _SelectCursorOctaveCalc. Overall-level kinds go on tChartCalc's
        /// cursor at fixed X positions; 1/3-octave kinds go on tChartCalcOct's cursor. Only the
        /// cursor in use is left active. The cursors are bound to their series first, if those
        /// series exist.
        /// </summary>
        private void SetGraphCursorCalc()
        {
            CursorTool cursorOct = (CursorTool)tChartCalc.Tools[0];
            CursorTool cursorOctCalc = (CursorTool)tChartCalcOct.Tools[0];
            if (tChartCalc.Series.Count > 0)
            {
                cursorOct.Series = tChartCalc.Series[0];
            }
            if (tChartCalcOct.Series.Count > 1)
            {
                cursorOctCalc.Series = tChartCalcOct.Series[1];
            }
            // NoData leaves both cursors as they are. The fixed positions are Lvax 0, Lvay 1, Lvaz
            // 2, Lvx 4, Lvy 5 and Lvz 6.
            switch (_SelectCursorOctaveCalc)
            {
                case DataAdditionKind.NoData:
                    break;
                case DataAdditionKind.Lvx:
                    cursorOct.XValue = 4;
                    cursorOct.Active = true;
                    cursorOctCalc.Active = false;
                    break;
                case DataAdditionKind.Lvy:
                    cursorOct.XValue = 5;
                    cursorOct.Active = true;
                    cursorOctCalc.Active = false;
                    break;
                case DataAdditionKind.Lvz:
                    cursorOct.XValue = 6;
                    cursorOct.Active = true;
                    cursorOctCalc.Active = false;
                    break;
                case DataAdditionKind.Lvax:
                    cursorOct.XValue = 0;
                    cursorOct.Active = true;
                    cursorOctCalc.Active = false;
                    break;
                case DataAdditionKind.Lvay:
                    cursorOct.XValue = 1;
                    cursorOct.Active = true;
                    cursorOctCalc.Active = false;
                    break;
                case DataAdditionKind.Lvaz:
                    cursorOct.XValue = 2;
                    cursorOct.Active = true;
                    cursorOctCalc.Active = false;
                    break;
                // The position comes from the all-range index table; if the kind is not in it, the
                // octave cursor keeps its previous XValue but is still activated.
                default:
                    // 1/3オクターブ
                    foreach (KeyValuePair<DataAdditionKind, int> pair in AnalysisConstVX55RT.Octave3_AllListIndex)
                    {
                        if (_SelectCursorOctaveCalc == pair.Key)
                        {
                            cursorOctCalc.XValue = pair.Value;
                            break;
                        }
                    }
                    cursorOct.Active = false;
                    cursorOctCalc.Active = true;
                    if (_FirstCursorCalcOct)
                    {
                        //Y軸オートマチック計算時にXとY両方のグラフ幅が決定してからY軸自動計算したいので、
                        //XYの幅決定の前にY軸計算が実行された場合は1回再計算する
                        _FirstCursorCalcOct = false;
                        timerCalc.Enabled = true;
                    }
                    break;
            }

        }

        private void DrawlistViewSortMarkCursor()
        {
            // Type sort marks column 0. Every other sort type marks column 1, always with the
            // descending icon.
            switch (_SortTypeCursor)
            {
                case SortType.Type:
                    listViewCursor.SetSortIcon(0, SortOrder.Descending);
                    break;
                default:
                    listViewCursor.SetSortIcon(1, SortOrder.Descending);
                    break;
            }
        }

        /// <summary>
        /// Same rule as DrawlistViewSortMarkCursor, applied to the calculation list and
        /// _SortTypeCalc.
        /// </summary>
        private void DrawlistViewSortMarkCalc()
        {
            switch (_SortTypeCalc)
            {
                case SortType.Type:
                    listViewCalc.SetSortIcon(0, SortOrder.Descending);
                    break;
                default:
                    listViewCalc.SetSortIcon(1, SortOrder.Descending);
                    break;
            }
        }

        #endregion

        #region イベント フック
        #endregion

        #region イベント ハンドラ
        /// <summary>
        /// Auto Syncがonの場合は,OnGraphSelectRangeChangedを発生させFirstCursorを更新
        /// </summary>
        private void buttonSelectStartBack_Click(object sender, EventArgs e)
        {
            DateTime SelTime;
            // Moves the range start to the previous cursor location and keeps the end. The move is
            // refused if it would fall before ReviewSelectStartDate or reach the current end, so
            // the start stays strictly before the end.
            DateTime NextCursorLocation = _AS60Project.PreviousCursorLocation(_GraphIndex, _SelectRangeStart);
            if (NextCursorLocation < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
            {
                return;
            }
            if (NextCursorLocation >= _SelectRangeEnd)
            {
                return;
            }
            SelTime = _SelectRangeEnd;
            // Range, cursor info, cursor position, list and octave graph are redrawn in this order
            // for the new start; the same sequence appears in the other three step handlers.
            SetSelectRange(NextCursorLocation, SelTime);
            DrawCursorInfo(NextCursorLocation);
            SetCursorPos(NextCursorLocation);
            DrawCursorGraphList(NextCursorLocation);
            DrawOctaveGraphCursor();
            // With Sync on, other graphs are told the new range; the true argument and
            // NextCursorLocation accompany the range.
            if (_AS60Project[_GraphIndex].Analysis.Sync == true)
            {
                if (OnGraphSelectRangeChanged != null)
                {
                    OnGraphSelectRangeChanged(_GraphIndex,
                        _SelectRangeStart,
                        _SelectRangeEnd,
                        true,
                        NextCursorLocation);
                }
            }
        }

        /// <summary>
        /// Auto Syncがonの場合は,OnGraphSelectRangeChangedを発生させFirstCursorを更新
        /// </summary>
        private void buttonSelectStartNext_Click(object sender, EventArgs e)
        {
            DateTime SelTime;
            // Moves the start to the next cursor location. The check against _SelectRangeEnd stops
            // the start from catching up with the end: if the next location equals the end,
            // nothing happens.
            DateTime NextCursorLocation = _AS60Project.NextCursorLocation(_GraphIndex, _SelectRangeStart);
            if (NextCursorLocation < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
            {
                return;
            }
            if (NextCursorLocation >= _SelectRangeEnd)
            {
                return;
            }
            SelTime = _SelectRangeEnd;
            SetSelectRange(NextCursorLocation, SelTime);
            DrawCursorInfo(NextCursorLocation);
            SetCursorPos(NextCursorLocation);
            DrawCursorGraphList(NextCursorLocation);
            DrawOctaveGraphCursor();
            if (_AS60Project[_GraphIndex].Analysis.Sync == true)
            {
                if (OnGraphSelectRangeChanged != null)
                {
                    OnGraphSelectRangeChanged(_GraphIndex,
                        _SelectRangeStart,
                        _SelectRangeEnd,
                        true,
                        NextCursorLocation);
                }
            }
        }

        /// <summary>
        /// Auto Syncがonの場合は,OnGraphSelectRangeChangedを発生させFirstCursorを更新
        /// </summary>
        private void buttonSelectEndBack_Click(object sender, EventArgs e)
        {
            DateTime SelTime;
            // Moves the range end to the previous cursor location and keeps the start. The move is
            // refused past ReviewSelectEndDate, or when the end would not stay strictly after the
            // start.
            DateTime NextCursorLocation = _AS60Project.PreviousCursorLocation(_GraphIndex, _SelectRangeEnd);
            if (NextCursorLocation > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
            {
                return;
            }
            if (NextCursorLocation <= _SelectRangeStart)
            {
                return;
            }
            SelTime = _SelectRangeStart;
            SetSelectRange(SelTime, NextCursorLocation);
            DrawCursorInfo(NextCursorLocation);
            SetCursorPos(NextCursorLocation);
            DrawCursorGraphList(NextCursorLocation);
            DrawOctaveGraphCursor();
            if (_AS60Project[_GraphIndex].Analysis.Sync == true)
            {
                if (OnGraphSelectRangeChanged != null)
                {
                    OnGraphSelectRangeChanged(_GraphIndex,
                        _SelectRangeStart,
                        _SelectRangeEnd,
                        true,
                        NextCursorLocation);
                }
            }
        }

        /// <summary>
        /// Auto Syncがonの場合は,OnGraphSelectRangeChangedを発生させFirstCursorを更新
        /// </summary>
        private void buttonSelectEndNext_Click(object sender, EventArgs e)
        {
            DateTime SelTime;
            // Moves the end to the next cursor location, bounded by ReviewSelectEndDate on the
            // right and the current start on the left.
            DateTime NextCursorLocation = _AS60Project.NextCursorLocation(_GraphIndex, _SelectRangeEnd);
            if (NextCursorLocation > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
            {
                return;
            }
            if (NextCursorLocation <= _SelectRangeStart)
            {
                return;
            }
            SelTime = _SelectRangeStart;
            SetSelectRange(SelTime, NextCursorLocation);
            DrawCursorInfo(NextCursorLocation);
            SetCursorPos(NextCursorLocation);
            DrawCursorGraphList(NextCursorLocation);
            DrawOctaveGraphCursor();
            if (_AS60Project[_GraphIndex].Analysis.Sync == true)
            {
                if (OnGraphSelectRangeChanged != null)
                {
                    OnGraphSelectRangeChanged(_GraphIndex,
                        _SelectRangeStart,
                        _SelectRangeEnd,
                        true,
                        NextCursorLocation);
                }
            }
        }

        /// <summary>
        /// Overviewグラフ表示範囲表示の変更
        /// </summary>
        private void comboBoxLength_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the combo box has no selection, which would be an invalid
            // index into DisplayLengthSec.
            if (comboBoxLength.SelectedIndex == -1)
            {
                return;
            }
            DateTime SelTime = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            // The window always starts at the review start date. Example: a DisplayLengthSec entry
            // of 60 makes the end one minute after it.
            DateTime EndTime = SelTime.AddSeconds(AnalysisConst.DisplayLengthSec[comboBoxLength.SelectedIndex]);

            SetRangeDateTime(SelTime, EndTime, false);

            if (OnOverviewSelectRangeChanged != null)
            {
                // The event reports the dates read back from the project after SetRangeDateTime,
                // not the local values.
                OnOverviewSelectRangeChanged(_GraphIndex,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                    _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }

        private void buttonDispUncheck_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                listViewDisp.Items[i].Checked = false;
            }
        }

        private void buttonCursorChDisp_Click(object sender, EventArgs e)
        {
            // The current selection is captured before the dialog, because the new channel set may
            // no longer include its channel.
            DataAdditionKind SelCh = _SelectCursorOctave;

            FormDispCh frmDispCh = new FormDispCh();
            frmDispCh.MeasCh = 	_AS60Project[_GraphIndex].Analysis.OctaveCursorCh;

            //マスコンキー停止
            this.ParentForm.AllowDrop = false;
            // Parent drag-and-drop is disabled only while the modal dialog is open, and is turned
            // back on whether or not OK was pressed.
            DialogResult Result = frmDispCh.ShowDialog(this);
            if (Result == DialogResult.OK)
            {
                _AS60Project[_GraphIndex].Analysis.OctaveCursorCh = frmDispCh.MeasCh;
                textBoxCursorCh.Text = _AS60Project[_GraphIndex].Analysis.OctaveCursorChStr();
                // _SelCh is only replaced when the cursor graph owns the shared selection;
                // otherwise the calculation graph's channels stay in effect.
                if (_SelGraph == SelBandGraph.Cursor)
                {
                    _SelCh = _AS60Project[_GraphIndex].Analysis.OctaveCursorCh;
                }
                DrawCursorInfo(_CursorPos);
                DrawCursorGraphList(_CursorPos);
                VibrationChannel c = Common.dak2VCh(SelCh);
                // If the previously selected kind's channel is no longer valid or displayed,
                // another channel is chosen for the same band, so the list and graph cursor keep
                // pointing at a shown series.
                if (IsValidCh(_GraphIndex, 
                    c, 
                    _AS60Project[_GraphIndex].Analysis.OctaveCursorCh) == false)
                { 
                    _SelectCursorOctave = GetValidOctave(c,
                        Common.dak2band(SelCh),
                        _AS60Project[_GraphIndex].Analysis.OctaveCursorCh);
                }
                SelectCursorList();
                DrawOctaveGraphCursor();
                GraphSeriesVisibleAll();
            }

            //マスコンキー開始
            this.ParentForm.AllowDrop = true;

            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            frmDispCh.Dispose();
        }

        private void buttonCalcChDisp_Click(object sender, EventArgs e)
        {
            // Calculation-side counterpart of buttonCursorChDisp. SetGraphCursorCalc runs last, so
            // the arrow follows a selection that GetValidOctave may have replaced.
            DataAdditionKind SelCh = _SelectCursorOctaveCalc;

            FormDispCh frmDispCh = new FormDispCh();
            frmDispCh.MeasCh = _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh;

            this.ParentForm.AllowDrop = false;
            if (frmDispCh.ShowDialog(this) == DialogResult.OK)
            {
                _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh = frmDispCh.MeasCh;
                textBoxCalcCh.Text = _AS60Project[_GraphIndex].Analysis.OctaveCalculationChStr();
                if (_SelGraph == SelBandGraph.Calc)
                {
                    _SelCh = _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh;
                }
                DrawCalcInfo();
                VibrationChannel c = Common.dak2VCh(SelCh);
                if (IsValidCh(_GraphIndex,
                    c,
                    _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh) == false)
                {
                    _SelectCursorOctaveCalc = GetValidOctave(c,
                        Common.dak2band(SelCh),
                        _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh);
                }
                SelectCursorListCalc();
                GraphSeriesVisibleAll();
                DrawCursorInfo(_CursorPos);
                SetGraphCursorCalc();
            }
            this.ParentForm.AllowDrop = true;

            frmDispCh.Dispose();
        }

        /// <summary>
        /// Steps through the channels in the order Z to Y to X to Z; any other value goes to X. It
        /// starts from the channel after ch, so ch itself is tested only after a full cycle. The
        /// loop only ends once some X, Y or Z channel passes IsValidCh. Example: ch Y with dispCh
        /// X|Z tries X first, which passes, so the X kind of the same band is returned.
        /// </summary>
        private DataAdditionKind GetValidOctave(VibrationChannel ch, DataAdditionKind band, VibrationChannel dispCh)
        {
            do
            {
                switch(ch)
                {
                    case VibrationChannel.Z:
                        ch = VibrationChannel.Y;
                        break;
                    case VibrationChannel.Y:
                        ch = VibrationChannel.X;
                        break;
                    case VibrationChannel.X:
                        ch = VibrationChannel.Z;
                        break;
                    default:
                        ch = VibrationChannel.X;
                        break;
                }
            }
            while (IsValidCh(_GraphIndex, ch, dispCh) == false);
            return CommonConst.VX55RTGetChDataKind(ch, band);
        }

        private void tChartCursorOct_Resize(object sender, EventArgs e)
        {
            // Each resize pins the legend 50 pixels in from the right edge and 50 pixels down from
            // the top.
            tChartCursorOct.Legend.Left = tChartCursorOct.Size.Width - 50;
            tChartCursorOct.Legend.Top = 50;
        }

        /// <summary>
        /// A channel counts only if the recorded data marks it valid and every bit of Ch is set in
        /// DispCh. Example: DispCh X|Z accepts X but rejects Y.
        /// </summary>
        private bool IsValidCh(int GraphIndex, VibrationChannel Ch, VibrationChannel DispCh)
        {
            bool Condition = false;
            // 有効なチャンネル
            if (_AS60Project[GraphIndex].Data.InformationData.IsVM55ChannelValid(Ch))
            {
                // 表示対象の選択
                if ((DispCh & Ch) == Ch)
                {
                    Condition = true;
                }
            }
            return Condition;
        }

        private void panelCenterMiddle_Resize(object sender, EventArgs e)
        {
            // Splits the panel evenly; integer division drops an odd pixel, so a width of 801
            // gives two halves of 400. Each combo box is then right-aligned in its half, with its
            // label placed directly to its left.
            int w = panelCenterMiddle.Width / 2;
            panelCenterMiddleLeft.Width = w;
            panelCenterMiddleRight.Width = w;

            comboBoxCalcCalc.Left = panelCenterMiddleRight.Width - comboBoxCalcCalc.Width;
            labelCalcCalc.Left = comboBoxCalcCalc.Left - labelCalcCalc.Width;

            comboBoxCursorCalc.Left = panelCenterMiddleLeft.Width - comboBoxCursorCalc.Width;
            labelCursorCalc.Left = comboBoxCursorCalc.Left - labelCursorCalc.Width;
        }

        /// <summary>
        /// オクターブ情報が指定したChのバンド帯域に含まれているかを判断する
        /// </summary>
        bool IsDispBand(VibrationChannel ch, DataAdditionKind octave)
        {
            // Returns true only when the kind has a band, all bits of ch are in _SelCh, and that
            // band equals _SelBand. A NoData band is always false.
            DataAdditionKind octBand = Common.dak2band(octave);
            bool ret = false;

            if (octBand != DataAdditionKind.NoData)
            {
                if ((_SelCh & ch) == ch)
                {
                    if (_SelBand == octBand)
                    {
                        ret = true;
                    }
                }
            }
            return ret;
        }

        private void UpdateSelDispSeriesInCalc()
        {
            // IsDispBand reads _SelBand and _SelCh, so all three selection fields are assigned
            // before the redraw calls below.
            _SelBand = Common.dak2band(_SelectCursorOctaveCalc);
            _SelGraph = SelBandGraph.Calc;
            _SelCh = _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh;
            GraphSeriesVisibleAll();
            DrawCursorInfo(_CursorPos);
        }

        private void UpdateSelSeriesInCursor()
        {
            // Cursor-graph counterpart: the shared selection takes the band of _SelectCursorOctave
            // and the cursor graph's channel set.
            _SelBand = Common.dak2band(_SelectCursorOctave);
            _SelGraph = SelBandGraph.Cursor;
            _SelCh = _AS60Project[_GraphIndex].Analysis.OctaveCursorCh;
            GraphSeriesVisibleAll();
            DrawCursorInfo(_CursorPos);
        }

        private void GraphVX55RT_Paint(object sender, PaintEventArgs e)
        {

            // _CursorControl is true only while SetGraphCursor repositions the cursor on each
            // paint, and is reset right after.
            _CursorControl = true;
            SetGraphCursor();
            _CursorControl = false;

        }

        /// <summary>
        /// Refreshes cursor info, the cursor list and the octave graph cursor for cursorPos. Unlike
        /// the step buttons, it does not change the selection range or raise any event.
        /// </summary>
        public override void UpdateCursorInfo(DateTime cursorPos)
        {
            DrawCursorInfo(cursorPos);
            DrawCursorGraphList(cursorPos);
            DrawOctaveGraphCursor();
        }

        #endregion

        #region その他イベント ハンドラ
        #endregion

        #region Windows Form デザイナで生成されたコード
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose call, not from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        
    }
}
