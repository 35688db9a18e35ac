/*
 * Converts a VM-53A stored measurement, made of a header file plus numbered .rvd data files, into
 * one temporary AS60 data file. It also fills InformationData with the header attributes, the data
 * item layout and the Over, Under, Pause and Invalid time spans. DataConversion first parses the
 * header with ConversionHeader, which chooses Lp mode (rows without timestamps, read by
 * ConversionAuto1Data) or Leq mode (dated rows, read by ConversionAuto2Data). Each reader builds
 * the item list and drops empty channels on the first file that yields rows, then buffers parsed
 * rows and, in its finally block, opens the output on first use and appends them. The Supplement
 * check methods keep open runs in fields across rows and files, and SupDataLastCheck closes
 * whatever is still open after the last file.
 */
using System;
using System.Collections.Generic;
using Drameza.ELVERIX.AS60.DataProcess;
using System.IO;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    public class VM53AConversion : AS60ConversionData
    {
        #region Private Constant

        // 測定チェック用データ件数
        private const int CheckedDataCount = 5;

        #endregion

        #region Private Field

        private string _StoreName;
        /// <summary>
        /// Number of .rvd files to scan. It is parsed from the header's File number, or set to 9999
        /// in Leq mode so that the scan stops at the first missing file.
        /// </summary>
        private int _FileCount;
        /// <summary>
        /// Total row count from the header's Data number, passed to StoreProcessing as the progress
        /// total.
        /// </summary>
        private long _DataCount;
        /// <summary>
        /// Rows written to the output so far across all files. Zero also means the output file and
        /// the item layout have not been set up yet.
        /// </summary>
        private int _VM53ADataCount;

        /// <summary>
        /// Running clock for Lp rows, which carry no timestamp. It starts at the header's Start
        /// Time and advances one sampling step per parsed row.
        /// </summary>
        private DateTime _EventDateTime;

        /// <summary>
        /// Temporary output path, fixed at construction and handed to TemporaryFileName by
        /// ConversionHeader.
        /// </summary>
        private string _TempFileSaveName;

        // 付加情報の保存用
        private DateTime[] OvrStaDateTime = new DateTime[3];
        /// <summary>
        /// The Over and Under start/end arrays are indexed by channel (0 = X, 1 = Y, 2 = Z) and
        /// hold the bounds of the run currently open for that channel; DateTime.MinValue means no
        /// run is open.
        /// </summary>
        private DateTime[] OvrEndDateTime = new DateTime[3];
        private DateTime[] UndStaDateTime = new DateTime[3];
        private DateTime[] UndEndDateTime = new DateTime[3];
        /// <summary>
        /// Bounds of the single open Pause run, which is not kept per channel; MinValue means no
        /// run is open.
        /// </summary>
        private DateTime PseStaDateTime = new DateTime();
        private DateTime PseEndDateTime = new DateTime();

        private Boolean[] ChannelFlag = new Boolean[3];		// Channel X Y Z

        /// <summary>
        /// One writer shared by both readers: opened by SaveToFile for the first file with rows,
        /// appended to by later files, and closed in DataConversion's finally block.
        /// </summary>
        private AS60ConversionWriteFile _AS60VM53AFile = new AS60ConversionWriteFile();

        #endregion

        #region Construction

        public VM53AConversion()
        {
            _VM53ADataCount = 0;
            // The temp file name carries the construction time down to tenths of a second,
            // formatted as yyyyMMdd_HHmmssf.
            _TempFileSaveName = Path.Combine(SystemFolderReplace.Instance().TempFolder, "VM53ATemp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));

            ChannelFlag[0] = true;
            ChannelFlag[1] = true;
            ChannelFlag[2] = true;
        }

        #endregion

        #region Private Method

        // DateTimeの初期化
        private void InitDateTime()
        {
            // Resets every run marker to MinValue, the "no open run" value the Supplement checks
            // test for. DataConversion calls this before reading any file, so runs left from an
            // earlier conversion on the same instance are not continued.
            for (int i = 0; i < 3; ++i)
            {
                OvrStaDateTime[i] = DateTime.MinValue;
                OvrEndDateTime[i] = DateTime.MinValue;
                UndStaDateTime[i] = DateTime.MinValue;
                UndEndDateTime[i] = DateTime.MinValue;
            }
            PseStaDateTime = DateTime.MinValue;
            PseEndDateTime = DateTime.MinValue;
        }

        #endregion

        #region Internal Method

        /// <summary>
        /// ＶＭ－５３Ａデータ変換
        /// </summary>
        /// <param name="storeName">検索フォルダ</param>
        /// <returns>ポーズ検出で変換を打ち切った場合はtrue</returns>
        public override bool DataConversion(string storeName)
        {
            string storeFolderName;
            string storeFileName;
            bool iRet;

            // Reset so that the readers treat the first file with rows as the one that builds the
            // item layout and opens the output.
            _VM53ADataCount = 0;

            // Must run before the file loop, because it sets _FileCount, the measurement mode, the
            // sampling cycle, the start time and TemporaryFileName, which the readers depend on.
            // Header errors surface as StoreDataException with CheckOff.
            ConversionHeader(storeName);

            storeFolderName = Path.GetDirectoryName(storeName);
            if (storeFolderName.EndsWith(@"\") == false)
            {
                storeFolderName = storeFolderName + @"\";
            }

            storeFileName = Path.GetFileName(storeName);

            iRet = false;
            InitDateTime();	// 初期化
            try
            {

		// ファイル検索
		for (int iNo = 0; iNo < _FileCount; iNo++)
		{
			// Data file names are the first three characters of the header file name, an
			// underscore and a four-digit index; for example header ABCD.txt gives ABC_0000.rvd,
			// ABC_0001.rvd and so on. A name shorter than three characters makes Substring throw.
			string rvdFileName;

			// 自動演算１の検索
			if (InformationData.MeasurementMode == StoreMeasurementMode.Lp)
			{
				// In Lp mode every path through this block ends in continue, break or throw, so
				// the Auto2 search below is reached only in Leq mode. ConversionAuto1Data always
				// returns false, so Lp files are read until an index is missing or _FileCount is
				// reached.
				rvdFileName = storeFolderName + storeFileName.Substring(0, 3)
									+ "_" + iNo.ToString("0000") + ".rvd";
				if (File.Exists(rvdFileName) == true)
				{
					if ((iRet = ConversionAuto1Data(rvdFileName, iNo)) == false)
					{
						continue;
					}
					break;
				}
				else
				{
					// A missing first file means there is no data at all. A missing later file
					// simply ends the sequence without error.
					if (iNo == 0)
					{
						throw new StoreDataException(StoreError.NonFile);
					}
					break;
				}
			}

			// 自動演算２の検索
			rvdFileName = storeFolderName + storeFileName.Substring(0, 3)
								+ "_" + iNo.ToString("0000") + ".rvd";
			// In Leq mode a true result means a row flagged with P was met, and no further files
			// are read.
			if (File.Exists(rvdFileName) == true)
			{
				if ((iRet = ConversionAuto2Data(rvdFileName, iNo)) == false)
				{
					continue;
				}
				break;
			}
			else
			{
				if (iNo == 0)
				{
					throw new StoreDataException(StoreError.NonFile);
				}
				break;
			}
		}

		//最終OVER/UNDER登録チェック
		SupDataLastCheck();

		// SupDataLastCheck above has recorded the runs still open at the end of the data. A pause
		// that stopped the conversion before any row was written is reported as PauseNon.
		if (iRet && _VM53ADataCount == 0)
			throw new StoreDataException(StoreError.PauseNon);
	}
	finally
	{
		// Runs even when reading fails. The row total in the output is rewritten because
		// SaveToFile was given only the first file's row count, and the writer is closed on every
		// path.
		if (_VM53ADataCount > 0)
		{
			_AS60VM53AFile.DataCountReWrite(_VM53ADataCount);
		}

		_AS60VM53AFile.Close();

	}

            return iRet;
        }

        //自動演算2 解析処理
        private bool ConversionAuto2Data(string storeName, int fIndex)
        {
            // Reads one Leq-mode data file: it skips the first line, turns each comma-separated
            // row into an AS60ConversionItem with its own date and time, tracks Over/Under runs
            // per channel, and returns true at the first row whose field 34 starts with P, false
            // otherwise.
            string line;
            string[] work;
            string strValue;
            int index;
	    	float value;
            double samplingCycle;

            // All three channels are requested, and CheckChannelAuto2Valid then removes those
            // whose sampled Leq values are all zero.
            VibrationChannel queryChannel = VibrationChannel.X | VibrationChannel.Y | VibrationChannel.Z;

            // Sampling cycle in milliseconds, used to extend run ends and EndDate by the duration
            // of one row.
            samplingCycle = InformationData.GetSamplingCycle;

            // The item list is rebuilt for every file until one has stored rows; after that it
            // keeps the channels of the stored layout.
            if (_VM53ADataCount == 0)
            {
                GetAuto2DataKind(InformationData, queryChannel);

                // ＸＹＺチャンネル切り替え
                CheckChannelAuto2Valid(storeName);
            }

            try
            {
                using (StreamReader sr = new StreamReader(storeName))
                {
                    // An empty file raises DataNon. Otherwise the first line is a column header
                    // and is skipped.
                    line = sr.ReadLine();
                    if (line == null) throw new StoreDataException(StoreError.DataNon);
                    // 先頭行は読み飛ばす
                    line = sr.ReadLine();
					// データの検索
                    while (line != null)
                    {
                        // A new item per row. If parsing throws anything other than
                        // StoreDataException, the empty catch below drops the row and reading goes
                        // on with the next line.
                        AS60ConversionItem toItem = new AS60ConversionItem();
                        try
                        {

									Boolean bf = false;

                            // Progress position is the rows already written plus the rows buffered
                            // from this file, measured against the header's total.
                            StoreProcessing(ProcessType.FileRead, (_VM53ADataCount + Count), _DataCount);

                            work = line.Split(',');
                            // Fields 1 and 2 hold the date and the time; they are joined with a
                            // space before parsing.
                            strValue = work[1] + " " + work[2];
                            toItem.EventDateTime = Common.DateTimeParse(strValue, true);

                            // データ格納
                            foreach (CalcItemsBase item in InformationData.DataItem.Items)
                            {
                                // Row layout per channel: X uses fields 4–11, Y 14–21 and Z 24–31
                                // for Leq, Lmax, Lmin and LN1–LN5 in that order. The Over and
                                // Under flags are in fields 12/13, 22/23 and 32/33.
                                index = 0;
                                if (item.Addition == DataAdditionKind.Lvx ||
                                    item.Addition == DataAdditionKind.Lvax)
                                {
                                    if (item.Index == DataKind.Leq) index = 4;
                                    else if (item.Index == DataKind.Lmax) index = 5;
                                    else if (item.Index == DataKind.Lmin) index = 6;
                                    else if (item.Index == DataKind.LN1) index = 7;
                                    else if (item.Index == DataKind.LN2) index = 8;
                                    else if (item.Index == DataKind.LN3) index = 9;
                                    else if (item.Index == DataKind.LN4) index = 10;
                                    else if (item.Index == DataKind.LN5) index = 11;
                                    // bf records whether any item of the row had a value other
                                    // than float.MinValue.
                                    value = Common.SingleParse(work[index]);
	                if (value != float.MinValue)
		                bf = true;
									toItem.Add(item.Index, item.Octave, value);
                                }
                                else if (item.Addition == DataAdditionKind.Lvy ||
                                         item.Addition == DataAdditionKind.Lvay)
                                {
                                    if (item.Index == DataKind.Leq) index = 14;
                                    else if (item.Index == DataKind.Lmax) index = 15;
                                    else if (item.Index == DataKind.Lmin) index = 16;
                                    else if (item.Index == DataKind.LN1) index = 17;
                                    else if (item.Index == DataKind.LN2) index = 18;
                                    else if (item.Index == DataKind.LN3) index = 19;
                                    else if (item.Index == DataKind.LN4) index = 20;
                                    else if (item.Index == DataKind.LN5) index = 21;
                                    value = Common.SingleParse(work[index]);
	                if (value != float.MinValue)
		                bf = true;
									toItem.Add(item.Index, item.Octave, value);
                                }
                                else if (item.Addition == DataAdditionKind.Lvz ||
                                         item.Addition == DataAdditionKind.Lvaz)
                                {
                                    if (item.Index == DataKind.Leq) index = 24;
                                    else if (item.Index == DataKind.Lmax) index = 25;
                                    else if (item.Index == DataKind.Lmin) index = 26;
                                    else if (item.Index == DataKind.LN1) index = 27;
                                    else if (item.Index == DataKind.LN2) index = 28;
                                    else if (item.Index == DataKind.LN3) index = 29;
                                    else if (item.Index == DataKind.LN4) index = 30;
                                    else if (item.Index == DataKind.LN5) index = 31;
                                   	value = Common.SingleParse(work[index]);
					if (value != float.MinValue)
						bf = true;
									toItem.Add(item.Index, item.Octave, value);
                                }
                            }

				// A row in which every item parsed to float.MinValue gets a zero measurement time
				// instead of the value in field 3.
				if (bf == true)
					toItem.MeasTime = Common.TimeSpanParse(work[3]);
				else
			                	toItem.MeasTime = new TimeSpan();


                            //　付加情報 Over/Under のチェックと値の設定
                            SupDataOvrCheck(work[12], 0, toItem, samplingCycle);
                            SupDataUndCheck(work[13], 0, toItem, samplingCycle);

                            // Indexes 1 and 2 are the Y and Z channels. Each call updates that
                            // channel's open run and may mark the item with Over or Under.
                            SupDataOvrCheck(work[22], 1, toItem, samplingCycle);
                            SupDataUndCheck(work[23], 1, toItem, samplingCycle);

                            SupDataOvrCheck(work[32], 2, toItem, samplingCycle);
                            SupDataUndCheck(work[33], 2, toItem, samplingCycle);

                            // Invalid及びPause時刻の設定
                            strValue = work[34].Trim();
                            // A pause row ends this file and the whole conversion, and the row
                            // itself is not stored. Its Over/Under flags above have already
                            // updated the open runs, and the finally block still writes the rows
                            // buffered before it.
                            if (strValue.StartsWith("P"))
                            {
                                return true;
                            }
                            // EndDate follows the last stored row plus one sampling cycle; for
                            // example, a row at 10:00:00 with a 1000 ms cycle gives 10:00:01.
                            InformationData.EndDate = toItem.EventDateTime.AddMilliseconds(samplingCycle);
                            this.AddItem(toItem);
                        }
                        catch (StoreDataException err)
                        {
                            // StoreDataException is rethrown with the same error code and ends the
                            // read. Any other exception is swallowed and the row is skipped.
                            throw new StoreDataException(err.StoreException);
                        }
                        catch
                        {
                        }

			// 周期変更設定
                        if (Count > 1)
                        {
                            // Compares the spacing of the first two buffered rows of this file
                            // with the sampling cycle. If they differ and the header gave no
                            // Interval, the spacing becomes IntervalTime as H:MM:SS; for example,
                            // rows ten minutes apart give 600000 ms and "0:10:00". Whole days are
                            // not part of the text.
                            TimeSpan ts;
                            DateTime dta = this[0].EventDateTime;
                            DateTime dtb = this[1].EventDateTime;
                            ts = dtb - dta;
                            if (InformationData.GetSamplingCycle != ts.TotalMilliseconds
                                && InformationData.IntervalTime == "")
                            {
                                InformationData.IntervalTime
                                    = string.Format("{0:0}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds);
                            }
                        }
			
			line = sr.ReadLine();
                    }

                }
            }
            finally
            {
                // dataファイルの書出し
                if (Count > 0)
                {
                    // The output header is created with the first file that has rows. Later
                    // files append rows to the same open file.
                    if (_VM53ADataCount == 0)
                    {
                        // StartDate is replaced by the time of the first row of the first file
                        // that has rows.
                        InformationData.StartDate = this[0].EventDateTime;
                        // The row count passed here covers only this file; DataConversion rewrites
                        // the real total at the end.
                        if (_AS60VM53AFile.SaveToFile(TemporaryFileName, InformationData.DataType, InformationData.DataItem.Count, Count) == false)
                        {
                            throw new StoreDataException(StoreError.NonFile);
                        }
                    }

                    // 件数の加算
                    _VM53ADataCount += Count;

                    // Rows are appended in buffer order and flushed once per file.
                    for (index = 0; index < Count; index++)
					{
						_AS60VM53AFile.WriteItem(this[index]);
					}
					_AS60VM53AFile.Flush();
                   
				}
                // Clearing here, even after an exception, restarts Count at zero and keeps the
                // next file's this[0]/this[1] spacing check limited to that file's own rows.
                Clear();
            }

            return false;
        }

        //自動演算1 解析処理
        private bool ConversionAuto1Data(string storeName, int fIndex)
        {
            // Reads one Lp-mode data file whose rows have no timestamp. Each row gets the running
            // _EventDateTime, which then advances by one sampling step. The method always returns
            // false, so the Lp loop stops only on a missing file or on the file count.
            string line;
            string[] work;
            float value;
            int index;
            double samplingCycle;

            VibrationChannel queryChannel = VibrationChannel.X;
            // Maps the header's sampling cycle text to milliseconds: "0.1" gives 100 and "1" gives
            // 1000. Any other text makes the lookup below throw, and the empty catch then drops
            // the row without advancing the clock.
            System.Collections.Generic.Dictionary<string, int> DataTimeToInt =
                new System.Collections.Generic.Dictionary<string, int>();
            DataTimeToInt.Add("0.1", 100);
            DataTimeToInt.Add("1", 1000);

            // All three channels are requested, replacing the X-only value above; unused channels
            // are removed by the channel check.
            queryChannel = VibrationChannel.X | VibrationChannel.Y | VibrationChannel.Z;

            if (_VM53ADataCount == 0)
            {
                GetAuto1DataKind(InformationData, queryChannel);

                // ＸＹＺチャンネル切り替え
                CheckChannelAuto1Valid(storeName);
            }

            // Read after GetAuto1DataKind and the channel check, in milliseconds, and used for the
            // run ends.
            samplingCycle = InformationData.GetSamplingCycle;

            try
            {
                using (StreamReader sr = new StreamReader(storeName))
                {

					line = sr.ReadLine();
					// An empty file is reported as NonFile; otherwise the first line is skipped as
					// a header.
					if (line == null) throw new StoreDataException(StoreError.NonFile);
					// 先頭行は読み飛ばす
					line = sr.ReadLine();


					while(line != null)
					{	
                        StoreProcessing(ProcessType.FileRead, (_VM53ADataCount + Count), _DataCount);
                        AS60ConversionItem toItem = new AS60ConversionItem();
                        try
                        {


							// Row layout: the X value is in field 0 with Over/Under flags in 1/2,
							// the Pause flag is in 3, the Y value is in 4 with flags in 5/6, and
							// the Z value is in 8 with flags in 9/10.
							work = line.Split(',');

                            Boolean bf = false;
                            // データ格納
                            toItem.EventDateTime = _EventDateTime;
                            // Over/Under are checked only for channels that still have an item, so
                            // channels that were removed never open runs.
                            foreach (CalcItemsBase item in InformationData.DataItem.Items)
                            {
                                if (item.Addition == DataAdditionKind.Lvx ||
                                        item.Addition == DataAdditionKind.Lvax)
                                {
					value = Common.SingleParse(work[0]);
					if (value != float.MinValue)
						bf = true;
                                    toItem.Add(item.Index, item.Octave, value);

                                    //　付加情報 Over/Under のチェックと値の設定
                                    SupDataOvrCheck(work[1], 0, toItem, samplingCycle);
                                    SupDataUndCheck(work[2], 0, toItem, samplingCycle);
                                }
                                else if (item.Addition == DataAdditionKind.Lvy ||
                                         item.Addition == DataAdditionKind.Lvay)
                                {
					value = Common.SingleParse(work[4]);
					if (value != float.MinValue)
						bf = true;
                                    toItem.Add(item.Index, item.Octave, value);

                                    //　付加情報 Over/Under のチェックと値の設定
                                    SupDataOvrCheck(work[5], 1, toItem, samplingCycle);
                                    SupDataUndCheck(work[6], 1, toItem, samplingCycle);
                                }
                                else if (item.Addition == DataAdditionKind.Lvz ||
                                         item.Addition == DataAdditionKind.Lvaz)
                                {
					value = Common.SingleParse(work[8]);
					if (value != float.MinValue)
						bf = true;
                                    toItem.Add(item.Index, item.Octave, value);

                                    //　付加情報 Over/Under のチェックと値の設定
                                    SupDataOvrCheck(work[9], 2, toItem, samplingCycle);
                                    SupDataUndCheck(work[10], 2, toItem, samplingCycle);
                                }

                                //　付加情報 のチェック Pause
                                SupDataPauseCheck(work[3], toItem, samplingCycle);

                            }

				// SupDataPauseCheck above runs once per data item; repeated calls for the same row
				// find an end that already covers this timestamp and only extend the same run. A
				// row with any value gets a measurement time of one sampling cycle, otherwise
				// zero.
				if (bf == true)
                                toItem.MeasTime = TimeSpan.FromMilliseconds(InformationData.GetSamplingCycle);
				else
					toItem.MeasTime = new TimeSpan();
                            // Advances the clock for the next row; for example, cycle "0.1" moves
                            // 10:00:00.000 to 10:00:00.100. EndDate therefore lands one step after
                            // the last stored row.
                            _EventDateTime = _EventDateTime.AddMilliseconds(DataTimeToInt[InformationData.SamplingCycle]);
                            InformationData.EndDate = _EventDateTime;
                            this.AddItem(toItem);

                        }
                        catch (StoreDataException err)
                        {
                            // Only StoreDataException ends the read; any other failure drops this
                            // row and moves on to the next line.
                            throw new StoreDataException(err.StoreException);
                        }
			catch
			{}
						
			line = sr.ReadLine();	
						
					}
					

                }
            }
            finally
            {
                // dataファイルの書出し
                if (Count > 0)
                {
                    // Same first-file setup as in ConversionAuto2Data: StartDate becomes the
                    // generated time of the first stored row, and the output header is written
                    // with this file's row count.
                    if (_VM53ADataCount == 0)
                    {
                        InformationData.StartDate = this[0].EventDateTime;
                        if (_AS60VM53AFile.SaveToFile(TemporaryFileName, InformationData.DataType, InformationData.DataItem.Count, Count) == false)
                        {
                            throw new StoreDataException(StoreError.NonFile);
                        }
                    }

                    // 件数の加算
                    _VM53ADataCount += Count;

                    // Rows are appended and flushed, and Clear below empties the buffer for the
                    // next file.
                    for (index = 0; index < Count; index++)
                        _AS60VM53AFile.WriteItem(this[index]);
                    _AS60VM53AFile.Flush();

                }
                Clear();
            }

            return false;
        }

        // 測定ヘッダ情報のデータへの格納
        private void ConversionHeader(string storeName)
        {
            // Header keys that the code below reaches by array index; for example, commonItem[9]
            // is Start Time and commonItem[10] is Stop Time.
            string[] commonItem =
					new string[]{
						"File name",			// 0 ファイル名
						"File number",			// 1 ファイル数
						"Data number",			// 2 全データ件数
						"Frequency-weight",		// 3 周波数補正
						"Time-weight",			// 4 時定数
						"Filter",				// 5
						"Center/High pass filter cutoff",  // 6
						"Low pass filter cutoff",      // 7
						"Time setting",			// 8 時刻指定
						"Start Time",			// 9 開始日時
						"Stop Time",			// 10 終了日時
						"Interval"				// 11
					};
            // Keys present only in Lp-mode headers. Whether Sampling is present decides the
            // measurement mode.
            string[] liveItem =
					new string[]{
						"Sampling", // 12
						"Measurment time",  // 13
					};

            string str;

            Boolean isSoundData;
            Dictionary<string, string> aryList = new Dictionary<string, string>();
            Dictionary<string, string> soundAryList = new Dictionary<string, string>();

            // The folder and base name of the header file itself are stored in InformationData.
            InformationData.StoreFolderName = System.IO.Path.GetDirectoryName(storeName);
            InformationData.StoreFileName = System.IO.Path.GetFileNameWithoutExtension(storeName);

            using (StreamReader sr = new StreamReader(storeName))
            {
                try
                {
					isSoundData = false;	// 音声情報なし
					str = sr.ReadLine();
					while (str != null)
					{
						string[] work = str.Split(',');

						// Each line is key,value. A line with one field is ignored unless it is
						// the [Sound rec.] marker, after which all key/value lines go to
						// soundAryList instead.
						if (work.Length > 1)
						{
							if (isSoundData == true)		//　音声情報の格納
							{
								soundAryList.Add(work[0], work[1]);
							}
							else
							{
								// 付加記号を含んでいるものがあるので、１つ以上の
								// 配列要素を連結してデータを拾います。
								if (work.Length > 2)
								{
									// Only the first two value fields are kept; for example, a
									// line with a key, a date and a time becomes "date,time", and
									// the date parsing below turns the comma back into a space.
									aryList.Add(work[0], work[1] + "," + work[2]);
								}
								else
								{
									// A repeated key makes Dictionary.Add throw, which the outer
									// catch turns into CheckOff.
									aryList.Add(work[0], work[1]);
								}
							}
						}
						else if (work.Length == 1 && work[0] == "[Sound rec.]")
						{
							isSoundData = true;   // 音声情報あり
						}
						str = sr.ReadLine();
					}
					// 測定情報ヘッダ部分の解析
					this._StoreName = aryList[commonItem[0]];	// ファイル名
					try
					{
						// A missing or non-numeric File number is ignored and _FileCount keeps its
						// previous value. In Leq mode it is replaced by 9999 below.
						this._FileCount = int.Parse(aryList[commonItem[1]]);		// ファイル数
					}
					catch{}
					// Data number, frequency weight and time weight are required; a missing key or
					// an unparsable number ends in CheckOff.
					this._DataCount = long.Parse(aryList[commonItem[2]]);	// 全データ件数
					InformationData.AttributeFreq = aryList[commonItem[3]].Trim();	// 周波数補正
					InformationData.AttributeTime = aryList[commonItem[4]].Trim();	// 時定数
					InformationData.MachineName = MachineType.VM53A;
					try
					{
						// The filter settings are optional. If one key is missing, the filter
						// properties after it are not set.
						InformationData.OptionFilter = aryList[commonItem[5]].Trim();
						InformationData.FilterFrequency = aryList[commonItem[6]].Trim();
						InformationData.LowPassFrequency = aryList[commonItem[7]].Trim();
					}
					catch{}

					// The comma from the joined value is turned back into a space before the date
					// is parsed.
					str = aryList[commonItem[9]].Replace(",", " ");
					InformationData.StartDate = Common.DateTimeParse(str, true); 	// 開始日時
					_EventDateTime = InformationData.StartDate;

					str = aryList[commonItem[10]].Replace(",", " ");
					InformationData.EndDate = Common.DateTimeParse(str, true); 		// 終了日時

					try
					{
						// A missing Interval leaves IntervalTime empty, which lets
						// ConversionAuto2Data fill it from the observed row spacing.
						InformationData.IntervalTime = Common.ReadDataNull(aryList[commonItem[11]]);  // 付加最大周期
					}
					catch
					{
						InformationData.IntervalTime = "";
					}

					// Lp mode: the time setting does not apply, and the sampling cycle and
					// measurement time come from the header.
					if (aryList.ContainsKey(liveItem[0]))		// 測定毎間欠Lp,Live
					{
						InformationData.TimeSetting = "-";      		// 時刻指定
						InformationData.MeasurementMode = StoreMeasurementMode.Lp;
						InformationData.SamplingCycle = Common.ReadDataNull(aryList[liveItem[0]]);
						InformationData.MeasurementTime = Common.ReadDataNull(aryList[liveItem[1]]);
					}
					else
					{
						// Leq mode: the file count is set high so that the DataConversion loop
						// runs until the first missing data file.
						_FileCount = 9999;
						InformationData.TimeSetting = Common.ReadDataNull(aryList[commonItem[8]]);		// 時刻指定
						InformationData.MeasurementTime = "-";
						InformationData.SamplingCycle = "-";
						InformationData.MeasurementMode = StoreMeasurementMode.Leq;
						InformationData.Ly = "";
					}

					if (InformationData.MeasurementMode == StoreMeasurementMode.Leq)
					{ // 測定モードがLeqの場合は、LNを登録する。
						// Fixed labels for LN1 to LN5, set only in Leq mode.
						InformationData.LN1 = "5";
						InformationData.LN2 = "10";
						InformationData.LN3 = "50";
						InformationData.LN4 = "90";
						InformationData.LN5 = "95.0";
					}

					// TemporaryFileName is set only after the whole header has parsed.
					TemporaryFileName = _TempFileSaveName;
				}
                catch
                {
                    // Every failure while parsing, including missing keys, duplicate keys and bad
                    // numbers, is reported as CheckOff.
                    throw new StoreDataException(StoreError.CheckOff);
                }
            }
        }

        #region 付加情報（Over / Under / pause）の解析処理

        //最終OVER/UNDER登録チェック
        private void SupDataLastCheck()
        {
            // Called once after the last file. Any Over or Under run still open on a channel is
            // added to that channel's list, and an open pause run is added to the pause and
            // invalid lists. The Under and pause markers are cleared afterwards.
            for (int index = 0; index < 3; ++index)
            {
                VibrationChannel chennel = VibrationChannel.X;
                if (index == 1)
                {
                    chennel = VibrationChannel.Y;
                }
                else if (index == 2)
                {
                    chennel = VibrationChannel.Z;
                }

                // Over関連
                if (OvrStaDateTime[index] != DateTime.MinValue)
                {
			SupDataItem toItem = new SupDataItem();
                    toItem.StartDate = OvrStaDateTime[index];
                    toItem.EndDate = OvrEndDateTime[index];
                    InformationData.OverDataVibrationList(chennel).AddItem(toItem);
                }

                // Under関連
                if (UndStaDateTime[index] != DateTime.MinValue)
                {
					SupDataItem toItem = new SupDataItem();
                    toItem.StartDate = UndStaDateTime[index];
                    toItem.EndDate = UndEndDateTime[index];
                    InformationData.UnderDataVibrationList(chennel).AddItem(toItem);
                    UndStaDateTime[index] = DateTime.MinValue;
                    UndEndDateTime[index] = DateTime.MinValue;
                }
            }

			// ポーズと無効
			if (PseStaDateTime != DateTime.MinValue)
			{
				SupDataItem pseItem = new SupDataItem();
				SupDataItem envItem = new SupDataItem();
				pseItem.StartDate = PseStaDateTime;
				pseItem.EndDate = PseEndDateTime;
				// The pause span is recorded twice: in PauseDataList, and in InvalidList through a
				// separate item passed to CopyTo with it.
				envItem.CopyTo(pseItem);
				InformationData.PauseDataList.AddItem(pseItem);
				InformationData.InvalidList.AddItem(envItem);
				PseStaDateTime = DateTime.MinValue;
				PseEndDateTime = DateTime.MinValue;
			}
        }

        //Over付加情報の解析処理
        private void SupDataOvrCheck(string value, int index,
                    AS60ConversionItem valueItem, double addSampling)
        {
            // Tracks Over runs for one channel row by row. A flagged row starts a run or extends
            // it, a gap closes the old run and starts a new one, and an unflagged row closes any
            // open run. The stored end is inclusive, one millisecond before the next row would
            // start.
            string sValue;

            VibrationChannel chennel = VibrationChannel.X;
            if (index == 1)
            {
                chennel = VibrationChannel.Y;
            }
            else if (index == 2)
            {
                chennel = VibrationChannel.Z;
            }

            sValue = value.Trim();
            // Only the first character after trimming matters; any other text, including an empty
            // field, counts as not flagged.
            if (sValue.StartsWith("O"))
            {
                #region Over
                // Rows are contiguous when the previous end plus 1 ms is not earlier than this
                // row's time. With a 1000 ms cycle, rows at 10:00:00 and 10:00:01 give an end of
                // 10:00:00.999, so 10:00:01.000 continues the run, while a next flagged row at
                // 10:00:05 would close it and start a new one.
                if (OvrStaDateTime[index] == DateTime.MinValue)
                {
                    OvrStaDateTime[index] = valueItem.EventDateTime;
                }
                else if (OvrEndDateTime[index].AddMilliseconds(1.0) < valueItem.EventDateTime)
                {
                    SupDataItem toItem = new SupDataItem();
                    toItem.StartDate = OvrStaDateTime[index];
                    toItem.EndDate = OvrEndDateTime[index];
                    InformationData.OverDataVibrationList(chennel).AddItem(toItem);
                    OvrStaDateTime[index] = valueItem.EventDateTime;
                }
                // The end becomes this row's time plus one cycle minus 1 ms; for example, 10:00:01
                // with 1000 ms gives 10:00:01.999.
                OvrEndDateTime[index] = valueItem.EventDateTime.AddMilliseconds(addSampling);
                OvrEndDateTime[index] = OvrEndDateTime[index].AddMilliseconds(-1.0);
                valueItem.Supplement |= DataSup.Over;
                #endregion
            }
            else
            {

				// An unflagged row closes the open run and resets both markers to MinValue.
				if (OvrStaDateTime[index] != DateTime.MinValue)
				{
						SupDataItem toItem = new SupDataItem();
						toItem.StartDate = OvrStaDateTime[index];
						toItem.EndDate = OvrEndDateTime[index];
						InformationData.OverDataVibrationList(chennel).AddItem(toItem);
						OvrStaDateTime[index] = DateTime.MinValue;
						OvrEndDateTime[index] = DateTime.MinValue;
				}
            }
        }

        //Under付加情報の解析処理
        private void SupDataUndCheck(string value, int index,
                    AS60ConversionItem valueItem, double addSampling)
        {
            // Same run logic as SupDataOvrCheck, applied to flags starting with U, to the Under
            // arrays and to UnderDataVibrationList, and marking the item with Under.
            string sValue;

            VibrationChannel chennel = VibrationChannel.X;
            if (index == 1)
            {
                chennel = VibrationChannel.Y;
            }
            else if (index == 2)
            {
                chennel = VibrationChannel.Z;
            }

            sValue = value.Trim();
            if (sValue.StartsWith("U"))
            {
                #region Under
                if (UndStaDateTime[index] == DateTime.MinValue)
                {
                    UndStaDateTime[index] = valueItem.EventDateTime;
                }
                else if (UndEndDateTime[index].AddMilliseconds(1.0) < valueItem.EventDateTime)
                {
                    SupDataItem toItem = new SupDataItem();
                    toItem.StartDate = UndStaDateTime[index];
                    toItem.EndDate = UndEndDateTime[index];
                    InformationData.UnderDataVibrationList(chennel).AddItem(toItem);
                    UndStaDateTime[index] = valueItem.EventDateTime;
                }
                UndEndDateTime[index] = valueItem.EventDateTime.AddMilliseconds(addSampling);
                UndEndDateTime[index] = UndEndDateTime[index].AddMilliseconds(-1.0);
                valueItem.Supplement |= DataSup.Under;
                #endregion
            }
            else
            {

					if (UndStaDateTime[index] != DateTime.MinValue)
					{
							SupDataItem toItem = new SupDataItem();
							toItem.StartDate = UndStaDateTime[index];
							toItem.EndDate = UndEndDateTime[index];
							InformationData.UnderDataVibrationList(chennel).AddItem(toItem);
							UndStaDateTime[index] = DateTime.MinValue;
							UndEndDateTime[index] = DateTime.MinValue;
					}
            }
        }

        //Pause付加情報の解析処理
        private void SupDataPauseCheck(string value, AS60ConversionItem valueItem, double addSampling)
        {
            // Same run logic for the single Pause run, flagged by text starting with P. Each
            // closed run goes to PauseDataList and, through a companion item passed to CopyTo, to
            // InvalidList. Unlike the Over/Under checks, it does not mark the row item.
            string sValue;

            sValue = value.Trim();
            if (sValue.StartsWith("P"))
            {
                #region Pause
                if (PseStaDateTime == DateTime.MinValue)
                {
                    PseStaDateTime = valueItem.EventDateTime;
                }
                else if (PseEndDateTime.AddMilliseconds(1.0) < valueItem.EventDateTime)
                {
                    SupDataItem toItem = new SupDataItem();
					SupDataItem toItemE = new SupDataItem();
                    toItem.StartDate = PseStaDateTime;
                    toItem.EndDate = PseEndDateTime;
					toItemE.CopyTo(toItem);
                    InformationData.InvalidList.AddItem(toItemE);
					InformationData.PauseDataList.AddItem(toItem);
                    PseStaDateTime = valueItem.EventDateTime;
                }
                PseEndDateTime = valueItem.EventDateTime.AddMilliseconds(addSampling);
                PseEndDateTime = PseEndDateTime.AddMilliseconds(-1.0);
                #endregion
            }
            else
            {
					if (PseStaDateTime != DateTime.MinValue)
					{
						SupDataItem toItem = new SupDataItem();
						SupDataItem toItemE = new SupDataItem();
						toItem.StartDate = PseStaDateTime;
						toItem.EndDate = PseEndDateTime;
						toItemE.CopyTo(toItem);
						InformationData.PauseDataList.AddItem(toItem);
						InformationData.InvalidList.AddItem(toItemE);
						PseStaDateTime = DateTime.MinValue;
						PseEndDateTime = DateTime.MinValue;
					}
            }
        }

        #endregion

        #region HelpMethod

        //
        // 測定情報ヘッダから計測データの取得区分を求める
        //
        protected virtual void GetAuto1DataKind(AS60ConversionInformation info, VibrationChannel value)
        {
            // Builds the Lp item list: one Lv item per requested channel, with addition kind
            // Lvx/Lvy/Lvz for Lv weighting or Lvax/Lvay/Lvaz for Lva. Any other frequency weight
            // raises NonFile. The result replaces info.DataItem through Assign.
            DisplayData workData = new DisplayData();
	    	if (info.AttributeFreq == "Lv")
            {
                if ((value & VibrationChannel.X) == VibrationChannel.X)
                {
                    workData.Add(DataKind.Lv, DataAdditionKind.Lvx);
                }
                if ((value & VibrationChannel.Y) == VibrationChannel.Y)
                {
                    workData.Add(DataKind.Lv, DataAdditionKind.Lvy);
                }
                if ((value & VibrationChannel.Z) == VibrationChannel.Z)
                {
                    workData.Add(DataKind.Lv, DataAdditionKind.Lvz);
                }
            }
            else if (info.AttributeFreq == "Lva")
            {
                if ((value & VibrationChannel.X) == VibrationChannel.X)
                {
                    workData.Add(DataKind.Lv, DataAdditionKind.Lvax);
                }
                if ((value & VibrationChannel.Y) == VibrationChannel.Y)
                {
                    workData.Add(DataKind.Lv, DataAdditionKind.Lvay);
                }
                if ((value & VibrationChannel.Z) == VibrationChannel.Z)
                {
                    workData.Add(DataKind.Lv, DataAdditionKind.Lvaz);
                }
            }
            else
            {
                throw new StoreDataException(StoreError.NonFile);
            }
            info.DataItem.Assign(workData);
        }
        // 測定情報ヘッダから計測データの取得区分を求める
        protected virtual void GetAuto2DataKind(AS60ConversionInformation info, VibrationChannel value)
        {
            // Builds the Leq item list: for each requested channel, eight items in the order Leq,
            // Lmax, Lmin and LN1–LN5, so three channels give 24 items. ConversionAuto2Data maps
            // each item to its column by addition kind and data kind, not by its position here.
            DisplayData workData = new DisplayData();
            DataAdditionKind additionKind;
            DataAdditionKind additionKindY;
            DataAdditionKind additionKindZ;

            if (info.AttributeFreq == "Lv")
            {
                additionKind = DataAdditionKind.Lvx;
                additionKindY = DataAdditionKind.Lvy;
                additionKindZ = DataAdditionKind.Lvz;
            }
            else if (info.AttributeFreq == "Lva")
            {
                additionKind = DataAdditionKind.Lvax;
                additionKindY = DataAdditionKind.Lvay;
                additionKindZ = DataAdditionKind.Lvaz;
            }
            else
            {
                throw new StoreDataException(StoreError.NonFile);
            }
            if ((value & VibrationChannel.X) == VibrationChannel.X)
            {
                workData.Add(DataKind.Leq, additionKind);
                workData.Add(DataKind.Lmax, additionKind);
                workData.Add(DataKind.Lmin, additionKind);
                workData.Add(DataKind.LN1, additionKind);
                workData.Add(DataKind.LN2, additionKind);
                workData.Add(DataKind.LN3, additionKind);
                workData.Add(DataKind.LN4, additionKind);
                workData.Add(DataKind.LN5, additionKind);
            }
            if ((value & VibrationChannel.Y) == VibrationChannel.Y)
            {
                workData.Add(DataKind.Leq, additionKindY);
                workData.Add(DataKind.Lmax, additionKindY);
                workData.Add(DataKind.Lmin, additionKindY);
                workData.Add(DataKind.LN1, additionKindY);
                workData.Add(DataKind.LN2, additionKindY);
                workData.Add(DataKind.LN3, additionKindY);
                workData.Add(DataKind.LN4, additionKindY);
                workData.Add(DataKind.LN5, additionKindY);
            }
            if ((value & VibrationChannel.Z) == VibrationChannel.Z)
            {
                workData.Add(DataKind.Leq, additionKindZ);
                workData.Add(DataKind.Lmax, additionKindZ);
                workData.Add(DataKind.Lmin, additionKindZ);
                workData.Add(DataKind.LN1, additionKindZ);
                workData.Add(DataKind.LN2, additionKindZ);
                workData.Add(DataKind.LN3, additionKindZ);
                workData.Add(DataKind.LN4, additionKindZ);
                workData.Add(DataKind.LN5, additionKindZ);
            }
            info.DataItem.Assign(workData);
        }

        #endregion

        #region CheckChannelValid

        //自動演算１
        //  先頭行を除く規定件数をチェックして全て0であれば、
        //  使用していないチャンネル(空)とみなして抽出からはずす。
        private void CheckChannelAuto1Valid(string storeName)
        {
            // Samples up to CheckedDataCount rows and marks a channel as used when any sampled
            // value in field 0, 4 or 8 is non-zero. Items are removed only when all five rows were
            // read; a shorter file keeps every channel.
            string line;
            string[] work;
            Boolean[] ChFlag = new Boolean[3];
            // This local Count shadows the class's Count and counts only the sampled rows.
            int Count = 0;

            DataAdditionKind keyA;
            string attFreq = InformationData.AttributeFreq;

            ChFlag[0] = false;
            ChFlag[1] = false;
            ChFlag[2] = false;

            using (StreamReader sr = new StreamReader(storeName))
            {
                line = sr.ReadLine();
                if (line == null) throw new StoreDataException(StoreError.NonFile);
                // 先頭行は読み飛ばす
                line = sr.ReadLine();

                while (line != null)
                {
                    StoreProcessing(ProcessType.FileRead, (_VM53ADataCount + Count), _DataCount);

                    AS60ConversionItem workItem = new AS60ConversionItem();
                    try
                    {
                        work = line.Split(',');
                        // Only StoreDataException is caught and rethrown; any other parse or index
                        // error propagates out of this method.
                        if (Common.SingleParse(work[0]) != 0.0f)
                        {
                            ChFlag[0] = true;
                        }
                        if (Common.SingleParse(work[4]) != 0.0f)
                        {
                            ChFlag[1] = true;
                        }
                        if (Common.SingleParse(work[8]) != 0.0f)
                        {
                            ChFlag[2] = true;
                        }

                        Count++;
                        if (Count == CheckedDataCount) break;
                    }
                    catch (StoreDataException err)
                    {
                        throw new StoreDataException(err.StoreException);
                    }

                    line = sr.ReadLine();
                }
            }

            // Removes the items whose Octave equals the addition kind that
            // ChannelToDataAdditionKind gives for an unused channel and the header's frequency
            // weight.
            if (Count == CheckedDataCount)
            {

                // ＸＹＺチャンネルのチェック
                VibrationChannel chennel = VibrationChannel.X;
                for (int index = 0; index < 3; ++index)
                {
                    chennel = Common.IndexToVibrationChannel(index);
                    keyA = Common.ChannelToDataAdditionKind(chennel, attFreq);

                    for (int i = 0; i < InformationData.DataItem.Count; ++i)
                    {
                        if (ChFlag[index] == false &&
                            InformationData.DataItem[i].Octave == keyA)
                        {
                            InformationData.DataItem.Items.RemoveAt(i);
                        }
                    }
                }
            }

        }

        //自動演算2
        //  先頭行を除く規定件数をチェックして全て0であれば、
        //  使用していないチャンネル(空)とみなして抽出からはずす。
        private void CheckChannelAuto2Valid(string storeName)
        {
            // Same check for Leq files, reading the Leq columns 4, 14 and 24 of X, Y and Z.
            string line;
            string[] work;
            Boolean[] ChFlag = new Boolean[3];
            int Count = 0;

            DataAdditionKind keyA;
            string attFreq = InformationData.AttributeFreq;

            ChFlag[0] = false;
            ChFlag[1] = false;
            ChFlag[2] = false;

            using (StreamReader sr = new StreamReader(storeName))
            {
                line = sr.ReadLine();
                if (line == null) throw new StoreDataException(StoreError.NonFile);
                // 先頭行は読み飛ばす
                line = sr.ReadLine();

                while (line != null)
                {
                    StoreProcessing(ProcessType.FileRead, (_VM53ADataCount + Count), _DataCount);
                    AS60ConversionItem workItem = new AS60ConversionItem();
                    try
                    {
                        work = line.Split(',');
                        if (Common.SingleParse(work[4]) != 0.0f)
                        {
                            ChFlag[0] = true;
                        }
                        if (Common.SingleParse(work[14]) != 0.0f)
                        {
                            ChFlag[1] = true;
                        }
                        if (Common.SingleParse(work[24]) != 0.0f)
                        {
                            ChFlag[2] = true;
                        }

                        Count++;
                        if (Count == CheckedDataCount) break;
                    }
                    catch (StoreDataException err)
                    {
                        throw new StoreDataException(err.StoreException);
                    }

                    line = sr.ReadLine();
                }
            }

            if (Count == CheckedDataCount)
            {

		VibrationChannel chennel = VibrationChannel.X;
                for (int index = 0; index < 3; index++)
                {
                    chennel = Common.IndexToVibrationChannel(index);
                    keyA = Common.ChannelToDataAdditionKind(chennel, attFreq);

                    // Runs backwards so that RemoveAt does not shift items still to be visited; a
                    // channel has up to eight items here.
                    for (int i = InformationData.DataItem.Count - 1; i >= 0; i--)
                    {
                        if (ChFlag[index] == false &&
                            InformationData.DataItem[i].Octave == keyA)
                        {
                            InformationData.DataItem.Items.RemoveAt(i);
                        }
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
