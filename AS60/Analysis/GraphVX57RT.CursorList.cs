/*
 * Builds and refreshes the cursor readouts of a vibration analysis graph: the right-hand cursor
 * list, the sortable cursor list under the graph and a clipboard copy of that list. It also sets
 * the state of the sync, layout, range and combo box controls. Both list builders look up the data
 * point at a cursor time through _AS60Project.CursorLocation and branch on the measurement mode
 * (Lp or Leq): they take the overall X/Y/Z channel values first and then the 1/3-octave band
 * values. DrawCursorGraphList fills _SortItemListCursor, which DrawCursorGraphListSort sorts and
 * renders and CursorCopy later reads, so a copy always reflects the last drawn cursor. Each draw
 * method stores _CursorPos, and the sort and copy steps reuse it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Analysis.Properties;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// グラフを保有する(解析処理を行う)クラス
    /// </summary>
    public partial class GraphVX57RT : GraphBase
    {
        ///------------------------------------------------------------
        #region //// Cursor list ////

        protected void AddCursorListViewLeq(Line Lines, ListViewItem Lvi, DateTime cursorPos, int DispCount, AS60ConversionItem CursorInfo, VibrationChannel ch, DataKind dk, DataAdditionKind dak)
        {
            // Skips channels the measurement does not hold, so such a channel produces no row at
            // all, not even a "#" row.
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                string disp;
                // Takes the octave values of the cursor point for the configured time-level kind
                // and keeps only the first entry whose Addition matches dak; the break means
                // duplicates after it are ignored.
                foreach (var octaveItem in CursorInfo.VX55RTOctaveData(_AS60Project[_GraphIndex].Data.InformationData, _AS60Project[_GraphIndex].Analysis.TimeLevelKind))
                {
                    disp = "";
                    if (octaveItem.Addition == dak)
                    {
                        // Forces the label kind to Lv whatever the caller passed, so every row
                        // from this method is labelled as a level value.
                        dk = DataKind.Lv;

                        // Uses the single-argument overload, which matches on the addition kind
                        // only. Items that are neither checked nor band-displayed still get a row,
                        // marked with a leading "#".
                        if (CheckDisplayItem(octaveItem.Octave) == false)
                        {
                            // 表示対象外
                            disp = "#";
                        }
                        else
                        {
                            // The cursor point goes onto the selection line only when exactly one
                            // item is displayed. For example, with two display items enabled
                            // DispCount is 2, so the list is filled but nothing is plotted.
                            if (DispCount == 1)
                            {
                                Lines.Add(cursorPos, octaveItem.Value); // カーソルグラフ描画
                            }
                        }
                        // Lvi is a by-value parameter, so this reassignment does not change the
                        // caller's variable; the caller re-reads its own Lvi from the next
                        // Items.Add.
                        Lvi = this.listViewCursorRight.Items.Add(disp + StringAdapter.VibrationToStr(dk, octaveItem.Octave));

                        Lvi.SubItems.Add(SelectGraphProc().CursorValueToString(octaveItem.Value));
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the right-hand cursor list for a cursor time and plots the cursor point on the
        /// selection line. The rows are Date, Time, the six overall channels, a "1/3 oct." header,
        /// the frequency band, the band channels, and for Lp a dynamic attribute row.
        /// </summary>
        public override void DrawCursorInfo(DateTime cursorPos)
        {
            int DispCount = 0;

            // Stored before anything else, so later refreshes see the new position even if the
            // lookup below finds no data.
            _CursorPos = cursorPos;

            // BeginUpdate is paired with the EndUpdate in the finally block, so the list repaints
            // once and is released on every exit path, including the early return.
            this.listViewCursorRight.BeginUpdate();
            try
            {
                /// グラフ表示数を取得
                for (int i = 0; i < listViewDisp.Items.Count; i++)
                {
                    // Counts display items that are either enabled in Analysis.CalcItem or shown
                    // as a band. CalcItem is indexed by the list row, so it must have at least as
                    // many entries as listViewDisp has items.
                    CalcItemsBase check = (CalcItemsBase)listViewDisp.Items[i].Tag;
                    bool flgDispBand = IsDispBand(Common.dak2VCh(check.Octave), Common.dak2band(check.Octave));

                    if (_AS60Project[_GraphIndex].Analysis.CalcItem[i] || flgDispBand)
                    {
                        DispCount++;
                    }
                }

                // Cleared before the lookup, so a time with no data leaves the list empty rather
                // than showing the previous cursor's values.
                this.listViewCursorRight.Items.Clear();
                // An exception thrown while building rows is caught below and ends the method with
                // only the rows added so far.
                try
                {
                    // Resolves the cursor time to a single converted data point; null means there
                    // is no data at that time.
                    AS60ConversionItem CursorInfo = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, cursorPos, false);
                    if (CursorInfo == null)
                    {
                        return;
                    }

                    ListViewItem Lvi = this.listViewCursorRight.Items.Add(Resources.GraphOwner_Date);
                    Lvi.SubItems.Add(StringAdapter.DateToString(CursorInfo.EventDateTime));
                    Lvi = this.listViewCursorRight.Items.Add(Resources.GraphOwner_Time);
                    Lvi.SubItems.Add(StringAdapter.LongTimeToStringHHMMSSFFF(CursorInfo.EventDateTime));
                    // The selection line is cleared so it holds at most the points added for this
                    // cursor position.
                    Line Lines = (Line)tChartGraph[AnalysisConstVX57RT.GraphSelectSymbol];
                    Lines.Clear();
                    var enc = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name, false);
                    NumberFormatInfo numfmt = enc.NumberFormat;
                    numfmt.NumberDecimalSeparator = ".";

                    // The band-channel map pairs each addition kind (Key) with its vibration
                    // channel (Value), which is the order the add methods take them in.
                    var bandCh = AnalysisConstVX55RT.GetBandCh();
                    switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
                    {
                        // In Lp mode the rows come from AddCursorListView; in Leq mode they come
                        // from AddCursorListViewLeq, which reads values for the selected
                        // time-level kind.
                        case StoreMeasurementMode.Lp:
                            AddCursorListView(Lines, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvx);
                            AddCursorListView(Lines, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvy);
                            AddCursorListView(Lines, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvz);
                            AddCursorListView(Lines, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvax);
                            AddCursorListView(Lines, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvay);
                            AddCursorListView(Lines, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvaz);

                            // Section header row with an empty value column, followed by the
                            // measurement's frequency band text.
                            Lvi = this.listViewCursorRight.Items.Add("1/3 oct.");
                            Lvi.SubItems.Add("");
                            Lvi = this.listViewCursorRight.Items.Add(Resources.FreqBandTitle);
                            Lvi.SubItems.Add(_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);

                            foreach (var vch in bandCh)
                            {
                                AddCursorListView(Lines, Lvi, cursorPos, DispCount, CursorInfo, vch.Value, DataKind.Lv, vch.Key);
                            }
                            Lvi = this.listViewCursorRight.Items.Add("");
                            Lvi.SubItems.Add("");

                            Lvi = this.listViewCursorRight.Items.Add(Resources.GraphVM_DynamicAttr);
                            // The stored attribute text "630 ms" is shown as "0.63s"; any other
                            // attribute text is shown unchanged.
                            if (_AS60Project[_GraphIndex].Data.InformationData.AttributeTime == "630 ms")
                            {
                                Lvi.SubItems.Add("0.63s");
                            }
                            else
                            {
                                Lvi.SubItems.Add(_AS60Project[_GraphIndex].Data.InformationData.AttributeTime);
                            }
                            break;
                        case StoreMeasurementMode.Leq:
                            AddCursorListViewLeq(Lines, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvx);
                            AddCursorListViewLeq(Lines, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvy);
                            AddCursorListViewLeq(Lines, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvz);
                            AddCursorListViewLeq(Lines, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvax);
                            AddCursorListViewLeq(Lines, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvay);
                            AddCursorListViewLeq(Lines, Lvi, cursorPos, DispCount, CursorInfo, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvaz);

                            Lvi = this.listViewCursorRight.Items.Add("1/3 oct.");
                            Lvi.SubItems.Add("");
                            Lvi = this.listViewCursorRight.Items.Add(Resources.FreqBandTitle);
                            Lvi.SubItems.Add(_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);

                            foreach (var vch in bandCh)
                            {
                                AddCursorListViewLeq(Lines, Lvi, cursorPos, DispCount, CursorInfo, vch.Value, DataKind.Lv, vch.Key);
                            }
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
 
                }
            }
            finally
            {
                listViewCursorRight.EndUpdate();
            }
        }

        /// <summary>
        /// Decides whether the display item with this data kind and addition kind is shown. It
        /// returns true for a checked row and otherwise the band-display flag; it returns false
        /// when no row matches. Only the first matching row counts.
        /// </summary>
        private bool CheckDisplayItem(DataKind dk, DataAdditionKind dak)
        {
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                CalcItemsBase chk = (CalcItemsBase)listViewDisp.Items[i].Tag;
                if (chk.Index == dk && chk.Octave == dak)
                {
                    VibrationChannel vch = Common.dak2VCh(chk.Octave);
                    bool flgDispBand = false;
                    if (IsDispBand(vch, chk.Octave))
                    {
                        flgDispBand = true;
                    }

                    if (listViewDisp.Items[i].Checked == false)
                    {
                        return flgDispBand;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Same decision as the two-argument overload, but the match uses the addition kind only,
        /// so the first row with that Octave wins whatever its data kind.
        /// </summary>
        private bool CheckDisplayItem(DataAdditionKind dak)
        {
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                CalcItemsBase chk = (CalcItemsBase)listViewDisp.Items[i].Tag;
                if (chk.Octave == dak)
                {
                    VibrationChannel vch = Common.dak2VCh(chk.Octave);
                    bool flgDispBand = false;
                    if (IsDispBand(vch, chk.Octave))
                    {
                        flgDispBand = true;
                    }

                    if (listViewDisp.Items[i].Checked == false)
                    {
                        return flgDispBand;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
        ///------------------------------------------------------------

        #region //// Cursor list on Graph ////
        protected void AddOctCursorList(List<AS60ConversionItems> List, AS60ConversionItem CursorInfo, VibrationChannel ch, DataKind dk, DataAdditionKind dak)
        {
            // The channel must exist in the data, and all of its bits must be set in the
            // OctaveCursorCh mask. For example, with a mask of X|Y and ch = Z, (mask & Z) is 0,
            // which is not Z, so nothing is added.
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch)
                && (_AS60Project[_GraphIndex].Analysis.OctaveCursorCh & ch) == ch)
            {
                // Appends the first calculation item that matches both addition kind and data
                // kind; if none matches, the list is left unchanged.
                foreach (var dl in CursorInfo.CalcItems)
                {
                    if (dl.Addition == dak && dl.Index == dk)
                    {
                        List.Add(dl);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Works like AddOctCursorList, but checks the OctaveCalculationCh mask and reads the first
        /// statistics data set for the configured calculation kind, matching on addition kind only.
        /// </summary>
        protected void AddOctCalcList(List<AS60ConversionItems> List, VibrationChannel ch, DataKind dk, DataAdditionKind dak)
        {
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch)
                && (_AS60Project[_GraphIndex].Analysis.OctaveCalculationCh & ch) == ch)
            {
                foreach (var dl in _AnalysisiStatisticsData[0].VX55RTOctaveData(_AS60Project[_GraphIndex].Data.InformationData, _AS60Project[_GraphIndex].Analysis.OctaveCalculationKind))
                {
                    if (dl.Addition == dak)
                    {
                        List.Add(dl);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Collects the cursor point's values into _SortItemListCursor (overall channels into
        /// FirstList, band channels into Oct3List) and then renders them through
        /// DrawCursorGraphListSort.
        /// </summary>
        public void DrawCursorGraphList(DateTime cursorPos)
        {
            _CursorPos = cursorPos;

            try
            {
                AS60ConversionItem CursorInfo = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, cursorPos, false);
                // Returning before the Clear leaves the previously collected items in place when
                // the cursor time has no data.
                if (CursorInfo == null)
                {
                    return;
                }
                _SortItemListCursor.Clear();

                switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
                {
                    case StoreMeasurementMode.Lp:
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvx);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvy);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvz);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvax);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvay);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvaz);

                        var bandCh = AnalysisConstVX55RT.GetBandCh();
                        foreach (var vch in bandCh)
                        {
                            AddOctCursorList(_SortItemListCursor.Oct3List, CursorInfo, vch.Value, DataKind.Lv, vch.Key);
                        }
                        break;
                    case StoreMeasurementMode.Leq:
                        // In Leq mode the data kind follows the cursor statistic chosen in the
                        // combo box (for example Lmax), mapped through dictDataDispKind; in Lp
                        // mode it is always Lv.
                        var dataKind = CommonConst.dictDataDispKind[_AS60Project[_GraphIndex].Analysis.OctaveCursorKind];
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.X, dataKind, DataAdditionKind.Lvx);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.Y, dataKind, DataAdditionKind.Lvy);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.Z, dataKind, DataAdditionKind.Lvz);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.X, dataKind, DataAdditionKind.Lvax);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.Y, dataKind, DataAdditionKind.Lvay);
                        AddOctCursorList(_SortItemListCursor.FirstList, CursorInfo, VibrationChannel.Z, dataKind, DataAdditionKind.Lvaz);

                        var bandCh2 = AnalysisConstVX55RT.GetBandCh();
                        foreach (var vch in bandCh2)
                        {
                            AddOctCursorList(_SortItemListCursor.Oct3List, CursorInfo, vch.Value, dataKind, vch.Key);
                        }
                        break;
                    default:
                        break;
                }

                // Must run after the lists are filled; it reads _CursorPos, which was set above,
                // to fetch the date and time again.
                DrawCursorGraphListSort();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Sorts the collected cursor items and writes them to the cursor list below the graph. The
        /// row layout is fixed: Date, Time, FirstList items, the "1/3 oct." header, the frequency
        /// band row, then Oct3List items.
        /// </summary>
        private void DrawCursorGraphListSort()
        {
            int cnt = 0;

            this.listViewCursor.BeginUpdate();
            try
            {
                // Looks the point up again from _CursorPos, so the caller must have set _CursorPos
                // to the time whose items were collected.
                AS60ConversionItem CursorInfo = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
                if (CursorInfo == null)
                {
                    return;
                }
                // Sorting happens before rendering so both the rebuild and the in-place path write
                // rows in the chosen sort order.
                _SortItemListCursor.Sort(_SortTypeCursor);

                // The item total across all four sort lists decides whether the existing rows can
                // be reused.
                cnt = _SortItemListCursor.FirstList.Count + _SortItemListCursor.Oct1List.Count + _SortItemListCursor.Oct3List.Count + _SortItemListCursor.LastList.Count;

                // A full rebuild happens only when the list is empty or the item count changed.
                // Otherwise the rows are rewritten in place, which keeps the list's existing rows
                // rather than clearing them.
                if (listViewCursor.Items.Count == 0 || _PrevCursorItemCount != cnt)
                {
                    //リストアイテム数が0か、前回リストアイテム数と今回リストアイテム数が異なる場合
                    this.listViewCursor.Items.Clear();

                    ListViewItem Lvi = this.listViewCursor.Items.Add(Resources.GraphOwner_Date);
                    Lvi.SubItems.Add(StringAdapter.DateToString(CursorInfo.EventDateTime));
                    // DataAdditionKind.NoData tags the non-data rows; data rows carry their
                    // addition kind, so each row can be mapped back to its item.
                    Lvi.Tag = DataAdditionKind.NoData;
                    Lvi = this.listViewCursor.Items.Add(Resources.GraphOwner_Time);
                    Lvi.SubItems.Add(StringAdapter.LongTimeToStringHHMMSSFFF(CursorInfo.EventDateTime));
                    Lvi.Tag = DataAdditionKind.NoData;

                    var enc = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name, false);
                    NumberFormatInfo numfmt = enc.NumberFormat;
                    numfmt.NumberDecimalSeparator = ".";

                    for (int i = 0; i < _SortItemListCursor.FirstList.Count; i++)
                    {
                        AS60ConversionItems item = _SortItemListCursor.FirstList[i];
                        Lvi = this.listViewCursor.Items.Add(StringAdapter.VibrationToStr(DataKind.Lv, item.Octave));
                        Lvi.SubItems.Add(SelectGraphProc().CursorValueToString(item.Value));
                        Lvi.Tag = item.Octave;
                    }

                    Lvi = this.listViewCursor.Items.Add("1/3 oct.");
                    Lvi.SubItems.Add("");
                    Lvi.Tag = DataAdditionKind.NoData;
                    Lvi = this.listViewCursor.Items.Add(Resources.FreqBandTitle);
                    Lvi.SubItems.Add(_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
                    Lvi.Tag = DataAdditionKind.NoData;

                    for (int i = 0; i < _SortItemListCursor.Oct3List.Count; i++)
                    {
                        AS60ConversionItems item = _SortItemListCursor.Oct3List[i];
                        Lvi = this.listViewCursor.Items.Add(StringAdapter.VibrationToStr(item.Index, item.Octave));
                        Lvi.SubItems.Add(SelectGraphProc().CursorValueToString(item.Value));
                        Lvi.Tag = item.Octave;
                    }
                }
                else
                {
                    //リストアイテム数が前回と今回リストアイテム数が同じ場合は、データだけ書き換える

                    int idx = 0;
                    // The in-place path walks rows with idx in the same order as the rebuild. For
                    // example, with 3 FirstList and 10 Oct3List items, Date and Time are rows 0
                    // and 1, FirstList fills rows 2–4, the headers are rows 5 and 6, and Oct3List
                    // fills rows 7–16.
                    ListViewItem Lvi = this.listViewCursor.Items[idx++];
                    Lvi.Text = Resources.GraphOwner_Date;
                    Lvi.SubItems[1].Text = StringAdapter.DateToString(CursorInfo.EventDateTime);
                    Lvi.Tag = DataAdditionKind.NoData;

                    Lvi = this.listViewCursor.Items[idx++];
                    Lvi.Text = Resources.GraphOwner_Time;
                    Lvi.SubItems[1].Text = StringAdapter.LongTimeToStringHHMMSSFFF(CursorInfo.EventDateTime);
                    Lvi.Tag = DataAdditionKind.NoData;

                    var enc = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name, false);
                    NumberFormatInfo numfmt = enc.NumberFormat;
                    numfmt.NumberDecimalSeparator = ".";

                    for (int i = 0; i < _SortItemListCursor.FirstList.Count; i++)
                    {
                        AS60ConversionItems item = _SortItemListCursor.FirstList[i];
                        Lvi = this.listViewCursor.Items[idx++];
                        Lvi.Text = StringAdapter.VibrationToStr(DataKind.Lv, item.Octave);
                        Lvi.SubItems[1].Text = SelectGraphProc().CursorValueToString(item.Value);
                        Lvi.Tag = item.Octave;
                    }
                    // Steps over the "1/3 oct." and frequency band rows, whose text does not
                    // change between cursor positions.
                    Lvi = this.listViewCursor.Items[idx++];
                    Lvi = this.listViewCursor.Items[idx++];
                    for (int i = 0; i < _SortItemListCursor.Oct3List.Count; i++)
                    {
                        AS60ConversionItems item = _SortItemListCursor.Oct3List[i];
                        Lvi = this.listViewCursor.Items[idx++];
                        Lvi.Text = StringAdapter.VibrationToStr(item.Index, item.Octave);
                        Lvi.SubItems[1].Text = SelectGraphProc().CursorValueToString(item.Value);
                        Lvi.Tag = item.Octave;
                    }
                }
                // Recorded only after a successful render, so an early return leaves the previous
                // count in force for the next comparison.
                _PrevCursorItemCount = cnt;
            }
            finally
            {
                listViewCursor.EndUpdate();
            }
        }

        #endregion
        ///------------------------------------------------------------
        #region //// Cursor copy ////

        private void CursorCopy()
        {
            String disp;
            List<string> dispCopy = new List<string>();
            // The point is used only for the date and time lines; the value lines come from
            // _SortItemListCursor, so they follow the last drawn list and its sort order.
            AS60ConversionItem CursorInfo = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
            if (CursorInfo == null)
            {
                return;
            }

            // The first line is the graph name, and each following line is a label and a value
            // separated by a tab, ready to paste into a spreadsheet.
            dispCopy.Add(StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex));
            disp = Resources.GraphOwner_Date + '\t' + StringAdapter.DateToString(CursorInfo.EventDateTime);
            dispCopy.Add(disp);
            disp = Resources.GraphOwner_Time + '\t' + StringAdapter.LongTimeToStringHHMMSSFFF(CursorInfo.EventDateTime);
            dispCopy.Add(disp);
            var enc = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name, false);
            NumberFormatInfo numfmt = enc.NumberFormat;
            numfmt.NumberDecimalSeparator = ".";

            foreach (AS60ConversionItems item in _SortItemListCursor.FirstList)
            {
                // Labels here pass _CursorLN, so L-statistic names use the configured percentages,
                // matching the combo box captions.
                disp = StringAdapter.VibrationToStr(item.Index, item.Octave, _CursorLN) + '\t' + SelectGraphProc().CursorValueToString(item.Value);
                dispCopy.Add(disp);
            }

            String disp2 = String.Empty;
            // In Lp mode the header line repeats the frequency band text; in Leq mode it names the
            // cursor statistic, for example Leq or Lmax.
            if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
            {
                disp2 =  _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency;
            }
            else
            {
                disp2 = StringAdapter.DataDisplayKindString(_AS60Project[_GraphIndex].Analysis.OctaveCursorKind, _CursorLN);
            }
            dispCopy.Add("1/3 oct." + "\t" + disp2);
            dispCopy.Add(Resources.FreqBandTitle + '\t' + _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);

            foreach (AS60ConversionItems item in _SortItemListCursor.Oct3List)
            {
                disp = StringAdapter.VibrationToStr(item.Index, item.Octave, _CursorLN) + '\t' + SelectGraphProc().CursorValueToString(item.Value);
                dispCopy.Add(disp);
            }

            String dispC = "";
            System.Text.StringBuilder stb = new System.Text.StringBuilder();

            // Lines are joined with CRLF between them, with no trailing newline after the last
            // line.
            for (int i = 0; i < dispCopy.Count; i++)
            {
                if (i != 0)
                {
                    stb.Append("\r\n");
                }
                stb.Append(dispCopy[i]);
            }
            dispC = stb.ToString();

            // Replaces the clipboard text with the assembled block.
            System.Windows.Forms.Clipboard.SetText(dispC);
        }
        #endregion
        ///------------------------------------------------------------
        public override void SetSyncControlEnabled()
        {
            // The checkbox always mirrors this graph's stored Sync flag before its enabled state
            // is decided.
            checkBoxSync.Checked = _AS60Project[_GraphIndex].Analysis.Sync;
            // The selected graph keeps every navigation control enabled, whatever its own sync
            // flag.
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
                return;
            }

            // On any other graph, range and cursor navigation is available only while the graph is
            // not synced; a synced graph follows the selected one instead.
            bool enable = !_AS60Project[_GraphIndex].Analysis.Sync;
            buttonRangeUpdate.Enabled = enable;
            comboBoxLength.Enabled = enable;
            buttonSelectStartBack.Enabled = enable;
            buttonSelectStartNext.Enabled = enable;
            buttonSelectEndBack.Enabled = enable;
            buttonSelectEndNext.Enabled = enable;
            buttonSelectRangeUpdate.Enabled = enable;
            buttonCursorPrev.Enabled = enable;
            buttonCursorNext.Enabled = enable;

            // The sync checkbox of a non-selected graph can be used only while the selected graph
            // has sync turned on.
            if (_AS60Project[_AS60Project.SelectGraphIndex].Analysis.Sync)
            {
                checkBoxSync.Enabled = true;
            }
            else
            {
                checkBoxSync.Enabled = false;
            }
        }

        /// <summary>
        /// Applies one of two fixed layouts: Large mode uses 12 pt fonts and wider panels and
        /// columns, and any other mode uses 8 pt fonts. Each font keeps its current family.
        /// </summary>
        public override void SetListViewSize()
        {
            if (AS60Config.Instance().AnalysisConfig.LargeMode == LargeMode.Large)
            {
                panelBottomLeft.Width = 190;
                listViewCursor.Font = new Font(listViewCursor.Font.Name, 12f);
                listViewCursor.Columns[0].Width = 70;
                listViewCursor.Columns[1].Width = 103;

                panelRight.Width = 300;
                listViewCursorRight.Font = new Font(listViewCursorRight.Font.Name, 12f);
                listViewCursorRight.Columns[0].Width = 120;
                listViewCursorRight.Columns[1].Width = 140;

                listViewDisp.Font = new Font(listViewDisp.Font.Name, 12f);
                listViewDisp.Columns[0].Width = 120;
                listViewDisp.Columns[1].Width = 140;

                panelBottomRight.Width = 300;
                listViewCalc.Font = new Font(listViewCalc.Font.Name, 12f);
                listViewCalc.Columns[0].Width = 120;
                listViewCalc.Columns[1].Width = 140;
            }
            else
            {
                panelBottomLeft.Width = 170;
                listViewCursor.Font = new Font(listViewCursor.Font.Name, 8f);
                listViewCursor.Columns[0].Width = 80;
                listViewCursor.Columns[1].Width = 70;

                panelRight.Width = 200;
                listViewCursorRight.Font = new Font(listViewCursorRight.Font.Name, 8f);
                listViewCursorRight.Columns[0].Width = 80;
                listViewCursorRight.Columns[1].Width = 80;

                listViewDisp.Font = new Font(listViewDisp.Font.Name, 8f);
                listViewDisp.Columns[0].Width = 80;
                listViewDisp.Columns[1].Width = 80;

                panelBottomRight.Width = 200;
                listViewCalc.Font = new Font(listViewCalc.Font.Name, 8f);
                listViewCalc.Columns[0].Width = 80;
                listViewCalc.Columns[1].Width = 80;
            }
        }

        /// <summary>
        /// Sets this graph's sync flag and restyles its title. Turning sync on also activates the
        /// chart cursor; turning it off leaves the cursor tool's active state as it was.
        /// </summary>
        public override void SetTitleFont(bool value)
        {
            _AS60Project[_GraphIndex].Analysis.Sync = value;
            checkBoxSync.Checked = value;
            // Assumes the first chart tool is the cursor tool; the cast throws if it is not.
            CursorTool cursorTool = (CursorTool)tChartGraph.Tools[0];
            if (value)
            {
                labelGraphNo.Font = new Font(labelGraphNo.Font.Name, 10f, FontStyle.Bold);
                labelGraphNo.ForeColor = Color.Blue;
                checkBoxSync.Text = Resources.GraphOwner_SyncSource;
                cursorTool.Active = true;
            }
            else
            {
                labelGraphNo.Font = new Font(labelGraphNo.Font.Name, 8f);
                labelGraphNo.ForeColor = Color.Black;
                checkBoxSync.Text = Resources.GraphOwner_Sync;
            }
        }

        private void SetCtrlRange()
        {
            // Copies the review range into the range pickers and onto the chart's bottom axis.
            this.dateTimePickerRangeStart.Value = this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            this.dateTimePickerRangeEnd.Value = this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;


            //Chartの表示範囲を選択したものに合わせる
            tChartGraph.Chart.Axes.Bottom.Minimum = this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            // The axis limits are doubles, so the dates are converted to OLE Automation values,
            // the form the axis compares against its date-time series.
            tChartGraph.Chart.Axes.Bottom.Maximum = this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate.ToOADate();             //DateからdoubleのOADateに変更
            // The date notation and series selection are refreshed after the axis limits change,
            // so both see the new range.
            SetDateNotation();
            SelectGraphSeries();
        }

        /// <summary>
        /// Shows the selection range in the pickers in ascending order. For example, a start of
        /// 10:05 and an end of 10:00 are shown as 10:00–10:05, while the _SelectRange fields
        /// themselves are left as they were.
        /// </summary>
        private void SetCtrlSelectRange()
        {
            DateTime start = this._SelectRangeStart;
            DateTime end = this._SelectRangeEnd;

            if (start > end)
            {
                DateTime tmp = start;
                start = end;
                end = tmp;
            }

            dateTimePickerSelectStart.Value = start;
            dateTimePickerSelectEnd.Value = end;
        }

        /// <summary>
        /// コンボボックス
        /// </summary>
        private void ComboboxSetting()
        {
            // Items are rebuilt first so the SelectedIndex values assigned below point at existing
            // entries.
            this.UpdateComboboxItems();
            this.UpdateComboboxItemsCalc();
            switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
            {
                // Lp data has no statistic choice, so the time-level and cursor statistic controls
                // are hidden.
                case StoreMeasurementMode.Lp:
                    labelTLCalc.Visible = false;
                    labelCursorCalc.Visible = false;
                    comboBoxTLCalc.Visible = false;
                    comboBoxCursorCalc.Visible = false;
                    break;
                case StoreMeasurementMode.Leq:
                    labelTLCalc.Visible = true;
                    labelCursorCalc.Visible = true;
                    comboBoxTLCalc.Visible = true;
                    comboBoxCursorCalc.Visible = true;
                    // The stored display kinds are converted to combo box positions, which follow
                    // the item order Leq, Lmax, Lmin, then the five L-percentiles.
                    comboBoxTLCalc.SelectedIndex = CommonConst.VX55RTDispKind2CmbIdx(_AS60Project[_GraphIndex].Analysis.TimeLevelKind);
                    comboBoxCursorCalc.SelectedIndex = CommonConst.VX55RTDispKind2CmbIdx(_AS60Project[_GraphIndex].Analysis.OctaveCursorKind);
                    break;
            }

            // The calculation statistic is set in every measurement mode, not only in Leq mode.
            comboBoxCalcCalc.SelectedIndex = CommonConst.VX55RTDispKind2CmbIdx(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind);
        }

        /// <summary>
        /// Rebuilds the time-level and cursor statistic combo boxes from the configured
        /// L-percentiles and restores their previous selections.
        /// </summary>
        private void UpdateComboboxItems()
        {
            int idx = comboBoxTLCalc.SelectedIndex;
            int idx2 = comboBoxCursorCalc.SelectedIndex;
            // The handler is detached while the items are cleared and refilled, so the temporary
            // selection changes do not trigger a recalculation, and it is attached again at the
            // end.
            comboBoxTLCalc.SelectedIndexChanged -= comboBoxTLCalc_SelectedIndexChanged;
            this.comboBoxTLCalc.Items.Clear();
            this.comboBoxCursorCalc.Items.Clear();

            // _CursorLN must hold at least the configured number of entries, and at least five,
            // because indexes 0–4 are read below.
            AS60Config.Instance().CommonConfig.LN.CopyTo(_CursorLN);
            // Eight items in a fixed order: three fixed statistics followed by "L" plus each of
            // the five configured percentages.
            string[] dispItem = new string[]
            {
                "Leq",
                "Lmax",
                "Lmin",
                "L" + _CursorLN[0],
                "L" + _CursorLN[1],
                "L" + _CursorLN[2],
                "L" + _CursorLN[3],
                "L" + _CursorLN[4],
            };

            for (int i = 0; i < dispItem.Length; i++)
            {
                this.comboBoxTLCalc.Items.Add(dispItem[i]);
                this.comboBoxCursorCalc.Items.Add(dispItem[i]);
            }
            // Restores the saved positions; a saved -1 (nothing selected) clears the selection
            // again.
            comboBoxTLCalc.SelectedIndex = idx;
            comboBoxCursorCalc.SelectedIndex = idx2;
            comboBoxTLCalc.SelectedIndexChanged += comboBoxTLCalc_SelectedIndexChanged;
        }

        /// <summary>
        /// Does the same rebuild for the calculation statistic combo box, using its own copy of the
        /// percentages in _CalcLN.
        /// </summary>
        private void UpdateComboboxItemsCalc()
        {
            int idx = comboBoxCalcCalc.SelectedIndex;
            this.comboBoxCalcCalc.Items.Clear();

            AS60Config.Instance().CommonConfig.LN.CopyTo(_CalcLN);
            string[] calcDispItem = new string[]
            {
                "Leq",
                "Lmax",
                "Lmin",
                "L" + _CalcLN[0],
                "L" + _CalcLN[1],
                "L" + _CalcLN[2],
                "L" + _CalcLN[3],
                "L" + _CalcLN[4],
            };

            for (int i = 0; i < calcDispItem.Length; i++)
            {
                this.comboBoxCalcCalc.Items.Add(calcDispItem[i]);
            }
            comboBoxCalcCalc.SelectedIndex = idx;
        }

        private void InitHeader()
        {
            // Fills the header text boxes from the measurement information: the machine type text
            // and the first memo.
            textBoxMeasName.Text = StringAdapter.MachineTypeToStr(_AS60Project[_GraphIndex].Data.InformationData.MachineName);
            textBoxMemo.Text = _AS60Project[_GraphIndex].Data.InformationData.Memo1;
        }

        private void InitDisplaySettings()
        {
            // Lp data gets the plain display list; Leq data gets the octave display list, starting
            // with the Leq statistic.
            switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
            {
                case StoreMeasurementMode.Lp:
                    SelectGraphProc().InitDisplaySettings(listViewDisp, _AS60Project, _GraphIndex);
                    break;
                case StoreMeasurementMode.Leq:
                    SelectGraphProc().InitDisplaySettingsOctave(listViewDisp, _AS60Project, _GraphIndex, DataDisplayKind.Leq);
                    break;
                default:
                    break;
            }
        }

        private void SelectRangeChanged()
        {
            // Raises the overview range-changed callback with this graph's index and current
            // selection bounds, but only when a handler is attached.
            if (_OnOverviewSelectRangeChanged != null)
            {
                //Overviewの選択範囲変更イベント発生
                _OnOverviewSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd);
            }
        }

        /// <summary>
        /// Moves the chart cursor back to the start of the review range and refreshes every cursor
        /// view for that time.
        /// </summary>
        private void ClearCursor()
        {
            CursorTool cursotTool = (CursorTool)tChartGraph.Tools[0];
            // The cursor tool also works in OLE Automation date values, like the axis limits.
            cursotTool.XValue = this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            ClearSelectShape(cursotTool);
            // Both lists receive the same start date, and DrawCursorGraphList runs before the
            // octave cursor and list selection are updated.
            DrawCursorInfo(this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);
            DrawCursorGraphList(this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);
            DrawOctaveGraphCursor();
            SelectCursorList();
        }
    }
}
