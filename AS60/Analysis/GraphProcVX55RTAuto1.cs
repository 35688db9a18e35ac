/*
 * Draws VX55RT vibration data on a TeeChart chart and fills the display-item ListView. Waveforms
 * are FastLine series and time ranges are Gantt bars on the right axis. InitGraph must run first,
 * because every other method finds its series by position. The lines from InitGraphValue come
 * first (DrawGraph and DrawCutDown expect 300 of them, 75 per cut-down block), followed by the
 * Gantt series that VX55RTChartIndex numbers from 300. DrawGraph fills lines from CutDown1 data
 * and DrawCutDown fills one block for a time window. The marker and area methods each clear and
 * refill their own Gantt series from the project's information data, and ResetGanttSize rescales
 * the right axis when the chart height changes.
 */
using System;
using Steema.TeeChart.Styles;
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// グラフ表示処理クラス（VX55RT 自動切換え1）
    /// </summary>
    public class GraphProcVX55RTAuto1 : GraphProc
    {
        /// <summary>
        /// Series of the chart by position, in the order InitGraph creates them after the 300 level
        /// lines: under and over bars per axis, the four measurement markers and the pause marker,
        /// the user markers, the invalid areas and the sound bars.
        /// </summary>
        private enum VX55RTChartIndex
        {
            /// <summary>
            /// Numbering starts at 300 because InitGraph adds these Gantt series right after the
            /// waveform lines, which are expected to fill positions 0 to 299.
            /// </summary>
            UnderXMarker = 300,
            UnderYMarker,
            UnderZMarker,
            OverXMarker,
            OverYMarker,
            OverZMarker,
            /// <summary>
            /// Names are offset from the data they hold: Marker5 to Marker2 receive Marker4List
            /// down to Marker1List, and Marker1 receives the pause ranges.
            /// </summary>
            Marker5,
            Marker4,
            Marker3,
            Marker2,
            Marker1,
            UserMarker,
            /// <summary>
            /// Despite the name, DrawInvalidArea fills this series from InvalidList only.
            /// </summary>
            InvalidPausedSoundMarker,
            Sound,
        }

        #region ==================== Method ====================

        /// <summary>
        /// グラフ表示用TChartオブジェクトの初期化
        /// </summary>
        /// <param name="chart">グラフ表示用TChartオブジェクト</param>
        /// <param name="project">変換プロジェクト情報</param>
        /// <param name="graphIndex">グラフ番号</param>
        public override void InitGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Clearing first makes new series start again at position 0, which all index-based
            // lookups in this class rely on.
            chart.Series.Clear();
            chart.Tools.Clear();

            //// 自動調整解除
            chart.Axes.Left.Automatic = false;
            chart.Axes.Bottom.Automatic = false;
            chart.Axes.Right.Automatic = false;
            chart.Axes.Top.Automatic = false;

            //// 位置調整設定
            chart.Axes.Right.Minimum = 0;
            chart.Axes.Right.Maximum = 100;

            // 基底値設定（マーカ,波形,値表示）
            InitGraphValue(chart, project, graphIndex);

            Steema.TeeChart.Styles.Gantt gantt;

            //// グラフ追加
            //// アンダーレンジ マーカー
            gantt = new Steema.TeeChart.Styles.Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            gantt = new Steema.TeeChart.Styles.Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            gantt = new Steema.TeeChart.Styles.Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            //// オーバーレンジ マーカー
            gantt = new Steema.TeeChart.Styles.Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            gantt = new Steema.TeeChart.Styles.Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            gantt = new Steema.TeeChart.Styles.Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            ////測定マーカー
            // 測定マーカ④
            gantt = new Steema.TeeChart.Styles.Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;
            // 測定マーカ③
            gantt = new Steema.TeeChart.Styles.Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;
            // 測定マーカ②
            gantt = new Steema.TeeChart.Styles.Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;
            // 測定マーカ①
            gantt = new Steema.TeeChart.Styles.Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            // 一時停止データ区間 マーカー
            gantt = new Steema.TeeChart.Styles.Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            //ユーザマーカー
            gantt = new Steema.TeeChart.Styles.Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            // 無効区間 マーカー
            gantt = new Steema.TeeChart.Styles.Gantt(chart.Chart);
            // Its bar height depends on the chart size and is recomputed by ResetGanttSize after a
            // resize.
            gantt.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            // サウンド マーカー
            gantt = new Steema.TeeChart.Styles.Gantt(chart.Chart);
            // Position 313, the sound bar, is taller than the others and is plotted by
            // DrawSoundMarker at 106.5, beyond the default axis maximum of 100.
            gantt.Pointer.VertSize = 12;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            // Series 314 comes after all Gantt series and is plotted on the left axis; its colour
            // has alpha 0, so the line itself is transparent.
            Steema.TeeChart.Styles.FastLine line_2 = new Steema.TeeChart.Styles.FastLine(chart.Chart);
            line_2.Color = System.Drawing.Color.FromArgb(0, System.Drawing.Color.Red);
            line_2.VertAxis = VerticalAxis.Left;
            line_2.Active = true;
            line_2.XValues.DateTime = true;

            // Series 315 draws 3 by 3 circle pointers with LineHeight 0.
            Steema.TeeChart.Styles.Line lnv = new Steema.TeeChart.Styles.Line(chart.Chart);
            lnv.LineHeight = 0;              
            lnv.Pointer.VertSize = 3;           
            lnv.Pointer.HorizSize = 3;          
            lnv.Pointer.Style = PointerStyles.Circle; 
            lnv.Pointer.VertSize = 3;           
            lnv.Pointer.Visible = true; 

            // ステータスバー　外枠
            Steema.TeeChart.Styles.Shape shape = new Steema.TeeChart.Styles.Shape(chart.Chart);
            shape.Style = Steema.TeeChart.Styles.ShapeStyles.Rectangle;
            shape.Color = Color.FromArgb(90, Color.Yellow);
            shape.VertAxis = VerticalAxis.Right;
            // X軸最小値追加
            shape.Add(double.MinValue, -1000);
            shape.Add(double.MinValue, 1000);
        }

        /// <summary>
        /// Rescales the right axis with the chart height. With val = height / default size, the
        /// maximum is 97 + 3 * val and the axis spans max * val units, so each unit keeps about the
        /// same pixel size and fixed-value bars keep their distance from the top. For val 1 the
        /// range is 0 to 100; for val 0.5 it is 49.25 to 98.5.
        /// </summary>
        public override void ResetGanttSize(TChart chart)
        {
            double val;

            val = chart.Height / (double)AnalysisConst.ChartDefaultSize;
            chart.Axes.Right.Maximum = 97 + (3 * val);
            chart.Axes.Right.Minimum = chart.Axes.Right.Maximum - (chart.Axes.Right.Maximum * val);

            // Only the invalid-area bar has a height that depends on the chart size; all other
            // Gantt heights stay as set in InitGraph.
            Steema.TeeChart.Styles.Gantt g1 = (Gantt)chart[(int)VX55RTChartIndex.InvalidPausedSoundMarker];
            g1.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);

            // Refresh redraws everything with the new axis range and bar height.
            chart.Refresh();
        }

        /// <summary>
        /// 基底値情報テーブル(データ表示列)
        /// (波形名称、線色の初期化)
        /// </summary>
        protected override void InitGraphValue(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            
            int channelIndex = 0;

            //// ＲＧ分類
            VX55RTGradationData grData = AS60Config.Instance().AnalysisConfig.VX55RTGradationList[0];

            // Four blocks are created, matching the (int)cIndex * 75 addressing in DrawCutDown;
            // with 75 gradation entries the lines fill positions 0 to 299.
            for (channelIndex = 0; channelIndex < 4; channelIndex++)
            {
                for (int c = 0; c < grData.Count; c++)
                {
                    FastLine newLine = new FastLine(chart.Chart);
                    // float.MinValue is the value this class writes for unmeasured points, and it
                    // is also set here as the line's default null value.
                    newLine.DefaultNullValue = float.MinValue;
                    newLine.LinePen.Width = 1;
                    newLine.XValues.DateTime = true;
                    newLine.Color = grData[c].Color;
                }
            }
        }

        /// <summary>
        /// 波形描画処理
        /// </summary>
        /// <param name="chart">グラフを表示するTChartオブジェクト</param>
        /// <param name="project">変換プロジェクト情報</param>
        /// <param name="graphIndex">グラフ番号</param>
        /// <param name="kind">表示条件</param>
        public override void DrawGraph(TChart chart, AS60ConversionProject project, int graphIndex, DataDisplayKind kind)
        {
            FastLine[] lineList = new FastLine[300];

            // The base drawing runs before any line is touched.
            base.DrawGraph(chart, project, graphIndex);

            #region ==================== データの取得 ====================
            //// 全ラインの初期化・バッファリング開始
            for (int i = 0; i < 300; i++)
            {
                //波形
                lineList[i] = (FastLine)chart[i];
                // For speed, each line is buffered, emptied, left unsorted and kept from
                // repainting while points are added. The cast throws if any of series 0 to 299 is
                // not a FastLine.
                lineList[i].BeginUpdate();
                lineList[i].Clear();
                lineList[i].XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;
                lineList[i].AutoRepaint = false;
            }
            #endregion
            // The finally block restores repainting and sorting even if filling throws, so no line
            // is left with AutoRepaint off.
            try
            {
                #region ==================== Lvx ====================
                // Each call fills the line at that kind's position in VX55RTLvDispList; the
                // channel argument is the one that must be valid for the kind to be drawn.
                AddLineDataCutDown1(lineList, project, graphIndex, VibrationChannel.X, DataAdditionKind.Lvx);
                #endregion

                #region ==================== Lvy ====================

                AddLineDataCutDown1(lineList, project, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvy);
                #endregion

                #region ==================== Lvz ====================
                AddLineDataCutDown1(lineList, project, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvz);
                #endregion

                #region ==================== Lvax ====================

                AddLineDataCutDown1(lineList, project, graphIndex, VibrationChannel.X, DataAdditionKind.Lvax);
                #endregion

                #region ==================== Lvay ====================
                AddLineDataCutDown1(lineList, project, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvay);
                #endregion

                #region ==================== Lvaz ====================
                AddLineDataCutDown1(lineList, project, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz);

                #endregion

                #region==================== Bandのデータ ====================

                // Band kinds follow the six Lv kinds, taken in the dictionary's enumeration order,
                // each paired with its channel.
                Dictionary<DataAdditionKind, VibrationChannel> dicBandCh = AnalysisConstVX55RT.GetBandCh();
                foreach (KeyValuePair<DataAdditionKind, VibrationChannel> p in dicBandCh)
                {
                    AddLineDataCutDown1(lineList, project, graphIndex, p.Value, p.Key);
                }

                #endregion
            }
            #region==================== 全ラインのバッファリング終了 ====================
            finally
            {
                for (int i = 0; i < 300; i++)
                {
                    // Points were added unsorted, so one ascending sort per line at the end puts X
                    // values in time order.
                    lineList[i].EndUpdate();
                    lineList[i].AutoRepaint = true;
                    lineList[i].XValues.Order = ValueListOrder.Ascending;
                    lineList[i].XValues.Sort();
                }
            }
            #endregion
        }



        /// <summary>
        /// Copies the CutDown1 values of one kind into the line at that kind's position in
        /// VX55RTLvDispList, adding at most one (EventDateTime, value) point per record. Nothing is
        /// added when the channel is not valid for this measurement.
        /// </summary>
        private void AddLineDataCutDown1(FastLine[] LineList, AS60ConversionProject project, int graphIndex, VibrationChannel ch, DataAdditionKind dak)
        {
            # region ==================== データの取得 ====================
            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                int index = 0;
                for (int i = 0; i < CommonConst.VX55RTLvDispList.Length; i++)
                {
                    if (CommonConst.VX55RTLvDispList[i] == dak)
                    {
                        index = i;
                        break;
                    }
                }
                for (int c = 0; c < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; c++)
                {
                    // DoEvents runs once per record so the UI stays responsive during long loads;
                    // other UI events can therefore run while the lines are half filled.
                    Application.DoEvents();

                    // 未測定用グラフ項目探索
                    foreach (AS60ConversionItems a in project[graphIndex].Data.CutDown[CutDownType.CutDown1][c].CalcItems)
                    {
                        // 項目が無いので終了
                        if ((int)a.Index == 0)
                        {
                            // An item with Index 0 marks the end of the used items, so later items
                            // are not read.
                            break;
                        }

                        // Matching is by Addition, and the break below keeps only the first
                        // matching item per record.
                        if (a.Addition == dak)
                        {
                            // A float.MinValue value marks an unmeasured point and is stored
                            // unchanged, matching the line's null value.
                            if (a.Value == float.MinValue)
                            {
                                LineList[index].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][c].EventDateTime, float.MinValue);
                            }
                            else
                            {
                                LineList[index].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][c].EventDateTime, a.Value);
                            }
                            
                            break;
                        }

                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// カットデータ表示処理
        /// </summary>
        /// <param name="chart">グラフを表示するTChartオブジェクト</param>
        /// <param name="project">変換プロジェクト情報</param>
        /// <param name="start">開始日時</param>
        /// <param name="end">終了日時</param>
        /// <param name="graphIndex">グラフ番号</param>
        /// <param name="cIndex">カットダウンインデックス</param>
        public override void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex)
        {
            // The base cut-down drawing runs before this block of lines is cleared.
            base.DrawCutDown(chart, project, start, end, graphIndex, cIndex);

            // This new FastLine is only a placeholder; the loops replace it with chart series.
            FastLine lineSeries = new FastLine();

            // Each cut-down type owns a block of 75 series starting at (int)cIndex * 75; for an
            // enum value of 2, that is series 150 to 224.
            for (int lIndex = (int)cIndex * 75; lIndex < ((int)cIndex * 75) + 75; lIndex++)
            {
                lineSeries = (FastLine)chart.Series[lIndex];
                // The lines are cleared, left unsorted and kept from repainting while the window's
                // points are added.
                lineSeries.Clear();
                //座標値ソートを「なし」へ設定
                lineSeries.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;
                //自動復帰を「しない」へ設定
                lineSeries.AutoRepaint = false;
            }
            try
            {

                //// 検索開始位置と終了位置を検索　1/2の場合は日時で検索
                if (cIndex == CutDownType.CutDown4)
                {
                    // For CutDown4 the raw data is positioned by start time alone; every other
                    // type also passes the end time and cIndex.
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
                }

                // Every kind is drawn for each record in turn. Afterwards the CutDown data for
                // cIndex is cleared inside the try, so it is cleared only when drawing finishes
                // without an exception.
                for (int i = 0; i < project[graphIndex].Data.CutDown[cIndex].Count; i++)
                {
                    DrawCutDownCommon(lineSeries, cIndex, i, project, graphIndex, chart, VibrationChannel.X, DataAdditionKind.Lvx);
                    DrawCutDownCommon(lineSeries, cIndex, i, project, graphIndex, chart, VibrationChannel.Y, DataAdditionKind.Lvy);
                    DrawCutDownCommon(lineSeries, cIndex, i, project, graphIndex, chart, VibrationChannel.Z, DataAdditionKind.Lvz);
                    DrawCutDownCommon(lineSeries, cIndex, i, project, graphIndex, chart, VibrationChannel.X, DataAdditionKind.Lvax);
                    DrawCutDownCommon(lineSeries, cIndex, i, project, graphIndex, chart, VibrationChannel.Y, DataAdditionKind.Lvay);
                    DrawCutDownCommon(lineSeries, cIndex, i, project, graphIndex, chart, VibrationChannel.Z, DataAdditionKind.Lvaz);

                    // Band kinds are drawn after the six Lv kinds for the same record.
                    Dictionary<DataAdditionKind, VibrationChannel> dicBandCh = AnalysisConstVX55RT.GetBandCh();
                    foreach (KeyValuePair<DataAdditionKind, VibrationChannel> p in dicBandCh)
                    {
                        DrawCutDownCommon(lineSeries, cIndex, i, project, graphIndex, chart, p.Value, p.Key);
                    }
                }

                //// カットダウンメモリ内容クリア
                project[graphIndex].Data.CutDown[cIndex].Clear();

            }
            #region==================== 全ラインのバッファリング終了 ====================
            finally
            {
                //全ラインのバッファリング終了
                for (int lIndex = (int)cIndex * 75; lIndex < ((int)cIndex * 75) + 75; lIndex++)
                {
                    // Even after a failure, repainting is turned back on and each series in the
                    // block is sorted by time.
                    lineSeries = (FastLine)chart.Series[lIndex];
                    lineSeries.AutoRepaint = true;
                    //座標値ソートを昇順へ設定
                    lineSeries.XValues.Order = ValueListOrder.Ascending;
                    //座標値のソートを行う
                    lineSeries.XValues.Sort();
                }
            }
            #endregion

        }

        /// <summary>
        /// Adds one record's value for one kind to series (int)cIndex * 75 plus the kind's position
        /// in VX55RTLvDispList. The lineSeries parameter is only a working variable that is
        /// reassigned here, so the caller's reference does not change. Nothing is added if the
        /// channel is not valid.
        /// </summary>
        private void DrawCutDownCommon(FastLine lineSeries, CutDownType cIndex, int pointIndex,
                                                                        AS60ConversionProject project, int graphIndex,
                                                                        TChart chart,
                                                                        VibrationChannel ch,
                                                                        DataAdditionKind dak)
        {

            ////未測定判定
            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                // LVxの項目用
                int selIndex = 0;
                for (int i = 0; i < CommonConst.VX55RTLvDispList.Length; i++)
                {
                    if (CommonConst.VX55RTLvDispList[i] == dak)
                    {
                        selIndex = i;
                        break;
                    }
                }
                // Example: a kind at list position 3 with a cIndex value of 1 goes to series 78.
                int index = (int)cIndex * 75 + selIndex;
                foreach (AS60ConversionItems a in project[graphIndex].Data.CutDown[cIndex][pointIndex].CalcItems)
                {
                    // 項目が無い
                    if ((int)a.Index == 0)
                    {
                        // An item with Index 0 ends the used items for this record.
                        break;
                    }

                    // 見つかったらデータ挿入
                    if (a.Octave == dak)
                    {
                        // Items here match on Octave, whereas AddLineDataCutDown1 matches on
                        // Addition.
                        lineSeries = (FastLine)chart.Series[index];
                        if (a.Value == float.MinValue)
                        {
                            // An unmeasured value is added as float.MinValue and the search stops,
                            // with no extra point.
                            lineSeries.Add(project[graphIndex].Data.CutDown[cIndex][pointIndex].EventDateTime, float.MinValue);
                            break;
                        }
                        lineSeries.Add(project[graphIndex].Data.CutDown[cIndex][pointIndex].EventDateTime, a.Value);

                        // Leqで周期最大の場合で測定間隔>サンプリング周期の場合(周期最大が欠けるため対応)
                        if (project[graphIndex].Data.InformationData.GetIntervalTime > 0
                            && project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle
                            && project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                        {
                            // Only in Leq mode with a positive interval longer than the sampling
                            // cycle, a float.MinValue point is added one sampling cycle after the
                            // sample. For interval 1000 and cycle 100, a sample at time t gets
                            // this point at t + 100 ms.
                            lineSeries.Add(project[graphIndex].Data.CutDown[cIndex][pointIndex].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                        }

                        break;
                    }
                }
            }
        }


        /// <summary>
        /// オーバー/アンダーレンジ/確認エラーマーカーの描画
        /// </summary>
        /// <param name="chart">グラフを表示するTChartオブジェクト</param>
        /// <param name="project">変換プロジェクト情報</param>
        /// <param name="graphIndex">グラフ番号</param>
        public override void DrawOverUnderMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            Steema.TeeChart.Styles.Gantt Gantt;

            // Each of the six bars is cleared and refilled from one channel's ranges, all at
            // right-axis height 91 so they share one row: over ranges in OverAreaColor, under
            // ranges in UnderAreaColor.
            Gantt = (Gantt)chart[(int)VX55RTChartIndex.OverXMarker];
            Gantt.Clear();
            // The range list is fetched again for the count check and for each field read.
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X).Count; i++)
            {
                Gantt.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[i].StartDate, project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }

            Gantt = (Gantt)chart[(int)VX55RTChartIndex.OverYMarker];
            Gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y).Count; i++)
            {
                Gantt.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[i].StartDate, project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }

            Gantt = (Gantt)chart[(int)VX55RTChartIndex.OverZMarker];
            Gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z).Count; i++)
            {
                Gantt.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[i].StartDate, project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }


            // Under ranges use the same height as over ranges and differ only in colour.
            Gantt = (Gantt)chart[(int)VX55RTChartIndex.UnderXMarker];
            Gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X).Count; i++)
            {
                Gantt.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[i].StartDate, project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }

            Gantt = (Gantt)chart[(int)VX55RTChartIndex.UnderYMarker];
            Gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y).Count; i++)
            {
                Gantt.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[i].StartDate, project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }

            Gantt = (Gantt)chart[(int)VX55RTChartIndex.UnderZMarker];
            Gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z).Count; i++)
            {
                Gantt.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[i].StartDate, project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }
        }
        /// <summary>
        /// マーカーの描画
        /// </summary>
        /// <param name="chart">グラフを表示するTChartオブジェクト</param>
        /// <param name="project">変換プロジェクト情報</param>
        /// <param name="graphIndex">グラフ番号</param>
        public override void DrawMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            Steema.TeeChart.Styles.Gantt Gantt;

            // Series Marker5 receives Marker4List with colour index 3, and each following series
            // takes the next lower list and colour index.
            Gantt = (Gantt)chart[(int)VX55RTChartIndex.Marker5];
            Gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker4List.Count; i++)
            {
                Gantt.Add(project[graphIndex].Data.InformationData.Marker4List[i].StartDate, project[graphIndex].Data.InformationData.Marker4List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[3]);
            }

            Gantt = (Gantt)chart[(int)VX55RTChartIndex.Marker4];
            Gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker3List.Count; i++)
            {
                Gantt.Add(project[graphIndex].Data.InformationData.Marker3List[i].StartDate, project[graphIndex].Data.InformationData.Marker3List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[2]);
            }

            Gantt = (Gantt)chart[(int)VX55RTChartIndex.Marker3];
            Gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker2List.Count; i++)
            {
                Gantt.Add(project[graphIndex].Data.InformationData.Marker2List[i].StartDate, project[graphIndex].Data.InformationData.Marker2List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[1]);
            }

            // Marker2 receives Marker1List with colour index 0.
            Gantt = (Gantt)chart[(int)VX55RTChartIndex.Marker2];
            Gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker1List.Count; i++)
            {
                Gantt.Add(project[graphIndex].Data.InformationData.Marker1List[i].StartDate, project[graphIndex].Data.InformationData.Marker1List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[0]);
            }

            // Series Marker1 holds the pause ranges in PauseMarkerColor at the same height of 85.
            Gantt = (Gantt)chart[(int)VX55RTChartIndex.Marker1];
            Gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.PauseDataList.Count; i++)
            {
                Gantt.Add(project[graphIndex].Data.InformationData.PauseDataList[i].StartDate, project[graphIndex].Data.InformationData.PauseDataList[i].EndDate, 85, ColorInfo.Instance().PauseMarkerColor);
            }

            // User markers share height 85 with the measurement and pause markers.
            Gantt = (Gantt)chart[(int)VX55RTChartIndex.UserMarker];
            Gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UserMarkerList.Count; i++)
            {
                Gantt.Add(project[graphIndex].Data.InformationData.UserMarkerList[i].StartDate, project[graphIndex].Data.InformationData.UserMarkerList[i].EndDate, 85, ColorInfo.Instance().UserMarkerColor);
            }
        }

        /// <summary>
        /// サウンドのマーカーの描画
        /// </summary>
        /// <param name="chart">グラフを表示するTChartオブジェクト</param>
        /// <param name="project">変換プロジェクト情報</param>
        /// <param name="graphIndex">グラフ番号</param>
        public override void DrawSoundMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            Steema.TeeChart.Styles.Gantt Gantt;

            // Sound ranges are drawn at 106.5, the highest bar, in the series given height 12 in
            // InitGraph.
            Gantt = (Gantt)chart[(int)VX55RTChartIndex.Sound];
            Gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.SoundList.Count; i++)
            {
                Gantt.Add(project[graphIndex].Data.InformationData.SoundList[i].StartDate, project[graphIndex].Data.InformationData.SoundList[i].EndDate, 106.5, ColorInfo.Instance().SoundAreaColor);
            }
        }

        /// <summary>
        /// 出力不可エリア表示の描画
        /// </summary>
        /// <param name="chart">グラフを表示するTChartオブジェクト</param>
        /// <param name="project">変換プロジェクト情報</param>
        /// <param name="graphIndex">グラフ番号</param>
        public override void DrawInvalidArea(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            Steema.TeeChart.Styles.Gantt Gantt;

            // Invalid ranges are drawn at height 50, using the bar height set from the chart size.
            Gantt = (Gantt)chart[(int)VX55RTChartIndex.InvalidPausedSoundMarker];
            Gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.InvalidList.Count; i++)
            {
                Gantt.Add(project[graphIndex].Data.InformationData.InvalidList[i].StartDate, project[graphIndex].Data.InformationData.InvalidList[i].EndDate, 50, ColorInfo.Instance().InvalidAreaColor);
            }
        }

        /// <summary>
        /// 表示項目用ListViewに追加
        /// </summary>
        /// <param name="listView">表示項目用ListView</param>
        /// <param name="project">変換プロジェクト情報</param>
        /// <param name="graphIndex">グラフ番号</param>
        protected void AddDisplayListView(ListView listView, AS60ConversionProject project, int graphIndex, VibrationChannel ch ,DataKind dk, DataAdditionKind dak)
        {

            ////未測定判定
            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                // Adds at most one row, for the first DataItem whose Addition and Index both
                // match; no row is added when the channel is not valid or nothing matches.
                ListViewItem item;
                foreach (CalcItemsBase calcItems in project[graphIndex].Data.InformationData.DataItem.Items)
                {
                    if (calcItems.Addition == dak && calcItems.Index == dk)
                    {
                        item = listView.Items.Add(StringAdapter.VibrationToStr(dk, dak));
                        // The Tag keeps the matched CalcItemsBase so InitDisplaySettings can set
                        // its Disp flag from the saved settings.
                        item.Tag = calcItems;
                        // Turning off UseItemStyleForSubItems lets the empty subitem added next be
                        // styled apart from the row.
                        item.UseItemStyleForSubItems = false;
                        item.SubItems.Add("");
                        break;
                    }
                }
            }
        }

        /// <summary> 
        /// 表示項目用ListViewの初期化
        /// </summary>
        /// <param name="listView">表示項目用ListView</param>
        /// <param name="project">変換プロジェクト情報</param>
        /// <param name="graphIndex">グラフ番号</param>
        public override void InitDisplaySettings(ListView listView, AS60ConversionProject project, int graphIndex)
        {
            // Rows are rebuilt from scratch in the fixed order below, which is also the order the
            // saved settings are read in.
            listView.Items.Clear();

            // Lvx
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvx);

            // Lvy
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvy);

            // Lvz
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvz);

            // Lvax
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvax);

            // Lvay
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvay);

            // Lvaz
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvaz);

            // Band rows follow the six Lv rows, in the dictionary's enumeration order.
            Dictionary<DataAdditionKind, VibrationChannel> dicBandCh = AnalysisConstVX55RT.GetBandCh();
            foreach (KeyValuePair<DataAdditionKind, VibrationChannel> p in dicBandCh)
            {
                AddDisplayListView(listView, project, graphIndex, p.Value, DataKind.Lv, p.Key);
            }


            // 計算項目設定取得
            for (int i = 0; i < listView.Items.Count; i++)
            {
                // Saved settings are matched by row position: CalcItem[i] goes with the i-th row
                // added above, so skipped rows move later rows to lower indexes. Both the check
                // box and the item's Disp flag take the same value.
                listView.Items[i].Checked = project[graphIndex].Analysis.CalcItem[i];
                CalcItemsBase calcItems = (CalcItemsBase)listView.Items[i].Tag;
                calcItems.Disp = project[graphIndex].Analysis.CalcItem[i];
            }
        }

        /// <summary>
        /// 時間カーソルの文字列編集
        /// </summary>
        /// <param name="value">文字列に変換する値</param>
        /// <returns>文字列に変換した変数</returns>
        public override string CursorValueToString(float value)
        {
            // Cursor values use the same measurement-data formatting as calculated values.
            return StringAdapter.MeasDataToString(value);
        }

        /// <summary>
        /// 値の文字列編集
        /// </summary>
        /// <param name="value">文字列に変換する値</param>
        /// <returns>文字列に変換した変数</returns>
        public override string CalcValueToString(float value)
        {
            // Calculated values share the cursor's formatting, so both read the same for one
            // value.
            return StringAdapter.MeasDataToString(value);
        }

        #endregion

    }

}
