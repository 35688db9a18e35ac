/*
 * Accumulates per-record sound level values into one accumulator per report display kind, then
 * turns them into a single report item of rounded values. Init must run first: it registers a
 * power accumulator, a level histogram or a min/max accumulator for each kind, because CalcStart,
 * SetStatisticsData and CalcEnd all look accumulators up by kind. CalcStart clears them for a new
 * tally. SetStatisticsData feeds each record into them, skipping empty, zero-length and
 * invalid-listed records. CalcEnd reads the accumulated figures and marks any kind with no data as
 * float.MinValue.
 */
using System;
using Drameza.ELVERIX.AS60.CLCalculation;

namespace Drameza.ELVERIX.AS60.DataProcess
{
	/// <summary>
	///完了集計クラス(Laeq,LA5,LA50,LA95のみ)
	/// </summary>
	public class TallyNLAuto1 : TallyStatisticsBase
	{
		/// <summary>
		///集計開始の初期化処理
		/// </summary>
		public override void Init()
		{
			// Walks the report display list and registers an accumulator for each kind that needs
			// one; the other three methods index PStatistics, NHistogram and NStatistics with the
			// same kinds.
			for (int i = 0; i < _ItemReportDisplay.Count; i++)
			{
				// Init reads the kind through the entry's DataIndex, while the other methods use
				// IndexOfReportDisplayItem; both must give the same kind for an entry, or later
				// lookups will not find what was registered here.
				DataKind kind = _ItemReportDisplay[i].DataIndex;

				switch (kind)
				{
					// Instantaneous FAST, SLOW and IMPULSE values and NoData get no accumulator;
					// the loop simply moves on to the next display entry.
					case DataKind.NoData:            // データ無し
					case DataKind.LAF:               // FAST値
					case DataKind.LAS:               // SLOW値
					case DataKind.LAI:               // IMPRESE値
					case DataKind.LCF:               // FAST値
					case DataKind.LCS:               // SLOW値
					case DataKind.LCI:               // IMPRESE値
					case DataKind.LZF:               // FAST値
					case DataKind.LZS:               // SLOW値
					case DataKind.LZI:               // IMPRESE値
					case DataKind.LGF:               // FAST値
					case DataKind.LGS:               // SLOW値
					case DataKind.LGI:               // IMPRESE値

						continue;

					// dB型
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
						// Each dB-type kind gets a PowerStatistics, which SetStatisticsData fills
						// with the level divided by 10. Locals declared in one switch section are
						// in scope for the whole switch block, so the later sections need their
						// own distinct names.
						PowerStatistics PStatistics = new PowerStatistics();
						this.PStatistics.Add(kind, PStatistics);
						break;

					case DataKind.LN1:               // 頻度解析
					case DataKind.LN2:               // 頻度解析
					case DataKind.LN3:               // 頻度解析
					case DataKind.LN4:               // 頻度解析
					case DataKind.LN5:               // 頻度解析
						// Only this branch checks for a kind that is already registered, so a
						// repeated LN kind in the display list reuses the first histogram.
						if (NHistogram.ContainsKey(kind)) continue;

						Histogram Ht;

						// Bins are keyed in tenths, because samples are added as (int)(value *
						// 10). DA40 EU data gets the wider range that is symmetric about zero.
						if (_Information.MachineName == MachineType.DA40Viewer && _Information.DataType == StoreDataType.EU)
						{
							Ht = new Histogram(-3000, 3000); // 100* (30 - （-30）) + 1 = 6001
						}
						else
						{
							Ht = new Histogram(-100, 2600); // 100* (26 - （-1）) + 1 = 2701
						}

						// The histogram is later filled with level samples in tenths and reported
						// by CalcEnd only once it holds at least 100 samples.
						NHistogram.Add(kind, Ht);
						break;

					// 瞬時値
					case DataKind.LAFmax:            // 統計値算出
					case DataKind.LASmax:            // 統計値算出
					case DataKind.LAImax:            // 統計値算出
					case DataKind.LCFmax:            // 統計値算出
					case DataKind.LCSmax:            // 統計値算出
					case DataKind.LCImax:            // 統計値算出
					case DataKind.LZFmax:            // 統計値算出
					case DataKind.LZSmax:            // 統計値算出
					case DataKind.LZImax:            // 統計値算出
					case DataKind.LGFmax:            // 統計値算出
					case DataKind.LGSmax:            // 統計値算出
					case DataKind.LGImax:            // 統計値算出
					case DataKind.Lmax:              // 統計値算出
					case DataKind.LFmax:             // 統計値算出
					case DataKind.LSmax:             // 統計値算出
					case DataKind.LA10msmax:         // 統計値算出
					case DataKind.LC10msmax:         // 統計値算出
					case DataKind.LZ10msmax:         // 統計値算出
					case DataKind.LG10msmax:         // 統計値算出
					case DataKind.LA10smax:          // 統計値算出
					case DataKind.LC10smax:          // 統計値算出
					case DataKind.LZ10smax:          // 統計値算出
					case DataKind.LG10smax:          // 統計値算出
					case DataKind.LA1msmax:          // 統計値算出
					case DataKind.LA630msmax:        // 統計値算出
					case DataKind.LC1msmax:          // 統計値算出
					case DataKind.LC630msmax:        // 統計値算出
					case DataKind.LG630msmax:        // 統計値算出
					case DataKind.LZ1msmax:          // 統計値算出
					case DataKind.LZ630msmax:        // 統計値算出
					case DataKind.L1msmax:           // 統計値算出
					case DataKind.L10msmax:          // 統計値算出
					case DataKind.L630msmax:         // 統計値算出
						// Maximum kinds get a Statistics that SetStatisticsData fills, unscaled,
						// from the LAMAX slot; CalcEnd reports its MaxValue.
						Statistics Statistics = new Statistics();
						this.NStatistics.Add(kind, Statistics);
						break;

					case DataKind.LAFmin:            // 統計値算出
					case DataKind.LASmin:            // 統計値算出
					case DataKind.LAImin:            // 統計値算出
					case DataKind.LCFmin:            // 統計値算出
					case DataKind.LCSmin:            // 統計値算出
					case DataKind.LCImin:            // 統計値算出
					case DataKind.LZFmin:            // 統計値算出
					case DataKind.LZSmin:            // 統計値算出
					case DataKind.LZImin:            // 統計値算出
					case DataKind.LGFmin:            // 統計値算出
					case DataKind.LGSmin:            // 統計値算出
					case DataKind.LGImin:            // 統計値算出
					case DataKind.Lmin:              // 統計値算出
					case DataKind.LFmin:             // 統計値算出
					case DataKind.LSmin:             // 統計値算出
					case DataKind.LA10msmin:         // 統計値算出
					case DataKind.LC10msmin:         // 統計値算出
					case DataKind.LZ10msmin:         // 統計値算出
					case DataKind.LG10msmin:         // 統計値算出
					case DataKind.LA10smin:          // 統計値算出
					case DataKind.LC10smin:          // 統計値算出
					case DataKind.LZ10smin:          // 統計値算出
					case DataKind.LG10smin:          // 統計値算出
					case DataKind.LA1msmin:          // 統計値算出
					case DataKind.LA630msmin:        // 統計値算出
					case DataKind.LC1msmin:          // 統計値算出
					case DataKind.LC630msmin:        // 統計値算出
					case DataKind.LG630msmin:        // 統計値算出
					case DataKind.LZ1msmin:          // 統計値算出
					case DataKind.LZ630msmin:        // 統計値算出
					case DataKind.L1msmin:           // 統計値算出
					case DataKind.L10msmin:          // 統計値算出
					case DataKind.L630msmin:         // 統計値算出
						// Minimum kinds get a Statistics filled from the LAMIN slot; CalcEnd
						// reports its MinValue.
						Statistics Statistics1 = new Statistics();
						this.NStatistics.Add(kind, Statistics1);
						break;

					case DataKind.Lpeak:             // 統計値算出
					case DataKind.LCpeak:            // 統計値算出
					case DataKind.LZpeak:            // 統計値算出
					case DataKind.LGpeak:            // 統計値算出
						// Peak kinds are fed from the fifth data item slot, and CalcEnd reports
						// their maximum.
						Statistics Statistics2 = new Statistics();
						this.NStatistics.Add(kind, Statistics2);
						break;

					case DataKind.LAeq_1s_N1:        // 統計値算出
					case DataKind.LAeq_1s_N2:        // 統計値算出
					case DataKind.LAeq_1s_N3:        // 統計値算出
					case DataKind.LAeq_1s_N4:        // 統計値算出
					case DataKind.LAeq_1s_N5:        // 統計値算出
						// These kinds also read the fifth data item slot and report the maximum,
						// like the peak kinds.
						Statistics Statistics3 = new Statistics();
						this.NStatistics.Add(kind, Statistics3);
						break;

					// Any kind not listed above gets no accumulator.
					default:
						continue;
				}
			}
		}

		/// <summary>
		/// Builds the report item: one value per display kind, rounded to one decimal, or
		/// float.MinValue where that kind collected nothing. The measurement time is set only for
		/// Daily and Period tallies.
		/// </summary>
		public override AS60ConversionItem CalcEnd()
		{
			AS60ConversionItem item = new AS60ConversionItem();
			// svmrate and svmrate2 are the divisors for the exposure kinds; each stays 1 unless
			// its branch below sets it.
			int svmrate = 1;
			double svmrate2 = 1;

			// The checks for 100 and 200 come before the machine check, so a DA40 source with a
			// cycle of 100 still gets svmrate 10. A cycle of 200 gives 5.
			if (_Information.GetSamplingCycle == 100)
			{
				svmrate = 10;
			}
			else if (_Information.GetSamplingCycle == 200)
			{
				svmrate = 5;
			}
			else if (_Information.MachineName == MachineType.DA40Viewer)
			{
				// DA40
				svmrate = (int)(1e+7 / _Information.GetSamplingCycle);
			}
			else if (_Information.GetSamplingCycle > 1000)
			{
				// Reached only by non-DA40 sources with a cycle above 1000. For example, a cycle
				// of 2000 gives svmrate2 = 0.5, and svmrate stays 1.
				svmrate2 = 1000d / _Information.GetSamplingCycle;
			}
			else
			{
				// The integer cast truncates toward zero, so any remainder of MSecsPerSec divided
				// by the cycle is dropped.
				svmrate = (int)(CommonDef.MSecsPerSec / _Information.GetSamplingCycle);
			}


			// Builds the output in display order, one entry per kind that produces a value.
			for (int i = 0; i < _ItemReportDisplay.Count; i++)
			{
				// The kind must match the one Init registered for this entry, since every case
				// below indexes an accumulator by it.
				DataKind kind = _ItemReportDisplay.IndexOfReportDisplayItem(i);

				switch (kind)
				{
					// These kinds add nothing to the item.
					case DataKind.NoData:            // データ無し
					case DataKind.LAF:               // FAST値
					case DataKind.LAS:               // SLOW値
						continue;
					case DataKind.LAI:        // IMPRESE値
					case DataKind.LAeq:       // 小数点第一位まで
					case DataKind.LAIeq:      // 小数点第一位まで
					case DataKind.LCeq:       // 小数点第一位まで
					case DataKind.LZeq:       // 小数点第一位まで
					case DataKind.LGeq:       // 小数点第一位まで
					case DataKind.LAtm5:      // 小数点第一位まで
					case DataKind.Leq_1s:     // 小数点第一位まで
					case DataKind.LAeq_1s:    // 小数点第一位まで
					case DataKind.LCeq_1s:    // 小数点第一位まで
					case DataKind.LZeq_1s:    // 小数点第一位まで
					case DataKind.LGeq_1s:    // 小数点第一位まで
					case DataKind.Leq:        // 小数点第一位まで
					case DataKind.Leq_1m:     // 小数点第一位まで
					case DataKind.LAeq_1m:    // 小数点第一位まで
					case DataKind.LCeq_1m:    // 小数点第一位まで
					case DataKind.LZeq_1m:    // 小数点第一位まで
					case DataKind.LGeq_1m:    // 小数点第一位まで
						// SetStatisticsData stores each level divided by 10, so the Mean is
						// multiplied by 10 to get back to dB. For example, a Mean of 6.53 gives
						// 65.3. An empty accumulator gives float.MinValue.
						item.Add(kind, PStatistics[kind].DataNumber > 0 ? Common.SingleRoundOff(PStatistics[kind].Mean * 10d, 1) : float.MinValue);
						break;

					case DataKind.LAE:        // 小数点第一位まで
					case DataKind.LCE:        // 小数点第一位まで
					case DataKind.LZE:        // 小数点第一位まで
					case DataKind.LGE:        // 小数点第一位まで
					case DataKind.LE:         // 小数点第一位まで
						// Exposure kinds use the accumulated Sum rather than the Mean:
						// 10·log10(Sum / rate). For example, a Sum of 1000 with svmrate 10 gives
						// 10·log10(100) = 20.0.
						if (PStatistics[kind].DataNumber > 0)
						{
							// This condition picks exactly the sources whose rate went into
							// svmrate2 above. Every other source uses svmrate, so each branch
							// divides by the divisor that was actually computed.
							if (_Information.GetSamplingCycle > 1000 && _Information.MachineName != MachineType.DA40Viewer)
							{
								// Sum is narrowed to float before the logarithm. A Sum of zero
								// makes Math.Log10 return negative infinity, and a negative one
								// makes it return NaN.
								float ret = (float)PStatistics[kind].Sum;
								ret = (float)Math.Log10(ret / svmrate2);
								ret = ret * 10;
								item.Add(kind, Common.SingleRoundOff(ret, 1));
							}
							else
							{
								float ret = (float)PStatistics[kind].Sum;
								ret = (float)Math.Log10(ret / svmrate);
								ret = ret * 10;
								item.Add(kind, Common.SingleRoundOff(ret, 1));
							}
						}
						else
						{
							item.Add(kind, float.MinValue);
						}
						break;

					case DataKind.LN1:        // 小数点第一位まで
					case DataKind.LN2:        // 小数点第一位まで
					case DataKind.LN3:        // 小数点第一位まで
					case DataKind.LN4:        // 小数点第一位まで
					case DataKind.LN5:        // 小数点第一位まで
						// 頻度解析
						int index;
						int LAeqN;
						float ret1;
						// At least 100 samples are needed; below that the kind is reported as
						// float.MinValue.
						if (NHistogram[kind].DataNumber > 99)
						{
							// The index selects which configured LN percentage applies to this
							// kind.
							index = Common.DataKindToLNIndex(kind);
							double LN;

							// The configured value is complemented before it is passed on. For
							// example, a configured 5 becomes 95.
							LN = 100 - AS60Config.Instance().CommonConfig.LN[index];

							// If the histogram rejects the complemented percentage, the kind is
							// reported as float.MinValue instead of a level.
							if (NHistogram[kind].IsValidPercent(LN))
							{
								// Summary returns an integer in the same tenths units the samples
								// were added in.
								LAeqN = NHistogram[kind].Summary(100 - AS60Config.Instance().CommonConfig.LN[index]);
								ret1 = (float)LAeqN;
								// Dividing by 10 turns tenths back into dB. For example, 653
								// becomes 65.3.
								ret1 = ret1 / 10;
								item.Add(kind, Common.SingleRoundOff(ret1, 1));
							}
							else
							{
								item.Add(kind, float.MinValue);
							}
						}
						else
						{
							item.Add(kind, float.MinValue);
						}
						break;

					// 統計値算出
					case DataKind.LAFmax:            // 小数点第一位まで
					case DataKind.LASmax:            // 小数点第一位まで
					case DataKind.LAImax:            // 小数点第一位まで
					case DataKind.LCFmax:            // 小数点第一位まで
					case DataKind.LCSmax:            // 小数点第一位まで
					case DataKind.LCImax:            // 小数点第一位まで
					case DataKind.LZFmax:            // 小数点第一位まで
					case DataKind.LZSmax:            // 小数点第一位まで
					case DataKind.LZImax:            // 小数点第一位まで
					case DataKind.LGFmax:            // 小数点第一位まで
					case DataKind.LGSmax:            // 小数点第一位まで
					case DataKind.LGImax:            // 小数点第一位まで
					case DataKind.Lpeak:             // 小数点第一位まで
					case DataKind.LCpeak:            // 小数点第一位まで
					case DataKind.LZpeak:            // 小数点第一位まで
					case DataKind.LGpeak:            // 小数点第一位まで
					case DataKind.LAeq_1s_N1:        // 小数点第一位まで
					case DataKind.LAeq_1s_N2:        // 小数点第一位まで
					case DataKind.LAeq_1s_N3:        // 小数点第一位まで
					case DataKind.LAeq_1s_N4:        // 小数点第一位まで
					case DataKind.LAeq_1s_N5:        // 小数点第一位まで
					case DataKind.Lmax:              // 小数点第一位まで
					case DataKind.LFmax:             // 小数点第一位まで
					case DataKind.LSmax:             // 小数点第一位まで
					case DataKind.LA10msmax:         // 小数点第一位まで
					case DataKind.LC10msmax:         // 小数点第一位まで
					case DataKind.LZ10msmax:         // 小数点第一位まで
					case DataKind.LG10msmax:         // 小数点第一位まで
					case DataKind.LA10smax:          // 小数点第一位まで
					case DataKind.LC10smax:          // 小数点第一位まで
					case DataKind.LZ10smax:          // 小数点第一位まで
					case DataKind.LG10smax:          // 小数点第一位まで
					case DataKind.LA1msmax:          // 小数点第一位まで
					case DataKind.LA630msmax:        // 小数点第一位まで
					case DataKind.LC1msmax:          // 小数点第一位まで
					case DataKind.LC630msmax:        // 小数点第一位まで
					case DataKind.LG630msmax:        // 小数点第一位まで
					case DataKind.LZ1msmax:          // 小数点第一位まで
					case DataKind.LZ630msmax:        // 小数点第一位まで
					case DataKind.L1msmax:           // 小数点第一位まで
					case DataKind.L10msmax:          // 小数点第一位まで
					case DataKind.L630msmax:         // 小数点第一位まで
						// Max, peak and LAeq_1s_N values were stored unscaled, so MaxValue is
						// rounded directly with no ×10. No samples gives float.MinValue.
						item.Add(kind, NStatistics[kind].DataNumber > 0 ? Common.SingleRoundOff(NStatistics[kind].MaxValue, 1) : float.MinValue);
						break;

					case DataKind.LAFmin:            // 小数点第一位まで
					case DataKind.LASmin:            // 小数点第一位まで
					case DataKind.LAImin:            // 小数点第一位まで
					case DataKind.LCFmin:            // 小数点第一位まで
					case DataKind.LCSmin:            // 小数点第一位まで
					case DataKind.LCImin:            // 小数点第一位まで
					case DataKind.LZFmin:            // 小数点第一位まで
					case DataKind.LZSmin:            // 小数点第一位まで
					case DataKind.LZImin:            // 小数点第一位まで
					case DataKind.LGFmin:            // 小数点第一位まで
					case DataKind.LGSmin:            // 小数点第一位まで
					case DataKind.LGImin:            // 小数点第一位まで
					case DataKind.Lmin:              // 小数点第一位まで
					case DataKind.LFmin:             // 小数点第一位まで
					case DataKind.LSmin:             // 小数点第一位まで
					case DataKind.LA10msmin:         // 小数点第一位まで
					case DataKind.LC10msmin:         // 小数点第一位まで
					case DataKind.LZ10msmin:         // 小数点第一位まで
					case DataKind.LG10msmin:         // 小数点第一位まで
					case DataKind.LA10smin:          // 小数点第一位まで
					case DataKind.LC10smin:          // 小数点第一位まで
					case DataKind.LZ10smin:          // 小数点第一位まで
					case DataKind.LG10smin:          // 小数点第一位まで
					case DataKind.LA1msmin:          // 小数点第一位まで
					case DataKind.LA630msmin:        // 小数点第一位まで
					case DataKind.LC1msmin:          // 小数点第一位まで
					case DataKind.LC630msmin:        // 小数点第一位まで
					case DataKind.LG630msmin:        // 小数点第一位まで
					case DataKind.LZ1msmin:          // 小数点第一位まで
					case DataKind.LZ630msmin:        // 小数点第一位まで
					case DataKind.L1msmin:           // 小数点第一位まで
					case DataKind.L10msmin:          // 小数点第一位まで
					case DataKind.L630msmin:         // 小数点第一位まで
						// Minimum kinds are rounded from MinValue in the same unscaled way.
						item.Add(kind, NStatistics[kind].DataNumber > 0 ? Common.SingleRoundOff(NStatistics[kind].MinValue, 1) : float.MinValue);
						break;

					default:
						continue;
				}
			}

			if (TallyMode == TallyMode.Daily || TallyMode == TallyMode.Period)
			{
				// Time
				item.MeasTime = MeasurementTime;
			}

			// Kinds that hit a skip case or the default are simply absent from the returned item.
			return item;
		}

		/// <summary>
		///集計クリア
		/// </summary>
		public override void CalcStart()
		{
			// Base reset runs first; the loop then clears each accumulator registered by Init, so
			// Init must have run for the same display list.
			base.CalcStart();

			for (int i = 0; i < _ItemReportDisplay.Count; i++)
			{
				DataKind kind = _ItemReportDisplay.IndexOfReportDisplayItem(i);

				switch (kind)
				{
					// No accumulator exists for these kinds, so there is nothing to clear.
					case DataKind.NoData:            // データ無し
					case DataKind.LAF:               // FAST値
					case DataKind.LAS:               // SLOW値
					case DataKind.LAI:               // IMPRESE値
					case DataKind.LCF:               // FAST値
					case DataKind.LCS:               // SLOW値
					case DataKind.LCI:               // IMPRESE値
					case DataKind.LZF:               // FAST値
					case DataKind.LZS:               // SLOW値
					case DataKind.LZI:               // IMPRESE値
					case DataKind.LGF:               // FAST値
					case DataKind.LGS:               // SLOW値
					case DataKind.LGI:               // IMPRESE値

					       continue;

					// dB型
					case DataKind.LAeq:              // 小数点第一位まで
					case DataKind.LAIeq:              // 小数点第一位まで
					case DataKind.LCeq:              // 小数点第一位まで
					case DataKind.LZeq:              // 小数点第一位まで
					case DataKind.LGeq:              // 小数点第一位まで
					case DataKind.LAE:               // 小数点第一位まで
					case DataKind.LCE:               // 小数点第一位まで
					case DataKind.LZE:               // 小数点第一位まで
					case DataKind.LGE:               // 小数点第一位まで
					case DataKind.LAtm5:             // 小数点第一位まで
					case DataKind.Leq_1s:             // 小数点第一位まで
					case DataKind.LAeq_1s:             // 小数点第一位まで
					case DataKind.LCeq_1s:             // 小数点第一位まで
					case DataKind.LZeq_1s:             // 小数点第一位まで
					case DataKind.LGeq_1s:             // 小数点第一位まで
					case DataKind.Leq:               // 小数点第一位まで
					case DataKind.LE:                // 小数点第一位まで
					case DataKind.Leq_1m:             // 小数点第一位まで
					case DataKind.LAeq_1m:             // 小数点第一位まで
					case DataKind.LCeq_1m:             // 小数点第一位まで
					case DataKind.LZeq_1m:             // 小数点第一位まで
					case DataKind.LGeq_1m:             // 小数点第一位まで
						// Clears the power accumulators, including the _1s and _1m kinds that
						// CalcEnd reads from PStatistics.
						PStatistics[kind].Clear();
						break;

					// LN kinds clear their histograms, so a new tally starts counting samples from
					// zero.
					case DataKind.LN1:               // 小数点第一位まで
					case DataKind.LN2:               // 小数点第一位まで
					case DataKind.LN3:               // 小数点第一位まで
					case DataKind.LN4:               // 小数点第一位まで
					case DataKind.LN5:               // 小数点第一位まで
						// 頻度解析
						NHistogram[kind].Clear();
						break;

					// 統計値算出
					case DataKind.LAFmax:            // 小数点第一位まで
					case DataKind.LASmax:            // 小数点第一位まで
					case DataKind.LAImax:            // 小数点第一位まで
					case DataKind.LCFmax:            // 小数点第一位まで
					case DataKind.LCSmax:            // 小数点第一位まで
					case DataKind.LCImax:            // 小数点第一位まで
					case DataKind.LZFmax:            // 小数点第一位まで
					case DataKind.LZSmax:            // 小数点第一位まで
					case DataKind.LZImax:            // 小数点第一位まで
					case DataKind.LGFmax:            // 小数点第一位まで
					case DataKind.LGSmax:            // 小数点第一位まで
					case DataKind.LGImax:            // 小数点第一位まで
					case DataKind.Lpeak:             // 小数点第一位まで
					case DataKind.LCpeak:            // 小数点第一位まで
					case DataKind.LZpeak:            // 小数点第一位まで
					case DataKind.LGpeak:            // 小数点第一位まで
					case DataKind.LAeq_1s_N1:        // 小数点第一位まで
					case DataKind.LAeq_1s_N2:        // 小数点第一位まで
					case DataKind.LAeq_1s_N3:        // 小数点第一位まで
					case DataKind.LAeq_1s_N4:        // 小数点第一位まで
					case DataKind.LAeq_1s_N5:        // 小数点第一位まで
					case DataKind.Lmax:              // 小数点第一位まで
					case DataKind.LFmax:             // 小数点第一位まで
					case DataKind.LSmax:             // 小数点第一位まで
					case DataKind.LA10msmax:         // 小数点第一位まで
					case DataKind.LC10msmax:         // 小数点第一位まで
					case DataKind.LZ10msmax:         // 小数点第一位まで
					case DataKind.LG10msmax:         // 小数点第一位まで
					case DataKind.LA10smax:          // 小数点第一位まで
					case DataKind.LC10smax:          // 小数点第一位まで
					case DataKind.LZ10smax:          // 小数点第一位まで
					case DataKind.LG10smax:          // 小数点第一位まで
					case DataKind.LA1msmax:          // 小数点第一位まで
					case DataKind.LA630msmax:        // 小数点第一位まで
					case DataKind.LC1msmax:          // 小数点第一位まで
					case DataKind.LC630msmax:        // 小数点第一位まで
					case DataKind.LG630msmax:        // 小数点第一位まで
					case DataKind.LZ1msmax:          // 小数点第一位まで
					case DataKind.LZ630msmax:        // 小数点第一位まで
					case DataKind.L1msmax:           // 小数点第一位まで
					case DataKind.L10msmax:          // 小数点第一位まで
					case DataKind.L630msmax:         // 小数点第一位まで
						// One clear covers the max, peak and LAeq_1s_N kinds, since they all live
						// in NStatistics.
						NStatistics[kind].Clear();
						break;

					case DataKind.LAFmin:            // 小数点第一位まで
					case DataKind.LASmin:            // 小数点第一位まで
					case DataKind.LAImin:            // 小数点第一位まで
					case DataKind.LCFmin:            // 小数点第一位まで
					case DataKind.LCSmin:            // 小数点第一位まで
					case DataKind.LCImin:            // 小数点第一位まで
					case DataKind.LZFmin:            // 小数点第一位まで
					case DataKind.LZSmin:            // 小数点第一位まで
					case DataKind.LZImin:            // 小数点第一位まで
					case DataKind.LGFmin:            // 小数点第一位まで
					case DataKind.LGSmin:            // 小数点第一位まで
					case DataKind.LGImin:            // 小数点第一位まで
					case DataKind.Lmin:              // 小数点第一位まで
					case DataKind.LFmin:             // 小数点第一位まで
					case DataKind.LSmin:             // 小数点第一位まで
					case DataKind.LA10msmin:         // 小数点第一位まで
					case DataKind.LC10msmin:         // 小数点第一位まで
					case DataKind.LZ10msmin:         // 小数点第一位まで
					case DataKind.LG10msmin:         // 小数点第一位まで
					case DataKind.LA10smin:          // 小数点第一位まで
					case DataKind.LC10smin:          // 小数点第一位まで
					case DataKind.LZ10smin:          // 小数点第一位まで
					case DataKind.LG10smin:          // 小数点第一位まで
					case DataKind.LA1msmin:          // 小数点第一位まで
					case DataKind.LA630msmin:        // 小数点第一位まで
					case DataKind.LC1msmin:          // 小数点第一位まで
					case DataKind.LC630msmin:        // 小数点第一位まで
					case DataKind.LG630msmin:        // 小数点第一位まで
					case DataKind.LZ1msmin:          // 小数点第一位まで
					case DataKind.LZ630msmin:        // 小数点第一位まで
					case DataKind.L1msmin:           // 小数点第一位まで
					case DataKind.L10msmin:          // 小数点第一位まで
					case DataKind.L630msmin:         // 小数点第一位まで
						// Minimum accumulators are cleared the same way.
						NStatistics[kind].Clear();
						break;

					default:
						continue;
				}
			}
		}

		/// <summary>
		/// Feeds one record into the accumulators. Several source slots of the record are mapped to
		/// roles, and each display kind reads the role it needs.
		/// </summary>
		public override void SetStatisticsData(AS60ConversionItem item)
		{
			// The bitwise test skips a record whenever the NoData flag is set, even if other flags
			// are set with it.
			if ((item.Supplement & DataSup.NoData) == DataSup.NoData)
			{
				return;
			}

			// Records with zero or negative measurement time are ignored entirely, and the base
			// class does not see them.
			if (item.MeasTime.TotalMilliseconds <= 0) return;


			// A record whose event time is on the invalid list is not tallied. Its Supplement is
			// overwritten with Invalid, which drops any other flags it had.
			if(_Information.InvalidList.IsExist(item.EventDateTime))
			{
				item.Supplement = DataSup.Invalid;
				return;
			}


			// The base class sees only records that passed all three filters above.
			base.SetStatisticsData(item);
			DataKind kind;
			// Every role defaults to the first data item slot, so with a single calculated item
			// all kinds read the same value.
			DataKind N5 = _Information.DataItem[0].Index;
			kind = _Information.DataItem[0].Index;
			DataKind LAETmp = _Information.DataItem[0].Index;
			DataKind LAMAX = _Information.DataItem[0].Index;
			DataKind LAMIN = _Information.DataItem[0].Index;
			DataKind LAeq_1s_N5 = _Information.DataItem[0].Index;

			// The test counts the record's CalcItems but indexes _Information.DataItem, so
			// DataItem then needs at least four entries.
			if (item.CalcItems.Count > 1)
			{
				LAETmp = _Information.DataItem[1].Index;
				LAMAX = _Information.DataItem[2].Index;
				LAMIN = _Information.DataItem[3].Index;

				// The fifth slot is used only when DataItem has more than four entries; otherwise
				// LAeq_1s_N5 stays on the first slot.
				if (_Information.DataItem.Count > 4)
				{
					LAeq_1s_N5 = _Information.DataItem[4].Index;
				}
			}

			int i;

			for (i = 0; i < _ItemReportDisplay.Count; i++)
			{
				// Each display kind routes one value from its role's slot into its own
				// accumulator.
				kind = _ItemReportDisplay.IndexOfReportDisplayItem(i);

				switch (kind)
				{
					// No accumulator exists for these kinds, so the record adds nothing for them.
					case DataKind.NoData:            // データ無し
					case DataKind.LAF:               // FAST値
					case DataKind.LAS:               // SLOW値
					case DataKind.LAI:               // IMPRESE値


					case DataKind.LCF:               // FAST値
					case DataKind.LCS:               // SLOW値
					case DataKind.LCI:               // IMPRESE値
					case DataKind.LZF:               // FAST値
					case DataKind.LZS:               // SLOW値
					case DataKind.LZI:               // IMPRESE値
					case DataKind.LGF:               // FAST値
					case DataKind.LGS:               // SLOW値
					case DataKind.LGI:               // IMPRESE値

						continue;

					// dB型
					case DataKind.LAeq:              // LAETMP

					case DataKind.LZeq:              // LAETMP

					case DataKind.Leq:               // LAETMP

						// value is declared here but assigned and reused in later sections,
						// because its scope is the whole switch block. float.MinValue marks a
						// missing value; continue skips this kind and moves on to the next display
						// entry.
						float value = item.GetCalcItems(LAETmp);
						if (value == float.MinValue)
						{
							continue;
						}
						// Stored divided by 10; for example, 65.3 becomes 6.53. CalcEnd multiplies
						// the Mean by 10 to undo this.
						this.PStatistics[kind].Add(value / 10d, 0);
						break;

					// LGeq reads the fifth slot only when that slot's kind is itself LGeq;
					// otherwise it reads the LAETmp slot.
					case DataKind.LGeq:                // 追加 2010.07.21

						// DA-40 の場合はLAIeqが DataKind.LGeq(LAETMP)になる
						float valueLGeq = item.GetCalcItems(LAeq_1s_N5 == DataKind.LGeq ? LAeq_1s_N5 : LAETmp);
						if (valueLGeq == float.MinValue)
						{
							continue;
						}
						this.PStatistics[kind].Add(valueLGeq / 10d, 0);
						break;

					case DataKind.LCeq:                // 追加 2010.07.21
						// The same rule applies to LCeq: the fifth slot is used only when its kind
						// is LCeq.
						if (LAeq_1s_N5 == DataKind.LCeq)
						{
							float valueLCeq = item.GetCalcItems(LAeq_1s_N5);
							if (valueLCeq == float.MinValue)
							{
								continue;
							}
							this.PStatistics[kind].Add(valueLCeq / 10d, 0);
						}
						else
						{
							float valueLCeq = item.GetCalcItems(LAETmp);
							if (valueLCeq == float.MinValue)
							{
								continue;
							}
							this.PStatistics[kind].Add(valueLCeq / 10d, 0);
						}
						break;

					// These kinds read the fifth slot. When there is no fifth slot, that means the
					// first slot.
					case DataKind.LAIeq:              // LAeq_1s_N5
					case DataKind.LAtm5:              // LAeq_1s_N5
						value = item.GetCalcItems(LAeq_1s_N5);
						if (value == float.MinValue)
						{
							continue;
						}
						PStatistics[kind].Add(value / 10d, 0);
						break;

					case DataKind.LAE:                // LAETMP
					case DataKind.LCE:                // LAETMP
					case DataKind.LZE:                // LAETMP
					case DataKind.LGE:                 // LAETMP
					case DataKind.LE:                // LAETMP
						// Exposure kinds take the same source and scaling as LAeq. They differ
						// only in CalcEnd, which uses Sum instead of Mean.
						value = item.GetCalcItems(LAETmp);
						if (value == float.MinValue)
						{
							continue;
						}
						this.PStatistics[kind].Add(value / 10d, 0);
						break;

					// N5 is never reassigned, so LN kinds always read the first data item slot.
					case DataKind.LN1:
					case DataKind.LN2:
					case DataKind.LN3:
					case DataKind.LN4:
					case DataKind.LN5:
						// 頻度解析
						value = item.GetCalcItems(N5);
						if (value == float.MinValue)
						{
							continue;
						}
						// Scaling by 10 and casting to int truncates toward zero. For example,
						// 65.37 gives 653, and -0.55 gives -5.
						float val = value * 10;
						// The histogram counts samples in tenths of dB, which is why CalcEnd
						// divides its result by 10.
						this.NHistogram[kind].Add((int)val);
						break;

					// 統計値算出 
					case DataKind.LAFmax:            // LAMAX
					case DataKind.LASmax:           // LAMAX
					case DataKind.LAImax:          // LAMAX
					case DataKind.LCFmax:          // LAMAX
					case DataKind.LCSmax:           // LAMAX
					case DataKind.LCImax:           // LAMAX
					case DataKind.LZFmax:           // LAMAX
					case DataKind.LZSmax:           // LAMAX
					case DataKind.LZImax:           // LAMAX
					case DataKind.LGFmax:           // LAMAX
					case DataKind.LGSmax:           // LAMAX
					case DataKind.LGImax:           // LAMAX

					case DataKind.Lmax:                // LAMAX
					case DataKind.LFmax:                // LAMAX
					case DataKind.LSmax:                // LAMAX
					case DataKind.LA10msmax:                // LAMAX
					case DataKind.LC10msmax:                // LAMAX
					case DataKind.LZ10msmax:                // LAMAX
					case DataKind.LG10msmax:                // LAMAX
					case DataKind.LA10smax:                // LAMAX
					case DataKind.LC10smax:                // LAMAX
					case DataKind.LZ10smax:                // LAMAX
					case DataKind.LG10smax:                // LAMAX

					case DataKind.LA1msmax:                // LAMAX
					case DataKind.LA630msmax:                // LAMAX
					case DataKind.LC1msmax:                // LAMAX
					case DataKind.LC630msmax:                // LAMAX
					case DataKind.LG630msmax:                // LAMAX
					case DataKind.LZ1msmax:                // LAMAX
					case DataKind.LZ630msmax:                // LAMAX
					case DataKind.L1msmax:                // LAMAX
					case DataKind.L10msmax:                // LAMAX
					case DataKind.L630msmax:                // LAMAX
						// Maximum kinds take the LAMAX slot value unscaled.
						value = item.GetCalcItems(LAMAX);
						if (value == float.MinValue)
						{
							continue;
						}
						this.NStatistics[kind].Add(value, 0);
						break;

					case DataKind.LAFmin:           // LAMIN
					case DataKind.LASmin:           // LAMIN
					case DataKind.LAImin:           // LAMIN
					case DataKind.LCFmin:           // LAMIN
					case DataKind.LCSmin:           // LAMIN
					case DataKind.LCImin:           // LAMIN
					case DataKind.LZFmin:           // LAMIN
					case DataKind.LZSmin:           // LAMIN
					case DataKind.LZImin:           // LAMIN
					case DataKind.LGFmin:           // LAMIN
					case DataKind.LGSmin:           // LAMIN
					case DataKind.LGImin:           // LAMIN

					case DataKind.Lmin:                // LAMIN
					case DataKind.LFmin:                // LAMIN
					case DataKind.LSmin:                // LAMIN
					case DataKind.LA10msmin:                // LAMIN
					case DataKind.LC10msmin:                // LAMIN
					case DataKind.LZ10msmin:                // LAMIN
					case DataKind.LG10msmin:                // LAMIN
					case DataKind.LA10smin:                // LAMIN
					case DataKind.LC10smin:                // LAMIN
					case DataKind.LZ10smin:                // LAMIN
					case DataKind.LG10smin:                // LAMIN
					case DataKind.LA1msmin:                // LAMIN
					case DataKind.LA630msmin:                // LAMIN
					case DataKind.LC1msmin:                // LAMIN
					case DataKind.LC630msmin:                // LAMIN
					case DataKind.LG630msmin:                // LAMIN
					case DataKind.LZ1msmin:                // LAMIN
					case DataKind.LZ630msmin:                // LAMIN
					case DataKind.L1msmin:                // LAMIN
					case DataKind.L10msmin:                // LAMIN
					case DataKind.L630msmin:                // LAMIN
						// Minimum kinds take the LAMIN slot value unscaled.
						value = item.GetCalcItems(LAMIN);
						if (value == float.MinValue)
						{
							continue;
						}
						this.NStatistics[kind].Add(value, 0);
						break;

					case DataKind.Lpeak:                // peak
					case DataKind.LCpeak:                // peak
					case DataKind.LZpeak:                // peak
					case DataKind.LGpeak:                // peak
						// Peak kinds read the fifth-slot role unscaled, so CalcEnd reports the
						// largest value seen.
						value = item.GetCalcItems(LAeq_1s_N5);
						if (value == float.MinValue)
						{
							continue;
						}
						this.NStatistics[kind].Add(value, 0);
						break;

					case DataKind.LAeq_1s_N1:        // LAeq_1s_N1
					case DataKind.LAeq_1s_N2:        // LAeq_1s_N2
					case DataKind.LAeq_1s_N3:        // LAeq_1s_N3
					case DataKind.LAeq_1s_N4:        // LAeq_1s_N4
					case DataKind.LAeq_1s_N5:        // LAeq_1s_N5
						// All five LAeq_1s_N kinds read the same fifth-slot value, so each one
						// accumulates identical data.
						value = item.GetCalcItems(LAeq_1s_N5);
						if (value == float.MinValue)
						{
							continue;
						}
						this.NStatistics[kind].Add(value, 0);
						break;

					// Any kind not listed above is left untouched for this record.
					default:
						continue;
				}
			}
		}
	}
}
