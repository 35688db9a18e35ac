/*
 * Accumulates sound-level statistics per channel and per band over a stream of converted records,
 * then turns them into one summary record. Init builds one accumulator per data-kind-and-channel
 * pair from the report display list. CalcStart clears those accumulators, SetStatisticsData feeds
 * each accepted record into them, and CalcEnd reads them back as levels rounded to one decimal.
 * Init must run first, because the later methods look keys up with the dictionary indexer, which
 * throws on a missing key. All four public methods walk the same channels in the same order: the
 * flagged sound channels, then POA when the data item marks it valid, then the band lists chosen
 * by analysis mode, machine type and the lower-frequency setting.
 */
namespace Drameza.ELVERIX.AS60.DataProcess {
  using System;
  using System.Linq;
  using System.Data;
  using System.Windows.Forms;
  using System.Collections.Generic;
  using Drameza.ELVERIX.AS60.CLCalculation;

  /// <summary>
  /// SLM・LCHArchiveクラスのを扱うクラスです。
  /// </summary>
  /// <remarks>
  /// Auto2用
  /// </remarks>
  public class TallyNX43RTAuto2 : TallyStatisticsBase {
    /// <summary>
    /// オクターブ、1/3オクターブ、総合値のデータを保存
    /// </summary>
    private Dictionary<DataKindKey, PowerStatistics> POctStatistics = new Dictionary<DataKindKey, PowerStatistics>(CommonConst.DataKindComp);

    /// <summary>
    /// 1秒値、ピークのデータを保存
    /// </summary>
    private Dictionary<DataKindKey, Statistics> NOctStatistics = new Dictionary<DataKindKey, Statistics>(CommonConst.DataKindComp);

    #region 初期化
    /// <summary>
    /// チャンネル単位の初期化
    /// </summary>
    /// <param name="oIndex">演算対象のチャンネル</param>
    private void InitChannel(DataAdditionKind oIndex) {
      // Walks the whole display list and keeps only entries whose OctaveIndex equals this channel,
      // so each channel gets an accumulator for each kind the report shows for it.
      for (int index = 0; index < this._ItemReportDisplay.Count; index++) {
        ReportDisplayItem item = this._ItemReportDisplay[index];

        if (item.OctaveIndex != oIndex) continue;

        // The key combines data kind and channel, so the same kind on Main and on a band channel
        // gets separate accumulators. This method reads DataIndex directly, while the other three
        // per-channel methods get the kind through IndexOfReportDisplayItem; their lookups can
        // only find keys made here.
        DataKind dLIndex = this._ItemReportDisplay[index].DataIndex;
        DataKindKey key = DataKindKey.MakeKey(dLIndex, oIndex);

        // NoData entries get no accumulator. The power kinds listed next are the same set that
        // CalcStartChannel and SetStatisticsDataChannel send to POctStatistics.
        switch (dLIndex) {
          // パワー演算
          case DataKind.NoData:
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
            PowerStatistics p = new PowerStatistics();
            // Dictionary.Add throws when the key already exists. So a power kind may appear only
            // once per channel in the display list, and Init may run only once per instance.
            this.POctStatistics.Add(key, p);
            break;
          default:
            // Non-power kinds are guarded by ContainsKey, so a repeated kind on one channel reuses
            // the first accumulator instead of throwing.
            if (!this.NOctStatistics.ContainsKey(key)) {
              Statistics r = new Statistics();
              this.NOctStatistics.Add(key, r);
            }
            break;
        }
      }
    }

    /// <summary>
    /// 初期化処理を行います。
    /// </summary>
    public override void Init() {
      DataAdditionKind[] index;
      // Computed once here and used only to choose between the HPF and plain NX63RT band lists
      // below.
      bool disableLowerFrequency  = Common.IsDisableLowerFrequency(this._Information.Band_Frequency);

      // Each SoundChannel flag is tested on its own, so any mix of Main and Sub1 to Sub3 can be
      // active. Channels that are not flagged get no accumulators.
      if ((this._SoundChannel & SoundChannel.Main) == SoundChannel.Main) {
        this.InitChannel(DataAdditionKind.Main);
      }
      if ((this._SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1) {
        this.InitChannel(DataAdditionKind.Sub1);
      }
      if ((this._SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2) {
        this.InitChannel(DataAdditionKind.Sub2);
      }
      if ((this._SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3) {
        this.InitChannel(DataAdditionKind.Sub3);
      }
      // ◆◆世代差分機能を組み込み◆◆
      if (this._Information.DataItem.IsValid(DataAdditionKind.POA)) {
        this.InitChannel(DataAdditionKind.POA);
      }

      // ◆◆チャンネル2追加機能追加◆◆
      if ("Octave" == this._Information.AnalysisMode) {
        // オクターブ・チャンネル1
        if (this._Information.MachineName == MachineType.NX63RT) {
          // Only NX63RT has an HPF variant. For example, NX63RT with the lower frequency disabled
          // uses HPFOctave1_63ListRT1, and any other machine uses Octave1_ListRT1 whatever that
          // setting is. The mode chain has no final else, so an AnalysisMode other than the three
          // exact strings initializes no band channel at all.
          index = disableLowerFrequency ? 
                  CommonConst.HPFOctave1_63ListRT1 :
                  CommonConst.Octave1_63ListRT1;
        } else {
          index = CommonConst.Octave1_ListRT1;
        }
        // POA is filtered out of the band lists because it was handled above. Initializing it a
        // second time would call Dictionary.Add again on its power keys and throw.
        foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
          this.InitChannel(di);
        }
        // オクターブ・チャンネル2
        if ("On" == this._Information.Additional_Band) {
          if (this._Information.MachineName == MachineType.NX63RT) {
            index = disableLowerFrequency ? 
                    CommonConst.HPFOctave1_63ListRT2 :
                    CommonConst.Octave1_63ListRT2;
          } else {
            index = CommonConst.Octave1_ListRT2;
          }
          foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
            this.InitChannel(di);
          }
        }
      } else if ("1/3 Octave" == this._Information.AnalysisMode) {
        // 1/3オクターブ・チャンネル1
        if (this._Information.MachineName == MachineType.NX63RT) {
          // This is the same machine and HPF choice as the octave branch, but it uses the
          // 1/3-octave lists.
          index = disableLowerFrequency ? 
                  CommonConst.HPFOctave3_63ListRT1 :
                  CommonConst.Octave3_63ListRT1;
        } else {
          index = CommonConst.Octave3_ListRT1;
        }
        foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
          this.InitChannel(di);
        }
        // オクターブ・チャンネル2
        if ("On" == this._Information.Additional_Band) {
          if (this._Information.MachineName == MachineType.NX63RT) {
            index = disableLowerFrequency ? 
                    CommonConst.HPFOctave3_63ListRT2 :
                    CommonConst.Octave3_63ListRT2;
          } else {
            index = CommonConst.Octave3_ListRT2;
          }
          foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
            this.InitChannel(di);
          }
        }
      } else if ("Octave + 1/3 Octave" == this._Information.AnalysisMode) {
        // オクターブ・チャンネル1
        if (this._Information.MachineName == MachineType.NX63RT) {
          index = disableLowerFrequency ? 
                  CommonConst.HPFOctave1_63ListRT1 :
                  CommonConst.Octave1_63ListRT1;
        } else {
          index = CommonConst.Octave1_ListRT1;
        }
        foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
          this.InitChannel(di);
        }
        // 1/3オクターブ・チャンネル2
        if (this._Information.MachineName == MachineType.NX63RT) {
          index = disableLowerFrequency ? 
                  CommonConst.HPFOctave3_63ListRT2 :
                  CommonConst.Octave3_63ListRT2;
        } else {
          index = CommonConst.Octave3_ListRT2;
        }
        foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
          this.InitChannel(di);
        }
      }
    }
    #endregion

    #region 演算終了
    /// <summary>
    /// チャンネル単位の演算終了処理を行います（SLM/LCHArchiveデータ用）。
    /// </summary>
    /// <param name="item">変換データ</param>
    /// <param name="oIndex">演算対象のチャンネル</param>
    private AS60ConversionItem CalcEndChannel(AS60ConversionItem item, DataAdditionKind oIndex) {
      // Uses the same channel filter as InitChannel and adds one value per displayed kind to item.
      // Each value is rounded to one decimal, and float.MinValue stands for a kind whose
      // accumulator counted no samples.
      for (int index = 0; index < this._ItemReportDisplay.Count; index++) {
        ReportDisplayItem item2 = this._ItemReportDisplay[index];

        if (item2.OctaveIndex != oIndex) continue;

        // The accumulators below are read with the indexer, so the key for every kind reaching a
        // lookup must have been created by Init; otherwise KeyNotFoundException is thrown.
        DataKind dLIndex = this._ItemReportDisplay.IndexOfReportDisplayItem(index);
        DataKindKey key = DataKindKey.MakeKey(dLIndex, oIndex);
        
        switch (dLIndex) {
          // パワー演算
          case DataKind.NoData:
          // LAF and LAS, like NoData, add nothing to item.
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
          case DataKind.LCtm5:
          case DataKind.LZtm5:
          case DataKind.LGtm5:
            // Equivalent-type levels were stored as level/10, so Mean is multiplied by 10 to
            // return to the level scale. For example, a Mean of 6.53 gives 65.3.
            item.Add(
              dLIndex,
              oIndex,
              this.POctStatistics[key].DataNumber > 0 ?
              Common.SingleRoundOff(this.POctStatistics[key].Mean * 10.0d, 1) : float.MinValue);
            continue;
          case DataKind.LAE:
          case DataKind.LCE:
          case DataKind.LZE:
          case DataKind.LGE:
          case DataKind.LE:
            // Exposure kinds use Sum instead of Mean and are output as 10 times log10 of Sum. For
            // example, a Sum of 1e7 gives log10 of 7, times 10, which is 70.0.
            if (this.POctStatistics[key].DataNumber > 0) {
              float f = (float)this.POctStatistics[key].Sum;
              // Math.Log10 returns negative infinity for 0 and NaN for a negative value, so the
              // DataNumber check above does not by itself guarantee a finite result.
              f = (float)Math.Log10(f);
              f *= 10f;
              item.Add(dLIndex, oIndex, Common.SingleRoundOff(f, 1));
            } else {
              item.Add(dLIndex, oIndex, float.MinValue);
            }
            continue;
          // 1秒値、ピーク値
          case DataKind.LN1:
          case DataKind.LN2:
          case DataKind.LN3:
          case DataKind.LN4:
          case DataKind.LN5:
            // N-values are averaged on the level scale as stored, without the divide-by-10 step
            // used for power kinds.
            item.Add(
              dLIndex,
              oIndex,
              this.NOctStatistics[key].DataNumber > 0 ?
              Common.SingleRoundOff(this.NOctStatistics[key].Mean, 1) : float.MinValue
              );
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
          case DataKind.LC1msmax:
          case DataKind.LZ1msmax:
          case DataKind.LA35msmax:
          case DataKind.LC35msmax:
          case DataKind.LZ35msmax:
          case DataKind.LG35msmax:
          case DataKind.LG1msmax:
            // These max, peak and 1-second N kinds all report the largest sample added since the
            // last CalcStart.
            item.Add(
              dLIndex,
              oIndex,
              this.NOctStatistics[key].DataNumber > 0 ?
              Common.SingleRoundOff(this.NOctStatistics[key].MaxValue, 1) : float.MinValue
              );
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
          case DataKind.LC1msmin:
          case DataKind.LZ1msmin:
          case DataKind.LA35msmin:
          case DataKind.LC35msmin:
          case DataKind.LZ35msmin:
          case DataKind.LG35msmin:
          case DataKind.LG1msmin:
            // Min kinds report the smallest sample added since the last CalcStart.
            item.Add(
              dLIndex,
              oIndex,
              this.NOctStatistics[key].DataNumber > 0 ?
              Common.SingleRoundOff(this.NOctStatistics[key].MinValue, 1) : float.MinValue
              );
            continue;
          default:
            // Kinds not listed in this switch add nothing to item.
            continue;
        }
      }

      // Returns the same item it was given, after the additions above.
      return item;
    }

    /// <summary>
    /// 演算終了処理を行います（SLM/LCHArchiveデータ用）。
    /// </summary>
    public override AS60ConversionItem CalcEnd() {
      DataAdditionKind[] index;
      // One item collects the results of every channel, in the same channel order that Init and
      // SetStatisticsData use.
      AS60ConversionItem item = new AS60ConversionItem();
      // Must give the same answer as in Init, so that the band list chosen here matches the
      // accumulators that were created.
      bool disableLowerFrequency = Common.IsDisableLowerFrequency(this._Information.Band_Frequency);

      if ((this._SoundChannel & SoundChannel.Main) == SoundChannel.Main) {
        this.CalcEndChannel(item, DataAdditionKind.Main);
      }
      if ((this._SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1) {
        this.CalcEndChannel(item, DataAdditionKind.Sub1);
      }
      if ((this._SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2) {
        this.CalcEndChannel(item, DataAdditionKind.Sub2);
      }
      if ((this._SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3) {
        this.CalcEndChannel(item, DataAdditionKind.Sub3);
      }
      // ◆◆世代差分機能を組み込み◆◆
      if (this._Information.DataItem.IsValid(DataAdditionKind.POA)) {
        // POA is read out only when the data item marks it valid. This is the same test Init used
        // when it created POA's accumulators.
        this.CalcEndChannel(item, DataAdditionKind.POA);
      }

      // ◆◆チャンネル2追加機能追加◆◆
      if ("Octave" == this._Information.AnalysisMode) {
        // オクターブ・チャンネル1
        if (this._Information.MachineName == MachineType.NX63RT) {
          index = disableLowerFrequency ? 
                  CommonConst.HPFOctave1_63ListRT1 :
                  CommonConst.Octave1_63ListRT1;
        } else {
          index = CommonConst.Octave1_ListRT1;
        }
        // Same band selection and POA exclusion as Init, so each lookup in CalcEndChannel finds an
        // accumulator that Init created.
        foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
          this.CalcEndChannel(item, di);
        }
        // オクターブ・チャンネル2
        if ("On" == this._Information.Additional_Band) {
          if (this._Information.MachineName == MachineType.NX63RT) {
            index = disableLowerFrequency ? 
                    CommonConst.HPFOctave1_63ListRT2 :
                    CommonConst.Octave1_63ListRT2;
          } else {
            index = CommonConst.Octave1_ListRT2;
          }
          foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
            // Skipped unless Additional_Band is "On", matching Init. Otherwise these band keys
            // would not exist.
            this.CalcEndChannel(item, di);
          }
        }
      } else if ("1/3 Octave" == this._Information.AnalysisMode) {
        // 1/3オクターブ・チャンネル1
        if (this._Information.MachineName == MachineType.NX63RT) {
          index = disableLowerFrequency ? 
                  CommonConst.HPFOctave3_63ListRT1 :
                  CommonConst.Octave3_63ListRT1;
        } else {
          index = CommonConst.Octave3_ListRT1;
        }
        foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
          // The 1/3-octave branch mirrors Init's choice of lists exactly.
          this.CalcEndChannel(item, di);
        }
        // オクターブ・チャンネル2
        if ("On" == this._Information.Additional_Band) {
          if (this._Information.MachineName == MachineType.NX63RT) {
            index = disableLowerFrequency ? 
                    CommonConst.HPFOctave3_63ListRT2 :
                    CommonConst.Octave3_63ListRT2;
          } else {
            index = CommonConst.Octave3_ListRT2;
          }
          foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
            this.CalcEndChannel(item, di);
          }
        }
      } else if ("Octave + 1/3 Octave" == this._Information.AnalysisMode) {
        // オクターブ・チャンネル1
        if (this._Information.MachineName == MachineType.NX63RT) {
          index = disableLowerFrequency ? 
                  CommonConst.HPFOctave1_63ListRT1 :
                  CommonConst.Octave1_63ListRT1;
        } else {
          index = CommonConst.Octave1_ListRT1;
        }
        foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
          // In the combined mode, channel 1 is again read from the octave lists.
          this.CalcEndChannel(item, di);
        }
        // 1/3オクターブ・チャンネル2
        if (this._Information.MachineName == MachineType.NX63RT) {
          index = disableLowerFrequency ? 
                  CommonConst.HPFOctave3_63ListRT2 :
                  CommonConst.Octave3_63ListRT2;
        } else {
          index = CommonConst.Octave3_ListRT2;
        }
        foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
          // In the combined mode, channel 2 is read from the 1/3-octave lists without the
          // Additional_Band check, exactly as Init created them.
          this.CalcEndChannel(item, di);
        }
      }

      // MeasTime is set only for Daily and Period tallies. In other modes the item keeps the
      // MeasTime it was created with.
      if (this.TallyMode == TallyMode.Daily || this.TallyMode == TallyMode.Period) {
        item.MeasTime = this.MeasurementTime;
      }

      // The item now holds every displayed kind for every active channel, with float.MinValue
      // wherever no samples were counted.
      return item;
    }
    #endregion

    #region 演算開始
    /// <summary>
    /// チャンネル単位の演算開始処理を行います。
    /// </summary>
    /// <param name="oIndex">演算対象のチャンネル</param>
    private void CalcStartChannel(DataAdditionKind oIndex) {
      // base.CalcStart runs once for each active channel, not once per public CalcStart call. For
      // example, with Main, POA and ten band channels it runs twelve times per reset.
      base.CalcStart();
      for (int index = 0; index < this._ItemReportDisplay.Count; index++) {
        ReportDisplayItem item = this._ItemReportDisplay[index];

        if (item.OctaveIndex != oIndex) continue;

        // Clears by the same kind-and-channel key that is used for writing and reading, so samples
        // from one tally period do not carry into the next.
        DataKind dLIndex = this._ItemReportDisplay.IndexOfReportDisplayItem(index);
        DataKindKey key = DataKindKey.MakeKey(dLIndex, oIndex);

        switch (dLIndex) {
          // パワー演算
          case DataKind.NoData:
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
            // The accumulator is reset in place and the dictionary keeps its keys. This is why
            // Init is not repeated between periods.
            this.POctStatistics[key].Clear();
            break;
          default:
            // Unlike InitChannel's guarded add, this indexer needs the key to exist already.
            this.NOctStatistics[key].Clear();
            break;
        }
      }
    }

    /// <summary>
    /// 演算開始処理を行います。
    /// </summary>
    public override void CalcStart() {
      DataAdditionKind[] index;
      // Computed again here and must give the same answer as in Init for the same settings.
      bool disableLowerFrequency  = Common.IsDisableLowerFrequency(this._Information.Band_Frequency);

      if ((this._SoundChannel & SoundChannel.Main) == SoundChannel.Main) {
        this.CalcStartChannel(DataAdditionKind.Main);
      }
      if ((this._SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1) {
        this.CalcStartChannel(DataAdditionKind.Sub1);
      }
      if ((this._SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2) {
        this.CalcStartChannel(DataAdditionKind.Sub2);
      }
      if ((this._SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3) {
        this.CalcStartChannel(DataAdditionKind.Sub3);
      }
      // ◆◆世代差分機能を組み込み◆◆
      if (this._Information.DataItem.IsValid(DataAdditionKind.POA)) {
        // The channel selection here must match Init. A channel selected here but not there would
        // hit a missing key in CalcStartChannel.
        this.CalcStartChannel(DataAdditionKind.POA);
      }

      // ◆◆チャンネル2追加機能追加◆◆
      if ("Octave" == this._Information.AnalysisMode) {
        // オクターブ・チャンネル1
        if (this._Information.MachineName == MachineType.NX63RT) {
          index = disableLowerFrequency ? 
                  CommonConst.HPFOctave1_63ListRT1 :
                  CommonConst.Octave1_63ListRT1;
        } else {
          index = CommonConst.Octave1_ListRT1;
        }
        // The same POA exclusion as Init, so POA is cleared only once per reset.
        foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
          this.CalcStartChannel(di);
        }
        // オクターブ・チャンネル2
        if ("On" == this._Information.Additional_Band) {
          if (this._Information.MachineName == MachineType.NX63RT) {
            index = disableLowerFrequency ? 
                    CommonConst.HPFOctave1_63ListRT2 :
                    CommonConst.Octave1_63ListRT2;
          } else {
            index = CommonConst.Octave1_ListRT2;
          }
          foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
            // Band channels for the second octave set are cleared only when Additional_Band is
            // "On".
            this.CalcStartChannel(di);
          }
        }
      } else if ("1/3 Octave" == this._Information.AnalysisMode) {
        // 1/3オクターブ・チャンネル1
        if (this._Information.MachineName == MachineType.NX63RT) {
          index = disableLowerFrequency ? 
                  CommonConst.HPFOctave3_63ListRT1 :
                  CommonConst.Octave3_63ListRT1;
        } else {
          index = CommonConst.Octave3_ListRT1;
        }
        foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
          this.CalcStartChannel(di);
        }
        // オクターブ・チャンネル2
        if ("On" == this._Information.Additional_Band) {
          if (this._Information.MachineName == MachineType.NX63RT) {
            index = disableLowerFrequency ? 
                    CommonConst.HPFOctave3_63ListRT2 :
                    CommonConst.Octave3_63ListRT2;
          } else {
            index = CommonConst.Octave3_ListRT2;
          }
          foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
            // Uses the 1/3-octave channel 2 lists, again only when Additional_Band is "On".
            this.CalcStartChannel(di);
          }
        }
      } else if ("Octave + 1/3 Octave" == this._Information.AnalysisMode) {
        // オクターブ・チャンネル1
        if (this._Information.MachineName == MachineType.NX63RT) {
          index = disableLowerFrequency ? 
                  CommonConst.HPFOctave1_63ListRT1 :
                  CommonConst.Octave1_63ListRT1;
        } else {
          index = CommonConst.Octave1_ListRT1;
        }
        foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
          this.CalcStartChannel(di);
        }
        // 1/3オクターブ・チャンネル2
        if (this._Information.MachineName == MachineType.NX63RT) {
          index = disableLowerFrequency ? 
                  CommonConst.HPFOctave3_63ListRT2 :
                  CommonConst.Octave3_63ListRT2;
        } else {
          index = CommonConst.Octave3_ListRT2;
        }
        foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
          // In the combined mode, the 1/3-octave channel 2 is cleared unconditionally, matching
          // Init.
          this.CalcStartChannel(di);
        }
      }
    }
    #endregion

    #region 演算途中
    /// <summary>
    /// 変換データから演算データを格納します。
    /// </summary>
    /// <param name="item">変換データ</param>
    /// <param name="oIndex">演算対象のチャンネル</param>
    private void SetStatisticsDataChannel(AS60ConversionItem item, DataAdditionKind oIndex) {
      // Takes each displayed kind for this channel out of item with GetCalcItems and adds it to
      // the matching accumulator. Each record adds at most one sample per kind per channel.
      for (int index = 0; index < this._ItemReportDisplay.Count; index++) {
        ReportDisplayItem item2 = this._ItemReportDisplay[index];

        if (item2.OctaveIndex != oIndex) continue;

        DataKind dLIndex = this._ItemReportDisplay.IndexOfReportDisplayItem(index);
        DataKindKey key = DataKindKey.MakeKey(dLIndex, oIndex);

        switch (dLIndex) {
          // パワー演算
          case DataKind.NoData:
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
            // LAIeqのPOA,Sub1,Sub2の計算方法が通常のSoudChannelと異なる
            // Sub1,Sub2 はV1.5.1.0、POAはV1.7.0.0にて追加
            if (DataAdditionKind.POA == oIndex || 
                Common.IsRT1(oIndex) || 
                Common.IsRT2(oIndex)) {
              // For POA and for channels where IsRT1 or IsRT2 is true, LAIeq and the tm5 kinds are
              // not accumulated at all. Their accumulators therefore get no samples here.
              if (DataKind.LAIeq  == dLIndex ||
                  DataKind.LAtm5  == dLIndex ||
                  DataKind.LCtm5  == dLIndex ||
                  DataKind.LZtm5  == dLIndex ||
                  DataKind.LGtm5  == dLIndex) {
                continue;
              }
            }
            // GetCalcItems returns float.MinValue when the record has no value for a kind. Such
            // values are not counted, so DataNumber grows only with real samples.
            float pd = item.GetCalcItems(dLIndex, oIndex);
            if (pd != float.MinValue) {
              // Power samples are stored as level/10; for example, 65.3 becomes 6.53.
              // CalcEndChannel undoes this by multiplying Mean by 10 or by taking 10 times log10
              // of Sum.
              this.POctStatistics[key].Add(pd / 10.0d, 0);
            }
            continue;
          default: // 1秒値、ピーク値
            // This uses the same channel test as the power branch above.
            if (DataAdditionKind.POA == oIndex || 
                Common.IsRT1(oIndex) || 
                Common.IsRT2(oIndex)) {
              // Peak kinds are likewise skipped for POA and the RT1 and RT2 channels, while max,
              // min and N kinds are still counted for them.
              if (DataKind.Lpeak   == dLIndex ||
                  DataKind.LApeak  == dLIndex ||
                  DataKind.LCpeak  == dLIndex ||
                  DataKind.LZpeak  == dLIndex ||
                  DataKind.LGpeak  == dLIndex) {
                continue;
              }
            }
            float d = item.GetCalcItems(dLIndex, oIndex);
            if (d != float.MinValue) {
              // Non-power samples are stored without change, so their max, min and mean come out
              // on the input level scale.
              this.NOctStatistics[key].Add(d, 0);
            }
            continue;
        }
      }
    }

    /// <summary>
    /// 変換データから演算データを格納します。
    /// </summary>
    /// <param name="item">変換データ</param>
    public override void SetStatisticsData(AS60ConversionItem item) {
      DataAdditionKind[] index;
      // Computed once per record. It must give the same answer as in Init so that the band lists
      // line up with the existing accumulators.
      bool disableLowerFrequency  = Common.IsDisableLowerFrequency(this._Information.Band_Frequency);

      // 無効データは演算に加味しない
      if ((item.Supplement & DataSup.NoData) == DataSup.NoData) return;
      // 分解能が0のデータは演算に加味しない
      if (item.MeasTime.TotalMilliseconds <= 0) return;
      // 無効データは演算に加味しない
      if (this._Information.InvalidList.IsExist(item.EventDateTime)) {
        // The record's Supplement is overwritten with Invalid, replacing any flags it had. It then
        // reaches neither base.SetStatisticsData nor any channel.
        item.Supplement = DataSup.Invalid;
        return;
      }

      // The base class sees only records that passed all three filters above, and sees each one
      // once no matter how many channels are active.
      base.SetStatisticsData(item);

      // チャンネル単位の演算
      if ((this._SoundChannel & SoundChannel.Main) == SoundChannel.Main) {
        // Channels are fed in the same selection and order as Init, so every key used here already
        // exists.
        this.SetStatisticsDataChannel(item, DataAdditionKind.Main);
      }
      if ((this._SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1) {
        this.SetStatisticsDataChannel(item, DataAdditionKind.Sub1);
      }
      if ((this._SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2) {
        this.SetStatisticsDataChannel(item, DataAdditionKind.Sub2);
      }
      if ((this._SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3) {
        this.SetStatisticsDataChannel(item, DataAdditionKind.Sub3);
      }
      // ◆◆世代差分機能を組み込み◆◆
      if (this._Information.DataItem.IsValid(DataAdditionKind.POA)) {
        // POA samples are fed only when POA is valid, matching the accumulators that Init created.
        this.SetStatisticsDataChannel(item, DataAdditionKind.POA);
      }

      // ◆◆チャンネル2追加機能追加◆◆
      if ("Octave" == this._Information.AnalysisMode) {
        // オクターブ・チャンネル1
        if (this._Information.MachineName == MachineType.NX63RT) {
          index = disableLowerFrequency ? 
                  CommonConst.HPFOctave1_63ListRT1 :
                  CommonConst.Octave1_63ListRT1;
        } else {
          index = CommonConst.Octave1_ListRT1;
        }
        // POA is excluded from the band lists, so a record's POA values are not counted twice.
        foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
          this.SetStatisticsDataChannel(item, di);
        }
        // オクターブ・チャンネル2
        if ("On" == this._Information.Additional_Band) {
          if (this._Information.MachineName == MachineType.NX63RT) {
            index = disableLowerFrequency ? 
                    CommonConst.HPFOctave1_63ListRT2 :
                    CommonConst.Octave1_63ListRT2;
          } else {
            index = CommonConst.Octave1_ListRT2;
          }
          foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
            // The second octave band set is fed only when Additional_Band is "On".
            this.SetStatisticsDataChannel(item, di);
          }
        }
      } else if ("1/3 Octave" == this._Information.AnalysisMode) {
        // 1/3オクターブ・チャンネル1
        if (this._Information.MachineName == MachineType.NX63RT) {
          index = disableLowerFrequency ? 
                  CommonConst.HPFOctave3_63ListRT1 :
                  CommonConst.Octave3_63ListRT1;
        } else {
          index = CommonConst.Octave3_ListRT1;
        }
        foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
          this.SetStatisticsDataChannel(item, di);
        }
        // オクターブ・チャンネル2
        if ("On" == this._Information.Additional_Band) {
          if (this._Information.MachineName == MachineType.NX63RT) {
            index = disableLowerFrequency ? 
                    CommonConst.HPFOctave3_63ListRT2 :
                    CommonConst.Octave3_63ListRT2;
          } else {
            index = CommonConst.Octave3_ListRT2;
          }
          foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
            // The 1/3-octave channel 2 is fed only when Additional_Band is "On", the same
            // condition Init used.
            this.SetStatisticsDataChannel(item, di);
          }
        }
      } else if ("Octave + 1/3 Octave" == this._Information.AnalysisMode) {
        // オクターブ・チャンネル1
        if (this._Information.MachineName == MachineType.NX63RT) {
          index = disableLowerFrequency ? 
                  CommonConst.HPFOctave1_63ListRT1 :
                  CommonConst.Octave1_63ListRT1;
        } else {
          index = CommonConst.Octave1_ListRT1;
        }
        foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
          // In the combined mode, octave bands feed channel 1.
          this.SetStatisticsDataChannel(item, di);
        }
        // 1/3オクターブ・チャンネル2
        if (this._Information.MachineName == MachineType.NX63RT) {
          index = disableLowerFrequency ? 
                  CommonConst.HPFOctave3_63ListRT2 :
                  CommonConst.Octave3_63ListRT2;
        } else {
          index = CommonConst.Octave3_ListRT2;
        }
        foreach (DataAdditionKind di in index.Where(i => i != DataAdditionKind.POA)) {
          // In the combined mode, 1/3-octave bands feed channel 2 unconditionally, as in Init,
          // CalcStart and CalcEnd.
          this.SetStatisticsDataChannel(item, di);
        }
      }
    }
    #endregion
  }
}
