/*
 * Accumulates per-item level statistics over a measurement run and turns them into one conversion
 * item at the end. Each report display item is keyed by its data kind and octave index. Init
 * creates one accumulator per key: PowerStatistics for energy kinds, Histogram for LN1 to LN5, and
 * Statistics for max, min, peak and LAeq_1s_N kinds. CalcStart runs the base class start and then
 * clears those accumulators. SetStatisticsData filters each incoming item, passes it to the base,
 * chooses the source data kind to read for each key, and feeds that value into the key's
 * accumulator. CalcEnd reads every accumulator back, scales and rounds to one decimal, and writes
 * float.MinValue where a key has too little data; Init must come first because the later methods
 * index the dictionaries directly and throw KeyNotFoundException for a key Init did not create.
 */
using System.Collections.Generic;
using Drameza.ELVERIX.AS60.CLCalculation;

namespace Drameza.ELVERIX.AS60.DataProcess
{
	/// <summary>
    /// レベル統計量計算処理クラス（１oct測定の場合）
    /// </summary>
	public class TallyRTAAuto1Oct  : TallyStatisticsBase
	{
		#region メンバ変数

		/// <summary>パワー平均の計算</summary>
        private Dictionary<DataKindKey, PowerStatistics> POctStatistics = new Dictionary<DataKindKey, PowerStatistics>(CommonConst.DataKindComp);

		/// <summary>統計量の計算</summary>
        private Dictionary<DataKindKey, Statistics> NOctStatistics = new Dictionary<DataKindKey, Statistics>(CommonConst.DataKindComp);

		/// <summary>ヒストグラムの計算</summary>
        private Dictionary<DataKindKey, Histogram> NOctHistogram = new Dictionary<DataKindKey, Histogram>(CommonConst.DataKindComp);

		#endregion

		#region 公開メソッド

		/// <summary>
        /// 初期処理
        /// </summary>
        public override void Init()
        {
            // Walks the display list once. The key built from DataIndex and OctaveIndex is rebuilt
            // the same way in CalcStart, SetStatisticsData and CalcEnd, so each accumulator
            // created here is found again under the same key by those methods.
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind dataKind = _ItemReportDisplay[i].DataIndex;
                DataAdditionKind dataAdd = _ItemReportDisplay[i].OctaveIndex;
                // Dictionary.Add below throws ArgumentException if the DataKindComp comparer
                // treats the key as already present. Two display items with the same kind and
                // octave, or a second Init call on the same instance, therefore fail here instead
                // of sharing one accumulator.
                DataKindKey items = DataKindKey.MakeKey(dataKind, dataAdd);

                switch (dataKind)
                {
                    case DataKind.NoData: break;

                    //時間重み付け指数移動平均値
                    case DataKind.LAF:
                    // Time-weighted kinds get no accumulator. CalcStart and SetStatisticsData also
                    // break on them, so nothing is ever cleared or tallied for them.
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
                    case DataKind.LGI: break;

                    //エネルギー平均値，100msオーバーオールエネルギー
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
                            // Energy kinds get one PowerStatistics per key. SetStatisticsData adds
                            // each sample divided by 10, and CalcEnd reads back either Mean or
                            // Sum, depending on the kind.
                            PowerStatistics po = new PowerStatistics();
                            POctStatistics.Add(items, po);
                        }
                        break;

                    //統計量
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        // The histogram bounds depend on the machine. SXA1RT gets -2600 and 4200,
                        // and every other machine gets -100 and 2600. The samples added later are
                        // the level times 10, truncated to int.
                        if (_Information.MachineName == MachineType.SXA1RT)
                        {
                            Histogram hi = new Histogram((-26 * 100), (42 * 100));
                            NOctHistogram.Add(items, hi);
                        }
                        else
                        {
                            Histogram hi = new Histogram((-1 * 100), (26) * 100);
                            NOctHistogram.Add(items, hi);
                        }
                        break;

                    //MAX種類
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
                            // Max kinds get a plain Statistics. CalcEnd reports its MaxValue,
                            // rounded to one decimal.
                            Statistics st = new Statistics();
                            NOctStatistics.Add(items, st);
                        }
                        break;

                    //MIN種類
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
                            // Min kinds use the same Statistics type as the max kinds. The only
                            // difference is in CalcEnd, which reads MinValue for these keys
                            // instead of MaxValue.
                            Statistics mi = new Statistics();
                            NOctStatistics.Add(items, mi);
                        }
                        break;

                    //ピーク
                    case DataKind.Lpeak:
                    case DataKind.LCpeak:
                    case DataKind.LZpeak:
                    case DataKind.LGpeak:
                    case DataKind.LApeak:
                        {
                            // Peak kinds are stored like the max kinds, and CalcEnd reports them
                            // through the same MaxValue branch.
                            Statistics st = new Statistics();
                            NOctStatistics.Add(items, st);
                        }
                        break;

                    case DataKind.LAeq_1s_N1:
                    case DataKind.LAeq_1s_N2:
                    case DataKind.LAeq_1s_N3:
                    case DataKind.LAeq_1s_N4:
                    case DataKind.LAeq_1s_N5:
                        {
                            // LAeq_1s_N1 to N5 are also kept as Statistics. CalcEnd reports their
                            // MaxValue, not a percentile or an energy mean.
                            Statistics st = new Statistics();
                            NOctStatistics.Add(items, st);
                        }
                        break;
                }
            }
        }

		/// <summary>
        /// 計算終了処理
        /// </summary>
        /// <returns>変換項目</returns>
        public override AS60ConversionItem CalcEnd()
        {
            // A single conversion item collects every result. Kinds that match no case below add
            // nothing, so the returned item can hold fewer entries than the display list.
            AS60ConversionItem retItem = new AS60ConversionItem();

            // nCount and dIntegralTime are the divisors for the Sum of the E kinds. Each branch
            // below sets only one of them and leaves the other at 1.
            int nCount = 1;
            double dIntegralTime = 1;
            // Example: a cycle of 100 gives nCount 10 and 200 gives 5. A cycle of 1000 falls to
            // the last branch and gives nCount 1, 10 gives (int)(1000/10) = 100, and 300 gives
            // (int)3.33 = 3. A cycle of 2000 gives dIntegralTime 0.5 and leaves nCount at 1.
            if (_Information.GetSamplingCycle == 100.000) { nCount = 10; }
            else if (_Information.GetSamplingCycle == 200.000) { nCount = 5; }
            else if (_Information.GetSamplingCycle > 1000.000) { dIntegralTime = 1000.000 / _Information.GetSamplingCycle; }
            else { nCount = (int)(1000.000 / _Information.GetSamplingCycle); }

            // Visits the display items in order and writes at most one entry for each item whose
            // kind matches a case.
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind dataKind = _ItemReportDisplay[i].DataIndex;
                DataAdditionKind dataAdd = _ItemReportDisplay[i].OctaveIndex;
                DataKindKey items = DataKindKey.MakeKey(dataKind, dataAdd);

                switch (dataKind)
                {
                    case DataKind.NoData: break;

                    //時間重み付け指数移動平均値
                    case DataKind.LAF:
                    case DataKind.LAS:
                        break;

                    //エネルギー平均値，100msオーバーオールエネルギー
                    case DataKind.LAI:
                    case DataKind.LAtm5:
                    case DataKind.Leq_1s:
                    case DataKind.Leq:
                    case DataKind.LAeq_1s:
                    case DataKind.LCeq_1s:
                    case DataKind.LZeq_1s:
                    case DataKind.LGeq_1s:
                    case DataKind.Leq_1m:
                    case DataKind.LAeq_1m:
                    case DataKind.LCeq_1m:
                    case DataKind.LZeq_1m:
                    case DataKind.LGeq_1m:
                    case DataKind.LAIeq:
                    case DataKind.LAeq:
                    case DataKind.LCeq:
                    case DataKind.LZeq:
                    case DataKind.LGeq:
                        {
                            // DataNumber 0 means nothing was added to this accumulator. In that
                            // case the entry gets float.MinValue, which is the no-result marker
                            // written by every branch of this switch.
                            if (POctStatistics[items].DataNumber > 0)
                            {
                                // Mean is multiplied by 10, which reverses the division by 10 that
                                // SetStatisticsData applied to each sample. The result is then
                                // rounded to one decimal place.
                                retItem.Add(dataKind, dataAdd, Common.SingleRoundOff(POctStatistics[items].Mean * 10.0, 1));
                            }
                            else
                            {
                                retItem.Add(dataKind, dataAdd, float.MinValue);
                            }
                            break;
                        }

                    case DataKind.LAE:
                    case DataKind.LCE:
                    case DataKind.LZE:
                    case DataKind.LGE:
                    case DataKind.LE:
                        {
                            if (POctStatistics[items].DataNumber > 0)
                            {
                                // All three branches compute 10 times log10 of Sum over a divisor.
                                // SXA1RT stays in double and divides by nCount. Other machines
                                // with a cycle above 1000 divide by dIntegralTime, and the rest
                                // divide by nCount in float. Example: a Sum of 200000 with nCount
                                // 2 gives log10(100000) = 5, reported as 50.0.
                                if (_Information.MachineName == MachineType.SXA1RT)
                                {
                                    double dData = POctStatistics[items].Sum;
                                    dData = System.Math.Log10(dData / nCount);
                                    dData = dData * 10.0;    // 12月01日
                                    retItem.Add(dataKind, dataAdd, Common.SingleRoundOff(dData, 1));
                                }
                                else if (_Information.GetSamplingCycle > 1000.000)
                                {
                                    float fData = (float)POctStatistics[items].Sum;
                                    // A dIntegralTime below 1 scales the sum up. A cycle of 2000
                                    // gives 0.5, so Sum is doubled before the log, which raises
                                    // the reported level by about 3.0.
                                    fData = (float)System.Math.Log10(fData / dIntegralTime);
                                    fData *= 10;    // 12月01日
                                    retItem.Add(dataKind, dataAdd, Common.SingleRoundOff(fData, 1));
                                }
                                else
                                {
                                    // The float path rounds Sum to single precision before the
                                    // division and the log, whereas the SXA1RT branch keeps full
                                    // double precision until SingleRoundOff.
                                    float fData = (float)POctStatistics[items].Sum;
                                    fData = (float)System.Math.Log10(fData / nCount);
                                    fData *= 10;   
                                    retItem.Add(dataKind, dataAdd, Common.SingleRoundOff(fData, 1));
                                }
                            }
                            else
                            {
                                retItem.Add(dataKind, dataAdd, float.MinValue);
                            }
                            break;
                        }

                    //L5 L10 L50 L90 L95
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        {
                            // A percentile is only reported once at least 100 samples are in the
                            // histogram. With 99 or fewer samples the entry is float.MinValue.
                            if (NOctHistogram[items].DataNumber > 99)
                            {
                                // The data kind is mapped to an index into the configured LN
                                // table, so LN1 to LN5 each read their own configured percentage.
                                int nIndex = Common.DataKindToLNIndex(dataKind);
                                // The histogram is queried at 100 minus the configured value; for
                                // example, a configured 10 gives a target of 90. The same
                                // expression is passed to Summary below.
                                double dTarget = 100 - AS60Config.Instance().CommonConfig.LN[nIndex];
                                // IsValidPercent guards the query. When it rejects the target, the
                                // marker value is written instead of a level.
                                if (NOctHistogram[items].IsValidPercent(dTarget))
                                {
                                    int nData = NOctHistogram[items].Summary(100 - AS60Config.Instance().CommonConfig.LN[nIndex]);
                                    float fData = (float)nData;
                                    // Histogram entries were stored as level times 10, so dividing
                                    // by 10 restores one decimal place. For example, a Summary
                                    // result of 653 is reported as 65.3.
                                    fData = fData / 10;
                                    retItem.Add(dataKind, dataAdd, Common.SingleRoundOff(fData, 1));
                                }
                                else
                                {
                                    retItem.Add(dataKind, dataAdd, float.MinValue);
                                }
                            }
                            else
                            {
                                retItem.Add(dataKind, dataAdd, float.MinValue);
                            }
                            break;
                        }

                    //MAX種類,Peak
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
                        {
                            // Max, peak and LAeq_1s_N kinds report the largest value added since
                            // the last clear, rounded to one decimal. A key with no samples gets
                            // the marker value.
                            if (NOctStatistics[items].DataNumber > 0)
                                retItem.Add(dataKind, dataAdd, Common.SingleRoundOff(NOctStatistics[items].MaxValue, 1));
                            else
                                retItem.Add(dataKind, dataAdd, float.MinValue);
                            break;
                        }

                    //MIN種類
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
                            // Min kinds report the smallest value added. For SXA1RT only the Main
                            // octave is ever fed, so other octaves of these kinds receive no
                            // samples and fall to the marker branch.
                            if (NOctStatistics[items].DataNumber > 0)
                                retItem.Add(dataKind, dataAdd, Common.SingleRoundOff(NOctStatistics[items].MinValue, 1));
                            else
                                retItem.Add(dataKind, dataAdd, float.MinValue);
                            break;
                        }
                }
            }

            // CalcEnd never calls Clear, so the accumulators keep their contents until the next
            // CalcStart.
            return retItem;
        }

		/// <summary>
        /// 計算開始処理
        /// </summary>
        public override void CalcStart()
        {
            // ＦＳ計算
            base.CalcStart();

            // After the base start, every accumulator for the displayed keys is reset so the new
            // run starts from empty. The grouping of kinds mirrors Init, so each key cleared here
            // must have been created there.
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind dataKind = _ItemReportDisplay[i].DataIndex;
                DataAdditionKind dataAdd = _ItemReportDisplay[i].OctaveIndex;
                DataKindKey items = DataKindKey.MakeKey(dataKind, dataAdd);

                switch (dataKind)
                {
                    case DataKind.NoData: break;

                    //時間重み付け指数移動平均値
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
                    case DataKind.LGI: break;

                    //エネルギー平均値，100msオーバーオールエネルギー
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
                        {
                            // Resets the energy accumulator for this key before new samples
                            // arrive, so CalcEnd's DataNumber check and its Mean or Sum relate to
                            // this run.
                            POctStatistics[items].Clear();
                        }
                        break;

                    //統計量
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        // Resets the histogram as well, because CalcEnd's 100-sample threshold and
                        // percentile query read whatever the histogram holds.
                        NOctHistogram[items].Clear();
                        break;

                    //チャンネル最大値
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
                        { NOctStatistics[items].Clear(); }
                        break;

                    //チャンネル最小値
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
                            NOctStatistics[items].Clear();
                        }
                        break;

                    // ピークＬｐ
                    case DataKind.Lpeak:
                    case DataKind.LCpeak:
                    case DataKind.LZpeak:
                    case DataKind.LGpeak:
                    case DataKind.LApeak:
                        {
                            NOctStatistics[items].Clear();
                        }
                        break;

                    case DataKind.LAeq_1s_N1:
                    case DataKind.LAeq_1s_N2:
                    case DataKind.LAeq_1s_N3:
                    case DataKind.LAeq_1s_N4:
                    case DataKind.LAeq_1s_N5:
                        {
                            NOctStatistics[items].Clear();
                        }
                        break;
                }
            }
        }

		/// <summary>
        /// 統計計算のデータをセットする
        /// </summary>
        /// <param name="item">FSより計算した変換項目</param>
        public override void SetStatisticsData(AS60ConversionItem item)
        {
            //通常データ
            if ((item.Supplement & DataSup.NoData) == DataSup.NoData)
            {
                // The bitwise test drops the item whenever the NoData bit is set, even if other
                // flags are present. The item is dropped before the base class sees it.
                return;
            }

            //計測時間が０以下のデータはため込まない。連続１００msで、０ｍｓのデータが出力された場合に対する対応
            if (item.MeasTime.TotalMilliseconds <= 0)
            {
                // A zero or negative measurement time also stops the item here, so it reaches
                // neither the base class nor any accumulator.
                return;
            }

            //無効データリストの判断
            if (_Information.InvalidList.IsExist(item.EventDateTime))
            {
                //無効
                item.Supplement = DataSup.Invalid;
                // Supplement is overwritten with Invalid rather than OR-ed, so any other flags on
                // the item are replaced. The item then returns without going to the base class or
                // being tallied.
                return;
            }

            // ＦＳでのデータのセットを行ってもらう
            base.SetStatisticsData(item);

            //各表示項目を取得
            DataKind freqMainVal, freqSubMainVal, freqBandMainVal,
                      freqSampleVal, freqLAIVal, freqLpVal, freqLmaxVal, freqLminVal;
            DataAdditionKind dataAdd;

            // 9月7日
            string strTimeWeighting = _Information.AttributeTime == "10 s" ? "10s" : _Information.AttributeTime;

            // The lookup string joins "L", the frequency attribute and the time attribute, after
            // rewriting "10 s" as "10s". With frequency "A" and time "F", the string would be
            // "LAF".
            freqMainVal = Common.StringToDataKind("L" + _Information.AttributeFreq + strTimeWeighting);
            // SXA1RT gets DataKind 0 for the sub kind. The loop below only switches to the sub
            // kind for the Sub octave on other machines, so for SXA1RT this value is never read.
            freqSubMainVal = (DataKind)(_Information.MachineName != MachineType.SXA1RT ?
                Common.StringToDataKind("L" + _Information.Sub_Frequency + _Information.Sub_Time) : 0);
            freqBandMainVal = Common.StringToDataKind("L" + _Information.Band_Frequency + _Information.Band_Time);

            // All source kinds start as the main kind. freqLAIVal and freqLpVal keep that value
            // for the whole call, while the sample, max and min kinds may be replaced below or per
            // item in the loop.
            freqSampleVal = freqMainVal;
            freqLAIVal = freqMainVal;
            freqLpVal = freqMainVal;
            freqLmaxVal = freqMainVal;
            freqLminVal = freqMainVal;

            // 12月8日
            if (_Information.IsSamplingCycle100_10ms())
                if (_Information.MachineName == MachineType.NX42RT || _Information.MachineName == MachineType.NX62RT)
                {
                    // For NX42RT and NX62RT at the 100_10ms cycle, the energy, max and min source
                    // kinds are looked up from the same attributes, each with its own display
                    // kind, instead of reusing the main kind. The unbraced ifs mean that both
                    // conditions must hold.
                    freqSampleVal = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Leq);
                    freqLmaxVal = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmax);
                    freqLminVal = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmin);
                }

            if (_Information.MachineName == MachineType.SXA1RT)
            {
                // SXA1RT overrides the sample and max source kinds but keeps the main kind for
                // min. The loop never changes these values for SXA1RT, so they hold for every
                // octave.
                freqSampleVal = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Leq);
                freqLmaxVal = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmax);
                freqLminVal = freqMainVal;
            }

            // 設定周波数重み付けの主項目
            DataKind freqAttrMainVal = freqMainVal;

			//各項目について計算
            for (int i = 0; i < _ItemReportDisplay.Count; i++)
            {
                DataKind dataKind = _ItemReportDisplay[i].DataIndex;
                DataAdditionKind octaveIndex = _ItemReportDisplay[i].OctaveIndex;
                DataKindKey items = DataKindKey.MakeKey(dataKind, octaveIndex);

                // For other machines the source kinds are chosen again for each item. Octave
                // indices 1 to 65 use the band kind, Sub uses the sub kind, and anything else
                // returns to the saved attribute kind. Without that restore, a band or sub item
                // would leave its kind in place for the display items that follow it.
                if (_Information.MachineName != MachineType.SXA1RT)
                {
                    if ((int)octaveIndex >= 1 && (int)octaveIndex <= 65)
                    {
                        // Example: an item with octave index 1 sets the main, sample, max and min
                        // source kinds all to the band kind. freqLpVal and freqLAIVal stay on the
                        // attribute kind.
                        freqMainVal = freqBandMainVal;
                        freqSampleVal = freqMainVal;
                        freqLmaxVal = freqMainVal;
                        freqLminVal = freqMainVal;
                    }
                    else if (octaveIndex == DataAdditionKind.Sub)
                    {
                        // For Sub, the max and min kinds copy freqMainVal, which has just been set
                        // to the sub kind.
                        freqMainVal = freqSubMainVal;
                        freqSampleVal = freqSubMainVal;
                        freqLmaxVal = freqMainVal;
                        freqLminVal = freqMainVal;
                    }
                    else
                    {
                        // The unbraced nested ifs below pair as written: the first else belongs to
                        // the machine test and the second to the sampling-cycle test. Both
                        // fallbacks therefore set the sample, max and min kinds back to the
                        // attribute kind.
                        freqMainVal = freqAttrMainVal;

                        // 12月8日
                        if (_Information.IsSamplingCycle100_10ms())
                            if (_Information.MachineName == MachineType.NX42RT || _Information.MachineName == MachineType.NX62RT)
                            {
                                freqSampleVal = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Leq);
                                freqLmaxVal = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmax);
                                freqLminVal = Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmin);
                            }
                            else
                            {
                                freqSampleVal = freqMainVal;
                                freqLmaxVal = freqMainVal;
                                freqLminVal = freqMainVal;
                            }
                        else
                        {
                            freqSampleVal = freqMainVal;
                            freqLmaxVal = freqMainVal;
                            freqLminVal = freqMainVal;
                        }
                    }
                }

                // Inside this switch, continue moves on to the next display item and skips only
                // the current key, while break ends the case normally.
                switch (dataKind)
                {
                    case DataKind.NoData: break;

                    //時間重み付け指数移動平均値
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
                    case DataKind.LGI: break;

                    case DataKind.LAeq:
                    case DataKind.LZeq:
                    case DataKind.LGeq:
                    case DataKind.Leq:
                        {
                            // The energy sample is divided by 10 before it is added. CalcEnd later
                            // multiplies Mean by 10 or takes 10 times log10 of Sum.
                            float value = item.GetCalcItems(freqSampleVal, octaveIndex);
                            // GetCalcItems returns float.MinValue for a missing value. Such
                            // samples are skipped, so they do not count toward DataNumber.
                            if (value == float.MinValue)
                            {
                                continue;
                            }
                            POctStatistics[items].Add((double)value / 10, 0);
                        }
                        break;

                    case DataKind.LCeq:
                        {
                            // LCeq reads freqLpVal only when that is exactly LCeq. Otherwise it
                            // reads the sample kind chosen for this octave.
                            float value = item.GetCalcItems(freqLpVal == DataKind.LCeq ? freqLpVal : freqSampleVal, octaveIndex);
                            if (value == float.MinValue)
                            {
                                continue;
                            }
                            POctStatistics[items].Add((double)value / 10, 0);
                        }
                        break;

                    //エネルギー平均値，100msオーバーオールエネルギー
                    case DataKind.LAIeq:
                    case DataKind.LAtm5:
                        {
                            float value;
                            // LAIeq and LAtm5 always read freqLAIVal, which keeps the attribute
                            // main kind for every octave, including band and Sub.
                            value = item.GetCalcItems(freqLAIVal, octaveIndex);
                            if (value == float.MinValue)
                            {
                                continue;
                            }
                            POctStatistics[items].Add((double)value / 10, 0);
                        }
                        break;


                    case DataKind.LAE:
                    case DataKind.LCE:
                    case DataKind.LZE:
                    case DataKind.LGE:
                    case DataKind.LE:
                        {
                            // The E kinds use the same divide-by-10 scale and sample kind as the
                            // eq kinds. CalcEnd reads their Sum instead of their Mean.
                            float value = item.GetCalcItems(freqSampleVal, octaveIndex);
                            if (value == float.MinValue)
                            {
                                continue;
                            }
                            POctStatistics[items].Add((double)value / 10, 0);
                        }
                        break;

                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        {
                            // LN samples read the main kind of the current octave group: the band
                            // kind, the sub kind, or the attribute kind.
                            float value = item.GetCalcItems(freqMainVal, octaveIndex);
                            if (value == float.MinValue)
                            {
                                continue;
                            }
                            // The level is stored as an int in tenths, and the cast truncates
                            // toward zero. For example, 65.37 becomes 653.7 and is stored as 653,
                            // and -0.55 becomes -5.5 and is stored as -5.
                            float dataWk = value * 10.0f;
                            NOctHistogram[items].Add((int)dataWk);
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
                            // Max kinds read freqLmaxVal. That is a separately looked-up kind for
                            // SXA1RT, or for NX42RT and NX62RT at the 100_10ms cycle on non-band,
                            // non-Sub octaves.
                            float value = item.GetCalcItems(freqLmaxVal, octaveIndex);
                            if (value == float.MinValue)
                            {
                                continue;
                            }
                            NOctStatistics[items].Add(value, 0);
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
                            if (_Information.MachineName == MachineType.SXA1RT) // 9月7日
                            {
                                // For SXA1RT, min kinds are tallied only for the Main octave.
                                // Every other octave is skipped before any value is read.
                                if (octaveIndex != DataAdditionKind.Main)
                                    continue;

                                float value = item.GetCalcItems(freqLminVal, octaveIndex);
                                if (value == float.MinValue)
                                {
                                    continue;
                                }
                                //パワー積算なので、値はそのまま使用
                                NOctStatistics[items].Add(value, 0);
                            }
                            else
                            {
                                // Other machines tally min kinds for every octave, using the
                                // freqLminVal chosen for that octave.
                                float value = item.GetCalcItems(freqLminVal, octaveIndex);
                                if (value == float.MinValue)
                                {
                                    continue;
                                }
                                NOctStatistics[items].Add(value, 0);
                            }
                        }
                        break;

                    case DataKind.Lpeak:
                    case DataKind.LCpeak:
                    case DataKind.LZpeak:
                    case DataKind.LGpeak:
                    case DataKind.LApeak:
                        {
                            // Peak kinds read freqLpVal, which stays on the attribute main kind
                            // even for band and Sub octaves.
                            float value = item.GetCalcItems(freqLpVal, octaveIndex);
                            if (value == float.MinValue)
                            {
                                continue;
                            }
                            NOctStatistics[items].Add(value, 0);
                        }
                        break;

                    case DataKind.LAeq_1s_N1:
                    case DataKind.LAeq_1s_N2:
                    case DataKind.LAeq_1s_N3:
                    case DataKind.LAeq_1s_N4:
                    case DataKind.LAeq_1s_N5:
                        {
                            // LAeq_1s_N kinds also read freqLpVal. The raw value is kept so
                            // CalcEnd can report the largest one.
                            float value = item.GetCalcItems(freqLpVal, octaveIndex);
                            if (value == float.MinValue)
                            {
                                continue;
                            }
                            NOctStatistics[items].Add(value, 0);
                        }
                        break;
                }
            }
		}

		#endregion
	}
}
