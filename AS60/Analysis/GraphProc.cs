/*
 * Sets up and redraws a TeeChart measurement graph and the list of items beside it. InitGraph
 * rebuilds every series in a fixed order: first whatever InitGraphValue adds, then nine Gantt
 * bands, a transparent period line, a pointer line and a rectangle shape. The Draw methods later
 * fetch those series by index and cast them, so that creation order is what every lookup depends
 * on. Each Draw method clears its own series and refills it from project[graphIndex]. The virtual
 * members with empty or placeholder bodies are what a derived class overrides for its own kind of
 * data.
 */
using System;
using Steema.TeeChart.Styles;
using Steema.TeeChart;
using System.Windows.Forms;
using System.Drawing;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// Graph表示処理クラス
    /// </summary>
    public class GraphProc
    {
        /// <summary>
        /// ·Graph 初期化
        /// </summary>
        /// <param name="chart">一覧に表示しているデータグラフ</param>
        /// <param name="project">対象プロジェクト</param>
        /// <param name="graphIndex">プロジェクトのIndex</param>
        public virtual void InitGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // 全部クリア
            chart.Chart.Series.Clear();
            // Tools are cleared along with the series so that no tool from a previous setup stays
            // attached to series that no longer exist.
            chart.Chart.Tools.Clear();
            // 一度 マニュアルに
            chart.Chart.Axes.Left.Automatic = false;
            // With automatic scaling off on all four axes, the Minimum and Maximum values set
            // here, in SetAxisY and in ResetGanttSize take effect instead of being recalculated
            // from the data.
            chart.Chart.Axes.Bottom.Automatic = false;
            chart.Chart.Axes.Right.Automatic = false;
            chart.Chart.Axes.Top.Automatic = false;

            // 軸の最大・最小を設定
            chart.Chart.Axes.Right.Minimum = 0;
            // The right axis carries every Gantt band. At the default chart height ResetGanttSize
            // reproduces this 0..100 range: with c = 1 it gives 97 + 3 = 100 and 100 - 100 = 0.
            chart.Chart.Axes.Right.Maximum = 100;

            // 軸設定値を初期化
            // 派生クラスで実装
            this.InitGraphValue(chart, project, graphIndex);

            // The nine Gantt series below are later fetched by index and cast to Gantt, so adding,
            // removing or reordering one shifts every lookup that comes after it.
            Gantt g;
            // アンダーレンジ領域
            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            // DateTime X values let the Draw methods pass each interval's DateTime start and end
            // straight to Add.
            g.XValues.DateTime = true;

            // オーバーレンジ領域
            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            // Marker 表示
            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            // Marker 表示
            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            // Marker 表示
            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            // Marker 表示
            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            // Marker 表示
            g = new Gantt(chart.Chart);
            g.Pointer.VertSize = 3;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            // 無効範囲
            g = new Gantt(chart.Chart);
            // The invalid-area band takes its height from the virtual
            // GetInvalidAreaGanttChartSize, and ResetGanttSize applies it again after a resize.
            g.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            // 音声区間
            g = new Gantt(chart.Chart);
            // The sound-interval band is drawn 12 pixels tall, against 3 for the range and marker
            // bands.
            g.Pointer.VertSize = 12;
            g.VertAxis = VerticalAxis.Right;
            g.XValues.DateTime = true;

            // 測定期間用ライン(色は透明)
            FastLine numberArea = new FastLine(chart.Chart);
            // An alpha of 0 keeps this line invisible. DrawGraph gives it points at the start and
            // end dates, so the measurement period becomes part of the chart's X extent.
            numberArea.Color = Color.FromArgb(0, Color.Red);    // 色は透明
            numberArea.VertAxis = VerticalAxis.Left;
            numberArea.Active = true;
            numberArea.XValues.DateTime = true;

            // ポインタ表示用ライン
            Line mark = new Line(chart.Chart);
            // LineHeight 0 together with a visible 3x3 circle pointer makes this series show as
            // separate dots. It stays on the default left axis.
            mark.LineHeight = 0;
            mark.Pointer.VertSize = 3;
            mark.Pointer.HorizSize = 3;
            mark.Pointer.Style = PointerStyles.Circle;
            mark.Pointer.VertSize = 3;
            mark.Pointer.Visible = true;

            // 矩形エリア
            Shape shape = new Shape(chart.Chart);
            shape.Style = ShapeStyles.Rectangle;
            // An alpha of 90 keeps the yellow rectangle see-through, so the series behind it still
            // show.
            shape.Color = Color.FromArgb(90, Color.Yellow);
            shape.VertAxis = VerticalAxis.Right;
            // Both corners sit at X = double.MinValue with Y from -1000 to 1000, which puts the
            // shape outside any date range the chart shows.
            shape.Add(double.MinValue, -1000);
            shape.Add(double.MinValue, 1000);
        }

        /// <summary>
        /// 無効範囲枠の大きさを取得する
        /// </summary>
        /// <param name="chart">Tチャートクラス</param>
        /// <returns>ChartHeight範囲 int値</returns>
        protected virtual int GetInvalidAreaGanttChartSize(TChart chart)
        {
            // The base class returns this fixed height whatever the chart is; an override may
            // compute it from the chart passed in.
            return 32767;
        }

        /// <summary>
        /// ガントチャートの大きさを変えて見えないところを消す
        /// </summary>
        /// <param name="chart">Tチャートクラス</param>
        public virtual void ResetGanttSize(TChart chart)
        {
            // c is the current chart height divided by AnalysisConst.ChartDefaultSize. The cast to
            // double avoids integer division, which would turn a ratio such as 0.75 into 0.
            double c = chart.Height / (double)AnalysisConst.ChartDefaultSize;
            // The span of the right axis, Maximum * c, grows in proportion to the chart height, so
            // one axis unit stays about the same number of pixels and the bands keep their
            // on-screen size. For example, c = 0.5 gives Maximum 98.5 and Minimum 98.5 - 49.25 =
            // 49.25, while c = 2 gives 103 and -103.
            chart.Axes.Right.Maximum = 97 + 3 * c;
            chart.Axes.Right.Minimum = chart.Axes.Right.Maximum - (chart.Axes.Right.Maximum) * c;

            Gantt mygantt = (Gantt)chart[AnalysisConst.GraphInvalidArea];
            // The invalid-area height is applied again because an override may derive it from the
            // chart's new size.
            mygantt.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);

            // Refresh redraws the chart with the new axis range and band height.
            chart.Refresh();
        }

        /// <summary>
        /// Chartの初期値をセットする(virtual)
        /// </summary>
        protected virtual void InitGraphValue(TChart chart, AS60ConversionProject project, int graphIndex)
        {
        }

        /// <summary>
        /// Graph表示(対象・音声区域)
        /// </summary>
        /// <param name="chart">一覧に表示しているデータグラフ</param>
        /// <param name="project">対象プロジェクト</param>
        /// <param name="graphIndex">プロジェクトのIndex</param>
        public virtual void DrawGraph(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // The cast expects the series at GraphDummy to be the transparent FastLine created in
            // InitGraph.
            FastLine line = (FastLine)chart[AnalysisConst.GraphDummy];
            // Clearing first means repeated calls leave only the two period points.
            line.Clear();
            // The Y value 0 only serves to place a point; what matters is that the two points span
            // StartDate to EndDate on the X axis.
            line.Add(project[graphIndex].Data.InformationData.StartDate, 0);
            line.Add(project[graphIndex].Data.InformationData.EndDate, 0);
        }

        /// <summary>
        /// Graph表示(対象・音声区域)
        /// Octaveバンド対応
        /// </summary>
        /// <param name="chart">一覧に表示しているデータグラフ</param>
        /// <param name="project">対象プロジェクト</param>
        /// <param name="graphIndex">プロジェクトのIndex</param>
        /// <param name="kind">表示データ指示</param>
        public virtual void DrawGraph(TChart chart, AS60ConversionProject project, int graphIndex, DataDisplayKind kind)
        {
            FastLine line = (FastLine)chart[AnalysisConst.GraphDummy];
            // This adds the same two period points as the other overload, but does not clear the
            // line first.
            line.Add(project[graphIndex].Data.InformationData.StartDate, 0);
            line.Add(project[graphIndex].Data.InformationData.EndDate, 0);
        }

        /// <summary>
        /// Display初期化
        /// </summary>
        public virtual void InitDisplaySettings(ListView listView, AS60ConversionProject project, int graphIndex)
        {
            // The list is rebuilt from scratch on every call.
            listView.Items.Clear();

            // Row labels depend on the machine. NA28SLM is split further by measurement mode,
            // NL-43 series machines get group separators, and every other machine uses the plain
            // label.
            if (project[graphIndex].Data.InformationData.MachineName == MachineType.NA28SLM)
            {
                if (project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                {
                    foreach (CalcItemsBase ci in project[graphIndex].Data.InformationData.DataItem.Items)
                    {
                        // Each building loop stops at the first NoData entry, so any items after
                        // it are ignored.
                        if (ci.Index == DataKind.NoData)
                        {
                            break;
                        }
                        ListViewItem lvi = listView.Items.Add(StringAdapter.DataKindToStrDisp(ci.Index, false));
                        // Turning off UseItemStyleForSubItems lets the blank subitem added next be
                        // styled apart from the row text.
                        lvi.UseItemStyleForSubItems = false;
                        lvi.SubItems.Add("");
                    }
                }
                else
                {
                    foreach (CalcItemsBase ci in project[graphIndex].Data.InformationData.DataItem.Items)
                    {
                        if (ci.Index == DataKind.NoData)
                        {
                            break;
                        }
                        // NA28SLM in any mode other than Lp labels each row with both the data
                        // kind and its octave.
                        ListViewItem lvi = listView.Items.Add(StringAdapterDataKind.DataKindToOutputStr(ci.Index, ci.Octave));

                        lvi.UseItemStyleForSubItems = false;
                        lvi.SubItems.Add("");
                    }
                }

            }
            else if (Common.IsNL43Series(project[graphIndex].Data.InformationData.MachineName))
            {
                // back holds the Addition of the previous row; NoData means no row has been added
                // yet.
                DataAdditionKind back = DataAdditionKind.NoData;

                foreach (CalcItemsBase ci in project[graphIndex].Data.InformationData.DataItem.Items)
                {
                    if (ci.Index == DataKind.NoData)
                    {
                        break;
                    }

                    // A blank separator row goes in whenever Addition changes, but not before the
                    // first group. For example, additions A, A, B give the rows A, A, blank, B.
                    if (ci.Addition != back)
                    {
                        if (back == DataAdditionKind.NoData)
                        {
                            back = ci.Addition;
                        }
                        else
                        {
                            back = ci.Addition;
                            listView.Items.Add(string.Empty);
                        }
                    }

                    ListViewItem lvi = listView.Items.Add(StringAdapter.SoundToStr(ci.Index, ci.Addition));
                    // Tag keeps the item behind each real row; separator rows get no Tag.
                    lvi.Tag = ci;
                    lvi.UseItemStyleForSubItems = false;
                    lvi.SubItems.Add("");
                }
            }
            else
            {
                foreach (CalcItemsBase ci in project[graphIndex].Data.InformationData.DataItem.Items)
                {
                    if (ci.Index == DataKind.NoData)
                    {
                        break;
                    }
                    ListViewItem lvi = listView.Items.Add(StringAdapter.DataKindToStrDisp(ci.Index, false));

                    lvi.UseItemStyleForSubItems = false;
                    lvi.SubItems.Add("");
                }
            }

            // ここで、グラフ種別のチェック

            // NL-43
            if (Common.IsNL43Series(project[graphIndex].Data.InformationData.MachineName))
            {
                // count_u counts only the real rows, so CalcItem lines up with them and skips the
                // separators. With rows A, A, blank, B, CalcItem[0], [1] and [2] go to rows 0, 1
                // and 3.
                int count_u = 0;
                for (int i = 0; i < listView.Items.Count; i++)
                {
                    if (listView.Items[i].Text == string.Empty)
                    {
                        ListViewItem lvi = listView.Items[i];
                        // StateImageIndex -1 removes the checkbox image from a separator row.
                        lvi.StateImageIndex = -1;
                    }
                    else
                    {
                        listView.Items[i].Checked = project[graphIndex].Analysis.CalcItem[count_u];
                        count_u += 1;
                    }
                }
            }
            else
            {
                for (int i = 0; i < listView.Items.Count; i++)
                {
                    // Without separators, row i takes CalcItem[i], so CalcItem must have at least
                    // as many entries as the list has rows.
                    listView.Items[i].Checked = project[graphIndex].Analysis.CalcItem[i];
                }
            }
        }

        /// <summary>
        /// Display初期化(Octave対応)
        /// </summary>
        public virtual void InitDisplaySettingsOctave(ListView listView, AS60ConversionProject project
            , int graphIndex, DataDisplayKind kind)
        {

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
        public virtual void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start,
            DateTime end, int graphIndex, CutDownType cIndex)
        {

        }

        /// <summary>
        /// Graph切り出し表示(Octave対応)
        /// </summary>
        /// <param name="chart">一覧に表示しているデータグラフ</param>
        /// <param name="project">対象プロジェクト</param>
        /// <param name="start">切り出し開始日時</param>
        /// <param name="end">切り出し終了日時</param>
        /// <param name="graphIndex">プロジェクトのIndex</param>
        /// <param name="cIndex">切り出し領域の番号</param>
        public virtual void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start,
            DateTime end, int graphIndex, CutDownType cIndex, DataDisplayKind kind)
        {

        }

        /// <summary>
        /// Overアンダーレンジマーカー
        /// </summary>
        /// <param name="chart">一覧に表示しているデータグラフ</param>
        /// <param name="project">対象プロジェクト</param>
        /// <param name="graphIndex">プロジェクトのIndex</param>
        public virtual void DrawOverUnderMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Over Range
            Gantt gantt = (Gantt)chart[AnalysisConst.GraphOverMarker];
            // Each band is cleared before it is refilled, so it shows only the intervals in the
            // current lists.
            gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataList.Count; i++)
            {
                // Each over-range interval becomes a bar from StartDate to EndDate at Y = 91 on
                // the right axis (the cast of 91.0 gives 91).
                gantt.Add(project[graphIndex].Data.InformationData.OverDataList[i].StartDate
                    , project[graphIndex].Data.InformationData.OverDataList[i].EndDate, (int)91.0
                    , ColorInfo.Instance().OverAreaColor);
            }

            // Under Range
            gantt = (Gantt)chart[AnalysisConst.GraphUnderMarker];
            gantt.Clear();
            // Under-range bars use the same Y of 91 as the over-range bars, so the two share one
            // row and differ only by colour.
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataList.Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.UnderDataList[i].StartDate
                    , project[graphIndex].Data.InformationData.UnderDataList[i].EndDate, (int)91.0
                    , ColorInfo.Instance().UnderAreaColor);
            }
        }

        /// <summary>
        /// Marker表示(4,3,2,1,Useデータ)
        /// </summary>
        /// <param name="chart">一覧に表示しているデータグラフ</param>
        /// <param name="project">対象プロジェクト</param>
        /// <param name="graphIndex">プロジェクトのIndex</param>
        public virtual void DrawMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // Marker 表示
            Gantt gantt = (Gantt)chart[AnalysisConst.GraphMarker4];
            // All five marker bands sit at Y = 85. The colour indexes run in reverse: Marker4List
            // uses MeasMarkerColor[3] and so on down to Marker1List with [0], while user markers
            // use UserMarkerColor.
            gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker4List.Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.Marker4List[i].StartDate
                    , project[graphIndex].Data.InformationData.Marker4List[i].EndDate, (int)85.0
                    , ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[3]);
            }

            // Marker 表示
            gantt = (Gantt)chart[AnalysisConst.GraphMarker3];
            gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker3List.Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.Marker3List[i].StartDate
                    , project[graphIndex].Data.InformationData.Marker3List[i].EndDate, (int)85.0
                    , ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[2]);
            }

            // Marker 表示
            gantt = (Gantt)chart[AnalysisConst.GraphMarker2];
            gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker2List.Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.Marker2List[i].StartDate
                    , project[graphIndex].Data.InformationData.Marker2List[i].EndDate, (int)85.0
                    , ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[1]);
            }

            // Marker 表示
            gantt = (Gantt)chart[AnalysisConst.GraphMarker1];
            gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker1List.Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.Marker1List[i].StartDate
                    , project[graphIndex].Data.InformationData.Marker1List[i].EndDate, (int)85.0
                    , ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[0]);
            }

            // Marker 表示
            gantt = (Gantt)chart[AnalysisConst.GraphUserMarker];
            gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UserMarkerList.Count; i++)
            {
                gantt.Add(project[graphIndex].Data.InformationData.UserMarkerList[i].StartDate
                    , project[graphIndex].Data.InformationData.UserMarkerList[i].EndDate, (int)85.0
                    , ColorInfo.Instance().UserMarkerColor);
            }
        }

        /// <summary>
        /// SoundMarker表示
        /// </summary>
        /// <param name="chart">一覧に表示しているデータグラフ</param>
        /// <param name="project">対象プロジェクト</param>
        /// <param name="graphIndex">プロジェクトのIndex</param>
        public virtual void DrawSoundMarker(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // SoundMarker 表示
            Gantt gantt = (Gantt)chart[AnalysisConst.GraphSoundMarker];
            gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.SoundList.Count; i++)
            {
                // Sound intervals are placed at Y = 106.5 on the right axis, a different row from
                // the range and marker bands.
                gantt.Add(project[graphIndex].Data.InformationData.SoundList[i].StartDate
                    , project[graphIndex].Data.InformationData.SoundList[i].EndDate, 106.5
                    , ColorInfo.Instance().SoundAreaColor);
            }
        }

        /// <summary>
        /// 無効範囲描画
        /// </summary>
        /// <param name="chart">一覧に表示しているデータグラフ</param>
        /// <param name="project">対象プロジェクト</param>
        /// <param name="graphIndex">プロジェクトのIndex</param>
        public virtual void DrawInvalidArea(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            Gantt gantt = (Gantt)chart[AnalysisConst.GraphInvalidArea];
            gantt.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.InvalidList.Count; i++)
            {
                // Invalid intervals are placed at Y = 50, and their bar height comes from
                // GetInvalidAreaGanttChartSize.
                gantt.Add(project[graphIndex].Data.InformationData.InvalidList[i].StartDate
                    , project[graphIndex].Data.InformationData.InvalidList[i].EndDate, 50
                    , ColorInfo.Instance().InvalidAreaColor);
            }
        }

        /// <summary>
        /// Y軸の最大最小セット
        /// </summary>
        /// <param name="chart">一覧に表示しているデータグラフ</param>
        /// <param name="project">対象プロジェクト</param>
        /// <param name="graphIndex">プロジェクトのIndex</param>
        public virtual void SetAxisY(TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // In Auto mode the left axis bounds come from the data extremes through GraphScale.
            // Otherwise the user's lower and upper limits are cast to double for the axis.
            if (project[graphIndex].Analysis.AnalysisScale.YScaleMode == YScaleModeCode.Auto)
            {
                chart.Chart.Axes.Left.Minimum = GraphScale.DBAutoScaleMin(project[graphIndex].Data.MinData);
                chart.Chart.Axes.Left.Maximum = GraphScale.DBAutoScaleMax(project[graphIndex].Data.MaxData);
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
        public virtual string CursorValueToString(float value)
        {
            // The base class returns an empty string; GraphProcEU overrides this to format the
            // value.
            return "";
        }

        /// <summary>
        /// データ一覧ValueTipsテキスト変換
        /// </summary>
        /// <param name="value">変換対象のレベル</param>
        /// <returns>変換済みレベル</returns>
        public virtual string CalcValueToString(float value)
        {
            // As with CursorValueToString, the base class returns an empty string and GraphProcEU
            // supplies the formatting.
            return "";
        }
    }
}
