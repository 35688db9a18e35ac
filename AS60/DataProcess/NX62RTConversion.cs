/*
 * Turns the header of a stored measurement file into up to two conversion items, one Lp and one
 * Leq, and decides which data kinds each item carries. ConversionHeader reads comma-separated
 * key/value lines into a dictionary and builds the items from it. It also gives each item a
 * temporary file name, a writer and a zeroed count. GetLpDataKind and GetLeqDataKind turn an
 * item's settings into a DisplayData list and assign it to info.DataItem. They read _SubChannel,
 * _PowerSum, _LyType and _Ly2Type, which the header sets, so they depend on ConversionHeader
 * having run first.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Drameza.ELVERIX.AS60.DataProcess
{
	/// <summary>
	/// 内容 :   変換用NX-62RTクラス
	/// </summary>
    public class NX62RTConversion : NX42RTConversion
    {
        /// <summary>LPF Cutoff Frequency(オブジェクト名)</summary>
        private const string CutoffFrequency = "LPF Cutoff Frequency";
    
		/// <summary>
		/// ヘッダー内容を設定します
		/// </summary>
		protected override void ConversionHeader(string storeName)
        {

            // Keys are the text before the first comma of each line, and values are the trimmed
            // text after it. Later lookups use the indexer, so a key absent from the file throws
            // KeyNotFoundException, which the outer catch turns into StoreDataException.
            Dictionary<string, string> header = new Dictionary<string, string>();
            // The reader is opened before the try, so a failure to open storeName propagates as it
            // is rather than as StoreDataException. Once the file is open, the finally block
            // disposes the reader on every path.
            StreamReader reader = new StreamReader(storeName);

            try
            {
                header.Clear();
                while (true)
                {
					// 行をバッファに読む
					string line = reader.ReadLine();
					// ReadLine returns null at end of file, which is the only exit from this loop,
					// so the whole file is read even after every needed key has been seen.
					if (line == null) break;
					// Only the first two comma fields are used, and lines with no comma are
					// skipped. For example, "Key , value ,x" stores the key "Key " untrimmed with
					// the value "value", and "x" is dropped.
					string[] temp = line.Split(',');
                    if (temp.Length > 1)
                    {
                        // Dictionary.Add throws on a repeated key, so a header that names the same
                        // key twice fails the whole conversion with StoreDataException.
                        header.Add(temp[0], temp[1].Trim() );
                    }
                }

                // 機器製番
                string serial;
                // The same serial is given to both items, and an empty serial is stored as "-" so
                // no item carries a blank one.
                if (header[Serial_Number] != "")
                {
                    serial = header[Serial_Number];
                }
                else
                {
                    serial = "-";
                }

                // 機器ID
                this._IndexNumber = int.Parse(header[Index_Number]);

				// 計測地点No.
				this._StoreNumber = header[Store_Name];

				// Lp測定データ数
				long.TryParse(header[Lp_Data_Number], out _LpDataCount);

                // Leq測定データ数
                long.TryParse(header[Leq_Data_Number], out _LeqDataCount);

                // 格納ディレクトリ名
                string fname = Path.GetFileNameWithoutExtension(storeName);
                // fname names the Lp item and fname2 names the Leq item. Both stay equal to the
                // bare file name unless both modes are on.
                string fname2 = fname;
                // Spaces are removed before the comparison with "Off". With both modes on, a store
                // file Auto_0001.csv yields Auto_0001_Lp and Auto_0001_Leq, so the two items get
                // distinct names. With only one mode on, its item keeps the bare name.
                if ((header[Lp_Store_Interval].Replace(" ", "") != "Off") && (header[Leq_Measure_Interval].Replace(" ", "") != "Off"))
                {
                    fname = fname + "_" + StoreMeasurementMode.Lp.ToString();
                    fname2 = fname2 + "_" + StoreMeasurementMode.Leq.ToString();
                }

                // 解析モード
                string analysis = header[Analysis_Mode];

                // 補助チャンネル使用状況
                if (header[Sub_Channel] != "Off")
                    this._SubChannel = true;
				
				// ＨＰＦ設定の取得 Ver4.0.1
				string hpfModeString;
				// Unlike the other keys, a missing or unusable HPF entry does not fail the
				// conversion. Any exception from the lookup or from Common.HPFModeStringCheck
				// leaves the mode as "Off".
				try
				{
					hpfModeString = Common.HPFModeStringCheck(header[HPFMode]);
				}
				catch
				{
					hpfModeString = "Off";	
				}

                // 補助周波数重み付け
                string subFreq = header[Sub_Frequency_Weighting];
                // 補助時間重み付け
                string subTime = header[Sub_Time_Weighting];
                // バンド周波数重み付け
                string bandFreq = header[Band_Frequency_Weighting];
                // バンド時間重み付け
                string bandTime = header[Band_Time_Weighting];
                // Lmax測定タイプ
                string ltype = header[LmaxType];

                // 四乗和プリント処理
                if (header[Display_Power] != "Off")
                    this._PowerSum = true;

                // This is the index of the item being filled in _Items. Counting from 0 relies on
                // _Items being empty when this method runs, so that the item just added is
                // _Items[count].
                int count = 0;

                // Lp測定データ
                if (header[Lp_Store_Interval].Replace(" ", "") != "Off")
                {
                    // long.TryParse leaves 0 in the count when it cannot read the value, so an
                    // unreadable Lp count skips the Lp item exactly as a zero count does.
                    if (this._LpDataCount > 0)
                    {
                        AS60ConversionData indexItem = new AS60ConversionData();
                        // The Lp item is always tagged NX62RT. Only the Leq item looks at the
                        // Model key.
                        indexItem.InformationData.MachineName = MachineType.NX62RT;
                        indexItem.InformationData.MachineID = this._IndexNumber.ToString();
                        indexItem.InformationData.SerialNumber = serial;
                        indexItem.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                        indexItem.InformationData.StoreFileName = fname;
                        indexItem.InformationData.AnalysisMode = analysis;
						indexItem.InformationData.HighPassMode = hpfModeString;
                        indexItem.InformationData.Sub_Frequency = subFreq;
                        indexItem.InformationData.Sub_Time = subTime;
                        indexItem.InformationData.Band_Frequency = bandFreq;
                        indexItem.InformationData.Band_Time = bandTime;
                        // The item is added to the list first, and its remaining fields are then
                        // set through _Items[count].
                        this._Items.Add(indexItem);

                        // 表示データフラグを追加
                        _Items[count].InformationData.AttributeFreq = header[Frequency_Weighting].Trim();
                        _Items[count].InformationData.AttributeTime = header[Time_Weighting].Trim();

                        // LN
                        _Items[count].InformationData.LN1 = header[Time_Rate_1];
                        _Items[count].InformationData.LN2 = header[Time_Rate_2];
                        _Items[count].InformationData.LN3 = header[Time_Rate_3];
                        _Items[count].InformationData.LN4 = header[Time_Rate_4];
                        _Items[count].InformationData.LN5 = header[Time_Rate_5];

                        _Items[count].InformationData.MeasurementMode = StoreMeasurementMode.Lp;
                        // Interval, time-setting, auto-interval and cutoff values go through
                        // Common.ReadDataNull before they are stored. LN values, measurement time
                        // and power limits are copied as read.
                        _Items[count].InformationData.SamplingCycle = Common.ReadDataNull(header[Lp_Store_Interval]);
                        this._LyType = header[Ly_Type];
                        _Items[count].InformationData.Ly = _LyType;
                        
                        // サンプリングチャンネル、100/10ms以外はLyをOFFとする
                        if (!this._Items[count].InformationData.IsSamplingCycle100_10ms())
                        {
                            // Both the item's Ly and the shared _LyType are switched off here. The
                            // Leq section below reloads _LyType from the header, so the field
                            // stays off only when no Leq item is built.
                            _Items[count].InformationData.Ly = CommonConst.OFF;
                            this._LyType = CommonConst.OFF;
                        }
                        
                        _Items[count].InformationData.TimeSetting = Common.ReadDataNull( header[Leq_Measure_Interval]);
                        _Items[count].InformationData.StartDate = Common.DateTimeParse(header[Measure_Time_Start], true);
                        _Items[count].InformationData.EndDate = Common.DateTimeParse(header[Measure_Time_End], true);
                        _Items[count].InformationData.MeasurementTime = header[Measure_Time];
                        _Items[count].InformationData.IntervalTime = Common.ReadDataNull( header[Timer_Auto_Interval]);
                        
                        // 四乗和、上限値下限値の処理
                        if (this._PowerSum == true)
                        {
                            // The POA limit keys are looked up only while _PowerSum is true, so a
                            // header lacking them fails only in that case.
                            _Items[count].InformationData.PowerLowerLimit = header[POALowerLimit];
                            _Items[count].InformationData.PowerUpperLimit = header[POAUpperLimit];
                        }
                        
                        // The low-pass cutoff is read through this class's own CutoffFrequency
                        // key.
                        _Items[count].InformationData.LowPassFrequency = Common.ReadDataNull(header[CutoffFrequency]);

                        // Advancing count puts a following Leq item at index 1. Without a Lp item,
                        // the Leq item goes to index 0.
                        count++;
                    }
                }

                // Leq測定
                if (header[Leq_Measure_Interval].Replace(" ", "") != "Off")
                {
                    // The Leq item needs the Leq interval to be on and a positive Leq count, which
                    // is read the same way as the Lp count.
                    if (this._LeqDataCount > 0)
                    {
                        AS60ConversionData indexItem = new AS60ConversionData();
                        // The Leq item is tagged NX42RT when the Model key equals NL_42RT_Name,
                        // and NX62RT otherwise. That tag is the MachineName that GetLeqDataKind
                        // later passes to Common.GetDataKindIndex.
                        if (header[Model] == NL_42RT_Name)
                        {
                            indexItem.InformationData.MachineName = MachineType.NX42RT;
                        }
                        else
                        {
                            indexItem.InformationData.MachineName = MachineType.NX62RT;
                        }
                        indexItem.InformationData.MachineID = this._IndexNumber.ToString();
                        indexItem.InformationData.SerialNumber = serial;
                        // Both items record the directory of storeName as their store folder and
                        // differ only in the file name.
                        indexItem.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                        indexItem.InformationData.StoreFileName = fname2;
                        indexItem.InformationData.AnalysisMode = analysis;
						indexItem.InformationData.HighPassMode = hpfModeString;
                        indexItem.InformationData.Sub_Frequency = subFreq;
                        indexItem.InformationData.Sub_Time = subTime;
                        indexItem.InformationData.Band_Frequency = bandFreq;
                        indexItem.InformationData.Band_Time = bandTime;

                        this._Items.Add(indexItem);

                        // 表示データフラグを追加
                        this._Items[count].InformationData.AttributeFreq = header[Frequency_Weighting].Trim();
                        this._Items[count].InformationData.AttributeTime = header[Time_Weighting].Trim();

                        // LN
                        _Items[count].InformationData.LN1 = header[Time_Rate_1];
                        _Items[count].InformationData.LN2 = header[Time_Rate_2];
                        _Items[count].InformationData.LN3 = header[Time_Rate_3];
                        _Items[count].InformationData.LN4 = header[Time_Rate_4];
                        _Items[count].InformationData.LN5 = header[Time_Rate_5];

                        this._LyType = header[Ly_Type];
                        _Items[count].InformationData.Ly = this._LyType;
                        // The Ly decision for this Leq item uses the Lp store interval, and sam
                        // feeds only the check below.
                        string sam = Common.ReadDataNull(header[Lp_Store_Interval]);
                        // Without a sub channel, only _LyType goes off and the item keeps the
                        // header's Ly. GetLeqDataKind still computes no Ly in that case, because
                        // it also requires _SubChannel.
                        if (this._SubChannel == false)
                        {
                            this._LyType = CommonConst.OFF;
                        }
                        else if (sam == "100 ms" || sam == "10ms")
                        {
                            // _LyType is shared with the Lp item, which keeps its Ly at these
                            // intervals, so only this item's Ly is turned Off.
                            _Items[count].InformationData.Ly = CommonConst.OFF;
                        }
                        // Ly2 is read only for the Leq item. The Lp item's Ly2 is not assigned in
                        // this method.
                        this._Ly2Type = header[Ly2_Type];
                        _Items[count].InformationData.Ly2 = this._Ly2Type;
                        _Items[count].InformationData.MeasurementMode = StoreMeasurementMode.Leq;
                        // SamplingCycle comes from the Lp store interval for both items, so the
                        // two items share one sampling setting.
                        _Items[count].InformationData.SamplingCycle = Common.ReadDataNull(header[Lp_Store_Interval]);
                        _Items[count].InformationData.TimeSetting = Common.ReadDataNull(header[Leq_Measure_Interval]);
                        _Items[count].InformationData.StartDate = Common.DateTimeParse(header[Measure_Time_Start], true);
                        _Items[count].InformationData.EndDate = Common.DateTimeParse(header[Measure_Time_End], true);
                        _Items[count].InformationData.MeasurementTime = header[Measure_Time];
                        _Items[count].InformationData.IntervalTime = Common.ReadDataNull(header[Timer_Auto_Interval]);
                        
                        // 四乗和、上限値下限値の処理
                        if (this._PowerSum == true)
                        {
                            _Items[count].InformationData.PowerLowerLimit = header[POALowerLimit];
                            _Items[count].InformationData.PowerUpperLimit = header[POAUpperLimit];
                        }
                        
                        _Items[count].InformationData.LowPassFrequency = Common.ReadDataNull(header[CutoffFrequency]);
                    }
                }

                // 一時保存データファイル
                for (int i = 0; i < _Items.Count; i++)
                {
                    // Items are numbered from 00 in list order. With _TempFileSaveName "tmp", the
                    // Lp item gets tmp00.dat and the Leq item gets tmp01.dat when both exist.
                    string fileName = _TempFileSaveName + string.Format("{0:00}", i) + ".dat";
                    this._Items[i].TemporaryFileName = fileName;
                    // Each item also gets a new writer and a zeroed data count, stored at the same
                    // index as its position in _Items.
                    this._AS60NX42RTFile[i] = new AS60ConversionWriteFile();
                    this._NX42RTDataCount[i] = 0;
                }
            }
            catch
            {
                // Any exception in the block, such as a missing key, a non-numeric index number or
                // a duplicate key, is replaced by StoreDataException(StoreError.CheckOff), and the
                // original exception is not passed on.
                throw new StoreDataException(StoreError.CheckOff);
            }
            finally
            {
                reader.Dispose();
            }

        }

        /// <summary>
        /// データ情報からLeqの演算結果を取得する
        /// </summary>
        /// <param name="info"></param>
        protected override void GetLeqDataKind(AS60ConversionInformation info)
        {
            int count = 0;

            // This list collects the kinds for the Leq item. info.DataItem is replaced only at the
            // end, by Assign.
            DisplayData list = new DisplayData();

            DataKind[] dd = new DataKind[9];
            count = 0;

            // 周波数補正値＆暴露データ
            switch (info.Band_Frequency)
            {
                case "A":
                    dd[count++] = DataKind.LAeq;
                    dd[count++] = DataKind.LAE;
                    switch (info.Band_Time)
                    {
                        case "F":
                            dd[count++] = DataKind.LAFmax;
                            dd[count++] = DataKind.LAFmin;
                            break;
                        case "S":
                            dd[count++] = DataKind.LASmax;
                            dd[count++] = DataKind.LASmin;
                            break;
                        case "I":
                            dd[count++] = DataKind.LAImax;
                            dd[count++] = DataKind.LAImin;
                            break;
                        case "10 s":
                            dd[count++] = DataKind.LA10smax;
                            dd[count++] = DataKind.LA10smin;
                            break;
                    }
                    break;
                case "C":
                    dd[count++] = DataKind.LCeq;
                    dd[count++] = DataKind.LCE;
                    switch (info.Band_Time)
                    {
                        case "F":
                            dd[count++] = DataKind.LCFmax;
                            dd[count++] = DataKind.LCFmin;
                            break;
                        case "S":
                            dd[count++] = DataKind.LCSmax;
                            dd[count++] = DataKind.LCSmin;
                            break;
                        case "I":
                            dd[count++] = DataKind.LCImax;
                            dd[count++] = DataKind.LCImin;
                            break;
                        case "10 s":
                            dd[count++] = DataKind.LC10smax;
                            dd[count++] = DataKind.LC10smin;
                            break;

                    }
                    break;
                case "Z":
                    dd[count++] = DataKind.LZeq;
                    dd[count++] = DataKind.LZE;
                    switch (info.Band_Time)
                    {
                        case "F":
                            dd[count++] = DataKind.LZFmax;
                            dd[count++] = DataKind.LZFmin;
                            break;
                        case "S":
                            dd[count++] = DataKind.LZSmax;
                            dd[count++] = DataKind.LZSmin;
                            break;
                        case "I":
                            dd[count++] = DataKind.LZImax;
                            dd[count++] = DataKind.LZImin;
                            break;
                        case "10 s":
                            dd[count++] = DataKind.LZ10smax;
                            dd[count++] = DataKind.LZ10smin;
                            break;
                    }
                    break;          
                case "G":
                    dd[count++] = DataKind.LGeq;
                    dd[count++] = DataKind.LGE;
                    switch (info.Band_Time)
                    {
                        case "F":
                            dd[count++] = DataKind.LGFmax;
                            dd[count++] = DataKind.LGFmin;
                            break;
                        case "S":
                            dd[count++] = DataKind.LGSmax;
                            dd[count++] = DataKind.LGSmin;
                            break;
                        case "I":
                            dd[count++] = DataKind.LGImax;
                            dd[count++] = DataKind.LGImin;
                            break;
                        case "10 s":
                            dd[count++] = DataKind.LG10smax;
                            dd[count++] = DataKind.LG10smin;
                            break;
                    }
                    break;
                
            }
            // 時間補正値
            dd[count++] = DataKind.LN1;
            dd[count++] = DataKind.LN2;
            dd[count++] = DataKind.LN3;
            dd[count++] = DataKind.LN4;
            dd[count++] = DataKind.LN5;

            // データキンド値生成
            foreach (DataDisplayKind ddkind in CommonConst.DataDisplayList )
            {
                // 補助演算
                DataKind kind = Common.GetDataKindIndex(info.MachineName, info.AttributeFreq, info.AttributeTime, ddkind);
                // For each entry of CommonConst.DataDisplayList, one main kind is added from the
                // item's own weighting. Then one band kind from the band weighting is added once
                // per entry of the chosen band list.
                list.Add(kind, DataAdditionKind.Main);

                // 周波数分析（バンド演算）
                kind = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band_Time, ddkind);

                DataAdditionKind[] addList;
                // "Octave" selects the Octave1_62 lists, and any other analysis mode selects the
                // Octave3_62 lists. HighPassMode "On" picks the HPF variant of either.
                // GetLpDataKind makes the same choice.
                if (info.AnalysisMode == "Octave" )
                {
                    if (info.HighPassMode == "On")
                    {
                        addList = CommonConst.HPFOctave1_62List;
                    }
                    else
                    {
                        addList = CommonConst.Octave1_62List;
                    }
                }
                else
                {
                    if (info.HighPassMode == "On")
                    {
                        addList = CommonConst.HPFOctave3_62List;
                    }
                    else
                    {
                        addList = CommonConst.Octave3_62List;
                    }
                }

                foreach (DataAdditionKind ddk in addList)
                {
                    // POA entries are kept only when _PowerSum is true. Every other addition kind
                    // in the list is always added.
                    if (ddk != DataAdditionKind.POA || this._PowerSum)
                    {
                        list.Add(kind, ddk);
                    }
                }

            }

            // サブチャンネル測定時間重み付け（Ly）演算
            // サンプリングチャンネル、100ms/10msの時はLyは演算しない
            if( info.Ly != CommonConst.OFF )
            {
                // Ly is computed only when the item's Ly is still on and a sub channel exists. The
                // kind is chosen from the shared _LyType, not from info.Ly.
                if (_SubChannel)
                {
                    GetSubChannelLyDataKind(info, this._LyType, ref list);
                }
            }

            // サブチャンネル測定時間重み付け（Ly2）演算(SoundPowerの時、Ly演算結果を使用するので、Ly1の次に演算する)
            if (info.Ly2 != CommonConst.OFF )
            {
                if (_SubChannel)
                {
                    // Ly2 comes after Ly, so an Ly entry is already in the list when this test
                    // runs. When IsValidNotBand returns false, the Ly2 kind is added. Otherwise
                    // Ly2 is switched off on both info and _Ly2Type.
                    if (list.IsValidNotBand(Common.StringToDataKind(info.Ly2)) == false)
                    {
                        list.Add(Common.StringToDataKind(info.Ly2), DataAdditionKind.Ly2);
                    }
                    else
                    {
                        this._Ly2Type = CommonConst.OFF;
                        info.Ly2 = CommonConst.OFF;
                    }
                }
            }

            // info.DataItem receives the list only here, after the Ly and Ly2 steps may have
            // switched info.Ly or info.Ly2 off.
            info.DataItem.Assign(list);
        }


        /// <summary>
        /// データ情報からLpの演算結果を取得する
        /// </summary>
        /// <param name="info"></param>
        protected override void GetLpDataKind(AS60ConversionInformation info)
        {
            // 測定されるデータ種別リスト
            DisplayData list = new DisplayData();

            // 補助チャンネル(異常発生)
            GetSubChannelDataKind(info.Sub_Frequency, info.Sub_Time, ref list);

            // Main
            if (info.AttributeFreq == "A")
            {
                // Sub-channel kinds are already in the list before these main kinds. Each
                // frequency/time pair adds its level kind, plus its eq, max and min kinds only
                // when IsSamplingCycle100_10ms() is true. For example, A with F adds LAF alone, or
                // LAF, LAeq, LAFmax and LAFmin at such a cycle. A pair not listed adds no main
                // kind.
                if (info.AttributeTime == "F")
                {
                    list.Add(DataKind.LAF, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms())
                    {
                        list.Add(DataKind.LAeq, DataAdditionKind.Main);
                        list.Add(DataKind.LAFmax, DataAdditionKind.Main);
                        list.Add(DataKind.LAFmin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == "S")
                {
                    list.Add(DataKind.LAS, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms())
                    {
                        list.Add(DataKind.LAeq, DataAdditionKind.Main);
                        list.Add(DataKind.LASmax, DataAdditionKind.Main);
                        list.Add(DataKind.LASmin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == "I")
                {
                    list.Add(DataKind.LAI, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms())
                    {
                        list.Add(DataKind.LAeq, DataAdditionKind.Main);
                        list.Add(DataKind.LAImax, DataAdditionKind.Main);
                        list.Add(DataKind.LAImin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == "10 s")
                {
                    list.Add(DataKind.LA10s, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms())
                    {
                        list.Add(DataKind.LAeq, DataAdditionKind.Main);
                        list.Add(DataKind.LA10smax, DataAdditionKind.Main);
                        list.Add(DataKind.LA10smin, DataAdditionKind.Main);
                    }
                }

            }
            else if (info.AttributeFreq == "C")
            {
                if (info.AttributeTime == "F")
                {
                    list.Add(DataKind.LCF, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms())
                    {
                        list.Add(DataKind.LCeq, DataAdditionKind.Main);
                        list.Add(DataKind.LCFmax, DataAdditionKind.Main);
                        list.Add(DataKind.LCFmin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == "S")
                {
                    list.Add(DataKind.LCS, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms())
                    {
                        list.Add(DataKind.LCeq, DataAdditionKind.Main);
                        list.Add(DataKind.LCSmax, DataAdditionKind.Main);
                        list.Add(DataKind.LCSmin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == "I")
                {
                    list.Add(DataKind.LCI, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms())
                    {
                        list.Add(DataKind.LCeq, DataAdditionKind.Main);
                        list.Add(DataKind.LCImax, DataAdditionKind.Main);
                        list.Add(DataKind.LCImin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == "10 s")
                {
                    list.Add(DataKind.LC10s, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms())
                    {
                        list.Add(DataKind.LCeq, DataAdditionKind.Main);
                        list.Add(DataKind.LC10smax, DataAdditionKind.Main);
                        list.Add(DataKind.LC10smin, DataAdditionKind.Main);
                    }
                }
            }
            else if (info.AttributeFreq == "Z")
            {
                if (info.AttributeTime == "F")
                {
                    list.Add(DataKind.LZF, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms())
                    {
                        list.Add(DataKind.LZeq, DataAdditionKind.Main);
                        list.Add(DataKind.LZFmax, DataAdditionKind.Main);
                        list.Add(DataKind.LZFmin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == "S")
                {
                    list.Add(DataKind.LZS, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms())
                    {
                        list.Add(DataKind.LZeq, DataAdditionKind.Main);
                        list.Add(DataKind.LZSmax, DataAdditionKind.Main);
                        list.Add(DataKind.LZSmin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == "I")
                {
                    list.Add(DataKind.LZI, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms())
                    {
                        list.Add(DataKind.LZeq, DataAdditionKind.Main);
                        list.Add(DataKind.LZImax, DataAdditionKind.Main);
                        list.Add(DataKind.LZImin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == "10 s")
                {
                    list.Add(DataKind.LZ10s, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms())
                    {
                        list.Add(DataKind.LZeq, DataAdditionKind.Main);
                        list.Add(DataKind.LZ10smax, DataAdditionKind.Main);
                        list.Add(DataKind.LZ10smin, DataAdditionKind.Main);
                    }
                }
            }
            // The G check starts a separate if rather than an else-if. AttributeFreq can equal
            // only one of the four values, so at most one of these blocks runs.
            if (info.AttributeFreq == "G")
            {
                if (info.AttributeTime == "F")
                {
                    list.Add(DataKind.LGF, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms())
                    {
                        list.Add(DataKind.LGeq, DataAdditionKind.Main);
                        list.Add(DataKind.LGFmax, DataAdditionKind.Main);
                        list.Add(DataKind.LGFmin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == "S")
                {
                    list.Add(DataKind.LGS, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms())
                    {
                        list.Add(DataKind.LGeq, DataAdditionKind.Main);
                        list.Add(DataKind.LGSmax, DataAdditionKind.Main);
                        list.Add(DataKind.LGSmin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == "I")
                {
                    list.Add(DataKind.LGI, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms())
                    {
                        list.Add(DataKind.LGeq, DataAdditionKind.Main);
                        list.Add(DataKind.LGImax, DataAdditionKind.Main);
                        list.Add(DataKind.LGImin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == "10 s")
                {
                    list.Add(DataKind.LG10s, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms())
                    {
                        list.Add(DataKind.LGeq, DataAdditionKind.Main);
                        list.Add(DataKind.LG10smax, DataAdditionKind.Main);
                        list.Add(DataKind.LG10smin, DataAdditionKind.Main);
                    }
                }
            }

            // Velocity,Displacement
            DataKind kind = DataKind.NoData;

            // バンド
            kind = Common.StringToDataKind("L" + info.Band_Frequency + info.Band_Time);
            // The band kind is built from the band weighting by name; for example, Band_Frequency
            // A with Band_Time F gives "LAF". The band list is then chosen as in GetLeqDataKind.
            DataAdditionKind[] addList;
            if (info.AnalysisMode == "Octave")
            {
                if (info.HighPassMode == "On")
                {
                    addList = CommonConst.HPFOctave1_62List;
                }
                else
                {
                    addList = CommonConst.Octave1_62List;
                }
            }
            else
            {
                if (info.HighPassMode == "On")
                {
                    addList = CommonConst.HPFOctave3_62List;
                }
                else
                {
                    addList = CommonConst.Octave3_62List;
                }
            }

            foreach (DataAdditionKind ddk in addList)
            {
                // As for Leq items, POA band entries are added only while _PowerSum is true.
                if (ddk != DataAdditionKind.POA || this._PowerSum)
                {
                    list.Add(kind, ddk);
                }
            }

            // サブチャンネル測定時間重み付け（Ly）演算
            // ver4.0変更箇所 ExtendedLd→Lpeak
            if (info.Ly == "Lpeak")
            {
                // For Lp items, only an Lpeak setting leads to a sub-channel Ly, since
                // ConversionHeader has already turned Ly off for other sampling cycles. The kind
                // is still picked from _LyType.
                if (this._SubChannel)
                {
                    GetSubChannelLyDataKind(info, info.Ly, ref list);
                }
            }

            // 表示リスト更新
            info.DataItem.Assign(list);
        }

        /// <summary>サブチャンネルLyデータに対して演算を行う。有効であれば、リスト生成を行う。</summary>
        protected override void GetSubChannelLyDataKind(AS60ConversionInformation info, string lyString, ref DisplayData dataKindList)
        {
            // kindString stays empty for any combination of _LyType and sub weighting not listed
            // below, and an empty string switches Ly off. The choice reads _LyType,
            // info.Sub_Frequency and info.Sub_Time; lyString is not used.
            string kindString = "";
            if (this._LyType == "Ltm5" && info.Sub_Frequency == "A" && info.Sub_Time == "F")
            {
                // "Ltm5".Substring(1, 3) is "tm5", so this case gives "LAtm5".
                kindString = "LA" + "Ltm5".Substring(1, 3);
            }
            else if (this._LyType == "Leq")
            {
                if (info.Sub_Frequency == "A" && info.Sub_Time == "I")
                {
                    // This gives "LAIeq". With C or G weighting the sub time weighting is not
                    // checked, and the result is "LCeq" or "LGeq".
                    kindString = "LAI" + "Leq".Substring(1, 2);
                }
                else if (info.Sub_Frequency == "C")
                {
                    kindString = "LC" + "Leq".Substring(1, 2);
                }
                else if (info.Sub_Frequency == "G")
                {
                    kindString = "LG" + "Leq".Substring(1, 2);
                }
            }
            else if (this._LyType == "Lmax" && info.Sub_Frequency == "A" && info.Sub_Time == "I")
            {
                kindString = "LAI" + "Lmax".Substring(1, 3);
            }
            // ver4.0変更箇所 ExtendedLd→Lpeak
            else if( this._LyType == "Lpeak" )
            {
                if (info.Sub_Frequency == "C")
                {
                    // This gives "LCpeak", or "LZpeak" for Z. Lpeak with A or G weighting leaves
                    // kindString empty.
                    kindString = "LC" + "Lpeak".Substring(1, 4);
                }
                else if (info.Sub_Frequency == "Z")
                {
                    kindString = "LZ" + "Lpeak".Substring(1, 4);

                }
            }

            // 演算結果セット可能かどうかを判断する
            if (kindString == "")
            {
                // Ly is turned off on both info and the instance field, so any later call on this
                // instance that reads _LyType sees it off as well.
                this._LyType = CommonConst.OFF;
                info.Ly = CommonConst.OFF;
                return;
            }

            DataKind kind = Common.StringToDataKind(kindString);

            // The kind is added as Ly only when IsValidNotBand returns false for it. Otherwise Ly
            // is switched off in the same way as for an unmatched combination.
            if (dataKindList.IsValidNotBand(kind) == false)
            {
                dataKindList.Add(kind, DataAdditionKind.Ly);
            }
            else
            {
                this._LyType = CommonConst.OFF;
                info.Ly = CommonConst.OFF;
            }

            return;
        }

    }
}
