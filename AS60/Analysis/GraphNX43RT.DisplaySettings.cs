/*
 * Fills the analyzer list with one row per data kind found at the cursor time, inserting RT1 and
 * RT2 heading rows between groups, then sets each data row's check state from the analysis
 * settings. The analysis mode picks the heading texts, CursorLocation supplies the data at the
 * cursor, and the measurement mode decides which collection of items is walked and how rows are
 * added. All of this reads the project entry selected by _GraphIndex, and the final pass depends
 * on the row order built by the loop before it.
 */
using System;
using System.Collections.Generic;
using Drameza.ELVERIX.AS60.DataProcess;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// NX-43RTデータ解析画面の表示設定を行うクラスです。
    /// </summary>
    public partial class GraphNX43RT : GraphBase
    {
        /// <summary>
        /// カーソル位置のデータをアナライザの一覧に表示します。
        /// </summary>
        /// <param name="cursorPos">カーソル位置</param>
        private void DrawDisplaySettings(DateTime cursorPos)
        {
            //RT1 oct.とRT2 oct.の行を作成する
            DataAdditionKind dataKind = DataAdditionKind.NoData;
            // If the analysis mode matches none of the three strings, both headings stay empty,
            // and any heading rows added later have empty text.
            string Rta_RT1_Header = string.Empty;
            string Rta_RT2_Header = string.Empty;

            //解析モードの表示
            if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
            {
                Rta_RT1_Header = "RT1 oct.";
                Rta_RT2_Header = "RT2 oct.";
            }
            else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
            {
                Rta_RT1_Header = "RT1 1/3 oct.";
                Rta_RT2_Header = "RT2 1/3 oct.";
            }
            else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
            {
                Rta_RT1_Header = "RT1 oct.";
                Rta_RT2_Header = "RT2 1/3 oct.";
            }

            // BeginUpdate suspends redrawing while the list is rebuilt; the finally block pairs it
            // with EndUpdate even on the early return or an exception.
            listViewDisp.BeginUpdate();
            try
            {
                //NX-43でリストをクリアし、カーソル位置のデータをリストに出力する
                listViewDisp.Items.Clear();

                // Any exception here is caught and ignored, so the list keeps whatever rows were
                // added before the failure.
                try
                {
                    AS60ConversionItem cursorData = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, cursorPos, false);
                    // With no data at the cursor the list is left cleared, and the outer finally
                    // still ends the update.
                    if (cursorData == null) return;

                    switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
                    {
                        case StoreMeasurementMode.Lp:
                            // dataKind tracks the current group so a heading row is added only
                            // when the kind changes at a group boundary.
                            foreach (AS60ConversionItems items in cursorData.CalcItems)
                            {
                                // An item with Index 0 ends the whole loop, so no later item is
                                // listed.
                                if (items.Index == 0) break;
                                // POA items are dropped entirely when the partial overall display
                                // setting is "Off".
                                if (DataAdditionKind.POA == items.Octave &&
                                    "Off" == _AS60Project[_GraphIndex].Data.InformationData.Dis_Partial_Over_All) continue;

                                if (items.Octave != dataKind)
                                {
                                    // The first item only starts tracking; it gets no heading even
                                    // if it is RT1.
                                    if (dataKind == DataAdditionKind.NoData)
                                    {
                                        dataKind = items.Octave;
                                    }
                                    else if (Common.IsRT1(items.Octave))
                                    {
                                        // The RT1 heading goes in only when coming from Main,
                                        // Sub1, Sub2, Sub3 or POA. For example, Main, RT1a, RT1b,
                                        // RT2a gives Main, heading RT1, RT1a, RT1b, heading RT2,
                                        // RT2a: dataKind stays at RT1a through RT1b, so the RT1
                                        // heading is added only once.
                                        if (dataKind == DataAdditionKind.Main ||
                                            dataKind == DataAdditionKind.Sub1 ||
                                            dataKind == DataAdditionKind.Sub2 ||
                                            dataKind == DataAdditionKind.Sub3 ||
                                            dataKind == DataAdditionKind.POA)
                                        {
                                            dataKind = items.Octave;
                                            listViewDisp.Items.Add(Rta_RT1_Header);
                                        }
                                    }
                                    else if (Common.IsRT2(items.Octave))
                                    {
                                        // The RT2 heading is added only directly after an RT1
                                        // group; otherwise dataKind is left unchanged.
                                        if (Common.IsRT1(dataKind))
                                        {
                                            dataKind = items.Octave;
                                            listViewDisp.Items.Add(Rta_RT2_Header);
                                        }
                                    }
                                    else
                                    {
                                        dataKind = items.Octave;
                                    }
                                }

                                // Each row's Tag holds its source item, so later code can reach
                                // the data behind a row.
                                System.Windows.Forms.ListViewItem datalist =
                                    listViewDisp.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(items.Octave));
                                datalist.UseItemStyleForSubItems = false;
                                datalist.Tag = items;
                                datalist.UseItemStyleForSubItems = false;
                                datalist.SubItems.Add("");//チェックボックス用のスペース
                            }
                            break;
                        case StoreMeasurementMode.Leq:
                            bool IsAdd = false;
                            List<DataAdditionKind> kinds = new List<DataAdditionKind>();
                            // Unlike the Lp case, items come from OctaveData, filtered by the
                            // information data and the time level kind, and there is no stop at
                            // Index 0.
                            foreach (AS60ConversionItems items in cursorData.OctaveData(
                                _AS60Project[_GraphIndex].Data.InformationData,
                                _AS60Project[_GraphIndex].Analysis.TimeLevelKind, true))
                            {
                                if (DataAdditionKind.POA == items.Octave &&
                                    "Off" == _AS60Project[_GraphIndex].Data.InformationData.Dis_Partial_Over_All) continue;

                                // IsAdd is cleared whenever a new group starts, so the first item
                                // of each kind is always listed.
                                if (items.Octave != dataKind)
                                {
                                    kinds.Add(items.Octave);
                                    
                                    if (dataKind == DataAdditionKind.NoData)
                                    {
                                        dataKind = items.Octave;
                                        IsAdd = false;
                                    }
                                    else if (Common.IsRT1(items.Octave))
                                    {
                                        if (dataKind == DataAdditionKind.Main ||
                                            dataKind == DataAdditionKind.Sub1 ||
                                            dataKind == DataAdditionKind.Sub2 ||
                                            dataKind == DataAdditionKind.Sub3 ||
                                            dataKind == DataAdditionKind.POA)
                                        {
                                            dataKind = items.Octave;
                                            listViewDisp.Items.Add(Rta_RT1_Header);
                                            IsAdd = false;
                                        }
                                    }
                                    else if (Common.IsRT2(items.Octave))
                                    {
                                        if (Common.IsRT1(dataKind))
                                        {
                                            dataKind = items.Octave;
                                            listViewDisp.Items.Add(Rta_RT2_Header);
                                            IsAdd = false;
                                        }
                                    }
                                    else
                                    {
                                        dataKind = items.Octave;
                                        IsAdd = false;
                                    }
                                }

                                // RT1 and RT2 items, and items while the group is POA, always
                                // force a row. Other kinds get a row only for the first item of
                                // each consecutive run, so Main, Main, Sub1 yields rows Main and
                                // Sub1.
                                if (Common.IsRT1(items.Octave) || Common.IsRT2(items.Octave))
                                {
                                    IsAdd = false;

                                }
                                else if (DataAdditionKind.POA== dataKind)
                                {
                                    IsAdd = false;
                                }

                                if (IsAdd == false)
                                {
                                    System.Windows.Forms.ListViewItem datalist =
                                        listViewDisp.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(items.Octave));
                                    datalist.UseItemStyleForSubItems = false;
                                    datalist.Tag = items;
                                    datalist.UseItemStyleForSubItems = false;
                                    datalist.SubItems.Add("");//チェックボックス用のスペース

                                    // Setting IsAdd suppresses further rows for the same non-RT
                                    // kind until the next change of kind.
                                    IsAdd = true;
                                }
                            }
                            break;

                    }
                    {
                        // i counts only data rows, so CalcItem is indexed by data row order, not
                        // by list position.
                        int i = 0;
                        //チェックボックス・ステートの設定を更新する
                        for (int j = 0; j < listViewDisp.Items.Count; j++)
                        {
                            // Empty-text rows, including headings left empty by an unknown
                            // analysis mode, get no state image and do not use up a CalcItem
                            // entry.
                            if (listViewDisp.Items[j].Text == string.Empty)
                            {
                                listViewDisp.Items[j].StateImageIndex = -1;
                            }
                            else if (listViewDisp.Items[j].Text == "RT1 oct." ||
                                        listViewDisp.Items[j].Text == "RT1 1/3 oct." ||
                                        listViewDisp.Items[j].Text == "RT2 oct." ||
                                        listViewDisp.Items[j].Text == "RT2 1/3 oct.")
                            {
                                listViewDisp.Items[j].StateImageIndex = -1;
                            }
                            else
                            {
                                // CalcItem must have at least as many entries as there are data
                                // rows; the order of its entries follows the order in which rows
                                // were added above.
                                listViewDisp.Items[j].Checked = _AS60Project[_GraphIndex].Analysis.CalcItem[i];
                                i++;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // This runs after the normal path, the early return and the swallowed exception
                // alike, so redrawing always resumes.
                listViewDisp.EndUpdate();
            }
        }

    }
}
