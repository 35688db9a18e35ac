/*
 * Builds and fills a TeeChart time chart of vibration levels in six channel/addition groups (Lvx,
 * Lvy, Lvz, Lvax, Lvay, Lvaz). InitGraph must run first. It clears the chart and creates, in a
 * fixed order, 216 FastLine data series, then fourteen Gantt bands, a transparent FastLine, a
 * point Line and a Shape. The 216 series form four blocks of 54, one per cut-down type index, and
 * each block holds six groups of nine data kinds. Every draw method later finds its series by
 * position, through a raw index or an AnalysisConstVM55 constant, so that creation order is a
 * contract. DrawGraph refills block 0 from CutDown1 records, DrawCutDown refills the block of one
 * cut-down type, the marker methods redraw Gantt bars at fixed heights on the right axis, and
 * InitDisplaySettings fills a ListView of selectable items and syncs their checked state with the
 * project.
 */
using System;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Drameza.ELVERIX.AS60.DataProcess;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// VM-55用のグラフ表示です。
    /// InitGraph,DrawGraphなどの各メソッドを具体的に実装しています。
    /// </summary>
    public class GraphProcVM55Auto1 : GraphProc
    {
        #region 初期化
        /// <summary>
        /// 処理の実装
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        public override void InitGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            //既存のシリーズ、表示ツールを削除
            chart.Chart.Series.Clear();
            // Both lists are emptied so repeated calls start from an empty chart; otherwise the
            // new series would be appended after the old ones and every positional index used by
            // the draw methods would land on the wrong series.
            chart.Chart.Tools.Clear();

            //安定化のためポイントの自動追加(による不正動作)の阻止
            chart.Chart.Axes.Left.Automatic = false;
            chart.Chart.Axes.Bottom.Automatic = false;
            chart.Chart.Axes.Right.Automatic = false;
            chart.Chart.Axes.Top.Automatic = false;

            //安定化のため、先に手動でMax、Minの値を設定しておく
            chart.Chart.Axes.Right.Minimum = 0;
            chart.Chart.Axes.Right.Maximum = 100;

            // This must come before any other series is created, because the data series have to
            // occupy positions 0 to 215, which DrawGraph and DrawCutDown reach by raw index and
            // cast to FastLine.
            InitGraphValue(chart, project, graphIndex);

            //放置時間用
            Gantt gan1 = new Gantt(chart.Chart);
            // Each Gantt series uses the right axis, where the marker methods place bars at fixed
            // Y values (50, 85, 91, 106.5). Its date-time X values let DateTime start and end
            // values be added directly. Which band receives which list is decided only by the
            // AnalysisConstVM55 indices the draw methods look up.
            gan1.Pointer.VertSize = 3;
            gan1.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
            gan1.XValues.DateTime = true;

            Gantt gan2 = new Gantt(chart.Chart);
            gan2.Pointer.VertSize = 3;
            gan2.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
            gan2.XValues.DateTime = true;
            Gantt gan3 = new Gantt(chart.Chart);
            gan3.Pointer.VertSize = 3;
            gan3.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
            gan3.XValues.DateTime = true;
            Gantt gan4 = new Gantt(chart.Chart);
            gan4.Pointer.VertSize = 3;
            gan4.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
            gan4.XValues.DateTime = true;
            Gantt gan5 = new Gantt(chart.Chart);
            gan5.Pointer.VertSize = 3;
            gan5.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
            gan5.XValues.DateTime = true;
            Gantt gan6 = new Gantt(chart.Chart);
            gan6.Pointer.VertSize = 3;
            gan6.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
            gan6.XValues.DateTime = true;
            Gantt gan7 = new Gantt(chart.Chart);
            gan7.Pointer.VertSize = 3;
            gan7.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
            gan7.XValues.DateTime = true;
            Gantt gan8 = new Gantt(chart.Chart);
            gan8.Pointer.VertSize = 3;
            gan8.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
            gan8.XValues.DateTime = true;
            Gantt gan9 = new Gantt(chart.Chart);
            gan9.Pointer.VertSize = 3;
            gan9.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
            gan9.XValues.DateTime = true;
            Gantt gan10 = new Gantt(chart.Chart);
            gan10.Pointer.VertSize = 3;
            gan10.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
            gan10.XValues.DateTime = true;
            Gantt gan11 = new Gantt(chart.Chart);
            gan11.Pointer.VertSize = 3;
            gan11.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
            gan11.XValues.DateTime = true;
            Gantt gan12 = new Gantt(chart.Chart);
            gan12.Pointer.VertSize = 3;
            gan12.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
            gan12.XValues.DateTime = true;

            Gantt gan13 = new Gantt(chart.Chart);
            // This band's height is derived from the chart size instead of being fixed; after a
            // resize, ResetGanttSize re-applies the same helper to the series at
            // AnalysisConstVM55.GraphInvalidArea.
            gan13.Pointer.VertSize = this.GetInvalidAreaGanttChartSize(chart);
            gan13.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
            gan13.XValues.DateTime = true;

            Gantt gan14 = new Gantt(chart.Chart);
            gan14.Pointer.VertSize = 12;
            gan14.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Right;
            gan14.XValues.DateTime = true;

            //カーソル測定用シリーズ
            FastLine fline1 = new FastLine(chart.Chart);
            // Alpha 0 makes this line fully transparent, so the series can hold points on the left
            // axis without drawing visible pixels.
            fline1.Color = System.Drawing.Color.FromArgb(0, System.Drawing.Color.Red);
            fline1.VertAxis = VerticalAxis.Left;
            fline1.Active = true;
            fline1.XValues.DateTime = true;

            Line line1 = new Line(chart.Chart);
            line1.LineHeight = 0;
            line1.Pointer.VertSize = 3;
            line1.Pointer.HorizSize = 3;
            line1.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Circle;
            line1.Pointer.VertSize = 3;
            line1.Pointer.Visible = true;

            // The rectangle is semi-transparent yellow (alpha 90 of 255) on the right axis. Its
            // two seed points share X = double.MinValue, far left of any date, and span Y −1000 to
            // 1000, much wider than the right-axis ranges used here.
            Shape bk = new Shape(chart.Chart);
            bk.Style = ShapeStyles.Rectangle;
            bk.Color = System.Drawing.Color.FromArgb(90, System.Drawing.Color.Yellow);
            bk.VertAxis = VerticalAxis.Right;
            bk.Add(double.MinValue, -1000);
            bk.Add(double.MinValue, 1000);
        }

        #endregion

        #region ガント表示の初期化
        /// <summary>
        /// ガント表示サイズの実装
        /// </summary>
        /// <param name="chart"></param>
        public override void ResetGanttSize(TChart chart)
        {
            // This is the ratio of the current control height to the default size; for example, a
            // height twice the default gives 2.0.
            double chartheight = chart.Height / (double)AnalysisConstVM55.ChartDefaultSize;

            // The maximum rises by 3 for each unit of ratio: ratio 1 gives 100, ratio 0.5 gives
            // 98.5, and ratio 2 gives 103.
            chart.Axes.Right.Maximum = 97 + 3 * chartheight;
            // The minimum equals max × (1 − ratio), so the visible span is max × ratio. Ratio 1
            // gives 0, ratio 0.5 gives 98.5 − 49.25 = 49.25, and ratio 2 gives 103 − 206 = −103.
            chart.Axes.Right.Minimum = chart.Axes.Right.Maximum - chart.Axes.Right.Maximum * chartheight;

            // The cast expects a Gantt series at this position and throws InvalidCastException if
            // InitGraph has not laid out the series.
            Gantt gan13 = (Gantt)(chart[AnalysisConstVM55.GraphInvalidArea]);
            //放置時間シリーズの大きさを調整する
            gan13.Pointer.VertSize = this.GetInvalidAreaGanttChartSize(chart);
            // The chart is repainted right away so the new axis range and bar height appear at
            // once.
            chart.Refresh();
        }
        #endregion

        #region 初期化時の各グラフの描画
        /// <summary>
        /// グラフの初期化
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        protected override void InitGraphValue(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // There are 54 × 4 = 216 series. The data kind comes from i % 9 and the addition group
            // from i % 54 in steps of nine. For example, i = 100 gives 100 % 9 = 1 (Leq) and 100 %
            // 54 = 46 (the Lvaz range 45..53), and 100 / 54 = 1 places it in the second cut-down
            // block. All four blocks repeat the same 54 colors.
            for (int i = 0; i < 54 * 4; i++)
            {
                //要求された順に値を1ポイントずつ入れていく
                //1ポイントずつ入れていく場合、Xの値も従わせないといけないのでFastLineを利用する
                FastLine line = new FastLine(chart.Chart);
                // This matches the float.MinValue that AddLineDataCutDown1 and DrawCutDownCommon
                // write for missing values, so those points carry the series' null value.
                line.DefaultNullValue = float.MinValue;
                line.LinePen.Width = 1;
                line.XValues.DateTime = true;

                DataKind dk = DataKind.Lv;
                // The kind order (Lv, Leq, Lmax, Lmin, LN1 to LN5) only sets the color here. The
                // fill methods advance one series per matching item without checking the kind, so
                // the item order in the data has to follow this same order for colors to fit.
                switch (i % 9)
                {
                    case 0: dk = DataKind.Lv;
                        break;
                    case 1: dk = DataKind.Leq;
                        break;
                    case 2: dk = DataKind.Lmax;
                        break;
                    case 3: dk = DataKind.Lmin;
                        break;
                    case 4: dk = DataKind.LN1;
                        break;
                    case 5: dk = DataKind.LN2;
                        break;
                    case 6: dk = DataKind.LN3;
                        break;
                    case 7: dk = DataKind.LN4;
                        break;
                    case 8: dk = DataKind.LN5;
                        break;
                }

                if (i % 54 >= 0 && i % 54 <= 8)
                {
                    // The color is read from the gradation selected in the config at creation
                    // time; nothing in this class reassigns it later.
                    line.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvx);
                }
                else if (i % 54 >= 9 && i % 54 <= 17)
                {
                    line.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvy);
                }
                else if (i % 54 >= 18 && i % 54 <= 26)
                {
                    line.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvz);
                }
                else if (i % 54 >= 27 && i % 54 <= 35)
                {
                    line.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvax);
                }
                else if (i % 54 >= 36 && i % 54 <= 44)
                {
                    line.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvay);
                }
                else if (i % 54 >= 45 && i % 54 <= 53)
                {
                    line.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvaz);
                }
            }
        }

        #endregion

        #region グラフの描画
        /// <summary>
        /// 突発時以外を追加
        /// </summary>
        /// <param name="LineList"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        /// <param name="ch"></param>
        /// <param name="StartIdx"></param>
        /// <param name="dak"></param>
        private void AddLineDataCutDown1(FastLine[] LineList, AS60ConversionProject project, int graphIndex, VibrationChannel ch, int StartIdx, DataAdditionKind dak)
        {
            // j is the target position in LineList, and it restarts at StartIdx for every record.
            int j = 0;

            // If the channel is not valid, its nine series get no points and stay as DrawGraph
            // cleared them.
            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                for (int i = 0; i < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; i++)
                {
                    //衝撃による計算値
                    j = StartIdx;
                    // Items are walked in list order, and the k-th item with the requested
                    // addition goes to series StartIdx + k. Example with StartIdx 9 (Lvy): the
                    // first Lvy item goes to series 9 and the third to series 11. Items of other
                    // additions are skipped without moving j.
                    foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].CalcItems)
                    {
                        // NoData ends the item list for this record, so any later items are
                        // ignored even if they match the addition.
                        if (item.Index == DataKind.NoData)
                        {
                            break;
                        }
                        if (item.Addition == dak)
                        {
                            // Both branches add a point at the record's EventDateTime, and a
                            // missing value is stored as float.MinValue, the series'
                            // DefaultNullValue.
                            if (item.Value == float.MinValue)
                            {
                                LineList[j].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, float.MinValue);
                            }
                            else
                            {
                                LineList[j].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, item.Value);
                            }
                            j++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// グラフの描画の実装
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        public override void DrawGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            int loop;
            FastLine[] LineList = new FastLine[54 * 4];

            //カーソル測定用シリーズ
            FastLine fl = (FastLine)chart[AnalysisConstVM55.GraphDummy];
            fl.Clear();
            fl.Add(project[graphIndex].Data.InformationData.StartDate, 0);
            fl.Add(project[graphIndex].Data.InformationData.EndDate, 0);

            // All 216 series are prepared and cleared, but only block 0 (positions 0 to 53) is
            // refilled below. Blocks 1 to 3 stay empty until DrawCutDown fills them.
            for (loop = 0; loop < 54 * 4; loop++)
            {
                LineList[loop] = (FastLine)chart[loop];
                LineList[loop].BeginUpdate();
                LineList[loop].Clear();
                // With ordering off, each Add appends without re-sorting, and the single sort
                // happens in the finally block. BeginUpdate and AutoRepaint = false hold back
                // repaints during the bulk add.
                LineList[loop].XValues.Order = ValueListOrder.None;
                LineList[loop].AutoRepaint = false;
            }

            try
            {
                // The start offsets step by nine in the same order as the color ranges in
                // InitGraphValue (0 Lvx, 9 Lvy, 18 Lvz, 27 Lvax, 36 Lvay, 45 Lvaz). The Lvax, Lvay
                // and Lvaz groups reuse the X, Y and Z channel validity checks.
                AddLineDataCutDown1(LineList, project, graphIndex, VibrationChannel.X, 0, DataAdditionKind.Lvx);
                AddLineDataCutDown1(LineList, project, graphIndex, VibrationChannel.Y, 9, DataAdditionKind.Lvy);
                AddLineDataCutDown1(LineList, project, graphIndex, VibrationChannel.Z, 18, DataAdditionKind.Lvz);

                AddLineDataCutDown1(LineList, project, graphIndex, VibrationChannel.X, 27, DataAdditionKind.Lvax);
                AddLineDataCutDown1(LineList, project, graphIndex, VibrationChannel.Y, 36, DataAdditionKind.Lvay);
                AddLineDataCutDown1(LineList, project, graphIndex, VibrationChannel.Z, 45, DataAdditionKind.Lvaz);

            }
            finally
            {
                // The finally block pairs every BeginUpdate with an EndUpdate and restores
                // repainting and ordering even if a fill throws; otherwise the series would stay
                // unsorted with repainting off.
                for (loop = 0; loop < 54 * 4; loop++)
                {
                    LineList[loop].EndUpdate();
                    LineList[loop].AutoRepaint = true;

                    //Xの値もあわせてソートする
                    LineList[loop].XValues.Order = ValueListOrder.Ascending;
                    LineList[loop].XValues.Sort();
                }
            }
        }
        #endregion

        #region カットダウン集計機能
        /// <summary>
        /// Writes one cut-down record's items of one addition kind into the block of cIndex,
        /// starting at position (int)cIndex × 54 + ColorCount. For example, with (int)cIndex equal
        /// to 2 and ColorCount 18, the first matching item goes to series 126 and the next to 127.
        /// The LineSeries parameter is only a scratch variable and is reassigned for each item.
        /// </summary>
        private void DrawCutDownCommon(FastLine LineSeries, CutDownType cIndex, int pointIndex, AS60ConversionProject project, int graphIndex, TChart chart, int ColorCount, VibrationChannel ch, DataAdditionKind dak)
        {
            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                int i = ((int)cIndex * 54) + ColorCount;
                foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[cIndex][pointIndex].CalcItems)
                {
                    //CUrの場合指定がないことになるので、次の描画へ
                    if (item.Index == DataKind.NoData)
                    {
                        break;
                    }

                    if (item.Addition == dak)
                    {
                        LineSeries = (FastLine)(chart.Series[i]);

                        if (item.Value == float.MinValue)
                        {
                            LineSeries.Add(project[graphIndex].Data.CutDown[cIndex][pointIndex].EventDateTime, float.MinValue);
                        }
                        else
                        {
                            LineSeries.Add(project[graphIndex].Data.CutDown[cIndex][pointIndex].EventDateTime, item.Value);
                            // This runs only in Leq mode, when the interval is positive and longer
                            // than the sampling cycle. Each real value is then followed by a null
                            // point one sampling cycle later. For example, with an interval of
                            // 10000 and a cycle of 1000, a value at time t gets a null point at t
                            // + 1000 ms.
                            if (project[graphIndex].Data.InformationData.GetIntervalTime > 0 &&
                                project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle &&
                                project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                            {
                                //データのインターバルを再表示
                                LineSeries.Add(project[graphIndex].Data.CutDown[cIndex][pointIndex].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                            }
                        }
                        // ColorCount and i advance together. ColorCount is an int passed by value,
                        // so the caller's offset for the next group is not affected.
                        ColorCount++;
                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// カットダウン集計描画
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project">描画するデータへの参照</param>
        /// <param name="start">集計開始時刻</param>
        /// <param name="end">集計終了時刻</param>
        /// <param name="graphIndex"></param>
        /// <param name="cIndex"></param>
        public override void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex)
        {
            base.DrawCutDown(chart, project, start, end, graphIndex, cIndex);
            FastLine line1 = new FastLine();
            // Only the 54 series of this cut-down type's block are reset, and the other blocks
            // keep their points. Unlike DrawGraph, this path uses no BeginUpdate or EndUpdate,
            // only AutoRepaint.
            int i = (int)cIndex * 54;
            for (; i < ((int)cIndex * 54) + 54; i++)
            {
                line1 = (FastLine)(chart.Series[i]);
                line1.Clear();
                line1.XValues.Order = ValueListOrder.None;
                line1.AutoRepaint = false;
            }

            try
            {
                // CutDown4 is loaded from the start time alone, while the other types pass start,
                // end and cIndex. In both cases the loop below then reads whatever CutDown[cIndex]
                // holds.
                if (cIndex == CutDownType.CutDown4)
                {
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
                }
                // For each record, six calls with offsets 0 to 45 fill the six groups of the
                // block, each call checking its own channel.
                for (int j = 0; j < project[graphIndex].Data.CutDown[cIndex].Count; j++)
                {
                    DrawCutDownCommon(line1, cIndex, j, project, graphIndex, chart, (0), VibrationChannel.X, DataAdditionKind.Lvx);
                    DrawCutDownCommon(line1, cIndex, j, project, graphIndex, chart, (9), VibrationChannel.Y, DataAdditionKind.Lvy);
                    DrawCutDownCommon(line1, cIndex, j, project, graphIndex, chart, (18), VibrationChannel.Z, DataAdditionKind.Lvz);
                    DrawCutDownCommon(line1, cIndex, j, project, graphIndex, chart, (27), VibrationChannel.X, DataAdditionKind.Lvax);
                    DrawCutDownCommon(line1, cIndex, j, project, graphIndex, chart, (36), VibrationChannel.Y, DataAdditionKind.Lvay);
                    DrawCutDownCommon(line1, cIndex, j, project, graphIndex, chart, (45), VibrationChannel.Z, DataAdditionKind.Lvaz);
                }
                //描画したら解放しないとフリーズするので。
                project[graphIndex].Data.CutDown[cIndex].Clear();
            }
            finally
            {
                // Each of the block's 54 series gets repainting back on and its X values sorted
                // ascending once, after all points are in.
                i = (int)cIndex * 54;
                for (; i < ((int)cIndex * 54) + 54; i++)
                {
                    line1 = (FastLine)(chart.Series[i]);
                    line1.AutoRepaint = true;
                    line1.XValues.Order = ValueListOrder.Ascending;
                    line1.XValues.Sort();
                }
            }
        }
        #endregion

        #region オーバアンダ の描画
        /// <summary>
        /// オーバアンダ の描画
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        public override void DrawOverUnderMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Each of the six bands is cleared and then given one bar per range, all at Y 91:
            // three with the over color for X, Y and Z, and three with the under color. Channel
            // validity is not checked here, and an empty list leaves its band empty.
            Gantt gan1 = (Gantt)(chart[AnalysisConstVM55.GraphOverXMarker]);
            gan1.Clear();

            //X軸
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X).Count; i++)
            {
                gan1.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[i].StartDate, project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[i].EndDate,
                91, ColorInfo.Instance().OverAreaColor);
            }

            gan1 = (Gantt)(chart[AnalysisConstVM55.GraphOverYMarker]);
            gan1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y).Count; i++)
            {
                gan1.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[i].StartDate, project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[i].EndDate,
                91, ColorInfo.Instance().OverAreaColor);
            }

            gan1 = (Gantt)(chart[AnalysisConstVM55.GraphOverZMarker]);
            gan1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z).Count; i++)
            {
                gan1.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[i].StartDate, project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[i].EndDate,
                91, ColorInfo.Instance().OverAreaColor);
            }

            gan1 = (Gantt)(chart[AnalysisConstVM55.GraphUnderXMarker]);
            gan1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X).Count; i++)
            {
                gan1.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[i].StartDate, project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[i].EndDate,
                91, ColorInfo.Instance().UnderAreaColor);
            }

            gan1 = (Gantt)(chart[AnalysisConstVM55.GraphUnderYMarker]);
            gan1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y).Count; i++)
            {
                gan1.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[i].StartDate, project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[i].EndDate,
                91, ColorInfo.Instance().UnderAreaColor);
            }

            gan1 = (Gantt)(chart[AnalysisConstVM55.GraphUnderZMarker]);
            gan1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z).Count; i++)
            {
                gan1.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[i].StartDate, project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[i].EndDate,
                91, ColorInfo.Instance().UnderAreaColor);
            }
        }
        #endregion

        #region マーカの描画
        /// <summary>
        /// マーカの値を入れる
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        public override void DrawMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Marker bars all sit at Y 85, and list n takes MeasMarkerColor[n − 1], so Marker4
            // uses index 3 down to Marker1 using index 0.
            Gantt gan1 = (Gantt)(chart[AnalysisConstVM55.GraphMarker4]);
            gan1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker4List.Count; i++)
            {
                //放置時間と値が被らないようにを修正
                gan1.Add(project[graphIndex].Data.InformationData.Marker4List[i].StartDate, project[graphIndex].Data.InformationData.Marker4List[i].EndDate,
                85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[3]);
            }

            gan1 = (Gantt)(chart[AnalysisConstVM55.GraphMarker3]);
            gan1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker3List.Count; i++)
            {
                gan1.Add(project[graphIndex].Data.InformationData.Marker3List[i].StartDate, project[graphIndex].Data.InformationData.Marker3List[i].EndDate,
                85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[2]);
            }

            gan1 = (Gantt)(chart[AnalysisConstVM55.GraphMarker2]);
            gan1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker2List.Count; i++)
            {
                gan1.Add(project[graphIndex].Data.InformationData.Marker2List[i].StartDate, project[graphIndex].Data.InformationData.Marker2List[i].EndDate,
                85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[1]);
            }

            gan1 = (Gantt)(chart[AnalysisConstVM55.GraphMarker1]);
            gan1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker1List.Count; i++)
            {
                gan1.Add(project[graphIndex].Data.InformationData.Marker1List[i].StartDate, project[graphIndex].Data.InformationData.Marker1List[i].EndDate,
                85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[0]);
            }

            // Pause and user markers share the same Y of 85 as the numbered markers and differ
            // only by color and series.
            gan1 = (Gantt)(chart[AnalysisConstVM55.GraphPauseMarker]);
            gan1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.PauseDataList.Count; i++)
            {
                gan1.Add(project[graphIndex].Data.InformationData.PauseDataList[i].StartDate, project[graphIndex].Data.InformationData.PauseDataList[i].EndDate,
                85, ColorInfo.Instance().PauseMarkerColor);
            }

            gan1 = (Gantt)(chart[AnalysisConstVM55.GraphUserMarker]);
            gan1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UserMarkerList.Count; i++)
            {
                gan1.Add(project[graphIndex].Data.InformationData.UserMarkerList[i].StartDate, project[graphIndex].Data.InformationData.UserMarkerList[i].EndDate,
                85, ColorInfo.Instance().UserMarkerColor);
            }
        }
        #endregion

        #region サウンドマーカの描画
        /// <summary>
        /// サウンドマーカの値を入れる
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        public override void DrawSoundMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Sound bars sit at Y 106.5, above the default maximum of 100. With ResetGanttSize,
            // the maximum 97 + 3 × ratio passes 106.5 only when the ratio exceeds about 3.17.
            Gantt gan1 = (Gantt)(chart[AnalysisConstVM55.GraphSoundMarker]);
            gan1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.SoundList.Count; i++)
            {
                //サウンドのポイント
                gan1.Add(project[graphIndex].Data.InformationData.SoundList[i].StartDate, project[graphIndex].Data.InformationData.SoundList[i].EndDate,
                106.5, ColorInfo.Instance().SoundAreaColor);
            }
        }
        #endregion

        #region カットDOWN　放置時間 の描画
        /// <summary>
        /// 無効区間の値を入れる
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        public override void DrawInvalidArea(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Invalid-range bars sit at Y 50. This band's bar height follows chart resizing
            // through GetInvalidAreaGanttChartSize in ResetGanttSize.
            Gantt gan1 = (Gantt)(chart[AnalysisConstVM55.GraphInvalidArea]);
            gan1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.InvalidList.Count; i++)
            {
                gan1.Add(project[graphIndex].Data.InformationData.InvalidList[i].StartDate, project[graphIndex].Data.InformationData.InvalidList[i].EndDate,
                50, ColorInfo.Instance().InvalidAreaColor);
            }
        }
        #endregion

        #region 表示文字列の実装
        /// <summary>
        /// Cursor read-outs and calculated values both go through MeasDataToString, so they are
        /// formatted the same way.
        /// </summary>
        public override string CursorValueToString(float value)
        {
            return StringAdapter.MeasDataToString(value);
        }
        /// <summary>
        /// This uses the same formatter as CursorValueToString; to change one format independently,
        /// this body has to change.
        /// </summary>
        public override string CalcValueToString(float value)
        {
            return StringAdapter.MeasDataToString(value);
        }

        #endregion

        #region 表示項目選択画面
        /// <summary>
        /// 指示数表示リストボックスに表示する項目をAdd
        /// </summary>
        /// <param name="listView">リストボックス</param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        /// <param name="ch">チャンネル</param>
        /// <param name="dk">データ種別</param>
        /// <param name="dak">付加種別</param>
        protected void AddDisplayListView(ListView listView, AS60ConversionProject project, int graphIndex, VibrationChannel ch, DataKind dk, DataAdditionKind dak)
        {
            //ハードウェアが対応しているかどうかで表示項目を切り替える
            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                // Every item that matches both the addition and the data kind adds one row, so
                // duplicate items give duplicate rows, and an invalid channel adds none.
                foreach (CalcItemsBase calc in project[graphIndex].Data.InformationData.DataItem.Items)
                {
                    if (calc.Addition == dak && calc.Index == dk)
                    {
                        //CUrの場合指定がないことになるので、ループをパスしちゃっていいよ
                        if (calc.Index == DataKind.NoData)
                        {
                            break;
                        }

                        // Tag keeps the CalcItemsBase so InitDisplaySettings can later set its
                        // Disp flag. With UseItemStyleForSubItems false, the empty subitem added
                        // next can be styled apart from the row.
                        ListViewItem item = listView.Items.Add(StringAdapter.VibrationToStr(dk, dak));
                        item.Tag = calc;
                        item.UseItemStyleForSubItems = false;
                        item.SubItems.Add("");
                    }
                }
            }
        }
        /// <summary>
        /// 表示項目選択画面の処理の具体的な実装
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        public override void InitDisplaySettings(ListView listView, AS60ConversionProject project, int graphIndex)
        {
            // Rows are added in a fixed order: for each of the six additions in turn, Lv, Leq,
            // Lmax and Lmin, giving at most 24 rows. LN1 to LN5 are not offered here even though
            // the chart has series for them.
            listView.Items.Clear();

            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvx);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Leq, DataAdditionKind.Lvx);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lmax, DataAdditionKind.Lvx);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lmin, DataAdditionKind.Lvx);

            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvy);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Leq, DataAdditionKind.Lvy);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lmax, DataAdditionKind.Lvy);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lmin, DataAdditionKind.Lvy);

            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Leq, DataAdditionKind.Lvz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lmax, DataAdditionKind.Lvz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lmin, DataAdditionKind.Lvz);


            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvax);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Leq, DataAdditionKind.Lvax);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lmax, DataAdditionKind.Lvax);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lmin, DataAdditionKind.Lvax);

            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvay);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Leq, DataAdditionKind.Lvay);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lmax, DataAdditionKind.Lvay);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lmin, DataAdditionKind.Lvay);

            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvaz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Leq, DataAdditionKind.Lvaz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lmax, DataAdditionKind.Lvaz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lmin, DataAdditionKind.Lvaz);

            // Row i is paired with CalcItem[i] by position, not by identity, so CalcItem needs at
            // least as many entries as there are rows. If the Y channel is invalid, its eight rows
            // (Lvy and Lvay) are missing, and row 4 becomes Z Lv under Lvz and reads CalcItem[4].
            for (int i = 0; i < listView.Items.Count; i++)
            {
                // The same stored flag sets both the checkbox and the item's Disp, so the list and
                // the calculation item start out in agreement.
                listView.Items[i].Checked = project[graphIndex].Analysis.CalcItem[i];
                CalcItemsBase calc = (CalcItemsBase)listView.Items[i].Tag;
                calc.Disp = project[graphIndex].Analysis.CalcItem[i];
            }
        }

        #endregion
    }
}
