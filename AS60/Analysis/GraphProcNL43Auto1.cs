/*
 * Builds and fills a TeeChart chart for one graph of an AS60 conversion project: 208 FastLine
 * series for measurement values, followed by Gantt, line and shape series for over/under ranges,
 * jump and user markers, the non-measured region, sound ranges and the selection. InitGraph must
 * run before any drawing method, because each of them finds its series by position in the chart,
 * through a computed index or an AnalysisConstNL43 constant, and those positions come from the
 * creation order in InitGraph and InitGraphValue. DrawGraph loads the first cut-down level into
 * series starting at index 0. DrawCutDown reloads one 52-series block per cut-down level and then
 * empties that level's buffer. Each marker method clears one Gantt series and re-adds every range
 * from the project's information data at a fixed height on the right axis.
 */
using System;
using System.Collections.Generic;

using Steema.TeeChart;
using Steema.TeeChart.Styles;

using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// Series layout depends on creation order: indices 0–207 are the measurement lines from
    /// InitGraphValue, and the Gantt, line and shape series follow in the order InitGraph adds
    /// them. Any index constant used by the draw methods has to match that order.
    /// </summary>
    public class GraphProcNL43Auto1 : GraphProc
    {

        #region 初期化処理

        public override void InitGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Clearing first lets InitGraph be called again on the same chart without stacking a
            // second set of series behind the first, which would shift every index.
            chart.Chart.Series.Clear();
            chart.Chart.Tools.Clear();

            // With automatic scaling off, the axes keep the ranges set here and later by
            // ResetGanttSize, so the fixed marker heights (50, 85, 91, 106.5) stay at predictable
            // positions.
            chart.Chart.Axes.Left.Automatic = false;
            chart.Chart.Axes.Bottom.Automatic = false;
            chart.Chart.Axes.Right.Automatic = false;
            chart.Chart.Axes.Top.Automatic = false;

            //測定データを表すグラフがVertAxisの右側を参照する為にVertAxisを変更する時は
            //カットダウンデータを表すグラフのVertAxis座標系も変更すること
            chart.Chart.Axes.Right.Minimum = 0;
            chart.Chart.Axes.Right.Maximum = 100;
            // Must run before the Gantt series below, so the 208 measurement lines take indices
            // 0–207 and the markers come after them.
            InitGraphValue(chart, project, graphIndex);

            //オーバー・アンダーマーカー
            Gantt inv_gantt = new Gantt(chart.Chart);
            inv_gantt.Pointer.VertSize = 3;
            inv_gantt.VertAxis = VerticalAxis.Right;
            inv_gantt.XValues.DateTime = true;

            inv_gantt = new Gantt(chart.Chart);
            inv_gantt.Pointer.VertSize = 3;
            inv_gantt.VertAxis = VerticalAxis.Right;
            inv_gantt.XValues.DateTime = true;

            inv_gantt = new Gantt(chart.Chart);
            inv_gantt.Pointer.VertSize = 3;
            inv_gantt.VertAxis = VerticalAxis.Right;
            inv_gantt.XValues.DateTime = true;

            inv_gantt = new Gantt(chart.Chart);
            inv_gantt.Pointer.VertSize = 3;
            inv_gantt.VertAxis = VerticalAxis.Right;
            inv_gantt.XValues.DateTime = true;

            inv_gantt = new Gantt(chart.Chart);
            inv_gantt.Pointer.VertSize = 3;
            inv_gantt.VertAxis = VerticalAxis.Right;
            inv_gantt.XValues.DateTime = true;

            inv_gantt = new Gantt(chart.Chart);
            inv_gantt.Pointer.VertSize = 3;
            inv_gantt.VertAxis = VerticalAxis.Right;
            inv_gantt.XValues.DateTime = true;

            inv_gantt = new Gantt(chart.Chart);
            inv_gantt.Pointer.VertSize = 3;
            inv_gantt.VertAxis = VerticalAxis.Right;
            inv_gantt.XValues.DateTime = true;

            inv_gantt = new Gantt(chart.Chart);
            inv_gantt.Pointer.VertSize = 3;
            inv_gantt.VertAxis = VerticalAxis.Right;
            inv_gantt.XValues.DateTime = true;

            //ジャンプマーカー・ユーザーマーカー
            inv_gantt = new Gantt(chart.Chart);
            inv_gantt.Pointer.VertSize = 3;
            inv_gantt.VertAxis = VerticalAxis.Right;
            inv_gantt.XValues.DateTime = true;

            inv_gantt = new Gantt(chart.Chart);
            inv_gantt.Pointer.VertSize = 3;
            inv_gantt.VertAxis = VerticalAxis.Right;
            inv_gantt.XValues.DateTime = true;

            inv_gantt = new Gantt(chart.Chart);
            inv_gantt.Pointer.VertSize = 3;
            inv_gantt.VertAxis = VerticalAxis.Right;
            inv_gantt.XValues.DateTime = true;

            inv_gantt = new Gantt(chart.Chart);
            inv_gantt.Pointer.VertSize = 3;
            inv_gantt.VertAxis = VerticalAxis.Right;
            inv_gantt.XValues.DateTime = true;

            inv_gantt = new Gantt(chart.Chart);
            inv_gantt.Pointer.VertSize = 3;
            inv_gantt.VertAxis = VerticalAxis.Right;
            inv_gantt.XValues.DateTime = true;

            //非計測区間
            inv_gantt = new Gantt(chart.Chart);
            inv_gantt.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
            inv_gantt.VertAxis = VerticalAxis.Right;
            inv_gantt.XValues.DateTime = true;

            //サウンドマーカー
            inv_gantt = new Gantt(chart.Chart);
            inv_gantt.Pointer.VertSize = 12;
            inv_gantt.VertAxis = VerticalAxis.Right;
            inv_gantt.XValues.DateTime = true;

            //リンクマーカー
            FastLine line = new FastLine(chart.Chart);
            // Alpha 0 makes the red fully transparent, so the series is present but draws nothing
            // visible until its colour is changed.
            line.Color = System.Drawing.Color.FromArgb(0, System.Drawing.Color.Red);
            line.VertAxis = VerticalAxis.Left;
            line.Active = true;
            line.XValues.DateTime = true;

            //選択マーカー
            Line selectLine = new Line(chart.Chart);
            // A LineHeight of 0 and visible 3×3 circular pointers make this series show dots only,
            // with no visible connecting line.
            selectLine.LineHeight = 0;
            selectLine.Pointer.VertSize = 3;
            selectLine.Pointer.HorizSize = 3;
            selectLine.Pointer.Style = PointerStyles.Circle;
            selectLine.Pointer.VertSize = 3;
            selectLine.Pointer.Visible = true;

            //サウンドエリアマーカー
            Shape shape = new Shape(chart.Chart);
            shape.Style = ShapeStyles.Rectangle;
            shape.Color = System.Drawing.Color.FromArgb(90, System.Drawing.Color.Yellow);
            shape.VertAxis = VerticalAxis.Right;

            //サウンドエリアマーカー
            // 左右だけ、リアルタイム描画時に飛びすぎないように座標指定を変更
            shape.Add(double.MinValue, -1000);
            shape.Add(double.MinValue, 1000);
        }

        protected override void InitGraphValue(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Always four entries, so the valid_ch_list[0..3] lookups below stay in range whatever
            // channels are on.
            List<DataAdditionKind> valid_ch_list = GetValidCHList(project, graphIndex);

            //測定データを表すグラフ
            for (int j = 0; j < 4; j++)
            {
                for (int i = 0; i < 52; i++)
                {
                    FastLine fLine = new FastLine(chart.Chart);
                    // float.MinValue marks a missing sample. DrawGraph and DrawCutDown add exactly
                    // this value for gaps, so it matches the series' null value.
                    fLine.DefaultNullValue = float.MinValue;
                    fLine.LinePen.Width = 1;
                    fLine.XValues.DateTime = true;

                    //同種類同色の折れ線
                    int region = 6;
                    DataKind kind = DataKind.LAeq;
                    // The kind cycles every six series. For example, i = 14 gives 14 % 6 = 2, so
                    // LAFmax, and 14 falls in 12–17, so the third channel slot.
                    switch (i % region)
                    {
                        case 0: kind = DataKind.LAF; break;
                        case 1: kind = DataKind.LAeq; break;
                        case 2: kind = DataKind.LAFmax; break;
                        case 3: kind = DataKind.LAFmin; break;
                        case 4: kind = DataKind.LApeak; break;
                        case 5: kind = DataKind.LAIeq; break;
                    }

                    // Only i 0–23 get per-channel colours, six kinds for each of four channel
                    // slots. Series 24–51 all get the Main LAeq colour.
                    if (i >= 0 * region && i < 1 * region)  //Main
                    {
                        fLine.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList[0].GetColor(kind, valid_ch_list[0]);
                    }
                    else if (i >= 1 * region && i < 2 * region) //Sub1
                    {
                        fLine.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList[0].GetColor(kind, valid_ch_list[1]);
                    }
                    else if (i >= 2 * region && i < 3 * region) //Sub2
                    {
                        fLine.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList[0].GetColor(kind, valid_ch_list[2]);
                    }
                    else if (i >= 3 * region && i < 4 * region) //Sub3
                    {
                        fLine.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList[0].GetColor(kind, valid_ch_list[3]);
                    }
                    else
                    {
                        fLine.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList[0].GetColor(DataKind.LAeq, DataAdditionKind.Main);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the enabled channels in fixed order Main, Sub1, Sub2, Sub3, padded with Main up
        /// to four. For example, Main OFF, Sub1 ON, Sub2 OFF, Sub3 ON gives [Sub1, Sub3, Main,
        /// Main]. The first series colour block then uses Sub1 colours, even though Sub1 is not the
        /// Main channel.
        /// </summary>
        private List<DataAdditionKind> GetValidCHList(AS60ConversionProject project, int graphIndex)
        {
            // Upper-casing makes the "ON" comparison below case-insensitive. Any other value, such
            // as "OFF", counts as disabled.
            string[] orgList = new string[4];
            orgList[0] = project[graphIndex].Data.InformationData.AttributeMainChannel.ToUpper();
            orgList[1] = project[graphIndex].Data.InformationData.AttributeSubChannel1.ToUpper();
            orgList[2] = project[graphIndex].Data.InformationData.AttributeSubChannel2.ToUpper();
            orgList[3] = project[graphIndex].Data.InformationData.AttributeSubChannel3.ToUpper();

            //CH動作列
            List<DataAdditionKind> valid_ch_list = new List<DataAdditionKind>();

            int valid_ch_count = 4;
            if (orgList[0] == "ON") valid_ch_list.Add(DataAdditionKind.Main);
            if (orgList[1] == "ON") valid_ch_list.Add(DataAdditionKind.Sub1);
            if (orgList[2] == "ON") valid_ch_list.Add(DataAdditionKind.Sub2);
            if (orgList[3] == "ON") valid_ch_list.Add(DataAdditionKind.Sub3);
            // Number of padding entries needed. With no channel on, this is 4 and the list becomes
            // four Mains.
            valid_ch_count = 4 - valid_ch_list.Count;

            //有効なCH数と同じ数にする
            for (int i = 0; i < valid_ch_count; i++) valid_ch_list.Add(DataAdditionKind.Main);

            return valid_ch_list;
        }

        /// <summary>
        /// Scales the right axis with the chart height. With x = height / default size: for x = 1,
        /// max = 97 + 3 = 100 and min = 100 − 100 = 0, matching InitGraph. For x = 0.5, max = 98.5
        /// and min = 49.25. Min is max·(1−x), so it goes negative once the chart is taller than the
        /// default.
        /// </summary>
        public override void ResetGanttSize(TChart chart)
        {
            double x = chart.Height / (double)AnalysisConstNL43.ChartDefaultSize;
            chart.Axes.Right.Maximum = 97 + 3 * x;
            chart.Axes.Right.Minimum = chart.Axes.Right.Maximum - chart.Axes.Right.Maximum * x;

            // Only the invalid-area bar is resized here, because its thickness depends on the
            // chart size. The other Gantt series keep their fixed thickness.
            Gantt gantt = (Gantt)chart[AnalysisConstNL43.GraphInvalidArea];
            gantt.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
            // An explicit refresh is needed because axis and pointer changes alone do not trigger
            // a redraw here.
            chart.Refresh();
        }

        #endregion

        #region 折れ線グラフ描画系

        public override void DrawGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            int i, idx = 0;

            // 208 = 4 blocks × 52 series, all created by InitGraphValue.
            FastLine[] conv_items = new FastLine[208];

            // The base drawing runs before the series are cleared and refilled below.
            base.DrawGraph(chart, project, graphIndex);

            for (i = 0; i < 208; i++)
            {
                conv_items[i] = (FastLine)chart[i];
                conv_items[i].BeginUpdate();
                conv_items[i].Clear();
                // Ordering is switched off while adding, so points are appended unsorted. The
                // finally block restores ascending order and sorts once.
                conv_items[i].XValues.Order = ValueListOrder.None;

                conv_items[i].AutoRepaint = false;
            }

            try
            {
                // Only CutDown1 is read here. idx restarts at 0 for each record, so the k-th calc
                // item of every record goes to series k.
                for (int j = 0; j < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; j++)
                {
                    idx = 0;
                    foreach (AS60ConversionItems calcItems in project[graphIndex].Data.CutDown[CutDownType.CutDown1][j].CalcItems)
                    {
                        // NoData ends the record's item list, so later items are not plotted.
                        if (calcItems.Index == DataKind.NoData) break;

                        // A missing value is stored as float.MinValue, the null value set on every
                        // series in InitGraphValue.
                        if (calcItems.Value == float.MinValue)
                        {
                            conv_items[idx].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][j].EventDateTime, float.MinValue);
                        }
                        else
                        {
                            conv_items[idx].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][j].EventDateTime, calcItems.Value);
                        }
                        idx++;
                    }
                }
            }
            finally
            {
                // Runs even if loading throws, so no series is left with repainting off, unsorted
                // order or an open BeginUpdate.
                for (i = 0; i < 208; i++)
                {
                    conv_items[i].EndUpdate();
                    conv_items[i].AutoRepaint = true;
                    conv_items[i].XValues.Order = ValueListOrder.Ascending;
                    conv_items[i].XValues.Sort();
                }
            }
        }

        public override void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex)
        {
            // Unlike DrawGraph, this fills only one block. The block for level cIndex starts at
            // (int)cIndex * 52. For example, a value of 2 covers series 104–155.
            base.DrawCutDown(chart, project, start, end, graphIndex, cIndex);

            int j, idx;
            FastLine line;

            int s = (int)cIndex * 52;
            for (; s < (int)cIndex * 52 + 52; s++)
            {
                line = (FastLine)(chart.Series[s]);
                line.Clear();
                line.XValues.Order = ValueListOrder.None;

                line.AutoRepaint = false;
            }

            try
            {
                //調整
                if (cIndex == CutDownType.CutDown4) project.RawDataSetStartDateTime(graphIndex, start);
                else project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);

                // Reads the records prepared by the adjustment call above. Each record restarts
                // idx at the block's first series.
                for (int i = 0; i < project[graphIndex].Data.CutDown[cIndex].Count; i++)
                {
                    j = 0;
                    idx = (int)cIndex * 52;
                    foreach (AS60ConversionItems calcItems in project[graphIndex].Data.CutDown[cIndex][i].CalcItems)
                    {
                        if (calcItems.Index == DataKind.NoData) break;

                        line = (FastLine)(chart.Series[idx]);
                        if (calcItems.Value == float.MinValue)
                        {
                            line.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, float.MinValue);
                        }
                        else
                        {
                            line.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, calcItems.Value);

                            //周期内欠損ギャップが有り得るか？
                            if (project[graphIndex].Data.InformationData.GetIntervalTime > 0
                             && project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle
                             && project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                            {
                                line.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                            }
                        }

                        j++;
                        idx++;
                    }
                }

                // The level's buffer is emptied once plotted, so the points live only in the chart
                // series. This is skipped if an exception occurs above.
                project[graphIndex].Data.CutDown[cIndex].Clear();
            }
            finally
            {
                // Re-enables repainting and sorts the same 52-series block cleared at the start.
                // It does this whether or not the load succeeded.
                s = (int)cIndex * 52;
                for (; s < (int)cIndex * 52 + 52; s++)
                {
                    line = (FastLine)(chart.Series[s]);
                    line.AutoRepaint = true;
                    line.XValues.Order = ValueListOrder.Ascending;
                    line.XValues.Sort();
                }
            }
        }

        #endregion

        #region オーバー・アンダーマーカー描画

        /// <summary>
        /// Each of the eight series is cleared and fully rebuilt from the project, so calling this
        /// again replaces the bars rather than adding more. All eight use Y = 91 on the right axis,
        /// so they share one row, and only colour distinguishes over from under.
        /// </summary>
        public override void DrawOverUnderMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            //MAIN
            Gantt gantt = (Gantt)chart[AnalysisConstNL43.GraphOverMainMarker];
            gantt.Clear();

            // The channel's list is fetched again on every use, for the count and for each start
            // and end date.
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Main).Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Main)[i].StartDate,
                    project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Main)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }

            //SUB1
            gantt = (Gantt)chart[AnalysisConstNL43.GraphOverSub1Marker];
            gantt.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub1).Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub1)[i].StartDate,
                    project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub1)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }

            //SUB2
            gantt = (Gantt)chart[AnalysisConstNL43.GraphOverSub2Marker];
            gantt.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub2).Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub2)[i].StartDate,
                    project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub2)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }

            //SUB3
            gantt = (Gantt)chart[AnalysisConstNL43.GraphOverSub3Marker];
            gantt.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub3).Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub3)[i].StartDate,
                    project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub3)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }

            //MAIN
            gantt = (Gantt)chart[AnalysisConstNL43.GraphUnderMainMarker];
            gantt.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Main).Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Main)[i].StartDate,
                    project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Main)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }

            //SUB1
            gantt = (Gantt)chart[AnalysisConstNL43.GraphUnderSub1Marker];
            gantt.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub1).Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub1)[i].StartDate,
                    project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub1)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }

            //SUB2
            gantt = (Gantt)chart[AnalysisConstNL43.GraphUnderSub2Marker];
            gantt.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub2).Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub2)[i].StartDate,
                    project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub2)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }

            //SUB3
            gantt = (Gantt)chart[AnalysisConstNL43.GraphUnderSub3Marker];
            gantt.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub3).Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub3)[i].StartDate,
                    project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub3)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }
        }

        #endregion

        #region ジャンプマーカー・選択範囲描画

        /// <summary>
        /// Rebuilds the four jump-marker series and the user-marker series at Y = 85, one row below
        /// the over/under row at 91. Marker4 takes colour index 3, down to Marker1 with index 0.
        /// </summary>
        public override void DrawMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            Gantt gantt = (Gantt)chart[AnalysisConstNL43.GraphMarker4];
            gantt.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker4List.Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.Marker4List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker4List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[3]);
            }

            gantt = (Gantt)chart[AnalysisConstNL43.GraphMarker3];
            gantt.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker3List.Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.Marker3List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker3List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[2]);
            }

            gantt = (Gantt)chart[AnalysisConstNL43.GraphMarker2];
            gantt.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker2List.Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.Marker2List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker2List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[1]);
            }

            gantt = (Gantt)chart[AnalysisConstNL43.GraphMarker1];
            gantt.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker1List.Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.Marker1List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker1List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[0]);
            }

            gantt = (Gantt)chart[AnalysisConstNL43.GraphUserMarker];
            gantt.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.UserMarkerList.Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.UserMarkerList[i].StartDate,
                    project[graphIndex].Data.InformationData.UserMarkerList[i].EndDate, 85, ColorInfo.Instance().UserMarkerColor);
            }
        }

        #endregion

        #region サウンドマーカー描画

        /// <summary>
        /// Sound ranges sit at Y = 106.5, higher than the over/under row (91), the marker row (85)
        /// and the invalid-area row (50).
        /// </summary>
        public override void DrawSoundMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            Gantt gantt = (Gantt)chart[AnalysisConstNL43.GraphSoundMarker];
            gantt.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.SoundList.Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.SoundList[i].StartDate,
                    project[graphIndex].Data.InformationData.SoundList[i].EndDate, 106.5, ColorInfo.Instance().SoundAreaColor);
            }
        }

        #endregion

        #region 測定無効区間描画

        /// <summary>
        /// Invalid ranges sit at Y = 50, the middle of the 0–100 right-axis range that InitGraph
        /// sets. ResetGanttSize resizes their bars.
        /// </summary>
        public override void DrawInvalidArea(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            Gantt gantt = (Gantt)chart[AnalysisConstNL43.GraphInvalidArea];
            gantt.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.InvalidList.Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.InvalidList[i].StartDate,
                    project[graphIndex].Data.InformationData.InvalidList[i].EndDate, 50, ColorInfo.Instance().InvalidAreaColor);
            }
        }

        #endregion

        /// <summary>
        /// 解析画面のグラフの数値文字列を生成
        /// </summary>
        /// <param name="value">対象値</param>
        /// <returns>文字列</returns>
        public override string CursorValueToString(float value)
        {
            // The cursor readout and CalcValueToString both delegate here, so both use the same
            // number format for measured values.
            return StringAdapter.MeasDataToString(value);
        }

        /// <summary>
        /// 解析画面の集計結果の数値文字列を生成
        /// </summary>
        /// <param name="value">対象値</param>
        /// <returns>文字列</returns>
        public override string CalcValueToString(float value)
        {
            // Delegating to the same formatter as CursorValueToString keeps the aggregated results
            // in the same format as the cursor readout.
            return StringAdapter.MeasDataToString(value);
        }

    }
}
