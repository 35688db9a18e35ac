/*
 * Holds one converted measurement record: a timestamp, a measurement duration, per-channel status
 * flags and a flat list of computed values, each keyed by a DataKind and a DataAdditionKind.
 * Values are added with Add and then read or changed by exact key through a shared linear search,
 * or pulled out as groups by the LINQ filters for octave, band and vibration-axis views. The
 * status flags sit in one list whose slots are shared by channel: slot 0 is the main or X channel,
 * slots 1 to 3 are Y, Z or the sound sub-channels, and slot 4 is the band. CopyTo refills an
 * existing instance from another one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 変換データ
    /// </summary>
    public class AS60ConversionItem
    {
        /// <summary>
        /// 測定日時
        /// </summary>
        protected DateTime _EventDateTime;

        /// <summary>
        /// 測定時間
        /// </summary>
        protected TimeSpan _MeasTime;

        /// <summary>
        /// 付帯情報
        /// </summary>
        protected List<DataSup> _Supplement = new List<DataSup>();

        /// <summary>
        /// データ
        /// </summary>
        private List<AS60ConversionItems> _CalcListItems;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AS60ConversionItem()
            : base()
        {
            // 初期化
            Init();

            // リストを生成
            _CalcListItems = new List<AS60ConversionItems>();
        }

        /// <summary>
        /// 個数（Get属性のみ)
        /// </summary>
        public int Count
        {
            // Counts every stored entry, including any duplicate keys, since Add never checks for
            // an existing key.
            get { return _CalcListItems.Count; }
        }


        /// <summary>
        /// 初期化
        /// </summary>
        private void Init()
        {
            // MinValue marks the record as not yet filled; it is overwritten only by the setters
            // or by CopyTo.
            _EventDateTime = DateTime.MinValue;
            _MeasTime      = TimeSpan.MinValue;
            // The list is rebuilt with five slots so that every channel index used below (0 to 4)
            // can be read right after construction.
            _Supplement.Clear();
            _Supplement.Add(DataSup.Non);
            _Supplement.Add(DataSup.Non);
            _Supplement.Add(DataSup.Non);
            _Supplement.Add(DataSup.Non);
            _Supplement.Add(DataSup.Non);
        }


        /// <summary>
        /// 測定日時
        /// </summary>
        public DateTime EventDateTime
        {
            get { return _EventDateTime; }
            set { _EventDateTime = value; }
        }

        /// <summary>
        /// 測定時間
        /// </summary>
        public TimeSpan MeasTime
        {
            get { return _MeasTime; }
            set { _MeasTime = value; }
        }

        /// <summary>
        /// 付帯情報
        /// </summary>
        public DataSup Supplement
        {
            // Only slot 0 is exposed here; the other channel slots are reached through
            // VibrationSupplement.
            get { return _Supplement[0]; }
            set { _Supplement[0] = value; }
        }

        /// <summary>
        /// 付帯情報
        /// </summary>
        public List<DataSup> VibrationSupplement
        {
            // The list is handed out by reference, so callers that change it change this record's
            // flags directly.
            get { return _Supplement; }
            // The new list replaces the five-slot list from Init; a shorter list makes the
            // channel-indexed readers fail for the missing slots.
            set { _Supplement = value; }
        }

        /// <summary>
        /// Overのチェック（Get属性のみ）
        /// </summary>
        public bool OverData
        {
            get
            {
                // Invalid takes precedence: with Over|Invalid set this returns false, while
                // OverCalcData below returns true for the same flags.
                if ((_Supplement[0] & DataSup.Invalid) == DataSup.Invalid) return false;
                if ((_Supplement[0] & DataSup.Over) == DataSup.Over) return true;
                return false;
            }
        }

        /// <summary>
        /// Underのチェック（Get属性のみ）
        /// </summary>
        public bool UnderData
        {
            get
            {
                // As in OverData, an Invalid flag hides Under, so Under|Invalid reads as false.
                if ((_Supplement[0] & DataSup.Invalid) == DataSup.Invalid) return false;
                if ((_Supplement[0] & DataSup.Under) == DataSup.Under) return true;
                return false;
            }
        }

        /// <summary>
        /// Overのチェック（Get属性のみ）
        /// </summary>
        public bool OverCalcData
        {
            get
            {
                // Unlike OverData this ignores Invalid and tests only the Over bit of slot 0.
                if ((_Supplement[0] & DataSup.Over) != DataSup.Over) return false;
                return true;
            }
        }

        /// <summary>
        /// Underのチェック（Get属性のみ）
        /// </summary>
        public bool UnderCalcData
        {
            get
            {
                // Tests only the Under bit of slot 0, whether or not Invalid is set.
                if ((_Supplement[0] & DataSup.Under) != DataSup.Under) return false;
                return true;
            }
        }

        /// <summary>
        /// Maps the channel to a slot (X to 0, Y to 1, Z to 2) and reports that slot's Over bit;
        /// with no axis bit set it returns false.
        /// </summary>
        public bool OverVibrationCalcData(VibrationChannel channel)
        {
            int num;
            // Bits are tested in X, Y, Z order and the first match wins, so X|Z checks slot 0
            // only.
            if ((channel & VibrationChannel.X) == VibrationChannel.X)
                num = 0;
            else if ((channel & VibrationChannel.Y) == VibrationChannel.Y)
                num = 1;
            else if ((channel & VibrationChannel.Z) == VibrationChannel.Z)
                num = 2;
            else
                return false;

            if ((_Supplement[num] & DataSup.Over) != DataSup.Over) return false;
            return true;
        }

        /// <summary>
        /// Maps Main, Sub1, Sub2 and Sub3 to slots 0 to 3 and reports the Over bit; with none of
        /// these bits set it returns false.
        /// </summary>
        public bool OverSoundCalcData(SoundChannel channel)
        {
            int num;
                // The first matching bit wins, so Main|Sub2 checks slot 0 only.
                if ((channel & SoundChannel.Main) == SoundChannel.Main)
                    num = 0;
                else if ((channel & SoundChannel.Sub1) == SoundChannel.Sub1)
                    num = 1;
                else if ((channel & SoundChannel.Sub2) == SoundChannel.Sub2)
                    num = 2;
                else if ((channel & SoundChannel.Sub3) == SoundChannel.Sub3)
                    num = 3;
                else
                    return false;
            if ((_Supplement[num] & DataSup.Over) != DataSup.Over) return false;
            return true;
        }
        /// <summary>
        /// Same slot mapping as OverSoundCalcData, but it reports the Under bit.
        /// </summary>
        public bool UnderSoundCalcData(SoundChannel channel)
        {
            int num;
                if ((channel & SoundChannel.Main) == SoundChannel.Main)
                    num = 0;
                else if ((channel & SoundChannel.Sub1) == SoundChannel.Sub1)
                    num = 1;
                else if ((channel & SoundChannel.Sub2) == SoundChannel.Sub2)
                    num = 2;
                else if ((channel & SoundChannel.Sub3) == SoundChannel.Sub3)
                    num = 3;
                else
                    return false;
            if ((_Supplement[num] & DataSup.Under) != DataSup.Under) return false;
            return true;
        }

        /// <summary>
        /// Extends the sound mapping with Band in slot 4, which exists because Init creates five
        /// slots.
        /// </summary>
        public bool OverSoundCalcData(SoundChannelRT channel)
        {
            int num;
            // Checked in Main, Sub1, Sub2, Sub3, Band order; the first bit that is present picks
            // the slot.
            if ((channel & SoundChannelRT.Main) == SoundChannelRT.Main)
                num = 0;
            else if ((channel & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                num = 1;
            else if ((channel & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                num = 2;
            else if ((channel & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                num = 3;
            else if ((channel & SoundChannelRT.Band) == SoundChannelRT.Band)
                num = 4;
            else
                return false;
            if ((_Supplement[num] & DataSup.Over) != DataSup.Over)
                return false;
            return true;
        }
        /// <summary>
        /// Same five-slot mapping as the SoundChannelRT Over check, but it reports the Under bit.
        /// </summary>
        public bool UnderSoundCalcData(SoundChannelRT channel)
        {
            int num;
            if ((channel & SoundChannelRT.Main) == SoundChannelRT.Main)
                num = 0;
            else if ((channel & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                num = 1;
            else if ((channel & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                num = 2;
            else if ((channel & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                num = 3;
            else if ((channel & SoundChannelRT.Band) == SoundChannelRT.Band)
                num = 4;
            else
                return false;
            if ((_Supplement[num] & DataSup.Under) != DataSup.Under) return false;
            return true;
        }

        /// <summary>
        /// Unlike the Over check, this starts at slot 0 and only moves for Y or Z, so a channel
        /// with no axis bit also reads slot 0.
        /// </summary>
        public bool UnderVibrationCalcData(VibrationChannel channel)
        {
            int num = 0;
            // Y is tested before Z, so Y|Z checks slot 1.
            if ((channel & VibrationChannel.Y) == VibrationChannel.Y)
                num = 1;
            else if ((channel & VibrationChannel.Z) == VibrationChannel.Z)
                num = 2;
            if ((_Supplement[num] & DataSup.Under) != DataSup.Under) return false;
            return true;
        }

        /// <summary>
        /// Invalidのチェック（Get属性のみ）
        /// </summary>
        public bool InvalidData
        {
            get
            {
                // Only slot 0 carries the Invalid check; the other channel slots are never tested
                // for it here.
                if ((_Supplement[0] & DataSup.Invalid) != DataSup.Invalid) return false;
                return true;
            }
        }

        /// <summary>
        /// 指定の要素を取り出し
        /// </summary>
        /// <param name="idx">インデックス</param>
        /// <returns>取り出し結果</returns>
        public float GetCalcItems(DataKind idx)
        {
            // Single.MinValue is the not-found result, so a value actually stored as
            // Single.MinValue cannot be told apart from a missing one.
            if( idx == DataKind.NoData ) return Single.MinValue;

            // This overload looks only at entries added without an addition kind, that is with
            // Octave equal to NoData.
            int i = IndexOfCalcItems(idx, DataAdditionKind.NoData);
            if (i == -1) return Single.MinValue;

            return _CalcListItems[i].Value;
        }
        /// <summary>
        /// Reads the value stored under both keys; a missing key or a NoData kind gives
        /// Single.MinValue.
        /// </summary>
        public float GetCalcItems(DataKind idx, DataAdditionKind fIndex)
        {
            if (idx == DataKind.NoData) return Single.MinValue;

            int i = IndexOfCalcItems(idx, fIndex);
            if (i == -1) return Single.MinValue;

            return _CalcListItems[i].Value;
        }
        /// <summary>
        /// Linear search on both keys that returns the first match or -1; Get and Set both rely on
        /// it, so with duplicate keys they always act on the earliest entry.
        /// </summary>
        private int IndexOfCalcItems(DataKind index, DataAdditionKind fIndex)
        {
            for (int i = 0; i < _CalcListItems.Count; i++)
            {
                if ((_CalcListItems[i].Index == index) && (_CalcListItems[i].Octave == fIndex))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// 指定の要素を削除
        /// </summary>
        /// <param name="index">削除対象</param>
        /// <param name="vIndex">削除対象</param>
        public void DeleteCalcItems(DataKind index, DataAdditionKind vIndex)
        {
            // The loop does not stop at a match, so idx ends on the last matching entry; with
            // duplicate keys this removes the newest one while Get and Set use the oldest.
            int idx = -1;

            for (int i = 0; i < _CalcListItems.Count; i++)
            {
                if(   ( _CalcListItems[i].Index  == index   )
                    &&( _CalcListItems[i].Octave == vIndex  ))
                {
                    idx = i;
                }
            }

            // A missing key leaves the list unchanged and does not raise an error.
            if (idx != -1)
                _CalcListItems.RemoveAt(idx);
        }

        /// <summary>
        /// 演算データ
        /// </summary>
        public List<AS60ConversionItems> CalcItems
        {
            get { return _CalcListItems; }
            // The setter swaps in the caller's list, which is then shared with that caller.
            set { _CalcListItems = value; }
        }

        /// <summary>
        /// 評価尺度・等LX種別の物理量が含まれているかチェックする
        /// </summary>
        /// <param name="idX">評価尺度・等LX種別またはY方向、Z方向</param>
        /// <returns></returns>
        public bool IsValid(DataAdditionKind idX)
        {
            // 指定した評価尺度・等LX種別の値を検索する
            IEnumerable<AS60ConversionItems> data = from SelectData in this._CalcListItems
                                                    where (SelectData.Octave == idX)
                                                    select SelectData;

            // 1件も見つからない場合は、含まれていないということでFailを返す
            if (data.Count() > 0)
                return true;
            // Matches on Octave alone, so an entry of any DataKind with that addition kind counts.
            return false;
        }


        /// <summary>
        /// 指定のデータタイプを抽出
        /// </summary>
        /// <returns>対象データ</returns>
        public IEnumerable<AS60ConversionItems> OctaveData(DataKind idx, bool LyOn)
        {
            // The queries are deferred, so they read the list when they are enumerated, not when
            // this method returns.
            if (LyOn)
            {
                // With LyOn, Ly and Ly2 entries are included whatever their DataKind; for example,
                // a Ly entry stored under another kind still appears.
                return from SelectData in _CalcListItems
                       where (SelectData.Index == idx) 
                           || (SelectData.Octave == DataAdditionKind.Ly )
                           || (SelectData.Octave == DataAdditionKind.Ly2 )
                       select SelectData;
            }
            else
            {
                return from SelectData in _CalcListItems
                       where (SelectData.Index == idx)
                       select SelectData;
            }
        }

        /// <summary>
        /// Returns the kind of the earliest added entry, or NoData when the list is empty.
        /// </summary>
        public DataKind FirstOctaveData()
        {
            try
            {
                return _CalcListItems[0].Index;
            }
            catch
            {
                // Indexing an empty List throws, and this catch turns that into NoData; it also
                // catches any other exception.
                return DataKind.NoData;
            }
        }

        /// <summary>
        /// 指定の周波数分析レンジのデータタイプを抽出
        /// </summary>
        /// <returns>対象データ</returns>
        public IEnumerable<AS60ConversionItems> OctaveData(AS60ConversionInformation info, DataDisplayKind idx, bool LyOn)
        {
            // Resolves the main DataKind from the machine and its main frequency and time
            // attributes; the branches below add sub and band kinds depending on the machine type.
            DataKind IdxMain = Common.GetDataKindIndex(info.MachineName, info.AttributeFreq, info.AttributeTime, idx);
            DataKind IdxSub;
            DataKind IdxBand;
            // Only machines other than SXA1RT and the NX43RT/63RT group get a sub kind from the
            // Sub_ attributes.
            if( (info.MachineName != MachineType.SXA1RT) && (Common.IsNX43RT63RT(info.MachineName) == false) )
            {
                IdxSub = Common.GetDataKindIndex(info.MachineName, info.Sub_Frequency, info.Sub_Time, idx);
            }
            else
            {
                // For SXA1RT and NX43RT/63RT the sub kind is NoData, so any filter that still
                // compares with IdxSub also matches entries stored under NoData.
                IdxSub = DataKind.NoData;
            }

            // SXA1RT is tested before the NX42RT/62RT group, so it always takes this branch.
            if (info.MachineName == MachineType.SXA1RT)
            {
                IdxBand = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band_Time, idx);
                // For SXA1RT, LyOn narrows the filter to main and band and adds no Ly entries,
                // unlike the other branches.
                if (LyOn)
                {
                    return from SelectData in _CalcListItems
                            where (SelectData.Index == IdxMain) || (SelectData.Index == IdxBand) 
                            select SelectData;
                }
                else
                {
                    // Here IdxSub is NoData, so entries whose Index is NoData are included along
                    // with main and band.
                    return from SelectData in _CalcListItems
                            where (SelectData.Index == IdxMain) || (SelectData.Index == IdxSub) || (SelectData.Index == IdxBand) 
                            select SelectData;
                }
            }
            else if (Common.IsNX42RT62RT(info.MachineName))
            {
                // For NX42RT/62RT, IdxSub was computed from the Sub_ attributes, so main, sub and
                // band are all real kinds.
                IdxBand = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band_Time, idx);
                if (LyOn)
                {
                    // Ly and Ly2 entries are added on top of the three kinds whatever their
                    // DataKind.
                    return from SelectData in _CalcListItems
                            where (SelectData.Index == IdxMain) || (SelectData.Index == IdxSub) || (SelectData.Index == IdxBand) 
                                || (SelectData.Octave == DataAdditionKind.Ly) || (SelectData.Octave == DataAdditionKind.Ly2) 
                            select SelectData;
                }
                else
                {
                    return from SelectData in _CalcListItems
                            where (SelectData.Index == IdxMain) || (SelectData.Index == IdxSub) || (SelectData.Index == IdxBand) 
                            select SelectData;
                }
            }
            else if (Common.IsNX43RT63RT(info.MachineName))
            {
                // IdxMain is recomputed from the per-channel Main attributes, replacing the value
                // from the shared attributes above.
                IdxMain = Common.GetDataKindIndex(info.MachineName, info.AttributeFreqMain, info.AttributeTimeMain, idx);
                DataKind IdxSub1 = Common.GetDataKindIndex(info.MachineName, info.AttributeFreqSub1, info.AttributeTimeSub1, idx);
                DataKind IdxSub2 = Common.GetDataKindIndex(info.MachineName, info.AttributeFreqSub2, info.AttributeTimeSub2, idx);
                DataKind IdxSub3 = Common.GetDataKindIndex(info.MachineName, info.AttributeFreqSub3, info.AttributeTimeSub3, idx);

                // This branch ignores LyOn and always returns the six kinds: main, three
                // sub-channels and two bands.
                IdxBand = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band_Time, idx);
                // Band2 shares Band_Frequency with the first band and differs only in its time
                // attribute.
                DataKind IdxBand2 = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band2_Time, idx);

                return from SelectData in _CalcListItems
                        where (SelectData.Index == IdxMain) || (SelectData.Index == IdxSub1) || (SelectData.Index == IdxSub2) || (SelectData.Index == IdxSub3) || (SelectData.Index == IdxBand) || (SelectData.Index == IdxBand2) 
                        select SelectData;
            }
            else
            {
                // Any other machine uses main plus the Sub_-based sub kind, with Ly and Ly2 added
                // when LyOn is set.
                if (LyOn)
                {
                    return from SelectData in _CalcListItems
                           where (SelectData.Index == IdxMain) || (SelectData.Index == IdxSub) 
                               || (SelectData.Octave == DataAdditionKind.Ly) || (SelectData.Octave == DataAdditionKind.Ly2) 
                           select SelectData;
                }
                else
                {
                    return from SelectData in _CalcListItems
                           where (SelectData.Index == IdxMain) || (SelectData.Index == IdxSub) 
                           select SelectData;
                }
            }
        }

        /// <summary>
        /// 指定の周波数分析レンジのデータタイプを抽出
        /// </summary>
        /// <returns>対象データ</returns>
        public IEnumerable<AS60ConversionItems> VX55RTOctaveData(AS60ConversionInformation info, DataDisplayKind idx)
        {
            // The DataKind comes straight from the display kind through the shared table, without
            // machine-based resolution.
            DataKind dk = CommonConst.dictDataDispKind[idx];

            return from SelectData in _CalcListItems
                   where (SelectData.Index == dk)
                   select SelectData;
        }


        /// <summary>
        /// 指定の軸方向データのデータタイプを抽出
        /// </summary>
        /// <returns>対象データ</returns>
        public IEnumerable<AS60ConversionItems> VibrationData(AS60ConversionInformation info, VibrationChannel value)
        {
            // Collects one addition kind for each axis that is both requested in value and valid
            // for the info; the axis bits are tested independently, so X|Z gives two kinds.
            List<DataAdditionKind> ADataAdditionKind = new List<DataAdditionKind>();
            // The X kind is derived from the main frequency attribute; the same attribute is used
            // for Y and Z.
            if ((value & VibrationChannel.X) == VibrationChannel.X && (info.IsChannelValid(VibrationChannel.X)))
                ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.X, info.AttributeFreq));
            if ((value & VibrationChannel.Y) == VibrationChannel.Y && (info.IsChannelValid(VibrationChannel.Y)))
                ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.Y, info.AttributeFreq));
            if ((value & VibrationChannel.Z) == VibrationChannel.Z && (info.IsChannelValid(VibrationChannel.Z)))
                ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.Z, info.AttributeFreq));

            // The filter is picked by how many kinds were found, and the lambdas read the list by
            // position, so only the indexes that exist are touched.
            if (ADataAdditionKind.Count == 3)
            {
                return from SelectData in _CalcListItems
                       where (SelectData.Octave == ADataAdditionKind[0]) || (SelectData.Octave == ADataAdditionKind[1]) || (SelectData.Octave == ADataAdditionKind[2])
                       select SelectData;
            }
            else if (ADataAdditionKind.Count == 2)
            {
                return from SelectData in _CalcListItems
                       where (SelectData.Octave == ADataAdditionKind[0]) || (SelectData.Octave == ADataAdditionKind[1])
                       select SelectData;
            }
            else if (ADataAdditionKind.Count == 1)
            {
                return from SelectData in _CalcListItems
                       where (SelectData.Octave == ADataAdditionKind[0])
                       select SelectData;
            }
            // When no requested axis is valid, the result is null rather than an empty sequence,
            // so callers must check before enumerating.
            return null;
        }
        /// <summary>
        /// 指定の軸方向データのデータタイプを抽出
        /// </summary>
        /// <returns>対象データ</returns>
        public IEnumerable<AS60ConversionItems> VM55_57Data(AS60ConversionInformation info, VibrationChannel value, DataAdditionKind dak)
        {
            // Same approach as VibrationData, but each axis adds a kind only when dak names that
            // axis's Lv or Lva variant, and its validity is checked with the VM55 rule.
            List<DataAdditionKind> ADataAdditionKind = new List<DataAdditionKind>();
            if ((value & VibrationChannel.X) == VibrationChannel.X && (info.IsVM55ChannelValid(VibrationChannel.X)))
            {
                // Lvx selects the "Lv" form and Lvax the "Lva" form for X; any other dak adds
                // nothing for this axis.
                if (dak == DataAdditionKind.Lvx)
                    ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.X, "Lv"));
                else if (dak == DataAdditionKind.Lvax)
                    ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.X, "Lva"));
            }

            // For Y, only Lvy or Lvay in dak add a kind, even when value requests Y.
            if ((value & VibrationChannel.Y) == VibrationChannel.Y && (info.IsVM55ChannelValid(VibrationChannel.Y)))
            {
                if (dak == DataAdditionKind.Lvy)
                    ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.Y, "Lv"));
                else if (dak == DataAdditionKind.Lvay)
                    ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.Y, "Lva"));
            }
            // For Z, only Lvz or Lvaz in dak add a kind.
            if ((value & VibrationChannel.Z) == VibrationChannel.Z && (info.IsVM55ChannelValid(VibrationChannel.Z)))
            {
                if (dak == DataAdditionKind.Lvz)
                    ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.Z, "Lv"));
                else if (dak == DataAdditionKind.Lvaz)
                    ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.Z, "Lva"));
            }

            // The filter is picked by the number of kinds found, in the same way as in
            // VibrationData.
            if (ADataAdditionKind.Count == 3)
            {
                return from SelectData in _CalcListItems
                       where (SelectData.Octave == ADataAdditionKind[0]) || (SelectData.Octave == ADataAdditionKind[1]) || (SelectData.Octave == ADataAdditionKind[2])
                       select SelectData;
            }
            else if (ADataAdditionKind.Count == 2)
            {
                return from SelectData in _CalcListItems
                       where (SelectData.Octave == ADataAdditionKind[0]) || (SelectData.Octave == ADataAdditionKind[1])
                       select SelectData;
            }
            else if (ADataAdditionKind.Count == 1)
            {
                return from SelectData in _CalcListItems
                       where (SelectData.Octave == ADataAdditionKind[0])
                       select SelectData;
            }
            // No matching axis gives null, not an empty sequence.
            return null;
        }


        /// <summary>
        /// 追加
        /// </summary>
        /// <param name="index">データ種別</param>
        /// <param name="value">追加する値</param>
        public void Add(DataKind index, float value)
        {
            // A new item is created per call; an existing entry with the same key is not replaced,
            // so repeated calls build up duplicates.
            AS60ConversionItems cv_item = new AS60ConversionItems();

            cv_item.Index = index;
            // NoData as the addition kind is the key that the single-key Get and Set overloads
            // search for.
            cv_item.Octave = DataAdditionKind.NoData;
            cv_item.Value = value;

            // Appending keeps insertion order, which FirstOctaveData and the first-match search
            // depend on.
            _CalcListItems.Add(cv_item);
        }

        /// <summary>
        /// 追加
        /// </summary>
        /// <param name="index">データ種別</param>
        /// <param name="fIndex">付加種別</param>
        /// <param name="value">追加する値</param>
        public void Add(DataKind index, DataAdditionKind fIndex, float value)
        {
            // Like the two-argument Add, but keyed by both kinds; duplicates are still allowed.
            AS60ConversionItems cv_item = new AS60ConversionItems();

            cv_item.Index = index;
            cv_item.Octave = fIndex;
            cv_item.Value = value;

            _CalcListItems.Add(cv_item);
        }

        /// <summary>
        /// 指定の要素を書き換え
        /// </summary>
        /// <param name="index">置き換え対象</param>
        /// <param name="value">置き換える値</param>
        public void SetCalcItems(DataKind index, float value)
        {
            // Searches for the entry added without an addition kind; a missing key is ignored and
            // nothing is added.
            int i = IndexOfCalcItems(index, DataAdditionKind.NoData);
            if (i == -1) return;

            // The item is changed in place, so any sequence already taken from OctaveData or
            // VibrationData shows the new value when it is enumerated.
            _CalcListItems[i].Value = value;
        }

        /// <summary>
        /// 指定の要素を書き換え
        /// </summary>
        /// <param name="index">置き換え対象</param>
        /// <param name="fIndex">置き換え対象</param>
        /// <param name="value">置き換える値</param>
        public void SetCalcItems(DataKind index, DataAdditionKind fIndex, float value)
        {
            // Both keys must match; with duplicates only the first matching entry is updated.
            int i = IndexOfCalcItems(index, fIndex);
            if (i == -1) return;

            _CalcListItems[i].Value = value;
        }

        /// <summary>
        /// コピー処理
        /// </summary>
        /// <param name="source">コピー元</param>
        public void CopyTo(AS60ConversionItem source)
        {
            // Fills this instance from source, despite the method name, by overwriting the fields
            // of this instance.
            this._EventDateTime = source.EventDateTime;
            this._MeasTime      = source.MeasTime;
            // Slot 0 is read through Supplement and slots 1 and 2 by index, so the source list
            // needs at least three slots.
            this._Supplement[0]= source.Supplement;
            this._Supplement[1] = source.VibrationSupplement[1];
            this._Supplement[2] = source.VibrationSupplement[2];
            // A four-slot source copies slot 3 and leaves this instance's slot 4 as it was.
            if (source.VibrationSupplement.Count == 4)
            {
                this._Supplement[3] = source.VibrationSupplement[3];
            }
            else if (source.VibrationSupplement.Count == 5)
            {
                // When this instance's list was replaced by a four-slot list, a slot is appended
                // so that index 4 can be written.
                if (4 == _Supplement.Count)
                    _Supplement.Add(DataSup.Non);
                this._Supplement[3] = source.VibrationSupplement[3];
                this._Supplement[4] = source.VibrationSupplement[4];
            }

            // Previous values are discarded before the copy, so the result holds only the source's
            // entries.
            this._CalcListItems.Clear();
            AS60ConversionItems cv_item;
           
            foreach (AS60ConversionItems item in source.CalcItems)
            {
                // Each source entry is copied into a new item object, so the list of this instance
                // does not hold the source's item objects.
                cv_item = new AS60ConversionItems();
                cv_item.CopyTo(item);

                this._CalcListItems.Add(cv_item);
            }
        }
    }
}
