/*
 * Draws octave-band measurement data on a TeeChart as 1000 stair-stepped FastLine series with
 * DateTime x values, plus Gantt rows for markers, over and under ranges, sound recordings and
 * invalid areas. Each record's band values are spread across consecutive series, so band n of
 * every record lands in the same series. DrawGraph fills series from the CutDown1 records.
 * DrawCutDown fills one block of 250 series, chosen by the cut-down type, and then empties that
 * cut-down list. Gaps are drawn by adding float.MinValue, the series' DefaultNullValue, one
 * sampling cycle after a value. InitDisplaySettingsOctave lists the bands in the same order, so
 * list rows match series.
 */
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// オクターブバンドグラフ処理(自動：グラフ数現状固定)
    /// </summary>
    public class GraphProcOctaveAuto2 : GraphProc
    {
        #region 各グラフのパブリックメソッド

        /// <summary>
        /// グラフ初期化
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        public override void InitGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Only forwards to the base class; the series themselves are built in InitGraphValue.
            base.InitGraph(chart, project, graphIndex);
        }

        /// <summary>
        /// グラフの値を初期化
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        protected override void InitGraphValue(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Builds 1000 series in order; DrawGraph casts chart[0] to chart[999] to FastLine, and
            // DrawCutDown casts blocks of 250, so this count and the series order must stay in
            // step with those methods.
            for (int ii = 0; ii < 1000; ii++)
            {
                FastLine fL = new FastLine(chart.Chart);
                fL.LinePen.Width = 1; //線の太さ
                // DefaultNullValue is set to the same float.MinValue that the Draw methods add
                // where a gap is wanted, and DoNotPaint leaves null points undrawn.
                fL.DefaultNullValue = float.MinValue;
                fL.TreatNulls = TreatNullsStyle.DoNotPaint;
                // Stairs holds each value flat until the next point's time, so a value reads as
                // lasting until the next record or gap point.
                fL.Stairs = true;
                // X values are the records' EventDateTime values.
                fL.XValues.DateTime = true;
                // Colors cycle through the ten line colors: series 0, 10 and 990 all get color 0,
                // and series 13 gets color 3.
                fL.Color = ColorInfo.Instance().ValueColorList.ValueColor[ii % 10];  
            }
        }

        /// <summary>
        /// ガンちゃうのグラフのサイズを変更する
        /// </summary>
        /// <param name="chart"></param>
        public override void ResetGanttSize(TChart chart)
        {
            //グラフサイズから、右の軸を調整する。
            double height = (chart.Height / (double)AnalysisConst.ChartDefaultSize);
            // Height is an int, so the (double) cast keeps the division in double. A 138-pixel chart gives
            // height 1.0, Maximum 100 and Minimum 0. A 276-pixel chart gives height 2.0, Maximum
            // 103 and Minimum -103. The Gantt rows in this class use y values 50, 85, 91 and
            // 106.5.
            chart.Axes.Right.Maximum = 97D + (3D * height);
            // Minimum works out to Maximum × (1 − height), so it drops below zero once the chart
            // is taller than the default size.
            chart.Axes.Right.Minimum = chart.Axes.Right.Maximum - (chart.Axes.Right.Maximum * height);

            // The invalid-area Gantt bar height is recomputed from the new chart size, so the row
            // keeps a matching thickness after a resize.
            Gantt gant = (Gantt)chart[AnalysisConstRT.GraphInvalidArea];
            gant.Pointer.VertSize = this.GetInvalidAreaGanttChartSize(chart);

            chart.Refresh();
        }

        /// <summary>
        /// グラフの描画
        /// </summary>
        public override void DrawGraph(TChart chart, AS60ConversionProject project, int graphIndex, DataDisplayKind kind)
        {
            // Band counter inside one record; it is also the index of the series that band goes
            // to.
            int j = 0;
            // Local handles to the first 1000 chart series, filled in the loop below.
            FastLine[] fL = new FastLine[1000];

            base.DrawGraph(chart, project, graphIndex);

            // Each series is cleared and updates are suspended. Order None lets Add append without
            // re-sorting, and AutoRepaint off avoids a repaint per point. The finally block
            // restores both, even if drawing throws partway.
            for (int i = 0; i < 1000; i++)
            {
                fL[i] = (FastLine)chart[i];
                fL[i].BeginUpdate();
                fL[i].Clear();
                fL[i].XValues.Order = ValueListOrder.None;
                fL[i].AutoRepaint = false;
            }
            try
            {
               //背景色を描画する色インデックスを取得する。（変更できないの少し無駄かも）
                int tmpColorIndex = (int)Common.GetDataKindIndex(
                    project[graphIndex].Data.InformationData.MachineName,
                    project[graphIndex].Data.InformationData.Band_Frequency,
                    project[graphIndex].Data.InformationData.Band_Time, kind);

                //カットダウンデータ描画
                for (int i = 0; i < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; i++)
                {
                    // Processes pending window messages once per record so the UI keeps responding
                    // during a long draw; other event handlers can run between records.
                    System.Windows.Forms.Application.DoEvents();
                    j = 0;
                    // OctaveData returns the record's band values in band order; the list is
                    // rebuilt for each record.
                    foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].OctaveData(project[graphIndex].Data.InformationData, kind, true))
                    {
                        // Band j of each record goes to series j. The first DataKind.NoData item
                        // ends the band list, and nothing after it is drawn.
                        if (item.Index == DataKind.NoData)
                            break;

                        if (item.Value == float.MinValue)
                        {
                            // A missing value is added as float.MinValue so it shows as a gap at
                            // that time.
                            fL[j].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, float.MinValue);
                        }
                        else
                        {
                            fL[j].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, item.Value);
                        }
                        // No bounds check here: a record with more than 1000 bands before NoData
                        // would index past the fL array.
                        j++;
                    }
                }

                //未処理の最終データを描画する。
                if (project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count != 0)
                {
                    // Runs only when CutDown1 has records; LastData builds one more item whose
                    // band values are appended to the same series, band j to series j, without the
                    // float.MinValue branch.
                    AS60ConversionItem tempRawItem = project[graphIndex].Data.LastData(CutDownType.CutDown1, kind, true);
                    j = 0;
                    foreach (AS60ConversionItems item in tempRawItem.CalcItems)
                    {
                        if (item.Index == DataKind.NoData)
                            break;
                        fL[j].Add(tempRawItem.EventDateTime, item.Value);
                        j++;
                    }
                }
            }
            finally
            {
                // Runs even after an exception, so no series is left with updates suspended or
                // repaint off.
                for (int i = 0; i < 1000; i++)
                {
                    fL[i].EndUpdate();
                    fL[i].AutoRepaint = true;
                }
            }
        }

        /// <summary>
        /// 1秒カットダウンデータの描画
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="graphIndex"></param>
        public override void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex, DataDisplayKind kind)
        {
            // The base class runs before the block of series for this cut-down type is cleared.
            base.DrawCutDown(chart, project, start, end, graphIndex, cIndex);

            int i;
            FastLine fL;
            // Interval mode is chosen only when the SXA1 interval list has entries and
            // GetIntervalTime is 0; in that mode each value is checked against the interval list.
            bool isInterval = false;
            // double.MinValue means not measured. It is set below only for types other than
            // CutDown4 with at least two records, as the milliseconds between the first two
            // records; records at 10:00:00 and 10:00:05 give 5000.
            double DataIntervalTime = double.MinValue;

            if (project[graphIndex].Data.InformationData.SXA1IntervalList.Count > 0
                && project[graphIndex].Data.InformationData.GetIntervalTime == 0)
            { 
                isInterval = true;
            }

            //dataはデータの本数。
            int dataIndex = (int)cIndex * 250;
            //±10m秒とかズレてると複数本線を描く原因になるっぽいので、とりあえずcut4の時は、元データの時間取得データのみで
            //搾取するようにする。
            for (; dataIndex < ((int)cIndex * 250) + 250; dataIndex++)
            {
                // Only this block is cleared, so series of other cut-down types keep their points.
                // Unlike DrawGraph, no BeginUpdate is used here.
                fL = (FastLine)(chart.Series[dataIndex]);
                fL.Clear();
                fL.XValues.Order = ValueListOrder.None;
                fL.AutoRepaint = false;
            }
            try
            {
                // CutDown4 positions the raw data by start time only; other types pass start, end
                // and the type. Either call comes before CutDown[cIndex] is read below.
                if (cIndex == CutDownType.CutDown4)
                {
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
                    // With fewer than two records no spacing can be measured, and DataIntervalTime
                    // stays at its sentinel.
                    if (project[graphIndex].Data.CutDown[cIndex].Count > 1)
                    {
                        DataIntervalTime = (project[graphIndex].Data.CutDown[cIndex][1].EventDateTime -
                            project[graphIndex].Data.CutDown[cIndex][0].EventDateTime).TotalMilliseconds;
                    }
                }
                int tmpColorIndex = (int)Common.GetDataKindIndex(
                    project[graphIndex].Data.InformationData.MachineName,
                    project[graphIndex].Data.InformationData.Band_Frequency,
                    project[graphIndex].Data.InformationData.Band_Time, DataDisplayKind.Leq);
                //指定したインデックスにデータを描画する
                for (int index = 0; index < project[graphIndex].Data.CutDown[cIndex].Count; index++)
                {
                    // Reset for each record, along with dataIndex below.
                    i = 0;

                    //dataはデータの本数。
                    dataIndex = (int)cIndex * 250;
                    //iはオクターブの番号
                    foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[cIndex][index].OctaveData(
                        project[graphIndex].Data.InformationData, kind, true))
                    {
                        if (item.Index == DataKind.NoData)
                            break;

                        //データを格納する。
                        fL = (FastLine)(chart.Series[dataIndex]);
                        // Three cases: a missing value becomes a gap point, interval mode checks
                        // the interval list, and otherwise the value is drawn, possibly with a
                        // trailing gap.
                        if (item.Value == float.MinValue)
                        {
                            fL.Add(project[graphIndex].Data.CutDown[cIndex][index].EventDateTime, float.MinValue);
                        }
                        else if (isInterval)
                        {
                            DateTime dtEnd;
                            SupDataItem type;
                            // With a measured record spacing, the end time and interval lookup use
                            // that spacing; otherwise they fall back to one sampling cycle after
                            // the record.
                            if (DataIntervalTime != double.MinValue)
                            {
                                dtEnd = project[graphIndex].Data.CutDown[cIndex][index].EventDateTime.AddMilliseconds(DataIntervalTime);

                                type = project[graphIndex].Data.InformationData.SXA1IntervalList.IsExistSXA1Data(
                                    project[graphIndex].Data.CutDown[cIndex][index].EventDateTime, DataIntervalTime);
                                // A range with different start and end is followed by a gap point
                                // at dtEnd, so the stair step ends there instead of running on to
                                // the next record: a record at 10:00:00 with a spacing of 5000 ms
                                // gets a gap at 10:00:05.
                                if (type.StartDate != type.EndDate)
                                {
                                    fL.Add(project[graphIndex].Data.CutDown[cIndex][index].EventDateTime, item.Value);
                                    fL.Add(dtEnd, float.MinValue);
                                }
                                else
                                {
                                    fL.Add(project[graphIndex].Data.CutDown[cIndex][index].EventDateTime, item.Value);
                                }
                            }
                            else
                            {
                                dtEnd = project[graphIndex].Data.CutDown[cIndex][index].EventDateTime.AddMilliseconds(
                                    project[graphIndex].Data.InformationData.GetSamplingCycle);
                                type = project[graphIndex].Data.InformationData.SXA1IntervalList.IsExistData(
                                    project[graphIndex].Data.CutDown[cIndex][index].EventDateTime);
                                // Same rule as above, but the end time is one sampling cycle after
                                // the record and the lookup is IsExistData, which takes the record
                                // time only.
                                if (type.StartDate != type.EndDate)
                                {
                                    fL.Add(project[graphIndex].Data.CutDown[cIndex][index].EventDateTime, item.Value);
                                    fL.Add(dtEnd, float.MinValue);
                                }
                                else
                                {
                                    fL.Add(project[graphIndex].Data.CutDown[cIndex][index].EventDateTime, item.Value);
                                }
                            }
                            
                        }
                        else
                        {
                            // Normal case: the value is added, and the checks below decide whether
                            // a gap point follows it.
                            fL.Add(project[graphIndex].Data.CutDown[cIndex][index].EventDateTime, item.Value);

                            if (project[graphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                            {
                                //SXA1は間欠がある。
                                //カットダウンされるごとにつなげる。
                                int dTimeIndex = index;
                                // For the last record dTimeIndex stays at index, so tsDataTime
                                // becomes zero and only the end-date check below can add a gap.
                                if ((index + 1) < project[graphIndex].Data.CutDown[cIndex].Count)
                                {
                                    dTimeIndex = index + 1;
                                }
                                TimeSpan tsDataTime = project[graphIndex].Data.CutDown[cIndex][dTimeIndex].EventDateTime
                                    - project[graphIndex].Data.CutDown[cIndex][index].EventDateTime;

                                TimeSpan tsDataEnd = project[graphIndex].Data.InformationData.EndDate
                                    - project[graphIndex].Data.CutDown[cIndex][index].EventDateTime;
                                
                                //データ時間よりも比較対象データのカットダウンデータ時間が大きければ、間隔データが取られている。
                                //次のインデックスのデータとの誤差+1秒したところにNULLを描画するとうまくいくのでは？
                                if (tsDataTime.TotalMilliseconds > (project[graphIndex].Data.InformationData.GetSamplingCycle))
                                {
                                    fL.Add(project[graphIndex].Data.CutDown[cIndex][index].EventDateTime.AddMilliseconds(
                                        project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                                }
                                //データがない状態を表わすためにNULLを入れる。
                                else if (tsDataEnd.TotalMilliseconds > (project[graphIndex].Data.InformationData.GetSamplingCycle)
                                    && dTimeIndex == index)
                                {
                                    fL.Add(project[graphIndex].Data.CutDown[cIndex][index].EventDateTime.AddMilliseconds(
                                        project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                                }
                            }
                            else if((project[graphIndex].Data.InformationData.GetIntervalTime > 0) 
                                && (project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle))
                            {
                                //ほんとはここに空白を入れてやりたい。
                                fL.Add(project[graphIndex].Data.CutDown[cIndex][index].EventDateTime.AddMilliseconds(
                                    project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                            }
                        }
                        i++;
                        // Moves to the next band's series. More than 250 bands before NoData would
                        // spill into the next type's block.
                        dataIndex++;
                    }
                }

                //未処理の最終データを描画する。
                if (project[graphIndex].Data.CutDown[cIndex].Count != 0)
                {
                    // The extra last item is placed from the start of the block, band n into
                    // series block start + n, like the records above.
                    AS60ConversionItem tempRawItem = project[graphIndex].Data.LastData(cIndex, kind, true);
                    i = 0;
                    dataIndex = (int)cIndex * 250;
                    foreach (AS60ConversionItems item in tempRawItem.CalcItems)
                    {
                        if (item.Index == DataKind.NoData)
                            break;
                        fL = (FastLine)(chart.Series[dataIndex]);
                        fL.Add(tempRawItem.EventDateTime, item.Value);
                        i++;
                        dataIndex++;
                    }
                }
                //End=すると、5s~撮り切りがなくなる。
                project[graphIndex].Data.CutDown[cIndex].Clear();
            }
            finally
            {
                // Restores repaint on the whole block, even after an exception. Points were
                // appended with Order None, gap points included, so sorting puts them in time
                // order.
                dataIndex = (int)cIndex * 250;
                for (; dataIndex < ((int)cIndex * 250) + 250; dataIndex++)
                {
                    fL = (FastLine)(chart.Series[dataIndex]);
                    fL.AutoRepaint = true;
                    //不必要だけど、念のため
                    fL.XValues.Order = ValueListOrder.Ascending;
                    fL.XValues.Sort();
                }
            }
        }

        /// <summary>
        /// 過大・過小のガンちゃうバナーの表示
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        public override void DrawOverUnderMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Each Gantt row is cleared and refilled from its list, so calling this again redraws
            // rather than duplicates. Over and under ranges both sit at y 91.
            Gantt gant = (Gantt)chart[AnalysisConstRT.GraphOverMarker];
            gant.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataList.Count; i++)
            {
                gant.Add(project[graphIndex].Data.InformationData.OverDataList[i].StartDate,
                    project[graphIndex].Data.InformationData.OverDataList[i].EndDate,
                    91D, ColorInfo.Instance().OverAreaColor);
            }

            gant = (Gantt)chart[AnalysisConstRT.GraphUnderMarker];
            gant.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataList.Count; i++)
            {
                gant.Add(project[graphIndex].Data.InformationData.UnderDataList[i].StartDate,
                    project[graphIndex].Data.InformationData.UnderDataList[i].EndDate,
                    91D, ColorInfo.Instance().UnderAreaColor);
            }
        }

        /// <summary>
        /// マーカー
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        public override void DrawMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Markers 4 to 1 use marker colors 3 to 0, and the user markers follow; all these bars
            // share y 85.
            Gantt gant = (Gantt)chart[AnalysisConstRT.GraphMarker4];
            gant.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker4List.Count; i++)
            {
                gant.Add(project[graphIndex].Data.InformationData.Marker4List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker4List[i].EndDate,
                    85D, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[3]);
            }

            gant = (Gantt)chart[AnalysisConstRT.GraphMarker3];
            gant.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker3List.Count; i++)
            {
                gant.Add(project[graphIndex].Data.InformationData.Marker3List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker3List[i].EndDate,
                    85D, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[2]);
            }

            gant = (Gantt)chart[AnalysisConstRT.GraphMarker2];
            gant.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker2List.Count; i++)
            {
                gant.Add(project[graphIndex].Data.InformationData.Marker2List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker2List[i].EndDate,
                    85D, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[1]);
            }

            gant = (Gantt)chart[AnalysisConstRT.GraphMarker1];
            gant.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker1List.Count; i++)
            {
                gant.Add(project[graphIndex].Data.InformationData.Marker1List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker1List[i].EndDate,
                    85D, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[0]);
            }
            gant = (Gantt)chart[AnalysisConstRT.GraphUserMarker];
            gant.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UserMarkerList.Count; i++)
            {
                gant.Add(project[graphIndex].Data.InformationData.UserMarkerList[i].StartDate,
                    project[graphIndex].Data.InformationData.UserMarkerList[i].EndDate,
                    85D, ColorInfo.Instance().UserMarkerColor);
            }
        }

        /// <summary>
        /// 音声記録
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        public override void DrawSoundMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Sound recording ranges sit at y 106.5, their own row above the marker rows.
            Gantt gant = (Gantt)chart[AnalysisConstRT.GraphSoundMarker];
            gant.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.SoundList.Count; i++)
            {
                gant.Add(project[graphIndex].Data.InformationData.SoundList[i].StartDate,
                    project[graphIndex].Data.InformationData.SoundList[i].EndDate,
                    106.5D, ColorInfo.Instance().SoundAreaColor);
            }
        }

        /// <summary>
        /// 測定不能コードの描画
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        public override void DrawInvalidArea(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Invalid ranges sit at y 50; ResetGanttSize sets the height of this same Gantt.
            Gantt gant = (Gantt)chart[AnalysisConstRT.GraphInvalidArea];
            gant.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.InvalidList.Count; i++)
            {
                gant.Add(project[graphIndex].Data.InformationData.InvalidList[i].StartDate,
                    project[graphIndex].Data.InformationData.InvalidList[i].EndDate,
                    50D, ColorInfo.Instance().InvalidAreaColor);
            }
        }
        #endregion

        #region 各グラフのパブリックメソッド
        /// <summary>
        /// オクターブバンドグラフの表示設定をリストビューに表示する。
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="project"></param>
        /// <param name="graphIndex"></param>
        public override void InitDisplaySettingsOctave(ListView listView, AS60ConversionProject project, int graphIndex, DataDisplayKind kind)
        {
            // Existing rows are removed first, so the list is rebuilt on each call.
            listView.Items.Clear();
            DataKind tmpKind;
            string tmpStr;
            ListViewItem tmpItem;

            // Items follow OctaveData order and stop at the first DataKind.NoData, the same band
            // order DrawGraph uses for series.
            foreach (CalcItemsBase item in project[graphIndex].Data.InformationData.DataItem.OctaveData(
                project[graphIndex].Data.InformationData, kind, true))
            {
                if (item.Index == DataKind.NoData)
                    break;
                tmpKind = item.Index;
                tmpStr = "";

                // SXA1RT bands are classed by the SXA1 octave lists and other machines by the All
                // lists. A band found in neither gets no suffix.
                if (project[graphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                {
                    if (AnalysisConstRT.Octave1_SXA1List.Contains(item.Octave))
                    {
                        tmpStr = "(oct.)";
                    }
                    else if (AnalysisConstRT.Octave3_SXA1List.Contains(item.Octave))
                    {
                        tmpStr = "(1/3 oct.)";
                    }
                }
                else
                {
                    if (AnalysisConstRT.Octave1_AllList.Contains(item.Octave))
                    {
                        tmpStr = "(oct.)";
                    }
                    else if (AnalysisConstRT.Octave3_AllList.Contains(item.Octave))
                    {
                        tmpStr = "(1/3 oct.)";
                    }
                }
                
                tmpItem = listView.Items.Add(StringAdapterDataKind.DataKindToListStr(tmpKind, item.Octave, project[graphIndex].Data.InformationData.MeasurementMode) + tmpStr);
                // Turning off item style lets the empty second-column cell added next be styled
                // apart from the row.
                tmpItem.UseItemStyleForSubItems = false;
                tmpItem.SubItems.Add("");
            }
            // Check states are matched by position: row i takes CalcItem[i]. CalcItem must follow
            // the same band order and have at least as many entries as there are rows.
            for (int i = 0; i < listView.Items.Count; i++)
            {
                listView.Items[i].Checked = project[graphIndex].Analysis.CalcItem[i];
            }
        }

        /// <summary>
        /// カーソル位置の数字変換
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override string CursorValueToString(float value)
        {
            // Cursor values use the same measurement-value formatting as CalcValueToString.
            return StringAdapter.MeasDataToString(value);
        }

        /// <summary>
        /// カーソルF位置の計算結果数値変換
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override string CalcValueToString(float value)
        {
            return StringAdapter.MeasDataToString(value);
        }
        #endregion
    }
}
