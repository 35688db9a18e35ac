/*
 * Draws VM57 automatic-measurement vibration data on a TeeChart chart and fills a checkable
 * ListView with the plotted items. InitGraph must run first: it builds 216 stair-step FastLine
 * series in four blocks of 54, each block made of six groups of nine (Lvx, Lvy, Lvz, Lvax, Lvay,
 * Lvaz), then fourteen Gantt marker series and three helper series. Every later method finds its
 * series by position and casts it. DrawGraph refills positions 0–53 from CutDown1 records, while
 * DrawCutDown refills the block chosen by a cut-down type and then empties that type's record list
 * in the project. The marker methods clear and refill single Gantt series with start/end spans at
 * fixed heights on the right axis, whose range ResetGanttSize rescales from the chart height.
 */
using System.Drawing;
using System;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// VM57,自動計測専用のグラフ表示クラス
    /// VM54と変わっているのは凡例に表示するデータです。
    /// </summary>
    public class GraphProcVM57Auto2
        : GraphProc
    {
        #region InitGraph
        //*****************************************************************************
        /// <summary>
        /// グラフの初期化を行います。
        /// Analysis.GraphProc.InitGraphValueの呼び出して、Ganttの配置を行います。
        /// </summary>
        /// <param name="chart">グラフの初期化を行うグラフ</param>
        //*****************************************************************************
        public override void InitGraph(TChart chart,AS60ConversionProject project,int graphIndex)
        {
            // グラフを初期化。
            chart.Chart.Series.Clear();
            // Series and tools are both emptied before anything is created, so positions start
            // again at 0: InitGraphValue's 216 lines take 0–215 and the Gantt markers follow in
            // the order built below.
            chart.Chart.Tools.Clear();

            // スケールを手動に設定する。
            chart.Chart.Axes.Left.Automatic = false;
            // With Automatic off, each axis range stays where code sets it instead of following
            // the data, which keeps the marker rows at the fixed Y values used by the Draw*Marker
            // methods.
            chart.Chart.Axes.Bottom.Automatic = false;
            chart.Chart.Axes.Right.Automatic = false;
            chart.Chart.Axes.Top.Automatic = false;

            // 右軸のスケールの自動調整をしないように設定する。
            chart.Chart.Axes.Right.Minimum = 0;
            // The marker heights used later (91, 85, 50, 106.5) are measured against this 0–100
            // range until ResetGanttSize replaces it.
            chart.Chart.Axes.Right.Maximum = 100;

            // 残りの設定はAnalysis.GraphProc.GraphValueを継承している。
            InitGraphValue(chart,project,graphIndex);

            // 未満データマーカーＸ軸
            Steema.TeeChart.Styles.Gantt gantt1 = new Gantt(chart.Chart);
            // The fourteen Gantt series created from here on take positions 216 to 229 in creation
            // order. The marker methods fetch them through AnalysisConstVM57 index constants, so
            // reordering these blocks changes which series each constant reaches.
            gantt1.Pointer.VertSize = 3;
            // Markers use the right axis so their rows keep their place however the left axis is
            // scaled for the measured levels.
            gantt1.VertAxis = VerticalAxis.Right;
            // DateTime X values let the StartDate/EndDate spans added by the marker methods share
            // the time axis of the level lines.
            gantt1.XValues.DateTime = true;

            // 未満データマーカーＹ軸
            gantt1 = new Gantt(chart.Chart);
            gantt1.Pointer.VertSize = 3;
            gantt1.VertAxis = VerticalAxis.Right;
            gantt1.XValues.DateTime = true;

            // 未満データマーカーＺ軸
            gantt1 = new Gantt(chart.Chart);
            gantt1.Pointer.VertSize = 3;
            gantt1.VertAxis = VerticalAxis.Right;
            gantt1.XValues.DateTime = true;

            // 過大データマーカーＸ軸
            gantt1 = new Gantt(chart.Chart);
            gantt1.Pointer.VertSize = 3;
            gantt1.VertAxis = VerticalAxis.Right;
            gantt1.XValues.DateTime = true;

            // 過大データマーカーＹ軸
            gantt1 = new Gantt(chart.Chart);
            gantt1.Pointer.VertSize = 3;
            gantt1.VertAxis = VerticalAxis.Right;
            gantt1.XValues.DateTime = true;

            // 過大データマーカーＺ軸
            gantt1 = new Gantt(chart.Chart);
            gantt1.Pointer.VertSize = 3;
            gantt1.VertAxis = VerticalAxis.Right;
            gantt1.XValues.DateTime = true;

            // Marker4データマーカー
            gantt1 = new Gantt(chart.Chart);
            gantt1.Pointer.VertSize = 3;
            gantt1.VertAxis = VerticalAxis.Right;
            gantt1.XValues.DateTime = true;

            // Marker3データマーカー
            gantt1 = new Gantt(chart.Chart);
            gantt1.Pointer.VertSize = 3;
            gantt1.VertAxis = VerticalAxis.Right;
            gantt1.XValues.DateTime = true;

            // Marker2データマーカー
            gantt1 = new Gantt(chart.Chart);
            gantt1.Pointer.VertSize = 3;
            gantt1.VertAxis = VerticalAxis.Right;
            gantt1.XValues.DateTime = true;

            // Marker1データマーカー
            gantt1 = new Gantt(chart.Chart);
            gantt1.Pointer.VertSize = 3;
            gantt1.VertAxis = VerticalAxis.Right;
            gantt1.XValues.DateTime = true;

            // 一時停止データマーカー
            gantt1 = new Gantt(chart.Chart);
            gantt1.Pointer.VertSize = 3;
            gantt1.VertAxis = VerticalAxis.Right;
            gantt1.XValues.DateTime = true;

            // ユーザーマーカーを表示するマーカー
            gantt1 = new Gantt(chart.Chart);
            gantt1.Pointer.VertSize = 3;
            gantt1.VertAxis = VerticalAxis.Right;
            gantt1.XValues.DateTime = true;

            // 無効区間を表示するマーカー
            gantt1 = new Gantt(chart.Chart);
            // This row's thickness depends on the chart size and is recomputed by ResetGanttSize
            // whenever the height changes; the other marker rows keep a fixed size.
            gantt1.Pointer.VertSize = GetInvalidAreaGanttChartSize( chart );
            gantt1.VertAxis = VerticalAxis.Right;
            gantt1.XValues.DateTime = true;

            // 音圧測定区間を表示するマーカー
            gantt1 = new Gantt(chart.Chart);
            // The sound-measurement row is drawn 12 thick, four times the 3 used by the other
            // marker rows.
            gantt1.Pointer.VertSize = 12;
            gantt1.VertAxis = VerticalAxis.Right;
            gantt1.XValues.DateTime = true;

           
            // Alpha 0 makes this line fully transparent, so any points it gets on the left axis
            // are not visible.
            FastLine line = new FastLine(chart.Chart);
            line.Color = Color.FromArgb(0, Color.Red);
            line.VertAxis = VerticalAxis.Left;
            line.Active = true;
            line.XValues.DateTime = true;

            // LineHeight 0 with visible 3×3 circle pointers shows only the points, with no
            // connecting line.
            Line lineX = new Line(chart.Chart);
            lineX.LineHeight = 0;
            lineX.Pointer.VertSize = 3;
            lineX.Pointer.HorizSize = 3;
            lineX.Pointer.Style = PointerStyles.Circle;
            lineX.Pointer.VertSize = 3;
            lineX.Pointer.Visible = true;

            // Semi-transparent (alpha 90) yellow rectangle on the right axis.
            Shape shapeX = new Shape(chart.Chart);
            shapeX.Style = ShapeStyles.Rectangle;
            shapeX.Color = Color.FromArgb(90, Color.Yellow);
            shapeX.VertAxis = VerticalAxis.Right;
            // Both corners sit at X double.MinValue, far left of any date range on the bottom
            // axis, and span Y -1000 to 1000, beyond any right-axis range set in this class.
            shapeX.Add(double.MinValue, -1000);
            shapeX.Add(double.MinValue, 1000);
        }

        /// <summary>
        /// 無効区間を表示するマーカーのサイズを修正する。
        /// </summary>
        /// <param name="chart">グラフ。</param>
        public override void ResetGanttSize(TChart chart)
        {
            // グラフの高さによって違和感のない感じにするためにGanttを広げる。
            double size = chart.Height / (double)AnalysisConstVM57.ChartDefaultSize;
            // size is the chart height relative to ChartDefaultSize, e.g. 1.0 at the default
            // height and 2.0 at twice that; the maximum becomes 100 at size 1 and 103 at size 2.
            chart.Axes.Right.Maximum = 97 + 3 * size;
            // Minimum = Maximum × (1 − size), so the span always equals Maximum × size: at size 1
            // the range is 0..100, at size 2 it is -103..103. A row at 91 then stays about
            // (Maximum − 91) / Maximum of the default height below the top: 9% at size 1, about
            // 11.7% at size 2, so the marker rows keep roughly their pixel place as the chart
            // grows.
            chart.Axes.Right.Minimum = chart.Axes.Right.Maximum - chart.Axes.Right.Maximum * size;
            // The cast needs the series at this index to be the invalid-area Gantt built in
            // InitGraph.
            Gantt g = (Gantt)chart[AnalysisConstVM57.GraphInvalidArea];
            g.Pointer.VertSize = GetInvalidAreaGanttChartSize( chart );
            chart.Refresh();
    }
        #endregion

        #region InitGraphValue
        //*******************************************************************
        /// <summary>
        /// グラフの表示に関する初期化を行います。
        /// </summary>
        /// <param name="chart">グラフ。</param>
        //*******************************************************************
        protected override void InitGraphValue(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // 各波形データ
            for (int i = 0; i < 216; i++)
            {
                // Series i sits in block i / 54, its group (i % 54) / 9 picks the colour set and i
                // % 9 the data kind. Example: i = 100 gives block 1, i % 54 = 46 (the Lvaz group,
                // 45–53) and i % 9 = 1, which is matched against the DataKind values in the switch
                // below.
                FastLine line = new FastLine(chart.Chart);
                line.LinePen.Width = 1;
                // The draw methods add Single.MinValue for missing values, the same value set here
                // as the series' default null value.
                line.DefaultNullValue = float.MinValue;
                line.TreatNulls = TreatNullsStyle.DoNotPaint;
                // Stairs holds each value flat until the next point's time, so one record shows as
                // one horizontal step.
                line.Stairs = true;
                line.XValues.DateTime = true;

                // A remainder that matches none of the eight listed kinds keeps this default, so
                // that slot gets the Leq colour of its group.
                DataKind dk=DataKind.Leq;
                // Each case maps the remainder back to the DataKind with that integer value.
                switch(i % 9)
                {
                    case (int)DataKind.Leq:
                        dk = DataKind.Leq;
                        break;
                    case (int)DataKind.Lmax:
                        dk = DataKind.Lmax;
                        break;
                    case (int)DataKind.Lmin:
                        dk = DataKind.Lmin;
                        break;
                    case (int)DataKind.LN1:
                        dk = DataKind.LN1;
                        break;
                    case (int)DataKind.LN2:
                        dk = DataKind.LN2;
                        break;
                    case (int)DataKind.LN3:
                        dk = DataKind.LN3;
                        break;
                    case (int)DataKind.LN4:
                        dk = DataKind.LN4;
                        break;
                    case (int)DataKind.LN5:
                        dk = DataKind.LN5;
                        break;
                }
                // The six ranges of i % 54 pick the addition kind for the colour, in the same
                // group order that DrawGraph and DrawCutDown use for their ColorCount offsets 0,
                // 9, 18, 27, 36 and 45.
                if ((i % 54) >= 0 && (i % 54) <= 8)
                {
                    // The colour comes from the gradation currently selected in the analysis
                    // config, looked up by data kind and addition kind.
                    line.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvx );
                }
                else if ((i % 54) >= 9 && (i % 54) <= 17)
                {
                    line.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvy);
                }
                else if ((i % 54) >= 18 && (i % 54) <= 26)
                {
                    line.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvz);
                }
                else if ((i % 54) >= 27 && (i % 54) <= 35)
                {
                    line.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvax);
                }
                else if ((i % 54) >= 36 && (i % 54) <= 44)
                {
                    line.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvay);
                }
                else if ((i % 54) >= 45 && (i % 54) <= 53)
                {
                    line.Color = AS60Config.Instance().AnalysisConfig.VM55GradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(dk, DataAdditionKind.Lvaz );
                }
            }
        }  
        #endregion

        #region DrawGraph
        //*******************************************************************
        /// <summary>
        /// グラフの表示を更新します。
        /// </summary>
        //*******************************************************************
        private void DrawGraphCommon(FastLine[] LineList, AS60ConversionProject project, int graphIndex, int ColorCount, VibrationChannel ch,DataAdditionKind dak )
        {
            // Fills the nine series starting at LineList[ColorCount] with the CutDown1 values
            // whose Addition equals dak, then appends the project's last data item for that
            // channel and kind.
            int j = 0;

            // For an invalid channel nothing is added, so its nine series stay empty after
            // DrawGraph cleared them.
            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                // Each CutDown1 record is one time step; all of its matching values share its
                // EventDateTime.
                for (int i = 0; i < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; i++)
                {
                    // j restarts per record, so the nth matching item of every record goes to
                    // series ColorCount + n. Example with ColorCount 9: the first Lvy item goes to
                    // series 9, the second to series 10.
                    j = ColorCount;
                    foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].CalcItems)
                    {
                        // NoData ends the item list of a record; items after it are not read.
                        if ( item.Index == DataKind.NoData)
                        {
                            break;
                        }
                        // Items of other addition kinds are skipped without advancing j, so only
                        // matching items count toward the series offset.
                        if (item.Addition == dak)
                        {
                            // A missing value is still added, as Single.MinValue, so the series
                            // keeps one point per record.
                            if (item.Value == Single.MinValue)
                            {
                                LineList[j].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, Single.MinValue);
                            }
                            else
                            {
                                LineList[j].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, item.Value);
                            }
                            j++;
                        }
                    }
                }

                // With no records there is nothing to close off, so LastData is not asked for.
                if (project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count != 0)
                {
                    // 値の差が大きいと算出項目の値を比較した時に値の表示が変わらないので
                    // その区間だけ単独で区切る。
                    AS60ConversionItem item = project[graphIndex].Data.LastData( CutDownType.CutDown1, ch, dak );
                    // The last item is appended to the same nine series, one value per series in
                    // order; this loop does not filter by Addition and stops only at NoData.
                    j = ColorCount;
                    foreach (AS60ConversionItems calcItem in item.CalcItems)
                    {
                        if (calcItem.Index == DataKind.NoData)
                        {
                            break;
                        }
                        LineList[j].Add(item.EventDateTime, (double)calcItem.Value);
                        j++;
                    }
                }
            }

        }

        /// <summary>
        /// グラフの表示を更新します。
        /// Analysis.GraphProc.DrawGraphを呼び出して、スレッドの状態のチェック、
        /// グラフを再描画できないようにします。
        /// </summary>
        /// <param name="chart">グラフの表示を更新するグラフ。</param>
        /// <param name="project">AS60ConversionProject。</param>
        public override void DrawGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // データセットが40未満がどうかはAnalysis.GraphProc.DrawGraphで行う
            base.DrawGraph(chart, project, graphIndex);

            // Holds the first 216 chart series, the ones created by InitGraphValue.
            FastLine[] LineList = new FastLine[216];
            for (int i = 0; i < 216; i++)
            {
                // The cast needs positions 0–215 to be FastLine series, which holds only after
                // InitGraph.
                LineList[i] = (FastLine)chart[i]; ;
                // Each BeginUpdate here is paired with the EndUpdate in the finally block.
                LineList[i].BeginUpdate();
                
                // 過去データをクリアする。
                LineList[i].Clear();
                // どんどん入れていきますので自動でソートをかけられると厄介なので
                // ソートをかけないようにする。
                LineList[i].XValues.Order = ValueListOrder.None;

                // Repainting stays off while points are added one by one and is turned back on in
                // the finally block.
                LineList[i].AutoRepaint = false;
            }

            // The order below matches InitGraphValue's colour groups. The acceleration kinds
            // (Lvax, Lvay, Lvaz) are gated by the same X, Y and Z channel checks as Lvx, Lvy and
            // Lvz.
            try
            {
                // Offsets 0 to 45 all fall inside positions 0–53, so only the first block gets
                // points here; the other blocks stay cleared. X order stays None afterwards,
                // unlike DrawCutDown, which restores Ascending.
                DrawGraphCommon(LineList, project, graphIndex, 0, VibrationChannel.X,  DataAdditionKind.Lvx );
                DrawGraphCommon(LineList, project, graphIndex, 9, VibrationChannel.Y, DataAdditionKind.Lvy);
                DrawGraphCommon(LineList, project, graphIndex, 18, VibrationChannel.Z, DataAdditionKind.Lvz);

                DrawGraphCommon(LineList, project, graphIndex, 27, VibrationChannel.X, DataAdditionKind.Lvax);
                DrawGraphCommon(LineList, project, graphIndex, 36, VibrationChannel.Y, DataAdditionKind.Lvay);
                DrawGraphCommon(LineList, project, graphIndex, 45, VibrationChannel.Z, DataAdditionKind.Lvaz);
            }
            finally
            {
                // Runs even when a fill throws, so no series is left in update mode with repaint
                // off.
                for (int i = 0; i < 216; i++)
                {
                    LineList[i].EndUpdate();
                    LineList[i].AutoRepaint = true;
                }
            }
        }
        #endregion

        #region DrawCutDown
        /// <summary>
        /// Fills the nine series of block cIndex starting at group offset ColorCount with one value
        /// per record for the given addition kind, then appends the project's last data item. The
        /// LineSeries argument is only a holder and is replaced on every add.
        /// </summary>
        private void DrawCutDownCommon(FastLine LineSeries, CutDownType cIndex, AS60ConversionProject project, int graphIndex, TChart chart, int ColorCount, VibrationChannel ch,DataAdditionKind dak )
        {
            int i=0;
            int j=0;

            // An invalid channel leaves its nine series empty, as DrawCutDown has already cleared
            // them.
            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                for (i = 0; i < project[graphIndex].Data.CutDown[cIndex].Count; i++)
                {
                    // j restarts per record, so the nth matching item of each record goes to the
                    // same series.
                    j = (ColorCount);
                    foreach (AS60ConversionItems calcItem in project[graphIndex].Data.CutDown[cIndex][i].CalcItems)
                    {
                        if (calcItem.Index == DataKind.NoData)
                        {
                            break;
                        }
                        if (calcItem.Addition == dak)
                        {
                            // Position = block start + j. Example: (int)cIndex = 2 and j = 20
                            // gives series 128, the third Lvz series of block 2.
                            LineSeries = (Steema.TeeChart.Styles.FastLine)chart.Series[((int)cIndex * 54) + j];
                            // A missing value is added as Single.MinValue with no extra gap point.
                            if (calcItem.Value == Single.MinValue)
                            {
                                LineSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, Single.MinValue);
                            }
                            else
                            {
                                LineSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, (double)calcItem.Value);
                                // When the recording interval is longer than the sampling cycle, a
                                // Single.MinValue point is added one sampling cycle after the
                                // sample. Example: cycle 100 ms and interval 1000 ms gives the
                                // value at t, a null at t + 100 ms and the next value at t + 1000
                                // ms, so each step is drawn only one cycle wide.
                                if (project[graphIndex].Data.InformationData.GetIntervalTime > 0 && project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle)
                                {
                                    // 点線
                                    LineSeries.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), Single.MinValue);   
                                }
                            }
                            // j advances only for items of the requested addition kind.
                            j++;
                        }
                    }
                }

                // With no records the last-data step is skipped.
                if (project[graphIndex].Data.CutDown[cIndex].Count != 0)
                {
                    // 値の差が大きいと算出項目の値を比較した時に値の表示が変わらないので
                    // その区間だけ単独で区切る。
                    AS60ConversionItem item = project[graphIndex].Data.LastData( cIndex, ch, dak );
                    j = (ColorCount);
                    foreach (AS60ConversionItems calcItem in item.CalcItems)
                    {
                        if (calcItem.Index == DataKind.NoData)
                        {
                            break;
                        }
                        // Last-data values go to the same block positions as the records, without
                        // the gap point and without an Addition filter.
                        LineSeries = (Steema.TeeChart.Styles.FastLine)chart.Series[((int)cIndex * 54) + j];
                        LineSeries.Add(item.EventDateTime, (double)calcItem.Value);
                        j++;
                    }
                }
            }
        }

        /// <summary>
        /// カットダウンデータの表示を更新します。
        /// Analysis.GraphProc.DrawCutDownを呼び出して、スレッドの状態のチェック、
        /// 引数の整合性チェック、カットダウンデータをデータセットに格納できないように
        /// します。
        /// </summary>
        /// <param name="chart">カットダウンデータの表示を更新するグラフ。</param>
        /// <param name="project">AS60ConversionProject。</param>
        /// <param name="start">表示範囲の開始時間(表示範囲外のものは表示しない)。</param>
        /// <param name="end">表示範囲の終了時間(表示範囲外のものは表示しない)。</param>
        /// <param name="cIndex">0から4しか受け付けません。</param>
        public override void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex)
        {
            // 上記の整合性チェックをAnalysis.GraphProc.DrawCutDownで行う
            base.DrawCutDown(chart, project, start, end, graphIndex, cIndex);

            // A placeholder that is never added to the chart; every use below replaces it with a
            // series fetched from the chart.
            Steema.TeeChart.Styles.FastLine LineSeries= new Steema.TeeChart.Styles.FastLine();

            // Block range cIndex × 54 to cIndex × 54 + 53; for example, (int)cIndex = 1 covers
            // series 54 to 107.
            for (int j = (int)cIndex * 54; j < ((int)cIndex * 54) + 54; j++)
            {
                LineSeries = (Steema.TeeChart.Styles.FastLine)chart.Series[j];
                // 過去データをクリアする。
                LineSeries.Clear();
                // どんどん入れていきますので自動でソートをかけられると厄介なので
                // ソートをかけないようにする。
                LineSeries.XValues.Order = ValueListOrder.None;

                // Repainting stays off during the fills; the finally block turns it back on.
                LineSeries.AutoRepaint = false;
            }

            try
            {
                // CutDown4 passes only the start time, while the other types also pass the end
                // time and the type. Both calls run before the fills read CutDown[cIndex].
                if (cIndex == CutDownType.CutDown4 )
                {
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    project.RawDataSetStartDateTimeIndex(graphIndex, start,end , cIndex);
                }

                // Same six groups and offsets as DrawGraph, applied inside this type's block.
                DrawCutDownCommon(LineSeries, cIndex, project, graphIndex, chart, 0, VibrationChannel.X,  DataAdditionKind.Lvx );
                DrawCutDownCommon(LineSeries, cIndex, project, graphIndex, chart, 9, VibrationChannel.Y, DataAdditionKind.Lvy);
                DrawCutDownCommon(LineSeries, cIndex, project, graphIndex, chart, 18, VibrationChannel.Z, DataAdditionKind.Lvz);

                DrawCutDownCommon(LineSeries, cIndex, project, graphIndex, chart, 27, VibrationChannel.X, DataAdditionKind.Lvax);
                DrawCutDownCommon(LineSeries, cIndex, project, graphIndex, chart, 36, VibrationChannel.Y, DataAdditionKind.Lvay);
                DrawCutDownCommon(LineSeries, cIndex, project, graphIndex, chart, 45, VibrationChannel.Z, DataAdditionKind.Lvaz);

                // The record list is emptied only after all six fills succeed; if one throws, the
                // records stay in the project.
                project[graphIndex].Data.CutDown[cIndex].Clear();
            }
            finally
            {
                // 再描画を有効にする。
                for (int j = (int)cIndex * 54; j < ((int)cIndex * 54) + 54; j++)
                {
                    // Runs even when a fill throws, restoring repaint on every series of the
                    // block.
                    LineSeries = (Steema.TeeChart.Styles.FastLine)chart.Series[j];
                    LineSeries.AutoRepaint = true;
                    // Points were added without ordering (records first, then gap points and the
                    // last item); switching back to Ascending and sorting puts each series in time
                    // order.
                    LineSeries.XValues.Order = ValueListOrder.Ascending;
                    LineSeries.XValues.Sort();
                }
            }
        }
        #endregion

        #region GraphMarker
        /// <summary>
        /// 振動規制の測定結果をマーカーに反映します。
        /// </summary>
        /// <param name="project">データ元データ。</param>
        ///  <param name="graphIndex">データがグラフのとき。</param>
        public override void DrawOverUnderMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            /*** 過大データマーカー ***/
            Gantt gantt5 = (Gantt)chart[AnalysisConstVM57.GraphOverXMarker];
            // Each Gantt is cleared before refilling, so repeated calls replace the spans instead
            // of adding to them.
            gantt5.Clear();
            // One span per entry of the channel's over-data list; an empty list leaves the row
            // empty.
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X).Count; i++)
            {
                // Over spans sit at Y 91 on the right axis, above the Y 85 row used by DrawMarker.
                gantt5.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[i].StartDate,
                        project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }
            gantt5 = (Gantt)chart[AnalysisConstVM57.GraphOverYMarker];
            gantt5.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y).Count; i++)
            {
                gantt5.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[i].StartDate,
                        project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }
            gantt5 = (Gantt)chart[AnalysisConstVM57.GraphOverZMarker];
            gantt5.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z).Count; i++)
            {
                gantt5.Add(project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[i].StartDate,
                    project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[i].EndDate, 91, ColorInfo.Instance().OverAreaColor);
            }

            /*** 未満データマーカー ***/
            gantt5 = (Gantt)chart[AnalysisConstVM57.GraphUnderXMarker];
            // Under spans use the same Y 91 row as the over spans and are told apart only by
            // colour.
            gantt5.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X).Count; i++)
            {
                gantt5.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[i].StartDate,
                        project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor );
            }
            gantt5 = (Gantt)chart[AnalysisConstVM57.GraphUnderYMarker];
            gantt5.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y).Count; i++)
            {
                gantt5.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[i].StartDate,
                        project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor );
            }
            gantt5 = (Gantt)chart[AnalysisConstVM57.GraphUnderZMarker];
            gantt5.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z).Count; i++)
            {
                gantt5.Add(project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[i].StartDate,
                    project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[i].EndDate, 91, ColorInfo.Instance().UnderAreaColor);
            }

        }

        /// <summary>
        /// VM57の測定結果をマーカーに反映します。
        /// </summary>
        /// <param name="project">データ元データ。</param>
        /// <param name="graphIndex">データがグラフのとき。</param>
        public override void DrawMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            /*** Marker4データマーカー ***/
            Gantt gantt1 = (Gantt)chart[AnalysisConstVM57.GraphMarker4];
            // Marker4 to Marker1 map to MeasMarkerColor indices 3 down to 0, and all share the Y
            // 85 row with the pause and user markers.
            gantt1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker4List.Count; i++)
            {
                gantt1.Add(project[graphIndex].Data.InformationData.Marker4List[i].StartDate,
                        project[graphIndex].Data.InformationData.Marker4List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[03]);
            }

            /*** Marker3データマーカー ***/
            gantt1 = (Gantt)chart[AnalysisConstVM57.GraphMarker3];
            gantt1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker3List.Count; i++)
            {
                gantt1.Add(project[graphIndex].Data.InformationData.Marker3List[i].StartDate,
                        project[graphIndex].Data.InformationData.Marker3List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[02]);
            }

            /*** Marker2データマーカー ***/
            gantt1 = (Gantt)chart[AnalysisConstVM57.GraphMarker2];
            gantt1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker2List.Count; i++)
            {
                gantt1.Add(project[graphIndex].Data.InformationData.Marker2List[i].StartDate,
                        project[graphIndex].Data.InformationData.Marker2List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[01]);
            }

            /*** Marker1データマーカー ***/
            gantt1 = (Gantt)chart[AnalysisConstVM57.GraphMarker1];
            gantt1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker1List.Count; i++)
            {
                gantt1.Add(project[graphIndex].Data.InformationData.Marker1List[i].StartDate,
                        project[graphIndex].Data.InformationData.Marker1List[i].EndDate, 85, ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[00]);
            }

            /*** 一時停止データマーカー ***/
            gantt1 = (Gantt)chart[AnalysisConstVM57.GraphPauseMarker];
            // Pause spans use the same Y 85 row as the measurement markers, with their own colour.
            gantt1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.PauseDataList.Count; i++)
            {
                gantt1.Add(project[graphIndex].Data.InformationData.PauseDataList[i].StartDate,
                        project[graphIndex].Data.InformationData.PauseDataList[i].EndDate, 85, ColorInfo.Instance().PauseMarkerColor);
            }

            /*** ユーザーマーカーを表示するマーカー ***/
            gantt1 = (Gantt)chart[AnalysisConstVM57.GraphUserMarker];
            // User markers complete the Y 85 row.
            gantt1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UserMarkerList.Count; i++)
            {
                gantt1.Add(project[graphIndex].Data.InformationData.UserMarkerList[i].StartDate,
                        project[graphIndex].Data.InformationData.UserMarkerList[i].EndDate, 85, ColorInfo.Instance().UserMarkerColor );
            }
        }

        /// <summary>
        /// 音圧測定結果を表示するマーカーを表示する。
        /// </summary>
        /// <param name="chart">Chartオブジェクト。</param>
        /// <param name="project">データ。</param>
        /// <param name="graphIndex">グラフ番号。</param>
        public override void DrawSoundMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            Gantt gantt1;

            /*** 音圧測定区間を表示するマーカー ***/
            gantt1 = (Gantt)chart[AnalysisConstVM57.GraphSoundMarker];
            // Y 106.5 is above the 0–100 range set in InitGraph. ResetGanttSize sets the maximum
            // to 97 + 3 × size, which passes 106.5 only when size is above about 3.17.
            gantt1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.SoundList.Count; i++)
            {
                // Each sound interval's StartDate and EndDate give the span on the time axis.
                gantt1.Add(project[graphIndex].Data.InformationData.SoundList[i].StartDate,
                project[graphIndex].Data.InformationData.SoundList[i].EndDate, 106.5, ColorInfo.Instance().SoundAreaColor );
            }
        }

        /// <summary>
        /// 無効区間を表示する。
        /// </summary>
        /// <param name="chart">グラフ。</param>
        /// <param name="project">表示し多データ。</param>
        /// <param name="graphIndex">グラフID。</param>
        public override void DrawInvalidArea(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            Gantt gantt1;
            // 無効区間を表示するマーカー
            gantt1 = (Gantt)chart[AnalysisConstVM57.GraphInvalidArea];
            // Invalid spans sit at Y 50, mid-range, with a thickness from
            // GetInvalidAreaGanttChartSize.
            gantt1.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.InvalidList.Count; i++)
            {
                gantt1.Add(project[graphIndex].Data.InformationData.InvalidList[i].StartDate,
                project[graphIndex].Data.InformationData.InvalidList[i].EndDate, 50, ColorInfo.Instance().InvalidAreaColor);
            }
        }
        #endregion

        #region ToString
        /// <summary>
        /// カーソル位置にある値を文字列として返します。
        /// </summary>
        /// <param name="value">データセットの値。</param>
        /// <returns>文字列。</returns>
        public override String CursorValueToString(float value)
        {
            // Cursor values use the same measurement-data formatting as CalcValueToString.
            return StringAdapter.MeasDataToString(value);
        }

        /// <summary>
        /// カーソル位置にある値を文字列として返します。
        /// </summary>
        /// <param name="value">データセットの値。</param>
        /// <returns>文字列。</returns>
        public override String CalcValueToString(float value)
        {
            // Calculated values are formatted exactly like cursor values.
            return StringAdapter.MeasDataToString(value);
        }
        #endregion

        #region 表示ﾃﾞｰﾀ設定
        /// <summary>
        /// 指定したリストビューに項目を足す。
        /// </summary>
        /// <param name="listView">指定したリストビュー</param>
        /// <param name="project">表示するデータプロジェクトファイル。</param>
        /// <param name="graphIndex">データのグラフ。</param>
        /// <param name="ch">チャンネル</param>
        /// <param name="dk">データ種別</param>
        /// <param name="dak">加速度データ種別。</param>
        protected void AddDisplayListView(ListView listView, AS60ConversionProject project, int graphIndex, VibrationChannel ch, DataKind dk, DataAdditionKind dak)
        {
            // Adds one list row for each item in DataItem.Items whose Addition and Index both
            // match; nothing is added for an invalid channel or when no item matches.
            ListViewItem lvi;

            if (project[graphIndex].Data.InformationData.IsVM55ChannelValid( ch ))
            {
                foreach (CalcItemsBase ci in project[graphIndex].Data.InformationData.DataItem.Items)
                {
                    // Both the addition kind and the data kind must match, so each call picks one
                    // kind of one group.
                    if ( ci.Addition == dak && ci.Index == dk )
                    {
                        // As ci.Index already equals dk here, this stop applies only when dk
                        // itself is NoData.
                        if (ci.Index == DataKind.NoData)
                        {
                            break;
                        }
                        // The row text is built from the data and addition kinds, and the Tag
                        // keeps the item so InitDisplaySettings can set its Disp flag.
                        lvi = listView.Items.Add(StringAdapter.VibrationToStr(dk, dak));
                        lvi.Tag = ci;

                        // With item style off for subitems, the subitem added next can take its
                        // own colours and font.
                        lvi.UseItemStyleForSubItems = false;
                        // The empty subitem is a second column left blank at creation.
                        lvi.SubItems.Add("");
                    }
                }
            }
        }

        /// <summary>
        /// リストビューのアイテムを初期化します。
        /// </summary>
        /// <param name="listView">リストビュー。</param>
        /// <param name="project">設定するデータ。</param>
        public override void InitDisplaySettings(ListView listView, AS60ConversionProject project, int graphIndex)
        {
            // 一度クリアする。
            listView.Items.Clear();

            // The 48 calls follow the chart's group order (Lvx, Lvy, Lvz, then Lvax, Lvay, Lvaz),
            // eight kinds each.
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Leq, DataAdditionKind.Lvx);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lmax, DataAdditionKind.Lvx);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lmin, DataAdditionKind.Lvx);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN1, DataAdditionKind.Lvx);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN2, DataAdditionKind.Lvx);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN3, DataAdditionKind.Lvx);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN4, DataAdditionKind.Lvx);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN5, DataAdditionKind.Lvx);

            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Leq, DataAdditionKind.Lvy);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lmax, DataAdditionKind.Lvy);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lmin, DataAdditionKind.Lvy);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN1, DataAdditionKind.Lvy);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN2, DataAdditionKind.Lvy);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN3, DataAdditionKind.Lvy);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN4, DataAdditionKind.Lvy);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN5, DataAdditionKind.Lvy);

            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Leq, DataAdditionKind.Lvz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lmax, DataAdditionKind.Lvz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lmin, DataAdditionKind.Lvz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN1, DataAdditionKind.Lvz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN2, DataAdditionKind.Lvz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN3, DataAdditionKind.Lvz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN4, DataAdditionKind.Lvz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN5, DataAdditionKind.Lvz);


            // The acceleration groups reuse the X, Y and Z channel validity checks.
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Leq, DataAdditionKind.Lvax);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lmax, DataAdditionKind.Lvax);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.Lmin, DataAdditionKind.Lvax);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN1, DataAdditionKind.Lvax);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN2, DataAdditionKind.Lvax);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN3, DataAdditionKind.Lvax);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN4, DataAdditionKind.Lvax);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.X, DataKind.LN5, DataAdditionKind.Lvax);

            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Leq, DataAdditionKind.Lvay);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lmax, DataAdditionKind.Lvay);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.Lmin, DataAdditionKind.Lvay);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN1, DataAdditionKind.Lvay);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN2, DataAdditionKind.Lvay);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN3, DataAdditionKind.Lvay);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN4, DataAdditionKind.Lvay);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y, DataKind.LN5, DataAdditionKind.Lvay);

            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Leq, DataAdditionKind.Lvaz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lmax, DataAdditionKind.Lvaz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.Lmin, DataAdditionKind.Lvaz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN1, DataAdditionKind.Lvaz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN2, DataAdditionKind.Lvaz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN3, DataAdditionKind.Lvaz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN4, DataAdditionKind.Lvaz);
            AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z, DataKind.LN5, DataAdditionKind.Lvaz);

            // CalcItem flags are read by list position, not by kind: if channel X is invalid, both
            // its groups are skipped and the first row (Y Leq, if present) reads CalcItem[0].
            for (int i = 0; i < listView.Items.Count; i++)
            {
                // The check box shows the flag stored for this position in the project's analysis
                // settings.
                listView.Items[i].Checked = project[graphIndex].Analysis.CalcItem[i];

                CalcItemsBase scb = (CalcItemsBase)listView.Items[i].Tag;
                // The same flag is copied into the tagged item's Disp, so the item and its check
                // box start out in agreement.
                scb.Disp = project[graphIndex].Analysis.CalcItem[i];
            }
        }
        #endregion
    }
}
