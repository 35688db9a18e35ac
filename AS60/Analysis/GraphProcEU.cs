/*
 * Extends GraphProc to plot calculated values as 80 FastLine series. InitGraphValue runs inside
 * base.InitGraph right after the series list is cleared, so its lines take series 0–79, ahead of
 * the Gantt bands. DrawGraph fills all 80 lines from the CutDown1 data, while DrawCutDown refills
 * one block of 20 lines for the cut-down area it is given. Y-axis auto scaling and value text use
 * the EU routines in GraphScale and StringAdapter.
 */
using System;
using Steema.TeeChart.Styles;
using Steema.TeeChart;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// Graph ユーザー毎処理クラス
    /// </summary>
    public class GraphProcEU : Drameza.ELVERIX.AS60.Analysis.GraphProc
    {
        /// <summary>
        /// ·Graph 初期化
        /// </summary>
        /// <param name="chart">一覧に表示しているデータグラフ</param>
        /// <param name="project">対象プロジェクト</param>
        /// <param name="graphIndex">プロジェクトのIndex</param>
        public override void InitGraph(TChart chart, DataProcess.AS60ConversionProject project, int graphIndex)
        {
            // 基本処理
            base.InitGraph(chart, project, graphIndex);
        }

        /// <summary>
        /// Chartの初期値をセットする
        /// </summary>
        protected override void InitGraphValue(TChart chart, DataProcess.AS60ConversionProject project, int graphIndex)
        {
            // 演算値ライン
            for (int i = 0; i < 80; i++)
            {
                // The series list was just cleared in InitGraph, so this line becomes series i,
                // which is the index DrawGraph later reads.
                FastLine value = new FastLine(chart.Chart);
                // float.MinValue is the value DrawGraph and DrawCutDown add for missing data.
                value.DefaultNullValue = float.MinValue;
                // Colours repeat every 10 lines; for example, series 23 takes ValueColor[3].
                value.Color = ColorInfo.Instance().ValueColorList.ValueColor[i % 10];
            }
        }

        /// <summary>
        /// Graph表示(対象・音声区域)
        /// </summary>
        /// <param name="chart">一覧に表示しているデータグラフ</param>
        /// <param name="project">対象プロジェクト</param>
        /// <param name="graphIndex">プロジェクトのIndex</param>
        public override void DrawGraph(TChart chart, DataProcess.AS60ConversionProject project, int graphIndex)
        {
            int i;
            int count = 0;
            // The array caches the 80 value lines so the loops below avoid looking each one up and
            // casting it again.
            FastLine[] myCalcFastLine = new FastLine[80];

            // 親の共通処理
            base.DrawGraph(chart, project, graphIndex);

            // グラフ設定
            for (i = 0; i < 80; i++)
            {
                // chart[i] for i below 80 is the FastLine that InitGraphValue created.
                myCalcFastLine[i] = (FastLine)chart[i];
                myCalcFastLine[i].BeginUpdate();
                myCalcFastLine[i].Clear();
                // With ordering off and repainting off, points are only appended while the loop
                // runs. Sorting and repainting happen once, in the finally block.
                myCalcFastLine[i].XValues.Order = ValueListOrder.None;
                myCalcFastLine[i].AutoRepaint = false;
            }

            try
            {
                // Each stage of CutDown1 contributes one point per item, at that stage's
                // EventDateTime.
                for (int stage = 0; stage < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; stage++)
                {
                    // count restarts at every stage, so the nth item of each stage always lands on
                    // line n. A stage can therefore feed at most 80 lines.
                    count = 0;
                    foreach (DataProcess.AS60ConversionItems ci in project[graphIndex].Data.CutDown[CutDownType.CutDown1][stage].CalcItems)
                    {
                        if (ci.Index == DataKind.NoData)
                        {
                            break;
                        }

                        // データがない場合の処理
                        if (ci.Value == float.MinValue)
                        {
                            // A missing value is stored as float.MinValue, the same value set as
                            // DefaultNullValue.
                            myCalcFastLine[count].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][stage].EventDateTime, float.MinValue);
                        }
                        else
                        {
                            myCalcFastLine[count].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][stage].EventDateTime, ci.Value);
                        }
                        count += 1;
                    }
                }
            }
            finally
            {
                // The finally block restores every line even if filling throws: it ends the
                // update, turns repainting back on and sorts by X.
                for (i = 0; i < 80; i++)
                {
                    myCalcFastLine[i].EndUpdate();
                    myCalcFastLine[i].AutoRepaint = true;
                    myCalcFastLine[i].XValues.Order = ValueListOrder.Ascending;
                    // Sorting after setting Ascending puts the points in time order, whatever
                    // order the stages supplied them in.
                    myCalcFastLine[i].XValues.Sort();
                }
            }
        }

        /// <summary>
        /// Graph切り出し表示
        /// </summary>
        /// <param name="chart">一覧に表示しているデータグラフ</param>
        /// <param name="project">対象プロジェクト</param>
        /// <param name="start">切り出し開始日時</param>
        /// <param name="end">切り出し終了日時</param>
        /// <param name="graphIndex">プロジェクトのIndex</param>
        /// <param name="cIndex">切り出し領域の番号</param>
        public override void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start,
            DateTime end, int graphIndex, CutDownType cIndex)
        {
            int i = 0;
            int count = 0;
            int ch = 0;
            FastLine myFastLine;

            // Each cut-down area owns 20 consecutive series starting at (int)cIndex * 20; a value
            // of 2, for example, covers series 40 to 59.
            for (i = (int)cIndex * 20; i < ((int)cIndex * 20) + 20; i++)
            {
                myFastLine = (FastLine)(chart.Series[i]);
                myFastLine.Clear();
                myFastLine.XValues.Order = ValueListOrder.None;
                myFastLine.AutoRepaint = false;
            }
            try
            {
                // CutDown4 passes only the start time to the project. The other areas pass start,
                // end and cIndex. Either call comes before the loop reads CutDown[cIndex].
                if (cIndex == CutDownType.CutDown4)
                {
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
                }
                for (int stage = 0; stage < project[graphIndex].Data.CutDown[cIndex].Count; stage++)
                {
                    count = 0;
                    // ch is the first series of this area, and count indexes the items within a
                    // stage, so item n goes to series ch + n. This holds at most 20 items per
                    // stage.
                    ch = (int)cIndex * 20;
                    foreach (DataProcess.AS60ConversionItems ci in project[graphIndex].Data.CutDown[cIndex][stage].CalcItems)
                    {
                        if (ci.Index == DataKind.NoData)
                        {
                            break;
                        }
                        myFastLine = (FastLine)(chart.Series[ch + count]);

                        // A missing value is stored as float.MinValue, the same value set as
                        // DefaultNullValue.
                        if (ci.Value == float.MinValue)
                        {
                            myFastLine.Add(project[graphIndex].Data.CutDown[cIndex][stage].EventDateTime, float.MinValue);
                        }
                        else
                        {
                            myFastLine.Add(project[graphIndex].Data.CutDown[cIndex][stage].EventDateTime, ci.Value);
                        }
                        count += 1;
                    }
                }
            }
            finally
            {
                // The block's 20 series get repainting back on and are sorted by X even if filling
                // throws.
                for (i = (int)cIndex * 20; i < ((int)cIndex * 20) + 20; i++)
                {
                    myFastLine = (FastLine)(chart.Series[i]);
                    myFastLine.AutoRepaint = true;
                    myFastLine.XValues.Order = ValueListOrder.Ascending;
                    myFastLine.XValues.Sort();
                }
            }
        }

        /// <summary>
        /// Y軸の最大最小セット
        /// </summary>
        /// <param name="chart">一覧に表示しているデータグラフ</param>
        /// <param name="project">対象プロジェクト</param>
        /// <param name="graphIndex">プロジェクトのIndex</param>
        public override void SetAxisY(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            if (project[graphIndex].Analysis.AnalysisScale.YScaleMode == YScaleModeCode.Auto)
            {
                // In Auto mode both bounds come from GraphScale's EU routines, which take the data
                // maximum and minimum together.
                chart.Chart.Axes.Left.Minimum = GraphScale.EUAutoScaleMin(project[graphIndex].Data.MaxData, project[graphIndex].Data.MinData);
                chart.Chart.Axes.Left.Maximum = GraphScale.EUAutoScaleMax(project[graphIndex].Data.MaxData, project[graphIndex].Data.MinData);
            }
            else
            {
                chart.Chart.Axes.Left.Minimum = (double)project[graphIndex].Analysis.AnalysisScale.YScaleLower;
                chart.Chart.Axes.Left.Maximum = (double)project[graphIndex].Analysis.AnalysisScale.YScaleUpper;
            }
        }

        /// <summary>
        /// カーソルテキスト変換
        /// </summary>
        /// <param name="value">変換対象のレベル</param>
        /// <returns>変換済みレベル</returns>
        public override string CursorValueToString(float value)
        {
            // The cursor text uses the same EU formatting as CalcValueToString.
            return StringAdapter.EUDataToString(value);
        }

        /// <summary>
        /// データ一覧ValueTipsテキスト変換
        /// </summary>
        /// <param name="value">変換対象のレベル</param>
        /// <returns>変換済みレベル</returns>
        public override string CalcValueToString(float value)
        {
            return StringAdapter.EUDataToString(value);
        }
    }
}
