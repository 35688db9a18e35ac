/*
 * Redraws the octave calculation chart tChartCalc from the statistics in
 * _AnalysisiStatisticsData[0] and the settings of _AS60Project[_GraphIndex]. DrawCalcInfo fixes
 * the axis scales and bottom labels for the chosen OctaveRange. If _CalcAlready is false it adds
 * only an empty placeholder bar. Otherwise it calls SetCalcList, which sorts the calculated items
 * into _SortItemListCalc and hands them to DrawCalcList. It then adds one bar series per shown RT
 * band, appends the overall values to the first series, binds the cursor and starts timerCalc.
 * Exceptions inside both try blocks are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;
using Drameza.ELVERIX.AS60.DataProcess;
using System.Globalization;
using System.Runtime.Remoting;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class GraphNX43RT : GraphBase
    {
        #region オクターブ計算メソッド
        /// <summary>オクターブ計算情報を表示する</summary>
        private void DrawCalcInfo()
        {
            // Clearing first removes the previous call's bars. The code further down depends on
            // Series[0] being the first series that this call creates.
            tChartCalc.Chart.Series.Clear();

            // グラフのスケール設定
            tChartCalc.Chart.Axes.Left.Automatic = false;
            // Automatic scaling is turned off on all four axes so the fixed minimum and maximum
            // set below stay in place and are not recomputed from the data.
            tChartCalc.Chart.Axes.Bottom.Automatic = false;
            tChartCalc.Chart.Axes.Right.Automatic = false;
            tChartCalc.Chart.Axes.Top.Automatic = false;

            // 左軸のスケールを設定
            this.SetOctaveGraphScale(tChartCalc, this._CalcScale);

            //右軸
            tChartCalc.Chart.Axes.Right.Minimum = 0;
            // The right axis is pinned to 0–100 whatever the plotted values are.
            tChartCalc.Chart.Axes.Right.Maximum = 100;

            // 項目数により左下軸を決める。
            switch (_AS60Project[_GraphIndex].Analysis.OctaveRange)
            {
                // Each range gets its own bottom axis span. The minimum of -1 leaves room to the
                // left of x = 0, where the Main overall bar sits. The maximum is the last x slot
                // for that range: 36, 39 or 51.
                case DisplayOctaveRange.Low:
                    tChartCalc.Chart.Axes.Bottom.Minimum = -1;
                    tChartCalc.Chart.Axes.Bottom.Maximum = 36;
                    break;
                case DisplayOctaveRange.Mid:
                    tChartCalc.Chart.Axes.Bottom.Minimum = -1;
                    tChartCalc.Chart.Axes.Bottom.Maximum = 39;
                    break;
                case DisplayOctaveRange.All:
                    tChartCalc.Chart.Axes.Bottom.Minimum = -1;
                    tChartCalc.Chart.Axes.Bottom.Maximum = 51;
                    break;
            }

            // 左下軸のラベルを設定
            Dictionary<int, string> octaveLabel = null;
            // オクターブ１バンド
            DataAdditionKind[] dataKindListOct1 = null;
            Dictionary<DataAdditionKind, int> dataIndexListOct1 = null;

            // オクターブ３バンド
            DataAdditionKind[] dataKindListOct3 = null;
            Dictionary<DataAdditionKind, int> dataIndexListOct3 = null;

            // This selects the label dictionary and both the one-octave and third-octave kind
            // lists with their kind-to-x dictionaries. Which pair is drawn is decided later by
            // AnalysisOctaveMode.
            switch (_AS60Project[_GraphIndex].Analysis.OctaveRange)
            {
                case DisplayOctaveRange.Low:
                    octaveLabel = AnalysisConstRT.OctaveLabelLow;

                    dataKindListOct1 = AnalysisConstRT.Octave1_LowList;
                    dataKindListOct3 = AnalysisConstRT.Octave3_LowList;
                    dataIndexListOct1 = AnalysisConstRT.Octave1_LowListIndex;
                    dataIndexListOct3 = AnalysisConstRT.Octave3_LowListIndex;
                    break;
                case DisplayOctaveRange.Mid:
                    octaveLabel = AnalysisConstRT.OctaveLabelMid;
                    dataKindListOct1 = AnalysisConstRT.Octave1_MidList;
                    dataKindListOct3 = AnalysisConstRT.Octave3_MidList;
                    dataIndexListOct1 = AnalysisConstRT.Octave1_MidListIndex;
                    dataIndexListOct3 = AnalysisConstRT.Octave3_MidListIndex;
                    break;
                case DisplayOctaveRange.All:
                    octaveLabel = AnalysisConstRT.OctaveLabelAll;
                    dataKindListOct1 = AnalysisConstRT.Octave1_AllList;
                    dataKindListOct3 = AnalysisConstRT.Octave3_AllList;
                    dataIndexListOct1 = AnalysisConstRT.Octave1_AllListIndex;
                    dataIndexListOct3 = AnalysisConstRT.Octave3_AllListIndex;
                    break;
            }

            AxisLabelItem labelItem;

            tChartCalc.Axes.Bottom.Labels.Items.Clear();
            // Each key is an x position on the bottom axis and each value is its label text. Every
            // label gets the same fixed-width font.
            foreach (KeyValuePair<int, string> keyValuePair in octaveLabel)
            {
                labelItem = tChartCalc.Axes.Bottom.Labels.Items.Add(keyValuePair.Key, keyValuePair.Value);

                labelItem.Font.Name = "Courier New";
                labelItem.Font.Size = 8;
                labelItem.Font.SizeFloat = 8;
            }

            // 値がなければ、グラフ追加だけで、定型結果表示は行わない。
            // (グラフ表示の初期化時に、ここを通ることになるため
            if (!_CalcAlready)
            {
                // No calculation has run yet. A single point at x 0 whose value equals the origin
                // (Double.MinValue) creates a series without drawing a visible bar. The return
                // then skips the labels and values that follow.
                BarSize bar = new BarSize(tChartCalc.Chart);
                // Setting the null value and the origin to the type minimums makes each bar rise
                // from far below the axis bottom, so its top shows the value whatever scale
                // SetOctaveGraphScale chose.
                bar.DefaultNullValue = Single.MinValue;
                bar.BarWidthPercent = 80;
                bar.Marks.Visible = false;
                bar.Origin = Double.MinValue;
                // With MultiBars.None, bars of different series are neither stacked nor placed
                // side by side.
                bar.MultiBar = MultiBars.None;
                bar.Add(0, Double.MinValue);

                return;
            }

            // Overall labels go at x 0, 1.2, 2.4, 3.6 and 4.8, the same positions used for the
            // overall bars appended later. Main is always labelled; the other labels use the same
            // validity checks as their bars, so labels and bars stay matched.
            labelItem = tChartCalc.Axes.Bottom.Labels.Items.Add(0, FreqWeightShortName(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreqMain));
            labelItem.Font.Name = "Courier New";
            labelItem.Font.Size = 8;
            labelItem.Font.SizeFloat = 8;

            if (_AnalysisiStatisticsData[0].IsValid(DataAdditionKind.Sub1))
            {
                labelItem = tChartCalc.Axes.Bottom.Labels.Items.Add(1.2, FreqWeightShortName(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub1));
                labelItem.Font.Name = "Courier New";
                labelItem.Font.Size = 8;
                labelItem.Font.SizeFloat = 8;
            }
            if (_AnalysisiStatisticsData[0].IsValid(DataAdditionKind.Sub2))
            {
                labelItem = tChartCalc.Axes.Bottom.Labels.Items.Add(2.4, FreqWeightShortName(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub2));
                labelItem.Font.Name = "Courier New";
                labelItem.Font.Size = 8;
                labelItem.Font.SizeFloat = 8;
            }
            if (_AnalysisiStatisticsData[0].IsValid(DataAdditionKind.Sub3))
            {
                labelItem = tChartCalc.Axes.Bottom.Labels.Items.Add(3.6, FreqWeightShortName(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub3));
                labelItem.Font.Name = "Courier New";
                labelItem.Font.Size = 8;
                labelItem.Font.SizeFloat = 8;
            }
            // P needs both a valid POA entry and Dis_Partial_Over_All equal to exactly "On"; the
            // string compare is case-sensitive.
            if (_AnalysisiStatisticsData[0].IsValid(DataAdditionKind.POA) && "On" == _AS60Project[_GraphIndex].Data.InformationData.Dis_Partial_Over_All)
            {
                labelItem = tChartCalc.Axes.Bottom.Labels.Items.Add(4.8, "P");
                labelItem.Font.Name = "Courier New";
                labelItem.Font.Size = 8;
                labelItem.Font.SizeFloat = 8;
            }

            // オクターブ計算値の表示対象や色を指定
            if (_AS60Project[_GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT1_RT2)
            {
                // When both bands are shown, each caption is coloured with the first entry of its
                // band's colour array.
                this.labelCalcRT1.Text = "RT1";
                this.labelCalcRT2.Text = "RT2";
                labelCalcRT1.ForeColor = ColorInfo.Instance().Color_Main_RT1[0];
                labelCalcRT2.ForeColor = ColorInfo.Instance().Color_Main_RT2[0];
                this.labelCalcRT1.Visible = true;
                this.labelCalcRT2.Visible = true;
            }
            else if (_AS60Project[_GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT1)
            {
                // For RT1 or RT2 alone, only the shown caption's text and colour are set. The
                // other caption is hidden but keeps its old settings. If the kind matches none of
                // the three cases, both captions are left untouched.
                this.labelCalcRT1.Text = "RT1";
                labelCalcRT1.ForeColor = ColorInfo.Instance().Color_Main_RT1[0];
                this.labelCalcRT1.Visible = true;
                this.labelCalcRT2.Visible = false;
            }
            else if (_AS60Project[_GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT2)
            {
                this.labelCalcRT2.Text = "RT2";
                labelCalcRT2.ForeColor = ColorInfo.Instance().Color_Main_RT2[0];
                this.labelCalcRT1.Visible = false;
                this.labelCalcRT2.Visible = true;
            }

            // 計算値下段へのメッセージ
            SetCalcList();
            // The call above has already refreshed the list shown below the chart. From here on,
            // any exception returns quietly, leaving the chart with whatever series were added
            // before it.
            try
            {
                NumberFormatInfo nf;

                CultureInfo c = new CultureInfo(CultureInfo.CurrentCulture.Name, false); //カルチャ情報（文化情報）を複製
                nf = c.NumberFormat; //NumberFormat （数値を文字列にする時の書式）情報を取得
                nf.NumberDecimalSeparator = "."; //小数点記号の変更

                // 色を準備
                Color[] color1 = ColorInfo.Instance().Color_Main_RT1;
                // Both colour arrays are indexed by a band's position in its kind list, so each
                // array must be at least as long as that list.
                Color[] color2 = ColorInfo.Instance().Color_Main_RT2;

                // 表示対象オクターブバンドを確認
                if (_AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct1) // オクターブ１バンド
                {
                    #region 単位面積当たりのパワーレベルの初期化
                    // 単位面積当たりのパワーレベル
                    if (_AS60Project[_GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT1_RT2
                        || _AS60Project[_GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT1)
                    {
                        // When RT1 is shown, this series becomes Series[0], which later also
                        // receives the overall bars.
                        BarSize bar = new BarSize(tChartCalc.Chart);
                        bar.DefaultNullValue = Single.MinValue;
                        bar.BarWidthPercent = 80;
                        bar.Marks.Visible = false;
                        bar.Origin = Double.MinValue;
                        bar.MultiBar = MultiBars.None;
                        Color color = ColorInfo.Instance().OctRT1Color;
                        for (int idx = 0; idx < dataKindListOct1.Length; idx++)
                        {
                            // 数値を状態変数に変更しつ
                            var dataKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, Common.ChgNormDataAdditionKind(dataKindListOct1[idx], "RT1"));
                            // The x value comes from the kind-to-x dictionary. The y value comes
                            // from GetCalcItems, using the statistic selected by
                            // GetDataKindIndexLeq from OctaveCalculationKind and the band kind
                            // converted with the "RT1" tag.
                            bar.Add(dataIndexListOct1[dataKindListOct1[idx]]
                                , _AnalysisiStatisticsData[0].GetCalcItems(dataKind, Common.ChgNormDataAdditionKind(dataKindListOct1[idx], "RT1"))
                                , color1[idx]);
                        }


                        // サイズの変更
                        for (int idx = 0; idx < bar.Count; idx++)
                        {
                            // One-octave bands get a per-point size of 3. Third-octave bands get 1
                            // because they are packed more densely.
                            bar.SizeValues[idx] = 3;
                        }
                    }

                    if (_AS60Project[_GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT1_RT2
                        || _AS60Project[_GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT2)
                    {
                        // When both bands are shown, this RT2 series is Series[1], so the overall
                        // bars are appended to the RT1 series rather than this one.
                        BarSize bar = new BarSize(tChartCalc.Chart);
                        bar.DefaultNullValue = Single.MinValue;
                        bar.BarWidthPercent = 80;
                        bar.Marks.Visible = false;
                        bar.Origin = Double.MinValue;
                        bar.MultiBar = MultiBars.None;
                        Color color = ColorInfo.Instance().OctRT2Color;
                        for (int idx = 0; idx < dataKindListOct1.Length; idx++)
                        {
                            // 数値を状態変数に変更しつ
                            var dataKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, Common.ChgNormDataAdditionKind(dataKindListOct1[idx], "RT2"));
                            // This uses the same lookup as the RT1 loop, but the kind is converted
                            // with the "RT2" tag and coloured from color2.
                            bar.Add(dataIndexListOct1[dataKindListOct1[idx]],
                                    _AnalysisiStatisticsData[0].GetCalcItems(dataKind, Common.ChgNormDataAdditionKind(dataKindListOct1[idx], "RT2")),
                                    color2[idx]);
                        }


                        // サイズの変更
                        for (int idx = 0; idx < bar.Count; idx++)
                        {
                            bar.SizeValues[idx] = 3;
                        }
                    }
                    #endregion
                }
                else if (_AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct3) // オクターブ３バンド
                {
                    #region 単位面積当たりのパワーレベルの初期化
                    // 単位面積当たりのパワーレベル
                    if (_AS60Project[_GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT1_RT2
                        || _AS60Project[_GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT1)
                    {
                        // Third-octave mode repeats the one-octave structure with the Oct3 kind
                        // list and x dictionary.
                        BarSize bar = new BarSize(tChartCalc.Chart);
                        bar.DefaultNullValue = Single.MinValue;
                        bar.BarWidthPercent = 80;
                        bar.Marks.Visible = false;
                        bar.Origin = Double.MinValue;
                        bar.MultiBar = MultiBars.None;
                        Color color = ColorInfo.Instance().OctRT1Color;
                        for (int idx = 0; idx < dataKindListOct3.Length; idx++)
                        {
                            // 数値を状態変数に変更しつ
                            var dataKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, Common.ChgNormDataAdditionKind(dataKindListOct3[idx], "RT1"));
                            bar.Add(dataIndexListOct3[dataKindListOct3[idx]],
                                    _AnalysisiStatisticsData[0].GetCalcItems(dataKind, Common.ChgNormDataAdditionKind(dataKindListOct3[idx], "RT1")),
                                    color1[idx]);
                        }


                        // サイズの変更
                        for (int idx = 0; idx < bar.Count; idx++)
                        {
                            // Third-octave band points get size 1.
                            bar.SizeValues[idx] = 1;
                        }
                    }


                    if (_AS60Project[_GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT1_RT2
                        || _AS60Project[_GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT2)
                    {
                        BarSize bar = new BarSize(tChartCalc.Chart);
                        bar.DefaultNullValue = Single.MinValue;
                        bar.BarWidthPercent = 80;
                        bar.Marks.Visible = false;
                        bar.Origin = Double.MinValue;
                        bar.MultiBar = MultiBars.None;
                        Color color = ColorInfo.Instance().OctRT2Color;
                        for (int idx = 0; idx < dataKindListOct3.Length; idx++)
                        {
                            // 数値を状態変数に変更しつ
                            var dataKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, Common.ChgNormDataAdditionKind(dataKindListOct3[idx], "RT2"));
                            bar.Add(dataIndexListOct3[dataKindListOct3[idx]],
                                    _AnalysisiStatisticsData[0].GetCalcItems(dataKind, Common.ChgNormDataAdditionKind(dataKindListOct3[idx], "RT2")),
                                    color2[idx]);
                        }


                        // サイズの変更
                        for (int idx = 0; idx < bar.Count; idx++)
                        {
                            bar.SizeValues[idx] = 1;
                        }
                    }
                    #endregion
                }
                else if (_AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.OctB) // オクターブBバンド
                {
                    #region 単位面積当たりのパワーレベルの初期化
                    // 単位面積当たりのパワーレベル
                    if (_AS60Project[_GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT1_RT2
                        || _AS60Project[_GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT1)
                    {
                        // In OctB mode, RT1 is drawn from the one-octave kind list with size 3,
                        // while the RT2 block below uses the third-octave list with size 1.
                        BarSize bar = new BarSize(tChartCalc.Chart);
                        bar.DefaultNullValue = Single.MinValue;
                        bar.BarWidthPercent = 80;
                        bar.Marks.Visible = false;
                        bar.Origin = Double.MinValue;
                        bar.MultiBar = MultiBars.None;
                        Color color = ColorInfo.Instance().OctRT1Color;
                        for (int idx = 0; idx < dataKindListOct1.Length; idx++)
                        {
                            // 数値を状態変数に変更しつ
                            var dataKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, Common.ChgNormDataAdditionKind(dataKindListOct1[idx], "RT1"));
                            bar.Add(dataIndexListOct1[dataKindListOct1[idx]],
                                    _AnalysisiStatisticsData[0].GetCalcItems(dataKind, Common.ChgNormDataAdditionKind(dataKindListOct1[idx], "RT1")),
                                    color1[idx]);
                        }


                        // サイズの変更
                        for (int idx = 0; idx < bar.Count; idx++)
                        {
                            bar.SizeValues[idx] = 3;
                        }
                    }
                    #endregion
                    #region 単位面積当たりのパワーレベルの初期化

                    // 単位面積当たりのパワーレベル
                    if (_AS60Project[_GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT1_RT2
                        || _AS60Project[_GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT2)
                    {
                        // This series uses the third-octave list and dictionary, so it can hold
                        // more points than the RT1 series above.
                        BarSize bar = new BarSize(tChartCalc.Chart);
                        bar.DefaultNullValue = Single.MinValue;
                        bar.BarWidthPercent = 80;
                        bar.Marks.Visible = false;
                        bar.Origin = Double.MinValue;
                        bar.MultiBar = MultiBars.None;
                        Color color = ColorInfo.Instance().OctRT2Color;
                        for (int idx = 0; idx < dataKindListOct3.Length; idx++)
                        {
                            // 数値を状態変数に変更しつ
                            var dataKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, Common.ChgNormDataAdditionKind(dataKindListOct3[idx], "RT2"));
                            bar.Add(dataIndexListOct3[dataKindListOct3[idx]],
                                    _AnalysisiStatisticsData[0].GetCalcItems(dataKind, Common.ChgNormDataAdditionKind(dataKindListOct3[idx], "RT2")),
                                    color2[idx]);
                        }


                        // サイズの変更
                        for (int idx = 0; idx < bar.Count; idx++)
                        {
                            bar.SizeValues[idx] = 1;
                        }
                    }
                    #endregion
                }

                #region Peakの初期化

                // valueIndex counts the overall points appended to barAll, so the sizing loop
                // below touches only those points and not the band points before them.
                int valueIndex = 0;

                // Series[0] is the first band series added in this call. If no band series was
                // created, this index throws and the catch returns without drawing overall values.
                BarSize barAll = (BarSize)tChartCalc.Series[0];
                // LegA計算値などのみ表示。

                // 数値を状態変数に変更しつ
                var overallKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, DataAdditionKind.Main);
                // The Main value is always appended at x 0, matching the label added earlier at
                // that position.
                barAll.Add(0, _AnalysisiStatisticsData[0].GetCalcItems(overallKind, DataAdditionKind.Main), ColorInfo.Instance().OctMainColor);

                valueIndex++;

                // Each sub channel is appended only if it is valid. The x steps of 1.2 match the
                // label positions set earlier.
                if (_AnalysisiStatisticsData[0].IsValid(DataAdditionKind.Sub1))
                {
                    // 数値を状態変数に変更しつ
                    overallKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, DataAdditionKind.Sub1);
                    barAll.Add(1.2, _AnalysisiStatisticsData[0].GetCalcItems(overallKind, DataAdditionKind.Sub1), ColorInfo.Instance().OctSub1Color);
                    valueIndex++;
                }
                if (_AnalysisiStatisticsData[0].IsValid(DataAdditionKind.Sub2))
                {
                    // 数値を状態変数に変更しつ
                    overallKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, DataAdditionKind.Sub2);
                    barAll.Add(2.4, _AnalysisiStatisticsData[0].GetCalcItems(overallKind, DataAdditionKind.Sub2), ColorInfo.Instance().OctSub2Color);
                    valueIndex++;
                }
                if (_AnalysisiStatisticsData[0].IsValid(DataAdditionKind.Sub3))
                {
                    // 数値を状態変数に変更しつ
                    overallKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, DataAdditionKind.Sub3);
                    barAll.Add(3.6, _AnalysisiStatisticsData[0].GetCalcItems(overallKind, DataAdditionKind.Sub3), ColorInfo.Instance().OctSub3Color);
                    valueIndex++;
                }
                // POA uses the same double condition as its label, so a bar never appears without
                // its P label.
                if (_AnalysisiStatisticsData[0].IsValid(DataAdditionKind.POA) && "On" == _AS60Project[_GraphIndex].Data.InformationData.Dis_Partial_Over_All)
                {
                    // 数値を状態変数に変更しつ
                    overallKind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, DataAdditionKind.POA);
                    barAll.Add(4.8, _AnalysisiStatisticsData[0].GetCalcItems(overallKind, DataAdditionKind.POA), ColorInfo.Instance().OctPOAColor43);
                    valueIndex++;
                }


                // For example, with 10 RT1 band points and Main plus Sub1 appended, Count is 12
                // and valueIndex is 2, so only indexes 10 and 11 get size 1.
                for (int idx = barAll.Count - valueIndex; idx < barAll.Count; idx++)
                {
                    barAll.SizeValues[idx] = 1;
                }

                // カーソルの初期化
                CursorTool tool = (CursorTool)tChartCalc.Tools[0];

                tool.Series = tChartCalc.Series[0];
                // The cursor is bound to the same series that holds the overall bars and is then
                // activated. Enabling timerCalc below lets its Tick handler run after this method
                // returns.
                tool.Active = true;

                // YテキストのReset
                this.timerCalc.Enabled = true;
                #endregion
            }
            catch
            {
                // Any exception in the calculated-value path ends drawing without a message.
                return;
            }

        }

        /// <summary>オクターブ計算値を計算する </summary>
        private void SetCalcList()
        {
            try
            {
                // The sorted lists are cleared before refilling, so repeated calls never
                // accumulate items.
                _SortItemListCalc.Clear();
                // 表示対象オクターブバンドを確認
                foreach (AS60ConversionItems option in 
                    _AnalysisiStatisticsData[0].OctaveData(_AS60Project[_GraphIndex].Data.InformationData, _AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, false))
                {
                    // Items are classified by their Octave kind. Main, the sub channels and POA
                    // are tested before the RT checks.
                    if (DataAdditionKind.Main == option.Octave)
                    {
                        _SortItemListCalc.MainList.Add(option);
                    }
                    else if (DataAdditionKind.Sub1 == option.Octave)
                    {
                        _SortItemListCalc.Sub1List.Add(option);
                    }
                    else if (DataAdditionKind.Sub2 == option.Octave)
                    {
                        _SortItemListCalc.Sub2List.Add(option);
                    }
                    else if (DataAdditionKind.Sub3 == option.Octave)
                    {
                        _SortItemListCalc.Sub3List.Add(option);
                    }
                    else if (DataAdditionKind.POA == option.Octave)
                    {
                        // POA items are dropped unless Dis_Partial_Over_All is exactly "On", the
                        // same rule that governs the P bar and label.
                        if ("On" == _AS60Project[_GraphIndex].Data.InformationData.Dis_Partial_Over_All)
                        {
                            _SortItemListCalc.PoaList.Add(option);
                        }
                    }
                    else if (Common.IsRT1(option.Octave))
                    {
                        // IsRT1 is tested before IsRT2. An item matching neither, or any earlier
                        // kind, is discarded.
                        _SortItemListCalc.Rt1List.Add(option);
                    }
                    else if (Common.IsRT2(option.Octave))
                    {
                        _SortItemListCalc.Rt2List.Add(option);
                    }
                }

                // The list is drawn only after every item is sorted. If OctaveData or a list
                // operation throws, this call is skipped and the empty catch hides the failure.
                DrawCalcList();

            }
            catch
            {
            }
        }
        #endregion // オクターブ計算メソッド
    }
}
