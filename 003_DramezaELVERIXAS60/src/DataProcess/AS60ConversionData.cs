/*
 * Holds one measurement data set in memory and on disk, and turns its raw data file into the
 * reduced files, cut-down lists and value range that the rest of the program reads. The
 * AS60ConversionInformation in _Information is state that most methods share: machine type,
 * sampling cycle, interval time, start date and the supplement, marker and invalid range lists,
 * which SetSupplementList and the merges add to or rebuild. AS60TrunDownData writes three reduced
 * files (.da1, .da2, .da3) from the ".dat" file. CutDownLoadFromFile later fills the four CutDown
 * lists from those names. CutDownDataRead and the LastData overloads then read the lists by
 * position. SaveToDataFile and the merge methods rewrite a data file through a ".da_" backup, and
 * long loops report progress through StoreProcessing, whose handler can stop them by asking for a
 * cancel, which throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// Keeps the in-memory items, the four cut-down lists and the value range apart. Clear resets
    /// only the items, while Assign replaces all three from another instance. Any method that
    /// indexes _CutDown needs the matching key present, so the lists must first be filled by
    /// CutDownLoadFromFile, Assign or AddCutItem, or the lookup throws KeyNotFoundException.
    /// </summary>
    public class AS60ConversionData
    {
        /// <summary>
        /// Items held in memory, filled by AddItem, Assign or the indexer. SaveToTempDataFile
        /// writes them out, and Count reports how many there are, not how many records any file
        /// holds.
        /// </summary>
        private List<AS60ConversionItem> _Items = new List<AS60ConversionItem>();
        /// <summary>
        /// Shared settings and range lists read by most methods here. Replacing it through
        /// InformationData changes how later calls compute times, indexes and supplements, and
        /// where their ranges are added.
        /// </summary>
        private AS60ConversionInformation _Information = new AS60ConversionInformation();
        /// <summary>
        /// Upper end of the value range. CutDownLoadFromFile, Assign or the MaxData setter change
        /// it; before any of them runs it is 0.
        /// </summary>
        private float _MaxData;
        /// <summary>
        /// Lower end of the same range. For EU data CutDownLoadFromFile forces it to the negated
        /// maximum, so that range is symmetric about zero.
        /// </summary>
        private float _MinData;
        /// <summary>
        /// Cut-down lists keyed by level. Dictionary.Add throws on a duplicate key, which is why
        /// CutDownLoadFromFile and Assign clear the dictionary before adding.
        /// </summary>
        private Dictionary<CutDownType, AS60CutDownList> _CutDown;
        /// <summary>
        /// Backing delegate for StoreEvent. StoreProcessing calls it directly; null means no
        /// progress is reported and no cancel can be requested.
        /// </summary>
        private StoreHandler _StoreHandler;
        /// <summary>
        /// One event-args object reused for every progress call. Each handler call sees the same
        /// instance, and StoreProcessing overwrites its ProgressIndex and StoreType before every
        /// call.
        /// </summary>
        private ConversionEventArgs _ConversionEventArgs;
        /// <summary>
        /// Only stored here and passed along by Assign; no method in this class opens this file.
        /// </summary>
        private string _TemporaryFileName;
        /// <summary>
        /// Worker handed to each cut-down list just before it loads in CutDownLoadFromFile. It must
        /// be set through bWorker before that call for the lists to receive it.
        /// </summary>
        private BackgroundWorker _bWorker;

        /// <summary>
        /// Add and remove run under a lock on this instance, so concurrent subscription changes do
        /// not lose handlers. StoreProcessing reads the delegate field without taking that lock.
        /// </summary>
        public event StoreHandler StoreEvent
        {
            add
            {
                lock (this)
                {
                    this._StoreHandler += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _StoreHandler -= value;
                }
            }
        }

        /// <summary>
        /// Starts with empty items, an empty cut-down dictionary and the shared event-args object.
        /// The value range and the worker stay at their defaults until set.
        /// </summary>
        public AS60ConversionData()
		{
			_CutDown = new Dictionary<CutDownType, AS60CutDownList>();
            _ConversionEventArgs = new ConversionEventArgs();
		}

        /// <summary>
        /// The setter replaces the reference. Later calls such as SetSupplementList and the merges
        /// add ranges to whatever object is set here.
        /// </summary>
        public AS60ConversionInformation InformationData
        {
            get { return this._Information; }
            set { this._Information = value; }
        }

        public int Count
        {
            get { return _Items.Count; }
        }

        /// <summary>
        /// Appends as given, with no check for null or duplicates.
        /// </summary>
        public void AddItem(AS60ConversionItem value)
        {
            _Items.Add(value);
        }

        /// <summary>
        /// Makes this instance match source: information, value range, items, temporary file name
        /// and cut-down lists. Each item is preceded by a StoreProcessing call with index 0.
        /// Progress therefore stays at 0 percent, but a handler can still cancel, and the cancel
        /// exception then leaves the items partly filled.
        /// </summary>
        public void Assign(AS60ConversionData source)
        {
            // Runs before the try block, so an exception from the information's own Assign does
            // not pass through the catch below.
            _Information.Assign(source.InformationData);
            try
            {
                _MaxData = source.MaxData;
                _MinData = source.MinData;
                // Clearing first keeps the item count equal to source.Count instead of adding to
                // the old items.
                _Items.Clear();
                for (int i = 0; i < source.Count; i++)
                {
                    StoreProcessing(ProcessType.FileRead, 0, 0);
                    _Items.Add(source[i]);
                }
                // The temporary file name is taken over as a plain string; no file is touched.
                _TemporaryFileName = source.TemporaryFileName;
                _CutDown.Clear();
                
                // All or nothing: when source holds any cut-down list it must hold all four keys,
                // or the lookup throws KeyNotFoundException. An empty source dictionary leaves
                // this one empty after the Clear above.
                if (source.CutDown.Count > 0)
                {
                    _CutDown.Add(CutDownType.CutDown1, source.CutDown[CutDownType.CutDown1]);
                    _CutDown.Add(CutDownType.CutDown2, source.CutDown[CutDownType.CutDown2]);
                    _CutDown.Add(CutDownType.CutDown3,source.CutDown[CutDownType.CutDown3]);
                    _CutDown.Add(CutDownType.CutDown4,source.CutDown[CutDownType.CutDown4]);

                }
            }
            catch (StoreDataException ex)
            {
                // A cancel or store error raised inside the try is thrown again as a new
                // StoreDataException carrying the same StoreException value, so callers catch the
                // same exception type.
                throw new StoreDataException(ex.StoreException);
            }
            
        }

        /// <summary>
        /// Index rules follow List&lt;T&gt;: any index outside 0 to Count - 1 throws
        /// ArgumentOutOfRangeException, for get and set alike.
        /// </summary>
        public AS60ConversionItem this[int index]
        {
            get { return _Items[index]; }
            set { _Items[index] = value; }
        }

        /// <summary>
        /// The setter swaps in a whole dictionary. Later reads, AddCutItem and CutDownLoadFromFile
        /// then work on the new one.
        /// </summary>
        public Dictionary<CutDownType, AS60CutDownList> CutDown
        {
            get { return _CutDown; }
            set { _CutDown = value; }
        }

        public string TemporaryFileName
        {
            get { return _TemporaryFileName; }
            set { _TemporaryFileName = value; }
        }

        /// <summary>
        /// Throws ArgumentException when index is already present, as Dictionary.Add does, so a
        /// level can be added only once between clears.
        /// </summary>
        public void AddCutItem(CutDownType index, AS60CutDownList value)
        {
            _CutDown.Add(index, value);
        }

        /// <summary>
        /// Replaces only the item list. The cut-down lists, the information and MaxData and MinData
        /// keep their values.
        /// </summary>
        public void Clear()
        {
            _Items = new List<AS60ConversionItem>();
        }

        /// <summary>
        /// Rebuilds all four cut-down lists from files named after fileName and recomputes the
        /// value range from level 1. Level 1 is loaded first because the range scan reads it.
        /// Levels 2 and 3 load from position 0 with DateTime.MinValue bounds, and level 4 comes
        /// from fileName + ".dat" with the whole information object. The dictionary is cleared
        /// first, so an exception from any load leaves only the levels already added.
        /// </summary>
        public void CutDownLoadFromFile(string fileName)
        {
           
            _CutDown.Clear();
            int p;
            float q;

            AS60CutDownList cutDown1 = new AS60CutDownList();
            // The worker is assigned before LoadFromFile so the load already has it.
            cutDown1.bWorker = this._bWorker;
            cutDown1.LoadFromFile(CutDownType.CutDown1, fileName, _Information.DataItem);
            AddCutItem(CutDownType.CutDown1, cutDown1);

            // Starting at the opposite extremes lets the first real value replace both bounds.
            _MaxData = float.MinValue;
            _MinData = float.MaxValue;
            
            for (p = 0; p < cutDown1.Count; p++)
            {
                // Progress is reported once per level-1 entry. A handler that cancels stops the
                // scan with a StoreDataException, leaving level 1 added but levels 2 to 4 missing.
                StoreProcessing(ProcessType.ProjectProcces, p, cutDown1.Count);

                foreach (CalcItemsBase item in _Information.DataItem.Items)
                {
                    // float.MinValue marks a missing value, so such entries are left out of the
                    // range.
                    if (cutDown1[p].GetCalcItems(item.Index, item.Octave) != float.MinValue)
                    {
                        // EU data takes the absolute value from the one-argument GetCalcItems, so
                        // only magnitude counts. Other data types use the signed value for the
                        // item's index and octave.
                        if (_Information.DataType == StoreDataType.EU)
                        {
                            q = Math.Abs(cutDown1[p].GetCalcItems(item.Index));
                        }
                        else
                        {
                            q = cutDown1[p].GetCalcItems(item.Index, item.Octave);
                        }
                        this._MaxData = Math.Max(q, _MaxData);
                        this._MinData = Math.Min(q, _MinData);
                    }

                }
            }
            // For EU the range is made symmetric about zero from the largest magnitude. For
            // example, magnitudes from 0.2 to 3.5 give MinData -3.5 and MaxData 3.5.
            if (_Information.DataType == StoreDataType.EU)
            {
                // This is true only when no value passed the filter, leaving MinData at
                // float.MaxValue and MaxData at float.MinValue. Both then end at -float.MaxValue.
                if (_MinData > _MaxData)
                {
                    _MinData *= -1;
                    _MaxData = _MinData;
                }
                else
                {
                    _MinData = _MaxData * -1;
                }
            }

            // Levels 2 and 3 are read from the start of the file with no date bounds.
            // CutDownDataRead later reloads just a window of them.
            AS60CutDownList cutDown2 = new AS60CutDownList();
            cutDown2.bWorker = this._bWorker;
            cutDown2.LoadFromFile(fileName,0,DateTime.MinValue,DateTime.MinValue,_Information.DataItem,CutDownType.CutDown2);
            AddCutItem(CutDownType.CutDown2, cutDown2);

            AS60CutDownList cutDown3 = new AS60CutDownList();
            cutDown3.bWorker = this._bWorker;
            cutDown3.LoadFromFile(fileName, 0, DateTime.MinValue, DateTime.MinValue, _Information.DataItem, CutDownType.CutDown3);
            AddCutItem(CutDownType.CutDown3, cutDown3);

            AS60CutDownList cutDown4 = new AS60CutDownList();
            cutDown4.bWorker = this._bWorker;
            // Level 4 reads the ".dat" file, the same name AS60TrunDownData uses as its source,
            // and takes the information object instead of the item list.
            cutDown4.LoadFromFile(fileName + ".dat", 0L, _Information);
            AddCutItem(CutDownType.CutDown4, cutDown4);


        }

        /// <summary>
        /// 間引きリストデータファイル作成
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public void CutDownSaveToFile(string fileName)
        {
            // Writes levels 1 to 3 only; level 4 is not written by this method. All three keys
            // must be present or the lookup throws KeyNotFoundException before anything is saved.
            this._CutDown[CutDownType.CutDown1].SaveToFile(CutDownType.CutDown1, fileName, this._Information.DataItem,this.InformationData.DataType);
            this._CutDown[CutDownType.CutDown2].SaveToFile(CutDownType.CutDown2, fileName, this._Information.DataItem,this.InformationData.DataType);
            this._CutDown[CutDownType.CutDown3].SaveToFile(CutDownType.CutDown3, fileName, this._Information.DataItem,this.InformationData.DataType);
        }

        /// <summary>
        /// Adds the range to UserMarkerList. invalid is passed through to AddItem unchanged.
        /// </summary>
        public void UserMarkerArea(DateTime startDate, DateTime endDate, bool invalid)
        {
            this.SetSupplementList(startDate, endDate, invalid, true);

        }

        /// <summary>
        /// Works like UserMarkerArea, but the resulting ranges go to InvalidList.
        /// </summary>
        public void InvalidArea(DateTime startDate, DateTime endDate, bool invalid)
        {
            this.SetSupplementList(startDate, endDate, invalid, false);
        }
        /// <summary>
        /// Turns the requested startDate to endDate into one or more ranges aligned to the stored
        /// data. Each range is added to UserMarkerList when marker is true, else to InvalidList.
        /// The machine type, measurement mode, interval time and whether SXA1IntervalList has
        /// entries choose one path, and every path ends in a return, so exactly one path adds
        /// ranges per call.
        /// </summary>
        private void SetSupplementList(DateTime startDate, DateTime endDate, bool invalid, bool marker)
        {

            SupDataItem supItem;
            double ch;
            long startIndex, sxa1EndIndex;
            DateTime sXA1StartDate;
            DateTime sXA1EndDate;
            DateTime sXA1StartDate2;
            DateTime sXA1EndDate2;
            DateTime supplementEndDate;
            sXA1EndDate = DateTime.MinValue;
            sXA1StartDate = DateTime.MinValue;
            TimeSpan ts;
            // ch is the step paired with the sample indexes from GetCurrentIndex and
            // GetSXA1RTIndex. It is the interval time for NL2X, NL21PA1, NL22PA1 and DA40Viewer in
            // Leq mode with an interval set, and the sampling cycle in every other case.
            if (this._Information.GetIntervalTime > 0 && this._Information.MeasurementMode == StoreMeasurementMode.Leq)
            {
                if (this._Information.MachineName == MachineType.SXA1RT && _Information.SXA1IntervalList.Count > 0)
                {
                    ch = this._Information.GetSamplingCycle;

                }
                else if (this._Information.MachineName == MachineType.NL2X || this._Information.MachineName == MachineType.NL21PA1)
                {
                    ch = this._Information.GetIntervalTime;
                }
                else if (this._Information.MachineName == MachineType.NL22PA1 || this._Information.MachineName == MachineType.DA40Viewer)
                {
                    ch = this._Information.GetIntervalTime;
                }
                else
                {
                    ch = this._Information.GetSamplingCycle;
                }
            }
            else
            {
                ch = this._Information.GetSamplingCycle;
            }
            // chRT is always the interval time. It is the distance between the starts of two
            // neighbouring interval blocks in the block-based paths below.
            double chRT = _Information.GetIntervalTime;
            // Block-based path for the listed machine types. It is taken only when an interval is
            // set and SXA1IntervalList is empty; otherwise control falls through to the code after
            // this block.
            if (Common.IsNL42Series(_Information.MachineName) || Common.IsNL43Series(_Information.MachineName) ||
                Common.IsNX42RT62RT(_Information.MachineName) || Common.IsNX43RT63RT(_Information.MachineName) || 
                _Information.MachineName == MachineType.NA28 || _Information.MachineName == MachineType.SXA1RT || 
                _Information.MachineName == MachineType.VM53A || _Information.MachineName == MachineType.VM53PA1 ||
                _Information.MachineName == MachineType.NA28SLM || _Information.MachineName == MachineType.VM55 ||
                _Information.MachineName == MachineType.VM57 || _Information.MachineName == MachineType.VX55RT || _Information.MachineName == MachineType.VX57RT)
            {
                if (this._Information.GetIntervalTime > 0 &&
                    this._Information.SXA1IntervalList.Count == 0)
                {
                    startIndex = this._Information.GetCurrentIndex(startDate);
                    ts = startDate - this._Information.StartDate;
                    // Index of the interval block holding startDate, truncated toward zero. With
                    // chRT 10000 ms and startDate 25 s after StartDate, 25000 / 10000 = 2.5 gives
                    // block 2.
                    long intervalStartIndex = (long)(ts.TotalMilliseconds / chRT);

                    ts = endDate - startDate;
                    // Upper bound on the blocks the request touches, counted from startDate and
                    // raised by 2 so that partial blocks at both ends are included. A 22 s request
                    // with chRT 10000 ms gives 2 + 2 = 4.
                    long intervalEndCount = (long)(ts.TotalMilliseconds / chRT) + 2;
                    long writeEnd = 0;
                    sXA1EndDate2 = DateTime.MinValue;
                    sXA1StartDate2 = DateTime.MinValue;
                    //タイム切れ時間加算
                    if (this._Information.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        // For SXA1RT with no time setting, the block limits come from
                        // GetSXA1RTDate for both dates. Otherwise the block starts at its interval
                        // start and its measured part lasts GetTimeSetting ms. Subtracting 1 ms
                        // makes the block end inclusive.
                        if (this._Information.MachineName == MachineType.SXA1RT &&
                            this._Information.GetTimeSetting == 0)
                        {
                            sXA1StartDate = this._Information.GetSXA1RTDate(startDate);
                            sXA1EndDate = this._Information.GetSXA1RTDate(endDate);
                            sXA1EndDate = sXA1EndDate.AddMilliseconds(-1);
                        }
                        else
                        {
                            // The offset passed is intervalStartIndex * chRT. For block 2 with
                            // chRT 10000 ms, that is 20000 ms from StartDate.
                            sXA1StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                this._Information.StartDate,
                                (intervalStartIndex) * chRT);
                            sXA1EndDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                sXA1StartDate,
                                 this._Information.GetTimeSetting);
                            sXA1EndDate = sXA1EndDate.AddMilliseconds(-1);
                        }

                        // Both dates lie inside one measured block, so a single range from
                        // startDate to endDate is added and the method returns.
                        if (sXA1StartDate <= startDate && sXA1EndDate >= startDate &&
                            sXA1StartDate <= endDate && sXA1EndDate >= endDate)
                        {
                            sXA1StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                    this._Information.StartDate,
                                                    startIndex * ch);
                            supItem = new SupDataItem();
                            supItem.StartDate = startDate;
                            supItem.EndDate = endDate;
                            if (marker)
                            {
                                _Information.UserMarkerList.AddItem(supItem, invalid);
                            }
                            else
                            {
                                _Information.InvalidList.AddItem(supItem, invalid);
                            }
                            return;
                            
                        }
                        else if (sXA1StartDate <= startDate && sXA1EndDate >= startDate)
                        {   
                            // Only startDate is inside its block, so the range runs from startDate
                            // to the block's inclusive end. That block is used up, so the count
                            // drops by one and the next block becomes the first one for the loop
                            // below.
                            supItem = new SupDataItem();
                            supItem.StartDate = startDate;
                            supItem.EndDate = sXA1EndDate;
                            if (marker)
                            {
                                _Information.UserMarkerList.AddItem(supItem, invalid);
                            }
                            else
                            {
                                _Information.InvalidList.AddItem(supItem, invalid);
                            }
                            intervalEndCount--;
                            intervalStartIndex++;
                        }
                        else
                        {
                            // startDate lies after the measured part of its block, so work starts
                            // at the next block.
                            intervalStartIndex++;
                        }

                        //最終データ
                        startIndex = this._Information.GetCurrentIndex(endDate);
                        // The block holding endDate is handled on its own so its range can stop at
                        // endDate instead of the block end. Its index is the ms from StartDate to
                        // endDate divided by chRT, truncated. When endDate is inside that block's
                        // measured part, a range from the block start to endDate is added and the
                        // count drops by one.
                        TimeSpan endIndexTest = endDate - this._Information.StartDate;
                        long intervalEndIndex = (long)(endIndexTest.TotalMilliseconds / chRT);
                        sXA1StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                        this._Information.StartDate,
                                                                        intervalEndIndex * chRT);
                        sXA1EndDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                    sXA1StartDate,
                                                                     this._Information.GetTimeSetting);
                        sXA1EndDate = sXA1EndDate.AddMilliseconds(-1);
                        if (sXA1StartDate <= endDate && sXA1EndDate >= endDate)
                        {
                            supItem = new SupDataItem();
                            supItem.StartDate = sXA1StartDate;
                            supItem.EndDate = endDate;
                            if (marker)
                            {
                                _Information.UserMarkerList.AddItem(supItem, invalid);
                            }
                            else
                            {
                                _Information.InvalidList.AddItem(supItem, invalid);
                            }
                            intervalEndCount--;

                        }
                        // The start and end blocks used up the count, so nothing is left to add.
                        if (intervalEndCount <= 0)
                        {
                            return;
                        }
                        // The count is recomputed from the first unhandled block to endDate, again
                        // raised by 2. The loop stops early once a block starts after endDate, so
                        // the count is only an upper bound.
                        sXA1StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                this._Information.StartDate,
                                                                intervalStartIndex* chRT);
                        ts = endDate - sXA1StartDate;
                        intervalEndCount = (long)(ts.TotalMilliseconds / chRT) + 2;
                        for (writeEnd = 0; writeEnd < intervalEndCount; writeEnd++)
                        {
                            supItem = new SupDataItem();
                            supItem.StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                            this._Information.StartDate,
                                                                            intervalStartIndex * chRT);
                            sXA1EndDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                supItem.StartDate,
                                 this._Information.GetTimeSetting);
                            // Each block end is clipped to endDate before the 1 ms subtraction, so
                            // no range here goes past the request.
                            if (sXA1EndDate > endDate)
                            {
                                sXA1EndDate = endDate;
                            }
                            if (endDate < supItem.StartDate)
                            {
                                break;
                            }
                            supItem.EndDate = sXA1EndDate.AddMilliseconds(-1);
                            if (marker)
                            {
                                _Information.UserMarkerList.AddItem(supItem, invalid);
                            }
                            else
                            {
                                _Information.InvalidList.AddItem(supItem, invalid);
                            }
                            // Moving to the next block; every range in this loop starts exactly on
                            // a block boundary.
                            intervalStartIndex++;
                        }
                        return;
                    }
                    else
                    {
                        // Non-Leq modes. SXA1RT with a sampling cycle other than "Off" builds
                        // ranges from the data ranges CheckDataRange reports around the requested
                        // times. Other SXA1RT settings and the vibration types step through fixed
                        // interval blocks.
                        if (this._Information.MachineName == MachineType.SXA1RT &&
                            this._Information.SamplingCycle != "Off" &&
                            this._Information.GetIntervalTime > 0) //SXA-1
                        {
                            bool timeover = false;
                            // Both requested dates are snapped with GetSXA1RTDate. These snapped
                            // values bound every range the loop below writes.
                            sXA1StartDate = this._Information.GetSXA1RTDate(startDate);
                            sXA1EndDate = this._Information.GetSXA1RTDate(endDate);
                            if (_Information.MeasurementMode == StoreMeasurementMode.Leq &&
                                Common.StringTimeDoubleParse(_Information.SamplingCycle) >
                                Common.StringTimeDoubleParse(_Information.TimeSetting))
                            {
                                if (sXA1EndDate == sXA1StartDate)
                                {
                                    sXA1EndDate = sXA1EndDate.AddMilliseconds(Common.StringTimeDoubleParse(_Information.TimeSetting));
                                    if (intervalEndCount == 0)
                                    {
                                        timeover = true;
                                        intervalEndCount = 1;
                                    }
                                }
                            }
                            if (_Information.MeasurementMode == StoreMeasurementMode.Leq
                                && sXA1EndDate.Subtract(sXA1StartDate).TotalMilliseconds <= (Common.StringTimeDoubleParse(_Information.SamplingCycle)))
                            {
                                SupDataItem sup1 = _Information.CheckDataRange(sXA1StartDate);
                                SupDataItem sup2 = _Information.CheckDataRange(sXA1StartDate.AddMilliseconds(chRT));
                                if (sup1.EndDate <= sXA1StartDate && sup2.StartDate >= sXA1EndDate && timeover==false)
                                {
                                    intervalEndCount = 0;
                                }
                            }
                            DateTime chStart = DateTime.MinValue;
                            DateTime endStart = sXA1EndDate;

                            double measCycle = Common.StringTimeDoubleParse(_Information.SamplingCycle);
                            // Each pass adds at most one range. The loop stops as soon as a pass
                            // would start after endDate, so intervalEndCount is only an upper
                            // bound here too.
                            for (sxa1EndIndex = 0; sxa1EndIndex < intervalEndCount; sxa1EndIndex++)
                            {

                                supItem = new SupDataItem();

                                // The first pass starts at the snapped start and records it in
                                // chStart, the base that later passes step from.
                                if (sxa1EndIndex == 0)
                                {
                                    supItem.StartDate = sXA1StartDate;
                                    chStart = supItem.StartDate;
                                    SupDataItem supStart = _Information.CheckDataRange(sXA1StartDate);
                                    if (supStart.EndDate < sXA1EndDate)
                                    {
                                        if (_Information.MeasurementMode == StoreMeasurementMode.Leq)
                                        {
                                            if (supStart.StartDate <= sXA1StartDate && supStart.EndDate >= sXA1StartDate)
                                            {
                                                chStart = supStart.StartDate;
                                                endStart = chStart.AddMilliseconds(measCycle);
                                            }
                                            else
                                            {
                                                measCycle = Common.StringTimeDoubleParse(_Information.SamplingCycle);
                                                supItem.StartDate = supStart.StartDate.AddMilliseconds(chRT);
                                                chStart = supItem.StartDate;
                                                endStart = chStart.AddMilliseconds(measCycle);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        endStart = sXA1EndDate;
                                    }
                                }
                                else
                                {
                                    // Later passes step chStart forward by chRT. If the data range
                                    // CheckDataRange finds for that time already ended before it,
                                    // the range instead starts chRT after that found range's
                                    // start, while chStart keeps the unmoved time. The end is the
                                    // found range's end when that comes before the snapped end,
                                    // else the snapped end.
                                    supItem.StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                                chStart, 
                                                                                chRT);
                                    chStart = supItem.StartDate;
                                    SupDataItem supStart = _Information.CheckDataRange(supItem.StartDate);
                                    if (supStart.EndDate < supItem.StartDate)
                                    {
                                        supItem.StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                                supStart.StartDate,
                                                                                 chRT);
                                    }
                                    if (supStart.EndDate < sXA1EndDate)
                                    {
                                        endStart = supStart.EndDate;
                                    }
                                    else
                                    {
                                        endStart = sXA1EndDate;
                                    }
                                }
                                if (sxa1EndIndex == intervalEndCount - 1)
                                {
                                    if (sXA1StartDate2!=DateTime.MinValue)
                                    {
                                        if (endStart > sXA1EndDate2)
                                        {
                                            endStart = sXA1EndDate2;
                                        }
                                    }
                                }
                                // The end is made inclusive by subtracting 1 ms from the computed
                                // end boundary.
                                supItem.EndDate = endStart.AddMilliseconds(-1);
                                
                                if (endDate < supItem.StartDate)
                                {
                                    break;
                                }
                                if (marker)
                                {
                                    _Information.UserMarkerList.AddItem(supItem, invalid);
                                }
                                else
                                {
                                    _Information.InvalidList.AddItem(supItem, invalid);
                                }
                            }
                            return;
                        }
                        else if (this._Information.MachineName == MachineType.SXA1RT) //SXA-1
                        {

                            // Locates the block holding startDate by index. If startDate lies past
                            // that block's measured part, the next block is checked instead. The
                            // method returns without adding anything when that block neither holds
                            // endDate nor lies wholly inside the request.
                            sXA1StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                        this._Information.StartDate,
                                                                        intervalStartIndex * chRT);
                            sXA1EndDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                        sXA1StartDate,
                                                                        this._Information.GetTimeSetting);
                            if (sXA1StartDate <= startDate && sXA1EndDate >= startDate)
                            {
                                sXA1StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                        this._Information.StartDate,
                                                                        startIndex * ch);
                            }
                            else
                            {
                                intervalStartIndex++;
                                sXA1StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                            this._Information.StartDate,
                                                                            intervalStartIndex * chRT);
                                sXA1EndDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                            sXA1StartDate,
                                                                            this._Information.GetTimeSetting);
                                if (!((sXA1StartDate <= endDate && sXA1EndDate >= endDate) ||
                                    (startDate < sXA1StartDate && endDate > sXA1EndDate)))
                                {
                                    return;
                                }
                            }
                            // One range per block, starting at intervalStartIndex and lasting
                            // GetTimeSetting ms. Here the end is not clipped to endDate, so the
                            // last range can reach past the request.
                            for (sxa1EndIndex = 0; sxa1EndIndex < intervalEndCount; sxa1EndIndex++)
                            {
                                supItem = new SupDataItem();
                                if (sxa1EndIndex == 0 && sXA1StartDate2 != DateTime.MinValue)
                                {
                                    supItem.StartDate = sXA1StartDate2;
                                }
                                else
                                {
                                    supItem.StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                                    this._Information.StartDate,
                                                                                    intervalStartIndex * chRT);
                                }
                                sXA1EndDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                                supItem.StartDate,
                                                                                this._Information.GetTimeSetting);

                                if (sxa1EndIndex == intervalEndCount - 1 && sXA1StartDate2 != DateTime.MinValue)
                                {
                                    if (sXA1EndDate > sXA1EndDate2)
                                    {
                                        sXA1EndDate = sXA1EndDate2;
                                    }
                                }
                                if (endDate < supItem.StartDate)
                                {
                                    break;
                                }
                                // Inclusive end: 1 ms before the end of the block's measured part.
                                supItem.EndDate = sXA1EndDate.AddMilliseconds(-1);
                                if (marker)
                                {
                                    _Information.UserMarkerList.AddItem(supItem, invalid);
                                }
                                else
                                {
                                    _Information.InvalidList.AddItem(supItem, invalid);
                                }
                                intervalStartIndex++;
                            }
                            return;
                        }
                        else //VM
                        {
                            // Vibration types use the same block stepping as the SXA1RT branch
                            // above, with the same unclipped last range.
                            sXA1StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                        this._Information.StartDate,
                                                                        intervalStartIndex * chRT);
                            sXA1EndDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                        sXA1StartDate,
                                                                        this._Information.GetTimeSetting);
                            if (sXA1StartDate <= startDate && sXA1EndDate >= startDate)
                            {
                                sXA1StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                        this._Information.StartDate,
                                                                        startIndex * ch);
                            }
                            else
                            {
                                intervalStartIndex++;
                                sXA1StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                            this._Information.StartDate,
                                                                            intervalStartIndex * chRT);
                                sXA1EndDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                            sXA1StartDate,
                                                                            this._Information.GetTimeSetting);
                                if (!((sXA1StartDate <= endDate && sXA1EndDate >= endDate) ||
                                    (startDate < sXA1StartDate && endDate > sXA1EndDate)))
                                {
                                    return;
                                }
                            }
                            // Same loop as the SXA1RT branch: one range per block until a block
                            // starts after endDate.
                            for (sxa1EndIndex = 0; sxa1EndIndex < intervalEndCount; sxa1EndIndex++)
                            {
                                supItem = new SupDataItem();
                                if (sxa1EndIndex == 0 && sXA1StartDate2 != DateTime.MinValue)
                                {
                                    supItem.StartDate = sXA1StartDate2;
                                }
                                else
                                {
                                    supItem.StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                                    this._Information.StartDate,
                                                                                    intervalStartIndex * chRT);
                                }
                                sXA1EndDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                                supItem.StartDate,
                                                                                this._Information.GetTimeSetting);

                                if (sxa1EndIndex == intervalEndCount - 1 && sXA1StartDate2 != DateTime.MinValue)
                                {
                                    if (sXA1EndDate > sXA1EndDate2)
                                    {
                                        sXA1EndDate = sXA1EndDate2;
                                    }
                                }
                                if (endDate < supItem.StartDate)
                                {
                                    break;
                                }
                                supItem.EndDate = sXA1EndDate.AddMilliseconds(-1);
                                if (marker)
                                {
                                    _Information.UserMarkerList.AddItem(supItem, invalid);
                                }
                                else
                                {
                                    _Information.InvalidList.AddItem(supItem, invalid);
                                }
                                intervalStartIndex++;
                            }
                            return;
                        }
                    }
                }
            }

            // SXA1RT data with an interval list. The range bounds come from the list rather than
            // from fixed blocks, and every listed interval lying wholly inside the bounds splits
            // the request into pieces.
            if (this._Information.MachineName == MachineType.SXA1RT &&
                 this._Information.SXA1IntervalList.Count > 0) //SXA-1
            {
                SupDataItem intervalInfo = new SupDataItem();
                // An empty result, with start equal to end, means startDate is not inside a listed
                // interval. The start is then derived from the sample index, plus the
                // IsInvalidTime offset in Leq mode. Otherwise the range starts at the end of the
                // interval that holds startDate.
                intervalInfo = _Information.SXA1IntervalList.IsExistSXA1Data(startDate,ch);

                TimeSpan intT = _Information.SXA1IntervalList.IsInvalidTime(startDate, ch);
                if (intervalInfo.StartDate == intervalInfo.EndDate)
                {
                    //このデータはSXA-1では測定していません。
                    if (_Information.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        // Leq mode uses GetSXA1RTIndex instead of GetCurrentIndex, then adds the
                        // offset IsInvalidTime returned for startDate.
                        startIndex = this._Information.GetSXA1RTIndex(startDate);
                        sXA1StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                    this._Information.StartDate,
                                                                    startIndex * ch);
                        sXA1StartDate = sXA1StartDate.AddMilliseconds(intT.TotalMilliseconds);
                    }
                    else
                    { 
                        startIndex = this._Information.GetCurrentIndex(startDate);
                        sXA1StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                this._Information.StartDate,
                                                                startIndex * ch);

                    }
                }
                else
                {
                    sXA1StartDate = intervalInfo.EndDate;
                }
                // The same lookup is done for endDate. When endDate is outside every interval, its
                // sample slot gets one ch added so the range covers the whole sample.
                intervalInfo = _Information.SXA1IntervalList.IsExistData(endDate);
                intT = _Information.SXA1IntervalList.IsInvalidTime(endDate, ch);
                if (intervalInfo.StartDate == intervalInfo.EndDate)
                {
                    //このデータはSXA-1では測定していません。
                    if (_Information.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        startIndex = this._Information.GetSXA1RTIndex(endDate);
                        sXA1EndDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                    this._Information.StartDate,
                                                                    startIndex * ch);
                        sXA1EndDate = sXA1EndDate.AddMilliseconds(intT.TotalMilliseconds);
                    }
                    else
                    {
                        startIndex = this._Information.GetCurrentIndex(endDate);
                        sXA1EndDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                this._Information.StartDate,
                                                                startIndex * ch);
                    }

                    sXA1EndDate = sXA1EndDate.AddMilliseconds(ch);
                }
                else
                {
                    // When endDate is inside an interval, the end becomes that interval's start
                    // plus one ch.
                    sXA1EndDate = intervalInfo.StartDate;
                    sXA1EndDate = sXA1EndDate.AddMilliseconds(ch);
                }
                // For each listed interval inside the bounds, the part before it is added, ending
                // one sampling cycle after the interval's start, inclusive. The next part then
                // starts at that interval's end.
                bool isCheck = false;
                for (int i = 0; i < _Information.SXA1IntervalList.Count; i++)
                {
                    // Only intervals lying fully between the current start and the end bound split
                    // the request; one that crosses either bound is skipped.
                    if (sXA1StartDate <= _Information.SXA1IntervalList[i].StartDate &&
                        sXA1EndDate >= _Information.SXA1IntervalList[i].EndDate)
                    {
                        supItem = new SupDataItem();
                        supItem.StartDate = sXA1StartDate;
                        supItem.EndDate = _Information.SXA1IntervalList[i].StartDate.AddMilliseconds(this._Information.GetSamplingCycle);
                        supItem.EndDate = supItem.EndDate.AddMilliseconds(-1);

                        if (marker)
                        {
                            _Information.UserMarkerList.AddItem(supItem, invalid);
                        }
                        else
                        {
                            _Information.InvalidList.AddItem(supItem, invalid);
                        }
                        sXA1StartDate = _Information.SXA1IntervalList[i].EndDate;
                        isCheck = false;
                    }
                }
                // This handles the remainder after the last split. A zero-length remainder is
                // widened to one ch before its inclusive end is taken.
                if (!isCheck && sXA1StartDate <= sXA1EndDate)
                {
                    supItem = new SupDataItem();
                    supItem.StartDate = sXA1StartDate;
                    supItem.EndDate = sXA1EndDate;
                    if (sXA1StartDate == sXA1EndDate)
                    {
                        supItem.EndDate = sXA1EndDate.AddMilliseconds(ch);
                    }
                    supItem.EndDate = supItem.EndDate.AddMilliseconds(-1);
                    // When the remainder's start is in an SXA1 interval and its end in a listed
                    // range, the exact requested dates are used instead, with only the 1 ms taken
                    // off the end.
                    if (_Information.SXA1IntervalList.IsExistSXA1(supItem.StartDate,ch) &&
                        _Information.SXA1IntervalList.IsExist(supItem.EndDate))
                    {
                        supItem.StartDate = startDate;
                        supItem.EndDate = endDate;
                        supItem.EndDate = supItem.EndDate.AddMilliseconds(-1);
                    }
                    if (marker)
                    {
                        _Information.UserMarkerList.AddItem(supItem, invalid);
                    }
                    else
                    {
                        _Information.InvalidList.AddItem(supItem, invalid);
                    }
                }
                return;

            }
            else
            {
                // Default path: one range from the sample holding startDate to the end of the
                // sample holding endDate. With ch and sampling cycle both 1000 ms, if
                // GetCurrentIndex gives 2 for startDate and 5 for endDate, the offsets passed are
                // 2000 ms and 5000 + 1000 = 6000 ms, and the range ends 1 ms before the 6000 ms
                // point.
                supItem = new SupDataItem();
                startIndex = this._Information.GetCurrentIndex(startDate);
                supItem.StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                    this._Information.StartDate,
                                    startIndex * ch);
                supplementEndDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                    supItem.StartDate,
                                    this._Information.GetSamplingCycle);
                // With an interval set, startDate can lie after the sampled part of its slot. The
                // range then starts at the next slot, (startIndex + 1) * ch from StartDate.
                if (startDate > supplementEndDate &&
                    this._Information.GetIntervalTime > 0)
                {
                    supItem.StartDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                    this._Information.StartDate,
                                    (startIndex + 1) * ch);
                }
                startIndex = this._Information.GetCurrentIndex(endDate);
                supItem.EndDate = Common.AddDateTimeSampling(this._Information.MachineName,
                                    this._Information.StartDate,
                                    startIndex * ch + this._Information.GetSamplingCycle);
                supItem.EndDate = supItem.EndDate.AddMilliseconds(-1);
                if (marker)
                {
                    _Information.UserMarkerList.AddItem(supItem, invalid);
                }
                else
                {
                    _Information.InvalidList.AddItem(supItem, invalid);
                }
                return;
            }
        }
        /// <summary>
        /// Copies each marker kind chosen in dSup into InvalidList with invalid set to true. Each
        /// flag is tested on its own, so several kinds can be combined in one call. Every source
        /// range goes through InvalidArea and is realigned exactly as a direct call would realign
        /// it.
        /// </summary>
        public void MarkerToInvalidArea(DataSup dSup)
        {
            int p;
            if ((dSup & DataSup.Marker1) == DataSup.Marker1)
            {
                for (p = 0; p < this._Information.Marker1List.Count; p++)
                {
                    InvalidArea(this._Information.Marker1List[p].StartDate,
                                        this._Information.Marker1List[p].EndDate, true);
                }
            }

            if ((dSup & DataSup.Marker2) == DataSup.Marker2)
            {
                for (p = 0; p < this._Information.Marker2List.Count; p++)
                {
                    InvalidArea(this._Information.Marker2List[p].StartDate,
                                        this._Information.Marker2List[p].EndDate, true);
                }
            }

            if ((dSup & DataSup.Marker3) == DataSup.Marker3)
            {
                for (p = 0; p < this._Information.Marker3List.Count; p++)
                {
                    InvalidArea(this._Information.Marker3List[p].StartDate,
                                        this._Information.Marker3List[p].EndDate, true);
                }
            }

            if ((dSup & DataSup.Marker4) == DataSup.Marker4)
            {
                for (p = 0; p < this._Information.Marker4List.Count; p++)
                {
                    InvalidArea(this._Information.Marker4List[p].StartDate,
                                        this._Information.Marker4List[p].EndDate, true);
                }
            }

            //マーカー(ユーザーマーカー)所得
            if ((dSup & DataSup.UserMarker) == DataSup.UserMarker)
            {
                // Iterating UserMarkerList is not disturbed by these calls: with marker false,
                // SetSupplementList adds only to InvalidList.
                for (p = 0; p < this._Information.UserMarkerList.Count; p++)
                {
                    InvalidArea(this._Information.UserMarkerList[p].StartDate,
                                        this._Information.UserMarkerList[p].EndDate, true);
                }
            }

            //PAUSE取得
            if ((dSup & DataSup.Pause) == DataSup.Pause)
            {
                // Pause ranges take the same route, so they end up in InvalidList alongside the
                // marker ranges.
                for (p = 0; p < this._Information.PauseDataList.Count; p++)
                {
                    InvalidArea(this._Information.PauseDataList[p].StartDate,
                                        this._Information.PauseDataList[p].EndDate, true);
                }
            }
        }

        /// <summary>
        /// Loads the part of one cut-down list that starts near startDate. The start position
        /// begins as a sample index and, for levels 2 and 3, is turned into a record position
        /// within the reduced file. The key cIndex must be in _CutDown.
        /// </summary>
        public void CutDownDataRead(string fileName, DateTime startDate, DateTime endDate, CutDownType cIndex)
        {
            long startIndex;
            if (this._Information.MachineName == MachineType.SXA1RT &&
                this._Information.MeasurementMode == StoreMeasurementMode.Leq &&
                this._Information.SXA1IntervalList.Count > 0)
            {
                // For SXA1RT Leq data with an interval list, the index comes from GetSXA1RTIndex.
                // Inside an interval, loading starts up to 500 positions earlier, floored at 0.
                startIndex = this._Information.GetSXA1RTIndex(startDate);              
                DateTime leqDate = _Information.GetSXA1RTDate(startDate);//時間設定
                if (this._Information.SXA1IntervalList.IsExist(startDate))//インターバル区間内
                {
                    startIndex -= 500;
                    if (startIndex < 0)
                    {
                        startIndex = 0;
                    }
                }


            }
            else if (this._Information.MachineName == MachineType.SXA1RT &&
                this._Information.MeasurementMode == StoreMeasurementMode.Leq)
            {
                // Both remaining cases use GetCurrentIndex.
                startIndex = this._Information.GetCurrentIndex(startDate);
            }
            else
            {
                startIndex = this._Information.GetCurrentIndex(startDate);
            }
            // Levels 2 and 3 hold two records per group of CutDown2 or CutDown3 samples, as
            // AS60TrunDownData writes them. The sample index is therefore divided by the group
            // size, using integer division, and doubled. With CutDown2 = 10, index 57 gives 5 * 2
            // = 10.
            if (cIndex == CutDownType.CutDown2)
            {
                startIndex = (int)(startIndex / AS60Config.Instance().ApplicationConfig.CutDown2) * 2;

                _CutDown[cIndex].LoadFromFile(fileName, startIndex, startDate, endDate, _Information.DataItem, cIndex);
            }
            else if (cIndex == CutDownType.CutDown3)
            {
                startIndex = (int)(startIndex / AS60Config.Instance().ApplicationConfig.CutDown3) * 2;

                _CutDown[cIndex].LoadFromFile(fileName, startIndex, startDate, endDate, _Information.DataItem, cIndex);
            }
            else
            {
                // Levels 1 and 4 receive the sample index unchanged, together with the whole
                // information object.
                _CutDown[cIndex].LoadFromFile(fileName, startIndex, _Information);
            }


        }

        /// <summary>
        /// Builds one extra item meant to follow the last entry of a cut-down list. It copies that
        /// entry's time, MeasTime, Supplement and the value for each DataItem entry, then moves the
        /// time forward. An empty list returns a new item with no values and default fields.
        /// </summary>
        public AS60ConversionItem LastData(CutDownType index)
        {
			AS60ConversionItem cIitem = new AS60ConversionItem();
			int i_count = this.CutDown[index].Count - 1;
			if (i_count >= 0)
			{
                cIitem.EventDateTime = this.CutDown[index][i_count].EventDateTime;
                cIitem.MeasTime = this.CutDown[index][i_count].MeasTime;
                cIitem.Supplement = this.CutDown[index][i_count].Supplement;
                foreach (CalcItemsBase item in _Information.DataItem.Items)
                {
                    // This overload reads with the one-argument GetCalcItems and adds by index
                    // only, so octave is not kept.
                    cIitem.Add(item.Index, this.CutDown[index][i_count].GetCalcItems(item.Index));
                }
                // Levels 1 to 3 are shifted by half a group of samples, the same spacing
                // AS60TrunDownData puts between the two records of a group; level 4 is shifted one
                // sampling cycle. With sampling cycle 100 ms and CutDown2 = 20, level 2 moves 100
                // * 10 = 1000 ms. Integer division makes CutDown1 = 5 give 2.
                int addNumber;
				if (index == CutDownType.CutDown1)
				{
					addNumber = AS60Config.Instance().ApplicationConfig.CutDown1 / 2;
				}
				else if (index == CutDownType.CutDown2)
				{
					addNumber = AS60Config.Instance().ApplicationConfig.CutDown2 / 2;
				}
				else if (index == CutDownType.CutDown3)
				{
					addNumber = AS60Config.Instance().ApplicationConfig.CutDown3 / 2;
				}
				else
				{
					addNumber = 1;
				}
				cIitem.EventDateTime = cIitem.EventDateTime.AddMilliseconds(this._Information.GetSamplingCycle * addNumber);
			}
			return cIitem;
		}

        /// <summary>
        /// Same as the first overload, but copies only the items OctaveData returns for idx and
        /// LyOn, reading each value by index and octave.
        /// </summary>
        public AS60ConversionItem LastData(CutDownType index,DataDisplayKind idx,bool LyOn)
        {
			AS60ConversionItem cIitem = new AS60ConversionItem();
			int i_count = this.CutDown[index].Count - 1;
			if (i_count >= 0)
			{
                cIitem.EventDateTime = this.CutDown[index][i_count].EventDateTime;
                cIitem.MeasTime = this.CutDown[index][i_count].MeasTime;
                cIitem.Supplement = this.CutDown[index][i_count].Supplement;
                foreach (CalcItemsBase item in this.CutDown[index][i_count].OctaveData(this.InformationData,idx, LyOn))
                {
                    cIitem.Add(item.Index, this.CutDown[index][i_count].GetCalcItems(item.Index, item.Octave));
                }
                int addNumber;
                if (index == CutDownType.CutDown1)
                {
                    addNumber = AS60Config.Instance().ApplicationConfig.CutDown1 / 2;
                }
                else if (index == CutDownType.CutDown2)
                {
                    addNumber = AS60Config.Instance().ApplicationConfig.CutDown2 / 2;
                }
                else if (index == CutDownType.CutDown3)
                {
                    addNumber = AS60Config.Instance().ApplicationConfig.CutDown3 / 2;
                }
                else
                {
                    addNumber = 1;
                }
                cIitem.EventDateTime = cIitem.EventDateTime.AddMilliseconds(this._Information.GetSamplingCycle * addNumber);
			}
			return cIitem;
		}
        /// <summary>
        /// Same as the OctaveData overload, with the item list taken from VX55RTOctaveData instead.
        /// </summary>
        public AS60ConversionItem LastDataVX55_57RT(CutDownType index, DataDisplayKind idx)
        {
            AS60ConversionItem cIitem = new AS60ConversionItem();
            int i_count = this.CutDown[index].Count - 1;
            if (i_count >= 0)
            {
                cIitem.EventDateTime = this.CutDown[index][i_count].EventDateTime;
                cIitem.MeasTime = this.CutDown[index][i_count].MeasTime;
                cIitem.Supplement = this.CutDown[index][i_count].Supplement;
                foreach (CalcItemsBase item in this.CutDown[index][i_count].VX55RTOctaveData(this.InformationData, idx))
                {
                    cIitem.Add(item.Index, this.CutDown[index][i_count].GetCalcItems(item.Index, item.Octave));
                }
                int addNumber;
                if (index == CutDownType.CutDown1)
                {
                    addNumber = AS60Config.Instance().ApplicationConfig.CutDown1 / 2;
                }
                else if (index == CutDownType.CutDown2)
                {
                    addNumber = AS60Config.Instance().ApplicationConfig.CutDown2 / 2;
                }
                else if (index == CutDownType.CutDown3)
                {
                    addNumber = AS60Config.Instance().ApplicationConfig.CutDown3 / 2;
                }
                else
                {
                    addNumber = 1;
                }
                cIitem.EventDateTime = cIitem.EventDateTime.AddMilliseconds(this._Information.GetSamplingCycle * addNumber);
            }
            return cIitem;
        }
        /// <summary>
        /// Copies just one value, the one for iIndex and aIndex, keeping both in the added entry,
        /// then shifts the time as the other overloads do.
        /// </summary>
        public AS60ConversionItem LastData(CutDownType index, DataKind iIndex, DataAdditionKind aIndex)
        {
			AS60ConversionItem cIitem = new AS60ConversionItem();
			int i_count = this.CutDown[index].Count - 1;
			if (i_count >= 0)
			{
                cIitem.EventDateTime = this.CutDown[index][i_count].EventDateTime;
                cIitem.MeasTime = this.CutDown[index][i_count].MeasTime;
                cIitem.Supplement = this.CutDown[index][i_count].Supplement;
                cIitem.Add(iIndex, aIndex, this.CutDown[index][i_count].GetCalcItems(iIndex,aIndex));
                int addNumber;
				if (index == CutDownType.CutDown1)
				{
					addNumber = AS60Config.Instance().ApplicationConfig.CutDown1 / 2;
				}
				else if (index == CutDownType.CutDown2)
				{
					addNumber = AS60Config.Instance().ApplicationConfig.CutDown2 / 2;
				}
				else if (index == CutDownType.CutDown3)
				{
					addNumber = AS60Config.Instance().ApplicationConfig.CutDown3 / 2;
				}
				else
				{
					addNumber = 1;
				}
				cIitem.EventDateTime = cIitem.EventDateTime.AddMilliseconds(this._Information.GetSamplingCycle * addNumber);
			}
			return cIitem;
		}

        /// <summary>
        /// Copies the items DataItem.VibrationData returns for one channel. Each item's octave is
        /// kept in the added entry, unlike the first overload.
        /// </summary>
        public AS60ConversionItem LastData(CutDownType index, VibrationChannel channelIdx)
        {
			AS60ConversionItem cIitem = new AS60ConversionItem();
			int i_count = this.CutDown[index].Count - 1;
			if (i_count >= 0)
			{
                cIitem.EventDateTime = this.CutDown[index][i_count].EventDateTime;
                cIitem.MeasTime = this.CutDown[index][i_count].MeasTime;
                cIitem.Supplement = this.CutDown[index][i_count].Supplement;
                foreach (CalcItemsBase item in _Information.DataItem.VibrationData(this._Information, channelIdx))
                {
                    cIitem.Add(item.Index, item.Octave, this.CutDown[index][i_count].GetCalcItems(item.Index, item.Octave));
                }
                int addNumber;
				if (index == CutDownType.CutDown1)
				{
					addNumber = AS60Config.Instance().ApplicationConfig.CutDown1 / 2;
				}
				else if (index == CutDownType.CutDown2)
				{
					addNumber = AS60Config.Instance().ApplicationConfig.CutDown2 / 2;
				}
				else if (index == CutDownType.CutDown3)
				{
					addNumber = AS60Config.Instance().ApplicationConfig.CutDown3 / 2;
				}
				else
				{
					addNumber = 1;
				}
				cIitem.EventDateTime = cIitem.EventDateTime.AddMilliseconds(this._Information.GetSamplingCycle * addNumber);
			}
			return cIitem;
		}

        /// <summary>
        /// Like the channel overload, but the item list comes from VM55_57Data for the given
        /// channel and addition kind.
        /// </summary>
        public AS60ConversionItem LastData(CutDownType index,VibrationChannel channelIdx,DataAdditionKind dak)
        {
			AS60ConversionItem cIitem = new AS60ConversionItem();
			int i_count = this.CutDown[index].Count - 1;
			if (i_count >= 0)
			{
                cIitem.EventDateTime = this.CutDown[index][i_count].EventDateTime;
                cIitem.MeasTime = this.CutDown[index][i_count].MeasTime;
                cIitem.Supplement = this.CutDown[index][i_count].Supplement;
                foreach (CalcItemsBase item in _Information.DataItem.VM55_57Data(this._Information, channelIdx,dak))
                {
                    cIitem.Add(item.Index, item.Octave, this.CutDown[index][i_count].GetCalcItems(item.Index, item.Octave));
                }
                int addNumber;
				if (index == CutDownType.CutDown1)
				{
					addNumber = AS60Config.Instance().ApplicationConfig.CutDown1 / 2;
				}
				else if (index == CutDownType.CutDown2)
				{
					addNumber = AS60Config.Instance().ApplicationConfig.CutDown2 / 2;
				}
				else if (index == CutDownType.CutDown3)
				{
					addNumber = AS60Config.Instance().ApplicationConfig.CutDown3 / 2;
				}
				else
				{
					addNumber = 1;
				}
				cIitem.EventDateTime = cIitem.EventDateTime.AddMilliseconds(this._Information.GetSamplingCycle * addNumber);
			}
			return cIitem;
		}

        /// <summary>
        /// Rewrites a data file under the same name, with each record's Supplement recomputed from
        /// the current information. The file is first renamed to a ".da_" backup in the same folder
        /// (run.dat becomes run.da_). It is then read from there and written back to the original
        /// name with the same header values.
        /// </summary>
        public void SaveToDataFile( string fileName)
        {
            
            long dataIndex;
			string sPath;
			string dPath;
            AS60ConversionReadFile readfile = new AS60ConversionReadFile();
            AS60ConversionWriteFile writefile = new AS60ConversionWriteFile();
            sPath = System.IO.Path.GetDirectoryName(fileName) + "\\";
			sPath = sPath + System.IO.Path.GetFileNameWithoutExtension(fileName) + ".da_";
            dPath = fileName;
			// Both checks run before anything on disk changes. The data file must exist and no
			// backup may already exist, otherwise StoreError.NonFile is thrown.
			if (!File.Exists(dPath))
			{
				throw new StoreDataException(StoreError.NonFile);
			}
			if (File.Exists(sPath))
			{
				throw new StoreDataException(StoreError.NonFile);
			}
			// From this rename on, the finally block restores or deletes the backup.
			File.Move(dPath, sPath);
			bool completed = false;

			try
			{
                // A false return from either the reader or the writer is turned into a NonFile
                // exception, which sends control to the restore in the finally block.
                if (!readfile.LoadFromFile(sPath, _Information.DataItem))
				{
					throw new StoreDataException(StoreError.NonFile);
				}
                if (!writefile.SaveToFile(dPath, readfile.StoreType, readfile.DataItemCount, readfile.DataCount))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                for (dataIndex = 0; dataIndex < readfile.DataCount; dataIndex++)
                {
                    AS60ConversionItem item = readfile.ReadItem();
                    // GetSupplement gets the record's time and its current Supplement, so the
                    // ranges now in the information are applied to every record.
                    item.Supplement = this._Information.GetSupplement(item.EventDateTime, item.Supplement);
                    writefile.WriteItem(item);
                    // The writer is flushed every 100 records (indexes 0, 100, 200 and so on) and
                    // a full collection runs with finalizers awaited.
                    if (dataIndex % 100 == 0)
                    {
                        writefile.Flush();
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                }
                readfile.Close();
                writefile.Close();
                // Set only after both files are closed, so an exception from Close still takes the
                // restore branch.
                completed = true;
            }
            finally
            {
                // On success the ".da_" copy is deleted; otherwise it is moved back under the
                // original name.
                if (completed)
                {
                    if (File.Exists(sPath))
                    {
                        File.Delete(sPath);
                    }
                }
                else if (File.Exists(sPath))
                {
                    // On failure both files are closed first, so the partial output is deleted and
                    // the backup renamed back while neither file is held open.
                    readfile.Close();
                    writefile.Close();
                    if (File.Exists(dPath))
                    {
                        File.Delete(dPath);
                    }
                    File.Move(sPath, dPath);
                }
            }
        }

        /// <summary>
        /// データファイル一時保存
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="dataCount">データ数</param>
        public void SaveToTempDataFile(string fileName, int dataCount)
        {
            int dataIndex;
            
            string dPath;
            AS60ConversionWriteFile writefile = new AS60ConversionWriteFile();
            dPath = fileName;
            // The header gets the information's DataType, an item count of 1 and dataCount from
            // the caller, while the loop writes every item in _Items. The two counts are not
            // compared here. On a false return from SaveToFile, NonFile is thrown before anything
            // is written.
            if (!writefile.SaveToFile(dPath, this._Information.DataType, 1, dataCount))
            {
                throw new StoreDataException(StoreError.NonFile);
            }
            for (dataIndex = 0; dataIndex < this._Items.Count; dataIndex++)
            {
                writefile.WriteItem(this._Items[dataIndex]);
            }
            writefile.Close();
        }

        /// <summary>
        /// データファイルをマージ(後ろに合成)
        /// </summary>
        /// <param name="startDate1">元データ開始日時</param>
        /// <param name="endDate1">元データ終了日時</param>
        /// <param name="startDate2">付加データ開始日時</param>
        /// <param name="endDate2">付加データ終了日時</param>
        /// <param name="sourcefileName">元データファイル名</param>
        /// <param name="destfileName">付加データファイル名</param>
        /// <param name="AddInfo">付加データファイル情報</param>
        public void MergeDataFileBack(DateTime startDate1, DateTime endDate1, DateTime startDate2, 
                        DateTime endDate2, string sourcefileName, string destfileName, AS60ConversionInformation AddInfo)
        {
            // Adds the records of destfileName after those of sourcefileName, rewriting
            // sourcefileName through a ".da_" backup. Records of the first file that reach past
            // startDate2 are left out. A gap before startDate2 is filled with no-data records, and
            // every added record is re-timed to follow on in steps of ch. The over/under and
            // marker lists are cleared, and SupDataMerge is given each record as it passes.
            long dataIndex;
            string sPath;
            string dPath;    
            long tcount = 0;

            DateTime baseDate;
            long workCount = 0;
            double ch;
            AS60ConversionReadFile readfile;
            AS60ConversionWriteFile writPfile = new AS60ConversionWriteFile();
            sPath = Path.GetDirectoryName(sourcefileName) + "\\";
            sPath = sPath + Path.GetFileNameWithoutExtension(sourcefileName) + ".da_";//DAバックアップデータ
            dPath = sourcefileName;
            // The rename happens before the try, so an exception here leaves the source untouched.
            // From then on the finally block deletes the backup whether or not the merge finished.
            File.Move(dPath, sPath);
            // ch is the record step: the interval time when one is set, else the sampling cycle.
            if (this._Information.GetIntervalTime > 0)
            {
                ch = this._Information.GetIntervalTime;
            }
            else
            {
                ch = this._Information.GetSamplingCycle;
            }
            try
            {
                readfile = new AS60ConversionReadFile();
                if (!readfile.LoadFromFile(sPath, this._Information.DataItem))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                if (!writPfile.SaveToFile(dPath, readfile.StoreType, readfile.DataItemCount, readfile.DataCount))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                // TempSupInfo is built from the information before its lists are cleared, so old
                // records still get their supplements from the ranges as they were.
                TempSupInfo temp = new TempSupInfo(this._Information);
                _Information.OverDataList.Clear();
                _Information.UnderDataList.Clear();
                _Information.Marker1List.Clear();
                _Information.Marker2List.Clear();
                _Information.Marker3List.Clear();
                _Information.Marker4List.Clear();
                // SupDataMerge works on this information with the same step ch. init starts a
                // fresh collection before the first record is passed in.
                SupDataMerge sup = new SupDataMerge(this._Information, ch);
                sup.init();
                baseDate = startDate1;

                for (dataIndex = 0; dataIndex < readfile.DataCount; dataIndex++)
                {
                    AS60ConversionItem item = readfile.ReadItem();
                    DateTime ftDate = item.EventDateTime;
                    // A record whose span, its time plus ch, ends after startDate2 overlaps the
                    // added data. It is still passed to SupDataMerge but is not written. With ch
                    // 1000 ms and startDate2 10 s after the first record, a record at 9.5 s ends
                    // at 10.5 s and is left out.
                    DateTime eTime = ftDate.AddMilliseconds(ch);
                    //前データ範囲内
                    if (eTime > startDate2)
                    {
                        item.Supplement = temp.GetSupplement(item.EventDateTime, item.Supplement);
                        sup.setOverUnder(item);
                        sup.setSupData(item);
                    }
                    else
                    {
                        // tcount and baseDate follow the last kept record, so the gap fill and the
                        // added data continue from it.
                        tcount = dataIndex + 1;
                        baseDate = ftDate;
                        item.EventDateTime = baseDate;
                        item.Supplement = temp.GetSupplement(item.EventDateTime, item.Supplement);
                        sup.setOverUnder(item);
                        sup.setSupData(item);
                        writPfile.WriteItem(item);
                    }
                }
                // A gap between the files is filled with workCount records, the gap divided by ch
                // and truncated; a 35 s gap with ch 10000 ms gives 3. The SupDataMerge periods are
                // closed and restarted first, and the fill records are not passed to it.
                if (endDate1 < startDate2)
                {
                    sup.closeOverUnderPeriod();
                    sup.closePeriod();
                    sup.init();
                    TimeSpan span;
                    span = startDate2 - endDate1;
                    workCount = (int)(span.TotalMilliseconds / ch);

                    for (int count = 0; count < workCount; count++)
                    {
                        AS60ConversionItem item = new AS60ConversionItem();
                        baseDate = baseDate.AddMilliseconds(ch);

                        item.EventDateTime = baseDate;
                        item.MeasTime = TimeSpan.Parse("00:00:00");
                        // Values are added for the first DataItemCount entries of the
                        // information's DataItem, so that list needs at least as many entries as
                        // the file header declares.
                        for (int i = 0; i < readfile.DataItemCount; i++)
                        {
                            item.Add(this._Information.DataItem[i].Index, float.MinValue);
                        }
                        // Every fill record has all values float.MinValue, a zero MeasTime and
                        // Supplement NoData, and sits one ch after the previous record.
                        item.Supplement = DataSup.NoData;
                        writPfile.WriteItem(item);
                    }
                }
               
                // The reader is closed and replaced before the second file is opened; from here
                // readfile refers to destfileName.
                readfile.Close();
                readfile = new AS60ConversionReadFile();
                if (!readfile.LoadFromFile(destfileName, this._Information.DataItem))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                // tcount becomes the kept first-file records plus every record of the second file.
                tcount += readfile.DataCount;
                for (dataIndex = 0; dataIndex < readfile.DataCount; dataIndex++)
                {
                    AS60ConversionItem item = readfile.ReadItem();
                    baseDate = baseDate.AddMilliseconds(ch);
                    // The supplement is looked up in AddInfo at the record's own time, before
                    // EventDateTime is replaced with the running baseDate.
                    item.Supplement = AddInfo.GetSupplement(item.EventDateTime, item.Supplement);
                    item.EventDateTime = baseDate;
                    writPfile.WriteItem(item);
                    sup.setOverUnder(item);
                    sup.setSupData(item);
                }
                sup.closeOverUnderPeriod();
                sup.closePeriod();
                // EndDate is set one step past the last written record.
                this._Information.EndDate = baseDate.AddMilliseconds(ch);
                // The header record count is rewritten at the end as tcount + workCount, because
                // the header was first written with the backup's count.
                writPfile.DataCountReWrite(tcount + workCount);
                readfile.Close();
                writPfile.Close();
            }
            finally
            {
                if (File.Exists(sPath))
                {
                    File.Delete(sPath);
                }
            }          

        }
        /// <summary>
        /// Performs the same append as MergeDataFileBack, for three vibration channels. Over and
        /// under levels of the added records are not given to SupDataMerge. They are collected per
        /// channel from TempSupInfoVM over AddInfo and stored as runs in OverDataVibrationList and
        /// UnderDataVibrationList. Those lists are not cleared here, so the new runs are added to
        /// what they already hold.
        /// </summary>
        public void MergeDataFileBackVM(DateTime startDate1, DateTime endDate1, DateTime startDate2,
                        DateTime endDate2, string sourcefileName, string destfileName, AS60ConversionInformation AddInfo)
        {
            long dataIndex;
            string sPath;
            string dPath;
            long tcount = 0;
            // Start and end of the run being built for each channel; DateTime.MinValue means no
            // run is open.
            DateTime[] overStart = new DateTime[3];
            DateTime[] overEnd = new DateTime[3];
            DateTime[] underStart = new DateTime[3];
            DateTime[] underEnd = new DateTime[3];
            bool[] ist = new bool[3];
            bool[] iend = new bool[3];
            
            DateTime baseDate;
            long workCount = 0;
            double ch;
            AS60ConversionReadFile readfile;
            AS60ConversionWriteFile writefile = new AS60ConversionWriteFile();
            sPath = Path.GetDirectoryName(sourcefileName) + "\\";
            sPath = sPath + Path.GetFileNameWithoutExtension(sourcefileName) + ".da_";//DAバックアップデータ
            dPath = sourcefileName;
            File.Move(dPath, sPath);
            if (this._Information.GetIntervalTime > 0)
            {
                ch = this._Information.GetIntervalTime;
            }
            else
            {
                ch = this._Information.GetSamplingCycle;
            }
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    overStart[i] = DateTime.MinValue;
                    overEnd[i] = DateTime.MinValue;
                    underStart[i] = DateTime.MinValue;
                    underEnd[i] = DateTime.MinValue;
                }
                readfile = new AS60ConversionReadFile();
                if (!readfile.LoadFromFile(sPath, this._Information.DataItem))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                if (!writefile.SaveToFile(dPath, readfile.StoreType, readfile.DataItemCount, readfile.DataCount))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                TempSupInfo temp = new TempSupInfo(this._Information);

                _Information.Marker1List.Clear();
                _Information.Marker2List.Clear();
                _Information.Marker3List.Clear();
                _Information.Marker4List.Clear();
                SupDataMerge sup = new SupDataMerge(this._Information, ch);
                sup.init();
                baseDate = startDate1;

                for (dataIndex = 0; dataIndex < readfile.DataCount; dataIndex++)
                {
                    AS60ConversionItem item = readfile.ReadItem();
                    DateTime ftDate = item.EventDateTime;
                    DateTime eTime = ftDate.AddMilliseconds(ch);
                    //前データ範囲内
                    if (eTime > startDate2)
                    {
                        item.Supplement = temp.GetSupplement(item.EventDateTime, item.Supplement);
                        sup.setSupData(item);
                    }
                    else
                    {
                        tcount = dataIndex + 1;
                        baseDate = ftDate;
                        item.EventDateTime = baseDate;
                        item.Supplement = temp.GetSupplement(item.EventDateTime, item.Supplement);
                        sup.setSupData(item);
                        writefile.WriteItem(item);
                    }
                    
                }
                if (endDate1 < startDate2)
                {
                    sup.closePeriod();
                    sup.init();
                    TimeSpan span;
                    span = startDate2 - endDate1;
                    workCount = (int)(span.TotalMilliseconds / ch);

                    for (int count = 0; count < workCount; count++)
                    {
                        AS60ConversionItem item = new AS60ConversionItem();
                        baseDate = baseDate.AddMilliseconds(ch);

                        item.EventDateTime = baseDate;
                        item.MeasTime = TimeSpan.Parse("00:00:00");
                        for (int i = 0; i < readfile.DataItemCount; i++)
                        {
                            item.Add(this._Information.DataItem[i].Index, float.MinValue);
                        }
                        item.Supplement = DataSup.NoData;
                        writefile.WriteItem(item);
                    }
                }

                readfile.Close();
                readfile = new AS60ConversionReadFile();
                if (!readfile.LoadFromFile(destfileName, this._Information.DataItem))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                tcount += readfile.DataCount;
                // Flags for the added records come from AddInfo, the information of the added
                // file, not from this instance.
                TempSupInfoVM tvm = new TempSupInfoVM(AddInfo);
                for (dataIndex = 0; dataIndex < readfile.DataCount; dataIndex++)
                {
                    AS60ConversionItem item = readfile.ReadItem();
                    baseDate = baseDate.AddMilliseconds(ch);
                    item.Supplement = tvm.GetSupplement(item.EventDateTime, item.Supplement);
                    // Flags are read at the record's original time, before it is re-timed below.
                    for (int i = 0; i < 3; i++)
                    {
                        ist[i] = tvm.isOver(item.EventDateTime, i);
                        iend[i] = tvm.isUnder(item.EventDateTime, i);
                    }
                    item.EventDateTime = baseDate;
                    writefile.WriteItem(item);
                    for (int i = 0; i < 3; i++)
                    {
                        // A flagged record opens a run or extends it to 1 ms before the record's
                        // next step. The first unflagged record closes the run and adds it. With
                        // ch 1000 ms and three flagged records from re-timed time T, the run is T
                        // to T + 2999 ms.
                        if (ist[i])
                        {
                            if (overStart[i] == DateTime.MinValue)
                            {
                                overStart[i] = item.EventDateTime;
                            }
                            overEnd[i] = item.EventDateTime.AddMilliseconds(ch);
                            overEnd[i] = overEnd[i].AddMilliseconds(-1);
                        }
                        else if (overStart[i] != DateTime.MinValue)//過大レベルの開始時間が0ではない場合、データを登録し、日時をクリアします。
                        {
                            SupDataItem supItem = new SupDataItem();
                            supItem.StartDate = overStart[i];
                            supItem.EndDate = overEnd[i];
                            // Channel index i maps to enum value i + 1, so index 0 is value 1.
                            VibrationChannel channel = (VibrationChannel)(i + 1);
                            this._Information.OverDataVibrationList(channel).AddItem(supItem);
                            overStart[i] = DateTime.MinValue;
                            overEnd[i] = DateTime.MinValue;
                        }
                        if (iend[i])
                        {
                            if (underStart[i] == DateTime.MinValue)
                            {
                                underStart[i] = item.EventDateTime;
                            }
                            underEnd[i] = item.EventDateTime.AddMilliseconds(ch);
                            underEnd[i] = underEnd[i].AddMilliseconds(-1);
                        }
                        else if (underStart[i] != DateTime.MinValue)//過少レベルの開始時間が0ではない場合、データを登録し、日時をクリアします。
                        {
                            SupDataItem supItem = new SupDataItem();
                            supItem.StartDate = underStart[i];
                            supItem.EndDate = underEnd[i];
                            VibrationChannel channel = (VibrationChannel)(i + 1);
                            this._Information.UnderDataVibrationList(channel).AddItem(supItem);
                            underStart[i] = DateTime.MinValue;
                            underEnd[i] = DateTime.MinValue;
                        }
                    }
                    // SupDataMerge still sees every added record, after its time has been
                    // replaced.
                    sup.setSupData(item);

                }
                //前ファイルの終了時間が過大か過少レベルの場合、データを登録し、日時をクリアします。
                for (int i = 0; i < 3; i++)
                {
                    if (overStart[i] != DateTime.MinValue)
                    {
                        SupDataItem supItem = new SupDataItem();
                        supItem.StartDate = overStart[i];
                        supItem.EndDate = overEnd[i];
                        VibrationChannel channel = (VibrationChannel)(i + 1);
                        this._Information.OverDataVibrationList(channel).AddItem(supItem);
                    }
                    if (underStart[i] != DateTime.MinValue)
                    {
                        SupDataItem supItem = new SupDataItem();
                        supItem.StartDate = underStart[i];
                        supItem.EndDate = underEnd[i];
                        VibrationChannel channel = (VibrationChannel)(i + 1);
                        this._Information.UnderDataVibrationList(channel).AddItem(supItem);
                    }
                }

                sup.closePeriod();
                this._Information.EndDate = baseDate.AddMilliseconds(ch);
                writefile.DataCountReWrite(tcount + workCount);
                readfile.Close();
                writefile.Close();
            }
            finally
            {
                if (File.Exists(sPath))
                {
                    File.Delete(sPath);
                }
            }

        }
        /// <summary>
        /// Same as MergeDataFileBackVM, but with four sound channels. Index i maps to
        /// (SoundChannel)(i + 1), the flags come from TempSupInfoNL43, and the runs go to
        /// OverDataSoundList and UnderDataSoundList.
        /// </summary>
        public void MergeDataFileBackNL43(DateTime startDate1, DateTime endDate1, DateTime startDate2,
                        DateTime endDate2, string sourcefileName, string destfileName, AS60ConversionInformation AddInfo)
        {
            long dataIndex;
            string sPath;
            string dPath;
            long tcount = 0;
            DateTime[] overStart = new DateTime[4];
            DateTime[] overEnd = new DateTime[4];
            DateTime[] underStart = new DateTime[4];
            DateTime[] underEnd = new DateTime[4];
            bool[] ist = new bool[4];
            bool[] iend = new bool[4];

            DateTime baseDate;
            long workCount = 0;
            double ch;
            AS60ConversionReadFile readfile;
            AS60ConversionWriteFile writefile = new AS60ConversionWriteFile();
            sPath = Path.GetDirectoryName(sourcefileName) + "\\";
            sPath = sPath + Path.GetFileNameWithoutExtension(sourcefileName) + ".da_";//DAバックアップデータ
            dPath = sourcefileName;
            File.Move(dPath, sPath);
            if (this._Information.GetIntervalTime > 0)
            {
                ch = this._Information.GetIntervalTime;
            }
            else
            {
                ch = this._Information.GetSamplingCycle;
            }
            try
            {
                for (int i = 0; i < 4; i++)
                {
                    overStart[i] = DateTime.MinValue;
                    overEnd[i] = DateTime.MinValue;
                    underStart[i] = DateTime.MinValue;
                    underEnd[i] = DateTime.MinValue;
                }
                readfile = new AS60ConversionReadFile();
                if (!readfile.LoadFromFile(sPath, this._Information.DataItem))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                if (!writefile.SaveToFile(dPath, readfile.StoreType, readfile.DataItemCount, readfile.DataCount))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                TempSupInfo temp = new TempSupInfo(this._Information);

                _Information.Marker1List.Clear();
                _Information.Marker2List.Clear();
                _Information.Marker3List.Clear();
                _Information.Marker4List.Clear();
                SupDataMerge sup = new SupDataMerge(this._Information, ch);
                sup.init();
                baseDate = startDate1;

                for (dataIndex = 0; dataIndex < readfile.DataCount; dataIndex++)
                {
                    AS60ConversionItem item = readfile.ReadItem();
                    DateTime ftDate = item.EventDateTime;
                    DateTime eTime = ftDate.AddMilliseconds(ch);
                    //前データ範囲内
                    if (eTime > startDate2)
                    {
                        item.Supplement = temp.GetSupplement(item.EventDateTime, item.Supplement);
                        sup.setSupData(item);
                    }
                    else
                    {
                        tcount = dataIndex + 1;
                        baseDate = ftDate;
                        item.EventDateTime = baseDate;
                        item.Supplement = temp.GetSupplement(item.EventDateTime, item.Supplement);
                        sup.setSupData(item);
                        writefile.WriteItem(item);
                    }

                }
                if (endDate1 < startDate2)
                {
                    sup.closePeriod();
                    sup.init();
                    TimeSpan span;
                    span = startDate2 - endDate1;
                    workCount = (int)(span.TotalMilliseconds / ch);

                    for (int count = 0; count < workCount; count++)
                    {
                        AS60ConversionItem item = new AS60ConversionItem();
                        baseDate = baseDate.AddMilliseconds(ch);

                        item.EventDateTime = baseDate;
                        item.MeasTime = TimeSpan.Parse("00:00:00");
                        for (int i = 0; i < readfile.DataItemCount; i++)
                        {
                            item.Add(this._Information.DataItem[i].Index, float.MinValue);
                        }
                        item.Supplement = DataSup.NoData;
                        writefile.WriteItem(item);
                    }
                }

                readfile.Close();
                readfile = new AS60ConversionReadFile();
                if (!readfile.LoadFromFile(destfileName, this._Information.DataItem))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                tcount += readfile.DataCount;
                // Over and under flags for the added records are read from AddInfo at their
                // original times.
                TempSupInfoNL43 tvm = new TempSupInfoNL43(AddInfo);
                for (dataIndex = 0; dataIndex < readfile.DataCount; dataIndex++)
                {
                    AS60ConversionItem item = readfile.ReadItem();
                    baseDate = baseDate.AddMilliseconds(ch);
                    item.Supplement = tvm.GetSupplement(item.EventDateTime, item.Supplement);
                    for (int i = 0; i < 4; i++)
                    {
                        ist[i] = tvm.isOver(item.EventDateTime, i);
                        iend[i] = tvm.isUnder(item.EventDateTime, i);
                    }
                    item.EventDateTime = baseDate;
                    writefile.WriteItem(item);
                    for (int i = 0; i < 4; i++)
                    {
                        if (ist[i])
                        {
                            if (overStart[i] == DateTime.MinValue)
                            {
                                overStart[i] = item.EventDateTime;
                            }
                            overEnd[i] = item.EventDateTime.AddMilliseconds(ch);
                            overEnd[i] = overEnd[i].AddMilliseconds(-1);
                        }
                        else if (overStart[i] != DateTime.MinValue)//過大レベルの開始時間が0ではない場合、データを登録し、日時をクリアします。
                        {
                            SupDataItem supItem = new SupDataItem();
                            supItem.StartDate = overStart[i];
                            supItem.EndDate = overEnd[i];
                            SoundChannel channel = (SoundChannel)(i + 1);
                            this._Information.OverDataSoundList(channel).AddItem(supItem);
                            overStart[i] = DateTime.MinValue;
                            overEnd[i] = DateTime.MinValue;
                        }
                        if (iend[i])
                        {
                            if (underStart[i] == DateTime.MinValue)
                            {
                                underStart[i] = item.EventDateTime;
                            }
                            underEnd[i] = item.EventDateTime.AddMilliseconds(ch);
                            underEnd[i] = underEnd[i].AddMilliseconds(-1);
                        }
                        else if (underStart[i] != DateTime.MinValue)//過少レベルの開始時間が0ではない場合、データを登録し、日時をクリアします。
                        {
                            SupDataItem supItem = new SupDataItem();
                            supItem.StartDate = underStart[i];
                            supItem.EndDate = underEnd[i];
                            SoundChannel channel = (SoundChannel)(i + 1);
                            this._Information.UnderDataSoundList(channel).AddItem(supItem);
                            underStart[i] = DateTime.MinValue;
                            underEnd[i] = DateTime.MinValue;
                        }
                    }
                    sup.setSupData(item);

                }
                //前ファイルの終了時間が過大か過少レベルの場合、データを登録し、日時をクリアします。
                for (int i = 0; i < 4; i++)
                {
                    if (overStart[i] != DateTime.MinValue)
                    {
                        SupDataItem supItem = new SupDataItem();
                        supItem.StartDate = overStart[i];
                        supItem.EndDate = overEnd[i];
                        SoundChannel channel = (SoundChannel)(i + 1);
                        this._Information.OverDataSoundList(channel).AddItem(supItem);
                    }
                    if (underStart[i] != DateTime.MinValue)
                    {
                        SupDataItem supItem = new SupDataItem();
                        supItem.StartDate = underStart[i];
                        supItem.EndDate = underEnd[i];
                        SoundChannel channel = (SoundChannel)(i + 1);
                        this._Information.UnderDataSoundList(channel).AddItem(supItem);
                    }
                }

                sup.closePeriod();
                this._Information.EndDate = baseDate.AddMilliseconds(ch);
                writefile.DataCountReWrite(tcount + workCount);
                readfile.Close();
                writefile.Close();
            }
            finally
            {
                if (File.Exists(sPath))
                {
                    File.Delete(sPath);
                }
            }

        }
        
        /// <summary>
        /// データファイルをマージ(前に合成)
        /// </summary>
        /// <param name="startDate1">元データ開始日時</param>
        /// <param name="endDate1">元データ終了日時</param>
        /// <param name="startDate2">付加データ開始日時</param>
        /// <param name="endDate2">付加データ終了日時</param>
        /// <param name="sourcefileName">元データファイル名</param>
        /// <param name="destfileName">付加データファイル名</param>
        /// <param name="AddInfo">付加データファイル情報</param>
        public void MergeDataFileForward(DateTime startDate1, DateTime endDate1, DateTime startDate2,
                         DateTime endDate2, string sourcefileName, string destfileName, AS60ConversionInformation AddInfo)
        {
            // Writes every record of sourcefileName unchanged, fills any gap before startDate2,
            // then adds the records of destfileName that start at or after one step past the last
            // written time. Earlier added records are not written; they are re-timed from direDate
            // and passed to SupDataMerge only. First-file supplements come from AddInfo and
            // second-file ones from a TempSupInfo over this information.
            long dataIndex;
            string sPath;
            long tcount;
			DateTime baseDate;
            DateTime direDate = DateTime.MinValue;
            int workCount = 0;
            double ch;
            AS60ConversionReadFile readfile;
            AS60ConversionWriteFile writefile = new AS60ConversionWriteFile();
            sPath = Path.GetDirectoryName(sourcefileName) + "\\";
            sPath = sPath + Path.GetFileNameWithoutExtension(sourcefileName) + ".da_";//DAバックアップデータ
            // The rename runs before the try. After it, the finally block deletes the backup
            // whether or not the merge finished.
            File.Move(sourcefileName, sPath);
            if (this._Information.GetIntervalTime > 0)
            {
                ch = this._Information.GetIntervalTime;
            }
            else
            {
                ch = this._Information.GetSamplingCycle;
            }
            try
            {
                readfile = new AS60ConversionReadFile();
                if (!readfile.LoadFromFile(sPath, this._Information.DataItem))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                // Output goes straight to sourcefileName, taking its header from the backup that
                // was just renamed.
                if (!writefile.SaveToFile(sourcefileName, readfile.StoreType, readfile.DataItemCount, readfile.DataCount))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                // Taken before the lists are cleared, so second-file supplements are looked up
                // against this information's ranges as they were.
                TempSupInfo temp = new TempSupInfo(this._Information);
                _Information.OverDataList.Clear();
                _Information.UnderDataList.Clear();
                _Information.Marker1List.Clear();
                _Information.Marker2List.Clear();
                _Information.Marker3List.Clear();
                _Information.Marker4List.Clear();
                SupDataMerge sup = new SupDataMerge(this._Information, ch);
                sup.init();
                // direDate starts at startDate1, which is where overlapping added records are
                // placed if no first-file record falls at or before startDate2.
                baseDate = startDate1;
                direDate = baseDate;
                tcount = 0;
                for (dataIndex = 0; dataIndex < readfile.DataCount; dataIndex++)
                {
                    AS60ConversionItem item = readfile.ReadItem();
                    baseDate = item.EventDateTime;
                    // direDate ends as the time of the last first-file record not after
                    // startDate2.
                    if (baseDate <= startDate2)
                    {
                        direDate = baseDate;
                    }
                    item.Supplement = AddInfo.GetSupplement(item.EventDateTime, item.Supplement);
                    sup.setOverUnder(item);
                    sup.setSupData(item);
                    tcount = dataIndex + 1;
                    // Every first-file record is written, so tcount equals the full first-file
                    // count after this loop.
                    writefile.WriteItem(item);
                   
                }
                // Gap fill works as in MergeDataFileBack: a truncated gap / ch count of no-data
                // records, each one ch after the last written time.
                if (endDate1 < startDate2)
                {
                    sup.closeOverUnderPeriod();
                    sup.closePeriod();
                    sup.init();
                    TimeSpan span;
                    span = startDate2 - endDate1;
                    workCount = (int)(span.TotalMilliseconds / ch);

                    for (int count = 0; count < workCount; count++)
                    {
                        AS60ConversionItem item = new AS60ConversionItem();
                        baseDate = baseDate.AddMilliseconds(ch);

                        item.EventDateTime = baseDate;
                        item.MeasTime = TimeSpan.Parse("00:00:00");
                        for (int i = 0; i < readfile.DataItemCount; i++)
                        {
                            item.Add(this._Information.DataItem[i].Index, float.MinValue);
                        }
                        item.Supplement = DataSup.NoData;
                        writefile.WriteItem(item);
                    }
                }
                readfile.Close();
                readfile = new AS60ConversionReadFile();
                if (!readfile.LoadFromFile(destfileName, this._Information.DataItem))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                // eTime is one step after the last written record, gap fill included. Added
                // records starting before it overlap what is already written.
                DateTime eTime = baseDate;
                eTime = eTime.AddMilliseconds(ch);
                for (dataIndex = 0; dataIndex < readfile.DataCount; dataIndex++)
                {

                    AS60ConversionItem item = readfile.ReadItem();
                    if (eTime > item.EventDateTime)
                    {
                        item.Supplement = temp.GetSupplement(item.EventDateTime, item.Supplement);
                        // Overlapping records are placed from direDate in steps of ch for
                        // SupDataMerge only; they never reach the file.
                        item.EventDateTime = direDate;
                        sup.setOverUnder(item);
                        sup.setSupData(item);
                        direDate = direDate.AddMilliseconds(ch);
                    }
                    else
                    {
                        // Records after the overlap follow on from baseDate in steps of ch,
                        // whatever their original spacing.
                        baseDate = baseDate.AddMilliseconds(ch);
                        item.Supplement = temp.GetSupplement(item.EventDateTime, item.Supplement);
                        item.EventDateTime = baseDate;
                        writefile.WriteItem(item);
                        sup.setOverUnder(item);
                        sup.setSupData(item);
                        // tcount counts first-file records plus written added records; the header
                        // gets tcount + workCount.
                        tcount++;
                    }
                }
                sup.closeOverUnderPeriod();
                sup.closePeriod();
                this._Information.EndDate = baseDate.AddMilliseconds(ch);
                writefile.DataCountReWrite(tcount + workCount);
                readfile.Close();
                writefile.Close();
            }
            finally
            {
                if (File.Exists(sPath))
                {
                    File.Delete(sPath);
                }
            }

        }
        /// <summary>
        /// Forward merge for vibration types. SupDataMergeVM and TempSupInfoVM stand in for the
        /// general helpers, and per-record over/under flags for three channels go to
        /// setOverUnderVM. The over and under lists are not cleared here.
        /// </summary>
        public void MergeDataFileForwardVM(DateTime startDate1, DateTime endDate1, DateTime startDate2,
                         DateTime endDate2, string sourcefileName, string destfileName, AS60ConversionInformation AddInfo)
        {
            long dataIndex;
            string sPath;
            long tcount;
            DateTime baseDate;
            DateTime direDate = DateTime.MinValue;
            int workCount = 0;
            double ch;
            AS60ConversionReadFile readfile;
            AS60ConversionWriteFile writefile = new AS60ConversionWriteFile();
            sPath = Path.GetDirectoryName(sourcefileName) + "\\";
            sPath = sPath + Path.GetFileNameWithoutExtension(sourcefileName) + ".da_";//DAバックアップデータ
            File.Move(sourcefileName, sPath);
            if (this._Information.GetIntervalTime > 0)
            {
                ch = this._Information.GetIntervalTime;
            }
            else
            {
                ch = this._Information.GetSamplingCycle;
            }
            try
            {
                bool[] ist=new bool [3];
                bool []iend=new bool[3];
                readfile = new AS60ConversionReadFile();
                if (!readfile.LoadFromFile(sPath, this._Information.DataItem))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                if (!writefile.SaveToFile(sourcefileName, readfile.StoreType, readfile.DataItemCount, readfile.DataCount))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                TempSupInfoVM temp = new TempSupInfoVM(this._Information);
                _Information.Marker1List.Clear();
                _Information.Marker2List.Clear();
                _Information.Marker3List.Clear();
                _Information.Marker4List.Clear();
                // Both the supplement lookup and the run merging for the added records use this
                // information, not AddInfo.
                SupDataMergeVM sup = new SupDataMergeVM(this._Information, ch);
                sup.init();
                baseDate = startDate1;
                direDate = baseDate;
                tcount = 0;
                for (dataIndex = 0; dataIndex < readfile.DataCount; dataIndex++)
                {
                    AS60ConversionItem item = readfile.ReadItem();
                    baseDate = item.EventDateTime;
                    if (baseDate <= startDate2)
                    {
                        direDate = baseDate;
                    }
                    item.Supplement = AddInfo.GetSupplement(item.EventDateTime, item.Supplement);
                    sup.setSupData(item);
                    tcount = dataIndex + 1;
                    writefile.WriteItem(item);

                }
                // After the first file is written, CopyTo is called on each per-channel over and
                // under list of this information, with the matching AddInfo list as its argument.
                this._Information.OverDataVibrationList(VibrationChannel.X).CopyTo(
                    AddInfo.OverDataVibrationList(VibrationChannel.X));
                this._Information.OverDataVibrationList(VibrationChannel.Y).CopyTo(
                    AddInfo.OverDataVibrationList(VibrationChannel.Y));
                this._Information.OverDataVibrationList(VibrationChannel.Z).CopyTo(
                    AddInfo.OverDataVibrationList(VibrationChannel.Z));
                this._Information.UnderDataVibrationList(VibrationChannel.X).CopyTo(
                    AddInfo.UnderDataVibrationList(VibrationChannel.X));
                this._Information.UnderDataVibrationList(VibrationChannel.Y).CopyTo(
                    AddInfo.UnderDataVibrationList(VibrationChannel.Y));
                this._Information.UnderDataVibrationList(VibrationChannel.Z).CopyTo(
                    AddInfo.UnderDataVibrationList(VibrationChannel.Z));
                if (endDate1 < startDate2)
                {
                    sup.closePeriod();
                    sup.init();
                    TimeSpan span;
                    span = startDate2 - endDate1;
                    workCount = (int)(span.TotalMilliseconds / ch);

                    for (int count = 0; count < workCount; count++)
                    {
                        AS60ConversionItem item = new AS60ConversionItem();
                        baseDate = baseDate.AddMilliseconds(ch);

                        item.EventDateTime = baseDate;
                        item.MeasTime = TimeSpan.Parse("00:00:00");
                        for (int i = 0; i < readfile.DataItemCount; i++)
                        {
                            item.Add(this._Information.DataItem[i].Index, float.MinValue);
                        }
                        item.Supplement = DataSup.NoData;
                        writefile.WriteItem(item);
                    }
                }
                readfile.Close();
                readfile = new AS60ConversionReadFile();
                if (!readfile.LoadFromFile(destfileName, this._Information.DataItem))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                DateTime eTime = baseDate;
                eTime = eTime.AddMilliseconds(ch);
                for (dataIndex = 0; dataIndex < readfile.DataCount; dataIndex++)
                {

                    AS60ConversionItem item = readfile.ReadItem();
                    if (eTime > item.EventDateTime)
                    {
                        item.Supplement = temp.GetSupplement(item.EventDateTime, item.Supplement);
                        // Flags are taken at the record's original time, before EventDateTime
                        // becomes direDate.
                        for (int i = 0; i < 3; i++)
                        {
                            ist[i] = temp.isOver(item.EventDateTime, i);
                            iend[i] = temp.isUnder(item.EventDateTime, i);
                        }
                        item.EventDateTime = direDate;
                        sup.setOverUnderVM(ist, iend, item);
                        sup.setSupData(item);
                        direDate = direDate.AddMilliseconds(ch);
                    }
                    else
                    {
                        // Written records are re-timed one ch after the last written one, and
                        // their flags are still read at the original time.
                        baseDate = baseDate.AddMilliseconds(ch);
                        item.Supplement = temp.GetSupplement(item.EventDateTime, item.Supplement);
                        for (int i = 0; i < 3; i++)
                        {
                            ist[i] = temp.isOver(item.EventDateTime, i);
                            iend[i] = temp.isUnder(item.EventDateTime, i);
                        }
                        item.EventDateTime = baseDate;
                        writefile.WriteItem(item);
                        sup.setOverUnderVM(ist, iend, item);
                        sup.setSupData(item);
                        tcount++;  
                    }
                }
                sup.closeOverUnderPeriod();
                sup.closePeriod();
                this._Information.EndDate = baseDate.AddMilliseconds(ch);
                writefile.DataCountReWrite(tcount + workCount);
                readfile.Close();
                writefile.Close();
            }
            finally
            {
                if (File.Exists(sPath))
                {
                    File.Delete(sPath);
                }
            }

        }

        /// <summary>
        /// Same as MergeDataFileForwardVM for four sound channels, using TempSupInfoNL43,
        /// SupDataMergeNL43 and setOverUnderNL43.
        /// </summary>
        public void MergeDataFileForwardNL43(DateTime startDate1, DateTime endDate1, DateTime startDate2,
                         DateTime endDate2, string sourcefileName, string destfileName, AS60ConversionInformation AddInfo)
        {
            long dataIndex;
            string sPath;
            long tcount;
            DateTime baseDate;
            DateTime direDate = DateTime.MinValue;
            int workCount = 0;
            double ch;
            AS60ConversionReadFile readfile;
            AS60ConversionWriteFile writefile = new AS60ConversionWriteFile();
            sPath = Path.GetDirectoryName(sourcefileName) + "\\";
            sPath = sPath + Path.GetFileNameWithoutExtension(sourcefileName) + ".da_";//DAバックアップデータ
            File.Move(sourcefileName, sPath);
            if (this._Information.GetIntervalTime > 0)
            {
                ch = this._Information.GetIntervalTime;
            }
            else
            {
                ch = this._Information.GetSamplingCycle;
            }
            try
            {
                bool[] ist = new bool[4];
                bool[] iend = new bool[4];
                readfile = new AS60ConversionReadFile();
                if (!readfile.LoadFromFile(sPath, this._Information.DataItem))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                if (!writefile.SaveToFile(sourcefileName, readfile.StoreType, readfile.DataItemCount, readfile.DataCount))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                TempSupInfoNL43 temp = new TempSupInfoNL43(this._Information);
                _Information.Marker1List.Clear();
                _Information.Marker2List.Clear();
                _Information.Marker3List.Clear();
                _Information.Marker4List.Clear();
                SupDataMergeNL43 sup = new SupDataMergeNL43(this._Information, ch);
                sup.init();
                baseDate = startDate1;
                direDate = baseDate;
                tcount = 0;
                for (dataIndex = 0; dataIndex < readfile.DataCount; dataIndex++)
                {
                    AS60ConversionItem item = readfile.ReadItem();
                    baseDate = item.EventDateTime;
                    if (baseDate <= startDate2)
                    {
                        direDate = baseDate;
                    }
                    item.Supplement = AddInfo.GetSupplement(item.EventDateTime, item.Supplement);
                    sup.setSupData(item);
                    tcount = dataIndex + 1;
                    writefile.WriteItem(item);

                }
                // After the first file, CopyTo is called on each of the eight sound over/under
                // lists of this information, with the matching AddInfo list as argument.
                this._Information.OverDataSoundList(SoundChannel.Main).CopyTo( 
                    AddInfo.OverDataSoundList(SoundChannel.Main));
                this._Information.OverDataSoundList(SoundChannel.Sub1).CopyTo(
                    AddInfo.OverDataSoundList(SoundChannel.Sub1));
                this._Information.OverDataSoundList(SoundChannel.Sub2).CopyTo(
                    AddInfo.OverDataSoundList(SoundChannel.Sub2));
                this._Information.OverDataSoundList(SoundChannel.Sub3).CopyTo(
                    AddInfo.OverDataSoundList(SoundChannel.Sub3));
                this._Information.UnderDataSoundList(SoundChannel.Main).CopyTo(
                    AddInfo.UnderDataSoundList(SoundChannel.Main));
                this._Information.UnderDataSoundList(SoundChannel.Sub1).CopyTo(
                    AddInfo.UnderDataSoundList(SoundChannel.Sub1));
                this._Information.UnderDataSoundList(SoundChannel.Sub2).CopyTo(
                    AddInfo.UnderDataSoundList(SoundChannel.Sub2));
                this._Information.UnderDataSoundList(SoundChannel.Sub3).CopyTo(
                    AddInfo.UnderDataSoundList(SoundChannel.Sub3));
                if (endDate1 < startDate2)
                {
                    sup.closePeriod();
                    sup.init();
                    TimeSpan span;
                    span = startDate2 - endDate1;
                    workCount = (int)(span.TotalMilliseconds / ch);

                    for (int count = 0; count < workCount; count++)
                    {
                        AS60ConversionItem item = new AS60ConversionItem();
                        baseDate = baseDate.AddMilliseconds(ch);

                        item.EventDateTime = baseDate;
                        item.MeasTime = TimeSpan.Parse("00:00:00");
                        for (int i = 0; i < readfile.DataItemCount; i++)
                        {
                            item.Add(this._Information.DataItem[i].Index, float.MinValue);
                        }
                        item.Supplement = DataSup.NoData;
                        writefile.WriteItem(item);
                    }
                }
                readfile.Close();
                readfile = new AS60ConversionReadFile();
                if (!readfile.LoadFromFile(destfileName, this._Information.DataItem))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                DateTime eTime = baseDate;
                eTime = eTime.AddMilliseconds(ch);
                for (dataIndex = 0; dataIndex < readfile.DataCount; dataIndex++)
                {

                    AS60ConversionItem item = readfile.ReadItem();
                    // Overlapping records are decided by the same
                    // one-step-past-the-last-written-record test as the other forward merges.
                    if (eTime > item.EventDateTime)
                    {
                        item.Supplement = temp.GetSupplement(item.EventDateTime, item.Supplement);
                        for (int i = 0; i < 4; i++)
                        {
                            ist[i] = temp.isOver(item.EventDateTime, i);
                            iend[i] = temp.isUnder(item.EventDateTime, i);
                        }
                        item.EventDateTime = direDate;
                        sup.setOverUnderNL43(ist, iend, item);
                        sup.setSupData(item);
                        direDate = direDate.AddMilliseconds(ch);
                    }
                    else
                    {
                        baseDate = baseDate.AddMilliseconds(ch);
                        item.Supplement = temp.GetSupplement(item.EventDateTime, item.Supplement);
                        for (int i = 0; i < 4; i++)
                        {
                            ist[i] = temp.isOver(item.EventDateTime, i);
                            iend[i] = temp.isUnder(item.EventDateTime, i);
                        }
                        item.EventDateTime = baseDate;
                        writefile.WriteItem(item);
                        sup.setOverUnderNL43(ist, iend, item);
                        sup.setSupData(item);
                        tcount++;
                    }
                }
                sup.closeOverUnderPeriod();
                sup.closePeriod();
                this._Information.EndDate = baseDate.AddMilliseconds(ch);
                writefile.DataCountReWrite(tcount + workCount);
                readfile.Close();
                writefile.Close();
            }
            finally
            {
                if (File.Exists(sPath))
                {
                    File.Delete(sPath);
                }
            }

        }

        /// <summary>
        /// Reads sourcefileName + ".dat" once and writes three reduced files. For every group of
        /// CutDown1, CutDown2 or CutDown3 records, it writes two records holding each value's
        /// maximum and minimum in that group, to .da1, .da2 and .da3 respectively. It also sets
        /// value.MaxData and value.MinData to the range over all records. Group timing uses
        /// value.InformationData's sampling cycle, while machine type, item list and supplements
        /// come from this instance's information.
        /// </summary>
        public void AS60TrunDownData(AS60ConversionData value,string sourcefileName)
        {

            AS60ConversionReadFile readFile = new AS60ConversionReadFile();
            int index;
            long dataIndex;
            int citem = 0;
            long cut1 = 0;
            long cut2 = 0;
            long cut3 = 0;
            long count1, count2, count3;
            DateTime max1Date = DateTime.MinValue;
            DateTime max2Date = DateTime.MinValue;
            DateTime max3Date = DateTime.MinValue;
            AS60ConversionItem max1 = new AS60ConversionItem();
            AS60ConversionItem min1 = new AS60ConversionItem();
            AS60ConversionItem max2 = new AS60ConversionItem();
            AS60ConversionItem min2 = new AS60ConversionItem();
            AS60ConversionItem max3 = new AS60ConversionItem();
            AS60ConversionItem min3 = new AS60ConversionItem();
            string file, fileMax, fileMin, file3;
            AS60ConversionWriteFile writeFile1 = new AS60ConversionWriteFile();
            AS60ConversionWriteFile writeFile2 = new AS60ConversionWriteFile();
            AS60ConversionWriteFile writeFile3 = new AS60ConversionWriteFile();
            long dataCount1 = 0;
            long dataCount2 = 0;
            long dataCount3 = 0;
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            file = sourcefileName + ".dat";
            fileMax = sourcefileName + ".da1";
            fileMin = sourcefileName + ".da2";
            file3 = sourcefileName + ".da3";

            try
            {
                if (!readFile.LoadFromFile(file,this._Information.DataItem))
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                // Exceptions from creating the three output files are caught and dropped here, so
                // the loop below still runs.
                try
                {
                    writeFile1.SaveToFile(fileMax, this._Information.DataType, this._Information.DataItem.Count, 0);
                    writeFile2.SaveToFile(fileMin, this._Information.DataType, this._Information.DataItem.Count, 0);
                    writeFile3.SaveToFile(file3, this._Information.DataType, this._Information.DataItem.Count, 0);

                }
                catch
                {
                }


                count1 = 0;
                count2 = 0;
                count3 = 0;
                // Group sizes are read once from the application config before the loop.
                cut3 = AS60Config.Instance().ApplicationConfig.CutDown3;
                cut2 = AS60Config.Instance().ApplicationConfig.CutDown2;
                cut1 = AS60Config.Instance().ApplicationConfig.CutDown1;
                // The range starts at opposite extremes. MaxData takes every value, while MinData
                // skips float.MinValue so that missing values never become the minimum.
                value.MaxData = float.MinValue;
                value.MinData = float.MaxValue;
                // Running maximum and minimum per index and octave for each level, starting at
                // float.MinValue and float.MaxValue so the first real value replaces them.
                for (index = 0; index < readFile.DataItemCount; index++)
                {
                    max1.Add(this._Information.DataItem[index].Index,
                            this._Information.DataItem[index].Octave,
                            float.MinValue);

                    min1.Add(this._Information.DataItem[index].Index,
                            this._Information.DataItem[index].Octave,
                            float.MaxValue);
                    max2.Add(this._Information.DataItem[index].Index,
                            this._Information.DataItem[index].Octave,
                            float.MinValue);

                    min2.Add(this._Information.DataItem[index].Index,
                            this._Information.DataItem[index].Octave,
                            float.MaxValue);

                    max3.Add(this._Information.DataItem[index].Index,
                            this._Information.DataItem[index].Octave,
                            float.MinValue);

                    min3.Add(this._Information.DataItem[index].Index,
                            this._Information.DataItem[index].Octave,
                            float.MaxValue);

                }
                for (dataIndex = 0; dataIndex < readFile.DataCount; dataIndex++)
                {
                    // Reports progress once per record. A cancel throws out through the finally
                    // block, which closes all four files.
                    StoreProcessing(ProcessType.FileConvert, (int)dataIndex, (int)readFile.DataCount);
                    AS60ConversionItem item = readFile.ReadItem();
                    // The supplement is recomputed from the current information as each record is
                    // read.
                    item.Supplement = this._Information.GetSupplement(item.EventDateTime, item.Supplement);
                    // The first record's time is the start of the first group at every level.
                    if (dataIndex == 0)
                    {
                        max1Date = item.EventDateTime;
                        max2Date = item.EventDateTime;
                        max3Date = item.EventDateTime;
                    }
                    // Position within each group, counting from 1. With cut1 = 4, records 0 to 3
                    // give 1, 2, 3 and 0: 0 marks the last record of a group, and 1 the first of
                    // the next, whose time becomes that group's start.
                    count1 = (dataIndex + 1) % cut1;
                    count2 = (dataIndex + 1) % cut2;
                    count3 = (dataIndex + 1) % cut3;
                    citem = 0;

                    // At a group end, the output records take their item list from the record that
                    // ends the group.
                    foreach (AS60ConversionItems calc in item.CalcItems)
                    {
                        if (calc.Value > max1.GetCalcItems(calc.Index, calc.Octave))
                        {
                            max1.SetCalcItems(calc.Index, calc.Octave, calc.Value);
                            // The time of an extreme is kept only for the record's first value
                            // (citem 0). Only that time decides which of the two output records
                            // comes first.
                            if (citem == 0)
                            {
                                max1.EventDateTime = item.EventDateTime;
                            }
                        }
                        
                        if (calc.Value > max2.GetCalcItems(calc.Index, calc.Octave))
                        {
                            max2.SetCalcItems(calc.Index, calc.Octave, calc.Value);
                            if (citem == 0)
                            {
                                max2.EventDateTime = item.EventDateTime;
                            }
                        }
                        
                        if (cut3 > 0 && calc.Value > max3.GetCalcItems(calc.Index, calc.Octave))
                        {
                            max3.SetCalcItems(calc.Index, calc.Octave, calc.Value);
                            if (citem == 0)
                            {
                                max3.EventDateTime = item.EventDateTime;
                            }
                        }
                        // A value of float.MinValue never raises MaxData above a real value, so no
                        // missing-value check is needed on this side.
                        value.MaxData = Math.Max(calc.Value, value.MaxData);
                        if (calc.Value != float.MinValue)
                        {
                            if (calc.Value < min1.GetCalcItems(calc.Index, calc.Octave))
                            {
                                min1.SetCalcItems(calc.Index, calc.Octave, calc.Value);
                                if (citem == 0)
                                {
                                    min1.EventDateTime = item.EventDateTime;
                                }
                            }
                            if (calc.Value < min2.GetCalcItems(calc.Index, calc.Octave))
                            {
                                min2.SetCalcItems(calc.Index, calc.Octave, calc.Value);
                                if (citem == 0)
                                {
                                    min2.EventDateTime = item.EventDateTime;
                                }
                            }
                            if (cut3 > 0 && calc.Value < min3.GetCalcItems(calc.Index, calc.Octave))
                            {
                                min3.SetCalcItems(calc.Index, calc.Octave, calc.Value);
                                if (citem == 0)
                                {
                                    min3.EventDateTime = item.EventDateTime;
                                }
                            }
                            value.MinData = Math.Min(calc.Value, value.MinData);
                        }
                        citem++;

                    }
                    if (cut3 > 0)
                    {
                        // A group is written when it is full, or at the last record, so a final
                        // partial group is written too. With 6 records and cut1 = 4, records 4 and
                        // 5 form the last group.
                        if (count3 == 0 || (dataIndex == (readFile.DataCount - 1) && count3 != 0))
                        {
                            AS60ConversionItem max3Item = new AS60ConversionItem();
                            AS60ConversionItem min3Item = new AS60ConversionItem();
                            max3Item.EventDateTime = max3.EventDateTime;
                            min3Item.EventDateTime = min3.EventDateTime;
                            foreach (AS60ConversionItems calc in item.CalcItems)
                            {
                                max3Item.Add(calc.Index, calc.Octave,
                                        max3.GetCalcItems(calc.Index, calc.Octave));
                                // A minimum still at float.MaxValue saw only missing values, so it
                                // is written as float.MinValue, the missing-value marker.
                                if (min3.GetCalcItems(calc.Index, calc.Octave) != float.MaxValue)
                                {
                                    min3Item.Add(calc.Index, calc.Octave,
                                        min3.GetCalcItems(calc.Index, calc.Octave));
                                }
                                else
                                {
                                    min3Item.Add(calc.Index, calc.Octave,
                                        float.MinValue);
                                }
                            }
                            // The output order follows the times of the extremes. The earlier one
                            // takes the group start and the later one the group start plus
                            // sampling cycle * (cut / 2). With sampling cycle 100 ms and cut3 =
                            // 20, a maximum found after the minimum puts the minimum at the start
                            // and the maximum 1000 ms later.
                            if (max3Item.EventDateTime > min3Item.EventDateTime)
                            {
                                min3Item.EventDateTime = max3Date;
                                max3Item.EventDateTime = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                max3Date,
                                                                value.InformationData.GetSamplingCycle * (cut3 / 2));
                                writeFile3.WriteItemCutDown(min3Item);
                                writeFile3.WriteItemCutDown(max3Item);

                            }
                            else
                            {
                                // The maximum came first, or both have the same time, so it takes
                                // the group start and the minimum takes the later slot.
                                max3Item.EventDateTime = max3Date;
                                min3Item.EventDateTime = Common.AddDateTimeSampling(this._Information.MachineName,
                                                                max3Date,
                                                                value.InformationData.GetSamplingCycle * (cut3 / 2));
                                writeFile3.WriteItemCutDown(max3Item);
                                writeFile3.WriteItemCutDown(min3Item);

                            }
                            max3Item = null;
                            min3Item = null;
                            // Two records per group. The totals are written into the headers after
                            // the loop.
                            dataCount3 += 2;
                            // Extremes are reset after writing so the next group starts from the
                            // extreme starting values again.
                            foreach (AS60ConversionItems calc in item.CalcItems)
                            {
                                max3.SetCalcItems(calc.Index, calc.Octave, float.MinValue);
                                min3.SetCalcItems(calc.Index, calc.Octave, float.MaxValue);
                            }
                        }
                        else if (count3 == 1)
                        {
                            // The first record of the next group fixes that group's start time.
                            max3Date = item.EventDateTime;
                        }
                    }
                    // Level 2 follows the same rules with cut2, writing to writeFile2.
                    if (count2 == 0 || (dataIndex == (readFile.DataCount - 1) && count2 != 0))
                    {
                        AS60ConversionItem max1Item = new AS60ConversionItem();
                        AS60ConversionItem min1Item = new AS60ConversionItem();
                        max1Item.EventDateTime = max2.EventDateTime;
                        min1Item.EventDateTime = min2.EventDateTime;
                        foreach (AS60ConversionItems calc in item.CalcItems)
                        {
                            max1Item.Add(calc.Index, calc.Octave,
                                    max2.GetCalcItems(calc.Index, calc.Octave));
                            if (min2.GetCalcItems(calc.Index, calc.Octave) != float.MaxValue)
                            {
                                min1Item.Add(calc.Index, calc.Octave,
                                    min2.GetCalcItems(calc.Index, calc.Octave));
                            }
                            else
                            {
                                min1Item.Add(calc.Index, calc.Octave,
                                    float.MinValue);
                            }
                        }
                        if (max1Item.EventDateTime > min1Item.EventDateTime)
                        {
                            min1Item.EventDateTime = max2Date;
                            max1Item.EventDateTime = Common.AddDateTimeSampling(this._Information.MachineName,
                                                            max2Date,
                                                            value.InformationData.GetSamplingCycle * (cut2 / 2));
                            writeFile2.WriteItemCutDown(min1Item);
                            writeFile2.WriteItemCutDown(max1Item);
                           
                        }
                        else
                        {
                            max1Item.EventDateTime = max2Date;
                            min1Item.EventDateTime = Common.AddDateTimeSampling(this._Information.MachineName,
                                                            max2Date,
                                                            value.InformationData.GetSamplingCycle * (cut2 / 2));
                            writeFile2.WriteItemCutDown(max1Item);
                            writeFile2.WriteItemCutDown(min1Item);
                          
                        }
                        max1Item = null;
                        min1Item = null;
                        dataCount2 += 2;
                        foreach (AS60ConversionItems calc in item.CalcItems)
                        {
                            max2.SetCalcItems(calc.Index, calc.Octave, float.MinValue);
                            min2.SetCalcItems(calc.Index, calc.Octave, float.MaxValue);
                        }
                    }
                    else if (count2 == 1)
                    {
                        max2Date = item.EventDateTime;
                    }

                    if (count1 == 0 || (dataIndex == (readFile.DataCount - 1) && count1 != 0))
                    {
                        // Application.DoEvents lets the UI handle pending messages once per
                        // level-1 group during this long loop.
                        Application.DoEvents();
                        AS60ConversionItem max1Item = new AS60ConversionItem();
                        AS60ConversionItem min1Item = new AS60ConversionItem();
                        max1Item.EventDateTime = max1.EventDateTime;
                        min1Item.EventDateTime = min1.EventDateTime;
                        foreach (AS60ConversionItems calc in item.CalcItems)
                        {
                            max1Item.Add(calc.Index, calc.Octave,
                                    max1.GetCalcItems(calc.Index, calc.Octave));
                            if (min1.GetCalcItems(calc.Index, calc.Octave) != float.MaxValue)
                            {
                                min1Item.Add(calc.Index, calc.Octave,
                                    min1.GetCalcItems(calc.Index, calc.Octave));
                            }
                            else
                            {
                                min1Item.Add(calc.Index, calc.Octave,
                                    float.MinValue);
                            }
                        }
                        // Level 1 uses the same ordering rule with cut1, and its two records go to
                        // writeFile1.
                        if (max1Item.EventDateTime > min1Item.EventDateTime)
                        {
                            min1Item.EventDateTime = max1Date;
                            max1Item.EventDateTime = Common.AddDateTimeSampling(this._Information.MachineName,
                                                            max1Date,
                                                            value.InformationData.GetSamplingCycle * (cut1 / 2));
                            writeFile1.WriteItemCutDown(min1Item);
                            writeFile1.WriteItemCutDown(max1Item);
                        }
                        else
                        {
                            max1Item.EventDateTime = max1Date;
                            min1Item.EventDateTime = Common.AddDateTimeSampling(this._Information.MachineName,
                                                            max1Date,
                                                            value.InformationData.GetSamplingCycle * (cut1 / 2));
                            writeFile1.WriteItemCutDown(max1Item);
                            writeFile1.WriteItemCutDown(min1Item);
                        }
                        max1Item = null;
                        min1Item = null;
                        dataCount1 += 2;
                        foreach (AS60ConversionItems calc in item.CalcItems)
                        {
                            max1.SetCalcItems(calc.Index, calc.Octave, float.MinValue);
                            min1.SetCalcItems(calc.Index, calc.Octave, float.MaxValue);
                        }


                    }
                    else if (count1 == 1)
                    {
                        max1Date = item.EventDateTime;
                    }

                }
                // Record counts are written into the headers only when the loop completes; the
                // finally block closes every file on any exit.
                writeFile1.DataCountReWrite(dataCount1);
                writeFile2.DataCountReWrite(dataCount2);
                writeFile3.DataCountReWrite(dataCount3);

            }
            finally
            {
                writeFile3.Close();
                writeFile2.Close();
                writeFile1.Close();
                readFile.Close();
            }

        }

        /// <summary>
        /// Default data kind to show first. Vibration types take it from VibrationDataType in the
        /// analysis config. NX42RT, SXA1RT, NA28, NA28SLM and NX62RT take the first DataItem entry
        /// whose octave is Main. All other types, and those five when no Main entry exists, take
        /// DataItem[0], which needs at least one entry.
        /// </summary>
        public DataKind CalcFirst
        {
            get
            {
                if (_Information.MachineName == MachineType.VM53A ||
                    _Information.MachineName == MachineType.VM53PA1 ||
                    _Information.MachineName == MachineType.VM55 ||
                    _Information.MachineName == MachineType.VM57 ||
                    _Information.MachineName == MachineType.VX55RT ||
                    _Information.MachineName == MachineType.VX57RT)
                {
                    return AS60Config.Instance().AnalysisConfig.VibrationDataType;
                }
                else if (_Information.MachineName == MachineType.NX42RT ||
                         _Information.MachineName == MachineType.SXA1RT || 
                         _Information.MachineName == MachineType.NA28||
                         _Information.MachineName ==  MachineType.NA28SLM ||
                         _Information.MachineName ==  MachineType.NX62RT)
                {
                    for (int i = 0; i < this._Information.DataItem.Count; i++)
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
        /// Default channel, returned as an addition kind. For vibration types it starts from the
        /// configured SelectChannel and falls back in a fixed rotation: Z then Y then X, Y then X
        /// then Z, or X then Z then Y. VM53A and VM53PA1 test IsChannelValid and convert with
        /// AttributeFreq. VM55, VM57, VX55RT and VX57RT test IsVM55ChannelValid and convert with
        /// VibrationLvLva from the config.
        /// </summary>
        public DataAdditionKind CalcFirstAddtion
        {
            get
            {
                if (_Information.MachineName == MachineType.VM53A ||
                    _Information.MachineName == MachineType.VM53PA1)
                {
                    if (AS60Config.Instance().AnalysisConfig.SelectChannel == VibrationChannel.Z)
                    {
                        if (_Information.IsChannelValid(VibrationChannel.Z))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Z, _Information.AttributeFreq);
                        }
                        else if (_Information.IsChannelValid(VibrationChannel.Y))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Y, _Information.AttributeFreq);
                        }
                        else if (_Information.IsChannelValid(VibrationChannel.X))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.X, _Information.AttributeFreq);
                        }
                    }
                    else if (AS60Config.Instance().AnalysisConfig.SelectChannel == VibrationChannel.Y)
                    {
                        if (_Information.IsChannelValid(VibrationChannel.Y))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Y, _Information.AttributeFreq);
                        }
                        else if (_Information.IsChannelValid(VibrationChannel.X))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.X, _Information.AttributeFreq);
                        }
                        else if (_Information.IsChannelValid(VibrationChannel.Z))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Z, _Information.AttributeFreq);
                        }
                    }
                    else if (AS60Config.Instance().AnalysisConfig.SelectChannel == VibrationChannel.X)
                    {
                        if (_Information.IsChannelValid(VibrationChannel.X))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.X, _Information.AttributeFreq);
                        }
                        else if (_Information.IsChannelValid(VibrationChannel.Z))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Z, _Information.AttributeFreq);
                        }
                        else if (_Information.IsChannelValid(VibrationChannel.Y))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Y, _Information.AttributeFreq);
                        }
                    }
                }
                else if (_Information.MachineName == MachineType.VM55 ||
                    _Information.MachineName == MachineType.VX55RT ||
                    _Information.MachineName == MachineType.VM57 ||
                    _Information.MachineName == MachineType.VX57RT)
                {
                    if (AS60Config.Instance().AnalysisConfig.SelectChannel == VibrationChannel.Z)
                    {
                        if (_Information.IsVM55ChannelValid(VibrationChannel.Z))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Z, AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                        }
                        else if (_Information.IsVM55ChannelValid(VibrationChannel.Y))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Y, AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                        }
                        else if (_Information.IsVM55ChannelValid(VibrationChannel.X))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.X, AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                        }
                    }
                    else if (AS60Config.Instance().AnalysisConfig.SelectChannel == VibrationChannel.Y)
                    {
                        if (_Information.IsVM55ChannelValid(VibrationChannel.Y))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Y, AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                        }
                        else if (_Information.IsVM55ChannelValid(VibrationChannel.X))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.X, AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                        }
                        else if (_Information.IsVM55ChannelValid(VibrationChannel.Z))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Z, AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                        }
                    }
                    else if (AS60Config.Instance().AnalysisConfig.SelectChannel == VibrationChannel.X)
                    {
                        if (_Information.IsVM55ChannelValid(VibrationChannel.X))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.X, AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                        }
                        else if (_Information.IsVM55ChannelValid(VibrationChannel.Z))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Z, AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                        }
                        else if (_Information.IsVM55ChannelValid(VibrationChannel.Y))
                        {
                            return Common.ChannelToDataAdditionKind(VibrationChannel.Y, AS60Config.Instance().AnalysisConfig.VibrationLvLva);
                        }
                    }
                }
                else
                {
                    // Non-vibration types: the NL43 series gets Main and every other type gets
                    // Lvax.
                    if (Common.IsNL43Series(_Information.MachineName))
                    {
                        return DataAdditionKind.Main;
                    }
                    else
                    {
                        return DataAdditionKind.Lvax;
                    }
                }
                // Reached by vibration types when no channel is valid, or when SelectChannel is
                // none of X, Y and Z.
                return DataAdditionKind.Lvax;

            }
        }

        /// <summary>
        /// Written by CutDownLoadFromFile, by AS60TrunDownData on the instance passed to it, and by
        /// Assign.
        /// </summary>
        public float MaxData
        {
            get { return this._MaxData; }
            set {this._MaxData=value ; }
        }

        public float MinData
        {
            get { return this._MinData; }
            set { this._MinData = value; }
        }

        /// <summary>
        /// CutDownLoadFromFile passes this to each list when it creates it, so setting a new worker
        /// later does not reach lists that are already built.
        /// </summary>
        public BackgroundWorker bWorker
        {
            get { return _bWorker; }
            set { this._bWorker = value; }
        }
        
        /// <summary>
        /// Reports progress as a percentage and lets the handler cancel. Index 0 gives 0, an index
        /// above allCount gives 100, and anything else gives index / allCount truncated, so 37 of
        /// 120 gives 30. Testing index 0 first avoids dividing by a zero allCount. The handler runs
        /// synchronously on the caller's thread. If it sets StoreType to Cancel,
        /// StoreDataException(Cancel) is thrown into the caller's loop. With no handler, nothing
        /// happens.
        /// </summary>
        public void StoreProcessing(ProcessType value, int index, long allCount)
        {
            if  (this._StoreHandler != null)
            {
                if (index == 0)
                {
                    this._ConversionEventArgs.ProgressIndex =0;
                }
                else if (allCount<index)
                {
                    this._ConversionEventArgs.ProgressIndex = 100;
                }
                else
                {
                    double doub = (double)index / (double)allCount;
                    this._ConversionEventArgs.ProgressIndex = (int)(doub * 100);
                }
                this._ConversionEventArgs.StoreType = value;
                this._StoreHandler(this, _ConversionEventArgs);
                if (_ConversionEventArgs.StoreType == ProcessType.Cancel)
                {
                    throw new StoreDataException(StoreError.Cancel);
                }
            }
        }

        /// <summary>
        /// The base version converts nothing and returns false; since it is virtual, a derived
        /// class can replace it.
        /// </summary>
        public virtual bool DataConversion(string storeName)
        {
            return false;
        }



    }
}
