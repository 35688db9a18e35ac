/*
 * Collects per-record statistics for a list of report items and turns them into one final
 * AS60ConversionItem. Each item is keyed by a data kind plus an octave or addition kind. Init must
 * run first: it walks _ItemReportDisplay and creates one accumulator per key in one of three
 * dictionaries. PowerStatistics is used for averaged and exposure kinds, Histogram for LN1–LN5,
 * and Statistics for max, min, peak and LAeq_1s_N kinds. CalcStart empties those accumulators,
 * SetStatisticsData feeds each incoming record into them after choosing which source data kind to
 * read for the item's channel and machine, and CalcEnd reads them back as rounded values. Items
 * with no samples come out as float.MinValue, which is also the marker the code skips on input.
 */
using System;
using System.Collections.Generic;
using Drameza.ELVERIX.AS60.CLCalculation;

namespace Drameza.ELVERIX.AS60.DataProcess
{
	/// <summary>
	/// [AS-6] Auto1Oct(1/1オクターブ測定)統計値集計クラス
	/// </summary>
	public class TallyRTAAuto1Oct : TallyStatisticsBase
	{
		/// <summary>
		/// パワー平均オクターブデータ
		/// </summary>
		private Dictionary<DataKindKey, PowerStatistics> POctStatistics = new Dictionary<DataKindKey, PowerStatistics>(CommonConst.DataKindComp);

		/// <summary>
		/// ノンオクターブデータ
		/// </summary>
		private Dictionary<DataKindKey, Statistics> NOctStatistics = new Dictionary<DataKindKey, Statistics>(CommonConst.DataKindComp);

		/// <summary>
		/// Ｎパーセント値データ
		/// </summary>
		private Dictionary<DataKindKey, Histogram> NOctHistogram = new Dictionary<DataKindKey, Histogram>(CommonConst.DataKindComp);

		/// <summary>
		/// 初期化
		/// </summary>
		public override void Init()
		{
			// Dictionary.Add throws if two display items share the same data kind and octave, or
			// if Init runs twice on one instance, because nothing here removes or replaces
			// existing keys.
			for (int count = 0; count < _ItemReportDisplay.Count; count++)
			{
				DataKind data = _ItemReportDisplay[count].DataIndex;
				DataAdditionKind octave = _ItemReportDisplay[count].OctaveIndex;
				// The same MakeKey(data, octave) pairing is rebuilt in CalcStart,
				// SetStatisticsData and CalcEnd, and their indexers find only the entries this
				// switch created.
				DataKindKey key = DataKindKey.MakeKey(data, octave);

				switch (data)
				{
					// Instantaneous level kinds get no accumulator here.
					case DataKind.NoData:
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
						{
							// Averaged and exposure kinds share PowerStatistics. CalcEnd separates
							// them, reading Mean for the averages and Sum for LAE, LCE, LZE, LGE
							// and LE.
							PowerStatistics ps = new PowerStatistics();
							POctStatistics.Add(key, ps);
						}
						break;
					case DataKind.LN1:
					case DataKind.LN2:
					case DataKind.LN3:
					case DataKind.LN4:
					case DataKind.LN5:
						// Histogram bounds depend on the machine, and SXA1RT gets the wider pair.
						// The values later added are levels multiplied by C_10Times and truncated
						// to int.
						if (_Information.MachineName == MachineType.SXA1RT)
						{
							Histogram histogram = new Histogram(-2600, 4200);
							NOctHistogram.Add(key, histogram);
						}
						else
						{
							Histogram histogram = new Histogram(-100, 2600);
							NOctHistogram.Add(key, histogram);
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
					case DataKind.LA630msmax:
					case DataKind.LC630msmax:
					case DataKind.LG630msmax:
					case DataKind.LZ630msmax:
						{
							// Max kinds only need the extreme value, so a plain Statistics is
							// enough; CalcEnd reads MaxValue from it.
							Statistics statistics = new Statistics();
							NOctStatistics.Add(key, statistics);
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
					case DataKind.LA630msmin:
					case DataKind.LC630msmin:
					case DataKind.LG630msmin:
					case DataKind.LZ630msmin:
						{
							// Min kinds use the same Statistics type; CalcEnd reads MinValue
							// instead.
							Statistics statistics = new Statistics();
							NOctStatistics.Add(key, statistics);
						}
						break;

					case DataKind.Lpeak:
					case DataKind.LCpeak:
					case DataKind.LZpeak:
					case DataKind.LGpeak:
					case DataKind.LApeak:
						{
							// Peak kinds are reported through MaxValue in CalcEnd.
							Statistics statistics = new Statistics();
							NOctStatistics.Add(key, statistics);
						}
						break;

					case DataKind.LAeq_1s_N1:
					case DataKind.LAeq_1s_N2:
					case DataKind.LAeq_1s_N3:
					case DataKind.LAeq_1s_N4:
					case DataKind.LAeq_1s_N5:
						{
							// LAeq_1s_N kinds are also reported through MaxValue in CalcEnd.
							Statistics statistics = new Statistics();
							NOctStatistics.Add(key, statistics);
						}
						break;
				}
			}
		}

		/// <summary>
		/// 集計数最終値計算
		/// </summary>
		/// <returns>集計数最終値</returns>
		public override AS60ConversionItem CalcEnd()
		{
			AS60ConversionItem item = new AS60ConversionItem();
			// rt and dCycle turn the sampling cycle into the divisor for the exposure kinds. rt is
			// the whole number 1000 / cycle, and dCycle is the fractional 1000 / cycle used only
			// above 1000. In each case the other one keeps its default of 1.
			int rt = 1;
			double dCycle = 1;
			// Traced examples: 100 gives rt = 10, 200 gives rt = 5, 500 gives rt = 2, 300 gives rt
			// = 3 after truncating 3.33, and 1000 gives rt = 1. A cycle of 2000 gives dCycle = 0.5
			// with rt left at 1. The explicit 100 and 200 cases set the same numbers the general
			// division would.
			if (_Information.GetSamplingCycle == 100d)
			{
				rt = 10;
			}
			else if (_Information.GetSamplingCycle == 200d)
			{
				rt = 5;
			}
			else
			{
				if (_Information.GetSamplingCycle > 1000d)
				{
					dCycle = 1000d / _Information.GetSamplingCycle;
				}
				else
				{
					rt = (int)(1000d / _Information.GetSamplingCycle);
				}
			}

			for (int count = 0; count < _ItemReportDisplay.Count; count++)
			{
				DataKind dk = _ItemReportDisplay[count].DataIndex;
				DataAdditionKind add = _ItemReportDisplay[count].OctaveIndex;
				DataKindKey key = DataKindKey.MakeKey(dk, add);

				switch (dk)
				{
					case DataKind.NoData:
					case DataKind.LAF:
					case DataKind.LAS:
						break;

					case DataKind.LAI:
                    case DataKind.LAeq:
                    case DataKind.LAIeq:
                    case DataKind.LCeq:
                    case DataKind.LZeq:
                    case DataKind.LGeq:
					case DataKind.LAtm5:
					case DataKind.Leq_1s:
                    case DataKind.LAeq_1s:
                    case DataKind.LCeq_1s:
                    case DataKind.LZeq_1s:
                    case DataKind.LGeq_1s:
					case DataKind.Leq:
					case DataKind.Leq_1m:
					case DataKind.LAeq_1m:
				    case DataKind.LCeq_1m:
				    case DataKind.LZeq_1m:
				    case DataKind.LGeq_1m:
						// A DataNumber of zero means no record reached this key since CalcStart,
						// so the item is reported as float.MinValue instead of a mean.
						if (POctStatistics[key].DataNumber > 0)
						{
							// Mean is in the scaled-down units stored by SetStatisticsData.
							// Multiplying by C_10Times restores the input scale before rounding
							// with C_1Fig.
							item.Add(dk, add, CLCalculation.Common.SingleRoundOff(POctStatistics[key].Mean * ((double)CommonConst.C_10Times), CommonConst.C_1Fig));
						}
						else
						{
							item.Add(dk, add, float.MinValue);
						}
						break;

                    case DataKind.LAE:
                    case DataKind.LCE:
                    case DataKind.LZE:
                    case DataKind.LGE:
					case DataKind.LE:
						if (POctStatistics[key].DataNumber > 0)
						{
							// SXA1RT computes in double and divides by rt even for cycles above
							// 1000, where rt is 1. Other machines compute in float.
							if (_Information.MachineName == MachineType.SXA1RT)
							{
								double a = POctStatistics[key].Sum;
								// Example: with rt = 10 and Sum = 50, the result is C_10Times
								// times Log10(5) before rounding.
								a = Math.Log10(a / (double)rt);
								a *= (double)CommonConst.C_10Times;
								item.Add(dk, add, CLCalculation.Common.SingleRoundOff((double)a, CommonConst.C_1Fig));
							}
							else if (_Information.GetSamplingCycle > 1000d)
							{
								float a = (float)POctStatistics[key].Sum;
								a = (float)Math.Log10(a / dCycle);
								a *= (float)CommonConst.C_10Times;
								item.Add(dk, add, CLCalculation.Common.SingleRoundOff((float)a, CommonConst.C_1Fig));
							}
							else
							{
								float a = (float)POctStatistics[key].Sum;
								// a / rt divides a float by an int, so the quotient keeps its
								// fraction and is not truncated.
								a = (float)Math.Log10((double)(a / rt));
								a *= (float)CommonConst.C_10Times;
								item.Add(dk, add, CLCalculation.Common.SingleRoundOff((float)a, CommonConst.C_1Fig));
							}

						}
						else
						{
							item.Add(dk, add, float.MinValue);
						}
						break;

					case DataKind.LN1:
					case DataKind.LN2:
					case DataKind.LN3:
					case DataKind.LN4:
					case DataKind.LN5:
						// LN needs more than C_99Num samples in the histogram; fewer samples give
						// float.MinValue.
						if (NOctHistogram[key].DataNumber > CommonConst.C_99Num)
						{
							int n = Common.DataKindToLNIndex(dk);
							// The configured LN value for this slot is subtracted from C_100Per,
							// and the histogram is queried at that complementary percentage.
							double per = (double)CommonConst.C_100Per - AS60Config.Instance().CommonConfig.LN[n];

							// IsValidPercent guards the Summary query, and a rejected percentage
							// yields float.MinValue.
							if (NOctHistogram[key].IsValidPercent(per))
							{
								// Summary is called with the same percentage computed in float
								// rather than double. Its integer result is still in the scaled
								// histogram units.
								int value = NOctHistogram[key].Summary((float)CommonConst.C_100Per - AS60Config.Instance().CommonConfig.LN[n]);
								float fValue = value;
								// Dividing by C_10Times undoes the scaling applied when values
								// were added to the histogram.
								fValue /=(float)CommonConst.C_10Times;
								item.Add(dk, add, CLCalculation.Common.SingleRoundOff((float)fValue, CommonConst.C_1Fig));
							}
							else
							{
								item.Add(dk, add, float.MinValue);
							}
						}
						else
						{
							item.Add(dk, add, float.MinValue);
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
					case DataKind.LA630msmax:
					case DataKind.LC630msmax:
					case DataKind.LG630msmax:
					case DataKind.LZ630msmax:
						// Max, peak and LAeq_1s_N kinds all report the largest raw value seen,
						// with no rescaling. They report float.MinValue when nothing was added.
						item.Add(dk, add, (NOctStatistics[key].DataNumber > 0 ? CLCalculation.Common.SingleRoundOff((float)NOctStatistics[key].MaxValue, CommonConst.C_1Fig) : float.MinValue));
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
					case DataKind.LA630msmin:
					case DataKind.LC630msmin:
					case DataKind.LG630msmin:
					case DataKind.LZ630msmin:
						// Min kinds mirror the max branch but report MinValue.
						item.Add(dk, add, (NOctStatistics[key].DataNumber > 0 ? CLCalculation.Common.SingleRoundOff((float)NOctStatistics[key].MinValue, CommonConst.C_1Fig) : float.MinValue));
						break;
				}
			}

			return item;
		}

        /// <summary>
        /// 初期化処理
        /// </summary>
        public override void CalcStart()
        {
            // The base class is reset first. Then each accumulator created by Init is cleared in
            // place rather than replaced, so the dictionaries keep the same keys across runs.
            base.CalcStart();

            for (int count = 0; count < _ItemReportDisplay.Count; count++)
            {
                DataKind dk = _ItemReportDisplay[count].DataIndex;
                DataAdditionKind add = _ItemReportDisplay[count].OctaveIndex;
                DataKindKey key = DataKindKey.MakeKey(dk, add);

                switch (dk)
                {
                    case DataKind.NoData:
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
                    case DataKind.Leq_1s:
                    case DataKind.LAeq_1s:
                    case DataKind.LCeq_1s:
                    case DataKind.LZeq_1s:
                    case DataKind.LGeq_1s:
                    case DataKind.Leq:
                    case DataKind.LE:
                    case DataKind.Leq_1m:
                    case DataKind.LAeq_1m:
                    case DataKind.LCeq_1m:
                    case DataKind.LZeq_1m:
                    case DataKind.LGeq_1m:
                        // Each kind cleared here needs a PowerStatistics entry from Init, because
                        // the dictionary indexer throws KeyNotFoundException for a missing key.
                        POctStatistics[key].Clear();
                        break;
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        // Histograms are cleared so LN results cover only records added after this
                        // call.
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
                    case DataKind.LGFmax:
                    case DataKind.LGSmax:
                    case DataKind.LGImax:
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
                    case DataKind.LA630msmax:
                    case DataKind.LC630msmax:
                    case DataKind.LG630msmax:
                    case DataKind.LZ630msmax:
                        // Max, min, peak and LAeq_1s_N accumulators are all plain Statistics and
                        // are cleared the same way here and in the cases below.
                        NOctStatistics[key].Clear();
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
                    case DataKind.LA630msmin:
                    case DataKind.LC630msmin:
                    case DataKind.LG630msmin:
                    case DataKind.LZ630msmin:
                        NOctStatistics[key].Clear();
                        break;

                    case DataKind.Lpeak:
                    case DataKind.LCpeak:
                    case DataKind.LZpeak:
                    case DataKind.LGpeak:
                    case DataKind.LApeak:
                        NOctStatistics[key].Clear();
                        break;

                    case DataKind.LAeq_1s_N1:
                    case DataKind.LAeq_1s_N2:
                    case DataKind.LAeq_1s_N3:
                    case DataKind.LAeq_1s_N4:
                    case DataKind.LAeq_1s_N5:
                        NOctStatistics[key].Clear();
                        break;
                }
            }
        }

		/// <summary>
		/// 統計値のデータを加算する
		/// </summary>
		/// <param name="item"></param>
		public override void SetStatisticsData(AS60ConversionItem item)
		{
			// Records flagged NoData are ignored entirely, including by the base class.
			if ((item.Supplement & DataSup.NoData) == DataSup.NoData)
			{
				return;
			}

			// Records whose measurement time does not exceed C_TIME0_MS are dropped before
			// anything is accumulated.
			if (item.MeasTime.TotalMilliseconds <= (double)CommonConst.C_TIME0_MS)
			{
				return;
			}

            // A record whose EventDateTime is in the invalid list is marked Invalid and returned
            // before base.SetStatisticsData, so neither the base class nor this class counts it.
            // Supplement is overwritten, not combined with its previous flags.
            if (_Information.InvalidList.IsExist(item.EventDateTime) == true)
            {
                item.Supplement = DataSup.Invalid;
                return;
            }

			// The base update runs only after all three filters pass.
			base.SetStatisticsData(item);

			DataKind dk, dkBand, dkSub, dkMain, dkLevel, dkBase, dk99, dk10ms, dk20ms;
			DataAdditionKind add;

			// The attribute time "10 s" is rewritten to "10s" so the concatenated name can match a
			// data kind; any other value is used as is.
			string tmpTime = (_Information.AttributeTime == "10 s") ? "10s" : _Information.AttributeTime;
			// Data kinds are looked up by name. Each name is built as "L" + frequency weighting +
			// time weighting, for the band, sub and main channels.
			dkBand = Common.StringToDataKind("L" + _Information.Band_Frequency + _Information.Band_Time);
			// SXA1RT skips the sub channel lookup, and dkSub becomes the data kind with value 0.
			dkSub = (DataKind)(_Information.MachineName != MachineType.SXA1RT ? Common.StringToDataKind("L" + _Information.Sub_Frequency + _Information.Sub_Time) : 0);
			dkMain = Common.StringToDataKind("L" + _Information.AttributeFreq + tmpTime);
			// Every selector starts at the main channel kind. dkLevel feeds LN, dk10ms the
			// averaged and exposure kinds, dk20ms the max kinds, and dk99 the min kinds. dkBase
			// feeds LCeq, LAIeq, LAtm5, peak and LAeq_1s_N, and it is never reassigned.
			dkLevel = dkMain;
			dkBase = dkMain;
			dk99 = dkMain;
			dk10ms = dkMain;
			dk20ms = dkMain;

			// For NX42RT and NX62RT when IsSamplingCycle100_10ms is true, separate Leq, Lmax and
			// Lmin source kinds replace the main kind.
			if (_Information.IsSamplingCycle100_10ms())
			{
				if (_Information.MachineName == MachineType.NX42RT || _Information.MachineName == MachineType.NX62RT)
				{
					dk10ms = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Leq);
					dk20ms = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmax);
					dk99 = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmin);
				}
			}

			// SXA1RT picks its Leq and Lmax source kinds once here, and dk99 stays the main kind.
			// The per-item block below is skipped for it, so these choices hold for every item.
			if (_Information.MachineName == MachineType.SXA1RT)
			{
				dk10ms = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Leq);
				dk20ms = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmax);
				dk99 = dkMain;
			}

			for (int count = 0; count < _ItemReportDisplay.Count; count++)
			{
				dk = _ItemReportDisplay[count].DataIndex;
				add = _ItemReportDisplay[count].OctaveIndex;
				DataKindKey key = DataKindKey.MakeKey(dk, add);

				// Other machines recompute every selector for each item from its octave.
				if (_Information.MachineName != MachineType.SXA1RT)
				{
					// Octave values from Band63 through Band90 read the band channel for all four
					// selectors.
					if (add >= DataAdditionKind.Band63 && add <= DataAdditionKind.Band90)
					{
						dkLevel = dkBand;
						dk10ms = dkBand;
						dk20ms = dkBand;
						dk99 = dkBand;
					}
					else if (add == DataAdditionKind.Sub)
					{
						// The Sub addition reads the sub channel for all four selectors.
						dkLevel = dkSub;
						dk10ms = dkSub;
						dk20ms = dkSub;
						dk99 = dkSub;
					}
					else
					{
						// Any other addition reads the main channel, repeating the pre-loop choice
						// so that a previous band or sub item does not leave its selectors behind.
						dkLevel = dkMain;
						if (_Information.IsSamplingCycle100_10ms() &&
							(_Information.MachineName == MachineType.NX42RT || _Information.MachineName == MachineType.NX62RT))
						{
							dk10ms = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Leq);
							dk20ms = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmax);
							dk99 = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmin);
						}
						else
						{
							dk10ms = dkMain;
							dk20ms = dkMain;
							dk99 = dkMain;
						}
					}
				}

				switch (dk)
				{
					case DataKind.NoData:
						break;

					case DataKind.LAF:
						break;

					case DataKind.LAS:
						break;

					case DataKind.LAI:
						break;

					case DataKind.LCF:
						break;

					case DataKind.LCS:
						break;

					case DataKind.LCI:
						break;

					case DataKind.LZF:
						break;

					case DataKind.LZS:
						break;

					case DataKind.LZI:
						break;

					case DataKind.LGF:
						break;

					case DataKind.LGS:
						break;

					case DataKind.LGI:
						break;

					case DataKind.LAeq:
					case DataKind.LZeq:
					case DataKind.LGeq:
					case DataKind.Leq:
						{
                            // GetCalcItems returning float.MinValue means no value. The break then
                            // leaves only the switch, so this key is skipped and the loop moves on
                            // to the next item.
                            float val = item.GetCalcItems(dk10ms, add);
							if (val == float.MinValue)
							{
								break;
							}
                            // Values are divided by C_10Times before accumulation; CalcEnd
                            // multiplies the Mean back by the same constant.
                            this.POctStatistics[key].Add((double)val / CommonConst.C_10Times, CommonConst.C_0Num);
						}
						break;

					case DataKind.LCeq:
						{
                            // Because dkBase always equals dkMain, this reads the main channel
                            // when the main kind is LCeq and dk10ms otherwise.
                            float val = item.GetCalcItems((dkBase == DataKind.LCeq ? dkBase : dk10ms), add);
							if (val == float.MinValue)
							{
								break;
							}
                            this.POctStatistics[key].Add((double)val / CommonConst.C_10Times, CommonConst.C_0Num);
						}
						break;

					case DataKind.LAIeq:
					case DataKind.LAtm5:
						{
                            // LAIeq and LAtm5 always read the main channel kind, whatever the
                            // item's octave.
                            float val = item.GetCalcItems(dkBase, add);
							if (val == float.MinValue)
							{
								break;
							}
                            this.POctStatistics[key].Add((double)val / CommonConst.C_10Times, CommonConst.C_0Num);
						}
						break;

                    case DataKind.LAE:
                    case DataKind.LCE:
                    case DataKind.LZE:
                    case DataKind.LGE:
					case DataKind.LE:
						{
                            // Exposure kinds accumulate the same scaled value. CalcEnd uses the
                            // Sum rather than the Mean and divides it by rt or dCycle.
                            float val = item.GetCalcItems(dk10ms, add);
							if (val == float.MinValue)
							{
								break;
							}
                            POctStatistics[key].Add((double)val / CommonConst.C_10Times, CommonConst.C_0Num);
						}
						break;

					case DataKind.LN1:
					case DataKind.LN2:
					case DataKind.LN3:
					case DataKind.LN4:
					case DataKind.LN5:
						{
							// LN reads dkLevel, the level kind chosen for the item's channel.
							float val = item.GetCalcItems(dkLevel, add);
							if (val == float.MinValue)
							{
								break;
							}
							// Scaling by C_10Times and casting to int truncates toward zero.
							// CalcEnd divides the histogram result by the same constant.
							float val2 = val * (float)CommonConst.C_10Times;
							NOctHistogram[key].Add((int)val2);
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
					case DataKind.LA630msmax:
					case DataKind.LC630msmax:
					case DataKind.LG630msmax:
					case DataKind.LZ630msmax:
						{
							// Max kinds read dk20ms and store the raw value without scaling.
							float val = item.GetCalcItems(dk20ms, add);
							if (val == float.MinValue)
							{
								break;
							}
							NOctStatistics[key].Add((float)val, CommonConst.C_0Num);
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
					case DataKind.LA630msmin:
					case DataKind.LC630msmin:
					case DataKind.LG630msmin:
					case DataKind.LZ630msmin:
						// On SXA1RT only the Main addition feeds min values. Other additions leave
						// their min accumulators empty, so CalcEnd reports float.MinValue for
						// them.
						if (_Information.MachineName == MachineType.SXA1RT && add != DataAdditionKind.Main)
						{
							break;
						}

						{
							// Min kinds read dk99 and store the raw value.
							float val = item.GetCalcItems(dk99, add);
							if (val == float.MinValue)
							{
								break;
							}
							NOctStatistics[key].Add((float)val, CommonConst.C_0Num);
						}
						break;

					case DataKind.Lpeak:
					case DataKind.LCpeak:
					case DataKind.LZpeak:
					case DataKind.LGpeak:
					case DataKind.LApeak:
						{
							// Peak kinds read the main channel kind through dkBase, whatever the
							// item's octave.
							float val = item.GetCalcItems(dkBase, add);
							if (val == float.MinValue)
							{
								break;
							}
							NOctStatistics[key].Add((float)val, CommonConst.C_0Num);
						}
						break;

					case DataKind.LAeq_1s_N1:
					case DataKind.LAeq_1s_N2:
					case DataKind.LAeq_1s_N3:
					case DataKind.LAeq_1s_N4:
					case DataKind.LAeq_1s_N5:
						{
							// LAeq_1s_N kinds also read dkBase and keep the raw value, whose
							// maximum CalcEnd reports.
							float val = item.GetCalcItems(dkBase, add);
							if (val == float.MinValue)
							{
								break;
							}
							NOctStatistics[key].Add((float)val, CommonConst.C_0Num);
						}
						break;
				}
			}
		}
	}
}
