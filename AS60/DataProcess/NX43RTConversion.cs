/*
 * Converts one stored measurement set into per-mode temporary data files. ConversionHeader reads
 * the comma-separated header into key/value pairs and creates at most two conversion items, Lp
 * first and then Leq, each with its own temporary file name and writer. DataConversion then walks
 * the numbered .rnd files beside the header and passes each one to the Lp or Leq parser. These
 * parsers rebuild records from columns in the order that GetLpDataKind or GetLeqDataKind stored in
 * DataItem. Both parsers share the Over, Under and marker interval fields, which are reset per
 * item and closed by SupDataLastCheck. At the end each writer gets its final record count and is
 * closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// Both parsers read and update the interval tracker arrays and _LastDateTime held here. These
    /// fields belong to the item currently being converted, so items are converted one after
    /// another, never side by side. The per-item count and writer arrays have two slots, which
    /// matches the at most two items (Lp and Leq) that ConversionHeader creates.
    /// </summary>
    public class NX43RTConversion
        : ConversionList
    {
        #region// membe

        /// <summary>
        /// Upper bound for Leq file numbers. The scan tries indexes 0 to 9998, which the name
        /// builder turns into file numbers 0001 to 9999.
        /// </summary>
        protected const int FileMaxCount = 9999;

        protected const int FolderMaxCt10ms = 100;

        /// <summary>
        /// Files per Lp folder. It also sets the continuous file numbering across folders: folder
        /// index 2, file index 4 gives number 2 * 1000 + 4 + 1 = 2005. The Lp parser also uses it
        /// as the progress-report interval.
        /// </summary>
        protected const int FileMaxCt10ms = 1000;

        /// <summary>
        /// Buffered records are written out when the buffer count goes above this value, so each
        /// flush happens at the 1801st record, not at 1800.
        /// </summary>
        protected const int WriteCount = 1800;           // 保存単位

        /// <summary>
        /// Capacity of the kind tables that GetLpDataKind and GetLeqDataKind fill in sequence. A
        /// configuration that produces more entries than this would index past the end. Unused
        /// slots keep NoData, and that value ends the placeholder loop in the Lp parser.
        /// </summary>
        protected const int _KIND_MAX = 942;

        /// <summary>
        /// This constant and the string constants that follow are exact first-column keys of the
        /// header file. ConversionHeader looks each one up with the dictionary indexer, so a key
        /// missing from the header raises an error that becomes StoreError.CheckOff.
        /// </summary>
        protected const string Lp_Store_Interval = "Lp Store Interval";

        protected const string Leq_Measure_Interval = "Leq Calculation Interval";

        protected const string Moving_Leq_Interval = "Moving Leq Interval";

        protected const string Measure_Time_Start = "Measurement Start Time";

        protected const string Measure_Time_End = "Measurement Stop Time";

        protected const string Measure_Time = "Total Measurement Time";

        protected const string Timer_Auto_Interval = "Timer Auto Interval";

        protected const string Time_Rate_1 = "Percentile 1";
        protected const string Time_Rate_2 = "Percentile 2";
        protected const string Time_Rate_3 = "Percentile 3";
        protected const string Time_Rate_4 = "Percentile 4";
        protected const string Time_Rate_5 = "Percentile 5";

        protected const string Main_Channel = "Main Channel";

        protected const string Sub_Channel1 = "Sub Channel1";

        protected const string Sub_Channel2 = "Sub Channel2";

        protected const string Sub_Channel3 = "Sub Channel3";

        protected const string Frequency_Weighting_Main = "Frequency Weighting (Main)";

        protected const string Frequency_Weighting_Sub1 = "Frequency Weighting (Sub1)";

        protected const string Frequency_Weighting_Sub2 = "Frequency Weighting (Sub2)";

        protected const string Frequency_Weighting_Sub3 = "Frequency Weighting (Sub3)";

        protected const string Band_Frequency_Weighting = "Frequency Weighting (Band)";

        protected const string Time_Weighting_Main = "Time Weighting (Main)";

        protected const string Time_Weighting_Sub1 = "Time Weighting (Sub1)";

        protected const string Time_Weighting_Sub2 = "Time Weighting (Sub2)";

        protected const string Time_Weighting_Sub3 = "Time Weighting (Sub3)";

        protected const string Band_Time_Weighting = "Time Weighting (Band)";

        protected const string Band2_Time_Weighting = "Time Weighting (Band2)";

        protected const string Lp_Data_Number = "Lp Data Number";

        protected const string Leq_Data_Number = "Leq Data Number";

        protected const string Serial_Number = "Serial Number";

        protected const string Index_Number = "Index Number";

        protected const string Store_Name = "Store Name";

        protected const string Model = "Type";

        /// <summary>
        /// Its value is compared with "Octave", "1/3 Octave" and "Octave + 1/3 Octave" to choose
        /// which band lists are appended to the column layout. Any other text adds no band columns.
        /// </summary>
        protected const string Analysis_Mode = "Octave Mode";

        protected const string Additional_Band = "Additional Band";

        /// <summary>
        /// Any value other than "Off" sets _PowerSum, and _PowerSum makes ConversionHeader copy the
        /// lower and upper limit frequency keys into the items.
        /// </summary>
        protected const string Display_Power = "Display Partial Over All";

        protected const string POALowerLimit = "Lower Limit Frequency";

        protected const string POAUpperLimit = "Upper Limit Frequency";

        protected const string LmaxType = "Lmax Type";

        /// <summary>
        /// Header count of Lp records. Zero, whether read as zero or left by a failed TryParse,
        /// stops the Lp item from being created. Otherwise it is the total passed to the progress
        /// reports.
        /// </summary>
        protected long _LpDataCount;

        /// <summary>
        /// Header count of Leq records. Zero suppresses the Leq item, and a nonzero value is the
        /// progress total while Leq files are parsed.
        /// </summary>
        protected long _LeqDataCount;

        /// <summary>
        /// Start time of the open interval for each of markers 1 to 4. DateTime.MinValue means no
        /// interval is open. The start and end arrays are always updated as a pair.
        /// </summary>
        protected DateTime[] MrkStaDateTime = new DateTime[4];

        /// <summary>
        /// End of the last marked sample for each marker, stored as sample time + cycle - 1 ms. A
        /// following sample that starts exactly 1 ms later continues the same interval.
        /// </summary>
        protected DateTime[] MrkEndDateTime = new DateTime[4];

        /// <summary>
        /// Over trackers have five slots: indexes 0 to 3 follow Main and Sub1 to Sub3, and index 4
        /// takes every other block (POA or band). Under trackers have only four slots because
        /// neither parser reads an Under flag for slot 4.
        /// </summary>
        private DateTime[] OvrStaDateTime   = new DateTime[5];
        private DateTime[] OvrEndDateTime   = new DateTime[5];
        private DateTime[] UndStaDateTime   = new DateTime[4];
        private DateTime[] UndEndDateTime   = new DateTime[4];

        /// <summary>
        /// Instrument index from the header. It is printed as four digits in every data file name,
        /// for example 7 becomes "0007".
        /// </summary>
        protected int _IndexNumber;

        /// <summary>
        /// Store name text from the header. It is used unchanged inside data file names and the
        /// sound header name.
        /// </summary>
        protected string _StoreNumber;

        protected bool _PowerSum;

        protected bool _AddBand;

        /// <summary>
        /// Timestamp of the last record added for the current item. It survives from one file to
        /// the next, so the Lp parser also fills a gap that spans a file boundary. IniDateTime sets
        /// it back to MinValue so the first record of an item is never gap-filled.
        /// </summary>
        protected DateTime _LastDateTime;

        /// <summary>
        /// Records already written to each item's writer. DataConversion uses it to rewrite the
        /// final count, and the progress reports add it to the buffered count.
        /// </summary>
        protected int[] _NX43RTDataCount = new int[2];

        /// <summary>
        /// One writer per item, created by ConversionHeader in the same slot order as _Items.
        /// </summary>
        protected AS60ConversionWriteFile[] _AS60NX43RTFile
            = new AS60ConversionWriteFile[2];

        /// <summary>
        /// Path prefix for temporary files. Each item adds its two-digit index and ".dat".
        /// </summary>
        protected string _TempFileSaveName;

        /// <summary>
        /// Passed into item information and into the low-frequency check that controls whether band
        /// columns are expected.
        /// </summary>
        protected MachineType machineType;

        #endregion

        public NX43RTConversion()
        {
            // The timestamp format ends at tenths of a second, so converters built in different
            // tenths of a second get different temporary prefixes in the shared temp folder.
            _TempFileSaveName = Path.Combine(SystemFolderReplace.Instance().TempFolder, "NX43RTTemp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
            machineType = MachineType.NX43RT;
        }

        #region// member method

        /// <summary>
        /// Called before each item is parsed so that intervals left open by the Lp item cannot
        /// merge into the Leq item. Each array is replaced by a new array of the same length filled
        /// with MinValue, the "nothing open" value.
        /// </summary>
        private void IniDateTime()
        {
            _LastDateTime = DateTime.MinValue;
            MrkStaDateTime=Enumerable.Repeat(DateTime.MinValue, MrkStaDateTime.Length).ToArray();
            MrkEndDateTime=Enumerable.Repeat(DateTime.MinValue,MrkEndDateTime.Length).ToArray();
            OvrStaDateTime=Enumerable.Repeat(DateTime.MinValue, OvrStaDateTime.Length).ToArray();
            OvrEndDateTime = Enumerable.Repeat(DateTime.MinValue, OvrEndDateTime.Length).ToArray();
            UndStaDateTime = Enumerable.Repeat(DateTime.MinValue, UndStaDateTime.Length).ToArray();
            UndEndDateTime = Enumerable.Repeat(DateTime.MinValue, UndEndDateTime.Length).ToArray();
        }

        #region // method - override

        // override
        public override bool DataConversion(string storeName)
        {
            // Returns the value from the last per-file parser call, or false if no file was
            // parsed. The header is read first and fills _Items and the writers; an error there
            // propagates before the try block, so the closing finally does not run. After that,
            // each item's files are converted in numeric order until the first missing file.
            string folderName;
            int fileNum;

            // Holds the result of the most recent parser call. The loops and the return statement
            // read it.
            bool StoredataCheck=false;

            // header file
            ConversionHeader(storeName);

            // All data file paths are relative to the header file's directory.
            folderName = Path.GetDirectoryName(storeName);
            // The name builders return paths with no leading separator, so the folder must end in
            // a backslash before names are appended.
            if (!folderName.EndsWith("\\"))
            {
                folderName = folderName + "\\";
            }

            #region // データ取得
            // The finally block finishes every writer even when a parser throws. It can also raise
            // its own NonFile error, which then replaces the exception in flight.
            try
            {
              // Items come in the order ConversionHeader added them: the Lp item (if present)
              // before the Leq item.
              for (int dataIndex = 0; dataIndex < _Items.Count; dataIndex++)
                {
                    // Each item starts with no open Over, Under or marker interval and no last
                    // timestamp.
                    IniDateTime();
                    // Becomes true once SupDataLastCheck has run inside the loops, so that it is
                    // not called again below for the same stop.
                    bool AutoDataCheck = false;

                    // Lp data is spread over numbered folders, with up to 1000 files per folder.
                    // Leq data sits in a single folder.
                    if (_Items[dataIndex].InformationData.MeasurementMode
                        == StoreMeasurementMode.Lp)
                    {
                        // Tries up to ten folders, Auto_Lp_01 to Auto_Lp_10.
                        for (int folder10ms = 0; folder10ms < 10; folder10ms++ )      // folder
                        {
                            string folder10msName = folderName + GetStoreFolder(folder10ms, _Items[dataIndex].InformationData.MeasurementMode);

                            // The first missing folder ends the folder scan. Folders after a gap
                            // in the numbering are never looked at.
                            if( Directory.Exists(folder10msName) == false )     // 存在しない場合
                            {
                                break;                          // loop終了
                            }

                            for (fileNum = 0; fileNum < FileMaxCt10ms; fileNum++ )  // File
                            {
                                // For example, with _IndexNumber 12 and store "005", folder index
                                // 1 and file index 0 give "Auto_Lp_02\NL_0012_OCT_Lp
                                // _005_1001.rnd".
                                string fileName = folderName + GetStoreFileName(folder10ms, fileNum, _Items[dataIndex].InformationData.MeasurementMode);

                                if (File.Exists(fileName))
                                {
                                    // The file index passed on is fileNum + folder * 1000. Only
                                    // the very first file of the first folder gets 0, and that
                                    // value makes the parser create the temporary file. When the
                                    // parser returns false, the scan continues with the next file.
                                    if (StoredataCheck = NX43RTConversionAuto1Data(fileName, dataIndex, fileNum + (folder10ms * FileMaxCt10ms), 0))
                                    {
                                        AutoDataCheck = true;
                                        SupDataLastCheck(dataIndex);
                                        break;
                                    }

                                }
                                else
                                {
                                    // A folder that exists but lacks its first file stops the
                                    // whole conversion with NonFile, even if earlier folders
                                    // converted successfully.
                                    if ((fileNum == 0))
                                    {
                                        throw new StoreDataException(StoreError.NonFile);
                                    }
                                    else
                                    {
                                        // A missing later file ends this folder. Open intervals
                                        // are closed here, and the inner break moves the outer
                                        // loop on to the next folder, whose first file must then
                                        // exist.
                                        AutoDataCheck = true;
                                        SupDataLastCheck(dataIndex);
                                        break;
                                    }
                                }
                            }
                        }

                        // Reached when no missing file was found, for example when the first
                        // folder does not exist or every file slot was used. Intervals still open
                        // are closed here.
                        if (AutoDataCheck == false)
                        {
                            SupDataLastCheck(dataIndex);
                        }
                    }
                    else
                    {
                        // Leq files are tried as numbers 0001 to 9999 in the single Auto_Leq
                        // folder.
                        for (fileNum = 0; fileNum < FileMaxCount; ++fileNum)
                        {
                            // For example, file index 0 gives
                            // "Auto_Leq\NL_0012_OCT_Leq_005_0001.rnd" when _IndexNumber is 12 and
                            // the store is "005".
                            string fileName = folderName + GetStoreFileName(fileNum, _Items[dataIndex].InformationData.MeasurementMode);
                            if (File.Exists(fileName))
                            {
                                // The plain file index is passed on. Index 0 both builds the Leq
                                // column layout and creates the temporary file.
                                if (StoredataCheck = NX43RTConversionAuto2Data(fileName, dataIndex, fileNum))
                                {
                                    AutoDataCheck = true;
                                    SupDataLastCheck(dataIndex);
                                    break;
                                }
                            }
                            else
                            {
                                // The same rule as for Lp: no first file means NonFile, and a
                                // later gap ends the scan after closing open intervals.
                                if ((fileNum == 0) )
                                {
                                    throw new StoreDataException(StoreError.NonFile);
                                }
                                else
                                {
                                    AutoDataCheck = true;
                                    SupDataLastCheck(dataIndex);
                                    break;
                                }
                            }
                        }

                        if (AutoDataCheck == false)
                        {
                            SupDataLastCheck(dataIndex);
                        }
                    }
                }

                // The folder already ends in a backslash, and the sound header is converted only
                // when this file exists.
                string soundHeaderName = folderName + "\\SOUND\\Sound_" + _StoreNumber + ".rwh";
                if (File.Exists(soundHeaderName))
                {
                    ConversionWaveHeader(soundHeaderName);
                }
            }
            finally
            {
                // Reached even when an item parser threw. If the header produced no item, NonFile
                // is raised here.
                if (_Items.Count == 0)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }

                // 全てのファイルの書き込み直し
                for (int i = 0; i < _Items.Count; i++ )
                {
                    // SaveToFile recorded only the count buffered at the first save, so the true
                    // total is written back. For example, a first save at 1801 records and a final
                    // total of 5000 is rewritten to 5000.
                    if( _NX43RTDataCount[i] > 0 )
                    {
                        _AS60NX43RTFile[i].DataCountReWrite(_NX43RTDataCount[i]);
                    }

                    // Every writer created by ConversionHeader is closed here, including one whose
                    // count stayed zero.
                    _AS60NX43RTFile[i].Close();
                }
            }
            #endregion

            return StoredataCheck;
        }

        /// <summary>
        /// Parses one Lp file. The first line is skipped. Each later line becomes one record:
        /// column 1 is the timestamp, and data values start at column 2 in DataItem order,
        /// interleaved with Over/Under flag columns and followed by four marker columns. Records
        /// are buffered and flushed to the item's writer every 1801 records. Returns false once the
        /// file is done, and throws NonFile if no line could be processed.
        /// </summary>
        private bool NX43RTConversionAuto1Data(string storeName, int dIndex, int fIndex, int folderIndex)
        {
            string changeLine;
            string[] wk;
            int i;
            string readstr;
            double samplingCycle;
            bool AddFlag;                           // true：付加情報を保持　false：付加情報初期化前
            // Becomes 1 once this call has created the temporary file. Later flushes then only
            // append, and the finally block does not create the file again.
            int ct = 0;
            // Counts lines fully processed. A file where every line failed, or that holds only the
            // first line, ends in NonFile.
            int readCount = 0;
            // Marker column k is active when its text starts with the digit k + 1. The matching
            // flag in markFlag is then set on the record.
            string[] supplementCheck = { "1", "2", "3", "4" };
            DataSup[] markFlag = { DataSup.Marker1, DataSup.Marker2, DataSup.Marker3, DataSup.Marker4 };

            // Both tables are replaced at once by arrays filled with NoData, so any slot that
            // GetLpDataKind leaves unset still reads as the end marker.
            DataKind[] lpDataKindTable = new DataKind[_KIND_MAX];
            DataAdditionKind[] lpDataAdditionKindTable = new DataAdditionKind[_KIND_MAX];
            lpDataKindTable = Enumerable.Repeat(DataKind.NoData, lpDataKindTable.Length).ToArray();
            lpDataAdditionKindTable = Enumerable.Repeat(DataAdditionKind.NoData, lpDataAdditionKindTable.Length).ToArray();

            // Fills the kind tables and also reassigns the item's DataItem. This happens for every
            // file, so all files are parsed with the same layout.
            GetLpDataKind(_Items[dIndex].InformationData, lpDataKindTable, lpDataAdditionKindTable);

            AddFlag = false;
            // Placeholder records for gaps are made only for Lp items whose interval time is above
            // zero.
            if ((_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                && (_Items[dIndex].InformationData.GetIntervalTime > 0))
            {
                AddFlag = true;
            }

            // Closed in the finally block once the buffered records have been written.
            StreamReader rfp = new StreamReader(storeName);

            DateTime fDt = System.DateTime.Now;
            DateTime nowDt = System.DateTime.Now;

            // The sampling cycle is in milliseconds. It sets the expected spacing between records
            // and the length of every flagged interval.
            samplingCycle = _Items[dIndex].InformationData.GetSamplingCycle;

            // A channel counts as measured only when its header value is exactly "On". A disabled
            // channel takes up no data column and gets no placeholder values.
            bool RMeasCheck = (("On" != _Items[dIndex].InformationData.AttributeMainChannel) ? false :true);    // true　＝　正常取得⇒ false⇒取得対象外
            bool RT1MeasCheck = (("On" != _Items[dIndex].InformationData.AttributeSubChannel1) ? false :true);
            bool RT2MeasCheck = (("On" != _Items[dIndex].InformationData.AttributeSubChannel2) ? false :true);
            bool RT3MeasCheck = (("On" != _Items[dIndex].InformationData.AttributeSubChannel3) ? false :true);
            try
            {
                readstr = rfp.ReadLine();       // H Line
                while ((changeLine = rfp.ReadLine()) != null)
                {
                    try
                    {
                        // Progress is reported whenever the buffer count is a multiple of 1000: at
                        // 0 and 1000, because flushes empty the buffer at 1801. The reported
                        // position adds the records already written.
                        if (_Items[dIndex].Count % FileMaxCt10ms == 0)
                        {
                            // 読込処理中
                            StoreProcessing(ProcessType.FileRead, (_NX43RTDataCount[dIndex] + _Items[dIndex].Count), _LpDataCount);
                        }

                        AS60ConversionItem item = new AS60ConversionItem();
                        // Column 0 is not used. The column cursor starts at the timestamp in
                        // column 1.
                        wk = changeLine.Split(',');
                        i = 1;
                        item.EventDateTime = Common.DateTimeParse(wk[i], true);

                        if (AddFlag)
                        {
                            // Gap filling needs a previous record, so the first record of an item
                            // never gets placeholders in front of it.
                            if (_LastDateTime != DateTime.MinValue)
                            {
                                TimeSpan tim   = item.EventDateTime- this._LastDateTime;
                                DateTime tmDt  = this._LastDateTime;
                                if (tim.TotalMilliseconds > samplingCycle)
                                {
                                    // Each whole missing cycle gets one placeholder. With a cycle
                                    // of 100 ms and a gap of 450 ms, 450 / 100 = 4.5 truncates to
                                    // 4, minus 1 gives 3 records at +100, +200 and +300 ms.
                                    int ii = (int)(tim.TotalMilliseconds / samplingCycle) - 1;
                                    for (int j = 0; j < ii; j++)
                                    {
                                        AS60ConversionItem addItem = new AS60ConversionItem();

                                        tmDt = tmDt.AddMilliseconds(samplingCycle);
                                        addItem.EventDateTime = tmDt;
                                        // TimeSpan.MinValue marks a placeholder. A real record
                                        // gets the sampling cycle, or zero when it has no values.
                                        addItem.MeasTime = TimeSpan.MinValue;

                                        // The walk stops at the first NoData slot. The continue
                                        // statements inside the switch skip kinds of disabled
                                        // channels. POA and band kinds fall outside the switch and
                                        // are always filled.
                                        for (int k = 0; k < lpDataKindTable.Length; k++)
                                        {
                                            if (lpDataKindTable[k] == DataKind.NoData)
                                            {
                                                break;
                                            }

                                            switch (lpDataAdditionKindTable[k])
                                            {
                                                case DataAdditionKind.Main:  if (RMeasCheck != true) { continue; }  break;
                                                case DataAdditionKind.Sub1:  if (RT1MeasCheck != true){ continue; }  break;
                                                case DataAdditionKind.Sub2:  if (RT2MeasCheck!= true){ continue;}    break;
                                                case DataAdditionKind.Sub3:  if (RT3MeasCheck != true) { continue; } break;
                                            }

                                            // float.MinValue is the same value the parser treats
                                            // as "no reading" elsewhere.
                                            addItem.Add(lpDataKindTable[k], lpDataAdditionKindTable[k], float.MinValue);
                                        }

                                        _Items[dIndex].AddItem(addItem);

                                        // Placeholders also count toward the flush threshold, so a
                                        // long gap cannot grow the buffer without limit.
                                        if (_Items[dIndex].Count > WriteCount)
                                        {
                                            bool  temporary = false;
                                            // Only the first file of the item, and only before its
                                            // first save, creates the temporary file.
                                            if ((fIndex == 0) && (ct == 0))
                                            {
                                                temporary = true;
                                            }

                                            if ( true == temporary)
                                            {
                                                // The item's start date is reset to the first
                                                // buffered record, which replaces the start time
                                                // read from the header.
                                                _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;

                                                // The record count given here is only the current
                                                // buffer size. DataConversion writes the true total
                                                // later. A failed save ends the conversion with
                                                // NonFile.
                                                if (!_AS60NX43RTFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                                                    _Items[dIndex].InformationData.DataType,
                                                    _Items[dIndex].InformationData.DataItem.Count,
                                                    _Items[dIndex].Count))
                                                {
                                                    throw new StoreDataException(StoreError.NonFile);
                                                }
                                                ct = 1;
                                            }

                                            // Counted before the writes, so progress and the final
                                            // rewrite include these records.
                                            _NX43RTDataCount[dIndex] = _NX43RTDataCount[dIndex] + _Items[dIndex].Count;

                                            for (int k = 0; k < _Items[dIndex].Count; ++k)
                                            {
                                                _AS60NX43RTFile[dIndex].WriteItem(_Items[dIndex][k]);
                                            }

                                            // Flush and clear go together. Clearing without
                                            // writing would lose the records.
                                            _AS60NX43RTFile[dIndex].Flush();
                                            _Items[dIndex].Clear();
                                        }
                                    }
                                }
                            }
                        }

                        bool update = false;

                        item.MeasTime = TimeSpan.FromMilliseconds(_Items[dIndex].InformationData.GetSamplingCycle);

                        // Data values begin at column 2, right after the timestamp.
                        i++;

                        int ic = _Items[dIndex].InformationData.DataItem.Count;

                        for (int k = 0; k < ic; ++k)
                        {
                            bool devideFlag = false;
                            DataKind dataKind = _Items[dIndex].InformationData.DataItem[k].Index;
                            DataAdditionKind dataAddKind = _Items[dIndex].InformationData.DataItem[k].Octave;

                            // Comparing an entry's kind with the next entry's kind finds the last
                            // entry of each channel's run. The last entry compares with itself,
                            // and the block below handles it through k == ic - 1.
                            DataAdditionKind dataAddKindNext
                                    = (k + 1 < ic ? _Items[dIndex].InformationData.DataItem[k + 1].Octave : dataAddKind);
                            #region switch

                            // Band entries always take one column each and never set devideFlag
                            // themselves.
                            if (Common.IsRT1(dataAddKind) || Common.IsRT2(dataAddKind))
                            {
                                // A value equal to float.MinValue counts as missing. Any other
                                // value marks the record as updated.
                                float wSingle = Common.SingleParsedB(wk[i]);
                                if (wSingle != float.MinValue)
                                {
                                    update= true;
                                }
                                item.Add(dataKind, dataAddKind, wSingle);

                                i++;
                            }
                            else
                            {
                                switch (dataAddKind)
                                {
                                    // The four channel cases are the same: read one column when
                                    // the channel is "On", and flag the end of its run. A disabled
                                    // channel reaches continue, which uses no column and skips the
                                    // flag block below.
                                    case DataAdditionKind.Main:
                                        if (RMeasCheck == true)
                                        {
                                            float wSingle = Common.SingleParsedB(wk[i]);
                                            if (wSingle != float.MinValue)
                                            {
                                                update = true;
                                            }
                                            item.Add(dataKind, dataAddKind, wSingle);
                                            i++;
                                            if (dataAddKind != dataAddKindNext)
                                            {
                                                devideFlag = true;
                                            }
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                        break;

                                    case DataAdditionKind.Sub1:
                                        if (RT1MeasCheck == true)
                                        {
                                            float wSingle = Common.SingleParsedB(wk[i]);
                                            if (wSingle != float.MinValue)
                                            {
                                                update = true;
                                            }
                                            item.Add(dataKind, dataAddKind, wSingle);
                                            i++;
                                            if (dataAddKind != dataAddKindNext)
                                            {
                                                devideFlag = true;
                                            }
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                        break;

                                    case DataAdditionKind.Sub2:
                                        if (RT2MeasCheck == true)
                                        {
                                            float wSingle = Common.SingleParsedB(wk[i]);
                                            if (wSingle != float.MinValue)
                                            {
                                                update = true;
                                            }
                                            item.Add(dataKind, dataAddKind, wSingle);
                                            i++;
                                            if (dataAddKind != dataAddKindNext)
                                            {
                                                devideFlag = true;
                                            }
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                        break;
                                    
                                    case DataAdditionKind.Sub3:
                                        if (RT3MeasCheck == true)
                                        {
                                            float wSingle = Common.SingleParsedB(wk[i]);
                                            if (wSingle != float.MinValue)
                                            {
                                                update = true;
                                            }
                                            item.Add(dataKind, dataAddKind, wSingle);
                                            i++;
                                            if (dataAddKind != dataAddKindNext)
                                            {
                                                devideFlag = true;
                                            }
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                        break;

                                    // A POA entry always takes one column, whatever the channel
                                    // settings are.
                                    case DataAdditionKind.POA:
                                        float wsingle = Common.SingleParsedB(wk[i]);
                                        if (wsingle != float.MinValue)
                                        {
                                            update = true;
                                        }
                                        item.Add(dataKind, dataAddKind, wsingle);
                                        i++;
                                        break;
                                }
                            }
                            #endregion

                            // Flag columns follow the last value of each channel run and the last
                            // value of the whole row.
                            if (devideFlag == true ||
                                k == ic - 1)
                            {
                                // Main and Sub1 to Sub3 map to slots 0 to 3, and anything else
                                // (POA or band) maps to slot 4.
                                int ik;
                                switch (dataAddKind)
                               {
                                    case DataAdditionKind.Main: ik = 0; break;
                                    case DataAdditionKind.Sub1: ik = 1; break;
                                    case DataAdditionKind.Sub2: ik = 2; break;
                                    case DataAdditionKind.Sub3: ik = 3; break;
                                    default: ik = 4; break;
                                }

                                readstr = wk[i].Trim();
                                // Example with a 100 ms cycle: Over at .0 opens [.0, .099]. Over
                                // at .1 gives .099 + 1 ms = .100, which is not earlier than .1, so
                                // the end is extended to .199. Over at .5 is later than .200, so
                                // [.0, .199] is stored and a new interval opens at .5.
                                if (readstr.StartsWith("O"))
                                {
                                    if (OvrStaDateTime[ik] == DateTime.MinValue)
                                    {
                                        OvrStaDateTime[ik] = item.EventDateTime;
                                    }
                                    else
                                    {
                                        var cng = OvrEndDateTime[ik].AddMilliseconds(1);
                                        if( cng < item.EventDateTime )
                                        {
                                            SupDataItem itemT = new SupDataItem();
                                            itemT.StartDate = OvrStaDateTime[ik];
                                            itemT.EndDate = OvrEndDateTime[ik];
                                            _Items[dIndex].InformationData.AddOverDataSoundList(ik,itemT);
                                            OvrStaDateTime[ik] = item.EventDateTime;
                                        }
                                    }
                                    // The end is kept 1 ms short of the next sample start. The +1
                                    // ms test above relies on this to treat adjacent samples as
                                    // one interval.
                                    OvrEndDateTime[ik] = item.EventDateTime.AddMilliseconds(samplingCycle);
                                    OvrEndDateTime[ik] = OvrEndDateTime[ik].AddMilliseconds(-1);
                                    // The record's own Over bit for this slot is set besides the
                                    // interval list.
                                    item.VibrationSupplement[ik] = item.VibrationSupplement[ik] | DataSup.Over;
                                }
                                else
                                {
                                    // A sample without the flag closes any open interval for this
                                    // slot and resets it to "nothing open".
                                    if (OvrStaDateTime[ik] != DateTime.MinValue)
                                    {
                                        SupDataItem itemT = new SupDataItem();
                                        itemT.StartDate = OvrStaDateTime[ik];
                                        itemT.EndDate = OvrEndDateTime[ik];
                                        _Items[dIndex].InformationData.AddOverDataSoundList(ik,itemT);
                                        OvrStaDateTime[ik] = DateTime.MinValue;
                                        OvrEndDateTime[ik] = DateTime.MinValue;
                                    }
                                }
                                i++;

                                // The block after the final entry has only an Over column. Every
                                // earlier block has Over followed by Under.
                                if (k != ic - 1)
                                {
                                     readstr = wk[i].Trim();
                                    // The Under interval logic is the same as the Over logic
                                    // above. Only the flag letter, the list and the supplement bit
                                    // differ.
                                    if (readstr.StartsWith("U"))
                                    {
                                        if (UndStaDateTime[ik] == DateTime.MinValue)
                                        {
                                            UndStaDateTime[ik] = item.EventDateTime;
                                        }
                                        else
                                        {
                                            var cng = UndEndDateTime[ik].AddMilliseconds(1);
                                            if (cng < item.EventDateTime)
                                            {
                                                SupDataItem itemT = new SupDataItem();
                                                itemT.StartDate = UndStaDateTime[ik];
                                                itemT.EndDate = UndEndDateTime[ik];
                                                _Items[dIndex].InformationData.AddUnderDataSoundList(ik, itemT);
                                                UndStaDateTime[ik] = item.EventDateTime;
                                            }
                                        }
                                        UndEndDateTime[ik] = item.EventDateTime.AddMilliseconds(samplingCycle);
                                        UndEndDateTime[ik] = UndEndDateTime[ik].AddMilliseconds(-1);
                                        item.VibrationSupplement[ik] = item.VibrationSupplement[ik] | DataSup.Under;
                                    }
                                    else
                                    {
                                        if (UndStaDateTime[ik] != DateTime.MinValue)
                                        {
                                            SupDataItem itemT = new SupDataItem();
                                            itemT.StartDate = UndStaDateTime[ik];
                                            itemT.EndDate = UndEndDateTime[ik];
                                            _Items[dIndex].InformationData.AddUnderDataSoundList(ik, itemT);
                                            UndStaDateTime[ik] = DateTime.MinValue;
                                            UndEndDateTime[ik] = DateTime.MinValue;
                                        }
                                    }
                                    i++;
                                }
                            }
                        }

                        // A record in which every value was missing gets a zero measuring time,
                        // which sets it apart from real samples and from placeholders.
                        if (update == false )
                        {
                            item.MeasTime = default(TimeSpan);
                        }

                        // Four marker columns follow the last flag block, read in marker order 1
                        // to 4.
                        if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                        {
                            for (int k = 0; k < MrkStaDateTime.Length; ++k)
                            {
                                readstr = wk[i].Trim();

                                // The same interval merge as for Over and Under, kept separately
                                // for each marker.
                                if (readstr.StartsWith(supplementCheck[k]))
                                {
                                    if (MrkStaDateTime[k] == DateTime.MinValue)
                                    {
                                        MrkStaDateTime[k] = item.EventDateTime;
                                    }
                                    else
                                    {
                                        var cng = MrkEndDateTime[k].AddMilliseconds(1);
                                        if (cng < item.EventDateTime)
                                        {
                                            SupDataItem itemT = new SupDataItem();
                                            itemT.StartDate = MrkStaDateTime[k];
                                            itemT.EndDate = MrkEndDateTime[k];
                                            // Marker index k selects which of the four marker
                                            // lists receives the closed interval.
                                            switch (k)
                                            {
                                                case 0:
                                                    _Items[dIndex].InformationData.Marker1List.AddItem(itemT);
                                                    break;
                                                case 1:
                                                    _Items[dIndex].InformationData.Marker2List.AddItem(itemT);
                                                    break;
                                                case 2:
                                                    _Items[dIndex].InformationData.Marker3List.AddItem(itemT);
                                                    break;
                                                case 3:
                                                    _Items[dIndex].InformationData.Marker4List.AddItem(itemT);
                                                    break;
                                            }

                                            MrkStaDateTime[k] = item.EventDateTime;
                                        }
                                    }

                                    MrkEndDateTime[k] = item.EventDateTime.AddMilliseconds(samplingCycle);
                                    MrkEndDateTime[k] = MrkEndDateTime[k].AddMilliseconds(-1);

                                    // The record's supplement bits gather every marker active on
                                    // this sample.
                                    item.Supplement = item.Supplement | markFlag[k];
                                }
                                else
                                {
                                    if (MrkStaDateTime[k] != DateTime.MinValue)
                                    {
                                        SupDataItem itemT = new SupDataItem();
                                        itemT.StartDate = MrkStaDateTime[k];
                                        itemT.EndDate = MrkEndDateTime[k];
                                        switch (k)
                                        {
                                            case 0:
                                                _Items[dIndex].InformationData.Marker1List.AddItem(itemT);
                                                break;
                                            case 1:
                                                _Items[dIndex].InformationData.Marker2List.AddItem(itemT);
                                                break;
                                            case 2:
                                                _Items[dIndex].InformationData.Marker3List.AddItem(itemT);
                                                break;
                                            case 3:
                                                _Items[dIndex].InformationData.Marker4List.AddItem(itemT);
                                                break;
                                        }

                                        MrkStaDateTime[k] = DateTime.MinValue;
                                        MrkEndDateTime[k] = DateTime.MinValue;
                                    }
                                }
                                i++;
                            }
                        }

                        // The item's end date is moved to the end of the newest record, so after
                        // the last file it covers the last sample.
                        _Items[dIndex].InformationData.EndDate = item.EventDateTime.AddMilliseconds(samplingCycle);
                        _Items[dIndex].AddItem(item);

                        // Saved so the next line, even one in the next file, can be checked for a
                        // gap.
                        _LastDateTime = item.EventDateTime;

                        // Same flush as in the gap loop, but this one also checks that the item is
                        // in Lp mode.
                        if (_Items[dIndex].Count > WriteCount)
                        {
                            bool temporary = false;
                            if ((fIndex == 0) && (ct == 0))
                            {
                                temporary = true;
                            }

                            if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                            {
                                if (true == temporary)
                                {
                                    _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;

                                    if (!_AS60NX43RTFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                                        _Items[dIndex].InformationData.DataType,
                                        _Items[dIndex].InformationData.DataItem.Count,
                                        _Items[dIndex].Count))
                                    {
                                        throw new StoreDataException(StoreError.NonFile);
                                    }
                                    ct = 1;
                                }

                                _NX43RTDataCount[dIndex] = _NX43RTDataCount[dIndex] + _Items[dIndex].Count;

                                for (int k = 0; k < _Items[dIndex].Count; ++k)
                                {
                                    _AS60NX43RTFile[dIndex].WriteItem(_Items[dIndex][k]);
                                }

                                _AS60NX43RTFile[dIndex].Flush();
                                _Items[dIndex].Clear();
                            }
                        }

                        // Incremented only after the record is buffered, so a line that threw does
                        // not count.
                        readCount++;
                    }
                    catch (StoreDataException ie)
                    {
                        throw new StoreDataException(ie.StoreException);
                    }
                    catch (System.Exception)
                    {
                        ;
                    }

                }
            }
            catch (System.Exception)
            {
                ;
            }
            finally
            {
                // No line processed means NonFile. This happens before the remaining buffer is
                // written.
                if (readCount <= 0)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }

                // A first file that never reached a flush creates the temporary file here, with
                // its whole contents as the recorded count.
                bool temporary = false;
                if ((fIndex == 0) && (ct == 0))
                {
                    temporary = true;
                }

                if (true == temporary)
                {
                    if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp )
                    {
                        _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;
                    }

                    if (!_AS60NX43RTFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                        _Items[dIndex].InformationData.DataType,
                        _Items[dIndex].InformationData.DataItem.Count,
                        _Items[dIndex].Count))
                    {
                        throw new StoreDataException(StoreError.NonFile);
                    }
                }

                // Whatever is still buffered is written, so after each file the item's buffer is
                // empty.
                _NX43RTDataCount[dIndex] = _NX43RTDataCount[dIndex] + _Items[dIndex].Count;

                for (int k = 0; k < _Items[dIndex].Count; ++k)
                {
                    _AS60NX43RTFile[dIndex].WriteItem(_Items[dIndex][k]);
                }

                _AS60NX43RTFile[dIndex].Flush();
                _Items[dIndex].Clear();

                rfp.Dispose();

            }
            return false;
        }

        /// <summary>
        /// Leq  として変換
        /// </summary>
        /// <param name="storeName"></param>
        /// <param name="dIndex"></param>
        /// <param name="fIndex"></param>
        /// <returns></returns>
        private bool NX43RTConversionAuto2Data(string storeName, int dIndex, int fIndex)
        {
            // Each record in the file is a block: a title line, a line with the start time in
            // column 1, a line with the measuring duration in column 1, a "[DATA]" line, then data
            // lines up to a blank line or the end of the file. All records of the file are
            // buffered and written in one go at the end.
            string changeLine;
            string[] wk;
            int i;
            double samplingCycle;
            int ii;
            int p;
            int itemIndex;
            string readstr;
            int ct;
            DataKind[] leqDataKindTable = new DataKind[_KIND_MAX];
            DataAdditionKind[] leqDataAdditionKindTable = new DataAdditionKind[_KIND_MAX];

            leqDataKindTable = Enumerable.Repeat(DataKind.NoData, leqDataKindTable.Length).ToArray();
            leqDataAdditionKindTable = Enumerable.Repeat(DataAdditionKind.NoData, leqDataAdditionKindTable.Length).ToArray();

            // Only the first file builds the column layout. That call also assigns DataItem, and
            // every later file reuses that DataItem.
            if (fIndex == 0)
            {
                GetLeqDataKind(_Items[dIndex].InformationData, leqDataKindTable, leqDataAdditionKindTable);
            }

            // Closed in the finally block after the records are written.
            StreamReader rfp = new StreamReader(storeName);

            DateTime fDt = System.DateTime.Now;
            DateTime nowDt = System.DateTime.Now;

            samplingCycle = _Items[dIndex].InformationData.GetSamplingCycle;

            string[] dtspl;
            try
            {
                // The loop ends only when a title line is missing or when an exception is raised.
                while (true)
                {
                    // Reported once per record, with the Leq header count as the total.
                    StoreProcessing(ProcessType.FileRead, (_NX43RTDataCount[dIndex] + _Items[dIndex].Count), _LeqDataCount);
                    
                    AS60ConversionItem item = new AS60ConversionItem();

                    // [Report Of Measurement Data 項目] Line
                    changeLine = rfp.ReadLine();
                    // Running out of lines at a title line is the normal end of the file.
                    if (changeLine == null)
                    {
                        break;
                    }

                    // [Measurement 項目] Line
                    changeLine = rfp.ReadLine();
                    wk = changeLine.Split(',');
                    item.EventDateTime = Common.DateTimeParse(wk[1], true);

                    // The duration may carry a day count. For example, "2d 03:00:00" splits at 'd'
                    // into "2" and " 03:00:00", which gives 3 hours plus 2 days.
                    changeLine = rfp.ReadLine();
                    wk = changeLine.Split(',');
                    if (wk[1].IndexOf("d") >= 0)
                    {
                        dtspl = wk[1].Split('d');
                        item.MeasTime = TimeSpan.Parse(dtspl[1]);
                        int dd;
                        // A day count that fails to parse leaves dd at 0, so only the time part is
                        // kept.
                        Int32.TryParse(dtspl[0].Replace("d", "").Trim() ,out dd);
                        item.MeasTime = item.MeasTime + TimeSpan.FromDays(dd);
                    }
                    else
                    {
                        item.MeasTime = TimeSpan.Parse(wk[1]);
                    }

                    // Set when any value in this record is something other than float.MinValue.
                    bool flag = false;

                    // [DATA] Line
                    changeLine = rfp.ReadLine();

                    // Both counters restart for each record. Values of a record are matched to
                    // DataItem entries across all of its data lines.
                    ct = 0;
                    itemIndex = 0;
                    // A blank line or the end of the file ends the current record's data.
                    while ((changeLine = rfp.ReadLine()) != "" && changeLine != null)
                    {
                        wk = changeLine.Split(',');
                        // The first 13 data lines of a record hold values. Only lines from the
                        // 14th on are checked for the "Over" or "Under" labels.
                        if (ct >= 13)
                        {
                            wk[0] = wk[0].Trim();

                            if (wk[0] == "Over")
                            {
                                // Flag columns start at column 1 and are used only by the slots
                                // that are read.
                                ii = 1;

                                // Slots 0 to 3 whose channel is not "On" are skipped without using
                                // a column. Slot 4 has no check and always reads a column.
                                for (i = 0; i < OvrStaDateTime.Length; ++i)
                                {
                                    if (i == 0)
                                    {
                                        if ("On"
                                             != _Items[dIndex].InformationData.AttributeMainChannel)
                                        {
                                            continue;
                                        }
                                    }
                                    else if (1 == i)
                                    {
                                        if ("On"
                                             != _Items[dIndex].InformationData.AttributeSubChannel1)
                                        {
                                            continue;
                                        }
                                    }
                                    else if (2 == i)
                                    {
                                        if ("On"
                                             != _Items[dIndex].InformationData.AttributeSubChannel2)
                                        {
                                            continue;
                                        }
                                    }
                                    else if (3 == i)
                                    {
                                        if ("On"
                                             != _Items[dIndex].InformationData.AttributeSubChannel3)
                                        {
                                            continue;
                                        }
                                    }

                                    readstr = wk[ii].Trim();
                                    ii++;
                                    // The same Over interval merge as in the Lp parser. Here the
                                    // interval end also uses the item's sampling cycle.
                                    if (readstr.StartsWith("O"))
                                    {
                                        if (OvrStaDateTime[i] == DateTime.MinValue)
                                        {
                                            OvrStaDateTime[i] = item.EventDateTime;
                                        }
                                        else
                                        {
                                            var cng = OvrEndDateTime[i].AddMilliseconds(1);
                                            if (cng < item.EventDateTime)
                                            {
                                                SupDataItem itemT = new SupDataItem();
                                                itemT.StartDate = OvrStaDateTime[i];
                                                itemT.EndDate = OvrEndDateTime[i];
                                                _Items[dIndex].InformationData.AddOverDataSoundList(i, itemT);
                                                OvrStaDateTime[i] = item.EventDateTime;
                                            }
                                        }
                                        OvrEndDateTime[i] = item.EventDateTime.AddMilliseconds(samplingCycle);
                                        OvrEndDateTime[i] = OvrEndDateTime[i].AddMilliseconds(-1);
                                        item.VibrationSupplement[i] = item.VibrationSupplement[i] | DataSup.Over;
                                    }
                                    else
                                    {
                                        if (OvrStaDateTime[i] != DateTime.MinValue)
                                        {
                                            SupDataItem itemT = new SupDataItem();
                                            itemT.StartDate = OvrStaDateTime[i];
                                            itemT.EndDate = OvrEndDateTime[i];
                                            _Items[dIndex].InformationData.AddOverDataSoundList(i, itemT);
                                            OvrStaDateTime[i] = DateTime.MinValue;
                                            OvrEndDateTime[i] = DateTime.MinValue;
                                        }
                                    }
                                }
                            }
                            else if (wk[0] == "Under")
                            {
                               ii = 1;
                                // Under rows have four slots, with the same "On" checks, so each
                                // enabled channel uses one column.
                                for (i = 0; i < UndStaDateTime.Length; ++i)
                                {
                                    if (i == 0)
                                    {
                                        if ("On"
                                             != _Items[dIndex].InformationData.AttributeMainChannel)
                                        {
                                            continue;
                                        }
                                    }
                                    else if (1 == i)
                                    {
                                        if ("On"
                                             != _Items[dIndex].InformationData.AttributeSubChannel1)
                                        {
                                            continue;
                                        }
                                    }
                                    else if (2 == i)
                                    {
                                        if ("On"
                                             != _Items[dIndex].InformationData.AttributeSubChannel2)
                                        {
                                            continue;
                                        }
                                    }
                                    else if (3 == i)
                                    {
                                        if ("On"
                                             != _Items[dIndex].InformationData.AttributeSubChannel3)
                                        {
                                            continue;
                                        }
                                    }

                                    readstr = wk[ii].Trim();
                                    ii++;
                                    // The same Under interval merge as in the Lp parser.
                                    if (readstr.StartsWith("U"))
                                    {
                                        if (UndStaDateTime[i] == DateTime.MinValue)
                                        {
                                            UndStaDateTime[i] = item.EventDateTime;
                                        }
                                        else
                                        {
                                            var cng = UndEndDateTime[i].AddMilliseconds(1);
                                            if (cng < item.EventDateTime)
                                            {
                                                SupDataItem itemT = new SupDataItem();
                                                itemT.StartDate = UndStaDateTime[i];
                                                itemT.EndDate = UndEndDateTime[i];
                                                _Items[dIndex].InformationData.AddUnderDataSoundList(i, itemT);
                                                UndStaDateTime[i] = item.EventDateTime;
                                            }
                                        }
                                        UndEndDateTime[i] = item.EventDateTime.AddMilliseconds(samplingCycle);
                                        UndEndDateTime[i] = UndEndDateTime[i].AddMilliseconds(-1);
                                        item.VibrationSupplement[i] = item.VibrationSupplement[i] | DataSup.Under;
                                    }
                                    else
                                    {
                                        if (UndStaDateTime[i] != DateTime.MinValue)
                                        {
                                            SupDataItem itemT = new SupDataItem();
                                            itemT.StartDate = UndStaDateTime[i];
                                            itemT.EndDate = UndEndDateTime[i];
                                            _Items[dIndex].InformationData.AddUnderDataSoundList(i, itemT);
                                            UndStaDateTime[i] = DateTime.MinValue;
                                            UndEndDateTime[i] = DateTime.MinValue;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Every column after the label maps to the next DataItem entry in
                            // order, so the value lines, read together, must follow the order
                            // built by GetLeqDataKind.
                            int aa;
                            aa = 1;
                            for (p = aa; p < wk.Count<string>(); ++p)
                            {
                                var value = Common.SingleParsedB(wk[p]);
                                if (value != float.MinValue)
                                {
                                    flag = true;
                                }
                                item.Add(_Items[dIndex].InformationData.DataItem[itemIndex].Index, _Items[dIndex].InformationData.DataItem[itemIndex].Octave, value);
                                itemIndex++;
                            }
                        }

                       ct++;
                    }

                    // A record with no readable values gets a zero measuring time.
                    if (flag == false )
                    {
                        item.MeasTime = default(TimeSpan);
                    }

                    // Same end-date and last-time update as the Lp parser, but with no flush
                    // threshold: the whole file stays buffered.
                    _Items[dIndex].InformationData.EndDate = item.EventDateTime.AddMilliseconds(samplingCycle);
                    _Items[dIndex].AddItem(item);

                    _LastDateTime = item.EventDateTime;
                }
            }
            catch (StoreDataException ie)
            {
                throw new StoreDataException(ie.StoreException);
            }
            catch (System.Exception)
            {
                ;
            }
            finally
            {
                // A file that yields no record stops the conversion with NonFile.
                if (_Items[dIndex].Count <= 0)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }

                // Only the first file creates the temporary file. The count recorded then is
                // corrected by DataConversion.
                if ((fIndex == 0))
                {
                    if (!_AS60NX43RTFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                    _Items[dIndex].InformationData.DataType,
                    _Items[dIndex].InformationData.DataItem.Count,
                    _Items[dIndex].Count))
                    {
                        throw new StoreDataException(StoreError.NonFile);
                    }
                }

                _NX43RTDataCount[dIndex] = _NX43RTDataCount[dIndex] + _Items[dIndex].Count;

                for (int k = 0; k < _Items[dIndex].Count; ++k)
                {
                    _AS60NX43RTFile[dIndex].WriteItem(_Items[dIndex][k]);
                }

                _AS60NX43RTFile[dIndex].Flush();
                _Items[dIndex].Clear();

                // The reader is disposed last, after the buffer has been written and cleared.
                rfp.Dispose();
            }
            return false;
        }

        /// <summary>
        /// Reads the header and builds the items. The mode order is fixed: Lp at slot 0 when
        /// enabled with data, then Leq at the next slot. Any error, such as a missing key, a
        /// duplicate key or a bad index number, becomes StoreError.CheckOff, and the reader is
        /// disposed in every case.
        /// </summary>
        protected virtual void ConversionHeader(string storeName)
        {

            // Reset first so that a failed read leaves both flags false.
            _PowerSum = false;
            _AddBand = false;

            int iii;
            string readstr;
            Dictionary<string, string> dt = new Dictionary<string, string>();

            StreamReader rfp = new StreamReader(storeName);

            try
            {
                dt.Clear();
                // Only lines with at least one comma are kept. The key is taken as written and the
                // value is trimmed. A key that appears twice makes Dictionary.Add throw, which
                // ends in CheckOff.
                while ((readstr = rfp.ReadLine()) != null)
                {
                    string[] arrData = readstr.Split(',');
                    if (arrData.Length > 1)
                    {
                        dt.Add(arrData[0], arrData[1].Trim());
                    }
                }

                string serialNumber;

                // A blank serial number is stored as "-".
                if (dt[Serial_Number] != "")
                {
                    serialNumber = dt[Serial_Number];
                }
                else
                {
                    serialNumber = "-";
                }

                // int.Parse throws on non-numeric text, which gives CheckOff. The data counts
                // below use TryParse and fall back to 0 instead.
                _IndexNumber = int.Parse(dt[Index_Number]);

                _StoreNumber = dt[Store_Name];

                long.TryParse(dt[Lp_Data_Number], out _LpDataCount);
                long.TryParse(dt[Leq_Data_Number], out _LeqDataCount);

                string sampleStoreName;
                string lpSampleStoreName;

                // Item names come from the header file name without its extension.
                sampleStoreName = Path.GetFileNameWithoutExtension(storeName);

                iii = 0;
                lpSampleStoreName = sampleStoreName;
                // Spaces are removed before comparing with "Off". When both modes are active the
                // names get suffixes: header "ST001" gives "ST001_Lp" for the Lp item and
                // "ST001_Leq" for the Leq item. Otherwise both keep the plain name.
                if (dt[Lp_Store_Interval].Replace(" ", "") != "Off" &&
                    dt[Leq_Measure_Interval].Replace(" ", "") != "Off")
                {

                    sampleStoreName += "_" + StoreMeasurementMode.Lp.ToString();
                    lpSampleStoreName += "_" + StoreMeasurementMode.Leq.ToString();

                }

                string analysisMode = dt[Analysis_Mode];
                string bandFreq = dt[Band_Frequency_Weighting];
                string bandTime = dt[Band_Time_Weighting];
                string band2Time = dt[Band2_Time_Weighting];
                if (dt[Additional_Band] != "Off")
                {
                    _AddBand = true;
                }

                if (dt[Display_Power] != "Off")
                {
                    _PowerSum = true;
                }

                // The value is not stored, but the lookup still requires the Lmax Type key to be
                // present.
                string lamxType = dt[LmaxType];

                // Slot index for the next item to be created.
                iii = 0;
                // The Lp item exists only when its interval is not "Off" and the header reports at
                // least one Lp record.
                if (dt[Lp_Store_Interval].Replace(" ", "") != "Off" &&
                   _LpDataCount > 0)
                {
                    AS60ConversionData item = new AS60ConversionData();
                    item.InformationData.MachineName = this.machineType;
                    item.InformationData.MachineID = _IndexNumber.ToString();
                    item.InformationData.SerialNumber = serialNumber;
                    item.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                    item.InformationData.StoreFileName = sampleStoreName;
                    item.InformationData.AnalysisMode = analysisMode;
                    item.InformationData.Band_Frequency = bandFreq;
                    item.InformationData.Band_Time = bandTime;
                    item.InformationData.Band2_Time = band2Time;
                    item.InformationData.Additional_Band = dt[Additional_Band].Trim();
                    _Items.Add(item);

                    // The trimmed "On" values copied here decide later which channel columns the
                    // parsers expect.
                    _Items[iii].InformationData.AttributeMainChannel = dt[Main_Channel].Trim();
                    _Items[iii].InformationData.AttributeSubChannel1 = dt[Sub_Channel1].Trim();
                    _Items[iii].InformationData.AttributeSubChannel2 = dt[Sub_Channel2].Trim();
                    _Items[iii].InformationData.AttributeSubChannel3 = dt[Sub_Channel3].Trim();
                    _Items[iii].InformationData.AttributeFreq = dt[Frequency_Weighting_Main].Trim();
                    _Items[iii].InformationData.AttributeFreqMain = dt[Frequency_Weighting_Main].Trim();
                    _Items[iii].InformationData.AttributeFreqSub1 = dt[Frequency_Weighting_Sub1].Trim();
                    _Items[iii].InformationData.AttributeFreqSub2 = dt[Frequency_Weighting_Sub2].Trim();
                    _Items[iii].InformationData.AttributeFreqSub3 = dt[Frequency_Weighting_Sub3].Trim();
                    _Items[iii].InformationData.AttributeTime = dt[Time_Weighting_Main].Trim();
                    _Items[iii].InformationData.AttributeTimeMain = dt[Time_Weighting_Main].Trim();
                    _Items[iii].InformationData.AttributeTimeSub1 = dt[Time_Weighting_Sub1].Trim();
                    _Items[iii].InformationData.AttributeTimeSub2 = dt[Time_Weighting_Sub2].Trim();
                    _Items[iii].InformationData.AttributeTimeSub3 = dt[Time_Weighting_Sub3].Trim();

                    // A blank value or a value that ReadDataNull rejects is stored as "-".
                    try
                    {
                        if (dt[Moving_Leq_Interval] != "")
                        {
                            _Items[iii].InformationData.MovingLeqInterval = Common.ReadDataNull(dt[Moving_Leq_Interval]);
                        }
                        else
                        {
                            _Items[iii].InformationData.MovingLeqInterval = "-";
                        }
                    }
                    catch
                    {
                        _Items[iii].InformationData.MovingLeqInterval = "-";
                    }

                    _Items[iii].InformationData.LN1 = dt[Time_Rate_1];
                    _Items[iii].InformationData.LN2 = dt[Time_Rate_2];
                    _Items[iii].InformationData.LN3 = dt[Time_Rate_3];
                    _Items[iii].InformationData.LN4 = dt[Time_Rate_4];
                    _Items[iii].InformationData.LN5 = dt[Time_Rate_5];

                    _Items[iii].InformationData.MeasurementMode = StoreMeasurementMode.Lp;
                    // SamplingCycle comes from the Lp interval and TimeSetting from the Leq
                    // interval, for both items.
                    _Items[iii].InformationData.SamplingCycle = Common.ReadDataNull(dt[Lp_Store_Interval]);
                    _Items[iii].InformationData.TimeSetting = Common.ReadDataNull(dt[Leq_Measure_Interval]);
                    _Items[iii].InformationData.StartDate = Common.DateTimeParse(dt[Measure_Time_Start], true);
                    _Items[iii].InformationData.EndDate = Common.DateTimeParse(dt[Measure_Time_End], true);
                    _Items[iii].InformationData.MeasurementTime = dt[Measure_Time];
                    _Items[iii].InformationData.IntervalTime = Common.ReadDataNull(dt[Timer_Auto_Interval]);
                    _Items[iii].InformationData.Dis_Partial_Over_All = dt[Display_Power];

                    // Limit frequencies are copied only when the display setting was not "Off".
                    if (_PowerSum)
                    {
                        _Items[iii].InformationData.PowerLowerLimit = dt[POALowerLimit];
                        _Items[iii].InformationData.PowerUpperLimit = dt[POAUpperLimit];
                    }
                    iii++;
                }

                // The Leq item goes to slot 0 or 1, depending on whether the Lp item was created.
                if (dt[Leq_Measure_Interval].Replace(" ", "") != "Off" &&
                     _LeqDataCount > 0)
                {
                    AS60ConversionData item = new AS60ConversionData();
                    item.InformationData.MachineName = this.machineType;
                    item.InformationData.MachineID = _IndexNumber.ToString();
                    item.InformationData.SerialNumber = serialNumber;
                    item.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                    item.InformationData.StoreFileName = lpSampleStoreName;
                    item.InformationData.AnalysisMode = analysisMode;
                    item.InformationData.Band_Frequency = bandFreq;
                    item.InformationData.Band_Time = bandTime;
                    item.InformationData.Band2_Time = band2Time;
                    item.InformationData.Additional_Band = dt[Additional_Band].Trim();
                    _Items.Add(item);

                    _Items[iii].InformationData.AttributeMainChannel = dt[Main_Channel].Trim();
                    _Items[iii].InformationData.AttributeSubChannel1 = dt[Sub_Channel1].Trim();
                    _Items[iii].InformationData.AttributeSubChannel2 = dt[Sub_Channel2].Trim();
                    _Items[iii].InformationData.AttributeSubChannel3 = dt[Sub_Channel3].Trim();
                    _Items[iii].InformationData.AttributeFreq = dt[Frequency_Weighting_Main].Trim();
                    _Items[iii].InformationData.AttributeFreqMain = dt[Frequency_Weighting_Main].Trim();
                    _Items[iii].InformationData.AttributeFreqSub1 = dt[Frequency_Weighting_Sub1].Trim();
                    _Items[iii].InformationData.AttributeFreqSub2 = dt[Frequency_Weighting_Sub2].Trim();
                    _Items[iii].InformationData.AttributeFreqSub3 = dt[Frequency_Weighting_Sub3].Trim();
                    _Items[iii].InformationData.AttributeTime = dt[Time_Weighting_Main].Trim();
                    _Items[iii].InformationData.AttributeTimeMain = dt[Time_Weighting_Main].Trim();
                    _Items[iii].InformationData.AttributeTimeSub1 = dt[Time_Weighting_Sub1].Trim();
                    _Items[iii].InformationData.AttributeTimeSub2 = dt[Time_Weighting_Sub2].Trim();
                    _Items[iii].InformationData.AttributeTimeSub3 = dt[Time_Weighting_Sub3].Trim();

                    try
                    {
                        if (dt[Moving_Leq_Interval] != "")
                        {
                            _Items[iii].InformationData.MovingLeqInterval = Common.ReadDataNull(dt[Moving_Leq_Interval]);
                        }
                        else
                        {
                            _Items[iii].InformationData.MovingLeqInterval = "-";
                        }
                    }
                    catch
                    {
                        _Items[iii].InformationData.MovingLeqInterval = "-";
                    }

                    _Items[iii].InformationData.LN1 = dt[Time_Rate_1];
                    _Items[iii].InformationData.LN2 = dt[Time_Rate_2];
                    _Items[iii].InformationData.LN3 = dt[Time_Rate_3];
                    _Items[iii].InformationData.LN4 = dt[Time_Rate_4];
                    _Items[iii].InformationData.LN5 = dt[Time_Rate_5];

                    _Items[iii].InformationData.MeasurementMode = StoreMeasurementMode.Leq;
                    // The Leq item also takes its sampling cycle from the Lp interval. The Leq
                    // parser uses it to end Over and Under intervals.
                    _Items[iii].InformationData.SamplingCycle = Common.ReadDataNull(dt[Lp_Store_Interval]);
                    _Items[iii].InformationData.TimeSetting = Common.ReadDataNull(dt[Leq_Measure_Interval]);
                    _Items[iii].InformationData.StartDate = Common.DateTimeParse(dt[Measure_Time_Start], true);
                    _Items[iii].InformationData.EndDate = Common.DateTimeParse(dt[Measure_Time_End], true);
                    _Items[iii].InformationData.MeasurementTime = dt[Measure_Time];
                    _Items[iii].InformationData.IntervalTime = Common.ReadDataNull(dt[Timer_Auto_Interval]);
                    _Items[iii].InformationData.Dis_Partial_Over_All = dt[Display_Power];

                    if (_PowerSum)
                    {
                        _Items[iii].InformationData.PowerLowerLimit = dt[POALowerLimit];
                        _Items[iii].InformationData.PowerUpperLimit = dt[POAUpperLimit];
                    }
                }

                // Runs after both items exist so that names, writers and counts line up with
                // _Items by index.
                for (iii = 0; iii < _Items.Count; iii++)
                {
                    string saveFileName;

                    // Item 0 gets the prefix plus "00.dat" and item 1 gets the prefix plus
                    // "01.dat".
                    saveFileName = _TempFileSaveName + string.Format("{0:00}", iii) + ".dat";
                    _Items[iii].TemporaryFileName = saveFileName;

                    _AS60NX43RTFile[iii] = new AS60ConversionWriteFile();
                    // The count starts at zero so DataConversion rewrites counts only for items
                    // that wrote records.
                    _NX43RTDataCount[iii] = 0;
                }
            }
            catch
            {
                throw new StoreDataException(StoreError.CheckOff);
            }
            finally
            {
                rfp.Dispose();
            }
        }

        /// <summary>
        /// Stores intervals still open at the end of a folder or an item in the item's lists. Under
        /// and marker trackers are also reset here. Markers are handled only for Lp items, because
        /// only the Lp parser tracks them.
        /// </summary>
        private void SupDataLastCheck(int dIndex)
        {
            for (int i = 0; i < OvrStaDateTime.Length; ++i)
            {
                // These lists are keyed by the sound channel from IndexToSoundChannel43RT, while
                // the parsers pass the slot number directly.
                SoundChannelRT soundChannel= Common.IndexToSoundChannel43RT(i);
                if (OvrStaDateTime[i] != DateTime.MinValue)
                {
                    SupDataItem item = new SupDataItem();
                    item.StartDate = OvrStaDateTime[i];
                    item.EndDate = OvrEndDateTime[i];
                    _Items[dIndex].InformationData.AddOverDataSoundList(soundChannel,item);
                }
            }
            for (int i = 0; i < UndStaDateTime.Length; ++i)
            {
                SoundChannelRT soundChannel = Common.IndexToSoundChannel43RT(i);
                if (UndStaDateTime[i] != DateTime.MinValue)
                {
                    SupDataItem item = new SupDataItem();
                    item.StartDate = UndStaDateTime[i];
                    item.EndDate = UndEndDateTime[i];
                    _Items[dIndex].InformationData.AddUnderDataSoundList(soundChannel, item);
                    UndStaDateTime[i] = DateTime.MinValue;
                    UndEndDateTime[i] = DateTime.MinValue;
                }

            }
            // Each marker's open interval goes into its own list, Marker1List to Marker4List.
            if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
            {
                if (MrkStaDateTime[0] != DateTime.MinValue)
                {
                    SupDataItem item = new SupDataItem();
                    item.StartDate = MrkStaDateTime[0];
                    item.EndDate = MrkEndDateTime[0];
                    _Items[dIndex].InformationData.Marker1List.AddItem(item);
                    MrkStaDateTime[0] = DateTime.MinValue;
                    MrkEndDateTime[0] = DateTime.MinValue;
                }

                if (MrkStaDateTime[1] != DateTime.MinValue)
                {
                    SupDataItem item = new SupDataItem();
                    item.StartDate = MrkStaDateTime[1];
                    item.EndDate = MrkEndDateTime[1];
                    _Items[dIndex].InformationData.Marker2List.AddItem(item);
                    MrkStaDateTime[1] = DateTime.MinValue;
                    MrkEndDateTime[1] = DateTime.MinValue;
                }
                if (MrkStaDateTime[2] != DateTime.MinValue)
                {
                    SupDataItem item = new SupDataItem();
                    item.StartDate = MrkStaDateTime[2];
                    item.EndDate = MrkEndDateTime[2];
                    _Items[dIndex].InformationData.Marker3List.AddItem(item);
                    MrkStaDateTime[2] = DateTime.MinValue;
                    MrkEndDateTime[2] = DateTime.MinValue;
                }
                if (MrkStaDateTime[3] != DateTime.MinValue)
                {
                    SupDataItem item = new SupDataItem();
                    item.StartDate = MrkStaDateTime[3];
                    item.EndDate = MrkEndDateTime[3];
                    _Items[dIndex].InformationData.Marker4List.AddItem(item);
                    MrkStaDateTime[3] = DateTime.MinValue;
                    MrkEndDateTime[3] = DateTime.MinValue;
                }
            }
         }

        #endregion

        // member method
        private string GetStoreFileName(int index, StoreMeasurementMode value)
        {
            // Builds "Auto_<mode>\NL_<index>_OCT_<mode>_<store>_<n>.rnd" with n = index + 1 in
            // four digits. DataConversion uses it for Leq files.
            string wk;
            string str = value.ToString();

           // The Lp mode text gets a trailing space inside the file name part, giving "_OCT_Lp _".
           // The folder part uses the mode text without the space.
           if (value == StoreMeasurementMode.Lp)
            {
                str = str + " ";
            }

            wk = "Auto_" + value.ToString()
                    + "\\NL_" + String.Format("{0:0000}", _IndexNumber)
                    + "_OCT_" + str
                    + "_" + _StoreNumber
                    + "_" + String.Format("{0:0000}", (index + 1))
                    + ".rnd";

            return wk;
        }

        /// <summary>
        /// Lp files live in numbered folders. Other modes keep the single Auto_&lt;mode&gt; folder
        /// and the plain numbering.
        /// </summary>
        private string GetStoreFileName(int idxFolder, int idxFile, StoreMeasurementMode value)
        {
            string wk;
            string str = value.ToString();
            string str2;
            int dataIndex;

            if (value == StoreMeasurementMode.Lp)
            {
                str = str + " ";
                str2 = "Auto_" + value.ToString() + "_" + String.Format("{0:00}", (idxFolder + 1));
                // Numbering continues across folders: folder index 0, file index 999 gives 1000,
                // and folder index 1, file index 0 gives 1001.
                dataIndex = idxFile + 1 + (idxFolder * FileMaxCt10ms);
            }
            else
            {
                str2 = "Auto_" + value.ToString();
                dataIndex = idxFile + 1;
            }

            wk = str2
                + "\\NL_" + String.Format("{0:0000}", _IndexNumber)
                + "_OCT_" + str
                + "_" + _StoreNumber
                + "_" + String.Format("{0:0000}", dataIndex)
                + ".rnd";

            return wk;
        }

        /// <summary>
        /// Returns "Auto_Lp_01" to "Auto_Lp_10" for Lp folder indexes 0 to 9, and
        /// "Auto_&lt;mode&gt;" for any other mode.
        /// </summary>
        private string GetStoreFolder(int idxFolder, StoreMeasurementMode value)
        {
            string str;
            string wk5=string.Empty;

             str = value.ToString();

            if (value == StoreMeasurementMode.Lp)
             {
                 str = str + " ";
                 wk5 = "Auto_" + value.ToString() + "_" + String.Format("{0:00}", (idxFolder + 1));
             }
             else
             {
                 wk5 = "Auto_" + value.ToString();
             }

            return wk5;

        }

        /// <summary>
        /// Builds the Lp column layout. For each valid channel, in the order Main, Sub1, Sub2,
        /// Sub3, it adds the kind list for that channel's frequency and time weighting. Then it
        /// adds one POA entry and, depending on the analysis mode, band entries. The tables and
        /// DataItem receive the same sequence, which is the order in which the Lp parser reads
        /// columns.
        /// </summary>
        protected virtual void GetLpDataKind(AS60ConversionInformation info, DataKind[] value,DataAdditionKind[] valueAdd)
        {
            DisplayData storelist = new DisplayData();
            DataKind tmpKind = DataKind.NoData;

            // The position of each entry matches the index into the two attribute arrays below and
            // the channel index passed to IndexToSoundChannel.
            List<DataAdditionKind> AddKind = new List<DataAdditionKind>();

            AddKind.Add(DataAdditionKind.Main);
            AddKind.Add(DataAdditionKind.Sub1);
            AddKind.Add(DataAdditionKind.Sub2);
            AddKind.Add(DataAdditionKind.Sub3);

            string[] bufferAttributeFreq = { info.AttributeFreqMain,info.AttributeFreqSub1, info.AttributeFreqSub2,  info.AttributeFreqSub3 };
            string[] bufferAttributeTime = { info.AttributeTimeMain, info.AttributeTimeSub1, info.AttributeTimeSub2, info.AttributeTimeSub3 };

            int i = 0;

            // Band entries are added only when this is true: either the machine type lacks the
            // low-frequency feature, or the band frequency weighting disables the lower frequency.
            bool LowFreqFlag = (Common.hasLowFreq(machineType) == false
                                || Common.IsDisableLowerFrequency(info.Band_Frequency));
            for (int j = 0; j < AddKind.Count; ++j)
            {
                List<DataKind> valueTemp = new List<DataKind>();
                SoundChannel sound = Common.IndexToSoundChannel(j);
                // Channels that are not valid add nothing, and the next channel continues at the
                // same table position.
                if (info.IsSoundChannelValid(sound) == true)
                {
                    // A frequency or time weighting not listed here adds no entries for that
                    // channel, which shifts every later column.
                    switch (bufferAttributeFreq[j])
                    {
                        case "A":
                            switch (bufferAttributeTime[j])
                            {
                                case "F":
                                    #region AF

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__AF)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_AF)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion

                                    break;
                                case "S":
                                    #region AS

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__AS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_AS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion

                                    break;
                                // Both spellings of the 10 s setting select the same lists.
                                case "10 s":
                                case "10s":
                                    #region A10S

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__A10S)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_A10S)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion

                                    break;

                                case "I":
                                    #region AI

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__AI)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_AI)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion

                                    break;
                                case "10ms":
                                    #region A10MS

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__A10MS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_A10MS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion

                                    break;
                                case "35ms":
                                    #region  A35MS

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__A35MS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_A35MS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion

                                    break;
                            }
                            break;
                        case "C":

                            switch (bufferAttributeTime[j])
                            {
                                case "F":
                                    #region CF

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__CF)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_CF)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;
                                case "S":
                                    #region CS

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__CS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_CS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;
                                case "10 s":
                                case "10s":
                                    #region C10S

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__C10S)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_C10S)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;

                                case "I":
                                    #region CI

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__CI)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_CI)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;
                                case "10ms":
                                    #region C10MS

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__C10MS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_C10MS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;
                                case "35ms":
                                    #region C35MS

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__C35MS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_C35MS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;
                            }
                            break;

                        // All four Z variants share the Z lists.
                        case "Z":
                        case "Z(HPF)":
                        case "Z(LPF100Hz)":
                        case "Z(LPF500Hz)":
                            switch (bufferAttributeTime[j])
                            {
                                case "F":
                                    #region ZF

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__ZF)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_ZF)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;
                                case "S":
                                    #region ZS

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__ZS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_ZS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;
                                case "10 s":
                                case "10s":
                                    #region Z10S

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__Z10S)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_Z10S)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;

                                case "I":
                                    #region ZI

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__ZI)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_ZI)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;
                                case "10ms":
                                    #region Z10MS

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__Z10MS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_Z10MS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;
                                case "35ms":
                                    #region "Z35MS"

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__Z35MS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_Z35MS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;
                            }
                            break;

                        case "G":
                            switch (bufferAttributeTime[j])
                            {
                                case "F":
                                    #region GF

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__GF)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_GF)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;
                                case "S":
                                    #region GS

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__GS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_GS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;
                                case "10 s":
                                case "10s":
                                    #region G10S

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__G10S)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_G10S)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;
                                case "I":
                                    #region GI

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__GI)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_GI)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;
                                case "10ms":
                                    #region G10MS

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__G10MS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_G10MS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;
                                case "35ms":
                                    #region G35MS

                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (DataKind data in Kind_Lp__G35MS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataKind data in Kind_Leq_G35MS)
                                        {
                                            valueTemp.Add(data);
                                        }
                                    }

                                    #endregion
                                    break;
                            }
                            break;
                    }

                    // Entries are written one after another, each tagged with the channel it
                    // belongs to.
                    for (int jj = 0; jj < valueTemp.Count; jj++)
                    {
                        value[i] = valueTemp[jj];
                        valueAdd[i] = AddKind[j];
                        storelist.Add(valueTemp[jj], AddKind[j]);
                        i++;
                    }
                }
            }

            // 位置1
            value[i] = Common.StringToDataKind("L" + info.Band_Frequency + info.Band_Time);
            // The POA entry always follows the channel entries. Its kind comes from "L" plus the
            // band frequency and band time text.
            valueAdd[i] = DataAdditionKind.POA;
            storelist.Add(Common.StringToDataKind("L" + info.Band_Frequency + info.Band_Time), DataAdditionKind.POA);
            i++;

            // Octave mode adds one entry per octave band from the first list. A second set, using
            // the second band time, follows when Additional_Band is exactly "On".
            if ("Octave" == info.AnalysisMode)
            {
                tmpKind = Common.StringToDataKind("L" + info.Band_Frequency + info.Band_Time);
                if (LowFreqFlag == true)
                {
                    foreach (DataAdditionKind data in
                    CommonConst.Octave1_ListRT1.Where(e => e != DataAdditionKind.POA))
                    {
                        value[i] = tmpKind;
                        valueAdd[i] = data;
                        storelist.Add(tmpKind, data);
                        i++;
                    }
                }

                if ("On" == info.Additional_Band)
                {
                    tmpKind = Common.StringToDataKind("L" + info.Band_Frequency + info.Band2_Time);
                    if (LowFreqFlag == true)
                    {
                        foreach (DataAdditionKind data in
                            CommonConst.Octave1_ListRT2.Where(e => e != DataAdditionKind.POA))
                        {
                            value[i] = tmpKind;
                            valueAdd[i] = data;
                            storelist.Add(tmpKind, data);
                            i++;
                        }
                    }
                }
            }
            else if ("1/3 Octave" == info.AnalysisMode)
            {
                tmpKind = Common.StringToDataKind("L" + info.Band_Frequency + info.Band_Time);
                if (LowFreqFlag == true)
                {
                    foreach (DataAdditionKind data in
                        CommonConst.Octave3_ListRT1.Where(e => e != DataAdditionKind.POA))
                    {
                        value[i] = tmpKind;
                        valueAdd[i] = data;
                        storelist.Add(tmpKind, data);
                        i++;
                    }
                }

                if ("On" == info.Additional_Band)
                {
                    tmpKind = Common.StringToDataKind("L" + info.Band_Frequency + info.Band2_Time);
                    if (LowFreqFlag == true)
                    {
                        foreach (DataAdditionKind data in
                            CommonConst.Octave3_ListRT2.Where(e => e != DataAdditionKind.POA))
                        {
                            value[i] = tmpKind;
                            valueAdd[i] = data;
                            storelist.Add(tmpKind, data);
                            i++;
                        }
                    }
                }
            }
            else if ("Octave + 1/3 Octave" == info.AnalysisMode)
            {
                tmpKind = Common.StringToDataKind("L" + info.Band_Frequency + info.Band_Time);
                if (LowFreqFlag == true)
                {
                    foreach (DataAdditionKind data in
                        CommonConst.Octave1_ListRT1.Where(e => e != DataAdditionKind.POA))
                    {
                        value[i] = tmpKind;
                        valueAdd[i] = data;
                        storelist.Add(tmpKind, data);
                        i++;
                    }
                }

                tmpKind = Common.StringToDataKind("L" + info.Band_Frequency + info.Band2_Time);
                if (LowFreqFlag == true)
                {
                    foreach (DataAdditionKind data in
                        CommonConst.Octave3_ListRT2.Where(e => e != DataAdditionKind.POA))
                    {
                        value[i] = tmpKind;
                        valueAdd[i] = data;
                        storelist.Add(tmpKind, data);
                        i++;
                    }
                }
            }

            // The assigned DataItem replaces the previous layout, and both parsers read columns in
            // this order.
            info.DataItem.Assign(storelist);
        }

        /// <summary>
        /// Each Lp list has six kinds, in this order: level, eq, max, min, peak, then LAIeq. LAIeq
        /// is last in every list, including the C, Z and G lists.
        /// </summary>
        protected static readonly DataKind[] Kind_Lp__AF
            = new DataKind[]
			{ DataKind.LAF, DataKind.LAeq, DataKind.LAFmax, DataKind.LAFmin,DataKind.LApeak	,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__AS
            = new DataKind[]
			{ DataKind.LAS, DataKind.LAeq, DataKind.LASmax, DataKind.LASmin,DataKind.LApeak,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__A10S
            = new DataKind[]
			{ DataKind.LA10s, DataKind.LAeq, DataKind.LA10smax, DataKind.LA10smin,DataKind.LApeak,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__AI
            = new DataKind[]
			{ DataKind.LAI, DataKind.LAeq, DataKind.LAImax, DataKind.LAImin,DataKind.LApeak,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__A10MS
            = new DataKind[]
			{ DataKind.LA10ms, DataKind.LAeq, DataKind.LA10msmax, DataKind.LA10msmin,DataKind.LApeak,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__A35MS
            = new DataKind[]
			{ DataKind.LA35ms, DataKind.LAeq, DataKind.LA35msmax, DataKind.LA35msmin,DataKind.LApeak,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__CF
            = new DataKind[]
			{ DataKind.LCF, DataKind.LCeq, DataKind.LCFmax, DataKind.LCFmin,DataKind.LCpeak						,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__CS
            = new DataKind[]
			{ DataKind.LCS, DataKind.LCeq, DataKind.LCSmax, DataKind.LCSmin,DataKind.LCpeak						,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__C10S
            = new DataKind[]
			{ DataKind.LC10s, DataKind.LCeq, DataKind.LC10smax, DataKind.LC10smin,DataKind.LCpeak	,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__CI
            = new DataKind[]
			{ DataKind.LCI, DataKind.LCeq, DataKind.LCImax, DataKind.LCImin,DataKind.LCpeak		,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__C10MS
            = new DataKind[]
			{ DataKind.LC10ms, DataKind.LCeq, DataKind.LC10msmax, DataKind.LC10msmin,DataKind.LCpeak,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__C35MS
            = new DataKind[]
			{ DataKind.LC35ms, DataKind.LCeq, DataKind.LC35msmax, DataKind.LC35msmin,DataKind.LCpeak,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__ZF
            = new DataKind[]
			{ DataKind.LZF, DataKind.LZeq, DataKind.LZFmax, DataKind.LZFmin,DataKind.LZpeak			,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__ZS
            = new DataKind[]
			{ DataKind.LZS, DataKind.LZeq, DataKind.LZSmax, DataKind.LZSmin,DataKind.LZpeak,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__Z10S
            = new DataKind[]
			{ DataKind.LZ10s, DataKind.LZeq, DataKind.LZ10smax, DataKind.LZ10smin,DataKind.LZpeak,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__ZI
            = new DataKind[]
			{ DataKind.LZI, DataKind.LZeq, DataKind.LZImax, DataKind.LZImin,DataKind.LZpeak,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__Z10MS
            = new DataKind[]
			{ DataKind.LZ10ms, DataKind.LZeq, DataKind.LZ10msmax, DataKind.LZ10msmin,DataKind.LZpeak,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__Z35MS
            = new DataKind[]
			{ DataKind.LZ35ms, DataKind.LZeq, DataKind.LZ35msmax, DataKind.LZ35msmin,DataKind.LZpeak,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__GF
            = new DataKind[]
			{ DataKind.LGF, DataKind.LGeq, DataKind.LGFmax, DataKind.LGFmin,DataKind.LGpeak	,DataKind.LAIeq	};
        protected static readonly DataKind[] Kind_Lp__GS
            = new DataKind[]
			{ DataKind.LGS, DataKind.LGeq, DataKind.LGSmax, DataKind.LGSmin,DataKind.LGpeak	,DataKind.LAIeq	};
        protected static readonly DataKind[] Kind_Lp__G10S
            = new DataKind[]
			{ DataKind.LG10s, DataKind.LGeq, DataKind.LG10smax, DataKind.LG10smin,DataKind.LGpeak,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__GI
            = new DataKind[]
			{ DataKind.LGI, DataKind.LGeq, DataKind.LGImax, DataKind.LGImin,DataKind.LGpeak,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__G10MS
            = new DataKind[]
			{ DataKind.LG10ms, DataKind.LGeq, DataKind.LG10msmax, DataKind.LG10msmin,DataKind.LGpeak,DataKind.LAIeq };
        protected static readonly DataKind[] Kind_Lp__G35MS
            = new DataKind[]
			{ DataKind.LG35ms, DataKind.LGeq, DataKind.LG35msmax, DataKind.LG35msmin,DataKind.LGpeak,DataKind.LAIeq };

        // leq
        protected static readonly DataKind[] Kind_Leq_AF
        = new DataKind[]
                {   DataKind.LAeq,DataKind.LAE,DataKind.LAFmax, DataKind.LAFmin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5,DataKind.LAeq_mov
                    ,DataKind.LApeak,DataKind.LAIeq,DataKind.LAtm5};
        /// <summary>
        /// Each Leq list has 13 kinds in a fixed order: eq, E, max, min, LN1 to LN5, moving eq,
        /// peak, LAIeq and LAtm5. Only the weighting letter and the time-weighted max/min pair
        /// change.
        /// </summary>
        protected static readonly DataKind[] Kind_Leq_AS
            = new DataKind[]
                {   DataKind.LAeq,DataKind.LAE, DataKind.LASmax, DataKind.LASmin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LAeq_mov
                    ,DataKind.LApeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_A10S
            = new DataKind[]
                {   DataKind.LAeq,DataKind.LAE, DataKind.LA10smax, DataKind.LA10smin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LAeq_mov
                    ,DataKind.LApeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_AI
            = new DataKind[]
                {   DataKind.LAeq,DataKind.LAE, DataKind.LAImax, DataKind.LAImin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LAeq_mov
                    ,DataKind.LApeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_A10MS
            = new DataKind[]
                {   DataKind.LAeq,DataKind.LAE, DataKind.LA10msmax, DataKind.LA10msmin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LAeq_mov
                    ,DataKind.LApeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_A35MS
            = new DataKind[]
                {   DataKind.LAeq,DataKind.LAE, DataKind.LA35msmax, DataKind.LA35msmin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LAeq_mov
                    ,DataKind.LApeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_CF
            = new DataKind[]
                {   DataKind.LCeq,DataKind.LCE, DataKind.LCFmax, DataKind.LCFmin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LCeq_mov
                    ,DataKind.LCpeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_CS
            = new DataKind[]
                {   DataKind.LCeq,DataKind.LCE, DataKind.LCSmax, DataKind.LCSmin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LCeq_mov
                    ,DataKind.LCpeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_C10S
            = new DataKind[]
                {   DataKind.LCeq,DataKind.LCE, DataKind.LC10smax, DataKind.LC10smin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LCeq_mov
                    ,DataKind.LCpeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_CI
            = new DataKind[]
                {   DataKind.LCeq,DataKind.LCE, DataKind.LCImax, DataKind.LCImin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LCeq_mov
                    ,DataKind.LCpeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_C10MS
            = new DataKind[]
                {   DataKind.LCeq,DataKind.LCE, DataKind.LC10msmax, DataKind.LC10msmin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LCeq_mov
                    ,DataKind.LCpeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_C35MS
            = new DataKind[]
                {   DataKind.LCeq,DataKind.LCE, DataKind.LC35msmax, DataKind.LC35msmin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LCeq_mov
                    ,DataKind.LCpeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_ZF
            = new DataKind[]
                {   DataKind.LZeq,DataKind.LZE, DataKind.LZFmax, DataKind.LZFmin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LZeq_mov
                    ,DataKind.LZpeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_ZS
            = new DataKind[]
                {   DataKind.LZeq,DataKind.LZE, DataKind.LZSmax, DataKind.LZSmin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LZeq_mov
                    ,DataKind.LZpeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_Z10S
            = new DataKind[]
                {   DataKind.LZeq,DataKind.LZE, DataKind.LZ10smax, DataKind.LZ10smin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LZeq_mov
                    ,DataKind.LZpeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_ZI
            = new DataKind[]
                {   DataKind.LZeq,DataKind.LZE, DataKind.LZImax, DataKind.LZImin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LZeq_mov
                    ,DataKind.LZpeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_Z10MS
            = new DataKind[]
                {   DataKind.LZeq,DataKind.LZE, DataKind.LZ10msmax, DataKind.LZ10msmin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LZeq_mov
                    ,DataKind.LZpeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_Z35MS
            = new DataKind[]
                {   DataKind.LZeq,DataKind.LZE, DataKind.LZ35msmax, DataKind.LZ35msmin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LZeq_mov,DataKind.LZpeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_GF
            = new DataKind[]
                {   DataKind.LGeq,DataKind.LGE, DataKind.LGFmax, DataKind.LGFmin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LGeq_mov,DataKind.LGpeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_GS
            = new DataKind[]
                {   DataKind.LGeq,DataKind.LGE, DataKind.LGSmax, DataKind.LGSmin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LGeq_mov,DataKind.LGpeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_G10S
            = new DataKind[]
                {   DataKind.LGeq,DataKind.LGE, DataKind.LG10smax, DataKind.LG10smin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LGeq_mov,DataKind.LGpeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_GI
            = new DataKind[]
                {   DataKind.LGeq,DataKind.LGE, DataKind.LGImax, DataKind.LGImin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LGeq_mov,DataKind.LGpeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_G10MS
            = new DataKind[]
                {   DataKind.LGeq,DataKind.LGE, DataKind.LG10msmax, DataKind.LG10msmin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LGeq_mov,DataKind.LGpeak,DataKind.LAIeq,DataKind.LAtm5};
        protected static readonly DataKind[] Kind_Leq_G35MS
            = new DataKind[]
                {   DataKind.LGeq,DataKind.LGE, DataKind.LG35msmax, DataKind.LG35msmin
                    ,DataKind.LN1,DataKind.LN2,DataKind.LN3,DataKind.LN4,DataKind.LN5
                    ,DataKind.LGeq_mov,DataKind.LGpeak,DataKind.LAIeq,DataKind.LAtm5};
        
        /// <summary>
        /// Builds the Leq column layout. For each display kind in DataDisplayList43RT, every
        /// channel whose setting is "On" adds one entry, in the order Main, Sub1, Sub2, Sub3. After
        /// that come the POA and band entries, except for three display kinds. The resulting
        /// DataItem order is how the Leq parser assigns values across a record's data lines.
        /// </summary>
        protected virtual void GetLeqDataKind(AS60ConversionInformation info, DataKind[] value,DataAdditionKind[] valueAdd)
        {
            DisplayData storelist = new DisplayData();
            DataKind tmpKind = DataKind.NoData;
            List<DataAdditionKind> AddKind = new List<DataAdditionKind>();

            int i = 0;
            DataKind RMeasDataKind= DataKind.NoData;
            DataKind RT1MeasDataKind= DataKind.NoData;
            DataKind RT2MeasDataKind= DataKind.NoData;
            DataKind RT3MeasDataKind= DataKind.NoData;

            // The same band condition as the Lp layout: band entries appear only when the machine
            // lacks the low-frequency feature or the band weighting disables it.
            bool LowFreqFlag = (Common.hasLowFreq(machineType) == false
                                || Common.IsDisableLowerFrequency(info.Band_Frequency));
            foreach (DataDisplayKind value23 in CommonConst.DataDisplayList43RT)
            {
                if( "On" == info.AttributeMainChannel)
                {
                    // The data kind depends on the machine, the channel's frequency and time
                    // weightings, and the display kind.
                    RMeasDataKind = Common.GetDataKindIndex(info.MachineName,info.AttributeFreqMain,info.AttributeTimeMain ,value23);
                    value[i] = RMeasDataKind;
                    valueAdd[i] = DataAdditionKind.Main;
                    storelist.Add(RMeasDataKind, DataAdditionKind.Main);
                    i++;
                }

                if( "On" == info.AttributeSubChannel1)
                {
                    RT1MeasDataKind= Common.GetDataKindIndex(info.MachineName,info.AttributeFreqSub1,info.AttributeTimeSub1  ,value23);
                    value[i] = RT1MeasDataKind;
                    valueAdd[i] = DataAdditionKind.Sub1;
                    storelist.Add(RT1MeasDataKind, DataAdditionKind.Sub1);
                    i++;
                }

                if( "On" == info.AttributeSubChannel2)
                {
                    RT2MeasDataKind= Common.GetDataKindIndex(info.MachineName,info.AttributeFreqSub2, info.AttributeTimeSub2,value23);
                    value[i] = RT2MeasDataKind;
                    valueAdd[i] = DataAdditionKind.Sub2;
                    storelist.Add(RT2MeasDataKind, DataAdditionKind.Sub2);
                    i++;
                }
                if( "On" == info.AttributeSubChannel3)
                {
                    RT3MeasDataKind= Common.GetDataKindIndex(info.MachineName,info.AttributeFreqSub3,info.AttributeTimeSub3 ,value23);
                    value[i] = RT3MeasDataKind;
                    valueAdd[i] = DataAdditionKind.Sub3;
                    storelist.Add(RT3MeasDataKind, DataAdditionKind.Sub3);
                    i++;
                }

                // Lpeak, LIeq and Ltm5 get channel entries only, with no POA or band entries.
                if ((DataDisplayKind.Lpeak != value23)
                    && (DataDisplayKind.LIeq != value23)
                    && (DataDisplayKind.Ltm5 != value23))
                {
                    value[i] = Common.GetDataKindIndex(info.MachineName,info.Band_Frequency, info.Band_Time, value23);
                    valueAdd[i] = DataAdditionKind.POA;
                    storelist.Add(Common.GetDataKindIndex(info.MachineName,info.Band_Frequency, info.Band_Time, value23), DataAdditionKind.POA);
                    i++;

                    // The band choice follows the same three analysis modes as the Lp layout. In
                    // the combined mode, Additional_Band is again not checked.
                    if ("Octave" == info.AnalysisMode)
                    {
                        tmpKind = Common.GetDataKindIndex(info.MachineName,info.Band_Frequency, info.Band_Time, value23);
                        if (LowFreqFlag == true)
                        {
                            foreach (DataAdditionKind data in
                                CommonConst.Octave1_ListRT1.Where(e => e != DataAdditionKind.POA))
                            {
                                value[i] = tmpKind;
                                valueAdd[i] = data;
                                storelist.Add(tmpKind, data);
                                i++;
                            }
                        }

                        if ("On" == info.Additional_Band)
                        {
                            tmpKind = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band2_Time, value23);
                            if (LowFreqFlag == true)
                            {
                                foreach (DataAdditionKind data in
                                    CommonConst.Octave1_ListRT2.Where(e => e != DataAdditionKind.POA))
                                {
                                    value[i] = tmpKind;
                                    valueAdd[i] = data;
                                    storelist.Add(tmpKind, data);
                                    i++;
                                }
                            }
                        }
                    }
                    else if ("1/3 Octave" == info.AnalysisMode)
                    {
                        tmpKind = Common.GetDataKindIndex(info.MachineName,info.Band_Frequency, info.Band_Time, value23);
                        if (LowFreqFlag == true)
                        {
                            foreach (DataAdditionKind data in
                                CommonConst.Octave3_ListRT1.Where(e => e != DataAdditionKind.POA))
                            {
                                value[i] = tmpKind;
                                valueAdd[i] = data;
                                storelist.Add(tmpKind, data);
                                i++;
                            }
                        }

                        if ("On" == info.Additional_Band)
                        {
                            tmpKind = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band2_Time, value23);
                            if (LowFreqFlag == true)
                            {
                                foreach (DataAdditionKind data in
                                    CommonConst.Octave3_ListRT2.Where(e => e != DataAdditionKind.POA))
                                {
                                    value[i] = tmpKind;
                                    valueAdd[i] = data;
                                    storelist.Add(tmpKind, data);
                                    i++;
                                }
                            }
                        }
                    }
                    else if ("Octave + 1/3 Octave" == info.AnalysisMode)
                    {
                        tmpKind = Common.GetDataKindIndex(info.MachineName,info.Band_Frequency, info.Band_Time, value23);
                        if (LowFreqFlag == true)
                        {
                            foreach (DataAdditionKind data in
                                CommonConst.Octave1_ListRT1.Where(e => e != DataAdditionKind.POA))
                            {
                                value[i] = tmpKind;
                                valueAdd[i] = data;
                                storelist.Add(tmpKind, data);
                                i++;
                            }
                        }

                        tmpKind = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band2_Time, value23);
                        if (LowFreqFlag == true)
                        {
                            foreach (DataAdditionKind data in
                                CommonConst.Octave3_ListRT2.Where(e => e != DataAdditionKind.POA))
                            {
                                value[i] = tmpKind;
                                valueAdd[i] = data;
                                storelist.Add(tmpKind, data);
                                i++;
                            }
                        }
                    }
                }
            }

            // The layout is assigned only when the Leq parser handles its first file, and all
            // later Leq files are read against it.
            info.DataItem.Assign(storelist);
        }
        #endregion
    }
}
