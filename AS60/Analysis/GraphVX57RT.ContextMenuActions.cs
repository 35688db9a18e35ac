/*
 * Handles the context-menu actions and display refresh for a graph of vibration-level series. It
 * draws the selection and calculation bands, normalises picker time ranges, and picks the data
 * level (CutDown1–4) to show. It then reveals only that level's block of 75 series. Menu actions
 * (invalid area, markers, calculation) run on this graph and are then passed to linked graphs
 * through OnGraphSyncProc; zoom reports its new range through OnOverviewSelectRangeChanged. Other
 * actions copy results to the clipboard, export the selected range to a CSV or TSV file, and draw
 * a cursor bar chart plus a 1/3-octave line chart for the value at _CursorPos. State is shared
 * through _SelectRangeStart/_SelectRangeEnd, _VisibleCutDownType and _AnalysisiStatisticsData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Drameza.ELVERIX.AS60.DataProcess;
using DataKind = Drameza.ELVERIX.AS60.DataKind;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// グラフ
    /// </summary>
    public partial class GraphVX57RT : GraphBase
    {
        #region 時刻マーカー
        /// <summary>
        /// 時刻マーカーを解除します
        /// </summary>
        /// <param name="cursor">カーソルオブジェクト</param>
        private void ClearSelectShape(CursorTool cursor)
        {
            // The selection band is a Shape series whose two points are opposite corners, with Y
            // fixed at -1000 and 1000. Both points here use the cursor's X value, so the band
            // collapses to zero width at the cursor. Both stored range fields are then set to the
            // project's ReviewSelectStartDate.
            Shape shapeSelect = (Shape)tChartGraph.Chart.Series[AnalysisConstVX57RT.GraphSelectRange];
            shapeSelect.Clear();
            shapeSelect.Add(cursor.XValue, -1000);
            shapeSelect.Add(cursor.XValue, 1000);
            _SelectRangeStart = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            _SelectRangeEnd = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
        }
        /// <summary>
        /// 選択範囲を表示する
        /// </summary>
        private void DrawSelectRange()
        {
            // Redraws the band from the stored _SelectRangeStart to _SelectRangeEnd with the same
            // ±1000 corner heights as ClearSelectShape. It then calls SetCtrlSelectRange so the
            // controls match the band just drawn.
            Shape shapeSelect = (Shape)tChartGraph.Chart.Series[AnalysisConstVX57RT.GraphSelectRange];
            shapeSelect.Clear();
            shapeSelect.Add(_SelectRangeStart, -1000);
            shapeSelect.Add(_SelectRangeEnd, 1000);

            SetCtrlSelectRange();
        }
        /// <summary>
        /// 演算範囲を表示する
        /// </summary>
        private void DrawCalcRange()
        {
            // The calculation band uses the separate GraphCalcRange series and takes its X extent
            // from the statistics data's SelectStartDate/SelectEndDate, not from the selection
            // fields, so it can differ from the selection band.
            Shape shapeCalc = (Shape)tChartGraph.Chart.Series[AnalysisConstVX57RT.GraphCalcRange];
            shapeCalc.Clear();
            shapeCalc.Add(_AnalysisiStatisticsData.SelectStartDate, -1000);
            shapeCalc.Add(_AnalysisiStatisticsData.SelectEndDate, 1000);
        }
        #endregion

        #region コントローラ操作
        /// <summary>
        /// 表示範囲のDateTimePickerのイベントを処理します
        /// </summary>
        /// <param name="start">表示範囲の開始時刻のコントローラ</param>
        /// <param name="end">表示範囲の終了時刻のコントローラ</param>
        private void dateTimePickerRangeChange(DateTimePicker start, DateTimePicker end)
        {
            // コントローラーから取得
            DateTime startDate = start.Value;
            // Works on local copies of the picker values: DateTimeRangeCheck corrects them by
            // reference and SetRangeDateTime receives the corrected pair. The pickers themselves
            // are not written back here.
            DateTime endDate = end.Value;
            // エラーチェック
            this.DateTimeRangeCheck(ref startDate, ref endDate);
            // グラフサマリに設定
            this.SetRangeDateTime(startDate, endDate);
        }

        /// <summary>
        /// DateTimeコントローラーの値のチェック
        /// </summary>
        /// <param name="start">指定開始時刻</param>
        /// <param name="end">指定終了時刻</param>
        private void DateTimeRangeCheck(ref DateTime start, ref DateTime end)
        {
            // スタート > エンド
            if (start > end)
            {
                // スタートとエンドを取り替える
                DateTime dTime = start;
                // Order matters: the swap makes start ≤ end before clamping, and the width check
                // runs last. Example with review 09:00–18:00 and MinimumRange 10: start 10:00:20,
                // end 10:00:05 → swapped to 10:00:05/10:00:20; width 15 s passes. With start
                // 10:00:00 and end 10:00:04, the width is 4 s, so end becomes 10:00:10. The width
                // rule always moves end, never start.
                start = end;
                end = dTime;
            }

            // 測定開始時刻 > スタート
            if (start < _AS60Project[_GraphIndex].Analysis.ReviewStartDate)
            {
                // スタートを測定開始時刻に補正
                start = _AS60Project[_GraphIndex].Analysis.ReviewStartDate;
            }
            // エンド > 測定終了時刻
            if (end > _AS60Project[_GraphIndex].Analysis.ReviewEndDate)
            {
                // エンドを測定終了時刻に補正
                end = _AS60Project[_GraphIndex].Analysis.ReviewEndDate;
            }

            // 最小表示範囲以下チェック
            if ((end - start).TotalSeconds < _AS60Project[_GraphIndex].MinimumRange)
            {
                // 最小表示範囲に補正
                end = start.AddSeconds(_AS60Project[_GraphIndex].MinimumRange);
            }
        }
        #endregion
        
        #region 解析データ表示
        /// <summary>
        /// グラフの表示処理を行うクラスを選択し取得する
        /// </summary>
        /// <returns>グラフ処理クラス</returns>
        private GraphProc SelectGraphProc()
        {
            // Returns a new drawing helper for each call, chosen by the measurement mode: Lp gives
            // GraphProcVX57RTAuto1 and Leq gives GraphProcVX55RTAuto2. Any other mode leaves the
            // result null.
            GraphProc procClass = null;
            
            // データ取り込みモード
            switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
            {
                case StoreMeasurementMode.Lp:
                    procClass = new GraphProcVX57RTAuto1();
                    break;
                case StoreMeasurementMode.Leq:
                    procClass = new GraphProcVX55RTAuto2();
                    break;
            }

            // Callers such as CalcCopy and SelectGraphSeries use the result straight away without
            // a null check.
            return procClass;
        }
        /// <summary>
        /// グラフのシリーズを生成する
        /// </summary>
        private void SelectGraphSeries()
        {
            // 区間開始時刻
            DateTime startDate = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            // 区間終了時刻
            DateTime endDate = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
            // 区間時間
            TimeSpan timeSpan = endDate - startDate;
            // X分割数
            int recCount = 0;
            // recCount is the point count of series 0, 1 or 2, taken from the first channel of X,
            // Y, Z that the data marks valid. If none is valid it stays 0.
            // CheckCutData1LimitMinute weighs it together with the interval length.
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.X))
            {
                recCount = this.tChartGraph.Series[0].Count;
            }
            else if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.Y))
            {
                recCount = this.tChartGraph.Series[1].Count;
            }
            else if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z))
            {
                recCount = this.tChartGraph.Series[2].Count;
            }
            // 区間の表示データを作成
            if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData1LimitMinute(timeSpan,recCount))
            {
                // 1分データで表示
                _VisibleCutDownType = CutDownType.CutDown1;
            }
            else
            {
                // The coarser levels are tried in order, 2 then 3. The first check that accepts
                // the interval length wins, and CutDown4 is the fallback when none does.
                if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData2LimitMinute(timeSpan))
                {
                    _VisibleCutDownType = CutDownType.CutDown2;
                }
                else
                {
                    if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData3LimitMinute(timeSpan))
                    {
                        _VisibleCutDownType = CutDownType.CutDown3;
                    }
                    else
                    {
                        // 間引きデータで表示
                        _VisibleCutDownType = CutDownType.CutDown4;
                    }
                }
                // DrawCutDown refills the chosen level's series only on the coarser paths. When
                // CutDown1 is chosen nothing is redrawn here and only the visibility pass below
                // runs.
                switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
                {
                    case StoreMeasurementMode.Lp:
                        // Lp data is drawn without a time-level kind.
                        this.SelectGraphProc().DrawCutDown(this.tChartGraph, this._AS60Project, startDate, endDate, _GraphIndex, _VisibleCutDownType);
                        break;
                    case StoreMeasurementMode.Leq:
                        // Leq data also passes the project's TimeLevelKind to the helper.
                        this.SelectGraphProc().DrawCutDown(this.tChartGraph, this._AS60Project, startDate, endDate, _GraphIndex, _VisibleCutDownType, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
                        break;
                }
            }

            // グラフのシリーズの表示/非表示
            this.GraphSeriesVisibleAll();
        }
        /// <summary>
        /// グラフのシリーズの表示非表示を制御
        /// </summary>
        /// <param name="type">切り取りタイプ</param>
        /// <param name="value">表示/非表示</param>
        private void GraphSeriesVisible(CutDownType type, bool value)
        {
            // Series are laid out in blocks of 75 per CutDownType: a block starts at (int)type *
            // 75 and holds one series per entry of VX55RTLvDispList. For example, if (int)type is
            // 1, the block is series 75–149.
            for (int i = (int)type * 75; i < (int)type * 75 + 75; i++)
            {
                // The whole block is hidden first, so a false value leaves every series of that
                // level hidden. A true value then re-shows only the wanted series.
                this.tChartGraph.Series[i].Visible = false;
            }

            // 非表示
            if (value == false) return;

            // 表示
            int Index = 0;
            DataAdditionKind dak;
            VibrationChannel ch;
            bool IsDisp = false;
            // Each list item's Tag is the CalcItemsBase for one octave/band. Its Octave value
            // decides both the channel and the position within the block.
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                CalcItemsBase calcItem = (CalcItemsBase)listViewDisp.Items[i].Tag;
                dak = calcItem.Octave;
                // Items whose channel is not valid in the data are skipped entirely and keep their
                // previous Disp value.
                ch = Common.dak2VCh(dak);
                // 対象のシリーズとチャンネルが一致する？
                if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch))
                {
                    // Disp is reset for each valid-channel item. It ends true only if the item is
                    // checked or IsDispBand selects it for that channel and band.
                    calcItem.Disp = false;
                    IsDisp = false;
                    if (IsDispBand(ch, dak))
                    {
                        IsDisp = true;
                    }
                    if (listViewDisp.Items[i].Checked || IsDisp == true)
                    {
                        // Index取得
                        for (int c = 0; c < CommonConst.VX55RTLvDispList.Length; c++)
                        {
                            // Finds the octave's position in VX55RTLvDispList, which is the offset
                            // inside the 75-series block. Example: position 3 in CutDown1's block
                            // shows series (int)CutDown1 * 75 + 3.
                            if (CommonConst.VX55RTLvDispList[c] == calcItem.Octave)
                            {
                                Index = c;
                                break;
                            }
                        }
                        this.tChartGraph.Series[(int)type * 75 + Index].Visible = true;
                        calcItem.Disp = true;
                    }
                }
            }
        }
        /// <summary>
        /// グラフのシリーズの表示非表示を制御
        /// </summary>
        private void GraphSeriesVisibleAll()
        {
            // Exactly one of the four calls passes true, the one matching _VisibleCutDownType. The
            // other three levels end fully hidden, so SelectGraphSeries must set
            // _VisibleCutDownType before calling this.
            this.GraphSeriesVisible(CutDownType.CutDown1, this._VisibleCutDownType == CutDownType.CutDown1);
            this.GraphSeriesVisible(CutDownType.CutDown2, this._VisibleCutDownType == CutDownType.CutDown2);
            this.GraphSeriesVisible(CutDownType.CutDown3, this._VisibleCutDownType == CutDownType.CutDown3);
            this.GraphSeriesVisible(CutDownType.CutDown4, this._VisibleCutDownType == CutDownType.CutDown4);
        }
        #endregion

        #region コンテキストメニュー処理
        #region 選択縦線処理
        /// <summary>
        /// 選択縦線の位置チェック
        /// </summary>
        /// <param name="shape">縦線</param>
        /// <param name="e">マウスイベント</param>
        /// <returns>位置</returns>
        private GraphSelectType CheckSelectType(Shape shape, MouseEventArgs e)
        {
            // 左
            int pos_s = (int)tChartGraph.Chart[0].CalcXPosValue(shape.MinXValue()) + 5;
            // 右
            int pos_e = (int)tChartGraph.Chart[0].CalcXPosValue(shape.MaxXValue()) - 5;

            // 選択範囲の右
            if ( e.X >= pos_e && e.X <= tChartGraph.Chart[0].CalcXPosValue(shape.MaxXValue()) )
            {
                // The grab zone is the 5 pixels inside each edge of the band. Example: if the
                // right edge maps to pixel 400, any X from 395 to 400 counts as Right. The right
                // edge is tested first, so when the band is under 10 pixels wide and the zones
                // overlap, Right wins.
                return GraphSelectType.Right;
            }
            // 選択範囲の左
            if ( e.X <= pos_s && e.X >= tChartGraph.Chart[0].CalcXPosValue(shape.MinXValue()) )
            {
                // Example: a left edge at pixel 100 gives a Left zone of X from 100 to 105. Clicks
                // outside the band never match either zone.
                return GraphSelectType.Left;
            }
            // Any position outside both zones, including inside the band's middle, returns Ohter.
            return GraphSelectType.Ohter;
        }
        #endregion

        #region 無効エリア処理
        /// <summary>
        /// 選択時刻の無効エリアを解除する
        /// </summary>
        private void SelectTimeEnable()
        {
            // 無効エリアを消去する
            this.InvalidAreaControl(false);

            // 共有グラフの処理
            if (OnGraphSyncProc != null)
            {
                // The local change is made first, then the same action is sent to linked graphs
                // with this graph's index, the InvalidAreaOff type and the project's Sync setting.
                // Nothing is sent when no handler is attached.
                OnGraphSyncProc(_GraphIndex, SyncProcType.InvalidAreaOff, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        /// <summary>
        /// 選択時刻を無効エリアにする
        /// </summary>
        private void SelectTimeInvalid()
        {
            // 選択時刻を無効エリアにする
            this.InvalidAreaControl(true);

            // 共有グラフの処理
            if (OnGraphSyncProc != null)
            {
                // Mirrors SelectTimeEnable with InvalidAreaOn after InvalidAreaControl(true) marks
                // the selected time as invalid.
                OnGraphSyncProc(_GraphIndex, SyncProcType.InvalidAreaOn, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }
        #endregion

        #region 選択範囲処理
        /// <summary>
        /// 選択時刻をズーム表示する
        /// </summary>
        private void SelectTimeZoom()
        {
            // 逆転防止
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                // The drag may have ended left of where it began, so the fields are put in order
                // in place. This keeps the swapped order for all later uses.
                DateTime temp = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = temp;
            }

            // 測定最短時間と比較
            TimeSpan timeSpan = _SelectRangeEnd - _SelectRangeStart;
            // Example: with MinimumRange 10, a selection of 7 s shows the range error message and
            // returns, leaving the shown range, cursor and controls as they were.
            if (timeSpan.TotalSeconds < _AS60Project[_GraphIndex].MinimumRange)
            {
                // エラー
                MessageBox.Show(global::Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_RangeErrMsg, CommonResource.ErrorTitle);
                // An accepted zoom runs in this order: SelectRangeChanged, then SetRangeDateTime
                // with the ordered pair, then ClearCursor and SetCtrlSelectRange. The event
                // afterwards reports the project's ReviewSelectStartDate/EndDate rather than the
                // local fields.
                return;
            }

            // 選択範囲変更
            SelectRangeChanged();

            // コントローラに設定
            this.SetRangeDateTime(_SelectRangeStart, _SelectRangeEnd);

            // カーソル位置を解除
            ClearCursor();
            // 選択移動範囲設定
            SetCtrlSelectRange();

            // 共有グラフの処理
            if (OnOverviewSelectRangeChanged != null)
            {
                // グラフ表示範囲    
                OnOverviewSelectRangeChanged(_GraphIndex, _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate, _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
            }
        }
        #endregion

        #region マーカ関係処理
        /// <summary>
        /// 選択時刻にマーカを作成する
        /// </summary>
        private void SelectTimeCreateUserMarker()
        {
            // ユーザマーカー表示を行う
            UserMarkerControl(true);

            // 共有グラフの処理
            if (OnGraphSyncProc != null)
            {
                // As with the invalid-area actions, the marker is created locally first and then
                // MarkerOn is sent to linked graphs when a handler exists.
                OnGraphSyncProc(_GraphIndex, SyncProcType.MarkerOn, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        /// <summary>
        /// 選択時刻のマーカを削除する
        /// </summary>
        private void SelectTimeDeleteUserMarker()
        {
            UserMarkerControl(false);

            // 共有グラフの処理
            if (OnGraphSyncProc != null)
            {
                // Removal runs UserMarkerControl(false) locally first, then sends MarkerOff to
                // linked graphs when a handler exists.
                OnGraphSyncProc(_GraphIndex, SyncProcType.MarkerOff, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }
        #endregion

        #region 指定時刻での計算を行う
        /// <summary>
        /// 設定時刻の演算を行う
        /// </summary>
        private void SelectTimeCalc()
        {
            // 統計処理
            Calc();

            // 共有グラフの処理
            if (OnGraphSyncProc != null)
            {
                // Calc runs on this graph before the Calc sync request goes to the others, so this
                // graph's results are ready before linked graphs are asked to compute.
                OnGraphSyncProc(_GraphIndex, SyncProcType.Calc, _AS60Project[_GraphIndex].Analysis.Sync, true);
            }
        }

        /// <summary>
        /// 計算結果をクリップボードにコピー
        /// </summary>
        private void CalcCopy()
        {
            // 値取得できているか
            if (_CalcAlready == false)
            {
                // 値取得していないので何もしない
                return;
            }

            // The text is built as a list of lines, each a tab-separated label and value. The
            // order is: graph name, start date and time, end date and time, a blank line, the
            // FirstList values, the 1/3-octave kind, the frequency band, the Oct3List values, the
            // invalid flag, and the over/under flags per channel.
            string Str;
            List<String> strList = new List<String>();

            // グラフ名をタイトルにする
            strList.Add(StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex));

            // 開始時刻日付 "開始日付"
            Str = global::Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcStartDate 
                + '\t'
                + StringAdapter.DateToString(_AnalysisiStatisticsData.SelectStartDate ) ;
            // Dates and times come from the statistics data's SelectStartDate/SelectEndDate, so
            // the copied period is the one the calculation used, not the current selection.
            strList.Add(Str);

            // 開始時刻時間 "開始時刻"
            Str = global::Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcStartTime
                + '\t'
                + StringAdapter.LongTimeToStringHHMMSSFFF(_AnalysisiStatisticsData.SelectStartDate );
            strList.Add(Str);

            // 終了時刻日付 "終了日付"
            Str = global::Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcEndDate
                + '\t'
                + StringAdapter.DateToString(_AnalysisiStatisticsData.SelectEndDate );
            strList.Add(Str);

            // 終了時刻時間 "終了時刻"
            Str = global::Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcEndTime
                + '\t'
                + StringAdapter.LongTimeToStringHHMMSSFFF(_AnalysisiStatisticsData.SelectEndDate );
            strList.Add(Str);

            // 追加項目
            strList.Add("");

            // 先頭リストの追加 
            foreach (AS60ConversionItems item in this._SortItemListCalc.FirstList)
            {
                // Values are formatted by the helper for the current measurement mode, and labels
                // come from VibrationToStr with _CalcLN. A new helper is created for each line.
                Str = StringAdapter.VibrationToStr(item.Index, item.Octave, _CalcLN) 
                    + '\t' 
                    + this.SelectGraphProc().CalcValueToString(item.Value );
                strList.Add(Str);
            }

            // 追加項目
            strList.Add("1/3 oct.\t" + StringAdapter.DataDisplayKindString(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, this._CalcLN));

            // 表示周波数帯域
            strList.Add(global::Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FreqBandTitle + '\t' + _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency );

            // 3オクターブリストの追加
            foreach (AS60ConversionItems item in this._SortItemListCalc.Oct3List)
            {
                Str = StringAdapter.VibrationToStr(item.Index, item.Octave, _CalcLN) 
                + '\t' 
                + this.SelectGraphProc().CalcValueToString(item.Value);
                strList.Add(Str);
            }
            
            // 無効データ
            Str = global::Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_Invalid + '\t';
            // Only element 0 of the statistics data supplies the invalid flag and, in
            // AddOverUnderCopy, the over and under flags.
            if (_AnalysisiStatisticsData[0].InvalidData == true)
            {
                Str += global::Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_ON;
            }
            else
            {
                Str += global::Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_OFF;
            }
            strList.Add(Str);

            // 上下限値データ
            AddOverUnderCopy(strList, "X ", VibrationChannel.X);
            // Over/under lines appear only for channels that IsValidCh accepts, so one to three
            // channel pairs may be missing from the copied text.
            AddOverUnderCopy(strList, "Y ", VibrationChannel.Y);
            AddOverUnderCopy(strList, "Z ", VibrationChannel.Z);

            // クリップボードに書き込む
            Str = "";
            StringBuilder sb = new StringBuilder();
            // Lines are joined with CRLF and no trailing separator. Because the list always holds
            // several lines, the joined text is never empty, which Clipboard.SetText would reject.
            for (int i = 0; i < strList.Count; i++)
            {
                if (i != 0)
                {
                    sb.Append("\r\n");
                }
                sb.Append(strList[i]);
            }
            Str = sb.ToString();

            // Replaces whatever text the clipboard held. Like every Windows Forms clipboard call,
            // it must run on an STA thread.
            Clipboard.SetText(Str);
        }
        /// <summary>
        /// 上下限値を文字列に追加する
        /// </summary>
        /// <param name="StringList">追加対象の文字列</param>
        /// <param name="prefix">プレフィックス文字</param>
        /// <param name="ch">チャンネル</param>
        private void AddOverUnderCopy(List<String> StringList, string prefix, VibrationChannel ch)
        {
            // 対象データのCHがこのグラフで判定するCHのなかに存在する？
            if (IsValidCh(_GraphIndex, ch, _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh))
            {
                // Writes two lines for the channel, each as prefix + label + tab + ON/OFF. For
                // example, channel X gives "X " followed by the over label, a tab and the flag,
                // and then the same for under.
                string Str = prefix + global::Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcOver + '\t';
                if (_AnalysisiStatisticsData[0].OverVibrationCalcData(ch))
                {
                    Str += global::Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_ON;
                }
                else
                {
                    Str += global::Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_OFF;
                }
                StringList.Add(Str);

                // The under flag is built the same way as the over flag, from element 0 of the
                // statistics data.
                Str = prefix + global::Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_CalcUnder + '\t';
                if (_AnalysisiStatisticsData[0].UnderVibrationCalcData(ch))
                {
                    Str += global::Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_ON;
                }
                else
                {
                    Str += global::Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_OFF;
                }
                StringList.Add(Str);
            }
        }

        /// <summary>
        /// データをファイルに出力する
        /// </summary>
        private void OutputValue()
        {
            // データを保存するファイル名
            // 前回保存したフォルダを基準にする
            saveFileDialog.InitialDirectory = AS60Config.Instance().AnalysisConfig.OutputContext;

            // ファイルフィルター
            if (AS60Config.Instance().CommonConfig.BreakWord == BreakWord.Csv)
            {
                // CSV
                saveFileDialog.Filter = global::Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_TextoutCsv;
                // The filter and default extension follow the shared BreakWord setting, so the
                // export format is fixed by configuration and not chosen in the dialog.
                saveFileDialog.DefaultExt = ".csv";
            }
            else
            {
                // TSV
                saveFileDialog.Filter = global::Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOwner_TextoutTsv;
                saveFileDialog.DefaultExt = ".tsv";
            }
            // 拡張子の変更
            if ( String.IsNullOrEmpty(saveFileDialog.FileName) == false)
            {
                // Strips both the folder and the old extension from the previous name and re-adds
                // the current default. The folder then comes from InitialDirectory, so the name
                // keeps up with a CSV/TSV setting change.
                string file = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                saveFileDialog.FileName = file + '.' + saveFileDialog.DefaultExt;
            }

            // OKが押されないと何も出来ない
            if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                // Cancelling writes nothing and leaves the configuration as it was.
                return;
            }

            // Progress start sits inside the try, so the finally block hides the progress dialog
            // whether the export succeeds, fails or the start call itself throws.
            try
            {
                // プログレスバー表示
                this._ProgressDialogFormOutPutStart();

                // 選択範囲のデータをファイルに出力
                _AS60Project.SelectionDataFromFile(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, saveFileDialog.FileName, _CursorLN);

                // 出力先の格納
                AS60Config.Instance().AnalysisConfig.OutputContext
                    = Path.GetDirectoryName(saveFileDialog.FileName);

                // インスタンスの保存
                AS60Config.Instance().SaveToXML();
            }
            catch (StoreDataException err)
            {
                // Only a StoreDataException with SaveError shows the message and clears the file
                // name. Other StoreError values end the export with no message.
                if (err.StoreException == StoreError.SaveError)
                {
                    MessageBox.Show(CommonResource.SaveFileError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    saveFileDialog.FileName = "";
                }
            }
            catch
            {
                // 一般的な例外処理
                MessageBox.Show(CommonResource.SaveFileError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Any other exception gets the same save-error message. The file name is cleared
                // so the next export starts without the failed name.
                saveFileDialog.FileName = "";
            }
            finally
            {
                // プログレスバー非表示
                this._ProgressDialogFormOutPutEnd();
            }
        }

        #endregion
        #region カーソルグラフ
        /// <summary>
        /// オクターブカーソルグラフの描画
        /// </summary>
        private void DrawOctaveGraphCursor()
        {
            // カーソルグラフの描画
            DrawGraphCursor();

            // クリア 
            tChartCursorOct.Chart.Series.Clear();

            // 自動スケール処理中断
            this.tChartCursorOct.Chart.Axes.Left.Automatic = false;
            // All four axes are switched to manual so the scale from SetOctaveGraphScale and the X
            // range set below are not replaced by automatic scaling.
            this.tChartCursorOct.Chart.Axes.Bottom.Automatic = false;
            this.tChartCursorOct.Chart.Axes.Right.Automatic = false;
            this.tChartCursorOct.Chart.Axes.Top.Automatic = false;

            // スケール設定
            this.SetOctaveGraphScale(this.tChartCursorOct, this._CursorScale);

            // 表示範囲設定
            this.tChartCursorOct.Chart.Axes.Bottom.Minimum = 0;

            // 周波数帯域が80Hzの場合
            int maxCount = CommonConst.Oct3_VX55RTList80Hz_X.Length;
            // The X range follows the configured band: by default the length of the 80 Hz list, or
            // the full list length when VX55RTBandRange is Range160Hz. Points go at X = 0 ..
            // maxCount - 1.
            if (AS60Config.Instance().AnalysisConfig.VX55RTBandRange
                == VX55RTBandRange.Range160Hz )
            {
                maxCount = CommonConst.Oct3_VX55RTList_X.Length;
            }

            this.tChartCursorOct.Chart.Axes.Bottom.Maximum = maxCount - 1;

            // X軸Label
            tChartCursorOct.Axes.Bottom.Labels.Items.Clear();
            AxisLabelItem XLabel;
            // X軸ラベル
            Dictionary<int, string> dicLabel = AnalysisConstVX55RT.GetOctaveLabel();

            // Each key of GetOctaveLabel is an X position and each value is its label text, so
            // labels line up with the point indices added in AddLineSeries.
            foreach (KeyValuePair<int, string> item in dicLabel)
            {
                XLabel = tChartCursorOct.Axes.Bottom.Labels.Items.Add(item.Key, item.Value);
                XLabel.Font.Name = "Courier New";
                XLabel.Font.Size = 8;
                XLabel.Font.SizeFloat = 8;
            }

            // A FastLine is added first with a fully transparent colour, so it draws nothing
            // visible. Because it holds index 0, each Line created later is found at Series.Count
            // - 1.
            FastLine LineSeries = new FastLine(tChartCursorOct.Chart);
            //線を消す
            LineSeries.Color = Color.FromArgb(0, Color.Red);
            LineSeries.DefaultNullValue = float.MinValue;

            ((Series)LineSeries).Active = true;
            ((Series)LineSeries).Title = "";

            try
            {
                // CursorLocation looks up the data at _CursorPos for the visible data level. A
                // null result exits through the finally block, which restores AutoRepaint.
                AS60ConversionItem Info = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);

                if (Info == null) return;
                // Lp data always uses DataKind.Lv. Leq data maps OctaveCursorKind through
                // dictDataDispKind, and a key missing there throws into the empty catch below,
                // leaving the chart without lines.
                DataKind dk = DataKind.Lv;
                if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    dk = CommonConst.dictDataDispKind[_AS60Project[_GraphIndex].Analysis.OctaveCursorKind];
                }
                // Loops over channel numbers 0, 1 and 2 for X, Y and Z; the default case sends any
                // other value to Z as well.
                int channelCount = 3;
                Color VibLvColor;
                string VibLvTitle;
                VibrationChannel validChenel = VibrationChannel.Non;
                DataAdditionKind[] validDataAddList = null;
                // Repainting is held off while series are built and turned back on in the finally
                // block, so the chart repaints once at the end.
                tChartCursorOct.Chart.AutoRepaint = false;

                // 線データを追加
                for (int ch = 0; ch < channelCount; ch++)
                {
                    switch (ch)
                    {
                        case 0:
                            // The colour and legend title follow the data's Band_Frequency, using
                            // the Lva variant only when it equals "Lva" exactly. The band list
                            // stays per-channel either way.
                            if (_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency == "Lva")
                            {
                                VibLvColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaX;
                                VibLvTitle = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Lv.X_Lva);
                            }
                            else
                            {
                                VibLvColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
                                VibLvTitle = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Lv.X_Lv);
                            }
                            validChenel = VibrationChannel.X;
                            validDataAddList = CommonConst.Oct3_VX55RTList_X;
                            break;
                        case 1:
                            if (_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency == "Lva")
                            {
                                VibLvColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaY;
                                VibLvTitle = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Lv.Y_Lva);
                            }
                            else
                            {
                                VibLvColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvY;
                                VibLvTitle = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Lv.Y_Lv);
                            }
                            validChenel = VibrationChannel.Y;
                            validDataAddList = CommonConst.Oct3_VX55RTList_Y;
                            break;
                        case 2:
                        default:
                            if (_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency == "Lva")
                            {
                                VibLvColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaZ;
                                VibLvTitle = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Lv.Z_Lva);
                            }
                            else
                            {
                                VibLvColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvZ;
                                VibLvTitle = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Lv.Z_Lv);
                            }
                            validChenel = VibrationChannel.Z;
                            validDataAddList = CommonConst.Oct3_VX55RTList_Z;
                            break;
                    }
                    // 処理するCHか確認
                    if (IsValidCh(this.GraphIndex, validChenel, _AS60Project[_GraphIndex].Analysis.OctaveCursorCh))
                    {
                        // A Line is created only when IsValidCh accepts the channel for
                        // OctaveCursorCh. AddLineSeries then also requires the channel to be valid
                        // in the data and present in the mask, so a created Line can stay empty.
                        Line OctaveLine;
                        OctaveLine = new Line(tChartCursorOct.Chart);
                        OctaveLine.DefaultNullValue = float.MinValue;
                        ((Steema.TeeChart.Styles.BaseLine)OctaveLine).LinePen.Width = 1;
                        OctaveLine.Color = VibLvColor;
                        OctaveLine.Title = VibLvTitle;

                        // Series.Count - 1 is the Line just created, because each new series is
                        // appended after the transparent FastLine and earlier Lines.
                        int SeriesIdx = this.tChartCursorOct.Series.Count - 1;

                        Line LineSeries1 = (Line)(this.tChartCursorOct.Series[SeriesIdx]);
                        // クリアする
                        LineSeries1.Clear();
                        // Ordering is switched off while points are added and restored to
                        // Ascending with a sort in the loop after all channels are done.
                        LineSeries1.XValues.Order = ValueListOrder.None;
                        LineSeries1.Pointer.Visible = true;
                        // The channel's index picks the pointer style from octGraphStypes, so each
                        // of X, Y and Z keeps its own marker shape.
                        int SeriesNo = AS60ConversionInformation.VibrationChannelToIndex(validChenel);
                        LineSeries1.Pointer.Style = CommonConst.octGraphStypes[SeriesNo];

                        // 線グラフのセット
                        AddLineSeries(tChartCursorOct, validChenel, _AS60Project[_GraphIndex].Analysis.OctaveCursorCh,
                            validDataAddList, SeriesIdx, LineSeries1, Info, dk, maxCount);
                    }
                }
                // ソートと表示終了
                for (int i = 0; i < this.tChartCursorOct.Series.Count; i++)
                {
                    // Every series, including the transparent FastLine, is re-sorted by X once all
                    // lines have been filled.
                    Series LinePoint = this.tChartCursorOct.Series[i];
                    LinePoint.XValues.Order = ValueListOrder.Ascending;
                    LinePoint.XValues.Sort();
                }
            }
            // データが存在しない場合は表示なし
            catch
            {
            }
            finally
            {
                // Runs on every exit, including the null-data return and errors swallowed by the
                // empty catch.
                tChartCursorOct.Chart.AutoRepaint = true;
            }
        }

        /// <summary>
        /// 線データの追加
        /// </summary>
        /// <param name="chart">チャート</param>
        /// <param name="ch">チャンネル情報</param>
        /// <param name="dispCh">解析データ表示チャンネル情報</param>
        /// <param name="dakList">データ付加情報のリスト</param>
        /// <param name="SeriesIdx">チャート系列のインデックス</param>
        /// <param name="LineSeries">線データ系列</param>
        /// <param name="CursorInfo">系列追加</param>
        /// <param name="dk">データ種類</param>
        /// <param name="maxCount">表示件数</param>	
        private void AddLineSeries(Steema.TeeChart.TChart chart, VibrationChannel ch, VibrationChannel dispCh,
            DataAdditionKind[] dakList, int SeriesIdx, Line LineSeries, AS60ConversionItem CursorInfo, DataKind dk, int maxCount)
        {
            // チャンネルが有効かつ表示する場合
            if ((_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch))
                && ((dispCh & ch) == ch))
            {
                // 表示対象のシリーズを指定
                LineSeries = (Line)(chart.Series[SeriesIdx]);

                // 線データを追加する
                for (int i = 0; i < maxCount; i++)
                {
                    // Point i takes X = i and the value for dakList[i] of data kind dk. Example:
                    // with maxCount 3 the points are (0, dakList[0]), (1, dakList[1]) and (2,
                    // dakList[2]). dakList must hold at least maxCount entries.
                    LineSeries.Add(i, CursorInfo.GetCalcItems(dk, dakList[i]));
                }
            }
        }

        /// <summary>
        /// カーソルグラフの描画
        /// </summary>
        private void DrawGraphCursor()
        {
            // クリア 
            tChartCursor.Chart.Series.Clear();
            // 自動スケール処理中断
            this.tChartCursor.Chart.Axes.Left.Automatic = false;
            this.tChartCursor.Chart.Axes.Bottom.Automatic = false;
            this.tChartCursor.Chart.Axes.Right.Automatic = false;
            this.tChartCursor.Chart.Axes.Top.Automatic = false;

            // スケール設定
            this.SetOctaveGraphScale(this.tChartCursor, this._CursorScale);

            // 表示範囲設定
            this.tChartCursor.Chart.Axes.Bottom.Minimum = -1;
            // The X range -1..7 leaves room for the bar positions from LvLvaListIndex. The labels
            // at 1 ("Lva") and 5 ("Lv") mark the two groups.
            this.tChartCursor.Chart.Axes.Bottom.Maximum = 7;

            //X軸Label 
            tChartCursor.Axes.Bottom.Labels.Items.Clear() ;
            AxisLabelItem XLabel ;

            XLabel = tChartCursor.Axes.Bottom.Labels.Items.Add(1, "Lva");
            XLabel.Font.Name = "Courier New" ;
            XLabel.Font.Size = 8;
            XLabel.Font.SizeFloat = 8;
            XLabel = tChartCursor.Axes.Bottom.Labels.Items.Add(5, "Lv");
            XLabel.Font.Name = "Courier New";
            XLabel.Font.Size = 8;
            XLabel.Font.SizeFloat = 8;
            try 
            {
                 // IndexからPosの設定
                AS60ConversionItem Info = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
                if (Info == null) return;

                // The bar series is created only after the cursor data exists. When CursorLocation
                // returns null, the chart keeps its axes and labels but no series.
                BarSize BarSeries = new BarSize(tChartCursor.Chart);
                BarSeries.DefaultNullValue = float.MinValue;

                BarSeries.BarWidthPercent = 80;
                BarSeries.Marks.Visible = false;
                // Origin at Double.MinValue makes every bar start from the bottom of the axis
                // range. MultiBar None places bars only at their own X positions.
                BarSeries.Origin = Double.MinValue;
                BarSeries.MultiBar = MultiBars.None;

                Color VibLvColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
                VibrationChannel validCh = VibrationChannel.Non;

                // Each LvLvaListIndex entry maps a Lv/Lva channel kind to its bar's X position.
                // The switch sets that bar's colour and channel, and keys outside the six cases
                // keep the previous entry's colour and channel.
                foreach ( KeyValuePair<DataAdditionKind, int> item in AnalysisConstVX55RT.LvLvaListIndex )
                {
                    switch (item.Key )
                    {
                        case DataAdditionKind.Lvx:
                            VibLvColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
                            validCh = VibrationChannel.X;
                            break;
                        case DataAdditionKind.Lvy:
                            VibLvColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvY;
                            validCh = VibrationChannel.Y;
                            break;
                        case DataAdditionKind.Lvz:
                            VibLvColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvZ;
                            validCh = VibrationChannel.Z;
                            break;
                        case DataAdditionKind.Lvax:
                            VibLvColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaX;
                            validCh = VibrationChannel.X;
                            break;
                        case DataAdditionKind.Lvay:
                            VibLvColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaY;
                            validCh = VibrationChannel.Y;
                            break;
                        case DataAdditionKind.Lvaz:
                            VibLvColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaZ;
                            validCh = VibrationChannel.Z;
                            break;
                    }
                    DataKind dk = DataKind.Lv;
                    if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        dk = CommonConst.dictDataDispKind[_AS60Project[_GraphIndex].Analysis.OctaveCursorKind];
                    }

                    // A bar is added only when its channel is valid in the data and its flag is
                    // set in OctaveCursorCh. Example: a mask of X only leaves just the Lvx and
                    // Lvax bars.
                    if ((_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(validCh))
                        && ((_AS60Project[_GraphIndex].Analysis.OctaveCursorCh & validCh) == validCh))
                    {
                        BarSeries.Add(item.Value, Info.GetCalcItems( dk, item.Key) , VibLvColor);
                    }
                } 

                // Sets the size value of each added bar to 1.
                for (int i = 0;i < BarSeries.Count;i ++ )
                {
                    BarSeries.SizeValues[i] = 1;
                }
                // 追加グラフの設定
                if (tChartCursor.Tools.Count > 0)
                {
                    // The first tool is cast to CursorTool and attached to series 0, the bar
                    // series, so this assumes the chart's first tool is a cursor.
                    CursorTool ct = (CursorTool)tChartCursor.Tools[0];
                    ct.Series = tChartCursor.Series[0];
                    // _CursorControl is true only while SetGraphCursor runs.
                    _CursorControl = true;
                    SetGraphCursor();
                    _CursorControl = false;
                }
            }
            // データなし
            catch
            {
            }
        }
        #endregion
        #endregion
    }
}
