/*
 * Accumulates measurement items into statistics keyed by data kind alone and builds one result
 * item from them, every result carrying DataAdditionKind.NoData. Init creates a power accumulator
 * for equivalent, exposure and LAI kinds and a plain accumulator for each other valid displayed
 * kind, both held in dictionaries from the base class. CalcStart clears them, SetStatisticsData
 * adds each accepted item's own value for each kind, and CalcEnd converts them to levels rounded
 * to one decimal. Only display entries marked DataValid are set up and fed.
 */
using System;
using Drameza.ELVERIX.AS60.CLCalculation;

namespace Drameza.ELVERIX.AS60.DataProcess
{
	#region **TallyRTAAuto**
	/// <summary>
	/// RTA用集計クラス
	/// </summary>
	public class TallyRTAAuto2 : TallyStatisticsBase
	{
		#region **Initialize**
		/// <summary>
		/// 初期化
		/// </summary>
		public override void Init()
		{
			for(int i = 0;i < _ItemReportDisplay.Count;i++)
			{
				// Entries not marked DataValid get no accumulator, and SetStatisticsData skips
				// them as well.
				if(_ItemReportDisplay[i].DataValid)
				{
					DataKind kind = _ItemReportDisplay[i].DataIndex;
					switch(kind)
					{
						case DataKind.NoData:
							break;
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
							{
								PowerStatistics val = new PowerStatistics();
								// This Add has no ContainsKey check, unlike the default branch, so
								// a repeated power kind makes Dictionary.Add throw.
								PStatistics.Add(kind,val);
							}
							break;
						default:
							// Every other valid kind, including instantaneous and LN kinds, gets
							// one plain Statistics.
							if(!NStatistics.ContainsKey(kind))
							{
								Statistics val = new Statistics();
								NStatistics.Add(kind,val);
							}
							break;
					}
				}
			}
		}
		#endregion
		/// <summary>
		/// 集計終了
		/// </summary>
		/// <returns>AS60ConversionItemクラス</returns>
		public override AS60ConversionItem CalcEnd()
		{
			AS60ConversionItem src = new AS60ConversionItem();

			for(int i = 0;i < _ItemReportDisplay.Count;i++)
			{
				if(_ItemReportDisplay[i].DataValid)
				{
					DataKind kind = _ItemReportDisplay[i].DataIndex;
					switch(kind)
					{
						case DataKind.NoData:
							break;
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
							{
								// Mean is multiplied by 10 because SetStatisticsData stored values
								// divided by 10; an empty accumulator gives float.MinValue.
								src.Add(kind,DataAdditionKind.NoData,PStatistics[kind].DataNumber > 0 ? 
										Common.SingleRoundOff(PStatistics[kind].Mean * 10, 1) : float.MinValue);
							}
							break;
						case DataKind.LAE:
						case DataKind.LCE:
						case DataKind.LZE:
						case DataKind.LGE:
						case DataKind.LE:
							{
								if(PStatistics[kind].DataNumber > 0)
								{
									// Exposure here is 10·log10(Sum) with no sampling division,
									// e.g. Sum 100 gives 20.0; SX-A1RT keeps the sum in double
									// through the logarithm, while other machines take the log of
									// the float-rounded sum.
									if(_Information.MachineName == MachineType.SXA1RT)
									{
										#region SX-A1RT Log10演算 double単位
										double calcData=PStatistics[kind].Sum;
										calcData=Math.Log10(calcData);
										calcData=calcData*10;
										src.Add(kind,DataAdditionKind.NoData,Common.SingleRoundOff((float)(calcData),1));
										#endregion
									}
									else
									{
										#region SX-A1 Log10演算 float単位
										float calcData=(float)PStatistics[kind].Sum;
										calcData=(float)Math.Log10(calcData);
										calcData=calcData*10;
										src.Add(kind,DataAdditionKind.NoData,Common.SingleRoundOff(calcData,1));
										#endregion
									}
								}
								else
									src.Add(kind,DataAdditionKind.NoData,float.MinValue);
							}
							break;
						case DataKind.LN1:
						case DataKind.LN2:
						case DataKind.LN3:
						case DataKind.LN4:
						case DataKind.LN5:
							{
								// LN kinds report the Mean of their Statistics rather than a
								// percentile.
								src.Add(kind,DataAdditionKind.NoData,NStatistics[kind].DataNumber > 0 ? 
										Common.SingleRoundOff(NStatistics[kind].Mean,1) : float.MinValue);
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
							{
								// Max, peak, LAeq_1s_N and the 10 ms and 10 s max kinds report the
								// largest stored value.
								src.Add(kind,DataAdditionKind.NoData,NStatistics[kind].DataNumber > 0 ? 
										Common.SingleRoundOff(NStatistics[kind].MaxValue,1) : float.MinValue);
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
							{
								// Min kinds report the smallest stored value, or float.MinValue
								// when nothing was added.
								src.Add(kind,DataAdditionKind.NoData,NStatistics[kind].DataNumber > 0 ? 
										Common.SingleRoundOff(NStatistics[kind].MinValue,1) : float.MinValue);
							}
							break;
					}
				}
			}

			// All three tally modes copy the measurement time, TimeZone included.
			if(TallyMode == TallyMode.Daily || 
				TallyMode == TallyMode.Period ||
				TallyMode == TallyMode.TimeZone)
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
			base.CalcStart ();
			for(int i = 0;i < _ItemReportDisplay.Count;i++)
			{
				// This uses the kind-only overload and no DataValid check, so every displayed kind
				// must already have an entry in the matching dictionary.
				DataKind kind = _ItemReportDisplay.IndexOfReportDisplayItem(i);
				switch(kind)
				{
					case DataKind.NoData:
						break;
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
						PStatistics[kind].Clear();
						break;
					default:
						NStatistics[kind].Clear();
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
				// Adds the Invalid flag while keeping any existing flags, then stops before the
				// time history and the accumulators.
				item.Supplement |= DataSup.Invalid;
				return;
			}
			//TimeHistoryへの登録
			base.SetStatisticsData(item);

			DataAdditionKind add;
			DataKind kind;

			for(int i = 0;i < _ItemReportDisplay.Count;i++)
			{
				if(_ItemReportDisplay[i].DataValid)
				{
					_ItemReportDisplay.IndexOfReportDisplayItem(i,out kind,out add);
					switch(kind)
					{
						case DataKind.NoData:
							break;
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
							{
								// Each kind reads its own value for the entry's addition kind;
								// float.MinValue means missing and is skipped.
								float val = item.GetCalcItems(kind,add);
								if(val == float.MinValue)
									continue;
								// Stored divided by 10 and scaled back by 10 in CalcEnd.
								PStatistics[kind].Add(val / 10.0, 0);
							}
							break;
						default:
							{
								float val = item.GetCalcItems(kind,add);
								// Other kinds take the value unchanged, and a missing value is
								// skipped.
								if(val != float.MinValue)
									NStatistics[kind].Add(val,0);
							}
							break;
					}
				}
			}
		}
	}
	#endregion
}
