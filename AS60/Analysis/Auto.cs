/*
 * Plots time-stamped cut-down records from an AS60ConversionProject as TeeChart FastLine series,
 * in four OverviewProc variants. The variants differ in which calculated value they read and
 * whether the line is drawn as steps. DrawChart runs the base drawing, appends four green FastLine
 * series and fills only the first of them from the CutDown1 list. DrawCutDown refills an existing
 * series chosen by casting its CutDownType to an index into chart.Series, so it depends on the
 * order of series already on the chart. Each fill adds points with ordering off and repaint
 * paused, then sorts by time and resumes repaint in a finally block.
 */
using System;
using System.Linq;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// 振動加速度の描画クラス
    /// </summary>
    public class OverviewProcVMAuto1 : OverviewProc
    {
        /// <summary>
        /// グラフの描画
        /// </summary>
        /// <param name="chart">描画するグラフ</param>
        /// <param name="project">グラフに使用するデータ</param>
        /// <param name="graphIndex">グラフ</param>
        public override void DrawChart(Steema.TeeChart.TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // The base class draws first, so the series created below come after any series it
            // adds; position matters because DrawCutDown finds series by index.
            base.DrawChart(chart, project, graphIndex);

            Steema.TeeChart.Styles.FastLine temp;

            // Passing chart.Chart to the constructor attaches the new series to the chart, so each
            // FastLine created here becomes the next entry in chart.Series.
            temp = new Steema.TeeChart.Styles.FastLine(chart.Chart);

            temp.Color = System.Drawing.Color.Green;

            // With ordering set to None, Add just appends each point instead of keeping X sorted,
            // and pausing AutoRepaint stops a redraw on every Add; both are undone in the finally
            // block.
            temp.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;
            temp.AutoRepaint = false;

            // DrawChart reads only the CutDown1 list, while DrawCutDown takes the list to read as
            // a parameter.
            CutDownType cIndex = CutDownType.CutDown1;

            try
            {
                // The count is read from the live list on each pass, and here the list is left in
                // place after the loop, unlike in DrawCutDown.
                for (int i = 0; i < project[graphIndex].Data.CutDown[cIndex].Count; ++i)
                {
                    // GetCalcItems is called with DataKind.Lv and the data's CalcFirstAddtion. A
                    // result equal to Single.MinValue is treated as a marker and plotted as that
                    // same value, so every record gives exactly one point.
                    if (project[graphIndex].Data.CutDown[cIndex][i].GetCalcItems(DataKind.Lv, project[graphIndex].Data.CalcFirstAddtion) == Single.MinValue)
                    {
                        temp.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, System.Single.MinValue);
                    }
                    else
                    {//VM Lv XZ
                        temp.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, project[graphIndex].Data.CutDown[cIndex][i].GetCalcItems(DataKind.Lv, project[graphIndex].Data.CalcFirstAddtion));
                    }
                }
            }
            finally
            {
                // Runs even if reading the records throws: switching back to Ascending and calling
                // Sort puts the points in time order, and AutoRepaint lets the chart draw the
                // finished series.
                temp.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
                temp.XValues.Sort();
                temp.AutoRepaint = true;
            }

            // Three more green FastLine series follow and receive no points here. DrawCutDown
            // looks series up by the integer value of CutDownType, so their position in
            // chart.Series is what ties each one to a cut-down list.
            temp = new Steema.TeeChart.Styles.FastLine(chart.Chart);

            temp.Color = System.Drawing.Color.Green;

            temp.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;
            temp.AutoRepaint = false;

            temp = new Steema.TeeChart.Styles.FastLine(chart.Chart);

            temp.Color = System.Drawing.Color.Green;

            temp = new Steema.TeeChart.Styles.FastLine(chart.Chart);

            temp.Color = System.Drawing.Color.Green;
        }

        /// <summary>
        /// カットダウンデータの描画
        /// </summary>
        /// <param name="chart">描画するグラフ</param>
        /// <param name="project">グラフに使用するデータ</param>
        /// <param name="start">開始時刻</param>
        /// <param name="end">終了時刻</param>
        /// <param name="graphIndex">グラフ</param>
        /// <param name="cIndex">カットダウンデータインデックス</param>
        public override void DrawCutDown(Steema.TeeChart.TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex)
        {
            Steema.TeeChart.Styles.FastLine cutdownDataSeries;

            // The cast takes the CutDownType's integer value as a position in chart.Series. The
            // series there must be a FastLine, or the cast throws InvalidCastException.
            cutdownDataSeries = (Steema.TeeChart.Styles.FastLine)chart.Series[(Int32)cIndex];

            // Clearing first means the series holds only the points from this call, not those from
            // an earlier range.
            cutdownDataSeries.Clear();

            cutdownDataSeries.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;

            // Repaint stays off until the finally block restores it, even when loading or reading
            // the records throws.
            cutdownDataSeries.AutoRepaint = false;
            try
            {
                // CutDown4 is loaded from the start time alone, while every other list is loaded
                // for the start-to-end range and the given cIndex. The loop below reads
                // project[graphIndex].Data.CutDown[cIndex], so this call has to come before it.
                if (cIndex == CutDownType.CutDown4)
                {//CutDown4
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
                }
                // Each record yields one point at its EventDateTime, plus at most one marker point
                // from the check below.
                for (int i = 0; i < project[graphIndex].Data.CutDown[cIndex].Count; ++i)
                {
                    // As in DrawChart, a Single.MinValue result is kept as the plotted value, and
                    // such records never get the extra marker point.
                    if (project[graphIndex].Data.CutDown[cIndex][i].GetCalcItems(DataKind.Lv, project[graphIndex].Data.CalcFirstAddtion) == Single.MinValue)
                    {//XZ周波数による補正による補正加速度レベルVL
                        cutdownDataSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, System.Single.MinValue);
                    }
                    else
                    {
                        cutdownDataSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, project[graphIndex].Data.CutDown[cIndex][i].GetCalcItems(DataKind.Lv, project[graphIndex].Data.CalcFirstAddtion));

                        //Leqタイプの場合はサンプリング周期が測定間隔に満たない場合は加えた値を書き込む
                        if ((project[graphIndex].Data.InformationData.GetIntervalTime > 0) &&
                            (project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle) &&
                            (project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq) )
                        {
                            // A Single.MinValue point is added one sampling cycle after the record
                            // only when the interval is positive, longer than the sampling cycle,
                            // and the mode is Leq. This pulls the line down to the marker value
                            // between readings. For example, with an interval of 1000 and a cycle
                            // of 200, a record at time t gives points at t and t+200 ms. The two
                            // settings are compared directly, and AddMilliseconds reads the cycle
                            // as milliseconds.
                            cutdownDataSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), System.Single.MinValue);
                        }
                    }
                }

                //読み込んだカットダウンデータ削除
                project[graphIndex].Data.CutDown[cIndex].Clear();
            }
            finally
            {
                // This runs after the list has been emptied or after a throw. Sorting places the
                // marker points among the records by time, whatever order Add left them in.
                cutdownDataSeries.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
                cutdownDataSeries.XValues.Sort();
                cutdownDataSeries.AutoRepaint = true;
            }
        }
    }

    /// <summary>
    /// 振動加速度の描画クラス
    /// </summary>
    public class OverviewProcVMAuto2 : OverviewProc
    {
        /// <summary>
        /// グラフの描画
        /// </summary>
        /// <param name="chart">描画するグラフ</param>
        /// <param name="project">グラフに使用するデータ</param>
        /// <param name="graphIndex">グラフ</param>
        public override void DrawChart(Steema.TeeChart.TChart chart, AS60ConversionProject project, int graphIndex)
        {
            base.DrawChart(chart, project, graphIndex);

            Steema.TeeChart.Styles.FastLine temp;

            temp = new Steema.TeeChart.Styles.FastLine(chart.Chart);

            // Stairs draws each value as a flat step held until the next point's time, which is
            // why a closing point is added after the loop below.
            temp.Stairs = true;
            temp.Color = System.Drawing.Color.Green;

            temp.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;
            temp.AutoRepaint = false;

            CutDownType cIndex = CutDownType.CutDown1;

            try
            {
                for (int i = 0; i < project[graphIndex].Data.CutDown[cIndex].Count; ++i)
                {
                    // Unlike OverviewProcVMAuto1, values come from GetCalcItems with the data's
                    // CalcFirst and CalcFirstAddtion settings rather than DataKind.Lv.
                    if (project[graphIndex].Data.CutDown[cIndex][i].GetCalcItems(project[graphIndex].Data.CalcFirst, project[graphIndex].Data.CalcFirstAddtion) == Single.MinValue)
                    {
                        temp.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, System.Single.MinValue);
                    }
                    else
                    {//VM Lv XZ
                        temp.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, project[graphIndex].Data.CutDown[cIndex][i].GetCalcItems(project[graphIndex].Data.CalcFirst, project[graphIndex].Data.CalcFirstAddtion));
                    }
                }

                //最後にその時間がないと線が短くなるので、終了時間が無い場合は最後のカットダウンデータを使って書き込む
                if (project[graphIndex].Data.CutDown[cIndex].Count != 0)
                {
                    // Only reached when the list has records. LastData gets cIndex and the same
                    // two settings used for the points, and the item it returns is appended as one
                    // more point, so the final step reaches that item's time.
                    AS60ConversionItem last = project[graphIndex].Data.LastData(cIndex, project[graphIndex].Data.CalcFirst, project[graphIndex].Data.CalcFirstAddtion);
                    temp.Add(last.EventDateTime, last.GetCalcItems(project[graphIndex].Data.CalcFirst, project[graphIndex].Data.CalcFirstAddtion));
                }

                //読み込んだカットダウンデータ削除
                project[graphIndex].Data.CutDown[cIndex].Clear();
            }
            finally
            {
                // Unlike OverviewProcVMAuto1.DrawChart, the CutDown1 list has already been emptied
                // here, so it must be loaded again before another pass reads it.
                temp.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
                temp.XValues.Sort();
                temp.AutoRepaint = true;
            }

            // The remaining three series are set up as green stair lines and get no points here;
            // the first of them also has ordering off and repaint paused.
            temp = new Steema.TeeChart.Styles.FastLine(chart.Chart);

            temp.Stairs = true;
            temp.Color = System.Drawing.Color.Green;

            temp.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;
            temp.AutoRepaint = false;

            temp = new Steema.TeeChart.Styles.FastLine(chart.Chart);

            temp.Stairs = true;
            temp.Color = System.Drawing.Color.Green;

            temp = new Steema.TeeChart.Styles.FastLine(chart.Chart);

            temp.Stairs = true;
            temp.Color = System.Drawing.Color.Green;
        }

        /// <summary>
        /// カットダウンデータの描画
        /// </summary>
        /// <param name="chart">描画するグラフ</param>
        /// <param name="project">グラフに使用するデータ</param>
        /// <param name="start">開始時刻</param>
        /// <param name="end">終了時刻</param>
        /// <param name="graphIndex">グラフ</param>
        /// <param name="cIndex">カットダウンデータインデックス</param>
        public override void DrawCutDown(Steema.TeeChart.TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex)
        {
            Steema.TeeChart.Styles.FastLine cutdownDataSeries;

            // The series is found by CutDownType value as in OverviewProcVMAuto1, so the cast
            // requires a FastLine at that position.
            cutdownDataSeries = (Steema.TeeChart.Styles.FastLine)chart.Series[(Int32)cIndex];

            cutdownDataSeries.Clear();

            cutdownDataSeries.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;

            cutdownDataSeries.AutoRepaint = false;

            try
            {
                // The CutDown4 list is loaded from the start time only, while the other lists are
                // loaded from start to end for cIndex, before the loop reads them.
                if (cIndex == CutDownType.CutDown4)
                {//CutDown4
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
                }

                // Each record gives one point at its EventDateTime and at most one marker point;
                // values are read with CalcFirst and CalcFirstAddtion.
                for (int i = 0; i < project[graphIndex].Data.CutDown[cIndex].Count; ++i)
                {
                    if (project[graphIndex].Data.CutDown[cIndex][i].GetCalcItems(project[graphIndex].Data.CalcFirst, project[graphIndex].Data.CalcFirstAddtion) == Single.MinValue)
                    {//XZ周波数による補正による補正加速度レベルVL
                        cutdownDataSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, System.Single.MinValue);
                    }
                    else
                    {
                        cutdownDataSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, project[graphIndex].Data.CutDown[cIndex][i].GetCalcItems(project[graphIndex].Data.CalcFirst, project[graphIndex].Data.CalcFirstAddtion));

                        //Leqタイプの場合はサンプリング周期が測定間隔に満たない場合は加えた値を書き込む
                        if ((project[graphIndex].Data.InformationData.GetIntervalTime > 0) &&
                            (project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle) &&
                            (project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq))
                        {
                            // The same Leq rule as in OverviewProcVMAuto1 adds a Single.MinValue
                            // point one sampling cycle after the record. On the stair line, the
                            // value then steps down after one cycle instead of holding until the
                            // next record.
                            cutdownDataSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), System.Single.MinValue);
                        }
                    }
                }

                //終了していなかった場合は最終時分秒を追加で書き込み
                if (project[graphIndex].Data.CutDown[cIndex].Count != 0)
                {
                    // The closing point is appended after all marker points, so it can sit out of
                    // time order in the list until the Sort in the finally block.
                    AS60ConversionItem last = project[graphIndex].Data.LastData(cIndex, project[graphIndex].Data.CalcFirst, project[graphIndex].Data.CalcFirstAddtion);
                    cutdownDataSeries.Add(last.EventDateTime, last.GetCalcItems(project[graphIndex].Data.CalcFirst, project[graphIndex].Data.CalcFirstAddtion));
                }

                //読み込んだカットダウンデータ削除
                project[graphIndex].Data.CutDown[cIndex].Clear();
            }
            finally
            {
                // Sorting here also puts the closing point from LastData at its proper place by
                // time.
                cutdownDataSeries.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
                cutdownDataSeries.XValues.Sort();
                cutdownDataSeries.AutoRepaint = true;
            }
        }
    }

    /// <summary>
    /// 音圧レベルの描画クラス
    /// </summary>
    public class OverviewProcOctaveAuto1 : OverviewProc
    {
        /// <summary>
        /// グラフの描画
        /// </summary>
        /// <param name="chart">描画するグラフ</param>
        /// <param name="project">グラフに使用するデータ</param>
        /// <param name="graphIndex">グラフ</param>
        public override void DrawChart(Steema.TeeChart.TChart chart, AS60ConversionProject project, int graphIndex)
        {
            base.DrawChart(chart, project, graphIndex);

            Steema.TeeChart.Styles.FastLine temp;

            // A plain line without Stairs, as in OverviewProcVMAuto1, so no closing point is added
            // after the loop.
            temp = new Steema.TeeChart.Styles.FastLine(chart.Chart);

            temp.Color = System.Drawing.Color.Green;

            temp.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;
            temp.AutoRepaint = false;

            CutDownType cIndex = CutDownType.CutDown1;

            try
            {
                for (int i = 0; i < project[graphIndex].Data.CutDown[cIndex].Count; ++i)
                {
                    // Unlike the VM classes, the value is read with CalcFirst and a fixed
                    // DataAdditionKind.Main, so CalcFirstAddtion is not used anywhere in this
                    // class.
                    if (project[graphIndex].Data.CutDown[cIndex][i].GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main) == Single.MinValue)
                    {
                        temp.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, System.Single.MinValue);
                    }
                    else
                    {//Time weighting 周波数補正 未演算値
                        temp.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, project[graphIndex].Data.CutDown[cIndex][i].GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main));
                    }
                }
            }
            finally
            {
                temp.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
                temp.XValues.Sort();
                temp.AutoRepaint = true;
            }

            // These three series only get a color. The first of them also has ordering off and
            // repaint paused, and none receives points in DrawChart.
            temp = new Steema.TeeChart.Styles.FastLine(chart.Chart);

            temp.Color = System.Drawing.Color.Green;

            temp.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;
            temp.AutoRepaint = false;

            temp = new Steema.TeeChart.Styles.FastLine(chart.Chart);

            temp.Color = System.Drawing.Color.Green;

            temp = new Steema.TeeChart.Styles.FastLine(chart.Chart);

            temp.Color = System.Drawing.Color.Green;
        }

        /// <summary>
        /// カットダウンデータの描画
        /// </summary>
        /// <param name="chart">描画するグラフ</param>
        /// <param name="project">グラフに使用するデータ</param>
        /// <param name="start">開始時刻</param>
        /// <param name="end">終了時刻</param>
        /// <param name="graphIndex">グラフ</param>
        /// <param name="cIndex">カットダウンデータインデックス</param>
        public override void DrawCutDown(Steema.TeeChart.TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex)
        {
            Steema.TeeChart.Styles.FastLine cutdownDataSeries;

            cutdownDataSeries = (Steema.TeeChart.Styles.FastLine)chart.Series[(Int32)cIndex];

            cutdownDataSeries.Clear();

            cutdownDataSeries.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;

            cutdownDataSeries.AutoRepaint = false;
            try
            {
                if (cIndex == CutDownType.CutDown4)
                {//CutDown4
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
                }
                for (int i = 0; i < project[graphIndex].Data.CutDown[cIndex].Count; ++i)
                {
                    // Records whose value is Single.MinValue are plotted as that value and skip
                    // the Leq check below.
                    if (project[graphIndex].Data.CutDown[cIndex][i].GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main) == Single.MinValue)
                    {//XZ周波数による補正による補正加速度レベルVL
                        cutdownDataSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, System.Single.MinValue);
                    }
                    else
                    {
                        cutdownDataSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, project[graphIndex].Data.CutDown[cIndex][i].GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main));

                        //Leqタイプの場合はサンプリング周期が測定間隔に満たない場合は加えた値を書き込む
                        if ((project[graphIndex].Data.InformationData.GetIntervalTime > 0) &&
                            (project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle) &&
                            (project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq))
                        {
                            // This is the same Leq rule as in the VM classes: a marker point at
                            // the record time plus GetSamplingCycle milliseconds, added only when
                            // the interval is positive and exceeds the cycle in Leq mode.
                            cutdownDataSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), System.Single.MinValue);
                        }
                    }
                }

                //読み込んだカットダウンデータ削除
                project[graphIndex].Data.CutDown[cIndex].Clear();
            }
            finally
            {
                // No closing point is added in this class, so the plain line ends at the last
                // record or at that record's marker.
                cutdownDataSeries.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
                cutdownDataSeries.XValues.Sort();
                cutdownDataSeries.AutoRepaint = true;
            }
        }
    }

    /// <summary>
    /// 音圧レベルの描画クラス
    /// </summary>
    public class OverviewProcOctaveAuto2 : OverviewProc
    {
        /// <summary>
        /// グラフの描画
        /// </summary>
        /// <param name="chart">描画するグラフ</param>
        /// <param name="project">グラフに使用するデータ</param>
        /// <param name="graphIndex">グラフ</param>
        public override void DrawChart(Steema.TeeChart.TChart chart, AS60ConversionProject project, int graphIndex)
        {
            base.DrawChart(chart, project, graphIndex);

            Steema.TeeChart.Styles.FastLine temp;

            temp = new Steema.TeeChart.Styles.FastLine(chart.Chart);

            // A stair line, as in OverviewProcVMAuto2, but values are read through CalcFirst and
            // DataAdditionKind.Main.
            temp.Stairs = true;
            temp.Color = System.Drawing.Color.Green;

            temp.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;
            temp.AutoRepaint = false;

            CutDownType cIndex = CutDownType.CutDown1;

            try
            {
                for (int i = 0; i < project[graphIndex].Data.CutDown[cIndex].Count; ++i)
                {
                    if (project[graphIndex].Data.CutDown[cIndex][i].GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main) == Single.MinValue)
                    {
                        temp.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, System.Single.MinValue);
                    }
                    else
                    {//Time weighting 周波数補正 未演算値
                        temp.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, project[graphIndex].Data.CutDown[cIndex][i].GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main));
                    }
                }

                //最後にその時間がないと線が短くなるので、終了時間が無い場合は最後のカットダウンデータを使って書き込む
                if (project[graphIndex].Data.CutDown[cIndex].Count != 0)
                {
                    // Here LastData takes only cIndex, while OverviewProcVMAuto2 also passes the
                    // calculation settings. The closing value is read with CalcFirst and
                    // DataAdditionKind.Main, like the other points.
                    AS60ConversionItem last = project[graphIndex].Data.LastData(cIndex);
                    temp.Add(last.EventDateTime, last.GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main));
                }

                //読み込んだカットダウンデータ削除
                project[graphIndex].Data.CutDown[cIndex].Clear();
            }
            finally
            {
                temp.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
                temp.XValues.Sort();
                temp.AutoRepaint = true;
            }

            temp = new Steema.TeeChart.Styles.FastLine(chart.Chart);

            temp.Stairs = true;
            temp.Color = System.Drawing.Color.Green;

            temp.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;
            temp.AutoRepaint = false;

            temp = new Steema.TeeChart.Styles.FastLine(chart.Chart);

            temp.Stairs = true;
            temp.Color = System.Drawing.Color.Green;

            temp = new Steema.TeeChart.Styles.FastLine(chart.Chart);

            temp.Stairs = true;
            temp.Color = System.Drawing.Color.Green;
        }

        /// <summary>
        /// カットダウンデータの描画
        /// </summary>
        /// <param name="chart">描画するグラフ</param>
        /// <param name="project">グラフに使用するデータ</param>
        /// <param name="start">開始時刻</param>
        /// <param name="end">終了時刻</param>
        /// <param name="graphIndex">グラフ</param>
        /// <param name="cIndex">カットダウンデータインデックス</param>
        public override void DrawCutDown(Steema.TeeChart.TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex)
        {
            Steema.TeeChart.Styles.FastLine cutdownDataSeries;

            // The cast needs a FastLine at the position given by the CutDownType value, as in the
            // other classes.
            cutdownDataSeries = (Steema.TeeChart.Styles.FastLine)chart.Series[(Int32)cIndex];

            cutdownDataSeries.Clear();

            cutdownDataSeries.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;

            cutdownDataSeries.AutoRepaint = false;

            try
            {
                // CutDown4 again uses only the start time, and every other list uses the
                // start-to-end range for cIndex.
                if (cIndex == CutDownType.CutDown4)
                {//CutDown4
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
                }

                for (int i = 0; i < project[graphIndex].Data.CutDown[cIndex].Count; ++i)
                {
                    if (project[graphIndex].Data.CutDown[cIndex][i].GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main) == Single.MinValue)
                    {//XZ周波数による補正による補正加速度レベルVL
                        cutdownDataSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, System.Single.MinValue);
                    }
                    else
                    {
                        cutdownDataSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, project[graphIndex].Data.CutDown[cIndex][i].GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main));

                        //AS-60RT 対応用処理
                        //2010/03/05 サンプリング周期が測定間隔に満たない場合に2回目以降の記録がされないことかあるのでその対応。
                        //           また、改修新バージョンもしくはリリース02のバージョンも対象とする。
                        if (project[graphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                        {
                            // For MachineType.SXA1RT, the gap after each record decides the marker
                            // point instead of the Leq settings. nextIndex points at the following
                            // record, or stays at i for the last record, which makes its nextSpan
                            // zero.
                            int nextIndex = i;

                            if ((i + 1) < project[graphIndex].Data.CutDown[cIndex].Count)
                            {
                                nextIndex = i + 1;
                            }

                            // nextSpan is the time to the next record, and lastSpan is the time
                            // from this record to InformationData.EndDate. Both are compared with
                            // the sampling cycle in milliseconds.
                            TimeSpan nextSpan = project[graphIndex].Data.CutDown[cIndex][nextIndex].EventDateTime - project[graphIndex].Data.CutDown[cIndex][i].EventDateTime;
                            TimeSpan lastSpan = project[graphIndex].Data.InformationData.EndDate - project[graphIndex].Data.CutDown[cIndex][i].EventDateTime;

                            //Leqタイプの場合はサンプリング周期が測定間隔に満たない場合は加えた値を書き込む
                            if (nextSpan.TotalMilliseconds > project[graphIndex].Data.InformationData.GetSamplingCycle)
                            {
                                // A gap longer than one sampling cycle gets a Single.MinValue
                                // point one cycle after the record. For example, with a cycle of
                                // 100 ms and records at 0, 100 and 500 ms, the record at 0 gets
                                // none because a gap of 100 is not greater, and the record at 100
                                // gets a marker at 200 ms.
                                cutdownDataSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), System.Single.MinValue);
                            }
                            else if (lastSpan.TotalMilliseconds > project[graphIndex].Data.InformationData.GetSamplingCycle && (nextIndex == i))
                            {
                                // Only the last record, where nextIndex == i, can take this
                                // branch. It gets a marker when EndDate is more than one cycle
                                // later: in the example above, an end at 1000 ms gives a marker at
                                // 600 ms after the record at 500 ms.
                                cutdownDataSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), System.Single.MinValue);
                            }
                        }
                        else
                        {
                            //Leqタイプの場合はサンプリング周期が測定間隔に満たない場合は加えた値を書き込む
                            if ((project[graphIndex].Data.InformationData.GetIntervalTime > 0) &&
                                (project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle) &&
                                (project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq))
                            {
                                // Other machine types use the same Leq rule as the other classes:
                                // positive interval, interval longer than the cycle, and Leq mode.
                                cutdownDataSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), System.Single.MinValue);
                            }
                        }
                    }
                }

                //終了していなかった場合は最終時分秒を追加で書き込み
                if (project[graphIndex].Data.CutDown[cIndex].Count != 0)
                {//cIndexを渡して処理しないと 複数ファイルを読み込んだ場合に1ファイル目の最終位置に書き込まれします。
                    // The closing point extends the final step to the returned item's time, and
                    // its value is read with CalcFirst and DataAdditionKind.Main like the other
                    // points.
                    AS60ConversionItem last = project[graphIndex].Data.LastData(cIndex);
                    cutdownDataSeries.Add(last.EventDateTime, last.GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main));
                }

                //読み込んだカットダウンデータ削除
                project[graphIndex].Data.CutDown[cIndex].Clear();
            }
            finally
            {
                // The SXA1RT markers, the Leq markers and the closing point were all appended in
                // loop order, and this sort arranges every point by time before repaint resumes.
                cutdownDataSeries.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
                cutdownDataSeries.XValues.Sort();
                cutdownDataSeries.AutoRepaint = true;
            }
        }
    }
}
