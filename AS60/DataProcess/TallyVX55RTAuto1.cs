/*
 * Accumulates per-channel vibration statistics over one tally period and turns them into one
 * result item. Each displayed item whose octave maps to an enabled vibration channel gets one
 * accumulator keyed by data kind and octave: a PowerStatistics for Leq, a Histogram for LN1-LN5
 * and a Statistics for Lmax and Lmin. Init creates the accumulators, CalcStart clears them and
 * reads the timing settings, SetStatisticsData feeds each sample and CalcEnd reads the results.
 * Init must run first, since the other three index the dictionaries directly. Missing inputs and
 * empty results are both marked with float.MinValue.
 */
using System.Collections.Generic;
using System.Data.SQLite;

using Drameza.ELVERIX.AS60.CLCalculation;
using Drameza.ELVERIX.AS60.Report;


namespace Drameza.ELVERIX.AS60.DataProcess
{
	public class TallyVX55RTAuto1 : TallyStatisticsBase
	{
		/// <summary>
		/// The three maps share the DataKindComp comparer, so keys built by DataKindKey.MakeKey
		/// match across Init, CalcStart, SetStatisticsData and CalcEnd.
		/// </summary>
		private Dictionary<DataKindKey, PowerStatistics> POctStatistics = new Dictionary<DataKindKey, PowerStatistics>(CommonConst.DataKindComp);
		private Dictionary<DataKindKey, Statistics> NOctStatistics = new Dictionary<DataKindKey, Statistics>(CommonConst.DataKindComp);
		private Dictionary<DataKindKey, Histogram> NOctHistogram = new Dictionary<DataKindKey, Histogram>(CommonConst.DataKindComp);

		/// <summary>
		/// Counts accepted samples since CalcStart; it drives the LN thinning in SetStatisticsData.
		/// </summary>
		private long DataCounter; // 集計値を算出するためのデータの数
		/// <summary>
		/// Held in seconds; the value 500 also switches on LN thinning for report Leq calculation.
		/// </summary>
		private int SpecCalcTime; // 測定結果の算出時間（秒）

		/// <summary>
		/// 統計量の初期化
		/// </summary>
		public override void Init()
		{
			// The same selection loop runs in all four methods; they must see the same
			// _ItemReportDisplay and _VibrationChannel, or later lookups throw
			// KeyNotFoundException.
			for (int i = 0; i < _ItemReportDisplay.Count; ++i)
			{
				var channel = VibrationChannel.Non;
				// Linear search of VX55RTCh for the item's octave; with no match, channel stays
				// Non.
				foreach (var pair in CommonConst.VX55RTCh)
				{
					if (pair.Key == _ItemReportDisplay[i].OctaveIndex)
					{
						channel = pair.Value;
						break;
					}
				}

				#region 演算処理
				// True only when every bit of channel is also set in _VibrationChannel.
				if ((_VibrationChannel & channel) == channel)
				{
					var dataKind = _ItemReportDisplay[i].DataIndex;
					var octave = _ItemReportDisplay[i].OctaveIndex;
					var key = DataKindKey.MakeKey(dataKind, octave);
                    switch (dataKind)
                    {
                        case DataKind.NoData:
                        case DataKind.LE:
                            continue;

                        case DataKind.Leq:
                            {
                                var value = new PowerStatistics();
                                // Dictionary.Add throws on a repeated key, so two display items
                                // with the same kind and octave, or a second Init on this
                                // instance, would fail here.
                                this.POctStatistics.Add(key, value);
                                break;
                            }

                        case DataKind.LN1:
                        case DataKind.LN2:
                        case DataKind.LN3:
                        case DataKind.LN4:
                        case DataKind.LN5:
                            {
                                // LN samples are stored as integers ten times the input value; see
                                // SetStatisticsData.
                                var value = new Histogram(-100, 2600);
                                this.NOctHistogram.Add(key, value);
                                break;
                            }

                        case DataKind.Lmax:
                            {
                                // Lmax and Lmin each get their own Statistics, because their keys
                                // differ by kind.
                                var value = new Statistics();
                                this.NOctStatistics.Add(key, value);
                                break;
                            }

                        case DataKind.Lmin:
                            {
                                var value = new Statistics();
                                this.NOctStatistics.Add(key, value);
                                break;
                            }
                    }
                }
				#endregion
			}
		}

		/// <summary>
		/// 統計量の算出
		/// </summary>
		public override AS60ConversionItem CalcEnd()
		{
			// Gets one value per enabled display item; float.MinValue marks an item with no usable
			// data.
			var item = new AS60ConversionItem();

			for (int i = 0; i < _ItemReportDisplay.Count; ++i)
			{
				var channel = VibrationChannel.Non;
				foreach (var pair in CommonConst.VX55RTCh)
				{
					if (pair.Key == _ItemReportDisplay[i].OctaveIndex)
					{
						channel = pair.Value;
						break;
					}
				}

				#region 演算処理
				if ((_VibrationChannel & channel) == channel)
				{
					var dataKind = _ItemReportDisplay[i].DataIndex;
					var octave = _ItemReportDisplay[i].OctaveIndex;
					var key = DataKindKey.MakeKey(dataKind, octave);
                    switch (dataKind)
                    {
                        case DataKind.NoData:
                        case DataKind.LE:
                            continue;

                        case DataKind.Leq:
                            // Samples were stored divided by 10, so the mean is multiplied back by
                            // 10 before rounding to one decimal; e.g. a stored mean of 6.53 gives
                            // 65.3.
                            item.Add(dataKind,
                                     octave,
                                     this.POctStatistics[key].DataNumber > 0
                                         ? Common.SingleRoundOff(this.POctStatistics[key].Mean * 10, 1)
                                         : float.MinValue);
                            break;

                        case DataKind.LN1:
                        case DataKind.LN2:
                        case DataKind.LN3:
                        case DataKind.LN4:
                        case DataKind.LN5:
                            {
                                // At least 100 histogram samples are needed; with LN thinning at
                                // LOOP_NUM 50, that takes 5000 accepted samples.
                                if (this.NOctHistogram[key].DataNumber > 99)
                                {
                                    var LNIndex = Common.DataKindToLNIndex(dataKind);
                                    // The configured LN percentage is turned into its complement
                                    // before the lookup; e.g. a setting of 10 asks Summary for 90.
                                    var lnInputPercentInPrintBase = 100 - AS60Config.Instance().CommonConfig.LN[LNIndex];
                                    if (this.NOctHistogram[key].IsValidPercent(lnInputPercentInPrintBase))
                                    {
                                        var value =
                                                (float)this.NOctHistogram[key].Summary(
                                                100 - AS60Config.Instance().CommonConfig.LN[LNIndex]);
                                        // 出力時に桁数を丸める
                                        value /= 10;
                                        // Histogram values are tenths stored as ints, so dividing
                                        // by 10 restores the input scale; e.g. 652 becomes 65.2.
                                        item.Add(dataKind, octave, Common.SingleRoundOff(value, 1));
                                    }
                                    else
                                    {
                                        item.Add(dataKind, octave, float.MinValue);
                                    }
                                }
                                else
                                {
                                    item.Add(dataKind, octave, float.MinValue);
                                }
                                break;
                            }

                        case DataKind.Lmax:
                            // Unlike Leq, Lmax and Lmin were stored unscaled, so they are only
                            // rounded.
                            item.Add(dataKind,
                                     octave,
                                     this.NOctStatistics[key].DataNumber > 0
                                         ? Common.SingleRoundOff(this.NOctStatistics[key].MaxValue, 1)
                                         : float.MinValue);
                            break;

                        case DataKind.Lmin:
                            item.Add(dataKind,
                                     octave,
                                     this.NOctStatistics[key].DataNumber > 0
                                         ? Common.SingleRoundOff(this.NOctStatistics[key].MinValue, 1)
                                         : float.MinValue);
                            break;

                    }
                }
				#endregion
            }

			// Measurement time is reported only in the Daily and Period tally modes.
			if (this.TallyMode == TallyMode.Daily || this.TallyMode == TallyMode.Period)
			{
				item.MeasTime = this.MeasurementTime;
			}

			return item;
		}

		/// <summary>
		/// 統計量の初期化
		/// </summary>
		public override void CalcStart()
		{
            // base.CalcStart runs first; the accumulators are then cleared in place, which relies
            // on the keys Init created.
            base.CalcStart();

			for (int i = 0; i < _ItemReportDisplay.Count; ++i)
			{
				var channel = VibrationChannel.Non;
				foreach (var pair in CommonConst.VX55RTCh)
				{
					if (pair.Key == _ItemReportDisplay[i].OctaveIndex)
					{
						channel = pair.Value;
						break;
					}
				}

				#region 演算処理
				if ((_VibrationChannel & channel) == channel)
				{
					var dataKind = _ItemReportDisplay[i].DataIndex;
					var octave = _ItemReportDisplay[i].OctaveIndex;
					var key = DataKindKey.MakeKey(dataKind, octave);
                    switch (dataKind)
                    {
                        case DataKind.NoData:
                        case DataKind.LE:
                            continue;

                        case DataKind.Leq:
                            this.POctStatistics[key].Clear();
                            break;

                        case DataKind.LN1:
                        case DataKind.LN2:
                        case DataKind.LN3:
                        case DataKind.LN4:
                        case DataKind.LN5:
                            this.NOctHistogram[key].Clear();
                            break;

                        case DataKind.Lmax:
                            this.NOctStatistics[key].Clear();
                            break;

                        case DataKind.Lmin:
                            this.NOctStatistics[key].Clear();
                            break;
                    }
                }
				#endregion
			}

			// データ数を初期化
			this.DataCounter = 0;

			// 測定結果算出処理を時限で計算するモードのとき
			if (AS60Config.Instance().ReportConfig.Auto1SpecifiedCalc == Valid.ON)
			{
				// 時間を秒に変換して保持する
				this.SpecCalcTime
					= (AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcTime * 60)
					  + AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcSecond;
			}
			else if (AS60Config.Instance().ReportConfig.Auto1CalcTime500s == Valid.ON)
			{	// 帳票用測定結果算出処理の高速化実装（500s）
				// SetStatisticsData only tests for SpecCalcTime == 500, so a specified time of 8
				// min 20 s (8*60+20 = 500) in the branch above also turns on the thinning.
				this.SpecCalcTime = 500;
			}
			else
			{	// 時限で計算しないとき
				// 0 leaves LN thinning off.
				this.SpecCalcTime = 0;
			}
		}

		/// <summary>
		/// 統計量の算出(通常計算用)
		/// </summary>
		public override void SetStatisticsData(AS60ConversionItem item)
		{
            // Samples flagged NoData are ignored without touching the counter.
            if ((item.Supplement & DataSup.NoData) == DataSup.NoData)
				return;

			// If it's clock forwarded, measurement time would be 0.
			// In this kind of case we should not save the data into statistics.
			if (item.MeasTime.TotalMilliseconds <= 0)
				return;

			// A sample whose time is in the invalid list is marked Invalid, replacing all its
			// other supplement flags, and is not counted.
			if (_Information.InvalidList.IsExist(item.EventDateTime))
			{
				item.Supplement = DataSup.Invalid;
				return;
			}

			// Base processing and the counter run only for samples that passed the three checks
			// above.
			base.SetStatisticsData(item);

			// データ数をカウント
			this.DataCounter++;

			// 帳票用に集計値を算出する処理として
			// サンプリング間隔100msの場合は50個ごと
			var LOOP_NUM = 5;
			// それ以外は5個ごとに集計値の算出
			// サンプリング間隔100msの場合のみ
			if ((_Information.SamplingCycle == "100 ms"
				|| _Information.SamplingCycle == "100ms"))
			{
				// The sampling cycle is matched as text, with or without the space; any other
				// spelling keeps LOOP_NUM at 5.
				LOOP_NUM = 5 * 10;
			}

			// 統計量の算出処理
			var AllPassMode = true;

			// When all five conditions hold, LN histograms take only every LOOP_NUM-th sample;
			// e.g. with LOOP_NUM 50, samples 50, 100 and 150 feed them, while Leq, Lmax and Lmin
			// still take every sample.
			if (this.AppType == ApplicationType.Report
				&& this._Information.MeasurementMode == StoreMeasurementMode.Leq
				&& this.SpecCalcTime == 500
				&& this.TallyType == TallyType.Calc
				&& (this.DataCounter % LOOP_NUM != 0))
			{
				AllPassMode = false;
			}

			for (var i = 0; i < _ItemReportDisplay.Count; ++i)
			{
				var channel = VibrationChannel.Non;
				foreach (var pair in CommonConst.VX55RTCh)
				{
					if (pair.Key == _ItemReportDisplay[i].OctaveIndex)
					{
						channel = pair.Value;
						break;
					}
				}

				#region 演算処理
				if ((_VibrationChannel & channel) == channel)
				{
                    var dataItem = _ItemReportDisplay[i].DataIndex;
                    var octave = _ItemReportDisplay[i].OctaveIndex;
                    var key = DataKindKey.MakeKey(dataItem, octave);

					var lvDataKindFW = dataItem;

                    #region FW対応 40Hz-1600Hz

                    // For octave indices 79 through 147, Leq, Lmax and Lmin read the Lv value of
                    // that octave instead of the display item's own kind.
                    if (79 <= (int)octave && (int)octave <= 147)
                    {
                        lvDataKindFW = DataKind.Lv;
                    }

                    #endregion FW対応 40Hz-1600Hz

                    switch (dataItem)
                    {
                        case DataKind.NoData:
                        case DataKind.LE:
                            continue;

                        case DataKind.Leq:
                            // float.MinValue from GetCalcItems means the sample has no value;
                            // continue skips only this display item.
                            var leqvalue = item.GetCalcItems(lvDataKindFW, octave);

                            if (leqvalue == float.MinValue)
                            {
                                continue;
                            }

                            {
                                // Stored divided by 10; CalcEnd multiplies the mean by 10 again.
                                var value = leqvalue / 10;
                                this.POctStatistics[key].Add(value, 0);
                            }

                            break;

                        case DataKind.LN1:
                        case DataKind.LN2:
                        case DataKind.LN3:
                        case DataKind.LN4:
                        case DataKind.LN5:

                            if (!AllPassMode)
                            {
                                continue;
                            }

                            // LN always reads Lv, whatever the octave.
                            var temp = item.GetCalcItems(DataKind.Lv, octave);
                            if (temp == float.MinValue)
                            {
                                continue;
                            }
                            else
                            {
                                // [2016/07/15] C#移植
                                var value = (float)temp * 10;
                                // The cast truncates toward zero; e.g. 65.27 gives 652.7, which is
                                // stored as 652.
                                this.NOctHistogram[key].Add((int)value);

                            }

                            break;

                        // CalcEnd reads MaxValue for Lmax keys and MinValue for Lmin keys, so both
                        // kinds feed their values the same way.
                        case DataKind.Lmax:
                            var maxValue = item.GetCalcItems(lvDataKindFW, octave);

                            if (maxValue == float.MinValue)
                            {
                                continue;
                            }

                            this.NOctStatistics[key].Add((float)maxValue, 0);
                            break;

                        case DataKind.Lmin:
                            var minValue = item.GetCalcItems(lvDataKindFW, octave);

                            if (minValue == float.MinValue)
                            {
                                continue;
                            }

                            this.NOctStatistics[key].Add((float)minValue, 0);
                            break;

                    }
                }
				#endregion
			}
		}
	}
}
