/*
 * Accumulates values from each record for every report display item, keyed by data kind plus
 * octave band, and turns them into one rounded result per item. Kinds named in the power case
 * lists go into power accumulators, which are fed the value divided by 10. Every other kind goes
 * into an ordinary numeric accumulator. Init builds both dictionaries from the display list and
 * must run before CalcStart, SetStatisticsData or CalcEnd, because those index the dictionaries
 * directly. CalcStart clears them, SetStatisticsData feeds each accepted record, and CalcEnd reads
 * a mean, a sum, a maximum or a minimum depending on the kind.
 */
using System;
using System.Collections.Generic;
using Drameza.ELVERIX.AS60.CLCalculation;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// A key lives in exactly one of the two dictionaries. The power case lists in Init, CalcStart,
    /// SetStatisticsData and CalcEnd name the same kinds and must stay in step, or a lookup will
    /// miss.
    /// </summary>
    public class TallyRTAAuto2Oct : TallyStatisticsBase
    {
        //パワー統計オブジェクトDictionary
        private Dictionary<DataKindKey, PowerStatistics> POctStatistics = new Dictionary<DataKindKey, PowerStatistics>(CommonConst.DataKindComp);
        //数値統計オブジェクトDictionary
        private Dictionary<DataKindKey, Statistics> NOctStatistics = new Dictionary<DataKindKey, Statistics>(CommonConst.DataKindComp);

        /// <summary>
        /// 統計クラスを初期化する
        /// </summary>
        public override void Init()
        {
            // Every display item is visited, including ones CalcEnd later skips as not DataValid,
            // so each item that is not NoData gets an accumulator.
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind CalcDataKindIndex = _ItemReportDisplay[i].DataIndex;
                DataAdditionKind AddDataKindIndex = _ItemReportDisplay[i].OctaveIndex;

                //統計計算データ種別
                DataKindKey DKKey = DataKindKey.MakeKey(CalcDataKindIndex, AddDataKindIndex);

                // The octave band is part of the key, so the same kind in different bands is
                // accumulated separately.
                switch (CalcDataKindIndex)
                {
                    case DataKind.NoData:
                        continue;
                    // These kinds get power accumulators. There is no ContainsKey check here, so
                    // each such key must occur only once in the display list, since Dictionary.Add
                    // throws on a repeated key.
                    case DataKind.LAI:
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
                        //パワー統計計算オブジェクトを作成
                        PowerStatistics psoPower = new PowerStatistics();
                        //パワー統計計算オブジェクトDictionaryへ追加
                        POctStatistics.Add(DKKey, psoPower);
                        break;
                    // A numeric accumulator is created once per key, so a repeated display item
                    // shares the existing one instead of failing.
                    default:
                        //数値統計計算オブジェクトを作成
                        if (!NOctStatistics.ContainsKey(DKKey))
                        {
                            Statistics soNumber = new Statistics();
                            //数値統計計算オブジェクトDictionaryへ追加
                            NOctStatistics.Add(DKKey, soNumber);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// チューニング項目を設定する
        /// </summary>
        /// <returns>チューニング後のデータ</returns>
        public override AS60ConversionItem CalcEnd()
        {
            AS60ConversionItem item = new AS60ConversionItem();
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                // Items not marked DataValid produce no entry at all, not even the float.MinValue
                // placeholder.
                if (!_ItemReportDisplay[i].DataValid)
                {
                    continue;
                }

                DataKind CalcDataKindIndex = _ItemReportDisplay[i].DataIndex;
                DataAdditionKind AddDataKindIndex = _ItemReportDisplay[i].OctaveIndex;

                //統計計算データ種別
                DataKindKey DKKey = DataKindKey.MakeKey(CalcDataKindIndex, AddDataKindIndex);

                switch (CalcDataKindIndex)
                {
                    case DataKind.NoData:
                        continue;
                    // LAF and LAS are accumulated like any numeric kind but are never reported.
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
                    case DataKind.Leq:
                        // The power mean is multiplied by 10, undoing the division applied in
                        // SetStatisticsData, and rounded to one decimal. An empty accumulator
                        // gives float.MinValue.
                        item.Add(CalcDataKindIndex, AddDataKindIndex, POctStatistics[DKKey].DataNumber > 0 ? Common.SingleRoundOff(POctStatistics[DKKey].Mean * 10, 1) : float.MinValue);
                        continue;
                    case DataKind.LAE:
                    case DataKind.LCE:
                    case DataKind.LZE:
                    case DataKind.LGE:
                    case DataKind.LE:
                        // These kinds report 10·log10 of the accumulated Sum instead of a mean.
                        // For example, a Sum of 1000 gives 30.0. The DataNumber check keeps
                        // Math.Log10 from being applied to an empty accumulator.
                        if (POctStatistics[DKKey].DataNumber > 0)
                        {
                            float sum;
                            // Sum is narrowed to float before the logarithm, and the final level
                            // is rounded to one decimal.
                            sum = (float)POctStatistics[DKKey].Sum;
                            sum = (float)Math.Log10(sum);
                            sum *= 10;
                            item.Add(CalcDataKindIndex, AddDataKindIndex, Common.SingleRoundOff(sum, 1));
                        }
                        else
                        {
                            item.Add(CalcDataKindIndex, AddDataKindIndex, float.MinValue);
                        }
                        continue;
                    // LN1 to LN5 report the mean of the values from each record, not a maximum or
                    // minimum.
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        item.Add(CalcDataKindIndex, AddDataKindIndex, NOctStatistics[DKKey].DataNumber > 0 ? Common.SingleRoundOff(NOctStatistics[DKKey].Mean, 1) : float.MinValue);
                        continue;
                    // These kinds report the largest value seen across accepted records in this
                    // run.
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
                        item.Add(CalcDataKindIndex, AddDataKindIndex, NOctStatistics[DKKey].DataNumber > 0 ? Common.SingleRoundOff(NOctStatistics[DKKey].MaxValue, 1) : float.MinValue);
                        continue;
                    // These kinds report the smallest value seen across accepted records in this
                    // run.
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
                        item.Add(CalcDataKindIndex, AddDataKindIndex, NOctStatistics[DKKey].DataNumber > 0 ? Common.SingleRoundOff(NOctStatistics[DKKey].MinValue, 1) : float.MinValue);
                        continue;
                    // Kinds in none of the lists above are still fed into numeric accumulators but
                    // are left out of the result.
                    default:
                        continue;
                }
            }

            // No measuring time is set on this result, whatever the tally mode.
            return item;
        }

        /// <summary>
        /// 演算処理の開始を行う
        /// </summary>
        public override void CalcStart()
        {
            // After the base reset, every accumulator named by a display item is cleared. If Init
            // has not run, the dictionary indexer throws KeyNotFoundException.
            base.CalcStart();

            // The case lists below must match Init, so that each key is looked up in the
            // dictionary that holds it.
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind CalcDataKindIndex = _ItemReportDisplay[i].DataIndex;
                DataAdditionKind AddDataKindIndex = _ItemReportDisplay[i].OctaveIndex;

                //統計計算データ種別
                DataKindKey DKKey = DataKindKey.MakeKey(CalcDataKindIndex, AddDataKindIndex);

                switch (CalcDataKindIndex)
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
                    case DataKind.LAtm5:
                    case DataKind.Leq:
                    case DataKind.LE:
                    case DataKind.LAI:
                        POctStatistics[DKKey].Clear();
                        break;
                    default:
                        NOctStatistics[DKKey].Clear();
                        break;
                }
            }
        }


        /// <summary>
        /// 統計クラスに値を設定する
        /// </summary>
        /// <param name="item">計算項目データ</param>
        public override void SetStatisticsData(AS60ConversionItem item)
        {
            // Records flagged NoData, or with zero or negative measuring time, are dropped before
            // anything is counted.
            if ((item.Supplement & DataSup.NoData) == DataSup.NoData)
            {
                return;
            }
            if (item.MeasTime.TotalMilliseconds <= 0)
            {
                return;
            }
            // An event time on the invalid list overwrites the whole Supplement with Invalid and
            // stops the record before the base statistics see it.
            if (_Information.InvalidList.IsExist(item.EventDateTime))
            {
                item.Supplement = DataSup.Invalid;
                return;
            }

            // Only records that passed all three guards reach the base class and the per-item
            // loop.
            base.SetStatisticsData(item);

            //項目毎に処理を行う
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind CalcDataKindIndex = _ItemReportDisplay[i].DataIndex;
                DataAdditionKind AddDataKindIndex = _ItemReportDisplay[i].OctaveIndex;

                //統計計算データ種別
                DataKindKey DKKey = DataKindKey.MakeKey(CalcDataKindIndex, AddDataKindIndex);

                switch (CalcDataKindIndex)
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
                    case DataKind.LAtm5:
                    case DataKind.Leq:
                    case DataKind.LE:
                    case DataKind.LAI:
                        float value_P = item.GetCalcItems(CalcDataKindIndex, AddDataKindIndex);

                        // float.MinValue means this record has no value for the item. The record
                        // is skipped for that item only, and its other items are still
                        // accumulated.
                        if (value_P == float.MinValue)
                        {
                            continue;
                        }

                        // Power values are stored divided by 10, and CalcEnd multiplies the mean
                        // back by 10. For example, 60.0 is stored as 6.0.
                        POctStatistics[DKKey].Add(value_P / 10.0, 0);
                        break;
                    default:
                        float value_N = item.GetCalcItems(CalcDataKindIndex, AddDataKindIndex);

                        // The same float.MinValue skip applies to numeric kinds, so an absent
                        // value never lowers a minimum.
                        if (value_N == float.MinValue)
                        {
                            continue;
                        }

                        // The numeric accumulator takes the raw value unscaled, so its mean,
                        // maximum and minimum are read back directly.
                        NOctStatistics[DKKey].Add(value_N, 0);
                        break;
                }
            }
        }
    }
}
