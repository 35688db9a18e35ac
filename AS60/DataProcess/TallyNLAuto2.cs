/*
 * Per-item report statistics are kept for noise readings, split into two groups of accumulators
 * keyed by data kind. The energy kinds (LAeq, LAE, Leq, LE and similar) go to PStatistics at one
 * tenth of their reading. All other kinds go to NStatistics as read. Callers run Init to create
 * the accumulators, then CalcStart to clear them, then SetStatisticsData once per reading, and
 * finally CalcEnd to build a result item. CalcEnd reports a mean, a 10·log10 total, a maximum or a
 * minimum per kind, with float.MinValue where nothing was added.
 */
using System;

using Drameza.ELVERIX.AS60.CLCalculation;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// NL集計クラス
    /// </summary>
    public class TallyNLAuto2 : TallyStatisticsBase
    {
        /// <summary>
        /// 初期化
        /// </summary>
        public override void Init()
        {
            // 集計設定の項目分繰り返し行う
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                // Init reads the kind through DataIndex, while the other methods use
                // IndexOfReportDisplayItem(i). The later lookups expect both to yield the same
                // kinds in this list.
                DataKind id = _ItemReportDisplay[i].DataIndex;

                // Whichever dictionary a kind goes into here is where CalcStart, SetStatisticsData
                // and CalcEnd look it up. Any change to one case list must be made in all four
                // switches.
                switch (id)
                {
                    // This continue ends this pass of the for loop, not just the switch.
                    case DataKind.NoData:
                        // NoDataの場合はスルー
                        continue;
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
                        // エネルギー平均値を計算
                        // A repeated energy kind, such as LCeq of a C-weighted store whose Ly is
                        // LCeq, keeps its first entry, as in the default branch.
                        if (!PStatistics.ContainsKey(id))
                        {
                            PowerStatistics powerStatistics = new PowerStatistics();
                            PStatistics.Add(id, powerStatistics);
                        }
                        break;
                    // Every kind outside the energy list gets a Statistics entry, including the
                    // max, min and LN kinds that CalcEnd reads from NStatistics.
                    default:
                        // 算術平均値を計算
                        if (!NStatistics.ContainsKey(id))
                        {
                            // The ContainsKey check means an item shown twice in the report shares
                            // one accumulator instead of failing on a duplicate Add.
                            Statistics normalStatistics = new Statistics();
                            NStatistics.Add(id, normalStatistics);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 集計終了
        /// </summary>
        /// <returns></returns>
        public override AS60ConversionItem CalcEnd()
        {
            // Kinds that no case below matches add no entry to retItem.
            AS60ConversionItem retItem = new AS60ConversionItem();

            // 集計設定の項目分繰り返し行う
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind id = _ItemReportDisplay.IndexOfReportDisplayItem(i);

                switch (id)
                {
                    case DataKind.NoData:
                        // NoDataの場合はスルー
                        continue;
                    // LAF and LAS have accumulators and receive data, but they are left out of the
                    // result.
                    case DataKind.LAF:
                    case DataKind.LAS:
                        continue;
                    case DataKind.LAI:
                    case DataKind.LAeq:
                    case DataKind.LAIeq:
                    case DataKind.LCeq:
                    case DataKind.LZeq:
                    case DataKind.LGeq:
                    case DataKind.LAtm5:
                    // PStatistics held the readings at one tenth, so the mean is multiplied back
                    // by 10. For example, a Mean of 6.53 gives 65.3 after rounding to one decimal.
                    case DataKind.Leq:
                        // エネルギー平均値(レベル値はここで0.1倍する)
                        retItem.Add(id, 
                            PStatistics[id].DataNumber > 0 ? 
                            Common.SingleRoundOff(PStatistics[id].Mean * 10, 1) : 
                            float.MinValue);
                        break;
                    case DataKind.LAE:
                    case DataKind.LCE:
                    case DataKind.LZE:
                    case DataKind.LGE:
                    // Exposure kinds report the total instead of the mean: 10·log10(Sum). For
                    // example, a Sum of 1000 gives 30.0.
                    case DataKind.LE:
                        // エネルギー積算値
                        {
                            if (PStatistics[id].DataNumber > 0)
                            {
                                // The Sum is narrowed to float before Math.Log10, so very large
                                // totals lose precision here.
                                float power = (float)PStatistics[id].Sum;
                                power = (float)Math.Log10(power);
                                power *= 10;

                                retItem.Add(id, Common.SingleRoundOff(power, 1));
                            }
                            else
                            {
                                retItem.Add(id, float.MinValue);
                            }
                        }
                        break;
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    // LN kinds are reported as the plain arithmetic mean of the values received,
                    // with no energy conversion.
                    case DataKind.LN5:
                        // 算術平均値
                        retItem.Add(id, 
                            NStatistics[id].DataNumber > 0 ?
                            Common.SingleRoundOff(NStatistics[id].Mean, 1) :
                            float.MinValue);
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
                    case DataKind.LA10smax:
                    case DataKind.LC10smax:
                    case DataKind.LZ10smax:
                    // For all kinds in this list the result is the largest value accumulated since
                    // CalcStart.
                    case DataKind.LG10smax:
                        // 最大値
                        retItem.Add(id,
                            NStatistics[id].DataNumber > 0 ?
                            Common.SingleRoundOff(NStatistics[id].MaxValue, 1) :
                            float.MinValue);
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
                    case DataKind.LA10smin:
                    case DataKind.LC10smin:
                    case DataKind.LZ10smin:
                    // For all kinds in this list the result is the smallest value accumulated
                    // since CalcStart.
                    case DataKind.LG10smin:
                        // 最小値
                        retItem.Add(id,
                            NStatistics[id].DataNumber > 0 ?
                            Common.SingleRoundOff(NStatistics[id].MinValue, 1) :
                            float.MinValue);
                        break;
                }

            }

            // The measurement time is copied into the result only in Daily, Period and TimeZone
            // modes. In other modes, retItem keeps whatever MeasTime a new AS60ConversionItem
            // starts with.
            if ((TallyMode == TallyMode.Daily ||
                    TallyMode == TallyMode.Period ||
                    TallyMode == TallyMode.TimeZone))
            {
                retItem.MeasTime = MeasurementTime;
            }

            return retItem;
        }

        /// <summary>
        /// 集計開始
        /// </summary>
        public override void CalcStart()
        {
            // base.CalcStart runs first. After it, every accumulator named in the report is
            // cleared, so a new tally period starts empty.
            base.CalcStart();

            // 集計設定の項目分繰り返し行う
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind id = _ItemReportDisplay.IndexOfReportDisplayItem(i);

                switch (id)
                {
                    case DataKind.NoData:
                        // NoDataの場合はスルー
                        continue;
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

                        // エネルギー平均値を計算
                        PStatistics[id].Clear();
                        break;
                    default:

                        // 算術平均値を計算
                        NStatistics[id].Clear();
                        break;
                }
            }
        }

        /// <summary>
        /// 個別計測値の集計を行う
        /// </summary>
        /// <param name="item"></param>
        public override void SetStatisticsData(AS60ConversionItem item)
        {
            // Readings flagged NoData are ignored before any other check, so they add neither
            // measurement time nor values.
            if ((item.Supplement & DataSup.NoData) == DataSup.NoData)
            {
                return;
            }

            // A reading with zero or negative duration is dropped, so it cannot count toward time
            // or averages.
            if (item.MeasTime.TotalMilliseconds <= 0)
            {
                return;
            }

            // A reading whose event time is in the invalid list is re-flagged as Invalid and
            // skipped. This replaces its whole Supplement value and changes the caller's item.
            if (_Information.InvalidList.IsExist(item.EventDateTime))
            {
                item.Supplement = DataSup.Invalid;
                return;
            }

            // 計測時間を加算
            base.SetStatisticsData(item);

            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind id = _ItemReportDisplay.IndexOfReportDisplayItem(i);

                switch (id)
                {
                    case DataKind.NoData:
                        // NoDataの場合はスルー
                        continue;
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

                        {
                            // エネルギー平均値を計算
                            float value = item.GetCalcItems(id);
                            // float.MinValue marks a missing value for this kind. Here continue
                            // moves on to the next report item, so the other kinds of the same
                            // reading are still tallied.
                            if (value == float.MinValue)
                            {
                                continue;
                            }

                            // Energy kinds are stored at one tenth of their reading, for example
                            // 65.0 becomes 6.5. CalcEnd multiplies the mean by 10 and takes
                            // 10·log10 of the Sum on the way out.
                            PStatistics[id].Add(value / 10d, 0);
                        }
                        break;
                    default:

                        {
                            // 算術平均値を計算
                            float value = item.GetCalcItems(id);
                            // Missing values are skipped here as well, so DataNumber counts only
                            // the readings that actually had this kind.
                            if (value != float.MinValue)
                            {
                                NStatistics[id].Add(value, 0);
                            }

                        }
                        break;
                }
            }
        }
    }
}
