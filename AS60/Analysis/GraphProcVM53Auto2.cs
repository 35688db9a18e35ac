/*
 * Builds and fills a TeeChart layout for three-channel (X, Y, Z) vibration data as a GraphProc
 * subclass. InitGraph must run first, because every other method fetches series by position and
 * casts them: 108 stair-step lines (four blocks of 27, each block 3 channels × 9 quantities), 12
 * Gantt bands for over/under ranges and markers, an invalid-area band, a sound band, two cursor
 * series and a shaded rectangle. DrawGraph refills the lines from the CutDown1 records.
 * DrawCutDown reloads one block for a time range and then empties that cut-down's buffer. The
 * marker methods clear and refill their bands, and InitDisplaySettings builds a list whose row
 * order lines up with Analysis.CalcItem.
 */
using System;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Drameza.ELVERIX.AS60.DataProcess;
using System.Drawing;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// VM-53用グラフ処理(GraphProcVM53の特殊版)
    /// </summary>
    public class GraphProcVM53Auto2 : GraphProc
    {
        /// <summary>
        /// グラフの初期化処理
        /// </summary>
        /// <param name="chart">描画するChart</param>
        /// <param name="project">描画対象</param>
        /// <param name="graphIndex">描画対象のインデックス</param>
        public override void InitGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Clearing series and tools first makes the series created below start again at index
            // 0, so their creation order fixes every index that the Draw methods and the
            // AnalysisConstVM constants look up.
            chart.Chart.Series.Clear();
            chart.Chart.Tools.Clear();
            //Axes
            chart.Chart.Axes.Left.Automatic = false;    // X軸,Y軸,Z軸,Leq
            chart.Chart.Axes.Bottom.Automatic = false;  // 時刻
            chart.Chart.Axes.Right.Automatic = false;   // マーカ
            chart.Chart.Axes.Top.Automatic = false;     // マーカテキスト
            // 0..100 is also what ResetGanttSize computes at the default chart height: scale 1
            // gives max 97+3 = 100 and min 100-100 = 0.
            chart.Chart.Axes.Right.Minimum = 0.0;
            chart.Chart.Axes.Right.Maximum = 100.0;

            //--------------------------------------------------------------------
            //各系列
            //--------------------------------------------------------------------
            //0-107 カットダウン毎 X,Y,Z:Leq,Lmax,Lmin,LN1,LN2,LN3,LN4,LN5
            //Gantt X:UnderAreaColor 108
            //Gantt Y:UnderAreaColor 109
            //Gantt Z:UnderAreaColor 110
            //Gantt X:OverAreaColor 111
            //Gantt Y:OverAreaColor 112
            //Gantt Z:OverAreaColor 113
            //Gantt MeasMarker4  114
            //Gantt MeasMarker3  115
            //Gantt MeasMarker2  116
            //Gantt MeasMarker1  117
            //Gantt PauseMarker  118
            //Gantt UserMarker   119
            //Gantt 不感地帯     120
            //Gantt SoundMarker  121
            InitGraphValue(chart, project, graphIndex);

            // These twelve bands are created straight after the 108 lines from InitGraphValue, so
            // they take indices 108-119 in the order the list above gives. Each is drawn 3 high on
            // the right axis.
            Gantt ganttChart;
            for (int i = 0; i < 12; i++)
            {
                ganttChart = new Gantt(chart.Chart);
                ganttChart.Pointer.VertSize = 3;
                ganttChart.VertAxis = VerticalAxis.Right;
                // DateTime X values let the Draw methods add each bar with its DateTime start and
                // end.
                ganttChart.XValues.DateTime = true;
            }
            //不感地帯
            ganttChart = new Gantt(chart.Chart);
            // The invalid-area bar height comes from the base-class helper rather than a constant,
            // so ResetGanttSize can recompute it with the same helper when the chart height
            // changes.
            ganttChart.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
            ganttChart.VertAxis = VerticalAxis.Right;
            ganttChart.XValues.DateTime = true;

            //サウンドマーカー
            ganttChart = new Gantt(chart.Chart);
            // The sound band is 12 high, four times the height of the marker and over/under bands.
            ganttChart.Pointer.VertSize = 12;
            ganttChart.VertAxis = VerticalAxis.Right;
            ganttChart.XValues.DateTime = true;

            //カーソルグラフ
            #region Cursor
            FastLine fastLine8 = new FastLine(chart.Chart);
            // An alpha of 0 makes this line invisible even though it stays Active.
            fastLine8.Color = Color.FromArgb(0, Color.Red);
            fastLine8.VertAxis = VerticalAxis.Left;
            fastLine8.Active = true;            //画面上隅の最大最小作成の前に必要
            fastLine8.XValues.DateTime = true;
            // LineHeight 0 with a visible 3×3 circle pointer draws this series as separate dots.
            Line line2 = new Line(chart.Chart);
            line2.LineHeight = 0;
            line2.Pointer.VertSize = 3;
            line2.Pointer.HorizSize = 3;
            line2.Pointer.Style = PointerStyles.Circle;
            line2.Pointer.VertSize = 3;
            line2.Pointer.Visible = true;
            //陰影
            Shape shape = new Shape(chart.Chart);
            shape.Style = ShapeStyles.Rectangle;
            // Alpha 90 keeps the yellow shading semi-transparent so the lines under it stay
            // visible.
            shape.Color = Color.FromArgb(90, Color.Yellow);
            shape.VertAxis = VerticalAxis.Right;
            // Both points sit at X double.MinValue, so the rectangle starts with no width at the
            // far left of the time axis. Its Y span of -1000..1000 is much wider than the 0..100
            // right-axis range set above.
            shape.Add(double.MinValue, -1000);
            shape.Add(double.MinValue, 1000);
            #endregion

        }

        /// <summary>
        /// グラフのサイズをInvalidAreaのグラフに合わせて調整する
        /// </summary>
        /// <param name="chart">描画するChart</param>
        public override void ResetGanttSize(TChart chart)
        {
            // The cast to double avoids integer division. For example, a height of half
            // ChartDefaultSize gives 0.5 rather than 0.
            double ganttSize = chart.Height / (double)AnalysisConstVM.ChartDefaultSize;

            // The range becomes max × scale, so it grows with the chart height. At scale 1 the
            // range is 0..100. At scale 2 (twice the default height), max = 97 + 6 = 103 and min =
            // 103 - 206 = -103, which keeps the bands near the top at roughly the same pixel
            // distance from the edge.
            chart.Axes.Right.Maximum = 97 + 3 * ganttSize;   //Max
            chart.Axes.Right.Minimum = chart.Axes.Right.Maximum - (chart.Axes.Right.Maximum * ganttSize);   //Min

            // The cast succeeds only if InitGraph built the series in its order, so that this
            // constant's index holds a Gantt.
            Gantt ganttChart = (Gantt)chart[AnalysisConstVM.GraphInvalidArea];
            ganttChart.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
            // Refresh repaints at once with the new axis range and bar height.
            chart.Refresh();
        }

        /// <summary>
        /// グラフの初期値設定
        /// </summary>
        /// <param name="chart">描画するChart</param>
        /// <param name="project">描画対象</param>
        /// <param name="graphIndex">描画対象のインデックス</param>
        protected override void InitGraphValue(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            //line
            for (int i = 0; i < 108; i++)
            {
                // The 108 lines form four blocks of 27, and each block holds 3 channels of 9
                // slots. Index = block×27 + channel×9 + slot, matching the offsets used by
                // DrawGraph and DrawCutDown. For example, i = 40 is block 1, 40 % 27 = 13 (Y) and
                // 40 % 9 = 4 (LN2).
                FastLine fastLine = new FastLine(chart.Chart);
                fastLine.LinePen.Width = 1;
                // float.MinValue is also the value the Draw methods add for missing readings and
                // for the end markers in DrawCutDown.
                fastLine.DefaultNullValue = float.MinValue;
                fastLine.TreatNulls = TreatNullsStyle.Ignore;
                // Stairs holds each value level until the next point, so a reading shows as a flat
                // step up to the next timestamp.
                fastLine.Stairs = true;
                fastLine.XValues.DateTime = true;
                DataKind kind = DataKind.Leq;
                // i % 9 gives the same slot as (i % 27) % 9 because 27 is a multiple of 9. Slot 8
                // matches no case and keeps the initial Leq, so series 8, 17, 26 and so on get
                // Leq's colour for their channel.
                switch (i % 9)
                {
                    case 0:
                        kind = DataKind.Leq;
                        break;
                    case 1:
                        kind = DataKind.Lmax;
                        break;
                    case 2:
                        kind = DataKind.Lmin;
                        break;
                    case 3:
                        kind = DataKind.LN1;
                        break;
                    case 4:
                        kind = DataKind.LN2;
                        break;
                    case 5:
                        kind = DataKind.LN3;
                        break;
                    case 6:
                        kind = DataKind.LN4;
                        break;
                    case 7:
                        kind = DataKind.LN5;
                        break;
                }
                // i % 27 is always between 0 and 26, so exactly one branch sets the colour. The
                // colour is taken from the currently selected gradation by quantity and channel.
                if ((i % 27 >= 0) && ((i % 27) <= 8))
                {
                    //X
                    fastLine.Color = AS60Config.Instance().AnalysisConfig.VibrationGradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(kind, DataAdditionKind.Lvx);
                }
                else if ((i % 27 >= 9) && ((i % 27) <= 17))
                {
                    //Y
                    fastLine.Color = AS60Config.Instance().AnalysisConfig.VibrationGradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(kind, DataAdditionKind.Lvy);
                }
                else if ((i % 27 >= 18) && ((i % 27) <= 26))
                {
                    //Z
                    fastLine.Color = AS60Config.Instance().AnalysisConfig.VibrationGradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(kind, DataAdditionKind.Lvz);
                }
            }

        }

        /// <summary>
        /// グラフ描画
        /// </summary>
        /// <param name="chart">描画するChart</param>
        /// <param name="project">描画対象</param>
        /// <param name="graphIndex">描画対象のインデックス</param>
        public override void DrawGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // The base class drawing runs before any series here is touched.
            base.DrawGraph(chart, project, graphIndex);
            // Each chart[i] cast to FastLine depends on InitGraph having created the 108 lines
            // first.
            FastLine[] fastLine = new FastLine[108];
            int count = 0;
            for (int i = 0; i < 108; i++)
            {
                fastLine[i] = (FastLine)chart[i];
                // BeginUpdate, together with AutoRepaint off, holds repainting while many points
                // are added. The finally block undoes both even if loading throws.
                fastLine[i].BeginUpdate();
                fastLine[i].Clear();
                // Order None makes each Add append instead of searching for its sorted place.
                // Unlike DrawCutDown, this method does not set Ascending or sort afterwards.
                fastLine[i].XValues.Order = ValueListOrder.None;
                fastLine[i].AutoRepaint = false;
            }
            try
            {
                // Only the CutDown1 records are drawn here, into fixed series 0-26: X uses offsets
                // 0-8, Y uses 9-17 and Z uses 18-26. A channel that is not valid leaves its nine
                // series empty.
                if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.X))
                {
                    for (int j = 0; j < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; j++)
                    {
                        count = 0;
                        // An item with Index 0 ends the list, and the item's position picks the
                        // series. For example, the third X item goes to series 2, and the third Y
                        // item goes to 11.
                        foreach (AS60ConversionItems conversionItems in project[graphIndex].Data.CutDown[CutDownType.CutDown1][j].VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.X))
                        {
                            if (conversionItems.Index == 0) { break; }
                            // A float.MinValue reading is added unchanged, so it stays the
                            // missing-data value set as DefaultNullValue.
                            if (conversionItems.Value == float.MinValue)
                            {
                                fastLine[count].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][j].EventDateTime, float.MinValue);
                            }
                            else
                            {
                                fastLine[count].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][j].EventDateTime, conversionItems.Value);
                            }
                            count++;
                        }
                    }
                    // After the buffered records, the newest record from LastData is appended to
                    // the same nine series. This step is skipped when CutDown1 holds no records.
                    if (project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count != 0)
                    {
                        AS60ConversionItem data = project[graphIndex].Data.LastData(CutDownType.CutDown1, VibrationChannel.X);
                        count = 0;
                        foreach (AS60ConversionItems conversionItems in data.CalcItems)
                        {
                            if (conversionItems.Index == 0) { break; }
                            fastLine[count].Add(data.EventDateTime, conversionItems.Value);
                            count++;
                        }
                    }
                }
                if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.Y))
                {
                    for (int j = 0; j < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; j++)
                    {
                        // The Y channel starts at series 9 and reuses the same per-item layout as
                        // X.
                        count = 9;
                        foreach (AS60ConversionItems conversionItems in project[graphIndex].Data.CutDown[CutDownType.CutDown1][j].VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.Y))
                        {
                            if (conversionItems.Index == 0) { break; }
                            if (conversionItems.Value == float.MinValue)
                            {
                                fastLine[count].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][j].EventDateTime, float.MinValue);
                            }
                            else
                            {
                                fastLine[count].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][j].EventDateTime, conversionItems.Value);
                            }
                            count++;
                        }
                    }
                    if (project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count != 0)
                    {
                        AS60ConversionItem data = project[graphIndex].Data.LastData(CutDownType.CutDown1, VibrationChannel.Y);
                        count = 9;
                        foreach (AS60ConversionItems conversionItems in data.CalcItems)
                        {
                            if (conversionItems.Index == 0) { break; }
                            fastLine[count].Add(data.EventDateTime, conversionItems.Value);
                            count++;
                        }
                    }
                }
                if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.Z))
                {
                    for (int j = 0; j < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; j++)
                    {
                        // The Z channel starts at series 18.
                        count = 18;
                        foreach (AS60ConversionItems conversionItems in project[graphIndex].Data.CutDown[CutDownType.CutDown1][j].VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.Z))
                        {
                            if (conversionItems.Index == 0) { break; }
                            if (conversionItems.Value == float.MinValue)
                            {
                                fastLine[count].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][j].EventDateTime, float.MinValue);
                            }
                            else
                            {
                                fastLine[count].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][j].EventDateTime, conversionItems.Value);
                            }
                            count++;
                        }
                    }
                    if (project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count != 0)
                    {
                        AS60ConversionItem data = project[graphIndex].Data.LastData(CutDownType.CutDown1, VibrationChannel.Z);
                        count = 18;
                        foreach (AS60ConversionItems conversionItems in data.CalcItems)
                        {
                            if (conversionItems.Index == 0) { break; }
                            fastLine[count].Add(data.EventDateTime, conversionItems.Value);
                            count++;
                        }
                    }
                }
            }
            finally
            {
                // The finally block ends the update and re-enables repainting on all 108 lines,
                // whether or not loading succeeded.
                for (int i = 0; i < 108; i++)
                {
                    fastLine[i].EndUpdate();
                    fastLine[i].AutoRepaint = true;
                }
            }
        }

        /// <summary>
        /// カットダウン描画
        /// </summary>
        /// <param name="chart">描画するChart</param>
        /// <param name="project">描画対象</param>
        /// <param name="start">書換対象の開始時間</param>
        /// <param name="end">書換対象の終了時間</param>
        /// <param name="graphIndex">描画対象のインデックス</param>
        /// <param name="cIndex">カットダウン種類</param>
        public override void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex)
        {
            // The base class drawing runs before this block is reloaded.
            base.DrawCutDown(chart, project, start, end, graphIndex, cIndex);
            int count;
            int i2;
            FastLine fastLine;
            // Only this cut-down's block of 27 series is cleared, from cIndex×27 to cIndex×27+26.
            // For example, a type with value 2 clears series 54-80, and the other blocks keep
            // their points.
            int i = (int)cIndex * 27;
            for (; i < ((int)cIndex) * 27 + 27; i++)
            {
                fastLine = (FastLine)chart.Series[i];
                fastLine.Clear();
                fastLine.XValues.Order = ValueListOrder.None;
                fastLine.AutoRepaint = false;
            }
            try
            {
                // CutDown4 data is loaded by start time alone, while the other types are loaded by
                // start, end and type. Either call fills the CutDown[cIndex] list read below.
                if (cIndex == CutDownType.CutDown4)
                {
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
                }
                if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.X))
                {
                    for (int j = 0; j < project[graphIndex].Data.CutDown[cIndex].Count; j++)
                    {
                        count = 0;
                        // i2 picks the series directly (block start plus channel offset). count
                        // only tracks the position.
                        i2 = (int)cIndex * 27;
                        foreach (AS60ConversionItems conversionItems in project[graphIndex].Data.CutDown[cIndex][j].VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.X))
                        {
                            if (conversionItems.Index == 0) { break; }
                            fastLine = (FastLine)chart.Series[i2];
                            if (conversionItems.Value == float.MinValue)
                            {
                                fastLine.Add(project[graphIndex].Data.CutDown[cIndex][j].EventDateTime, float.MinValue);
                            }
                            else
                            {
                                fastLine.Add(project[graphIndex].Data.CutDown[cIndex][j].EventDateTime, conversionItems.Value);
                                // When the recording interval is longer than the sampling cycle, a
                                // float.MinValue point one sampling cycle after the reading marks
                                // where the reading ends. For example, with cycle 100 and interval
                                // 1000, a reading at 12:00:00.000 gets a marker at 12:00:00.100.
                                // Nothing extra is added when the interval is 0 or no longer than
                                // the cycle.
                                if (project[graphIndex].Data.InformationData.GetIntervalTime > 0 && project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle)
                                {
                                    fastLine.Add(project[graphIndex].Data.CutDown[cIndex][j].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                                }
                            }
                            count++;
                            i2++;
                        }
                    }
                    if (project[graphIndex].Data.CutDown[cIndex].Count != 0)
                    {
                        // The newest record is appended without an end marker.
                        AS60ConversionItem data = project[graphIndex].Data.LastData(cIndex, VibrationChannel.X);
                        count = 0;
                        i2 = (int)cIndex * 27;
                        foreach (AS60ConversionItems conversionItems in data.CalcItems)
                        {
                            if (conversionItems.Index == 0) { break; }
                            fastLine = (FastLine)chart.Series[i2];
                            fastLine.Add(data.EventDateTime, conversionItems.Value);
                            count++;
                            i2++;
                        }
                    }
                }
                if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.Y))
                {
                    for (int j = 0; j < project[graphIndex].Data.CutDown[cIndex].Count; j++)
                    {
                        count = 9;
                        // Y uses the block start plus 9.
                        i2 = (int)cIndex * 27 + 9;
                        foreach (AS60ConversionItems conversionItems in project[graphIndex].Data.CutDown[cIndex][j].VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.Y))
                        {
                            if (conversionItems.Index == 0) { break; }
                            fastLine = (FastLine)chart.Series[i2];
                            if (conversionItems.Value == float.MinValue)
                            {
                                fastLine.Add(project[graphIndex].Data.CutDown[cIndex][j].EventDateTime, float.MinValue);
                            }
                            else
                            {
                                fastLine.Add(project[graphIndex].Data.CutDown[cIndex][j].EventDateTime, conversionItems.Value);
                                if (project[graphIndex].Data.InformationData.GetIntervalTime > 0 && project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle)
                                {
                                    fastLine.Add(project[graphIndex].Data.CutDown[cIndex][j].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                                }
                            }
                            count++;
                            i2++;
                        }
                    }
                    if (project[graphIndex].Data.CutDown[cIndex].Count != 0)
                    {
                        AS60ConversionItem data = project[graphIndex].Data.LastData(cIndex, VibrationChannel.Y);
                        count = 9;
                        i2 = (int)cIndex * 27 + 9;
                        foreach (AS60ConversionItems conversionItems in data.CalcItems)
                        {
                            if (conversionItems.Index == 0) { break; }
                            fastLine = (FastLine)chart.Series[i2];
                            fastLine.Add(data.EventDateTime, conversionItems.Value);
                            count++;
                            i2++;
                        }
                    }
                }
                if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.Z))
                {
                    for (int j = 0; j < project[graphIndex].Data.CutDown[cIndex].Count; j++)
                    {
                        count = 18;
                        // Z uses the block start plus 18.
                        i2 = (int)cIndex * 27 + 18;
                        foreach (AS60ConversionItems conversionItems in project[graphIndex].Data.CutDown[cIndex][j].VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.Z))
                        {
                            if (conversionItems.Index == 0) { break; }
                            fastLine = (FastLine)chart.Series[i2];
                            if (conversionItems.Value == float.MinValue)
                            {
                                fastLine.Add(project[graphIndex].Data.CutDown[cIndex][j].EventDateTime, float.MinValue);
                            }
                            else
                            {
                                fastLine.Add(project[graphIndex].Data.CutDown[cIndex][j].EventDateTime, conversionItems.Value);
                                if (project[graphIndex].Data.InformationData.GetIntervalTime > 0 && project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle)
                                {
                                    fastLine.Add(project[graphIndex].Data.CutDown[cIndex][j].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                                }
                            }
                            count++;
                            i2++;
                        }
                    }
                    if (project[graphIndex].Data.CutDown[cIndex].Count != 0)
                    {
                        AS60ConversionItem data = project[graphIndex].Data.LastData(cIndex, VibrationChannel.Z);
                        count = 18;
                        i2 = (int)cIndex * 27 + 18;
                        foreach (AS60ConversionItems conversionItems in data.CalcItems)
                        {
                            if (conversionItems.Index == 0) { break; }
                            fastLine = (FastLine)chart.Series[i2];
                            fastLine.Add(data.EventDateTime, conversionItems.Value);
                            count++;
                            i2++;
                        }
                    }
                }

                // The buffered records for this cut-down are emptied once drawn. This is inside
                // the try, so an exception leaves them in place.
                project[graphIndex].Data.CutDown[cIndex].Clear();
            }
            finally
            {
                // Points were appended without sorting, including end markers and the newest
                // record. Setting Order back to Ascending and calling Sort restores X order before
                // repainting resumes.
                i = (int)cIndex * 27;
                for (; i < ((int)cIndex) * 27 + 27; i++)
                {
                    fastLine = (FastLine)chart.Series[i];
                    fastLine.AutoRepaint = true;
                    fastLine.XValues.Order = ValueListOrder.Ascending;
                    fastLine.XValues.Sort();
                }
            }
        }

        /// <summary>
        /// OverUnderの表示
        /// </summary>
        /// <param name="chart">描画するChart</param>
        /// <param name="project">描画対象</param>
        /// <param name="graphIndex">描画対象のインデックス</param>
        public override void DrawOverUnderMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            //OverUnder
            Gantt ganttChart = (Gantt)chart[AnalysisConstVM.GraphOverXMarker];  //Gantt X:OverAreaColor
            // Each band is cleared and then gets one bar per over or under interval. All six bands
            // use row 91 on the right axis, so the X, Y and Z bars share that row, and over
            // differs from under only by colour.
            ganttChart.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X).Count; i++)
            {
                ganttChart.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[i].StartDate, project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }
            ganttChart = (Gantt)chart[AnalysisConstVM.GraphOverYMarker]; //Gantt Y:OverAreaColor
            ganttChart.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y).Count; i++)
            {
                ganttChart.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[i].StartDate, project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }
            ganttChart = (Gantt)chart[AnalysisConstVM.GraphOverZMarker];//Gantt Z:OverAreaColor
            ganttChart.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z).Count; i++)
            {
                ganttChart.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[i].StartDate, project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }
            ganttChart = (Gantt)chart[AnalysisConstVM.GraphUnderXMarker]; // Gantt X:UnderAreaColor
            ganttChart.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X).Count; i++)
            {
                ganttChart.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[i].StartDate, project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }
            ganttChart = (Gantt)chart[AnalysisConstVM.GraphUnderYMarker]; // Gantt Y:UnderAreaColor
            ganttChart.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y).Count; i++)
            {
                ganttChart.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[i].StartDate, project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }
            ganttChart = (Gantt)chart[AnalysisConstVM.GraphUnderZMarker]; // Gantt Z:UnderAreaColor
            ganttChart.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z).Count; i++)
            {
                ganttChart.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[i].StartDate, project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }
        }

        /// <summary>
        /// マーカー(測定器側処理)の描画
        /// </summary>
        /// <param name="chart">描画するChart</param>
        /// <param name="project">描画対象</param>
        /// <param name="graphIndex">描画対象のインデックス</param>
        public override void DrawMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            #region マーカー表示
            {
                //表示エリア及び位置(イベントマーカー4個、ポーズマーカー、ユーザーマーカーの6本分)
                Gantt ganttChart = (Gantt)chart[AnalysisConstVM.GraphMarker4];  //Gantt MeasMarker4
                // The measurement-marker bands use row 85. MarkerN takes MeasMarkerColor[N-1], so
                // Marker4 uses index 3 and Marker1 uses index 0.
                ganttChart.Clear();
                for (int i = 0; i < project[graphIndex].Data.InformationData.Marker4List.Count; i++)
                {
                    ganttChart.Add(project[graphIndex].Data.InformationData.Marker4List[i].StartDate, project[graphIndex].Data.InformationData.Marker4List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[3]);
                }
                ganttChart = (Gantt)chart[AnalysisConstVM.GraphMarker3];  //Gantt MeasMarker3
                ganttChart.Clear();
                for (int i = 0; i < project[graphIndex].Data.InformationData.Marker3List.Count; i++)
                {
                    ganttChart.Add(project[graphIndex].Data.InformationData.Marker3List[i].StartDate, project[graphIndex].Data.InformationData.Marker3List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[2]);
                }
                ganttChart = (Gantt)chart[AnalysisConstVM.GraphMarker2];  //Gantt MeasMarker2
                ganttChart.Clear();
                for (int i = 0; i < project[graphIndex].Data.InformationData.Marker2List.Count; i++)
                {
                    ganttChart.Add(project[graphIndex].Data.InformationData.Marker2List[i].StartDate, project[graphIndex].Data.InformationData.Marker2List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[1]);
                }
                ganttChart = (Gantt)chart[AnalysisConstVM.GraphMarker1]; //Gantt MeasMarker1
                ganttChart.Clear();
                for (int i = 0; i < project[graphIndex].Data.InformationData.Marker1List.Count; i++)
                {
                    ganttChart.Add(project[graphIndex].Data.InformationData.Marker1List[i].StartDate, project[graphIndex].Data.InformationData.Marker1List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[0]);
                }

                // Pause and user-marker bars share row 85 with the four measurement markers.
                ganttChart = (Gantt)chart[AnalysisConstVM.GraphPauseMarker]; //Gantt PauseMarker
                ganttChart.Clear();
                for (int i = 0; i < project[graphIndex].Data.InformationData.PauseDataList.Count; i++)
                {
                    ganttChart.Add(project[graphIndex].Data.InformationData.PauseDataList[i].StartDate, project[graphIndex].Data.InformationData.PauseDataList[i].EndDate, 85, ColorInfo.Instance().PauseMarkerColor);
                }
                ganttChart = (Gantt)chart[AnalysisConstVM.GraphUserMarker]; //Gantt UserMarker
                ganttChart.Clear();
                for (int i = 0; i < project[graphIndex].Data.InformationData.UserMarkerList.Count; i++)
                {
                    ganttChart.Add(project[graphIndex].Data.InformationData.UserMarkerList[i].StartDate, project[graphIndex].Data.InformationData.UserMarkerList[i].EndDate, 85, ColorInfo.Instance().UserMarkerColor);
                }
            }
            #endregion
        }

        /// <summary>
        /// サウンドマーカーの描画
        /// </summary>
        /// <param name="chart">描画するChart</param>
        /// <param name="project">描画対象</param>
        /// <param name="graphIndex">描画対象のインデックス</param>
        public override void DrawSoundMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            //表示エリア及び位置
            Gantt ganttChart = (Gantt)chart[AnalysisConstVM.GraphSoundMarker];  //Gantt Sound
            // Row 106.5 is above the 0..100 right-axis range of the default height; each sound
            // interval becomes one bar.
            ganttChart.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.SoundList.Count; i++)
            {
                ganttChart.Add(project[graphIndex].Data.InformationData.SoundList[i].StartDate, project[graphIndex].Data.InformationData.SoundList[i].EndDate, 106.5, ColorInfo.Instance().SoundAreaColor);
            }
        }


        /// <summary>
        /// 不感地帯の描画
        /// </summary>
        /// <param name="chart">描画するChart</param>
        /// <param name="project">描画対象</param>
        /// <param name="graphIndex">描画対象のインデックス</param>
        public override void DrawInvalidArea(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Row 50 is the middle of the default 0..100 range. The bar height comes from
            // GetInvalidAreaGanttChartSize, which ResetGanttSize also uses.
            Gantt ganttChart = (Gantt)chart[AnalysisConstVM.GraphInvalidArea];  //Gantt InvalidArea
            ganttChart.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.InvalidList.Count; i++)
            {
                ganttChart.Add(project[graphIndex].Data.InformationData.InvalidList[i].StartDate, project[graphIndex].Data.InformationData.InvalidList[i].EndDate, 50, ColorInfo.Instance().InvalidAreaColor);
            }
        }

        /// <summary>
        /// カーソルの値を文字列に変換する。
        /// </summary>
        /// <param name="value">カーソル値</param>
        /// <returns>カーソルの値を文字列に変換したもの</returns>
        public override string CursorValueToString(float value)
        {
            // The cursor value is formatted exactly like calculated values in CalcValueToString,
            // because both use MeasDataToString.
            return StringAdapter.MeasDataToString(value);
        }

        /// <summary>
        /// 演算値の値を文字列に変換する。
        /// </summary>
        /// <param name="value">演算値</param>
        /// <returns>演算値の値を文字列に変換したもの</returns>
        public override string CalcValueToString(float value)
        {
            return StringAdapter.MeasDataToString(value);
        }

        /// <summary>
        /// 表示ListViewの初期設定を行う。
        /// </summary>
        /// <param name="listView">表示ListView</param>
        /// <param name="project">測定プロジェクト</param>
        /// <param name="graphIndex">グラフインデックス</param>
        public override void InitDisplaySettings(System.Windows.Forms.ListView listView, AS60ConversionProject project, int graphIndex)
        {
            // The list is rebuilt from scratch each time, with rows in X, Y, Z order and rows of
            // channels that are not valid left out.
            listView.Items.Clear();
            if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.X))
            {
                // An item with Index 0 ends each channel's items, as in the Draw methods.
                foreach (CalcItemsBase item in project[graphIndex].Data.InformationData.DataItem.VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.X))
                {
                    if (item.Index == 0) { break; }
                    // The row text comes from the item's Index and Octave, and the item itself is
                    // kept in Tag for the loop below.
                    ListViewItem listItem = listView.Items.Add(StringAdapter.VibrationToStr(item.Index, item.Octave));
                    listItem.Tag = item;
                    // With UseItemStyleForSubItems off, the blank second column can be styled
                    // apart from the row.
                    listItem.UseItemStyleForSubItems = false;
                    listItem.SubItems.Add("");
                }
            }
            if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.Y))
            {
                foreach (CalcItemsBase item in project[graphIndex].Data.InformationData.DataItem.VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.Y))
                {
                    if (item.Index == 0) { break; }
                    ListViewItem listItem = listView.Items.Add(StringAdapter.VibrationToStr(item.Index, item.Octave));
                    listItem.Tag = item;
                    listItem.UseItemStyleForSubItems = false;
                    listItem.SubItems.Add("");
                }
            }
            if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.Z))
            {
                foreach (CalcItemsBase item in project[graphIndex].Data.InformationData.DataItem.VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.Z))
                {
                    if (item.Index == 0) { break; }
                    ListViewItem listItem = listView.Items.Add(StringAdapter.VibrationToStr(item.Index, item.Octave));
                    listItem.Tag = item;
                    listItem.UseItemStyleForSubItems = false;
                    listItem.SubItems.Add("");
                }
            }
            // Checked state and Disp come from CalcItem by row position in the combined list. If X
            // is not valid, the first Y row takes CalcItem[0], so CalcItem must follow the same
            // order as the rows.
            for (int i = 0; i < listView.Items.Count; i++)
            {
                listView.Items[i].Checked = project[graphIndex].Analysis.CalcItem[i];
                CalcItemsBase item2 = (CalcItemsBase)listView.Items[i].Tag;
                item2.Disp = project[graphIndex].Analysis.CalcItem[i];
            }
        }
    }
}
