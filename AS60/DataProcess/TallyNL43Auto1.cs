/*
 * Accumulates measured sound levels into per-channel statistics and turns them into summary values
 * for a report. Three dictionaries, keyed by a data kind plus a channel, hold the accumulators:
 * power statistics for equivalent-level, exposure and tm5 kinds; plain statistics for max, min,
 * peak and LAeq_1s_N kinds; and histograms for LN1 to LN5. Init must run first to create the
 * entries, because CalcStart, SetStatisticsData and CalcEnd look them up with the dictionary
 * indexer. After that, CalcStart clears them, SetStatisticsData feeds one record at a time, and
 * CalcEnd builds a new result item. Each public method repeats its work for every channel whose
 * bits are all set in _SoundChannel, and float.MinValue marks a missing value both on input and in
 * the output.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Drameza.ELVERIX.AS60.CLCalculation;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// NL52自動識別
    /// </summary>
    public class TallyNL43Auto1 : TallyStatisticsBase
	{
        /// <summary>現場騒音解析用 統計演算オブジェクト</summary>
        private Dictionary<DataKindKey, PowerStatistics> P12Statistics = new Dictionary<DataKindKey, PowerStatistics>(CommonConst.DataKindComp);
        /// <summary>DT,LN,MxMi 統計演算オブジェクト</summary>
        private Dictionary<DataKindKey, Statistics> N12Statistics = new Dictionary<DataKindKey, Statistics>(CommonConst.DataKindComp);
        /// <summary>LN演算オブジェクト</summary>
        private Dictionary<DataKindKey, Histogram> N12Histogram = new Dictionary<DataKindKey, Histogram>(CommonConst.DataKindComp);
		/// <summary>
		/// chのチャンネルを初期化する
		/// </summary>
		/// <remarks>
		/// １つの計測器では、演算オブジェクトが足りない場合、
		/// 動的に追加する必要がある
		/// </remarks>
		public void InitChannel(DataAdditionKind oIndex)
		{
			// Only report items that belong to the channel being set up are used, and each one
			// gets at most one accumulator, chosen by its kind.
			for(int i = 0; i < _ItemReportDisplay.Count; i++)
			{
				ReportDisplayItem rItem = _ItemReportDisplay[i];
				if(rItem.OctaveIndex != oIndex)
				{
					continue;
				}
				// The kind is read through DataIndex here, while the other per-channel methods
				// read it through IndexOfReportDisplayItem. Both must give the same kind, or the
				// later lookups will miss the entries created here.
				DataKind key = _ItemReportDisplay[i].DataIndex;
				DataKindKey dataKindKey = DataKindKey.MakeKey(key, oIndex);
				switch(key)
				{
					// Instantaneous levels get no accumulator and produce no summary value.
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
					case DataKind.LCtm5:
					case DataKind.LZtm5:
					case DataKind.LGtm5:
						// Dictionary.Add throws ArgumentException on a duplicate key. A kind may
						// therefore appear only once per channel in the report display, and
						// InitChannel may run only once per channel on the same instance.
						P12Statistics.Add(dataKindKey, new PowerStatistics());
						continue;
					case DataKind.LN1:
					case DataKind.LN2:
					case DataKind.LN3:
					case DataKind.LN4:
					case DataKind.LN5:
						// Unlike the other groups, LN kinds check for an existing key first. A
						// repeated LN item, or a repeated call, keeps the histogram that is
						// already there.
						if(N12Histogram.ContainsKey(dataKindKey))
						{
							continue;
						}
                        // SetStatisticsDataChannel adds whole numbers in tenths (65.37 becomes
                        // 653), and CalcEndChannel divides the histogram summary by 10.
                        N12Histogram[dataKindKey] = new Histogram(-100, 2600);
                        continue;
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
					case DataKind.LA10smax:
					case DataKind.LC10smax:
					case DataKind.LZ10smax:
					case DataKind.LA1msmax:
					case DataKind.LA630msmax:
					case DataKind.LC1msmax:
					case DataKind.LC630msmax:
					case DataKind.LZ1msmax:
					case DataKind.LZ630msmax:
					case DataKind.L1msmax:
					case DataKind.L10msmax:
					case DataKind.L630msmax:
					case DataKind.LA35msmax:
					case DataKind.LC35msmax:
					case DataKind.LZ35msmax:
                    case DataKind.LGFmax:
                    case DataKind.LGSmax:
                    case DataKind.LGImax:
                    case DataKind.LG10msmax:
                    case DataKind.LG10smax:
                    case DataKind.LG35msmax:
                    case DataKind.LG630msmax:
                    case DataKind.LG1msmax:
						// All max kinds use a plain Statistics object, and CalcEndChannel later
						// reads its MaxValue.
						N12Statistics.Add(dataKindKey, new Statistics());
						continue;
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
					case DataKind.LA10smin:
					case DataKind.LC10smin:
					case DataKind.LZ10smin:
					case DataKind.LA1msmin:
					case DataKind.LA630msmin:
					case DataKind.LC1msmin:
					case DataKind.LC630msmin:
					case DataKind.LZ1msmin:
					case DataKind.LZ630msmin:
					case DataKind.L1msmin:
					case DataKind.L10msmin:
					case DataKind.L630msmin:
					case DataKind.LA35msmin:
					case DataKind.LC35msmin:
					case DataKind.LZ35msmin:
                    case DataKind.LGFmin:
                    case DataKind.LGSmin:
                    case DataKind.LGImin:
                    case DataKind.LG10msmin:
                    case DataKind.LG10smin:
                    case DataKind.LG35msmin:
                    case DataKind.LG630msmin:
                    case DataKind.LG1msmin:
                        // Min kinds use the same Statistics class, and CalcEndChannel reads
                        // MinValue for them instead.
                        N12Statistics.Add(dataKindKey, new Statistics());
                        continue;
                    case DataKind.Lpeak:
                    case DataKind.LCpeak:
                    case DataKind.LZpeak:
                    case DataKind.LGpeak:
                    case DataKind.LApeak:
                        // Peak kinds use the Statistics class too, and CalcEndChannel reports
                        // their maximum.
                        N12Statistics.Add(dataKindKey, new Statistics());
                        continue;
                    case DataKind.LAeq_1s_N1:
                    case DataKind.LAeq_1s_N2:
                    case DataKind.LAeq_1s_N3:
                    case DataKind.LAeq_1s_N4:
                    case DataKind.LAeq_1s_N5:
                        // LAeq_1s_N kinds are also reported as the maximum of their Statistics
                        // object.
                        N12Statistics.Add(dataKindKey, new Statistics());
                        continue;
                    // Any other kind gets no accumulator, so the default branches of the later
                    // switches must also skip it.
                    default:
						continue;
				}
			}
		}

        /// <summary>
        /// 演算の初期化処理
        /// </summary>
        public override void Init()
		{
			// oIndexes and channels are parallel arrays, so index i pairs a channel id with its
			// flag. The same pairs and order appear in CalcStart, SetStatisticsData and CalcEnd,
			// so every channel set up here is also cleared, fed and read.
			DataAdditionKind[] oIndexes = new DataAdditionKind[4]{ 
																DataAdditionKind.Main,
																DataAdditionKind.Sub1,
																DataAdditionKind.Sub2,
																DataAdditionKind.Sub3};

			SoundChannel[] channels = new SoundChannel[4]
			{
				SoundChannel.Main,
				SoundChannel.Sub1,
				SoundChannel.Sub2,
				SoundChannel.Sub3,
			};
			for (int i = 0; i < oIndexes.Length; i++)
			{
				// A channel counts as enabled only when every bit of its flag is set in
				// _SoundChannel. A partial overlap skips it.
				if ((_SoundChannel & channels[i]) != channels[i])
				{
					continue;
				}
				InitChannel(oIndexes[i]);
			}
		}
		/// <summary>
		/// 統計演算終了処理
		/// </summary>
		/// <param name="item">演算項目</param>
		private AS60ConversionItem CalcEndChannel(AS60ConversionItem item, DataAdditionKind oIndex)
		{
			// These are the divisors for exposure-level kinds. In the else branch samples is 1000
			// divided by the sampling cycle, truncated: 250 gives 4, 300 gives 3 and 1000 gives 1.
			// For cycles over 1000, samples stays 1 and playTime changes instead.
			int samples = 1;
			double playTime = 1;
			// The 100 and 200 branches give the same numbers as the general formula, 10 and 5.
			if (_Information.GetSamplingCycle == 100)
			{
				samples = 10;
			}
			else if (_Information.GetSamplingCycle == 200)
			{
				samples = 5;
			}
			else if (_Information.GetSamplingCycle > 1000)
			{
				// playTime is a fraction below 1 here. For example, a cycle of 2000 gives 0.5 and
				// a cycle of 5000 gives 0.2.
				playTime = 1000f / _Information.GetSamplingCycle;
			}
			else
			{
				samples = (int)(1000f / _Information.GetSamplingCycle);
			}
			for (int i = 0; i < _ItemReportDisplay.Count; i++)
			{
				ReportDisplayItem rItem = _ItemReportDisplay[i];
				if (rItem.OctaveIndex != oIndex)
				{
					continue;
				}
				// For each report item of this channel, one value is added to the result item
				// under the same kind and channel, or float.MinValue if there is no data.
				DataKind key = _ItemReportDisplay.IndexOfReportDisplayItem(i);
				DataKindKey dataKindKey = DataKindKey.MakeKey(key, oIndex);
				float value;
				switch (key)
				{
					// Only the A-weighted instantaneous kinds are listed here. Other instantaneous
					// kinds reach the default branch and are skipped there.
					case DataKind.NoData:
					case DataKind.LAF:
					case DataKind.LAS:
					case DataKind.LAI:
						continue;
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
					case DataKind.LCtm5:
					case DataKind.LZtm5:
					case DataKind.LGtm5:
					case DataKind.Leq_1m:
					case DataKind.LAeq_1m:
					case DataKind.LCeq_1m:
					case DataKind.LZeq_1m:
					case DataKind.LGeq_1m:
						// SetStatisticsDataChannel divides inputs by 10, so Mean is multiplied by
						// 10 to get back to the input scale. A Mean of 6.53 gives 65.3, rounded to
						// one decimal.
						item.Add(key, oIndex, P12Statistics[dataKindKey].DataNumber > 0 ? Drameza.ELVERIX.AS60.Common.SingleRoundOff(P12Statistics[dataKindKey].Mean * 10, 1) : float.MinValue);
						continue;
					case DataKind.LAE:
					case DataKind.LCE:
					case DataKind.LZE:
                    case DataKind.LGE:
                    case DataKind.LE:
						// Exposure kinds use the Sum of the power statistics rather than the mean,
						// scaled by time as 10·log10(Sum / divisor).
						if (P12Statistics[dataKindKey].DataNumber > 0)
						{
							// With cycles over 1000, every machine except DA40Viewer divides by
							// playTime. DA40Viewer takes the other branch, where samples is still
							// 1 in that range.
							if (_Information.GetSamplingCycle > 1000 && _Information.MachineName != MachineType.DA40Viewer)
							{
								value = (float)P12Statistics[dataKindKey].Sum;
								// Example with a cycle of 2000: Sum = 1e6 gives 1e6 / 0.5 = 2e6,
								// then log10 is about 6.301, times 10 gives 63.0.
								value = (float)Math.Log10(value / playTime);
								value *= 10;
								item.Add(key, oIndex, Drameza.ELVERIX.AS60.Common.SingleRoundOff(value, 1));
							}
							else
							{
								value = (float)P12Statistics[dataKindKey].Sum;
								// Example with a cycle of 100 (samples = 10): Sum = 1e7 gives 1e6,
								// then log10 is 6, times 10 gives 60.0.
								value = (float)Math.Log10(value / samples);
								value *= 10;
								item.Add(key, oIndex, Drameza.ELVERIX.AS60.Common.SingleRoundOff(value, 1));
							}
						}
						else
						{
							// float.MinValue is the no-data marker, and it is written so that
							// every report item still gets an entry.
							item.Add(key, oIndex, float.MinValue);
						}
						continue;
					case DataKind.LN1:
					case DataKind.LN2:
					case DataKind.LN3:
					case DataKind.LN4:
					case DataKind.LN5:
						// An LN value is computed only from 100 samples or more. With 99 or fewer,
						// the result is the no-data marker.
						if (N12Histogram[dataKindKey].DataNumber > 99)
						{
							// nn selects which configured percentage in CommonConfig.LN belongs to
							// this LN kind.
							int nn = Common.DataKindToLNIndex(key);
							// The configured percentage is turned into its complement before the
							// histogram is asked. For example, a configured 5 becomes 95 and a
							// configured 90 becomes 10.
							double dLNValue = (double)(100f - AS60Config.Instance().CommonConfig.LN[nn]);
							// If the histogram rejects the percentage, the result is the no-data
							// marker instead of a level.
							if (N12Histogram[dataKindKey].IsValidPercent(dLNValue))
							{
								// Summary is given the same complement value and returns a whole
								// number in the tenths scale used on input.
								int summaryNum = N12Histogram[dataKindKey].Summary(100f - AS60Config.Instance().CommonConfig.LN[nn]);
								value = (float)summaryNum;
								// This converts tenths back to the level scale, so a summary of
								// 653 becomes 65.3.
								value /= 10f;
								item.Add(key, oIndex, Drameza.ELVERIX.AS60.Common.SingleRoundOff(value, 1));
							}
							else
							{
								item.Add(key, oIndex, float.MinValue);
							}
						}
						else
						{
							item.Add(key, oIndex, float.MinValue);
						}
						continue;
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
					case DataKind.LA1msmax:
					case DataKind.LA630msmax:
					case DataKind.LC1msmax:
					case DataKind.LC630msmax:
                    case DataKind.LG630msmax:
                    case DataKind.LZ1msmax:
					case DataKind.LZ630msmax:
					case DataKind.L1msmax:
					case DataKind.L10msmax:
					case DataKind.L630msmax:
					case DataKind.LA35msmax:
					case DataKind.LC35msmax:
					case DataKind.LZ35msmax:
                    case DataKind.LG35msmax:
                    case DataKind.LG1msmax:
						// Max, peak and LAeq_1s_N kinds report the largest value added since the
						// last CalcStart, rounded to one decimal.
						item.Add(key, oIndex, N12Statistics[dataKindKey].DataNumber > 0 ? Drameza.ELVERIX.AS60.Common.SingleRoundOff(N12Statistics[dataKindKey].MaxValue, 1) : float.MinValue);
						continue;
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
                    case DataKind.LA1msmin:
					case DataKind.LA630msmin:
					case DataKind.LC1msmin:
					case DataKind.LC630msmin:
                    case DataKind.LG630msmin:
                    case DataKind.LZ1msmin:
					case DataKind.LZ630msmin:
					case DataKind.L1msmin:
					case DataKind.L10msmin:
					case DataKind.L630msmin:
					case DataKind.LA35msmin:
					case DataKind.LC35msmin:
					case DataKind.LZ35msmin:
                    case DataKind.LG35msmin:
                    case DataKind.LG1msmin:
                        // Min kinds report the smallest value added since the last CalcStart,
                        // rounded to one decimal.
                        item.Add(key, oIndex, N12Statistics[dataKindKey].DataNumber > 0 ? Drameza.ELVERIX.AS60.Common.SingleRoundOff(N12Statistics[dataKindKey].MinValue, 1) : float.MinValue);
                        continue;
					default:
						continue;
				}
			}
			// The item passed in is filled and returned. CalcEnd ignores the return value and uses
			// its own reference.
			return item;
		}

        /// <summary>
        /// 統計演算終了処理
        /// </summary>
        public override AS60ConversionItem CalcEnd()
        {
            // Each call builds a new result item, and every enabled channel adds its values to
            // this same object.
            AS60ConversionItem item = new AS60ConversionItem();
            DataAdditionKind[] oIndexes = new DataAdditionKind[4]{
																DataAdditionKind.Main,
																DataAdditionKind.Sub1,
																DataAdditionKind.Sub2,
																DataAdditionKind.Sub3};

            SoundChannel[] channels = new SoundChannel[4]
			{
				SoundChannel.Main,
				SoundChannel.Sub1,
				SoundChannel.Sub2,
				SoundChannel.Sub3,
			};

            for (int i = 0; i < oIndexes.Length; i++)
            {
                if ((_SoundChannel & channels[i]) != channels[i])
                {
                    continue;
                }
                // Each call adds that channel's entries, keyed by kind and channel, to the shared
                // item.
                CalcEndChannel(item, oIndexes[i]);
            }


            // MeasTime is set only in Daily and Period modes. In other modes the item keeps its
            // default value.
            if (TallyMode == TallyMode.Daily || TallyMode == TallyMode.Period)
            {
                item.MeasTime = MeasurementTime;
            }
            return item;
        }
        /// <summary>
        /// 演算開始前の終了処理
        /// </summary>
        /// <remarks>
        /// １つの計測器では、演算オブジェクトが足りない場合、
        /// 動的に追加する必要がある
        /// </remarks>
        private void CalcStartChannel(DataAdditionKind oIndex)
		{
			// The base start step runs on every call, so with several enabled channels it runs
			// once per channel.
			base.CalcStart();

			// Every accumulator that belongs to this channel's report items is emptied, so a new
			// tally starts with no data. The dictionary indexer throws KeyNotFoundException for
			// any key that InitChannel did not add.
			for (int i = 0; i < _ItemReportDisplay.Count; i++)
			{
				ReportDisplayItem rItem = _ItemReportDisplay[i];
				if (rItem.OctaveIndex != oIndex)
				{
					continue;
				}
				DataKind key = _ItemReportDisplay.IndexOfReportDisplayItem(i);
				DataKindKey dataKindKey = DataKindKey.MakeKey(key, oIndex);
				switch (key)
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
					case DataKind.Leq_1s:
					case DataKind.LAeq_1s:
					case DataKind.LCeq_1s:
					case DataKind.LZeq_1s:
					case DataKind.LGeq_1s:
					case DataKind.Leq:
					case DataKind.LE:
					case DataKind.LCtm5:
					case DataKind.LZtm5:
					case DataKind.LGtm5:
					case DataKind.Leq_1m:
					case DataKind.LAeq_1m:
					case DataKind.LCeq_1m:
					case DataKind.LZeq_1m:
					case DataKind.LGeq_1m:
						// Clearing resets DataNumber, so CalcEndChannel reports no data for a
						// channel that gets no records after this point.
						P12Statistics[dataKindKey].Clear();
						continue;
					case DataKind.LN1:
					case DataKind.LN2:
					case DataKind.LN3:
					case DataKind.LN4:
					case DataKind.LN5:
						// Clearing resets the histogram count, so at least 100 new samples are
						// needed again before an LN value appears.
						N12Histogram[dataKindKey].Clear();
						continue;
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
                    case DataKind.LG10msmax:
                    case DataKind.LA10smax:
					case DataKind.LC10smax:
					case DataKind.LZ10smax:
                    case DataKind.LG10smax:
                    case DataKind.LA1msmax:
					case DataKind.LA630msmax:
					case DataKind.LC1msmax:
					case DataKind.LC630msmax:
                    case DataKind.LG630msmax:
                    case DataKind.LZ1msmax:
					case DataKind.LZ630msmax:
					case DataKind.L1msmax:
					case DataKind.L10msmax:
					case DataKind.L630msmax:
					case DataKind.LA35msmax:
					case DataKind.LC35msmax:
					case DataKind.LZ35msmax:
                    case DataKind.LGFmax:
                    case DataKind.LGSmax:
                    case DataKind.LGImax:
                    case DataKind.LG35msmax:
                    case DataKind.LG1msmax:
                        // Max and min kinds share the Statistics type, and both are cleared the
                        // same way.
                        N12Statistics[dataKindKey].Clear();
						continue;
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
                    case DataKind.LG10msmin:
                    case DataKind.LA10smin:
					case DataKind.LC10smin:
					case DataKind.LZ10smin:
                    case DataKind.LG10smin:
                    case DataKind.LA1msmin:
					case DataKind.LA630msmin:
					case DataKind.LC1msmin:
					case DataKind.LC630msmin:
                    case DataKind.LG630msmin:
                    case DataKind.LZ1msmin:
					case DataKind.LZ630msmin:
					case DataKind.L1msmin:
					case DataKind.L10msmin:
					case DataKind.L630msmin:
					case DataKind.LA35msmin:
					case DataKind.LC35msmin:
					case DataKind.LZ35msmin:
                    case DataKind.LGFmin:
                    case DataKind.LGSmin:
                    case DataKind.LGImin:
                    case DataKind.LG35msmin:
                    case DataKind.LG1msmin:
                        N12Statistics[dataKindKey].Clear();
                        continue;
                    case DataKind.Lpeak:
                    case DataKind.LCpeak:
                    case DataKind.LZpeak:
                    case DataKind.LGpeak:
                    case DataKind.LApeak:
                        N12Statistics[dataKindKey].Clear();
                        continue;
                    case DataKind.LAeq_1s_N1:
					case DataKind.LAeq_1s_N2:
					case DataKind.LAeq_1s_N3:
					case DataKind.LAeq_1s_N4:
					case DataKind.LAeq_1s_N5:
						N12Statistics[dataKindKey].Clear();
						continue;
					default:
						continue;
				}
			}
		}

        /// <summary>
        /// 演算開始前の終了処理
        /// </summary>
        public override void CalcStart()
        {
            // This uses the same channel table and enable test as Init, so only channels that have
            // accumulators are cleared.
            DataAdditionKind[] oIndexes = new DataAdditionKind[4]{ 
																DataAdditionKind.Main,
																DataAdditionKind.Sub1,
																DataAdditionKind.Sub2,
																DataAdditionKind.Sub3};

            SoundChannel[] channels = new SoundChannel[4]
			{
				SoundChannel.Main,
				SoundChannel.Sub1,
				SoundChannel.Sub2,
				SoundChannel.Sub3,
			};

            for (int i = 0; i < oIndexes.Length; i++)
            {
                if ((_SoundChannel & channels[i]) != channels[i])
                {
                    continue;
                }
                // Each enabled channel is cleared separately, and each call also runs the base
                // start step.
                CalcStartChannel(oIndexes[i]);
            }
        }

        /// <summary>
        /// ちゃんねで統計演算データの設定処理
        /// </summary>
        private void SetStatisticsDataChannel(AS60ConversionItem item, DataAdditionKind oIndex)
        {
            // All source kinds start as LAeq and are then replaced from the data item list.
            DataKind dataKind = DataKind.LAeq;
            DataKind dataKind2 = DataKind.LAeq;
            DataKind dataKind4 = DataKind.LAeq;
            DataKind dataKind3 = DataKind.LAeq;
            DataKind dataKind5 = DataKind.LAeq;
            DataKind dataKind6 = DataKind.LAeq;
            DataKind dataKind8 = DataKind.LAeq;
            // This finds the first data item whose Addition is this channel. The lines that follow
            // index the list from that position.
            int i = 0;
            for (; i < _Information.DataItem.Count; i++)
            {
                if (oIndex == _Information.DataItem[i].Addition)
                {
                    break;
                }
            }
            // With only one calculation item, every source kind points to this first matching data
            // item.
            dataKind2 = _Information.DataItem[i].Index;
            dataKind = _Information.DataItem[i].Index;
            dataKind4 = _Information.DataItem[i].Index;
            dataKind3 = _Information.DataItem[i].Index;
            dataKind5 = _Information.DataItem[i].Index;
            dataKind6 = _Information.DataItem[i].Index;
            dataKind8 = _Information.DataItem[i].Index;
            // With more than one calculation item, the five entries after the match supply
            // separate sources. In order, they are for equivalent and exposure levels, max, min,
            // peak, and a last one used for LAIeq, tm5, LAeq_1s_N and sometimes LCeq or LGeq. The
            // list must keep this order for each channel.
            if (item.CalcItems.Count > 1)
            {
                dataKind4 = _Information.DataItem[i + 1].Index;
                dataKind3 = _Information.DataItem[i + 2].Index;
                dataKind5 = _Information.DataItem[i + 3].Index;
                dataKind6 = _Information.DataItem[i + 4].Index;
                dataKind8 = _Information.DataItem[i + 5].Index;
            }

            // Each report item of this channel takes one value from the record, chosen by its
            // kind, and adds it to that item's accumulator.
            for (i = 0; i < _ItemReportDisplay.Count; i++)
            {
                ReportDisplayItem rItem = _ItemReportDisplay[i];
                if (rItem.OctaveIndex != oIndex)
                {
                    continue;
                }
                // The loop reuses dataKind for the report item's kind, replacing the source kind
                // stored above.
                dataKind = _ItemReportDisplay.IndexOfReportDisplayItem(i);
                DataKindKey dataKindKey = DataKindKey.MakeKey(dataKind, oIndex);
                float value;
                switch (dataKind)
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
                        continue;
                    // These kinds read the source at dataKind4, the entry right after the
                    // channel's first entry.
                    case DataKind.LAeq:
                    case DataKind.LZeq:
                    case DataKind.Leq:
                        {
                            value = item.GetCalcItems(dataKind4, oIndex);
                            if (value != float.MinValue)
                            {
                                // Values are divided by 10 before they go into the power
                                // statistics, so 65.3 goes in as 6.53. CalcEndChannel multiplies
                                // the mean by 10 to undo this.
                                P12Statistics[dataKindKey].Add(value / 10d, 0);
                            }
                        }
                        continue;
                    case DataKind.LGeq:
                        {
                            // LGeq uses the last source only if that source is itself LGeq.
                            // Otherwise it uses dataKind4, like LAeq.
                            if (dataKind8 == DataKind.LGeq)
                            {
                                value = item.GetCalcItems(dataKind8, oIndex);
                            }
                            else
                            {
                                value = item.GetCalcItems(dataKind4, oIndex);
                            }
                            if (value != float.MinValue)
                            {
                                P12Statistics[dataKindKey].Add(value / 10d, 0);
                            }
                        }
                        continue;
                    case DataKind.LCeq:
                        {
                            // LCeq follows the same rule as LGeq: the last source if it is LCeq,
                            // otherwise dataKind4.
                            if (dataKind8 == DataKind.LCeq)
                            {
                                value = item.GetCalcItems(dataKind8, oIndex);
                                if (value != float.MinValue)
                                {
                                    P12Statistics[dataKindKey].Add(value / 10d, 0);
                                }
                            }
                            else
                            {
                                value = item.GetCalcItems(dataKind4, oIndex);
                                if (value != float.MinValue)
                                {
                                    P12Statistics[dataKindKey].Add(value / 10d, 0);
                                }
                            }
                        }
                        continue;
                    case DataKind.LAIeq:
                    case DataKind.LAtm5:
                    case DataKind.LCtm5:
                    case DataKind.LZtm5:
                    case DataKind.LGtm5:
                        {
                            // These kinds always read the last source, whatever kind it holds.
                            value = item.GetCalcItems(dataKind8, oIndex);
                            if (value != float.MinValue)
                            {
                                P12Statistics[dataKindKey].Add(value / 10d, 0);
                            }
                        }
                        continue;
                    case DataKind.LAE:
                    case DataKind.LCE:
                    case DataKind.LZE:
                    case DataKind.LGE:
                    case DataKind.LE:
                        {
                            // Exposure kinds take the same source and the same /10 scaling as
                            // LAeq. Only the final step in CalcEndChannel differs, using Sum
                            // instead of Mean.
                            value = item.GetCalcItems(dataKind4, oIndex);
                            if (value != float.MinValue)
                            {
                                P12Statistics[dataKindKey].Add(value / 10d, 0);
                            }
                        }
                        continue;
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        {
                            // LN histograms read the channel's first data item, not one of the
                            // following entries.
                            value = item.GetCalcItems(dataKind2, oIndex);
                            if (value != float.MinValue)
                            {
                                // Scaling by 10 and casting truncates toward zero: 65.37 becomes
                                // 653, and -5.37 becomes -53.
                                float sampleValue = value * 10f;
                                N12Histogram[dataKindKey].Add((int)sampleValue);
                            }
                        }
                        continue;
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
                    case DataKind.LA1msmax:
                    case DataKind.LA630msmax:
                    case DataKind.LC1msmax:
                    case DataKind.LC630msmax:
                    case DataKind.LG630msmax:
                    case DataKind.LZ1msmax:
                    case DataKind.LZ630msmax:
                    case DataKind.L1msmax:
                    case DataKind.L10msmax:
                    case DataKind.L630msmax:
                    case DataKind.LA35msmax:
                    case DataKind.LC35msmax:
                    case DataKind.LZ35msmax:
                    case DataKind.LG35msmax:
                    case DataKind.LG1msmax:
                        // Max kinds take the source at dataKind3 without scaling, so MaxValue is
                        // already in the final scale.
                        value = item.GetCalcItems(dataKind3, oIndex);
                        if (value != float.MinValue)
                        {
                            N12Statistics[dataKindKey].Add(value, 0);
                        }
                        continue;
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
                    case DataKind.LA1msmin:
                    case DataKind.LA630msmin:
                    case DataKind.LC1msmin:
                    case DataKind.LC630msmin:
                    case DataKind.LG630msmin:
                    case DataKind.LZ1msmin:
                    case DataKind.LZ630msmin:
                    case DataKind.L1msmin:
                    case DataKind.L10msmin:
                    case DataKind.L630msmin:
                    case DataKind.LA35msmin:
                    case DataKind.LC35msmin:
                    case DataKind.LZ35msmin:
                    case DataKind.LG35msmin:
                    case DataKind.LG1msmin:
                        // Min kinds read the source at dataKind5, also without scaling.
                        value = item.GetCalcItems(dataKind5, oIndex);
                        if (value != float.MinValue)
                        {
                            N12Statistics[dataKindKey].Add(value, 0);
                        }
                        continue;
                    case DataKind.Lpeak:
                    case DataKind.LCpeak:
                    case DataKind.LZpeak:
                    case DataKind.LGpeak:
                    case DataKind.LApeak:
                        // Peak kinds read dataKind6 and are later reported as the maximum.
                        value = item.GetCalcItems(dataKind6, oIndex);
                        if (value != float.MinValue)
                        {
                            N12Statistics[dataKindKey].Add(value, 0);
                        }
                        continue;
                    case DataKind.LAeq_1s_N1:
                    case DataKind.LAeq_1s_N2:
                    case DataKind.LAeq_1s_N3:
                    case DataKind.LAeq_1s_N4:
                    case DataKind.LAeq_1s_N5:
                        // LAeq_1s_N kinds read the last source without scaling and are reported as
                        // the maximum.
                        value = item.GetCalcItems(dataKind8, oIndex);
                        if (value != float.MinValue)
                        {
                            N12Statistics[dataKindKey].Add(value, 0);
                        }
                        continue;
                    // Kinds with no accumulator are skipped, which matches the default branch in
                    // InitChannel.
                    default:
                        continue;
                }
            }
        }

        /// <summary>
        /// 統計処理前処理（無条件で実行）
        /// </summary>
        public override void SetStatisticsData(AS60ConversionItem item)
        {
            // A record flagged NoData is dropped before any counting, and its flags are left
            // unchanged.
            if ((item.Supplement & DataSup.NoData) == DataSup.NoData)
            {
                return;
            }

            //***********************************
			//データ時間0以下をカウントしない
            //***********************************
			TimeSpan ts = item.MeasTime;
			// This check also returns before the base step, so such a record adds nothing to the
			// base counts or to any channel.
			if(ts.TotalMilliseconds <= 0)
			{
				return;
			}

            // A record whose event time is in the invalid list is dropped, and its flag is
            // changed.
            if (_Information.InvalidList.IsExist(item.EventDateTime))
            {
                // This assignment replaces all existing Supplement flags with Invalid rather than
                // adding to them.
                item.Supplement = DataSup.Invalid;
                return;
            }

            // The base step runs only after all three filters pass, so base counts and per-channel
            // statistics cover the same records.
            base.SetStatisticsData(item);



            DataAdditionKind[] oIndexes = new DataAdditionKind[4]
			{ 
				DataAdditionKind.Main,
				DataAdditionKind.Sub1,
				DataAdditionKind.Sub2,
				DataAdditionKind.Sub3
			};

            SoundChannel[] channels = new SoundChannel[4]
			{
				SoundChannel.Main,
				SoundChannel.Sub1,
				SoundChannel.Sub2,
				SoundChannel.Sub3,
			};

            // This uses the same channel table and enable test as Init, so only channels that have
            // accumulators are fed.
            for (int i = 0; i < oIndexes.Length; i++)
			{
				if ((_SoundChannel & channels[i]) != channels[i])
				{
					continue;
				}
				// The same record is offered to each enabled channel, and each channel picks its
				// own data items by its Addition value.
				SetStatisticsDataChannel(item, oIndexes[i]);
			}
        }
    }
}
