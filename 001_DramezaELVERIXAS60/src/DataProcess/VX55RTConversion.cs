/*
 * Converts one VX55RT store folder into per-mode temporary data files. DataConversion first calls
 * ConversionHeader, which parses the header file into up to two AS60ConversionData items (Lp and
 * Leq) and gives each a temporary file name, a writer and a zero record count at the same index.
 * For each item it then walks the numbered .rnd files, passing Lp files to ConversionAuto1Data and
 * Leq files to ConversionAuto2Data. Both turn comma-separated text into AS60ConversionItem
 * records, buffer them in the item and write them through _AS60VMFile. GetLpDataKind and
 * GetLeqDataKind build the item layout, and SaveToFile is called, only while reading the file with
 * index 0, so files must be read from index 0 upward. State shared with the base class (_Items,
 * _AS60VMFile, _VMDataCount, LastDateTime and the marker start and end arrays) is indexed by item
 * position throughout.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// VX55RT用 変換クラス
    /// </summary>
    public class VX55RTConversion : VM55Conversion
    {
        #region 定数
        /// <summary>
        /// Buffer limit for ConversionAuto1Data: once an item holds more than 1800 records, that is
        /// at the 1801st, the buffer is written to the temporary file and cleared, which bounds
        /// memory for long Lv recordings.
        /// </summary>
        protected const int WriteCount = 1800;
        /// <summary>
        /// Used as a dictionary key: ConversionHeader reads the analysis mode from the value stored
        /// under this name in the second header section.
        /// </summary>
        protected const string Analysis_Mode = "Octave Mode";
        #endregion

        #region 列挙型
        #region 定常データのタイトルのindex
        /// <summary>
        /// 定常データのタイトルのindex
        /// </summary>
        private enum LeqData
        {
            /// <summary>
            /// Column layout of one value row in a Leq (Auto2) file; column 0 holds the row title,
            /// which the status rows after the value rows are matched against, such as "X_Over".
            /// </summary>
            Title = 0,

            /// <summary>
            /// Each channel takes 25 consecutive columns (Lv, Lva and 23 band columns), so X spans
            /// 1 to 25; ConversionAuto2Data loops from each channel's _Lv member to its _160
            /// member.
            /// </summary>
            X_Lv = 1,
            X_Lva,
            X_1,
            X_1_25,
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

            /// <summary>
            /// The Y block starts right after X_160, at column 26, and ends at column 50.
            /// </summary>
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

            /// <summary>
            /// The Z block starts at column 51 and ends with Z_160 at column 75, the last value
            /// column read.
            /// </summary>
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
        #endregion

        #region 時間信頼度付き周波数分析Lv表示リスト番号
        /// <summary>
        /// 時間信頼度付き周波数分析Lv表示リスト番号
        /// </summary>
        private enum LvData
        {
            /// <summary>
            /// Column layout of one Lv (Auto1) line: column 1 holds the timestamp parsed for each
            /// record, and column 0 is not read.
            /// </summary>
            Address = 0,
            Start_Time,

            /// <summary>
            /// X block: the four Lv statistics sit at columns 2 to 5 and the four Lva statistics at
            /// 6 to 9, read through the Leq_Lv_X and Leq_Lva_X column lists.
            /// </summary>
            X_Lv,
            X_Lveq,
            X_Lvmax,
            X_Lvmin,

            X_Lva,
            X_Lvaeq,
            X_Lvamax,
            X_Lvamin,

            /// <summary>
            /// X_1 falls on column 10, the hard-coded start offset of the X band loop in
            /// ConversionAuto1Data; X_160 is column 32.
            /// </summary>
            X_1,
            X_1_25,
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

            /// <summary>
            /// The over and under status columns (33 and 34 for X) are passed as text to
            /// SupDataOvrCheck and SupDataUndCheck and are not parsed as numbers.
            /// </summary>
            X_Over,
            X_Under,

            /// <summary>
            /// The Y block repeats the X layout 33 columns later: Y_Lv is 35, Y_Lva 39, Y_1 43 (the
            /// Y band offset), and Y_Over and Y_Under are 66 and 67.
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
            /// The Z block starts at 68, so Z_Lva is 72, Z_1 is 76 (the Z band offset) and Z_Over
            /// and Z_Under are 99 and 100.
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
            /// Marker columns 101 and 102; a marker counts as on when its trimmed text starts with
            /// "1" or "2" respectively.
            /// </summary>
            Marker_1,
            Marker_2,
        }
        #endregion
        #endregion

        #region 定常
        /// <summary>
        /// X定常データ値番号リスト(LeqXの値の列番号)
        /// </summary>
        private VM55Conversion.DataTypePair[] Leq_Lv_X = { 
            new VM55Conversion.DataTypePair((int)LvData.X_Lv, DataKind.Lv),
            new VM55Conversion.DataTypePair((int)LvData.X_Lv + 1, DataKind.Leq),
            new VM55Conversion.DataTypePair((int)LvData.X_Lv + 2, DataKind.Lmax),
            new VM55Conversion.DataTypePair((int)LvData.X_Lv + 3, DataKind.Lmin)};

        /// <summary>
        /// Y定常データ値番号リスト(LeqXの値の列番号)
        /// </summary>
        private VM55Conversion.DataTypePair[] Leq_Lv_Y = { 
            new VM55Conversion.DataTypePair((int)LvData.Y_Lv, DataKind.Lv),
            new VM55Conversion.DataTypePair((int)LvData.Y_Lv + 1, DataKind.Leq),
            new VM55Conversion.DataTypePair((int)LvData.Y_Lv + 2, DataKind.Lmax),
            new VM55Conversion.DataTypePair((int)LvData.Y_Lv + 3, DataKind.Lmin)};

        /// <summary>
        /// Z定常データ値番号リスト(LeqXの値の列番号)
        /// </summary>
        private VM55Conversion.DataTypePair[] Leq_Lv_Z = { 
            new VM55Conversion.DataTypePair((int)LvData.Z_Lv, DataKind.Lv),
            new VM55Conversion.DataTypePair((int)LvData.Z_Lv + 1, DataKind.Leq),
            new VM55Conversion.DataTypePair((int)LvData.Z_Lv + 2, DataKind.Lmax),
            new VM55Conversion.DataTypePair((int)LvData.Z_Lv + 3, DataKind.Lmin)};

        /// <summary>
        /// X定常データ値番号リスト(LeqXの傾きの列番号)
        /// </summary>
        private VM55Conversion.DataTypePair[] Leq_Lva_X = { 
            new VM55Conversion.DataTypePair((int)LvData.X_Lva, DataKind.Lv),
            new VM55Conversion.DataTypePair((int)LvData.X_Lva + 1, DataKind.Leq),
            new VM55Conversion.DataTypePair((int)LvData.X_Lva + 2, DataKind.Lmax),
            new VM55Conversion.DataTypePair((int)LvData.X_Lva + 3, DataKind.Lmin)};

        /// <summary>
        /// Y定常データ値番号リスト(LeqXの傾きの列番号)
        /// </summary>
        private VM55Conversion.DataTypePair[] Leq_Lva_Y = { 
            new VM55Conversion.DataTypePair((int)LvData.Y_Lva, DataKind.Lv),
            new VM55Conversion.DataTypePair((int)LvData.Y_Lva + 1, DataKind.Leq),
            new VM55Conversion.DataTypePair((int)LvData.Y_Lva + 2, DataKind.Lmax),
            new VM55Conversion.DataTypePair((int)LvData.Y_Lva + 3, DataKind.Lmin)};

        /// <summary>
        /// Z定常データ値番号リスト(LeqXの傾きの列番号)
        /// </summary>
        private VM55Conversion.DataTypePair[] Leq_Lva_Z = { 
            new VM55Conversion.DataTypePair((int)LvData.Z_Lva, DataKind.Lv),
            new VM55Conversion.DataTypePair((int)LvData.Z_Lva + 1, DataKind.Leq),
            new VM55Conversion.DataTypePair((int)LvData.Z_Lva + 2, DataKind.Lmax),
            new VM55Conversion.DataTypePair((int)LvData.Z_Lva + 3, DataKind.Lmin)};
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VX55RTConversion()
        {
            // The temporary base name carries a timestamp down to tenths of a second;
            // ConversionHeader appends a two-digit item index and ".dat", so the items of one
            // conversion never share a file.
            _TempFileSaveName = Path.Combine(SystemFolderReplace.Instance().TempFolder,
                "VX55RTTemp" + System.DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
        }
        #endregion

        #region データ変換
        /// <summary>
        /// 収録ファイルの読み込み＆変換
        /// </summary>
        /// <param name="storeName">収録ファイルパス</param>
        /// <param name="appType">アプリケーションの形式</param>
        /// <returns>処理結果(パラメータ不正/演算の失敗時はfalseを返却) </returns>
        public override bool DataConversion(string storeName, ApplicationType appType)
        {
            // ConversionHeader must run first because it fills _Items, _IndexNumber, _StoreNumber
            // and the per-item writers that every later step indexes by item position.
            string folderName;
            string fileName;
            bool retValue = false;

            //見出しhの変換
            ConversionHeader(storeName);

            //収録ファイル名保存
            folderName = Path.GetDirectoryName(storeName);
            // GetDirectoryName drops the trailing separator, so one is added before store-relative
            // names are joined to it by plain concatenation.
            if (!folderName.EndsWith("\\"))
            {
                folderName = folderName + "\\";
            }

            try
            {
                // One pass per item built from the header: an Lp item reads files under Auto_Lv
                // and a Leq item reads files under Auto_Leq.
                for (int i = 0; i < _Items.Count; i++)
                {
                    IniDateTime();
                    // Numbered files are tried from index 0 up to FileMaxCount; GetStoreFileName
                    // turns index j into the 1-based four-digit suffix of the file name.
                    for (int j = 0; j < FileMaxCount; j++)
                    {
                        fileName = folderName + GetStoreFileName(j, this._Items[i].InformationData.MeasurementMode);
                        if (File.Exists(fileName))
                        {
                            //収録ファイル読み込み 
                            if (_Items[i].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                            {
                                // ConversionAuto1Data ends by returning false, so this branch goes
                                // on to the next numbered file; the loop stops at a missing file
                                // or at FileMaxCount.
                                if (!(retValue = ConversionAuto1Data(fileName, i, j, appType)))
                                {
                                    continue;
                                }

                                this.SupDataLastCheck(i);
                                break;
                            }
                            else
                            {
                                // ConversionAuto2Data also returns false, so Leq files are read in
                                // sequence in the same way.
                                if (!(retValue = ConversionAuto2Data(fileName, i, j, appType)))
                                {
                                    continue;
                                }

                                this.SupDataLastCheck(i);
                                break;
                            }
                        }
                        else
                        {
                            // A missing first file means the item has no data and aborts the whole
                            // conversion with NonFile; a missing later file marks the end of the
                            // sequence, so SupDataLastCheck runs for the item and the next item
                            // starts.
                            if (j == 0)
                            {
                                throw new StoreDataException(StoreError.NonFile);
                            }
                            else
                            {
                                this.SupDataLastCheck(i);
                                break;
                            }
                        }
                    }
                }

                //Wavehファイル読み込み 
                fileName = folderName + "\\WAVE\\" + "Wave_" + _StoreNumber + ".rwh";
                // The wave header is optional; it is read only when the file built from the store
                // number exists under the WAVE subfolder.
                if (File.Exists(fileName))
                {
                    ConversionWaveHeader(fileName);
                }
            }
            finally
            {
                // Runs even when reading threw; an exception raised here replaces any exception
                // already propagating from the try block.
                if (this._Items.Count == 0)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                // Every item's writer is closed; DataCountReWrite runs only when records were
                // written, and it receives the total accumulated in _VMDataCount.
                for (int i = 0; i < this._Items.Count; i++)
                {
                    if (_VMDataCount[i] > 0)
                    {
                        this._AS60VMFile[i].DataCountReWrite(this._VMDataCount[i]);
                    }
                    this._AS60VMFile[i].Close();
                }
            }

            // retValue holds the result of the last reader call, or false when no reader ran.
            return retValue;
        }

        /// <summary>
        /// 収録ファイル読み込み (RND/Auto1形式)
        /// </summary>
        /// <param name="storeName">データファイル名</param>
        /// <param name="dIndex">計測設定リストインデックス</param>
        /// <param name="fIndex">計測設定ファイルインデックス</param>
        /// <param name="appType">アプリケーションの形式</param>
        /// <exception cref="ArgumentException">パラメータ不正</exception>
        /// <exception cref="IOException">入出力エラー</exception>
        /// <returns>処理結果（常にfalseを返却）</returns>
        private bool ConversionAuto1Data(string storeName, int dIndex, int fIndex, ApplicationType appType)
        {
            // Parses one Lv file line by line into records; values are picked by column position
            // using LvData, so the file layout must match that enum exactly.
            string readLine;
            double sampling;
            bool flag;
            bool write = false;
            int i;
            int dataCount = 0;
            flag = false;

            // The item layout is built only for the first file of an item; later files of the same
            // item reuse it.
            if (fIndex == 0)
            {
                GetLpDataKind(this._Items[dIndex].InformationData);
            }

            // Gap filling is on only for Lp items with a positive interval time; otherwise missing
            // time steps simply leave no record.
            if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp &&
                _Items[dIndex].InformationData.GetIntervalTime > 0)
            {
                flag = true;
            }

            StreamReader stream = new StreamReader(storeName);
            // The sampling cycle is used as milliseconds throughout: for gap length, MeasTime,
            // EndDate and marker end times.
            sampling = _Items[dIndex].InformationData.GetSamplingCycle;
            try
            {
                // The first two lines of each file are headers and are skipped.
                stream.ReadLine();
                stream.ReadLine();

                while ((readLine = stream.ReadLine()) != null)
                {
                    try
                    {
                        // Progress is reported as records already written plus records still
                        // buffered, out of the Lp total read from the header.
                        StoreProcessing(ProcessType.FileRead, _VMDataCount[dIndex] + _Items[dIndex].Count, this._LpDataCount);
                        AS60ConversionItem d = new AS60ConversionItem();
                        string[] str = readLine.Split(',');
                        d.EventDateTime = Common.DateTimeParse(str[1], true);
                        if (flag)
                        {
                            if (LastDateTime != DateTime.MinValue)
                            {
                                // With a 100 ms cycle, a previous record at 10:00:00.000 and this
                                // one at 10:00:00.500 give 500 / 100 − 1 = 4 filler records at
                                // .100, .200, .300 and .400; a gap of one cycle or less, or a
                                // backward time step, adds none.
                                TimeSpan lSpan = d.EventDateTime - LastDateTime;
                                DateTime temp = LastDateTime;
                                if (lSpan.TotalMilliseconds > sampling)
                                {
                                    int waLlSpan = (int)(lSpan.TotalMilliseconds / sampling) - 1;
                                    for (int j = 0; j < waLlSpan; j++)
                                    {
                                        AS60ConversionItem MrkData = new AS60ConversionItem();
                                        temp = temp.AddMilliseconds(sampling);
                                        MrkData.EventDateTime = temp;
                                        // Filler records carry TimeSpan.MinValue as measuring time
                                        // and float.MinValue for every layout item, marking the
                                        // step as having no measured value.
                                        MrkData.MeasTime = TimeSpan.MinValue;
                                        foreach (CalcItemsBase di in _Items[dIndex].InformationData.DataItem.Items)
                                        {
                                            MrkData.Add(di.Index, di.Octave, float.MinValue);
                                        }

                                        _Items[dIndex].AddItem(MrkData);
                                        // Fillers also grow the buffer, so the same flush done for
                                        // normal records is checked after each filler.
                                        if (_Items[dIndex].Count > WriteCount &&
                                            _Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                                        {
                                            // Only the call for file index 0 calls SaveToFile, at
                                            // most once per call, after moving StartDate to the
                                            // first buffered record; later files only write with
                                            // WriteItem, so index 0 must have been read first.
                                            if (fIndex == 0 && !write)
                                            {
                                                _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;
                                                if (!_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                                                    _Items[dIndex].InformationData.DataType, _Items[dIndex].InformationData.DataItem.Count,
                                                    _Items[dIndex].Count))
                                                {
                                                    throw new StoreDataException(StoreError.NonFile);
                                                }
                                                write = true;
                                            }

                                            // _VMDataCount keeps the running total of records
                                            // written for the item; it feeds progress and the
                                            // final DataCountReWrite.
                                            _VMDataCount[dIndex] += _Items[dIndex].Count;
                                            for (int k = 0; k < _Items[dIndex].Count; k++)
                                            {
                                                this._AS60VMFile[dIndex].WriteItem(_Items[dIndex][k]);
                                            }
                                            _AS60VMFile[dIndex].Flush();
                                            // Clearing right after writing keeps any record from
                                            // being written twice.
                                            _Items[dIndex].Clear();
                                        }
                                    }
                                }
                            }
                        }

                        //XYZ指示値
                        d.MeasTime = TimeSpan.FromMilliseconds(_Items[dIndex].InformationData.GetSamplingCycle);

                        // list gathers every value parsed from the line, across all valid
                        // channels, only to decide below whether the line holds any real value.
                        List<float> list = new List<float>();
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                        {
                            // Leq_Lv_X maps columns 2 to 5 to Lv, Leq, Lmax and Lmin under
                            // DataAdditionKind.Lvx; Leq_Lva_X below maps columns 6 to 9 to the
                            // same kinds under Lvax.
                            foreach (DataTypePair item in Leq_Lv_X)
                            {
                                float tempValue = Common.SingleParse(str[item.ItemIndex]);
                                d.Add(item.ItemDataKind, DataAdditionKind.Lvx, tempValue);
                                list.Add(tempValue);
                            }
                            //傾きリスト
                            foreach (DataTypePair item in Leq_Lva_X)
                            {
                                float tempValue = Common.SingleParse(str[item.ItemIndex]);
                                d.Add(item.ItemDataKind, DataAdditionKind.Lvax, tempValue);
                                list.Add(tempValue);
                            }
                            //1/3オクターブリスト
                            int iID = 10;
                            // Band values start at column 10 (LvData.X_1) and are stored as
                            // DataKind.Lv under each band of the channel's list; the list length
                            // decides how many columns are read.
                            for (i = 0; i < CommonConst.Oct3_VX55RTList_X.Length; i++)
                            {
                                float tempValue = Common.SingleParse(str[iID + i]);
                                d.Add(DataKind.Lv, CommonConst.Oct3_VX55RTList_X[i], tempValue);
                                list.Add(tempValue);
                            }
                        }

                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                        {
                            foreach (DataTypePair item in Leq_Lv_Y)
                            {
                                float tempValue = Common.SingleParse(str[item.ItemIndex]);
                                d.Add(item.ItemDataKind, DataAdditionKind.Lvy, tempValue);
                                list.Add(tempValue);
                            }
                            //傾きリスト
                            foreach (DataTypePair item in Leq_Lva_Y)
                            {
                                float tempValue = Common.SingleParse(str[item.ItemIndex]);
                                d.Add(item.ItemDataKind, DataAdditionKind.Lvay, tempValue);
                                list.Add(tempValue);
                            }
                            //1/3オクターブリスト
                            int iID = 43;
                            // Y band values start at column 43, LvData.Y_1.
                            for (i = 0; i < CommonConst.Oct3_VX55RTList_Y.Length; i++)
                            {
                                float tempValue = Common.SingleParse(str[iID + i]);
                                d.Add(DataKind.Lv, CommonConst.Oct3_VX55RTList_Y[i], tempValue);
                                list.Add(tempValue);
                            }
                        }

                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                        {
                            foreach (DataTypePair item in Leq_Lv_Z)
                            {
                                float tempValue = Common.SingleParse(str[item.ItemIndex]);
                                d.Add(item.ItemDataKind, DataAdditionKind.Lvz, tempValue);
                                list.Add(tempValue);
                            }
                            //傾きリスト
                            foreach (DataTypePair item in Leq_Lva_Z)
                            {
                                float tempValue = Common.SingleParse(str[item.ItemIndex]);
                                d.Add(item.ItemDataKind, DataAdditionKind.Lvaz, tempValue);
                                list.Add(tempValue);
                            }
                            //1/3オクターブリスト
                            int iID = 76;
                            // Z band values start at column 76, LvData.Z_1.
                            for (i = 0; i < CommonConst.Oct3_VX55RTList_Z.Length; i++)
                            {
                                float tempValue = Common.SingleParse(str[iID + i]);
                                d.Add(DataKind.Lv, CommonConst.Oct3_VX55RTList_Z[i], tempValue);
                                list.Add(tempValue);
                            }
                        }

                        // Over and under checks run only for valid channels and receive the raw
                        // column text along with the record, sampling cycle and item index.
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                        {
                            this.SupDataOvrCheck(str[(int)LvData.X_Over], (int)VibrationChannel.X, d, sampling, dIndex);
                            this.SupDataUndCheck(str[(int)LvData.X_Under], (int)VibrationChannel.X, d, sampling, dIndex);
                        }

                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                        {
                            this.SupDataOvrCheck(str[(int)LvData.Y_Over], (int)VibrationChannel.Y, d, sampling, dIndex);
                            this.SupDataUndCheck(str[(int)LvData.Y_Under], (int)VibrationChannel.Y, d, sampling, dIndex);
                        }

                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                        {
                            this.SupDataOvrCheck(str[(int)LvData.Z_Over], (int)VibrationChannel.Z, d, sampling, dIndex);
                            this.SupDataUndCheck(str[(int)LvData.Z_Under], (int)VibrationChannel.Z, d, sampling, dIndex);
                        }

                        // A line whose values all equal float.MinValue, or one with no valid
                        // channel so that list stays empty, gets a zero MeasTime.
                        bool b = false;
                        foreach (float item in list)
                        {
                            float value = (float)item;
                            if (value != float.MinValue)
                            {
                                b = true;
                                break;
                            }
                        }
                        if (!b)
                        {
                            d.MeasTime = new TimeSpan();
                        }

                        //マーカー処理
                        string[] sttArry = { "1", "2" };
                        // Marker runs are tracked across lines in MrkStaDateTime and
                        // MrkEndDateTime, where DateTime.MinValue means no run is open; index j
                        // selects marker 1 or 2 in all three local arrays.
                        DataSup[] supAry = { DataSup.Marker1, DataSup.Marker2 };
                        LvData[] dataAry = { VX55RTConversion.LvData.Marker_1, VX55RTConversion.LvData.Marker_2 };
                        for (int j = 0; j < MrkStaDateTime.Length; j++)
                        {
                            string str1 = str[(int)dataAry[j]].Trim();
                            if (str1.StartsWith(sttArry[j]))
                            {
                                // A marker-on line with no open run starts one at this record's
                                // time.
                                if (MrkStaDateTime[j] == DateTime.MinValue)
                                {
                                    MrkStaDateTime[j] = d.EventDateTime;
                                }
                                else
                                {
                                    // A run continues while the previous end plus 1 ms is not
                                    // earlier than this record. With a 100 ms cycle, a run begun
                                    // at .000 ends at .099; a marker at .100 continues it, but a
                                    // marker at .300 finds .100 < .300, so the run .000 to .099 is
                                    // stored and a new one starts at .300.
                                    if (MrkEndDateTime[j].AddMilliseconds(1) < d.EventDateTime) //マーカーが連続しているかチェック
                                    {
                                        SupDataItem sup = new SupDataItem();
                                        sup.StartDate = MrkStaDateTime[j];
                                        sup.EndDate = MrkEndDateTime[j];
                                        switch (j)
                                        {
                                            case 0: _Items[dIndex].InformationData.Marker1List.AddItem(sup); break;
                                            case 1: _Items[dIndex].InformationData.Marker2List.AddItem(sup); break;
                                        }
                                        MrkStaDateTime[j] = d.EventDateTime;
                                    }
                                }
                                // The end is the record time plus one cycle minus 1 ms, so a
                                // record at .000 with a 100 ms cycle ends at .099 and the next
                                // step at .100 joins it.
                                MrkEndDateTime[j] = d.EventDateTime.AddMilliseconds(sampling);
                                MrkEndDateTime[j] = MrkEndDateTime[j].AddMilliseconds(-1);
                                d.Supplement |= supAry[j];
                            }
                            else if (MrkStaDateTime[j] != DateTime.MinValue)
                            {
                                // A marker-off line closes the open run into its marker list and
                                // resets both times to DateTime.MinValue.
                                SupDataItem sup = new SupDataItem();
                                sup.StartDate = MrkStaDateTime[j];
                                sup.EndDate = MrkEndDateTime[j];
                                switch (j)
                                {
                                    case 0: _Items[dIndex].InformationData.Marker1List.AddItem(sup); break;
                                    case 1: _Items[dIndex].InformationData.Marker2List.AddItem(sup); break;
                                }
                                MrkStaDateTime[j] = DateTime.MinValue;
                                MrkEndDateTime[j] = DateTime.MinValue;
                            }
                        }

                        // EndDate is moved to one cycle past the latest record read.
                        this._Items[dIndex].InformationData.EndDate = d.EventDateTime.AddMilliseconds(sampling);
                        _Items[dIndex].AddItem(d);
                        LastDateTime = d.EventDateTime;
                        // Same flush rule as for fillers: once 1801 records are buffered, they go
                        // to the temporary file.
                        if (this._Items[dIndex].Count > WriteCount)
                        {
                            if (fIndex == 0 && !write)
                            {
                                _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;
                                if (!_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                                    _Items[dIndex].InformationData.DataType, _Items[dIndex].InformationData.DataItem.Count,
                                    _Items[dIndex].Count))
                                {
                                    throw new StoreDataException(StoreError.NonFile);
                                }
                                write = true;
                            }

                            _VMDataCount[dIndex] += _Items[dIndex].Count;
                            for (int j = 0; j < this._Items[dIndex].Count; j++)
                            {
                                this._AS60VMFile[dIndex].WriteItem(_Items[dIndex][j]);
                            }
                            _AS60VMFile[dIndex].Flush();
                            _Items[dIndex].Clear();
                        }
                        // dataCount counts only lines that completed without an exception; the
                        // finally block needs it to be positive.
                        dataCount++;
                    }
                    catch (StoreDataException ex)
                    {
                        // A StoreDataException, such as a failed SaveToFile, is rethrown and ends
                        // the read; any other exception, for example an index past the end of a
                        // short line, drops that line and reading goes on with the next one.
                        throw new StoreDataException(ex.StoreException);
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                // A file with no usable line aborts with NonFile, which DataConversion lets
                // propagate.
                if (dataCount <= 0)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                // When the first file never reached the flush threshold, the temporary file is set
                // up here from the records buffered so far.
                if (fIndex == 0 && !write)
                {
                    _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;
                    if (!_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                        _Items[dIndex].InformationData.DataType, _Items[dIndex].InformationData.DataItem.Count,
                        _Items[dIndex].Count))
                    {
                        throw new StoreDataException(StoreError.NonFile);
                    }
                }

                // The remaining buffered records are written, so after each call the item's buffer
                // is empty and _VMDataCount includes every record of the file.
                this._VMDataCount[dIndex] += this._Items[dIndex].Count;
                for (i = 0; i < this._Items[dIndex].Count; i++)
                {
                    this._AS60VMFile[dIndex].WriteItem(this._Items[dIndex][i]);
                }
                this._AS60VMFile[dIndex].Flush();
                this._Items[dIndex].Clear();
                stream.Dispose();
            }

            // A completed read returns false; failures are reported by exception instead.
            return false;
        }

        /// <summary>
        /// 収録ファイル読み込み (RND/Auto2・Auto3形式)
        /// </summary>
        /// <param name="storeName">データファイル名</param>
        /// <param name="dIndex">計測設定リストインデックス</param>
        /// <param name="fIndex">計測設定ファイルインデックス</param>
        /// <returns>処理結果（常にfalseを返却）</returns>
        private bool ConversionAuto2Data(string storeName, int dIndex, int fIndex, ApplicationType appType)
        {
            // Parses one Leq file made of blocks: an opening line, a date line, a measuring-time
            // line, a column header line, then value and status rows up to a blank line. Every
            // record of the file stays buffered until the finally block.
            string readLine;
            string[] separate;
            int allDataCunt;
            int j, dataCount;
            double sampling;
            bool write = false;

            // As for Lv files, the item layout is built only while reading the first file.
            if (fIndex == 0)
            {
                GetLeqDataKind(this._Items[dIndex].InformationData);
            }

            StreamReader stream = new StreamReader(storeName);
            sampling = _Items[dIndex].InformationData.GetSamplingCycle;
            try
            {
                // One header line precedes the first block.
                stream.ReadLine();
                while (true)
                {
                    try
                    {
                        // Progress is reported against the Leq total read from the header.
                        StoreProcessing(ProcessType.FileRead, _VMDataCount[dIndex] +
                            _Items[dIndex].Count, this._LeqDataCount);
                        AS60ConversionItem d = new AS60ConversionItem();

                        // This line opens a block and its content is not used; end of stream here
                        // ends the file.
                        readLine = stream.ReadLine();
                        if (readLine == null) break;

                        readLine = stream.ReadLine();
                        // The block's second line carries the record date in field 1.
                        separate = readLine.Split(',');

                        //日時
                        d.EventDateTime = Common.DateTimeParse(separate[1], true);
                        //時間
                        readLine = stream.ReadLine();
                        separate = readLine.Split(',');
                        // The measuring time may carry a day part before "d". For example, "1d
                        // 02:00:00" splits into "1" and " 02:00:00"; TimeSpan.Parse gives 2 hours
                        // and 1 day is added, 26 hours in all. If the day part does not parse,
                        // TryParse leaves 0.
                        if (separate[1].IndexOf("d") >= 0)
                        {
                            string[] str3 = separate[1].Split('d');
                            d.MeasTime = TimeSpan.Parse(str3[1]);
                            int iDays;
                            int.TryParse(str3[0].Replace("d", "").Trim(), out iDays);
                            d.MeasTime += TimeSpan.FromDays(iDays);
                        }
                        else
                        {
                            d.MeasTime = TimeSpan.Parse(separate[1]);
                        }

                        bool b = false;
                        // This line is the column header of the value rows and is skipped.
                        readLine = stream.ReadLine();
                        // allDataCunt counts rows in the block and dataCount walks the item
                        // layout; both restart for every record.
                        allDataCunt = 0;
                        dataCount = 0;
                        while (true)
                        {
                            readLine = stream.ReadLine();
                            // A blank line ends the block.
                            if (readLine == "") break;

                            separate = readLine.Split(',');

                            // The first eight rows are value rows, one per kind in GetLeqDataKind
                            // order (Leq, Lmax, Lmin, LN1 to LN5); rows after them are status rows
                            // identified by their title in column 0.
                            if (allDataCunt >= 8)
                            {
                                // The status text in field 1 is trimmed and passed on only when
                                // the row title matches and that channel is valid.
                                if (separate[0] == "X_Over" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                                {
                                    string str = separate[1].Trim();
                                    this.SupDataOvrCheck(str, (int)VibrationChannel.X, d, sampling, dIndex);
                                }
                                if (separate[0] == "X_Under" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                                {
                                    string str = separate[1].Trim();
                                    this.SupDataUndCheck(str, (int)VibrationChannel.X, d, sampling, dIndex);
                                }

                                if (separate[0] == "Y_Over" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                                {
                                    string str = separate[1].Trim();
                                    this.SupDataOvrCheck(str, (int)VibrationChannel.Y, d, sampling, dIndex);
                                }
                                if (separate[0] == "Y_Under" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                                {
                                    string str = separate[1].Trim();
                                    this.SupDataUndCheck(str, (int)VibrationChannel.Y, d, sampling, dIndex);
                                }

                                if (separate[0] == "Z_Over" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                                {
                                    string str = separate[1].Trim();
                                    this.SupDataOvrCheck(str, (int)VibrationChannel.Z, d, sampling, dIndex);
                                }
                                if (separate[0] == "Z_Under" && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                                {
                                    string str = separate[1].Trim();
                                    this.SupDataUndCheck(str, (int)VibrationChannel.Z, d, sampling, dIndex);
                                }
                            }
                            else
                            {
                                // Values are assigned by position: dataCount indexes DataItem,
                                // ordered by kind, then channel, then Lv, Lva and bands. Each
                                // valid channel consumes 25 columns, so its share of the layout
                                // (two entries plus its band list) must also be 25 for the indexes
                                // to stay aligned.
                                float value;
                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                                {
                                    //Ｘ
                                    for (int i = (int)LeqData.X_Lv; i <= (int)LeqData.X_160; i++)
                                    {
                                        value = Common.SingleParse(separate[i]);
                                        if (value != float.MinValue)
                                        {
                                            b = true;
                                        }
                                        d.Add(_Items[dIndex].InformationData.DataItem[dataCount].Index,
                                            _Items[dIndex].InformationData.DataItem[dataCount].Octave, value);
                                        dataCount++;
                                    }
                                }

                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                                {
                                    //Ｙ
                                    for (int i = (int)LeqData.Y_Lv; i <= (int)LeqData.Y_160; i++)
                                    {
                                        value = Common.SingleParse(separate[i]);
                                        if (value != float.MinValue)
                                        {
                                            b = true;
                                        }
                                        d.Add(_Items[dIndex].InformationData.DataItem[dataCount].Index,
                                            _Items[dIndex].InformationData.DataItem[dataCount].Octave, value);
                                        dataCount++;
                                    }
                                }

                                if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                                {
                                    //Ｚ
                                    for (int i = (int)LeqData.Z_Lv; i <= (int)LeqData.Z_160; i++)
                                    {
                                        value = Common.SingleParse(separate[i]);
                                        if (value != float.MinValue)
                                        {
                                            b = true;
                                        }
                                        d.Add(_Items[dIndex].InformationData.DataItem[dataCount].Index,
                                            _Items[dIndex].InformationData.DataItem[dataCount].Octave, value);
                                        dataCount++;
                                    }
                                }
                            }
                            allDataCunt++;
                        }

                        // A block whose value rows held only float.MinValue gets a zero MeasTime,
                        // as in the Lv reader.
                        if (!b)
                        {
                            d.MeasTime = new TimeSpan();
                        }
                        // Records are only buffered here; this reader has no flush at WriteCount
                        // and no gap filling.
                        this._Items[dIndex].InformationData.EndDate = d.EventDateTime.AddMilliseconds(sampling);
                        _Items[dIndex].AddItem(d);
                        LastDateTime = d.EventDateTime;
                    }
                    catch (StoreDataException ex)
                    {
                        // Same policy as the Lv reader: a StoreDataException ends the read, and
                        // any other exception drops the current record while reading resumes with
                        // the following line.
                        throw new StoreDataException(ex.StoreException);
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                // An empty result aborts with NonFile; the check is on buffered records because
                // nothing has been written during the loop.
                if (_Items[dIndex].Count <= 0)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                // For the first file, the writer is set up here with SaveToFile; StartDate keeps
                // the value taken from the header. All buffered records are then written and the
                // buffer cleared.
                if (fIndex == 0 && !write)
                {
                    if (!_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                        _Items[dIndex].InformationData.DataType, _Items[dIndex].InformationData.DataItem.Count,
                        _Items[dIndex].Count))
                    {
                        throw new StoreDataException(StoreError.NonFile);
                    }
                }
                _VMDataCount[dIndex] += _Items[dIndex].Count;
                for (j = 0; j < _Items[dIndex].Count; j++)
                {
                    _AS60VMFile[dIndex].WriteItem(_Items[dIndex][j]);
                }
                _AS60VMFile[dIndex].Flush();
                _Items[dIndex].Clear();
                stream.Dispose();
            }
            // A completed read returns false; failures are reported by exception.
            return false;
        }
        #endregion

        #region 収録データ変換
        /// <summary>
        /// 収録ファイルタイトル読み込み
        /// </summary>
        /// <param name="storeName">元データファイル名</param>
        protected override void ConversionHeader(string storeName)
        {
            // Reads the header file as two sections of "key,value" lines into one dictionary, then
            // builds one item per active mode. Any failure, including a missing key, a duplicate
            // key in Dictionary.Add or an unparsable index number, is turned into a CheckOff
            // error.
            const char separatorNone = ',';
            string readLine;
            string serialNumber;
            string parameter;
            string fileName;
            string fileNameWave;
            int iLpDataCunt = 0;
            int iLeqDataCunt = 0;
            Dictionary<string, string> list = new Dictionary<string, string>();

            StreamReader stream = new StreamReader(storeName);
            try
            {
                // The first section ends at the second blank line, whether or not the two are
                // consecutive; single-field lines that are not blank are ignored.
                int iStopCount = 0;
                string[] readSplit;
                while (true)
                {
                    readLine = stream.ReadLine();
                    if (readLine == null) break;

                    readSplit = readLine.Split(separatorNone);
                    if (readSplit.Length > 1)
                    {
                        list.Add(readSplit[0], readSplit[1].Trim());
                    }
                    else if (readSplit.Length == 1)
                    {
                        if (readSplit[0] == "")
                        {
                            iStopCount++;
                            if (iStopCount == 2)
                            {
                                break;
                            }
                        }
                    }
                }

                // First-section values are trimmed when stored; an empty serial number becomes
                // "-".
                if (list[Serial_Number] != "")
                {
                    serialNumber = list[Serial_Number];
                }
                else
                {
                    serialNumber = "-";
                }

                // One line after the first section is skipped, and the dictionary is reused for
                // the second section, which runs to end of file; its values are stored untrimmed
                // and trimmed only where this method trims them.
                readLine = stream.ReadLine();
                list.Clear();
                while (true)
                {
                    readLine = stream.ReadLine();
                    if (readLine == null) break;

                    readSplit = readLine.Split(separatorNone);
                    if (readSplit.Length > 1)
                    {
                        list.Add(readSplit[0], readSplit[1]);
                    }
                }
                this._IndexNumber = int.Parse(list[Index_Number].Trim());
                this._StoreNumber = list[Store_Name].Trim();

                //LP DATA SET
                try
                {
                    // A missing or unparsable Lp or Leq count falls back to 0, which keeps that
                    // mode's item from being created.
                    iLpDataCunt = int.Parse(list[Lp_Data_Number].Trim());
                }
                catch
                {
                    iLpDataCunt = 0;
                }
                try
                {
                    iLeqDataCunt = int.Parse(list[Leq_Data_Number].Trim());
                }
                catch
                {
                    iLeqDataCunt = 0;
                }

                // File names come from the header file name without extension. When both intervals
                // are active they get the suffixes "_Lv" for the Lp item and "_Leq" (the enum
                // name) for the Leq item; with one mode active the plain name is used.
                fileName = Path.GetFileNameWithoutExtension(storeName);
                fileNameWave = fileName;
                // Spaces are removed before comparing, so a value such as " Off " still counts as
                // off.
                if (list[Lp_Store_Interval].Replace(" ", "") != "Off" &&
                    list[Leq_Measure_Interval].Replace(" ", "") != "Off")
                {
                    fileName += "_Lv";
                    fileNameWave += "_" + StoreMeasurementMode.Leq.ToString();
                }

                // i is the index of the next item: an Lp item, when created, sits at 0 and a Leq
                // item follows at 1; a Leq item alone sits at 0.
                int i = 0;
                if (list[Lp_Store_Interval].Replace(" ", "") != "Off" && iLpDataCunt > 0)
                {
                    AS60ConversionData temp = new AS60ConversionData();
                    temp.InformationData.MachineName = MachineType.VX55RT;
                    temp.InformationData.MachineID = _IndexNumber.ToString();
                    temp.InformationData.SerialNumber = serialNumber;
                    temp.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                    temp.InformationData.StoreFileName = fileName;
                    this._Items.Add(temp);

                    parameter = Common.ReadDataNull(list[Measure_Channel_Setting]);
                    _Items[i].InformationData.VMChannel = (VMChannel)Enum.Parse(typeof(VMChannel), parameter);
                    // The Lp item gets a frequency attribute of "Lv" and a 630 ms time attribute;
                    // the Leq item below sets only the time attribute.
                    _Items[i].InformationData.AttributeFreq = "Lv";
                    _Items[i].InformationData.AttributeTime = "630 ms";
                    _Items[i].InformationData.LN1 = list[Time_Rate_1];
                    _Items[i].InformationData.LN2 = list[Time_Rate_2];
                    _Items[i].InformationData.LN3 = list[Time_Rate_3];
                    _Items[i].InformationData.LN4 = list[Time_Rate_4];
                    _Items[i].InformationData.LN5 = list[Time_Rate_5];
                    _Items[i].InformationData.MeasurementMode = StoreMeasurementMode.Lp;
                    // Both items take SamplingCycle from the Lp store interval and TimeSetting
                    // from the Leq measure interval.
                    _Items[i].InformationData.SamplingCycle = Common.ReadDataNull(list[Lp_Store_Interval]);
                    _Items[i].InformationData.TimeSetting = Common.ReadDataNull(list[Leq_Measure_Interval]);
                    _Items[i].InformationData.StartDate = Common.DateTimeParse(list[Measure_Time_Start], true);
                    _Items[i].InformationData.EndDate = Common.DateTimeParse(list[Measure_Time_End], true);
                    _Items[i].InformationData.MeasurementTime = list[Measure_Time];
                    _Items[i].InformationData.IntervalTime = Common.ReadDataNull(list[Timer_Auto_Interval]);
                    _Items[i].InformationData.AnalysisMode = list[Analysis_Mode];
                    _Items[i].InformationData.Band_Frequency = list[Freq_Weight_Band];
                    i++;
                }

                if (list[Leq_Measure_Interval].Replace(" ", "") != "Off" && iLeqDataCunt > 0)
                {
                    AS60ConversionData temp = new AS60ConversionData();
                    temp.InformationData.MachineName = MachineType.VX55RT;
                    temp.InformationData.MachineID = _IndexNumber.ToString();
                    temp.InformationData.SerialNumber = serialNumber;
                    temp.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                    temp.InformationData.StoreFileName = fileNameWave;
                    this._Items.Add(temp);

                    parameter = Common.ReadDataNull(list[Measure_Channel_Setting]);
                    _Items[i].InformationData.VMChannel = (VMChannel)Enum.Parse(typeof(VMChannel), parameter);
                    _Items[i].InformationData.AttributeTime = "630 ms";
                    _Items[i].InformationData.LN1 = list[Time_Rate_1];
                    _Items[i].InformationData.LN2 = list[Time_Rate_2];
                    _Items[i].InformationData.LN3 = list[Time_Rate_3];
                    _Items[i].InformationData.LN4 = list[Time_Rate_4];
                    _Items[i].InformationData.LN5 = list[Time_Rate_5];
                    _Items[i].InformationData.MeasurementMode = StoreMeasurementMode.Leq;
                    _Items[i].InformationData.SamplingCycle = Common.ReadDataNull(list[Lp_Store_Interval]);
                    _Items[i].InformationData.TimeSetting = Common.ReadDataNull(list[Leq_Measure_Interval]);
                    _Items[i].InformationData.StartDate = Common.DateTimeParse(list[Measure_Time_Start], true);
                    _Items[i].InformationData.EndDate = Common.DateTimeParse(list[Measure_Time_End], true);
                    _Items[i].InformationData.MeasurementTime = list[Measure_Time];
                    _Items[i].InformationData.IntervalTime = Common.ReadDataNull(list[Timer_Auto_Interval]);
                    _Items[i].InformationData.AnalysisMode = list[Analysis_Mode];
                    _Items[i].InformationData.Band_Frequency = list[Freq_Weight_Band];
                }

                // Totals used for progress reporting; TryParse leaves 0 when a value does not
                // parse.
                Int64.TryParse(list[Lp_Data_Number], out _LpDataCount);
                Int64.TryParse(list[Leq_Data_Number], out _LeqDataCount);

                // Each item gets its temporary name, such as the base name plus "00.dat" for index
                // 0, along with a fresh writer and a zero written count at the same index.
                i = 0;
                foreach (AS60ConversionData item in this._Items)
                {
                    item.TemporaryFileName = _TempFileSaveName + string.Format("{0:00}", i) + ".dat";
                    _AS60VMFile[i] = new AS60ConversionWriteFile();
                    _VMDataCount[i] = 0;
                    i++;
                }
            }
            catch
            {
                // Every error in this method, whatever its kind, is reported as CheckOff.
                throw new StoreDataException(StoreError.CheckOff);
            }
            finally
            {
                stream.Dispose();
            }
        }

        /// <summary>
        /// ファイル名取得
        /// </summary>
        /// <param name="index">ファイルインデックス</param>
        /// <param name="mode">収録モード</param>
        private string GetStoreFileName(int index, StoreMeasurementMode mode)
        {
            // Builds the store-relative path of a numbered file. With _IndexNumber 3, _StoreNumber
            // "0005" and index 0, the Lp name is "Auto_Lv\VM_003_OCT_Lv _0005_0001.rnd" and the
            // Leq name is "Auto_Leq\VM_003_OCT_Leq_0005_0001.rnd"; the index is 0-based and the
            // suffix 1-based.
            if (mode == StoreMeasurementMode.Lp)
            {
                return string.Format("Auto_Lv\\VM_{0:000}_OCT_Lv _{1}_{2:0000}.rnd",
                    _IndexNumber, _StoreNumber, index + 1);
            }
            else
            {
                return string.Format("Auto_Leq\\VM_{0:000}_OCT_Leq_{1}_{2:0000}.rnd",
                    _IndexNumber, _StoreNumber, index + 1);
            }
        }

        /// <summary>
        /// 時間信頼度付き周波数分析Lv項目生成
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns> なし</returns>
        protected void GetLpDataKind(AS60ConversionInformation info)
        {
            // Builds an Lp item's layout: for each valid channel among indexes 0 to 2, it adds Lv,
            // Leq, Lmax and Lmin with the channel's Lv addition, the same four with its Lva
            // addition, then one DataKind.Lv entry per band. ConversionAuto1Data stores values
            // under these same kind and addition pairs and builds its filler records from this
            // list.
            int count = 0;
            DisplayData item = new DisplayData();
            //Lv
            DataKind[] lpArray = new DataKind[4];
            lpArray[count++] = DataKind.Lv;
            lpArray[count++] = DataKind.Leq;
            lpArray[count++] = DataKind.Lmax;
            lpArray[count++] = DataKind.Lmin;
            DataAdditionKind[] oct3Array = null;
            for (int i = 0; i < 3; i++)
            {
                VibrationChannel chnnel = Common.IndexToVibrationChannel(i);
                if (info.IsVM55ChannelValid(chnnel))
                {
                    foreach (DataKind data in lpArray)
                    {
                        item.Add(data, Common.ChannelToDataAdditionKind(chnnel, "Lv"));
                    }

                    foreach (DataKind data in lpArray)
                    {
                        item.Add(data, Common.ChannelToDataAdditionKind(chnnel, "Lva"));
                    }

                    oct3Array = Common.GetOct3_VX55RTList(chnnel);
                    foreach (DataAdditionKind data in oct3Array)
                    {
                        item.Add(DataKind.Lv, data);
                    }
                }
            }
            // The finished list is handed to info.DataItem, which the readers index for the rest
            // of the item's files.
            info.DataItem.Assign(item);
        }

        /// <summary>
        /// 定常Lv項目生成
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns> なし</returns>
        protected void GetLeqDataKind(AS60ConversionInformation info)
        {
            // Builds a Leq item's layout with the kind outermost: for each of the eight kinds,
            // every valid channel adds its Lv and Lva entries and then its band entries.
            // ConversionAuto2Data assigns row values to DataItem by position in this order; with
            // all three channels valid, each kind needs 75 entries to match the 75 value columns,
            // 600 in all.
            int count = 0;
            DisplayData item = new DisplayData();
            DataAdditionKind[] oct3Array = null;
            //Leq
            DataKind[] lpArray = new DataKind[8];
            lpArray[count++] = DataKind.Leq;
            lpArray[count++] = DataKind.Lmax;
            lpArray[count++] = DataKind.Lmin;
            lpArray[count++] = DataKind.LN1;
            lpArray[count++] = DataKind.LN2;
            lpArray[count++] = DataKind.LN3;
            lpArray[count++] = DataKind.LN4;
            lpArray[count++] = DataKind.LN5;

            foreach (DataKind data in lpArray)
            {
                for (int j = 0; j < 3; j++) //X,Y,Z
                {
                    VibrationChannel chnnel = Common.IndexToVibrationChannel(j);
                    if (info.IsVM55ChannelValid(chnnel))
                    {
                        item.Add(data, Common.ChannelToDataAdditionKind(chnnel, "Lv"));
                        item.Add(data, Common.ChannelToDataAdditionKind(chnnel, "Lva"));
                        oct3Array = Common.GetOct3_VX55RTList(chnnel);
                        foreach (DataAdditionKind oct3 in oct3Array)
                        {
                            item.Add(data, oct3);
                        }
                    }
                }
            }
            // The finished list is handed to info.DataItem before the first block is parsed.
            info.DataItem.Assign(item);
        }
        #endregion
    }
}
