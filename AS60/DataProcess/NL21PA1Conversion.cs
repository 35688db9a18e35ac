/*
 * Converts one stored measurement from an NL-21PA1 or NL-22PA1 into the AS60 data model.
 * DataConversion first parses the text header to fill InformationData and fix the temporary file
 * name. It then converts the records with either the binary Auto1 reader or the comma-separated
 * Auto2 reader, and finally loads an optional .rwh sound header that sits beside the store file.
 * Both record readers write each item through the shared _AS60NL20File writer, count the items in
 * _NL20DataCount, and collect over-range and under-range periods as start/end pairs. A true result
 * means a record flagged as an end stopped the reading early, and failures surface as
 * StoreDataException codes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// NL-21/22PA1のデータ変換
    /// </summary>
    public class NL21PA1Conversion : AS60ConversionData
    {
        /// <summary>
        /// Number of header lines ConversionHeader consumes, from the model name through the record
        /// count. Auto2 reads one line and then skips this many, so its first data row is the 18th
        /// line.
        /// </summary>
        private const int HeaderCount = 16;         // ヘッダ部分行数
        /// <summary>
        /// Exact first-line text that switches the model from NL21PA1 to NL22PA1; the comparison is
        /// case-sensitive and the line is not trimmed.
        /// </summary>
        private const string MachineName = "NL-22PA1";      // 機種名
        // 聴感補正
        private const string CFreq = "C特性";
        private const string AFreq = "A特性";
        private const string FLATFreq = "FLAT";
        // 動特性
        private const string FTime = "Fast";
        private const string STime = "Slow";

        /// <summary>
        /// Record count taken from the last header line. It is passed to StoreProcessing as the
        /// progress total and does not bound either reading loop.
        /// </summary>
        private long _DataCount = 0;

        /// <summary>
        /// Records written to the temporary file in the current conversion. DataCountReWrite uses
        /// it, and a zero count together with a stop result makes DataConversion throw PauseNon.
        /// </summary>
        private int _NL20DataCount = 0;
        /// <summary>
        /// Temporary output path fixed at construction; it is copied to TemporaryFileName only
        /// after the whole header parses without error.
        /// </summary>
        private string _TempFileSaveName;
        /// <summary>
        /// Writer shared by both record readers: each reader opens it with SaveToFile, writes and
        /// flushes one item per record, and closes it in its own finally block.
        /// </summary>
        private AS60ConversionWriteFile _AS60NL20File = new AS60ConversionWriteFile();
        public NL21PA1Conversion()
        {
            // The name is NL21Temp followed by the local time formatted down to tenths of a
            // second, with no extension.
            _TempFileSaveName = System.IO.Path.Combine(SystemFolderReplace.Instance().TempFolder, "NL21Temp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
        }
        /// <summary>
        /// データ変換
        /// </summary>
        /// <param name="storeName"></param>
        /// <returns></returns>
        public override bool DataConversion(string storeName)
        {
            string folder;
            // Becomes true when the chosen reader stopped at a record whose end flag was set.
            bool retPause = false;
            /// ヘッダ部分読み込み
            ConversionHeader(storeName);

            // The folder is reused below to find the sound header next to the store file.
            folder = Path.GetDirectoryName(storeName);

            // Reset so a repeated call counts from zero. The header call above has already set
            // MeasurementMode, the weighting and cycle fields and TemporaryFileName, which both
            // readers depend on.
            _NL20DataCount = 0;
            /// Data部分読み込み
            if (InformationData.MeasurementMode == StoreMeasurementMode.Lp)
            {
                /// Auto1の場合
                retPause = ConversionAuto1Data(storeName);
            }
            else
            {
                /// Auto2の場合
                retPause = ConversionAuto2Data(storeName);
            }
            /// 音観察
            string soundHeader = folder + "\\" + System.IO.Path.GetFileNameWithoutExtension(storeName) + ".rwh";
            // The sound header shares the store file's folder and base name with the .rwh
            // extension, so ST0001.csv pairs with ST0001.rwh. It is converted even when the data
            // reader returned true.
            if (System.IO.File.Exists(soundHeader))
            {
                /// 音観察データがある場合は変換を行う
                ConversionWaveHeader(soundHeader);
            }

            // This check runs after the sound header, so sound items are already loaded when it
            // throws. A stopped read with at least one written record returns true instead.
            if (retPause && _NL20DataCount == 0)
            {
                /// 最初の一個目でノイズの場合はデータがない
                throw new StoreDataException(StoreError.PauseNon);
            }

            // True tells the caller that reading stopped at a flagged record; false means the data
            // ran to the end of the file.
            return retPause;
        }
        /// <summary>
        /// 音観察ヘッダの変換を行う
        /// </summary>
        /// <param name="storeName"></param>
        private void ConversionWaveHeader(string storeName)
        {
            string lineData;
            // Holds the key/value pairs from up to six leading lines; a repeated key makes Add
            // throw, and that surfaces as SoundConv.
            Dictionary<string, string> dataPrm = new Dictionary<string, string>();
            int cnt;
            TimeSpan span;
            int timerPrm;
            int totalCnt;
            string[] soundData = new string[3];
            // This reader uses the StreamReader default encoding, unlike the Shift_JIS header
            // reader.
            StreamReader read = new StreamReader(storeName);
            try
            {
                dataPrm.Clear();

                try
                {
                    // ヘッダ部分
                    for (cnt = 0; cnt < 6; cnt++)
                    {
                        // Each line is split at commas and only the first two fields are kept; a
                        // line without a comma fails on splitData[1]. Reading stops early at end
                        // of file.
                        lineData = read.ReadLine();
                        if (lineData == null)
                            break;
                        // , で区切る
                        string[] splitData = lineData.Split(new char[] { ',' });
                        dataPrm.Add(splitData[0], splitData[1].Trim());
                    }
                    /// SE数+SI数分 
                    int.TryParse(dataPrm["SE file number"], out timerPrm);
                    totalCnt = timerPrm;
                    int.TryParse(dataPrm["SI file number"], out timerPrm);
                    totalCnt += timerPrm;

                    // Each sound entry takes three lines: the file base name, the start time and
                    // the duration.
                    for (cnt = 0; cnt < totalCnt; cnt++)
                    {
                        // Reports progress with zero counts once per sound entry.
                        StoreProcessing(ProcessType.FileRead, 0, 0);
                        /// ヘッダ部分
                        for (int loop = 0; loop < 3; loop++)
                        {
                            // On end of file the inner loop stops; a missing duration line then
                            // makes TimeSpan.Parse throw, and the conversion fails as SoundConv.
                            soundData[loop] = read.ReadLine();
                            if (soundData[loop] == null)
                            {
                                break;
                            }
                        }

                        SoundDataItem item = new SoundDataItem();
                        // .wav is appended to the name exactly as read, without trimming.
                        item.SoundFileName = soundData[0] + ".wav";
                        item.StartDate = Common.DateTimeParse(soundData[1], true);
                        span = TimeSpan.Parse(soundData[2]);
                        // End time is the start plus the duration: a start of 10:00:00 and a
                        // duration of 00:00:05.5 give 10:00:05.500.
                        item.EndDate = item.StartDate.AddMilliseconds(span.TotalMilliseconds);
                        InformationData.SoundList.AddItem(item);
                    }
                }
                catch
                {
                    // Every failure in the sound header, whether a parse error or a missing key,
                    // is reported with the single SoundConv code.
                    throw new StoreDataException(StoreError.SoundConv);
                }
            }
            finally
            {
                // Closed in finally so the file is released even when SoundConv is thrown.
                read.Close();
                read.Dispose();
            }
        }
        /// <summary>
        /// Auto1データの変換を行う
        /// </summary>
        /// <param name="storeName"></param>
        /// <returns></returns>
        private bool ConversionAuto1Data(string storeName)
        {
            // Start of the open over-range run; MinValue means no run is open.
            DateTime tempOverStart = DateTime.MinValue;
            DateTime tempOverEnd = DateTime.MinValue;

            // Same pair for under-range runs, which are tracked independently of over-range.
            DateTime tempUnderStart = DateTime.MinValue;
            DateTime tempUnderEnd = DateTime.MinValue;

            // Maps the header's sampling-cycle text to the step in milliseconds between record
            // timestamps. Cycle text missing from this table makes the lookup in the loop throw,
            // and that is reported as CheckOff.
            Dictionary<string, int> timeTable = new Dictionary<string, int>();
            timeTable.Add("100msec", 100);
            timeTable.Add("200msec", 200);
            timeTable.Add("1sec", 1000);
            timeTable.Add("Leq,1sec", 1000);

            DataKind[] kind = new DataKind[10];
            // With the one-second Leq cycle only kind[0] is set, chosen from the weighting letter;
            // "FLAT" or any other value maps to Leq_1s. Other cycles ask DataKindConversion to
            // fill the list of up to ten kinds.
            if (InformationData.SamplingCycle == "Leq,1sec")
            {
                switch (InformationData.AttributeFreq)
                {
                    case "A": kind[0] = DataKind.LAeq_1s;
                        break;
                    case "C": kind[0] = DataKind.LCeq_1s;
                        break;
                    default: kind[0] = DataKind.Leq_1s;
                        break;
                }
            }
            else
            {
                DataKindConversion.GetDataKind(MachineType.NL21PA1, InformationData.MeasurementMode,
                    InformationData.AttributeFreq, InformationData.AttributeTime, InformationData.Ly, kind);
            }
            // Display columns are set up from the chosen kinds before any record is written.
            InformationData.InitDisplayData(kind);

            using (FileStream st = new FileStream(storeName, FileMode.Open, FileAccess.Read))
            using (BinaryReader read = new BinaryReader(st))
            {
                // Binary records begin 256 bytes into the file; the bytes before them are skipped
                // here and are not read as data.
                st.Seek(256, SeekOrigin.Begin);

                // Opens the temporary output. A failure throws NonFile before the try below, so
                // the code reaches the caller unwrapped.
                if (!_AS60NL20File.SaveToFile(TemporaryFileName, InformationData.DataType, InformationData.DataItem.Count, Count))
                {
                    /// 環境設定ファイルに書き込みができなかった
                    throw new StoreDataException(StoreError.NonFile);
                }

                // Step used for the end times of runs; record timestamps advance by the timeTable
                // value instead.
                double cycle = InformationData.GetSamplingCycle;
                try
                {
                    // Timestamps are built, not read: the first record gets StartDate and each
                    // later one adds the table step, so with "200msec" the fifth record is at
                    // StartDate plus 800 ms.
                    DateTime measDate = InformationData.StartDate;
                    while (st.Position < st.Length)
                    {
                        StoreProcessing(ProcessType.FileRead, _NL20DataCount + Count, _DataCount);
                        // Each record is three bytes: two hold the level and the third holds
                        // status flags. A trailing partial record yields a shorter array, and
                        // indexing into it throws, which is reported as CheckOff.
                        byte[] data = read.ReadBytes(3);
                        AS60ConversionItem convItem = new AS60ConversionItem();
                        convItem.EventDateTime = measDate;
                        convItem.MeasTime = TimeSpan.FromMilliseconds(InformationData.GetSamplingCycle);
                        for (int loop = 0; loop < 10; loop++)
                        {
                            switch (kind[loop])
                            {
                                case DataKind.LAeq:
                                case DataKind.LAIeq:
                                case DataKind.LCeq:
                                case DataKind.LZeq:
                                case DataKind.Leq_1s:
                                case DataKind.LAeq_1s:
                                case DataKind.LCeq_1s:
                                case DataKind.Leq:
                                    // The level is stored in tenths: the low four bits of the
                                    // first byte times 256, plus the second byte. Bytes 0x03 and
                                    // 0x2A give 3*256+42 = 810, stored as 81.0; the largest
                                    // possible value is 409.5.
                                    float calc = (data[0] & 0x0f) * 256 + (data[1] & 0xff);
                                    calc /= 10;
                                    convItem.Add(kind[0], calc);
                                    break;
                                case DataKind.LAF:
                                case DataKind.LAS:
                                case DataKind.LAI:
                                case DataKind.LCF:
                                case DataKind.LCS:
                                case DataKind.LCI:
                                case DataKind.LZF:
                                case DataKind.LZS:
                                case DataKind.LZI:
                                case DataKind.LF:
                                case DataKind.LS:


                                    // Instantaneous-level kinds decode the same two bytes in the
                                    // same way.
                                    float tempData = (data[0] & 0x0f) * 256 + (data[1] & 0xff);
                                    tempData /= 10;
                                    convItem.Add(kind[0], tempData);
                                    break;
                            }
                        }

                        // Bit 0x80 of the flag byte marks over-range. A run ends at the last
                        // flagged record's time plus one cycle minus 1 ms, so a cycle of 100 ms
                        // and a last flagged record at 10:00:00.300 give 10:00:00.399.
                        if ((data[2] & 0x80) == 0x80)
                        {
                            // オーバーロードかどうか
                            if (tempOverStart == DateTime.MinValue)
                                tempOverStart = convItem.EventDateTime;
                            tempOverEnd = convItem.EventDateTime.AddMilliseconds(cycle);
                            tempOverEnd = tempOverEnd.AddMilliseconds(-1.0);
                            convItem.Supplement |= DataSup.Over;
                        }
                        else if (tempOverStart != DateTime.MinValue)
                        {
                            // The first record with the flag clear closes the open run, adds it to
                            // the list and resets both markers.
                            SupDataItem supItem = new SupDataItem();
                            supItem.StartDate = tempOverStart;
                            supItem.EndDate = tempOverEnd;
                            InformationData.OverDataList.AddItem(supItem);

                            tempOverStart = DateTime.MinValue;
                            tempOverEnd = DateTime.MinValue;
                        }

                        // Bit 0x40 marks under-range and is tracked as its own run in the same
                        // way.
                        if ((data[2] & 0x40) == 0x40)
                        {
                            // アンダーオーバーかどうか
                            if (tempUnderStart == DateTime.MinValue)
                                tempUnderStart = convItem.EventDateTime;
                            tempUnderEnd = convItem.EventDateTime.AddMilliseconds(cycle);
                            tempUnderEnd = tempUnderEnd.AddMilliseconds(-1.0);
                            convItem.Supplement |= DataSup.Under;
                        }
                        else if (tempUnderStart != DateTime.MinValue)
                        {
                            SupDataItem supItem = new SupDataItem();
                            supItem.StartDate = tempUnderStart;
                            supItem.EndDate = tempUnderEnd;
                            InformationData.UnderDataList.AddItem(supItem);

                            tempUnderStart = DateTime.MinValue;
                            tempUnderEnd = DateTime.MinValue;
                        }

                        // Bit 0x20 stops reading. This record is neither written nor counted,
                        // EndDate is not advanced for it, and the trailing run flush below is not
                        // reached; the finally block still rewrites the count and closes the
                        // output.
                        if ((data[2] & 0x20) == 0x20)
                        {
                            return true;
                        }

                        // EndDate ends up one step after the timestamp of the last written record.
                        measDate = measDate.AddMilliseconds(timeTable[InformationData.SamplingCycle]);
                        InformationData.EndDate = measDate;

                        // Bit 0x10 marks the record invalid; the record is still written.
                        if ((data[2] & 0x10) == 0x10)
                        {
                            convItem.Supplement |= DataSup.Invalid;
                        }
                        // Flushing after every item keeps the temporary file current if a later
                        // record fails.
                        _AS60NL20File.WriteItem(convItem);
                        _AS60NL20File.Flush();
                        _NL20DataCount++;
                    }
                    // オーバーアンダーの追い出し
                    if (tempOverStart != DateTime.MinValue)
                    {
                        // Runs still open at end of file have no clear record after them, so they
                        // are recorded here with their last computed end.
                        SupDataItem supItem = new SupDataItem();
                        supItem.StartDate = tempOverStart;
                        supItem.EndDate = tempOverEnd;
                        InformationData.OverDataList.AddItem(supItem);
                    }
                    if (tempUnderStart != DateTime.MinValue)
                    {
                        SupDataItem supItem = new SupDataItem();
                        supItem.StartDate = tempUnderStart;
                        supItem.EndDate = tempUnderEnd;
                        InformationData.UnderDataList.AddItem(supItem);
                    }
                }
                catch (StoreDataException exp)
                {
                    // StoreDataException codes pass through unchanged; any other failure, such as
                    // an unknown cycle key or a short record, becomes CheckOff.
                    throw new StoreDataException(exp.StoreException);
                }
                catch
                {
                    throw new StoreDataException(StoreError.CheckOff);
                }
                finally
                {
                    read.Close();
                    st.Dispose();

                    // The record count in the temporary file is rewritten only when at least one
                    // record was written; the file is closed either way.
                    if (_NL20DataCount > 0)
                    {
                        _AS60NL20File.DataCountReWrite(_NL20DataCount);
                    }
                    _AS60NL20File.Close();
                }
            }
            // Reaching the end of the file without an end flag returns false.
            return false;
        }
        /// <summary>
        /// Auto2データの変換を行う
        /// </summary>
        /// <param name="storeName"></param>
        /// <returns></returns>
        private bool ConversionAuto2Data(string storeName)
        {
            string lineData;
            string[] splitData;

            // オーバーロード
            DateTime tempOverStart = DateTime.MinValue;
            DateTime tempOverEnd = DateTime.MinValue;

            // アンダーレンジ
            DateTime tempUnderStart = DateTime.MinValue;
            DateTime tempUnderEnd = DateTime.MinValue;

            double cycle = InformationData.GetSamplingCycle;

            // Auto2 stores are read as comma-separated text.
            StreamReader read = new StreamReader(storeName);

            try
            {
                // An empty file fails with DataNon before the output file is opened.
                if ((lineData = read.ReadLine()) == null)
                {
                    throw new StoreDataException(StoreError.DataNon);
                }

                // Kinds always come from DataKindConversion here; Auto2 has no one-second Leq case
                // like Auto1.
                DataKind[] kind = new DataKind[10];
                DataKindConversion.GetDataKind(MachineType.NL21PA1, InformationData.MeasurementMode,
                    InformationData.AttributeFreq, InformationData.AttributeTime, InformationData.Ly, kind);
                InformationData.InitDisplayData(kind);

                for (int loop = 0; loop < HeaderCount; loop++)
                {
                    read.ReadLine();
                }

                // Thrown before the inner try, so NonFile reaches the caller directly while the
                // outer finally still closes the writer.
                if (!_AS60NL20File.SaveToFile(TemporaryFileName, InformationData.DataType, InformationData.DataItem.Count, Count))
                {
                    /// 環境設定ファイルに書き込みができなかった
                    throw new StoreDataException(StoreError.NonFile);
                }

                try
                {
                    // A row needs at least 16 fields: date in 1, measurement time in 2, Leq in 3,
                    // LE in 4, max in 5, min in 6, LN1 to LN5 in 7 to 11, over in 12, under in 13,
                    // end in 14 and invalid in 15. A shorter row throws and is reported as
                    // CheckOff.
                    while ((lineData = read.ReadLine()) != null)
                    {
                        AS60ConversionItem convItem = new AS60ConversionItem();
                        /// ストアの進行状況を出す
                        StoreProcessing(ProcessType.FileRead, _NL20DataCount + Count, _DataCount);
                        // カンマで区切る
                        splitData = lineData.Split(new char[] { ',' });
                        convItem.EventDateTime = Common.DateTimeParse(splitData[1], true);
                        convItem.MeasTime = Common.TimeSpanParse(splitData[2]);
                        // Set when any configured kind produced a value other than
                        // Single.MinValue.
                        bool allChk = false;
                        for (int loop = 0; loop < 10; loop++)
                        {
                            // Single.MinValue is the no-value marker; a kind the switch does not
                            // handle keeps this marker and is still added.
                            float data = Single.MinValue;
                            switch (kind[loop])
                            {
                                case DataKind.LAeq:
                                case DataKind.LCeq:
                                case DataKind.LZeq:
                                case DataKind.Leq:
                                    data = Common.SingleParse(splitData[3]);
                                    break;
                                case DataKind.LAE:
                                case DataKind.LCE:
                                case DataKind.LZE:
                                case DataKind.LE:
                                    data = Common.SingleParse(splitData[4]);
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
                                    data = Common.SingleParse(splitData[5]);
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
                                    data = Common.SingleParse(splitData[6]);
                                    break;

                                case DataKind.LN1:
                                    data = Common.SingleParse(splitData[7]);
                                    break;
                                case DataKind.LN2:
                                    data = Common.SingleParse(splitData[8]);
                                    break;
                                case DataKind.LN3:
                                    data = Common.SingleParse(splitData[9]);
                                    break;
                                case DataKind.LN4:
                                    data = Common.SingleParse(splitData[10]);
                                    break;
                                case DataKind.LN5:
                                    data = Common.SingleParse(splitData[11]);
                                    break;
                            }
                            // NoData slots are skipped, so only configured kinds are added to the
                            // item.
                            if (kind[loop] != DataKind.NoData)
                            {
                                if (data != Single.MinValue)
                                {
                                    allChk = true;
                                }
                                convItem.Add(kind[loop], data);
                            }
                        }
                        // A row with no value for any kind gets a zero measurement time but is
                        // still written.
                        if (!allChk)
                        {
                            convItem.MeasTime = TimeSpan.Zero;
                        }
                        // オーバーロードかどうか
                        string overData = splitData[12].Trim();
                        // Flag fields count as set when their trimmed text starts with "1".
                        if (overData.StartsWith("1"))
                        {
                            if (tempOverStart == DateTime.MinValue)
                                tempOverStart = convItem.EventDateTime;
                            else if (tempOverEnd > tempOverStart)
                            {
                                /// 連続発生してない場合は追い出す
                                SupDataItem supItem = new SupDataItem();
                                // While a run is open, a set flag with tempOverEnd later than
                                // tempOverStart records the open run and starts a new one at this
                                // row. With a cycle of 1000 ms, rows flagged at 10:00:00 and
                                // 10:00:01 record 10:00:00 to 10:00:00.999 and open a new run at
                                // 10:00:01.
                                supItem.StartDate = tempOverStart;
                                supItem.EndDate = tempOverEnd;
                                InformationData.OverDataList.AddItem(supItem);
                                tempOverStart = convItem.EventDateTime;
                            }
                            // The run end is this row's time plus one cycle minus 1 ms.
                            tempOverEnd = convItem.EventDateTime.AddMilliseconds(cycle);
                            tempOverEnd = tempOverEnd.AddMilliseconds(-1.0);
                            convItem.Supplement |= DataSup.Over;
                        }
                        else if (tempOverStart != DateTime.MinValue)
                        {
                            // A clear flag records the open run and resets both markers.
                            SupDataItem supItem = new SupDataItem();
                            supItem.StartDate = tempOverStart;
                            supItem.EndDate = tempOverEnd;
                            InformationData.OverDataList.AddItem(supItem);

                            tempOverStart = DateTime.MinValue;
                            tempOverEnd = DateTime.MinValue;
                        }

                        // アンダーオーバーかどうか
                        string underData = splitData[13].Trim();
                        // Under-range uses field 13 with the same run logic as over-range.
                        if (underData.StartsWith("1"))
                        {
                            if (tempUnderStart == DateTime.MinValue)
                                tempUnderStart = convItem.EventDateTime;
                            else if (tempUnderEnd > tempUnderStart)
                            {
                                /// 連続発生してない場合は追い出す
                                SupDataItem supItem = new SupDataItem();
                                supItem.StartDate = tempUnderStart;
                                supItem.EndDate = tempUnderEnd;
                                InformationData.UnderDataList.AddItem(supItem);
                                tempUnderStart = convItem.EventDateTime;
                            }
                            tempUnderEnd = convItem.EventDateTime.AddMilliseconds(cycle);
                            tempUnderEnd = tempUnderEnd.AddMilliseconds(-1.0);
                            convItem.Supplement |= DataSup.Under;
                        }
                        else if (tempUnderStart != DateTime.MinValue)
                        {
                            SupDataItem supItem = new SupDataItem();
                            supItem.StartDate = tempUnderStart;
                            supItem.EndDate = tempUnderEnd;
                            InformationData.UnderDataList.AddItem(supItem);

                            tempUnderStart = DateTime.MinValue;
                            tempUnderEnd = DateTime.MinValue;
                        }

                        // Field 15 marks the row invalid; the row is still written.
                        string noiseData = splitData[15].Trim();
                        if (noiseData.StartsWith("1"))
                        {
                            convItem.Supplement |= DataSup.Invalid;
                        }

                        // データ部
                        string endPause = splitData[14].Trim();
                        // Field 14 stops reading. The row is not written or counted, EndDate is
                        // not advanced, and open runs are not flushed.
                        if (endPause.StartsWith("1"))
                        {
                            /// 終了ノードは終わり
                            return true;
                        }
                        // EndDate becomes this row's time plus one full cycle, without the 1 ms
                        // reduction used for run ends.
                        InformationData.EndDate = convItem.EventDateTime.AddMilliseconds(cycle);
                        _AS60NL20File.WriteItem(convItem);
                        _AS60NL20File.Flush();
                        _NL20DataCount++;
                    }
                    // オーバーアンダーの追い出し
                    if (tempOverStart != DateTime.MinValue)
                    {
                        // Runs still open at end of file are recorded with their last computed
                        // end.
                        SupDataItem supItem = new SupDataItem();
                        supItem.StartDate = tempOverStart;
                        supItem.EndDate = tempOverEnd;
                        InformationData.OverDataList.AddItem(supItem);
                    }
                    if (tempUnderStart != DateTime.MinValue)
                    {
                        SupDataItem supItem = new SupDataItem();
                        supItem.StartDate = tempUnderStart;
                        supItem.EndDate = tempUnderEnd;
                        InformationData.UnderDataList.AddItem(supItem);
                    }
                }
                catch (StoreDataException exp)
                {
                    // Same error mapping as in the Auto1 reader.
                    throw new StoreDataException(exp.StoreException);
                }
                catch
                {
                    throw new StoreDataException(StoreError.CheckOff);
                }
            }
            finally
            {
                // This finally also runs for DataNon and NonFile. With zero records the count is
                // not rewritten, but the writer is still closed, even when SaveToFile was never
                // reached.
                if (_NL20DataCount > 0)
                {
                    _AS60NL20File.DataCountReWrite(_NL20DataCount);
                }
                _AS60NL20File.Close();
                read.Dispose();
            }
            return false;
        }
        /// <summary>
        /// ヘッダ部のデータ変換を行う
        /// </summary>
        /// <param name="storeName"></param>
        private void ConversionHeader(string storeName)
        {
            // ディレクトリ名を取得する
            InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
            // ファイル名を取得する
            InformationData.StoreFileName = System.IO.Path.GetFileNameWithoutExtension(storeName);

            // The model defaults to NL21PA1 and changes only when the first line matches
            // MachineName.
            InformationData.MachineName = MachineType.NL21PA1;
            // The header is Shift_JIS text. For Auto1 stores only these leading lines are read as
            // text, and the binary records are read separately from byte 256.
            StreamReader read = new StreamReader(storeName, Encoding.GetEncoding("Shift_JIS"));
            string tempStr;
            string calc;
            try
            {
                // 機種名
                if ((calc = read.ReadLine()) == null) throw new StoreDataException(StoreError.CheckOff);
                if (calc == MachineName)
                {
                    /// NL-22PA1 のデータ変換
                    InformationData.MachineName = MachineType.NL22PA1;
                }

                // The serial-number and firmware lines are read and discarded without an
                // end-of-file check.
                read.ReadLine();  // 機器製造番号
                // ファームバージョン
                read.ReadLine();
                // 測定種別
                if ((calc = read.ReadLine()) == null) throw new StoreDataException(StoreError.CheckOff);
                // Any mode line not starting with Auto1 is treated as Leq, and DataConversion then
                // uses the text reader.
                if (calc.Trim().StartsWith("Auto1"))
                {
                    InformationData.MeasurementMode = StoreMeasurementMode.Lp;
                }
                else
                {
                    InformationData.MeasurementMode = StoreMeasurementMode.Leq;
                }
                // 開始時間
                if ((calc = read.ReadLine()) == null) throw new StoreDataException(StoreError.CheckOff);
                // The start time seeds the Auto1 timestamps. The end time read next is overwritten
                // by both readers as records are written.
                InformationData.StartDate = Common.DateTimeParse(calc.Trim(), true);
                // 終了時間
                if ((calc = read.ReadLine()) == null) throw new StoreDataException(StoreError.CheckOff);
                InformationData.EndDate = Common.DateTimeParse(calc.Trim(), true);
                // 時間設定
                if ((calc = read.ReadLine()) == null) throw new StoreDataException(StoreError.CheckOff);
                // For Leq the h:m:s text is reduced to its largest non-zero unit: 01:30:00 gives
                // "1hour" and 00:10:00 gives "10min". 00:00:00 leaves the setting empty, and fewer
                // than three colon fields throw, which is reported as CheckOff.
                if (InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    string[] timeData = calc.Split(new char[] { ':' });
                    int hourData;
                    int minData;
                    int secData;
                    int.TryParse(timeData[0], out hourData);
                    int.TryParse(timeData[1], out minData);
                    int.TryParse(timeData[2], out secData);
                    InformationData.TimeSetting = "";
                    if (hourData > 0)
                    {
                        InformationData.TimeSetting = hourData.ToString() + "hour";
                    }
                    else if (minData > 0)
                    {
                        InformationData.TimeSetting = minData.ToString() + "min";
                    }
                    else if (secData > 0)
                    {
                        InformationData.TimeSetting = secData.ToString() + "sec";
                    }
                }
                else
                {
                    // In Auto1 the time setting line, already read above, is left empty.
                    InformationData.TimeSetting = "";
                }
                // 測定時間
                InformationData.MeasurementTime = read.ReadLine();
                // 聴感特性 
                if ((calc = read.ReadLine()) == null) throw new StoreDataException(StoreError.CheckOff);
                calc = calc.Trim();
                if (calc.StartsWith(CFreq))
                {
                    InformationData.AttributeFreq = "C";
                }
                else if (calc.StartsWith(AFreq))
                {
                    InformationData.AttributeFreq = "A";
                }
                else if (calc.StartsWith(FLATFreq))
                {
                    InformationData.AttributeFreq = FLATFreq;
                }
                // 動特性
                if ((tempStr = read.ReadLine()) == null) throw new StoreDataException(StoreError.CheckOff);
                tempStr = tempStr.Trim();
                if (tempStr.StartsWith(FTime))
                {
                    InformationData.AttributeTime = "F";
                }
                else if (tempStr.StartsWith(STime))
                {
                    InformationData.AttributeTime = "S";
                }
                // サンプリングサイクル
                InformationData.SamplingCycle = read.ReadLine().Trim();
                // オプションフィルタ
                InformationData.OptionFilter = read.ReadLine().Trim();
                // フィルタ選択
                InformationData.FilterFrequency = read.ReadLine().Trim();
                // 低域フィルタ
                InformationData.LowPassFrequency = read.ReadLine().Trim();
                // Tau(τ)
                read.ReadLine();
                // データレコード数
                _DataCount = Convert.ToInt64(read.ReadLine());

                // TemporaryFileName is set last, only after every header line has parsed. At end
                // of file the unchecked lines above throw on Trim and the failure becomes
                // CheckOff.
                TemporaryFileName = _TempFileSaveName;
            }
            catch
            {
                // Every failure here, including the StoreDataException thrown above, is reported
                // as CheckOff.
                throw new StoreDataException(StoreError.CheckOff);
            }
            finally
            {
                // The header reader is released before a data reader opens the same file.
                read.Dispose();
            }
        }
    }
}
