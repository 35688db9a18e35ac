/*
 * Converts an SX-A1RT measurement store into AS60ConversionData items, one per channel, and
 * collects them in the inherited _Items list. DataConversion reads the store list and loads marker
 * ranges from an SQLite marker file. For each rnh entry it passes the short (Lp) files and then
 * the long (Leq) files to LpLeqDataConversion, which parses each binary file's headers and
 * records. The first file of a sequence creates the channel items through ConversionHeader, and
 * each file's records are spooled to a temporary file per channel. Gaps between files and trigger
 * intervals are bridged with filler records or supplement ranges, using 32-slot arrays indexed by
 * channel offset that are reset after each rnh entry.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// Channel slots in the 32-element arrays are addressed by the item's position in _ReadItems:
    /// the current rnh entry's Lp channels come first, then its Leq channels, so their combined
    /// count has to stay within 32.
    /// </summary>
    public class SXA1RTConversion : ConversionList
    {
        /// <summary>
        /// Buffered record count per channel above which the filler loop in LpLeqDataConversion
        /// spools _ReadItems to the temporary file early; the regular flush at the end of each file
        /// happens regardless of this limit.
        /// </summary>
        protected const int WriteCount = 1800;
        /// <summary>
        /// Size of the kind array in GetLeqDataKind, which fills at most nine of its slots (level,
        /// exposure, max, min and five percentiles).
        /// </summary>
        public const int DivCount10 = 10;

        /// <summary>
        /// Working items for the current rnh entry, one per channel; their record lists only buffer
        /// data until it is written to the temporary file, and the items themselves are copied into
        /// _Items once the entry is finished.
        /// </summary>
        protected List<AS60ConversionData> _ReadItems = new List<AS60ConversionData>();
        /// <summary>
        /// Temporary-file writer per channel slot, created when the first file of a sequence is
        /// read and closed after all files of the rnh entry have been converted.
        /// </summary>
        private AS60ConversionWriteFile[] _AS60LongFile = new AS60ConversionWriteFile[32];
        /// <summary>
        /// Base path for the temporary files; each channel appends a two-digit number and ".dat".
        /// </summary>
        private string _TempFileSaveName = "";

        /// <summary>
        /// Store layout read from a project folder or an rnh file: marker file name, parent
        /// directory and, per rnh entry, the short and long file lists plus the calculation
        /// interval text.
        /// </summary>
        private StoreListData _StoreFileList = new StoreListData();

        /// <summary>
        /// Records written so far to each channel's temporary file; DataConversion writes this
        /// total back into the file with DataCountReWrite.
        /// </summary>
        protected int[] _LongDataCount = new int[32];
        protected int[] _ShortDataCount = new int[32];
        /// <summary>
        /// Timestamp the next record of each channel receives: it advances by one sampling cycle
        /// per record and is moved across gaps between files and trigger intervals.
        /// </summary>
        private DateTime[] _EventsDateTime = new DateTime[32];
		/// <summary>
		/// Time of the last real record added per channel; DateTime.MinValue until the first record
		/// of a sequence is read.
		/// </summary>
		protected DateTime[] _LastDateTime = new DateTime[32];
        /// <summary>
        /// Start of the open trigger interval per channel, set at the end of an Lp file to the time
        /// of its last real record.
        /// </summary>
        private DateTime[] _IntervalStartTime = new DateTime[32];
        /// <summary>
        /// Planned end of the current trigger interval per channel: first the file's first record
        /// time plus one cycle, then moved forward by the interval time.
        /// </summary>
        private DateTime[] _IntervalEndTime = new DateTime[32];
        /// <summary>
        /// Set once a channel's temporary file has been created early by the filler flush, so the
        /// end-of-file step does not create it a second time.
        /// </summary>
        private bool[] _FileOpen = new bool[32];
        /// <summary>
        /// Sum of ActualRecordTime over all files read for each channel, reported as the item's
        /// MeasurementTime.
        /// </summary>
        private TimeSpan[] _MeasDateTime = new TimeSpan[32];

        /// <summary>
        /// Marker ranges from the marker database; the same list is attached to every channel item.
        /// </summary>
        private SupDataList _Marker1List = new SupDataList();
        private SupDataList _InvalidList = new SupDataList();
        /// <summary>
        /// Gap ranges between files of Lp and of Leq sequences, used only while _SXA1Interval is
        /// set and attached to items by measurement mode.
        /// </summary>
        private SupDataList _SXA1IntervalLpList = new SupDataList();
        private SupDataList _SXA1IntervalLeqList = new SupDataList();
        /// <summary>
        /// Per-channel over-range tracker, fed from each record's first-band Overload flag and
        /// finalised by SupDataLastCheck.
        /// </summary>
        protected SupplementData[] _OverSupplementData = new SupplementData[32];
        protected SupplementData[] _UnderSupplementData = new SupplementData[32];

        /// <summary>
        /// One flag for all channels: ConversionHeader sets it from the trigger settings of the
        /// header it read last, and DataConversion clears it after each rnh entry. While set, gaps
        /// between files are recorded as interval ranges.
        /// </summary>
        private bool _SXA1Interval = false;

        /// <summary>
        /// Ordered kind list per channel; the record readers take kinds from it by position, so its
        /// order has to match the field order of the file records.
        /// </summary>
        private SXA1DataKindList[] _SXA1DataKindList = new SXA1DataKindList[32];

        /// <summary>
        /// Epoch for FromUnixTime, in UTC.
        /// </summary>
        public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public SXA1RTConversion()
            : base()
        {

            // The timestamp down to a tenth of a second gives each instance its own base name
            // unless two are created within the same tenth.
            _TempFileSaveName = Path.Combine(SystemFolderReplace.Instance().TempFolder, "SXA1RTTemp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
            //----- 登録数初期化

            for (int ichIndex = 0; ichIndex < 32; ichIndex++)
            {
                _ShortDataCount[ichIndex] = 0;
            }
            // Every slot gets an empty kind list and an over-range tracker up front, because
            // LpLeqDataConversion and SupDataLastCheck index them without a null check.
            for (int ichIndex = 0; ichIndex < 32; ichIndex++)
            {
                _LongDataCount[ichIndex] = 0;
                _SXA1DataKindList[ichIndex] = new SXA1DataKindList();
                _OverSupplementData[ichIndex] = new SupplementData();
                _OverSupplementData[ichIndex].IniDateTime();
                _MeasDateTime[ichIndex] = new TimeSpan(0);
            }
        }

        /// <summary>
        /// Marks every channel slot as having no temporary file yet; run before the first rnh entry
        /// and after each finished entry.
        /// </summary>
        private void FileSaveInit()
        {
            for (int ichIndex = 0; ichIndex < 32; ichIndex++)
            {
                _FileOpen[ichIndex] = false;
            }
        }

        /// <summary>
        /// Builds the kind list for an Lp channel from its frequency weighting (A, C or Z) and time
        /// weighting, always in the order instantaneous level, equivalent level, max, min, peak,
        /// which the Lp record reader and LpMakeDummyData rely on. Other combinations, such as G or
        /// "1 ms", leave the list empty. The display item gets each kind as Main plus one entry per
        /// band and is copied into info.DataItem only when copyToFlag is set, so later files
        /// rebuild the list without touching the item.
        /// </summary>
        private void GetLpDataKind(AS60ConversionInformation info, int chIndex, bool copyToFlag)
        {
			DisplayData aDataItem = new DisplayData();

            // The list is cleared first, so calling this again for a later file replaces rather
            // than extends it.
            _SXA1DataKindList[chIndex].Clear();

            switch (info.AttributeFreq)
            {
                case "A":
                    switch (info.AttributeTime)
                    {
                    case "F":
                        _SXA1DataKindList[chIndex].Add(DataKind.LAF);
                        _SXA1DataKindList[chIndex].Add(DataKind.LAeq);
                        _SXA1DataKindList[chIndex].Add(DataKind.LAFmax);
                        _SXA1DataKindList[chIndex].Add(DataKind.LAFmin);
                        _SXA1DataKindList[chIndex].Add(DataKind.LApeak);
                        break;
                    case "S":
                        _SXA1DataKindList[chIndex].Add(DataKind.LAS);
                        _SXA1DataKindList[chIndex].Add(DataKind.LAeq);
                        _SXA1DataKindList[chIndex].Add(DataKind.LASmax);
                        _SXA1DataKindList[chIndex].Add(DataKind.LASmin);
                        _SXA1DataKindList[chIndex].Add(DataKind.LApeak);
                        break;
                    case "I":
                        _SXA1DataKindList[chIndex].Add(DataKind.LAI);
                        _SXA1DataKindList[chIndex].Add(DataKind.LAeq);
                        _SXA1DataKindList[chIndex].Add(DataKind.LAImax);
                        _SXA1DataKindList[chIndex].Add(DataKind.LAImin);
                        _SXA1DataKindList[chIndex].Add(DataKind.LApeak);
                        break;
                    case "10 s":
                        _SXA1DataKindList[chIndex].Add(DataKind.LA10s);
                        _SXA1DataKindList[chIndex].Add(DataKind.LAeq);
                        _SXA1DataKindList[chIndex].Add(DataKind.LA10smax);
                        _SXA1DataKindList[chIndex].Add(DataKind.LA10smin);
                        _SXA1DataKindList[chIndex].Add(DataKind.LApeak);
                        break;
                    case "630 ms":
                        _SXA1DataKindList[chIndex].Add(DataKind.LA630ms);
                        _SXA1DataKindList[chIndex].Add(DataKind.LAeq);
                        _SXA1DataKindList[chIndex].Add(DataKind.LA630msmax);
                        _SXA1DataKindList[chIndex].Add(DataKind.LA630msmin);
                        _SXA1DataKindList[chIndex].Add(DataKind.LApeak);
                        break;
                    }
                    break;
                case "C":
                    switch (info.AttributeTime)
                    {
                        case "F":
                            _SXA1DataKindList[chIndex].Add(DataKind.LCF);
                            _SXA1DataKindList[chIndex].Add(DataKind.LCeq);
                            _SXA1DataKindList[chIndex].Add(DataKind.LCFmax);
                            _SXA1DataKindList[chIndex].Add(DataKind.LCFmin);
                            _SXA1DataKindList[chIndex].Add(DataKind.LCpeak);
                            break;
                        case "S":
                            _SXA1DataKindList[chIndex].Add(DataKind.LCS);
                            _SXA1DataKindList[chIndex].Add(DataKind.LCeq);
                            _SXA1DataKindList[chIndex].Add(DataKind.LCSmax);
                            _SXA1DataKindList[chIndex].Add(DataKind.LCSmin);
                            _SXA1DataKindList[chIndex].Add(DataKind.LCpeak);
                            break;
                        case "I":
                            _SXA1DataKindList[chIndex].Add(DataKind.LCI);
                            _SXA1DataKindList[chIndex].Add(DataKind.LCeq);
                            _SXA1DataKindList[chIndex].Add(DataKind.LCImax);
                            _SXA1DataKindList[chIndex].Add(DataKind.LCImin);
                            _SXA1DataKindList[chIndex].Add(DataKind.LCpeak);
                            break;
                        case "10 s":
                            _SXA1DataKindList[chIndex].Add(DataKind.LC10s);
                            _SXA1DataKindList[chIndex].Add(DataKind.LCeq);
                            _SXA1DataKindList[chIndex].Add(DataKind.LC10smax);
                            _SXA1DataKindList[chIndex].Add(DataKind.LC10smin);
                            _SXA1DataKindList[chIndex].Add(DataKind.LCpeak);
                            break;
                        case "630 ms":
                            _SXA1DataKindList[chIndex].Add(DataKind.LC630ms);
                            _SXA1DataKindList[chIndex].Add(DataKind.LCeq);
                            _SXA1DataKindList[chIndex].Add(DataKind.LC630msmax);
                            _SXA1DataKindList[chIndex].Add(DataKind.LC630msmin);
                            _SXA1DataKindList[chIndex].Add(DataKind.LCpeak);
                            break;
                    }
                    break;
                case "Z":
                    switch (info.AttributeTime)
                    {
                        case "F":
                            _SXA1DataKindList[chIndex].Add(DataKind.LZF);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZeq);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZFmax);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZFmin);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZpeak);
                            break;
                        case "S":
                            _SXA1DataKindList[chIndex].Add(DataKind.LZS);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZeq);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZSmax);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZSmin);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZpeak);
                            break;
                        case "I":
                            _SXA1DataKindList[chIndex].Add(DataKind.LZI);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZeq);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZImax);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZImin);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZpeak);
                            break;
                        case "10 s":
                            _SXA1DataKindList[chIndex].Add(DataKind.LZ10s);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZeq);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZ10smax);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZ10smin);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZpeak);
                            break;
                        case "630 ms":
                            _SXA1DataKindList[chIndex].Add(DataKind.LZ630ms);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZeq);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZ630msmax);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZ630msmin);
                            _SXA1DataKindList[chIndex].Add(DataKind.LZpeak);
                            break;
                    }
                    break;
            }

            DataKind kind = DataKind.NoData;
            DataAdditionKind[] octaveATMS;

            for (int iItem = 0; iItem < _SXA1DataKindList[chIndex].Count; iItem++)
            {
                kind = _SXA1DataKindList[chIndex][iItem];
                aDataItem.Add(kind, DataAdditionKind.Main);

                // AnalysisMode is written by ConversionHeader: "Octave" selects the octave band
                // list, anything else (its "1/3 Octave" value) the third-octave list, matching the
                // OctaveMode test in the record reader.
                if (info.AnalysisMode == "Octave")
                {
                    octaveATMS = CommonConst.Octave1_SXA1List;
                }
                else
                {
                    octaveATMS = CommonConst.Octave3_SXA1List;
                }
                foreach (DataAdditionKind subKind in octaveATMS)
                {
                    aDataItem.Add(kind, subKind);
                }
            }

            if (copyToFlag)
            {
                info.DataItem.Assign(aDataItem);
            }
        }

        /// <summary>
        /// Builds the Leq kind list in the order equivalent level, exposure level, max, min, then
        /// LN1 to LN5; the Leq record reader reads slots 0 to 8 in exactly this order. For an
        /// unmatched band time weighting the max/min pair is not added and only seven kinds are
        /// listed.
        /// </summary>
        private void GetLeqDataKind(AS60ConversionInformation info, int chIndex, bool copyToFlag)
        {
            int i = 0;
            DataKind[] dataKind = new DataKind[DivCount10];
            _SXA1DataKindList[chIndex].Clear();

            i = 0;
            // Band_Frequency and Band_Time hold the labels produced by GetAttributeFreq and
            // GetAttributeTime.
            switch (info.Band_Frequency)
            {
                case "A":

                    dataKind[i++] = DataKind.LAeq;
                    dataKind[i++] = DataKind.LAE;
                    switch (info.Band_Time)
                    {
                        case "F":
                            dataKind[i++] = DataKind.LAFmax;
                            dataKind[i++] = DataKind.LAFmin;
                            break;
                        case "S":
                            dataKind[i++] = DataKind.LASmax;
                            dataKind[i++] = DataKind.LASmin;
                            break;
                        case "I":
                            dataKind[i++] = DataKind.LAImax;
                            dataKind[i++] = DataKind.LAImin;
                            break;
                        case "10 s":
                            dataKind[i++] = DataKind.LA10smax;
                            dataKind[i++] = DataKind.LA10smin;
                            break;
                        case "630 ms":
                            dataKind[i++] = DataKind.LA630msmax;
                            dataKind[i++] = DataKind.LA630msmin;
                            break;
                    }
                    break;

                case "C":
                    dataKind[i++] = DataKind.LCeq;
                    dataKind[i++] = DataKind.LCE;
                    switch (info.Band_Time)
                    {
                        case "F":
                            dataKind[i++] = DataKind.LCFmax;
                            dataKind[i++] = DataKind.LCFmin;
                            break;
                        case "S":
                            dataKind[i++] = DataKind.LCSmax;
                            dataKind[i++] = DataKind.LCSmin;
                            break;
                        case "I":
                            dataKind[i++] = DataKind.LCImax;
                            dataKind[i++] = DataKind.LCImin;
                            break;
                        case "10 s":
                            dataKind[i++] = DataKind.LC10smax;
                            dataKind[i++] = DataKind.LC10smin;
                            break;
                        case "630 ms":
                            dataKind[i++] = DataKind.LC630msmax;
                            dataKind[i++] = DataKind.LC630msmin;
                            break;
                    }
                    break;

                case "Z":
                    dataKind[i++] = DataKind.LZeq;
                    dataKind[i++] = DataKind.LZE;
                    switch (info.Band_Time)
                    {
                        case "F":
                            dataKind[i++] = DataKind.LZFmax;
                            dataKind[i++] = DataKind.LZFmin;
                            break;
                        case "S":
                            dataKind[i++] = DataKind.LZSmax;
                            dataKind[i++] = DataKind.LZSmin;
                            break;
                        case "I":
                            dataKind[i++] = DataKind.LZImax;
                            dataKind[i++] = DataKind.LZImin;
                            break;
                        case "10 s":
                            dataKind[i++] = DataKind.LZ10smax;
                            dataKind[i++] = DataKind.LZ10smin;
                            break;
                        case "630 ms":
                            dataKind[i++] = DataKind.LZ630msmax;
                            dataKind[i++] = DataKind.LZ630msmin;
                            break;
                    }
                    break;
            }

            // The five percentile kinds are appended for every weighting; their percentile values
            // are the LN1–LN5 strings set by ConversionHeader.
            dataKind[i++] = DataKind.LN1;
            dataKind[i++] = DataKind.LN2;
            dataKind[i++] = DataKind.LN3;
            dataKind[i++] = DataKind.LN4;
            dataKind[i++] = DataKind.LN5;

            // Only the i filled slots go into the kind list; the remaining array slots keep their
            // default value.
            for (int iItem = 0; iItem < i; iItem++)
            {
                _SXA1DataKindList[chIndex].Add(dataKind[iItem]);
            }

			DisplayData aDataItem = new DisplayData();


			// Walks the whole array and adds every entry that is not NoData, each as Main plus one
			// entry per band of the chosen list.
			foreach (DataKind dKind in dataKind)
			{
				if (dKind != DataKind.NoData)
				{
					aDataItem.Add(dKind, DataAdditionKind.Main);
					DataAdditionKind[] octaveATMS;
					if (info.AnalysisMode == "Octave")
					{
						octaveATMS = CommonConst.Octave1_SXA1List;
					}
					else
					{
						octaveATMS = CommonConst.Octave3_SXA1List;
					}
					foreach (DataAdditionKind subKind in octaveATMS)
					{
						aDataItem.Add(dKind, subKind);
					}
				}
			}

			if (copyToFlag)
			{
				info.DataItem.Assign(aDataItem);
			}
        }

        /// <summary>
        /// Entry point of a conversion: a non-empty storeFolder is read as a project folder,
        /// otherwise storeName is read as an rnh file. Marker ranges are loaded first, then each
        /// rnh entry is converted and its items copied into _Items. If no item was produced at all,
        /// StoreDataException(NonFile) is thrown; otherwise the result is true.
        /// </summary>
        public override bool DataConversion(string storeName,string storeFolder)
        {
            string szFileName;


            int chItemCount = 0;
            int lpItemCount = 0;
            int fileIndex = 0;

            // Store list and temp-file flags are reset before reading, so each call starts from a
            // clean slot state.
            _StoreFileList.Init();
            FileSaveInit();

			if (storeFolder != "")
			{
				_StoreFileList.ReadProject(storeFolder);
			}
			else
			{
				_StoreFileList.ReadRnhFile(storeName);
			}

            // Marker ranges are loaded before any channel is read, so the finished lists can be
            // attached to every item at the end of each rnh entry.
            if (_StoreFileList.FileNameMkr != "")
            {
                szFileName = Path.Combine(_StoreFileList.ParentDirectory, _StoreFileList.FileNameMkr);
                if (_StoreFileList.FileNameMkr != "")
                {
                    MkrFileConversion(szFileName);
                }
            }

            // Each rnh entry is converted on its own; its channels occupy slots from 0 upward and
            // are reset afterwards.
            for (int iRnhItemCount = 0; iRnhItemCount < _StoreFileList.RnhDataList.Count; iRnhItemCount++)
            {
                lpItemCount = 0;
                chItemCount = 0;
                fileIndex = 0;
                bool fileEnd = false;

                // Short files carry Lp data. After each file lpItemCount is set to the full
                // _ReadItems count, which LpLeqDataConversion turns into slot offset 0 for the
                // second and later short files.
                for (fileIndex = 0; fileIndex < _StoreFileList.RnhDataList[iRnhItemCount].FileNameShortList.Count; fileIndex++)
                {
                    // fileEnd marks the last file of the list, which enables the end-of-sequence
                    // interval handling and stops the between-file clock adjustments.
                    if (fileIndex == _StoreFileList.RnhDataList[iRnhItemCount].FileNameShortList.Count - 1)
                    {
                        fileEnd = true;
                    }

                    szFileName = Path.Combine(_StoreFileList.RnhDataList[iRnhItemCount].ParentDirectory, _StoreFileList.RnhDataList[iRnhItemCount].FileNameShortList[fileIndex]);
                    LpLeqDataConversion(szFileName, fileIndex, lpItemCount, StoreMeasurementMode.Lp, fileEnd, _StoreFileList.RnhDataList[iRnhItemCount].Calculation_Interval_text);
                    lpItemCount = _ReadItems.Count;
                }

                // Leq channels are appended after the Lp ones; for the first long file
                // LpLeqDataConversion takes the offset from _ReadItems.Count itself.
                chItemCount = _ReadItems.Count;
                fileEnd = false;

                for (fileIndex = 0; fileIndex < _StoreFileList.RnhDataList[iRnhItemCount].FileNameLongList.Count; fileIndex++)
                {
                    if (fileIndex == _StoreFileList.RnhDataList[iRnhItemCount].FileNameLongList.Count - 1)
                    {
                        fileEnd = true;
                    }
                    szFileName = Path.Combine(_StoreFileList.RnhDataList[iRnhItemCount].ParentDirectory, _StoreFileList.RnhDataList[iRnhItemCount].FileNameLongList[fileIndex]);
                    LpLeqDataConversion(szFileName, fileIndex, chItemCount, StoreMeasurementMode.Leq, fileEnd, _StoreFileList.RnhDataList[iRnhItemCount].Calculation_Interval_text);
                    // Passes the number of Leq channels on, so a later long file computes its
                    // offset as count minus this value. Example: 2 Lp and 2 Leq channels give 4 -
                    // 2 = 2, the slot of the first Leq channel.
                    chItemCount = _ReadItems.Count - lpItemCount;
                }

                // Finishing pass per channel: patch the final record count into the temporary
                // file, finalise over-range ranges, attach the shared marker, invalid and interval
                // lists (Lp or Leq list by the channel's mode), then close the file.
                for (int ichIndex = 0; ichIndex < _ReadItems.Count; ichIndex++)
                {
                    // SaveToFile wrote only the record count known when the file was created; the
                    // full total is known only now.
                    if (_LongDataCount[ichIndex] > 0)
                    {
                        _AS60LongFile[ichIndex].DataCountReWrite(_LongDataCount[ichIndex]);
                    }
                    SupDataLastCheck(ichIndex);
                    _ReadItems[ichIndex].InformationData.Marker1List.Assign(_Marker1List);
                    _ReadItems[ichIndex].InformationData.InvalidList.Assign(_InvalidList);
                    if (_ReadItems[ichIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        _ReadItems[ichIndex].InformationData.SXA1IntervalList.Assign(_SXA1IntervalLpList);
                    }
                    else
                    {
                        _ReadItems[ichIndex].InformationData.SXA1IntervalList.Assign(_SXA1IntervalLeqList);
                    }
                    _AS60LongFile[ichIndex].Close();
                }

                // Each finished item is copied into _Items, and its slot gets zero counts, a fresh
                // kind list, a fresh tracker and zero measurement time for the next rnh entry.
                for (int ichIndex = 0; ichIndex < _ReadItems.Count; ichIndex++)
                {
                    AS60ConversionData addItem = new AS60ConversionData();
                    addItem.Assign(_ReadItems[ichIndex]);
                    _Items.Add(addItem);
                    _ShortDataCount[ichIndex] = 0;
                    _LongDataCount[ichIndex] = 0;
                    _SXA1DataKindList[ichIndex] = new SXA1DataKindList();
                    _OverSupplementData[ichIndex] = new SupplementData();
                    _OverSupplementData[ichIndex].IniDateTime();
                    _MeasDateTime[ichIndex] = new TimeSpan(0);
                }

                // Emptying _ReadItems makes the next entry's channels start again at slot 0.
                _ReadItems.Clear();
                FileSaveInit();
                _SXA1Interval = false;
            }

            // No item across all rnh entries means there was nothing to convert.
            if (_Items.Count == 0)
            {
                throw new StoreDataException(StoreError.NonFile);
            }
            return true;
        }

        /// <summary>
        /// Reads marker ranges from an SQLite marker file. category_table is scanned for the
        /// category of unit type "SX-A1RT", unit number 1, group "Marker1"; data_table rows with
        /// that category id become Marker1 ranges and rows matching category_id_Invalid go to the
        /// invalid list. Any error while reading either table is rethrown as
        /// StoreDataException(NonFile).
        /// </summary>
        private void MkrFileConversion(string storeName)
        {
            Int32 category_id_Marker1 = -1;
            Int32 category_id_Invalid = -1;

            storeName = storeName.Replace("\\\\", "\\\\\\\\");
            string MachineType = "SX-A1RT";
            int nMacineItemNumber = 0;
            string groupName = "";
            Int64 start_time;
            Int64 end_time;

            DateTime sTime;
            DateTime eTime;

            System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + storeName);
            string categoryQuery = "SELECT * FROM category_table";
            System.Data.SQLite.SQLiteCommand categoryCommand = new System.Data.SQLite.SQLiteCommand(categoryQuery, connection);
            // One connection serves both queries; it is closed after the data table has been read.
            connection.Open();

            System.Data.SQLite.SQLiteDataReader categoryReader;
            try
            {

                categoryReader = categoryCommand.ExecuteReader();

                while (categoryReader.Read())
                {
                    Int32 category_id_work = categoryReader.GetInt32(0);          // --主キー unsigned int

                    MachineType = categoryReader.GetString(1);                   // --機種名 text not null
                    nMacineItemNumber = categoryReader.GetInt32(2);              // --機種番号 unsigned int not null
                    groupName = categoryReader.GetString(3);                     // --部屋名 text not null

                    // If several rows match, the id of the last one read is kept.
                    if (MachineType == "SX-A1RT" && nMacineItemNumber == 1)
                    {
                        if (groupName == "Marker1")
                        {
                            category_id_Marker1 = category_id_work;
                        }
                    }
                }

                categoryReader.Close();
            }
            catch
            {
                throw new StoreDataException(StoreError.NonFile);
            }

            //----- 該当カテゴリーのみデータICへ登録する
            string dataQuery = "SELECT * FROM data_table";

            System.Data.SQLite.SQLiteCommand dataCommand = new System.Data.SQLite.SQLiteCommand(dataQuery, connection);
            try
            {
                System.Data.SQLite.SQLiteDataReader dataReader = dataCommand.ExecuteReader();

                while (dataReader.Read())
                {
                    // data_table columns are read by position: 1 is the category id, 2 and 3 are
                    // the start and end times, converted with FromUnixTime.
                    int category_id = dataReader.GetInt32(1);
                    start_time = dataReader.GetInt64(2);
                    end_time = dataReader.GetInt64(3);

                    sTime = FromUnixTime(start_time);
                    eTime = FromUnixTime(end_time);

                    SupDataItem aSupData = new SupDataItem();
                    aSupData.StartDate = sTime;
                    // The range ends 1 ms before the stored end time, so an end of 12:00:10.000 is
                    // stored as 12:00:09.999.
                    aSupData.EndDate = eTime.AddMilliseconds(-1);

                    if (category_id == category_id_Marker1)
                    {
                        _Marker1List.AddItem(aSupData);
                    }
                    else if (category_id == category_id_Invalid)
                    {
                        _InvalidList.AddItem(aSupData);
                    }
                }
                dataReader.Close();
                connection.Close();
                connection.Dispose();
            }
            catch
            {
                throw new StoreDataException(StoreError.NonFile);
            }
        }

        /// <summary>
        /// Converts one binary store file and appends its records to the channel items. Blocks are
        /// read strictly in file order: RIFF, type, CSET, band information, one band-channel block
        /// per enabled channel, Padi, data header, then recordDataCount records, each holding every
        /// channel's main item followed by its band items. chItemCount arrives as a running count
        /// from DataConversion and is turned into the slot of this file's first channel.
        /// </summary>
        private void LpLeqDataConversion(string storeName, int fileIndex, int chItemCount, StoreMeasurementMode storeMode, bool fileEnd, string calculation_Interval_text)
        {
            int ii;
            SXA1RTRIFF ASXA1RTRIFF = new SXA1RTRIFF();
            SXA1RTType ASXA1RTType = new SXA1RTType();
            SXA1RTCSET ASXA1RTCSET = new SXA1RTCSET();
            SXA1RTBandInformation ASXA1RTBandInformation = new SXA1RTBandInformation();
            // Holds band-channel blocks for at most four channels; a file with more enabled
            // channels would index past it.
            SXA1RTBandChInformation[] ASXA1RTBandChInformation = new SXA1RTBandChInformation[4];
            SXA1RTPadiInformation ASXA1RTPadiInformation = new SXA1RTPadiInformation();
            SXA1RTData ASXA1RTData = new SXA1RTData();
            SXA1RTLongMainItem ASXA1RTLongMainItem;
            Dictionary<DataAdditionKind, SXA1RTLongBandItem> ASXA1RTLongBandList;
            SXA1RTLongBandItem ASXA1RTLongBandItem;
            AS60ConversionItem aSX70Item;

            SXA1RTShortMainItem ASXA1RTShortMainItem;
            Dictionary<DataAdditionKind, SXA1RTShortBandItem> ASXA1RTShortBandList;
            SXA1RTShortBandItem ASXA1RTShortBandItem;

            TimeSpan ts;
            DataAdditionKind[] octaveATMS;

            SupDataItem aSupData;
            TimeSpan subTime;

            int fileDataCount = 0;
            int recordDataCount;

			// First file: its channels will be appended, so the offset is the current count. Later
			// files: the caller passes a count such that the difference points back at this
			// group's first slot, e.g. 0 for a later Lp file and 4 - 2 = 2 for a later Leq file
			// after 2 Lp channels.
			chItemCount = fileIndex == 0 ? _ReadItems.Count : _ReadItems.Count - chItemCount;

            DataKind dkind;

            double GetSamplingCycle;

            FileStream fs = new FileStream(storeName, FileMode.Open, FileAccess.Read);
            BinaryReader reader = new BinaryReader(fs);

            // Each BinaryRead advances the shared reader, so the header blocks must be read in
            // exactly this order.
            ASXA1RTRIFF.BinaryRead(reader);
            ASXA1RTType.BinaryRead(reader);
            ASXA1RTCSET.BinaryRead(reader);
            ASXA1RTBandInformation.BinaryRead(reader);

            for (ii = 0; ii < ASXA1RTCSET.TotalEnabledChannels; ii++)
            {
                ASXA1RTBandChInformation[ii] = new SXA1RTBandChInformation();
                ASXA1RTBandChInformation[ii].BinaryRead(reader);
                // Only the first file creates items through ConversionHeader; later files just
                // rebuild the kind list of the existing item and leave its DataItem unchanged.
                if (fileIndex == 0)
                {
                    ConversionHeader(storeName, ii, ii + chItemCount, ASXA1RTBandChInformation[ii], ASXA1RTBandInformation, ASXA1RTCSET, storeMode, calculation_Interval_text);
                }
                else
                {
                    if (storeMode == StoreMeasurementMode.Leq)
                    {
                        GetLeqDataKind(_ReadItems[ii + chItemCount].InformationData, ii + chItemCount, false);
                    }
                    else
                    {
                        GetLpDataKind(_ReadItems[ii + chItemCount].InformationData, ii + chItemCount, false);
                    }
                }

                // ActualRecordTime is taken as milliseconds and added to the channel's running
                // measurement time for every file of the sequence.
                TimeSpan ats = new TimeSpan(0, 0, 0, 0, (int)ASXA1RTCSET.ActualRecordTime);
                _MeasDateTime[ii + chItemCount] += ats;
            }
            // Temporary names count _Items as well, so later rnh entries do not reuse earlier
            // names. Example: channel 0 at offset 2 with 3 items already in _Items gives the
            // suffix "05.dat".
            if (fileIndex == 0)
            {
                for (int chIndex = 0; chIndex < ASXA1RTCSET.TotalEnabledChannels; chIndex++)
                {
                    //----- 一時保存ファイル設定
                    string fName = _TempFileSaveName + string.Format("{0:00}", chIndex + chItemCount + _Items.Count) + ".dat";
                    _ReadItems[chIndex + chItemCount].TemporaryFileName = fName;
                    _AS60LongFile[chIndex + chItemCount] = new AS60ConversionWriteFile();
                }
            }

            // The Padi block is read between the channel setup and the data header to keep the
            // reader aligned.
            ASXA1RTPadiInformation.BinaryRead(reader);

            // On the first file each channel's clock starts at the header start date set by
            // ConversionHeader, and no record has been read yet.
            if (fileIndex == 0)
            {
                for (int fileChIndex = 0; fileChIndex < ASXA1RTCSET.TotalEnabledChannels; fileChIndex++)
                {
                    _EventsDateTime[fileChIndex + chItemCount] = _ReadItems[fileChIndex + chItemCount].InformationData.StartDate;
                    _LastDateTime[fileChIndex + chItemCount] = DateTime.MinValue;
                }

            }
            else
            {
                // On a later file the range runs from the expected next record time of the group's
                // first channel to this file's start. It is used only when _SXA1Interval is set:
                // Lp with an interval time records it from the interval start, Lp without one
                // records it and fills it with filler records per channel, and Leq jumps every
                // channel's clock to the file start and records the gap.
                aSupData = new SupDataItem();
                aSupData.StartDate = _EventsDateTime[chItemCount];
                aSupData.EndDate = FromUnixTime(ASXA1RTCSET.StartTime);

                if (_SXA1Interval)
                {
                    if (_ReadItems[chItemCount].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        if (_ReadItems[chItemCount].InformationData.GetIntervalTime > 0)
                        {
                            aSupData.StartDate = _IntervalStartTime[chItemCount];
                            _SXA1IntervalLpList.AddItem(aSupData);
                        }
                        else
                        {
                            _SXA1IntervalLpList.AddItem(aSupData);
                            for (int fileChIndex = 0; fileChIndex < ASXA1RTCSET.TotalEnabledChannels; fileChIndex++)
                            {
                                if (ASXA1RTBandChInformation[fileChIndex].OctaveMode == 1)
                                {
                                    octaveATMS = CommonConst.Octave3_SXA1List;
                                }
                                else
                                {
                                    octaveATMS = CommonConst.Octave1_SXA1List;
                                }

                                // The filler span stops one sampling cycle before the file start,
                                // so the file's first real record keeps its own slot. Example: a
                                // gap from 10:00:00.0 to 10:00:01.0 with a 100 ms cycle gives a
                                // 900 ms span.
                                subTime = aSupData.EndDate.AddMilliseconds(_ReadItems[chItemCount].InformationData.GetSamplingCycle * -1) - aSupData.StartDate;
                                LpMakeDummyData(aSupData.StartDate, subTime, _ReadItems[chItemCount].InformationData.GetSamplingCycle, (fileChIndex + chItemCount), octaveATMS);
                            }
                        }
                    }
                    else
                    {
                        for (int fileChIndex = 0; fileChIndex < ASXA1RTCSET.TotalEnabledChannels; fileChIndex++)
                        {
                            _EventsDateTime[fileChIndex + chItemCount] = FromUnixTime(ASXA1RTCSET.StartTime);
                        }
                        _SXA1IntervalLeqList.AddItem(aSupData);
                    }
                }
            }

            // The interval end starts one sampling cycle after each channel's first timestamp in
            // this file; the Lp interval fill and the Leq interval step move it forward
            // afterwards.
            for (int fileChIndex = 0; fileChIndex < ASXA1RTCSET.TotalEnabledChannels; fileChIndex++)
            {
                _IntervalEndTime[fileChIndex + chItemCount] = _EventsDateTime[fileChIndex + chItemCount].AddMilliseconds(_ReadItems[fileChIndex + chItemCount].InformationData.GetSamplingCycle);
            }
            ASXA1RTData.BinaryRead(reader);

            // Leq yields one record per calculation interval, and a recording shorter than one
            // interval still yields one, e.g. 500 / 1000 gives 0 and is raised to 1, while a zero
            // record time throws CheckOff. Lp yields one record per store interval, e.g. 60000 /
            // 100 = 600, and zero records throw CheckOff.
            if (storeMode == StoreMeasurementMode.Leq)
            {
                recordDataCount = (int)(ASXA1RTCSET.ActualRecordTime / ASXA1RTBandInformation.CalculationInterval);
                if (recordDataCount <= 0)
                {
                    if (ASXA1RTCSET.ActualRecordTime > 0)
                    {
                        recordDataCount = 1;
                    }
                    else
                    {
                        throw new StoreDataException(StoreError.CheckOff);
                    }
                }
            }
            else
            {
                recordDataCount = (int)(ASXA1RTCSET.ActualRecordTime / ASXA1RTBandInformation.StoreInterval);
                if (recordDataCount <= 0)
                {
                    throw new StoreDataException(StoreError.CheckOff);
                }
            }

            // Sampling cycle and interval time come from the group's first channel and are used
            // for all channels of the file. IntervalTime defaults to the sampling cycle; a
            // positive trigger interval replaces it and, for Lp data, sets IntervalFlg so the
            // interval is padded with fillers after the records.
            bool IntervalFlg = false;
            GetSamplingCycle = _ReadItems[chItemCount].InformationData.GetSamplingCycle;

            double IntervalTime = GetSamplingCycle;
            if (_ReadItems[chItemCount].InformationData.GetIntervalTime > 0)
            {
                IntervalTime = _ReadItems[chItemCount].InformationData.GetIntervalTime;
                if (storeMode == StoreMeasurementMode.Lp)
                {
                    IntervalFlg = true;
                }
            }

            int count = 0;
            //----- タイムカウント更新
            for (fileDataCount = 0; fileDataCount < recordDataCount; fileDataCount++)
            {
                // Reports progress per record, with the file's record count as the total.
                StoreProcessing(ProcessType.FileRead, fileDataCount, recordDataCount);

                // Records interleave channels: each record holds every enabled channel's data in
                // channel order, so this loop order follows the file layout.
                for (int fileChIndex = 0; fileChIndex < ASXA1RTCSET.TotalEnabledChannels; fileChIndex++)
                {
                    // OctaveMode 1 selects the third-octave band list, any other value the octave
                    // list; this agrees with the AnalysisMode string set in ConversionHeader and
                    // thus with the kind list's band entries.
                    if (ASXA1RTBandChInformation[fileChIndex].OctaveMode == 1)
                    {
                        octaveATMS = CommonConst.Octave3_SXA1List;
                    }
                    else
                    {
                        octaveATMS = CommonConst.Octave1_SXA1List;
                    }
                    if (storeMode == StoreMeasurementMode.Leq)
                    {

                        ASXA1RTLongMainItem = new SXA1RTLongMainItem();
                        // The second argument tells BinaryRead whether this is the record's first
                        // channel; for the band items it tells whether this is the first band.
                        ASXA1RTLongMainItem.BinaryRead(reader, fileChIndex == 0);
                        ASXA1RTLongBandList = new Dictionary<DataAdditionKind, SXA1RTLongBandItem>();

                        ASXA1RTLongBandList.Clear();

                        foreach (DataAdditionKind octaveItem in octaveATMS)
                        {
                            ASXA1RTLongBandItem = new SXA1RTLongBandItem();
                            ASXA1RTLongBandItem.BinaryRead(reader, octaveItem == octaveATMS[0]);
                            ASXA1RTLongBandList.Add(octaveItem, ASXA1RTLongBandItem);
                        }

                        aSX70Item = new AS60ConversionItem();
                        aSX70Item.EventDateTime = _EventsDateTime[fileChIndex + chItemCount];
                        aSX70Item.MeasTime = new TimeSpan(0, 0, 0, 0, (int)GetSamplingCycle);
                        // Overload is read from the first band item only; a set flag extends the
                        // channel's over-range tracking at this record's time for one sampling
                        // cycle.
                        if (ASXA1RTLongBandList[octaveATMS[0]].Overload == 1)
                        {
                            _OverSupplementData[fileChIndex + chItemCount].SupplementDataCheck("Over", "Over", aSX70Item.EventDateTime, GetSamplingCycle);
                        }

                        //----- Leq
                        dkind = _SXA1DataKindList[fileChIndex + chItemCount][0];
                        aSX70Item.Add(dkind, DataAdditionKind.Main, ASXA1RTLongMainItem.AP_Main_Leq / 10f);
                        foreach (DataAdditionKind subItem in octaveATMS)
                        {
                            aSX70Item.Add(dkind, subItem, ASXA1RTLongBandList[subItem].BandLeq / 10f);
                        }

                        dkind = _SXA1DataKindList[fileChIndex + chItemCount][1];
                        //----- LE
                        aSX70Item.Add(dkind, DataAdditionKind.Main, ASXA1RTLongMainItem.AP_Main_LE / 10f);
                        foreach (DataAdditionKind subItem in octaveATMS)
                        {
                            aSX70Item.Add(dkind, subItem, ASXA1RTLongBandList[subItem].BandLE / 10f);
                        }

                        dkind = _SXA1DataKindList[fileChIndex + chItemCount][2];
                        //----- Lmax
                        aSX70Item.Add(dkind, DataAdditionKind.Main, ASXA1RTLongMainItem.AP_Main_Lmax / 10f);
                        foreach (DataAdditionKind subItem in octaveATMS)
                        {
                            aSX70Item.Add(dkind, subItem, ASXA1RTLongBandList[subItem].BandLmax / 10f);
                        }

                        dkind = _SXA1DataKindList[fileChIndex + chItemCount][3];
                        //----- Lmin
                        aSX70Item.Add(dkind, DataAdditionKind.Main, ASXA1RTLongMainItem.AP_Main_Lmin / 10f);
                        // Band minimum values are not in the record; float.MinValue fills their
                        // slots.
                        foreach (DataAdditionKind subItem in octaveATMS)
                        {
                            aSX70Item.Add(dkind, subItem, float.MinValue);
                        }

                        dkind = _SXA1DataKindList[fileChIndex + chItemCount][4];
                        //----- LN1
                        aSX70Item.Add(dkind, DataAdditionKind.Main, ASXA1RTLongMainItem.AP_Main_LN1 / 10f);
                        foreach (DataAdditionKind subItem in octaveATMS)
                        {
                            aSX70Item.Add(dkind, subItem, ASXA1RTLongBandList[subItem].BandLN1 / 10f);
                        }

                        dkind = _SXA1DataKindList[fileChIndex + chItemCount][5];
                        //----- LN2
                        aSX70Item.Add(dkind, DataAdditionKind.Main, ASXA1RTLongMainItem.AP_Main_LN2 / 10f);
                        foreach (DataAdditionKind subItem in octaveATMS)
                        {
                            aSX70Item.Add(dkind, subItem, ASXA1RTLongBandList[subItem].BandLN2 / 10f);
                        }

                        dkind = _SXA1DataKindList[fileChIndex + chItemCount][6];
                        //----- LN3
                        aSX70Item.Add(dkind, DataAdditionKind.Main, ASXA1RTLongMainItem.AP_Main_LN3 / 10f);
                        foreach (DataAdditionKind subItem in octaveATMS)
                        {
                            aSX70Item.Add(dkind, subItem, ASXA1RTLongBandList[subItem].BandLN3 / 10f);
                        }

                        dkind = _SXA1DataKindList[fileChIndex + chItemCount][7];
                        //----- LN4
                        aSX70Item.Add(dkind, DataAdditionKind.Main, ASXA1RTLongMainItem.AP_Main_LN4 / 10f);
                        foreach (DataAdditionKind subItem in octaveATMS)
                        {
                            aSX70Item.Add(dkind, subItem, ASXA1RTLongBandList[subItem].BandLN4 / 10f);
                        }

                        dkind = _SXA1DataKindList[fileChIndex + chItemCount][8];
                        //----- LN5
                        aSX70Item.Add(dkind, DataAdditionKind.Main, ASXA1RTLongMainItem.AP_Main_LN5 / 10f);
                        foreach (DataAdditionKind subItem in octaveATMS)
                        {
                            aSX70Item.Add(dkind, subItem, ASXA1RTLongBandList[subItem].BandLN5 / 10f);
                        }

                        // After each record the channel clock advances by one sampling cycle, and
                        // _LastDateTime keeps the time of the record just added.
                        _ReadItems[fileChIndex + chItemCount].AddItem(aSX70Item);
                        _EventsDateTime[fileChIndex + chItemCount] = _EventsDateTime[fileChIndex + chItemCount].AddMilliseconds(GetSamplingCycle);
                        _LastDateTime[fileChIndex + chItemCount] = aSX70Item.EventDateTime;

                    }
                    else
                    {

                        // Lp records follow the same layout of main item then band items, with
                        // their own item types.
                        ASXA1RTShortMainItem = new SXA1RTShortMainItem();
                        ASXA1RTShortMainItem.BinaryRead(reader, fileChIndex == 0);
                        ASXA1RTShortBandList = new Dictionary<DataAdditionKind, SXA1RTShortBandItem>();

                        ASXA1RTShortBandList.Clear();

                        foreach (DataAdditionKind octaveItem in octaveATMS)
                        {
                            ASXA1RTShortBandItem = new SXA1RTShortBandItem();
                            ASXA1RTShortBandItem.BinaryRead(reader, octaveItem == octaveATMS[0]);
                            ASXA1RTShortBandList.Add(octaveItem, ASXA1RTShortBandItem);
                        }

                        aSX70Item = new AS60ConversionItem();

                        aSX70Item.EventDateTime = _EventsDateTime[fileChIndex + chItemCount];
                        aSX70Item.MeasTime = new TimeSpan(0, 0, 0, 0, (int)GetSamplingCycle);

                        count = 0;

                        if (ASXA1RTShortBandList[octaveATMS[0]].Overload == 1)
                        {
                            _OverSupplementData[fileChIndex + chItemCount].SupplementDataCheck("Over", "Over", aSX70Item.EventDateTime, GetSamplingCycle);
                        }

                        // Lp kinds are taken through the running count in GetLpDataKind order:
                        // level, equivalent level, max, min, peak.
                        dkind = _SXA1DataKindList[fileChIndex + chItemCount][count++];
                        //----- Lp
                        aSX70Item.Add(dkind, DataAdditionKind.Main, ASXA1RTShortMainItem.AP_Main_Lp / 10f);
                        foreach (DataAdditionKind subItem in octaveATMS)
                        {
                            aSX70Item.Add(dkind, subItem, ASXA1RTShortBandList[subItem].BandLp / 10f);
                        }

                        dkind = _SXA1DataKindList[fileChIndex + chItemCount][count++];
                        //----- Leq
                        aSX70Item.Add(dkind, DataAdditionKind.Main, ASXA1RTShortMainItem.AP_Main_Leq / 10f);
                        foreach (DataAdditionKind subItem in octaveATMS)
                        {
                            aSX70Item.Add(dkind, subItem, ASXA1RTShortBandList[subItem].BandLeq / 10f);
                        }

                        dkind = _SXA1DataKindList[fileChIndex + chItemCount][count++];
                        //----- Lmax
                        aSX70Item.Add(dkind, DataAdditionKind.Main, ASXA1RTShortMainItem.AP_Main_Lmax / 10f);
                        foreach (DataAdditionKind subItem in octaveATMS)
                        {
                            aSX70Item.Add(dkind, subItem, ASXA1RTShortBandList[subItem].BandLmax / 10f);
                        }

                        dkind = _SXA1DataKindList[fileChIndex + chItemCount][count++];
                        //----- Lmin
                        aSX70Item.Add(dkind, DataAdditionKind.Main, ASXA1RTShortMainItem.AP_Main_Lmin / 10f);
                        // Band minimum and band peak are not in the Lp record and are filled with
                        // float.MinValue.
                        foreach (DataAdditionKind subItem in octaveATMS)
                        {
                            aSX70Item.Add(dkind, subItem, float.MinValue);
                        }

                        dkind = _SXA1DataKindList[fileChIndex + chItemCount][count++];
                        //----- Lpeak
                        aSX70Item.Add(dkind, DataAdditionKind.Main, ASXA1RTShortMainItem.AP_Main_Lpeak / 10f);
                        foreach (DataAdditionKind subItem in octaveATMS)
                        {
                            aSX70Item.Add(dkind, subItem, float.MinValue);
                        }

                        _ReadItems[fileChIndex + chItemCount].AddItem(aSX70Item);
                        _EventsDateTime[fileChIndex + chItemCount] = _EventsDateTime[fileChIndex + chItemCount].AddMilliseconds(GetSamplingCycle);
                        _LastDateTime[fileChIndex + chItemCount] = aSX70Item.EventDateTime;
                    }
                }
            }

            // Lp with a trigger interval: after the records each channel is padded with fillers up
            // to the interval end. Example: 100 ms cycle, 60 records from T, interval 10000 ms:
            // the clock is at T+6000, the end at T+100+10000, the 4100 ms gap gives 41 - 1 = 40
            // fillers from T+6000 to T+9900, leaving the clock at T+10000.
            if (IntervalFlg && storeMode == StoreMeasurementMode.Lp)
            {
                for (int fileChIndex = 0; fileChIndex < ASXA1RTCSET.TotalEnabledChannels; fileChIndex++)
                {
                    if (ASXA1RTBandChInformation[fileChIndex].OctaveMode == 1)
                    {
                        octaveATMS = CommonConst.Octave3_SXA1List;
                    }
                    else
                    {
                        octaveATMS = CommonConst.Octave1_SXA1List;
                    }

                    // The interval start is the time of the last real record, one cycle before the
                    // clock.
                    _IntervalStartTime[fileChIndex + chItemCount] = _EventsDateTime[fileChIndex + chItemCount].AddMilliseconds(GetSamplingCycle * -1);
                    _IntervalEndTime[fileChIndex + chItemCount] = _IntervalEndTime[fileChIndex + chItemCount].AddMilliseconds(IntervalTime);

                    ts = _IntervalEndTime[fileChIndex + chItemCount] - _EventsDateTime[fileChIndex + chItemCount];
                    if (ts.TotalMilliseconds > GetSamplingCycle)
                    {
                        int maxLoop = (int)(ts.TotalMilliseconds / GetSamplingCycle) - 1;
                        for (int iDummy = 0; iDummy < maxLoop; iDummy++ )
                        {
                            aSX70Item = new AS60ConversionItem();
                            aSX70Item.EventDateTime = _EventsDateTime[fileChIndex + chItemCount];
                            // Fillers carry TimeSpan.MinValue as measurement time and
                            // float.MinValue in every value slot, in the same kind order as real
                            // Lp records.
                            aSX70Item.MeasTime = TimeSpan.MinValue;

                            count = 0;
                            dkind = _SXA1DataKindList[fileChIndex + chItemCount][count++];
                            aSX70Item.Add(dkind, DataAdditionKind.Main, float.MinValue);
                            foreach (DataAdditionKind subItem in octaveATMS)
                            {
                                aSX70Item.Add(dkind, subItem, float.MinValue);
                            }

                            dkind = _SXA1DataKindList[fileChIndex + chItemCount][count++];
                            aSX70Item.Add(dkind, DataAdditionKind.Main, float.MinValue);
                            foreach (DataAdditionKind subItem in octaveATMS)
                            {
                                aSX70Item.Add(dkind, subItem, float.MinValue);
                            }

                            dkind = _SXA1DataKindList[fileChIndex + chItemCount][count++];
                            aSX70Item.Add(dkind, DataAdditionKind.Main, float.MinValue);
                            foreach (DataAdditionKind subItem in octaveATMS)
                            {
                                aSX70Item.Add(dkind, subItem, float.MinValue);
                            }

                            dkind = _SXA1DataKindList[fileChIndex + chItemCount][count++];
                            aSX70Item.Add(dkind, DataAdditionKind.Main, float.MinValue);
                            foreach (DataAdditionKind subItem in octaveATMS)
                            {
                                aSX70Item.Add(dkind, subItem, float.MinValue);
                            }

                            dkind = _SXA1DataKindList[fileChIndex + chItemCount][count++];
                            aSX70Item.Add(dkind, DataAdditionKind.Main, float.MinValue);
                            foreach (DataAdditionKind subItem in octaveATMS)
                            {
                                aSX70Item.Add(dkind, subItem, float.MinValue);
                            }

                            _ReadItems[fileChIndex + chItemCount].AddItem(aSX70Item);
                            _EventsDateTime[fileChIndex + chItemCount] = _EventsDateTime[fileChIndex + chItemCount].AddMilliseconds(GetSamplingCycle);

                            // A long filler run can exceed WriteCount, so the buffer is spooled
                            // early. On the first file the temporary file does not exist yet; it
                            // is created here with the first buffered record's time as start date
                            // and flagged so the end-of-file step skips creating it.
                            if (_ReadItems[fileChIndex + chItemCount].Count > WriteCount)
                            {
                                if (fileIndex == 0 && _FileOpen[fileChIndex + chItemCount] == false)
                                {
                                    _ReadItems[fileChIndex + chItemCount].InformationData.StartDate = _ReadItems[fileChIndex + chItemCount][0].EventDateTime;
                                    if (_AS60LongFile[fileChIndex + chItemCount].SaveToFile(_ReadItems[fileChIndex + chItemCount].TemporaryFileName, _ReadItems[fileChIndex + chItemCount].InformationData.DataType, _ReadItems[fileChIndex + chItemCount].InformationData.DataItem.Count, _ReadItems[fileChIndex + chItemCount].Count) == false)
                                    {
                                        throw new StoreDataException(StoreError.NonFile);
                                    }
                                    _FileOpen[fileChIndex + chItemCount] = true;
                                }

                                // The spooled records are counted before the buffer is cleared,
                                // keeping _LongDataCount equal to the number written.
                                _LongDataCount[fileChIndex + chItemCount] = _LongDataCount[fileChIndex + chItemCount] + _ReadItems[fileChIndex + chItemCount].Count;

                                for (int ichIndex = 0; ichIndex < _ReadItems[fileChIndex + chItemCount].Count; ichIndex++)
                                {
                                    _AS60LongFile[fileChIndex + chItemCount].WriteItem(_ReadItems[fileChIndex + chItemCount][ichIndex]);
                                }
                                _AS60LongFile[fileChIndex + chItemCount].Flush();
                                _ReadItems[fileChIndex + chItemCount].Clear();
                            }
                        }
                    }
                }
            }
            else if (_SXA1Interval && storeMode == StoreMeasurementMode.Leq && fileEnd == false)
            {
                for (int fileChIndex = 0; fileChIndex < ASXA1RTCSET.TotalEnabledChannels; fileChIndex++)
                {
                    _EventsDateTime[fileChIndex + chItemCount] = _EventsDateTime[fileChIndex + chItemCount].AddMilliseconds(GetSamplingCycle * -1);
                }
            }
            else if (_ReadItems[chItemCount].InformationData.GetIntervalTime > 0 && storeMode == StoreMeasurementMode.Leq && fileEnd == false)
            {
                for (int fileChIndex = 0; fileChIndex < ASXA1RTCSET.TotalEnabledChannels; fileChIndex++)
                {
                    _IntervalEndTime[fileChIndex + chItemCount] = _IntervalEndTime[fileChIndex + chItemCount].AddMilliseconds(IntervalTime - GetSamplingCycle);
                    subTime = _IntervalEndTime[fileChIndex + chItemCount] - _EventsDateTime[fileChIndex + chItemCount];
                    if (subTime.TotalMilliseconds > 0)
                    {
                        _EventsDateTime[fileChIndex + chItemCount] = _EventsDateTime[fileChIndex + chItemCount].AddMilliseconds(subTime.TotalMilliseconds);
                    }
                    else
                    {
                        _EventsDateTime[fileChIndex + chItemCount] = _EventsDateTime[fileChIndex + chItemCount].AddMilliseconds(IntervalTime);
                    }
                }
            }

            // At the end of the last Lp file with a trigger interval, an interval start that
            // differs from the clock is passed to AddInvalidList with the clock as end.
            if (fileEnd)
            {
                if (IntervalFlg && storeMode == StoreMeasurementMode.Lp)
                {
                    if (_IntervalStartTime[chItemCount] != (_EventsDateTime[chItemCount]))
                    {
                        AddInvalidList(ASXA1RTBandChInformation, chItemCount, ASXA1RTCSET, _EventsDateTime[chItemCount]);
                    }
                }
            }

            // EndDate is overwritten by every file, so after the last one it holds that file's
            // final clock value.
            for (int fileChIndex = 0; fileChIndex < ASXA1RTCSET.TotalEnabledChannels; fileChIndex++)
            {
                _ReadItems[fileChIndex + chItemCount].InformationData.EndDate = _EventsDateTime[fileChIndex + chItemCount];
            }

            // Replaces the single-file time set by ConversionHeader with the sum over all files
            // read so far.
            for (int fileChIndex = 0; fileChIndex < ASXA1RTCSET.TotalEnabledChannels; fileChIndex++)
            {
                _ReadItems[fileChIndex + chItemCount].InformationData.MeasurementTime = Common.TimeSpanTimestringParse(_MeasDateTime[fileChIndex + chItemCount]);
            }
            // First file only: a temporary file not created by an early flush is created now, with
            // the start date moved to the first buffered record's time and the current buffer size
            // as initial count, which DataCountReWrite later replaces. recordDataCount being at
            // least 1 keeps a record in the buffer here.
            if (fileIndex == 0)
            {

                for (int fileChIndex = 0; fileChIndex < ASXA1RTCSET.TotalEnabledChannels; fileChIndex++)
                {
                    if (_FileOpen[fileChIndex + chItemCount] == false)
                    {
                        _ReadItems[fileChIndex + chItemCount].InformationData.StartDate = _ReadItems[fileChIndex + chItemCount][0].EventDateTime;
                        if (_AS60LongFile[fileChIndex + chItemCount].SaveToFile(_ReadItems[fileChIndex + chItemCount].TemporaryFileName, _ReadItems[fileChIndex + chItemCount].InformationData.DataType, _ReadItems[fileChIndex + chItemCount].InformationData.DataItem.Count, _ReadItems[fileChIndex + chItemCount].Count) == false)
                        {
                            throw new StoreDataException(StoreError.NonFile);
                        }
                    }
                }
            }

            // Every file ends by appending all buffered records to the temporary file and clearing
            // the buffer, so an item's record list holds at most one file's records plus fillers.
            for (int fileChIndex = 0; fileChIndex < ASXA1RTCSET.TotalEnabledChannels; fileChIndex++)
            {
                _LongDataCount[fileChIndex + chItemCount] = _LongDataCount[fileChIndex + chItemCount] + _ReadItems[fileChIndex + chItemCount].Count;


                for (int ichIndex = 0; ichIndex < _ReadItems[fileChIndex + chItemCount].Count; ichIndex++)
                {
                    _AS60LongFile[fileChIndex + chItemCount].WriteItem(_ReadItems[fileChIndex + chItemCount][ichIndex]);
                }
                _AS60LongFile[fileChIndex + chItemCount].Flush();
                _ReadItems[fileChIndex + chItemCount].Clear();
            }
            // Closing the reader ends this file; the temporary files stay open for the following
            // files of the sequence.
            reader.Close();
            fs.Dispose();
        }

        /// <summary>
        /// Records the range from a channel's clock to EndDate by the same rules as the gap
        /// handling for later files: nothing happens unless _SXA1Interval is set. Lp with an
        /// interval time starts the range at the interval start and adds it to the Lp list; Lp
        /// without one adds it and fills it with fillers per channel; Leq resets every channel's
        /// clock to the file start and adds the range to the Leq list.
        /// </summary>
        private void AddInvalidList(SXA1RTBandChInformation[] ASXA1RTBandChInformation, int ItemCount, SXA1RTCSET ASXA1RTCSET, DateTime EndDate)
        {
            SupDataItem aSupData;
            DataAdditionKind[] octaveATMS;
            TimeSpan subTime;

            aSupData = new SupDataItem();
            aSupData.StartDate = _EventsDateTime[ItemCount];
            aSupData.EndDate = EndDate;

            if (_SXA1Interval)
            {
                if (_ReadItems[ItemCount].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                {
                    if (_ReadItems[ItemCount].InformationData.GetIntervalTime > 0)
                    {
                        aSupData.StartDate = _IntervalStartTime[ItemCount];
                        _SXA1IntervalLpList.AddItem(aSupData);
                    }
                    else
                    {
                        _SXA1IntervalLpList.AddItem(aSupData);
                        for (int chIndex = 0; chIndex < ASXA1RTCSET.TotalEnabledChannels; chIndex++)
                        {
                            if (ASXA1RTBandChInformation[chIndex].OctaveMode == 1)
                            {
                                octaveATMS = CommonConst.Octave3_SXA1List;
                            }
                            else
                            {
                                octaveATMS = CommonConst.Octave1_SXA1List;
                            }

                            // As in the between-file case, the filler span ends one sampling cycle
                            // before EndDate.
                            subTime = aSupData.EndDate.AddMilliseconds(_ReadItems[ItemCount].InformationData.GetSamplingCycle * -1) - aSupData.StartDate;
                            LpMakeDummyData(aSupData.StartDate, subTime, _ReadItems[ItemCount].InformationData.GetSamplingCycle, (chIndex + ItemCount), octaveATMS);
                        }
                    }
                }
                else
                {
                    for (int chIndex = 0; chIndex < ASXA1RTCSET.TotalEnabledChannels; chIndex++)
                    {
                        _EventsDateTime[chIndex + ItemCount] = FromUnixTime(ASXA1RTCSET.StartTime);
                    }
                    _SXA1IntervalLeqList.AddItem(aSupData);
                }
            }
        }

        /// <summary>
        /// Writes filler records for a gap straight to the channel's temporary file, starting at
        /// StartDate and stepping by AddSampling. Nothing is written unless ts exceeds one step;
        /// otherwise ts / step + 1 fillers are made, e.g. 900 ms with 100 ms steps gives 10 fillers
        /// at 0 to 900 ms, and the clock ends one step after the last one.
        /// </summary>
        private void LpMakeDummyData(DateTime StartDate, TimeSpan ts, double AddSampling, int chIndex, DataAdditionKind[] OctaveSXA1)
        {
            if (ts.TotalMilliseconds > AddSampling)
            {
                int ii = (int)(ts.TotalMilliseconds / AddSampling) + 1;
                _EventsDateTime[chIndex] = StartDate;

                for (int ichItem = 0; ichItem < ii; ichItem++)
                {
                    {
                        AS60ConversionItem aSX70Item = new AS60ConversionItem();

                        int count;
                        DataKind dkind;

                        // Each filler takes the current clock time and carries TimeSpan.MinValue
                        // and float.MinValue in all five kinds, in the order of the Lp kind list.
                        aSX70Item.EventDateTime = _EventsDateTime[chIndex];
                        aSX70Item.MeasTime = TimeSpan.MinValue;

                        count = 0;
                        dkind = _SXA1DataKindList[chIndex][count++];
                        aSX70Item.Add(dkind, DataAdditionKind.Main, float.MinValue);
                        foreach (DataAdditionKind subItem in OctaveSXA1)
                        {
                            aSX70Item.Add(dkind, subItem, float.MinValue);
                        }

                        dkind = _SXA1DataKindList[chIndex][count++];
                        aSX70Item.Add(dkind, DataAdditionKind.Main, float.MinValue);
                        foreach (DataAdditionKind subItem in OctaveSXA1)
                        {
                            aSX70Item.Add(dkind, subItem, float.MinValue);
                        }

                        dkind = _SXA1DataKindList[chIndex][count++];
                        aSX70Item.Add(dkind, DataAdditionKind.Main, float.MinValue);
                        foreach (DataAdditionKind subItem in OctaveSXA1)
                        {
                            aSX70Item.Add(dkind, subItem, float.MinValue);
                        }

                        dkind = _SXA1DataKindList[chIndex][count++];
                        aSX70Item.Add(dkind, DataAdditionKind.Main, float.MinValue);
                        foreach (DataAdditionKind subItem in OctaveSXA1)
                        {
                            aSX70Item.Add(dkind, subItem, float.MinValue);
                        }

                        dkind = _SXA1DataKindList[chIndex][count++];
                        aSX70Item.Add(dkind, DataAdditionKind.Main, float.MinValue);
                        foreach (DataAdditionKind subItem in OctaveSXA1)
                        {
                            aSX70Item.Add(dkind, subItem, float.MinValue);
                        }

                        // Each filler is written at once together with anything already buffered
                        // for the channel; the count grows by the buffer size before the buffer is
                        // cleared.
                        _ReadItems[chIndex].AddItem(aSX70Item);
                        _EventsDateTime[chIndex] = _EventsDateTime[chIndex].AddMilliseconds(AddSampling);
                        _LongDataCount[chIndex] = _LongDataCount[chIndex] + _ReadItems[chIndex].Count;

                        for (int ichIndex = 0; ichIndex < _ReadItems[chIndex].Count; ichIndex++)
                        {
                            _AS60LongFile[chIndex].WriteItem(_ReadItems[chIndex][ichIndex]);
                        }
                        _AS60LongFile[chIndex].Flush();
                        _ReadItems[chIndex].Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Creates the item for one channel of the first file of a sequence, fills its header from
        /// the CSET, band and band-channel blocks, then builds its kind list and display items. It
        /// must be called in channel order, because the item is appended to _ReadItems and then
        /// addressed as _ReadItems[chIndex]. It also sets the shared _SXA1Interval flag from the
        /// trigger settings.
        /// </summary>
        private void ConversionHeader(string storeName, int iIndex, int chIndex, SXA1RTBandChInformation value, SXA1RTBandInformation valueInfo, SXA1RTCSET valueCSET, StoreMeasurementMode storeMode, string calculation_Interval_text)
        {
            int ct;

            AS60ConversionData asd = new AS60ConversionData();

            asd.InformationData.MachineName = MachineType.SXA1RT;
            asd.InformationData.MachineID = valueCSET.UnitID.Trim();
            asd.InformationData.SerialNumber = valueCSET.UnitSerialNumber.Trim();
            asd.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
            // iIndex is the channel number inside the file, so the first channel of a file named
            // store1 becomes store1_1.
            asd.InformationData.StoreFileName = Path.GetFileNameWithoutExtension(storeName) + "_" + string.Format("{0}", iIndex + 1);

            // OctaveMode 1 gives "1/3 Octave", any other value "Octave"; GetLpDataKind and
            // GetLeqDataKind read this string back to choose the band list.
            asd.InformationData.AnalysisMode = (value.OctaveMode == 1 ? "1/3 Octave" : "Octave");
            asd.InformationData.Sub_Frequency = "OFF";
            asd.InformationData.Sub_Time = "OFF";

            asd.InformationData.Band_Frequency = GetAttributeFreq(value.BandFreqencyWeighting);
            asd.InformationData.Band_Time = GetAttributeTime(value.BandTimeWeighting);

            asd.InformationData.Memo1 = valueCSET[iIndex].ChName.Trim();
            asd.InformationData.Memo2 = valueCSET.UnitName.Trim();
            asd.InformationData.Memo3 = _StoreFileList.Project;

            // The item is appended before its remaining fields are set; chIndex has to equal the
            // new last index.
            _ReadItems.Add(asd);

            _ReadItems[chIndex].InformationData.AttributeFreq = GetAttributeFreq(value.BandFreqencyWeighting);
            _ReadItems[chIndex].InformationData.AttributeTime = GetAttributeTime(value.BandTimeWeighting);

            // Percentile settings are stored in tenths and formatted with one decimal, so 50
            // becomes "5.0".
            _ReadItems[chIndex].InformationData.LN1 = ((float)value.SLMPercentile1 / 10).ToString("F1");
            _ReadItems[chIndex].InformationData.LN2 = ((float)value.SLMPercentile2 / 10).ToString("F1");
            _ReadItems[chIndex].InformationData.LN3 = ((float)value.SLMPercentile3 / 10).ToString("F1");
            _ReadItems[chIndex].InformationData.LN4 = ((float)value.SLMPercentile4 / 10).ToString("F1");
            _ReadItems[chIndex].InformationData.LN5 = ((float)value.SLMPercentile5 / 10).ToString("F1");


            _ReadItems[chIndex].InformationData.MeasurementMode = storeMode;


            // Intervals at or above 2147483600 are rejected as a file error before they are used
            // in divisions and formatting.
            if (storeMode == StoreMeasurementMode.Leq)
            {
                if (valueInfo.CalculationInterval >= 2147483600)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }

                // Example: ActualRecordTime 3600000 with CalculationInterval 600000 gives 6
                // intervals, so SamplingCycle shows the whole 3600000; one interval or fewer
                // leaves it "Off".
                _ReadItems[chIndex].InformationData.SamplingCycle = "Off";
                ct = (int)(valueCSET.ActualRecordTime / valueInfo.CalculationInterval);

                if (ct > 1)
                {
                    _ReadItems[chIndex].InformationData.SamplingCycle = Common.Int32TimestringParse(ct * valueInfo.CalculationInterval);
                }
                _ReadItems[chIndex].InformationData.TimeSetting = Common.Int32TimestringParse(valueInfo.CalculationInterval);
            }
            else
            {
                if (valueInfo.StoreInterval >= 2147483600)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                // Lp items show the store interval as sampling cycle; the calculation interval
                // text from the store list, when present, replaces the "Off" time setting.
                _ReadItems[chIndex].InformationData.SamplingCycle = Common.Int32TimestringParse(valueInfo.StoreInterval);
                _ReadItems[chIndex].InformationData.TimeSetting = "Off";
                if (string.IsNullOrEmpty(calculation_Interval_text) == false)
                {
                    _ReadItems[chIndex].InformationData.TimeSetting = calculation_Interval_text;
                }
            }

            // Start date and single-file measurement time come from CSET; LpLeqDataConversion
            // later replaces the measurement time with the sum over all files.
            _ReadItems[chIndex].InformationData.StartDate = FromUnixTime(valueCSET.StartTime);
            _ReadItems[chIndex].InformationData.MeasurementTime = Common.Int32TimestringParse((int)valueCSET.ActualRecordTime);

            // TriggerMode 0 means no interval. TriggerSource 512 shows TriggerInterval times 1000
            // as interval and sets _SXA1Interval unless the record time holds exactly one
            // calculation interval (Leq) or time setting (Lp).
            if (valueCSET.TriggerMode == 0)
            {
                _ReadItems[chIndex].InformationData.IntervalTime = "Off";
            }
            else if (valueCSET.TriggerSource == 512)
            {
                _ReadItems[chIndex].InformationData.IntervalTime = Common.Int32TimestringParse(valueCSET.TriggerInterval * 1000);
                if (storeMode == StoreMeasurementMode.Leq)
                {
                    ct = (int)(valueCSET.ActualRecordTime / valueInfo.CalculationInterval);
                    if (ct == 1)
                    {
                        _SXA1Interval = false;
                    }
                    else
                    {
                        _SXA1Interval = true;
                    }
                }
                else
                {
                    ct = (int)(valueCSET.ActualRecordTime / _ReadItems[chIndex].InformationData.GetTimeSetting);
                    if (ct == 1)
                    {
                        _SXA1Interval = false;
                    }
                    else
                    {
                        _SXA1Interval = true;
                    }
                }
            }

            // TriggerMode 2 with source 1 or 4 sets _SXA1Interval in both cases; when the record
            // time holds exactly one calculation interval, SamplingCycle shows that interval.
            if (valueCSET.TriggerMode == 2 && valueCSET.TriggerSource == 1)
            {
                ct = (int)(valueCSET.ActualRecordTime / valueInfo.CalculationInterval);
                if (ct == 1)
                {
                    _ReadItems[chIndex].InformationData.SamplingCycle = Common.Int32TimestringParse(valueInfo.CalculationInterval);
                }
                _SXA1Interval = true;
            }
            else if (valueCSET.TriggerMode == 2 && valueCSET.TriggerSource == 4)
            {
                ct = (int)(valueCSET.ActualRecordTime / valueInfo.CalculationInterval);
                if (ct == 1)
                {
                    _ReadItems[chIndex].InformationData.SamplingCycle = Common.Int32TimestringParse(valueInfo.CalculationInterval);
                }
                _SXA1Interval = true;
            }

            // The kind list and display items are built last, after AttributeFreq, AttributeTime,
            // Band_* and AnalysisMode have been set.
            if (storeMode == StoreMeasurementMode.Leq)
            {
                GetLeqDataKind(_ReadItems[chIndex].InformationData, chIndex, true);
            }
            else
            {
                GetLpDataKind(_ReadItems[chIndex].InformationData, chIndex, true);
            }
        }

        /// <summary>
        /// Closes the over-range tracking for a channel and passes its ranges between the tracker
        /// and the item's OverDataList through CopyTo; run once per channel after all files of an
        /// rnh entry are read.
        /// </summary>
        private void SupDataLastCheck(int dIndex)
        {
            _OverSupplementData[dIndex].LastSupplementDataCheck();
            _ReadItems[dIndex].InformationData.OverDataList.CopyTo(_OverSupplementData[dIndex].SupplementList);
        }

        //----- UnixタイムがDateTimeタイムへ変換
        public static DateTime FromUnixTime(long unixTime)
        {
            // Treats unixTime as milliseconds since 1970 UTC and truncates it to whole 100 ms
            // steps by integer division: 1234567 becomes 12345 and then 1234500 ms, so the
            // returned time lies on a 100 ms boundary.
            double db;
            Int64 i64;
            db = unixTime / 100;

            i64 = (Int64)Math.Round(db, 1);
            i64 *= 100;
            return UnixEpoch.AddMilliseconds(i64);
        }

        /// <summary>
        /// Maps frequency weighting codes 0 to 3 to "A", "C", "Z" or "G"; any other code falls back
        /// to "A".
        /// </summary>
        private string GetAttributeFreq(int value)
        {
            switch (value)
            {
                case 0:   //A 特性
                    return "A";
                case 1:    //C 特性
                    return "C";
                case 2:    //Z 特性
                    return "Z";
                case 3:    //G 特性
                    return "G";
            }
            return "A";
        }

        /// <summary>
        /// Maps time weighting codes 0 to 6 to their labels, and unknown codes fall back to "F".
        /// The labels must match the strings GetLpDataKind and GetLeqDataKind switch on; "1 ms" and
        /// "10 ms" have no case there.
        /// </summary>
        private string GetAttributeTime(int value)
        {
            switch (value)
            {
                case 0:    //F 特性
                    return "F";
                case 1:    //S 特性
                    return "S";
                case 2:    //I 特性
                    return "I";
                case 3:    // 1msec 
                    return "1 ms";
                case 4:    //10msec 
                    return "10 ms";
                case 5:    //630msec 
                    return "630 ms";
                case 6:    //10sec 
                    return "10 s";
            }
            return "F";
        }
    }
}
