/*
 * Converts a measurement store, made of an INDEX text file plus numbered comma-separated .rnd
 * files under Auto_Lp and Auto_Leq folders, into at most two converted data sets (one Lp, one Leq)
 * that are streamed to temporary .dat files. DataConversion first calls ConversionHeader. That
 * call reads the INDEX file, adds the items to _Items, and prepares a writer and a row counter for
 * each item in the two-slot arrays. DataConversion then walks each item's numbered data files and
 * passes each one to ConversionAutoData. ConversionAutoData turns every CSV row into an item row
 * whose columns follow GetDataKind, fills time gaps, tracks over, under and marker runs in the
 * shared date fields, and flushes rows to the item's writer. SupDataLastCheck stores runs still
 * open after an item's last file, IniDateTime clears that run state before each item, and the
 * finally block of DataConversion passes each item's total row count to its writer and closes it.
 */
namespace Drameza.ELVERIX.AS60.DataProcess
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// NL42コンバート用のクラスです。
    /// </summary>
    public class NL42Conversion : ConversionList
    {
        /// <summary>
        /// 処理を中断するフォルダの最大数
        /// </summary>
        protected const int FileMaxCount = 9999;

        /// <summary>
        /// 10msサンプリングの場合の処理を中断するフォルダの最大数
        /// </summary>
        protected const int FolderMaxCt10ms = 100;

        /// <summary>
        /// 10msサンプリングの場合の処理を中断するフォルダに含まれるファイルの最大数
        /// </summary>
        protected const int FileMaxCt10ms = 1000;

        /// <summary>
        /// ファイルに書き込みを開始する個数
        /// </summary>
        protected const int WriteCount = 180;

        /// <summary>
        /// INDEX.txt のデータの 文字列-Lpストア間隔
        /// </summary>
        protected const string Lp_Store_Interval = "Lp Store Interval";

        /// <summary>
        /// INDEX.txt のデータの 文字列-Leq測定間隔
        /// </summary>
        protected const string Leq_Measure_Interval = "Leq Calculation Interval";

        /// <summary>
        /// INDEX.txt のデータの 文字列-測定開始
        /// </summary>
        protected const string Measure_Time_Start = "Measurement Start Time";

        /// <summary>
        /// INDEX.txt のデータの 文字列-測定終了
        /// </summary>
        protected const string Measure_Time_End = "Measurement Stop Time";

        /// <summary>
        /// INDEX.txt のデータの 文字列-測定時間
        /// </summary>
        protected const string Measure_Time = "Measure Time";

        /// <summary>
        /// INDEX.txt のデータの 文字列-オート測定インターバル時間
        /// </summary>
        protected const string Timer_Auto_Interval = "Timer Auto Interval";

        /// <summary>
        /// INDEX.txt のデータの 文字列-時間率1
        /// </summary>
        protected const string Time_Rate_1 = "Percentile 1";

        /// <summary>
        /// INDEX.txt のデータの 文字列-時間率2
        /// </summary>
        protected const string Time_Rate_2 = "Percentile 2";

        /// <summary>
        /// INDEX.txt のデータの 文字列-時間率3
        /// </summary>
        protected const string Time_Rate_3 = "Percentile 3";

        /// <summary>
        /// INDEX.txt のデータの 文字列-時間率4
        /// </summary>
        protected const string Time_Rate_4 = "Percentile 4";

        /// <summary>
        /// INDEX.txt のデータの 文字列-時間率5
        /// </summary>
        protected const string Time_Rate_5 = "Percentile 5";

        /// <summary>
        /// INDEX.txt のデータの 文字列-周波数補 0x05
        /// </summary>
        protected const string Frequency_Weighting = "Frequency Weighting";

        /// <summary>
        /// INDEX.txt のデータの 文字列-時間補 0x04
        /// </summary>
        protected const string Time_Weighting = "Time Weighting";

        /// <summary>
        /// INDEX.txt のデータの 文字列-Lpデータ個数
        /// </summary>
        protected const string Lp_Data_Number = "Lp Data Number";

        /// <summary>
        /// INDEX.txt のデータの 文字列-Leqデータ個数
        /// </summary>
        protected const string Leq_Data_Number = "Leq Data Number";

        /// <summary>
        /// INDEX.txt のデータの 文字列-レベルレンジ
        /// </summary>
        protected const string Ly_Type = "Ly Type";

        /// <summary>
        /// INDEX.txt のデータの 文字列-測定機のID
        /// </summary>
        protected const string Serial_Number = "Serial Number";

        /// <summary>
        /// INDEX.txt のデータの 文字列-本体のハードインデックス
        /// </summary>
        protected const string Index_Number = "Index Number";

        /// <summary>
        /// INDEX.txt のデータの 文字列-ストア名
        /// </summary>
        protected const string Store_Name = "Store Name";

        /// <summary>
        /// INDEX.txt のデータの 文字列-機種名(NL42) Type
        /// </summary>
        protected const string NL_42_Name = "NL-42";

        /// <summary>
        /// INDEX.txt のデータの 文字列-機種名(NL42A) Type
        /// </summary>
        protected const string NL_42A_Name = "NL-42A";

        /// <summary>
        /// INDEX.txt のデータの 文字列-機種名(NL52) Type
        /// </summary>
        protected const string NL_52_Name = "NL-52";

        /// <summary>
        /// INDEX.txt のデータの 文字列-機種名(NL52A) Type
        /// </summary>
        protected const string NL_52A_Name = "NL-52A";

        /// <summary>
        /// INDEX.txt のデータの 文字列-機種名(NL62) Type
        /// </summary>
        protected const string NL_62_Name = "NL-62";

        /// <summary>
        /// INDEX.txt のデータの 文字列-機種名(NL62A) Type
        /// </summary>
        protected const string NL_62A_Name = "NL-62A";

        /// <summary>
        /// INDEX.txt のデータの 文字列-機種名(TYPE1010) Type
        /// </summary>
        protected const string TYPE1010_Name = "TYPE1010";

        /// <summary>
        /// INDEX.txt のデータの 文字列-機種名
        /// </summary>
        protected const string Model = "Type";


        #region[protected フィールド]

        /// <summary>
        ///  Lpデータ数
        /// </summary>
        protected Int64 _LpDataCount = 0;

        /// <summary>
        ///  Leqデータ数
        /// </summary>
        protected Int64 _LeqDataCount = 0;

        /// <summary>
        ///  本体のインデックス番号
        /// </summary>
        protected Int32 _IndexNumber = 0;

        /// <summary>
        /// Store名
        /// </summary>
        protected string _StoreNumber;

        /// <summary>
        ///  Ly種類
        /// </summary>
        protected string _LyType;

        /// <summary>
        ///  最後の計測日時を記憶
        /// </summary>
        protected DateTime _LastDateTime = DateTime.MinValue;

        /// <summary>
        /// 過大計測の開始日時
        /// </summary>
        protected DateTime OvrStaDateTime = DateTime.MinValue;

        /// <summary>
        /// 過大計測の終了日時
        /// </summary>
        protected DateTime OvrEndDateTime = DateTime.MinValue;

        /// <summary>
        /// 過小計測の開始日時
        /// </summary>
        protected DateTime UndStaDateTime = DateTime.MinValue;

        /// <summary>
        /// 過小計測の終了日時
        /// </summary>
        protected DateTime UndEndDateTime = DateTime.MinValue;

        /// <summary>
        /// マーカー計測の開始日時
        /// </summary>
        protected DateTime[] MrkStaDateTime = new DateTime[2];

        /// <summary>
        /// マーカー計測の終了日時
        /// </summary>
        protected DateTime[] MrkEndDateTime = new DateTime[2];

        /// <summary>
        /// 一時ファイル名
        /// </summary>
        protected string _TempFileSaveName = null;

        /// <summary>
        /// NL42のデータ数
        /// </summary>
        protected int[] _NL42DataCount = new int[2];

        /// <summary>
        /// NL42ファイル
        /// </summary>
        protected AS60ConversionWriteFile[] _AS60NL42File = new AS60ConversionWriteFile[2];

        #endregion

        /// <summary>
        /// コンストラクタ 一時ファイル名を作成する
        /// </summary>
        public NL42Conversion()
        {
            // The base name joins the temp folder with a timestamp down to tenths of a second.
            // ConversionHeader appends a two-digit item index and .dat to it, so the first item of
            // a conversion gets a name ending 00.dat and a second item one ending 01.dat.
            this._TempFileSaveName = Path.Combine(
                SystemFolderReplace.Instance().TempFolder,
                "NL42Temp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
        }


        #region[private メソッド]

        /// <summary>
        /// 初期化 DateTime
        /// </summary>
        private void IniDateTime()
        {
            // DateTime.MinValue is the marker for "no open run" and "no previous row", and
            // ConversionAutoData tests for it throughout. Resetting to it keeps runs and the last
            // timestamp of one item from carrying into the next.
            this._LastDateTime = DateTime.MinValue;
            this.OvrStaDateTime = DateTime.MinValue;
            this.OvrEndDateTime = DateTime.MinValue;
            this.UndStaDateTime = DateTime.MinValue;
            this.UndEndDateTime = DateTime.MinValue;
            // The marker arrays are replaced by fresh arrays of the same length, two slots, one
            // per marker channel, each filled with MinValue.
            this.MrkStaDateTime = Enumerable.Repeat(DateTime.MinValue, this.MrkStaDateTime.Length).ToArray();
            this.MrkEndDateTime = Enumerable.Repeat(DateTime.MinValue, this.MrkEndDateTime.Length).ToArray();
        }

        /// <summary>
        /// コンバートを実施
        /// </summary>
        /// <returns>データ有無 有り時にtrue</returns>
        public override Boolean DataConversion(string storeName)
        {
            int i;

            string fname;

            // hasData holds the latest ConversionAutoData result and is returned at the end; a
            // true result ends the file scan of the current item. ConversionHeader must run before
            // anything else here because it fills _Items, _IndexNumber and _StoreNumber, which the
            // loops and the file-name builders use.
            Boolean hasData = false;

            //ヘッダ情報を収得する
            ConversionHeader(storeName);

            // パスを取得する
            string path = Path.GetDirectoryName(storeName);

            // The relative names from GetStoreFileName are appended by plain string concatenation,
            // so the directory needs a trailing backslash.
            if (!path.EndsWith("\\"))  
            {
                path += "\\";
            }

            // The finally block below closes the writers whether the scan ends normally or with an
            // exception.
            try
            {
                //オート計測時のコンバートを実施
                for (int dIndex = 0; dIndex < this._Items.Count(); dIndex++)
                {
                    // Lp and Leq items share the same over, under, marker and last-time fields, so
                    // this state is cleared before each item. dIndex is both the position in
                    // _Items and the slot in the two-slot writer and counter arrays.
                    IniDateTime();

                    // Items with a 10 ms cycle spread their files across numbered folders, up to
                    // FolderMaxCt10ms folders of FileMaxCt10ms files each. All other items read
                    // one flat sequence of up to FileMaxCount files.
                    if (this._Items[dIndex].InformationData.IsLp10msCycle())
                    {
                        // fileErrors counts files that were read but returned false. It is not
                        // reset per folder, so once any file of this item has been read, a missing
                        // file ends the whole scan instead of raising NonFile.
                        int fileErrors = 0;
                        // isNext turns false at the first missing file and then stops the folder
                        // loop too.
                        Boolean isNext = true;
                        for (int folderIndex = 0; folderIndex < FolderMaxCt10ms; folderIndex++)
                        {
                            for (int fIndex = 0; fIndex < FileMaxCt10ms; fIndex++)
                            {
                                // Loop counters start at 0 while names start at 1. Example: folder
                                // 0, file 0 for an Lp item with index number 5 and store name S
                                // gives Auto_Lp_01\NL_005_SLM_Lp _S_0001.rnd.
                                fname = path + GetStoreFileName(folderIndex, fIndex, this._Items[dIndex].InformationData.MeasurementMode);

                                // ファイルの有無を確認する
                                if (File.Exists(fname))    
                                {
                                    // Assignment inside the condition: hasData keeps the result
                                    // after the inner loop, and the check at the end of the folder
                                    // loop uses it to stop scanning more folders.
                                    if (hasData = ConversionAutoData(fname, dIndex, fIndex, folderIndex))
                                    {
                                        // A true result stores any over, under or marker run still
                                        // open for this item before leaving the file loop.
                                        SupDataLastCheck(dIndex);
                                        break;
                                    }
                                    else
                                    {
                                        fileErrors ++;
                                    }
                                }
                                else
                                {
                                    isNext = false;
                                    // Only a missing file with no file read before it in this item
                                    // means the item has no data. The exception leaves through the
                                    // finally block below.
                                    if (fileErrors == 0)  // 有効なデータがあるかどうか
                                    {
                                        throw new StoreDataException(StoreError.NonFile);  // 無い場合は、エラー指示を出す
                                    }
                                    else
                                    {
                                        // A missing file after at least one read file marks the
                                        // normal end of the sequence. Open runs are stored, and
                                        // both loops end because isNext is now false.
                                        SupDataLastCheck(dIndex);
                                        break;
                                    }
                                }
                            }
                            // Leaves the folder loop on success or at the end of the sequence.
                            // Otherwise a full folder of FileMaxCt10ms existing files moves the
                            // scan on to the next folder.
                            if (hasData || !isNext)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Flat layout: the file names carry only the file index. folderIndex 0 is
                        // passed to ConversionAutoData, so its first-file test depends on fIndex
                        // alone.
                        for (int fIndex = 0; fIndex < FileMaxCount; fIndex++)
                        {
                            fname = path + GetStoreFileName(fIndex, this._Items[dIndex].InformationData.MeasurementMode);

                            if (File.Exists(fname))    // ファイルの有無を確認する
                            {
                                // Same assignment-in-condition as the 10 ms branch; a true result
                                // stores open runs and ends this item's scan.
                                if (hasData = ConversionAutoData(fname, dIndex, fIndex, 0))
                                {
                                    SupDataLastCheck(dIndex);
                                    break;
                                }
                            }
                            else
                            {
                                // A missing first file means the item has no data files and raises
                                // NonFile; a later missing file is the normal end of the sequence.
                                if (fIndex == 0)                    // 有効なデータがあるかどうか
                                {
                                    throw new StoreDataException(StoreError.NonFile);  // 無い場合は、エラー指示を出す
                                }
                                else
                                {
                                    SupDataLastCheck(dIndex);
                                    break;
                                }
                            }
                        }
                    }
                }

                // The sound header is converted only when a file named after the store name exists
                // under the SOUND folder. If it is absent, nothing happens.
                fname = path + "\\SOUND\\Sound_" + this._StoreNumber + ".rwh";
                if (File.Exists(fname))
                {
                    ConversionWaveHeader(fname);
                }
            }
            finally
            {
                // This is reached only after ConversionHeader succeeded, so an empty _Items means
                // the INDEX file enabled neither Lp nor Leq with a positive count. Because this is
                // a finally block, a throw here replaces any exception already leaving the try
                // block.
                if (this._Items.Count == 0)
                {
                   throw new StoreDataException(StoreError.NonFile);  // 無い場合は、エラー指示を出す
                }
                else
                {
                    for (i = 0; i < this._Items.Count; i++)
                    {
                        // _NL42DataCount[i] is the running total added at every flush in
                        // ConversionAutoData, filler rows included. It is passed to
                        // DataCountReWrite only when at least one row was counted.
                        if (_NL42DataCount[i] > 0)
                        {
                            _AS60NL42File[i].DataCountReWrite(_NL42DataCount[i]);
                        }
                        // Close is called for each item, whether or not any row was written.
                        _AS60NL42File[i].Close();
                    }
                }
            }

            return hasData;
        }

        /// <summary>
        /// Fills value from index 0 with the DataKind of each measured column, in the order the
        /// columns appear in a data row; ConversionAutoData reads one column per entry up to the
        /// first NoData. Entries past those written are left unchanged. The largest case, a Leq
        /// item with an Ly kind, writes ten entries (Leq, exposure level, max, min, Ly and LN1 to
        /// LN5), which exactly fills the ten-slot array ConversionAutoData passes in.
        /// </summary>
        protected virtual void GetDataKind(AS60ConversionInformation Info, DataKind[] value)
        {
            int dIndex = 0;

            // Single-column Lp stores: the 1 s Leq cycle strings map to one Leq kind chosen by
            // frequency weighting. Any weighting other than A or C is treated as Z.
            if (Info.MeasurementMode == StoreMeasurementMode.Lp && (Info.SamplingCycle == "LAeq1s" || Info.SamplingCycle == "Leq,1sec" || Info.SamplingCycle == "Leq_1s"))
            {
                switch (Info.AttributeFreq)
                {
                    case "A":
                        value[0] = DataKind.LAeq_1s;
                        break;
                    case "C":
                        value[0] = DataKind.LCeq_1s;
                        break;
                    default:
                        value[0] = DataKind.LZeq_1s;
                        break;
                }
            }
            else if (Info.MeasurementMode == StoreMeasurementMode.Lp && Info.SamplingCycle == "Leq_1m")
            {
                // Same single-column rule for the 1 min Leq cycle string.
                switch (Info.AttributeFreq)
                {
                    case "A":
                        value[0] = DataKind.LAeq_1m;
                        break;
                    case "C":
                        value[0] = DataKind.LCeq_1m;
                        break;
                    default:
                        value[0] = DataKind.LZeq_1m;
                        break;
                }
            }
            else
            {
                // All other cases choose by frequency weighting first (A, C, or Z under the names
                // Z, FLAT and F) and then by time weighting F or S. A pair outside these leaves
                // value untouched, so the rows would have no measured columns.
                switch (Info.AttributeFreq)
                {
                    case "A":
                        switch (Info.AttributeTime)
                        {
                            case "F":
                                // Lp rows start with the time-weighted level. For cycles other
                                // than "1 s" and "200 ms" they also carry Leq, max, min and, when
                                // GetLyDataKind returns a kind, the Ly column, which makes five
                                // entries at most.
                                if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                                {
                                    value[dIndex++] = DataKind.LAF;
                                    if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")  // NL32 の時とNL42、52の時のデータの計算内容変更より、この処理
                                    {
                                        value[dIndex++] = DataKind.LAeq;
                                        value[dIndex++] = DataKind.LAFmax;
                                        value[dIndex++] = DataKind.LAFmin;
                                        // GetLyDataKind reads the shared _LyType field, not
                                        // Info.Ly. For Lmax, LAImax and Ltm5 it returns NoData in
                                        // Lp mode, so no Ly kind is added for them.
                                        DataKind tmpKind = GetLyDataKind(Info.MeasurementMode);
                                        if (tmpKind != DataKind.NoData)
                                        {
                                            value[dIndex++] = tmpKind;          // Ly
                                        }
                                    }
                                }
                                else
                                {
                                    // Leq rows carry Leq, exposure level, max, min, an optional Ly
                                    // and five percentile levels. ConversionAutoData relies on
                                    // this order when it skips the Ly column after the fourth
                                    // value.
                                    value[dIndex++] = DataKind.LAeq;
                                    value[dIndex++] = DataKind.LAE;
                                    value[dIndex++] = DataKind.LAFmax;
                                    value[dIndex++] = DataKind.LAFmin;
                                    DataKind tmpKind = GetLyDataKind(Info.MeasurementMode);
                                    if (tmpKind != DataKind.NoData)
                                    {
                                        value[dIndex++] = tmpKind;          // Ly
                                    }
                                    value[dIndex++] = DataKind.LN1;     // LN
                                    value[dIndex++] = DataKind.LN2;     // LN
                                    value[dIndex++] = DataKind.LN3;     // LN
                                    value[dIndex++] = DataKind.LN4;     // LN
                                    value[dIndex++] = DataKind.LN5;     // LN
                                }
                                break;
                            case "S":
                                if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                                {
                                    value[dIndex++] = DataKind.LAS;
                                    if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")  // NL32 の時とNL42、52の時のデータの計算内容変更より、この処理
                                    {
                                        value[dIndex++] = DataKind.LAeq;
                                        value[dIndex++] = DataKind.LASmax;
                                        value[dIndex++] = DataKind.LASmin;
                                        DataKind tmpKind = GetLyDataKind(Info.MeasurementMode);
                                        if (tmpKind != DataKind.NoData)
                                        {
                                            value[dIndex++] = tmpKind;          // Ly
                                        }
                                    }
                                }
                                else
                                {
                                    value[dIndex++] = DataKind.LAeq;
                                    value[dIndex++] = DataKind.LAE;
                                    value[dIndex++] = DataKind.LASmax;
                                    value[dIndex++] = DataKind.LASmin;
                                    DataKind tmpKind = GetLyDataKind(Info.MeasurementMode);
                                    if (tmpKind != DataKind.NoData)
                                    {
                                        value[dIndex++] = tmpKind;          // Ly
                                    }
                                    value[dIndex++] = DataKind.LN1;     // LN
                                    value[dIndex++] = DataKind.LN2;     // LN
                                    value[dIndex++] = DataKind.LN3;     // LN
                                    value[dIndex++] = DataKind.LN4;     // LN
                                    value[dIndex++] = DataKind.LN5;     // LN
                                }
                                break;
                        }
                        break;
                    // Same layout as the A branch, with C-weighted kinds.
                    case "C":
                        switch (Info.AttributeTime)
                        {
                            case "F":
                                if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                                {
                                    value[dIndex++] = DataKind.LCF;
                                    if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")  // NL32 の時とNL42、52の時のデータの計算内容変更より、この処理
                                    {
                                        value[dIndex++] = DataKind.LCeq;
                                        value[dIndex++] = DataKind.LCFmax;
                                        value[dIndex++] = DataKind.LCFmin;
                                        DataKind tmpKind = GetLyDataKind(Info.MeasurementMode);
                                        if (tmpKind != DataKind.NoData)
                                        {
                                            value[dIndex++] = tmpKind;          // Ly
                                        }
                                    }
                                }
                                else
                                {
                                    value[dIndex++] = DataKind.LCeq;
                                    value[dIndex++] = DataKind.LCE;
                                    value[dIndex++] = DataKind.LCFmax;
                                    value[dIndex++] = DataKind.LCFmin;
                                    DataKind tmpKind = GetLyDataKind(Info.MeasurementMode);
                                    if (tmpKind != DataKind.NoData)
                                    {
                                        value[dIndex++] = tmpKind;          // Ly
                                    }
                                    value[dIndex++] = DataKind.LN1;     // LN
                                    value[dIndex++] = DataKind.LN2;     // LN
                                    value[dIndex++] = DataKind.LN3;     // LN
                                    value[dIndex++] = DataKind.LN4;     // LN
                                    value[dIndex++] = DataKind.LN5;     // LN
                                }
                                break;
                            case "S":
                                if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                                {
                                    value[dIndex++] = DataKind.LCS;
                                    if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")  // NL32 の時とNL42、52の時のデータの計算内容変更より、この処理
                                    {
                                        value[dIndex++] = DataKind.LCeq;
                                        value[dIndex++] = DataKind.LCSmax;
                                        value[dIndex++] = DataKind.LCSmin;
                                        DataKind tmpKind = GetLyDataKind(Info.MeasurementMode);
                                        if (tmpKind != DataKind.NoData)
                                        {
                                            value[dIndex++] = tmpKind;          // Ly
                                        }
                                    }
                                }
                                else
                                {
                                    value[dIndex++] = DataKind.LCeq;
                                    value[dIndex++] = DataKind.LCE;
                                    value[dIndex++] = DataKind.LCSmax;
                                    value[dIndex++] = DataKind.LCSmin;
                                    DataKind tmpKind = GetLyDataKind(Info.MeasurementMode);
                                    if (tmpKind != DataKind.NoData)
                                    {
                                        value[dIndex++] = tmpKind;          // Ly
                                    }
                                    value[dIndex++] = DataKind.LN1;     // LN
                                    value[dIndex++] = DataKind.LN2;     // LN
                                    value[dIndex++] = DataKind.LN3;     // LN
                                    value[dIndex++] = DataKind.LN4;     // LN
                                    value[dIndex++] = DataKind.LN5;     // LN
                                }
                                break;
                        }
                        break;
                    // Z, FLAT and F all select the Z-weighted kinds. The F here is a frequency
                    // weighting value and is unrelated to the F time weighting tested just below.
                    case "Z":
                    case "FLAT":
                    case "F":
                        switch (Info.AttributeTime)
                        {
                            case "F":
                                if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                                {
                                    value[dIndex++] = DataKind.LZF;
                                    if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")  // NL32 の時とNL42、52の時のデータの計算内容変更より、この処理
                                    {
                                        value[dIndex++] = DataKind.LZeq;         // NL52の時は、Lp
                                        value[dIndex++] = DataKind.LZFmax;
                                        value[dIndex++] = DataKind.LZFmin;
                                        DataKind tmpKind = GetLyDataKind(Info.MeasurementMode);
                                        if (tmpKind != DataKind.NoData)
                                        {
                                            value[dIndex++] = tmpKind;          // Ly
                                        }
                                    }
                                }
                                else
                                {
                                    value[dIndex++] = DataKind.LZeq;
                                    value[dIndex++] = DataKind.LZE;
                                    value[dIndex++] = DataKind.LZFmax;
                                    value[dIndex++] = DataKind.LZFmin;
                                    DataKind tmpKind = GetLyDataKind(Info.MeasurementMode);
                                    if (tmpKind != DataKind.NoData)
                                    {
                                        value[dIndex++] = tmpKind;          // Ly
                                    }
                                    value[dIndex++] = DataKind.LN1;     // LN
                                    value[dIndex++] = DataKind.LN2;     // LN
                                    value[dIndex++] = DataKind.LN3;     // LN
                                    value[dIndex++] = DataKind.LN4;     // LN
                                    value[dIndex++] = DataKind.LN5;     // LN
                                }
                                break;
                            case "S":
                                if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                                {
                                    value[dIndex++] = DataKind.LZS;
                                    if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")  // NL32 の時とNL42、52の時のデータの計算内容変更より、この処理
                                    {
                                        value[dIndex++] = DataKind.LZeq;         // NL52の時は、Lp
                                        value[dIndex++] = DataKind.LZSmax;
                                        value[dIndex++] = DataKind.LZSmin;
                                        DataKind tmpKind = GetLyDataKind(Info.MeasurementMode);
                                        if (tmpKind != DataKind.NoData)
                                        {
                                            value[dIndex++] = tmpKind;          // Ly
                                        }
                                    }
                                }
                                else
                                {
                                    value[dIndex++] = DataKind.LZeq;
                                    value[dIndex++] = DataKind.LZE;
                                    value[dIndex++] = DataKind.LZSmax;
                                    value[dIndex++] = DataKind.LZSmin;
                                    DataKind tmpKind = GetLyDataKind(Info.MeasurementMode);
                                    if (tmpKind != DataKind.NoData)
                                    {
                                        value[dIndex++] = tmpKind;          // Ly
                                    }
                                    value[dIndex++] = DataKind.LN1;     // LN
                                    value[dIndex++] = DataKind.LN2;     // LN
                                    value[dIndex++] = DataKind.LN3;     // LN
                                    value[dIndex++] = DataKind.LN4;     // LN
                                    value[dIndex++] = DataKind.LN5;     // LN
                                }
                                break;
                        }
                        break;
                }
            }
            
        }

        /// <summary>
        /// オートを使用した、ファイルのコンバートを実施する
        /// </summary>
        /// <param name="storeName">コンバートファイル名</param>
        /// <param name="dIndex">格納インデックス</param>
        /// <param name="fIndex">ファイルインデックス</param>
        /// <param name="folderIndex">フォルダインデックス</param>
        /// <returns></returns>
        private Boolean ConversionAutoData(string storeName, int dIndex, int fIndex, int folderIndex)
        {
            // count is the number of lines fully processed. The finally block raises NonFile when
            // it stays 0, so a file that holds only its first line, or only lines that fail,
            // aborts the conversion.
            int count = 0;
            string line;
            string[] split;
            int i, tmpint, j;
            string tmpStr;
            int leng;
            Boolean rtnResult;
            Boolean chkLy;
            Boolean kijunJikan;
            Boolean isValue;
            AS60ConversionItem dtItem;
            // 主項目の数を取得する
            float tmpPascal;

            // Ten slots cover the longest column list GetDataKind can produce. The kinds also set
            // up the item's display data before any row is read.
            DataKind[] dataKind = new DataKind[10];
            this.GetDataKind(this._Items[dIndex].InformationData, dataKind);

            this._Items[dIndex].InformationData.InitDisplayData(dataKind);

            // leng is the number of measured columns per row: the kinds before the first NoData,
            // at most ten. Example: an A/F Lp item at a 100 ms cycle with _LyType LAIeq gives LAF,
            // LAeq, LAFmax, LAFmin and LAIeq, so leng is 5.
            leng = 0;
            for (i = 0; i < 10; i++)
            {
                if (dataKind[i] == DataKind.NoData)
                {
                    break;
                }
                leng++;
            }

            // When chkLy is false, the parsing below steps over one Ly column in each row without
            // reading it as a value.
            chkLy = true;
            if (this._Items[dIndex].InformationData.Ly == "Off")
            {
                chkLy = false;
            }


            //ファイルのオープン

            kijunJikan = false;
            // Gap filling applies only to Lp items whose interval time is positive; Leq rows are
            // never padded.
            if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp && this._Items[dIndex].InformationData.GetIntervalTime > 0)
            {
                kijunJikan = true;
            }

            StreamReader sr = new StreamReader(storeName);

            // intSample is the sampling cycle in milliseconds. It sizes the gap-filling steps, the
            // end of each over, under and marker run, and the item's EndDate.
            double intSample = this._Items[dIndex].InformationData.GetSamplingCycle;

            rtnResult = false;
            // DataCount records whether this call has already created the temporary file header,
            // so several flushes within one file create it at most once.
            Boolean DataCount = false;

            try
            {
                //////////0x0C行の飛ばし
                sr.ReadLine();

                while ((line = sr.ReadLine()) != null)
                {
                // Each line has its own try. A StoreDataException is rethrown and ends the file.
                // Any other exception drops the rest of that line: the line is not counted and, if
                // it failed before AddItem, not stored, but run fields already changed stay
                // changed.
                try
                {
                    // HyperSonic 対応のステータス表示場所の再発行を実施
                    if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        // Progress is the rows already flushed plus the rows still buffered,
                        // measured against the total for the item's mode read from the INDEX file.
                        StoreProcessing(
                            ProcessType.FileRead,
                            (_NL42DataCount[dIndex] + _Items[dIndex].Count),
                            this._LeqDataCount);
                    }
                    else
                    {
                        StoreProcessing(
                            ProcessType.FileRead,
                            (_NL42DataCount[dIndex] + _Items[dIndex].Count),
                            this._LpDataCount);
                    }

                    dtItem = new AS60ConversionItem();
                    // Column 0 is not used. Column 1 holds the date and time, including
                    // milliseconds, and i then walks the remaining columns in the order
                    // GetDataKind describes.
                    split = line.Split(',');
                    i = 1;

                    dtItem.EventDateTime = Common.DateTimeParse(split[i], true); //"年月日,時間                ,Ly...他
                    if (kijunJikan)
                    {                                                  // load開始後の１回目は除外する為
                        // The first row after IniDateTime has nothing to compare with.
                        // _LastDateTime is a field, so gaps between the last row of one file and
                        // the first row of the next are also filled.
                        if (this._LastDateTime != DateTime.MinValue)
                        {
                            //基準時間による データがない箇所を区切りとして設定する           
                            TimeSpan ts = dtItem.EventDateTime - _LastDateTime;
                            DateTime lDate = _LastDateTime;
                            // Only a step longer than one sampling cycle adds rows, and missingRows
                            // counts the whole missing cycles. Example with a 100 ms cycle: last
                            // row at 10:00:00.000 and this row at 10:00:00.500 give 500 / 100 - 1
                            // = 4 rows, at .100, .200, .300 and .400. A 550 ms step also gives 4.
                            if (ts.TotalMilliseconds > intSample)
                            {
                                int missingRows = (int)(ts.TotalMilliseconds / intSample) - 1;
                                for (int sIndex = 0; sIndex < missingRows; sIndex++)
                                {
                                    // データの追加
                                    AS60ConversionItem dt = new AS60ConversionItem();
                                    // Each filler row steps one cycle on from the previous time.
                                    // It carries Single.MinValue for every measured kind and
                                    // TimeSpan.MinValue as its measurement time.
                                    lDate = lDate.AddMilliseconds(intSample);
                                    dt.EventDateTime = lDate;
                                    dt.MeasTime = TimeSpan.MinValue;
                                    for (j = 0; j < leng; j++)
                                    {
                                        dt.Add(dataKind[j], Single.MinValue);
                                    }
                                    this._Items[dIndex].AddItem(dt);
                                    // 残数からファイルに書き出しを実施
                                    if (this._Items[dIndex].Count > WriteCount && this._Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        // Filler rows can also push the buffer past WriteCount, so
                                        // the same flush used for read rows runs here; the rules
                                        // are described at the flush after AddItem below.
                                        Boolean isCreateFile = false;
                                        if (this._Items[dIndex].InformationData.IsLp10msCycle())
                                        {
                                            if (fIndex == 0 && folderIndex == 0 && !DataCount)
                                            {
                                                isCreateFile = true;
                                            }
                                        }
                                        else
                                        {
                                            if (fIndex == 0 && !DataCount)
                                            {
                                                isCreateFile = true;
                                            }
                                        }
                                        if (isCreateFile)
                                        {
                                            this._Items[dIndex].InformationData.StartDate = this._Items[dIndex][0].EventDateTime;
                                            if (!this._AS60NL42File[dIndex].SaveToFile(
                                                    this._Items[dIndex].TemporaryFileName,
                                                    this._Items[dIndex].InformationData.DataType,
                                                    this._Items[dIndex].InformationData.DataItem.Count,
                                                    this._Items[dIndex].Count))
                                            {
                                                throw new StoreDataException(StoreError.NonFile);  // 無い場合は、エラー指示を出す
                                            }
                                            DataCount = true;
                                        }
                                        this._NL42DataCount[dIndex] = this._NL42DataCount[dIndex] + this._Items[dIndex].Count;
                                        for (j = 0; j < this._Items[dIndex].Count; j++)
                                        {
                                            // ファイルの書き出し
                                            this._AS60NL42File[dIndex].WriteItem(this._Items[dIndex][j]);
                                        }
                                        // ファイルへの書き込みを実施する
                                        this._AS60NL42File[dIndex].Flush();
                                        // 配列初期化
                                        this._Items[dIndex].Clear();
                                    }
                                }
                            }

                        }
                    }

                    // Steps past the timestamp column.
                    i++;

                    // 測定時間を取得する
                    if (this._Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        //257d 04:46:58 とかでくるのでその対応
                        if (split[i].IndexOf("d") >= 0)
                        {
                            // Leq measurement times can carry a day count. Example: "3d 01:00:00"
                            // splits on 'd' into "3" and " 01:00:00"; the time part parses to one
                            // hour, three days are added, and the result is 3.01:00:00. A day part
                            // that does not parse leaves tmpint at 0, so no days are added.
                            string[] tmp = split[i].Split('d');
                            dtItem.MeasTime = TimeSpan.Parse(tmp[1]);
                            //とりあえず、ひとつめの正の整数を使う
                            int.TryParse(tmp[0].Replace("d", "").Trim(), out tmpint);
                            dtItem.MeasTime += TimeSpan.FromDays((double)tmpint);
                        }
                        else
                        {
                            // Without a day part, the column parses directly as a TimeSpan.
                            dtItem.MeasTime = TimeSpan.Parse(split[i]);
                        }

                        // Only Leq rows have a measurement time column, so only they advance i
                        // here.
                        i++;
                    }
                    else
                    {
                        // Lpの場合は、この時間を使用しているのでここで入力しておく。
                        dtItem.MeasTime = TimeSpan.FromMilliseconds(this._Items[dIndex].InformationData.GetSamplingCycle);
                    }

                    // isValue records whether any measured column parsed to a real value.
                    // Single.MinValue is the no-value marker, the same one the filler rows use.
                    isValue = false;

                    if (this._Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        for (j = 0; j < leng; j++)
                        {
                            tmpPascal = Common.SingleParse(split[i]);
                            if (tmpPascal != Single.MinValue)
                            {
                                isValue = true;
                            }

                            dtItem.Add(dataKind[j], tmpPascal);
                            // In Leq rows the Ly column sits after the fourth value, the min
                            // level. When chkLy is false it is skipped at that point, so the
                            // percentile columns line up with LN1 to LN5.
                            if (!chkLy && j == 3)
                            {
                                i++;
                            }
                            i++;
                        }
                    }
                    else
                    {
                        for (j = 0; j < leng; j++)
                        {
                            tmpPascal = Common.SingleParse(split[i]);

                            if (tmpPascal != Single.MinValue)
                            {
                                isValue = true;
                            }

                            dtItem.Add(dataKind[j], tmpPascal);
                            i++;
                        }

                        // In Lp rows the Ly column follows the measured values. It is skipped only
                        // when chkLy is false and leng is above 1, so single-column Lp rows skip
                        // nothing.
                        if (!chkLy && leng > 1)
                        {
                            i++;
                        }
                    }

                    // A row with no parsed value gets a zero measurement time, whereas filler rows
                    // keep TimeSpan.MinValue.
                    if (!isValue)
                    {
                        // 値がない場合の時
                        dtItem.MeasTime = new TimeSpan();
                    }


                    DataSup tmpSup;

                    // 過大フラグ
                    tmpStr = split[i].Trim();
                    // Over flags form runs. A flagged row starts a run if none is open; if one is
                    // open but this row starts more than 1 ms after the run's end, the old run is
                    // stored and a new one begins. Each flagged row moves the end to its time plus
                    // one cycle minus 1 ms. Example with 100 ms: flags at .000 and .100 give one
                    // run ending .199, while flags at .000 and then .500 with no rows between give
                    // runs .000 to .099 and .500 to .599.
                    if (tmpStr.StartsWith("O"))
                    {
                        if (this.OvrStaDateTime == DateTime.MinValue)
                        {
                            // 開始日時
                            this.OvrStaDateTime = dtItem.EventDateTime;
                        }
                        else if (this.OvrEndDateTime.AddMilliseconds(1) < dtItem.EventDateTime)
                        {
                            // 項目を挿入する
                            SupDataItem supItem = new SupDataItem();
                            supItem.StartDate = this.OvrStaDateTime;
                            supItem.EndDate = this.OvrEndDateTime;
                            this._Items[dIndex].InformationData.OverDataList.AddItem(supItem);
                            // 現在の場所から再発行
                            this.OvrStaDateTime = dtItem.EventDateTime;
                        }
                        // 最終の場所を入力する"O"が入った時間に0x16:時間を加算する
                        this.OvrEndDateTime = dtItem.EventDateTime.AddMilliseconds(intSample);
                        // 最終ドットを考慮する必要がある為次時間をマイナス1msして、表示する場所とする
                        this.OvrEndDateTime = this.OvrEndDateTime.AddMilliseconds(-1);
                        // 対象時間のコピー
                        tmpSup = dtItem.Supplement;
                        tmpSup = tmpSup | DataSup.Over;
                        dtItem.Supplement = tmpSup;
                    }
                    else if (this.OvrStaDateTime != DateTime.MinValue)
                    {
                        // The first unflagged row stores the open run and clears it, so rows read
                        // in order give one OverDataList entry per contiguous flagged stretch.
                        SupDataItem supItem = new SupDataItem();
                        supItem.StartDate = this.OvrStaDateTime;
                        supItem.EndDate = this.OvrEndDateTime;
                        this._Items[dIndex].InformationData.OverDataList.AddItem(supItem);
                        this.OvrStaDateTime = DateTime.MinValue;
                        this.OvrEndDateTime = DateTime.MinValue;
                    }

                    // 過小フラグ
                    i++;
                    tmpStr = split[i].Trim();
                    // Under flags follow the same run rules as over flags, one column further on,
                    // and fill UnderDataList.
                    if (tmpStr.StartsWith("U"))
                    {
                        if (this.UndStaDateTime == DateTime.MinValue)
                        {
                            // 開始日時
                            this.UndStaDateTime = dtItem.EventDateTime;
                        }
                        else if (this.UndEndDateTime.AddMilliseconds(1) < dtItem.EventDateTime)
                        {
                            // 項目を挿入する
                            SupDataItem supItem = new SupDataItem();
                            supItem.StartDate = this.UndStaDateTime;
                            supItem.EndDate = this.UndEndDateTime;
                            this._Items[dIndex].InformationData.UnderDataList.AddItem(supItem);
                            // 現在の場所から再発行
                            this.UndStaDateTime = dtItem.EventDateTime;
                        }
                        // 最終の場所を入力する"U"が入った時間に時間を加算する
                        this.UndEndDateTime = dtItem.EventDateTime.AddMilliseconds(intSample);
                        // 最終ドットを考慮する必要がある為次時間をマイナス1msして、表示する場所とする
                        this.UndEndDateTime = this.UndEndDateTime.AddMilliseconds(-1);
                        // 対象時間のコピー
                        tmpSup = dtItem.Supplement;
                        tmpSup = tmpSup | DataSup.Under;
                        dtItem.Supplement = tmpSup;
                    }
                    else if (this.UndStaDateTime != DateTime.MinValue)
                    {
                        SupDataItem supItem = new SupDataItem();
                        supItem.StartDate = this.UndStaDateTime;
                        supItem.EndDate = this.UndEndDateTime;
                        this._Items[dIndex].InformationData.UnderDataList.AddItem(supItem);
                        this.UndStaDateTime = DateTime.MinValue;
                        this.UndEndDateTime = DateTime.MinValue;
                    }

                    i += 2; // Ly用、ストアパージ用(i++)

                    // マーカーフラグ 
                    if (this._Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        // Marker channels are read only for Lp rows, from the two columns after
                        // the skipped ones. Channel j is active when its column starts with "1" or
                        // "2" respectively. Each channel follows the same run rules as the over
                        // flag and goes into Marker1List or Marker2List.
                        string[] value = { "1", "2" };
                        for (j = 0; j < this.MrkStaDateTime.Length; j++)
                        {
                            tmpStr = split[i + j].Trim();
                            if (tmpStr.StartsWith(value[j]))
                            {
                                if (this.MrkStaDateTime[j] == DateTime.MinValue)
                                {
                                    // 開始日時
                                    this.MrkStaDateTime[j] = dtItem.EventDateTime;
                                }
                                else if (this.MrkEndDateTime[j].AddMilliseconds(1) < dtItem.EventDateTime)
                                {
                                    // 項目を挿入する
                                    SupDataItem supItem = new SupDataItem();
                                    supItem.StartDate = this.MrkStaDateTime[j];
                                    supItem.EndDate = this.MrkEndDateTime[j];
                                    switch (j)
                                    {
                                        case 0:
                                            this._Items[dIndex].InformationData.Marker1List.AddItem(supItem);
                                            break;
                                        case 1:
                                            this._Items[dIndex].InformationData.Marker2List.AddItem(supItem);
                                            break;
                                        default:
                                            break;
                                    }
                                    // 現在の場所から再発行
                                    this.MrkStaDateTime[j] = dtItem.EventDateTime;
                                }
                                // 最終の場所を入力する"1"が入った時間に0x15:時間を加算する
                                this.MrkEndDateTime[j] = dtItem.EventDateTime.AddMilliseconds(intSample);
                                // 最終ドットを考慮する必要がある為次時間をマイナス1msして、表示する場所とする
                                this.MrkEndDateTime[j] = this.MrkEndDateTime[j].AddMilliseconds(-1);
                                // 対象時間のコピー
                                tmpSup = dtItem.Supplement;
                                // Marker1 or Marker2 is OR-ed into the row's supplement flags,
                                // next to any Over or Under flag already set on this row.
                                tmpSup = tmpSup | (j == 0 ? DataSup.Marker1 : DataSup.Marker2);
                                dtItem.Supplement = tmpSup;
                            }
                            else if (this.MrkStaDateTime[j] != DateTime.MinValue)
                            {
                                SupDataItem supItem = new SupDataItem();
                                supItem.StartDate = this.MrkStaDateTime[j];
                                supItem.EndDate = this.MrkEndDateTime[j];
                                switch (j)
                                {
                                    case 0:
                                        this._Items[dIndex].InformationData.Marker1List.AddItem(supItem);
                                        break;
                                    case 1:
                                        this._Items[dIndex].InformationData.Marker2List.AddItem(supItem);
                                        break;
                                    default:
                                        break;
                                }
                                this.MrkStaDateTime[j] = DateTime.MinValue;
                                this.MrkEndDateTime[j] = DateTime.MinValue;
                            }
                        }
                    }

                    // 終了日時
                    this._Items[dIndex].InformationData.EndDate = dtItem.EventDateTime.AddMilliseconds(intSample);  // Lp,Leq Format は、NL21/31とは違って、ms含む
                    // データを入力
                    this._Items[dIndex].AddItem(dtItem);
                    //データ処理の為、読み取った日時を記憶しておく
                    this._LastDateTime = dtItem.EventDateTime;
                    // 残数からファイルに書き出しを実施
                    if (this._Items[dIndex].Count > WriteCount && this._Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        // Rows are flushed once more than WriteCount are buffered, for Lp items
                        // only. With WriteCount 180, the 181st row triggers writing all 181 rows,
                        // so at most 181 rows are held in memory. Leq rows stay buffered until the
                        // end of the file.
                        Boolean isCreateFile = false;
                        // The temporary file header is created only while reading the item's first
                        // file (file 0 in folder 0 for 10 ms cycles, file 0 otherwise), and only
                        // once in this call. Later files append to the writer opened then.
                        if (this._Items[dIndex].InformationData.IsLp10msCycle())
                        {
                            if (fIndex == 0 && folderIndex == 0 && !DataCount)
                            {
                                isCreateFile = true;
                            }
                        }
                        else
                        {
                            if (fIndex == 0 && !DataCount)
                            {
                                isCreateFile = true;
                            }
                        }
                        if (isCreateFile)
                        {
                            // StartDate becomes the time of the first row read for the item,
                            // replacing the start time taken from the INDEX file.
                            this._Items[dIndex].InformationData.StartDate = this._Items[dIndex][0].EventDateTime;
                            // SaveToFile receives the row count of this first batch;
                            // DataConversion later rewrites the total through DataCountReWrite. A
                            // false result aborts the conversion with NonFile.
                            if (!this._AS60NL42File[dIndex].SaveToFile(
                                    this._Items[dIndex].TemporaryFileName,
                                    this._Items[dIndex].InformationData.DataType,
                                    this._Items[dIndex].InformationData.DataItem.Count,
                                    this._Items[dIndex].Count))
                            {
                                throw new StoreDataException(StoreError.NonFile);  // 無い場合は、エラー指示を出す
                            }
                            DataCount = true;
                        }

                        // The running total grows by the batch size. Both the progress report and
                        // the final count rewrite in DataConversion use it.
                        this._NL42DataCount[dIndex] = this._NL42DataCount[dIndex] + this._Items[dIndex].Count;
                        // i is reused here as the row index. It is reset to 1 at the start of each
                        // line, so the column walk is not affected.
                        for (i = 0; i < this._Items[dIndex].Count; i++)
                        {
                            // ファイルの書き出し
                            this._AS60NL42File[dIndex].WriteItem(this._Items[dIndex][i]);
                        }
                        // ファイルへの書き込みを実施する
                        this._AS60NL42File[dIndex].Flush();
                        // 配列初期化
                        this._Items[dIndex].Clear();
                    }

                    // A line is counted only after it has been stored and any flush has finished.
                    count++;
                }
                catch (StoreDataException storeError)
                {
                    // Rethrown as a new StoreDataException with the same error code, so it ends
                    // the file instead of being swallowed by the bare catch below.
                    throw new StoreDataException(storeError.StoreException);
                }
                catch
                {

                }

            }
            }
            finally
            { 
                // This runs even when an exception leaves the loop. A file in which no line
                // completed raises NonFile, which propagates out of DataConversion and ends the
                // whole conversion.
                if (count <= 0)
                {
                    throw new StoreDataException(StoreError.NonFile);  // 無い場合は、エラー指示を出す
                }

            // The rows still buffered are written here. If the first file never reached a flush,
            // the temporary file header is created now; Lp items take StartDate from the first
            // row, while Leq items keep the start time from the INDEX file.
            Boolean createFile = false;
            if (this._Items[dIndex].InformationData.IsLp10msCycle())
            {
                if (fIndex == 0 && folderIndex == 0 && !DataCount)
                {
                    createFile = true;
                }
            }
            else
            {
                if (fIndex == 0 && !DataCount)
                {
                    createFile = true;
                }
            }
            if (createFile)
            {
                if (this._Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                {
                    this._Items[dIndex].InformationData.StartDate = this._Items[dIndex][0].EventDateTime;
                }
                if (!this._AS60NL42File[dIndex].SaveToFile(
                        this._Items[dIndex].TemporaryFileName,
                        this._Items[dIndex].InformationData.DataType,
                        this._Items[dIndex].InformationData.DataItem.Count,
                        this._Items[dIndex].Count))
                {
                    throw new StoreDataException(StoreError.NonFile);  // 無い場合は、エラー指示を出す
                }
            }


            // Leq items reach the writer only here, one whole file at a time.
            this._NL42DataCount[dIndex] = this._NL42DataCount[dIndex] + this._Items[dIndex].Count;
            for (i = 0; i < this._Items[dIndex].Count; i++)
            {
                // ファイルの書き出し
                this._AS60NL42File[dIndex].WriteItem(this._Items[dIndex][i]);
            }
            // ファイルへの書き込みを実施する
            this._AS60NL42File[dIndex].Flush();
            // 配列初期化
            this._Items[dIndex].Clear();
            // The reader is released here, at the end of the finally block.
            sr.Dispose();
            }

            return rtnResult;
        }

        /// <summary>
        /// ヘッダ情報を収得する
        /// </summary>
        /// <param name="storeName">データのパス名であり、ディレクトリ以下全部</param>
        protected virtual void ConversionHeader(string storeName)
        {
            // Reads the INDEX file as two sections of key,value lines, with keys matching the
            // constants above. A missing required key, a duplicate key within a section or an
            // unparsable index number ends in the catch below, which reports CheckOff.
            Dictionary<string, string> data = new Dictionary<string, string>();
 
            string line;
            int i;                              // 配列操作用
            string serialNumber;                 // シリアル番号操作用
            int lpValue = 0;
            int leqValue = 0;

            string tempFileSaveName;

            // テキスト用データモードへ移行
            // INDEXファイルを開く

            StreamReader sr = new StreamReader(storeName);

            try
            {
                // The first section ends at the second empty line. Lines with one non-empty field
                // are ignored.
                int readEmptyLineCount = 0;

                while ((line = sr.ReadLine()) != null)                      // 読み込む行がなくなるまで繰り返す
                {
                    string[] splits = line.Split(',');

                    if (splits.Length > 1)
                    {
                        // Dictionary.Add throws on a repeated key, which aborts the header read
                        // with CheckOff.
                        data.Add(splits[0], splits[1]);
                    }
                    else if (splits.Length == 1)
                    {
                        if (splits[0] == "")
                        {
                            readEmptyLineCount++;
                            if (readEmptyLineCount == 2)
                            {
                                break;
                            }
                        }
                    }       
                }

                // Serial Number must exist in the first section, and an empty value becomes "-".
                // It is saved now because the dictionary is cleared for the second section.
                if (data[Serial_Number] != "")
                    serialNumber = data[Serial_Number];
                else
                    serialNumber = "-";


                // フォルダ名類にはさまれた、書かかえられていないデータを飛ばす                   
                line = sr.ReadLine();   // NL42専用の指示

                // The line after the first section is skipped. The second section is read to the
                // end of the file, and every key looked up below comes from it.
                data.Clear();

                while ((line = sr.ReadLine()) != null)                      // 読み込む行がなくなるまで繰り返す
                {
                    string[] splits = line.Split(',');

                    if (splits.Length > 1)
                    {
                        data.Add(splits[0], splits[1]);
                    }
                }

                // Index Number and Store Name are required; both go into every data file name
                // built by GetStoreFileName.
                this._IndexNumber = int.Parse(data[Index_Number].Trim());
                this._StoreNumber = data[Store_Name].Trim();

                try
                {
                    // A missing or unparsable data count becomes 0, which disables the matching
                    // item below.
                    lpValue = int.Parse(data[Lp_Data_Number].Trim());
                }
                catch
                {
                    lpValue = 0;
                }
                try
                {
                    leqValue = int.Parse(data[Leq_Data_Number].Trim());
                }
                catch
                {
                    leqValue = 0;
                }

                // Both output name stems start from the INDEX file name without extension. They
                // get _Lp and _Leq suffixes only when both intervals are enabled, so the two names
                // stay distinct. Spaces are removed before comparing with Off.
                string tmpStr = Path.GetFileNameWithoutExtension(storeName);
                string sTr = tmpStr;
                if (data[Lp_Store_Interval].Replace(" ", "") != "Off" && data[Leq_Measure_Interval].Replace(" ", "") != "Off")
                {
                    tmpStr += "_" + StoreMeasurementMode.Lp.ToString();
                    sTr += "_" + StoreMeasurementMode.Leq.ToString();  
                }
                // i is the position of the next item in _Items. This indexing assumes _Items is
                // empty on entry, so the Lp item sits at 0 and the Leq item at 0 or 1.
                i = 0;


                // An Lp item is created only if its store interval is not Off and the INDEX file
                // reports a positive Lp count.
                if (data[Lp_Store_Interval].Replace(" ", "") != "Off" && lpValue > 0)
                {
                    // 出力ファイル情報のヘッダ作成
                    AS60ConversionData dt = new AS60ConversionData();


                    // Model names not listed here, including the NL-62 and NL-62A strings defined
                    // above, fall back to NL52.
                    if (data[Model] == NL_42_Name)
                    {
                        dt.InformationData.MachineName = MachineType.NL42;
                    }
                    else if (data[Model] == NL_42A_Name)
                    {
                        dt.InformationData.MachineName = MachineType.NL42A;
                    }
                    else if (data[Model] == NL_52_Name)
                    {
                        dt.InformationData.MachineName = MachineType.NL52;
                    }
                    else if (data[Model] == NL_52A_Name)
                    {
                        dt.InformationData.MachineName = MachineType.NL52A;
                    }
                    else if (data[Model] == TYPE1010_Name)
                    {
                        dt.InformationData.MachineName = MachineType.TYPE1010;
                    }
                    else
                    {
                        dt.InformationData.MachineName = MachineType.NL52;
                    }


                    dt.InformationData.MachineID = this._IndexNumber.ToString();
                    dt.InformationData.SerialNumber = serialNumber;
                    dt.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                    dt.InformationData.StoreFileName = tmpStr;
                    this._Items.Add(dt);

                    // Overへの登録を実施
                    this._Items[i].InformationData.AttributeFreq = data[Frequency_Weighting].Trim();
                    this._Items[i].InformationData.AttributeTime = data[Time_Weighting].Trim();
                    this._Items[i].InformationData.LN1 = data[Time_Rate_1];
                    this._Items[i].InformationData.LN2 = data[Time_Rate_2];
                    this._Items[i].InformationData.LN3 = data[Time_Rate_3];
                    this._Items[i].InformationData.LN4 = data[Time_Rate_4];
                    this._Items[i].InformationData.LN5 = data[Time_Rate_5];
                    // _LyType is shared state that GetLyDataKind reads. When a Leq item follows,
                    // its block sets the field again, and that later value is what GetLyDataKind
                    // sees when either item is converted.
                    this._LyType = data[Ly_Type];
                    this._Items[i].InformationData.Ly = data[Ly_Type];
                    this._Items[i].InformationData.MeasurementMode = StoreMeasurementMode.Lp;
                    this._Items[i].InformationData.SamplingCycle = Common.ReadDataNull(data[Lp_Store_Interval]);
                    // Ly stays on only for the "100 ms" and "10ms" cycle strings, which differ in
                    // spacing. Example: a "1 s" cycle turns both _LyType and Ly off here.
                    string samplingCycle = this._Items[i].InformationData.SamplingCycle;

                    // 10減/秒、1000点/秒、100点/秒
                    if (samplingCycle != "100 ms" && samplingCycle != "10ms")
                    {
                        this._LyType = "Off";
                        this._Items[i].InformationData.Ly = this._LyType;
                    }
                    // Leqが設定されている物に関しては、Leqを優先し、Lyを非活性にする。
                    else if (this._LyType == "LCeq" && this._Items[i].InformationData.AttributeFreq == "C")
                    {
                        // An LCeq Ly with C weighting is turned off because GetDataKind already
                        // gives a C-weighted item an LCeq column.
                        this._LyType = "Off";
                        this._Items[i].InformationData.Ly = this._LyType;
                    }

                    // NL-42では非表示(NL52で機能)
                    if (_LyType == "Lmax" || _LyType == "LAImax" || _LyType == "Ltm5")
                    {
                        // Lmax, LAImax and Ltm5 switch off only the Ly setting of the item.
                        // _LyType keeps its value, and GetLyDataKind returns NoData for these in
                        // Lp mode.
                        this._Items[i].InformationData.Ly = "Off";
                    }

                    // Start and end times come from the INDEX file. ConversionAutoData later
                    // overwrites EndDate row by row and, for Lp items, StartDate with the first
                    // row's time.
                    this._Items[i].InformationData.TimeSetting = Common.ReadDataNull(data[Leq_Measure_Interval]);
                    this._Items[i].InformationData.StartDate = Common.DateTimeParse(data[Measure_Time_Start], true);
                    this._Items[i].InformationData.EndDate = Common.DateTimeParse(data[Measure_Time_End], true);
                    this._Items[i].InformationData.MeasurementTime = data[Measure_Time];
                    this._Items[i].InformationData.IntervalTime = Common.ReadDataNull(data[Timer_Auto_Interval]);

                    i++;
                }

                // A Leq item is created only if its measure interval is not Off and the Leq count
                // is positive. It goes at index i, after the Lp item when there is one.
                if (data[Leq_Measure_Interval].Replace(" ", "") != "Off" && leqValue > 0)
                {
                    // 出力ファイル情報のヘッダ作成
                    AS60ConversionData dt = new AS60ConversionData();

                    if (data[Model] == NL_42_Name)
                    {
                        dt.InformationData.MachineName = MachineType.NL42;
                    }
                    else if (data[Model] == NL_42A_Name)
                    {
                        dt.InformationData.MachineName = MachineType.NL42A;
                    }
                    else if (data[Model] == NL_52_Name)
                    {
                        dt.InformationData.MachineName = MachineType.NL52;
                    }
                    else if (data[Model] == NL_52A_Name)
                    {
                        dt.InformationData.MachineName = MachineType.NL52A;
                    }
                    else if (data[Model] == TYPE1010_Name)
                    {
                        dt.InformationData.MachineName = MachineType.TYPE1010;
                    }
                    else
                    {
                        dt.InformationData.MachineName = MachineType.NL52;
                    }

                    dt.InformationData.MachineID = this._IndexNumber.ToString();
                    dt.InformationData.SerialNumber = serialNumber;
                    dt.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                    dt.InformationData.StoreFileName = sTr;
                    this._Items.Add(dt);

                    // Overへの登録を実施
                    this._Items[i].InformationData.AttributeFreq = data[Frequency_Weighting].Trim();
                    this._Items[i].InformationData.AttributeTime = data[Time_Weighting].Trim();
                    this._Items[i].InformationData.LN1 = data[Time_Rate_1];
                    this._Items[i].InformationData.LN2 = data[Time_Rate_2];
                    this._Items[i].InformationData.LN3 = data[Time_Rate_3];
                    this._Items[i].InformationData.LN4 = data[Time_Rate_4];
                    this._Items[i].InformationData.LN5 = data[Time_Rate_5];
                    this._LyType = data[Ly_Type];
                    this._Items[i].InformationData.Ly = this._LyType;

                    // Leqが設定されている物に関しては、Leqを優先し、Lyを非活性にする。
                    if (this._LyType == "LCeq" && this._Items[i].InformationData.AttributeFreq == "C")
                    {
                        this._LyType = "Off";
                        this._Items[i].InformationData.Ly = this._LyType;
                    }

                    this._Items[i].InformationData.MeasurementMode = StoreMeasurementMode.Leq;

                    // SamplingCycle for Leq items is also read from the Lp store interval, while
                    // TimeSetting holds the Leq interval.
                    this._Items[i].InformationData.SamplingCycle = Common.ReadDataNull(data[Lp_Store_Interval]);
                    this._Items[i].InformationData.TimeSetting = Common.ReadDataNull(data[Leq_Measure_Interval]);
                    this._Items[i].InformationData.StartDate = Common.DateTimeParse(data[Measure_Time_Start], true);
                    this._Items[i].InformationData.EndDate = Common.DateTimeParse(data[Measure_Time_End], true);
                    this._Items[i].InformationData.MeasurementTime = data[Measure_Time];
                    this._Items[i].InformationData.IntervalTime = Common.ReadDataNull(data[Timer_Auto_Interval]);
                }

                // These totals feed the progress reports. TryParse leaves 0 when the value does
                // not parse.
                Int64.TryParse(data[Lp_Data_Number], out this._LpDataCount);
                Int64.TryParse(data[Leq_Data_Number], out this._LeqDataCount);


                for (int j = 0; j < _Items.Count; j++)
                {
                    // Each item gets its own temporary file name, a new writer in the matching
                    // slot and a zeroed row counter. The two-slot arrays match the two items at
                    // most that are created above.
                    tempFileSaveName = this._TempFileSaveName + string.Format("{0:00}", j) + ".dat";
                    this._Items[j].TemporaryFileName = tempFileSaveName;

                    this._AS60NL42File[j] = new AS60ConversionWriteFile();   // 一時ファイルオブジェクトの作成
                    this._NL42DataCount[j] = 0;
                }
            }
            catch
            {
                // Any failure in the header read, including missing keys and parse errors, is
                // reported as CheckOff. The stream is disposed in finally either way.
                throw new StoreDataException(StoreError.CheckOff);  // INDEXが異常終了した場合
            }
            finally
            {
                // ストリームを閉じる
                sr.Dispose();
            }
        }

        /// <summary>
        /// 最終処理実施(Supデータ処理の関連有)
        /// </summary>
        /// <param name="dIndex"></param>
        private void SupDataLastCheck(int dIndex)
        {
            // Stores any run still open after an item's last file, because no unflagged row closed
            // it. Over and under runs are handled for every item, and marker runs only for Lp
            // items, the only rows whose marker columns are read. IniDateTime clears all run state
            // before the next item.
            if (this.OvrStaDateTime != DateTime.MinValue)
            {
                SupDataItem supItem = new SupDataItem();
                supItem.StartDate = this.OvrStaDateTime;
                supItem.EndDate = this.OvrEndDateTime;
                this._Items[dIndex].InformationData.OverDataList.AddItem(supItem);
                // 2013-05-27  Sup データの採取漏れを実行している(Over)
            }
            if (this.UndStaDateTime != DateTime.MinValue)
            {
                SupDataItem supItem = new SupDataItem();
                supItem.StartDate = this.UndStaDateTime;
                supItem.EndDate = this.UndEndDateTime;
                this._Items[dIndex].InformationData.UnderDataList.AddItem(supItem);
                this.UndStaDateTime = DateTime.MinValue;
                this.UndEndDateTime = DateTime.MinValue;
                // 2013-05-27  Sup データの採取漏れを実行している(Under)
            }
            if (this._Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
            {
                for (int j = 0; j < this.MrkStaDateTime.Length; j++)
                {
                    if (this.MrkStaDateTime[j] != DateTime.MinValue)
                    {
                        SupDataItem supItem = new SupDataItem();
                        supItem.StartDate = this.MrkStaDateTime[j];
                        supItem.EndDate = this.MrkEndDateTime[j];
                        switch (j)
                        {
                            case 0:
                                this._Items[dIndex].InformationData.Marker1List.AddItem(supItem);
                                break;
                            case 1:
                                this._Items[dIndex].InformationData.Marker2List.AddItem(supItem);
                                break;
                            default:
                                break;
                        }
                        this.MrkStaDateTime[j] = DateTime.MinValue;
                        this.MrkEndDateTime[j] = DateTime.MinValue;
                        // 2013-05-27  Sup データの採取漏れを実行している(Marker)
                    }
                }
            }
        }

        /// <summary>
        /// ファイル名を作成する(Leq)
        /// </summary>
        /// <param name="index">ファイルインデックス</param>
        /// <param name="value">レベルインデックス 0:Lp 1:Lw</param>
        /// <returns>ストアファイル名</returns>
        private string GetStoreFileName(int index, StoreMeasurementMode value)
        {
            // Used for items that are not at a 10 ms cycle, both Lp and Leq. Example: index number
            // 5, store name S, mode Leq and index 0 give Auto_Leq\NL_005_SLM_Leq_S_0001.rnd.
            string fileName;
            string storeMode = value.ToString();
            if (value == StoreMeasurementMode.Lp)
            {
                // The trailing space gives the mode part three characters for both Lp and Leq, so
                // Lp names read NL_005_SLM_Lp _S_0001.rnd.
                storeMode += " ";
            }

            fileName = "Auto_" + value.ToString() + "\\NL_" + string.Format("{0:000}", this._IndexNumber) + "_SLM_" +
                   storeMode + "_" + this._StoreNumber + "_" + string.Format("{0:0000}", index + 1) + ".rnd";
            return fileName;
        }

        /// <summary>
        /// ファイル名を作成する(Lp)
        /// </summary>
        /// <param name="idxFolder">フォルダインデックス</param>
        /// <param name="idxFile">ファイルインデックス</param>
        /// <param name="value">レベルインデックス 0:Lp 1:Lw</param>
        /// <returns>ストアファイル名</returns>
        private string GetStoreFileName(int idxFolder, int idxFile, StoreMeasurementMode value)
        {
            // Used for 10 ms cycle items. Lp files live in numbered folders: folder index 0 gives
            // Auto_Lp_01, and folder index 99 gives Auto_Lp_100, since the two-digit format only
            // pads. Leq files use the plain Auto_Leq folder whatever idxFolder is, and file names
            // follow the single-index overload.
            string fileName;
            string storeMode = value.ToString();
            string folderMode;
            if (value == StoreMeasurementMode.Lp)
            {
                storeMode += " ";
                folderMode = "Auto_" + value.ToString() + "_" + string.Format("{0:00}", (idxFolder + 1));

            }
            else
            {
                folderMode = "Auto_" + value.ToString();
            }

            fileName = folderMode + "\\NL_" + string.Format("{0:000}", this._IndexNumber) + "_SLM_" +
                   storeMode + "_" + this._StoreNumber + "_" + string.Format("{0:0000}", idxFile + 1) + ".rnd";
            return fileName;
        }

        /// <summary>
        /// Ly対象によって、CSVデータの対象を返す
        /// </summary>
        /// <param name="measurementMode">対象モード LpかLeqか</param>
        /// <returns></returns>
        protected DataKind GetLyDataKind(StoreMeasurementMode measurementMode)
        {
            // Maps the shared _LyType string to a column kind. LAIeq, LCeq, LCpeak and LZpeak map
            // in both modes, while Ltm5, Lmax and LAImax give a kind only in Leq mode. Any other
            // value, including Off, gives NoData, which GetDataKind treats as no Ly column.
            switch (this._LyType)
            {
                case "LAIeq":
                    return DataKind.LAIeq;
                case "LCeq":
                    return DataKind.LCeq;
                case "LCpeak":
                    return DataKind.LCpeak;
                case "LZpeak":
                    return DataKind.LZpeak;
                case "Ltm5":
                    if (measurementMode == StoreMeasurementMode.Leq)
                    {
                        return DataKind.LAtm5;
                    }
                    return DataKind.NoData;
                case "Lmax":
                case "LAImax":
                    if (measurementMode == StoreMeasurementMode.Leq)
                    {
                        return DataKind.LAImax;
                    }
                    return DataKind.NoData;
                default:
                    return DataKind.NoData;
            }
        }
        #endregion
    }
}
