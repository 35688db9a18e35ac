/*
 * Builds the report graphs for the vibration, sound and NL43 device families as TeeChart step-line
 * series, and picks the matching grid refresh routine for the loaded device. Each graph method
 * works in three stages. First it builds a synthetic end point, currentItem, that holds the last
 * sample's values at a later time. Then it fixes the axis ranges from the report scale settings.
 * Last, it adds one Line series per selected channel and display entry, and each series ends at
 * that end point. All three methods read shared class state: _AS60ConversionProjectItem,
 * _StatisticsValueList, _StatisticsAverageList, _MinValue, _MaxValue and the channel selection
 * fields, plus the AS60Config singleton. Each call only adds series to targetChart and never
 * removes any.
 */
using System;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Report
{
    public partial class UserControlDispData : UserControl
    {
        /// <summary>
        /// 振動グラフデータを更新
        /// <param name="reportType">帳票種別（日間ﾚﾎﾟｰﾄ/期間ﾚﾎﾟｰﾄ）</param>
        /// <param name="dataType">データ種別</param>
        /// <param name="targetChart">対象Chartコントロール</param>
        /// <param name="dataList">データリスト</param>
        /// </summary>
        private void UpdateGraphDataVibration(ReportType reportType, GridDataType dataType, TChart targetChart, StatisticsDataList dataList)
        {
            // Extra end point appended to every series so the last stair step has a width. It
            // holds the last sample's values at a computed time after that sample.
            AS60ConversionItem currentItem = new AS60ConversionItem();
            // Index of the last sample. It is -1 for an empty list, which is why every use below
            // sits behind a Count > 0 check.
            int valueCount = dataList.Count - 1;

            // Processes pending window messages so the UI stays responsive while the graph is
            // rebuilt.
            System.Windows.Forms.Application.DoEvents();

            // Channel of the item being examined in the loop below. It carries over between
            // iterations, so items of non-vibration kinds are checked against whichever channel
            // was set last (Non until a vibration item is seen).
            VibrationChannel dataVibrationChannel = VibrationChannel.Non;//チャンネル

            // When dataList is empty this block is skipped. currentItem then keeps the
            // EventDateTime its constructor gave it, and the bottom-axis maximum below is taken
            // from that value.
            if (dataList.Count > 0)
            {
                // Provisional time only; both branches below overwrite it with the real end time.
                currentItem.EventDateTime = dataList[valueCount].EventDateTime;

                // Copies the last sample's value for each project data item (index plus octave
                // kind) into currentItem, so the end point repeats the final level.
                foreach (CalcItemsBase tempItem in _AS60ConversionProjectItem.Data.InformationData.DataItem.Items)
                {
                    // The two Lv kinds for an axis map to the same channel. If that channel's bit
                    // is not set in the _VibrationChannel flag set, the item is skipped and left
                    // out of currentItem.
                    if ((tempItem.Octave == DataAdditionKind.Lvx) || (tempItem.Octave == DataAdditionKind.Lvax))
                    {
                        dataVibrationChannel = VibrationChannel.X;
                        if ((_VibrationChannel & VibrationChannel.X) != VibrationChannel.X)
                            continue;
                    }
                    else if ((tempItem.Octave == DataAdditionKind.Lvy) || (tempItem.Octave == DataAdditionKind.Lvay))
                    {
                        dataVibrationChannel = VibrationChannel.Y;
                        if ((_VibrationChannel & VibrationChannel.Y) != VibrationChannel.Y)
                            continue;
                    }
                    else if ((tempItem.Octave == DataAdditionKind.Lvz) || (tempItem.Octave == DataAdditionKind.Lvaz))
                    {
                        dataVibrationChannel = VibrationChannel.Z;
                        if ((_VibrationChannel & VibrationChannel.Z) != VibrationChannel.Z)
                            continue;
                    }

                    // Even when a channel is selected, it is copied only if the measurement
                    // information marks it valid.
                    if (_AS60ConversionProjectItem.Data.InformationData.IsChannelValid(dataVibrationChannel))
                        currentItem.Add(tempItem.Index, tempItem.Octave, dataList[valueCount].GetCalcItems(tempItem.Index, tempItem.Octave));
                }

                // Average data is hourly, so the end point lies one hour after the last sample; a
                // last sample at 10:00 gives an end point at 11:00.
                if (dataType == GridDataType.Average)
                {
                    currentItem.EventDateTime = dataList[valueCount].EventDateTime.AddHours(1);
                }
                else
                {
                    // Length in seconds of one calculation period. It is used to place the end
                    // point one period after the last sample.
                    double dbSec;

                    // In Lp mode the period comes from the Auto1 settings. A fixed 500 s option
                    // takes priority, then a user-specified minutes-plus-seconds value, then the
                    // selectable calc time converted by Common.CalcTimeToSeconds.
                    if (_AS60ConversionProjectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        // Example: a last sample at 10:00:00 with this option on gives an end
                        // point at 10:08:20.
                        if (AS60Config.Instance().ReportConfig.Auto1CalcTime500s == Valid.ON)
                        {
                            dbSec = 500d;
                        }
                        else
                        {
                            // The specified minutes are turned into seconds with
                            // CommonDef.SecsPerMin, and the extra seconds field is added.
                            if (AS60Config.Instance().ReportConfig.Auto1SpecifiedCalc == Valid.ON)
                                dbSec = (double)AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcTime * CommonDef.SecsPerMin + (double)AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcSecond;
                            else
                                dbSec = Common.CalcTimeToSeconds(AS60Config.Instance().ReportConfig.Auto1CalcTime);
                        }
                    }
                    else
                    {
                        // In other modes the Auto2 settings apply only when Auto2MeasTime is on.
                        // Otherwise the device's own sampling cycle sets the period.
                        if (AS60Config.Instance().ReportConfig.Auto2MeasTime == Valid.ON)
                        {
                            if (AS60Config.Instance().ReportConfig.Auto2SpecifiedCalc == Valid.ON)
                                dbSec = (double)AS60Config.Instance().ReportConfig.Auto2SpecifiedCalcTime * CommonDef.SecsPerMin + (double)AS60Config.Instance().ReportConfig.Auto2SpecifiedCalcSecond;
                            else
                                dbSec = Common.CalcTimeToSeconds(AS60Config.Instance().ReportConfig.Auto2CalcTime);
                        }
                        else
                        {
                            // The sampling cycle is held in milliseconds (it is also added with
                            // AddMilliseconds below) and is converted to seconds with
                            // CommonDef.MSecsPerSec. A zero or negative result falls back to 60 s.
                            dbSec = (int)_AS60ConversionProjectItem.Data.InformationData.GetSamplingCycle / CommonDef.MSecsPerSec;
                            if (dbSec <= 0d)
                                dbSec = 60d;    //計測間隔データが0のときは,初期値60秒で計算する
                        }

                        currentItem.EventDateTime = dataList[valueCount].EventDateTime.AddSeconds(dbSec);
                    }

                    // Both measurement-mode branches reach this line, so this is the assignment
                    // that sets the end time for Lp and non-Lp data alike.
                    currentItem.EventDateTime = dataList[valueCount].EventDateTime.AddSeconds(dbSec);
                }
            }

            // Both axes get dashed grid lines; the chained assignment sets the same style on each.
            targetChart.Chart.Axes.Left.Grid.Style =
            targetChart.Chart.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;

            // Automatic scaling is turned off so the explicit minimum and maximum set below are
            // kept. Any axis range not set below keeps its previous values.
            targetChart.Chart.Axes.Left.Automatic =
            targetChart.Chart.Axes.Bottom.Automatic = false;

            YScaleItem yscale;

            // A daily report uses the daily Y scale; every other report type uses the period
            // scale.
            switch (reportType)
            {
                case ReportType.Daily:
                    yscale = _AS60ConversionProjectItem.Report.DailyScale;
                    break;
                default:
                    yscale = _AS60ConversionProjectItem.Report.PeriodScale;
                    break;
            }

            // Manual mode takes the configured lower and upper Y limits. Any other mode derives
            // them from the class-level _MinValue and _MaxValue.
            switch (yscale.YScaleMode)
            {
                case YScaleModeCode.Manual:
                    targetChart.Chart.Axes.Left.Minimum = (double)yscale.YScaleLower;
                    targetChart.Chart.Axes.Left.Maximum = (double)yscale.YScaleUpper;

                    // The X range starts at the first entry of the class-level list that belongs
                    // to this chart, not at dataList, and ends at the synthetic end point. That
                    // list must not be empty when this chart is drawn.
                    if (targetChart == tChartCalcValue)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsValueList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = currentItem.EventDateTime.ToOADate();
                    }
                    else if (targetChart == tChartAverageValue)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsAverageList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = currentItem.EventDateTime.ToOADate();
                    }
                    else
                    {
                        // Any other chart control picks its start list by data type. Data types
                        // other than Calc and Average leave the bottom axis unchanged.
                        if (dataType == GridDataType.Calc)
                        {
                            targetChart.Chart.Axes.Bottom.Minimum = _StatisticsValueList[0].EventDateTime.ToOADate();
                            targetChart.Chart.Axes.Bottom.Maximum = currentItem.EventDateTime.ToOADate();
                        }
                        else if (dataType == GridDataType.Average)
                        {
                            targetChart.Chart.Axes.Bottom.Minimum = _StatisticsAverageList[0].EventDateTime.ToOADate();
                            targetChart.Chart.Axes.Bottom.Maximum = currentItem.EventDateTime.ToOADate();
                        }
                    }
                    break;
                default:
                    if (targetChart == tChartCalcValue)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsValueList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = currentItem.EventDateTime.ToOADate();
                    }
                    else if (targetChart == tChartAverageValue)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsAverageList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = currentItem.EventDateTime.ToOADate();
                    }
                    else
                    {
                        if (dataType == GridDataType.Calc)
                        {
                            targetChart.Chart.Axes.Bottom.Minimum = _StatisticsValueList[0].EventDateTime.ToOADate();
                            targetChart.Chart.Axes.Bottom.Maximum = currentItem.EventDateTime.ToOADate();
                        }
                        else if (dataType == GridDataType.Average)
                        {
                            targetChart.Chart.Axes.Bottom.Minimum = _StatisticsAverageList[0].EventDateTime.ToOADate();
                            targetChart.Chart.Axes.Bottom.Maximum = currentItem.EventDateTime.ToOADate();
                        }
                    }
                    // Auto Y limits come from GraphScale.DBAutoScaleMin and DBAutoScaleMax applied
                    // to the extremes held in _MinValue and _MaxValue, which are filled outside
                    // this method.
                    targetChart.Chart.Axes.Left.Minimum = GraphScale.DBAutoScaleMin(_MinValue);
                    targetChart.Chart.Axes.Left.Maximum = GraphScale.DBAutoScaleMax(_MaxValue);
                    break;
            }

            // Frequency attribute of the measurement; it decides which data kind a channel maps to
            // below.
            string attributeFreq = _AS60ConversionProjectItem.Data.InformationData.AttributeFreq;

            DataAdditionKind dataAdditionKind = DataAdditionKind.Lvx;

            VibrationChannel dataAxis = VibrationChannel.Non;

            // Visits the X, Y and Z channels in that order. Unselected channels are skipped before
            // their data kind is resolved.
            for (int channelCount = 0; channelCount < 3; channelCount++)
            {
                if (channelCount == 0)
                {
                    dataAxis = VibrationChannel.X;
                    if ((_VibrationChannel & VibrationChannel.X) != VibrationChannel.X)
                        continue;
                    // Maps the channel and frequency attribute to the data kind used for colour,
                    // title and value lookup, so one axis can resolve to different kinds depending
                    // on attributeFreq.
                    dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.X, attributeFreq);
                }
                else if (channelCount == 1)
                {
                    dataAxis = VibrationChannel.Y;
                    if ((_VibrationChannel & VibrationChannel.Y) != VibrationChannel.Y)
                        continue;
                    dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.Y, attributeFreq);
                }
                else
                {
                    dataAxis = VibrationChannel.Z;
                    if ((_VibrationChannel & VibrationChannel.Z) != VibrationChannel.Z)
                        continue;
                    dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.Z, attributeFreq);
                }

                // A selected channel still draws nothing unless the measurement information marks
                // it valid.
                if (_AS60ConversionProjectItem.Data.InformationData.IsChannelValid(dataAxis))
                {
                    System.Windows.Forms.Application.DoEvents();

                    // One series per valid display entry for each drawn channel. For example, X
                    // and Z selected with two valid entries gives four series.
                    for (int displayCount = 0; displayCount <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; displayCount++)
                    {
                        if (_AS60ConversionProjectItem.Report.ReportDisplay[displayCount].DataValid)
                        {
                            // Constructing the Line with the chart attaches it to that chart;
                            // nothing else adds it.
                            Line linePart1 = new Line(targetChart.Chart);
                            // The colour comes from the selected gradation, looked up by display
                            // data index and channel data kind, so the same data index gets
                            // different colours on different axes.
                            var color = AS60Config.Instance().AnalysisConfig.VibrationGradationList.GetColor(AS60Config.Instance().AnalysisConfig.SelectGradation, _AS60ConversionProjectItem.Report.ReportDisplay[displayCount].DataIndex, dataAdditionKind);
                            linePart1.Color = color;
                            // Stair mode holds each value until the next point. This is why the
                            // extra end point is needed to give the last sample a visible step.
                            linePart1.Stairs = true;
                            linePart1.Title = StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[displayCount].DataIndex, dataAdditionKind);

                            linePart1.XValues.DateTime = true;
                            // Sets the date format shared by the whole bottom axis. It is
                            // reassigned for every series with the same value.
                            targetChart.Chart.Axes.Bottom.Labels.DateTimeFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm";          //X軸ラベル

                            // X values are OLE Automation dates (days as a double), matching the
                            // axis range set above. The empty label keeps point text off the axis.
                            for (int valueIndex = 0; valueIndex <= dataList.Count - 1; valueIndex++)
                            {
                                linePart1.Add(dataList[valueIndex].EventDateTime.ToOADate(), dataList[valueIndex].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[displayCount].DataIndex, dataAdditionKind), "");
                            }

                            //計測間隔グラフ再現用
                            if ((AS60Config.Instance().ReportConfig.Auto2MeasTime == Valid.ON) && (_AS60ConversionProjectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq) && (_AS60ConversionProjectItem.Data.InformationData.GetIntervalTime > 0d))
                            {
                                // Reproduces measurement gaps. For each sample, a point one
                                // sampling cycle later with -float.MaxValue sends the step far
                                // below any Y minimum, so when points are ordered by X only the
                                // measured interval stays visible. It applies only in Leq mode
                                // with Auto2MeasTime on and a positive interval time.
                                for (int valueIndex = 0; valueIndex <= dataList.Count - 1; valueIndex++)
                                {
                                    linePart1.Add(dataList[valueIndex].EventDateTime.AddMilliseconds(_AS60ConversionProjectItem.Data.InformationData.GetSamplingCycle).ToOADate(), -float.MaxValue);
                                }
                            }

                            // Closes the series at the synthetic end time with the last sample's
                            // value, so the final step is drawn to that time.
                            if (dataList.Count > 0)
                                linePart1.Add(currentItem.EventDateTime.ToOADate(), currentItem.GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[displayCount].DataIndex, dataAdditionKind), "");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 音グラフデータを更新
        /// <param name="reportType">帳票種別（日間ﾚﾎﾟｰﾄ/期間ﾚﾎﾟｰﾄ）</param>
        /// <param name="dataType">データ種別</param>
        /// <param name="targetChart">対象Chartコントロール</param>
        /// <param name="dataList">データリスト</param>
        /// </summary>
        private void UpdateGraphDataSound(ReportType reportType, GridDataType dataType, TChart targetChart, StatisticsDataList dataList)
        {
            // Same end-point and axis logic as the vibration method. Values, however, are
            // addressed by data index only, and series colours come from _ValueColorList by
            // position.
            AS60ConversionItem currentItem = new AS60ConversionItem();
            int valueCount = dataList.Count - 1;

            System.Windows.Forms.Application.DoEvents();

            if (dataList.Count > 0)
            {
                currentItem.EventDateTime = dataList[valueCount].EventDateTime;

                foreach (CalcItemsBase tempItem in _AS60ConversionProjectItem.Data.InformationData.DataItem.Items)
                {
                    // Copies every project data item, with no channel filtering, since sound items
                    // are looked up by index alone.
                    currentItem.Add(tempItem.Index, dataList[valueCount].GetCalcItems(tempItem.Index));
                }

                // Same end-time rules as in the vibration method: one hour for average data,
                // otherwise one calculation period.
                if (dataType == GridDataType.Average)
                {
                    currentItem.EventDateTime = dataList[valueCount].EventDateTime.AddHours(1);
                }
                else
                {
                    double dbSec;

                    if (_AS60ConversionProjectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        if (AS60Config.Instance().ReportConfig.Auto1CalcTime500s == Valid.ON)
                        {
                            dbSec = 500d;
                        }
                        else
                        {
                            if (AS60Config.Instance().ReportConfig.Auto1SpecifiedCalc == Valid.ON)
                                dbSec = (double)AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcTime * CommonDef.SecsPerMin + (double)AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcSecond;
                            else
                                dbSec = Common.CalcTimeToSeconds(AS60Config.Instance().ReportConfig.Auto1CalcTime);
                        }
                    }
                    else
                    {
                        if (AS60Config.Instance().ReportConfig.Auto2MeasTime == Valid.ON)
                        {
                            if (AS60Config.Instance().ReportConfig.Auto2SpecifiedCalc == Valid.ON)
                                dbSec = (double)AS60Config.Instance().ReportConfig.Auto2SpecifiedCalcTime * CommonDef.SecsPerMin + (double)AS60Config.Instance().ReportConfig.Auto2SpecifiedCalcSecond;
                            else
                                dbSec = Common.CalcTimeToSeconds(AS60Config.Instance().ReportConfig.Auto2CalcTime);
                        }
                        else
                        {
                            // Same millisecond-to-second conversion and 60 s fallback as in the
                            // vibration method.
                            dbSec = (int)_AS60ConversionProjectItem.Data.InformationData.GetSamplingCycle / CommonDef.MSecsPerSec;
                            if (dbSec <= 0d)
                                dbSec = 60d;    //計測間隔データが0のときは,初期値60秒で計算する
                        }

                        currentItem.EventDateTime = dataList[valueCount].EventDateTime.AddSeconds(dbSec);
                    }

                    // This assignment sets the end time for both measurement-mode branches.
                    currentItem.EventDateTime = dataList[valueCount].EventDateTime.AddSeconds(dbSec);
                }
            }

            targetChart.Chart.Axes.Left.Grid.Style =
            targetChart.Chart.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;

            targetChart.Chart.Axes.Left.Automatic =
            targetChart.Chart.Axes.Bottom.Automatic = false;

            YScaleItem yscale;

            switch (reportType)
            {
                case ReportType.Daily:
                    yscale = _AS60ConversionProjectItem.Report.DailyScale;
                    break;
                default:
                    yscale = _AS60ConversionProjectItem.Report.PeriodScale;
                    break;
            }

            switch (yscale.YScaleMode)
            {
                case YScaleModeCode.Manual:
                    targetChart.Chart.Axes.Left.Minimum = (double)yscale.YScaleLower;
                    targetChart.Chart.Axes.Left.Maximum = (double)yscale.YScaleUpper;

                    // Only the calculated-value and average-value charts get an X range here. Any
                    // other chart keeps its previous bottom-axis range in both scale modes.
                    if (targetChart == tChartCalcValue)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsValueList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = currentItem.EventDateTime.ToOADate();
                    }
                    else if (targetChart == tChartAverageValue)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsAverageList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = currentItem.EventDateTime.ToOADate();
                    }
                    break;
                default:
                    if (targetChart == tChartCalcValue)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsValueList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = currentItem.EventDateTime.ToOADate();
                    }
                    else if (targetChart == tChartAverageValue)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsAverageList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = currentItem.EventDateTime.ToOADate();
                    }
                    targetChart.Chart.Axes.Left.Minimum = GraphScale.DBAutoScaleMin(_MinValue);
                    targetChart.Chart.Axes.Left.Maximum = GraphScale.DBAutoScaleMax(_MaxValue);
                    break;
            }

            // Counts the display entries marked valid; the count decides how many series are
            // drawn.
            var validCnt = 0;
            for (int displayCount = 0; displayCount <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; displayCount++)
            {
                if (_AS60ConversionProjectItem.Report.ReportDisplay[displayCount].DataValid)
                {
                    validCnt++;
                }
            }

            System.Windows.Forms.Application.DoEvents();

            // Draws series for the first validCnt display entries by position, without rechecking
            // DataValid. For example, three valid entries among five gives series for entries 0, 1
            // and 2.
            for (int displayCount = 0; displayCount <= validCnt - 1; displayCount++)
            {
                Line linePart1 = new Line(targetChart.Chart);
                // The colour is picked by series position, so _ValueColorList.ValueColor must hold
                // at least validCnt colours.
                var color = _ValueColorList.ValueColor[displayCount];
                linePart1.Color = color;
                linePart1.Stairs = true;
                // The title is the display name of the entry's data kind.
                linePart1.Title = StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[displayCount].DataIndex, false);

                targetChart.Chart[0].XValues.DateTime = true;
                targetChart.Chart.Axes.Bottom.Labels.DateTimeFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm";          //X軸ラベル

                // Same point layout as the vibration series: one point per sample at its OLE date.
                for (int valueIndex = 0; valueIndex <= dataList.Count - 1; valueIndex++)
                {
                    linePart1.Add(dataList[valueIndex].EventDateTime.ToOADate(), dataList[valueIndex].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[displayCount].DataIndex), "");
                }

                //計測間隔グラフ再現用
                if ((AS60Config.Instance().ReportConfig.Auto2MeasTime == Valid.ON) && (_AS60ConversionProjectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq) && (_AS60ConversionProjectItem.Data.InformationData.GetIntervalTime > 0d))
                {
                    // Same gap reproduction as in the vibration method: a -float.MaxValue point
                    // one sampling cycle after each sample, under the same Leq and Auto2
                    // conditions.
                    for (int valueIndex = 0; valueIndex <= dataList.Count - 1; valueIndex++)
                    {
                        linePart1.Add(dataList[valueIndex].EventDateTime.AddMilliseconds(_AS60ConversionProjectItem.Data.InformationData.GetSamplingCycle).ToOADate(), -float.MaxValue);
                    }
                }

                // The final point repeats the last values at the synthetic end time.
                if (dataList.Count > 0)
                    linePart1.Add(currentItem.EventDateTime.ToOADate(), currentItem.GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[displayCount].DataIndex), "");
            }
        }
        /// <summary>
        /// 音グラフデータを更新
        /// <param name="reportType">帳票種別（日間ﾚﾎﾟｰﾄ/期間ﾚﾎﾟｰﾄ）</param>
        /// <param name="dataType">データ種別</param>
        /// <param name="targetChart">対象Chartコントロール</param>
        /// <param name="dataList">データリスト</param>
        /// </summary>
        //NL43拡張対応
        private void UpdateGraphDataNL43(ReportType reportType, GridDataType dataType, TChart targetChart, StatisticsDataList dataList)
        {
            // Same end-point and axis setup as the other graph methods. Series, however, are split
            // over four sound channels, and each display entry is matched to a channel by its
            // octave kind.
            AS60ConversionItem currentItem = new AS60ConversionItem();
            int valueCount = dataList.Count - 1;

            System.Windows.Forms.Application.DoEvents();

            // Channel of the current pass in the four-channel loop below.
            SoundChannel dataSoundChannel = SoundChannel.Non;//チャンネル

            if (dataList.Count > 0)
            {
                currentItem.EventDateTime = dataList[valueCount].EventDateTime;

                foreach (CalcItemsBase tempItem in _AS60ConversionProjectItem.Data.InformationData.DataItem.Items)
                {
                    // Copies every project item, keyed by index and octave kind, with no channel
                    // filtering.
                    currentItem.Add(tempItem.Index,tempItem.Octave, dataList[valueCount].GetCalcItems(tempItem.Index, tempItem.Octave));
                }

                // Same end-time rules as in the other graph methods.
                if (dataType == GridDataType.Average)
                {
                    currentItem.EventDateTime = dataList[valueCount].EventDateTime.AddHours(1);
                }
                else
                {
                    double dbSec;

                    if (_AS60ConversionProjectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        if (AS60Config.Instance().ReportConfig.Auto1CalcTime500s == Valid.ON)
                        {
                            dbSec = 500d;
                        }
                        else
                        {
                            if (AS60Config.Instance().ReportConfig.Auto1SpecifiedCalc == Valid.ON)
                                dbSec = (double)AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcTime * CommonDef.SecsPerMin + (double)AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcSecond;
                            else
                                dbSec = Common.CalcTimeToSeconds(AS60Config.Instance().ReportConfig.Auto1CalcTime);
                        }
                    }
                    else
                    {
                        if (AS60Config.Instance().ReportConfig.Auto2MeasTime == Valid.ON)
                        {
                            if (AS60Config.Instance().ReportConfig.Auto2SpecifiedCalc == Valid.ON)
                                dbSec = (double)AS60Config.Instance().ReportConfig.Auto2SpecifiedCalcTime * CommonDef.SecsPerMin + (double)AS60Config.Instance().ReportConfig.Auto2SpecifiedCalcSecond;
                            else
                                dbSec = Common.CalcTimeToSeconds(AS60Config.Instance().ReportConfig.Auto2CalcTime);
                        }
                        else
                        {
                            // Sampling cycle in milliseconds converted to seconds, with the same
                            // 60 s fallback.
                            dbSec = (int)_AS60ConversionProjectItem.Data.InformationData.GetSamplingCycle / CommonDef.MSecsPerSec;
                            if (dbSec <= 0d)
                                dbSec = 60d;    //計測間隔データが0のときは,初期値60秒で計算する
                        }

                        currentItem.EventDateTime = dataList[valueCount].EventDateTime.AddSeconds(dbSec);
                    }

                    // This assignment sets the end time for both measurement-mode branches.
                    currentItem.EventDateTime = dataList[valueCount].EventDateTime.AddSeconds(dbSec);
                }
            }

            targetChart.Chart.Axes.Left.Grid.Style =
            targetChart.Chart.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dash;

            targetChart.Chart.Axes.Left.Automatic =
            targetChart.Chart.Axes.Bottom.Automatic = false;

            YScaleItem yscale;

            switch (reportType)
            {
                case ReportType.Daily:
                    yscale = _AS60ConversionProjectItem.Report.DailyScale;
                    break;
                default:
                    yscale = _AS60ConversionProjectItem.Report.PeriodScale;
                    break;
            }

            switch (yscale.YScaleMode)
            {
                case YScaleModeCode.Manual:
                    targetChart.Chart.Axes.Left.Minimum = (double)yscale.YScaleLower;
                    targetChart.Chart.Axes.Left.Maximum = (double)yscale.YScaleUpper;

                    // As in the sound method, only the two known chart controls get an X range.
                    if (targetChart == tChartCalcValue)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsValueList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = currentItem.EventDateTime.ToOADate();
                    }
                    else if (targetChart == tChartAverageValue)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsAverageList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = currentItem.EventDateTime.ToOADate();
                    }
                    break;
                default:
                    if (targetChart == tChartCalcValue)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsValueList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = currentItem.EventDateTime.ToOADate();
                    }
                    else if (targetChart == tChartAverageValue)
                    {
                        targetChart.Chart.Axes.Bottom.Minimum = _StatisticsAverageList[0].EventDateTime.ToOADate();
                        targetChart.Chart.Axes.Bottom.Maximum = currentItem.EventDateTime.ToOADate();
                    }
                    targetChart.Chart.Axes.Left.Minimum = GraphScale.DBAutoScaleMin(_MinValue);
                    targetChart.Chart.Axes.Left.Maximum = GraphScale.DBAutoScaleMax(_MaxValue);
                    break;
            }

            string attributeFreq = _AS60ConversionProjectItem.Data.InformationData.AttributeFreq;

            DataAdditionKind dataAdditionKind = DataAdditionKind.Lvx;

            // Passes 0 to 3 map to the Main, Sub1, Sub2 and Sub3 channels. Each pass sets both the
            // channel flag and the matching data kind.
            for (int channelCount = 0; channelCount < 4; channelCount++)
            {
                switch (channelCount)
                {
                    case 0:
                        dataSoundChannel = SoundChannel.Main;
                        dataAdditionKind = DataAdditionKind.Main;
                        break;
                    case 1:
                        dataSoundChannel = SoundChannel.Sub1;
                        dataAdditionKind = DataAdditionKind.Sub1;
                        break;
                    case 2:
                        dataSoundChannel = SoundChannel.Sub2;
                        dataAdditionKind = DataAdditionKind.Sub2;
                        break;
                    case 3:
                        dataSoundChannel = SoundChannel.Sub3;
                        dataAdditionKind = DataAdditionKind.Sub3;
                        break;
                    default:
                        dataSoundChannel = SoundChannel.Non;
                        dataAdditionKind = DataAdditionKind.NoData;
                        break;

                }

                // A channel is drawn only when its bit is set in the _SoundChannel flag set and
                // the measurement information marks it valid.
                if (((_SoundChannel & dataSoundChannel) == dataSoundChannel) && _AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(dataSoundChannel))
                {
                    System.Windows.Forms.Application.DoEvents();

                    // An entry is drawn only in the pass whose data kind equals its OctaveIndex,
                    // so each valid entry yields at most one series. For example, an entry with
                    // OctaveIndex Sub1 is drawn only in pass 1.
                    for (int displayCount = 0; displayCount <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; displayCount++)
                    {
                        //オクターブ確認追加
                        if ((_AS60ConversionProjectItem.Report.ReportDisplay[displayCount].DataValid)&&(_AS60ConversionProjectItem.Report.ReportDisplay[displayCount].OctaveIndex == dataAdditionKind))
                        {
                            Line linePart1 = new Line(targetChart.Chart);
                            // The colour comes from the sound gradation, looked up by data index
                            // and channel data kind.
                            var color = AS60Config.Instance().AnalysisConfig.SoundGradationList.GetColor(AS60Config.Instance().AnalysisConfig.SoundGradation, _AS60ConversionProjectItem.Report.ReportDisplay[displayCount].DataIndex, dataAdditionKind);
                            linePart1.Color = color;
                            linePart1.Stairs = true;
                            // The title combines the data index with the channel kind.
                            linePart1.Title = StringAdapter.SoundToStr(_AS60ConversionProjectItem.Report.ReportDisplay[displayCount].DataIndex, dataAdditionKind);

                            linePart1.XValues.DateTime = true;
                            targetChart.Chart.Axes.Bottom.Labels.DateTimeFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm";          //X軸ラベル

                            // One point per sample. Values are looked up by data index and the
                            // channel's data kind.
                            for (int valueIndex = 0; valueIndex < dataList.Count; valueIndex++)
                            {
                                linePart1.Add(dataList[valueIndex].EventDateTime.ToOADate(), dataList[valueIndex].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[displayCount].DataIndex, dataAdditionKind), "");
                            }

                            //計測間隔グラフ再現用
                            if ((AS60Config.Instance().ReportConfig.Auto2MeasTime == Valid.ON) && (_AS60ConversionProjectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq) && (_AS60ConversionProjectItem.Data.InformationData.GetIntervalTime > 0d))
                            {
                                // Gap points one sampling cycle after each sample push the step
                                // below the visible range, under the same conditions as in the
                                // other graph methods.
                                for (int valueIndex = 0; valueIndex <= dataList.Count - 1; valueIndex++)
                                {
                                    linePart1.Add(dataList[valueIndex].EventDateTime.AddMilliseconds(_AS60ConversionProjectItem.Data.InformationData.GetSamplingCycle).ToOADate(), -float.MaxValue);
                                }
                            }

                            // The final point repeats the last values at the synthetic end time.
                            if (dataList.Count > 0)
                                linePart1.Add(currentItem.EventDateTime.ToOADate(), currentItem.GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[displayCount].DataIndex, dataAdditionKind), "");
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Picks the grid refresh routine from the device's display type and model. VM55/VX55RT and
        /// VM57/VX57RT have their own routines, other vibration devices share one, NL43-series and
        /// NX43RT63RT sound devices use the NL43 routine, and every other sound device uses the
        /// plain sound routine.
        /// </summary>
        private void UpdateCalcValueGrid()
        {
            // Every display type other than Vibration is handled by the sound branch.
            if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
            {
                if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT)
                {
                    UpdateCalcValuGridVM55();
                }
                else if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    UpdateCalcValuGridVM57();
                }
                else
                {
                    UpdateCalcValuGridVibration();
                }
            }
            else
            {
                // Either model check sends the device to the NL43 grid routine.
                if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))//NL43拡張対応
                {
                    UpdateCalcValueGridNL43();
                }
                else
                {
                    UpdateCalcValuGridSound();
                }
            }
        }

    }
}
