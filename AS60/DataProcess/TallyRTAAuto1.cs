/*
 * Accumulates per-period sound level statistics for the displayed report items of a real-time
 * analyser and turns them into one result item. Init creates one accumulator per displayed data
 * kind: power accumulators for equivalent and exposure levels, histograms for the LN percentile
 * levels, and plain statistics for max, min, peak and the LAeq_1s_N kinds. CalcStart clears those
 * accumulators at the start of each tally period. SetStatisticsData feeds each accepted
 * measurement item into them, and CalcEnd reads them back into an AS60ConversionItem. The three
 * share the keyed collections PStatistics, NHistogram and NStatistics, so Init must run first,
 * because the lookups by kind in the later methods rely on the entries it created.
 */
using System;
using Drameza.ELVERIX.AS60.CLCalculation;

namespace Drameza.ELVERIX.AS60.DataProcess
{
	/// <summary>
	/// RTA集計クラスです
	/// </summary>
  public class TallyRTAAuto1 : TallyStatisticsBase 
  {
    /// <summary>
    /// 集計開始前の初期化（インスタンスを生成するなど処理）をおこないます。
    /// </summary>
    public override void Init()
    {

      // Walks every display item once and creates the accumulator that its DataIndex calls for;
      // kinds not listed in the switch get no accumulator.
      for (int i = 0; i < this._ItemReportDisplay.Count; i++)
      {

        DataKind kind = this._ItemReportDisplay[i].DataIndex;

        switch (kind)
        {
          // Equivalent and exposure level kinds share a power accumulator, which SetStatisticsData
          // fills with level/10 values and CalcEnd reads back as Mean or Sum.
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
              PowerStatistics ps = new PowerStatistics();
              this.PStatistics.Add(kind, ps);
            }
            break;
          case DataKind.LN1:
          case DataKind.LN2:
          case DataKind.LN3:
          case DataKind.LN4:
          case DataKind.LN5:
            {
              // The continue moves on to the next display item, so a second display entry for the
              // same LN kind reuses the first histogram instead of adding another.
              if (this.NHistogram.ContainsKey(kind)) continue;
              // SXA1RT gets wider histogram bounds than the other machines; the bounds are fixed
              // here, since CalcStart only clears the histogram.
              if (this._Information.MachineName == MachineType.SXA1RT)
              {
                //SXA1RTのときは-26dB～42dBで見る
                Histogram h1 = new Histogram(-2600, 4200);
                this.NHistogram.Add(kind, h1);
              }
              else
              {
                //それ以外は-1dB～26dBで見る
                Histogram h2 = new Histogram(-100, 2600);
                this.NHistogram.Add(kind, h2);
              }
            }
            break;
          // Max kinds get a plain Statistics whose MaxValue CalcEnd reports; the min, peak and
          // LAeq_1s_N groups below build the same type, and CalcEnd picks MaxValue or MinValue by
          // kind.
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
            {
              Statistics min = new Statistics();
              this.NStatistics.Add(kind, min);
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
              Statistics min = new Statistics();
              this.NStatistics.Add(kind, min);
            }
            break;
          case DataKind.Lpeak:
          case DataKind.LCpeak:
          case DataKind.LZpeak:
          case DataKind.LGpeak:
          case DataKind.LApeak:
            {
              Statistics min = new Statistics();
              this.NStatistics.Add(kind, min);
            }
            break;
          case DataKind.LAeq_1s_N1:
          case DataKind.LAeq_1s_N2:
          case DataKind.LAeq_1s_N3:
          case DataKind.LAeq_1s_N4:
          case DataKind.LAeq_1s_N5:
            {
              Statistics min = new Statistics();
              this.NStatistics.Add(kind, min);
            }
            break;
        }
      }

    }

    /// <summary>
    /// 集計終了時の後処理（集計データを確定するなど）をおこないます。
    /// </summary>
    public override AS60ConversionItem CalcEnd()
    {

      // Each displayed kind is added to this item once, with float.MinValue marking a slot with no
      // usable data.
      AS60ConversionItem item = new AS60ConversionItem();
      // cycle is the integer number of samples per second for sampling cycles up to 1000, e.g. 100
      // gives 10, 200 gives 5, 300 truncates to 3 and 1000 gives 1. cycle2 is the fractional rate
      // above 1000, e.g. 2000 gives 0.5. Whichever is not set keeps its default of 1.
      int cycle = 1;
      double cycle2 = 1;
      if (this._Information.GetSamplingCycle == 100)
        cycle = 10;
      else if (this._Information.GetSamplingCycle == 200)
        cycle = 5;
      else if (this._Information.GetSamplingCycle > 1000)
        cycle2 = 1000.0 / this._Information.GetSamplingCycle;
      else
        cycle = (int)(1000.0 / this._Information.GetSamplingCycle);

      for (int i = 0; i < this._ItemReportDisplay.Count; i++)
      {

        DataKind kind = this._ItemReportDisplay.IndexOfReportDisplayItem(i);

        switch (kind)
        {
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
            // Mean is held in level/10 units, so multiplying by 10 returns dB, rounded to one
            // decimal; with no samples the slot gets float.MinValue.
            item.Add(kind, (this.PStatistics[kind].DataNumber > 0 ? Drameza.ELVERIX.AS60.Common.SingleRoundOff(this.PStatistics[kind].Mean * 10, 1) : float.MinValue));
            break;
          case DataKind.LAE:
          case DataKind.LCE:
          case DataKind.LZE:
          case DataKind.LGE:
          case DataKind.LE:
            // Exposure kinds compute 10·log10(Sum / samples per second), e.g. a Sum of 1000 at a
            // 100 ms cycle (cycle 10) gives 10·log10(100) = 20.0.
            if (this.PStatistics[kind].DataNumber > 0)
            {

              // For SXA1RT the integer cycle is used at every sampling cycle, so above 1000 it
              // stays 1 and Sum is not scaled; the other machines switch to cycle2 there.
              if (this._Information.MachineName == MachineType.SXA1RT)
              {
                double tmptmp = this.PStatistics[kind].Sum;
                tmptmp = Math.Log10(tmptmp / cycle);
                tmptmp *= 10.0;
                item.Add(kind, Common.SingleRoundOff((float)tmptmp, 1));
              }
              else
              {
                // Above 1000 the fractional rate divides Sum, e.g. a 2000 cycle gives cycle2 0.5,
                // so a Sum of 50 becomes 100 and the result 20.0.
                if (this._Information.GetSamplingCycle > 1000)
                {
                  float tmp21 = (float)this.PStatistics[kind].Sum;
                  tmp21 = (float)Math.Log10(tmp21 / cycle2);
                  tmp21 *= 10;
                  item.Add(kind, Common.SingleRoundOff(tmp21, 1));
                }
                else
                {
                  float tmp = (float)this.PStatistics[kind].Sum;
                  tmp = (float)Math.Log10((tmp / cycle));
                  tmp *= 10;
                  item.Add(kind, Common.SingleRoundOff(tmp, 1));
                }
              }
            }
            else
            {
              item.Add(kind, float.MinValue);
            }

            break;
          case DataKind.LN1:
          case DataKind.LN2:
          case DataKind.LN3:
          case DataKind.LN4:
          case DataKind.LN5:
            // Percentile levels need more than 99 samples, that is at least 100; fewer give
            // float.MinValue.
            if (this.NHistogram[kind].DataNumber > 99)
            {
              int ln = Drameza.ELVERIX.AS60.Common.DataKindToLNIndex(kind);
              // The configured LN value is turned into its complement, so a configured 10 asks for
              // the 90 percent point. IsValidPercent must accept it before Summary is called with
              // the same complement.
              double nf = (100.0f - AS60Config.Instance().CommonConfig.LN[ln]);
              if (this.NHistogram[kind].IsValidPercent(nf))
              {
                int tmp2 = this.NHistogram[kind].Summary(100.0f - AS60Config.Instance().CommonConfig.LN[ln]);
                // Summary returns the level in the tenth-dB integer units that SetStatisticsData
                // stored, so dividing by 10 gives dB, e.g. 534 becomes 53.4.
                float tmp3 = tmp2;
                tmp3 /= 10.0f;
                item.Add(kind, Drameza.ELVERIX.AS60.Common.SingleRoundOff(tmp3, 1));
              }
              else
                item.Add(kind, float.MinValue);
            }
            else
              item.Add(kind, float.MinValue);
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
            // Max, peak and LAeq_1s_N kinds report the largest value seen; they were stored
            // unscaled, so no factor is applied here.
            item.Add(kind, (this.NStatistics[kind].DataNumber > 0 ? Drameza.ELVERIX.AS60.Common.SingleRoundOff(this.NStatistics[kind].MaxValue, 1) : float.MinValue));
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
            // Min kinds report the smallest value seen, or float.MinValue if none arrived.
            item.Add(kind, (this.NStatistics[kind].DataNumber > 0 ? Drameza.ELVERIX.AS60.Common.SingleRoundOff(this.NStatistics[kind].MinValue, 1) : float.MinValue));
            break;
        }
      }

      // Measurement time is copied only in Daily and Period modes; in other modes the returned
      // item keeps the MeasTime it was constructed with.
      if (this.TallyMode == TallyMode.Daily || this.TallyMode == TallyMode.Period)
      {
        item.MeasTime = this.MeasurementTime;
      }

      return item;
    }

    /// <summary>
    /// 開始時の集計初期化をおこないます。
    /// </summary>
    public override void CalcStart()
    {
      // Runs the base class's start handling before the per-kind accumulators are cleared.
      base.CalcStart();

      for (int i = 0; i < this._ItemReportDisplay.Count; i++)
      {

        DataKind kind = this._ItemReportDisplay.IndexOfReportDisplayItem(i);

        // The grouping follows Init: energy kinds clear their PStatistics entry, LN kinds their
        // histogram, and max, min, peak and LAeq_1s_N kinds their NStatistics entry.
        switch (kind)
        {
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
            this.PStatistics[kind].Clear();
            break;
          case DataKind.LN1:
          case DataKind.LN2:
          case DataKind.LN3:
          case DataKind.LN4:
          case DataKind.LN5:
            this.NHistogram[kind].Clear();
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
            this.NStatistics[kind].Clear();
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
            this.NStatistics[kind].Clear();
            break;
          case DataKind.Lpeak:
          case DataKind.LCpeak:
          case DataKind.LZpeak:
          case DataKind.LGpeak:
          case DataKind.LApeak:
            this.NStatistics[kind].Clear();
            break;
          case DataKind.LAeq_1s_N1:
          case DataKind.LAeq_1s_N2:
          case DataKind.LAeq_1s_N3:
          case DataKind.LAeq_1s_N4:
          case DataKind.LAeq_1s_N5:
            this.NStatistics[kind].Clear();
            break;
        }
      }
    }

    /// <summary>
    /// 現在の集計曲線を集計修正を行ったデータで更新します。
    /// </summary>
    /// <param name="item">演算用アイテムデータ</param>
    public override void SetStatisticsData(AS60ConversionItem item)
    {

      //無効データ（計測値無し）は集計処理を行わない
      if ((item.Supplement & DataSup.NoData) == DataSup.NoData)
        return;

      //集計時間0ms以下のデータは集計処理を行わない
      if (item.MeasTime.TotalMilliseconds <= 0)
        return;

      //日時の変更・無効データ指定をするＲＴＡ無効テーブルにデータが存在する場合は集計処理を行わない
      if (_Information.InvalidList.IsExist(item.EventDateTime))
        return;

      //集計時間を更新する
      base.SetStatisticsData(item);

      DataKind kind;
      // Builds a kind name from "L" plus the frequency and time weighting attributes (attributes
      // "A" and "F" would give "LAF"); every source kind below starts as this kind.
      DataKind xLeqtf = Drameza.ELVERIX.AS60.Common.StringToDataKind("L" + this._Information.AttributeFreq + this._Information.AttributeTime);
      DataKind xLeq = xLeqtf;
      DataKind xLmax = xLeqtf;
      DataKind xLmin = xLeqtf;
      DataKind xLpeak = xLeqtf;
      DataKind ofsLy = xLeqtf;
      DataAdditionKind octaveIndex;
      // Picks the data kind of a valid display item whose octave index is Ly. If several match,
      // the last one wins, and if none match, ofsLy stays the weighted kind.
      for (int i = 0; i < this._ItemReportDisplay.Count; i++)
      {
        if (_ItemReportDisplay[i].DataValid && _ItemReportDisplay[i].OctaveIndex == DataAdditionKind.Ly)
          ofsLy = _ItemReportDisplay[i].DataIndex;
      }

      // For 100 ms / 10 ms sampling on NX42RT, NX62RT or SXA1RT, the Leq, Lmax and Lmin sources
      // are looked up by machine and weighting. In every other case all three keep the weighted
      // kind built above.
      if ((this._Information.IsSamplingCycle100_10ms()) && (_Information.MachineName == MachineType.NX42RT || _Information.MachineName == MachineType.NX62RT))
      {
        xLeq = Drameza.ELVERIX.AS60.Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Leq);
        xLmax = Drameza.ELVERIX.AS60.Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmax);
        xLmin = Drameza.ELVERIX.AS60.Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmin);
      }
      else if ((this._Information.IsSamplingCycle100_10ms()) && (_Information.MachineName == MachineType.SXA1RT))
      {
        xLeq = Drameza.ELVERIX.AS60.Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Leq);
        xLmax = Drameza.ELVERIX.AS60.Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmax);
        xLmin = Drameza.ELVERIX.AS60.Common.GetDataKindIndex(_Information.MachineName, _Information.AttributeFreq, _Information.AttributeTime, DataDisplayKind.Lmin);
      }

      for (int i = 0; i < this._ItemReportDisplay.Count; i++)
      {
        // Fetches both the kind and its octave index; GetCalcItems uses the octave index to pick
        // the band to read.
        this._ItemReportDisplay.IndexOfReportDisplayItem(i, out kind, out octaveIndex);

        switch (kind)
        {
          // Time-weighted level kinds are matched here so they leave the switch without being
          // tallied.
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
            //本来は、ここには入ってこないはず。
            break;
          case DataKind.LAeq:
          case DataKind.LZeq:
          case DataKind.LGeq:
          case DataKind.LAE:
          case DataKind.LCE:
          case DataKind.LZE:
          case DataKind.LGE:
          case DataKind.Leq:
          case DataKind.LE:
            {
              // GetCalcItems gives float.MinValue for a missing value. The continue then skips
              // only this display item and goes on with the next one; it does not leave the
              // method.
              float tmp13 = item.GetCalcItems(xLeq, octaveIndex);
              if (tmp13 == float.MinValue)
                continue;

              // Stored as level/10 so CalcEnd can multiply Mean by 10, e.g. 62.3 dB goes in as
              // 6.23.
              PStatistics[kind].Add(tmp13 / 10.0, 0);
            }
            break;
          case DataKind.LCeq:
            {
              // LCeq reads the Ly kind only when that kind is LCeq itself; otherwise it falls back
              // to the Leq source like the other energy kinds.
              float tmp14 = item.GetCalcItems(ofsLy == DataKind.LCeq ? ofsLy : xLeq, octaveIndex);
              if (tmp14 == float.MinValue)
                continue;

              PStatistics[kind].Add(tmp14 / 10.0, 0);
            }

            break;
          case DataKind.LAIeq:
          case DataKind.LAtm5:
            {
              // LAIeq and LAtm5 always read the Ly kind, which is still the weighted kind when no
              // valid Ly display item exists.
              float tmp15 = item.GetCalcItems(ofsLy, octaveIndex);
              if (tmp15 == float.MinValue)
                continue;
              PStatistics[kind].Add(tmp15 / 10.0, 0);
            }
            break;
          case DataKind.LN1:
          case DataKind.LN2:
          case DataKind.LN3:
          case DataKind.LN4:
          case DataKind.LN5:
            {
              float lvl = item.GetCalcItems(xLeqtf, octaveIndex);
              if (lvl == float.MinValue)
                continue;

              // The level is scaled to tenths and truncated toward zero for the integer histogram,
              // e.g. 53.47 becomes 534 and -1.25 becomes -12.
              float lvl2 = lvl * 10;
              this.NHistogram[kind].Add((int)lvl2);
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
            {
              // Max kinds read the Lmax source and min kinds below read the Lmin source, both
              // unscaled, so NStatistics holds plain dB values.
              float lvl3 = item.GetCalcItems(xLmax, octaveIndex);
              if (lvl3 == float.MinValue)
                continue;

              this.NStatistics[kind].Add(lvl3, 0);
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
              float lvl1 = item.GetCalcItems(xLmin, octaveIndex);
              if (lvl1 == float.MinValue)
                continue;

              this.NStatistics[kind].Add(lvl1, 0);
            }
            break;
          case DataKind.Lpeak:
          case DataKind.LCpeak:
          case DataKind.LZpeak:
          case DataKind.LGpeak:
          case DataKind.LApeak:
            {
              // Peak values come from the Ly kind rather than from a separate peak source.
              float peak = item.GetCalcItems(ofsLy, octaveIndex);
              if (peak == float.MinValue)
                continue;

              this.NStatistics[kind].Add(peak, 0);
            }
            break;
          case DataKind.LAeq_1s_N1:
          case DataKind.LAeq_1s_N2:
          case DataKind.LAeq_1s_N3:
          case DataKind.LAeq_1s_N4:
          case DataKind.LAeq_1s_N5:
            {
              // This case uses an if instead of continue, so a missing value adds nothing and
              // falls through to break, with the same effect.
              float tmpx = item.GetCalcItems(ofsLy, octaveIndex);
              if (tmpx != float.MinValue)
              {
                this.NStatistics[kind].Add(tmpx, 0);
              }
            }
            break;
        }

      }

    }
  }

}
