/*
 * Builds the calculation result list for this graph view, maps channel and band kinds to measured
 * data kinds, sets the left axis range of octave graphs, and turns cursor moves into a selected
 * data kind. DrawCalcList sorts _SortItemListCalc and writes one row per calculated value, group
 * by group, labelling each row through GetDataKindIndexLeq. It then appends calculation times and
 * over/under correction flags read from _AnalysisiStatisticsData. DoCursorChangeEventHandler
 * converts the cursor X value into a DataAdditionKind, stores it in _SelectCursorOctave and calls
 * SelectCursorList, which selects the matching row of listViewCursor. The project entry at
 * _GraphIndex supplies the measurement information every method here reads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Tools;

using Drameza.ELVERIX.AS60.DataProcess;

//*************************************************
//【システム名称】 AS-60  ビューア
//【パッケージ名】 Drameza.ELVERIX.AS60.Analysis
//【ファイル名】   GraphNX43RT.cs
//【ファイル種別】 CLASSファイル
//【バージョン】   -00
//【概要】 
//
//【作成履歴する】
//       2013-01-09 初版
//
//*************************************************
namespace Drameza.ELVERIX.AS60.Analysis
{
    //***************************************************************************
    //【クラスID】     = GraphNX43RT
    //【処理概要】     = 
    //【クラス使用法】 = 
    //【備考】         = 
    //***************************************************************************
    public partial class GraphNX43RT : GraphBase
    {
    #region ﾌﾟﾛﾊﾟﾃｨ項目
    #region ﾌﾟﾛﾊﾟﾃｨ項目 - Leq Lp 1/3 Oct オクターブ
    #region DrawCalcList()
    /// <summary>
    /// 演算データリストを描画する。
    /// </summary>
    private void DrawCalcList()
    {
        // Clearing first means each redraw rebuilds the list from scratch instead of appending to
        // rows left by the previous call.
        listViewCalc.Items.Clear();
        // Orders the entries of each channel group by the current _SortTypeCalc before the loops
        // read them, so rows within a group follow that order. The order of the groups themselves
        // (Main, Sub1, Sub2, Sub3, POA, RT1, RT2) is fixed by the sequence of blocks below.
        _SortItemListCalc.Sort(_SortTypeCalc);

        // オクターブ
        if (StoreMeasurementMode.Leq == _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
        {
            // 演算リストの追加
            if (0 < _SortItemListCalc.MainList.Count)
            {
                // Leq branch: each data row shows a label built from the entry's kind and the
                // formatted value, and keeps the entry's Octave kind in Tag. An empty group adds
                // no rows, so the count check only skips the loop.
                for (int i = 0; i < _SortItemListCalc.MainList.Count; i++)
                {
                    // The data kind is resolved from the calculation kind configured for the
                    // analysis and the entry's channel or band kind. A kind with no mapping yields
                    // DataKind.NoData, which is still passed on to build the label.
                    DataKind tempdata = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.MainList[i].Octave);

                    // Passing StoreMeasurementMode.Leq here is what sets these labels apart from
                    // the Lp branch below, which is otherwise identical.
                    ListViewItem item = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(tempdata, _SortItemListCalc.MainList[i].Octave, StoreMeasurementMode.Leq));
                    // The value is formatted by the graph process that SelectGraphProc returns,
                    // called once per row.
                    item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.MainList[i].Value));
                    item.Tag = _SortItemListCalc.MainList[i].Octave;
                }
            }

            // Sub1, Sub2, Sub3 and POA follow the same row pattern as Main, each group appended
            // after the previous one.
            if (0 < _SortItemListCalc.Sub1List.Count)
            {
                for (int i = 0; i < _SortItemListCalc.Sub1List.Count; i++)
                {
                    DataKind tempdata = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Sub1List[i].Octave);

                    ListViewItem item = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(tempdata, _SortItemListCalc.Sub1List[i].Octave, StoreMeasurementMode.Leq));
                    item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.Sub1List[i].Value));
                    item.Tag = _SortItemListCalc.Sub1List[i].Octave;
                }
            }

            if (0 < _SortItemListCalc.Sub2List.Count)
            {
                for (int i = 0; i < _SortItemListCalc.Sub2List.Count; i++)
                {
                    DataKind tempdata = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Sub2List[i].Octave);

                    ListViewItem item = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(tempdata, _SortItemListCalc.Sub2List[i].Octave, StoreMeasurementMode.Leq));
                    item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.Sub2List[i].Value));
                    item.Tag = _SortItemListCalc.Sub2List[i].Octave;
                }
            }

            if (0 < _SortItemListCalc.Sub3List.Count)
            {
                for (int i = 0; i < _SortItemListCalc.Sub3List.Count; i++)
                {
                    DataKind tempdata = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Sub3List[i].Octave);

                    ListViewItem item = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(tempdata, _SortItemListCalc.Sub3List[i].Octave, StoreMeasurementMode.Leq));
                    item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.Sub3List[i].Value));
                    item.Tag = _SortItemListCalc.Sub3List[i].Octave;
                }
            }

            if (0 < _SortItemListCalc.PoaList.Count)
            {
                for (int i = 0; i < _SortItemListCalc.PoaList.Count; i++)
                {
                    DataKind tempdata = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.PoaList[i].Octave);

                    ListViewItem item = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(tempdata, _SortItemListCalc.PoaList[i].Octave, StoreMeasurementMode.Leq));
                    item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.PoaList[i].Value));
                    item.Tag = _SortItemListCalc.PoaList[i].Octave;
                }
            }

            // RT groups, unlike the others, start with a header row naming the band, added only
            // when the group has entries.
            if (0 < _SortItemListCalc.Rt1List.Count)
            {
                // Header label by AnalysisMode: "1/3 Octave" gives "RT1 1/3 oct.". "Octave",
                // "Octave + 1/3 Octave" and any unrecognised string all keep "RT1 oct.".
                String b = "RT1 oct.";
                if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                {
                    b = "RT1 oct.";
                }
                else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                {
                    b = "RT1 1/3 oct.";
                }
                else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                {
                    b = "RT1 oct.";
                }
                ListViewItem item = listViewCalc.Items.Add(b);
                item.SubItems.Add("");
                // The header row has an empty value column and is tagged NoData rather than an
                // octave kind, so it can be told apart from data rows by Tag.
                item.Tag = DataAdditionKind.NoData;

                // Reuses the item variable for the data rows. For example, two RT1 entries in
                // "Octave + 1/3 Octave" mode produce a "RT1 oct." header followed by two labelled
                // value rows.
                for (int i = 0; i < _SortItemListCalc.Rt1List.Count; i++)
                {
                    DataKind tempdata = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Rt1List[i].Octave);

                    item = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(tempdata, _SortItemListCalc.Rt1List[i].Octave, StoreMeasurementMode.Leq));
                    item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.Rt1List[i].Value));
                    item.Tag = _SortItemListCalc.Rt1List[i].Octave;
                }
            }

            if (0 < _SortItemListCalc.Rt2List.Count)
            {
                // For RT2 the combined mode "Octave + 1/3 Octave" gives "RT2 1/3 oct.", while RT1
                // gives "RT1 oct." in that mode. In combined mode RT1 is therefore headed as the
                // octave band and RT2 as the third-octave band. Unrecognised strings keep "RT2
                // oct.".
                String b = "RT2 oct.";
                if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                {
                    b = "RT2 oct.";
                }
                else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                {
                    b = "RT2 1/3 oct.";
                }
                else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                {
                    b = "RT2 1/3 oct.";
                }
                // Same header rule as RT1: an empty value column and a NoData tag, then one row
                // per RT2 entry.
                ListViewItem item = listViewCalc.Items.Add(b);
                item.SubItems.Add("");
                item.Tag = DataAdditionKind.NoData;

                for (int i = 0; i < _SortItemListCalc.Rt2List.Count; i++)
                {
                    DataKind tempdata = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Rt2List[i].Octave);

                    item = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(tempdata, _SortItemListCalc.Rt2List[i].Octave, StoreMeasurementMode.Leq));
                    item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.Rt2List[i].Value));
                    item.Tag = _SortItemListCalc.Rt2List[i].Octave;
                }
            }
        }
        else
        // オーバーオール
        {
            // 演算リストの追加
            if (0 < _SortItemListCalc.MainList.Count)
            {
                // Non-Leq measurement: the same groups, order, header labels and Tags as the Leq
                // branch, with the labels built for StoreMeasurementMode.Lp. Data kinds are still
                // resolved through GetDataKindIndexLeq with the configured calculation kind.
                for (int i = 0; i < _SortItemListCalc.MainList.Count; i++)
                {
                    DataKind tempdata = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.MainList[i].Octave);

                    ListViewItem item = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(tempdata, _SortItemListCalc.MainList[i].Octave, StoreMeasurementMode.Lp));
                    item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.MainList[i].Value));
                    item.Tag = _SortItemListCalc.MainList[i].Octave;
                }
            }

            if (0 < _SortItemListCalc.Sub1List.Count)
            {
                for (int i = 0; i < _SortItemListCalc.Sub1List.Count; i++)
                {
                    DataKind tempdata = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Sub1List[i].Octave);

                    ListViewItem item = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(tempdata, _SortItemListCalc.Sub1List[i].Octave, StoreMeasurementMode.Lp));
                    item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.Sub1List[i].Value));
                    item.Tag = _SortItemListCalc.Sub1List[i].Octave;
                }
            }

            if (0 < _SortItemListCalc.Sub2List.Count)
            {
                for (int i = 0; i < _SortItemListCalc.Sub2List.Count; i++)
                {
                    DataKind tempdata = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Sub2List[i].Octave);

                    ListViewItem item = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(tempdata, _SortItemListCalc.Sub2List[i].Octave, StoreMeasurementMode.Lp));
                    item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.Sub2List[i].Value));
                    item.Tag = _SortItemListCalc.Sub2List[i].Octave;
                }
            }

            if (0 < _SortItemListCalc.Sub3List.Count)
            {
                for (int i = 0; i < _SortItemListCalc.Sub3List.Count; i++)
                {
                    DataKind tempdata = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Sub3List[i].Octave);

                    ListViewItem item = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(tempdata, _SortItemListCalc.Sub3List[i].Octave, StoreMeasurementMode.Lp));
                    item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.Sub3List[i].Value));
                    item.Tag = _SortItemListCalc.Sub3List[i].Octave;
                }
            }

            if (0 < _SortItemListCalc.PoaList.Count)
            {
                for (int i = 0; i < _SortItemListCalc.PoaList.Count; i++)
                {
                    DataKind tempdata = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.PoaList[i].Octave);

                    ListViewItem item = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(tempdata, _SortItemListCalc.PoaList[i].Octave, StoreMeasurementMode.Lp));
                    item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.PoaList[i].Value));
                    item.Tag = _SortItemListCalc.PoaList[i].Octave;
                }
            }

            if (0 < _SortItemListCalc.Rt1List.Count)
            {
                String b = "RT1 oct.";
                if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                {
                    b = "RT1 oct.";
                }
                else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                {
                    b = "RT1 1/3 oct.";
                }
                else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                {
                    b = "RT1 oct.";
                }
                ListViewItem item = listViewCalc.Items.Add(b);
                item.SubItems.Add("");
                item.Tag = DataAdditionKind.NoData;

                for (int i = 0; i < _SortItemListCalc.Rt1List.Count; i++)
                {
                    DataKind tempdata = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Rt1List[i].Octave);

                    item = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(tempdata, _SortItemListCalc.Rt1List[i].Octave, StoreMeasurementMode.Lp));
                    item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.Rt1List[i].Value));
                    item.Tag = _SortItemListCalc.Rt1List[i].Octave;
                }
            }

            if (0 < _SortItemListCalc.Rt2List.Count)
            {
                String b = "RT2 oct.";
                if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                {
                    b = "RT2 oct.";
                }
                else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                {
                    b = "RT2 1/3 oct.";
                }
                else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                {
                    b = "RT2 1/3 oct.";
                }
                ListViewItem item = listViewCalc.Items.Add(b);
                item.SubItems.Add("");
                item.Tag = DataAdditionKind.NoData;

                for (int i = 0; i < _SortItemListCalc.Rt2List.Count; i++)
                {
                    DataKind tempdata = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Rt2List[i].Octave);

                    item = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(tempdata, _SortItemListCalc.Rt2List[i].Octave, StoreMeasurementMode.Lp));
                    item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.Rt2List[i].Value));
                    item.Tag = _SortItemListCalc.Rt2List[i].Octave;
                }
            }
        }

        // リストに演算日時を出力
        {
            // 空白行を入れる
            ListViewItem item = listViewCalc.Items.Add("");
            // A blank separator row tagged NoData divides the calculated values from the trailing
            // information rows, which are also all tagged NoData.
            item.Tag = DataAdditionKind.NoData;

            // 計算開始日
            item = listViewCalc.Items.Add(AS60.Analysis.Properties.Resources.GraphOwner_CalcStartDate);
            // The start date and start time rows both come from SelectStartDate: one row shows the
            // date, the next the time with milliseconds. The end rows below do the same with
            // SelectEndDate.
            item.SubItems.Add(StringAdapter.DateToString(_AnalysisiStatisticsData.SelectStartDate));
            item.Tag = DataAdditionKind.NoData;

            // 計算開始時間
            item = listViewCalc.Items.Add(AS60.Analysis.Properties.Resources.GraphOwner_CalcStartTime);
            item.SubItems.Add(StringAdapter.LongTimeToStringHHMMSSFFF(_AnalysisiStatisticsData.SelectStartDate));
            item.Tag = DataAdditionKind.NoData;

            // 計算終了日
            item = listViewCalc.Items.Add(AS60.Analysis.Properties.Resources.GraphOwner_CalcEndDate);
            item.SubItems.Add(StringAdapter.DateToString(_AnalysisiStatisticsData.SelectEndDate));
            item.Tag = DataAdditionKind.NoData;

            // 計算終了時間
            item = listViewCalc.Items.Add(AS60.Analysis.Properties.Resources.GraphOwner_CalcEndTime);
            item.SubItems.Add(StringAdapter.LongTimeToStringHHMMSSFFF(_AnalysisiStatisticsData.SelectEndDate));
            item.Tag = DataAdditionKind.NoData;
        }
        // リストに過大・過小補正レベル演算を出力
        {
            // 無効時間補正
            ListViewItem item = listViewCalc.Items.Add(AS60.Analysis.Properties.Resources.GraphOwner_Invalid);
            // Each flag row defaults to the OFF resource text and switches to ON only when the
            // statistics flag is true. All flags come from the first element of
            // _AnalysisiStatisticsData.
            String str = (AS60.Analysis.Properties.Resources.GraphOwner_OFF);
            if (true == _AnalysisiStatisticsData[0].InvalidData)
            {
                str = (AS60.Analysis.Properties.Resources.GraphOwner_ON);
            }
            item.SubItems.Add(str);
            item.Tag = DataAdditionKind.NoData;
            // Main 過大演算
            if (_AS60Project[_GraphIndex].Data.InformationData.AttributeMainChannel == "On")
            {
                // Main over and under rows appear only when AttributeMainChannel equals "On"
                // exactly; any other value, including different casing, omits both rows. Sub1,
                // Sub2 and Sub3 follow the same rule with their own attribute.
                item = listViewCalc.Items.Add("Main " + AS60.Analysis.Properties.Resources.GraphOwner_CalcOver);
                str = (AS60.Analysis.Properties.Resources.GraphOwner_OFF);
                if (true == _AnalysisiStatisticsData[0].OverSoundCalcData(SoundChannelRT.Main))
                {
                    str = (AS60.Analysis.Properties.Resources.GraphOwner_ON);
                }
                item.SubItems.Add(str);
                item.Tag = DataAdditionKind.NoData;
                // Main 過小演算
                item = listViewCalc.Items.Add("Main " + AS60.Analysis.Properties.Resources.GraphOwner_CalcUnder);
                str = (AS60.Analysis.Properties.Resources.GraphOwner_OFF);
                // The under-range flag is read separately from the over-range flag, so a channel
                // can show ON for one and OFF for the other.
                if (true == _AnalysisiStatisticsData[0].UnderSoundCalcData(SoundChannelRT.Main))
                {
                    str = (AS60.Analysis.Properties.Resources.GraphOwner_ON);
                }
                item.SubItems.Add(str);
                item.Tag = DataAdditionKind.NoData;
            }
            // Sub1 過大演算
            if (_AS60Project[_GraphIndex].Data.InformationData.AttributeSubChannel1 == "On")
            {
                item = listViewCalc.Items.Add("Sub1 " + AS60.Analysis.Properties.Resources.GraphOwner_CalcOver);
                str = (AS60.Analysis.Properties.Resources.GraphOwner_OFF);
                if (true == _AnalysisiStatisticsData[0].OverSoundCalcData(SoundChannelRT.Sub1))
                {
                    str = (AS60.Analysis.Properties.Resources.GraphOwner_ON);
                }
                item.SubItems.Add(str);
                item.Tag = DataAdditionKind.NoData;
                // Sub1 過小演算
                item = listViewCalc.Items.Add("Sub1 " + AS60.Analysis.Properties.Resources.GraphOwner_CalcUnder);
                str = (AS60.Analysis.Properties.Resources.GraphOwner_OFF);
                if (true == _AnalysisiStatisticsData[0].UnderSoundCalcData(SoundChannelRT.Sub1))
                {
                    str = (AS60.Analysis.Properties.Resources.GraphOwner_ON);
                }
                item.SubItems.Add(str);
                item.Tag = DataAdditionKind.NoData;
            }
            // Sub2 過大演算
            if (_AS60Project[_GraphIndex].Data.InformationData.AttributeSubChannel2 == "On")
            {
                item = listViewCalc.Items.Add("Sub2 " + AS60.Analysis.Properties.Resources.GraphOwner_CalcOver);
                str = (AS60.Analysis.Properties.Resources.GraphOwner_OFF);
                if (true == _AnalysisiStatisticsData[0].OverSoundCalcData(SoundChannelRT.Sub2))
                {
                    str = (AS60.Analysis.Properties.Resources.GraphOwner_ON);
                }
                item.SubItems.Add(str);
                item.Tag = DataAdditionKind.NoData;
                // Sub2 過小演算
                item = listViewCalc.Items.Add("Sub2 " + AS60.Analysis.Properties.Resources.GraphOwner_CalcUnder);
                str = (AS60.Analysis.Properties.Resources.GraphOwner_OFF);
                if (true == _AnalysisiStatisticsData[0].UnderSoundCalcData(SoundChannelRT.Sub2))
                {
                    str = (AS60.Analysis.Properties.Resources.GraphOwner_ON);
                }
                item.SubItems.Add(str);
                item.Tag = DataAdditionKind.NoData;
            }
            // Sub3 過大演算
            if (_AS60Project[_GraphIndex].Data.InformationData.AttributeSubChannel3 == "On")
            {
                item = listViewCalc.Items.Add("Sub3 " + AS60.Analysis.Properties.Resources.GraphOwner_CalcOver);
                str = (AS60.Analysis.Properties.Resources.GraphOwner_OFF);
                if (true == _AnalysisiStatisticsData[0].OverSoundCalcData(SoundChannelRT.Sub3))
                {
                    str = (AS60.Analysis.Properties.Resources.GraphOwner_ON);
                }
                item.SubItems.Add(str);
                item.Tag = DataAdditionKind.NoData;
                // Sub3 過小演算
                item = listViewCalc.Items.Add("Sub3 " + AS60.Analysis.Properties.Resources.GraphOwner_CalcUnder);
                str = (AS60.Analysis.Properties.Resources.GraphOwner_OFF);
                if (true == _AnalysisiStatisticsData[0].UnderSoundCalcData(SoundChannelRT.Sub3))
                {
                    str = (AS60.Analysis.Properties.Resources.GraphOwner_ON);
                }
                item.SubItems.Add(str);
                item.Tag = DataAdditionKind.NoData;
            }
            // Band 過大演算
            item = listViewCalc.Items.Add("Band " + AS60.Analysis.Properties.Resources.GraphOwner_CalcOver);
            // The Band row is added unconditionally and has only an over-range entry. Example:
            // with Main and Sub1 on, the trailer holds 11 rows: blank, four date/time rows,
            // invalid-time correction, four channel rows and this Band row.
            str = (AS60.Analysis.Properties.Resources.GraphOwner_OFF);
            if (true == _AnalysisiStatisticsData[0].OverSoundCalcData(SoundChannelRT.Band))
            {
                str = (AS60.Analysis.Properties.Resources.GraphOwner_ON);
            }
            item.SubItems.Add(str);
            item.Tag = DataAdditionKind.NoData;
        }

        // 選択状態を変更する
        listViewCalc.Items[_SelectCursorOctaveIndexCalc].Selected = true;
    }
    #endregion
    #region SetOctaveGraphScale()
    /// <summary>
    /// 1/1 Oct / 1/3 Oct用のグラフの目盛りを設定する
    /// </summary>
    /// <param name="chart">対象グラフ</param>
    /// <param name="item">Y軸目盛り設定</param>
    private void SetOctaveGraphScale(TChart chart, YScaleItem item)
    {
        // Auto mode derives the left axis range through GraphScale from the project's stored
        // minimum and maximum data. Any other mode uses the item's lower and upper limits
        // converted to double. Only the left axis is set here.
        if (YScaleModeCode.Auto == item.YScaleMode)
        {
            chart.Chart.Axes.Left.Minimum = GraphScale.DBAutoScaleMin(_AS60Project[_GraphIndex].Data.MinData);
            chart.Chart.Axes.Left.Maximum = GraphScale.DBAutoScaleMax(_AS60Project[_GraphIndex].Data.MaxData);
        }
        else
        {
            chart.Chart.Axes.Left.Minimum = (double)item.YScaleLower;
            chart.Chart.Axes.Left.Maximum = (double)item.YScaleUpper;
        }
    }
    #endregion
    #endregion
    #region ﾌﾟﾛﾊﾟﾃｨ項目 - 計測データ 対応関係関連
    #region GetDataKindIndexLp()
    /// <summary>
    /// LPの計測データ種類を求める
    /// </summary>
    private DataKind GetDataKindIndexLp(DataAdditionKind kind)
    {
        // Lp mapping passes only the channel's AttributeFreq and AttributeTime values to the
        // lookup. NoData, and any kind that is not a channel, POA, RT1 or RT2, falls through to
        // DataKind.NoData.
        switch (kind)
        {
            case DataAdditionKind.NoData:
                break;
            case DataAdditionKind.Main:
                return (Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreqMain, _AS60Project[_GraphIndex].Data.InformationData.AttributeTimeMain));
            case DataAdditionKind.Sub1:
                return (Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub1, _AS60Project[_GraphIndex].Data.InformationData.AttributeTimeSub1));
            case DataAdditionKind.Sub2:
                return (Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub2, _AS60Project[_GraphIndex].Data.InformationData.AttributeTimeSub2));
            case DataAdditionKind.Sub3:
                return (Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub3, _AS60Project[_GraphIndex].Data.InformationData.AttributeTimeSub3));
            case DataAdditionKind.POA:
                // POA and RT1 share Band_Frequency and Band_Time. RT2 differs only in taking
                // Band2_Time, so both RT bands use one frequency setting.
                return (Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, _AS60Project[_GraphIndex].Data.InformationData.Band_Time));
            default:
                // The RT kinds are not listed as cases. They are recognised in the default branch
                // through Common.IsRT1 and Common.IsRT2, which covers every kind those helpers
                // accept.
                if (true == Common.IsRT1(kind))
                {
                    return (Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, _AS60Project[_GraphIndex].Data.InformationData.Band_Time));
                }
                else if (true == Common.IsRT2(kind))
                {
                    return (Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, _AS60Project[_GraphIndex].Data.InformationData.Band2_Time));
                }
                break;
        }

        return DataKind.NoData;
    }
    #endregion
    #region GetDataKindIndexLeq()
    /// <summary>
    /// LEQの計測データ種類を求める
    /// </summary>
    private DataKind GetDataKindIndexLeq(DataDisplayKind dataDisplayKind, DataAdditionKind kind)
    {
        // Same mapping as GetDataKindIndexLp, except that each lookup also receives MachineName
        // and the requested dataDisplayKind.
        switch (kind)
        {
            case DataAdditionKind.NoData:
                break;
            case DataAdditionKind.Main:
                return Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.AttributeFreqMain, _AS60Project[_GraphIndex].Data.InformationData.AttributeTimeMain, dataDisplayKind);
            case DataAdditionKind.Sub1:
                return Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub1, _AS60Project[_GraphIndex].Data.InformationData.AttributeTimeSub1, dataDisplayKind);
            case DataAdditionKind.Sub2:
                return Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub2, _AS60Project[_GraphIndex].Data.InformationData.AttributeTimeSub2, dataDisplayKind);
            case DataAdditionKind.Sub3:
                return Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub3, _AS60Project[_GraphIndex].Data.InformationData.AttributeTimeSub3, dataDisplayKind);
            case DataAdditionKind.POA:
                return Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, _AS60Project[_GraphIndex].Data.InformationData.Band_Time, dataDisplayKind);
            default:
                if (true == Common.IsRT1(kind))
                {
                    return Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, _AS60Project[_GraphIndex].Data.InformationData.Band_Time, dataDisplayKind);
                }
                else if (true == Common.IsRT2(kind))
                {
                    return Common.GetDataKindIndex(_AS60Project[_GraphIndex].Data.InformationData.MachineName, _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, _AS60Project[_GraphIndex].Data.InformationData.Band2_Time, dataDisplayKind);
                }
                break;
        }

        // Reached for NoData and for kinds matched by none of the cases or RT checks.
        return DataKind.NoData;
    }
    #endregion
    #endregion
    #region ﾌﾟﾛﾊﾟﾃｨ項目 - カーソル関連
    #region DoCursorChangeEventHandler()
    /// <summary>
    /// カーソル移動が行われた
    /// </summary>
    /// <param name="sender">イベントソース</param>
    /// <param name="e">カーソル移動のイベントクラス</param>
    private void DoCursorChangeEventHandler(object sender, Steema.TeeChart.Tools.CursorChangeEventArgs e)
    {
        // Cursorの値を求める。
        CursorTool tool = (CursorTool)tChartCursor.Tools[0];

        // _CursorControl blocks re-entry: while a cursor update is running, any further change
        // event does nothing at all.
        if (false == _CursorControl)
        {
            // The first event while _FirstCursor is set does no mapping. It only clears the flag
            // and enables timerCursor, so that event's X value is not applied.
            if (true == _FirstCursor)
            {
                _FirstCursor = false;
                timerCursor.Enabled = true;
            }
            else
            {
                // X positions on the cursor chart encode the selection: 0.0 Main, 1.2 Sub1, 2.4
                // Sub2, 3.6 Sub3 and 4.8 the band (POA). Other positions are looked up in the
                // octave index tables. All comparisons use exact double equality.
                double xValue = e.XValue;

                // The flag is set before the work and cleared in finally, so it is reset even on
                // the early return below or an exception.
                _CursorControl = true;
                try
                {
                    // Main is the fallback when an X value matches neither a fixed position nor a
                    // table entry. For example, an X of 7.5 never matches, because table values
                    // are Int32.
                    DataAdditionKind dataType = DataAdditionKind.Main;

                    // MAIN 0.0
                    if (xValue == 0.0)
                    {
                        dataType = DataAdditionKind.Main;
                    }
                    // SUB1 1.2
                    else if (xValue == 1.2)
                    {
                        dataType = DataAdditionKind.Sub1;
                    }
                    // SUB2 2.4
                    else if (xValue == 2.4)
                    {
                        dataType = DataAdditionKind.Sub2;
                    }
                    // SUB3 3.6
                    else if (xValue == 3.6)
                    {
                        dataType = DataAdditionKind.Sub3;
                    }
                    // Band 4.8
                    else if (xValue == 4.8)
                    {
                        dataType = DataAdditionKind.POA;
                    }
                    else
                    {
                        // The OctaveRange setting picks a pair of index tables, one for 1/1 octave
                        // and one for 1/3 octave, each mapping a band kind to its X position.
                        Dictionary<DataAdditionKind, int> _Octave1_OctaveListIndex = null;
                        Dictionary<DataAdditionKind, int> _Octave3_OctaveListIndex = null;
                        switch (_AS60Project[_GraphIndex].Analysis.OctaveRange)
                        {
                            case DisplayOctaveRange.Low:
                                _Octave1_OctaveListIndex = AnalysisConstRT.Octave1_LowListIndex;
                                _Octave3_OctaveListIndex = AnalysisConstRT.Octave3_LowListIndex;
                                break;
                            case DisplayOctaveRange.Mid:
                                _Octave1_OctaveListIndex = AnalysisConstRT.Octave1_MidListIndex;
                                _Octave3_OctaveListIndex = AnalysisConstRT.Octave3_MidListIndex;
                                break;
                            case DisplayOctaveRange.All:
                                _Octave1_OctaveListIndex = AnalysisConstRT.Octave1_AllListIndex;
                                _Octave3_OctaveListIndex = AnalysisConstRT.Octave3_AllListIndex;
                                break;
                            default:
                                break;
                        }

                        // In Oct1 mode only the 1/1 table is searched. The matching key is passed
                        // to Common.ChgNormDataAdditionKind with "RT2" when
                        // OctaveCursorDspBandKind is RT2, and with "RT1" otherwise.
                        if (_AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct1)
                        {
                            foreach (KeyValuePair<DataAdditionKind, Int32> item in _Octave1_OctaveListIndex)
                            {
                                // The band name is recomputed for each entry, but it depends only
                                // on OctaveCursorDspBandKind, so every entry gets the same value.
                                String dataDisplayBand = "RT1";
                                if (_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT2)
                                {
                                    dataDisplayBand = "RT2";
                                }

                                // Integer table values compare as doubles, so a table value of 7
                                // matches an X of 7.0. The first match ends the search.
                                if (xValue == item.Value)
                                {
                                    dataType = Common.ChgNormDataAdditionKind(item.Key, dataDisplayBand);
                                    break;
                                }
                            }
                        }
                        else if (_AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct3)
                        {
                            // Oct3 mode applies the same band-name rule to the 1/3 table.
                            String dataDisplayBand = "RT1";
                            if (_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT2)
                            {
                                dataDisplayBand = "RT2";
                            }

                            foreach (KeyValuePair<DataAdditionKind, Int32> item in _Octave3_OctaveListIndex)
                            {
                                if (xValue == item.Value)
                                {
                                    dataType = Common.ChgNormDataAdditionKind(item.Key, dataDisplayBand);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // In any other octave mode, the cursor band kind chooses the table as
                            // well as the name: RT1 searches the 1/1 table and RT2 the 1/3 table.
                            if (_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT1)
                            {
                                foreach (KeyValuePair<DataAdditionKind, Int32> item in _Octave1_OctaveListIndex)
                                {
                                    if (xValue == item.Value)
                                    {
                                        dataType = Common.ChgNormDataAdditionKind(item.Key, "RT1");
                                        break;
                                    }
                                }
                            }
                            else if (_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT2)
                            {
                                foreach (KeyValuePair<DataAdditionKind, Int32> item in _Octave3_OctaveListIndex)
                                {
                                    if (xValue == item.Value)
                                    {
                                        dataType = Common.ChgNormDataAdditionKind(item.Key, "RT2");
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // For any other band kind, the 1/1 table is searched first as RT1.
                                // The 1/3 table is searched as RT2 only when no 1/1 position
                                // matched, so an X present in both tables resolves as RT1.
                                bool flg = false;
                                foreach (KeyValuePair<DataAdditionKind, Int32> item in _Octave1_OctaveListIndex)
                                {
                                    if (xValue == item.Value)
                                    {
                                        dataType = Common.ChgNormDataAdditionKind(item.Key, "RT1");
                                        flg = true;
                                        break;
                                    }
                                }
                                if (flg == false)
                                {
                                    foreach (KeyValuePair<DataAdditionKind, Int32> item in _Octave3_OctaveListIndex)
                                    {
                                        if (xValue == item.Value)
                                        {
                                            dataType = Common.ChgNormDataAdditionKind(item.Key, "RT2");
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // An unchanged kind returns without touching the list; finally still clears
                    // _CursorControl.
                    if (_SelectCursorOctave == dataType)
                    {
                        return;
                    }
                    // Stored before SelectCursorList is called, because that method reads this
                    // field to find the row.
                    _SelectCursorOctave = dataType;
                    SelectCursorList();
                }
                finally
                {
                    _CursorControl = false;
                }
            }
        }
    }
#endregion
    #region SelectCursorList()
    /// <summary>
    /// カーソルリストの選択状態を更新する
    /// </summary>
    private void SelectCursorList()
    {
        // 対応する項目を探す。
        for (int i = 0; i < listViewCursor.Items.Count; i++)
        {
            // Scans listViewCursor for a row whose Tag, read as DataAdditionKind, equals the
            // selected kind. If no row matches, nothing is selected or scrolled and
            // _SelectCursorOctaveIndex keeps its previous value.
            if ((DataAdditionKind)listViewCursor.Items[i].Tag == _SelectCursorOctave)
            {
                _SelectCursorOctaveIndex = i;
                
                // 選択状態にする。
                listViewCursor.Items[i].Selected = true;
                
                // 表示を移動する。
                listViewCursor.EnsureVisible(i);
                // Stops at the first match, so a row further down with the same Tag is never
                // selected.
                break;
            }
        }
    }
#endregion
    #endregion
    #endregion
    }
}
