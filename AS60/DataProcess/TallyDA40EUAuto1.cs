/*
 * Tracks one EU value from each accepted record in three accumulators, one each for average,
 * maximum and minimum, and builds a result item from them. Init must run first so the accumulators
 * exist in the inherited NStatistics table. CalcStart then empties them for a new run,
 * SetStatisticsData feeds each record that passes its guards, and CalcEnd reads them back in
 * report display order.
 */
using System.Linq;
using Drameza.ELVERIX.AS60.CLCalculation;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// DA40汎用クラス
    /// </summary>
    public class TallyDA40EUAuto1 : TallyStatisticsBase
    {
        /// <summary>
        /// 統計クラスを初期化する
        /// </summary>
        public override void Init()
        {
            // All three accumulators receive the identical EU value, so they differ only in which
            // property CalcEnd reads from each.
            Statistics EUAverageStatistics = new Statistics();
            this.NStatistics.Add(DataKind.Average, EUAverageStatistics);
            Statistics EUMaxStatistics = new Statistics();
            this.NStatistics.Add(DataKind.Max, EUMaxStatistics);
            Statistics EUMinStatistics = new Statistics();
            this.NStatistics.Add(DataKind.Min, EUMinStatistics);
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
                // The report display list decides which kinds appear in the result and in what
                // order, and any kind other than the three handled below is skipped.
                DataKind CalcDataKindIndex = _ItemReportDisplay.IndexOfReportDisplayItem(i);

                switch (CalcDataKindIndex)
                {
                    case DataKind.Average:
                        // Values are rounded to four decimals, and an accumulator with no data
                        // yields float.MinValue instead. For example, after CalcStart with no
                        // accepted records, all three outputs are float.MinValue.
                        item.Add(CalcDataKindIndex, NStatistics[CalcDataKindIndex].DataNumber > 0 ? Common.SingleRoundOff(NStatistics[CalcDataKindIndex].Mean, 4) : float.MinValue);
                        continue;
                    case DataKind.Min:
                        item.Add(CalcDataKindIndex, NStatistics[CalcDataKindIndex].DataNumber > 0 ? Common.SingleRoundOff(NStatistics[CalcDataKindIndex].MinValue, 4) : float.MinValue);
                        continue;
                    case DataKind.Max:
                        item.Add(CalcDataKindIndex, NStatistics[CalcDataKindIndex].DataNumber > 0 ? Common.SingleRoundOff(NStatistics[CalcDataKindIndex].MaxValue, 4) : float.MinValue);
                        continue;
                    default:
                        continue;
                }
            }
            // Measuring time is copied into the result only in Daily and Period modes.
            // Otherwise the new item keeps its default.
            if (TallyMode == TallyMode.Daily || TallyMode == TallyMode.Period)
            {
                item.MeasTime = MeasurementTime;
            }
            return item;
        }

        /// <summary>
        /// 演算処理の開始を行う
        /// </summary>
        public override void CalcStart()
        {
            // The base reset runs first, then each accumulator is emptied so values from the
            // previous run do not carry over.
            base.CalcStart();

            //統計計算データ種別
            DataKind CalcDataKindIndex = DataKind.Average;
            //statisticsの値をClearする
            NStatistics[CalcDataKindIndex].Clear();
            CalcDataKindIndex = DataKind.Max;
            //statisticsの値をClearする
            NStatistics[CalcDataKindIndex].Clear();
            CalcDataKindIndex = DataKind.Min;
            //statisticsの値をClearする
            NStatistics[CalcDataKindIndex].Clear();
        }

        /// <summary>
        /// 統計クラスに値を設定する
        /// </summary>
        /// <param name="item">計算項目データ</param>
        public override void SetStatisticsData(AS60ConversionItem item)
        {
            // Records flagged NoData, or with zero or negative measuring time, are dropped and the
            // item is left unchanged.
            if ((item.Supplement & DataSup.NoData) == DataSup.NoData)
            {
                return;
            }
            if (item.MeasTime.TotalMilliseconds <= 0)
            {
                return;
            }
            // A record whose event time is on the invalid list has its Supplement replaced by
            // Invalid, not combined with it. That record is kept out of both the base statistics
            // and the accumulators.
            if (_Information.InvalidList.IsExist(item.EventDateTime))
            {
                item.Supplement = DataSup.Invalid;
                return;
            }

            base.SetStatisticsData(item);

            this.NStatistics[DataKind.Average].Add(item.GetCalcItems(DataKind.EU), 0);
            this.NStatistics[DataKind.Max].Add(item.GetCalcItems(DataKind.EU), 0);
            this.NStatistics[DataKind.Min].Add(item.GetCalcItems(DataKind.EU), 0);
        }
    }

}
