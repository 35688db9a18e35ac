/*
 * Turns user actions on the octave-analysis view into updates of the view's shared selection state
 * and its redraws. The calc chart's cursor tool and listViewCalc are kept in step both ways:
 * DoCursorCalcChangeEventHandler turns a cursor X position into a DataAdditionKind and selects the
 * matching list item, and SetGraphCursorCalc places the cursor for the stored kind. Both
 * directions use the same table choice, driven by machine type and octave range. The range buttons
 * step the range start or end to the previous or next cursor location, bounded by the review range
 * and the other end, then redraw and notify synced listeners. The combo-box helpers rebuild the
 * result-type items from the configured LN values and keep the current selections.
 */
namespace Drameza.ELVERIX.AS60.Analysis
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Steema.TeeChart.Styles;
    using Steema.TeeChart.Tools;

    public partial class GraphOctave : GraphBase
    {
        #region CursorGraph
        /// <summary>
        /// カーソルグラフ CursorChangeイベントハンドラー
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント引数</param>
        private void DoCursorCalcChangeEventHandler(object sender, CursorChangeEventArgs e)
        {
            CursorTool triggerTool = (CursorTool)this.tChartCalc.Tools[CursorToolIndex];
            // Stays Main when the rounded index hits none of the fixed positions and matches no
            // value in the chosen dictionary.
            DataAdditionKind select = DataAdditionKind.Main;

            // Rounds the cursor X to the nearest whole position by adding 0.5 and truncating, for
            // example 1.6 gives 2 and 3.4 gives 3.
            int index = (int)(e.XValue + 0.5);

            // Any cursor change raised while _CursorControlCalc is set is ignored, so a change
            // caused by this handler's own list update cannot re-enter it.
            if (_CursorControlCalc)
            {
                return;
            }
            else
            {
                // The first change after _FirstCursorCalc is set only clears the flag and enables
                // timerCalc, and no selection is made from it.
                if (_FirstCursorCalc)
                {
                    _FirstCursorCalc = false;
                    timerCalc.Enabled = true;
                    return;
                }
                try
                {

                    // Set before the list is touched and cleared in the finally block, so the
                    // guard is released on the early return below and on exceptions.
                    _CursorControlCalc = true;
                    // Positions 0, 2 and 4 are fixed slots for Sub, Main and POA, and every other
                    // position is looked up in an octave index table.
                    switch (index)
                    {
                        case 0:
                            select = DataAdditionKind.Sub;
                            break;
                        case 2:
                            select = DataAdditionKind.Main;
                            break;
                        case 4:
                            select = DataAdditionKind.POA;
                            break;
                        default:
                            Dictionary<DataAdditionKind, int> octave1 = null;
                            Dictionary<DataAdditionKind, int> octave3 = null;

                            // SXA1RT data uses its own tables whatever OctaveRange says, and other
                            // machines pick the Low, Mid or All tables from the project's octave
                            // range.
                            if (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                            {
                                octave1 = AnalysisConstRT.Octave1_SXA1ListIndex;
                                octave3 = AnalysisConstRT.Octave3_SXA1ListIndex;
                            }
                            else
                            {
                                switch (this._AS60Project[_GraphIndex].Analysis.OctaveRange)
                                {
                                    case DisplayOctaveRange.Low:
                                        octave1 = AnalysisConstRT.Octave1_LowListIndex;
                                        octave3 = AnalysisConstRT.Octave3_LowListIndex;
                                        break;
                                    case DisplayOctaveRange.Mid:
                                        octave1 = AnalysisConstRT.Octave1_MidListIndex;
                                        octave3 = AnalysisConstRT.Octave3_MidListIndex;
                                        break;
                                    case DisplayOctaveRange.All:
                                        octave1 = AnalysisConstRT.Octave1_AllListIndex;
                                        octave3 = AnalysisConstRT.Octave3_AllListIndex;
                                        break;
                                }
                            }
                            // Oct1 and OctB are looked up in the 1-octave table and any other mode
                            // in the 1/3-octave table. The search compares values and takes the
                            // first key whose index equals the rounded position.
                            if (this._AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct1
                              || this._AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.OctB)
                            {
                                foreach (KeyValuePair<DataAdditionKind, int> kvp in octave1)
                                {
                                    if (index == kvp.Value)
                                    {
                                        select = kvp.Key;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                foreach (KeyValuePair<DataAdditionKind, int> kvp in octave3)
                                {
                                    if (index == kvp.Value)
                                    {
                                        select = kvp.Key;
                                        break;
                                    }
                                }
                            }
                            break;
                    }

                    // When the same kind is already selected, the list is left alone; the finally
                    // block still clears the guard.
                    if (_SelectCursorOctaveCalc == select)
                    {
                        return;
                    }
                    _SelectCursorOctaveCalc = select;
                    SelectCursorListCalc();
                }
                finally
                {
                    _CursorControlCalc = false;
                }
            }
        }


        /// <summary>
        /// カーソルリストビュー選択位置の更新
        /// </summary>
        private void SelectCursorListCalc()
        {
            // Scans the items in order and stops at the first item whose Tag, cast to
            // DataAdditionKind, equals the stored kind. If none matches, the stored index and the
            // list selection are unchanged. Each Tag must hold a DataAdditionKind for the cast to
            // succeed.
            for (int i = 0; i < this.listViewCalc.Items.Count; i++)
            {
                if ((DataAdditionKind)this.listViewCalc.Items[i].Tag == _SelectCursorOctaveCalc)
                {
                    // Keeps the item's position in _SelectCursorOctaveIndexCalc alongside the
                    // selected kind.
                    _SelectCursorOctaveIndexCalc = i;
                    this.listViewCalc.Items[i].Selected = true;
                    // Scrolls the list so the selected item is visible even when it was out of
                    // view.
                    this.listViewCalc.EnsureVisible(i);
                    break;
                }
            }
        }



        /// <summary>
        /// カーソルグラフ上のカーソル位置を現在の値に移動
        /// </summary>
        private void SetGraphCursorCalc()
        {
            // Does the reverse of the cursor-change handler, placing the cursor for
            // _SelectCursorOctaveCalc with the same fixed slots and tables.
            CursorTool triggerTool = (CursorTool)this.tChartCalc.Tools[CursorToolIndex];

            switch (_SelectCursorOctaveCalc)
            {
                // NoData leaves the cursor where it is.
                case DataAdditionKind.NoData:
                    break;
                case DataAdditionKind.Main:
                    triggerTool.XValue = 2;
                    break;
                case DataAdditionKind.Sub:
                    triggerTool.XValue = 0;
                    break;
                case DataAdditionKind.POA:
                    triggerTool.XValue = 4;
                    break;
                default:
                    Dictionary<DataAdditionKind, int> octave1 = null;
                    Dictionary<DataAdditionKind, int> octave3 = null;

                    if (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                    {
                        octave1 = AnalysisConstRT.Octave1_SXA1ListIndex;
                        octave3 = AnalysisConstRT.Octave3_SXA1ListIndex;
                    }
                    else { 
                        switch (this._AS60Project[_GraphIndex].Analysis.OctaveRange)
                        {
                            case DisplayOctaveRange.Low:
                                octave1 = AnalysisConstRT.Octave1_LowListIndex;
                                octave3 = AnalysisConstRT.Octave3_LowListIndex;
                                break;
                            case DisplayOctaveRange.Mid:
                                octave1 = AnalysisConstRT.Octave1_MidListIndex;
                                octave3 = AnalysisConstRT.Octave3_MidListIndex;
                                break;
                            case DisplayOctaveRange.All:
                                octave1 = AnalysisConstRT.Octave1_AllListIndex;
                                octave3 = AnalysisConstRT.Octave3_AllListIndex;
                                break;
                        }
                    }
                    // The 1-octave table is checked before the 1/3-octave table, without reading
                    // AnalysisOctaveMode. A kind found in neither table leaves the cursor unmoved.
                    if (octave1.ContainsKey(_SelectCursorOctaveCalc))
                    {
                        //1オクターブ
                        triggerTool.XValue = octave1[_SelectCursorOctaveCalc];
                    }
                    else if (octave3.ContainsKey(_SelectCursorOctaveCalc))
                    {
                        //1/3オクターブ
                        triggerTool.XValue = octave3[_SelectCursorOctaveCalc];
                    }
                    break;
            }
        }

        #endregion

        #region listViewSort
        /// <summary>
        /// カーソルリストビューのソート種別の表示を設定する
        /// </summary>
        private void DrawlistViewSortMarkCursor()
        {

            // The sort type is shown by which column carries the icon: column 0 for Type,
            // column 1 otherwise. Both use the descending arrow.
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
        /// 算術リストビューのソート種別の表示を設定する
        /// </summary>
        private void DrawlistViewSortMarkCalc()
        {

            // Shows the calc list's sort type the same way as the cursor list: column 0 for Type,
            // column 1 otherwise, both with the descending arrow.
            if (_SortTypeCalc == SortType.Type)
            {
                this.listViewCalc.SetSortIcon(0, SortOrder.Descending);
            }
            else
            {
                this.listViewCalc.SetSortIcon(1, SortOrder.Descending);
            }

        }
        #endregion

        /// <summary>
        /// Returns the band frequency text for the current graph's data. It is AttributeFreq for
        /// NA28, Band_Frequency for NX42RT, NX62RT and SXA1RT, and an empty string for any other
        /// machine type.
        /// </summary>
        private string GetPOAFreq()
        {
            if (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NA28)
            {
                return this._AS60Project[_GraphIndex].Data.InformationData.AttributeFreq;
            }
            else if (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NX42RT ||
                this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NX62RT)
            {
                return this._AS60Project[_GraphIndex].Data.InformationData.Band_Frequency;
            }
            else if (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
            {
                return this._AS60Project[_GraphIndex].Data.InformationData.Band_Frequency;
            }
            return "";
        }

        #region Event


        /// <summary>
        /// 選択オクターブレンジ変更時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxOctRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is cast straight to DisplayOctaveRange, so the item order must match
            // the enum values. After that, the octave cursor graph and the calc info are redrawn
            // for the new range.
            this._AS60Project[_GraphIndex].Analysis.OctaveRange = (DisplayOctaveRange)comboBoxOctRange.SelectedIndex;
            this.DrawOctaveGraphCursor();
            this.DrawCalcInfo();
        }


        /// <summary>
        /// 音圧レベル演算の<<ボタンが押された時の処理
        /// 演算軸開始位置を演算軸終了位置より小さくして演算軸を更新
        /// 演算軸開始が演算軸表示位置より前の場合は、演算軸表示位置まで
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSelectStartBack_Click(object sender, EventArgs e)
        {
            // Asks the project for the cursor location before the current range start. The range
            // changes only when that location passes the check below.
            DateTime next = this._AS60Project.PreviousCursorLocation(_GraphIndex, _SelectRangeStart);

            // The new start must not be earlier than ReviewSelectStartDate and must stay strictly
            // before the range end. Otherwise the click does nothing, so the range never inverts
            // or collapses to zero width.
            if (next >= this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate
                && next < this._SelectRangeEnd)
            {
                // The range end stays as it is; only the start moves.
                DateTime rangeEnd = this._SelectRangeEnd;

                // The range is set first, and then the cursor info, cursor position, cursor list
                // and octave graph are all redrawn at the new start.
                this.SetSelectRange(next, rangeEnd);
                this.DrawCursorInfo(next);
                this.SetCursorPos(next);
                this.DrawCursorGraphList(next);
                DrawOctaveGraphCursor();
                // Listeners are told only when Sync is on and a handler is attached. They get the
                // _SelectRangeStart and _SelectRangeEnd fields as read after SetSelectRange, plus
                // true and the new position.
                if (this._AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
                {
                    OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd,true, next);
                }
            }
        }

        /// <summary>
        /// 音圧レベル演算の>>ボタンが押された時の処理
        /// 演算軸開始位置を演算軸終了位置より小さくして演算軸を更新
        /// 演算軸開始が演算軸表示位置より前の場合は、演算軸表示位置まで
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSelectStartNext_Click(object sender, EventArgs e)
        {
            // Same as the back button, but it moves the start to the next cursor location with the
            // same bounds: at or after the review start and before the range end.
            DateTime next = this._AS60Project.NextCursorLocation(_GraphIndex, _SelectRangeStart);

            if (next >= this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate
                && next < this._SelectRangeEnd)
            {
                DateTime rangeEnd = this._SelectRangeEnd;
                this.SetSelectRange(next, rangeEnd);
                this.DrawCursorInfo(next);
                this.SetCursorPos(next);
                this.DrawCursorGraphList(next);
                DrawOctaveGraphCursor();
                if (this._AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
                {
                    OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, next);
                }
            }
        }



        /// <summary>
        /// 音圧レベル演算の<<ボタンが押された時の処理
        /// 演算軸終了位置を演算開始位置より大きくして演算軸を更新
        /// 演算軸終了が演算軸表示終了位置より後の場合は、演算軸表示位置まで
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSelectEndBack_Click(object sender, EventArgs e)
        {
            // Moves the range end to the previous cursor location, and the range start is kept.
            DateTime next = this._AS60Project.PreviousCursorLocation(_GraphIndex, _SelectRangeEnd);

            // The new end must not pass ReviewSelectEndDate and must stay strictly after the range
            // start, so the range keeps a positive width.
            if (next <= this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate
                    && next > this._SelectRangeStart)
            {
                DateTime start = this._SelectRangeStart;
                this.SetSelectRange(start, next);
                this.DrawCursorInfo(next);
                this.SetCursorPos(next);
                this.DrawCursorGraphList(next);
                DrawOctaveGraphCursor();
                if (this._AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
                {
                    OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd,true, next);
                }
            }
        }

        /// <summary>
        /// 音圧レベル演算の>>ボタンが押された時の処理
        /// 演算軸終了位置を演算開始位置より大きくして演算軸を更新
        /// 演算軸終了が演算軸表示終了位置より後の場合は、演算軸表示位置まで
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSelectEndNext_Click(object sender, EventArgs e)
        {
            // Moves the range end to the next cursor location with the same bounds as the end-back
            // button.
            DateTime next = this._AS60Project.NextCursorLocation(_GraphIndex, _SelectRangeEnd);

            if (next <= this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate
                    && next > this._SelectRangeStart)
            {
                DateTime start = this._SelectRangeStart;
                this.SetSelectRange(start, next);
                this.DrawCursorInfo(next);
                this.SetCursorPos(next);
                this.DrawCursorGraphList(next);
                DrawOctaveGraphCursor();
                if (this._AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
                {
                    OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd,true, next);
                }
            }
        }



        /// <summary>
        /// 音圧レベル演算表示期間変更時のイベント
        /// 左側のマーカの位置から　表示期間*1秒の範囲に表示範囲を設定する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxLength_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and returning here keeps -1 from being
            // used as an index into DisplayLengthSec.
            if (comboBoxLength.SelectedIndex == -1)
            {
                return;
            }
            DateTime start = this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            // The end is the review start plus the table's seconds for the chosen item. For
            // example, an entry of 60 with a start of 10:00:00 gives an end of 10:01:00.
            DateTime end = start.AddSeconds(AnalysisConst.DisplayLengthSec[comboBoxLength.SelectedIndex]);
            this.SetRangeDateTime(start, end, false);

            // The overview is sent the review start and end read back from the project after
            // SetRangeDateTime, not the locally computed values.
            if (OnOverviewSelectRangeChanged != null)
            {
                OnOverviewSelectRangeChanged.Invoke(_GraphIndex, this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate, this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }

        /// <summary>
        /// 算術、カーソル結果のコンボボックスの項目を更新する
        /// </summary>
        private void UpdateComboboxItems()
        {
            // Both selections are saved so that the same positions can be selected again once the
            // lists have been rebuilt.
            int select = this.comboBoxTLCalc.SelectedIndex;
            int selectCursor = this.comboBoxCursorCalc.SelectedIndex;
            // The TL handler is detached while the items are cleared and the selection is
            // restored, so neither step runs comboBoxTLCalc_SelectedIndexChanged. It is attached
            // again at the end.
            this.comboBoxTLCalc.SelectedIndexChanged -= new EventHandler(comboBoxTLCalc_SelectedIndexChanged);

            this.comboBoxTLCalc.Items.Clear();
            this.comboBoxCursorCalc.Items.Clear();

            // Copies the configured LN values into _CursorLN, which must be long enough to hold
            // them.
            AS60Config.Instance().CommonConfig.LN.CopyTo(this._CursorLN);
            // Builds nine labels: four fixed names, then "L" plus each of the first five LN
            // values, for example a value of 5 gives "L5". Since the order is fixed, a saved index
            // still points to the same kind of result.
            string[] comboItems = { "Leq", "LE", "Lmax", "Lmin", "L" + this._CursorLN[0].ToString(), "L" + this._CursorLN[1].ToString(), "L" + this._CursorLN[2].ToString(), "L" + this._CursorLN[3].ToString(), "L" + this._CursorLN[4].ToString() };
            for (int i = 0; i < comboItems.Length; i++)
            {
                this.comboBoxTLCalc.Items.Add(comboItems[i]);
                this.comboBoxCursorCalc.Items.Add(comboItems[i]);
            }

            // A saved index of -1 is restored as "no selection".
            this.comboBoxTLCalc.SelectedIndex = select;
            this.comboBoxCursorCalc.SelectedIndex = selectCursor;

            this.comboBoxTLCalc.SelectedIndexChanged += new EventHandler(comboBoxTLCalc_SelectedIndexChanged);

        }

        /// <summary>
        /// 算術、カーソル結果(オクターブ分析)のコンボボックスの項目を更新する
        /// </summary>
        private void UpdateComboboxItemsCalc()
        {
            // Works like UpdateComboboxItems, but for comboBoxCalcCalc with _CalcLN. No handler is
            // detached here, so restoring the index can raise the combo's own change event.
            int select = this.comboBoxCalcCalc.SelectedIndex;
            this.comboBoxCalcCalc.Items.Clear();

            AS60Config.Instance().CommonConfig.LN.CopyTo(this._CalcLN);
            string[] comboItems = { "Leq", "LE", "Lmax", "Lmin", "L" + this._CalcLN[0].ToString(), "L" + this._CalcLN[1].ToString(), "L" + this._CalcLN[2].ToString(), "L" + this._CalcLN[3].ToString(), "L" + this._CalcLN[4].ToString() };
            for (int i = 0; i < comboItems.Length; i++)
            {
                this.comboBoxCalcCalc.Items.Add(comboItems[i]);
            }

            this.comboBoxCalcCalc.SelectedIndex = select;

        }
        #endregion

        #region virtual method
        /// <summary>
        /// カーソルの位置と表示を更新する
        /// </summary>
        /// <param name="cursorPos"></param>
        public override void UpdateCursorInfo(DateTime cursorPos)
        {
            // Redraws, in order, the cursor text info, the cursor graph list and the octave graph
            // for the given position.
            this.DrawCursorInfo(cursorPos);
            this.DrawCursorGraphList(cursorPos);
            this.DrawOctaveGraphCursor();
        }
        #endregion

        #region デストラクタ
        /// <summary>
        /// リソースを破棄する
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit dispose, and the base class
            // is always called.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
