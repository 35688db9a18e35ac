/*
 * Converts a VM-55 store into conversion data. ConversionHeader parses the control file into at
 * most two items, one in Lp mode and one in Leq mode, and DataConversion then reads each item's
 * numbered comma-separated data files in order. Lp rows go to a per-item temporary file in
 * batches, while Leq rows stay in memory until each file ends. Over, under and marker flags are
 * merged into time intervals kept in shared fields, which stay open across rows and files. The
 * header pass must come first, because it sets the item list, store and index names, writers and
 * counters that later steps use.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// _VMDataCount and _AS60VMFile are indexed by an item's position in _Items. ConversionHeader
    /// fills _Items with the Lp item first and the Leq item second, so their two slots match the
    /// largest item count it can produce. The interval fields are shared by every data file of one
    /// item: IniDateTime clears them before each item, and SupDataLastCheck emits whatever is still
    /// open after that item's last file.
    /// </summary>
    public class VM55Conversion : ConversionList
    {
        /// <summary>
        /// Lp rows are buffered in the item until its count exceeds this value, so each mid-file
        /// write moves 181 rows to the temporary file. Leq rows are never written mid-file; they
        /// wait for the end of the file instead.
        /// </summary>
        protected const int WriteCount = 180;
        //保存ファイルのMAX.
        protected const int FileMaxCount = 9999;

        /// <summary>
        /// SetDataTypeのサイズ設定.
        /// DateTypeは１１まであるため念のため設定する.
        /// </summary>
        protected const int _KIND_MAX = 48;

        /// <summary>
        /// VM55_制御ファイル　項目名
        /// </summary>
        #region VM55_制御ファイル　項目名

        /// <summary>
        /// Serial_Number
        /// </summary>
        protected const string Serial_Number = "Serial Number";
        /// <summary>
        /// Store_Name
        /// </summary>
        protected const string Store_Name = "Store Name";
        /// <summary>
        /// Index_Number
        /// </summary>
        protected const string Index_Number = "Index Number";
        /// <summary>
        /// Measure_Channel_Setting
        /// </summary>
        protected const string Measure_Channel_Setting = "Measure Channel Setting";
        /// <summary>
        /// Time_Rate_1
        /// </summary>
        protected const string Time_Rate_1 = "Percentile 1";
        /// <summary>
        /// Time_Rate_2
        /// </summary>
        protected const string Time_Rate_2 = "Percentile 2";
        /// <summary>
        /// Time_Rate_3
        /// </summary>
        protected const string Time_Rate_3 = "Percentile 3";
        /// <summary>
        /// Time_Rate_4
        /// </summary>
        protected const string Time_Rate_4 = "Percentile 4";
        /// <summary>
        /// Time_Rate_5
        /// </summary>
        protected const string Time_Rate_5 = "Percentile 5";
        /// <summary>
        /// Freq_Weight_Band
        /// </summary>
        protected const string Freq_Weight_Band = "Frequency Weighting";
        /// <summary>
        /// Lp_Store_Interval
        /// </summary>
        protected const string Lp_Store_Interval = "Lv Store Interval";
        /// <summary>
        /// Leq_Measure_Interval
        /// </summary>
        protected const string Leq_Measure_Interval = "Leq Calculation Interval";
        /// <summary>
        /// Timer_Auto_Interval
        /// </summary>
        protected const string Timer_Auto_Interval = "Timer Auto Interval";
        /// <summary>
        /// Measure_Time_Start
        /// </summary>
        protected const string Measure_Time_Start = "Measurement Start Time";
        /// <summary>
        /// Measure_Time_End
        /// </summary>
        protected const string Measure_Time_End = "Measurement Stop Time";
        /// <summary>
        /// Lp_Data_Number
        /// </summary>
        protected const string Lp_Data_Number = "Lv Data Number";
        /// <summary>
        /// Leq_Data_Number
        /// </summary>
        protected const string Leq_Data_Number = "Leq Data Number";
        /// <summary>
        /// Measure_Time
        /// </summary>
        protected const string Measure_Time = "Measure Time";

        #endregion VM55_制御ファイル　項目名

        /// <summary>
        /// LPのデータ件数
        /// </summary>
        protected long _LpDataCount;
        /// <summary>
        /// Leqのデータ件数
        /// </summary>
        protected long _LeqDataCount;

        /// <summary>
        /// 機番
        /// </summary>
        protected int _IndexNumber;
        /// <summary>
        /// 保存名
        /// </summary>
        protected string _StoreNumber;

        /// <summary>
        /// 最後に測定した時間（ファイル間の切り替え時に使用）
        /// </summary>
        protected DateTime LastDateTime;

        /// <summary>
        /// マーカー１の開始日時格納用.
        /// </summary>
        protected DateTime[] MrkStaDateTime = new DateTime[2];
        /// <summary>
        /// マーカー１の終了日時格納用.
        /// </summary>
        protected DateTime[] MrkEndDateTime = new DateTime[2];

        /// <summary>
        /// OVERレンジオーバーの開始日時格納用.
        /// </summary>
        protected DateTime[] OvrStaDateTime = new DateTime[3];
        /// <summary>
        /// OVERレンジオーバーの終了日時格納用.
        /// </summary>
        protected DateTime[] OvrEndDateTime = new DateTime[3];

        /// <summary>
        /// UNDERレンジアンダーの開始日時格納用.
        /// </summary>
        protected DateTime[] UndStaDateTime = new DateTime[3];
        /// <summary>
        /// UNDERレンジアンダーの終了日時格納用.
        /// </summary>
        protected DateTime[] UndEndDateTime = new DateTime[3];

        //一時ファイル名.
        protected string _TempFileSaveName;
        //VM用保存件数.
        protected int[] _VMDataCount = new int[2];
        //AS-60VMファイル
        protected AS60ConversionWriteFile[] _AS60VMFile = new AS60ConversionWriteFile[2];

        public VM55Conversion()
        {
            // The base name carries the creation time down to tenths of a second. ConversionHeader
            // later appends a two-digit item index and ".dat", so the first item's file name ends
            // in "00.dat" and the second's in "01.dat".
            _TempFileSaveName = Path.Combine(SystemFolderReplace.Instance().TempFolder, "VM55Temp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
        }

        protected void IniDateTime()
        {
            // DateTime.MinValue is the sentinel for "nothing recorded". With LastDateTime at
            // MinValue, the first row of an item gets no gap filling. A start slot at MinValue
            // means no marker, over or under interval is open for that slot.
            LastDateTime = DateTime.MinValue;
            // New arrays are built with the same lengths, two marker slots (marker 1 and 2) and
            // three over/under slots (X, Y, Z), so the slot indexes used by the checking methods
            // stay in range.
            MrkStaDateTime = Enumerable.Repeat<DateTime>(DateTime.MinValue, MrkStaDateTime.Length).ToArray();
            MrkEndDateTime = Enumerable.Repeat<DateTime>(DateTime.MinValue, MrkEndDateTime.Length).ToArray();
            OvrStaDateTime = Enumerable.Repeat<DateTime>(DateTime.MinValue, OvrStaDateTime.Length).ToArray();
            OvrEndDateTime = Enumerable.Repeat<DateTime>(DateTime.MinValue, OvrEndDateTime.Length).ToArray();
            UndStaDateTime = Enumerable.Repeat<DateTime>(DateTime.MinValue, UndStaDateTime.Length).ToArray();
            UndEndDateTime = Enumerable.Repeat<DateTime>(DateTime.MinValue, UndEndDateTime.Length).ToArray();
        }

        /// <summary>
        /// Runs the header pass, then reads each item's data files 0001, 0002 and so on from the
        /// store folder until the first missing number, and finally reads the wave header if one
        /// exists. The result is the value last assigned from ConversionAutoData, which returns
        /// false when it finishes a file.
        /// </summary>
        public override bool DataConversion(string storeName, ApplicationType appType)
        {
            bool fileSaveFlg = false;
            // This call must precede the loop: it fills _Items and sets _IndexNumber and
            // _StoreNumber, which GetStoreFileName uses to build every data file name. Its
            // exceptions are raised before the try below, so the writer cleanup in the finally
            // block does not run for them.
            ConversionHeader(storeName);

            // The names from GetStoreFileName are relative and are appended directly, so the
            // folder path is given a trailing backslash first.
            string dirPath = Path.GetDirectoryName(storeName);
            if (!dirPath.EndsWith("\\"))
            {
                dirPath += "\\";
            }

            try
            {
                string storeFile;
                {
                    for (int i = 0; i < _Items.Count; i++)
                    {
                        // Interval and last-time state is reset per item, not per file. An
                        // interval still open at the end of one numbered file can therefore
                        // continue into the next file of the same item.
                        IniDateTime();
                        // Files are probed from index 0 upward. GetStoreFileName adds one, so the
                        // file numbers run from 0001 to 9999.
                        for (int j = 0; j < FileMaxCount; j++)
                        {
                            // The current item's mode selects the Auto_Lv or Auto_Leq subfolder
                            // and its name pattern.
                            storeFile = dirPath + GetStoreFileName(j, _Items[i].InformationData.MeasurementMode);
                            if (File.Exists(storeFile))
                            {
                                // A false return, which ConversionAutoData gives after reading a
                                // whole file, continues with the next number, so every consecutive
                                // file of the item is read.
                                if (!(fileSaveFlg = ConversionAutoData(storeFile, i, j, appType)))
                                {
                                    //次のファイルを読み込む
                                    continue;
                                }
                                //補助データの終了処理
                                SupDataLastCheck(i);
                                break;
                            }
                            else
                            {
                                // A missing file at index 0 means the item has no data files at
                                // all, and the conversion ends with NonFile. A missing file later
                                // marks the end of that item's series: open intervals are emitted
                                // and the next item starts.
                                if (j == 0)
                                {
                                    throw new StoreDataException(StoreError.NonFile);
                                }
                                else
                                {
                                    //補助データの終了処理
                                    SupDataLastCheck(i);
                                    break;
                                }
                            }
                        }
                    }
                }
                //波形ヘッダ
                storeFile = dirPath + @"\WAVE\" + "Wave_" + _StoreNumber + ".rwh";
                // The wave header sits in a WAVE subfolder and is named after the store name from
                // the control file. It is converted only when that file exists.
                if (File.Exists(storeFile))
                {
                    ConversionWaveHeader(storeFile);
                }
            }
            finally
            {
                // This check runs in finally, so when no item was created its exception replaces
                // any exception from the try. With no items there are also no writers to close.
                if (_Items.Count == 0)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                for (int i = 0; i < _Items.Count; i++)
                {
                    // DataCountReWrite is called only when rows were written, and it receives the
                    // item's total of written rows. Every writer is closed either way, including
                    // after a failure in the try.
                    if (_VMDataCount[i] > 0)
                    {
                        _AS60VMFile[i].DataCountReWrite(_VMDataCount[i]);
                    }
                    _AS60VMFile[i].Close();
                }
            }
            return fileSaveFlg;
        }

        /// <summary>
        /// Links a column index of a data row, taken from the LeqData or LvData enum, to the
        /// DataKind under which its value is added. The Leq tables below list eight columns per
        /// axis and weighting: Leq, max, min and the five percentiles. This is the same order in
        /// which GetDataKind lists Leq kinds, so the parsed values line up with the display layout
        /// built from it.
        /// </summary>
        protected class DataTypePair
        {
            public int ItemIndex { get; set; }

            public DataKind ItemDataKind { get; set; }

            public DataTypePair(int leqData, DataKind dataKind)
            {
                this.ItemIndex = leqData;
                this.ItemDataKind = dataKind;
            }
        }
        //データ保存順
        DataTypePair[] Leq_Lv_X = { 
                                 new DataTypePair((int)LeqData.X_Lveq, DataKind.Leq),
                                 new DataTypePair((int)LeqData.X_Lvmax, DataKind.Lmax),
                                 new DataTypePair((int)LeqData.X_Lvmin, DataKind.Lmin),
                                 new DataTypePair((int)LeqData.X_LvN1, DataKind.LN1),
                                 new DataTypePair((int)LeqData.X_LvN2, DataKind.LN2),
                                 new DataTypePair((int)LeqData.X_LvN3, DataKind.LN3),
                                 new DataTypePair((int)LeqData.X_LvN4, DataKind.LN4),
                                 new DataTypePair((int)LeqData.X_LvN5, DataKind.LN5)};
        DataTypePair[] Leq_Lv_Y = { 
                                 new DataTypePair((int)LeqData.Y_Lveq, DataKind.Leq),
                                 new DataTypePair((int)LeqData.Y_Lvmax, DataKind.Lmax),
                                 new DataTypePair((int)LeqData.Y_Lvmin, DataKind.Lmin),
                                 new DataTypePair((int)LeqData.Y_LvN1, DataKind.LN1),
                                 new DataTypePair((int)LeqData.Y_LvN2, DataKind.LN2),
                                 new DataTypePair((int)LeqData.Y_LvN3, DataKind.LN3),
                                 new DataTypePair((int)LeqData.Y_LvN4, DataKind.LN4),
                                 new DataTypePair((int)LeqData.Y_LvN5, DataKind.LN5)};
        DataTypePair[] Leq_Lv_Z = { 
                                 new DataTypePair((int)LeqData.Z_Lveq, DataKind.Leq),
                                 new DataTypePair((int)LeqData.Z_Lvmax, DataKind.Lmax),
                                 new DataTypePair((int)LeqData.Z_Lvmin, DataKind.Lmin),
                                 new DataTypePair((int)LeqData.Z_LvN1, DataKind.LN1),
                                 new DataTypePair((int)LeqData.Z_LvN2, DataKind.LN2),
                                 new DataTypePair((int)LeqData.Z_LvN3, DataKind.LN3),
                                 new DataTypePair((int)LeqData.Z_LvN4, DataKind.LN4),
                                 new DataTypePair((int)LeqData.Z_LvN5, DataKind.LN5)};
        DataTypePair[] Leq_Lva_X = { 
                                 new DataTypePair((int)LeqData.X_Lvaeq, DataKind.Leq),
                                 new DataTypePair((int)LeqData.X_Lvamax, DataKind.Lmax),
                                 new DataTypePair((int)LeqData.X_Lvamin, DataKind.Lmin),
                                 new DataTypePair((int)LeqData.X_LvaN1, DataKind.LN1),
                                 new DataTypePair((int)LeqData.X_LvaN2, DataKind.LN2),
                                 new DataTypePair((int)LeqData.X_LvaN3, DataKind.LN3),
                                 new DataTypePair((int)LeqData.X_LvaN4, DataKind.LN4),
                                 new DataTypePair((int)LeqData.X_LvaN5, DataKind.LN5)};
        DataTypePair[] Leq_Lva_Y = { 
                                 new DataTypePair((int)LeqData.Y_Lvaeq, DataKind.Leq),
                                 new DataTypePair((int)LeqData.Y_Lvamax, DataKind.Lmax),
                                 new DataTypePair((int)LeqData.Y_Lvamin, DataKind.Lmin),
                                 new DataTypePair((int)LeqData.Y_LvaN1, DataKind.LN1),
                                 new DataTypePair((int)LeqData.Y_LvaN2, DataKind.LN2),
                                 new DataTypePair((int)LeqData.Y_LvaN3, DataKind.LN3),
                                 new DataTypePair((int)LeqData.Y_LvaN4, DataKind.LN4),
                                 new DataTypePair((int)LeqData.Y_LvaN5, DataKind.LN5)};
        DataTypePair[] Leq_Lva_Z = { 
                                 new DataTypePair((int)LeqData.Z_Lvaeq, DataKind.Leq),
                                 new DataTypePair((int)LeqData.Z_Lvamax, DataKind.Lmax),
                                 new DataTypePair((int)LeqData.Z_Lvamin, DataKind.Lmin),
                                 new DataTypePair((int)LeqData.Z_LvaN1, DataKind.LN1),
                                 new DataTypePair((int)LeqData.Z_LvaN2, DataKind.LN2),
                                 new DataTypePair((int)LeqData.Z_LvaN3, DataKind.LN3),
                                 new DataTypePair((int)LeqData.Z_LvaN4, DataKind.LN4),
                                 new DataTypePair((int)LeqData.Z_LvaN5, DataKind.LN5)};

        /// <summary>
        /// The Lp tables hold four columns per axis and weighting: the plain Lv or Lva column, then
        /// Leq, max and min. This matches the four Lp kinds in GetDataKind.
        /// </summary>
        DataTypePair[] Lp_Lv_X = { 
                                 new DataTypePair((int)LvData.X_Lv, DataKind.Lv),
                                 new DataTypePair((int)LvData.X_Lveq, DataKind.Leq),
                                 new DataTypePair((int)LvData.X_Lvmax, DataKind.Lmax),
                                 new DataTypePair((int)LvData.X_Lvmin, DataKind.Lmin)};
        DataTypePair[] Lp_Lv_Y = { 
                                 new DataTypePair((int)LvData.Y_Lv, DataKind.Lv),
                                 new DataTypePair((int)LvData.Y_Lveq, DataKind.Leq),
                                 new DataTypePair((int)LvData.Y_Lvmax, DataKind.Lmax),
                                 new DataTypePair((int)LvData.Y_Lvmin, DataKind.Lmin)};
        DataTypePair[] Lp_Lv_Z = { 
                                 new DataTypePair((int)LvData.Z_Lv, DataKind.Lv),
                                 new DataTypePair((int)LvData.Z_Lveq, DataKind.Leq),
                                 new DataTypePair((int)LvData.Z_Lvmax, DataKind.Lmax),
                                 new DataTypePair((int)LvData.Z_Lvmin, DataKind.Lmin)};
        DataTypePair[] Lp_Lva_X = { 
                                 new DataTypePair((int)LvData.X_Lva, DataKind.Lv),
                                 new DataTypePair((int)LvData.X_Lvaeq, DataKind.Leq),
                                 new DataTypePair((int)LvData.X_Lvamax, DataKind.Lmax),
                                 new DataTypePair((int)LvData.X_Lvamin, DataKind.Lmin)};
        DataTypePair[] Lp_Lva_Y = { 
                                 new DataTypePair((int)LvData.Y_Lva, DataKind.Lv),
                                 new DataTypePair((int)LvData.Y_Lvaeq, DataKind.Leq),
                                 new DataTypePair((int)LvData.Y_Lvamax, DataKind.Lmax),
                                 new DataTypePair((int)LvData.Y_Lvamin, DataKind.Lmin)};
        DataTypePair[] Lp_Lva_Z = { 
                                 new DataTypePair((int)LvData.Z_Lva, DataKind.Lv),
                                 new DataTypePair((int)LvData.Z_Lvaeq, DataKind.Leq),
                                 new DataTypePair((int)LvData.Z_Lvamax, DataKind.Lmax),
                                 new DataTypePair((int)LvData.Z_Lvamin, DataKind.Lmin)};

        /// <summary>
        /// Reads one numbered data file for item dIndex. fIndex is the file's position in the
        /// series and decides whether the temporary file still has to be created. Lp rows are
        /// written in batches during the loop and the remainder in the finally block; Leq rows are
        /// all written in the finally block. The method returns false once a file is read, and
        /// throws StoreDataException when no row converts or the temporary file cannot be created.
        /// </summary>
        private bool ConversionAutoData(string storeName, int dIndex, int fIndex, ApplicationType appType)
        {
            string data, buf;
            double addSampling;
            bool flg;
            bool fileSaveFlg = false;
            int dataCounter = 0;
            float value;
            DataKind[] dataKind = new DataKind[_KIND_MAX];
            DataAdditionKind[] dataAddKind = new DataAdditionKind[_KIND_MAX];

            // The display data layout is rebuilt for every file from the kinds and channel order
            // of GetDataKind. CheckChannelAutoValid then drops the axes that the channel setting
            // excludes.
            GetDataKind(_Items[dIndex].InformationData, dataKind, dataAddKind, appType);
            _Items[dIndex].InformationData.InitDisplayData(dataKind, dataAddKind);

            //使用しない軸データの削除
            CheckChannelAutoValid(dIndex);

            // Gap filling is used only for Lp items whose timer interval is above zero; Leq rows
            // are never padded.
            flg = false;
            if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp
                && _Items[dIndex].InformationData.GetIntervalTime > 0)
            {
                flg = true;
            }

            // The reader is disposed at the end of the finally block, after the remaining rows are
            // written.
            StreamReader sr = new StreamReader(storeName);
            // The sampling cycle is treated as milliseconds. It is the expected spacing between Lp
            // rows, the length of each row's interval and the step between padding rows.
            addSampling = _Items[dIndex].InformationData.GetSamplingCycle;
            // The first two lines of a data file, the store name and the measurement direction,
            // are skipped; every line after them is one row.
            try
            {
                //Store Name
                sr.ReadLine();
                //Measurement direction
                sr.ReadLine();

                //データ部
                while ((data = sr.ReadLine()) != null)
                {
                    // Each row is converted inside its own try. A StoreDataException is passed on,
                    // while any other exception, such as a parse failure or a row too short for a
                    // column read, drops that row and continues with the next line.
                    try
                    {
                        AS60ConversionItem item = new AS60ConversionItem();
                        string[] buff1 = data.Split(',');

                        // Progress is reported as rows handled so far (rows already written plus
                        // rows in memory) against the row total from the control file for the
                        // item's mode.
                        if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                        {
                            StoreProcessing(ProcessType.FileRead, _VMDataCount[dIndex] + _Items[dIndex].Count, _LeqDataCount);
                            // Both LeqData and LvData put the start time in column 1.
                            item.EventDateTime = Common.DateTimeParse(buff1[(int)LeqData.Start_Time], true);
                        }
                        else
                        {
                            StoreProcessing(ProcessType.FileRead, _VMDataCount[dIndex] + _Items[dIndex].Count, _LpDataCount);
                            item.EventDateTime = Common.DateTimeParse(buff1[(int)LvData.Start_Time], true);
                        }

                        //保存ファイルまたぎで、時間切れがある場合の対策
                        if (flg && LastDateTime != DateTime.MinValue)
                        {
                            // LastDateTime keeps its value from the previous row even when that
                            // row came from the previous file, so a time jump across a file
                            // boundary is padded as well.
                            TimeSpan timeSpan = item.EventDateTime - LastDateTime;
                            DateTime dt = LastDateTime;

                            if (timeSpan.TotalMilliseconds > addSampling)
                            {
                                // Rows missing between the two times are added as blanks. With a
                                // 100 ms cycle and a 500 ms jump, 500 / 100 - 1 = 4 blanks are
                                // added, at +100, +200, +300 and +400 ms after LastDateTime. The
                                // integer cast truncates, so a 550 ms jump also gives 4.
                                int count = (int)(timeSpan.TotalMilliseconds / addSampling) - 1;
                                for (int dataCount = 0; dataCount < count; dataCount++)
                                {
                                    // dt advances one cycle per blank, starting from LastDateTime,
                                    // so the blanks sit on the sampling grid of the previous row.
                                    AS60ConversionItem itemBlank = new AS60ConversionItem();
                                    dt = dt.AddMilliseconds(addSampling);
                                    itemBlank.EventDateTime = dt;
                                    // Blank rows get TimeSpan.MinValue as their measurement time
                                    // and float.MinValue for every remaining data item, the same
                                    // value the validity check further down treats as no data.
                                    itemBlank.MeasTime = TimeSpan.MinValue;
                                    foreach (CalcItemsBase de in _Items[dIndex].InformationData.DataItem.Items)
                                    {
                                        itemBlank.Add(de.Index, de.Octave, float.MinValue);
                                    }
                                    //ファイルに保存
                                    _Items[dIndex].AddItem(itemBlank);
                                    // Padding can also push the buffer past WriteCount, so the
                                    // same batch write used for normal rows is done inside the
                                    // padding loop.
                                    if (_Items[dIndex].Count > WriteCount
                                        && _Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        //ファイルに保存
                                        if ((fIndex == 0) && !fileSaveFlg)
                                        {
                                            // Only the first file of the series creates the
                                            // temporary file. fileSaveFlg is local, so within that
                                            // file the temporary file is created once, and later
                                            // files write through the writer opened by the first.
                                            // StartDate becomes the time of the oldest buffered
                                            // row.
                                            _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;
                                            // SaveToFile receives the data type, the number of
                                            // data items and the current row count. A false result
                                            // aborts the conversion with NonFile.
                                            if (!(_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                                                    _Items[dIndex].InformationData.DataType,
                                                    _Items[dIndex].InformationData.DataItem.Count,
                                                    _Items[dIndex].Count)))
                                            {
                                                throw new StoreDataException(StoreError.NonFile);
                                            }
                                            fileSaveFlg = true;
                                        }

                                        // The running count is raised before the rows are written
                                        // and cleared, so it always includes every row of the item
                                        // already on disk.
                                        _VMDataCount[dIndex] = _VMDataCount[dIndex] + _Items[dIndex].Count;
                                        for (int i = 0; i < _Items[dIndex].Count; i++)
                                        {
                                            _AS60VMFile[dIndex].WriteItem(_Items[dIndex][i]);
                                        }
                                        _AS60VMFile[dIndex].Flush();
                                        // Clearing after each write keeps at most WriteCount + 1
                                        // rows of an Lp item in memory.
                                        _Items[dIndex].Clear();
                                    }
                                }
                            }
                        }

                        if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                        {
                            // A Leq measurement time may carry a day part, for example "2d
                            // 01:00:00". Splitting on 'd' gives "2" and " 01:00:00", which become
                            // 1 hour plus 2 days. A day part that fails to parse counts as 0 days.
                            if (buff1[(int)LeqData.Measurement_Time].IndexOf("d") >= 0)
                            {
                                //e.g.) "0d 00:28:55"
                                string[] buffMeasTime = buff1[(int)LeqData.Measurement_Time].Split('d');

                                item.MeasTime = TimeSpan.Parse(buffMeasTime[1]);
                                int measDay;
                                int.TryParse(buffMeasTime[0].Replace("d", "").Trim(), out measDay);
                                item.MeasTime = item.MeasTime + TimeSpan.FromDays(measDay);
                            }
                            else
                            {
                                //e.g.) "00:28:55"
                                item.MeasTime = TimeSpan.Parse(buff1[(int)LeqData.Measurement_Time]);
                            }
                        }
                        else
                        {
                            // An Lp row always lasts exactly one sampling cycle.
                            item.MeasTime = TimeSpan.FromMilliseconds(_Items[dIndex].InformationData.GetSamplingCycle);
                        }

                        // Every value parsed from the row is collected here, so the row can later
                        // be tested for at least one valid value.
                        List<float> validData = new List<float>(); /* 有効データ確認用 */

                        //VM-55データ保存部
                        if (appType == ApplicationType.VM_54)  /* VM-55/56アプリの場合はAD.ST-11と同様の出力 */
                        {
                            // For VM_54, values are added with all Lv axes first and then all Lva
                            // axes, which is the channel order GetDataKind uses for VM_54. The
                            // other application types, handled below, add Lv and Lva together per
                            // axis instead.
                            if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                            {
                                //Leqの場合、OctaveXは"Lv"と"ALv"の保存順序が逆であるため、後に保存されたデータが上書きされる為、X以外に保存 ※要件が変わり他軸を保存禁止にしたが念のため残しておく
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                                {
                                    //X軸ベースの補正値データ 
                                    foreach (DataTypePair dateIndex in Leq_Lv_X)
                                    {
                                        value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                        item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvx, value);
                                        validData.Add(value);
                                    }
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                                {
                                    //Y軸ベースの補正値データ
                                    foreach (DataTypePair dateIndex in Leq_Lv_Y)
                                    {
                                        value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                        item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvy, value);
                                        validData.Add(value);
                                    }
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                                {
                                    //Z軸ベースの補正値データ
                                    foreach (DataTypePair dateIndex in Leq_Lv_Z)
                                    {
                                        value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                        item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvz, value);
                                        validData.Add(value);
                                    }
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                                {
                                    //X軸ベースの補正値データ
                                    foreach (DataTypePair dateIndex in Leq_Lva_X)
                                    {
                                        value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                        item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvax, value);
                                        validData.Add(value);
                                    }
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                                {
                                    //Y軸ベースの補正値データ
                                    foreach (DataTypePair dateIndex in Leq_Lva_Y)
                                    {
                                        value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                        item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvay, value);
                                        validData.Add(value);
                                    }
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                                {
                                    //Z軸ベースの補正値データ
                                    foreach (DataTypePair dateIndex in Leq_Lva_Z)
                                    {
                                        value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                        item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvaz, value);
                                        validData.Add(value);
                                    }
                                }
                                //レンジオーバー　レンジアンダー
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                                {
                                    // Over and under flags are checked for each enabled axis,
                                    // using slots 0, 1 and 2 for X, Y and Z in the shared interval
                                    // arrays.
                                    SupDataOvrCheck(buff1[(int)LeqData.X_Over], 0, item, addSampling, dIndex);
                                    SupDataUndCheck(buff1[(int)LeqData.X_Under], 0, item, addSampling, dIndex);
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                                {
                                    SupDataOvrCheck(buff1[(int)LeqData.Y_Over], 1, item, addSampling, dIndex);
                                    SupDataUndCheck(buff1[(int)LeqData.Y_Under], 1, item, addSampling, dIndex);
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                                {
                                    SupDataOvrCheck(buff1[(int)LeqData.Z_Over], 2, item, addSampling, dIndex);
                                    SupDataUndCheck(buff1[(int)LeqData.Z_Under], 2, item, addSampling, dIndex);
                                }
                            }
                            else
                            {
                                // Lp rows use the four-column Lv and Lva tables and the LvData
                                // column layout.
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                                {
                                    //X軸ベースの補正値データ
                                    foreach (DataTypePair dateIndex in Lp_Lv_X)
                                    {
                                        value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                        item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvx, value);
                                        validData.Add(value);
                                    }
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                                {
                                    //Y軸ベースの補正値データ
                                    foreach (DataTypePair dateIndex in Lp_Lv_Y)
                                    {
                                        value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                        item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvy, value);
                                        validData.Add(value);
                                    }
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                                {
                                    //Z軸ベースの補正値データ
                                    foreach (DataTypePair dateIndex in Lp_Lv_Z)
                                    {
                                        value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                        item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvz, value);
                                        validData.Add(value);
                                    }
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                                {
                                    //X軸ベースの補正値データ
                                    foreach (DataTypePair dateIndex in Lp_Lva_X)
                                    {
                                        value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                        item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvax, value);
                                        validData.Add(value);
                                    }
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                                {
                                    //Y軸ベースの補正値データ
                                    foreach (DataTypePair dateIndex in Lp_Lva_Y)
                                    {
                                        value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                        item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvay, value);
                                        validData.Add(value);
                                    }
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                                {
                                    //Z軸ベースの補正値データ
                                    foreach (DataTypePair dateIndex in Lp_Lva_Z)
                                    {
                                        value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                        item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvaz, value);
                                        validData.Add(value);
                                    }
                                }
                                //レンジオーバー　レンジアンダー
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                                {
                                    SupDataOvrCheck(buff1[(int)LvData.X_Over], 0, item, addSampling, dIndex);
                                    SupDataUndCheck(buff1[(int)LvData.X_Under], 0, item, addSampling, dIndex);
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                                {
                                    SupDataOvrCheck(buff1[(int)LvData.Y_Over], 1, item, addSampling, dIndex);
                                    SupDataUndCheck(buff1[(int)LvData.Y_Under], 1, item, addSampling, dIndex);
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                                {
                                    SupDataOvrCheck(buff1[(int)LvData.Z_Over], 2, item, addSampling, dIndex);
                                    SupDataUndCheck(buff1[(int)LvData.Z_Under], 2, item, addSampling, dIndex);
                                }
                            }
                        }
                        else if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                        {
                            //AD-ST11アプリと同様の出力
                            if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                            {
                                //補正値Lv データ
                                foreach (DataTypePair dateIndex in Leq_Lv_X)
                                {
                                    // Outside VM_54, the Lv and Lva values of one axis are added
                                    // together, giving the Lvx, Lvax, Lvy, Lvay, Lvz, Lvaz order
                                    // that GetDataKind uses for these application types.
                                    value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                    item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvx, value);
                                    validData.Add(value);
                                }
                                foreach (DataTypePair dateIndex in Leq_Lva_X)
                                {
                                    value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                    item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvax, value);
                                    validData.Add(value);
                                }
                            }

                            if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                            {
                                foreach (DataTypePair dateIndex in Leq_Lv_Y)
                                {
                                    value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                    item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvy, value);
                                    validData.Add(value);
                                }
                                foreach (DataTypePair dateIndex in Leq_Lva_Y)
                                {
                                    value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                    item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvay, value);
                                    validData.Add(value);
                                }
                            }

                            if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                            {
                                foreach (DataTypePair dateIndex in Leq_Lv_Z)
                                {
                                    value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                    item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvz, value);
                                    validData.Add(value);
                                }
                                foreach (DataTypePair dateIndex in Leq_Lva_Z)
                                {
                                    value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                    item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvaz, value);
                                    validData.Add(value);
                                }
                            }

                            //レンジオーバー　レンジアンダー
                            if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                            {
                                SupDataOvrCheck(buff1[(int)LeqData.X_Over], 0, item, addSampling, dIndex);
                                SupDataUndCheck(buff1[(int)LeqData.X_Under], 0, item, addSampling, dIndex);
                            }
                            if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                            {
                                SupDataOvrCheck(buff1[(int)LeqData.Y_Over], 1, item, addSampling, dIndex);
                                SupDataUndCheck(buff1[(int)LeqData.Y_Under], 1, item, addSampling, dIndex);
                            }
                            if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                            {
                                SupDataOvrCheck(buff1[(int)LeqData.Z_Over], 2, item, addSampling, dIndex);
                                SupDataUndCheck(buff1[(int)LeqData.Z_Under], 2, item, addSampling, dIndex);
                            }
                        }
                        else
                        {
                            //AD-ST11アプリと同様の出力
                            if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                            {
                                //補正値Lv データ
                                foreach (DataTypePair dateIndex in Lp_Lv_X)
                                {
                                    // The Lp branch keeps the same per-axis order, using the
                                    // four-column tables and LvData columns.
                                    value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                    item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvx, value);
                                    validData.Add(value);
                                }
                                foreach (DataTypePair dateIndex in Lp_Lva_X)
                                {
                                    value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                    item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvax, value);
                                    validData.Add(value);
                                }
                            }

                            if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                            {
                                foreach (DataTypePair dateIndex in Lp_Lv_Y)
                                {
                                    value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                    item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvy, value);
                                    validData.Add(value);
                                }
                                foreach (DataTypePair dateIndex in Lp_Lva_Y)
                                {
                                    value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                    item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvay, value);
                                    validData.Add(value);
                                }
                            }

                            if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                            {
                                foreach (DataTypePair dateIndex in Lp_Lv_Z)
                                {
                                    value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                    item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvz, value);
                                    validData.Add(value);
                                }
                                foreach (DataTypePair dateIndex in Lp_Lva_Z)
                                {
                                    value = Common.SingleParse(buff1[dateIndex.ItemIndex]);
                                    item.Add(dateIndex.ItemDataKind, DataAdditionKind.Lvaz, value);
                                    validData.Add(value);
                                }
                            }

                            //レンジオーバー　レンジアンダー
                            if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                            {
                                SupDataOvrCheck(buff1[(int)LvData.X_Over], 0, item, addSampling, dIndex);
                                SupDataUndCheck(buff1[(int)LvData.X_Under], 0, item, addSampling, dIndex);
                            }
                            if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                            {
                                SupDataOvrCheck(buff1[(int)LvData.Y_Over], 1, item, addSampling, dIndex);
                                SupDataUndCheck(buff1[(int)LvData.Y_Under], 1, item, addSampling, dIndex);
                            }
                            if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                            {
                                SupDataOvrCheck(buff1[(int)LvData.Z_Over], 2, item, addSampling, dIndex);
                                SupDataUndCheck(buff1[(int)LvData.Z_Under], 2, item, addSampling, dIndex);
                            }
                        }

                        //有効データがない場合は測定時間をdefaultにする
                        bool validate = false;
                        // A row counts as valid when at least one parsed value differs from
                        // float.MinValue. When none does, or no axis was enabled so nothing was
                        // parsed, its measurement time is set to zero.
                        foreach (float validValue in validData)
                        {
                            float value1 = validValue;
                            if (value1 != float.MinValue)
                            {
                                validate = true;
                                break;
                            }
                        }
                        if (!validate)
                        {
                            item.MeasTime = default(TimeSpan);
                        }

                        //マーカーデータは後から開始、終了を修正する為に、全データ保存後に代入する.
                        //終了日時は次のデータを代入したときに判断する.
                        if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                        {
                            //マーカー
                            string[] markerSetChar = new string[] { "1", "2" };
                            // Markers are read only for Lp rows, from the Marker_1 and Marker_2
                            // columns. Slot 0 is marker 1 and slot 1 is marker 2.
                            DataSup[] markerSup = new DataSup[] { DataSup.Marker1, DataSup.Marker2 };
                            LvData[] markerIndex = new LvData[] { LvData.Marker_1, LvData.Marker_2 };
                            for (int markerSetCount = 0; markerSetCount < MrkStaDateTime.Length; markerSetCount++)
                            {
                                buf = buff1[(int)markerIndex[markerSetCount]].Trim();
                                // A marker column is on when its trimmed text begins with the
                                // marker's own digit, "1" or "2".
                                if (buf.StartsWith(markerSetChar[markerSetCount]))
                                {
                                    // The first marked row opens an interval at its own time.
                                    if (MrkStaDateTime[markerSetCount] == DateTime.MinValue)
                                    {
                                        MrkStaDateTime[markerSetCount] = item.EventDateTime;
                                    }
                                    else if (MrkEndDateTime[markerSetCount].AddMilliseconds(1) < item.EventDateTime)
                                    {
                                        // A marked row starting more than 1 ms after the stored
                                        // end means rows were missing, so the open interval is
                                        // emitted and a new one begins at this row. With a 100 ms
                                        // cycle, rows at t and t+100 ms stay in one interval,
                                        // because the stored end t+99 ms plus 1 ms is not earlier
                                        // than t+100 ms.
                                        SupDataItem mItem = new SupDataItem();
                                        mItem.StartDate = MrkStaDateTime[markerSetCount];
                                        mItem.EndDate = MrkEndDateTime[markerSetCount];
                                        switch (markerSetCount)
                                        {
                                            case 0:
                                                _Items[dIndex].InformationData.Marker1List.AddItem(mItem);
                                                break;
                                            case 1:
                                                _Items[dIndex].InformationData.Marker2List.AddItem(mItem);
                                                break;
                                        }
                                        MrkStaDateTime[markerSetCount] = item.EventDateTime;
                                    }
                                    // The stored end is inclusive: the row time plus one sampling
                                    // cycle minus 1 ms, for example t+99 ms for a row at t with a
                                    // 100 ms cycle.
                                    MrkEndDateTime[markerSetCount] = item.EventDateTime.AddMilliseconds(addSampling);
                                    MrkEndDateTime[markerSetCount] = MrkEndDateTime[markerSetCount].AddMilliseconds(-1);
                                    item.Supplement |= markerSup[markerSetCount];
                                }
                                else if (MrkStaDateTime[markerSetCount] != DateTime.MinValue)
                                {
                                    // An unmarked row closes the open interval, emits it to the
                                    // marker's list and resets both slots to MinValue, so the next
                                    // marked row starts a fresh interval.
                                    SupDataItem mItem = new SupDataItem();
                                    mItem.StartDate = MrkStaDateTime[markerSetCount];
                                    mItem.EndDate = MrkEndDateTime[markerSetCount];
                                    switch (markerSetCount)
                                    {
                                        case 0:
                                            _Items[dIndex].InformationData.Marker1List.AddItem(mItem);
                                            break;
                                        case 1:
                                            _Items[dIndex].InformationData.Marker2List.AddItem(mItem);
                                            break;
                                    }
                                    MrkStaDateTime[markerSetCount] = DateTime.MinValue;
                                    MrkEndDateTime[markerSetCount] = DateTime.MinValue;
                                }
                            }
                        }

                        //最終行を保存する
                        _Items[dIndex].InformationData.EndDate = item.EventDateTime.AddMilliseconds(addSampling);

                        //ファイルに保存
                        _Items[dIndex].AddItem(item);
                        // LastDateTime is updated only after the row is stored, so gap filling for
                        // the next row measures from this row's time.
                        LastDateTime = item.EventDateTime;

                        // This is the same batch write as in the padding loop: once more than
                        // WriteCount Lp rows are buffered, they go to the temporary file and the
                        // buffer is emptied.
                        if (_Items[dIndex].Count > WriteCount
                            && _Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                        {
                            //ファイルに保存
                            if (fIndex == 0 && !fileSaveFlg)
                            {
                                //ファイルの開始を更新
                                _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;
                                if (!(_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                                    _Items[dIndex].InformationData.DataType,
                                    _Items[dIndex].InformationData.DataItem.Count,
                                    _Items[dIndex].Count)))
                                {
                                    throw new StoreDataException(StoreError.NonFile);
                                }
                                fileSaveFlg = true;
                            }
                            _VMDataCount[dIndex] = _VMDataCount[dIndex] + _Items[dIndex].Count;
                            for (int i = 0; i < _Items[dIndex].Count; i++)
                            {
                                _AS60VMFile[dIndex].WriteItem(_Items[dIndex][i]);
                            }
                            _AS60VMFile[dIndex].Flush();
                            _Items[dIndex].Clear();
                        }
                        // Only rows that reach this point are counted, so rows dropped by the
                        // catch-all below do not count.
                        dataCounter++;
                    }
                    catch (StoreDataException ex)
                    {
                        // The exception is rethrown with the same error code, so the catch-all
                        // below does not swallow it.
                        throw new StoreDataException(ex.StoreException);
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                //Pdaが指定した範囲内にファイルが存在しなかった場合.
                if (dataCounter <= 0)
                {
                    // This runs in finally, so a file without a single converted row aborts the
                    // conversion with NonFile, and this exception replaces any exception raised in
                    // the loop.
                    throw new StoreDataException(StoreError.NonFile);
                }

                //データが保存前の場合は一時ファイルを作成する.
                if (fIndex == 0 && !fileSaveFlg)
                {
                    // When the first file never reached a batch write, the temporary file is
                    // created here. The buffer then holds every converted row of the file, so
                    // index 0 exists. Only Lp items move StartDate to the first row; Leq items
                    // keep the start time from the control file.
                    if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;
                    }
                    if (!(_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                               _Items[dIndex].InformationData.DataType,
                               _Items[dIndex].InformationData.DataItem.Count,
                               _Items[dIndex].Count)))
                    {
                        throw new StoreDataException(StoreError.NonFile);
                    }
                }
                // All rows still buffered, the whole file for Leq or the last partial batch for
                // Lp, are counted, written and flushed, leaving the item empty for the next file.
                _VMDataCount[dIndex] = _VMDataCount[dIndex] + _Items[dIndex].Count;

                for (int i = 0; i < _Items[dIndex].Count; i++)
                {
                    _AS60VMFile[dIndex].WriteItem(_Items[dIndex][i]);
                }
                _AS60VMFile[dIndex].Flush();
                _Items[dIndex].Clear();
                sr.Dispose();
            }

            // Reaching this point means the file was read. The false result makes DataConversion
            // go on to the next file number.
            return false;
        }

        /// <summary>
        /// VM-55AD-ST11比較用ヘッダ変換処理.
        /// </summary>
        /// <param name="storeName"></param>
        protected virtual void ConversionHeader(string storeName)
        {
            // Reads the control file in two parts: key and value lines up to the second empty
            // line, then, after one skipped line, key and value lines to the end. Any failure is
            // turned into a StoreDataException with CheckOff. This includes a missing key, a
            // duplicate key in the first part, and an index number or channel setting that cannot
            // be parsed.
            string buf, serial, printName, lvStoreIntervalStr;
            int lpDataNumber = 0, leqDataNumber = 0;
            string[] buff;
            Dictionary<string, string> header = new Dictionary<string, string>();

            using (StreamReader sr = new StreamReader(storeName))
            {
                try
                {
                    // valueCounter counts empty lines; the second empty line ends the first part.
                    int valueCounter = 0;

                    //保存機番
                    while ((buf = sr.ReadLine()) != null)
                    {
                        buff = buf.Split(',');
                        if (buff.Length > 1)
                        {
                            // First-part values are trimmed. A key seen twice makes Add throw,
                            // which ends in CheckOff.
                            header.Add(buff[0], buff[1].Trim());
                        }
                        else if (buff.Length == 1)
                        {
                            if (buff[0] == "")
                            {
                                valueCounter++;
                                if (valueCounter == 2)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // An empty serial number is shown as "-".
                    if (header[Serial_Number] != "")
                    {
                        serial = header[Serial_Number];
                    }
                    else
                    {
                        serial = "-";
                    }
                    //Data Content Table
                    buf = sr.ReadLine();

                    // The dictionary is reused for the second part, so only keys read after the
                    // skipped line are available below. These values are stored untrimmed and are
                    // trimmed where they are parsed.
                    header.Clear();
                    while ((buf = sr.ReadLine()) != null)
                    {
                        buff = buf.Split(',');
                        if (buff.Length > 1)
                        {
                            header.Add(buff[0], buff[1]);
                        }
                    }

                    // _IndexNumber and _StoreNumber feed the data and wave file names built later.
                    _IndexNumber = int.Parse(header[Index_Number].Trim());
                    _StoreNumber = header[Store_Name].Trim();

                    try
                    {
                        // A data count that is not a number, for example "-----", becomes 0, which
                        // keeps the matching item from being created below.
                        lpDataNumber = int.Parse(header[Lp_Data_Number].Trim());
                    }
                    catch
                    {
                        //"-----"等.データ件数取得エラー.
                        lpDataNumber = 0;
                    }
                    try
                    {
                        leqDataNumber = int.Parse(header[Leq_Data_Number].Trim());
                    }
                    catch
                    {
                        //"-----"等.データ件数取得エラー.
                        leqDataNumber = 0;
                    }
                    // Both item names start from the control file name without extension. When the
                    // Lv store and Leq intervals are both on, the Lp item gets "_Lv" and the Leq
                    // item "_Leq", so a control file named "A.csv" gives "A_Lv" and "A_Leq". With
                    // only one interval on, that item keeps the bare name.
                    printName = Path.GetFileNameWithoutExtension(storeName);
                    lvStoreIntervalStr = printName;

                    // Spaces are removed before the comparison with "Off", and the comparison is
                    // case sensitive.
                    if (header[Lp_Store_Interval].Replace(" ", "") != "Off"
                        && header[Leq_Measure_Interval].Replace(" ", "") != "Off")
                    {
                        printName += "_Lv";
                        lvStoreIntervalStr += "_" + StoreMeasurementMode.Leq.ToString();
                    }
                    // index holds the position of the next item, so the Leq item lands at 0 when
                    // no Lp item is created and at 1 otherwise.
                    int index = 0;
                    // The Lp item is created only when its store interval is on and the control
                    // file reports at least one Lv row.
                    if (header[Lp_Store_Interval].Replace(" ", "") != "Off" && lpDataNumber > 0)
                    {
                        AS60ConversionData a = new AS60ConversionData();
                        a.InformationData.MachineName = MachineType.VM55;
                        a.InformationData.MachineID = _IndexNumber.ToString();
                        a.InformationData.SerialNumber = serial;
                        a.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                        a.InformationData.StoreFileName = printName;
                        //データ領域は作成しない.ファイルを作成してデータを保存する.
                        _Items.Add(a);
                        // Enum.Parse throws when the channel setting does not name a VMChannel
                        // value, and the outer catch turns that into CheckOff.
                        _Items[index].InformationData.VMChannel = (VMChannel)Enum.Parse(typeof(VMChannel), Common.ReadDataNull(header[Measure_Channel_Setting]));
                        _Items[index].InformationData.AttributeFreq = "Lv";
                        _Items[index].InformationData.AttributeTime = "630 ms";
                        _Items[index].InformationData.LN1 = header[Time_Rate_1];
                        _Items[index].InformationData.LN2 = header[Time_Rate_2];
                        _Items[index].InformationData.LN3 = header[Time_Rate_3];
                        _Items[index].InformationData.LN4 = header[Time_Rate_4];
                        _Items[index].InformationData.LN5 = header[Time_Rate_5];
                        _Items[index].InformationData.MeasurementMode = StoreMeasurementMode.Lp;
                        // Both items take the Lv store interval as their sampling cycle and the
                        // Leq interval as their time setting. ConversionAutoData reads the cycle
                        // back through GetSamplingCycle and uses it as milliseconds.
                        _Items[index].InformationData.SamplingCycle = Common.ReadDataNull(header[Lp_Store_Interval]); //Lvストア間隔
                        _Items[index].InformationData.TimeSetting = Common.ReadDataNull(header[Leq_Measure_Interval]);
                        _Items[index].InformationData.StartDate = Common.DateTimeParse(header[Measure_Time_Start], true);
                        _Items[index].InformationData.EndDate = Common.DateTimeParse(header[Measure_Time_End], true);
                        _Items[index].InformationData.MeasurementTime = header[Measure_Time];
                        _Items[index].InformationData.IntervalTime = Common.ReadDataNull(header[Timer_Auto_Interval]);
                        index++;
                    }
                    // The Leq item follows the same rule, using its own interval and row count.
                    if (header[Leq_Measure_Interval].Replace(" ", "") != "Off" && leqDataNumber > 0)
                    {
                        AS60ConversionData a = new AS60ConversionData();
                        a.InformationData.MachineName = MachineType.VM55;
                        a.InformationData.MachineID = _IndexNumber.ToString();
                        a.InformationData.SerialNumber = serial;
                        a.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                        a.InformationData.StoreFileName = lvStoreIntervalStr;
                        //データ領域は作成しない.ファイルを作成してデータを保存する.
                        _Items.Add(a);
                        _Items[index].InformationData.VMChannel = (VMChannel)Enum.Parse(typeof(VMChannel), Common.ReadDataNull(header[Measure_Channel_Setting]));
                        _Items[index].InformationData.AttributeTime = "630 ms";
                        _Items[index].InformationData.LN1 = header[Time_Rate_1];
                        _Items[index].InformationData.LN2 = header[Time_Rate_2];
                        _Items[index].InformationData.LN3 = header[Time_Rate_3];
                        _Items[index].InformationData.LN4 = header[Time_Rate_4];
                        _Items[index].InformationData.LN5 = header[Time_Rate_5];
                        _Items[index].InformationData.MeasurementMode = StoreMeasurementMode.Leq;
                        _Items[index].InformationData.SamplingCycle = Common.ReadDataNull(header[Lp_Store_Interval]); //Lvストア間隔
                        _Items[index].InformationData.TimeSetting = Common.ReadDataNull(header[Leq_Measure_Interval]);
                        _Items[index].InformationData.StartDate = Common.DateTimeParse(header[Measure_Time_Start], true);
                        _Items[index].InformationData.EndDate = Common.DateTimeParse(header[Measure_Time_End], true);
                        _Items[index].InformationData.MeasurementTime = header[Measure_Time];
                        _Items[index].InformationData.IntervalTime = Common.ReadDataNull(header[Timer_Auto_Interval]);
                    }

                    // The row totals are read again without trimming and are used only for
                    // progress reporting. A value that does not parse leaves the total at 0.
                    long.TryParse(header[Lp_Data_Number], out _LpDataCount);
                    long.TryParse(header[Leq_Data_Number], out _LeqDataCount);
                    for (int i = 0; i < _Items.Count; i++)
                    {
                        // Each item gets its own temporary file name, writer and zero row count
                        // before any data file is read. DataConversion closes these writers at the
                        // end.
                        _Items[i].TemporaryFileName = _TempFileSaveName + string.Format("{0:00}", i) + ".dat";
                        _AS60VMFile[i] = new AS60ConversionWriteFile();
                        _VMDataCount[i] = 0;
                    }
                }
                catch
                {
                    // Every failure in this method surfaces as CheckOff, whatever its cause.
                    throw new StoreDataException(StoreError.CheckOff);
                }
                finally
                {
                    sr.Dispose();
                }
            }
        }

        /// <summary>
        /// 補助データの補助処理OVER用.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="index"></param>
        /// <param name="valueItem"></param>
        /// <param name="addSampling"></param>
        protected void SupDataOvrCheck(string value, int index, AS60ConversionItem valueItem, double addSampling, int itemIndex)
        {
            // Tracks one axis's over-range interval, with index 0 to 2 for X, Y and Z, using the
            // same rules as the marker tracking. A flagged cell opens or extends the interval and
            // sets the row's Over flag. A gap of more than 1 ms past the stored end emits the old
            // interval and starts a new one. Any other cell emits and closes the open interval.
            // itemIndex picks the item whose per-axis list receives the interval.
            VibrationChannel[] mode = new VibrationChannel[] { VibrationChannel.X, VibrationChannel.Y, VibrationChannel.Z };
            string work = value.Trim();
            // Only the first character after trimming is tested, so any text beginning with "O"
            // counts as over-range.
            if (work.StartsWith("O"))
            {
                if (OvrStaDateTime[index] == DateTime.MinValue)
                {
                    OvrStaDateTime[index] = valueItem.EventDateTime;
                }
                else if (OvrEndDateTime[index].AddMilliseconds(1) < valueItem.EventDateTime)
                {
                    SupDataItem mItem = new SupDataItem();
                    mItem.StartDate = OvrStaDateTime[index];
                    mItem.EndDate = OvrEndDateTime[index];
                    _Items[itemIndex].InformationData.OverDataVibrationList(mode[index]).AddItem(mItem);
                    OvrStaDateTime[index] = valueItem.EventDateTime;
                }
                // The end is stored inclusively as row time plus one cycle minus 1 ms, so a row
                // exactly one cycle later continues the same interval.
                OvrEndDateTime[index] = valueItem.EventDateTime.AddMilliseconds(addSampling);
                OvrEndDateTime[index] = OvrEndDateTime[index].AddMilliseconds(-1);
                valueItem.Supplement |= DataSup.Over;
            }
            else
            {
                // A row without the flag closes the open interval and clears both slots, so the
                // next flagged row starts fresh.
                if (OvrStaDateTime[index] != DateTime.MinValue)
                {
                    SupDataItem mItem = new SupDataItem();
                    mItem.StartDate = OvrStaDateTime[index];
                    mItem.EndDate = OvrEndDateTime[index];
                    _Items[itemIndex].InformationData.OverDataVibrationList(mode[index]).AddItem(mItem);
                    OvrStaDateTime[index] = DateTime.MinValue;
                    OvrEndDateTime[index] = DateTime.MinValue;
                }
            }
        }


        /// <summary>
        /// 補助データの補助処理UNDER用.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="index"></param>
        /// <param name="valueItem"></param>
        /// <param name="addSampling"></param>
        protected void SupDataUndCheck(string value, int index, AS60ConversionItem valueItem, double addSampling, int itemIndex)
        {
            // Works like SupDataOvrCheck, but for under-range: the row is marked with Under, and
            // intervals go to the per-axis under list.
            VibrationChannel[] mode = new VibrationChannel[] { VibrationChannel.X, VibrationChannel.Y, VibrationChannel.Z };
            string work = value.Trim();
            // Any trimmed cell text beginning with "U" counts as under-range.
            if (work.StartsWith("U"))
            {
                if (UndStaDateTime[index] == DateTime.MinValue)
                {
                    UndStaDateTime[index] = valueItem.EventDateTime;
                }
                else if (UndEndDateTime[index].AddMilliseconds(1) < valueItem.EventDateTime)
                {
                    SupDataItem mItem = new SupDataItem();
                    mItem.StartDate = UndStaDateTime[index];
                    mItem.EndDate = UndEndDateTime[index];
                    _Items[itemIndex].InformationData.UnderDataVibrationList(mode[index]).AddItem(mItem);
                    UndStaDateTime[index] = valueItem.EventDateTime;
                }
                UndEndDateTime[index] = valueItem.EventDateTime.AddMilliseconds(addSampling);
                UndEndDateTime[index] = UndEndDateTime[index].AddMilliseconds(-1);
                valueItem.Supplement |= DataSup.Under;
            }
            else
            {
                if (UndStaDateTime[index] != DateTime.MinValue)
                {
                    SupDataItem mItem = new SupDataItem();
                    mItem.StartDate = UndStaDateTime[index];
                    mItem.EndDate = UndEndDateTime[index];
                    _Items[itemIndex].InformationData.UnderDataVibrationList(mode[index]).AddItem(mItem);
                    UndStaDateTime[index] = DateTime.MinValue;
                    UndEndDateTime[index] = DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// 変換の最後に一度だけ実行する
        /// </summary>
        protected void SupDataLastCheck(int dIndex)
        {
            // Emits every interval still open after an item's last file: per axis for over and
            // under, and per marker for Lp items. Under and marker slots are reset after emitting.
            // All slots are reset again by IniDateTime before the next item.
            VibrationChannel[] mode = new VibrationChannel[] { VibrationChannel.X, VibrationChannel.Y, VibrationChannel.Z };
            for (int i = 0; i < mode.Length; i++)
            {
                //OVER
                if (OvrStaDateTime[i] != DateTime.MinValue)
                {
                    SupDataItem mItem = new SupDataItem();
                    mItem.StartDate = OvrStaDateTime[i];
                    mItem.EndDate = OvrEndDateTime[i];
                    //軸設定追加
                    _Items[dIndex].InformationData.OverDataVibrationList(mode[i]).AddItem(mItem);
                }

                //UNDER
                if (UndStaDateTime[i] != DateTime.MinValue)
                {
                    SupDataItem mItem = new SupDataItem();
                    mItem.StartDate = UndStaDateTime[i];
                    mItem.EndDate = UndEndDateTime[i];
                    //軸設定追加
                    _Items[dIndex].InformationData.UnderDataVibrationList(mode[i]).AddItem(mItem);
                    UndStaDateTime[i] = DateTime.MinValue;
                    UndEndDateTime[i] = DateTime.MinValue;
                }
            }

            //マーカーデータは後から開始、終了を修正する為に、全データ保存後に代入する.
            //LeqとLPで値が入っているかいないかを識別する
            if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
            {
                //マーカー
                for (int markerSetCount = 0; markerSetCount < MrkStaDateTime.Length; markerSetCount++)
                {
                    // Marker intervals can exist only for Lp items, since only Lp rows are scanned
                    // for markers.
                    if (MrkStaDateTime[markerSetCount] != DateTime.MinValue)
                    {
                        SupDataItem mItem = new SupDataItem();
                        mItem.StartDate = MrkStaDateTime[markerSetCount];
                        mItem.EndDate = MrkEndDateTime[markerSetCount];
                        switch (markerSetCount)
                        {
                            case 0:
                                _Items[dIndex].InformationData.Marker1List.AddItem(mItem);
                                break;
                            case 1:
                                _Items[dIndex].InformationData.Marker2List.AddItem(mItem);
                                break;
                        }
                        MrkStaDateTime[markerSetCount] = DateTime.MinValue;
                        MrkEndDateTime[markerSetCount] = DateTime.MinValue;
                    }
                }
            }
        }

        /// <summary>
        /// 保存ファイル名用.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private string GetStoreFileName(int index, StoreMeasurementMode mode)
        {
            // Names are relative to the store folder. index is zero-based while the file number is
            // one-based: with _IndexNumber 5, store name "S" and index 0, the Lp name is
            // "Auto_Lv\VM_005_VLM_Lv _S_0001.rnd", with a space after "Lv" as in the pattern, and
            // the Leq name is "Auto_Leq\VM_005_VLM_Leq_S_0001.rnd".
            if (mode == StoreMeasurementMode.Lp)
            {
                //Lp用
                return string.Format("Auto_Lv\\VM_{0:000}_VLM_Lv _{1}_{2:D04}.rnd", _IndexNumber, _StoreNumber, index + 1);
            }
            else
            {
                //Leq用
                return string.Format("Auto_Leq\\VM_{0:000}_VLM_Leq_{1}_{2:D04}.rnd", _IndexNumber, _StoreNumber, index + 1);
            }
        }

        /// <summary>
        /// 保存データを取得する.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="valueAdd"></param>
        protected virtual void GetDataKind(AS60ConversionInformation Info, DataKind[] value, DataAdditionKind[] valueAdd, ApplicationType appType)
        {
            // Fills the two arrays in parallel, channel-major: for each channel in order, one
            // entry per measurement kind. Lp gives 6 × 4 = 24 entries and Leq gives 6 × 8 = 48,
            // which is _KIND_MAX, so in Lp mode the entries past 24 keep their default values.
            List<DataAdditionKind> octaveChList = new List<DataAdditionKind>();
            // The channel order matches the order in which ConversionAutoData adds values for the
            // same application type. VM_54 lists all Lv axes before the Lva axes; other types pair
            // each axis's Lv and Lva.
            if (appType == ApplicationType.VM_54)
            {
                //VM_54はAD_ST11比較用として出力する.
                octaveChList.Add(DataAdditionKind.Lvx);
                octaveChList.Add(DataAdditionKind.Lvy);
                octaveChList.Add(DataAdditionKind.Lvz);
                octaveChList.Add(DataAdditionKind.Lvax);
                octaveChList.Add(DataAdditionKind.Lvay);
                octaveChList.Add(DataAdditionKind.Lvaz);
            }
            else
            {
                //VM_55の場合は、Lvが必ずペアでないといけないためこのような順番で処理する。
                octaveChList.Add(DataAdditionKind.Lvx);
                octaveChList.Add(DataAdditionKind.Lvax);
                octaveChList.Add(DataAdditionKind.Lvy);
                octaveChList.Add(DataAdditionKind.Lvay);
                octaveChList.Add(DataAdditionKind.Lvz);
                octaveChList.Add(DataAdditionKind.Lvaz);
            }

            // The kinds follow the column order of the DataTypePair tables. Any mode other than Lp
            // or Leq throws NonFile.
            List<DataKind> measModeList = new List<DataKind>();
            if (Info.MeasurementMode == StoreMeasurementMode.Lp)
            {
                //LPLP
                measModeList.Add(DataKind.Lv);
                measModeList.Add(DataKind.Leq);
                measModeList.Add(DataKind.Lmax);
                measModeList.Add(DataKind.Lmin);
            }
            else if (Info.MeasurementMode == StoreMeasurementMode.Leq)
            {
                //LEQ
                measModeList.Add(DataKind.Leq);
                measModeList.Add(DataKind.Lmax);
                measModeList.Add(DataKind.Lmin);
                measModeList.Add(DataKind.LN1);
                measModeList.Add(DataKind.LN2);
                measModeList.Add(DataKind.LN3);
                measModeList.Add(DataKind.LN4);
                measModeList.Add(DataKind.LN5);
            }
            else
            {
                //エラー
                throw new StoreDataException(StoreError.NonFile);
            }
            // For Lp, entry 0 is Lv with Lvx, entry 3 is Lmin with Lvx, and entry 4 is Lv with the
            // second channel of the list: Lvy for VM_54, Lvax otherwise.
            int count = 0;
            for (int i = 0; i < octaveChList.Count; i++)
            {
                for (int j = 0; j < measModeList.Count; j++)
                {
                    value[count] = measModeList[j];
                    valueAdd[count] = octaveChList[i];
                    count++;
                }
            }
        }

        //使用しない軸データの削除.
        private void CheckChannelAutoValid(int dIndex)
        {
            // Removes the data items of axes not selected by the channel setting. For X it drops
            // the Y and Z entries, both Lv and Lva, and Y and Z work the same way. Any other
            // setting leaves every item in place.
            int i;
            int counter = _Items[dIndex].InformationData.DataItem.Count;
            bool invalidFlg;

            // The loop runs from the end, so RemoveAt never shifts an index that has not been
            // visited yet.
            for (i = counter - 1; 0 <= i; i--)
            {
                invalidFlg = false;
                switch (_Items[dIndex].InformationData.VMChannel)
                {
                    case VMChannel.X:
                        if (_Items[dIndex].InformationData.DataItem.Items[i].Octave == DataAdditionKind.Lvy
                            || _Items[dIndex].InformationData.DataItem.Items[i].Octave == DataAdditionKind.Lvay
                            || _Items[dIndex].InformationData.DataItem.Items[i].Octave == DataAdditionKind.Lvz
                            || _Items[dIndex].InformationData.DataItem.Items[i].Octave == DataAdditionKind.Lvaz)
                        {
                            invalidFlg = true;
                        }
                        break;
                    case VMChannel.Y:
                        if (_Items[dIndex].InformationData.DataItem.Items[i].Octave == DataAdditionKind.Lvx
                            || _Items[dIndex].InformationData.DataItem.Items[i].Octave == DataAdditionKind.Lvax
                            || _Items[dIndex].InformationData.DataItem.Items[i].Octave == DataAdditionKind.Lvz
                            || _Items[dIndex].InformationData.DataItem.Items[i].Octave == DataAdditionKind.Lvaz)
                        {
                            invalidFlg = true;
                        }
                        break;
                    case VMChannel.Z:
                        if (_Items[dIndex].InformationData.DataItem.Items[i].Octave == DataAdditionKind.Lvx
                            || _Items[dIndex].InformationData.DataItem.Items[i].Octave == DataAdditionKind.Lvax
                            || _Items[dIndex].InformationData.DataItem.Items[i].Octave == DataAdditionKind.Lvy
                            || _Items[dIndex].InformationData.DataItem.Items[i].Octave == DataAdditionKind.Lvay)
                        {
                            invalidFlg = true;
                        }
                        break;
                }

                if (invalidFlg)
                {
                    //AddItemを通してDataItem.Itemsにデータを保存している為、
                    //RemoveAtも同じ.
                    _Items[dIndex].InformationData.DataItem.Items.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Column positions of a Leq data row: address, start time and measurement time, then, for
        /// each axis X, Y and Z, eight Lv columns, eight Lva columns and the over and under flags.
        /// That makes 18 columns per axis, so X_Over is column 19 and the last column, Z_Under, is
        /// 56.
        /// </summary>
        private enum LeqData
        {
            Address,
            Start_Time,
            Measurement_Time,
            X_Lveq,
            X_Lvmax,
            X_Lvmin,
            X_LvN1,
            X_LvN2,
            X_LvN3,
            X_LvN4,
            X_LvN5,
            X_Lvaeq,
            X_Lvamax,
            X_Lvamin,
            X_LvaN1,
            X_LvaN2,
            X_LvaN3,
            X_LvaN4,
            X_LvaN5,
            X_Over,
            X_Under,
            Y_Lveq,
            Y_Lvmax,
            Y_Lvmin,
            Y_LvN1,
            Y_LvN2,
            Y_LvN3,
            Y_LvN4,
            Y_LvN5,
            Y_Lvaeq,
            Y_Lvamax,
            Y_Lvamin,
            Y_LvaN1,
            Y_LvaN2,
            Y_LvaN3,
            Y_LvaN4,
            Y_LvaN5,
            Y_Over,
            Y_Under,
            Z_Lveq,
            Z_Lvmax,
            Z_Lvmin,
            Z_LvN1,
            Z_LvN2,
            Z_LvN3,
            Z_LvN4,
            Z_LvN5,
            Z_Lvaeq,
            Z_Lvamax,
            Z_Lvamin,
            Z_LvaN1,
            Z_LvaN2,
            Z_LvaN3,
            Z_LvaN4,
            Z_LvaN5,
            Z_Over,
            Z_Under
        }

        /// <summary>
        /// Column positions of an Lp data row: address and start time, then, per axis, Lv, Leq, max
        /// and min for Lv and for Lva, plus over and under. That makes 10 columns per axis,
        /// followed by the two marker columns at 32 and 33.
        /// </summary>
        private enum LvData
        {
            Address,
            Start_Time,
            X_Lv,
            X_Lveq,
            X_Lvmax,
            X_Lvmin,
            X_Lva,
            X_Lvaeq,
            X_Lvamax,
            X_Lvamin,
            X_Over,
            X_Under,
            Y_Lv,
            Y_Lveq,
            Y_Lvmax,
            Y_Lvmin,
            Y_Lva,
            Y_Lvaeq,
            Y_Lvamax,
            Y_Lvamin,
            Y_Over,
            Y_Under,
            Z_Lv,
            Z_Lveq,
            Z_Lvmax,
            Z_Lvmin,
            Z_Lva,
            Z_Lvaeq,
            Z_Lvamax,
            Z_Lvamin,
            Z_Over,
            Z_Under,
            Marker_1,
            Marker_2
        }
    }
}
