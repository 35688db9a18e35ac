/*
 * Converts a sound level meter store (a CSV header file plus numbered .rnd data files) into one or
 * two conversion items, each backed by a cache file. DataConversion first calls ConversionHeader,
 * which reads the header's key/value lines, adds an Lp item and/or an Leq item to the inherited
 * _Items list, and creates one AS60ConversionWriteFile per item. It then walks each item's
 * numbered data files and hands each one to ConversionAutoData. That method parses every row,
 * inserts placeholder rows into time gaps, tracks over, under and marker runs in the shared
 * DateTime arrays, and moves rows into the writer in batches. SupDataLastCheck closes runs still
 * open after an item's files, and GetDataKind supplies the per-channel column layout the rows are
 * parsed against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// NL-43/53/63 DataConversion
    /// </summary>
    public class NL43Conversion : ConversionList
    {
        #region 定数

        /// <summary>RND最大数</summary>
        protected const int FileMaxCount = 9999;
        /// <summary>10msフォルダ最大数</summary>
        protected const int FolderMaxCt10ms = 100;
        /// <summary>10msファイル最大数</summary>
        protected const int FileMaxCt10ms = 10 * 100;
        /// <summary>内部変換処理オーバーブロック</summary>
        protected const int WriteCount = 180;
        /// <summary>DataKind最大数</summary>
        protected const int _KIND_MAX = 52;

        //ヘッダー情報
        protected const string Lp_Store_Interval = "Lp Store Interval";
        /// <summary>
        /// Each header key is compared exactly with the first CSV column of a header line, and its
        /// value comes from the second column. A key missing from the header makes the dictionary
        /// indexer throw, and ConversionHeader reports that as StoreError.CheckOff. The Lp and Leq
        /// interval values are compared with "Off" after spaces are removed. When both intervals
        /// are not "Off", the item file names get "_Lp" and "_Leq" suffixes. The Leq interval alone
        /// decides whether an Leq item can be created.
        /// </summary>
        protected const string Leq_Measure_Interval = "Leq Calculation Interval";
        /// <summary>
        /// An empty value, or a value that Common.ReadDataNull fails on, leaves MovingLeqInterval
        /// as "-" for both items.
        /// </summary>
        protected const string Moving_Leq_Interval = "Moving Leq Interval";
        /// <summary>
        /// Common.DateTimeParse turns the start and stop values into StartDate and EndDate for each
        /// item. For Lp items the data rows later overwrite both: StartDate becomes the first row's
        /// time, and EndDate advances with every row.
        /// </summary>
        protected const string Measure_Time_Start = "Measurement Start Time";
        protected const string Measure_Time_End = "Measurement Stop Time";
        /// <summary>
        /// The total time text is copied unchanged into MeasurementTime, without trimming or
        /// parsing.
        /// </summary>
        protected const string Measure_Time = "Total Measurement Time";
        /// <summary>
        /// This value is read through Common.ReadDataNull into IntervalTime. ConversionAutoData
        /// fills gaps between Lp rows only when InformationData.GetIntervalTime is above zero.
        /// </summary>
        protected const string Timer_Auto_Interval = "Timer Auto Interval";
        /// <summary>
        /// The five percentile values are copied untrimmed into LN1 to LN5 of each created item.
        /// </summary>
        protected const string Time_Rate_1 = "Percentile 1";
        protected const string Time_Rate_2 = "Percentile 2";
        protected const string Time_Rate_3 = "Percentile 3";
        protected const string Time_Rate_4 = "Percentile 4";
        protected const string Time_Rate_5 = "Percentile 5";
        /// <summary>
        /// The channel attribute values are trimmed and stored per channel on both items.
        /// </summary>
        protected const string Main_Channel = "Main Channel";
        protected const string Sub_Channel1 = "Sub Channel1";
        protected const string Sub_Channel2 = "Sub Channel2";
        protected const string Sub_Channel3 = "Sub Channel3";
        /// <summary>
        /// The trimmed frequency weighting selects the outer switch in GetDataKind: "A", "C", "G",
        /// or "Z" and its three filtered forms. Any other text gives that channel no data columns.
        /// The Main value is also stored in AttributeFreq.
        /// </summary>
        protected const string Frequency_Weighting_Main = "Frequency Weighting (Main)";
        protected const string Frequency_Weighting_Sub1 = "Frequency Weighting (Sub1)";
        protected const string Frequency_Weighting_Sub2 = "Frequency Weighting (Sub2)";
        protected const string Frequency_Weighting_Sub3 = "Frequency Weighting (Sub3)";
        /// <summary>
        /// The trimmed time weighting selects the inner switch in GetDataKind: "F", "S", "10 s" or
        /// "10s", "I", "10ms" or "35ms". The Main value is also stored in AttributeTime.
        /// </summary>
        protected const string Time_Weighting_Main = "Time Weighting (Main)";
        protected const string Time_Weighting_Sub1 = "Time Weighting (Sub1)";
        protected const string Time_Weighting_Sub2 = "Time Weighting (Sub2)";
        protected const string Time_Weighting_Sub3 = "Time Weighting (Sub3)";
        /// <summary>
        /// The data counts are the progress totals given to StoreProcessing. An item is created
        /// only when its count parses to more than zero.
        /// </summary>
        protected const string Lp_Data_Number = "Lp Data Number";
        protected const string Leq_Data_Number = "Leq Data Number";
        /// <summary>
        /// An empty serial value is stored as "-".
        /// </summary>
        protected const string Serial_Number = "Serial Number";
        /// <summary>
        /// The index number must parse with int.Parse. It then appears zero-padded to four digits
        /// in every data file name.
        /// </summary>
        protected const string Index_Number = "Index Number";
        /// <summary>
        /// The trimmed store name is part of every data file name and of the wave header path.
        /// </summary>
        protected const string Store_Name = "Store Name";
        /// <summary>
        /// The header's "Type" value must equal one of these three names exactly. Any other value
        /// stops the conversion with CheckOff.
        /// </summary>
        protected const string NL_43_Name = "NL-43";
        protected const string NL_53_Name = "NL-53";
        protected const string NL_63_Name = "NL-63";
        /// <summary>
        /// Model and Serial Number are looked up in the first header section, before the dictionary
        /// is cleared for the second section.
        /// </summary>
        protected const string Model = "Type";

        #endregion

        #region 変数
        /// <summary>Lpデータ数</summary>
        protected long _LpDataCount;
        /// <summary>Leqデータ数</summary>
        protected long _LeqDataCount;
        /// <summary> NL-43情報インデックス</summary>
        protected int _IndexNumber;
        /// <summary> 保存名情報</summary>
        protected string _StoreNumber;
        /// <summary> 時間規格マーカ開始日時 </summary>
        protected DateTime[] MrkStaDateTime = new DateTime[4];
        /// <summary> 時間規格マーカ終了日時 </summary>
        protected DateTime[] MrkEndDateTime = new DateTime[4];
        /// <summary> 超過データ開始日時配列 </summary>
        private DateTime[] OvrStaDateTime = new DateTime[4];
        /// <summary> 超過データ終了日時配列 </summary>
        private DateTime[] OvrEndDateTime = new DateTime[4];
        /// <summary> 不足データ開始日時配列 </summary>
        private DateTime[] UndStaDateTime = new DateTime[4];
        /// <summary> 不足データ終了日時配列 </summary>
        private DateTime[] UndEndDateTime = new DateTime[4];
        /// <summary> 比較用DateTime </summary>
        protected DateTime _LastDateTime;
        /// <summary> NL-43データ数</summary>
        protected int[] _NL43DataCount = new int[2];
        /// <summary> NL-53(AS-60)ファイルリスト</summary>
        protected AS60ConversionWriteFile[] _AS60NL43File = new AS60ConversionWriteFile[2];
        /// <summary> NL-43テンプファイル名 </summary>
        protected string _TempFileSaveName;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NL43Conversion() : base()
        {
            // The temp base name is the temp folder plus "NL43Temp" plus a timestamp down to
            // tenths of a second. ConversionHeader appends a two-digit item index and ".dat" to
            // make each item's temporary cache file name.
            _TempFileSaveName = Path.Combine(SystemFolderReplace.Instance().TempFolder, "NL43Temp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
        }

        /// <summary>
        /// DateTime配列を初期化します
        /// </summary>
        private void IniDateTime()
        {
            // DateTime.MinValue is the sentinel for "no row seen yet" and "no run open" in every
            // array. DataConversion calls this once per item, before that item's first file. Gap
            // filling and open runs therefore carry across file boundaries of one item, but never
            // from one item to the next.
            _LastDateTime = DateTime.MinValue;
            MrkStaDateTime = Enumerable.Repeat(DateTime.MinValue, MrkStaDateTime.Length).ToArray();
            MrkEndDateTime = Enumerable.Repeat(DateTime.MinValue, MrkEndDateTime.Length).ToArray();
            OvrStaDateTime = Enumerable.Repeat(DateTime.MinValue, OvrStaDateTime.Length).ToArray();
            OvrEndDateTime = Enumerable.Repeat(DateTime.MinValue, OvrEndDateTime.Length).ToArray();
            UndStaDateTime = Enumerable.Repeat(DateTime.MinValue, UndStaDateTime.Length).ToArray();
            UndEndDateTime = Enumerable.Repeat(DateTime.MinValue, UndEndDateTime.Length).ToArray();
        }

        /// <summary>
        /// The rows of each item are read from numbered files next to the header: Lp items from up
        /// to ten folders of up to 1000 files each, other items from one folder of up to 9999
        /// files. A missing first file in a scanned location throws NonFile. A missing later file
        /// ends that scan and closes open runs through SupDataLastCheck. The finally block rewrites
        /// row counts and closes every writer, even when conversion fails.
        /// </summary>
        public override bool DataConversion(string storeName) {
            string fpath;
            int fileCt = 0;
            int i;
            // ret keeps the result of the most recent ConversionAutoData call, and that result is
            // what the method returns.
            bool ret = false;

            //データ変換本処理
            string defFolder;

            // ConversionHeader must run before anything else here. It fills _Items, _IndexNumber
            // and _StoreNumber, and creates the writers that the data and finally steps use.
            ConversionHeader(storeName);

            // The header file's folder gets a trailing backslash, so the relative names from
            // GetStoreFolder and GetStoreFileName can be appended directly.
            defFolder = Path.GetDirectoryName(storeName);
            if (!defFolder.EndsWith("\\"))  {
                defFolder += "\\";
            }

            try {
                // The loop makes one pass per item. ConversionHeader adds at most two items, with
                // the Lp item first when both exist.
                for (i = 0; i < _Items.Count; i++) {
                    // Run state and the last row time are reset here, per item, not per file.
                    IniDateTime();
                    bool iret = false;
                    //10ms
                    if (_Items[i].InformationData.MeasurementMode == StoreMeasurementMode.Lp)  {
                        int folderIndex;
                        // Up to ten folders are checked: Auto_Lp_01 to Auto_Lp_10. Each can hold
                        // FileMaxCt10ms (1000) files.
                        int folderCt = 10;
                        int fct = FileMaxCt10ms;
                        for (folderIndex = 0; folderIndex < folderCt; folderIndex++) {
                            // The first folder index that has no directory ends the Lp scan. This
                            // is not an error unless no rows were read at all.
                            fpath = defFolder + GetStoreFolder(folderIndex, _Items[i].InformationData.MeasurementMode);
                            if (!Directory.Exists(fpath)) {
                                break;
                            }

                            // File numbers continue across folders. For example, folderIndex 2 and
                            // fileCt 0 name file 2001, and ConversionAutoData receives fIndex
                            // 2000. Only the very first file has fIndex 0, and that file writes
                            // the cache header.
                            for (fileCt = 0; fileCt < fct; fileCt++) {
                                fpath = defFolder + GetStoreFileName(folderIndex, fileCt, _Items[i].InformationData.MeasurementMode);
                                if (File.Exists(fpath))  {
                                    // ConversionAutoData finishes with false after reading the
                                    // whole file, so the loop normally moves on to the next file
                                    // number.
                                    if ((ret = ConversionAutoData(fpath, i, fileCt + folderIndex * FileMaxCt10ms, 0)) == true) {
                                        iret = true;
                                        SupDataLastCheck(i);
                                        break;
                                    }
                                }
                                else {
                                    // A folder that exists but has no first file throws NonFile.
                                    // This includes the first folder.
                                    if (fileCt == 0)  {
                                        throw new StoreDataException(StoreError.NonFile);
                                    }
                                    // A missing later file ends this folder. Runs still open are
                                    // closed here, at the folder's end, before the outer loop
                                    // checks the next folder.
                                    iret = true;
                                    SupDataLastCheck(i);
                                    break;
                                }
                            }
                        }
                        // This path runs when the folder loop reached its limit without finding a
                        // missing file, so open runs are still closed once.
                        if (!iret) {
                            SupDataLastCheck(i);
                        }
                    }
                    else {
                        // Non-Lp items use one flat folder, numbered 0001 to FileMaxCount (9999),
                        // through the two-argument GetStoreFileName.
                        for (fileCt = 0; fileCt < FileMaxCount; fileCt++) {
                            fpath = defFolder + GetStoreFileName(fileCt, _Items[i].InformationData.MeasurementMode);
                            //ファイル有無確認
                            if (File.Exists(fpath))  {
                                if ((ret = ConversionAutoData(fpath, i, fileCt, 0)) == true) {
                                    iret = true;
                                    SupDataLastCheck(i);
                                    break;
                                }
                            }
                            else {
                                // The first file must exist, otherwise NonFile is thrown. The
                                // first gap after it marks the end of the item's data.
                                if (fileCt == 0)  {
                                    throw new StoreDataException(StoreError.NonFile);
                                }
                                iret = true;
                                SupDataLastCheck(i);
                                break;
                            }
                        }
                        // If all 9999 numbers were present, open runs are closed here instead.
                        if (!iret) {
                            SupDataLastCheck(i);
                        }
                    }
                }

                //波形ヘッダー
                fpath = defFolder + @"\SOUND\Sound_" + _StoreNumber + ".rwh";
                // The wave header is converted only when its file exists. Its absence is not an
                // error.
                if (File.Exists(fpath))  {
                    ConversionWaveHeader(fpath);
                }
            }
            finally {
                // The finally block runs whether or not conversion succeeded. An empty item list
                // throws NonFile, which replaces any exception already on its way out.
                if (_Items.Count == 0) {
                    throw new StoreDataException(StoreError.NonFile);
                }

                //結果をファイルリストかキャッシュに書き込む
                for (i = 0; i < _Items.Count; i++) {
                    // Each writer gets the total number of rows moved into it, as summed in
                    // _NL43DataCount. The rewrite is skipped when that total is zero, but the
                    // writer is always closed.
                    if (_NL43DataCount[i] > 0) {
                        _AS60NL43File[i].DataCountReWrite(_NL43DataCount[i]);
                    }
                    _AS60NL43File[i].Close();
                }
            }
            return ret;
        }

        /// <summary>
        /// NL-53(RND)データを分析し、データリストに格納します。
        /// </summary>
        /// <param name="storeName">NL-53(RND)ファイルパス</param>
        /// <returns>有効データの場合TRUE、無効データの場合FALSE</returns>
        private bool ConversionAutoData(string storeName, int dIndex, int fIndex, int folderIndex) {
            // The method reads one .rnd file into item dIndex. Row columns are: an unused column
            // 0, then the date, then (Leq only) the measurement time. For each valid channel come
            // its values, an over flag and an under flag. Lp rows end with four marker columns.
            // fIndex is the file's running number, and 0 marks the file that writes the cache
            // header. Lp rows move to the writer every time more than WriteCount rows are
            // buffered. All remaining rows move there when the file ends.
            string lineData;                    //１行データ
            string[] aryLineData;               //１行データ配列
            int conversionCount;                //変換対象データ数 (CSV項目数)
            //10ms
            //処理側で2件1ブロック化する場合は使用する
            //今は、NL-63以外、10msの場合は、Dataと差分領域を作成し退避する。
            //NL-63だけ、そのまま戻るので従来どおり使用しない。
            bool is_10ms = _Items[dIndex].InformationData.IsLp10msCycle();
            is_10ms = false;
            //NL-53以降の設定値読込
            DataKind[] _CnvKindList = new DataKind[_KIND_MAX];         //項目設定リスト
            DataAdditionKind[] _CnvAddKindList = new DataAdditionKind[_KIND_MAX];     //項目タイプ設定リスト
            // There is one counter per channel. Main, Sub1, Sub2 and Sub3 are counted in slots 0
            // to 3, in the same order GetDataKind writes them.
            int[] _CnvKindCount = new int[Enum.GetNames(typeof(SoundChannel)).Length - 1];        //各項目数リスト
            int kIndex = 0, i, f;
            DateTime dtStartTm, dtMeasEndTm;
            int durationCycle;
            double sCycle, wCycle;
            bool iret;
            bool first_folder = false;
            int readcount = 0;

            //項目のリセット
            _CnvKindList = Enumerable.Repeat(DataKind.NoData, _CnvKindList.Length).ToArray();
            _CnvAddKindList = Enumerable.Repeat(DataAdditionKind.NoData, _CnvAddKindList.Length).ToArray();

            // GetDataKind decides the positional meaning of every value column in a row. Changing
            // its tables changes how rows are read.
            GetDataKind(_Items[dIndex].InformationData, _CnvKindList, _CnvAddKindList);

            // The display data is initialised from the same kind and channel lists, so it matches
            // the values added to each row.
            _Items[dIndex].InformationData.InitDisplayData(_CnvKindList, _CnvAddKindList);

            //全体の項目数を取得
            conversionCount = 0;
            _CnvKindCount = Enumerable.Repeat(0, _CnvKindCount.Length).ToArray();
            // Example: an Lp item with Main "A"/"F" and Sub1 "C"/"S" gives 12 entries, so the
            // counts are [6,6,0,0] and conversionCount is 12.
            for (i = 0; i < _CnvKindList.Length; i++) {
                if (_CnvKindList[i] == DataKind.NoData) {
                    break;
                }
                //各項目数
                conversionCount++;
                if (_CnvAddKindList[i] == DataAdditionKind.Main) {
                    _CnvKindCount[0]++;
                }
                else if (_CnvAddKindList[i] == DataAdditionKind.Sub1) {
                    _CnvKindCount[1]++;
                }
                else if (_CnvAddKindList[i] == DataAdditionKind.Sub2) {
                    _CnvKindCount[2]++;
                }
                else if (_CnvAddKindList[i] == DataAdditionKind.Sub3) {
                    _CnvKindCount[3]++;
                }
            }

            // Gap filling applies only to Lp items with a positive interval time. Leq rows are
            // never filled.
            bool supplement = false;
            if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp) {
                if (_Items[dIndex].InformationData.GetIntervalTime > 0.0) {
                    //time intervalの変化
                    supplement = true;
                }
            }

            //AS-60＋NL-43データファイル変換
            StreamReader sr = new StreamReader(storeName);

            
            dtStartTm = DateTime.Now;
            dtMeasEndTm = DateTime.Now;
            durationCycle = 0;
            // sCycle is the sampling cycle in milliseconds. It sets the gap-fill step, the end of
            // each run, and each row's contribution to EndDate.
            sCycle = _Items[dIndex].InformationData.GetSamplingCycle;
            wCycle = sCycle;
            try {
                //項目部削除
                sr.ReadLine();
                // The first line of the file is a column header and was read and dropped just
                // before this loop. Every other line is one data row.
                while ((lineData = sr.ReadLine()) != null) {
                    try {
                        if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Leq)  {
                            // Progress is reported as rows already moved to the writer plus rows
                            // still buffered, out of the data count read from the header for the
                            // item's mode.
                            StoreProcessing(ProcessType.FileRead, _NL43DataCount[dIndex] + _Items[dIndex].Count, _LeqDataCount);
                        }
                        else {
                            StoreProcessing(ProcessType.FileRead, _NL43DataCount[dIndex] + _Items[dIndex].Count, _LpDataCount);
                        }

                        //１データ分のデータを変換
                        AS60ConversionItem stItem = new AS60ConversionItem();
                        // Columns are found by position only, after splitting on commas. kIndex
                        // walks across the row, and column 1 holds the row's date and time.
                        aryLineData = lineData.Split(',');
                        kIndex = 1;
                        //日時
                        stItem.EventDateTime = Common.DateTimeParse(aryLineData[kIndex], true);

                        //前回データ日時から一定期間経過している場合、空のデータを挿入する
                        if (supplement) {
                            // No filling is done before the first row of an item, because
                            // _LastDateTime is still MinValue.
                            if (_LastDateTime != DateTime.MinValue) {
                                TimeSpan ts = stItem.EventDateTime - _LastDateTime;
                                DateTime dttmp = _LastDateTime;
                                // Example: wCycle is 100 ms, the last row is at 10:00:00.000 and
                                // this row is at 10:00:00.500. Then ts is 500 ms and tmax is 5, so
                                // four filler rows are added at .100, .200, .300 and .400. A gap
                                // of exactly one cycle adds nothing.
                                if (ts.TotalMilliseconds > wCycle) {
                                    int ti;
                                    int tmax = (int)(ts.TotalMilliseconds / wCycle);
                                    for (ti = 0; ti < tmax - 1; ti++) {
                                        // Filler rows carry TimeSpan.MinValue as their measurement
                                        // time and float.MinValue for every kind of each valid
                                        // channel, which marks them as having no data.
                                        AS60ConversionItem stSupItem = new AS60ConversionItem();
                                        dttmp = dttmp.AddMilliseconds(wCycle);
                                        stSupItem.EventDateTime = dttmp;
                                        stSupItem.MeasTime = TimeSpan.MinValue;
                                        int ic, k;
                                        for (ic = 0; ic < _CnvKindCount.Length; ic++) {
                                            //音源を有効か無効か判定する。
                                            SoundChannel chk = Common.IndexToSoundChannel(ic);
                                            if (_Items[dIndex].InformationData.IsSoundChannelValid(chk)) {
                                                for (k = 0; k < _CnvKindCount[ic]; k++) {
                                                    stSupItem.Add(_CnvKindList[k], _CnvAddKindList[k], float.MinValue);
                                                }
                                            }
                                        }
                                        _Items[dIndex].AddItem(stSupItem);

                                        // The buffer may exceed WriteCount during filling too, so
                                        // the same batch move used after normal rows runs here.
                                        if (_Items[dIndex].Count > WriteCount && (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)) {
                                            iret = false;

                                            if (is_10ms) {
                                                if (fIndex == 0 && folderIndex == 0 && !first_folder)
                                                {
                                                    iret = true;
                                                }
                                            }
                                            else {
                                                // Only the first file of the item writes the cache
                                                // header, once. first_folder is local to this call,
                                                // so it only stops a second save within that first
                                                // file.
                                                if (fIndex == 0 && !first_folder)
                                                {
                                                    iret = true;
                                                }
                                            }
                                            if (iret) {
                                                // The header start date is set to the first buffered
                                                // row's time just before the header is written.
                                                _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;
                                                // SaveToFile creates the cache file with the item's
                                                // data type, data item count and buffered row count.
                                                // A false result stops the conversion with NonFile.
                                                if (!_AS60NL43File[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName, _Items[dIndex].InformationData.DataType, _Items[dIndex].InformationData.DataItem.Count, _Items[dIndex].Count)) {
                                                    throw new StoreDataException(StoreError.NonFile);
                                                }
                                                first_folder = true;
                                            }

                                            // Rows move in order: the running total grows, each
                                            // buffered row is written, the writer is flushed, and
                                            // the buffer is cleared so it stays near WriteCount
                                            // rows.
                                            _NL43DataCount[dIndex] += _Items[dIndex].Count;
                                            //キャッシュファイル移動
                                            for (int it = 0; it < _Items[dIndex].Count; it++) {
                                                _AS60NL43File[dIndex].WriteItem(_Items[dIndex][it]);
                                            }
                                            _AS60NL43File[dIndex].Flush();
                                            _Items[dIndex].Clear();
                                        }
                                    }
                                }
                            }
                        }

                        // kIndex now points at column 2. For Leq rows this is the measurement time
                        // column.
                        kIndex++;
                        if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Leq)  {
                            // A time with a day part is split on 'd'. The text after it is parsed
                            // as a TimeSpan, and the number before it is added as whole days.
                            // Example: "1d 02:03:04" gives 1 day plus 2:03:04. If the day number
                            // does not parse, only the time part is kept.
                            if (aryLineData[kIndex].IndexOf("d") >= 0)  {
                                string[] tsData = aryLineData[kIndex].Split('d');
                                stItem.MeasTime = TimeSpan.Parse(tsData[1]);

                                if (int.TryParse(tsData[0].Replace("d", "").Trim(), out durationCycle))  {
                                    stItem.MeasTime += TimeSpan.FromDays(durationCycle);
                                }
                            }
                            else  {
                                // Leq times without a day part are parsed directly. A parse
                                // failure drops the whole row through the outer catch.
                                stItem.MeasTime = TimeSpan.Parse(aryLineData[kIndex]);
                            }
                            kIndex++;
                        }
                        else  {
                            // Lp rows have no time column. Each row's measurement time is one
                            // sampling cycle.
                            stItem.MeasTime = TimeSpan.FromMilliseconds(_Items[dIndex].InformationData.GetSamplingCycle);
                        }

                        //データ(Main,Sub)
                        bool hasValue = false;
                        // hasValue becomes true as soon as any value column of a valid channel
                        // parses to something other than float.MinValue.
                        int m;
                        int kBase = 0;
                        // Invalid channels are skipped without moving kIndex, so the file's rows
                        // are expected to hold columns only for valid channels. This matches
                        // GetDataKind, which gives invalid channels no kinds.
                        for (m = 0; m < _CnvKindCount.Length; m++)  {
                            //音源を有効か無効か判定する。
                            SoundChannel chk = Common.IndexToSoundChannel(m);
                            if (_Items[dIndex].InformationData.IsSoundChannelValid(chk))  {
                                int k;
                                for (k = 0; k < _CnvKindCount[m]; k++)  {
                                    // Common.SingleParse returning float.MinValue counts as "no
                                    // value". The value is still added to the row, so kinds and
                                    // positions stay aligned.
                                    float f2 = Common.SingleParse(aryLineData[kIndex]);
                                    if (f2 != float.MinValue) {
                                        hasValue = true;
                                    }
                                    // kBase is the offset of this channel's first entry in the
                                    // packed kind lists. It advances by the channel's count after
                                    // its values have been read.
                                    stItem.Add(_CnvKindList[kBase + k], _CnvAddKindList[kBase + k], f2);
                                    kIndex++;
                                }
                                kBase += _CnvKindCount[m];

                                #region サプリメント

                                // The column after a channel's values is its over flag. It counts
                                // as set when its trimmed text starts with "O".
                                string sb = aryLineData[kIndex].Trim();
                                //超過データ
                                if (sb.StartsWith("O")) {
                                    // Over runs are kept per channel. Example with sCycle 100:
                                    // flagged rows at .000 and .100 extend one run whose end is
                                    // .199. A later flagged row at .300 is after .199 plus 1 ms,
                                    // so the run [.000, .199] is recorded and a new run starts at
                                    // .300.
                                    if (OvrStaDateTime[m] == DateTime.MinValue) {
                                        //始めて
                                        OvrStaDateTime[m] = stItem.EventDateTime;
                                    }
                                    else if (OvrEndDateTime[m].AddMilliseconds(1) < stItem.EventDateTime) {

                                        //新しい超過
                                        SupDataItem stSupData = new SupDataItem();
                                        stSupData.StartDate = OvrStaDateTime[m];
                                        stSupData.EndDate = OvrEndDateTime[m];
                                        _Items[dIndex].InformationData.AddOverDataSoundList(m, stSupData);
                                        OvrStaDateTime[m] = stItem.EventDateTime;
                                    }
                                    // A run's end is this row's time plus one cycle minus 1 ms.
                                    // The next contiguous row's time then equals end plus 1 ms,
                                    // which does not start a new run.
                                    OvrEndDateTime[m] = stItem.EventDateTime.AddMilliseconds(sCycle);
                                    OvrEndDateTime[m] = OvrEndDateTime[m].AddMilliseconds(-1);
                                    //超過表示
                                    stItem.VibrationSupplement[m] |= DataSup.Over;

                                }
                                //切り替わった
                                else if (OvrStaDateTime[m] != DateTime.MinValue) {

                                    //超過終了
                                    SupDataItem stSupData = new SupDataItem();
                                    stSupData.StartDate = OvrStaDateTime[m];
                                    stSupData.EndDate = OvrEndDateTime[m];
                                    _Items[dIndex].InformationData.AddOverDataSoundList(m, stSupData);

                                    OvrStaDateTime[m] = DateTime.MinValue;
                                    OvrEndDateTime[m] = DateTime.MinValue;
                                }
                                kIndex++;

                                // The next column is the under flag, set when it starts with "U".
                                // It follows the same run rules as the over flag, and its runs are
                                // recorded in the under list.
                                sb = aryLineData[kIndex].Trim();
                                //不足データ
                                if (sb.StartsWith("U")) {
                                    if (UndStaDateTime[m] == DateTime.MinValue) {
                                        //始めて
                                        UndStaDateTime[m] = stItem.EventDateTime;
                                    }
                                    else if (UndEndDateTime[m].AddMilliseconds(1) < stItem.EventDateTime) {

                                        //新しい超過
                                        SupDataItem stSupData = new SupDataItem();
                                        stSupData.StartDate = UndStaDateTime[m];
                                        stSupData.EndDate = UndEndDateTime[m];
                                        _Items[dIndex].InformationData.AddUnderDataSoundList(m, stSupData);
                                        UndStaDateTime[m] = stItem.EventDateTime;
                                    }
                                    // The under run end is computed the same way: row time plus
                                    // one cycle minus 1 ms.
                                    UndEndDateTime[m] = stItem.EventDateTime.AddMilliseconds(sCycle);
                                    UndEndDateTime[m] = UndEndDateTime[m].AddMilliseconds(-1);

                                    //超過表示
                                    stItem.VibrationSupplement[m] |= DataSup.Under;
                                }
                                //切り替わった
                                else if (UndStaDateTime[m] != DateTime.MinValue) {

                                    //不足終了
                                    SupDataItem stSupData = new SupDataItem();
                                    stSupData.StartDate = UndStaDateTime[m];
                                    stSupData.EndDate = UndEndDateTime[m];
                                    _Items[dIndex].InformationData.AddUnderDataSoundList(m, stSupData);

                                    UndStaDateTime[m] = DateTime.MinValue;
                                    UndEndDateTime[m] = DateTime.MinValue;
                                }
                                // kIndex moves past the under column, so the next valid channel's
                                // values start right after it.
                                kIndex++;

                                #endregion

                            }
                        }

                        // A row where every value is empty gets a zero measurement time instead of
                        // the cycle or parsed time.
                        if (!hasValue) {
                            stItem.MeasTime = new TimeSpan();
                        }

                        // Only Lp rows have marker columns. Leq rows end after the channel
                        // columns.
                        if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp) {
                            #region 時間規格マーク

                            string[] aryKey = { "1", "2", "3", "4" };
                            DataSup[] aryMark = { DataSup.Marker1, DataSup.Marker2, DataSup.Marker3, DataSup.Marker4 };

                            // The four marker columns follow in order. Column m is set when its
                            // trimmed text starts with the digit m+1. Runs use the same end and
                            // restart rules as the over and under runs, and are recorded in
                            // Marker1List to Marker4List.
                            for (m = 0; m < MrkStaDateTime.Length; m++)  {
                                string sTP = aryLineData[kIndex].Trim();
                                //マーカー項目あり
                                if (sTP.StartsWith(aryKey[m]))  {
                                    //マーカー開始
                                    if (MrkStaDateTime[m] == DateTime.MinValue)  {
                                        MrkStaDateTime[m] = stItem.EventDateTime;
                                    }
                                    else if (MrkEndDateTime[m].AddMilliseconds(1) < stItem.EventDateTime) {
                                        SupDataItem stSupData = new SupDataItem();
                                        stSupData.StartDate = MrkStaDateTime[m];
                                        stSupData.EndDate = MrkEndDateTime[m];

                                        //リストに追加
                                        if (m == 0)
                                            _Items[dIndex].InformationData.Marker1List.AddItem(stSupData);
                                        if (m == 1)
                                            _Items[dIndex].InformationData.Marker2List.AddItem(stSupData);
                                        if (m == 2)
                                            _Items[dIndex].InformationData.Marker3List.AddItem(stSupData);
                                        if (m == 3)
                                            _Items[dIndex].InformationData.Marker4List.AddItem(stSupData);

                                        MrkStaDateTime[m] = stItem.EventDateTime;
                                    }
                                    // The marker run end is this row's time plus one cycle minus 1
                                    // ms, so the next contiguous row extends the run.
                                    MrkEndDateTime[m] = stItem.EventDateTime.AddMilliseconds(sCycle);
                                    MrkEndDateTime[m] = MrkEndDateTime[m].AddMilliseconds(-1);

                                    // The row also carries the matching marker flag, so each row
                                    // shows which markers were active on it.
                                    stItem.Supplement |= (aryMark[m]);
                                }
                                //マーカーが切り替わった
                                else if (MrkStaDateTime[m] != DateTime.MinValue)  {
                                    //マーカー終了
                                    SupDataItem stSupData = new SupDataItem();
                                    stSupData.StartDate = MrkStaDateTime[m];
                                    stSupData.EndDate = MrkEndDateTime[m];

                                    //リストに追加
                                    if (m == 0)
                                        _Items[dIndex].InformationData.Marker1List.AddItem(stSupData);
                                    if (m == 1)
                                        _Items[dIndex].InformationData.Marker2List.AddItem(stSupData);
                                    if (m == 2)
                                        _Items[dIndex].InformationData.Marker3List.AddItem(stSupData);
                                    if (m == 3)
                                        _Items[dIndex].InformationData.Marker4List.AddItem(stSupData);

                                    MrkStaDateTime[m] = DateTime.MinValue;
                                    MrkEndDateTime[m] = DateTime.MinValue;
                                }
                                kIndex++;
                            }
                            #endregion
                        }

                        //stEndDateTime
                        _Items[dIndex].InformationData.EndDate = stItem.EventDateTime.AddMilliseconds(sCycle);

                        //Itemリストに格納
                        _Items[dIndex].AddItem(stItem);

                        //最終時刻
                        _LastDateTime = stItem.EventDateTime;
                        // After each row is buffered, Lp items move a batch to the writer once
                        // more than WriteCount (180) rows are held. The first batch is therefore
                        // 181 rows. Leq rows stay buffered until the file ends.
                        if (_Items[dIndex].Count > WriteCount && (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)) {

                            iret = false;
                            if (is_10ms) {
                                if (fIndex == 0 && folderIndex == 0 && !first_folder) {
                                    iret = true;
                                }
                            }
                            else {
                                // The cache header is written the same way: only in the first
                                // file, and only before the first move.
                                if (fIndex == 0 && !first_folder) {
                                    iret = true;
                                }
                            }
                            if (iret) {
                                _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;
                                if (!_AS60NL43File[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName, _Items[dIndex].InformationData.DataType, _Items[dIndex].InformationData.DataItem.Count, _Items[dIndex].Count)) {
                                    throw new StoreDataException(StoreError.NonFile);
                                }
                                first_folder = true;
                            }

                            _NL43DataCount[dIndex] += _Items[dIndex].Count;
                            //キャッシュファイル移動
                            for (int it = 0; it < _Items[dIndex].Count; it++) {
                                _AS60NL43File[dIndex].WriteItem(_Items[dIndex][it]);
                            }
                            _AS60NL43File[dIndex].Flush();
                            _Items[dIndex].Clear();
                        }


                        // Only rows that parse without an exception are counted. A file whose
                        // every row fails counts as empty.
                        readcount++;

                    }
                    catch (StoreDataException err) {
                        // A StoreDataException from the write steps stops the file and keeps its
                        // error code. Any other exception discards just that row, and reading
                        // continues with the next line.
                        throw new StoreDataException(err.StoreException);
                    }
                    catch {
                    }
                }
            }
            finally {

                // A file with no successfully read row throws NonFile from the finally block,
                // whether reading ended normally or not.
                if (readcount <= 0) {
                    throw new StoreDataException(StoreError.NonFile);
                }

                // At the end of the file, the first file writes the cache header if no batch move
                // did so. This is always the case for Leq items, which never move rows during
                // reading.
                iret = false;
                if (is_10ms) {
                    if (fIndex == 0 && folderIndex == 0 && !first_folder) {
                        iret = true;
                    }
                }
                else {
                    if (fIndex == 0 && !first_folder) {
                        iret = true;
                    }
                }
                if (iret) {
                    // Only Lp items take their start date from the first buffered row. Leq items
                    // keep the start time from the header.
                    if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp) {
                        _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;
                    }
                    if (!_AS60NL43File[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName, _Items[dIndex].InformationData.DataType, _Items[dIndex].InformationData.DataItem.Count, _Items[dIndex].Count)) {
                        throw new StoreDataException(StoreError.NonFile);
                    }
                }

                // All rows still buffered are moved, so the buffer is empty before the next file
                // or item.
                _NL43DataCount[dIndex] += _Items[dIndex].Count;
                //キャッシュファイル移動
                for (int it = 0; it < _Items[dIndex].Count; it++) {

                    _AS60NL43File[dIndex].WriteItem(_Items[dIndex][it]);
                }
                _AS60NL43File[dIndex].Flush();
                _Items[dIndex].Clear();
                sr.Dispose();
            }
            // The method always returns false after a file is read. Problems are reported only
            // through exceptions.
            return false;
        }

        /// <summary>
        /// NL-53(RND)ヘッダデータを分析します。
        /// </summary>
        /// <param name="storeName">NL-53(RND)ファイルパス</param>
        protected virtual void ConversionHeader(string storeName) {
            //ヘッダ情報格納View
            Dictionary<string, string> dicIndex = new Dictionary<string, string>();

            // The header is read in two sections, each into dicIndex: machine data up to the
            // second empty line, then measurement settings to the end of the file.
            StreamReader sr = new StreamReader(storeName);
            try {
                #region 測定情報取得

                string lineData;
                //項目部削除
                //0行目 : NL43データ
                //1行目 : 基本情報
                int endCount = 0;
                // A header line with two or more fields adds its first two fields as a key and
                // value. A repeated key makes Dictionary.Add throw, which ends the conversion as
                // CheckOff.
                while ((lineData = sr.ReadLine()) != null) {
                    string[] keyData = lineData.Split(',');
                    if (keyData.Length > 1) {
                        dicIndex.Add(keyData[0], keyData[1]);
                    }
                    else if (keyData.Length == 1) {
                        // Only lines that are completely empty count toward the two that end the
                        // first section. Non-empty lines with a single field are ignored.
                        if (keyData[0] == "") {
                            endCount++;
                            if (endCount == 2) {
                                break;
                            }
                        }
                    }
                }

                string serial;

                //オブジェクト
                AS60ConversionData conversionData;

                if (dicIndex[Serial_Number] != "")  {
                    serial = dicIndex[Serial_Number];
                }
                else  {
                    serial = "-";
                }
                //測定番号削除
                lineData = sr.ReadLine();
                // The line right after the second empty line is read and dropped before the model
                // is chosen from the first section.
                MachineType machineName;
                switch (dicIndex[Model])  {
                    case NL_43_Name:
                        machineName = MachineType.NL43;
                        break;
                    case NL_53_Name:
                        machineName = MachineType.NL53;
                        break;
                    case NL_63_Name:
                        machineName = MachineType.NL63;
                        break;
                    default:
                        // Inside this try block this exception is caught by the general handler
                        // and thrown again as CheckOff.
                        throw new StoreDataException(StoreError.CheckOff);
                }

                // The dictionary is cleared so the second section's keys do not clash with the
                // first section's keys.
                dicIndex.Clear();

                // The second section is read to the end of the file without a stop line. Lines
                // with fewer than two fields are skipped.
                while ((lineData = sr.ReadLine()) != null)  {
                    string[] keyData = lineData.Split(',');
                    if (keyData.Length > 1)  {
                        dicIndex.Add(keyData[0], keyData[1]);
                    }
                }

                // The index number must be present and must be an integer, otherwise the general
                // handler reports CheckOff.
                _IndexNumber = int.Parse(dicIndex[Index_Number].Trim());

                //保存名
                _StoreNumber = dicIndex[Store_Name].Trim();

                //リストに格納
                try {
                    // A missing or unparsable data count becomes 0, which stops that item from
                    // being created.
                    _LpDataCount = int.Parse(dicIndex[Lp_Data_Number].Trim());
                }
                catch {
                    _LpDataCount = 0;
                }
                try  {
                    _LeqDataCount = int.Parse(dicIndex[Leq_Data_Number].Trim());
                }
                catch {
                    _LeqDataCount = 0;
                }

                string store_name_lp, store_name_leq;

                // Both item names start from the header file's name without its extension.
                store_name_lp = Path.GetFileNameWithoutExtension(storeName);
                store_name_leq = store_name_lp;

                // Example: header file "STORE.rnh" with both intervals enabled gives "STORE_Lp"
                // and "STORE_Leq". With only one interval enabled, that item keeps "STORE".
                if (dicIndex[Lp_Store_Interval].Replace(" ", "") != "Off" && dicIndex[Leq_Measure_Interval].Replace(" ", "") != "Off") {
                    store_name_lp = store_name_lp + "_" + StoreMeasurementMode.Lp;
                    store_name_leq = store_name_leq + "_" + StoreMeasurementMode.Leq;

                }

                int cnt = 0;
                // The Lp item is created only when its interval is enabled and at least one Lp row
                // is expected. cnt tracks the slot of the item just added.
                if (dicIndex[Lp_Store_Interval].Replace(" ", "") != "Off" && _LpDataCount > 0) {
                    conversionData = new AS60ConversionData();
                    conversionData.InformationData.MachineName = machineName;
                    conversionData.InformationData.MachineID = _IndexNumber.ToString();
                    conversionData.InformationData.SerialNumber = serial;
                    conversionData.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                    conversionData.InformationData.StoreFileName = store_name_lp;
                    _Items.Add(conversionData);
                    // The channel, weighting, percentile and timing attributes are copied into the
                    // Lp item. The Leq block below copies the same values.
                    _Items[cnt].InformationData.AttributeMainChannel = dicIndex[Main_Channel].Trim();
                    _Items[cnt].InformationData.AttributeSubChannel1 = dicIndex[Sub_Channel1].Trim();
                    _Items[cnt].InformationData.AttributeSubChannel2 = dicIndex[Sub_Channel2].Trim();
                    _Items[cnt].InformationData.AttributeSubChannel3 = dicIndex[Sub_Channel3].Trim();
                    _Items[cnt].InformationData.AttributeFreq = dicIndex[Frequency_Weighting_Main].Trim();
                    _Items[cnt].InformationData.AttributeFreqMain = dicIndex[Frequency_Weighting_Main].Trim();
                    _Items[cnt].InformationData.AttributeFreqSub1 = dicIndex[Frequency_Weighting_Sub1].Trim();
                    _Items[cnt].InformationData.AttributeFreqSub2 = dicIndex[Frequency_Weighting_Sub2].Trim();
                    _Items[cnt].InformationData.AttributeFreqSub3 = dicIndex[Frequency_Weighting_Sub3].Trim();
                    _Items[cnt].InformationData.AttributeTime = dicIndex[Time_Weighting_Main].Trim();
                    _Items[cnt].InformationData.AttributeTimeMain = dicIndex[Time_Weighting_Main].Trim();
                    _Items[cnt].InformationData.AttributeTimeSub1 = dicIndex[Time_Weighting_Sub1].Trim();
                    _Items[cnt].InformationData.AttributeTimeSub2 = dicIndex[Time_Weighting_Sub2].Trim();
                    _Items[cnt].InformationData.AttributeTimeSub3 = dicIndex[Time_Weighting_Sub3].Trim();
                    // The moving Leq interval goes through Common.ReadDataNull when it is not
                    // empty. An empty value or an exception from it gives "-".
                    try  {
                        if (dicIndex[Moving_Leq_Interval] != "") {
                            _Items[cnt].InformationData.MovingLeqInterval = Common.ReadDataNull(dicIndex[Moving_Leq_Interval]);
                        }
                        else  {
                            _Items[cnt].InformationData.MovingLeqInterval = "-";
                        }
                    }
                    catch  {
                        _Items[cnt].InformationData.MovingLeqInterval = "-";
                    }
                    _Items[cnt].InformationData.LN1 = dicIndex[Time_Rate_1];
                    _Items[cnt].InformationData.LN2 = dicIndex[Time_Rate_2];
                    _Items[cnt].InformationData.LN3 = dicIndex[Time_Rate_3];
                    _Items[cnt].InformationData.LN4 = dicIndex[Time_Rate_4];
                    _Items[cnt].InformationData.LN5 = dicIndex[Time_Rate_5];
                    _Items[cnt].InformationData.MeasurementMode = StoreMeasurementMode.Lp;

                    // SamplingCycle and TimeSetting are set from the header. ConversionAutoData
                    // then reads GetSamplingCycle as the cycle in milliseconds.
                    _Items[cnt].InformationData.SamplingCycle = Common.ReadDataNull(dicIndex[Lp_Store_Interval]);
                    _Items[cnt].InformationData.TimeSetting = Common.ReadDataNull(dicIndex[Leq_Measure_Interval]);
                    _Items[cnt].InformationData.StartDate = Common.DateTimeParse(dicIndex[Measure_Time_Start], true);
                    _Items[cnt].InformationData.EndDate = Common.DateTimeParse(dicIndex[Measure_Time_End], true);
                    _Items[cnt].InformationData.MeasurementTime = dicIndex[Measure_Time];
                    _Items[cnt].InformationData.IntervalTime = Common.ReadDataNull(dicIndex[Timer_Auto_Interval]);
                    cnt++;
                }

                // The Leq item lands in slot 1 when an Lp item was added, otherwise in slot 0.
                if (dicIndex[Leq_Measure_Interval].Replace(" ", "") != "Off" && _LeqDataCount > 0) {
                    conversionData = new AS60ConversionData();
                    conversionData.InformationData.MachineName = machineName;
                    conversionData.InformationData.MachineID = _IndexNumber.ToString();
                    conversionData.InformationData.SerialNumber = serial;
                    conversionData.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                    conversionData.InformationData.StoreFileName = store_name_leq;
                    _Items.Add(conversionData);
                    _Items[cnt].InformationData.AttributeMainChannel = dicIndex[Main_Channel].Trim();
                    _Items[cnt].InformationData.AttributeSubChannel1 = dicIndex[Sub_Channel1].Trim();
                    _Items[cnt].InformationData.AttributeSubChannel2 = dicIndex[Sub_Channel2].Trim();
                    _Items[cnt].InformationData.AttributeSubChannel3 = dicIndex[Sub_Channel3].Trim();
                    _Items[cnt].InformationData.AttributeFreq = dicIndex[Frequency_Weighting_Main].Trim();
                    _Items[cnt].InformationData.AttributeFreqMain = dicIndex[Frequency_Weighting_Main].Trim();
                    _Items[cnt].InformationData.AttributeFreqSub1 = dicIndex[Frequency_Weighting_Sub1].Trim();
                    _Items[cnt].InformationData.AttributeFreqSub2 = dicIndex[Frequency_Weighting_Sub2].Trim();
                    _Items[cnt].InformationData.AttributeFreqSub3 = dicIndex[Frequency_Weighting_Sub3].Trim();
                    _Items[cnt].InformationData.AttributeTime = dicIndex[Time_Weighting_Main].Trim();
                    _Items[cnt].InformationData.AttributeTimeMain = dicIndex[Time_Weighting_Main].Trim();
                    _Items[cnt].InformationData.AttributeTimeSub1 = dicIndex[Time_Weighting_Sub1].Trim();
                    _Items[cnt].InformationData.AttributeTimeSub2 = dicIndex[Time_Weighting_Sub2].Trim();
                    _Items[cnt].InformationData.AttributeTimeSub3 = dicIndex[Time_Weighting_Sub3].Trim();
                    try {
                        if (dicIndex[Moving_Leq_Interval] != "") {
                            _Items[cnt].InformationData.MovingLeqInterval = Common.ReadDataNull(dicIndex[Moving_Leq_Interval]);
                        }
                        else {
                            _Items[cnt].InformationData.MovingLeqInterval = "-";
                        }
                    }
                    catch {
                        _Items[cnt].InformationData.MovingLeqInterval = "-";
                    }
                    _Items[cnt].InformationData.LN1 = dicIndex[Time_Rate_1];
                    _Items[cnt].InformationData.LN2 = dicIndex[Time_Rate_2];
                    _Items[cnt].InformationData.LN3 = dicIndex[Time_Rate_3];
                    _Items[cnt].InformationData.LN4 = dicIndex[Time_Rate_4];
                    _Items[cnt].InformationData.LN5 = dicIndex[Time_Rate_5];
                    _Items[cnt].InformationData.MeasurementMode = StoreMeasurementMode.Leq;

                    // The Leq item also takes SamplingCycle from the Lp store interval. That value
                    // becomes the cycle used for its run ends and EndDate.
                    _Items[cnt].InformationData.SamplingCycle = Common.ReadDataNull(dicIndex[Lp_Store_Interval]);
                    _Items[cnt].InformationData.TimeSetting = Common.ReadDataNull(dicIndex[Leq_Measure_Interval]);
                    _Items[cnt].InformationData.StartDate = Common.DateTimeParse(dicIndex[Measure_Time_Start], true);
                    _Items[cnt].InformationData.EndDate = Common.DateTimeParse(dicIndex[Measure_Time_End], true);
                    _Items[cnt].InformationData.MeasurementTime = dicIndex[Measure_Time];
                    _Items[cnt].InformationData.IntervalTime = Common.ReadDataNull(dicIndex[Timer_Auto_Interval]);
                }

                // Both counts are parsed again as long from the raw text. TryParse sets 0 when the
                // text does not parse, and these values become the progress totals.
                long.TryParse(dicIndex[Lp_Data_Number], out _LpDataCount);
                long.TryParse(dicIndex[Leq_Data_Number], out _LeqDataCount);

                string fpath;

                // Each item gets a temp file name ending in its two-digit index (00 or 01), a new
                // writer and a zero row total. The writer and total arrays have two slots,
                // matching at most two items.
                for (int i = 0; i < _Items.Count; i++) {
                    fpath = _TempFileSaveName + string.Format("{0:00}", i) + ".dat";

                    _Items[i].TemporaryFileName = fpath;
                    _AS60NL43File[i] = new AS60ConversionWriteFile();
                    _NL43DataCount[i] = 0;
                }

                #endregion
            }
            catch (Exception) {
                // Every failure while reading the header, including missing keys and an unknown
                // model, is reported as CheckOff.
                throw new StoreDataException(StoreError.CheckOff);
            }
            finally {
                sr.Dispose();
            }
        }

        /// <summary>
        /// 超過データ、不足データ、マーカーデータの最終チェック
        /// </summary>
        /// <param name="dIndex"></param>
        private void SupDataLastCheck(int dIndex)
        {
            // Runs still open after the last file of an item are recorded here, one channel at a
            // time, for four channels.
            for (int m = 0; m < OvrStaDateTime.Length; m++)
            {
                SoundChannel sChk = Common.IndexToSoundChannel(m);
                //超過
                if (OvrStaDateTime[m] != DateTime.MinValue)
                {
                    //超過終了
                    SupDataItem stSupData = new SupDataItem();
                    stSupData.StartDate = OvrStaDateTime[m];
                    stSupData.EndDate = OvrEndDateTime[m];
                    // The open over run is added for this channel. These over entries are not
                    // reset here; IniDateTime resets them before the next item.
                    _Items[dIndex].InformationData.AddOverDataSoundList(sChk, stSupData);
                }

                //不足
                if (UndStaDateTime[m] != DateTime.MinValue)
                {
                    //不足終了
                    SupDataItem stUnderData = new SupDataItem();
                    stUnderData.StartDate = UndStaDateTime[m];
                    stUnderData.EndDate = UndEndDateTime[m];
                    _Items[dIndex].InformationData.AddUnderDataSoundList(sChk, stUnderData);

                    // The under run is recorded and then reset, so a later call does not add it
                    // twice.
                    UndStaDateTime[m] = DateTime.MinValue;
                    UndEndDateTime[m] = DateTime.MinValue;
                }

            }

            // Markers are closed only for Lp items, the only mode whose rows carry marker columns.
            if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
            {
                //時間規格マーク　開始
                if (MrkStaDateTime[0] != DateTime.MinValue)
                {
                    //時間規格マーク終了
                    SupDataItem stMk1Data = new SupDataItem();
                    // An open marker 1 run is recorded and cleared. The three blocks below do the
                    // same for markers 2 to 4 in their own lists.
                    stMk1Data.StartDate = MrkStaDateTime[0];
                    stMk1Data.EndDate = MrkEndDateTime[0];
                    _Items[dIndex].InformationData.Marker1List.AddItem(stMk1Data);
                    MrkStaDateTime[0] = DateTime.MinValue;
                    MrkEndDateTime[0] = DateTime.MinValue;
                }

                //時間規格マーク　開始
                if (MrkStaDateTime[1] != DateTime.MinValue)
                {
                    //時間規格マーク終了
                    SupDataItem stMk2Data = new SupDataItem();
                    stMk2Data.StartDate = MrkStaDateTime[1];
                    stMk2Data.EndDate = MrkEndDateTime[1];
                    _Items[dIndex].InformationData.Marker2List.AddItem(stMk2Data);
                    MrkStaDateTime[1] = DateTime.MinValue;
                    MrkEndDateTime[1] = DateTime.MinValue;
                }

                //時間規格マーク　開始
                if (MrkStaDateTime[2] != DateTime.MinValue)
                {
                    //時間規格マーク終了
                    SupDataItem stMk3Data = new SupDataItem();
                    stMk3Data.StartDate = MrkStaDateTime[2];
                    stMk3Data.EndDate = MrkEndDateTime[2];
                    _Items[dIndex].InformationData.Marker3List.AddItem(stMk3Data);
                    MrkStaDateTime[2] = DateTime.MinValue;
                    MrkEndDateTime[2] = DateTime.MinValue;
                }

                //時間規格マーク　開始
                if (MrkStaDateTime[3] != DateTime.MinValue)
                {
                    //時間規格マーク終了
                    SupDataItem stMk4Data = new SupDataItem();
                    stMk4Data.StartDate = MrkStaDateTime[3];
                    stMk4Data.EndDate = MrkEndDateTime[3];
                    _Items[dIndex].InformationData.Marker4List.AddItem(stMk4Data);
                    MrkStaDateTime[3] = DateTime.MinValue;
                    MrkEndDateTime[3] = DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// 内部保存ファイル名を作成します。
        /// </summary>
        /// <param name="index">ファイル番号</param>
        /// <param name="value">内部保存</param>
        /// <returns>ファイル名</returns>
        private string GetStoreFileName(int index, StoreMeasurementMode value)
        {
            // This overload is used for the flat, non-Lp folder. Its file numbers are index plus
            // one, padded to four digits.
            string storeType;
            string type = value.ToString();
            //Commentをスペース埋めをする
            if (value == StoreMeasurementMode.Lp)
            {
                // The Lp mode name gets a trailing space, so the file name segment is "Lp " while
                // the folder name uses plain "Lp".
                type += " ";
            }            
            
            // Example: index 0, mode Leq, index number 7 and store name "0002" give
            // "Auto_Leq\NL_0007_SLM_Leq_0002_0001.rnd".
            storeType = "Auto_" + value.ToString() + @"\NL_" + string.Format("{0:0000}", _IndexNumber) + "_SLM_" + type +  "_" + _StoreNumber + "_" + string.Format("{0:0000}", (index + 1)) + ".rnd";

            return storeType;
        }

        /// <summary>
        /// 内部保存ファイル名を作成します。
        /// </summary>
        /// <param name="idxFolder">フォルダー番号</param>
        /// <param name="idxFile">ファイル番号</param>
        /// <param name="value">内部保存</param>
        /// <returns>ファイル名</returns>
        private string GetStoreFileName(int idxFolder, int idxFile, StoreMeasurementMode value) {
            // This overload numbers Lp files across folders. Non-Lp modes fall back to the flat
            // folder and plain numbering.
            string storeType;
            string type = value.ToString();
            string folder;
            int idx;
            //Commentをスペース埋めをする
            if (value == StoreMeasurementMode.Lp) {
                type += " ";
                // Example: idxFolder 1 and idxFile 4 give folder "Auto_Lp_02" and file number 4 +
                // 1 + 1000 = 1005.
                folder = "Auto_" + value.ToString() + @"_" + string.Format("{0:00}", (idxFolder + 1));
                idx = idxFile + 1 + idxFolder * FileMaxCt10ms;
            }
            else {
                folder = "Auto_" + value.ToString();
                idx = idxFile + 1;
            }

            // The folder and file name are joined with a backslash. The result is relative to the
            // header's folder.
            storeType = folder + @"\NL_" + string.Format("{0:0000}", _IndexNumber) + "_SLM_" + type + "_" + _StoreNumber + "_" + string.Format("{0:0000}", (idx)) + ".rnd";

            return storeType;
        }

        /// <summary>
        /// This returns the same folder name as the three-argument GetStoreFileName. DataConversion
        /// checks that the folder exists before it looks for files inside it.
        /// </summary>
        private string GetStoreFolder(int idxFolder, StoreMeasurementMode value)
        {
            string folder = string.Empty;
            string type;
            type = value.ToString();
            //Commentをスペース埋めをする
            if (value == StoreMeasurementMode.Lp)
            {
                type += " ";
                folder = "Auto_" + value.ToString() + @"_" + string.Format("{0:00}", (idxFolder + 1));
            }
            else
            {
                folder = "Auto_" + value.ToString();
            }

            return folder;
        }

        #region Kind_Lp
        #region 周波数重み
        /// <summary>
        /// Each Lp table lists, in column order, the level for its weighting, the equivalent level,
        /// max, min, peak and LAIeq. ConversionAutoData assigns row values to these kinds by
        /// position, so the order must match the data file's columns.
        /// </summary>
        protected static readonly DataKind[] Kind_Lp__AF = {
                        DataKind.LAF
                        , DataKind.LAeq
                        , DataKind.LAFmax
                        , DataKind.LAFmin
                        , DataKind.LApeak
                        , DataKind.LAIeq 
        };

        protected static readonly DataKind[] Kind_Lp__AS = {
                        DataKind.LAS
                        , DataKind.LAeq
                        , DataKind.LASmax
                        , DataKind.LASmin
                        , DataKind.LApeak
                        , DataKind.LAIeq
        };

        protected static readonly DataKind[] Kind_Lp__A10S = {
                        DataKind.LA10s
                        , DataKind.LAeq
                        , DataKind.LA10smax
                        , DataKind.LA10smin
                        , DataKind.LApeak
                        , DataKind.LAIeq
        };

        protected static readonly DataKind[] Kind_Lp__AI = {
                        DataKind.LAI
                        , DataKind.LAeq
                        , DataKind.LAImax
                        , DataKind.LAImin
                        , DataKind.LApeak
                        , DataKind.LAIeq 
        };

        /// <summary>
        /// The 10 ms and 35 ms tables keep the same six-entry layout as the other time weightings.
        /// </summary>
        protected static readonly DataKind[] Kind_Lp__A10MS = {
                        DataKind.LA10ms
                        , DataKind.LAeq
                        , DataKind.LA10msmax
                        , DataKind.LA10msmin
                        , DataKind.LApeak
                        , DataKind.LAIeq
        };
        protected static readonly DataKind[] Kind_Lp__A35MS = {
                        DataKind.LA35ms
                        , DataKind.LAeq
                        , DataKind.LA35msmax
                        , DataKind.LA35msmin
                        , DataKind.LApeak
                        , DataKind.LAIeq
        };

        /// <summary>
        /// The C, Z and G Lp tables also end with LAIeq, the same last kind as the A tables.
        /// </summary>
        protected static readonly DataKind[] Kind_Lp__CF = {
                        DataKind.LCF
                        , DataKind.LCeq
                        , DataKind.LCFmax
                        , DataKind.LCFmin
                        , DataKind.LCpeak
                        , DataKind.LAIeq
        };

        protected static readonly DataKind[] Kind_Lp__CS = {
                        DataKind.LCS
                        , DataKind.LCeq
                        , DataKind.LCSmax
                        , DataKind.LCSmin
                        , DataKind.LCpeak
                        , DataKind.LAIeq
        };

        protected static readonly DataKind[] Kind_Lp__C10S = {
                        DataKind.LC10s
                        , DataKind.LCeq
                        , DataKind.LC10smax
                        , DataKind.LC10smin
                        , DataKind.LCpeak
                        , DataKind.LAIeq
        };

        protected static readonly DataKind[] Kind_Lp__CI = {
                        DataKind.LCI
                        , DataKind.LCeq
                        , DataKind.LCImax
                        , DataKind.LCImin
                        , DataKind.LCpeak
                        , DataKind.LAIeq
        };

        protected static readonly DataKind[] Kind_Lp__C10MS = {
                        DataKind.LC10ms
                        , DataKind.LCeq
                        , DataKind.LC10msmax
                        , DataKind.LC10msmin
                        , DataKind.LCpeak
                        , DataKind.LAIeq
        };

        protected static readonly DataKind[] Kind_Lp__C35MS = {
                        DataKind.LC35ms
                        , DataKind.LCeq
                        , DataKind.LC35msmax
                        , DataKind.LC35msmin
                        , DataKind.LCpeak
                        , DataKind.LAIeq
        };

        /// <summary>
        /// The Z tables are used for plain "Z" and for its three filtered forms alike.
        /// </summary>
        protected static readonly DataKind[] Kind_Lp__ZF = {
                        DataKind.LZF
                        , DataKind.LZeq
                        , DataKind.LZFmax
                        , DataKind.LZFmin
                        , DataKind.LZpeak
                        , DataKind.LAIeq
        };

        protected static readonly DataKind[] Kind_Lp__ZS = {
                        DataKind.LZS
                        , DataKind.LZeq
                        , DataKind.LZSmax
                        , DataKind.LZSmin
                        , DataKind.LZpeak
                        , DataKind.LAIeq
        };

        protected static readonly DataKind[] Kind_Lp__Z10S = {
                        DataKind.LZ10s
                        , DataKind.LZeq
                        , DataKind.LZ10smax
                        , DataKind.LZ10smin
                        , DataKind.LZpeak
                        , DataKind.LAIeq
        };

        protected static readonly DataKind[] Kind_Lp__ZI = {
                        DataKind.LZI
                        , DataKind.LZeq
                        , DataKind.LZImax
                        , DataKind.LZImin
                        , DataKind.LZpeak
                        , DataKind.LAIeq
        };

        protected static readonly DataKind[] Kind_Lp__Z10MS = {
                        DataKind.LZ10ms
                        , DataKind.LZeq
                        , DataKind.LZ10msmax
                        , DataKind.LZ10msmin
                        , DataKind.LZpeak
                        , DataKind.LAIeq
        };
        protected static readonly DataKind[] Kind_Lp__Z35MS = {
                        DataKind.LZ35ms
                        , DataKind.LZeq
                        , DataKind.LZ35msmax
                        , DataKind.LZ35msmin
                        , DataKind.LZpeak
                        , DataKind.LAIeq
        };

        /// <summary>
        /// The G tables follow the same six-column order as the A, C and Z tables.
        /// </summary>
        protected static readonly DataKind[] Kind_Lp__GF = {
                        DataKind.LGF
                        , DataKind.LGeq
                        , DataKind.LGFmax
                        , DataKind.LGFmin
                        , DataKind.LGpeak
                        , DataKind.LAIeq
        };

        protected static readonly DataKind[] Kind_Lp__GS = {
                        DataKind.LGS
                        , DataKind.LGeq
                        , DataKind.LGSmax
                        , DataKind.LGSmin
                        , DataKind.LGpeak
                        , DataKind.LAIeq
        };

        protected static readonly DataKind[] Kind_Lp__G10S = {
                        DataKind.LG10s
                        , DataKind.LGeq
                        , DataKind.LG10smax
                        , DataKind.LG10smin
                        , DataKind.LGpeak
                        , DataKind.LAIeq
        };

        protected static readonly DataKind[] Kind_Lp__GI = {
                        DataKind.LGI
                        , DataKind.LGeq
                        , DataKind.LGImax
                        , DataKind.LGImin
                        , DataKind.LGpeak
                        , DataKind.LAIeq
        };

        protected static readonly DataKind[] Kind_Lp__G10MS = {
                        DataKind.LG10ms
                        , DataKind.LGeq
                        , DataKind.LG10msmax
                        , DataKind.LG10msmin
                        , DataKind.LGpeak
                        , DataKind.LAIeq
        };

        protected static readonly DataKind[] Kind_Lp__G35MS = {
                        DataKind.LG35ms
                        , DataKind.LGeq
                        , DataKind.LG35msmax
                        , DataKind.LG35msmin
                        , DataKind.LGpeak
                        , DataKind.LAIeq
        };
        #endregion
        #endregion
        #region Kid_Leq
        /// <summary>
        /// Each Leq table has 13 entries, so four valid channels fill exactly _KIND_MAX (52) slots.
        /// LN1 to LN5, LAIeq and LAtm5 appear in every weighting's table.
        /// </summary>
        protected static readonly DataKind[] Kind_Leq_AF = {
                         DataKind.LAeq,
                         DataKind.LAE,
                         DataKind.LAFmax,
                         DataKind.LAFmin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LApeak,
                         DataKind.LAIeq,
                         DataKind.LAeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_AS = {
                         DataKind.LAeq,
                         DataKind.LAE,
                         DataKind.LASmax,
                         DataKind.LASmin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LApeak,
                         DataKind.LAIeq,
                         DataKind.LAeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_A10S = {
                         DataKind.LAeq,
                         DataKind.LAE,
                         DataKind.LA10smax,
                         DataKind.LA10smin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LApeak,
                         DataKind.LAIeq,
                         DataKind.LAeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_AI = {
                         DataKind.LAeq,
                         DataKind.LAE,
                         DataKind.LAImax,
                         DataKind.LAImin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LApeak,
                         DataKind.LAIeq,
                         DataKind.LAeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_A10MS = {
                         DataKind.LAeq,
                         DataKind.LAE,
                         DataKind.LA10msmax,
                         DataKind.LA10msmin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LApeak,
                         DataKind.LAIeq,
                         DataKind.LAeq_mov,
                         DataKind.LAtm5
        };
        protected static readonly DataKind[] Kind_Leq_A35MS = {
                         DataKind.LAeq,
                         DataKind.LAE,
                         DataKind.LA35msmax,
                         DataKind.LA35msmin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LApeak,
                         DataKind.LAIeq,
                         DataKind.LAeq_mov,
                         DataKind.LAtm5
        };

        /// <summary>
        /// The C Leq tables swap in C-weighted equivalent, exposure, peak and moving values, but
        /// keep the same 13-entry order.
        /// </summary>
        protected static readonly DataKind[] Kind_Leq_CF = {
                         DataKind.LCeq,
                         DataKind.LCE,
                         DataKind.LCFmax,
                         DataKind.LCFmin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LCpeak,
                         DataKind.LAIeq,
                         DataKind.LCeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_CS = {
                         DataKind.LCeq,
                         DataKind.LCE,
                         DataKind.LCSmax,
                         DataKind.LCSmin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LCpeak,
                         DataKind.LAIeq,
                         DataKind.LCeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_C10S = {
                         DataKind.LCeq,
                         DataKind.LCE,
                         DataKind.LC10smax,
                         DataKind.LC10smin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LCpeak,
                         DataKind.LAIeq,
                         DataKind.LCeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_CI = {
                         DataKind.LCeq,
                         DataKind.LCE,
                         DataKind.LCImax,
                         DataKind.LCImin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LCpeak,
                         DataKind.LAIeq,
                         DataKind.LCeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_C10MS = {
                         DataKind.LCeq,
                         DataKind.LCE,
                         DataKind.LC10msmax,
                         DataKind.LC10msmin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LCpeak,
                         DataKind.LAIeq,
                         DataKind.LCeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_C35MS = {
                         DataKind.LCeq,
                         DataKind.LCE,
                         DataKind.LC35msmax,
                         DataKind.LC35msmin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LCpeak,
                         DataKind.LAIeq,
                         DataKind.LCeq_mov,
                         DataKind.LAtm5
        };

        /// <summary>
        /// The Z Leq tables serve plain "Z" and its filtered forms.
        /// </summary>
        protected static readonly DataKind[] Kind_Leq_ZF = {
                         DataKind.LZeq,
                         DataKind.LZE,
                         DataKind.LZFmax,
                         DataKind.LZFmin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LZpeak,
                         DataKind.LAIeq,
                         DataKind.LZeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_ZS = {
                         DataKind.LZeq,
                         DataKind.LZE,
                         DataKind.LZSmax,
                         DataKind.LZSmin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LZpeak,
                         DataKind.LAIeq,
                         DataKind.LZeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_Z10S = {
                         DataKind.LZeq,
                         DataKind.LZE,
                         DataKind.LZ10smax,
                         DataKind.LZ10smin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LZpeak,
                         DataKind.LAIeq,
                         DataKind.LZeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_ZI = {
                         DataKind.LZeq,
                         DataKind.LZE,
                         DataKind.LZImax,
                         DataKind.LZImin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LZpeak,
                         DataKind.LAIeq,
                         DataKind.LZeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_Z10MS = {
                         DataKind.LZeq,
                         DataKind.LZE,
                         DataKind.LZ10msmax,
                         DataKind.LZ10msmin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LZpeak,
                         DataKind.LAIeq,
                         DataKind.LZeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_Z35MS = {
                         DataKind.LZeq,
                         DataKind.LZE,
                         DataKind.LZ35msmax,
                         DataKind.LZ35msmin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LZpeak,
                         DataKind.LAIeq,
                         DataKind.LZeq_mov,
                         DataKind.LAtm5
        };

        /// <summary>
        /// The G Leq tables follow the same 13-entry order.
        /// </summary>
        protected static readonly DataKind[] Kind_Leq_GF = {
                         DataKind.LGeq,
                         DataKind.LGE,
                         DataKind.LGFmax,
                         DataKind.LGFmin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LGpeak,
                         DataKind.LAIeq,
                         DataKind.LGeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_GS = {
                         DataKind.LGeq,
                         DataKind.LGE,
                         DataKind.LGSmax,
                         DataKind.LGSmin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LGpeak,
                         DataKind.LAIeq,
                         DataKind.LGeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_G10S = {
                         DataKind.LGeq,
                         DataKind.LGE,
                         DataKind.LG10smax,
                         DataKind.LG10smin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LGpeak,
                         DataKind.LAIeq,
                         DataKind.LGeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_GI = {
                         DataKind.LGeq,
                         DataKind.LGE,
                         DataKind.LGImax,
                         DataKind.LGImin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LGpeak,
                         DataKind.LAIeq,
                         DataKind.LGeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_G10MS = {
                         DataKind.LGeq,
                         DataKind.LGE,
                         DataKind.LG10msmax,
                         DataKind.LG10msmin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LGpeak,
                         DataKind.LAIeq,
                         DataKind.LGeq_mov,
                         DataKind.LAtm5
        };

        protected static readonly DataKind[] Kind_Leq_G35MS = {
                         DataKind.LGeq,
                         DataKind.LGE,
                         DataKind.LG35msmax,
                         DataKind.LG35msmin,
                         DataKind.LN1,
                         DataKind.LN2,
                         DataKind.LN3,
                         DataKind.LN4,
                         DataKind.LN5,
                         DataKind.LGpeak,
                         DataKind.LAIeq,
                         DataKind.LGeq_mov,
                         DataKind.LAtm5
        };
        #endregion

        /// <summary>
        /// SoundKindから項目の一覧を返します。
        /// </summary>
        /// <param name="value">SoundKind</param>
        /// <param name="valueAdd">項目の追加要素</param>
        protected virtual void GetDataKind(AS60ConversionInformation info, DataKind[] value, DataAdditionKind[] valueAdd)
        {
            //項目部
            string[] aryKindKetu = { info.AttributeFreqMain, info.AttributeFreqSub1, info.AttributeFreqSub2, info.AttributeFreqSub3 };
            // The frequency and time weighting arrays are indexed by channel: 0 is Main, then Sub1
            // to Sub3. This matches lstValueAdd and Common.IndexToSoundChannel.
            string[] aryKindTime = { info.AttributeTimeMain, info.AttributeTimeSub1, info.AttributeTimeSub2, info.AttributeTimeSub3 };
            // lstValueAdd tags every kind written for channel j with that channel, so
            // ConversionAutoData can count kinds per channel.
            List<DataAdditionKind> lstValueAdd = new List<DataAdditionKind>();
            List<DataKind> lstValue = new List<DataKind>();
            lstValueAdd.Add(DataAdditionKind.Main);
            lstValueAdd.Add(DataAdditionKind.Sub1);
            lstValueAdd.Add(DataAdditionKind.Sub2);
            lstValueAdd.Add(DataAdditionKind.Sub3);
            // valCt is the write position shared by all channels. Entries are packed with no gaps,
            // and the first NoData after them ends the list.
            int valCt = 0;
            for (int j = 0; j < lstValueAdd.Count; j++) {
                lstValue.Clear();
                SoundChannel chk = Common.IndexToSoundChannel(j);
                // Invalid channels add nothing. ConversionAutoData also skips their columns.
                if (info.IsSoundChannelValid(chk)) {
                    // A frequency or time weighting text that matches no case leaves lstValue
                    // empty, so that channel gets no value columns.
                    switch (aryKindKetu[j]) {
                        case "A":
                            switch (aryKindTime[j]) {
                                case "F":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)  {
                                        foreach (DataKind k in Kind_Lp__AF) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_AF) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "S":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__AS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_AS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                // Both spellings of the 10-second weighting select the same
                                // tables.
                                case "10 s":
                                case "10s":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__A10S) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_A10S) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "I":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__AI) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_AI) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "10ms":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__A10MS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_A10MS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "35ms":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__A35MS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_A35MS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                            }
                            break;
                        case "C":
                            switch (aryKindTime[j]) {
                                case "F":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__CF) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_CF) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "S":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__CS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_CS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "10 s":
                                case "10s":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__C10S) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_C10S) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "I":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__CI) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_CI) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "10ms":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__C10MS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_C10MS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "35ms":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__C35MS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_C35MS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                            }
                            break;
                        // The filtered Z forms are read with the plain Z tables.
                        case "Z(HPF)":
                        case "Z(LPF100Hz)":
                        case "Z(LPF500Hz)":
                        case "Z":
                            switch (aryKindTime[j]) {
                                case "F":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__ZF) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_ZF) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "S":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__ZS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_ZS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "10 s":
                                case "10s":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__Z10S) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_Z10S) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "I":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__ZI) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_ZI) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "10ms":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__Z10MS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_Z10MS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "35ms":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__Z35MS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_Z35MS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                            }
                            break;
                        case "G":
                            switch (aryKindTime[j]) {
                                case "F":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__GF) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_GF) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "S":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__GS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_GS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "10 s":
                                case "10s":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__G10S) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_G10S) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "I":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__GI) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_GI) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "10ms":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__G10MS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_G10MS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                                case "35ms":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp) {
                                        foreach (DataKind k in Kind_Lp__G35MS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    else {
                                        foreach (DataKind k in Kind_Leq_G35MS) {
                                            lstValue.Add(k);
                                        }
                                    }
                                    break;
                            }
                            break;
                    }
                    // The channel's kinds are copied in table order. With four channels and 13 Leq
                    // kinds each, valCt reaches at most 52, the length of the caller's arrays.
                    for (int i = 0; i < lstValue.Count; i++) {
                        value[valCt] = lstValue[i];
                        valueAdd[valCt] = lstValueAdd[j];
                        valCt++;
                    }
                }
            }
        }
    }
}
