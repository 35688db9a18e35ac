/*
 * Converts a numbered series of viewer CSV exports into one temporary data file per channel.
 * DataConversion checks whether the chosen file name ends in a three-digit index and, if so, walks
 * the series. ConversionHeaderData parses the first file: it reads the fixed header block, creates
 * one AS60ConversionData per channel in _Items, reads the rows, and opens one writer per channel
 * in _AS60DA40File. ConversionData then adds the rows of each later file through those same open
 * writers, carrying on the shared sample clock _EventsDate and the running row total
 * _DA40DataCount, so it must only run after the header pass. At the end DataConversion writes the
 * final count into each file and closes the writers.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Drameza.ELVERIX.AS60;


namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 小野測器 DA-40 Viewerの変換
    /// </summary>
    public class DA40ViewerConversion : ConversionList
    {
        #region Constant

        //ファイルの終端文字定数
        private const string EOFString = "end of data";
        //プロダクト名
        private const string ProductName = "DA-40";
        //日時のデフォルト値
        private const string ElapseStartDateTime = "2000/01/01 00:00:00";

        #endregion

        #region Field

        /// <summary>
        /// ファイルのリスト
        /// </summary>
        private List<string> FileList = new List<string>();
        /// <summary>
        /// イベント開始日時
        /// </summary>
        private DateTime _EventsDate;
        /// <summary>
        /// サンプリング周期(ms)
        /// </summary>
        private double _SamplingCycle;
        /// <summary>
        /// サンプリング周波数加算値(tick)
        /// </summary>
        private long _AddSampling;
        /// <summary>
        /// チャンネル数
        /// </summary>
        private int _ChMaxCount;
        /// <summary>
        /// ビュアーファイルの１ファイル目データ種別
        /// </summary>
        private DataKind[] _DataKind = new DataKind[10];
        /// <summary>
        /// ビュアーファイルの２ファイル目以降のデータ種別
        /// </summary>
        private DataKind _DA40DataKind;
        /// <summary>
        /// 一時ファイル作成用配列
        /// </summary>
        private AS60ConversionWriteFile[] _AS60DA40File = new AS60ConversionWriteFile[8];
        /// <summary>
        /// １ファイル目率のDataCount
        /// </summary>
        private long _DA40DataCount;
        /// <summary>
        /// ビュアーデータのトータルデータ数
        /// </summary>
        private long _DataCount;
        /// <summary>
        /// ビュアーデータの一時ファイル名
        /// </summary>
        private string _TempFileSaveName;

        #endregion

        #region Method
      
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DA40ViewerConversion()
        {         
            //初期化
            _EventsDate = DateTime.MinValue;
            // Channel j later gets this base name plus a two-digit index and ".dat", so channel 3
            // writes to the base name followed by "03.dat" in the system temp folder.
            _TempFileSaveName = Path.Combine(SystemFolderReplace.Instance().TempFolder, "DA40Temp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
        }

        /// <summary>
        /// ビュアーデータ変換
        /// </summary>
        /// <param name="storeName">保存データ名（ビュアー）</param>
        /// <returns>終端到達可否（True：終端到達、False：データなし）</returns>
        public override bool DataConversion(string storeName)
        {
            string dirPath, file, strInt, filepath1;
            int i;
            // Nothing assigns this after this line, so the method returns false. The end-of-data
            // results of the per-file parsers only decide when the file loop stops.
            bool retEnd = false;

            //ファイル名の生成
            file = Path.GetFileNameWithoutExtension(storeName);
            dirPath = Path.GetDirectoryName(storeName);

            //名前部分の数字部分のチェック
            bool error = true;
            try{
                // Substring throws for names shorter than three characters and int.Parse throws
                // for non-digits. Either failure clears the flag, so the file is treated as a
                // single file.
                strInt = file.Substring(file.Length - 3, 3);
                int.Parse(strInt);
            }catch{
                error = false;
            }
            try{
                //数字部分が連番の場合（３ファイル以上）
                if (error)
                {
                    string fileVal = file.Substring(0, file.Length - 3) + "*.csv";
                    // The wildcard matches any CSV whose name starts with the prefix, not only
                    // three-digit indices, and each match adds one to the number of files tried.
                    foreach (string bar in Directory.GetFiles(dirPath, fileVal))
                    {
                        FileList.Add(bar);
                    }
                    // After sorting, only Count is used below. The paths opened are rebuilt from
                    // the prefix and the index.
                    FileList.Sort();
                    // A single match means the chosen file is the whole series, so only the header
                    // parser runs, on the chosen path.
                    if (FileList.Count == 1)
                    {
                        ConversionHeaderData(storeName);
                    }
                    else
                    {
                        file = file.Substring(0, file.Length - 3);
                        // Files are opened by rebuilding the name as prefix plus a three-digit
                        // index. FileList only sets how many indices are tried, so three matches
                        // read rec000, rec001 and rec002, or rec001 to rec003 when there is no 000 file.
                        int start = File.Exists(dirPath + "\\" + file + "000.csv") ? 0 : 1;
                        for (i = 0; i < FileList.Count; i++)
                        {                           
                            filepath1 = dirPath + "\\" + file + (i + start).ToString("000") + ".csv";

                            // Index 0 carries the header. If the first file does not exist, the file
                            // the user chose is parsed as the header file instead.
                            if (i == 0)
                            {
                                if (File.Exists(filepath1))
                                {
                                    // A true result means the end marker or an all-comma row was
                                    // found, so no later files are read.
                                    if (ConversionHeaderData(filepath1))
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    if (ConversionHeaderData(storeName))
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // The loop index is passed as the file number. A true result stops
                                // the series at this file even if more files match.
                                if (ConversionData(filepath1, i))
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    //一つしかファイルがないとみなす
                    ConversionHeaderData(storeName);
                }
            }
            catch (StoreDataException seExp)
            {
                // Every channel writer is opened in ConversionHeaderData's finally block, so each
                // writer is closed before the error is raised again. The code of a
                // StoreDataException is kept, and any other exception becomes CheckOff.
                for (i = 0; i < _Items.Count; i++)
                {
                    _AS60DA40File[i].Close();
                }
                throw new StoreDataException(seExp.StoreException);
            }
            catch
            {
                for (i = 0; i < _Items.Count; i++)
                {
                    _AS60DA40File[i].Close();
                }
                throw new StoreDataException(StoreError.CheckOff);
            }

            // This is the normal path. _DA40DataCount now holds the rows summed over all files,
            // and it is written back into each file only when at least one row was read. Closing
            // releases the writers left open by the header pass.
            for (i = 0; i < _Items.Count; i++)
            {
                if (_DA40DataCount > 0)
                {
                    _AS60DA40File[i].DataCountReWrite(_DA40DataCount);
                }
                _AS60DA40File[i].Close();
            }

            return retEnd;
        }
        
        /// <summary>
        /// ビュアーのヘッダデータ解析
        /// </summary>
        /// <param name="storeName">保存データ名</param>
        /// <returns>終端到達可否（True：終端到達、False：データ無し）</returns>
        private bool ConversionHeaderData( string storeName)
        {
            #region HeaderNameList

            // The header is read by position: line i is matched against entry i of this list, not
            // against its own text. So the "Ch:" line must be the eleventh line and the "Unit:"
            // line the seventeenth. Empty entries stand for separator lines.
            string[] headerNameList = new string[]{
			  "",
			  "Original File Name:",
			  "Product Name:",
			  "Index:",
			  "Start Time (date time):", "End Time:", "Recording Time:",
			  "Sampling Frequency [Hz]:",
			  "",
			  "Graph:", "Ch:", "Input:", "Input Range:", "HPF:", "LPF:", "Overload:",
			  "Unit:", "Value Per Bit:", "dB Reference:","Frequency Weighting:" , "Time Weighting:", "Data Interval [s]:",
			  ""
            };
            #endregion

            // This maps each header line's first field to its second field only. Header values
            // that differ per channel, such as the weightings, therefore come from the first
            // channel's column for every channel.
            Dictionary<string, string> headerData = new Dictionary<string, string>();

            string buf;
            int m;
            string fileVal;
            float cVal;

            string dirPath = Path.GetDirectoryName(storeName);
            string file = Path.GetFileName(storeName);
            string scDateTime = ElapseStartDateTime;
            DataKind[] dataKindTemp = new DataKind[10];

            //チャンネルの計算
            _ChMaxCount = 0;
            // The same reader goes on from the header block straight into the data rows.
            using (StreamReader setStream = new StreamReader(storeName))
            {
                try
                {
                    for (int i = 0; i < headerNameList.Length; i++)
                    {
                        // Exactly one line is read per list entry. A file with fewer lines makes
                        // ReadLine return null, and the resulting exception ends as CheckOff.
                        buf = setStream.ReadLine().Replace("\"", "");
                        string[] hedVals = buf.Split(new char[] { ',' });
                        // Lines with a single field, such as blank separators, are skipped and not
                        // stored in headerData.
                        if (hedVals.Length > 1)
                        {
                            if (headerNameList[i] == headerNameList[10])
                            {
                                // The first field is the label, so a "Ch:" line with three names
                                // after it gives three channels. Each channel's file name is the
                                // source name, an underscore and the channel name.
                                _ChMaxCount = hedVals.Length - 1;

                                for (m = 0; m < _ChMaxCount; m++)
                                {
                                    AS60ConversionData item = new AS60ConversionData();
                                    item.InformationData.StoreFolderName = dirPath;
                                    item.InformationData.StoreFileName = (Path.GetFileNameWithoutExtension(file) + "_" + hedVals[1 + m]);
                                    item.InformationData.MachineName = MachineType.DA40Viewer;
                                    _Items.Add(item);
                                }
                            }
                            else if (headerNameList[i] == headerNameList[16])
                            {
                                m = 0;
                                foreach (string v in hedVals)
                                {
                                    // The label field is skipped, so m advances once per channel
                                    // column. A value of "dB" marks a level channel, and any other
                                    // value is kept as that channel's engineering unit.
                                    if (v != headerNameList[i])
                                    {
                                        if (v != "dB")
                                        {
                                            _Items[m].InformationData.AnotherUnit = v;
                                            _Items[m].InformationData.DataType = StoreDataType.EU;
                                            _DA40DataKind = DataKind.EU;
                                        }
                                        else
                                        {
                                            _Items[m].InformationData.DataType = StoreDataType.dB;
                                        }
                                        m++;
                                    }
                                }
                            }
                            // A repeated label makes Add throw, and the catch below turns that
                            // into CheckOff.
                            headerData.Add(hedVals[0], hedVals[1]);
                        }
                    }

                    // A missing "Recording Time:" or "Data Interval [s]:" entry throws
                    // KeyNotFoundException, which also ends as CheckOff. The interval is given in
                    // seconds and is stored in milliseconds, so 0.1 becomes 100.
                    TimeSpan tsTime = GetRecordingTime(headerData[headerNameList[6]]);
                    _SamplingCycle = double.Parse(headerData[headerNameList[21]]);
                    _SamplingCycle = _SamplingCycle * 1000;

                    // A missing start time falls back to the default date and time constant
                    // instead of failing.
                    try
                    {
                        scDateTime = headerData[headerNameList[4]];
                    }
                    catch
                    {
                        scDateTime = ElapseStartDateTime;
                    }

                    for (m = 0; m < _ChMaxCount; m++)
                    {
                        try
                        {
                            _Items[m].InformationData.MachineID = headerData[headerNameList[3]];
                        }
                        catch
                        {
                            _Items[m].InformationData.MachineID = "";
                        }

                        if (_Items[m].InformationData.DataType == StoreDataType.dB)
                        {
                            _Items[m].InformationData.AttributeFreq = headerData[headerNameList[19]];
                            _Items[m].InformationData.AttributeTime = headerData[headerNameList[20]];
                            // Only this fixed set of frequency-weighting names is accepted for dB
                            // channels. Any other name rejects the file.
                            if (_Items[m].InformationData.AttributeFreq != "A" && _Items[m].InformationData.AttributeFreq != "C" && _Items[m].InformationData.AttributeFreq != "G"
                                && _Items[m].InformationData.AttributeFreq != "FLAT" && _Items[m].InformationData.AttributeFreq != "LV(Vertical)" && _Items[m].InformationData.AttributeFreq != "LV(Horizontal)"
                                && _Items[m].InformationData.AttributeFreq != "CA" && _Items[m].InformationData.AttributeFreq != "Wk" && _Items[m].InformationData.AttributeFreq != "Wd" && _Items[m].InformationData.AttributeFreq != "Wh")
                            {
                                throw new StoreDataException(StoreError.CheckOff);
                            }
                            // GetDataKind fills the shared _DataKind array, and only its first
                            // entry becomes the channel's display kind.
                            DataKindConversion.GetDataKind(MachineType.DA40Viewer, StoreMeasurementMode.Lp, _Items[m].InformationData.AttributeFreq,
                                                                                           _Items[m].InformationData.AttributeTime, "", _DataKind);
                            dataKindTemp[0] = _DataKind[0];
                            _Items[m].InformationData.InitDisplayData(dataKindTemp);
                        }
                        else
                        {
                            dataKindTemp[0] = DataKind.EU;
                            _Items[m].InformationData.InitDisplayData(dataKindTemp);
                        }
                        _Items[m].InformationData.StartDate = Common.DateTimeParse(scDateTime, true);
                        _Items[m].InformationData.SamplingCycle = Common.ReadDataNull(headerData[headerNameList[21]]);
                        _Items[m].InformationData.MeasurementTime = Common.ReadDataNull(headerData[headerNameList[6]]);
                    }

                    //イベント開始日時の初期化
                    _EventsDate = Common.DateTimeParse(scDateTime, true);
                    //サンプリング周波数加算値(tick)
                    _AddSampling = (long)(_SamplingCycle * 1000) * 10;
                    //トータルデータ数
                    _DataCount = (long)((double)(tsTime.Ticks / _AddSampling));

                    while (true)
                    {
						// The rows taken from this file so far and the expected total are passed
						// to StoreProcessing on every line, including blank ones.
						StoreProcessing(ProcessType.FileRead, _Items[0].Count, _DataCount);

						buf = setStream.ReadLine();

                        if (buf == null)
                        {
                            // Running out of lines without an end marker returns false. In a
                            // series, that lets the next file be read.
                            return false;
                        }

                        buf = buf.Replace("\"", "");

                        if (buf == EOFString)
                        {
                            return true;
                        }

                        if (buf == "")
                        {
                            continue;
                        }

                        // A row that holds only three or seven commas counts as the end of the
                        // data, the same as the end marker.
                        if (buf == ",,," || buf == ",,,,,,,")
                        {
                            return true;
                        }

                        string[] bufs = buf.Split(new char[] { ',' });

                        for (m = 0; m < _ChMaxCount; m++)
                        {
                            AS60ConversionItem item = new AS60ConversionItem();
                            // Column 0 is not read, and channel m takes column m + 1. A row with
                            // fewer columns than channels throws, and the error becomes CheckOff.
                            fileVal = bufs[m + 1];
                            cVal = float.Parse(fileVal);
                            if (_Items[m].InformationData.DataType == StoreDataType.dB)
                            {
                                // dB values outside -500 to 500 reject the whole file.
                                if (cVal > 500 || cVal < -500)
                                {
                                    throw new StoreDataException(StoreError.CheckOff);
                                }
                            }
                            // Every channel's sample in a row shares the same timestamp. EndDate
                            // always points one interval past the latest sample.
                            item.EventDateTime = _EventsDate;
                            item.MeasTime = TimeSpan.FromTicks(_AddSampling);
                            item.Add(_DA40DataKind, cVal);

                            _Items[m].AddItem(item);
                            _Items[m].InformationData.EndDate = _EventsDate.AddTicks(_AddSampling);
                        }
                        // The clock moves forward once per row, after all channels have been
                        // added.
                        this._EventsDate = this._EventsDate.AddTicks(_AddSampling);
                    }
                }
                catch (StoreDataException seExp)
                {
                    throw new StoreDataException(seExp.StoreException);
                }
                catch
                {
                    throw new StoreDataException(StoreError.CheckOff);
                }
                finally
                {
                    //一時ファイル保存
                    for (int j = 0; j < _Items.Count; j++)
                    {
                        // The finally block runs on every exit, including the end-marker returns.
                        // So the writers always exist once this method has been entered, which the
                        // later appends and the closes in DataConversion depend on.
                        fileVal = _TempFileSaveName + j.ToString("00") + ".dat";
                        _Items[j].TemporaryFileName = fileVal;
                        _AS60DA40File[j] = new AS60ConversionWriteFile();
                    }
                    for (int j = 0; j < _Items.Count; j++)
                    {
                        fileVal = _Items[j].TemporaryFileName;
                        // A failed open raises NonFile. The writers are flushed but left open so
                        // that ConversionData can add the rows of later files to them.
                        if (!_AS60DA40File[j].SaveToFile(fileVal, _Items[j].InformationData.DataType, 1, _Items[j].Count))
                        {
                            throw new StoreDataException(StoreError.NonFile);
                        }

                        for (m = 0; m < _Items[j].Count; m++)
                        {
                            _AS60DA40File[j].WriteItem(_Items[j][m]);
                        }
                        _AS60DA40File[j].Flush();
                    }
                    // The row count is taken from channel 0 before Clear. This count is the base
                    // that later files add to and that progress reporting offsets by.
                    _DA40DataCount = _Items[0].Count;
                    for (int k = 0; k < _Items.Count; k++)
                    {
                        for (int l = 0; l < _ChMaxCount; l++)
                        {
                            _Items[l].Clear();
                        }
                    }                    
                }            
            }
        }

        /// <summary>
        /// ビュアーデータ解析
        /// </summary>
        /// <param name="storeName">保存データ名</param>
        /// <param name="index">ファイル番号</param>
        /// <returns>終端到達可否（True：終端、False：未終端）</returns>
        public bool ConversionData(string storeName, int index)
        {
            // Continuation files have no header block, so every line from the top is handled as a
            // data row with the column layout taken from the first file.
            Dictionary<string, string> headerData = new Dictionary<string, string>();

            string dirPath = Path.GetDirectoryName(storeName);
            string file = Path.GetFileName(storeName);
            string buf;
            string[] bufs;
            string fileVal;
            float cVal;  

            using (StreamReader setStream = new StreamReader(storeName))
            {
                try
                {
                    while (true)
                    {
                        // Progress adds the rows from earlier files to this file's rows, so the
                        // reported position keeps rising across the series.
                        StoreProcessing(ProcessType.FileRead, (int)(_Items[0].Count + _DA40DataCount), _DataCount);

                        buf = setStream.ReadLine();

                        if (buf == null)
                        {
                            return false;
                        }

                        buf = buf.Replace("\"", "");
                        bufs = buf.Split(new char[] { ',' });

                        // Here the end marker is compared against the first field after splitting,
                        // not against the whole line.
                        if (bufs[0] == EOFString)
                        {
                            return true;
                        }

                        // Blank lines are not skipped in this file, so a blank line has no channel
                        // columns and fails on indexing as CheckOff.
                        if (buf == ",,," || buf == ",,,,,,,")
                        {
                            return true;
                        }

                        for (int m = 0; m < _ChMaxCount; m++)
                        {
                            AS60ConversionItem item = new AS60ConversionItem();
                            fileVal = bufs[m + 1].Replace("\"", "");
                            cVal = float.Parse(fileVal);
                            if (_Items[m].InformationData.DataType == StoreDataType.dB)
                            {
                                //暫定処置
                                if (cVal > 500 || cVal < -500)
                                {
                                    throw new StoreDataException(StoreError.CheckOff);
                                }
                            }
                            // _EventsDate continues from the previous file, so timestamps run on
                            // without a gap or a restart across the series.
                            item.EventDateTime = _EventsDate;
                            item.MeasTime = TimeSpan.FromTicks(_AddSampling);
                            item.Add(_DA40DataKind, cVal);

                            _Items[m].AddItem(item);
                            _Items[m].InformationData.EndDate = _EventsDate.AddTicks(_AddSampling);
                        }
                        this._EventsDate = this._EventsDate.AddTicks(_AddSampling);
                    }
                }
                catch (StoreDataException seExp)
                {
                    throw new StoreDataException(seExp.StoreException);
                }
                catch
                {
                    throw new StoreDataException(StoreError.CheckOff);
                }
                finally
                {
                    setStream.Close();
                    setStream.Dispose();

                    for (int k = 0; k < _Items.Count; k++)
                    {
                        for (int l = 0; l < _Items[k].Count; l++)
                        {
                            // The rows are added through the writers opened in the header pass,
                            // which must already exist for every channel.
                            _AS60DA40File[k].WriteItem(_Items[k][l]);
                        }
                        _AS60DA40File[k].Flush();
                    }
                    // The running total grows by this file's rows. DataConversion writes the total
                    // into each file when it closes them.
                    _DA40DataCount += _Items[0].Count;

                    for (int m = 0; m < _ChMaxCount; m++)
                    {
                        _Items[m].Clear();
                    }
                }                
            }
        }

        /// <summary>
        /// 測定時間の取得
        /// </summary>
        /// <param name="dateStr">日時</param>
        /// <returns>時間データ</returns>
        private TimeSpan GetRecordingTime(string dateStr)
        {
            // The expected text is an optional day count ending in 'd', then "hh:mm:ss." and five
            // fraction digits, 14 characters once spaces are removed. For example, "2d
            // 01:02:03.45678" gives 2 days and 1:02:03.
            string strTime = dateStr;
            String[] time3Str;
            int day;
            int second;
            int millisecond;
            int index;
            int end;
            int hour;
            int minute;
            day = 0;
            millisecond = 0;

            index = strTime.IndexOf('d');

            //日数表現があるか調べる
            if (index >= 0)
            {
                //日数表現２桁なので最初２桁を抜き出す
                day = int.Parse(strTime.Substring(0, index));
                // The text after the 'd' still holds its leading space, which the next step
                // removes.
                strTime = strTime.Substring(index + 1, strTime.Length - (index + 1));
            }

            //スペースを取る
            strTime = strTime.Replace(" ", "");

            //数字が１４デジットであるか
            if (strTime.Length != 14)
            {
                throw new StoreDataException(StoreError.CheckOff);
            }

            //小数点があるか
            end = strTime.IndexOf('.');
            if (end >= -1)
            {
                //小数部を取る
                millisecond = int.Parse(strTime.Substring(end + 1, strTime.Length - (end + 1))) * 100;
                // Five fraction digits times 100 give 100 ns ticks: "45678" becomes 4,567,800
                // ticks, or 0.45678 s. The fraction and the dot are then cut off before splitting
                // on ':'.
                strTime = strTime.Substring(0, end);
            }

            //：にて分割
            time3Str = strTime.Split(new char[] { ':' });

            //：が２つあるか
            if (time3Str.Length != 3)
            {
                throw new StoreDataException(StoreError.CheckOff);
            }
            hour = int.Parse(time3Str[0]);
            minute = int.Parse(time3Str[1]);
            second = int.Parse(time3Str[2]);

            //時間の作成
            TimeSpan hourMinuteSecondSpan = new TimeSpan(day, hour, minute, second);
            // The value is passed as ticks, not milliseconds, so it adds the fraction of a second
            // to the whole seconds.
            TimeSpan mmmmSpan = new TimeSpan(millisecond);
            return hourMinuteSecondSpan + mmmmSpan;
        }

        #endregion
    }
}
