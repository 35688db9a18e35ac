/*
 * Converts one VX55RT store folder into the application's conversion files. DataConversion first
 * calls ConversionHeader on the store file. That reads the key/value header and creates up to two
 * conversion items, one for level (Lp) data and one for Leq data, each with a temporary file name,
 * a writer and a row counter. It then walks each item's numbered .rnd files in order, passing each
 * file to ConversionAuto1Data (one CSV row per sample) or ConversionAuto2Data (multi-line Leq
 * blocks). GetLpDataKind and GetLeqDataKind set the order of each item's data items, and the
 * readers must add their values in exactly that order. LastDateTime, the marker run times and the
 * counters are inherited from VM55Conversion and carry over from one file to the next, so the
 * steps must run in the order DataConversion uses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SpreadsheetGear;


namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// VX55専用の変換クラス
    /// </summary>
    public class VX55RTConversion : VM55Conversion
    {
        #region 定数

        /// <summary>
        /// ファイル書き込み件数
        /// </summary>
        protected const int WriteCount = 1800;

        /// <summary>
        /// オクターブモード名
        /// </summary>
        protected const string Analysis_Mode = "Octave Mode";

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VX55RTConversion()
        {
            // 一時ファイルの取得名
            _TempFileSaveName = Path.Combine(SystemFolderReplace.Instance().TempFolder, "VX55RTTemp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));            
        }

        #endregion

        // VM-55Raw
        
        private enum LeqData
        {
            /// <summary>
            /// Column positions in each data row of a Leq block read by ConversionAuto2Data. Column
            /// 0 is the row title, then 25 columns per channel: level, acceleration level and 23
            /// third-octave bands X_1..X_160. X uses 1–25, Y uses 26–50 and Z uses 51–75.
            /// </summary>
            Title = 0,          // 1列目のタイトル

            /// <summary>
            /// ConversionAuto2Data reads X_Lv through X_160 inclusive, so adding or moving a member
            /// here changes how many values each row yields for X.
            /// </summary>
            X_Lv = 1,           // X-チャンネル振動レベル振動レベル
            X_Lva = 2,          // X-チャンネル振動加速度レベル
            X_1 = 3,            // X-チャンネル1/3オクターブ
            X_1_25 = 4,
            X_1_6 = 5,
            X_2 = 6,
            X_2_5 = 7,
            X_3_15 = 8,
            X_4 = 9,
            X_5 = 10,
            X_6_3 = 11,
            X_8 = 12,
            X_10 = 13,
            X_12_5 = 14,
            X_16 = 15,
            X_20 = 16,
            X_25 = 17,
            X_31_5 = 18,
            X_40 = 19,
            X_50 = 20,
            X_63 = 21,
            X_80 = 22,
            X_100 = 23,
            X_125 = 24,
            X_160 = 25,

            /// <summary>
            /// The Y block starts right after X_160. The ranges must stay contiguous because the
            /// reader loops from Y_Lv to Y_160 by integer value.
            /// </summary>
            Y_Lv = 26,          // Y-チャンネル振動レベル
            Y_Lva = 27,         // Y-チャンネル振動加速度レベル
            Y_1 = 28,           // Y-チャンネル1/3オクターブ
            Y_1_25 = 29,
            Y_1_6 = 30,
            Y_2 = 31,
            Y_2_5 = 32,
            Y_3_15 = 33,
            Y_4 = 34,
            Y_5 = 35,
            Y_6_3 = 36,
            Y_8 = 37,
            Y_10 = 38,
            Y_12_5 = 39,
            Y_16 = 40,
            Y_20 = 41,
            Y_25 = 42,
            Y_31_5 = 43,
            Y_40 = 44,
            Y_50 = 45,
            Y_63 = 46,
            Y_80 = 47,
            Y_100 = 48,
            Y_125 = 49,
            Y_160 = 50,

            /// <summary>
            /// The Z block ends at Z_160 (75), which is the last column the reader touches in a
            /// data row.
            /// </summary>
            Z_Lv = 51,          // Z-チャンネル振動レベル
            Z_Lva = 52,         // Z-チャンネル振動加速度レベル
            Z_1 = 53,           // Z-チャンネル1/3オクターブ
            Z_1_25 = 54,
            Z_1_6 = 55,
            Z_2 = 56,
            Z_2_5 = 57,
            Z_3_15 = 58,
            Z_4 = 59,
            Z_5 = 60,
            Z_6_3 = 61,
            Z_8 = 62,
            Z_10 = 63,
            Z_12_5 = 64,
            Z_16 = 65,
            Z_20 = 66,
            Z_25 = 67,
            Z_31_5 = 68,
            Z_40 = 69,
            Z_50 = 70,
            Z_63 = 71,
            Z_80 = 72,
            Z_100 = 73,
            Z_125 = 74,
            Z_160 = 75,
        }

        /// <summary>
        /// 各データ指定列
        /// </summary>
        DataTypePair[] Leq_Lv_X = { 
                                      new DataTypePair((int)LvData.X_Lv, DataKind.Lv),
                                      new DataTypePair((int)LvData.X_Lveq, DataKind.Leq),
                                      new DataTypePair((int)LvData.X_Lvmax, DataKind.Lmax),
                                      new DataTypePair((int)LvData.X_Lvmin, DataKind.Lmin),
                                  };
        /// <summary>
        /// Y counterparts of the four level columns. They are read in array order, which matches
        /// the Lv, Leq, Lmax, Lmin order that GetLpDataKind lists.
        /// </summary>
        DataTypePair[] Leq_Lv_Y = { 
                                      new DataTypePair((int)LvData.Y_Lv, DataKind.Lv),
                                      new DataTypePair((int)LvData.Y_Lveq, DataKind.Leq),
                                      new DataTypePair((int)LvData.Y_Lvmax, DataKind.Lmax),
                                      new DataTypePair((int)LvData.Y_Lvmin, DataKind.Lmin),
                                  };
        /// <summary>
        /// Z counterparts, read in the same order for channel index 2.
        /// </summary>
        DataTypePair[] Leq_Lv_Z = { 
                                      new DataTypePair((int)LvData.Z_Lv, DataKind.Lv),
                                      new DataTypePair((int)LvData.Z_Lveq, DataKind.Leq),
                                      new DataTypePair((int)LvData.Z_Lvmax, DataKind.Lmax),
                                      new DataTypePair((int)LvData.Z_Lvmin, DataKind.Lmin),
                                  };

        // VM-55Vpow
        private enum LvData
        {
            /// <summary>
            /// Column positions in one Lp row read by ConversionAuto1Data. After the measurement
            /// number and start time, each channel takes 33 columns: four level statistics, four
            /// acceleration statistics, 23 octave bands and the over and under flags. X uses 2–34,
            /// Y 35–67 and Z 68–100; the two marker columns follow.
            /// </summary>
            Address = 0,     // 測定番号
            /// <summary>
            /// Parsed into each row's EventDateTime. Gap filling, EndDate and marker runs are all
            /// timed from this value.
            /// </summary>
            Start_Time = 1,     // レベル測定開始時刻
            X_Lv = 2,           // X-チャンネル振動レベル振動レベル
            X_Lveq = 3,         // X-チャンネル振動レベル等価振動レベル
            X_Lvmax = 4,        // X-チャンネル振動レベル最大振動レベル
            X_Lvmin = 5,        // X-チャンネル振動レベル最小振動レベル
            X_Lva = 6,          // X-チャンネル振動加速度レベル
            X_Lvaeq = 7,        // X-チャンネル振動加速度レベル等価振動レベル
            X_Lvamax = 8,       // X-チャンネル振動加速度レベル最大振動レベル
            X_Lvamin = 9,       // X-チャンネル振動加速度レベル最小振動レベル
            /// <summary>
            /// X_1 is 10, the literal start index of the X octave loop in ConversionAuto1Data. Y_1
            /// (43) and Z_1 (76) match the other two literals there, so any renumbering here must
            /// be copied to those loops.
            /// </summary>
            X_1 = 10,           // X-チャンネル1/3オクターブ
            X_1_25 = 11,        // X-チャンネル1/3オクターブ
            X_1_6 = 12,         // X-チャンネル1/3オクターブ
            X_2 = 13,           // X-チャンネル1/3オクターブ
            X_2_5 = 14,         // X-チャンネル1/3オクターブ
            X_3_15 = 15,        // X-チャンネル1/3オクターブ
            X_4 = 16,           // X-チャンネル1/3オクターブ
            X_5 = 17,           // X-チャンネル1/3オクターブ
            X_6_3 = 18,         // X-チャンネル1/3オクターブ
            X_8 = 19,           // X-チャンネル1/3オクターブ
            X_10 = 20,          // X-チャンネル1/3オクターブ
            X_12_5 = 21,        // X-チャンネル1/3オクターブ
            X_16 = 22,          // X-チャンネル1/3オクターブ
            X_20 = 23,          // X-チャンネル1/3オクターブ
            X_25 = 24,          // X-チャンネル1/3オクターブ
            X_31_5 = 25,        // X-チャンネル1/3オクターブ
            X_40 = 26,          // X-チャンネル1/3オクターブ
            X_50 = 27,          // X-チャンネル1/3オクターブ
            X_63 = 28,          // X-チャンネル1/3オクターブ
            X_80 = 29,          // X-チャンネル1/3オクターブ
            X_100 = 30,         // X-チャンネル1/3オクターブ
            X_125 = 31,         // X-チャンネル1/3オクターブ
            X_160 = 32,         // X-チャンネル1/3オクターブ
            /// <summary>
            /// The flag text is passed unparsed to SupDataOvrCheck and SupDataUndCheck with channel
            /// index 0.
            /// </summary>
            X_Over = 33,        // X-チャンネルオーバーフラグ
            X_Under = 34,       // X-チャンネルアンダーフラグ
            Y_Lv = 35,          // 振動レベル振動レベル
            Y_Lveq = 36,        // Y-チャンネル振動レベル等価振動レベル
            Y_Lvmax = 37,       // Y-チャンネル振動レベル最大振動レベル
            Y_Lvmin = 38,       // Y-チャンネル振動レベル最小振動レベル
            Y_Lva = 39,         // 加速度レベル振動加速度レベル
            Y_Lvaeq = 40,       // Y-チャンネル振動加速度レベル等価振動レベル
            Y_Lvamax = 41,      // Y-チャンネル振動加速度レベル最大振動レベル
            Y_Lvamin = 42,      // Y-チャンネル振動加速度レベル最小振動レベル
            Y_1 = 43,           // Y-チャンネル1/3オクターブ
            Y_1_25 = 44,        // Y-チャンネル1/3オクターブ
            Y_1_6 = 45,
            Y_2 = 46,
            Y_2_5 = 47,
            Y_3_15 = 48,
            Y_4 = 49,
            Y_5 = 50,
            Y_6_3 = 51,
            Y_8 = 52,
            Y_10 = 53,
            Y_12_5 = 54,
            Y_16 = 55,
            Y_20 = 56,
            Y_25 = 57,
            Y_31_5 = 58,
            Y_40 = 59,
            Y_50 = 60,
            Y_63 = 61,
            Y_80 = 62,
            Y_100 = 63,
            Y_125 = 64,
            Y_160 = 65,
            /// <summary>
            /// Y flags are passed with channel index 1.
            /// </summary>
            Y_Over = 66,        // Y-チャンネルオーバーフラグ 加速度オーバーフラグ
            Y_Under = 67,       // Y-チャンネルアンダーフラグ 加速度アンダーフラグ
            Z_Lv = 68,          // Z-チャンネル振動レベル振動レベル
            Z_Lveq = 69,        // Z-チャンネル振動レベル等価振動レベル
            Z_Lvmax = 70,       // Z-チャンネル振動レベル最大振動レベル
            Z_Lvmin = 71,       // Z-チャンネル振動レベル最小振動レベル
            Z_Lva = 72,         // Z-チャンネル加速度レベル
            Z_Lvaeq = 73,       // Z-チャンネル振動加速度レベル等価振動レベル
            Z_Lvamax = 74,      // Z-チャンネル振動加速度レベル最大振動レベル
            Z_Lvamin = 75,      // Z-チャンネル振動加速度レベル最小振動レベル
            Z_1 = 76,           // Z-チャンネル1/3オクターブ
            Z_1_25 = 77,
            Z_1_6 = 78,
            Z_2 = 79,
            Z_2_5 = 80,
            Z_3_15 = 81,
            Z_4 = 82,
            Z_5 = 83,
            Z_6_3 = 84,
            Z_8 = 85,
            Z_10 = 86,
            Z_12_5 = 87,
            Z_16 = 88,
            Z_20 = 89,
            Z_25 = 90,
            Z_31_5 = 91,
            Z_40 = 92,
            Z_50 = 93,
            Z_63 = 94,
            Z_80 = 95,
            Z_100 = 96,
            Z_125 = 97,
            Z_160 = 98,
            /// <summary>
            /// Z flags are passed with channel index 2.
            /// </summary>
            Z_Over = 99,        // Z-チャンネルオーバーフラグ チャンネルオーバーフラグ
            Z_Under = 100,      // Z-チャンネルアンダーフラグ チャンネルアンダーフラグ
            /// <summary>
            /// A marker column counts as set when its trimmed text starts with the marker's own
            /// digit: "1" for Marker_1, "2" for Marker_2.
            /// </summary>
            Marker_1 = 101,     // マーカー1,2
            Marker_2 = 102,
        }

        /// <summary>
        /// Acceleration-level columns for X (6–9). ConversionAuto1Data stores them under the Lvax
        /// addition kind right after the four Lv values, as GetLpDataKind lists them.
        /// </summary>
        DataTypePair[] Leq_Lva_X = { 
                                      new DataTypePair((int)LvData.X_Lva, DataKind.Lv),
                                      new DataTypePair((int)LvData.X_Lvaeq, DataKind.Leq),
                                      new DataTypePair((int)LvData.X_Lvamax, DataKind.Lmax),
                                      new DataTypePair((int)LvData.X_Lvamin, DataKind.Lmin),
                                  };
        /// <summary>
        /// Y acceleration-level columns 39–42, stored under Lvay.
        /// </summary>
        DataTypePair[] Leq_Lva_Y = { 
                                      new DataTypePair((int)LvData.Y_Lva, DataKind.Lv),
                                      new DataTypePair((int)LvData.Y_Lvaeq, DataKind.Leq),
                                      new DataTypePair((int)LvData.Y_Lvamax, DataKind.Lmax),
                                      new DataTypePair((int)LvData.Y_Lvamin, DataKind.Lmin),
                                  };
        /// <summary>
        /// Z acceleration-level columns 72–75, stored under Lvaz.
        /// </summary>
        DataTypePair[] Leq_Lva_Z = { 
                                      new DataTypePair((int)LvData.Z_Lva, DataKind.Lv),
                                      new DataTypePair((int)LvData.Z_Lvaeq, DataKind.Leq),
                                      new DataTypePair((int)LvData.Z_Lvamax, DataKind.Lmax),
                                      new DataTypePair((int)LvData.Z_Lvamin, DataKind.Lmin),
                                  };
        /// <summary>
        ///　変換
        /// </summary>
        /// <param name="storeName">保存データ名</param>
        /// <returns>成功、失敗</returns>
        public override bool DataConversion(string storeName, ApplicationType appType)
        {
            // Holds the result of the most recent reader call; that value is returned.
            bool ret = false;
            // Must run first. It fills _Items, _AS60VMFile and _VMDataCount, which every step
            // below indexes by item, and it throws StoreDataException(CheckOff) if the header
            // cannot be read.
            ConversionHeader(storeName);
            // Numbered file names are appended directly to this path, so a trailing backslash is
            // added when it is missing.
            string sPath = Path.GetDirectoryName(storeName);
            if (!sPath.EndsWith(@"\"))
                sPath += @"\";
            try
            {
                // Items are in the order ConversionHeader added them (Lp first when present), and
                // each has its own file series.
                for (int j = 0; j < _Items.Count; j++)
                {
                    IniDateTime();
                    // Files are tried from index 0 upward. Readers do not reset LastDateTime or
                    // the marker times, so gaps and marker runs carry across file boundaries
                    // within a series.
                    for (int index = 0; index < FileMaxCount; index++)
                    {
                        // Index 0 maps to the suffix 0001; GetStoreFileName picks the Lp or Leq
                        // subfolder from the item's mode.
                        string fileName = sPath + GetStoreFileName(index, _Items[j].InformationData.MeasurementMode);

                        if (File.Exists(fileName))
                        {
                            // Lp items hold one CSV row per sample; every other mode is read as
                            // Leq blocks.
                            if (_Items[j].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                            {
                                // A true result ends the series after SupDataLastCheck; a false
                                // one moves on to the next numbered file.
                                if ((ret = ConversionAuto1Data(fileName, j, index, appType)) == true)
                                {
                                    SupDataLastCheck(j);
                                    break;
                                }
                                else
                                    continue;
                            }
                            else
                            {
                                if ((ret = ConversionAuto2Data(fileName, j, index, appType)) == true)
                                {
                                    SupDataLastCheck(j);
                                    break;
                                }
                                else
                                    continue;
                            }
                        }
                        else
                        {
                            // A missing first file means the item has no data and aborts the
                            // conversion. A missing later file is the normal end of the series, so
                            // SupDataLastCheck runs and the next item starts.
                            if (index == 0)
                                throw new StoreDataException(StoreError.NonFile);
                            else
                            {
                                SupDataLastCheck(j);
                                break;
                            }
                        }
                    }
                }
                // The wave header is looked up in the WAVE subfolder by store number and is
                // converted only when that file exists.
                string waveFileName = sPath + @"\WAVE\Wave_" + _StoreNumber + ".rwh";

                if (File.Exists(waveFileName))
                {
                    ConversionWaveHeader(waveFileName);
                }
            }
            finally
            {
                // This block runs even after an exception. With no items it throws NonFile, which
                // replaces any exception already in flight.
                if (_Items.Count == 0)
                    throw new StoreDataException(StoreError.NonFile);
                for (int j = 0; j < _Items.Count; j++)
                {
                    // The accumulated row total is passed to DataCountReWrite only when rows were
                    // written. Every writer is closed either way.
                    if (_VMDataCount[j] > 0)
                        _AS60VMFile[j].DataCountReWrite(_VMDataCount[j]);
                    _AS60VMFile[j].Close();
                }
            }
            // The last reader result, or false if no reader ran.
            return ret;
        }
        /// <summary>
        ///　自動1レベルデータ変換
        /// </summary>
        /// <param name="storeName">保存データ名</param>
        /// <returns>成功、失敗</returns>
        private bool ConversionAuto1Data(string storeName, int dIndex, int fIndex, ApplicationType appType)
        {
            string strData;
            double samplingTime_ms;

            // end is what the method returns. write records whether this call has already opened
            // the output through SaveToFile.
            bool end = false;
            bool write = false;
            // Counts rows handled without an exception. Zero at the end makes the finally block
            // throw NonFile.
            int count = 0;

            // The data item list is built only for the first file, because later files of the same
            // item reuse it.
            if (fIndex == 0)
                GetLpDataKind(_Items[dIndex].InformationData);

            // Gap filling is switched on only for Lp items whose GetIntervalTime is positive.
            bool fillflug = false;    //抜けた時間に挿入を行う
            if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
            {
                if (_Items[dIndex].InformationData.GetIntervalTime > 0)
                    fillflug = true;
            }

            StreamReader sr = new StreamReader(storeName);

            // The sampling cycle in milliseconds sets fill spacing, MeasTime, EndDate and marker
            // end times.
            samplingTime_ms = _Items[dIndex].InformationData.GetSamplingCycle;

            try
            {
                // The first two lines of each file are headers and are skipped.
                sr.ReadLine();
                sr.ReadLine();
                while ((strData = sr.ReadLine()) != null)
                {
                    try
                    {
                        // Progress is reported as rows already written plus rows still buffered,
                        // against the header's total Lp row count.
                        StoreProcessing(ProcessType.FileRead, _VMDataCount[dIndex] + _Items[dIndex].Count, _LpDataCount);

                        AS60ConversionItem item = new AS60ConversionItem();
                        string[] sArray = strData.Split(',');

                        item.EventDateTime = Common.DateTimeParse(sArray[(int)LvData.Start_Time], true);
                        // LastDateTime stays at DateTime.MinValue until a row has been stored, so
                        // the very first row never triggers filling.
                        if (fillflug && LastDateTime != DateTime.MinValue)
                        {
                            TimeSpan span = item.EventDateTime - LastDateTime;
                            DateTime tmpDateTime = LastDateTime;
                            if (span.TotalMilliseconds > samplingTime_ms)
                            {
                                // Example: with a 100 ms cycle and the previous row at
                                // 10:00:00.000, a row at 10:00:00.350 gives 350/100 = 3.5,
                                // truncated to 3, minus 1 = 2 fill rows, at .100 and .200. A gap
                                // of one cycle or less adds none.
                                int fillcount = (int)(span.TotalMilliseconds / samplingTime_ms) - 1;
                                for (int i = 0; i < fillcount; i++)
                                {
                                    // Fill rows take TimeSpan.MinValue as MeasTime and
                                    // float.MinValue for every configured data item, so the time
                                    // slot exists without a measured value.
                                    AS60ConversionItem fillitem = new AS60ConversionItem();
                                    tmpDateTime = tmpDateTime.AddMilliseconds(samplingTime_ms);
                                    fillitem.EventDateTime = tmpDateTime;
                                    fillitem.MeasTime = TimeSpan.MinValue;
                                    foreach (CalcItemsBase fitem in _Items[dIndex].InformationData.DataItem.Items)
                                        fillitem.Add(fitem.Index, fitem.Octave, float.MinValue);

                                    _Items[dIndex].AddItem(fillitem);
                                    // This repeats the flush done after real rows, because one
                                    // long gap can add more than WriteCount fill rows at once.
                                    if (_Items[dIndex].Count > WriteCount && _Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        // Only the first flush of the first file records the start
                                        // date from the oldest buffered row and opens the output.
                                        // SaveToFile receives the data type, the item count and
                                        // the current row count, and a false result aborts with
                                        // NonFile.
                                        if (fIndex == 0 && write == false)
                                        {
                                            _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;

                                            if (_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName, _Items[dIndex].InformationData.DataType,
                                                _Items[dIndex].InformationData.DataItem.Count, _Items[dIndex].Count) == false)
                                                throw new StoreDataException(StoreError.NonFile);

                                            write = true;
                                        }
                                        // _VMDataCount holds the running total of rows written for
                                        // this item; DataConversion later passes it to
                                        // DataCountReWrite.
                                        _VMDataCount[dIndex] += _Items[dIndex].Count;
                                        for (int k = 0; k < _Items[dIndex].Count; k++)
                                            _AS60VMFile[dIndex].WriteItem(_Items[dIndex][k]);
                                        _AS60VMFile[dIndex].Flush();

                                        // Clearing after every write keeps the buffer at no more
                                        // than WriteCount + 1 rows.
                                        _Items[dIndex].Clear();
                                    }
                                }
                            }
                        }

                        // Each real row is stamped with one sampling cycle as its measured time.
                        item.MeasTime = TimeSpan.FromMilliseconds(_Items[dIndex].InformationData.GetSamplingCycle);

                        // Collects every parsed value so the row can be checked afterwards for a
                        // reading with no real value.
                        List<float> datalist = new List<float>();
                        // Values are added per channel in the order GetLpDataKind lists them: four
                        // Lv statistics, four Lva statistics, then the octave bands. A channel
                        // that is not valid adds nothing and its columns are ignored.
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                        {
                            foreach (DataTypePair data in Leq_Lv_X)
                            {
                                float value = Common.SingleParse(sArray[data.ItemIndex]);
                                item.Add(data.ItemDataKind, DataAdditionKind.Lvx, value);
                                datalist.Add(value);
                            }
                            foreach (DataTypePair data in Leq_Lva_X)
                            {
                                float value = Common.SingleParse(sArray[data.ItemIndex]);
                                item.Add(data.ItemDataKind, DataAdditionKind.Lvax, value);
                                datalist.Add(value);
                            }
                            // 10 is LvData.X_1, the first octave column. The band count comes from
                            // CommonConst.Oct3_VX55RTList_X, so it has to fit within X_1..X_160.
                            int top = 10;
                            for (int i = 0; i < CommonConst.Oct3_VX55RTList_X.Length; i++)
                            {
                                float value = Common.SingleParse(sArray[top + i]);
                                item.Add(DataKind.Lv, CommonConst.Oct3_VX55RTList_X[i], value);
                                datalist.Add(value);
                            }
                        }
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                        {
                            foreach (DataTypePair data in Leq_Lv_Y)
                            {
                                float value = Common.SingleParse(sArray[data.ItemIndex]);
                                item.Add(data.ItemDataKind, DataAdditionKind.Lvy, value);
                                datalist.Add(value);
                            }
                            foreach (DataTypePair data in Leq_Lva_Y)
                            {
                                float value = Common.SingleParse(sArray[data.ItemIndex]);
                                item.Add(data.ItemDataKind, DataAdditionKind.Lvay, value);
                                datalist.Add(value);
                            }
                            // 43 is LvData.Y_1, the first Y octave column.
                            int top = 43;
                            for (int i = 0; i < CommonConst.Oct3_VX55RTList_Y.Length; i++)
                            {
                                float value = Common.SingleParse(sArray[top + i]);
                                item.Add(DataKind.Lv, CommonConst.Oct3_VX55RTList_Y[i], value);
                                datalist.Add(value);
                            }
                        }
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                        {
                            foreach (DataTypePair data in Leq_Lv_Z)
                            {
                                float value = Common.SingleParse(sArray[data.ItemIndex]);
                                item.Add(data.ItemDataKind, DataAdditionKind.Lvz, value);
                                datalist.Add(value);
                            }
                            foreach (DataTypePair data in Leq_Lva_Z)
                            {
                                float value = Common.SingleParse(sArray[data.ItemIndex]);
                                item.Add(data.ItemDataKind, DataAdditionKind.Lvaz, value);
                                datalist.Add(value);
                            }
                            // 76 is LvData.Z_1, the first Z octave column.
                            int top = 76;
                            for (int i = 0; i < CommonConst.Oct3_VX55RTList_Z.Length; i++)
                            {
                                float value = Common.SingleParse(sArray[top + i]);
                                item.Add(DataKind.Lv, CommonConst.Oct3_VX55RTList_Z[i], value);
                                datalist.Add(value);
                            }
                        }

                        #region 過負荷

                        // Flags are checked only for valid channels. The channel index (0, 1, 2
                        // for X, Y, Z), the row and the sampling time go along with each check.
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                        {
                            SupDataOvrCheck(sArray[(int)LvData.X_Over], 0, item, samplingTime_ms, dIndex);
                            SupDataUndCheck(sArray[(int)LvData.X_Under], 0, item, samplingTime_ms, dIndex);
                        }
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                        {
                            SupDataOvrCheck(sArray[(int)LvData.Y_Over], 1, item, samplingTime_ms, dIndex);
                            SupDataUndCheck(sArray[(int)LvData.Y_Under], 1, item, samplingTime_ms, dIndex);
                        }
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                        {
                            SupDataOvrCheck(sArray[(int)LvData.Z_Over], 2, item, samplingTime_ms, dIndex);
                            SupDataUndCheck(sArray[(int)LvData.Z_Under], 2, item, samplingTime_ms, dIndex);
                        }

                        #endregion

                        // flg becomes true as soon as one value differs from float.MinValue, the
                        // value fill rows also carry.
                        bool flg = false;
                        foreach (float wk in datalist)
                        {
                            float val = (float)wk;
                            if (val != float.MinValue)
                            {
                                flg = true;
                                break;
                            }
                        }

                        // This covers both an all-MinValue row and an empty list when no channel
                        // is valid. Such rows get zero measured time.
                        if (flg == false)
                        {
                            item.MeasTime = TimeSpan.Zero;
                        }

                        #region マーカ―

                        string[] markHeader = { "1", "2" };   // 未設定は ""
                        // as60wデータにマーカー追加
                        DataSup[] suptype = { DataSup.Marker1, DataSup.Marker2 };

                        // Each marker is tracked as one run from MrkStaDateTime to MrkEndDateTime,
                        // and that run stays open across rows and files until something closes it.
                        LvData[] mrk = { LvData.Marker_1, LvData.Marker_2 };
                        for (int mrkIndex = 0; mrkIndex < MrkStaDateTime.Length; mrkIndex++)
                        {
                            string marker = sArray[(int)mrk[mrkIndex]].Trim();
                            if (marker.StartsWith(markHeader[mrkIndex]))
                            {
                                // No run is open, so this row starts one.
                                if (MrkStaDateTime[mrkIndex] == DateTime.MinValue)
                                {
                                    MrkStaDateTime[mrkIndex] = item.EventDateTime;
                                }
                                else if (MrkEndDateTime[mrkIndex].AddMilliseconds(1) < item.EventDateTime)
                                {
                                    // The marker is set but this row begins more than 1 ms after
                                    // the open run's end, so the old run is saved and a new one
                                    // starts here. With a 100 ms cycle, an end of .099 and a
                                    // marked row at .100 continue the run, while an end of .199
                                    // and a marked row at .300 close the run [.000, .199].
                                    SupDataItem sup = new SupDataItem();
                                    sup.StartDate = MrkStaDateTime[mrkIndex];
                                    sup.EndDate = MrkEndDateTime[mrkIndex];
                                    switch (mrkIndex)
                                    {
                                        case 0:
                                            _Items[dIndex].InformationData.Marker1List.AddItem(sup);
                                            break;
                                        case 1:
                                            _Items[dIndex].InformationData.Marker2List.AddItem(sup);
                                            break;
                                    }
                                    MrkStaDateTime[mrkIndex] = item.EventDateTime;
                                }
                                // The run end moves to the last millisecond this row covers, the
                                // row time plus one cycle minus 1 ms; a row at .000 with a 100 ms
                                // cycle gives .099.
                                MrkEndDateTime[mrkIndex] = item.EventDateTime.AddMilliseconds(samplingTime_ms);
                                MrkEndDateTime[mrkIndex] = MrkEndDateTime[mrkIndex].AddMilliseconds(-1);
                                // The bit is ORed in, so one row can carry both markers.
                                item.Supplement |= suptype[mrkIndex];
                            }
                            else
                            {
                                // An unset marker closes any open run into its list. Both times
                                // are then reset to DateTime.MinValue, which means no run is open.
                                if (MrkStaDateTime[mrkIndex] != DateTime.MinValue)
                                {
                                    SupDataItem sup = new SupDataItem();
                                    sup.StartDate = MrkStaDateTime[mrkIndex];
                                    sup.EndDate = MrkEndDateTime[mrkIndex];
                                    switch (mrkIndex)
                                    {
                                        case 0:
                                            _Items[dIndex].InformationData.Marker1List.AddItem(sup);
                                            break;
                                        case 1:
                                            _Items[dIndex].InformationData.Marker2List.AddItem(sup);
                                            break;
                                    }
                                    MrkStaDateTime[mrkIndex] = DateTime.MinValue;
                                    MrkEndDateTime[mrkIndex] = DateTime.MinValue;
                                }
                            }
                        }

                        #endregion

                        // EndDate follows the latest row and is extended by one sampling cycle, so
                        // it ends where that sample's period ends.
                        _Items[dIndex].InformationData.EndDate = item.EventDateTime.AddMilliseconds(samplingTime_ms);
                        _Items[dIndex].AddItem(item);

                        // Kept for the next row's gap check, including the first row of the next
                        // file.
                        LastDateTime = item.EventDateTime;
                        // The buffer is flushed once it holds more than WriteCount rows. Only the
                        // first file's call opens the output; later files append through the
                        // already-open writer.
                        if (_Items[dIndex].Count > WriteCount)
                        {
                            if (fIndex == 0 && write == false)
                            {
                                _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;

                                if (_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName, _Items[dIndex].InformationData.DataType,
                                    _Items[dIndex].InformationData.DataItem.Count, _Items[dIndex].Count) == false)
                                    throw new StoreDataException(StoreError.NonFile);

                                write = true;
                            }
                            _VMDataCount[dIndex] += _Items[dIndex].Count;
                            for (int i = 0; i < _Items[dIndex].Count; i++)
                                _AS60VMFile[dIndex].WriteItem(_Items[dIndex][i]);
                            _AS60VMFile[dIndex].Flush();

                            _Items[dIndex].Clear();
                        }
                        count++;
                    }
                    catch (StoreDataException se)
                    {
                        // Store errors go on as a new StoreDataException with the same code. Any
                        // other exception is swallowed and reading moves to the next line, so a
                        // row that fails to parse is not added.
                        throw new StoreDataException(se.StoreException);
                    }
                    catch { }
                }
            }
            finally
            {
                // Runs even after an error. A file in which no row was handled throws NonFile
                // here.
                if (count <= 0)
                    throw new StoreDataException(StoreError.NonFile);
                // If the first file never reached a flush, the output is opened now, using the
                // first buffered row as the start date.
                if (fIndex == 0 && write == false)
                {
                    _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;

                    if (_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName, _Items[dIndex].InformationData.DataType,
                        _Items[dIndex].InformationData.DataItem.Count, _Items[dIndex].Count) == false)
                        throw new StoreDataException(StoreError.NonFile);
                }
                // Whatever is still buffered is written and counted, so each file's rows are on
                // disk before the next file is read.
                _VMDataCount[dIndex] += _Items[dIndex].Count;
                for (int i = 0; i < _Items[dIndex].Count; i++)
                    _AS60VMFile[dIndex].WriteItem(_Items[dIndex][i]);
                _AS60VMFile[dIndex].Flush();

                _Items[dIndex].Clear();
                sr.Dispose();
            }

            // end is not changed after it is set, so the result is false and DataConversion goes
            // on to the next numbered file until one is missing.
            return end;
        }
        /// <summary>
        ///　自動2レベルデータ変換
        /// </summary>
        /// <param name="storeName">保存データ名</param>
        /// <returns>成功、失敗</returns>
        private bool ConversionAuto2Data(string storeName, int dIndex, int fIndex, ApplicationType appType)
        {
            string strData;
            string[] sArray;
            bool end = false;
            // write is not set anywhere in this method, so the first file's call always opens the
            // output in the finally block.
            bool write = false;
            int i;

            double samplingTime;

            // The item list is built for the first file only. Its kind-then-channel order is what
            // the row loop below follows.
            if (fIndex == 0)
                GetLeqDataKind(_Items[dIndex].InformationData);

            float wk;
            StreamReader sr = new StreamReader(storeName);
            // The sampling cycle in milliseconds, used for EndDate and passed to the flag checks.
            samplingTime = _Items[dIndex].InformationData.GetSamplingCycle;
            try
            {
                // One file header line is skipped. After it comes a series of blocks, each ended
                // by an empty line.
                sr.ReadLine();
                while (true)
                {
                    try
                    {
                        // Progress is measured against the header's total Leq row count.
                        StoreProcessing(ProcessType.FileRead, _VMDataCount[dIndex] + _Items[dIndex].Count, _LeqDataCount);

                        AS60ConversionItem item = new AS60ConversionItem();

                        // 測定番号取得

                        strData = sr.ReadLine();
                        // The block's first line (measurement number) is read only to detect the
                        // end of the file.
                        if (strData == null)
                            break;

                        // 測定時刻取得

                        strData = sr.ReadLine();
                        sArray = strData.Split(',');
                        // Field 1 of the second line is the block's time.
                        item.EventDateTime = Common.DateTimeParse(sArray[1], true);

                        // 測定時間取得

                        strData = sr.ReadLine();
                        sArray = strData.Split(',');
                        // The measurement time may carry a day count before a 'd'. For example, 2
                        // before the 'd' and 01:00:00 after it give 2 days plus 1 hour.
                        if (sArray[1].IndexOf("d") >= 0)
                        {
                            string[] array = sArray[1].Split('d');
                            item.MeasTime = TimeSpan.Parse(array[1]);
                            int days;
                            // A day count that does not parse leaves days at 0, so only the time
                            // part is kept.
                            int.TryParse(array[0].Replace("d", "").Trim(), out days);
                            item.MeasTime += TimeSpan.FromDays(days);

                        }
                        else
                        {
                            item.MeasTime = TimeSpan.Parse(sArray[1]);
                        }
                        // flg becomes true once any data value differs from float.MinValue.
                        bool flg = false;
                        // ヘッダーのダミー読み

                        strData = sr.ReadLine();

                        // 過負荷を除いた全データ取得
                        i = 0;
                        // count numbers the rows in the block. Rows 0–7 are data rows, one for
                        // each DataKind in GetLeqDataKind's order (Leq, Lmax, Lmin, LN1–LN5). Rows
                        // from 8 on are flag rows, matched by their title.
                        int count = 0;
                        while (true)
                        {
                            strData = sr.ReadLine();
                            // An empty line ends the current block.
                            if (strData == "")
                                break;
                            sArray = strData.Split(',');
                            if (count >= 8)
                            {
                                // A flag row's text is in field 1. It is trimmed and checked only
                                // when the matching channel is valid.
                                if (sArray[0] == "X_Over" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                                {
                                    string sVal = sArray[1].Trim();
                                    SupDataOvrCheck(sVal, 0, item, samplingTime, dIndex);
                                }
                                if (sArray[0] == "X_Under" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                                {
                                    string sVal = sArray[1].Trim();
                                    SupDataUndCheck(sVal, 0, item, samplingTime, dIndex);
                                }
                                if (sArray[0] == "Y_Over" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                                {
                                    string sVal = sArray[1].Trim();
                                    SupDataOvrCheck(sVal, 1, item, samplingTime, dIndex);
                                }
                                if (sArray[0] == "Y_Under" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                                {
                                    string sVal = sArray[1].Trim();
                                    SupDataUndCheck(sVal, 1, item, samplingTime, dIndex);
                                }
                                if (sArray[0] == "Z_Over" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                                {
                                    string sVal = sArray[1].Trim();
                                    SupDataOvrCheck(sVal, 2, item, samplingTime, dIndex);
                                }
                                if (sArray[0] == "Z_Under" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                                {
                                    string sVal = sArray[1].Trim();
                                    SupDataUndCheck(sVal, 2, item, samplingTime, dIndex);
                                }
                            }
                            else
                            {
                                // Each valid channel gives 25 columns: Lv, Lva and 23 octave
                                // bands. i keeps counting across channels and rows, so each value
                                // lands on the next DataItem entry. This lines up only while
                                // GetOct3_VX55RTList returns one entry per octave column. With
                                // only X valid, row 0 fills entries 0–24 and row 1 starts at 25.
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                                {
                                    for (int j = (int)LeqData.X_Lv; j <= (int)LeqData.X_160; j++)
                                    {
                                        wk = Common.SingleParse(sArray[j]);
                                        if (wk != float.MinValue)
                                            flg = true;
                                        // Index and Octave are taken from DataItem by position,
                                        // not from the column, so the value's meaning depends
                                        // entirely on i.
                                        item.Add(_Items[dIndex].InformationData.DataItem[i].Index, _Items[dIndex].InformationData.DataItem[i].Octave, wk);
                                        i++;
                                    }
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                                {
                                    for (int j = (int)LeqData.Y_Lv; j <= (int)LeqData.Y_160; j++)
                                    {
                                        wk = Common.SingleParse(sArray[j]);
                                        if (wk != float.MinValue)
                                            flg = true;
                                        item.Add(_Items[dIndex].InformationData.DataItem[i].Index, _Items[dIndex].InformationData.DataItem[i].Octave, wk);
                                        i++;
                                    }
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                                {
                                    for (int j = (int)LeqData.Z_Lv; j <= (int)LeqData.Z_160; j++)
                                    {
                                        wk = Common.SingleParse(sArray[j]);
                                        if (wk != float.MinValue)
                                            flg = true;
                                        item.Add(_Items[dIndex].InformationData.DataItem[i].Index, _Items[dIndex].InformationData.DataItem[i].Octave, wk);
                                        i++;
                                    }
                                }
                            }
                            count++;
                        }
                        // A block with no real value gets zero measured time.
                        if (flg == false)
                            item.MeasTime = TimeSpan.Zero;
                        // EndDate follows the latest block time plus one sampling cycle.
                        _Items[dIndex].InformationData.EndDate = item.EventDateTime.AddMilliseconds(samplingTime);
                        _Items[dIndex].AddItem(item);
                        // Kept as the latest time, in the same state the Lp reader uses for gap
                        // checks.
                        LastDateTime = item.EventDateTime;

                    }
                    catch (StoreDataException se)
                    {
                        // Store errors are passed on with their code. Any other exception drops
                        // the current block and reading resumes at the next line.
                        throw new StoreDataException(se.StoreException);
                    }
                    catch { }
                }
            }
            finally
            {
                // A file that produced no block throws NonFile. Unlike the Lp reader, every block
                // of the file stays in memory and is written here in one pass.
                if (_Items[dIndex].Count <= 0)
                    throw new StoreDataException(StoreError.NonFile);
                // Only the first file's call opens the output; later files append through the same
                // writer.
                if (fIndex == 0 && write == false)
                    if (_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName, _Items[dIndex].InformationData.DataType,
                        _Items[dIndex].InformationData.DataItem.Count, _Items[dIndex].Count) == false)
                        throw new StoreDataException(StoreError.NonFile);

                // Adds this file's blocks to the running total that DataCountReWrite receives
                // later.
                _VMDataCount[dIndex] += _Items[dIndex].Count;
                for (i = 0; i < _Items[dIndex].Count; i++)
                    _AS60VMFile[dIndex].WriteItem(_Items[dIndex][i]);
                _AS60VMFile[dIndex].Flush();

                _Items[dIndex].Clear();
                sr.Dispose();
            }

            // end is not changed, so the result is false and DataConversion goes on to the next
            // numbered file.
            return end;
        }

        #region	変換(ヘッダー)

        /// <summary>
        ///　ヘッダー部の変換
        /// </summary>
        /// <param name="storeName">保存データ名</param>
        protected override void ConversionHeader(string storeName)
        {
            string strData;
            string[] sArray;

            int lpRec = 0;
            int leqRec = 0;

            // The header is read as "key,value" lines into this dictionary, in two sections.
            Dictionary<string, string> params1 = new Dictionary<string, string>();

            StreamReader sr = new StreamReader(storeName);
            try
            {
                // mssCount counts empty lines, and the first section ends at the second one. A
                // line with a single non-empty field is ignored.
                int mssCount = 0;
                while (true)
                {
                    strData = sr.ReadLine();

                    if (strData == null)
                        break;
                    sArray = strData.Split(',');

                    // Dictionary.Add throws on a duplicate key, which the outer catch turns into
                    // CheckOff.
                    if (sArray.Length > 1)
                        params1.Add(sArray[0], sArray[1].Trim());
                    else if (sArray.Length == 1)
                        if (sArray[0] == "")
                        {
                            mssCount++;
                            if (mssCount == 2)
                                break;
                        }
                }
                // 機器名称取得

                string mId;
                // An empty serial number is stored as "-".
                if (params1[Serial_Number] != "")
                    mId = params1[Serial_Number];
                else
                    mId = "-";

                // データ記録事項

                strData = sr.ReadLine();
                // One line after the first section is skipped. The second section runs to the end
                // of the file and replaces the first section's entries. Its values are not
                // trimmed, so later lookups trim where needed.
                params1.Clear();
                while (true)
                {
                    strData = sr.ReadLine();

                    if (strData == null)
                        break;
                    sArray = strData.Split(',');

                    if (sArray.Length > 1)
                        params1.Add(sArray[0], sArray[1]);
                }
                // 装置ナンバー取得

                _IndexNumber = int.Parse(params1[Index_Number].Trim());

                // 測定番号取得

                _StoreNumber = params1[Store_Name].Trim();

                // レベルデータ数取得

                try
                {
                    // A missing or non-numeric Lp count becomes 0, which stops the Lp item from
                    // being created.
                    lpRec = int.Parse(params1[Lp_Data_Number].Trim());
                }
                catch
                {
                    lpRec = 0;
                }

                // Leqデータ数取得

                try
                {
                    // The same fallback applies to the Leq count.
                    leqRec = int.Parse(params1[Leq_Data_Number].Trim());
                }
                catch
                {
                    leqRec = 0;
                }

                string storeFileName;
                string storeFileName2;
                // Both items start from the store file's base name.
                storeFileName = Path.GetFileNameWithoutExtension(storeName);
                storeFileName2 = storeFileName;

                // When both Lp and Leq recording are on (anything other than Off, spaces ignored),
                // the names get _Lv and _Leq suffixes so the two outputs differ.
                if (params1[Lp_Store_Interval].Replace(" ", "") != "Off" &&
                    params1[Leq_Measure_Interval].Replace(" ", "") != "Off")
                {
                    storeFileName = storeFileName + "_Lv";
                    storeFileName2 = storeFileName2 + "_" + StoreMeasurementMode.Leq.ToString();
                }

                // AS60wデータ作成(振動レベル)

                int addCount = 0;
                // An Lp item is created only when Lp storing is on and the header reports at least
                // one row. It is always added first, so it takes index 0 when present.
                if (params1[Lp_Store_Interval].Replace(" ", "") != "Off" &&
                     lpRec > 0)
                {
                    AS60ConversionData item = new AS60ConversionData();
                    item.InformationData.MachineName = MachineType.VX55RT;
                    item.InformationData.MachineID = _IndexNumber.ToString();
                    item.InformationData.SerialNumber = mId;
                    item.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                    item.InformationData.StoreFileName = storeFileName;
                    _Items.Add(item);

                    // VMChannel is parsed by enum name from the channel setting. An unknown name
                    // makes Enum.Parse throw, which ends up as CheckOff.
                    _Items[addCount].InformationData.VMChannel = (VMChannel)Enum.Parse(typeof(VMChannel), Common.ReadDataNull(params1[Measure_Channel_Setting]));
                    // Only the Lp item sets AttributeFreq; both items use the fixed time attribute
                    // "630 ms".
                    _Items[addCount].InformationData.AttributeFreq = "Lv";
                    _Items[addCount].InformationData.AttributeTime = "630 ms";
                    _Items[addCount].InformationData.LN1 = params1[Time_Rate_1];
                    _Items[addCount].InformationData.LN2 = params1[Time_Rate_2];
                    _Items[addCount].InformationData.LN3 = params1[Time_Rate_3];
                    _Items[addCount].InformationData.LN4 = params1[Time_Rate_4];
                    _Items[addCount].InformationData.LN5 = params1[Time_Rate_5];

                    _Items[addCount].InformationData.MeasurementMode = StoreMeasurementMode.Lp;
                    // Both items take SamplingCycle from the Lp store interval and TimeSetting
                    // from the Leq measure interval.
                    _Items[addCount].InformationData.SamplingCycle = Common.ReadDataNull(params1[Lp_Store_Interval]);
                    _Items[addCount].InformationData.TimeSetting = Common.ReadDataNull(params1[Leq_Measure_Interval]);

                    _Items[addCount].InformationData.StartDate = Common.DateTimeParse(params1[Measure_Time_Start], true);
                    _Items[addCount].InformationData.EndDate = Common.DateTimeParse(params1[Measure_Time_End], true);
                    _Items[addCount].InformationData.MeasurementTime = params1[Measure_Time];
                    _Items[addCount].InformationData.IntervalTime = Common.ReadDataNull(params1[Timer_Auto_Interval]);

                    // Analysis Mode
                    _Items[addCount].InformationData.AnalysisMode = params1[Analysis_Mode];
                    // Freq Weight + Band
                    _Items[addCount].InformationData.Band_Frequency = params1[Freq_Weight_Band];

                    // addCount is the index the next added item will take.
                    addCount++;
                }

                // AS60wデータ作成(Leq)

                if (params1[Leq_Measure_Interval].Replace(" ", "") != "Off" &&
                    leqRec > 0)
                {
                    // A Leq item is created only when Leq measuring is on and the header reports
                    // at least one Leq row.
                    AS60ConversionData item = new AS60ConversionData();
                    item.InformationData.MachineName = MachineType.VX55RT;
                    item.InformationData.MachineID = _IndexNumber.ToString();
                    item.InformationData.SerialNumber = mId;
                    item.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                    item.InformationData.StoreFileName = storeFileName2;
                    _Items.Add(item);

                    _Items[addCount].InformationData.VMChannel = (VMChannel)Enum.Parse(typeof(VMChannel), Common.ReadDataNull(params1[Measure_Channel_Setting]));
                    _Items[addCount].InformationData.AttributeTime = "630 ms";
                    _Items[addCount].InformationData.LN1 = params1[Time_Rate_1];
                    _Items[addCount].InformationData.LN2 = params1[Time_Rate_2];
                    _Items[addCount].InformationData.LN3 = params1[Time_Rate_3];
                    _Items[addCount].InformationData.LN4 = params1[Time_Rate_4];
                    _Items[addCount].InformationData.LN5 = params1[Time_Rate_5];


                    // Any mode other than Lp sends the item to ConversionAuto2Data in
                    // DataConversion.
                    _Items[addCount].InformationData.MeasurementMode = StoreMeasurementMode.Leq;
                    _Items[addCount].InformationData.SamplingCycle = Common.ReadDataNull(params1[Lp_Store_Interval]);
                    _Items[addCount].InformationData.TimeSetting = Common.ReadDataNull(params1[Leq_Measure_Interval]);

                    _Items[addCount].InformationData.StartDate = Common.DateTimeParse(params1[Measure_Time_Start], true);
                    _Items[addCount].InformationData.EndDate = Common.DateTimeParse(params1[Measure_Time_End], true);
                    _Items[addCount].InformationData.MeasurementTime = params1[Measure_Time];
                    _Items[addCount].InformationData.IntervalTime = Common.ReadDataNull(params1[Timer_Auto_Interval]);

                    // Analysis Mode
                    _Items[addCount].InformationData.AnalysisMode = params1[Analysis_Mode];
                    // Freq Weight + Band
                    _Items[addCount].InformationData.Band_Frequency = params1[Freq_Weight_Band];
                }

                // These totals serve only as denominators for progress reporting, and TryParse
                // leaves 0 when a value does not parse.
                long.TryParse(params1[Lp_Data_Number], out _LpDataCount);
                long.TryParse(params1[Leq_Data_Number], out _LeqDataCount);

                for (int j = 0; j < _Items.Count; j++)
                {
                    // Each temporary file name is the constructor's time-stamped base plus a
                    // two-digit item index and .dat, so the first item ends in 00.dat.
                    _Items[j].TemporaryFileName = _TempFileSaveName + string.Format("{0:00}", j) + ".dat";
                    // Each item gets a fresh writer and a zero row count. DataConversion's finally
                    // block closes every writer.
                    _AS60VMFile[j] = new AS60ConversionWriteFile();
                    _VMDataCount[j] = 0;
                }
            }
            catch
            {
                // Any failure while reading the header, such as a missing key or a bad number, is
                // reported as CheckOff.
                throw new StoreDataException(StoreError.CheckOff);
            }
            finally
            {
                sr.Dispose();
            }
        }
        #endregion

        #region 値設定
        /// <summary>
        /// 保存データ名取得
        /// </summary>
        /// <param name="index">ファイル番号</param>
        /// <param name="mode">測定モード</param>
        /// <returns>データ名</returns>
        private string GetStoreFileName(int index, StoreMeasurementMode mode)
        {
            // Lp and Leq files sit in separate subfolders. The device number is padded to three
            // digits and the file number, index + 1, to four. For example, index 0, device 1 and
            // store "A" give Auto_Lv\VM_001_OCT_Lv _A_0001.rnd on Windows.
            if (mode == StoreMeasurementMode.Lp)
            {
                // The Lp pattern is used only for Lp items; every other mode takes the Leq pattern
                // below.
                return string.Format("Auto_Lv{0}VM_{1:000}_OCT_Lv _{2}_{3:0000}.rnd",
                    Path.DirectorySeparatorChar, _IndexNumber, _StoreNumber, index + 1);
            }
            else
            {
                return string.Format("Auto_Leq{0}VM_{1:000}_OCT_Leq_{2}_{3:0000}.rnd",
                    Path.DirectorySeparatorChar, _IndexNumber, _StoreNumber, index + 1);
            }
        }

        /// <summary>
        /// Builds the Lp item list in channel-major order. For each valid channel X, Y, Z it lists
        /// the four statistics Lv, Leq, Lmax, Lmin under the Lv addition kind, the same four under
        /// Lva, then every octave band under DataKind.Lv. A channel with n bands yields 8 + n
        /// items, and ConversionAuto1Data adds its values in exactly this order.
        /// </summary>
        protected void GetLpDataKind(AS60ConversionInformation info)
        {
            int top = 0;
            DisplayData data = new DisplayData();
            DataKind[] array = new DataKind[4];
            DataAdditionKind[] octarray = null;

            array[top++] = DataKind.Lv;
            array[top++] = DataKind.Leq;
            array[top++] = DataKind.Lmax;
            array[top++] = DataKind.Lmin;

            // Indexes 0–2 are mapped through Common.IndexToVibrationChannel. Channels that are not
            // valid add no items.
            for (int i = 0; i < 3; i++)
            {
                VibrationChannel ch = Common.IndexToVibrationChannel(i);
                if (info.IsVM55ChannelValid(ch))
                {
                    foreach (DataKind kind in array)
                        data.Add(kind, Common.ChannelToDataAdditionKind(ch, "Lv"));
                    foreach (DataKind kind in array)
                        data.Add(kind, Common.ChannelToDataAdditionKind(ch, "Lva"));
                    octarray = Common.GetOct3_VX55RTList(ch);
                    foreach (DataAdditionKind kind in octarray)
                        data.Add(DataKind.Lv, kind);
                }
            }
            // The finished list goes to info.DataItem, which the fill rows iterate and the Leq
            // reader indexes by position.
            info.DataItem.Assign(data);
        }

        /// <summary>
        /// Builds the Leq item list in kind-major order. For each of Leq, Lmax, Lmin and LN1–LN5,
        /// and then for each valid channel, it lists the Lv and Lva entries and every octave band.
        /// This mirrors a Leq block, whose eight data rows follow this kind order and whose columns
        /// run channel by channel, so ConversionAuto2Data can walk DataItem with one running index.
        /// </summary>
        protected void GetLeqDataKind(AS60ConversionInformation info)
        {
            int top = 0;
            DisplayData data = new DisplayData();
            DataAdditionKind[] octarray = null;
            DataKind[] array = new DataKind[8];
            array[top++] = DataKind.Leq;
            array[top++] = DataKind.Lmax;
            array[top++] = DataKind.Lmin;
            array[top++] = DataKind.LN1;
            array[top++] = DataKind.LN2;
            array[top++] = DataKind.LN3;
            array[top++] = DataKind.LN4;
            array[top++] = DataKind.LN5;

            // The kind loop is the outer one, so all channels for one statistic are listed before
            // the next statistic begins.
            foreach (DataKind kind in array)
                for (int i = 0; i < 3; i++)
                {
                    VibrationChannel ch = Common.IndexToVibrationChannel(i);
                    if (info.IsVM55ChannelValid(ch))
                    {
                        // Each kind and valid channel adds 2 + n items for n bands, so three valid
                        // channels give 8 × 3 × (2 + n) items in all.
                        data.Add(kind, Common.ChannelToDataAdditionKind(ch, "Lv"));
                        data.Add(kind, Common.ChannelToDataAdditionKind(ch, "Lva"));
                        octarray = Common.GetOct3_VX55RTList(ch);
                        foreach (DataAdditionKind kind2 in octarray)
                            data.Add(kind, kind2);
                    }
                }
            // The list is handed over once it is complete. ConversionAuto2Data relies on its order
            // and length to place each value.
            info.DataItem.Assign(data);
        }
        #endregion
    }
}
