/*
 * Collects vibration readings per data kind and octave band over a tally period, then turns them
 * into rounded result values. Init builds one statistics object per displayed item, CalcStart
 * clears them, SetStatisticsData feeds each new reading into them, and CalcEnd reads them back
 * into an AS60ConversionItem. Init must run before the other three methods, because they look
 * statistics up by key without checking. Leq values are kept in a separate dictionary as dB
 * divided by 10, while all other kinds are kept as given.
 */
using System.Collections.Generic;
using Drameza.ELVERIX.AS60.CLCalculation;

namespace Drameza.ELVERIX.AS60.DataProcess
{
	/// <summary>
	/// 振動集計クラスです。
	/// </summary>
	public class TallyVX55RTAuto2 : TallyStatisticsBase
	{
		#region メンバ変数

		// オクターブバンドの演算用
		private Dictionary<DataKindKey, PowerStatistics> POctStatistics = new Dictionary<DataKindKey, PowerStatistics>(CommonConst.DataKindComp);
		/// <summary>
		/// Holds the statistics for every kind except Leq and NoData, keyed by data kind plus
		/// octave band; POctStatistics holds the Leq ones.
		/// </summary>
		private Dictionary<DataKindKey, Statistics> NOctStatistics = new Dictionary<DataKindKey, Statistics>(CommonConst.DataKindComp);
	    #endregion
	
		#region メソッド

		/// <summary>
		/// 初期化：演算用の統計データを生成します。
		/// </summary>
		public override void Init()
		{
			for (int i = 0; i < _ItemReportDisplay.Count; i++)
			{
  				VibrationChannel channel = VibrationChannel.Non;
				// The first pair whose key matches the item's octave index gives the channel; if
				// none matches, channel stays Non.
				foreach (KeyValuePair<DataAdditionKind, VibrationChannel> key in CommonConst.VX55RTCh)
				{
					if (key.Key == _ItemReportDisplay[i].OctaveIndex)
					{
						channel = key.Value;
						break; 
					}
				}

				// An item is kept only when all flags of its channel are set in _VibrationChannel.
				// CalcStart, CalcEnd and SetStatisticsData repeat this test, so all four methods
				// touch the same keys.
				if ((_VibrationChannel & channel) == channel)
				{
					// 演算用の統計データの設定
					DataKind index = _ItemReportDisplay[i].DataIndex;
					DataAdditionKind measItem = _ItemReportDisplay[i].OctaveIndex;
					DataKindKey key = DataKindKey.MakeKey(index, measItem);
					PowerStatistics pStatistics;
					Statistics statistics;
					switch (index)
					{
						case DataKind.NoData: break;

						//パワー値→dB値を求める
						case DataKind.Leq:
							pStatistics = new PowerStatistics();
							POctStatistics.Add(key, pStatistics);
							break;

						default:
							// Several display rows can map to the same key, so an existing
							// Statistics is reused instead of being added twice.
							if (!NOctStatistics.ContainsKey(key))
							{
								statistics = new Statistics();
								NOctStatistics.Add(key, statistics);
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// 集計終了：統計処理を行います。
		/// </summary>
		public override AS60ConversionItem CalcEnd()
		{
			AS60ConversionItem item = new AS60ConversionItem();
			for (int i = 0; i < _ItemReportDisplay.Count; i++)
			{
				if (_ItemReportDisplay[i].DataValid)
				{
  					VibrationChannel channel = VibrationChannel.Non;
					foreach (KeyValuePair<DataAdditionKind, VibrationChannel> key in CommonConst.VX55RTCh)
					{
						if (key.Key == _ItemReportDisplay[i].OctaveIndex)
						{
							channel = key.Value;
							break; 
						}
					}

					if ((_VibrationChannel & channel) == channel)
					{
						DataKind index = _ItemReportDisplay[i].DataIndex;
						DataAdditionKind measItem = _ItemReportDisplay[i].OctaveIndex;
						DataKindKey key = DataKindKey.MakeKey(index, measItem);
						switch (index)
						{
							case DataKind.NoData: break;

							//パワー値→dB値を求める
							case DataKind.Leq:
								// Leq values were stored divided by 10, so the mean is multiplied
								// back by 10 and rounded to one decimal; for example, a mean of
								// 6.23 gives 62.3. With no samples, float.MinValue marks the value
								// as absent.
								item.Add(index, measItem, POctStatistics[key].DataNumber > 0 ? Common.SingleRoundOff(POctStatistics[key].Mean * 10, 1) : float.MinValue);
								break;

							case DataKind.LE: break;

							case DataKind.LN1:
							case DataKind.LN2:
							case DataKind.LN3:
							case DataKind.LN4:
							case DataKind.LN5:
								// LN1 to LN5 report the Mean of their statistics, while Lmax and
								// Lmin below report its MaxValue and MinValue; all are rounded to
								// one decimal.
								item.Add(index, measItem, NOctStatistics[key].DataNumber > 0 ? Common.SingleRoundOff(NOctStatistics[key].Mean, 1) : float.MinValue);
								break;

							case DataKind.Lmax:
								item.Add(index, measItem, NOctStatistics[key].DataNumber > 0 ? Common.SingleRoundOff(NOctStatistics[key].MaxValue, 1) : float.MinValue);
								break;

							case DataKind.Lmin:
								item.Add(index, measItem, NOctStatistics[key].DataNumber > 0 ? Common.SingleRoundOff(NOctStatistics[key].MinValue, 1) : float.MinValue);
								break;

							default: break;
						}
					}
				}
			}

			// Measured time is set only in Daily and Period modes; otherwise MeasTime keeps its
			// default.
			if (TallyMode == TallyMode.Daily || TallyMode == TallyMode.Period)
			{
				//実測時間[s]
				item.MeasTime = this.MeasurementTime;
		}

		return item;
}

		/// <summary>
		/// 集計開始：統計処理の初期化を行います。
		/// </summary>
		public override void CalcStart()
		{
			// The indexer lookups below throw KeyNotFoundException for any key that Init did not
			// create.
			base.CalcStart();
			for (int i = 0; i < _ItemReportDisplay.Count; i++)
			{
  				VibrationChannel channel = VibrationChannel.Non;
				foreach (KeyValuePair<DataAdditionKind, VibrationChannel> key in CommonConst.VX55RTCh)
				{
					if (key.Key == _ItemReportDisplay[i].OctaveIndex)
					{
						channel = key.Value;
						break; 
					}
				}
				if ((_VibrationChannel & channel) == channel)
				{
					DataKind index = _ItemReportDisplay[i].DataIndex;
					DataAdditionKind measItem = _ItemReportDisplay[i].OctaveIndex;
					DataKindKey key = DataKindKey.MakeKey(index, measItem);
					switch (index)
					{
						case DataKind.NoData: break;

						//パワー値→dB値を求める
						case DataKind.Leq: POctStatistics[key].Clear(); break;
						default: NOctStatistics[key].Clear(); break;
					}
				}
			}
		}

		/// <summary>
		/// 統計値を設定します。（各統計クラスで実装）
		/// （カテゴリー①のみで使用する処理です。）
		/// </summary>
		/// <param name="item">新たに算出した値</param>
		public override void SetStatisticsData(AS60ConversionItem item)
		{
			// 欠測は除外する
			if ((item.Supplement & DataSup.NoData) == DataSup.NoData)
			{
				return;
			}

			//実測時間記録分0の場合は除外する
			if (item.MeasTime.TotalMilliseconds <= 0)
			{
				return;	//万が一のガード
			}

			if (_Information.InvalidList.IsExist(item.EventDateTime))
			{
				item.Supplement = DataSup.Invalid;
				// An event time found in the invalid list marks the item Invalid and returns
				// before base.SetStatisticsData, so the reading is counted nowhere.
				return;
			}

			base.SetStatisticsData(item);

			for (int i = 0; i < _ItemReportDisplay.Count; i++)
			{
  				VibrationChannel channel = VibrationChannel.Non;
				foreach (KeyValuePair<DataAdditionKind, VibrationChannel> key in CommonConst.VX55RTCh)
				{
					if (key.Key == _ItemReportDisplay[i].OctaveIndex)
					{
						channel = key.Value;
						break; 
					}
				}
				if ((_VibrationChannel & channel) == channel)
				{
					DataKind index = _ItemReportDisplay[i].DataIndex;
					DataAdditionKind measItem = _ItemReportDisplay[i].OctaveIndex;
					DataKindKey key = DataKindKey.MakeKey(index, measItem);
					switch (index)
					{
						case DataKind.NoData: break;

						//パワー値→dB値を求める
						case DataKind.Leq:
							float value = item.GetCalcItems(index, measItem);
							// float.MinValue is the same no-value marker that CalcEnd writes, so
							// such readings are skipped rather than added.
							if (value != float.MinValue)
							{
								// The dB value enters divided by 10; for example, 65.0 dB is added
								// as 6.5, and CalcEnd multiplies the result by 10 again.
								POctStatistics[key].Add(value / 10d, 0);
							}
							break;

						default:
							value = item.GetCalcItems(index, measItem);
							if (value != float.MinValue)
							{
								NOctStatistics[key].Add(value, 0);
							}
							break;
					}
				}
			}
		}

		#endregion
	}
}
