/*
 * Gathers per-channel measurement values for a report tally and turns them into one summary item
 * at the end. Init builds statistics objects, keyed by data kind and channel, for the report
 * display items of each channel whose flag is set in _SoundChannel. CalcStart clears them,
 * SetStatisticsData feeds each incoming conversion item into them, and CalcEnd reads them back
 * into a new AS60ConversionItem. Energy-type kinds go to PowerStatistics and come back as a scaled
 * mean or as 10·log10 of the sum; the other kinds go to Statistics and come back as a mean,
 * maximum or minimum. float.MinValue marks a missing value on both input and output. Init has to
 * run first, because the later steps look the statistics up with the dictionary indexer, which
 * throws when a key is absent.
 */
using System;
using System.Collections.Generic;

using Drameza.ELVERIX.AS60.CLCalculation;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>NL-43自動集計</summary>
    public class TallyNL43Auto2 : TallyStatisticsBase
    {
        /// <summary>12項目データ（P[tb]形式）集計オブジェクトのリスト</summary>
        private Dictionary<DataKindKey, PowerStatistics> P12Statistics = new Dictionary<DataKindKey, PowerStatistics>(CommonConst.DataKindComp);

        /// <summary>12項目データ（N[tb]形式）集計オブジェクトのリスト</summary>
        private Dictionary<DataKindKey, Statistics> N12Statistics = new Dictionary<DataKindKey, Statistics>(CommonConst.DataKindComp);

        /// <summary>12項目データ（N[tb]形式）ヒストグラムオブジェクトのリスト</summary>
        private Dictionary<DataKindKey, Histogram> N12Histogram = new Dictionary<DataKindKey, Histogram>(CommonConst.DataKindComp);

        /// <summary>12項目データの集計チャンネルを初期化します。</summary>
        private void InitChannel(DataAdditionKind oIndex)
        {
            // Walks the whole display list and keeps only the entries for this channel, so each
            // channel gets its own set of keys.
            for (int ii = 0; ii < _ItemReportDisplay.Count; ii++)
            {
                ReportDisplayItem report = _ItemReportDisplay[ii];
                if (report.OctaveIndex == oIndex)
                {
                    DataKind kind = _ItemReportDisplay[ii].DataIndex;
                    // The key pairs the kind with the channel, so the same kind shown for Main and
                    // for Sub1 gets two separate statistics objects.
                    DataKindKey key = DataKindKey.MakeKey(kind, oIndex);
                    switch (kind)
                    {
                        case DataKind.NoData:
                            continue;
                        case DataKind.LAeq:
                        case DataKind.LAIeq:
                        case DataKind.LCeq:
                        case DataKind.LZeq:
                        case DataKind.LGeq:
                        case DataKind.LAtm5:
                        case DataKind.LCtm5:
                        case DataKind.LZtm5:
                        case DataKind.LGtm5:
                        case DataKind.LAE:
                        case DataKind.LCE:
                        case DataKind.LZE:
                        case DataKind.LGE:
                        case DataKind.Leq:
                        case DataKind.LE:
                            PowerStatistics power = new PowerStatistics();
                            // Dictionary.Add throws on a duplicate key, so an energy kind listed
                            // twice for one channel, or InitChannel running twice on the same
                            // dictionaries, stops Init with an exception.
                            P12Statistics.Add(key, power);
                            break;
                        default:
                            // Unlike the energy branch, this branch tolerates a repeated kind, and
                            // the repeat shares the existing statistics object.
                            if (!N12Statistics.ContainsKey(key))
                            {
                                Statistics stat = new Statistics();
                                N12Statistics.Add(key, stat);
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>12項目データの集計処理の初期化を行います。</summary>
        public override void Init()
        {
            // The two arrays are parallel: position ii of oIndexArray is the data channel that
            // belongs to the sound-channel flag at position ii of soundArray.
            DataAdditionKind[] oIndexArray = {
                                 DataAdditionKind.Main
                                ,DataAdditionKind.Sub1
                                ,DataAdditionKind.Sub2
                                ,DataAdditionKind.Sub3
                             };
            SoundChannel[] soundArray = {
                                 SoundChannel.Main
                                ,SoundChannel.Sub1
                                ,SoundChannel.Sub2
                                ,SoundChannel.Sub3
                             };
            for (int ii = 0; ii < oIndexArray.Length; ii++)
            {
                // The masked test requires every bit of the flag to be set in _SoundChannel; for
                // example, with Main and Sub2 enabled, only positions 0 and 2 get statistics
                // objects.
                if ((_SoundChannel & soundArray[ii]) == soundArray[ii])
                {
                    //4チャンネル分の集計オブジェクトを作成 
                    InitChannel(oIndexArray[ii]);
                }
            }
        }
        /// <summary>集計終了処理</summary>
        private AS60ConversionItem CalcEndChannel(AS60ConversionItem item, DataAdditionKind oIndex)
        {
            for (int ii = 0; ii < _ItemReportDisplay.Count; ii++)
            {
                ReportDisplayItem report = _ItemReportDisplay[ii];
                if (report.OctaveIndex == oIndex)
                {
                    DataKind kind = _ItemReportDisplay.IndexOfReportDisplayItem(ii);
                    DataKindKey key = DataKindKey.MakeKey(kind, oIndex);
                    switch (kind)
                    {
                        case DataKind.NoData:
                            // NoData entries produce no output value, and continue moves straight
                            // on to the next display item.
                            continue;
                        case DataKind.LAF:      //t3形式
                        case DataKind.LAS:      //t3形式
                            // LAF and LAS are skipped here, so no result is written for them.
                            continue;
                        case DataKind.LAI:      //t3形式
                        case DataKind.LAeq:
                        case DataKind.LAIeq:
                        case DataKind.LCeq:
                        case DataKind.LZeq:
                        case DataKind.LGeq:
                        case DataKind.LAtm5:
                        case DataKind.LCtm5:
                        case DataKind.LZtm5:
                        case DataKind.LGtm5:
                        case DataKind.Leq:
                            // Values were stored divided by 10, so the mean is multiplied back by
                            // 10 before it goes through SingleRoundOff with 1 as its second
                            // argument; a mean of 6.53 is written as 65.3. With no samples,
                            // float.MinValue is written instead.
                            item.Add(kind, oIndex, (P12Statistics[key].DataNumber > 0) ? Common.SingleRoundOff(P12Statistics[key].Mean * 10, 1) : float.MinValue);
                            break;
                        case DataKind.LAE:      //P[t2形式]
                        case DataKind.LCE:      //P[t2形式]
                        case DataKind.LZE:      //P[t2形式]
                        case DataKind.LGE:      //P[t2形式]
                        case DataKind.LE:
                            // The DataNumber check keeps an empty set away from Log10 and writes
                            // float.MinValue for it instead.
                            if (P12Statistics[key].DataNumber > 0)
                            {
                                // The level comes from the sum rather than the mean, narrowed to
                                // float before the logarithm: a Sum of 1000 gives a log10 of 3,
                                // and times 10 that is 30.0.
                                float value = (float)P12Statistics[key].Sum;
                                value = (float)Math.Log10(value);
                                value *= 10f;
                                item.Add(kind, oIndex, Common.SingleRoundOff(value, 1));
                            }
                            else
                            {
                                item.Add(kind, oIndex, float.MinValue);
                            }
                            break;
                        case DataKind.LN1:		//N[t2形式]
                        case DataKind.LN2:		//N[t2形式]
                        case DataKind.LN3:		//N[t2形式]
                        case DataKind.LN4:		//N[t2形式]
                        case DataKind.LN5:		//N[t2形式]
                            // The LN kinds report the Mean without any factor of 10, because the
                            // default branch of SetStatisticsDataChannel stores their values
                            // unscaled.
                            item.Add(kind, oIndex, (N12Statistics[key].DataNumber > 0) ? Common.SingleRoundOff(N12Statistics[key].Mean, 1) : float.MinValue);
                            break;
                        case DataKind.LAFmax:   //N[t2形式]
                        case DataKind.LASmax:   //N[t2形式]
                        case DataKind.LAImax:
                        case DataKind.LCFmax:   //N[t2形式]
                        case DataKind.LCSmax:   //N[t2形式]
                        case DataKind.LCImax:
                        case DataKind.LZFmax:   //N[t2形式]
                        case DataKind.LZSmax:   //N[t2形式]
                        case DataKind.LZImax:
						case DataKind.LGFmax:   //N[t2形式]
                        case DataKind.LGSmax:   //N[t2形式]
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
                        case DataKind.LA10msmax:    //N[t2形式]
                        case DataKind.LC10msmax:    //N[t2形式]
                        case DataKind.LZ10msmax:    //N[t2形式]
						case DataKind.LG10msmax:    //N[t2形式]
						case DataKind.LA10smax:    //N[t2形式]
						case DataKind.LC10smax:    //N[t2形式]
						case DataKind.LZ10smax:    //N[t2形式]
						case DataKind.LG10smax:    //N[t2形式]
						case DataKind.LApeak:    //N[t2形式]
						case DataKind.LA35msmax:    //N[t2形式]
						case DataKind.LC35msmax:    //N[t2形式]
						case DataKind.LZ35msmax:    //N[t2形式]
						case DataKind.LG35msmax:    //N[t2形式]
                        case DataKind.LG1msmax:
							// Maximum and peak kinds report the largest value collected; for
							// example, samples of 62.1, 70.4 and 68.0 give 70.4.
							item.Add(kind, oIndex, (N12Statistics[key].DataNumber > 0) ? Common.SingleRoundOff(N12Statistics[key].MaxValue, 1) : float.MinValue);
                            break;
                        case DataKind.LAFmin:   //N[t2形式]
                        case DataKind.LASmin:   //N[t2形式]
                        case DataKind.LAImin:
                        case DataKind.LCFmin:   //N[t2形式]
                        case DataKind.LCSmin:   //N[t2形式]
                        case DataKind.LCImin:
                        case DataKind.LZFmin:   //N[t2形式]
                        case DataKind.LZSmin:   //N[t2形式]
                        case DataKind.LZImin:
						case DataKind.LGFmin:   //N[t2形式]
                        case DataKind.LGSmin:   //N[t2形式]
                        case DataKind.LGImin:
                        case DataKind.Lmin:
                        case DataKind.LFmin:
                        case DataKind.LSmin:
                        case DataKind.LA10msmin:    //N[t2形式]
                        case DataKind.LC10msmin:    //N[t2形式]
                        case DataKind.LZ10msmin:    //N[t2形式]
						case DataKind.LG10msmin:    //N[t2形式]
						case DataKind.LA10smin:    //N[t2形式]
						case DataKind.LC10smin:    //N[t2形式]
						case DataKind.LZ10smin:    //N[t2形式]
						case DataKind.LG10smin:    //N[t2形式]
						case DataKind.LA35msmin:    //N[t2形式]
						case DataKind.LC35msmin:    //N[t2形式]
						case DataKind.LZ35msmin:    //N[t2形式]
						case DataKind.LG35msmin:    //N[t2形式]
                        case DataKind.LG1msmin:
							// Minimum kinds report the smallest value collected; a kind that
							// matches none of the cases in this switch writes nothing to the item.
							item.Add(kind, oIndex, (N12Statistics[key].DataNumber > 0) ? Common.SingleRoundOff(N12Statistics[key].MinValue, 1) : float.MinValue);
                            break;
                    }
                }
            }
            // Returns the same item that was passed in, now holding this channel's additions.
            return item;
        }
        /// <summary>集計終了処理</summary>
        public override AS60ConversionItem CalcEnd()
        {
            // One result item gathers the values of all enabled channels, which are added in the
            // order Main, Sub1, Sub2, Sub3.
            AS60ConversionItem item = new AS60ConversionItem();
            //4チャンネル毎に実行
            DataAdditionKind[] oIndexArray = {
                                 DataAdditionKind.Main
                                ,DataAdditionKind.Sub1
                                ,DataAdditionKind.Sub2
                                ,DataAdditionKind.Sub3
                             };
            SoundChannel[] soundArray = {
                                 SoundChannel.Main
                                ,SoundChannel.Sub1
                                ,SoundChannel.Sub2
                                ,SoundChannel.Sub3
                             };
            for (int ii = 0; ii < oIndexArray.Length; ii++)
            {
                // The flag test matches the one in Init, so only channels whose statistics were
                // created are read here.
                if ((_SoundChannel & soundArray[ii]) == soundArray[ii])
                {
                    //各4chの集計結果を作成 
                    CalcEndChannel(item, oIndexArray[ii]);
                }
            }
            //THP-72検出処理追加ここから
            if ((this.TallyMode == TallyMode.Daily) || (this.TallyMode == TallyMode.Period))
            {
                // Only daily and period tallies copy MeasurementTime into the result; in other
                // modes MeasTime keeps the value the new item started with.
                item.MeasTime = MeasurementTime;
            }
            //THP-72検出処理追加ここまで
            return item;
        }
        /// <summary>チャンネルの集計開始処理</summary>
        private void CalcStartChannel(DataAdditionKind oIndex)
        {
            // The base reset sits inside the per-channel method, so it runs once for each enabled
            // channel and does not run at all when no channel flag is set.
            base.CalcStart();
            for (int ii = 0; ii < _ItemReportDisplay.Count; ii++)
            {
                ReportDisplayItem report = _ItemReportDisplay[ii];
                if (report.OctaveIndex == oIndex)
                {
                    DataKind kind = _ItemReportDisplay.IndexOfReportDisplayItem(ii);
                    DataKindKey key = DataKindKey.MakeKey(kind, oIndex);
                    switch (kind)
                    {
                        case DataKind.NoData:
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
                        case DataKind.Leq:
                        case DataKind.LAtm5:
                        case DataKind.LCtm5:
                        case DataKind.LZtm5:
                        case DataKind.LGtm5:
                        case DataKind.LE:
                            // The branch chosen here must match the one InitChannel chose for the
                            // same kind, because the indexer throws KeyNotFoundException for a key
                            // that is not in the dictionary it indexes.
                            P12Statistics[key].Clear();
                            break;
                        default:
                            // Every kind outside the energy list was registered in N12Statistics
                            // by InitChannel's default branch, so it is cleared there.
                            N12Statistics[key].Clear();
                            break;
                    }
                }
            }
        }
        /// <summary>集計開始処理</summary>
        public override void CalcStart()
        {
            DataAdditionKind[] oIndexArray = {
                                 DataAdditionKind.Main
                                ,DataAdditionKind.Sub1
                                ,DataAdditionKind.Sub2
                                ,DataAdditionKind.Sub3
                             };
            SoundChannel[] soundArray = {
                                 SoundChannel.Main
                                ,SoundChannel.Sub1
                                ,SoundChannel.Sub2
                                ,SoundChannel.Sub3
                             };
            // Each enabled channel is reset separately, in the same order that Init used to create
            // the statistics.
            for (int ii = 0; ii < oIndexArray.Length; ii++)
            {
                if ((_SoundChannel & soundArray[ii]) == soundArray[ii])
                {
                    CalcStartChannel(oIndexArray[ii]);
                }
            }
        }
        /// <summary>チャンネルの統計データ格納</summary>
        private void SetStatisticsDataChannel(AS60ConversionItem item, DataAdditionKind oIndex)
        {
            for (int ii = 0; ii < _ItemReportDisplay.Count; ii++)
            {
                ReportDisplayItem report = _ItemReportDisplay[ii];
                if (report.OctaveIndex == oIndex)
                {
                    DataKind kind = _ItemReportDisplay.IndexOfReportDisplayItem(ii);
                    DataKindKey key = DataKindKey.MakeKey(kind, oIndex);
                    switch (kind)
                    {
                        case DataKind.NoData:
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
                        case DataKind.Leq:
                        case DataKind.LAtm5:
                        case DataKind.LCtm5:
                        case DataKind.LZtm5:
                        case DataKind.LGtm5:
                        case DataKind.LE:
                            {
                                //(レベル*10)で格納
                                float value = item.GetCalcItems(kind, oIndex);
                                // float.MinValue means the item has no value for this kind, so the
                                // kind is left out and does not affect the mean or the sum.
                                if (value != float.MinValue)
                                {
                                    // Dividing by 10 here is undone by the factor of 10 in
                                    // CalcEndChannel: an input of 65.3 is added as 6.53, and a
                                    // mean of 6.53 is reported again as 65.3.
                                    P12Statistics[key].Add(value / 10d, 0);
                                }
                            }
                            break;
                        default:
                            {
                                float value = item.GetCalcItems(kind, oIndex);
                                // Other kinds are stored on the item's own scale, with no
                                // division, which is why CalcEndChannel reads their mean, maximum
                                // and minimum directly.
                                if (value != float.MinValue) N12Statistics[key].Add(value, 0);
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>統計データ格納</summary>
        /// <remarks>
        ///     1回分のデータ情報に対して呼ばれます。
        ///</remarks>
        public override void SetStatisticsData(Drameza.ELVERIX.AS60.DataProcess.AS60ConversionItem item)
        {
            // Items flagged NoData contribute nothing, neither to the base-class totals nor to any
            // channel.
            if ((item.Supplement & DataSup.NoData) == DataSup.NoData) return;

            //イベント間欠になっているデータは未計測状態なので、0秒データはすりぬける
            TimeSpan ts = item.MeasTime;
            if (ts.TotalMilliseconds <= 0) return;
            
            // An item whose event time is in the invalid list is marked Invalid and dropped; the
            // assignment replaces any other Supplement flags the item carried.
            if (_Information.InvalidList.IsExist(item.EventDateTime))
            {
                item.Supplement = DataSup.Invalid;
                return;
            }
            // The base class sees the item only after it has passed all three filters above.
            base.SetStatisticsData(item);
            //4チャンネル毎に実行
            DataAdditionKind[] oIndexArray = {
                                 DataAdditionKind.Main
                                ,DataAdditionKind.Sub1
                                ,DataAdditionKind.Sub2
                                ,DataAdditionKind.Sub3
                             };
            SoundChannel[] soundArray = {
                                 SoundChannel.Main
                                ,SoundChannel.Sub1
                                ,SoundChannel.Sub2
                                ,SoundChannel.Sub3
                             };
            for (int ii = 0; ii < oIndexArray.Length; ii++)
            {
                // Each enabled channel reads its own values out of the same item, looked up by the
                // kind and channel key.
                if ((_SoundChannel & soundArray[ii]) == soundArray[ii])
                {
                    SetStatisticsDataChannel(item, oIndexArray[ii]);
                }
            }
        }
    }
}
