/*
 * Keeps one measurement's converted records, its information object with marker, invalid, pause
 * and over/under range lists, and four cut-down lists keyed by CutDownType that feed graph
 * drawing. The cut-down lists must be filled by CutDownLoadFromFile, AddCutItem, Assign or the
 * CutDown setter before CutDownSaveToFile, CutDownDataRead or any LastData overload indexes them.
 * SetSupplementList turns a chosen time range into ranges aligned to the record or interval grid
 * and stores them in the information object. SaveToDataFile and the merge methods rewrite data
 * files in place through a .da_ copy, re-stamping records and updating their flags, and EndRewrite
 * puts the original back when a step fails. AS60CutDownData reduces the .dat file into .da1 to
 * .da3 files of min/max point pairs and records the overall value range. Long loops report through
 * StoreProcessing to StoreEvent handlers, and a handler can cancel by setting the event's
 * StoreType to Cancel, which makes the running loop throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// Most members read the machine type, sampling cycle, interval time and supplement lists from
    /// _Information, so that object must be filled before any conversion, range or merge method is
    /// called.
    /// </summary>
    public class AS60ConversionData
    {
        /// <summary>
        /// In-memory records, filled by AddItem or Assign and written out by SaveToTempDataFile.
        /// Clear swaps in a new list and leaves the cut-down lists and the value range as they
        /// were.
        /// </summary>
        private List<AS60ConversionItem> _Items =new List<AS60ConversionItem>();
        /// <summary>
        /// Holds the measurement settings and every supplement list (markers, invalid areas,
        /// pauses, over/under ranges). SetSupplementList and the merge methods change these lists
        /// in place. The InformationData setter replaces the reference, while Assign copies the
        /// source's content into the existing object.
        /// </summary>
        private AS60ConversionInformation _Information =new AS60ConversionInformation();
        /// <summary>
        /// 要素の最高値
        /// </summary>
        private float _MaxData;
        /// <summary>
        /// 要素の最低値
        /// </summary>
        private float _MinData;
        /// <summary>
        /// カットダウン配列の初期化
        /// </summary>
        private Dictionary<CutDownType, AS60CutDownList> _CutDown;
        /// <summary>
        /// 処理の経過率に通知をするハンドル
        /// </summary>
        private StoreHandler hg;
        /// <summary>
        /// 処理経過のイベント
        /// </summary>
        public event StoreHandler StoreEvent
        {
            // Synchronized on an instance accessor takes a lock on this object, so two threads
            // adding or removing handlers at once cannot lose one of the combined delegates.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { hg += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { hg -= value; }
        }
        /// <summary>
        /// イベント呼び出し情報の構造体実装
        /// </summary>
        private ConversionEventArgs _ConversionEventArgs;
        /// <summary>
        /// Only stored here and carried over by Assign; nothing in this class reads it for file
        /// access.
        /// </summary>
        private string _TemporaryFileName;
        /// <summary>
        /// Handed to each AS60CutDownList created in CutDownLoadFromFile before that list loads, so
        /// the lists get the worker that is set on this object at that moment.
        /// </summary>
        private BackgroundWorker _bWorker;

        /// <summary>
        /// _CutDown starts empty. Indexing CutDown, calling CutDownSaveToFile, CutDownDataRead or
        /// LastData before the lists are loaded throws KeyNotFoundException.
        /// </summary>
        public AS60ConversionData()
        {
            _CutDown = new Dictionary<CutDownType, AS60CutDownList>();
            // One args object is reused for every progress call. A handler that sets its StoreType
            // to Cancel makes StoreProcessing throw on that same call.
            _ConversionEventArgs = new ConversionEventArgs();
        }
        public AS60ConversionInformation InformationData
        {
            get { return _Information; }
            // Replaces the reference. Other holders of the old information object no longer see
            // changes made through this instance.
            set { _Information = value; }
        }
        public int Count
        {
            get { return _Items.Count; }
        }
        /// <summary>
        /// Appends without any check: duplicates and records out of time order are kept as given.
        /// </summary>
        public void AddItem(AS60ConversionItem value)
        {
            _Items.Add(value);
        }
        /// <summary>
        /// Copies the information content, the value range, every record and the cut-down table
        /// from source, in that order. The information is assigned before the try, so a cancel
        /// during the record loop leaves it updated while _Items holds only part of the source.
        /// </summary>
        public void Assign(AS60ConversionData source)
        {
            _Information.Assign(source.InformationData);
            try
            {
                // The range is copied as stored in source and is not recomputed from the copied
                // records.
                _MaxData = source.MaxData;
                _MinData = source.MinData;
                // The old records are dropped first, so a cancel in the loop below leaves only the
                // records copied up to that point.
                _Items.Clear();
                for (int i = 0; i < source.Count; i++)
                {
                    // The index is always 0, so handlers always see 0 %. The call still lets a
                    // handler cancel, which throws StoreDataException out of Assign.
                    this.StoreProcessing(ProcessType.FileRead, 0, 0);
                    _Items.Add(source[i]);
                }
                _TemporaryFileName = source.TemporaryFileName;
                // Cleared so the four Add calls below cannot hit duplicate keys. A source with no
                // cut-down lists leaves this object with none.
                _CutDown.Clear();
                // Either all four keys are copied or none. A source dictionary holding only some
                // of CutDown1 to CutDown4 makes the indexer throw KeyNotFoundException after the
                // earlier keys were added.
                if (source.CutDown.Count > 0)
                {
                    _CutDown.Add(CutDownType.CutDown1, source.CutDown[CutDownType.CutDown1]);
                    _CutDown.Add(CutDownType.CutDown2, source.CutDown[CutDownType.CutDown2]);
                    _CutDown.Add(CutDownType.CutDown3, source.CutDown[CutDownType.CutDown3]);
                    _CutDown.Add(CutDownType.CutDown4, source.CutDown[CutDownType.CutDown4]);
                }
            }
            catch (StoreDataException ex)
            {
                // Throws a new exception carrying the same StoreException value. Exceptions of
                // other types, such as KeyNotFoundException, leave Assign unchanged.
                throw new StoreDataException(ex.StoreException);
            }
        }
        /// <summary>
        /// The getter and setter go straight to the list, so an index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public AS60ConversionItem this[int index]
        {
            get
            {
                return _Items[index];
            }
            set
            {
                _Items[index] = value;
            }
        }
        /// <summary>
        /// カットダウン配列
        /// 
        /// </summary>
        public Dictionary<CutDownType, AS60CutDownList> CutDown
        {
            // Returns the live dictionary, so callers that add or remove entries change what
            // LastData and CutDownDataRead see.
            get { return _CutDown; }
            set { _CutDown = value; }
        }
        public string TemporaryFileName
        {
            get { return _TemporaryFileName; }
            set { _TemporaryFileName = value; }
        }
        /// <summary>
        /// カットダウン配列に追加
        /// </summary>
        public void AddCutItem(CutDownType index, AS60CutDownList value)
        {
            // Dictionary.Add throws ArgumentException if the key is already present, which is why
            // CutDownLoadFromFile clears the table before adding all four lists.
            _CutDown.Add(index, value);
        }
        public void Clear()
        {
            // Only the record list is replaced. Information, cut-down lists and MaxData/MinData
            // stay as they were.
            _Items = new List<AS60ConversionItem>();
        }
        /// <summary>
        /// カットダウンデータの読み込み
        /// </summary>
        public void CutDownLoadFromFile(string fileName)
        {
            // Clearing first lets the method be called again for a new file without the four
            // AddCutItem calls below failing on existing keys.
            _CutDown.Clear();
            //カットダウンデータ第１配列の読み込み
            int i;
            float DataBuffer;
            AS60CutDownList value1 = new AS60CutDownList();
            value1.bWorker = _bWorker;
            // CutDown1 is the only list whose values are scanned for the overall range below. The
            // other three are loaded after the scan and do not affect MaxData or MinData.
            value1.LoadFromFile(CutDownType.CutDown1, fileName, this._Information.DataItem);
            AddCutItem(CutDownType.CutDown1, value1);

            // Seeding with the opposite extremes lets the first accepted value replace both
            // bounds. Example: a first value of 52.3 makes both MaxData and MinData 52.3.
            this._MaxData = float.MinValue;
            this._MinData = float.MaxValue;
            for (i = 0; i < value1.Count; i++)
            {
                // Reports per CutDown1 record. A cancel here throws and leaves only CutDown1 in
                // the table and the range half built.
                this.StoreProcessing(ProcessType.ProjectProcces, i, value1.Count);
                foreach (CalcItemsBase item in this._Information.DataItem.Items)
                {
                    // float.MinValue marks a missing value and is left out of the range. The test
                    // uses the index and octave lookup for every data type.
                    if (value1[i].GetCalcItems(item.Index, item.Octave) != float.MinValue)
                    {
                        // For EU data the magnitude from the index-only lookup is used, so a
                        // reading of -4.2 counts as 4.2. Other types use the signed value found by
                        // index and octave.
                        if (this._Information.DataType == StoreDataType.EU)
                            DataBuffer = Math.Abs(value1[i].GetCalcItems(item.Index));
                        else
                            DataBuffer = value1[i].GetCalcItems(item.Index, item.Octave);
                        // The range is taken over every data item of every record, not per item.
                        // Example: values 48.1, 61.7 and 39.0 give MaxData 61.7 and MinData 39.0.
                        this._MaxData = Math.Max(DataBuffer, this._MaxData);
                        this._MinData = Math.Min(DataBuffer, this._MinData);
                    }
                }
            }
            // EU ranges are made symmetric about zero from the largest magnitude. If no value
            // passed the check above, MinData is still float.MaxValue and above MaxData, and both
            // are set to the negated MinData.
            if (this._Information.DataType == StoreDataType.EU)
            {
                if (this._MinData > this._MaxData)
                {
                    this._MinData = this._MinData * -1;
                    this._MaxData = this._MinData;
                }
                else
                {
                    // Example: magnitudes from 0.2 to 3.5 end as MaxData 3.5 and MinData -3.5. The
                    // smallest magnitude is discarded.
                    this._MinData = this._MaxData * -1;
                }
            }

            //カットダウンデータ第２配列の読み込み
            AS60CutDownList value2 = new AS60CutDownList();
            value2.bWorker = _bWorker;
            // CutDown2 and CutDown3 are read from index 0 with DateTime.MinValue as both dates,
            // through the same overload that CutDownDataRead later uses with a real start index
            // and window.
            value2.LoadFromFile(fileName, 0, DateTime.MinValue, DateTime.MinValue, this._Information.DataItem, CutDownType.CutDown2);
            AddCutItem(CutDownType.CutDown2, value2);

            //カットダウンデータ第３配列の読み込み
            AS60CutDownList value3 = new AS60CutDownList();
            value3.bWorker = _bWorker;
            value3.LoadFromFile(fileName, 0, DateTime.MinValue, DateTime.MinValue, this._Information.DataItem, CutDownType.CutDown3);
            AddCutItem(CutDownType.CutDown3, value3);
            //カットダウンデータ第４配列の読み込み

            AS60CutDownList value4 = new AS60CutDownList();
            value4.bWorker = _bWorker;
            // CutDown4 reads fileName + ".dat", the raw data file that AS60CutDownData reduces,
            // through the overload that takes a start index and the information object.
            value4.LoadFromFile(fileName + ".dat", 0, this._Information);
            AddCutItem(CutDownType.CutDown4, value4);
        }
        /// <summary>
        /// カットダウンデータの保存
        /// </summary>
        public void CutDownSaveToFile(string fileName)
        {
            // Only CutDown1 to CutDown3 are written, each with the current data item set and data
            // type. CutDown4 is not saved by this method. All three keys must be present.
            _CutDown[CutDownType.CutDown1].SaveToFile(CutDownType.CutDown1, fileName, this._Information.DataItem, this.InformationData.DataType);
            _CutDown[CutDownType.CutDown2].SaveToFile(CutDownType.CutDown2, fileName, this._Information.DataItem, this.InformationData.DataType);
            _CutDown[CutDownType.CutDown3].SaveToFile(CutDownType.CutDown3, fileName, this._Information.DataItem, this.InformationData.DataType);
        }
        
        /// <summary>
        /// マーカ区間情報の管理
        /// </summary>
        public void UserMarkerArea(DateTime startDate, DateTime endDate,bool invalid)
        {
            // Adds the aligned range to UserMarkerList; the invalid flag is passed through to
            // AddItem.
            this.SetSupplementList(startDate, endDate, invalid, true);
        }
        
        public void InvalidArea(DateTime startDate, DateTime endDate,bool invalid)
        {
            // Adds the aligned range to InvalidList. MarkerToInvalidArea calls this for each
            // stored marker, pause or user marker range.
            this.SetSupplementList(startDate, endDate, invalid,false);
        }
        /// <summary>
        /// Turns [startDate, endDate] into one or more SupDataItem ranges aligned to recorded data
        /// and adds them to UserMarkerList when marker is true, otherwise to InvalidList. End dates
        /// are written inclusive, one millisecond before the next boundary. There are three paths:
        /// per-interval windows for the listed machines that record with an interval; splitting
        /// around recorded interval gaps for SXA1RT with an interval list; and otherwise a single
        /// range from the record holding startDate to the end of the record holding endDate.
        /// </summary>
        private void SetSupplementList(DateTime startDate, DateTime endDate, bool invalid,bool marker)
        {
            long CurrentLVIndex;
            long DataCount;
            double SamplingCycle;
            // SamplingCycle is the step that turns a record index into a time offset later on. Leq
            // data with an interval uses the interval time only for NL-2X, NL-21/22PA1 and
            // DA-40Viewer. Example: an index of 5 with a 1000 ms step gives an offset of 5000 ms
            // from StartDate.
            if (this._Information.GetIntervalTime > 0 &&
                this._Information.MeasurementMode == StoreMeasurementMode.Leq)
            {
                if (this._Information.MachineName == MachineType.SXA1RT && this._Information.SXA1IntervalList.Count > 0)
                {
                    SamplingCycle = this._Information.GetSamplingCycle;
                }
                else if (this._Information.MachineName == MachineType.NL2X || // NL-2X,NL-21/22PA1,DA-40ViewerはSamplingCycleよりインターバルを優先する
                    this._Information.MachineName == MachineType.NL21PA1 ||
                    this._Information.MachineName == MachineType.NL22PA1 ||
                    this._Information.MachineName == MachineType.DA40Viewer)
                {
                    SamplingCycle = this._Information.GetIntervalTime;
                }
                else
                {
                    SamplingCycle = this._Information.GetSamplingCycle;
                }
            }
            else
            {
                SamplingCycle = this._Information.GetSamplingCycle;
            }
            // The interval grid step in milliseconds. Interval n starts at StartDate + n ×
            // intervalMs, as computed through Common.AddDateTimeSampling in the branches below.
            double intervalMs = this._Information.GetIntervalTime;
            DateTime LeqStartDate, LeqEndDate;
            DateTime lastLVDateTime, MaxLeqEndDate;
            long i;
            SupDataItem item;

            // Machines not in this list skip straight to the SXA1 interval-list path or the
            // single-range path near the end.
            if (Common.IsNL42Series(this._Information.MachineName) || Common.IsNL43Series(this._Information.MachineName) ||
                Common.IsNX42RT62RT(this._Information.MachineName) || Common.IsNX43RT63RT(this._Information.MachineName) ||
                this._Information.MachineName == MachineType.NA28 ||
                this._Information.MachineName == MachineType.SXA1RT ||
                this._Information.MachineName == MachineType.VM53A || this._Information.MachineName == MachineType.VM53PA1 ||
                this._Information.MachineName == MachineType.VM53A || this._Information.MachineName == MachineType.VX55RT ||
                this._Information.MachineName == MachineType.NA28SLM ||
                this._Information.MachineName == MachineType.VM55 || this._Information.MachineName == MachineType.VM57 ||
                this._Information.MachineName == MachineType.VX55RT || this._Information.MachineName == MachineType.VX57RT)
            {
                // Every branch inside this block ends in a return, so the code after it runs only
                // for other machines, when there is no interval, or when SXA1IntervalList has
                // entries.
                if (this._Information.GetIntervalTime > 0 && //インターバル有りにてレジュームしたとき
                    this._Information.SXA1IntervalList.Count == 0) //インターバルが変わっていないとき
                {
                    // i is the index of the interval holding startDate, truncated toward zero.
                    // DataCount is the number of intervals spanned plus 2, which allows for a
                    // partial first and last interval. Example: intervalMs = 60000, start 30 s and
                    // end 130 s after the measurement start give i = 0 and DataCount = 100000 /
                    // 60000 + 2 = 3.
                    CurrentLVIndex = this._Information.GetCurrentIndex(startDate);
                    // cTime is the offset of startDate from the measurement start, used to find
                    // the interval that startDate falls in.
                    TimeSpan cTime = startDate - this._Information.StartDate;
                    i = (long)(cTime.TotalMilliseconds / intervalMs);
                    cTime = endDate - startDate;
                    DataCount = (long)(cTime.TotalMilliseconds / intervalMs) + 2;
                    // MinValue marks "not set". These two are checked before use in the loops
                    // below.
                    lastLVDateTime = DateTime.MinValue;
                    MaxLeqEndDate = DateTime.MinValue;
                    // Leq with intervals: each interval holds a window of GetTimeSetting
                    // milliseconds at its start. The selection is cut into a first partial window,
                    // a last partial window and the whole windows between them.
                    if (this._Information.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        // For SXA1RT with a zero time setting the window ends are snapped with
                        // GetSXA1RTDate instead of being derived from the interval grid.
                        if (this._Information.MachineName == MachineType.SXA1RT && this._Information.GetTimeSetting == 0)
                        {
                            LeqStartDate = this._Information.GetSXA1RTDate(startDate);
                            LeqEndDate = this._Information.GetSXA1RTDate(endDate);
                            LeqEndDate = LeqEndDate.AddMilliseconds(-1);
                        }
                        else
                        {
                            // Window of interval i. Example: intervalMs 60000, time setting 10000
                            // and i = 2 give a window from 120 s to 129.999 s after the
                            // measurement start.
                            LeqStartDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, i * intervalMs);
                            LeqEndDate = Common.AddDateTimeSampling(this._Information.MachineName, LeqStartDate, this._Information.GetTimeSetting);
                            LeqEndDate = LeqEndDate.AddMilliseconds(-1);
                        }

                        // The whole selection lies inside one window, so it is stored exactly as
                        // chosen and nothing else is added.
                        if (LeqStartDate <= startDate &&
                            LeqEndDate >= startDate &&
                            LeqStartDate <= endDate &&
                            LeqEndDate >= endDate)
                        {

                            LeqStartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                this._Information.StartDate,
                                CurrentLVIndex * SamplingCycle);
                            // Only here is the item the unaligned selection itself, because it is
                            // fully inside recorded data.
                            item = new SupDataItem();
                            item.StartDate = startDate;
                            item.EndDate = endDate;
                            if (marker)
                                this._Information.UserMarkerList.AddItem(item, invalid);
                            else
                                this._Information.InvalidList.AddItem(item, invalid);
                            return;
                        }
                        else if (LeqStartDate <= startDate && LeqEndDate >= startDate)
                        {
                            item = new SupDataItem();
                            item.StartDate = startDate;
                            item.EndDate = LeqEndDate;
                            if (marker)
                                this._Information.UserMarkerList.AddItem(item, invalid);
                            else
                                this._Information.InvalidList.AddItem(item, invalid);
                            DataCount--;
                            i++;
                        }
                        else
                        {
                            // startDate lies in the unrecorded gap after a window, so the first
                            // whole window to add is the next interval's.
                            i++;
                        }

                        // Now the tail: XX is the interval holding endDate. If endDate is inside
                        // its window, a piece from the window start to endDate is added.
                        CurrentLVIndex = this._Information.GetCurrentIndex(endDate);
                        cTime = endDate - this._Information.StartDate;
                        // Example: intervalMs 60000 and endDate 185 s after the measurement start
                        // give XX = 3, a window start at 180 s and a piece from 180 s to endDate.
                        long XX = (long)(cTime.TotalMilliseconds / intervalMs);
                        LeqStartDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, XX * intervalMs);
                        LeqEndDate = Common.AddDateTimeSampling(this._Information.MachineName, LeqStartDate, this._Information.GetTimeSetting);
                        LeqEndDate = LeqEndDate.AddMilliseconds(-1);
                        if (LeqStartDate <= endDate && LeqEndDate >= endDate)
                        {
                            item = new SupDataItem();
                            item.StartDate = LeqStartDate;
                            item.EndDate = endDate;
                            if (marker)
                                this._Information.UserMarkerList.AddItem(item, invalid);
                            else
                                this._Information.InvalidList.AddItem(item, invalid);
                            DataCount--;
                        }
                        // When the partial first and last pieces used up the count, no whole
                        // windows remain to add.
                        if (DataCount <= 0)
                            return;

                        // The count is recomputed from interval i to endDate with a margin of 2.
                        // The loop ends early through the date check once an interval starts after
                        // endDate.
                        LeqStartDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, i * intervalMs);
                        cTime = endDate - LeqStartDate;
                        DataCount = (long)(cTime.TotalMilliseconds / intervalMs) + 2;
                        long j;
                        for (j = 0; j < DataCount; j++)
                        {
                            item = new SupDataItem();
                            item.StartDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, i * intervalMs);
                            LeqEndDate = Common.AddDateTimeSampling(this._Information.MachineName, item.StartDate, this._Information.GetTimeSetting);
                            // Windows are clipped to endDate so no piece runs past the selection.
                            if (LeqEndDate > endDate)
                                LeqEndDate = endDate;
                            if (endDate < item.StartDate)
                                return;
                            // The inclusive end is one millisecond before the window end, or
                            // before endDate when clipped, so consecutive pieces do not share a
                            // millisecond.
                            item.EndDate = LeqEndDate.AddMilliseconds(-1);
                            if (marker)
                                this._Information.UserMarkerList.AddItem(item, invalid);
                            else
                                this._Information.InvalidList.AddItem(item, invalid);
                            i++;
                        }
                        return;
                    }
                    else
                    {
                        // Non-Leq data. SXA1RT with a set sampling cycle and an interval takes its
                        // piece bounds from CheckDataRange. SXA1RT otherwise, and the other
                        // machines, use the plain interval grid.
                        if (this._Information.MachineName == MachineType.SXA1RT &&
                            this._Information.SamplingCycle != "Off" &&
                            this._Information.GetIntervalTime > 0)
                        {
                            bool islastInvalid = false;
                            // Both ends are snapped to SXA1RT record times. maxLeqEndDate keeps
                            // the snapped end as the upper bound for every piece below.
                            LeqStartDate = this._Information.GetSXA1RTDate(startDate);
                            LeqEndDate = this._Information.GetSXA1RTDate(endDate);
                            if (this._Information.MeasurementMode == StoreMeasurementMode.Leq)
                            {
                                double sampling = Common.StringTimeDoubleParse(this._Information.SamplingCycle);
                                double time = Common.StringTimeDoubleParse(this._Information.TimeSetting);
                                if (sampling > time)
                                {
                                    if (LeqEndDate == LeqStartDate)
                                    {
                                        LeqEndDate = LeqEndDate.AddMilliseconds(time);
                                        if (DataCount == 0)
                                        {
                                            islastInvalid = true;
                                            DataCount = 1;
                                        }
                                    }
                                }
                            }
                            TimeSpan span = LeqEndDate - LeqStartDate;
                            DateTime maxLeqEndDate = LeqEndDate;
                            if (this._Information.MeasurementMode == StoreMeasurementMode.Leq &&
                                span.TotalMilliseconds <= Common.StringTimeDoubleParse(this._Information.SamplingCycle))
                            {
                                SupDataItem startSup = this._Information.CheckDataRange(LeqStartDate);
                                SupDataItem endSup = this._Information.CheckDataRange(LeqStartDate.AddMilliseconds(intervalMs));
                                if (startSup.EndDate <= LeqStartDate &&
                                    endSup.StartDate >= LeqEndDate && !islastInvalid)
                                {
                                    DataCount = 0;
                                }
                            }
                            // The loop adds DataCount pieces. The first starts at the snapped
                            // start; each later one starts one interval after the previous start
                            // unless CheckDataRange shows that start lies past the range it
                            // belongs to.
                            i = 0;
                            lastLVDateTime = DateTime.MinValue;
                            double period = Common.StringTimeDoubleParse(this._Information.SamplingCycle);
                            for (long count = 0; count < DataCount; count++)
                            {
                                item = new SupDataItem();
                                if (count == 0)
                                {
                                    item.StartDate = LeqStartDate;
                                    lastLVDateTime = item.StartDate;
                                    SupDataItem mrk = this._Information.CheckDataRange(LeqStartDate);
                                    if (mrk.EndDate < maxLeqEndDate)
                                    {
                                        if (this._Information.MeasurementMode == StoreMeasurementMode.Leq)
                                        {
                                            if (mrk.StartDate <= LeqStartDate &&
                                                mrk.EndDate >= LeqStartDate)
                                            {
                                                lastLVDateTime = mrk.StartDate;
                                                LeqEndDate = mrk.StartDate.AddMilliseconds(period);
                                            }
                                            else
                                            {

                                                period = Common.StringTimeDoubleParse(this._Information.SamplingCycle);
                                                item.StartDate = mrk.StartDate.AddMilliseconds(intervalMs);
                                                lastLVDateTime = item.StartDate;
                                                LeqEndDate = item.StartDate.AddMilliseconds(period);
                                            }
                                        }
                                    }
                                    else
                                        LeqEndDate = maxLeqEndDate;
                                }
                                else
                                {
                                    // A later piece starts one interval after the previous start.
                                    // If the range found for that time ends before it, the piece
                                    // is moved to one interval after that range's start.
                                    item.StartDate = Common.AddDateTimeSampling(this._Information.MachineName, lastLVDateTime, intervalMs);
                                    lastLVDateTime = item.StartDate;
                                    SupDataItem mrk = this._Information.CheckDataRange(item.StartDate);
                                    if (mrk.EndDate < item.StartDate)
                                    {
                                        item.StartDate = Common.AddDateTimeSampling(this._Information.MachineName, mrk.StartDate, intervalMs);
                                    }
                                    // A piece ends at the end of its data range, but never past
                                    // the snapped selection end.
                                    if (mrk.EndDate < maxLeqEndDate)
                                    {
                                        LeqEndDate = mrk.EndDate;
                                    }
                                    else
                                    {
                                        LeqEndDate = maxLeqEndDate;
                                    }
                                }
                                if (count == DataCount - 1 &&
                                    MaxLeqEndDate != DateTime.MinValue)
                                {
                                    if (LeqEndDate > MaxLeqEndDate)
                                        LeqEndDate = MaxLeqEndDate;
                                }
                                // Inclusive end, one millisecond before the computed end.
                                item.EndDate = LeqEndDate.AddMilliseconds(-1);
                                // Pieces starting after the selection end are not added, and the
                                // method stops there.
                                if (endDate < item.StartDate)
                                    return;
                                if (marker)
                                    this._Information.UserMarkerList.AddItem(item, invalid);
                                else
                                    this._Information.InvalidList.AddItem(item, invalid);
                                i++;
                            }
                            return;
                        }
                        else if (this._Information.MachineName == MachineType.SXA1RT)
                        {
                            // The window of interval i is [start, start + time setting]. If
                            // startDate is not inside it, the first window considered is the next
                            // interval's.
                            LeqStartDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, i * intervalMs);
                            LeqEndDate = Common.AddDateTimeSampling(this._Information.MachineName, LeqStartDate, this._Information.GetTimeSetting);
                            if (LeqStartDate <= startDate &&
                                LeqEndDate >= startDate)
                            {
                                LeqStartDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, CurrentLVIndex * SamplingCycle);
                            }
                            else
                            {
                                i++;
                                LeqStartDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, i * intervalMs);
                                LeqEndDate = Common.AddDateTimeSampling(this._Information.MachineName, LeqStartDate, this._Information.GetTimeSetting);

                                // After moving to the next interval, nothing is added unless the
                                // selection ends inside that window or covers it completely.
                                if (!(LeqStartDate <= endDate && LeqEndDate >= endDate) &&
                                    !(startDate < LeqStartDate && endDate > LeqEndDate))
                                    return;
                            }
                            // lastLVDateTime is reset to MinValue, so every piece in the loop
                            // starts on the interval grid at StartDate + i × intervalMs.
                            lastLVDateTime = DateTime.MinValue;
                            for (long count = 0; count < DataCount; count++)
                            {
                                item = new SupDataItem();
                                if (count == 0 && lastLVDateTime != DateTime.MinValue)
                                    item.StartDate = lastLVDateTime;
                                else
                                    item.StartDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, i * intervalMs);
                                // Pieces here cover whole windows of GetTimeSetting milliseconds
                                // and are not clipped to endDate. Only the start check stops the
                                // loop. Example: intervalMs 600000, time setting 60000 and i = 3
                                // give a piece from 30:00 to 30:59.999 after the start.
                                LeqEndDate = Common.AddDateTimeSampling(this._Information.MachineName, item.StartDate, this._Information.GetTimeSetting);
                                if (count == DataCount - 1 && lastLVDateTime != DateTime.MinValue)
                                {
                                    if (LeqEndDate > MaxLeqEndDate)
                                        LeqEndDate = MaxLeqEndDate;
                                }
                                if (endDate < item.StartDate)
                                    return;
                                item.EndDate = LeqEndDate.AddMilliseconds(-1);
                                if (marker)
                                    this._Information.UserMarkerList.AddItem(item, invalid);
                                else
                                    this._Information.InvalidList.AddItem(item, invalid);
                                i++;
                            }
                            return;
                        }
                        else
                        {
                            // Same window logic as the SXA1RT branch just above, for the remaining
                            // listed machines.
                            LeqStartDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, i * intervalMs);
                            LeqEndDate = Common.AddDateTimeSampling(this._Information.MachineName, LeqStartDate, this._Information.GetTimeSetting);
                            if (LeqStartDate <= startDate &&
                                LeqEndDate >= startDate)
                            {
                                LeqStartDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, CurrentLVIndex * SamplingCycle);
                            }
                            else
                            {
                                i++;
                                LeqStartDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, i * intervalMs);
                                LeqEndDate = Common.AddDateTimeSampling(this._Information.MachineName, LeqStartDate, this._Information.GetTimeSetting);

                                if (!(LeqStartDate <= endDate && LeqEndDate >= endDate) &&
                                    !(startDate < LeqStartDate && endDate > LeqEndDate))
                                    return;
                            }
                            lastLVDateTime = DateTime.MinValue;
                            for (long count = 0; count < DataCount; count++)
                            {
                                item = new SupDataItem();
                                if (count == 0 && lastLVDateTime != DateTime.MinValue)
                                    item.StartDate = lastLVDateTime;
                                else
                                    item.StartDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, i * intervalMs);
                                LeqEndDate = Common.AddDateTimeSampling(this._Information.MachineName, item.StartDate, this._Information.GetTimeSetting);
                                if (count == DataCount - 1 && lastLVDateTime != DateTime.MinValue)
                                {
                                    if (LeqEndDate > MaxLeqEndDate)
                                        LeqEndDate = MaxLeqEndDate;
                                }
                                if (endDate < item.StartDate)
                                    return;
                                item.EndDate = LeqEndDate.AddMilliseconds(-1);
                                if (marker)
                                    this._Information.UserMarkerList.AddItem(item, invalid);
                                else
                                    this._Information.InvalidList.AddItem(item, invalid);
                                i++;
                            }
                            return;
                        }
                    }
                }
            }
            // SXA1RT with recorded interval gaps: the range ends are found through
            // SXA1IntervalList, then the range is split so that no piece spans one of the listed
            // gaps.
            if (this._Information.MachineName == MachineType.SXA1RT && this._Information.SXA1IntervalList.Count > 0)
            {
                // A found range with StartDate equal to EndDate is treated as "no interval data
                // here", and the start is then computed from the record index. Otherwise the piece
                // starts at the end of the found range.
                SupDataItem intervalSup = new SupDataItem();
                intervalSup = this._Information.SXA1IntervalList.IsExistSXA1Data(startDate, SamplingCycle);
                TimeSpan intervalTime = this._Information.SXA1IntervalList.IsInvalidTime(startDate, SamplingCycle);
                if (intervalSup.StartDate == intervalSup.EndDate)
                {
                    if (_Information.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        // Leq data uses the SXA1RT record index plus the extra time from
                        // IsInvalidTime. Other modes use the plain index × SamplingCycle.
                        CurrentLVIndex = this._Information.GetSXA1RTIndex(startDate);
                        LeqStartDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, CurrentLVIndex * SamplingCycle);
                        LeqStartDate = LeqStartDate.AddMilliseconds(intervalTime.TotalMilliseconds);
                    }
                    else
                    {
                        CurrentLVIndex = this._Information.GetCurrentIndex(startDate);
                        LeqStartDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, CurrentLVIndex * SamplingCycle);
                    }
                }
                else
                    LeqStartDate = intervalSup.EndDate;
                // The end side mirrors the start, but looks up the range holding endDate with
                // IsExistData.
                intervalSup = this._Information.SXA1IntervalList.IsExistData(endDate);
                intervalTime = this._Information.SXA1IntervalList.IsInvalidTime(endDate, SamplingCycle);
                if (intervalSup.StartDate == intervalSup.EndDate)
                {
                    if (_Information.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        CurrentLVIndex = this._Information.GetSXA1RTIndex(endDate);
                        LeqEndDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, CurrentLVIndex * SamplingCycle);
                        LeqEndDate = LeqEndDate.AddMilliseconds(intervalTime.TotalMilliseconds);
                    }
                    else
                    {
                        CurrentLVIndex = this._Information.GetCurrentIndex(endDate);
                        LeqEndDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, CurrentLVIndex * SamplingCycle);
                    }
                    // One SamplingCycle is added so the range covers the whole last record, not
                    // just its start time.
                    LeqEndDate = LeqEndDate.AddMilliseconds(SamplingCycle);
                }
                else
                {
                    LeqEndDate = intervalSup.StartDate;
                    LeqEndDate = LeqEndDate.AddMilliseconds(SamplingCycle);
                }

                bool lastDataNoFind = false;
                // Each listed gap that lies fully inside [LeqStartDate, LeqEndDate] closes the
                // current piece and moves the start to the gap's end. Gaps are taken in list
                // order.
                for (int idx = 0; idx < this._Information.SXA1IntervalList.Count; idx++)//間にインターバルがあるとき
                {
                    if (LeqStartDate <= this._Information.SXA1IntervalList[idx].StartDate &&//1.インターバル区間が含まれる
                        LeqEndDate >= this._Information.SXA1IntervalList[idx].EndDate)
                    {
                        item = new SupDataItem();
                        item.StartDate = LeqStartDate;
                        // The piece ends one sampling cycle after the gap start, minus 1 ms.
                        // Example: a gap starting at 10:15:00 with a 1000 ms cycle ends the piece
                        // at 10:15:00.999.
                        item.EndDate = this._Information.SXA1IntervalList[idx].StartDate.AddMilliseconds(this._Information.GetSamplingCycle);
                        item.EndDate = item.EndDate.AddMilliseconds(-1);
                        if (marker)
                            this._Information.UserMarkerList.AddItem(item, invalid);
                        else
                            this._Information.InvalidList.AddItem(item, invalid);
                        LeqStartDate = this._Information.SXA1IntervalList[idx].EndDate;
                        lastDataNoFind = false;
                    }
                }
                // Adds what is left after the last gap. If the start passed the end, nothing more
                // is added.
                if (!lastDataNoFind && LeqStartDate <= LeqEndDate)
                {
                    item = new SupDataItem();
                    item.StartDate = LeqStartDate;
                    item.EndDate = LeqEndDate;
                    // A zero-length remainder is widened to one sampling cycle so it covers one
                    // record.
                    if (LeqStartDate == LeqEndDate)
                    {
                        item.EndDate = LeqEndDate.AddMilliseconds(SamplingCycle);
                    }
                    item.EndDate = item.EndDate.AddMilliseconds(-1);
                    // When both ends of the piece fall inside interval data, the selection as
                    // chosen is stored instead, with its end made inclusive.
                    if (this._Information.SXA1IntervalList.IsExistSXA1(item.StartDate, SamplingCycle) &&
                        this._Information.SXA1IntervalList.IsExist(item.EndDate))
                    {
                        item.StartDate = startDate;
                        item.EndDate = endDate;
                        item.EndDate = item.EndDate.AddMilliseconds(-1);
                    }
                    if (marker)
                        this._Information.UserMarkerList.AddItem(item, invalid);
                    else
                        this._Information.InvalidList.AddItem(item, invalid);
                    return;
                }
            }
            else
            {
                item = new SupDataItem();
                // Fallback: a single range from the start of the record holding startDate to the
                // end of the record holding endDate.
                CurrentLVIndex = this._Information.GetCurrentIndex(startDate);
                item.StartDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, CurrentLVIndex * SamplingCycle);
                LeqEndDate = Common.AddDateTimeSampling(this._Information.MachineName, item.StartDate, this._Information.GetSamplingCycle);
                // If startDate lies beyond the end of that record and an interval is set, the
                // range starts at the next record instead.
                if (startDate > LeqEndDate && this._Information.GetIntervalTime > 0)
                    item.StartDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, (CurrentLVIndex + 1) * SamplingCycle);
                CurrentLVIndex = this._Information.GetCurrentIndex(endDate);
                // Example: StartDate 10:00:00, a 1000 ms cycle, endDate 10:00:05.7 and an index of
                // 5 from GetCurrentIndex give an end of 10:00:05.999.
                item.EndDate = Common.AddDateTimeSampling(this._Information.MachineName, this._Information.StartDate, CurrentLVIndex * SamplingCycle + this._Information.GetSamplingCycle);
                item.EndDate = item.EndDate.AddMilliseconds(-1);
                if (marker)
                    this._Information.UserMarkerList.AddItem(item, invalid);
                else
                    this._Information.InvalidList.AddItem(item, invalid);
                return;
            }
        }
        /// <summary>
        /// For each flag set in dSup, every range of the matching list is passed to InvalidArea
        /// with invalid = true. Several flags add the ranges of several lists, and overlapping
        /// ranges are each added.
        /// </summary>
        public void MarkerToInvalidArea(DataSup dSup)
        {
            int idx;
            if ((dSup & DataSup.Marker1) == DataSup.Marker1)
            {
                for (idx = 0; idx < _Information.Marker1List.Count; idx++)
                {
                    this.InvalidArea(_Information.Marker1List[idx].StartDate, _Information.Marker1List[idx].EndDate, true);
                }
            }
            if ((dSup & DataSup.Marker2) == DataSup.Marker2)
            {
                for (idx = 0; idx < _Information.Marker2List.Count; idx++)
                {
                    this.InvalidArea(_Information.Marker2List[idx].StartDate, _Information.Marker2List[idx].EndDate, true);
                }
            }
            if ((dSup & DataSup.Marker3) == DataSup.Marker3)
            {
                for (idx = 0; idx < _Information.Marker3List.Count; idx++)
                {
                    this.InvalidArea(_Information.Marker3List[idx].StartDate, _Information.Marker3List[idx].EndDate, true);
                }
            }
            if ((dSup & DataSup.Marker4) == DataSup.Marker4)
            {
                for (idx = 0; idx < _Information.Marker4List.Count; idx++)
                {
                    this.InvalidArea(_Information.Marker4List[idx].StartDate, _Information.Marker4List[idx].EndDate, true);
                }
            }
            // Reads UserMarkerList while InvalidArea adds only to InvalidList, so the loop bound
            // stays fixed.
            if ((dSup & DataSup.UserMarker) == DataSup.UserMarker)
            {
                for (idx = 0; idx < _Information.UserMarkerList.Count; idx++)
                {
                    this.InvalidArea(_Information.UserMarkerList[idx].StartDate, _Information.UserMarkerList[idx].EndDate, true);
                }
            }
            // Pause ranges go through the same grid alignment as marker ranges.
            if ((dSup & DataSup.Pause) == DataSup.Pause)
            {
                for (idx = 0; idx < _Information.PauseDataList.Count; idx++)
                {
                    this.InvalidArea(_Information.PauseDataList[idx].StartDate, _Information.PauseDataList[idx].EndDate, true);
                }
            }
        }

        /// <summary>
        /// カットダウンデータの読み込み
        /// </summary>
        public void CutDownDataRead(string fileName, DateTime startDate, DateTime endDate, CutDownType cIndex)
        {
            // Loads the window [startDate, endDate] of one cut-down file into the already created
            // list for cIndex. The start index is the record index of startDate, scaled to the
            // point index of that list. The table must already hold cIndex.
            long LvIndex;
            // For SXA1RT Leq data with interval gaps, the index comes from GetSXA1RTIndex. When
            // startDate lies in interval data it is moved back by 500 records, never below 0.
            if (this._Information.MachineName == MachineType.SXA1RT &&
                this._Information.MeasurementMode == StoreMeasurementMode.Leq &&
                this._Information.SXA1IntervalList.Count > 0)
            {
                LvIndex = this._Information.GetSXA1RTIndex(startDate);
                DateTime date = this._Information.GetSXA1RTDate(startDate);
                if (this._Information.SXA1IntervalList.IsExist(startDate))
                {
                    LvIndex -= 500;
                    if (LvIndex < 0)
                        LvIndex = 0;
                }
            }
            else if (this._Information.MachineName == MachineType.SXA1RT &&
                this._Information.MeasurementMode == StoreMeasurementMode.Leq)
            {
                LvIndex = this._Information.GetCurrentIndex(startDate);
            }
            else
            {
                LvIndex = this._Information.GetCurrentIndex(startDate);
            }
            if (cIndex == CutDownType.CutDown2)
            {
                // Each block of CutDown2 records is written as two points, so record index /
                // CutDown2 × 2 gives the point index. Integer division truncates first: with
                // CutDown2 = 600, records 12000 to 12599 all map to point 40. CutDown2 must be
                // nonzero.
                LvIndex = (int)(LvIndex / (AS60Config.Instance().ApplicationConfig.CutDown2)*2);
                _CutDown[cIndex].LoadFromFile(fileName, LvIndex, startDate, endDate, _Information.DataItem, cIndex);
            }
            else if (cIndex == CutDownType.CutDown3)
            {
                // Same scaling with the CutDown3 block size.
                LvIndex = (int)(LvIndex / (AS60Config.Instance().ApplicationConfig.CutDown3) * 2);
                _CutDown[cIndex].LoadFromFile(fileName, LvIndex, startDate, endDate, _Information.DataItem, cIndex);
            }
            else
            {
                // CutDown1 and CutDown4 are read with the raw record index through the overload
                // that takes the information object.
                _CutDown[cIndex].LoadFromFile(fileName, LvIndex, _Information);
            }
        }
        /// <summary>
        /// Returns a copy of the last point of list index, moved forward by half a block of
        /// sampling cycles. That is the gap between the two points of a pair written by
        /// AS60CutDownData, so a graph line can reach the end of the last block. CutDown4 moves by
        /// one cycle. Example: CutDown1 = 60 and a 100 ms cycle add 3000 ms. An empty list returns
        /// a new item with no values.
        /// </summary>
        public AS60ConversionItem LastData(CutDownType index)
        {
            AS60ConversionItem item = new AS60ConversionItem();
            int cnt = CutDown[index].Count - 1;
            if (cnt >= 0)
            {
                item.EventDateTime = CutDown[index][cnt].EventDateTime;
                item.MeasTime = CutDown[index][cnt].MeasTime;
                item.Supplement = CutDown[index][cnt].Supplement;
                foreach (CalcItemsBase calc in _Information.DataItem.Items)
                {
                    // Values are copied by index only, for every data item of the information
                    // object.
                    item.Add(calc.Index,CutDown[index][cnt].GetCalcItems(calc.Index));
                }
                int ct;
                if (index == CutDownType.CutDown1)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown1 / 2;
                else if (index == CutDownType.CutDown2)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown2 / 2;
                else if (index == CutDownType.CutDown3)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown3 / 2;
                else
                    ct = 1;
                item.EventDateTime = item.EventDateTime.AddMilliseconds(this._Information.GetSamplingCycle * ct);
            }
            return item;
        }
        /// <summary>
        /// Like the first LastData, but only the items returned by OctaveData for the display kind
        /// and the LyOn switch are copied. Each value is looked up by index and octave and added by
        /// index.
        /// </summary>
        public AS60ConversionItem LastData(CutDownType index, DataDisplayKind idx, bool LyOn)
        {
            AS60ConversionItem item = new AS60ConversionItem();
            int cnt = CutDown[index].Count - 1;
            if (cnt >= 0)
            {
                item.EventDateTime = CutDown[index][cnt].EventDateTime;
                item.MeasTime = CutDown[index][cnt].MeasTime;
                item.Supplement = CutDown[index][cnt].Supplement;
                foreach (CalcItemsBase calc in CutDown[index][cnt].OctaveData(this.InformationData, idx, LyOn))
                {
                    item.Add(calc.Index, CutDown[index][cnt].GetCalcItems(calc.Index, calc.Octave));
                }
                int ct;
                // ct is half the block size, truncated: CutDown2 = 601 gives 300. CutDown4 uses
                // one sampling cycle.
                if (index == CutDownType.CutDown1)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown1 / 2;
                else if (index == CutDownType.CutDown2)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown2 / 2;
                else if (index == CutDownType.CutDown3)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown3 / 2;
                else
                    ct = 1;
                item.EventDateTime = item.EventDateTime.AddMilliseconds(this._Information.GetSamplingCycle * ct);
            }
            return item;
        }
        /// <summary>
        /// VX55RT/VX57RT variant: items come from VX55RTOctaveData and are added with their octave,
        /// so two items that share an index stay separate.
        /// </summary>
        public AS60ConversionItem LastDataVX55_57RT(CutDownType index, DataDisplayKind idx)
        {
            AS60ConversionItem item = new AS60ConversionItem();
            int cnt = CutDown[index].Count - 1;
            if (cnt >= 0)
            {
                item.EventDateTime = CutDown[index][cnt].EventDateTime;
                item.MeasTime = CutDown[index][cnt].MeasTime;
                item.Supplement = CutDown[index][cnt].Supplement;
                foreach (CalcItemsBase calc in CutDown[index][cnt].VX55RTOctaveData(this.InformationData, idx))
                {
                    item.Add(calc.Index, calc.Octave, CutDown[index][cnt].GetCalcItems(calc.Index, calc.Octave));
                }
                int ct;
                if (index == CutDownType.CutDown1)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown1 / 2;
                else if (index == CutDownType.CutDown2)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown2 / 2;
                else if (index == CutDownType.CutDown3)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown3 / 2;
                else
                    ct = 1;
                item.EventDateTime = item.EventDateTime.AddMilliseconds(this._Information.GetSamplingCycle * ct);
            }
            return item;
        }
        /// <summary>
        /// Copies the single value named by iIndex and aIndex from the last point, then shifts the
        /// time the same way as the other overloads.
        /// </summary>
        public AS60ConversionItem LastData(CutDownType index, DataKind iIndex, DataAdditionKind aIndex)
        {
            AS60ConversionItem item = new AS60ConversionItem();
            int cnt = CutDown[index].Count - 1;
            if (cnt >= 0)
            {
                item.EventDateTime = CutDown[index][cnt].EventDateTime;
                item.MeasTime = CutDown[index][cnt].MeasTime;
                item.Supplement = CutDown[index][cnt].Supplement;
                item.Add(iIndex, aIndex, CutDown[index][cnt].GetCalcItems(iIndex, aIndex));
                int ct;
                if (index == CutDownType.CutDown1)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown1 / 2;
                else if (index == CutDownType.CutDown2)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown2 / 2;
                else if (index == CutDownType.CutDown3)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown3 / 2;
                else
                    ct = 1;
                item.EventDateTime = item.EventDateTime.AddMilliseconds(this._Information.GetSamplingCycle * ct);
            }
            return item;
        }
        /// <summary>
        /// Copies the values that VibrationData lists for one vibration channel, keyed by index and
        /// octave.
        /// </summary>
        public AS60ConversionItem LastData(CutDownType index, VibrationChannel channelIdx)
        {
            AS60ConversionItem item = new AS60ConversionItem();
            int cnt = CutDown[index].Count - 1;
            if (cnt >= 0)
            {
                item.EventDateTime = CutDown[index][cnt].EventDateTime;
                item.MeasTime = CutDown[index][cnt].MeasTime;
                item.Supplement = CutDown[index][cnt].Supplement;
                foreach (CalcItemsBase idx in _Information.DataItem.VibrationData(this._Information, channelIdx))
                {
                    item.Add(idx.Index, idx.Octave, CutDown[index][cnt].GetCalcItems(idx.Index, idx.Octave));
                }
                int ct;
                if (index == CutDownType.CutDown1)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown1 / 2;
                else if (index == CutDownType.CutDown2)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown2 / 2;
                else if (index == CutDownType.CutDown3)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown3 / 2;
                else
                    ct = 1;
                item.EventDateTime = item.EventDateTime.AddMilliseconds(this._Information.GetSamplingCycle * ct);
            }
            return item;
        }
        /// <summary>
        /// VM55/VM57 variant: VM55_57Data selects the items for the channel and addition kind.
        /// </summary>
        public AS60ConversionItem LastData(CutDownType index, VibrationChannel channelIdx, DataAdditionKind dak)
        {
            AS60ConversionItem item = new AS60ConversionItem();
            int cnt = CutDown[index].Count - 1;
            if (cnt >= 0)
            {
                item.EventDateTime = CutDown[index][cnt].EventDateTime;
                item.MeasTime = CutDown[index][cnt].MeasTime;
                item.Supplement = CutDown[index][cnt].Supplement;
                foreach (CalcItemsBase idx in _Information.DataItem.VM55_57Data(this._Information, channelIdx, dak))
                {
                    item.Add(idx.Index, idx.Octave, CutDown[index][cnt].GetCalcItems(idx.Index, idx.Octave));
                }
                int ct;
                if (index == CutDownType.CutDown1)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown1 / 2;
                else if (index == CutDownType.CutDown2)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown2 / 2;
                else if (index == CutDownType.CutDown3)
                    ct = AS60Config.Instance().ApplicationConfig.CutDown3 / 2;
                else
                    ct = 1;
                item.EventDateTime = item.EventDateTime.AddMilliseconds(this._Information.GetSamplingCycle * ct);
            }
            return item;
        }

        /// <summary>
        /// Rewrites fileName in place so that each record's flags reflect the current supplement
        /// lists. The original is moved to a .da_ file, read back from there and written again
        /// under the original name.
        /// </summary>
        public void SaveToDataFile(string fileName)
        {
            long index;
            string tempFileName, destFileName;

            AS60ConversionReadFile readFile = new AS60ConversionReadFile();
            AS60ConversionWriteFile writeFile = new AS60ConversionWriteFile();

            // Example: C:\data\m01.dat gives C:\data\m01.da_. Only the extension is replaced.
            tempFileName = Path.GetDirectoryName(fileName) + @"\";
            tempFileName = tempFileName + Path.GetFileNameWithoutExtension(fileName) + ".da_";
            destFileName = fileName;

            // The target must exist and no .da_ file may be left from an earlier run; both cases
            // throw NonFile before any file is touched.
            if (!File.Exists(destFileName))
                throw new StoreDataException(StoreError.NonFile);
            if (File.Exists(tempFileName))
                throw new StoreDataException(StoreError.NonFile);

            // From this move on, the finally block puts the original back whenever the rewrite
            // does not finish.
            System.IO.File.Move(destFileName, tempFileName);
            bool completed = false;
            try
            {
                if (!readFile.LoadFromFile(tempFileName, this._Information.DataItem))
                    throw new StoreDataException(StoreError.NonFile);
                // The new file gets the same store type, item count and record count as the
                // original.
                if (!writeFile.SaveToFile(destFileName, readFile.StoreType, readFile.DataItemCount, readFile.DataCount))
                    throw new StoreDataException(StoreError.NonFile);
                for (index = 0; index < readFile.DataCount; index++)
                {
                    AS60ConversionItem item = readFile.ReadItem();
                    // GetSupplement combines the record's stored flags with the current lists for
                    // its time.
                    item.Supplement = this._Information.GetSupplement(item.EventDateTime, item.Supplement);
                    writeFile.WriteItem(item);
                    // At index 0, 100, 200 and so on, the writer is flushed and a full garbage
                    // collection is run and waited for.
                    if (index % 100 == 0)
                    {
                        writeFile.Flush();
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                }
                readFile.Close();
                // A failing Close counts as failure too, so completed stays false and EndRewrite
                // restores the original.
                if (!writeFile.Close())
                    throw new StoreDataException(StoreError.NonFile);
                // Set only after every record is written and both files are closed.
                completed = true;
            }
            finally
            {
                EndRewrite(completed, tempFileName, destFileName, readFile, writeFile);
            }

        }
        /// <summary>
        /// Ends a rewrite of fileName whose original was moved to tempFileName. On success the .da_
        /// copy is deleted; otherwise both files are closed and the copy is moved back under the
        /// original name.
        /// </summary>
        private static void EndRewrite(bool completed, string tempFileName, string fileName, AS60ConversionReadFile readFile, AS60ConversionWriteFile writeFile)
        {
            // On success only the .da_ copy is removed. If it is already gone, nothing happens.
            if (completed)
            {
                if (File.Exists(tempFileName))
                    File.Delete(tempFileName);
            }
            else if (File.Exists(tempFileName))
            {
                // readFile can be null in the merge methods, which create it inside the try.
                if (readFile != null)
                    readFile.Close();
                // The writer is closed before the partial output is deleted, so the file is no
                // longer held open by it.
                writeFile.Close();
                if (File.Exists(fileName))
                    File.Delete(fileName);
                // The .da_ copy goes back under the original name, so a failed rewrite leaves the
                // file as it was before the call.
                File.Move(tempFileName, fileName);
            }
        }

        /// <summary>
        /// Writes _Items to a new file without the .da_ copy used by the other writers. The header
        /// records DataType, an item count of 1 and the caller's dataCount, not _Items.Count.
        /// </summary>
        public void SaveToTempDataFile(string fileName,int dataCount)
        {

            int index;
            string destFileName;
            destFileName = fileName;

            AS60ConversionWriteFile writeFile = new AS60ConversionWriteFile();
            if (!writeFile.SaveToFile(destFileName, this._Information.DataType,1, dataCount))
                throw new StoreDataException(StoreError.NonFile);
            // Records are written in list order as stored, with no flag update.
            for (index = 0; index < _Items.Count; index++)
            {
                writeFile.WriteItem(_Items[index]);
            }
            writeFile.Close();
        }
        /// <summary>
        /// Joins two measurements: sourcefileName (day one) is rewritten in place with
        /// destfileName's records appended after a NoData gap fill. Day-one records that end after
        /// startDate2 are left out. Appended records are re-stamped one schedule step apart. Flags
        /// for day two come from AddInfo. Over/under and marker lists are rebuilt through
        /// SupDataMerge.
        /// </summary>
        public void MergeDataFileBack(DateTime startDate1, DateTime endDate1,
            DateTime startDate2, DateTime endDate2,
            string sourcefileName,  string destfileName, AS60ConversionInformation AddInfo)
        {
            long index;
            string tempFileName, destFileName;
            long date1cnt;                  // 1日目のデータ件数
            DateTime Date, XDate;         // 日付一時保存用
            int date2FillCnt = 0;           // 埋めるデータ件数
            double schedule;
            // Created inside the try so EndRewrite can tell, by null, whether it was ever opened.
            AS60ConversionReadFile readFile = null;
            AS60ConversionWriteFile writeFile = new AS60ConversionWriteFile();

            tempFileName = Path.GetDirectoryName(sourcefileName) + @"\";
            tempFileName = tempFileName + Path.GetFileNameWithoutExtension(sourcefileName) + ".da_";
            destFileName = sourcefileName;

            // No existence checks are made here: a missing source or an existing .da_ file makes
            // File.Move throw before the try, so EndRewrite does not run.
            System.IO.File.Move(destFileName, tempFileName);
            bool completed = false;

            // schedule is the time between records: the interval when one is set, otherwise the
            // sampling cycle. Example: an interval of 60000 ms steps each re-stamped record by one
            // minute.
            if (this._Information.GetIntervalTime > 0)
                schedule = this._Information.GetIntervalTime;
            else
                schedule = this._Information.GetSamplingCycle;

            try
            {
                readFile = new AS60ConversionReadFile();
                if (!readFile.LoadFromFile(tempFileName, this._Information.DataItem))
                    throw new StoreDataException(StoreError.NonFile);
                if (!writeFile.SaveToFile(destFileName, readFile.StoreType, readFile.DataItemCount, readFile.DataCount))
                    throw new StoreDataException(StoreError.NonFile);
                // tempInfo is built from _Information before the lists below are cleared. Day-one
                // flags are read from tempInfo, while SupDataMerge refills the cleared lists from
                // the flags it is fed.
                TempSupInfo tempInfo = new TempSupInfo(this._Information);
                this._Information.OverDataList.Clear();
                this._Information.UnderDataList.Clear();
                this._Information.Marker1List.Clear();
                this._Information.Marker2List.Clear();
                this._Information.Marker3List.Clear();
                this._Information.Marker4List.Clear();

                // The merge is fed every record in output order, and its periods are closed before
                // the gap and at the end, so ranges do not run across the join.
                SupDataMerge merge = new SupDataMerge(this._Information, schedule);
                merge.init();
                Date = startDate1;
                date1cnt = 0;
                index = 0;
                for (index = 0; index < readFile.DataCount; index++)
                {
                    AS60ConversionItem item = readFile.ReadItem();
                    XDate = item.EventDateTime;
                    DateTime endDate = XDate.AddMilliseconds(schedule);
                    // Example: schedule 1000 ms and startDate2 12:00:00. A record at 11:59:59.5
                    // ends at 12:00:00.5 and is left out. One at 11:59:59 ends exactly at 12:00:00
                    // and is kept.
                    if (endDate > startDate2)//1日目の最後の判定
                    {
                        // Records left out are still fed to the merge with their flags, so their
                        // ranges are tracked although they are not written.
                        item.Supplement = tempInfo.GetSupplement(item.EventDateTime, item.Supplement);
                        merge.setOverUnder(item);
                        merge.setSupData(item);
                        continue;
                    }
                    // date1cnt becomes index + 1 of the last kept record, and Date its time, which
                    // the gap fill and day two continue from.
                    date1cnt = index + 1;
                    Date = XDate;
                    item.EventDateTime = Date;
                    item.Supplement = tempInfo.GetSupplement(item.EventDateTime, item.Supplement);
                    merge.setOverUnder(item);
                    merge.setSupData(item);
                    writeFile.WriteItem(item);
                }
                // When day one ends before day two starts, the gap is filled with NoData records.
                // Example: endDate1 12:00:00, startDate2 12:00:05.5 and schedule 1000 give 5
                // filler records, since the count is truncated.
                if (endDate1 < startDate2)
                {//1日目の終りと2日目の始め時間の差も空白とする
                    merge.closeOverUnderPeriod();
                    merge.closePeriod();
                    merge.init();
                    date2FillCnt = (int)((startDate2 - endDate1).TotalMilliseconds / schedule);
                    for (int cnt = 0; cnt < date2FillCnt; cnt++)
                    {
                        AS60ConversionItem SpaceItem = new AS60ConversionItem();
                        Date = Date.AddMilliseconds(schedule);
                        SpaceItem.EventDateTime = Date;
                        SpaceItem.MeasTime = TimeSpan.Parse("00:00:00");
                        for (int i = 0; i < readFile.DataItemCount; i++)
                        {
                            // Every item slot is float.MinValue, the missing-value marker, with
                            // zero measuring time and the NoData flag.
                            SpaceItem.Add(this._Information.DataItem[i].Index, float.MinValue);
                        }
                        SpaceItem.Supplement = DataSup.NoData;
                        writeFile.WriteItem(SpaceItem);
                    }

                }
                // The reader is replaced, not reused. Assigning the new reader to readFile lets
                // the finally block close the day-two file.
                readFile.Close();
                readFile = new AS60ConversionReadFile();
                if (!readFile.LoadFromFile(destfileName, this._Information.DataItem))
                    throw new StoreDataException(StoreError.NonFile);
                // The header count is kept records + all day-two records, with the filler count
                // added when it is rewritten.
                date1cnt = date1cnt + readFile.DataCount;
                for (index = 0; index < readFile.DataCount; index++)
                {
                    AS60ConversionItem item = readFile.ReadItem();
                    // Day-two records are re-stamped one schedule step after the previous output
                    // time. Flags are looked up in AddInfo by the record's original time, before
                    // that time is overwritten.
                    Date = Date.AddMilliseconds(schedule);
                    item.Supplement = AddInfo.GetSupplement(item.EventDateTime, item.Supplement);
                    item.EventDateTime = Date;
                    writeFile.WriteItem(item);
                    merge.setOverUnder(item);
                    merge.setSupData(item);
                }
                merge.closeOverUnderPeriod();
                merge.closePeriod();
                // EndDate is one schedule step after the last written record, which is the end of
                // that record's span.
                this._Information.EndDate = Date.AddMilliseconds(schedule);
                // The header written at open time held day one's original count, so the real total
                // is written here.
                writeFile.DataCountReWrite(date1cnt + date2FillCnt);
                readFile.Close();
                if (!writeFile.Close())
                    throw new StoreDataException(StoreError.NonFile);
                completed = true;
            }
            finally
            {
                EndRewrite(completed, tempFileName, destFileName, readFile, writeFile);
            }

        }
        /// <summary>
        /// Same join as MergeDataFileBack, but over/under ranges for day two are built per
        /// vibration channel (three channels) by this method, and SupDataMerge gets only flags.
        /// Only the marker lists are cleared first.
        /// </summary>
        public void MergeDataFileBackVM(DateTime startDate1, DateTime endDate1,
            DateTime startDate2, DateTime endDate2,
            string sourcefileName, string destfileName, AS60ConversionInformation AddInfo)
        {
            long index;
            string tempFileName, destFileName;
            long date1cnt;                  // 1日目のデータ件数
            DateTime Date, XDate;         // 日付一時保存用
            int date2FillCnt = 0;           // 埋めるデータ件数
            double schedule;
            // Open over (p) and under (n) runs per channel. MinValue means no run is open.
            DateTime[] pChannelStartDate = new DateTime[3];
            DateTime[] pChannelEndDate = new DateTime[3];
            DateTime[] nChannelStartDate = new DateTime[3];
            DateTime[] nChannelEndDate = new DateTime[3];
            bool[] over = new bool[3];
            bool[] under = new bool[3];
            AS60ConversionReadFile readFile = null;
            AS60ConversionWriteFile writeFile = new AS60ConversionWriteFile();

            tempFileName = Path.GetDirectoryName(sourcefileName) + @"\";
            tempFileName = tempFileName + Path.GetFileNameWithoutExtension(sourcefileName) + ".da_";
            destFileName = sourcefileName;

            System.IO.File.Move(destFileName, tempFileName);
            bool completed = false;

            if (this._Information.GetIntervalTime > 0)
                schedule = this._Information.GetIntervalTime;
            else
                schedule = this._Information.GetSamplingCycle;

            try
            {
                for (index = 0; index < 3; index++)
                {
                    pChannelStartDate[index] = DateTime.MinValue;
                    pChannelEndDate[index] = DateTime.MinValue;
                    nChannelStartDate[index] = DateTime.MinValue;
                    nChannelEndDate[index] = DateTime.MinValue;
                }
                readFile = new AS60ConversionReadFile();
                if (!readFile.LoadFromFile(tempFileName, this._Information.DataItem))
                    throw new StoreDataException(StoreError.NonFile);
                if (!writeFile.SaveToFile(destFileName, readFile.StoreType, readFile.DataItemCount, readFile.DataCount))
                    throw new StoreDataException(StoreError.NonFile);
                TempSupInfo tempInfo = new TempSupInfo(this._Information);
                this._Information.Marker1List.Clear();
                this._Information.Marker2List.Clear();
                this._Information.Marker3List.Clear();
                this._Information.Marker4List.Clear();

                SupDataMerge merge = new SupDataMerge(this._Information, schedule);
                merge.init();
                Date = startDate1;
                date1cnt = 0;
                index = 0;
                for (index = 0; index < readFile.DataCount; index++)
                {
                    AS60ConversionItem item = readFile.ReadItem();
                    XDate = item.EventDateTime;
                    DateTime endDate = XDate.AddMilliseconds(schedule);
                    if (endDate > startDate2)//1日目の最後の判定
                    {
                        item.Supplement = tempInfo.GetSupplement(item.EventDateTime, item.Supplement);
                        merge.setSupData(item);
                        continue;
                    }
                    date1cnt = index + 1;
                    Date = XDate;
                    item.EventDateTime = Date;
                    item.Supplement = tempInfo.GetSupplement(item.EventDateTime, item.Supplement);
                    merge.setSupData(item);
                    writeFile.WriteItem(item);
                }
                // The gap fill matches MergeDataFileBack: truncated count, NoData records, and
                // merge periods closed before the gap.
                if (endDate1 < startDate2)
                {//1日目の終りと2日目の始め時間の差も空白とする
                    merge.closePeriod();
                    merge.init();
                    date2FillCnt = (int)((startDate2 - endDate1).TotalMilliseconds / schedule);
                    for (int cnt = 0; cnt < date2FillCnt; cnt++)
                    {
                        AS60ConversionItem SpaceItem = new AS60ConversionItem();
                        Date = Date.AddMilliseconds(schedule);
                        SpaceItem.EventDateTime = Date;
                        SpaceItem.MeasTime = TimeSpan.Parse("00:00:00");
                        for (int i = 0; i < readFile.DataItemCount; i++)
                        {
                            SpaceItem.Add(this._Information.DataItem[i].Index, float.MinValue);
                        }
                        SpaceItem.Supplement = DataSup.NoData;
                        writeFile.WriteItem(SpaceItem);
                    }

                }
                readFile.Close();
                readFile = new AS60ConversionReadFile();
                if (!readFile.LoadFromFile(destfileName, this._Information.DataItem))
                    throw new StoreDataException(StoreError.NonFile);
                date1cnt = date1cnt + readFile.DataCount;
                // Flags and per-channel over/under for day two come from AddInfo through
                // TempSupInfoVM, looked up by original record time.
                TempSupInfoVM tempSup = new TempSupInfoVM(AddInfo);
                for (index = 0; index < readFile.DataCount; index++)
                {
                    AS60ConversionItem item = readFile.ReadItem();
                    Date = Date.AddMilliseconds(schedule);
                    item.Supplement = tempSup.GetSupplement(item.EventDateTime, item.Supplement);
                    // Over/under is read before EventDateTime is overwritten below.
                    for (int i = 0; i < 3; i++)
                    {
                        over[i] = tempSup.isOver(item.EventDateTime, i);
                        under[i] = tempSup.isUnder(item.EventDateTime, i);
                    }
                    item.EventDateTime = Date;
                    writeFile.WriteItem(item);
                    for (int cIdx = 0; cIdx < 3; cIdx++)
                    {
                        // A run starts at the first over record and its end moves to that record +
                        // schedule - 1 ms. A non-over record closes it into the channel's over
                        // list. Example: schedule 1000 with over at 12:00:10 and :11 but not :12
                        // gives the range 12:00:10 to 12:00:11.999.
                        if (over[cIdx])
                        {
                            if (pChannelStartDate[cIdx] == DateTime.MinValue)
                                pChannelStartDate[cIdx] = item.EventDateTime;
                            pChannelEndDate[cIdx] = item.EventDateTime.AddMilliseconds(schedule);
                            pChannelEndDate[cIdx] = pChannelEndDate[cIdx].AddMilliseconds(-1);
                        }
                        else if (pChannelStartDate[cIdx] != DateTime.MinValue)
                        {
                            SupDataItem item1 = new SupDataItem();
                            item1.StartDate = pChannelStartDate[cIdx];
                            item1.EndDate = pChannelEndDate[cIdx];
                            // Channel position 0 to 2 is turned into a VibrationChannel by
                            // Common.IndexToVibrationChannel.
                            VibrationChannel index1 = Common.IndexToVibrationChannel(cIdx);
                            this._Information.OverDataVibrationList(index1).AddItem(item1);
                            pChannelStartDate[cIdx] = DateTime.MinValue;
                            pChannelEndDate[cIdx] = DateTime.MinValue;
                        }
                        if (under[cIdx])
                        {
                            if (nChannelStartDate[cIdx] == DateTime.MinValue)
                                nChannelStartDate[cIdx] = item.EventDateTime;
                            nChannelEndDate[cIdx] = item.EventDateTime.AddMilliseconds(schedule);
                            nChannelEndDate[cIdx] = nChannelEndDate[cIdx].AddMilliseconds(-1);
                        }
                        else if (nChannelStartDate[cIdx] != DateTime.MinValue)
                        {
                            SupDataItem item1 = new SupDataItem();
                            item1.StartDate = nChannelStartDate[cIdx];
                            item1.EndDate = nChannelEndDate[cIdx];
                            VibrationChannel index1 = Common.IndexToVibrationChannel(cIdx);
                            this._Information.UnderDataVibrationList(index1).AddItem(item1);
                            nChannelStartDate[cIdx] = DateTime.MinValue;
                            nChannelEndDate[cIdx] = DateTime.MinValue;
                        }
                    }
                    merge.setSupData(item);
                }
                // Runs still open after the last record are closed here so they are not lost.
                for (int i = 0; i < 3; i++)
                {
                    if (pChannelStartDate[i] != DateTime.MinValue)
                    {
                        SupDataItem item1 = new SupDataItem();
                        item1.StartDate = pChannelStartDate[i];
                        item1.EndDate = pChannelEndDate[i];
                        VibrationChannel index1 = Common.IndexToVibrationChannel(i);
                        this._Information.OverDataVibrationList(index1).AddItem(item1);
                    }
                    if (nChannelStartDate[i] != DateTime.MinValue)
                    {
                        SupDataItem item1 = new SupDataItem();
                        item1.StartDate = nChannelStartDate[i];
                        item1.EndDate = nChannelEndDate[i];
                        VibrationChannel index1 = Common.IndexToVibrationChannel(i);
                        this._Information.UnderDataVibrationList(index1).AddItem(item1);
                    }
                }
                merge.closePeriod();
                this._Information.EndDate = Date.AddMilliseconds(schedule);
                writeFile.DataCountReWrite(date1cnt + date2FillCnt);
                readFile.Close();
                if (!writeFile.Close())
                    throw new StoreDataException(StoreError.NonFile);
                completed = true;
            }
            finally
            {
                EndRewrite(completed, tempFileName, destFileName, readFile, writeFile);
            }
        }
        /// <summary>
        /// Same join as MergeDataFileBackVM, for four sound channels whose day-two over/under runs
        /// go to the over and under sound lists.
        /// </summary>
        public void MergeDataFileBackNL43(DateTime startDate1, DateTime endDate1,
            DateTime startDate2, DateTime endDate2,
            string sourcefileName, string destfileName, AS60ConversionInformation AddInfo)
        {
            long index;
            string tempFileName, destFileName;
            long date1cnt;                  // 1日目のデータ件数
            DateTime Date, XDate;         // 日付一時保存用
            int date2FillCnt = 0;           // 埋めるデータ件数
            double schedule;
            // Open over (main) and under (sub) runs for four sound channels. MinValue means no run
            // is open.
            DateTime[] mainStartDate = new DateTime[4];
            DateTime[] mainEndDate = new DateTime[4];
            DateTime[] subStartDate = new DateTime[4];
            DateTime[] subEndDate = new DateTime[4];
            bool[] over = new bool[4];
            bool[] under = new bool[4];
            AS60ConversionReadFile readFile = null;
            AS60ConversionWriteFile writeFile = new AS60ConversionWriteFile();

            tempFileName = Path.GetDirectoryName(sourcefileName) + @"\";
            tempFileName = tempFileName + Path.GetFileNameWithoutExtension(sourcefileName) + ".da_";
            destFileName = sourcefileName;

            System.IO.File.Move(destFileName, tempFileName);
            bool completed = false;

            if (this._Information.GetIntervalTime > 0)
                schedule = this._Information.GetIntervalTime;
            else
                schedule = this._Information.GetSamplingCycle;

            try
            {
                for (index = 0; index < 4; index++)
                {
                    mainStartDate[index] = DateTime.MinValue;
                    mainEndDate[index] = DateTime.MinValue;
                    subStartDate[index] = DateTime.MinValue;
                    subEndDate[index] = DateTime.MinValue;
                }
                readFile = new AS60ConversionReadFile();
                if (!readFile.LoadFromFile(tempFileName, this._Information.DataItem))
                    throw new StoreDataException(StoreError.NonFile);
                if (!writeFile.SaveToFile(destFileName, readFile.StoreType, readFile.DataItemCount, readFile.DataCount))
                    throw new StoreDataException(StoreError.NonFile);
                TempSupInfo tempInfo = new TempSupInfo(this._Information);
                this._Information.Marker1List.Clear();
                this._Information.Marker2List.Clear();
                this._Information.Marker3List.Clear();
                this._Information.Marker4List.Clear();

                SupDataMerge merge = new SupDataMerge(this._Information, schedule);
                merge.init();
                Date = startDate1;
                date1cnt = 0;
                index = 0;
                for (index = 0; index < readFile.DataCount; index++)
                {
                    AS60ConversionItem item = readFile.ReadItem();
                    XDate = item.EventDateTime;
                    DateTime endDate = XDate.AddMilliseconds(schedule);
                    if (endDate > startDate2)//1日目の最後の判定
                    {
                        item.Supplement = tempInfo.GetSupplement(item.EventDateTime, item.Supplement);
                        merge.setSupData(item);
                        continue;
                    }
                    date1cnt = index + 1;
                    Date = XDate;
                    item.EventDateTime = Date;
                    item.Supplement = tempInfo.GetSupplement(item.EventDateTime, item.Supplement);
                    merge.setSupData(item);
                    writeFile.WriteItem(item);
                }
                if (endDate1 < startDate2)
                {//1日目の終りと2日目の始め時間の差も空白とする
                    merge.closePeriod();
                    merge.init();
                    date2FillCnt = (int)((startDate2 - endDate1).TotalMilliseconds / schedule);
                    for (int cnt = 0; cnt < date2FillCnt; cnt++)
                    {
                        AS60ConversionItem SpaceItem = new AS60ConversionItem();
                        Date = Date.AddMilliseconds(schedule);
                        SpaceItem.EventDateTime = Date;
                        SpaceItem.MeasTime = TimeSpan.Parse("00:00:00");
                        for (int i = 0; i < readFile.DataItemCount; i++)
                        {
                            SpaceItem.Add(this._Information.DataItem[i].Index, float.MinValue);
                        }
                        SpaceItem.Supplement = DataSup.NoData;
                        writeFile.WriteItem(SpaceItem);
                    }

                }
                readFile.Close();
                readFile = new AS60ConversionReadFile();
                if (!readFile.LoadFromFile(destfileName, this._Information.DataItem))
                    throw new StoreDataException(StoreError.NonFile);
                date1cnt = date1cnt + readFile.DataCount;
                // Flags and per-channel over/under for day two come from AddInfo through
                // TempSupInfoNL43.
                TempSupInfoNL43 tempSup = new TempSupInfoNL43(AddInfo);
                for (index = 0; index < readFile.DataCount; index++)
                {
                    AS60ConversionItem item = readFile.ReadItem();
                    Date = Date.AddMilliseconds(schedule);
                    item.Supplement = tempSup.GetSupplement(item.EventDateTime, item.Supplement);
                    for (int i = 0; i < 4; i++)
                    {
                        over[i] = tempSup.isOver(item.EventDateTime, i);
                        under[i] = tempSup.isUnder(item.EventDateTime, i);
                    }
                    item.EventDateTime = Date;
                    writeFile.WriteItem(item);
                    for (int cIdx = 0; cIdx < 4; cIdx++)
                    {
                        if (over[cIdx])
                        {
                            if (mainStartDate[cIdx] == DateTime.MinValue)
                                mainStartDate[cIdx] = item.EventDateTime;
                            mainEndDate[cIdx] = item.EventDateTime.AddMilliseconds(schedule);
                            mainEndDate[cIdx] = mainEndDate[cIdx].AddMilliseconds(-1);
                        }
                        else if (mainStartDate[cIdx] != DateTime.MinValue)
                        {
                            SupDataItem item1 = new SupDataItem();
                            item1.StartDate = mainStartDate[cIdx];
                            item1.EndDate = mainEndDate[cIdx];
                            // Position cIdx maps to enum value cIdx + 1, so position 0 is
                            // SoundChannel value 1.
                            SoundChannel index1 = (SoundChannel)(cIdx + 1);
                            this._Information.OverDataSoundList(index1).AddItem(item1);
                            mainStartDate[cIdx] = DateTime.MinValue;
                            mainEndDate[cIdx] = DateTime.MinValue;
                        }
                        if (under[cIdx])
                        {
                            if (subStartDate[cIdx] == DateTime.MinValue)
                                subStartDate[cIdx] = item.EventDateTime;
                            subEndDate[cIdx] = item.EventDateTime.AddMilliseconds(schedule);
                            subEndDate[cIdx] = subEndDate[cIdx].AddMilliseconds(-1);
                        }
                        else if (subStartDate[cIdx] != DateTime.MinValue)
                        {
                            SupDataItem item1 = new SupDataItem();
                            item1.StartDate = subStartDate[cIdx];
                            item1.EndDate = subEndDate[cIdx];
                            SoundChannel index1 = (SoundChannel)(cIdx + 1);
                            this._Information.UnderDataSoundList(index1).AddItem(item1);
                            subStartDate[cIdx] = DateTime.MinValue;
                            subEndDate[cIdx] = DateTime.MinValue;
                        }
                    }
                    merge.setSupData(item);
                }
                // Runs still open after the last record are closed into the sound lists.
                for (int i = 0; i < 4; i++)
                {
                    if (mainStartDate[i] != DateTime.MinValue)
                    {
                        SupDataItem item1 = new SupDataItem();
                        item1.StartDate = mainStartDate[i];
                        item1.EndDate = mainEndDate[i];
                        SoundChannel index1 = (SoundChannel)(i + 1);
                        this._Information.OverDataSoundList(index1).AddItem(item1);
                    }
                    if (subStartDate[i] != DateTime.MinValue)
                    {
                        SupDataItem item1 = new SupDataItem();
                        item1.StartDate = subStartDate[i];
                        item1.EndDate = subEndDate[i];
                        SoundChannel index1 = (SoundChannel)(i + 1);
                        this._Information.UnderDataSoundList(index1).AddItem(item1);
                    }
                }
                merge.closePeriod();
                this._Information.EndDate = Date.AddMilliseconds(schedule);
                writeFile.DataCountReWrite(date1cnt + date2FillCnt);
                readFile.Close();
                if (!writeFile.Close())
                    throw new StoreDataException(StoreError.NonFile);
                completed = true;
            }
            finally
            {
                EndRewrite(completed, tempFileName, destFileName, readFile, writeFile);
            }
        }
        /// <summary>
        /// Joins two measurements in the other direction: every record of sourcefileName is kept
        /// with flags from AddInfo, the gap is filled, then destfileName's records are added.
        /// Records earlier than the current output end are not written: they are re-stamped onto
        /// the overlap and only their flags are merged. Later ones are appended one schedule step
        /// apart.
        /// </summary>
        public void MergeDataFileForward(DateTime startDate1, DateTime endDate1,
            DateTime startDate2, DateTime endDate2,
            string sourcefileName, string destfileName, AS60ConversionInformation AddInfo)
        {
            long index;
            string tempFileName;
            long date1Cnt;
            DateTime Date1, Date, TmpDate;
            int date2FillCnt = 0;
            double schedule;
            AS60ConversionReadFile readFile = null;
            AS60ConversionWriteFile writeFile = new AS60ConversionWriteFile();
            tempFileName = Path.GetDirectoryName(sourcefileName) + @"\";
            tempFileName = tempFileName + Path.GetFileNameWithoutExtension(sourcefileName) + ".da_";
            // No checks before the move, as in MergeDataFileBack: a failure here throws before the
            // try.
            System.IO.File.Move(sourcefileName, tempFileName);
            bool completed = false;
            // schedule is the record step, as in the other merges.
            if (this._Information.GetIntervalTime > 0)
                schedule = this._Information.GetIntervalTime;
            else
                schedule = this._Information.GetSamplingCycle;
            try
            {
                readFile = new AS60ConversionReadFile();
                if (!readFile.LoadFromFile(tempFileName, this._Information.DataItem))
                    throw new StoreDataException(StoreError.NonFile);
                if (!writeFile.SaveToFile(sourcefileName, readFile.StoreType, readFile.DataItemCount, readFile.DataCount))
                    throw new StoreDataException(StoreError.NonFile);
                // tempInfo is built from _Information before its lists are cleared. Here it
                // supplies the flags for the second file, while AddInfo supplies the first file's.
                TempSupInfo tempInfo = new TempSupInfo(this._Information);
                this._Information.OverDataList.Clear();
                this._Information.UnderDataList.Clear();


                this._Information.Marker1List.Clear();
                this._Information.Marker2List.Clear();
                this._Information.Marker3List.Clear();
                this._Information.Marker4List.Clear();
                SupDataMerge merge = new SupDataMerge(this._Information, schedule);
                merge.init();
                // Date follows the last written time. Date1 follows the last source record at or
                // before startDate2, and overlapping second-file records are stamped from there.
                Date = startDate1;
                Date1 = Date;
                date1Cnt = 0;
                for (index = 0; index < readFile.DataCount; index++)
                {
                    AS60ConversionItem item = readFile.ReadItem();
                    Date = item.EventDateTime;
                    // Example: source records at 11:59:58, 11:59:59 and 12:00:00 with startDate2
                    // 11:59:59 leave Date1 at 11:59:59.
                    if (Date <= startDate2)
                    {
                        Date1 = Date;
                    }
                    item.Supplement = AddInfo.GetSupplement(item.EventDateTime, item.Supplement);
                    merge.setOverUnder(item);
                    merge.setSupData(item);
                    // All source records are written, so date1Cnt ends as the source record count.
                    date1Cnt = index + 1;
                    writeFile.WriteItem(item);
                }
                // Gap fill as in the Back merges, continuing from the last source record time.
                if (endDate1 < startDate2)
                { //1日目の終りと2日目の始め時間の差を空白とする                    
                    merge.closeOverUnderPeriod();
                    merge.closePeriod();
                    merge.init();
                    date2FillCnt = (int)((startDate2 - endDate1).TotalMilliseconds / schedule);
                    for (int cnt = 0; cnt < date2FillCnt; cnt++)
                    {
                        AS60ConversionItem SpaceItem = new AS60ConversionItem();
                        Date = Date.AddMilliseconds(schedule);
                        SpaceItem.EventDateTime = Date;
                        SpaceItem.MeasTime = TimeSpan.Parse("00:00:00");
                        for (int i = 0; i < readFile.DataItemCount; i++)
                        {
                            SpaceItem.Add( this._Information.DataItem[i].Index, float.MinValue);
                        }
                        SpaceItem.Supplement = DataSup.NoData;
                        writeFile.WriteItem(SpaceItem);
                    }
                }
                readFile.Close();
                readFile = new AS60ConversionReadFile();
                if (!readFile.LoadFromFile(destfileName, this._Information.DataItem))
                    throw new StoreDataException(StoreError.NonFile);
                // TmpDate is the time just after the last written record. Second-file records
                // before it overlap what is already written.
                TmpDate = Date;
                TmpDate = TmpDate.AddMilliseconds(schedule);
                for (index = 0; index < readFile.DataCount; index++)
                {
                    AS60ConversionItem item = readFile.ReadItem();
                    // An overlapping record is not written: it is re-stamped from Date1, stepped
                    // by schedule, and only fed to the merge. Example: last output 12:00:09 and
                    // schedule 1000 give TmpDate 12:00:10, so a record at 12:00:05 overlaps and
                    // one at 12:00:10 is appended.
                    if (TmpDate > item.EventDateTime)
                    {
                        item.Supplement = tempInfo.GetSupplement(item.EventDateTime, item.Supplement);
                        item.EventDateTime = Date1;
                        merge.setOverUnder(item);
                        merge.setSupData(item);
                        Date1 = Date1.AddMilliseconds(schedule);
                    }
                    else
                    {
                        // Appended records continue one schedule step after the last output time
                        // and add to the header count.
                        Date = Date.AddMilliseconds(schedule);
                        item.Supplement = tempInfo.GetSupplement(item.EventDateTime, item.Supplement);
                        item.EventDateTime = Date;
                        writeFile.WriteItem(item);
                        merge.setOverUnder(item);
                        merge.setSupData(item);
                        date1Cnt += 1;
                    }
                }
                merge.closeOverUnderPeriod();
                merge.closePeriod();
                this._Information.EndDate = Date.AddMilliseconds(schedule);
                // Header count: all source records, filler records and appended second-file
                // records. Overlapping records are not counted.
                writeFile.DataCountReWrite(date1Cnt + date2FillCnt);
                readFile.Close();
                if (!writeFile.Close())
                    throw new StoreDataException(StoreError.NonFile);
                completed = true;
            }
            finally
            {
                EndRewrite(completed, tempFileName, sourcefileName, readFile, writeFile);
            }
        }
        /// <summary>
        /// Forward join as in MergeDataFileForward, with over/under per vibration channel through
        /// SupDataMergeVM. The second file's flags and over/under come from this object's
        /// information through TempSupInfoVM.
        /// </summary>
        public void MergeDataFileForwardVM(DateTime startDate1, DateTime endDate1,
            DateTime startDate2, DateTime endDate2,
            string sourcefileName, string destfileName, AS60ConversionInformation AddInfo)
        {
            long index;
            string tempFileName;
            long date1Cnt;
            DateTime Date1, Date, TmpDate;
            int date2FillCnt = 0;
            double schedule;
            bool[] over = new bool[3];
            bool[] under = new bool[3];
            AS60ConversionReadFile readFile = null;
            AS60ConversionWriteFile writeFile = new AS60ConversionWriteFile();
            tempFileName = Path.GetDirectoryName(sourcefileName) + @"\";
            tempFileName = tempFileName + Path.GetFileNameWithoutExtension(sourcefileName) + ".da_";
            System.IO.File.Move(sourcefileName, tempFileName);
            bool completed = false;
            if (this._Information.GetIntervalTime > 0)
                schedule = this._Information.GetIntervalTime;
            else
                schedule = this._Information.GetSamplingCycle;
            try
            {
                readFile = new AS60ConversionReadFile();
                if (!readFile.LoadFromFile(tempFileName, this._Information.DataItem))
                    throw new StoreDataException(StoreError.NonFile);
                if (!writeFile.SaveToFile(sourcefileName, readFile.StoreType, readFile.DataItemCount, readFile.DataCount))
                    throw new StoreDataException(StoreError.NonFile);
                TempSupInfoVM tempInfo = new TempSupInfoVM(this._Information);
                this._Information.Marker1List.Clear();
                this._Information.Marker2List.Clear();
                this._Information.Marker3List.Clear();
                this._Information.Marker4List.Clear();
                // SupDataMergeVM takes the over/under flags for the three channels through
                // setOverUnderVM, next to the supplement flags.
                SupDataMergeVM merge = new SupDataMergeVM(this._Information, schedule);
                merge.init();
                Date = startDate1;
                Date1 = Date;
                date1Cnt = 0;
                for (index = 0; index < readFile.DataCount; index++)
                {
                    AS60ConversionItem item = readFile.ReadItem();
                    Date = item.EventDateTime;
                    if (Date <= startDate2)
                    {
                        Date1 = Date;
                    }
                    item.Supplement = AddInfo.GetSupplement(item.EventDateTime, item.Supplement);
                    merge.setSupData(item);
                    date1Cnt = index + 1;
                    writeFile.WriteItem(item);
                }
                // After the first pass, CopyTo is called on each of this object's vibration
                // over/under lists with AddInfo's matching list as argument, for X, Y and Z.
                this._Information.OverDataVibrationList(VibrationChannel.X).CopyTo(AddInfo.OverDataVibrationList(VibrationChannel.X));
                this._Information.OverDataVibrationList(VibrationChannel.Y).CopyTo(AddInfo.OverDataVibrationList(VibrationChannel.Y));
                this._Information.OverDataVibrationList(VibrationChannel.Z).CopyTo(AddInfo.OverDataVibrationList(VibrationChannel.Z));
                this._Information.UnderDataVibrationList(VibrationChannel.X).CopyTo(AddInfo.UnderDataVibrationList(VibrationChannel.X));
                this._Information.UnderDataVibrationList(VibrationChannel.Y).CopyTo(AddInfo.UnderDataVibrationList(VibrationChannel.Y));
                this._Information.UnderDataVibrationList(VibrationChannel.Z).CopyTo(AddInfo.UnderDataVibrationList(VibrationChannel.Z));
                if (endDate1 < startDate2)
                { //1日目の終りと2日目の始め時間の差を空白とする                    
                    merge.closePeriod();
                    merge.init();
                    date2FillCnt = (int)((startDate2 - endDate1).TotalMilliseconds / schedule);
                    for (int cnt = 0; cnt < date2FillCnt; cnt++)
                    {
                        AS60ConversionItem SpaceItem = new AS60ConversionItem();
                        Date = Date.AddMilliseconds(schedule);
                        SpaceItem.EventDateTime = Date;
                        SpaceItem.MeasTime = TimeSpan.Parse("00:00:00");
                        for (int i = 0; i < readFile.DataItemCount; i++)
                        {
                            SpaceItem.Add( this._Information.DataItem[i].Index, float.MinValue);
                        }
                        SpaceItem.Supplement = DataSup.NoData;
                        writeFile.WriteItem(SpaceItem);
                    }
                }
                readFile.Close();
                readFile = new AS60ConversionReadFile();
                if (!readFile.LoadFromFile(destfileName, this._Information.DataItem))
                    throw new StoreDataException(StoreError.NonFile);
                TmpDate = Date;
                TmpDate = TmpDate.AddMilliseconds(schedule);
                for (index = 0; index < readFile.DataCount; index++)
                {
                    AS60ConversionItem item = readFile.ReadItem();
                    // Overlap test as in MergeDataFileForward. Over/under for each channel is read
                    // by original time before the record is re-stamped.
                    if (TmpDate > item.EventDateTime)
                    {
                        item.Supplement = tempInfo.GetSupplement(item.EventDateTime, item.Supplement);
                        for (int i = 0; i < 3; i++)
                        {
                            over[i] = tempInfo.isOver(item.EventDateTime, i);
                            under[i] = tempInfo.isUnder(item.EventDateTime, i);
                        }
                        item.EventDateTime = Date1;
                        merge.setOverUnderVM(over, under, item);
                        merge.setSupData(item);
                        Date1 = Date1.AddMilliseconds(schedule);
                    }
                    else
                    {
                        Date = Date.AddMilliseconds(schedule);
                        item.Supplement = tempInfo.GetSupplement(item.EventDateTime, item.Supplement);
                        for (int i = 0; i < 3; i++)
                        {
                            over[i] = tempInfo.isOver(item.EventDateTime, i);
                            under[i] = tempInfo.isUnder(item.EventDateTime, i);
                        }
                        item.EventDateTime = Date;
                        writeFile.WriteItem(item);
                        merge.setOverUnderVM(over, under, item);
                        merge.setSupData(item);
                        date1Cnt += 1;
                    }
                }
                merge.closeOverUnderPeriod();
                merge.closePeriod();
                this._Information.EndDate = Date.AddMilliseconds(schedule);
                writeFile.DataCountReWrite(date1Cnt + date2FillCnt);
                readFile.Close();
                if (!writeFile.Close())
                    throw new StoreDataException(StoreError.NonFile);
                completed = true;
            }
            finally
            {
                EndRewrite(completed, tempFileName, sourcefileName, readFile, writeFile);
            }
        }
        /// <summary>
        /// Forward join for four sound channels through SupDataMergeNL43 and TempSupInfoNL43, with
        /// the same overlap rule as MergeDataFileForward.
        /// </summary>
        public void MergeDataFileForwardNL43(DateTime startDate1, DateTime endDate1,
            DateTime startDate2, DateTime endDate2,
            string sourcefileName, string destfileName, AS60ConversionInformation AddInfo)
        {
            long index;
            string tempFileName;
            long date1Cnt;
            DateTime Date1, Date, TmpDate;
            int date2FillCnt = 0;
            double schedule;
            bool[] over = new bool[4];
            bool[] under = new bool[4];
            AS60ConversionReadFile readFile = null;
            AS60ConversionWriteFile writeFile = new AS60ConversionWriteFile();
            tempFileName = Path.GetDirectoryName(sourcefileName) + @"\";
            tempFileName = tempFileName + Path.GetFileNameWithoutExtension(sourcefileName) + ".da_";
            System.IO.File.Move(sourcefileName, tempFileName);
            bool completed = false;
            if (this._Information.GetIntervalTime > 0)
                schedule = this._Information.GetIntervalTime;
            else
                schedule = this._Information.GetSamplingCycle;
            try
            {
                readFile = new AS60ConversionReadFile();
                if (!readFile.LoadFromFile(tempFileName, this._Information.DataItem))
                    throw new StoreDataException(StoreError.NonFile);
                if (!writeFile.SaveToFile(sourcefileName, readFile.StoreType, readFile.DataItemCount, readFile.DataCount))
                    throw new StoreDataException(StoreError.NonFile);
                TempSupInfoNL43 tempInfo = new TempSupInfoNL43(this._Information);
                this._Information.Marker1List.Clear();
                this._Information.Marker2List.Clear();
                this._Information.Marker3List.Clear();
                this._Information.Marker4List.Clear();
                SupDataMergeNL43 merge = new SupDataMergeNL43(this._Information, schedule);
                merge.init();
                Date = startDate1;
                Date1 = Date;
                date1Cnt = 0;
                for (index = 0; index < readFile.DataCount; index++)
                {
                    AS60ConversionItem item = readFile.ReadItem();
                    Date = item.EventDateTime;
                    if (Date <= startDate2)
                    {
                        Date1 = Date;
                    }
                    item.Supplement = AddInfo.GetSupplement(item.EventDateTime, item.Supplement);
                    merge.setSupData(item);
                    date1Cnt = index + 1;
                    writeFile.WriteItem(item);
                }
                // CopyTo is called on this object's sound over/under lists for Main and Sub1 to
                // Sub3, with AddInfo's matching list as argument.
                this._Information.OverDataSoundList(SoundChannel.Main).CopyTo(AddInfo.OverDataSoundList(SoundChannel.Main));
                this._Information.OverDataSoundList(SoundChannel.Sub1).CopyTo(AddInfo.OverDataSoundList(SoundChannel.Sub1));
                this._Information.OverDataSoundList(SoundChannel.Sub2).CopyTo(AddInfo.OverDataSoundList(SoundChannel.Sub2));
                this._Information.OverDataSoundList(SoundChannel.Sub3).CopyTo(AddInfo.OverDataSoundList(SoundChannel.Sub3));
                this._Information.UnderDataSoundList(SoundChannel.Main).CopyTo(AddInfo.UnderDataSoundList(SoundChannel.Main));
                this._Information.UnderDataSoundList(SoundChannel.Sub1).CopyTo(AddInfo.UnderDataSoundList(SoundChannel.Sub1));
                this._Information.UnderDataSoundList(SoundChannel.Sub2).CopyTo(AddInfo.UnderDataSoundList(SoundChannel.Sub2));
                this._Information.UnderDataSoundList(SoundChannel.Sub3).CopyTo(AddInfo.UnderDataSoundList(SoundChannel.Sub3));
                if (endDate1 < startDate2)
                { //1日目の終りと2日目の始め時間の差を空白とする                    
                    merge.closePeriod();
                    merge.init();
                    date2FillCnt = (int)((startDate2 - endDate1).TotalMilliseconds / schedule);
                    for (int cnt = 0; cnt < date2FillCnt; cnt++)
                    {
                        AS60ConversionItem SpaceItem = new AS60ConversionItem();
                        Date = Date.AddMilliseconds(schedule);
                        SpaceItem.EventDateTime = Date;
                        SpaceItem.MeasTime = TimeSpan.Parse("00:00:00");
                        for (int i = 0; i < readFile.DataItemCount; i++)
                        {
                            SpaceItem.Add( this._Information.DataItem[i].Index, float.MinValue);
                        }
                        SpaceItem.Supplement = DataSup.NoData;
                        writeFile.WriteItem(SpaceItem);
                    }
                }
                readFile.Close();
                readFile = new AS60ConversionReadFile();
                if (!readFile.LoadFromFile(destfileName, this._Information.DataItem))
                    throw new StoreDataException(StoreError.NonFile);
                TmpDate = Date;
                TmpDate = TmpDate.AddMilliseconds(schedule);
                for (index = 0; index < readFile.DataCount; index++)
                {
                    AS60ConversionItem item = readFile.ReadItem();
                    // Overlapping records only feed setOverUnderNL43 and the merge; they are not
                    // written.
                    if (TmpDate > item.EventDateTime)
                    {
                        item.Supplement = tempInfo.GetSupplement(item.EventDateTime, item.Supplement);
                        for (int i = 0; i < 4; i++)
                        {
                            over[i] = tempInfo.isOver(item.EventDateTime, i);
                            under[i] = tempInfo.isUnder(item.EventDateTime, i);
                        }
                        item.EventDateTime = Date1;
                        merge.setOverUnderNL43(over, under, item);
                        merge.setSupData(item);
                        Date1 = Date1.AddMilliseconds(schedule);
                    }
                    else
                    {
                        Date = Date.AddMilliseconds(schedule);
                        item.Supplement = tempInfo.GetSupplement(item.EventDateTime, item.Supplement);
                        for (int i = 0; i < 4; i++)
                        {
                            over[i] = tempInfo.isOver(item.EventDateTime, i);
                            under[i] = tempInfo.isUnder(item.EventDateTime, i);
                        }
                        item.EventDateTime = Date;
                        writeFile.WriteItem(item);
                        merge.setOverUnderNL43(over, under, item);
                        merge.setSupData(item);
                        date1Cnt += 1;
                    }
                }
                merge.closeOverUnderPeriod();
                merge.closePeriod();
                this._Information.EndDate = Date.AddMilliseconds(schedule);
                writeFile.DataCountReWrite(date1Cnt + date2FillCnt);
                readFile.Close();
                if (!writeFile.Close())
                    throw new StoreDataException(StoreError.NonFile);
                completed = true;
            }
            finally
            {
                EndRewrite(completed, tempFileName, sourcefileName, readFile, writeFile);
            }
        }
        /// <summary>
        /// Reduces sourcefileName + ".dat" into three cut-down files. .da1 uses blocks of CutDown1
        /// records, .da2 blocks of CutDown2, .da3 blocks of CutDown3 when it is above zero. Each
        /// block becomes two points holding its per-item maximum and minimum, written in the order
        /// they occurred. value.MaxData and value.MinData receive the range over all values.
        /// CutDown1 and CutDown2 must be nonzero, as they divide record positions.
        /// </summary>
        public void AS60CutDownData(AS60ConversionData value, string sourcefileName)
        {
            AS60ConversionReadFile readFile = new AS60ConversionReadFile();
            int i;
            long no;
            int ii = 0;
            // dlo, ddup and dcut hold the CutDown1, CutDown2 and CutDown3 block sizes. dup, dind
            // and ddaily hold the record's position in the current block of each. dlastdown,
            // ddlastup and ddlastover hold the first record time of each current block.
            long dcut, dup, dlo, ddup, dind, ddaily;
            DateTime dlastdown = DateTime.MinValue,
                ddlastup = DateTime.MinValue,
                ddlastover = DateTime.MinValue;

            AS60ConversionItem dmax = new AS60ConversionItem();
            AS60ConversionItem dmin = new AS60ConversionItem();

            AS60ConversionItem ddmax = new AS60ConversionItem();
            AS60ConversionItem ddmin = new AS60ConversionItem();

            // Running maximum (da3Max) and minimum (da3Min) of the current .da3 block.
            AS60ConversionItem da3Max = new AS60ConversionItem();
            AS60ConversionItem da3Min = new AS60ConversionItem();

            string fileName, da1, da2, da3;
            AS60ConversionWriteFile wFile1 = new AS60ConversionWriteFile(),
                wFile2 = new AS60ConversionWriteFile(),
                wFile3 = new AS60ConversionWriteFile();
            long dCnt1 = 0, dCnt2 = 0, dcnt3 = 0;

            // A full garbage collection is run and waited for before the files are opened.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            fileName = sourcefileName + ".dat";
            da1 = sourcefileName + ".da1";
            da2 = sourcefileName + ".da2";
            da3 = sourcefileName + ".da3";
            try
            {
                if (!readFile.LoadFromFile(fileName, this._Information.DataItem))
                    throw new StoreDataException(StoreError.NonFile);
                // Any exception while creating the three output files is swallowed, and the loop
                // still runs. Each header starts with count 0 and is set by DataCountReWrite after
                // the loop.
                try
                {
                    wFile1.SaveToFile(da1, this._Information.DataType,
                        this._Information.DataItem.Count, 0);
                    wFile2.SaveToFile(da2, this._Information.DataType,
                        this._Information.DataItem.Count, 0);
                    wFile3.SaveToFile(da3, this._Information.DataType,
                        this._Information.DataItem.Count, 0);
                }
                catch { }
                dup = 0;
                dind = 0;
                ddaily = 0;
                dcut = AS60Config.Instance().ApplicationConfig.CutDown3;
                ddup = AS60Config.Instance().ApplicationConfig.CutDown2;
                dlo = AS60Config.Instance().ApplicationConfig.CutDown1;
                // Written on value, which may be another object than this one. The seeds let the
                // first real value replace both bounds.
                value.MaxData = float.MinValue;
                value.MinData = float.MaxValue;
                //初期化
                for (i = 0; i < readFile.DataItemCount; i++)
                {
                    // Each tracker gets one slot per data item, keyed by index and octave. Maxima
                    // start at float.MinValue and minima at float.MaxValue so any real value
                    // replaces them.
                    dmax.Add(this._Information.DataItem[i].Index, this._Information.DataItem[i].Octave, float.MinValue);
                    dmin.Add(this._Information.DataItem[i].Index, this._Information.DataItem[i].Octave, float.MaxValue);

                    ddmax.Add(this._Information.DataItem[i].Index, this._Information.DataItem[i].Octave, float.MinValue);
                    ddmin.Add(this._Information.DataItem[i].Index, this._Information.DataItem[i].Octave, float.MaxValue);

                    da3Max.Add(this._Information.DataItem[i].Index, this._Information.DataItem[i].Octave, float.MinValue);
                    da3Min.Add(this._Information.DataItem[i].Index, this._Information.DataItem[i].Octave, float.MaxValue);
                }
                for (no = 0; no < readFile.DataCount; no++)
                {
                    // Progress per record. A cancel throws; the finally closes the files, and the
                    // cut-down files keep what was written with a zero header count.
                    this.StoreProcessing(ProcessType.FileConvert, (int)no, (int)readFile.DataCount);
                    AS60ConversionItem item = readFile.ReadItem();
                    // The record's flags are combined with the current supplement lists. The
                    // points written below carry no flags.
                    item.Supplement = this._Information.GetSupplement(item.EventDateTime, item.Supplement);
                    // The first record starts the first block of all three sizes.
                    if (no == 0)
                    {
                        dlastdown = item.EventDateTime;
                        ddlastup = item.EventDateTime;
                        ddlastover = item.EventDateTime;
                    }
                    // (no + 1) % size is 0 on a block's last record and 1 on the first record of
                    // the next block. Example: size 60 closes a block at no = 59, and no = 60
                    // starts the next one.
                    dup = (no + 1) % dlo;
                    dind = (no + 1) % ddup;
                    ddaily = (no + 1) % dcut; //最終区間は別処理になるので、繰返し回数に含めない
                    ii = 0;
                    foreach (AS60ConversionItems ditem in item.CalcItems)
                    {
                        if (ditem.Value > dmax.GetCalcItems(ditem.Index, ditem.Octave))
                        {
                            dmax.SetCalcItems(ditem.Index, ditem.Octave, ditem.Value);
                            // Only the first item of a record (ii = 0) moves a tracker's time, so
                            // the order of the max and min points follows the first data item.
                            if (ii == 0)
                                dmax.EventDateTime = item.EventDateTime;
                        }
                        if (ditem.Value > ddmax.GetCalcItems(ditem.Index, ditem.Octave))
                        {
                            ddmax.SetCalcItems(ditem.Index, ditem.Octave, ditem.Value);
                            if (ii == 0)
                                ddmax.EventDateTime = item.EventDateTime;
                        }
                        if (dcut > 0)//最終区間の記録
                        {
                            if (ditem.Value > da3Max.GetCalcItems(ditem.Index, ditem.Octave))
                            {
                                da3Max.SetCalcItems(ditem.Index, ditem.Octave, ditem.Value);
                                if (ii == 0)
                                    da3Max.EventDateTime = item.EventDateTime;
                            }
                        }
                        // The maximum also sees missing values; since it starts at float.MinValue
                        // they never raise it. Minima skip float.MinValue so a missing value is
                        // not taken as the lowest.
                        value.MaxData = Math.Max(ditem.Value, value.MaxData);
                        if (ditem.Value != float.MinValue)
                        {
                            if (ditem.Value < dmin.GetCalcItems(ditem.Index, ditem.Octave))
                            {
                                dmin.SetCalcItems(ditem.Index, ditem.Octave, ditem.Value);
                                if (ii == 0)
                                    dmin.EventDateTime = item.EventDateTime;
                            }
                            if (ditem.Value < ddmin.GetCalcItems(ditem.Index, ditem.Octave))
                            {
                                ddmin.SetCalcItems(ditem.Index, ditem.Octave, ditem.Value);
                                if (ii == 0)
                                    ddmin.EventDateTime = item.EventDateTime;
                            }
                            if (dcut > 0)
                            {
                                if (ditem.Value < da3Min.GetCalcItems(ditem.Index, ditem.Octave))
                                {
                                    da3Min.SetCalcItems(ditem.Index, ditem.Octave, ditem.Value);
                                    if (ii == 0)
                                        da3Min.EventDateTime = item.EventDateTime;
                                }
                            }
                            value.MinData = Math.Min(ditem.Value, value.MinData);
                        }
                        ii++;
                    }
                    if (dcut > 0)
                    {
                        // A block is written when it is full, or at the last record with whatever
                        // part of a block is left.
                        if (ddaily == 0 || (no == readFile.DataCount - 1 && ddaily != 0))
                        {
                            AS60ConversionItem maxPoint, minPoint;
                            maxPoint = new AS60ConversionItem();
                            minPoint = new AS60ConversionItem();
                            maxPoint.EventDateTime = da3Max.EventDateTime;
                            minPoint.EventDateTime = da3Min.EventDateTime;
                            foreach (AS60ConversionItems buffitem in item.CalcItems)
                            {
                                maxPoint.Add(buffitem.Index,buffitem.Octave,da3Max.GetCalcItems(buffitem.Index,buffitem.Octave));
                                // If no real value reached the minimum in this block,
                                // float.MaxValue is replaced by float.MinValue so readers see the
                                // usual missing marker.
                                if (da3Min.GetCalcItems(buffitem.Index, buffitem.Octave) != float.MaxValue)
                                {
                                    minPoint.Add(buffitem.Index, buffitem.Octave, da3Min.GetCalcItems(buffitem.Index, buffitem.Octave));
                                }
                                else
                                {
                                    minPoint.Add(buffitem.Index, buffitem.Octave, float.MinValue);
                                }
                            }
                            // If the maximum came after the minimum, min is written first,
                            // otherwise max. The first point is stamped at the block start and the
                            // second half a block later. Example: CutDown3 = 600 with a 100 ms
                            // cycle puts the second point 30000 ms after the block start.
                            if (maxPoint.EventDateTime > minPoint.EventDateTime)
                            {
                                minPoint.EventDateTime = ddlastover;
                                maxPoint.EventDateTime = Common.AddDateTimeSampling(this._Information.MachineName,
                                    ddlastover,
                                    value.InformationData.GetSamplingCycle * (dcut / 2));
                                wFile3.WriteItemCutDown(minPoint);
                                wFile3.WriteItemCutDown(maxPoint);
                            }
                            else
                            {
                                maxPoint.EventDateTime = ddlastover;
                                minPoint.EventDateTime = Common.AddDateTimeSampling(this._Information.MachineName,
                                    ddlastover,
                                    value.InformationData.GetSamplingCycle * (dcut / 2));
                                wFile3.WriteItemCutDown(maxPoint);
                                wFile3.WriteItemCutDown(minPoint);
                            }
                            maxPoint = null;
                            minPoint = null;
                            // Two points per block, which is why the readers map a record index
                            // with index / size × 2.
                            dcnt3 += 2;
                            // Trackers are reset for the next block, using the current record's
                            // item keys.
                            foreach (AS60ConversionItems buffitem in item.CalcItems)
                            {
                                da3Max.SetCalcItems(buffitem.Index, buffitem.Octave, float.MinValue);
                                da3Min.SetCalcItems(buffitem.Index, buffitem.Octave, float.MaxValue);
                            }
                        }
                        else
                        {
                            // The first record of a new block sets the time that block's points
                            // are stamped from.
                            if (ddaily == 1)
                            {
                                ddlastover = item.EventDateTime;
                            }
                        }
                    }
                    if (dup == 0 || (no == readFile.DataCount - 1 && dup != 0))
                    {
                        // Pumps pending window messages once per .da1 block so the window keeps
                        // responding while this loop runs on its thread.
                        Application.DoEvents();
                        AS60ConversionItem maxPoint, minPoint;
                        maxPoint = new AS60ConversionItem();
                        minPoint = new AS60ConversionItem();
                        maxPoint.EventDateTime = dmax.EventDateTime;
                        minPoint.EventDateTime = dmin.EventDateTime;
                        foreach (AS60ConversionItems buffitem in item.CalcItems)
                        {
                            maxPoint.Add(buffitem.Index,buffitem.Octave,  dmax.GetCalcItems(buffitem.Index, buffitem.Octave));
                            if (dmin.GetCalcItems(buffitem.Index, buffitem.Octave) != float.MaxValue)
                            {
                                minPoint.Add(buffitem.Index,buffitem.Octave,  dmin.GetCalcItems(buffitem.Index, buffitem.Octave));
                            }
                            else
                            {
                                minPoint.Add(buffitem.Index, buffitem.Octave, float.MinValue);
                            }
                        }
                        // Same ordering and stamping as .da3, with the CutDown1 block size and its
                        // block start dlastdown.
                        if (maxPoint.EventDateTime > minPoint.EventDateTime)
                        {
                            minPoint.EventDateTime = dlastdown;
                            maxPoint.EventDateTime = Common.AddDateTimeSampling(this._Information.MachineName,
                                dlastdown,
                                value.InformationData.GetSamplingCycle * (dlo / 2));
                            wFile1.WriteItemCutDown(minPoint);
                            wFile1.WriteItemCutDown(maxPoint);
                        }
                        else
                        {
                            maxPoint.EventDateTime = dlastdown;
                            minPoint.EventDateTime = Common.AddDateTimeSampling(this._Information.MachineName,
                                dlastdown,
                                value.InformationData.GetSamplingCycle * (dlo / 2));
                            wFile1.WriteItemCutDown(maxPoint);
                            wFile1.WriteItemCutDown(minPoint);
                        }
                        maxPoint = null;
                        minPoint = null;
                        dCnt1 += 2;
                        foreach (AS60ConversionItems buffitem in item.CalcItems)
                        {
                            dmax.SetCalcItems(buffitem.Index, buffitem.Octave, float.MinValue);
                            dmin.SetCalcItems(buffitem.Index, buffitem.Octave, float.MaxValue);
                        }
                    }
                    else
                    {
                        if (dup == 1)
                        {
                            dlastdown = item.EventDateTime;
                        }
                    }
                    // .da2 blocks follow the same steps with the CutDown2 size and block start
                    // ddlastup.
                    if (dind == 0 || (no == readFile.DataCount - 1 && dind != 0))
                    {
                        AS60ConversionItem maxPoint, minPoint;
                        maxPoint = new AS60ConversionItem();
                        minPoint = new AS60ConversionItem();
                        maxPoint.EventDateTime = ddmax.EventDateTime;
                        minPoint.EventDateTime = ddmin.EventDateTime;
                        foreach (AS60ConversionItems buffitem in item.CalcItems)
                        {
                            maxPoint.Add(buffitem.Index,buffitem.Octave,ddmax.GetCalcItems(buffitem.Index, buffitem.Octave));
                            if (ddmin.GetCalcItems(buffitem.Index, buffitem.Octave) != float.MaxValue)
                            {
                                minPoint.Add(buffitem.Index,buffitem.Octave, ddmin.GetCalcItems(buffitem.Index, buffitem.Octave));
                            }
                            else
                            {
                                minPoint.Add(buffitem.Index, buffitem.Octave, float.MinValue);
                            }
                        }
                        if (maxPoint.EventDateTime > minPoint.EventDateTime)
                        {
                            minPoint.EventDateTime = ddlastup;
                            maxPoint.EventDateTime = Common.AddDateTimeSampling(this._Information.MachineName,
                                ddlastup,
                                value.InformationData.GetSamplingCycle * (ddup / 2));
                            wFile2.WriteItemCutDown(minPoint);
                            wFile2.WriteItemCutDown(maxPoint);
                        }
                        else
                        {
                            maxPoint.EventDateTime = ddlastup;
                            minPoint.EventDateTime = Common.AddDateTimeSampling(this._Information.MachineName,
                                ddlastup,
                                value.InformationData.GetSamplingCycle * (ddup / 2));
                            wFile2.WriteItemCutDown(maxPoint);
                            wFile2.WriteItemCutDown(minPoint);
                        }

                        maxPoint = null;
                        minPoint = null;
                        dCnt2 += 2;
                        foreach (AS60ConversionItems buffitem in item.CalcItems)
                        {
                            ddmax.SetCalcItems(buffitem.Index, buffitem.Octave, float.MinValue);
                            ddmin.SetCalcItems(buffitem.Index, buffitem.Octave, float.MaxValue);
                        }

                    }
                    else
                    {
                        if (dind == 1)
                        {
                            ddlastup = item.EventDateTime;
                        }
                    }
                }
                // Headers are set to the real point counts only when the loop finishes.
                wFile1.DataCountReWrite(dCnt1);
                wFile2.DataCountReWrite(dCnt2);
                wFile3.DataCountReWrite(dcnt3);
            }
            finally
            {
                // Closed in reverse order of opening, also when a cancel or read failure throws.
                wFile3.Close();
                wFile2.Close();
                wFile1.Close();
                readFile.Close();
            }
        }

        /// <summary>
        /// Picks the data kind shown first. Vibration machines use the configured
        /// VibrationDataType. NX42RT, NX62RT, SXA1RT, NA28 and NA28SLM use the first item whose
        /// Octave is Main, falling back to item 0. Other machines use item 0.
        /// </summary>
        public DataKind CalcFirst
        {
            get
            {
                if (_Information.MachineName == MachineType.VM53A || _Information.MachineName == MachineType.VM53PA1 ||
                     _Information.MachineName == MachineType.VM55 || _Information.MachineName == MachineType.VM57 ||
                    _Information.MachineName == MachineType.VX55RT || _Information.MachineName == MachineType.VX57RT)
                { // 2012-07-23 VM-53A/PA1,VM-55
                    return AS60Config.Instance().AnalysisConfig.VibrationDataType;
                }
                else if (_Information.MachineName == MachineType.NX42RT ||
                _Information.MachineName == MachineType.SXA1RT ||
                _Information.MachineName == MachineType.NA28 ||
                _Information.MachineName == MachineType.NA28SLM ||
                _Information.MachineName == MachineType.NX62RT)
                {
                    for (int i = 0; i < _Information.DataItem.Count; i++)
                    {
                        if (_Information.DataItem[i].Octave == DataAdditionKind.Main)
                        {
                            return _Information.DataItem[i].Index;
                        }
                    }
                    return _Information.DataItem[0].Index;
                }
                else
                {
                    return _Information.DataItem[0].Index;
                }
            }
        }
        /// <summary>
        /// Picks the addition kind, that is the channel, shown first. For vibration machines, the
        /// configured channel is tried first, then the others in fixed cyclic order: Z, Y, X; Y, X,
        /// Z; X, Z, Y. If none is valid, or the configured channel is not X, Y or Z, Lvax is
        /// returned.
        /// </summary>
        public DataAdditionKind CalcFirstAddtion
        {
            get
            {
                if (_Information.MachineName == MachineType.VM53A || _Information.MachineName == MachineType.VM53PA1)
                {//2012-07-23 VM-53A/PA1

                    // VM-53A/PA1 check channels with IsChannelValid and use the measurement's
                    // AttributeFreq for the addition kind.
                    if (AS60Config.Instance().AnalysisConfig.SelectChannel == VibrationChannel.Z)
                    {
                        if (this._Information.IsChannelValid(VibrationChannel.Z))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Z, this._Information.AttributeFreq);
                        if (this._Information.IsChannelValid(VibrationChannel.Y))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Y, this._Information.AttributeFreq);
                        if (this._Information.IsChannelValid(VibrationChannel.X))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.X, this._Information.AttributeFreq);
                    }
                    else if (AS60Config.Instance().AnalysisConfig.SelectChannel == VibrationChannel.Y)
                    {
                        if (this._Information.IsChannelValid(VibrationChannel.Y))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Y, this._Information.AttributeFreq);
                        if (this._Information.IsChannelValid(VibrationChannel.X))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.X, this._Information.AttributeFreq);
                        if (this._Information.IsChannelValid(VibrationChannel.Z))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Z, this._Information.AttributeFreq);
                    }
                    else if (AS60Config.Instance().AnalysisConfig.SelectChannel == VibrationChannel.X)
                    {
                        if (this._Information.IsChannelValid(VibrationChannel.X))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.X, this._Information.AttributeFreq);
                        if (this._Information.IsChannelValid(VibrationChannel.Z))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Z, this._Information.AttributeFreq);
                        if (this._Information.IsChannelValid(VibrationChannel.Y))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Y, this._Information.AttributeFreq);
                    }
                }
                else if (_Information.MachineName == MachineType.VM55 ||
                    _Information.MachineName == MachineType.VX55RT ||
                    _Information.MachineName == MachineType.VM57 ||
                    _Information.MachineName == MachineType.VX57RT)
                {//2012-07-23 VM-55                    

                    // VM-55/57 and VX-55/57RT check channels with IsVM55ChannelValid and use the
                    // configured VibrationLvLva instead of the measurement's attribute.
                    if (AS60Config.Instance().AnalysisConfig.SelectChannel == VibrationChannel.Z)
                    {
                        if (this._Information.IsVM55ChannelValid(VibrationChannel.Z))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Z, AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                        if (this._Information.IsVM55ChannelValid(VibrationChannel.Y))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Y, 
                                AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                        if (this._Information.IsVM55ChannelValid(VibrationChannel.X))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.X, 
                                AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                    }
                    else if (AS60Config.Instance().AnalysisConfig.SelectChannel == VibrationChannel.Y)
                    {
                        if (this._Information.IsVM55ChannelValid(VibrationChannel.Y))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Y, 
                                AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                        if (this._Information.IsVM55ChannelValid(VibrationChannel.X))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.X, 
                                AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                        if (this._Information.IsVM55ChannelValid(VibrationChannel.Z))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Z, 
                                AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                    }
                    else if (AS60Config.Instance().AnalysisConfig.SelectChannel == VibrationChannel.X)
                    {
                        if (this._Information.IsVM55ChannelValid(VibrationChannel.X))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.X, 
                                AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                        if (this._Information.IsVM55ChannelValid(VibrationChannel.Z))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Z, 
                                AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                        if (this._Information.IsVM55ChannelValid(VibrationChannel.Y))
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Y, 
                                AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                    }
                }
                else
                {
                    // Non-vibration machines: the NL-43 series starts with Main, all others with
                    // Lvax.
                    if (Common.IsNL43Series(_Information.MachineName))
                        return DataAdditionKind.Main;
                    return DataAdditionKind.Lvax;
                }
                return DataAdditionKind.Lvax;
            }
        }
        #region 要素の最高値・最低値
        /// <summary>
        /// 要素の最高値
        /// </summary>
        public float MaxData
        {
            // Set by CutDownLoadFromFile from CutDown1, by AS60CutDownData on its target object,
            // and copied by Assign.
            get { return _MaxData; }
            set { _MaxData = value; }
        }

        /// <summary>
        /// 要素の最低値
        /// </summary>
        public float MinData
        {
            get { return _MinData; }
            set { _MinData = value; }
        }
        #endregion

        /// <summary>
        /// Must be set before CutDownLoadFromFile to reach the lists it creates. Setting it later
        /// does not change lists already loaded.
        /// </summary>
        public BackgroundWorker bWorker
        {
            get { return _bWorker; }
            set { _bWorker = value; }
        }
        /// <summary>
        /// 信号の変化をデリゲートに通知する
        /// </summary>
        public void StoreProcessing(ProcessType value, int index, long allCount)
        {
            // Without any handler nothing is reported and nothing can cancel the running loop.
            if (hg != null)
            {
                // Index 0 reports 0 %. An index above allCount reports 100 %, which also covers
                // allCount = 0 with a nonzero index, so there is no division by zero.
                if (index == 0)
                {
                    this._ConversionEventArgs.ProgressIndex = 0;
                }
                else if (allCount < index)
                {
                    this._ConversionEventArgs.ProgressIndex = 100;
                }
                else
                {
                    // Truncated percentage: index 37 of 150 gives 0.2466 and reports 24.
                    double idx = (double)index / (double)allCount;
                    this._ConversionEventArgs.ProgressIndex = (int)(idx * 100);
                }
                _ConversionEventArgs.StoreType = value;
                // Handlers run synchronously on the calling thread, in subscription order, with
                // the shared args object.
                this.hg(this, this._ConversionEventArgs);
                // A handler that changed StoreType to Cancel makes the current operation stop with
                // StoreDataException(Cancel).
                if (this._ConversionEventArgs.StoreType == ProcessType.Cancel)
                    throw new StoreDataException(StoreError.Cancel);
            }
        }

        /// <summary>
        /// Returns false here. Subclasses override it to convert storeName.
        /// </summary>
        public virtual bool DataConversion(string storeName)
        {
            return false;
        }

    }
}
