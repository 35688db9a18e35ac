/*
 * Turns a stream of samples into start and end intervals for each supplementary flag: markers 1 to
 * 4, the user marker, the invalid flag, and over- and under-range. Each flag keeps one open
 * interval, and DateTime.MinValue in its start field means none is open. Each call to setSupData
 * or setOverUnder handles one sample. A set flag opens or extends that flag's interval, and a
 * cleared flag emits the interval as a SupDataItem to the matching list on mInfo and then resets
 * it. closePeriod and closeOverUnderPeriod emit intervals still open after the last sample, and
 * init clears all of this state.
 */
using System;
using System.Linq;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    public class SupDataMerge
    {
        /// <summary>
        /// Receives every finished interval; this class only adds items to its lists and never
        /// reads them back.
        /// </summary>
        protected AS60ConversionInformation mInfo;
        /// <summary>
        /// Sampling period in milliseconds: each sample is taken to cover this span, so it is added
        /// to a sample's time to get the end of the interval that sample belongs to.
        /// </summary>
        protected double mAddSampling;

        /// <summary>
        /// Open invalid interval; the end is only meaningful while the start is not MinValue.
        /// </summary>
        private DateTime InvStaDateTime;
        private DateTime InvEndDateTime;
        /// <summary>
        /// One slot per marker: index 0 to 3 is checked against Marker1 to Marker4 and emitted to
        /// Marker1List to Marker4List.
        /// </summary>
        private DateTime[] MrkStaDateTime = new DateTime[4];
        private DateTime[] MrkEndDateTime = new DateTime[4];
        private DateTime UsrStaDateTime;
        private DateTime UsrEndDateTime;
        /// <summary>
        /// Over- and under-range intervals are driven by setOverUnder and closeOverUnderPeriod, not
        /// by setSupData.
        /// </summary>
        private DateTime OvrStaDateTime;
        private DateTime OvrEndDateTime;
        private DateTime UndStaDateTime;
        private DateTime UndEndDateTime;

        public SupDataMerge(AS60ConversionInformation info, double AddSampling)
        {
            mInfo = info;
            mAddSampling = AddSampling;
        }

        /// <summary>
        /// Clears every open interval so a new run starts empty. Anything still open is dropped,
        /// not emitted, so closePeriod and closeOverUnderPeriod have to run first to keep it.
        /// Subclasses override this to reset their own per-channel state after calling it.
        /// </summary>
        public virtual void init()
        {
            InvStaDateTime = DateTime.MinValue;
            InvEndDateTime = DateTime.MinValue;

            // Replaces both arrays with new ones of the same length, 4, filled with MinValue.
            MrkStaDateTime =  Enumerable.Repeat<DateTime>(DateTime.MinValue, MrkStaDateTime.Length).ToArray();
            MrkEndDateTime =  Enumerable.Repeat<DateTime>(DateTime.MinValue, MrkEndDateTime.Length).ToArray();

            UsrStaDateTime = DateTime.MinValue;
            UsrEndDateTime = DateTime.MinValue;

            OvrStaDateTime = DateTime.MinValue;
            OvrEndDateTime = DateTime.MinValue;

            UndStaDateTime = DateTime.MinValue;
            UndEndDateTime = DateTime.MinValue;
        }

        /// <summary>
        /// Updates marker, user marker and invalid intervals from one sample's Supplement flags.
        /// Example with mAddSampling = 100: Marker1 set at t = 0, 100 and 200 ms and clear at 300
        /// ms gives start 0 and end 200 + 100 - 1 = 299 ms. That interval is emitted when the 300
        /// ms sample is read. Over- and under-range flags are ignored here.
        /// </summary>
        public void setSupData(AS60ConversionItem ReadData)
        {
            // Maps loop index i to its marker flag, so its order and length must match
            // MrkStaDateTime.
            DataSup[] mkData = { DataSup.Marker1, DataSup.Marker2, DataSup.Marker3, DataSup.Marker4 };

            // ----M1~4
            for (int i = 0; i < MrkStaDateTime.Length; i++)
            {
                // All bits of this marker flag must be set; other bits in Supplement have no
                // effect on this slot.
                if ((ReadData.Supplement & mkData[i]) == mkData[i])
                {
                    // Only the first sample of a run sets the start, so later samples extend the
                    // end without moving it.
                    if (MrkStaDateTime[i] == DateTime.MinValue)
                    {
                        MrkStaDateTime[i] = ReadData.EventDateTime;
                    }

                    // Every flagged sample moves the end to the end of that sample's own period.
                    MrkEndDateTime[i] = ReadData.EventDateTime.AddMilliseconds(mAddSampling);

                    // till the last millisecond
                    MrkEndDateTime[i] = MrkEndDateTime[i].AddMilliseconds(-1);
                }
                else
                {
                    // A cleared flag with an open interval ends the run; a cleared flag with
                    // nothing open does nothing.
                    if (MrkStaDateTime[i] != DateTime.MinValue)
                    {
                        SupDataItem item = new SupDataItem();
                        item.StartDate = MrkStaDateTime[i];
                        item.EndDate = MrkEndDateTime[i];

                        switch (i)
                        {
                            case 0:
                                mInfo.Marker1List.AddItem(item);
                                break;

                            case 1:
                                mInfo.Marker2List.AddItem(item);
                                break;

                            case 2:
                                mInfo.Marker3List.AddItem(item);
                                break;

                            case 3:
                                mInfo.Marker4List.AddItem(item);
                                break;

                        }

                        // Resetting the slot closes it, so the next flagged sample starts a fresh
                        // interval instead of extending this one.
                        MrkStaDateTime[i] = DateTime.MinValue;
                        MrkEndDateTime[i] = DateTime.MinValue;
                    }
                }
            }

            // -----User Marker
            if ((ReadData.Supplement & DataSup.UserMarker) == DataSup.UserMarker)
            {
                // The user marker follows the same open, extend and emit steps as each marker
                // slot, with a single interval at a time.
                if (UsrStaDateTime == DateTime.MinValue)
                {
                    UsrStaDateTime = ReadData.EventDateTime;
                }

                UsrEndDateTime = ReadData.EventDateTime.AddMilliseconds(mAddSampling);

                // till the last millisecond
                UsrEndDateTime = UsrEndDateTime.AddMilliseconds(-1);
            }
            else
            {
                if (UsrStaDateTime != DateTime.MinValue)
                {
                    SupDataItem item = new SupDataItem();
                    item.StartDate = UsrStaDateTime;
                    item.EndDate = UsrEndDateTime;

                    mInfo.UserMarkerList.AddItem(item);

                    UsrStaDateTime = DateTime.MinValue;
                    UsrEndDateTime = DateTime.MinValue;
                }
            }
            // ----Invalid
            if ((ReadData.Supplement & DataSup.Invalid) == DataSup.Invalid)
            {
                if (InvStaDateTime == DateTime.MinValue)
                {
                    InvStaDateTime = ReadData.EventDateTime;
                }

                InvEndDateTime = ReadData.EventDateTime.AddMilliseconds(mAddSampling);

                // till the last millisecond
                InvEndDateTime = InvEndDateTime.AddMilliseconds(-1);
            }
            else
            {
                if (InvStaDateTime != DateTime.MinValue)
                {
                    SupDataItem item = new SupDataItem();
                    item.StartDate = InvStaDateTime;
                    item.EndDate = InvEndDateTime;

                    // Only the invalid list is given true as a second argument.
                    mInfo.InvalidList.AddItem(item, true);

                    InvStaDateTime = DateTime.MinValue;
                    InvEndDateTime = DateTime.MinValue;
                }
            }
        }   //setSupData

        /// <summary>
        /// setOverUnder
        /// </summary>
        public void setOverUnder(AS60ConversionItem ReadData)
        {
            // ----Overrange
            if ((ReadData.Supplement & DataSup.Over) == DataSup.Over)
            {
                // Over- and under-range each keep a single interval here and follow the same steps
                // as setSupData. Subclasses add per-channel intervals through their own methods.
                if (OvrStaDateTime == DateTime.MinValue)
                {
                    OvrStaDateTime = ReadData.EventDateTime;
                }

                OvrEndDateTime = ReadData.EventDateTime.AddMilliseconds(mAddSampling);

                // till the last millisecond
                OvrEndDateTime = OvrEndDateTime.AddMilliseconds(-1);
            }
            else
            {
                if (OvrStaDateTime != DateTime.MinValue)
                {
                    SupDataItem item = new SupDataItem();
                    item.StartDate = OvrStaDateTime;
                    item.EndDate = OvrEndDateTime;

                    mInfo.OverDataList.AddItem(item);

                    OvrStaDateTime = DateTime.MinValue;
                    OvrEndDateTime = DateTime.MinValue;
                }
            }

            // ----Under
            if ((ReadData.Supplement & DataSup.Under) == DataSup.Under)
            {
                if (UndStaDateTime == DateTime.MinValue)
                {
                    UndStaDateTime = ReadData.EventDateTime;
                }

                UndEndDateTime = ReadData.EventDateTime.AddMilliseconds(mAddSampling);

                // till the last millisecond
                UndEndDateTime = UndEndDateTime.AddMilliseconds(-1);

            }
            else
            {
                if (UndStaDateTime != DateTime.MinValue)
                {
                    SupDataItem item = new SupDataItem();
                    item.StartDate = UndStaDateTime;
                    item.EndDate = UndEndDateTime;

                    mInfo.UnderDataList.AddItem(item);

                    UndStaDateTime = DateTime.MinValue;
                    UndEndDateTime = DateTime.MinValue;
                }
            }
        }   //setOverUnder

        /// <summary>
        /// Emits every interval still open after the last sample, with its end taken from the last
        /// flagged sample. The fields are left set, so a second call without init emits the same
        /// intervals again.
        /// </summary>
        public void closePeriod()
        {
            // ----M1~4
            for (int i = 0; i < MrkStaDateTime.Length; i++)
            {
                if (MrkStaDateTime[i] != DateTime.MinValue)
                {
                    SupDataItem item = new SupDataItem();
                    item.StartDate = MrkStaDateTime[i];
                    item.EndDate = MrkEndDateTime[i];

                    switch (i)
                    {
                        case 0:
                            mInfo.Marker1List.AddItem(item);
                            break;

                        case 1:
                            mInfo.Marker2List.AddItem(item);
                            break;

                        case 2:
                            mInfo.Marker3List.AddItem(item);
                            break;

                        case 3:
                            mInfo.Marker4List.AddItem(item);
                            break;

                    }
                }
            }

            // -----User Marker
            if (UsrStaDateTime != DateTime.MinValue)
            {
                SupDataItem item = new SupDataItem();
                item.StartDate = UsrStaDateTime;
                item.EndDate = UsrEndDateTime;

                mInfo.UserMarkerList.AddItem(item);
            }

            // ----Invalid
            if (InvStaDateTime != DateTime.MinValue)
            {
                SupDataItem item = new SupDataItem();
                item.StartDate = InvStaDateTime;
                item.EndDate = InvEndDateTime;

                mInfo.InvalidList.AddItem(item, true);
            }
        }

        /// <summary>
        /// Emits open over- and under-range intervals after the last sample. Subclasses override it
        /// to emit their per-channel intervals.
        /// </summary>
        public virtual void closeOverUnderPeriod()
        {
            // ----Overrange
            if (OvrStaDateTime != DateTime.MinValue)
            {
                SupDataItem item = new SupDataItem();
                item.StartDate = OvrStaDateTime;
                item.EndDate = OvrEndDateTime;

                mInfo.OverDataList.AddItem(item);
            }

            // ----Under
            if (UndStaDateTime != DateTime.MinValue)
            {
                SupDataItem item = new SupDataItem();
                item.StartDate = UndStaDateTime;
                item.EndDate = UndEndDateTime;

                mInfo.UnderDataList.AddItem(item);
            }
        }
    }
}
