/*
 * Fills and maintains the cursor side panel of the octave graph view. DrawCursorGraphListSort
 * sorts the cursor value lists held in _SortItemListCursor, then either rebuilds the cursor
 * ListView or rewrites its rows in place. CursorCopy turns those same lists into tab-separated
 * text for the clipboard. Both first ask _AS60Project.CursorLocation for the item at _CursorPos
 * and stop when it returns null, and _PrevCursorItemCount carries the entry count from one list
 * draw to the next. The remaining methods set control enablement, panel and column sizes, title
 * styling, date pickers, axis limits, combo boxes and header text from the project entry at
 * _GraphIndex, and ClearCursor moves the chart cursor to the range start and redraws the cursor
 * views.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.Analysis.Properties;
using Drameza.ELVERIX.AS60.DataProcess;
using System.Globalization;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// グラフ描画クラス（オクターブ）
    /// </summary>
    public partial class GraphOctave : GraphBase
    {
        /// <summary>
        /// カーソル位置のデータ一覧を描画（並び替えあり）
        /// </summary>
        private void DrawCursorGraphListSort()
        {
            // Holds the DataKind used for the current row's label. For each row it is set by
            // GetKindCursor from the entry's Octave, and in Lp mode the Main entry of FirstList
            // uses the entry's own Index instead.
            DataKind dataKindBuf = DataKind.NoData;
            DataKind freqTimeKind;

            // Total number of entries across the four sorted lists, compared with
            // _PrevCursorItemCount to choose between rebuilding and updating rows. For example
            // FirstList 3, Oct1List 10, Oct3List 30 and LastList 1 give 44.
            int itemCount = 0;

            // BeginUpdate stops the ListView from repainting while many rows change. The finally
            // block pairs it with EndUpdate, so drawing resumes even on the early return below.
            this.listViewCursor.BeginUpdate();
            try
            {
                // The item supplies the event timestamp for the date and time rows. When there is
                // no item at the cursor position, the method returns without touching the list or
                // the stored count.
                AS60ConversionItem item = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
                if (item == null)
                {
                    return;
                }

                // Sorting comes before counting and drawing, so rows follow the order chosen by
                // _SortTypeCursor. CursorCopy later reads these same lists without sorting them
                // again.
                _SortItemListCursor.Sort(_SortTypeCursor);
                itemCount = _SortItemListCursor.FirstList.Count + _SortItemListCursor.Oct1List.Count +
                    _SortItemListCursor.Oct3List.Count + _SortItemListCursor.LastList.Count;

                //カーソル位置が変更された場合は再描画する
                if (this.listViewCursor.Items.Count == 0 ||
                    _PrevCursorItemCount != itemCount)
                {
                    // Rebuild path. Rows are created in a fixed order: date, time, the FirstList
                    // entries, an oct. header and its entries, a 1/3 oct. header and its entries,
                    // then the LastList entries. The in-place branch further down walks the rows
                    // in exactly this order. With no filtering, the 44-entry example gives 2 + 3 +
                    // 1 + 10 + 1 + 30 + 1 = 48 rows.
                    this.listViewCursor.Items.Clear();
                    ListViewItem item01 = this.listViewCursor.Items.Add(Resources.GraphOwner_Date);
                    item01.SubItems.Add(StringAdapter.DateToString(item.EventDateTime));
                    // The date and time rows carry DataAdditionKind.NoData in Tag, the same marker
                    // used for section header rows. Value rows instead hold their entry's Octave
                    // in Tag.
                    item01.Tag = DataAdditionKind.NoData;

                    ListViewItem item02 = this.listViewCursor.Items.Add(Resources.GraphOwner_Time);
                    // The flag from IsLp10msCycle is passed to the time formatter here.
                    // SetListViewSize uses the same flag to pick column widths.
                    bool sw = _AS60Project[this.GraphIndex].Data.InformationData.IsLp10msCycle();
                    item02.SubItems.Add(StringAdapter.LongTimeToString2(item.EventDateTime, sw));
                    item02.Tag = DataAdditionKind.NoData;

                    CultureInfo ci = new CultureInfo(CultureInfo.CurrentCulture.Name, false);
                    NumberFormatInfo nfi = ci.NumberFormat;
                    nfi.NumberDecimalSeparator = ".";

                    // Both branches build the FirstList rows the same way, as the in-place update
                    // path below refreshes them.
                    if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                    {
                        //XA-40ではLpを有効にしても以下の2項目でのみ値を表示する
                        for (int i = 0; i < _SortItemListCursor.FirstList.Count; i++)
                        {
                            // In Lp mode the Main entry is labelled by its Index instead of by the
                            // kind derived from its Octave. Every other entry uses GetKindCursor.
                            dataKindBuf = GetKindCursor(_SortItemListCursor.FirstList[i].Octave);
                            if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp && _SortItemListCursor.FirstList[i].Octave == DataAdditionKind.Main)
                            {
                                dataKindBuf = _SortItemListCursor.FirstList[i].Index;
                            }

                            // The label comes from the kind, the Octave and the measurement mode.
                            // The value column is formatted by the processor returned from
                            // SelectGraphProc, and Tag keeps the entry's Octave.
                            ListViewItem lvItemBuf = this.listViewCursor.Items.Add(StringAdapterDataKind.DataKindToListStr(dataKindBuf, _SortItemListCursor.FirstList[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode));
                            lvItemBuf.SubItems.Add(SelectGraphProc().CursorValueToString(_SortItemListCursor.FirstList[i].Value));
                            lvItemBuf.Tag = _SortItemListCursor.FirstList[i].Octave;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < _SortItemListCursor.FirstList.Count; i++)
                        {
                            dataKindBuf = GetKindCursor(_SortItemListCursor.FirstList[i].Octave);
                            if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp && _SortItemListCursor.FirstList[i].Octave == DataAdditionKind.Main)
                            {
                                dataKindBuf = _SortItemListCursor.FirstList[i].Index;
                            }

                            ListViewItem lvItemBuf = this.listViewCursor.Items.Add(StringAdapterDataKind.DataKindToListStr(dataKindBuf, _SortItemListCursor.FirstList[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode));
                            lvItemBuf.SubItems.Add(SelectGraphProc().CursorValueToString(_SortItemListCursor.FirstList[i].Value));
                            lvItemBuf.Tag = _SortItemListCursor.FirstList[i].Octave;
                        }
                    }

                    // The oct. header row is added only when Oct1List has entries, so an empty
                    // band list leaves no section header. The header's value cell is an empty
                    // string.
                    if (_SortItemListCursor.Oct1List.Count != 0)
                    {
                        ListViewItem lvItem1 = this.listViewCursor.Items.Add("oct.");
                        lvItem1.SubItems.Add("");
                        lvItem1.Tag = DataAdditionKind.NoData;

                        for (int i = 0; i < _SortItemListCursor.Oct1List.Count; i++)
                        {
                            // For an SXA1RT in Lp mode, an entry gets a row only when its Index
                            // equals the kind built from the instrument's frequency and time
                            // attributes. In every other case each entry gets a row.
                            if ((_AS60Project[this.GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT) && (_AS60Project[this.GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp))
                            {
                                //XA-40+Lp時の1, 1/3 octの挙動：リスト内のオクターブ帯域がXA-40クォータの響域レンジと一致しているものを表示する。

                                //XA-40クォータの響域レンジを取得
                                freqTimeKind = Common.StringToDataKind(
                                    "L" +
                                    _AS60Project[this.GraphIndex].Data.InformationData.AttributeFreq +
                                    _AS60Project[this.GraphIndex].Data.InformationData.AttributeTime);

                                // The comparison kind is rebuilt for each entry from the letter L
                                // followed by AttributeFreq and AttributeTime. Attribute values A
                                // and F, for instance, would give the string LAF, which
                                // Common.StringToDataKind converts into a DataKind.
                                if (freqTimeKind == _SortItemListCursor.Oct1List[i].Index)
                                {
                                    dataKindBuf = GetKindCursor(_SortItemListCursor.Oct1List[i].Octave);
                                    ListViewItem lvItemBuf = this.listViewCursor.Items.Add(StringAdapterDataKind.DataKindToListStr(dataKindBuf, _SortItemListCursor.Oct1List[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode));
                                    lvItemBuf.SubItems.Add(SelectGraphProc().CursorValueToString(_SortItemListCursor.Oct1List[i].Value));
                                    lvItemBuf.Tag = _SortItemListCursor.Oct1List[i].Octave;
                                }
                            }
                            else
                            {
                                dataKindBuf = GetKindCursor(_SortItemListCursor.Oct1List[i].Octave);
                                ListViewItem lvItemBuf = this.listViewCursor.Items.Add(StringAdapterDataKind.DataKindToListStr(dataKindBuf, _SortItemListCursor.Oct1List[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode));
                                lvItemBuf.SubItems.Add(SelectGraphProc().CursorValueToString(_SortItemListCursor.Oct1List[i].Value));
                                lvItemBuf.Tag = _SortItemListCursor.Oct1List[i].Octave;
                            }
                        }
                    }

                    // Follows the same pattern as the oct. section: a header only when Oct3List is
                    // non-empty, and the same per-entry SXA1RT plus Lp filter.
                    if (_SortItemListCursor.Oct3List.Count != 0)
                    {
                        ListViewItem lvItem1 = this.listViewCursor.Items.Add("1/3 oct.");
                        lvItem1.SubItems.Add("");
                        lvItem1.Tag = DataAdditionKind.NoData;

                        for (int i = 0; i < _SortItemListCursor.Oct3List.Count; i++)
                        {
                            if ((_AS60Project[this.GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT) && (_AS60Project[this.GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp))
                            {
                                //XA-40+Lp時の1, 1/3 octの挙動：リスト内のオクターブ帯域がXA-40クォータの響域レンジと一致しているものを表示する。

                                //XA-40クォータの響域レンジを取得
                                freqTimeKind = Common.StringToDataKind(
                                    "L" +
                                    _AS60Project[this.GraphIndex].Data.InformationData.AttributeFreq +
                                    _AS60Project[this.GraphIndex].Data.InformationData.AttributeTime);

                                if (freqTimeKind == _SortItemListCursor.Oct3List[i].Index)
                                {
                                    dataKindBuf = GetKindCursor(_SortItemListCursor.Oct3List[i].Octave);
                                    ListViewItem lvItemBuf = this.listViewCursor.Items.Add(StringAdapterDataKind.DataKindToListStr(dataKindBuf, _SortItemListCursor.Oct3List[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode));
                                    lvItemBuf.SubItems.Add(SelectGraphProc().CursorValueToString(_SortItemListCursor.Oct3List[i].Value));
                                    lvItemBuf.Tag = _SortItemListCursor.Oct3List[i].Octave;
                                }
                            }
                            else
                            {
                                dataKindBuf = GetKindCursor(_SortItemListCursor.Oct3List[i].Octave);
                                ListViewItem lvItemBuf = this.listViewCursor.Items.Add(StringAdapterDataKind.DataKindToListStr(dataKindBuf, _SortItemListCursor.Oct3List[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode));
                                lvItemBuf.SubItems.Add(SelectGraphProc().CursorValueToString(_SortItemListCursor.Oct3List[i].Value));
                                lvItemBuf.Tag = _SortItemListCursor.Oct3List[i].Octave;
                            }
                        }
                    }

                    // LastList has no header row. Its entries follow the 1/3 oct. section
                    // directly, under the same SXA1RT plus Lp filter.
                    for (int i = 0; i < _SortItemListCursor.LastList.Count; i++)
                    {
                        if ((_AS60Project[this.GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT) && (_AS60Project[this.GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp))
                        {
                            //XA-40+Lp時の1, 1/3 octの挙動：リスト内のオクターブ帯域がXA-40クォータの響域レンジと一致しているものを表示する。

                            //XA-40クォータの響域レンジを取得
                            freqTimeKind = Common.StringToDataKind(
                                "L" +
                                _AS60Project[this.GraphIndex].Data.InformationData.AttributeFreq +
                                _AS60Project[this.GraphIndex].Data.InformationData.AttributeTime);

                            if (freqTimeKind == _SortItemListCursor.LastList[i].Index)
                            {
                                dataKindBuf = GetKindCursor(_SortItemListCursor.LastList[i].Octave);
                                ListViewItem lvItemBuf = this.listViewCursor.Items.Add(StringAdapterDataKind.DataKindToListStr(dataKindBuf, _SortItemListCursor.LastList[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode));
                                lvItemBuf.SubItems.Add(SelectGraphProc().CursorValueToString(_SortItemListCursor.LastList[i].Value));
                                lvItemBuf.Tag = _SortItemListCursor.LastList[i].Octave;
                            }
                        }
                        else
                        {
                            dataKindBuf = GetKindCursor(_SortItemListCursor.LastList[i].Octave);
                            ListViewItem lvItemBuf = this.listViewCursor.Items.Add(StringAdapterDataKind.DataKindToListStr(dataKindBuf, _SortItemListCursor.LastList[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode));
                            lvItemBuf.SubItems.Add(SelectGraphProc().CursorValueToString(_SortItemListCursor.LastList[i].Value));
                            lvItemBuf.Tag = _SortItemListCursor.LastList[i].Octave;
                        }
                    }
                }
                else
                {
                    // Update path, taken when the list already has rows and the entry count is
                    // unchanged. Existing rows are overwritten instead of cleared and re-added.
                    // itemIndex advances once per row written, so it must step through rows in the
                    // same order and number that the rebuild path created them.
                    int itemIndex = 0;
                    bool sw = _AS60Project[this.GraphIndex].Data.InformationData.IsLp10msCycle();
                    ListViewItem item01 = this.listViewCursor.Items[itemIndex++];
                    item01.Text = Resources.GraphOwner_Date;
                    // SubItems[1] is the value column added as the first subitem during the
                    // rebuild; index 0 is the item's own text.
                    item01.SubItems[1].Text = StringAdapter.DateToString(item.EventDateTime);
                    item01.Tag = DataAdditionKind.NoData;

                    ListViewItem item02 = this.listViewCursor.Items[itemIndex++];
                    item02.Text = Resources.GraphOwner_Time;
                    item02.SubItems[1].Text = StringAdapter.LongTimeToString2(item.EventDateTime, sw);
                    item02.Tag = DataAdditionKind.NoData;


                    CultureInfo ci = new CultureInfo(CultureInfo.CurrentCulture.Name, false);
                    NumberFormatInfo nfi = ci.NumberFormat;
                    nfi.NumberDecimalSeparator = ".";

                    // FirstList rows are rewritten the same way they were built, including the Lp
                    // Main override that uses the entry's Index as the kind.
                    for (int i = 0; i < _SortItemListCursor.FirstList.Count; i++)
                    {
                        dataKindBuf = GetKindCursor(_SortItemListCursor.FirstList[i].Octave);
                        if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp && _SortItemListCursor.FirstList[i].Octave == DataAdditionKind.Main)
                        {
                            dataKindBuf = _SortItemListCursor.FirstList[i].Index;
                        }

                        ListViewItem lvItemBuf = this.listViewCursor.Items[itemIndex++];
                        lvItemBuf.Text = StringAdapterDataKind.DataKindToListStr(dataKindBuf, _SortItemListCursor.FirstList[i].Octave, _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode);
                        lvItemBuf.SubItems[1].Text = SelectGraphProc().CursorValueToString(_SortItemListCursor.FirstList[i].Value);
                        lvItemBuf.Tag = _SortItemListCursor.FirstList[i].Octave;
                    }

                    if (_SortItemListCursor.Oct1List.Count != 0)
                    {
                        // The header row takes one slot even though it has no value, so itemIndex
                        // steps past it just as the rebuild added it.
                        ListViewItem lvItem1 = this.listViewCursor.Items[itemIndex++];
                        lvItem1.Text = "oct.";
                        lvItem1.SubItems[1].Text = "";
                        lvItem1.Tag = DataAdditionKind.NoData;

                        for (int i = 0; i < _SortItemListCursor.Oct1List.Count; i++)
                        {
                            if ((_AS60Project[this.GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT) && (_AS60Project[this.GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp))
                            {
                                //XA-40+Lp時の1, 1/3 octの挙動：リスト内のオクターブ帯域がXA-40クォータの響域レンジと一致しているものを表示する。

                                //XA-40クォータの響域レンジを取得
                                freqTimeKind = Common.StringToDataKind(
                                    "L" +
                                    _AS60Project[this.GraphIndex].Data.InformationData.AttributeFreq +
                                    _AS60Project[this.GraphIndex].Data.InformationData.AttributeTime);

                                // Only matching entries consume a row here, mirroring the rebuild
                                // branch, which added rows only for matches.
                                if (freqTimeKind == _SortItemListCursor.Oct1List[i].Index)
                                {
                                    dataKindBuf = GetKindCursor(_SortItemListCursor.Oct1List[i].Octave);
                                    ListViewItem lvItemBuf = this.listViewCursor.Items[itemIndex++];
                                    lvItemBuf.Text = StringAdapterDataKind.DataKindToListStr(
                                        dataKindBuf,
                                        _SortItemListCursor.Oct1List[i].Octave,
                                        _AS60Project[this.GraphIndex].Data.InformationData.MeasurementMode);
                                    lvItemBuf.SubItems[1].Text = SelectGraphProc().CursorValueToString(_SortItemListCursor.Oct1List[i].Value);
                                    lvItemBuf.Tag = _SortItemListCursor.Oct1List[i].Octave;
                                }
                            }
                            else
                            {
                                dataKindBuf = GetKindCursor(_SortItemListCursor.Oct1List[i].Octave);
                                ListViewItem lvItemBuf = this.listViewCursor.Items[itemIndex++];
                                lvItemBuf.Text = StringAdapterDataKind.DataKindToListStr(
                                    dataKindBuf,
                                    _SortItemListCursor.Oct1List[i].Octave,
                                    _AS60Project[this.GraphIndex].Data.InformationData.MeasurementMode);
                                lvItemBuf.SubItems[1].Text = SelectGraphProc().CursorValueToString(_SortItemListCursor.Oct1List[i].Value);
                                lvItemBuf.Tag = _SortItemListCursor.Oct1List[i].Octave;
                            }
                        }
                    }

                    if (_SortItemListCursor.Oct3List.Count != 0)
                    {
                        ListViewItem lvItem1 = this.listViewCursor.Items[itemIndex++];
                        lvItem1.Text = "1/3 oct.";
                        lvItem1.SubItems[1].Text = "";
                        lvItem1.Tag = DataAdditionKind.NoData;

                        for (int i = 0; i < _SortItemListCursor.Oct3List.Count; i++)
                        {
                            if ((_AS60Project[this.GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT) && (_AS60Project[this.GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp))
                            {
                                //XA-40+Lp時の1, 1/3 octの挙動：リスト内のオクターブ帯域がXA-40クォータの響域レンジと一致しているものを表示する。

                                //XA-40クォータの響域レンジを取得
                                freqTimeKind = Common.StringToDataKind(
                                    "L" +
                                    _AS60Project[this.GraphIndex].Data.InformationData.AttributeFreq +
                                    _AS60Project[this.GraphIndex].Data.InformationData.AttributeTime);

                                // Uses the same filter as the oct. section. A non-matching entry
                                // does not advance itemIndex.
                                if (freqTimeKind == _SortItemListCursor.Oct3List[i].Index)
                                {
                                    dataKindBuf = GetKindCursor(_SortItemListCursor.Oct3List[i].Octave);
                                    ListViewItem lvItemBuf = this.listViewCursor.Items[itemIndex++];
                                    lvItemBuf.Text = StringAdapterDataKind.DataKindToListStr(
                                        dataKindBuf,
                                        _SortItemListCursor.Oct3List[i].Octave,
                                        _AS60Project[this.GraphIndex].Data.InformationData.MeasurementMode);
                                    lvItemBuf.SubItems[1].Text = SelectGraphProc().CursorValueToString(_SortItemListCursor.Oct3List[i].Value);
                                    lvItemBuf.Tag = _SortItemListCursor.Oct3List[i].Octave;
                                }
                            }
                            else
                            {
                                dataKindBuf = GetKindCursor(_SortItemListCursor.Oct3List[i].Octave);
                                ListViewItem lvItemBuf = this.listViewCursor.Items[itemIndex++];
                                lvItemBuf.Text = StringAdapterDataKind.DataKindToListStr(
                                    dataKindBuf,
                                    _SortItemListCursor.Oct3List[i].Octave,
                                    _AS60Project[this.GraphIndex].Data.InformationData.MeasurementMode);
                                lvItemBuf.SubItems[1].Text = SelectGraphProc().CursorValueToString(_SortItemListCursor.Oct3List[i].Value);
                                lvItemBuf.Tag = _SortItemListCursor.Oct3List[i].Octave;
                            }
                        }
                    }

                    // LastList rows come last, so after this loop itemIndex equals the number of
                    // rows written.
                    for (int i = 0; i < _SortItemListCursor.LastList.Count; i++)
                    {
                        if ((_AS60Project[this.GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT) && (_AS60Project[this.GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp))
                        {
                            //XA-40+Lp時の1, 1/3 octの挙動：リスト内のオクターブ帯域がXA-40クォータの響域レンジと一致しているものを表示する。

                            //XA-40クォータの響域レンジを取得
                            freqTimeKind = Common.StringToDataKind(
                                "L" +
                                _AS60Project[this.GraphIndex].Data.InformationData.AttributeFreq +
                                _AS60Project[this.GraphIndex].Data.InformationData.AttributeTime);

                            if (freqTimeKind == _SortItemListCursor.LastList[i].Index)
                            {
                                dataKindBuf = GetKindCursor(_SortItemListCursor.LastList[i].Octave);
                                ListViewItem lvItemBuf = this.listViewCursor.Items[itemIndex++];
                                lvItemBuf.Text = StringAdapterDataKind.DataKindToListStr(
                                    dataKindBuf,
                                    _SortItemListCursor.LastList[i].Octave,
                                    _AS60Project[this.GraphIndex].Data.InformationData.MeasurementMode);
                                lvItemBuf.SubItems[1].Text = SelectGraphProc().CursorValueToString(_SortItemListCursor.LastList[i].Value);
                                lvItemBuf.Tag = _SortItemListCursor.LastList[i].Octave;
                            }
                        }
                        else
                        {
                            dataKindBuf = GetKindCursor(_SortItemListCursor.LastList[i].Octave);
                            ListViewItem lvItemBuf = this.listViewCursor.Items[itemIndex++];
                            lvItemBuf.Text = StringAdapterDataKind.DataKindToListStr(
                                dataKindBuf,
                                _SortItemListCursor.LastList[i].Octave,
                                _AS60Project[this.GraphIndex].Data.InformationData.MeasurementMode);
                            lvItemBuf.SubItems[1].Text = SelectGraphProc().CursorValueToString(_SortItemListCursor.LastList[i].Value);
                            lvItemBuf.Tag = _SortItemListCursor.LastList[i].Octave;
                        }
                    }
                }

                // Recorded only after a draw has run. The next call compares against it: if the
                // count is 44 now and 44 next time, the update path is taken, while 45 forces a
                // rebuild.
                _PrevCursorItemCount = itemCount;
            }
            finally
            {
                this.listViewCursor.EndUpdate();
            }
        }

        /// <summary>
        /// カーソル位置情報をクリップボードへコピーする
        /// </summary>
        private void CursorCopy()
        {
            // Each element of linebuf becomes one line of the copied text. Every line after the
            // graph name is a label and a value separated by a tab.
            string str = "";
            List<string> linebuf = new List<string>();

            // If there is no item at the cursor, nothing is copied and the clipboard keeps its
            // previous content.
            AS60ConversionItem item = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
            if (item == null)
            {
                return;
            }

            // The first line is the graph name obtained from the graph index.
            linebuf.Add(StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex));

            // The date and time lines use the same labels and formatters as the first two rows of
            // the cursor list.
            str = Resources.GraphOwner_Date + '\t' + StringAdapter.DateToString(item.EventDateTime);
            linebuf.Add(str);

            bool sw = _AS60Project[this.GraphIndex].Data.InformationData.IsLp10msCycle();
            str = Resources.GraphOwner_Time + '\t' + StringAdapter.LongTimeToString2(item.EventDateTime, sw);
            linebuf.Add(str);

            DataKind dataKindBuf = DataKind.NoData;

            CultureInfo ci = new CultureInfo(CultureInfo.CurrentCulture.Name, false);
            NumberFormatInfo nfi = ci.NumberFormat;
            nfi.NumberDecimalSeparator = ".";

            for(int i = 0; i < _SortItemListCursor.FirstList.Count; i++ )
            {
                // Labels here come from DataKindToOutputStr with _CursorLN, not from the on-screen
                // list formatter. The Lp Main override matches the list view.
                dataKindBuf = GetKindCursor(_SortItemListCursor.FirstList[i].Octave);
                if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp && _SortItemListCursor.FirstList[i].Octave == DataAdditionKind.Main)
                {
                    dataKindBuf = _SortItemListCursor.FirstList[i].Index;
                }

                str = StringAdapterDataKind.DataKindToOutputStr(dataKindBuf, _SortItemListCursor.FirstList[i].Octave, _CursorLN) + '\t' +
                    SelectGraphProc().CursorValueToString(_SortItemListCursor.FirstList[i].Value);
                linebuf.Add(str);
            }


            // Unlike the list view, band lists are copied without the SXA1RT plus Lp filter. The
            // section header line is written only together with the first entry, so an empty list
            // produces no header.
            for(int i = 0; i < _SortItemListCursor.Oct1List.Count; i++)
            {
                dataKindBuf = GetKindCursor(_SortItemListCursor.Oct1List[i].Octave);

                if (i == 0)
                {
                    // The header line has a second column built by DataKindString2 from the first
                    // entry's kind, whereas the list view's header row has an empty value.
                    str = "oct." + '\t' + StringAdapter.DataKindString2(dataKindBuf, _CursorLN);
                    linebuf.Add(str);
                }

                str = StringAdapterDataKind.DataKindToOutputStr(dataKindBuf, _SortItemListCursor.Oct1List[i].Octave, _CursorLN) + '\t' +
                    SelectGraphProc().CursorValueToString(_SortItemListCursor.Oct1List[i].Value);
                linebuf.Add(str);

            }

            // The 1/3 oct. section follows the same header-on-first-entry rule as the oct.
            // section.
            for (int i = 0; i < _SortItemListCursor.Oct3List.Count; i++)
            {
                dataKindBuf = GetKindCursor(_SortItemListCursor.Oct3List[i].Octave);

                if (i == 0)
                {
                    str = "1/3 oct." + '\t' + StringAdapter.DataKindString2(dataKindBuf, _CursorLN);
                    linebuf.Add(str);
                }

                str = StringAdapterDataKind.DataKindToOutputStr(dataKindBuf, _SortItemListCursor.Oct3List[i].Octave, _CursorLN) + '\t' +
                    SelectGraphProc().CursorValueToString(_SortItemListCursor.Oct3List[i].Value); 
                linebuf.Add(str);

            }

            // LastList lines get neither a header nor the Lp Main override.
            for (int i = 0; i < _SortItemListCursor.LastList.Count; i++)
            {
                dataKindBuf = GetKindCursor(_SortItemListCursor.LastList[i].Octave);

                str = StringAdapterDataKind.DataKindToOutputStr(dataKindBuf, _SortItemListCursor.LastList[i].Octave, _CursorLN) + '\t' +
                    SelectGraphProc().CursorValueToString(_SortItemListCursor.LastList[i].Value);
                linebuf.Add(str);

            }

            str = "";
            // Lines are joined with CRLF only between entries, so the text has no trailing line
            // break. Lines a, b and c become a\r\nb\r\nc.
            StringBuilder oSB = new StringBuilder();

            for(int i = 0; i < linebuf.Count; i++)
            {
                if (i != 0)
                {
                    oSB.Append("\r\n");
                }
                oSB.Append(linebuf[i]);
            }

            str = oSB.ToString();

            // Clipboard.SetText replaces the clipboard contents. It must be called on a
            // single-threaded apartment thread.
            System.Windows.Forms.Clipboard.SetText(str);
        }

        /// <summary>
        /// 時間同期チェックボックスの設定
        /// </summary>
        public override void SetSyncControlEnabled()
        {
            // The checkbox mirrors this graph's stored Sync flag before the enablement of the
            // other controls is worked out.
            checkBoxSync.Checked = _AS60Project[this.GraphIndex].Analysis.Sync;

            // The currently selected graph keeps all range, length, selection and cursor
            // navigation controls enabled, whatever its Sync flag.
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
            }
            else
            {
                // For any other graph, the range and cursor navigation controls are disabled while
                // its Sync flag is set and enabled otherwise.
                buttonRangeUpdate.Enabled = !_AS60Project[this.GraphIndex].Analysis.Sync;
                comboBoxLength.Enabled = !_AS60Project[this.GraphIndex].Analysis.Sync;
                buttonSelectStartBack.Enabled = !_AS60Project[this.GraphIndex].Analysis.Sync;
                buttonSelectStartNext.Enabled = !_AS60Project[this.GraphIndex].Analysis.Sync;
                buttonSelectEndBack.Enabled = !_AS60Project[this.GraphIndex].Analysis.Sync;
                buttonSelectEndNext.Enabled = !_AS60Project[this.GraphIndex].Analysis.Sync;
                buttonSelectRangeUpdate.Enabled = !_AS60Project[this.GraphIndex].Analysis.Sync;
                buttonCursorPrev.Enabled = !_AS60Project[this.GraphIndex].Analysis.Sync;
                buttonCursorNext.Enabled = !_AS60Project[this.GraphIndex].Analysis.Sync;

                // The sync checkbox of a non-selected graph can be used only while the selected
                // graph itself has Sync set.
                if (_AS60Project[_AS60Project.SelectGraphIndex].Analysis.Sync)
                {
                    checkBoxSync.Enabled = true;
                }
                else
                {
                    checkBoxSync.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 表示パネルの最大化･最小化に合わせた表示切り替え
        /// </summary>
        public override void SetListViewSize()
        {
            // These defaults are overwritten in both branches. The chosen pair is applied to
            // listViewCursor after the branch.
            int col1width = 80;
            int col2width = 90;

            // With the 10 ms Lp cycle flag, 5 pixels move from the label column to the value
            // column, so the total width stays the same.
            bool sw = _AS60Project[this.GraphIndex].Data.InformationData.IsLp10msCycle();

            // Large mode uses 12 pt fonts. Cursor columns total 170 (80 + 90, or 75 + 95 with the
            // flag) inside a 190-wide panel. The right and bottom-right lists use 120 + 140 = 260
            // inside 300-wide panels.
            if (AS60Config.Instance().AnalysisConfig.LargeMode == LargeMode.Large)
            {
                this.panelBottomLeft.Width = 190;
                // Each new Font keeps the current family name and changes only the size.
                this.listViewCursor.Font = new System.Drawing.Font(listViewCursor.Font.Name, 12f);
                col1width = 80;
                col2width = 90;

                if (sw)
                {
                    col1width = 75;
                    col2width = 95;
                }

                this.panelRight.Width = 300;
                this.listViewCursorRight.Font = new System.Drawing.Font(listViewCursorRight.Font.Name, 12f);
                this.listViewCursorRight.Columns[0].Width = 120;
                this.listViewCursorRight.Columns[1].Width = 140;
                this.listViewDisp.Font = new System.Drawing.Font(listViewDisp.Font.Name, 12f);
                this.listViewDisp.Columns[0].Width = 120;
                this.listViewDisp.Columns[1].Width = 140;
                this.panelBottomRight.Width = 300;
                this.listViewCalc.Font = new System.Drawing.Font(listViewCalc.Font.Name, 12f);
                this.listViewCalc.Columns[0].Width = 120;
                this.listViewCalc.Columns[1].Width = 140;
            }
            else
            {
                // Normal mode uses 8 pt fonts. Cursor columns total 150 (90 + 60, or 85 + 65 with
                // the flag) inside a 170-wide panel. The other lists use 80 + 80 = 160 inside
                // 200-wide panels.
                this.panelBottomLeft.Width = 170;
                this.listViewCursor.Font = new System.Drawing.Font(listViewCursor.Font.Name, 8f);
                col1width = 90;
                col2width = 60;

                if (sw)
                {
                    col1width = 85;
                    col2width = 65;
                }
                this.panelRight.Width = 200;
                this.listViewCursorRight.Font = new System.Drawing.Font(listViewCursorRight.Font.Name, 8f);
                this.listViewCursorRight.Columns[0].Width = 80;
                this.listViewCursorRight.Columns[1].Width = 80;
                this.listViewDisp.Font = new System.Drawing.Font(listViewDisp.Font.Name, 8f);
                this.listViewDisp.Columns[0].Width = 80;
                this.listViewDisp.Columns[1].Width = 80;
                this.panelBottomRight.Width = 200;
                this.listViewCalc.Font = new System.Drawing.Font(listViewCalc.Font.Name, 8f);
                this.listViewCalc.Columns[0].Width = 80;
                this.listViewCalc.Columns[1].Width = 80;
            }

            this.listViewCursor.Columns[0].Width = col1width;
            this.listViewCursor.Columns[1].Width = col2width;
        }

        /// <summary>
        /// 現在解析中のグラフを判定し、タイトルのフォントを変更
        /// </summary>
        /// <param name="value">時間同期</param>
        public override void SetTitleFont(bool value)
        {
            // Stores the flag on the project entry first, then reflects it in the checkbox, the
            // title label and the cursor tool.
            _AS60Project[_GraphIndex].Analysis.Sync = value;

            this.checkBoxSync.Checked = value;

            // The cursor tool is fetched by CursorToolIndex. The cast requires that slot to hold a
            // CursorTool, or it throws InvalidCastException.
            CursorTool ct = (CursorTool)tChartGraph.Tools[CursorToolIndex];
            if (value)
            {
                // When synced, the title becomes bold 10 pt blue, the checkbox shows the
                // sync-source caption, and the cursor tool is switched on.
                labelGraphNo.Font = new System.Drawing.Font(labelGraphNo.Font.Name, 10f, System.Drawing.FontStyle.Bold);
                labelGraphNo.ForeColor = System.Drawing.Color.Blue;
                checkBoxSync.Text = Resources.GraphOwner_SyncSource;
                ct.Active = true;
            }
            else
            {
                // When not synced, the title becomes regular 8 pt black with the plain sync
                // caption. The cursor tool's Active state is left as it is.
                labelGraphNo.Font = new System.Drawing.Font(this.labelGraphNo.Font.Name, 8f);
                labelGraphNo.ForeColor = System.Drawing.Color.Black;
                checkBoxSync.Text = Resources.GraphOwner_Sync;
            }
        }

        /// <summary>
        /// 指定範囲開始日時、終了日時を設定する
        /// </summary>
        private void SetCtrlRange()
        {
            //日時範囲コントロールを設定
            dateTimePickerRangeStart.Value = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            // Both pickers take the stored review range. Setting Value throws
            // ArgumentOutOfRangeException if a date lies outside the picker's MinDate to MaxDate
            // range.
            dateTimePickerRangeEnd.Value = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;

            //描画範囲を設定
            tChartGraph.Chart.Axes.Bottom.Minimum = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            // The axis limits are doubles, so the range is converted with ToOADate. That encoding
            // keeps whole days in the integer part and the time of day in the fraction, so noon
            // adds 0.5. The limits are set before the date notation and series are updated.
            tChartGraph.Chart.Axes.Bottom.Maximum = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate.ToOADate();

            //表示日時表記を設定
            SetDateNotation();

            //選択開始位置の日時 ~ 選択終了位置の日時のFirstList、Oct1List、Oct3ListのSeriesを設定
            SelectGraphSeries();
        }

        /// <summary>
        /// 選択範囲開始日時、終了日時を設定する
        /// </summary>
        private void SetCtrlSelectRange()
        {
            // Works on local copies, so _SelectRangeStart and _SelectRangeEnd keep their original
            // order.
            DateTime start;
            DateTime end;
            start = _SelectRangeStart;
            end = _SelectRangeEnd;

            //選択開始、終了日時を適切な向きに入れ替え
            if (start > end)
            {
                // Example: a selection that runs from 10:05 back to 10:00 arrives as start 10:05
                // and end 10:00 and is shown as 10:00 to 10:05. Equal values are left unswapped.
                DateTime swap = start;
                start = end;
                end = swap;
            }

            //日時範囲コントロールに設定
            this.dateTimePickerSelectStart.Value = start;
            this.dateTimePickerSelectEnd.Value = end;
        }

        /// <summary>
        /// 解析プロパティページの各コンボボックスをグラフにあわせて設定
        /// </summary>
        private void ComboboxSetting()
        {
            // Item lists are refilled before any SelectedIndex is assigned, so the indexes below
            // refer to the fresh entries.
            UpdateComboboxItems();

            UpdateComboboxItemsCalc();

            switch (_AS60Project[this.GraphIndex].Data.InformationData.MeasurementMode)
            {
                // Lp hides the time-level and cursor calculation selectors, and Leq shows them and
                // restores the stored choices. Any other mode leaves their visibility unchanged.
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

                    // The stored enum values are cast directly to indexes, so the combo items must
                    // be in the same order as the enums' numeric values.
                    this.comboBoxTLCalc.SelectedIndex = (int)_AS60Project[this.GraphIndex].Analysis.TimeLevelKind;
                    this.comboBoxCursorCalc.SelectedIndex = (int)_AS60Project[this.GraphIndex].Analysis.OctaveCursorKind;

                    break;
            }

            //ComboBoxキーイベント処理で
            //SelectGraphSeriesOctaveメソッドが呼び出されるようにする為、最後に設定
            comboBoxCalcCalc.SelectedIndex = (int)_AS60Project[this.GraphIndex].Analysis.OctaveCalculationKind;

            // The octave range selector is shown only for NL62, NL62A and NX62RT. Other machines
            // hide it and set its index to 1.
            if (_AS60Project[this.GraphIndex].Data.InformationData.MachineName == MachineType.NL62 || _AS60Project[this.GraphIndex].Data.InformationData.MachineName == MachineType.NL62A || _AS60Project[this.GraphIndex].Data.InformationData.MachineName == MachineType.NX62RT)
            {
                this.labelOctaveRange.Visible = true;
                this.comboBoxOctRange.Visible = true;

                this.comboBoxOctRange.SelectedIndex = (int)_AS60Project[this.GraphIndex].Analysis.OctaveRange;
            }
            else
            {
                this.labelOctaveRange.Visible = false;
                this.comboBoxOctRange.Visible = false;
                this.comboBoxOctRange.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// ヘッダー情報の初期化
        /// </summary>
        private void InitHeader()
        {
            // Fills the header text boxes from the graph's information data: the machine type as
            // display text and the first memo field.
            this.textBoxMeasName.Text = StringAdapter.MachineTypeToStr(_AS60Project[GraphIndex].Data.InformationData.MachineName);
            this.textBoxMemo.Text = _AS60Project[this.GraphIndex].Data.InformationData.Memo1;
        }

        /// <summary>
        /// 表示項目設定初期化
        /// </summary>
        private void InitDisplaySettings()
        {
            // Lp and Leq call different display-list initialisers on the same graph processor, and
            // Leq also passes the stored time-level kind. Any other mode leaves listViewDisp
            // untouched.
            switch (_AS60Project[this.GraphIndex].Data.InformationData.MeasurementMode)
            {
                case StoreMeasurementMode.Lp:
                    this.SelectGraphProc().InitDisplaySettings(this.listViewDisp, _AS60Project, _GraphIndex);
                    break;
                case StoreMeasurementMode.Leq:
                    this.SelectGraphProc().InitDisplaySettingsOctave(this.listViewDisp, _AS60Project, _GraphIndex, _AS60Project[this.GraphIndex].Analysis.TimeLevelKind);
                    break;
            }
        }
        /// <summary>
        /// 全体グラフの選択範囲を変更したときに呼ばれるメソッド
        /// </summary>
        private void SelectRangeChanged()
        {
            // Raises the overview range callback only when a handler is set. The stored start and
            // end are passed without the ordering that SetCtrlSelectRange applies to the pickers.
            if (_OnOverviewSelectRangeChanged != null)
            {
                _OnOverviewSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd);
            }
        }

        /// <summary>
        /// カーソルの位置をクリアして、指定範囲の始点に移動させる
        /// </summary>
        private void ClearCursor()
        {
            // The cursor moves to the review range start, expressed as an OA date to match the
            // axis units set in SetCtrlRange.
            CursorTool ct = (CursorTool)tChartGraph.Tools[CursorToolIndex];
            ct.XValue = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();

            // The selection shape is cleared first. The info panel, the cursor list, the octave
            // graph cursor and the list selection are then refreshed for that same start date.
            ClearSelectShape(ct);

            //カーソルの詳細を表示
            DrawCursorInfo(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);
            DrawCursorGraphList(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);

            //オクターブグラフ表示モード
            {
                // The octave graph cursor is redrawn after the info panel and the cursor list, and
                // this call takes no date argument.
                DrawOctaveGraphCursor();
            }

            //カーソルグラフリスト選択状態に設定
            SelectCursorList();
        }
    }
}
