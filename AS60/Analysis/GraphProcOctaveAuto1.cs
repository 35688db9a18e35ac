/*
 * Plots AS-60 1/n octave data as time series on a TeeChart and draws marker bands and the item
 * checklist that go with it. InitGraphValue creates 1000 FastLine series. DrawGraph refills them
 * all from the CutDown1 records. DrawCutDown first loads one cut-down type's records for a time
 * range, then refills only that type's 250-series block. The series position matches the item's
 * position inside each record's CalcItems. Marker methods clear a named Gantt series and add one
 * bar per interval at a fixed Y level. ResetGanttSize rescales the right axis when the chart
 * height changes. InitDisplaySettings builds a ListView row per data item and sets its check state
 * from the project's CalcItem flags by position.
 */
using System;
using System.Linq;

using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using System.Windows.Forms;
using System.Drawing;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// AS-60 1/n Octave data 用GraphProccess 
    /// </summary>
    public class GraphProcOctaveAuto1 : GraphProc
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
            // 1000 series in chart order, read back as chart[0]..chart[999] by DrawGraph and in
            // 250-series blocks by DrawCutDown.
            for (int i = 0; i < 1000; i++)
            {
                FastLine serie = new Steema.TeeChart.Styles.FastLine(chart.Chart);
                // float.MinValue is the value the draw methods add for missing samples.
                serie.DefaultNullValue = float.MinValue;
                serie.LinePen.Width = 1;
                serie.XValues.DateTime = true;
                // Colours repeat every ten series, e.g. series 257 gets colour 7.
                serie.Color = ColorInfo.Instance().ValueColorList.ValueColor[i % 10];
            }
        }

        /// <summary>
        /// Chart高さ変更時Gantt表記再設定
        /// </summary>
        /// <param name="chart">TChart</param>
        public override void ResetGanttSize(TChart chart)
        {
            // i is the chart height relative to the default height. The axis maximum is 97 + 3i
            // and the minimum is maximum × (1 − i). At default height i = 1 gives 100 and 0. At
            // half height i = 0.5 gives 98.5 and 49.25, which narrows the range as the chart
            // shrinks. At double height i = 2 gives 103 and −103.
            double i = chart.Height / (double)AnalysisConst.ChartDefaultSize;
            chart.Axes.Right.Maximum = 97d + (3d * i);
            chart.Axes.Right.Minimum = chart.Axes.Right.Maximum - (chart.Axes.Right.Maximum * i);

            Gantt g = (Gantt)chart[AnalysisConstRT.GraphInvalidArea];
            // Bar height is recomputed for the new size, and Refresh redraws with the new axis
            // range.
            g.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
            chart.Refresh();
        }

        /// <summary>
        /// グラフ描画
        /// </summary>
        /// <param name="chart">TChart</param>
        /// <param name="project">Dataクラス</param>
        /// <param name="graphIndex">Graphのindex</param>
        public override void DrawGraph(TChart chart, AS60ConversionProject project, int graphIndex, DataDisplayKind kind)
        {
            int i;

            base.DrawGraph(chart, project, graphIndex);

            // Every one of the first 1000 chart series is cast to FastLine; a different style at
            // those positions throws InvalidCastException.
            FastLine[] serie = new FastLine[1000];
            for (i = 0; i < 1000; i++)
            {
                serie[i] = (FastLine)chart[i];
                serie[i].BeginUpdate();
                serie[i].Clear();
                serie[i].XValues.Order = ValueListOrder.None;
                serie[i].AutoRepaint = false;
            }
            int col = 0;
            try
            {
                for (int MeasureCounter = 0; MeasureCounter < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; MeasureCounter++)
                {
                    // Pumps the message queue once per record so the window stays responsive while
                    // a large data set is added.
                    Application.DoEvents();
                    col = 0;
                    foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[CutDownType.CutDown1][MeasureCounter].CalcItems)
                    {
                        // NoData ends the record's item list; later series get no point for this
                        // record.
                        if (item.Index == DataKind.NoData)
                            break;

                        if (item.Value == float.MinValue)
                        {
                            serie[col].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][MeasureCounter].EventDateTime, float.MinValue);
                        }
                        else
                        {
                            serie[col].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][MeasureCounter].EventDateTime, item.Value);
                        }
                        // col must stay below 1000, or the array index overflows.
                        col++;
                    }
                }
            }
            finally
            {
                for (i = 0; i < 1000; i++)
                {
                    serie[i].EndUpdate();
                    serie[i].AutoRepaint = true;
                    // Points were added with Order None; sorting here puts X values back in
                    // ascending time order after drawing, even if adding failed.
                    serie[i].XValues.Order = ValueListOrder.Ascending;
                    serie[i].XValues.Sort();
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
            base.DrawCutDown(chart, project, start, end, graphIndex, cIndex);

            int i, col, row;

            FastLine serie;
            // Series for type cIndex are (int)cIndex*250 to (int)cIndex*250+249. For example, if
            // (int)cIndex is 1, series 250–499 are used. Only that block is cleared.
            for (i = (int)cIndex * 250; i < ((int)cIndex * 250) + 250; i++)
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

                for (int MeasureCounter = 0; MeasureCounter < project[graphIndex].Data.CutDown[cIndex].Count; MeasureCounter++)
                {
                    col = 0;
                    // Item k of a record goes to series (int)cIndex*250 + k.
                    row = (int)cIndex * 250;
                    foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[cIndex][MeasureCounter].CalcItems)
                    {
                        if (item.Index == DataKind.NoData)
                            break;

                        serie = (FastLine)chart.Series[row];
                        if (item.Value == float.MinValue)
                        {
                            serie.Add(project[graphIndex].Data.CutDown[cIndex][MeasureCounter].EventDateTime, float.MinValue);
                        }
                        else
                        {
                            serie.Add(project[graphIndex].Data.CutDown[cIndex][MeasureCounter].EventDateTime, item.Value);
                            // The trailing null point is added only in Leq mode, and only when the
                            // interval is positive and longer than the sampling cycle. It is
                            // placed one sampling cycle (as milliseconds) after the sample, so the
                            // line breaks before the next record. In other modes, consecutive
                            // samples stay joined.
                            if ((project[graphIndex].Data.InformationData.GetIntervalTime > 0) &&
                                (project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle) &&
                                project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                            {
                                serie.Add(project[graphIndex].Data.CutDown[cIndex][MeasureCounter].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                            }

                        }

                        col++;
                        row++;
                    }
                }
                // Empties the loaded records once plotted; skipped if an exception occurs above.
                project[graphIndex].Data.CutDown[cIndex].Clear();
            }
            finally
            {
                for (i = (int)cIndex * 250; i < ((int)cIndex * 250) + 250; i++)
                {
                    serie = (FastLine)chart.Series[i];
                    // Restores repaint and re-sorts by time, since inserted null points and
                    // arrival order can leave X unordered.
                    serie.AutoRepaint = true;
                    serie.XValues.Order = ValueListOrder.Ascending;
                    serie.XValues.Sort();
                }
            }
        }

        /// <summary>
        /// 規制値OverUnder計算
        /// </summary>
        /// <param name="chart">TChart</param>
        /// <param name="project">Dataクラス</param>
        /// <param name="graphIndex">Graphのindex</param>
        public override void DrawOverUnderMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            Gantt g;
            int i;

            //マーカ描画（OVER）
            g = (Gantt)chart[AnalysisConstRT.GraphOverMarker];
            // Each Gantt series is cleared before adding, so repeated calls replace the bars
            // rather than add to them. Over and under bars share the Y level 91.
            g.Clear();
            for (i = 0; i < project[graphIndex].Data.InformationData.OverDataList.Count; i++)
            {
                // One bar per over interval, from StartDate to EndDate.
                g.Add(project[graphIndex].Data.InformationData.OverDataList[i].StartDate, project[graphIndex].Data.InformationData.OverDataList[i].EndDate, 91d, ColorInfo.Instance().OverAreaColor);
            }

            //マーカ描画（UNDER）
            g = (Gantt)chart[AnalysisConstRT.GraphUnderMarker];
            g.Clear();
            for (i = 0; i < project[graphIndex].Data.InformationData.UnderDataList.Count; i++)
            {
                g.Add(project[graphIndex].Data.InformationData.UnderDataList[i].StartDate, project[graphIndex].Data.InformationData.UnderDataList[i].EndDate, 91d, ColorInfo.Instance().UnderAreaColor);
            }
        }

        /// <summary>
        /// Marker描画
        /// </summary>
        /// <param name="chart">TChart</param>
        /// <param name="project">Dataクラス</param>
        /// <param name="graphIndex">Graphのindex</param>
        public override void DrawMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            Gantt g;
            int i;
            //Marker描画（T4）
            g = (Gantt)chart[AnalysisConstRT.GraphMarker4];
            // The four numbered markers and the user marker all share Y level 85, so overlapping
            // intervals are drawn on the same row. Marker n uses colour index n−1, e.g. T4 uses
            // index 3.
            g.Clear();
            for (i = 0; i < project[graphIndex].Data.InformationData.Marker4List.Count; i++)
            {
                g.Add(project[graphIndex].Data.InformationData.Marker4List[i].StartDate, project[graphIndex].Data.InformationData.Marker4List[i].EndDate, 85d, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[3]);
            }

            //Marker描画（T3）
            g = (Gantt)chart[AnalysisConstRT.GraphMarker3];
            g.Clear();
            for (i = 0; i < project[graphIndex].Data.InformationData.Marker3List.Count; i++)
            {
                g.Add(project[graphIndex].Data.InformationData.Marker3List[i].StartDate, project[graphIndex].Data.InformationData.Marker3List[i].EndDate, 85d, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[2]);
            }

            //Marker描画（T2）
            g = (Gantt)chart[AnalysisConstRT.GraphMarker2];
            g.Clear();
            for (i = 0; i < project[graphIndex].Data.InformationData.Marker2List.Count; i++)
            {
                g.Add(project[graphIndex].Data.InformationData.Marker2List[i].StartDate, project[graphIndex].Data.InformationData.Marker2List[i].EndDate, 85d, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[1]);
            }

            //Marker描画（T1）
            g = (Gantt)chart[AnalysisConstRT.GraphMarker1];
            g.Clear();
            for (i = 0; i < project[graphIndex].Data.InformationData.Marker1List.Count; i++)
            {
                g.Add(project[graphIndex].Data.InformationData.Marker1List[i].StartDate, project[graphIndex].Data.InformationData.Marker1List[i].EndDate, 85d, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[0]);
            }

            //マーカ描画（User）
            g = (Gantt)chart[AnalysisConstRT.GraphUserMarker];
            g.Clear();
            for (i = 0; i < project[graphIndex].Data.InformationData.UserMarkerList.Count; i++)
            {
                g.Add(project[graphIndex].Data.InformationData.UserMarkerList[i].StartDate, project[graphIndex].Data.InformationData.UserMarkerList[i].EndDate, 85d, ColorInfo.Instance().UserMarkerColor);
            }
        }

        /// <summary>
        /// 聴感補正ゲインOn/Off Marker描画
        /// </summary>
        /// <param name="chart">TChart</param>
        /// <param name="project">Dataクラス</param>
        /// <param name="graphIndex">Graphのindex</param>
        public override void DrawSoundMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Bars for the sound-correction on/off intervals sit at Y 106.5, above the other
            // marker rows.
            Gantt TextMarkerG = (Gantt)chart[AnalysisConstRT.GraphSoundMarker];
            TextMarkerG.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.SoundList.Count; i++)
            {
                TextMarkerG.Add(project[graphIndex].Data.InformationData.SoundList[i].StartDate, project[graphIndex].Data.InformationData.SoundList[i].EndDate, 106.5, ColorInfo.Instance().SoundAreaColor);
            }
        }

        /// <summary>
        /// 測定無効エリア描画
        /// </summary>
        /// <param name="chart">TChart</param>
        /// <param name="project">Dataクラス</param>
        /// <param name="graphIndex">Graphのindex</param>
        public override void DrawInvalidArea(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Invalid-measurement intervals are drawn at Y 50. Their bar height is set in
            // ResetGanttSize.
            Gantt g = (Gantt)chart[AnalysisConstRT.GraphInvalidArea];
            g.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.InvalidList.Count; i++)
            {
                g.Add(project[graphIndex].Data.InformationData.InvalidList[i].StartDate, project[graphIndex].Data.InformationData.InvalidList[i].EndDate, 50d, ColorInfo.Instance().InvalidAreaColor);
            }
        }

        /// <summary>
        /// CheckListSettingを作成
        /// </summary>
        /// <param name="listView">ListView</param>
        /// <param name="project">Dataクラス</param>
        /// <param name="graphIndex">Graphのindex</param>
        public override void InitDisplaySettings(ListView listView, AS60ConversionProject project, int graphIndex)
        {
            // Rebuilds the list from scratch, one row per data item until the first NoData item.
            listView.Items.Clear();

            //calcitemからListViewItemを作成する
            foreach (CalcItemsBase item in (project[graphIndex].Data.InformationData.DataItem.Items))
            {
                if (item.Index == DataKind.NoData)
                    break;

                DataKind kind = item.Index;
                string sOctave = "";
                // Items in the 1/1 list get "(oct.)" and those in the 1/3 list get "(1/3 oct.)";
                // others get no suffix. The 1/1 list is checked first and wins if an item is in
                // both.
                if (AnalysisConstRT.Octave1_AllList.Contains(item.Octave))
                    sOctave = "(oct.)";
                else if (AnalysisConstRT.Octave3_AllList.Contains(item.Octave))
                    sOctave = "(1/3 oct.)";

                ListViewItem lvi = listView.Items.Add(StringAdapterDataKind.DataKindToListStr(kind, item.Octave, project[graphIndex].Data.InformationData.MeasurementMode) + sOctave);
                // Lets the empty second column be styled apart from the row.
                lvi.UseItemStyleForSubItems = false;
                lvi.SubItems.Add("");

                // For the SXA1RT machine, the list stops after the item whose Octave equals the
                // last entry of that machine's list. The 1/1 list is used when AnalysisMode is
                // "Octave" and the 1/3 list otherwise. The matching item is added before the
                // break.
                if (project[graphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                {
                    if (project[graphIndex].Data.InformationData.AnalysisMode== "Octave")
                    {
                        if (item.Octave == AnalysisConstRT.Octave1_SXA1List[AnalysisConstRT.Octave1_SXA1List.Count() - 1])
                            break;
                    }
                    else
                    {
                        if (item.Octave == AnalysisConstRT.Octave3_SXA1List[AnalysisConstRT.Octave3_SXA1List.Count() - 1])
                            break;
                    }
                }
            }

            for (int i = 0; i < listView.Items.Count; i++)
            {
                // Check states are copied by position, so row i shows CalcItem[i]. CalcItem needs
                // at least as many entries as there are rows.
                listView.Items[i].Checked = project[graphIndex].Analysis.CalcItem[i];
            }
        }

        /// <summary>
        /// プロットの値を文字列に変換
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>変換後の文字列</returns>
        public override string CursorValueToString(float value)
        {
            // Uses the same MeasDataToString formatting as CalcValueToString.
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
