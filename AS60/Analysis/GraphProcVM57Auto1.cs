/*
 * Builds and fills a TeeChart chart for automatic vibration level records with X, Y and Z
 * channels. InitGraph creates every series in a fixed order: first the 216 level lines made by
 * InitGraphValue, then the Gantt bars, a cursor line, a point line and a shape. The other methods
 * find those series again by position, either through chart[i] or through AnalysisConstVM57
 * constants, so that order must not change. DrawGraph and DrawCutDown copy cut-down points from
 * the project into blocks of 54 lines, one line per data kind and addition kind. The Draw*Marker
 * methods refill the Gantt bars from interval lists, and InitDisplaySettings builds a checkable
 * list whose rows match Analysis.CalcItem by position.
 */
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart;
using Steema.TeeChart.Export;
using Steema.TeeChart.Styles;
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using System.Drawing.Printing;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// VM-57自動振動レベル計記録表示対応
    /// </summary>
    /// 
    public class GraphProcVM57Auto1 : GraphProc
    {
        // 共通初期化表示処理
        public override void InitGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Chart設定初期化
            chart.Chart.Series.Clear();
            // Tools and series were cleared just above, so the series added below get positions
            // counted from zero. Code elsewhere looks each one up by that position.
            chart.Chart.Tools.Clear();
            // The axes are fixed by hand, and the right axis starts at 0 to 100. The Gantt bars
            // drawn later are placed on this axis at Y values 50, 85, 91 and 106.5. ResetGanttSize
            // later rescales the right axis to the chart height.
            chart.Chart.Axes.Left.Automatic = false;
            chart.Chart.Axes.Bottom.Automatic = false;
            chart.Chart.Axes.Right.Automatic = false;
            chart.Chart.Axes.Top.Automatic = false;
            chart.Chart.Axes.Right.Minimum = 0;
            chart.Chart.Axes.Right.Maximum = 100;

            // グループ数初期化
            InitGraphValue(chart, project, graphIndex);

            // 0番目バー（X方向の下限）初期化
            Gantt GanttSeries1 = new Gantt(chart.Chart);
            // InitGraphValue has already added 216 line series, so this first Gantt bar sits at
            // position 216. Each bar after it takes the next position.
            GanttSeries1.Pointer.VertSize = 3;
            GanttSeries1.VertAxis = VerticalAxis.Right;
            GanttSeries1.XValues.DateTime = true;

            // 1番目バー（Y方向の下限）初期化
            Gantt GanttSeries2 = new Gantt(chart.Chart);
            GanttSeries2.Pointer.VertSize = 3;
            GanttSeries2.VertAxis = VerticalAxis.Right;
            GanttSeries2.XValues.DateTime = true;

            // 2番目バー（Z方向の下限）初期化
            Gantt GanttSeries3 = new Gantt(chart.Chart);
            GanttSeries3.Pointer.VertSize = 3;
            GanttSeries3.VertAxis = VerticalAxis.Right;
            GanttSeries3.XValues.DateTime = true;

            // 3番目バー（X方向の超過）初期化
            Gantt GanttSeries4 = new Gantt(chart.Chart);
            GanttSeries4.Pointer.VertSize = 3;
            GanttSeries4.VertAxis = VerticalAxis.Right;
            GanttSeries4.XValues.DateTime = true;

            // 4番目バー（Y方向の超過）初期化
            Gantt GanttSeries5 = new Gantt(chart.Chart);
            GanttSeries5.Pointer.VertSize = 3;
            GanttSeries5.VertAxis = VerticalAxis.Right;
            GanttSeries5.XValues.DateTime = true;

            // 5番目バー（Z方向の超過）初期化
            Gantt GanttSeries6 = new Gantt(chart.Chart);
            GanttSeries6.Pointer.VertSize = 3;
            GanttSeries6.VertAxis = VerticalAxis.Right;
            GanttSeries6.XValues.DateTime = true;

            // 6番目バー（マーカー4）初期化
            Gantt GanttSeries7 = new Gantt(chart.Chart);
            GanttSeries7.Pointer.VertSize = 3;
            GanttSeries7.VertAxis = VerticalAxis.Right;
            GanttSeries7.XValues.DateTime = true;

            // 7番目バー（マーカー3）初期化
            Gantt GanttSeries8 = new Gantt(chart.Chart);
            GanttSeries8.Pointer.VertSize = 3;
            GanttSeries8.VertAxis = VerticalAxis.Right;
            GanttSeries8.XValues.DateTime = true;

            // 8番目バー（マーカー2）初期化
            Gantt GanttSeries9 = new Gantt(chart.Chart);
            GanttSeries9.Pointer.VertSize = 3;
            GanttSeries9.VertAxis = VerticalAxis.Right;
            GanttSeries9.XValues.DateTime = true;

            // 9番目バー（マーカー1）初期化。
            Gantt GanttSeries10 = new Gantt(chart.Chart);
            GanttSeries10.Pointer.VertSize = 3;
            GanttSeries10.VertAxis = VerticalAxis.Right;
            GanttSeries10.XValues.DateTime = true;

            // 10番目バー（ポーズ）初期化。
            Gantt GanttSeries11 = new Gantt(chart.Chart);
            GanttSeries11.Pointer.VertSize = 3;
            GanttSeries11.VertAxis = VerticalAxis.Right;
            GanttSeries11.XValues.DateTime = true;

            // 11番目バー（ユーザーマーカー）初期化。
            Gantt GanttSeries12 = new Gantt(chart.Chart);
            GanttSeries12.Pointer.VertSize = 3;
            GanttSeries12.VertAxis = VerticalAxis.Right;
            GanttSeries12.XValues.DateTime = true;

            // 12番目バー（無効区間）初期化
            Gantt GanttSeries13 = new Gantt(chart.Chart);
            // Only the invalid-area bar gets its thickness from the chart. ResetGanttSize
            // recomputes this value whenever it is called.
            GanttSeries13.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
            GanttSeries13.VertAxis = VerticalAxis.Right;
            GanttSeries13.XValues.DateTime = true;

            // 13番目バー（録音区間）初期化
            Gantt GanttSeries14 = new Gantt(chart.Chart);
            // The sound bar is 12 thick, while the marker and over/under bars are 3.
            GanttSeries14.Pointer.VertSize = 12;
            GanttSeries14.VertAxis = VerticalAxis.Right;
            GanttSeries14.XValues.DateTime = true;

            // 14番目バー（カーソル）初期化
            FastLine LineSeries8 = new FastLine(chart.Chart);
            // An alpha of 0 makes this red line fully transparent. DrawGraph gives it points at
            // the measurement start and end, and it stays invisible.
            LineSeries8.Color = Color.FromArgb(0, Color.Red);
            LineSeries8.VertAxis = VerticalAxis.Left;
            LineSeries8.Active = true;
            LineSeries8.XValues.DateTime = true;

            // 15番目（ライン）初期化
            Line LineSeries9 = new Line(chart.Chart);
            // A line height of 0 together with visible 3×3 circle pointers shows this series as
            // separate dots.
            LineSeries9.LineHeight = 0;
            LineSeries9.Pointer.VertSize = 3;
            LineSeries9.Pointer.HorizSize = 3;
            LineSeries9.Pointer.Style = PointerStyles.Circle;
            LineSeries9.Pointer.VertSize = 3;
            LineSeries9.Pointer.Visible = true;

            // 16番目（シェイプ）
            Shape ShapeSeries1 = new Shape(chart.Chart);
            ShapeSeries1.Style = ShapeStyles.Rectangle;
            // An alpha of 90 out of 255 makes the rectangle a see-through yellow.
            ShapeSeries1.Color = Color.FromArgb(90, Color.Yellow);
            ShapeSeries1.VertAxis = VerticalAxis.Right;
            // Both corners sit at X = double.MinValue and span Y from -1000 to 1000 on the right
            // axis. This is the shape's starting content.
            ShapeSeries1.Add(double.MinValue, -1000);
            ShapeSeries1.Add(double.MinValue, 1000);
        }

        /// <summary>
        /// Rescales the right axis, which all Gantt bars use, to the current chart height. It then
        /// resizes the invalid-area bar and repaints.
        /// </summary>
        public override void ResetGanttSize(TChart chart)
        {
            // The ratio is the chart height divided by 138. At a height of 138, ratio = 1, so
            // Maximum = 100 and Minimum = 0, the same as InitGraph sets. At a height of 276, ratio
            // = 2, so Maximum = 97 + 6 = 103 and Minimum = 103 − 206 = −103.
            double ratio = (double)chart.Height / (100.0 + 3 + 35);
            chart.Axes.Right.Maximum = 97.0 + (3.0 * ratio);
            chart.Axes.Right.Minimum = chart.Axes.Right.Maximum - (chart.Axes.Right.Maximum * ratio);

            // The series found by this constant is cast to Gantt. The constant must point at the
            // invalid-area bar created in InitGraph.
            Gantt Index14 = (Gantt)chart[AnalysisConstVM57.GraphInvalidArea];
            Index14.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
            chart.Refresh();
        }

        /// <summary>
        /// Adds the 216 level lines as the first series of the chart. Each line's colour comes from
        /// the configured gradation, based on its data kind and addition kind. The project and
        /// graphIndex arguments are not read here.
        /// </summary>
        protected override void InitGraphValue(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // The 216 lines form 4 blocks of 54. Each block holds 6 addition kinds × 9 data kinds.
            // DrawCutDown fills block number (int)cIndex, and DrawGraph fills the first block from
            // CutDown1.
            for (int i = 0; i < 216; i++)
            { 
                // NumSeries =216
                // 計算演算結果のラインの初期化
                FastLine LineSeries = new FastLine(chart.Chart);
                // float.MinValue is also the value the draw methods add for a missing reading.
                LineSeries.DefaultNullValue = (float.MinValue);
                LineSeries.LinePen.Width = 1;
                LineSeries.XValues.DateTime = true;

                DataKind ClrKind;
                // i % 9 selects the data kind inside each group of 9. For example, i = 100 gives
                // 100 % 9 = 1, which is Leq.
                switch (i % 9)
                {
                    case 0: ClrKind = DataKind.Lv; break;
                    case 1: ClrKind = DataKind.Leq; break;
                    case 2: ClrKind = DataKind.Lmax; break;
                    case 3: ClrKind = DataKind.Lmin; break;
                    case 4: ClrKind = DataKind.LN1; break;
                    case 5: ClrKind = DataKind.LN2; break;
                    case 6: ClrKind = DataKind.LN3; break;
                    case 7: ClrKind = DataKind.LN4; break;
                    case 8: ClrKind = DataKind.LN5; break;
                    default: ClrKind = DataKind.Leq; break;
                }

                // 軸ごとのライン色設定
                if ((i % (9 * 6)) >= 0 &&
                    (i % (9 * 6)) <= 8)
                {
                    LineSeries.Color =
                        AS60Config.Instance().AnalysisConfig.VM55GradationList[
                        (int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(
                        ClrKind, DataAdditionKind.Lvx);
                }
                else
                    if ((i % (9 * 6)) >= 9 &&
                        (i % (9 * 6)) <= 17)
                    {
                        LineSeries.Color =
                            AS60Config.Instance().AnalysisConfig.VM55GradationList[
                            (int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(
                            ClrKind, DataAdditionKind.Lvy);
                    }
                    else
                        if ((i % (9 * 6)) >= 18 &&
                            (i % (9 * 6)) <= 26)
                        {
                            LineSeries.Color =
                                AS60Config.Instance().AnalysisConfig.VM55GradationList[
                                (int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(
                                ClrKind, DataAdditionKind.Lvz);
                        }
                        else
                            if ((i % (9 * 6)) >= 27 &&
                                (i % (9 * 6)) <= 35)
                            {
                                LineSeries.Color =
                                    AS60Config.Instance().AnalysisConfig.VM55GradationList[
                                    (int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(
                                    ClrKind, DataAdditionKind.Lvax);
                            }
                            else
                                if ((i % (9 * 6)) >= 36 &&
                                    (i % (9 * 6)) <= 44)
                                {
                                    LineSeries.Color =
                                        AS60Config.Instance().AnalysisConfig.VM55GradationList[
                                        (int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(
                                        ClrKind, DataAdditionKind.Lvay);
                                }
                                else
                                    if ((i % (9 * 6)) >= 45 &&
                                        (i % (9 * 6)) <= 53)
                                    {
                                        LineSeries.Color =
                                            AS60Config.Instance().AnalysisConfig.VM55GradationList[
                                            (int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(
                                            ClrKind, DataAdditionKind.Lvaz);
                                    }
            }
        }

        // グラフの表示処理
        /// <summary>
        /// CutDown1のポイントを折れ線グラフに追加する
        /// </summary>
        private void AddLineDataCutDown1(FastLine[] LineList, AS60ConversionProject project, int graphIndex, VibrationChannel ch, int StartIdx, DataAdditionKind dak)
        {
            // For each CutDown1 point, adds one sample to the lines starting at StartIdx. The k-th
            // calc item (counting from 0) whose Addition equals dak goes to LineList[StartIdx +
            // k]. The order of CalcItems therefore decides which line gets which value. With 9
            // lines per addition kind, at most 9 matching items per point stay inside their block.
            int idx = 0;
            // If the channel is not valid, nothing is added and these lines stay empty after
            // DrawGraph cleared them.
            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                // すべてのポイントに対して回す。
                for (int i = 0; i < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; i++)
                {
                    // The index restarts at StartIdx for each point, so the same item position
                    // always feeds the same line.
                    idx = StartIdx;
                    foreach (AS60ConversionItems Item in project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].CalcItems)
                    {
                        // A DataKind.NoData entry ends the list, and items after it are ignored.
                        if (Item.Index == DataKind.NoData)
                            break;

                        if (Item.Addition == dak)
                        {
                            // float.MinValue is added unchanged. It is the DefaultNullValue set on
                            // these lines in InitGraphValue.
                            if (Item.Value == float.MinValue)
                            {
                                LineList[idx].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, float.MinValue);
                            }
                            else
                            {
                                LineList[idx].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, Item.Value);
                            }
                            // Only items with the matching addition kind advance the index. Items
                            // with other addition kinds are skipped and use no line.
                            idx++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Redraws the first block of 54 lines from CutDown1 and resets the transparent cursor
        /// line. All 216 lines are cleared first. Only series 0–53 get points here, so the other
        /// blocks stay empty until DrawCutDown fills them.
        /// </summary>
        public override void DrawGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            FastLine[] LineList = new FastLine[216];

            // カーソル用のラインを初期化
            FastLine LineSeries8 = (FastLine)chart[AnalysisConstVM57.GraphDummy];
            // The cursor line is given exactly two points, at the measurement StartDate and
            // EndDate, both with Y = 0.
            LineSeries8.Clear();
            LineSeries8.Add(project[graphIndex].Data.InformationData.StartDate, 0);
            LineSeries8.Add(project[graphIndex].Data.InformationData.EndDate, 0);

            for (int i = 0; i < 216; i++)
            {
                // 計算演算結果のライン
                LineList[i] = (FastLine)chart[i];
                // Batched mode: updates are paused, repainting is off and the X order is set to
                // None. Points are appended without sorting, and the single sort happens in the
                // finally block.
                LineList[i].BeginUpdate();
                LineList[i].Clear();
                LineList[i].XValues.Order = ValueListOrder.None;
                LineList[i].AutoRepaint = false;
            }

            // The six calls start at offsets 0, 9, 18, 27, 36 and 45, matching the colour runs in
            // InitGraphValue. Channel X is checked for both Lvx and Lvax, Y for Lvy and Lvay, and
            // Z for Lvz and Lvaz.
            try
            {
                // CutDown1のデータを描画
                AddLineDataCutDown1(LineList, project, graphIndex, VibrationChannel.X, 0, DataAdditionKind.Lvx);
                AddLineDataCutDown1(LineList, project, graphIndex, VibrationChannel.Y, 9, DataAdditionKind.Lvy);
                AddLineDataCutDown1(LineList, project, graphIndex, VibrationChannel.Z, 18, DataAdditionKind.Lvz);
                AddLineDataCutDown1(LineList, project, graphIndex, VibrationChannel.X, 27, DataAdditionKind.Lvax);
                AddLineDataCutDown1(LineList, project, graphIndex, VibrationChannel.Y, 36, DataAdditionKind.Lvay);
                AddLineDataCutDown1(LineList, project, graphIndex, VibrationChannel.Z, 45, DataAdditionKind.Lvaz);
            }
            finally
            {
                // This runs even if adding points throws, so every line leaves batched mode and
                // becomes visible again.
                for (int i = 0; i < 216; i++)
                {
                    LineList[i].EndUpdate();
                    LineList[i].AutoRepaint = true;
                    LineList[i].XValues.Order = ValueListOrder.Ascending;
                    // The X values are sorted once by time, now that all points are in and the
                    // ascending order is restored.
                    LineList[i].XValues.Sort();
                }
            }
        }

        // CutDownよりグラフにDrawを行う。
        private void DrawCutDownCommon(FastLine LineSeries, CutDownType cIndex, int pointIndex, AS60ConversionProject project, int graphIndex, TChart chart, int ColorCount, VibrationChannel ch, DataAdditionKind dak)
        {
            // Adds one cut-down point's values to the block of 54 lines for cIndex. The LineSeries
            // argument is overwritten for each item, so the value passed in is never used.
            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                // The block starts at (int)cIndex × 54, and the caller's ColorCount picks the run
                // inside it. For example, (int)cIndex = 1 with ColorCount = 18 starts at 72. The
                // first Lvz item goes to series 72, the second to 73, and so on.
                int ColorOffset = ((int)cIndex * (3 * 3 * 3) * 2) + ColorCount;
                foreach (AS60ConversionItems Item in project[graphIndex].Data.CutDown[cIndex][pointIndex].CalcItems)
                {
                    if (Item.Index == DataKind.NoData)
                        break;

                    if (Item.Addition == dak)
                    {
                        // The series is found by its absolute position in chart.Series. This is
                        // valid because InitGraphValue added the 216 lines first.
                        LineSeries = (FastLine)chart.Series[ColorOffset];
                        if (Item.Value == float.MinValue)
                        {
                            LineSeries.Add(project[graphIndex].Data.CutDown[cIndex][pointIndex].EventDateTime, float.MinValue);
                        }
                        else
                        {
                            LineSeries.Add(project[graphIndex].Data.CutDown[cIndex][pointIndex].EventDateTime, Item.Value);
                            // In Leq mode, when the interval is positive and longer than the
                            // sampling cycle, each real value is followed by an extra point.
                            if (project[graphIndex].Data.InformationData.GetIntervalTime > 0 &&
                                project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle &&
                                project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                            {
                                // The extra point is one sampling cycle (in milliseconds) after
                                // the event time, with value float.MinValue, the line's null
                                // value. For example, with an event at 10:00:00.000 and a 100 ms
                                // cycle, the pair is (10:00:00.000, value) followed by
                                // (10:00:00.100, MinValue).
                                LineSeries.Add(project[graphIndex].Data.CutDown[cIndex][pointIndex].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                            }
                        }
                        // Only matching items move to the next series, the same way
                        // AddLineDataCutDown1 advances its index.
                        ColorCount++;
                        ColorOffset++;
                    }
                }
            }
        }

        /// <summary>
        /// Redraws one cut-down type between start and end into its own block of 54 lines. It
        /// prepares the block, loads the data, adds every point through DrawCutDownCommon, then
        /// empties the project's cut-down list. The finally block re-sorts the lines, and this
        /// happens even if loading fails.
        /// </summary>
        public override void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex)
        {
            // The base class step runs first, before any line of this block is cleared.
            base.DrawCutDown(chart, project, start, end, graphIndex, cIndex);

            // This instance is only a placeholder. The variable is reassigned to a chart series in
            // each loop below and in DrawCutDownCommon.
            FastLine LineSeries = new FastLine();

            // 未接続時でもライン表示設定のみ設定しておく。
            for (int i = (int)cIndex * (3 * 3 * 3) * 2;
                 i < ((int)cIndex * (3 * 3 * 3) * 2) + (3 * 3 * 3) * 2;
                 i++)
            {
                // 計算演算結果のライン
                LineSeries = (FastLine)chart.Series[i];
                // The loop covers positions (int)cIndex × 54 up to (int)cIndex × 54 + 53. Lines
                // are cleared and set to unsorted, no-repaint mode even when a channel is invalid
                // and gets no points.
                LineSeries.Clear();
                LineSeries.XValues.Order = ValueListOrder.None;
                LineSeries.AutoRepaint = false;
            }

            try
            {
                // CutDown4 is loaded from start only. Every other type is loaded with start, end
                // and its cut-down type.
                if (cIndex == CutDownType.CutDown4)
                {
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
                }

                // The points are read from CutDown[cIndex] only after the load call above has run.
                for (int i = 0; i < project[graphIndex].Data.CutDown[cIndex].Count; i++)
                {
                    // Offsets 0, 9, 18, 27, 36 and 45 select the six addition kinds in the same
                    // order as InitGraphValue's colours.
                    DrawCutDownCommon(LineSeries, cIndex, i, project, graphIndex, chart, 0, VibrationChannel.X, DataAdditionKind.Lvx);
                    DrawCutDownCommon(LineSeries, cIndex, i, project, graphIndex, chart, 9, VibrationChannel.Y, DataAdditionKind.Lvy);
                    DrawCutDownCommon(LineSeries, cIndex, i, project, graphIndex, chart, 9 * 2, VibrationChannel.Z, DataAdditionKind.Lvz);
                    DrawCutDownCommon(LineSeries, cIndex, i, project, graphIndex, chart, 9 * 3, VibrationChannel.X, DataAdditionKind.Lvax);
                    DrawCutDownCommon(LineSeries, cIndex, i, project, graphIndex, chart, 9 * 4, VibrationChannel.Y, DataAdditionKind.Lvay);
                    DrawCutDownCommon(LineSeries, cIndex, i, project, graphIndex, chart, 9 * 5, VibrationChannel.Z, DataAdditionKind.Lvaz);
                }
                // 再描画を行うとメモリーリーク。再描画を行いたい場合は再度設定を行うように修正。 
                // RawDataの項目が消える
                project[graphIndex].Data.CutDown[cIndex].Clear();
            }
            finally
            {
                // Runs in the finally block so the block's lines always get repainting and
                // ascending X order back.
                for (int i = (int)cIndex * (3 * 3 * 3) * 2;
                     i < ((int)cIndex * (3 * 3 * 3) * 2) + (3 * 3 * 3) * 2;
                     i++)
                {
                    LineSeries = (FastLine)chart.Series[i];
                    LineSeries.AutoRepaint = true;
                    LineSeries.XValues.Order = ValueListOrder.Ascending;
                    LineSeries.XValues.Sort();
                }
            }
        }

        // 超過区間描画。
        public override void DrawOverUnderMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Each of the six over/under bars is cleared and refilled from its channel's list. One
            // bar is added per interval from StartDate to EndDate at Y = 91 on the right axis.
            // Over intervals use OverAreaColor and under intervals use UnderAreaColor. An empty
            // list leaves that bar empty.
            Gantt ganttSeries = (Gantt)chart[AnalysisConstVM57.GraphOverXMarker];
            ganttSeries.Clear();
            // The list for channel X is fetched again for the count and for each field. The Y and
            // Z blocks below follow the same pattern with their own channel.
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X).Count; i++)
            {
                ganttSeries.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[i].StartDate,
                                project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[i].EndDate,
                                91, ColorInfo.Instance().OverAreaColor);
            }

            ganttSeries = (Gantt)chart[AnalysisConstVM57.GraphOverYMarker];
            ganttSeries.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y).Count; i++)
            {
                ganttSeries.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[i].StartDate,
                                project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[i].EndDate,
                                91, ColorInfo.Instance().OverAreaColor);
            }

            ganttSeries = (Gantt)chart[AnalysisConstVM57.GraphOverZMarker];
            ganttSeries.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z).Count; i++)
            {
                ganttSeries.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[i].StartDate,
                                project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[i].EndDate,
                                91, ColorInfo.Instance().OverAreaColor );
            }

            // The under-limit bars use the same height of 91 as the over-limit bars.
            ganttSeries = (Gantt)chart[AnalysisConstVM57.GraphUnderXMarker];
            ganttSeries.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X).Count; i++)
            {
                ganttSeries.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[i].StartDate,
                                project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[i].EndDate,
                                91, ColorInfo.Instance().UnderAreaColor );
            }

            ganttSeries = (Gantt)chart[AnalysisConstVM57.GraphUnderYMarker];
            ganttSeries.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y).Count; i++)
            {
                ganttSeries.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[i].StartDate,
                                project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[i].EndDate,
                                91, ColorInfo.Instance().UnderAreaColor );
            }


            ganttSeries = (Gantt)chart[AnalysisConstVM57.GraphUnderZMarker];
            ganttSeries.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z).Count; i++)
            {
                ganttSeries.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[i].StartDate,
                                project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[i].EndDate,
                                91, ColorInfo.Instance().UnderAreaColor );
            }
        }

        // マーカー描画
        public override void DrawMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Refills the four measurement-marker bars, the pause bar and the user-marker bar, all
            // at Y = 85. Marker n uses MeasMarkerColor[n − 1], so Marker4 uses index 3 and Marker1
            // uses index 0.
            Gantt ganttSeries = (Gantt)chart[AnalysisConstVM57.GraphMarker4];
            ganttSeries.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker4List.Count; i++)
            {
                ganttSeries.Add(project[graphIndex].Data.InformationData.Marker4List[i].StartDate,
                                project[graphIndex].Data.InformationData.Marker4List[i].EndDate,
                                85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[3] );
            }

            ganttSeries = (Gantt)chart[AnalysisConstVM57.GraphMarker3];
            ganttSeries.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker3List.Count; i++)
            {
                ganttSeries.Add(project[graphIndex].Data.InformationData.Marker3List[i].StartDate,
                                project[graphIndex].Data.InformationData.Marker3List[i].EndDate,
                                85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[2]);
            }

            ganttSeries = (Gantt)chart[AnalysisConstVM57.GraphMarker2];
            ganttSeries.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker2List.Count; i++)
            {
                ganttSeries.Add(project[graphIndex].Data.InformationData.Marker2List[i].StartDate,
                                project[graphIndex].Data.InformationData.Marker2List[i].EndDate,
                                85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[1]);
            }

            ganttSeries = (Gantt)chart[AnalysisConstVM57.GraphMarker1];
            ganttSeries.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker1List.Count; i++)
            {
                ganttSeries.Add(project[graphIndex].Data.InformationData.Marker1List[i].StartDate,
                                project[graphIndex].Data.InformationData.Marker1List[i].EndDate,
                                85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[0]);
            }

            // Pause intervals share the height of 85 with the markers but use PauseMarkerColor.
            ganttSeries = (Gantt)chart[AnalysisConstVM57.GraphPauseMarker];
            ganttSeries.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.PauseDataList.Count; i++)
            {
                ganttSeries.Add(project[graphIndex].Data.InformationData.PauseDataList[i].StartDate,
                                project[graphIndex].Data.InformationData.PauseDataList[i].EndDate,
                                85, ColorInfo.Instance().PauseMarkerColor);
            }

            // User markers are drawn last, at the same height of 85, in UserMarkerColor.
            ganttSeries = (Gantt)chart[AnalysisConstVM57.GraphUserMarker];
            ganttSeries.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UserMarkerList.Count; i++)
            {
                ganttSeries.Add(project[graphIndex].Data.InformationData.UserMarkerList[i].StartDate,
                                project[graphIndex].Data.InformationData.UserMarkerList[i].EndDate,
                                85, ColorInfo.Instance().UserMarkerColor );
            }
        }

        // 録音マーカー描画
        public override void DrawSoundMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Refills the sound bar with one bar per SoundList interval at Y = 106.5. This is
            // above the 0–100 range InitGraph sets, so it can only fall inside the axis once
            // ResetGanttSize raises Right.Maximum past 100, which happens at chart heights above
            // 138.
            Gantt ganttSeries = (Gantt)chart[AnalysisConstVM57.GraphSoundMarker];
            ganttSeries.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.SoundList.Count; i++)
            {
                ganttSeries.Add(project[graphIndex].Data.InformationData.SoundList[i].StartDate,
                                project[graphIndex].Data.InformationData.SoundList[i].EndDate,
                                106.5, ColorInfo.Instance().SoundAreaColor);
            }
        }

        // 無効区間描画
        public override void DrawInvalidArea(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Refills the invalid-area bar at Y = 50, the middle of the initial 0–100 right axis.
            // Its thickness is set by GetInvalidAreaGanttChartSize.
            Gantt ganttSeries = (Gantt)chart[AnalysisConstVM57.GraphInvalidArea];
            ganttSeries.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.InvalidList.Count; i++)
            {
                ganttSeries.Add(project[graphIndex].Data.InformationData.InvalidList[i].StartDate,
                                project[graphIndex].Data.InformationData.InvalidList[i].EndDate,
                                50, ColorInfo.Instance().InvalidAreaColor);
            }
        }

        #region カーソル用

        // カーソル値表示Format
        public override string CursorValueToString(float value)
        {
            // Cursor readouts use the same measured-data formatting as the statistic values below.
            return StringAdapter.MeasDataToString(value);
        }

        // 統計値表示Format
        public override string CalcValueToString(float value)
        {
            // Statistic values share MeasDataToString with the cursor readout, so both show the
            // same text for the same value.
            return StringAdapter.MeasDataToString(value);
        }

        #endregion

        #region リストビュー表示用

        // 表示設定用プロパティー初期化
        protected void AddDisplayListView(ListView listView, AS60ConversionProject project, int graphIndex, VibrationChannel ch, DataKind dk, DataAdditionKind dak)
        {
            // Adds one list row for each data item whose Addition and Index both match. Nothing is
            // added when the channel is invalid, and later rows then move up by the rows that were
            // skipped.
            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                ListViewItem Item;
                foreach (CalcItemsBase calc in project[graphIndex].Data.InformationData.DataItem.Items)
                {
                    if (calc.Addition == dak && calc.Index == dk)
                    {
                        if (calc.Index == DataKind.NoData)
                            break;

                        // The row text comes from the data kind and addition kind. The calc item
                        // is stored in Tag so InitDisplaySettings can set its Disp flag.
                        Item = listView.Items.Add(StringAdapter.VibrationToStr(dk, dak));
                        Item.Tag = calc;
                        // Turning off the row style lets the value sub-item be styled apart from
                        // the row. The empty sub-item added next holds the current value.
                        Item.UseItemStyleForSubItems = false;
                        // 現在値表示用
                        Item.SubItems.Add("");
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the display list and restores the check state of each row. The 24 calls cover 6
        /// addition kinds × 4 data kinds (Lv, Leq, Lmax, Lmin) in a fixed order. LN1–LN5 are drawn
        /// as lines but get no row here.
        /// </summary>
        public override void InitDisplaySettings(ListView listView, AS60ConversionProject project, int graphIndex)
        {
            // The list is cleared first, so repeated calls do not stack rows.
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

            // 取り込んだファイルからバーをチェックしていく。
            for (int i = 0; i < listView.Items.Count; i++)
            {
                // Row i takes its state from CalcItem[i] purely by position. The row order above
                // must therefore match the saved order, and CalcItem needs at least as many
                // entries as there are rows. The same flag is copied to both the check box and the
                // calc item's Disp.
                listView.Items[i].Checked = project[graphIndex].Analysis.CalcItem[i];
                CalcItemsBase Item = (CalcItemsBase)listView.Items[i].Tag;
                Item.Disp = project[graphIndex].Analysis.CalcItem[i];
            }
        }
        #endregion
    }
}
