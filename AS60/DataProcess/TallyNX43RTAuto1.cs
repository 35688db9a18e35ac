/*
 * Accumulates per-channel level statistics over a series of AS60ConversionItem records and turns
 * them into one summary item. Init resolves the source data kinds from _Information and creates
 * one accumulator per displayed (data kind, channel) pair in three dictionaries: power statistics
 * for Leq and exposure kinds, plain statistics for max, min, peak and LAeq_1s_N kinds, and
 * histograms for LN kinds. CalcStart clears those accumulators, SetStatisticsData feeds each
 * incoming item into them, and CalcEnd reads them back into a new item, writing float.MinValue
 * where nothing usable was gathered. All four walk the same channels in the same order: flagged
 * sound channels, then POA, then band channels chosen by analysis mode and machine type, so Init
 * must run first.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Drameza.ELVERIX.AS60.CLCalculation;

namespace Drameza.ELVERIX.AS60.DataProcess 
{
    /// <summary>
    /// Keeps its state in the three dictionaries below, keyed by DataKindKey values made from a
    /// display item's data kind and its channel. The dictionaries are filled only in InitChannel,
    /// and every later phase reads them through the indexer, which throws KeyNotFoundException for
    /// a missing key. The key built for a given display item therefore has to be the same in every
    /// phase.
    /// </summary>
    public class TallyNX43RTAuto1 : TallyStatisticsBase
    {
        /// <summary>　レベル演算統計用辞書 </summary>
        /// <remarks>  レベル演算はエネルギー平均 </remarks>
        Dictionary<DataKindKey, PowerStatistics> POctStatistics =
            new Dictionary<DataKindKey, PowerStatistics>(CommonConst.DataKindComp);
        /// <summary>　通常データ統計用辞書 </summary>
        Dictionary<DataKindKey, Statistics> NOctStatistics =
            new Dictionary<DataKindKey, Statistics>(CommonConst.DataKindComp);
        /// <summary>　通常データヒストグラム用辞書 </summary>
        Dictionary<DataKindKey, Histogram> NOctHistogram =
            new Dictionary<DataKindKey, Histogram>(CommonConst.DataKindComp);

        /// <summary>
        /// Source data kinds resolved by Init from the measurement settings.
        /// SetStatisticsDataChannel picks among them per channel to decide which value of an
        /// incoming item feeds each accumulator. The Lp fields hold the level kind for the main and
        /// three sub channels. LpBandIndex and LpBand2Index hold the single level kind used by POA,
        /// RT1 and RT2 band channels.
        /// </summary>
        DataKind LpMainIndex, LpSub1Index, LpSub2Index, LpSub3Index, LpBandIndex, LpBand2Index;
        /// <summary>
        /// Leq source kinds per channel. They feed LAeq, LZeq, Leq and the exposure kinds, and also
        /// LCeq and LGeq unless the channel's Lp kind is itself that kind.
        /// </summary>
        DataKind LeqMainIndex, LeqSub1Index, LeqSub2Index, LeqSub3Index;
        /// <summary>
        /// Maximum source kinds. Every max-type display kind on a main or sub channel reads its
        /// value from these, whatever weighting or time constant its own name carries.
        /// </summary>
        DataKind MaxMainIndex, MaxSub1Index, MaxSub2Index, MaxSub3Index;
        /// <summary>
        /// Minimum source kinds, used for every min-type display kind in the same way as the
        /// maximum ones.
        /// </summary>
        DataKind MinMainIndex, MinSub1Index, MinSub2Index, MinSub3Index;

        /// <summary>
        /// CH初期化
        /// </summary>
        /// <param name="oIndex">対象ch</param>
        public void InitChannel(DataAdditionKind oIndex)
        {
            // 画面表示データ
            for (int i = 0; i < this._ItemReportDisplay.Count; i++)
            {
                // Every display item is scanned on each call, so a channel gets accumulators only
                // for the items whose OctaveIndex names that channel.
                ReportDisplayItem vRDIItem = this._ItemReportDisplay[i];

                if (vRDIItem.OctaveIndex == oIndex)
                {
                    // データ種別のインデックスは、画面表示設定のインデックス情報から取得する
                    DataKind vIndex = this._ItemReportDisplay[i].DataIndex;
                    // The key pairs the item's data kind with this channel, so the same kind shown
                    // for two channels gets two separate accumulators. The dictionaries compare
                    // keys with CommonConst.DataKindComp.
                    DataKindKey vkey = DataKindKey.MakeKey(vIndex, oIndex);

                    // The case chosen decides which dictionary receives an accumulator.
                    // CalcStartChannel, SetStatisticsDataChannel and CalcEndChannel later index
                    // the same dictionary with the same key, so the kind groups here have to stay
                    // in step with theirs.
                    switch (vIndex)
                    {     
                        // 処理対象外
                        case DataKind.NoData :
                        // VA加重
                        case DataKind.LAF  :
                        case DataKind.LAS  :
                        case DataKind.LAI  :
                        case DataKind.LCF  :
                        case DataKind.LCS  :
                        case DataKind.LCI  :
                        case DataKind.LZF  :
                        case DataKind.LZS  :
                        case DataKind.LZI  :
                        case DataKind.LGF  :
                        case DataKind.LGS  :
                        case DataKind.LGI  :
                            // Instantaneous weighted levels get no accumulator. Neither does any
                            // kind not named in a case, since the switch has no default branch.
                            break;
                        // パワー演算(PowerStatistics)
                        case DataKind.LAeq :
                        case DataKind.LAE  :
                        case DataKind.LAIeq:
                        case DataKind.LAtm5:

                        case DataKind.LCeq :
                        case DataKind.LCE  :
                        case DataKind.LCtm5:

                        case DataKind.LZeq :
                        case DataKind.LZE  :
                        case DataKind.LZtm5:

                        case DataKind.LGeq :
                        case DataKind.LGE  :
                        case DataKind.LGtm5:

                        case DataKind.Leq  :
                        case DataKind.LE   :
                            // Dictionary.Add throws ArgumentException when the key already exists.
                            // Each (kind, channel) pair may therefore appear only once among the
                            // display items, and Init may run only once per instance, because
                            // nothing here empties the dictionaries first.
                            this.POctStatistics.Add(vkey, new PowerStatistics());
                            break;
                        // LN(Histogram)
                        case DataKind.LN1:
                        case DataKind.LN2:
                        case DataKind.LN3:
                        case DataKind.LN4:
                        case DataKind.LN5:
                            // The histogram is built with -100 and 2600. The values
                            // SetStatisticsDataChannel later adds to it are levels multiplied by
                            // 10 and truncated to int, and CalcEndChannel divides the histogram
                            // result by 10 again.
                            this.NOctHistogram.Add(vkey,
                                new Histogram(-100, 2600));
                            break;
                        // LpMax(Statistics)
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
                        
                        case DataKind.Lmax :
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
                            // Maximum kinds of every weighting, time constant and millisecond
                            // variant share the plain Statistics type with the minimum, peak and
                            // LAeq_1s_N kinds below. Only the statistic that CalcEndChannel reads
                            // from them differs.
                            this.NOctStatistics.Add(vkey, new Statistics());
                            break;
                        // LpMin(Statistics)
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
                        
                        case DataKind.Lmin :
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
                            // Minimum kinds get the same Statistics accumulator. CalcEndChannel
                            // reads their MinValue instead of MaxValue.
                            this.NOctStatistics.Add(vkey, new Statistics());
                            break;
                        // LCpeak等(Statistics)
                        case DataKind.Lpeak:
                        case DataKind.LCpeak:
                        case DataKind.LZpeak:
                        case DataKind.LGpeak:
                        case DataKind.LApeak:
                            // Peak kinds also get a Statistics accumulator.
                            // SetStatisticsDataChannel feeds the non-A peak kinds only on main and
                            // sub channels, so on POA and band channels those stay empty and
                            // CalcEndChannel reports float.MinValue for them.
                            this.NOctStatistics.Add(vkey, new Statistics());
                            break;
                        // LAeqn(Statistics)
                        case DataKind.LAeq_1s_N1:
                        case DataKind.LAeq_1s_N2:
                        case DataKind.LAeq_1s_N3:
                        case DataKind.LAeq_1s_N4:
                        case DataKind.LAeq_1s_N5:
                            // LAeq_1s_N kinds are fed with the channel's Lp source value, and
                            // CalcEndChannel reports the largest one through MaxValue.
                            this.NOctStatistics.Add(vkey, new Statistics());
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 集計初期化
        /// </summary>
        public override void Init()
        {
            // The band frequency is passed to Common.IsDisableLowerFrequency. The answer matters
            // only for NX63RT, where a true result selects the HPF variants of the band lists
            // below.
            bool isLowerFrequency = Common.IsDisableLowerFrequency(this._Information.Band_Frequency);
            
            // The level kind is looked up by name: "L" followed by the frequency attribute and
            // then the time attribute. A frequency attribute "A" with a time attribute "F" would
            // give "LAF". SetStatisticsDataChannel reads this kind for LN histograms, for
            // LAeq_1s_N, and through vPeakIndex for the LCeq and LGeq checks.
            this.LpMainIndex = Common.StringToDataKind("L" + this._Information.AttributeFreqMain + this._Information.AttributeTimeMain);
            this.LpSub1Index = Common.StringToDataKind("L" + this._Information.AttributeFreqSub1 + this._Information.AttributeTimeSub1);
            this.LpSub2Index = Common.StringToDataKind("L" + this._Information.AttributeFreqSub2 + this._Information.AttributeTimeSub2);
            this.LpSub3Index = Common.StringToDataKind("L" + this._Information.AttributeFreqSub3 + this._Information.AttributeTimeSub3);
            // Band channels use one level kind for every statistic. POA and RT1 channels read this
            // one.
            this.LpBandIndex = Common.StringToDataKind("L" + this._Information.Band_Frequency + this._Information.Band_Time);
            // RT2 channels share the band frequency but take the second band time attribute.
            this.LpBand2Index = Common.StringToDataKind("L" + this._Information.Band_Frequency + this._Information.Band2_Time);

            // Leq, Lmax and Lmin source kinds come from Common.GetDataKindIndex. That method is
            // also given the machine type and the requested DataDisplayKind, together with the
            // same frequency and time attribute pairs used for the Lp kinds.
            this.LeqMainIndex = Common.GetDataKindIndex(this._Information.MachineName, this._Information.AttributeFreqMain, this._Information.AttributeTimeMain, DataDisplayKind.Leq);
            this.LeqSub1Index = Common.GetDataKindIndex(this._Information.MachineName, this._Information.AttributeFreqSub1, this._Information.AttributeTimeSub1, DataDisplayKind.Leq);
            this.LeqSub2Index = Common.GetDataKindIndex(this._Information.MachineName, this._Information.AttributeFreqSub2, this._Information.AttributeTimeSub2, DataDisplayKind.Leq);
            this.LeqSub3Index = Common.GetDataKindIndex(this._Information.MachineName, this._Information.AttributeFreqSub3, this._Information.AttributeTimeSub3, DataDisplayKind.Leq);
            
            // Maximum source kinds use the same attribute pairs as the Leq ones but request
            // DataDisplayKind.Lmax.
            this.MaxMainIndex = Common.GetDataKindIndex(this._Information.MachineName, this._Information.AttributeFreqMain, this._Information.AttributeTimeMain, DataDisplayKind.Lmax);
            this.MaxSub1Index = Common.GetDataKindIndex(this._Information.MachineName, this._Information.AttributeFreqSub1, this._Information.AttributeTimeSub1, DataDisplayKind.Lmax);
            this.MaxSub2Index = Common.GetDataKindIndex(this._Information.MachineName, this._Information.AttributeFreqSub2, this._Information.AttributeTimeSub2, DataDisplayKind.Lmax);
            this.MaxSub3Index = Common.GetDataKindIndex(this._Information.MachineName, this._Information.AttributeFreqSub3, this._Information.AttributeTimeSub3, DataDisplayKind.Lmax);

            // Minimum source kinds use the same pairs again with DataDisplayKind.Lmin.
            this.MinMainIndex = Common.GetDataKindIndex(this._Information.MachineName, this._Information.AttributeFreqMain, this._Information.AttributeTimeMain, DataDisplayKind.Lmin);
            this.MinSub1Index = Common.GetDataKindIndex(this._Information.MachineName, this._Information.AttributeFreqSub1, this._Information.AttributeTimeSub1, DataDisplayKind.Lmin);
            this.MinSub2Index = Common.GetDataKindIndex(this._Information.MachineName, this._Information.AttributeFreqSub2, this._Information.AttributeTimeSub2, DataDisplayKind.Lmin);
            this.MinSub3Index = Common.GetDataKindIndex(this._Information.MachineName, this._Information.AttributeFreqSub3, this._Information.AttributeTimeSub3, DataDisplayKind.Lmin);

            // Main
            if ((this._SoundChannel & SoundChannel.Main) == SoundChannel.Main)
                InitChannel(DataAdditionKind.Main);
            // Sub1
            if ((this._SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                InitChannel(DataAdditionKind.Sub1);
            // Sub2
            if ((this._SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                InitChannel(DataAdditionKind.Sub2);
            // Sub3
            if ((this._SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                InitChannel(DataAdditionKind.Sub3);
            // POA
            if (_Information.DataItem.IsValid(DataAdditionKind.POA))
                InitChannel(DataAdditionKind.POA);

            // ParallelはMain,Sub1,Sub2,Sub3のみチェック
            if ("Octave" == this._Information.AnalysisMode)
            {
                // Band channels are initialised only in the three analysis modes named here, and
                // the mode is compared as an exact, case-sensitive string. Any other AnalysisMode
                // value leaves only the main, sub and POA channels with accumulators.
                DataAdditionKind[] GetOctaveSetup1_63RTList;
                // NX63RT has its own band lists, and the HPF variants are used when
                // isLowerFrequency is true. Every other machine uses the plain RT1 list.
                if (_Information.MachineName == MachineType.NX63RT)
                    GetOctaveSetup1_63RTList = isLowerFrequency ? CommonConst.HPFOctave1_63ListRT1 : CommonConst.Octave1_63ListRT1;
                else
                    GetOctaveSetup1_63RTList = CommonConst.Octave1_ListRT1;

                // POA is filtered out because the IsValid check above already handled it.
                // Initialising it a second time would make Dictionary.Add throw on the duplicate
                // keys. When POA is not valid, the filter keeps it out here too, which matches the
                // other phases.
                foreach (DataAdditionKind nIndex in GetOctaveSetup1_63RTList.Where(i => i != DataAdditionKind.POA))
                    InitChannel(nIndex);

                // The second band list, for RT2-type channels, is added only when Additional_Band
                // is exactly "On".
                if ("On" == _Information.Additional_Band)
                {
                    if (_Information.MachineName == MachineType.NX63RT)
                        GetOctaveSetup1_63RTList = isLowerFrequency ? CommonConst.HPFOctave1_63ListRT2 : CommonConst.Octave1_63ListRT2;
                    else
                        GetOctaveSetup1_63RTList = CommonConst.Octave1_ListRT2;

                    foreach (DataAdditionKind nIndex in GetOctaveSetup1_63RTList.Where(i => i != DataAdditionKind.POA))
                        InitChannel(nIndex);
                }
            }
            else if ("1/3 Octave" == this._Information.AnalysisMode)
            {
                // Same structure as the octave branch, but drawn from the 1/3-octave lists.
                DataAdditionKind[] GetOctaveSetup3_63RTList;
                if (_Information.MachineName == MachineType.NX63RT)
                    GetOctaveSetup3_63RTList = isLowerFrequency ? CommonConst.HPFOctave3_63ListRT1 : CommonConst.Octave3_63ListRT1;
                else
                    GetOctaveSetup3_63RTList = CommonConst.Octave3_ListRT1;

                // POA is excluded here for the same reason as in the octave branch.
                foreach (DataAdditionKind nIndex in GetOctaveSetup3_63RTList.Where(i => i != DataAdditionKind.POA))
                    InitChannel(nIndex);

                // As in the octave branch, the RT2 list is added only when Additional_Band is
                // exactly "On".
                if ("On" == this._Information.Additional_Band)
                {
                    if (_Information.MachineName == MachineType.NX63RT)
                        GetOctaveSetup3_63RTList = isLowerFrequency ? CommonConst.HPFOctave3_63ListRT2 : CommonConst.Octave3_63ListRT2;
                    else
                        GetOctaveSetup3_63RTList = CommonConst.Octave3_ListRT2;

                    foreach (DataAdditionKind nIndex in GetOctaveSetup3_63RTList.Where(i => i != DataAdditionKind.POA))
                        InitChannel(nIndex);
                }

            }
            else if ("Octave + 1/3 Octave" == this._Information.AnalysisMode)
            {
                // In the combined mode the RT1 channels come from the octave lists and the RT2
                // channels from the 1/3-octave lists. Both are always initialised, and
                // Additional_Band is not consulted.
                DataAdditionKind[] GetOctaveSetup1_63RTList;
                if (_Information.MachineName == MachineType.NX63RT)
                    GetOctaveSetup1_63RTList = isLowerFrequency ? CommonConst.HPFOctave1_63ListRT1 : CommonConst.Octave1_63ListRT1;
                else
                    GetOctaveSetup1_63RTList = CommonConst.Octave1_ListRT1;

                foreach (DataAdditionKind nIndex in GetOctaveSetup1_63RTList.Where(i => i != DataAdditionKind.POA))
                    InitChannel(nIndex);

                // The variable keeps its octave-list name but from here holds the 1/3-octave RT2
                // list.
                if (_Information.MachineName == MachineType.NX63RT)
                    GetOctaveSetup1_63RTList = isLowerFrequency ? CommonConst.HPFOctave3_63ListRT2 : CommonConst.Octave3_63ListRT2;
                else
                    GetOctaveSetup1_63RTList = CommonConst.Octave3_ListRT2;

                foreach (DataAdditionKind nIndex in GetOctaveSetup1_63RTList.Where(i => i != DataAdditionKind.POA))
                    InitChannel(nIndex);
            }
        }

        /// <summary>
        /// データ種別(時間、周波数、...)ごとの最終演算
        /// </summary>
        /// <param name="item">集計結果格納用</param>
        /// <param name="oIndex">チャンネル</param>
        private AS60ConversionItem CalcEndChannel(AS60ConversionItem item, DataAdditionKind oIndex)
        {
            // eventCount and samplingCyclem_Per1 are the divisors used for the exposure kinds
            // below, and for a given cycle at most one of them departs from 1. A 100 ms cycle
            // gives eventCount 10 and a 200 ms cycle gives 5. Any cycle up to 1000 ms other than
            // those sets eventCount to MSecsPerSec divided by the cycle, truncated to int.
            int eventCount = 1;
            double samplingCyclem_Per1 = 1;
            if (this._Information.GetSamplingCycle == 100)          // 100.00ms
                eventCount = 10;            
            else if (this._Information.GetSamplingCycle == 200)     // 200.00ms
                eventCount = 5;
            else
            {
                // For cycles longer than 1000 ms, eventCount stays 1 and the quotient goes into
                // the double samplingCyclem_Per1 instead. That divisor is used only when the
                // machine is not DA40Viewer.
                if (this._Information.GetSamplingCycle > 1000)      // Bigger than 1000ms
                    samplingCyclem_Per1 = CommonDef.MSecsPerSec / this._Information.GetSamplingCycle;
                else
                    eventCount = (int)(CommonDef.MSecsPerSec / this._Information.GetSamplingCycle);  // Other
            }

            // Output follows the display list order, and only items of this channel are written
            // into the shared item.
            for (int vCount = 0; vCount < this._ItemReportDisplay.Count; vCount++)
            {   // 画面表示データ
                ReportDisplayItem vItem = this._ItemReportDisplay[vCount];
                if (vItem.OctaveIndex == oIndex)
                {
                    // The kind comes from IndexOfReportDisplayItem, while InitChannel reads the
                    // DataIndex property. Both must give the same kind for the key to be found.
                    DataKind vIdx = this._ItemReportDisplay.IndexOfReportDisplayItem(vCount);
                    DataKindKey vKey = DataKindKey.MakeKey(vIdx, oIndex);
                    
                    // Each case writes exactly one value: either the statistic or float.MinValue
                    // when the accumulator is empty. Kinds not named in any case write nothing.
                    switch (vIdx)
                    {
                        // 処理対象外
                        case DataKind.NoData : break;
                        // VA加重
                        case DataKind.LAF  : break;
                        case DataKind.LAS  : break;
                        // レベル演算
                        case DataKind.LAI  :
                        case DataKind.LAeq :
                        case DataKind.LAIeq:
                        case DataKind.LCeq :
                        case DataKind.LZeq :
                        case DataKind.LGeq :
                        case DataKind.LAtm5:
                        case DataKind.Leq_1s  :
                        case DataKind.LAeq_1s :
                        case DataKind.LCeq_1s :
                        case DataKind.LZeq_1s :
                        case DataKind.LGeq_1s :
                        case DataKind.Leq :
                        case DataKind.LCtm5:
                        case DataKind.LZtm5:
                        case DataKind.LGtm5:
                        case DataKind.Leq_1m  :
                        case DataKind.LAeq_1m :
                        case DataKind.LCeq_1m :
                        case DataKind.LZeq_1m :
                        case DataKind.LGeq_1m :
                            // Level kinds report the accumulator's Mean. SetStatisticsDataChannel
                            // fed it values divided by 10, so multiplying by 10 restores the
                            // scale: a Mean of 6.53 becomes 65.3 after SingleRoundOff to one
                            // decimal.
                            if (this.POctStatistics[vKey].DataNumber > 0)
                            {   // Output (dB) * 10   
                                item.Add(vIdx, oIndex, Common.SingleRoundOff((this.POctStatistics[vKey].Mean) * 10 , 1));
                            }
                            else
                                item.Add(vIdx, oIndex, float.MinValue);
                            // An empty accumulator writes float.MinValue, the same marker
                            // SetStatisticsDataChannel treats as a missing input value.
                            break;
                        // レベル演算 積分時間
                        case DataKind.LAE  :
                        case DataKind.LCE  :
                        case DataKind.LZE  :
                        case DataKind.LGE  :
                        case DataKind.LE   :
                            // Exposure kinds use the accumulator's Sum rather than its Mean, so
                            // the result depends on how many samples arrived during the period.
                            if (this.POctStatistics[vKey].DataNumber > 0)
                            {   // Output (dB) * 10                                    
                                // Long sampling cycles divide the sum by samplingCyclem_Per1,
                                // except on DA40Viewer, which always takes the eventCount branch.
                                // For cycles above 1000 ms eventCount is still 1, so DA40Viewer
                                // then takes the logarithm of the undivided sum.
                                if (this._Information.GetSamplingCycle > 1000 && this._Information.MachineName != MachineType.DA40Viewer)
                                {
                                    float vLTm1 = (float)(this.POctStatistics[vKey].Sum);
                                    // Worked example: a Sum of 2.0e6 with samplingCyclem_Per1 of
                                    // 0.5 gives Log10(4.0e6), about 6.602. The factor of 10 makes
                                    // that 66.02, which is rounded to 66.0.
                                    vLTm1 = (float)Math.Log10(vLTm1 / samplingCyclem_Per1);
                                    vLTm1 *= 10;
                                    item.Add(vIdx, oIndex, Common.SingleRoundOff(vLTm1 , 1));
                                }
                                else
                                {
                                    float vLTm1 = (float)(this.POctStatistics[vKey].Sum);
                                    // With a 100 ms cycle eventCount is 10, so a Sum of 1.0e7
                                    // gives Log10(1.0e6) = 6 and a result of 60.0. The Sum is cast
                                    // to float before dividing, so very large sums lose precision
                                    // at that step.
                                    vLTm1 = (float)Math.Log10((vLTm1 / eventCount));
                                    vLTm1 *= 10;
                                    item.Add(vIdx, oIndex, Common.SingleRoundOff(vLTm1 , 1));
                                }
                            }
                            else
                                item.Add(vIdx, oIndex, float.MinValue);
                            break;
                        // LN(Histogram)
                        case DataKind.LN1:
                        case DataKind.LN2:
                        case DataKind.LN3:
                        case DataKind.LN4:
                        case DataKind.LN5:
                            // LN values need more than 99 samples, that is at least 100, in the
                            // histogram. With fewer, the item gets float.MinValue even though some
                            // data was gathered.
                            if (this.NOctHistogram[vKey].DataNumber > 99)
                            {
                                // The position of the LN kind selects which configured entry of
                                // CommonConfig.LN applies.
                                int nIndex = Common.DataKindToLNIndex(vIdx);

                                // The configured value is turned into its complement, so a
                                // configured 5 asks the histogram for 95. The Summary call below
                                // passes the same expression again rather than this variable.
                                double lnPrecent = 100f - AS60Config.Instance().CommonConfig.LN[nIndex];

                                // IsValidPercent guards the Summary call, and a percentile it
                                // rejects is written as float.MinValue.
                                if (this.NOctHistogram[vKey].IsValidPercent(lnPrecent))
                                {
                                    // Output (dB) * 10                                    
                                    int vLN = this.NOctHistogram[vKey].Summary(100f - AS60Config.Instance().CommonConfig.LN[nIndex]);
                                
                                    float vLnResult = vLN;

                                    // The histogram holds levels multiplied by 10 as integers, so
                                    // dividing by 10 restores the level: a Summary result of 655
                                    // is written as 65.5.
                                    vLnResult /= 10;

                                    item.Add(vIdx, oIndex, Common.SingleRoundOff(vLnResult , 1));
                                }
                                else
                                    item.Add(vIdx, oIndex, float.MinValue);
                            }
                            else
                                item.Add(vIdx, oIndex, float.MinValue);
                            break;
                        
                        // LpMax(Statistics)
                        case DataKind.LAFmax  :
                        case DataKind.LASmax  :
                        case DataKind.LAImax  :
                            
                        case DataKind.LCFmax  :
                        case DataKind.LCSmax  :
                        case DataKind.LCImax  :

                        case DataKind.LZFmax  :
                        case DataKind.LZSmax  :
                        case DataKind.LZImax  :

                        case DataKind.LGFmax  :
                        case DataKind.LGSmax  :
                        case DataKind.LGImax  :
                            
                        case DataKind.Lpeak   :
                        case DataKind.LCpeak  :
                        case DataKind.LZpeak  :
                        case DataKind.LGpeak  :
                    
                        case DataKind.LAeq_1s_N1:
                        case DataKind.LAeq_1s_N2:
                        case DataKind.LAeq_1s_N3:
                        case DataKind.LAeq_1s_N4:
                        case DataKind.LAeq_1s_N5:
                            // Max kinds of every weighting, the non-A peak kinds and LAeq_1s_N
                            // report the largest value fed during the period, rounded to one
                            // decimal. Those values were stored unscaled, so no factor of 10 is
                            // applied.
                            if (this.NOctStatistics[vKey].DataNumber > 0)
                                item.Add(vIdx, oIndex, Common.SingleRoundOff(this.NOctStatistics[vKey].MaxValue , 1));
                            else
                                item.Add(vIdx, oIndex, float.MinValue);
                            break;

                        // Lpmax
                        case DataKind.Lmax :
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
                        case DataKind.LApeak  :
                        case DataKind.LA1msmax  :
                        case DataKind.LA630msmax  :
                        case DataKind.LC1msmax  :
                        case DataKind.LC630msmax  :
                        case DataKind.LG630msmax  :
                        case DataKind.LZ1msmax  :
                        case DataKind.LZ630msmax  :
                        case DataKind.L1msmax  :
                        case DataKind.L10msmax  :
                        case DataKind.L630msmax  :
                        case DataKind.LA35msmax :
                        case DataKind.LC35msmax :
                        case DataKind.LZ35msmax :
                        case DataKind.LG35msmax :
                        case DataKind.LG1msmax :
                            // LApeak sits with the plain maximum kinds here, while the other peak
                            // kinds are in the group above. Both groups output MaxValue the same
                            // way.
                            if (this.NOctStatistics[vKey].DataNumber > 0)
                                item.Add(vIdx, oIndex, Common.SingleRoundOff(this.NOctStatistics[vKey].MaxValue , 1));
                            else
                                item.Add(vIdx, oIndex, float.MinValue);
                            break;

                        // Lpmin
                        case DataKind.LAFmin  :
                        case DataKind.LASmin  :
                        case DataKind.LAImin  :
                            
                        case DataKind.LCFmin  :
                        case DataKind.LCSmin  :
                        case DataKind.LCImin  :

                        case DataKind.LZFmin  :
                        case DataKind.LZSmin  :
                        case DataKind.LZImin  :

                        case DataKind.LGFmin  :
                        case DataKind.LGSmin  :
                        case DataKind.LGImin  :
                            
                        case DataKind.Lmin :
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
                        case DataKind.LA1msmin  :
                        case DataKind.LA630msmin  :
                        case DataKind.LC1msmin  :
                        case DataKind.LC630msmin  :
                        case DataKind.LG630msmin  :
                        case DataKind.LZ1msmin  :
                        case DataKind.LZ630msmin  :
                        case DataKind.L1msmin  :
                        case DataKind.L10msmin  :
                        case DataKind.L630msmin  :
                        case DataKind.LA35msmin :
                        case DataKind.LC35msmin :
                        case DataKind.LZ35msmin :
                        case DataKind.LG35msmin :
                        case DataKind.LG1msmin :
                            // Min kinds report the smallest value fed during the period, again
                            // stored unscaled.
                            if (this.NOctStatistics[vKey].DataNumber > 0)
                                item.Add(vIdx, oIndex, Common.SingleRoundOff(this.NOctStatistics[vKey].MinValue , 1));
                            else
                                item.Add(vIdx, oIndex, float.MinValue);
                            break;
                    }
                }
            }
            // The same item that was passed in is returned after being filled. CalcEnd ignores the
            // return value and relies on the changes made to its own item.
            return item;
        }

        /// <summary>
        /// 最終演算処理
        /// </summary>
        /// <returns>演算結果</returns>
        public override AS60ConversionItem CalcEnd()
        {
            // One fresh item collects the results of every channel, and each CalcEndChannel call
            // adds into it.
            AS60ConversionItem item = new AS60ConversionItem();
            // Recomputed here so the band list matches the one Init used, provided Band_Frequency
            // has not changed since.
            bool isLowerFrequency = Common.IsDisableLowerFrequency(this._Information.Band_Frequency);

            // Main
            if ((this._SoundChannel & SoundChannel.Main) == SoundChannel.Main)
                CalcEndChannel(item, DataAdditionKind.Main);
            // Sub1
            if ((this._SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                CalcEndChannel(item, DataAdditionKind.Sub1);
            // Sub2
            if ((this._SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                CalcEndChannel(item, DataAdditionKind.Sub2);
            // Sub3
            if ((this._SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                CalcEndChannel(item, DataAdditionKind.Sub3);
            // POA
            if (_Information.DataItem.IsValid(DataAdditionKind.POA))
                CalcEndChannel(item, DataAdditionKind.POA);

            // This channel walk repeats Init's exactly. A channel reached here with a displayed
            // kind that Init did not set up would make the dictionary indexers throw.
            if ("Octave" == this._Information.AnalysisMode)
            {
                DataAdditionKind[] GetOctaveSetup1_63RTList;
                if (_Information.MachineName == MachineType.NX63RT)
                    GetOctaveSetup1_63RTList = isLowerFrequency ? CommonConst.HPFOctave1_63ListRT1 : CommonConst.Octave1_63ListRT1;
                else
                    GetOctaveSetup1_63RTList = CommonConst.Octave1_ListRT1;

                // POA is excluded from the list as in Init, so its values are written once, by the
                // IsValid branch above.
                foreach (DataAdditionKind nIndex in GetOctaveSetup1_63RTList.Where(i => i != DataAdditionKind.POA))
                    CalcEndChannel(item, nIndex);

                if ("On" == this._Information.Additional_Band)
                {
                    if (_Information.MachineName == MachineType.NX63RT)
                        GetOctaveSetup1_63RTList = isLowerFrequency ? CommonConst.HPFOctave1_63ListRT2 : CommonConst.Octave1_63ListRT2;
                    else
                        GetOctaveSetup1_63RTList = CommonConst.Octave1_ListRT2;

                    foreach (DataAdditionKind nIndex in GetOctaveSetup1_63RTList.Where(i => i != DataAdditionKind.POA))
                        CalcEndChannel(item, nIndex);
                }
            }
            else if ("1/3 Octave" == this._Information.AnalysisMode)
            {
                DataAdditionKind[] GetOctaveSetup3_63RTList;
                if (_Information.MachineName == MachineType.NX63RT)
                    GetOctaveSetup3_63RTList = isLowerFrequency ? CommonConst.HPFOctave3_63ListRT1 : CommonConst.Octave3_63ListRT1;
                else
                    GetOctaveSetup3_63RTList = CommonConst.Octave3_ListRT1;

                foreach (DataAdditionKind nIndex in GetOctaveSetup3_63RTList.Where(i => i != DataAdditionKind.POA))
                    CalcEndChannel(item, nIndex);

                if ("On" == this._Information.Additional_Band)
                {
                    if (_Information.MachineName == MachineType.NX63RT)
                        GetOctaveSetup3_63RTList = isLowerFrequency ? CommonConst.HPFOctave3_63ListRT2 : CommonConst.Octave3_63ListRT2;
                    else
                        GetOctaveSetup3_63RTList = CommonConst.Octave3_ListRT2;

                    foreach (DataAdditionKind nIndex in GetOctaveSetup3_63RTList.Where(i => i != DataAdditionKind.POA))
                        CalcEndChannel(item, nIndex);
                }

            }
            else if ("Octave + 1/3 Octave" == this._Information.AnalysisMode)
            {
                DataAdditionKind[] GetOctaveSetup1_63RTList;
                if (_Information.MachineName == MachineType.NX63RT)
                    GetOctaveSetup1_63RTList = isLowerFrequency ? CommonConst.HPFOctave1_63ListRT1 : CommonConst.Octave1_63ListRT1;
                else
                    GetOctaveSetup1_63RTList = CommonConst.Octave1_ListRT1;

                foreach (DataAdditionKind nIndex in GetOctaveSetup1_63RTList.Where(i => i != DataAdditionKind.POA))
                    CalcEndChannel(item, nIndex);

                // The combined mode again pairs the octave RT1 list with the 1/3-octave RT2 list,
                // without the Additional_Band check.
                if (_Information.MachineName == MachineType.NX63RT)
                    GetOctaveSetup1_63RTList = isLowerFrequency ? CommonConst.HPFOctave3_63ListRT2 : CommonConst.Octave3_63ListRT2;
                else
                    GetOctaveSetup1_63RTList = CommonConst.Octave3_ListRT2;

                foreach (DataAdditionKind nIndex in GetOctaveSetup1_63RTList.Where(i => i != DataAdditionKind.POA))
                    CalcEndChannel(item, nIndex);
            }

            // MeasTime is set only in Daily and Period modes. In other modes the item keeps its
            // default measurement time.
            if (this.TallyMode == TallyMode.Daily || this.TallyMode == TallyMode.Period)
                item.MeasTime = MeasurementTime;

            // The caller receives float.MinValue for every displayed kind that had no usable
            // samples, so it must treat that value as missing rather than as a level.
            return item;
        }

        /// <summary>
        /// 集計開始時の前処理
        /// </summary>
        /// <param name="oIndex">チャンネル</param>
        private void CalcStartChannel(DataAdditionKind oIndex)
        {
            // base.CalcStart runs once for each channel processed here, not once per CalcStart
            // call, so its work repeats for every active channel.
            base.CalcStart();

            for (int i = 0; i < this._ItemReportDisplay.Count; i++)
            {
                ReportDisplayItem vItem = this._ItemReportDisplay[i];
                if (vItem.OctaveIndex == oIndex)
                {
                    // データ種別のインデックスは、画面表示設定のインデックス情報から取得する

                    DataKind vIndex = this._ItemReportDisplay.IndexOfReportDisplayItem(i);
                    // Keys are made the same way as in InitChannel, so every key cleared here must
                    // have been added there.
                    DataKindKey vKey = DataKindKey.MakeKey(vIndex, oIndex);

                    switch (vIndex)
                    {     
                        // 処理対象外
                        case DataKind.NoData : break;
                        // VA加重
                        case DataKind.LAF  : break;
                        case DataKind.LAS  : break;
                        case DataKind.LAI  : break;
                        case DataKind.LCF  : break;
                        case DataKind.LCS  : break;
                        case DataKind.LCI  : break;
                        case DataKind.LZF  : break;
                        case DataKind.LZS  : break;
                        case DataKind.LZI  : break;
                        case DataKind.LGF  : break;
                        case DataKind.LGS  : break;
                        case DataKind.LGI  : break;
                        // パワー演算(PowerStatistics)
                        case DataKind.LAeq :
                        case DataKind.LAIeq:
                        case DataKind.LCeq :
                        case DataKind.LZeq :
                        case DataKind.LGeq :
                        case DataKind.LAE  :
                        case DataKind.LCE  :
                        case DataKind.LZE  :
                        case DataKind.LGE  :
                        case DataKind.LAtm5:
                        case DataKind.Leq_1s  :
                        case DataKind.LAeq_1s :
                        case DataKind.LCeq_1s :
                        case DataKind.LZeq_1s :
                        case DataKind.LGeq_1s :
                        case DataKind.Leq :
                        case DataKind.LE   :
                        case DataKind.LCtm5:
                        case DataKind.LZtm5:
                        case DataKind.LGtm5:
                        case DataKind.Leq_1m  :
                        case DataKind.LAeq_1m :
                        case DataKind.LCeq_1m :
                        case DataKind.LZeq_1m :
                        case DataKind.LGeq_1m :
                            // Clearing keeps the accumulator objects Init created, so no new
                            // entries are added and the dictionary keys stay as Init left them
                            // between periods.
                            this.POctStatistics[vKey].Clear();
                            break;
                        // LN(Histogram)
                        case DataKind.LN1:
                        case DataKind.LN2:
                        case DataKind.LN3:
                        case DataKind.LN4:
                        case DataKind.LN5:
                            // Histograms are emptied so LN percentiles and the 100-sample
                            // threshold start fresh for the period.
                            this.NOctHistogram[vKey].Clear();
                            break;
                        // LAFmax等(Statistics)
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
                            
                        case DataKind.Lpeak:
                        case DataKind.LCpeak:
                        case DataKind.LZpeak:
                        case DataKind.LGpeak:
                    
                        case DataKind.LAeq_1s_N1:
                        case DataKind.LAeq_1s_N2:
                        case DataKind.LAeq_1s_N3:
                        case DataKind.LAeq_1s_N4:
                        case DataKind.LAeq_1s_N5:
                        // LpMax(Statistics)
                        case DataKind.Lmax :
                        // LpMin(Statistics)
                        case DataKind.Lmin :
                        // LpMax(Statistics)
                        case DataKind.LFmax:
                        // LpMin(Statistics)
                        case DataKind.LFmin:
                        // LpMax(Statistics)
                        case DataKind.LSmax:
                        // LpMin(Statistics)
                        case DataKind.LSmin:
                        case DataKind.LA10msmax:
                        case DataKind.LC10msmax:
                        case DataKind.LZ10msmax:
                        case DataKind.LG10msmax:
                        case DataKind.LA10msmin:
                        case DataKind.LC10msmin:
                        case DataKind.LZ10msmin:
                        case DataKind.LG10msmin:
                        case DataKind.LA10smax:
                        case DataKind.LC10smax:
                        case DataKind.LZ10smax:
                        case DataKind.LG10smax:
                        case DataKind.LA10smin:
                        case DataKind.LC10smin:
                        case DataKind.LZ10smin:
                        case DataKind.LG10smin:
                        case DataKind.LApeak  :
                        case DataKind.LA1msmax  :
                        case DataKind.LA1msmin  :
                        case DataKind.LA630msmax  :
                        case DataKind.LA630msmin  :
                        case DataKind.LC1msmax  :
                        case DataKind.LC1msmin  :
                        case DataKind.LC630msmax  :
                        case DataKind.LC630msmin  :
                        case DataKind.LG630msmax  :
                        case DataKind.LG630msmin  :
                        case DataKind.LZ1msmax  :
                        case DataKind.LZ1msmin  :
                        case DataKind.LZ630msmax  :
                        case DataKind.LZ630msmin  :
                        case DataKind.L1msmax  :
                        case DataKind.L1msmin  :
                        case DataKind.L10msmax  :
                        case DataKind.L10msmin  :
                        case DataKind.L630msmax  :
                        case DataKind.L630msmin  :
                        case DataKind.LA35msmax :
                        case DataKind.LA35msmin :
                        case DataKind.LC35msmax :
                        case DataKind.LC35msmin :
                        case DataKind.LZ35msmax :
                        case DataKind.LZ35msmin :
                        case DataKind.LG35msmax :
                        case DataKind.LG35msmin :
                        case DataKind.LG1msmax :
                        case DataKind.LG1msmin :
                            // Max, min, peak and LAeq_1s_N accumulators share one Clear branch
                            // because they are all plain Statistics objects.
                            this.NOctStatistics[vKey].Clear();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 集計開始時の前処理
        /// </summary>
        public override void CalcStart()
        {
            // CalcStart must follow Init and come before the SetStatisticsData calls of a period.
            // It walks the channels in the same order as the other phases.
            bool isLowerFrequency = Common.IsDisableLowerFrequency(this._Information.Band_Frequency);

            // Main
            if ((this._SoundChannel & SoundChannel.Main) == SoundChannel.Main)
                CalcStartChannel(DataAdditionKind.Main);
            // Sub1
            if ((this._SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                CalcStartChannel(DataAdditionKind.Sub1);
            // Sub2
            if ((this._SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                CalcStartChannel(DataAdditionKind.Sub2);
            // Sub3
            if ((this._SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                CalcStartChannel(DataAdditionKind.Sub3);
            // POA
            if (_Information.DataItem.IsValid(DataAdditionKind.POA))
                CalcStartChannel(DataAdditionKind.POA);

            if ("Octave" == this._Information.AnalysisMode)
            {
                DataAdditionKind[] GetOctaveSetup1_63RTList;
                if (_Information.MachineName == MachineType.NX63RT)
                    GetOctaveSetup1_63RTList = isLowerFrequency ? CommonConst.HPFOctave1_63ListRT1 : CommonConst.Octave1_63ListRT1;
                else
                    GetOctaveSetup1_63RTList = CommonConst.Octave1_ListRT1;

                // POA is left out of the list as in Init, so its accumulators are cleared only by
                // the IsValid branch above.
                foreach (DataAdditionKind nIndex in GetOctaveSetup1_63RTList.Where(i => i != DataAdditionKind.POA))
                    CalcStartChannel(nIndex);

                if ("On" == this._Information.Additional_Band)
                {
                    if (_Information.MachineName == MachineType.NX63RT)
                        GetOctaveSetup1_63RTList = isLowerFrequency ? CommonConst.HPFOctave1_63ListRT2 : CommonConst.Octave1_63ListRT2;
                    else
                        GetOctaveSetup1_63RTList = CommonConst.Octave1_ListRT2;

                    foreach (DataAdditionKind nIndex in GetOctaveSetup1_63RTList.Where(i => i != DataAdditionKind.POA))
                        CalcStartChannel(nIndex);
                }
            }
            else if ("1/3 Octave" == this._Information.AnalysisMode)
            {
                DataAdditionKind[] GetOctaveSetup3_63RTList;
                if (_Information.MachineName == MachineType.NX63RT)
                    GetOctaveSetup3_63RTList = isLowerFrequency ? CommonConst.HPFOctave3_63ListRT1 : CommonConst.Octave3_63ListRT1;
                else
                    GetOctaveSetup3_63RTList = CommonConst.Octave3_ListRT1;

                foreach (DataAdditionKind nIndex in GetOctaveSetup3_63RTList.Where(i => i != DataAdditionKind.POA))
                    CalcStartChannel(nIndex);

                if ("On" == this._Information.Additional_Band)
                {
                    if (_Information.MachineName == MachineType.NX63RT)
                        GetOctaveSetup3_63RTList = isLowerFrequency ? CommonConst.HPFOctave3_63ListRT2 : CommonConst.Octave3_63ListRT2;
                    else
                        GetOctaveSetup3_63RTList = CommonConst.Octave3_ListRT2;

                    foreach (DataAdditionKind nIndex in GetOctaveSetup3_63RTList.Where(i => i != DataAdditionKind.POA))
                        CalcStartChannel(nIndex);
                }
            }
            else if ("Octave + 1/3 Octave" == this._Information.AnalysisMode)
            {
                DataAdditionKind[] GetOctaveSetup1_63RTList;
                if (_Information.MachineName == MachineType.NX63RT)
                    GetOctaveSetup1_63RTList = isLowerFrequency ? CommonConst.HPFOctave1_63ListRT1 : CommonConst.Octave1_63ListRT1;
                else
                    GetOctaveSetup1_63RTList = CommonConst.Octave1_ListRT1;

                // In combined mode, as in Init, the octave RT1 channels are cleared first and then
                // the 1/3-octave RT2 channels, without consulting Additional_Band.
                foreach (DataAdditionKind nIndex in GetOctaveSetup1_63RTList.Where(i => i != DataAdditionKind.POA))
                    CalcStartChannel(nIndex);

                if (_Information.MachineName == MachineType.NX63RT)
                    GetOctaveSetup1_63RTList = isLowerFrequency ? CommonConst.HPFOctave3_63ListRT2 : CommonConst.Octave3_63ListRT2;
                else
                    GetOctaveSetup1_63RTList = CommonConst.Octave3_ListRT2;

                foreach (DataAdditionKind nIndex in GetOctaveSetup1_63RTList.Where(i => i != DataAdditionKind.POA))
                    CalcStartChannel(nIndex);
            }
        }

        /// <summary>
        /// 各演算統計処理
        /// </summary>
        /// <param name="item">日報結果</param>
        private void SetStatisticsDataChannel(AS60ConversionItem item, DataAdditionKind oIndex)
        {
            // All six source indices start at LpMainIndex and are reassigned for each matching
            // item. A channel that matches none of the branches below keeps whatever the previous
            // display item set, or LpMainIndex on the first one.
            DataKind vIndex = LpMainIndex, vLpIndex = LpMainIndex, vLeqIndex = LpMainIndex, vMaxIndex = LpMainIndex, vMinIndex = LpMainIndex, vPeakIndex = LpMainIndex;
            // Holds the value read from the incoming item for the current display kind.
            // float.MinValue means the item carries no value for it.
            float vFloatData;

            for (int i = 0; i < this._ItemReportDisplay.Count; i++)
            {
                // データ種別のインデックスは、画面表示設定のインデックス情報から取得する
                vIndex = this._ItemReportDisplay[i].DataIndex;
                DataAdditionKind vch = this._ItemReportDisplay[i].OctaveIndex;

                // Every display item is scanned, but only those belonging to oIndex are fed.
                if (vch == oIndex)
                {
                    // The key uses vch, which equals oIndex here, so it matches the keys made in
                    // InitChannel for this channel.
                    DataKindKey vkey = DataKindKey.MakeKey(vIndex, vch);

                    // Main and sub channels read from their own configured Lp, Leq, Max and Min
                    // kinds, and their peak source is the Lp kind.
                    if (DataAdditionKind.Main == vch)
                    {
                        vLpIndex = LpMainIndex;
                        vLeqIndex = LeqMainIndex;
                        vMaxIndex = MaxMainIndex;
                        vMinIndex = MinMainIndex;
                        vPeakIndex = vLpIndex;
                    }
                    else if (DataAdditionKind.Sub1 == vch)
                    {
                        vLpIndex = LpSub1Index;
                        vLeqIndex = LeqSub1Index;
                        vMaxIndex = MaxSub1Index;
                        vMinIndex = MinSub1Index;
                        vPeakIndex = vLpIndex;
                    }
                    else if (DataAdditionKind.Sub2 == vch)
                    {
                        vLpIndex = LpSub2Index;
                        vLeqIndex = LeqSub2Index;
                        vMaxIndex = MaxSub2Index;
                        vMinIndex = MinSub2Index;
                        vPeakIndex = vLpIndex;
                    }
                    else if (DataAdditionKind.Sub3 == vch)
                    {
                        vLpIndex = LpSub3Index;
                        vLeqIndex = LeqSub3Index;
                        vMaxIndex = MaxSub3Index;
                        vMinIndex = MinSub3Index;
                        vPeakIndex = vLpIndex;
                    }
                    else if (DataAdditionKind.POA == vch)
                    {
                        // POA reads every statistic from the band level kind, so its Leq, max and
                        // min accumulators are all built from the same input value.
                        vLpIndex = LpBandIndex;
                        vLeqIndex = vLpIndex;
                        vMaxIndex = vLpIndex;
                        vMinIndex = vLpIndex;
                        vPeakIndex = vLpIndex;
                    }
                    else if (Common.IsRT1(vch))
                    {
                        // RT1 channels use the same band level kind as POA.
                        vLpIndex = LpBandIndex;
                        vLeqIndex = vLpIndex;
                        vMaxIndex = vLpIndex;
                        vMinIndex = vLpIndex;
                        vPeakIndex = vLpIndex;
                    }
                    else if (Common.IsRT2(vch))
                    {
                        // RT2 channels use the second band level kind for every statistic.
                        vLpIndex = LpBand2Index;
                        vLeqIndex = vLpIndex;
                        vMaxIndex = vLpIndex;
                        vMinIndex = vLpIndex;
                        vPeakIndex = vLpIndex;
                    }

                    // Each continue below leaves the switch and moves on to the next display item.
                    // A missing value therefore adds nothing to the accumulator.
                    switch (vIndex)
                    {     
                        // 演算処理なし
                        case DataKind.NoData : break;
                        case DataKind.LAF  : break;
                        case DataKind.LAS  : break;
                        case DataKind.LAI  : break;
                        case DataKind.LCF  : break;
                        case DataKind.LCS  : break;
                        case DataKind.LCI  : break;
                        case DataKind.LZF  : break;
                        case DataKind.LZS  : break;
                        case DataKind.LZI  : break;
                        case DataKind.LGF  : break;
                        case DataKind.LGS  : break;
                        case DataKind.LGI  : break;
                        // パワー演算(PowerStatistics)
                        case DataKind.LAeq :
                        case DataKind.LZeq :
                        case DataKind.Leq  :
                            // LAeq, LZeq and Leq all read the channel's Leq source, whatever
                            // weighting their own name carries.
                            vFloatData = item.GetCalcItems(vLeqIndex, vch);
                            if (vFloatData == float.MinValue)
                                continue; 
                            // Values go into the power accumulator divided by 10, which
                            // CalcEndChannel reverses. Every two-argument Add in this file passes
                            // 0 as the second argument.
                            POctStatistics[vkey].Add((vFloatData / 10), 0);
                            break;
                        // Lgeqのみ、LpはLeqの算出式で演算されたため
                        case DataKind.LGeq:
                            // LGeq reads the Lp kind only when that kind is itself LGeq. Otherwise
                            // it reads the Leq source.
                            vFloatData = item.GetCalcItems(vPeakIndex == DataKind.LGeq ? vPeakIndex : vLeqIndex  , vch);
                            if (vFloatData == float.MinValue)
                                continue; 
                            POctStatistics[vkey].Add((vFloatData / 10), 0);
                            break;
                        case DataKind.LCeq :
                            // LCeq follows the same rule as LGeq, written out as two branches.
                            if (vPeakIndex == DataKind.LCeq)
                            {
                                vFloatData = item.GetCalcItems(vPeakIndex , vch);
                                if (vFloatData == float.MinValue)
                                    continue; 
                                POctStatistics[vkey].Add((vFloatData / 10), 0);
                            }
                            else
                            {
                                vFloatData = item.GetCalcItems(vLeqIndex  , vch);
                                if (vFloatData == float.MinValue)
                                    continue; 
                                POctStatistics[vkey].Add((vFloatData / 10), 0);
                            }
                            break;
                        // CH3以上
                        case DataKind.LAIeq:
                        case DataKind.LAtm5:
                        case DataKind.LCtm5:
                        case DataKind.LZtm5:
                        case DataKind.LGtm5:
                            // LAIeq and the tm5 kinds read their own kind from the item, and only
                            // on main and sub channels. On POA and band channels their
                            // accumulators receive nothing and report float.MinValue.
                            if (DataAdditionKind.POA != vch && !Common.IsRT1(vch) && !Common.IsRT2(vch))
                            {
                                vFloatData = item.GetCalcItems(vIndex , vch);
                                if (vFloatData == float.MinValue)
                                    continue; 
                                POctStatistics[vkey].Add((vFloatData / 10), 0);
                            }
                            break;
                        // 積分時間の演算方法はLeq
                        case DataKind.LAE  :
                        case DataKind.LCE  :
                        case DataKind.LZE  :
                        case DataKind.LGE  :
                        case DataKind.LE   :
                            // Exposure kinds are fed the Leq source values. CalcEndChannel later
                            // turns their Sum into the exposure level with the sampling-cycle
                            // divisor.
                            vFloatData = item.GetCalcItems(vLeqIndex, vch);
                            if (vFloatData == float.MinValue)
                                continue; 
                            POctStatistics[vkey].Add((vFloatData / 10), 0);
                            break;
                        // LN(Histogram)
                        case DataKind.LN1:
                        case DataKind.LN2:
                        case DataKind.LN3:
                        case DataKind.LN4:
                        case DataKind.LN5:
                            // LN histograms are fed the channel's Lp source value rather than its
                            // Leq source.
                            vFloatData = item.GetCalcItems(vLpIndex, vch);
                            if (vFloatData == float.MinValue)
                                continue; 
                            // The level is multiplied by 10 and the int cast truncates toward
                            // zero, so 65.37 becomes 653. A negative level truncates upward: -0.55
                            // gives -5.
                            float vLp = vFloatData * 10;
                            NOctHistogram[vkey].Add((int)vLp);
                            break;
                        // LAeqn(Statistics)
                        case DataKind.LAeq_1s_N1:
                        case DataKind.LAeq_1s_N2:
                        case DataKind.LAeq_1s_N3:
                        case DataKind.LAeq_1s_N4:
                        case DataKind.LAeq_1s_N5:
                            // LAeq_1s_N reads vPeakIndex, which every branch above sets to the
                            // channel's Lp kind. The values are stored unscaled.
                            vFloatData = item.GetCalcItems(vPeakIndex  , vch);
                            if (vFloatData == float.MinValue)
                                continue; 
                            NOctStatistics[vkey].Add(vFloatData, 0);
                            break;
                        // LpMax(Statistics)
                        case DataKind.LAFmax  :
                        case DataKind.LASmax  :
                        case DataKind.LAImax  :
                            
                        case DataKind.LCFmax  :
                        case DataKind.LCSmax  :
                        case DataKind.LCImax  :

                        case DataKind.LZFmax  :
                        case DataKind.LZSmax  :
                        case DataKind.LZImax  :

                        case DataKind.LGFmax  :
                        case DataKind.LGSmax  :
                        case DataKind.LGImax  :
                        case DataKind.Lmax :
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
                        case DataKind.LA1msmax  :
                        case DataKind.LA630msmax  :
                        case DataKind.LC1msmax  :
                        case DataKind.LC630msmax  :
                        case DataKind.LG630msmax  :
                        case DataKind.LZ1msmax  :
                        case DataKind.LZ630msmax  :
                        case DataKind.L1msmax  :
                        case DataKind.L10msmax  :
                        case DataKind.L630msmax  :
                        case DataKind.LA35msmax :
                        case DataKind.LC35msmax :
                        case DataKind.LZ35msmax :
                        case DataKind.LG35msmax :
                        case DataKind.LG1msmax :
                            // Every max kind reads the channel's max source and every min kind
                            // below reads its min source, so the display kind decides only which
                            // statistic is reported.
                            vFloatData = item.GetCalcItems(vMaxIndex  , vch);
                            if (vFloatData == float.MinValue)
                                continue; 
                            NOctStatistics[vkey].Add(vFloatData, 0);
                            break;

                        // LApeak
                        case DataKind.Lpeak  :
                        case DataKind.LCpeak  :
                        case DataKind.LZpeak  :
                        case DataKind.LGpeak  :
                        case DataKind.LApeak  :
                            // 値が正しく取得できた場合のみ取得値を使用する
                            if (DataAdditionKind.POA != vch && !Common.IsRT1(vch) && !Common.IsRT2(vch))
                            {
                                // Peak kinds read their own kind, and only on main and sub
                                // channels. LApeak is fed here, although CalcEndChannel groups it
                                // with the max kinds.
                                vFloatData = item.GetCalcItems(vIndex  , vch);
                                if (vFloatData == float.MinValue)
                                    continue; 
                                NOctStatistics[vkey].Add(vFloatData, 0);
                            }
                            break;

                        // LpMin(Statistics)
                        case DataKind.LAFmin  :
                        case DataKind.LASmin  :
                        case DataKind.LAImin  :
                            
                        case DataKind.LCFmin  :
                        case DataKind.LCSmin  :
                        case DataKind.LCImin  :

                        case DataKind.LZFmin  :
                        case DataKind.LZSmin  :
                        case DataKind.LZImin  :

                        case DataKind.LGFmin  :
                        case DataKind.LGSmin  :
                        case DataKind.LGImin  :
                        case DataKind.Lmin :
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
                        case DataKind.LA1msmin  :
                        case DataKind.LA630msmin  :
                        case DataKind.LC1msmin  :
                        case DataKind.LC630msmin  :
                        case DataKind.LG630msmin  :
                        case DataKind.LZ1msmin  :
                        case DataKind.LZ630msmin  :
                        case DataKind.L1msmin  :
                        case DataKind.L10msmin  :
                        case DataKind.L630msmin  :
                        case DataKind.LA35msmin :
                        case DataKind.LC35msmin :
                        case DataKind.LZ35msmin :
                        case DataKind.LG35msmin :
                        case DataKind.LG1msmin :
                            // Min kinds are stored unscaled, and CalcEndChannel reads MinValue
                            // from them.
                            vFloatData = item.GetCalcItems(vMinIndex  , vch);
                            if (vFloatData == float.MinValue)
                                continue; 
                            NOctStatistics[vkey].Add(vFloatData, 0);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 集計状態を更新する
        /// </summary>
        /// <param name="item">オクターブ結果格納用</param>
        public override void SetStatisticsData(AS60ConversionItem item)
        {
            // Evaluated for every item, so the band lists chosen below match the ones Init and
            // CalcStart used.
            bool isLowerFrequency = Common.IsDisableLowerFrequency(this._Information.Band_Frequency);

            // ※計測状態が未測定ならば(次の計測開始までの間 もしくはREC終了時)
            if ((item.Supplement & DataSup.NoData) == DataSup.NoData)
                return;
            // アラーム発生やイベント自動書き込みのタイミングで計測時間が0秒のオクターブデータが出力されるため
            // その場合は計測時間が0秒なため処理を行わない
            if (item.MeasTime.TotalMilliseconds <= 0)
                return;
            // 集計対象外リストに一致
            if (this._Information.InvalidList.IsExist(item.EventDateTime))
            {
                // An item inside the invalid list has its Supplement replaced, not combined, by
                // DataSup.Invalid. It is then kept out of both the base statistics and the
                // per-channel accumulators.
                item.Supplement = DataSup.Invalid;
                return;
            }

            // 集計用演算・・・base.SetStatisticsData(item)
            base.SetStatisticsData(item);

            // Main
            if ((this._SoundChannel & SoundChannel.Main) == SoundChannel.Main)
                SetStatisticsDataChannel(item, DataAdditionKind.Main);
            // Sub1
            if ((this._SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                SetStatisticsDataChannel(item, DataAdditionKind.Sub1);
            // Sub2
            if ((this._SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                SetStatisticsDataChannel(item, DataAdditionKind.Sub2);
            // Sub3
            if ((this._SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                SetStatisticsDataChannel(item, DataAdditionKind.Sub3);
            // POA
            if (_Information.DataItem.IsValid(DataAdditionKind.POA))
                SetStatisticsDataChannel(item, DataAdditionKind.POA);

            // Items reaching this point have passed all three guards and been given to
            // base.SetStatisticsData. The band walk repeats Init's channel order so every key
            // looked up exists.
            if ("Octave" == this._Information.AnalysisMode)
            {
                DataAdditionKind[] GetOctaveSetup1_63RTList;
                if (_Information.MachineName == MachineType.NX63RT)
                    GetOctaveSetup1_63RTList = isLowerFrequency ? CommonConst.HPFOctave1_63ListRT1 : CommonConst.Octave1_63ListRT1;
                else
                    GetOctaveSetup1_63RTList = CommonConst.Octave1_ListRT1;

                foreach (DataAdditionKind nIndex in GetOctaveSetup1_63RTList.Where(i => i != DataAdditionKind.POA))
                    SetStatisticsDataChannel(item, nIndex);

                if ("On" == this._Information.Additional_Band)
                {
                    if (_Information.MachineName == MachineType.NX63RT)
                        GetOctaveSetup1_63RTList = isLowerFrequency ? CommonConst.HPFOctave1_63ListRT2 : CommonConst.Octave1_63ListRT2;
                    else
                        GetOctaveSetup1_63RTList = CommonConst.Octave1_ListRT2;

                    foreach (DataAdditionKind nIndex in GetOctaveSetup1_63RTList.Where(i => i != DataAdditionKind.POA))
                        SetStatisticsDataChannel(item, nIndex);
                }
            }
            else if ("1/3 Octave" == this._Information.AnalysisMode)
            {
                DataAdditionKind[] GetOctaveSetup3_63RTList;
                if (_Information.MachineName == MachineType.NX63RT)
                    GetOctaveSetup3_63RTList = isLowerFrequency ? CommonConst.HPFOctave3_63ListRT1 : CommonConst.Octave3_63ListRT1;
                else
                    GetOctaveSetup3_63RTList = CommonConst.Octave3_ListRT1;

                foreach (DataAdditionKind nIndex in GetOctaveSetup3_63RTList.Where(i => i != DataAdditionKind.POA))
                    SetStatisticsDataChannel(item, nIndex);

                if ("On" == this._Information.Additional_Band)
                {
                    if (_Information.MachineName == MachineType.NX63RT)
                        GetOctaveSetup3_63RTList = isLowerFrequency ? CommonConst.HPFOctave3_63ListRT2 : CommonConst.Octave3_63ListRT2;
                    else
                        GetOctaveSetup3_63RTList = CommonConst.Octave3_ListRT2;

                    foreach (DataAdditionKind nIndex in GetOctaveSetup3_63RTList.Where(i => i != DataAdditionKind.POA))
                        SetStatisticsDataChannel(item, nIndex);
                }
            }
            else if ("Octave + 1/3 Octave" == this._Information.AnalysisMode)
            {
                DataAdditionKind[] GetOctaveSetup1_63RTList;
                if (_Information.MachineName == MachineType.NX63RT)
                    GetOctaveSetup1_63RTList = isLowerFrequency ? CommonConst.HPFOctave1_63ListRT1 : CommonConst.Octave1_63ListRT1;
                else
                    GetOctaveSetup1_63RTList = CommonConst.Octave1_ListRT1;

                // As in Init, the combined mode feeds the octave RT1 channels first and then the
                // 1/3-octave RT2 channels, regardless of Additional_Band.
                foreach (DataAdditionKind nIndex in GetOctaveSetup1_63RTList.Where(i => i != DataAdditionKind.POA))
                    SetStatisticsDataChannel(item, nIndex);

                // The variable keeps its octave-list name but from here holds the 1/3-octave RT2
                // list.
                if (_Information.MachineName == MachineType.NX63RT)
                    GetOctaveSetup1_63RTList = isLowerFrequency ? CommonConst.HPFOctave3_63ListRT2 : CommonConst.Octave3_63ListRT2;
                else
                    GetOctaveSetup1_63RTList = CommonConst.Octave3_ListRT2;

                foreach (DataAdditionKind nIndex in GetOctaveSetup1_63RTList.Where(i => i != DataAdditionKind.POA))
                    SetStatisticsDataChannel(item, nIndex);
            }
        }
    }
}
