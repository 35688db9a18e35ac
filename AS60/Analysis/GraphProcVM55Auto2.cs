/*
 * Sets up and fills a TeeChart chart for VM55 vibration data. InitGraph builds a fixed layout: 216
 * stair-step data lines, then Gantt series for markers and invalid areas, then a few helper
 * series. The other methods find these series by position. DrawGraph refills the first block of 54
 * lines from CutDown1 records, and DrawCutDown reloads one cut-down type's data into its own block
 * of 54 and re-sorts it. The marker methods rebuild Gantt bars on the right axis from the
 * project's lists, ResetGanttSize rescales that axis to the chart height, and InitDisplaySettings
 * fills a display-choice list whose row order must match the Analysis.CalcItem flags.
 */
using System;

using Steema.TeeChart.Styles;
using System.Drawing;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public class GraphProcVM55Auto2 : GraphProc
    {

        /// <summary>
        /// Rebuilds the whole series list, and creation order is the contract with every other
        /// method. InitGraphValue adds the data lines at indexes 0–215 before anything else, so the
        /// first Gantt below lands at 216. The AnalysisConstVM55 indexes used by the draw methods
        /// depend on this order, so adding, removing or reordering a series here shifts every later
        /// lookup.
        /// </summary>
        public override void InitGraph(Steema.TeeChart.TChart chart, Drameza.ELVERIX.AS60.DataProcess.AS60ConversionProject project, int graphIndex)
        {
            chart.Chart.Series.Clear();
            chart.Chart.Tools.Clear();

            // With automatic scaling off on all four axes, ranges stay as set explicitly, here for
            // the right axis and again in ResetGanttSize.
            chart.Chart.Axes.Left.Automatic = false;
            chart.Chart.Axes.Bottom.Automatic = false;
            chart.Chart.Axes.Right.Automatic = false;
            chart.Chart.Axes.Top.Automatic = false;

            // 右側の軸（ガント用）の最大値, 最小値を設定
            chart.Chart.Axes.Right.Minimum = 0;
            chart.Chart.Axes.Right.Maximum = 100;

            // Must run before the Gantt series are created, so the data lines take indexes 0–215,
            // which DrawGraph and DrawCutDown read directly with chart[i].
            InitGraphValue(chart, project, graphIndex);

            // Twelve identical 3-pixel Gantt series follow, at indexes 216–227, on the right axis
            // with DateTime X values. Their roles come only from the AnalysisConstVM55 indexes
            // that the marker methods cast and fill.
            Gantt g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            // 無効エリア
            g = new Gantt(chart.Chart);
            // The bar height is taken from the chart's current size; ResetGanttSize recomputes it
            // later through the GraphInvalidArea index.
            g.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            // A taller 12-pixel Gantt series placed after the invalid-area one, at index 229.
            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 12;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            FastLine fl = new FastLine(chart.Chart);
            // Alpha 0 makes this left-axis line fully transparent, whatever its points are.
            fl.Color = Color.FromArgb(0, Color.Red);
            fl.VertAxis = VerticalAxis.Left;
            fl.Active = true;
            fl.XValues.DateTime = true;

            Line l = new Line(chart.Chart);
            l.LineHeight = 0;
            l.Pointer.VertSize = 3;
            l.Pointer.HorizSize = 3;
            // Visible 3×3 circle pointers mark each point of this series.
            l.Pointer.Style = PointerStyles.Circle;
            l.Pointer.VertSize = 3;
            l.Pointer.Visible = true;

            Shape sp = new Shape(chart.Chart);
            sp.Style = ShapeStyles.Rectangle; //Vertical rectangle
            sp.Color = Color.FromArgb(90, Color.Yellow);
            sp.VertAxis = VerticalAxis.Right;
            // Both points share x = double.MinValue and sit at y −1000 and 1000, far outside the
            // right axis's initial 0–100 range.
            sp.Add(double.MinValue, -1000);
            sp.Add(double.MinValue, 1000);

        }

        /// <summary>
        /// チャートのサイズに合わせて、ガントチャートのサイズを調整する
        /// </summary>
        /// <param name="chart"></param>
        public override void ResetGanttSize(Steema.TeeChart.TChart chart)
        {
            // Ratio of the chart's current height to the default height. Example: a chart exactly
            // at ChartDefaultSize gives 1.0; one half that height gives 0.5.
            double dPerPixel = chart.Height / (double)AnalysisConstVM55.ChartDefaultSize;

            // Trace with ratio 1: max = 97 + 3 = 100 and min = 100 − 100 = 0, the same range
            // InitGraph sets. With ratio 0.5: max = 98.5 and min = 98.5 − 49.25 = 49.25.
            chart.Axes.Right.Maximum = 97 + (3 * dPerPixel);
            chart.Axes.Right.Minimum = chart.Axes.Right.Maximum - (chart.Axes.Right.Maximum * dPerPixel);

            // The cast throws if the series at GraphInvalidArea is not a Gantt, which is why
            // InitGraph's creation order must be kept.
            Gantt target = (Gantt)chart[AnalysisConstVM55.GraphInvalidArea];

            target.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
            // Repaints so the new axis range and bar height show at once.
            chart.Refresh();
        }

        /// <summary>
        /// グラフの初期化（グラフ設定）
        /// </summary>
        /// <param name="graph"></param>
        protected override void InitGraphValue(Steema.TeeChart.TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Creates 216 data lines. Each block of 54 holds six groups of nine, one group per
            // addition kind (Lvx, Lvy, Lvz, Lvax, Lvay, Lvaz), and within a group the position
            // selects the data kind. DrawCutDown addresses a block as (int)cIndex * 54.
            for (int i = 0; i < 216; i++)
            {
                FastLine fl = new FastLine(chart.Chart);

                fl.LinePen.Width = 1;
                // A point whose value equals float.MinValue counts as null and is not painted.
                // DrawGraphCommon and DrawCutDownCommon use that value to leave gaps.
                fl.DefaultNullValue = float.MinValue;
                fl.TreatNulls = TreatNullsStyle.DontPaint;
                // Stairs makes each value hold flat until the next point instead of sloping toward
                // it.
                fl.Stairs = true;
                fl.XValues.DateTime = true;

                DataKind dk = DataKind.Leq;
                // The remainder mod 9 picks the data kind. Example: i = 100 gives 100 % 9 = 1, so
                // Lmax.
                switch (i % 9)
                {
                    case 0: dk = DataKind.Leq; break;
                    case 1: dk = DataKind.Lmax; break;
                    case 2: dk = DataKind.Lmin; break;
                    case 3: dk = DataKind.LN1; break;
                    case 4: dk = DataKind.LN2; break;
                    case 5: dk = DataKind.LN3; break;
                    case 6: dk = DataKind.LN4; break;
                    case 7: dk = DataKind.LN5; break;
                }
                // The remainder mod 54 picks the addition group. Example: i = 100 gives 100 % 54 =
                // 46, which falls in 45..53, so Lvaz. Series 100 is therefore colored as Lmax of
                // Lvaz.
                if (i % 54 >= 0 && i % 54 <= 8)
                {
                    // The color comes from the gradation entry selected in AnalysisConfig, read
                    // afresh for each series, keyed by data kind and addition.
                    fl.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvx);
                }
                else if (i % 54 >= 9 && i % 54 <= 17)
                {
                    fl.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvy);
                }
                else if (i % 54 >= 18 && i % 54 <= 26)
                {
                    fl.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvz);
                }
                else if (i % 54 >= 27 && i % 54 <= 35)
                {
                    fl.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvax);
                }
                else if (i % 54 >= 36 && i % 54 <= 44)
                {
                    fl.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvay);
                }
                else if (i % 54 >= 45 && i % 54 <= 53)
                {
                    fl.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvaz);
                }

            }
        }


        /// <summary>
        /// グラフの描画（リアルタイム測定時）
        /// </summary>
        /// <param name="LineList"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        /// <param name="ColorCount"></param>
        /// <param name="ch"></param>
        /// <param name="dak"></param>
        private void DrawGraphCommon(FastLine[] LineList, AS60ConversionProject project, int graphIndex, int ColorCount, VibrationChannel ch, DataAdditionKind dak)
        {
            // Appends CutDown1 records to the nine lines of one addition group, starting at
            // LineList[ColorCount]. Matching items go to consecutive lines in the order they
            // appear in each record, so a record must hold at most nine items with this addition
            // to stay inside its group. Nothing is added when the channel is not valid.
            int j = 0;

            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch) == true)
            {
                for (int i = 0; i < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; i++)
                {
                    // j restarts for every record, so the n-th matching item of each record always
                    // goes to the same line.
                    j = ColorCount;
                    foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].CalcItems)
                    {
                        // Scanning a record stops at the first item whose Index casts to 0; items
                        // after it are never drawn.
                        if ((int)item.Index == 0) { break; }

                        if (item.Addition == dak)
                        {
                            if (item.Value == float.MinValue)
                            {
                                // float.MinValue is passed through as is; it matches
                                // DefaultNullValue, so the point becomes a gap.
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

                if (project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count != 0)
                {
                    // After the records, one extra point per line is added from LastData for this
                    // channel and addition.
                    AS60ConversionItem ai = project[graphIndex].Data.LastData(CutDownType.CutDown1, ch, dak);
                    j = ColorCount;
                    // Unlike the loop above, this loop does not filter by Addition. Every item up
                    // to the first zero Index is appended, so the order of ai.CalcItems alone
                    // decides which line each value goes to.
                    foreach (AS60ConversionItems item in ai.CalcItems)
                    {
                        if ((int)item.Index == 0) { break; }

                        LineList[j].Add(ai.EventDateTime, item.Value);
                        j++;
                    }
                }
            }

        }


        /// <summary>
        /// グラフの描画（リアルタイム測定時）
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        public override void DrawGraph(Steema.TeeChart.TChart chart, AS60ConversionProject project, int graphIndex)
        {
            base.DrawGraph(chart, project, graphIndex);

            // Depends on InitGraph having put the data lines at indexes 0–215; a different series
            // at any of these indexes makes the cast throw.
            FastLine[] fl = new FastLine[216];

            // 折れ線クリア
            for (int i = 0; i < 216; i++)
            {
                fl[i] = (FastLine)chart[i];
                fl[i].BeginUpdate();
                fl[i].Clear();
                // With Order None, Add appends points in call order instead of inserting them
                // sorted. DrawGraph leaves the order at None afterwards.
                fl[i].XValues.Order = ValueListOrder.None;
                fl[i].AutoRepaint = false;
            }
            try
            {

                // The offsets 0, 9, 18, 27, 36 and 45 are the group starts within the first block,
                // matching the color layout in InitGraphValue. X and Lvx share the channel
                // validity check with Lvax, and so on.
                DrawGraphCommon(fl, project, graphIndex, 0, VibrationChannel.X, DataAdditionKind.Lvx);
                DrawGraphCommon(fl, project, graphIndex, 9, VibrationChannel.Y, DataAdditionKind.Lvy);
                DrawGraphCommon(fl, project, graphIndex, 18, VibrationChannel.Z, DataAdditionKind.Lvz);

                DrawGraphCommon(fl, project, graphIndex, 27, VibrationChannel.X, DataAdditionKind.Lvax);
                DrawGraphCommon(fl, project, graphIndex, 36, VibrationChannel.Y, DataAdditionKind.Lvay);
                DrawGraphCommon(fl, project, graphIndex, 45, VibrationChannel.Z, DataAdditionKind.Lvaz);

            }
            finally
            {
                // Runs even if drawing throws, so no line is left with updates suspended or
                // repainting off.
                for (int i = 0; i < 216; i++)
                {
                    fl[i].EndUpdate();
                    fl[i].AutoRepaint = true;

                }

            }
        }


        /// <summary>
        /// グラフの描画（カットダウン変更時）
        /// </summary>
        /// <param name="LineSeries"></param>
        /// <param name="cIndex"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        /// <param name="chart"></param>
        /// <param name="ColorCount"></param>
        /// <param name="ch"></param>
        /// <param name="dak"></param>
        private void DrawCutDownCommon(FastLine LineSeries, CutDownType cIndex, AS60ConversionProject project, int graphIndex, Steema.TeeChart.TChart chart, int ColorCount, VibrationChannel ch, DataAdditionKind dak)
        {
            // Same pattern as DrawGraphCommon, but for any cut-down type. It picks target lines
            // from chart.Series by absolute index instead of using the passed LineSeries, which is
            // overwritten before use.
            int j = 0;
            int k = 0;
            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch) == true)
            {
                for (int i = 0; i < project[graphIndex].Data.CutDown[cIndex].Count; i++)
                {
                    j = ColorCount;
                    // Absolute line index = block start + group start. Example: if (int)cIndex is
                    // 2 and ColorCount is 18, k starts at 2 × 54 + 18 = 126.
                    k = (int)cIndex * 54 + ColorCount;
                    foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[cIndex][i].CalcItems)
                    {
                        if ((int)item.Index == 0) { break; }

                        if (item.Addition == dak)
                        {
                            LineSeries = (FastLine)chart.Series[k];
                            if (item.Value == float.MinValue)
                            {
                                LineSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, float.MinValue);
                            }
                            else
                            {
                                LineSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, item.Value);
                                // When the interval is positive and longer than the sampling
                                // cycle, a null point is added one sampling cycle after each real
                                // value. On a stair line this ends the step there and leaves a gap
                                // until the next record. Example: interval 1000 and cycle 100 give
                                // a value at t and a null at t + 100 ms. The two values are
                                // compared directly, and the cycle is used as milliseconds.
                                if (project[graphIndex].Data.InformationData.GetIntervalTime > 0 &&
                                    project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle)
                                {
                                    LineSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime.AddMilliseconds(
                                                        project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                                }
                            }
                            j++;
                            k++;
                        }
                    }
                }

                if (project[graphIndex].Data.CutDown[cIndex].Count != 0)
                {
                    // As in DrawGraphCommon, the LastData point is appended to every line of the
                    // group without an Addition filter, until an item with Index 0.
                    AS60ConversionItem ai = project[graphIndex].Data.LastData(cIndex, ch, dak);
                    j = ColorCount;
                    k = (int)cIndex * 54 + ColorCount;
                    foreach (AS60ConversionItems item in ai.CalcItems)
                    {
                        if ((int)item.Index == 0) { break; }

                        LineSeries = (FastLine)chart.Series[k];
                        LineSeries.Add(ai.EventDateTime, item.Value);
                        j++;
                        k++;
                    }
                }
            }
        }



        /// <summary>
        /// グラフの描画（カットダウン変更時）
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="graphIndex"></param>
        /// <param name="cIndex"></param>
        public override void DrawCutDown(Steema.TeeChart.TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex)
        {
            // Redraws one cut-down type's block of 54 lines. It clears the block, loads that
            // type's records into the project, draws all six addition groups, and empties the
            // loaded records. It then sorts each line by time, because points were appended out of
            // order.
            base.DrawCutDown(chart, project, start, end, graphIndex, cIndex);

            FastLine fl = new FastLine();

            // 折れ線クリア
            for (int i = (int)cIndex * 54; i < ((int)cIndex * 54) + 54; i++)
            {
                // Only this cut-down type's block is cleared; the other blocks keep their points.
                fl = (FastLine)chart.Series[i];
                fl.Clear();
                fl.XValues.Order = ValueListOrder.None;
                fl.AutoRepaint = false;
            }
            try
            {
                // カットダウンした後のデータの取得方法
                if (cIndex == CutDownType.CutDown4)
                {
                    // CutDown4 is loaded from the start time alone. The other types also use the
                    // end time and the cut-down type.
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
                }

                // These calls read project[graphIndex].Data.CutDown[cIndex], so they must follow
                // the load above.
                DrawCutDownCommon(fl, cIndex, project, graphIndex, chart, 0, VibrationChannel.X, DataAdditionKind.Lvx);
                DrawCutDownCommon(fl, cIndex, project, graphIndex, chart, 9, VibrationChannel.Y, DataAdditionKind.Lvy);
                DrawCutDownCommon(fl, cIndex, project, graphIndex, chart, 18, VibrationChannel.Z, DataAdditionKind.Lvz);
                DrawCutDownCommon(fl, cIndex, project, graphIndex, chart, 27, VibrationChannel.X, DataAdditionKind.Lvax);
                DrawCutDownCommon(fl, cIndex, project, graphIndex, chart, 36, VibrationChannel.Y, DataAdditionKind.Lvay);
                DrawCutDownCommon(fl, cIndex, project, graphIndex, chart, 45, VibrationChannel.Z, DataAdditionKind.Lvaz);

                // The loaded records are discarded once drawn. Another redraw must go through
                // DrawCutDown again, which reloads them.
                project[graphIndex].Data.CutDown[cIndex].Clear();

            }
            finally
            {
                // Runs even on failure, so each line gets repainting back on and its points
                // sorted.
                for (int i = (int)cIndex * 54; i < ((int)cIndex * 54) + 54; i++)
                {
                    fl = (FastLine)chart.Series[i];
                    fl.AutoRepaint = true;
                    // Ascending order plus Sort puts the gap nulls and the LastData points, which
                    // were appended at the end, back in time order.
                    fl.XValues.Order = ValueListOrder.Ascending;
                    fl.XValues.Sort();
                }
            }
        }

        #region 測定マーカー
        /// <summary>
        /// 過大・過小マーカーの描画
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        public override void DrawOverUnderMarker(Steema.TeeChart.TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Each of the six over/under Gantt series is cleared and refilled with one bar per
            // range, from StartDate to EndDate, at y = 91 on the right axis. Over ranges use
            // OverAreaColor and under ranges use UnderAreaColor.
            Gantt gc = (Gantt)chart[AnalysisConstVM55.GraphOverXMarker];
            gc.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X).Count; i++)
            {
                gc.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[i].StartDate, project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }
            gc = (Gantt)chart[AnalysisConstVM55.GraphOverYMarker];
            gc.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y).Count; i++)
            {
                gc.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[i].StartDate, project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }
            gc = (Gantt)chart[AnalysisConstVM55.GraphOverZMarker];
            gc.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z).Count; i++)
            {
                gc.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[i].StartDate, project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }
            gc = (Gantt)chart[AnalysisConstVM55.GraphUnderXMarker];
            gc.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X).Count; i++)
            {
                gc.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[i].StartDate, project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }
            gc = (Gantt)chart[AnalysisConstVM55.GraphUnderYMarker];
            gc.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y).Count; i++)
            {
                gc.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[i].StartDate, project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }
            gc = (Gantt)chart[AnalysisConstVM55.GraphUnderZMarker];
            gc.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z).Count; i++)
            {
                gc.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[i].StartDate, project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }
        }

        /// <summary>
        /// 測定マーカー、ポーズマーカー、ユーザーマーカーの描画
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        public override void DrawMarker(Steema.TeeChart.TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Marker 4 down to marker 1, then pause and user markers, each drawn as bars at y =
            // 85. Marker n takes MeasMarkerColor[n − 1], so that color list needs at least four
            // entries.
            Gantt gc = (Gantt)chart[AnalysisConstVM55.GraphMarker4];
            gc.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker4List.Count; i++)
            {
                gc.Add(project[graphIndex].Data.InformationData.Marker4List[i].StartDate, project[graphIndex].Data.InformationData.Marker4List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[3]);
            }
            gc = (Gantt)chart[AnalysisConstVM55.GraphMarker3];
            gc.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker3List.Count; i++)
            {
                gc.Add(project[graphIndex].Data.InformationData.Marker3List[i].StartDate, project[graphIndex].Data.InformationData.Marker3List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[2]);
            }
            gc = (Gantt)chart[AnalysisConstVM55.GraphMarker2];
            gc.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker2List.Count; i++)
            {
                gc.Add(project[graphIndex].Data.InformationData.Marker2List[i].StartDate, project[graphIndex].Data.InformationData.Marker2List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[1]);
            }
            gc = (Gantt)chart[AnalysisConstVM55.GraphMarker1];
            gc.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker1List.Count; i++)
            {
                gc.Add(project[graphIndex].Data.InformationData.Marker1List[i].StartDate, project[graphIndex].Data.InformationData.Marker1List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[0]);
            }
            gc = (Gantt)chart[AnalysisConstVM55.GraphPauseMarker];
            gc.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.PauseDataList.Count; i++)
            {
                gc.Add(project[graphIndex].Data.InformationData.PauseDataList[i].StartDate, project[graphIndex].Data.InformationData.PauseDataList[i].EndDate, 85, ColorInfo.Instance().PauseMarkerColor);
            }
            gc = (Gantt)chart[AnalysisConstVM55.GraphUserMarker];
            gc.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UserMarkerList.Count; i++)
            {
                gc.Add(project[graphIndex].Data.InformationData.UserMarkerList[i].StartDate, project[graphIndex].Data.InformationData.UserMarkerList[i].EndDate, 85, ColorInfo.Instance().UserMarkerColor);
            }
        }

        /// <summary>
        /// サウンドマーカーの描画
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        public override void DrawSoundMarker(Steema.TeeChart.TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Sound ranges are drawn at y = 106.5 on the right axis, using SoundAreaColor.
            Gantt gc = (Gantt)chart[AnalysisConstVM55.GraphSoundMarker];
            gc.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.SoundList.Count; i++)
            {
                gc.Add(project[graphIndex].Data.InformationData.SoundList[i].StartDate, project[graphIndex].Data.InformationData.SoundList[i].EndDate, 106.5, ColorInfo.Instance().SoundAreaColor);
            }
        }

        /// <summary>
        /// 無効エリアの描画
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        public override void DrawInvalidArea(Steema.TeeChart.TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Invalid ranges are drawn at y = 50. Their bar height is set in InitGraph and
            // ResetGanttSize, not here.
            Gantt gc = (Gantt)chart[AnalysisConstVM55.GraphInvalidArea];
            gc.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.InvalidList.Count; i++)
            {
                gc.Add(project[graphIndex].Data.InformationData.InvalidList[i].StartDate, project[graphIndex].Data.InformationData.InvalidList[i].EndDate, 50, ColorInfo.Instance().InvalidAreaColor);
            }
        }

        #endregion


        /// <summary>
        /// カーソルの数値（カーソルを合わせた数値）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override string CursorValueToString(float value)
        {
            // Cursor values and calculated values are formatted the same way, both by
            // MeasDataToString.
            return StringAdapter.MeasDataToString(value);
        }

        /// <summary>
        /// 編集の数値（計算結果の数値）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override string CalcValueToString(float value)
        {
            return StringAdapter.MeasDataToString(value);
        }

        #region 画面オプションリスト


        /// <summary>
        /// 表示選択に項目を追加
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        /// <param name="ch"></param>
        /// <param name="dk"></param>
        /// <param name="dak"></param>
        protected void AddDisplayListView(System.Windows.Forms.ListView listView, AS60ConversionProject project, int graphIndex, VibrationChannel ch, DataKind dk, DataAdditionKind dak)
        {
            // Adds one row for each project data item that matches both this addition and this
            // data kind. Nothing is added when the channel is not valid. The item is kept in the
            // row's Tag so InitDisplaySettings can set its Disp flag later.
            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch) == true)
            {
                foreach (CalcItemsBase item in project[graphIndex].Data.InformationData.DataItem.Items)
                {

                    if (item.Addition == dak && item.Index == dk)
                    {
                        // The test comes after the match, so a matched item whose kind casts to 0
                        // adds no row and ends the scan.
                        if ((int)item.Index == 0) { break; }

                        var listitem = listView.Items.Add(StringAdapter.VibrationToStr(dk, dak));
                        //addでstaticテキストのまま追加 他は項目名は変わらない
                        listitem.Tag = item; //itemは何でも入れられるのでtagに入れておく
                        // Lets the empty sub-item added next have its own style instead of the
                        // row's.
                        listitem.UseItemStyleForSubItems = false;
                        listitem.SubItems.Add("");
                    }
                }
            }
        }

        /// <summary>
        /// 表示選択の項目初期化
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        public override void InitDisplaySettings(System.Windows.Forms.ListView listView, AS60ConversionProject project, int graphIndex)
        {

            // Rebuilds the list from scratch, so rows from an earlier call cannot remain.
            listView.Items.Clear();

            //任意の位置にアイテム追加

            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Leq, DataAdditionKind.Lvx);
            // Rows follow a fixed order: additions Lvx, Lvy, Lvz, Lvax, Lvay, Lvaz, and within
            // each the kinds Leq, Lmax, Lmin, LN1–LN5, for up to 48 rows.
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lmax, DataAdditionKind.Lvx);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lmin, DataAdditionKind.Lvx);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN1, DataAdditionKind.Lvx);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN2, DataAdditionKind.Lvx);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN3, DataAdditionKind.Lvx);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN4, DataAdditionKind.Lvx);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN5, DataAdditionKind.Lvx);

            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Leq, DataAdditionKind.Lvy);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lmax, DataAdditionKind.Lvy);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lmin, DataAdditionKind.Lvy);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN1, DataAdditionKind.Lvy);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN2, DataAdditionKind.Lvy);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN3, DataAdditionKind.Lvy);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN4, DataAdditionKind.Lvy);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN5, DataAdditionKind.Lvy);

            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Leq, DataAdditionKind.Lvz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lmax, DataAdditionKind.Lvz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lmin, DataAdditionKind.Lvz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN1, DataAdditionKind.Lvz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN2, DataAdditionKind.Lvz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN3, DataAdditionKind.Lvz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN4, DataAdditionKind.Lvz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN5, DataAdditionKind.Lvz);

            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Leq, DataAdditionKind.Lvax);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lmax, DataAdditionKind.Lvax);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lmin, DataAdditionKind.Lvax);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN1, DataAdditionKind.Lvax);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN2, DataAdditionKind.Lvax);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN3, DataAdditionKind.Lvax);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN4, DataAdditionKind.Lvax);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN5, DataAdditionKind.Lvax);

            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Leq, DataAdditionKind.Lvay);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lmax, DataAdditionKind.Lvay);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lmin, DataAdditionKind.Lvay);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN1, DataAdditionKind.Lvay);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN2, DataAdditionKind.Lvay);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN3, DataAdditionKind.Lvay);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN4, DataAdditionKind.Lvay);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN5, DataAdditionKind.Lvay);

            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Leq, DataAdditionKind.Lvaz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lmax, DataAdditionKind.Lvaz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lmin, DataAdditionKind.Lvaz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN1, DataAdditionKind.Lvaz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN2, DataAdditionKind.Lvaz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN3, DataAdditionKind.Lvaz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN4, DataAdditionKind.Lvaz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN5, DataAdditionKind.Lvaz);


            // CalcItem is read by row position, not by kind. Its order must match the rows
            // actually added, and it needs at least as many entries as there are rows.
            for (int i = 0; i < listView.Items.Count; i++)
            {
                listView.Items[i].Checked = project[graphIndex].Analysis.CalcItem[i];

                CalcItemsBase cbase = (CalcItemsBase)listView.Items[i].Tag;
                // The same flag is written to the data item kept in the row's Tag, so the item's
                // Disp matches the checkbox.
                cbase.Disp = project[graphIndex].Analysis.CalcItem[i];
            }
        }

        #endregion

    }
}
