/*
 * Accumulates sound-level samples into per-kind tallies and turns them into one result item per
 * tally period. Init builds an accumulator for each report-display kind: a PowerStatistics in
 * PStatistics for energy-average and exposure kinds, a Histogram in NHistogram for the LN kinds,
 * and a Statistics in NStatistics for max, min, peak and LAeq_1s_N kinds. CalcStart empties those
 * accumulators, SetStatisticsData filters each incoming AS60ConversionItem and feeds a chosen
 * source value into them, and CalcEnd reads them back into a new AS60ConversionItem. CalcEnd
 * writes float.MinValue wherever a handled kind has no usable data. CalcStart, SetStatisticsData
 * and CalcEnd index the dictionaries by kind directly, so Init must have run for the same display
 * list first.
 */
using System;
using Drameza.ELVERIX.AS60.CLCalculation;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// L10単位での集計エリアの管理を行います。
    /// </summary>
    public class TallyRTAAuto1 : TallyStatisticsBase
    {
        #region TallyStatisticsBase

        /// <summary>
        /// 初期化処理を行います。
        /// </summary>
        public override void Init()
        {
            // Each display entry's DataIndex picks which accumulator, if any, is created for it;
            // the same kind groups drive the switches in the other three methods.
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind kind = _ItemReportDisplay[i].DataIndex;
                switch (kind)
                {
                    // All kinds in this stacked group fall through to one break, so no accumulator
                    // is created for them.
                    case DataKind.NoData:

                    case DataKind.LAF:
                    case DataKind.LAS:

                    case DataKind.LAI:

                    case DataKind.LCF:
                    case DataKind.LCS:

                    case DataKind.LCI:

                    case DataKind.LZF:
                    case DataKind.LZS:

                    case DataKind.LZI:

                    case DataKind.LGF:
                    case DataKind.LGS:

                    case DataKind.LGI:
                        break;

                    // Energy-average and exposure kinds share the PowerStatistics type.
                    // SetStatisticsData adds values already divided by 10, and CalcEnd reads Mean
                    // for averages and Sum for exposures.
                    case DataKind.LAeq:
                    case DataKind.LAIeq:
                    case DataKind.LCeq:
                    case DataKind.LZeq:
                    case DataKind.LGeq:
                    case DataKind.LAE:
                    case DataKind.LCE:
                    case DataKind.LZE:
                    case DataKind.LGE:
                    case DataKind.LAtm5:
                    case DataKind.Leq:
                    case DataKind.LE:
                        PowerStatistics ps = new PowerStatistics();
                        PStatistics.Add(kind, ps);
                        break;

                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        // A second display entry with the same LN kind reuses the first histogram
                        // instead of adding another.
                        if (NHistogram.ContainsKey(kind))
                        {
                            break;
                        }

                        // Histogram bounds are in 0.1 dB steps, so SXA1RT gets -2600..4200 and
                        // every other machine -100..2600; SetStatisticsData multiplies each value
                        // by 10 so it lands in these units.
                        if (_Information.MachineName == MachineType.SXA1RT)
                        {
                            //ヒストグラムの登録　0.1[dB→dB]
                            Histogram his = new Histogram(-2600, 4200);     //(-260dB→420dB)
                            NHistogram.Add(kind, his);
                        }
                        else
                        {
                            //ヒストグラムの登録　0.1[dB]
                            Histogram his = new Histogram(-100, 2600);      //(-10dB→260dB)
                            NHistogram.Add(kind, his);
                        }
                        break;

                    // Max kinds keep a plain Statistics so CalcEnd can report its MaxValue over
                    // the period; values are stored without scaling.
                    case DataKind.LAFmax:
                    case DataKind.LASmax:
                    case DataKind.LAImax:

                    case DataKind.LCFmax:
                    case DataKind.LCSmax:
                    case DataKind.LCImax:

                    case DataKind.LZFmax:
                    case DataKind.LZSmax:
                    case DataKind.LZImax:

                    case DataKind.LGFmax:
                    case DataKind.LGSmax:
                    case DataKind.LGImax:

                    case DataKind.Lmax:
                    case DataKind.LFmax:
                    case DataKind.LSmax:

                    case DataKind.LA10msmax:
                    case DataKind.LC10msmax:
                    case DataKind.LZ10msmax:
                    case DataKind.LG10msmax:

                    case DataKind.LA10smax:
                    case DataKind.LC10smax:
                    case DataKind.LZ10smax:
                    case DataKind.LG10smax:
                        ////ﾏｲﾅｽの値もあるので（-199の時もある！）
                        Statistics stMax = new Statistics();
                        NStatistics.Add(kind, stMax);
                        break;

                    // Min kinds use the same Statistics type, and CalcEnd reads MinValue from them
                    // instead of MaxValue.
                    case DataKind.LAFmin:
                    case DataKind.LASmin:
                    case DataKind.LAImin:

                    case DataKind.LCFmin:
                    case DataKind.LCSmin:
                    case DataKind.LCImin:

                    case DataKind.LZFmin:
                    case DataKind.LZSmin:
                    case DataKind.LZImin:

                    case DataKind.LGFmin:
                    case DataKind.LGSmin:
                    case DataKind.LGImin:

                    case DataKind.Lmin:
                    case DataKind.LFmin:
                    case DataKind.LSmin:

                    case DataKind.LA10msmin:
                    case DataKind.LC10msmin:
                    case DataKind.LZ10msmin:
                    case DataKind.LG10msmin:

                    case DataKind.LA10smin:
                    case DataKind.LC10smin:
                    case DataKind.LZ10smin:
                    case DataKind.LG10smin:
                        ////ﾏｲﾅｽの値もあるので（-199の時もある！）
                        Statistics stMin = new Statistics();
                        NStatistics.Add(kind, stMin);
                        break;

                    // Peak kinds are tallied like max kinds: CalcEnd reports their MaxValue.
                    case DataKind.Lpeak:
                    case DataKind.LCpeak:
                    case DataKind.LZpeak:
                    case DataKind.LGpeak:
                    case DataKind.LApeak:
                        Statistics stPeak = new Statistics();
                        NStatistics.Add(kind, stPeak);
                        break;

                    // LAeq_1s_N kinds also get a Statistics, and CalcEnd reports the MaxValue of
                    // the values fed in rather than computing a percentile.
                    case DataKind.LAeq_1s_N1:
                    case DataKind.LAeq_1s_N2:
                    case DataKind.LAeq_1s_N3:
                    case DataKind.LAeq_1s_N4:
                    case DataKind.LAeq_1s_N5:
                        Statistics stMax1s = new Statistics();
                        NStatistics.Add(kind, stMax1s);
                        break;

                    // Unlisted kinds get no accumulator; continue and break behave the same here
                    // because nothing follows the switch in the loop body.
                    default:
                        continue;
                }
            }
        }

        /// <summary>
        /// 集計サンプル数が集計すべきサンプル数に達した時にデータを集計します。
        /// </summary>
        /// <returns></returns>
        public override AS60ConversionItem CalcEnd()
        {
            // A fresh result item is built on each call; only kinds handled by the switch below
            // are added to it.
            AS60ConversionItem item = new AS60ConversionItem();
            // samplingSecond and PointsOf1Second are divisors used only by the exposure kinds
            // below; both start at 1.
            int samplingSecond = 1;
            double PointsOf1Second = 1;
            // For cycles 100 and 200 the explicit values 10 and 5 equal 1000 divided by the cycle;
            // the last branch computes that same ratio for the other cycles up to 1000, e.g. 250
            // gives 4 and 1000 gives 1.
            if (_Information.GetSamplingCycle == 100)
            {
                samplingSecond = 10;
            }
            else if (_Information.GetSamplingCycle == 200)
            {
                samplingSecond = 5;
            }
            else if (_Information.GetSamplingCycle > 1000)
            {
                // Cycles above 1000 leave samplingSecond at 1 and set PointsOf1Second instead,
                // which only the non-SXA1RT exposure branch uses.
                PointsOf1Second = 1000 / _Information.GetSamplingCycle;
            }
            else
            {
                samplingSecond = (int)(1000 / _Information.GetSamplingCycle);
            }
            // Each display kind yields at most one value in the result, in display-list order.
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind kind = _ItemReportDisplay.IndexOfReportDisplayItem(i);
                switch (kind)
                {
                    // NoData, LAF and LAS produce no output; continue moves straight to the next
                    // entry.
                    case DataKind.NoData:

                    case DataKind.LAF:
                    case DataKind.LAS:

                        continue;

                    // SetStatisticsData divides each input by 10 before adding it, so Mean is
                    // multiplied by 10 here to match that scaling, then rounded to one decimal.
                    // With no samples the float.MinValue marker is written instead.
                    case DataKind.LAI:
                    case DataKind.LAeq:
                    case DataKind.LAIeq:
                    case DataKind.LCeq:
                    case DataKind.LZeq:
                    case DataKind.LGeq:
                    case DataKind.LAtm5:
                    case DataKind.Leq_1s:
                    case DataKind.LAeq_1s:
                    case DataKind.LCeq_1s:
                    case DataKind.LZeq_1s:
                    case DataKind.LGeq_1s:
                    case DataKind.Leq:
                    case DataKind.Leq_1m:
                    case DataKind.LAeq_1m:
                    case DataKind.LCeq_1m:
                    case DataKind.LZeq_1m:
                    case DataKind.LGeq_1m:
                        if (PStatistics[kind].DataNumber > 0)
                        {
                            item.Add(kind, Common.SingleRoundOff(PStatistics[kind].Mean * 10, 1));
                        }
                        else
                        {
                            item.Add(kind, float.MinValue);
                        }
                        break;

                    // Exposure kinds use Sum rather than Mean: the value is 10 * log10(Sum /
                    // divisor), rounded to one decimal. For example Sum 1000 with samplingSecond
                    // 10 gives log10(100) = 2, so 20.0.
                    case DataKind.LAE:
                    case DataKind.LCE:
                    case DataKind.LZE:
                    case DataKind.LGE:
                    case DataKind.LE:
                        if (PStatistics[kind].DataNumber > 0)
                        {
                            // SXA1RT is tested before the cycle, so it divides by samplingSecond
                            // in double precision whatever the cycle is.
                            if(_Information.MachineName == MachineType.SXA1RT)
                            {
                                // SVを使用する測定器
                                double temp = PStatistics[kind].Sum;
                                temp = Math.Log10(temp / samplingSecond);
                                temp = temp * 10;
                                item.Add(kind, Common.SingleRoundOff((float)temp, 1));
                            }
                            else if (_Information.GetSamplingCycle > 1000)
                            {
                                // Other machines with a cycle above 1000 divide by PointsOf1Second
                                // instead of samplingSecond.
                                float temp = (float)PStatistics[kind].Sum;
                                temp = (float)Math.Log10(temp / PointsOf1Second);
                                temp *= 10;
                                item.Add(kind, Common.SingleRoundOff(temp, 1));
                            }
                            else
                            {
                                // All remaining cases apply the same formula in float arithmetic
                                // with samplingSecond as the divisor.
                                float temp = (float)PStatistics[kind].Sum;
                                temp = (float)Math.Log10((float)(temp / samplingSecond));
                                temp *= 10;
                                item.Add(kind, Common.SingleRoundOff(temp, 1));
                            }
                        }
                        else
                        {
                            item.Add(kind, float.MinValue);
                        }
                        break;

                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        // A percentile is produced only once the histogram holds at least 100
                        // samples (DataNumber above 99); fewer gives float.MinValue.
                        if (NHistogram[kind].DataNumber > 99)
                        {
                            // The configured LN value for this slot is turned into 100 minus it,
                            // e.g. 5 becomes 95. IsValidPercent must accept that number before
                            // Summary is called with the same expression.
                            int index = Common.DataKindToLNIndex(kind);
                            double persent = 100 - AS60Config.Instance().CommonConfig.LN[index];
                            if (NHistogram[kind].IsValidPercent(persent))
                            {
                                // Summary returns an integer in the histogram's 0.1 dB units, so a
                                // result of 553 becomes 55.3 after the division by 10 below.
                                int value = NHistogram[kind].Summary(100 - AS60Config.Instance().CommonConfig.LN[index]);
                                float tempValue = value;
                                ////0.1[dB→dB]
                                tempValue /= 10;
                                item.Add(kind, Common.SingleRoundOff(tempValue, 1));
                            }
                            else
                            {
                                item.Add(kind, float.MinValue);
                            }
                        }
                        else
                        {
                            item.Add(kind, float.MinValue);
                        }
                        break;

                    // Max-family, peak, Lmax-family and LAeq_1s_N kinds all report NStatistics
                    // MaxValue rounded to one decimal, or float.MinValue when nothing was added
                    // during the period.
                    case DataKind.LAFmax:
                    case DataKind.LASmax:
                    case DataKind.LAImax:

                    case DataKind.LCFmax:
                    case DataKind.LCSmax:
                    case DataKind.LCImax:

                    case DataKind.LZFmax:
                    case DataKind.LZSmax:
                    case DataKind.LZImax:

                    case DataKind.LGFmax:
                    case DataKind.LGSmax:
                    case DataKind.LGImax:

                    case DataKind.Lpeak:
                    case DataKind.LCpeak:
                    case DataKind.LZpeak:
                    case DataKind.LGpeak:

                    case DataKind.LAeq_1s_N1:
                    case DataKind.LAeq_1s_N2:
                    case DataKind.LAeq_1s_N3:
                    case DataKind.LAeq_1s_N4:
                    case DataKind.LAeq_1s_N5:

                    case DataKind.Lmax:
                    case DataKind.LFmax:
                    case DataKind.LSmax:

                    case DataKind.LA10msmax:
                    case DataKind.LC10msmax:
                    case DataKind.LZ10msmax:
                    case DataKind.LG10msmax:

                    case DataKind.LA10smax:
                    case DataKind.LC10smax:
                    case DataKind.LZ10smax:
                    case DataKind.LG10smax:

                    case DataKind.LApeak:
                        if (NStatistics[kind].DataNumber > 0)
                        {
                            item.Add(kind, (Common.SingleRoundOff(NStatistics[kind].MaxValue, 1)));
                        }
                        else
                        {
                            item.Add(kind, float.MinValue);
                        }
                        break;

                    // Min kinds mirror the max group but report MinValue.
                    case DataKind.LAFmin:
                    case DataKind.LASmin:
                    case DataKind.LAImin:

                    case DataKind.LCFmin:
                    case DataKind.LCSmin:
                    case DataKind.LCImin:

                    case DataKind.LZFmin:
                    case DataKind.LZSmin:
                    case DataKind.LZImin:

                    case DataKind.LGFmin:
                    case DataKind.LGSmin:
                    case DataKind.LGImin:

                    case DataKind.Lmin:
                    case DataKind.LFmin:
                    case DataKind.LSmin:

                    case DataKind.LA10msmin:
                    case DataKind.LC10msmin:
                    case DataKind.LZ10msmin:
                    case DataKind.LG10msmin:

                    case DataKind.LA10smin:
                    case DataKind.LC10smin:
                    case DataKind.LZ10smin:
                    case DataKind.LG10smin:
                        if (NStatistics[kind].DataNumber > 0)
                        {
                            item.Add(kind, (Common.SingleRoundOff(NStatistics[kind].MinValue, 1)));
                        }
                        else
                        {
                            item.Add(kind, float.MinValue);
                        }
                        break;

                    // Kinds with no case here, such as LCF or LZS, add nothing to the result.
                    default:
                        continue;
                }
            }

            // 集計時間(hh:mm)出力
            if (TallyMode == TallyMode.Auto || TallyMode == TallyMode.Period)
            {
                // The elapsed time is copied only in Auto and Period tally modes; in other modes
                // MeasTime stays as the new item was constructed.
                item.MeasTime = this.MeasurementTime;
            }

            return item;
        }

        /// <summary>
        /// 集計を開始する前に溜まっているデータをクリアーします。
        /// </summary>
        public override void CalcStart()
        {
            // The base reset runs first, then the accumulator of every displayed kind handled
            // below is emptied. Clear relies on that accumulator already existing, so Init must
            // have run before this.
            base.CalcStart();
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind kind = _ItemReportDisplay.IndexOfReportDisplayItem(i);
                switch (kind)
                {
                    // This group holds no accumulator, so nothing is cleared for it.
                    case DataKind.NoData:

                    case DataKind.LAF:
                    case DataKind.LAS:

                    case DataKind.LAI:

                    case DataKind.LCF:
                    case DataKind.LCS:

                    case DataKind.LCI:

                    case DataKind.LZF:
                    case DataKind.LZS:

                    case DataKind.LZI:

                    case DataKind.LGF:
                    case DataKind.LGS:

                    case DataKind.LGI:
                        break;

                    case DataKind.LAeq:
                    case DataKind.LAIeq:
                    case DataKind.LCeq:
                    case DataKind.LZeq:
                    case DataKind.LGeq:
                    case DataKind.LAE:
                    case DataKind.LCE:
                    case DataKind.LZE:
                    case DataKind.LGE:
                    case DataKind.LAtm5:
                    case DataKind.Leq_1s:
                    case DataKind.LAeq_1s:
                    case DataKind.LCeq_1s:
                    case DataKind.LZeq_1s:
                    case DataKind.LGeq_1s:
                    case DataKind.Leq:
                    case DataKind.LE:
                    case DataKind.Leq_1m:
                    case DataKind.LAeq_1m:
                    case DataKind.LCeq_1m:
                    case DataKind.LZeq_1m:
                    case DataKind.LGeq_1m:
                        // Emptying the accumulators resets DataNumber, which CalcEnd tests to
                        // decide between a value and float.MinValue for the next period.
                        PStatistics[kind].Clear();
                        break;

                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        // LN histograms are cleared rather than rebuilt, so the bounds chosen in
                        // Init by machine type stay in place.
                        NHistogram[kind].Clear();
                        break;

                    case DataKind.LAFmax:
                    case DataKind.LASmax:
                    case DataKind.LAImax:

                    case DataKind.LCFmax:
                    case DataKind.LCSmax:
                    case DataKind.LCImax:

                    case DataKind.LZFmax:
                    case DataKind.LZSmax:
                    case DataKind.LZImax:

                    case DataKind.LGFmax:
                    case DataKind.LGSmax:
                    case DataKind.LGImax:

                    case DataKind.Lmax:
                    case DataKind.LFmax:
                    case DataKind.LSmax:

                    case DataKind.LA10msmax:
                    case DataKind.LC10msmax:
                    case DataKind.LZ10msmax:
                    case DataKind.LG10msmax:

                    case DataKind.LA10smax:
                    case DataKind.LC10smax:
                    case DataKind.LZ10smax:
                    case DataKind.LG10smax:
                        // Max, min, peak and LAeq_1s_N kinds all live in NStatistics and are reset
                        // the same way in their separate groups.
                        NStatistics[kind].Clear();
                        break;

                    case DataKind.LAFmin:
                    case DataKind.LASmin:
                    case DataKind.LAImin:

                    case DataKind.LCFmin:
                    case DataKind.LCSmin:
                    case DataKind.LCImin:

                    case DataKind.LZFmin:
                    case DataKind.LZSmin:
                    case DataKind.LZImin:

                    case DataKind.LGFmin:
                    case DataKind.LGSmin:
                    case DataKind.LGImin:

                    case DataKind.Lmin:
                    case DataKind.LFmin:
                    case DataKind.LSmin:

                    case DataKind.LA10msmin:
                    case DataKind.LC10msmin:
                    case DataKind.LZ10msmin:
                    case DataKind.LG10msmin:

                    case DataKind.LA10smin:
                    case DataKind.LC10smin:
                    case DataKind.LZ10smin:
                    case DataKind.LG10smin:
                        NStatistics[kind].Clear();
                        break;

                    case DataKind.Lpeak:
                    case DataKind.LCpeak:
                    case DataKind.LZpeak:
                    case DataKind.LGpeak:
                    case DataKind.LApeak:
                        NStatistics[kind].Clear();
                        break;

                    case DataKind.LAeq_1s_N1:
                    case DataKind.LAeq_1s_N2:
                    case DataKind.LAeq_1s_N3:
                    case DataKind.LAeq_1s_N4:
                    case DataKind.LAeq_1s_N5:
                        NStatistics[kind].Clear();
                        break;

                    default:
                        continue;
                }
            }
        }

        /// <summary>
        /// 各計測値をセットして集計処理を行います。
        /// </summary>
        /// <param name="item">集計データ</param>
        public override void SetStatisticsData(AS60ConversionItem item)
        {
            // Three filters run before anything is tallied: items flagged as missing data, items
            // with zero or negative measurement time, and items whose EventDateTime is in the
            // invalid list. A rejected item reaches neither the base class nor any accumulator.
            if ((item.Supplement & DataSup.NoData) == DataSup.NoData)
            {
                // 欠測は除外
                return;
            }
      
            if (item.MeasTime.TotalMilliseconds <= 0)
            {
                // 測定時間(Fast的な10ms)がない場合は除外
                return;
            }

           if(_Information.InvalidList.IsExist(item.EventDateTime))
            {
               return; // 無効なのでスルー
            }

            // Base tallying runs once for each accepted item, before the per-kind accumulators are
            // fed.
            base.SetStatisticsData(item);

            // All source kinds start from the configured frequency and time weighting built as a
            // name, e.g. values A and F give LAF; the other four variables copy it as their
            // default.
            DataKind kindLAF = Common.StringToDataKind("L" + _Information.AttributeFreq + _Information.AttributeTime);
            DataKind kindLXeq = kindLAF;
            DataKind kindLMax = kindLAF;
            DataKind kindLMin = kindLAF;
            DataKind kindLy = kindLAF;

            // kindLy becomes the DataIndex of the last valid display entry marked
            // DataAdditionKind.Ly, because later matches overwrite earlier ones; with none it
            // stays kindLAF.
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                if (_ItemReportDisplay[i].DataValid == true && _ItemReportDisplay[i].OctaveIndex == DataAdditionKind.Ly)
                {
                    kindLy = _ItemReportDisplay[i].DataIndex;
                }
            }

            // At the 10 ms sampling setting, NX42RT, NX62RT and SXA1RT read Leq, Lmax and Lmin
            // from their own kinds found by GetDataKindIndex. Every other case keeps kindLAF as
            // the source for all three.
            if (_Information.IsSamplingCycle100_10ms())
            {
                // 10ms
                if (_Information.MachineName == MachineType.NX42RT
                     || _Information.MachineName == MachineType.NX62RT)
                {
                    kindLXeq = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Leq);
                    kindLMax = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmax);
                    kindLMin = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmin);
                }
            }
            // SXA1RT gets the same three lookups as the block above.
            if (_Information.IsSamplingCycle100_10ms() && _Information.MachineName == MachineType.SXA1RT)
            {
                kindLXeq = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Leq);
                kindLMax = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmax);
                kindLMin = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmin);
            }

            // Each display entry gives the accumulator kind and the DataAdditionKind passed on to
            // GetCalcItems. A source value equal to float.MinValue marks missing data and is
            // skipped without touching the accumulator.
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind kind;
                DataAdditionKind additionKind;
                // インデックス取得
                _ItemReportDisplay.IndexOfReportDisplayItem(i, out kind, out additionKind);

                switch (kind)
                {
                    case DataKind.NoData:

                    case DataKind.LAF:
                    case DataKind.LAS:

                    case DataKind.LAI:

                    case DataKind.LCF:
                    case DataKind.LCS:

                    case DataKind.LCI:

                    case DataKind.LZF:
                    case DataKind.LZS:

                    case DataKind.LZI:

                    case DataKind.LGF:
                    case DataKind.LGS:

                    case DataKind.LGI:
                        break;

                    // LAeq, LZeq, LGeq and Leq all read kindLXeq and store the value divided by
                    // 10; e.g. 65.3 is added as 6.53, and CalcEnd multiplies the mean back by 10.
                    case DataKind.LAeq:
                    case DataKind.LZeq:
                    case DataKind.LGeq:
                    case DataKind.Leq:
                        {
                            // エリア保存データｻｲｽﾞ削減によるｽｹｰﾙ丼
                            float wd = item.GetCalcItems(kindLXeq, additionKind);
                            if (wd == float.MinValue)
                            {
                                // 欠測スキップ
                                break;
                            }
                            PStatistics[kind].Add(wd / 10d, 0);
                        }
                        break;

                    // LCeq reads from kindLy only when kindLy is LCeq itself; otherwise it uses
                    // kindLXeq like the other averages.
                    case DataKind.LCeq:
                        {
                            // エリア保存データｻｲｽﾞ削減によるｽｹｰﾙ丼 (Lponは対象外)
                            float wd = item.GetCalcItems(kindLy == DataKind.LCeq ? kindLy : kindLXeq, additionKind);
                            if (wd == float.MinValue)
                            {
                                // 欠測スキップ
                                break;
                            }

                            PStatistics[kind].Add(wd / 10d, 0);
                        }
                        break;

                    // LAIeq and LAtm5 read kindLy, which is kindLAF unless a valid Ly display
                    // entry was found.
                    case DataKind.LAIeq:
                    case DataKind.LAtm5:
                        {
                            // エリア保存データｻｲｽﾞ削減によるｽｹｰﾙ丼(LAIeqはLXIの値を利用)
                            float wd = item.GetCalcItems(kindLy, additionKind);
                            if (wd == float.MinValue)
                            {
                                // 欠測スキップ
                                break;
                            }

                            PStatistics[kind].Add(wd / 10d, 0);
                        }
                        break;

                    // Exposure kinds take the same kindLXeq value with the same division by 10,
                    // but CalcEnd works from Sum rather than Mean.
                    case DataKind.LAE:
                    case DataKind.LCE:
                    case DataKind.LZE:
                    case DataKind.LGE:
                    case DataKind.LE:
                        {
                            // エリア保存データｻｲｽﾞ削減によるｽｹｰﾙ丼
                            float wd = item.GetCalcItems(kindLXeq, additionKind);
                            if (wd == float.MinValue)
                            {
                                // 欠測スキップ
                                break;
                            }

                            PStatistics[kind].Add(wd / 10d, 0);
                        }
                        break;

                    // LN histograms are always fed from kindLAF, even when kindLXeq, kindLMax and
                    // kindLMin point elsewhere.
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        {
                            // エリア保存データｻｲｽﾞ削減によるｽｹｰﾙ丼
                            float wd = item.GetCalcItems(kindLAF, additionKind);
                            if (wd == float.MinValue)
                            {
                                // 欠測スキップ
                                break;
                            }

                            // Multiplying by 10 and casting to int truncates toward zero into the
                            // 0.1 dB bins: 55.37 becomes 553, and -3.25 becomes -32.
                            float wd1 = wd * 10;
                            ////ヒストグラムへの登録
                            NHistogram[kind].Add((int)wd1);
                        }
                        break;
                    // Max kinds read kindLMax and store the value unscaled, so CalcEnd reports
                    // MaxValue directly.
                    case DataKind.LAFmax:
                    case DataKind.LASmax:
                    case DataKind.LAImax:

                    case DataKind.LCFmax:
                    case DataKind.LCSmax:
                    case DataKind.LCImax:

                    case DataKind.LZFmax:
                    case DataKind.LZSmax:
                    case DataKind.LZImax:

                    case DataKind.LGFmax:
                    case DataKind.LGSmax:
                    case DataKind.LGImax:

                    case DataKind.Lmax:
                    case DataKind.LFmax:
                    case DataKind.LSmax:

                    case DataKind.LA10msmax:
                    case DataKind.LC10msmax:
                    case DataKind.LZ10msmax:
                    case DataKind.LG10msmax:

                    case DataKind.LA10smax:
                    case DataKind.LC10smax:
                    case DataKind.LZ10smax:
                    case DataKind.LG10smax:
                        {
                            // エリア保存データｻｲｽﾞ削減によるｽｹｰﾙ丼
                            float wd = item.GetCalcItems(kindLMax, additionKind);
                            if (wd == float.MinValue)
                            {
                                // 欠測スキップ
                                break;
                            }
                            NStatistics[kind].Add(wd, 0);
                        }
                        break;

                    // Min kinds read kindLMin, also unscaled.
                    case DataKind.LAFmin:
                    case DataKind.LASmin:
                    case DataKind.LAImin:

                    case DataKind.LCFmin:
                    case DataKind.LCSmin:
                    case DataKind.LCImin:

                    case DataKind.LZFmin:
                    case DataKind.LZSmin:
                    case DataKind.LZImin:

                    case DataKind.LGFmin:
                    case DataKind.LGSmin:
                    case DataKind.LGImin:

                    case DataKind.Lmin:
                    case DataKind.LFmin:
                    case DataKind.LSmin:

                    case DataKind.LA10msmin:
                    case DataKind.LC10msmin:
                    case DataKind.LZ10msmin:
                    case DataKind.LG10msmin:

                    case DataKind.LA10smin:
                    case DataKind.LC10smin:
                    case DataKind.LZ10smin:
                    case DataKind.LG10smin:
                        {
                            // エリア保存データｻｲｽﾞ削減によるｽｹｰﾙ丼
                            float wd = item.GetCalcItems(kindLMin, additionKind);
                            if (wd == float.MinValue)
                            {
                                // 欠測スキップ
                                break;
                            }
                            NStatistics[kind].Add(wd, 0);
                        }
                        break;

                    // Peak kinds read kindLy rather than a separate peak source, unscaled.
                    case DataKind.Lpeak:
                    case DataKind.LCpeak:
                    case DataKind.LZpeak:
                    case DataKind.LGpeak:
                    case DataKind.LApeak:
                        {
                            // エリア保存データｻｲｽﾞ削減によるｽｹｰﾙ丼
                            float wd = item.GetCalcItems(kindLy, additionKind);
                            if (wd == float.MinValue)
                            {
                                // 欠測スキップ
                                break;
                            }

                            NStatistics[kind].Add(wd, 0);
                        }
                        break;

                    // LAeq_1s_N kinds likewise read kindLy and store it unscaled.
                    case DataKind.LAeq_1s_N1:
                    case DataKind.LAeq_1s_N2:
                    case DataKind.LAeq_1s_N3:
                    case DataKind.LAeq_1s_N4:
                    case DataKind.LAeq_1s_N5:
                        {
                            // エリア保存データｻｲｽﾞ削減によるｽｹｰﾙ丼
                            float wd = item.GetCalcItems(kindLy, additionKind);
                            if (wd == float.MinValue)
                            {
                                // 欠測スキップ
                                break;
                            }
                            NStatistics[kind].Add(wd, 0);
                        }
                        break;

                    // Kinds without a case here, such as Leq_1s or LAeq_1m, add nothing.
                    default:
                        continue;
                }
            }
        }
        #endregion
    }
}
