/*
 * Accumulates per-item statistics over a run of AS60ConversionItem records and turns them into one
 * summary item. Init builds one statistics object per report display item. The listed level kinds
 * go to a PowerStatistics map and every other kind goes to a Statistics map, both keyed by kind
 * plus addition. CalcStart clears those objects, SetStatisticsData filters each incoming record
 * and feeds its values in, and CalcEnd reads a mean, sum, maximum or minimum back out for each
 * kind. Init must run first, because the other methods index the maps directly and a missing key
 * makes the indexer throw KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.SQLite;

using Drameza.ELVERIX.AS60.CLCalculation;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    public class TallyNA28SLMAuto2 : TallyStatisticsBase
    {
        /// <summary>
        /// When true, CalcEnd writes every result with DataAdditionKind.NoData in place of the
        /// display item's own addition kind.
        /// </summary>
        private bool _Report;                // 帳票

        /// <summary>
        /// Holds the kinds whose inputs are divided by 10 on entry and restored on output, either
        /// by multiplying the Mean by 10 or by taking Log10 of the Sum and multiplying by 10.
        /// </summary>
        Dictionary<DataKindKey, PowerStatistics> POctStatistics = new Dictionary<DataKindKey, PowerStatistics>(CommonConst.DataKindComp);         // パワー値
        /// <summary>
        /// Holds every other kind, stored unscaled and read back as Mean, MaxValue or MinValue.
        /// </summary>
        Dictionary<DataKindKey, Statistics> NOctStatistics = new Dictionary<DataKindKey, Statistics>(CommonConst.DataKindComp);                     // ノーマル

        public TallyNA28SLMAuto2(bool report)
        {
            _Report = report;
        }

        #region 初期化

        public override void Init()
        {
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind kind;
                DataAdditionKind addition;

                // The kind and addition form the key together, so one kind with two different
                // additions gets two separate statistics objects.
                _ItemReportDisplay.IndexOfReportDisplayItem(i, out kind, out addition);
                DataKindKey lb = DataKindKey.MakeKey(kind, addition);

                switch (kind)
                {
                    case DataKind.NoData:
                        continue;
                    case DataKind.LAI:
                    case DataKind.LAeq:
                    case DataKind.LAIeq:
                    case DataKind.LCeq:
                    case DataKind.LZeq:
                    case DataKind.LAE:
                    case DataKind.LCE:
                    case DataKind.LZE:
                    case DataKind.LAtm5:
                    case DataKind.Leq:
                    case DataKind.LE:
                    case DataKind.LCtm5:
                    case DataKind.LZtm5:
                        // Unlike the default branch, this one has no ContainsKey check, so a
                        // repeated power key makes Dictionary.Add throw ArgumentException.
                        PowerStatistics pp = new PowerStatistics();
                        POctStatistics.Add(lb, pp);
                        
                        break;
                    default:
                        // A repeated key for the other kinds is skipped, so the object added first
                        // is kept.
                        if (NOctStatistics.ContainsKey(lb))
                        {
                            // 既に登録済みなので無視する。
                            continue;
                        }

                        Statistics p = new Statistics();
                        NOctStatistics.Add(lb, p);
                        break;
                }
            }
        }

        #endregion

        #region 計算処理
         //計算処理
        public override AS60ConversionItem CalcEnd()
        {
            DataKind kind;
            DataAdditionKind addition;
            // Starts empty, and only the kinds matched by a case below add an entry to it.
            AS60ConversionItem lreconvitem = new AS60ConversionItem();

            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                _ItemReportDisplay.IndexOfReportDisplayItem(i, out kind, out addition);
                DataKindKey lb = DataKindKey.MakeKey(kind, addition);

                switch (kind)
                {
                    case DataKind.LAI:
                    case DataKind.LAeq:
                    case DataKind.LAIeq:
                    case DataKind.LCeq:
                    case DataKind.LZeq:
                    case DataKind.LAtm5:
                    case DataKind.Leq:
                    case DataKind.LCtm5:
                    case DataKind.LZtm5:
                        {
                            // Stored values were divided by 10, so the Mean is multiplied back by
                            // 10 before rounding. For example, a Mean of 6.5 gives 65 as the value
                            // passed to SingleRoundOff.
                            if(POctStatistics[lb].DataNumber > 0)
                            { lreconvitem.Add(kind, _Report ? DataAdditionKind.NoData : addition, Common.SingleRoundOff(POctStatistics[lb].Mean * 10, 1)); } else {
                       
                            // With no samples the result is float.MinValue, the same marker that
                            // SetStatisticsData treats as a missing value on input.
                            lreconvitem.Add(kind, _Report ? DataAdditionKind.NoData : addition, float.MinValue);
                            }
                        }
                        break;
                    case DataKind.LAE:
                    case DataKind.LCE:
                    case DataKind.LZE:
                    case DataKind.LE:
                        {
                            if(POctStatistics[lb].DataNumber>0){
                            // The Sum is cast to float and then converted to a level with
                            // 10·Log10. For example, stored values 6.0 and 4.0 give a Sum of 10,
                            // Log10 gives 1, and the result is 10.0 before rounding.
                            float as60val = (float)POctStatistics[lb].Sum;
                            as60val = (float)(Math.Log10(as60val));
                            // 10を掛けてAS60と同じ桁にする
                            as60val *= 10;
                            lreconvitem.Add(kind, _Report ? DataAdditionKind.NoData : addition, Common.SingleRoundOff(as60val, 1));
                            }
                            else
                            { lreconvitem.Add(kind, _Report ? DataAdditionKind.NoData : addition, float.MinValue); }
                        }
                        break;
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        {
                            // LN kinds report the Mean of the raw, unscaled values taken from the
                            // normal map.
                            if (NOctStatistics[lb].DataNumber >0)
                            { lreconvitem.Add(kind, _Report ? DataAdditionKind.NoData : addition, Common.SingleRoundOff(NOctStatistics[lb].Mean, 1)); }
                            else
                            { lreconvitem.Add(kind, _Report ? DataAdditionKind.NoData : addition, float.MinValue); }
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
                    case DataKind.Lpeak:
                    case DataKind.LCpeak:
                    case DataKind.LZpeak:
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
                    case DataKind.LApeak:
                        {
                            // The max and peak kinds, including the LAeq_1s_N entries, report the
                            // MaxValue of the raw values collected since CalcStart.
                            if (NOctStatistics[lb].DataNumber > 0) { 
                                lreconvitem.Add(kind, _Report ? DataAdditionKind.NoData : addition, Common.SingleRoundOff(NOctStatistics[lb].MaxValue, 1));
                            } else { 
                            lreconvitem.Add(kind, _Report ? DataAdditionKind.NoData : addition, float.MinValue);
                            }
                        }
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
                    case DataKind.Lmin:
                    case DataKind.LFmin:
                    case DataKind.LSmin:
                    case DataKind.LA10msmin:
                    case DataKind.LC10msmin:
                    case DataKind.LZ10msmin:
                        {
                            // The min kinds report the MinValue of the raw values, again falling
                            // back to float.MinValue when nothing was added.
                            if(NOctStatistics[lb].DataNumber>0){ 
                                    lreconvitem.Add(kind, _Report ? DataAdditionKind.NoData : addition, Common.SingleRoundOff(NOctStatistics[lb].MinValue, 1));
                            }else{
                                    lreconvitem.Add(kind, _Report ? DataAdditionKind.NoData : addition, float.MinValue);
                            }
                            
                        }
                        break;
                    // Kinds with no case here, including NoData and any normal-map kinds not
                    // listed above, add no entry to the result.
                    default:
                        break;
                }
            }
            //計算が終了したところで終了時刻レベルを返す
            if ((TallyMode == TallyMode.Daily) ||
                (TallyMode == TallyMode.Period) ||
                (TallyMode == TallyMode.TimeZone))
            {
                // The measurement time is returned only in Daily, Period and TimeZone modes. In
                // other modes it is left as the new item holds it.
                lreconvitem.MeasTime = MeasurementTime;
            }
            // A new item is built on each call, and nothing is cleared here, so a second CalcEnd
            // without CalcStart reports the same accumulated data.
            return lreconvitem;
        }
        #endregion

        #region 集計開始時の処理

        /// <summary>
        /// Resets each statistics object created by Init, after the base class has done its own
        /// reset, so that values from a previous tally do not carry over.
        /// </summary>
        public override void CalcStart()
        {
            // 基本クラスの処理を呼ぶ。
            base.CalcStart();

            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind kind;
                DataAdditionKind addition;

                _ItemReportDisplay.IndexOfReportDisplayItem(i, out kind, out addition);
                DataKindKey lb = DataKindKey.MakeKey(kind, addition);

                // 集計開始時、項目の計算値を初期化する。		
                switch (kind)
                {
                    case DataKind.NoData:
                        continue;
                    case DataKind.LAI:
                    case DataKind.LAeq:
                    case DataKind.LAIeq:
                    case DataKind.LCeq:
                    case DataKind.LZeq:
                    case DataKind.LAE:
                    case DataKind.LCE:
                    case DataKind.LZE:
                    case DataKind.LAtm5:
                    case DataKind.Leq:
                    case DataKind.LE:
                    case DataKind.LCtm5:
                    case DataKind.LZtm5:
                            // Both maps are indexed directly, so the kind and addition must match
                            // a key that Init registered.
                            POctStatistics[lb].Clear();
                        continue;
                    default:
                        // Every kind that is not in the power list lands here, mirroring the split
                        // used in Init.
                        NOctStatistics[lb].Clear();

                        continue;
                }
            }
        }
        #endregion

        #region StaticticsDataに値を登録する

        // ConversionItemから各項目の値を取り出して、基本クラスのStaticticsDataに値を登録する。
        public override void SetStatisticsData(AS60ConversionItem item)
        {
            // 計算対象データの場合のみ集計を行う。
            if ((item.Supplement & DataSup.NoData) == DataSup.NoData)
            {
                // Records whose Supplement carries the NoData flag are dropped before the base
                // class sees them.
                return;
            }

            // データが存在していない場合
            if (item.MeasTime.TotalMilliseconds <= 0)
            {
                // A record with zero or negative measurement time is treated as having no data and
                // is not counted.
                return;
            }

            //　無効時刻に１が登録されている場合は集計対象外にする
            if (_Information.InvalidList.IsExist(item.EventDateTime))
            {
                // A record whose EventDateTime is in the invalid list has its Supplement
                // overwritten with Invalid, which replaces any other flags. Because this happens
                // before the base call, the base class never receives the record either.
                item.Supplement = DataSup.Invalid;
                return;
            }
            // 基本クラスの処理を呼ぶ。
            base.SetStatisticsData(item);

            // Each display item pulls its own value from the record, so one record can feed
            // several statistics objects.
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind kind;
                DataAdditionKind addition;

                _ItemReportDisplay.IndexOfReportDisplayItem(i, out kind, out addition);

                DataKindKey lb = DataKindKey.MakeKey(kind, addition);

                switch (kind)
                {
                    case DataKind.NoData:
                        continue;
                    case DataKind.LAI:
                    case DataKind.LAeq:
                    case DataKind.LAIeq:
                    case DataKind.LCeq:
                    case DataKind.LZeq:
                    case DataKind.LAE:
                    case DataKind.LCE:
                    case DataKind.LZE:
                    case DataKind.LAtm5:
                    case DataKind.Leq:
                    case DataKind.LE:
                    case DataKind.LCtm5:
                    case DataKind.LZtm5:
                        // GetCalcItems returns float.MinValue for a missing value, and such a
                        // value is skipped so it never reaches the statistics.
                        float lboct = item.GetCalcItems(kind, addition);
                        //NoData
                        if (lboct == float.MinValue)
                        {
                            continue;
                        }
                        else
                        {
                            // Dividing by 10 stores a value of 65 as 6.5, and CalcEnd reverses
                            // this scaling when it builds the output.
                            POctStatistics[lb].Add(lboct / 10.0, 0);
                        }
                        break;
                    default:
                        float lbnor = item.GetCalcItems(kind, addition);
                        //NoData
                        if (lbnor != float.MinValue)
                        {
                            // Values for the other kinds are stored as they come, so CalcEnd
                            // reports their Mean, MaxValue or MinValue on the input scale.
                            NOctStatistics[lb].Add(lbnor, 0);
                        }
                        break;
                }
            }
            #endregion
        }
    }
}
