/*
 * Holds the settings and event lists of one converted measurement, and turns a time on the record
 * into a sample index for each supported instrument type. Most settings are raw strings such as
 * _SamplingCycle, _IntervalTime and _TimeSetting. GetSamplingCycle, GetTimeSetting and
 * GetIntervalTime parse them on demand into milliseconds, or ticks for DA40Viewer, and those
 * values feed GetCurrentIndex, the SXA1RT helpers and the cut-data checks. Over and under events
 * sit in per-channel lists whose count CreateOverUnderList sets from the machine type, so
 * MachineName must be known before the lists are rebuilt. SaveToXML and LoadFromXML use the same
 * element names, and the version element is read first because it decides how the rest is parsed.
 * Subscribers to StoreEvent receive progress from LoadProcessing and events forwarded from the
 * child lists, and a subscriber can stop a load by setting the event's StoreType to Cancel.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Drameza.ELVERIX;
using Drameza.ELVERIX.AS60;
using Drameza.ELVERIX.AS60.DataProcess;
using System.Xml;
using System.Xml.XPath;

namespace Drameza.ELVERIX.AS60.DataProcess
{
	/// <summary>
	/// データファイルデコード情報格納クラス
	/// </summary>
	public class AS60ConversionInformation
	{
        /// <summary>
        /// Holds one SupDataList of over events per channel, with index 0 for the main or X
        /// channel. CreateOverUnderList sets the count to 3, 4 or 5 from the machine type, and
        /// every method that indexes it relies on that count.
        /// </summary>
        private List<SupDataList> _OverDataList = new List<SupDataList>();
        /// <summary>
        /// Holds the under events per channel and is built alongside _OverDataList. It never gets a
        /// fifth entry, so it holds at most four lists, and the Band channel has no under list.
        /// </summary>
        private List<SupDataList> _UnderDataList = new List<SupDataList>();
		private SupDataList _Marker1List = new SupDataList();
        private SupDataList _Marker2List = new SupDataList();
        private SupDataList _Marker3List = new SupDataList();
        private SupDataList _Marker4List = new SupDataList();
        private SupDataList _UserMarkerList = new SupDataList();
        private SupDataList _InvalidList = new SupDataList();
        private SoundDataList _SoundList = new SoundDataList();
        /// <summary>
        /// Holds recorded interval ranges, each bounded by StartDate and EndDate. GetSXA1RTIndex
        /// walks them in order in SXA1RT Leq mode to count the records before a cursor time.
        /// </summary>
        private SupDataList _SXA1IntervalList = new SupDataList();

        /// <summary>
        /// The instrument type. Most parsing and index formulas branch on it, and it decides the
        /// size of the over/under lists.
        /// </summary>
        private MachineType _MachineName = MachineType.Non;
        /// <summary>
        /// The XML elements for the folder and file names are written crosswise (see
        /// InformationSaveToXML) and read back the same way.
        /// </summary>
        private string _StoreFolderName = "";
        private string _StoreFileName = "";
        private DateTime _StartDate = DateTime.MinValue;
        private DateTime _EndDate = DateTime.MinValue;
        private StoreMeasurementMode _MeasurementMode = StoreMeasurementMode.Lp;
        /// <summary>
        /// MergeAssign replaces the serial number and the machine ID with "-" when the merged files
        /// disagree.
        /// </summary>
        private string _SerialNumber = "";
        private string _MachineID = "";
        private string _AttributeFreq = "";
        private string _AttributeMainChannel = "";
        private string _AttributeSubChannel1 = "";
        private string _AttributeSubChannel2 = "";
        private string _AttributeSubChannel3 = "";
        private string _AttributeFreqMain = "";
        private string _AttributeFreqSub1 = "";
        private string _AttributeFreqSub2 = "";
        private string _AttributeFreqSub3 = "";
        private string _AttributeTime = "";
        private string _AttributeTimeMain = "";
        private string _AttributeTimeSub1 = "";
        private string _AttributeTimeSub2 = "";
        private string _AttributeTimeSub3 = "";
        private string _MovingLeqInterval = "";
        /// <summary>
        /// The sampling cycle as read from the file, for example "100ms" or "Leq_1s". Instruments
        /// spell it differently, so GetCurrentIndex and GetSamplingCycle compare several forms of
        /// the same cycle.
        /// </summary>
        private string _SamplingCycle = "";
        /// <summary>
        /// The interval setting as text. GetIntervalTime turns it into milliseconds and maps "-",
        /// "Off" and "OFF" to the table's Off entry.
        /// </summary>
        private string _IntervalTime = "";
        /// <summary>
        /// The time setting as text, for example "10s" or "10min". GetTimeSetting parses it into
        /// milliseconds, and GetCurrentIndex also matches it directly for older types.
        /// </summary>
        private string _TimeSetting = "";
        /// <summary>
        /// MergeAssign always overwrites this with "-".
        /// </summary>
        private string _MeasurementTime = "";
        private string _LevelRange = "";
        private string _OptionFilter = "";
        private string _FilterFrequency = "";
        private string _LowPassFrequency = "";
        private string _HighPassMode = "";
        private string _AnotherUnit = "";
        private string _AnalysisMode = "";
        /// <summary>
        /// Kept in step with _AnalysisMode by the AnalysisMode setter, and by the explicit
        /// GetAnalysisMode call when loading.
        /// </summary>
        private AnalysisModeOctave _AnalysisOctave = AnalysisModeOctave.Non;
        /// <summary>
        /// Axis selection for VM55. For ver320 files and later, InformationLoadFromXML derives it
        /// from the loaded data items instead of reading it.
        /// </summary>
        private VMChannel _VMChannel = VMChannel.XYZ;

        private string _Memo1 = "";
        private string _Memo2 = "";
        private string _Memo3 = "";

        //手動演算
        private string _LN1 = "";        //L1
        private string _LN2 = "";        //L2
        private string _LN3 = "";        //L3
        private string _LN4 = "";        //L4
        private string _LN5 = "";        //L5
        private string _Ly = "";         //Ly
        private string _Ly2 = "";        //Ly2
        
        /// <summary>
        /// The data kinds and frequency indexes to show. They are saved as numbered Data/FreqIndex
        /// pairs, and the count is saved as DataValidCount.
        /// </summary>
        private DisplayData _DataItem = new DisplayData();
        private JoinList _JoinList = new JoinList();
        /// <summary>
        /// The version of the file being loaded. ApplicationLoadFromXML sets it, and LoadFromXML
        /// and InformationLoadFromXML compare it to choose the layout. Init does not reset it, so
        /// it keeps the last loaded value until the next version is recognized.
        /// </summary>
        private LoadUpdate _UpdateInfo = LoadUpdate.Lastupdate;

        //NL-43以降の
        private string _Sub_Frequency = "";
        private string _Sub_Time = "";
        private string _Band_Frequency = "";
        private string _Band_Time = "";
        /// <summary>
        /// Both power limits default to "-", here and in Init, while the other text settings
        /// default to empty.
        /// </summary>
        private string _PowerLowerLimit = "-";
        private string _PowerUpperLimit = "-";

        //NX-63RT以降の 
        private string _Band2_Time = "";
        private string _Additional_Band = "";
        private string _Dis_Partial_Over_All = "";
        /// <summary>
        /// Read and written only for the VM57 and VX57RT types.
        /// </summary>
        private string _DBStandard = "";

        //内部処理用
        private StoreDataType _DataType = StoreDataType.dB;
        /// <summary>
        /// The backing delegate for StoreEvent. LoadProcessing and StoreProcessing invoke it
        /// directly and skip the call when no handler is registered.
        /// </summary>
        private StoreHandler eh;
        /// <summary>
        /// Handlers receive progress from LoadProcessing and events from the child lists, forwarded
        /// through StoreProcessing.
        /// </summary>
        public event StoreHandler StoreEvent
        {
            // Synchronized locks on this instance, so adding and removing handlers from several
            // threads cannot lose a registration.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // イベントハンドラの追加登録
                eh += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // イベントハンドラの登録解除
                eh -= value;
            }
        }
        /// <summary>
        /// One args object is reused by every LoadProcessing call. Handlers read ProgressIndex from
        /// it and may overwrite StoreType to ask for cancellation.
        /// </summary>
        private ConversionEventArgs _ConversionEventArgs = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AS60ConversionInformation()
        {
            // Init builds the over/under lists, so they exist before any method indexes them.
            Init();
            _ConversionEventArgs = new ConversionEventArgs();
        }

        /// <summary>
        /// Replaces the data item set with a new DisplayData built from the given kinds. The
        /// previous set is dropped, not merged.
        /// </summary>
        public void InitDisplayData(DataKind[] createData)
        {
            _DataItem = new DisplayData(createData);
        }

        /// <summary>
        /// Same as the one-argument form, but the addition kinds are also passed to DisplayData.
        /// </summary>
        public void InitDisplayData(DataKind[] createData, DataAdditionKind[] createDataAdd)
        {
            _DataItem = new DisplayData(createData, createDataAdd);
        }

        /// <summary>
        /// Rebuilds the over/under lists for a machine type. Every type gets three of each, NL43
        /// series and NX43RT/63RT types get one more of each, and only NX43RT/63RT gets a fifth
        /// over list. The results are 4/4 for NL43, 5/4 for NX43RT/63RT and 3/3 for the rest. Any
        /// events held in the old lists are discarded.
        /// </summary>
        private void CreateOverUnderList(MachineType type)
        {
            _OverDataList.Clear();
            _UnderDataList.Clear();
            for (int i = 0; i < 3; i++)
            {
                _OverDataList.Add(new SupDataList());
                _UnderDataList.Add(new SupDataList());
            }
            if (Common.IsNL43Series(type) || Common.IsNX43RT63RT(type))
            {
                _OverDataList.Add(new SupDataList());
                _UnderDataList.Add(new SupDataList());
            }
            if (Common.IsNX43RT63RT(type))
            {
                _OverDataList.Add(new SupDataList());
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Init()
        {
            // Resets most scalar settings to empty or default values. The attribute channel
            // fields, _AnalysisOctave, _UpdateInfo, the marker, invalid, sound, join and pause
            // lists, and _DataItem keep their current contents.
            _MachineName = MachineType.Non;
            _StoreFolderName = "";
            _StoreFileName = "";
            _StartDate = DateTime.MinValue;
            _EndDate = DateTime.MinValue;
            _MeasurementMode = StoreMeasurementMode.Lp;
            _SerialNumber = "";
            _MachineID = "";
            _AttributeFreq = "";
            _AttributeFreqMain = "";
            _AttributeFreqSub1 = "";
            _AttributeFreqSub2 = "";
            _AttributeFreqSub3 = "";
            _AttributeTime = "";
            _AttributeTimeMain = "";
            _AttributeTimeSub1 = "";
            _AttributeTimeSub2 = "";
            _AttributeTimeSub3 = "";
            _MovingLeqInterval = "";
            _SamplingCycle = "";
            _IntervalTime = "";
            _TimeSetting = "";
            _MeasurementTime = "";
            _LevelRange = "";
            _OptionFilter = "";
            _FilterFrequency = "";
            _LowPassFrequency = "";
            _HighPassMode = "";
            _AnalysisMode = "";
            _AnotherUnit = "";
            _Memo1 = "";
            _Memo2 = "";
            _Memo3 = "";

            //手動演算
            _LN1 = "";        //L1
            _LN2 = "";        //L2
            _LN3 = "";        //L3
            _LN4 = "";        //L4
            _LN5 = "";        //L5
            _Ly = "";        //Ly
            _Ly2 = "";        //Ly2

            //Nl-43以降追加分
            _Sub_Frequency = "";
            _Sub_Time = "";
            _Band_Frequency = "";
            _Band_Time = "";
            _PowerLowerLimit = "-";
            _PowerUpperLimit = "-";
            //VM-55
            VMChannel = VMChannel.XYZ;

            _DataType = StoreDataType.dB;

            //NX-53RT以降
            _Band2_Time = "";
            _Additional_Band = "";
            _Dis_Partial_Over_All = "";
            _DBStandard ="";

            // Sizes the over/under lists for NX63RT. LoadFromXML resizes them for the real machine
            // type when it reads a ver300 or later file.
            CreateOverUnderList(MachineType.NX63RT);
        }

        /// <summary>
        /// パラメーターをコピー
        /// </summary>
        /// <param name="source"></param>
        public void Assign(AS60ConversionInformation source)
        {
            // Copies the settings from source field by field. Strings are immutable, so later
            // changes to source do not reach this object through these fields. _JoinList and
            // _UpdateInfo are not copied.
            _MachineName = source.MachineName;
            _StoreFolderName = source.StoreFolderName;
            _StoreFileName = source.StoreFileName;
            _StartDate = source.StartDate;
            _EndDate = source.EndDate;
            _MeasurementMode = source.MeasurementMode;
            _SerialNumber = source.SerialNumber;
            _MachineID = source.MachineID;
            _AttributeFreq = source.AttributeFreq;
            _AttributeMainChannel = source.AttributeMainChannel;
            _AttributeSubChannel1 = source.AttributeSubChannel1;
            _AttributeSubChannel2 = source.AttributeSubChannel2;
            _AttributeSubChannel3 = source.AttributeSubChannel3;
            _AttributeFreqMain = source.AttributeFreqMain;
            _AttributeFreqSub1 = source.AttributeFreqSub1;
            _AttributeFreqSub2 = source.AttributeFreqSub2;
            _AttributeFreqSub3 = source.AttributeFreqSub3;
            _AttributeTime = source.AttributeTime;
            _AttributeTimeMain = source.AttributeTimeMain;
            _AttributeTimeSub1 = source.AttributeTimeSub1;
            _AttributeTimeSub2 = source.AttributeTimeSub2;
            _AttributeTimeSub3 = source.AttributeTimeSub3;
            _MovingLeqInterval = source.MovingLeqInterval;
            _SamplingCycle = source.SamplingCycle;
            _IntervalTime = source.IntervalTime;
            _TimeSetting = source.TimeSetting;
            _MeasurementTime = source.MeasurementTime;
            _LevelRange = source.LevelRange;
            _OptionFilter = source.OptionFilter;
            _FilterFrequency = source.FilterFrequency;
            _LowPassFrequency = source.LowPassFrequency;
            _HighPassMode = source.HighPassMode;
            _AnalysisMode = source.AnalysisMode;
            // Assigned directly, because the line above sets the _AnalysisMode field and not the
            // setter that would derive this value.
            _AnalysisOctave = source.AnalysisOctaveMode;
            _AnotherUnit = source.AnotherUnit;
            _Memo1 = source.Memo1;
            _Memo2 = source.Memo2;
            _Memo3 = source.Memo3;
            //手動演算
            _LN1 = source.LN1;        //L1
            _LN2 = source.LN2;        //L2
            _LN3 = source.LN3;        //L3
            _LN4 = source.LN4;        //L4
            _LN5 = source.LN5;        //L5
            _Ly = source.Ly;        //Ly
            _Ly2 = source.Ly2;        //Ly2

            //NL-43以降の
            _Sub_Frequency = source.Sub_Frequency;
            _Sub_Time = source.Sub_Time;
            _Band_Frequency = source.Band_Frequency;
            _Band_Time = source.Band_Time;
            _PowerLowerLimit = source.PowerLowerLimit;
            _PowerUpperLimit = source.PowerUpperLimit;
            //VM-55
            _VMChannel = source._VMChannel;

            _DataType = source.DataType;

            //NX-53RT以降
            _Band2_Time = source.Band2_Time;
            _Additional_Band = source.Additional_Band;
            _Dis_Partial_Over_All = source.Dis_Partial_Over_All;
            _DBStandard = source.DBStandard;

            // Resizes the lists for this machine type before filling them, so every index used in
            // the branches below exists.
            CreateOverUnderList(_MachineName);
            // オーバー・アンダーリスト
            if (Common.IsNL43Series(_MachineName))
            {
                // NL43 series: the main list plus the three sub channels, at indexes 0 to 3
                // through the SoundChannel mapping.
                _OverDataList[0].Assign(source.OverDataList);
                _OverDataList[1].Assign(source.OverDataSoundList(SoundChannel.Sub1));
                _OverDataList[2].Assign(source.OverDataSoundList(SoundChannel.Sub2));
                _OverDataList[3].Assign(source.OverDataSoundList(SoundChannel.Sub3));
                _UnderDataList[0].Assign(source.UnderDataList);
                _UnderDataList[1].Assign(source.UnderDataSoundList(SoundChannel.Sub1));
                _UnderDataList[2].Assign(source.UnderDataSoundList(SoundChannel.Sub2));
                _UnderDataList[3].Assign(source.UnderDataSoundList(SoundChannel.Sub3));
            }
            else if (Common.IsNX43RT63RT(source.MachineName))
            {
                // NX43RT/63RT: four sound channels plus the Band list at index 4 for over events.
                // Under events stop at Sub3 because no fifth under list exists.
                _OverDataList[0].Assign(source.OverDataList);
                _OverDataList[1].Assign(source.OverDataSoundList(SoundChannelRT.Sub1));
                _OverDataList[2].Assign(source.OverDataSoundList(SoundChannelRT.Sub2));
                _OverDataList[3].Assign(source.OverDataSoundList(SoundChannelRT.Sub3));
                _OverDataList[4].Assign(source.OverDataSoundList(SoundChannelRT.Band));
                _UnderDataList[0].Assign(source.UnderDataList);
                _UnderDataList[1].Assign(source.UnderDataSoundList(SoundChannelRT.Sub1));
                _UnderDataList[2].Assign(source.UnderDataSoundList(SoundChannelRT.Sub2));
                _UnderDataList[3].Assign(source.UnderDataSoundList(SoundChannelRT.Sub3));
            }
            else
            {
                // Every other type is treated as vibration: X at index 0 (through OverDataList),
                // then Y and Z.
                _OverDataList[0].Assign(source.OverDataList);
                _OverDataList[1].Assign(source.OverDataVibrationList(VibrationChannel.Y));
                _OverDataList[2].Assign(source.OverDataVibrationList(VibrationChannel.Z));
                _UnderDataList[0].Assign(source.UnderDataList);
                _UnderDataList[1].Assign(source.UnderDataVibrationList(VibrationChannel.Y));
                _UnderDataList[2].Assign(source.UnderDataVibrationList(VibrationChannel.Z));
            }
            _Marker1List.Assign(source.Marker1List);
            _Marker2List.Assign(source.Marker2List);
            _Marker3List.Assign(source.Marker3List);
            _Marker4List.Assign(source.Marker4List);
            _SXA1IntervalList.Assign(source.SXA1IntervalList);
            _UserMarkerList.Assign(source.UserMarkerList);
            _InvalidList.Assign(source.InvalidList);
            _SoundList.Assign(source.SoundList);
            this._PauseDataList.Assign(source.PauseDataList);
            //計算項目
            _DataItem.Assign(source.DataItem);
        }

        /// <summary>
        /// 異常取得用
        /// </summary>
        /// <param name="source"></param>
        /// <exception cref="StoreDataException"></exception>
        public void MergeAssign(AS60ConversionInformation source)
        {
            // Any value that differs between the two files becomes "-" instead of either file's
            // value. Equal values are left unchanged.
            if (_SerialNumber != source.SerialNumber)
            {
                _SerialNumber = "-";
            }
            if (_MachineID != source.MachineID)
            {
                _MachineID = "-";
            }
            //開始日時・終了日時・サンプリング間隔・時間設定・レンジ
            //レベルレンジは、前のファイルを参照しロードする際に調べる
            _MeasurementTime = "-";
        }

        /// <summary>
        /// Turns a time into a zero-based record index counted from _StartDate. The formula depends
        /// on the machine type, the data type and the measurement mode. Fixed sampling strings
        /// divide the elapsed milliseconds, seconds or minutes, and Leq data divides by the
        /// interval or the time setting. Each branch floors, so any time inside a record maps to
        /// that record's index.
        /// </summary>
        public long GetCurrentIndex(DateTime startDate)
        {
            TimeSpan ts = startDate - _StartDate;
            double tempSec;
            string temp; 
            long lTtemp;


            //VM-53
            if (MachineName == MachineType.VM53A
                || MachineName == MachineType.VM53PA1)
            {
                if (MeasurementMode == StoreMeasurementMode.Lp )
                {
                    // VM53 in Lp mode: GetSamplingCycle returns the table value for
                    // _SamplingCycle. Only a value of exactly 100 is counted in milliseconds, and
                    // every other value counts whole seconds.
                    tempSec = GetSamplingCycle;
                    if (tempSec == 100)
                    {
                        lTtemp = (long)(Math.Floor(ts.TotalMilliseconds / GetSamplingCycle));
                    }
                    else
                    {
                        lTtemp = (long)(Math.Floor(ts.TotalSeconds));
                    }
                }
                else if (GetIntervalTime > 0)
                {
                    // A positive interval time gives one record per interval, so the elapsed
                    // milliseconds are divided by the interval. Example: an interval of 60000 ms
                    // with 185000 ms elapsed gives index 3.
                    lTtemp = (long)(Math.Floor(ts.TotalMilliseconds / GetIntervalTime));
                }
                else
                {
                    // No interval: divide by GetSamplingCycle, which for VM53 outside Lp returns
                    // GetTimeSetting in milliseconds.
                    lTtemp = (long)(Math.Floor(ts.TotalMilliseconds / GetSamplingCycle));
                }
            }
            else if (_MachineName == MachineType.DA40Viewer)
            {
                // The sampling cycle is read as seconds, and 10^7 ticks make one second, so this
                // gives ticks per record to match TimeSpan.Ticks. Example: "0.001" gives 10000
                // ticks, and 2.5 s elapsed (25,000,000 ticks) gives index 2500.
                double tempidx = double.Parse(_SamplingCycle) * 1000 * 1000 * 10;
                lTtemp = (long)(ts.Ticks / tempidx);
            }else if (_DataType == StoreDataType.EU)
            {
                // EU data uses the same seconds-to-ticks rule for every type not matched above. It
                // is tested before the Lp and Leq branches below.
                double tempidx = double.Parse(_SamplingCycle) * 1000 * 1000 * 10;
                lTtemp = (long)(ts.Ticks / tempidx);
            }
                else
            {
                if (MeasurementMode == StoreMeasurementMode.Lp)
                {
                    // Lp with one-second Leq strings: all three spellings mean one record per
                    // second.
                    if (_SamplingCycle == "LAeq1s" || _SamplingCycle == "Leq,1sec" || _SamplingCycle == "Leq_1s")
                    {
                        lTtemp = (long)(Math.Floor(ts.TotalSeconds));
                    }
                    else if (_SamplingCycle == "Leq_1m")
                    {
                        lTtemp = (long)(Math.Floor(ts.TotalMinutes));
                    }
                    else if (_SamplingCycle == "100msec" || _SamplingCycle == "100 msec" || _SamplingCycle == "100 ms")
                    {
                        // Floors to whole milliseconds, then uses integer division. Example:
                        // 2350.7 ms elapsed gives 2350 / 100 = 23.
                        lTtemp = (long)(Math.Floor(ts.TotalMilliseconds)) / 100;
                    }
                    else if (_SamplingCycle == "10ms")
                    {
                        lTtemp = (long)(Math.Floor(ts.TotalMilliseconds)) / 10;
                    }
                    else if (_SamplingCycle == "200msec" || _SamplingCycle == "200 msec" || _SamplingCycle == "200 ms")
                    {
                        lTtemp = (long)(Math.Floor(ts.TotalMilliseconds)) / 200;
                    }
                    else if (_SamplingCycle == "25ms")
                    {
                        lTtemp = (long)(Math.Floor(ts.TotalMilliseconds)) / 25;
                    }
                    else if (_SamplingCycle == "100ms")
                    {
                        // Same rule as the "100msec" group, reached only by this exact spelling
                        // with no space.
                        lTtemp = (long)(Math.Floor(ts.TotalMilliseconds)) / 100;
                    }
                    else if (_SamplingCycle == "200ms")
                    {
                        lTtemp = (long)(Math.Floor(ts.TotalMilliseconds)) / 200;
                    }
                    else if (MachineName == MachineType.NA28 || MachineName == MachineType.NA28SLM)
                    {
                        // NA28 types take any other sampling string through GetNA28Sampling, which
                        // parses the ms, s, m and h suffixes.
                        lTtemp = (long)(Math.Floor(ts.TotalMilliseconds / GetSamplingCycle));
                    }
                    else
                    {
                        // Any remaining Lp string is treated as one record per second.
                        lTtemp = (long)(Math.Floor(ts.TotalSeconds));
                    }
                }
                else if (GetIntervalTime > 0)
                {
                    // SXA1RT with an interval: when the sampling cycle is "Off", records come one
                    // per interval. Otherwise each interval holds several sampled records, and
                    // GetSXA1RTIndex counts them.
                    if (_MachineName == MachineType.SXA1RT)
                    {
                        if (_SamplingCycle == "Off")
                        {
                            lTtemp = (long)(Math.Floor(ts.TotalMilliseconds / GetIntervalTime));
                        }
                        else
                        {
                            lTtemp = GetSXA1RTIndex(startDate);
                        }
                    }
                    else
                    {
                        lTtemp = (long)(Math.Floor(ts.TotalMilliseconds / GetIntervalTime));
                    }
                }
                else if (Common.IsNL42Series(_MachineName) 
                    || Common.IsNL43Series(_MachineName) 
                    || Common.IsNX42RT62RT(_MachineName) 
                    || Common.IsNX43RT63RT(_MachineName)
                    || _MachineName == MachineType.SXA1RT
                    || _MachineName == MachineType.NA28
                    || _MachineName == MachineType.NA28SLM
                    || _MachineName == MachineType.VM55
                    || _MachineName == MachineType.VM57
                    || _MachineName == MachineType.VX55RT
                    || _MachineName == MachineType.VX57RT
                    )
                {
                    // These types store the time setting as a number plus one letter. Example:
                    // "5s" with 37.9 s elapsed floors to 37, then 37 / 5 gives index 7. Replace
                    // strips every such letter, not only the trailing one.
                    if (_TimeSetting.EndsWith("s"))
                    {
                        temp = _TimeSetting.Replace("s", "");
                        lTtemp = ((long)(Math.Floor(ts.TotalSeconds))) / int.Parse(temp);
                    }
                    else if (_TimeSetting.EndsWith("m"))
                    {
                        temp = _TimeSetting.Replace("m", "");
                        lTtemp = ((long)(Math.Floor(ts.TotalMinutes))) / int.Parse(temp);
                    }
                    else
                    {
                        // Anything not ending in s or m is read as hours. A value that is still
                        // not a number after "h" is removed makes int.Parse throw, and this method
                        // does not catch it.
                        temp = _TimeSetting.Replace("h", "");
                        lTtemp = ((long)(Math.Floor(ts.TotalHours))) / int.Parse(temp);
                    }
                }
                else if (_TimeSetting == "10sec")
                {
                    // Older types spell the time setting out in full. Each branch divides whole
                    // elapsed units by the named length, so "10sec" with 95 s elapsed gives 9.
                    lTtemp = ((long)(Math.Floor(ts.TotalSeconds))) / 10;
                }
                else if (_TimeSetting == "1min")
                {
                    lTtemp = ((long)(Math.Floor(ts.TotalMinutes)));
                }
                else if (_TimeSetting == "5min")
                {
                    lTtemp = ((long)(Math.Floor(ts.TotalMinutes))) / 5;
                }
                else if (_TimeSetting == "10min")
                {
                    lTtemp = ((long)(Math.Floor(ts.TotalMinutes))) / 10;
                }
                else if (_TimeSetting == "15min")
                {
                    lTtemp = ((long)(Math.Floor(ts.TotalMinutes))) / 15;
                }
                else if (_TimeSetting == "30min")
                {
                    lTtemp = ((long)(Math.Floor(ts.TotalMinutes))) / 30;
                }
                else if (_TimeSetting == "1hour")
                {
                    lTtemp = ((long)(Math.Floor(ts.TotalHours)));
                }
                else if (_TimeSetting == "8hour")
                {
                    lTtemp = ((long)(Math.Floor(ts.TotalHours))) / 8;
                }
                else if (_TimeSetting == "24hour")
                {
                    lTtemp = ((long)(Math.Floor(ts.TotalHours))) / 24;
                }
                else
                {
                    // Any time setting not listed falls back to one record per hour.
                    lTtemp = ((long)(Math.Floor(ts.TotalHours)));
                }
            }

            return lTtemp;
        }

        /// <summary>
        /// Maps a cursor time to a record index for SXA1RT data. In Leq mode, with intervals
        /// recorded, it walks _SXA1IntervalList. It counts cycleMs-long slots in each gap between
        /// intervals, plus one record per interval passed. Otherwise it counts whole interval
        /// cycles plus the offset inside the current cycle.
        /// </summary>
        public long GetSXA1RTIndex(DateTime cursorDate)
        {
            TimeSpan ts = cursorDate - _StartDate;
            TimeSpan iv;
            int idx;
            double cycleMs;
            double intervalMs;
            // sam is the sampling cycle in milliseconds, from Common.StringTimeDoubleParse. In Lp
            // it is also the slot length.
            double sam = Common.StringTimeDoubleParse(_SamplingCycle);
            if (MeasurementMode == StoreMeasurementMode.Lp)
            {
                cycleMs = sam;
                intervalMs = GetIntervalTime;
            }
            else
            {
                // In Leq the slot length comes from the time setting instead of the sampling
                // cycle.
                cycleMs = Common.StringTimeDoubleParse(_TimeSetting);
                intervalMs = GetIntervalTime;
            }
            DateTime tmpEndDate;
            long result;
            double tmpN;
            // The interval walk runs only for SXA1RT in Leq mode with at least one recorded
            // interval. Every other case uses the fixed-cycle arithmetic in the else branch.
            if (_MachineName == MachineType.SXA1RT
               && _MeasurementMode == StoreMeasurementMode.Leq
               && _SXA1IntervalList.Count > 0)
            {
                TimeSpan ips = new TimeSpan(0, 0, 0, 0, (int) cycleMs);
                // Worked example: cycleMs is 1000 ms, one interval runs from start+5 s to start+8 s,
                // and the cursor is at start+10 s. The gap before the interval gives 5, the
                // interval adds 1, and the 2 s after its end add 2, so the index is 8.
                iv = ts;
                idx = 0;
                DateTime intervalEndData = DateTime.MinValue;
                //01.ギャップ時間の設定
                for (int i = 0; i < _SXA1IntervalList.Count; i++)
                {

                    //最初の一回
                    if (i == 0)
                    {
                        // The cursor is before the first interval ends: count slots straight from
                        // the recording start to the cursor and stop.
                        if (_SXA1IntervalList[i].EndDate > cursorDate)
                        {
                            iv = cursorDate - _StartDate;
                            idx += (int)Math.Floor(iv.TotalMilliseconds / cycleMs);
                            return idx;
                        }
                        else
                        {
                            // The cursor is past the first interval: the gap from the start to the
                            // interval's start counts as whole slots.
                            iv = _SXA1IntervalList[i].StartDate - _StartDate;
                            idx = (int)Math.Floor(iv.TotalMilliseconds / cycleMs);
                        }
                    }
                    else
                    {
                        //範囲内のあるか
                        if (_SXA1IntervalList[i].EndDate > cursorDate)
                        {
                            // The cursor is before this interval ends: count slots from the
                            // previous interval's end to the cursor and stop.
                            iv = cursorDate - _SXA1IntervalList[i - 1].EndDate;
                            idx += (int)Math.Floor(iv.TotalMilliseconds / cycleMs);
                            return idx;
                        }
                        else
                        {
                            // Otherwise add the whole gap between the previous interval's end and
                            // this interval's start.
                            iv = _SXA1IntervalList[i].StartDate - _SXA1IntervalList[i - 1].EndDate;
                            idx += (int)Math.Floor(iv.TotalMilliseconds / cycleMs);
                        }
                    }
                    // Remembers the end of the last interval passed, which is where the tail count
                    // below starts. The next statement then adds one record for the interval
                    // itself.
                    intervalEndData = _SXA1IntervalList[i].EndDate;
                    //できるから
                    idx += 1;
                    if (_SXA1IntervalList[i].StartDate > cursorDate)
                    {
                        break;
                    }
                }

                //最後の間隔からカーソルのインデックスを求める
                iv = cursorDate - intervalEndData;
                //足してみてもタイムが無かったら足さない
                if (iv.TotalMilliseconds > 0)
                {
                    // Only a cursor after the last interval's end adds tail slots. A zero or
                    // negative gap adds nothing.
                    idx += (int)Math.Floor(iv.TotalMilliseconds / cycleMs);
                }

                //03.間隔のインデックス + Cursorの位置から求める
                result = (long)idx;
            }
            else
            {
                //間隔インデックス取得
                idx = (int)(Math.Floor(ts.TotalMilliseconds / intervalMs));
                // Worked example, with sam 10000 ms, intervalMs 60000 ms, GetSamplingCycle 100 ms and
                // the cursor 125300 ms after start. idx is 2 full cycles, tmpN is 5300, and the
                // result is 2 × 100 + 53 = 253.
                tmpEndDate = _StartDate.AddMilliseconds(intervalMs * idx);
                iv = cursorDate - tmpEndDate;
                tmpN = iv.TotalMilliseconds;
                if (_MeasurementMode == StoreMeasurementMode.Leq && tmpN > sam)
                {
                    // In Leq mode, an offset beyond the first sam milliseconds of the cycle is
                    // reduced by one sampling cycle before it is counted.
                    tmpN -= GetSamplingCycle;
                }
                // Each completed interval cycle adds floor(sam / GetSamplingCycle) records,
                // whatever the value of intervalMs.
                result = idx * (long)Math.Floor(sam / GetSamplingCycle);
                if (tmpN > 0d)
                {
                    // Adds the records reached inside the current cycle. A zero or negative offset
                    // adds none.
                    result += (long)Math.Floor(tmpN / GetSamplingCycle);
                }
            }

            return result;
        }

        /// <summary>
        /// Variant of GetSXA1RTIndex in which aFlag is not read. In the interval walk it adds no
        /// separate record per interval. Instead, each interval's start is moved on by one cycleMs
        /// slot, and a cursor inside an interval is counted up to that moved start.
        /// </summary>
        public long GetSXA1RTIndex(DateTime cursorDate, bool aFlag)
        {
            TimeSpan ts = cursorDate - _StartDate;
            TimeSpan iv;
            int idx;
            double cycleMs;
            double intervalMs;
            double sam = Common.StringTimeDoubleParse(_SamplingCycle);
            if (MeasurementMode == StoreMeasurementMode.Lp)
            {
                cycleMs = sam;
                intervalMs = GetIntervalTime;
            }
            else
            {
                cycleMs = Common.StringTimeDoubleParse(_TimeSetting);
                intervalMs = GetIntervalTime;
            }
            DateTime tmpEndDate;
            long result;
            double tmpN;
            if (_MachineName == MachineType.SXA1RT
               && _MeasurementMode == StoreMeasurementMode.Leq
               && _SXA1IntervalList.Count > 0)
            {
                TimeSpan ips = new TimeSpan(0, 0, 0, 0, (int)cycleMs);
                iv = ts;
                idx = 0;
                DateTime intervalEndData = DateTime.MinValue;
                //01.ギャップ時間の設定
                for (int i = 0; i < _SXA1IntervalList.Count; i++)
                {
                    //最初の一回
                    if (i == 0)
                    {
                        if (_SXA1IntervalList[i].EndDate > cursorDate)
                        {
                            // The cursor is before the first interval starts: plain slot count
                            // from the recording start.
                            if (_SXA1IntervalList[i].StartDate >= cursorDate)
                            {
                                iv = cursorDate - _StartDate;
                                idx += (int)Math.Floor(iv.TotalMilliseconds / cycleMs);
                            }
                            else
                            {
                                // The cursor is inside the first interval: count up to the
                                // interval's start moved on by one slot, so every cursor position
                                // inside the interval gets the same index. Example: cycle 1000 ms,
                                // interval from 5 s to 8 s, cursor at 6.5 s gives 6.
                                var a = _SXA1IntervalList[i].StartDate;
                                iv = a.AddMilliseconds(cycleMs) - _StartDate;
                                idx += (int)Math.Floor(iv.TotalMilliseconds / cycleMs);
                            }
                            return idx;
                        }
                        else
                        {
                            // With cycleMs 1000 ms and an interval starting 5 s after the recording
                            // start, this gap counts as 6 slots: the start plus one slot. It
                            // matches the other overload's 5 + 1.
                            var a = _SXA1IntervalList[i].StartDate;
                            iv = a.AddMilliseconds(cycleMs) - _StartDate;
                            idx = (int)Math.Floor(iv.TotalMilliseconds / cycleMs);
                        }
                    }
                    else
                    {
                        //範囲内のあるか
                        if (_SXA1IntervalList[i].EndDate > cursorDate)
                        {
                            if (_SXA1IntervalList[i].StartDate >= cursorDate)
                            {
                                iv = cursorDate - _SXA1IntervalList[i - 1].EndDate;
                                idx += (int)Math.Floor(iv.TotalMilliseconds / cycleMs);
                            }
                            else
                            {
                                // The cursor is inside a later interval: count from the previous
                                // interval's end to this interval's start plus one slot.
                                var a = _SXA1IntervalList[i].StartDate;
                                iv = a.AddMilliseconds(cycleMs) - _SXA1IntervalList[i - 1].EndDate;
                                idx += (int)Math.Floor(iv.TotalMilliseconds / cycleMs);
                            }
                            return idx;
                        }
                        else
                        {
                            // The whole gap plus one slot. This takes the place of the separate
                            // idx += 1 in the other overload.
                            var a = _SXA1IntervalList[i].StartDate;
                            iv = a.AddMilliseconds(cycleMs) - _SXA1IntervalList[i - 1].EndDate;
                            idx += (int)Math.Floor(iv.TotalMilliseconds / cycleMs);
                        }
                    }
                    // The tail count starts from here, as in the other overload.
                    intervalEndData = _SXA1IntervalList[i].EndDate;
                    if (_SXA1IntervalList[i].StartDate > cursorDate)
                    {
                        break;
                    }
                }

                //最後の間隔からカーソルのインデックスを求める
                iv = cursorDate - intervalEndData;
                //足してみてもタイムが無かったら足さない
                if (iv.TotalMilliseconds > 0)
                {
                    idx += (int)Math.Floor(iv.TotalMilliseconds / cycleMs);
                }

                //03.間隔のインデックス + Cursorの位置から求める
                result = (long)idx;
            }
            else
            {
                //間隔インデックス取得
                idx = (int)(Math.Floor(ts.TotalMilliseconds / intervalMs));
                // The fixed-cycle branch is the same as in the other overload.
                tmpEndDate = _StartDate.AddMilliseconds(intervalMs * idx);
                iv = cursorDate - tmpEndDate;
                tmpN = iv.TotalMilliseconds;
                if (_MeasurementMode == StoreMeasurementMode.Leq && tmpN > sam)
                {
                    tmpN -= GetSamplingCycle;
                }
                result = idx * (long)Math.Floor(sam / GetSamplingCycle);
                if (tmpN > 0d)
                {
                    result += (long)Math.Floor(tmpN / GetSamplingCycle);
                }
            }

            return result;
        }

        /// <summary>
        /// Snaps a cursor time to the start of its cycleMs slot within the current interval cycle.
        /// Example: interval 60000 ms, cycleMs 1000 ms, cursor 125300 ms after start. Cycle 2 begins
        /// at 120000 ms, 5300 ms into it is slot 5, and the result is start + 125000 ms.
        /// </summary>
        public DateTime GetSXA1RTDate(DateTime cursorDate)
        {
            TimeSpan ts = cursorDate - _StartDate;
            TimeSpan iv;
            int idx;
            DateTime dt;
            double cycleMs;
            double intervalMs;
            if (MeasurementMode == StoreMeasurementMode.Lp)
            {
                cycleMs = Common.StringTimeDoubleParse(_SamplingCycle);
                intervalMs = GetIntervalTime;
            }
            else
            {
                cycleMs = Common.StringTimeDoubleParse(_TimeSetting);
                intervalMs = GetIntervalTime;
            }
            idx = (int)(Math.Floor(ts.TotalMilliseconds / intervalMs));
            DateTime endate = _StartDate.AddMilliseconds(intervalMs * idx);
            iv = cursorDate - endate;
            dt = _StartDate.AddMilliseconds(idx * intervalMs);
            // Reuses idx as the slot number inside the cycle. dt already holds the cycle start
            // (the same instant as endate), so adding idx slots gives the slot's start time.
            idx = (int)Math.Floor(iv.TotalMilliseconds/ cycleMs);
            dt = dt.AddMilliseconds(idx * cycleMs);
            return dt;
        }

        public DateTime GetSXA1RTDate(DateTime cursorDate, bool aFlag)
        {
            return DateTime.Now;
        }

        /// <summary>
        /// サンプリング期間チェック
        /// </summary>
        /// <param name="cursorDate"></param>
        /// <returns></returns>
        public SupDataItem CheckDataRange(DateTime cursorDate)
        {
            // Returns the cycle that holds the cursor. It starts at the cycle boundary and ends
            // sam − cycleMs later. In Lp mode both values come from _SamplingCycle, so the range has
            // zero length. In Leq mode with sam 10000 ms and a 1000 ms time setting, a cycle
            // starting at 120000 ms ends at 129000 ms.
            SupDataItem dt = new SupDataItem();
            TimeSpan ts = cursorDate - _StartDate;
            TimeSpan iv;
            int idx;
            double cycleMs;
            double intervalMs;
            DateTime tmpEndDate;
            double sam = Common.StringTimeDoubleParse(_SamplingCycle);
            if (MeasurementMode == StoreMeasurementMode.Lp)
            {
                cycleMs = Common.StringTimeDoubleParse(_SamplingCycle);
                intervalMs = GetIntervalTime;
            }
            else
            {
                cycleMs = Common.StringTimeDoubleParse(_TimeSetting);
                intervalMs = GetIntervalTime;
            }
            // idx counts whole interval cycles before the cursor, and tmpEndDate is the start of
            // the cycle that contains the cursor.
            idx = (int)(Math.Floor(ts.TotalMilliseconds / intervalMs));
            tmpEndDate = _StartDate.AddMilliseconds(intervalMs * idx);
            iv = cursorDate - tmpEndDate;
            DateTime dt1 = tmpEndDate.AddMilliseconds(sam - cycleMs);
            dt.StartDate = tmpEndDate;
            dt.EndDate = dt1;
            return dt;
        }


        /// <summary>
        /// サンプリング時間
        /// </summary>
        public double GetSamplingCycle
        {
            // Returns the length of one record in milliseconds, except for DA40Viewer, where it
            // returns ticks. The CheckCutData methods therefore divide TimeSpan.Ticks for that
            // type.
            get
            {
                if (_MachineName == MachineType.DA40Viewer)
                {
                    return double.Parse(_SamplingCycle) * 1000 * 1000 * 10;
                }
                //常時保存では、Secになる
                else if (_MachineName == MachineType.VM53A
                    || _MachineName == MachineType.VM53PA1)
                {
                    if (MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        // VM53 in Lp mode looks up the full sampling string in
                        // CommonConst.SamplingCount.
                        return CommonConst.SamplingCount[_SamplingCycle];
                    }
                    else
                    {
                        return GetTimeSetting;
                    }
                }
                else
                {
                    //常時保存では、Secになる
                    if (MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        if (_SamplingCycle == "LAeq1s" || _SamplingCycle == "Leq,1sec" || _SamplingCycle == "Leq_1s")
                        {
                            // All three one-second Leq spellings share the "1sec" table entry.
                            return CommonConst.SamplingCount["1sec"];
                        }
                        else if (_MachineName == MachineType.NA28 || _MachineName == MachineType.NA28SLM)
                        {
                            return GetNA28Sampling;
                        }
                        else
                        {
                            return CommonConst.SamplingCount[_SamplingCycle];
                        }
                    }
                    else
                    {
                        if (_MachineName == MachineType.NA28 || _MachineName == MachineType.NA28SLM)
                        {
                            // NA28 in Leq mode: one record per time setting.
                            return GetTimeSetting;
                        }
                        if (_MachineName == MachineType.SXA1RT)
                        {
                            //SXA-1RTの場合，微小間隔測定が無効だとサンプリング周期部分が読めない
                            //事実上時間設定と同じなのでそちらから取る
                            return GetTimeSetting;
                        }
                        else if (Common.IsNL42Series(_MachineName)
                            || Common.IsNL43Series(_MachineName)
                            || Common.IsNX42RT62RT(_MachineName)
                            || Common.IsNX43RT63RT(_MachineName)
                            || _MachineName == MachineType.SXA1RT
                            || _MachineName == MachineType.VM55
                            || _MachineName == MachineType.VM57
                            || _MachineName == MachineType.VX55RT
                            || _MachineName == MachineType.VX57RT
                            )
                            {
                            // Types whose time setting is a number plus a letter go through
                            // GetTimeSetting. Older types fall through to a table lookup by the
                            // full string.
                            return GetTimeSetting;
                        }
                        else
                        {
                            return CommonConst.SamplingCount[_TimeSetting];
                        }
                    }
                }
            }
        }

        public bool IsSamplingCycle100_10ms()
        {
            // True only when one record lasts exactly 100 ms or exactly 10 ms.
            if (GetSamplingCycle != 100 && GetSamplingCycle != 10)
            {
                return false;
            }
            return true;
        }

        public double GetTimeSetting
        {
            get
            {
                // Parses _TimeSetting into milliseconds. Any parse failure returns 0 instead of
                // throwing.
                try
                {
                    string temp;
                    if (_MachineName == MachineType.VM53A || _MachineName == MachineType.VM53PA1)
                    {
                        // VM53 spells units out, and "msec" must be tested before "sec" because it
                        // also ends in "sec". Examples: "500msec" gives 500, "10sec" gives 10000,
                        // "5min" gives 300000.
                        if (_TimeSetting.EndsWith("msec"))
                        {
                            temp = _TimeSetting.Replace("msec", "");
                            return double.Parse(temp);
                        }
                        else if (_TimeSetting.EndsWith("sec"))
                        {
                            temp = _TimeSetting.Replace("sec", "");
                            return double.Parse(temp) * 1000;
                        }
                        else if (_TimeSetting.EndsWith("min"))
                        {
                            temp = _TimeSetting.Replace("min", "");
                            return double.Parse(temp) * 1000 * 60;
                        }
                        else if (_TimeSetting.EndsWith("hour"))
                        {
                            temp = _TimeSetting.Replace("hour", "");
                            return double.Parse(temp) * 1000 * 60 * 60;
                        }
                    }
                    else
                    {
                        // Other types use one letter: "10s" gives 10000 and "15m" gives 900000.
                        // Anything else is read as hours, so "1h" gives 3600000.
                        if (_TimeSetting.EndsWith("s"))
                        {
                            temp = _TimeSetting.Replace("s", "");
                            return double.Parse(temp) * 1000;
                        }
                        else if (_TimeSetting.EndsWith("m"))
                        {
                            temp = _TimeSetting.Replace("m", "");
                            return double.Parse(temp) * 1000 * 60;
                        }
                        else
                        {
                            temp = _TimeSetting.Replace("h", "");
                            return double.Parse(temp) * 1000 * 60 * 60;
                        }
                    }
                }
                catch
                {
                    return 0;
                }
                // Reached only by a VM53 string that carries none of the four units.
                return 0;
            }
        }

        public double GetNA28Sampling
        {
            get
            {
                try
                {
                    string temp;
                    // NA28 sampling strings: "ms" is tested before "s" for the same reason as
                    // "msec" above. "100ms" gives 100 and "1s" gives 1000, and a parse failure
                    // gives 0.
                    if (_SamplingCycle.EndsWith("ms"))
                    {
                        temp = _SamplingCycle.Replace("ms", "");
                        return double.Parse(temp);
                    }
                    else if (_SamplingCycle.EndsWith("s"))
                    {
                        temp = _SamplingCycle.Replace("s", "");
                        return double.Parse(temp) * 1000;
                    }
                    else if (_SamplingCycle.EndsWith("m"))
                    {
                        temp = _SamplingCycle.Replace("m", "");
                        return double.Parse(temp) * 1000 * 60;
                    }
                    else
                    {
                        temp = _SamplingCycle.Replace("h", "");
                        return double.Parse(temp) * 1000 * 60 * 60;
                    }
                }
                catch
                {
                    return 0;
                }
            }
        }

        public double GetIntervalTime
        {
            get
            {
                // Returns the interval in milliseconds. It returns the table's "Off" entry when no
                // interval is set or when any step throws.
                try
                {
                    if (Common.IsNL42Series(_MachineName)
                        || Common.IsNL43Series(_MachineName)
                        || Common.IsNX42RT62RT(_MachineName)
                        || Common.IsNX43RT63RT(_MachineName)
                        || _MachineName == MachineType.NA28
                        || _MachineName == MachineType.SXA1RT
                        || _MachineName == MachineType.NA28SLM
                        || _MachineName == MachineType.VM55
                        || _MachineName == MachineType.VM57
                        || _MachineName == MachineType.VX55RT
                        || _MachineName == MachineType.VX57RT
                        )
                    {
                        // The dash and both spellings of Off are trimmed before the comparison, so
                        // padded values still match.
                        if (_IntervalTime.Trim() == "-")
                        {
                            return CommonConst.SamplingCount["Off"];
                        }
                        else if (_IntervalTime.Trim() == "Off")
                        {
                            return CommonConst.SamplingCount["Off"];
                        }
                        else if (_IntervalTime.Trim() == "OFF")
                        {
                            return CommonConst.SamplingCount["Off"];
                        }
                        string temp;
                        // "500ms" gives 500, "10s" gives 10000 and "5m" gives 300000. The suffix
                        // tests run on the untrimmed string.
                        if (_IntervalTime.EndsWith("ms"))
                        {
                            temp = _IntervalTime.Replace("ms", "");
                            return (int.Parse(temp));
                        }
                        else if (_IntervalTime.EndsWith("s"))
                        {
                            temp = _IntervalTime.Replace("s", "");
                            return (int.Parse(temp) * 1000);
                        }
                        else if (_IntervalTime.EndsWith("m"))
                        {
                            temp = _IntervalTime.Replace("m", "");
                            return (int.Parse(temp) * 60 * 1000);
                        }
                        else
                        {
                            // For these types an empty string returns 0, not the Off entry that
                            // the other types return.
                            if (_IntervalTime != "")
                            {
                                temp = _IntervalTime.Replace("h", "");
                                return (int.Parse(temp) * 60 * 60 * 1000);

                            }
                            return 0;
                        }
                    }
                    else
                    {
                        // Other types: empty or Off strings map to the Off entry, and a TimeSpan
                        // string such as "00:05:00" becomes 300000 ms. Anything else is looked up
                        // by its full text, and a lookup that throws is caught below.
                        if (_IntervalTime == "" || _IntervalTime == "OFF" || _IntervalTime == "Off")
                        {
                            return CommonConst.SamplingCount["Off"];
                        }
                        TimeSpan ts;
                        if (TimeSpan.TryParse(_IntervalTime, out ts) == false)
                        {
                            return CommonConst.SamplingCount[_IntervalTime];
                        }
                        else
                        {
                            return ts.TotalMilliseconds;
                        }
                    }
                }
                catch
                {
                    return CommonConst.SamplingCount["Off"];
                }
            }
        }

        /// <summary>
        /// LNの設定がユーザー設定と違うか
        /// </summary>
        /// <returns></returns>
        public bool SettingCheckLN()
        {
            // Returns true when every L1 to L5 value read from the file equals the configured
            // percentile at the same position. "*" and "-" mark unset values and are skipped. The
            // comparison is exact float equality after Common.SingleParse. Example: LN1 "5"
            // against LN[0] = 5 passes, while "10" returns false at once.
            float ftemp;
            if (_LN1 != "*" && _LN1 != "-")
            {
                ftemp = Common.SingleParse(_LN1);
                if (ftemp != AS60Config.Instance().CommonConfig.LN[0])
                {
                    return false;
                }
            }
            if (_LN2 != "*" && _LN2 != "-")
            {
                ftemp = Common.SingleParse(_LN2);
                if (ftemp != AS60Config.Instance().CommonConfig.LN[1])
                {
                    return false;
                }
            }
            if (_LN3 != "*" && _LN3 != "-")
            {
                ftemp = Common.SingleParse(_LN3);
                if (ftemp != AS60Config.Instance().CommonConfig.LN[2])
                {
                    return false;
                }
            }
            if (_LN4 != "*" && _LN4 != "-")
            {
                ftemp = Common.SingleParse(_LN4);
                if (ftemp != AS60Config.Instance().CommonConfig.LN[3])
                {
                    return false;
                }
            }
            if (_LN5 != "*" && _LN5 != "-")
            {
                ftemp = Common.SingleParse(_LN5);
                if (ftemp != AS60Config.Instance().CommonConfig.LN[4])
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// 3回分
        /// </summary>
        /// <param name="ts"></param>
        /// <returns></returns>
        public bool CheckCutData3LimitMinute(TimeSpan ts)
        {
            // Counts how many records fit in ts and reports whether there are more than 1200.
            // Example: with 100 ms records, 2 minutes is exactly 1200 records and gives false,
            // while 2 minutes 100 ms gives true. DA40Viewer divides ticks because its
            // GetSamplingCycle is in ticks.
            int i = 1200;
            int iSample;
            if (_MachineName == MachineType.DA40Viewer)
            {
                iSample = (int)(ts.Ticks / GetSamplingCycle);
            }
            else
            {
                iSample = (int)(ts.TotalMilliseconds / GetSamplingCycle);
            }
            if (iSample > i)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 2回分
        /// </summary>
        /// <param name="ts"></param>
        /// <returns></returns>
        public bool CheckCutData2LimitMinute(TimeSpan ts)
        {
            int iSample;
            // Uses the same record count, first divided by half of the CutDown3 setting and then
            // compared with 9600. The halving is integer division, so CutDown3 must be at least 2
            // or the division throws. Example: CutDown3 of 4 halves to 2, so 19202 records become
            // 9601 and the result is true.
            int i = 9600;
            if (_MachineName == MachineType.DA40Viewer)
            {
                iSample = (int)(ts.Ticks / GetSamplingCycle);
            }
            else
            {
                iSample = (int)(ts.TotalMilliseconds / GetSamplingCycle);
            }
            iSample /= AS60Config.Instance().ApplicationConfig.CutDown3 / 2;
            if (iSample > i)
            {
                return true;
            }
            return false;
        }

        public bool CheckCutData1LimitMinute(TimeSpan ts, int dCount)
        {
            // A non-positive dCount returns false at once. Otherwise dCount plays no part in the
            // count.
            if (dCount <= 0)
            {
                return false;
            }


            int iSample;
            int i = 19200;
            if (_MachineName == MachineType.DA40Viewer)
            {
                iSample = (int)(ts.Ticks / GetSamplingCycle);
            }
            else
            {
                iSample = (int)(ts.TotalMilliseconds / GetSamplingCycle);
            }
            // Divides by half of CutDown2 and compares with 19200, following the pattern of
            // CheckCutData2LimitMinute.
            iSample /= AS60Config.Instance().ApplicationConfig.CutDown2 / 2;
            if (iSample > i)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// オーバーデータを検索
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public bool SelectOverData(DateTime startDate, DateTime endDate)
        {
            // Reports whether any main-channel over event lies inside the range and is not wholly
            // inside an invalid range. Common.AddDateTimeSampling widens the range end by one
            // interval, or by one record when no interval is set. An event ending after the
            // recording's end is clipped to _EndDate first. So an event that starts in range and
            // runs up to one step past endDate still counts.
            for (int idx = 0; idx < _OverDataList[0].Count; idx++)
            {
                int idy;
                bool invalidFlag;
                double tmpIntervalTime;
                if (GetIntervalTime > 0)
                {
                    tmpIntervalTime = GetIntervalTime;
                }
                else {
                    tmpIntervalTime = GetSamplingCycle;
                }
                DateTime p_endDate = Common.AddDateTimeSampling(_MachineName, endDate, tmpIntervalTime);
                DateTime p_currentEnd = _OverDataList[0][idx].EndDate;
                if (_OverDataList[0][idx].EndDate > _EndDate)
                {
                    p_currentEnd = _EndDate;
                }
                if (_OverDataList[0][idx].StartDate >= startDate
                    && p_currentEnd <= p_endDate)
                {
                    invalidFlag = false;
                    for (idy = 0; idy < _InvalidList.Count; idy++)
                    {
                        // An invalid range must cover the whole event, both ends inclusive. A
                        // partial overlap does not exclude the event.
                        if (_InvalidList[idy].StartDate <= _OverDataList[0][idx].StartDate
                            && _InvalidList[idy].EndDate >= _OverDataList[0][idx].EndDate)
                        {
                            invalidFlag = true;
                            break;
                        }
                    }
                    if (invalidFlag == false)
                    {
                        return true;
                    }
                }
                else
                {
                    continue;
                }
            }
            return false;
        }

        /// <summary>
        /// アンダーデータを検索
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public bool SelectUnderData(DateTime startDate, DateTime endDate)
        {
            // Under events must lie fully inside startDate to endDate, with no widening and no
            // clipping to _EndDate, unlike over events. The invalid-range test is the same.
            for (int idx = 0; idx < _UnderDataList[0].Count; idx++)
            {
                if (_UnderDataList[0][idx].StartDate >= startDate
                    && _UnderDataList[0][idx].EndDate <= endDate)
                {
                    int idy;
                    bool invalidFlag = false;
                    for (idy = 0; idy < _InvalidList.Count; idy++)
                    {
                        if (_InvalidList[idy].StartDate <= _UnderDataList[0][idx].StartDate
                            && _InvalidList[idy].EndDate >= _UnderDataList[0][idx].EndDate)
                        {
                            invalidFlag = true;
                            break;
                        }
                    }
                    if (invalidFlag == false)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #region オーバー・アンダー検索（VM-56用,NX-42用）
        /// <summary>
        /// オーバーデータを検索
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public bool SelectOverData(DateTime startDate, DateTime endDate, VibrationChannel channelIdx)
        {
            int idx, idy;
            bool invalidFlag;

            // Scans the X, Y and Z lists. A channel is searched only when all of its bits are set
            // in channelIdx, so a combined value searches several lists.
            for (int i = 0; i < 3; i++)
            {
                VibrationChannel channelIndex = Common.IndexToVibrationChannel(i);

                if ((channelIdx & channelIndex) == channelIndex)
                {
                    for (idx = 0; idx < _OverDataList[i].Count; idx++)
                    {
                        double tmpIntervalTime;
                        if (GetIntervalTime > 0)
                        {
                            tmpIntervalTime = GetIntervalTime;
                        }
                        else
                        {
                            tmpIntervalTime = GetSamplingCycle;
                        }
                        DateTime p_endDate = Common.AddDateTimeSampling(_MachineName, endDate, tmpIntervalTime);
                        DateTime p_currentEnd = _OverDataList[i][idx].EndDate;
                        if (_OverDataList[i][idx].EndDate > _EndDate)
                        {
                            p_currentEnd = _EndDate;
                        }
                        if (_OverDataList[i][idx].StartDate >= startDate
                            && p_currentEnd <= p_endDate)
                        {
                            invalidFlag = false;
                            for (idy = 0; idy < _InvalidList.Count; idy++)
                            {
                                if (_InvalidList[idy].StartDate <= _OverDataList[i][idx].StartDate
                                    && _InvalidList[idy].EndDate >= _OverDataList[i][idx].EndDate)
                                {
                                    invalidFlag = true;
                                    break;
                                }
                            }
                            if (invalidFlag == false)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// アンダーデータを検索
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public bool SelectUnderData(DateTime startDate, DateTime endDate, VibrationChannel channelIdx)
        {
            int idx, idy;
            bool invalidFlag;

            // Uses the same channel selection as the vibration over search, with the stricter
            // under range rule.
            for (int i = 0; i < 3; i++)
            {
                VibrationChannel channelIndex = Common.IndexToVibrationChannel(i);

                if ((channelIdx & channelIndex) == channelIndex)
                {
                    for (idx = 0; idx < _UnderDataList[i].Count; idx++)
                    {
                        if (_UnderDataList[i][idx].StartDate >= startDate
                            && _UnderDataList[i][idx].EndDate <= endDate)
                        {
                            invalidFlag = false;
                            for (idy = 0; idy < _InvalidList.Count; idy++)
                            {
                                if (_InvalidList[idy].StartDate <= _UnderDataList[i][idx].StartDate
                                    && _InvalidList[idy].EndDate >= _UnderDataList[i][idx].EndDate)
                                {
                                    invalidFlag = true;
                                    break;
                                }
                            }
                            if (invalidFlag == false)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region オーバー・アンダー検索（NL-43以降用）
        /// <summary>
        /// オーバーデータを検索
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public bool SelectOverData(DateTime startDate, DateTime endDate, SoundChannel channelIdx)
        {
            int idx, idy;
            bool invalidFlag;

            // Searches four sound channels, indexes 0 to 3, chosen by the SoundChannel bits. A
            // matching channel beyond the current list count makes the list indexer throw.
            for (int i = 0; i < 4; i++)
            {
                SoundChannel channelIndex = Common.IndexToSoundChannel(i);

                if ((channelIdx & channelIndex) == channelIndex)
                {
                    for (idx = 0; idx < _OverDataList[i].Count; idx++)
                    {
                        double tmpIntervalTime;
                        if (GetIntervalTime > 0)
                        {
                            tmpIntervalTime = GetIntervalTime;
                        }
                        else
                        {
                            tmpIntervalTime = GetSamplingCycle;
                        }
                        DateTime p_endDate = Common.AddDateTimeSampling(_MachineName, endDate, tmpIntervalTime);
                        DateTime p_currentEnd = _OverDataList[i][idx].EndDate;
                        if (_OverDataList[i][idx].EndDate > _EndDate)
                        {
                            p_currentEnd = _EndDate;
                        }
                        if (_OverDataList[i][idx].StartDate >= startDate
                            && p_currentEnd <= p_endDate)
                        {
                            invalidFlag = false;
                            for (idy = 0; idy < _InvalidList.Count; idy++)
                            {
                                if (_InvalidList[idy].StartDate <= _OverDataList[i][idx].StartDate
                                    && _InvalidList[idy].EndDate >= _OverDataList[i][idx].EndDate)
                                {
                                    invalidFlag = true;
                                    break;
                                }
                            }
                            if (invalidFlag == false)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// アンダーデータを検索
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public bool SelectUnderData(DateTime startDate, DateTime endDate, SoundChannel channelIdx)
        {
            int idx, idy;
            bool invalidFlag;

            for (int i = 0; i < 4; i++)
            {
                SoundChannel channelIndex = Common.IndexToSoundChannel(i);

                if ((channelIdx & channelIndex) == channelIndex)
                {
                    for (idx = 0; idx < _UnderDataList[i].Count; idx++)
                    {
                        if (_UnderDataList[i][idx].StartDate >= startDate
                            && _UnderDataList[i][idx].EndDate <= endDate)
                        {
                            invalidFlag = false;
                            for (idy = 0; idy < _InvalidList.Count; idy++)
                            {
                                if (_InvalidList[idy].StartDate <= _UnderDataList[i][idx].StartDate
                                    && _InvalidList[idy].EndDate >= _UnderDataList[i][idx].EndDate)
                                {
                                    invalidFlag = true;
                                    break;
                                }
                            }
                            if (invalidFlag == false)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region オーバー・アンダー検索（NX43RT用）

        public bool SelectOverData(DateTime startDate, DateTime endDate, SoundChannelRT channelIdx)
        {
            int idx, idy;
            bool invalidFlag;

            // Searches five RT channels, with Band at index 4, which exists only when the lists
            // are built at the NX43RT/63RT size. SoundChannelRT has no under search.
            for (int i = 0; i < 5; i++)
            {
                SoundChannelRT channelIndex = Common.IndexToSoundChannel43RT(i);

                if ((channelIdx & channelIndex) == channelIndex)
                {
                    for (idx = 0; idx < _OverDataList[i].Count; idx++)
                    {
                        double tmpIntervalTime;
                        if (GetIntervalTime > 0)
                        {
                            tmpIntervalTime = GetIntervalTime;
                        }
                        else
                        {
                            tmpIntervalTime = GetSamplingCycle;
                        }
                        DateTime p_endDate = Common.AddDateTimeSampling(_MachineName, endDate, tmpIntervalTime);
                        DateTime p_currentEnd = _OverDataList[i][idx].EndDate;
                        if (_OverDataList[i][idx].EndDate > _EndDate)
                        {
                            p_currentEnd = _EndDate;
                        }
                        if (_OverDataList[i][idx].StartDate >= startDate
                            && p_currentEnd <= p_endDate)
                        {
                            invalidFlag = false;
                            for (idy = 0; idy < _InvalidList.Count; idy++)
                            {
                                if (_InvalidList[idy].StartDate <= _OverDataList[i][idx].StartDate
                                    && _InvalidList[idy].EndDate >= _OverDataList[i][idx].EndDate)
                                {
                                    invalidFlag = true;
                                    break;
                                }
                            }
                            if (invalidFlag == false)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
            }
            return false;
        }

        #endregion


        /// <summary>
        /// 処理の流れ
        /// </summary>
        public void StoreProcessing(object sender, ConversionEventArgs e)
        {
            // イベント呼出
            if (eh != null)
            {
                // Forwards an event from a child list to this object's subscribers, with the
                // original sender and args. LoadFromXML subscribes this method to each list it
                // loads.
                eh(sender, e);
            }
        }

        /// <summary>
        /// 本体機種名
        /// </summary>
        public MachineType MachineName
        {
            get { return _MachineName; }
            set { _MachineName = value; }
        }

        /// <summary>
        /// 本体格納フォルダ名
        /// </summary>
        public string StoreFolderName
        {
            get { return _StoreFolderName; }
            set { _StoreFolderName = value; }
        }

        /// <summary>
        /// プロジェクト名
        /// </summary>
        public string StoreFileName
        {
            get { return _StoreFileName; }
            set { _StoreFileName = value; }
        }

        /// <summary>
        /// プロジェクト開始日時
        /// </summary>
        public DateTime StartDate
        {
            get { return _StartDate; }
            // Changing StartDate moves the origin of every index and date computed in this class.
            set { _StartDate = value; }
        }

        /// <summary>
        /// プロジェクト終了日時
        /// </summary>
        public DateTime EndDate
        {
            get { return _EndDate; }
            // EndDate also clips over events in every SelectOverData overload.
            set { _EndDate = value; }
        }

        /// <summary>
        /// 計測モード
        /// </summary>
        public StoreMeasurementMode MeasurementMode
        {
            get { return _MeasurementMode; }
            // Lp and Leq select different formulas in GetCurrentIndex, GetSamplingCycle and the
            // SXA1RT helpers.
            set { _MeasurementMode = value; }
        }

        /// <summary>
        /// 測定機器シリアル番号
        /// </summary>
        public string SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }

        /// <summary>
        /// AS-60機器ID
        /// </summary>
        public string MachineID
        {
            get { return _MachineID; }
            set { _MachineID = value; }
        }

        /// <summary>
        /// 分析周波数帯域
        /// </summary>
        public string AttributeFreq
        {
            get { return _AttributeFreq; }
            set { _AttributeFreq = value; }
        }

        public string AttributeMainChannel
        {
            get { return _AttributeMainChannel; }
            set { _AttributeMainChannel = value; }
        }

        public string AttributeSubChannel1
        {
            get { return _AttributeSubChannel1; }
            set { _AttributeSubChannel1 = value; }
        }

        public string AttributeSubChannel2
        {
            get { return _AttributeSubChannel2; }
            set { _AttributeSubChannel2 = value; }
        }

        public string AttributeSubChannel3
        {
            get { return _AttributeSubChannel3; }
            set { _AttributeSubChannel3 = value; }
        }

        public string AttributeFreqMain
        {
            get { return _AttributeFreqMain; }
            set { _AttributeFreqMain = value; }
        }

        public string AttributeFreqSub1
        {
            get { return _AttributeFreqSub1; }
            set { _AttributeFreqSub1 = value; }
        }

        public string AttributeFreqSub2
        {
            get { return _AttributeFreqSub2; }
            set { _AttributeFreqSub2 = value; }
        }

        public string AttributeFreqSub3
        {
            get { return _AttributeFreqSub3; }
            set { _AttributeFreqSub3 = value; }
        }

        /// <summary>
        /// サンプリング
        /// </summary>
        public string AttributeTime
        {
            get { return _AttributeTime; }
            set { _AttributeTime = value; }
        }

        public string AttributeTimeMain
        {
            get { return _AttributeTimeMain; }
            set { _AttributeTimeMain = value; }
        }

        public string AttributeTimeSub1
        {
            get { return _AttributeTimeSub1; }
            set { _AttributeTimeSub1 = value; }
        }

        public string AttributeTimeSub2
        {
            get { return _AttributeTimeSub2; }
            set { _AttributeTimeSub2 = value; }
        }

        public string AttributeTimeSub3
        {
            get { return _AttributeTimeSub3; }
            set { _AttributeTimeSub3 = value; }
        }

        /// <summary>
        /// 移動Leqの計測間隔
        /// </summary>
        public string MovingLeqInterval
        {
            get { return _MovingLeqInterval; }
            set { _MovingLeqInterval = value; }
        }

        /// <summary>
        /// サンプリング周期
        /// </summary>
        public string SamplingCycle
        {
            // Nothing is cached, so a new value takes effect on the next GetSamplingCycle or
            // GetCurrentIndex call.
            get { return _SamplingCycle; }
            set { _SamplingCycle = value; }
        }

        /// <summary>
        /// 間欠ポーズ
        /// </summary>
        public string IntervalTime
        {
            get { return _IntervalTime; }
            set { _IntervalTime = value; }
        }

        /// <summary>
        /// 時刻設定
        /// </summary>
        public string TimeSetting
        {
            get { return _TimeSetting; }
            set { _TimeSetting = value; }
        }

        /// <summary>
        /// 計測時間
        /// </summary>
        public string MeasurementTime
        {
            get { return _MeasurementTime; }
            set { _MeasurementTime = value; }
        }

        /// <summary>
        /// レベルレンジ
        /// </summary>
        public string LevelRange
        {
            get { return _LevelRange; }
            set { _LevelRange = value; }
        }

        /// <summary>
        /// オプションフィルタ
        /// </summary>
        public string OptionFilter
        {
            get { return _OptionFilter; }
            set { _OptionFilter = value; }
        }

        /// <summary>
        /// 周波数補正
        /// </summary>
        public string FilterFrequency
        {
            get { return _FilterFrequency; }
            set { _FilterFrequency = value; }
        }

        /// <summary>
        /// LowPass
        /// </summary>
        public string LowPassFrequency
        {
            get { return _LowPassFrequency; }
            set { _LowPassFrequency = value; }
        }

        /// <summary>
        /// HighPass
        /// </summary>
        public string HighPassMode
        {
            get { return _HighPassMode; }
            set { _HighPassMode = value; }
        }


        public bool HighPassModeBoolean
        {
            get
            {
                // Only the exact string "On" counts, so "ON" or an empty value gives false.
                if (_HighPassMode == "On") return true;
                return false;
            }
        }

        /// <summary>
        /// VM-55(チャンンル)設定
        /// </summary>
        public VMChannel VMChannel
        {
            get { return _VMChannel; }
            set { _VMChannel = value; }
        }

        /// <summary>
        /// 周波数モード
        /// </summary>
        public string AnalysisMode
        {
            get { return _AnalysisMode; }
            set
            {
                // The setter re-derives _AnalysisOctave so the two stay consistent.
                // InformationLoadFromXML writes the field directly and derives the octave itself.
                _AnalysisMode = value;
                _AnalysisOctave = GetAnalysisMode(_AnalysisMode);
            }
        }


        public AnalysisModeOctave GetAnalysisMode(string value)
        {
            // Each mode accepts a short and a long spelling. Any other string, including an empty
            // one, maps to Non.
            switch (value)
            {
                case "1/1oct":
                case "Octave":
                    return AnalysisModeOctave.Oct1;
                case "1/3oct":
                case "1/3 Octave":
                    return AnalysisModeOctave.Oct3;
                case "1/1&1/3oct":
                case "Octave + 1/3 Octave":
                    return AnalysisModeOctave.OctB;
                case "SLM":
                    return AnalysisModeOctave.SLM;
                default:
                    return AnalysisModeOctave.Non;
            }
        }
        public AnalysisModeOctave AnalysisOctaveMode
        {
            get { return _AnalysisOctave; }
        }

        /// <summary>
        /// 他単位
        /// </summary>
        public string AnotherUnit
        {
            get { return _AnotherUnit; }
            set { _AnotherUnit = value; }
        }

        /// <summary>
        /// Memo1手動演算
        /// </summary>
        public string Memo1
        {
            get { return _Memo1; }
            set { _Memo1 = value; }
        }
        /// <summary>
        /// Memo2手動演算
        /// </summary>
        public string Memo2
        {
            get { return _Memo2; }
            set { _Memo2 = value; }
        }
        /// <summary>
        /// Memo3手動演算
        /// </summary>
        public string Memo3
        {
            get { return _Memo3; }
            set { _Memo3 = value; }
        }

        /// <summary>
        /// L1手動演算
        /// </summary>
        public string LN1
        {
            get { return _LN1; }
            set { _LN1 = value; }
        }
        /// <summary>
        /// L2手動演算
        /// </summary>
        public string LN2
        {
            get { return _LN2; }
            set { _LN2 = value; }
        }
        /// <summary>
        /// L3手動演算
        /// </summary>
        public string LN3
        {
            get { return _LN3; }
            set { _LN3 = value; }
        }
        /// <summary>
        /// L4手動演算
        /// </summary>
        public string LN4
        {
            get { return _LN4; }
            set { _LN4 = value; }
        }

        /// <summary>
        /// L5手動演算
        /// </summary>
        public string LN5
        {
            get { return _LN5; }
            set { _LN5 = value; }
        }

        /// <summary>
        /// Ly
        /// </summary>
        public string Ly
        {
            get { return _Ly; }
            set { _Ly = value; }
        }

        /// <summary>
        /// Ly2
        /// </summary>
        public string Ly2
        {
            get { return _Ly2; }
            set { _Ly2 = value; }
        }

        /// <summary>
        /// Sub_Frequency
        /// </summary>
        public string Sub_Frequency
        {
            get { return _Sub_Frequency; }
            set { _Sub_Frequency = value; }
        }

        /// <summary>
        /// Sub_Time
        /// </summary>
        public string Sub_Time
        {
            get { return _Sub_Time; }
            set { _Sub_Time = value; }
        }

        /// <summary>
        /// Band_Frequency
        /// </summary>
        public string Band_Frequency
        {
            get { return _Band_Frequency; }
            set { _Band_Frequency = value; }
        }

        /// <summary>
        /// Band_Time
        /// </summary>
        public string Band_Time
        {
            get { return _Band_Time; }
            set { _Band_Time = value; }
        }

        /// <summary>
        /// Band2_Time
        /// </summary>
        public string Band2_Time
        {
            get { return _Band2_Time; }
            set { _Band2_Time = value; }
        }

        /// <summary>
        /// Additional_Band
        /// </summary>
        public string Additional_Band
        {
            get { return _Additional_Band; }
            set { _Additional_Band = value; }
        }

        /// <summary>
        /// Dis_Partial_Over_All
        /// </summary>
        public string Dis_Partial_Over_All
        {
            get { return _Dis_Partial_Over_All; }
            set { _Dis_Partial_Over_All = value; }
        }
        /// <summary>
        /// DB規格
        /// </summary>
        public string DBStandard
        {
            get{return _DBStandard;}
            set{_DBStandard = value;}
        }

        /// <summary>
        /// Power Upper limit
        /// </summary>
        public string PowerUpperLimit
        {
            get { return _PowerUpperLimit; }
            set { _PowerUpperLimit = value; }
        }

        /// <summary>
        /// Power Lower limit
        /// </summary>
        public string PowerLowerLimit
        {
            get { return _PowerLowerLimit; }
            set { _PowerLowerLimit = value; }
        }

        /// <summary>
        /// 測定データプロパティ
        /// <value>測定データプロパティ</value>
        /// </summary>
        public DisplayData DataItem
        {
            get { return _DataItem; }
            set { _DataItem = value; }
        }

        public StoreDataType DataType
        {
            get
            {
                return _DataType;
            }
            set { _DataType = value; }
        }

        public SupDataList OverDataList
        {
            get
            {
                // The main or X channel's over list. Other channels are reached through
                // OverDataSoundList or OverDataVibrationList.
                return _OverDataList[0];
            }
        }

        public SupDataList UnderDataList
        {
            get
            {
                return _UnderDataList[0];
            }
        }
        public SupDataList Marker1List
        {
            get
            {
                return _Marker1List;
            }
        }
        public SupDataList Marker2List
        {
            get
            {
                return _Marker2List;
            }
        }
        public SupDataList Marker3List
        {
            get
            {
                return _Marker3List;
            }
        }
        public SupDataList Marker4List
        {
            get
            {
                return _Marker4List;
            }
        }
        public SupDataList SXA1IntervalList
        {
            get
            {
                return _SXA1IntervalList;
            }
        }
        /// <summary>
        /// Pause ranges. SaveToXML always saves them as "Pause", and LoadFromXML reads them back
        /// only for ver300 files and later.
        /// </summary>
        private SupDataList _PauseDataList = new SupDataList();
        public SupDataList PauseDataList
        {
            get
            {
                return _PauseDataList;
            }
        }
        public SupDataList UserMarkerList
        {
            get
            {
                return _UserMarkerList;
            }
        }
        public SupDataList InvalidList
        {
            get
            {
                return _InvalidList;
            }
        }

        public SoundDataList SoundList
        {
            get
            {
                return _SoundList;
            }
            set
            {
                _SoundList = value;
            }

        }
        public JoinList JoinDataList
        {
            get
            {
                return _JoinList;
            }
            set
            {
                _JoinList = value;
            }
        }


        #region オーバー・アンダー Get/Set NL-63以降用

        /// <summary>
        /// オーバーデータプロパティ
        /// <value>オーバークラス</value>
        /// </summary>
        public SupDataList OverDataVibrationList(VibrationChannel value)
        {
            // Maps the axis to list 0, 1 or 2. Any other value, such as a combined flag, falls
            // back to the X list.
            int idx = VibrationChannelToIndex( value );
            return _OverDataList[idx];
        }

        /// <summary>
        /// オーバークラスインデックスアドバイス
        /// <paramref name="index">VibrationChannel列挙体 XYZ</paramref>
        /// <paramref name="value">オーバークラス</paramref>
        /// </summary>
        public void AddOverDataVibrationList(VibrationChannel index, SupDataItem value)
        {
            int idx = VibrationChannelToIndex(index);
            _OverDataList[idx].AddItem(value);
        }

        /// <summary>
        /// アンダーデータプロパティ
        /// <paramref name="value">VibrationChannel列挙体 XYZ</paramref>
        /// <value>アンダークラス</value>
        /// </summary>
        public SupDataList UnderDataVibrationList(VibrationChannel value)
        {
            int idx = VibrationChannelToIndex(value);
            return _UnderDataList[idx];
        }

        /// <summary>
        /// アンダークラスインデックスアドバイス
        /// <paramref name="index">VibrationChannel列挙体 XYZ</paramref>
        /// <paramref name="value">アンダークラス</paramref>
        /// </summary>
        public void AddUnderDataVibrationList(VibrationChannel index, SupDataItem value)
        {
           int idx =  VibrationChannelToIndex(index);
           _UnderDataList[idx].AddItem(value);
        }

        
        /// <summary>
        /// インデックスを求める
        /// <paramref name="value">VibrationChannel列挙体 XYZ</paramref>
        /// </summary>
        public static int VibrationChannelToIndex(VibrationChannel value)
        {
            // Unknown or combined values return 0, the X list.
            switch (value)
            {
                case VibrationChannel.X:
                    return 0;
                case VibrationChannel.Y:
                    return 1;
                case VibrationChannel.Z:
                    return 2;
                default:
                    return 0;
            }
        }
        #endregion

        #region  オーバー・アンダー Get/Set NL-53以降用
        /// <summary>
        /// オーバーデータプロパティ
        /// <value>オーバークラス</value>
        /// </summary>
        public SupDataList OverDataSoundList(SoundChannel value)
        {
            // Indexes 1 to 3 need the four-list size that CreateOverUnderList gives NL43 and
            // NX43RT/63RT types. With three lists, Sub3 is out of range.
            int idx = SoundChannelToIndex(value);
            return _OverDataList[idx];
        }

        /// <summary>
        /// オーバークラスインデックスアドバイス
        /// <paramref name="index">SoundChannel列挙体 Main Sub1 Sub2 Sub3</paramref>
        /// <paramref name="value">オーバークラス</paramref>
        /// </summary>
        public void AddOverDataSoundList(SoundChannel index, SupDataItem value)
        {
            int idx = SoundChannelToIndex(index);
            _OverDataList[idx].AddItem(value);
        }
        /// <summary>
        /// Adds by raw list index with no channel mapping, so cIndex must be below the current list
        /// count.
        /// </summary>
        public void AddOverDataSoundList(int cIndex, SupDataItem value)
        {
            _OverDataList[cIndex].AddItem(value);
        }

        /// <summary>
        /// アンダーデータプロパティ
        /// <paramref name="value">SoundChannel列挙体 Main Sub1 Sub2 Sub3</paramref>
        /// <value>アンダークラス</value>
        /// </summary>
        public SupDataList UnderDataSoundList(SoundChannel value)
        {
           int idx = SoundChannelToIndex(value);
           return _UnderDataList[idx];
        }

        /// <summary>
        /// アンダークラスインデックスアドバイス
        /// <paramref name="index">SoundChannel列挙体 Main Sub1 Sub2 Sub3</paramref>
        /// <paramref name="value">アンダークラス</paramref>
        /// </summary>
        public void AddUnderDataSoundList(SoundChannel index, SupDataItem value)
        {
            int idx = SoundChannelToIndex(index);
            _UnderDataList[idx].AddItem(value);
        }

        public void AddUnderDataSoundList(int cIndex, SupDataItem value)
        {
            _UnderDataList[cIndex].AddItem(value);
        }

        /// <summary>
        /// インデックスを求める
        /// <paramref name="value">SoundChannel列挙体 Main Sub1 Sub2 Sub3</paramref>
        /// </summary>
        public int SoundChannelToIndex(SoundChannel value)
        {
            switch (value)
            {
                case SoundChannel.Main:
                    return 0;
                case SoundChannel.Sub1:
                    return 1;
                case SoundChannel.Sub2:
                    return 2;
                case SoundChannel.Sub3:
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Only Main and Sub1 to Sub3 map directly, and every other kind returns Main.
        /// </summary>
        public SoundChannel DataAdditionalKindToSoundChannel(DataAdditionKind index)
        {
            switch (index)
            {
                case DataAdditionKind.Main:
                    return SoundChannel.Main;
                case DataAdditionKind.Sub1:
                    return SoundChannel.Sub1;
                case DataAdditionKind.Sub2:
                    return SoundChannel.Sub2;
                case DataAdditionKind.Sub3:
                    return SoundChannel.Sub3;
                default:
                    return SoundChannel.Main;
            }
        }
        #endregion

        #region  オーバー・アンダー Get/Set NX-53RT以降用
        /// <summary>
        /// オーバーデータプロパティ
        /// <value>オーバークラス</value>
        /// </summary>
        public SupDataList OverDataSoundList(SoundChannelRT value)
        {
            // Appends one empty list when fewer than five exist, so a Band lookup on a four-list
            // object succeeds. A three-list object gains a fourth list, not a fifth.
            if (5 != _OverDataList.Count && _OverDataList.Count < 5)
            {
                _OverDataList.Add(new SupDataList());
            }
            int idx = SoundChannelToIndex(value);
            return _OverDataList[idx];
        }

        /// <summary>
        /// オーバークラスインデックスアドバイス
        /// <paramref name="index">SoundChannelRT列挙体 Main Sub1 Sub2 Sub3 Band</paramref>
        /// <paramref name="value">オーバークラス</paramref>
        /// </summary>
        public void AddOverDataSoundList(SoundChannelRT index, SupDataItem value)
        {
            int idx = SoundChannelToIndex(index);
            _OverDataList[idx].AddItem(value);
        }

        /// <summary>
        /// アンダーデータプロパティ
        /// <paramref name="value">SoundChannelRT列挙体 Main Sub1 Sub2 Sub3 Band</paramref>
        /// <value>アンダークラス</value>
        /// </summary>
        public SupDataList UnderDataSoundList(SoundChannelRT value)
        {
            // There is no growth step here, and the under lists hold at most four entries, so
            // asking for Band (index 4) throws ArgumentOutOfRangeException.
            int idx = SoundChannelToIndex(value);
            return _UnderDataList[idx];
        }

        /// <summary>
        /// アンダークラスインデックスアドバイス
        /// <paramref name="index">SoundChannelRT列挙体 Main Sub1 Sub2 Sub3 Band</paramref>
        /// <paramref name="value">アンダークラス</paramref>
        /// </summary>
        public void AddUnderDataSoundList(SoundChannelRT index, SupDataItem value)
        {
            int idx = SoundChannelToIndex(index);
            _UnderDataList[idx].AddItem(value);
        }

        /// <summary>
        /// インデックスを求める
        /// <paramref name="value">SoundChannelRT列挙体 Main Sub1 Sub2 Sub3 Band</paramref>
        /// </summary>
        public int SoundChannelToIndex(SoundChannelRT value)
        {
            switch (value)
            {
                case SoundChannelRT.Main:
                    return 0;
                case SoundChannelRT.Sub1:
                    return 1;
                case SoundChannelRT.Sub2:
                    return 2;
                case SoundChannelRT.Sub3:
                    return 3;
                case SoundChannelRT.Band:
                    return 4;
                default:
                    return  0;
            }
        }

        public SoundChannelRT DataAdditionalKindToSoundChannel43RT(DataAdditionKind index)
        {
            // The partial over-all kind and every RT1 and RT2 octave or third-octave band map to
            // the Band list. Every other kind maps to Main.
            switch (index)
            {
                case DataAdditionKind.Main:
                    return SoundChannelRT.Main;
                case DataAdditionKind.Sub1:
                    return SoundChannelRT.Sub1;
                case DataAdditionKind.Sub2:
                    return SoundChannelRT.Sub2;
                case DataAdditionKind.Sub3:
                    return SoundChannelRT.Sub3;
                case DataAdditionKind.POA:
                    return SoundChannelRT.Band;
                case DataAdditionKind.RT1_Oct1_1:
                case DataAdditionKind.RT1_Oct1_2:
                case DataAdditionKind.RT1_Oct1_4:
                case DataAdditionKind.RT1_Oct1_8:
                case DataAdditionKind.RT1_Oct1_16:
                case DataAdditionKind.RT1_Oct1_31_5:
                case DataAdditionKind.RT1_Oct1_63:
                case DataAdditionKind.RT1_Oct1_125:
                case DataAdditionKind.RT1_Oct1_250:
                case DataAdditionKind.RT1_Oct1_500:
                case DataAdditionKind.RT1_Oct1_1k:
                case DataAdditionKind.RT1_Oct1_2k:
                case DataAdditionKind.RT1_Oct1_4k:
                case DataAdditionKind.RT1_Oct1_8k:
                case DataAdditionKind.RT1_Oct1_16k:
                case DataAdditionKind.RT2_Oct1_1:
                case DataAdditionKind.RT2_Oct1_2:
                case DataAdditionKind.RT2_Oct1_4:
                case DataAdditionKind.RT2_Oct1_8:
                case DataAdditionKind.RT2_Oct1_16:
                case DataAdditionKind.RT2_Oct1_31_5:
                case DataAdditionKind.RT2_Oct1_63:
                case DataAdditionKind.RT2_Oct1_125:
                case DataAdditionKind.RT2_Oct1_250:
                case DataAdditionKind.RT2_Oct1_500:
                case DataAdditionKind.RT2_Oct1_1k:
                case DataAdditionKind.RT2_Oct1_2k:
                case DataAdditionKind.RT2_Oct1_4k:
                case DataAdditionKind.RT2_Oct1_8k:
                case DataAdditionKind.RT2_Oct1_16k:
                case DataAdditionKind.RT1_Oct3_1:
                case DataAdditionKind.RT1_Oct3_1_25:
                case DataAdditionKind.RT1_Oct3_1_6:
                case DataAdditionKind.RT1_Oct3_2:
                case DataAdditionKind.RT1_Oct3_2_5:
                case DataAdditionKind.RT1_Oct3_3_15:
                case DataAdditionKind.RT1_Oct3_4:
                case DataAdditionKind.RT1_Oct3_5:
                case DataAdditionKind.RT1_Oct3_6_3:
                case DataAdditionKind.RT1_Oct3_8:
                case DataAdditionKind.RT1_Oct3_10:
                case DataAdditionKind.RT1_Oct3_12_5:
                case DataAdditionKind.RT1_Oct3_16:
                case DataAdditionKind.RT1_Oct3_20:
                case DataAdditionKind.RT1_Oct3_25:
                case DataAdditionKind.RT1_Oct3_31_5:
                case DataAdditionKind.RT1_Oct3_40:
                case DataAdditionKind.RT1_Oct3_50:
                case DataAdditionKind.RT1_Oct3_63:
                case DataAdditionKind.RT1_Oct3_80:
                case DataAdditionKind.RT1_Oct3_100:
                case DataAdditionKind.RT1_Oct3_125:
                case DataAdditionKind.RT1_Oct3_160:
                case DataAdditionKind.RT1_Oct3_200:
                case DataAdditionKind.RT1_Oct3_250:
                case DataAdditionKind.RT1_Oct3_315:
                case DataAdditionKind.RT1_Oct3_400:
                case DataAdditionKind.RT1_Oct3_500:
                case DataAdditionKind.RT1_Oct3_630:
                case DataAdditionKind.RT1_Oct3_800:
                case DataAdditionKind.RT1_Oct3_1k:
                case DataAdditionKind.RT1_Oct3_1_25k:
                case DataAdditionKind.RT1_Oct3_1_6k:
                case DataAdditionKind.RT1_Oct3_2k:
                case DataAdditionKind.RT1_Oct3_2_5k:
                case DataAdditionKind.RT1_Oct3_3_15k:
                case DataAdditionKind.RT1_Oct3_4k:
                case DataAdditionKind.RT1_Oct3_5k:
                case DataAdditionKind.RT1_Oct3_6_3k:
                case DataAdditionKind.RT1_Oct3_8k:
                case DataAdditionKind.RT1_Oct3_10k:
                case DataAdditionKind.RT1_Oct3_12_5k:
                case DataAdditionKind.RT1_Oct3_16k:
                case DataAdditionKind.RT1_Oct3_20k:
                case DataAdditionKind.RT2_Oct3_1:
                case DataAdditionKind.RT2_Oct3_1_25:
                case DataAdditionKind.RT2_Oct3_1_6:
                case DataAdditionKind.RT2_Oct3_2:
                case DataAdditionKind.RT2_Oct3_2_5:
                case DataAdditionKind.RT2_Oct3_3_15:
                case DataAdditionKind.RT2_Oct3_4:
                case DataAdditionKind.RT2_Oct3_5:
                case DataAdditionKind.RT2_Oct3_6_3:
                case DataAdditionKind.RT2_Oct3_8:
                case DataAdditionKind.RT2_Oct3_10:
                case DataAdditionKind.RT2_Oct3_12_5:
                case DataAdditionKind.RT2_Oct3_16:
                case DataAdditionKind.RT2_Oct3_20:
                case DataAdditionKind.RT2_Oct3_25:
                case DataAdditionKind.RT2_Oct3_31_5:
                case DataAdditionKind.RT2_Oct3_40:
                case DataAdditionKind.RT2_Oct3_50:
                case DataAdditionKind.RT2_Oct3_63:
                case DataAdditionKind.RT2_Oct3_80:
                case DataAdditionKind.RT2_Oct3_100:
                case DataAdditionKind.RT2_Oct3_125:
                case DataAdditionKind.RT2_Oct3_160:
                case DataAdditionKind.RT2_Oct3_200:
                case DataAdditionKind.RT2_Oct3_250:
                case DataAdditionKind.RT2_Oct3_315:
                case DataAdditionKind.RT2_Oct3_400:
                case DataAdditionKind.RT2_Oct3_500:
                case DataAdditionKind.RT2_Oct3_630:
                case DataAdditionKind.RT2_Oct3_800:
                case DataAdditionKind.RT2_Oct3_1k:
                case DataAdditionKind.RT2_Oct3_1_25k:
                case DataAdditionKind.RT2_Oct3_1_6k:
                case DataAdditionKind.RT2_Oct3_2k:
                case DataAdditionKind.RT2_Oct3_2_5k:
                case DataAdditionKind.RT2_Oct3_3_15k:
                case DataAdditionKind.RT2_Oct3_4k:
                case DataAdditionKind.RT2_Oct3_5k:
                case DataAdditionKind.RT2_Oct3_6_3k:
                case DataAdditionKind.RT2_Oct3_8k:
                case DataAdditionKind.RT2_Oct3_10k:
                case DataAdditionKind.RT2_Oct3_12_5k:
                case DataAdditionKind.RT2_Oct3_16k:
                case DataAdditionKind.RT2_Oct3_20k:
                    return SoundChannelRT.Band;
                default:
                    return SoundChannelRT.Main;
            }
        }
        #endregion


        /// <summary>
        /// Over＆Under用のサプリメント情報取得
        /// </summary>
        /// <param name="eventsDateTime"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public DataSup GetSupplement(DateTime eventsDateTime, DataSup value)
       {
            //00.不要な情報をクリアする
            DataSup reValue;
            // Clears the Invalid and UserMarker bits of value, then sets each one again when the
            // time lies in any range of the matching list, with both ends inclusive. Other flags
            // pass through unchanged. Example: Over|Invalid at a time covered only by a user
            // marker returns Over|UserMarker.
            if ((value & DataSup.Invalid) == DataSup.Invalid)
            {
                // XOR runs only after the bit is known to be set, so it clears the bit rather than
                // toggling it.
                reValue = value ^ DataSup.Invalid;
            }
            else
            {
                reValue = value;
            }
            if ((reValue & DataSup.UserMarker) == DataSup.UserMarker)
            {
                reValue = reValue ^ DataSup.UserMarker;
            }

            //01.Invalid情報を取得
            for (int i = 0; i < _InvalidList.Count; i++)
            {
                if (_InvalidList[i].StartDate <= eventsDateTime
                    && _InvalidList[i].EndDate >= eventsDateTime)
                {
                    reValue = reValue | DataSup.Invalid;
                    break;
                }
            }
            
            //UserMarker情報を取得
            for (int i = 0; i < _UserMarkerList.Count; i++)
            {
                if (_UserMarkerList[i].StartDate <= eventsDateTime
                    && _UserMarkerList[i].EndDate >= eventsDateTime)
                {
                    reValue = reValue | DataSup.UserMarker;
                    break;
                }
            }
            return reValue;

        }
        /// <summary>
        /// サウンドリストを入れ替える(SoundListのみ)
        /// </summary>
        /// <param name="value"></param>
        public void MergeList(AS60ConversionInformation value)
        {
            // Inserts the other object's sound entries and sorts the result by time. No other
            // lists are merged.
            _SoundList.SoundInsertTo(value.SoundList);
            _SoundList.SortDateTime();
        }

        public void MergeListInsert(AS60ConversionInformation value)
        {
            // Both objects must have the same list counts, which depend on the machine type.
            // Different counts throw ArgumentException before anything changes.
            if (_OverDataList.Count != value._OverDataList.Count
                || _UnderDataList.Count != value._UnderDataList.Count)
            {
                throw new ArgumentException();
            }

            _SoundList.SoundInsertTo(value.SoundList);
            _SoundList.SortDateTime();
            //リードしたオーバー・アンダー・ユーザーマーカー（別データファイルとマージ)
            for (int i = 0; i < _OverDataList.Count; i++)
            {
                // Clears all of this object's event lists, then pairs each one with the matching
                // list of value through CopyTo. The pause list and _DataItem are not part of this
                // step.
                _OverDataList[i].Clear();
            }
            for (int i = 0; i < _UnderDataList.Count; i++)
            {
                _UnderDataList[i].Clear();
            }
            _UserMarkerList.Clear();
            _Marker1List.Clear();
            _Marker2List.Clear();
            _Marker3List.Clear();
            _Marker4List.Clear();
            _InvalidList.Clear();
            _SXA1IntervalList.Clear();
            //既にロードされているオーバー・アンダー・ユーザーマーカー
            for (int i = 0; i < _OverDataList.Count; i++)
            {
                _OverDataList[i].CopyTo(value._OverDataList[i]);
            }
            for (int i = 0; i < _UnderDataList.Count; i++)
            {
                _UnderDataList[i].CopyTo(value._UnderDataList[i]);
            }
            _UserMarkerList.CopyTo(value.UserMarkerList);
            _Marker1List.CopyTo(value.Marker1List);
            _Marker2List.CopyTo(value.Marker2List);
            _Marker3List.CopyTo(value.Marker3List);
            _Marker4List.CopyTo(value.Marker4List);
            _InvalidList.CopyTo(value.InvalidList);
            _SXA1IntervalList.CopyTo(value.SXA1IntervalList);
        }
        public void MergeOverUnderListInsert(List<SupDataList> overList, List<SupDataList> underList)
        {
            // Does not check counts: overList and underList need at least as many entries as this
            // object's lists, or the indexer throws.
            for (int i = 0; i < _OverDataList.Count; i++)
            {
                _OverDataList[i].CopyTo(overList[i]);
            }
            for (int i = 0; i < _UnderDataList.Count; i++)
            {
                _UnderDataList[i].CopyTo(underList[i]);
            }
        }
        /// <summary>
        /// XML保存
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <exception cref="StoreDataException"></exception>
        public void SaveToXML(string fileName)
        {
            // Builds the whole document in memory and writes it in one step at the end, so an
            // exception while building leaves any existing file as it was.
            XmlDocument xml = new XmlDocument();
            string strTemp;
            string strHeader;
            int index;

            //XMLの構築
            //ベース
            XmlDeclaration declaration = xml.CreateXmlDeclaration("1.0", "utf-8", null);
            // The root element name. LoadFromXML selects every node under "AS-60/", so the two
            // names must match.
            XmlElement baseElement = xml.CreateElement("AS-60");
            xml.InsertBefore(declaration, xml.DocumentElement);
            xml.AppendChild(baseElement);
            //バージョン
            ApplicationSaveToXML(xml, baseElement);
            //プロジェクト情報
            InformationSaveToXML(xml, baseElement);
            //現在マーカー
            _Marker1List.SupplementSaveToXML(xml, baseElement, "Marker1");
            _Marker2List.SupplementSaveToXML(xml, baseElement, "Marker2");
            _Marker3List.SupplementSaveToXML(xml, baseElement, "Marker3");
            _Marker4List.SupplementSaveToXML(xml, baseElement, "Marker4");
            _UserMarkerList.SupplementSaveToXML(xml, baseElement, "UserMarker");
            _InvalidList.SupplementSaveToXML(xml, baseElement, "Invalid");
            _JoinList.SupplementSaveToXML(xml, baseElement, "Join");
            _SoundList.SupplementSaveToXML(xml, baseElement, "ActualSound");
            _SXA1IntervalList.SupplementSaveToXML(xml, baseElement, "SXA1Interval");
            // NL43 and NX43RT/63RT write every over list (4 or 5) and the first four under lists.
            // The names are "Over1", "Under1" and so on, because "{0:D0}" prints the plain
            // integer.
            if (Common.IsNL43Series(_MachineName) || Common.IsNX43RT63RT(_MachineName))
            {
                for (index = 0; index < _OverDataList.Count; index++)
                {
                    strHeader = "Over" + string.Format("{0:D0}", index + 1);
                    _OverDataList[index].SupplementSaveToXML(xml, baseElement, strHeader);
                    if (index < 4)
                    {
                        strTemp = "Under" + string.Format("{0:D0}", index + 1);
                        _UnderDataList[index].SupplementSaveToXML(xml, baseElement, strTemp);
                    }
                }
            }
            else
            {
                // Other types write exactly three of each, which matches the counts LoadFromXML
                // reads back for them.
                for (index = 0; index < 3; index++)
                {
                    strHeader = "Over" + string.Format("{0:D0}", index + 1);
                    _OverDataList[index].SupplementSaveToXML(xml, baseElement, strHeader);

                    strTemp = "Under" + string.Format("{0:D0}", index + 1);
                    _UnderDataList[index].SupplementSaveToXML(xml, baseElement, strTemp);

                }
            }
            // Pause is written last. The loader finds it by name, so its position does not matter.
            _PauseDataList.SupplementSaveToXML(xml, baseElement, "Pause");
            //保存
            xml.Save(fileName);
        }

        /// <summary>
        /// Applicationをセーブする  
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="parentNode"></param>
        /// <returns></returns>
        private void ApplicationSaveToXML(XmlDocument xml, XmlElement parentNode)
        {
            try
            {
                // Writes the Program and Version elements. ApplicationLoadFromXML maps this
                // Version string back to ver330.
                XmlElement element = xml.CreateElement("Application");
                XmlElement subElement = xml.CreateElement("Program");
                XmlText subText = xml.CreateTextNode("AS-60 ");

                subElement.AppendChild(subText);
                element.AppendChild(subElement);

                subElement = xml.CreateElement("Version");
                // Must stay a value that ApplicationLoadFromXML recognizes and that does not sort
                // after "3.3.0", or loading the saved file fails with VersionError.
                subText = xml.CreateTextNode("3.3.0");
                subElement.AppendChild(subText);
                element.AppendChild(subElement);
                parentNode.AppendChild(element);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// プロジェクト情報をセーブする
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="parentNode"></param>
        /// <returns></returns>
        private void InformationSaveToXML(XmlDocument xml, XmlElement parentNode)
        {
            try
            {
                // The StoreFolderName element holds _StoreFileName, and the StoreFileName element
                // holds _StoreFolderName. InformationLoadFromXML reads them crosswise in the same
                // way, so both values round-trip.
                XmlElement xmlElement = xml.CreateElement("StoreFolderName");
                XmlText xmlText = xml.CreateTextNode(_StoreFileName);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("StoreFileName");
                xmlText = xml.CreateTextNode(_StoreFolderName);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("StartDate");
                // A custom format that includes milliseconds. "/" and ":" take the current
                // culture's separators, as ParseExact with a null provider does on load, so a file
                // round-trips under the same culture.
                xmlText = xml.CreateTextNode(_StartDate.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("EndDate");
                xmlText = xml.CreateTextNode(_EndDate.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("MachineType");
                // Saved as the enum member name. Loading uses Enum.Parse, so renaming a member
                // breaks files saved earlier.
                xmlText = xml.CreateTextNode(_MachineName.ToString());
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("MeasurementMode");
                xmlText = xml.CreateTextNode(_MeasurementMode.ToString());
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                //ADD NX-67RT
                if (_MachineName == MachineType.VM57 || _MachineName == MachineType.VX57RT)
                {
                    // Written only for VM57 and VX57RT, and read back only for those types.
                    xmlElement = xml.CreateElement("dBStandard");
                    xmlText = xml.CreateTextNode(_DBStandard.ToString());
                    xmlElement.AppendChild(xmlText);
                    parentNode.AppendChild(xmlElement);
                }

                xmlElement = xml.CreateElement("AttributeMainChannel");
                xmlText = xml.CreateTextNode(_AttributeMainChannel);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("AttributeSubChannel1");
                xmlText = xml.CreateTextNode(_AttributeSubChannel1);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("AttributeSubChannel2");
                xmlText = xml.CreateTextNode(_AttributeSubChannel2);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("AttributeSubChannel3");
                xmlText = xml.CreateTextNode(_AttributeSubChannel3);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("AttributeFreq");
                xmlText = xml.CreateTextNode(_AttributeFreq);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("AttributeFreqMain");
                xmlText = xml.CreateTextNode(_AttributeFreqMain);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("AttributeFreqSub1");
                xmlText = xml.CreateTextNode(_AttributeFreqSub1);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("AttributeFreqSub2");
                xmlText = xml.CreateTextNode(_AttributeFreqSub2);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("AttributeFreqSub3");
                xmlText = xml.CreateTextNode(_AttributeFreqSub3);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("AttributeTime");
                xmlText = xml.CreateTextNode(_AttributeTime);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("AttributeTimeMain");
                xmlText = xml.CreateTextNode(_AttributeTimeMain);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("AttributeTimeSub1");
                xmlText = xml.CreateTextNode(_AttributeTimeSub1);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("AttributeTimeSub2");
                xmlText = xml.CreateTextNode(_AttributeTimeSub2);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("AttributeTimeSub3");
                xmlText = xml.CreateTextNode(_AttributeTimeSub3);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("MovingLeqInterval");
                xmlText = xml.CreateTextNode(_MovingLeqInterval);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("SamplingCycle");
                xmlText = xml.CreateTextNode(_SamplingCycle);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("IntervalTime");
                xmlText = xml.CreateTextNode(_IntervalTime);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("TimeSetting");
                xmlText = xml.CreateTextNode(_TimeSetting);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("MeasurementTime");
                xmlText = xml.CreateTextNode(_MeasurementTime);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("LevelRange");
                xmlText = xml.CreateTextNode(_LevelRange);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("OptionFilter");
                xmlText = xml.CreateTextNode(_OptionFilter);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("FilterFrequency");
                xmlText = xml.CreateTextNode(_FilterFrequency);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("LowPassFrequency");
                xmlText = xml.CreateTextNode(_LowPassFrequency);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("HighPassMode");
                xmlText = xml.CreateTextNode(_HighPassMode);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("AnotherUnit");
                xmlText = xml.CreateTextNode(_AnotherUnit);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("AnalysisMode");
                xmlText = xml.CreateTextNode(_AnalysisMode);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("SerialNumber");
                xmlText = xml.CreateTextNode(_SerialNumber);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("MachineID");
                xmlText = xml.CreateTextNode(_MachineID);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("Memo1");
                xmlText = xml.CreateTextNode(_Memo1);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("Memo2");
                xmlText = xml.CreateTextNode(_Memo2);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("Memo3");
                xmlText = xml.CreateTextNode(_Memo3);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                // NL-43で追加
                xmlElement = xml.CreateElement("Sub_AttributeFreq");
                xmlText = xml.CreateTextNode(_Sub_Frequency);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("Sub_AttributeTime");
                xmlText = xml.CreateTextNode(_Sub_Time);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("Band_AttributeFreq");
                xmlText = xml.CreateTextNode(_Band_Frequency);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("Band_AttributeTime");
                xmlText = xml.CreateTextNode(_Band_Time);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("P.O.ALowerLimit");
                xmlText = xml.CreateTextNode(_PowerLowerLimit);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("P.O.AUpperLimit");
                xmlText = xml.CreateTextNode(_PowerUpperLimit);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                // The number of Data/FreqIndex pairs written below. For files after ver100 the
                // loader reads this many at most.
                xmlElement = xml.CreateElement("DataValidCount");
                xmlText = xml.CreateTextNode(_DataItem.Count.ToString());
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);
                //Band2_Time
                //Additional_Band
                xmlElement = xml.CreateElement("Band2_AttributeTime");
                xmlText = xml.CreateTextNode(_Band2_Time);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                xmlElement = xml.CreateElement("Additional_Band");
                xmlText = xml.CreateTextNode(_Additional_Band);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);


                xmlElement = xml.CreateElement("Dis_Partial_Over_All");
                xmlText = xml.CreateTextNode(_Dis_Partial_Over_All);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);

                int idx;
                // Pairs are numbered from 1. Data1 holds the data kind's enum name, and FreqIndex1
                // holds its addition kind's name.
                for (idx = 0; idx < _DataItem.Count; idx++)
                {
                    if (idx < _DataItem.Count)
                    {
                        xmlElement = xml.CreateElement("Data" + string.Format("{0}", idx + 1));
                        xmlText = xml.CreateTextNode(_DataItem[idx].Index.ToString());
                        xmlElement.AppendChild(xmlText);
                        parentNode.AppendChild(xmlElement);

                        xmlElement = xml.CreateElement("FreqIndex" + string.Format("{0}", idx + 1));
                        xmlText = xml.CreateTextNode(_DataItem[idx].Octave.ToString());
                        xmlElement.AppendChild(xmlText);
                        parentNode.AppendChild(xmlElement);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

		/// <summary>
		/// ファイル読み込み
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		/// <exception cref="Drameza.ELVERIX.AS60.DataProcess.StoreDataException"></exception>
        public void LoadFromXML(string fileName)
		{
			XmlDocument xml = new XmlDocument();
            // With no resolver, the loader does not fetch external resources, such as a DTD, that
            // the file names.
            xml.XmlResolver = null;

            // Resets settings and over/under lists first, so even a missing file leaves this
            // object reset before the exception is thrown.
            Init();

			if (File.Exists(fileName)==false)
			{
                throw new StoreDataException(StoreError.NonFile);
			}
			xml.Load(fileName);
			XPathNavigator nav = xml.CreateNavigator();
			XPathNavigator subnav;

            subnav = nav.SelectSingleNode("AS-60/Application");
            // The version must be read before the information block, because
            // InformationLoadFromXML and the list loading below branch on _UpdateInfo.
            ApplicationLoadFromXML(subnav);

            subnav = nav.SelectSingleNode("AS-60");
            InformationLoadFromXML(subnav);

            subnav = nav.SelectSingleNode("AS-60/Marker1");
            // Each list gets its process type and forwards its events through StoreProcessing
            // before it loads, so subscribers see progress for every section.
            _Marker1List.StoreType = ProcessType.ProjectMarker1;
            _Marker1List.StoreEvent += new StoreHandler(this.StoreProcessing);
            _Marker1List.SupplementLoadFromXML(subnav);

            subnav = nav.SelectSingleNode("AS-60/Marker2");
            _Marker2List.StoreType = ProcessType.ProjectMarker2;
            _Marker2List.StoreEvent += new StoreHandler(this.StoreProcessing);
            _Marker2List.SupplementLoadFromXML(subnav);

            subnav = nav.SelectSingleNode("AS-60/Marker3");
            _Marker3List.StoreType = ProcessType.ProjectMarker3;
            _Marker3List.StoreEvent += new StoreHandler(this.StoreProcessing);
            _Marker3List.SupplementLoadFromXML(subnav);

            subnav = nav.SelectSingleNode("AS-60/Marker4");
            _Marker4List.StoreType = ProcessType.ProjectMarker4;
            _Marker4List.StoreEvent += new StoreHandler(this.StoreProcessing);
            _Marker4List.SupplementLoadFromXML(subnav);

            subnav = nav.SelectSingleNode("AS-60/UserMarker");
            _UserMarkerList.StoreType = ProcessType.ProjectUserMarker;
            _UserMarkerList.StoreEvent += new StoreHandler(this.StoreProcessing);
            _UserMarkerList.SupplementLoadFromXML(subnav);

            subnav = nav.SelectSingleNode("AS-60/Invalid");
            _InvalidList.StoreType = ProcessType.ProjectInvalid;
            _InvalidList.StoreEvent += new StoreHandler(this.StoreProcessing);
            _InvalidList.SupplementLoadFromXML(subnav);

            subnav = nav.SelectSingleNode("AS-60/Join");
            // The join list loads without a process type or an event subscription.
            _JoinList.SupplementLoadFromXML(subnav);

            subnav = nav.SelectSingleNode("AS-60/ActualSound");
            _SoundList.StoreType = ProcessType.ProjectSound;
            _SoundList.StoreEvent += new StoreHandler(this.StoreProcessing);
            _SoundList.SupplementLoadXML(subnav);

            //計算結果を取り込み
            if (_UpdateInfo >= LoadUpdate.ver300)
            {
                // Resizes the over/under lists now that the machine type has been read. Until this
                // point they still have Init's NX63RT size.
                CreateOverUnderList(_MachineName);

                if (Common.IsNL43Series(_MachineName) || Common.IsNX43RT63RT(_MachineName))
                {
                    // Loads "Over1" up to the list count and "Under1" to "Under4", the same limit
                    // of four under lists that SaveToXML uses.
                    for (int i = 0; i < _OverDataList.Count; i++)
                    {
                        string strHeader = "Over" + string.Format("{0:D0}", i + 1);
                        string strUnderHeader = "Under" + string.Format("{0:D0}", i + 1);
                        subnav = nav.SelectSingleNode("AS-60/" + strHeader);
                        _OverDataList[i].StoreType = ProcessType.ProjectOver;
                        _OverDataList[i].StoreEvent += new StoreHandler(this.StoreProcessing);
                        _OverDataList[i].SupplementLoadFromXML(subnav);

                        if (i < 4)
                        {
                            subnav = nav.SelectSingleNode("AS-60/" + strUnderHeader);
                            _UnderDataList[i].StoreType = ProcessType.ProjectUnder;
                            _UnderDataList[i].StoreEvent += new StoreHandler(this.StoreProcessing);
                            _UnderDataList[i].SupplementLoadFromXML(subnav);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < 3; i++)
                    {
                        string strHeader = "Over" + string.Format("{0:D0}", i + 1);
                        string strUnderHeader = "Under" + string.Format("{0:D0}", i + 1);
                        subnav = nav.SelectSingleNode("AS-60/" + strHeader);
                        _OverDataList[i].StoreType = ProcessType.ProjectOver;
                        _OverDataList[i].StoreEvent += new StoreHandler(this.StoreProcessing);
                        _OverDataList[i].SupplementLoadFromXML(subnav);

                        subnav = nav.SelectSingleNode("AS-60/" + strUnderHeader);
                        _UnderDataList[i].StoreType = ProcessType.ProjectUnder;
                        _UnderDataList[i].StoreEvent += new StoreHandler(this.StoreProcessing);
                        _UnderDataList[i].SupplementLoadFromXML(subnav);
                    }
                }
                // Pause and SXA1Interval exist only in this layout. A missing or unreadable
                // SXA1Interval section is ignored, so files without it still load.
                subnav = nav.SelectSingleNode("AS-60/Pause");
                _PauseDataList.SupplementLoadFromXML(subnav);
            try
            {
                subnav = nav.SelectSingleNode("AS-60/SXA1Interval");
                _SXA1IntervalList.SupplementLoadFromXML(subnav);
            }
            catch
            {
            }
            }
            else
            {
                // Files before ver300 hold one "Over" and one "Under" section. They load into
                // index 0 of the lists sized by Init.
                subnav = nav.SelectSingleNode("AS-60/Over");
                _OverDataList[0].StoreType = ProcessType.ProjectOver;
                _OverDataList[0].StoreEvent += new StoreHandler(this.StoreProcessing);
                _OverDataList[0].SupplementLoadFromXML(subnav);

                subnav = nav.SelectSingleNode("AS-60/Under");
                _UnderDataList[0].StoreType = ProcessType.ProjectUnder;
                _UnderDataList[0].StoreEvent += new StoreHandler(this.StoreProcessing);
                _UnderDataList[0].SupplementLoadFromXML(subnav);
            }
		}

        /// <summary>
        /// Maps the Version text to a LoadUpdate value. A string not in the list leaves _UpdateInfo
        /// as it was, since Init does not reset it. A string that sorts after "3.3.0" throws
        /// VersionError. A missing Program or Version element leaves subnav null, and reading it
        /// throws.
        /// </summary>
        private void ApplicationLoadFromXML(XPathNavigator nav)
        {
            XPathNavigator subnav;
            string strTemp;

            subnav = nav.SelectSingleNode("Program");
            strTemp = subnav.InnerXml;

            subnav = nav.SelectSingleNode("Version");
            strTemp = subnav.InnerXml;
            if (strTemp == "1.0.0")
            {
                _UpdateInfo = LoadUpdate.ver100;
            }
            else if (strTemp == "2.0.0")
            {
                _UpdateInfo = LoadUpdate.ver200;
            }
            else if (strTemp == "2.1.0")
            {
                _UpdateInfo = LoadUpdate.ver210NL62;
            }
            else if (strTemp == "3.0.0")
            {
                _UpdateInfo = LoadUpdate.ver300;
            }
            else if (strTemp == "3.1.0")
            {
                _UpdateInfo = LoadUpdate.ver310;
            }
            else if (strTemp == "3.2.0")
            {
                _UpdateInfo = LoadUpdate.ver320;
            }
            else if (strTemp == "3.3.0")
            {
                _UpdateInfo = LoadUpdate.ver330;
            }
            if (string.Compare(strTemp, "3.3.0") > 0 && string.Compare(strTemp, "3.0.0") > 0)
            {
                // 3.3.0より大きいバージョンの場合、データがおかしいのでエラーとして落す
                throw new StoreDataException(StoreError.VersionError);
            }
        }

        private void InformationLoadFromXML(XPathNavigator nav)
        {
            XPathNavigator subnav;

            // Every element read through subnav here must exist. SelectSingleNode returns null for
            // a missing one, and the InnerXml access then throws.
            subnav = nav.SelectSingleNode("StoreFolderName");
            _StoreFileName = subnav.InnerXml;

            subnav = nav.SelectSingleNode("StoreFileName");
            _StoreFolderName = subnav.InnerXml;

            subnav = nav.SelectSingleNode("StartDate");
            // Uses the same format as the save side, so a date in any other layout throws
            // FormatException.
            _StartDate = DateTime.ParseExact(subnav.InnerXml, "yyyy/MM/dd HH:mm:ss.fff", null);
            subnav = nav.SelectSingleNode("EndDate");
            _EndDate = DateTime.ParseExact(subnav.InnerXml, "yyyy/MM/dd HH:mm:ss.fff", null);

            subnav = nav.SelectSingleNode("MachineType");
            // Enum.Parse needs the exact member name, as InformationSaveToXML writes it.
            _MachineName = (MachineType)Enum.Parse(typeof(MachineType), subnav.InnerXml);
            subnav = nav.SelectSingleNode("MeasurementMode");
            _MeasurementMode = (StoreMeasurementMode)Enum.Parse(typeof(StoreMeasurementMode), subnav.InnerXml);

            //NX-67RT
            if (_MachineName == MachineType.VM57 || _MachineName == MachineType.VX57RT)
            {
                // dBStandard is read only for the types that save it.
                subnav = nav.SelectSingleNode("dBStandard");
                _DBStandard = subnav.InnerXml;
            }

            subnav = nav.SelectSingleNode("AttributeFreq");
            _AttributeFreq = subnav.InnerXml;
            subnav = nav.SelectSingleNode("AttributeTime");
            _AttributeTime = subnav.InnerXml;
            // Channel attributes and MovingLeqInterval are read only for NL43 series and
            // NX43RT/63RT files. For other types those fields keep their values from before the
            // load.
            if (Common.IsNL43Series(_MachineName))
            {
                //NL-43以降新規追加分
                subnav = nav.SelectSingleNode("AttributeMainChannel");
                _AttributeMainChannel = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeSubChannel1");
                _AttributeSubChannel1 = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeSubChannel2");
                _AttributeSubChannel2 = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeSubChannel3");
                _AttributeSubChannel3 = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeFreqMain");
                _AttributeFreqMain = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeFreqSub1");
                _AttributeFreqSub1 = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeFreqSub2");
                _AttributeFreqSub2 = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeFreqSub3");
                _AttributeFreqSub3 = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeTimeMain");
                _AttributeTimeMain = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeTimeSub1");
                _AttributeTimeSub1 = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeTimeSub2");
                _AttributeTimeSub2 = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeTimeSub3");
                _AttributeTimeSub3 = subnav.InnerXml;

                subnav = nav.SelectSingleNode("MovingLeqInterval");
                _MovingLeqInterval = subnav.InnerXml;
            }
            else if (Common.IsNX43RT63RT(_MachineName))
            {
                subnav = nav.SelectSingleNode("AttributeMainChannel");
                _AttributeMainChannel = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeSubChannel1");
                _AttributeSubChannel1 = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeSubChannel2");
                _AttributeSubChannel2 = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeSubChannel3");
                _AttributeSubChannel3 = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeFreqMain");
                _AttributeFreqMain = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeFreqSub1");
                _AttributeFreqSub1 = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeFreqSub2");
                _AttributeFreqSub2 = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeFreqSub3");
                _AttributeFreqSub3 = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeTimeMain");
                _AttributeTimeMain = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeTimeSub1");
                _AttributeTimeSub1 = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeTimeSub2");
                _AttributeTimeSub2 = subnav.InnerXml;
                subnav = nav.SelectSingleNode("AttributeTimeSub3");
                _AttributeTimeSub3 = subnav.InnerXml;

                subnav = nav.SelectSingleNode("MovingLeqInterval");
                _MovingLeqInterval = subnav.InnerXml;
            }
            subnav = nav.SelectSingleNode("SamplingCycle");
            _SamplingCycle = subnav.InnerXml;
            subnav = nav.SelectSingleNode("IntervalTime");
            _IntervalTime = subnav.InnerXml;
            subnav = nav.SelectSingleNode("TimeSetting");
            _TimeSetting = subnav.InnerXml;
            subnav = nav.SelectSingleNode("MeasurementTime");
            _MeasurementTime = subnav.InnerXml;
            subnav = nav.SelectSingleNode("LevelRange");
            _LevelRange = subnav.InnerXml;
            subnav = nav.SelectSingleNode("OptionFilter");
            _OptionFilter = subnav.InnerXml;
            subnav = nav.SelectSingleNode("FilterFrequency");
            _FilterFrequency = subnav.InnerXml;
            subnav = nav.SelectSingleNode("LowPassFrequency");
            _LowPassFrequency = subnav.InnerXml;
            subnav = nav.SelectSingleNode("AnotherUnit");
            _AnotherUnit = subnav.InnerXml;
            // The data type is derived, not stored: any non-empty AnotherUnit marks the data as
            // EU, which switches GetCurrentIndex to the tick formula.
            _DataType = StoreDataType.dB;
            if (_AnotherUnit != "")
            {
                _DataType = StoreDataType.EU;
            }
            subnav = nav.SelectSingleNode("SerialNumber");
            _SerialNumber = subnav.InnerXml;
            subnav = nav.SelectSingleNode("MachineID");
            _MachineID = subnav.InnerXml;
            subnav = nav.SelectSingleNode("Memo1");
            // ToString on a navigator gives the node's text value, unlike the InnerXml used above,
            // so escaped characters come back unescaped.
            _Memo1 = subnav.ToString();
            subnav = nav.SelectSingleNode("Memo2");
            _Memo2 = subnav.ToString();
            subnav = nav.SelectSingleNode("Memo3");
            _Memo3 = subnav.ToString();


            int cnt;
            CalcItemsBase cb;
            // ver100 files store up to ten Data elements with no frequency index and none of the
            // later fields. Reading stops at the first NoData kind or at the first element that is
            // missing or fails to parse.
            if (_UpdateInfo == LoadUpdate.ver100)
            {
                cnt = 10;
                _AnalysisMode = "";
                _Sub_Frequency = "";
                _Sub_Time = "";
                _Band_Frequency = "";
                _Band_Time = "";
                _DataItem.Clear();
                for (int i = 0; i < cnt; i++)
                {
                    cb = new CalcItemsBase();
                    try
                    {
                        subnav = nav.SelectSingleNode("Data" + string.Format("{0}", i + 1));
                        cb.Index = (DataKind)Enum.Parse(typeof(DataKind), subnav.InnerXml);
                        if (cb.Index == DataKind.NoData)
                        {
                            break;
                        }

                        cb.Octave = DataAdditionKind.NoData;
                        _DataItem.Add(cb);
                    }
                    catch
                    {
                        break;
                    }
                }
            }
            else
            {

                // Value is the element's text. The octave is derived at once, because the field is
                // written without the setter.
                _AnalysisMode = nav.SelectSingleNode("AnalysisMode").Value.ToString();
                _AnalysisOctave = GetAnalysisMode(_AnalysisMode);


                // DataValidCount sets how many Data/FreqIndex pairs to read. The loop still stops
                // early on NoData or on a parse failure.
                cnt = int.Parse(nav.SelectSingleNode("DataValidCount").InnerXml);
                _Sub_Frequency = nav.SelectSingleNode("Sub_AttributeFreq").InnerXml;
                _Sub_Time = nav.SelectSingleNode("Sub_AttributeTime").InnerXml;
                _Band_Frequency = nav.SelectSingleNode("Band_AttributeFreq").InnerXml;
                _Band_Time = nav.SelectSingleNode("Band_AttributeTime").InnerXml;
                _PowerLowerLimit = nav.SelectSingleNode("P.O.ALowerLimit").InnerXml;
                _PowerUpperLimit = nav.SelectSingleNode("P.O.AUpperLimit").InnerXml;

                // NX-63RT、NX-53RT時用のデータ取り込み
                if (Common.IsNX43RT63RT(_MachineName))
                {
                    // The Band2, additional band and partial over-all values exist only for
                    // NX43RT/63RT files.
                    _Band2_Time = nav.SelectSingleNode("Band2_AttributeTime").InnerXml;
                    _Additional_Band = nav.SelectSingleNode("Additional_Band").InnerXml;
                    _Dis_Partial_Over_All = nav.SelectSingleNode("Dis_Partial_Over_All").InnerXml;
                }

                for (int i = 0; i < cnt; i++)
                {
                    cb = new CalcItemsBase();
                    try
                    {
                        subnav = nav.SelectSingleNode("Data" + string.Format("{0}", i + 1));
                        cb.Index = (DataKind)Enum.Parse(typeof(DataKind), subnav.InnerXml);
                        if (cb.Index == DataKind.NoData)
                        {
                            break;
                        }
                        subnav = nav.SelectSingleNode("FreqIndex" + string.Format("{0}", i + 1));
                        cb.Octave = (DataAdditionKind)Enum.Parse(typeof(DataAdditionKind), subnav.InnerXml);

                        _DataItem.Add(cb);
                    }
                    catch
                    {
                        break;
                    }
                }
            }
            //NL-52
            if (_UpdateInfo > LoadUpdate.ver300)
            {
                //HighPassMode
                try
                {
                    // HighPassMode is read only for files after ver300. A failure leaves it empty.
                    subnav = nav.SelectSingleNode("HighPassMode");
                    _HighPassMode = subnav.InnerXml;
                }
                catch
                {
                }
            }
            //VM-55用 Channel番号追加の特殊処理
            if (_UpdateInfo >= LoadUpdate.ver320)
            {
                // Derives the VM55 axis setting from the data items. All three axes give XYZ;
                // otherwise the first of X, Y and Z found wins. Example: items for X and Z give X.
                // With no axis items, the value stays XYZ from Init.
                bool x = false;
                bool y = false;
                bool z = false;
                for (int i = 0; i < _DataItem.Count; i++)
                {
                    if (_DataItem[i].Octave == DataAdditionKind.Lvx || _DataItem[i].Octave == DataAdditionKind.Lvax)
                    {
                        x = true;
                    }
                    if (_DataItem[i].Octave == DataAdditionKind.Lvy || _DataItem[i].Octave == DataAdditionKind.Lvay)
                    {
                        y = true;
                    }
                    if (_DataItem[i].Octave == DataAdditionKind.Lvz || _DataItem[i].Octave == DataAdditionKind.Lvaz)
                    {
                        z = true;
                    }
                }

                if (x && y && z)
                {
                    _VMChannel = VMChannel.XYZ;
                }
                else if (x)
                {
                    _VMChannel = VMChannel.X;
                }
                else if (y)
                {
                    _VMChannel = VMChannel.Y;
                }
                else if (z)
                {
                    _VMChannel = VMChannel.Z;
                }
            }
        }


        /// <summary>
        /// LoadとDataConversion時のプログレスバー用
        /// </summary>
        /// <param name="value"></param>
        public void LoadProcessing(ProcessType value, int index, long allCount)
        {
            // Converts index/allCount to a percentage: 0 for index 0, 100 when index exceeds
            // allCount, and otherwise floored. Example: 37 of 120 gives 30. With allCount 0, every
            // positive index gives 100, so no division by zero occurs. Nothing happens when there
            // are no subscribers.
            if (eh != null)
            {
                if (index == 0)
                {
                    _ConversionEventArgs.ProgressIndex = 0;
                }
                else if (index > allCount)
                {
                    _ConversionEventArgs.ProgressIndex = 100;
                }
                else
                {

                    double rate = (double)index / (double)allCount;
                    _ConversionEventArgs.ProgressIndex = (int)(rate * 100);
                }
                _ConversionEventArgs.StoreType = value;
                // イベント呼出
                eh(this, _ConversionEventArgs);
                // Handlers cancel by setting StoreType to Cancel on the shared args. The check
                // runs right after the call, and the exception unwinds whatever loop called this
                // method.
                if (_ConversionEventArgs.StoreType == ProcessType.Cancel)
                {
                    // データキャンセルの場合
                    throw new StoreDataException(StoreError.Cancel);
                }
            }
        }

        /// <summary>
        /// 本体の挙動を捕捉する
        /// </summary>
        public MachineDisplayType MachineDisplay
        {
            get
            {

                // Six VM/VX types are shown as vibration, DA40Viewer as Etc, and every other type,
                // including Non, as Sound.
                if (_MachineName == MachineType.VM53A || _MachineName == MachineType.VM53PA1 || _MachineName == MachineType.VM55
                    || _MachineName == MachineType.VM57 || _MachineName == MachineType.VX55RT || _MachineName == MachineType.VX57RT)
                {
                    //55対応
                    return MachineDisplayType.Vibration;
                }
                else if (_MachineName == MachineType.DA40Viewer)
                {
                    return MachineDisplayType.Etc;
                }
                else
                {
                    return MachineDisplayType.Sound;
                }
            }
        }

        public bool IsChannelValid(VibrationChannel index)
        {
            // Maps the axis and the frequency attribute to an addition kind through Common, then
            // reports whether any data item uses that kind.
            DataAdditionKind sIdx = Common.ChannelToDataAdditionKind(index, _AttributeFreq);
            foreach (CalcItemsBase cb in _DataItem.Items)
            {
                if (cb.Octave == sIdx)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsSoundChannelValid(SoundChannel index)
        {
            // Builds the channel-to-attribute table on every call, and only the exact string "On"
            // counts. A channel that is not one of the four keys throws KeyNotFoundException.
            var dic = new Dictionary<SoundChannel, string>();
            dic.Add(SoundChannel.Main, _AttributeMainChannel);
            dic.Add(SoundChannel.Sub1, _AttributeSubChannel1);
            dic.Add(SoundChannel.Sub2, _AttributeSubChannel2);
            dic.Add(SoundChannel.Sub3, _AttributeSubChannel3);
            bool mRet = false;
            if (dic[index] == "On")
            {
                mRet = true;
            }
            return mRet;
        }
        public bool IsSoundChannelValid(DataAdditionKind index)
        {
            // Works like the SoundChannel form but is keyed by DataAdditionKind. Kinds other than
            // Main and Sub1 to Sub3, such as POA, throw KeyNotFoundException;
            // IsSoundChannelValid43RT handles those kinds.
            var dic = new Dictionary<DataAdditionKind, string>();
            dic.Add(DataAdditionKind.Main, _AttributeMainChannel);
            dic.Add(DataAdditionKind.Sub1, _AttributeSubChannel1);
            dic.Add(DataAdditionKind.Sub2, _AttributeSubChannel2);
            dic.Add(DataAdditionKind.Sub3, _AttributeSubChannel3);
            bool mRet = false;
            if (dic[index] == "On")
            {
                mRet = true;
            }
            return mRet;
        }

        public bool IsSoundChannelValid43RT(DataAdditionKind index)
        {
            // RT1 bands are valid in any of the three long-form analysis modes. RT2 bands need
            // Additional_Band "On" in the single modes but are always valid in the combined mode.
            // Kinds outside these groups give false. The short spellings that GetAnalysisMode also
            // accepts, such as "1/3oct", do not match here.
            bool mRet = false;
            if (DataAdditionKind.Main == index)
            {
                if ("On" == _AttributeMainChannel)
                {
                    mRet = true;
                }
            }
            else if (DataAdditionKind.Sub1 == index)
            {
                if ("On" == _AttributeSubChannel1)
                {
                    mRet = true;
                }
            }
            else if (DataAdditionKind.Sub2 == index)
            {
                if ("On" == _AttributeSubChannel2)
                {
                    mRet = true;
                }
            }
            else if (DataAdditionKind.Sub3 == index)
            {
                if ("On" == _AttributeSubChannel3)
                {
                    mRet = true;
                }
            }
            else if (DataAdditionKind.POA == index)
            {
                if ("On" == _Dis_Partial_Over_All)
                {
                    mRet = true;
                }
            }
            else if (Common.IsRT1(index))
            {
                if ("Octave" == _AnalysisMode)
                {
                    mRet = true;
                }
                else if ("1/3 Octave" == _AnalysisMode)
                {
                    mRet = true;
                }
                else if ("Octave + 1/3 Octave" == _AnalysisMode)
                {
                    mRet = true;
                }
            }
            else if (Common.IsRT2(index))
            {
                if ("Octave" == _AnalysisMode)
                {
                    if ("On" == _Additional_Band)
                    {
                        mRet = true;
                    }
                }
                else if ("1/3 Octave" == _AnalysisMode)
                {
                    if ("On" == _Additional_Band)
                    {
                        mRet = true;
                    }
                }
                else if ("Octave + 1/3 Octave" == _AnalysisMode)
                {
                    mRet = true;
                }
            }
            return mRet;
        }

        public bool IsSoundChannelValid43RT(SoundChannelRT index)
        {
            bool mRet = false;
            if (SoundChannelRT.Main == index)
            {
                if ("On" == _AttributeMainChannel)
                {
                    mRet = true;
                }
            }
            else if (SoundChannelRT.Sub1 == index)
            {
                if ("On" == _AttributeSubChannel1)
                {
                    mRet = true;
                }
            }
            else if (SoundChannelRT.Sub2 == index)
            {
                if ("On" == _AttributeSubChannel2)
                {
                    mRet = true;
                }
            }
            else if (SoundChannelRT.Sub3 == index)
            {
                if ("On" == _AttributeSubChannel3)
                {
                    mRet = true;
                }
            }
            else if (SoundChannelRT.Band == index)
            {
                // Band is valid when the partial over-all display is "On" or any of the three
                // long-form analysis modes is set.
                if ("On" == _Dis_Partial_Over_All)
                {
                    mRet = true;
                }
                else if ("Octave" == _AnalysisMode)
                {
                    mRet = true;
                }
                else if ("1/3 Octave" == _AnalysisMode)
                {
                    mRet = true;
                }
                else if ("Octave + 1/3 Octave" == _AnalysisMode)
                {
                    mRet = true;
                }
            }
            return mRet;
        }

        //IsVM55ChannelValid
        public bool IsVM55ChannelValid(VibrationChannel index)
        {
            // XYZ accepts every axis, and a single-axis setting accepts only its own axis.
            bool mRet = false;
            if (VMChannel == VMChannel.X)
            {
                if (VibrationChannel.X == index)
                {
                    mRet = true;
                }
            }
            else if (VMChannel == VMChannel.Y)
            {
                if (VibrationChannel.Y == index)
                {
                    mRet = true;
                }
            }
            else if (VMChannel == VMChannel.Z)
            {
                if (VibrationChannel.Z == index)
                {
                    mRet = true;
                }
            }
            else if (VMChannel == VMChannel.XYZ)
            {
                mRet = true;
            }
            return mRet;
        }

        public bool IsLp10msCycle()
        {
            // Matches only Lp mode with the exact string "10ms". Other spellings of 10 ms do not
            // match.
            if (MeasurementMode == StoreMeasurementMode.Lp
                && SamplingCycle == "10ms")
            {
                return true;
            }
            return false;
        }
    }
}
