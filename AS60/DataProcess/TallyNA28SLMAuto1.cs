/*
 * Accumulates measurement items, one call per item, into statistics for each report display entry
 * and then builds one result item of levels rounded to one decimal. Init creates one accumulator
 * per displayed kind and addition kind: power statistics for equivalent and exposure levels, an
 * integer histogram for the LN percentiles, and plain statistics for max, min, peak and LAeq_1s_N
 * kinds. CalcStart empties them, SetStatisticsData feeds each accepted item into them, and CalcEnd
 * reads them back, giving float.MinValue wherever a kind has no data. Init must run before
 * CalcStart, because CalcStart and the later calls index the dictionaries directly.
 */
using System;
using System.Collections.Generic;
using Drameza.ELVERIX.AS60.CLCalculation;

namespace Drameza.ELVERIX.AS60.DataProcess
{
	#region **TallyNA28SLMAuto1**
	/// <summary>
	/// 集計クラス
	/// </summary>
	public class TallyNA28SLMAuto1 : TallyStatisticsBase
	{
		/// <summary>
		/// Accumulators for equivalent and exposure levels, keyed by kind plus addition kind
		/// through the shared comparer; SetStatisticsData stores the input levels divided by 10.
		/// </summary>
		private Dictionary<DataKindKey,PowerStatistics	>	POctStatistics = new Dictionary<DataKindKey,PowerStatistics>(CommonConst.DataKindComp);
		private Dictionary<DataKindKey,Statistics		>	NOctStatistics = new Dictionary<DataKindKey,Statistics>(CommonConst.DataKindComp);
		/// <summary>
		/// LN accumulators, holding levels as integers in tenths, so a reading of 65.37 is stored
		/// as 653.
		/// </summary>
		private Dictionary<DataKindKey,Histogram		>	NOctHistogram = new Dictionary<DataKindKey,Histogram>(CommonConst.DataKindComp);
		/// <summary>
		/// When true, CalcEnd writes every result with DataAdditionKind.NoData instead of the
		/// display entry's own addition kind.
		/// </summary>
		private bool _Report;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="report">帳票集計ならtrue</param>
		public TallyNA28SLMAuto1(bool report)
		{
			_Report = report;
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public override void Init()
		{
			DataAdditionKind add;
			DataKind kind;

			// The key combines kind and addition kind, so the same kind shown with two addition
			// kinds gets two separate accumulators.
			for(int i = 0;i < _ItemReportDisplay.Count;i++)
			{
				_ItemReportDisplay.IndexOfReportDisplayItem(i,out kind,out add);
				DataKindKey key = DataKindKey.MakeKey(kind,add);
				switch(kind)
				{
					case DataKind.NoData:
						continue;
					// Instantaneous levels and NoData entries get no accumulator and are skipped
					// by the other methods too.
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
					case DataKind.LAE:
					case DataKind.LCE:
					case DataKind.LZE:
					case DataKind.LAtm5:
					case DataKind.Leq:
					case DataKind.LE:
						{
							PowerStatistics val = new PowerStatistics();
							// This Add has no ContainsKey check, so a kind and addition kind
							// listed twice makes Dictionary.Add throw; only the LN branch
							// tolerates repeats.
							POctStatistics.Add(key,val);
						}
						break;
					case DataKind.LN1:
					case DataKind.LN2:
					case DataKind.LN3:
					case DataKind.LN4:
					case DataKind.LN5:
						// Several display entries may map to one LN key, so the histogram is
						// created only once.
						if(!NOctHistogram.ContainsKey(key))
						{
							Histogram val = new Histogram(-100,2600);
							NOctHistogram.Add(key,val);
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
					case DataKind.Lmax:
					case DataKind.LFmax:
					case DataKind.LSmax:
					case DataKind.LA10msmax:
					case DataKind.LC10msmax:
					case DataKind.LZ10msmax:
						{
							Statistics val = new Statistics();
							NOctStatistics.Add(key,val);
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
							Statistics val = new Statistics();
							NOctStatistics.Add(key,val);
						}
						break;
					case DataKind.Lpeak:
					case DataKind.LCpeak:
					case DataKind.LZpeak:
					case DataKind.LApeak:
						{
							Statistics val = new Statistics();
							NOctStatistics.Add(key,val);
						}
						break;
					case DataKind.LAeq_1s_N1:
					case DataKind.LAeq_1s_N2:
					case DataKind.LAeq_1s_N3:
					case DataKind.LAeq_1s_N4:
					case DataKind.LAeq_1s_N5:
						{
							Statistics val = new Statistics();
							NOctStatistics.Add(key,val);
						}
						break;
				}
			}
		}
		/// <summary>
		/// 集計終了
		/// </summary>
		/// <returns>AS60ConversionItemクラス</returns>
		public override AS60ConversionItem CalcEnd()
		{
			AS60ConversionItem src = new AS60ConversionItem();
			DataKind kind;
			// Samples per second used to scale exposure sums: a 100 ms cycle gives 10, 200 ms
			// gives 5, and any other cycle gives the integer quotient of the
			// milliseconds-per-second constant by the cycle.
			int sampling = 1;

			if(_Information.GetSamplingCycle == 100)
				sampling = 10;
			else if(_Information.GetSamplingCycle == 200)
				sampling = 5;
			else
				sampling = (int)(CommonDef.MSecsPerSec / _Information.GetSamplingCycle);

			DataAdditionKind add;

			for(int i = 0;i < _ItemReportDisplay.Count;i++)
			{
				_ItemReportDisplay.IndexOfReportDisplayItem(i,out kind,out add);
				DataKindKey key = DataKindKey.MakeKey(kind,add);

				switch(kind)
				{
					case DataKind.NoData:
						break;
					case DataKind.LAF:
					case DataKind.LAS:
						// LAF and LAS give no result; kinds not named anywhere in this switch are
						// left out of the result as well.
						continue;
					case DataKind.LAI:
					case DataKind.LAeq:
					case DataKind.LAIeq:
					case DataKind.LCeq:
					case DataKind.LZeq:
					case DataKind.LAtm5:
					case DataKind.Leq_1s:
					case DataKind.LAeq_1s:
					case DataKind.LCeq_1s:
					case DataKind.LZeq_1s:
					case DataKind.Leq:
						{
							// Values were stored divided by 10, so Mean is scaled back by 10 and
							// rounded to one decimal; an empty accumulator yields float.MinValue.
							src.Add(kind,
								_Report ? DataAdditionKind.NoData : add,
								POctStatistics[key].DataNumber > 0 ? Common.SingleRoundOff(POctStatistics[key].Mean * 10,1) : float.MinValue);
						}
						break;
					case DataKind.LAE:
					case DataKind.LCE:
					case DataKind.LZE:
					case DataKind.LE:
						{
							if(POctStatistics[key].DataNumber > 0)
							{
								// Exposure is 10·log10(Sum / sampling) computed in float: for
								// example Sum 1000 with sampling 10 gives log10(100) = 2, so 20.0.
								float date = (float)POctStatistics[key].Sum;
								date = (float)Math.Log10(date / sampling);
								date *= 10;
								src.Add(kind,
									_Report ? DataAdditionKind.NoData : add,
									Common.SingleRoundOff(date,1));
							}
							else
								src.Add(kind,
									_Report ? DataAdditionKind.NoData : add,
									float.MinValue);
						}
						break;
					case DataKind.LN1:
					case DataKind.LN2:
					case DataKind.LN3:
					case DataKind.LN4:
					case DataKind.LN5:
						{
							// A percentile needs at least 100 samples; with 99 or fewer the result
							// is float.MinValue.
							if(NOctHistogram[key].DataNumber > 99)
							{
								int ln = Common.DataKindToLNIndex(kind);
								// The configured LN value is turned into its complement before the
								// lookup, so a configured 5 becomes 95, which is passed to both
								// IsValidPercent and Summary.
								double percent = 100.0f - AS60Config.Instance().CommonConfig.LN[ln];
								if(NOctHistogram[key].IsValidPercent(percent))
								{
									int date = NOctHistogram[key].Summary(100.0f - 
										AS60Config.Instance().CommonConfig.LN[ln]);
									// Summary returns tenths as an integer, matching how values
									// were added, so 653 becomes 65.3 before rounding.
									double vald = (float)date;
									vald /= 10.0f;
									src.Add(kind,
										_Report ? DataAdditionKind.NoData : add,
										Common.SingleRoundOff((float)vald,1));
								}
								else
									src.Add(kind,
										_Report ? DataAdditionKind.NoData : add,
										float.MinValue);
							}
							else
								src.Add(kind,
									_Report ? DataAdditionKind.NoData : add,
									float.MinValue);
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
							// Max, peak and LAeq_1s_N kinds all report the largest value held in
							// their Statistics.
							src.Add(kind,
								_Report ? DataAdditionKind.NoData : add,
								NOctStatistics[key].DataNumber > 0 ? Common.SingleRoundOff(NOctStatistics[key].MaxValue,1) : float.MinValue);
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
							// Min kinds report the smallest value held in their Statistics.
							src.Add(kind,
								_Report ? DataAdditionKind.NoData : add,
								NOctStatistics[key].DataNumber > 0 ? Common.SingleRoundOff(NOctStatistics[key].MinValue,1) : float.MinValue);
						}
						break;
				}
			}
			// Only Daily and Period copy the measurement time here. In TimeZone mode
			// MeasTime is left unset.
			if(TallyMode == TallyMode.Daily ||
				TallyMode == TallyMode.Period)
			{
				src.MeasTime = MeasurementTime;
			}
			return src;
		}
		/// <summary>
		/// 集計の開始
		/// </summary>
		public override void CalcStart()
		{
			// The base reset runs first, then each displayed accumulator is emptied; the indexers
			// require that Init already created every entry touched here.
			base.CalcStart ();
			DataKind kind;
			DataAdditionKind add;

			for(int i = 0;i < _ItemReportDisplay.Count;i++)
			{
				_ItemReportDisplay.IndexOfReportDisplayItem(i,out kind,out add);
				DataKindKey key = DataKindKey.MakeKey(kind,add);

				switch(kind)
				{
					case DataKind.NoData:
						continue;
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
					case DataKind.LAE:
					case DataKind.LCE:
					case DataKind.LZE:
					case DataKind.LAtm5:
					case DataKind.Leq_1s:
					case DataKind.LAeq_1s:
					case DataKind.LCeq_1s:
					case DataKind.LZeq_1s:
					case DataKind.Leq:
					case DataKind.LE:
						POctStatistics[key].Clear();
						break;
					case DataKind.LN1:
					case DataKind.LN2:
					case DataKind.LN3:
					case DataKind.LN4:
					case DataKind.LN5:
						NOctHistogram[key].Clear();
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
					case DataKind.LAFmin:
					case DataKind.LASmin:
					case DataKind.LAImin:
					case DataKind.LCFmin:
					case DataKind.LCSmin:
					case DataKind.LCImin:
					case DataKind.LZFmin:
					case DataKind.LZSmin:
					case DataKind.LZImin:
					case DataKind.Lpeak:
					case DataKind.LCpeak:
					case DataKind.LZpeak:
					case DataKind.LAeq_1s_N1:
					case DataKind.LAeq_1s_N2:
					case DataKind.LAeq_1s_N3:
					case DataKind.LAeq_1s_N4:
					case DataKind.LAeq_1s_N5:
					case DataKind.Lmax:
					case DataKind.Lmin:
					case DataKind.LFmax:
					case DataKind.LFmin:
					case DataKind.LSmax:
					case DataKind.LSmin:
					case DataKind.LA10msmax:
					case DataKind.LC10msmax:
					case DataKind.LZ10msmax:
					case DataKind.LA10msmin:
					case DataKind.LC10msmin:
					case DataKind.LZ10msmin:
					case DataKind.LApeak:
						NOctStatistics[key].Clear();
						break;
				}
			}
		}
		/// <summary>
		/// 集計を行います。
		/// </summary>
		/// <param name="item">One second conversion item</param>
		public override void SetStatisticsData(AS60ConversionItem item)
		{
			//取り込んだデータが測定データか！
			if((item.Supplement & DataSup.NoData) == DataSup.NoData)
				return;
			//測定時間の確認
			if(item.MeasTime.TotalMilliseconds <= 0.0)
				return;
			//無効確認
			if(_Information.InvalidList.IsExist(item.EventDateTime))
			{
				// Replaces all supplement flags with Invalid, and the item goes neither to the
				// time history nor to any accumulator.
				item.Supplement = DataSup.Invalid;
				return;
			}
			//TimeHistoryへの登録
			base.SetStatisticsData(item);

			DataKind kind;
			// The source kinds come from the first four data items: index 0 feeds every LN entry,
			// 1 every equivalent and exposure entry, 2 every max entry and 3 every min entry, so
			// DataItem needs at least four entries.
			DataKind lN = _Information.DataItem[0].Index;
			kind = _Information.DataItem[0].Index;
			DataKind leq = _Information.DataItem[1].Index;
			DataKind lmax = _Information.DataItem[2].Index;
			DataKind lmin = _Information.DataItem[3].Index;

			DataAdditionKind add;
			int i;
			DataKindKey	key;

			for(i = 0;i < _ItemReportDisplay.Count;i++)
			{
				// Kind chooses the accumulator, while add selects which addition-kind value of the
				// source kind is read.
				_ItemReportDisplay.IndexOfReportDisplayItem(i,out kind,out add);
				key = DataKindKey.MakeKey(kind,add);

				switch(kind)
				{
					case DataKind.NoData:
						continue;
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
					// LAIeq and the G-weighted, generic and 10 ms kinds below are not accumulated;
					// kinds not named anywhere in this switch are ignored too.
					case DataKind.LAIeq:
						continue;
					case DataKind.LGeq:
					case DataKind.LGFmax:
					case DataKind.LGSmax:
					case DataKind.LGImax:
					case DataKind.LGFmin:
					case DataKind.LGSmin:
					case DataKind.LGImin:
					case DataKind.LGE:
					case DataKind.EU:
					case DataKind.Average:
					case DataKind.Max:
					case DataKind.Min:
					case DataKind.LA10ms:
					case DataKind.LC10ms:
					case DataKind.LZ10ms:
					case DataKind.LG10ms:
					case DataKind.LG10msmax:
						continue;
					case DataKind.LAeq:
					case DataKind.LCeq:
					case DataKind.LZeq:
					case DataKind.Leq:
							{
								// float.MinValue marks a missing value, so that sample is not
								// added.
								float val = item.GetCalcItems(leq,add);
								if(val == float.MinValue)
									continue;
								POctStatistics[key].Add(val / 10.0, 0);
							}
						break;
					case DataKind.LAE:
					case DataKind.LCE:
					case DataKind.LZE:
					case DataKind.LE:
							{
								// Exposure kinds read the same Leq source value as the equivalent
								// kinds; only CalcEnd treats their sums differently.
								float val = item.GetCalcItems(leq,add);
								if(val == float.MinValue)
									continue;
								POctStatistics[key].Add(val / 10.0, 0);
							}
						break;
					case DataKind.LN1:
					case DataKind.LN2:
					case DataKind.LN3:
					case DataKind.LN4:
					case DataKind.LN5:
						{
							float val = item.GetCalcItems(lN,add);
							if(val == float.MinValue)
								continue;
							// The cast truncates toward zero: 65.37 becomes 653 and -0.55 becomes
							// -5.
							int valInt =(int)(val * 10);
							NOctHistogram[key].Add(valInt);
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
					case DataKind.Lmax:
					case DataKind.LFmax:
					case DataKind.LSmax:
					case DataKind.LA10msmax:
					case DataKind.LC10msmax:
					case DataKind.LZ10msmax:
						{
							// Every max kind reads the item's Lmax source value for this addition
							// kind.
							float val = item.GetCalcItems(lmax,add);
							if(val == float.MinValue)
								continue;
							NOctStatistics[key].Add(val, 0);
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
							// Every min kind reads the item's Lmin source value for this addition
							// kind.
							float val = item.GetCalcItems(lmin,add);
							if(val == float.MinValue)
								continue;
							NOctStatistics[key].Add(val, 0);
						}
						break;
				}
			}
		}
	}
	#endregion
}
