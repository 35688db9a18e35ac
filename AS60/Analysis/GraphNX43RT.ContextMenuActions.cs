/*
 * Handles the NX-43RT graph's context-menu actions. The marker, invalid-area and time-average
 * handlers each apply their action to this graph first. Then, if a handler is attached to
 * OnGraphSyncProc, they raise it with this graph's index, the matching SyncProcType, the project's
 * Sync setting and true. SelectTimeZoom puts the dragged range in order, checks it against the
 * minimum span, applies it and reports it to the overview. CalcCopy turns the stored time-average
 * results into tab-separated lines and puts them on the clipboard. OutputValue asks for a target
 * file, exports the selected range and remembers the chosen folder in the shared configuration.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Analysis.Properties;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// NX-43RT のグラフ描画イベントを処理するクラスです。
    /// </summary>
    public partial class GraphNX43RT : GraphBase
    {
        #region 再生位置の指定：有効無効
        /// <summary>
        /// 有効データを指定します。
        /// </summary>
        private void SelectTimeEnable()
        {
            // The change is applied to this graph with false before the sync event is raised, so
            // this graph is updated even when nothing is subscribed.
            InvalidAreaControl(false);
            // The null check skips the broadcast when no handler is attached. The event carries
            // this graph's index and its Sync setting along with InvalidAreaOff.
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc(_GraphIndex, SyncProcType.InvalidAreaOff, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        /// <summary>
        /// 無効データを指定します。
        /// </summary>
        private void SelectTimeInvalid()
        {
            // Mirrors SelectTimeEnable with true and InvalidAreaOn; the order is the same, local
            // change first and then the broadcast.
            InvalidAreaControl(true);
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc(_GraphIndex, SyncProcType.InvalidAreaOn, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }
        #endregion

        #region データの指定
        /// <summary>
        /// 編集対象データチェック処理
        /// </summary>
        private void SelectTimeZoom()
        {
            //開始時刻、終了時刻入れ替え
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                // Swaps the ends so that start is never after end. For example, a selection
                // dragged right to left from 10:05 to 10:00 becomes 10:00 to 10:05, which gives a
                // positive span of 300 seconds.
                DateTime d = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = d;
            }
            // The span is compared in seconds against the project's MinimumRange. With a
            // MinimumRange of 10 and a span of 4.5 s, the message is shown and nothing further
            // runs.
            if ((_SelectRangeEnd - _SelectRangeStart).TotalSeconds < _AS60Project[_GraphIndex].MinimumRange)
            {
                //表示選択範囲が最小範囲未満です。
                MessageBox.Show(Resources.GraphOwner_RangeErrMsg, CommonResource.ErrorTitle);
                // On rejection the fields keep the swapped order, but the graph, the cursor and
                // the overview are not updated.
                return;
            }
            
            //表示の選択範囲の変更
            SelectRangeChanged();
            //範囲指定の開始終了時刻取得
            SetRangeDateTime(_SelectRangeStart, _SelectRangeEnd);
            //カーソルを非表示
            ClearCursor();
            //選択範囲に応じてコントロールの時刻の描画位置を変更
            SetCtrlSelectRange();
            //概要部へ通知
            if (OnOverviewSelectRangeChanged != null)
            {
                // The overview is told the project's stored ReviewSelectStartDate and
                // ReviewSelectEndDate, not the local _SelectRange fields, so this call is kept
                // after the range-setting steps above.
                OnOverviewSelectRangeChanged(_GraphIndex, _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate, _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }
        #endregion

        #region ユーザマーカの指定
        /// <summary>
        /// ユーザマーカの追加
        /// </summary>
        private void SelectTimeCreateUserMarker()
        {
            // Adds the marker on this graph first, then broadcasts MarkerOn so that synced graphs
            // can do the same.
            UserMarkerControl(true);
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc(_GraphIndex, SyncProcType.MarkerOn, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        /// <summary>
        /// ユーザマーカの削除
        /// </summary>
        private void SelectTimeDeleteUserMarker()
        {
            // Removes the marker on this graph first, then broadcasts MarkerOff.
            UserMarkerControl(false);
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc(_GraphIndex, SyncProcType.MarkerOff, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }
        #endregion

        #region 時間平均(タイトル部 計算)
        /// <summary>
        /// 時間平均(タイトル部 計算)
        /// </summary>
        private void SelectTimeCalc()
        {
            // Runs the time-average calculation for this graph, then broadcasts SyncProcType.Calc
            // so that synced graphs recalculate.
            Calc();
            if (OnGraphSyncProc != null)
            {
                OnGraphSyncProc(_GraphIndex, SyncProcType.Calc, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }
        #endregion

        #region 計算結果コピー
        /// <summary>
        /// 計算結果コピー
        /// </summary>
        private void CalcCopy()
        {
            // Each output line is a label, a tab and a value, so the text pastes as two columns.
            // If _CalcAlready is false the method returns before building anything, and the
            // clipboard is left unchanged.
            string s = "";
            List<string> lstString = new List<string>();

            // 計算結果が有るかチェック
            if (!_CalcAlready) return;
            // グラフ名
            lstString.Add(StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex));

            // 計算開始時刻
            s = Resources.GraphOwner_CalcStartDate + '\t' + StringAdapter.DateToString(_AnalysisiStatisticsData.SelectStartDate);
            // The start and end times are written as separate date and time rows; the time rows
            // use the HHMMSSFFF format, which keeps the milliseconds.
            lstString.Add(s);
            // 計算開始時間
            s = Resources.GraphOwner_CalcStartTime + '\t' + StringAdapter.LongTimeToStringHHMMSSFFF(_AnalysisiStatisticsData.SelectStartDate);
            lstString.Add(s);
            // 計算終了時刻
            s = Resources.GraphOwner_CalcEndDate + '\t' + StringAdapter.DateToString(_AnalysisiStatisticsData.SelectEndDate);
            lstString.Add(s);
            // 計算終了時間
            s = Resources.GraphOwner_CalcEndTime + '\t' + StringAdapter.LongTimeToStringHHMMSSFFF(_AnalysisiStatisticsData.SelectEndDate);
            lstString.Add(s);
            // 改行
            lstString.Add("");

            // The data kind is worked out again for every result row. It comes from the project's
            // octave calculation kind and the row's own Octave value, and it sets the row label.
            DataKind iDataKind;
            // main値計算結果
            if (0 < _SortItemListCalc.MainList.Count)
            {
                // Each Main result gives one row. The label is built from the data kind, the
                // octave and _CalcLN, and the value is formatted by the graph processor that
                // SelectGraphProc returns.
                for (int i = 0; i < _SortItemListCalc.MainList.Count; i++)
                {
                    iDataKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.MainList[i].Octave);

                    s = StringAdapterDataKind.DataKindToOutputStr(iDataKind, _SortItemListCalc.MainList[i].Octave, _CalcLN)+ '\t' + SelectGraphProc().CursorValueToString(_SortItemListCalc.MainList[i].Value);
                    lstString.Add(s);
                }
            }

            // Sub1値計算結果
            if (0 < _SortItemListCalc.Sub1List.Count)
            {
                // Sub1 results follow the same label and value pattern as Main; an empty list adds
                // no rows.
                for (int i = 0; i < _SortItemListCalc.Sub1List.Count; i++)
                {
                    iDataKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Sub1List[i].Octave);

                    s = StringAdapterDataKind.DataKindToOutputStr(iDataKind, _SortItemListCalc.Sub1List[i].Octave, _CalcLN) + '\t' + SelectGraphProc().CursorValueToString(_SortItemListCalc.Sub1List[i].Value);
                    lstString.Add(s);
                }
            }

            // Sub2値計算結果
            if (0 < _SortItemListCalc.Sub2List.Count)
            {
                // Sub2 results are handled the same way; an empty list adds no rows.
                for (int i = 0; i < _SortItemListCalc.Sub2List.Count; i++)
                {
                    iDataKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Sub2List[i].Octave);

                    s = StringAdapterDataKind.DataKindToOutputStr(iDataKind, _SortItemListCalc.Sub2List[i].Octave, _CalcLN) + '\t' + SelectGraphProc().CursorValueToString(_SortItemListCalc.Sub2List[i].Value);
                    lstString.Add(s);
                }
            }

            // Sub3値計算結果
            if (0 < _SortItemListCalc.Sub3List.Count)
            {
                // Sub3 results are handled the same way; an empty list adds no rows.
                for (int i = 0; i < _SortItemListCalc.Sub3List.Count; i++)
                {
                    iDataKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Sub3List[i].Octave);

                    s = StringAdapterDataKind.DataKindToOutputStr(iDataKind, _SortItemListCalc.Sub3List[i].Octave, _CalcLN) + '\t' + SelectGraphProc().CursorValueToString(_SortItemListCalc.Sub3List[i].Value);
                    lstString.Add(s);
                }
            }

            // POA値計算結果
            if (0 < _SortItemListCalc.PoaList.Count)
            {
                // POA results are handled the same way; an empty list adds no rows.
                for (int i = 0; i < _SortItemListCalc.PoaList.Count; i++)
                {
                    iDataKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.PoaList[i].Octave);

                    s = StringAdapterDataKind.DataKindToOutputStr(iDataKind, _SortItemListCalc.PoaList[i].Octave, _CalcLN) + '\t' + SelectGraphProc().CursorValueToString(_SortItemListCalc.PoaList[i].Value);
                    lstString.Add(s);
                }
            }

            // RT1オクターブ
            if (0 < _SortItemListCalc.Rt1List.Count)
            {
                for (int i = 0; i < _SortItemListCalc.Rt1List.Count; i++)
                {
                    // A heading row is added only before the first RT1 item. The analysis-mode
                    // string must match exactly. Any other mode keeps the default "RT1 oct.", and
                    // "Octave + 1/3 Octave" also gives "RT1 oct.".
                    if (i == 0)
                    {
                        string strTPS = "RT1 oct.";
                        if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            strTPS = "RT1 oct.";
                        }
                        else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            strTPS = "RT1 1/3 oct.";
                        }
                        else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            strTPS = "RT1 oct.";
                        }
                        s = strTPS;
                        lstString.Add(s);
                    }

                    iDataKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Rt1List[i].Octave);

                    s = StringAdapterDataKind.DataKindToOutputStr(iDataKind, _SortItemListCalc.Rt1List[i].Octave, _CalcLN) + '\t' + SelectGraphProc().CursorValueToString(_SortItemListCalc.Rt1List[i].Value);
                    lstString.Add(s);
                }
            }

            // RT2オクターブ
            if (0 < _SortItemListCalc.Rt2List.Count)
            {
                for (int i = 0; i < _SortItemListCalc.Rt2List.Count; i++)
                {
                    // The RT2 heading follows the same rule, but here "Octave + 1/3 Octave" gives
                    // "RT2 1/3 oct.", as "1/3 Octave" does.
                    if (i == 0)
                    {
                        string strTPS = "RT2 oct.";
                        if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            strTPS = "RT2 oct.";
                        }
                        else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            strTPS = "RT2 1/3 oct.";
                        }
                        else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
                        {
                            strTPS = "RT2 1/3 oct.";
                        }
                        s = strTPS;
                        lstString.Add(s);
                    }

                    iDataKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Rt2List[i].Octave);

                    s = StringAdapterDataKind.DataKindToOutputStr(iDataKind, _SortItemListCalc.Rt2List[i].Octave, _CalcLN) + '\t' + SelectGraphProc().CursorValueToString(_SortItemListCalc.Rt2List[i].Value);
                    lstString.Add(s);
                }
            }

            //無効値
            s = Resources.GraphOwner_Invalid + '\t';
            // The invalid-data flag is read only from the first statistics entry and is written as
            // ON or OFF.
            if (_AnalysisiStatisticsData[0].InvalidData)
            {
                s += Resources.GraphOwner_ON;
            }
            else
            {
                s += Resources.GraphOwner_OFF;
            }
            lstString.Add(s);
            // calc_over値
            if (_AS60Project[_GraphIndex].Data.InformationData.AttributeMainChannel == "On")
            {
                // Over and under rows for Main are written only when AttributeMainChannel equals
                // "On" exactly; the two rows are prefixed "Main ".
                s = "Main ";
                s = s + Resources.GraphOwner_CalcOver + '\t';
                if (_AnalysisiStatisticsData[0].OverSoundCalcData(SoundChannelRT.Main))
                {
                    s += Resources.GraphOwner_ON;
                }
                else
                {
                    s += Resources.GraphOwner_OFF;
                }
                lstString.Add(s);
                // Under値
                s = "Main ";
                s = s + Resources.GraphOwner_CalcUnder + '\t';
                if (_AnalysisiStatisticsData[0].UnderSoundCalcData(SoundChannelRT.Main))
                {
                    s += Resources.GraphOwner_ON;
                }
                else
                {
                    s += Resources.GraphOwner_OFF;
                }
                lstString.Add(s);
            }
            // calc_over値
            if (_AS60Project[_GraphIndex].Data.InformationData.AttributeSubChannel1 == "On")
            {
                // Sub1 gets the same pair of over and under rows, and only when
                // AttributeSubChannel1 equals "On".
                s = "Sub1 ";
                s = s + Resources.GraphOwner_CalcOver + '\t';
                if (_AnalysisiStatisticsData[0].OverSoundCalcData(SoundChannelRT.Sub1))
                {
                    s += Resources.GraphOwner_ON;
                }
                else
                {
                    s += Resources.GraphOwner_OFF;
                }
                lstString.Add(s);
                // Under値
                s = "Sub1 ";
                s = s + Resources.GraphOwner_CalcUnder + '\t';
                if (_AnalysisiStatisticsData[0].UnderSoundCalcData(SoundChannelRT.Sub1))
                {
                    s += Resources.GraphOwner_ON;
                }
                else
                {
                    s += Resources.GraphOwner_OFF;
                }
                lstString.Add(s);
            }

            if (_AS60Project[_GraphIndex].Data.InformationData.AttributeSubChannel2 == "On")
            {
                // Sub2 gets the same pair of rows, and only when AttributeSubChannel2 equals "On".
                s = "Sub2 ";
                s = s + Resources.GraphOwner_CalcOver + '\t';
                if (_AnalysisiStatisticsData[0].OverSoundCalcData(SoundChannelRT.Sub2))
                {
                    s += Resources.GraphOwner_ON;
                }
                else
                {
                    s += Resources.GraphOwner_OFF;
                }
                lstString.Add(s);
                // Under値
                s = "Sub2 ";
                s = s + Resources.GraphOwner_CalcUnder + '\t';
                if (_AnalysisiStatisticsData[0].UnderSoundCalcData(SoundChannelRT.Sub2))
                {
                    s += Resources.GraphOwner_ON;
                }
                else
                {
                    s += Resources.GraphOwner_OFF;
                }
                lstString.Add(s);
            }

            if (_AS60Project[_GraphIndex].Data.InformationData.AttributeSubChannel3 == "On")
            {
                // Sub3 gets the same pair of rows, and only when AttributeSubChannel3 equals "On".
                s = "Sub3 ";
                s = s + Resources.GraphOwner_CalcOver + '\t';
                if (_AnalysisiStatisticsData[0].OverSoundCalcData(SoundChannelRT.Sub3))
                {
                    s += Resources.GraphOwner_ON;
                }
                else
                {
                    s += Resources.GraphOwner_OFF;
                }
                lstString.Add(s);
                // Under値
                s = "Sub3 ";
                s = s + Resources.GraphOwner_CalcUnder + '\t';
                if (_AnalysisiStatisticsData[0].UnderSoundCalcData(SoundChannelRT.Sub3))
                {
                    s += Resources.GraphOwner_ON;
                }
                else
                {
                    s += Resources.GraphOwner_OFF;
                }
                lstString.Add(s);
            }

            // The Band over row is written with no channel-attribute check, and Band has no under
            // row.
            s = "Band ";
            s = s + Resources.GraphOwner_CalcOver + '\t';
            if (_AnalysisiStatisticsData[0].OverSoundCalcData(SoundChannelRT.Band))
            {
                s += Resources.GraphOwner_ON;
            }
            else
            {
                s += Resources.GraphOwner_OFF;
            }
            lstString.Add(s);

            //時間平均出力
            s = "";
            StringBuilder builder = new StringBuilder();
            // Rows are joined with CRLF between them and none after the last. For example, three
            // rows give "a\r\nb\r\nc".
            for (int i = 0; i < lstString.Count; i++)
            {
                if (i != 0) builder.Append("\r\n");
                builder.Append(lstString[i]);
            }

            s = builder.ToString();

            // The joined text replaces whatever is on the clipboard as plain text.
            Clipboard.SetText(s);
        }
        #endregion

        #region データの出力
        /// <summary>
        /// データの出力を行います。
        /// </summary>
        private void OutputValue()
        {
            // The dialog opens in the folder last saved to AnalysisConfig.OutputContext.
            saveFileDialog.InitialDirectory = AS60Config.Instance().AnalysisConfig.OutputContext;

            //CSV or TSV
            if (AS60Config.Instance().CommonConfig.BreakWord == BreakWord.Csv)
            {
                // The filter and default extension follow the common BreakWord setting: CSV gives
                // ".csv", and otherwise TSV with ".tsv".
                saveFileDialog.Filter = Resources.GraphOwner_TextoutCsv;
                saveFileDialog.DefaultExt = ".csv";
            }
            else
            {
                saveFileDialog.Filter = Resources.GraphOwner_TextoutTsv;
                saveFileDialog.DefaultExt = ".tsv";
            }

            // A file name left from an earlier export is given the current extension. For example,
            // "result.csv" becomes "result.tsv" when the setting is TSV.
            // GetFileNameWithoutExtension also removes the folder part, so only the bare name is
            // kept.
            if (!string.IsNullOrEmpty(saveFileDialog.FileName))
            {
                string s = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                saveFileDialog.FileName = s + '.' + saveFileDialog.DefaultExt.TrimStart('.');
            }

            //出力先のファイル名を選択
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                // Cancelling returns before the progress dialog is shown, so no export runs and
                // the configuration is not saved.
                return;
            }

            // The output folder is stored only after SelectionDataFromFile returns without an
            // exception, so a failed export leaves the remembered folder as it was.
            try
            {
                //処理中のダイアログ表示
                _ProgressDialogFormOutPutStart();
                //選択範囲のデータ出力
                _AS60Project.SelectionDataFromFile(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, saveFileDialog.FileName, _CursorLN);

                // テキスト出力が成功した場合
                AS60Config.Instance().AnalysisConfig.OutputContext = System.IO.Path.GetDirectoryName(saveFileDialog.FileName);
                // Writes the whole configuration to XML so that the new output folder is kept for
                // later sessions.
                AS60Config.Instance().SaveToXML();
            }
            catch (StoreDataException excep)
            {
                // A StoreDataException with SaveError shows the save-error message and clears the
                // file name. A StoreDataException with any other StoreError leaves this catch
                // without a message.
                if (excep.StoreException == StoreError.SaveError)
                {
                    MessageBox.Show(CommonResource.SaveFileError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Clearing FileName means the next dialog opens without a suggested name, and
                    // the extension rewrite above is skipped.
                    saveFileDialog.FileName = "";
                    return;
                }
            }
            catch
            {
                // Any other exception shows the same save-error message and also clears the file
                // name.
                MessageBox.Show(CommonResource.SaveFileError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                saveFileDialog.FileName = "";
                return;
            }
            finally
            {
                // The finally block closes the progress dialog after success, after either catch
                // and after the early returns inside them.
                _ProgressDialogFormOutPutEnd();
            }
        }
        #endregion

        #region 周波数補正:短縮名取得
        /// <summary>
        /// 周波数補正:短縮名取得
        /// </summary>
        /// <param name="fullName">周波数荷重フルネーム</param>
        /// <returns>周波数荷重短縮名</returns>
        private string FreqWeightShortName(string fullName)
        {
            // The three Z variants collapse to "Z"; any other name, such as "A", is returned
            // unchanged. A null string matches no case and falls to default, so null comes back as
            // null.
            switch (fullName)
            {
                case "Z(HPF)":
                case "Z(LPF100Hz)":
                case "Z(LPF500Hz)":
                    return "Z";
                default:
                    return fullName;
            }
        }
        #endregion



    }
}
