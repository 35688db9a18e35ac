/*
 * Converts one VM53PA1 store file into the AS60 item format. The file's header is read twice:
 * first as Shift_JIS text, to fill InformationData and pick the measurement mode, the data count
 * and the channel; then as bytes, to find the offset just past the "HeaderEnd" line. The body is
 * then decoded by one of two converters. For Auto1 (Lp) it is packed 3-byte binary records;
 * otherwise it is comma-separated rows of Leq, Lmax, Lmin and LN values. Both converters write the
 * AS60 header to TemporaryFileName first, then append and flush one item per record, collecting
 * over, under, invalid and pause intervals into InformationData as they go. In a finally block
 * they rewrite the stored record count and close the writer.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// VM53PA1 フォーマット変換クラス
    /// </summary>
    public class VM53PA1Conversion : AS60ConversionData
    {
        #region 定数の定義

        /// <summary>
        /// ヘッダーの数
        /// </summary>
        private const int HeaderCount = 19;
        /// <summary>
        /// ヘッダーに続く値の数
        /// </summary>
        private const int CheckedDataCount = 5;

        /// <summary>
        /// C特性文字列定義
        /// </summary>
        private const string CFreq = "C特性";
        /// <summary>
        /// A特性文字列定義
        /// </summary>
        private const string AFreq = "A特性";
        /// <summary>
        /// フラット文字列定義
        /// </summary>
        private const string FLATFreq = "FLAT";

        /// <summary>
        /// Fast文字列定義
        /// </summary>
        private const string FTime = "Fast";
        /// <summary>
        /// Slow文字列定義
        /// </summary>
        private const string STime = "Slow";

        /// <summary>
        /// ファイルの終了文字列
        /// </summary>
        private const string FileEndString = "HeaderEnd";

        #endregion

        #region フィールドの宣言

        /// <summary>
        /// 変換対象データ数
        /// </summary>
        private long _DataCount;
        /// <summary>
        /// 変換済みデータ件数
        /// </summary>
        private int _VM53PA1DataCount;
        /// <summary>
        /// ファイルシーク位置
        /// </summary>
        private int _SeekCount;
        /// <summary>
        /// AS-60ConversionWriteFile クラス
        /// </summary>
        private AS60ConversionWriteFile _AS60VM53PA1File = new AS60ConversionWriteFile();
        /// <summary>
        /// 測定チャンネル
        /// </summary>
        private VibrationChannel _VibrationChannel;

        /// <summary>
        /// Path of the temporary AS60 output file. ConversionHeader copies it into
        /// TemporaryFileName, and both converters then write to it through SaveToFile.
        /// </summary>
        private string _TempFileSaveName;

        /// <summary>
        /// AS60VM53PA1Conversion クラスのインスタンスを初期化します
        /// </summary>
        public VM53PA1Conversion()
        {
            // The format adds a tenths-of-a-second digit to the timestamp, so the name is unique
            // only down to 0.1 s. Two instances created within the same tenth of a second in the
            // same process get the same temporary path.
            _TempFileSaveName = System.IO.Path.Combine(
                                SystemFolderReplace.Instance().TempFolder, @"VM53PA1Temp" + DateTime.Now.ToString(@"yyyyMMdd_HHmmssf"));
        }

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// VM53PA1↔AS60のバイナリファイルを変換します
        /// </summary>
        /// <returns>bool</returns>
        /// <param name="storeName">ファイル名称.</param>
        public override bool DataConversion(string storeName)
        {
            // Stays false when a conversion finishes normally. Only the Auto2 path can return
            // true, when it stops early at a row whose stop column starts with "1".
            bool ret = false;

            // Must run before the mode check. It sets MeasurementMode, _DataCount,
            // _VibrationChannel, TemporaryFileName and _SeekCount, and both converters read all of
            // these.
            ConversionHeader(storeName);

            string folder = System.IO.Path.GetDirectoryName(storeName);

            // Reset per conversion because both finally blocks use this count to decide whether to
            // rewrite the record count, and the check below uses it to detect a stop before any
            // record was written.
            _VM53PA1DataCount = 0;

            // ConversionHeader sets Lp only when the mode line starts with "Auto1". Every other
            // mode string is handled as Auto2 text rows.
            if (InformationData.MeasurementMode == StoreMeasurementMode.Lp)
            {
                //ポインタ変換 Auto1
                ret = this.VM53PA1ConversionAuto1Data(storeName);
            }
            else
            {
                //ポインタ変換 Auto2
                ret = this.VM53PA1ConversionAuto2Data(storeName);
            }

            // This is reached only when Auto2 hit its stop flag, which may happen on the first
            // data row. If no item had been written by then, the conversion is reported as
            // PauseNon instead of returning.
            if (ret == true && _VM53PA1DataCount == 0)
            {
                throw new StoreDataException(StoreError.PauseNon);
            }

            // In both normal paths this is false. The caller sees true only after an early Auto2
            // stop that followed at least one written record.
            return ret;
        }

        /// <summary>
        /// VM53PA1ファイルをauto1形式に変換する
        /// </summary>
        /// <returns>bool</returns>
        /// <param name="storeName">ファイル名称.</param>
        private bool VM53PA1ConversionAuto1Data(string storeName)
        {
            // Each array is indexed 0, 1, 2 for X, Y, Z. weDt and weplusdt hold the start and last
            // millisecond of an open over run; wsdt and wsplusdt do the same for under runs.
            // DateTime.MinValue means no run is open.
            DateTime recordTime;
            DateTime[] wsdt = new DateTime[3];
            DateTime[] weDt = new DateTime[3];
            DateTime[] wsplusdt = new DateTime[3];
            DateTime[] weplusdt = new DateTime[3];
            // The invalid and pause runs are single values, not per-channel arrays. Every valid
            // channel in a record reads and updates the same invalid run.
            DateTime wInvalidStartDt = DateTime.MinValue;
            DateTime wInvalidEndDt;
            DateTime pstrtdt;
            DateTime pendt;
            float wLv;
            // Holds the 3 bytes of the channel read last. The pause check after the channel loop
            // reads its flag byte, so the pause bit comes from the last valid channel. When no
            // channel is valid it stays all zero and no pause run opens.
            byte[] wchenkData = new byte[3];          //チェック用数値
            VibrationChannel wChannel;
            SupDataItem wover;
            SupDataItem wunder;
            SupDataItem winve;
            SupDataItem wpause;
            SupDataItem wpausenon;

            AS60ConversionItem pitem;

            // Must come before SaveToFile below, because the AS60 header written there stores
            // InformationData.DataItem.Count, which this call fills.
            GetAuto1DataKind(this.InformationData, this._VibrationChannel);

            for (int i = 0; i < 3; i++)
            {
                wsdt[i] = DateTime.MinValue;
                weDt[i] = DateTime.MinValue;
                wsplusdt[i] = DateTime.MinValue;
                weplusdt[i] = DateTime.MinValue;
            }
            wInvalidStartDt = DateTime.MinValue;
            wInvalidEndDt = DateTime.MinValue;
            pstrtdt = DateTime.MinValue;
            pendt = DateTime.MinValue;

            using (FileStream fileStream = new FileStream(storeName, FileMode.Open, FileAccess.Read))
            {
                using (BinaryReader binReader = new BinaryReader(fileStream))
                {
                    // Skips the text header. _SeekCount is the byte offset just after
                    // "HeaderEnd\r\n", found by the second pass in ConversionHeader.
                    fileStream.Seek(_SeekCount, SeekOrigin.Begin);

                    //ヘッダ部だけ先に書き込む
                    if (this._AS60VM53PA1File.SaveToFile(this.TemporaryFileName, this.InformationData.DataType, this.InformationData.DataItem.Count, this.Count) == false)
                    {
                        // A failed header write stops the conversion before any record is read.
                        // The finally block below still closes the writer.
                        throw new StoreDataException(StoreError.NonFile);
                    }

                    // Sampling cycle in milliseconds. It is used both as the time step between
                    // records and as each item's measuring time.
                    double psamplingtime = this.InformationData.GetSamplingCycle;
                    try
                    {
                        // Binary records carry no timestamp, so times are synthesized. Record n
                        // gets StartDate + n × cycle; with a 100 ms cycle the third record is
                        // stamped StartDate + 200 ms.
                        recordTime = this.InformationData.StartDate;
                        wChannel = VibrationChannel.X;

                        // Each pass consumes one record of 3 bytes per valid channel. If the file
                        // ends partway through a record, ReadBytes returns a short array, the
                        // index below throws, and the general catch reports CheckOff.
                        while (fileStream.Position < fileStream.Length)
                        {
                            // Progress counts records converted so far plus items already held
                            // (Count), against the total taken from the header.
                            this.StoreProcessing(ProcessType.FileRead, this._VM53PA1DataCount + this.Count, this._DataCount);

                            // アイテム変換
                            pitem = new AS60ConversionItem();

                            //発生時刻
                            pitem.EventDateTime = recordTime;

                            //測定時間
                            pitem.MeasTime = TimeSpan.FromMilliseconds(psamplingtime);

                            //チャンネル分append
                            for (int i = 0; i < 3; i++)
                            {
                                // Only valid channels consume bytes. With X and Z valid a record
                                // is 6 bytes, X first, and Y reads nothing.
                                wChannel = Common.IndexToVibrationChannel(i);
                                if (this.InformationData.IsChannelValid(wChannel))
                                {
                                    //数値
                                    wchenkData = binReader.ReadBytes(3);
                                    if (i == 0)
                                    {
                                        // The level is the low 4 bits of byte 0 times 256, plus
                                        // byte 1, in tenths. For example, bytes 0x13 0x2C give (3
                                        // × 256 + 44) / 10 = 81.2. The high nibble of byte 0 is
                                        // discarded.
                                        wLv = ((wchenkData[0] & 0x0F) * 256 + (wchenkData[1] & 0xFF)) / 10f;
                                        // The X, Y and Z branches decode identically and differ
                                        // only in the channel passed here, which picks the
                                        // addition kind for the configured frequency weighting.
                                        DataAdditionKind _overallKind = Common.ChannelToDataAdditionKind(VibrationChannel.X, this.InformationData.AttributeFreq);
                                        pitem.Add(DataKind.Lv, _overallKind, wLv);
                                    }
                                    else if (i == 1)
                                    {
                                        wLv = ((wchenkData[0] & 0x0F) * 256 + (wchenkData[1] & 0xFF)) / 10f;
                                        DataAdditionKind _overallKind = Common.ChannelToDataAdditionKind(VibrationChannel.Y, this.InformationData.AttributeFreq);
                                        pitem.Add(DataKind.Lv, _overallKind, wLv);
                                    }
                                    else
                                    {
                                        wLv = ((wchenkData[0] & 0x0F) * 256 + (wchenkData[1] & 0xFF)) / 10f;
                                        DataAdditionKind _overallKind = Common.ChannelToDataAdditionKind(VibrationChannel.Z, this.InformationData.AttributeFreq);
                                        pitem.Add(DataKind.Lv, _overallKind, wLv);
                                    }

                                    //オーバー
                                    if ((wchenkData[2] & 0x80) == (byte)0x80)
                                    {
                                        // Bit 0x80 of the flag byte marks over. The run start is
                                        // taken only at the first flagged record, so consecutive
                                        // flagged records extend one run.
                                        if (weDt[i] == DateTime.MinValue)
                                        {
                                            weDt[i] = pitem.EventDateTime;
                                        }
                                        // The run end is moved to the last millisecond of this
                                        // record. With a 100 ms cycle, a record at 10:00:00.000
                                        // ends the run at 10:00:00.099.
                                        weplusdt[i] = pitem.EventDateTime.AddMilliseconds(psamplingtime);
                                        weplusdt[i] = weplusdt[i].AddMilliseconds(-1);

                                        pitem.Supplement |= DataSup.Over;
                                    }
                                    else if (weDt[i] != DateTime.MinValue)
                                    {
                                        // The first unflagged record after a run closes it and
                                        // adds it to this channel's over list. Resetting both
                                        // values lets a later flag start a new run.
                                        wover = new SupDataItem();
                                        wover.StartDate = weDt[i];
                                        wover.EndDate = weplusdt[i];

                                        this.InformationData.OverDataVibrationList(wChannel).AddItem(wover);
                                        weDt[i] = DateTime.MinValue;
                                        weplusdt[i] = DateTime.MinValue;
                                    }
                                    //アンダー
                                    if ((wchenkData[2] & 0x40) == (byte)0x40)
                                    {
                                        // Bit 0x40 marks under. It uses the same open, extend and
                                        // close logic as over, with the channel's own under list.
                                        if (wsdt[i] == DateTime.MinValue)
                                        {
                                            wsdt[i] = pitem.EventDateTime;
                                        }
                                        wsplusdt[i] = pitem.EventDateTime.AddMilliseconds(psamplingtime);
                                        wsplusdt[i] = wsplusdt[i].AddMilliseconds(-1);

                                        pitem.Supplement |= DataSup.Under;
                                    }
                                    else if (wsdt[i] != DateTime.MinValue)
                                    {
                                        wunder = new SupDataItem();
                                        wunder.StartDate = wsdt[i];
                                        wunder.EndDate = wsplusdt[i];

                                        this.InformationData.UnderDataVibrationList(wChannel).AddItem(wunder);
                                        wsdt[i] = DateTime.MinValue;
                                        wsplusdt[i] = DateTime.MinValue;
                                    }
                                    //レベル異常
                                    if ((wchenkData[2] & 0x10) == (byte)0x10)
                                    {
                                        // Bit 0x10 opens or extends the shared invalid run, and
                                        // the record is tagged with the Under supplement. Because
                                        // the run is shared, a later valid channel in the same
                                        // record whose bit is clear closes a run opened by an
                                        // earlier channel.
                                        if (wInvalidStartDt == DateTime.MinValue)
                                        {
                                            wInvalidStartDt = pitem.EventDateTime;
                                        }
                                        wInvalidEndDt = pitem.EventDateTime.AddMilliseconds(psamplingtime);
                                        wInvalidEndDt = wInvalidEndDt.AddMilliseconds(-1);

                                        pitem.Supplement |= DataSup.Under;
                                    }
                                    else if (wInvalidStartDt != DateTime.MinValue)
                                    {
                                        winve = new SupDataItem();
                                        winve.StartDate = wInvalidStartDt;
                                        winve.EndDate = wInvalidEndDt;
                                        this.InformationData.InvalidList.AddItem(winve);
                                        wInvalidStartDt = DateTime.MinValue;
                                        wInvalidEndDt = DateTime.MinValue;
                                    }
                                }
                            }

                            //start
                            recordTime = recordTime.AddMilliseconds(psamplingtime);
                            // Updated on every record, so after the loop EndDate is the time just
                            // past the last record rather than the header's end date.
                            this.InformationData.EndDate = recordTime;
                            //休止
                            if ((wchenkData[2] & 0x20) == (byte)0x20)
                            {
                                // Bit 0x20 of the last read flag byte marks pause. It uses the
                                // same open and extend scheme as the other runs, but is checked
                                // once per record, not per channel.
                                if (pstrtdt == DateTime.MinValue)
                                {
                                    pstrtdt = pitem.EventDateTime;
                                }
                                pendt = pitem.EventDateTime.AddMilliseconds(psamplingtime);
                                pendt = pendt.AddMilliseconds(-1);
                            }
                            else if (pstrtdt != DateTime.MinValue)
                            {
                                // A finished pause produces two items: one for PauseDataList and
                                // one for InvalidList, linked through CopyTo. This ties paused
                                // time to the invalid list as well.
                                DateTime start = pstrtdt;
                                DateTime end = pendt;

                                wpause = new SupDataItem();
                                wpausenon = new SupDataItem();

                                wpause.StartDate = start;
                                wpause.EndDate = end;
                                wpausenon.CopyTo(wpause);

                                this.InformationData.PauseDataList.AddItem(wpause);
                                this.InformationData.InvalidList.AddItem(wpausenon);
                                pstrtdt = DateTime.MinValue;
                                pendt = DateTime.MinValue;
                            }

                            // 1データ分読み込んだら、出力する
                            this._AS60VM53PA1File.WriteItem(pitem);
                            // Flushing after every record keeps the temporary file up to date if a
                            // later record fails. The finally block then rewrites the count to
                            // match.
                            this._AS60VM53PA1File.Flush();
                            this._VM53PA1DataCount++;
                        }

                        // Closes runs still open at end of file. Channels that were never valid
                        // never opened a run, so their slots are still MinValue and are skipped.
                        wChannel = VibrationChannel.X;
                        for (int i = 0; i < 3; i++)
                        {
                            if (i == 0)
                            {
                                wChannel = VibrationChannel.X;
                            }
                            else if (i == 1)
                            {
                                wChannel = VibrationChannel.Y;
                            }
                            else if (i == 2)
                            {
                                wChannel = VibrationChannel.Z;
                            }
                            //オーバー
                            if (weDt[i] != DateTime.MinValue)
                            {
                                wover = new SupDataItem();
                                wover.StartDate = weDt[i];
                                wover.EndDate = weplusdt[i];

                                this.InformationData.OverDataVibrationList(wChannel).AddItem(wover);
                            }
                            //アンダー
                            if (wsdt[i] != DateTime.MinValue)
                            {
                                wunder = new SupDataItem();
                                wunder.StartDate = wsdt[i];
                                wunder.EndDate = wsplusdt[i];
                                this.InformationData.UnderDataVibrationList(wChannel).AddItem(wunder);
                            }
                        }

                        //無効
                        if (wInvalidStartDt != DateTime.MinValue)
                        {
                            // An invalid run still open at end of file is closed with the end
                            // recorded by its last flagged record.
                            winve = new SupDataItem();
                            winve.StartDate = wInvalidStartDt;
                            winve.EndDate = wInvalidEndDt;
                            this.InformationData.InvalidList.AddItem(winve);
                            wInvalidStartDt = DateTime.MinValue;
                            wInvalidEndDt = DateTime.MinValue;
                        }

                        //休止
                        if (pstrtdt != DateTime.MinValue)
                        {
                            // A pause still open at end of file is stored the same way as inside
                            // the loop, in both PauseDataList and InvalidList.
                            wpause = new SupDataItem();
                            wpausenon = new SupDataItem();
                            wpause.StartDate = pstrtdt;
                            wpause.EndDate = pendt;
                            wpausenon.CopyTo(wpause);
                            this.InformationData.PauseDataList.AddItem(wpause);
                            this.InformationData.InvalidList.AddItem(wpausenon);
                            pstrtdt = DateTime.MinValue;
                            pendt = DateTime.MinValue;
                        }
                    }
                    catch (StoreDataException exc)
                    {
                        // A StoreDataException keeps its error code. Any other failure, such as a
                        // short record or a bad header write, becomes CheckOff.
                        throw new StoreDataException(exc.StoreException);
                    }
                    catch
                    {
                        throw new StoreDataException(StoreError.CheckOff);
                    }
                    finally
                    {
                        // Runs on success and on failure. The count in the written header is
                        // rewritten only when at least one record was written, and the writer is
                        // closed in either case.
                        binReader.Close();
                        fileStream.Dispose();
                        if (this._VM53PA1DataCount > 0)
                        {
                            this._AS60VM53PA1File.DataCountReWrite(this._VM53PA1DataCount);
                        }
                        this._AS60VM53PA1File.Close();
                    }
                }
            }

            // Normal completion returns false, so DataConversion never takes the PauseNon check
            // for the Auto1 path.
            return false;
        }

        /// <summary>
        /// VM53PA1ファイルをauto2形式に変換する
        /// </summary>
        /// <returns>bool</returns>
        /// <param name="storeName">ファイル名称.</param>
        private bool VM53PA1ConversionAuto2Data(string storeName)
        {
            string wstrLineData;
            string[] wstrSplitData;
            
            // wstrsdt and wstrsplusdt hold each channel's open over run (start and last
            // millisecond), and wstredt and wstreplusdt hold its under run, indexed 0 to 2 for X,
            // Y, Z. MinValue means closed.
            DateTime[] wstrsdt = new DateTime[3];
            DateTime[] wstredt = new DateTime[3];
            DateTime[] wstrsplusdt = new DateTime[3];
            DateTime[] wstreplusdt = new DateTime[3];
            // The invalid run is a single value because only the Z block carries the invalid
            // column.
            DateTime wInvalidStartDt = DateTime.MinValue;
            DateTime wInvalidEndDt = DateTime.MinValue;

            wstrsdt[0] = DateTime.MinValue;
            wstrsdt[1] = DateTime.MinValue;
            wstrsdt[2] = DateTime.MinValue;
            wstredt[0] = DateTime.MinValue;
            wstredt[1] = DateTime.MinValue;
            wstredt[2] = DateTime.MinValue;
            wstrsplusdt[0] = DateTime.MinValue;
            wstrsplusdt[1] = DateTime.MinValue;
            wstrsplusdt[2] = DateTime.MinValue;
            wstreplusdt[0] = DateTime.MinValue;
            wstreplusdt[1] = DateTime.MinValue;
            wstreplusdt[2] = DateTime.MinValue;
            wInvalidStartDt = DateTime.MinValue;
            wInvalidEndDt = DateTime.MinValue;

            // Must precede SaveToFile because the header written there records DataItem.Count,
            // which this call fills with eight kinds per present channel.
            GetAuto2DataKind(this.InformationData, this._VibrationChannel);

            // Reopened as text with the reader's default encoding. The header lines are not parsed
            // again here; they are only skipped up to the "HeaderEnd" line.
            StreamReader sr = new StreamReader(storeName);

            double psamplingtime = this.InformationData.GetSamplingCycle;

            try
            {
                //一行目読み捨て
                wstrLineData = sr.ReadLine();
                // An empty file has no first line and is reported as DataNon.
                if (wstrLineData == null)
                {
                    throw new StoreDataException(StoreError.DataNon);
                }

                //ヘッダ読み捨て
                int wFileCount = 0;
                // Up to 21 non-matching lines after the first are tolerated. The 22nd raises
                // NonFile, so a file without the marker fails here instead of looping, because a
                // null read past the end never equals the marker.
                while (true)
                {
                    if (FileEndString == sr.ReadLine())
                    {
                        break;
                    }

                    if (wFileCount > 20)
                    {
                        throw new StoreDataException(StoreError.NonFile);
                    }
                    wFileCount++;
                }

                //ヘッダ部だけ先に書き込む
                if (this._AS60VM53PA1File.SaveToFile(this.TemporaryFileName, this.InformationData.DataType, this.InformationData.DataItem.Count, this.Count) == false)
                {
                    // The AS60 header goes out only after the marker is found, so a file without a
                    // marker leaves no output header.
                    throw new StoreDataException(StoreError.NonFile);
                }

                //1行づつ読出し
                try
                {
                    VibrationChannel _Channel = VibrationChannel.X;
                    DataAdditionKind _DataKind = DataAdditionKind.Lvx;

                    // Each remaining line is one row. Field 1 is the event time, field 2 is the
                    // measuring time, and channel blocks start at field 3.
                    while ((wstrLineData = sr.ReadLine()) != null)
                    {
                        wstrSplitData = wstrLineData.Split(new char[] { ',' });
                        // A line with fewer than two fields, such as a blank line, ends the data
                        // section and leaves later lines unread.
                        if (wstrSplitData.Count() < 2)
                        {
                            break;
                        }

                        AS60ConversionItem pitem = new AS60ConversionItem();
                        // Progress is reported before parsing, so it counts rows started rather
                        // than rows finished.
                        StoreProcessing(ProcessType.FileRead, this._VM53PA1DataCount + this.Count, this._DataCount);

                        //発生時刻
                        pitem.EventDateTime = Common.DateTimeParse(wstrSplitData[1], true);
                        //測定時間
                        pitem.MeasTime = Common.TimeSpanParse(wstrSplitData[2]);

                        // titemNO is the first column of the current valid channel's 14-column
                        // block. Offset 0 is Leq, offset 1 is not read, offsets 2 to 8 are Lmax,
                        // Lmin and LN1 to LN5, and offsets 9 to 12 are the over, under, stop and
                        // invalid flags.
                        int titemNO = 3;
                        // Becomes true as soon as any value in the row parses to something other
                        // than float.MinValue. It decides below whether the row keeps its
                        // measuring time.
                        bool _DataCheck = false;

                        for (int i = 0; i < 3; i++)
                        {
                            // Channels that are not valid have no block in the row, so they
                            // neither read columns nor advance titemNO.
                            _Channel = Common.IndexToVibrationChannel(i);
                            if (this.InformationData.IsChannelValid(_Channel))
                            {
                                if (i == 0)
                                {
                                    _DataKind = Common.ChannelToDataAdditionKind(VibrationChannel.X, this.InformationData.AttributeFreq);
                                }
                                else if (i == 1)
                                {
                                    _DataKind = Common.ChannelToDataAdditionKind(VibrationChannel.Y, this.InformationData.AttributeFreq);
                                }
                                else if (i == 2)
                                {
                                    _DataKind = Common.ChannelToDataAdditionKind(VibrationChannel.Z, this.InformationData.AttributeFreq);
                                }

                                // Every parsed value is stored, including float.MinValue, so the
                                // item always has eight values per valid channel, in the same
                                // order GetAuto2DataKind registered them.
                                float _val = Common.SingleParse(wstrSplitData[titemNO]);
                                if (_val != float.MinValue)
                                {
                                    _DataCheck = true;
                                }
                                pitem.Add(DataKind.Leq, _DataKind, _val);
                                _val = Common.SingleParse(wstrSplitData[titemNO + 2]);
                                if (_val != float.MinValue)
                                {
                                    _DataCheck = true;
                                }
                                pitem.Add(DataKind.Lmax, _DataKind, _val);
                                _val = Common.SingleParse(wstrSplitData[titemNO + 3]);
                                if (_val != float.MinValue)
                                {
                                    _DataCheck = true;
                                }
                                pitem.Add(DataKind.Lmin, _DataKind, _val);
                                _val = Common.SingleParse(wstrSplitData[titemNO + 4]);
                                if (_val != float.MinValue)
                                {
                                    _DataCheck = true;
                                }
                                pitem.Add(DataKind.LN1, _DataKind, _val);
                                _val = Common.SingleParse(wstrSplitData[titemNO + 5]);
                                if (_val != float.MinValue)
                                {
                                    _DataCheck = true;
                                }
                                pitem.Add(DataKind.LN2, _DataKind, _val);
                                _val = Common.SingleParse(wstrSplitData[titemNO + 6]);
                                if (_val != float.MinValue)
                                {
                                    _DataCheck = true;
                                }
                                pitem.Add(DataKind.LN3, _DataKind, _val);
                                _val = Common.SingleParse(wstrSplitData[titemNO + 7]);
                                if (_val != float.MinValue)
                                {
                                    _DataCheck = true;
                                }
                                pitem.Add(DataKind.LN4, _DataKind, _val);
                                _val = Common.SingleParse(wstrSplitData[titemNO + 8]);
                                if (_val != float.MinValue)
                                {
                                    _DataCheck = true;
                                }
                                pitem.Add(DataKind.LN5, _DataKind, _val);

                                //オーバ
                                wstrLineData = wstrSplitData[titemNO + 9].Trim();
                                // Rows carry real timestamps, so a flagged row extends the open
                                // run only if it follows without a gap. Otherwise the old run is
                                // closed and a new one starts at this row.
                                if (wstrLineData.StartsWith("1"))
                                {
                                    if (wstrsdt[i] == DateTime.MinValue)
                                    {
                                        wstrsdt[i] = pitem.EventDateTime;
                                    }
                                    else if ((wstrsplusdt[i].AddMilliseconds(1)) < pitem.EventDateTime)
                                    {
                                        //初期設定
                                        SupDataItem _OverData = new SupDataItem();
                                        // Gap test: the run continues when the previous end + 1 ms
                                        // is not earlier than this row. With a 100 ms cycle, the
                                        // end .099 continues into a row at .100, but a row at .200
                                        // closes the run and starts a new one.
                                        _OverData.StartDate = wstrsdt[i];
                                        _OverData.EndDate = wstrsplusdt[i];
                                        this.InformationData.OverDataVibrationList(_Channel).AddItem(_OverData);
                                        wstrsdt[i] = pitem.EventDateTime;
                                    }
                                    // The run end becomes the last millisecond of this row, for
                                    // example 10:00:00.099 for a row at 10:00:00.000 with a 100 ms
                                    // cycle.
                                    wstrsplusdt[i] = pitem.EventDateTime.AddMilliseconds(psamplingtime);
                                    wstrsplusdt[i] = wstrsplusdt[i].AddMilliseconds(-1);

                                    pitem.Supplement |= DataSup.Over;
                                }
                                else if (wstrsdt[i] != DateTime.MinValue)
                                {
                                    // A clear flag closes the channel's open over run and adds it
                                    // to that channel's over list.
                                    SupDataItem _OverData = new SupDataItem();
                                    _OverData.StartDate = wstrsdt[i];
                                    _OverData.EndDate = wstrsplusdt[i];
                                    this.InformationData.OverDataVibrationList(_Channel).AddItem(_OverData);
                                    wstrsdt[i] = DateTime.MinValue;
                                    wstrsplusdt[i] = DateTime.MinValue;
                                }

                                //アンダー
                                wstrLineData = wstrSplitData[titemNO + 10].Trim();
                                // The under flag at offset 10 follows the same start, gap and
                                // close rules, using the under arrays and list.
                                if (wstrLineData.StartsWith("1"))
                                {
                                    if (wstredt[i] == DateTime.MinValue)
                                    {
                                        wstredt[i] = pitem.EventDateTime;
                                    }
                                    else if ((wstreplusdt[i].AddMilliseconds(1)) < pitem.EventDateTime)
                                    {
                                        //初期設定
                                        SupDataItem _UnderData = new SupDataItem();
                                        // A gap between flagged under rows splits the run. The
                                        // earlier part is stored and a new run begins at this row.
                                        _UnderData.StartDate = wstredt[i];
                                        _UnderData.EndDate = wstreplusdt[i];
                                        this.InformationData.UnderDataVibrationList(_Channel).AddItem(_UnderData);
                                        wstredt[i] = pitem.EventDateTime;
                                    }
                                    wstreplusdt[i] = pitem.EventDateTime.AddMilliseconds(psamplingtime);
                                    wstreplusdt[i] = wstreplusdt[i].AddMilliseconds(-1);

                                    pitem.Supplement |= DataSup.Under;
                                }
                                else if (wstredt[i] != DateTime.MinValue)
                                {
                                    //初期設定
                                    SupDataItem _UnderData = new SupDataItem();
                                    // A clear under flag stores the open run and resets it.
                                    _UnderData.StartDate = wstredt[i];
                                    _UnderData.EndDate = wstreplusdt[i];
                                    this.InformationData.UnderDataVibrationList(_Channel).AddItem(_UnderData);
                                    wstredt[i] = DateTime.MinValue;
                                    wstreplusdt[i] = DateTime.MinValue;
                                }

                                //無効
                                if (i == 2)
                                {
                                    // The invalid flag is read only inside the Z block (i == 2),
                                    // at offset 12. When Z is not valid, invalid runs are never
                                    // recorded. A flagged row is tagged with the Over supplement.
                                    wstrLineData = wstrSplitData[titemNO + 12].Trim();
                                    if (wstrLineData.StartsWith("1"))
                                    {
                                        if (wInvalidStartDt == DateTime.MinValue)
                                        {
                                            wInvalidStartDt = pitem.EventDateTime;
                                        }
                                        else if ((wInvalidEndDt.AddMilliseconds(1)) < pitem.EventDateTime)
                                        {
                                            //初期設定
                                            SupDataItem _InvalidData = new SupDataItem();
                                            // Same gap rule as over and under: a flagged row that
                                            // does not follow the open invalid run without a gap
                                            // closes it and starts a new one.
                                            _InvalidData.StartDate = wInvalidStartDt;
                                            _InvalidData.EndDate = wInvalidEndDt;
                                            this.InformationData.InvalidList.AddItem(_InvalidData);
                                            wInvalidStartDt = pitem.EventDateTime;
                                        }
                                        wInvalidEndDt = pitem.EventDateTime.AddMilliseconds(psamplingtime);
                                        wInvalidEndDt = wInvalidEndDt.AddMilliseconds(-1);
                                        pitem.Supplement |= DataSup.Over;
                                    }
                                    else if (wInvalidStartDt != DateTime.MinValue)
                                    {
                                        //初期設定
                                        SupDataItem _InvalidData = new SupDataItem();
                                        // A clear invalid flag stores the open run in InvalidList
                                        // and resets it.
                                        _InvalidData.StartDate = wInvalidStartDt;
                                        _InvalidData.EndDate = wInvalidEndDt;
                                        this.InformationData.InvalidList.AddItem(_InvalidData);
                                        wInvalidStartDt = DateTime.MinValue;
                                        wInvalidEndDt = DateTime.MinValue;
                                    }
                                }

                                // Offset 11 of each valid channel's block is the stop flag. It is
                                // checked after that channel's values and flags have been
                                // processed.
                                wstrLineData = wstrSplitData[titemNO + 11].Trim();

                                if (wstrLineData.StartsWith("1"))
                                {
                                    // Leaves at once with true. The current row is neither added
                                    // nor written, open runs are not stored, and the outer finally
                                    // still rewrites the count and closes both files.
                                    // DataConversion turns this into PauseNon if no row had been
                                    // written.
                                    return true;
                                }
                                // Moves to the next valid channel's block. With X and Z valid, X
                                // starts at column 3 and Z at 17.
                                titemNO += 14;
                            }
                        }

                        if (_DataCheck == false)
                        {
                            // A row in which every value parsed to float.MinValue gets a zero
                            // measuring time.
                            pitem.MeasTime = new TimeSpan();
                        }

                        //終了時刻
                        this.InformationData.EndDate = pitem.EventDateTime.AddMilliseconds(psamplingtime);
                        // Unlike Auto1, each row is also kept in this object's own item collection
                        // as well as being written to the file.
                        this.AddItem(pitem);

                        // 1データ分読み込んだら、出力する
                        this._AS60VM53PA1File.WriteItem(pitem);
                        this._AS60VM53PA1File.Flush();
                        // Counted only after the write, so the rewritten count matches the rows
                        // actually in the file.
                        this._VM53PA1DataCount++;
                    }

                    // Stores runs still open at end of data for the valid channels. The invalid
                    // run is stored only when Z is valid, which is the only case in which it can
                    // be open.
                    for (int i = 0; i < 3; i++)
                    {
                        _Channel = Common.IndexToVibrationChannel(i);
                        if (this.InformationData.IsChannelValid(_Channel))
                        {
                            //オーバー
                            if (wstrsdt[i] != DateTime.MinValue)
                            {
                                SupDataItem _OverData = new SupDataItem();
                                _OverData.StartDate = wstrsdt[i];
                                _OverData.EndDate = wstrsplusdt[i];
                                this.InformationData.OverDataVibrationList(_Channel).AddItem(_OverData);
                            }

                            //アンダー
                            if (wstredt[i] != DateTime.MinValue)
                            {
                                SupDataItem _UnderData = new SupDataItem();
                                _UnderData.StartDate = wstredt[i];
                                _UnderData.EndDate = wstreplusdt[i];
                                this.InformationData.UnderDataVibrationList(_Channel).AddItem(_UnderData);
                            }

                            //無効
                            if (i == 2)
                            {
                                if (wInvalidStartDt != DateTime.MinValue)
                                {
                                    SupDataItem _InvalidData = new SupDataItem();
                                    _InvalidData.StartDate = wInvalidStartDt;
                                    _InvalidData.EndDate = wInvalidEndDt;
                                    this.InformationData.InvalidList.AddItem(_InvalidData);
                                }
                            }
                        }
                    }
                }
                catch (StoreDataException exc)
                {
                    // The inner handlers keep a StoreDataException's error code and turn any other
                    // failure, such as a row with too few columns, into CheckOff.
                    throw new StoreDataException(exc.StoreException);
                }
                catch
                {
                    throw new StoreDataException(StoreError.CheckOff);
                }
            }
            finally
            {
                // Finally：正常終了、異常終了、どちらの場合も処理する

                if (this._VM53PA1DataCount > 0)
                {
                    // Runs on success, on the early stop and on any error. The count is rewritten
                    // only if rows were written, and the writer and reader are both closed.
                    this._AS60VM53PA1File.DataCountReWrite(this._VM53PA1DataCount);
                }
                this._AS60VM53PA1File.Close();
                sr.Dispose();
            }

            // Normal end of data returns false. Only the stop flag returns true.
            return false;
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 変換データのヘッダ情報を取得する
        /// </summary>
        /// <returns>ConvertDataHeader</returns>
        /// <param name="storeName">Store name.</param>
        private void ConversionHeader(string storeName)
        {
            // The folder and the base name without extension are stored, so later output can be
            // named after the source file.
            this.InformationData.StoreFolderName = System.IO.Path.GetDirectoryName(storeName);
            this.InformationData.StoreFileName = System.IO.Path.GetFileNameWithoutExtension(storeName);

            string wstrLineData;
            // The text header is read as Shift_JIS. Every failure in the try, including a null
            // line being trimmed, is reported as CheckOff.
            using (StreamReader _sr = new StreamReader(storeName, Encoding.GetEncoding("Shift_JIS")))
            {
                try
                {
                    // Set before the signature check, so it is already VM53PA1 even when the file
                    // is then rejected.
                    this.InformationData.MachineName = MachineType.VM53PA1;
                    //0行目
                    if (_sr.ReadLine() != "VM-53PA1")
                    {
                        // The first line must be exactly "VM-53PA1". This exception also passes
                        // through the catch below and ends up as CheckOff.
                        throw new StoreDataException(StoreError.CheckOff);
                    }
                    //1行目
                    //0x00固定・不要
                    _sr.ReadLine();
                    //2行目
                    //p+4固定・不要
                    _sr.ReadLine();
                    //3行目
                    wstrLineData = _sr.ReadLine().Trim();
                    // Only a mode line starting with "Auto1" selects Lp, which is handled as
                    // binary records. Any other text selects Leq and the text-row converter.
                    if (wstrLineData.StartsWith(@"Auto1"))
                    {
                        this.InformationData.MeasurementMode = StoreMeasurementMode.Lp;
                    }
                    else
                    {
                        this.InformationData.MeasurementMode = StoreMeasurementMode.Leq;
                    }

                    //3行目
                    InformationData.StartDate = Common.DateTimeParse(_sr.ReadLine().Trim(), true);
                    //4行目
                    InformationData.EndDate = Common.DateTimeParse(_sr.ReadLine().Trim(), true);
                    //5行目
                    //6行目
                    if (this.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        // In Leq mode the interval line comes before the time-setting line. Equal
                        // values mean no separate interval, which is recorded as "Off".
                        this.InformationData.IntervalTime = _sr.ReadLine().Trim();
                        this.InformationData.TimeSetting = _sr.ReadLine();
                        if (this.InformationData.IntervalTime == this.InformationData.TimeSetting)
                        {
                            this.InformationData.IntervalTime = "Off";
                        }
                        // MeasurementTime keeps the raw h:m:s text before TimeSetting is rewritten
                        // as a label below.
                        this.InformationData.MeasurementTime = this.InformationData.TimeSetting;

                        wstrLineData = this.InformationData.TimeSetting;

                        // The setting must have at least three colon-separated parts, or indexing
                        // throws and the header is rejected. A part that is not a number counts as
                        // 0.
                        string[] sparts = wstrLineData.Split(new char[] { ':' });
                        Int32.TryParse(sparts[0], out int hour);
                        Int32.TryParse(sparts[1], out int min);
                        Int32.TryParse(sparts[2], out int sec);

                        this.InformationData.TimeSetting = "";
                        // Labels: "01:00:00" gives "1hour", "01:30:00" gives "90min", "00:01:30"
                        // gives "90sec". A setting of all zeros leaves TimeSetting empty.
                        if (hour > 0 && sec == 0 && min == 0)
                        {
                            this.InformationData.TimeSetting = hour.ToString() + "hour";
                        }
                        else if (min > 0 && sec == 0)
                        {
                            // Whole minutes with hours are folded into minutes. For example, 2 h
                            // 15 min becomes "135min".
                            min = hour * 60 + min;
                            this.InformationData.TimeSetting = min.ToString() + "min";
                        }
                        else if (sec > 0)
                        {
                            // Any non-zero seconds switch to a total in seconds. For example, 1 h
                            // 0 min 5 s becomes "3605sec".
                            sec = hour * 60 * 60 + min * 60 + sec;
                            this.InformationData.TimeSetting = sec.ToString() + "sec";
                        }

                        //統計位置
                        this.InformationData.LN1 = "5";
                        // Leq files carry no statistic positions in the header, so LN1 to LN5 are
                        // fixed to these percentiles.
                        this.InformationData.LN2 = "10";
                        this.InformationData.LN3 = "50";
                        this.InformationData.LN4 = "90";
                        this.InformationData.LN5 = "95.0";
                    }
                    else
                    {
                        //5行目
                        _sr.ReadLine();
                        // In Lp mode the next line is skipped, there is no interval or time
                        // setting, and the line after it is stored as the measurement time.
                        this.InformationData.IntervalTime = "Off";
                        this.InformationData.TimeSetting = "";
                        this.InformationData.MeasurementTime = _sr.ReadLine();
                    }

                    //7行目
                    this.InformationData.AttributeFreq = _sr.ReadLine().Trim();
                    //8行目
                    this.InformationData.AttributeTime = _sr.ReadLine().Trim();
                    //9行目
                    this.InformationData.SamplingCycle = _sr.ReadLine().Trim();
                    //10行目
                    this.InformationData.OptionFilter = _sr.ReadLine().Trim();
                    //11行目
                    this.InformationData.FilterFrequency = _sr.ReadLine().Trim();
                    //12行目
                    this.InformationData.LowPassFrequency = _sr.ReadLine().Trim();
                    //13行目
                    _sr.ReadLine();
                    //14行目
                    this._DataCount = Convert.ToInt64(_sr.ReadLine());

                    // "1", "2" and "3" select a single channel. Any other value, including an
                    // empty line, selects All. The result drives the data kinds built by
                    // GetAuto1DataKind and GetAuto2DataKind.
                    wstrLineData = _sr.ReadLine().Trim();
                    switch (wstrLineData)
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
                            this._VibrationChannel = VibrationChannel.All;
                            break;
                    }
                    //15行目
                    wstrLineData = _sr.ReadLine().Trim();
                    //16行目
                    wstrLineData = _sr.ReadLine().Trim();
                    // Both modes use the same temporary path.
                    if (this.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        this.TemporaryFileName = this._TempFileSaveName;
                    }
                    else
                    {
                        this.TemporaryFileName = this._TempFileSaveName;
                    }
                }
                catch
                {
                    throw new StoreDataException(StoreError.CheckOff);
                }
                finally
                {
                    _sr.Dispose();
                }
            }

            // A second pass over the same file as bytes records the exact byte offset where binary
            // Auto1 records begin. A line count alone cannot give this.
            using (FileStream fileStream = new FileStream(storeName, FileMode.Open, FileAccess.Read))
            {
                using (BinaryReader binReader = new BinaryReader(fileStream))
                {
                    // Reset so a failed search does not leave an offset from an earlier call.
                    this._SeekCount = 0;
                    try
                    {
                        //シーク位置のサーチ
                        string num = "";
                        while (true)
                        {
                            char val;
                            // Only a CR LF pair ends a line here. A file that ends before the
                            // marker has no complete header and is reported as NonFile below.
                            val = binReader.ReadChar();
                            num += val;

                            if (val == '\r')
                            {
                                val = binReader.ReadChar();
                                num += val;
                                if (val == '\n')
                                {
                                    // The whole accumulated line, including its CR LF, must equal
                                    // "HeaderEnd\r\n". The stream position then points at the
                                    // first byte after the marker.
                                    if ((FileEndString + "\r\n") == num)
                                    {
                                        // The offset is narrowed to int, so it is exact only for
                                        // headers shorter than int.MaxValue bytes.
                                        this._SeekCount = (int)binReader.BaseStream.Position;
                                        break;
                                    }

                                    // Starts the next line. A CR not followed by LF leaves both
                                    // characters in the buffer, so that line can no longer match.
                                    num = "";
                                }
                            }
                        }
                    }
                    catch (EndOfStreamException)
                    {
                        // Reaching end of file without the marker means there is no complete
                        // header.
                        throw new StoreDataException(StoreError.NonFile);
                    }
                    finally
                    {
                        binReader.Close();
                        fileStream.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// auto1データがどのチャンネルかを判定する
        /// </summary>
        /// <param name="info">AS60ConversionInformation mode</param>
        /// <param name="value">VibrationChannel value</param>
        protected virtual void GetAuto1DataKind(AS60ConversionInformation info, VibrationChannel value)
        {
            // Builds the list of data kinds (one Lv entry per selected channel) that SaveToFile
            // writes into the AS60 header.
            DisplayData data = new DisplayData();
            // "Lv" selects the plain per-axis kinds and "Lva" the Lva kinds. Any other weighting
            // string is rejected as NonFile.
            if (info.AttributeFreq == "Lv")
            {
                // A channel is added when all of its flag bits are set in value, so a combined
                // value such as All can add several axes, in X, Y, Z order.
                if ((value & VibrationChannel.X) == VibrationChannel.X)
                {
                    data.Add(DataKind.Lv, DataAdditionKind.Lvx);
                }
                if ((value & VibrationChannel.Y) == VibrationChannel.Y)
                {
                    data.Add(DataKind.Lv, DataAdditionKind.Lvy);
                }
                if ((value & VibrationChannel.Z) == VibrationChannel.Z)
                {
                    data.Add(DataKind.Lv, DataAdditionKind.Lvz);
                }
            }
            else if (info.AttributeFreq == "Lva")
            {
                if ((value & VibrationChannel.X) == VibrationChannel.X)
                {
                    data.Add(DataKind.Lv, DataAdditionKind.Lvax);
                }
                if ((value & VibrationChannel.Y) == VibrationChannel.Y)
                {
                    data.Add(DataKind.Lv, DataAdditionKind.Lvay);
                }
                if ((value & VibrationChannel.Z) == VibrationChannel.Z)
                {
                    data.Add(DataKind.Lv, DataAdditionKind.Lvaz);
                }
            }
            else
            {
                throw new StoreDataException(StoreError.NonFile);
            }

            // The list built here is handed to info.DataItem, whose count then goes into the
            // written header.
            info.DataItem.Assign(data);
        }

        /// <summary>
        /// auto2データがどのチャンネルかを判定する
        /// </summary>
        /// <param name="info">AS60ConversionInformation mode</param>
        /// <param name="value">VibrationChannel value</param>
        protected virtual void GetAuto2DataKind(AS60ConversionInformation info, VibrationChannel value)
        {
            // Builds eight kinds per selected channel, in the same order as the Auto2 converter
            // adds values: Leq, Lmax, Lmin, LN1 to LN5.
            DisplayData data = new DisplayData();
            DataAdditionKind kind_x;
            DataAdditionKind kind_y;
            DataAdditionKind kind_z;
            // The weighting picks one addition kind per axis. Any weighting other than "Lv" or
            // "Lva" is rejected as NonFile before anything is added.
            if (info.AttributeFreq == "Lv")
            {
                kind_x = DataAdditionKind.Lvx;
                kind_y = DataAdditionKind.Lvy;
                kind_z = DataAdditionKind.Lvz;
            }
            else if (info.AttributeFreq == "Lva")
            {
                kind_x = DataAdditionKind.Lvax;
                kind_y = DataAdditionKind.Lvay;
                kind_z = DataAdditionKind.Lvaz;
            }
            else
            {
                throw new StoreDataException(StoreError.NonFile);
            }

            // Each axis whose bits are all present in value contributes its eight entries. With
            // All selected that gives 24 entries, X first.
            if ((value & VibrationChannel.X) == VibrationChannel.X)
            {
                data.Add(DataKind.Leq, kind_x);
                data.Add(DataKind.Lmax, kind_x);
                data.Add(DataKind.Lmin, kind_x);
                data.Add(DataKind.LN1, kind_x);
                data.Add(DataKind.LN2, kind_x);
                data.Add(DataKind.LN3, kind_x);
                data.Add(DataKind.LN4, kind_x);
                data.Add(DataKind.LN5, kind_x);
            }
            if ((value & VibrationChannel.Y) == VibrationChannel.Y)
            {
                data.Add(DataKind.Leq, kind_y);
                data.Add(DataKind.Lmax, kind_y);
                data.Add(DataKind.Lmin, kind_y);
                data.Add(DataKind.LN1, kind_y);
                data.Add(DataKind.LN2, kind_y);
                data.Add(DataKind.LN3, kind_y);
                data.Add(DataKind.LN4, kind_y);
                data.Add(DataKind.LN5, kind_y);
            }
            if ((value & VibrationChannel.Z) == VibrationChannel.Z)
            {
                data.Add(DataKind.Leq, kind_z);
                data.Add(DataKind.Lmax, kind_z);
                data.Add(DataKind.Lmin, kind_z);
                data.Add(DataKind.LN1, kind_z);
                data.Add(DataKind.LN2, kind_z);
                data.Add(DataKind.LN3, kind_z);
                data.Add(DataKind.LN4, kind_z);

                data.Add(DataKind.LN5, kind_z);
            }

            // The list built here becomes info.DataItem, whose count is stored in the output
            // header.
            info.DataItem.Assign(data);
        }

        /// <summary>
        /// auto1形式のチャンネル数をチェック
        /// </summary>
        /// <returns>bool</returns>
        /// <param name="storeName">ファイル名称</param>
        private bool CheckChannelAuto1Valid(string storeName)
        {
            // Infers a single-axis Auto1 file from its size: the file length minus a 246-byte
            // header must equal 3 bytes per record.
            FileInfo _Size = new FileInfo(storeName);

            long _FileSize = _Size.Length;
            _FileSize = _FileSize - 246;

            // For example, with 1000 records the file must be 246 + 3000 = 3246 bytes. Any other
            // size leaves DataItem unchanged.
            if (_FileSize == (this._DataCount * 3))
            {
                // On a size match the kind list is reduced to the single Lv entry for Z.
                InformationData.DataItem.Clear();
                InformationData.DataItem.Add(DataKind.Lv, DataAdditionKind.Lvz);
            }
            // The result is reported only through DataItem. The return value is false on every
            // path.
            return false;
        }

        /// <summary>
        /// auto2形式のチャンネル数をチェック
        /// </summary>
        /// <returns>bool</returns>
        /// <param name="storeName">ファイル名称</param>
        private bool CheckChannelAuto2Valid(string storeName)
        {
            // Samples up to five data rows to find which axes carry data, then removes the kinds
            // of axes that carried none.
            string wstrLineData;
            string[] wstrSplitData;
            bool[] _DataCheck = new bool[3];
            int count = 0;
            string _WeightingCurve = InformationData.AttributeFreq;
            _DataCheck[0] = false;
            _DataCheck[1] = false;
            _DataCheck[2] = false;

            // Opened with the reader's default encoding. The header is skipped by count (the first
            // line plus 18 more), not by looking for the marker.
            StreamReader sr = new StreamReader(storeName);
            count = 0;

            try
            {
                //一行目読み捨て
                wstrLineData = sr.ReadLine();
                // An empty file is reported as DataNon.
                if (wstrLineData == null)
                {
                    throw new StoreDataException(StoreError.DataNon);
                }

                for (int i = 0; i < 18; i++)
                {
                    sr.ReadLine();
                }

                //1行づつ読出し
                try
                {
                    while ((wstrLineData = sr.ReadLine()) != null)
                    {
                        wstrSplitData = wstrLineData.Split(new char[] { ',' });
                        // A line with fewer than two fields ends sampling early. Then count stays
                        // below 5 and no kinds are removed.
                        if (wstrSplitData.Count() < 2)
                        {
                            break;
                        }

                        // A row of exactly 18 fields is taken as Z-only data. This marks Z
                        // present, forces count to 5 and stops sampling, so X and Y kinds are
                        // removed.
                        if (wstrSplitData.Count() == 18)
                        {
                            count = 5;
                            _DataCheck[2] = true;
                            break;
                        }

                        // Leq columns of the three axes sit at 3, 17 and 31. A row shorter than
                        // that throws, and the throw is reported as CheckOff.
                        int titemNO = 3;
                        for (int i = 0; i < 3; i++)
                        {
                            float _val = Common.SingleParse(wstrSplitData[titemNO]);
                            // Any non-zero Leq in a sampled row marks that axis as present. An
                            // axis stays absent only if all five samples are zero.
                            if (_val != 0)
                            {
                                _DataCheck[i] = true;
                            }
                            titemNO += 14;
                        }

                        count++;
                        // Sampling stops after five rows. The pruning below happens only when all
                        // five were read or the 18-field case forced the count.
                        if (count == 5)
                        {
                            break;
                        }
                    }
                }
                catch (StoreDataException exc)
                {
                    throw new StoreDataException(exc.StoreException);
                }
                catch
                {
                    throw new StoreDataException(StoreError.CheckOff);
                }
            }
            finally
            {
                sr.Dispose();
                // Runs in finally, so pruning also happens when an exception is thrown after count
                // has reached 5.
                if (count == 5)
                {
                    VibrationChannel _Channel = VibrationChannel.X;
                    for (int j = 0; j < 3; j++)
                    {
                        _Channel = Common.IndexToVibrationChannel(j);
                        DataAdditionKind wkind = Common.ChannelToDataAdditionKind(_Channel, _WeightingCurve);

                        // Walks backward so that RemoveAt does not shift entries not yet visited.
                        // Every kind whose Octave matches an absent axis's addition kind is
                        // removed.
                        for (int i = InformationData.DataItem.Count - 1; i >= 0; i--)
                        {
                            if (_DataCheck[j] == false && InformationData.DataItem[i].Octave == wkind)
                            {
                                InformationData.DataItem.Items.RemoveAt(i);
                            }
                        }
                    }
                }
            }
            // The outcome is the pruned DataItem list. The return value is false on every path.
            return false;
        }
        #endregion
    }
}
