/*
 * Converts a VM-53PA1 store file into the AS60 temporary data file and fills InformationData with
 * header settings and with over, under, pause and invalid spans. DataConversion first runs
 * ConversionHeader, which parses the Shift_JIS text header. That step sets the measurement mode,
 * channel, data count and temporary file name, and finds the byte offset just past the HeaderEnd
 * line. DataConversion then calls either the Auto1 reader, which decodes 3-byte binary records
 * from that offset, or the Auto2 reader, which parses comma-separated rows after the header. Both
 * readers register output columns through GetAuto1DataKind or GetAuto2DataKind and write each item
 * to _AS60VM53PA1File. They track flag runs in local start and end arrays and rewrite the record
 * count before closing the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// One instance holds the state of one conversion in its fields. ConversionHeader must run
    /// before either reader uses _SeekCount, _DataCount, _VibrationChannel or TemporaryFileName,
    /// and DataConversion keeps that order.
    /// </summary>
    public class VM53PA1Conversion : AS60ConversionData
    {
        #region 定数

        //次の定数はヘッダー部の行数
        private const int HeaderCount = 19;
        //Auto2のCheckデータ部の行数
        private const int CheckedDataCount = 5;
        //次の４つはフィルタ種別
        private const string CFreq = "C特性";
        private const string AFreq = "A特性";
        private const string FLATFreq = "FLAT";
        //次の２つは、時定数
        private const string FTime = "Fast";
        private const string STime = "Slow";
        //!WebMonitorは、"<EndHeader"で終わることが多いが、、、
        private const string FileEndString = "HeaderEnd";

        #endregion

        #region メンバ変数

        //測定したデータの数(ヘッダー部に記載されているもの)
        private long _DataCount;
        //記録できたデータの数
        private int _VM53PA1DataCount;
        //HD File検索開始位置（Byte）
        //Auto1で使用VM-53PのHD Fileは、この位置ではない
        private int _SeekCount;
        //測定チャンネル
        private VibrationChannel _VibrationChannel;
        /// <summary>
        /// Temporary output file. SaveToFile in the selected reader creates it, DataCountReWrite
        /// gives it the final record count, and that reader's finally block closes it.
        /// </summary>
        private AS60ConversionWriteFile _AS60VM53PA1File = new AS60ConversionWriteFile();
        //一時ファイル保存用
        private string _TempFileSaveName;

        #endregion

        #region メソッド

        public VM53PA1Conversion()
        {
            // The timestamp format ends in one digit of tenths of a second. Two instances created
            // within the same tenth of a second get the same temporary path.
            _TempFileSaveName = System.IO.Path.Combine(SystemFolderReplace.Instance().TempFolder,
                                                       "VM53PA1Temp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
        }

        #endregion

        #region ファイル変換

        /// <summary>
        /// Parses the header, then dispatches on the mode that ConversionHeader chose. A false
        /// result from the reader is returned as is. A true result with no written records raises
        /// PauseNon.
        /// </summary>
        public override bool DataConversion(string storeName)
        {
            //-------- 更新履歴 --------
            // Date       : 2016/06/16
            // Position   : 
            // Content    : ELVERIX-114 VM-53 ver3.1改良による外部メモリの削除対応(ヘッダ行と日付chk)
            // ------------------------

            bool flag = false;

            //ヘッダ部の読み込み
            this.ConversionHeader(storeName);

            // Reset before the reader runs, because progress reports and DataCountReWrite both use
            // this counter.
            this._VM53PA1DataCount = 0;
            // ConversionHeader set MeasurementMode from the fourth header line: Lp for Auto1, Leq
            // for anything else.
            switch (this.InformationData.MeasurementMode)
            {
                case StoreMeasurementMode.Lp:
                    //測定してない場合はいないが、そういう場合もあるかもしれないので、
                    flag = this.VM53PA1ConversionAuto1Data(storeName);
                    break;
                default:
                    flag = this.VM53PA1ConversionAuto2Data(storeName);
                    break;
            }

            // Only a true result reaches the zero-record check below.
            if (flag == false)
            {
                return false;
            }

            // Example: if the first Auto2 row carries the flag at columnIndex + 11, the reader
            // returns true before counting that row, so the count is 0 and PauseNon is thrown
            // here.
            if (this._VM53PA1DataCount == 0)
            {
                //測定開始時にポーズがかかっている場合は常に起こる???
                throw new StoreDataException(StoreError.PauseNon);
            }

            return flag;
        }

        /// <summary>
        /// Auto1変換
        /// </summary>
        /// <param name="storeName"></param>
        /// <returns></returns>
        private bool VM53PA1ConversionAuto1Data(string storeName)
        {
            //データ予定時間
            DateTime dataDateTime;

            //オーバー保存用
            DateTime[] overStartTime = new DateTime[3];
            // Each flag keeps one run per channel index 0 to 2. Start is the first flagged
            // sample's time. End is the last flagged sample's time plus one cycle minus 1 ms.
            // DateTime.MinValue marks a closed run.
            DateTime[] overEndTime = new DateTime[3];
            //アンダー保存用
            DateTime[] underStartTime = new DateTime[3];
            DateTime[] underEndTime = new DateTime[3];
            //ポーズ保存用
            DateTime pasueStartTime;
            DateTime pasueEndTime;
            //Invalid保存用
            DateTime invalidStartTime;
            DateTime invalidEndTime;

            //レベル値
            float levelValue;
            // Each ReadBytes call replaces this array. After the channel loop it holds the last
            // valid channel's record, and bit 5 of that record alone drives the pause check.
            Byte[] bytes = new Byte[3];                   //3B

            //Auto1用のDataKind
            this.GetAuto1DataKind(this.InformationData, this._VibrationChannel);

            //サンプリング時間
            double samplingCycle;

            // Every run starts closed; the MinValue marker is tested throughout the loop and the
            // final flush.
            for (int i = 0; i < 3; i++)
            {
                overStartTime[i] = DateTime.MinValue;
                overEndTime[i] = DateTime.MinValue;
                underStartTime[i] = DateTime.MinValue;
                underEndTime[i] = DateTime.MinValue;
            }
            pasueStartTime = DateTime.MinValue;
            pasueEndTime = DateTime.MinValue;
            invalidStartTime = DateTime.MinValue;
            invalidEndTime = DateTime.MinValue;

            int index = 0;
            DataAdditionKind dataKind;
            // Channel of the current record; it selects the over or under list when a run closes.
            VibrationChannel vibKind;
            // Reading starts at _SeekCount, the offset ConversionHeader found just past the
            // HeaderEnd line, so header text is never decoded as records.
            System.IO.FileStream file = new System.IO.FileStream(storeName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.BinaryReader reader = new System.IO.BinaryReader(file);
            file.Seek(this._SeekCount, System.IO.SeekOrigin.Begin);

            //一時ファイルの作成
            if (this._AS60VM53PA1File.SaveToFile(TemporaryFileName,
                                         this.InformationData.DataType,
                                         this.InformationData.DataItem.Count,
                                         this.Count) == false)
            {
                // Raised before the try block, so it is not remapped by the catch clauses below
                // and the input stream opened above stays open.
                throw new StoreDataException(StoreError.NonFile);
            }

            //サンプリング時間取得
            samplingCycle = InformationData.GetSamplingCycle;

            try
            {
                // Auto1 rows carry no timestamps. Each row's time is StartDate plus one sampling
                // cycle per earlier row; with a 100 ms cycle, the fourth row is stamped StartDate
                // + 300 ms.
                dataDateTime = InformationData.StartDate;
                AS60ConversionItem supItem;


                vibKind = VibrationChannel.X;

                //byte配列を3バイトづつ読込んでいく
                while (file.Position < file.Length)
                {
                    // Progress is records written so far plus the base Count, measured against the
                    // header's data count.
                    this.StoreProcessing(ProcessType.FileRead, this._VM53PA1DataCount + this.Count, this._DataCount);

                    supItem = new AS60ConversionItem();
                    supItem.EventDateTime = dataDateTime;
                    //sec→msec
                    supItem.MeasTime = TimeSpan.FromMilliseconds(samplingCycle);
                    // A row holds one 3-byte record per valid channel, in X, Y, Z order. Channels
                    // that IsChannelValid rejects take no bytes, so the row length depends on the
                    // header's channel setting.
                    for (index = 0; index < 3; index++)
                    {
                        vibKind = Common.IndexToVibrationChannel(index);
                        if (this.InformationData.IsChannelValid(vibKind))
                        {
                            // Near the end of the file ReadBytes can return fewer than 3 bytes.
                            // The index accesses below then throw, and the catch turns that into
                            // CheckOff.
                            bytes = reader.ReadBytes(3);

                            // The three branches decode the same way and differ only in the
                            // channel passed to ChannelToDataAdditionKind. The level is a 12-bit
                            // count in tenths, built from the low nibble of byte 0 and all of byte
                            // 1. Example: 0x03, 0x20 gives 3*256 + 32 = 800, stored as 80.0. The
                            // high nibble of byte 0 is ignored.
                            if (index == 0)
                            {
                                //レベル取得
                                levelValue = (float)((bytes[0] & 0xF) * 256 + (bytes[1] & 0xFF));
                                levelValue /= 10;
                                // The stored column depends on the channel and the header's
                                // AttributeFreq, matching the kinds registered by
                                // GetAuto1DataKind.
                                dataKind = Common.ChannelToDataAdditionKind(VibrationChannel.X, this.InformationData.AttributeFreq);
                                supItem.Add(DataKind.Lv, dataKind, levelValue);
                            }
                            else if (index == 1)
                            {
                                //レベル取得
                                levelValue = (float)((bytes[0] & 0xF) * 256 + (bytes[1] & 0xFF));
                                levelValue /= 10;
                                dataKind = Common.ChannelToDataAdditionKind(VibrationChannel.Y, this.InformationData.AttributeFreq);
                                supItem.Add(DataKind.Lv, dataKind, levelValue);
                            }
                            else
                            {
                                //レベル取得
                                levelValue = (float)((bytes[0] & 0xF) * 256 + (bytes[1] & 0xFF));
                                levelValue /= 10;
                                dataKind = Common.ChannelToDataAdditionKind(VibrationChannel.Z, this.InformationData.AttributeFreq);
                                supItem.Add(DataKind.Lv, dataKind, levelValue);
                            }

                            //オーバー
                            if ((bytes[2] & 128) == 128)
                            {
                                // Bit 7 of the third byte marks over-range. A run opens at the
                                // first flagged sample, and its end moves forward with every
                                // further flagged sample.
                                if (overStartTime[index] == DateTime.MinValue)
                                {
                                    overStartTime[index] = supItem.EventDateTime;
                                }
                                // The end is one cycle past the sample minus 1 ms, so spans are
                                // inclusive. A single flagged sample at t with a 100 ms cycle
                                // spans t to t + 99 ms.
                                overEndTime[index] = supItem.EventDateTime.AddMilliseconds(samplingCycle);
                                overEndTime[index] = overEndTime[index].AddMilliseconds(-1);

                                //オーバーのスーパー
                                supItem.Supplement |= DataSup.Over;
                            }
                            else
                            {
                                // The first unflagged sample after a run closes it. The span goes
                                // to that channel's over list and the run resets to the closed
                                // marker.
                                if (overStartTime[index] != DateTime.MinValue)
                                {
                                    SupDataItem supData = new SupDataItem();
                                    supData.StartDate = overStartTime[index];
                                    supData.EndDate = overEndTime[index];
                                    this.InformationData.OverDataVibrationList(vibKind).AddItem(supData);
                                    overStartTime[index] = DateTime.MinValue;
                                    overEndTime[index] = DateTime.MinValue;
                                }
                            }

                            //アンダー
                            if ((bytes[2] & 64) == 64)
                            {
                                // Bit 6 marks under-range and follows the same open, extend and
                                // close pattern as the over run.
                                if (underStartTime[index] == DateTime.MinValue)
                                {
                                    underStartTime[index] = supItem.EventDateTime;
                                }
                                // Same inclusive end rule as the over run: one cycle past this
                                // sample, minus 1 ms.
                                underEndTime[index] = supItem.EventDateTime.AddMilliseconds(samplingCycle);
                                underEndTime[index] = underEndTime[index].AddMilliseconds(-1);

                                //アンダーのスーパー
                                supItem.Supplement |= DataSup.Under;
                            }
                            else
                            {
                                if (underStartTime[index] != DateTime.MinValue)
                                {
                                    SupDataItem supData = new SupDataItem();
                                    supData.StartDate = underStartTime[index];
                                    supData.EndDate = underEndTime[index];
                                    this.InformationData.UnderDataVibrationList(vibKind).AddItem(supData);
                                    underStartTime[index] = DateTime.MinValue;
                                    underEndTime[index] = DateTime.MinValue;
                                }
                            }

                            //バッテリー消費中のデータ
                            if ((bytes[2] & 16) == 16)
                            {
                                // Bit 4 marks battery-state data. This run is shared by all
                                // channels. In one row, a flagged X record opens it and an
                                // unflagged Z record after it closes it again.
                                if (invalidStartTime == DateTime.MinValue)
                                {
                                    invalidStartTime = supItem.EventDateTime;
                                }
                                invalidEndTime = supItem.EventDateTime.AddMilliseconds(samplingCycle);
                                invalidEndTime = invalidEndTime.AddMilliseconds(-1);

                                //バッテリー消費中のデータのスーパー
                                supItem.Supplement |= DataSup.Under;
                            }
                            else
                            {
                                if (invalidStartTime != DateTime.MinValue)
                                {
                                    SupDataItem invalidData = new SupDataItem();
                                    invalidData.StartDate = invalidStartTime;
                                    invalidData.EndDate = invalidEndTime;
                                    // Closed battery-state spans go to the shared InvalidList, not
                                    // to a per-channel list.
                                    this.InformationData.InvalidList.AddItem(invalidData);
                                    invalidStartTime = DateTime.MinValue;
                                    invalidEndTime = DateTime.MinValue;
                                }
                            }

                        }
                    }
                    // Row time advances by one cycle whatever the flags. EndDate therefore tracks
                    // the time just past the last row read.
                    dataDateTime = dataDateTime.AddMilliseconds(samplingCycle);

                    this.InformationData.EndDate = dataDateTime;

                    //ポーズ
                    if ((bytes[2] & 32) == 32)
                    {
                        // A pause opens and extends one shared run. Only the last valid channel's
                        // record is tested for it.
                        if (pasueStartTime == DateTime.MinValue)
                        {
                            pasueStartTime = supItem.EventDateTime;
                        }
                        pasueEndTime = supItem.EventDateTime.AddMilliseconds(samplingCycle);
                        pasueEndTime = pasueEndTime.AddMilliseconds(-1);
                    }
                    else
                    {
                        if (pasueStartTime != DateTime.MinValue)
                        {
                            // Closing a pause adds the span to PauseDataList and also adds a
                            // second item, passed through CopyTo with the pause item, to
                            // InvalidList.
                            SupDataItem pauseData = new SupDataItem();
                            SupDataItem invalidData = new SupDataItem();
                            pauseData.StartDate = pasueStartTime;
                            pauseData.EndDate = pasueEndTime;
                            invalidData.CopyTo(pauseData);
                            this.InformationData.PauseDataList.AddItem(pauseData);
                            this.InformationData.InvalidList.AddItem(invalidData);
                            pasueStartTime = DateTime.MinValue;
                            pasueEndTime = DateTime.MinValue;
                        }
                    }

                    //タイムオーバー
                    //Auto1には、ありません。

                    //出力
                    this._AS60VM53PA1File.WriteItem(supItem);

                    // Flushed after each item, so records already written are in the file if a
                    // later row throws.
                    this._AS60VM53PA1File.Flush();

                    // Counts written rows; the finally block writes this count into the temporary
                    // file.
                    this._VM53PA1DataCount++;
                }
                // After the last row, runs that are still open are stored with their last end.
                // Without this step, a flag still set at the end of the file would never be
                // recorded.
                vibKind = VibrationChannel.X;
                // Here the channel comes straight from the index and IsChannelValid is not
                // consulted. Runs of invalid channels were never opened, so they stay at MinValue
                // and are skipped.
                for (index = 0; index < 3; index++)
                {
                    if (index == 0)
                    {
                        vibKind = VibrationChannel.X;
                    }
                    else if (index == 1)
                    {
                        vibKind = VibrationChannel.Y;
                    }
                    else if (index == 2)
                    {
                        vibKind = VibrationChannel.Z;
                    }
                    if (overStartTime[index] != DateTime.MinValue)
                    {
                        SupDataItem supData = new SupDataItem();
                        supData.StartDate = overStartTime[index];
                        supData.EndDate = overEndTime[index];
                        this.InformationData.OverDataVibrationList(vibKind).AddItem(supData);
                    }
                    if (underStartTime[index] != DateTime.MinValue)
                    {
                        SupDataItem supData = new SupDataItem();
                        supData.StartDate = underStartTime[index];
                        supData.EndDate = underEndTime[index];
                        this.InformationData.UnderDataVibrationList(vibKind).AddItem(supData);
                    }
                }
                // The shared battery-state run is flushed the same way, once rather than per
                // channel.
                if (invalidStartTime != DateTime.MinValue)
                {
                    SupDataItem invalidData = new SupDataItem();
                    invalidData.StartDate = invalidStartTime;
                    invalidData.EndDate = invalidEndTime;
                    this.InformationData.InvalidList.AddItem(invalidData);
                    invalidStartTime = DateTime.MinValue;
                    invalidEndTime = DateTime.MinValue;
                }

                //測定開始時か中にポーズがかかっている場合
                if (pasueStartTime != DateTime.MinValue)
                {
                    SupDataItem pauseData = new SupDataItem();
                    SupDataItem invalidData = new SupDataItem();
                    pauseData.StartDate = pasueStartTime;
                    pauseData.EndDate = pasueEndTime;
                    invalidData.CopyTo(pauseData);
                    this.InformationData.PauseDataList.AddItem(pauseData);
                    this.InformationData.InvalidList.AddItem(invalidData);
                    pasueStartTime = DateTime.MinValue;
                    pasueEndTime = DateTime.MinValue;
                }
            }
            catch (StoreDataException ex)
            {
                // A StoreDataException raised inside is rethrown with the same code; any other
                // exception becomes CheckOff.
                throw new StoreDataException(ex.StoreException);
            }
            catch
            {
                throw new StoreDataException(StoreError.CheckOff);
            }
            finally
            {
                // Runs on success and failure. The input is closed, the count is rewritten only
                // when at least one row was written, and the temporary file is closed.
                reader.Close();
                file.Dispose();
                if (this._VM53PA1DataCount > 0)
                {
                    this._AS60VM53PA1File.DataCountReWrite(this._VM53PA1DataCount);
                }
                this._AS60VM53PA1File.Close();
            }

            // Reached after a full read. DataConversion then returns false for Auto1 without
            // reaching the PauseNon check.
            return false;
        }

        /// <summary>
        /// Auto2変換
        /// </summary>
        /// <param name="storeName"></param>
        /// <returns></returns>
        private bool VM53PA1ConversionAuto2Data(string storeName)
        {
            //-------- 更新履歴 --------
            // Date       : 2016/06/16
            // Position   : 
            // Content    : ELVERIX-114 VM-53 ver3.1改良による外部メモリの削除対応(ヘッダ行と日付chk)
            // ------------------------

            //Auto2
            string tempString;

            int count;
            //オーバー保存用
            DateTime[] overStartTime = new DateTime[3];
            // Per-channel runs as in Auto1, plus one invalid run. Here a run also splits when
            // flagged rows are not contiguous in time.
            DateTime[] overEndTime = new DateTime[3];
            //アンダー保存用
            DateTime[] underStartTime = new DateTime[3];
            DateTime[] underEndTime = new DateTime[3];
            //Invalid保存用
            DateTime invalidStartTime;
            DateTime invalidEndTime;

            // All runs start closed, marked by DateTime.MinValue.
            overStartTime[0] = DateTime.MinValue;
            overStartTime[1] = DateTime.MinValue;
            overStartTime[2] = DateTime.MinValue;

            overEndTime[0] = DateTime.MinValue;
            overEndTime[1] = DateTime.MinValue;
            overEndTime[2] = DateTime.MinValue;

            underStartTime[0] = DateTime.MinValue;
            underStartTime[1] = DateTime.MinValue;
            underStartTime[2] = DateTime.MinValue;

            underEndTime[0] = DateTime.MinValue;
            underEndTime[1] = DateTime.MinValue;
            underEndTime[2] = DateTime.MinValue;

            invalidStartTime = DateTime.MinValue;
            invalidEndTime = DateTime.MinValue;

            //Auto2用のDataKind
            this.GetAuto2DataKind(this.InformationData, this._VibrationChannel);

            // Opened with the StreamReader default encoding, not the Shift_JIS the header parse
            // uses. Only ASCII text is compared here.
            System.IO.StreamReader reader = new System.IO.StreamReader(storeName);

            //サンプリング時間取得
            double samplingCycle = InformationData.GetSamplingCycle;

            // Becomes true only when a row carries the flag at columnIndex + 11; the method
            // returns at that moment.
            bool check = false;
            try
            {
                // The first line is read on its own so that an empty file raises DataNon.
                tempString = reader.ReadLine();
                if (tempString == null)
                {
                    throw new StoreDataException(StoreError.DataNon);
                }

                //ヘッダー部の読込み
                for (count = 0; ; count++)
                {
                    // Lines are skipped until one equals HeaderEnd exactly. If 22 lines pass
                    // without it, NonFile is thrown. At end of file ReadLine gives null, which
                    // never matches, so a short file also ends in NonFile.
                    if (FileEndString == reader.ReadLine())
                    {
                        break;
                    }
                    if (count > 20)
                    {
                        throw new StoreDataException(StoreError.NonFile);
                    }
                }

                //一時ファイルの作成
                if (this._AS60VM53PA1File.SaveToFile(TemporaryFileName,
                                             this.InformationData.DataType,
                                             this.InformationData.DataItem.Count,
                                             this.Count) == false)
                {
                    throw new StoreDataException(StoreError.NonFile);
                }

                // The inner try maps any exception from row parsing to a StoreDataException. The
                // outer try only guarantees the finally block.
                try
                {
                    int index = 0;
                    string testString;
                    string[] strings;
                    DateTime fileDateTime;
                    TimeSpan fileTimeSpan;


                    VibrationChannel vibKind = VibrationChannel.X;
                    DataAdditionKind dataKind = DataAdditionKind.Lvx;
                    string dataString;
                    // Each data line is one interval row. Field 1 is the time, field 2 the
                    // measured span, and from field 3 there is one 14-column block per valid
                    // channel.
                    while ((tempString = reader.ReadLine()) != null)
                    {
                        // VM-53 Ver3.1以降で１行目が必ずNumberの取込みで、
                        // 長さが足りず「IndexOutOfRangeException」がでた場合、ここから先の取込みが出来なくなり、外部メモリ保存をしなくなるようになった対応
                        strings = tempString.Split(",".ToCharArray());
                        // A line with fewer than 2 fields, such as a trailing blank line, ends the
                        // data. A line with exactly 2 fields still reaches strings[2] and throws,
                        // which becomes CheckOff.
                        if (strings.Count() < 2)
                        {
                            break;
                        }

                        // Field 1 gives the row time used for every run boundary below; field 2
                        // becomes MeasTime.
                        fileDateTime = Common.DateTimeParse(strings[1], true);
                        fileTimeSpan = Common.TimeSpanParse(strings[2]);
                        AS60ConversionItem supItem = new AS60ConversionItem();
                        // Progress is reported with the same counters as the Auto1 reader.
                        this.StoreProcessing(ProcessType.FileRead, this._VM53PA1DataCount + this.Count, this._DataCount);

                        supItem.EventDateTime = fileDateTime;
                        supItem.MeasTime = fileTimeSpan;
                        // Offset of the current valid channel's block. It moves 14 columns only
                        // for valid channels, so with X and Z valid, Z's block starts at column
                        // 17.
                        int columnIndex = 3;
                        // Stays false when every value parsed in the row equals float.MinValue.
                        bool mesureOn = false;

                        for (index = 0; index < 3; index++)
                        {
                            vibKind = Common.IndexToVibrationChannel(index);
                            if (this.InformationData.IsChannelValid(vibKind))
                            {
                                if (index == 0)
                                {
                                    // The column kind follows the channel and AttributeFreq,
                                    // matching the kinds GetAuto2DataKind registered.
                                    dataKind = Common.ChannelToDataAdditionKind(VibrationChannel.X, InformationData.AttributeFreq);
                                }
                                else if (index == 1)
                                {
                                    dataKind = Common.ChannelToDataAdditionKind(VibrationChannel.Y, InformationData.AttributeFreq);
                                }
                                else if (index == 2)
                                {
                                    dataKind = Common.ChannelToDataAdditionKind(VibrationChannel.Z, InformationData.AttributeFreq);
                                }
                                //リーク値判定
                                testString = strings[columnIndex];
                                // Block layout: +0 Leq, +2 Lmax, +3 Lmin, +4 to +8 LN1 to LN5, +9
                                // over, +10 under, +11 the flag that ends the method, +12 battery
                                // state (Z block only). Fields +1 and +13 are not read. Any value
                                // other than float.MinValue marks the row as measured.
                                if (Common.SingleParse(testString) != float.MinValue)
                                {
                                    mesureOn = true;
                                }
                                // The parsed value is stored as is, float.MinValue included.
                                supItem.Add(DataKind.Leq, dataKind, Common.SingleParse(testString));

                                testString = strings[columnIndex + 2];
                                if (Common.SingleParse(testString) != float.MinValue)
                                {
                                    mesureOn = true;
                                }
                                supItem.Add(DataKind.Lmax, dataKind, Common.SingleParse(testString));

                                testString = strings[columnIndex + 3];
                                if (Common.SingleParse(testString) != float.MinValue)
                                {
                                    mesureOn = true;
                                }
                                supItem.Add(DataKind.Lmin, dataKind, Common.SingleParse(testString));

                                testString = strings[columnIndex + 4];
                                if (Common.SingleParse(testString) != float.MinValue)
                                {
                                    mesureOn = true;
                                }
                                supItem.Add(DataKind.LN1, dataKind, Common.SingleParse(testString));

                                testString = strings[columnIndex + 5];
                                if (Common.SingleParse(testString) != float.MinValue)
                                {
                                    mesureOn = true;
                                }
                                supItem.Add(DataKind.LN2, dataKind, Common.SingleParse(testString));

                                testString = strings[columnIndex + 6];
                                if (Common.SingleParse(testString) != float.MinValue)
                                {
                                    mesureOn = true;
                                }
                                supItem.Add(DataKind.LN3, dataKind, Common.SingleParse(testString));

                                testString = strings[columnIndex + 7];
                                if (Common.SingleParse(testString) != float.MinValue)
                                {
                                    mesureOn = true;
                                }
                                supItem.Add(DataKind.LN4, dataKind, Common.SingleParse(testString));

                                testString = strings[columnIndex + 8];
                                if (Common.SingleParse(testString) != float.MinValue)
                                {
                                    mesureOn = true;
                                }
                                supItem.Add(DataKind.LN5, dataKind, Common.SingleParse(testString));

                                // Flag fields are trimmed and tested with StartsWith, so both " 1"
                                // and "10" count as set.
                                dataString = strings[columnIndex + 9].Trim();
                                //オーバー検出
                                if (dataString.StartsWith("1"))
                                {
                                    // A set over flag opens a run when none is open; otherwise it
                                    // may continue or split the open run.
                                    if (overStartTime[index] == DateTime.MinValue)
                                    {
                                        overStartTime[index] = supItem.EventDateTime;
                                    }
                                    else
                                    {
                                        // If the previous end plus 1 ms is before this row's time,
                                        // the rows are not contiguous: the old span is stored and
                                        // a new run starts here. Example with a 1000 ms cycle: a
                                        // run ending at t + 999 ms continues into a row at t +
                                        // 1000 ms, but splits for a row at t + 2000 ms.
                                        if ((overEndTime[index].AddMilliseconds(1)) < supItem.EventDateTime)
                                        {
                                            SupDataItem supData = new SupDataItem();
                                            supData.StartDate = overStartTime[index];
                                            supData.EndDate = overEndTime[index];
                                            this.InformationData.OverDataVibrationList(vibKind).AddItem(supData);
                                            overStartTime[index] = supItem.EventDateTime;
                                        }
                                    }
                                    // The end is always moved to this row's time plus one cycle
                                    // minus 1 ms, for both continued and new runs.
                                    overEndTime[index] = supItem.EventDateTime.AddMilliseconds(samplingCycle);
                                    overEndTime[index] = overEndTime[index].AddMilliseconds(-1);

                                    //オーバーのスーパー
                                    supItem.Supplement |= DataSup.Over;
                                }
                                else
                                {
                                    // An unset flag closes any open run and stores its span in the
                                    // channel's over list.
                                    if (overStartTime[index] != DateTime.MinValue)
                                    {
                                        SupDataItem supData = new SupDataItem();
                                        supData.StartDate = overStartTime[index];
                                        supData.EndDate = overEndTime[index];
                                        this.InformationData.OverDataVibrationList(vibKind).AddItem(supData);
                                        overStartTime[index] = DateTime.MinValue;
                                        overEndTime[index] = DateTime.MinValue;
                                    }
                                }

                                //アンダー検出
                                dataString = strings[columnIndex + 10].Trim();
                                // Under uses the +10 field with the same open, split, extend and
                                // close rules as over.
                                if (dataString.StartsWith("1"))
                                {
                                    if (underStartTime[index] == DateTime.MinValue)
                                    {
                                        underStartTime[index] = supItem.EventDateTime;
                                    }
                                    else
                                    {
                                        if ((underEndTime[index].AddMilliseconds(1)) < supItem.EventDateTime)
                                        {
                                            SupDataItem supData = new SupDataItem();
                                            supData.StartDate = underStartTime[index];
                                            supData.EndDate = underEndTime[index];
                                            this.InformationData.UnderDataVibrationList(vibKind).AddItem(supData);
                                            underStartTime[index] = supItem.EventDateTime;
                                        }
                                    }
                                    underEndTime[index] = supItem.EventDateTime.AddMilliseconds(samplingCycle);
                                    underEndTime[index] = underEndTime[index].AddMilliseconds(-1);

                                    //アンダーのスーパー
                                    supItem.Supplement |= DataSup.Under;
                                }
                                else
                                {
                                    if (underStartTime[index] != DateTime.MinValue)
                                    {
                                        SupDataItem supData = new SupDataItem();
                                        supData.StartDate = underStartTime[index];
                                        supData.EndDate = underEndTime[index];
                                        this.InformationData.UnderDataVibrationList(vibKind).AddItem(supData);
                                        underStartTime[index] = DateTime.MinValue;
                                        underEndTime[index] = DateTime.MinValue;
                                    }
                                }

                                // Battery state is read only from the Z block at +12. It is
                                // ignored when Z is not a valid channel, because index 2 is then
                                // never processed.
                                if (index == 2)
                                {
                                    //バッテリー消費中のデータ
                                    dataString = strings[columnIndex + 12].Trim();
                                    if (dataString.StartsWith("1"))
                                    {
                                        if (invalidStartTime == DateTime.MinValue)
                                        {
                                            invalidStartTime = supItem.EventDateTime;
                                        }
                                        else
                                        {
                                            // Battery-state runs split on time gaps the same way
                                            // as over and under runs.
                                            if ((invalidEndTime.AddMilliseconds(1)) < supItem.EventDateTime)
                                            {
                                                SupDataItem invalidData = new SupDataItem();
                                                invalidData.StartDate = invalidStartTime;
                                                invalidData.EndDate = invalidEndTime;
                                                this.InformationData.InvalidList.AddItem(invalidData);
                                                invalidStartTime = supItem.EventDateTime;
                                            }
                                        }
                                        invalidEndTime = supItem.EventDateTime.AddMilliseconds(samplingCycle);
                                        invalidEndTime = invalidEndTime.AddMilliseconds(-1);

                                        //バッテリー消費中のデータのスーパー
                                        supItem.Supplement |= DataSup.Over;
                                    }
                                    else
                                    {
                                        // An unset battery field closes the shared run into
                                        // InvalidList.
                                        if (invalidStartTime != DateTime.MinValue)
                                        {
                                            SupDataItem supData = new SupDataItem();
                                            supData.StartDate = invalidStartTime;
                                            supData.EndDate = invalidEndTime;
                                            this.InformationData.InvalidList.AddItem(supData);
                                            invalidStartTime = DateTime.MinValue;
                                            invalidEndTime = DateTime.MinValue;
                                        }
                                    }
                                }

                                // Checked after this block's flags are handled. A 1 here returns
                                // true at once: the row is neither added nor written, and open
                                // runs are not stored.
                                dataString = strings[columnIndex + 11].Trim();
                                if (dataString.StartsWith("1"))
                                {
                                    check = true;
                                    return check;
                                }
                                // Moves to the next valid channel's block.
                                columnIndex += 14;
                            }
                        }

                        //最後の時間取得
                        if (!mesureOn)
                        {
                            // A row with no measured values gets a zero measurement time.
                            supItem.MeasTime = new TimeSpan();
                        }
                        // EndDate ends up one cycle after the last written row's timestamp.
                        InformationData.EndDate = supItem.EventDateTime.AddMilliseconds(samplingCycle);
                        // Unlike the Auto1 reader, each row is also added to the base collection
                        // as well as written to the temporary file.
                        this.AddItem(supItem);

                        //出力
                        this._AS60VM53PA1File.WriteItem(supItem);
                        this._AS60VM53PA1File.Flush();

                        this._VM53PA1DataCount++;
                    }

                    //測定開始時か中にオーバー・アンダー・ポーズがかかっている場合
                    //ポーズは、Auto2にはない
                    vibKind = VibrationChannel.X;
                    // Stores runs still open at the end. This loop checks IsChannelValid, and the
                    // invalid run is flushed only in the Z pass, matching where it can open.
                    for (index = 0; index < 3; index++)
                    {
                        vibKind = Common.IndexToVibrationChannel(index);
                        if (this.InformationData.IsChannelValid(vibKind))
                        {
                            if (overStartTime[index] != DateTime.MinValue)
                            {
                                SupDataItem supData = new SupDataItem();
                                supData.StartDate = overStartTime[index];
                                supData.EndDate = overEndTime[index];
                                this.InformationData.OverDataVibrationList(vibKind).AddItem(supData);
                            }
                            if (underStartTime[index] != DateTime.MinValue)
                            {
                                SupDataItem supData = new SupDataItem();
                                supData.StartDate = underStartTime[index];
                                supData.EndDate = underEndTime[index];
                                this.InformationData.UnderDataVibrationList(vibKind).AddItem(supData);
                            }
                            if (index == 2)
                            {
                                if (invalidStartTime != DateTime.MinValue)
                                {
                                    SupDataItem supData = new SupDataItem();
                                    supData.StartDate = invalidStartTime;
                                    supData.EndDate = invalidEndTime;
                                    this.InformationData.InvalidList.AddItem(supData);
                                }
                            }
                        }
                    }
                }
                catch (StoreDataException ex)
                {
                    // Same mapping as the Auto1 reader: StoreDataException codes pass through,
                    // anything else becomes CheckOff.
                    throw new StoreDataException(ex.StoreException);
                }
                catch
                {
                    throw new StoreDataException(StoreError.CheckOff);
                }


            }
            finally
            {
                // Runs even after the early true return: the count is rewritten if rows were
                // written, then the temporary file and the reader are closed.
                if (this._VM53PA1DataCount > 0)
                {
                    this._AS60VM53PA1File.DataCountReWrite(this._VM53PA1DataCount);
                }
                this._AS60VM53PA1File.Close();

                reader.Dispose();
            }
            // Reached only when no row carried the +11 flag, so the value here is false.
            return check;

        }

        #endregion

        #region ヘッダー変換

        /// <summary>
        /// Check用iniのヘッダー部読込み
        /// </summary>
        /// <param name="storeName"></param>
        private void ConversionHeader(string storeName)
        {
            // Folder and file name are recorded before any content is read.
            this.InformationData.StoreFolderName = System.IO.Path.GetDirectoryName(storeName);
            this.InformationData.StoreFileName = System.IO.Path.GetFileNameWithoutExtension(storeName);

            string tempString;
            string writeField;

            // Header lines are read in a fixed order, and each ReadLine consumes exactly one line,
            // so the sequence of calls below defines the layout.
            System.IO.StreamReader lineReader = new System.IO.StreamReader(storeName, Encoding.GetEncoding("Shift_JIS"));
            try
            {
                // The machine type is set before the name check. A first line other than VM-53PA1
                // then throws, which the catch turns into CheckOff.
                this.InformationData.MachineName = MachineType.VM53PA1;
                //機種名判別
                if (lineReader.ReadLine() != "VM-53PA1")
                {
                    throw new StoreDataException(StoreError.CheckOff);
                }

                //読み捨て
                lineReader.ReadLine();
                lineReader.ReadLine();

                // The fourth line selects the mode: text starting with Auto1 maps to Lp, anything
                // else to Leq for Auto2.
                tempString = lineReader.ReadLine().Trim();
                if (tempString.StartsWith("Auto1"))
                {
                    //Auto1
                    this.InformationData.MeasurementMode = StoreMeasurementMode.Lp;
                }
                else
                {
                    //Auto2
                    this.InformationData.MeasurementMode = StoreMeasurementMode.Leq;
                }
                // Lines five and six are the start and end dates. The end date is later
                // overwritten by the readers.
                this.InformationData.StartDate = Common.DateTimeParse(lineReader.ReadLine().Trim(), true);
                this.InformationData.EndDate = Common.DateTimeParse(lineReader.ReadLine().Trim(), true);

                // Auto2 has two lines here: the interval time and the time setting.
                if (this.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    //Auto2
                    this.InformationData.IntervalTime = lineReader.ReadLine().Trim();
                    // TimeSetting is read untrimmed and then compared with the trimmed
                    // IntervalTime.
                    this.InformationData.TimeSetting = lineReader.ReadLine();
                    //-------- 更新履歴 --------
                    // Date       : 2016/06/26
                    // Position   : 
                    // Content    : 間欠測定と連続サンプリング間隔が、混乱して不正になる対応。バージョンにより「Off」になっている場合と間隔時間になっている場合それぞれの場合の対応
                    // ------------------------
					//
						//2015/08/27 - VM-53 Ver3.0以降で「Off」設定になっているにもかかわらず、
						//間欠測定の間隔時間と連続サンプリング間隔が一緒になっていたら解析に来ない対応
					//
                    if (this.InformationData.IntervalTime == this.InformationData.TimeSetting)
                    {
                        this.InformationData.IntervalTime = "Off";
                    }
                    // The raw h:m:s text is kept as MeasurementTime before TimeSetting is
                    // rewritten as a unit string.
                    this.InformationData.MeasurementTime = this.InformationData.TimeSetting;
                    tempString = this.InformationData.TimeSetting;
                    // The value needs three colon-separated parts, or the indexing throws and
                    // becomes CheckOff. A part that fails int.TryParse counts as 0.
                    string[] strings = tempString.Split(":".ToCharArray());
                    int.TryParse(strings[0], out int hour);
                    int.TryParse(strings[1], out int minute);
                    int.TryParse(strings[2], out int second);
                    //-------- 更新履歴 --------
                    // Date       : 2016/06/16
                    // Position   : 
                    // Content    : ELVERIX-114 VM-53 ver3.1改良による外部メモリの削除対応(Convert型にちゃんとキャストされるかをDebug時、""が入ってきて、countがフリーズしてしまっている不具合修正)
                    // ------------------------
                    this.InformationData.TimeSetting = "";
                    // The largest whole unit wins: 01:00:00 gives 1hour, 01:30:00 gives 90min,
                    // 00:01:30 gives 90sec, and 00:00:00 leaves an empty string.
                    if ((hour > 0) && (second == 0) && (minute == 0))
                    {
                        this.InformationData.TimeSetting = hour.ToString() + "hour";
                    }
                    else if ((minute > 0) && (second == 0))
                    {
                        minute = (hour * 60) + minute;
                        this.InformationData.TimeSetting = minute.ToString() + "min";
                    }
                    else if (second > 0)
                    {
                        second = (hour * 60 * 60) + (minute * 60) + second;
                        this.InformationData.TimeSetting = second.ToString() + "sec";
                    }
                    // The LN1 to LN5 labels are fixed values here, not read from the file.
                    this.InformationData.LN1 = "5";
                    this.InformationData.LN2 = "10";
                    this.InformationData.LN3 = "50";
                    this.InformationData.LN4 = "90";
                    this.InformationData.LN5 = "95.0";
                }
                else
                {
                    //Auto1
                    //読み捨て
                    lineReader.ReadLine();
                    // Auto1 skips one line, has no interval or time setting, and takes
                    // MeasurementTime from the next line untrimmed.
                    this.InformationData.IntervalTime = "Off";
                    this.InformationData.TimeSetting = "";
                    this.InformationData.MeasurementTime = lineReader.ReadLine();
                }
                // Both modes continue with AttributeFreq, AttributeTime, SamplingCycle and three
                // filter lines. AttributeFreq must be Lv or Lva for the DataKind methods to accept
                // it.
                this.InformationData.AttributeFreq = lineReader.ReadLine().Trim();
                this.InformationData.AttributeTime = lineReader.ReadLine().Trim();
                this.InformationData.SamplingCycle = lineReader.ReadLine().Trim();
                //Additional Filter
                this.InformationData.OptionFilter = lineReader.ReadLine().Trim();
                this.InformationData.FilterFrequency = lineReader.ReadLine().Trim();
                this.InformationData.LowPassFrequency = lineReader.ReadLine().Trim();
                // One line between LowPassFrequency and the data count is skipped.
                lineReader.ReadLine();
                // Non-numeric text throws, which becomes CheckOff. The value serves as the
                // progress total and in the Auto1 file-size check.
                this._DataCount = Convert.ToInt64(lineReader.ReadLine());

                writeField = lineReader.ReadLine().Trim();
                // The values 1, 2 and 3 select a single channel; any other value selects XYZ.
                switch (writeField)
                {
                    case "1":
                        this._VibrationChannel = VibrationChannel.X;
                        break;
                    case "2":
                        this._VibrationChannel = VibrationChannel.Y;
                        break;
                    case "3":
                        this._VibrationChannel = VibrationChannel.Z;
                        break;
                    default:
                        this._VibrationChannel = VibrationChannel.XYZ;
                        break;
                }
                // Two more lines are consumed and discarded.
                writeField = lineReader.ReadLine().Trim();
                writeField = lineReader.ReadLine().Trim();
                // The temporary name is set here, so both readers' SaveToFile calls use this
                // instance's path.
                this.TemporaryFileName = this._TempFileSaveName;
            }
            catch
            {
                // Any failure in the header, including a missing line where Trim is called on
                // null, becomes CheckOff.
                throw new StoreDataException(StoreError.CheckOff);
            }
            finally
            {
                // The text reader is disposed before the byte scan below reopens the same file.
                lineReader.Dispose();
            }

            // Reopens the file as bytes to find the offset just past the line that is exactly
            // HeaderEnd followed by CR LF. This scan runs for both modes.
            System.IO.FileStream file = new System.IO.FileStream(storeName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.BinaryReader reader = new System.IO.BinaryReader(file);
            // Starts at 0 for every header parse.
            this._SeekCount = 0;
            try
            {
                tempString = "";
                // There is no catch here. If no marker line exists, ReadChar reaches end of file
                // and its EndOfStreamException leaves ConversionHeader unmapped.
                do
                {
                    char tempChar;
                    // Characters are collected until CR LF, then the completed line is compared
                    // with the marker and cleared. A CR not followed by LF keeps accumulating into
                    // the same string.
                    tempChar = reader.ReadChar();
                    tempString += tempChar;
                    if (tempChar == '\r')
                    {
                        tempChar = reader.ReadChar();
                        tempString += tempChar;
                        if (tempChar == '\n')
                        {
                            if (tempString == (FileEndString + "\r\n"))
                            {
                                // The position after the LF is the first byte of record data for
                                // the Auto1 reader.
                                this._SeekCount = (int)reader.BaseStream.Position;
                                break;
                            }
                            tempString = "";
                        }
                    }
                }
                while (true);
            }
            finally
            {
                reader.Close();
                file.Dispose();
            }
        }

        #endregion

        #region メモリ

        /// <summary>
        /// Auto1の場合、どんなデータやHDファイルが作成されるか取得
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected virtual void GetAuto1DataKind(AS60ConversionInformation info, VibrationChannel value)
        {
            // Builds one Lv column per channel bit set in value, choosing the plain or the 'a'
            // kinds from AttributeFreq, and assigns the list to info.DataItem. The Auto1 reader
            // then sizes the temporary file from that count.
            DisplayData display = new DisplayData();
            if (info.AttributeFreq == "Lv")
            {
                //C特性
                if ((value & VibrationChannel.X) == VibrationChannel.X)
                {
                    display.Add(DataKind.Lv, DataAdditionKind.Lvx);
                }
                if ((value & VibrationChannel.Y) == VibrationChannel.Y)
                {
                    display.Add(DataKind.Lv, DataAdditionKind.Lvy);
                }
                if ((value & VibrationChannel.Z) == VibrationChannel.Z)
                {
                    display.Add(DataKind.Lv, DataAdditionKind.Lvz);
                }
            }
            else if (info.AttributeFreq == "Lva")
            {
                //A特性
                if ((value & VibrationChannel.X) == VibrationChannel.X)
                {
                    display.Add(DataKind.Lv, DataAdditionKind.Lvax);
                }
                if ((value & VibrationChannel.Y) == VibrationChannel.Y)
                {
                    display.Add(DataKind.Lv, DataAdditionKind.Lvay);
                }
                if ((value & VibrationChannel.Z) == VibrationChannel.Z)
                {
                    display.Add(DataKind.Lv, DataAdditionKind.Lvaz);
                }
            }
            else
            {
                // Any other AttributeFreq text throws NonFile, before a temporary file is created.
                throw new StoreDataException(StoreError.NonFile);
            }
            info.DataItem.Assign(display);
        }

        /// <summary>
        /// Auto2の場合、どんなデータやHDファイルが作成されるか取得
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected virtual void GetAuto2DataKind(AS60ConversionInformation info, VibrationChannel value)
        {
            // Registers eight columns per selected channel: Leq, Lmax, Lmin and LN1 to LN5, in the
            // same order the row parser adds values. With only the X bit set, DataItem gets 8
            // entries.
            DisplayData display = new DisplayData();
            DataAdditionKind xDataKind;
            DataAdditionKind yDataKind;
            DataAdditionKind zDataKind;

            if (info.AttributeFreq == "Lv")
            {
                //C特性
                xDataKind = DataAdditionKind.Lvx;
                yDataKind = DataAdditionKind.Lvy;
                zDataKind = DataAdditionKind.Lvz;
            }
            else if (info.AttributeFreq == "Lva")
            {
                //A特性
                xDataKind = DataAdditionKind.Lvax;
                yDataKind = DataAdditionKind.Lvay;
                zDataKind = DataAdditionKind.Lvaz;
            }
            else
            {
                throw new StoreDataException(StoreError.NonFile);
            }

            if ((value & VibrationChannel.X) == VibrationChannel.X)
            {
                display.Add(DataKind.Leq, xDataKind);
                display.Add(DataKind.Lmax, xDataKind);
                display.Add(DataKind.Lmin, xDataKind);
                display.Add(DataKind.LN1, xDataKind);
                display.Add(DataKind.LN2, xDataKind);
                display.Add(DataKind.LN3, xDataKind);
                display.Add(DataKind.LN4, xDataKind);
                display.Add(DataKind.LN5, xDataKind);
            }
            if ((value & VibrationChannel.Y) == VibrationChannel.Y)
            {
                display.Add(DataKind.Leq, yDataKind);
                display.Add(DataKind.Lmax, yDataKind);
                display.Add(DataKind.Lmin, yDataKind);
                display.Add(DataKind.LN1, yDataKind);
                display.Add(DataKind.LN2, yDataKind);
                display.Add(DataKind.LN3, yDataKind);
                display.Add(DataKind.LN4, yDataKind);
                display.Add(DataKind.LN5, yDataKind);
            }
            if ((value & VibrationChannel.Z) == VibrationChannel.Z)
            {
                display.Add(DataKind.Leq, zDataKind);
                display.Add(DataKind.Lmax, zDataKind);
                display.Add(DataKind.Lmin, zDataKind);
                display.Add(DataKind.LN1, zDataKind);
                display.Add(DataKind.LN2, zDataKind);
                display.Add(DataKind.LN3, zDataKind);
                display.Add(DataKind.LN4, zDataKind);
                display.Add(DataKind.LN5, zDataKind);
            }
            info.DataItem.Assign(display);
        }
        #endregion
        #region CheckChannelValid

        /// <summary>
        /// Auto1 VM-53 のファイルサイズを見て、Channelの有無を確認
        /// </summary>
        /// <param name="storeName"></param>
        /// <returns></returns>
        private bool CheckChannelAuto1Valid(string storeName)
        {
            // Compares the file size, less 246 bytes, with three bytes per header-declared record.
            // When they match, DataItem is replaced by the single Lv/Lvz column. Example: 1000
            // records and a 3246-byte file match. The method returns false in every case.
            System.IO.FileInfo file = new System.IO.FileInfo(storeName);
            long fileSize = file.Length;
            fileSize -= 246;
            if (fileSize == (_DataCount * 3))
            {
                // Clear followed by one Add leaves exactly one column.
                InformationData.DataItem.Clear();
                InformationData.DataItem.Add(DataKind.Lv, DataAdditionKind.Lvz);
            }
            return false;
        }

        /// <summary>
        /// Auto2　VM-53 続行しているチャンネルをCheckファイルを見て搬出
        /// </summary>
        /// <param name="storeName"></param>
        /// <returns></returns>
        private bool CheckChannelAuto2Valid(string storeName)
        {
            // Scans up to CheckedDataCount rows after a fixed 19-line header. It removes DataItem
            // columns for channels whose first block value was zero in every scanned row, and
            // returns false in every case.
            string tempString;
            string[] strings;
            DataAdditionKind dataKind;

            int index;
            int columnIndex;
            VibrationChannel vibKind;
            int checkCount;
            // isCheck[i] becomes true once channel i shows a nonzero value.
            bool[] isCheck = new bool[3];
            int index2;
            string freq = InformationData.AttributeFreq;

            isCheck[0] = false;
            isCheck[1] = false;
            isCheck[2] = false;


            System.IO.StreamReader reader = new System.IO.StreamReader(storeName);

            checkCount = 0;
            try
            {
                tempString = reader.ReadLine();
                if (tempString == null)
                {
                    throw new StoreDataException(StoreError.DataNon);
                }

                //ヘッダー部の読込み
                for (int count = 0; count < HeaderCount - 1; count++)
                {
                    // The first line plus HeaderCount - 1 more are skipped, 19 lines in all.
                    // Unlike the Auto2 reader, this skip does not look for the HeaderEnd line.
                    reader.ReadLine();
                }

                try
                {
                    vibKind = VibrationChannel.X;
                    dataKind = DataAdditionKind.Lvx;

                    while ((tempString = reader.ReadLine()) != null)
                    {
                        // VM-53 Ver3.1以降で１行目が必ずNumberの取込みで、
                        // 長さが足りず「IndexOutOfRangeException」がでた場合、ここから先の取込みが出来なくなり、外部メモリ保存をしなくなるようになった対応
                        strings = tempString.Split(",".ToCharArray());
                        // As in the Auto2 reader, a line with fewer than 2 fields ends the scan.
                        if (strings.Count() < 2)
                        {
                            break;
                        }

                        // An 18-field row ends the scan at once, as if five rows were seen. It
                        // marks only Z as present and leaves X and Y as earlier rows set them.
                        if (strings.Count() == 18)
                        {
                            checkCount = CheckedDataCount;
                            isCheck[2] = true;
                            break;
                        }

                        // Blocks advance 14 columns for all three channels regardless of validity,
                        // so the values tested are at columns 3, 17 and 31.
                        columnIndex = 3;
                        //indexは１行分
                        for (index = 0; index < 3; index++)
                        {
                            //VibRep VM-53 Ver3.1での Dayなどのはじにある3つの数値の使い方が分からないと解析装置側のVM-53の対応が出来ない。整数値と0.1単位の時がある様子
                            if (Common.SingleParse(strings[columnIndex]) != 0)
                            {
                                isCheck[index] = true;
                            }
                            columnIndex += 14;
                        }
                        // The scan stops after five data rows. When the file has fewer, checkCount
                        // stays below the limit and nothing is removed.
                        checkCount++;
                        if (checkCount == CheckedDataCount)
                        {
                            //5行分のデータを捜索して、0データが一つもなかったら、　校正しない設定にする。
                            //校正している測定でも、オーバー状態になると 検出Lvが 0 になる事があるため
                            //上の１行目が検査した最後の状態より優先できるようにしました。2015/10/19
                            break;
                        }
                    }
                }
                catch (StoreDataException ex)
                {
                    throw new StoreDataException(ex.StoreException);
                }
                catch
                {
                    throw new StoreDataException(StoreError.CheckOff);
                }

            }
            finally
            {
                reader.Dispose();

                // Removal runs only when the scan reached CheckedDataCount, either by counting
                // rows or through the 18-field row.
                if (checkCount == CheckedDataCount)
                {
                    vibKind = VibrationChannel.X;
                    for (index = 0; index < 3; index++)
                    {
                        vibKind = Common.IndexToVibrationChannel(index);
                        // The kind to remove comes from each channel and the header's
                        // AttributeFreq, the same mapping the readers use for stored values.
                        dataKind = Common.ChannelToDataAdditionKind(vibKind, freq);
                        // Walks DataItem backwards so that RemoveAt does not shift entries not yet
                        // visited. Each entry whose Octave equals an unseen channel's kind is
                        // dropped.
                        for (index2 = InformationData.DataItem.Count - 1; index2 >= 0; index2--)
                        {
                            if (isCheck[index] == false)
                            {
                                if (InformationData.DataItem[index2].Octave == dataKind)
                                {
                                    InformationData.DataItem.Items.RemoveAt(index2);
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        #endregion
    }
}
