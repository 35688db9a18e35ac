/*
 * Builds and updates a TeeChart view from AS60ConversionProject data using the 43RT constants,
 * colours and list settings. InitGraph first lets InitGraphValue add four blocks of stair-step
 * FastLine series for channel, POA and band levels. It then appends Gantt rows for over/under
 * intervals, markers, missing-data spans and sound spans, plus three helper series. DrawGraph
 * fills series from CutDown1 records, while DrawCutDown refills only the block at offset cIndex *
 * 942 and then empties that cut-down list. The Draw*Marker, DrawSoundMarker and DrawInvalidArea
 * methods fetch their Gantt series through AnalysisConstNX43RT indices, so they depend on the
 * creation order in InitGraph. InitDisplaySettingsOctave fills a ListView with grouped
 * calculation-item rows and restores their check states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Steema.TeeChart;
using Steema.TeeChart.Styles;

using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// NX-43RTの表示機器自動判定のグラフ表示処理クラス
    /// </summary>
    public class GraphProcNX43RTAuto2 : GraphProc
    {
        /// <summary>
        /// グラフの初期設定を行います。
        /// </summary>
        /// <param name="chart">チャートの情報</param>
        /// <param name="project">プロジェクトの情報</param>
        /// <param name="graphIndex">グラフのインデックス</param>
        public override void InitGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // チャートを初期化
            chart.Chart.Series.Clear();
            // Clearing both series and tools lets every series be rebuilt from index zero, which
            // the index-based lookups in the other methods rely on.
            chart.Chart.Tools.Clear();

            // 軸の自動設定を解除
            chart.Chart.Axes.Left.Automatic = false;
            // With automatic scaling off, the axes are not recalculated from the data added later;
            // their ranges stay as set here, in ResetGanttSize, or elsewhere.
            chart.Chart.Axes.Bottom.Automatic = false;
            chart.Chart.Axes.Right.Automatic = false;
            chart.Chart.Axes.Top.Automatic = false;

            //
            // エリア設定の各スケールを自前で設定する
            //
            chart.Chart.Axes.Right.Minimum = 0;
            // The 0 to 100 right range is the frame for the Gantt rows that the Draw methods place
            // at fixed heights of 50, 85, 91 and 106.5. ResetGanttSize later replaces it with a
            // height-dependent range that equals 0 to 100 when the chart is at its default size.
            chart.Chart.Axes.Right.Maximum = 100;

            // グラフの初期化
            this.InitGraphValue(chart, project, graphIndex);

            // main

            //ｵｰﾊﾞｰ区間
            Gantt overMainGantt = new Gantt(chart.Chart);
            // InitGraphValue has already added the data FastLines, so this first Gantt and every
            // series after it take indices that follow them. The AnalysisConstNX43RT constants
            // used by the Draw methods must match this creation order, or the Gantt casts and
            // lookups hit the wrong series.
            overMainGantt.Pointer.VertSize = 3;

            // Gantt rows use the right axis, whose range ResetGanttSize rescales. They use
            // date-time X values because every interval is added as a start and end DateTime.
            overMainGantt.VertAxis = VerticalAxis.Right;
            overMainGantt.XValues.DateTime = true;

            // sub1

            //ｵｰﾊﾞｰ区間
            Gantt overSub1Gantt = new Gantt(chart.Chart);
            // Sub1, Sub2, Sub3 and band repeat the Main set-up; DrawOverUnderMarker fills each one
            // from OverDataSoundList for its own channel.
            overSub1Gantt.Pointer.VertSize = 3;

            overSub1Gantt.VertAxis = VerticalAxis.Right;
            overSub1Gantt.XValues.DateTime = true;

            // sub2

            //ｵｰﾊﾞｰ区間
            Gantt overSub2Gantt = new Gantt(chart.Chart);
            overSub2Gantt.Pointer.VertSize = 3;

            overSub2Gantt.VertAxis = VerticalAxis.Right;
            overSub2Gantt.XValues.DateTime = true;

            // sub3

            //ｵｰﾊﾞｰ区間
            Gantt overSub3Gantt = new Gantt(chart.Chart);
            overSub3Gantt.Pointer.VertSize = 3;

            overSub3Gantt.VertAxis = VerticalAxis.Right;
            overSub3Gantt.XValues.DateTime = true;

            // band

            //ｵｰﾊﾞｰ区間
            Gantt overBandGantt = new Gantt(chart.Chart);
            overBandGantt.Pointer.VertSize = 3;

            // The band channel gets an over row only; no under Gantt is created for it, and
            // DrawOverUnderMarker likewise reads no band under list.
            overBandGantt.VertAxis = VerticalAxis.Right;
            overBandGantt.XValues.DateTime = true;

            // 判定表示は下に

            // main

            //ｱﾝﾀﾞｰ区間
            Gantt underMainGantt = new Gantt(chart.Chart);
            // The four under rows follow the five over rows. DrawOverUnderMarker draws over and
            // under intervals at the same height of 91.0, told apart only by OverAreaColor and
            // UnderAreaColor.
            underMainGantt.Pointer.VertSize = 3;

            underMainGantt.VertAxis = VerticalAxis.Right;
            underMainGantt.XValues.DateTime = true;

            // sub1

            //ｱﾝﾀﾞｰ区間
            Gantt underSub1Gantt = new Gantt(chart.Chart);
            underSub1Gantt.Pointer.VertSize = 3;

            underSub1Gantt.VertAxis = VerticalAxis.Right;
            underSub1Gantt.XValues.DateTime = true;

            // sub2

            //ｱﾝﾀﾞｰ区間
            Gantt underSub2Gantt = new Gantt(chart.Chart);
            underSub2Gantt.Pointer.VertSize = 3;

            underSub2Gantt.VertAxis = VerticalAxis.Right;
            underSub2Gantt.XValues.DateTime = true;

            // sub3

            //ｱﾝﾀﾞｰ区間
            Gantt underSub3Gantt = new Gantt(chart.Chart);
            underSub3Gantt.Pointer.VertSize = 3;

            underSub3Gantt.VertAxis = VerticalAxis.Right;
            underSub3Gantt.XValues.DateTime = true;

            /// ここから判定マーカー

            Gantt marker4Gantt = new Gantt(chart.Chart);
            // Marker Gantts are created from 4 down to 1, then the user marker; DrawMarker puts
            // all of them at height 85.0.
            marker4Gantt.Pointer.VertSize = 3;

            marker4Gantt.VertAxis = VerticalAxis.Right;
            marker4Gantt.XValues.DateTime = true;

            Gantt marker3Gantt = new Gantt(chart.Chart);
            marker3Gantt.Pointer.VertSize = 3;

            marker3Gantt.VertAxis = VerticalAxis.Right;
            marker3Gantt.XValues.DateTime = true;

            Gantt marker2Gantt = new Gantt(chart.Chart);
            marker2Gantt.Pointer.VertSize = 3;

            marker2Gantt.VertAxis = VerticalAxis.Right;
            marker2Gantt.XValues.DateTime = true;

            Gantt marker1Gantt = new Gantt(chart.Chart);
            marker1Gantt.Pointer.VertSize = 3;

            marker1Gantt.VertAxis = VerticalAxis.Right;
            marker1Gantt.XValues.DateTime = true;

            Gantt userMarkerGantt = new Gantt(chart.Chart);
            userMarkerGantt.Pointer.VertSize = 3;

            userMarkerGantt.VertAxis = VerticalAxis.Right;
            userMarkerGantt.XValues.DateTime = true;

            // 欠落区間
            Gantt invalidAreaGantt = new Gantt(chart.Chart);
            // Unlike the fixed bar size of 3 used by the other rows, this bar height comes from
            // GetInvalidAreaGanttChartSize, and ResetGanttSize recomputes it from the current
            // chart.
            invalidAreaGantt.Pointer.VertSize = this.GetInvalidAreaGanttChartSize(chart);

            invalidAreaGantt.VertAxis = VerticalAxis.Right;
            invalidAreaGantt.XValues.DateTime = true;

            // 音声区間
            Gantt soundGantt = new Gantt(chart.Chart);
            // The sound row uses a taller bar of 12 and is filled by DrawSoundMarker at height
            // 106.5.
            soundGantt.Pointer.VertSize = 12;

            soundGantt.VertAxis = VerticalAxis.Right;
            soundGantt.XValues.DateTime = true;

            FastLine shape16 = new FastLine(chart.Chart);
            // Alpha 0 makes this left-axis line fully transparent, so any points it holds are not
            // visible even though the series is active.
            shape16.Color = Color.FromArgb(0, Color.Red);

            shape16.VertAxis = VerticalAxis.Left;
            shape16.Active = true;
            shape16.XValues.DateTime = true;

            // 判定可能時間
            Line shape17 = new Line(chart.Chart);
            // LineHeight 0 and visible 3 by 3 circle pointers make this series show its points as
            // circles. No axis is set, so it stays on the chart's default vertical axis.
            shape17.LineHeight = 0;
            shape17.Pointer.VertSize = 3;
            shape17.Pointer.HorizSize = 3;
            shape17.Pointer.Style = PointerStyles.Circle;
            shape17.Pointer.VertSize = 3;
            shape17.Pointer.Visible = true;

            // 判定可能時間
            Shape shape18 = new Shape(chart.Chart);
            shape18.Style = ShapeStyles.Rectangle;
            // Alpha 90 makes the yellow fill semi-transparent, so series drawn behind it stay
            // visible.
            shape18.Color = Color.FromArgb(90, Color.Yellow);
            shape18.VertAxis = VerticalAxis.Right;
            // Both corners share X = double.MinValue, giving the rectangle zero width at the far
            // low end of the X range. Its Y span of -1000 to +1000 on the right axis reaches well
            // past the 0 to 100 set above.
            shape18.Add(double.MinValue, -1000);
            shape18.Add(double.MinValue, +1000);
        }

        /// <summary>
        /// グラフの初期設定の補助を行います。
        /// </summary>
        /// <param name="chart">チャートの情報</param>
        /// <param name="project">プロジェクトの情報</param>
        /// <param name="graphIndex">グラフのインデックス</param>
        protected override void InitGraphValue(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // jj counts series created in the current display block and jj2 counts the
            // DataDisplayList43RT entries processed; both are reset for each of the four blocks.
            int jj;

            // band1List drives the RT1 series and band2List the RT2 series. Their lengths decide
            // how many band FastLines each entry adds.
            DataAdditionKind[] band1List = null;
            DataAdditionKind[] band2List = null;

            // OCT1/OCT3
            if (project[graphIndex].Data.InformationData.AnalysisMode == "Octave")
            {
                // オプションかどうか
                if (project[graphIndex].Data.InformationData.MachineName == MachineType.NX63RT)
                {
                    // レンジがE/Fレンジかどうか
                    if (Common.IsDisableLowerFrequency(project[graphIndex].Data.InformationData.Band_Frequency))
                    {
                        // For NX63RT, ranges where IsDisableLowerFrequency holds use the HPF lists
                        // and other ranges use the 63 lists; any other machine uses the plain
                        // lists.
                        band1List = CommonConst.HPFOctave1_63ListRT1;
                        band2List = CommonConst.HPFOctave1_63ListRT2;
                    }
                    else
                    {
                        band1List = CommonConst.Octave1_63ListRT1;
                        band2List = CommonConst.Octave1_63ListRT2;
                    }
                }
                else
                {
                    band1List = CommonConst.Octave1_ListRT1;
                    band2List = CommonConst.Octave1_ListRT2;
                }
            }
            else if (project[graphIndex].Data.InformationData.AnalysisMode == "1/3 Octave")
            {
                // オプションかどうか
                if (project[graphIndex].Data.InformationData.MachineName == MachineType.NX63RT)
                {
                    // レンジがE/Fレンジかどうか
                    if (Common.IsDisableLowerFrequency(project[graphIndex].Data.InformationData.Band_Frequency))
                    {
                        band1List = CommonConst.HPFOctave3_63ListRT1;
                        band2List = CommonConst.HPFOctave3_63ListRT2;
                    }
                    else
                    {
                        band1List = CommonConst.Octave3_63ListRT1;
                        band2List = CommonConst.Octave3_63ListRT2;
                    }
                }
                else
                {
                    band1List = CommonConst.Octave3_ListRT1;
                    band2List = CommonConst.Octave3_ListRT2;
                }
            }
            else
            {
                // options
                if (project[graphIndex].Data.InformationData.MachineName == MachineType.NX63RT)
                {
                    if (Common.IsDisableLowerFrequency(project[graphIndex].Data.InformationData.Band_Frequency))
                    {
                       // Any AnalysisMode other than the two single modes, including "Octave + 1/3
                       // Octave", pairs octave lists for RT1 with 1/3-octave lists for RT2. This
                       // matches the combined branch further down.
                       band1List = CommonConst.HPFOctave1_63ListRT1;
                       band2List = CommonConst.HPFOctave3_63ListRT2;
                    }
                    else
                    {
                        band1List = CommonConst.Octave1_63ListRT1;
                        band2List = CommonConst.Octave3_63ListRT2;
                    }
                }
                else
                {
                    band1List = CommonConst.Octave1_ListRT1;
                    band2List = CommonConst.Octave3_ListRT2;
                }
            }

            int jj2 = 0;

            // Only the count of DataDisplayList43RT is used here; it bounds how many entries build
            // channel and band series before the filler lines start.
            int dataDisplayListCount = CommonConst.DataDisplayList43RT.Length;

            // 表示器ごと
            for (int ii = 0; ii < 4; ii++)
            {
                // 初期化
                jj2 = 0;
                // Four blocks are built, one per display. ii is not read inside the loop, so each
                // block is built the same way and all colours come from SoundGradationList43RT[0].
                jj = 0;

                //  波形数分
                while (jj < 942)
                {
                    // jj is checked only at the top of the while loop, so one pass of the else
                    // branch can add many series. The block ends once jj is 942 or more at this
                    // check. After every DataDisplayList43RT entry has been used, the remaining
                    // slots get white placeholder lines, one per pass.
                    if (dataDisplayListCount <= jj2)
                    {
                        // エラー
                        FastLine Series = new FastLine(chart.Chart);
                        Series.LinePen.Width = 1;
                        // float.MinValue is the null value for these lines, and TreatNulls
                        // DontPaint leaves null points undrawn. Stairs holds each value flat until
                        // the next point, so a gap needs an explicit null point.
                        Series.DefaultNullValue = float.MinValue;
                        Series.TreatNulls = TreatNullsStyle.DontPaint;
                        Series.Stairs = true;
                        Series.XValues.DateTime = true;
                        Series.Color = Color.White;
                        jj++;
                    }
                    else
                    {
                        //
                        // 表示器ごと2
                        //
                        // シリーズを追加する
                        // 表示器ごとのデータを追加する RT=main, 1,2,3
                        //
                        if (project[graphIndex].Data.InformationData.AttributeMainChannel == "On")
                        {
                            // One series is added per enabled channel, in Main, Sub1, Sub2, Sub3
                            // order. A channel whose attribute is not exactly "On" gets no series,
                            // which shifts every later index in the block.
                            FastLine Series = new FastLine(chart.Chart);
                            Series.LinePen.Width = 1;
                            Series.DefaultNullValue = float.MinValue;
                            Series.TreatNulls = TreatNullsStyle.DontPaint;
                            Series.Stairs = true;
                            Series.XValues.DateTime = true;
                            Series.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.LAF, DataAdditionKind.Main);
                            jj++;
                        }

                        // sub1
                        if (project[graphIndex].Data.InformationData.AttributeSubChannel1 == "On")
                        {
                            FastLine Series = new FastLine(chart.Chart);
                            Series.LinePen.Width = 1;
                            Series.DefaultNullValue = float.MinValue;
                            Series.TreatNulls = TreatNullsStyle.DontPaint;
                            Series.Stairs = true;
                            Series.XValues.DateTime = true;
                            Series.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.LAF, DataAdditionKind.Sub1);
                            jj++;
                        }

                        // sub2
                        if (project[graphIndex].Data.InformationData.AttributeSubChannel2 == "On")
                        {
                            FastLine Series = new FastLine(chart.Chart);
                            Series.LinePen.Width = 1;
                            Series.DefaultNullValue = float.MinValue;
                            Series.TreatNulls = TreatNullsStyle.DontPaint;
                            Series.Stairs = true;
                            Series.XValues.DateTime = true;
                            Series.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.LAF, DataAdditionKind.Sub2);
                            jj++;
                        }

                        // sub3
                        if (project[graphIndex].Data.InformationData.AttributeSubChannel3 == "On")
                        {
                            FastLine Series = new FastLine(chart.Chart);
                            Series.LinePen.Width = 1;
                            Series.DefaultNullValue = float.MinValue;
                            Series.TreatNulls = TreatNullsStyle.DontPaint;
                            Series.Stairs = true;
                            Series.XValues.DateTime = true;
                            Series.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.LAF, DataAdditionKind.Sub3);
                            jj++;
                        }

                        // バンドのシリーズは10個目まで
                        if (10 <= jj2)
                        {
                            // For the eleventh entry onward (jj2 of 10 and up), only channel
                            // series are added. If no channel is On, such an entry adds nothing
                            // and just advances jj2 toward the filler stage.
                            jj2++;
                        }
                        else
                        {
                            //
                            // POA
                            //
                            FastLine SeriesBand = new FastLine(chart.Chart);
                            // Each of the first ten entries adds one POA series and then the band
                            // series for the current mode. Example: with Main and Sub1 on, a
                            // band1List of length 9 in octave mode and Additional_Band off, an
                            // entry adds 2 + 1 + 8 = 11 series, so ten entries give 110 before the
                            // channel-only entries.
                            SeriesBand.LinePen.Width = 1;
                            SeriesBand.DefaultNullValue = float.MinValue;
                            SeriesBand.TreatNulls = TreatNullsStyle.DontPaint;
                            SeriesBand.Stairs = true;
                            SeriesBand.XValues.DateTime = true;
                            SeriesBand.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.POA, DataAdditionKind.POA);
                            jj++;

                            if (project[graphIndex].Data.InformationData.AnalysisMode == "Octave")
                            {
                                // ii2 starts at 1, so element 0 of band1List never gets a series;
                                // a list of length n yields n - 1 RT1 lines per entry.
                                for (int ii2 = 1; ii2 < band1List.Length; ii2++)
                                {
                                    //
                                    // RT1
                                    // OCT1
                                    //
                                    FastLine SeriesBand1 = new FastLine(chart.Chart);
                                    SeriesBand1.LinePen.Width = 1;
                                    SeriesBand1.DefaultNullValue = float.MinValue;
                                    SeriesBand1.TreatNulls = TreatNullsStyle.DontPaint;
                                    SeriesBand1.Stairs = true;
                                    SeriesBand1.XValues.DateTime = true;
                                    SeriesBand1.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.RT1_oct1, band1List[ii2]);
                                    jj++;
                                }

                                // additional_band ?
                                if (project[graphIndex].Data.InformationData.Additional_Band == "On")
                                {
                                    // In octave mode, RT2 lines are added only when
                                    // Additional_Band is exactly "On".
                                    for (int ii2 = 1; ii2 < band2List.Length; ii2++)
                                    {
                                        //
                                        // RT2
                                        // OCT1
                                        //
                                        FastLine SeriesBand2 = new FastLine(chart.Chart);
                                        SeriesBand2.LinePen.Width = 1;
                                        SeriesBand2.DefaultNullValue = float.MinValue;
                                        SeriesBand2.TreatNulls = TreatNullsStyle.DontPaint;
                                        SeriesBand2.Stairs = true;
                                        SeriesBand2.XValues.DateTime = true;
                                        SeriesBand2.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.RT2_oct1, band2List[ii2]);
                                        jj++;
                                    }
                                }
                            }
                            // OCT3
                            else if (project[graphIndex].Data.InformationData.AnalysisMode == "1/3 Octave")
                            {
                                // The 1/3-octave branch has the same shape as the octave one, with
                                // RT1_oct3 and RT2_oct3 colours and the same Additional_Band check
                                // for RT2.
                                for (int ii2 = 1; ii2 < band1List.Length; ii2++)
                                {
                                    //
                                    // RT1
                                    // OCT3
                                    //
                                    FastLine SeriesBand1 = new FastLine(chart.Chart);
                                    SeriesBand1.LinePen.Width = 1;
                                    SeriesBand1.DefaultNullValue = float.MinValue;
                                    SeriesBand1.TreatNulls = TreatNullsStyle.DontPaint;
                                    SeriesBand1.Stairs = true;
                                    SeriesBand1.XValues.DateTime = true;
                                    SeriesBand1.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.RT1_oct3, band1List[ii2]);
                                    jj++;
                                }

                                // additional_band ?
                                if (project[graphIndex].Data.InformationData.Additional_Band == "On")
                                {
                                    for (int ii2 = 1; ii2 < band2List.Length; ii2++)
                                    {
                                        //
                                        // RT2
                                        // OCT3
                                        //
                                        FastLine SeriesBand2 = new FastLine(chart.Chart);
                                        SeriesBand2.LinePen.Width = 1;
                                        SeriesBand2.DefaultNullValue = float.MinValue;
                                        SeriesBand2.TreatNulls = TreatNullsStyle.DontPaint;
                                        SeriesBand2.Stairs = true;
                                        SeriesBand2.XValues.DateTime = true;
                                        SeriesBand2.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.RT2_oct3, band2List[ii2]);
                                        jj++;
                                    }
                                }
                            }
                            else if (project[graphIndex].Data.InformationData.AnalysisMode == "Octave + 1/3 Octave")
                            {
                                // In the combined mode the RT2 1/3-octave lines are added without
                                // checking Additional_Band. An AnalysisMode matching none of the
                                // three strings gets only the POA series from this block.
                                for (int ii2 = 1; ii2 < band1List.Length; ii2++)
                                {
                                    //
                                    // RT1
                                    // OCT1
                                    //
                                    FastLine SeriesBand1 = new FastLine(chart.Chart);
                                    SeriesBand1.LinePen.Width = 1;
                                    SeriesBand1.DefaultNullValue = float.MinValue;
                                    SeriesBand1.TreatNulls = TreatNullsStyle.DontPaint;
                                    SeriesBand1.Stairs = true;
                                    SeriesBand1.XValues.DateTime = true;
                                    SeriesBand1.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.RT1_oct1, band1List[ii2]);
                                    jj++;
                                }

                                for (int ii2 = 1; ii2 < band2List.Length; ii2++)
                                {
                                    //
                                    // RT2
                                    // OCT3
                                    //
                                    FastLine SeriesBand2 = new FastLine(chart.Chart);
                                    SeriesBand2.LinePen.Width = 1;
                                    SeriesBand2.DefaultNullValue = float.MinValue;
                                    SeriesBand2.TreatNulls = TreatNullsStyle.DontPaint;
                                    SeriesBand2.Stairs = true;
                                    SeriesBand2.XValues.DateTime = true;
                                    SeriesBand2.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.RT2_oct3, band2List[ii2]);
                                    jj++;
                                }
                            }

                            // jj2 advances once per entry, so exactly ten entries receive POA and
                            // band series.
                            jj2++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ガントチャートのサイズを再設定します。
        /// </summary>
        /// <param name="chart">チャートの情報</param>
        public override void ResetGanttSize(TChart chart)
        {
            // ratioWithScale is the chart height relative to AnalysisConstNX43RT.ChartDefaultSize.
            // It is computed in floating point, so heights below the default give a ratio under 1.
            double ratioWithScale = chart.Height / (double)AnalysisConstNX43RT.ChartDefaultSize;

            // 縦軸のスケールを差し替える
            chart.Axes.Right.Maximum = 97.0 + (3.0 * ratioWithScale);
            // With r = ratioWithScale, max = 97 + 3r and min = max × (1 − r), so the span equals
            // max × r and grows with the chart. At r = 1 the range is 0 to 100 as in InitGraph; at
            // r = 0.5 it is 49.25 to 98.5; at r = 2 it is -103 to 103.
            chart.Axes.Right.Minimum = chart.Axes.Right.Maximum - (chart.Axes.Right.Maximum * ratioWithScale);

            // 欠落区間
            ((Gantt)chart[AnalysisConstNX43RT.GraphInvalidArea]).Pointer.VertSize = this.GetInvalidAreaGanttChartSize(chart);

            // Refresh redraws the chart with the new axis range and invalid-area bar size.
            chart.Refresh();
        }

        /// <summary>
        /// 通常～ を描画します
        /// </summary>
        /// <param name="chart">チャートの情報</param>
        /// <param name="project">プロジェクトの情報</param>
        /// <param name="graphIndex">グラフのインデックス</param>
        /// <param name="kind">表示するソース</param>
        public override void DrawGraph(TChart chart, AS60ConversionProject project, int graphIndex, DataDisplayKind kind)
        {
            int ii;
            // saveBandIndex is the target series for the current item. It restarts at 0 for each
            // record, so item k of every record goes to series k.
            int saveBandIndex = 0;

            // 3768 is four blocks of 942, the span DrawCutDown addresses. chart[0] to chart[3767]
            // must be FastLines or the cast throws; InitGraph places the data series first for
            // this reason.
            FastLine[] Series = new FastLine[3768];

            base.DrawGraph(chart, project, graphIndex);

            // データをクリアして表示を更新を止める
            for (ii = 0; ii < 3768; ii++)
            {
                // BeginUpdate and AutoRepaint false stop redraws while many points are added, and
                // Order None stops the X list from being kept sorted on each Add. The finally
                // block re-enables updates for every series even if loading throws.
                Series[ii] = (FastLine)chart[ii];
                Series[ii].BeginUpdate();
                Series[ii].Clear();
                Series[ii].XValues.Order = ValueListOrder.None;
                Series[ii].AutoRepaint = false;
            }

            try
            {
                // カットダウン1のデータから
                for (int ic = 0; ic < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; ic++)
                {
                    // DoEvents lets the window process messages between records during a long
                    // load, so other handlers can run while the series are only partly filled.
                    System.Windows.Forms.Application.DoEvents();

                    saveBandIndex = 0;

                    // OctaveData yields the record's items in series order, and the first NoData
                    // item ends the record. A record must not yield more than 3768 items before
                    // NoData, or indexing passes the array end.
                    foreach (AS60ConversionItems item1 in project[graphIndex].Data.CutDown[CutDownType.CutDown1][ic].OctaveData(project[graphIndex].Data.InformationData, kind, true))
                    {
                        if (item1.Index == DataKind.NoData)
                        {
                            break;
                        }

                        if (item1.Value == float.MinValue)
                        {
                            Series[saveBandIndex].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][ic].EventDateTime, float.MinValue);
                        }
                        else
                        {
                            Series[saveBandIndex].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][ic].EventDateTime, item1.Value);
                        }

                        saveBandIndex++;
                    }
                }

                // データがある場合のみ最終データを追加
                if (project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count != 0)
                {
                    // LastData supplies one more point per series, added after all record points.
                    // It is skipped when CutDown1 is empty, so an empty list leaves every series
                    // cleared.
                    AS60ConversionItem item2 = project[graphIndex].Data.LastData(CutDownType.CutDown1, kind, true);

                    saveBandIndex = 0;
                    foreach (AS60ConversionItems item3 in item2.CalcItems)
                    {
                        if (item3.Index == DataKind.NoData)
                        {
                            break;
                        }

                        Series[saveBandIndex].Add(item2.EventDateTime, item3.Value);
                        saveBandIndex++;
                    }

                }
            }
            finally
            {
                // データをクリアして表示を更新を止めるからの復帰
                for (ii = 0; ii < 3768; ii++)
                {
                    // EndUpdate pairs with the BeginUpdate above for all 3768 series, so the chart
                    // resumes painting whether or not loading finished.
                    Series[ii].EndUpdate();
                    Series[ii].AutoRepaint = true;
                }
            }
        }

        /// <summary>
        /// カット結果一覧表示を描画します.
        /// </summary>
        /// <param name="chart">チャートの情報</param>
        /// <param name="project">プロジェクトの情報</param>
        /// <param name="start">カットする開始日時</param>
        /// <param name="end">カットする終了日時</param>
        /// <param name="graphIndex">グラフのインデックス</param>
        /// <param name="cIndex">カットダウンのインデックス</param>
        ///<param name="kind">表示するソース</param>
        public override void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex, DataDisplayKind kind)
        {
            // After the base call, only the 942 series of this cut-down's block are cleared and
            // refilled; the other blocks keep their points.
            base.DrawCutDown(chart, project, start, end, graphIndex, cIndex);

            int ii;

            int saveBandIndex;

            FastLine Series;

            int saveBandIndexOld;

            // データをクリア
            for (ii = (int)cIndex * 942; ii < ((int)cIndex * 942) + 942; ii++)
            {
                // The block starts at (int)cIndex × 942; for example, a cIndex with value 2 covers
                // series 1884 to 2825.
                Series = (FastLine)chart.Series[ii];
                Series.Clear();
                Series.XValues.Order = ValueListOrder.None;
                Series.AutoRepaint = false;
            }

            try
            {
                //
                // RawDataListBackupの中
                //
                if (cIndex == CutDownType.CutDown4)
                {
                    // CutDown4 positions the raw data by start time alone. The other cut-downs are
                    // matched using start, end and cIndex.
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    //
                    // Cutdownデータ側にマッチ
                    //
                    project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
                }

                // データ実態
                for (int ic = 0; ic < project[graphIndex].Data.CutDown[cIndex].Count; ic++)
                {
                    // 新しいイベントDateの場合
                    saveBandIndex = 0;
                    // saveBandIndexOld is the absolute series index. It starts at the block offset
                    // for each record and advances once per item, so item k lands in series offset
                    // + k.
                    saveBandIndexOld = (int)cIndex * 942;
                    foreach (AS60ConversionItems item1 in project[graphIndex].Data.CutDown[cIndex][ic].OctaveData(project[graphIndex].Data.InformationData, kind, true))
                    {
                        if (item1.Index == DataKind.NoData)
                        {
                            break;
                        }

                        Series = (FastLine)chart.Series[saveBandIndexOld];
                        if (item1.Value == float.MinValue)
                        {
                            Series.Add(project[graphIndex].Data.CutDown[cIndex][ic].EventDateTime, float.MinValue);
                        }
                        else
                        {
                            Series.Add(project[graphIndex].Data.CutDown[cIndex][ic].EventDateTime, item1.Value);

                            // When the interval is positive and longer than the sampling cycle, a
                            // null point one sampling cycle after the event ends that stair step.
                            // Example: with an interval of 1000 and a cycle of 100, an event at
                            // 10:00:00.000 also adds a null at 10:00:00.100, so the step does not
                            // run on to the next event.
                            if (project[graphIndex].Data.InformationData.GetIntervalTime > 0.0 && project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle)
                            {
                                // 定点カットの場合
                                // 定点カットの場合では切り上げなのでずれることがないが・・・
                                // ---0 ---- とすると ---  になってしまうため、--- と --- の間が切れて見えてしまう
                                Series.Add(project[graphIndex].Data.CutDown[cIndex][ic].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                            }
                        }

                        saveBandIndex++;
                        saveBandIndexOld++;
                    }
                }

                // 最終データをグラフに表示
                if (project[graphIndex].Data.CutDown[cIndex].Count != 0)
                {
                    // The last-data points are appended after the record points. The cut-down list
                    // is then cleared, so its records are consumed: a second call with no new data
                    // leaves the block empty.
                    AS60ConversionItem item2 = project[graphIndex].Data.LastData(cIndex, kind, true);

                    saveBandIndex = 0;
                    saveBandIndexOld = (int)cIndex * 942;
                    foreach (AS60ConversionItems item3 in item2.CalcItems)
                    {
                        if (item3.Index == DataKind.NoData)
                        {
                            break;
                        }

                        Series = (FastLine)chart.Series[saveBandIndexOld];
                        Series.Add(item2.EventDateTime, item3.Value);
                        saveBandIndex++;
                        saveBandIndexOld++;
                    }                   
                }

                // カットダウンのデータをクリアする
                project[graphIndex].Data.CutDown[cIndex].Clear();
            }
            finally
            {
                // 描画
                for (ii = (int)cIndex * 942; ii < ((int)cIndex * 942) + 942; ii++)
                {
                    Series = (FastLine)chart.Series[ii];
                    Series.AutoRepaint = true;
                    // Switching to Ascending and sorting puts all points, including the extra null
                    // points and last data, back in time order. This runs in finally, so the block
                    // ends sorted and repainting even if loading throws.
                    Series.XValues.Order = ValueListOrder.Ascending;
                    Series.XValues.Sort();
                }
            }
        }

        /// <summary>
        /// ｵｰﾊﾞｰｱﾝﾀﾞｰマーカーを表示します。
        /// </summary>
        /// <param name="chart">チャートの情報</param>
        /// <param name="project">プロジェクトの情報</param>
        /// <param name="graphIndex">グラフのインデックス</param>
        public override void DrawOverUnderMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {

            // ｵｰﾊﾞｰ区間
            Gantt markerGantt = (Gantt)chart[AnalysisConstNX43RT.GraphOverMainMarker];
            // Each Gantt is cleared before its intervals are added, so repeated calls replace the
            // rows rather than adding to them. Every over interval is placed at height 91.0 with
            // OverAreaColor.
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Main).Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Main)[i].StartDate, project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Main)[i].EndDate, 91.0, ColorInfo.Instance().OverAreaColor);
            }

            // sub1
            markerGantt = (Gantt)chart[AnalysisConstNX43RT.GraphOverSub1Marker];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub1).Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub1)[i].StartDate, project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub1)[i].EndDate, 91.0, ColorInfo.Instance().OverAreaColor);
            }

            // sub2
            markerGantt = (Gantt)chart[AnalysisConstNX43RT.GraphOverSub2Marker];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub2).Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub2)[i].StartDate, project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub2)[i].EndDate, 91.0, ColorInfo.Instance().OverAreaColor);
            }

            // sub3
            markerGantt = (Gantt)chart[AnalysisConstNX43RT.GraphOverSub3Marker];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub3).Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub3)[i].StartDate, project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub3)[i].EndDate, 91.0, ColorInfo.Instance().OverAreaColor);
            }

            // band
            markerGantt = (Gantt)chart[AnalysisConstNX43RT.GraphOverBandMarker];
            markerGantt.Clear();
            // Band intervals come from the SoundChannelRT.Band list and have no under counterpart.
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Band).Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Band)[i].StartDate, project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Band)[i].EndDate, 91.0, ColorInfo.Instance().OverAreaColor);
            }

            // ｱﾝﾀﾞｰ区間
            markerGantt = (Gantt)chart[AnalysisConstNX43RT.GraphUnderMainMarker];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Main).Count; i++)
            {
                // Under intervals share the 91.0 height with the over rows and are distinguished
                // only by UnderAreaColor.
                markerGantt.Add(project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Main)[i].StartDate, project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Main)[i].EndDate, 91.0, ColorInfo.Instance().UnderAreaColor);
            }

            // sub1
            markerGantt = (Gantt)chart[AnalysisConstNX43RT.GraphUnderSub1Marker];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub1).Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub1)[i].StartDate, project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub1)[i].EndDate, 91.0, ColorInfo.Instance().UnderAreaColor);
            }

            // sub2
            markerGantt = (Gantt)chart[AnalysisConstNX43RT.GraphUnderSub2Marker];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub2).Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub2)[i].StartDate, project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub2)[i].EndDate, 91.0, ColorInfo.Instance().UnderAreaColor);
            }

            // sub3
            markerGantt = (Gantt)chart[AnalysisConstNX43RT.GraphUnderSub3Marker];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub3).Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub3)[i].StartDate, project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub3)[i].EndDate, 91.0, ColorInfo.Instance().UnderAreaColor);
            }

        }

        /// <summary>
        /// 判定表示(マーカー)のガントチャートを描画します。
        /// </summary>
        /// <param name="chart">チャートの情報</param>
        /// <param name="project">プロジェクトの情報</param>
        /// <param name="graphIndex">グラフのインデックス</param>
        public override void DrawMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {

            Gantt markerGantt = (Gantt)chart[AnalysisConstNX43RT.GraphMarker4];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker4List.Count; i++)
            {
                // Marker N is drawn with MeasMarkerColor[N - 1], so Marker4List uses index 3. All
                // marker rows sit at 85.0, below the over/under height of 91.0.
                markerGantt.Add(project[graphIndex].Data.InformationData.Marker4List[i].StartDate, project[graphIndex].Data.InformationData.Marker4List[i].EndDate, 85.0, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[3]);
            }

            markerGantt = (Gantt)chart[AnalysisConstNX43RT.GraphMarker3];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker3List.Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.Marker3List[i].StartDate, project[graphIndex].Data.InformationData.Marker3List[i].EndDate, 85.0, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[2]);
            }

            markerGantt = (Gantt)chart[AnalysisConstNX43RT.GraphMarker2];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker2List.Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.Marker2List[i].StartDate, project[graphIndex].Data.InformationData.Marker2List[i].EndDate, 85.0, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[1]);
            }

            markerGantt = (Gantt)chart[AnalysisConstNX43RT.GraphMarker1];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker1List.Count; i++)
            {
                markerGantt.Add(project[graphIndex].Data.InformationData.Marker1List[i].StartDate, project[graphIndex].Data.InformationData.Marker1List[i].EndDate, 85.0, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[0]);
            }

            markerGantt = (Gantt)chart[AnalysisConstNX43RT.GraphUserMarker];
            markerGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UserMarkerList.Count; i++)
            {
                // User markers share the 85.0 height but take their own UserMarkerColor.
                markerGantt.Add(project[graphIndex].Data.InformationData.UserMarkerList[i].StartDate, project[graphIndex].Data.InformationData.UserMarkerList[i].EndDate, 85.0, ColorInfo.Instance().UserMarkerColor);
            }

        }

        /// <summary>
        /// 音声区間を表示
        /// </summary>
        /// <param name="chart">チャートの情報</param>
        /// <param name="project">プロジェクトの情報</param>
        /// <param name="graphIndex">グラフのインデックス</param>
        public override void DrawSoundMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            Gantt soundGantt = (Gantt)chart[AnalysisConstNX43RT.GraphSoundMarker];
            // The sound row is cleared and redrawn at height 106.5, above the marker rows; its bar
            // height of 12 was set in InitGraph.
            soundGantt.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.SoundList.Count; i++)
            {
                soundGantt.Add(project[graphIndex].Data.InformationData.SoundList[i].StartDate, project[graphIndex].Data.InformationData.SoundList[i].EndDate, 106.5, ColorInfo.Instance().SoundAreaColor);
            }
        }

        /// <summary>
        /// 欠損区間を表示する
        /// </summary>
        /// <param name="chart">チャートの情報</param>
        /// <param name="project">プロジェクトの情報</param>
        /// <param name="graphIndex">グラフのインデックス</param>
        public override void DrawInvalidArea(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // 欠落区間
            Gantt invalidAreaGantt = (Gantt)chart[AnalysisConstNX43RT.GraphInvalidArea];
            // Missing-data spans are drawn at 50.0, the middle of the default 0 to 100 right
            // range. Their bar height comes from GetInvalidAreaGanttChartSize.
            invalidAreaGantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.InvalidList.Count; i++)
            {
                invalidAreaGantt.Add(project[graphIndex].Data.InformationData.InvalidList[i].StartDate, project[graphIndex].Data.InformationData.InvalidList[i].EndDate, 50.0, ColorInfo.Instance().InvalidAreaColor);
            }
        }

        /// <summary>
        /// 表示データの設定のリストを表示する
        /// </summary>
        /// <param name="listView">リストビュー</param>
        /// <param name="project">プロジェクトの情報</param>
        /// <param name="graphIndex">グラフのインデックス</param>
        ///<param name="kind">表示するソース</param>
        public override void InitDisplaySettingsOctave(ListView listView, AS60ConversionProject project, int graphIndex, DataDisplayKind kind)
        {
            listView.Items.Clear();

            // beforeshow holds the kind of the last group started, and NoData means no row has
            // been added yet.
            DataAdditionKind beforeshow = DataAdditionKind.NoData;
            string band1str = string.Empty;
            string band2str = string.Empty;

            // For an AnalysisMode matching none of the three strings, both header texts stay
            // empty. Headers then appear as blank rows and are treated like spacers in the check
            // pass below.
            if (project[graphIndex].Data.InformationData.AnalysisMode == "Octave")
            {
                band1str = "RT1 oct.";
                band2str = "RT2 oct.";
            }
            else if (project[graphIndex].Data.InformationData.AnalysisMode == "1/3 Octave")
            {
                band1str = "RT1 1/3 oct.";
                band2str = "RT2 1/3 oct.";
            }
            else if (project[graphIndex].Data.InformationData.AnalysisMode == "Octave + 1/3 Octave")
            {
                band1str = "RT1 oct.";
                band2str = "RT2 1/3 oct.";
            }

            bool isShown = false;

            // データ の 計算項目
            List<DataAdditionKind> collectedDef = new List<DataAdditionKind>();

            // Items are read in order up to the first NoData index.
            foreach (CalcItemsBase item in project[graphIndex].Data.InformationData.DataItem.Items)
            {
                if (DataKind.NoData == item.Index)
                {
                    break;
                }
                // The POA row is omitted only when Dis_Partial_Over_All is exactly "Off".
                if (item.Octave == DataAdditionKind.POA && ("Off" == project[graphIndex].Data.InformationData.Dis_Partial_Over_All))
                {
                    continue;
                }

                // 表示することが重複になるのを抑制する
                if (0 < collectedDef.Count)
                {
                    // A kind already in collectedDef is skipped, so a kind appears once, at its
                    // first position.
                    bool isNextRoop = false;
                    for (int ii = 0; ii < collectedDef.Count; ii++)
                    {
                        if (collectedDef[ii] == item.Octave)
                        {
                            isNextRoop = true;
                            break;
                        }
                    }
                    if (isNextRoop)
                    {
                        continue;
                    }
                }

                // 表示 データの設定
                if (item.Octave != beforeshow)
                {
                    // A new kind starts a group. The first group gets no spacer; an RT1 kind right
                    // after Main, Sub1 to Sub3 or POA adds a blank row and the RT1 header; an RT2
                    // kind right after an RT1 kind adds a blank row and the RT2 header; any other
                    // kind adds a blank row.
                    collectedDef.Add(item.Octave);

                    if (DataAdditionKind.NoData == beforeshow)
                    {
                        // 初回
                        beforeshow = item.Octave;
                        isShown = false;
                    }
                    else if (Common.IsRT1(item.Octave))
                    {
                        if (DataAdditionKind.Main == beforeshow
                            || DataAdditionKind.Sub1 == beforeshow
                            || DataAdditionKind.Sub2 == beforeshow
                            || DataAdditionKind.Sub3 == beforeshow
                            || DataAdditionKind.POA == beforeshow)
                        {
                            // RT1 ヘッダー
                            // RT1の oct., Band1
                            beforeshow = item.Octave;
                            // When an RT1 kind follows another RT1 kind, beforeshow keeps the
                            // first one and no header is added, so all RT1 bands sit under one
                            // header.
                            listView.Items.Add(string.Empty);
                            listView.Items.Add(band1str);
                            isShown = false;
                        }
                    }
                    else if (Common.IsRT2(item.Octave))
                    {
                        if (Common.IsRT1(beforeshow))
                        {
                            // RT2 ヘッダー
                            // RT2のN oct. or 1/N oct. - BAND2
                            beforeshow = item.Octave;
                            listView.Items.Add(string.Empty);
                            listView.Items.Add(band2str);
                            isShown = false;
                        }
                    }
                    else
                    {
                        // RT1、RT2以外
                        // 計算項目項目
                        beforeshow = item.Octave;
                        listView.Items.Add(string.Empty);
                        isShown = false;
                    }
                }

                // RT1, RT2 and POA items always clear isShown, so each band gets its own row.
                // Example: Main, Sub1, POA, RT1 a, RT1 b, RT2 c produce Main, blank, Sub1, blank,
                // POA, blank, header1, a, b, blank, header2, c.
                if (Common.IsRT1(item.Octave) || Common.IsRT2(item.Octave))
                {
                    isShown = false;
                }
                else if (DataAdditionKind.POA == beforeshow)
                {
                    // POA
                    isShown = false;
                }

                // 表示していない時は
                if (!isShown)
                {
                    // The row text comes from DataKindToListStr43RT, Tag keeps the CalcItemsBase
                    // item, and the empty subitem gives the row a second cell.
                    ListViewItem lvi = listView.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(item.Octave));
                    lvi.UseItemStyleForSubItems = false;
                    lvi.Tag = item;
                    lvi.UseItemStyleForSubItems = false;
                    lvi.SubItems.Add(string.Empty);

                    isShown = true;
                }
            }

            // calcItemIndex counts only calculation-item rows, so CalcItem[n] sets the check of the n-th
            // item row from the top; spacers and headers take no entry. CalcItem must hold at
            // least as many entries as there are item rows.
            int calcItemIndex = 0;

            // 上からListのチェック項目を操作
            for (int ii = 0; ii < listView.Items.Count; ii++)
            {
                // Rows are classified by text. Blank rows and the four header strings get
                // StateImageIndex -1, so they carry no state image; every other row counts as an
                // item, so an item label equal to one of these texts would be taken as a header.
                if (listView.Items[ii].Text == string.Empty)
                {
                    ListViewItem lvi = listView.Items[ii];
                    lvi.StateImageIndex = -1;
                }
                else if (listView.Items[ii].Text == "RT1 oct.")
                {
                    ListViewItem lvi = listView.Items[ii];
                    lvi.StateImageIndex = -1;
                }
                else if (listView.Items[ii].Text == "RT1 1/3 oct.")
                {
                    ListViewItem lvi = listView.Items[ii];
                    lvi.StateImageIndex = -1;
                }
                else if (listView.Items[ii].Text == "RT2 oct.")
                {
                    ListViewItem lvi = listView.Items[ii];
                    lvi.StateImageIndex = -1;
                }
                else if (listView.Items[ii].Text == "RT2 1/3 oct.")
                {
                    ListViewItem lvi = listView.Items[ii];
                    lvi.StateImageIndex = -1;
                }
                else
                {
                    // 計算項目
                    listView.Items[ii].Checked = project[graphIndex].Analysis.CalcItem[calcItemIndex];
                    calcItemIndex++;
                }
            }
        }


        //############################

        /// <summary>
        /// カーソル表示の数値形式への変換を行います
        /// </summary>
        /// <param name="value">変換する値</param>
        /// <returns>変換した文字列</returns>
        public override string CursorValueToString(float value)
        {
            // Cursor readouts use the same measurement formatting as the analysis values in
            // CalcValueToString.
            return StringAdapter.MeasDataToString(value);
        }

        /// <summary>
        /// 分析画面の数値形式への変換を行います
        /// </summary>
        /// <param name="value">変換する値</param>
        /// <returns>変換した文字列</returns>
        public override string CalcValueToString(float value)
        {
            // Formatting goes through StringAdapter.MeasDataToString, the same call the cursor
            // readout uses, so both displays show a value identically.
            return StringAdapter.MeasDataToString(value);
        }
    }
}
