/*
 * Holds and filters lists of measurement-item descriptors, each pairing a DataKind with a
 * DataAdditionKind and a display flag, for AS60 data conversion. DisplayData owns one list of
 * CalcItemsBase, which is filled by its constructors or the Add methods and replaced wholesale by
 * Assign or the Items setter. The IsValid family answers membership questions by scanning the
 * list. The selection methods turn channel, machine and display settings from
 * AS60ConversionInformation into DataKind or DataAdditionKind keys, then return lazy LINQ views
 * over the list. AS60ConversionItems extends the descriptor with a float value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    public class DisplayData
    {
        /// <summary>
        /// Every query and selection method reads this list, and the Items property hands out the
        /// same instance, so changes made through either are seen by all callers.
        /// </summary>
        private List<CalcItemsBase> _Items = new List<CalcItemsBase>();

        public DisplayData()
        {
            _Items.Clear();
        }

        /// <summary>
        /// Items are taken in order up to the first NoData entry, which ends the list; for example
        /// {A, B, NoData, C} gives two items. Each item gets NoData as its Octave.
        /// </summary>
        public DisplayData(DataKind[] dataKindList)
        {
            _Items.Clear();
            for (int i = 0; i < dataKindList.Count(); i++)
            {
                if (dataKindList[i] == DataKind.NoData)
                {
                    return;
                }
                CalcItemsBase bse = new CalcItemsBase();
                bse.Index = dataKindList[i];
                bse.Octave = DataAdditionKind.NoData;
                _Items.Add(bse);
            }
        }

        /// <summary>
        /// Entries are paired by position, so dataAddKindList must have at least as many entries as
        /// are read before the first NoData in dataKindList, or the indexer throws.
        /// </summary>
        public DisplayData(DataKind[] dataKindList, DataAdditionKind[] dataAddKindList)
        {
            _Items.Clear();
            for (int i = 0; i < dataKindList.Count(); i++)
            {
                if (dataKindList[i] == DataKind.NoData)
                {
                    return;
                }
                CalcItemsBase bse = new CalcItemsBase();
                bse.Index = dataKindList[i];
                bse.Octave = dataAddKindList[i];
                _Items.Add(bse);
            }
        }

        public int Count
        {
            get
            {
                return _Items.Count;
            }
        }

        /// <summary>
        /// Each element is rebuilt as a new CalcItemsBase holding Index, Octave and Disp, so later
        /// edits to source items do not reach this list. A derived element such as
        /// AS60ConversionItems is copied only as its base part, so its Value is not kept.
        /// </summary>
        public void Assign(DisplayData source)
        {
            _Items.Clear();
            for (int i = 0; i < source.Count; i++)
            {
                CalcItemsBase Items = new CalcItemsBase();
                Items.CopyTo(source.Items[i]);
                _Items.Add(Items);
            }
        }

        /// <summary>
        /// クリア
        /// </summary>
        public void Clear()
        {
            _Items.Clear();
        }

        /// <summary>
        /// データ追加(No.の大小は気にしない)
        /// </summary>
        /// <param name="value"></param>
        public void Add(CalcItemsBase value)
        {
            _Items.Add(value);
        }

        /// <summary>
        /// データ追加(No.の大小は気にしない)
        /// </summary>
        /// <param name="index"></param>
        /// <param name="octaveIndex"></param>
        public void Add(DataKind index, DataAdditionKind octaveIndex)
        {
            CalcItemsBase Items = new CalcItemsBase();
            Items.Index = index;
            Items.Octave = octaveIndex;
            _Items.Add(Items);
        }

        /// <summary>
        /// The getter returns the live internal list rather than a copy. The setter swaps in the
        /// caller's list, and views already returned by the selection methods keep enumerating the
        /// list they were built on.
        /// </summary>
        public List<CalcItemsBase> Items
        {
            get { return _Items; }
            set { _Items = value; }
        }

        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CalcItemsBase this[int index]
        {
            get { return _Items[index]; }
            set { _Items[index] = value; }
        }

        /// <summary>
        /// True when at least one item has the given Octave; an empty list gives false.
        /// </summary>
        public bool IsValid(DataAdditionKind idx)
        {
            IEnumerable<CalcItemsBase> _IE = _Items.Where(SelectData => SelectData.Octave == idx);
            if (_IE.Count() > 0)
            {
                return true;
            }
            return false;
        }

        public bool IsValid(DataKind idx)
        {
            IEnumerable<CalcItemsBase> _IE = _Items.Where(SelectData => SelectData.Index == idx);
            if (_IE.Count() > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// バンドじゃない
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public bool IsValidNotBand(DataKind idx)
        {
           // Matches items of the given kind whose Octave is outside the enum range Oct_0_5 to
           // OctThird_20k, inclusive at both ends. The test depends on the numeric order of
           // DataAdditionKind.
           IEnumerable<CalcItemsBase> _IE = _Items.Where(SelectData => 
               (SelectData.Index == idx) && ((SelectData.Octave <DataAdditionKind.Oct_0_5)||(SelectData.Octave>DataAdditionKind.OctThird_20k)));

            if (_IE.Count() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the Index of the first item in list order whose Octave matches. If none matches,
        /// it returns NoData, so duplicates after the first are ignored.
        /// </summary>
        public DataKind IsDataKind(DataAdditionKind idx)
        {
            for (int i = 0; i < _Items.Count; i++)
            {
                if (_Items[i].Octave == idx)
                {
                    return _Items[i].Index;
                }
            }
            return DataKind.NoData;
        }

        /// <summary>
        /// 指定チャンネルのみ抽出
        /// </summary>
        /// <param name="info"></param>
        /// <param name="channelIdx"></param>
        /// <returns></returns>
        public IEnumerable<CalcItemsBase> VibrationData(AS60ConversionInformation info, VibrationChannel channelIdx)
        {
            // Each axis is tested as a flag, so a combined channelIdx such as X|Y can request
            // several axes. An axis contributes only when it is requested and info reports it
            // valid. It is turned into its DataAdditionKind using info.AttributeFreq.
            List<DataAdditionKind> ADataAdditionKind= new List<DataAdditionKind>();
            if ((channelIdx & VibrationChannel.X) == VibrationChannel.X)
            {
                if (info.IsChannelValid(VibrationChannel.X))
                {
                    ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.X,info.AttributeFreq));
                }
            }
            if ((channelIdx & VibrationChannel.Y) == VibrationChannel.Y)
            {
                if (info.IsChannelValid(VibrationChannel.Y))
                {
                    ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.Y, info.AttributeFreq));
                }
            }
            if ((channelIdx & VibrationChannel.Z) == VibrationChannel.Z)
            {
                if (info.IsChannelValid(VibrationChannel.Z))
                {
                    ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.Z, info.AttributeFreq));
                }
            }
            if (ADataAdditionKind.Count == 3)
            {
                // The returned sequence is deferred: it is filtered only when enumerated, so items
                // added to the list before then are included.
                return _Items.Where(SelectData => SelectData.Octave == ADataAdditionKind[0] || SelectData.Octave == ADataAdditionKind[1] || SelectData.Octave == ADataAdditionKind[2]);
            }
            else if (ADataAdditionKind.Count == 2)
            {
                return _Items.Where(SelectData => SelectData.Octave == ADataAdditionKind[0] || SelectData.Octave == ADataAdditionKind[1]);
            }
            // ADataAdditionKind holds at most one entry here. If no requested axis is valid,
            // no items are returned.
            return _Items.Where(SelectData => ADataAdditionKind.Contains(SelectData.Octave));
        }

        /// <summary>
        /// 指定チャンネルのみ抽出(VM-55用)
        /// </summary>
        /// <param name="info"></param>
        /// <param name="channelIdx"></param>
        /// <param name="dak"></param>
        /// <returns></returns>
        public IEnumerable<CalcItemsBase> VM55_57Data(AS60ConversionInformation info, VibrationChannel channelIdx, DataAdditionKind dak)
        {
            // Only the axis that dak names can contribute. For example, dak Lvay with channelIdx
            // X|Y and Y valid adds just the Y kind built from "Lva", while X adds nothing because
            // dak is not Lvx or Lvax.
            List<DataAdditionKind> ADataAdditionKind = new List<DataAdditionKind>();
            if ((channelIdx & VibrationChannel.X) == VibrationChannel.X)
            {
                if (info.IsVM55ChannelValid(VibrationChannel.X))
                {
                    if (dak == DataAdditionKind.Lvx)
                    {
                        ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.X, "Lv"));
                    }
                    else if (dak == DataAdditionKind.Lvax)
                    {
                        ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.X, "Lva"));
                    }
                }
            }
            if ((channelIdx & VibrationChannel.Y) == VibrationChannel.Y)
            {
                if (info.IsVM55ChannelValid(VibrationChannel.Y))
                {
                    if (dak == DataAdditionKind.Lvy)
                    {
                        ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.Y, "Lv"));
                    }
                    else if (dak == DataAdditionKind.Lvay)
                    {
                        ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.Y, "Lva"));
                    }
                }
            }
            if ((channelIdx & VibrationChannel.Z) == VibrationChannel.Z)
            {
                if (info.IsVM55ChannelValid(VibrationChannel.Z))
                {
                    if (dak == DataAdditionKind.Lvz)
                    {
                        ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.Z, "Lv"));
                    }
                    else if (dak == DataAdditionKind.Lvaz)
                    {
                        ADataAdditionKind.Add(Common.ChannelToDataAdditionKind(VibrationChannel.Z,"Lva"));
                    }
                }
            }
            if (ADataAdditionKind.Count == 3)
            {
                return _Items.Where(SelectData => SelectData.Octave == ADataAdditionKind[0] || SelectData.Octave == ADataAdditionKind[1] || SelectData.Octave == ADataAdditionKind[2]);
            }
            else if (ADataAdditionKind.Count == 2)
            {
                return _Items.Where(SelectData => SelectData.Octave == ADataAdditionKind[0] || SelectData.Octave == ADataAdditionKind[1]);
            }
            // With one dak per call, at most the matching axis adds a kind. If dak names an axis
            // that is not requested or not valid, the list is empty and no items are returned.
            return _Items.Where(SelectData => ADataAdditionKind.Contains(SelectData.Octave));
        }

        /// <summary>
        /// With LyOn, items of kind idx are returned together with every item whose Octave is Ly or
        /// Ly2, whatever their Index; without it, only kind idx is returned.
        /// </summary>
        public IEnumerable<CalcItemsBase> OctaveData(DataKind idx,bool LyOn)
        {
            if (LyOn)
            {
                return _Items.Where(SelectData =>
               (SelectData.Index == idx)
               || (SelectData.Octave == DataAdditionKind.Ly)
               || (SelectData.Octave == DataAdditionKind.Ly2));
            }
            else
            {
                return _Items.Where(SelectData =>
                (SelectData.Index == idx));
            }
        }

        public IEnumerable<CalcItemsBase> OctaveData(AS60ConversionInformation info, DataDisplayKind idx,bool LyOn)
        {
            // The main kind comes from the primary frequency and time settings, and the sub and
            // band kinds come from their own settings pairs. All three are resolved for the same
            // display kind idx.
            DataKind idxMain = Common.GetDataKindIndex(info.MachineName, info.AttributeFreq, info.AttributeTime, idx);
            DataKind idxSub;
            DataKind idxBand;
            if (info.MachineName != MachineType.SXA1RT)
            {
                idxSub = Common.GetDataKindIndex(info.MachineName, info.Sub_Frequency, info.Sub_Time, idx);
            }
            else
            {// SX-A1RT存在しない
                // This stays NoData for SXA1RT; the SXA1RT branch below does not use idxSub at
                // all.
                idxSub = DataKind.NoData;
            }
            if (info.MachineName == MachineType.SXA1RT)
            {// SX-A1RTのときだけバンドあり
                idxBand = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band_Time, idx);

                // For SXA1RT both branches select the same items, main and band kinds only, so
                // LyOn does not change the result for this machine.
                if (LyOn)
                {
                    return _Items.Where(SelectData =>
                   (SelectData.Index == idxMain) ||
                   (SelectData.Index == idxBand));
                }
                else
                {
                    return _Items.Where(SelectData =>
                    (SelectData.Index == idxMain) ||
                    (SelectData.Index == idxBand));
                }
            }
            else if ((info.MachineName == MachineType.NX42RT) || (info.MachineName == MachineType.NX62RT))
            {
                // NX42RT and NX62RT combine all three kinds. With LyOn they also include the Ly
                // and Ly2 items.
                idxBand = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band_Time, idx);
                if (LyOn)
                {
                    return _Items.Where(SelectData =>
                   (SelectData.Index == idxMain) ||
                   (SelectData.Index == idxSub) ||
                   (SelectData.Index == idxBand) ||                   
                   (SelectData.Octave == DataAdditionKind.Ly) ||
                   (SelectData.Octave == DataAdditionKind.Ly2));
                }
                else
                {
                    return _Items.Where(SelectData =>
                    (SelectData.Index == idxMain) ||
                    (SelectData.Index == idxSub) ||
                    (SelectData.Index == idxBand));
                }
            }
            else
            {
                // Every other machine has no band kind, so only main and sub kinds are matched,
                // plus Ly and Ly2 items when LyOn is set.
                if (LyOn)
                {
                    return _Items.Where(SelectData =>
                   (SelectData.Index == idxMain) ||
                   (SelectData.Index == idxSub) ||
                   (SelectData.Octave == DataAdditionKind.Ly) ||
                   (SelectData.Octave == DataAdditionKind.Ly2));
                }
                else
                {
                    return _Items.Where(SelectData =>
                    (SelectData.Index == idxMain) ||
                    (SelectData.Index == idxSub));

                }
            }
        }

        public IEnumerable<CalcItemsBase> VX55RTOctaveData(VibrationChannel ch,DataKind idx)
        {
            // An item is kept when its Index equals idx and Common.dak2VCh maps its Octave to the
            // channel ch.
            return _Items.Where(SelectData => (SelectData.Index == idx) && (Common.dak2VCh(SelectData.Octave) == ch));
        }

        public IEnumerable<CalcItemsBase> VX55RTOctaveData(AS60ConversionInformation info, DataDisplayKind idx)
        {
            // The info argument is not read; the kind comes from CommonConst.dictDataDispKind
            // alone.
            DataKind dk = CommonConst.dictDataDispKind[idx];

            return _Items.Where(SelectData => (SelectData.Index == dk));
        }

    }

    /// <summary>
    /// A descriptor pairing a data kind with an additional kind and a display flag; a new instance
    /// starts as NoData, NoData and false.
    /// </summary>
    public class CalcItemsBase
    {
        private DataKind _Index;
        private DataAdditionKind _Addition;
        private bool _Disp;

        public CalcItemsBase()
        {
            _Index = DataKind.NoData;
            _Addition = DataAdditionKind.NoData;
            _Disp = false;
        }

        public DataKind Index
        {
            get { return _Index; }
            set { _Index = value; }
        }
        /// <summary>
        /// Octave and Addition are two names for the same field, so setting either one changes
        /// both.
        /// </summary>
        public DataAdditionKind Octave
        {
            get { return _Addition; }
            set { _Addition = value; }
        }

        public DataAdditionKind Addition
        {
            get { return _Addition; }
            set { _Addition = value; }
        }
        public bool Disp
        {
            get { return _Disp; }
            set { _Disp = value; }
        }
        /// <summary>
        /// Copies in the opposite direction to what the name suggests: the values of source are
        /// written into this instance, and source is left unchanged.
        /// </summary>
        public void CopyTo(CalcItemsBase source)
        {
            _Index = source.Index;
            _Addition = source.Octave;
            _Disp = source._Disp;
        }
    }

    public class AS60ConversionItems : CalcItemsBase
    {
        private float _Value;

        public AS60ConversionItems()
        {
            // The value starts at float.MinValue until it is assigned.
            _Value = float.MinValue;
        }

        public float Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// Index and Octave pass through a temporary CalcItemsBase into the base copy. The
        /// temporary's Disp is its default false, so afterwards Disp is false whatever source held,
        /// while Value is copied directly.
        /// </summary>
        public void CopyTo(AS60ConversionItems source)
        {
            CalcItemsBase cbs = new CalcItemsBase();
            cbs.Index = source.Index;
            cbs.Octave = source.Octave;
            base.CopyTo(cbs);
            this._Value = source.Value;
        }
    }
}
