/*
 * Converts DA-40 viewer CSV exports into per-channel AS60 data. DataConversion reads either a
 * single file or a numbered series of part files. ConversionHeaderData reads the fixed header
 * block and the data rows of the first file, and ConversionData appends the rows of each later
 * part. Every data row yields one item per channel, timestamped from the header start time and
 * stepped by the data interval in ticks. After each file the buffered items go to one temporary
 * .dat writer per channel and are then cleared, so the writers, the running row count and the
 * running timestamp carry over from file to file, and the header file must be read first.
 */
namespace Drameza.ELVERIX.AS60.DataProcess
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    public class DA40ViewerConversion : ConversionList
    {
        /// <summary>
        /// Marker text that ends the data rows in both read loops.
        /// </summary>
        private const string EOFString = "end of data";
        private const string ProductName = "DA-40";
        /// <summary>
        /// Start time used when the header has no start-time entry.
        /// </summary>
        private const string ElapseStartDateTime = "2000/01/01 00:00:00";
        /// <summary>
        /// Filled by DataKindConversion.GetDataKind for EU channels; only element 0 is passed on to
        /// a channel's display setup.
        /// </summary>
        private DataKind[] _DataKind;
        /// <summary>
        /// Timestamp of the next data row; set from the header start time and advanced by
        /// _AddSampling per row, carrying on across part files.
        /// </summary>
        private DateTime _EventsDate;
        /// <summary>
        /// Data interval in milliseconds; the header gives it in seconds.
        /// </summary>
        private double _SamplingCycle;
        /// <summary>
        /// Data interval in ticks of 100 ns.
        /// </summary>
        private long _AddSampling;
        /// <summary>
        /// Matching CSV files; only their count drives the part loop, since part paths are rebuilt
        /// from the index.
        /// </summary>
        private List<String> FileList = new List<string>();
        /// <summary>
        /// Channel count, taken from the fields of the channel row.
        /// </summary>
        private int _ChMaxCount;
        /// <summary>
        /// Kind under which every value is stored; set to EU once any channel has a unit other than
        /// dB.
        /// </summary>
        private DataKind _DA40DataKind;
        /// <summary>
        /// One writer per channel, indexed like _Items; the array has room for 8.
        /// </summary>
        private AS60ConversionWriteFile[] _AS60DA40File = new AS60ConversionWriteFile[8];
        /// <summary>
        /// Rows already written to the writers across all files, used for progress and for
        /// DataCountReWrite.
        /// </summary>
        private long _DA40DataCount;
        /// <summary>
        /// Expected row count, recording time divided by interval; used only as the progress total.
        /// </summary>
        private long _DataCount;
        /// <summary>
        /// Base path of the temporary files, one per channel.
        /// </summary>
        private string _TempFileSaveName;

        public DA40ViewerConversion()
        {
            _DataKind = new DataKind[10];
            _EventsDate = DateTime.MinValue;
            // The timestamp goes down to tenths of a second; each channel later appends a
            // two-digit index and .dat.
            _TempFileSaveName = Path.Combine(SystemFolderReplace.Instance().TempFolder, "DA40Temp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
        }


        /// <summary>
        /// Throws StoreDataException on any read or format error, after closing the writers.
        /// </summary>
        public override bool DataConversion(String storeName)
        {
            String eventPath;          // \でスプリットしたデータ（パス付きファイル名）
            String Path;               // Dat格納フォルダパス（-\日付\場所）
            String fileName;           // Dat格納するファイル名（日付なし）
            String orgFileName;        // Ｌｐ－フリーフィールド名
            String downNo;             // Ｌｐ－フリーフィールド名の数字文字列
            bool sumBool = false;
            
            Path = System.IO.Path.GetDirectoryName(storeName);
            orgFileName = System.IO.Path.GetFileNameWithoutExtension(storeName);

            bool Fileflg;
            try
            {
                Fileflg = true;
                // For a store file named Lp001.csv the last three characters 001 parse, so the
                // file is treated as one part of a numbered series; a name shorter than three
                // characters throws in Substring and clears the flag too.
                downNo = orgFileName.Substring(orgFileName.Length - 3, 3);
                Int32.Parse(downNo);
            }
            catch
            {
                Fileflg = false;
            }

            try
            {
                if (Fileflg)
                {
                    // For Lp001 the pattern is Lp*.csv.
                    String patternName = orgFileName.Substring(0, orgFileName.Length - 3) + "*.csv";

                    // ファイル一覧取得
                    foreach (String name in Directory.GetFiles(Path, patternName))
                    {
                        FileList.Add(name);
                    }
                    // ソート
                    FileList.Sort();
                    // With one match the header routine reads the whole file, header and data rows
                    // alike.
                    if (FileList.Count == 1)
                        ConversionHeaderData(storeName);
                    else
                    {
                        fileName = orgFileName.Substring(0, orgFileName.Length - 3);

                        // 取得したファイル名リスト分ループ
                        for (int i = 0; i < FileList.Count; i++)
                        {
                            // Part paths are rebuilt from the prefix and a three-digit index,
                            // Lp000.csv, Lp001.csv and so on, so the names in FileList are not
                            // used, only their count.
                            eventPath = Path + "\\" + fileName + string.Format("{0:000}", i) + ".csv";

                            if (i == 0)
                            {
                                // If part 000 is missing, the header is read from the selected
                                // file instead.
                                if (File.Exists(eventPath))
                                {
                                    // True means a terminator row was found, which ends the whole
                                    // series.
                                    if (ConversionHeaderData(eventPath) == true)
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    if (ConversionHeaderData(storeName) == true)
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // データ変換
                                if (ConversionData(eventPath, i))
                                {
                                    // False means end of file without a terminator, so the loop
                                    // moves on to the next part.
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                    ConversionHeaderData(storeName);
            }
            catch(StoreDataException ex)
            {
                // Writers are closed before rethrowing so the temporary files are released; the
                // original StoreError code is kept.
                for (int i = 0; i < _Items.Count; i++)
                {
                    _AS60DA40File[i].Close();
                }
                throw new StoreDataException(ex.StoreException);
            }
            catch
            {
                for (int i = 0; i < _Items.Count; i++)
                {
                    _AS60DA40File[i].Close();
                }
                // Any other exception is reported as CheckOff.
                throw new StoreDataException(StoreError.CheckOff);
            }

            // Writers stay open across all parts and are closed only here; DataCountReWrite stores
            // the total row count from every part.
            for (int i = 0; i < _Items.Count; i++)
            {
                if (_DA40DataCount > 0)
                    _AS60DA40File[i].DataCountReWrite(_DA40DataCount);
                _AS60DA40File[i].Close();
            }
            // sumBool is never changed, so the result is false; success shows as returning without
            // an exception.
            return sumBool;

        }

        /// <summary>
        /// Reads the header, creates one AS60ConversionData per channel, then reads data rows until
        /// a terminator (true) or end of file (false); its finally block creates the writers that
        /// ConversionData later appends to.
        /// </summary>
        private bool ConversionHeaderData(string storeName)
            {
            // Exactly 23 lines are read, one per entry; the channel and unit rows are found by
            // position 10 and 16, and the other texts must match a line's first field for the
            // lookups below to find it, while a repeated first field makes heading.Add throw and
            // ends in CheckOff.
            string[] nameHeading = new string[23] { "", 
                            "Original File Name:", 
                            "Product Name:", 
                            "Index:",
                            "Start Time (date time):",
                            "End Time:",
                            "Recording Time:",
                            "Sampling Frequency [Hz]:",
                            "", 
                            "Graph:", 
                            "Ch:",
                            "Input:",
                            "Input Range:",
                            "HPF:",
                            "LPF:",
                            "Overload:",
                            "Unit:",
                            "Value Per Bit:",
                            "dB Reference:",
                            "Frequency Weighting:",
                            "Time Weighting:",
                            "Data Interval [s]:", 
                            ""};

                string file;
                int zeroCount;
                string tmp;
                float _value;
                string[] strData;
                DataKind[] _tmpDataKind = new DataKind[10];
                Dictionary<string, string> heading = new Dictionary<string, string>();

                string Path = System.IO.Path.GetDirectoryName(storeName);
                string fileName = System.IO.Path.GetFileName(storeName);
                string startTime = ElapseStartDateTime;
                _ChMaxCount = 0;

                StreamReader eventFile = new StreamReader(storeName);        // 処理するファイルパス

                try
                {
                    #region ヘッダー部の取得
                    // ヘッダー部 分ループ
                    foreach (String title in nameHeading)
                    {
                        // A file with fewer than 23 lines makes ReadLine return null, Replace then
                        // throws, and the catch reports CheckOff.
                        file = eventFile.ReadLine().Replace("\"", "");
                        String[] data = file.Split(new Char[] { ',' });

                        // データあり
                        if (data.Length > 1)
                        {
                            if (title == nameHeading[10])
                            {
                                // Each field after the first names one channel: Ch:,1,2 gives two
                                // channels with store names such as Lp001_1 and Lp001_2.
                                _ChMaxCount = data.Length - 1;
                                for (zeroCount = 0; zeroCount < _ChMaxCount; zeroCount++)
                                {
                                    AS60ConversionData item = new AS60ConversionData();

                                    item.InformationData.StoreFolderName = Path;
                                    item.InformationData.StoreFileName = System.IO.Path.GetFileNameWithoutExtension(fileName) + "_" + data[1 + zeroCount];
                                    item.InformationData.MachineName = MachineType.DA40Viewer;
                                    _Items.Add(item);
                                }
                            }
                            else if (title == nameHeading[16])
                            {
                                // Fields map to channels in order once the heading field is
                                // skipped; dB marks a dB channel, anything else is kept as the
                                // unit text of an EU channel, and more unit fields than channels
                                // indexes past _Items and ends in CheckOff.
                                int ii = 0;
                                foreach (String unit in data)
                                {
                                    if (unit != title)
                                    {
                                        if (unit != "dB")
                                        {
                                            _Items[ii].InformationData.AnotherUnit = unit;
                                            _Items[ii].InformationData.DataType = StoreDataType.EU;
                                            _DA40DataKind = DataKind.EU;
                                        }
                                        else
                                        {
                                            _Items[ii].InformationData.DataType = StoreDataType.dB;
                                        }
                                        ii++;
                                    }
                                }
                            }

                            // 各行のデータを格納
                            heading.Add(data[0], data[1]);
                        }
                    }
                    // A missing recording time or interval throws KeyNotFoundException, reported
                    // as CheckOff, while the start time and index lookups below fall back instead.
                    TimeSpan totalTime = GetRecordingTime(heading[nameHeading[6]]);
                    _SamplingCycle = double.Parse(heading[nameHeading[21]]);
                    // For example 0.1 s becomes 100 ms.
                    _SamplingCycle = _SamplingCycle * 1000;

                    try
                    {
                        // A missing entry throws, and the fallback constant is used.
                        startTime = heading[nameHeading[4]];
                    }
                    catch
                    {
                        startTime = ElapseStartDateTime;
                    }


                    for (int i = 0; i < _ChMaxCount; i++)
                    {
                        try
                        {
                            // The index entry becomes MachineID, or empty text if absent.
                            _Items[i].InformationData.MachineID = heading[nameHeading[3]];
                        }
                        catch
                        {
                            _Items[i].InformationData.MachineID = "";
                        }
                        // レベルデータを書式までチェックする
                        if (_Items[i].InformationData.DataType == StoreDataType.EU)
                        {
                            // Both weighting entries are required for EU channels; a missing one
                            // ends in CheckOff.
                            _Items[i].InformationData.AttributeFreq = heading[nameHeading[19]];
                            _Items[i].InformationData.AttributeTime = heading[nameHeading[20]];

                            // A frequency weighting outside this list rejects the whole file.
                            if (_Items[i].InformationData.AttributeFreq != "A" &&
                                _Items[i].InformationData.AttributeFreq != "C" &&
                                _Items[i].InformationData.AttributeFreq != "G" &&
                                _Items[i].InformationData.AttributeFreq != "FLAT" &&
                                _Items[i].InformationData.AttributeFreq != "LV(Vertical)" &&
                                _Items[i].InformationData.AttributeFreq != "LV(Horizontal)" &&
                                _Items[i].InformationData.AttributeFreq != "CA" &&
                                _Items[i].InformationData.AttributeFreq != "Wk" &&
                                _Items[i].InformationData.AttributeFreq != "Wd" &&
                                _Items[i].InformationData.AttributeFreq != "Wh")
                                throw new StoreDataException(StoreError.CheckOff);
                            // The result for element 0 is passed through _tmpDataKind, one array
                            // shared by all channels.
                            DataKindConversion.GetDataKind(MachineType.DA40Viewer, StoreMeasurementMode.Lp, _Items[i].InformationData.AttributeFreq, _Items[i].InformationData.AttributeTime, "", _DataKind);
                            _tmpDataKind[0] = _DataKind[0];
                            _Items[i].InformationData.InitDisplayData(_tmpDataKind);
                        }
                        else
                        {
                            // dB channels are set up for display with the EU kind.
                            _tmpDataKind[0] = DataKind.EU;
                            _Items[i].InformationData.InitDisplayData(_tmpDataKind);
                        }
                        // SamplingCycle and MeasurementTime keep the header text via
                        // Common.ReadDataNull rather than the parsed values.
                        _Items[i].InformationData.StartDate = Common.DateTimeParse(startTime, true);
                        _Items[i].InformationData.SamplingCycle = Common.ReadDataNull(heading[nameHeading[21]]);
                        _Items[i].InformationData.MeasurementTime = Common.ReadDataNull(heading[nameHeading[6]]);
                    }

                    _EventsDate = Common.DateTimeParse(startTime, true);
                    // Milliseconds × 1000 gives microseconds, × 10 gives ticks: 0.1 s is 100 ms,
                    // 100000 µs, 1000000 ticks.
                    _AddSampling = (long)(_SamplingCycle * 1000.0) * 10;
                    // Integer division: a recording time of 00:10:00, 6000000000 ticks, at 1000000
                    // ticks per row gives 6000 rows; an interval under 0.1 µs truncates
                    // _AddSampling to 0 and the division throws.
                    _DataCount = (long)(double)(totalTime.Ticks / _AddSampling);
                    #endregion

                    #region データ
                    for (; ; )
                    {
                        // Progress counts rows read so far against the expected total.
                        StoreProcessing(ProcessType.FileRead, _Items[0].Count, _DataCount);

                        file = eventFile.ReadLine();

                        // ファイルの終端
                        if (file == null)
                            return false;

                        // ダブルクォーテーションを削除
                        file = file.Replace("\"", "");

                        // A true return stops DataConversion's part loop.
                        if (file == EOFString)
                            return true;

                        // Blank lines are skipped here, unlike in ConversionData.
                        if (file == "")
                            continue;

                        if (file == ",,,")
                            return true;

                        if (file == ",,,,,,,")  // 2018/03/09 終了を追加
                            return true;

                        // Field 0 is not read; fields 1 to _ChMaxCount hold one value per channel,
                        // and a shorter row throws and ends in CheckOff.
                        strData = file.Split(new char[] { ',' });

                        for (int i = 0; i < _ChMaxCount; i++)
                        {
                            AS60ConversionItem item = new AS60ConversionItem();
                            tmp = strData[(i + 1)];
                            // A non-numeric value throws and ends in CheckOff.
                            _value = float.Parse(tmp);

                            if (_Items[i].InformationData.DataType == StoreDataType.EU)
                            {
                                // EU values must lie within ±500.
                                if (_value > 500 || _value < -500)
                                    throw new StoreDataException(StoreError.CheckOff);
                            }
                            item.EventDateTime = _EventsDate;
                            item.MeasTime = TimeSpan.FromTicks(_AddSampling);
                            item.Add(_DA40DataKind, _value);
                            _Items[i].AddItem(item);
                            // EndDate is moved on every row, so it ends as the last row's time
                            // plus one interval.
                            _Items[i].InformationData.EndDate = _EventsDate.AddTicks(_AddSampling);
                        }
                        // Advanced only after every channel is done, so all items of one row share
                        // a timestamp.
                        _EventsDate = _EventsDate.AddTicks(_AddSampling);
                    }
                    #endregion
                }
                catch (StoreDataException ex)
                {
                    // Rewrapping keeps the original StoreError code.
                    throw new StoreDataException(ex.StoreException);
                }
                catch
                {
                    throw new StoreDataException(StoreError.CheckOff);
                }
                finally
                {
                    // Runs on every exit, both returns and exceptions, so all rows read so far are
                    // written.
                    eventFile.Dispose();
                    int i;
                    for (i = 0; i < _Items.Count; i++)
                    {
                        // Channel 0 gets the base name plus 00.dat, channel 1 plus 01.dat.
                        string temporaryFileName = _TempFileSaveName + string.Format("{0:00}", i) + ".dat";
                        _Items[i].TemporaryFileName = temporaryFileName;
                        // Writers created here stay open for ConversionData and are closed in
                        // DataConversion.
                        _AS60DA40File[i] = new AS60ConversionWriteFile();
                    }

                    for (i = 0; i < _Items.Count; i++)
                    {
                        string temporaryFileName = _Items[i].TemporaryFileName;
                        // A NonFile error thrown here from the finally block replaces any
                        // exception already in flight.
                        if (_AS60DA40File[i].SaveToFile(temporaryFileName, _Items[i].InformationData.DataType, 1, _Items[i].Count) == false)
                        {
                            throw new StoreDataException(StoreError.NonFile);
                        }
                        for (int j = 0; j < _Items[i].Count; j++)
                        {
                            _AS60DA40File[i].WriteItem(_Items[i][j]);
                        }
                        _AS60DA40File[i].Flush();
                    }
                    // Channel 0's count stands for every channel, since each row adds one item to
                    // each.
                    _DA40DataCount = _Items[0].Count;
                    // Buffers are cleared so the next part starts empty; the written data stays in
                    // the writers.
                    for (i = 0; i < _Items.Count; i++)
                    {
                        for (int j = 0; j < _ChMaxCount; j++)
                        {
                            _Items[j].Clear();
                        }
                    }
                }
            }

        /// <summary>
        /// Appends the data rows of one later part to the open writers; there is no header, so
        /// channels, types, interval and the running timestamp come from ConversionHeaderData; true
        /// means a terminator row, false the end of the file.
        /// </summary>
        public bool ConversionData(string storeName, int index)
        {
            Dictionary<string, string> heading = new Dictionary<string, string>();

            string Path = System.IO.Path.GetDirectoryName(storeName);
            string fileName = System.IO.Path.GetFileName(storeName);

            StreamReader eventFile = new StreamReader(storeName);        // 処理するファイルパス
            string file;
            string tmp;
            float _value;
            string[] strData;

            try
            {
                for (; ; )
                {
                    // Progress adds the rows written by earlier files to this file's buffered
                    // rows.
                    StoreProcessing(ProcessType.FileRead, (int)(_Items[0].Count + _DA40DataCount), _DataCount);
                    file = eventFile.ReadLine();

                    // ファイルの終端
                    if (file == null)
                        return false;

                    // ダブルクォーテーションを削除
                    file = file.Replace("\"", "");

                    // Terminator rows are checked before the row is split.
                    if (file == ",,," || file == ",,,,,,,")
                        return true;

                    // ,で区切る
                    strData = file.Split(new char[] { ',' });
                    // Only "end of data" in the first field or an all-comma terminator row ends a
                    // part file. A blank line has no second field and ends in CheckOff.
                    if (strData[0] == EOFString)
                        return true;

                    // Values are parsed and checked as in the header file.
                    for (int i = 0; i < _ChMaxCount; i++)
                    {
                        AS60ConversionItem item = new AS60ConversionItem();
                        tmp = strData[(i + 1)].Replace("\"", "");
                        _value = float.Parse(tmp);
                        if (_Items[i].InformationData.DataType == StoreDataType.EU)
                        {
                            if (_value > 500 || _value < -500)
                                throw new StoreDataException(StoreError.CheckOff);
                        }
                        item.EventDateTime = _EventsDate;
                        item.MeasTime = TimeSpan.FromTicks(_AddSampling);
                        item.Add(_DA40DataKind, _value);
                        _Items[i].AddItem(item);
                        _Items[i].InformationData.EndDate = _EventsDate.AddTicks(_AddSampling);
                    }
                    _EventsDate = _EventsDate.AddTicks(_AddSampling);
                }
            }
            catch (StoreDataException ex)
            {
                throw new StoreDataException(ex.StoreException);
            }
            catch
            {
                throw new StoreDataException(StoreError.CheckOff);
            }
            finally
            {
                // Buffered rows go to the writers opened for the header file, without another
                // SaveToFile.
                eventFile.Close();
                eventFile.Dispose();

                for (int i = 0; i < _Items.Count; i++)
                {
                    for (int j = 0; j < _Items[i].Count; j++)
                    {
                        _AS60DA40File[i].WriteItem(_Items[i][j]);
                    }
                    _AS60DA40File[i].Flush();
                }

                // Running total, later passed to DataCountReWrite.
                _DA40DataCount += _Items[0].Count;

                for (int j = 0; j < _ChMaxCount; j++)
                {
                    _Items[j].Clear();
                }
            }
        }

        //		********************************************************
        //		機能		：	ダウンロードファイルの日時と経過時間から
        //							測定時間（Rec_Duration）の
        //							時間(TimeSpan)を返す｡
        //		変数		：	dateStr ；日時文字列
        //		********************************************************
        private TimeSpan GetRecordingTime(string dateStr)
        {
            string _dateStr = dateStr;
            string[] _temp;

            int dayIndex;
            int msecIndex;
            int Day = 0;
            int Hour, Minute, Second;
            long Msec = 0;

            // 日を取得する
            // day
            dayIndex = _dateStr.IndexOf('d');
            // A day count before 'd' is split off: 1d 02:03:04.56789 gives Day 1 and leaves
            // 02:03:04.56789 once spaces are removed.
            if (dayIndex >= 0)
            {
                Day = Int32.Parse(_dateStr.Substring(0, dayIndex));
                _dateStr = _dateStr.Substring(dayIndex + 1, _dateStr.Length - (dayIndex + 1));
            }
            _dateStr = _dateStr.Replace(" ", "");

            // What remains must be exactly 14 characters, matching hh:mm:ss, a dot and five
            // digits.
            if (_dateStr.Length != 14)
                throw new StoreDataException(StoreError.CheckOff);

            msecIndex = _dateStr.IndexOf('.');
            if (msecIndex >= -1)
            {
                // The fraction digits × 100 are used as ticks: 56789 becomes 5678900 ticks,
                // 0.56789 s.
                Msec = Int32.Parse(_dateStr.Substring(msecIndex + 1, _dateStr.Length - (msecIndex + 1))) * 100;
                _dateStr = _dateStr.Substring(0, msecIndex);
            }

            _temp = _dateStr.Split(new Char[] { ':' });

            // 時間部分以外
            if (_temp.Length != 3)
                throw new StoreDataException(StoreError.CheckOff);

            // A non-numeric part throws FormatException, which the caller reports as CheckOff.
            Hour = int.Parse(_temp[0]);
            Minute = int.Parse(_temp[1]);
            Second = int.Parse(_temp[2]);
            TimeSpan timeSpan1 = new TimeSpan(Day, Hour, Minute, Second);
            TimeSpan timeSpan2 = new TimeSpan(Msec);

            // The trace above gives 1 day 2:03:04.56789.
            return timeSpan1 + timeSpan2 ;
        }

}
}
