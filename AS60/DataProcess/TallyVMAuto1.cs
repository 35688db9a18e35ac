using System.Collections.Generic;
using Drameza.ELVERIX.AS60.CLCalculation;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 振動集計クラス（VM-53系 Lpデータ）
    /// A VM-53 level store holds one Lv reading per recorded axis, filed under the channel kind
    /// that Common.ChannelToDataAdditionKind gives for the store's AttributeFreq. Every report
    /// kind is worked out per axis from Lv: Leq as the power mean, Lmax and Lmin as the extremes,
    /// LN1 to LN5 from a histogram read at the configured percentages.
    /// </summary>
    public class TallyVMAuto1 : TallyStatisticsBase
    {
        private Dictionary<DataKindKey, PowerStatistics> POctStatistics = new Dictionary<DataKindKey, PowerStatistics>(CommonConst.DataKindComp);
        private Dictionary<DataKindKey, Statistics> NOctStatistics = new Dictionary<DataKindKey, Statistics>(CommonConst.DataKindComp);
        private Dictionary<DataKindKey, Histogram> NOctHistogram = new Dictionary<DataKindKey, Histogram>(CommonConst.DataKindComp);

        /// <summary>
        /// 帳票項目を軸ごとに展開
        /// The project's vibration report kinds carry no channel. Each kind up to the first NoData
        /// is listed once per channel kind, in channel order, the way the daily slots are built; a
        /// kind the list repeats is taken once.
        /// </summary>
        internal static ReportDisplay ChannelReportDisplay(ReportDisplay source, List<DataAdditionKind> channelKinds)
        {
            List<DataKind> kinds = new List<DataKind>();
            List<bool> valids = new List<bool>();
            for (int i = 0; i < source.Count && source[i].DataIndex != DataKind.NoData; i++)
            {
                if (!kinds.Contains(source[i].DataIndex))
                {
                    kinds.Add(source[i].DataIndex);
                    valids.Add(source[i].DataValid);
                }
            }

            ReportDisplay display = new ReportDisplay();
            foreach (DataAdditionKind channelKind in channelKinds)
            {
                for (int i = 0; i < kinds.Count; i++)
                {
                    display.AddItems(kinds[i], channelKind, display.Count, valids[i]);
                }
            }
            return display;
        }

        /// <summary>
        /// 有効な軸の計測種別（X, Y, Z の順）
        /// </summary>
        internal static List<DataAdditionKind> ChannelKinds(AS60ConversionInformation info, VibrationChannel channels)
        {
            List<DataAdditionKind> kinds = new List<DataAdditionKind>();
            foreach (VibrationChannel channel in new VibrationChannel[] { VibrationChannel.X, VibrationChannel.Y, VibrationChannel.Z })
            {
                if ((channels & channel) == channel)
                {
                    kinds.Add(Common.ChannelToDataAdditionKind(channel, info.AttributeFreq));
                }
            }
            return kinds;
        }

        /// <summary>
        /// 統計量の初期化
        /// </summary>
        public override void Init()
        {
            _ItemReportDisplay = ChannelReportDisplay(_ItemReportDisplay, ChannelKinds(_Information, _VibrationChannel));

            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKindKey key = DataKindKey.MakeKey(_ItemReportDisplay[i].DataIndex, _ItemReportDisplay[i].OctaveIndex);
                switch (_ItemReportDisplay[i].DataIndex)
                {
                    case DataKind.Leq:
                        if (!POctStatistics.ContainsKey(key)) POctStatistics.Add(key, new PowerStatistics());
                        break;
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        // Lv is binned in tenths of a decibel, as in the other level tallies.
                        if (!NOctHistogram.ContainsKey(key)) NOctHistogram.Add(key, new Histogram(-100, 2600));
                        break;
                    case DataKind.Lmax:
                    case DataKind.Lmin:
                        if (!NOctStatistics.ContainsKey(key)) NOctStatistics.Add(key, new Statistics());
                        break;
                }
            }
        }

        /// <summary>
        /// 統計量の初期化（集計単位ごと）
        /// </summary>
        public override void CalcStart()
        {
            base.CalcStart();
            foreach (PowerStatistics value in POctStatistics.Values) value.Clear();
            foreach (Statistics value in NOctStatistics.Values) value.Clear();
            foreach (Histogram value in NOctHistogram.Values) value.Clear();
        }

        /// <summary>
        /// 統計量の算出
        /// </summary>
        public override AS60ConversionItem CalcEnd()
        {
            AS60ConversionItem item = new AS60ConversionItem();
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind kind = _ItemReportDisplay[i].DataIndex;
                DataAdditionKind octave = _ItemReportDisplay[i].OctaveIndex;
                DataKindKey key = DataKindKey.MakeKey(kind, octave);
                switch (kind)
                {
                    case DataKind.Leq:
                        item.Add(kind, octave, POctStatistics[key].DataNumber > 0 ? Common.SingleRoundOff(POctStatistics[key].Mean * 10, 1) : float.MinValue);
                        break;
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        {
                            // As in the other level tallies, a percentile needs at least 100
                            // readings and is read at the complement of the configured LN value.
                            float value = float.MinValue;
                            double percent = 100 - AS60Config.Instance().CommonConfig.LN[Common.DataKindToLNIndex(kind)];
                            if (NOctHistogram[key].DataNumber > 99 && NOctHistogram[key].IsValidPercent(percent))
                            {
                                value = Common.SingleRoundOff(NOctHistogram[key].Summary(percent) / 10f, 1);
                            }
                            item.Add(kind, octave, value);
                        }
                        break;
                    case DataKind.Lmax:
                        item.Add(kind, octave, NOctStatistics[key].DataNumber > 0 ? Common.SingleRoundOff(NOctStatistics[key].MaxValue, 1) : float.MinValue);
                        break;
                    case DataKind.Lmin:
                        item.Add(kind, octave, NOctStatistics[key].DataNumber > 0 ? Common.SingleRoundOff(NOctStatistics[key].MinValue, 1) : float.MinValue);
                        break;
                }
            }

            if (this.TallyMode == TallyMode.Daily || this.TallyMode == TallyMode.Period)
            {
                item.MeasTime = this.MeasurementTime;
            }
            return item;
        }

        /// <summary>
        /// 統計量の算出（データ１件）
        /// </summary>
        public override void SetStatisticsData(AS60ConversionItem item)
        {
            // Missing readings, readings without measuring time and readings in an invalid
            // period are left out, as in the other tallies.
            if ((item.Supplement & DataSup.NoData) == DataSup.NoData)
            {
                return;
            }
            if (item.MeasTime.TotalMilliseconds <= 0)
            {
                return;
            }
            if (_Information.InvalidList.IsExist(item.EventDateTime))
            {
                item.Supplement = DataSup.Invalid;
                return;
            }

            base.SetStatisticsData(item);

            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKindKey key = DataKindKey.MakeKey(_ItemReportDisplay[i].DataIndex, _ItemReportDisplay[i].OctaveIndex);
                float value = item.GetCalcItems(DataKind.Lv, _ItemReportDisplay[i].OctaveIndex);
                if (value == float.MinValue)
                {
                    continue;
                }
                switch (_ItemReportDisplay[i].DataIndex)
                {
                    case DataKind.Leq:
                        POctStatistics[key].Add(value / 10d, 0);
                        break;
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        NOctHistogram[key].Add((int)(value * 10));
                        break;
                    case DataKind.Lmax:
                    case DataKind.Lmin:
                        NOctStatistics[key].Add(value, 0);
                        break;
                }
            }
        }
    }
}
