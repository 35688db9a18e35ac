/*
 * Redraws the comparison views of the form from the cursor point data held in _CursorPointInfo and
 * the difference data in _OctaveDataDelta. The overwrite view has two charts drawn from each
 * cursor point in turn, using the A colours for the first point and the B colours for the others:
 * a per-band line graph and an Lv/Lva bar graph. The difference view has a list and an Lv/Lva bar
 * graph. Every entry point returns at once while _Initalizing is set. The first cursor point's
 * GraphIndex chooses the axis scale, the measurement mode and the band text. The comboBoxTLCalc
 * selection chooses which DataKind is read. _DispCh and _DispChDiff filter which channels are
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class FormVX57RTDiff : Form
    {
        /// <summary>
        /// コントロールの再描画
        /// </summary>
        private void DrawOverWriteGraph()
        {
            // 各コントロールの初期化中は抜ける
            if (_Initalizing) { return; }

            // The band chart is redrawn first, so both overwrite charts update together. Series
            // and tools are then cleared, so each redraw builds the bar chart from nothing instead
            // of adding to earlier series.
            DrawOverWriteBandGraph();
            tChartOverWriteLvLva.Chart.Series.Clear();
            tChartOverWriteLvLva.Chart.Tools.Clear();

            // 縦軸のスケールを再設定する
            tChartOverWriteLvLva.Chart.Axes.Left.Automatic = false;
            // Automatic scaling is turned off on all four axes so that the limits set by
            // SetOctaveGraphScale and the fixed bottom range below are not recalculated by the
            // chart.
            tChartOverWriteLvLva.Chart.Axes.Bottom.Automatic = false;
            tChartOverWriteLvLva.Chart.Axes.Right.Automatic = false;
            tChartOverWriteLvLva.Chart.Axes.Top.Automatic = false;
            SetOctaveGraphScale(tChartOverWriteLvLva, _OverWriteScale, _CursorPointInfo[0].GraphIndex);
            // The fixed bottom range of -1 to 7 holds the custom label positions 1 and 5 and
            // leaves a margin on both sides of the bar positions.
            tChartOverWriteLvLva.Chart.Axes.Bottom.Minimum = -1;
            tChartOverWriteLvLva.Chart.Axes.Bottom.Maximum = 7;

            // 項目名
            tChartOverWriteLvLva.Axes.Bottom.Labels.Items.Clear();
            // Custom label items replace the automatic numeric labels, so the bottom axis shows
            // only the two group names.
            Steema.TeeChart.AxisLabelItem label = tChartOverWriteLvLva.Axes.Bottom.Labels.Items.Add(1, "Lva");
            label.Font.Name = "Courier New";
            label.Font.Size = 8;
            // Size and SizeFloat are both set to 8, so the label font is 8 whichever property the
            // chart reads.
            label.Font.SizeFloat = 8;
            label = tChartOverWriteLvLva.Axes.Bottom.Labels.Items.Add(5, "Lv");
            label.Font.Name = "Courier New";
            label.Font.Size = 8;
            label.Font.SizeFloat = 8;

            // One bar series is built per cursor point. The index ii picks the cursor point, and
            // whether ii is zero picks the A or B colour set.
            for (int ii = 0; ii < _CursorPointInfo.Length; ii++)
            {
                int GraphIndex = _CursorPointInfo[ii].GraphIndex;
                Color c1 = ColorInfo.Instance().OverWriteColor[ii];

                // グラフ要素の作成準備
                Steema.TeeChart.Styles.Bar LvLvaSeries = new Steema.TeeChart.Styles.Bar(tChartOverWriteLvLva.Chart);
                // Channels that are not shown are added with double.MinValue, so they still take
                // their x slot without a visible bar.
                LvLvaSeries.DefaultNullValue = float.MinValue;
                LvLvaSeries.BarWidthPercent = 50;
                LvLvaSeries.Marks.Visible = false;
                LvLvaSeries.Origin = double.MinValue;
                LvLvaSeries.MultiBar = Steema.TeeChart.Styles.MultiBars.None;
                // With MultiBar set to None the chart does not lay out the series side by side.
                // Later series are shifted by 40 percent so their bars at the same x position do
                // not fully cover the first point's bars.
                LvLvaSeries.OffsetPercent = ii == 0 ? 0 : 40;

                // グラフに表示する種類を取得する
                DataKind dk = DataKind.Lv;
                // The default is Lv. The kind selected in the combo box is used instead when the
                // file was measured in Leq mode or when the cursor point covers a range (EndDate
                // set). For example, an Lp file with a single cursor point shows Lv.
                if (_AS60Project[GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq || _CursorPointInfo[ii].EndDate != DateTime.MinValue)
                {
                    dk = CommonConst.dictDataDispKind[CommonConst.VX55RTCmbIdx2DispKind(comboBoxTLCalc.SelectedIndex)];
                }

                // These initial values only matter for a key outside the six cases. For such a
                // key, c2 and ch keep the values left by the previous iteration.
                Color c2 = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
                VibrationChannel ch = VibrationChannel.Non;
                // Each entry pairs a data addition kind with its x position on the bar chart. The
                // order of the entries decides the order in which points are added.
                foreach (KeyValuePair<DataAdditionKind, int> kvp in AnalysisConstVX55RT.LvLvaListIndex)
                {
                    switch (kvp.Key)
                    {
                        // X系列
                        case DataAdditionKind.Lvx:
                            // The colour depends only on the axis and on A or B. Lv and Lva of the
                            // same axis therefore share a colour, and they are told apart by their
                            // x position.
                            if (ii == 0)
                            {
                                c2 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_X;
                            }
                            else
                            {
                                c2 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_X;
                            }
                            ch = VibrationChannel.X;
                            break;
                        case DataAdditionKind.Lvy:
                            if (ii == 0)
                            {
                                c2 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_Y;
                            }
                            else
                            {
                                c2 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_Y;
                            }
                            ch = VibrationChannel.Y;
                            break;
                        case DataAdditionKind.Lvz:
                            if (ii == 0)
                            {
                                c2 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_Z;
                            }
                            else
                            {
                                c2 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_Z;
                            }
                            ch = VibrationChannel.Z;
                            break;
                        case DataAdditionKind.Lvax:
                            if (ii == 0)
                            {
                                c2 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_X;
                            }
                            else
                            {
                                c2 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_X;
                            }
                            ch = VibrationChannel.X;
                            break;
                        case DataAdditionKind.Lvay:
                            if (ii == 0)
                            {
                                c2 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_Y;
                            }
                            else
                            {
                                c2 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_Y;
                            }
                            ch = VibrationChannel.Y;
                            break;
                        case DataAdditionKind.Lvaz:
                            if (ii == 0)
                            {
                                c2 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_Z;
                            }
                            else
                            {
                                c2 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_Z;
                            }
                            ch = VibrationChannel.Z;
                            break;
                    }

                    // The value is read through GetCalcItems only for channels that IsValidCh
                    // accepts for this file and _DispCh.
                    if (IsValidCh(GraphIndex, ch, _DispCh))
                    {
                        LvLvaSeries.Add(kvp.Value, _CursorPointInfo[ii].PointData.GetCalcItems(dk, kvp.Key), c2);
                    }
                    else
                    {
                        LvLvaSeries.Add(kvp.Value, double.MinValue, c2);
                    }
                }
            }

        }

        /// <summary>
        /// コントロールの再描画
        /// </summary>
        private void DrawOverWriteBandGraph()
        {
            // グラフの初期化
            tChartOverWriteBand.Chart.Series.Clear();
            // Automatic scaling is disabled here for the same reason as on the bar chart: the
            // manual axis limits must stick.
            tChartOverWriteBand.Chart.Axes.Left.Automatic = false;
            tChartOverWriteBand.Chart.Axes.Bottom.Automatic = false;
            tChartOverWriteBand.Chart.Axes.Right.Automatic = false;
            tChartOverWriteBand.Chart.Axes.Top.Automatic = false;

            // 縦軸のスケールを再設定する
            SetOctaveGraphScale(tChartOverWriteBand, _OverWriteScale, _CursorPointInfo[0].GraphIndex);
            // The bottom axis covers band indices 0 to maxCount - 1, matching the x values that
            // AddLineSeries writes.
            tChartOverWriteBand.Chart.Axes.Bottom.Minimum = 0;

            // The number of bands follows the band range setting: the 80Hz list length by default,
            // or the full list length for the 160Hz range.
            int maxCount = CommonConst.Oct3_VX55RTList80Hz_X.Length;

            if (AS60Config.Instance().AnalysisConfig.VX55RTBandRange == VX55RTBandRange.Range160Hz)
            {
                maxCount = CommonConst.Oct3_VX55RTList_X.Length;
            }

            tChartOverWriteBand.Chart.Axes.Bottom.Maximum = maxCount - 1;

            // 項目名
            tChartOverWriteBand.Axes.Bottom.Labels.Items.Clear();
            // Each label key is a band index, and each label is placed at that x position.
            foreach (KeyValuePair<int, string> kvp in AnalysisConstVX55RT.GetOctaveLabel())
            {
                Steema.TeeChart.AxisLabelItem label
                    = tChartOverWriteBand.Axes.Bottom.Labels.Items.Add(kvp.Key, kvp.Value);
                label.Font.Name = "Courier New";
                label.Font.Size = 8;
                label.Font.SizeFloat = 8;
            }

            // グラフに表示する種類を取得する
            DataKind dk = DataKind.Lv;
            // The DataKind rule is evaluated once, from the first cursor point only, and the
            // result is applied to the series of every cursor point.
            if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq || _CursorPointInfo[0].EndDate != DateTime.MinValue)
            {
                dk = CommonConst.dictDataDispKind[CommonConst.VX55RTCmbIdx2DispKind(comboBoxTLCalc.SelectedIndex)];
            }

            // Three series per cursor point, one each for X, Y and Z. Because i is always below s,
            // i % s equals i.
            int s = 3; // 系列数

            // 系列の表示開始
            tChartOverWriteBand.Chart.AutoRepaint = false;

            // The outer loop walks the cursor points. A cursor point with index 0 gets the A
            // colours and titles; every other index gets B.
            for (int ChIndex = 0; ChIndex < _CursorPointInfo.Length; ChIndex++)
            {
                for (int i = 0; i < s; i++)
                {
                    int GraphIndex = _CursorPointInfo[ChIndex].GraphIndex;

                    // グラフ要素情報の作成
                    int index = 0;
                    Color c1 = Color.FromKnownColor(KnownColor.Black);
                    string Title = "";
                    int idx = 0;
                    VibrationChannel ch = VibrationChannel.Non;
                    // The dakList assigned here is replaced in every case. It always holds the
                    // full band list for the channel, and AddLineSeries reads only its first
                    // maxCount entries.
                    DataAdditionKind[] dakList = CommonConst.Oct3_VX55RTList_X;
                    switch (i % s)
                    {
                        case 0:
                            if (ChIndex == 0)
                            {
                                c1 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_X;
                                Title = "X(A)";
                            }
                            else
                            {
                                c1 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_X;
                                Title = "X(B)";
                            }
                            dakList = CommonConst.Oct3_VX55RTList_X;
                            ch = VibrationChannel.X;
                            break;
                        case 1:
                            if (ChIndex == 0)
                            {
                                c1 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_Y;
                                Title = "Y(A)";
                            }
                            else
                            {
                                c1 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_Y;
                                Title = "Y(B)";
                            }
                            ch = VibrationChannel.Y;
                            dakList = CommonConst.Oct3_VX55RTList_Y;
                            break;
                        // The default case can only be reached if s is changed. It falls through
                        // to Z.
                        case 2:
                        default:
                            if (ChIndex == 0)
                            {
                                c1 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_Z;
                                Title = "Z(A)";
                            }
                            else
                            {
                                c1 = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_Z;
                                Title = "Z(B)";
                            }
                            ch = VibrationChannel.Z;
                            dakList = CommonConst.Oct3_VX55RTList_Z;
                            break;
                    }

                    // Any exception stops only the current series and is swallowed. A series that
                    // was already created stays on the chart, possibly with fewer points or none.
                    try
                    {
                        if (IsValidCh(GraphIndex, ch, _DispCh))
                        {
                            // Constructing the line series with the chart adds it to the chart's
                            // series list. That is why the last index retrieves this same object
                            // as CurrentSeries.
                            Steema.TeeChart.Styles.Line LineSeries = new Steema.TeeChart.Styles.Line(tChartOverWriteBand.Chart);
                            LineSeries.DefaultNullValue = float.MinValue;
                            LineSeries.LinePen.Width = 1;
                            LineSeries.Color = c1;
                            LineSeries.Title = Title;
                            index = tChartOverWriteBand.Series.Count - 1;
                            Steema.TeeChart.Styles.Line CurrentSeries = (Steema.TeeChart.Styles.Line)tChartOverWriteBand.Series[index];
                            CurrentSeries.Clear();
                            // X ordering is switched off while points are added, so they are
                            // stored in insertion order. They are sorted once after all series are
                            // filled.
                            CurrentSeries.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;
                            CurrentSeries.Pointer.Visible = true;
                            idx = AS60ConversionInformation.VibrationChannelToIndex(ch);
                            // The pointer shape comes from the channel index, so X, Y and Z stay
                            // distinguishable even when the A and B colours are similar.
                            CurrentSeries.Pointer.Style = CommonConst.octGraphStypes[idx];

                            // 系列にデータを追加
                            AddLineSeries(tChartOverWriteBand, ch, _DispCh, dakList, CurrentSeries, dk, GraphIndex, _CursorPointInfo[ChIndex].PointData, maxCount);
                        }
                    }
                    catch { /* データが無い場合はSkipする */ }
                }
            }

            // 各系列のX値を昇順に整列させる
            for (int i = 0; i < tChartOverWriteBand.Series.Count; i++)
            {
                // The order is set back to ascending and the X values are sorted, restoring the
                // normal ordering for every series that was filled unsorted.
                Steema.TeeChart.Styles.Series sr = tChartOverWriteBand.Series[i];
                sr.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
                sr.XValues.Sort();
            }

            // 系列の描写終了
            tChartOverWriteBand.Chart.AutoRepaint = true;


        }

        /// <summary>
        /// ポイントデータを線グラフの系列に追加する
        /// </summary>
        /// <param name="chart">追加先のグラフ</param>
        /// <param name="ch">更新するチャンネル</param>
        /// <param name="dispCh">表示するチャンネル</param>
        /// <param name="dakList">更新する加算データ種類リスト</param>
        /// <param name="LineSeries">追加先のグラフ系列</param>
        /// <param name="dk">更新するデータの種類</param>
        /// <param name="GraphIndex">プロジェクト内のファイルインデックス</param>
        /// <param name="ConvItem">データの取得元</param>
        /// <param name="maxCount">配列確保していない箇所へアクセスしないための配列要素数指定</param>
        private void AddLineSeries(Steema.TeeChart.TChart chart, VibrationChannel ch, VibrationChannel dispCh, DataAdditionKind[] dakList, Steema.TeeChart.Styles.Series LineSeries, DataKind dk, int GraphIndex, AS60ConversionItem ConvItem, int maxCount)
        {
            // The channel is checked again here, so the method can be called directly without the
            // caller's check. Band i becomes the x value i, and its value comes from dakList[i].
            // For the 80Hz range, maxCount is the length of the 80Hz list, so only that many
            // leading entries of the longer list are read. A maxCount larger than dakList would
            // throw, and the caller's catch would absorb the exception.
            if (IsValidCh(GraphIndex, ch, dispCh))
            {
                for (int i = 0; i < maxCount; i++)
                {
                    LineSeries.Add(i, ConvItem.GetCalcItems(dk, dakList[i]));
                }
            }
        }

        /// <summary>
        /// カーソル位置に応じたポイントデータを更新する
        /// </summary>
        private void DrawDiffList()
        {
            // 各コントロールの初期化中は抜ける
            if (_Initalizing) { return; }

            // lvi is reused for each fixed row added below.
            ListViewItem lvi;

            // 小数点区切り変更
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name, false);
            System.Globalization.NumberFormatInfo nfi = ci.NumberFormat;
            nfi.NumberDecimalSeparator = ".";

            // All list rows come from the file of the first cursor point.
            int GraphIndex = _CursorPointInfo[0].GraphIndex;

            // 一覧の更新
            listViewDiff.SuspendLayout();
            // SuspendLayout and the finally block keep the list from re-laying out on every row,
            // and they make sure layout resumes even if adding a row throws.
            listViewDiff.Items.Clear();
            try
            {
                // There are three paths. A range cursor uses AddCalcListView. A single cursor uses
                // AddCursorListView for Lp files and AddCursorListViewLeq for Leq files. Any other
                // measurement mode adds no rows.
                if (_CursorPointInfo[0].EndDate != DateTime.MinValue)
                {
                    // カーソルで表示
                    AddCalcListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvx, _DispChDiff);
                    AddCalcListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvy, _DispChDiff);
                    AddCalcListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvz, _DispChDiff);
                    AddCalcListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvax, _DispChDiff);
                    AddCalcListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvay, _DispChDiff);
                    AddCalcListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz, _DispChDiff);
                    // The heading and band rows are tagged NoData, so they carry no data kind,
                    // unlike the rows that hold values.
                    lvi = listViewDiff.Items.Add("1/3 oct.");
                    lvi.SubItems.Add("");
                    lvi.Tag = DataAdditionKind.NoData;
                    lvi = listViewDiff.Items.Add(Properties.Resources.FreqBandTitle);
                    // The band text is read from the project information of the first cursor
                    // point's file.
                    lvi.SubItems.Add(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency);   // 帯域
                    lvi.Tag = DataAdditionKind.NoData;

                    // GetBandCh supplies the per-band addition kinds with their channels. One row
                    // is added for each of them after the fixed rows.
                    Dictionary<DataAdditionKind, VibrationChannel> dictBand = AnalysisConstVX55RT.GetBandCh();
                    foreach (KeyValuePair<DataAdditionKind, VibrationChannel> kvp in dictBand)
                    {
                        AddCalcListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, kvp.Value, kvp.Key, _DispChDiff);
                    }
                }
                else
                {
                    switch (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode)
                    {
                        case StoreMeasurementMode.Lp:
                            // カーソルで表示
                            AddCursorListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvx, _DispChDiff);
                            AddCursorListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvy, _DispChDiff);
                            AddCursorListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvz, _DispChDiff);
                            AddCursorListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvax, _DispChDiff);
                            AddCursorListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvay, _DispChDiff);
                            AddCursorListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz, _DispChDiff);
                            lvi = listViewDiff.Items.Add("1/3 oct.");
                            lvi.SubItems.Add("");
                            lvi.Tag = DataAdditionKind.NoData;
                            lvi = listViewDiff.Items.Add(Properties.Resources.FreqBandTitle);
                            lvi.SubItems.Add(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency);   // 帯域
                            lvi.Tag = DataAdditionKind.NoData;

                            Dictionary<DataAdditionKind, VibrationChannel> dictLp = AnalysisConstVX55RT.GetBandCh();
                            foreach (KeyValuePair<DataAdditionKind, VibrationChannel> kvp in dictLp)
                            {
                                AddCursorListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, kvp.Value, kvp.Key, _DispChDiff);
                            }
                            break;
                        case StoreMeasurementMode.Leq:
                            // カーソルで表示
                            AddCursorListViewLeq(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvx, _DispChDiff);
                            AddCursorListViewLeq(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvy, _DispChDiff);
                            AddCursorListViewLeq(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvz, _DispChDiff);
                            AddCursorListViewLeq(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvax, _DispChDiff);
                            AddCursorListViewLeq(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvay, _DispChDiff);
                            AddCursorListViewLeq(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz, _DispChDiff);
                            lvi = listViewDiff.Items.Add("1/3 oct.");
                            lvi.SubItems.Add("");
                            lvi.Tag = DataAdditionKind.NoData;
                            lvi = listViewDiff.Items.Add(Properties.Resources.FreqBandTitle);
                            lvi.SubItems.Add(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency);   // 帯域
                            lvi.Tag = DataAdditionKind.NoData;

                            Dictionary<DataAdditionKind, VibrationChannel> dictLeq = AnalysisConstVX55RT.GetBandCh();
                            foreach (KeyValuePair<DataAdditionKind, VibrationChannel> kvp in dictLeq)
                            {
                                AddCursorListViewLeq(listViewDiff, _OctaveDataDelta.Items, GraphIndex, kvp.Value, kvp.Key, _DispChDiff);
                            }
                            break;
                    }

                }


            }
            finally
            {
                listViewDiff.ResumeLayout();
            }

            // 一覧がある場合はカーソル線の強調状態を合わせる
            if (listViewDiff.Items.Count != 0)
            {
                // Cursor highlighting is synchronised only when rows exist. It is skipped for an
                // empty list, which occurs for modes other than Lp or Leq without a range cursor.
                SelectCursorList();
            }
        }
        /// <summary>
        /// カーソルのデータからのグラフの再描画
        /// </summary>
        private void DrawDiffGraph()
        {
            // 各コントロールの初期化中は抜ける
            if (_Initalizing) { return; }

            // Unlike the overwrite chart, only the series are cleared here. The tools are kept, so
            // an existing cursor tool can be reattached below.
            DrawDiffBandGraph();
            tChartDiffLvLva.Chart.Series.Clear();

            // 縦軸のスケールを再設定する
            tChartDiffLvLva.Chart.Axes.Left.Automatic = false;
            tChartDiffLvLva.Chart.Axes.Bottom.Automatic = false;
            tChartDiffLvLva.Chart.Axes.Right.Automatic = false;
            tChartDiffLvLva.Chart.Axes.Top.Automatic = false;
            // The difference chart uses its own scale routine and _DiffScale, separate from the
            // overwrite scale.
            SetOctaveGraphScaleDiff(tChartDiffLvLva, _DiffScale, _CursorPointInfo[0].GraphIndex);
            tChartDiffLvLva.Chart.Axes.Bottom.Minimum = -1;
            tChartDiffLvLva.Chart.Axes.Bottom.Maximum = 7;

            // 項目名
            tChartDiffLvLva.Axes.Bottom.Labels.Items.Clear();
            Steema.TeeChart.AxisLabelItem label = tChartDiffLvLva.Axes.Bottom.Labels.Items.Add(1, "Lva");
            label.Font.Name = "Courier New";
            label.Font.Size = 8;
            label.Font.SizeFloat = 8;
            label = tChartDiffLvLva.Axes.Bottom.Labels.Items.Add(5, "Lv");
            label.Font.Name = "Courier New";
            label.Font.Size = 8;
            label.Font.SizeFloat = 8;

            // Every failure while building the difference bars is swallowed. The chart may then be
            // left with a partial series or none.
            try
            {
                // グラフ要素の作成準備
                Steema.TeeChart.BarSize LvLvaSeries = new Steema.TeeChart.BarSize(tChartDiffLvLva.Chart);
                LvLvaSeries.DefaultNullValue = float.MinValue;
                LvLvaSeries.BarWidthPercent = 80;
                LvLvaSeries.Marks.Visible = false;
                LvLvaSeries.Origin = double.MinValue;
                LvLvaSeries.MultiBar = Steema.TeeChart.Styles.MultiBars.None;

                int GraphIndex = _CursorPointInfo[0].GraphIndex;

                // Unlike the overwrite chart, the colour here depends on both the axis and whether
                // the kind is Lv or Lva, not on A or B.
                Color c = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
                VibrationChannel ch = VibrationChannel.Non;
                foreach (KeyValuePair<DataAdditionKind, int> kvp in AnalysisConstVX55RT.LvLvaListIndex)
                {
                    switch (kvp.Key)
                    {
                        // X系列
                        case DataAdditionKind.Lvx:
                            c = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
                            ch = VibrationChannel.X;
                            break;
                        // Y系列
                        case DataAdditionKind.Lvy:
                            c = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvY;
                            ch = VibrationChannel.Y;
                            break;
                        // Z系列
                        case DataAdditionKind.Lvz:
                            c = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvZ;
                            ch = VibrationChannel.Z;
                            break;
                        // X系列
                        case DataAdditionKind.Lvax:
                            c = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaX;
                            ch = VibrationChannel.X;
                            break;
                        // Y系列
                        case DataAdditionKind.Lvay:
                            c = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaY;
                            ch = VibrationChannel.Y;
                            break;
                        // Z系列
                        case DataAdditionKind.Lvaz:
                            c = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaZ;
                            ch = VibrationChannel.Z;
                            break;
                    }

                    // グラフに表示する種類を取得する
                    DataKind dk = DataKind.Lv;
                    // This condition does not change between iterations, so every point uses the
                    // same DataKind.
                    if (_AS60Project[GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq || _CursorPointInfo[0].EndDate != DateTime.MinValue)
                    {
                        dk = CommonConst.dictDataDispKind[CommonConst.VX55RTCmbIdx2DispKind(comboBoxTLCalc.SelectedIndex)];
                    }

                    // Hidden channels are skipped entirely, not added as placeholders. The series
                    // can therefore hold fewer than one point per entry, and its point indices
                    // need not match the entry order.
                    if (IsValidCh(GraphIndex, ch, _DispChDiff))
                    {
                        // The value comes from the difference data, not from either cursor point.
                        LvLvaSeries.Add(kvp.Value, _OctaveDataDelta.Items.GetCalcItems(dk, kvp.Key), c);
                    }
                }

                for (int i = 0; i < LvLvaSeries.Count; i++)
                {
                    // Every added point gets a size value of 1.
                    LvLvaSeries.SizeValues[i] = 1;
                }

                // カーソルラインのグラフ設定
                if (tChartDiffLvLva.Tools.Count > 0)
                {
                    // The first tool is cast to a CursorTool and bound to Series[0]. Because the
                    // series were cleared at the start, Series[0] is the bar series built above.
                    // SetGraphCursor then applies the cursor settings.
                    Steema.TeeChart.Tools.CursorTool ct = (Steema.TeeChart.Tools.CursorTool)tChartDiffLvLva.Tools[0];
                    ct.Series = tChartDiffLvLva.Series[0];
                    SetGraphCursor();
                }
            }
            catch { /* 何もしない */ }
        }
    }
}
