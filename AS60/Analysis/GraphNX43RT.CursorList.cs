/*
 * Fills the two cursor read-out list views of the NX-43RT graph for one time position.
 * DrawCursorInfo rebuilds listViewCursorRight from the record that _AS60Project.CursorLocation
 * returns for that time. It inserts RT1/RT2 header rows at group changes and, when exactly one
 * item is calculated, plots that item's value on the chart's selection series. DrawCursorGraphList
 * stores the time in _CursorPos, sorts the record's items into the seven lists of
 * _SortItemListCursor by group, and then calls DrawCursorGraphListSort. That method fetches the
 * record again at _CursorPos, sorts the lists and writes them into listViewCursor, so it needs
 * _CursorPos and the group lists filled first. It remembers the data row count in
 * _PrevCursorItemCount to choose between rebuilding the rows and overwriting them in place.
 */
using Steema.TeeChart.Styles;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Drameza.ELVERIX.AS60.Analysis.Properties;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// NX-43RT 専用グラフオブジェクト
    /// </summary>
    public partial class GraphNX43RT : GraphBase
    {
        #region カーソル位置情報

        /// <summary>
        /// カーソル矢印線表示（垂直線）
        /// </summary>
        /// <param name="cursorPos">選択位置</param>
        public override void DrawCursorInfo(DateTime cursorPos)
        {
            //有効データカウント
            int cal_count = 0;

            //以前のデータ区分
            DataAdditionKind bOctave = DataAdditionKind.NoData;
            //RT1開始文字列
            string rt1_str = string.Empty;
            //RT2開始文字列
            string rt2_str = string.Empty;

            // Header text for the RT1 and RT2 blocks depends on the analysis mode; in the mixed
            // mode RT1 is shown per octave and RT2 per 1/3 octave. Any other mode string leaves
            // both headers empty, so header rows are still inserted below but with blank text.
            if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
            {
                rt1_str = "RT1 oct.";
                rt2_str = "RT2 oct.";
            }
            else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
            {
                rt1_str = "RT1 1/3 oct.";
                rt2_str = "RT2 1/3 oct.";
            }
            else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
            {
                rt1_str = "RT1 oct.";
                rt2_str = "RT2 1/3 oct.";
            }

            // Stored before any data is fetched, so _CursorPos holds the requested time even when
            // the lookup below finds nothing or fails.
            _CursorPos = cursorPos;

            // BeginUpdate is paired with EndUpdate in the finally block, which also runs on the
            // early return when no record is found.
            listViewCursorRight.BeginUpdate();

            try
            {

                // Cleared first, so a time with no record or a failed lookup leaves the list empty
                // rather than still showing the previous position.
                listViewCursorRight.Items.Clear();

                try
                {
                    // 指定時間のデータを取得する
                    AS60ConversionItem in_item = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, cursorPos, false);
                    // No record at this time: return with the cleared list; the outer finally
                    // block still ends the update.
                    if (in_item == null) return;

                    // 年月日
                    ListViewItem row;
                    // Date and time rows come first; every row has the label as its text and the
                    // value as its single sub-item.
                    row = listViewCursorRight.Items.Add(Resources.GraphOwner_Date);
                    row.SubItems.Add(StringAdapter.DateToString(in_item.EventDateTime));
                    // 時刻
                    row = listViewCursorRight.Items.Add(Resources.GraphOwner_Time);
                    row.SubItems.Add(StringAdapter.LongTimeToStringHHMMSSFFF(in_item.EventDateTime));

                    // ArrayIndex is the position in the item sequence and indexes
                    // Analysis.CalcItem, so it must advance for every item, skipped ones included,
                    // to keep each flag matched to its item.
                    int ArrayIndex = 0;

                    //レコード部
                    DataKind targetKind;

                    // The selection-symbol series marks the cursor on the chart; it is emptied
                    // here and only gets a point below when exactly one item is calculated.
                    Line TmpSeries = (Line)tChartGraph[AnalysisConstNX43RT.GraphSelectSymbol];
                    TmpSeries.Clear();

                    NumberFormatInfo formatInfo = (new CultureInfo(CultureInfo.CurrentCulture.Name, false)).NumberFormat;
                    formatInfo.NumberDecimalSeparator = ".";

                    // Lp reads the raw CalcItems and lists every item; Leq reads OctaveData and
                    // lists only the first item of each non-RT, non-POA group.
                    switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
                    {
                        case StoreMeasurementMode.Lp:
                            //有効なデータ数カウント
                            foreach (AS60ConversionItems item in in_item.CalcItems)
                            {
                                // First pass counts calculated items into cal_count. POA items are
                                // left out of the count when partial overall display is Off, but
                                // ArrayIndex still moves past them. Example: flags [true, true,
                                // false] with the second item a hidden POA give cal_count 1,
                                // although two flags are set.
                                if (item.Octave == DataAdditionKind.POA && "Off" == _AS60Project[_GraphIndex].Data.InformationData.Dis_Partial_Over_All)
                                {
                                    ArrayIndex++;
                                }
                                else
                                {
                                    // CalcItem is indexed by position in CalcItems, so it needs at
                                    // least as many entries as there are items; an index past its
                                    // end throws, and the catch below leaves only the rows added
                                    // so far.
                                    if (_AS60Project[_GraphIndex].Analysis.CalcItem[ArrayIndex])
                                    {
                                        cal_count++;
                                    }

                                    ArrayIndex++;
                                }
                            }

                            // Reset for the second pass, which walks the same CalcItems in the
                            // same order as the count.
                            ArrayIndex = 0;

                            foreach (AS60ConversionItems item in in_item.CalcItems)
                            {
                                // An item whose Index has numeric value zero ends the walk; items
                                // after it are neither listed nor plotted.
                                if ((int)item.Index == 0)
                                {
                                    //最小分析サンプル時の対応
                                    break;
                                }

                                // Hidden POA items get no row, but ArrayIndex still advances
                                // before continue.
                                if (item.Octave == DataAdditionKind.POA && "Off" == _AS60Project[_GraphIndex].Data.InformationData.Dis_Partial_Over_All)
                                {
                                    ArrayIndex++;
                                    continue;
                                }

                                // A '#' prefix on the label marks an item whose CalcItem flag is
                                // off; its value is still listed.
                                string _sCalcItem = "";
                                targetKind = item.Index;

                                //計算しているかチェック
                                if (!_AS60Project[_GraphIndex].Analysis.CalcItem[ArrayIndex])
                                {
                                    _sCalcItem = "#";
                                }
                                else
                                {
                                    //---------
                                    //左のグラフにも点を追加
                                    //目盛線上に表示する必要がある
                                    if (cal_count == 1)
                                    {
                                        // With a single calculated item the chart point is that
                                        // item's value at the cursor time; with two or more, no
                                        // point is added and the series stays empty.
                                        TmpSeries.Add(cursorPos, item.Value);
                                    }
                                }

                                // bOctave tracks the current group. A header row is added only on
                                // a change from Main, Sub1-Sub3 or POA into RT1, or from RT1 into
                                // RT2. Other changes into an RT group leave bOctave unchanged, so
                                // a run of different RT1 kinds gets one header: after the first
                                // RT1 item bOctave holds an RT1 kind, the next RT1 kind fails the
                                // Main..POA test, and bOctave stays put until an RT2 item arrives.
                                if (item.Octave != bOctave)
                                {
                                    // The comparison with 0 matches only the enum's zero value;
                                    // when it matches, the first item's group is recorded without
                                    // adding a header.
                                    if (bOctave == 0)
                                    {
                                        bOctave = item.Octave;
                                    }
                                    else if (Common.IsRT1(item.Octave))
                                    {
                                        //RT1開始の場合
                                        if (DataAdditionKind.Main == bOctave ||
                                            DataAdditionKind.Sub1 == bOctave ||
                                            DataAdditionKind.Sub2 == bOctave ||
                                            DataAdditionKind.Sub3 == bOctave ||
                                            DataAdditionKind.POA == bOctave)
                                        {
                                            bOctave = item.Octave;

                                            // The header row gets an empty value sub-item so it
                                            // has the same column layout as the data rows.
                                            row = listViewCursorRight.Items.Add(rt1_str);
                                            row.SubItems.Add(string.Empty);
                                        }
                                    }
                                    else if (Common.IsRT2(item.Octave))
                                    {
                                        //RT2開始の場合
                                        if (Common.IsRT1(bOctave))
                                        {
                                            bOctave = item.Octave;

                                            // The RT2 header only follows an RT1 group; an RT2
                                            // item directly after Main or Sub data gets no header
                                            // and does not move bOctave.
                                            row = listViewCursorRight.Items.Add(rt2_str);
                                            row.SubItems.Add(string.Empty);
                                        }
                                    }
                                    else
                                    {
                                        // A non-RT group change, such as Main to Sub1, just moves
                                        // bOctave with no header row.
                                        bOctave = item.Octave;
                                    }
                                }

                                //---------

                                row = listViewCursorRight.Items.Add(_sCalcItem + StringAdapterDataKind.DataKindToListStr43RT(targetKind, item.Octave, StoreMeasurementMode.Lp));
                                // Value text comes from SelectGraphProc().CursorValueToString, the
                                // same formatter used for every value row in both lists.
                                row.SubItems.Add(SelectGraphProc().CursorValueToString(item.Value));

                                // Advanced once per item to stay aligned with CalcItem.
                                ArrayIndex++;
                            }

                            break;
                        // Leq items come from OctaveData with the time-level kind and true. The
                        // sequence is requested separately for the counting pass and the listing
                        // pass, and both passes rely on it having the same order, so that
                        // ArrayIndex picks the same CalcItem flag for the same item.
                        case StoreMeasurementMode.Leq:
                            //有効なデータ数カウント
                            foreach (AS60ConversionItems item in in_item.OctaveData(_AS60Project[_GraphIndex].Data.InformationData, _AS60Project[_GraphIndex].Analysis.TimeLevelKind, true))
                            {
                                if (item.Octave == DataAdditionKind.POA && "Off" == _AS60Project[_GraphIndex].Data.InformationData.Dis_Partial_Over_All)
                                {
                                    ArrayIndex++;
                                    continue;
                                }

                                if (_AS60Project[_GraphIndex].Analysis.CalcItem[ArrayIndex])
                                {
                                    cal_count++;
                                }

                                ArrayIndex++;
                            }

                            //ループの開始
                            ArrayIndex = 0;

                            // groupRowListed becomes true once the current group has produced a
                            // row; later items of that group are then skipped.
                            bool groupRowListed = false;

                            // OCT区分リスト
                            List<DataAdditionKind> octList = new List<DataAdditionKind>();

                            foreach (AS60ConversionItems item in in_item.OctaveData(_AS60Project[_GraphIndex].Data.InformationData, _AS60Project[_GraphIndex].Analysis.TimeLevelKind, true))
                            {
                                if (item.Octave == DataAdditionKind.POA && "Off" == _AS60Project[_GraphIndex].Data.InformationData.Dis_Partial_Over_All)
                                {
                                    ArrayIndex++;
                                    continue;
                                }

                                string _sCalcItem = "";
                                // Kind used for the label; the '#' and chart checks below run for
                                // every item, whether or not it ends up with a row.
                                targetKind = item.Index;

                                //計算しているかチェック
                                if (!_AS60Project[_GraphIndex].Analysis.CalcItem[ArrayIndex])
                                {
                                    _sCalcItem = "#";
                                }
                                else
                                {
                                    //---------
                                    //左のグラフにも点を追加
                                    //目盛線上に表示する必要がある
                                    if (cal_count == 1)
                                    {
                                        // As in Lp, a lone calculated item is plotted, even if the
                                        // grouping rule below gives it no row.
                                        TmpSeries.Add(cursorPos, item.Value);
                                    }
                                }

                                // Same group tracking as in Lp mode, except that each accepted
                                // group change also clears groupRowListed, so the first item of the new
                                // group is listed.
                                if (item.Octave != bOctave)
                                {
                                    octList.Add(item.Octave);

                                    // First group: record it and let its first item be listed.
                                    if (bOctave == 0)
                                    {
                                        // 最初のoctの場合、処理対象
                                        bOctave = item.Octave;
                                        groupRowListed = false;
                                    }
                                    else if (Common.IsRT1(item.Octave))
                                    {
                                        //RT1開始の場合
                                        if (DataAdditionKind.Main == bOctave ||
                                            DataAdditionKind.Sub1 == bOctave ||
                                            DataAdditionKind.Sub2 == bOctave ||
                                            DataAdditionKind.Sub3 == bOctave ||
                                            DataAdditionKind.POA == bOctave)
                                        {
                                            // Same header rule as in Lp: a header row only on a
                                            // change from Main, Sub1-Sub3 or POA into RT1.
                                            bOctave = item.Octave;

                                            row = listViewCursorRight.Items.Add(rt1_str);
                                            row.SubItems.Add(string.Empty);

                                            groupRowListed = false;
                                        }
                                    }
                                    else if (Common.IsRT2(item.Octave))
                                    {
                                        //RT2開始の場合
                                        if (Common.IsRT1(bOctave))
                                        {
                                            // RT2 header only after an RT1 group; otherwise
                                            // bOctave stays on its current value.
                                            bOctave = item.Octave;

                                            row = listViewCursorRight.Items.Add(rt2_str);
                                            row.SubItems.Add(string.Empty);

                                            groupRowListed = false;
                                        }
                                    }
                                    else
                                    {
                                        // Any other group change moves to the new group and lets
                                        // its first item be listed.
                                        bOctave = item.Octave;
                                        groupRowListed = false;
                                    }
                                }

                                // Every RT1 and RT2 item is listed, because the flag is cleared
                                // for each of them before the check below.
                                if (Common.IsRT1(item.Octave) || Common.IsRT2(item.Octave))
                                {
                                    groupRowListed = false;
                                }
                                else if (DataAdditionKind.POA == bOctave)
                                {
                                    // While the tracked group is POA every item is listed too, so
                                    // all POA values appear rather than just the first.
                                    groupRowListed = false;
                                }

                                // Example: Main items A, B, C, then Sub1 item D, then RT1 items E,
                                // F give rows A, D, the RT1 header, E, F; B and C still take part
                                // in the '#' check and the chart point but get no row.
                                if (!groupRowListed)
                                {
                                    //項目名を出力
                                    row = listViewCursorRight.Items.Add(_sCalcItem + StringAdapterDataKind.DataKindToListStr43RT(targetKind, item.Octave, StoreMeasurementMode.Leq));
                                    //データ値を出力
                                    row.SubItems.Add(SelectGraphProc().CursorValueToString(item.Value));

                                    groupRowListed = true;
                                }

                                // Advances for skipped items too, keeping the CalcItem index in
                                // step.
                                ArrayIndex++;
                            }

                            break;
                    }
                }
                catch (Exception)
                {
                    // 取得できない場合は何もしない
                }
            }
            finally
            {
                // Always ends the update started above, including after the early return and after
                // a swallowed exception, which leaves whatever rows were added before it.
                listViewCursorRight.EndUpdate();
            }
        }

        /// <summary>
        /// カーソル位置情報一覧表示
        /// </summary>
        /// <param name="cursorPos">選択位置</param>
        public void DrawCursorGraphList(DateTime cursorPos)
        {
            // Saved first because DrawCursorGraphListSort reads _CursorPos instead of taking the
            // time as a parameter.
            _CursorPos = cursorPos;

            try
            {
                // 指定時間のデータを取得する
                AS60ConversionItem in_item = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, cursorPos, false);
                // No record: return before clearing, so the group lists and listViewCursor keep
                // the previous position's content.
                if (in_item == null) return;

                // The group lists are emptied and refilled on every call; DrawCursorGraphListSort
                // lists only what is in them.
                _SortItemListCursor.Clear();

                switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
                {
                    case StoreMeasurementMode.Lp:
                        // Lp uses the raw CalcItems; unlike the right-hand list, no CalcItem flag,
                        // '#' marking or zero-Index stop applies here.
                        foreach (AS60ConversionItems item in in_item.CalcItems)
                        {
                            // For Main and Sub1-Sub3 items, kinds contained in NX43RTMainKind are
                            // skipped; continue inside the switch moves on to the next item of the
                            // foreach. Items of other groups pass through this switch unchanged.
                            switch (item.Octave)
                            {
                                // 1/OCT + POA
                                case DataAdditionKind.Main:
                                case DataAdditionKind.Sub1:
                                case DataAdditionKind.Sub2:
                                case DataAdditionKind.Sub3:
                                    if (StringAdapterDataKind.NX43RTMainKind.Contains(item.Index))
                                    {
                                        continue;
                                    }

                                    break;
                            }

                            // Each item goes to exactly one list by group; an item matching none
                            // of the branches is dropped.
                            if (DataAdditionKind.Main == item.Octave)
                            { // Main
                                _SortItemListCursor.MainList.Add(item);
                            }
                            else if (DataAdditionKind.Sub1 == item.Octave)
                            { // Sub-1
                                _SortItemListCursor.Sub1List.Add(item);
                            }
                            else if (DataAdditionKind.Sub2 == item.Octave)
                            { // Sub-2
                                _SortItemListCursor.Sub2List.Add(item);
                            }
                            else if (DataAdditionKind.Sub3 == item.Octave)
                            { // Sub-3
                                _SortItemListCursor.Sub3List.Add(item);
                            }
                            else if (DataAdditionKind.POA == item.Octave)
                            { // POA
                                // POA items are kept only when the partial overall setting is
                                // exactly "On"; with any other value they are dropped.
                                if ("On" == _AS60Project[_GraphIndex].Data.InformationData.Dis_Partial_Over_All)
                                {
                                    _SortItemListCursor.PoaList.Add(item);
                                }
                            }
                            else if (Common.IsRT1(item.Octave))
                            { // RT-1
                                _SortItemListCursor.Rt1List.Add(item);
                            }
                            else if (Common.IsRT2(item.Octave))
                            { // RT-2
                                _SortItemListCursor.Rt2List.Add(item);
                            }
                        }

                        break;
                    // Leq uses OctaveData with the octave cursor kind and false, a different
                    // request from the one DrawCursorInfo makes with the time-level kind and true;
                    // no NX43RTMainKind filter applies here.
                    case StoreMeasurementMode.Leq:
                        // Leqに対応
                        foreach (AS60ConversionItems item in in_item.OctaveData(_AS60Project[_GraphIndex].Data.InformationData, _AS60Project[_GraphIndex].Analysis.OctaveCursorKind, false))
                        {
                            if (DataAdditionKind.Main == item.Octave)
                            { // Main
                                _SortItemListCursor.MainList.Add(item);
                            }
                            else if (DataAdditionKind.Sub1 == item.Octave)
                            { // Sub-1
                                _SortItemListCursor.Sub1List.Add(item);
                            }
                            else if (DataAdditionKind.Sub2 == item.Octave)
                            { // Sub-2
                                _SortItemListCursor.Sub2List.Add(item);
                            }
                            else if (DataAdditionKind.Sub3 == item.Octave)
                            { // Sub-3
                                _SortItemListCursor.Sub3List.Add(item);
                            }
                            else if (DataAdditionKind.POA == item.Octave)
                            { // POA
                                if ("On" == _AS60Project[_GraphIndex].Data.InformationData.Dis_Partial_Over_All)
                                {
                                    _SortItemListCursor.PoaList.Add(item);
                                }
                            }
                            else if (Common.IsRT1(item.Octave))
                            { // RT-1
                                _SortItemListCursor.Rt1List.Add(item);
                            }
                            else if (Common.IsRT2(item.Octave))
                            { // RT-2
                                _SortItemListCursor.Rt2List.Add(item);
                            }
                        }

                        break;
                }

                // Drawing follows once all lists are filled; it fetches the record again at the
                // _CursorPos set above.
                DrawCursorGraphListSort();
            }
            catch
            {
                // 取得できない場合は何もしない
            }
        }

        /// <summary>
        /// カーソル位置情報一覧表示
        /// </summary>
        private void DrawCursorGraphListSort()
        {
            // Reassigned before each use, so its starting value is never shown.
            DataKind targetKind = DataKind.NoData;
		    int sortMaxCnt = 0;
		
            // Paired with EndUpdate in the finally block.
            listViewCursor.BeginUpdate();

            try
            {
                // 指定時間のデータを取得する
                AS60ConversionItem in_item = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);

                // ソート
                _SortItemListCursor.Sort(_SortTypeCursor);

                // sortMaxCnt counts data rows only; date, time and RT header rows are not
                // included. Example: 3 Main and 2 RT1 items give 5, and the list then has 2 + 5 +
                // 1 header = 8 rows.
                sortMaxCnt = _SortItemListCursor.MainList.Count
                           + _SortItemListCursor.Sub1List.Count
                           + _SortItemListCursor.Sub2List.Count
                           + _SortItemListCursor.Sub3List.Count
                           + _SortItemListCursor.PoaList.Count
                           + _SortItemListCursor.Rt1List.Count
                           + _SortItemListCursor.Rt2List.Count;

                // Rebuild when the list is empty or the data row count differs from the last draw;
                // otherwise the existing rows are overwritten in place in the same order, so items
                // are not cleared and re-added on each cursor move.
                if (listViewCursor.Items.Count == 0 ||
                    _PrevCursorItemCount != sortMaxCnt)
                {
                    listViewCursor.Items.Clear();

                    ListViewItem item;

                    // 年月日
                    item = listViewCursor.Items.Add(Resources.GraphOwner_Date);
                    item.SubItems.Add(StringAdapter.DateToString(in_item.EventDateTime));
                    // Date, time and RT header rows carry NoData in Tag, while data rows carry
                    // their group, so code reading Tag can tell header rows from value rows.
                    item.Tag = DataAdditionKind.NoData;

                    // 時刻
                    item = listViewCursor.Items.Add(Resources.GraphOwner_Time);
                    item.SubItems.Add(StringAdapter.LongTimeToStringHHMMSSFFF(in_item.EventDateTime));
                    item.Tag = DataAdditionKind.NoData;

                    NumberFormatInfo formatInfo = (new CultureInfo(CultureInfo.CurrentCulture.Name, false)).NumberFormat;
                    formatInfo.NumberDecimalSeparator = ".";

                    // Groups are written in the fixed order Main, Sub1, Sub2, Sub3, POA, RT1, RT2,
                    // with items in whatever order Sort left within each list.
                    if (0 < _SortItemListCursor.MainList.Count)
                    {
                        for (int i = 0; i < _SortItemListCursor.MainList.Count; i++)
                        {
                            // The label kind comes from GetKindCursor on the group, except in Lp
                            // mode, where Main and Sub rows use the item's own Index.
                            targetKind = GetKindCursor(_SortItemListCursor.MainList[i].Octave);

                            // MainList holds only Main items, so in Lp mode this test holds for
                            // every row and each Main row is labelled by its item's DataKind.
                            if (StoreMeasurementMode.Lp == _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode &&
                                DataAdditionKind.Main == _SortItemListCursor.MainList[i].Octave)
                            {
                                targetKind = _SortItemListCursor.MainList[i].Index;
                            }

                            item = listViewCursor.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(targetKind, _SortItemListCursor.MainList[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode));
                            item.SubItems.Add(SelectGraphProc().CursorValueToString(_SortItemListCursor.MainList[i].Value));

                            item.Tag = _SortItemListCursor.MainList[i].Octave;
                        }
                    }

                    if (0 < _SortItemListCursor.Sub1List.Count)
                    {
                        for (int i = 0; i < _SortItemListCursor.Sub1List.Count; i++)
                        {
                            targetKind = GetKindCursor(_SortItemListCursor.Sub1List[i].Octave);

                            if (StoreMeasurementMode.Lp == _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode &&
                                DataAdditionKind.Sub1 == _SortItemListCursor.Sub1List[i].Octave)
                            {
                                targetKind = _SortItemListCursor.Sub1List[i].Index;
                            }

                            item = listViewCursor.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(targetKind, _SortItemListCursor.Sub1List[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode));
                            item.SubItems.Add(SelectGraphProc().CursorValueToString(_SortItemListCursor.Sub1List[i].Value));

                            item.Tag = _SortItemListCursor.Sub1List[i].Octave;

                        }
                    }

                    if (0 < _SortItemListCursor.Sub2List.Count)
                    {
                        for (int i = 0; i < _SortItemListCursor.Sub2List.Count; i++)
                        {
                            targetKind = GetKindCursor(_SortItemListCursor.Sub2List[i].Octave);

                            if (StoreMeasurementMode.Lp == _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode &&
                                DataAdditionKind.Sub2 == _SortItemListCursor.Sub2List[i].Octave)
                            {
                                targetKind = _SortItemListCursor.Sub2List[i].Index;
                            }

                            item = listViewCursor.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(targetKind, _SortItemListCursor.Sub2List[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode));
                            item.SubItems.Add(SelectGraphProc().CursorValueToString(_SortItemListCursor.Sub2List[i].Value));

                            item.Tag = _SortItemListCursor.Sub2List[i].Octave;

                        }
                    }

                    if (0 < _SortItemListCursor.Sub3List.Count)
                    {
                        for (int i = 0; i < _SortItemListCursor.Sub3List.Count; i++)
                        {
                            targetKind = GetKindCursor(_SortItemListCursor.Sub3List[i].Octave);

                            if (StoreMeasurementMode.Lp == _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode &&
                                DataAdditionKind.Sub3 == _SortItemListCursor.Sub3List[i].Octave)
                            {
                                targetKind = _SortItemListCursor.Sub3List[i].Index;
                            }

                            item = listViewCursor.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(targetKind, _SortItemListCursor.Sub3List[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode));
                            item.SubItems.Add(SelectGraphProc().CursorValueToString(_SortItemListCursor.Sub3List[i].Value));

                            item.Tag = _SortItemListCursor.Sub3List[i].Octave;

                        }
                    }

                    // POA rows always take their label kind from GetKindCursor, in both
                    // measurement modes.
                    if (0 < _SortItemListCursor.PoaList.Count)
                    {
                        for (int i = 0; i < _SortItemListCursor.PoaList.Count; i++)
                        {
                            targetKind = GetKindCursor(_SortItemListCursor.PoaList[i].Octave);

                            item = listViewCursor.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(targetKind, _SortItemListCursor.PoaList[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode));
                            item.SubItems.Add(SelectGraphProc().CursorValueToString(_SortItemListCursor.PoaList[i].Value));

                            item.Tag = _SortItemListCursor.PoaList[i].Octave;

                        }
                    }

                    if (0 < _SortItemListCursor.Rt1List.Count)
                    {
                        // The header text falls back to 'RT1 oct.' when the analysis mode matches
                        // none of the three strings, unlike DrawCursorInfo, where it stays empty.
                        string rt1_str = "RT1 oct.";
                        if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            rt1_str = "RT1 oct.";
                        }
                        else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            rt1_str = "RT1 1/3 oct.";
                        }
                        else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            rt1_str = "RT1 oct.";
                        }

                        // The RT1 header row is added only when the RT1 list has items, directly
                        // before them.
                        item = listViewCursor.Items.Add(rt1_str);
                        item.SubItems.Add("");
                        item.Tag = DataAdditionKind.NoData;

                        for (int i = 0; i < _SortItemListCursor.Rt1List.Count; i++)
                        {
                            targetKind = GetKindCursor(_SortItemListCursor.Rt1List[i].Octave);

                            item = listViewCursor.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(targetKind, _SortItemListCursor.Rt1List[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode));
                            item.SubItems.Add(SelectGraphProc().CursorValueToString(_SortItemListCursor.Rt1List[i].Value));

                            item.Tag = _SortItemListCursor.Rt1List[i].Octave;

                        }
                    }

                    if (0 < _SortItemListCursor.Rt2List.Count)
                    {
                        // The RT2 header is per 1/3 octave in both the 1/3 Octave and mixed modes,
                        // and per octave otherwise.
                        string rt2_str = "RT2 oct.";
                        if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            rt2_str = "RT2 oct.";
                        }
                        else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            rt2_str = "RT2 1/3 oct.";
                        }
                        else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            rt2_str = "RT2 1/3 oct.";
                        }

                        item = listViewCursor.Items.Add(rt2_str);
                        item.SubItems.Add("");
                        item.Tag = DataAdditionKind.NoData;

                        for (int i = 0; i < _SortItemListCursor.Rt2List.Count; i++)
                        {
                            targetKind = GetKindCursor(_SortItemListCursor.Rt2List[i].Octave);

                            item = listViewCursor.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(targetKind, _SortItemListCursor.Rt2List[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode));
                            item.SubItems.Add(SelectGraphProc().CursorValueToString(_SortItemListCursor.Rt2List[i].Value));

                            item.Tag = _SortItemListCursor.Rt2List[i].Octave;

                        }
                    }

                }
                else
                {
                    // j walks the existing rows in the same order the rebuild branch created them;
                    // this branch relies on the row layout matching the previous draw, which the
                    // equal data row count is taken to indicate.
                    int j = 0;

                    // 年月日
                    ListViewItem item = listViewCursor.Items[j++];
                    item.Text = Resources.GraphOwner_Date;
                    // SubItems[1] is the value column created by SubItems.Add in the rebuild
                    // branch.
                    item.SubItems[1].Text = StringAdapter.DateToString(in_item.EventDateTime);
                    item.Tag = DataAdditionKind.NoData;

                    // 時刻
                    item = listViewCursor.Items[j++];
                    item.Text = Resources.GraphOwner_Time;
                    item.SubItems[1].Text = StringAdapter.LongTimeToStringHHMMSSFFF(in_item.EventDateTime);
                    item.Tag = DataAdditionKind.NoData;

                    NumberFormatInfo formatInfo = (new CultureInfo(CultureInfo.CurrentCulture.Name, false)).NumberFormat;
                    formatInfo.NumberDecimalSeparator = ".";

                    if (0 < _SortItemListCursor.MainList.Count)
                    {
                        for (int i = 0; i < _SortItemListCursor.MainList.Count; i++)
                        {
                            targetKind = GetKindCursor(_SortItemListCursor.MainList[i].Octave);

                            // Same labelling rule as in the rebuild branch, so overwritten rows
                            // read the same as freshly created ones.
                            if (StoreMeasurementMode.Lp == _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode &&
                                DataAdditionKind.Main == _SortItemListCursor.MainList[i].Octave)
                            {
                                targetKind = _SortItemListCursor.MainList[i].Index;
                            }

                            // Main
                            item = listViewCursor.Items[j++];
                            item.Text = StringAdapterDataKind.DataKindToListStr43RT(targetKind, _SortItemListCursor.MainList[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode);
                            item.SubItems[1].Text = SelectGraphProc().CursorValueToString(_SortItemListCursor.MainList[i].Value);

                            item.Tag = _SortItemListCursor.MainList[i].Octave;
                        }
                    }

                    if (0 < _SortItemListCursor.Sub1List.Count)
                    {
                        for (int i = 0; i < _SortItemListCursor.Sub1List.Count; i++)
                        {
                            targetKind = GetKindCursor(_SortItemListCursor.Sub1List[i].Octave);

                            if (StoreMeasurementMode.Lp == _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode &&
                                DataAdditionKind.Sub1 == _SortItemListCursor.Sub1List[i].Octave)
                            {
                                targetKind = _SortItemListCursor.Sub1List[i].Index;
                            }

                            item = listViewCursor.Items[j++];
                            item.Text = StringAdapterDataKind.DataKindToListStr43RT(targetKind, _SortItemListCursor.Sub1List[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode);
                            item.SubItems[1].Text = SelectGraphProc().CursorValueToString(_SortItemListCursor.Sub1List[i].Value);

                            item.Tag = _SortItemListCursor.Sub1List[i].Octave;

                        }
                    }

                    if (0 < _SortItemListCursor.Sub2List.Count)
                    {
                        for (int i = 0; i < _SortItemListCursor.Sub2List.Count; i++)
                        {
                            targetKind = GetKindCursor(_SortItemListCursor.Sub2List[i].Octave);

                            if (StoreMeasurementMode.Lp == _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode &&
                                DataAdditionKind.Sub2 == _SortItemListCursor.Sub2List[i].Octave)
                            {
                                targetKind = _SortItemListCursor.Sub2List[i].Index;
                            }

                            item = listViewCursor.Items[j++];
                            item.Text = StringAdapterDataKind.DataKindToListStr43RT(targetKind, _SortItemListCursor.Sub2List[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode);
                            item.SubItems[1].Text = SelectGraphProc().CursorValueToString(_SortItemListCursor.Sub2List[i].Value);

                            item.Tag = _SortItemListCursor.Sub2List[i].Octave;

                        }
                    }

                    if (0 < _SortItemListCursor.Sub3List.Count)
                    {
                        for (int i = 0; i < _SortItemListCursor.Sub3List.Count; i++)
                        {
                            targetKind = GetKindCursor(_SortItemListCursor.Sub3List[i].Octave);

                            if (StoreMeasurementMode.Lp == _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode &&
                                DataAdditionKind.Sub3 == _SortItemListCursor.Sub3List[i].Octave)
                            {
                                targetKind = _SortItemListCursor.Sub3List[i].Index;
                            }

                            item = listViewCursor.Items[j++];
                            item.Text = StringAdapterDataKind.DataKindToListStr43RT(targetKind, _SortItemListCursor.Sub3List[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode);
                            item.SubItems[1].Text = SelectGraphProc().CursorValueToString(_SortItemListCursor.Sub3List[i].Value);

                            item.Tag = _SortItemListCursor.Sub3List[i].Octave;

                        }
                    }

                    if (0 < _SortItemListCursor.PoaList.Count)
                    {
                        for (int i = 0; i < _SortItemListCursor.PoaList.Count; i++)
                        {
                            targetKind = GetKindCursor(_SortItemListCursor.PoaList[i].Octave);

                            item = listViewCursor.Items[j++];
                            item.Text = StringAdapterDataKind.DataKindToListStr43RT(targetKind, _SortItemListCursor.PoaList[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode);
                            item.SubItems[1].Text = SelectGraphProc().CursorValueToString(_SortItemListCursor.PoaList[i].Value);

                            item.Tag = _SortItemListCursor.PoaList[i].Octave;

                        }
                    }

                    if (0 < _SortItemListCursor.Rt1List.Count)
                    {
                        string rt1_str = "RT1 oct.";
                        if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            rt1_str = "RT1 oct.";
                        }
                        else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            rt1_str = "RT1 1/3 oct.";
                        }
                        else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            rt1_str = "RT1 oct.";
                        }

                        // The header takes its own row here too, so j moves past it before the RT1
                        // data rows.
                        item = listViewCursor.Items[j++];
                        item.Text = rt1_str;
                        item.SubItems[1].Text = string.Empty;
                        item.Tag = DataAdditionKind.NoData;

                        for (int i = 0; i < _SortItemListCursor.Rt1List.Count; i++)
                        {
                            targetKind = GetKindCursor(_SortItemListCursor.Rt1List[i].Octave);

                            item = listViewCursor.Items[j++];
                            item.Text = StringAdapterDataKind.DataKindToListStr43RT(targetKind, _SortItemListCursor.Rt1List[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode);
                            item.SubItems[1].Text = SelectGraphProc().CursorValueToString(_SortItemListCursor.Rt1List[i].Value);

                            item.Tag = _SortItemListCursor.Rt1List[i].Octave;

                        }
                    }

                    if (0 < _SortItemListCursor.Rt2List.Count)
                    {
                        string rt2_str = "RT2 oct.";
                        if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            rt2_str = "RT2 oct.";
                        }
                        else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            rt2_str = "RT2 1/3 oct.";
                        }
                        else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            rt2_str = "RT2 1/3 oct.";
                        }

                        // Likewise for the RT2 header row before its data rows.
                        item = listViewCursor.Items[j++];
                        item.Text = rt2_str;
                        item.SubItems[1].Text = string.Empty;
                        item.Tag = DataAdditionKind.NoData;

                        for (int i = 0; i < _SortItemListCursor.Rt2List.Count; i++)
                        {
                            targetKind = GetKindCursor(_SortItemListCursor.Rt2List[i].Octave);

                            item = listViewCursor.Items[j++];
                            item.Text = StringAdapterDataKind.DataKindToListStr43RT(targetKind, _SortItemListCursor.Rt2List[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode);
                            item.SubItems[1].Text = SelectGraphProc().CursorValueToString(_SortItemListCursor.Rt2List[i].Value);

                            item.Tag = _SortItemListCursor.Rt2List[i].Octave;

                        }
                    }

                }

                // Recorded only after a complete draw; if an exception was swallowed, the old
                // count stays and the next call compares against it.
                _PrevCursorItemCount = sortMaxCnt;

            }
            catch (Exception)
            {
                // 取得できない場合は何もしない
            }
            finally
            {
                // Ends the update even when the catch swallowed an exception part-way through
                // writing rows.
                listViewCursor.EndUpdate();
            }
        }

        #endregion
    }
}
