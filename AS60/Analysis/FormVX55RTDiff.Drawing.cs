/*
 * Fills the form's comparison views for the points in _CursorPointInfo. One pair of charts
 * overlays each point's 1/3-octave band values and Lv/Lva values; a list and a bar chart show the
 * difference data in _OctaveDataDelta. DrawOverWriteGraph calls DrawOverWriteBandGraph, which
 * builds one line series per point and axis through AddLineSeries. DrawDiffList fills its rows
 * through the three list helpers, and DrawDiffGraph builds the difference bars. Every path filters
 * axes with IsValidCh, which needs the project to report a channel as valid and a display mask
 * (_DispCh for the overlay, _DispChDiff for the difference) to include it. Lv is shown unless the
 * project was measured in Leq mode or a cursor point has an end date, in which case comboBoxTLCalc
 * picks the kind.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Drameza.ELVERIX.AS60.DataProcess;
using System.Globalization;
using Steema.TeeChart;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class FormVX55RTDiff : System.Windows.Forms.Form
    {
        /// <summary>
        /// ListViewへのデータの反映
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="ConvItem"></param>
        /// <param name="GraphIndex"></param>
        /// <param name="ch"></param>
        /// <param name="dak"></param>
        private void AddCalcListView(ListView listView, AS60ConversionItem ConvItem, int GraphIndex, VibrationChannel ch, DataAdditionKind dak, VibrationChannel dispCh)
        {
            // Adds at most one row: the first item from VX55RTOctaveData, built from the project's
            // information data and _SelectKind, whose Addition equals dak. The channel check does
            // not depend on the item, so when the axis is invalid or hidden by dispCh no row is
            // added at all.
            ListViewItem list;

            foreach (AS60ConversionItems csi in ConvItem.VX55RTOctaveData(_AS60Project[GraphIndex].Data.InformationData, _SelectKind))
            {
                // IsValidCh gives the same answer for every item of the loop; only the Addition
                // test decides which item becomes the row.
                if (IsValidCh(GraphIndex, ch, dispCh) && (csi.Addition == dak))
                {
                    // The label is always formatted as Lv for the item's octave, whatever kind the
                    // item carries; the formatted value goes in the second column.
                    list = listView.Items.Add(StringAdapter.VibrationToStr(DataKind.Lv, csi.Octave));
                    //編集を選択できるように
                    list.SubItems.Add(StringAdapter.MeasDataToString(csi.Value));

                    // Data rows keep the octave in Tag, which sets them apart from the header rows
                    // that DrawDiffList tags with DataAdditionKind.NoData.
                    list.Tag = csi.Octave;
                    // Stopping at the first match means each call adds one row per kind; later
                    // items with the same Addition are not shown.
                    break;
                }
            }
        }
        //ADD_S 2018.08.25
        private bool IsValidCh(int GraphIndex, VibrationChannel Ch, VibrationChannel DispCh)
        {
            // True only when the project at GraphIndex reports Ch as valid and every bit of Ch is
            // also set in DispCh. Example, if the channels are distinct bit flags: with DispCh = X
            // | Y, Ch = Y passes the mask test and Ch = Z fails it, whatever the project reports.
            bool ret = false;

            if ((_AS60Project[GraphIndex].Data.InformationData.IsVM55ChannelValid(Ch))
                && ((DispCh & Ch) == (Ch)))
            {
                ret = true;
            }
            return ret;
        }
        //ADD_E 2018.08.25
        /// <summary>
        /// Fコウチのカーソル位置の値を表にセット
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="ConvItem"></param>
        /// <param name="GraphIndex"></param>
        /// <param name="ch"></param>
        /// <param name="dak"></param>
        protected void AddCursorListView(ListView listView, AS60ConversionItem ConvItem, int GraphIndex, VibrationChannel ch, DataAdditionKind dak, VibrationChannel dispCh)
        {
            // Unlike AddCalcListView, reads ConvItem.CalcItems directly and adds a row for every
            // item whose Addition equals dak and whose Index is Lv, so several matching items give
            // several rows. Nothing is added when the axis is invalid or hidden by dispCh.
            if (IsValidCh(GraphIndex, ch, dispCh))
            {
                ListViewItem list;

                foreach (AS60ConversionItems csi in ConvItem.CalcItems)
                {
                    if (((csi.Addition == dak) && (csi.Index == DataKind.Lv)))
                    {
                        // csi.Index is always Lv here because of the filter above, so the label
                        // has the same form as in AddCalcListView.
                        list = listView.Items.Add(StringAdapter.VibrationToStr(csi.Index, csi.Octave));
                        list.SubItems.Add(StringAdapter.MeasDataToString(csi.Value));

                        ///ADD_S 2018.08.25
                        list.Tag = csi.Octave;
                        ///ADD_E 2018.08.25
                    }
                }
            }
        }
        //VXの振すだけ使うListView用
        protected void AddCursorListViewLeq(ListView listView, AS60ConversionItem ConvItem, int GraphIndex, VibrationChannel ch, DataAdditionKind dak, VibrationChannel dispCh)//ADD 2018.08.25
        {
            // Same selection as AddCalcListView, used by DrawDiffList for Leq projects: the
            // channel is checked once before the loop, then the first VX55RTOctaveData item whose
            // Addition equals dak becomes the only row.
            if (IsValidCh(GraphIndex, ch, dispCh))
            {
                ListViewItem list;

                foreach (AS60ConversionItems csi in ConvItem.VX55RTOctaveData(_AS60Project[GraphIndex].Data.InformationData, _SelectKind))
                {
                    if ((csi.Addition == dak))
                    {
                        list = listView.Items.Add(StringAdapter.VibrationToStr(DataKind.Lv, csi.Octave));
                        //編集を選択できるように
                        list.SubItems.Add(StringAdapter.MeasDataToString(csi.Value));

                        list.Tag = csi.Octave;
                        // Break after the first match; later items of the same kind are left out.
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 1/3オクターブバンド分析データの描画
        /// </summary>
        //ADD_S 2018/05/22
        private void DrawOverWriteGraph()
        {
            // While _Initalizing is set nothing is redrawn, and both overlay charts keep their
            // previous content.
            if (_Initalizing)
            {
                return;
            }
            //ADD_E 2018/05/22
            DrawOverWriteBandGraph();//ADD 2018/05/22

            //軸、スケールの自動設定ON/OFF
            tChartOverWriteLvLva.Chart.Series.Clear();
            // Tools are cleared here as well as series, so this chart holds no cursor tool after a
            // redraw; the difference chart keeps its tools.
            tChartOverWriteLvLva.Chart.Tools.Clear();
            // With automatic scaling off on all four axes, the ranges set by SetOctaveGraphScale
            // and the fixed bottom range below are used instead of ranges fitted to the data.
            tChartOverWriteLvLva.Chart.Axes.Left.Automatic = false;
            tChartOverWriteLvLva.Chart.Axes.Bottom.Automatic = false;
            tChartOverWriteLvLva.Chart.Axes.Right.Automatic = false;
            tChartOverWriteLvLva.Chart.Axes.Top.Automatic = false;
            // The vertical scale is taken from the first cursor point's graph, so all points share
            // one axis.
            SetOctaveGraphScale(tChartOverWriteLvLva, _OverWriteScale, _CursorPointInfo[0].GraphIndex);
            //X軸サイズ変更
            tChartOverWriteLvLva.Chart.Axes.Bottom.Minimum = -1;
            // The bottom axis runs from -1 to 7 around the x positions given by LvLvaListIndex,
            // and the only labels are Lva at x = 1 and Lv at x = 5.
            tChartOverWriteLvLva.Chart.Axes.Bottom.Maximum = 7;
            // Clearing the custom label items first keeps them from piling up over repeated
            // redraws.
            tChartOverWriteLvLva.Axes.Bottom.Labels.Items.Clear();
            Steema.TeeChart.AxisLabelItem item = tChartOverWriteLvLva.Axes.Bottom.Labels.Items.Add(1, "Lva");
            item.Font.Name = "Courier New";
            item.Font.Size = 8;
            item.Font.SizeFloat = 8f;
            item = tChartOverWriteLvLva.Axes.Bottom.Labels.Items.Add(5, "Lv");
            item.Font.Name = "Courier New";
            item.Font.Size = 8;
            item.Font.SizeFloat = 8f;

            // One bar series per cursor point; index 0 is drawn in the A colours and every other
            // index in the B colours.
            for (int i = 0; i < _CursorPointInfo.Length; i++)
            {
                int GraphIndex = _CursorPointInfo[i].GraphIndex;

                System.Drawing.Color c = ColorInfo.Instance().OverWriteColor[i];


                // Passing the chart to the constructor attaches the new series to it.
                Steema.TeeChart.Styles.Bar BarSeries = new Steema.TeeChart.Styles.Bar(tChartOverWriteLvLva.Chart); ;

                //nullになったときでもエラーを出さない
                BarSeries.DefaultNullValue = float.MinValue;

                //棒の太さの清州
                BarSeries.BarWidthPercent = 50;

                //グラフの値表示
                BarSeries.Marks.Visible = false;

                //1点目と2点目の左右をずらす
                BarSeries.Origin = double.MinValue;
                //AccumulateでStackと同じねだん
                BarSeries.MultiBar = Steema.TeeChart.Styles.MultiBars.None;
                // The first point's bars stay at their x positions and every later point's bars
                // are shifted by 40 percent, so A and B stand side by side; with more than two
                // points all later series share that shift.
                BarSeries.OffsetPercent = i == 0 ? 0 : 40;

                //カーソルに挟まれた領域の場合
                DataKind dk2 = DataKind.Lv;

                // Lv is used unless this point's project was measured in Leq mode or this point
                // has an end date; then the comboBoxTLCalc selection is mapped through
                // VX55RTCmbIdx2DispKind and dictDataDispKind.
                if (_AS60Project[GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq || _CursorPointInfo[i].EndDate != DateTime.MinValue)
                {
                    dk2 = CommonConst.dictDataDispKind[CommonConst.VX55RTCmbIdx2DispKind(this.comboBoxTLCalc.SelectedIndex)];
                }

                //MODEL160 Lvaのとき
                Color cx = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
                // ch and cx live outside the loop, so a key that matches none of the six cases
                // reuses the previous channel and colour.
                VibrationChannel ch = VibrationChannel.Non;
                // Each entry maps a data kind to its x position; the switch maps the kind to its
                // axis and to that axis's A or B colour, and Lv and Lva kinds of one axis share a
                // colour.
                foreach (KeyValuePair<DataAdditionKind, int> kvp in AnalysisConstVX55RT.LvLvaListIndex)
                {
                    switch (kvp.Key)
                    {
                        case DataAdditionKind.Lvx:
                            if (i == 0)
                                cx = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_X;
                            else
                                cx = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_X;
                            ch = VibrationChannel.X;
                            break;
                        case DataAdditionKind.Lvy:
                            if (i == 0)
                                cx = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_Y;
                            else
                                cx = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_Y;
                            ch = VibrationChannel.Y;
                            break;
                        case DataAdditionKind.Lvz:
                            if (i == 0)
                                cx = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_Z;
                            else
                                cx = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_Z;
                            ch = VibrationChannel.Z;
                            break;
                        case DataAdditionKind.Lvax:
                            if (i == 0)
                                cx = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_X;
                            else
                                cx = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_X;
                            ch = VibrationChannel.X;
                            break;
                        case DataAdditionKind.Lvay:
                            if (i == 0)
                                cx = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_Y;
                            else
                                cx = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_Y;
                            ch = VibrationChannel.Y;
                            break;
                        case DataAdditionKind.Lvaz:
                            if (i == 0)
                                cx = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_Z;
                            else
                                cx = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_Z;
                            ch = VibrationChannel.Z;
                            break;
                    }
                    // Bars for invalid or hidden axes are still added with Double.MinValue, so
                    // every point has the same x positions; with Origin at double.MinValue as
                    // well, those bars have no height.
                    if (IsValidCh(GraphIndex, ch, _DispCh))
                    {
                        // The value is read from this cursor point's own data for the kind chosen
                        // above.
                        BarSeries.Add(kvp.Value
                            , _CursorPointInfo[i].PointData.GetCalcItems(dk2, kvp.Key)
                            , cx);
                    }
                    else
                    {
                        BarSeries.Add(kvp.Value
                            , Double.MinValue
                            , cx);
                    }
                }
            }
        }

        /// <summary>
        /// 1/3オクターブ値のバンド分析のグラフを描く
        /// </summary>
        private void DrawOverWriteBandGraph()
        {
            //軸、スケールの自動設定ON/OFF
            tChartOverWriteBand.Chart.Series.Clear();
            // As in DrawOverWriteGraph, all four axes are set manually and scaled from the first
            // cursor point's graph.
            tChartOverWriteBand.Chart.Axes.Left.Automatic = false;
            tChartOverWriteBand.Chart.Axes.Bottom.Automatic = false;
            tChartOverWriteBand.Chart.Axes.Right.Automatic = false;
            tChartOverWriteBand.Chart.Axes.Top.Automatic = false;

            SetOctaveGraphScale(tChartOverWriteBand, _OverWriteScale, _CursorPointInfo[0].GraphIndex);

            tChartOverWriteBand.Chart.Axes.Bottom.Minimum = 0;
            // One x index per band: by default the length of the 80 Hz X band list, or the full X
            // list when the configured range is 160 Hz. Example: a list of 20 bands gives a bottom
            // axis from 0 to 19.
            int MaxCount = CommonConst.Oct3_VX55RTList80Hz_X.Length;
            if (AS60Config.Instance().AnalysisConfig.VX55RTBandRange == VX55RTBandRange.Range160Hz)
            {
                MaxCount = CommonConst.Oct3_VX55RTList_X.Length;
            }
            tChartOverWriteBand.Chart.Axes.Bottom.Maximum = MaxCount - 1;
            tChartOverWriteBand.Axes.Bottom.Labels.Items.Clear();
            Steema.TeeChart.AxisLabelItem item;

            // Band labels come from GetOctaveLabel keyed by x index, in the same fixed font as the
            // Lv/Lva chart.
            foreach (KeyValuePair<int, string> kvp in AnalysisConstVX55RT.GetOctaveLabel())
            {
                item = tChartOverWriteBand.Axes.Bottom.Labels.Items.Add(kvp.Key, kvp.Value);
                item.Font.Name = "Courier New";
                item.Font.Size = 8;
                item.Font.SizeFloat = 8f;
            }
            List<String> SeriesList = new List<string>();
            // Outer loop over cursor points, inner loop over the X, Y and Z axes, giving up to
            // three line series per point.
            for (int gidx = 0; gidx < _CursorPointInfo.Length; gidx++)
            {
                // The kind is decided from the first cursor point for every gidx, so all series
                // show the same kind even when only a later point has an end date.
                DataKind dk = DataKind.Lv;
                ///ADD_S 2018.08.25
                ///Leq　のときは、Lvのデータを使用するようにする
                if ((_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)//Leqのとき
                    || (_CursorPointInfo[0].EndDate != DateTime.MinValue))//Cursor指定されているとき
                {
                    dk = CommonConst.dictDataDispKind[CommonConst.VX55RTCmbIdx2DispKind(this.comboBoxTLCalc.SelectedIndex)];
                }
                ///ADD_E 2018.08.25

                //項目数変更
                for (int i = 0; i < 3; i++)
                {
                    // Repainting stays off while series are built and is turned back on after the
                    // sort at the end; an exception inside this loop is swallowed by the catch
                    // below, so that final step still runs.
                    tChartOverWriteBand.Chart.AutoRepaint = false;
                    try
                    {
                        Color c = Color.Blue;
                        String s = "";
                        VibrationChannel ch = VibrationChannel.Non;
                        // DataList starts as the X band list and is replaced per axis in the
                        // switch; it must hold at least MaxCount entries because AddLineSeries
                        // reads indices 0 to MaxCount - 1.
                        DataAdditionKind[] DataList = CommonConst.Oct3_VX55RTList_X;  
                        // i runs 0 to 2, so i % 3 equals i: 0 is X, 1 is Y, 2 is Z; the title ends
                        // in (A) for the first cursor point and (B) for any other.
                        switch (i % 3)
                        {
                            case 0:
                                if (gidx == 0)
                                {
                                    c = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_X;
                                    s = "X(A)";
                                }
                                else
                                {
                                    c = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_X;
                                    s = "X(B)";
                                }
                                DataList = CommonConst.Oct3_VX55RTList_X;
                                ch = VibrationChannel.X;
                                break;
                            case 1:
                                if (gidx == 0)
                                {
                                    c = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_Y;
                                    s = "Y(A)";
                                }
                                else
                                {
                                    c = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_Y;
                                    s = "Y(B)";
                                }
                                ch = VibrationChannel.Y;
                                DataList = CommonConst.Oct3_VX55RTList_Y;
                                break;
                            case 2:
                            default:
                                if (gidx == 0)
                                {
                                    c = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_Z;
                                    s = "Z(A)";
                                }
                                else
                                {
                                    c = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_Z;
                                    s = "Z(B)";
                                }
                                ch = VibrationChannel.Z;
                                DataList = CommonConst.Oct3_VX55RTList_Z;
                                break;
                        }

                        // No series is created for an axis that is invalid for this point's
                        // project or hidden by _DispCh, so a point may have fewer than three
                        // lines.
                        if (IsValidCh(_CursorPointInfo[gidx].GraphIndex, ch, _DispCh))
                        {
                            // Creating the Line with the chart appends it to the chart's series,
                            // which is why the lines below can fetch it as the last series.
                            Steema.TeeChart.Styles.Line LineSeries = new Steema.TeeChart.Styles.Line(tChartOverWriteBand.Chart);

                            //nullになったときでもエラーを出さない
                            LineSeries.DefaultNullValue = float.MinValue;
                            //太さの設定
                            LineSeries.LinePen.Width = 1;
                            //線の色変更
                            LineSeries.Color = c;

                            //系列名の変更
                            LineSeries.Title = s;

                            //最後に系列を追加
                            int SeriesIdx = tChartOverWriteBand.Series.Count - 1;
                            // The cast relies on the chart having been cleared at the start and
                            // only Line series being added here, so the last series is the one
                            // just created.
                            Steema.TeeChart.Styles.Line AddseriesLine = (Steema.TeeChart.Styles.Line)tChartOverWriteBand.Series[SeriesIdx];
                            AddseriesLine.Clear();
                            // Order None keeps points in insertion order while they are added; the
                            // loop after the outer loop switches each series to Ascending.
                            AddseriesLine.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.None;
                            AddseriesLine.Pointer.Visible = true;
                            // The channel's index selects the marker style, so X, Y and Z differ
                            // by marker shape as well as colour; octGraphStypes needs an entry for
                            // each index.
                            int idx = (int)Drameza.ELVERIX.AS60.DataProcess.AS60ConversionInformation.VibrationChannelToIndex(ch);
                            AddseriesLine.Pointer.Style = CommonConst.octGraphStypes[idx];

                            // Fills MaxCount points, one per band, from this cursor point's data.
                            AddLineSeries(tChartOverWriteBand, ch, _DispCh, DataList, AddseriesLine
                                , dk, _CursorPointInfo[gidx].GraphIndex, _CursorPointInfo[gidx].PointData, MaxCount);

                        }
                    }
                    catch
                    {

                    }
                }
            }

            // AddLineSeries adds x = 0, 1, 2 and so on in order, so this sort leaves the points
            // where they are and only flags each series as Ascending.
            for (int i = 0; i < tChartOverWriteBand.Series.Count; i++)
            {
                Steema.TeeChart.Styles.Series Lineseries = tChartOverWriteBand.Series[i];

                Lineseries.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
                Lineseries.XValues.Sort();
            }
            // Repainting resumes only after every series is complete and sorted.
            tChartOverWriteBand.Chart.AutoRepaint = true;


        }
        #region "LineSeries"
        //MODIFY_S 2018/05/16
        private void AddLineSeries(TChart chart, VibrationChannel ch, VibrationChannel dispCh, DataAdditionKind[] dakList, Steema.TeeChart.Styles.Series LineSeries, DataKind dk, int GraphIndex, AS60ConversionItem ConvItem, int maxCount)
        {
            // Adds one point per band index i from 0 to maxCount - 1, with y read from ConvItem
            // for kind dk and the i-th entry of dakList. If dakList is shorter than maxCount the
            // indexer throws, and the catch in DrawOverWriteBandGraph ends that axis. The channel
            // check repeats the caller's, so an invalid axis gets no points.
            if (IsValidCh(GraphIndex, ch, dispCh))
            {
                for (int i = 0; i < maxCount; i++)
                {
                    // Example: maxCount = 3 adds the points at x = 0, 1 and 2 with the values for
                    // dakList[0], dakList[1] and dakList[2].
                    LineSeries.Add(i, ConvItem.GetCalcItems(dk, dakList[i]));
                }
            }
        }
        //MODIFY_E 2018/05/16
        #endregion

        /// <summary>
        /// バンドデータの差分リストを描く
        /// </summary>
        /// 
        //ADD_S 2018/05/22
        private void DrawDiffList()
        {
            // While _Initalizing is set the list is left as it is.
            if (_Initalizing)
            {
                return;
            }
            //ADD_E 2018/05/22
            ListViewItem list;

            System.Globalization.NumberFormatInfo nfi = new System.Globalization.CultureInfo(CultureInfo.CurrentCulture.Name, false).NumberFormat;
            nfi.NumberDecimalSeparator = ".";

            // Validity of every row is judged against the first cursor point's project, while all
            // values come from _OctaveDataDelta.Items.
            int GraphIndex = _CursorPointInfo[0].GraphIndex;

            // Layout is suspended while the list is cleared and refilled; the finally block
            // resumes it even if a helper throws.
            listViewDiff.SuspendLayout();
            listViewDiff.Items.Clear();

            try
            {
                // An end date on the first cursor point selects the computed octave data through
                // AddCalcListView; the six calls list Lv, then Lva, for X, Y and Z, each checked
                // against _DispChDiff.
                if (_CursorPointInfo[0].EndDate != DateTime.MinValue)
                {
                    //バンド分析で選択したデータ表示（FFTで計算した値）
                    AddCalcListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvx, _DispChDiff);//MOD 2018.08.25
                    AddCalcListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvy, _DispChDiff);//MOD 2018.08.25
                    AddCalcListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvz, _DispChDiff);//MOD 2018.08.25
                    AddCalcListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvax, _DispChDiff);//MOD 2018.08.25
                    AddCalcListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvay, _DispChDiff);//MOD 2018.08.25
                    AddCalcListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz, _DispChDiff);//MOD 2018.08.25

                    //オクターブ
                    list = listViewDiff.Items.Add("1/3 oct.");
                    // Two header rows follow the Lv/Lva rows, "1/3 oct." with an empty value and
                    // the project's band frequency text, both tagged NoData instead of an octave.
                    list.SubItems.Add("");
                    list.Tag = DataAdditionKind.NoData;

                    //周波数レンジ
                    list = listViewDiff.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FreqBandTitle);
                    list.SubItems.Add(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency);
                    list.Tag = DataAdditionKind.NoData;

                    //バンドのLvを表示するか
                    Dictionary<DataAdditionKind, VibrationChannel> dict = AnalysisConstVX55RT.GetBandCh();

                    // GetBandCh pairs each band kind with its axis, so each band row appears only
                    // when that axis is valid and shown.
                    foreach (KeyValuePair<DataAdditionKind, VibrationChannel> kvp in dict)
                    {
                        AddCalcListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, kvp.Value, kvp.Key, _DispChDiff);//MOD 2018.08.25
                    }
                }
                else
                {
                    // Without an end date the rows depend on the measurement mode: Lp lists every
                    // matching Lv calc item through AddCursorListView, Leq takes the first octave
                    // data item through AddCursorListViewLeq, and any other mode adds no rows.
                    switch (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode)
                    {
                        // Rows for Lp come from the stored calc items of the difference data.
                        case StoreMeasurementMode.Lp:
                            //バンド分析で選択した時間のデータ
                            AddCursorListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvx, _DispChDiff);//MOD 2018.08.25
                            AddCursorListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvy, _DispChDiff);//MOD 2018.08.25
                            AddCursorListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvz, _DispChDiff);//MOD 2018.08.25
                            AddCursorListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvax, _DispChDiff);//MOD 2018.08.25
                            AddCursorListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvay, _DispChDiff);//MOD 2018.08.25
                            AddCursorListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz, _DispChDiff);//MOD 2018.08.25

                            // Same header rows as in the range case, then the band rows.
                            list = listViewDiff.Items.Add("1/3 oct.");
                            list.SubItems.Add("");
                            list.Tag = DataAdditionKind.NoData;

                            //周波数レンジ
                            list = listViewDiff.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FreqBandTitle);
                            list.SubItems.Add(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency);
                            list.Tag = DataAdditionKind.NoData;

                            //バンドのLvを表示するか
                            Dictionary<DataAdditionKind, VibrationChannel> dict = AnalysisConstVX55RT.GetBandCh();

                            foreach (KeyValuePair<DataAdditionKind, VibrationChannel> kvp in dict)
                            {
                                AddCursorListView(listViewDiff, _OctaveDataDelta.Items, GraphIndex, kvp.Value, kvp.Key, _DispChDiff);//MOD 2018.08.25
                            }
                            break;
                        // Rows for Leq come from VX55RTOctaveData, one per kind.
                        case StoreMeasurementMode.Leq:
                            //バンド分析で選択した時間のデータ
                            AddCursorListViewLeq(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvx, _DispChDiff);//MOD 2018.08.25
                            AddCursorListViewLeq(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvy, _DispChDiff);//MOD 2018.08.25
                            AddCursorListViewLeq(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvz, _DispChDiff);//MOD 2018.08.25
                            AddCursorListViewLeq(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvax, _DispChDiff);//MOD 2018.08.25
                            AddCursorListViewLeq(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvay, _DispChDiff);//MOD 2018.08.25
                            AddCursorListViewLeq(listViewDiff, _OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz, _DispChDiff);//MOD 2018.08.25

                            list = listViewDiff.Items.Add("1/3 oct.");
                            list.SubItems.Add("");
                            list.Tag = DataAdditionKind.NoData;

                            //周波数レンジ
                            list = listViewDiff.Items.Add(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FreqBandTitle);
                            list.SubItems.Add(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency);
                            list.Tag = DataAdditionKind.NoData;

                            //バンドのLvを表示するか
                            Dictionary<DataAdditionKind, VibrationChannel> dictLeq = AnalysisConstVX55RT.GetBandCh();

                            foreach (KeyValuePair<DataAdditionKind, VibrationChannel> kvp in dictLeq)
                            {
                                AddCursorListViewLeq(listViewDiff, _OctaveDataDelta.Items, GraphIndex, kvp.Value, kvp.Key, _DispChDiff);//MOD 2018.08.25
                            }
                            break;
                    }
                }
            }
            finally
            {
                // Layout resumes here whatever happened above; without a catch, an exception from
                // a helper still reaches the caller afterwards.
                listViewDiff.ResumeLayout();
            }

            // SelectCursorList runs only when at least one row was added.
            if (listViewDiff.Items.Count != 0)
            {
                //先データに合わせてカーソル位置を変更
                SelectCursorList();
            }
        }

        /// <summary>
        /// 分析データの差分のグラフの描画
        /// </summary>
        //ADD_S 2018/05/22
        private void DrawDiffGraph()
        {
            // While _Initalizing is set the difference charts are not redrawn.
            if (_Initalizing)
            {
                return;
            }
            //ADD_E 2018/05/22
            DrawDiffBandGraph();//ADD 2018/05/22

            //MOD_S 2018/05/22
            tChartDiffLvLva.Chart.Series.Clear();
            // Series are cleared but tools are kept, so a cursor tool on this chart survives
            // redraws and is reattached to the new series below.
            tChartDiffLvLva.Chart.Axes.Left.Automatic = false;
            tChartDiffLvLva.Chart.Axes.Bottom.Automatic = false;
            tChartDiffLvLva.Chart.Axes.Right.Automatic = false;
            tChartDiffLvLva.Chart.Axes.Top.Automatic = false;

            // The difference chart is scaled with SetOctaveGraphScaleDiff and _DiffScale rather
            // than the overlay scale, using the first cursor point's graph.
            SetOctaveGraphScaleDiff(tChartDiffLvLva, _DiffScale, _CursorPointInfo[0].GraphIndex);
            //X軸サイズ変更
            tChartDiffLvLva.Chart.Axes.Bottom.Minimum = -1;
            // Same bottom axis as the overlay chart, with Lva at x = 1 and Lv at x = 5.
            tChartDiffLvLva.Chart.Axes.Bottom.Maximum = 7;
            tChartDiffLvLva.Axes.Bottom.Labels.Items.Clear();
            Steema.TeeChart.AxisLabelItem item = tChartDiffLvLva.Axes.Bottom.Labels.Items.Add(1, "Lva");
            item.Font.Name = "Courier New";
            item.Font.Size = 8;
            item.Font.SizeFloat = 8f;
            item = tChartDiffLvLva.Axes.Bottom.Labels.Items.Add(5, "Lv");
            item.Font.Name = "Courier New";
            item.Font.Size = 8;
            item.Font.SizeFloat = 8f;
            //MOD_E 2018/05/22

            try
            {

                // One BarSize series holds every difference bar; it is the series that Series[0]
                // refers to when the cursor is attached below.
                Steema.TeeChart.BarSize BarSeries = new Steema.TeeChart.BarSize(tChartDiffLvLva.Chart);

                //nullになったときでもエラーを出さない
                BarSeries.DefaultNullValue = float.MinValue;


                //棒の太さの清州
                BarSeries.BarWidthPercent = 80;

                //グラフの値表示
                BarSeries.Marks.Visible = false;

                //1点目と2点目の左右をずらす
                BarSeries.Origin = double.MinValue;
                //AccumulateでStackと同じねだん
                BarSeries.MultiBar = Steema.TeeChart.Styles.MultiBars.None;

                //MODEL160 Lvaのとき
                int GraphIndex = _CursorPointInfo[0].GraphIndex;
                // Colours here separate Lv from Lva and the three axes, not A from B, since one
                // series holds the difference.
                Color c = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
                // ch and c keep their last values if a key matches none of the six cases.
                VibrationChannel ch = VibrationChannel.Non;
                //カーソルに挟まれた領域の場合
                foreach (KeyValuePair<DataAdditionKind, int> kvp in AnalysisConstVX55RT.LvLvaListIndex)
                {
                    switch (kvp.Key)
                    {
                        case DataAdditionKind.Lvx:
                            c = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
                            ch = VibrationChannel.X;
                            break;
                        case DataAdditionKind.Lvy:
                            c = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvY;
                            ch = VibrationChannel.Y;
                            break;
                        case DataAdditionKind.Lvz:
                            c = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvZ;
                            ch = VibrationChannel.Z;
                            break;
                        case DataAdditionKind.Lvax:
                            c = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaX;
                            ch = VibrationChannel.X;
                            break;
                        case DataAdditionKind.Lvay:
                            c = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaY;
                            ch = VibrationChannel.Y;
                            break;
                        case DataAdditionKind.Lvaz:
                            c = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaZ;
                            ch = VibrationChannel.Z;
                            break;
                    }
                    // The kind is recomputed for each bar but depends only on the first cursor
                    // point and comboBoxTLCalc, so every bar uses the same kind.
                    DataKind dk = DataKind.Lv;
                    if (_AS60Project[GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq || _CursorPointInfo[0].EndDate != DateTime.MinValue)
                    {
                        dk = CommonConst.dictDataDispKind[CommonConst.VX55RTCmbIdx2DispKind(this.comboBoxTLCalc.SelectedIndex)];
                    }
                    // Unlike the overlay chart, an invalid or hidden axis gets no bar at all, so
                    // the series may hold fewer than six points and a point's index need not match
                    // its x position.
                    if (IsValidCh(GraphIndex, ch, _DispChDiff))
                    {
                        BarSeries.Add(kvp.Value
                            , _OctaveDataDelta.Items.GetCalcItems(dk, kvp.Key)
                            , c);
                    }
                }

                // Every bar gets a size value of 1 by point index, so this must run after all bars
                // are added.
                for (int i = 0; i < BarSeries.Count; i++)
                {
                    BarSeries.SizeValues[i] = 1;
                }

                //カーソルのある位置に表示する
                if (tChartDiffLvLva.Tools.Count > 0)
                {
                    //設定反映の設定
                    Steema.TeeChart.Tools.CursorTool cursor = (Steema.TeeChart.Tools.CursorTool)tChartDiffLvLva.Tools[0];
                    // The cast treats the first tool as a CursorTool; any other tool type would
                    // throw and the catch below would end the redraw without a message. The cursor
                    // is bound to the difference series before SetGraphCursor is called.
                    cursor.Series = tChartDiffLvLva.Series[0];

                    SetGraphCursor();
                }
            }
            catch
            {
            }
        }
    }
}
