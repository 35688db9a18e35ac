/*
 * Draws measured values from a project's cut-down data as time-based line series in a TeeChart
 * chart for a one-channel sound level meter's auto graph. InitGraphValue adds 80 FastLine series
 * to the chart. DrawGraph and DrawCutDown later fetch series by chart index and cast them to
 * FastLine, so they rely on those series being at those positions. In both draw methods, each data
 * row is one time point, and the row's k-th calc item goes to the k-th series of the range being
 * filled. Sorting of X values is switched off while points are appended and restored in a finally
 * block.
 */
using System;
using Steema.TeeChart;
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart.Styles;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// 騒音レベル計１チャンネル：オートグラフ表示用グラフプロセッサ
    /// </summary>
    public class GraphProcNLAuto1 : GraphProc
    {
        #region public 関数
        /// <summary>
        /// グラフ作成
        /// </summary>
        /// <param name="chart">作成するグラフ</param>
        /// <param name="project">プロジェクトデータ</param>
        /// <param name="graphIndex">表示するプロジェクトデータのインデックス値</param>
        public override void InitGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // ベースのグラフクラスのInitGraphも呼ぼう
            base.InitGraph(chart, project, graphIndex);
        }

        /// <summary>
        /// グラフ作成 値をセットする直前に呼ばれる
        /// 初期化の必要があったら
        /// </summary>
        /// <param name="chart">作成するグラフ</param>
        /// <param name="project">プロジェクトデータ</param>
        /// <param name="graphIndex">表示するプロジェクトデータのインデックス値</param>
        protected override void InitGraphValue(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Creates 80 series, one per possible calc item column. Colors cycle through the first
            // 10 entries of the value color list, so series 23 gets color 3. float.MinValue as
            // DefaultNullValue matches the marker the draw methods write for missing values.
            for (int i = 0; i < 80; i++)
            {
                // ラインを作る
                FastLine series = new FastLine(chart.Chart);

                // デフォルトのNullをfloat.MinValueにしておく
                series.DefaultNullValue = float.MinValue;

                // 線描画を細くする
                series.LinePen.Width = 1;

                // XValuesをDateTimeにして計測値ごとにまちまちな測定時刻をちゃんとX軸に
                // マッピングしてくれるようにしておく
                // （X軸のOrderをValueListOrder.NoneにしておかないとBufferOverflowの
                // エラーになるので注意）
                series.XValues.DateTime = true;

                // 色を散らしておくか
                series.Color = ColorInfo.Instance().ValueColorList.ValueColor[i % 10];
            }
        }

        /// <summary>
        /// グラフ作成
        /// </summary>
        /// <param name="chart">作成するグラフ</param>
        /// <param name="project">プロジェクトデータ</param>
        /// <param name="graphIndex">表示するプロジェクトデータのインデックス値</param>
        public override void DrawGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // ベースのグラフクラスのDrawGraphも呼ぼう
            base.DrawGraph(chart, project, graphIndex);

            // Holds the 80 chart series by index, so that series[k] receives column k of every
            // row.
            FastLine[] series = new FastLine[80];
            int i;

            // 初期化
            for (i = 0; i < 80; i++)
            {
                // The cast throws InvalidCastException if the series at this index is not a
                // FastLine.
                series[i] = (FastLine)chart[i];
                series[i].BeginUpdate();
                // Ver.4.2.2被り対策
                series[i].Clear();
                // 追加中はソートしないようにNoneにしておく
                series[i].XValues.Order = ValueListOrder.None;
                // BeginUpdate and AutoRepaint stay off until the finally block, so appending
                // points does not trigger a redraw for each one.
                series[i].AutoRepaint = false;
            }

            // Column index within the current row, which is also the target series index; it is
            // reset at the start of each row.
            int count = 0;
            // The finally block re-enables repainting and sorting even if reading the data throws.
            try
            {
                // データ取得
                for (int valueDataRow = 0; valueDataRow < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; valueDataRow++)
                {
                    // 各行のカレントカラムを最初に戻す
                    count = 0;

                    //Ver.4.2.9 被り対策
                    foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[CutDownType.CutDown1][valueDataRow].CalcItems)
                    {
                        // A NoData item ends the row, so any items after it are not plotted.
                        if (item.Index == DataKind.NoData)
                        {
                            break;
                        }

                        // Nonなら
                        if (item.Value == float.MinValue)
                        {
                            // A missing value is plotted as float.MinValue, which is the series'
                            // DefaultNullValue.
                            series[count].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][valueDataRow].EventDateTime, float.MinValue);
                        }
                        else
                        {
                            series[count].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][valueDataRow].EventDateTime, item.Value);
                        }

                        // If a row has more than 80 items before NoData, series[count] goes past
                        // the array and throws IndexOutOfRangeException.
                        count++;
                    }
                    // 列増やす
                }
                // 行増やす
            }
            finally
            {
                // Each series gets EndUpdate, repainting is turned back on, and its X values are
                // sorted ascending.
                for (i = 0; i < 80; i++)
                {
                    series[i].EndUpdate();
                    series[i].AutoRepaint = true;
                    series[i].XValues.Order = ValueListOrder.Ascending;
                    series[i].XValues.Sort();
                }
            }
        }

        /// <summary>
        /// カット時のグラフ作成
        /// </summary>
        /// <param name="chart">作成するグラフ</param>
        /// <param name="project">プロジェクトデータ</param>
        /// <param name="start">カット開始時間</param>
        /// <param name="end">カット終了時間</param>
        /// <param name="graphIndex">表示するプロジェクトデータのインデックス値</param>
        /// <param name="cIndex">カット時のコレクションのインデックス値</param>
        public override void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex)
        {
            // 念のためにベースの関数も呼ぼう
            base.DrawCutDown(chart, project, start, end, graphIndex, cIndex);

            // Each cut-down type owns a block of 20 series starting at (int)cIndex * 20. For
            // example, a value of 2 uses series 40 to 59.
            int i;
            int count;
            int seriesCount;
            FastLine series;

            // チャートの初期化
            for (i = (int)cIndex * 20; i < (int)cIndex * 20 + 20; i++)
            {
                series = (FastLine)(chart.Series[i]);
                // Ver.4.2.2被り対策
                series.Clear();
                // 追加中はソートしないようにNoneにしておく
                series.XValues.Order = ValueListOrder.None;
                series.AutoRepaint = false;
            }
            // Preparing the project data for the cut happens inside the try, so the finally block
            // restores the series even if preparation fails.
            try
            {
                // 計算データにセットする
                if (cIndex == CutDownType.CutDown4)
                {
                    // CutDown4 passes only the start time. Other types pass start, end and cIndex.
                    // Either way this runs before the loop below reads CutDown[cIndex].
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
                }

                // プロットしていく
                for (int valueDataRow = 0; valueDataRow < project[graphIndex].Data.CutDown[cIndex].Count; valueDataRow++)
                {
                    // 各行のカレントカラムを最初に戻す
                    count = 0;
                    // Item k of a row goes to series base + k. A row with more than 20 items would
                    // reach into the next type's block.
                    seriesCount = (int)cIndex * 20;

                    //Ver.4.2.9 被り対策
                    foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[cIndex][valueDataRow].CalcItems)
                    {
                        if (item.Index == DataKind.NoData)
                        {
                            break;
                        }

                        series = (FastLine)(chart.Series[seriesCount]);

                        // Nonなら
                        if (item.Value == float.MinValue)
                        {
                            series.Add(project[graphIndex].Data.CutDown[cIndex][valueDataRow].EventDateTime, float.MinValue);
                        }
                        else
                        {
                            series.Add(project[graphIndex].Data.CutDown[cIndex][valueDataRow].EventDateTime, item.Value);

                            // Ver.4.2.4
                            // 連続演算モードの場合は第２データを考察する
                            // ただし、インターバルタイム < サンプリングサイクルの時はこの処置はいらないのに気をつけて
                            if (project[graphIndex].Data.InformationData.GetIntervalTime > 0d && project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle && project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                            {
                                // This applies in Leq mode when the interval is longer than the
                                // sampling cycle. A float.MinValue point is added one sampling
                                // cycle after each value, so the line does not join distant
                                // measurements. For example, with a 100 ms cycle and a 1000 ms
                                // interval, a value at t is followed by a null point at t+100 ms,
                                // and the next value comes at t+1000 ms.
                                series.Add(project[graphIndex].Data.CutDown[cIndex][valueDataRow].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                            }
                        }

                        count++;
                        seriesCount++;
                    }
                    // 列増やす
                }
                // 行増やす
                project[graphIndex].Data.CutDown[cIndex].Clear();
            }
            finally
            {
                // Unlike DrawGraph, this method calls no BeginUpdate, so here only AutoRepaint and
                // ascending sort order are restored.
                for (i = (int)cIndex * 20; i < (int)cIndex * 20 + 20; i++)
                {
                    series = (FastLine)(chart.Series[i]);
                    series.AutoRepaint = true;
                    series.XValues.Order = ValueListOrder.Ascending;
                    series.XValues.Sort();
                }
            }
        }
        #endregion

        #region IGraphProc メンバ
        /// <summary>
        /// カーソル値文字列返す
        /// </summary>
        /// <param name="value">カーソル値</param>
        /// <returns>加工された文字列</returns>
        public override string CursorValueToString(float value)
        {
            // Cursor values and calc values both use MeasDataToString, so they show the same
            // format.
            return StringAdapter.MeasDataToString(value);
        }

        /// <summary>
        /// 演算値文字列返す
        /// </summary>
        /// <param name="value">演算値</param>
        /// <returns>加工された文字列</returns>
        public override string CalcValueToString(float value)
        {
            // Uses the same formatter as CursorValueToString.
            return StringAdapter.MeasDataToString(value);
        }
        #endregion
    }
}
