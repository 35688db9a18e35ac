/*
 * Keeps lists of date-time ranges, merges ranges into a list or cuts them out, tests whether an
 * event time falls inside a range, and saves and loads the lists as XML. SupDataList holds
 * SupDataItem ranges ordered by StartDate through SupComparer; its two-argument AddItem either
 * unions a range in or subtracts one out. SupplementData builds such a list from a stream of
 * timestamped events whose text starts with a keyword, joining back-to-back sample periods into
 * one range. TempSupInfo and its subclasses take over range lists from an
 * AS60ConversionInformation object, clearing the source, then test event times against them. Each
 * XML save writes a Count element followed by 1-based numbered elements, and the matching load
 * reads the same names, with the SupDataList and SoundDataList loaders reporting progress through
 * StoreEvent.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections;
using System.Xml.XPath;
using Drameza.ELVERIX.AS60.DataProcess;


namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// One time range, both ends starting at DateTime.MinValue; several lookups below return such a
    /// MinValue range to mean that nothing matched.
    /// </summary>
    public class SupDataItem
    {
        private ConversionEventArgs _ConversionEventArgs;
        private DateTime _StartDate;
        private DateTime _EndDate;

        public SupDataItem()
        {
            Init();
            _ConversionEventArgs = new ConversionEventArgs();
        }

        private void Init()
        {
            _StartDate = DateTime.MinValue;
            _EndDate = DateTime.MinValue;
        }

        public DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        public DateTime EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }

        /// <summary>
        /// Despite the name, copies the dates from value into this instance and leaves value
        /// unchanged.
        /// </summary>
        public void CopyTo(SupDataItem value)
        {
            _StartDate = value.StartDate;
            _EndDate = value.EndDate;
        }
    }
    /// <summary>
    /// List of SupDataItem ranges held by reference, so CopyTo and Assign share item objects with
    /// the source list and a later change to an item shows in both lists.
    /// </summary>
    public class SupDataList
    {
        /// <summary>
        /// Handlers attached through StoreEvent; StoreProcessing raises it once per item read
        /// during a load.
        /// </summary>
        private StoreHandler _StoreEvent;
        /// <summary>
        /// One args object reused for every progress event, so each handler sees and may change the
        /// same instance.
        /// </summary>
        private ConversionEventArgs _ConversionEventArgs;
        /// <summary>
        /// Process type passed with every progress event of SupplementLoadFromXML; it can only be
        /// set, through the write-only StoreType property.
        /// </summary>
        private ProcessType _StoreType;
        public event StoreHandler StoreEvent
        {
            add { _StoreEvent += value; }
            remove { _StoreEvent -= value; }
        }

        /// <summary>
        /// Backing list; the two-argument AddItem leaves it sorted by StartDate on every exit,
        /// while the plain AddItem and the copy methods do not sort.
        /// </summary>
        private List<SupDataItem> _Items = new List<SupDataItem>();

        public SupDataList()
        {
            Init();
            _ConversionEventArgs = new ConversionEventArgs();
        }

        private void Init()
        {
            Clear();
        }

        public void Clear()
        {
            _Items.Clear();
        }

        public ProcessType StoreType
        {
            set { _StoreType = value; }
        }

        public int Count
        {
            get { return _Items.Count; }
        }

        /// <summary>
        /// Sorts in place by StartDate only; List.Sort is not stable, so items with the same
        /// StartDate may change their relative order.
        /// </summary>
        public void SortDateTime()
        {
            SupComparer scom = new SupComparer();
            _Items.Sort(scom);
        }

        /// <summary>
        /// Appends without merging or sorting; callers that rely on start order must call
        /// SortDateTime themselves.
        /// </summary>
        public void AddItem(SupDataItem value)
        {
            _Items.Add(value);
        }

        /// <summary>
        /// Merges value into the list when invalid is true, or cuts value out of it when invalid is
        /// false, treating the list as sorted, non-overlapping ranges whose ends are both included.
        /// </summary>
        public void AddItem(SupDataItem value, bool invalid)
        {
            // Range built by the merge path or used as the left piece of a cut; it reaches the
            // list only on those paths.
            SupDataItem AreaItem = new SupDataItem();
            bool find = true;
            int firstindex, lastindex, addindex;

            firstindex = -1;
            lastindex = -1;
            addindex = -1;
            try
            {
                //データが無いとき
                if (_Items.Count == 0)
                {
                    // With an empty list a merge just stores value, while a cut has nothing to
                    // remove.
                    if (invalid == true)
                        _Items.Add(value);

                    return;
                }

                // First pass looks for one existing range that covers value entirely, ends
                // included.
                for (int index = 0; index < _Items.Count; index++)
                {
                    SupDataItem item = _Items[index];
                    //登録される新しい項目が、登録済の項目に含まれるかどうか調べる
                    if (item.StartDate <= value.StartDate && item.EndDate >= value.EndDate)
                    {
                        find = false;

                        // Merging a range that is already covered changes nothing, so the method
                        // returns; the finally sort still runs.
                        if (invalid == true)
                            return;

                        SupDataItem rightPiece = new SupDataItem();
                        // Cut path: the covering item is removed and replaced by up to two pieces,
                        // and an exact match leaves nothing behind.
                        _Items.RemoveAt(index);
                        if (item.StartDate == value.StartDate && item.EndDate == value.EndDate)
                        {
                            find = false;
                            return;
                        }

                        // Left piece runs from the old start to 1 ms before the cut. Example: item
                        // 10:00:00.000–10:00:10.000 cut by 10:00:03.000–10:00:05.000 gives
                        // 10:00:00.000–10:00:02.999 here and 10:00:05.000–10:00:10.000 as the
                        // right piece.
                        AreaItem.StartDate = item.StartDate;
                        AreaItem.EndDate = value.StartDate.AddMilliseconds(-1);

                        // The right piece starts at value.EndDate itself, so that instant is still
                        // inside the list after the cut.
                        rightPiece.StartDate = value.EndDate;
                        rightPiece.EndDate = item.EndDate;

                        // AreaItem.StartDate equals item.StartDate, so this skips the left piece
                        // when item and value share their start and the piece would end before it
                        // begins.
                        if (AreaItem.StartDate != value.StartDate)
                            _Items.Add(AreaItem);

                        // Pieces are appended at the end of the list; the finally sort moves them
                        // back into place.
                        _Items.Add(rightPiece);
                        return;

                    }
                }


                // Merge path for a range that no single item covers: find the run of items value
                // touches and replace the run with one range spanning all of it.
                if (invalid == true)
                {
                    //登録される新しい項目が、登録済の項目にまたがっているかどうかを調べる a--<new>--b--|--c--|--d--|--e--|--...--n--|--o--
                    for (int index = 0; index < _Items.Count; index++)
                    {
                        SupDataItem item = _Items[index];

                        // An item holding value.StartDate supplies the merged start and becomes
                        // the first item replaced.
                        if (item.StartDate <= value.StartDate && item.EndDate >= value.StartDate)
                        {
                            AreaItem.StartDate = item.StartDate;
                            firstindex = index;
                            find = false;
                        }
                        else if (item.StartDate > value.StartDate && firstindex == -1)
                        {
                            // When no earlier item holds value.StartDate, the first item starting
                            // after it begins the run and the merged range starts at
                            // value.StartDate.
                            firstindex = index;
                            AreaItem.StartDate = value.StartDate;
                        }

                        // An item holding value.EndDate is the last item replaced; its EndDate is
                        // at least value.EndDate here, so the merged range ends at the item's
                        // EndDate.
                        if (item.StartDate <= value.EndDate && item.EndDate >= value.EndDate)
                        {
                            lastindex = index;
                            if (item.EndDate < value.EndDate)
                                AreaItem.EndDate = value.EndDate;
                            else
                                AreaItem.EndDate = item.EndDate;

                            find = false;
                        }
                        else if (item.EndDate < value.EndDate && lastindex < index)
                        {
                            // Any item ending before value.EndDate moves lastindex forward and
                            // sets the merged end to value.EndDate; a later item holding
                            // value.EndDate overrides both.
                            lastindex = index;
                            AreaItem.EndDate = value.EndDate;
                        }
                    }

                    // find is still true only when no item holds either end of value; then the
                    // items lying wholly inside value are dropped and value itself is added.
                    if (find == true)
                    {
                        // Walks backward so RemoveAt does not shift the items that are still to be
                        // checked.
                        for (int index = (_Items.Count - 1); index > -1; index--)
                        {
                            SupDataItem item = _Items[index];
                            if (value.StartDate <= item.StartDate && value.EndDate >= item.EndDate)
                                _Items.RemoveAt(index);
                        }

                        if (invalid == true)
                        {
                            AreaItem.StartDate = value.StartDate;
                            AreaItem.EndDate = value.EndDate;
                            if (addindex != -1)
                                _Items.Insert(addindex, AreaItem);
                            else
                                _Items.Add(AreaItem);
                        }

                    }
                    else
                    {
                        // Example in seconds: items 0–10, 20–30, 40–50 merged with 5–25: item 0
                        // holds 5 and item 1 holds 25, so indexes 0..1 are removed and 0–30 is
                        // inserted, leaving 0–30 and 40–50.
                        SupDataItem firstitem = _Items[firstindex];
                        SupDataItem lastitem = _Items[lastindex];

                        // Removing at firstindex lastindex-firstindex+1 times deletes the whole
                        // run, since each removal shifts the next item down into firstindex.
                        for (int i = firstindex; i <= lastindex; i++)
                            _Items.RemoveAt(firstindex);

                        _Items.Insert(firstindex, AreaItem);
                    }
                }
                else
                {

                    //登録される新しい項目が、登録済の項目にまたがっているかどうかを調べる a--<new>--b--|--c--|--d--|--e--|--...--n--|--o--
                    for (int index = 0; index < _Items.Count; index++)
                    {
                        // Cut path for a range that no single item covers: items overlapping
                        // either end of value are trimmed in place through the shared reference,
                        // and items lying wholly inside value are removed.
                        SupDataItem item = _Items[index];

                        if (item.StartDate <= value.StartDate && item.EndDate >= value.StartDate)
                        {

                            // An item holding value.StartDate keeps its start and is cut to end 1
                            // ms before value.StartDate.
                            _Items[index].StartDate = item.StartDate;
                            _Items[index].EndDate = value.StartDate.AddMilliseconds(-1);
                        }
                        if (item.StartDate <= value.EndDate && item.EndDate >= value.EndDate)
                        {
                            // An item holding value.EndDate is cut to start at value.EndDate;
                            // these checks read the item after the first trim, so no item is
                            // trimmed at both ends.
                            _Items[index].StartDate = value.EndDate;
                            _Items[index].EndDate = item.EndDate;
                        }

                        // Items lying wholly inside value, judged after trimming, mark the run to
                        // delete; everything from the first to the last such position is removed,
                        // so the list must be in start order.
                        if (item.StartDate >= value.StartDate && item.EndDate <= value.EndDate)
                        {
                            lastindex = index;
                            if (firstindex == -1)
                                firstindex = index;
                        }
                    }

                    // Example in seconds: items 0–10, 12–14, 16–18, 20–30 cut by 5–25 become
                    // 0–4.999 and 25–30, as the outer two are trimmed and indexes 1..2 are
                    // removed.
                    if (firstindex != -1)
                    {
                        for (int i = firstindex; i <= lastindex; i++)
                            _Items.RemoveAt(firstindex);
                    }

                }
            }
            finally
            {
                // Runs on every exit, including the early returns, so the list always leaves this
                // method sorted by StartDate.
                SortDateTime();
            }
            return;
        }

        /// <summary>
        /// Replaces the content with references to source's items, without sorting.
        /// </summary>
        public void Assign(SupDataList source)
        {
            _Items.Clear();
            CopyTo(source);
        }

        /// <summary>
        /// Despite the name, appends source's items to this list and not the other way round;
        /// nothing is merged or sorted.
        /// </summary>
        public void CopyTo(SupDataList source)
        {
            for (int index = 0; index < source.Count; index++)
            {
                AddItem(source[index]);
            }
        }

        /// <summary>
        /// Inserts source's items at the front in their source order: inserting at 0, 1, 2… pushes
        /// the existing items behind them.
        /// </summary>
        public void InsertTo(SupDataList source)
        {
            for (int index = 0; index < source.Count; index++)
            {
                _Items.Insert(index, source[index]);
            }
        }

        /// <summary>
        /// True when value lies in any range, both ends included; every item is scanned, so list
        /// order does not matter.
        /// </summary>
        public bool IsExist(DateTime value)
        {

            foreach (SupDataItem item in _Items)
            {
                if (item.StartDate <= value &&  item.EndDate >= value)
                    return true;

            }

            return false;
        }
        //計測開始ポイントでの判定を追加
        public bool IsExistSXA1(DateTime value, double addSampling)
        {

            // Narrower test than IsExist: a time counts only from addSampling ms after StartDate
            // up to 1 ms before EndDate. Example: range 10:00:00.000–10:00:01.000 with addSampling
            // 100 matches 10:00:00.100 through 10:00:00.999.
            foreach (SupDataItem item in _Items)
            {
				DateTime tmpDateTime = item.StartDate;
                if (tmpDateTime.AddMilliseconds(addSampling) <= value)
                {
                    if (item.EndDate.AddMilliseconds(-1) >= value)
                        return true;
                }
            }

            return false;
        }

        //計測開始ポイントでの判定を追加
        public SupDataItem IsExistSXA1Data(DateTime value, double addSampling)
        {

            // Same window as IsExistSXA1 but returns the first matching item itself; with no match
            // it returns this new MinValue range rather than null, so callers test StartDate
            // against MinValue.
            SupDataItem tmp_item = new SupDataItem();
            tmp_item.StartDate = DateTime.MinValue;
            tmp_item.EndDate = DateTime.MinValue;

            foreach (SupDataItem item in _Items)
            {
				DateTime tmpDateTime = item.StartDate;
                if (tmpDateTime.AddMilliseconds(addSampling) <= value)
                {
                    if (item.EndDate.AddMilliseconds(-1) >= value)
                        return item;
                }
            }

            return tmp_item;
        }


        /// <summary>
        /// Returns the first item with StartDate &lt;= value &lt; EndDate, so unlike IsExist the
        /// EndDate instant does not match; otherwise returns a new MinValue range.
        /// </summary>
        public SupDataItem IsExistData(DateTime value)
        {
            SupDataItem tmp_item = new SupDataItem();
            tmp_item.StartDate=DateTime.MinValue;
            tmp_item.EndDate=DateTime.MinValue;

            foreach (SupDataItem item in _Items)
            {
                if (item.StartDate <= value && item.EndDate > value)
                    return item;
            }

            return tmp_item;
        }

        /// <summary>
        /// Adds up the lengths of ranges ending before value, taking sampling ms off the running
        /// total after each one, and stops at the first range starting after value, so the list
        /// must be sorted; a range holding value is skipped. Example: ranges 0–1000 ms and
        /// 2000–2500 ms, value 3000 ms, sampling 100: 1000−100 = 900, then 900+500−100 = 1300 ms.
        /// </summary>
        public TimeSpan IsInvalidTime(DateTime value, double sampling)
        {
            TimeSpan allTime = new TimeSpan(0);

            foreach (SupDataItem item in _Items)
            {
                if (item.EndDate < value)
                {
                    allTime += item.EndDate - item.StartDate;
                    // The total is rebuilt from whole milliseconds, so any fraction left by
                    // sampling or the sum is dropped by the int cast.
                    allTime = new TimeSpan(0,0,0,0,(int)(allTime.TotalMilliseconds -sampling));
                }
                else if (item.StartDate > value)
                    break;
            }
            return allTime;
        }

        public SupDataItem this[int index]
        {
            get { return _Items[index]; }
            set { _Items[index] = value; }
        }

        /// <summary>
        /// Writes one element named currentName holding Count and then StartDate1, EndDate1,
        /// StartDate2… in list order; SupplementLoadFromXML reads these exact names. The '/' and
        /// ':' in the format take the current culture's separators, matching the ParseExact call on
        /// load.
        /// </summary>
        public void SupplementSaveToXML(XmlDocument xml, XmlElement parentNode, string currentName)
        {
            try
            {
                XmlElement Datanode = xml.CreateElement(currentName);
                XmlElement Endnode = xml.CreateElement("Count");
                XmlText Datavalue = xml.CreateTextNode(_Items.Count.ToString());
                Endnode.AppendChild(Datavalue);
                Datanode.AppendChild(Endnode);
                for (int i = 0; i < _Items.Count; i++)
                {
                    Endnode = xml.CreateElement("StartDate" + string.Format("{0}", i + 1));
                    Datavalue = xml.CreateTextNode(_Items[i].StartDate.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                    Endnode.AppendChild(Datavalue);
                    Datanode.AppendChild(Endnode);
                    Endnode = xml.CreateElement("EndDate" + string.Format("{0}", i + 1));
                    Datavalue = xml.CreateTextNode(_Items[i].EndDate.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                    Endnode.AppendChild(Datavalue);
                    Datanode.AppendChild(Endnode);
                }
                parentNode.AppendChild(Datanode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads child elements relative to nav, so nav must sit on the element written by
        /// SupplementSaveToXML. Loaded items are appended to what the list already holds, without
        /// clearing or sorting, and a missing element or bad date ends the load with an exception
        /// after the earlier items were added.
        /// </summary>
        public void SupplementLoadFromXML(XPathNavigator nav)
        {
            try
            {
                int Counter = int.Parse(nav.SelectSingleNode("Count").InnerXml);
                for (int i = 0; i < Counter; i++)
                {
                    // Progress is reported before each item is read, so a handler that cancels
                    // stops the load before that item is added.
                    StoreProcessing(_StoreType, i, Counter);
                    SupDataItem Item = new SupDataItem();
                    Item.StartDate = DateTime.ParseExact(nav.SelectSingleNode("StartDate" + string.Format("{0}", i + 1)).InnerXml, "yyyy/MM/dd HH:mm:ss.fff", null);
                    Item.EndDate = DateTime.ParseExact(nav.SelectSingleNode("EndDate" + string.Format("{0}", i + 1)).InnerXml, "yyyy/MM/dd HH:mm:ss.fff", null);
                    _Items.Add(Item);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Raises StoreEvent with a percentage: 0 for index 0, 100 when index is past allCount,
        /// else index/allCount*100 rounded down, so index 3 of 8 gives 37. A handler that sets the
        /// shared args' StoreType to Cancel makes this throw StoreDataException; with no handler
        /// nothing is raised and no cancel is possible.
        /// </summary>
        public void StoreProcessing(ProcessType value, int index, long allCount)
        {
            if (_StoreEvent != null)
            {
                if (index == 0)
                    _ConversionEventArgs.ProgressIndex = 0;
                else if (allCount < index)
                    _ConversionEventArgs.ProgressIndex = 100;
                else
                {
                    // During a load index runs 0..allCount-1, so the last report stays below 100,
                    // for example 87 for index 7 of 8.
                    double d = (double)index / allCount;
                    _ConversionEventArgs.ProgressIndex = (int)(d * 100);

                }
                _ConversionEventArgs.StoreType = value;
                _StoreEvent(this, _ConversionEventArgs);

                if (_ConversionEventArgs.StoreType == ProcessType.Cancel)
                    throw new StoreDataException(StoreError.Cancel);
            }
        }
    }
    /// <summary>
    /// Same list handling as SupDataList for SoundDataItem ranges with a sound file name in the XML
    /// form; apart from DateTimeToIndex it has no range merging or time lookups.
    /// </summary>
    public class SoundDataList
    {
        private StoreHandler _StoreEvent;
        private ConversionEventArgs _ConversionEventArgs;
        private ProcessType _StoreType;
        public event StoreHandler StoreEvent
        {
            add { _StoreEvent += value; }
            remove { _StoreEvent -= value; }
        }
        private List<SoundDataItem> _Items = new List<SoundDataItem>();

        public SoundDataList()
        {
            Init();
            _ConversionEventArgs = new ConversionEventArgs();
        }

        public ProcessType StoreType
        {
            set { _StoreType = value; }
        }

        public int Count
        {
            get { return _Items.Count; }
        }

        private void Init()
        {
            _Items.Clear();
        }

        /// <summary>
        /// Sorts by StartDate through SoundComparer; items with equal starts may change relative
        /// order, as in SupDataList.SortDateTime.
        /// </summary>
        public void SortDateTime()
        {
            SoundComparer scom = new SoundComparer();
            _Items.Sort(scom);
        }
        public void AddItem(SoundDataItem value)
        {
            _Items.Add(value);
        }

        public void Assign(SoundDataList source)
        {
            _Items.Clear();
            CopyTo(source);
        }

        /// <summary>
        /// Despite the name, appends references to source's items to this list.
        /// </summary>
        public void CopyTo(SoundDataList source)
        {
            for (int index = 0; index < source.Count; index++)
            {
                AddItem(source[index]);
            }
        }

        /// <summary>
        /// Returns the index of the first item whose range holds value, both ends included, or -1;
        /// the scan is linear and does not depend on order.
        /// </summary>
        public int DateTimeToIndex(DateTime value)
        {
            for (int index = 0; index < _Items.Count; index++)
            {
                if (_Items[index].StartDate <= value && value <= _Items[index].EndDate)
                    return index;
            }

            return -1;

        }

        public void InsertTo(SoundDataList source)
        {
            for (int index = 0; index < source.Count; index++)
            {
                _Items.Insert(index, source[index]);
            }
        }

        /// <summary>
        /// Does the same front insertion as InsertTo.
        /// </summary>
        public void SoundInsertTo(SoundDataList source)
        {
            for (int index = 0; index < source.Count; index++)
            {
                _Items.Insert(index, source[index]);
            }
        }

        /// <summary>
        /// Same layout as SupDataList's save plus a SounfFileName element per item;
        /// SupplementLoadXML reads that exact spelling, so the two must change together.
        /// </summary>
        public void SupplementSaveToXML(XmlDocument xml, XmlElement parentNode, string currentName)
        {
            try
            {
                XmlElement Datanode = xml.CreateElement(currentName);
                XmlElement Endnode = xml.CreateElement("Count");
                XmlText Datavalue = xml.CreateTextNode(_Items.Count.ToString());
                Endnode.AppendChild(Datavalue);
                Datanode.AppendChild(Endnode);
                for (int i = 0; i < _Items.Count; i++)
                {
                    Endnode = xml.CreateElement("StartDate" + string.Format("{0}", i + 1));
                    Datavalue = xml.CreateTextNode(_Items[i].StartDate.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                    Endnode.AppendChild(Datavalue);
                    Datanode.AppendChild(Endnode);
                    Endnode = xml.CreateElement("EndDate" + string.Format("{0}", i + 1));
                    Datavalue = xml.CreateTextNode(_Items[i].EndDate.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                    Endnode.AppendChild(Datavalue);
                    Datanode.AppendChild(Endnode);
                    Endnode = xml.CreateElement("SounfFileName" + string.Format("{0}", i + 1));
                    Datavalue = xml.CreateTextNode(_Items[i].SoundFileName);
                    Endnode.AppendChild(Datavalue);
                    Datanode.AppendChild(Endnode);
                }
                parentNode.AppendChild(Datanode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike SupDataList.SupplementLoadFromXML this clears the list first; a missing element
        /// or bad date throws and leaves the items read so far in the list.
        /// </summary>
        public void SupplementLoadXML(XPathNavigator nav)
        {
            _Items.Clear();
            int Counter = int.Parse(nav.SelectSingleNode("Count").InnerXml);
            for (int i = 0; i < Counter; i++)
            {
                StoreProcessing(_StoreType, i, Counter);
                SoundDataItem Item = new SoundDataItem();
                Item.StartDate = DateTime.ParseExact(nav.SelectSingleNode("StartDate" + string.Format("{0}", i + 1)).InnerXml, "yyyy/MM/dd HH:mm:ss.fff", null);
                Item.EndDate = DateTime.ParseExact(nav.SelectSingleNode("EndDate" + string.Format("{0}", i + 1)).InnerXml, "yyyy/MM/dd HH:mm:ss.fff", null);
                Item.SoundFileName = nav.SelectSingleNode("SounfFileName" + string.Format("{0}", i + 1)).InnerXml;
                _Items.Add(Item);
            }
        }

        public SoundDataItem this[int index]
        {
            get { return _Items[index]; }
            set { _Items[index] = value; }
        }

        /// <summary>
        /// Same progress and cancel logic as SupDataList.StoreProcessing, raised with this list as
        /// sender.
        /// </summary>
        public void StoreProcessing(ProcessType value, int index, long allCount)
        {
            if (_StoreEvent != null)
            {
                if (index == 0)
                    _ConversionEventArgs.ProgressIndex = 0;
                else if (allCount < index)
                    _ConversionEventArgs.ProgressIndex = 100;
                else
                {
                    double d = (double)index / allCount;
                    _ConversionEventArgs.ProgressIndex = (int)(d * 100);

                }
                _ConversionEventArgs.StoreType = value;
                _StoreEvent(this, _ConversionEventArgs);

                if (_ConversionEventArgs.StoreType == ProcessType.Cancel)
                    throw new StoreDataException(StoreError.Cancel);
            }
        }
    }
    /// <summary>
    /// サウンド情報構造体を格納するクラス
    /// </summary>
    public class SoundDataItem : SupDataItem
    {
        private string _SoundFileName;

        /// <summary>
        /// The base constructor runs first and sets both dates to MinValue; the private Init here
        /// is separate from the base one and only sets the file name.
        /// </summary>
        public SoundDataItem()
        {
            Init();
        }

        private void Init()
        {
            _SoundFileName = "";
        }

        public string SoundFileName
        {
            get { return _SoundFileName; }
            set { _SoundFileName = value; }
        }

        /// <summary>
        /// Copies the dates through the base CopyTo and then the file name, all from value into
        /// this instance.
        /// </summary>
        public void CopyTo(SoundDataItem value)
        {
            base.CopyTo(value);
            _SoundFileName = value.SoundFileName;
        }
    }
    /// <summary>
    /// List of parent/child file-name pairs with XML save and load; Assign copies item references,
    /// so both lists share the same JoinItem objects.
    /// </summary>
    public class JoinList
    {
        private List<JoinItem> _Items = new List<JoinItem>();

        public JoinList()
        {
            Init();
        }

        private void Init()
        {
            _Items.Clear();
        }

        public int Count
        {
            get { return _Items.Count; }
        }

        public void Assign(JoinList source)
        {
            _Items.Clear();
            for (int i = 0; i < source.Count; i++)
            {
                _Items.Add(source[i]);
            }
        }

        public void AddItem(JoinItem value)
        {
            _Items.Add(value);
        }

        /// <summary>
        /// Writes Count and then ParentFileName1, ChildFileName1, ParentFileName2… in list order,
        /// the names SupplementLoadFromXML expects.
        /// </summary>
        public void SupplementSaveToXML(XmlDocument xml, XmlElement parentNode, string currentName)
        {
            try
            {
                XmlElement Datanode = xml.CreateElement(currentName);
                XmlElement Endnode = xml.CreateElement("Count");
                XmlText Datavalue = xml.CreateTextNode(_Items.Count.ToString());
                Endnode.AppendChild(Datavalue);
                Datanode.AppendChild(Endnode);
                for (int i = 0; i < _Items.Count; i++)
                {
                    Endnode = xml.CreateElement("ParentFileName" + string.Format("{0}", i + 1));
                    Datavalue = xml.CreateTextNode(_Items[i].ParentFileName);
                    Endnode.AppendChild(Datavalue);
                    Datanode.AppendChild(Endnode);
                    Endnode = xml.CreateElement("ChildFileName" + string.Format("{0}", i + 1));
                    Datavalue = xml.CreateTextNode(_Items[i].ChildFileName);
                    Endnode.AppendChild(Datavalue);
                    Datanode.AppendChild(Endnode);
                }
                parentNode.AppendChild(Datanode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void SupplementLoadFromXML(XPathNavigator nav)
        {
            try
            {
                int Counter = 0;
                // Count is parsed before the list is cleared, so a bad Count leaves the current
                // items untouched; a failure later leaves only the pairs read so far.
                Counter = int.Parse(nav.SelectSingleNode("Count").InnerXml);
                _Items.Clear();
                for (int i = 0; i < Counter; i++)
                {
                    JoinItem Item = new JoinItem();
                    Item.ParentFileName = nav.SelectSingleNode("ParentFileName" + string.Format("{0}", i + 1)).InnerXml;
                    Item.ChildFileName = nav.SelectSingleNode("ChildFileName" + string.Format("{0}", i + 1)).InnerXml;
                    _Items.Add(Item);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public JoinItem this[int index]
        {
            get { return _Items[index]; }
            set { _Items[index] = value; }
        }
    }

    public class JoinItem
    {
        private string _ParentFileName;
        private string _ChildFileName;

        public JoinItem()
        {
            _ParentFileName = "";
            _ChildFileName = "";
        }

        /// <summary>
        /// Copies both names from source into this item.
        /// </summary>
        public void Assign(JoinItem source)
        {
            _ParentFileName = source.ParentFileName;
            _ChildFileName = source.ChildFileName;
        }

        public string ParentFileName
        {
            get { return _ParentFileName; }
            set { _ParentFileName = value; }
        }

        public string ChildFileName
        {
            get { return _ChildFileName; }
            set { _ChildFileName = value; }
        }
    }

    /// <summary>
    /// Orders by StartDate alone with null before any item; EndDate is ignored, so ranges with
    /// equal starts compare as 0.
    /// </summary>
    public class SupComparer : IComparer<SupDataItem>
    {
        public int Compare(SupDataItem x, SupDataItem y)
        {
            if (x == null)
            {
                if (y == null)
                    return 0;
                else
                    return -1;
            }
            else
            {
                if (y == null)
                    return 1;
                else
                {
                    if (x.StartDate > y.StartDate)
                        return 1;
                    else if (x.StartDate == y.StartDate)
                        return 0;
                    else
                        return -1;

                }
            }
        }
    }

    /// <summary>
    /// Same ordering as SupComparer, applied to SoundDataItem.
    /// </summary>
    public class SoundComparer : IComparer<SoundDataItem>
    {
        public int Compare(SoundDataItem x, SoundDataItem y)
        {
            if (x == null)
            {
                if (y == null)
                    return 0;
                else
                    return -1;
            }
            else
            {
                if (y == null)
                    return 1;
                else
                {
                    if (x.StartDate > y.StartDate)
                        return 1;
                    else if (x.StartDate == y.StartDate)
                        return 0;
                    else
                        return -1;

                }
            }
        }
    }

    /// <summary>
    /// 非定常判定後の非定常部分の情報を格納し、ファイルへ保存、ファイルから読み込みを行うクラス
    /// </summary>
    public class SupplementData
    {
        /// <summary>
        /// Run being built from events; both fields are MinValue, the DateTime default, while no
        /// run is open.
        /// </summary>
        private DateTime _StartDateTime;
        private DateTime _EndDateTime;
        SupDataList _SupDataList = new SupDataList();

        public SupplementData()
        {
        }

        /// <summary>
        /// Clears the collected list and drops any open run without saving it; call before
        /// processing a new event stream.
        /// </summary>
        public void IniDateTime()
        {
            _SupDataList.Clear();
            _StartDateTime = DateTime.MinValue;
            _EndDateTime = DateTime.MinValue;
        }

        /// <summary>
        /// Saves the open run after the last event. It does not reset the run, so a second call
        /// adds the same range again unless IniDateTime runs in between.
        /// </summary>
        public void LastSupplementDataCheck()
        {
            if (_StartDateTime != DateTime.MinValue)
            {
                SupDataItem Item = new SupDataItem();
                Item.StartDate = _StartDateTime;
                Item.EndDate = _EndDateTime;
                _SupDataList.AddItem(Item);
            }
        }

        /// <summary>
        /// Takes one event, in time order. Text starting with keyWordStr starts or extends a run
        /// covering addSampling ms and ending 1 ms early; other text closes any open run. Example
        /// with addSampling 100: hits at 0.000 and 0.100 give one run 0.000–0.199; a hit at 0.300
        /// closes it, since 0.199 + 1 ms = 0.200 &lt; 0.300, and starts 0.300–0.399.
        /// </summary>
        public void SupplementDataCheck(string supplementStr, string keyWordStr, DateTime eventDateTime, double addSampling)
        {
            if (supplementStr.StartsWith(keyWordStr))
            {
                if (_StartDateTime == DateTime.MinValue)
                    _StartDateTime = eventDateTime;
                else if (_EndDateTime.AddMilliseconds(1) < eventDateTime)
                {
                    // A gap of more than 1 ms after the current end closes the run and opens a new
                    // one at this event.
                    SupDataItem Item = new SupDataItem();
                    Item.StartDate = _StartDateTime;
                    Item.EndDate = _EndDateTime;
                    _SupDataList.AddItem(Item);
                    _StartDateTime = eventDateTime;
                }
                _EndDateTime = eventDateTime.AddMilliseconds(addSampling);
                _EndDateTime = _EndDateTime.AddMilliseconds(-1);
            }
            else
            {
                if (_StartDateTime != DateTime.MinValue)
                {
                    SupDataItem Item = new SupDataItem();
                    Item.StartDate = _StartDateTime;
                    Item.EndDate = _EndDateTime;
                    _SupDataList.AddItem(Item);
                    _StartDateTime = DateTime.MinValue;
                    _EndDateTime = DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// Ranges were added with the plain AddItem, so the list is in event order and is not
        /// merged.
        /// </summary>
        public SupDataList SupplementList
        {
            get { return _SupDataList; }
        }
    }
    
    /// <summary>
    /// Takes over the user-marker and invalid ranges of a conversion information object and flags
    /// event times that fall inside them.
    /// </summary>
    public class TempSupInfo
    {
        SupDataList userMarkerList = new SupDataList();
        SupDataList invalidList = new SupDataList();

        /// <summary>
        /// Item references are copied first and the source lists cleared afterwards, so from then
        /// on the ranges live only here; swapping these steps would leave the copies empty.
        /// </summary>
        public TempSupInfo(AS60ConversionInformation org)
        {
            userMarkerList.CopyTo(org.UserMarkerList);
            invalidList.CopyTo(org.InvalidList);
            org.UserMarkerList.Clear();
            org.InvalidList.Clear();
        }
        /// <summary>
        /// Returns value with its Invalid and UserMarker bits recomputed and every other bit kept:
        /// both bits are cleared, then each is set again if eventsDateTime lies in a matching
        /// range, ends included.
        /// </summary>
        public virtual  DataSup GetSupplement(DateTime eventsDateTime, DataSup value)
        {
            DataSup Sup;

            // XOR is applied only when the bit is set, so each of these steps clears its bit.
            if ((value & DataSup.Invalid) == DataSup.Invalid)
                Sup = value ^ DataSup.Invalid;
            else
                Sup = value;

            if ((Sup & DataSup.UserMarker) == DataSup.UserMarker)
                Sup ^= DataSup.UserMarker;

            // Linear scan that stops at the first hit, so list order does not matter.
            for (int index = 0; index < invalidList.Count; index++)
            {
                if (invalidList[index].StartDate <= eventsDateTime && invalidList[index].EndDate >= eventsDateTime)
                {
                    Sup |= DataSup.Invalid;
                    break;
                }
            }

            for (int index = 0; index < userMarkerList.Count; index++)
            {
                if (userMarkerList[index].StartDate <= eventsDateTime && userMarkerList[index].EndDate >= eventsDateTime)
                {
                    Sup |= DataSup.UserMarker;
                    break;
                }
            }
            return Sup;
        }
    }

    /// <summary>
    /// Adds over and under range lists for the three VibrationChannel values, at indexes 0 (X), 1
    /// (Y) and 2 (Z).
    /// </summary>
    public class TempSupInfoVM : TempSupInfo
    {
        List<SupDataList> overList = new List<SupDataList>();
        List<SupDataList> underList = new List<SupDataList>();

        /// <summary>
        /// The lists are created before the copies so the index mapping is fixed; as in the base
        /// constructor, each source list is cleared only after it was copied.
        /// </summary>
        public TempSupInfoVM(AS60ConversionInformation org)
            : base(org)
        {
            overList.Add(new SupDataList());
            overList.Add(new SupDataList());
            overList.Add(new SupDataList());
            underList.Add(new SupDataList());
            underList.Add(new SupDataList());
            underList.Add(new SupDataList());

            overList[0].CopyTo(org.OverDataVibrationList(VibrationChannel.X));
            overList[1].CopyTo(org.OverDataVibrationList(VibrationChannel.Y));
            overList[2].CopyTo(org.OverDataVibrationList(VibrationChannel.Z));
            underList[0].CopyTo(org.UnderDataVibrationList(VibrationChannel.X));
            underList[1].CopyTo(org.UnderDataVibrationList(VibrationChannel.Y));
            underList[2].CopyTo(org.UnderDataVibrationList(VibrationChannel.Z));

            org.OverDataVibrationList(VibrationChannel.X).Clear();
            org.OverDataVibrationList(VibrationChannel.Y).Clear();
            org.OverDataVibrationList(VibrationChannel.Z).Clear();
            org.UnderDataVibrationList(VibrationChannel.X).Clear();
            org.UnderDataVibrationList(VibrationChannel.Y).Clear();
            org.UnderDataVibrationList(VibrationChannel.Z).Clear();
        }

        /// <summary>
        /// True when eventsDateTime lies in any over range of channel chidx, ends included; a chidx
        /// outside 0..2 throws from the List indexer.
        /// </summary>
        public bool isOver(DateTime eventsDateTime,int chidx)
        {
            bool Sup = false;

            for (int index = 0; index < overList[chidx].Count; index++)
            {
                if (overList[chidx][index].StartDate <= eventsDateTime && overList[chidx][index].EndDate >= eventsDateTime)
                {
                    Sup = true;
                    break;
                }
            }
            return Sup;
        }

        /// <summary>
        /// Same check against the under ranges of channel chidx.
        /// </summary>
        public bool isUnder(DateTime eventsDateTime, int chidx)
        {
            bool Sup = false;

            for (int index = 0; index < underList[chidx].Count; index++)
            {
                if (underList[chidx][index].StartDate <= eventsDateTime && underList[chidx][index].EndDate >= eventsDateTime)
                {
                    Sup = true;
                    break;
                }
            }
            return Sup;
        }
    }

    /// <summary>
    /// Same scheme as TempSupInfoVM with four SoundChannel lists: 0 Main, 1 Sub1, 2 Sub2, 3 Sub3.
    /// </summary>
    public class TempSupInfoNL43 : TempSupInfo
    {
        List<SupDataList> overList = new List<SupDataList>();
        List<SupDataList> underList = new List<SupDataList>();

        public TempSupInfoNL43(AS60ConversionInformation org)
            : base(org)
        {
            overList.Add(new SupDataList());
            overList.Add(new SupDataList());
            overList.Add(new SupDataList());
            overList.Add(new SupDataList());
            underList.Add(new SupDataList());
            underList.Add(new SupDataList());
            underList.Add(new SupDataList());
            underList.Add(new SupDataList());
            overList[0].CopyTo(org.OverDataSoundList(SoundChannel.Main));
            overList[1].CopyTo(org.OverDataSoundList(SoundChannel.Sub1));
            overList[2].CopyTo(org.OverDataSoundList(SoundChannel.Sub2));
            overList[3].CopyTo(org.OverDataSoundList(SoundChannel.Sub3));
            underList[0].CopyTo(org.UnderDataSoundList(SoundChannel.Main));
            underList[1].CopyTo(org.UnderDataSoundList(SoundChannel.Sub1));
            underList[2].CopyTo(org.UnderDataSoundList(SoundChannel.Sub2));
            underList[3].CopyTo(org.UnderDataSoundList(SoundChannel.Sub3));

            org.OverDataSoundList(SoundChannel.Main).Clear();
            org.OverDataSoundList(SoundChannel.Sub1).Clear();
            org.OverDataSoundList(SoundChannel.Sub2).Clear();
            org.OverDataSoundList(SoundChannel.Sub3).Clear();
            org.UnderDataSoundList(SoundChannel.Main).Clear();
            org.UnderDataSoundList(SoundChannel.Sub1).Clear();
            org.UnderDataSoundList(SoundChannel.Sub2).Clear();
            org.UnderDataSoundList(SoundChannel.Sub3).Clear();


        }

        /// <summary>
        /// chidx must be 0..3; each range's ends count as inside.
        /// </summary>
        public bool isOver(DateTime eventsDateTime, int chidx)
        {
            bool Sup = false;

            for (int index = 0; index < overList[chidx].Count; index++)
            {
                if (overList[chidx][index].StartDate <= eventsDateTime && overList[chidx][index].EndDate >= eventsDateTime)
                {
                    Sup = true;
                    break;
                }
            }
            return Sup;
        }

        /// <summary>
        /// Same check against the under ranges, with chidx 0..3.
        /// </summary>
        public bool isUnder(DateTime eventsDateTime, int chidx)
        {
            bool Sup = false;

            for (int index = 0; index < underList[chidx].Count; index++)
            {
                if (underList[chidx][index].StartDate <= eventsDateTime && underList[chidx][index].EndDate >= eventsDateTime)
                {
                    Sup = true;
                    break;
                }
            }
            return Sup;
        }
    }

}
