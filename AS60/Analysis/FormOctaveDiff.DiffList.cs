/*
 * Rebuilds the difference list view from the octave difference data in _OctaveDataDelta, for the
 * graph that the first cursor point refers to. Machines accepted by Common.IsNX43RT63RT get one
 * layout, where rows fall into blocks split by blank rows and RT1/RT2 title rows. All other
 * machines get a second layout, where rows sit under a "oct." heading and a "1/3 oct." heading,
 * each added once. In both layouts, a cursor with an end date reads range data from OctaveData,
 * while a single point reads CalcItems in Lp mode or OctaveData in Leq mode. Layout is suspended
 * while rows are added and resumed in a finally block, after which the saved row index is clamped
 * and that row is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;
using System.Globalization;
using System.Linq;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class FormOctaveDiff : Form
    {
        #region Privates
        /// <summary>
        /// 差演算したデータをListボックスに表示する
        /// </summary>
        private void DrawDiffList()
        {
            // isExec_Title1 and isExec_Title2 live for the whole call, so in the non-RT layout
            // each heading is added at most once, before the first item that belongs to its list,
            // whichever loop reaches it first.
            bool isExec_Title1 = true;
            bool isExec_Title2 = true;
            // These start null and are set item by item in the non-RT layout from the machine
            // name, always before any Contains check reads them.
            DataAdditionKind[] OctaveList1 = null;
            DataAdditionKind[] OctaveList3 = null;

            // While the form is still initializing nothing is drawn; returning here, before
            // SuspendLayout, leaves the list and _SelectCursorOctaveIndex as they were and needs
            // no matching ResumeLayout.
            if (_Initalizing) return;

            NumberFormatInfo numFormat = new CultureInfo(CultureInfo.CurrentCulture.Name, false).NumberFormat;
            numFormat.NumberDecimalSeparator = ".";

            // SuspendLayout is paired with ResumeLayout in the finally block, so an exception or
            // the goto SKIP jump still restores layout.
            this.listViewDiff.SuspendLayout();

            // Every call rebuilds the whole list from scratch; rows, blank separators and headings
            // are all re-added below.
            this.listViewDiff.Items.Clear();

            // Every branch below reads _CursorPointInfo[0] and indexes _AS60Project by its
            // GraphIndex, so at least one cursor point must exist and its graph index must be
            // valid in the project list.
            try
            {
                //NX-42/RT-60は"RT1"、"RT2"スペーシング追加
                if (Common.IsNX43RT63RT(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName))
                {
                    // The titles start empty; if AnalysisMode matches none of the three exact
                    // strings below, the RT1/RT2 separators still add a title row, but with empty
                    // text.
                    string oct_RT1_Title = string.Empty;
                    string oct_RT2_Title = string.Empty;

                    if ("Octave" == _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisMode)
                    { 
                        //RT1 = N1 oct., RT2 = N2 oct.
                        oct_RT1_Title = "RT1 oct.";
                        oct_RT2_Title = "RT2 oct.";
                    }
                    else if ("1/3 Octave" == _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisMode)
                    { 
                        //RT1 = N1 1/3 oct., RT2 = N2 1/3 oct.
                        oct_RT1_Title = "RT1 1/3 oct.";
                        oct_RT2_Title = "RT2 1/3 oct.";
                    }
                    else if ("Octave + 1/3 Octave" == _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisMode)
                    {
                        //RT1 = N1 oct., RT2 = N2 1/3 oct.
                        oct_RT1_Title = "RT1 oct.";
                        // In the combined mode the two blocks differ: the RT1 block is titled as
                        // an octave band and the RT2 block as a 1/3 octave band.
                        oct_RT2_Title = "RT2 1/3 oct.";
                    }

                    // octaveKind tracks the block currently being written; it starts at NoData so
                    // the first item opens a block without a blank separator row.
                    DataKind dataKind = DataKind.NoData;
                    DataAdditionKind octaveKind = DataAdditionKind.NoData;

                    // An EndDate other than DateTime.MinValue takes the end-point path; MinValue
                    // means a single point, handled in the else branch further down.
                    if (_CursorPointInfo[0].EndDate != DateTime.MinValue)
                    {
                        //終端ポイント
                        int graphIndex = _CursorPointInfo[0].GraphIndex;

                        // bFirst and searchList are used only by the Leq branch of this loop;
                        // searchList records each octave kind that differed from the current block
                        // when first met, so that kind is not listed again in this call.
                        bool bFirst = false;
                        List<DataAdditionKind> searchList = new List<DataAdditionKind>();

                        //octave = RT1, RT2, Main, Sub1, Sub2, Reserve3, Reserve4, Reserve5, POA
                        //1/3_octave = RT1, RT2, Main(None), Sub1(None), Sub2(None), Reserve3(None), Reserve4(None), Reserve5(None), POA
                        foreach (AS60ConversionItems oct_data in
                                 _OctaveDataDelta.Items.OctaveData(
                                     _AS60Project[graphIndex].Data.InformationData,
                                     this._SelectKind, false))
                        {
                            // POA items are dropped entirely when the stored Dis_Partial_Over_All
                            // value is exactly the string "Off"; any other value keeps them.
                            if (DataAdditionKind.POA == oct_data.Octave)
                            {
                                //部分全体がOFFなら除外
                                if ("Off" == _AS60Project[graphIndex].Data.InformationData.Dis_Partial_Over_All)
                                {
                                    continue;
                                }
                            }

                            // In Lp mode every item that passes the POA check becomes a row; only
                            // the separator logic decides where blank and title rows go. The Leq
                            // branch lists at most one row per octave kind.
                            if (StoreMeasurementMode.Lp == _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode)
                            {
                                // Lp-Tでは表示は一つにする
                                // Sub1, Sub2, Sub3, Poa(部分全体LevelのみON) はそれぞれ1段  
                                if (oct_data.Octave != octaveKind)
                                {
                                    // The very first kind becomes current with no separator. A
                                    // non-RT kind always opens a new block with a blank row. An
                                    // RT1 kind opens a block with a blank row and the RT1 title
                                    // only when the current block is Main, Sub1, Sub2, Sub3 or
                                    // POA. An RT2 kind does so with the RT2 title only when the
                                    // current block is an RT1 kind. When these tests fail,
                                    // octaveKind stays unchanged and the item joins the current
                                    // block with no separator.
                                    if (DataAdditionKind.NoData == octaveKind)
                                    {
                                        octaveKind = oct_data.Octave;
                                    }
                                    else if (Common.IsRT1(oct_data.Octave))
                                    {
                                        // Example: after Main rows, the first RT1 item adds a
                                        // blank row and the RT1 title and becomes current; a
                                        // different RT1 kind that follows it fails this test, so
                                        // its rows follow directly with no separator.
                                        if (DataAdditionKind.Main == octaveKind ||
                                            DataAdditionKind.Sub1 == octaveKind ||
                                            DataAdditionKind.Sub2 == octaveKind ||
                                            DataAdditionKind.Sub3 == octaveKind ||
                                            DataAdditionKind.POA == octaveKind)
                                        {
                                            octaveKind = oct_data.Octave;
                                            listViewDiff.Items.Add(string.Empty);
                                            listViewDiff.Items.Add(oct_RT1_Title);
                                        }
                                    }
                                    else if (Common.IsRT2(oct_data.Octave))
                                    {
                                        //RT1mainがRT2main前にあったら
                                        if (Common.IsRT1(octaveKind))
                                        {
                                            // An RT2 kind that does not follow an RT1 kind, for
                                            // example RT2 straight after Sub2, gets no separator
                                            // and leaves octaveKind as it was.
                                            octaveKind = oct_data.Octave;
                                            listViewDiff.Items.Add(string.Empty);
                                            listViewDiff.Items.Add(oct_RT2_Title);
                                        }
                                    }
                                    else
                                    {
                                        // Any other change, such as Main to Sub1, gets only a
                                        // blank row; these blocks carry no title.
                                        octaveKind = oct_data.Octave;
                                        listViewDiff.Items.Add(string.Empty);
                                    }
                                }

                                // Each item becomes one row: the label comes from
                                // DataKindToListStr43RT in Lp mode, the value column from
                                // MeasDataToString, and the Tag holds the octave kind. The blank
                                // and title rows added above have no Tag set.
                                dataKind = oct_data.Index;

                                ListViewItem listItem = listViewDiff.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(dataKind, oct_data.Octave, StoreMeasurementMode.Lp));
                                listItem.SubItems.Add(StringAdapter.MeasDataToString(oct_data.Value));
                                listItem.Tag = oct_data.Octave;
                            }
                            else
                            {
                                //Leqの場合は、各オクターブ項目に 10<x<30 などの時間表記が入り、
                                //bFirstでデータは必ず1か所のみしか表示されないので、
                                //Octave + 1/3 OctaveのFixedモードでありながら、
                                //Octave側の表示が無視される。

                                //そこで、以下の対策を行う。
                                //① bFirst用の判定ブロックの先頭に searchListがカウント１以上なら、
                                //検索を行い、検索に引っかかった場合は一旦コンティニューする  <-- これでスルー出来る
                                //② 検索が存在しなかった場合は、要素をListに追加して次の処理へ移行する  <-- 当然今まで通りの１行のみ表示される

                                if (searchList.Count > 0)
                                {
                                    // Any octave kind already in searchList is skipped outright,
                                    // before the block logic runs. Example: items Main(a),
                                    // Main(b), Sub1(c), Main(d): a opens Main and is listed, b is
                                    // found and skipped, c adds a blank row and is listed, and d
                                    // is found and skipped, so Main never shows a second time.
                                    bool isFind = false;

                                    for (int sl = 0; sl < searchList.Count; sl++)
                                    {
                                        if (searchList[sl] == oct_data.Octave)
                                        {
                                            isFind = true;
                                            break;
                                        }
                                    }

                                    if (isFind)
                                    {
                                        //検索にヒット

                                        //ここで検索にヒットしたと言うことは、
                                        //「既に表示された Octave + 1/3 Octave(Fixed) - LD」が再度引かれたと判断できるので、
                                        //このAs60ConversionItemsをスルーする。
                                        //つまり無視、スキップの意味

                                        continue;
                                    }
                                }

                                if ( oct_data.Octave != octaveKind)
                                {
                                    // The kind is recorded before the branch tests, so it is
                                    // recorded even when the RT1 or RT2 test fails and octaveKind
                                    // stays unchanged; its later items are skipped all the same.
                                    searchList.Add(oct_data.Octave);

                                    if (DataAdditionKind.NoData == octaveKind)
                                    {
                                        octaveKind = oct_data.Octave;
                                        // bFirst is cleared on every block change so that the item
                                        // that opens the block is listed.
                                        bFirst = false;
                                    }
                                    else if (Common.IsRT1(oct_data.Octave))
                                    {
                                        if (DataAdditionKind.Main == octaveKind ||
                                            DataAdditionKind.Sub1 == octaveKind ||
                                            DataAdditionKind.Sub2 == octaveKind ||
                                            DataAdditionKind.Sub3 == octaveKind ||
                                            DataAdditionKind.POA == octaveKind)
                                        {
                                            octaveKind = oct_data.Octave;
                                            listViewDiff.Items.Add(string.Empty);
                                            listViewDiff.Items.Add(oct_RT1_Title);
                                            bFirst = false;
                                        }
                                    }
                                    else if (Common.IsRT2(oct_data.Octave))
                                    {
                                        //RT1mainがRT2main前にあったら
                                        if (Common.IsRT1(octaveKind))
                                        {
                                            octaveKind = oct_data.Octave;
                                            listViewDiff.Items.Add(string.Empty);
                                            listViewDiff.Items.Add(oct_RT2_Title);
                                            bFirst = false;
                                        }
                                    }
                                    else
                                    {
                                        octaveKind = oct_data.Octave;
                                        listViewDiff.Items.Add(string.Empty);
                                        bFirst = false;
                                    }
                                }

                                //見出し1回のみでOK
                                if (Common.IsRT1(oct_data.Octave) || Common.IsRT2(oct_data.Octave))
                                {
                                    // RT1 and RT2 items, and any item while the current block is
                                    // POA, reach the add step with bFirst cleared. For other
                                    // kinds, bFirst is clear here only when the block changed just
                                    // above.
                                    bFirst = false;
                                }
                                else if (DataAdditionKind.POA == octaveKind)
                                {
                                    bFirst = false;
                                }

                                // Once a row is added bFirst is set, so a later item that arrives
                                // here with no block change and no RT/POA reset adds nothing.
                                if (bFirst == false)
                                {
                                    dataKind = oct_data.Index;
                                    // Same row shape as the Lp branch, but the label is built with
                                    // the Leq mode.
                                    ListViewItem listItem = listViewDiff.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(dataKind, oct_data.Octave, StoreMeasurementMode.Leq));
                                    listItem.SubItems.Add(StringAdapter.MeasDataToString(oct_data.Value));
                                    listItem.Tag = oct_data.Octave;

                                    bFirst = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        //単体ポイント
                        bool bFirst = false;

                        // On the single-point path, fresh bFirst and searchList serve only the Leq
                        // case, with the same skip-once rules as the end-point Leq loop.
                        List<DataAdditionKind> searchList = new List<DataAdditionKind>();

                        //オクターブ
                        //2DTM : Pf5k以外, 
                        //FFT  : RT1, Main, Sub1, Sub2, Sub3, Rsv1, Rsv2

                        //1/3オクターブ
                        //2DTM : Pf5k以外
                        //FFT  : RT2, Rsv3, Rsv4, Rsv5

                        switch (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode)
                        {
                            // Lp reads CalcItems directly rather than OctaveData, so _SelectKind
                            // is not passed in here. Measurement modes other than Lp and Leq match
                            // no case and add no rows.
                            case StoreMeasurementMode.Lp:
                                foreach (AS60ConversionItems calcItems in this._OctaveDataDelta.Items.CalcItems)
                                {
                                    // Same exclusion as the end-point loop: POA items are dropped
                                    // when Dis_Partial_Over_All is exactly "Off".
                                    if (DataAdditionKind.POA == calcItems.Octave)
                                    {
                                        //部分全体がOFFなら除外
                                        if ("Off" == _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Dis_Partial_Over_All)
                                        {
                                            continue;
                                        }
                                    }

                                    // Same block rules as the end-point Lp loop: the first kind
                                    // opens silently, RT1 after Main/Sub/POA and RT2 after RT1 get
                                    // titled separators, and other non-RT changes get a blank row.
                                    if (calcItems.Octave != octaveKind)
                                    {
                                        if (DataAdditionKind.NoData == octaveKind)
                                        {
                                            octaveKind = calcItems.Octave;
                                        }
                                        else if (Common.IsRT1(calcItems.Octave))
                                        {
                                            if (DataAdditionKind.Main == octaveKind ||
                                                DataAdditionKind.Sub1 == octaveKind ||
                                                DataAdditionKind.Sub2 == octaveKind ||
                                                DataAdditionKind.Sub3 == octaveKind ||
                                                DataAdditionKind.POA == octaveKind)
                                            {
                                                octaveKind = calcItems.Octave;
                                                listViewDiff.Items.Add(string.Empty);
                                                listViewDiff.Items.Add(oct_RT1_Title);
                                            }
                                        }
                                        else if (Common.IsRT2(calcItems.Octave))
                                        {
                                            //RT1mainがRT2main前にあったら
                                            if (Common.IsRT1(octaveKind))
                                            {
                                                octaveKind = calcItems.Octave;
                                                listViewDiff.Items.Add(string.Empty);
                                                listViewDiff.Items.Add(oct_RT2_Title);
                                            }
                                        }
                                        else
                                        {
                                            octaveKind = calcItems.Octave;
                                            listViewDiff.Items.Add(string.Empty);
                                        }
                                    }
                                    // Every item that passes the POA check is listed, labelled in
                                    // Lp mode with its octave kind kept in the Tag.
                                    dataKind = calcItems.Index;

                                    ListViewItem listItem = listViewDiff.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(dataKind, calcItems.Octave, StoreMeasurementMode.Lp));
                                    listItem.SubItems.Add(StringAdapter.MeasDataToString(calcItems.Value));
                                    listItem.Tag = calcItems.Octave;
                                }
                                break;
                            // Leq reads OctaveData with _SelectKind, like the end-point path; the
                            // graph index is read once into a local for the calls below.
                            case StoreMeasurementMode.Leq:
                                int graphIndex = _CursorPointInfo[0].GraphIndex;

                                foreach (AS60ConversionItems oct_data in
                                         this._OctaveDataDelta.Items.OctaveData(
                                             _AS60Project[graphIndex].Data.InformationData,
                                             this._SelectKind, false))
                                {
                                    // POA items are excluded on the same "Off" test as in the
                                    // other loops.
                                    if (DataAdditionKind.POA == oct_data.Octave)
                                    {
                                        //部分全体がOFFなら除外
                                        if("Off" == _AS60Project[graphIndex].Data.InformationData.Dis_Partial_Over_All)
                                        {
                                            continue;
                                        }
                                    }

                                    //Leqの場合は、各オクターブ項目に 10<x<30 などの時間表記が入り、
                                    //bFirstでデータは必ず1か所のみしか表示されないので、
                                    //Octave + 1/3 OctaveのFixedモードでありながら、
                                    //Octave側の表示が無視される。

                                    //そこで、以下の対策を行う。
                                    //① bFirst用の判定ブロックの先頭で searchListがカウント１以上なら、
                                    //検索を行い、ヒットしたら一旦continue処理する
                                    //② continueにかからなかった場合は、要素をListに追加して次の処理へ移行する

                                    if (searchList.Count > 0)
                                    {
                                        // This is the same skip-once search: a kind recorded
                                        // earlier in this loop is passed over, so each octave kind
                                        // is listed once, from its first item.
                                        bool isFind = false;

                                        for (int sl = 0; sl < searchList.Count; sl++)
                                        {
                                            if (searchList[sl] == oct_data.Octave)
                                            {
                                                isFind = true;
                                                break;
                                            }
                                        }

                                        if (isFind)
                                        {
                                            //検索にヒット

                                            //ここで検索にヒットしたということは、
                                            //Octave + 1/3 Octave(Fixed) - LD」が再度引かれたと判断できるので、
                                            //このAs60ConversionItemsをスルーする。
                                            //つまり無視、スキップの意味

                                            continue;
                                        }
                                    }

                                    if (oct_data.Octave != octaveKind)
                                    {
                                        // The kind is recorded even when the RT tests below leave
                                        // octaveKind unchanged, so a kind that joins an existing
                                        // block is still listed only once.
                                        searchList.Add(oct_data.Octave);

                                        if (DataAdditionKind.NoData == octaveKind)
                                        {
                                            octaveKind = oct_data.Octave;
                                            bFirst = false;
                                        }
                                        else if (Common.IsRT1(oct_data.Octave))
                                        {
                                            if (DataAdditionKind.Main == octaveKind ||
                                                DataAdditionKind.Sub1 == octaveKind ||
                                                DataAdditionKind.Sub2 == octaveKind ||
                                                DataAdditionKind.Sub3 == octaveKind ||
                                                DataAdditionKind.POA == octaveKind)
                                            {
                                                octaveKind = oct_data.Octave;
                                                listViewDiff.Items.Add(string.Empty);
                                                listViewDiff.Items.Add(oct_RT1_Title);
                                                bFirst = false;
                                            }
                                        }
                                        else if (Common.IsRT2(oct_data.Octave))
                                        {
                                            //RT1mainがRT2main前にあったら
                                            if (Common.IsRT1(octaveKind))
                                            {
                                                octaveKind = oct_data.Octave;
                                                listViewDiff.Items.Add(string.Empty);
                                                listViewDiff.Items.Add(oct_RT2_Title);
                                                bFirst = false;
                                            }
                                        }
                                        else
                                        {
                                            octaveKind = oct_data.Octave;
                                            listViewDiff.Items.Add(string.Empty);
                                            // For non-RT kinds, a block change clears bFirst so
                                            // the opening item is listed under its blank
                                            // separator.
                                            bFirst = false;
                                        }
                                    }

                                    //見出し1回のみでOK
                                    if (Common.IsRT1(oct_data.Octave) || Common.IsRT2(oct_data.Octave))
                                    {
                                        // RT1/RT2 items and items in a POA block bypass the
                                        // one-row guard, as in the end-point loop.
                                        bFirst = false;
                                    }
                                    else if (DataAdditionKind.POA == octaveKind)
                                    {
                                        bFirst = false;
                                    }

                                    if (bFirst == false)
                                    {
                                        dataKind = oct_data.Index;
                                        ListViewItem listItem = listViewDiff.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(dataKind, oct_data.Octave, StoreMeasurementMode.Leq));
                                        listItem.SubItems.Add(StringAdapter.MeasDataToString(oct_data.Value));
                                        listItem.Tag = oct_data.Octave;

                                        // This is set after each added row; the next item adds a
                                        // row only if a block change or the RT/POA test clears it
                                        // again.
                                        bFirst = true;
                                    }
                                }
                                break;
                        }
                    }
                    // This clamps the saved selection when the rebuilt RT list is shorter.
                    // Example: 5 rows (indexes 0 to 4) and a saved index of 7 gives 4 < 7, so the
                    // index becomes 0. The same check runs again after the finally block for both
                    // layouts.
                    if (this.listViewDiff.Items.Count -1 < _SelectCursorOctaveIndex)
                    {
                        //アイテム数よりも設定されているIndex(_SelectCursorOctaveIndex)が大きい場合、0に設定(保険)
                        this._SelectCursorOctaveIndex = 0;
                    }
                }
                else
                {
                    // The non-RT layout has no blank or RT title rows; rows go under at most one
                    // "oct." and one "1/3 oct." heading.
                    DataKind dataKind = DataKind.NoData;

                    // End-point path for non-RT machines: items come from OctaveData with
                    // _SelectKind.
                    if (_CursorPointInfo[0].EndDate != DateTime.MinValue)
                    {
                        //終端ポイント
                        int graphIndex = _CursorPointInfo[0].GraphIndex;

                        foreach (AS60ConversionItems oct_data in
                                 this._OctaveDataDelta.Items.OctaveData(
                                     _AS60Project[graphIndex].Data.InformationData,
                                     this._SelectKind, false))
                        {
                            // Ly and Ly2 items are left out; the break ends only the switch, so
                            // the loop moves on to the next item.
                            switch (oct_data.Octave)
                            {
                                case DataAdditionKind.Ly:
                                case DataAdditionKind.Ly2:
                                    //不要
                                    break;
                                default:

                                    //SX-A1RTで2DtmがONの時、2D tm解析のTimeByte x FreqRangeが表示されないバグ修正
                                    if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                                    {
                                        // SX-A1RT only: the target kind is parsed from "L"
                                        // followed by the AttributeFreq and AttributeTime strings.
                                        // When the point's first octave data equals that target,
                                        // the first item whose Index differs jumps to SKIP. The
                                        // jump leaves the loop and the rest of the try body, so
                                        // rows already added stay and no later items are listed.
                                        DataKind firstData = _CursorPointInfo[0].PointData.FirstOctaveData();
                                        DataKind targetData = Common.StringToDataKind("L" +
                                                                                      _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AttributeFreq +
                                                                                      _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AttributeTime);
                                        if (firstData == targetData)
                                        {
                                            if (targetData != oct_data.Index)
                                            {
                                                goto SKIP;
                                            }
                                        }

                                        //Pf5k以外
                                        OctaveList1 = AnalysisConstRT.Octave1_SXA1List;
                                        OctaveList3 = AnalysisConstRT.Octave3_SXA1List;
                                    }
                                    else
                                    {
                                        //Pf5k以外
                                        OctaveList1 = AnalysisConstRT.Octave1_AllList;
                                        OctaveList3 = AnalysisConstRT.Octave3_AllList;
                                    }

                                    // An item whose octave is in OctaveList1 is preceded by the
                                    // "oct." heading the first time, and one in OctaveList3 by
                                    // "1/3 oct.". An item in neither list gets no heading but is
                                    // still listed after whatever rows came before.
                                    if (OctaveList1.Contains(oct_data.Octave))
                                    {
                                        if (isExec_Title1)
                                        {
                                            isExec_Title1 = false;
                                            // Heading rows have an empty value column and Tag
                                            // NoData; data rows carry their item's octave kind as
                                            // Tag.
                                            ListViewItem titleItem = listViewDiff.Items.Add("oct.");
                                            titleItem.SubItems.Add("");
                                            titleItem.Tag = DataAdditionKind.NoData;
                                        }
                                    }
                                    else if (OctaveList3.Contains(oct_data.Octave))
                                    {
                                        if (isExec_Title2)
                                        {
                                            isExec_Title2 = false;
                                            ListViewItem titleItem2 = listViewDiff.Items.Add("1/3 oct.");
                                            titleItem2.SubItems.Add("");
                                            titleItem2.Tag = DataAdditionKind.NoData;
                                        }
                                    }

                                    // Non-RT rows use DataKindToListStr rather than the 43RT
                                    // variant; end-point rows always pass Leq as the mode,
                                    // whatever the stored measurement mode.
                                    dataKind = oct_data.Index;

                                    ListViewItem listItem = listViewDiff.Items.Add(StringAdapterDataKind.DataKindToListStr(dataKind, oct_data.Octave, StoreMeasurementMode.Leq));
                                    listItem.SubItems.Add(StringAdapter.MeasDataToString(oct_data.Value));
                                    listItem.Tag = oct_data.Octave;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        //単体ポイント
                        switch(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode)
                        {
                            // For a single point in Lp mode, items come from CalcItems. Main items
                            // whose Index is in NX42MainKind and all Ly/Ly2 items are skipped;
                            // each continue acts on the foreach, since the switch itself is not a
                            // loop.
                            case StoreMeasurementMode.Lp:
                                foreach (AS60ConversionItems calcItems in this._OctaveDataDelta.Items.CalcItems)
                                {
                                    switch (calcItems.Octave)
                                    {
                                        case DataAdditionKind.Main:
                                            if (StringAdapterDataKind.NX42MainKind.Contains(calcItems.Index))
                                            {
                                                //スルー
                                                continue;
                                            }
                                            // Other Main items fall through to the common listing
                                            // below.
                                            break;
                                        case DataAdditionKind.Ly:
                                        case DataAdditionKind.Ly2:
                                            //スルー
                                            continue;
                                    }

                                    //SX-A1RTで2DtmがONの時、2D tm解析のTimeByte x FreqRangeが表示されないバグ修正  
                                    if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                                    {
                                        // This is the same SX-A1RT cut-off as the end-point path:
                                        // when the point's first octave data matches the parsed
                                        // target, the first item with a different Index ends the
                                        // listing through SKIP.
                                        DataKind firstData = _CursorPointInfo[0].PointData.FirstOctaveData();
                                        DataKind targetData = Common.StringToDataKind("L" +
                                                                                      _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AttributeFreq +
                                                                                      _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AttributeTime);
                                        if (firstData == targetData)
                                        {
                                            if (targetData != calcItems.Index)
                                            {
                                                goto SKIP;
                                            }
                                        }

                                        //Pf5k以外
                                        OctaveList1 = AnalysisConstRT.Octave1_SXA1List;
                                        OctaveList3 = AnalysisConstRT.Octave3_SXA1List;
                                    }
                                    else
                                    {
                                        //Pf5k以外
                                        OctaveList1 = AnalysisConstRT.Octave1_AllList;
                                        OctaveList3 = AnalysisConstRT.Octave3_AllList;
                                    }

                                    // Headings are added once per call, shared with any heading
                                    // already added by another loop in this call through the
                                    // method-wide flags.
                                    if (OctaveList1.Contains(calcItems.Octave))
                                    {
                                        if (isExec_Title1)
                                        {
                                            isExec_Title1 = false;
                                            ListViewItem titleItem = listViewDiff.Items.Add("oct.");
                                            titleItem.SubItems.Add("");
                                            titleItem.Tag = DataAdditionKind.NoData;
                                        }
                                    }
                                    else if (OctaveList3.Contains(calcItems.Octave))
                                    {
                                        if (isExec_Title2)
                                        {
                                            isExec_Title2 = false;
                                            ListViewItem titleItem2 = listViewDiff.Items.Add("1/3 oct.");
                                            titleItem2.SubItems.Add("");
                                            titleItem2.Tag = DataAdditionKind.NoData;
                                        }
                                    }

                                    dataKind = calcItems.Index;

                                    // Lp single-point rows pass Lp as the label mode, unlike the
                                    // end-point path.
                                    ListViewItem listItem = listViewDiff.Items.Add(StringAdapterDataKind.DataKindToListStr(dataKind, calcItems.Octave, StoreMeasurementMode.Lp));
                                    listItem.SubItems.Add(StringAdapter.MeasDataToString(calcItems.Value));
                                    listItem.Tag = calcItems.Octave;
                                }
                                break;
                            // For a single point in Leq mode, items come from OctaveData and
                            // Ly/Ly2 are skipped as on the end-point path, but there is no SX-A1RT
                            // cut-off; here the machine name only chooses the heading lists.
                            case StoreMeasurementMode.Leq:
                                int graphIndex = _CursorPointInfo[0].GraphIndex;

                                foreach (AS60ConversionItems oct_data in 
                                         this._OctaveDataDelta.Items.OctaveData(
                                             _AS60Project[graphIndex].Data.InformationData,
                                             this._SelectKind, false))
                                {
                                    switch (oct_data.Octave)
                                    {
                                        case DataAdditionKind.Ly:
                                        case DataAdditionKind.Ly2:
                                            // The break ends only the switch; Ly and Ly2 items add
                                            // no row.
                                            break;
                                        default:

                                            //機種により項目リストを切り替える
                                            if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                                            {
                                                OctaveList1 = AnalysisConstRT.Octave1_SXA1List;
                                                OctaveList3 = AnalysisConstRT.Octave3_SXA1List;
                                            }
                                            else
                                            {
                                                //Pf5k以外
                                                OctaveList1 = AnalysisConstRT.Octave1_AllList;
                                                OctaveList3 = AnalysisConstRT.Octave3_AllList;
                                            }

                                            // Heading placement follows the same rule as the other
                                            // non-RT loops: the first item of each list brings its
                                            // heading in.
                                            if (OctaveList1.Contains(oct_data.Octave))
                                            {
                                                if (isExec_Title1)
                                                {
                                                    isExec_Title1 = false;
                                                    ListViewItem titleItem = listViewDiff.Items.Add("oct.");
                                                    titleItem.SubItems.Add("");
                                                    titleItem.Tag = DataAdditionKind.NoData;
                                                }
                                            }
                                            else if (OctaveList3.Contains(oct_data.Octave))
                                            {
                                                if (isExec_Title2)
                                                {
                                                    isExec_Title2 = false;
                                                    ListViewItem titleItem2 = listViewDiff.Items.Add("1/3 oct.");
                                                    titleItem2.SubItems.Add("");
                                                    titleItem2.Tag = DataAdditionKind.NoData;
                                                }
                                            }

                                            dataKind = oct_data.Index;

                                            // Leq rows use the non-43RT label with the Leq mode
                                            // and keep the octave kind in the Tag.
                                            ListViewItem listItem = listViewDiff.Items.Add(StringAdapterDataKind.DataKindToListStr(dataKind, oct_data.Octave, StoreMeasurementMode.Leq));
                                            listItem.SubItems.Add(StringAdapter.MeasDataToString(oct_data.Value));
                                            listItem.Tag = oct_data.Octave;
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                }

            // SKIP is the target of the SX-A1RT jumps; the empty statement after it lets the label
            // close the try block, and control then passes through finally.
            SKIP :
                ;
            }
            finally
            {
                // This runs on every exit from the try, including the SKIP jump and exceptions,
                // balancing the SuspendLayout above.
                this.listViewDiff.ResumeLayout();
            }

            // The selection is restored only when rows exist; with an empty list the saved index
            // is kept as it is.
            if (this.listViewDiff.Items.Count != 0)
            {
                if (this.listViewDiff.Items.Count - 1 < _SelectCursorOctaveIndex)
                {
                    // An index past the last row falls back to 0; for example, 3 rows and a saved
                    // index of 3 gives 2 < 3, so row 0 is chosen.
                    this._SelectCursorOctaveIndex = 0;
                }
                // The chosen index counts every row, so the selected row may be a blank, title or
                // heading row rather than a data row.
                this.listViewDiff.Items[this._SelectCursorOctaveIndex].Selected = true;
            }
        }
        #endregion
    }
}
