/*
 * Drives the controls of one graph view in a multi-graph analysis screen: it copies the cursor
 * readings to the clipboard, enables or locks buttons by sync state, sizes lists and fonts for
 * large or normal mode, fills combo boxes from the stored measurement and analysis modes, and
 * keeps the range-selection shapes and date pickers in step. Most decisions read the settings of
 * `_AS60Project[_GraphIndex]`. The measurement mode, Lp or Leq, picks the graph processor through
 * `SelectGraphProc`. `SelectGraphSeries` sets `_VisibleCutDownType` from the displayed span, and
 * `CursorCopy` later reads it to locate the cursor sample. `_SelectRangeStart` and
 * `_SelectRangeEnd` hold the raw selection, which may be reversed, and are only put in order when
 * shown in the pickers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using System.Drawing;
using System.Globalization;
using Drameza.ELVERIX.AS60.Analysis.Properties;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// オーナー形式グラフビュー
    /// </summary>
    public partial class GraphNX43RT : GraphBase
    {
        #region private処理・メソッド

        #region カーソル情報出力

        /// <summary>
        /// Builds a tab-separated text block of the values under the cursor and puts it on the
        /// clipboard. The first three rows are the graph name, the date and the time. Then come one
        /// row per entry of the main, sub1, sub2, sub3, POA, RT1 and RT2 lists of
        /// `_SortItemListCursor`, in that order. Each row is a label and a value joined by a tab,
        /// and rows are joined by CRLF.
        /// </summary>
        private void CursorCopy()
        {
            string strLineData;

            // カーソル値文字列一覧作成
            List<string> list = new List<string>();
            int index = 0;

            // The sample is found by graph index, the cut-down level now shown and the cursor
            // position. When there is no sample at that position, the method returns before
            // building anything, so the clipboard keeps its earlier contents.
            AS60ConversionItem item = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
            if (item == null)
            {
                return;
            }

            // The graph name row has no tab, so it acts as a heading above the label/value rows.
            list.Add(StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex));

            //日付
            strLineData = Properties.Resources.GraphOwner_Date + '\t' +
                StringAdapter.DateToString(item.EventDateTime);
            list.Add(strLineData);

            //時刻
            strLineData = Properties.Resources.GraphOwner_Time + '\t' +
                StringAdapter.LongTimeToStringHHMMSSFFF(item.EventDateTime);
            list.Add(strLineData);

            DataKind kind = DataKind.NoData;
            NumberFormatInfo numberFormat
                = new CultureInfo(CultureInfo.CurrentCulture.Name, false).NumberFormat;
            numberFormat.NumberDecimalSeparator = ".";

            //メイン
            if (0 < _SortItemListCursor.MainList.Count)
            {
                for (index = 0; index < _SortItemListCursor.MainList.Count; index++)
                {
                    // By default the label kind comes from the entry's octave/addition kind.
                    kind = GetKindCursor(_SortItemListCursor.MainList[index].Octave);

                    if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        // In Lp mode, a main-list entry whose addition kind is `Main` uses its own
                        // `Index` as the label kind instead. Entries of other addition kinds in
                        // this list keep the kind from `GetKindCursor`.
                        if (_SortItemListCursor.MainList[index].Octave == DataAdditionKind.Main)
                        {
                            kind = _SortItemListCursor.MainList[index].Index;
                        }
                    }

                    // The label text depends on the kind, the addition kind and `_CursorLN`. A new
                    // graph processor is created for each row only to format the value, so the
                    // value format follows the current measurement mode.
                    strLineData = StringAdapterDataKind.DataKindToOutputStr(kind, _SortItemListCursor.MainList[index].Octave, _CursorLN) + '\t'
                        + SelectGraphProc().CursorValueToString(_SortItemListCursor.MainList[index].Value);

                    list.Add(strLineData);
                }
            }
            
            //サブ1
            if (0 < _SortItemListCursor.Sub1List.Count)
            {
                for (index = 0; index < _SortItemListCursor.Sub1List.Count; index++)
                {
                    // Same rule as the main list, but the Lp override applies only to entries
                    // whose addition kind is `Sub1`.
                    kind = GetKindCursor(_SortItemListCursor.Sub1List[index].Octave);

                    if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        if (_SortItemListCursor.Sub1List[index].Octave == DataAdditionKind.Sub1)
                        {
                            kind = _SortItemListCursor.Sub1List[index].Index;
                        }
                    }

                    strLineData = StringAdapterDataKind.DataKindToOutputStr(kind, _SortItemListCursor.Sub1List[index].Octave, _CursorLN) + '\t'
                        + SelectGraphProc().CursorValueToString(_SortItemListCursor.Sub1List[index].Value);

                    list.Add(strLineData);
                }
            }
            
            //サブ2
            if (0 < _SortItemListCursor.Sub2List.Count)
            {
                for (index = 0; index < _SortItemListCursor.Sub2List.Count; index++)
                {
                    // Same rule again, with the Lp override limited to `Sub2` entries.
                    kind = GetKindCursor(_SortItemListCursor.Sub2List[index].Octave);

                    if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        if (_SortItemListCursor.Sub2List[index].Octave == DataAdditionKind.Sub2)
                        {
                            kind = _SortItemListCursor.Sub2List[index].Index;
                        }
                    }
                    
                    strLineData = StringAdapterDataKind.DataKindToOutputStr(kind, _SortItemListCursor.Sub2List[index].Octave, _CursorLN) + '\t'
                        + SelectGraphProc().CursorValueToString(_SortItemListCursor.Sub2List[index].Value);

                    list.Add(strLineData);
                }
            }
            
            //サブ3
            if (0 < _SortItemListCursor.Sub3List.Count)
            {
                for (index = 0; index < _SortItemListCursor.Sub3List.Count; index++)
                {
                    // Same rule again, with the Lp override limited to `Sub3` entries.
                    kind = GetKindCursor(_SortItemListCursor.Sub3List[index].Octave);

                    if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        if (_SortItemListCursor.Sub3List[index].Octave == DataAdditionKind.Sub3)
                        {
                            kind = _SortItemListCursor.Sub3List[index].Index;
                        }
                    }

                    strLineData = StringAdapterDataKind.DataKindToOutputStr(kind, _SortItemListCursor.Sub3List[index].Octave, _CursorLN) + '\t'
                        + SelectGraphProc().CursorValueToString(_SortItemListCursor.Sub3List[index].Value);

                    list.Add(strLineData);
                }
            }
            
            //POA
            if (0 < _SortItemListCursor.PoaList.Count)
            {
                for (index = 0; index < _SortItemListCursor.PoaList.Count; index++)
                {
                    // POA rows never take the Lp override and always use the kind from
                    // `GetKindCursor`.
                    kind = GetKindCursor(_SortItemListCursor.PoaList[index].Octave);

                    strLineData = StringAdapterDataKind.DataKindToOutputStr(kind, _SortItemListCursor.PoaList[index].Octave, _CursorLN) + '\t'
                        + SelectGraphProc().CursorValueToString(_SortItemListCursor.PoaList[index].Value);

                    list.Add(strLineData);
                }
            }

            //RT1
            if (0 < _SortItemListCursor.Rt1List.Count)
            {
                for (index = 0; index < _SortItemListCursor.Rt1List.Count; index++)
                {
                    // Before the first RT1 row, a heading row without a tab is added, so an empty
                    // RT1 list adds no heading.
                    if (index == 0)
                    {
                        string str = "RT1 oct.";
                        // The heading follows the stored analysis mode string. "1/3 Octave" gives
                        // "RT1 1/3 oct.", while "Octave" and "Octave + 1/3 Octave" both give "RT1
                        // oct.". Any other string keeps the default "RT1 oct.". These heading
                        // texts must match those skipped in `GraphSeriesVisible`.
                        if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            str = "RT1 oct.";
                        }
                        else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            str = "RT1 1/3 oct.";
                        }
                        else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            str = "RT1 oct.";
                        }

                        strLineData = str;
                        list.Add(strLineData);
                    }
                    
                    kind = GetKindCursor(_SortItemListCursor.Rt1List[index].Octave);

                    strLineData = StringAdapterDataKind.DataKindToOutputStr(kind, _SortItemListCursor.Rt1List[index].Octave, _CursorLN) + '\t'
                        + SelectGraphProc().CursorValueToString(_SortItemListCursor.Rt1List[index].Value);

                    list.Add(strLineData);
                }
            }

            //RT2
            if (0 < _SortItemListCursor.Rt2List.Count)
            {
                for (index = 0; index < _SortItemListCursor.Rt2List.Count; index++)
                {
                    if (index == 0)
                    {
                        // For RT2, "Octave + 1/3 Octave" gives "RT2 1/3 oct.", unlike RT1, which
                        // gives "oct." in that mode. For example, in that mode with two RT1 and
                        // one RT2 entries, the output has "RT1 oct.", two rows, "RT2 1/3 oct." and
                        // one row.
                        string str = "RT2 oct.";
                        if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            str = "RT2 oct.";
                        }
                        else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            str = "RT2 1/3 oct.";
                        }
                        else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            str = "RT2 1/3 oct.";
                        }

                        strLineData = str;
                        list.Add(strLineData);
                    }

                    kind = GetKindCursor(_SortItemListCursor.Rt2List[index].Octave);

                    strLineData = StringAdapterDataKind.DataKindToOutputStr(kind, _SortItemListCursor.Rt2List[index].Octave, _CursorLN) + '\t'
                        + SelectGraphProc().CursorValueToString(_SortItemListCursor.Rt2List[index].Value);

                    list.Add(strLineData);
                }
            }

            // 文字列化
            string buffer = "";
            StringBuilder sb = new StringBuilder();
            // The separator goes before every row except the first, so the text has no trailing
            // line break.
            for (int i = 0; i < list.Count; i++)
            {
                if (i != 0)
                {
                    sb.Append("\r\n");
                }
                sb.Append(list[i]);
            }
            // `Clipboard.SetText` needs an STA thread, so this must run on the UI thread, as it
            // does from a control event.
            buffer = sb.ToString();

            //クリップボードにコピー
            Clipboard.SetText(buffer);
        }
        #endregion

        #region 画面メソッド
        /// <summary>
        /// Sync表示設定
        /// </summary>
        public override void SetSyncControlEnabled()
        {
            // The checkbox always shows this graph's own Sync flag. The graph selected in the
            // project has all range and cursor controls enabled. Every other graph disables those
            // controls while its own Sync flag is on, so they follow the selected graph instead of
            // being moved by hand.
            checkBoxSync.Checked = _AS60Project[_GraphIndex].Analysis.Sync;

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
            {   //各グラフはマスターのSyncチェックによって、適用ボタンCursor操作の操作制御をする。
                buttonRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                comboBoxLength.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;

                buttonSelectStartBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectStartNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectEndBack.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectEndNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonSelectRangeUpdate.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;

                buttonCursorPrev.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;
                buttonCursorNext.Enabled = !_AS60Project[_GraphIndex].Analysis.Sync;

                // On a non-selected graph, the Sync checkbox can be changed only while the
                // selected graph has Sync turned on.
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
        /// リストサイズ設定
        /// </summary>
        public override void SetListViewSize()
        {
            //カーソルリスト
            int width1 = 80;
            // These starting widths are overwritten in both branches below. The values actually
            // used are 65/105 in large mode and 80/70 in normal mode.
            int width2 = 90;
            // Large mode widens the panels to 190/300/300 px, sets list fonts to 12 pt and sets
            // columns to 120/140. Normal mode uses 170/200/200 px, 8 pt and 80/80. Each new `Font`
            // keeps only the family name, so any style of the old font is not carried over.
            if (AS60Config.Instance().AnalysisConfig.LargeMode == LargeMode.Large)
            {
                //画面拡大時のサイズ
                panelBottomLeft.Width = 190;
                listViewCursor.Font =
                    new Font(listViewCursor.Font.Name, 12);
                width1 = 65;
                width2 = 105;

                panelRight.Width = 300;
                listViewCursorRight.Font =
                    new Font(listViewCursorRight.Font.Name, 12);
                listViewCursorRight.Columns[0].Width = 120;
                listViewCursorRight.Columns[1].Width = 140;

                listViewDisp.Font =
                    new Font(listViewDisp.Font.Name, 12);
                listViewDisp.Columns[0].Width = 120;
                listViewDisp.Columns[1].Width = 140;

                panelBottomRight.Width = 300;
                listViewCalc.Font =
                    new Font(listViewCalc.Font.Name, 12);
                listViewCalc.Columns[0].Width = 120;
                listViewCalc.Columns[1].Width = 140;
            }
            else
            {
                //通常時のサイズ
                panelBottomLeft.Width = 170;
                listViewCursor.Font =
                    new Font(listViewCursor.Font.Name, 8);
                width1 = 80;
                width2 = 70;

                panelRight.Width = 200;
                listViewCursorRight.Font =
                    new Font(listViewCursorRight.Font.Name, 8);
                listViewCursorRight.Columns[0].Width = 80;
                listViewCursorRight.Columns[1].Width = 80;

                listViewDisp.Font =
                    new Font(listViewDisp.Font.Name, 8);
                listViewDisp.Columns[0].Width = 80;
                listViewDisp.Columns[1].Width = 80;

                panelBottomRight.Width = 200;
                listViewCalc.Font =
                    new Font(listViewCalc.Font.Name, 8);
                listViewCalc.Columns[0].Width = 80;
                listViewCalc.Columns[1].Width = 80;

            }
            listViewCursor.Columns[0].Width = width1;
            listViewCursor.Columns[1].Width = width2;
        }

        /// <summary>
        /// Sync選択時のフォント処理
        /// </summary>
        public override void SetTitleFont(bool value)
        {
            //渡された引数を処理に渡す
            _AS60Project[_GraphIndex].Analysis.Sync = value;
            // The value is written to the project before the controls change, so later sync checks
            // such as `SetSyncControlEnabled` see the new state. `Tools[0]` is taken to be the
            // chart's cursor tool, which is the same assumption `ClearCursor` makes.
            checkBoxSync.Checked = value;

            //カーソルを取得する
            CursorTool cur = (CursorTool)tChartGraph.Tools[0];

            // Turning sync on marks the graph number in bold blue, switches the checkbox caption
            // to the source text and activates the cursor. Turning it off restores the 8 pt black
            // label and the plain caption, but leaves the cursor tool's `Active` state unchanged.
            if (value)
            {    //プロパティを書き換える
                // グラフ番号
                labelGraphNo.Font =
                    new Font(labelGraphNo.Font.Name, 10, FontStyle.Bold);
                labelGraphNo.ForeColor = Color.Blue;

                // Sync
                checkBoxSync.Text = Resources.GraphOwner_SyncSource;
                
                // カーソル
                cur.Active = true;
            }
            else
            {    //プロパティを書き換える
                 // グラフ番号
                labelGraphNo.Font =
                    new Font(labelGraphNo.Font.Name, 8);
                labelGraphNo.ForeColor = Color.Black;

                // Sync
                checkBoxSync.Text = Resources.GraphOwner_Sync;
            }
        }

        /// <summary>
        /// 開始、終了コントロールの設定
        /// </summary>
        private void SetCtrlRange()
        {
            // Copies the stored display range into the two pickers and onto the bottom axis as OLE
            // Automation dates. The axis range must be set before `SetDateNotation` and
            // `SelectGraphSeries`, which work on the span now shown.
            dateTimePickerRangeStart.Value = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            dateTimePickerRangeEnd.Value = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;

            tChartGraph.Chart.Axes.Bottom.Minimum = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();
            tChartGraph.Chart.Axes.Bottom.Maximum = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate.ToOADate();
            SetDateNotation();

            SelectGraphSeries();
        }

        /// <summary>
        /// 範囲選択開始、終了コントロールの設定
        /// </summary>
        private void SetCtrlSelectRange()
        {
            // The pickers always show the earlier time as start, even when the user dragged right
            // to left. For example, a start of 10:05 and an end of 10:00 are shown as 10:00 to
            // 10:05. The fields themselves are not swapped, so they keep the drag direction.
            DateTime start = _SelectRangeStart;
            DateTime end = _SelectRangeEnd;
            //入れ替え処理
            if (start > end)
            {
                DateTime work = start;
                start = end;
                end = work;
            }

            dateTimePickerSelectStart.Value = start;
            dateTimePickerSelectEnd.Value = end;
        }

        /// <summary>
        /// Both combo item lists are refilled first, because the `SelectedIndex` values set below
        /// depend on the items being in place.
        /// </summary>
        private void ComboboxSetting()
        {
            this.UpdateComboboxItems();
            this.UpdateComboboxItemsCalc();

            //測定モード
            switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
            {
                // Lp mode hides the time-level and cursor calculation combos and uses only the
                // band combos. With additional band "On" both band combos select 0; otherwise they
                // select 1 and are locked. "Octave + 1/3 Octave" always selects 0 and does not
                // lock them.
                case StoreMeasurementMode.Lp:
                    labelTLCalc.Visible = false;
                    labelCursorCalc.Visible = false;
                    comboBoxTLCalc.Visible = false;
                    comboBoxCursorCalc.Visible = false;
                    comboBoxCursorBand.Visible = true;
                    comboBoxCalcBand.Visible = true;
                    if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                    {
                        if ("On" == _AS60Project[_GraphIndex].Data.InformationData.Additional_Band)
                        {
                            comboBoxCursorBand.SelectedIndex = 0;
                            comboBoxCalcBand.SelectedIndex = 0;
                        }
                        else
                        {
                            comboBoxCursorBand.SelectedIndex = 1;
                            comboBoxCalcBand.SelectedIndex = 1;
                            comboBoxCursorBand.Enabled = false;
                            comboBoxCalcBand.Enabled = false;
                        }
                    }
                    else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                    {
                        if ("On" == _AS60Project[_GraphIndex].Data.InformationData.Additional_Band)
                        {
                            comboBoxCursorBand.SelectedIndex = 0;
                            comboBoxCalcBand.SelectedIndex = 0;
                        }
                        else
                        {
                            comboBoxCursorBand.SelectedIndex = 1;
                            comboBoxCalcBand.SelectedIndex = 1;
                            comboBoxCursorBand.Enabled = false;
                            comboBoxCalcBand.Enabled = false;
                        }
                    }
                    else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                    {
                        comboBoxCursorBand.SelectedIndex = 0;
                        comboBoxCalcBand.SelectedIndex = 0;
                    }

                    break;
                case StoreMeasurementMode.Leq:

                    labelTLCalc.Visible = true;
                    labelCursorCalc.Visible = true;
                    comboBoxTLCalc.Visible = true;
                    comboBoxCursorCalc.Visible = true;

                    // The stored display kind is mapped back to its combo index by searching the
                    // dictionary values. If no entry matches, `FirstOrDefault` returns a default
                    // pair whose key is 0, so the first item is selected.
                    KeyValuePair<int, DataDisplayKind> pairTimeLevel = _Dic_DataDisplayKind.FirstOrDefault(dt => dt.Value == _AS60Project[_GraphIndex].Analysis.TimeLevelKind); //Dictionaryコンボボックスの値を設定する
                    KeyValuePair<int, DataDisplayKind> pairOctaveCursor = _Dic_DataDisplayKind.FirstOrDefault(dt => dt.Value == _AS60Project[_GraphIndex].Analysis.OctaveCursorKind); //Dictionaryコンボボックスの値を設定する
                    comboBoxTLCalc.SelectedIndex = pairTimeLevel.Key;
                    comboBoxCursorCalc.SelectedIndex = pairOctaveCursor.Key;
                    comboBoxCursorBand.Visible = true;
                    comboBoxCalcBand.Visible = true;

                    // The band combos follow the same On/Off and analysis-mode rules as in Lp
                    // mode.
                    if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                    {
                        if ("On" == _AS60Project[_GraphIndex].Data.InformationData.Additional_Band)
                        {
                            comboBoxCursorBand.SelectedIndex = 0;
                            comboBoxCalcBand.SelectedIndex = 0;
                        }
                        else
                        {
                            comboBoxCursorBand.SelectedIndex = 1;
                            comboBoxCalcBand.SelectedIndex = 1;
                            comboBoxCursorBand.Enabled = false;
                            comboBoxCalcBand.Enabled = false;
                        }
                    }
                    else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                    {
                        if ("On" == _AS60Project[_GraphIndex].Data.InformationData.Additional_Band)
                        {
                            comboBoxCursorBand.SelectedIndex = 0;
                            comboBoxCalcBand.SelectedIndex = 0;
                        }
                        else
                        {
                            comboBoxCursorBand.SelectedIndex = 1;
                            comboBoxCalcBand.SelectedIndex = 1;
                            comboBoxCursorBand.Enabled = false;
                            comboBoxCalcBand.Enabled = false;
                        }
                    }
                    else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                    {
                        comboBoxCursorBand.SelectedIndex = 0;
                        comboBoxCalcBand.SelectedIndex = 0;
                    }

                    break;
            }

            // The octave calculation combo is set for both modes through the same value-to-key
            // lookup, falling back to index 0 when the kind is not found.
            KeyValuePair<int, DataDisplayKind> pairOctaveCalc = _Dic_DataDisplayKind_CalcCalc.FirstOrDefault(dt => dt.Value == _AS60Project[_GraphIndex].Analysis.OctaveCalculationKind); //Dictionaryコンボボックスの値を設定する
            comboBoxCalcCalc.SelectedIndex = pairOctaveCalc.Key;


            // Only NX63RT data shows the octave range label. When `IsDisableLowerFrequency` is
            // true for the band frequency, the range is fixed at index 2 and locked; otherwise the
            // combo is shown and selects the stored range. For every other machine the range
            // controls are hidden and index 1 is selected.
            if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NX63RT)
            {
                labelOctaveRange.Visible = true;

                if (Common.IsDisableLowerFrequency(_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency))
                {
                    comboBoxOctRange.SelectedIndex = 2;
                    comboBoxOctRange.Enabled = false;
                }
                else
                {
                    comboBoxOctRange.Visible = true;
                    comboBoxOctRange.SelectedIndex = (int)_AS60Project[_GraphIndex].Analysis.OctaveRange;
                }
            }
            else
            {
                labelOctaveRange.Visible = false;
                comboBoxOctRange.Visible = false;

                comboBoxOctRange.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Shows the machine type and the first memo field of the loaded data in the header text
        /// boxes.
        /// </summary>
        private void InitHeader()
        {
            textBoxMeasName.Text = StringAdapter.MachineTypeToStr(_AS60Project[_GraphIndex].Data.InformationData.MachineName);
            textBoxMemo.Text = _AS60Project[_GraphIndex].Data.InformationData.Memo1;
        }

        /// <summary>
        /// 表示対象設定初期化
        /// </summary>
        private void InitDisplaySettings()
        {
            // Lp fills the display list through `InitDisplaySettings`. Leq also passes the stored
            // time-level kind, which decides which octave items are listed. Any other mode leaves
            // the list as it is.
            switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
            {
                case StoreMeasurementMode.Lp:
                    SelectGraphProc().InitDisplaySettings(listViewDisp, _AS60Project, _GraphIndex);
                    break;
                case StoreMeasurementMode.Leq:
                    SelectGraphProc().InitDisplaySettingsOctave(listViewDisp, _AS60Project, _GraphIndex, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
                    break;

            }
        }

        /// <summary>
        /// 総合レビューの選択範囲に表示を変更する
        /// </summary>
        private void SelectRangeChanged()
        {
            // Passes the raw, possibly reversed, selection to the overview handler when one is
            // attached. With no handler, nothing happens.
            if (_OnOverviewSelectRangeChanged != null)
            {
                _OnOverviewSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd);
            }
        }
        #endregion

        #region 範囲選択カーソル制御

        /// <summary>
        /// カーソル・選択範囲をクリアする
        /// </summary>
        private void ClearCursor()
        {
            // The cursor is moved to the start of the displayed range before `ClearSelectShape`,
            // which reads `cur.XValue` to place the collapsed shape. After that, the cursor info,
            // cursor lists and octave cursor graph are redrawn for that same time.
            CursorTool cur = (CursorTool)tChartGraph.Tools[0];
            cur.XValue = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();

            ClearSelectShape(cur);

            DrawCursorInfo(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);
            DrawCursorGraphList(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);
            DrawOctaveGraphCursor();
            SelectCursorList();
        }

        /// <summary>
        /// 範囲選択シェイプのクリア
        /// </summary>
        private void ClearSelectShape(CursorTool cursor)
        {
            // The selection shape series is looked up by the `GraphSelectRange` index. The series
            // at that index must be a `Shape`, or the cast throws.
            Steema.TeeChart.Styles.Shape selectRange = (Steema.TeeChart.Styles.Shape)tChartGraph.Chart.Series[AnalysisConstNX43RT.GraphSelectRange];

            selectRange.Clear();	// 古い情報を削除
            // Both points share one X value and span -1000 to 1000, so the shape becomes a
            // zero-width vertical bar at the cursor that reaches beyond any plotted level.
            selectRange.Add(cursor.XValue, -1000.0);
            selectRange.Add(cursor.XValue, 1000.0);

            // 範囲選択の初期位置記憶
            _SelectRangeStart = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            // Start and end are both set to the display start, so the stored selection is empty.
            // The fields take the display start time, not the cursor's current X.
            _SelectRangeEnd= _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
        }

        /// <summary>
        /// 範囲選択シェイプを描く
        /// </summary>
        private void DrawSelectRange()
        {
            // The shape runs from the stored selection start to the selection end, reaching -1000
            // to 1000 vertically so it covers the whole plot height.
            Steema.TeeChart.Styles.Shape selectRange = (Steema.TeeChart.Styles.Shape)tChartGraph.Chart.Series[AnalysisConstNX43RT.GraphSelectRange];

            selectRange.Clear();	// 古い情報を削除
            // The points are added in stored order, so a right-to-left drag still gives a shape
            // over the same interval.
            selectRange.Add(_SelectRangeStart, -1000.0);
            selectRange.Add(_SelectRangeEnd, 1000.0);

            // The pickers are updated after the shape is drawn, and there the earlier time is
            // shown as start.
            SetCtrlSelectRange();
        }

        /// <summary>
        /// 統計値範囲選択シェイプを描く
        /// </summary>
        private void DrawCalcRange()
        {
            // Draws the statistics interval as a second shape series over the same vertical
            // extent. It uses the dates held in `_AnalysisiStatisticsData`, not the user's
            // selection.
            Steema.TeeChart.Styles.Shape statsSelectRange = (Steema.TeeChart.Styles.Shape)tChartGraph.Chart.Series[AnalysisConstNX43RT.GraphCalcRange];

            statsSelectRange.Clear();	// 古い情報を削除
            statsSelectRange.Add(_AnalysisiStatisticsData.SelectStartDate, -1000.0);
            statsSelectRange.Add(_AnalysisiStatisticsData.SelectEndDate, 1000.0);
        }
        #endregion

        #region ラベル制御（デジタルコントロールラベル）
        /// <summary>
        /// 日付(年月日−時分秒)の表示に合わせてデジタルコントロールラベルの表示を変更する
        /// </summary>
        /// <param name="start">開始</param>
        /// <param name="end">終了</param>
        private void dateTimePickerRangeChange(DateTimePicker start, DateTimePicker end)
        {
            // Reads both pickers, puts the pair into a valid order and range, then applies it as
            // the new display range with `SetRangeDateTime`.
            DateTime startTime = start.Value;
            DateTime endTime = end.Value;

            // The times are passed by reference, so the swapped, clamped and widened values are
            // the ones applied.
            DateTimeRangeCheck(ref startTime, ref endTime);

            //表示範囲に記憶した範囲選択表示を行う
            SetRangeDateTime(startTime, endTime);
        }

        /// <summary>
        ///　開始、終了の日付時刻の入力チェック
        /// </summary>
        /// <param name="start">開始時刻</param>
        /// <param name="end">終了時刻</param>
        private void DateTimeRangeCheck(ref DateTime start, ref DateTime end)
        {
            //日付入替え
            if (start > end)
            {
                DateTime tmp = start;
                start = end;
                end = tmp;
            }

            //開始時刻＜記録開始時刻
            if (start < _AS60Project[_GraphIndex].Analysis.ReviewStartDate)
            {
                //開始時刻を記録開始時刻に入れ替える
                start = _AS60Project[_GraphIndex].Analysis.ReviewStartDate;
            }

            //終了時刻＞記録終了時刻
            if (end > _AS60Project[_GraphIndex].Analysis.ReviewEndDate)
            {
                //終了時刻を記録終了時刻に入れ替える
                end = _AS60Project[_GraphIndex].Analysis.ReviewEndDate;
            }

            //最小間隔よりも小さい場合は終了時間を修正
            if ((end - start).TotalSeconds < _AS60Project[_GraphIndex].MinimumRange)
            {
                // Widening runs after clamping, so the end can move past the recorded end. For
                // example, with a review of 10:00–11:00 and a minimum of 60 s, an input of
                // 10:59:50–11:05 is clamped to 10:59:50–11:00. The 10 s span is then widened to
                // 10:59:50–11:00:50.
                end = start.AddSeconds(_AS60Project[_GraphIndex].MinimumRange);
            }
        }

        /// <summary>
        /// グラフ処理クラスのインスタンス取得
        /// </summary>
        /// <returns></returns>
        private GraphProc SelectGraphProc()
        {
            // A new processor object is created on every call. Lp gets `GraphProcNX43RTAuto1` and
            // Leq gets `GraphProcNX43RTAuto2`. Any other measurement mode returns null, so callers
            // that chain a member call rely on the mode being one of these two.
            GraphProc graphbase = null;

            switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
            {
                case StoreMeasurementMode.Lp:
                    graphbase = new GraphProcNX43RTAuto1();
                    break;
                case StoreMeasurementMode.Leq:
                    graphbase = new GraphProcNX43RTAuto2();
                    break;
            }
            return graphbase;
        }

        /// <summary>
        /// 表示範囲に対してのカットダウンや表示、非表示を選択する
        /// </summary>
        private void SelectGraphSeries()
        {
            // The display span picks the coarseness level. The checks run from the finest level,
            // CutDown1, through CutDown2 and CutDown3, and CutDown4 is used when none of them
            // pass. The first check also takes the point count of series 0.
            TimeSpan span = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate - _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;

            //全区間データから表示する
            if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData1LimitMinute(span, tChartGraph.Series[0].Count))
            {
                // CutDown1 only switches visibility and redraws nothing, because its series
                // already hold the full data.
                _VisibleCutDownType = CutDownType.CutDown1;
                this.GraphSeriesVisible(CutDownType.CutDown1, true);
                this.GraphSeriesVisible(CutDownType.CutDown2, false);
                this.GraphSeriesVisible(CutDownType.CutDown3, false);
                this.GraphSeriesVisible(CutDownType.CutDown4, false);
            }

            //カットもとデータから作成したカットダウンデータ２Obj(オクターブ区間データ)
            else if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData2LimitMinute(span))
            {
                // CutDown2 series are rebuilt for the current range before being shown. Leq also
                // passes the time-level kind, because its processor draws per display kind.
                _VisibleCutDownType = CutDownType.CutDown2;
                //オクターブでもリアルタイムでも描画渡し項目が同じならばコールする
                switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
                {
                    case StoreMeasurementMode.Lp:
                        //オクターブ時刻データ作成メソッドを流用した時刻データを作成
                        this.SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project,
                                                _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                                                _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate,
                                                _GraphIndex,
                                                CutDownType.CutDown2);
                        break;
                    case StoreMeasurementMode.Leq:
                        this.SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project,
                                                            _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                                                            _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate,
                                                            _GraphIndex,
                                                            CutDownType.CutDown2,
                                                            _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
                        break;
                }

                this.GraphSeriesVisible(CutDownType.CutDown1, false);
                this.GraphSeriesVisible(CutDownType.CutDown2, true);
                this.GraphSeriesVisible(CutDownType.CutDown3, false);
                this.GraphSeriesVisible(CutDownType.CutDown4, false);
            }

            //カットもとデータから作成したカットダウンデータ３Obj(オクターブ区間データ)
            else if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData3LimitMinute(span))
            {
                // CutDown3 follows the same redraw-then-show order with its own level.
                _VisibleCutDownType = CutDownType.CutDown3;
                //オクターブでもリアルタイムでも描画渡し項目が同じならばコールする
                switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
                {
                    case StoreMeasurementMode.Lp:
                        //オクターブ時刻データ作成メソッドを流用した時刻データを作成
                        this.SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project,
                                                _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                                                _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate,
                                                _GraphIndex,
                                                CutDownType.CutDown3);
                        break;
                    case StoreMeasurementMode.Leq:
                        this.SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project,
                                                            _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                                                            _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate,
                                                            _GraphIndex,
                                                            CutDownType.CutDown3,
                                                            _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
                        break;
                }

                this.GraphSeriesVisible(CutDownType.CutDown1, false);
                this.GraphSeriesVisible(CutDownType.CutDown2, false);
                this.GraphSeriesVisible(CutDownType.CutDown3, true);
                this.GraphSeriesVisible(CutDownType.CutDown4, false);
            }
            //カットもとデータから作成したカットダウンデータ４Obj(オクターブ区間データ)
            else
            {
                // CutDown4 is the fallback for spans that passed no earlier check, and it is drawn
                // the same way.
                _VisibleCutDownType = CutDownType.CutDown4;
                //リアルタイムとオクターブで渡し方が違うため別で記述
                switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
                {
                    case StoreMeasurementMode.Lp:
                        //オクターブ時刻データ作成メソッドを流用した時刻データを作成
                        this.SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project,
                                                _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                                                _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate,
                                                _GraphIndex,
                                                CutDownType.CutDown4);
                        break;
                    case StoreMeasurementMode.Leq:
                        this.SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project,
                                                            _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
                                                            _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate,
                                                            _GraphIndex,
                                                            CutDownType.CutDown4,
                                                            _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
                        break;
                }

                this.GraphSeriesVisible(CutDownType.CutDown1, false);
                this.GraphSeriesVisible(CutDownType.CutDown2, false);
                this.GraphSeriesVisible(CutDownType.CutDown3, false);
                this.GraphSeriesVisible(CutDownType.CutDown4, true);
            }
        }

        /// <summary>
        /// 特定のシリーズの表示、非表示切り替え
        /// </summary>
        /// <param name="type">カットダウンタイプ</param>
        /// <param name="value">表示、非表示</param>
        private void GraphSeriesVisible(CutDownType type, bool value)
        {
            // Each cut-down type owns a block of 942 consecutive chart series, and the block's
            // base index is the type's integer value times 942.
            int start;
            int count = 0;
 
            //一覧に描画対象グラフが表示されている数だけをカウント
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                // Only rows that would be drawn are counted. Blank rows and the RT1/RT2 heading
                // rows added by the display list are skipped, so these text checks must stay in
                // line with the heading strings used in `CursorCopy`.
                if ("" != listViewDisp.Items[i].Text &&
                    listViewDisp.Items[i].Text != "RT1 oct." && listViewDisp.Items[i].Text != "RT1 1/3 oct." &&
                    listViewDisp.Items[i].Text != "RT2 oct." && listViewDisp.Items[i].Text != "RT2 1/3 oct.")
                {
                    count++;
                }
            }

            //カットダウン種類分ループ
            for (start = (int)type * 942; start < (int)type * 942 + 942; start++)
            {
                // The position inside the block lines up with the display list order and with
                // `Analysis.CalcItem`. For example, for a type whose integer value is 1, series
                // 942 to 1883 map to positions 0 to 941.
                int index = start % 942;
                //一覧に描画対象グラフが表示されている数だけを表示する
                if (index >= count)
                {
                    // Series past the counted rows are hidden even when `value` is true. With a
                    // count of 3, positions 0 to 2 follow `value` and their `CalcItem` flag, and
                    // positions 3 to 941 stay hidden.
                    tChartGraph.Series[start].Visible = false;
                    continue;
                }
                else
                {
                    //区間計設定項目を表示にする
                    tChartGraph.Series[start].Visible = value && _AS60Project[_GraphIndex].Analysis.CalcItem[start % 942];
                }
            }
        }

        /// <summary>
        /// 範囲選択のShapeのどっちにカーソル入れてるのかチェックする
        /// </summary>
        /// <param name="shape">確認するShape</param>
        /// <param name="e">マウスイベント</param>
        /// <returns></returns>
        private GraphSelectType CheckSelectType(Steema.TeeChart.Styles.Shape shape, MouseEventArgs e)
        {
            // Each edge of the shape gets a 5-pixel grab zone inside the shape, measured in screen
            // X from the pixel positions of its minimum and maximum values.
            int rangeStart = tChartGraph.Chart[0].CalcXPosValue(shape.MinXValue()) + 5;
            int rangeEnd = tChartGraph.Chart[0].CalcXPosValue(shape.MaxXValue()) - 5;

            // The right edge is tested first, so when the shape is narrower than 10 px and the
            // zones overlap, the right edge wins. For a shape from pixel 100 to 200, X 195–200
            // gives Right, X 100–105 gives Left, and anything else gives `Ohter`.
            if (e.X >= rangeEnd
                && e.X <= tChartGraph.Chart[0].CalcXPosValue(shape.MaxXValue()))//右側に入れていたら右側を選択。
            {
                return GraphSelectType.Right;
            }
            else if (e.X <= rangeStart
                && e.X >= tChartGraph.Chart[0].CalcXPosValue(shape.MinXValue()))//左側に入れていたら左側を選択。
            {
                return GraphSelectType.Left;
            }
            else
            {
                // Any point in the middle of the shape or outside it gives `Ohter`, so only the
                // edge zones count as grabbing an edge.
                return GraphSelectType.Ohter;
            }
        }
        #endregion
        #endregion
    }
}
