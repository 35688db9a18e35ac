/*
 * Converts the stored measurement files of a VX57RT into AS60 data files. DataConversion first
 * calls ConversionHeader, which reads the key/value header of the given file and creates up to two
 * conversion items: an interval Lp item first and a Leq item second, each with its own temporary
 * .dat file and writer. For each item it then walks the numbered .rnd files in the Auto_Lv or
 * Auto_Leq subfolder. Lp rows are parsed by ConversionAuto1Data and multi-line Leq blocks by
 * ConversionAuto2Data, after GetLpDataKind or GetLeqDataKind has laid out the item's value list.
 * Parsed records are buffered in the item and written to its writer, and at the end each item's
 * record count is rewritten and its writer closed.
 */
namespace Drameza.ELVERIX.AS60.DataProcess
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// VX57RTの変換クラス
    /// </summary>
    public class VX57RTConversion : VM57Conversion
    {

        /// <summary>
        /// メモリ書き出し限界数
        /// </summary>
        protected const int WriteCount = 1800;

        /// <summary>
        /// Leq/Lvの項目配列。X方向。
        /// </summary>
        private DataTypePair[] Leq_Lv_X = new DataTypePair[]
        {
            new DataTypePair( (int)LvData.X_Lv , DataKind.Lv ),
            new DataTypePair( (int)LvData.X_Lveq , DataKind.Leq ),
            new DataTypePair( (int)LvData.X_Lvmax , DataKind.Lmax ),
            new DataTypePair( (int)LvData.X_Lvmin , DataKind.Lmin ),
        };

        /// <summary>
        /// Leq/Lvの項目配列。Y方向。
        /// </summary>
        private DataTypePair[] Leq_Lv_Y = new DataTypePair[]
        {
            new DataTypePair( (int)LvData.Y_Lv , DataKind.Lv ),
            new DataTypePair( (int)LvData.Y_Lveq , DataKind.Leq ),
            new DataTypePair( (int)LvData.Y_Lvmax , DataKind.Lmax ),
            new DataTypePair( (int)LvData.Y_Lvmin , DataKind.Lmin ),
        };

        /// <summary>
        /// Leq/Lvの項目配列。Z方向。
        /// </summary>
        private DataTypePair[] Leq_Lv_Z = new DataTypePair[]
        {
            new DataTypePair( (int)LvData.Z_Lv , DataKind.Lv ),
            new DataTypePair( (int)LvData.Z_Lveq , DataKind.Leq ),
            new DataTypePair( (int)LvData.Z_Lvmax , DataKind.Lmax ),
            new DataTypePair( (int)LvData.Z_Lvmin , DataKind.Lmin ),
        };

        /// <summary>
        /// Leq/Lvaの項目配列。X方向。
        /// </summary>
        private DataTypePair[] Leq_Lva_X = new DataTypePair[]
        {
            new DataTypePair( (int)LvData.X_Lva , DataKind.Lv ),
            new DataTypePair( (int)LvData.X_Lvaeq , DataKind.Leq ),
            new DataTypePair( (int)LvData.X_Lvamax , DataKind.Lmax ),
            new DataTypePair( (int)LvData.X_Lvamin , DataKind.Lmin ),
        };

        /// <summary>
        /// Leq/Lvaの項目配列。Y方向。
        /// </summary>
        private DataTypePair[] Leq_Lva_Y = new DataTypePair[]
        {
            new DataTypePair( (int)LvData.Y_Lva , DataKind.Lv ),
            new DataTypePair( (int)LvData.Y_Lvaeq , DataKind.Leq ),
            new DataTypePair( (int)LvData.Y_Lvamax , DataKind.Lmax ),
            new DataTypePair( (int)LvData.Y_Lvamin , DataKind.Lmin ),
        };

        /// <summary>
        /// Leq/Lvaの項目配列。Z方向。
        /// </summary>
        private DataTypePair[] Leq_Lva_Z = new DataTypePair[]
        {
            new DataTypePair( (int)LvData.Z_Lva , DataKind.Lv ),
            new DataTypePair( (int)LvData.Z_Lvaeq , DataKind.Leq ),
            new DataTypePair( (int)LvData.Z_Lvamax , DataKind.Lmax ),
            new DataTypePair( (int)LvData.Z_Lvamin , DataKind.Lmin ),
        };

        /// <summary>
        /// VX57RT形式の測定結果変換クラスのインスタンスを初期化します。
        /// </summary>
        public VX57RTConversion()
        {
            // Each instance gets its own temporary file stem in the system temp folder, built from
            // the creation time down to a tenth of a second (the trailing "f" format);
            // ConversionHeader appends a two-digit item index and ".dat" to it.
            _TempFileSaveName = Path.Combine(
                SystemFolderReplace.Instance().TempFolder,
                "VX57RTTemp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
        }

        /// <summary>
        /// VX57RTの自動録音の変換処理を行います。
        /// </summary>
        /// <param name="storeName">測定結果ファイル</param>
        /// <param name="appType">VM-R70のプログラム名</param>
        /// <returns>データがVX57RTのLp&Leqだった場合True</returns>
        public override bool DataConversion(string storeName, ApplicationType appType)
        {
            // ret__ keeps the result of the most recent file conversion call and is what this
            // method returns; it stays false when no file was converted.
            string DataPath;
            bool ret__ = false;

            // ConversionHeader must run first: it fills _Items, _IndexNumber, _StoreNumber and the
            // per-item writers and counters that everything below reads.
            this.ConversionHeader(storeName);
            DataPath = Path.GetDirectoryName(storeName);
            // The folder path is made to end in a backslash so the relative names from
            // GetStoreFileName can be appended directly.
            if (DataPath.EndsWith(@"\") == false) DataPath += @"\";

            try
            {
                string Path_ = null;
                // Items are processed in the order ConversionHeader created them, so the Lp item,
                // when present, comes before the Leq item.
                for (int il = 0; il < _Items.Count; il++)
                {
                    IniDateTime();
                    int Count;
                    // An Lp item may span up to FileMaxCountLv numbered files, and a Leq item up
                    // to FileMaxCountLeq.
                    if (_Items[il].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        Count = FileMaxCountLv;
                    }
                    else
                    {
                        Count = FileMaxCountLeq;
                    }
                    // Files are read in order of their number. Both converters return false, so
                    // after every existing file the loop goes on to the next number. The first
                    // missing number after the first file ends the item with SupDataLastCheck.
                    for (int fIndex = 0; fIndex < Count; fIndex++)
                    {
                        Path_ = DataPath + this.GetStoreFileName(fIndex, _Items[il].InformationData.MeasurementMode);
                        if (File.Exists(Path_) == true)
                        {
                            if (_Items[il].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                            {
                                ret__ = this.ConversionAuto1Data(Path_, il, fIndex, appType);
                                if (ret__ == false)
                                {
                                    continue;
                                }
                                this.SupDataLastCheck(il);
                                break;
                            }
                            else
                            {
                                ret__ = this.ConversionAuto2Data(Path_, il, fIndex, appType);
                                if (ret__ == false)
                                {
                                    continue;
                                }
                                this.SupDataLastCheck(il);
                                break;
                            }
                        }
                        else if (fIndex == 0)
                        {
                            // A missing first file means the item has no data at all, which aborts
                            // the conversion with NonFile; the finally block below still runs and
                            // closes the writers.
                            throw new StoreDataException(StoreError.NonFile);
                        }
                        // Reached only when a file after the first is missing; the item is
                        // finished with the files already read.
                        this.SupDataLastCheck(il);
                        break;
                    }
                }

                // The wave header is looked up in the WAVE subfolder by store number and is
                // optional: it is converted only if that file exists.
                Path_ = DataPath + @"\WAVE\WAVE_" + this._StoreNumber + ".rwh";
                if (File.Exists(Path_))
                {
                    this.ConversionWaveHeader(Path_);
                }
            }
            finally
            {
                // This finally runs even when conversion threw, so the writers are closed on
                // failure too. When the header produced no items, it throws NonFile, and by C#
                // rules that exception replaces any exception already propagating.
                if (_Items.Count == 0)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }

                for (int i = 0; i < _Items.Count; i++)
                {
                    // _VMDataCount holds how many records were written for the item across all its
                    // files; the count in the output file is rewritten only when at least one
                    // record went out.
                    if (_VMDataCount[i] > 0)
                    {
                        _AS60VMFile[i].DataCountReWrite(_VMDataCount[i]);
                    }
                    _AS60VMFile[i].Close();
                }
            }
            return ret__;
        }
        #region VX57RT変換関数

        /// <summary>
        /// VX57RT(V)層別プログラムにおける異常値データを変換します。
        /// </summary>
        /// <param name="storeName">測定結果ファイル</param>
        /// <param name="dIndex">変換クラスを格納しているリストのインデックス</param>
        /// <param name="fIndex">変換結果ファイルのインデックス</param>
        /// <param name="appType">VM-R70のプログラム名</param>
        /// <returns>常にFalse</returns>
        private bool ConversionAuto1Data(
            string storeName, int dIndex, int fIndex, ApplicationType appType)
        {
            // ret records whether this call has already created the output file with SaveToFile.
            // Creation therefore happens at most once, and only while reading the first file
            // (fIndex 0); later files append to the file created then. The method itself always
            // returns false or throws.
            bool ret = false;

            string Pass;

            int i;
            // Count is the number of rows converted without error; a file with no such rows throws
            // NonFile from the finally block.
            int Count = 0;
            // The item's value layout is built once, when its first file is read, and is reused
            // for the later files.
            if (fIndex == 0)
            {
                this.GetLpDataKind(_Items[dIndex].InformationData);
            }
            bool TimeCheck = false;
            // Missing-interval filling is only done for Lp items whose interval time is positive.
            if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp
                && (double)_Items[dIndex].InformationData.GetIntervalTime > 0)
            {
                TimeCheck = true;
            }

            float RetValue;
            // SamplingCycle is the spacing between rows in milliseconds, as its uses with
            // TotalMilliseconds and AddMilliseconds below show.
            double SamplingCycle = _Items[dIndex].InformationData.GetSamplingCycle;
            StreamReader sr = new StreamReader(storeName);
            try
            {
                // The first line of each Lp file is a column header and is skipped.
                sr.ReadLine();
                while ((Pass = sr.ReadLine()) != null)
                {
                    try
                    {
                        // Called once per row with the number of records handled so far for this
                        // item (those already written plus those still buffered) and the Lp total
                        // read from the header.
                        StoreProcessing(ProcessType.FileRead, _VMDataCount[dIndex] + _Items[dIndex].Count, _LpDataCount);

                        AS60ConversionItem AddItem = new AS60ConversionItem();

                        // 分析値を分割
                        string[] DivData = Pass.Split(',');

                        // 基本情報セット
                        AddItem.EventDateTime = Common.DateTimeParse(DivData[(int)LvData.Start_Time], true);

                        // LastDateTime is DateTime.MinValue until a row has been stored, so the
                        // first row never triggers filling.
                        if (TimeCheck == true && this.LastDateTime != DateTime.MinValue)
                        {
                            // インターバルで記録している場合に抜けている時間が無いかをチェック
                            TimeSpan ts = AddItem.EventDateTime - this.LastDateTime;

                            DateTime tDate = this.LastDateTime;
                            if (ts.TotalMilliseconds > SamplingCycle)
                            {
                                // One empty record is inserted per missing cycle. With a 1000 ms
                                // cycle, a last row at 10:00:00 and this row at 10:00:03, ts is
                                // 3000 ms and setCount is 3 - 1 = 2, so records at 10:00:01 and
                                // 10:00:02 are added. A 2500 ms gap gives 2 - 1 = 1 record, and a
                                // 1500 ms gap gives 0.
                                int setCount = (int)(ts.TotalMilliseconds / SamplingCycle) - 1;

                                for (int op = 0; op < setCount; op++)
                                {
                                    AS60ConversionItem Outitem = new AS60ConversionItem();
                                    tDate = tDate.AddMilliseconds(SamplingCycle);
                                    Outitem.EventDateTime = tDate;
                                    // Filled records carry TimeSpan.MinValue as measurement time
                                    // and float.MinValue for every entry of the item's layout, the
                                    // same marker the measured check below treats as no value.
                                    Outitem.MeasTime = TimeSpan.MinValue;

                                    foreach (CalcItemsBase item in _Items[dIndex].InformationData.DataItem.Items)
                                    {
                                        Outitem.Add(item.Index, item.Octave, float.MinValue);
                                    }
                                    _Items[dIndex].AddItem(Outitem);
                                    // Filling can push the buffer past WriteCount too, so the same
                                    // flush as after a normal row is done here. The extra Lp test
                                    // always holds inside this block, because filling only runs
                                    // for Lp items.
                                    if (_Items[dIndex].Count > WriteCount
                                        && _Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        if (fIndex == 0 && ret == false)
                                        {
                                            // StartDate is set from the oldest buffered record
                                            // just before the file is created, overriding the
                                            // start time taken from the header.
                                            _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;

                                            if (_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                                                _Items[dIndex].InformationData.DataType,
                                                _Items[dIndex].InformationData.DataItem.Count,
                                                _Items[dIndex].Count) == false)
                                            {
                                                throw new StoreDataException(StoreError.NonFile);
                                            }
                                            ret = true;
                                        }

                                        // The buffered count is added before Clear so that
                                        // _VMDataCount keeps the running total of written records.
                                        _VMDataCount[dIndex] += _Items[dIndex].Count;
                                        for (int Index = 0; Index < _Items[dIndex].Count; Index++)
                                        {
                                            _AS60VMFile[dIndex].WriteItem(_Items[dIndex][Index]);
                                        }
                                        _AS60VMFile[dIndex].Flush();
                                        _Items[dIndex].Clear();
                                    }
                                }
                            }
                        }

                        AddItem.MeasTime = TimeSpan.FromMilliseconds(_Items[dIndex].InformationData.GetSamplingCycle);

                        // ChackItem gathers every value parsed for this row, so the row can be
                        // checked below for having any measured value.
                        List<float> ChackItem = new List<float>();

                        // Leq/Lvの登録
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                        {
                            foreach (DataTypePair DataBuff in this.Leq_Lv_X)
                            {
                                // For X, the Lv group is columns 2 to 5 and the Lva group columns
                                // 6 to 9, as LvData numbers them.
                                RetValue = Common.SingleParse(DivData[DataBuff.ItemIndex]);
                                AddItem.Add(DataBuff.ItemDataKind, DataAdditionKind.Lvx, RetValue);
                                ChackItem.Add(RetValue);
                            }

                            foreach (DataTypePair DataBuff in this.Leq_Lva_X)
                            {
                                RetValue = Common.SingleParse(DivData[DataBuff.ItemIndex]);
                                AddItem.Add(DataBuff.ItemDataKind, DataAdditionKind.Lvax, RetValue);
                                ChackItem.Add(RetValue);
                            }

                            int StaIndex = (int)LvData.X_1;
                            // The band loop takes as many consecutive columns from X_1 as the band
                            // list has entries; for the 23 band columns of LvData, that is columns
                            // 10 to 32.
                            for (int OctIndex = 0; OctIndex < CommonConst.Oct3_VX55RTList_X.Length; OctIndex++)
                            {
                                RetValue = Common.SingleParse(DivData[StaIndex + OctIndex]);
                                AddItem.Add(
                                    DataKind.Lv,
                                    CommonConst.Oct3_VX55RTList_X[OctIndex],
                                    RetValue);
                                ChackItem.Add(RetValue);
                            }
                        }
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                        {
                            foreach (DataTypePair DataBuff in this.Leq_Lv_Y)
                            {
                                RetValue = Common.SingleParse(DivData[DataBuff.ItemIndex]);
                                AddItem.Add(DataBuff.ItemDataKind, DataAdditionKind.Lvy, RetValue);
                                ChackItem.Add(RetValue);
                            }

                            foreach (DataTypePair DataBuff in this.Leq_Lva_Y)
                            {
                                RetValue = Common.SingleParse(DivData[DataBuff.ItemIndex]);
                                AddItem.Add(DataBuff.ItemDataKind, DataAdditionKind.Lvay, RetValue);
                                ChackItem.Add(RetValue);
                            }

                            // The Y block starts at column 35, so its Lva group is 39 to 42 and
                            // its bands start at column 43.
                            int StaIndex = (int)LvData.Y_1;
                            for (int OctIndex = 0; OctIndex < CommonConst.Oct3_VX55RTList_Y.Length; OctIndex++)
                            {
                                RetValue = Common.SingleParse(DivData[StaIndex + OctIndex]);
                                AddItem.Add(
                                    DataKind.Lv,
                                    CommonConst.Oct3_VX55RTList_Y[OctIndex],
                                    RetValue);
                                ChackItem.Add(RetValue);
                            }
                        }
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                        {
                            foreach (DataTypePair DataBuff in this.Leq_Lv_Z)
                            {
                                RetValue = Common.SingleParse(DivData[DataBuff.ItemIndex]);
                                AddItem.Add(DataBuff.ItemDataKind, DataAdditionKind.Lvz, RetValue);
                                ChackItem.Add(RetValue);
                            }

                            foreach (DataTypePair DataBuff in this.Leq_Lva_Z)
                            {
                                RetValue = Common.SingleParse(DivData[DataBuff.ItemIndex]);
                                AddItem.Add(DataBuff.ItemDataKind, DataAdditionKind.Lvaz, RetValue);
                                ChackItem.Add(RetValue);
                            }

                            // The Z block starts at column 68, so its Lva group is 72 to 75 and
                            // its bands start at column 76.
                            int StaIndex = (int)LvData.Z_1;
                            for (int OctIndex = 0; OctIndex < CommonConst.Oct3_VX55RTList_Z.Length; OctIndex++)
                            {
                                RetValue = Common.SingleParse(DivData[StaIndex + OctIndex]);
                                AddItem.Add(
                                    DataKind.Lv,
                                    CommonConst.Oct3_VX55RTList_Z[OctIndex],
                                    RetValue);
                                ChackItem.Add(RetValue);
                            }
                        }

                        // Over and under flags of each valid channel go to SupDataOvrCheck and
                        // SupDataUndCheck, with the channel number 0, 1 or 2 for X, Y and Z, the
                        // current record and the sampling cycle.
                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                        {
                            this.SupDataOvrCheck(DivData[(int)LvData.X_Over], 0, AddItem, SamplingCycle, dIndex);
                            this.SupDataUndCheck(DivData[(int)LvData.X_Under], 0, AddItem, SamplingCycle, dIndex);
                        }

                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                        {
                            this.SupDataOvrCheck(DivData[(int)LvData.Y_Over], 1, AddItem, SamplingCycle, dIndex);
                            this.SupDataUndCheck(DivData[(int)LvData.Y_Under], 1, AddItem, SamplingCycle, dIndex);
                        }

                        if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                        {
                            this.SupDataOvrCheck(DivData[(int)LvData.Z_Over], 2, AddItem, SamplingCycle, dIndex);
                            this.SupDataUndCheck(DivData[(int)LvData.Z_Under], 2, AddItem, SamplingCycle, dIndex);
                        }

                        // A row counts as measured if any parsed value differs from
                        // float.MinValue. A row holding only float.MinValue is still stored, but
                        // with zero measurement time.
                        bool MeasureCheck = false;
                        foreach (float val in ChackItem)
                        {
                            float value = (float)val;
                            if (value != float.MinValue)
                            {
                                MeasureCheck = true;
                                break;
                            }
                        }

                        // 計測値がなければ計測時間を0にする
                        if (MeasureCheck == false)
                        {
                            AddItem.MeasTime = TimeSpan.Zero;
                        }

                        //マーカー範囲のチェック
                        string[] MarkerStaChars = { "1", "2", "3", "4" };
                        // Markers 1 to 4 are read from columns 101 to 104; a marker is active on a
                        // row when its trimmed column starts with the marker's own digit.
                        DataSup[] Marker = {
                                DataSup.Marker1, DataSup.Marker2, DataSup.Marker3, DataSup.Marker4 };

                        LvData[] MarkerIndex = {
                                LvData.Marker_1,LvData.Marker_2,LvData.Marker_3,LvData.Marker_4 };

                        // For each marker, MrkStaDateTime and MrkEndDateTime hold the start and
                        // the inclusive end of the section still open, and a start of
                        // DateTime.MinValue means no section is open. They are instance members,
                        // so an open section carries over to the next row and the next file.
                        for (i = 0; i < this.MrkStaDateTime.Length; i++)
                        {
                            string Get = DivData[(int)MarkerIndex[i]].Trim();
                            if (Get.StartsWith(MarkerStaChars[i]))
                            {
                                if (this.MrkStaDateTime[i] == DateTime.MinValue)
                                {
                                    this.MrkStaDateTime[i] = AddItem.EventDateTime;
                                }
                                else
                                {
                                    // A break in an active marker closes its section and starts a
                                    // new one. With a 1000 ms cycle and rows at 10:00:00 and
                                    // 10:00:01, the stored end is 10:00:01.999. A next row at
                                    // 10:00:02 is not past 10:00:02.000, so the section continues.
                                    // A row at 10:00:03 is past it, so the section 10:00:00 to
                                    // 10:00:01.999 goes to the marker's list.
                                    if (this.MrkEndDateTime[i].AddMilliseconds(1) < AddItem.EventDateTime)
                                    {
                                        // マーカー区間が終わり、次区間が始まる
                                        SupDataItem NewMrk = new SupDataItem();
                                        NewMrk.StartDate = this.MrkStaDateTime[i];
                                        NewMrk.EndDate = this.MrkEndDateTime[i];
                                        switch (i)
                                        {
                                            case 0:
                                                _Items[dIndex].InformationData.Marker1List.AddItem(NewMrk);
                                                break;
                                            case 1:
                                                _Items[dIndex].InformationData.Marker2List.AddItem(NewMrk);
                                                break;
                                            case 2:
                                                _Items[dIndex].InformationData.Marker3List.AddItem(NewMrk);
                                                break;
                                            case 3:
                                                _Items[dIndex].InformationData.Marker4List.AddItem(NewMrk);
                                                break;
                                            default:
                                                break;
                                        }
                                        this.MrkStaDateTime[i] = AddItem.EventDateTime;
                                    }
                                }

                                // The section end is set to one millisecond before the next cycle:
                                // a row at 10:00:00 with a 1000 ms cycle ends at 10:00:00.999.
                                this.MrkEndDateTime[i] = AddItem.EventDateTime.AddMilliseconds(SamplingCycle);
                                this.MrkEndDateTime[i] = this.MrkEndDateTime[i].AddMilliseconds(-1);
                                // The record is also flagged with the marker's bit in Supplement.
                                AddItem.Supplement |= Marker[i];
                            }
                            else
                            {
                                // マーカーが終わった
                                if (this.MrkStaDateTime[i] != DateTime.MinValue)
                                {
                                    // An inactive marker closes its open section, adds it to the
                                    // marker's list and clears both times; when nothing was open
                                    // there is nothing to do.
                                    SupDataItem NewMrk = new SupDataItem();
                                    NewMrk.StartDate = this.MrkStaDateTime[i];
                                    NewMrk.EndDate = this.MrkEndDateTime[i];

                                    switch (i)
                                    {
                                        case 0:
                                            _Items[dIndex].InformationData.Marker1List.AddItem(NewMrk);
                                            break;
                                        case 1:
                                            _Items[dIndex].InformationData.Marker2List.AddItem(NewMrk);
                                            break;
                                        case 2:
                                            _Items[dIndex].InformationData.Marker3List.AddItem(NewMrk);
                                            break;
                                        case 3:
                                            _Items[dIndex].InformationData.Marker4List.AddItem(NewMrk);
                                            break;
                                        default:
                                            break;
                                    }
                                    this.MrkStaDateTime[i] = DateTime.MinValue;
                                    this.MrkEndDateTime[i] = DateTime.MinValue;
                                }
                            }
                        }

                        // EndDate moves to one cycle past each stored row, so after the last row
                        // it is the end of that row's interval.
                        _Items[dIndex].InformationData.EndDate = AddItem.EventDateTime.AddMilliseconds(SamplingCycle);

                        _Items[dIndex].AddItem(AddItem);

                        // Only real rows update LastDateTime, which is the reference for the next
                        // row's gap check; filled records do not update it.
                        this.LastDateTime = AddItem.EventDateTime;

                        // When more than WriteCount records are buffered (1801 or more), they are
                        // written out and the buffer is emptied, which bounds the memory held per
                        // item.
                        if (_Items[dIndex].Count > WriteCount)
                        {
                            if (fIndex == 0 && ret == false)
                            {
                                _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;

                                if (_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                                    _Items[dIndex].InformationData.DataType,
                                    _Items[dIndex].InformationData.DataItem.Count,
                                    _Items[dIndex].Count) == false)
                                {
                                    throw new StoreDataException(StoreError.NonFile);
                                }
                                ret = true;
                            }

                            _VMDataCount[dIndex] += _Items[dIndex].Count;
                            for (i = 0; i < _Items[dIndex].Count; i++)
                            {
                                _AS60VMFile[dIndex].WriteItem(_Items[dIndex][i]);
                            }
                            _AS60VMFile[dIndex].Flush();
                            _Items[dIndex].Clear();
                        }
                        // Count grows only for rows that got this far without an exception.
                        Count++;
                    }
                    catch (StoreDataException ex)
                    {
                        // A store error from a flush or from StoreProcessing stops the whole file.
                        // Any other exception, such as a row with too few columns, is swallowed,
                        // so that row is skipped and reading continues with the next line.
                        throw new StoreDataException(ex.StoreException);
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                // This finally runs on success and on error. With no converted rows it throws
                // NonFile; otherwise it writes out whatever is still buffered.
                if (Count <= 0)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }
                // If the first file never reached WriteCount, the output file is created here,
                // holding the rows read so far, with StartDate taken from the first buffered
                // record.
                if (fIndex == 0 && ret == false)
                {
                    _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;

                    if (_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                        _Items[dIndex].InformationData.DataType,
                        _Items[dIndex].InformationData.DataItem.Count,
                        _Items[dIndex].Count) == false)
                    {
                        throw new StoreDataException(StoreError.NonFile);
                    }
                }

                // The remaining records are counted and appended, and the buffer is emptied, so
                // the next file starts from an empty list.
                _VMDataCount[dIndex] += _Items[dIndex].Count;
                for (i = 0; i < _Items[dIndex].Count; i++)
                {
                    _AS60VMFile[dIndex].WriteItem(_Items[dIndex][i]);
                }
                _AS60VMFile[dIndex].Flush();
                _Items[dIndex].Clear();
                // The reader is disposed last, after the buffered records have been written.
                sr.Dispose();
            }

            return false;
        }

        /// <summary>
        /// VX57RT(V)層別プログラムにおける異常値データを変換します。
        /// </summary>
        /// <param name="storeName">測定結果ファイル</param>
        /// <param name="dIndex">変換クラスを格納しているリストのインデックス</param>
        /// <param name="fIndex">変換結果ファイルのインデックス</param>
        /// <param name="appType">VM-R70のプログラム名</param>
        /// <returns>常にFalse</returns>
        private bool ConversionAuto2Data(
            string storeName, int dIndex, int fIndex, ApplicationType appType)
        {
            // Leq files are read as blocks. Each block has a first line whose content is not used,
            // a line whose second field is the record time, a line whose second field is the
            // measurement time, and one more unused line. Data rows follow up to an empty line:
            // the first eight rows hold values, and later rows hold Over and Under flags.
            string Pass;
            string[] DivData;

            int i;

            // Unlike the Lp reader, this method does not flush during reading. The whole file is
            // buffered and written in the finally block, where the output file is also created
            // when this is the first file.
            bool ret = false;
            if (fIndex == 0)
            {
                this.GetLeqDataKind(_Items[dIndex].InformationData);
            }

            float RetValue;
            double SamplingCycle = _Items[dIndex].InformationData.GetSamplingCycle;
            StreamReader sr = new StreamReader(storeName);
            try
            {
                while (true)
                {
                    try
                    {
                        // Called once per block with the record count so far for this item and the
                        // Leq total read from the header.
                        StoreProcessing(ProcessType.FileRead, _VMDataCount[dIndex] + _Items[dIndex].Count, _LeqDataCount);

                        AS60ConversionItem AddItem = new AS60ConversionItem();

                        // End of file is detected only on the first line of a block.
                        Pass = sr.ReadLine();
                        if (Pass == null)
                        {
                            break;
                        }

                        Pass = sr.ReadLine();
                        DivData = Pass.Split(',');

                        // 基本情報セット
                        AddItem.EventDateTime = Common.DateTimeParse(DivData[1], true);

                        // 測定時間のセット

                        Pass = sr.ReadLine();
                        DivData = Pass.Split(',');

                        // A measurement time with a day part, such as "2d03:00:00", is split at
                        // 'd'. The remainder is parsed as the time, and the leading number is
                        // added as whole days, giving two days and three hours. A day part that
                        // does not parse counts as 0.
                        if (DivData[1].IndexOf('d') >= 0)
                        {
                            // 経過日数があった場合の処理
                            string[] TimeSplit = DivData[1].Split('d');

                            AddItem.MeasTime = TimeSpan.Parse(TimeSplit[1]);

                            int Day = 0;
                            int.TryParse(TimeSplit[0].Replace("d", "").Trim(), out Day);
                            AddItem.MeasTime += TimeSpan.FromDays(Day);
                        }
                        else
                        {
                            AddItem.MeasTime = TimeSpan.Parse(DivData[1]);
                        }

                        // MeasureCheck becomes true once any value in the block differs from
                        // float.MinValue; otherwise the record's measurement time is set to zero
                        // below.
                        bool MeasureCheck = false;
                        // The line after the measurement time is skipped before the rows are read.
                        Pass = sr.ReadLine();
                        // Count numbers the rows in this block, and i is the position in the
                        // item's value layout that receives the next value.
                        int Count = 0;
                        i = 0;
                        // Rows are read until an empty line ends the block.
                        while ((Pass = sr.ReadLine()) != "")
                        {
                            DivData = Pass.Split(',');

                            // Rows from the ninth on carry a title in column 0. Only X_Over,
                            // X_Under, Y_Over, Y_Under, Z_Over and Z_Under of a valid channel are
                            // used, with the flag in column 1; other titles are ignored.
                            if (Count >= 8)
                            {
                                if (DivData[(int)LeqData.Title] == "X_Over"
                                    && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                                {
                                    string buf = DivData[1].Trim();
                                    this.SupDataOvrCheck(buf, 0, AddItem, SamplingCycle, dIndex);
                                }
                                else if (DivData[(int)LeqData.Title] == "X_Under"
                                    && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                                {
                                    string buf = DivData[1].Trim();
                                    this.SupDataUndCheck(buf, 0, AddItem, SamplingCycle, dIndex);
                                }
                                else if (DivData[(int)LeqData.Title] == "Y_Over"
                                    && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                                {
                                    string buf = DivData[1].Trim();
                                    this.SupDataOvrCheck(buf, 1, AddItem, SamplingCycle, dIndex);
                                }
                                else if (DivData[(int)LeqData.Title] == "Y_Under"
                                    && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                                {
                                    string buf = DivData[1].Trim();
                                    this.SupDataUndCheck(buf, 1, AddItem, SamplingCycle, dIndex);
                                }
                                else if (DivData[(int)LeqData.Title] == "Z_Over"
                                    && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                                {
                                    string buf = DivData[1].Trim();
                                    this.SupDataOvrCheck(buf, 2, AddItem, SamplingCycle, dIndex);
                                }
                                else if (DivData[(int)LeqData.Title] == "Z_Under"
                                    && _Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                                {
                                    string buf = DivData[1].Trim();
                                    this.SupDataUndCheck(buf, 2, AddItem, SamplingCycle, dIndex);
                                }
                                continue;
                            }
                            // Each of the first eight rows supplies, for each valid channel, Lv,
                            // Lva and 23 band columns (1 to 25 for X, 26 to 50 for Y, 51 to 75 for
                            // Z). GetLeqDataKind lays out values by row kind, then channel, in the
                            // same order, so i walks both in step. With three channels, each row
                            // adds 75 values and eight rows fill positions 0 to 599.
                            if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
                            {
                                for (int ik = (int)LeqData.X_Lv; ik <= (int)LeqData.X_160; ik++)
                                {
                                    RetValue = Common.SingleParse(DivData[ik]);

                                    if (RetValue != float.MinValue)
                                    {
                                        MeasureCheck = true;
                                    }

                                    AddItem.Add(_Items[dIndex].InformationData.DataItem[i].Index,
                                        _Items[dIndex].InformationData.DataItem[i].Octave,
                                        RetValue);
                                    i++;
                                }
                            }
                            if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                            {
                                for (int ik = (int)LeqData.Y_Lv; ik <= (int)LeqData.Y_160; ik++)
                                {
                                    RetValue = Common.SingleParse(DivData[ik]);

                                    if (RetValue != float.MinValue)
                                    {
                                        MeasureCheck = true;
                                    }

                                    AddItem.Add(_Items[dIndex].InformationData.DataItem[i].Index,
                                        _Items[dIndex].InformationData.DataItem[i].Octave,
                                        RetValue);
                                    i++;
                                }
                            }
                            if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                            {
                                for (int ik = (int)LeqData.Z_Lv; ik <= (int)LeqData.Z_160; ik++)
                                {
                                    RetValue = Common.SingleParse(DivData[ik]);

                                    if (RetValue != float.MinValue)
                                    {
                                        MeasureCheck = true;
                                    }

                                    AddItem.Add(_Items[dIndex].InformationData.DataItem[i].Index,
                                        _Items[dIndex].InformationData.DataItem[i].Octave,
                                        RetValue);
                                    i++;
                                }
                            }
                            Count++;
                        }

                        // 計測値がなければ計測時間を0にする
                        if (MeasureCheck == false)
                        {
                            AddItem.MeasTime = TimeSpan.Zero;
                        }

                        // As for Lp, EndDate moves to one cycle past the latest block's time.
                        _Items[dIndex].InformationData.EndDate = AddItem.EventDateTime.AddMilliseconds(SamplingCycle);

                        _Items[dIndex].AddItem(AddItem);

                        this.LastDateTime = AddItem.EventDateTime;
                    }
                    catch (StoreDataException ex)
                    {
                        // A store error ends the file, while any other exception drops the current
                        // block and reading continues at the next line.
                        throw new StoreDataException(ex.StoreException);
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                // The check here is on the buffered records rather than a row count: a file that
                // yields no complete block throws NonFile.
                if (_Items[dIndex].Count <= 0)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }

                // For the first file, the output file is created holding all of its buffered
                // blocks. StartDate is not touched here, so it keeps the start time from the
                // header.
                if (fIndex == 0 && ret == false)
                {
                    if (_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                        _Items[dIndex].InformationData.DataType,
                        _Items[dIndex].InformationData.DataItem.Count,
                        _Items[dIndex].Count) == false)
                    {
                        throw new StoreDataException(StoreError.NonFile);
                    }
                }

                // All buffered blocks are counted, appended and cleared, so the next file starts
                // from an empty buffer.
                _VMDataCount[dIndex] += _Items[dIndex].Count;
                for (i = 0; i < _Items[dIndex].Count; i++)
                {
                    _AS60VMFile[dIndex].WriteItem(_Items[dIndex][i]);
                }
                _AS60VMFile[dIndex].Flush();
                _Items[dIndex].Clear();

                sr.Dispose();
            }

            return false;
        }

        /// <summary>
        /// VX57RTのヘッダー情報を変換します。
        /// </summary>
        /// <param name="storeName">測定結果ファイル</param>
        protected override void ConversionHeader(string storeName)
        {
            // The header file has two comma-separated key/value sections, and only the first two
            // fields of each line are used. The first section, read up to its second empty line,
            // supplies only the serial number. After one skipped line, the second section is read
            // to the end of the file and supplies every other setting.
            string Pass;
            string SerialNumber;
            string FileName;
            string FileNameOrg;
            int DataTotalCount = 0;
            int LeqDataTotalCount = 0;
            // Keys are added with Add, so a key repeated within a section throws. That error, a
            // missing key or any other failure below surfaces as StoreError.CheckOff from the
            // outer catch.
            Dictionary<string, string> DataBuffer = new Dictionary<string, string>();

            StreamReader sr = new StreamReader(storeName);
            try
            {
                try
                {
                    int CountChack = 0;
                    while ((Pass = sr.ReadLine()) != null)
                    {
                        string[] PassBuff = Pass.Split(',');
                        // First-section values are trimmed when stored; lines with a single
                        // non-empty field are ignored.
                        if (PassBuff.Length > 1)
                        {
                            DataBuffer.Add(PassBuff[0], PassBuff[1].Trim());
                        }
                        else if (PassBuff.Length == 1)
                        {
                            if (PassBuff[0] == "")
                            {
                                CountChack++;
                                // The second empty line ends the first section.
                                if (CountChack == 2)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // An empty serial number is recorded as "-".
                    if (DataBuffer[Serial_Number] != "")
                    {
                        SerialNumber = DataBuffer[Serial_Number];
                    }
                    else
                    {
                        SerialNumber = "-";
                    }

                    // The line after the first section is skipped, and the dictionary is reused
                    // for the second section.
                    Pass = sr.ReadLine();
                    DataBuffer.Clear();
                    while ((Pass = sr.ReadLine()) != null)
                    {
                        string[] PassBuff = Pass.Split(',');
                        if (PassBuff.Length > 1)
                        {
                            // Second-section values are kept untrimmed; each use below trims them
                            // or strips their spaces as it needs.
                            DataBuffer.Add(PassBuff[0], PassBuff[1]);
                        }
                    }
                    // _IndexNumber and _StoreNumber are used later by GetStoreFileName and by the
                    // wave header path.
                    _IndexNumber = int.Parse(DataBuffer[Index_Number].Trim());
                    _StoreNumber = DataBuffer[Store_Name].Trim();
                    try
                    {
                        // A missing or unparsable Lp or Leq record count is taken as 0, which
                        // keeps the matching item from being created below.
                        DataTotalCount = int.Parse(DataBuffer[Lp_Data_Number].Trim());
                    }
                    catch
                    {
                        DataTotalCount = 0;
                    }
                    try
                    {
                        LeqDataTotalCount = int.Parse(DataBuffer[Leq_Data_Number].Trim());
                    }
                    catch
                    {
                        LeqDataTotalCount = 0;
                    }

                    // The item names start from the header file's own name without its extension.
                    FileName = Path.GetFileNameWithoutExtension(storeName);

                    FileNameOrg = FileName;

                    // Leqファイルの名前変更
                    if (DataBuffer[Lp_Store_Interval].Replace(" ", "") != "Off"
                        && DataBuffer[Leq_Measure_Interval].Replace(" ", "") != "Off")
                    {
                        // Only when both Lp and Leq are recorded do the two items need distinct
                        // names: a header named STORE gives STORE_Lv for the Lp item and STORE_Leq
                        // for the Leq item. Otherwise both use the bare name.
                        FileName += "_Lv";
                        FileNameOrg += "_" + StoreMeasurementMode.Leq.ToString();
                    }

                    // Cnt is the index of the next item: 0 for the Lp item, and 0 or 1 for the Leq
                    // item depending on whether an Lp item was added.
                    int Cnt = 0;

                    // An Lp item is created only when Lp storing is not Off and the header reports
                    // at least one Lp record.
                    if (DataBuffer[Lp_Store_Interval].Replace(" ", "") != "Off"
                        && DataTotalCount > 0)
                    {
                        AS60ConversionData dbuff = new AS60ConversionData();

                        // レベル(インターバル測定)を登録
                        dbuff.InformationData.MachineName = MachineType.VX57RT;
                        dbuff.InformationData.MachineID = _IndexNumber.ToString();
                        dbuff.InformationData.SerialNumber = SerialNumber;
                        dbuff.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                        dbuff.InformationData.StoreFileName = FileName;

                        _Items.Add(dbuff);

                        // The channel setting must parse as a VMChannel name, or the whole header
                        // fails with CheckOff.
                        _Items[Cnt].InformationData.VMChannel
                            = (VMChannel)Enum.Parse(typeof(VMChannel), Common.ReadDataNull(DataBuffer[Measure_Channel_Setting]));
                        _Items[Cnt].InformationData.AttributeFreq = DataKind.Lv.ToString();
                        // The time attribute is always set to "630 ms".
                        _Items[Cnt].InformationData.AttributeTime = "630 ms";
                        _Items[Cnt].InformationData.LN1 = DataBuffer[Time_Rate_1];
                        _Items[Cnt].InformationData.LN2 = DataBuffer[Time_Rate_2];
                        _Items[Cnt].InformationData.LN3 = DataBuffer[Time_Rate_3];
                        _Items[Cnt].InformationData.LN4 = DataBuffer[Time_Rate_4];
                        _Items[Cnt].InformationData.LN5 = DataBuffer[Time_Rate_5];
                        _Items[Cnt].InformationData.DBStandard = DataBuffer[DB_Standard];
                        _Items[Cnt].InformationData.MeasurementMode = StoreMeasurementMode.Lp;
                        // The sampling cycle comes from the Lp store interval and the time setting
                        // from the Leq interval; both items are given the same two settings.
                        _Items[Cnt].InformationData.SamplingCycle = Common.ReadDataNull(DataBuffer[Lp_Store_Interval]);
                        _Items[Cnt].InformationData.TimeSetting = Common.ReadDataNull(DataBuffer[Leq_Measure_Interval]);
                        _Items[Cnt].InformationData.StartDate = Common.DateTimeParse(DataBuffer[Measure_Time_Start], true);
                        _Items[Cnt].InformationData.EndDate = Common.DateTimeParse(DataBuffer[Measure_Time_End], true);
                        _Items[Cnt].InformationData.MeasurementTime = DataBuffer[Measure_Time];
                        _Items[Cnt].InformationData.IntervalTime = Common.ReadDataNull(DataBuffer[Timer_Auto_Interval]);
                        _Items[Cnt].InformationData.Band_Frequency = DataBuffer[Freq_Weight_Band];
                        Cnt++;
                    }

                    // A Leq item needs Leq measuring on and a positive Leq record count; unlike
                    // the Lp item, it gets no AttributeFreq.
                    if (DataBuffer[Leq_Measure_Interval].Replace(" ", "") != "Off"
                        && LeqDataTotalCount > 0)
                    {
                        AS60ConversionData dbuff = new AS60ConversionData();

                        dbuff.InformationData.MachineName = MachineType.VX57RT;
                        dbuff.InformationData.MachineID = _IndexNumber.ToString();
                        dbuff.InformationData.SerialNumber = SerialNumber;
                        dbuff.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                        dbuff.InformationData.StoreFileName = FileNameOrg;

                        _Items.Add(dbuff);
                        _Items[Cnt].InformationData.VMChannel
                            = (VMChannel)Enum.Parse(typeof(VMChannel), Common.ReadDataNull(DataBuffer[Measure_Channel_Setting]));
                        _Items[Cnt].InformationData.AttributeTime = "630 ms";
                        _Items[Cnt].InformationData.LN1 = DataBuffer[Time_Rate_1];
                        _Items[Cnt].InformationData.LN2 = DataBuffer[Time_Rate_2];
                        _Items[Cnt].InformationData.LN3 = DataBuffer[Time_Rate_3];
                        _Items[Cnt].InformationData.LN4 = DataBuffer[Time_Rate_4];
                        _Items[Cnt].InformationData.LN5 = DataBuffer[Time_Rate_5];
                        _Items[Cnt].InformationData.DBStandard = DataBuffer[DB_Standard];
                        _Items[Cnt].InformationData.MeasurementMode = StoreMeasurementMode.Leq;
                        _Items[Cnt].InformationData.SamplingCycle = Common.ReadDataNull(DataBuffer[Lp_Store_Interval]);
                        _Items[Cnt].InformationData.TimeSetting = Common.ReadDataNull(DataBuffer[Leq_Measure_Interval]);
                        _Items[Cnt].InformationData.StartDate = Common.DateTimeParse(DataBuffer[Measure_Time_Start], true);
                        _Items[Cnt].InformationData.EndDate = Common.DateTimeParse(DataBuffer[Measure_Time_End], true);
                        _Items[Cnt].InformationData.MeasurementTime = DataBuffer[Measure_Time];
                        _Items[Cnt].InformationData.IntervalTime = Common.ReadDataNull(DataBuffer[Timer_Auto_Interval]);
                        _Items[Cnt].InformationData.Band_Frequency = DataBuffer[Freq_Weight_Band];
                    }

                    // The raw totals are kept as the totals the readers pass to StoreProcessing; a
                    // value that does not parse leaves 0.
                    long.TryParse(DataBuffer[Lp_Data_Number], out _LpDataCount);
                    long.TryParse(DataBuffer[Leq_Data_Number], out _LeqDataCount);

                    // Each item gets a temporary file name made of the instance stem plus a
                    // two-digit index and ".dat" (for example "00.dat" for the first item), a new
                    // writer and a written-record count of 0.
                    for (int i = 0; i < _Items.Count; i++)
                    {
                        _Items[i].TemporaryFileName = _TempFileSaveName + string.Format("{0:00}", i) + ".dat";
                        _AS60VMFile[i] = new AS60ConversionWriteFile();
                        _VMDataCount[i] = 0;
                    }
                }
                catch
                {
                    // Any failure while reading or interpreting the header is reported as
                    // CheckOff; the outer finally still disposes the reader.
                    throw new StoreDataException(StoreError.CheckOff);
                }
            }
            finally
            {
                sr.Dispose();
            }
        }

        /// <summary>
        /// 変換するファイル名を取得する。
        /// </summary>
        /// <param name="index">変換ファイルのインデックス</param>
        /// <param name="mode">測定モード</param>
        /// <returns>変換ファイル名</returns>
        private string GetStoreFileName(int index, StoreMeasurementMode mode)
        {
            // Lp files are under Auto_Lv and Leq files under Auto_Leq. The name holds the index
            // number padded to four digits, the store number as text and a 1-based file number
            // padded to four digits. For example, index number 3, store "12" and file index 0 give
            // Auto_Leq\VM_0003_OCT_Leq_12_0001.rnd for Leq.
            if (mode == StoreMeasurementMode.Lp)
            {
                return string.Format("Auto_Lv\\VM_{0:0000}_OCT_Lv _{1}_{2:0000}.rnd",
                    _IndexNumber,
                    _StoreNumber,
                    index + 1);
            }
            else
            {
                return string.Format("Auto_Leq\\VM_{0:0000}_OCT_Leq_{1}_{2:0000}.rnd",
                    _IndexNumber,
                    _StoreNumber,
                    index + 1);
            }
        }

        /// <summary>
        /// Lp測定データの演算項目を求める。
        /// </summary>
        /// <param name="info">測定結果の情報クラス</param>
        protected void GetLpDataKind(AS60ConversionInformation info)
        {
            // Builds the Lp value layout for each valid channel in the order X, Y, Z: Lv, Leq,
            // Lmax and Lmin under the channel's Lv addition kind, then the same four under its Lva
            // addition kind, then one Lv entry per band from Common.GetOct3_VX55RTList. With 23
            // bands and all three channels, that is 3 × (4 + 4 + 23) = 93 entries.
            int Index = 0;

            DisplayData DataBuffer = new DisplayData();
            DataKind[] BaseData = new DataKind[4];
            DataAdditionKind[] AreaData = null;

            #region 演算項目のコピー

            BaseData[Index++] = DataKind.Lv;
            BaseData[Index++] = DataKind.Leq;
            BaseData[Index++] = DataKind.Lmax;
            BaseData[Index++] = DataKind.Lmin;

            for (int ix = 0; ix < 3; ix++)
            {
                VibrationChannel ch = Common.IndexToVibrationChannel(ix);
                if (info.IsVM55ChannelValid(ch) == true)
                {
                    foreach (var item in BaseData)
                    {
                        DataBuffer.Add(item, Common.ChannelToDataAdditionKind(ch, DataKind.Lv.ToString()));
                    }
                    foreach (var item in BaseData)
                    {
                        DataBuffer.Add(item, Common.ChannelToDataAdditionKind(ch, DataKind.Lva.ToString()));
                    }
                    AreaData = Common.GetOct3_VX55RTList(ch);
                    foreach (var item in AreaData)
                    {
                        DataBuffer.Add(DataKind.Lv, item);
                    }
                }
            }
            // Assign replaces the item's layout with this list; ConversionAuto1Data calls this
            // only when reading the first file.
            info.DataItem.Assign(DataBuffer);
            #endregion
        }

        /// <summary>
        /// Leq測定データの演算項目を求める。
        /// </summary>
        /// <param name="info">測定結果の情報クラス</param>
        protected void GetLeqDataKind(AS60ConversionInformation info)
        {
            // The Leq layout is ordered by value kind first and channel second: for each of Leq,
            // Lmax, Lmin and LN1 to LN5, every valid channel adds its Lv, its Lva and its bands.
            // The positional index i in ConversionAuto2Data depends on this order, because the
            // file gives one value kind per row with the channels side by side.
            int Index = 0;

            DisplayData DataBuffer = new DisplayData();
            DataAdditionKind[] AreaData = null;
            DataKind[] BaseData = new DataKind[8];

            #region 演算項目のコピー
            BaseData[Index++] = DataKind.Leq;
            BaseData[Index++] = DataKind.Lmax;
            BaseData[Index++] = DataKind.Lmin;
            BaseData[Index++] = DataKind.LN1;
            BaseData[Index++] = DataKind.LN2;
            BaseData[Index++] = DataKind.LN3;
            BaseData[Index++] = DataKind.LN4;
            BaseData[Index++] = DataKind.LN5;

            int ix;
            VibrationChannel ch;
            foreach (DataKind DataKindBuff in BaseData)
            {
                for (ix = 0; ix < 3; ix++)
                {
                    ch = Common.IndexToVibrationChannel(ix);
                    if (info.IsVM55ChannelValid(ch) == true)
                    {
                        DataBuffer.Add(DataKindBuff, Common.ChannelToDataAdditionKind(ch, DataKind.Lv.ToString()));
                        DataBuffer.Add(DataKindBuff, Common.ChannelToDataAdditionKind(ch, DataKind.Lva.ToString()));
                        AreaData = Common.GetOct3_VX55RTList(ch);
                        foreach (var item in AreaData)
                        {
                            DataBuffer.Add(DataKindBuff, item);
                        }
                    }
                }
            }
            // Replaces the item's layout; ConversionAuto2Data calls this only when reading the
            // first Leq file.
            info.DataItem.Assign(DataBuffer);
            #endregion
        }
        #endregion

        /// <summary>
        /// Leqのデータ形式のEnum
        /// </summary>
        private enum LeqData
        {
            /// <summary>
            /// タイトル
            /// </summary>
            Title,

            // X軸情報-----------------------------

            X_Lv,
            X_Lva,
            /// <summary>
            /// In a Leq row, column 0 is the title and each channel has Lv, Lva and 23 band
            /// columns, so X takes columns 1 to 25, Y 26 to 50 and Z 51 to 75.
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

            // Y軸情報-----------------------------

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

            // Z軸情報-----------------------------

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
        /// Lvのデータ形式のEnum
        /// </summary>
        private enum LvData
        {
            /// <summary>
            /// アドレス
            /// </summary>
            Address,

            /// <summary>
            /// 開始日時
            /// </summary>
            Start_Time,

            // X軸情報-----------------------------

            X_Lv,
            X_Lveq,
            X_Lvmax,
            X_Lvmin,
            X_Lva,
            X_Lvaeq,
            X_Lvamax,
            X_Lvamin,
            /// <summary>
            /// In an Lp row, each channel block is 33 columns wide: four Lv values, four Lva
            /// values, 23 bands, then the Over and Under flags. So X spans columns 2 to 34 with
            /// bands at 10 to 32, Y spans 35 to 67 and Z spans 68 to 100.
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
            X_Over,
            X_Under,

            // Y軸情報-----------------------------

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

            // Z軸情報-----------------------------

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
            /// <summary>
            /// The marker columns follow the Z block at 101 to 104, so an Lp row needs at least 105
            /// columns; a shorter row fails on indexing and is skipped by the reader.
            /// </summary>
            Z_Under,

            /// <summary>
            /// マーカー1
            /// </summary>
            Marker_1,

            /// <summary>
            /// マーカー2
            /// </summary>
            Marker_2,

            /// <summary>
            /// マーカー3
            /// </summary>
            Marker_3,

            /// <summary>
            /// マーカー4
            /// </summary>
            Marker_4,
        }
    }
}
