using System;
using System.Collections.Generic;


using System.Windows.Forms;

using Steema.TeeChart;
using Steema.TeeChart.Styles;

using Drameza.ELVERIX.AS60.DataProcess;
using System.Drawing;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// NL-43用測定時間下グラフ表示
    /// </summary>
    public class GraphProcNL43Auto2 : GraphProc
    {
        /// <summary>
        /// グラフの初期化
        /// </summary>
        /// <param name="chart">グラフコンポーネント</param>
        public override void InitGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // 既存データのクリア
            chart.Chart.Series.Clear();
            // Clearing both series and tools before anything is created means the series index of
            // every later Add starts from 0, which the AnalysisConstNL43 positions and the casts
            // in the draw methods rely on.
            chart.Chart.Tools.Clear();

            // 左軸設定
            chart.Chart.Axes.Left.Automatic = false;
            // Automatic scaling is only switched off for the left and bottom axes here; no range
            // is set, so their ranges come from code outside this method.
            chart.Chart.Axes.Bottom.Automatic = false;

            // 右軸設定
            chart.Chart.Axes.Right.Automatic = false;
            // The right axis starts at a fixed 0 to 100, the scale in which the Gantt Y values 50,
            // 85, 91 and 106.5 are placed; ResetGanttSize later rescales this range with the chart
            // height.
            chart.Chart.Axes.Right.Minimum = 0;
            chart.Chart.Axes.Right.Maximum = 100;

            // 上軸設定
            chart.Chart.Axes.Top.Automatic = false;

            // 各チャンネルのグラデーションや詳細数値。
            InitGraphValue(chart, project, graphIndex);

            // マーカー表示
            #region Series208 ~ Series215 Over/Underのデータ。
            // Series208 主 Over
            Gantt s1 = new Gantt(chart.Chart);
            // Each Gantt created here gets the next series index after the 208 line series, so the
            // order of these blocks must match the index constants used to look them up later.
            s1.Pointer.VertSize = 3;
            s1.VertAxis = VerticalAxis.Right;   //!< 右軸に紐づける。
            s1.XValues.DateTime = true;

            // Series209 CH2 Over
            s1 = new Gantt(chart.Chart);
            s1.Pointer.VertSize = 3;
            s1.VertAxis = VerticalAxis.Right;   //!< 右軸に紐づける。
            s1.XValues.DateTime = true;

            // Series210 CH3 Over
            s1 = new Gantt(chart.Chart);
            s1.Pointer.VertSize = 3;
            s1.VertAxis = VerticalAxis.Right;   //!< 右軸に紐づける。
            s1.XValues.DateTime = true;

            // Series211 CH4 Over
            s1 = new Gantt(chart.Chart);
            s1.Pointer.VertSize = 3;
            s1.VertAxis = VerticalAxis.Right;   //!< 右軸に紐づける。
            s1.XValues.DateTime = true;

            // Series212 主 Under
            s1 = new Gantt(chart.Chart);
            s1.Pointer.VertSize = 3;
            s1.VertAxis = VerticalAxis.Right;   //!< 右軸に紐づける。
            s1.XValues.DateTime = true;

            // Series213 CH2 Under
            s1 = new Gantt(chart.Chart);
            s1.Pointer.VertSize = 3;
            s1.VertAxis = VerticalAxis.Right;   //!< 右軸に紐づける。
            s1.XValues.DateTime = true;

            // Series214 CH3 Under
            s1 = new Gantt(chart.Chart);
            s1.Pointer.VertSize = 3;
            s1.VertAxis = VerticalAxis.Right;   //!< 右軸に紐づける。
            s1.XValues.DateTime = true;

            // Series215 CH4 Under
            s1 = new Gantt(chart.Chart);
            s1.Pointer.VertSize = 3;
            s1.VertAxis = VerticalAxis.Right;   //!< 右軸に紐づける。
            s1.XValues.DateTime = true;
            #endregion Series208 ~ Series215 Over/Underのデータ。


            #region Series216 ~ Series220 マーカーのデータ。
            // Series216 マーカー4
            s1 = new Gantt(chart.Chart);
            s1.Pointer.VertSize = 3;
            s1.VertAxis = VerticalAxis.Right;   //!< 右軸に紐づける。
            s1.XValues.DateTime = true;

            // Series217 マーカー3
            s1 = new Gantt(chart.Chart);
            s1.Pointer.VertSize = 3;
            s1.VertAxis = VerticalAxis.Right;   //!< 右軸に紐づける。
            s1.XValues.DateTime = true;

            // Series218 マーカー2
            s1 = new Gantt(chart.Chart);
            s1.Pointer.VertSize = 3;
            s1.VertAxis = VerticalAxis.Right;   //!< 右軸に紐づける。
            s1.XValues.DateTime = true;

            // Series219 マーカー1
            s1 = new Gantt(chart.Chart);
            s1.Pointer.VertSize = 3;
            s1.VertAxis = VerticalAxis.Right;   //!< 右軸に紐づける。
            s1.XValues.DateTime = true;

            // Series220 ユーザーマーカー
            s1 = new Gantt(chart.Chart);
            s1.Pointer.VertSize = 3;
            s1.VertAxis = VerticalAxis.Right;   //!< 右軸に紐づける。
            s1.XValues.DateTime = true;
            #endregion Series216 ~ Series220 マーカーのデータ。


            #region Series221 無効区間データ。
            // Series221 Invalid
            s1 = new Gantt(chart.Chart);
            // Unlike the other bars, the invalid-range bar height comes from the chart, and
            // ResetGanttSize recomputes it with the same call when the chart is resized.
            s1.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
            s1.VertAxis = VerticalAxis.Right;   //!< 右軸に紐づける。
            s1.XValues.DateTime = true;
            #endregion Series221 無効区間データ。


            #region Series222 録音区間のデータ。
            // Series222 
            s1 = new Gantt(chart.Chart);
            // The recording-range bar is fixed at 12, four times the height of the over/under and
            // marker bars.
            s1.Pointer.VertSize = 12;
            s1.VertAxis = VerticalAxis.Right;   //!< 右軸に紐づける。
            s1.XValues.DateTime = true;
            #endregion Series222 録音区間のデータ。


            #region Series223 Line
            FastLine s4 = new FastLine(chart.Chart);
            // An alpha of 0 makes this line fully transparent even though it is active and plotted
            // on the left axis.
            s4.Color = System.Drawing.Color.FromArgb(0, System.Drawing.Color.Red);
            s4.VertAxis = VerticalAxis.Left;
            s4.Active = true;
            s4.XValues.DateTime = true;
            #endregion Series223 Line


            #region Series224
            // LineHeight 0 with visible 3 by 3 circle pointers draws this series as separate dots;
            // unlike the other series, its X values are not flagged as DateTime.
            Line s2 = new Line(chart.Chart);
            s2.LineHeight = 0;              // 線の太さ
            s2.Pointer.VertSize = 3;        // ポインタの高さ
            s2.Pointer.HorizSize = 3;       // ポインタの幅
            s2.Pointer.Style = PointerStyles.Circle;
            s2.Pointer.VertSize = 3;
            s2.Pointer.Visible = true;
            #endregion Series224


            #region Series225
            // The Shape is created on the right axis with a semi-transparent yellow fill.
            Shape s3 = new Shape(chart.Chart);
            s3.Style = ShapeStyles.Rectangle;
            s3.Color = System.Drawing.Color.FromArgb(90, System.Drawing.Color.Yellow);
            s3.VertAxis = VerticalAxis.Right;   //!< 右軸に紐づける。
            // Both corners share X double.MinValue, so the rectangle starts with zero width and
            // spans −1000 to +1000 on the right axis, far beyond its default 0 to 100 range.
            s3.Add(double.MinValue, -1000.0);
            s3.Add(double.MinValue, +1000.0);
            #endregion Series225
        }

        /// <summary>
        /// 各チャンネルのグラデーションや詳細数値の予約。
        /// </summary>
        /// <param name="chart">グラフコンポーネント</param>
        protected override void InitGraphValue(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // The two loops create 4 × 52 = 208 FastLine series, which become series 0 to 207
            // because InitGraph calls this method right after clearing the chart.
            for (int iCH = 0; iCH < 4; iCH++)
            {
                for (int i = 0; i < 52; i++)
                {
                    // Each series draws as a 1-pixel stepped line, with float.MinValue as its
                    // default null value and null points left unpainted; the draw methods add
                    // float.MinValue for missing readings.
                    FastLine s = new FastLine(chart.Chart);
                    s.LinePen.Width = 1;
                    s.DefaultNullValue = float.MinValue;
                    s.TreatNulls = TreatNullsStyle.DontPaint;
                    (s as FastLine).Stairs = true;
                    s.XValues.DateTime = true;

                    // 項目名
                    int NUM = 13;
                    DataKind eKind = DataKind.LAeq;
                    switch (i % NUM)
                    {
                           case 0: eKind = DataKind.LAeq;       break;
                           case 1: eKind = DataKind.LAE;        break;
                           case 2: eKind = DataKind.LAFmax;     break;
                           case 3: eKind = DataKind.LAFmin;     break;
                           case 4: eKind = DataKind.LN1;        break;
                           case 5: eKind = DataKind.LN2;        break;
                           case 6: eKind = DataKind.LN3;        break;
                           case 7: eKind = DataKind.LN4;        break;
                           case 8: eKind = DataKind.LN5;        break;
                           case 9: eKind = DataKind.LApeak;     break;
                           case 10: eKind = DataKind.LAIeq;     break;
                           case 11: eKind = DataKind.LAeq_mov;  break;
                           case 12: eKind = DataKind.LAtm5;      break;
                    }

                    // The list always has exactly four entries, so the indexes 0 to 3 used below
                    // are in range.
                    List<DataAdditionKind> validChList = GetValidCHList(project, graphIndex);

                    // 値
                    if ((i >= 0) && (i < 13)) 
                    {
                        // The colour depends only on i, so the 13-kind block decides the channel;
                        // for example i = 30 falls in 26 to 38 and takes validChList[2] with kind
                        // 30 % 13 = 4, LN1. Each of the four outer passes produces the same
                        // 52-colour sequence.
                        s.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList[0].GetColor(eKind, validChList[0]);
                    }
                    else if ((i >= 13) && (i < 26)) 
                    {
                        s.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList[0].GetColor(eKind, validChList[1]);
                    }
                    else if ((i >= 26) && (i < 39)) 
                    {
                        s.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList[0].GetColor(eKind, validChList[2]);
                    }
                    else if ((i >= 39) && (i < 52)) 
                    {
                        s.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList[0].GetColor(eKind, validChList[3]);
                    }
                    else  
                    {
                        s.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList[0].GetColor(DataKind.LAeq, DataAdditionKind.Main);
                    }
                }
            }
        }

        /// <summary>
        /// 有効なチャンネル情報リストを作成する。
        /// </summary>
        /// <param name="project">プロジェクト</param>
        /// <param name="graphIndex">グラフやデータのindex</param>
        /// <returns>有効なチャンネル情報リスト</returns>
        private List<DataAdditionKind> GetValidCHList(AS60ConversionProject project, int graphIndex)
        {
            string[] strAttributes = new string[4];
            // ToUpper on a null attribute would throw a NullReferenceException, so each channel
            // attribute must be non-null.
            strAttributes[0] = project[graphIndex].Data.InformationData.AttributeMainChannel.ToUpper();  // 大文字に変換する。ON, OFF判定に影響するため。
            strAttributes[1] = project[graphIndex].Data.InformationData.AttributeSubChannel1.ToUpper();  // 大文字に変換する。ON, OFF判定に影響するため。
            strAttributes[2] = project[graphIndex].Data.InformationData.AttributeSubChannel2.ToUpper();  // 大文字に変換する。ON, OFF判定に影響するため。
            strAttributes[3] = project[graphIndex].Data.InformationData.AttributeSubChannel3.ToUpper();  // 大文字に変換する。ON, OFF判定に影響するため。
            List<DataAdditionKind> validChList = new List<DataAdditionKind>();

            int lessValue = 0;
            // Channels marked ON are appended in the fixed order Main, Sub1, Sub2, Sub3, so a
            // later channel moves forward when an earlier one is off.
            if (strAttributes[0] == "ON")
            {
                validChList.Add(DataAdditionKind.Main);
            }

            if (strAttributes[1] == "ON")
            {
                validChList.Add(DataAdditionKind.Sub1);
            }

            if (strAttributes[2] == "ON")
            {
                validChList.Add(DataAdditionKind.Sub2);
            }

            if (strAttributes[3] == "ON")
            {
                validChList.Add(DataAdditionKind.Sub3);
            }

            // Padding to four keeps the caller's indexes valid; for example Main ON, Sub1 OFF,
            // Sub2 ON, Sub3 OFF gives [Main, Sub2] and then [Main, Sub2, Main, Main].
            lessValue = 4 - validChList.Count;

            for (int i = 0; i < lessValue; i++)
            {
                // validChList.Addで4CH分登録するようにしているため、
                // 無効のチャンネルはMainのカラー情報で埋めておく
                validChList.Add(DataAdditionKind.Main);
            }

            return validChList;
        }

        /// <summary>
        /// ガントの大きさ再設定
        /// </summary>
        /// <param name="chart">グラフ</param>
        public override void ResetGanttSize(TChart chart)
        {
            // magnification is the ratio of the current chart height to
            // AnalysisConstNL43.ChartDefaultSize, so a chart at that default height gives 1.0.
            double magnification = chart.Height / (double)AnalysisConstNL43.ChartDefaultSize;
            // At magnification 1 the maximum is 97 + 3 = 100; at 2 it is 97 + 6 = 103.
            chart.Axes.Right.Maximum = 97.0 + (3.0 * magnification);
            // The minimum is max × (1 − magnification), so the right-axis range equals max ×
            // magnification. At 1 it gives 0 to 100, matching InitGraph; at 2 it gives 103 − 206 =
            // −103, so the range grows about in step with the height.
            chart.Axes.Right.Minimum = chart.Axes.Right.Maximum - (chart.Axes.Right.Maximum * magnification);

            // The hard cast assumes the series at GraphInvalidArea is still the Gantt that
            // InitGraph created there.
            Gantt invalidAreaGantt = (Gantt)chart[AnalysisConstNL43.GraphInvalidArea];    //!< Series221 Invalid
            invalidAreaGantt.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);

            // Refresh repaints at once with the new axis range and bar height.
            chart.Refresh();
        }

        /// <summary>
        /// グラフの描画
        /// </summary>
        /// <param name="chart">グラフコンポーネント</param>
        /// <param name="project">プロジェクト</param>
        public override void DrawGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            int count;
            int line = 0;

            // The array holds the 208 line series that InitGraphValue creates; the casts below
            // fail with an InvalidCastException if the chart was not built by InitGraph.
            FastLine[] line1 = new FastLine[208];

            // 共通設定
            base.DrawGraph(chart, project, graphIndex);

            // グラフ計測値クリア
            for (count = 0; count < 208; count++)
            {
                // DrawGraph clears and refills all 208 line series, across all four groups of 52,
                // not only one cut-down group.
                line1[count] = (FastLine)chart[count];

                line1[count].BeginUpdate();
                line1[count].Clear();
                // Order None lets Add append points without keeping X sorted, and together with
                // AutoRepaint off this avoids work while many points are added; the finally block
                // switches repainting back on.
                line1[count].XValues.Order = ValueListOrder.None;
                line1[count].AutoRepaint = false;
            }

            try
            {

                // グラフ計測値追加
                for (int index = 0; index < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; index++)
                {
                    line = 0;
                    // The calc items of each record go to consecutive series starting at 0 and
                    // stop at the first DataKind.NoData. More than 208 items before NONE would index
                    // past line1.
                    foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[CutDownType.CutDown1][index].CalcItems)
                    {
                        if (item.Index == DataKind.NoData)
                        {
                            break;
                        }

                        // float.MinValue is the same value set as DefaultNullValue on these
                        // series, so missing readings share the value the series treat as null.
                        if (item.Value == float.MinValue)
                        {
                            line1[line].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][index].EventDateTime, float.MinValue);
                        }
                        else
                        {
                            line1[line].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][index].EventDateTime, item.Value);
                        }
                        line++;
                    }
                }

                // After all records, the values from LastData are appended once more at their own
                // EventDateTime; this step is skipped when CutDown1 is empty.
                AS60ConversionItem lastItem = null;
                if (project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count != 0)
                {
                    lastItem = project[graphIndex].Data.LastData(CutDownType.CutDown1);
                    line = 0;
                    foreach (AS60ConversionItems item in lastItem.CalcItems)
                    {
                        if (item.Index == DataKind.NoData)
                        {
                            break;
                        }

                        // Unlike the record loop, this step adds every value as it is, without the
                        // float.MinValue branch, and stops at the first NoData item like the loop
                        // above.
                        line1[line].Add(lastItem.EventDateTime, item.Value);
                        line++;
                    }
                }

            }
            finally
            {
                // グラフ描画許可
                for (count = 0; count < 208; count++)
                {
                    // The finally block runs even when filling throws, so EndUpdate always pairs
                    // with BeginUpdate and repainting is switched back on for all 208 series.
                    line1[count].EndUpdate();
                    line1[count].AutoRepaint = true;
                }
            }
        }

        /// <summary>
        /// 計測値データの作成
        /// </summary>
        /// <param name="chart">グラフコンポーネント</param>
        /// <param name="project">プロジェクト</param>
        /// <param name="start">開始時間</param>
        /// <param name="end">終了時間</param>
        /// <param name="graphIndex">グラフのインデックス</param>
        /// <param name="cIndex">カットダウンのインデックス</param>
        public override void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex)
        {
            // 共通設定
            base.DrawCutDown(chart, project, start, end, graphIndex, cIndex);

            int count, line;
            FastLine seriese;


            // グラフ計測値クリア
            int i = (int)cIndex * 52;
            // Each cut-down type owns a block of 52 series starting at (int)cIndex × 52; for
            // example (int)cIndex of 2 gives series 104 to 155. Only that block is cleared.
            for (; i < (int)cIndex * 52 + 52; i++)
            {
                seriese = chart.Series[i] as FastLine;

                seriese.Clear();
                seriese.XValues.Order = ValueListOrder.None;
                seriese.AutoRepaint = false;
            }


            try
            {
                // カットダウンのデータを区間分添付
                if (cIndex == CutDownType.CutDown4)
                {
                    // CutDown4 loads its data from the start time alone; every other type uses
                    // start, end and cIndex to fill project[graphIndex].Data.CutDown[cIndex].
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
                }

                for (int index = 0; index < project[graphIndex].Data.CutDown[cIndex].Count; index++)
                {
                    count = 0;
                    // line restarts at the block start for each record, so item n of every record
                    // goes to series cIndex × 52 + n; more than 52 items before NoData would write
                    // into the next block's series.
                    line = (int)cIndex * 52;
                    foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[cIndex][index].CalcItems)
                    {
                        if (item.Index == DataKind.NoData)
                        {
                            break;
                        }
                        seriese = chart.Series[line] as FastLine;

                        // A float.MinValue reading is added as the null value, and no gap point
                        // follows it.
                        if (item.Value == float.MinValue)
                        {
                            seriese.Add(project[graphIndex].Data.CutDown[cIndex][index].EventDateTime, float.MinValue);
                        }
                        else
                        {
                            // When the configured interval time is greater than the sampling
                            // cycle, each real value at time t is followed by a null point at t
                            // plus the sampling cycle in milliseconds. With a cycle of 1000 and an
                            // interval of 10000, a value at t draws a one-second step, then the
                            // line breaks until the next record at t + 10 s.
                            seriese.Add(project[graphIndex].Data.CutDown[cIndex][index].EventDateTime, item.Value);

                            // もし前後で、時間のギャップが計測周期を超えているようなら、
                            if (project[graphIndex].Data.InformationData.GetIntervalTime > 0)
                            {
                                // もし、設定されている計測周期とインターバル時間が違うなら、
                                if (project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle)
                                {
                                    // nullの値を入れる
                                    seriese.Add(project[graphIndex].Data.CutDown[cIndex][index].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                                }
                            }
                        }
                        count++;
                        line++;
                    }

                }

                AS60ConversionItem lastItem = null;
                if (project[graphIndex].Data.CutDown[cIndex].Count != 0)
                {
                    lastItem = project[graphIndex].Data.LastData(cIndex);
                    count = 0;
                    line = (int)cIndex * 52;
                    foreach (AS60ConversionItems item in lastItem.CalcItems)
                    {
                        if (item.Index == DataKind.NoData)
                        {
                            break;
                        }
                        seriese = chart.Series[line] as FastLine;

                        // The values from LastData are appended once more to the same block, again
                        // without gap points or float.MinValue handling.
                        seriese.Add(lastItem.EventDateTime, item.Value);
                        count++;
                        line++;
                    }
                }

                // The cut-down list is emptied after its records are copied, so from then on the
                // values exist only in the series.
                project[graphIndex].Data.CutDown[cIndex].Clear();

            }
            finally
            {
                // グラフ描画許可
                i = (int)cIndex * 52;
                for (; i < (int)cIndex * 52 + 52; i++)
                {
                    seriese = chart.Series[i] as FastLine;

                    // Sorting after the adds puts all points, including gap points and the final
                    // LastData points, back in ascending time order, since Order None left them in
                    // insertion order during filling.
                    seriese.AutoRepaint = true;
                    seriese.XValues.Order = ValueListOrder.Ascending;
                    seriese.XValues.Sort();
                }
            }
        }

        /// <summary>
        /// 過大・過小のマーカーを描画
        /// </summary>
        /// <param name="chart">グラフコンポーネント</param>
        /// <param name="project">プロジェクト</param>
        public override void DrawOverUnderMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {

            //208
            Gantt overMain = (Gantt)chart[AnalysisConstNL43.GraphOverMainMarker];   //!< Series208 主 Over
            // Each over or under range becomes one Gantt bar from StartDate to EndDate at
            // right-axis Y 91; all eight channel series share that row and differ only in colour
            // (over versus under) and series.
            overMain.Clear();
            // The sound list is fetched again by channel on each pass and for each StartDate and
            // EndDate; clearing first makes repeated calls replace the bars instead of adding to
            // them.
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Main).Count; i++)
            {
                overMain.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Main)[i].StartDate,
                    project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Main)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }

            //209
            Gantt overSub1 = (Gantt)chart[AnalysisConstNL43.GraphOverSub1Marker];  //!< Series209 CH2 Over
            overSub1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub1).Count; i++)
            {
                overSub1.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub1)[i].StartDate,
                    project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub1)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }

            //210
            Gantt overSub2 = (Gantt)chart[AnalysisConstNL43.GraphOverSub2Marker];   //!< Series210 CH3 Over
            overSub2.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub2).Count; i++)
            {
                overSub2.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub2)[i].StartDate,
                    project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub2)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }

            //211
            Gantt overSub3 = (Gantt)chart[AnalysisConstNL43.GraphOverSub3Marker];  //!< Series211 CH4 Over
            overSub3.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub3).Count; i++)
            {
                overSub3.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub3)[i].StartDate,
                    project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannel.Sub3)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }

            //212
            Gantt underMain = (Gantt)chart[AnalysisConstNL43.GraphUnderMainMarker];   //!< Series212 主 Under
            underMain.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Main).Count; i++)
            {
                underMain.Add(project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Main)[i].StartDate,
                    project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Main)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }

            //213
            Gantt underSub1 = (Gantt)chart[AnalysisConstNL43.GraphUnderSub1Marker];  //!< Series213 CH2 Under
            underSub1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub1).Count; i++)
            {
                underSub1.Add(project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub1)[i].StartDate,
                    project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub1)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }

            //214
            Gantt underSub2 = (Gantt)chart[AnalysisConstNL43.GraphUnderSub2Marker];   //!< Series214 CH3 Under
            underSub2.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub2).Count; i++)
            {
                underSub2.Add(project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub2)[i].StartDate,
                    project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub2)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }

            //215
            Gantt underSub3 = (Gantt)chart[AnalysisConstNL43.GraphUnderSub3Marker];  //!< Series215 CH4 Under
            underSub3.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub3).Count; i++)
            {
                underSub3.Add(project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub3)[i].StartDate,
                    project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannel.Sub3)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }

        }

        /// <summary>
        /// マーカーを描画
        /// </summary>
        /// <param name="chart">グラフコンポーネント</param>
        /// <param name="project">プロジェクト</param>
        public override void DrawMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            //216
            Gantt index4Marker = (Gantt)chart[AnalysisConstNL43.GraphMarker4];               //!< Series216 マーカー4
            // Marker bars sit at Y 85, just below the over/under row at 91, and each series is
            // cleared before refilling.
            index4Marker.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker4List.Count; i++)
            {
                // Marker N uses colour index N − 1 of MeasMarkerColor, so Marker4 takes index 3
                // and Marker1 takes index 0.
                index4Marker.Add(project[graphIndex].Data.InformationData.Marker4List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker4List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[3]);
            }
            
            //217
            Gantt index3Marker = (Gantt)chart[AnalysisConstNL43.GraphMarker3];         //!< Series217 マーカー3
            index3Marker.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker3List.Count; i++)
            {
                index3Marker.Add(project[graphIndex].Data.InformationData.Marker3List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker3List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[2]);
            }

            //218
            Gantt index2Marker = (Gantt)chart[AnalysisConstNL43.GraphMarker2];         //!< Series218 マーカー2
            index2Marker.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker2List.Count; i++)
            {
                index2Marker.Add(project[graphIndex].Data.InformationData.Marker2List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker2List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[1]);
            }

            //219
            Gantt index1Marker = (Gantt)chart[AnalysisConstNL43.GraphMarker1];         //!< Series219 マーカー1
            index1Marker.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker1List.Count; i++)
            {
                index1Marker.Add(project[graphIndex].Data.InformationData.Marker1List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker1List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[0]);
            }

            //220
            Gantt userMarker = (Gantt)chart[AnalysisConstNL43.GraphUserMarker];         //!< Series220 ユーザーマーカー
            userMarker.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UserMarkerList.Count; i++)
            {
                userMarker.Add(project[graphIndex].Data.InformationData.UserMarkerList[i].StartDate,
                    project[graphIndex].Data.InformationData.UserMarkerList[i].EndDate, 85, ColorInfo.Instance().UserMarkerColor);
            }
        }

        /// <summary>
        /// 録音区間を描画
        /// </summary>
        /// <param name="chart">グラフコンポーネント</param>
        /// <param name="project">プロジェクト</param>
        public override void DrawSoundMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            //222
            Gantt sound = (Gantt)chart[AnalysisConstNL43.GraphSoundMarker];          //!< Series222 録音区間
            // The recording bars are placed at Y 106.5, above the right axis's default maximum of
            // 100.
            sound.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.SoundList.Count; i++)
            {
                // Each recording range becomes one bar from StartDate to EndDate in
                // SoundAreaColor.
                sound.Add(project[graphIndex].Data.InformationData.SoundList[i].StartDate,
                    project[graphIndex].Data.InformationData.SoundList[i].EndDate, 106.5, ColorInfo.Instance().SoundAreaColor);
            }
        }

        /// <summary>
        /// 無効区間を表示する。
        /// </summary>
        /// <param name="chart">グラフコンポーネント</param>
        /// <param name="project">プロジェクト</param>
        public override void DrawInvalidArea(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            //221
            Gantt invalidArea = (Gantt)chart[AnalysisConstNL43.GraphInvalidArea];          //!< Series221 Invalid 無効区間
            // Invalid ranges are drawn at Y 50, the middle of the default 0 to 100 right axis,
            // with the bar height set by GetInvalidAreaGanttChartSize in InitGraph and
            // ResetGanttSize.
            invalidArea.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.InvalidList.Count; i++)
            {
                invalidArea.Add(project[graphIndex].Data.InformationData.InvalidList[i].StartDate,
                    project[graphIndex].Data.InformationData.InvalidList[i].EndDate, 50, ColorInfo.Instance().InvalidAreaColor);
            }



        }



        /// <summary>
        /// カーソルデータを文字列に変換
        /// </summary>
        /// <param name="value">計測値</param>
        /// <returns>計測値の文字列</returns>
        public override string CursorValueToString(float value)
        {
            // Cursor readouts use the same StringAdapter.MeasDataToString formatting as calculated
            // values.
            return StringAdapter.MeasDataToString(value);
        }

        /// <summary>
        /// 演算で取得したデータを文字列に変換
        /// </summary>
        /// <param name="value">計測値</param>
        /// <returns>計測値の文字列</returns>
        public override string CalcValueToString(float value)
        {
            // Calculated values are formatted the same way as cursor values, so both read the same
            // for a given number.
            return StringAdapter.MeasDataToString(value);
        }
    }
}
