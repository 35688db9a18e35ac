/*
 * Builds the cursor-readout lists, the clipboard text and some control state for a VX55RT graph
 * that has one cursor time. DrawCursorInfo fills listViewCursorRight straight from the cursor
 * sample and marks points on the chart's symbol series. DrawCursorGraphList gathers the 1/1 and
 * 1/3 octave items into _SortItemListCursor, and DrawCursorGraphListSort then sorts and shows them
 * in listViewCursor. CursorCopy serializes that same sorted list, so a draw has to come before a
 * copy. _CursorPos is shared state: each draw stores the cursor time there, and the sort and copy
 * steps read the cursor sample again from it. The rest of the file sizes the panels, syncs the
 * range pickers, fills the statistic combo boxes and resets the cursor.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;


namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class GraphVX55RT : GraphBase
    {
        /// <summary>
        ///  측정모드가 Leq일때의 커서 리스트뷰 데이터를 추가합니다.
        /// </summary>
        protected void AddCursorListViewLeq(Steema.TeeChart.Styles.Line Lines, ListViewItem Lvi, DateTime cursorPos, int DispCount, Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItem CursorInfo, VibrationChannel ch, DataKind dk, DataAdditionKind dak)
        {
            // Does nothing for a channel that the measurement's information data reports as
            // invalid, so no row appears for that axis.
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                string s = "";
                // The octave items are built for the chosen time-level statistic (TimeLevelKind),
                // so the value shown matches the time-level graph rather than a fixed Leq.
                foreach (Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItems ci in CursorInfo.VX55RTOctaveData(_AS60Project[_GraphIndex].Data.InformationData, _AS60Project[_GraphIndex].Analysis.TimeLevelKind))
                {
                    s = "";
                    if (ci.Addition == dak)
                    {
                        // The dk argument is replaced here, so every row in this method is
                        // labelled with DataKind.Lv whatever the caller passed.
                        dk = DataKind.Lv;

                        // Items that are not set to display still get a row, but with a "#" prefix
                        // on the label, and they are never plotted.
                        if (!CheckDisplayItem(ci.Octave))
                        {
                            s = "#";
                        }
                        else if (DispCount == 1)
                        {
                            // A marker point goes onto the chart only when exactly one display
                            // item is active (DispCount counted in DrawCursorInfo). With several
                            // active items no marker is drawn.
                            Lines.Add(cursorPos, ci.Value);
                        }

                        Lvi = listViewCursorRight.Items.Add(s + StringAdapter.VibrationToStr(dk, ci.Octave));
                        Lvi.SubItems.Add(this.SelectGraphProc().CursorValueToString(ci.Value));
                        // Stops at the first item whose Addition matches, so each call adds at
                        // most one row.
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// カーソル位置のリストビューを表示します
        /// </summary>
        /// <param name="cursorPos">カーソル位置</param>
        public override void DrawCursorInfo(DateTime cursorPos)
        {
            // cnt counts the active display rows and is passed down as DispCount to decide whether
            // chart markers are drawn.
            int cnt = 0;
            // Storing the cursor time lets the later sort, copy and refresh steps read it back
            // without a parameter.
            _CursorPos = cursorPos;
            // BeginUpdate is paired with EndUpdate in the finally block, so the list repaints once
            // even when the method returns early or throws.
            this.listViewCursorRight.BeginUpdate();
            try
            {
                // 有効なデータ数をカウント
                for (int i = 0; i < this.listViewDisp.Items.Count; i++)
                {
                    Drameza.ELVERIX.AS60.DataProcess.CalcItemsBase calcItem = (Drameza.ELVERIX.AS60.DataProcess.CalcItemsBase)this.listViewDisp.Items[i].Tag;
                    // An item counts as active when its calculation flag is set or when its band
                    // is currently shown.
                    bool isDispBand = IsDispBand(Common.dak2VCh(calcItem.Octave), Common.dak2band(calcItem.Octave));
                    // Analysis.CalcItem is indexed in parallel with listViewDisp, so it must have
                    // at least as many entries as that list has rows.
                    if (_AS60Project[_GraphIndex].Analysis.CalcItem[i] || isDispBand)
                    {
                        cnt++;
                    }
                }
                // The list is cleared before the cursor sample is fetched, so a missing sample
                // leaves the list empty instead of stale.
                this.listViewCursorRight.Items.Clear();
                try
                {
                    // カーソル位置のデータを取得
                    Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItem CursorInfo = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, cursorPos, false);
                    // No sample exists at this cursor time (for example, outside the recorded
                    // range). The method leaves the already-cleared list as it is.
                    if (CursorInfo == null) { return; }

                    // カーソル共通データの表示
                    ListViewItem lvi = this.listViewCursorRight.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Date);
                    lvi.SubItems.Add(StringAdapter.DateToString(CursorInfo.EventDateTime));
                    lvi = this.listViewCursorRight.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Time);
                    lvi.SubItems.Add(StringAdapter.LongTimeToString(CursorInfo.EventDateTime));
                    Steema.TeeChart.Styles.Line chartMarkSeries = ((Steema.TeeChart.Styles.Line)this.tChartGraph[AnalysisConstVX55RT.GraphSelectSymbol]);
                    // Old markers are removed on every redraw, so at most the markers for the
                    // current cursor stay on the chart.
                    chartMarkSeries.Clear();
                    System.Globalization.NumberFormatInfo num = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name, false).NumberFormat;
                    num.NumberDecimalSeparator = ".";

                    // Maps each 1/3-octave band addition kind to the vibration channel it belongs
                    // to; both modes walk it to add one row per band.
                    Dictionary<DataAdditionKind, VibrationChannel> bandDatas = AnalysisConstVX55RT.GetBandCh();

                    // Measurement modes other than Lp and Leq add nothing past the date and time
                    // rows.
                    switch (this._AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
                    {
                        case StoreMeasurementMode.Lp:
                            // 測定モード　Lp
                            AddCursorListView(chartMarkSeries, lvi, cursorPos, cnt, CursorInfo, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvx);
                            AddCursorListView(chartMarkSeries, lvi, cursorPos, cnt, CursorInfo, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvy);
                            AddCursorListView(chartMarkSeries, lvi, cursorPos, cnt, CursorInfo, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvz);
                            AddCursorListView(chartMarkSeries, lvi, cursorPos, cnt, CursorInfo, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvax);
                            AddCursorListView(chartMarkSeries, lvi, cursorPos, cnt, CursorInfo, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvay);
                            AddCursorListView(chartMarkSeries, lvi, cursorPos, cnt, CursorInfo, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvaz);
                            // A "1/3 oct." caption row with an empty value, then the band title
                            // row, separate the per-axis values from the per-band values.
                            lvi = this.listViewCursorRight.Items.Add("1/3 oct.");
                            lvi.SubItems.Add("");
                            lvi = this.listViewCursorRight.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FreqBandTitle);
                            lvi.SubItems.Add(_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
                            foreach (var bv in bandDatas)
                            {
                                AddCursorListView(chartMarkSeries, lvi, cursorPos, cnt, CursorInfo, bv.Value, DataKind.Lv, bv.Key);
                            }
                            // A blank spacer row comes before the dynamic-attribute row, which
                            // only Lp mode shows.
                            lvi = this.listViewCursorRight.Items.Add("");
                            lvi.SubItems.Add("");
                            lvi = this.listViewCursorRight.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphVM_DynamicAttr);
                            // The stored text "630 ms" is shown as "0.63s". Any other
                            // attribute-time text is shown unchanged.
                            if (this._AS60Project[_GraphIndex].Data.InformationData.AttributeTime == "630 ms") //0.63s
                            {
                                lvi.SubItems.Add("0.63s");
                            }
                            else
                            {
                                lvi.SubItems.Add(this._AS60Project[_GraphIndex].Data.InformationData.AttributeTime);
                            }
                            break;
                        case StoreMeasurementMode.Leq:
                            // 測定モード　Leq
                            AddCursorListViewLeq(chartMarkSeries, lvi, cursorPos, cnt, CursorInfo, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvx);
                            AddCursorListViewLeq(chartMarkSeries, lvi, cursorPos, cnt, CursorInfo, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvy);
                            AddCursorListViewLeq(chartMarkSeries, lvi, cursorPos, cnt, CursorInfo, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvz);
                            AddCursorListViewLeq(chartMarkSeries, lvi, cursorPos, cnt, CursorInfo, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvax);
                            AddCursorListViewLeq(chartMarkSeries, lvi, cursorPos, cnt, CursorInfo, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvay);
                            AddCursorListViewLeq(chartMarkSeries, lvi, cursorPos, cnt, CursorInfo, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvaz);
                            lvi = this.listViewCursorRight.Items.Add("1/3 oct.");
                            lvi.SubItems.Add("");
                            lvi = this.listViewCursorRight.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FreqBandTitle);
                            lvi.SubItems.Add(_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
                            foreach (var bv in bandDatas)
                            {
                                AddCursorListViewLeq(chartMarkSeries, lvi, cursorPos, cnt, CursorInfo, bv.Value, DataKind.Lv, bv.Key);
                            }
                            break;
                    }
                }
                catch { }
            }
            finally
            {
                this.listViewCursorRight.EndUpdate();
            }
        }

        /// <summary>
        /// Finds the first display row whose item has both this data kind and this addition kind. A
        /// checked row returns true, an unchecked row returns whether its band is shown, and no
        /// match returns false.
        /// </summary>
        bool CheckDisplayItem(DataKind dk, DataAdditionKind dak)
        {
            for (int i = 0; i < this.listViewDisp.Items.Count; i++)
            {
                Drameza.ELVERIX.AS60.DataProcess.CalcItemsBase calcItem = (Drameza.ELVERIX.AS60.DataProcess.CalcItemsBase)this.listViewDisp.Items[i].Tag;
                if(calcItem.Index == dk && calcItem.Octave == dak)
                {
                    VibrationChannel ch = Common.dak2VCh(calcItem.Octave);
                    bool isDispBand = false;
                    if (IsDispBand(ch, calcItem.Octave))
                    {
                        isDispBand = true;
                    }
                    // An unchecked row can still count as displayed when IsDispBand reports its
                    // band as shown.
                    if (!this.listViewDisp.Items[i].Checked) {
                        return isDispBand;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Like the two-argument overload but matches on addition kind alone. j moves with i, since
        /// it is incremented only on non-matching rows and the loop returns on the first match.
        /// </summary>
        bool CheckDisplayItem(DataAdditionKind dak)
        {
            int j = 0;
            for (int i = 0; i < this.listViewDisp.Items.Count; i++)
            {
                Drameza.ELVERIX.AS60.DataProcess.CalcItemsBase calcItem = (Drameza.ELVERIX.AS60.DataProcess.CalcItemsBase)this.listViewDisp.Items[i].Tag;

                if(calcItem.Octave == dak)
                {
                    VibrationChannel ch = Common.dak2VCh(calcItem.Octave);
                    bool isDispBand = false;
                    if (IsDispBand(ch, calcItem.Octave))
                    {
                        isDispBand = true;
                    }
                    // j equals i here, so this reads the Checked state of the row that just
                    // matched.
                    if (!this.listViewDisp.Items[j].Checked)
                    {
                        return isDispBand;
                    }
                    return true;
                }
                j++;
            }
            return false;
        }

        /// <summary>
        /// カーソル位置のリストビュー選択情報を振動加速度　1/1OCTにあるのリストへ
        /// </summary>
        protected void AddOctCursorList(List<Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItems> List, Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItem CursorInfo, VibrationChannel ch,
                                        DataKind dk, DataAdditionKind dak)
        {
            // Both conditions must hold: the channel is valid for the measurement, and every bit
            // of ch is set in the OctaveCursorCh flags. With flags X|Y, for example, X passes and
            // Z fails.
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch) &&
                (_AS60Project[_GraphIndex].Analysis.OctaveCursorCh & ch) == ch)
            {
                // Takes the first cursor item whose addition kind and data kind both match, so at
                // most one item is appended per call.
                foreach (Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItems ci in CursorInfo.CalcItems)
                {
                    if (ci.Addition == dak && ci.Index == dk)
                    {
                        List.Add(ci);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 全積算データの選択情報を振動加速度　1/1OCTにあるのリストへ
        /// </summary>
        protected void AddOctCalcList(List<Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItems> List, VibrationChannel ch,
                                        DataKind dk, DataAdditionKind dak)
        {
            // Same gate as AddOctCursorList, but checked against the OctaveCalculationCh flags.
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch) &&
                (_AS60Project[_GraphIndex].Analysis.OctaveCalculationCh & ch) == ch)
            {
                // Reads from the first statistics entry only, with octave data built for
                // OctaveCalculationKind. Matching is on addition kind alone, so dk plays no part
                // in the selection.
                foreach (Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItems ci in this._AnalysisiStatisticsData[0].VX55RTOctaveData(_AS60Project[_GraphIndex].Data.InformationData, _AS60Project[_GraphIndex].Analysis.OctaveCalculationKind))
                {
                    if (ci.Addition == dak)
                    {
                        List.Add(ci);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills _SortItemListCursor from the sample at cursorPos and then hands off to
        /// DrawCursorGraphListSort, which reads the sample again from the _CursorPos stored here.
        /// </summary>
        public void DrawCursorGraphList(DateTime cursorPos)
        {
            _CursorPos = cursorPos;
            try
            {
                Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItem CursorInfo = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, cursorPos, false);
                // On a missing sample the earlier contents of _SortItemListCursor are kept,
                // because the Clear below is never reached.
                if (CursorInfo == null) { return; }
                // Clearing first means every call rebuilds the lists from scratch instead of
                // adding onto old entries.
                _SortItemListCursor.Clear();
                switch (this._AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
                {
                    case StoreMeasurementMode.Lp:
                        // 測定モード　Lp
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvx);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvy);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvz);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvax);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvay);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvaz);

                        Dictionary<DataAdditionKind, VibrationChannel> bandDatas = AnalysisConstVX55RT.GetBandCh();
                        foreach (var bv in bandDatas)
                        {
                            AddOctCursorList(_SortItemListCursor.Oct3List, CursorInfo, bv.Value, DataKind.Lv, bv.Key);
                        }
                        break;
                    case StoreMeasurementMode.Leq:
                        // 測定モード　Leq
                        DataKind dk = CommonConst.dictDataDispKind[this._AS60Project[_GraphIndex].Analysis.OctaveCursorKind];
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.X, dk, DataAdditionKind.Lvx);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.Y, dk, DataAdditionKind.Lvy);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.Z, dk, DataAdditionKind.Lvz);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.X, dk, DataAdditionKind.Lvax);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.Y, dk, DataAdditionKind.Lvay);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.Z, dk, DataAdditionKind.Lvaz);

                        Dictionary<DataAdditionKind, VibrationChannel> bandDatas2 = AnalysisConstVX55RT.GetBandCh();
                        foreach (var bv in bandDatas2)
                        {
                            AddOctCursorList(_SortItemListCursor.Oct3List, CursorInfo, bv.Value, dk, bv.Key);
                        }
                        break;
                }
                // Sorting and display happen only after both lists are complete.
                DrawCursorGraphListSort();
            }
            catch {
            }
        }

        /// <summary>
        /// Sorts the collected items by _SortTypeCursor and shows them. It rebuilds the rows only
        /// when the list is empty or the item count has changed, and otherwise rewrites the
        /// existing rows in place to avoid a full clear.
        /// </summary>
        private void DrawCursorGraphListSort()
        {
            int cnt = 0;
            this.listViewCursor.BeginUpdate();
            try
            {
                Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItem CursorInfo = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
                if (CursorInfo == null) { return; }
                // Sorting happens before the rows are written, so the row order follows
                // _SortTypeCursor.
                _SortItemListCursor.Sort(_SortTypeCursor);
                // 有効なデータ数をカウント
                cnt = _SortItemListCursor.FirstList.Count + this._SortItemListCursor.Oct1List.Count + this._SortItemListCursor.Oct3List.Count + this._SortItemListCursor.LastList.Count;
                // Comparing against _PrevCursorItemCount decides whether the existing row layout
                // can be reused.
                if (this.listViewCursor.Items.Count == 0 || this._PrevCursorItemCount != cnt)
                {
                    this.listViewCursor.Items.Clear();

                    // カーソル共通データの表示
                    ListViewItem lvi = this.listViewCursor.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Date);
                    lvi.SubItems.Add(StringAdapter.DateToString(CursorInfo.EventDateTime));
                    // Header rows are tagged NoData, while value rows are tagged with their
                    // addition kind, so code reading the Tag can tell the two apart.
                    lvi.Tag = DataAdditionKind.NoData;
                    lvi = this.listViewCursor.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Time);
                    lvi.SubItems.Add(StringAdapter.LongTimeToString(CursorInfo.EventDateTime));
                    lvi.Tag = DataAdditionKind.NoData;
                    //-- 共通データ部分
                    System.Globalization.NumberFormatInfo num = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name, false).NumberFormat;
                    num.NumberDecimalSeparator = ".";
                    // 1/1 OCT Data
                    for (int i = 0; i < this._SortItemListCursor.FirstList.Count; i++)
                    {
                        Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItems ci = this._SortItemListCursor.FirstList[i];
                        // FirstList rows are always labelled with DataKind.Lv, while Oct3List rows
                        // below use each item's own Index.
                        lvi = this.listViewCursor.Items.Add(StringAdapter.VibrationToStr(DataKind.Lv , ci.Octave));
                        lvi.SubItems.Add(this.SelectGraphProc().CursorValueToString(ci.Value));
                        lvi.Tag = ci.Octave;
                    }
                    lvi = this.listViewCursor.Items.Add("1/3 oct.");
                    lvi.SubItems.Add("");
                    lvi.Tag = DataAdditionKind.NoData;
                    lvi = this.listViewCursor.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FreqBandTitle);
                    lvi.SubItems.Add(_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
                    lvi.Tag = DataAdditionKind.NoData;
                    // 1/3 OCT Data
                    for (int i = 0; i < this._SortItemListCursor.Oct3List.Count; i++)
                    {
                        Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItems ci = this._SortItemListCursor.Oct3List[i];
                        lvi = this.listViewCursor.Items.Add(StringAdapter.VibrationToStr(ci.Index, ci.Octave));
                        lvi.SubItems.Add(this.SelectGraphProc().CursorValueToString(ci.Value));
                        lvi.Tag = ci.Octave;
                    }
                }
                else
                {
                    // The in-place path walks the rows in the same order the rebuild created them:
                    // date, time, FirstList, two caption rows, then Oct3List. Changing one order
                    // without the other puts values in the wrong rows.
                    int i = 0;
                    ListViewItem lvi = this.listViewCursor.Items[i++];
                    lvi.Text = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Date;
                    lvi.SubItems[1].Text = StringAdapter.DateToString(CursorInfo.EventDateTime);
                    lvi.Tag = DataAdditionKind.NoData;
                    lvi = this.listViewCursor.Items[i++];
                    lvi.Text = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Time;
                    lvi.SubItems[1].Text = StringAdapter.LongTimeToString(CursorInfo.EventDateTime);
                    lvi.Tag = DataAdditionKind.NoData;
                    //-- 共通データ部分
                    System.Globalization.NumberFormatInfo num = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name, false).NumberFormat;
                    num.NumberDecimalSeparator = ".";
                    // 1/1 OCT Data
                    for (int j = 0; j < this._SortItemListCursor.FirstList.Count; j++)
                    {
                        Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItems ci = this._SortItemListCursor.FirstList[j];
                        lvi = this.listViewCursor.Items[i++];
                        lvi.Text = StringAdapter.VibrationToStr(DataKind.Lv, ci.Octave);
                        lvi.SubItems[1].Text = this.SelectGraphProc().CursorValueToString(ci.Value);
                        lvi.Tag = ci.Octave;
                    }
                    // These two reads only step past the "1/3 oct." and band-title rows, which
                    // keep the text they had at the last rebuild.
                    lvi = this.listViewCursor.Items[i++];
                    lvi = this.listViewCursor.Items[i++];
                    // 1/3 OCT Data
                    for (int j = 0; j < this._SortItemListCursor.Oct3List.Count; j++)
                    {
                        Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItems ci = this._SortItemListCursor.Oct3List[j];

                        lvi = this.listViewCursor.Items[i++];
                        lvi.Text = StringAdapter.VibrationToStr(ci.Index, ci.Octave);
                        lvi.SubItems[1].Text = this.SelectGraphProc().CursorValueToString(ci.Value);
                        lvi.Tag = ci.Octave;
                    }
                }
                // Saved only after a successful write, so the next call compares against the
                // layout that is actually on screen.
                this._PrevCursorItemCount = cnt;
            }
            finally
            {
                this.listViewCursor.EndUpdate();
            }
        }
        /// <summary>
        /// カーソル位置情報をクリップボードへコピー
        /// </summary>
        private void CursorCopy()
        {
            string strData;
            List<string> copyDataList = new List<string>();
            Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItem CursorInfo = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
            // With no sample at the cursor, nothing is copied and the clipboard keeps its previous
            // content.
            if (CursorInfo == null) { return; }
            //-- 共通データ部分
            copyDataList.Add(StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex));
            strData = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Date + '\t' + StringAdapter.DateToString(CursorInfo.EventDateTime);
            copyDataList.Add(strData);
            strData = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Time + '\t' + StringAdapter.LongTimeToString(CursorInfo.EventDateTime);
            copyDataList.Add(strData);

            System.Globalization.NumberFormatInfo num = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name, false).NumberFormat;
            num.NumberDecimalSeparator = ".";
            // 1/1 OCT Data
            foreach (Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItems ci in this._SortItemListCursor.FirstList)
            {
                // Unlike the on-screen list, labels here are built with each item's own Index and
                // with _CursorLN, so Ln statistics get their configured numbers.
                strData = StringAdapter.VibrationToStr(ci.Index, ci.Octave, _CursorLN) + '\t' + this.SelectGraphProc().CursorValueToString(ci.Value);
                copyDataList.Add(strData);
            }

            string bandStr = string.Empty;
            // The "1/3 oct." line carries the band frequency in Lp mode. In Leq and any other mode
            // it carries the name of the chosen cursor statistic.
            switch (this._AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
            {
                case StoreMeasurementMode.Lp:
                    bandStr = this._AS60Project[_GraphIndex].Data.InformationData.Band_Frequency;
                    break;
                case StoreMeasurementMode.Leq:
                default:
                    bandStr = StringAdapter.DataDisplayKindString(this._AS60Project[_GraphIndex].Analysis.OctaveCursorKind, _CursorLN);
                    break;
            }

            copyDataList.Add("1/3 oct." + "\t" + bandStr);
            copyDataList.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FreqBandTitle + '\t' +
                             this._AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);

            // 1/3 OCT Data
            foreach (Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItems ci in this._SortItemListCursor.Oct3List)
            {
                strData = StringAdapter.VibrationToStr(ci.Index, ci.Octave, _CursorLN) + '\t' + this.SelectGraphProc().CursorValueToString(ci.Value);
                copyDataList.Add(strData);
            }

            //-- クリップボードにコピーする
            strData = "";
            StringBuilder strBuilder = new StringBuilder();
            // Lines are joined with CRLF with no trailing newline: lines "a", "b", "c" become
            // "a\r\nb\r\nc".
            for (int i = 0; i < copyDataList.Count; i++)
            {
                if (i != 0)
                {
                    strBuilder.Append("\r\n");
                }
                strBuilder.Append(copyDataList[i]);
            }
            strData = strBuilder.ToString();
            // Clipboard.SetText has to run on an STA thread, as WinForms UI handlers do.
            Clipboard.SetText(strData);
        }

        /// <summary>
        /// Sets which navigation controls this graph can use from its sync state and whether it is
        /// the selected graph.
        /// </summary>
        public override void SetSyncControlEnabled()
        {
            this.checkBoxSync.Checked = _AS60Project[_GraphIndex].Analysis.Sync;

            // The selected graph always keeps every range and cursor control enabled and returns
            // early.
            if (_GraphIndex == _AS60Project.SelectGraphIndex)
            {
                //選択中の波形の場合
                this.checkBoxSync.Enabled = true;
                this.buttonRangeUpdate.Enabled = true;
                this.comboBoxLength.Enabled = true;
                this.buttonSelectStartBack.Enabled = true;
                this.buttonSelectStartNext.Enabled = true;
                this.buttonSelectEndBack.Enabled = true;
                this.buttonSelectEndNext.Enabled = true;
                this.buttonSelectRangeUpdate.Enabled = true;
                this.buttonCursorPrev.Enabled = true;
                this.buttonCursorNext.Enabled = true;
                return;
            }

            // On any other graph, range and cursor controls are enabled only while this graph is
            // not synced.
            this.buttonRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
            this.comboBoxLength.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
            this.buttonSelectStartBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
            this.buttonSelectStartNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
            this.buttonSelectEndBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
            this.buttonSelectEndNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
            this.buttonSelectRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
            this.buttonCursorPrev.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
            this.buttonCursorNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;

            //この波形が同期中の波形のとき、同期チェックボックスを有効にしておく必要がある。
            if (_AS60Project[_AS60Project.SelectGraphIndex].Analysis.Sync)
            {
                this.checkBoxSync.Enabled = true;
            }
            else
            {
                this.checkBoxSync.Enabled = false;
            }
        }

        /// <summary>
        /// リストビューのサイズを合わせる
        /// </summary>
        public override void SetListViewSize()
        {
            if (AS60Config.Instance().AnalysisConfig.LargeMode == LargeMode.Large)
            {
                //---左リストビュー
                this.panelBottomLeft.Width = 190;
                this.listViewCursor.Font = new System.Drawing.Font(this.listViewCursor.Font.Name, 12f);
                this.listViewCursor.Columns[0].Width = 80;  // Name
                this.listViewCursor.Columns[1].Width = 90;  // Value

                //---右：カーソル
                this.panelRight.Width = 300;
                this.listViewCursorRight.Font = new System.Drawing.Font(this.listViewCursorRight.Font.Name, 12f);
                this.listViewCursorRight.Columns[0].Width = 120;  // Name
                this.listViewCursorRight.Columns[1].Width = 140;  // Value

                //---右：表示項目
                this.listViewDisp.Font = new System.Drawing.Font(this.listViewDisp.Font.Name, 12f);
                this.listViewDisp.Columns[0].Width = 120;  // Name
                this.listViewDisp.Columns[1].Width = 140;  // Value
                this.panelBottomRight.Width = 300;
                this.listViewCalc.Font = new System.Drawing.Font(this.listViewCalc.Font.Name, 12f);
                this.listViewCalc.Columns[0].Width = 120;  // Name
                this.listViewCalc.Columns[1].Width = 140;  // Value
            }
            else
            {
                //---左リストビュー
                this.panelBottomLeft.Width = 170;
                this.listViewCursor.Font = new System.Drawing.Font(this.listViewCursor.Font.Name, 8f);
                this.listViewCursor.Columns[0].Width = 90;  // Name
                this.listViewCursor.Columns[1].Width = 60;  // Value

                //---右：カーソル
                this.panelRight.Width = 200;
                this.listViewCursorRight.Font = new System.Drawing.Font(this.listViewCursorRight.Font.Name, 8f);
                this.listViewCursorRight.Columns[0].Width = 80;  // Name
                this.listViewCursorRight.Columns[1].Width = 80;  // Value

                //---右：表示項目
                this.listViewDisp.Font = new System.Drawing.Font(this.listViewDisp.Font.Name, 8f);
                this.listViewDisp.Columns[0].Width = 80;  // Name
                this.listViewDisp.Columns[1].Width = 80;  // Value
                this.panelBottomRight.Width = 200;
                this.listViewCalc.Font = new System.Drawing.Font(this.listViewCalc.Font.Name, 8f);
                this.listViewCalc.Columns[0].Width = 80;  // Name
                this.listViewCalc.Columns[1].Width = 80;  // Value
            }
        }

        /// <summary>
        /// Despite the name, this first sets the graph's Sync flag and checkbox, and then changes
        /// the graph-number label's style and the checkbox caption to match.
        /// </summary>
        public override void SetTitleFont(bool value)
        {
            _AS60Project[_GraphIndex].Analysis.Sync = value;
            this.checkBoxSync.Checked = value;


            Steema.TeeChart.Tools.CursorTool CT = (Steema.TeeChart.Tools.CursorTool)this.tChartGraph.Tools[0];
            if (value)
            {
                this.labelGraphNo.Font = new System.Drawing.Font(this.labelGraphNo.Font.Name, 10f, System.Drawing.FontStyle.Bold);
                this.labelGraphNo.ForeColor = System.Drawing.Color.Blue;
                this.checkBoxSync.Text = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_SyncSource;
                // Turning sync on activates the first chart tool (cast to the cursor tool).
                // Turning it off leaves that tool's Active state unchanged.
                CT.Active = true;
            }
            else
            {
                this.labelGraphNo.Font = new System.Drawing.Font(this.labelGraphNo.Font.Name, 8f);
                this.labelGraphNo.ForeColor = System.Drawing.Color.Black;
                this.checkBoxSync.Text = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Sync;
            }
        }

        //コントロールに表示範囲を出す
        private void SetCtrlRange()
        {
            //選択グラフで変化する
            this.dateTimePickerRangeStart.Value = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            // The pickers and the bottom axis both take the review start and end dates. The axis
            // needs them as OLE Automation dates because TeeChart date axes use double values.
            this.dateTimePickerRangeEnd.Value = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;

            //ズーム解除
            this.tChartGraph.Chart.Axes.Bottom.Minimum = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            this.tChartGraph.Chart.Axes.Bottom.Maximum = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate.ToOADate();

            // The date notation is set before the series are selected, since SelectGraphSeries
            // depends on the HOUR_MINUTE notation.
            SetDateNotation();

            //波形の系列描画（HOUR_MINUTE表記の際に必要)
            SelectGraphSeries();
        }

        //コントロールに抽出範囲を出す
        private void SetCtrlSelectRange()
        {
            // Works on local copies, so a reversed range is shown in order while _SelectRangeStart
            // and _SelectRangeEnd keep their stored order.
            DateTime start = _SelectRangeStart;
            DateTime end = _SelectRangeEnd;

            //日付の逆転チェック
            if (start > end)
            {
                // Swaps when start is later than end: a start of 12:00 and an end of 10:00 is
                // shown as 10:00 to 12:00.
                DateTime tmp = start;
                start = end;
                end = tmp;
            }

            this.dateTimePickerSelectStart.Value = start;
            this.dateTimePickerSelectEnd.Value = end;
        }

        /// <summary>
        /// The combo items must be filled before SelectedIndex is set below. Otherwise the index
        /// could point past an empty item list.
        /// </summary>
        private void ComboboxSetting()
        {
            UpdateComboboxItems();
            UpdateComboboxItemsCalc();

            switch (this._AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
            {
                // Lp mode has no statistic choice for the time-level and cursor graphs, so their
                // labels and combos are hidden.
                case StoreMeasurementMode.Lp:
                    this.labelTLCalc.Visible = false;
                    this.labelCursorCalc.Visible = false;
                    this.comboBoxTLCalc.Visible = false;
                    this.comboBoxCursorCalc.Visible = false;
                    break;
                case StoreMeasurementMode.Leq:
                    this.labelTLCalc.Visible = true;
                    this.labelCursorCalc.Visible = true;
                    this.comboBoxTLCalc.Visible = true;
                    this.comboBoxCursorCalc.Visible = true;
                    this.comboBoxTLCalc.SelectedIndex = CommonConst.VX55RTDispKind2CmbIdx(this._AS60Project[_GraphIndex].Analysis.TimeLevelKind);
                    this.comboBoxCursorCalc.SelectedIndex = CommonConst.VX55RTDispKind2CmbIdx(this._AS60Project[_GraphIndex].Analysis.OctaveCursorKind);
                    break;
            }
            // The calculation-statistic combo is set in every mode, which is why it sits outside
            // the switch.
            this.comboBoxCalcCalc.SelectedIndex = CommonConst.VX55RTDispKind2CmbIdx(this._AS60Project[_GraphIndex].Analysis.OctaveCalculationKind);
        }

        /// <summary>
        /// Fills the time-level and cursor statistic combos with the same eight entries and keeps
        /// their current selections across the refill.
        /// </summary>
        private void UpdateComboboxItems()
        {
            int tlcidx = this.comboBoxTLCalc.SelectedIndex;
            int ccidx = this.comboBoxCursorCalc.SelectedIndex;
            // The time-level handler is detached while the items are cleared and refilled, so the
            // index changes this causes do not run it. It is attached again at the end.
            this.comboBoxTLCalc.SelectedIndexChanged -= comboBoxTLCalc_SelectedIndexChanged;
            this.comboBoxTLCalc.Items.Clear();
            this.comboBoxCursorCalc.Items.Clear();

            // CopyTo needs _CursorLN to be at least as long as the configured LN array, and the
            // five L entries below read indices 0 to 4.
            AS60Config.Instance().CommonConfig.LN.CopyTo(_CursorLN);
            // The first three entries are fixed, and the other five are "L" plus a configured
            // percentile. A value of 90 in slot 3, for example, gives "L90" at index 6.
            string[] item = { "Leq" , "Lmax", "Lmin",
                    "L" + _CursorLN[0].ToString(),
                    "L" + _CursorLN[1].ToString(),
                    "L" + _CursorLN[2].ToString(),
                    "L" + _CursorLN[3].ToString(),
                    "L" + _CursorLN[4].ToString()};
            for (int i = 0; i < item.Length; i++)
            {
                this.comboBoxTLCalc.Items.Add(item[i]);
                this.comboBoxCursorCalc.Items.Add(item[i]);
            }
            // Clearing the items reset the selection, so the saved indices are set back. A saved
            // -1 leaves the combo with nothing selected.
            this.comboBoxTLCalc.SelectedIndex = tlcidx;
            this.comboBoxCursorCalc.SelectedIndex = ccidx;
            this.comboBoxTLCalc.SelectedIndexChanged += comboBoxTLCalc_SelectedIndexChanged;
        }

        /// <summary>
        /// Works like UpdateComboboxItems for the calculation combo, but takes its percentiles into
        /// _CalcLN and detaches no handler.
        /// </summary>
        private void UpdateComboboxItemsCalc()
        {
            int idx = this.comboBoxCalcCalc.SelectedIndex;
            this.comboBoxCalcCalc.Items.Clear();

            AS60Config.Instance().CommonConfig.LN.CopyTo(_CalcLN);
            string[] item = { "Leq" , "Lmax", "Lmin",
                    "L" + _CalcLN[0].ToString(),
                    "L" + _CalcLN[1].ToString(),
                    "L" + _CalcLN[2].ToString(),
                    "L" + _CalcLN[3].ToString(),
                    "L" + _CalcLN[4].ToString()};
            for (int i = 0; i < item.Length; i++)
            {
                this.comboBoxCalcCalc.Items.Add(item[i]);
            }
            this.comboBoxCalcCalc.SelectedIndex = idx;
        }

        private void InitHeader()
        {
            // Only the machine name and the first memo field are shown in the header.
            textBoxMeasName.Text = StringAdapter.MachineTypeToStr(_AS60Project[_GraphIndex].Data.InformationData.MachineName);
            textBoxMemo.Text = _AS60Project[_GraphIndex].Data.InformationData.Memo1;
        }

        private void InitDisplaySettings()
        {
            // Lp mode uses the plain display settings. Leq mode starts the octave settings on the
            // Leq statistic. Other modes leave listViewDisp unchanged.
            switch (this._AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
            {
                case StoreMeasurementMode.Lp:
                    this.SelectGraphProc().InitDisplaySettings(this.listViewDisp, _AS60Project, _GraphIndex);
                    break;
                case StoreMeasurementMode.Leq:
                    this.SelectGraphProc().InitDisplaySettingsOctave(this.listViewDisp, _AS60Project, _GraphIndex, DataDisplayKind.Leq);
                    break;
            }
        }

        //全体グラフ用にイベントを発生させる
        private void SelectRangeChanged()
        {
            // The null check allows the event to be raised with no subscribers. Subscribers get
            // the graph index and the raw start and end, which may be in reversed order.
            if (_OnOverviewSelectRangeChanged != null)
            {
                _OnOverviewSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd);
            }
        }
        /// <summary>
        /// Moves the cursor back to the start of the review range and brings every cursor-dependent
        /// view up to date.
        /// </summary>
        private void ClearCursor()
        {
            Steema.TeeChart.Tools.CursorTool CT = (Steema.TeeChart.Tools.CursorTool)this.tChartGraph.Tools[0];
            // The cursor tool takes an OLE Automation date, which matches the chart's bottom axis.
            CT.XValue = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            ClearSelectShape(CT);

            // Both lists are redrawn at the same time point the cursor tool was moved to.
            // DrawCursorGraphList has to finish before the octave graph and list selection,
            // because it refills the shared sorted item list.
            DrawCursorInfo(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);
            DrawCursorGraphList(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);
            DrawOctaveGraphCursor();

            SelectCursorList();
        }
    }
}
