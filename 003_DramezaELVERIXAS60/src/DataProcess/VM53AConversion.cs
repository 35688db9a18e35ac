/*
 * Converts a VM-53A measurement set into the AS-60 temporary store. DataConversion first parses
 * the comma-separated header of the layout file into InformationData and chooses the mode. It then
 * walks the numbered data files, named from the first three characters of the layout name plus
 * _0000, _0001 and so on, through ConversionAuto1Data in Lp mode or ConversionAuto2Data otherwise.
 * Each reader buffers rows in the base collection and tracks runs of over, under and pause flags
 * in the shared date fields. In its finally block each reader opens the store on the first file
 * that yields rows, and appends that file's rows to it. After the loop, SupDataLastCheck closes
 * intervals still open, and the store's record count is rewritten before it is closed.
 */
using System;
using System.Collections.Generic;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// VM-53Aデータ変換クラス
    /// </summary>
    public class VM53AConversion : AS60ConversionData
    {
        /// <summary>
        /// Number of data rows the channel checks sample before deciding which channels carry data.
        /// A file with fewer data rows leaves the data item list untouched.
        /// </summary>
        private const int CheckedDataCount = 5;

        private string _StoreName;
        /// <summary>
        /// File count from the header's "File number", or 9999 when the header has no Sampling key.
        /// It bounds the numbered-file loop in DataConversion, which also stops at the first
        /// missing file after index 0.
        /// </summary>
        private int _FileCount;
        /// <summary>
        /// Total record count from the header's "Data number". It is passed to StoreProcessing as
        /// the second figure, next to the running row position.
        /// </summary>
        private long _DataCount;
        /// <summary>
        /// Rows already written to the temporary store across all data files of this run. Zero
        /// means the store is not open yet, and that is what makes a reader build the data item
        /// list, trim channels and open the store.
        /// </summary>
        private int _VM53ADataCount;
        /// <summary>
        /// Running timestamp for Lp rows, which carry no time of their own. It starts at the
        /// header's Start Time and advances by one sampling step per row, continuing across files.
        /// </summary>
        private DateTime _EventDateTime;

        /// <summary>
        /// Temporary store path, fixed at construction and handed to TemporaryFileName by
        /// ConversionHeader.
        /// </summary>
        private string _TempFileSaveName;        

        /// <summary>
        /// Open over-flag interval per channel, indexed 0 = X, 1 = Y, 2 = Z. A start of
        /// DateTime.MinValue means no run is open. The end slot holds the latest flagged row's time
        /// plus one cycle, less 1 ms.
        /// </summary>
        private DateTime[] OvrStaDateTime = new DateTime[3];
        private DateTime[] OvrEndDateTime = new DateTime[3];
        /// <summary>
        /// The same bookkeeping for under-flag runs, indexed by channel like the over arrays.
        /// </summary>
        private DateTime[] UndStaDateTime = new DateTime[3];
        private DateTime[] UndEndDateTime = new DateTime[3];
        /// <summary>
        /// A single open pause interval shared by all channels, with the same MinValue convention
        /// as the channel arrays.
        /// </summary>
        private DateTime PseStaDateTime = new DateTime();
        private DateTime PseEndDateTime = new DateTime();
        private bool[] ChannelFlag = new bool[3];

        /// <summary>
        /// AS-60 VM53A ファイルクラス
        /// </summary>
        private AS60ConversionWriteFile _AS60VM53AFile = new AS60ConversionWriteFile();

        /// <summary>
        /// VM53A変換クラスのコンストラクタ
        /// </summary>
        public VM53AConversion()
        {
            _VM53ADataCount = 0;
            // The name ends with the construction time down to tenths of a second
            // ("yyyyMMdd_HHmmssf"), so instances created in different tenths get different
            // temporary paths.
            _TempFileSaveName = System.IO.Path.Combine(SystemFolderReplace.Instance().TempFolder, "VM53ATemp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));

            ChannelFlag[0] = true;
            ChannelFlag[1] = true;
            ChannelFlag[2] = true;
        }

        /// <summary>
        /// 日付時刻の初期設定
        /// </summary>
        private void InitDateTime()
        {
            // Indexes 0 to 2 match X, Y and Z in the same way as in the Sup...Check methods and
            // SupDataLastCheck.
            for (int num = 0; num < 3; num++)
            {
                OvrStaDateTime[num] = DateTime.MinValue;
                OvrEndDateTime[num] = DateTime.MinValue;
                UndStaDateTime[num] = DateTime.MinValue;
                UndEndDateTime[num] = DateTime.MinValue;
            }
            PseStaDateTime = DateTime.MinValue;
            PseEndDateTime = DateTime.MinValue;
        }

        /// <summary>
        /// データ変換処理。
        /// VM-53Aのレイアウトファイル名(.rvd)を指定する。ファイル名は自動的に計数値とインクリメントされる。
        /// </summary>
        /// <param name="storeName">ファイル名(レイアウトファイル名)</param>
        /// <returns>true:計測データ有 false:計測データ無し</returns>
        public override bool DataConversion(string storeName)
        {
            string path, file;
            int fIndex;
            bool result = false;

            // Resetting the count means the first reader call of this run rebuilds the data item
            // list and reopens the temporary store.
            _VM53ADataCount = 0;

            // Must run before the loop. It sets MeasurementMode, _FileCount, _EventDateTime,
            // StartDate and TemporaryFileName, and the readers below depend on all of them.
            ConversionHeader(storeName);

            path = System.IO.Path.GetDirectoryName(storeName);
            // GetDirectoryName returns the folder without a trailing separator (except for a
            // root), so one is appended before the names are built by concatenation.
            if (!path.EndsWith(@"\"))
            {
                path = path + @"\";
            }
            file = System.IO.Path.GetFileName(storeName);
            // Clears any flag intervals left from an earlier call, so runs do not carry over
            // between conversions.
            InitDateTime();

            try
            {
                //	次の自動データファイル候補がなくなるまでループ
                for (fIndex = 0; fIndex < _FileCount; fIndex++)
                {
                    // ConversionHeader selects Lp when the header has a Sampling key. Those files
                    // hold one value per channel per row and are read by ConversionAuto1Data.
                    if (InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        //	次ファイル候補名 + 番号
                        string dataFile = path + file.Substring(0, 3) + "_" + fIndex.ToString("0000") + ".rvd";
                        if (System.IO.File.Exists(dataFile))
                        {
                            //	1 Data内のサンプル数もしくはエラー
                            //	Convert:自動１計測データをTempファイル保存する
                            if (ConversionAuto1Data(dataFile, fIndex))
                            {
                                result = true;
                                break;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        //	自動データのレイアウトファイルが存在しない
                        else
                        {
                            // A missing first file means there is no data at all, so it is an
                            // error. A missing later file only marks the end of the numbered
                            // sequence.
                            if (fIndex == 0)
                            {
                                //	Leq計測も無い場合は,Layout file（前突合せ法.rvd)も無いので finish
                                //	明示的に計測にエラーが発生した場合は、エラー検知なのでそのまま上位へスロー
                                throw new StoreDataException(StoreError.NonFile);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        //	Leq計測もしくはAuto2計測（瞬時値無し)
                        string dataFile = path + file.Substring(0, 3) + "_" + fIndex.ToString("0000") + ".rvd";
                        if (System.IO.File.Exists(dataFile))
                        {
                            // True means the reader met a row whose pause column starts with "P".
                            // Rows before it are already stored, and no later files are read.
                            if (ConversionAuto2Data(dataFile, fIndex))
                            {
                                result = true;
                                break;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        //	自動データのレイアウトファイルが存在しない
                        else
                        {
                            //	Leq計測も無い場合は,Layout file（前突合せ法.rvd)も無いので finish
                            //	明示的に計測にエラーが発生した場合は、エラー検知なのでそのまま上位へスロー
                            if (fIndex == 0)
                            {
                                //	Leq計測も無い場合は,Layout file（前突合せ法.rvd)も無いので finish
                                //	明示的に計測にエラーが発生した場合は、エラー検知なのでそのまま上位へスロー
                                throw new StoreDataException(StoreError.NonFile);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
                // Runs even after an early break, so any run still open at the last row read is
                // emitted with its last known end.
                SupDataLastCheck();

                // A pause in the first data row leaves nothing stored. That case is reported as
                // PauseNon instead of returning true.
                if (result && _VM53ADataCount == 0)
                {
                    //	全てのファイルをReadしたが、Dataとして1 Recordも処理できないので Error
                    throw new StoreDataException(StoreError.PauseNon);
                }
            }
            finally
            {
                // The store was opened with the first productive file's row count. Rewriting it
                // with the running total makes the count match every appended row. The rewrite is
                // skipped when nothing was stored, in which case the store was never opened.
                if (_VM53ADataCount > 0)
                {
                    _AS60VM53AFile.DataCountReWrite(_VM53ADataCount);
                }

                // Close runs even when the header parse or a reader threw.
                _AS60VM53AFile.Close();
            }

            return result;
        }

        /// <summary>
        /// 自動データ変換（2秒）
        /// </summary>
        /// <param name="storeName"></param>
        /// <param name="fIndex">次ファイル対象</param>
        /// <returns>true:一時停止検出 false:それ以外</returns>
        private bool ConversionAuto2Data(string storeName, int fIndex)
        {
            string line;
            string[] reads;
            string name;
            int readNo;

            // Sampling cycle in milliseconds. It sets each row's length when flag intervals are
            // closed and when EndDate is advanced.
            double samplingCycleValue = InformationData.GetSamplingCycle;
            VibrationChannel vibration = VibrationChannel.X | VibrationChannel.Y | VibrationChannel.Z;
            // Runs only before anything is stored. The item list is built for all three channels
            // and then trimmed to the channels that show data in this first file.
            if (_VM53ADataCount == 0)
            {
                GetAuto2DataKind(InformationData, vibration);

                //	チャネルチェック
                /*自動_2秒から確認*/
                CheckChannelAuto2Valid(storeName);
            }

            System.IO.StreamReader sr = new System.IO.StreamReader(storeName);
            try
            {
                //	見出しは読み飛ばす
                line = sr.ReadLine();
                if (line == null)
                {
                    // A file without even a header line is reported as DataNon. The Lp reader
                    // reports the same case as NonFile.
                    throw new StoreDataException(StoreError.DataNon);
                }

                //	1秒ごとのデータの読み込み
                while ((line = sr.ReadLine()) != null)
                {
                    AS60ConversionItem item = new AS60ConversionItem();
                    bool isValidData = false;

                    try
                    {
                        // Reports the rows already stored plus those buffered from this file,
                        // against the header's Data number.
                        StoreProcessing(ProcessType.FileRead, _VM53ADataCount + this.Count, _DataCount);

                        //	 Data Line 1行分をコントロール ','でスプリット
                        reads = line.Split(',');

                        // Columns 1 and 2 hold the date and the time. Joined with a space they
                        // form one timestamp for the parser.
                        name = reads[1] + " " + reads[2];
                        item.EventDateTime = Common.DateTimeParse(name, true);

                        // Each data item selects one column by channel and kind. X uses columns
                        // 4-11, Y uses 14-21 and Z uses 24-31, each in the order Leq, Lmax, Lmin,
                        // LN1 to LN5. Any other kind leaves readNo at 0.
                        foreach (CalcItemsBase dataKind in InformationData.DataItem.Items)
                        {
                            if ((dataKind.Addition == DataAdditionKind.Lvx)
                                || (dataKind.Addition == DataAdditionKind.Lvax))
                            {
                                readNo = 0;
                                if (dataKind.Index == DataKind.Leq)
                                {
                                    readNo = 4;
                                }
                                else if (dataKind.Index == DataKind.Lmax)
                                {
                                    readNo = 5;
                                }
                                else if (dataKind.Index == DataKind.Lmin)
                                {
                                    readNo = 6;
                                }
                                else if (dataKind.Index == DataKind.LN1)
                                {
                                    readNo = 7;
                                }
                                else if (dataKind.Index == DataKind.LN2)
                                {
                                    readNo = 8;
                                }
                                else if (dataKind.Index == DataKind.LN3)
                                {
                                    readNo = 9;
                                }
                                else if (dataKind.Index == DataKind.LN4)
                                {
                                    readNo = 10;
                                }
                                else if (dataKind.Index == DataKind.LN5)
                                {
                                    readNo = 11;
                                }
                                // Any value other than float.MinValue marks the row as holding
                                // data. The value is added to the item whether it is valid or not.
                                float val = Common.SingleParse(reads[readNo]);
                                if (val != float.MinValue)
                                {
                                    isValidData = true;
                                }
                                item.Add(dataKind.Index, dataKind.Octave, val);
                            }
                            else if ((dataKind.Addition == DataAdditionKind.Lvy)
                                || (dataKind.Addition == DataAdditionKind.Lvay))
                            {
                                readNo = 0;
                                if (dataKind.Index == DataKind.Leq)
                                {
                                    readNo = 14;
                                }
                                else if (dataKind.Index == DataKind.Lmax)
                                {
                                    readNo = 15;
                                }
                                else if (dataKind.Index == DataKind.Lmin)
                                {
                                    readNo = 16;
                                }
                                else if (dataKind.Index == DataKind.LN1)
                                {
                                    readNo = 17;
                                }
                                else if (dataKind.Index == DataKind.LN2)
                                {
                                    readNo = 18;
                                }
                                else if (dataKind.Index == DataKind.LN3)
                                {
                                    readNo = 19;
                                }
                                else if (dataKind.Index == DataKind.LN4)
                                {
                                    readNo = 20;
                                }
                                else if (dataKind.Index == DataKind.LN5)
                                {
                                    readNo = 21;
                                }
                                float val = Common.SingleParse(reads[readNo]);
                                if (val != float.MinValue)
                                {
                                    isValidData = true;
                                }
                                item.Add(dataKind.Index, dataKind.Octave, val);
                            }
                            else if ((dataKind.Addition == DataAdditionKind.Lvz)
                                || (dataKind.Addition == DataAdditionKind.Lvaz))
                            {
                                readNo = 0;
                                if (dataKind.Index == DataKind.Leq)
                                {
                                    readNo = 24;
                                }
                                else if (dataKind.Index == DataKind.Lmax)
                                {
                                    readNo = 25;
                                }
                                else if (dataKind.Index == DataKind.Lmin)
                                {
                                    readNo = 26;
                                }
                                else if (dataKind.Index == DataKind.LN1)
                                {
                                    readNo = 27;
                                }
                                else if (dataKind.Index == DataKind.LN2)
                                {
                                    readNo = 28;
                                }
                                else if (dataKind.Index == DataKind.LN3)
                                {
                                    readNo = 29;
                                }
                                else if (dataKind.Index == DataKind.LN4)
                                {
                                    readNo = 30;
                                }
                                else if (dataKind.Index == DataKind.LN5)
                                {
                                    readNo = 31;
                                }
                                float val = Common.SingleParse(reads[readNo]);
                                if (val != float.MinValue)
                                {
                                    isValidData = true;
                                }
                                item.Add(dataKind.Index, dataKind.Octave, val);
                            }
                        }
                        //	計測時間の取得
                        if (isValidData)
                        {
                            // Column 3 holds the row's measurement time. A row without a single
                            // valid value gets a zero-length time.
                            item.MeasTime = Common.TimeSpanParse(reads[3]);
                        }
                        else
                        {
                            item.MeasTime = new TimeSpan();
                        }

                        //	chX
                        SupDataOvrCheck(reads[12], 0, item, samplingCycleValue);
                        SupDataUndCheck(reads[13], 0, item, samplingCycleValue);
                        //	chY
                        SupDataOvrCheck(reads[22], 1, item, samplingCycleValue);
                        SupDataUndCheck(reads[23], 1, item, samplingCycleValue);
                        //	chZ
                        SupDataOvrCheck(reads[32], 2, item, samplingCycleValue);
                        SupDataUndCheck(reads[33], 2, item, samplingCycleValue);
                        // Column 34 holds the pause marker. A "P" ends this file and the whole
                        // conversion before the row is added, so the paused row is not stored and
                        // EndDate keeps the previous row's end.
                        string pause = reads[34].Trim();
                        if (pause.StartsWith("P"))
                        {
                            return true;
                        }
                        // Advanced row by row, so EndDate ends up as the time of the last stored
                        // row plus one sampling cycle.
                        InformationData.EndDate = item.EventDateTime.AddMilliseconds(samplingCycleValue);

                        // Buffers the row in the base collection. It reaches the store only in the
                        // finally block below.
                        AddItem(item);
                    }
                    catch (StoreDataException ex)
                    {
                        //	上位層で扱うExceptionを抜かさないように上位層と同じException型でスロー
                        throw new StoreDataException(ex.StoreException);
                    }
                    catch
                    {
                    }

                    //	1件目は時刻間隔が判らないため。
                    if (Count > 1)
                    {
                        //	1Data毎の時間間隔の最後の時間で上書きるため、時刻情報の誤検知があっても問題なし
                        TimeSpan interval = this[1].EventDateTime - this[0].EventDateTime;
                        // Compares the gap between the first two rows of this file (not the latest
                        // two) with the sampling cycle. If they differ and the header gave no
                        // Interval, the gap is written as H:MM:SS. For example, a 10-minute gap
                        // becomes "0:10:00". TimeSpan.Hours excludes whole days.
                        if ((InformationData.GetSamplingCycle != interval.TotalMilliseconds)
                            && (InformationData.IntervalTime == ""))
                        {
                            InformationData.IntervalTime = string.Format("{0:0}:{1:00}:{2:00}"
                                , interval.Hours, interval.Minutes, interval.Seconds);
                        }
                    }
                }
            }
            finally
            {
                // The temporary store is opened while handling the first file that produced rows.
                // Its record count comes from that file. Later files only append and add to
                // _VM53ADataCount.
                if (Count > 0)
                {
                    //	先頭ファイル
                    if (_VM53ADataCount == 0)
                    {
                        // The first row of the first productive file becomes the measurement
                        // start, replacing the header's Start Time.
                        InformationData.StartDate = this[0].EventDateTime;

                        //	最初の有効行検出にTempFile Lay Out をOpenする。	
                        if (_AS60VM53AFile.SaveToFile(base.TemporaryFileName, InformationData.DataType, InformationData.DataItem.Count, this.Count) == false)
                        {
                            //	最初の件からすべてのDataの内1行もファイルに格納できない
                            throw new StoreDataException(StoreError.NonFile);
                        }
                    }
                    //	次ファイルに対して累積する。

                    _VM53ADataCount += Count;

                    // Rows are written in the order read. Flush follows so that the appended block
                    // is pushed to the store before the buffer is emptied.
                    for (readNo = 0; readNo < Count; readNo++)
                    {
                        _AS60VM53AFile.WriteItem(this[readNo]);
                    }
                    _AS60VM53AFile.Flush();
                }

                // Emptying the buffer makes the next file start at index 0. The interval check and
                // the Count tests in this block rely on that.
                Clear();
                sr.Dispose();
            }
            // False means the file ended without a pause row, so the caller moves on to the next
            // numbered file.
            return false;
        }

        /// <summary>
        /// 自動データ変換（前突合せ法）
        /// </summary>
        /// <param name="storeName"></param>
        /// <param name="fIndex">次ファイル対象</param>
        /// <returns>false</returns>
        private bool ConversionAuto1Data(string storeName, int fIndex)
        {
            string line;
            string[] reads;
            int readNo;

            // Maps the header's Sampling text to a row step in milliseconds: "0.1" → 100, "1" →
            // 1000. Any other text makes the lookup near the end of each row throw inside the try,
            // and the bare catch then drops the row.
            Dictionary<string, int> intervalDic = new System.Collections.Generic.Dictionary<string,int>();
            intervalDic.Add("0.1", 100);
            intervalDic.Add("1", 1000);

            VibrationChannel vibration = VibrationChannel.X | VibrationChannel.Y | VibrationChannel.Z;
            // As in the 2-second reader, the item list is built and trimmed only while nothing has
            // been stored yet.
            if (_VM53ADataCount == 0)
            {
                GetAuto1DataKind(InformationData, vibration);

                //	チャネルチェック
                /*自動_1秒から確認*/
                CheckChannelAuto1Valid(storeName);
            }

            // Read after the item list is built. It sets the flag interval ends and the MeasTime
            // of rows that hold data.
            double samplingCycleValue = InformationData.GetSamplingCycle;

            System.IO.StreamReader sr = new System.IO.StreamReader(storeName);
            try
            {
                //	見出しは読み飛ばす
                line = sr.ReadLine();
                if (line == null)
                {
                    // A file without even a header line is reported as NonFile here.
                    throw new StoreDataException(StoreError.NonFile);
                }
                //	1秒ごとのデータの読み込み
                while ((line = sr.ReadLine()) != null)
                {
                    bool isValidData;

                    // Sits outside the inner try, so a StoreDataException raised by progress
                    // reporting leaves the reader directly.
                    StoreProcessing(ProcessType.FileRead, _VM53ADataCount + this.Count, _DataCount);

                    AS60ConversionItem item = new AS60ConversionItem();
                    try
                    {
                        reads = line.Split(',');
                        isValidData = false;

                        // Lp rows carry no timestamp. Each row takes the running _EventDateTime,
                        // which starts at the header's Start Time and continues from file to file.
                        item.EventDateTime = _EventDateTime;
                        // Row layout: X value in 0 with flags in 1/2, pause in 3, Y value in 4
                        // with flags in 5/6, Z value in 8 with flags in 9/10. Over and under flags
                        // are checked only for channels still in the item list.
                        foreach (CalcItemsBase dataKind in InformationData.DataItem.Items)
                        {
                            if ((dataKind.Addition == DataAdditionKind.Lvx)
                                || (dataKind.Addition == DataAdditionKind.Lvax))
                            {
                                float val = Common.SingleParse(reads[0]);
                                if (val != float.MinValue)
                                {
                                    isValidData = true;
                                }
                                item.Add(dataKind.Index, dataKind.Octave, val);

                                SupDataOvrCheck(reads[1], 0, item, samplingCycleValue);
                                SupDataUndCheck(reads[2], 0, item, samplingCycleValue);
                            }
                            else if ((dataKind.Addition == DataAdditionKind.Lvy)
                                || (dataKind.Addition == DataAdditionKind.Lvay))
                            {
                                float val = Common.SingleParse(reads[4]);
                                if (val != float.MinValue)
                                {
                                    isValidData = true;
                                }
                                item.Add(dataKind.Index, dataKind.Octave, val);

                                SupDataOvrCheck(reads[5], 1, item, samplingCycleValue);
                                SupDataUndCheck(reads[6], 1, item, samplingCycleValue);
                            }
                            else if ((dataKind.Addition == DataAdditionKind.Lvz)
                                || (dataKind.Addition == DataAdditionKind.Lvaz))
                            {
                                float val = Common.SingleParse(reads[8]);
                                if (val != float.MinValue)
                                {
                                    isValidData = true;
                                }
                                item.Add(dataKind.Index, dataKind.Octave, val);

                                SupDataOvrCheck(reads[9], 2, item, samplingCycleValue);
                                SupDataUndCheck(reads[10], 2, item, samplingCycleValue);
                            }
                            // Runs once for each data item on the same row. Repeat calls only
                            // rewrite the same end time: the earlier end plus 1 ms equals the row
                            // time plus one cycle, which is never earlier than the row time. With
                            // an empty item list, pause is never checked.
                            SupDataPauseCheck(reads[3], item, samplingCycleValue);
                        }
                        if (isValidData)
                        {
                            // A row with data lasts one sampling cycle. Otherwise its length is
                            // zero.
                            item.MeasTime = TimeSpan.FromMilliseconds(InformationData.GetSamplingCycle);
                        }
                        else
                        {
                            item.MeasTime = new TimeSpan();
                        }

                        // Example: Sampling "0.1" moves each row 100 ms later, so ten rows span
                        // one second. EndDate follows the step that comes after the last row.
                        _EventDateTime = _EventDateTime.AddMilliseconds(intervalDic[InformationData.SamplingCycle]);
                        InformationData.EndDate = _EventDateTime;
                        AddItem(item);
                    }
                    catch (StoreDataException ex)
                    {
                        //	上位層で扱うExceptionを抜かさないように上位層と同じException型でスロー
                        throw new StoreDataException(ex.StoreException);
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                // The same store handling as in the 2-second reader. The first productive file
                // opens the store sized to its own rows, StartDate becomes that file's first row,
                // and later files append.
                if (Count > 0)
                {
                    //	先頭ファイル
                    if (_VM53ADataCount == 0)
                    {
                        InformationData.StartDate = this[0].EventDateTime;

                        //	最初の有効行検出にTempFile Lay Out をOpenする。	
                        if (_AS60VM53AFile.SaveToFile(base.TemporaryFileName, InformationData.DataType, InformationData.DataItem.Count, this.Count) == false)
                        {
                            //	最初の件からすべてのDataの内1行もファイルに格納できない
                            throw new StoreDataException(StoreError.NonFile);
                        }
                    }
                    //	次ファイルに対して累積する。
                    _VM53ADataCount += Count;

                    for (readNo = 0; readNo < Count; readNo++)
                    {
                        _AS60VM53AFile.WriteItem(this[readNo]);
                    }
                    _AS60VM53AFile.Flush();
                }
                // Emptying the buffer makes the next file's rows start at index 0.
                Clear();
                sr.Dispose();
            }
            // Always false. An Lp file ends the loop in DataConversion only by being missing or by
            // throwing.
            return false;
        }

        /// <summary>
        /// ヘッダー情報の取得
        /// </summary>
        /// <param name="storeName"></param>
        /// ファイル名
        private void ConversionHeader(string storeName)
        {
            // Keys by position: 0 file name, 1 file count, 2 data count, 3/4 frequency and time
            // weighting, 5-7 filter settings, 8 time setting, 9/10 start and stop, 11 interval.
            string[] headerRead = new string[] { "File name", "File number", "Data number", "Frequency-weight", "Time-weight", "Filter"
                , "Center/High pass filter cutoff", "Low pass filter cutoff", "Time setting", "Start Time", "Stop Time", "Interval" };
            // Keys present only in Lp headers. Sampling decides the mode, and Measurment is
            // spelled as the key text requires.
            string[] auto1Read = new string[] { "Sampling", "Measurment time" };

            string line;
            bool area = false;
            Dictionary<string, string> headerData = new System.Collections.Generic.Dictionary<string, string>();
            Dictionary<string, string> auto1headerData = new Dictionary<string, string>();

            // Folder and file name come from the layout path itself, not from the header's File
            // name entry.
            InformationData.StoreFolderName = System.IO.Path.GetDirectoryName(storeName);
            InformationData.StoreFileName = System.IO.Path.GetFileNameWithoutExtension(storeName);

            System.IO.StreamReader sr = new System.IO.StreamReader(storeName);
            try
            {
                // Each line is split on commas. One-field lines are only tested for the section
                // marker. Lines with two or more fields become key/value pairs.
                while ((line = sr.ReadLine()) != null)
                {
                    string[] reads = line.Split(',');
                    if (reads.Length > 1)
                    {
                        // 自動用のキー追加
                        if (area)
                        {
                            auto1headerData.Add(reads[0], reads[1]);
                        }
                        // ２項目のもの
                        else if (reads.Length > 2)
                        {
                            //	計測終了日時対応：Date Time あり
                            headerData.Add(reads[0], reads[1] + "," + reads[2]);
                        }
                        // 1項目のもの
                        else
                        {
                            headerData.Add(reads[0], reads[1]);
                        }
                    }
                    else if (reads.Length == 1)
                    {
                        if (reads[0] == "[Sound rec.]")
                        {
                            area = true;
                        }
                    }
                }
                // A missing required key throws KeyNotFoundException, which the outer catch turns
                // into CheckOff.
                _StoreName = headerData[headerRead[0]];
                try
                {
                    // A blank or non-numeric count leaves _FileCount at its earlier value.
                    _FileCount = int.Parse(headerData[headerRead[1]]);
                }
                catch
                {
                    //	恐らく空欄対応
                }
                // Unlike the file count, a bad Data number fails the whole header with CheckOff.
                _DataCount = long.Parse(headerData[headerRead[2]]);
                //	計測データの属性：データタイプの設定は変換クラス外で行う。
                InformationData.AttributeFreq = headerData[headerRead[3]].Trim();
                InformationData.AttributeTime = headerData[headerRead[4]].Trim();

                // Fixed machine type for every file this class converts.
                InformationData.MachineName = MachineType.VM53A;

                //	データは必ず存在するが，チェックはAS-60Conversionクラス外で実施
                try
                {
                    InformationData.OptionFilter = headerData[headerRead[5]].Trim();
                    InformationData.FilterFrequency = headerData[headerRead[6]].Trim();
                    InformationData.LowPassFrequency = headerData[headerRead[7]].Trim();
                }
                catch
                {
                }

                //	VMデータベース変換ツール仕様に定義されているデータチェックを実施しない。
                string temp = headerData[headerRead[9]].Replace(",", " ");
                // The comma kept when the date and time fields were joined is replaced by a space,
                // so "date,time" parses as "date time".
                InformationData.StartDate = Common.DateTimeParse(temp, true);

                // Seeds the Lp row timestamp. The readers later overwrite StartDate with the first
                // stored row's time.
                _EventDateTime = InformationData.StartDate;

                //	計測間隔時間の比較は、1Data目計測開始と2Data目計測開始をあとで比較する。
                temp = headerData[headerRead[10]].Replace(",", " ");
                // The header's stop time is only an initial value. Each reader advances EndDate as
                // rows are stored.
                InformationData.EndDate = Common.DateTimeParse(temp, true);

                //	0.1,1秒のみの設定だと判断する。（他の値だった場合はポストの処理で上書きされる。）
                try
                {
                    // A missing Interval key falls back to an empty string. That lets
                    // ConversionAuto2Data fill IntervalTime from its first two rows.
                    InformationData.IntervalTime = Common.ReadDataNull(headerData[headerRead[11]]);
                }
                catch
                {
                    InformationData.IntervalTime = "";
                }

                // The Sampling key decides the mode. If present, the mode is Lp and the numbered
                // files go to ConversionAuto1Data. If absent, the mode is Leq and they go to
                // ConversionAuto2Data.
                if (headerData.ContainsKey(auto1Read[0]))
                {
                    /*自動計測は必ずSamplingを持つ*/
                    InformationData.TimeSetting = "-";
                    //	測定モード
                    InformationData.MeasurementMode = StoreMeasurementMode.Lp;

                    // This text is later looked up as a row step in ConversionAuto1Data, which
                    // knows only "0.1" and "1".
                    InformationData.SamplingCycle = Common.ReadDataNull(headerData[auto1Read[0]]);
                    InformationData.MeasurementTime = Common.ReadDataNull(headerData[auto1Read[1]]);
                }
                else
                {
                    //	自動データファイル＋Leqデータファイルであることを設定
                    _FileCount = 9999;				//	max 4985*10*9 (9999はmax以上)

                    // In Leq mode the header's Time setting is kept, and the Lp-only fields are
                    // marked "-" or left blank.
                    InformationData.TimeSetting = Common.ReadDataNull(headerData[headerRead[8]]);
                    InformationData.MeasurementTime = "-";	//	計測単位時間
                    InformationData.SamplingCycle = "-";		//	計測間隔
                    InformationData.MeasurementMode = StoreMeasurementMode.Leq;
                    InformationData.Ly = "";			//	アベレージング時間
                }

                //	Leq計測時のN値設定
                if (InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    // Fixed percentile labels for the five LN columns in Leq mode. Lp mode leaves
                    // these fields as they were.
                    InformationData.LN1 = "5";
                    InformationData.LN2 = "10";
                    InformationData.LN3 = "50";
                    InformationData.LN4 = "90";
                    InformationData.LN5 = "95.0";
                }

                // Must be set here, before any reader opens the store through
                // base.TemporaryFileName.
                TemporaryFileName = _TempFileSaveName;
            }
            //	Header部分なので、ファイル(header条件)不正ならException投げだす。
            catch
            {
                // Any failure during header parsing is reported as CheckOff, including missing
                // keys, a bad data count, unparsable dates and duplicate keys. The original
                // exception is not kept.
                throw new StoreDataException(StoreError.CheckOff);
            }
            finally
            {
                // The reader is disposed on both success and failure. The layout file is then read
                // no further.
                sr.Dispose();
            }
        }

        /// <summary>
        /// 過荷重・電池切れの最終確認
        /// </summary>
        private void SupDataLastCheck()
        {
            //	chX
            for (int num = 0; num < 3; num++)
            {
                // The loop index maps to channels 0 = X, 1 = Y, 2 = Z, the same order as the
                // interval arrays.
                VibrationChannel vibration = VibrationChannel.X;
                if (num == 1)
                {
                    vibration = VibrationChannel.Y;
                }
                else if (num == 2)
                {
                    vibration = VibrationChannel.Z;
                }

                // A start other than MinValue means a run of flagged rows reached the last row
                // read, and no unflagged row closed it.
                if (OvrStaDateTime[num] != DateTime.MinValue)
                {
                    SupDataItem supItem = new SupDataItem();
                    supItem.StartDate = OvrStaDateTime[num];
                    supItem.EndDate = OvrEndDateTime[num];
                    InformationData.OverDataVibrationList(vibration).AddItem(supItem);
                }
                if (UndStaDateTime[num] != DateTime.MinValue)
                {
                    SupDataItem supItem = new SupDataItem();
                    supItem.StartDate = UndStaDateTime[num];
                    supItem.EndDate = UndEndDateTime[num];
                    InformationData.UnderDataVibrationList(vibration).AddItem(supItem);

                    // The under slots are reset after emitting, so a later call does not emit this
                    // run again.
                    UndStaDateTime[num] = DateTime.MinValue;
                    UndEndDateTime[num] = DateTime.MinValue;
                }
            }
            //	一時停止
            if (PseStaDateTime != DateTime.MinValue)
            {
                // The pause interval is recorded twice. item1 goes to PauseDataList, and item2,
                // linked to item1 through CopyTo, goes to InvalidList.
                SupDataItem item1 = new SupDataItem();
                SupDataItem item2 = new SupDataItem();

                item1.StartDate = PseStaDateTime;
                item1.EndDate = PseEndDateTime;
                item2.CopyTo(item1);
                InformationData.PauseDataList.AddItem(item1);
                InformationData.InvalidList.AddItem(item2);

                // The reset keeps a later call from emitting the same pause interval again.
                PseStaDateTime = DateTime.MinValue;
                PseEndDateTime = DateTime.MinValue;
            }
        }

        /// <summary>
        /// 過荷重チェック
        /// </summary>
        /// <param name="value"></param>
        /// <param name="index"></param>
        /// <param name="valueItem"></param>
        /// <param name="addSampling"></param>
        private void SupDataOvrCheck(string value, int index, AS60ConversionItem valueItem, double addSampling)
        {
            // Maps the index 0/1/2 to X/Y/Z to select that channel's over list.
            VibrationChannel vibration = VibrationChannel.X;
            if (index == 1)
            {
                vibration = VibrationChannel.Y;
            }
            else if (index == 2)
            {
                vibration = VibrationChannel.Z;
            }
            // A cell that starts with "O" after trimming marks the row as overloaded for this
            // channel. Any other content, including an empty cell, closes the open run.
            string work = value.Trim();
            if (work.StartsWith("O"))
            {
                // Example with a 1000 ms cycle: rows at t, t+1 s and t+2 s, all flagged, give
                // start t and end t+2999 ms. Each later row finds the end plus 1 ms equal to its
                // own time and just extends the run.
                if (OvrStaDateTime[index] == DateTime.MinValue)
                {
                    OvrStaDateTime[index] = valueItem.EventDateTime;
                }
                else
                {
                    // A flagged row later than 1 ms past the current end means the flagged rows
                    // are not back to back, for example after skipped rows. The old run is emitted
                    // and a new one starts at this row.
                    if (OvrEndDateTime[index].AddMilliseconds(1) < valueItem.EventDateTime)
                    {
                        SupDataItem supItem = new SupDataItem();

                        supItem.StartDate = OvrStaDateTime[index];
                        supItem.EndDate = OvrEndDateTime[index];
                        InformationData.OverDataVibrationList(vibration).AddItem(supItem);

                        OvrStaDateTime[index] = valueItem.EventDateTime;
                    }
                }
                OvrEndDateTime[index] = valueItem.EventDateTime.AddMilliseconds(addSampling);
                //	Addしたあと、1ms戻すと次の行の開始日時と同じ時刻になる。
                OvrEndDateTime[index] = OvrEndDateTime[index].AddMilliseconds(-1);
                // Marks the row itself as over, independent of the interval bookkeeping.
                valueItem.Supplement |= DataSup.Over;
            }
            else
            {
                // The first unflagged row closes the open run, from its start to the last flagged
                // row's end, and clears both slots.
                if (OvrStaDateTime[index] != DateTime.MinValue)
                {
                    SupDataItem supItem = new SupDataItem();
                    supItem.StartDate = OvrStaDateTime[index];
                    supItem.EndDate = OvrEndDateTime[index];
                    InformationData.OverDataVibrationList(vibration).AddItem(supItem);

                    OvrStaDateTime[index] = DateTime.MinValue;
                    OvrEndDateTime[index] = DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// 電池切れチェック
        /// </summary>
        /// <param name="value"></param>
        /// <param name="index"></param>
        /// <param name="valueItem"></param>
        /// <param name="addSampling"></param>
        private void SupDataUndCheck(string value, int index, AS60ConversionItem valueItem, double addSampling)
        {
            // Maps the index 0/1/2 to X/Y/Z to select that channel's under list.
            VibrationChannel vibration = VibrationChannel.X;
            if (index == 1)
            {
                vibration = VibrationChannel.Y;
            }
            else if (index == 2)
            {
                vibration = VibrationChannel.Z;
            }
            string work = value.Trim();
            // A cell that starts with "U" marks the row as under for this channel. The run logic
            // is the same as in SupDataOvrCheck, but results go to UnderDataVibrationList and
            // DataSup.Under.
            if (work.StartsWith("U"))
            {
                if (UndStaDateTime[index] == DateTime.MinValue)
                {
                    UndStaDateTime[index] = valueItem.EventDateTime;
                }
                else
                {
                    // A gap of more than 1 ms after the current end emits the old under run and
                    // starts a new one at this row.
                    if (UndEndDateTime[index].AddMilliseconds(1) < valueItem.EventDateTime)
                    {
                        SupDataItem supItem = new SupDataItem();

                        supItem.StartDate = UndStaDateTime[index];
                        supItem.EndDate = UndEndDateTime[index];
                        InformationData.UnderDataVibrationList(vibration).AddItem(supItem);

                        UndStaDateTime[index] = valueItem.EventDateTime;
                    }
                }
                UndEndDateTime[index] = valueItem.EventDateTime.AddMilliseconds(addSampling);
                //	Addしたあと、1ms戻すと次の行の開始日時と同じ時刻になる。
                UndEndDateTime[index] = UndEndDateTime[index].AddMilliseconds(-1);
                // Marks the row itself as under, independent of the interval bookkeeping.
                valueItem.Supplement |= DataSup.Under;
            }
            else
            {
                // The first unflagged row closes the open under run and clears its slots.
                if (UndStaDateTime[index] != DateTime.MinValue)
                {
                    SupDataItem supItem = new SupDataItem();
                    supItem.StartDate = UndStaDateTime[index];
                    supItem.EndDate = UndEndDateTime[index];
                    InformationData.UnderDataVibrationList(vibration).AddItem(supItem);

                    UndStaDateTime[index] = DateTime.MinValue;
                    UndEndDateTime[index] = DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// 一時停止チェック
        /// </summary>
        /// <param name="value"></param>
        /// <param name="valueItem"></param>
        /// <param name="addSampling"></param>
        private void SupDataPauseCheck(string value, AS60ConversionItem valueItem, double addSampling)
        {
            string work = value.Trim();
            // A pause run is shared by all channels and is not marked on the row's Supplement.
            // Each closed run goes to both PauseDataList and InvalidList.
            if (work.StartsWith("P"))
            {
                if (PseStaDateTime == DateTime.MinValue)
                {
                    PseStaDateTime = valueItem.EventDateTime;
                }
                else
                {
                    // Same gap rule as the over and under checks. Rows more than 1 ms apart end
                    // the old pause run and start a new one.
                    if (PseEndDateTime.AddMilliseconds(1) < valueItem.EventDateTime)
                    {
                        SupDataItem item1 = new SupDataItem();
                        SupDataItem item2 = new SupDataItem();

                        item1.StartDate = PseStaDateTime;
                        item1.EndDate = PseEndDateTime;
                        item2.CopyTo(item1);
                        InformationData.InvalidList.AddItem(item2);
                        InformationData.PauseDataList.AddItem(item1);

                        PseStaDateTime = valueItem.EventDateTime;
                    }
                }
                // The same end convention as the flag runs: the row time plus one cycle, then less
                // 1 ms.
                PseEndDateTime = valueItem.EventDateTime.AddMilliseconds(addSampling);
                //	Addしたあと、1ms戻すと次の行の開始日時と同じ時刻になる。
                PseEndDateTime = PseEndDateTime.AddMilliseconds(-1);
            }
            else
            {
                // A row without "P" closes the open pause run and clears both pause fields.
                if (PseStaDateTime != DateTime.MinValue)
                {
                    SupDataItem item1 = new SupDataItem();
                    SupDataItem item2 = new SupDataItem();

                    item1.StartDate = PseStaDateTime;
                    item1.EndDate = PseEndDateTime;
                    item2.CopyTo(item1);
                    InformationData.PauseDataList.AddItem(item1);
                    InformationData.InvalidList.AddItem(item2);

                    PseStaDateTime = DateTime.MinValue;
                    PseEndDateTime = DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// 自動データ取得（前突合せ法）
        /// </summary>
        /// <param name="info">計測情報</param>
        /// <param name="value">Channel設定</param>
        protected virtual void GetAuto1DataKind(AS60ConversionInformation info, VibrationChannel value)
        {
            DisplayData dialogData = new DisplayData();
            // Builds one Lv entry per selected channel. The addition kind is Lvx/Lvy/Lvz for "Lv"
            // and Lvax/Lvay/Lvaz for "Lva". For example, all three channels with "Lva" give three
            // entries.
            if (info.AttributeFreq == "Lv")
            {
                if ((value & VibrationChannel.X) == VibrationChannel.X)
                {
                    dialogData.Add(DataKind.Lv, DataAdditionKind.Lvx);
                }
                if ((value & VibrationChannel.Y) == VibrationChannel.Y)
                {
                    dialogData.Add(DataKind.Lv, DataAdditionKind.Lvy);
                }
                if ((value & VibrationChannel.Z) == VibrationChannel.Z)
                {
                    dialogData.Add(DataKind.Lv, DataAdditionKind.Lvz);
                }
            }
            else if (info.AttributeFreq == "Lva")
            {
                if ((value & VibrationChannel.X) == VibrationChannel.X)
                {
                    dialogData.Add(DataKind.Lv, DataAdditionKind.Lvax);
                }
                if ((value & VibrationChannel.Y) == VibrationChannel.Y)
                {
                    dialogData.Add(DataKind.Lv, DataAdditionKind.Lvay);
                }
                if ((value & VibrationChannel.Z) == VibrationChannel.Z)
                {
                    dialogData.Add(DataKind.Lv, DataAdditionKind.Lvaz);
                }
            }
            else
            {
                // Any other frequency weighting from the header is reported as NonFile.
                throw new StoreDataException(StoreError.NonFile);
            }

            // DataItem is replaced for each file read before the temporary store is opened; after
            // that it keeps the channels of the stored layout.
            info.DataItem.Assign(dialogData);
        }

        /// <summary>
        /// 自動データ取得（２秒）
        /// </summary>
        /// <param name="info">計測情報</param>
        /// <param name="value">Channel設定</param>
        protected virtual void GetAuto2DataKind(AS60ConversionInformation info, VibrationChannel value)
        {
            DisplayData dialogData = new DisplayData();
            DataAdditionKind Channel, Channel2, Channel3;
            // The weighting selects the three addition kinds. Only "Lv" and "Lva" are accepted,
            // and anything else is reported as NonFile.
            if (info.AttributeFreq == "Lv")
            {
                Channel = DataAdditionKind.Lvx;
                Channel2 = DataAdditionKind.Lvy;
                Channel3 = DataAdditionKind.Lvz;
            }
            else if (info.AttributeFreq == "Lva")
            {
                Channel = DataAdditionKind.Lvax;
                Channel2 = DataAdditionKind.Lvay;
                Channel3 = DataAdditionKind.Lvaz;
            }
            else
            {
                throw new StoreDataException(StoreError.NonFile);
            }

            // Each selected channel gets eight kinds, in the same order as the columns
            // ConversionAuto2Data reads. All three channels give 24 entries.
            if ((value & VibrationChannel.X) == VibrationChannel.X)
            {
                dialogData.Add(DataKind.Leq, Channel);
                dialogData.Add(DataKind.Lmax, Channel);
                dialogData.Add(DataKind.Lmin, Channel);
                dialogData.Add(DataKind.LN1, Channel);
                dialogData.Add(DataKind.LN2, Channel);
                dialogData.Add(DataKind.LN3, Channel);
                dialogData.Add(DataKind.LN4, Channel);
                dialogData.Add(DataKind.LN5, Channel);
            }
            if ((value & VibrationChannel.Y) == VibrationChannel.Y)
            {
                dialogData.Add(DataKind.Leq, Channel2);
                dialogData.Add(DataKind.Lmax, Channel2);
                dialogData.Add(DataKind.Lmin, Channel2);
                dialogData.Add(DataKind.LN1, Channel2);
                dialogData.Add(DataKind.LN2, Channel2);
                dialogData.Add(DataKind.LN3, Channel2);
                dialogData.Add(DataKind.LN4, Channel2);
                dialogData.Add(DataKind.LN5, Channel2);
            }
            if ((value & VibrationChannel.Z) == VibrationChannel.Z)
            {
                dialogData.Add(DataKind.Leq, Channel3);
                dialogData.Add(DataKind.Lmax, Channel3);
                dialogData.Add(DataKind.Lmin, Channel3);
                dialogData.Add(DataKind.LN1, Channel3);
                dialogData.Add(DataKind.LN2, Channel3);
                dialogData.Add(DataKind.LN3, Channel3);
                dialogData.Add(DataKind.LN4, Channel3);
                dialogData.Add(DataKind.LN5, Channel3);
            }

            // Replaces the item list as a whole. ConversionAuto2Data calls this only while nothing
            // is stored yet.
            info.DataItem.Assign(dialogData);
        }

        /// <summary>
        /// VM-53Aの自動計測（前突合せ）データから計測チャネルチェック...Auto1Flag
        /// </summary>
        /// <param name="storeName">計測データファイル名.rvd</param>
        private void CheckChannelAuto1Valid(string storeName)
        {
            string line;
            string[] reads;

            // One flag per channel (X, Y, Z). A flag is set when any sampled row has a non-zero
            // value for that channel.
            bool[] chFlag = new bool[3];	//	Ｘ、Ｙ、Ｚ

            string attFreq = InformationData.AttributeFreq;

            chFlag[0] = false;
            chFlag[1] = false;
            chFlag[2] = false;

            // Counts data rows read. Trimming below happens only when this reaches
            // CheckedDataCount.
            int checkedData = 0;

            System.IO.StreamReader sr = new System.IO.StreamReader(storeName);
            try
            {
                //	見出しは読み飛ばす
                line = sr.ReadLine();
                if (line == null)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                //	5件のデータの読み込み
                while ((line = sr.ReadLine()) != null)
                {
                    AS60ConversionItem item = new AS60ConversionItem();

                    // Reports progress while sampling, using the same figures as the readers.
                    StoreProcessing(ProcessType.FileRead, _VM53ADataCount + this.Count, _DataCount);
                    try
                    {
                        reads = line.Split(',');

                        // Columns 0, 4 and 8 hold the X, Y and Z values in the Lp layout.
                        if (0 != Common.SingleParse(reads[0]))
                        {
                            chFlag[0] = true;
                        }
                        if (0 != Common.SingleParse(reads[4]))
                        {
                            chFlag[1] = true;
                        }
                        if (0 != Common.SingleParse(reads[8]))
                        {
                            chFlag[2] = true;
                        }

                        checkedData++;
                        // Stops after five data rows. The rest of the file is read again later by
                        // ConversionAuto1Data.
                        if (checkedData == CheckedDataCount)
                        {
                            break;
                        }
                    }
                    catch (StoreDataException ex)
                    {
                        // Only StoreDataException is caught and rethrown. Other errors from a
                        // short row propagate once the finally block has disposed the reader, and
                        // in that case no trimming happens.
                        throw new StoreDataException(ex.StoreException);
                    }
                }
            }
            finally
            {
                sr.Dispose();

                // Trimming happens only when five data rows were read. A shorter file keeps all
                // channels in the item list.
                if (checkedData == CheckedDataCount)
                {
                    DataAdditionKind att;
                    VibrationChannel vibration = VibrationChannel.X;
                    for (int i = 0; i < 3; i++)
                    {
                        vibration = Common.IndexToVibrationChannel(i);

                        // The channel's addition kind under the current weighting, matched against
                        // each item's Octave.
                        att = Common.ChannelToDataAdditionKind(vibration, attFreq);
                        for (int j = 0; j < InformationData.DataItem.Count; j++)
                        {
                            if ((chFlag[i] == false) && (InformationData.DataItem[j].Octave == att))
                            {
                                InformationData.DataItem.Items.RemoveAt(j);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// VM-53Aの自動計測（2秒）データから計測チャネルチェック...Auto2Flag
        /// </summary>
        /// <param name="storeName">計測データファイル名.rvd</param>
        private void CheckChannelAuto2Valid(string storeName)
        {
            string line;
            string[] reads;

            // One flag per channel (X, Y, Z). It is set from the Leq column of any of the first
            // five data rows.
            bool[] chFlag = new bool[3];	//	Ｘ、Ｙ、Ｚ

            string attFreq = InformationData.AttributeFreq;

            chFlag[0] = false;
            chFlag[1] = false;
            chFlag[2] = false;

            int checkedData = 0;

            System.IO.StreamReader sr = new System.IO.StreamReader(storeName);
            try
            {
                //	見出しは読み飛ばす
                line = sr.ReadLine();
                if (line == null)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                //	5件のデータの読み込み
                while ((line = sr.ReadLine()) != null)
                {
                    AS60ConversionItem item = new AS60ConversionItem();

                    // Reports progress while sampling, using the same figures as the readers.
                    StoreProcessing(ProcessType.FileRead, _VM53ADataCount + this.Count, _DataCount);
                    try
                    {
                        reads = line.Split(',');

                        // Columns 4, 14 and 24 hold the Leq values of X, Y and Z in the 2-second
                        // layout.
                        if (0 != Common.SingleParse(reads[4]))
                        {
                            chFlag[0] = true;
                        }
                        if (0 != Common.SingleParse(reads[14]))
                        {
                            chFlag[1] = true;
                        }
                        if (0 != Common.SingleParse(reads[24]))
                        {
                            chFlag[2] = true;
                        }

                        checkedData++;
                        if (checkedData == CheckedDataCount)
                        {
                            break;
                        }
                    }
                    catch (StoreDataException ex)
                    {
                        // Only StoreDataException is caught and rethrown. Other errors propagate
                        // after the finally block has disposed the reader, and no trimming
                        // happens.
                        throw new StoreDataException(ex.StoreException);
                    }
                }
            }
            finally
            {
                sr.Dispose();

                // Trimming happens only when five data rows were read. A shorter file keeps all 24
                // entries.
                if (checkedData == CheckedDataCount)
                {
                    DataAdditionKind att;
                    VibrationChannel vibration = VibrationChannel.X;
                    for (int i = 0; i < 3; i++)
                    {
                        vibration = Common.IndexToVibrationChannel(i);

                        att = Common.ChannelToDataAdditionKind(vibration, attFreq);
                        // Walking from the end keeps the indexes of entries not yet visited valid
                        // as entries are removed. All eight entries of a channel with no data are
                        // dropped.
                        for (int j = (InformationData.DataItem.Count - 1); j >= 0; j--)
                        {
                            if ((chFlag[i] == false) && (InformationData.DataItem[j].Octave == att))
                            {
                                InformationData.DataItem.Items.RemoveAt(j);
                            }
                        }
                    }
                }
            }
        }
    }
}
