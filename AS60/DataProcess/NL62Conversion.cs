/*
 * Converts NL62 and NL62A logger data into AS60 conversion items by overriding two steps of the
 * NL42 converter. ConversionHeader reads the comma-separated header of a logger file into a
 * key/value dictionary. From it, the method adds at most two AS60ConversionData entries, Lp first
 * and then Leq, carrying instrument, weighting, Ly and timing settings. It then gives each entry a
 * numbered temporary file name, a fresh writer and a zeroed counter. GetDataKind turns an
 * AS60ConversionInformation record like the ones built here into an ordered list of DataKind
 * columns, and asks GetLyDataKind for the optional Ly column. Any failure while the header is read
 * becomes a single StoreDataException.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Windows.Forms;

using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// NL62のロガーデータをコンバートするクラスです
    /// </summary>
    public class NL62Conversion : NL42Conversion
    {
        /// <summary>
        /// NL62の計測情報を保持するクラスのフィールド名
        /// </summary>
        //カットオフ周波数
        private const string CutoffFrequency = "LPF Cutoff Frequency";
        //HPF
        private const string HPFMode = "HPF Mode";
        //サブチャンネル周波数重み付け
        protected new const string Sub_Frequency_Weighting = "Frequency Weighting (Sub)";
        //サブチャンネル時間重み付け
        protected new const string Sub_Time_Weighting = "Time Weighting (Sub)";
        //サブチャンネル使用有無
        protected new const string Sub_Channel = "Display Sub Channel";

        /// <summary>
        /// ConversionHeader sets this to true when the sub-channel header value is anything other
        /// than "Off". That method never assigns false, so true stays once it has been set.
        /// </summary>
        protected bool _SubChannel = false;

        /// <summary>
        /// ロガーデータファイルより計測情報を取得します。
        /// </summary>
        /// <param name="storeName">ロガーデータファイル名</param>
        protected override void ConversionHeader(string storeName)
        {
            string readData;
            string serialnumber;
            int lpDataNumber = 0, leqDataNumber = 0; //LpとLeqのデータ数
            string Lpstore, Leqstore;
            // Maps each header key to its value. Keys are the first comma field exactly as
            // written, untrimmed, and values are the trimmed second field, so every lookup below
            // must match the file's key text exactly.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            string Hpfmode;
            string Sub_Freq;
            string Sub_Time;

            // The reader is opened before the try. A missing or unreadable file therefore surfaces
            // as the StreamReader's own exception rather than as StoreDataException. Once the
            // reader is open, the finally below disposes it on every path.
            StreamReader sr = new StreamReader(storeName);
            try
            {
                dictionary.Clear();
                //ヘッダー情報をDictionaryに読み込む
                while ((readData = sr.ReadLine()) != null)
                {
                    // Only the first two comma fields are used. A line "Key, 12 ,extra" stores key
                    // "Key" with value "12", and a line with no comma is skipped entirely.
                    string[] splitString = readData.Split(',');
                    if (splitString.Length > 1)
                    {
                        // Dictionary.Add throws on a repeated key, so a header containing the same
                        // key twice ends in the outer catch and is reported as
                        // StoreDataException(CheckOff).
                        dictionary.Add(splitString[0], splitString[1].Trim());
                    }
                }
                // An empty serial number is recorded as "-". A missing key throws
                // KeyNotFoundException, which the outer catch turns into StoreDataException like
                // every other header error.
                if (dictionary[Serial_Number] != "")
                {
                    serialnumber = dictionary[Serial_Number];
                }
                else
                {
                    serialnumber = "-";
                }
                // Index_Number must parse as an int, otherwise the whole header is rejected.
                // Because the value is parsed and later written back as text, " 007" ends up as
                // MachineID "7".
                _IndexNumber = int.Parse((dictionary[Index_Number]).Trim());
                _StoreNumber = (dictionary[Store_Name]).Trim();

                //ロガーデータのLpとLeqのデータ数
                try
                {
                    // A count that does not parse becomes 0, and a 0 count keeps that mode's item
                    // from being created below. A missing key is also caught here, but the later
                    // _LpDataCount step reads the same key again outside any inner try.
                    lpDataNumber = int.Parse((dictionary[Lp_Data_Number]).Trim());
                }
                catch { lpDataNumber = 0; }

                try
                {
                    // Same fallback for the Leq count. For example, the value "abc" gives 0, and
                    // no Leq item is built even when the Leq interval is on.
                    leqDataNumber = int.Parse((dictionary[Leq_Data_Number]).Trim());
                }
                catch { leqDataNumber = 0; }

                //Lpのデータの取得
                Lpstore = Path.GetFileNameWithoutExtension(storeName);
                // Both item names start from the input file's base name, with the folder and
                // extension removed.
                Leqstore = Lpstore;
                // Spaces anywhere in the value are removed before the case-sensitive comparison
                // with "Off". For example, "M01.csv" with both intervals on gives "M01_Lp" and
                // "M01_Leq". If either interval is Off, the one item built keeps "M01".
                if ((dictionary[Lp_Store_Interval]).Replace(" ", "") != "Off" && (dictionary[Leq_Measure_Interval]).Replace(" ", "") != "Off")
                {
                    Lpstore = Lpstore + "_" + StoreMeasurementMode.Lp.ToString();
                    Leqstore = Leqstore + "_" + StoreMeasurementMode.Leq.ToString();
                }

                // Any value other than exactly "Off", an empty value included, turns the
                // sub-channel flag on.
                if (dictionary[Sub_Channel] != "Off")
                {
                    _SubChannel = true;
                }

                try
                {
                    // Any exception from HPFModeStringCheck, including one caused by a missing HPF
                    // key, falls back to "Off" instead of rejecting the header.
                    Hpfmode = Common.HPFModeStringCheck(dictionary[HPFMode]);
                }
                catch
                {
                    Hpfmode = "Off";
                }

                // Unlike the HPF mode, the sub-channel weightings have no fallback, so a missing
                // key rejects the header. Sub_Freq also feeds the Ly checks in both item blocks.
                Sub_Freq = dictionary[Sub_Frequency_Weighting];
                Sub_Time = dictionary[Sub_Time_Weighting];
                // i is the index of the item just added. The code writes through _Items[i] right
                // after Add, which reaches the new item only when _Items was empty on entry. In
                // that case the Lp item sits at 0 and the Leq item follows it.
                int i = 0;
                // An Lp item is built only when Lp storing is enabled and the header reports at
                // least one Lp data point.
                if ((dictionary[Lp_Store_Interval]).Replace(" ", "") != "Off" && lpDataNumber > 0)
                {
                    AS60ConversionData items = new AS60ConversionData();
                    // A Model value that matches neither NL62 name leaves MachineName unassigned
                    // here. GetDataKind handles G weighting only for the two NL62 machine types.
                    if (dictionary[Model] == NL_62_Name)
                    {
                        items.InformationData.MachineName = MachineType.NL62;
                    }
                    else if (dictionary[Model] == NL_62A_Name)
                    {
                        items.InformationData.MachineName = MachineType.NL62A;
                    }
                    items.InformationData.MachineID = _IndexNumber.ToString();
                    items.InformationData.SerialNumber = serialnumber;
                    // StoreFolderName is the folder of the input file, and StoreFileName is the
                    // mode-specific name built above.
                    items.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                    items.InformationData.StoreFileName = Lpstore;
                    items.InformationData.Sub_Frequency = Sub_Freq;
                    items.InformationData.Sub_Time = Sub_Time;
                    items.InformationData.HighPassMode = Hpfmode;
                    // The item is added first and filled afterwards through _Items[i], which
                    // refers to this same object.
                    _Items.Add(items);

                    _Items[i].InformationData.AttributeFreq = (dictionary[Frequency_Weighting]).Trim();
                    _Items[i].InformationData.AttributeTime = (dictionary[Time_Weighting]).Trim();
                    // The five time-rate header values are stored as text and are not parsed.
                    _Items[i].InformationData.LN1 = dictionary[Time_Rate_1];
                    _Items[i].InformationData.LN2 = dictionary[Time_Rate_2];
                    _Items[i].InformationData.LN3 = dictionary[Time_Rate_3];
                    _Items[i].InformationData.LN4 = dictionary[Time_Rate_4];
                    _Items[i].InformationData.LN5 = dictionary[Time_Rate_5];
                    // _LyType is a field, so after this method it holds the Ly value as last
                    // adjusted by whichever item block ran last.
                    _LyType = dictionary[Ly_Type];
                    _Items[i].InformationData.Ly = dictionary[Ly_Type];
                    _Items[i].InformationData.MeasurementMode = StoreMeasurementMode.Lp;
                    // The Ly check below compares the exact text returned by ReadDataNull, so the
                    // Ly decision depends on that helper's output format.
                    _Items[i].InformationData.SamplingCycle = Common.ReadDataNull(dictionary[Lp_Store_Interval]);
                    string sampleCycle = _Items[i].InformationData.SamplingCycle;
                    // Ly survives on an Lp item only at the 100 ms or 10ms interval, and only if
                    // the C/C or G/G weighting cases below do not apply. For example, a 1 s
                    // interval turns Ly off, while 100 ms with main weighting A and sub weighting
                    // C keeps the header's Ly.
                    if (sampleCycle != "100 ms" && sampleCycle != "10ms")
                    {
                        //Lpのサンプリング周期が100ms(10ms)でないならば、LyをOffにする
                        _LyType = "Off";
                        _Items[i].InformationData.Ly = _LyType;
                    }
                    else if (_LyType == "Leq" && Sub_Freq == "C" && _Items[i].InformationData.AttributeFreq == "C")
                    {
                        //メインとサブチャンネルの周波数重み付けが共にCならば、LyをOffにする
                        _LyType = "Off";
                        _Items[i].InformationData.Ly = _LyType;
                    }
                    else if (_LyType == "Leq" && Sub_Freq == "G" && _Items[i].InformationData.AttributeFreq == "G")
                    {
                        //メインとサブチャンネルの周波数重み付けが共にGならば、LyをOffにする
                        _LyType = "Off";
                        _Items[i].InformationData.Ly = _LyType;
                    }
                    // This check runs after the chain above, so it applies even when Ly passed
                    // those checks. Only the item's Ly becomes "Off"; _LyType keeps "Lmax" or
                    // "Ltm5".
                    if (_LyType == "Lmax" || _LyType == "Ltm5")
                    {
                        //LyがOffで読み込まれていた場合、現状表示のラベルはLmaxかLtm5
                        _Items[i].InformationData.Ly = "Off";
                    }
                    // The Lp item also records the Leq interval as TimeSetting. Both items take
                    // their start and end dates from the same header fields.
                    _Items[i].InformationData.TimeSetting = Common.ReadDataNull(dictionary[Leq_Measure_Interval]);
                    // Both dates are parsed with the flag set to true. Any exception from
                    // DateTimeParse rejects the whole header through the outer catch.
                    _Items[i].InformationData.StartDate = Common.DateTimeParse(dictionary[Measure_Time_Start], true);
                    _Items[i].InformationData.EndDate = Common.DateTimeParse(dictionary[Measure_Time_End], true);
                    _Items[i].InformationData.MeasurementTime = dictionary[Measure_Time];
                    _Items[i].InformationData.IntervalTime = Common.ReadDataNull(dictionary[Timer_Auto_Interval]);
                    _Items[i].InformationData.LowPassFrequency = Common.ReadDataNull(dictionary[CutoffFrequency]);
                    i += 1;
                }

                // The Leq item repeats the Lp mapping, but it clears Ly only in the C/C and G/G
                // cases. It has no sampling-cycle check and no Lmax/Ltm5 rewrite.
                if ((dictionary[Leq_Measure_Interval]).Replace(" ", "") != "Off" && leqDataNumber > 0)
                {
                    AS60ConversionData items = new AS60ConversionData();
                    if (dictionary[Model] == NL_62_Name)
                    {
                        items.InformationData.MachineName = MachineType.NL62;
                    }
                    else if (dictionary[Model] == NL_62A_Name)
                    {
                        items.InformationData.MachineName = MachineType.NL62A;
                    }
                    items.InformationData.MachineID = _IndexNumber.ToString();
                    items.InformationData.SerialNumber = serialnumber;
                    items.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                    // This name carries the Leq suffix only when both modes are on, as decided
                    // above.
                    items.InformationData.StoreFileName = Leqstore;
                    items.InformationData.Sub_Frequency = Sub_Freq;
                    items.InformationData.Sub_Time = Sub_Time;
                    items.InformationData.HighPassMode = Hpfmode;
                    _Items.Add(items);

                    _Items[i].InformationData.AttributeFreq = (dictionary[Frequency_Weighting]).Trim();
                    _Items[i].InformationData.AttributeTime = (dictionary[Time_Weighting]).Trim();
                    _Items[i].InformationData.LN1 = dictionary[Time_Rate_1];
                    _Items[i].InformationData.LN2 = dictionary[Time_Rate_2];
                    _Items[i].InformationData.LN3 = dictionary[Time_Rate_3];
                    _Items[i].InformationData.LN4 = dictionary[Time_Rate_4];
                    _Items[i].InformationData.LN5 = dictionary[Time_Rate_5];
                    // Re-read from the header, so the Lp block's sampling-cycle change to _LyType
                    // does not carry over to the Leq item.
                    _LyType = dictionary[Ly_Type];
                    _Items[i].InformationData.Ly = dictionary[Ly_Type];
                    if (_LyType == "Leq" && Sub_Freq == "C" && _Items[i].InformationData.AttributeFreq == "C")
                    {
                        _LyType = "Off";
                        _Items[i].InformationData.Ly = _LyType;
                    }
                    else if (_LyType == "Leq" && Sub_Freq == "G" && _Items[i].InformationData.AttributeFreq == "G")
                    {
                        _LyType = "Off";
                        _Items[i].InformationData.Ly = _LyType;
                    }
                    // Leq mode sends this item down GetDataKind's eq, E, max, min and LN layout.
                    _Items[i].InformationData.MeasurementMode = StoreMeasurementMode.Leq;
                    // SamplingCycle comes from the Lp interval here too, but GetDataKind reads
                    // SamplingCycle only for Lp items.
                    _Items[i].InformationData.SamplingCycle = Common.ReadDataNull(dictionary[Lp_Store_Interval]);
                    _Items[i].InformationData.TimeSetting = Common.ReadDataNull(dictionary[Leq_Measure_Interval]);
                    _Items[i].InformationData.StartDate = Common.DateTimeParse(dictionary[Measure_Time_Start], true);
                    _Items[i].InformationData.EndDate = Common.DateTimeParse(dictionary[Measure_Time_End], true);
                    _Items[i].InformationData.MeasurementTime = dictionary[Measure_Time];
                    _Items[i].InformationData.IntervalTime = Common.ReadDataNull(dictionary[Timer_Auto_Interval]);
                    _Items[i].InformationData.LowPassFrequency = Common.ReadDataNull(dictionary[CutoffFrequency]);
                }

                // TryParse reads the stored value and leaves 0 in the count when parsing fails.
                // These long counts are kept apart from the int counts that decided which items to
                // create.
                long.TryParse(dictionary[Lp_Data_Number], out _LpDataCount);
                long.TryParse(dictionary[Leq_Data_Number], out _LeqDataCount);

                //最初に取得したLpとLeqのデータ数に応じて、配列の数を定義
                for (i = 0; i < _Items.Count; i++)
                {
                    // Each item gets a numbered temporary file. For example, index 1 with
                    // _TempFileSaveName "tmp" gives "tmp01.dat". The "00" format pads to two
                    // digits and prints more digits when needed.
                    string tempName = _TempFileSaveName + string.Format("{0:00}", (i)) + ".dat";
                    _Items[i].TemporaryFileName = tempName;
                    // Both arrays are indexed in step with _Items, so each needs at least as many
                    // slots as _Items has entries. Every item starts with a fresh writer and a
                    // zero count.
                    _AS60NL42File[i] = new AS60ConversionWriteFile();
                    _NL42DataCount[i] = 0;
                }
            }
            catch
            {
                // A missing key, a duplicate key, a bad number or any exception from the Common
                // helpers all become this same StoreDataException with CheckOff. The original
                // exception is not passed on.
                throw new StoreDataException(StoreError.CheckOff);
            }
            finally
            {
                // Runs on success and on failure, so the file is closed before any exception
                // leaves the method.
                sr.Dispose();
            }
        }

        /// <summary>
        /// NL62の重み付け設定を基にデータ要素を取得します。
        /// </summary>
        /// <param name="Info">ロガーデータの計測情報</param>
        /// <param name="value">データ要素の格納先</param>
        protected override void GetDataKind(AS60ConversionInformation Info, DataKind[] value)
        {
            // Only Lp items can take the single-slot one-second or one-minute shortcut. Leq items,
            // and Lp items with other sampling cycles, fall through to the level-meter table
            // below.
            if (Info.MeasurementMode == StoreMeasurementMode.Lp)
            {
                // Three spellings of the one-second rate are accepted. For example, SamplingCycle
                // "Leq_1s" with weighting "C" writes LCeq_1s to value[0] and returns, leaving the
                // other slots as the caller passed them.
                if (Info.SamplingCycle == "LAeq1s" || Info.SamplingCycle == "Leq,1sec" || Info.SamplingCycle == "Leq_1s")
                {
                    //LAeq1sもしくはLeq1secの場合
                    switch (Info.AttributeFreq)
                    {
                        case "A":
                            value[0] = DataKind.LAeq_1s;
                            break;
                        case "C":
                            value[0] = DataKind.LCeq_1s;
                            break;
                        case "G":
                            value[0] = DataKind.LGeq_1s;
                            break;
                        // Any weighting other than A, C or G, including Z, FLAT or an empty
                        // string, maps to the Z one-second kind.
                        default:
                            value[0] = DataKind.LZeq_1s;
                            break;
                    }
                    return;
                }
                else if (Info.SamplingCycle == "Leq_1m")
                {
                    //Leq_1mの場合
                    switch (Info.AttributeFreq)
                    {
                        case "A":
                            value[0] = DataKind.LAeq_1m;
                            break;
                        case "C":
                            value[0] = DataKind.LCeq_1m;
                            break;
                        case "G":
                            value[0] = DataKind.LGeq_1m;
                            break;
                        // As in the one-second case, an unmatched weighting falls back to the Z
                        // one-minute kind.
                        default:
                            value[0] = DataKind.LZeq_1m;
                            break;
                    }
                    return;
                }
            }
            //共通のLCpeak等以外は、レベルメータの情報から取得する
            if (Info.AttributeFreq == "A")
            {
                if (Info.AttributeTime == "F")
                {
                    if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        value[0] = DataKind.LAF;
                        // At a 1 s or 200 ms Lp interval, only the instantaneous level in value[0]
                        // is set. Any other interval adds Leq, max, min and the Ly kind in slots 1
                        // to 4.
                        if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")
                        {
                            value[1] = DataKind.LAeq;
                            value[2] = DataKind.LAFmax;
                            value[3] = DataKind.LAFmin;
                            // Here the Ly kind is stored even when it is NoData, so value[4]
                            // can hold NoData. The Leq branches below skip a NoData Ly
                            // instead of storing it.
                            value[4] = this.GetLyDataKind(Info);
                        }
                    }
                    else
                    {
                        // In Leq mode the first four slots are always eq, E, max and min. The Ly
                        // and LN kinds follow them.
                        value[0] = DataKind.LAeq;
                        value[1] = DataKind.LAE;
                        value[2] = DataKind.LAFmax;
                        value[3] = DataKind.LAFmin;
                        DataKind LxKind = this.GetLyDataKind(Info);
                        // LxNum is the last filled slot, so the LN kinds start right after the Ly
                        // slot when Ly exists. With a defined Ly, value[4] is Ly and LN1 to LN5 go
                        // to slots 5 to 9. With NoData, LN1 to LN5 go to slots 4 to 8. The
                        // array therefore needs at least 10 slots.
                        int LxNum = 3;
                        if (LxKind != DataKind.NoData)
                        {
                            LxNum += 1;
                            value[LxNum] = LxKind;
                        }
                        value[LxNum + 1] = DataKind.LN1;
                        value[LxNum + 2] = DataKind.LN2;
                        value[LxNum + 3] = DataKind.LN3;
                        value[LxNum + 4] = DataKind.LN4;
                        value[LxNum + 5] = DataKind.LN5;
                    }
                }
                else if (Info.AttributeTime == "S")
                {
                    if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        // Same layout as the fast branch, using the slow-weighted kinds. For
                        // example, an Lp item at 100 ms gives LAS, LAeq, LASmax, LASmin and the Ly
                        // kind.
                        value[0] = DataKind.LAS;
                        if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")
                        {
                            value[1] = DataKind.LAeq;
                            value[2] = DataKind.LASmax;
                            value[3] = DataKind.LASmin;
                            value[4] = this.GetLyDataKind(Info);
                        }
                    }
                    else
                    {
                        // With a NoData Ly this fills LAeq, LAE, LASmax, LASmin and LN1 to LN5 in
                        // slots 0 to 8.
                        value[0] = DataKind.LAeq;
                        value[1] = DataKind.LAE;
                        value[2] = DataKind.LASmax;
                        value[3] = DataKind.LASmin;
                        DataKind LxKind = this.GetLyDataKind(Info);
                        int LxNum = 3;
                        if (LxKind != DataKind.NoData)
                        {
                            LxNum += 1;
                            value[LxNum] = LxKind;
                        }
                        value[LxNum + 1] = DataKind.LN1;
                        value[LxNum + 2] = DataKind.LN2;
                        value[LxNum + 3] = DataKind.LN3;
                        value[LxNum + 4] = DataKind.LN4;
                        value[LxNum + 5] = DataKind.LN5;
                    }
                }
                else if (Info.AttributeTime == "10 s")
                {
                    // The "10 s" time-weighting text contains a space, and the comparison is
                    // exact.
                    if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        value[0] = DataKind.LA10s;
                        if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")
                        {
                            value[1] = DataKind.LAeq;
                            value[2] = DataKind.LA10smax;
                            value[3] = DataKind.LA10smin;
                            value[4] = this.GetLyDataKind(Info);
                        }
                    }
                    else
                    {
                        value[0] = DataKind.LAeq;
                        value[1] = DataKind.LAE;
                        value[2] = DataKind.LA10smax;
                        value[3] = DataKind.LA10smin;
                        DataKind LxKind = this.GetLyDataKind(Info);
                        int LxNum = 3;
                        if (LxKind != DataKind.NoData)
                        {
                            LxNum += 1;
                            value[LxNum] = LxKind;
                        }
                        value[LxNum + 1] = DataKind.LN1;
                        value[LxNum + 2] = DataKind.LN2;
                        value[LxNum + 3] = DataKind.LN3;
                        value[LxNum + 4] = DataKind.LN4;
                        value[LxNum + 5] = DataKind.LN5;
                    }
                }
            }
            else if (Info.AttributeFreq == "C")
            {
                // C weighting uses the same slot layout as A, with the C kinds in each slot.
                if (Info.AttributeTime == "F")
                {
                    if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        value[0] = DataKind.LCF;
                        if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")
                        {
                            value[1] = DataKind.LCeq;
                            value[2] = DataKind.LCFmax;
                            value[3] = DataKind.LCFmin;
                            value[4] = this.GetLyDataKind(Info);
                        }
                    }
                    else
                    {
                        // For example, a Leq item with a defined Ly fills LCeq, LCE, LCFmax,
                        // LCFmin, Ly and LN1 to LN5 in slots 0 to 9.
                        value[0] = DataKind.LCeq;
                        value[1] = DataKind.LCE;
                        value[2] = DataKind.LCFmax;
                        value[3] = DataKind.LCFmin;
                        DataKind LxKind = this.GetLyDataKind(Info);
                        int LxNum = 3;
                        if (LxKind != DataKind.NoData)
                        {
                            LxNum += 1;
                            value[LxNum] = LxKind;
                        }
                        value[LxNum + 1] = DataKind.LN1;
                        value[LxNum + 2] = DataKind.LN2;
                        value[LxNum + 3] = DataKind.LN3;
                        value[LxNum + 4] = DataKind.LN4;
                        value[LxNum + 5] = DataKind.LN5;
                    }
                }
                else if (Info.AttributeTime == "S")
                {
                    if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        value[0] = DataKind.LCS;
                        if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")
                        {
                            value[1] = DataKind.LCeq;
                            value[2] = DataKind.LCSmax;
                            value[3] = DataKind.LCSmin;
                            value[4] = this.GetLyDataKind(Info);
                        }
                    }
                    else
                    {
                        value[0] = DataKind.LCeq;
                        value[1] = DataKind.LCE;
                        value[2] = DataKind.LCSmax;
                        value[3] = DataKind.LCSmin;
                        DataKind LxKind = this.GetLyDataKind(Info);
                        int LxNum = 3;
                        if (LxKind != DataKind.NoData)
                        {
                            LxNum += 1;
                            value[LxNum] = LxKind;
                        }
                        value[LxNum + 1] = DataKind.LN1;
                        value[LxNum + 2] = DataKind.LN2;
                        value[LxNum + 3] = DataKind.LN3;
                        value[LxNum + 4] = DataKind.LN4;
                        value[LxNum + 5] = DataKind.LN5;
                    }
                }
                else if (Info.AttributeTime == "10 s")
                {
                    if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        // In Lp mode at 1 s or 200 ms only LC10s is written; other intervals fill
                        // slots 1 to 4 as in the branches above.
                        value[0] = DataKind.LC10s;
                        if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")
                        {
                            value[1] = DataKind.LCeq;
                            value[2] = DataKind.LC10smax;
                            value[3] = DataKind.LC10smin;
                            value[4] = this.GetLyDataKind(Info);
                        }
                    }
                    else
                    {
                        value[0] = DataKind.LCeq;
                        value[1] = DataKind.LCE;
                        value[2] = DataKind.LC10smax;
                        value[3] = DataKind.LC10smin;
                        DataKind LxKind = this.GetLyDataKind(Info);
                        int LxNum = 3;
                        if (LxKind != DataKind.NoData)
                        {
                            LxNum += 1;
                            value[LxNum] = LxKind;
                        }
                        value[LxNum + 1] = DataKind.LN1;
                        value[LxNum + 2] = DataKind.LN2;
                        value[LxNum + 3] = DataKind.LN3;
                        value[LxNum + 4] = DataKind.LN4;
                        value[LxNum + 5] = DataKind.LN5;
                    }
                }
            }
            else if (Info.AttributeFreq == "Z" || Info.AttributeFreq == "F" || Info.AttributeFreq == "FLAT")
            {
                // Z, F and FLAT are treated as the same flat weighting and all produce the LZ
                // kinds. Unlike the one-second and one-minute shortcut, an empty or unknown
                // weighting never reaches this branch and writes nothing.
                if (Info.AttributeTime == "F")
                {
                    if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        value[0] = DataKind.LZF;
                        if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")
                        {
                            value[1] = DataKind.LZeq;
                            value[2] = DataKind.LZFmax;
                            value[3] = DataKind.LZFmin;
                            value[4] = this.GetLyDataKind(Info);
                        }
                    }
                    else
                    {
                        // The Leq layout repeats here with the Z kinds. The Ly slot is skipped
                        // when GetLyDataKind returns NoData, which moves LN1 to slot 4.
                        value[0] = DataKind.LZeq;
                        value[1] = DataKind.LZE;
                        value[2] = DataKind.LZFmax;
                        value[3] = DataKind.LZFmin;
                        DataKind LxKind = this.GetLyDataKind(Info);
                        int LxNum = 3;
                        if (LxKind != DataKind.NoData)
                        {
                            LxNum += 1;
                            value[LxNum] = LxKind;
                        }
                        value[LxNum + 1] = DataKind.LN1;
                        value[LxNum + 2] = DataKind.LN2;
                        value[LxNum + 3] = DataKind.LN3;
                        value[LxNum + 4] = DataKind.LN4;
                        value[LxNum + 5] = DataKind.LN5;
                    }
                }
                else if (Info.AttributeTime == "S")
                {
                    if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        value[0] = DataKind.LZS;
                        if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")
                        {
                            value[1] = DataKind.LZeq;
                            value[2] = DataKind.LZSmax;
                            value[3] = DataKind.LZSmin;
                            value[4] = this.GetLyDataKind(Info);
                        }
                    }
                    else
                    {
                        value[0] = DataKind.LZeq;
                        value[1] = DataKind.LZE;
                        value[2] = DataKind.LZSmax;
                        value[3] = DataKind.LZSmin;
                        DataKind LxKind = this.GetLyDataKind(Info);
                        int LxNum = 3;
                        if (LxKind != DataKind.NoData)
                        {
                            LxNum += 1;
                            value[LxNum] = LxKind;
                        }
                        value[LxNum + 1] = DataKind.LN1;
                        value[LxNum + 2] = DataKind.LN2;
                        value[LxNum + 3] = DataKind.LN3;
                        value[LxNum + 4] = DataKind.LN4;
                        value[LxNum + 5] = DataKind.LN5;
                    }
                }
                else if (Info.AttributeTime == "10 s")
                {
                    if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        value[0] = DataKind.LZ10s;
                        if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")
                        {
                            value[1] = DataKind.LZeq;
                            value[2] = DataKind.LZ10smax;
                            value[3] = DataKind.LZ10smin;
                            value[4] = this.GetLyDataKind(Info);
                        }
                    }
                    else
                    {
                        value[0] = DataKind.LZeq;
                        value[1] = DataKind.LZE;
                        value[2] = DataKind.LZ10smax;
                        value[3] = DataKind.LZ10smin;
                        DataKind LxKind = this.GetLyDataKind(Info);
                        int LxNum = 3;
                        if (LxKind != DataKind.NoData)
                        {
                            LxNum += 1;
                            value[LxNum] = LxKind;
                        }
                        value[LxNum + 1] = DataKind.LN1;
                        value[LxNum + 2] = DataKind.LN2;
                        value[LxNum + 3] = DataKind.LN3;
                        value[LxNum + 4] = DataKind.LN4;
                        value[LxNum + 5] = DataKind.LN5;
                    }
                }
            }
            else if (Info.AttributeFreq == "G")
            {
                //Gは、機種名がNL62、もしくはNL62Aの時
                if (Info.MachineName == MachineType.NL62 || Info.MachineName == MachineType.NL62A)
                {
                    // G weighting is handled only for the two NL62 machine types. For any other
                    // MachineName value, nothing is written for G.
                    if (Info.AttributeTime == "F")
                    {
                        if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                        {
                            value[0] = DataKind.LGF;
                            if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")
                            {
                                value[1] = DataKind.LGeq;
                                value[2] = DataKind.LGFmax;
                                value[3] = DataKind.LGFmin;
                                value[4] = this.GetLyDataKind(Info);
                            }
                        }
                        else
                        {
                            // For example, a Leq item with a NoData Ly fills LGeq, LGE, LGFmax,
                            // LGFmin and LN1 to LN5 in slots 0 to 8.
                            value[0] = DataKind.LGeq;
                            value[1] = DataKind.LGE;
                            value[2] = DataKind.LGFmax;
                            value[3] = DataKind.LGFmin;
                            DataKind LxKind = this.GetLyDataKind(Info);
                            int LxNum = 3;
                            if (LxKind != DataKind.NoData)
                            {
                                LxNum += 1;
                                value[LxNum] = LxKind;
                            }
                            value[LxNum + 1] = DataKind.LN1;
                            value[LxNum + 2] = DataKind.LN2;
                            value[LxNum + 3] = DataKind.LN3;
                            value[LxNum + 4] = DataKind.LN4;
                            value[LxNum + 5] = DataKind.LN5;
                        }
                    }
                    else if (Info.AttributeTime == "S")
                    {
                        if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                        {
                            value[0] = DataKind.LGS;
                            if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")
                            {
                                value[1] = DataKind.LGeq;
                                value[2] = DataKind.LGSmax;
                                value[3] = DataKind.LGSmin;
                                value[4] = this.GetLyDataKind(Info);
                            }
                        }
                        else
                        {
                            value[0] = DataKind.LGeq;
                            value[1] = DataKind.LGE;
                            value[2] = DataKind.LGSmax;
                            value[3] = DataKind.LGSmin;
                            DataKind LxKind = this.GetLyDataKind(Info);
                            int LxNum = 3;
                            if (LxKind != DataKind.NoData)
                            {
                                LxNum += 1;
                                value[LxNum] = LxKind;
                            }
                            value[LxNum + 1] = DataKind.LN1;
                            value[LxNum + 2] = DataKind.LN2;
                            value[LxNum + 3] = DataKind.LN3;
                            value[LxNum + 4] = DataKind.LN4;
                            value[LxNum + 5] = DataKind.LN5;
                        }
                    }
                    else if (Info.AttributeTime == "10 s")
                    {
                        if (Info.MeasurementMode == StoreMeasurementMode.Lp)
                        {
                            // In Lp mode at 1 s or 200 ms only LG10s is written; other intervals
                            // add LGeq, max, min and Ly.
                            value[0] = DataKind.LG10s;
                            if (Info.SamplingCycle != "1 s" && Info.SamplingCycle != "200 ms")
                            {
                                value[1] = DataKind.LGeq;
                                value[2] = DataKind.LG10smax;
                                value[3] = DataKind.LG10smin;
                                value[4] = this.GetLyDataKind(Info);
                            }
                        }
                        else
                        {
                            value[0] = DataKind.LGeq;
                            value[1] = DataKind.LGE;
                            value[2] = DataKind.LG10smax;
                            value[3] = DataKind.LG10smin;
                            DataKind LxKind = this.GetLyDataKind(Info);
                            int LxNum = 3;
                            if (LxKind != DataKind.NoData)
                            {
                                LxNum += 1;
                                value[LxNum] = LxKind;
                            }
                            value[LxNum + 1] = DataKind.LN1;
                            value[LxNum + 2] = DataKind.LN2;
                            value[LxNum + 3] = DataKind.LN3;
                            value[LxNum + 4] = DataKind.LN4;
                            value[LxNum + 5] = DataKind.LN5;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// NL62のデータにLy機能が存在するかを判定します。
        /// </summary>
        /// <param name="info">ロガーデータの計測情報</param>
        /// <returns>Ly機能の要素</returns>
        protected DataKind GetLyDataKind(AS60ConversionInformation info)
        {
            // Passes the item's Ly text, as left by ConversionHeader and possibly "Off", together
            // with the whole record. GetDataKind treats a NoData result as "no Ly slot" for Leq
            // items, while Lp items store the result in value[4] as returned.
            return DataKindConversion.GetLyDataKind(info.Ly, info);
        }
    }
}
