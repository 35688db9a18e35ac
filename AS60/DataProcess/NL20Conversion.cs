/*
 * Converts a stored measurement set into the AS60 temporary data file. The header file is parsed
 * first, then the numbered ".rnd" data files beside it are read one after another, and each row
 * becomes an AS60ConversionItem with level values, over/under flags and a timestamp.
 * ConversionHeader must run first, because it fills InformationData, the file and row counts, the
 * Ly setting and the temp file name that the readers rely on. ConversionAuto2Data reads Leq-mode
 * files, whose rows carry their own timestamps. ConversionAuto1Data reads Lp-mode files, whose
 * timestamps are derived from the start time and the sampling cycle. Both readers buffer rows in
 * the inherited collection, write them to one shared writer in their finally block and then clear
 * it, while four fields carry open over/under ranges across files until SupDataLastCheck stores
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// Rows are buffered in the inherited collection (AddItem, Count, the indexer, Clear), which
    /// only ever holds the current data file's rows. The running total across all files is kept in
    /// _NL20DataCount.
    /// </summary>
    public class NL20Conversion : AS60ConversionData
    {
        /// <summary>
        /// One writer serves every data file. The first file that has rows creates the file, later
        /// files append to it, and DataConversion rewrites the count and closes it.
        /// </summary>
        private AS60ConversionWriteFile _AS60NL20File = new AS60ConversionWriteFile();
        private string _StoreName;
        /// <summary>
        /// Number of data files, taken from the header's "File number". It bounds the index loop in
        /// DataConversion.
        /// </summary>
        private int _FileCount;
        /// <summary>
        /// Total row count from the header's "Data number". It is used only as the progress total
        /// passed to StoreProcessing.
        /// </summary>
        private Int64 _DataCount;

        /// <summary>
        /// Rows written to the temp file so far, across all data files. While it is zero the temp
        /// file has not been created yet. Its final value replaces the count that was written when
        /// the file was created.
        /// </summary>
        private int _NL20DataCount;
        /// <summary>
        /// Set by ConversionHeader when the header's Ly is neither "*" nor "LAI". It enables
        /// reading the Ly column (index 12) in ConversionAuto2Data.
        /// </summary>
        private bool _LyCalc;
        /// <summary>
        /// Running timestamp for Lp-mode rows, which carry none of their own. It starts at the
        /// header's Start Time and moves forward one sampling step per row, continuing across
        /// files.
        /// </summary>
        private DateTime _EventDateTime;
        /// <summary>
        /// オーバーデータの開始時刻
        /// </summary>
        private DateTime OvrStaDateTime;
        /// <summary>
        /// オーバーデータの終了時刻
        /// </summary>
        private DateTime OvrEndDateTime;
        /// <summary>
        /// アンダーデータの開始時刻
        /// </summary>
        private DateTime UndStaDateTime;
        /// <summary>
        /// アンダーデータの終了時刻
        /// </summary>
        private DateTime UndEndDateTime;
        /// <summary>
        /// Temp file path fixed at construction. It is handed to the base TemporaryFileName only
        /// after the header has parsed successfully.
        /// </summary>
        private string _TempFileSaveName;

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NL20Conversion()
        {
            _NL20DataCount = 0;
            // The name is the temp folder plus "NL20Temp" and the creation time, down to tenths of
            // a second.
            this._TempFileSaveName = Path.Combine(SystemFolderReplace.Instance().TempFolder, "NL20Temp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
        }

        /// <summary>
        /// データ時刻初期化
        /// </summary>
        private void InitDateTime()
        {
            // DateTime.MinValue is the "no open range" marker that every over/under test in this
            // class checks against.
            OvrStaDateTime = DateTime.MinValue;
            OvrEndDateTime = DateTime.MinValue;
            UndStaDateTime = DateTime.MinValue;
            UndEndDateTime = DateTime.MinValue;
        }
        #endregion

        /// <summary>
        /// データ変換
        /// </summary>
        /// <param name="storeName">store100ファイル</param>
        /// <returns>true:averageがある　false:averageがない</returns>
        /// <exception cref="StoreDataException" />
        public override bool DataConversion(string storeName)
        {
            string folderPath;
            string targetFile;
            int index;
            // Stays false unless a reader meets a row flagged "P".
            bool result = false;

            //2009.09.30
            _NL20DataCount = 0;

            //ヘッダー変換
            this.ConversionHeader(storeName);

            //フォルダパス
            folderPath = Path.GetDirectoryName(storeName);
            // The trailing backslash is needed because data file names below are built by plain
            // string concatenation.
            if (!folderPath.EndsWith(@"\")) folderPath += @"\";

            targetFile = Path.GetFileName(storeName);

            //時刻初期化
            InitDateTime();

            // The finally block rewrites the count and closes the writer even when a
            // StoreDataException escapes from a reader or the pause check.
            try
            {
                //AUTO2データ変換
                for (index = 0; index < this._FileCount; index++)
                {
                    string fileName;
                    //AUTO2データ
                    if (InformationData.MeasurementMode != StoreMeasurementMode.Lp)
                    {
                        // The name is the store file's first three characters, "_", a four-digit
                        // index and ".rnd". For example, prefix "ABC" with index 7 gives
                        // "ABC_0007.rnd". The store file name must be at least three characters
                        // long or Substring throws.
                        fileName = folderPath + targetFile.Substring(0, 3) + "_" + index.ToString("0000") + ".rnd";
                        if (File.Exists(fileName))
                        {
                            // A true result means a "P" row was reached, so the remaining files
                            // are not read.
                            result = ConversionAuto2Data(fileName, index);
                            if (result) break;
                        }
                        else
                        {
                            // A missing first file is an error. A missing later file just ends the
                            // set early, so a header file count larger than the files present is
                            // tolerated.
                            if (index == 0) throw new StoreDataException(StoreError.NonFile);
                            break;
                        }

                    }
                    //AUTO1データ
                    else
                    {
                        // File naming is the same as in the Leq branch; only the reader differs.
                        // ConversionHeader chose Lp mode because the "Sampling" key was present.
                        fileName = folderPath + targetFile.Substring(0, 3) + "_" + index.ToString("0000") + ".rnd";
                        if (File.Exists(fileName))
                        {
                            result = ConversionAuto1Data(fileName, index);
                            if (result) break;
                        }
                        else
                        {
                            if (index == 0) throw new StoreDataException(StoreError.NonFile);
                            break;
                        }
                    }
                }
                // 終了コンバートの数量チェック
                this.SupDataLastCheck();
                // 一旦停止の場合、且つ、タイムヒストリディスプレイのタイマー値を合わせるため、0の場合、エラー出力
                if ((result) && (_NL20DataCount == 0))
                {
                    // 該当なし
                    throw new StoreDataException(StoreError.PauseNon);
                }

            }
            finally
            {
                //ファイルを閉じる
                if (_NL20DataCount > 0) _AS60NL20File.DataCountReWrite(this._NL20DataCount);
                // The close comes after DataCountReWrite. That way the count SaveToFile wrote,
                // which covered only the first file with rows, is replaced by the total before
                // closing. The rewrite is skipped when nothing was written.
                _AS60NL20File.Close();
            }

            // Returns true only when a "P" row stopped reading. Otherwise it returns false,
            // including when the set ended early on a missing file.
            return result;
        }

        #region AUTO2データ変換
        /// <summary>
        /// AUTO2データ変換
        /// </summary>
        /// <param name="storeName">store100データファイル</param>
        /// <param name="fIndex">ファイルインデックス</param>
        /// <returns>true:averageがある　false:averageがない</returns>
        /// <exception cref="StoreDataException" />
        private bool ConversionAuto2Data(string storeName, int fIndex)
        {
            // The reader is disposed in the finally block, after the buffered rows have been
            // written.
            StreamReader sr = new StreamReader(storeName);
            string readLine;
            string[] splitItem;
            string checkItem;
            AS60ConversionItem dataItem;
            DataKind[] dataKind;
            float checkData;

            int Cnt;
            bool pause;

            // Sampling cycle in milliseconds. It sets every over/under range end and EndDate in
            // this reader.
            double samplingCycle = InformationData.GetSamplingCycle;    //ストア時のサンプル周期★

            try
            {
                //ストアデータ読み込み

                readLine = sr.ReadLine();
                // The first line is a column-title line and is skipped. An empty file is an error.
                if (readLine == null) throw new StoreDataException(StoreError.DataNon);

                //データ種別退避
                dataKind = new DataKind[10];
                // Fills ten slots with data kinds. Each slot takes its value from a CSV column
                // chosen by its kind in the switch below, so one column can feed several slots.
                DataKindConversion.GetDataKind(
                    MachineType.NL2X,
                    InformationData.MeasurementMode, InformationData.AttributeFreq, InformationData.AttributeTime,
                    InformationData.Ly, dataKind);
                //ディスプレイデータ初期化
                InformationData.InitDisplayData(dataKind);
                while ((readLine = sr.ReadLine()) != null)
                {
                    // A fresh item is made per row, so a row skipped by the catch leaves nothing
                    // half-filled in the buffer.
                    dataItem = new AS60ConversionItem();
                    try
                    {
                        // Progress value is the rows already written from earlier files plus the
                        // rows buffered from this file, measured against the header total.
                        StoreProcessing(ProcessType.FileRead, this._NL20DataCount + this.Count, _DataCount);
                        //カンマ区切りを分離
                        splitItem = readLine.Split(',');
                        //時刻
                        dataItem.EventDateTime = Common.DateTimeParse(splitItem[1], true);
                        //計時時間
                        dataItem.MeasTime = Common.TimeSpanParse(splitItem[2]);
                        // The name "pause" holds the opposite meaning here. It becomes true once
                        // any slot parses to something other than float.MinValue, which is treated
                        // as "no value". A row with no real value in any slot gets a zero MeasTime
                        // below.
                        pause = false;
                        // Column map for this format: 3 Leq, 4 LE, 5 max, 6 min, 7 to 11 LN1 to
                        // LN5, 12 Ly. Kinds not listed add nothing to the item.
                        for (Cnt = 0; Cnt < 10; Cnt++)
                        {
                            switch (dataKind[Cnt])
                            {
                                case DataKind.LAeq:
                                case DataKind.LZeq:
                                case DataKind.Leq:
                                    //レベルの場合
                                    checkData = Common.SingleParse(splitItem[3]);
                                    if (checkData != float.MinValue) pause = true;
                                    dataItem.Add(dataKind[Cnt], checkData);
                                    break;
                                // When Ly is LCeq, an LCeq kind in any slot other than slot 0 is
                                // the Ly result, so it reads column 12. Slot 0, or any other
                                // setting, reads the Leq column 3.
                                case DataKind.LCeq:
                                    //Ly = LCeqで対象がLCeqLy不可能測定結果を登録
                                    if (_LyCalc && InformationData.Ly == "LCeq" && Cnt != 0)
                                    {
                                        checkData = Common.SingleParse(splitItem[12]);
                                    }
                                    else
                                    {
                                        checkData = Common.SingleParse(splitItem[3]);
                                    }
                                    if (checkData != float.MinValue) pause = true;
                                    dataItem.Add(dataKind[Cnt], checkData);
                                    break;
                                case DataKind.LAE:
                                case DataKind.LCE:
                                case DataKind.LZE:
                                case DataKind.LE:
                                    //SEL
                                    checkData = Common.SingleParse(splitItem[4]);
                                    if (checkData != float.MinValue) pause = true;
                                    dataItem.Add(dataKind[Cnt], checkData);
                                    break;
                                case DataKind.LAFmax:
                                case DataKind.LASmax:
                                case DataKind.LAImax:
                                case DataKind.LCFmax:
                                case DataKind.LCSmax:
                                case DataKind.LCImax:
                                case DataKind.LZFmax:
                                case DataKind.LZSmax:
                                case DataKind.LZImax:
                                case DataKind.Lmax:
                                    //MaxSPL
                                    checkData = Common.SingleParse(splitItem[5]);
                                    if (checkData != float.MinValue) pause = true;
                                    dataItem.Add(dataKind[Cnt], checkData);
                                    break;
                                case DataKind.LAFmin:
                                case DataKind.LASmin:
                                case DataKind.LAImin:
                                case DataKind.LCFmin:
                                case DataKind.LCSmin:
                                case DataKind.LCImin:
                                case DataKind.LZFmin:
                                case DataKind.LZSmin:
                                case DataKind.LZImin:
                                case DataKind.Lmin:
                                    //MinSPL
                                    checkData = Common.SingleParse(splitItem[6]);
                                    if (checkData != float.MinValue) pause = true;
                                    dataItem.Add(dataKind[Cnt], checkData);
                                    break;
                                case DataKind.LN1:
                                    //LN1
                                    checkData = Common.SingleParse(splitItem[7]);
                                    if (checkData != float.MinValue) pause = true;
                                    dataItem.Add(dataKind[Cnt], checkData);
                                    break;
                                case DataKind.LN2:
                                    //LN2
                                    checkData = Common.SingleParse(splitItem[8]);
                                    if (checkData != float.MinValue) pause = true;
                                    dataItem.Add(dataKind[Cnt], checkData);
                                    break;
                                case DataKind.LN3:
                                    //LN3
                                    checkData = Common.SingleParse(splitItem[9]);
                                    if (checkData != float.MinValue) pause = true;
                                    dataItem.Add(dataKind[Cnt], checkData);
                                    break;
                                case DataKind.LN4:
                                    //LN4
                                    checkData = Common.SingleParse(splitItem[10]);
                                    if (checkData != float.MinValue) pause = true;
                                    dataItem.Add(dataKind[Cnt], checkData);
                                    break;
                                case DataKind.LN5:
                                    //LN5
                                    checkData = Common.SingleParse(splitItem[11]);
                                    if (checkData != float.MinValue) pause = true;
                                    dataItem.Add(dataKind[Cnt], checkData);
                                    break;
                                // These kinds appear only as the Ly result. They are read from
                                // column 12 and added only when _LyCalc is set; otherwise the slot
                                // stays empty.
                                case DataKind.LAI:
                                case DataKind.LAIeq:
                                case DataKind.Lpeak:
                                case DataKind.LCpeak:
                                case DataKind.LZpeak:
                                case DataKind.LAeq_1s_N1:
                                case DataKind.LAeq_1s_N2:
                                case DataKind.LAeq_1s_N3:
                                case DataKind.LAeq_1s_N4:
                                case DataKind.LAeq_1s_N5:
                                case DataKind.LAtm5:
                                    //Lyで測定結果を登録
                                    if (_LyCalc)
                                    {
                                        checkData = Common.SingleParse(splitItem[12]);
                                        if (checkData != float.MinValue) pause = true;
                                        dataItem.Add(dataKind[Cnt], checkData);
                                    }
                                    break;
                                default:
                                    break;
                            }

                        }
                        //一時停止データの場合
                        if (!pause) dataItem.MeasTime = new TimeSpan(0);

                        #region Over

                        // Column 13 marks over-range rows with a leading "O". Consecutive flagged
                        // rows are merged into one range as long as no gap appears between them.
                        checkItem = splitItem[13].Trim();
                        if (checkItem.StartsWith("O"))
                        {
                            //開始の場合
                            if (OvrStaDateTime == DateTime.MinValue)
                            {
                                OvrStaDateTime = dataItem.EventDateTime;
                            }
                            else if (OvrEndDateTime.AddMilliseconds(1) < dataItem.EventDateTime)
                            {
                                //連続個所がOKでない場合、逐一、配列に登録する
                                SupDataItem supDataItem = new SupDataItem();
                                // A gap was found, so the finished range is stored and a new one
                                // starts at this row.
                                supDataItem.StartDate = OvrStaDateTime;
                                supDataItem.EndDate = OvrEndDateTime;
                                InformationData.OverDataList.AddItem(supDataItem);
                                OvrStaDateTime = dataItem.EventDateTime;

                            }
                            // The range end is the last millisecond this row covers. With a 100 ms
                            // cycle, a row at 10:00:00.000 ends at 10:00:00.099. A next row at
                            // .100 passes the gap test (.099 plus 1 ms is not before .100) and
                            // extends the range. A next row at .300 fails the test, so the old
                            // range is stored.
                            OvrEndDateTime = dataItem.EventDateTime.AddMilliseconds(samplingCycle);
                            OvrEndDateTime = OvrEndDateTime.AddMilliseconds(-1);
                            // Supplement is a flag set, so a row can carry Over and Under
                            // together.
                            dataItem.Supplement |= DataSup.Over;
                        }
                        //正常になりまして、まだストアの場合
                        else if (OvrStaDateTime != DateTime.MinValue)
                        {
                            // The first unflagged row closes an open range. The fields go back to
                            // MinValue so the next "O" row starts a new range.
                            SupDataItem supDataItem = new SupDataItem();
                            supDataItem.StartDate = OvrStaDateTime;
                            supDataItem.EndDate = OvrEndDateTime;
                            InformationData.OverDataList.AddItem(supDataItem);
                            OvrStaDateTime = DateTime.MinValue;
                            OvrEndDateTime = DateTime.MinValue;
                        }

                        #endregion

                        #region Under                        

                        // Same range logic as Over, using column 14, the "U" marker and the under
                        // fields and list.
                        checkItem = splitItem[14].Trim();
                        if (checkItem.StartsWith("U"))
                        {
                            //開始の場合
                            if (UndStaDateTime == DateTime.MinValue)
                            {
                                UndStaDateTime = dataItem.EventDateTime;
                            }
                            else if (UndEndDateTime.AddMilliseconds(1) < dataItem.EventDateTime)
                            {
                                //連続個所がOKでない場合、逐一、配列に登録する
                                SupDataItem supDataItem = new SupDataItem();
                                supDataItem.StartDate = UndStaDateTime;
                                supDataItem.EndDate = UndEndDateTime;
                                InformationData.UnderDataList.AddItem(supDataItem);
                                UndStaDateTime = dataItem.EventDateTime;

                            }
                            UndEndDateTime = dataItem.EventDateTime.AddMilliseconds(samplingCycle);
                            UndEndDateTime = UndEndDateTime.AddMilliseconds(-1);
                            dataItem.Supplement |= DataSup.Under;
                        }
                        //正常になりまして、まだストアの場合
                        else if (UndStaDateTime != DateTime.MinValue)
                        {
                            SupDataItem supDataItem = new SupDataItem();
                            supDataItem.StartDate = UndStaDateTime;
                            supDataItem.EndDate = UndEndDateTime;
                            InformationData.UnderDataList.AddItem(supDataItem);
                            UndStaDateTime = DateTime.MinValue;
                            UndEndDateTime = DateTime.MinValue;
                        }

                        #endregion

                        //一時停止フラグ
                        checkItem = splitItem[15].Trim();
                        // A "P" in column 15 ends the whole conversion. This row is not added and
                        // return skips the rest of the file. The finally block still writes the
                        // rows buffered before it, and DataConversion stops reading further files.
                        if (checkItem.StartsWith("P"))
                        {
                            return true;
                        }

                        //★2010.03.08
                        InformationData.EndDate = dataItem.EventDateTime.AddMilliseconds(samplingCycle);

                        // EndDate, set just above, ends as the last added row's time plus one
                        // cycle. This replaces the header's Stop Time.
                        AddItem(dataItem);
                    }
                    catch (StoreDataException ex)
                    {
                        // Conversion errors are rewrapped with the same code so they propagate.
                        // Any other exception, such as a short row missing columns or a failed
                        // parse, lands in the empty catch, and the row is dropped without notice.
                        throw new StoreDataException(ex.StoreException);
                    }
                    catch
                    {
                    }

                    //★2009.06.08
                    if (Count > 1)
                    {
                        // This is the gap between this file's first two buffered rows. If it
                        // differs from the sampling cycle and no interval was set, it is stored as
                        // H:MM:SS. For example, a 600000 ms gap gives "0:10:00".
                        TimeSpan ts = this[1].EventDateTime - this[0].EventDateTime;
                        if (InformationData.GetSamplingCycle != ts.TotalMilliseconds && InformationData.IntervalTime == "")
                        {
                            InformationData.IntervalTime = string.Format("{0:0}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds);
                        }
                    }
                }

            }
            finally
            {
                if (Count > 0)
                {
                    //最初のストアの場合
                    if (_NL20DataCount == 0)
                    {
                        // The first file with rows sets StartDate from its first item and creates
                        // the temp file with this file's count. Later files only append. The total
                        // is rewritten in DataConversion, and a failure to create the file is
                        // reported as NonFile.
                        InformationData.StartDate = this[0].EventDateTime;
                        if(!_AS60NL20File.SaveToFile(this.TemporaryFileName,
                        InformationData.DataType, InformationData.DataItem.Count, Count))
                        {
                            throw new StoreDataException(StoreError.NonFile);
                        }
                    }
                    // The count is added only after SaveToFile, so _NL20DataCount stays zero until
                    // a file with rows has created the temp file.
                    this._NL20DataCount += Count;
                    for (Cnt = 0; Cnt < Count; Cnt++)
                    {
                        _AS60NL20File.WriteItem(this[Cnt]);
                    }
                    // Flushing per file means rows already written survive if a later file throws.
                    _AS60NL20File.Flush();
                }
                // Clear empties the buffer, so the next file's rows start at index 0 and Count
                // again counts this file's rows only.
                Clear();
                sr.Dispose();
            }

            // Reached only when the file ends without a "P" row.
            return false;
        }
        #endregion

        #region AUTO1データ変換
        /// <summary>
        /// AUTO1データ変換
        /// </summary>
        /// <param name="storeName">store100データファイル</param>
        /// <returns>true:averageがある　false:averageがない</returns>
        /// <exception cref="StoreDataException" />
        private bool ConversionAuto1Data(string storeName, int fIndex)
        {
            string readLine;
            string[] splitItem;
            string checkItem;
            float checkData;
            int Cnt;
            bool pause;
            double samplingCycle;
            // Time step per SamplingCycle text. "Leq,1sec" arrives as a single value because
            // ConversionHeader joins a header line's second and third columns with a comma.
            Dictionary<string, int> miliSecond = new Dictionary<string, int>();
            DataKind[] dataKind = new DataKind[10];

            #region リスト初期化
            miliSecond.Add("100msec", 100);
            miliSecond.Add("200msec", 200);
            miliSecond.Add("1sec", 1000);
            miliSecond.Add("Leq,1sec", 1000);
            #endregion

            #region データ種別取得

            // For 1 s Leq sampling only slot 0 is set, picked by frequency weighting. The other
            // nine slots keep default(DataKind).
            if (InformationData.SamplingCycle == "Leq,1sec")
            {
                switch (InformationData.AttributeFreq)
                {
                    case "A":
                        dataKind[0] = DataKind.LAeq_1s;
                        break;
                    case "C":
                        dataKind[0] = DataKind.LCeq_1s;
                        break;
                    default:
                        dataKind[0] = DataKind.Leq_1s;
                        break;
                }
            }
            else
            {
                DataKindConversion.GetDataKind(
                    MachineType.NL2X,
                    InformationData.MeasurementMode, InformationData.AttributeFreq, InformationData.AttributeTime,
                    InformationData.Ly, dataKind);
            }
            // InitDisplayData receives the same slot array that the row loop uses.
            InformationData.InitDisplayData(dataKind);

            #endregion

            //ストア時のサンプル周期
            samplingCycle = InformationData.GetSamplingCycle;

            //ファイル読み込み
            StreamReader sr = new StreamReader(storeName);
            AS60ConversionItem dataItem;
            // No title line is skipped here, unlike the Leq reader: every line is a data row.
            try
            {
                //ストアデータ読み込み
                while ((readLine = sr.ReadLine()) != null)
                {
                    // Progress is reported before the row is parsed, counted the same way as in
                    // the Leq reader.
                    StoreProcessing(ProcessType.FileRead, this._NL20DataCount + this.Count, _DataCount);

                    dataItem = new AS60ConversionItem();
                    try
                    {
                        //カンマ区切りを分離
                        splitItem = readLine.Split(',');

                        //時刻
                        dataItem.EventDateTime = this._EventDateTime;
                        //計時時間
                        dataItem.MeasTime = TimeSpan.FromMilliseconds(InformationData.GetSamplingCycle);

                        pause = false;
                        // Every handled kind reads column 0, the only value column in this format.
                        // G-weighted kinds and unlisted kinds are skipped by continue.
                        for (Cnt = 0; Cnt < 10; Cnt++)
                        {
                            switch (dataKind[Cnt])
                            {
                                case DataKind.LAF:
                                case DataKind.LAS:
                                case DataKind.LAI:
                                case DataKind.LCF:
                                case DataKind.LCS:
                                case DataKind.LCI:
                                case DataKind.LZF:
                                case DataKind.LZS:
                                case DataKind.LZI:
                                case DataKind.LF:
                                case DataKind.LS:
                                    //FAST、SLOW、IMPULSE、NORMAL
                                    checkData = Common.SingleParse(splitItem[0]);
                                    if (checkData != float.MinValue) pause = true;
                                    dataItem.Add(dataKind[Cnt], checkData);
                                    break;

                                case DataKind.LAeq:
                                case DataKind.LAIeq:
                                case DataKind.LCeq:
                                case DataKind.LZeq:
                                case DataKind.Leq_1s:
                                case DataKind.LAeq_1s:
                                case DataKind.LCeq_1s:
                                case DataKind.Leq:
                                    //Leq
                                    checkData = Common.SingleParse(splitItem[0]);
                                    if (checkData != float.MinValue) pause = true;
                                    dataItem.Add(dataKind[Cnt], checkData);
                                    break;
                                case DataKind.LGF:
                                case DataKind.LGS:
                                case DataKind.LGI:
                                case DataKind.LZeq_1s:
                                case DataKind.LGeq_1s:
                                    continue;
                                default:
                                    continue;
                            }

                        }
                        //一時停止データの場合
                        if (!pause) dataItem.MeasTime = new TimeSpan(0);

                        #region Over

                        // Over flag is in column 1. There is no gap test here because generated
                        // timestamps are always exactly one step apart. A range closes only on an
                        // unflagged row or at the end of the set.
                        checkItem = splitItem[1].Trim();
                        if (checkItem.StartsWith("O"))
                        {
                            //開始の場合
                            if (OvrStaDateTime == DateTime.MinValue)
                            {
                                OvrStaDateTime = dataItem.EventDateTime;
                            }
                            OvrEndDateTime = dataItem.EventDateTime.AddMilliseconds(samplingCycle);
                            OvrEndDateTime = OvrEndDateTime.AddMilliseconds(-1);
                            dataItem.Supplement |= DataSup.Over;
                        }
                        //正常になりまして、まだストアの場合
                        else if (OvrStaDateTime != DateTime.MinValue)
                        {
                            SupDataItem supDataItem = new SupDataItem();
                            supDataItem.StartDate = OvrStaDateTime;
                            supDataItem.EndDate = OvrEndDateTime;
                            InformationData.OverDataList.AddItem(supDataItem);
                            OvrStaDateTime = DateTime.MinValue;
                            OvrEndDateTime = DateTime.MinValue;
                        }

                        #endregion

                        #region Under

                        // Under flag is in column 2, with the same rules as Over.
                        checkItem = splitItem[2].Trim();
                        if (checkItem.StartsWith("U"))
                        {
                            //開始の場合
                            if (UndStaDateTime == DateTime.MinValue)
                            {
                                UndStaDateTime = dataItem.EventDateTime;
                            }
                            UndEndDateTime = dataItem.EventDateTime.AddMilliseconds(samplingCycle);
                            UndEndDateTime = UndEndDateTime.AddMilliseconds(-1);
                            dataItem.Supplement |= DataSup.Under;
                        }
                        //正常になりまして、まだストアの場合
                        else if (UndStaDateTime != DateTime.MinValue)
                        {
                            SupDataItem supDataItem = new SupDataItem();
                            supDataItem.StartDate = UndStaDateTime;
                            supDataItem.EndDate = UndEndDateTime;
                            InformationData.UnderDataList.AddItem(supDataItem);
                            UndStaDateTime = DateTime.MinValue;
                            UndEndDateTime = DateTime.MinValue;
                        }

                        #endregion

                        //一時停止フラグ
                        checkItem = splitItem[3].Trim();
                        // A "P" in column 3 ends the conversion, exactly as in the Leq reader.
                        if (checkItem.StartsWith("P"))
                        {
                            return true;
                        }

                        //★2010.03.08
                        _EventDateTime = this._EventDateTime.AddMilliseconds(miliSecond[InformationData.SamplingCycle]);
                        // The step is looked up by the SamplingCycle text. With "100msec", rows
                        // get the start time, then +100 ms, +200 ms, and so on. EndDate follows
                        // the time the next row would get.
                        InformationData.EndDate = this._EventDateTime;

                        AddItem(dataItem);
                    }
                    catch (StoreDataException ex)
                    {
                        // Same error rule as the Leq reader: conversion errors propagate, and any
                        // other failure drops the row.
                        throw new StoreDataException(ex.StoreException);
                    }
                    catch
                    {
                    }
                }

            }
            finally
            {
                // Same buffering rules as the Leq reader. The first file with rows creates the
                // temp file and sets StartDate.
                if (Count > 0)
                {
                    //最初のストアの場合
                    if (_NL20DataCount == 0)
                    {
                        InformationData.StartDate = this[0].EventDateTime;

                        if (!_AS60NL20File.SaveToFile(this.TemporaryFileName,
                        InformationData.DataType, InformationData.DataItem.Count, Count))
                        {
                            throw new StoreDataException(StoreError.NonFile);
                        }
                    }
                    this._NL20DataCount += Count;
                    for (Cnt = 0; Cnt < Count; Cnt++)
                    {
                        _AS60NL20File.WriteItem(this[Cnt]);
                    }
                    _AS60NL20File.Flush();
                }
                Clear();
                sr.Dispose();
            }

            // Reached only when the file ends without a "P" row.
            return false;
        }
        #endregion

        #region ファイルヘッダー変換
        /// <summary>
        /// ファイルヘッダー変換
        /// </summary>
        /// <param name="storeName">store100ファイル</param>
        /// <exception cref="StoreDataException" />
        private void ConversionHeader(string storeName)
        {
            // Header keys looked up in headerList. Index 8 is read only in Leq mode, and indexes 5
            // to 7 and 11 are optional.
            string[] fileHeader = new string[] { "File name", "File number", "Data number", 
            "Frequency-weight", "Time-weight", "Filter", "Center/High pass filter cutoff", "Low pass filter cutoff", 
            "Time setting", "Start Time", "Stop Time", "Interval measurement" };
            string[] fundamentalMode = new string[] { "Sampling", "Measurment time" };
            string[] lxyHeader = new string[] { "Lx1", "Lx2", "Lx3", "Lx4", "Lx5", "Ly" };
            string readLine;
            bool info = false;
            // headerList maps a line's first column to its value. Lines after the "[Sound rec.]"
            // marker go to infoList instead.
            Dictionary<string, string> headerList = new Dictionary<string, string>();
            Dictionary<string, string> infoList = new Dictionary<string, string>();

            InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
            InformationData.StoreFileName = Path.GetFileNameWithoutExtension(storeName);

            StreamReader sr = new StreamReader(storeName);

            try
            {
                //ヘッダー退避
                info = false;
                // Lines with a single column are ignored, except the "[Sound rec.]" marker.
                while ((readLine = sr.ReadLine()) != null)
                {
                    string[] splistLine = readLine.Split(',');
                    if (splistLine.Length > 1)
                    {
                        if (info)
                        {
                            // A repeated key makes Add throw, which the outer catch reports as
                            // CheckOff.
                            infoList.Add(splistLine[0], splistLine[1]);
                        }
                        else
                        {
                            // A value made of two parts is kept joined. For example,
                            // "Sampling,Leq,1sec" stores "Leq,1sec". Columns past the third are
                            // dropped.
                            if (splistLine.Length > 2)
                                headerList.Add(splistLine[0], splistLine[1] + "," + splistLine[2]);
                            else
                                headerList.Add(splistLine[0], splistLine[1]);
                        }
                    }
                    else if (splistLine.Length == 1 && splistLine[0] == "[Sound rec.]")
                    {
                        info = true;
                    }
                }

                //ファイル名
                this._StoreName = headerList[fileHeader[0]];
                //ファイル数
                this._FileCount = int.Parse(headerList[fileHeader[1]]);
                //データ数
                this._DataCount = long.Parse(headerList[fileHeader[2]]);

                //周波数補正
                InformationData.AttributeFreq = headerList[fileHeader[3]].Trim();
                //時間補正
                InformationData.AttributeTime = headerList[fileHeader[4]].Trim();

                //対象機器
                InformationData.MachineName = MachineType.NL2X;

                //使用フィルター
                try
                {
                    // Filter keys are optional. The first missing key ends this block, leaving it
                    // and any later filter fields unset.
                    InformationData.OptionFilter = headerList[fileHeader[5]].Trim();
                    InformationData.FilterFrequency = headerList[fileHeader[6]].Trim();
                    InformationData.LowPassFrequency = headerList[fileHeader[7]].Trim();
                }
                catch { }

                //測定開始時間
                InformationData.StartDate = Common.DateTimeParse(headerList[fileHeader[9]], true);
                // Seeds the running timestamp that ConversionAuto1Data uses for Lp-mode rows.
                this._EventDateTime = InformationData.StartDate;

                //終了時間
                InformationData.EndDate = Common.DateTimeParse(headerList[fileHeader[10]], true);
                //インターバル測定
                try
                {
                    // A missing interval key leaves IntervalTime empty, which lets
                    // ConversionAuto2Data fill it from the row spacing.
                    InformationData.IntervalTime = Common.ReadDataNull(headerList[fileHeader[11]]);
                }
                catch
                {
                    InformationData.IntervalTime = "";
                }

                // The presence of the "Sampling" key selects Lp mode, which DataConversion reads
                // with ConversionAuto1Data. In that mode the Lx and Ly keys are not read.
                if(headerList.ContainsKey(fundamentalMode[0]))
                {
                    //Lpモードの場合
                    //時間補正
                    InformationData.TimeSetting = "-";
                    //測定モード
                    InformationData.MeasurementMode = StoreMeasurementMode.Lp;
                    //サンプルサイクル
                    InformationData.SamplingCycle = Common.ReadDataNull(headerList[fundamentalMode[0]]);
                    //計時時間
                    InformationData.MeasurementTime = Common.ReadDataNull(headerList[fundamentalMode[1]]);
                }
                else
                {
                    //時間補正
                    InformationData.TimeSetting = Common.ReadDataNull(headerList[fileHeader[8]]);
                    //計時時間
                    InformationData.MeasurementTime = "-";
                    //サンプルサイクル
                    InformationData.SamplingCycle = "-";
                    //測定モード
                    InformationData.MeasurementMode = StoreMeasurementMode.Leq;
                    //LN1
                    InformationData.LN1 = headerList[lxyHeader[0]].Trim().Replace("L", "");
                    //LN2
                    InformationData.LN2 = headerList[lxyHeader[1]].Trim().Replace("L", "");
                    //LN3
                    InformationData.LN3 = headerList[lxyHeader[2]].Trim().Replace("L", "");
                    //LN4
                    InformationData.LN4 = headerList[lxyHeader[3]].Trim().Replace("L", "");
                    //LN5
                    InformationData.LN5 = headerList[lxyHeader[4]].Trim().Replace("L", "");
                    //Ly
                    InformationData.Ly = headerList[lxyHeader[5]].Trim();
                    // "*" and "LAI" mean there is no usable Ly column. Ly is then cleared to
                    // empty, and no column-12 values are read.
                    if (InformationData.Ly != "*" && InformationData.Ly != "LAI")
                    {
                        _LyCalc = true;
                    }
                    else
                    {
                        InformationData.Ly = "";
                    }
                }

                //テンポラリファイル名
                this.TemporaryFileName = this._TempFileSaveName;
            }
            catch
            {
                // Any failure here is reported as CheckOff, including a missing required key or an
                // unparsable count or date. In that case TemporaryFileName is not set.
                throw new StoreDataException(StoreError.CheckOff);
            }
            finally
            {
                sr.Dispose();
            }

        }
        #endregion

        /// <summary>
        /// 最後のスープルメントのチェック
        /// </summary>
        private void SupDataLastCheck()
        {
            // まだオーバー中の場合
            if (OvrStaDateTime != DateTime.MinValue)
            {
                //残りの区間を配列に登録する
                SupDataItem supDataItem = new SupDataItem();
                // A range still open after the last file is stored with the last end computed for
                // it.
                supDataItem.StartDate = OvrStaDateTime;
                supDataItem.EndDate = OvrEndDateTime;
                InformationData.OverDataList.AddItem(supDataItem);
            }
            // まだアンダー中の場合
            if (UndStaDateTime != DateTime.MinValue)
            {
                //残りの区間を配列に登録する
                SupDataItem supDataItem = new SupDataItem();
                supDataItem.StartDate = UndStaDateTime;
                supDataItem.EndDate = UndEndDateTime;
                InformationData.UnderDataList.AddItem(supDataItem);
                // The under fields go back to MinValue after the remaining range is stored.
                UndStaDateTime = DateTime.MinValue;
                UndEndDateTime = DateTime.MinValue;
            }
        }
    }
}
