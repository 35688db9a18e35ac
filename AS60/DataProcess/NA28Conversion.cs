/*
 * Converts one stored NA-28 measurement into AS-60 records written to a temporary .dat file. The
 * measurement is a comma-separated header file plus numbered .rnd data files. DataConversion
 * drives the run: ConversionHeader fills InformationData and the private fields first, then each
 * data file goes to one of four parsers, chosen by store mode (Auto1 as Lp, Auto2 as Leq) and by
 * SLM versus band analysis. Each parser builds the DataItem column layout on the first file,
 * parses rows or blocks into records held in this collection, feeds the flag columns to six
 * SupplementData trackers, then writes its batch to the shared writer and clears the collection.
 * After the last file the trackers are finalized, an optional sound index is read, and the
 * writer's record count is rewritten before it is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// The records of only the current .rnd file are held in this collection (Count, this[i],
    /// AddItem, Clear); each parser empties it after writing, so Count never spans two files.
    /// </summary>
    public class NA28Conversion : AS60ConversionData
    {
        #region NAシリーズヘッダーキーワード

        /// <summary>
        /// Header keys, each compared exactly, case included, with the first comma field of a
        /// header line; a key that ConversionHeader looks up but the file lacks makes the
        /// dictionary lookup throw, which is reported as StoreError.CheckOff.
        /// </summary>
        private const string Sample_Time = "Sample Time";
        private const string Leq_Measure_Interval = "Leq Calculation Interval";
        private const string Measure_Time_Start = "Start Time";
        private const string Measure_Time = "Measurement Time";
        private const string TimeSetting_Num = "Time Setting(Num)";
        private const string TimeSetting_Unit = "Time Setting(Unit)";
        private const string Timer_Auto_Interval = "Time Trigger Interval";
        private const string TimerTrigger = "Trigger";

        /// <summary>
        /// N1 to N5 are read only in Auto2 (Leq) mode, into LN1 to LN5.
        /// </summary>
        private const string Time_Rate_1 = "N1";
        private const string Time_Rate_2 = "N2";
        private const string Time_Rate_3 = "N3";
        private const string Time_Rate_4 = "N4";
        private const string Time_Rate_5 = "N5";
        private const string Frequency_Weighting = "Frequency Weighting(Main)";
        private const string Time_Weighting = "Time Weighting(Main)";

        private const string Sub_Frequency_Weighting = "Frequency Weighting(Sub)";
        private const string Sub_Time_Weighting = "Time Weighting(Sub)";
        private const string Data_Number = "Data Number";
        private const string File_Number = "File Number";

        /// <summary>
        /// Key of the sub-channel Ly setting, read only in Auto2 mode and only when the Sub channel
        /// is on.
        /// </summary>
        private const string Ly_Type = "y";
        private const string Serial_Number = "Serial Number";

        private const string Index_Number = "Index";
        private const string Store_Name = "Store Name";
        private const string Store_Mode = "Store Mode";
        private const string Model = "Type";

        /// <summary>
        /// The value of this key becomes AnalysisMode; "SLM" switches the machine to NA28SLM, and
        /// "1/1oct", "1/3oct" and "1/1&amp;1/3oct" pick the octave band list for the band layouts.
        /// </summary>
        private const string Analysis_Mode = "SLM/RTA";
        private const string Sub_Channel = "Sub";

        private const string SLMMode = "SLM";

        /// <summary>
        /// Store Mode values: Auto1 maps to Lp and Auto2 to Leq, which also decides the AU1_ or
        /// AU2_ prefix of the data files.
        /// </summary>
        private const string AUTO1 = "Auto1";
        private const string AUTO2 = "Auto2";

        #endregion

        /// <summary>
        /// Total data count from the header, used only as the denominator passed to StoreProcessing
        /// for progress.
        /// </summary>
        private long _DataCount = 0;        // データ総数
        /// <summary>
        /// Index number from the header, stored as MachineID.
        /// </summary>
        private int _IndexNumber = 0;       // インデックス番号
        /// <summary>
        /// Store name from the header; it names the sound index file "Sound_" + this + ".rwh".
        /// </summary>
        private string _StoreNumber;        // 計測ID

        /// <summary>
        /// Either "Off" or the header's Ly value; GetSubChannelLyDataKind may set it back to "Off",
        /// and then ConversionAuto2SLMData reads no Ly line.
        /// </summary>
        private string _LyType;             // Lyの選択
        /// <summary>
        /// True when the header's Sub value is anything but "OFF"; it decides whether Sub entries
        /// enter the layout and whether Sub columns are read.
        /// </summary>
        private bool   _SubChannel = false; // Sub有無

        /// <summary>
        /// Reset to MinValue by IniDateTime and set to each record's time stamp by the SLM and
        /// Auto2 parsers.
        /// </summary>
        private DateTime _LastDateTime;     // 最終データ時間
        /// <summary>
        /// Running time stamp for Auto1 rows, seeded from the header start time in Lp mode and
        /// advanced one sampling cycle per row; as a field it carries on from one .rnd file to the
        /// next.
        /// </summary>
        private DateTime _EvntsDateTime;    // イヴェント日時

        /// <summary>
        /// Records written to the output so far, across all files; added to this.Count for progress
        /// and rewritten as the file total at the end of DataConversion.
        /// </summary>
        private int _NA28DataCount = 0; // NAのデータ数

        /// <summary>
        /// Temporary output path without extension; ConversionHeader appends ".dat".
        /// </summary>
        private string _TempFileSaveName;                   // テンポラリファイル保存名
        /// <summary>
        /// Number of .rnd files named in the header and the upper bound of the file loop; it stays
        /// 0 if the value does not parse, and then no data file is read.
        /// </summary>
        private long _FileMaxCount = 0;                     // rndファイル数

        /// <summary>
        /// One tracker per flag kind; each gets every record's flag text through
        /// SupplementDataCheck and is finalized by LastSupplementDataCheck in SupDataLastCheck.
        /// </summary>
        private SupplementData _OverSupplementData = new SupplementData();      // オーバーデータ
        private SupplementData _UnderSupplementData = new SupplementData();     // アンダーデータ
        private SupplementData _Marker1SupplementData = new SupplementData();   // マーカー1データ
        private SupplementData _Marker2SupplementData = new SupplementData();   // マーカー2データ
        private SupplementData _Marker3SupplementData = new SupplementData();   // マーカー3データ
        private SupplementData _Marker4SupplementData = new SupplementData();   // マーカー4データ

        /// <summary>
        /// Writer shared by all four parsers: ConversionHeader replaces it with a fresh instance,
        /// the first data file opens it with SaveToFile, later files append, and DataConversion
        /// closes it.
        /// </summary>
        private AS60ConversionWriteFile _AS60NA28File = new AS60ConversionWriteFile();  // AS-60計測データ出力ファイル処理クラス

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NA28Conversion()
        {
            //テンポラリファイル名の取得
            _TempFileSaveName = Path.Combine(SystemFolderReplace.Instance().TempFolder, "NA28Temp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
        }

        /// <summary>
        /// 日時情報を初期化する
        /// </summary>
        private void IniDateTime()
        {
            // Called once per conversion, before the file loop, so time stamps and flag tracking
            // held from an earlier run on this instance do not carry into the new one.
            _LastDateTime = DateTime.MinValue;
            _OverSupplementData.IniDateTime();
            _UnderSupplementData.IniDateTime();
            _Marker1SupplementData.IniDateTime();
            _Marker2SupplementData.IniDateTime();
            _Marker3SupplementData.IniDateTime();
            _Marker4SupplementData.IniDateTime();
        }

        /// <summary>
        /// NAデータ変換処理
        /// </summary>
        /// <param name="storeName">保存管理ファイル名</param>
        public override bool DataConversion(string storeName)
        {
            // Set from each parser's return value; the parsers here return an endFlg they set to
            // false and never change, so the loop runs until _FileMaxCount or the first missing
            // file.
            bool result = false;

            // Runs outside the try, so a header error leaves as StoreError.CheckOff before the
            // finally; it must come first because it sets _FileMaxCount, MeasurementMode,
            // MachineName, _SubChannel and the temporary file name that the loop relies on.
            ConversionHeader(storeName);                    // ヘッダ情報の変換
            string dir_name = Path.GetDirectoryName(storeName);
            // Adds a trailing backslash so the data file names below can be appended directly.
            if (dir_name.EndsWith("\\") == false)
            {
                dir_name += "\\";
            }

            try
            {
                IniDateTime();

                // Files are numbered from 0; with three files in Lp mode the loop reads
                // AU1_0000.rnd, AU1_0001.rnd and AU1_0002.rnd.
                for (int fileIndex = 0; fileIndex < _FileMaxCount; fileIndex++)
                {
                    string fileName = dir_name + GetStoreFileName(fileIndex, InformationData.MeasurementMode);  // 計測データ変換処理
                    if (File.Exists(fileName) == true)
                    {
                        // Lp (Auto1) files hold one line per sample and Leq (Auto2) files hold
                        // multi-line blocks, so each has its own parser; NA28SLM picks the variant
                        // without octave bands.
                        if (InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                        {
                            if (InformationData.MachineName == MachineType.NA28SLM)
                            {
                                // The 0 is the dIndex argument, the part of a "d"-split duration
                                // taken as the day count in the Auto2 parsers.
                                result = ConversionAuto1SLMData(fileName, 0, fileIndex);
                            }
                            else
                            {
                                result = ConversionAuto1Data(fileName, 0, fileIndex);
                            }
                        }

                        else
                        {
                            if (InformationData.MachineName == MachineType.NA28SLM)
                            {
                                result = ConversionAuto2SLMData(fileName, 0, fileIndex);
                            }
                            else
                            {
                                result = ConversionAuto2Data(fileName, 0, fileIndex);
                            }
                        }

                        if (result == true)
                        {
                            break;
                        }
                    }
                    else
                    {
                        // A missing first file means there is no data and is an error; a missing
                        // later file only ends the series.
                        if (fileIndex == 0)
                        {
                            throw new StoreDataException(StoreError.NonFile);
                        }

                        break;
                    }
                }

                //補足データの最終比較処理
                SupDataLastCheck();

                //ｻｳﾝﾄﾞ変換処理
                string soundName = dir_name + "\\SOUND" + "\\" + "Sound_" + _StoreNumber + ".rwh";
                // The sound index is optional and lies in the SOUND subfolder of the store;
                // without it SoundList is left as it is.
                if (File.Exists(soundName) == true)
                {
                    // Parsed only after all data files and after SupDataLastCheck, so a sound
                    // index error is raised after the data has been written.
                    ConversionWaveHeader(soundName);
                }
            }
            finally
            {

                // Runs even when a parser throws; the count is rewritten only if a record was
                // written, because SaveToFile received only the first file's count.
                if (_NA28DataCount > 0)
                {
                    _AS60NA28File.DataCountReWrite(_NA28DataCount);
                }

                // The writer is closed on every path that reaches this try, whether or not the
                // loop succeeded.
                _AS60NA28File.Close();
            }

            // Returns the last parser result, or false when no data file was read.
            return result;
        }

        /// <summary>
        /// ｻｳﾝﾄﾞﾍｯﾀﾞ変換処理
        /// </summary>
        /// <param name="storeName">保存管理ファイル名</param>
        private void ConversionWaveHeader(string storeName)
        {
            string str;
            string[] item;
            Dictionary<string, string> keyList = new Dictionary<string, string>();
            TimeSpan mTime;
            int period;

            // Each line of the sound index is read in turn until the end of the file.
            StreamReader fp = new StreamReader(storeName);

            try
            {
                keyList.Clear();

                while (true)
                {
                    // Called once per line, with zero counts, before the read.
                    StoreProcessing(ProcessType.FileRead, 0, 0);

                    str = fp.ReadLine();

                    if (str == null)
                    {
                        break;
                    }

                    // Lines are split on commas: three or more fields form a sound entry (file
                    // name, start date, duration), and two fields form a plain key and value.
                    item = str.Split(',');

                    //1.01.05版
                    if (item.Length > 2)
                    {
                        SoundDataItem soundItem = new SoundDataItem();
                        soundItem.StartDate = Common.DateTimeParse(item[1], true);

                        string[] _Time;
                        // The duration may have a day count before a 'd'. "1d 02:30:00" splits
                        // into "1" and " 02:30:00", so period is 1 and the span is 1 day 2 h 30
                        // min. "00:10:00" has no 'd', the single part does not parse as an
                        // integer, period stays 0 and the whole text is parsed.
                        _Time = item[2].Split('d');
                        int.TryParse(_Time[0].Replace("d", "").Trim(), out period);  // STORE計測時間が1min、1hのときREV変換が0:00で終了する不具合対応
                        if (period != 0) mTime = TimeSpan.Parse(_Time[1]) + TimeSpan.FromDays(period);
                        else mTime = TimeSpan.Parse(_Time[0]);
                        // The end time is the start plus the parsed span; in the day example it is
                        // the start plus 26 h 30 min.
                        soundItem.EndDate = soundItem.StartDate.AddMilliseconds(mTime.TotalMilliseconds);
                        soundItem.SoundFileName = item[0];

                        // Each sound entry goes into InformationData.SoundList in file order.
                        InformationData.SoundList.AddItem(soundItem);
                        // Add throws on a repeated first field; the catch below turns that, and
                        // any failure to parse a date or span, into StoreError.NonFile.
                        keyList.Add(item[0], item[1] + "," + item[2]);
                    }
                    else if (item.Length > 1)
                    {
                        keyList.Add(item[0], item[1]);
                    }
                }
            }
            catch
            {
                // Any failure in the loop is reported as a missing file, whatever its cause.
                throw new StoreDataException(StoreError.NonFile);
            }

            fp.Close();
            fp.Dispose();
            keyList = null;
        }

        /// <summary>
        /// [Auto1]ヘッダ情報の変換
        /// </summary>
        /// <param name="storeName">保存管理ファイル名</param>
        /// <param name="dIndex">dIndex</param>
        /// <param name="fIndex">fIndex</param>
        private bool ConversionAuto1Data(string storeName, int dIndex, int fIndex)
        {

            // The column layout in InformationData.DataItem is built once, from the first file,
            // and used for the rest; false selects the band (non-SLM) layout.
            if (fIndex == 0)
            {
                this.GetLpDataKind(InformationData, false);
            }

            bool endFlg = false;

            string[] item;


            StreamReader fp = new StreamReader(storeName);

            DateTime startTime = DateTime.Now;
            DateTime endTime = DateTime.Now;
            // Sampling cycle in milliseconds: each row is stamped one cycle after the one before
            // and lasts one cycle.
            double cycleTime = InformationData.GetSamplingCycle;

            try
            {
                // The first four lines of each .rnd file are header lines and hold no samples.
                fp.ReadLine();  //1.03.05版
                fp.ReadLine();  //1.03.05版
                fp.ReadLine();  //1.03.05版
                fp.ReadLine();

                string str;

                while ((str = fp.ReadLine()) != null)
                {
                    try
                    {
                        // Progress is the records already written plus the rows taken from this
                        // file, out of the header's total.
                        StoreProcessing(ProcessType.FileRead, _NA28DataCount + this.Count, _DataCount);

                        AS60ConversionItem item2 = new AS60ConversionItem();
                        item = str.Split(',');

                        int valIndex = 0;
                        // Rows have no time stamp of their own and take the running
                        // _EvntsDateTime; a start of 10:00:00 with a 100 ms cycle gives rows at
                        // 10:00:00.000, 10:00:00.100, 10:00:00.200.
                        item2.EventDateTime = _EvntsDateTime;
                        item2.MeasTime = TimeSpan.FromMilliseconds(cycleTime);
                        bool valueFlg = false;

                        // DataItem entries map in order to value columns, one column each.
                        for (int num = 0; num < InformationData.DataItem.Count; num++)
                        {
                            //1.01.05版
                            if ((_SubChannel == false) && (num == 0))
                            {
                                // Without a Sub channel the first column is skipped and values
                                // start at column 1; with it, column 0 belongs to the Sub entry
                                // that GetLpDataKind put first.
                                valIndex++;
                            }

                            // A result equal to float.MinValue counts as no data; any other value
                            // marks the row as having data.
                            float value = Common.SingleParse(item[valIndex]);

                            if (value != float.MinValue)
                            {
                                valueFlg = true;
                            }
                            item2.Add(InformationData.DataItem[num].Index, InformationData.DataItem[num].Octave, value);
                            valIndex++;
                        }

                        //Over・Under・Pause/Continu・マーカー情報
                        string supData;

                        //overデータ
                        supData = item[valIndex].Trim();
                        // One column holds both over and under flags; the trackers look in it for
                        // "O" and "U", the first letters of "Over" and "Under".
                        _OverSupplementData.SupplementDataCheck(supData, "Over".Substring(0, 1), item2.EventDateTime, cycleTime);
                        //underデータ
                        _UnderSupplementData.SupplementDataCheck(supData, "Under".Substring(0, 1), item2.EventDateTime, cycleTime);
                        valIndex++;
                        //マーカー1
                        supData = item[valIndex].Trim();
                        // The next four columns are markers 1 to 4, each checked for its own
                        // digit.
                        _Marker1SupplementData.SupplementDataCheck(supData, "1", item2.EventDateTime, cycleTime);
                        valIndex++;
                        //マーカー2
                        supData = item[valIndex].Trim();
                        _Marker2SupplementData.SupplementDataCheck(supData, "2", item2.EventDateTime, cycleTime);
                        valIndex++;
                        //マーカー3
                        supData = item[valIndex].Trim();
                        _Marker3SupplementData.SupplementDataCheck(supData, "3", item2.EventDateTime, cycleTime);
                        valIndex++;
                        //マーカー4
                        supData = item[valIndex].Trim();
                        _Marker4SupplementData.SupplementDataCheck(supData, "4", item2.EventDateTime, cycleTime);


                        // A row with no valid value keeps its time stamp but gets a zero duration.
                        if (valueFlg == false)
                        {
                            item2.MeasTime = new TimeSpan();
                        }

                        // EndDate follows the last row read: its time plus one cycle.
                        InformationData.EndDate = item2.EventDateTime.AddMilliseconds(cycleTime);

                        AddItem(item2);
                        // Advancing after AddItem keeps the next row, and the next file, one cycle
                        // later.
                        _EvntsDateTime = _EvntsDateTime.AddMilliseconds(cycleTime);
                    }
                    catch (StoreDataException ex)
                    {
                        // A StoreDataException is thrown again with the same error; any other
                        // failure in a row, such as a short line indexing past its last column,
                        // stops the file with StoreError.Error.
                        throw new StoreDataException(ex.StoreException);
                    }
                    catch
                    {
                        throw new StoreDataException(StoreError.Error);
                    }
                }

            }
            finally
            {
                // Runs on success and on error: a file with no rows throws NonFile, which replaces
                // any exception already on its way out.
                if (this.Count <= 0)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }

                // Only the first file sets StartDate from its first record and opens the output;
                // later files append to the same writer.
                if (fIndex == 0)
                {
                    InformationData.StartDate = this[0].EventDateTime;
                    // SaveToFile gets this file's record count; DataConversion rewrites the total
                    // once all files are done.
                    if (_AS60NA28File.SaveToFile(TemporaryFileName, InformationData.DataType, InformationData.DataItem.Count, this.Count) == false)
                    {
                        throw new StoreDataException(StoreError.NonFile);
                    }
                }

                // The running total is updated before this.Clear resets Count.
                _NA28DataCount += this.Count;

                for (int num = 0; num < this.Count; num++)
                {
                    _AS60NA28File.WriteItem(this[num]);
                }

                _AS60NA28File.Flush();

                // Clearing makes this.Count cover only the next file, which the progress and total
                // arithmetic depend on.
                this.Clear();
                fp.Dispose();
            }

            // endFlg keeps the false it was given, so false is returned.
            return endFlg;
        }

        /// <summary>
        /// Same flow as ConversionAuto1Data for SLM machines, with four differences: the layout is
        /// built with slmMode true, column 0 is never skipped, _LastDateTime follows each row, and
        /// a row failing with anything but StoreDataException is dropped and reading goes on.
        /// </summary>
        private bool ConversionAuto1SLMData(string storeName, int dIndex, int fIndex)
        {

            if (fIndex == 0)
            {
                // true selects the SLM layout: main channel only, with its eq, max and min kinds.
                this.GetLpDataKind(InformationData, true);
            }

            bool endFlg = false;

            string[] item;

            StreamReader fp = new StreamReader(storeName);

            DateTime startTime = DateTime.Now;
            DateTime endTime = DateTime.Now;
            double cycleTime = InformationData.GetSamplingCycle;

            try
            {
                fp.ReadLine();  //1.03.05版
                fp.ReadLine();  //1.03.05版
                fp.ReadLine();  //1.03.05版
                fp.ReadLine();

                string str;

                while ((str = fp.ReadLine()) != null)
                {
                    try
                    {
                        StoreProcessing(ProcessType.FileRead, _NA28DataCount + this.Count, _DataCount);

                        AS60ConversionItem item2 = new AS60ConversionItem();
                        item = str.Split(',');

                        int valIndex = 0;
                        item2.EventDateTime = _EvntsDateTime;
                        // Taken from GetSamplingCycle again, the same value as cycleTime.
                        item2.MeasTime = TimeSpan.FromMilliseconds(InformationData.GetSamplingCycle);
                        bool valueFlg = false;

                        for (int num = 0; num < InformationData.DataItem.Count; num++)
                        {
                            // Columns start at 0 because the SLM layout has only main-channel
                            // entries, one per column.
                            float value = Common.SingleParse(item[valIndex]);

                            if (value != float.MinValue)
                            {
                                valueFlg = true;
                            }
                            item2.Add(InformationData.DataItem[num].Index, InformationData.DataItem[num].Octave, value);
                            valIndex++;
                        }

                        // Checked here before the flag columns; the outcome is the same as in the
                        // band variant.
                        if (valueFlg == false)
                        {
                            item2.MeasTime = new TimeSpan();
                        }


                        //Over・Under・Pause/Continu・マーカー情報
                        string supData;

                        //overデータ
                        supData = item[valIndex].Trim();
                        // As in the band variant, over and under share one column, looked up by
                        // "O" and "U".
                        _OverSupplementData.SupplementDataCheck(supData, "Over".Substring(0, 1), item2.EventDateTime, cycleTime);
                        //underデータ
                        _UnderSupplementData.SupplementDataCheck(supData, "Under".Substring(0, 1), item2.EventDateTime, cycleTime);
                        valIndex++;
                        //マーカー1
                        supData = item[valIndex].Trim();
                        _Marker1SupplementData.SupplementDataCheck(supData, "1", item2.EventDateTime, cycleTime);
                        valIndex++;
                        //マーカー2
                        supData = item[valIndex].Trim();
                        _Marker2SupplementData.SupplementDataCheck(supData, "2", item2.EventDateTime, cycleTime);
                        valIndex++;
                        //マーカー3
                        supData = item[valIndex].Trim();
                        _Marker3SupplementData.SupplementDataCheck(supData, "3", item2.EventDateTime, cycleTime);
                        valIndex++;
                        //マーカー4
                        supData = item[valIndex].Trim();
                        _Marker4SupplementData.SupplementDataCheck(supData, "4", item2.EventDateTime, cycleTime);

                        InformationData.EndDate = item2.EventDateTime.AddMilliseconds(cycleTime);

                        AddItem(item2);
                        // Set before advancing, so it holds the last added row's own time stamp.
                        _LastDateTime = item2.EventDateTime;

                        _EvntsDateTime = _EvntsDateTime.AddMilliseconds(cycleTime);
                    }
                    catch (StoreDataException ex)
                    {
                        throw new StoreDataException(ex.StoreException);
                    }
                    catch
                    {
                    }
                }

            }
            finally
            {
                if (this.Count <= 0)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }

                if (fIndex == 0)
                {
                    InformationData.StartDate = this[0].EventDateTime;
                    if (_AS60NA28File.SaveToFile(TemporaryFileName, InformationData.DataType, InformationData.DataItem.Count, this.Count) == false)
                    {
                        throw new StoreDataException(StoreError.NonFile);
                    }
                }

                _NA28DataCount += this.Count;

                for (int num = 0; num < this.Count; num++)
                {
                    _AS60NA28File.WriteItem(this[num]);
                }

                _AS60NA28File.Flush();

                this.Clear();
                fp.Dispose();
            }

            return endFlg;
        }

        /// <summary>
        /// [Auto2]ヘッダ情報の変換
        /// </summary>
        /// <param name="storeName">保存管理ファイル名</param>
        /// <param name="dIndex">dIndex</param>
        /// <param name="fIndex">fIndex</param>
        private bool ConversionAuto2Data(string storeName, int dIndex, int fIndex)
        {
            // The Leq layout is built once, from the first file, and reused for the rest.
            if (fIndex == 0)
            {
                this.GetLepDataKind(InformationData);
            }

            bool endFlg = false;

            string str;
            string[] item;
            int valIndex;

            StreamReader fp = new StreamReader(storeName);

            DateTime startTime = DateTime.Now;
            DateTime endTime = DateTime.Now;
            // cycleTime only goes to the trackers and to EndDate here; each block's duration is
            // read from the file.
            double cycleTime = InformationData.GetSamplingCycle;

            try
            {
                // The first four lines of each .rnd file are skipped as header lines.
                fp.ReadLine();  //1.03.05版
                fp.ReadLine();  //1.03.05版
                fp.ReadLine();  //1.03.05版
                fp.ReadLine();

                try
                {
                    string supData = "";

                    // Each record is a block: a line with the start time in field 1, a line with
                    // the duration in field 1, then value lines up to an empty line.
                    while (true)
                    {
                        StoreProcessing(ProcessType.FileRead, _NA28DataCount + this.Count, _DataCount);

                        AS60ConversionItem item2 = new AS60ConversionItem();

                        str = fp.ReadLine();
                        // The end of the file between blocks ends the loop normally.
                        if (str == null)
                            break;

                        item = str.Split(',');
                        item2.EventDateTime = Common.DateTimeParse(item[1], true);
                        str = fp.ReadLine();
                        item = str.Split(',');
                        //1.01.05版
                        if (item[1].IndexOf("d") >= 0)
                        {
                            // A duration such as "2d 03:00:00" splits into "2" and " 03:00:00";
                            // the time part is parsed and the day count, taken from part dIndex (0
                            // from the caller), adds 2 days.
                            string[] _Time;
                            _Time = item[1].Split('d');
                            item2.MeasTime = TimeSpan.Parse(_Time[1]);
                            int.TryParse(_Time[dIndex].Replace("d", "").Trim(), out valIndex);
                            item2.MeasTime = item2.MeasTime + TimeSpan.FromDays(valIndex);
                        }
                        else
                        {
                            // A duration without a day count is parsed whole.
                            item2.MeasTime = TimeSpan.Parse(item[1]);
                        }

                        bool valueFlg = false;

                        int num3 = 0;

                        // A block with zero duration ends reading of this file; blocks before it
                        // are kept.
                        if (item2.MeasTime.TotalMilliseconds == 0)
                        {
                            break;
                        }

                        //ヘッダースキップ
                        int index = 0;
                        while (true)
                        {
                            // If the file ends inside a block, str is null, Split throws, and the
                            // empty outer catch ends the file with the records gathered so far.
                            str = fp.ReadLine();

                            if (str == "")
                            {
                                break;
                            }

                            item = str.Split(',');
                            //Over～Time/Bands@終了判定
                            if (index >= 9)
                            {
                                // Here the whole words "Over" and "Under" go to the trackers, not
                                // their first letters as in the Auto1 parsers.
                                if (item[0] == "Over")
                                {
                                    supData = item[1].Trim();
                                    _OverSupplementData.SupplementDataCheck(supData, "Over", item2.EventDateTime, cycleTime);
                                }
                                if (item[0] == "Under")
                                {
                                    supData = item[1].Trim();
                                    _UnderSupplementData.SupplementDataCheck(supData, "Under", item2.EventDateTime, cycleTime);
                                }

                                //Marker1 - Marker4
                                if (item[0] == "Marker")
                                {
                                    // A Marker line holds markers 1 to 4 in fields 1 to 4.
                                    _Marker1SupplementData.SupplementDataCheck(item[1], "1", item2.EventDateTime, cycleTime);
                                    _Marker2SupplementData.SupplementDataCheck(item[2], "2", item2.EventDateTime, cycleTime);
                                    _Marker3SupplementData.SupplementDataCheck(item[3], "3", item2.EventDateTime, cycleTime);
                                    _Marker4SupplementData.SupplementDataCheck(item[4], "4", item2.EventDateTime, cycleTime);
                                }
                            }
                            else
                            {
                                // Value columns start at 1 when the layout has a Sub entry and at
                                // 2 when it does not.
                                int baseInt = 1;

                                //1.01.05版
                                if (InformationData.DataItem.IsValid(DataAdditionKind.Sub) == false)
                                {
                                    baseInt = 2;
                                }

                                // num3 walks DataItem across all value lines of the block, one
                                // entry per column read, so the layout order must match the file's
                                // column order.
                                for (int num7 = baseInt; num7 < item.Count<string>(); num7++)
                                {
                                    DataAdditionKind lt = InformationData.DataItem[num3].Octave;

                                    //1/1oct, 1/3oct
                                    if ((DataAdditionKind.Oct_16 <= lt) && (lt <= DataAdditionKind.OctThird_20k))
                                    {
                                        // An octave band entry takes the value of the current
                                        // column.
                                        float value = Common.SingleParse(item[num7]);
                                        if (value != float.MinValue)
                                        {
                                            valueFlg = true;
                                        }
                                        item2.Add(InformationData.DataItem[num3].Index, lt, value);
                                    }
                                    // main
                                    else if (lt == DataAdditionKind.Main)
                                    {
                                        // A Main entry reads column 2, whatever the current column
                                        // is.
                                        float value = Common.SingleParse(item[2]);
                                        if (value != float.MinValue)
                                        {
                                            valueFlg = true;
                                        }
                                        item2.Add(InformationData.DataItem[num3].Index, lt, value);
                                    }
                                    // sub
                                    else if (lt == DataAdditionKind.Sub)
                                    {
                                        // A Sub entry reads column 1, whatever the current column
                                        // is.
                                        float value = Common.SingleParse(item[1]);
                                        if (value != float.MinValue)
                                        {
                                            valueFlg = true;
                                        }
                                        item2.Add(InformationData.DataItem[num3].Index, lt, value);
                                    }
                                    num3++;
                                }
                            }
                            index++;
                        }
                        // A block with no valid value keeps its start time but gets a zero
                        // duration.
                        if (valueFlg == false)
                        {
                            item2.MeasTime = new TimeSpan();
                        }

                        // EndDate is the block's start plus one sampling cycle, not plus the
                        // block's own duration.
                        InformationData.EndDate = item2.EventDateTime.AddMilliseconds(cycleTime);
                        AddItem(item2);
                        _LastDateTime = item2.EventDateTime;
                    }
                }
                catch (StoreDataException ex)
                {
                    // StoreDataException is thrown again; any other failure ends the file quietly
                    // and keeps the records gathered.
                    throw new StoreDataException(ex.StoreException);
                }
                catch
                {
                }
            }
            finally
            {
                // Same closing steps as the Auto1 parsers, except that StartDate is not taken from
                // the first record and keeps the header value.
                if (this.Count <= 0)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }

                if (fIndex == 0)
                {
                    if (_AS60NA28File.SaveToFile(TemporaryFileName, InformationData.DataType, InformationData.DataItem.Count, this.Count) == false)
                    {
                        throw new StoreDataException(StoreError.NonFile);
                    }
                }

                _NA28DataCount += this.Count;

                for (int num = 0; num < this.Count; num++)
                {
                    _AS60NA28File.WriteItem(this[num]);
                }

                _AS60NA28File.Flush();

                this.Clear();
                fp.Dispose();
            }

            return endFlg;
        }

        /// <summary>
        /// Block parser like ConversionAuto2Data for SLM machines: each of the first nine lines
        /// gives one or two values (Sub from column 1 when the Sub channel is on, then Main from
        /// column 2), a Ly line may add one more, and a zero duration does not end the file.
        /// </summary>
        private bool ConversionAuto2SLMData(string storeName, int dIndex, int fIndex)
        {
            if (fIndex == 0)
            {
                // The layout from GetLepDataKind, including any Ly entry, is built once from the
                // first file.
                this.GetLepDataKind(InformationData);
            }

            bool endFlg = false;

            string str;
            string[] item;
            int valIndex;

            StreamReader fp = new StreamReader(storeName);

            DateTime startTime = DateTime.Now;
            DateTime endTime = DateTime.Now;
            double cycleTime = InformationData.GetSamplingCycle;

            try
            {
                fp.ReadLine();  //1.03.05版
                fp.ReadLine();  //1.03.05版
                fp.ReadLine();  //1.03.05版
                fp.ReadLine();

                try
                {
                    string supData;

                    while (true)
                    {
                        StoreProcessing(ProcessType.FileRead, _NA28DataCount + this.Count, _DataCount);

                        AS60ConversionItem item2 = new AS60ConversionItem();

                        str = fp.ReadLine();
                        // The end of the file between blocks ends the loop normally.
                        if (str == null)
                        {
                            break;
                        }


                        item = str.Split(',');
                        item2.EventDateTime = Common.DateTimeParse(item[1], true);
                        str = fp.ReadLine();
                        item = str.Split(',');
                        //1.01.05版
                        if (item[1].IndexOf("d") >= 0)
                        {
                            // As in ConversionAuto2Data: "2d 03:00:00" gives 03:00:00 plus 2 days,
                            // with the day count taken from part dIndex.
                            string[] _Time;
                            _Time = item[1].Split('d');
                            item2.MeasTime = TimeSpan.Parse(_Time[1]);
                            int.TryParse(_Time[dIndex].Replace("d", "").Trim(), out valIndex);
                            item2.MeasTime = item2.MeasTime + TimeSpan.FromDays(valIndex);
                        }
                        else
                        {
                            item2.MeasTime = TimeSpan.Parse(item[1]);
                        }


                        bool valueFlg = false;

                        int num3 = 0;

                        //ヘッダースキップ
                        int index = 0;
                        while (true)
                        {
                            str = fp.ReadLine();

                            if (str == "")
                            {
                                break;
                            }

                            item = str.Split(',');
                            //Over～Time/Bands@終了判定
                            if (index >= 9)
                            {
                                //1.01.05版
                                if ((_LyType != "Off") && (item[0] == "Ly"))
                                {
                                    // The Ly value is in field 1 and uses the Ly entry that
                                    // GetSubChannelLyDataKind adds after all display kinds.
                                    float value = Common.SingleParse(item[1]);
                                    if (value != float.MinValue)
                                    {
                                        valueFlg = true;
                                    }
                                    item2.Add(InformationData.DataItem[num3].Index, InformationData.DataItem[num3].Octave, value);
                                    num3++;
                                }

                                // Over and under are on separate named lines here, each checked
                                // with the full word.
                                if (item[0] == "Over")
                                {
                                    supData = item[1].Trim();
                                    _OverSupplementData.SupplementDataCheck(supData, "Over", item2.EventDateTime, cycleTime);
                                }
                                if (item[0] == "Under")
                                {
                                    supData = item[1].Trim();
                                    _UnderSupplementData.SupplementDataCheck(supData, "Under", item2.EventDateTime, cycleTime);
                                }

                                //Marker1 - Marker4
                                if (item[0] == "Marker")
                                {
                                    // A Marker line holds markers 1 to 4 in fields 1 to 4.
                                    _Marker1SupplementData.SupplementDataCheck(item[1], "1", item2.EventDateTime, cycleTime);
                                    _Marker2SupplementData.SupplementDataCheck(item[2], "2", item2.EventDateTime, cycleTime);
                                    _Marker3SupplementData.SupplementDataCheck(item[3], "3", item2.EventDateTime, cycleTime);
                                    _Marker4SupplementData.SupplementDataCheck(item[4], "4", item2.EventDateTime, cycleTime);
                                }
                            }
                            else
                            {
                                // With the Sub channel on, each value line gives the Sub value in
                                // column 1 first, matching GetLepDataKind, which adds Sub before
                                // Main for each display kind.
                                if (_SubChannel)
                                {
                                    float value = Common.SingleParse(item[1]);
                                    if (value != float.MinValue)
                                    {
                                        valueFlg = true;
                                    }
                                    item2.Add(InformationData.DataItem[num3].Index, InformationData.DataItem[num3].Octave, value);
                                    num3++;
                                }

                                // The Main value is always in column 2 and uses the next layout
                                // entry.
                                float value2 = Common.SingleParse(item[2]);
                                if (value2 != float.MinValue)
                                {
                                    valueFlg = true;
                                }
                                item2.Add(InformationData.DataItem[num3].Index, InformationData.DataItem[num3].Octave, value2);
                                num3++;
                            }
                            index++;
                        }
                        // A block with no valid value gets a zero duration.
                        if (valueFlg == false)
                        {
                            item2.MeasTime = new TimeSpan();
                        }

                        // EndDate is the block's start plus one sampling cycle.
                        InformationData.EndDate = item2.EventDateTime.AddMilliseconds(cycleTime);
                        AddItem(item2);
                        _LastDateTime = item2.EventDateTime;
                    }
                }
                catch (StoreDataException ex)
                {
                    // StoreDataException is thrown again; any other failure, such as the file
                    // ending inside a block, ends the file and keeps the records gathered.
                    throw new StoreDataException(ex.StoreException);
                }
                catch
                {
                }
            }
            finally
            {
                // Same closing steps as ConversionAuto2Data: no rows throws NonFile, the first
                // file opens the writer, and every file appends and clears.
                if (this.Count <= 0)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }

                if (fIndex == 0)
                {
                    if (_AS60NA28File.SaveToFile(TemporaryFileName, InformationData.DataType, InformationData.DataItem.Count, this.Count) == false)
                    {
                        throw new StoreDataException(StoreError.NonFile);
                    }
                }

                _NA28DataCount += this.Count;

                for (int num = 0; num < this.Count; num++)
                {
                    _AS60NA28File.WriteItem(this[num]);
                }

                _AS60NA28File.Flush();

                this.Clear();
                fp.Dispose();
            }

            return endFlg;
        }


        /// <summary>
        /// ヘッダ情報の変換
        /// </summary>
        /// <param name="storeName">保存管理ファイル名</param>
        private void ConversionHeader(string storeName)
        {
            string str;
            string[] item;
            Dictionary<string, string> keyList = new Dictionary<string, string>();

            // The reader is released in the finally, whether parsing succeeds or not.
            StreamReader fp = new StreamReader(storeName);

            try
            {
                keyList.Clear();

                // Reads the whole file into a map from first field to trimmed second field;
                // one-field lines are ignored and a repeated first field throws.
                while (true)
                {
                    str = fp.ReadLine();

                    if (str == null)
                    {
                        break;
                    }

                    item = str.Split(',');

                    if (item.Length > 1)
                    {
                        keyList.Add(item[0], item[1].Trim());
                    }
                }

                string serialNumber;
                string storeModeName;
                string dataKind;
                string subFreq;
                string subTime;

                // No serial number is read from the header; "-" is stored instead.
                serialNumber = "-";

                // int.Parse throws on a non-numeric Index, which the catch reports as CheckOff.
                _IndexNumber = int.Parse(keyList[Index_Number]);             // インデックス番号
                _StoreNumber = keyList[Store_Name];                           // 計測ID

                // TryParse leaves the count at 0 when the text is not a number.
                long.TryParse(keyList[Data_Number], out _DataCount);         // データ総数
                long.TryParse(keyList[File_Number], out _FileMaxCount);       // ファイル総数

                // Base of the output name: the header file name without extension, plus "_Lp" or
                // "_Leq" below.
                storeModeName = Path.GetFileNameWithoutExtension(storeName);

                // Any other Store Mode value leaves MeasurementMode as it was and adds no suffix.
                if (keyList[Store_Mode] == AUTO1)
                {
                    storeModeName += "_" + StoreMeasurementMode.Lp.ToString();
                    InformationData.MeasurementMode = StoreMeasurementMode.Lp;           // 計測モード（Lp or Leq）
                }
                else if (keyList[Store_Mode] == AUTO2)
                {
                    storeModeName += "_" + StoreMeasurementMode.Leq.ToString();
                    InformationData.MeasurementMode = StoreMeasurementMode.Leq;           // 計測モード（Lp or Leq）
                }

                //Analysis_Mode
                dataKind = keyList[Analysis_Mode];

                //Sub_Channel
                if (keyList[Sub_Channel] != "OFF")
                {
                    // Only the exact text "OFF" leaves the Sub channel off.
                    _SubChannel = true;    // Channel
                }

                //sub系 代表
                subFreq = keyList[Sub_Frequency_Weighting];
                subTime = keyList[Sub_Time_Weighting];

                // NA28 unless AnalysisMode is "SLM"; DataConversion and the layout builders use
                // this to choose the SLM variants.
                InformationData.MachineName = MachineType.NA28;
                InformationData.AnalysisMode = dataKind;
                if (InformationData.AnalysisMode == SLMMode)
                {
                    InformationData.MachineName = MachineType.NA28SLM;
                }


                // Lp (Auto1) settings: one row per sample and a fixed sampling cycle.
                if (InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                {
                    //---- Lp -----

                    InformationData.MachineID = _IndexNumber.ToString();                                                    // 機器名
                    InformationData.SerialNumber = serialNumber;                                                           // シリアル番号
                    InformationData.StoreFolderName = Path.GetDirectoryName(storeName);                       // 保存フォルダ名
                    InformationData.StoreFileName = storeModeName;                                                          // 計測ファイル名
                    InformationData.AttributeFreq = keyList[Frequency_Weighting];                                           // 周波数補正
                    InformationData.AttributeTime = keyList[Time_Weighting];                                                // 時間補正

                    // Lp has no Ly setting, so Ly is always "Off" here.
                    _LyType = "Off";
                    InformationData.Ly = _LyType;                                                                                // LyタイプA/C/Z

                    // The Sample Time text passes through EditSamplingTime before it is stored as
                    // SamplingCycle.
                    InformationData.SamplingCycle = EditSamplingTime(Common.ReadDataNull(keyList[Sample_Time]));            // サンプリング周期
                    InformationData.StartDate = Common.DateTimeParse(keyList[Measure_Time_Start], true); // 計測開始日時
                    // EndDate starts at MaxValue and is replaced by the parsers as records are
                    // read.
                    InformationData.EndDate = DateTime.MaxValue;					                        　　        // 計測終了日時
                    // Seeds the running Auto1 time stamp; only the Lp branch sets it.
                    _EvntsDateTime = InformationData.StartDate;
                    InformationData.MeasurementTime = keyList[Measure_Time];                                                // 計測時間
                    // Lp files have no measurement interval.
                    InformationData.IntervalTime = "Off";                                                                   // 計測インターバル

                    InformationData.Sub_Frequency = subFreq;                                                                   // 周波数補正
                    InformationData.Sub_Time = subTime;                                                                      // 時間補正

                    // Band settings copy the main channel's frequency and time weighting.
                    InformationData.Band_Frequency = InformationData.AttributeFreq;                                                                   // 周波数補正
                    InformationData.Band_Time = InformationData.AttributeTime;                                                                      // 時定数補正
                }
                else
                {
                    //---- Leq -----

                    InformationData.MachineID = _IndexNumber.ToString();                                                    // 機器名
                    InformationData.SerialNumber = serialNumber;                                                           // シリアル番号
                    InformationData.StoreFolderName = Path.GetDirectoryName(storeName);                       // 保存フォルダ名
                    InformationData.StoreFileName = storeModeName;                                                          // 計測ファイル名
                    InformationData.AttributeFreq = keyList[Frequency_Weighting];                                           // 周波数補正
                    InformationData.AttributeTime = keyList[Time_Weighting];                                                // 時間補正

                    // Percentile settings N1 to N5 are kept as the header text.
                    InformationData.LN1 = keyList[Time_Rate_1];
                    InformationData.LN2 = keyList[Time_Rate_2];
                    InformationData.LN3 = keyList[Time_Rate_3];
                    InformationData.LN4 = keyList[Time_Rate_4];
                    InformationData.LN5 = keyList[Time_Rate_5];
                    if (_SubChannel)
                    {
                        _LyType = keyList[Ly_Type];			                                                    // サブチャンネルLy
                        // Set to "Off" because the Ly code compares against "Off" with that case.
                        if (_LyType == "OFF") _LyType = "Off";
                    }
                    else
                    {
                        _LyType = "Off";
                    }
                    InformationData.Ly = _LyType;

                    // Leq has no fixed sampling cycle; each block carries its own duration.
                    InformationData.SamplingCycle = "Off";    // サンプリング周期
                    // Count and unit are joined with one space, so "10" and "min" give "10 min".
                    InformationData.TimeSetting = Common.ReadDataNull(keyList[TimeSetting_Num]) + " " + Common.ReadDataNull(keyList[TimeSetting_Unit]);
                    InformationData.StartDate = Common.DateTimeParse(keyList[Measure_Time_Start], true); // 計測開始日時
                    InformationData.EndDate = DateTime.MaxValue;					                        　　        // 計測終了日時
                    // The interval comes from Time Trigger Interval only when Trigger is not
                    // exactly "OFF".
                    if (keyList[TimerTrigger] == "OFF")
                    {
                        InformationData.IntervalTime = "Off";               // 計測インターバル
                    }
                    else
                    {
                        InformationData.IntervalTime = Common.ReadDataNull(keyList[Timer_Auto_Interval]);               // 計測インターバル
                    }

                    InformationData.Sub_Frequency = subFreq;                                                                   // 周波数補正
                    InformationData.Sub_Time = subTime;                                                                      // 時間補正

                    InformationData.Band_Frequency = InformationData.AttributeFreq;                                                                   // 周波数補正
                    InformationData.Band_Time = InformationData.AttributeTime;                                                                      // 時定数補正
                }

                // The temporary output is the constructor's time-stamped path plus ".dat".
                string temp_file_Name = _TempFileSaveName + ".dat";
                TemporaryFileName = temp_file_Name;

                // A fresh writer and a zero count for each header read, so the first data file
                // starts a new output.
                _AS60NA28File = new AS60ConversionWriteFile();
                _NA28DataCount = 0;
            }
            catch
            {
                // Any exception in this block, such as a missing or repeated key or a bad Index,
                // becomes StoreError.CheckOff.
                throw new StoreDataException(StoreError.CheckOff);
            }
            finally
            {
                fp.Dispose();
            }
        }

        /// <summary>
        /// Called after the last data file: each tracker first finalizes with
        /// LastSupplementDataCheck, then its SupplementList goes to CopyTo of the matching
        /// InformationData list, so the handover happens only after finalizing.
        /// </summary>
        private void SupDataLastCheck()
        {

            _OverSupplementData.LastSupplementDataCheck();
            InformationData.OverDataList.CopyTo(_OverSupplementData.SupplementList);

            _UnderSupplementData.LastSupplementDataCheck();
            InformationData.UnderDataList.CopyTo(_UnderSupplementData.SupplementList);

            _Marker1SupplementData.LastSupplementDataCheck();
            InformationData.Marker1List.CopyTo(_Marker1SupplementData.SupplementList);

            _Marker2SupplementData.LastSupplementDataCheck();
            InformationData.Marker2List.CopyTo(_Marker2SupplementData.SupplementList);

            _Marker3SupplementData.LastSupplementDataCheck();
            InformationData.Marker3List.CopyTo(_Marker3SupplementData.SupplementList);

            _Marker4SupplementData.LastSupplementDataCheck();
            InformationData.Marker4List.CopyTo(_Marker4SupplementData.SupplementList);
        }

        /// <summary>
        /// ファイル名の取得
        /// </summary>
        /// <param name="index">計測ファイル名</param>
        /// <param name="value">計測モード</param>
        /// <returns>ファイル名</returns>
        private string GetStoreFileName(int index, StoreMeasurementMode value)
        {
            // Index 7 in Leq mode gives "AU2_0007.rnd"; the 0000 format pads to four digits but
            // keeps more, so 12345 gives "AU1_12345.rnd".
            string str = "AU1_";

            //計測モード
            if (value == StoreMeasurementMode.Lp)
            {
                str = "AU1_";      //[Auto1]モード
            }
            else
            {
                str = "AU2_";      //[Auto2]モード
            }

            str += string.Format("{0:0000}", index) + ".rnd";

            return str;
        }

        /// <summary>
        /// Leq計測モードのDataKindを取得する
        /// </summary>
        /// <param name="info">変換情報</param>
        private void GetLepDataKind(AS60ConversionInformation info)
        {
            // The layout is built in dKind and handed to DataItem at the end.
            DisplayData dKind = new DisplayData();
            DataKind mainKind, subKind;
            DataAdditionKind[] oCtaveList;

            // SLM layout: for each display kind, Sub (when on) then Main. Band layout: the same,
            // then Main's octave bands.
            if (info.AnalysisMode == SLMMode)
            {
                //1/1oct、1/3oct無し(SLMモード chenge)
                foreach (DataDisplayKind ddKind in CommonConst.DataDisplayList)
                {
                    // Main and Sub kinds come from each channel's frequency and time weighting for
                    // this display kind.
                    mainKind = Common.GetDataKindIndex(info.MachineName, info.AttributeFreq, info.AttributeTime, ddKind);
                    subKind = Common.GetDataKindIndex(info.MachineName, info.Sub_Frequency, info.Sub_Time, ddKind);

                    //Sub
                    if (_SubChannel)
                    {
                        dKind.Add(subKind, DataAdditionKind.Sub);
                    }
                    dKind.Add(mainKind, DataAdditionKind.Main);
                }

                // The Ly entry goes after all display kinds and may set _LyType back to "Off".
                if (_SubChannel)
                {
                    this.GetSubChannelLyDataKind(info, _LyType, ref dKind);
                }
            }
            else
            {
                //1/1oct、1/3oct有り
                foreach (DataDisplayKind ddKind in CommonConst.DataDisplayList)
                {
                    mainKind = Common.GetDataKindIndex(info.MachineName, info.AttributeFreq, info.AttributeTime, ddKind);
                    subKind = Common.GetDataKindIndex(info.MachineName, info.Sub_Frequency, info.Sub_Time, ddKind);
                    // Octave1List stays the default when AnalysisMode matches none of the three
                    // names.
                    oCtaveList = CommonConst.Octave1List;
                    if (info.AnalysisMode == "1/1oct")
                    {
                        oCtaveList = CommonConst.Octave1List;
                    }
                    else if (info.AnalysisMode == "1/3oct")
                    {
                        oCtaveList = CommonConst.Octave3List;
                    }
                    else if (info.AnalysisMode == "1/1&1/3oct")
                    {
                        oCtaveList = CommonConst.OctaveAllList;
                    }

                    //Sub
                    if (_SubChannel)
                    {
                        dKind.Add(subKind, DataAdditionKind.Sub);
                    }

                    dKind.Add(mainKind, DataAdditionKind.Main);
                    foreach (DataAdditionKind oKind in oCtaveList)
                    {
                        // POA entries of the band lists are left out of the layout.
                        if (oKind != DataAdditionKind.POA)
                        {
                            dKind.Add(mainKind, oKind);
                        }
                    }
                }
            }

            // The entry order set here is the order in which the Auto2 parsers read values.
            info.DataItem.Assign(dKind);

        }

        /// <summary>
        /// Lp計測モードのDataKindを取得する
        /// </summary>
        /// <param name="info">変換情報</param>
        private void GetLpDataKind(AS60ConversionInformation info, bool slmMode)
        {
            // The layout is built in dKind and handed to DataItem at the end.
            DisplayData dKind = new DisplayData();

            // SLM: main channel only, with its eq, max and min kinds.
            if (slmMode)
            {
                GetChannelDataKind(info.AttributeFreq, info.AttributeTime, DataAdditionKind.Main, slmMode, ref dKind);
            }
            else
            {
                //Sub
                if (_SubChannel)
                {
                    // Sub goes first, matching column 0 that ConversionAuto1Data reads for it.
                    GetChannelDataKind(info.Sub_Frequency, info.Sub_Time, DataAdditionKind.Sub, slmMode, ref dKind);
                }

                GetChannelDataKind(info.AttributeFreq, info.AttributeTime, DataAdditionKind.Main, slmMode, ref dKind);

                // Octave bands are stored under the main time-weighted kind; A and F give "LAF".
                DataKind lxx = Common.StringToDataKind("L" + info.AttributeFreq + info.AttributeTime);

                DataAdditionKind[] oCtaveList = CommonConst.Octave1List;
                // Octave1List stays the default when AnalysisMode matches none of the three names.
                if (info.AnalysisMode == "1/1oct")
                {
                    oCtaveList = CommonConst.Octave1List;
                }
                else if (info.AnalysisMode == "1/3oct")
                {
                    oCtaveList = CommonConst.Octave3List;
                }
                else if (info.AnalysisMode == "1/1&1/3oct")
                {
                    oCtaveList = CommonConst.OctaveAllList;
                }

                foreach (DataAdditionKind oKind in oCtaveList)
                {
                    // POA entries of the band lists are left out of the layout.
                    if (oKind != DataAdditionKind.POA)
                    {
                        dKind.Add(lxx, oKind);
                    }
                }
            }
            info.DataItem.Assign(dKind);

        }

        /// <summary>
        /// Adds the Sub kind named "L" + frequency + time, such as "LZS" for Z and S, when the Sub
        /// channel is on.
        /// </summary>
        private void GetSubChannelDataKind(string frequency, string time, ref DisplayData dataKindList)
        {
            string subDataKind = "L" + frequency + time;

            if (_SubChannel)
            {
                DataKind subKind = Common.StringToDataKind(subDataKind);
                dataKindList.Add(subKind, DataAdditionKind.Sub);
            }
        }



        private void GetChannelDataKind(string frequency, string time, DataAdditionKind setChannel,bool slmMode, ref DisplayData dataKindList)
        {
            //Main
            if (frequency == "A")
            {
                //A
                if (time == "F")
                {
                    //F
                    dataKindList.Add(DataKind.LAF, setChannel);
                    // In SLM mode the eq, max and min kinds follow the base kind for the same
                    // channel.
                    if (slmMode)
                    {
                        dataKindList.Add(DataKind.LAeq, setChannel);
                        dataKindList.Add(DataKind.LAFmax, setChannel);
                        dataKindList.Add(DataKind.LAFmin, setChannel);
                    }
                }
                else if (time == "S")
                {
                    //S
                    dataKindList.Add(DataKind.LAS, setChannel);
                    if (slmMode)
                    {
                        dataKindList.Add(DataKind.LAeq, setChannel);
                        dataKindList.Add(DataKind.LASmax, setChannel);
                        dataKindList.Add(DataKind.LASmin, setChannel);
                    }
                }
                else if (time == "I")
                {
                    //I
                    dataKindList.Add(DataKind.LAI, setChannel);
                    if (slmMode)
                    {
                        dataKindList.Add(DataKind.LAeq, setChannel);
                        dataKindList.Add(DataKind.LAImax, setChannel);
                        dataKindList.Add(DataKind.LAImin, setChannel);
                    }
                }
                else if (time == "10ms")
                {
                    //10ms
                    dataKindList.Add(DataKind.LA10ms, setChannel);
                    if (slmMode)
                    {
                        dataKindList.Add(DataKind.LAeq, setChannel);
                        dataKindList.Add(DataKind.LA10msmax, setChannel);
                        dataKindList.Add(DataKind.LA10msmin, setChannel);
                    }
                }
            }

            // C weighting follows the same pattern as A.
            if (frequency == "C")
            {
                //C
                if (time == "F")
                {
                    //F
                    dataKindList.Add(DataKind.LCF, setChannel);
                    if (slmMode)
                    {
                        dataKindList.Add(DataKind.LCeq, setChannel);
                        dataKindList.Add(DataKind.LCFmax, setChannel);
                        dataKindList.Add(DataKind.LCFmin, setChannel);
                    }
                }
                else if (time == "S")
                {
                    //S
                    dataKindList.Add(DataKind.LCS, setChannel);
                    if (slmMode)
                    {
                        dataKindList.Add(DataKind.LCeq, setChannel);
                        dataKindList.Add(DataKind.LCSmax, setChannel);
                        dataKindList.Add(DataKind.LCSmin, setChannel);
                    }
                }
                else if (time == "I")
                {
                    //I
                    dataKindList.Add(DataKind.LCI, setChannel);
                    if (slmMode)
                    {
                        dataKindList.Add(DataKind.LCeq, setChannel);
                        dataKindList.Add(DataKind.LCImax, setChannel);
                        dataKindList.Add(DataKind.LCImin, setChannel);
                    }
                }
                else if (time == "10ms")
                {
                    //10ms
                    dataKindList.Add(DataKind.LC10ms, setChannel);
                    if (slmMode)
                    {
                        dataKindList.Add(DataKind.LCeq, setChannel);
                        dataKindList.Add(DataKind.LC10msmax, setChannel);
                        dataKindList.Add(DataKind.LC10msmin, setChannel);
                    }
                }
            }

            // Z weighting follows the same pattern as A.
            if (frequency == "Z")
            {
                //Z
                if (time == "F")
                {
                    //F
                    dataKindList.Add(DataKind.LZF, setChannel);
                    if (slmMode)
                    {
                        dataKindList.Add(DataKind.LZeq, setChannel);
                        dataKindList.Add(DataKind.LZFmax, setChannel);
                        dataKindList.Add(DataKind.LZFmin, setChannel);
                    }
                }
                else if (time == "S")
                {
                    //S
                    dataKindList.Add(DataKind.LZS, setChannel);
                    if (slmMode)
                    {
                        dataKindList.Add(DataKind.LZeq, setChannel);
                        dataKindList.Add(DataKind.LZSmax, setChannel);
                        dataKindList.Add(DataKind.LZSmin, setChannel);
                    }
                }
                else if (time == "I")
                {
                    //I
                    dataKindList.Add(DataKind.LZI, setChannel);
                    if (slmMode)
                    {
                        dataKindList.Add(DataKind.LZeq, setChannel);
                        dataKindList.Add(DataKind.LZImax, setChannel);
                        dataKindList.Add(DataKind.LZImin, setChannel);
                    }
                }
                else if (time == "10ms")
                {
                    //10ms
                    dataKindList.Add(DataKind.LZ10ms, setChannel);
                    if (slmMode)
                    {
                        dataKindList.Add(DataKind.LZeq, setChannel);
                        dataKindList.Add(DataKind.LZ10msmax, setChannel);
                        dataKindList.Add(DataKind.LZ10msmin, setChannel);
                    }
                }
            }
        }


        /// <summary>
        /// サブチャンネルのLYのDataKindを取得する
        /// </summary>
        /// <param name="info"></param>
        /// <param name="lyString"></param>
        /// <param name="dataKindList"></param>
        private void GetSubChannelLyDataKind(AS60ConversionInformation info, string lyString, ref DisplayData dataKindList)
        {
            // Starts from the Sub kind name; A and F give "LAF".
            string subDataKind = "L" + info.Sub_Frequency + info.Sub_Time;

            if (_LyType != "Off")
            {
                // Leq gives "L" + frequency + "eq", so A gives "LAeq".
                if (_LyType == "Leq")
                {
                    subDataKind = "L" + info.Sub_Frequency + "Leq".Substring(1, 2);
                }
                else if (_LyType == "Ltm5")
                {
                    // Ltm5 gives "L" + frequency + "tm5", so A gives "LAtm5".
                    subDataKind = "L" + info.Sub_Frequency + "Ltm5".Substring(1, 3);
                }
                else if (_LyType == "Lpeak")
                {
                    // Lpeak gives "L" + frequency + "peak", so A gives "LApeak".
                    subDataKind = "L" + info.Sub_Frequency + "Lpeak".Substring(1, 4);
                }
                else if (_LyType == "Lmax")
                {
                    // Lmax adds "max" to the Sub kind name, so "LAF" becomes "LAFmax".
                    subDataKind += "Lmax".Substring(1, 3);
                }

                DataKind subKind = Common.StringToDataKind(subDataKind);
                // Added as the Ly entry only if not already in the list; otherwise _LyType becomes
                // "Off", so the Auto2 SLM parser reads no Ly value for an entry that was never
                // added.
                if (dataKindList.IsValid(subKind) == false)
                {
                    dataKindList.Add(subKind, DataAdditionKind.Ly);
                }
                else
                {
                    _LyType = "Off";
                }
            }
        }

        /// <summary>
        /// サンプリング周期の編集
        /// </summary>
        /// <param name="value">サンプリング周期</param>
        /// <returns>サンプリング周期</returns>
        private string EditSamplingTime(string value)
        {
            int num;
            string str2 = "";

            // The two Leq sampling texts are returned unchanged, with no space added.
            if (value == "Leq,1sec")
            {
                str2 = value;
            }
            //1.01.05版
            else if (value == "Leq_1s")
            {
                str2 = value;
            }
            else
            {
                // The space goes before the first non-digit. "100ms" gives "100 ms", "1s" gives
                // "1 s" and "1min" gives "1 min". An all-digit value returns "". A value starting
                // with a non-digit gets a leading space.
                for (num = 0; num < value.Length; num++)
                {
                    if (char.IsNumber(value[num]) == false)
                    {
                        str2 = value.Substring(0, num) + " " + value.Substring(num);
                        break;
                    }
                }
            }
            return str2;
        }
    }
}
