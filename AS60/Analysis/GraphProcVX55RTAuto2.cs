/*
 * Draws the VX55RT analysis chart with TeeChart: InitGraph builds a fixed layout of series, and
 * the other methods later find those series by position and fill them. The first series are 4
 * groups of stepped FastLine traces. After them come Gantt rows for over/under ranges, markers,
 * pauses, user markers, invalid areas and sound, and then a few helper series. DrawGraph fills the
 * first group from CutDown1 data. DrawCutDown loads raw data for one cut-down type and fills the
 * 75-series block that starts at (int)cIndex * 75. The marker methods clear and refill their Gantt
 * rows at fixed heights on the right axis, and the display-settings methods build a ListView whose
 * row order is matched to the project's CalcItem flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Steema.TeeChart;
using Steema.TeeChart.Styles;

using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{

    public class GraphProcVX55RTAuto2 : GraphProc
    {
        public override void InitGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Clearing first gives every series added below a predictable position. The other
            // methods fetch series by index (chart[i], chart.Series[i]) and cast them, so adding,
            // removing or reordering any creation step here shifts those indices.
            chart.Chart.Series.Clear();
            chart.Chart.Tools.Clear();

            // Manual axes stop TeeChart from rescaling to the data. The right-axis range set next
            // is the range that ResetGanttSize later recomputes from the chart height.
            chart.Chart.Axes.Left.Automatic = false;
            chart.Chart.Axes.Bottom.Automatic = false;
            chart.Chart.Axes.Right.Automatic = false;
            chart.Chart.Axes.Top.Automatic = false;

            // 0 to 100 is what ResetGanttSize produces when the chart height equals
            // AnalysisConst.ChartDefaultSize: plotOffset 1 gives max 97 + 3 = 100 and min 100 -
            // 100 = 0. The Gantt rows are placed on this axis at heights 91, 85, 50 and 106.5.
            chart.Chart.Axes.Right.Minimum = (double)0;
            chart.Chart.Axes.Right.Maximum = (double)100;


            // This runs before any Gantt is created, so the level FastLines take the lowest series
            // indices from 0 up. DrawGraph and DrawCutDown depend on that when they cast
            // chart[0..299] to FastLine.
            InitGraphValue(chart, project, graphIndex);

            // SeriesData(アンダー X)
            Gantt gantt = new Gantt(chart.Chart);
            // Each Gantt row is 3 pixels tall and sits on the right axis. Its X values are
            // date-times, so the Add(start, end, y, color) calls in the Draw methods place each
            // bar by timestamp.
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            // SeriesData(アンダー Y)
            gantt = new Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            // SeriesData(アンダー Z)
            gantt = new Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            // SeriesData(オーバー X)
            gantt = new Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            // SeriesData(オーバー Y)
            gantt = new Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            // SeriesData(オーバー Z)
            gantt = new Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            // SeriesData(MARKER4)
            gantt = new Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            // SeriesData(MARKER3)
            gantt = new Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            // SeriesData(MARKER2)
            gantt = new Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            // SeriesData(MARKER1)
            gantt = new Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            // SeriesData(一時停止)
            gantt = new Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            // SeriesData(ユーザーマーカー)
            gantt = new Gantt(chart.Chart);
            gantt.Pointer.VertSize = 3;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;

            // SeriesData(一時停止無効エリア)
            gantt = new Gantt(chart.Chart);
            // This row's height depends on the chart. ResetGanttSize recomputes it with the same
            // helper after a resize.
            gantt.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;


            // SeriesData(サウンド区間)
            gantt = new Gantt(chart.Chart);
            // The sound row is 12 pixels tall, thicker than the 3-pixel marker rows.
            gantt.Pointer.VertSize = 12;
            gantt.VertAxis = VerticalAxis.Right;
            gantt.XValues.DateTime = true;


            // CutDownSeries
            FastLine cutDownLine = new FastLine(chart.Chart);
            // Alpha 0 makes this left-axis line fully transparent.
            cutDownLine.Color = System.Drawing.Color.FromArgb(0, System.Drawing.Color.Red);
            cutDownLine.VertAxis = VerticalAxis.Left;
            cutDownLine.Active = true;
            cutDownLine.XValues.DateTime = true;

            // SeriesData(時刻)
            Line timeSeries = new Line(chart.Chart);
            // LineHeight 0 together with visible 3x3 circle pointers draws the points without a
            // connecting line.
            timeSeries.LineHeight = 0;
            timeSeries.Pointer.VertSize = 3;
            timeSeries.Pointer.HorizSize = 3;
            timeSeries.Pointer.Style = PointerStyles.Circle;
            timeSeries.Pointer.VertSize = 3;
            timeSeries.Pointer.Visible = true;

            // 編集中シリーズ
            Shape editingSeries = new Shape(chart.Chart);
            // Semi-transparent yellow rectangle (alpha 90) on the right axis.
            editingSeries.Style = ShapeStyles.Rectangle;
            editingSeries.Color = System.Drawing.Color.FromArgb(90, System.Drawing.Color.Yellow);
            editingSeries.VertAxis = VerticalAxis.Right;
            // Both corners start at x = double.MinValue, so the rectangle has no width and lies
            // before any date. The y span of -1000 to 1000 is wider than the right-axis range set
            // above.
            editingSeries.Add(double.MinValue, -1000);
            editingSeries.Add(double.MinValue, 1000);
        }

        /// <summary>
        /// Creates 4 groups of grad.Count stepped FastLines, and line j of each group takes colour
        /// j of the first VX55RT gradation entry. DrawGraph casts the first 300 series, and
        /// DrawCutDown works in blocks of 75 starting at (int)cIndex * 75. These groups line up
        /// with those offsets only when grad.Count is 75, which gives 300 lines.
        /// </summary>
        protected override void InitGraphValue(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Index 0 is read directly, so the gradation list must hold at least one entry.
            VX55RTGradationData grad = AS60Config.Instance().AnalysisConfig.VX55RTGradationList[0];

            //初期データ作成
            for (int k = 0; k < 4; k++)
            {
                for (int j = 0; j < grad.Count; j++)
                {
                    FastLine fastLine = new FastLine(chart.Chart);
                    // float.MinValue is the null marker. The Draw methods add this value for
                    // invalid samples, and with DoNotPaint the line leaves a gap at that time.
                    fastLine.DefaultNullValue = +float.MinValue;
                    fastLine.LinePen.Width = 1;   // 線の太さ(ピクセル)			
                    fastLine.TreatNulls = TreatNullsStyle.DoNotPaint;			//データがnull(無効値)のとき、どんな線を描くか（描かない、隣り合った点とつなげる、切り替える）
                    fastLine.Stairs = true;           //ステップチャートの表示制御が有効か無効化を制御する。
                    fastLine.XValues.DateTime = true;
                    fastLine.Color = grad[j].Color;
                }
            }
        }
        /// <summary>
        /// Rescales the right axis to the chart height and then resizes the invalid-area row. Here
        /// plotOffset = Height / ChartDefaultSize, max = 97 + 3 * plotOffset and min = max * (1 -
        /// plotOffset).
        /// </summary>
        public override void ResetGanttSize(TChart chart)
        {
            // The divisor is cast to double, so a height below ChartDefaultSize gives a fraction
            // rather than 0.
            double plotOffset = chart.Height / (double)AnalysisConst.ChartDefaultSize;
            chart.Axes.Right.Maximum = (double)(97.0F + (3.0F * plotOffset));
            // Example: plotOffset 0.5 gives max 98.5 and min 98.5 - 49.25 = 49.25, while
            // plotOffset 1 gives back the 0 to 100 set in InitGraph.
            chart.Axes.Right.Minimum = chart.Axes.Right.Maximum - (chart.Axes.Right.Maximum * plotOffset);

            // The cast assumes that the series at GraphInvalidArea is the invalid-area Gantt
            // created in InitGraph.
            Gantt invalidAreaGantt = (Gantt)chart[AnalysisConstVX55RT.GraphInvalidArea];
            invalidAreaGantt.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
            chart.Refresh();
        }
        /// <summary>
        /// Redraws the first 300 FastLines from CutDown1 data. Every line is put into update mode,
        /// cleared and switched to unordered X values. DrawGraphCommon then fills six fixed
        /// channel/kind pairs plus the band pairs from GetBandCh. The finally block ends the
        /// updates and turns repaint back on even if drawing throws.
        /// </summary>
        public override void DrawGraph(TChart chart, AS60ConversionProject project, int graphIndex, DataDisplayKind kind)
        {
            // 12 * 25 = 300 covers the 4 blocks of 75 lines created in InitGraphValue.
            FastLine[] LineList = new FastLine[12 * 25];

            // The three-argument base overload is used here, so kind reaches only DrawGraphCommon.
            base.DrawGraph(chart, project, graphIndex);

            for (int i = 0; i < 12 * 25; i++)
            {
                LineList[i] = (FastLine)chart[i];
                LineList[i].BeginUpdate();
                LineList[i].Clear();
                // Order None lets Add append points without re-sorting. Points arrive in the order
                // of the cut-down list, and repainting stays off until the finally block.
                LineList[i].XValues.Order = ValueListOrder.None;
                LineList[i].AutoRepaint = false;
            }
            try
            {
                DrawGraphCommon(LineList, project, graphIndex, VibrationChannel.X, DataAdditionKind.Lvx, kind);
                DrawGraphCommon(LineList, project, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvy, kind);
                DrawGraphCommon(LineList, project, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvz, kind);
                DrawGraphCommon(LineList, project, graphIndex, VibrationChannel.X, DataAdditionKind.Lvax, kind);
                DrawGraphCommon(LineList, project, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvay, kind);
                DrawGraphCommon(LineList, project, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz, kind);

                // 追加された5バンドのみ
                Dictionary<DataAdditionKind, VibrationChannel> dict = AnalysisConstVX55RT.GetBandCh();

                // Each key is a data kind, and its value is the channel whose validity decides
                // whether that kind is drawn.
                foreach (KeyValuePair<DataAdditionKind, VibrationChannel> kv in dict)
                {
                    DrawGraphCommon(LineList, project, graphIndex, kv.Value, kv.Key, kind);
                }
            }
            finally
            {
                // This runs even after an exception, so no line is left in BeginUpdate with
                // repaint off. X order stays None here, whereas DrawCutDown restores Ascending and
                // sorts.
                for (int i = 0; i < 12 * 25; i++)
                {
                    LineList[i].EndUpdate();
                    LineList[i].AutoRepaint = true;
                }
            }
        }

        /// <summary>
        /// Appends one trace for data kind dak, and only when channel ch is valid in the project's
        /// information data. The target is LineList[chIndex], where chIndex is dak's position in
        /// VX55RTLvDispList with no block offset, so the points go to the CutDown1 block.
        /// </summary>
        private void DrawGraphCommon(FastLine[] LineList, AS60ConversionProject project, int graphIndex, VibrationChannel ch, DataAdditionKind dak, DataDisplayKind kind)
        {
            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                {
                    {
                        int chIndex = 0;

                        for (int ii = 0; ii < CommonConst.VX55RTLvDispList.Length; ii++)
                        {
                            if (CommonConst.VX55RTLvDispList[ii] == dak)
                            {
                                chIndex = ii;
                                break;
                            }
                        }

                        // Adds at most one point per CutDown1 entry, placed at that entry's
                        // EventDateTime.
                        for (int i = 0; i < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; i++)
                        {

                            foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].VX55RTOctaveData(project[graphIndex].Data.InformationData, kind))
                            {
                                if (item.Index == 0)
                                {
                                    // ソートされているので0のデータが来たらそれ以後のデータはない
                                    break;
                                }

                                // Only the first item that matches dak is used. The break after
                                // each Add stops the scan of that entry's items.
                                if (item.Addition == dak)
                                {
                                    // An invalid value is stored as float.MinValue. That equals
                                    // the DefaultNullValue set in InitGraphValue, so DoNotPaint
                                    // leaves a gap at this time.
                                    if (item.Value == float.MinValue)
                                    {
                                        LineList[chIndex].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, +float.MinValue);
                                        break;
                                    }

                                    LineList[chIndex].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, item.Value);
                                    break;
                                }
                            }
                        }

                        //最終値を読み込む
                        if (project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count != 0)
                        {
                            // After the CutDown1 entries, one more point from LastDataVX55_57RT is
                            // added at its own EventDateTime. This is skipped when CutDown1 is
                            // empty.
                            AS60ConversionItem lastData = project[graphIndex].Data.LastDataVX55_57RT(CutDownType.CutDown1, kind);

                            foreach (AS60ConversionItems item in lastData.CalcItems)
                            {
                                if (item.Index == 0)
                                {
                                    // ソートされているので0のデータが来たらそれ以後のデータはない
                                    break;
                                }

                                // Items that don't match are passed over with continue, and the
                                // first match is added and ends the loop.
                                if (item.Addition != dak)
                                {
                                    continue;
                                }
                                LineList[chIndex].Add(lastData.EventDateTime, item.Value);
                                break;
                            }

                        }

                    }
                }
            }
        }
        /// <summary>
        /// Works like DrawGraphCommon, with the same channel check and dak lookup. It reads
        /// CutDown[cIndex] instead and writes to chart series (int)cIndex * 75 plus dak's position.
        /// The LineSeries argument is only a working variable, because the target is fetched again
        /// from chart.Series before each Add.
        /// </summary>
        private void DrawCutDownCommon(FastLine LineSeries, CutDownType cIndex, AS60ConversionProject project, int graphIndex, TChart chart, VibrationChannel ch, DataAdditionKind dak, DataDisplayKind kind)
        {
            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                {
                    {
                        int chIndex = 0;

                        for (int ii = 0; ii < CommonConst.VX55RTLvDispList.Length; ii++)
                        {
                            if (CommonConst.VX55RTLvDispList[ii] == dak)
                            {
                                chIndex = ii;
                                break;
                            }
                        }

                        // Example: if (int)cIndex is 2 and dak sits at position 5 in
                        // VX55RTLvDispList, the series is 2 * 75 + 5 = 155, inside the block that
                        // DrawCutDown has just cleared.
                        chIndex = (int)cIndex * 75 + chIndex;

                        for (int i = 0; i < project[graphIndex].Data.CutDown[cIndex].Count; i++)
                        {
                            foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[cIndex][i].VX55RTOctaveData(project[graphIndex].Data.InformationData, kind))
                            {
                                if (item.Index == 0)
                                {
                                    // ソートされているので0のデータが来たらそれ以後のデータはない
                                    break;
                                }

                                if (item.Addition == dak)
                                {
                                    LineSeries = (FastLine)chart.Series[chIndex];

                                    if (item.Value == float.MinValue)
                                    {
                                        LineSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, +float.MinValue);
                                        break;
                                    }

                                    LineSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, item.Value);

                                    // When samples are spaced further apart than the sampling
                                    // cycle (interval > 0 and interval > cycle), a null point is
                                    // added one cycle after each value. With Stairs on, the step
                                    // then holds for one cycle and breaks instead of running on to
                                    // the next sample. Example: interval 10000 and cycle 1000 give
                                    // the value at t and a null at t + 1000 ms.
                                    if (project[graphIndex].Data.InformationData.GetIntervalTime > 0 &&
                                        project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle)
                                    {
                                        LineSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), +float.MinValue);
                                    }

                                    break;
                                }
                            }
                        }

                        //最終値を読み込む
                        if (project[graphIndex].Data.CutDown[cIndex].Count != 0)
                        {
                            // The final point from LastDataVX55_57RT gets no trailing null point.
                            AS60ConversionItem lastData = project[graphIndex].Data.LastDataVX55_57RT(cIndex, kind);

                            foreach (AS60ConversionItems item in lastData.CalcItems)
                            {
                                if (item.Index == 0)
                                {
                                    // ソートされているので0のデータが来たらそれ以後のデータはない
                                    break;
                                }

                                if (item.Addition != dak)
                                {
                                    continue;
                                }
                                LineSeries = (FastLine)chart.Series[chIndex];
                                LineSeries.Add(lastData.EventDateTime, item.Value);
                                break;
                            }

                        }


                    }
                }
            }

        }

        /// <summary>
        /// Loads raw data for one cut-down type and redraws its 75 series, at indices (int)cIndex *
        /// 75 through (int)cIndex * 75 + 74.
        /// </summary>
        public override void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex, DataDisplayKind kind)
        {
            base.DrawCutDown(chart, project, start, end, graphIndex, cIndex);

            // The instance created here is replaced by a chart series in the loop below before it
            // is used.
            FastLine LineSeries = new FastLine();

            int startIndex = (int)cIndex * 75;

            for (int i = startIndex; i < (int)cIndex * 75 + 75; i++)
            {
                LineSeries = (FastLine)chart.Series[i];
                // Unlike DrawGraph, this method doesn't call BeginUpdate; repaint is held off only
                // through AutoRepaint false.
                LineSeries.Clear();
                LineSeries.XValues.Order = ValueListOrder.None;
                LineSeries.AutoRepaint = false;
            }
            try
            {
                // CutDown4 loads by start time alone, while the other types load by start, end and
                // cut-down index.
                if (cIndex == CutDownType.CutDown4)
                {
                    //データを読み込む
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
                }



                DrawCutDownCommon(LineSeries, cIndex, project, graphIndex, chart, VibrationChannel.X, DataAdditionKind.Lvx, kind);

                DrawCutDownCommon(LineSeries, cIndex, project, graphIndex, chart, VibrationChannel.Y, DataAdditionKind.Lvy, kind);

                DrawCutDownCommon(LineSeries, cIndex, project, graphIndex, chart, VibrationChannel.Z, DataAdditionKind.Lvz, kind);

                DrawCutDownCommon(LineSeries, cIndex, project, graphIndex, chart, VibrationChannel.X, DataAdditionKind.Lvax, kind);

                DrawCutDownCommon(LineSeries, cIndex, project, graphIndex, chart, VibrationChannel.Y, DataAdditionKind.Lvay, kind);

                DrawCutDownCommon(LineSeries, cIndex, project, graphIndex, chart, VibrationChannel.Z, DataAdditionKind.Lvaz, kind);
                // 追加された5バンドのみ
                {
                    Dictionary<DataAdditionKind, VibrationChannel> dict = AnalysisConstVX55RT.GetBandCh();

                    foreach (KeyValuePair<DataAdditionKind, VibrationChannel> kv in dict)
                    {
                        DrawCutDownCommon(LineSeries, cIndex, project, graphIndex, chart, kv.Value, kv.Key, kind);
                    }

                    // The loaded entries are cleared once every data kind is drawn, so a later
                    // DrawCutDown has to load them again. This line sits inside try, so it is
                    // skipped if drawing throws.
                    project[graphIndex].Data.CutDown[cIndex].Clear();
                }

            }
            finally
            {
                // Points were added unordered. Setting Ascending and sorting the X values puts
                // each line back in time order before repainting resumes.
                startIndex = (int)cIndex * 75;

                for (int i = startIndex; i < (int)cIndex * 75 + 75; i++)
                {
                    LineSeries = (FastLine)chart.Series[i];
                    LineSeries.AutoRepaint = true;
                    LineSeries.XValues.Order = ValueListOrder.Ascending;
                    LineSeries.XValues.Sort();
                }
            }

        }

        /// <summary>
        /// Refills the six over/under Gantt rows from the per-channel lists. Each row is cleared
        /// first, so repeated calls don't duplicate bars. Over and under bars share height 91 and
        /// differ only by colour.
        /// </summary>
        public override void DrawOverUnderMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            //OverMarker描画
            Gantt markerGantt = (Gantt)chart[AnalysisConstVX55RT.GraphOverXMarker];
            markerGantt.Clear();
            // The list is fetched again on each access, and each entry becomes one bar from
            // StartDate to EndDate.
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X).Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[i].StartDate,
                            project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[i].EndDate,
                            91, ColorInfo.Instance().OverAreaColor);
            }
            markerGantt = (Gantt)chart[AnalysisConstVX55RT.GraphOverYMarker];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y).Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[i].StartDate,
                            project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[i].EndDate,
                            91, ColorInfo.Instance().OverAreaColor);
            }
            markerGantt = (Gantt)chart[AnalysisConstVX55RT.GraphOverZMarker];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z).Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[i].StartDate,
                            project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[i].EndDate,
                            91, ColorInfo.Instance().OverAreaColor);
            }

            //UnderMarker描画
            markerGantt = (Gantt)chart[AnalysisConstVX55RT.GraphUnderXMarker];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X).Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[i].StartDate,
                            project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[i].EndDate,
                            91, ColorInfo.Instance().UnderAreaColor);
            }
            markerGantt = (Gantt)chart[AnalysisConstVX55RT.GraphUnderYMarker];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y).Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[i].StartDate,
                            project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[i].EndDate,
                            91, ColorInfo.Instance().UnderAreaColor);
            }
            markerGantt = (Gantt)chart[AnalysisConstVX55RT.GraphUnderZMarker];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z).Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[i].StartDate,
                            project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[i].EndDate,
                            91, ColorInfo.Instance().UnderAreaColor);
            }
        }

        /// <summary>
        /// Uses the same clear-and-refill pattern at height 85 for markers 4 to 1, pauses and user
        /// markers. Marker N takes MeasMarkerColor[N - 1], so the colour list needs at least four
        /// entries.
        /// </summary>
        public override void DrawMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            Gantt markerGantt = (Gantt)chart[AnalysisConstVX55RT.GraphMarker4];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker4List.Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.Marker4List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker4List[i].EndDate,
                    85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[3]);
            }

            markerGantt = (Gantt)chart[AnalysisConstVX55RT.GraphMarker3];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker3List.Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.Marker3List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker3List[i].EndDate,
                    85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[2]);
            }

            markerGantt = (Gantt)chart[AnalysisConstVX55RT.GraphMarker2];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker2List.Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.Marker2List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker2List[i].EndDate,
                    85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[1]);
            }

            markerGantt = (Gantt)chart[AnalysisConstVX55RT.GraphMarker1];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker1List.Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.Marker1List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker1List[i].EndDate,
                    85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[0]);
            }

            markerGantt = (Gantt)chart[AnalysisConstVX55RT.GraphPauseMarker];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.PauseDataList.Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.PauseDataList[i].StartDate,
                    project[graphIndex].Data.InformationData.PauseDataList[i].EndDate,
                    85, ColorInfo.Instance().PauseMarkerColor);
            }

            markerGantt = (Gantt)chart[AnalysisConstVX55RT.GraphUserMarker];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UserMarkerList.Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.UserMarkerList[i].StartDate,
                    project[graphIndex].Data.InformationData.UserMarkerList[i].EndDate,
                    85, ColorInfo.Instance().UserMarkerColor);

            }
        }

        /// <summary>
        /// Sound bars sit at 106.5, which is above the 100 maximum of the default right axis.
        /// ResetGanttSize raises that maximum as the chart grows, and 97 + 3 * plotOffset reaches
        /// 106.5 at plotOffset of about 3.17.
        /// </summary>
        public override void DrawSoundMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            Gantt soundGantt = (Gantt)chart[AnalysisConstVX55RT.GraphSoundMarker];
            soundGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.SoundList.Count; i++)
            {
                soundGantt.Add(project[graphIndex].Data.InformationData.SoundList[i].StartDate,
                    project[graphIndex].Data.InformationData.SoundList[i].EndDate,
                    106.5, ColorInfo.Instance().SoundAreaColor);
            }
        }


        /// <summary>
        /// Invalid areas are drawn at height 50. Their row height is set by
        /// GetInvalidAreaGanttChartSize in InitGraph and ResetGanttSize.
        /// </summary>
        public override void DrawInvalidArea(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            Gantt invalidAreaGantt = (Gantt)chart[AnalysisConstVX55RT.GraphInvalidArea];
            invalidAreaGantt.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.InvalidList.Count; i++)
            {
                invalidAreaGantt.Add(project[graphIndex].Data.InformationData.InvalidList[i].StartDate,
                            project[graphIndex].Data.InformationData.InvalidList[i].EndDate
                            , 50, ColorInfo.Instance().InvalidAreaColor);
            }

        }


        #region 表示制御

        /// <summary>
        /// Rebuilds the octave display list in the same kind order as DrawGraph, then sets each
        /// row's check mark and its item's Disp from CalcItem.
        /// </summary>
        public override void InitDisplaySettingsOctave(ListView listView, AS60ConversionProject project, int graphIndex, DataDisplayKind kind)
        {
            listView.Items.Clear();

            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvx, kind);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvy, kind);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvz, kind);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvax, kind);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvay, kind);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvaz, kind);
            // 追加された5バンドのみ
            Dictionary<DataAdditionKind, VibrationChannel> dict = AnalysisConstVX55RT.GetBandCh();

            foreach (KeyValuePair<DataAdditionKind, VibrationChannel> kv in dict)
            {
                AddDisplayListView(listView, project, graphIndex, kv.Value, DataKind.Lv, kv.Key, kind);
            }

            // データ表示の設定
            for (int i = 0; i < listView.Items.Count; i++)
            {
                // The match is by row position. Rows exist only for valid channels, so CalcItem[i]
                // applies to whichever item ended up in row i.
                listView.Items[i].Checked = project[graphIndex].Analysis.CalcItem[i];
                // AddDisplayListView stores a CalcItemsBase in each Tag, so this cast holds for
                // every row built here.
                CalcItemsBase item = (CalcItemsBase)listView.Items[i].Tag;
                item.Disp = project[graphIndex].Analysis.CalcItem[i];
            }
        }

        /// <summary>
        /// Adds at most one row: the first data item whose Addition equals dak. No row is added if
        /// ch is invalid or no item matches.
        /// </summary>
        protected void AddDisplayListView(ListView listView, AS60ConversionProject project, int graphIndex, VibrationChannel ch, DataKind dk, DataAdditionKind dak, DataDisplayKind kind)
        {
            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                foreach (CalcItemsBase item in project[graphIndex].Data.InformationData.DataItem.VX55RTOctaveData(project[graphIndex].Data.InformationData, kind))
                {
                    if (item.Addition == dak)
                    {
                        // The row text comes from the item's Octave. The Tag keeps the item so
                        // that InitDisplaySettingsOctave can set its Disp.
                        ListViewItem i = listView.Items.Add(StringAdapter.VibrationToStr(DataKind.Lv, item.Octave));
                        i.Tag = item;
                        // Turning off the item style lets the empty sub-item added next be styled
                        // separately from the row.
                        i.UseItemStyleForSubItems = false;
                        i.SubItems.Add("");
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Cursor values and calculated values both use the MeasDataToString format.
        /// </summary>
        public override string CursorValueToString(float value)
        {
            return StringAdapter.MeasDataToString(value);
        }
        public override string CalcValueToString(float value)
        {
            return StringAdapter.MeasDataToString(value);
        }
        #endregion

    }
}
