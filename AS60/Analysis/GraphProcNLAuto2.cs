/*
 * Plots AS-60 NL data on a TeeChart as step lines, one FastLine per measured item. InitGraphValue
 * creates 80 FastLine series whose default null value is float.MinValue. DrawGraph refills all 80
 * series from the CutDown1 records and then the latest held record. DrawCutDown first loads one
 * cut-down type's records for a start/end range, then refills only that type's 20-series block.
 * Both draw methods suspend repainting while adding points and restore it in a finally block. The
 * series position matches the item's position inside each record's CalcItems, so the chart's first
 * 80 series must be these FastLines.
 */
using System;

using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using System.Windows.Forms;
using System.Drawing;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// AS-60 NL data 用GraphProccess 
    /// </summary>
    public class GraphProcNLAuto2 : GraphProc
    {
        #region Public Method
        /// <summary>
        /// 共通初期化
        /// </summary>
        /// <param name="chart">TChart</param>
        /// <param name="project">Dataクラス</param>
        /// <param name="graphIndex">Graphのindex</param>
        public override void InitGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            base.InitGraph(chart, project, graphIndex);
        }

        /// <summary>
        /// Graph固有初期化
        /// </summary>
        /// <param name="chart">TChart</param>
        /// <param name="project">Dataクラス</param>
        /// <param name="graphIndex">Graphのindex</param>
        protected override void InitGraphValue(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Creates 80 series in chart order, so DrawGraph can read them back as
            // chart[0]..chart[79] and DrawCutDown as 20-series blocks per cut-down type.
            for (int i = 0; i < 80; i++)
            {
                FastLine serie = new Steema.TeeChart.Styles.FastLine(chart.Chart);
                serie.LinePen.Width = 1;
                // float.MinValue is the null marker used by the draw methods. Null points are not
                // painted, so a float.MinValue point breaks the line instead of plotting a huge
                // negative value.
                serie.DefaultNullValue = float.MinValue;
                serie.TreatNulls = TreatNullsStyle.DontPaint;
                // Stairs holds each value flat until the next point, so a sample shows as a step
                // over its interval.
                serie.Stairs = true;
                serie.XValues.DateTime = true;
                // Colours cycle through ten entries, e.g. series 13 gets colour 3, the same as
                // series 3.
                serie.Color = ColorInfo.Instance().ValueColorList.ValueColor[i % 10];
            }
        }

        /// <summary>
        /// グラフ描画
        /// </summary>
        /// <param name="chart">TChart</param>
        /// <param name="project">Dataクラス</param>
        /// <param name="graphIndex">Graphのindex</param>
        public override void DrawGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            int i, col = 0;

            base.DrawGraph(chart, project, graphIndex);

            // Every one of the first 80 chart series is cast to FastLine; a series of another
            // style at those positions throws InvalidCastException.
            FastLine[] serie = new FastLine[80];
            for (i = 0; i < 80; i++)
            {
                serie[i] = (FastLine)chart[i];
                serie[i].BeginUpdate();
                serie[i].Clear();
                // Order None lets points be appended as they come without sorting on every Add.
                serie[i].XValues.Order = ValueListOrder.None;
                serie[i].AutoRepaint = false;
            }
            try
            {
                // Each CutDown1 record becomes one X position (its EventDateTime) on every series
                // it has items for. Item k of a record goes to series k.
                for (i = 0; i < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; i++)
                {
                    col = 0;
                    foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].CalcItems)
                    {
                        // NoData ends the record's item list, so the series after that position
                        // get no point for this record.
                        if (item.Index == DataKind.NoData)
                            break;

                        if (item.Value == float.MinValue)
                        {
                            // A missing value is stored as float.MinValue, which the series treats
                            // as null and leaves unpainted.
                            serie[col].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, float.MinValue);
                        }
                        else
                        {
                            serie[col].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, item.Value);
                        }
                        // col must stay below 80; a record with more than 80 items before NoData
                        // would index past the array.
                        col++;
                    }
                }

                //最新のカットダウンデータ(保管中のもの)を作成する
                if (project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count != 0)
                {
                    // The held latest record is appended after the stored records, with its own
                    // EventDateTime, using the same item-to-series mapping.
                    AS60ConversionItem lastData = project[graphIndex].Data.LastData(CutDownType.CutDown1);
                    col = 0;
                    foreach (AS60ConversionItems item in lastData.CalcItems)
                    {
                        if (item.Index.Equals(DataKind.NoData))
                            break;

                        serie[col].Add(lastData.EventDateTime, item.Value);
                        col++;
                    }
                }

            }
            finally
            {
                // Runs even when adding points throws, so the series are never left in update mode
                // with repaint off.
                for (i = 0; i < 80; i++)
                {
                    serie[i].EndUpdate();
                    serie[i].AutoRepaint = true;
                }
            }
        }

        /// <summary>
        /// カットダウン描画
        /// </summary>
        /// <param name="chart">TChart</param>
        /// <param name="project">Dataクラス</param>
        /// <param name="start">開始日時</param>
        /// <param name="end">終了日時</param>
        /// <param name="cIndex">カットダウンの種類</param>
        public override void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex)
        {
            // Series for cut-down type cIndex occupy positions (int)cIndex*20 to
            // (int)cIndex*20+19. For example, if (int)cIndex is 2, series 40–59 are used. Only
            // that block is cleared and redrawn.
            base.DrawCutDown(chart, project, start, end, graphIndex, cIndex);

            int i, col, row;

            FastLine serie;
            for (i = (int)cIndex * 20; i < ((int)cIndex * 20) + 20; i++)
            {
                serie = (FastLine)chart.Series[i];
                serie.Clear();
                serie.XValues.Order = ValueListOrder.None;
                serie.AutoRepaint = false;
            }
            try
            {
                // CutDown4 loads from the start time only; other types load by start, end and
                // type.
                if (cIndex == CutDownType.CutDown4)
                {
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
                }
                for (i = 0; i < project[graphIndex].Data.CutDown[cIndex].Count; i++)
                {
                    col = 0;
                    // Item k of a record goes to series (int)cIndex*20 + k, so at most 20 items
                    // per record fit the block.
                    row = (int)cIndex * 20;
                    foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[cIndex][i].CalcItems)
                    {
                        if (item.Index == DataKind.NoData)
                            break;

                        serie = (FastLine)chart.Series[row];
                        if (item.Value == float.MinValue)
                        {
                            serie.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, float.MinValue);
                        }
                        else
                        {
                            serie.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, item.Value);
                            // When the interval is positive and longer than the sampling cycle, a
                            // null point is added one sampling cycle (added as milliseconds) after
                            // the sample. This ends the step there. For example, with interval
                            // 60000 and cycle 1000, a value at 10:00:00 is drawn to 10:00:01, then
                            // the line breaks until the next record.
                            if ((project[graphIndex].Data.InformationData.GetIntervalTime > 0) &&
                                (project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle))
                            {
                                serie.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                            }
                        }
                        col++;
                        row++;
                    }
                }

                //最新のカットダウンデータ(保管中のもの)を作成する
                if (project[graphIndex].Data.CutDown[cIndex].Count != 0)
                {

                    // The held latest record is appended after the loaded records. Unlike those
                    // records, it gets no trailing null point.
                    AS60ConversionItem lastData = project[graphIndex].Data.LastData(cIndex);
                    col = 0;
                    row = (int)cIndex * 20;
                    foreach (AS60ConversionItems item in lastData.CalcItems)
                    {
                        if (item.Index.Equals(DataKind.NoData))
                            break;

                        serie = (FastLine)chart.Series[row];
                        serie.Add(lastData.EventDateTime, item.Value);
                        col++;
                        row++;
                    }
                }
                // Empties the loaded records once plotted; this runs only if no exception occurred
                // above.
                project[graphIndex].Data.CutDown[cIndex].Clear();
            }
            finally
            {
                for (i = (int)cIndex * 20; i < ((int)cIndex * 20) + 20; i++)
                {
                    serie = (FastLine)chart.Series[i];
                    serie.AutoRepaint = true;
                    // Points were appended in arrival order, and the inserted null points plus the
                    // held record can break time order. Sorting restores ascending X.
                    serie.XValues.Order = ValueListOrder.Ascending;
                    serie.XValues.Sort();
                }
            }
        }

        /// <summary>
        /// プロットの値を文字列に変換
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>変換後の文字列</returns>
        public override string CursorValueToString(float value)
        {
            // Cursor and calculated values are formatted the same way, through MeasDataToString.
            return StringAdapter.MeasDataToString(value);
        }

        /// <summary>
        /// カーソル位置の値の文字列に変換
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>変換後の文字列</returns>
        public override string CalcValueToString(float value)
        {
            return StringAdapter.MeasDataToString(value);
        }

        #endregion
    }
}
