/*
 * Converts one stored vibration measurement into temporary record files. ConversionHeader reads
 * the key/value header and creates up to two conversion items, one for Lv storage and one for Leq
 * storage. DataConversion then walks each item's numbered .rnd files in order. Lv rows are parsed
 * by fixed column positions (LvData); gaps are filled with placeholder records, marker columns
 * become start/end intervals, and records are written in batches. Leq files are parsed block by
 * block against the layout built by GetLeqDataKind. GetLpDataKind and GetLeqDataKind fix the value
 * order the parsers fill, so each pair must change together.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// VX(10/57RT)-01変換クラス
    /// </summary>
    public class VX57RTConversion : VM57Conversion
    {
        /// <summary>
        /// 一括書き込み時の最大レコード数
        /// 
        /// 一括に最大3600まで書き込めるが、環境によって不安定ことがあったので1800となった
        /// </summary>
        protected const int WriteCount = 1800;

        /// <summary>
        /// Builds the base of the per-item temporary file names from the temp folder and the
        /// current time down to tenths of a second. ConversionHeader appends a two-digit item index
        /// and .dat, so two instances created in the same tenth of a second get the same base.
        /// </summary>
        public VX57RTConversion()
        {
            // テンポラリに保存するファイル名の作成
            _TempFileSaveName = System.IO.Path.Combine(SystemFolderReplace.Instance().TempFolder, "VX57RTTemp" + System.DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
        }

        #region 変換に使用するデータを定義
        /// <summary>
        /// Maps the four X-axis Lv columns of an Lv row (LvData values used as column indices) to
        /// the DataKind stored for each. ConversionAuto1Data pairs them with DataAdditionKind.Lvx,
        /// and this order matches the Lv, Leq, Lmax, Lmin order in GetLpDataKind.
        /// </summary>
        private DataTypePair[] Leq_Lv_X = new DataTypePair[]{
            new DataTypePair((int)LvData.X_Lv,    DataKind.Lv), 
            new DataTypePair((int)LvData.X_Lveq,  DataKind.Leq),
            new DataTypePair((int)LvData.X_Lvmax, DataKind.Lmax),
            new DataTypePair((int)LvData.X_Lvmin, DataKind.Lmin),
        };

        private DataTypePair[] Leq_Lv_Y = new DataTypePair[]{
            new DataTypePair((int)LvData.Y_Lv,    DataKind.Lv), 
            new DataTypePair((int)LvData.Y_Lveq,  DataKind.Leq),
            new DataTypePair((int)LvData.Y_Lvmax, DataKind.Lmax),
            new DataTypePair((int)LvData.Y_Lvmin, DataKind.Lmin),
        };

        private DataTypePair[] Leq_Lv_Z = new DataTypePair[]{
            new DataTypePair((int)LvData.Z_Lv,    DataKind.Lv), 
            new DataTypePair((int)LvData.Z_Lveq,  DataKind.Leq),
            new DataTypePair((int)LvData.Z_Lvmax, DataKind.Lmax),
            new DataTypePair((int)LvData.Z_Lvmin, DataKind.Lmin),
        };


        /// <summary>
        /// Same mapping for the X-axis Lva columns, paired with DataAdditionKind.Lvax. The Y and Z
        /// tables differ only in their LvData members and are paired with Lvy/Lvay and Lvz/Lvaz
        /// respectively.
        /// </summary>
        private DataTypePair[] Leq_Lva_X = new DataTypePair[]{
            new DataTypePair((int)LvData.X_Lva,    DataKind.Lv), 
            new DataTypePair((int)LvData.X_Lvaeq,  DataKind.Leq),
            new DataTypePair((int)LvData.X_Lvamax, DataKind.Lmax),
            new DataTypePair((int)LvData.X_Lvamin, DataKind.Lmin),
        };

        private DataTypePair[] Leq_Lva_Y = new DataTypePair[]{
            new DataTypePair((int)LvData.Y_Lva,    DataKind.Lv), 
            new DataTypePair((int)LvData.Y_Lvaeq,  DataKind.Leq),
            new DataTypePair((int)LvData.Y_Lvamax, DataKind.Lmax),
            new DataTypePair((int)LvData.Y_Lvamin, DataKind.Lmin),
        };

        private DataTypePair[] Leq_Lva_Z = new DataTypePair[]{
            new DataTypePair((int)LvData.Z_Lva,    DataKind.Lv), 
            new DataTypePair((int)LvData.Z_Lvaeq,  DataKind.Leq),
            new DataTypePair((int)LvData.Z_Lvamax, DataKind.Lmax),
            new DataTypePair((int)LvData.Z_Lvamin, DataKind.Lmin),
        };

        /// <summary>
        /// loaファイルの項目を定義(Leqファイル)
        /// </summary>
        private enum LeqData
        {
            /// <summary>
            /// Per axis this enum lists the overall Lv and Lva values, then the bands from 1 to
            /// 160, 25 entries in all. That is the same width as each of the column blocks 1–25,
            /// 26–50 and 51–75 that ConversionAuto2Data reads from a Leq data row.
            /// </summary>
            Title,  // オクターブ解析トレンドレポート

            X_Lv,   // 垂直方向 全体値
            X_Lva,  // 垂直方向 全体値(耐振補正)
            X_1,    // 垂直方向 1Hz
            X_1_25, // :
            X_1_6,
            X_2,
            X_2_5,
            X_3_15,
            X_4,
            X_5,
            X_6_3,
            X_8,
            X_10,
            X_12_5,
            X_16,
            X_20,
            X_25,
            X_31_5,
            X_40,
            X_50,
            X_63,
            X_80,
            X_100,
            X_125,
            X_160,

            Y_Lv,
            Y_Lva,
            Y_1,
            Y_1_25,
            Y_1_6,
            Y_2,
            Y_2_5,
            Y_3_15,
            Y_4,
            Y_5,
            Y_6_3,
            Y_8,
            Y_10,
            Y_12_5,
            Y_16,
            Y_20,
            Y_25,
            Y_31_5,
            Y_40,
            Y_50,
            Y_63,
            Y_80,
            Y_100,
            Y_125,
            Y_160,

            Z_Lv,
            Z_Lva,
            Z_1,
            Z_1_25,
            Z_1_6,
            Z_2,
            Z_2_5,
            Z_3_15,
            Z_4,
            Z_5,
            Z_6_3,
            Z_8,
            Z_10,
            Z_12_5,
            Z_16,
            Z_20,
            Z_25,
            Z_31_5,
            Z_40,
            Z_50,
            Z_63,
            Z_80,
            Z_100,
            Z_125,
            Z_160,
        }

        /// <summary>
        /// loaファイルの項目を定義(Lvファイル)
        /// </summary>
        private enum LvData
        {
            /// <summary>
            /// Each member's numeric value is the zero-based comma column it names in an Lv data
            /// row, so Address is column 0 and Start_Time, read as the record time, is column 1.
            /// Inserting or reordering a member shifts every column after it.
            /// </summary>
            Address,
            Start_Time,

            /// <summary>
            /// The X axis occupies columns 2 to 34. The eight overall values (the Lv four, then the
            /// Lva four) fill columns 2–9, the bands run from X_1 at column 10 to X_160 at column
            /// 32, and X_Over and X_Under follow.
            /// </summary>
            X_Lv,       // 垂直方向 全体値
            X_Lveq,
            X_Lvmax,
            X_Lvmin,
            X_Lva,  
            X_Lvaeq,
            X_Lvamax,
            X_Lvamin,
            X_1,        // 垂直方向 1Hz
            X_1_25,     // :
            X_1_6,
            X_2,
            X_2_5,
            X_3_15,
            X_4,
            X_5,
            X_6_3,
            X_8,
            X_10,
            X_12_5,
            X_16,
            X_20,
            X_25,
            X_31_5,
            X_40,
            X_50,
            X_63,
            X_80,
            X_100,
            X_125,
            X_160,
            X_Over,
            X_Under,


            /// <summary>
            /// The Y axis repeats the X layout 33 columns later: Y_Lv is column 35, Y_1 column 43,
            /// Y_Over column 66 and Y_Under column 67.
            /// </summary>
            Y_Lv,
            Y_Lveq,
            Y_Lvmax,
            Y_Lvmin,
            Y_Lva,
            Y_Lvaeq,
            Y_Lvamax,
            Y_Lvamin,
            Y_1,
            Y_1_25,
            Y_1_6,
            Y_2,
            Y_2_5,
            Y_3_15,
            Y_4,
            Y_5,
            Y_6_3,
            Y_8,
            Y_10,
            Y_12_5,
            Y_16,
            Y_20,
            Y_25,
            Y_31_5,
            Y_40,
            Y_50,
            Y_63,
            Y_80,
            Y_100,
            Y_125,
            Y_160,
            Y_Over,
            Y_Under,


            /// <summary>
            /// The Z axis starts at column 68, with Z_1 at column 76, Z_Over at 99 and Z_Under at
            /// 100.
            /// </summary>
            Z_Lv,
            Z_Lveq,
            Z_Lvmax,
            Z_Lvmin,
            Z_Lva,
            Z_Lvaeq,
            Z_Lvamax,
            Z_Lvamin,
            Z_1,
            Z_1_25,
            Z_1_6,
            Z_2,
            Z_2_5,
            Z_3_15,
            Z_4,
            Z_5,
            Z_6_3,
            Z_8,
            Z_10,
            Z_12_5,
            Z_16,
            Z_20,
            Z_25,
            Z_31_5,
            Z_40,
            Z_50,
            Z_63,
            Z_80,
            Z_100,
            Z_125,
            Z_160,
            Z_Over,
            Z_Under,

            /// <summary>
            /// The four marker columns are 101 to 104, so a row needs at least 105 columns for
            /// every lookup to succeed. A shorter row throws inside the per-row try and is skipped.
            /// </summary>
            Marker_1,
            Marker_2,
            Marker_3,
            Marker_4,
        }
        #endregion

        #region 自動変換
        /// <summary>
        /// 自動変換
        /// </summary>
        public override bool DataConversion(string storeName, ApplicationType appType)
        {
            // The header is parsed first because it creates _Items, their temporary file names and
            // their writers. Each item's numbered store files are then converted in order, and the
            // finally block rewrites record counts and closes the writers even when conversion
            // throws.
            bool success = false;

            // ヘッダ
            this.ConversionHeader(storeName);

            // ディレクトリ名を取得
            string dirName = System.IO.Path.GetDirectoryName(storeName);
            // A trailing separator is ensured so store file names can be appended by plain string
            // concatenation.
            if (dirName.EndsWith("\\") == false) dirName += "\\";

            String targetDir = "";
            try
            {
                // 設定値から格納するファイルを分析し変換
                for (int count = 0; count < this._Items.Count; count++)
                {
                    // IniDateTime is called once per item, so anything it resets is reset before
                    // the item's first file and not between its later files.
                    IniDateTime();

                    int max_fileCount = 0;
                    // The mode set by the header picks the maximum file count (FileMaxCountLv or
                    // FileMaxCountLeq) and, below, both the file name pattern and the parser.
                    if (_Items[count].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        // 格納ファイル数
                        max_fileCount = FileMaxCountLv;
                    }
                    else
                    {
                        // 格納ファイル数
                        max_fileCount = FileMaxCountLeq;
                    }

                    // 格納ファイルを分析し、LpとLeqデータを計測情報から取得する
                    for (int fileCount = 0; fileCount < max_fileCount; fileCount++)
                    {
                        // 格納ファイル名
                        targetDir = dirName + GetStoreFileName(fileCount, _Items[count].InformationData.MeasurementMode);

                        // Files are taken in order from number 1, and the first missing number
                        // ends the item's loop. ConversionAuto1Data and ConversionAuto2Data as
                        // shown return false when they finish, or else throw, so each existing
                        // file in the sequence is converted in turn.
                        if (System.IO.File.Exists(targetDir))
                        {
                            // 格納ファイルの情報を変換
                            if (_Items[count].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                            {
                                if ((success = this.ConversionAuto1Data(targetDir, count, fileCount, appType)) == true)
                                {
                                    this.SupDataLastCheck(count);
                                    break;
                                }
                            }
                            else
                            {
                                if ((success = this.ConversionAuto2Data(targetDir, count, fileCount, appType)) == true)
                                {
                                    this.SupDataLastCheck(count);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A missing first file means the item has no data and aborts the whole
                            // conversion with NonFile. A missing later file only marks the end of
                            // the sequence.
                            if (fileCount == 0)
                            {
                                // 格納ファイルが見つからない場合
                                throw new StoreDataException(StoreError.NonFile);
                            }
                            this.SupDataLastCheck(count);
                            break;
                        }
                    }
                }

                // ウェーブ管理ファイルを変換
                String fileName = dirName + "\\WAVE\\WAVE_" + _StoreNumber + ".rwh";
                // The wave header is optional and is converted only if WAVE_<store number>.rwh
                // exists in the WAVE subfolder; _StoreNumber comes from ConversionHeader.
                if (System.IO.File.Exists(fileName))
                {
                    this.ConversionWaveHeader(fileName);
                }

            }
            finally
            {
                // Because this check sits in finally, an empty item list raises NonFile even if
                // the try block already threw, and this exception replaces the earlier one.
                if (this._Items.Count == 0)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                for (int count = 0; count < this._Items.Count; count++)
                {
                    // SaveToFile received only the buffer size at the item's first write, so the
                    // accumulated total in _VMDataCount is passed to DataCountReWrite before
                    // closing. Items that never counted a record skip the rewrite but are still
                    // closed.
                    if (_VMDataCount[count] > 0)
                    {
                        _AS60VMFile[count].DataCountReWrite(_VMDataCount[count]);
                    }
                    _AS60VMFile[count].Close();
                }
            }

            return success;
        }

        /// <summary>
        /// 格納ファイルの情報を変換
        /// 
        /// 格納ファイルは1hとしたが、1日毎になっていた
        /// 全体で変換件数が最大のものを見つける
        /// </summary>
        /// <param name="storeName">格納ファイルフル名</param>
        /// <param name="dIndex">格納ファイルを変換するためのインデックス</param>
        /// <param name="fIndex">格納ファイルの順番のインデックス</param>
        /// <param name="appType">適用区分</param>
        /// <returns>True:成功,False:失敗</returns>
        private bool ConversionAuto1Data(string storeName, int dIndex, int fIndex, ApplicationType appType)
        {
            // Each comma-separated row after the header line becomes one record. Records are
            // buffered in the item and flushed to its writer whenever the buffer exceeds
            // WriteCount, and any remainder is written in finally. The writer's file is opened
            // only while handling file index 0, so later files expect it to be open already.
            String cl1;
            String[] subItem;
            double sCycle;
            bool hasWrite = false;
            int row = 0;

            // Lpデータの物理量を取得
            if (fIndex == 0) GetLpDataKind(_Items[dIndex].InformationData);

            // Gap filling is on only for an Lp-mode item with a positive interval time.
            // DataConversion calls this method for Lp items only, so in practice the interval
            // alone decides.
            bool fillItem = false;
            if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp &&
                _Items[dIndex].InformationData.GetIntervalTime > 0f)
            {
                fillItem = true;
            }

            // The reader is disposed at the end of the finally block, after the remaining buffered
            // records are written.
            System.IO.StreamReader srLp = new System.IO.StreamReader(storeName);
            // サンプリング周期(ms)
            sCycle = _Items[dIndex].InformationData.GetSamplingCycle;

            Single dataFloat;

            try
            {
                // ヘッダ行
                srLp.ReadLine();

                // Every line after the first is treated as a data row. Any row whose processing
                // throws something other than StoreDataException, for example one with too few
                // columns, is skipped by the bare catch below and does not count toward row.
                while ((cl1 = srLp.ReadLine()) != null)
                {
                    // Progress is reported as records already written (_VMDataCount) plus records
                    // still buffered, measured against the header total _LpDataCount.
                    try
                    {
                        // 変換処理後、ロールアップ
                        this.StoreProcessing(ProcessType.FileRead, this._VMDataCount[dIndex] + this._Items[dIndex].Count, this._LpDataCount);

                        AS60ConversionItem item1 = new AS60ConversionItem();

                        // カンマ区切りで分離
                        subItem = cl1.Split(new char[] { ',' });

                        // Start_Time (column 1) gives the record time used for gap filling, marker
                        // intervals and the item's end date.
                        item1.EventDateTime = Common.DateTimeParse(subItem[(int)LvData.Start_Time], true);

                        // LastDateTime is a field this method does not reset. The first row of a
                        // later file is therefore compared with the last row of the previous file,
                        // so gaps between files are filled as well.
                        if (fillItem)
                        {
                            if (this.LastDateTime != DateTime.MinValue)
                            {
                                // 前に読んだ測定開始時間と比較
                                TimeSpan tmpSpan1 = item1.EventDateTime - LastDateTime;

                                // The number of placeholders is the whole number of cycles in the
                                // gap minus one. With sCycle 1000 ms, a last row at 10:00:00 and a
                                // current row at 10:00:04 give 4000 ms, so 4 − 1 = 3 placeholders
                                // at 10:00:01, 10:00:02 and 10:00:03. A gap of 1500 ms gives 1 − 1
                                // = 0.
                                DateTime tmpDt = LastDateTime;

                                // 計測周期との差分が、計測周期以上であれば
                                if (tmpSpan1.TotalMilliseconds > sCycle)
                                {
                                    // 補完する
                                    for (int tmpCount = 0; tmpCount < ((int)(tmpSpan1.TotalMilliseconds / sCycle)) - 1; tmpCount++)
                                    {
                                        // A placeholder carries TimeSpan.MinValue as its measuring
                                        // time and Single.MinValue for every entry of the item
                                        // layout. That layout comes from GetLpDataKind, which runs
                                        // when fIndex is 0, so it must exist before any gap is
                                        // filled.
                                        AS60ConversionItem supItem1 = new AS60ConversionItem();
                                        tmpDt = tmpDt.AddMilliseconds(sCycle);
                                        supItem1.EventDateTime = tmpDt;
                                        supItem1.MeasTime = System.TimeSpan.MinValue;

                                        foreach (CalcItemsBase calcBase in _Items[dIndex].InformationData.DataItem.Items)
                                        {
                                            supItem1.Add(calcBase.Index, calcBase.Octave, Single.MinValue);
                                        }

                                        this._Items[dIndex].AddItem(supItem1);

                                        // Placeholders count toward the batch limit too, so a long
                                        // gap can trigger a flush in the middle of filling. A
                                        // flush happens once the buffer holds WriteCount + 1
                                        // records, that is 1801.
                                        if (this._Items[dIndex].Count > WriteCount && _Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                                        {
                                            // 開始日時を1回目の先頭データの開始とする
                                            if (fIndex == 0 && hasWrite == false)
                                            {
                                                // On the first flush of the first file, StartDate
                                                // becomes the time of the earliest buffered record.
                                                // SaveToFile then opens the writer with the data
                                                // type, the layout size and the current buffer
                                                // count, and a false result aborts with NonFile.
                                                // hasWrite keeps this step from repeating within the
                                                // call.
                                                this._Items[dIndex].InformationData.StartDate = this._Items[dIndex][0].EventDateTime;

                                                if (_AS60VMFile[dIndex].SaveToFile(
                                                    this._Items[dIndex].TemporaryFileName,
                                                    this._Items[dIndex].InformationData.DataType,
                                                    this._Items[dIndex].InformationData.DataItem.Count,
                                                    this._Items[dIndex].Count) == false)
                                                {
                                                    throw new StoreDataException(StoreError.NonFile);
                                                }
                                                hasWrite = true;
                                            }
                                            // The batch is counted, written record by record,
                                            // flushed and cleared. The buffer therefore never
                                            // holds more than one batch, and _VMDataCount keeps
                                            // the running total used for progress and the final
                                            // count rewrite.
                                            this._VMDataCount[dIndex] += this._Items[dIndex].Count;
                                            for (int bCount = 0; bCount < this._Items[dIndex].Count; bCount++)
                                            {
                                                _AS60VMFile[dIndex].WriteItem(this._Items[dIndex][bCount]);
                                            }
                                            _AS60VMFile[dIndex].Flush();
                                            this._Items[dIndex].Clear();
                                        }
                                    }

                                }
                            }
                        }


                        // 計測時間の取得
                        item1.MeasTime = System.TimeSpan.FromMilliseconds(_Items[dIndex].InformationData.GetSamplingCycle);

                        // dataList gathers every value read from the row across the valid axes so
                        // the empty-row check below can test them together.
                        List<Single> dataList = new List<float>();

                        // X方向
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X) == true)
                        {
                            // 物理量・軸情報の取得に設定
                            foreach (DataTypePair pair in this.Leq_Lv_X)
                            {
                                // For each valid axis, values are added in a fixed order: the four
                                // Lv-group columns, the four Lva-group columns, then the bands.
                                // GetLpDataKind uses the same order for the layout.
                                dataFloat = Common.SingleParse(subItem[pair.ItemIndex]);
                                item1.Add(pair.ItemDataKind, DataAdditionKind.Lvx, dataFloat);
                                dataList.Add(dataFloat);
                            }

                            foreach (DataTypePair pair in this.Leq_Lva_X)
                            {
                                dataFloat = Common.SingleParse(subItem[pair.ItemIndex]);
                                item1.Add(pair.ItemDataKind, DataAdditionKind.Lvax, dataFloat);
                                dataList.Add(dataFloat);
                            }

                            // Bands are read from consecutive columns starting at X_1 (column 10),
                            // one per entry of CommonConst.Oct3_VX55RTList_X. Each is stored as
                            // DataKind.Lv under that entry.
                            int offset_x = (int)LvData.X_1;
                            for(int xCount = 0; xCount < CommonConst.Oct3_VX55RTList_X.Length; xCount++)
                            {
                                dataFloat = Common.SingleParse(subItem[offset_x + xCount]);
                                item1.Add(DataKind.Lv, CommonConst.Oct3_VX55RTList_X[xCount], dataFloat);
                                dataList.Add(dataFloat);
                            }
                        }

                        // Y方向
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y) == true)
                        {
                            // 物理量・軸情報の取得に設定
                            foreach (DataTypePair pair in this.Leq_Lv_Y)
                            {
                                dataFloat = Common.SingleParse(subItem[pair.ItemIndex]);
                                item1.Add(pair.ItemDataKind, DataAdditionKind.Lvy, dataFloat);
                                dataList.Add(dataFloat);
                            }

                            foreach (DataTypePair pair in this.Leq_Lva_Y)
                            {
                                dataFloat = Common.SingleParse(subItem[pair.ItemIndex]);
                                item1.Add(pair.ItemDataKind, DataAdditionKind.Lvay, dataFloat);
                                dataList.Add(dataFloat);
                            }
                            int offset_y = (int)LvData.Y_1;
                            for (int yCount = 0; yCount < CommonConst.Oct3_VX55RTList_Y.Length; yCount++)
                            {
                                dataFloat = Common.SingleParse(subItem[offset_y + yCount]);
                                item1.Add(DataKind.Lv, CommonConst.Oct3_VX55RTList_Y[yCount], dataFloat);
                                dataList.Add(dataFloat);
                            }
                        }

                        // Z方向
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z) == true)
                        {
                            // 物理量・軸情報の取得に設定
                            foreach (DataTypePair pair in this.Leq_Lv_Z)
                            {
                                dataFloat = Common.SingleParse(subItem[pair.ItemIndex]);
                                item1.Add(pair.ItemDataKind, DataAdditionKind.Lvz, dataFloat);
                                dataList.Add(dataFloat);
                            }

                            foreach (DataTypePair pair in this.Leq_Lva_Z)
                            {
                                dataFloat = Common.SingleParse(subItem[pair.ItemIndex]);
                                item1.Add(pair.ItemDataKind, DataAdditionKind.Lvaz, dataFloat);
                                dataList.Add(dataFloat);
                            }

                            int offset_z = (int)LvData.Z_1;
                            for (int zCount = 0; zCount < CommonConst.Oct3_VX55RTList_Z.Length; zCount++)
                            {
                                dataFloat = Common.SingleParse(subItem[offset_z + zCount]);
                                item1.Add(DataKind.Lv, CommonConst.Oct3_VX55RTList_Z[zCount], dataFloat);
                                dataList.Add(dataFloat);
                            }
                        }

                        // X方向
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X) == true)
                        {
                            // Over and Under columns go to SupDataOvrCheck and SupDataUndCheck
                            // only for valid axes, with index 0 for X, 1 for Y and 2 for Z, after
                            // the record's values are filled.
                            this.SupDataOvrCheck(subItem[(int)LvData.X_Over], 0, item1, sCycle, dIndex);
                            this.SupDataUndCheck(subItem[(int)LvData.X_Under], 0, item1, sCycle, dIndex);
                        }

                        // Y方向
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y) == true)
                        {
                            this.SupDataOvrCheck(subItem[(int)LvData.Y_Over], 1, item1, sCycle, dIndex);
                            this.SupDataUndCheck(subItem[(int)LvData.Y_Under], 1, item1, sCycle, dIndex);
                        }

                        // Z方向
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z) == true)
                        {
                            this.SupDataOvrCheck(subItem[(int)LvData.Z_Over], 2, item1, sCycle, dIndex);
                            this.SupDataUndCheck(subItem[(int)LvData.Z_Under], 2, item1, sCycle, dIndex);
                        }

                        // A record whose collected values all equal Single.MinValue gets a zero
                        // measuring time instead of the sampling cycle. The same happens when no
                        // axis was valid and nothing was collected.
                        bool existvalue = false;
                        foreach(Single value in dataList)
                        {
                            if (value != Single.MinValue)
                            {
                                existvalue = true;
                                break;
                            }
                        }

                        if (existvalue == false)
                        {
                            item1.MeasTime = new TimeSpan();
                        }

                        // マーカー情報
                        String[] markerTitle = new String[]{
                            "1",
                            "2",
                            "3",
                            "4",
                        };
                        DataSup[] markerSup = new DataSup[]{
                            DataSup.Marker1,
                            DataSup.Marker2,
                            DataSup.Marker3,
                            DataSup.Marker4,
                        };

                        // markerTitle, markerSup and dataSubItem are parallel arrays indexed by
                        // marker number 0–3. The loop below runs over MrkStaDateTime.Length, so
                        // that array must not be longer than four.
                        LvData[] dataSubItem = new LvData[]{
                            LvData.Marker_1,
                            LvData.Marker_2,
                            LvData.Marker_3,
                            LvData.Marker_4,
                        };


                        // Each marker keeps an open interval in MrkStaDateTime/MrkEndDateTime,
                        // where DateTime.MinValue means no interval is open. A marked row opens or
                        // extends the interval, and an unmarked row stores it in the matching
                        // Marker list.
                        for (int count = 0; count < this.MrkStaDateTime.Length; count++)
                        {
                            String markerValue = subItem[(int)dataSubItem[count]].Trim();         
                            // A marker column counts as set when its trimmed text begins with that
                            // marker's digit: Marker_1 must start with 1, Marker_2 with 2, and so
                            // on.
                            if (markerValue.StartsWith(markerTitle[count]) == true)
                            {
                                if (MrkStaDateTime[count] == DateTime.MinValue)
                                {
                                    this.MrkStaDateTime[count] = item1.EventDateTime;
                                }
                                else
                                {
                                    // A marked row that does not directly follow the open interval
                                    // splits it. With sCycle 1000 ms, marked rows at 10:00:00 and
                                    // 10:00:01 leave the end at 10:00:01.999. A next marked row at
                                    // 10:00:05 is later than 10:00:02.000, so [10:00:00,
                                    // 10:00:01.999] is stored and a new interval starts at
                                    // 10:00:05.
                                    if (this.MrkEndDateTime[count].AddMilliseconds(1d) < item1.EventDateTime)
                                    {
                                        // 境目
                                        SupDataItem suData;

                                        suData = new SupDataItem();
                                        suData.StartDate = this.MrkStaDateTime[count];
                                        suData.EndDate = this.MrkEndDateTime[count];
                                        switch (count)
                                        {
                                            case 0:
                                                _Items[dIndex].InformationData.Marker1List.AddItem(suData);
                                                break;
                                            case 1:
                                                _Items[dIndex].InformationData.Marker2List.AddItem(suData);
                                                break;
                                            case 2:
                                                _Items[dIndex].InformationData.Marker3List.AddItem(suData);
                                                break;
                                            case 3:
                                                _Items[dIndex].InformationData.Marker4List.AddItem(suData);
                                                break;
                                        }
                                        this.MrkStaDateTime[count] = item1.EventDateTime;
                                    }
                                }
                                // The interval end is the last instant this row covers: event time
                                // plus one cycle minus 1 ms. A following row exactly one cycle
                                // later is then treated as adjacent by the check above.
                                this.MrkEndDateTime[count] = item1.EventDateTime.AddMilliseconds(sCycle);
                                this.MrkEndDateTime[count] = this.MrkEndDateTime[count].AddMilliseconds(-1);
                                item1.Supplement |= markerSup[count];
                            }
                            else
                            {
                                // The first unmarked row after a marked run stores the open
                                // interval and clears both times to DateTime.MinValue. An interval
                                // still open after the file's last row stays in these fields.
                                if (this.MrkStaDateTime[count] != DateTime.MinValue)
                                {
                                    SupDataItem suData;
                                    suData = new SupDataItem();
                                    suData.StartDate = this.MrkStaDateTime[count];
                                    suData.EndDate = this.MrkEndDateTime[count];

                                    switch (count)
                                    {
                                        case 0:
                                            _Items[dIndex].InformationData.Marker1List.AddItem(suData);
                                            break;
                                        case 1:
                                            _Items[dIndex].InformationData.Marker2List.AddItem(suData);
                                            break;
                                        case 2:
                                            _Items[dIndex].InformationData.Marker3List.AddItem(suData);
                                            break;
                                        case 3:
                                            _Items[dIndex].InformationData.Marker4List.AddItem(suData);
                                            break;
                                    }

                                    this.MrkStaDateTime[count] = DateTime.MinValue;
                                    this.MrkEndDateTime[count] = DateTime.MinValue;
                                }
                            }
                        }

                        // イベント終了時間
                        _Items[dIndex].InformationData.EndDate = item1.EventDateTime.AddMilliseconds(sCycle);
                        // EndDate is overwritten on each row, so after the last row it holds the
                        // last record time plus one cycle.
                        this._Items[dIndex].AddItem(item1);

                        this.LastDateTime = item1.EventDateTime;

                        // 一定件数ごとに書き込み
                        if (this._Items[dIndex].Count > WriteCount)
                        {
                            // 開始日時を1回目の先頭データの開始とする
                            if (fIndex == 0 && hasWrite == false)
                            {
                                // These are the same first-write and batch-flush steps as in the
                                // gap-filling loop, applied after each real record is buffered.
                                this._Items[dIndex].InformationData.StartDate = this._Items[dIndex][0].EventDateTime;

                                if (_AS60VMFile[dIndex].SaveToFile(
                                    this._Items[dIndex].TemporaryFileName,
                                    this._Items[dIndex].InformationData.DataType,
                                    this._Items[dIndex].InformationData.DataItem.Count,
                                    this._Items[dIndex].Count) == false)
                                {
                                    throw new StoreDataException(StoreError.NonFile);
                                }
                                hasWrite = true;
                            }
                            this._VMDataCount[dIndex] += this._Items[dIndex].Count;
                            for (int bCount = 0; bCount < this._Items[dIndex].Count; bCount++)
                            {
                                _AS60VMFile[dIndex].WriteItem(this._Items[dIndex][bCount]);
                            }
                            _AS60VMFile[dIndex].Flush();
                            this._Items[dIndex].Clear();
                        }

                        // row counts only rows that reached this point without an exception, and
                        // it decides whether the file produced any data.
                        row++;
                    }
                    // ファイルファイル探知で例外が発生した場合
                    catch (StoreDataException storeError)
                    {
                        // A StoreDataException, such as a failed SaveToFile, is rethrown with the
                        // same error code and ends the whole conversion; the enclosing finally
                        // blocks still run.
                        throw new StoreDataException(storeError.StoreException);
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                // If no row converted successfully, NonFile is raised, and the writes below do not
                // run.
                if (row <= 0)
                {
                    // 変換データなし
                    throw new StoreDataException(StoreError.NonFile);
                }
                // If no batch was written while converting the first file, the writer is opened
                // here, with the first buffered record's time as StartDate and the remaining
                // buffer count.
                if (fIndex == 0 && hasWrite == false)
                {
                    // 開始日時を1回目の先頭データの開始とする
                    this._Items[dIndex].InformationData.StartDate = this._Items[dIndex][0].EventDateTime;
                    if (_AS60VMFile[dIndex].SaveToFile(
                        this._Items[dIndex].TemporaryFileName,
                        this._Items[dIndex].InformationData.DataType,
                        this._Items[dIndex].InformationData.DataItem.Count,
                        this._Items[dIndex].Count) == false)
                    {
                        throw new StoreDataException(StoreError.NonFile);
                    }
                }
                // Whatever is left in the buffer, at most WriteCount records, is counted and
                // written, leaving the buffer empty for the next file.
                this._VMDataCount[dIndex] += this._Items[dIndex].Count;
                for (int bCount = 0; bCount < this._Items[dIndex].Count; bCount++)
                {
                    _AS60VMFile[dIndex].WriteItem(this._Items[dIndex][bCount]);
                }
                _AS60VMFile[dIndex].Flush();
                this._Items[dIndex].Clear();

                // ファイルを閉じる
                srLp.Dispose();
            }
            // A finished file always yields false; failures surface as StoreDataException.
            return false;
        }

        /// <summary>
        /// 格納ファイルの情報を変換
        /// 
        /// 格納ファイルは1hとしたが、1日毎になっていた
        /// 全体で変換件数が最大のものを見つける
        /// </summary>
        /// <param name="storeName">格納ファイルフル名</param>
        /// <param name="dIndex">格納ファイルを変換するためのインデックス</param>
        /// <param name="fIndex">格納ファイルの順番のインデックス</param>
        /// <param name="appType">適用区分</param>
        /// <returns>True:成功,False:失敗</returns>
        private bool ConversionAuto2Data(string storeName, int dIndex, int fIndex, ApplicationType appType)
        {
            // A Leq store file is made of blocks: a first line, a line with the record time, a
            // line with the measuring time, a blank line, then data rows ending at a blank line.
            // Each block becomes one record. The whole file is buffered and written once in
            // finally, with no batch flushing.
            String cl1;
            String[] subItem;

            // Leqデータの物理量を取得
            if (fIndex == 0) GetLeqDataKind(_Items[dIndex].InformationData);

            // サンプリング周期(ms)
            double sCycle;

            // sCycle is used only for the end date and the Over/Under checks. Records here carry
            // the measuring time read from the block, not the cycle.
            System.IO.StreamReader srLeq = new System.IO.StreamReader(storeName);
            sCycle = _Items[dIndex].InformationData.GetSamplingCycle;

            bool hasWrite = false;
            Int32 lpCount1;
            Single dataFloat;
            int block;

            try
            {
                // The loop leaves only when a block's first line is null. If the file ends inside
                // a block, the resulting exception is swallowed by the bare catch, the next pass
                // reads null and exits, and that partial block is dropped.
                while (true)
                {
                    try
                    {
                        // 変換処理後、ロールアップ
                        this.StoreProcessing(ProcessType.FileRead, this._VMDataCount[dIndex] + this._Items[dIndex].Count, this._LeqDataCount);

                        AS60ConversionItem item1 = new AS60ConversionItem();

                        // ここまでヘッダ情報
                        cl1 = srLeq.ReadLine();
                        if (cl1 == null) break;

                        cl1 = srLeq.ReadLine();
                        subItem = cl1.Split(new char[] { ',' });
                        // Column 1 of the second block line holds the record time.
                        item1.EventDateTime = Common.DateTimeParse(subItem[1], true);


                        cl1 = srLeq.ReadLine();

                        // 計測時間の取得
                        subItem = cl1.Split(new char[] { ',' });

                        // The measuring time may carry a day count before a 'd'. For example, "2d
                        // 03:00:00" splits into "2" and " 03:00:00", giving 03:00:00 plus 2 days.
                        // If the day part does not parse, TryParse leaves 0 and only the time part
                        // is used.
                        if (subItem[1].IndexOf("d") >= 0)
                        {
                            String[] data = subItem[1].Split('d');
                            item1.MeasTime = System.TimeSpan.Parse(data[1]);
                            int dayTotal = 0;
                            int.TryParse(data[0].Replace("d", "").Trim(), out dayTotal);
                            item1.MeasTime += TimeSpan.FromDays(dayTotal);
                        }
                        else
                        {
                            item1.MeasTime = System.TimeSpan.Parse(subItem[1]);
                        }

                        // existvalue becomes true if any parsed value in the block differs from
                        // Single.MinValue; otherwise the record's measuring time is set to zero
                        // after the rows are read.
                        bool existvalue = false;

                        // 空行
                        cl1 = srLeq.ReadLine();

                        // データを行数分読みこみ
                        lpCount1 = 0;
                        // block indexes the item layout from GetLeqDataKind and advances once per
                        // stored value across all rows of the block, so the reading order must
                        // match that layout exactly.
                        block = 0;
                        while (true)
                        {
                            cl1 = srLeq.ReadLine();
                            // A blank line ends the block's data rows.
                            if (cl1 == "") break;
                            subItem = cl1.Split(new char[] { ',' });

                            // The first eight rows carry values, one row per kind in
                            // GetLeqDataKind order: Leq, Lmax, Lmin, then LN1 to LN5. Later rows
                            // are matched by the name in column 0, and only the Over and Under
                            // rows of valid axes are used.
                            if (lpCount1 >= 8)
                            {
                                if (subItem[0] == "X_Over" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X) == true)
                                {
                                    String targetValue = subItem[1].Trim();
                                    this.SupDataOvrCheck(targetValue, 0, item1, sCycle, dIndex);
                                }
                                if (subItem[0] == "X_Under" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X) == true)
                                {
                                    String targetValue = subItem[1].Trim();
                                    this.SupDataUndCheck(targetValue, 0, item1, sCycle, dIndex);
                                }
                                if (subItem[0] == "Y_Over" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y) == true)
                                {
                                    String targetValue = subItem[1].Trim();
                                    this.SupDataOvrCheck(targetValue, 1, item1, sCycle, dIndex);
                                }
                                if (subItem[0] == "Y_Under" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y) == true)
                                {
                                    String targetValue = subItem[1].Trim();
                                    this.SupDataUndCheck(targetValue, 1, item1, sCycle, dIndex);
                                }
                                if (subItem[0] == "Z_Over" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z) == true)
                                {
                                    String targetValue = subItem[1].Trim();
                                    this.SupDataOvrCheck(targetValue, 2, item1, sCycle, dIndex);
                                }
                                if (subItem[0] == "Z_Under" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z) == true)
                                {
                                    String targetValue = subItem[1].Trim();
                                    this.SupDataUndCheck(targetValue, 2, item1, sCycle, dIndex);
                                }

                            }
                            else
                            {
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X) == true)
                                {
                                    // X values are columns 1 to 25, Y uses 26 to 50 and Z uses 51
                                    // to 75, and a block of columns is read only when its axis is
                                    // valid. block advances 25 per valid axis per row, so with X
                                    // and Z valid, row 0 uses entries 0–49 and row 1 starts at 50.
                                    for (int dataCount1 = 1; dataCount1 <= 25; dataCount1++)
                                    {
                                        dataFloat = Common.SingleParse(subItem[dataCount1]);
                                        if (dataFloat != Single.MinValue)
                                        {
                                            existvalue = true;
                                        }
                                        item1.Add(
                                            _Items[dIndex].InformationData.DataItem[block].Index,
                                            _Items[dIndex].InformationData.DataItem[block].Octave,
                                            dataFloat);
                                        block++;
                                    }
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y) == true)
                                {
                                    for (int dataCount1 = 26; dataCount1 <= 50; dataCount1++)
                                    {
                                        dataFloat = Common.SingleParse(subItem[dataCount1]);
                                        if (dataFloat != Single.MinValue)
                                        {
                                            existvalue = true;
                                        }
                                        item1.Add(
                                            _Items[dIndex].InformationData.DataItem[block].Index,
                                            _Items[dIndex].InformationData.DataItem[block].Octave,
                                            dataFloat);
                                        block++;
                                    }
                                }
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z) == true)
                                {
                                    for (int dataCount1 = 51; dataCount1 <= 75; dataCount1++)
                                    {
                                        dataFloat = Common.SingleParse(subItem[dataCount1]);
                                        if (dataFloat != Single.MinValue)
                                        {
                                            existvalue = true;
                                        }
                                        item1.Add(
                                            _Items[dIndex].InformationData.DataItem[block].Index,
                                            _Items[dIndex].InformationData.DataItem[block].Octave,
                                            dataFloat);
                                        block++;
                                    }
                                }
                            }
                            lpCount1++;
                        }
                        if (existvalue == false)
                        {
                            item1.MeasTime = new TimeSpan();
                        }

                        // イベント終了時間
                        _Items[dIndex].InformationData.EndDate = item1.EventDateTime.AddMilliseconds(sCycle);
                        // Records are only buffered here; the write happens once in finally after
                        // the whole file is read.
                        this._Items[dIndex].AddItem(item1);

                        this.LastDateTime = item1.EventDateTime;
                    }
                    // ファイルファイル探知で例外が発生した場合
                    catch (StoreDataException storeError)
                    {
                        throw new StoreDataException(storeError.StoreException);
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                // The buffer was emptied after the previous file, so a zero count means this file
                // yielded no record and NonFile is raised.
                if (this._Items[dIndex].Count <= 0)
                {
                    // 変換データなし
                    throw new StoreDataException(StoreError.NonFile);
                }
                // hasWrite is never set in this method, so for the first file the writer is always
                // opened here with that file's full record count. This method leaves StartDate as
                // it was.
                if (fIndex == 0 && hasWrite == false)
                {
                    if (_AS60VMFile[dIndex].SaveToFile(
                        this._Items[dIndex].TemporaryFileName,
                        this._Items[dIndex].InformationData.DataType,
                        this._Items[dIndex].InformationData.DataItem.Count,
                        this._Items[dIndex].Count) == false)
                    {
                        throw new StoreDataException(StoreError.NonFile);
                    }
                }
                this._VMDataCount[dIndex] += this._Items[dIndex].Count;
                for (lpCount1 = 0; lpCount1 < this._Items[dIndex].Count; lpCount1++)
                {
                    _AS60VMFile[dIndex].WriteItem(this._Items[dIndex][lpCount1]);
                }
                _AS60VMFile[dIndex].Flush();
                this._Items[dIndex].Clear();

                // ファイルを閉じる
                srLeq.Dispose();
            }
            return false;
        }
        #endregion

        #region 内部ファンクション
        /// <summary>
        /// ヘッダ部分を変換する
        /// </summary>
        /// <param name="storeName">格納ファイルのフル名</param>
        protected override void ConversionHeader(string storeName)
        {
            // Reads the store file's header in two key/value sections and creates up to two
            // conversion items, Lv first and Leq second. It must run on an empty _Items list,
            // because tmpCount assumes the new items start at index 0. Any failure, including a
            // missing or duplicate key, is reported as CheckOff.
            String clLine, serialNo, beforeFileName, tmpBeforeFileName;
            int lpDataNum = 0, leqDataNum = 0;

            Dictionary<string, string> headerDictionary = new Dictionary<string, string>();

            System.IO.StreamReader sr = new System.IO.StreamReader(storeName);
            try
            {
                // -----------------------------------
                // 1行目
                int lineOffset = 0;

                // In the first section, each line with a comma adds its key and trimmed value.
                // Reading stops at the second empty line, whether or not the two blank lines are
                // adjacent.
                while ((clLine = sr.ReadLine()) != null)
                {
                    String[] splitData = clLine.Split(new char[] { ',' });
                    if (splitData.Length > 1)
                    {
                        headerDictionary.Add(
                            splitData[0],
                            splitData[1].Trim());
                    }
                    else if (splitData.Length == 1)
                    {
                        if (splitData[0] == "")
                        {
                            lineOffset++;
                            if (lineOffset == 2)
                                break;
                        }
                    }
                }

                // An empty serial number is stored as "-"; a missing Serial_Number key throws and
                // ends in CheckOff.
                if (headerDictionary[Serial_Number].ToString() != "")
                {
                    serialNo = headerDictionary[Serial_Number].ToString();
                }
                else
                {
                    serialNo = "-";
                }
                // One line between the two sections is read and discarded.
                clLine = sr.ReadLine();

                headerDictionary.Clear();

                // The second section is read to end of file, and any line with a comma adds a
                // key/value pair. Values stay untrimmed here, so later uses trim them or strip
                // spaces where needed.
                while ((clLine = sr.ReadLine()) != null)
                {
                    String[] splitData = clLine.Split(new char[] { ',' });
                    if (splitData.Length > 1)
                    {
                        headerDictionary.Add(splitData[0], splitData[1]);
                    }
                }

                // -----------------------------------
                //No.36 管理番号
                _IndexNumber = int.Parse(headerDictionary[Index_Number].Trim());
                // -----------------------------------
                //No.172 記憶番号
                _StoreNumber = headerDictionary[Store_Name].Trim();
                // -----------------------------------
                // オクターブバンド レベルデータ行数
                try
                {
                    // A missing or unparsable row count falls back to 0, which stops the matching
                    // item from being created.
                    lpDataNum = int.Parse(headerDictionary[Lp_Data_Number].Trim());
                }
                catch
                {
                    lpDataNum = 0;
                }
                // -----------------------------------
                //オクターブバンド平均値データ行数
                try
                {
                    leqDataNum = int.Parse(headerDictionary[Leq_Data_Number].Trim());
                }
                catch
                {
                    leqDataNum = 0;
                }

                // -----------------------------------
                // Lpデータの格納ファイル名を仮保存
                beforeFileName = Path.GetFileNameWithoutExtension(storeName);
                // Leqデータの格納ファイル名を仮保存
                tmpBeforeFileName = beforeFileName;

                // 同時格納の場合LPファイル名変更
                if (headerDictionary[Lp_Store_Interval].Replace(" ", "") != "Off" &&
                    headerDictionary[Leq_Measure_Interval].Replace(" ", "") != "Off")
                {
                    // When both Lv storage and Leq measurement are enabled, the two items get
                    // distinct file names. A store file named abc with any extension gives abc_Lv
                    // and abc_Leq; with only one enabled, that item keeps abc.
                    beforeFileName += "_Lv";
                    tmpBeforeFileName += "_" + StoreMeasurementMode.Leq;
                }

                // tmpCount is the index of the item being filled: 0 for the first item added, and
                // 1 for a Leq item that follows an Lv item.
                Int32 tmpCount = 0;

                // -----------------------------------
                // Lp格納ファイルが存在している場合
                if (headerDictionary[Lp_Store_Interval].Replace(" ", "") != "Off" && lpDataNum > 0)
                {
                    // The Lv item is created only if its interval is not Off and the header
                    // reports more than zero rows.
                    AS60ConversionData asData = new AS60ConversionData();

                    asData.InformationData.MachineName = MachineType.VX57RT;
                    asData.InformationData.MachineID = _IndexNumber.ToString();
                    asData.InformationData.SerialNumber = serialNo;
                    asData.InformationData.StoreFolderName = System.IO.Path.GetDirectoryName(storeName);
                    asData.InformationData.StoreFileName = beforeFileName;

                    this._Items.Add(asData);
                    // -----------------------------------
                    //No. 50 振動計測チャンバ
                    _Items[tmpCount].InformationData.VMChannel = (VMChannel)Enum.Parse(typeof(VMChannel), Common.ReadDataNull(headerDictionary[Measure_Channel_Setting]));

                    // -----------------------------------
                    _Items[tmpCount].InformationData.AttributeFreq = "Lv";
                    _Items[tmpCount].InformationData.AttributeTime = "630 ms";

                    // -----------------------------------
                    //No.51 No.88 No.122 No.156 No.187 時間率レベル
                    _Items[tmpCount].InformationData.LN1 = headerDictionary[Time_Rate_1];
                    _Items[tmpCount].InformationData.LN2 = headerDictionary[Time_Rate_2];
                    _Items[tmpCount].InformationData.LN3 = headerDictionary[Time_Rate_3];
                    _Items[tmpCount].InformationData.LN4 = headerDictionary[Time_Rate_4];
                    _Items[tmpCount].InformationData.LN5 = headerDictionary[Time_Rate_5];

                    // -----------------------------------
                    //No.01 ＤＢ規定
                    _Items[tmpCount].InformationData.DBStandard = headerDictionary[DB_Standard];

                    // -----------------------------------
                    _Items[tmpCount].InformationData.MeasurementMode = StoreMeasurementMode.Lp;       // 計測モード

                    // -----------------------------------
                    //No.105 オクターブバンド分析格納インターバル
                    _Items[tmpCount].InformationData.SamplingCycle = Common.ReadDataNull(headerDictionary[Lp_Store_Interval]);
                    // The interval texts are stored as read from the header. The parsers later
                    // rely on GetSamplingCycle and GetIntervalTime of this information object.
                    _Items[tmpCount].InformationData.TimeSetting = Common.ReadDataNull(headerDictionary[Leq_Measure_Interval]);

                    // -----------------------------------
                    //No.04 測定開始日時
                    _Items[tmpCount].InformationData.StartDate = Common.DateTimeParse(headerDictionary[Measure_Time_Start], true);
                    //No.05 測定終了日時
                    _Items[tmpCount].InformationData.EndDate = Common.DateTimeParse(headerDictionary[Measure_Time_End], true);
                    //No.07 測定時間
                    _Items[tmpCount].InformationData.MeasurementTime = headerDictionary[Measure_Time];

                    // -----------------------------------
                    //No.35 オートインタバール
                    _Items[tmpCount].InformationData.IntervalTime = Common.ReadDataNull(headerDictionary[Timer_Auto_Interval]);
                    _Items[tmpCount].InformationData.Band_Frequency = headerDictionary[Freq_Weight_Band];

                    // tmpCount moves on, so a following Leq item is filled at index 1.
                    tmpCount++;
                }

                // -----------------------------------
                // Leq格納ファイルが存在している場合
                if (headerDictionary[Leq_Measure_Interval].Replace(" ", "") != "Off" && leqDataNum > 0)
                {
                    // The Leq item follows the same rules, using the Leq measurement interval and
                    // leqDataNum. It receives the same header fields except AttributeFreq, which
                    // only the Lv item sets.
                    AS60ConversionData asData = new AS60ConversionData();

                    asData.InformationData.MachineName = MachineType.VX57RT;
                    asData.InformationData.MachineID = _IndexNumber.ToString();
                    asData.InformationData.SerialNumber = serialNo;
                    asData.InformationData.StoreFolderName = System.IO.Path.GetDirectoryName(storeName);
                    asData.InformationData.StoreFileName = tmpBeforeFileName;

                    this._Items.Add(asData);
                    // -----------------------------------
                    //No. 50 振動計測チャンバ
                    _Items[tmpCount].InformationData.VMChannel = (VMChannel)Enum.Parse(typeof(VMChannel), Common.ReadDataNull(headerDictionary[Measure_Channel_Setting]));
                    // -----------------------------------
                    _Items[tmpCount].InformationData.AttributeTime = "630 ms";
                    // -----------------------------------
                    //No.51 No.88 No.122 No.156 No.187 時間率レベル
                    _Items[tmpCount].InformationData.LN1 = headerDictionary[Time_Rate_1];
                    _Items[tmpCount].InformationData.LN2 = headerDictionary[Time_Rate_2];
                    _Items[tmpCount].InformationData.LN3 = headerDictionary[Time_Rate_3];
                    _Items[tmpCount].InformationData.LN4 = headerDictionary[Time_Rate_4];
                    _Items[tmpCount].InformationData.LN5 = headerDictionary[Time_Rate_5];
                    // -----------------------------------
                    //No.01 ＤＢ規定
                    _Items[tmpCount].InformationData.DBStandard = headerDictionary[DB_Standard];
                    // -----------------------------------
                    //No.109 計測モード
                    _Items[tmpCount].InformationData.MeasurementMode = StoreMeasurementMode.Leq;       // 計測モード
                    // -----------------------------------
                    //No.105 オクターブバンド分析格納インターバル
                    _Items[tmpCount].InformationData.SamplingCycle = Common.ReadDataNull(headerDictionary[Lp_Store_Interval]);
                    _Items[tmpCount].InformationData.TimeSetting = Common.ReadDataNull(headerDictionary[Leq_Measure_Interval]);
                    // -----------------------------------
                    //No.04 測定開始日時
                    _Items[tmpCount].InformationData.StartDate = Common.DateTimeParse(headerDictionary[Measure_Time_Start], true);
                    //No.05 測定終了日時
                    _Items[tmpCount].InformationData.EndDate = Common.DateTimeParse(headerDictionary[Measure_Time_End], true);
                    //No.07 測定時間
                    _Items[tmpCount].InformationData.MeasurementTime = headerDictionary[Measure_Time];
                    // -----------------------------------
                    //No.35 オートインタバール
                    _Items[tmpCount].InformationData.IntervalTime = Common.ReadDataNull(headerDictionary[Timer_Auto_Interval]);
                    _Items[tmpCount].InformationData.Band_Frequency = headerDictionary[Freq_Weight_Band];
                }

                // 計測レコード数を保持
                Int64.TryParse(headerDictionary[Lp_Data_Number], out _LpDataCount);
                // The raw header totals are kept for progress reporting, and TryParse leaves 0
                // when a value is not a number.
                Int64.TryParse(headerDictionary[Leq_Data_Number], out _LeqDataCount);

                // Each item gets its temporary file path (the base followed by 00.dat, 01.dat), a
                // new writer and a zero record count. _AS60VMFile and _VMDataCount are indexed in
                // step with _Items throughout the conversion.
                for (int iCount = 0; iCount < _Items.Count; iCount++)
                {
                    // テンポラリに保存するときのパスを保存
                    _Items[iCount].TemporaryFileName = _TempFileSaveName + String.Format("{0:00}", iCount) + ".dat";

                    _AS60VMFile[iCount] = new AS60ConversionWriteFile();
                    _VMDataCount[iCount] = 0;
                }
            }
            catch
            {
                // Every exception from the header parse becomes CheckOff, so the original
                // exception type is not passed on.
                throw new StoreDataException(StoreError.CheckOff);
            }
            finally
            {
                // ファイルを閉じる
                sr.Dispose();
            }
        }


        /// <summary>
        /// 格納ファイル名を取得
        /// </summary>
        /// <param name="index">ファイルインデックス</param>
        /// <param name="mode">計測モード</param>
        /// <returns>格納ファイル名</returns>
        private string GetStoreFileName(int index, StoreMeasurementMode mode)
        {
            // Builds a path relative to the store folder from the index number, the store number
            // and a one-based file number. With _IndexNumber 12, _StoreNumber 5 and index 0, Lp
            // mode gives Auto_Lv\VM_0012_OCT_Lv _5_0001.rnd and Leq mode gives
            // Auto_Leq\VM_0012_OCT_Leq_5_0001.rnd.
            if (mode == StoreMeasurementMode.Lp) return String.Format("Auto_Lv\\VM_{0:0000}_OCT_Lv _{1}_{2:0000}.rnd", _IndexNumber, _StoreNumber, index + 1);
            else return String.Format("Auto_Leq\\VM_{0:0000}_OCT_Leq_{1}_{2:0000}.rnd", _IndexNumber, _StoreNumber, index + 1);
        }



        /// <summary>
        /// Lp格納時の物理量をビューから選択した軸情報、機械から取得した情報を元に設定
        /// </summary>
        /// <param name="info">機械から取得したデータ情報</param>
        protected void GetLpDataKind(AS60ConversionInformation info)
        {
            // For each valid axis in X, Y, Z order, the layout takes Lv, Leq, Lmax and Lmin with
            // the axis's Lv addition, the same four with its Lva addition, then each band as
            // DataKind.Lv. ConversionAuto1Data adds values in this same order, and its
            // placeholders fill this layout.
            int resultIndex = 0;

            DisplayData dData = new DisplayData();

            // 物理量の最大数
            DataKind[] result = new DataKind[4];

            DataAdditionKind[] additions = null;

            // 物理量
            result[resultIndex++] = DataKind.Lv;
            result[resultIndex++] = DataKind.Leq;
            result[resultIndex++] = DataKind.Lmax;
            result[resultIndex++] = DataKind.Lmin;

            // Indices 0, 1 and 2 are mapped to channels by Common.IndexToVibrationChannel. Invalid
            // axes add nothing, so the layout shrinks with the channel setting.
            for (int count = 0; count < 3; count++)
            {
                VibrationChannel tmpChannel = Common.IndexToVibrationChannel(count);

                if (info.IsVM55ChannelValid(tmpChannel) == true)
                {
                    foreach (DataKind tmpKind in result)
                    {
                        dData.Add(tmpKind, Common.ChannelToDataAdditionKind(tmpChannel, "Lv"));
                    }

                    foreach (DataKind tmpKind in result)
                    {
                        dData.Add(tmpKind, Common.ChannelToDataAdditionKind(tmpChannel, "Lva"));
                    }

                    additions = Common.GetOct3_VX55RTList(tmpChannel);
                    foreach (DataAdditionKind tmpKind in additions)
                    {
                        dData.Add(DataKind.Lv, tmpKind);
                    }
                }
            }
            // Assign replaces the item's layout. The parsers call this only for file index 0, so
            // all files of an item share one layout.
            info.DataItem.Assign(dData);
        }

        /// <summary>
        /// Leq格納時の物理量をビューから選択した軸情報、機械から取得した情報を元に設定
        /// </summary>
        /// <param name="info">機械から取得したデータ情報</param>
        protected void GetLeqDataKind(AS60ConversionInformation info)
        {
            // Here the kind is the outer loop: for each of the eight kinds, each valid axis
            // contributes its Lv and Lva additions and then every band. This kind-major order
            // matches ConversionAuto2Data, where each data row holds one kind and the block index
            // walks this layout.
            int resultIndex = 0;

            DisplayData dData = new DisplayData();

            DataAdditionKind[] additions = null;

            // 物理量
            DataKind[] result = new DataKind[8];

            // The order of these eight kinds must match the order of the first eight data rows in
            // a Leq block.
            result[resultIndex++] = DataKind.Leq;
            result[resultIndex++] = DataKind.Lmax;
            result[resultIndex++] = DataKind.Lmin;
            result[resultIndex++] = DataKind.LN1;
            result[resultIndex++] = DataKind.LN2;
            result[resultIndex++] = DataKind.LN3;
            result[resultIndex++] = DataKind.LN4;
            result[resultIndex++] = DataKind.LN5;

            foreach (DataKind tmpKind in result)
            {
                for (int count = 0; count < 3; count++)
                {
                    VibrationChannel tmpChannel = Common.IndexToVibrationChannel(count);

                    if (info.IsVM55ChannelValid(tmpChannel) == true)
                    {
                        dData.Add(tmpKind, Common.ChannelToDataAdditionKind(tmpChannel, "Lv"));
                        dData.Add(tmpKind, Common.ChannelToDataAdditionKind(tmpChannel, "Lva"));

                        additions = Common.GetOct3_VX55RTList(tmpChannel);
                        foreach (DataAdditionKind addKind in additions)
                        {
                            dData.Add(tmpKind, addKind);
                        }
                    }
                }
            }
            info.DataItem.Assign(dData);
        }
        #endregion
    }
}
