/*
 * Collects per-channel statistics over a series of AS60ConversionItem records and turns them into
 * one summary record. Init builds an accumulator for each report display item of every enabled
 * channel. CalcStart clears those accumulators, SetStatisticsData feeds each incoming record's
 * values into them, and CalcEnd reads them back into a new record. Energy-type kinds go to
 * PowerStatistics, LN kinds to a Histogram, and max, min, peak and LAeq_1s_N kinds to Statistics,
 * all keyed by kind plus channel. The later steps look accumulators up with the dictionary
 * indexer, so Init must first run for the same report items and channels.
 */
namespace Drameza.ELVERIX.AS60.DataProcess
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Drameza.ELVERIX.AS60.CLCalculation;

    /// <summary>
    /// Works through up to four sound channels, Main and Sub1 to Sub3, each enabled by its flag in
    /// _SoundChannel. Single.MinValue marks a missing value both in the records read and in the
    /// record produced.
    /// </summary>
    public class TallyNL43Auto1 : TallyStatisticsBase
    {
        /// <summary>
        /// Energy and exposure accumulators. They receive levels divided by 10, and CalcEndChannel
        /// reads them back either as Mean times 10 or as 10 * log10 of Sum. The comparer
        /// CommonConst.DataKindComp decides key equality for all three dictionaries.
        /// </summary>
        private Dictionary<DataKindKey, PowerStatistics> P12Statistics =
            new Dictionary<DataKindKey, PowerStatistics>(CommonConst.DataKindComp);
        /// <summary>
        /// Accumulators for the max, min, peak and LAeq_1s_N kinds. They receive raw values without
        /// scaling, and CalcEndChannel reads MaxValue or MinValue from them.
        /// </summary>
        private Dictionary<DataKindKey, Statistics> N12Statistics = new Dictionary<DataKindKey, Statistics>(CommonConst.DataKindComp);
        /// <summary>
        /// Histograms for LN1 to LN5. They are fed values times 10, truncated to int, so their
        /// percentile results come back in tenths and are divided by 10 in CalcEndChannel.
        /// </summary>
        private Dictionary<DataKindKey, Histogram> N12Histogram = new Dictionary<DataKindKey, Histogram>(CommonConst.DataKindComp);

        /// <summary>
        /// Creates the accumulator for each report display item that belongs to channel oIndex, and
        /// the kind decides which dictionary it goes into. Instantaneous kinds such as LAF get
        /// none, and kinds not named in the switch are ignored. Dictionary.Add throws on an
        /// existing key, and only the LN kinds check for one first. So every other kind may appear
        /// only once per channel, and this method may run only once per instance.
        /// </summary>
        public void InitChannel(DataAdditionKind oIndex)
        {
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                ReportDisplayItem reportDisplayItem = _ItemReportDisplay[i];
                // Report items carry their channel in OctaveIndex; items of other channels are
                // handled by the call for that channel.
                if (reportDisplayItem.OctaveIndex != oIndex)
                {
                    continue;
                }
                DataKind dataIndex = _ItemReportDisplay[i].DataIndex;
                // The key pairs kind with channel, so the same kind on Main and on Sub1 gets
                // separate accumulators.
                DataKindKey key = DataKindKey.MakeKey(dataIndex, oIndex);
                switch (dataIndex)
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
                        // Instantaneous levels are not tallied, so no accumulator is created for
                        // them.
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
                    case DataKind.LCtm5:
                    case DataKind.LZtm5:
                    case DataKind.LGtm5:
                        {
                            // Averaged kinds and exposure kinds share PowerStatistics;
                            // CalcEndChannel decides whether Mean or Sum is read from it.
                            PowerStatistics statistics = new PowerStatistics();
                            this.P12Statistics.Add(key, statistics);
                            continue;
                        }
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        {
                            // Only the LN kinds tolerate a repeat. A second report item for the
                            // same LN kind and channel reuses the existing histogram instead of
                            // failing in Add.
                            if (N12Histogram.ContainsKey(key))
                            {
                                continue;
                            }
                            Histogram histogram = new Histogram(-100, 2600);
                            this.N12Histogram.Add(key, histogram);
                            continue;
                        }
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
                    case DataKind.LA1msmax:
                    case DataKind.LA630msmax:
                    case DataKind.LC1msmax:
                    case DataKind.LC630msmax:
                    case DataKind.LG630msmax:
                    case DataKind.LZ1msmax:
                    case DataKind.LZ630msmax:
                    case DataKind.L1msmax:
                    case DataKind.L10msmax:
                    case DataKind.L630msmax:
                    case DataKind.LA35msmax:
                    case DataKind.LC35msmax:
                    case DataKind.LZ35msmax:
                    case DataKind.LG35msmax:
                    case DataKind.LG1msmax:
                        {
                            // Max, min and peak kinds all use the same Statistics type; which
                            // extreme is reported is decided in CalcEndChannel.
                            Statistics statistics2 = new Statistics();
                            this.N12Statistics.Add(key, statistics2);
                            continue;
                        }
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
                    case DataKind.LA1msmin:
                    case DataKind.LA630msmin:
                    case DataKind.LC1msmin:
                    case DataKind.LC630msmin:
                    case DataKind.LG630msmin:
                    case DataKind.LZ1msmin:
                    case DataKind.LZ630msmin:
                    case DataKind.L1msmin:
                    case DataKind.L10msmin:
                    case DataKind.L630msmin:
                    case DataKind.LA35msmin:
                    case DataKind.LC35msmin:
                    case DataKind.LZ35msmin:
                    case DataKind.LG35msmin:
                    case DataKind.LG1msmin:
                        {
                            Statistics statistics3 = new Statistics();
                            this.N12Statistics.Add(key, statistics3);
                            continue;
                        }
                    case DataKind.Lpeak:
                    case DataKind.LCpeak:
                    case DataKind.LZpeak:
                    case DataKind.LGpeak:
                    case DataKind.LApeak:
                        {
                            Statistics statistics4 = new Statistics();
                            this.N12Statistics.Add(key, statistics4);
                            continue;
                        }
                    case DataKind.LAeq_1s_N1:
                    case DataKind.LAeq_1s_N2:
                    case DataKind.LAeq_1s_N3:
                    case DataKind.LAeq_1s_N4:
                    case DataKind.LAeq_1s_N5:
                        // break leaves only the switch, and since nothing follows it in the loop
                        // body, this ends the pass just as continue does in the other cases.
                        Statistics statistics5 = new Statistics();
                        this.N12Statistics.Add(key, statistics5);
                        break;
                }
            }
        }
        /// <summary>
        /// Runs InitChannel for each channel whose SoundChannel flag is fully set in _SoundChannel.
        /// channels and soundChannels are parallel arrays, so position i pairs
        /// DataAdditionKind.Main with SoundChannel.Main, Sub1 with Sub1 and so on. With only Main
        /// and Sub2 set, for example, accumulators are built for those two channels alone.
        /// </summary>
        public override void Init()
        {
            DataAdditionKind[] channels = { DataAdditionKind.Main, DataAdditionKind.Sub1, DataAdditionKind.Sub2, DataAdditionKind.Sub3 };
            SoundChannel[] soundChannels = { SoundChannel.Main, SoundChannel.Sub1, SoundChannel.Sub2, SoundChannel.Sub3 };
            for (int i = 0; i < channels.Length; i++)
            {
                // The test (flags & f) == f is true only when every bit of f is set, not when just
                // some of them are.
                if ((this._SoundChannel & soundChannels[i]) == soundChannels[i])
                {
                    InitChannel(channels[i]);
                }
            }
        }

        /// <summary>
        /// Writes the final value of each tallied kind of channel oIndex into item and returns that
        /// same item. Energy kinds give Mean times 10, exposure kinds give 10 * log10 of Sum over a
        /// sampling-cycle divisor, and LN kinds give a histogram percentile. Max, min, peak and
        /// LAeq_1s_N kinds give the Statistics extreme. An accumulator with no data yields
        /// Single.MinValue, and every other value is rounded to one decimal by
        /// Common.SingleRoundOff.
        /// </summary>
        private AS60ConversionItem CalcEndChannel(AS60ConversionItem item, DataAdditionKind oIndex)
        {
            // loopNum and samplingNum divide the exposure Sum; both come from 1000 divided by
            // GetSamplingCycle. Cycles of 100 and 200 give 10 and 5 directly. A cycle of 300 gives
            // (int)(1000 / 300) = 3 by truncation, and a cycle of exactly 1000 gives 1. A cycle
            // above 1000, say 2000, leaves loopNum at 1 and sets samplingNum to 0.5 instead.
            int loopNum = 1;
            double samplingNum = 1.0;
            if (_Information.GetSamplingCycle == 100.0)
            {
                loopNum = 10;
            }
            else if (_Information.GetSamplingCycle == 200.0)
            {
                loopNum = 5;
            }
            else if (_Information.GetSamplingCycle > 1000.0)
            {
                // A double is needed here because the divisor drops below 1: 1000 / 4000 = 0.25
                // would become 0 as an int.
                samplingNum = 1000.00/_Information.GetSamplingCycle;
            }
            else
            {
                loopNum = (int)(1000 / _Information.GetSamplingCycle);
            }
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                ReportDisplayItem reportDisplayItem = _ItemReportDisplay[i];
                if (reportDisplayItem.OctaveIndex != oIndex)
                {
                    continue;
                }
                DataKind dataIndex = _ItemReportDisplay.IndexOfReportDisplayItem(i);
                DataKindKey key = DataKindKey.MakeKey(dataIndex, oIndex);
                switch (dataIndex)
                {
                    // Only NoData, LAF, LAS and LAI are named here. LCF and the other
                    // instantaneous kinds match no case in this switch and so add nothing either.
                    case DataKind.NoData:
                    case DataKind.LAF:
                    case DataKind.LAS:
                    case DataKind.LAI:
                        continue;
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
                    case DataKind.LCtm5:
                    case DataKind.LZtm5:
                    case DataKind.LGtm5:
                    case DataKind.Leq_1m:
                    case DataKind.LAeq_1m:
                    case DataKind.LCeq_1m:
                    case DataKind.LZeq_1m:
                    case DataKind.LGeq_1m:
                        // Values were stored divided by 10, so Mean is multiplied by 10 to return
                        // to the input scale. For example, a Mean of 6.54 is written as 65.4. With
                        // no samples, the sentinel Single.MinValue is written instead.
                        item.Add(dataIndex, oIndex, (this.P12Statistics[key].DataNumber > 0) ? Common.SingleRoundOff((float)(this.P12Statistics[key].Mean * 10.0), 1) : Single.MinValue);
                        break;
                    // Exposure kinds are summed rather than averaged: the result is 10 * log10(Sum
                    // / divisor). With a cycle of 500, loopNum is 2, and a Sum of 200 gives 10 *
                    // log10(100) = 20.0.
                    case DataKind.LAE:
                    case DataKind.LCE:
                    case DataKind.LZE:
                    case DataKind.LGE:
                    case DataKind.LE:
                        if (P12Statistics[key].DataNumber > 0)
                        {
                            // The samplingNum branch is taken only for cycles above 1000 on a
                            // machine other than DA40Viewer. For DA40Viewer at such a cycle, the
                            // other branch divides by loopNum, which is still 1 there, so the Sum
                            // is used undivided.
                            if (_Information.GetSamplingCycle > 1000.0 && _Information.MachineName != MachineType.DA40Viewer)
                            {
                                float samplingData;
                                // Sum is narrowed to float before the division and logarithm, so
                                // the result has single precision before rounding.
                                samplingData = (float)(P12Statistics[key].Sum);
                                samplingData = (float)(Math.Log10((samplingData / samplingNum)));
                                samplingData *= 10.0f;
                                item.Add(dataIndex, oIndex, Common.SingleRoundOff(samplingData, 1));
                            }
                            else
                            {
                                float loopData;
                                loopData = (float)(P12Statistics[key].Sum);
                                loopData = (float)(Math.Log10((double)(loopData / loopNum)));
                                loopData *= 10.0f;
                                item.Add(dataIndex, oIndex, Common.SingleRoundOff(loopData, 1));
                            }
                        }
                        else
                        {
                            // An exposure kind with no samples is reported as Single.MinValue, so
                            // no logarithm is taken.
                            item.Add(dataIndex, oIndex, Single.MinValue);
                        }
                        break;
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        // At least 100 samples (DataNumber > 99) are required before any LN value
                        // is reported; fewer give Single.MinValue.
                        if (N12Histogram[key].DataNumber > 99)
                        {
                            // CommonConfig.LN holds the configured percentages for LN1 to LN5,
                            // indexed through DataKindToLNIndex. The histogram is queried at 100
                            // minus that percentage, so a configured 90 gives 10.0, and
                            // IsValidPercent must accept that value first.
                            int index = Common.DataKindToLNIndex(dataIndex);
                            double per = 100.0f - AS60Config.Instance().CommonConfig.LN[index];
                            if (N12Histogram[key].IsValidPercent(per))
                            {
                                // Summary returns an int on the tenths scale the histogram was fed
                                // with, so 655 becomes 65.5 after the division by 10.
                                int ls = N12Histogram[key].Summary(100.0f - AS60Config.Instance().CommonConfig.LN[index]);
                                float dLS = ls;
                                dLS /= 10.0f;
                                item.Add(dataIndex, oIndex, Common.SingleRoundOff(dLS, 1));
                            }
                            else
                            {
                                // A percentage the histogram rejects also yields Single.MinValue,
                                // even when 100 or more samples were collected.
                                item.Add(dataIndex, oIndex, Single.MinValue);
                            }
                        }
                        else
                        {
                            item.Add(dataIndex, oIndex, Single.MinValue);
                        }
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
                    case DataKind.LA10msmax:
                    case DataKind.LC10msmax:
                    case DataKind.LZ10msmax:
                    case DataKind.LG10msmax:
                    case DataKind.LA10smax:
                    case DataKind.LC10smax:
                    case DataKind.LZ10smax:
                    case DataKind.LG10smax:
                    case DataKind.LApeak:
                    case DataKind.LA1msmax:
                    case DataKind.LA630msmax:
                    case DataKind.LC1msmax:
                    case DataKind.LC630msmax:
                    case DataKind.LG630msmax:
                    case DataKind.LZ1msmax:
                    case DataKind.LZ630msmax:
                    case DataKind.L1msmax:
                    case DataKind.L10msmax:
                    case DataKind.L630msmax:
                    case DataKind.LA35msmax:
                    case DataKind.LC35msmax:
                    case DataKind.LZ35msmax:
                    case DataKind.LG35msmax:
                    case DataKind.LG1msmax:
                        // Peak and LAeq_1s_N kinds are grouped with the max kinds, so their result
                        // is the largest value seen, not a mean.
                        item.Add(dataIndex, oIndex, (N12Statistics[key].DataNumber > 0) ? Common.SingleRoundOff(N12Statistics[key].MaxValue, 1) : Single.MinValue);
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
                    case DataKind.LA1msmin:
                    case DataKind.LA630msmin:
                    case DataKind.LC1msmin:
                    case DataKind.LC630msmin:
                    case DataKind.LG630msmin:
                    case DataKind.LZ1msmin:
                    case DataKind.LZ630msmin:
                    case DataKind.L1msmin:
                    case DataKind.L10msmin:
                    case DataKind.L630msmin:
                    case DataKind.LA35msmin:
                    case DataKind.LC35msmin:
                    case DataKind.LZ35msmin:
                    case DataKind.LG35msmin:
                    case DataKind.LG1msmin:
                        // Min kinds report the smallest value seen, rounded to one decimal, or
                        // Single.MinValue when nothing was added.
                        item.Add(dataIndex, oIndex, (N12Statistics[key].DataNumber > 0) ? Common.SingleRoundOff(N12Statistics[key].MinValue, 1) : Single.MinValue);
                        break;
                }
            }
            return item;
        }
        /// <summary>
        /// Builds a new result record and runs CalcEndChannel on it for each enabled channel, so
        /// the values of all channels land in one AS60ConversionItem. CalcEndChannel returns that
        /// same object, so its return value is not needed here.
        /// </summary>
        public override AS60ConversionItem CalcEnd()
        {
            AS60ConversionItem item = new AS60ConversionItem();
            DataAdditionKind[] channels = { DataAdditionKind.Main, DataAdditionKind.Sub1, DataAdditionKind.Sub2, DataAdditionKind.Sub3 };
            SoundChannel[] soundChannels = { SoundChannel.Main, SoundChannel.Sub1, SoundChannel.Sub2, SoundChannel.Sub3 };
            for (int i = 0; i < channels.Length; i++)
            {
                if ((this._SoundChannel & soundChannels[i]) == soundChannels[i])
                {
                    CalcEndChannel(item, channels[i]);
                }
            }
            // MeasTime is copied only in the Normal and Period tally modes. In any other mode, the
            // record keeps the MeasTime a new AS60ConversionItem starts with.
            if (TallyMode == TallyMode.Normal || TallyMode == TallyMode.Period)
            {
                item.MeasTime = MeasurementTime;
            }
            return item;
        }

        /// <summary>
        /// Empties each accumulator used by the report items of channel oIndex, so a new tally
        /// starts from zero. base.CalcStart() runs at the top of every call, so it runs once per
        /// enabled channel: four times with all channels on, not once per tally.
        /// </summary>
        private void CalcStartChannel(DataAdditionKind oIndex)
        {
            base.CalcStart();
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                ReportDisplayItem reportDisplayItem = _ItemReportDisplay[i];
                if (reportDisplayItem.OctaveIndex != oIndex)
                {
                    continue;
                }
                DataKind dataIndex = _ItemReportDisplay.IndexOfReportDisplayItem(i);
                DataKindKey key = DataKindKey.MakeKey(dataIndex, oIndex);
                switch (dataIndex)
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
                    case DataKind.Leq_1s:
                    case DataKind.LAeq_1s:
                    case DataKind.LCeq_1s:
                    case DataKind.LZeq_1s:
                    case DataKind.LGeq_1s:
                    case DataKind.Leq:
                    case DataKind.LE:
                    case DataKind.LCtm5:
                    case DataKind.LZtm5:
                    case DataKind.LGtm5:
                    case DataKind.Leq_1m:
                    case DataKind.LAeq_1m:
                    case DataKind.LCeq_1m:
                    case DataKind.LZeq_1m:
                    case DataKind.LGeq_1m:
                        // The indexer throws KeyNotFoundException for a key Init did not create,
                        // so Init must come before CalcStart for the same report items and
                        // channels.
                        this.P12Statistics[key].Clear();
                        break;
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        this.N12Histogram[key].Clear();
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
                    case DataKind.LA1msmax:
                    case DataKind.LA630msmax:
                    case DataKind.LC1msmax:
                    case DataKind.LC630msmax:
                    case DataKind.LG630msmax:
                    case DataKind.LZ1msmax:
                    case DataKind.LZ630msmax:
                    case DataKind.L1msmax:
                    case DataKind.L10msmax:
                    case DataKind.L630msmax:
                    case DataKind.LA35msmax:
                    case DataKind.LC35msmax:
                    case DataKind.LZ35msmax:
                    case DataKind.LG35msmax:
                    case DataKind.LG1msmax:
                        N12Statistics[key].Clear();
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
                    case DataKind.LA1msmin:
                    case DataKind.LA630msmin:
                    case DataKind.LC1msmin:
                    case DataKind.LC630msmin:
                    case DataKind.LG630msmin:
                    case DataKind.LZ1msmin:
                    case DataKind.LZ630msmin:
                    case DataKind.L1msmin:
                    case DataKind.L10msmin:
                    case DataKind.L630msmin:
                    case DataKind.LA35msmin:
                    case DataKind.LC35msmin:
                    case DataKind.LZ35msmin:
                    case DataKind.LG35msmin:
                    case DataKind.LG1msmin:
                        N12Statistics[key].Clear();
                        break;
                    case DataKind.Lpeak:
                    case DataKind.LCpeak:
                    case DataKind.LZpeak:
                    case DataKind.LGpeak:
                    case DataKind.LApeak:
                        N12Statistics[key].Clear();
                        break;
                    case DataKind.LAeq_1s_N1:
                    case DataKind.LAeq_1s_N2:
                    case DataKind.LAeq_1s_N3:
                    case DataKind.LAeq_1s_N4:
                    case DataKind.LAeq_1s_N5:
                        N12Statistics[key].Clear();
                        break;
                }
            }
        }
        /// <summary>
        /// Resets the tally by running CalcStartChannel for each enabled channel, using the same
        /// parallel-array flag test as Init.
        /// </summary>
        public override void CalcStart()
        {
            DataAdditionKind[] channels = { DataAdditionKind.Main, DataAdditionKind.Sub1, DataAdditionKind.Sub2, DataAdditionKind.Sub3 };
            SoundChannel[] soundChannels = { SoundChannel.Main, SoundChannel.Sub1, SoundChannel.Sub2, SoundChannel.Sub3 };
            for (int i = 0; i < channels.Length; i++)
            {
                if ((this._SoundChannel & soundChannels[i]) == soundChannels[i])
                {
                    this.CalcStartChannel(channels[i]);
                }
            }
        }

        /// <summary>
        /// Feeds one incoming record's values for channel oIndex into the accumulators. It first
        /// finds where this channel's entries start in _Information.DataItem. It then decides which
        /// source kind to read from item for each group of target kinds, reads it with GetCalcItems
        /// and skips any value equal to Single.MinValue.
        /// </summary>
        private void SetStatisticsDataChannel(AS60ConversionItem item, DataAdditionKind oIndex)
        {

            // Each of these names the source kind in the incoming record that feeds one group of
            // target kinds.
            DataKind oldindex_l;
            DataKind oldindex_p12;
            DataKind oldindex_tm5;
            DataKind oldindex_n12;
            DataKind oldindex_lmax;
            DataKind oldindex_lmin;
            DataKind oldindex_lpeak;
            DataKind oldindex_leq1s;
            int i = 0;
            // Finds the first DataItem whose Addition equals oIndex. i stays at that position and
            // is the base for the offsets below, so an entry must exist for every enabled channel.
            for (i = 0; i < _Information.DataItem.Count; i++)
            {
                if (oIndex == _Information.DataItem[i].Addition)
                {
                    break;
                }
            }
            // By default every source slot points at this first entry, so with a single calc item
            // every kind reads the same source value.
            oldindex_n12 = _Information.DataItem[i].Index;
            oldindex_l = _Information.DataItem[i].Index;
            oldindex_p12 = _Information.DataItem[i].Index;
            oldindex_tm5 = _Information.DataItem[i].Index;
            oldindex_lmax = _Information.DataItem[i].Index;
            oldindex_lmin = _Information.DataItem[i].Index;
            oldindex_lpeak = _Information.DataItem[i].Index;
            oldindex_leq1s = _Information.DataItem[i].Index;

            // With more than one calc item, the channel's sources sit at fixed offsets from i.
            // Energy and exposure kinds read +1, max +2, min +3, peak +4, and both the tm5 kinds
            // and the one-second slot read +5; LN kinds always read the first entry. For example,
            // if the Sub1 entries start at position 6, max values come from the kind at position
            // 8.
            if (item.CalcItems.Count > 1)
            {
                oldindex_p12 = _Information.DataItem[i + 1].Index;
                oldindex_tm5 = _Information.DataItem[i + 5].Index;
                oldindex_lmax = _Information.DataItem[i + 2].Index;
                oldindex_lmin = _Information.DataItem[i + 3].Index;
                oldindex_lpeak = _Information.DataItem[i + 4].Index;
                oldindex_leq1s = _Information.DataItem[i + 5].Index;
            }

            for (int j = 0; j < _ItemReportDisplay.Count; j++)
            {
                ReportDisplayItem reportDisplayItem = _ItemReportDisplay[j];
                if (reportDisplayItem.OctaveIndex != oIndex)
                {
                    continue;
                }
                // oldindex_l is reused as the current target kind. It names what is stored, while
                // the other oldindex_ variables name what is read.
                oldindex_l = _ItemReportDisplay.IndexOfReportDisplayItem(j);
                DataKindKey key = DataKindKey.MakeKey(oldindex_l, oIndex);
                float calcitems;
                switch (oldindex_l)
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
                        continue;
                    // LAeq, LZeq and Leq read the +1 slot. The value is divided by 10 before it
                    // goes into PowerStatistics, matching the multiplication by 10 applied on
                    // output.
                    case DataKind.LAeq:
                    case DataKind.LZeq:
                    case DataKind.Leq:
                        calcitems = item.GetCalcItems(oldindex_p12, oIndex);
                        if (calcitems == Single.MinValue)
                        {
                            continue;
                        }
                        this.P12Statistics[key].Add((double)calcitems / 10.0f);
                        break;
                    case DataKind.LGeq:
                        // LGeq reads the +5 slot only when that slot itself holds LGeq, and
                        // otherwise falls back to the +1 slot. LCeq below follows the same rule
                        // with LCeq.
                        if (oldindex_leq1s == DataKind.LGeq)
                        {
                            calcitems = item.GetCalcItems(oldindex_leq1s, oIndex);
                        }
                        else
                        {
                            calcitems = item.GetCalcItems(oldindex_p12, oIndex);
                        }

                        if (calcitems == Single.MinValue)
                        {
                            continue;
                        }
                        this.P12Statistics[key].Add((double)calcitems / 10.0f);
                        break;
                    case DataKind.LCeq:
                        if (oldindex_leq1s == DataKind.LCeq)
                        {
                            calcitems = item.GetCalcItems(oldindex_leq1s, oIndex);
                            if (calcitems == Single.MinValue)
                            {
                                continue;
                            }
                            this.P12Statistics[key].Add((double)calcitems / 10.0f);
                        }
                        else
                        {
                            calcitems = item.GetCalcItems(oldindex_p12, oIndex);
                            if (calcitems == Single.MinValue)
                            {
                                continue;
                            }
                            this.P12Statistics[key].Add((double)calcitems / 10.0f);
                        }

                        break;
                    // LAIeq is grouped with the tm5 kinds, so it reads the +5 slot rather than the
                    // +1 slot used by the other energy kinds.
                    case DataKind.LAIeq:
                    case DataKind.LAtm5:
                    case DataKind.LCtm5:
                    case DataKind.LZtm5:
                    case DataKind.LGtm5:
                        calcitems = item.GetCalcItems(oldindex_tm5, oIndex);
                        if (calcitems == Single.MinValue)
                        {
                            continue;
                        }
                        this.P12Statistics[key].Add((double)calcitems / 10.0f);
                        break;
                    case DataKind.LAE:
                    case DataKind.LCE:
                    case DataKind.LZE:
                    case DataKind.LGE:
                    case DataKind.LE:
                        // Exposure kinds store the same value divided by 10 as the energy kinds;
                        // they differ only in how CalcEndChannel reads the accumulator back.
                        calcitems = item.GetCalcItems(oldindex_p12, oIndex);
                        if (calcitems == Single.MinValue)
                        {
                            continue;
                        }
                        this.P12Statistics[key].Add((double)calcitems / 10.0f);
                        break;
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        calcitems = item.GetCalcItems(oldindex_n12, oIndex);
                        if (calcitems == Single.MinValue)
                        {
                            continue;
                        }
                        // The histogram takes ints on a tenths scale: 65.47 becomes 654.7, and the
                        // cast truncates it to 654, which is reported as 65.4.
                        float data = calcitems * 10.0f;
                        this.N12Histogram[key].Add((int)data);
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
                    case DataKind.LA1msmax:
                    case DataKind.LA630msmax:
                    case DataKind.LC1msmax:
                    case DataKind.LC630msmax:
                    case DataKind.LG630msmax:
                    case DataKind.LZ1msmax:
                    case DataKind.LZ630msmax:
                    case DataKind.L1msmax:
                    case DataKind.L10msmax:
                    case DataKind.L630msmax:
                    case DataKind.LA35msmax:
                    case DataKind.LC35msmax:
                    case DataKind.LZ35msmax:
                    case DataKind.LG35msmax:
                    case DataKind.LG1msmax:
                        // Max, min and peak groups store the value unscaled, so CalcEndChannel
                        // rounds what it reads directly.
                        calcitems = item.GetCalcItems(oldindex_lmax, oIndex);
                        if (calcitems == Single.MinValue)
                        {
                            continue;
                        }
                        this.N12Statistics[key].Add(calcitems);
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
                    case DataKind.LA1msmin:
                    case DataKind.LA630msmin:
                    case DataKind.LC1msmin:
                    case DataKind.LC630msmin:
                    case DataKind.LG630msmin:
                    case DataKind.LZ1msmin:
                    case DataKind.LZ630msmin:
                    case DataKind.L1msmin:
                    case DataKind.L10msmin:
                    case DataKind.L630msmin:
                    case DataKind.LA35msmin:
                    case DataKind.LC35msmin:
                    case DataKind.LZ35msmin:
                    case DataKind.LG35msmin:
                    case DataKind.LG1msmin:
                        calcitems = item.GetCalcItems(oldindex_lmin, oIndex);
                        if (calcitems == Single.MinValue)
                        {
                            continue;
                        }
                        this.N12Statistics[key].Add(calcitems);
                        break;
                    case DataKind.Lpeak:
                    case DataKind.LCpeak:
                    case DataKind.LZpeak:
                    case DataKind.LGpeak:
                    case DataKind.LApeak:
                        calcitems = item.GetCalcItems(oldindex_lpeak, oIndex);
                        if (calcitems == Single.MinValue)
                        {
                            continue;
                        }
                        this.N12Statistics[key].Add(calcitems);
                        break;
                    case DataKind.LAeq_1s_N1:
                    case DataKind.LAeq_1s_N2:
                    case DataKind.LAeq_1s_N3:
                    case DataKind.LAeq_1s_N4:
                    case DataKind.LAeq_1s_N5:
                        // LAeq_1s_N kinds read the +5 slot. They skip a missing value by not
                        // adding it instead of using continue, which has the same outcome.
                        calcitems = item.GetCalcItems(oldindex_leq1s, oIndex);
                        if (calcitems != Single.MinValue)
                        {
                            this.N12Statistics[key].Add(calcitems);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Entry point for each record of the tally. A record is not tallied if it is flagged
        /// NoData, has a MeasTime of zero or less, or has an EventDateTime in the invalid list.
        /// Otherwise the base class handles it first, and then each enabled channel is fed through
        /// SetStatisticsDataChannel.
        /// </summary>
        public override void SetStatisticsData(AS60ConversionItem item)
        {
            // The flag test rejects a record whenever its NoData bit is set, whatever other
            // Supplement bits it carries.
            if ((item.Supplement & DataSup.NoData) == DataSup.NoData)
            {
                return;
            }
            TimeSpan span = item.MeasTime;
            // A zero or negative measuring time leaves the record untouched and untallied.
            if (span.TotalMilliseconds <= 0.0)
            {
                return;
            }

            // A record found in the invalid list is marked by assigning DataSup.Invalid, which
            // replaces any other Supplement flags. It then reaches neither the base class nor the
            // accumulators.
            if (_Information.InvalidList.IsExist(item.EventDateTime))
            {
                item.Supplement = DataSup.Invalid;
                return;
            }
            // base.SetStatisticsData runs only for records that passed all three checks above, and
            // before any channel accumulator is fed.
            base.SetStatisticsData(item);
            DataAdditionKind[] channels = { DataAdditionKind.Main, DataAdditionKind.Sub1, DataAdditionKind.Sub2, DataAdditionKind.Sub3 };
            SoundChannel[] soundChannels = { SoundChannel.Main, SoundChannel.Sub1, SoundChannel.Sub2, SoundChannel.Sub3 };
            for (int i = 0; i < channels.Length; i++)
            {
                if ((this._SoundChannel & soundChannels[i]) == soundChannels[i])
                {
                    this.SetStatisticsDataChannel(item, channels[i]);
                }
            }
        }
    }
}
