/*
 * Converts a sound-level meter's stored measurement file into the program's temporary conversion
 * file, filling the shared InformationData along the way. DataConversion first runs
 * ConversionHeader, which reads the Shift_JIS text header and sets the measurement mode,
 * weightings, sampling cycle, expected record count and temporary file name. It then takes either
 * the binary Lp path or the comma-separated Leq path. Both paths write each record through the
 * single _AS60NL20File writer, collect over- and under-range runs into InformationData lists,
 * return early on a record flagged as stop, and rewrite the stored record count before closing. If
 * a matching .rwh file exists, it then adds sound-file entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// NL-21,PA-1 非規制
    /// </summary>
    public class NL21PA1Conversion : AS60ConversionData
    {
        /// <summary>
        /// ヘッダの項目数
        /// </summary>
        const int HeaderCount = 16;
        /// <summary>
        /// マシン名
        /// </summary>
        const string MachineName = "NL-22PA1";
        /// <summary>
        /// C特性
        /// </summary>
        const string CFreq  = "C特性";
        /// <summary>
        /// A特性
        /// </summary>
        const string AFreq = "A特性";
        /// <summary>
        /// Flat特性
        /// </summary>
        const string FLATFreq = "FLAT";
        /// <summary>
        /// Fast
        /// </summary>
        const string FTime = "Fast";
        /// <summary>
        /// Slow
        /// </summary>
        const string STime = "Slow";

        /// <summary>
        /// データ空チェック用
        /// </summary>
        private long _DataCount = 0;
        /// <summary>
        /// NL-20用のデータ個数
        /// </summary>
        private int _NL20DataCount = 0;

        /// <summary>
        /// 変換ファイルの保存場所
        /// </summary>
        string _TempFileSaveName;
        /// <summary>
        /// ASファイルのライト
        /// </summary>
        private AS60ConversionWriteFile _AS60NL20File = new AS60ConversionWriteFile();


        /// <summary>
        /// NL21-PA1コンバージョンクラスのインスタンスを初期化します.
        /// </summary>
        public NL21PA1Conversion()
        {
            // The temporary file name carries a timestamp down to tenths of a second (the trailing
            // "f"). ConversionHeader copies it into TemporaryFileName, which both data paths then
            // open for writing.
            _TempFileSaveName = Path.Combine(SystemFolderReplace.Instance().TempFolder, "NL21Temp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
        }

        /// <summary>
        /// データ変換
        /// </summary>
        /// <param name="storeName">Historyファイル名</param>
        /// <returns>Sound変換結果</returns>
        public override bool DataConversion(string storeName)
        {
            string currentFolder;
            bool result = false;

            // ConversionHeader must run first. It sets MeasurementMode, SamplingCycle, the
            // weightings and TemporaryFileName, which the branch below and both data paths read.
            // It throws CheckOff on a malformed header before any data is touched.
            ConversionHeader(storeName);
            currentFolder = Path.GetDirectoryName(storeName);

            // The written-record counter is reset here because both data paths only increment it.
            // It drives the empty check below and the count rewrite in their finally blocks.
            _NL20DataCount = 0;
            if (InformationData.MeasurementMode == StoreMeasurementMode.Lp)
            {
                result = this.ConversionAuto1Data(storeName);
            }
            else
            {
                result = this.ConversionAuto2Data(storeName);
            }

            //波形ヘッダファイルを読みに行き、データ変換処理を行う
            string waveHeaderFile = currentFolder + @"\" + Path.GetFileNameWithoutExtension(storeName) + ".rwh";
            // The wave header sits beside the store file with the same base name and the extension
            // .rwh. Without it, no sound entries are added and conversion still succeeds.
            if (File.Exists(waveHeaderFile))
            {
                this.ConversionWaveHeader(waveHeaderFile);
            }

            // Both data paths return true only when they reach a record flagged as stop. So this
            // throws PauseNon when the stop flag came on the very first record and nothing was
            // written. A file that simply runs out returns false and is not checked here.
            if (result && _NL20DataCount == 0)
            {
                throw new StoreDataException(StoreError.PauseNon);
            }

            // The returned flag reports whether a stop record ended the data, not whether anything
            // was converted.
            return result;
        }

        /// <summary>
        /// 波形ファイルの変換
        /// </summary>
        /// <param name="storeName">Historyファイル名</param>
        private void ConversionWaveHeader(string storeName)
        {
            string readData;
            // Holds up to six "key,value" summary lines. A repeated key makes Add throw, which the
            // catch below turns into SoundConv.
            Dictionary<string, string> readDataList = new Dictionary<string, string>();

            using (StreamReader sr = new StreamReader(storeName))
            {
                readDataList.Clear();
                // Any failure inside becomes SoundConv. This includes a missing summary key, a
                // line without a comma (dString[1] out of range) or an unparsable duration.
                try
                {
                    //サマリーデータ読み込み
                    for (int i = 0; i < 6; i++)
                    {
                        readData = sr.ReadLine();
                        // A file shorter than six lines stops the summary read early. The lookups
                        // below then throw unless both file-number keys were already read.
                        if(readData == null)
                        {
                            break;
                        }
                        string[] dString = readData.Split(',');
                        readDataList.Add(dString[0], dString[1].Trim());
                    }

                    //取得したファイル数取得
                    int soundCount = 0;
                    int fileCount = 0;
                    // The sound count is the sum of the SE and SI file numbers, and a value
                    // TryParse rejects counts as 0. For example, "3" and "x" give 3 entries.
                    int.TryParse(readDataList["SE file number"], out fileCount);
                    soundCount = fileCount;
                    int.TryParse(readDataList["SI file number"], out fileCount);
                    soundCount += fileCount;

                    //サウンド情報取得
                    string[] soundData = new string[3];

                    for (int i = 0; i < soundCount; i++)
                    {
                        // Called once per sound entry, with zero counts, before that entry's lines
                        // are read.
                        this.StoreProcessing(ProcessType.FileRead, 0, 0);

                        // Each sound entry is three lines: the base file name, the start
                        // date-time, and the duration as a TimeSpan string.
                        for (int p = 0; p < 3; p++)
                        {
                            soundData[p] = sr.ReadLine();
                            if(soundData[p] == null)
                            {
                                break;
                            }
                        }

                        SoundDataItem soundItem = new SoundDataItem();
                        // The listed name has no extension, so ".wav" is appended.
                        soundItem.SoundFileName = soundData[0] + ".wav"; //拡張子必要
                        soundItem.StartDate = Common.DateTimeParse(soundData[1], true);
                        TimeSpan uptime = TimeSpan.Parse(soundData[2]);
                        // EndDate is the start plus the duration. For example, a start of 10:00:00
                        // and "00:01:30" give 10:01:30.
                        soundItem.EndDate = soundItem.StartDate.AddMilliseconds(uptime.TotalMilliseconds);
                        InformationData.SoundList.AddItem(soundItem);
                    }
                }
                catch
                {
                    // Every exception here is replaced by SoundConv, including one raised by
                    // StoreProcessing.
                    throw new StoreDataException(StoreError.SoundConv);
                }
            }
        }


        /// <summary>
        /// データ変換(Lp)
        /// </summary>
        /// <param name="storeName">Historyファイル名</param>
        /// <returns>Sound変換結果</returns>
        private bool ConversionAuto1Data(string storeName)
        {
            // These hold the start and end of the current over- and under-range run.
            // DateTime.MinValue means no run is open.
            DateTime overStart = DateTime.MinValue;
            DateTime underStart = DateTime.MinValue;
            DateTime overEnd = DateTime.MinValue;
            DateTime underEnd = DateTime.MinValue;

            int i;
            float hankakuNum;

            Byte[] bufDateTime = new Byte[3];
            double samplingCycle;

            // Milliseconds by which each record's time advances, keyed by the header's
            // sampling-cycle text. A cycle not listed makes the lookup throw on the first record,
            // and that ends as CheckOff.
            Dictionary<string, int> dataProcessCycle = new Dictionary<string, int>();
            dataProcessCycle.Add("100msec", 100);
            dataProcessCycle.Add("200msec", 200);
            dataProcessCycle.Add("1sec", 1000);
            dataProcessCycle.Add("Leq,1sec", 1000);

            DataKind[] resultDataKind = new DataKind[ConstData.MAX_DISPDATA];
            // The "Leq,1sec" cycle picks its kind from the frequency weighting alone. "A" gives
            // LAeq_1s, "C" gives LCeq_1s, and anything else, including "FLAT" or an unset value,
            // gives Leq_1s. Other cycles ask DataKindConversion for the kinds.
            if (InformationData.SamplingCycle == "Leq,1sec")
            {
                switch (InformationData.AttributeFreq)
                {
                    case "A":
                        resultDataKind[0] = DataKind.LAeq_1s;
                        break;
                    case "C":
                        resultDataKind[0] = DataKind.LCeq_1s;
                        break;
                    default:
                        resultDataKind[0] = DataKind.Leq_1s;
                        break;
                }
            }
            else
            {
                DataKindConversion.GetDataKind(MachineType.NL21PA1, InformationData.MeasurementMode, InformationData.AttributeFreq, InformationData.AttributeTime, InformationData.Ly, resultDataKind);
            }
            // InitDisplayData receives the chosen kinds before any record is added.
            InformationData.InitDisplayData(resultDataKind);

            // The same store file is read here as raw bytes, although ConversionHeader read its
            // start as Shift_JIS text lines.
            FileStream fs = new FileStream(storeName, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);

            // Records are read from byte offset 0x100 (256); the bytes before it are not read by
            // this method.
            fs.Seek(0x100, SeekOrigin.Begin);


            // Opens the temporary output with the data type, item count and Count. Failure raises
            // NonFile, and since this is before the try below, that exception is not rewrapped.
            if (_AS60NL20File.SaveToFile(this.TemporaryFileName, InformationData.DataType, InformationData.DataItem.Count, this.Count) == false)
            {
                throw new StoreDataException(StoreError.NonFile);
            }

            samplingCycle = InformationData.GetSamplingCycle;

            try
            {
                // Record times are not stored in the binary data. They are computed by stepping
                // from the header's start date.
                DateTime cStart = InformationData.StartDate;

                while (fs.Position < fs.Length)
                {
                    // Reports progress before each record with the records handled so far (this
                    // run plus Count) and the header's expected record count.
                    StoreProcessing(ProcessType.FileRead, _NL20DataCount + Count, _DataCount);

                    // Each record is three bytes: a 12-bit level in the low nibble of byte 0 plus
                    // byte 1, and status flags in byte 2. If the remaining length is not a
                    // multiple of three, ReadBytes returns a shorter array. Indexing byte 2 then
                    // throws, which ends as CheckOff.
                    bufDateTime = br.ReadBytes(3);

                    AS60ConversionItem dramezaItem = new AS60ConversionItem();
                    dramezaItem.EventDateTime = cStart;
                    // Every record gets a measuring time of one sampling cycle.
                    dramezaItem.MeasTime = TimeSpan.FromMilliseconds(InformationData.GetSamplingCycle);

                    //測定データ
                    for (i = 0; i < ConstData.MAX_DISPDATA; i++)
                    {
                        // Kinds in the first group, and any kind not listed in this switch, add
                        // nothing for this record.
                        switch (resultDataKind[i])
                        {
                            case DataKind.LE:
                            case DataKind.LGF:
                            case DataKind.LGS:
                            case DataKind.LGI:
                            case DataKind.LZeq_1s:
                            case DataKind.LGeq_1s:
                                break;
                            case DataKind.LAeq:
                            case DataKind.LAF:
                            case DataKind.LAS:
                            case DataKind.LAI:
                            case DataKind.LAIeq:
                            case DataKind.LCF:
                            case DataKind.LCS:
                            case DataKind.LCI:
                            case DataKind.LCeq:
                            case DataKind.LZF:
                            case DataKind.LZS:
                            case DataKind.LZI:
                            case DataKind.LZeq:
                            case DataKind.Leq_1s:
                            case DataKind.LAeq_1s:
                            case DataKind.LCeq_1s:
                            case DataKind.Leq:
                            case DataKind.LF:
                            case DataKind.LS:
                                {
                                    // The level is stored in tenths: the low nibble of byte 0
                                    // times 256 plus byte 1. For example, 0x03 and 0x52 give 3 ×
                                    // 256 + 82 = 850, which becomes 85.0. The high nibble of byte
                                    // 0 is ignored.
                                    hankakuNum = (bufDateTime[0] & 0x0F) * 256 + ((bufDateTime[1] & 0xff));
                                    hankakuNum /= 10.0f;
                                    dramezaItem.Add(resultDataKind[0], (float)hankakuNum);
                                }
                                break;
                        }
                    }

                    //データ追加
                    if ((bufDateTime[2] & 0x80) == 0x80)
                    {
                        // Bit 0x80 of byte 2 marks over-range. The first flagged record opens a
                        // run, and each flagged record moves its end to that record's time plus
                        // one sampling cycle minus 1 ms. So records at 0, 100 and 200 ms with a
                        // 100 ms cycle form one run ending at 299 ms.
                        if (overStart == DateTime.MinValue)
                        {
                            overStart = dramezaItem.EventDateTime;
                        }

                        overEnd = dramezaItem.EventDateTime.AddMilliseconds(samplingCycle);
                        overEnd = overEnd.AddMilliseconds(-1);
                        dramezaItem.Supplement |= DataSup.Over;
                    }
                    else
                    {
                        // A record without the flag closes any open run into OverDataList and
                        // clears both run markers.
                        if (overStart != DateTime.MinValue)
                        {
                            SupDataItem newItem = new SupDataItem();
                            newItem.StartDate = overStart;
                            newItem.EndDate = overEnd;
                            InformationData.OverDataList.AddItem(newItem);

                            overStart = DateTime.MinValue;
                            overEnd = DateTime.MinValue;
                        }
                    }

                    // Bit 0x40 tracks under-range runs the same way, into UnderDataList.
                    if ((bufDateTime[2] & 0x40) == 0x40)
                    {
                        if (underStart == DateTime.MinValue)
                        {
                            underStart = dramezaItem.EventDateTime;
                        }

                        underEnd = dramezaItem.EventDateTime.AddMilliseconds(samplingCycle);
                        underEnd = underEnd.AddMilliseconds(-1);
                        dramezaItem.Supplement |= DataSup.Under;
                    }
                    else
                    {
                        if (underStart != DateTime.MinValue)
                        {
                            SupDataItem newItem = new SupDataItem();
                            newItem.StartDate = underStart;
                            newItem.EndDate = underEnd;
                            InformationData.UnderDataList.AddItem(newItem);

                            underStart = DateTime.MinValue;
                            underEnd = DateTime.MinValue;
                        }
                    }

                    //停止処理
                    if ((bufDateTime[2] & 0x20) == 0x20)
                    {
                        // Bit 0x20 marks stop. The method returns at once, without writing this
                        // record or advancing the clock. The finally below still rewrites the
                        // count and closes the output.
                        return true;
                    }

                    // The clock advances by the table's cycle, and EndDate follows it. With
                    // "200msec", after records at 10:00:00.0, .2 and .4, EndDate is 10:00:00.6.
                    cStart = cStart.AddMilliseconds(dataProcessCycle[InformationData.SamplingCycle]);
                    InformationData.EndDate = cStart;
                    // Bit 0x10 marks the record invalid; the record is still written.
                    if ((bufDateTime[2] & 0x10) == 0x10)
                    {
                        dramezaItem.Supplement |= DataSup.Invalid;
                    }
                    // Each record is flushed right after it is written. Only written records count
                    // toward _NL20DataCount.
                    this._AS60NL20File.WriteItem(dramezaItem);
                    this._AS60NL20File.Flush();
                    this._NL20DataCount++;
                }

                // Runs still open when the file ends are closed here with their last computed end.
                if (overStart != DateTime.MinValue)
                {
                    SupDataItem newItem = new SupDataItem();
                    newItem.StartDate = overStart;
                    newItem.EndDate = overEnd;
                    InformationData.OverDataList.AddItem(newItem);
                }
                if (underStart != DateTime.MinValue)
                {
                    SupDataItem newItem = new SupDataItem();
                    newItem.StartDate = underStart;
                    newItem.EndDate = underEnd;
                    InformationData.UnderDataList.AddItem(newItem);
                }

            }
            catch (StoreDataException se)
            {
                //存在チェックはそのまま送る
                throw new StoreDataException(se.StoreException);
            }
            catch
            {
                // Any other exception, such as a missing cycle key or a short record, becomes
                // CheckOff. StoreDataExceptions are rethrown above with their original error code.
                throw new StoreDataException(StoreError.CheckOff);
            }
            finally
            {
                // This finally runs on every exit, including the early return on a stop record.
                br.Close();
                fs.Dispose();

                // The record count is rewritten only when something was written, and before Close,
                // while the writer is still open.
                if (_NL20DataCount > 0)
                {
                    this._AS60NL20File.DataCountReWrite(_NL20DataCount);
                }

                this._AS60NL20File.Close();
            }
            // Reaching the end of the file without a stop flag returns false.
            return false;
        }


        /// <summary>
        /// データ変換(Leq・SEL)
        /// </summary>
        /// <param name="storeName">Historyファイル名</param>
        /// <returns>Sound変換結果</returns>
        private bool ConversionAuto2Data(string storeName)
        {
            DateTime overStart = DateTime.MinValue;
            DateTime underStart = DateTime.MinValue;
            DateTime overEnd = DateTime.MinValue;
            DateTime underEnd = DateTime.MinValue;

            string lineData;
            string[] dword;
            string dataFormat;
            DataKind[] resultDataKind;
            int i;
            float rCount;
            double samplingCycle;

            bool isEmpty;
            
            // The data rows are read with the reader's default encoding, while the header was read
            // as Shift_JIS.
            StreamReader sr = new StreamReader(storeName);

            //データレコードの展開
            samplingCycle = InformationData.GetSamplingCycle;


            try
            {

                // An empty file raises DataNon. This throw is outside the inner try, so it leaves
                // the method with its code unchanged.
                if ((lineData = sr.ReadLine()) == null)
                {
                    throw new StoreDataException(StoreError.DataNon);
                }

                resultDataKind = new DataKind[ConstData.MAX_DISPDATA];
                DataKindConversion.GetDataKind(MachineType.NL21PA1, InformationData.MeasurementMode, InformationData.AttributeFreq, InformationData.AttributeTime, InformationData.Ly, resultDataKind);
                InformationData.InitDisplayData(resultDataKind);

                for (i = 0; i < HeaderCount; i++)
                {
                    sr.ReadLine();
                }


                //一時ファイルに書き込む初期化処理
                if (!this._AS60NL20File.SaveToFile(TemporaryFileName, InformationData.DataType, InformationData.DataItem.Count, Count))
                {
                    // A failed open raises NonFile. This is also outside the inner try, so it is
                    // not rewrapped.
                    throw new StoreDataException(DataProcess.StoreError.NonFile);
                }

                try
                {
                    // Fields by index: 1 date-time, 2 measuring time, 3 Leq, 4 exposure level, 5
                    // max, 6 min, 7 to 11 LN1 to LN5, 12 over, 13 under, 14 stop, 15 invalid. A
                    // line with fewer than 16 fields throws on an index and ends as CheckOff.
                    while ((lineData = sr.ReadLine()) != null)
                    {
                        AS60ConversionItem dramezaItem = new AS60ConversionItem();
                        
                        StoreProcessing(ProcessType.FileRead, _NL20DataCount + Count, _DataCount);

                        dword = lineData.Split(',');

                        // Unlike the binary path, each row carries its own time and measuring
                        // time.
                        dramezaItem.EventDateTime = Common.DateTimeParse(dword[1], true);
                        dramezaItem.MeasTime = Common.TimeSpanParse(dword[2]);

                        isEmpty = false;


                        //測定データ
                        for (i = 0; i < ConstData.MAX_DISPDATA; i++)
                        {
                            // float.MinValue marks a kind that has no column in the switch below.
                            rCount = float.MinValue;
                            switch (resultDataKind[i])
                            {
                                case DataKind.LAeq:
                                case DataKind.LCeq:
                                case DataKind.LZeq:
                                case DataKind.Leq:
                                    rCount = Common.SingleParse(dword[3]);
                                    break;
                                case DataKind.LAE:
                                case DataKind.LCE:
                                case DataKind.LZE:
                                case DataKind.LE:
                                    rCount = Common.SingleParse(dword[4]);
                                    break;
                                case DataKind.LAFmax:
                                case DataKind.LASmax:
                                case DataKind.LAImax:
                                case DataKind.LCFmax:
                                case DataKind.LCSmax:
                                case DataKind.LCImax:
                                case DataKind.LZFmax:
                                case DataKind.LZSmax:
                                case DataKind.LZImax:
                                case DataKind.Lmax:
                                    rCount = Common.SingleParse(dword[5]);
                                    break;
                                case DataKind.LAFmin:
                                case DataKind.LASmin:
                                case DataKind.LAImin:
                                case DataKind.LCFmin:
                                case DataKind.LCSmin:
                                case DataKind.LCImin:
                                case DataKind.LZFmin:
                                case DataKind.LZSmin:
                                case DataKind.LZImin:
                                case DataKind.Lmin:
                                    rCount = Common.SingleParse(dword[6]);
                                    break;
                                case DataKind.LN1:
                                    rCount = Common.SingleParse(dword[7]);
                                    break;
                                case DataKind.LN2:
                                    rCount = Common.SingleParse(dword[8]);
                                    break;
                                case DataKind.LN3:
                                    rCount = Common.SingleParse(dword[9]);
                                    break;
                                case DataKind.LN4:
                                    rCount = Common.SingleParse(dword[10]);
                                    break;
                                case DataKind.LN5:
                                    rCount = Common.SingleParse(dword[11]);
                                    break;
                            }

                            // Every kind other than None is added, even one left at
                            // float.MinValue. isEmpty turns true as soon as any kind received
                            // another value.
                            if(resultDataKind[i] != DataKind.None)
                            {
                                if (rCount != float.MinValue)
                                {
                                    isEmpty = true;
                                }
                                dramezaItem.Add(resultDataKind[i], (float)rCount);
                            }
                        }

                        // When no kind received a value, the row's measuring time is set to zero.
                        if(!isEmpty)
                        {
                            dramezaItem.MeasTime = new TimeSpan();
                        }

                        //供試MICオーバー
                        dataFormat = dword[12].Trim();
                        // Field 12 starting with "1" marks over-range. Unlike the binary path, a
                        // flagged row that follows another flagged row closes the open run and
                        // starts a new one at itself when that run's end lies after its start,
                        // which holds for any cycle above 1 ms. With a 1000 ms cycle, flagged rows
                        // at 10:00:00 and 10:00:01 record [10:00:00, 10:00:00.999], then open a
                        // run at 10:00:01.
                        if (dataFormat.StartsWith("1"))
                        {
                            if (overStart == DateTime.MinValue)
                            {
                                overStart = dramezaItem.EventDateTime;
                            }
                            else if (overEnd > overStart)
                            {
                                SupDataItem newItem = new SupDataItem();
                                newItem.StartDate = overStart;
                                newItem.EndDate = overEnd;
                                InformationData.OverDataList.AddItem(newItem);

                                overStart = dramezaItem.EventDateTime;
                            }

                            overEnd = dramezaItem.EventDateTime.AddMilliseconds(samplingCycle);
                            overEnd = overEnd.AddMilliseconds(-1);
                            dramezaItem.Supplement |= DataSup.Over;
                        }
                        else
                        {
                            // A row without the flag closes the open run into OverDataList and
                            // clears both markers.
                            if (overStart != DateTime.MinValue)
                            {
                                SupDataItem newItem = new SupDataItem();
                                newItem.StartDate = overStart;
                                newItem.EndDate = overEnd;
                                InformationData.OverDataList.AddItem(newItem);

                                overStart = DateTime.MinValue;
                                overEnd = DateTime.MinValue;
                            }
                        }

                        //供試MICアンダー
                        dataFormat = dword[13].Trim();
                        // Field 13 tracks under-range runs the same way, into UnderDataList.
                        if (dataFormat.StartsWith("1"))
                        {
                            if (underStart == DateTime.MinValue)
                            {
                                underStart = dramezaItem.EventDateTime;
                            }
                            else if (underEnd > underStart)
                            {
                                SupDataItem newItem = new SupDataItem();
                                newItem.StartDate = underStart;
                                newItem.EndDate = underEnd;
                                InformationData.UnderDataList.AddItem(newItem);

                                underStart = dramezaItem.EventDateTime;
                            }

                            underEnd = dramezaItem.EventDateTime.AddMilliseconds(samplingCycle);
                            underEnd = underEnd.AddMilliseconds(-1);
                            dramezaItem.Supplement |= DataSup.Under;
                        }
                        else
                        {
                            if (underStart != DateTime.MinValue)
                            {
                                SupDataItem newItem = new SupDataItem();
                                newItem.StartDate = underStart;
                                newItem.EndDate = underEnd;
                                InformationData.UnderDataList.AddItem(newItem);

                                underStart = DateTime.MinValue;
                                underEnd = DateTime.MinValue;
                            }
                        }

                        //無効
                        dataFormat = dword[15].Trim();
                        // Field 15 marks the row invalid; the row is still written.
                        if (dataFormat.StartsWith("1"))
                        {
                            dramezaItem.Supplement |= DataSup.Invalid;
                        }

                        //停止処理
                        dataFormat = dword[14].Trim();
                        // Field 14 marks stop: the method returns true without writing this row.
                        // The finally still rewrites the count and closes both files.
                        if (dataFormat.StartsWith("1"))
                        {
                            return true;
                        }

                        // EndDate becomes the last written row's time plus one sampling cycle.
                        InformationData.EndDate = dramezaItem.EventDateTime.AddMilliseconds(samplingCycle);

                        this._AS60NL20File.WriteItem(dramezaItem);
                        this._AS60NL20File.Flush();
                        this._NL20DataCount++;
                    }

                    // Runs still open at end of file are closed here with their last computed end.
                    if (overStart != DateTime.MinValue)
                    {
                        SupDataItem newItem = new SupDataItem();
                        newItem.StartDate = overStart;
                        newItem.EndDate = overEnd;
                        InformationData.OverDataList.AddItem(newItem);
                    }
                    if (underStart != DateTime.MinValue)
                    {
                        SupDataItem newItem = new SupDataItem();
                        newItem.StartDate = underStart;
                        newItem.EndDate = underEnd;
                        InformationData.UnderDataList.AddItem(newItem);
                    }

                }
                catch (StoreDataException se)
                {
                    //存在チェックはそのまま送る
                    throw new StoreDataException(se.StoreException);
                }
                catch
                {
                    // Other exceptions, such as a line with too few fields, become CheckOff.
                    throw new StoreDataException(StoreError.CheckOff);
                }
            }
            finally
            {

                // This also runs when DataNon is thrown before the output was opened. The count is
                // then 0, so only Close is called.
                if (this._NL20DataCount > 0)
                {
                    this._AS60NL20File.DataCountReWrite(_NL20DataCount);
                }

                this._AS60NL20File.Close();
                sr.Dispose();
            }

            // Reaching end of file without a stop row returns false.
            return false;
        }

        /// <summary>
        /// ヘッダ変換
        /// </summary>
        /// <param name="storeName">Historyファイル名</param>
        private void ConversionHeader(string storeName)
        {
            // The folder and base name of the store file are recorded before the header is read.
            InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
            InformationData.StoreFileName = Path.GetFileNameWithoutExtension(storeName);

            string attFreqFormat, attTimeFormat;
            StreamReader sr = new StreamReader(storeName, Encoding.GetEncoding("Shift_JIS"));

            // Header lines are read in a fixed order. A missing line makes Trim throw on null, and
            // any failure becomes CheckOff.
            try
            {
                // The machine defaults to NL21PA1; a first line exactly equal to "NL-22PA1"
                // selects NL22PA1.
                InformationData.MachineName = MachineType.NL21PA1;

                if (sr.ReadLine() == MachineName)
                {
                    InformationData.MachineName = MachineType.NL22PA1;
                }
                sr.ReadLine();
                sr.ReadLine();

                if (sr.ReadLine().Trim().StartsWith("Auto1"))
                {
                    InformationData.MeasurementMode = StoreMeasurementMode.Lp;
                }
                else
                {
                    InformationData.MeasurementMode = StoreMeasurementMode.Leq;
                }

                InformationData.StartDate = Common.DateTimeParse(sr.ReadLine().Trim(), true);
                InformationData.EndDate = Common.DateTimeParse(sr.ReadLine().Trim(), true);

                if (InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    string[] hms = sr.ReadLine().Split(':');

                    int hour;
                    int min;
                    int sec;

                    int.TryParse(hms[0], out hour);
                    int.TryParse(hms[1], out min);
                    int.TryParse(hms[2], out sec);
                    InformationData.TimeSetting = "";
                    if (hour > 0)
                    {
                        InformationData.TimeSetting = hour.ToString() + "hour";
                    }
                    else if (min > 0)
                    {
                        InformationData.TimeSetting = min.ToString() + "min";
                    }
                    else if (sec > 0)
                    {
                        InformationData.TimeSetting = sec.ToString() + "sec";
                    }
                }
                else
                {
                    sr.ReadLine();
                    InformationData.TimeSetting = "";
                }

                InformationData.MeasurementTime = sr.ReadLine();

                attFreqFormat = sr.ReadLine().Trim();
                if (attFreqFormat.StartsWith(CFreq))
                {
                    InformationData.AttributeFreq = "C";
                }
                else if (attFreqFormat.StartsWith(AFreq))
                {
                    InformationData.AttributeFreq = "A";
                }
                else if (attFreqFormat.StartsWith(FLATFreq))
                {
                    InformationData.AttributeFreq = FLATFreq;
                }

                attTimeFormat = sr.ReadLine().Trim();
                if (attTimeFormat.StartsWith(FTime))
                {
                    InformationData.AttributeTime = "F";
                }
                else if (attTimeFormat.StartsWith(STime))
                {
                    InformationData.AttributeTime = "S";
                }
                InformationData.SamplingCycle = sr.ReadLine().Trim();

                InformationData.OptionFilter = sr.ReadLine().Trim();
                InformationData.FilterFrequency = sr.ReadLine().Trim();
                InformationData.LowPassFrequency = sr.ReadLine().Trim();
                sr.ReadLine();

                //測定データチェック用(書きこまれるファイルがないときの終了条件)
                this._DataCount = Convert.ToInt64(sr.ReadLine());

                // TemporaryFileName is set only after the whole header has been parsed, so both
                // data paths open the name built in the constructor.
                this.TemporaryFileName = this._TempFileSaveName;
            }
            catch
            {
                throw new StoreDataException(StoreError.CheckOff);
            }
            finally
            {
                // The reader is disposed on both success and failure.
                sr.Dispose();
            }
        }

    }
}
