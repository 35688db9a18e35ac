/*
 * Drives statistics tallying over a measurement conversion file. Each Execute variant reads
 * AS60ConversionReadFile records in time order, feeds those inside the current window to
 * SetStatisticsData, and at each window close stores the subclass result from CalcEnd stamped with
 * supplement flags. Execute and ExecuteArbitrarily fill _Items, ExecuteDaily fills a pre-built
 * per-day slot grid in _ItemsDate, and the two time-zone variants fill hour bands and then compute
 * Lden. InformationData and ReportDisplay must be set first, and each run calls PrepareChannelInfo
 * and Init before reading records. Progress and cancellation travel through TallyEvent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.CLCalculation;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 集計元クラス
    /// </summary>
    public abstract class TallyStatisticsBase
    {
        /// <summary>
        /// 最大レンジ振動データ値
        /// </summary>
        public const int StatisticsBaseMaxDB = 260;

        /// <summary>
        /// 最小レンジ振動データ値
        /// </summary>
        public const int StatisticsBaseMinDB = -10;

        /// <summary>
        /// 最大レンジSxa1rt振動データ値
        /// </summary>
        public const int StatisticsSXA1RTMaxDB = 420;

        /// <summary>
        /// 最小レンジSxa1rt振動データ値
        /// </summary>
        public const int StatisticsSXA1RTMinDB = -260;

        /// <summary>
        /// 最大レンジDA40振動データ値
        /// </summary>
        public const int StatisticsDA40BaseMaxDB = 300;

        /// <summary>
        /// 最小レンジDA40振動データ値
        /// </summary>
        public const int StatisticsDA40BaseMinDB = -300;

        /// <summary>
        /// 集計開始時間
        /// </summary>
        protected DateTime StartDateTime;

        /// <summary>
        /// 集計終了時間
        /// </summary>
        protected DateTime EndDateTime;

        /// <summary>
        /// 日報開始時刻
        /// </summary>
        protected DateTime DailyStartDateTime;

        /// <summary>
        /// 日報終了時刻
        /// </summary>
        protected DateTime DailyEndDateTime;

        /// <summary>
        /// 振動チャンネル
        /// </summary>
        protected VibrationChannel _VibrationChannel;

        /// <summary>
        /// 音響チャンネル
        /// </summary>
        protected SoundChannel _SoundChannel;

        /// <summary>
        /// 音響チャンネル NX43RT用
        /// </summary>
        protected SoundChannelRT _SoundChannelRT;

        /// <summary>
        /// MachineData モード
        /// </summary>
        private bool _MachineData;

        /// <summary>
        /// 計測時間
        /// </summary>
        protected TimeSpan MeasurementTime;

        /// <summary>
        /// 集計通知を行なうイベントデリゲート
        /// </summary>
        public event TallyEventHandler TallyEvent;

        /// <summary>
        /// 集計方式
        /// </summary>
        private ApplicationType _AppType;

        /// <summary>
        /// TallyMode
        /// </summary>
        private TallyMode _TallyMode;

        /// <summary>
        /// TallyType
        /// </summary>
        private TallyType _TallyType;

        /// <summary>
        /// EventHandlerの定義です。
        /// </summary>
        public delegate void TallyEventHandler(object sender, TallyEventArgs e);

        /// <summary>
        /// TallyEventArgs 
        /// </summary>
        protected TallyEventArgs _TallyEventArgs;

        /// <summary>
        /// 開始選択データ
        /// </summary>
        private System.DateTime _SelectStartDate;

        /// <summary>
        /// 終了選択データ
        /// </summary>
        private System.DateTime _SelectEndDate;

        /// <summary>
        /// 初期化(集計開始前に常駐プログラムで初期化)
        /// </summary>
        public abstract void Init();

        /// <summary>
        /// 計算終了処理(集計終了前に常駐プログラムで処理)
        /// </summary>
        /// <returns></returns>
        public abstract AS60ConversionItem CalcEnd();

        /// <summary>
        /// 集計データ設定(測定時間を加算)
        /// </summary>
        /// <param name="readItem"></param>
        public virtual void SetStatisticsData(AS60ConversionItem readItem)
        {
            // MeasurementTime is the base class's running total of measured time for the open
            // window. Execute reads it at end of file, and ExecuteDaily and SetCalcResult copy it
            // into each slot. An override that skips this base call leaves those totals at zero,
            // and the stored MeasTime then becomes TimeSpan.MinValue.
            MeasurementTime = MeasurementTime.Add(readItem.MeasTime);
        }

        /// <summary>
        /// 計算開始処理(測定時間をクリア)
        /// </summary>
        public virtual void CalcStart()
        {
            // Parsing "00:00:00" yields TimeSpan.Zero, so the total restarts for the next window.
            // Every window close in this class calls CalcStart only after CalcEnd and the
            // MeasurementTime read. The order CalcEnd then CalcStart must be kept, or the closed
            // window's totals are lost.
            MeasurementTime = TimeSpan.Parse("00:00:00");
        }

        /// <summary>
        /// 集計統計データクラス
        /// </summary>
        protected StatisticsDataList _Items = new StatisticsDataList();

        /// <summary>
        /// 集計統計データクラス(日報用)
        /// </summary>
        protected StatisticsDateList _ItemsDate = new StatisticsDateList();

        /// <summary>
        /// 集計統計データクラス(日報用)アベレージ計算用
        /// </summary>
        protected StatisticsDateList _ItemsAveDate = new StatisticsDateList();

        /// <summary>
        /// 集計時間帯クラス
        /// </summary>
        protected TimeZoneList _TimeZoneList = new TimeZoneList();

        /// <summary>
        /// 集計時間帯クラス(日付ごと)
        /// </summary>
        protected TimeZoneDateList _TimeZoneDateList = new TimeZoneDateList();

        /// <summary>
        /// 集計情報
        /// </summary>
        protected AS60ConversionInformation _Information = new AS60ConversionInformation();

        /// <summary>
        /// ReportDisplay
        /// </summary>
        protected ReportDisplay _ItemReportDisplay = new ReportDisplay();

        //追加集計--------------------------------------------------------
        /// <summary>
        /// 統計PowerStatistics
        /// </summary>
        protected Dictionary<DataKind, PowerStatistics> PStatistics = new Dictionary<DataKind, PowerStatistics>();
        /// <summary>
        /// 統計Statistics
        /// </summary>
        protected Dictionary<DataKind, Statistics> NStatistics = new Dictionary<DataKind, Statistics>();
        /// <summary>
        /// 頻度算出Histogram
        /// </summary>
        protected Dictionary<DataKind, Histogram> NHistogram = new Dictionary<DataKind, Histogram>();

        /// <summary>
        /// 集計加算時間
        /// </summary>
        private int _AddCalcTime = 1; //秒
        #region メソッド

        /// <summary>
        /// 初期化
        /// </summary>
        /// <returns></returns>
        public TallyStatisticsBase()
        {
            // The field initializers have already created these lists, so the Clear calls leave
            // them empty as before. _ItemsDate is not cleared anywhere: ExecuteDaily only appends
            // to it, so a second ExecuteDaily on the same instance adds a second set of days after
            // the first.
            _Items.Clear();
            _TimeZoneList.Clear();
            // DateTime.MinValue marks that no record has been selected yet. ExecuteArbitrarily
            // sets _SelectStartDate only while it still holds this value, and nothing else resets
            // it, so the first accepted record time survives later calls on the same instance.
            _SelectStartDate = System.DateTime.MinValue;
            _SelectEndDate = System.DateTime.MinValue;
            // A single TallyEventArgs instance is reused for every notification, so a handler that
            // keeps the reference sees its fields overwritten by the next progress call. A handler
            // signals cancel by writing TallyType on this shared object.
            _TallyEventArgs = new TallyEventArgs();
        }

        /// <summary>
        /// イベントハンドラを日報用も含め通知を行う
        /// </summary>
        /// <param name="value">処理状況</param>
        /// <param name="total"></param>
        /// <param name="index"></param>
        public void TallyProcessing(TallyProcessType value, long total, long index)
        {
            // With no subscriber the method does nothing: no message pumping, no progress math and
            // no cancel check. A tally run without a handler therefore cannot be cancelled through
            // this path.
            if (this.TallyEvent != null)
            {
                // Application.DoEvents processes pending window messages on the calling thread,
                // which lets the UI repaint and receive a cancel request during the long read
                // loops. Handlers can therefore run re-entrantly while a tally is in the middle of
                // a window.
                Application.DoEvents();

                _TallyEventArgs.TallyType = value;
                _TallyEventArgs.ProgressCount = total;

                // ProgressIndex is a whole percent of index over total. For example, total 2000
                // and index 500 give 500/2000*100 = 25. Index 0 gives 0 without dividing, an index
                // above total is capped at 100, and a negative index is treated as 0 before
                // dividing. The int cast truncates fractions, so index 1999 of 2000 reports 99.
                long cnt;
                if (index == 0)
                {
                    _TallyEventArgs.ProgressIndex = 0;
                }
                else
                {
                    cnt = index;
                    if (cnt < 0) cnt = 0;
                    // This test compares index rather than cnt, so a total of 0 with any positive
                    // index takes the capped branch instead of dividing.
                    if (index > total)
                    {
                        _TallyEventArgs.ProgressIndex = 100;
                    }
                    else
                    {
                        double val = (double)cnt;
                        val = (val / (double)total) * 100.0;
                        _TallyEventArgs.ProgressIndex = (int)val;
                    }
                }
                // The handler runs synchronously and may replace TallyType on the shared args with
                // TallyProcessType.Cancel to request a stop.
                this.TallyEvent(this, _TallyEventArgs);

                // Cancellation is reported as TallyDataException with TallyError.Cancel. The read
                // loops of the Execute methods sit inside try/finally, so the exception unwinds
                // through the finally that closes the reader. Any results already added stay in
                // the lists.
                if (_TallyEventArgs.TallyType == TallyProcessType.Cancel)
                {
                    throw new TallyDataException(TallyError.Cancel);
                }
            }
        }

        /// <summary>
        /// 集計処理を行います
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="fileName"></param>
        /// <param name="flag"></param>
        public virtual void Execute(DateTime startDate, DateTime endDate, string fileName, bool flag)
        {
            // Tallies fixed windows of AddSamplingTime milliseconds from startDate until endDate
            // and appends one CalcEnd result per window to _Items. Windows with no records are
            // still emitted when the loop has to step over them, and they carry TimeSpan.MinValue
            // as MeasTime. The reader opened here is closed in the finally block.
            DateTime dateTime;
            // supList holds one DataSup accumulator per output channel. Slot 0 is the main
            // channel; slots 1 and 2 are vibration Y and Z or sound Sub1 and Sub2; slot 3 is Sub3
            // and slot 4 is the RT Band channel. Flags are OR-ed in while a window is open and
            // copied to the result when it closes.
            List<DataSup> supList = new List<DataSup>();
            AS60ConversionReadFile readFile = new AS60ConversionReadFile();
            DateTime nextEventDateTime;
            double AddSamplingTime;
            // flag2 and flag3 select the two sound machine families by machine name. They decide
            // how many supList slots exist and which sound over/under lists are checked. Both are
            // read from _Information, so InformationData must be assigned before calling.
            bool flag2 = Common.IsNL43Series(this._Information.MachineName);
            bool flag3 = Common.IsNX43RT63RT(this._Information.MachineName);

            AS60ConversionItem readItem;

            // Three slots always exist. flag2 adds a fourth for Sub3, and flag3 adds a fourth and
            // fifth for Sub3 and Band. Indexes 3 and 4 are touched only under the same flags, so
            // the list length and the later accesses stay in step.
            supList.Add(DataSup.Non);
            supList.Add(DataSup.Non);
            supList.Add(DataSup.Non);
            if (flag2)
            {
                supList.Add(DataSup.Non);
            }
            else if (flag3)
            {
                supList.Add(DataSup.Non);
                supList.Add(DataSup.Non);
            }

            // AddSamplingTime is the window length in milliseconds. In MachineData mode with Leq
            // storage, the window is the sampling cycle when AddCalcTime seconds cover the
            // interval, and the interval otherwise; other MachineData modes use the sampling
            // cycle. For example, AddCalcTime 1 (1000 ms) with interval 500 gives the sampling
            // cycle, and interval 10000 gives 10000.
            if (_MachineData)
            {
                if (InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    if ((AddCalcTime * CommonDef.MSecsPerSec) >= InformationData.GetIntervalTime)
                    {
                        AddSamplingTime = InformationData.GetSamplingCycle; ; // ミリ秒(1000固定)
                    }
                    else
                    {
                        AddSamplingTime = InformationData.GetIntervalTime;
                    }
                }
                else
                {
                    AddSamplingTime = InformationData.GetSamplingCycle;
                }
            }
            else
            {
                // Outside MachineData mode the window is the larger of AddCalcTime seconds and a
                // positive interval. For example, AddCalcTime 1 with interval 200 gives 1000 ms,
                // and with interval 60000 gives 60000 ms, so each result then covers one stored
                // interval.
                if (InformationData.GetIntervalTime > 0)
                {
                    if ((AddCalcTime * CommonDef.MSecsPerSec) >= InformationData.GetIntervalTime)
                    {
                        AddSamplingTime = AddCalcTime * CommonDef.MSecsPerSec;
                    }
                    else
                    {
                        AddSamplingTime = InformationData.GetIntervalTime;
                    }
                }
                else
                {
                    // With no positive interval and a non-negative AddCalcTime the comparison
                    // holds, so the window is AddCalcTime seconds. The sampling-cycle branch is
                    // taken only when AddCalcTime * MSecsPerSec falls below the non-positive
                    // interval.
                    if ((AddCalcTime * CommonDef.MSecsPerSec) >= InformationData.GetIntervalTime)
                    {
                        AddSamplingTime = AddCalcTime * CommonDef.MSecsPerSec;
                    }
                    else
                    {
                        AddSamplingTime = InformationData.GetSamplingCycle; // ミリ秒(1000固定)
                    }
                }
            }

            // ファイルのRead初期化
            if (!readFile.LoadFromFile(fileName, this._Information.DataItem))
            {
                // A load failure throws before the try block, so the finally that closes the
                // reader does not run and Init has not been called yet.
                throw new TallyDataException(TallyError.NotFile);
            }

            // A fresh item keeps readItem non-null before the first ReadItem; it is replaced on
            // every loop pass.
            readItem = new AS60ConversionItem();

            // 測定機種よりチャンネル情報を設定
            this.PrepareChannelInfo(this._Information.MachineName);

            // 固有集計処理の初期化
            this.Init();

            try
            {
                // 開始時間の決定
                TimeSpan timeSpan = new TimeSpan(startDate.Hour, startDate.Minute, startDate.Second);
                // Rebuilding the start from hour, minute and second drops milliseconds, so windows
                // start on whole seconds. For example, 10:15:30.250 becomes 10:15:30.000.
                this.StartDateTime = startDate.Date.AddSeconds(timeSpan.TotalSeconds); // 秒から始まるように、ミリ秒を削除
                // The report day starts at ReportConfig.CalcStartTime, so a start hour before it
                // belongs to the previous report day. For example, with CalcStartTime 7, a start
                // of 05:00 on day D gives DailyStartDateTime D-1 07:00, and a start of 09:00 gives
                // D 07:00.
                if (startDate.Hour < AS60Config.Instance().ReportConfig.CalcStartTime)
                {
                    this.DailyStartDateTime = this.TallyDateTime(this.StartDateTime, -1);

                }
                else
                {
                    this.DailyStartDateTime = this.TallyDateTime(this.StartDateTime, 0);
                }
                // DailyEndDateTime is one report day later, passed through Common.AddEndDateTime
                // like every window end in this class. Each later day roll repeats these three
                // steps from DailyStartDateTime.
                this.DailyEndDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                this.DailyEndDateTime = Common.AddEndDateTime(DailyEndDateTime);

                // GetCurrentIndex maps the start time to a record index. A positive index seeks
                // the reader so earlier records are not read; otherwise reading starts at the
                // first record.
                long index = InformationData.GetCurrentIndex(this.StartDateTime);
                if (index > 0)
                {
                    // ランダムアクセスで検索時間を決める
                    readFile.SeekPos(index);
                }
                else
                {
                    // The index is clamped to 0 so the loop below starts at the first record. In
                    // MachineData mode the start second is taken from the recording's own start,
                    // so window edges fall on the recording's second phase. For example, a
                    // requested 10:15:00 with a recording that began at second 07 gives
                    // StartDateTime 10:15:07.
                    index = 0;
                    if (_MachineData)
                    {
                        timeSpan = new TimeSpan(startDate.Hour, startDate.Minute, InformationData.StartDate.Second);
                        StartDateTime = startDate.Date.AddSeconds(timeSpan.TotalSeconds); // 秒から始まるように、ミリ秒を削除
                    }
                }

                // 終了時間を決定
                this.EndDateTime = this.StartDateTime.AddMilliseconds(AddSamplingTime);
                // The first window ends AddSamplingTime after StartDateTime. Common.AddEndDateTime
                // adjusts this end the same way it adjusts every window end.
                this.EndDateTime = Common.AddEndDateTime(EndDateTime);

                // 対象を決定する計算をスタート
                this.CalcStart();

                // beOneFlag is true while the open window has accepted at least one record. It is
                // set on acceptance, set by ExecutePeriodChkStep through ref, and cleared whenever
                // a window is closed. At end of file it decides whether one last CalcEnd is
                // needed, so a window closed by the final record is not emitted twice.
                bool beOneFlag = false;

                // 集計開始
                for (long idx = index; idx < readFile.DataCount; idx++)
                {
                    // Progress is reported before every read, so a cancel request raised by the
                    // handler stops the loop before the next record is consumed.
                    this.TallyProcessing(TallyProcessType.Progress, readFile.DataCount, idx);

                    // ReadItem returns records one after another from the seek position. Both the
                    // DataCount loop bound and FileEOF limit how far reading goes.
                    readItem = readFile.ReadItem();
                    dateTime = readItem.EventDateTime;

                    //--------------------------------------------------
                    if (_Information.MachineName == MachineType.SXA1RT)
                    {
                        // For MachineType.SXA1RT in Leq mode with a non-empty SXA1IntervalList,
                        // the record is first brought into line with the window. Windows are
                        // closed until the record fits, before the common handling below runs.
                        if (_Information.MeasurementMode == StoreMeasurementMode.Leq)
                        {
                            if (_Information.SXA1IntervalList.Count > 0)
                            {
                                // Each pass either finds the record inside [StartDateTime,
                                // EndDateTime] or closes and advances the window. For example,
                                // with a window from 10:00:00 of 1000 ms and a record at
                                // 10:00:03.5, the windows starting 10:00:00, 10:00:01 and 10:00:02
                                // are closed, each with whatever CalcEnd holds. The loop then
                                // stops at the window starting 10:00:03.
                                while (true)
                                {
                                    if ((StartDateTime <= dateTime) && (dateTime <= EndDateTime))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        // 次の集計時刻が見つかるまでクリアを続ける処理！！
                                        nextEventDateTime = dateTime;

                                        // The next expected record time is the record time plus
                                        // one sampling cycle. The window is closed only when that
                                        // time lies past its end.
                                        nextEventDateTime = Common.AddDateTimeSampling(InformationData.MachineName, nextEventDateTime, InformationData.GetSamplingCycle);
                                        if (EndDateTime < nextEventDateTime)
                                        {
                                            // 計測終了処理
                                            AS60ConversionItem endItem = CalcEnd();
                                            // The result is stamped with the window start, not the
                                            // record time, and carries the supplement flags
                                            // gathered for that window. This close sequence copies
                                            // only slot 0 and the vibration Y and Z slots.
                                            endItem.EventDateTime = StartDateTime;
                                            endItem.Supplement = supList[0];

                                            if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                                            {
                                                endItem.VibrationSupplement[1] = supList[1];
                                            }
                                            if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                                            {
                                                endItem.VibrationSupplement[2] = supList[2];
                                            }
                                            TimeSpan time = endItem.MeasTime;
                                            // A window with no measured time stores
                                            // TimeSpan.MinValue rather than zero, the same marker
                                            // the placeholder slots in ExecuteDaily use.
                                            if (time.TotalMilliseconds <= 0)
                                            {
                                                endItem.MeasTime = TimeSpan.MinValue;
                                            }
                                            _Items.AddItem(endItem);

                                            // The report day advances only when the next expected
                                            // record passes the day end, so DailyStartDateTime
                                            // follows the report day of the data being read.
                                            if (nextEventDateTime > DailyEndDateTime)
                                            {
                                                this.DailyStartDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                                                this.DailyEndDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                                                this.DailyEndDateTime = Common.AddEndDateTime(DailyEndDateTime);
                                            }
                                            // CalcStart clears the subclass state and
                                            // MeasurementTime only after CalcEnd has been read.
                                            // beOneFlag drops because the new window has no
                                            // records yet.
                                            CalcStart();
                                            beOneFlag = false;

                                            // Windows are contiguous: the next start is the old
                                            // start plus one window length, computed from
                                            // StartDateTime rather than from the adjusted
                                            // EndDateTime.
                                            this.StartDateTime = this.StartDateTime.AddMilliseconds(AddSamplingTime);
                                            this.EndDateTime = this.StartDateTime.AddMilliseconds(AddSamplingTime);
                                            this.EndDateTime = Common.AddEndDateTime(EndDateTime);

                                            // Only slots 0 to 2 are cleared here.
                                            supList[0] = DataSup.Non;
                                            supList[1] = DataSup.Non;
                                            supList[2] = DataSup.Non;

                                            // This break leaves only the catch-up loop. The for
                                            // loop goes on, and the record is tested against the
                                            // advanced window below.
                                            if (endDate < nextEventDateTime)
                                            {
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // Here the next expected record lies within the window
                                            // end, so the record precedes the window start. If the
                                            // range end has passed, the window is closed once and
                                            // the catch-up loop stops; otherwise only the report
                                            // day may roll.
                                            if (endDate < nextEventDateTime)
                                            {
                                                // 計測終了処理
                                                AS60ConversionItem endItem = CalcEnd();
                                                endItem.EventDateTime = StartDateTime;
                                                endItem.Supplement = supList[0];

                                                if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                                                {
                                                    endItem.VibrationSupplement[1] = supList[1];
                                                }
                                                if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                                                {
                                                    endItem.VibrationSupplement[2] = supList[2];
                                                }
                                                TimeSpan time = endItem.MeasTime;
                                                if (time.TotalMilliseconds <= 0)
                                                {
                                                    endItem.MeasTime = TimeSpan.MinValue;
                                                }
                                                _Items.AddItem(endItem);

                                                if (nextEventDateTime > DailyEndDateTime)
                                                {
                                                    this.DailyStartDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                                                    this.DailyEndDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                                                    this.DailyEndDateTime = Common.AddEndDateTime(DailyEndDateTime);
                                                }
                                                CalcStart();
                                                beOneFlag = false;

                                                this.StartDateTime = this.StartDateTime.AddMilliseconds(AddSamplingTime);
                                                this.EndDateTime = this.StartDateTime.AddMilliseconds(AddSamplingTime);
                                                this.EndDateTime = Common.AddEndDateTime(EndDateTime);

                                                supList[0] = DataSup.Non;
                                                supList[1] = DataSup.Non;
                                                supList[2] = DataSup.Non;
                                                break;
                                            }
                                            else
                                            {
                                                // The window is left open, and only the report day
                                                // rolls when the next record crosses into the
                                                // following day.
                                                if (DailyEndDateTime < nextEventDateTime)
                                                {
                                                    this.DailyStartDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                                                    this.DailyEndDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                                                    this.DailyEndDateTime = Common.AddEndDateTime(DailyEndDateTime);
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //--------------------------------------------------
                    }

                    // Records inside the window are counted here. Records outside it go to
                    // ExecutePeriodChkStep, which closes windows as needed.
                    if ((StartDateTime <= dateTime) && (dateTime <= EndDateTime))
                    {
                        // beOneFlag is set even when AddStatisticsCheck then rejects the record
                        // for an excluded weekday or hour. Such a window is still closed and
                        // emitted with no data.
                        beOneFlag = true;

                        // 日報用間隔クリアの集計を標準偏差以外の集計を行う
                        if (AddStatisticsCheck(DailyStartDateTime, dateTime))
                        {
                            // ユーザー用の集計を行う！(パワー計算を行う)
                            SetStatisticsData(readItem);

                            // 日報ファイル出力			
                            if ((readItem.Supplement & DataSup.NoData) != DataSup.NoData)
                            {
                                // 各データチェック(帯域グラフのみに影響する)
                                if (_Information.InvalidList.IsExist(dateTime))
                                {
                                    // An Invalid record sets only the Invalid flag on slot 0 and
                                    // skips every over/under check for that record, including the
                                    // sub-channel ones. Flags only accumulate by OR until the
                                    // window closes.
                                    supList[0] |= DataSup.Invalid;
                                }
                                else
                                {
                                    if (_Information.OverDataList.IsExist(dateTime))
                                    {
                                        // Over and Under are looked up by record time in the main
                                        // channel lists, and both can be set within one window.
                                        supList[0] |= DataSup.Over;
                                    }
                                    if (_Information.UnderDataList.IsExist(dateTime))
                                    {
                                        supList[0] |= DataSup.Under;
                                    }

                                    // Vibration Y and Z use their own over/under lists and write
                                    // slots 1 and 2. _VibrationChannel holds only the channels
                                    // PrepareChannelInfo found valid.
                                    if ((this._VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                                    {
                                        if (_Information.OverDataVibrationList(VibrationChannel.Y).IsExist(dateTime))
                                        {
                                            supList[1] |= DataSup.Over;
                                        }
                                        if (_Information.UnderDataVibrationList(VibrationChannel.Y).IsExist(dateTime))
                                        {
                                            supList[1] |= DataSup.Under;
                                        }
                                    }
                                    if ((this._VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                                    {
                                        if (_Information.OverDataVibrationList(VibrationChannel.Z).IsExist(dateTime))
                                        {
                                            supList[2] |= DataSup.Over;
                                        }
                                        if (_Information.UnderDataVibrationList(VibrationChannel.Z).IsExist(dateTime))
                                        {
                                            supList[2] |= DataSup.Under;
                                        }
                                    }
                                    // For flag2 machines the sound sub-channels write slots 1 to
                                    // 3, the same slots vibration Y and Z use. PrepareChannelInfo
                                    // gives a machine either vibration bits or sound bits, never
                                    // both.
                                    if (flag2)
                                    {
                                        if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                                        {
                                            if (_Information.OverDataSoundList(SoundChannel.Sub1).IsExist(dateTime))
                                            {
                                                supList[1] |= DataSup.Over;
                                            }
                                            if (_Information.UnderDataSoundList(SoundChannel.Sub1).IsExist(dateTime))
                                            {
                                                supList[1] |= DataSup.Under;
                                            }
                                        }
                                        if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                                        {
                                            if (_Information.OverDataSoundList(SoundChannel.Sub2).IsExist(dateTime))
                                            {
                                                supList[2] |= DataSup.Over;
                                            }
                                            if (_Information.UnderDataSoundList(SoundChannel.Sub2).IsExist(dateTime))
                                            {
                                                supList[2] |= DataSup.Under;
                                            }
                                        }
                                        if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                                        {
                                            if (_Information.OverDataSoundList(SoundChannel.Sub3).IsExist(dateTime))
                                            {
                                                supList[3] |= DataSup.Over;
                                            }
                                            if (_Information.UnderDataSoundList(SoundChannel.Sub3).IsExist(dateTime))
                                            {
                                                supList[3] |= DataSup.Under;
                                            }
                                        }
                                    }
                                    else if (flag3)
                                    {
                                        // flag3 machines test the RT channel lists. Sub1 to Sub3
                                        // share slots 1 to 3 with the flag2 layout, and Band uses
                                        // slot 4.
                                        if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                                        {
                                            if (_Information.OverDataSoundList(SoundChannelRT.Sub1).IsExist(dateTime))
                                            {
                                                supList[1] |= DataSup.Over;
                                            }
                                            if (_Information.UnderDataSoundList(SoundChannelRT.Sub1).IsExist(dateTime))
                                            {
                                                supList[1] |= DataSup.Under;
                                            }
                                        }
                                        if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                                        {
                                            if (_Information.OverDataSoundList(SoundChannelRT.Sub2).IsExist(dateTime))
                                            {
                                                supList[2] |= DataSup.Over;
                                            }
                                            if (_Information.UnderDataSoundList(SoundChannelRT.Sub2).IsExist(dateTime))
                                            {
                                                supList[2] |= DataSup.Under;
                                            }
                                        }
                                        if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                                        {
                                            if (_Information.OverDataSoundList(SoundChannelRT.Sub3).IsExist(dateTime))
                                            {
                                                supList[3] |= DataSup.Over;
                                            }
                                            if (_Information.UnderDataSoundList(SoundChannelRT.Sub3).IsExist(dateTime))
                                            {
                                                supList[3] |= DataSup.Under;
                                            }
                                        }
                                        // For Band only the over list is consulted, so no under
                                        // flag is ever set on slot 4.
                                        if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                                        {
                                            if (_Information.OverDataSoundList(SoundChannelRT.Band).IsExist(dateTime))
                                            {
                                                supList[4] |= DataSup.Over;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // 次の集計時刻設定
                        //<<<次の集計が１ｓとは限らない>>>
                        if (InformationData.GetIntervalTime > 0 && InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                        {
                            // The next expected record time uses the stored interval in Leq mode
                            // with a positive interval, and the sampling cycle otherwise. The same
                            // rule appears in ExecutePeriodChkStep, ExecuteDaily and the time-zone
                            // loops.
                            nextEventDateTime = Common.AddDateTimeSampling(InformationData.MachineName, dateTime, InformationData.GetIntervalTime);
                        }
                        else
                        {
                            nextEventDateTime = Common.AddDateTimeSampling(InformationData.MachineName, dateTime, InformationData.GetSamplingCycle);
                        }

                        // 集計が次のデータの計算に入ってしまったらデータをクリア
                        if (EndDateTime < nextEventDateTime)
                        {
                            // 計測終了処理

                            // 集計結果取得
                            AS60ConversionItem endItem = CalcEnd();
                            // The window closes on its last record instead of waiting for the
                            // first record of the next window: when the next expected record lies
                            // past EndDateTime, nothing more can join it. For example, take a 1000
                            // ms window from 10:00:00 with 100 ms sampling. A record at
                            // 10:00:00.300 gives 10:00:00.400, well inside, so the window stays
                            // open.
                            endItem.EventDateTime = StartDateTime;
                            endItem.Supplement = supList[0];

                            if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                            {
                                endItem.VibrationSupplement[1] = supList[1];
                            }
                            if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                            {
                                endItem.VibrationSupplement[2] = supList[2];
                            }

                            // For sound machines, slots 1 to 3 are copied again into the same
                            // VibrationSupplement indexes. The result's indexes 1 to 4 therefore
                            // mean sub-channels rather than vibration axes.
                            if (flag2)
                            {
                                if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                                {
                                    endItem.VibrationSupplement[1] = supList[1];
                                }
                                if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                                {
                                    endItem.VibrationSupplement[2] = supList[2];
                                }
                                if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                                {
                                    endItem.VibrationSupplement[3] = supList[3];
                                }
                            }
                            else if (flag3)
                            {
                                if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                                {
                                    endItem.VibrationSupplement[1] = supList[1];
                                }
                                if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                                {
                                    endItem.VibrationSupplement[2] = supList[2];
                                }
                                if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                                {
                                    endItem.VibrationSupplement[3] = supList[3];
                                }
                                if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                                {
                                    endItem.VibrationSupplement[4] = supList[4];
                                }
                            }

                            // The MeasTime that CalcEnd reports decides the marker: a window with
                            // zero or negative time gets TimeSpan.MinValue.
                            TimeSpan time = endItem.MeasTime;
                            if (time.TotalMilliseconds <= 0)
                            {
                                endItem.MeasTime = TimeSpan.MinValue;
                            }
                            // 集計結果追加
                            _Items.AddItem(endItem);

                            // The day rolls on the next expected record, so a window that ends the
                            // report day is stored before DailyStartDateTime moves on.
                            if (nextEventDateTime > DailyEndDateTime)
                            {
                                this.DailyStartDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                                this.DailyEndDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                                this.DailyEndDateTime = Common.AddEndDateTime(DailyEndDateTime);
                            }
                            // 開始から同じような計算を開始
                            CalcStart();
                            beOneFlag = false;

                            // 次の計算の開始時間を決める
                            this.StartDateTime = this.StartDateTime.AddMilliseconds(AddSamplingTime);
                            this.EndDateTime = this.StartDateTime.AddMilliseconds(AddSamplingTime);
                            this.EndDateTime = Common.AddEndDateTime(EndDateTime);

                            // Clearing the slots after the copy keeps the closed window's flags
                            // from leaking into the next one. Slots 3 and 4 are cleared only where
                            // they exist.
                            supList[0] = DataSup.Non;
                            supList[1] = DataSup.Non;
                            supList[2] = DataSup.Non;
                            if (flag2)
                            {
                                supList[3] = DataSup.Non;
                            }
                            else if (flag3)
                            {
                                supList[3] = DataSup.Non;
                                supList[4] = DataSup.Non;
                            }

                            // Once the next expected record lies past endDate, the whole read loop
                            // ends. The end-of-file block below is skipped, and this window has
                            // already been emitted.
                            if (endDate < nextEventDateTime)
                            {
                                break;
                            }

                        }
                        // ここにデータがないと判定
                        else
                        {
                            // The window is still open, but the range ends before the next
                            // expected record. The partial window is closed and stored, and
                            // reading stops.
                            if (endDate < nextEventDateTime)
                            {
                                AS60ConversionItem endItem = CalcEnd();
                                endItem.EventDateTime = StartDateTime;
                                endItem.Supplement = supList[0];

                                if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                                {
                                    endItem.VibrationSupplement[1] = supList[1];
                                }
                                if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                                {
                                    endItem.VibrationSupplement[2] = supList[2];
                                }

                                TimeSpan time = endItem.MeasTime;
                                if (time.TotalMilliseconds <= 0)
                                {
                                    endItem.MeasTime = TimeSpan.MinValue;
                                }

                                if (flag2)
                                {
                                    if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                                    {
                                        endItem.VibrationSupplement[1] = supList[1];
                                    }
                                    if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                                    {
                                        endItem.VibrationSupplement[2] = supList[2];
                                    }
                                    if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                                    {
                                        endItem.VibrationSupplement[3] = supList[3];
                                    }
                                }
                                else if (flag3)
                                {
                                    if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                                    {
                                        endItem.VibrationSupplement[1] = supList[1];
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                                    {
                                        endItem.VibrationSupplement[2] = supList[2];
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                                    {
                                        endItem.VibrationSupplement[3] = supList[3];
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                                    {
                                        endItem.VibrationSupplement[4] = supList[4];
                                    }
                                }

                                // 集計結果追加
                                _Items.AddItem(endItem);

                                if (nextEventDateTime > DailyEndDateTime)
                                {
                                    this.DailyStartDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                                    this.DailyEndDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                                    this.DailyEndDateTime = Common.AddEndDateTime(DailyEndDateTime);
                                }
                                // 開始から同じような計算を開始
                                CalcStart();
                                beOneFlag = false;

                                // 次の計算の開始時間を決める
                                this.StartDateTime = this.StartDateTime.AddMilliseconds(AddSamplingTime);
                                this.EndDateTime = this.StartDateTime.AddMilliseconds(AddSamplingTime);
                                this.EndDateTime = Common.AddEndDateTime(EndDateTime);

                                supList[0] = DataSup.Non;
                                supList[1] = DataSup.Non;
                                supList[2] = DataSup.Non;
                                if (flag2)
                                {
                                    supList[3] = DataSup.Non;
                                }
                                else if (flag3)
                                {
                                    supList[3] = DataSup.Non;
                                    supList[4] = DataSup.Non;
                                }

                                // This break ends the read loop for the requested range.
                                break;
                            }
                            else
                            {
                                // The window stays open across a report-day change; only the daily
                                // bounds move.
                                if (DailyEndDateTime < nextEventDateTime)
                                {
                                    this.DailyStartDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                                    this.DailyEndDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                                    this.DailyEndDateTime = Common.AddEndDateTime(DailyEndDateTime);
                                }
                            }
                        }
                    }
                    // 集計範囲外のデータ
                    else
                    {
                        // A record outside the window passes the window state to
                        // ExecutePeriodChkStep through ref parameters. A false return means the
                        // range end was passed, and reading stops.
                        if (ExecutePeriodChkStep(ref supList, ref beOneFlag, AddSamplingTime, endDate, dateTime, readItem) == false)
                        {
                            // 集計終了
                            break;
                        }
                    }

                    // 最後のデータはクリア
                    if (readFile.FileEOF() == true)
                    {
                        // At end of file, a window with accepted records is closed once more. If
                        // the final record had already closed its window, beOneFlag is false and
                        // nothing is added.
                        if (beOneFlag)
                        {
                            // もしパワー計算している途中なら、計算終了計算を実行
                            AS60ConversionItem endItem = CalcEnd();

                            // 測定時間格納
                            TimeSpan time = MeasurementTime;
                            // This marker test reads the base MeasurementTime total, not
                            // endItem.MeasTime. When the total is positive, the MeasTime set by
                            // CalcEnd is kept unchanged.
                            if (time.TotalMilliseconds <= 0)
                            {
                                endItem.MeasTime = TimeSpan.MinValue;
                            }

                            // This path neither calls CalcStart nor moves the window.
                            endItem.EventDateTime = StartDateTime;
                            endItem.Supplement = supList[0];

                            if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                            {
                                endItem.VibrationSupplement[1] = supList[1];
                            }
                            if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                            {
                                endItem.VibrationSupplement[2] = supList[2];
                            }

                            if (flag2)
                            {
                                if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                                {
                                    endItem.VibrationSupplement[1] = supList[1];
                                }
                                if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                                {
                                    endItem.VibrationSupplement[2] = supList[2];
                                }
                                if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                                {
                                    endItem.VibrationSupplement[3] = supList[3];
                                }
                            }
                            else if (flag3)
                            {
                                if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                                {
                                    endItem.VibrationSupplement[1] = supList[1];
                                }
                                if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                                {
                                    endItem.VibrationSupplement[2] = supList[2];
                                }
                                if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                                {
                                    endItem.VibrationSupplement[3] = supList[3];
                                }
                                if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                                {
                                    endItem.VibrationSupplement[4] = supList[4];
                                }
                            }
                            _Items.AddItem(endItem);
                        }
                    }
                }
            }
            finally
            {
                // The finally block sends a final 100 percent progress and then closes the reader,
                // also after a cancel or error inside the try.
                this.TallyProcessing(TallyProcessType.Progress, 100, 100);
                readFile.Close();
            }
        }

        /// <summary>
        /// パワー計算実行チェック
        /// </summary>
        /// <param name="SetDataSup">補足情報</param>
        /// <param name="DataClear">集計終了フラグ</param>
        /// <param name="AddSampling">周期</param>
        /// <param name="endDate">終了時刻</param>
        /// <param name="CheckEndDateTime"></param>
        /// <param name="ReadItem"></param>
        /// <returns></returns>
        private bool ExecutePeriodChkStep(ref List<DataSup> SetDataSup, ref bool DataClear, double AddSampling, DateTime endDate, DateTime CheckEndDateTime, AS60ConversionItem ReadItem)
        {
            // Handles a record that lies outside the open window. It closes windows until the
            // window reaches the record, counts the record in the resulting window, and closes
            // that window too if the record is its last. SetDataSup and DataClear are the caller's
            // supList and beOneFlag, updated through ref. A false return means endDate was passed
            // and the caller must stop reading.
            DateTime nextEventDateTime;
            // These flags repeat the caller's and decide which sound channel lists and supplement
            // slots are used below.
            bool flag2 = Common.IsNL43Series(this._Information.MachineName);
            bool flag3 = Common.IsNX43RT63RT(this._Information.MachineName);

            // 集計が次のデータの計算に入ってしまったらデータをクリア
            while ((StartDateTime <= CheckEndDateTime) && (EndDateTime <= CheckEndDateTime))
            {
                // The loop runs while the whole window lies at or before the record. The next
                // expected record is taken from the record time, so each pass finds EndDateTime
                // before it, and PeriodCalcDataSet closes and advances one window. For example,
                // with a window from 10:00:00 of 1000 ms and a record at 10:00:03.5, the windows
                // 10:00:00, 10:00:01 and 10:00:02 are emitted, and the loop stops at 10:00:03.
                if (InformationData.GetIntervalTime > 0 && InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    nextEventDateTime = Common.AddDateTimeSampling(InformationData.MachineName, CheckEndDateTime, InformationData.GetIntervalTime);
                }
                else
                {
                    nextEventDateTime = Common.AddDateTimeSampling(InformationData.MachineName, CheckEndDateTime, InformationData.GetSamplingCycle);
                }

                // ①
                if (PeriodCalcDataSet(ref SetDataSup, ref DataClear, AddSampling, endDate, nextEventDateTime, CheckEndDateTime, ReadItem) == false)
                {
                    // A false return during the catch-up means the range end was passed while
                    // emitting empty windows, so the record is not counted.
                    return false;
                }
            }
            // 次のデータまで時間が飛んでいるためパワー計算実行
            DataClear = true; // データをクリアしても目的の間隔のパワー計算はなくならないため、ここでフラグを処理

            // 日報用間隔クリアの集計を標準偏差以外の集計を行う
            if (AddStatisticsCheck(DailyStartDateTime, CheckEndDateTime))
            {
                // ユーザー用の集計を行う！(パワー計算を行う)
                SetStatisticsData(ReadItem);

                // 日報ファイル出力			
                if ((ReadItem.Supplement & DataSup.NoData) != DataSup.NoData)
                {
                    // 各データチェック(帯域グラフのみに影響する)
                    if (_Information.InvalidList.IsExist(CheckEndDateTime))
                    {
                        // The supplement checks follow the same rules as in Execute: Invalid
                        // blocks the over/under checks, and sound and vibration channels share
                        // slots 1 to 3.
                        SetDataSup[0] |= DataSup.Invalid;
                    }
                    else
                    {
                        if (_Information.OverDataList.IsExist(CheckEndDateTime))
                        {
                            SetDataSup[0] |= DataSup.Over;
                        }
                        if (_Information.UnderDataList.IsExist(CheckEndDateTime))
                        {
                            SetDataSup[0] |= DataSup.Under;
                        }

                        if ((this._VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                        {
                            if (_Information.OverDataVibrationList(VibrationChannel.Y).IsExist(CheckEndDateTime))
                            {
                                SetDataSup[1] |= DataSup.Over;
                            }
                            if (_Information.UnderDataVibrationList(VibrationChannel.Y).IsExist(CheckEndDateTime))
                            {
                                SetDataSup[1] |= DataSup.Under;
                            }
                        }
                        if ((this._VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                        {
                            if (_Information.OverDataVibrationList(VibrationChannel.Z).IsExist(CheckEndDateTime))
                            {
                                SetDataSup[2] |= DataSup.Over;
                            }
                            if (_Information.UnderDataVibrationList(VibrationChannel.Z).IsExist(CheckEndDateTime))
                            {
                                SetDataSup[2] |= DataSup.Under;
                            }
                        }
                        // flag2 sub-channels write slots 1 to 3 here exactly as in Execute.
                        if (flag2)
                        {
                            if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                            {
                                if (_Information.OverDataSoundList(SoundChannel.Sub1).IsExist(CheckEndDateTime))
                                {
                                    SetDataSup[1] |= DataSup.Over;
                                }
                                if (_Information.UnderDataSoundList(SoundChannel.Sub1).IsExist(CheckEndDateTime))
                                {
                                    SetDataSup[1] |= DataSup.Under;
                                }
                            }
                            if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                            {
                                if (_Information.OverDataSoundList(SoundChannel.Sub2).IsExist(CheckEndDateTime))
                                {
                                    SetDataSup[2] |= DataSup.Over;
                                }
                                if (_Information.UnderDataSoundList(SoundChannel.Sub2).IsExist(CheckEndDateTime))
                                {
                                    SetDataSup[2] |= DataSup.Under;
                                }
                            }
                            if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                            {
                                if (_Information.OverDataSoundList(SoundChannel.Sub3).IsExist(CheckEndDateTime))
                                {
                                    SetDataSup[3] |= DataSup.Over;
                                }
                                if (_Information.UnderDataSoundList(SoundChannel.Sub3).IsExist(CheckEndDateTime))
                                {
                                    SetDataSup[3] |= DataSup.Under;
                                }
                            }
                        }
                        else if (flag3)
                        {
                            // flag3 sub-channels use the RT lists, and Band is checked for over
                            // only, into slot 4.
                            if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                            {
                                if (_Information.OverDataSoundList(SoundChannelRT.Sub1).IsExist(CheckEndDateTime))
                                {
                                    SetDataSup[1] |= DataSup.Over;
                                }
                                if (_Information.UnderDataSoundList(SoundChannelRT.Sub1).IsExist(CheckEndDateTime))
                                {
                                    SetDataSup[1] |= DataSup.Under;
                                }
                            }
                            if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                            {
                                if (_Information.OverDataSoundList(SoundChannelRT.Sub2).IsExist(CheckEndDateTime))
                                {
                                    SetDataSup[2] |= DataSup.Over;
                                }
                                if (_Information.UnderDataSoundList(SoundChannelRT.Sub2).IsExist(CheckEndDateTime))
                                {
                                    SetDataSup[2] |= DataSup.Under;
                                }
                            }
                            if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                            {
                                if (_Information.OverDataSoundList(SoundChannelRT.Sub3).IsExist(CheckEndDateTime))
                                {
                                    SetDataSup[3] |= DataSup.Over;
                                }
                                if (_Information.UnderDataSoundList(SoundChannelRT.Sub3).IsExist(CheckEndDateTime))
                                {
                                    SetDataSup[3] |= DataSup.Under;
                                }
                            }
                            if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                            {
                                if (_Information.OverDataSoundList(SoundChannelRT.Band).IsExist(CheckEndDateTime))
                                {
                                    SetDataSup[4] |= DataSup.Over;
                                }
                            }
                        }
                    }
                }
            }

            // After counting, the next expected record is computed again from the same record
            // time, so a record that is the last of its window closes that window right away.
            if (InformationData.GetIntervalTime > 0 && InformationData.MeasurementMode == StoreMeasurementMode.Leq)
            {
                nextEventDateTime = Common.AddDateTimeSampling(InformationData.MachineName, CheckEndDateTime, InformationData.GetIntervalTime);
            }
            else
            {
                nextEventDateTime = Common.AddDateTimeSampling(InformationData.MachineName, CheckEndDateTime, InformationData.GetSamplingCycle);
            }

            // ①
            if (PeriodCalcDataSet(ref SetDataSup, ref DataClear, AddSampling, endDate, nextEventDateTime, CheckEndDateTime, ReadItem) == false)
            {
                return false;
            }
            // True lets the caller keep reading; the window is either still open or freshly
            // advanced.
            return true;
        }

        /// <summary>
        /// 上記コードの内容から実際の集計終了処理を行っていたコードを退避
        /// </summary>
        /// <param name="SetDataSup">補足情報</param>
        /// <param name="DataClear">集計終了フラグ</param>
        /// <param name="AddSampling">周期</param>
        /// <param name="endDate">終了時刻</param>
        /// <param name="CheckDateTime"></param>
        /// <param name="CheckEndDateTime"></param>
        /// <param name="ReadItem"></param>
        /// <returns></returns>
        private bool PeriodCalcDataSet(ref List<DataSup> SetDataSup, ref bool DataClear, double AddSampling, DateTime endDate, DateTime CheckDateTime, DateTime CheckEndDateTime, AS60ConversionItem ReadItem)
        {
            // Holds the close-and-advance step used by ExecutePeriodChkStep, where CheckDateTime
            // is the next expected record time. When it lies past EndDateTime, the window is
            // emitted and advanced, and false is returned if it also lies past endDate. If the
            // window is not due to close but endDate comes before CheckDateTime, the partial
            // window is emitted and false is returned.
            AS60ConversionItem endItem;
            bool flag2 = Common.IsNL43Series(this._Information.MachineName);
            bool flag3 = Common.IsNX43RT63RT(this._Information.MachineName);

            // 集計が次のデータの計算に入ってしまったらデータをクリア
            if (EndDateTime < CheckDateTime)
            {
                // 計測終了計算実行処理
                endItem = CalcEnd();
                // The result carries the window start time and the supplements gathered so far.
                // With no accepted records it holds whatever CalcEnd yields for an empty window.
                endItem.EventDateTime = StartDateTime;
                endItem.Supplement = SetDataSup[0];

                if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                {
                    endItem.VibrationSupplement[1] = SetDataSup[1];
                }
                if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                {
                    endItem.VibrationSupplement[2] = SetDataSup[2];
                }

                // For sound machines, the sub-channel slots overwrite indexes 1 to 3, plus index 4
                // for the Band slot under flag3.
                if (flag2)
                {
                    if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                    {
                        endItem.VibrationSupplement[1] = SetDataSup[1];
                    }
                    if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                    {
                        endItem.VibrationSupplement[2] = SetDataSup[2];
                    }
                    if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                    {
                        endItem.VibrationSupplement[3] = SetDataSup[3];
                    }
                }
                else if (flag3)
                {
                    if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                    {
                        endItem.VibrationSupplement[1] = SetDataSup[1];
                    }
                    if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                    {
                        endItem.VibrationSupplement[2] = SetDataSup[2];
                    }
                    if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                    {
                        endItem.VibrationSupplement[3] = SetDataSup[3];
                    }
                    if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                    {
                        endItem.VibrationSupplement[4] = SetDataSup[4];
                    }
                }

                // Zero or negative measured time is stored as TimeSpan.MinValue.
                TimeSpan time = endItem.MeasTime;
                if (time.TotalMilliseconds <= 0)
                {
                    endItem.MeasTime = TimeSpan.MinValue;
                }
                // 集計結果追加
                _Items.AddItem(endItem);

                // The report day advances when the next expected record passes DailyEndDateTime.
                // Only one day is added per close, so a gap of several days is caught up across
                // successive closes in the caller's loop.
                if (CheckDateTime > DailyEndDateTime)
                {
                    this.DailyStartDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                    this.DailyEndDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                    this.DailyEndDateTime = Common.AddEndDateTime(DailyEndDateTime);
                }
                // 開始から同じような計算を開始
                CalcStart();
                // DataClear false tells the caller the new window has no records yet.
                DataClear = false;

                // 次の計算の開始時間を決める
                this.StartDateTime = this.StartDateTime.AddMilliseconds(AddSampling);
                // The next window starts one AddSampling after the old start, and its end lies one
                // more AddSampling later, adjusted through Common.AddEndDateTime.
                this.EndDateTime = this.StartDateTime.AddMilliseconds(AddSampling);
                this.EndDateTime = Common.AddEndDateTime(EndDateTime);

                // Supplements are cleared for each slot that exists for this machine family.
                SetDataSup[0] = DataSup.Non;
                SetDataSup[1] = DataSup.Non;
                SetDataSup[2] = DataSup.Non;
                if (flag2)
                {
                    SetDataSup[3] = DataSup.Non;
                }
                else if (flag3)
                {
                    SetDataSup[3] = DataSup.Non;
                    SetDataSup[4] = DataSup.Non;
                }

                // False is returned only after the window was emitted, so the final partial period
                // stays in _Items.
                if (endDate < CheckDateTime)
                {
                    return false;
                }
            }
            // ここにデータがないと判定
            else
            {
                // The window is not due to close, yet the range ends before the next expected
                // record, so the open window is emitted as the last result.
                if (endDate < CheckDateTime)
                {
                    // 計測終了計算実行処理（集計のインクリメントも行っている）
                    endItem = CalcEnd();
                    endItem.EventDateTime = StartDateTime;
                    endItem.Supplement = SetDataSup[0];

                    if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                    {
                        endItem.VibrationSupplement[1] = SetDataSup[1];
                    }
                    if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                    {
                        endItem.VibrationSupplement[2] = SetDataSup[2];
                    }

                    if (flag2)
                    {
                        if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                        {
                            endItem.VibrationSupplement[1] = SetDataSup[1];
                        }
                        if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                        {
                            endItem.VibrationSupplement[2] = SetDataSup[2];
                        }
                        if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                        {
                            endItem.VibrationSupplement[3] = SetDataSup[3];
                        }
                    }
                    else if (flag3)
                    {
                        if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                        {
                            endItem.VibrationSupplement[1] = SetDataSup[1];
                        }
                        if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                        {
                            endItem.VibrationSupplement[2] = SetDataSup[2];
                        }
                        if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                        {
                            endItem.VibrationSupplement[3] = SetDataSup[3];
                        }
                        if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                        {
                            endItem.VibrationSupplement[4] = SetDataSup[4];
                        }
                    }

                    // This is the same MinValue marker as above, read directly from the CalcEnd
                    // result.
                    if (endItem.MeasTime.TotalMilliseconds <= 0)
                    {
                        endItem.MeasTime = TimeSpan.MinValue;
                    }

                    // 集計結果追加
                    _Items.AddItem(endItem);

                    if (CheckDateTime > DailyEndDateTime)
                    {
                        this.DailyStartDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                        this.DailyEndDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                        this.DailyEndDateTime = Common.AddEndDateTime(DailyEndDateTime);
                    }
                    // 開始から同じような計算を開始
                    CalcStart();
                    DataClear = false;

                    // 次の計算の開始時間を決める
                    this.StartDateTime = this.StartDateTime.AddMilliseconds(AddSampling);
                    this.EndDateTime = this.StartDateTime.AddMilliseconds(AddSampling);
                    this.EndDateTime = Common.AddEndDateTime(EndDateTime);

                    SetDataSup[0] = DataSup.Non;
                    SetDataSup[1] = DataSup.Non;
                    SetDataSup[2] = DataSup.Non;
                    if (flag2)
                    {
                        SetDataSup[3] = DataSup.Non;
                    }
                    else if (flag3)
                    {
                        SetDataSup[3] = DataSup.Non;
                        SetDataSup[4] = DataSup.Non;
                    }

                    // This branch always returns false, since it runs only when the range end has
                    // been reached.
                    return false;
                }
                else
                {
                    // No close here: the window stays open, and only the report day may move
                    // forward.
                    if (DailyEndDateTime < CheckDateTime)
                    {
                        this.DailyStartDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                        this.DailyEndDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                        this.DailyEndDateTime = Common.AddEndDateTime(DailyEndDateTime);
                    }
                }
            }
            // True keeps the caller reading.
            return true;
        }

        /// <summary>
        /// 集計処理を行います
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="fileName"></param>
        /// <param name="flag"></param>
        public virtual void ExecuteDaily(DateTime startDate, DateTime endDate, string fileName, bool flag)
        {
            // Builds a day-by-slot grid in _ItemsDate, with one StatisticsDateitem per report day
            // holding one AS60ConversionItem per window, all pre-filled with float.MinValue
            // values. It then reads the file once and writes each window's CalcEnd result into its
            // slot. count3 is the day index and count4 the slot index throughout. When flag is
            // true, each day's slots restart at CalcStartTime.
            DateTime dateTime;
            int count, count2;
            List<DataSup> supList = new List<DataSup>();
            DateTime dateTime2, dateTime3, endDate2, dateTime5;
            DataAdditionKind dataAdditionKind;
            double AddSamplingTime;
            long index;
            AS60ConversionReadFile readFile = new AS60ConversionReadFile();
            AS60ConversionItem readItem;
            DateTime nextEventDateTime;
            bool flag2 = Common.IsNL43Series(this._Information.MachineName);
            bool flag3 = Common.IsNX43RT63RT(this._Information.MachineName);

            // The supplement slots are sized as in Execute: three, plus Sub3 under flag2, or Sub3
            // and Band under flag3.
            supList.Add(DataSup.Non);
            supList.Add(DataSup.Non);
            supList.Add(DataSup.Non);
            if (flag2)
            {
                supList.Add(DataSup.Non);
            }
            else if (flag3)
            {
                supList.Add(DataSup.Non);
                supList.Add(DataSup.Non);
            }

            // intervalTime only decides how far the range end is pulled back below.
            double intervalTime = InformationData.GetSamplingCycle; // ミリ秒(1000固定)
            // The start is moved to CalcStartTime on its own calendar date, whatever its time of
            // day.
            startDate = this.TallyDateTime(startDate, 0); // 日付は開始日のうちなのでそのまま使える

            // 開始時刻は00時から23h59ｍ59s999ms、終了時刻は23h59分59s999msと決めているため
            if (startDate.Date == endDate.Date)
            {
                // A single-day request covers exactly one report day. The end is pulled back by
                // StatisticsBaseMinDB milliseconds (-10) when sampling is under 100 ms, and by 100
                // ms otherwise. For example, CalcStartTime 7 on day D with 1000 ms sampling gives
                // endDate D+1 06:59:59.900.
                endDate = startDate.AddDays(1);
                endDate = endDate.AddMilliseconds((intervalTime < 100) ? StatisticsBaseMinDB : -100);
            }
            else
            {
                // For a multi-day request, the end is the report start on the day after endDate's
                // date, pulled back the same way, so the last chosen date is covered in full.
                endDate = this.TallyDateTime(endDate.AddDays(1), 0);
                endDate = endDate.AddMilliseconds((intervalTime < 100) ? StatisticsBaseMinDB : -100);
            }

            // Window sizing repeats Execute, except that the non-MachineData positive-interval
            // test uses > instead of >=. At equality both branches give the same value, so the
            // result matches.
            if (_MachineData)
            {
                if (InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    if ((AddCalcTime * CommonDef.MSecsPerSec) >= InformationData.GetIntervalTime)
                    {
                        AddSamplingTime = InformationData.GetSamplingCycle; // ミリ秒(1000固定)
                    }
                    else
                    {
                        AddSamplingTime = InformationData.GetIntervalTime;
                    }
                }
                else
                {
                    AddSamplingTime = InformationData.GetSamplingCycle;
                }
            }
            else
            {
                if (InformationData.GetIntervalTime > 0)
                {
                    if ((AddCalcTime * CommonDef.MSecsPerSec) > InformationData.GetIntervalTime)
                    {
                        AddSamplingTime = AddCalcTime * CommonDef.MSecsPerSec;
                    }
                    else
                    {
                        AddSamplingTime = InformationData.GetIntervalTime;
                    }
                }
                else
                {
                    if ((AddCalcTime * CommonDef.MSecsPerSec) >= InformationData.GetIntervalTime)
                    {
                        AddSamplingTime = AddCalcTime * CommonDef.MSecsPerSec;
                    }
                    else
                    {
                        AddSamplingTime = InformationData.GetSamplingCycle; // ミリ秒(1000固定)
                    }
                }
            }

            // 開始から終了までの総日数を調べる
            TimeSpan timeSpan = (endDate - startDate);
            // count is the number of report days, rounded up; for example, D 07:00 to D+1
            // 06:59:59.900 is just under one day and gives 1. count2, computed next, is the most
            // slots a day can hold: 86,400,000 ms divided by the window, rounded up. For example,
            // 1000 ms gives 86400 slots, and a 600000 ms interval gives 144.
            dateTime2 = startDate;
            count = (int)Math.Ceiling(timeSpan.TotalDays);

            // 計算間隔より初日間隔を計算
            count2 = (int)Math.Ceiling((8.64E+7 / AddSamplingTime));

            // 翌日の集計開始時刻を計算を行う
            endDate2 = startDate.AddDays(1);
            // dateTime5 is the next report day's start. Slot generation for a day stops once a
            // slot time reaches it.
            dateTime5 = new DateTime(endDate2.Year, endDate2.Month, endDate2.Day, AS60Config.Instance().ReportConfig.CalcStartTime, 0, 0);

            // The record index of the start time is used both to align the first slot and to seek
            // the reader later.
            index = InformationData.GetCurrentIndex(startDate);

            // In MachineData Leq mode, the first slot is put on the recording's own grid:
            // StartDate plus index steps, moved one step further if that point is before
            // startDate. For example, StartDate 06:58:30 with a 60000 ms interval and index 1
            // gives 06:59:30. That precedes 07:00:00, so index 2 gives 07:00:30.
            if (_MachineData && InformationData.MeasurementMode == StoreMeasurementMode.Leq)
            {
                if (InformationData.GetIntervalTime > 0 && InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    dateTime3 = Common.AddDateTimeSampling(InformationData.MachineName, InformationData.StartDate, index * InformationData.GetIntervalTime);
                    if (startDate > dateTime3)
                    {
                        // _Information and InformationData are the same object, so mixing them
                        // here reads the same machine name.
                        dateTime3 = Common.AddDateTimeSampling(_Information.MachineName, InformationData.StartDate, (index + 1) * InformationData.GetIntervalTime);
                    }
                }
                else
                {
                    dateTime3 = Common.AddDateTimeSampling(InformationData.MachineName, InformationData.StartDate, index * InformationData.GetSamplingCycle);
                    if (startDate > dateTime3)
                    {
                        dateTime3 = Common.AddDateTimeSampling(_Information.MachineName, InformationData.StartDate, (index + 1) * InformationData.GetSamplingCycle);
                    }
                }
            }
            else
            {
                // Otherwise the slots start exactly at the normalized start.
                dateTime3 = startDate;
            }

            // 測定機種よりチャンネル情報を設定
            this.PrepareChannelInfo(this._Information.MachineName);

            // Lvx is only a default; the channel loops below assign the kind before each use.
            dataAdditionKind = DataAdditionKind.Lvx;

            // Vibration machines get one placeholder per valid channel and report column. Sound
            // and other machines use the loop in the else branch.
            if (_Information.MachineDisplay == MachineDisplayType.Vibration)
            {
                for (int count3 = 0; count3 < count; count3++)
                {
                    StatisticsDateitem item = new StatisticsDateitem();
                    // DailyDate holds this day's report-day start; later it feeds
                    // AddStatisticsCheck and the day-change test.
                    item.DailyDate = dateTime2;

                    for (int count4 = 0; count4 < count2; count4++)
                    {
                        // 最初のデータを挿入
                        AS60ConversionItem subItem = new AS60ConversionItem();
                        subItem.EventDateTime = dateTime3;
                        // MeasTime MinValue marks the slot as unmeasured until a window result is
                        // written into it.
                        subItem.MeasTime = TimeSpan.MinValue;

                        // The four listed machine types map six indexes through
                        // Common.IndexToVM55ChDak, which uses AppType, to a channel and a data
                        // kind. Only channels that IsVM55ChannelValid accepts get columns.
                        if (_Information.MachineName == MachineType.VM55 || _Information.MachineName == MachineType.VX55RT || _Information.MachineName == MachineType.VM57 || _Information.MachineName == MachineType.VX57RT)
                        {
                            for (int count5 = 0; count5 < 6; count5++)
                            {
                                VibrationChannel enable;
                                Common.IndexToVM55ChDak(count5, AppType, out enable, out dataAdditionKind);
                                if (_Information.IsVM55ChannelValid(enable) == true)
                                {
                                    for (int count6 = 0; count6 < _ItemReportDisplay.Count; count6++)
                                    {
                                        // A DataIndex of 0 ends the ReportDisplay list, and
                                        // entries after it are never used.
                                        if ((int)_ItemReportDisplay[count6].DataIndex == 0)
                                        {
                                            break;
                                        }
                                        subItem.Add(_ItemReportDisplay[count6].DataIndex, dataAdditionKind, float.MinValue);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // X
                            for (int count5 = 0; count5 < 3; count5++)
                            {
                                // Other vibration machines use X, Y and Z, skipping invalid
                                // channels and mapping each valid one to a data kind with
                                // AttributeFreq.
                                if (count5 == 0)
                                {
                                    if (_Information.IsChannelValid(VibrationChannel.X) == false)
                                    {
                                        continue;
                                    }
                                    dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.X, _Information.AttributeFreq);
                                }
                                else if (count5 == 1)
                                {
                                    if (_Information.IsChannelValid(VibrationChannel.Y) == false)
                                    {
                                        continue;
                                    }
                                    dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.Y, _Information.AttributeFreq);
                                }
                                else if (count5 == 2)
                                {
                                    if (_Information.IsChannelValid(VibrationChannel.Z) == false)
                                    {
                                        continue;
                                    }
                                    dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.Z, _Information.AttributeFreq);
                                }

                                for (int count6 = 0; count6 < _ItemReportDisplay.Count; count6++)
                                {
                                    if ((int)_ItemReportDisplay[count6].DataIndex == 0)
                                    {
                                        break;
                                    }
                                    subItem.Add(_ItemReportDisplay[count6].DataIndex, dataAdditionKind, float.MinValue);
                                }
                            }
                        }

                        // Slots advance by one window each. A day's list stops either at count2
                        // slots or when the next slot time reaches the next report-day start, so a
                        // day that begins late has fewer slots.
                        item.AddItem(subItem);

                        // 次の集計時刻をインクリメント
                        dateTime3 = dateTime3.AddMilliseconds(AddSamplingTime);

                        // 次に集計する時刻の時刻が日が変わっていたら、集計を終了！
                        if (dateTime3 >= dateTime5)
                        {
                            break;
                        }
                    }

                    // A day stays invalid until a record is counted in it, and the ItemsDate
                    // property returns only valid days.
                    item.Valid = false;

                    // 時系列格納(この中にある集計リストを日報側に待たす)
                    _ItemsDate.AddItem(item);

                    // 日付をインクリメント
                    if (flag) // 集計開始時刻固定の判定に
                    {
                        // With flag set, the next day's first slot is reset to CalcStartTime on
                        // the date reached. Without it, the grid keeps running from the last slot
                        // plus one window, which matters when the window does not divide the day
                        // evenly.
                        dateTime3 = dateTime3.Date;
                        dateTime3 = dateTime3.AddHours(AS60Config.Instance().ReportConfig.CalcStartTime);
                    }

                    // Both the day boundary and the day date move one day per pass.
                    dateTime5 = dateTime5.AddDays(1);
                    dateTime2 = dateTime2.AddDays(1);
                }
            }
            else
            {
                // Sound branch: the grid is built the same way, with columns chosen per octave
                // index.
                for (int count3 = 0; count3 < count; count3++)
                {
                    StatisticsDateitem item = new StatisticsDateitem();
                    item.DailyDate = dateTime2;

                    for (int count4 = 0; count4 < count2; count4++)
                    {
                        // 最初のデータを挿入
                        AS60ConversionItem subItem = new AS60ConversionItem();
                        subItem.EventDateTime = dateTime3;
                        subItem.MeasTime = TimeSpan.MinValue;

                        for (int count5 = 0; count5 < _ItemReportDisplay.Count; count5++)
                        {
                            if ((int)_ItemReportDisplay[count5].DataIndex == 0)
                            {
                                break;
                            }

                            // flag2 and flag3 keep only columns whose octave index belongs to a
                            // valid sound channel of that family. Other machines add every column
                            // without an octave index.
                            if (flag2)
                            {
                                if (_Information.IsSoundChannelValid(_ItemReportDisplay[count5].OctaveIndex))
                                {
                                    subItem.Add(_ItemReportDisplay[count5].DataIndex, _ItemReportDisplay[count5].OctaveIndex, float.MinValue);
                                }
                            }
                            else if (flag3)
                            {
                                if (_Information.IsSoundChannelValid43RT(_ItemReportDisplay[count5].OctaveIndex))
                                {
                                    subItem.Add(_ItemReportDisplay[count5].DataIndex, _ItemReportDisplay[count5].OctaveIndex, float.MinValue);
                                }
                            }
                            else
                            {
                                subItem.Add(_ItemReportDisplay[count5].DataIndex, float.MinValue);
                            }
                        }
                        // The slot advance and day-boundary stop are the same as in the vibration
                        // branch.
                        item.AddItem(subItem);

                        // 次の集計時刻をインクリメント
                        dateTime3 = dateTime3.AddMilliseconds(AddSamplingTime);

                        // 次に集計する時刻の時刻が日が変わっていたら、集計を終了！
                        if (dateTime3 >= dateTime5)
                        {
                            break;
                        }

                    }

                    item.Valid = false;

                    // 時系列格納(この中にある集計リストを日報側に待たす)
                    _ItemsDate.AddItem(item);

                    // 日付をインクリメント
                    if (flag) // 集計開始時刻固定の判定に
                    {
                        dateTime3 = dateTime3.Date;
                        dateTime3 = dateTime3.AddHours(AS60Config.Instance().ReportConfig.CalcStartTime);
                    }

                    dateTime5 = dateTime5.AddDays(1);
                    dateTime2 = dateTime2.AddDays(1);
                }
            }

            // The file is opened only after the whole grid is built, and a load failure throws
            // before the try block.
            if (!readFile.LoadFromFile(fileName, this._Information.DataItem))
            {
                throw new TallyDataException(TallyError.NotFile);
            }

            // 固有集計処理の初期化
            this.Init();

            try
            {
                // The reader seeks only when the index lies strictly between 0 and DataCount;
                // otherwise reading starts at the first record.
                if ((index > 0) && (index < readFile.DataCount))
                {
                    readFile.SeekPos(index);
                }
                else
                {
                    index = 0;
                }

                // A single CalcStart opens the first window before any record is read.
                CalcStart();

                // count3 is the day and count4 the slot being filled. Both start at 0 and are
                // moved to the first record's position below.
                int count3 = 0;
                int count4 = 0;

                // 集計開始
                while (true)
                {
                    // Progress counts days, so the bar moves once per completed day.
                    this.TallyProcessing(TallyProcessType.Progress, _ItemsDate.Count, count3);
                    // This extra DoEvents runs even without a subscriber, which keeps the UI
                    // responsive during long reads.
                    Application.DoEvents();

                    readItem = readFile.ReadItem();
                    dateTime = readItem.EventDateTime;

                    // 日付が大きいならば退避
                    if (dateTime > endDate)
                    {
                        // The first record past the range stores the open window in its slot
                        // through SetCalcResult, whose first argument is the slot and second the
                        // day, and ends reading.
                        SetCalcResult(count4, count3, supList);
                        break;
                    }
                    // Records before the range are skipped. Reaching end of file first ends
                    // reading with nothing stored.
                    if (dateTime < startDate)
                    {
                        if (readFile.FileEOF())
                        {
                            break;
                        }
                        continue;
                    }
                    // 特別計算開始がフレキシブルな場合
                    if (count4 == 0 && count3 == 0)
                    {
                        // The first in-range record jumps straight to its slot. Whole days from
                        // the grid's first slot give the day, and milliseconds from that day's
                        // first slot divided by the window give the slot. For example, with a grid
                        // from D 07:00:00 and 1000 ms windows, a record at D+1 07:00:05 gives day
                        // 1 and slot 5.
                        timeSpan = dateTime - _ItemsDate[count3][count4].EventDateTime;
                        count3 = (int)timeSpan.TotalDays;
                        timeSpan = dateTime - _ItemsDate[count3][0].EventDateTime;
                        count4 = (int)(timeSpan.TotalMilliseconds / AddSamplingTime);
                        dateTime2 = dateTime2.AddDays(count3);
                    }

                    // The slot runs from its own start to one window later, adjusted by
                    // Common.AddEndDateTime.
                    dateTime3 = _ItemsDate[count3][count4].EventDateTime;
                    endDate2 = _ItemsDate[count3][count4].EventDateTime;

                    endDate2 = endDate2.AddMilliseconds(AddSamplingTime);
                    endDate2 = Common.AddEndDateTime(endDate2);

                    // 集計タイミング（ここに読んだデータがない場合も考慮）
                    if (dateTime3 <= dateTime && dateTime <= endDate2 && readItem.MeasTime.TotalMilliseconds > 0)
                    {
                        // Only records inside the slot with positive measured time are counted;
                        // the MeasTime test is repeated here as well.
                        timeSpan = readItem.MeasTime;
                        if (timeSpan.TotalMilliseconds > 0)
                        {
                            // 日報用間隔クリアの集計を標準偏差以外の集計を行う
                            if (AddStatisticsCheck(_ItemsDate[count3].DailyDate, dateTime))
                            {
                                // ユーザー用の集計を行う！(パワー計算を行う)
                                SetStatisticsData(readItem);
                                // The day becomes valid as soon as one record passes
                                // AddStatisticsCheck.
                                _ItemsDate[count3].Valid = true;

                                if ((readItem.Supplement & DataSup.NoData) != DataSup.NoData)
                                {
                                    // 各データチェック(帯域グラフのみに影響する)
                                    if (_Information.InvalidList.IsExist(dateTime))
                                    {
                                        // The supplement rules follow Execute: Invalid blocks the
                                        // over/under checks, and sound and vibration channels
                                        // share slots 1 to 3.
                                        supList[0] |= DataSup.Invalid;
                                    }
                                    else
                                    {
                                        if (_Information.OverDataList.IsExist(dateTime))
                                        {
                                            supList[0] |= DataSup.Over;
                                        }
                                        if (_Information.UnderDataList.IsExist(dateTime))
                                        {
                                            supList[0] |= DataSup.Under;
                                        }

                                        if ((this._VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                                        {
                                            if (_Information.OverDataVibrationList(VibrationChannel.Y).IsExist(dateTime))
                                            {
                                                supList[1] |= DataSup.Over;
                                            }
                                            if (_Information.UnderDataVibrationList(VibrationChannel.Y).IsExist(dateTime))
                                            {
                                                supList[1] |= DataSup.Under;
                                            }
                                        }
                                        if ((this._VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                                        {
                                            if (_Information.OverDataVibrationList(VibrationChannel.Z).IsExist(dateTime))
                                            {
                                                supList[2] |= DataSup.Over;
                                            }
                                            if (_Information.UnderDataVibrationList(VibrationChannel.Z).IsExist(dateTime))
                                            {
                                                supList[2] |= DataSup.Under;
                                            }
                                        }
                                        // flag2 sound sub-channels share slots 1 to 3 with
                                        // vibration Y and Z.
                                        if (flag2)
                                        {
                                            if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannel.Sub1).IsExist(dateTime))
                                                {
                                                    supList[1] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannel.Sub1).IsExist(dateTime))
                                                {
                                                    supList[1] |= DataSup.Under;
                                                }
                                            }
                                            if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannel.Sub2).IsExist(dateTime))
                                                {
                                                    supList[2] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannel.Sub2).IsExist(dateTime))
                                                {
                                                    supList[2] |= DataSup.Under;
                                                }
                                            }
                                            if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannel.Sub3).IsExist(dateTime))
                                                {
                                                    supList[3] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannel.Sub3).IsExist(dateTime))
                                                {
                                                    supList[3] |= DataSup.Under;
                                                }
                                            }
                                        }
                                        else if (flag3)
                                        {
                                            if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannelRT.Sub1).IsExist(dateTime))
                                                {
                                                    supList[1] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannelRT.Sub1).IsExist(dateTime))
                                                {
                                                    supList[1] |= DataSup.Under;
                                                }
                                            }
                                            if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannelRT.Sub2).IsExist(dateTime))
                                                {
                                                    supList[2] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannelRT.Sub2).IsExist(dateTime))
                                                {
                                                    supList[2] |= DataSup.Under;
                                                }
                                            }
                                            if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannelRT.Sub3).IsExist(dateTime))
                                                {
                                                    supList[3] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannelRT.Sub3).IsExist(dateTime))
                                                {
                                                    supList[3] |= DataSup.Under;
                                                }
                                            }
                                            // Band is checked for over only.
                                            if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannelRT.Band).IsExist(dateTime))
                                                {
                                                    supList[4] |= DataSup.Over;
                                                }
                                            }
                                        }
                                    }

                                }
                            }

                            // 次の集計時刻設定
                            if (InformationData.GetIntervalTime > 0 && InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                            {
                                // The next expected record time follows the same interval or
                                // sampling-cycle rule as Execute.
                                nextEventDateTime = Common.AddDateTimeSampling(InformationData.MachineName, dateTime, InformationData.GetIntervalTime);
                            }
                            else
                            {
                                nextEventDateTime = Common.AddDateTimeSampling(InformationData.MachineName, dateTime, InformationData.GetSamplingCycle);
                            }

                            // 集計が次のデータの計算に入ってしまったらデータをクリア
                            if (endDate2 < nextEventDateTime)
                            {
                                AS60ConversionItem endItem;
                                // When the next record lies past the slot end, the slot is filled.
                                // Supplements and MeasurementTime are written, then each CalcEnd
                                // value is copied into the placeholder with the same index.
                                endItem = CalcEnd();
                                _ItemsDate[count3][count4].Supplement = supList[0];

                                if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                                {
                                    _ItemsDate[count3][count4].VibrationSupplement[1] = supList[1];
                                }
                                if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                                {
                                    _ItemsDate[count3][count4].VibrationSupplement[2] = supList[2];
                                }

                                if (flag2)
                                {
                                    if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                                    {
                                        _ItemsDate[count3][count4].VibrationSupplement[1] = supList[1];
                                    }
                                    if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                                    {
                                        _ItemsDate[count3][count4].VibrationSupplement[2] = supList[2];
                                    }
                                    if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                                    {
                                        _ItemsDate[count3][count4].VibrationSupplement[3] = supList[3];
                                    }
                                }
                                else if (flag3)
                                {
                                    if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                                    {
                                        _ItemsDate[count3][count4].VibrationSupplement[1] = supList[1];
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                                    {
                                        _ItemsDate[count3][count4].VibrationSupplement[2] = supList[2];
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                                    {
                                        _ItemsDate[count3][count4].VibrationSupplement[3] = supList[3];
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                                    {
                                        _ItemsDate[count3][count4].VibrationSupplement[4] = supList[4];
                                    }
                                }

                                // The base MeasurementTime total becomes the slot's MeasTime, or
                                // TimeSpan.MinValue when nothing was measured.
                                if (MeasurementTime.TotalMilliseconds > 0)
                                {
                                    _ItemsDate[count3][count4].MeasTime = MeasurementTime;
                                }
                                else
                                {
                                    _ItemsDate[count3][count4].MeasTime = TimeSpan.MinValue;
                                }

                                // CalcItems is walked up to the first item with Index 0. Vibration
                                // and both sound families write with the octave; other machines
                                // write by index only.
                                foreach (AS60ConversionItems item2 in endItem.CalcItems)
                                {
                                    if ((int)item2.Index == 0)
                                    {
                                        break;
                                    }
                                    if (_Information.MachineDisplay == MachineDisplayType.Vibration)
                                    {
                                        _ItemsDate[count3][count4].SetCalcItems(item2.Index, item2.Octave, item2.Value);

                                    }
                                    else if (flag2)
                                    {
                                        _ItemsDate[count3][count4].SetCalcItems(item2.Index, item2.Octave, item2.Value);
                                    }
                                    else if (flag3)
                                    {
                                        _ItemsDate[count3][count4].SetCalcItems(item2.Index, item2.Octave, item2.Value);
                                    }
                                    else
                                    {
                                        _ItemsDate[count3][count4].SetCalcItems(item2.Index, item2.Value);
                                    }
                                }

                                // Within a day the slot simply moves on. At the last slot, the day
                                // ends if the next expected record reaches the next report start:
                                // the pointer moves to the next day's first slot and _Items is
                                // cleared. Otherwise count4 is incremented.
                                if (_ItemsDate[count3].Count - 1 > count4)
                                {
                                    ++count4;
                                }
                                else
                                {
                                    // endDate2 and dateTime5 are reused as scratch values to
                                    // rebuild the next report-day start from DailyDate.
                                    endDate2 = _ItemsDate[count3].DailyDate;
                                    dateTime5 = endDate2.AddDays(1);
                                    dateTime5 = new DateTime(dateTime5.Year, dateTime5.Month, dateTime5.Day, AS60Config.Instance().ReportConfig.CalcStartTime, 0, 0);
                                    if (nextEventDateTime >= dateTime5)
                                    {
                                        _Items.Clear();
                                        count4 = 0;
                                        ++count3;
                                    }
                                    else
                                    {
                                        ++count4;
                                    }
                                }

                                // The next window starts empty, and supplements are cleared for
                                // each existing slot.
                                CalcStart();

                                supList[0] = DataSup.Non;
                                supList[1] = DataSup.Non;
                                supList[2] = DataSup.Non;
                                if (flag2)
                                {
                                    supList[3] = DataSup.Non;
                                }
                                else if (flag3)
                                {
                                    supList[3] = DataSup.Non;
                                    supList[4] = DataSup.Non;
                                }
                            }
                        }
                    }
                    else if (dateTime3 <= dateTime && dateTime <= endDate2)
                    {
                        // A record in the slot with no measured time is not counted. It can still
                        // close the slot when the next expected record lies past the slot end, so
                        // the slot receives whatever the window accumulated.
                        timeSpan = readItem.MeasTime;
                        if (timeSpan.TotalMilliseconds <= 0)
                        {
                            //------------------------------------
                            // 次の集計時刻設定
                            if (InformationData.GetIntervalTime > 0 && InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                            {
                                nextEventDateTime = Common.AddDateTimeSampling(InformationData.MachineName, dateTime, InformationData.GetIntervalTime);
                            }
                            else
                            {
                                nextEventDateTime = Common.AddDateTimeSampling(InformationData.MachineName, dateTime, InformationData.GetSamplingCycle);
                            }

                            // 集計が次のデータの計算に入ってしまったらデータをクリア
                            if (endDate2 < nextEventDateTime)
                            {
                                AS60ConversionItem endItem;
                                endItem = CalcEnd();
                                _ItemsDate[count3][count4].Supplement = supList[0];

                                if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                                {
                                    _ItemsDate[count3][count4].VibrationSupplement[1] = supList[1];
                                }
                                if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                                {
                                    _ItemsDate[count3][count4].VibrationSupplement[2] = supList[2];
                                }

                                if (flag2)
                                {
                                    if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                                    {
                                        _ItemsDate[count3][count4].VibrationSupplement[1] = supList[1];
                                    }
                                    if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                                    {
                                        _ItemsDate[count3][count4].VibrationSupplement[2] = supList[2];
                                    }
                                    if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                                    {
                                        _ItemsDate[count3][count4].VibrationSupplement[3] = supList[3];
                                    }
                                }
                                else if (flag3)
                                {
                                    if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                                    {
                                        _ItemsDate[count3][count4].VibrationSupplement[1] = supList[1];
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                                    {
                                        _ItemsDate[count3][count4].VibrationSupplement[2] = supList[2];
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                                    {
                                        _ItemsDate[count3][count4].VibrationSupplement[3] = supList[3];
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                                    {
                                        _ItemsDate[count3][count4].VibrationSupplement[4] = supList[4];
                                    }
                                }

                                // This is the same fill sequence as above, storing supplements,
                                // measured time and values for the slot.
                                if (MeasurementTime.TotalMilliseconds > 0)
                                {
                                    _ItemsDate[count3][count4].MeasTime = MeasurementTime;
                                }
                                else
                                {
                                    _ItemsDate[count3][count4].MeasTime = TimeSpan.MinValue;
                                }

                                foreach (AS60ConversionItems item2 in endItem.CalcItems)
                                {
                                    if ((int)item2.Index == 0)
                                    {
                                        break;
                                    }
                                    if (_Information.MachineDisplay == MachineDisplayType.Vibration)
                                    {
                                        _ItemsDate[count3][count4].SetCalcItems(item2.Index, item2.Octave, item2.Value);

                                    }
                                    else if (flag2)
                                    {
                                        _ItemsDate[count3][count4].SetCalcItems(item2.Index, item2.Octave, item2.Value);
                                    }
                                    else if (flag3)
                                    {
                                        _ItemsDate[count3][count4].SetCalcItems(item2.Index, item2.Octave, item2.Value);
                                    }
                                    else
                                    {
                                        _ItemsDate[count3][count4].SetCalcItems(item2.Index, item2.Value);
                                    }
                                }

                                // The slot and day advance exactly as in the counted-record
                                // branch.
                                if (_ItemsDate[count3].Count - 1 > count4)
                                {
                                    ++count4;
                                }
                                else
                                {
                                    endDate2 = _ItemsDate[count3].DailyDate;
                                    dateTime5 = endDate2.AddDays(1);
                                    dateTime5 = new DateTime(dateTime5.Year, dateTime5.Month, dateTime5.Day, AS60Config.Instance().ReportConfig.CalcStartTime, 0, 0);
                                    if (nextEventDateTime >= dateTime5)
                                    {
                                        _Items.Clear();
                                        count4 = 0;
                                        ++count3;
                                    }
                                    else
                                    {
                                        ++count4;
                                    }
                                }

                                CalcStart();

                                supList[0] = DataSup.Non;
                                supList[1] = DataSup.Non;
                                supList[2] = DataSup.Non;
                                if (flag2)
                                {
                                    supList[3] = DataSup.Non;
                                }
                                else if (flag3)
                                {
                                    supList[3] = DataSup.Non;
                                    supList[4] = DataSup.Non;
                                }
                            }
                        }
                    }
                    else
                    {
                        //------------------------------------
                        // 次の集計時刻設定
                        //<<<次の集計が１ｓとは限らない>>>
                        if (InformationData.GetIntervalTime > 0)
                        {
                            // A record outside the slot only moves the slot pointer, and only when
                            // its next expected record lies past the slot end. This step uses the
                            // interval whenever it is positive, without the Leq check used in the
                            // other branches.
                            nextEventDateTime = Common.AddDateTimeSampling(InformationData.MachineName, dateTime, InformationData.GetIntervalTime);
                        }
                        else
                        {
                            nextEventDateTime = Common.AddDateTimeSampling(InformationData.MachineName, dateTime, InformationData.GetSamplingCycle);
                        }

                        if (endDate2 < nextEventDateTime)
                        {
                            // At the day's last slot the pointer moves to the next day's first
                            // slot. No result is written for a skipped slot, so its placeholder
                            // remains.
                            if (count4 == (_ItemsDate[count3].Count - 1))
                            {
                                count4 = 0;
                                ++count3;
                            }
                            else
                            {
                                ++count4;
                            }
                        }
                    }

                    // Reading continues while days and records remain. At end of file, the open
                    // window is written into the current slot before the loop ends.
                    if (count3 < count)
                    {
                        if (readFile.FileEOF() == false)
                        {
                            // 次のデータを取得する
                            continue;
                        }

                        AS60ConversionItem endItem;
                        endItem = CalcEnd();
                        _ItemsDate[count3][count4].Supplement = supList[0];

                        if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                        {
                            _ItemsDate[count3][count4].VibrationSupplement[1] = supList[1];
                        }
                        if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                        {
                            _ItemsDate[count3][count4].VibrationSupplement[2] = supList[2];
                        }

                        // At end of file, the sound sub-channel supplements fill the current slot
                        // with the same steps as a normal close, but the slot pointer does not
                        // advance.
                        if (flag2)
                        {
                            if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                            {
                                _ItemsDate[count3][count4].VibrationSupplement[1] = supList[1];
                            }
                            if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                            {
                                _ItemsDate[count3][count4].VibrationSupplement[2] = supList[2];
                            }
                            if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                            {
                                _ItemsDate[count3][count4].VibrationSupplement[3] = supList[3];
                            }
                        }
                        else if (flag3)
                        {
                            if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                            {
                                _ItemsDate[count3][count4].VibrationSupplement[1] = supList[1];
                            }
                            if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                            {
                                _ItemsDate[count3][count4].VibrationSupplement[2] = supList[2];
                            }
                            if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                            {
                                _ItemsDate[count3][count4].VibrationSupplement[3] = supList[3];
                            }
                            if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                            {
                                _ItemsDate[count3][count4].VibrationSupplement[4] = supList[4];
                            }
                        }

                        // MeasTime follows the base total, as in the close branches.
                        if (MeasurementTime.TotalMilliseconds > 0)
                        {
                            _ItemsDate[count3][count4].MeasTime = MeasurementTime;
                        }
                        else
                        {
                            _ItemsDate[count3][count4].MeasTime = TimeSpan.MinValue;
                        }

                        foreach (AS60ConversionItems item2 in endItem.CalcItems)
                        {
                            if ((int)item2.Index == 0)
                            {
                                break;
                            }
                            if (_Information.MachineDisplay == MachineDisplayType.Vibration)
                            {
                                _ItemsDate[count3][count4].SetCalcItems(item2.Index, item2.Octave, item2.Value);

                            }
                            else if (flag2)
                            {
                                _ItemsDate[count3][count4].SetCalcItems(item2.Index, item2.Octave, item2.Value);
                            }
                            else if (flag3)
                            {
                                _ItemsDate[count3][count4].SetCalcItems(item2.Index, item2.Octave, item2.Value);
                            }
                            else
                            {
                                _ItemsDate[count3][count4].SetCalcItems(item2.Index, item2.Value);
                            }
                        }
                    }
                    // Reached when the days run out or after the end-of-file store; both end the
                    // read loop.
                    break;
                }
            }
            finally
            {
                // The finally block reports 100 percent and closes the reader, whether the loop
                // ended normally, by cancel or by error.
                this.TallyProcessing(TallyProcessType.Progress, 100, 100);
                readFile.Close();
            }
        }
        /// <summary>
        /// 集計計算
        /// </summary>
        /// <param name="Index">インデックス</param>
        /// <param name="DayIndex">日数インデックス</param>
        /// <param name="SetDataSup">補足情報</param>
        private void SetCalcResult(int Index, int DayIndex, List<DataSup> SetDataSup)
        {
            // Writes the open window's CalcEnd result, supplements and measured time into
            // _ItemsDate[DayIndex][Index]. The parameter order is slot then day, and the caller in
            // ExecuteDaily passes count4 and count3.
            AS60ConversionItem endItem;
            // Here flag is the flag2 family test and flag2 is the flag3 test used elsewhere.
            bool flag = Common.IsNL43Series(this._Information.MachineName);
            bool flag2 = Common.IsNX43RT63RT(this._Information.MachineName);

            endItem = this.CalcEnd();
            _ItemsDate[DayIndex][Index].Supplement = SetDataSup[0];
            if ((this._VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
            {
                _ItemsDate[DayIndex][Index].VibrationSupplement[1] = SetDataSup[1];
            }
            if ((this._VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
            {
                _ItemsDate[DayIndex][Index].VibrationSupplement[2] = SetDataSup[2];
            }

            // Sound sub-channel supplements overwrite indexes 1 to 3, plus Band at index 4 for the
            // RT family, as in ExecuteDaily.
            if (flag)
            {
                if ((SoundChannel.Sub1 & _SoundChannel) == SoundChannel.Sub1)
                {
                    _ItemsDate[DayIndex][Index].VibrationSupplement[1] = SetDataSup[1];
                }
                if ((SoundChannel.Sub2 & _SoundChannel) == SoundChannel.Sub2)
                {
                    _ItemsDate[DayIndex][Index].VibrationSupplement[2] = SetDataSup[2];
                }
                if ((SoundChannel.Sub3 & _SoundChannel) == SoundChannel.Sub3)
                {
                    _ItemsDate[DayIndex][Index].VibrationSupplement[3] = SetDataSup[3];
                }
            }
            else if (flag2)
            {
                if ((SoundChannelRT.Sub1 & _SoundChannelRT) == SoundChannelRT.Sub1)
                {
                    _ItemsDate[DayIndex][Index].VibrationSupplement[1] = SetDataSup[1];
                }
                if ((SoundChannelRT.Sub2 & _SoundChannelRT) == SoundChannelRT.Sub2)
                {
                    _ItemsDate[DayIndex][Index].VibrationSupplement[2] = SetDataSup[2];
                }
                if ((SoundChannelRT.Sub3 & _SoundChannelRT) == SoundChannelRT.Sub3)
                {
                    _ItemsDate[DayIndex][Index].VibrationSupplement[3] = SetDataSup[3];
                }
                if ((SoundChannelRT.Band & _SoundChannelRT) == SoundChannelRT.Band)
                {
                    _ItemsDate[DayIndex][Index].VibrationSupplement[4] = SetDataSup[4];
                }
            }

            // The measured time comes from the base total; when nothing was measured,
            // TimeSpan.MinValue is stored.
            if (this.MeasurementTime.TotalMilliseconds > 0)
            {
                _ItemsDate[DayIndex][Index].MeasTime = this.MeasurementTime;
            }
            else
            {
                _ItemsDate[DayIndex][Index].MeasTime = TimeSpan.MinValue;
            }

            // Values stop at the first CalcItems entry with Index 0.
            foreach (AS60ConversionItems item2 in endItem.CalcItems)
            {
                if ((int)item2.Index == 0)
                {
                    break;
                }

                if (_Information.MachineDisplay == MachineDisplayType.Vibration)
                {
                    _ItemsDate[DayIndex][Index].SetCalcItems(item2.Index, item2.Octave, item2.Value);

                }
                else if (flag)
                {
                    _ItemsDate[DayIndex][Index].SetCalcItems(item2.Index, item2.Octave, item2.Value);
                }
                else if (flag2)
                {
                    _ItemsDate[DayIndex][Index].SetCalcItems(item2.Index, item2.Octave, item2.Value);
                }
                else
                {
                    _ItemsDate[DayIndex][Index].SetCalcItems(item2.Index, item2.Value);
                }
            }
        }


        /// <summary>
        /// 集計処理を行います
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="fileName"></param>
        public virtual void ExecuteArbitrarily(DateTime startDate, DateTime endDate, string fileName)
        {
            // Tallies one period from startDate to endDate into _Items, usually as a single
            // result. Records from the aligned start dateTime2 are fed to SetStatisticsData until
            // a record passes endDate or the file ends, and then CalcEnd is stored once. The first
            // and last accepted record times go to SelectStartDate and SelectEndDate. When no
            // result was produced, a placeholder item with float.MinValue values is added so
            // _Items is not left empty.
            DateTime dateTime;
            AS60ConversionItem readItem, endItem;
            List<DataSup> supList = new List<DataSup>();
            bool flag2 = Common.IsNL43Series(this._Information.MachineName);
            bool flag3 = Common.IsNX43RT63RT(this._Information.MachineName);
            AS60ConversionReadFile readFile = new AS60ConversionReadFile();

            long index;
            DateTime dateTime2;
            double AddSamplingTime;

            // Here the file is opened before the channel setup, so a missing file throws before
            // PrepareChannelInfo and Init run.
            if (!readFile.LoadFromFile(fileName, this._Information.DataItem))
            {
                throw new TallyDataException(TallyError.NotFile);
            }

            // Supplement slots are sized by machine family as in the other variants.
            supList.Add(DataSup.Non);
            supList.Add(DataSup.Non);
            supList.Add(DataSup.Non);
            if (flag2)
            {
                supList.Add(DataSup.Non);
            }
            else if (flag3)
            {
                supList.Add(DataSup.Non);
                supList.Add(DataSup.Non);
            }

            // 測定機種よりチャンネル情報を設定
            this.PrepareChannelInfo(this._Information.MachineName);

            // 固有集計処理の初期化
            this.Init();

            try
            {
                // AddSamplingTime here is the spacing of one stored record: the interval in Leq
                // mode with a positive interval, and the sampling cycle otherwise. It places the
                // start on the record grid and scales the progress total.
                if (_Information.GetIntervalTime > 0 && _Information.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    AddSamplingTime = _Information.GetIntervalTime;
                }
                else
                {
                    AddSamplingTime = _Information.GetSamplingCycle;
                }

                // 開始日が間隔の一致の時間よりわずかに小さい場合はその間隔のものも集計に加える
                dateTime2 = startDate;
                // For SXA1RT in Leq mode with interval segments, the index comes from
                // GetSXA1RTIndex. A start that lies inside the segment list but yields a negative
                // index is placed on index 0.
                if (_Information.MachineName == MachineType.SXA1RT && _Information.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    if (_Information.SXA1IntervalList.Count > 0)
                    {
                        // 切り替わるデータを配置(この時点で対象のdateTimeが見つかる)
                        index = _Information.GetSXA1RTIndex(startDate, true);

                        // もしＳＸＡ１ＲＴのリストの開始日時が指定範囲の開始日以降で、
                        // 間隔インデックス列が該当した時は、間隔の0インデックスに割り振る処理
                        if ((_Information.SXA1IntervalList.IsExist(startDate)) && (index < 0))
                        {
                            index = 0;
                        }
                    }
                    else
                    {
                        index = InformationData.GetCurrentIndex(startDate);
                    }
                }
                else
                {
                    // Other machines take the index from GetCurrentIndex, as the other Execute
                    // variants do.
                    index = InformationData.GetCurrentIndex(startDate);
                }

                // 開始と終了の時間指定

                DateTime tempStartDate, tempEndDate;
                SupDataItem SetDataItem;
                TimeSpan offset;
                long sxaIndex;

                // The start alignment below is skipped only for SXA1RT in Leq mode with a positive
                // interval and a SamplingCycle other than the text "Off". In that case dateTime2
                // stays at startDate.
                if (!((_Information.MachineName == MachineType.SXA1RT) && (_Information.MeasurementMode == StoreMeasurementMode.Leq) && (_Information.GetIntervalTime > 0) && (_Information.SamplingCycle != "Off")))
                {
                    if (_Information.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        // For SXA1RT with segments, IsExistSXA1Data reporting equal start and end
                        // means the start falls normally on the grid. It is then moved to the
                        // index's grid time plus the IsInvalidTime offset. Otherwise the start
                        // sits on a segment switch and is moved to that segment's end.
                        if ((_Information.MachineName == MachineType.SXA1RT) && (_Information.SXA1IntervalList.Count > 0))
                        {
                            // 前半の処理↓
                            index = _Information.GetSXA1RTIndex(startDate, true);

                            dateTime2 = startDate;
                            Common.StringTimeDoubleParse(_Information.TimeSetting);

                            // 開始が間隔切り替わり接続のところにある場合は間隔の
                            // 終了時刻に再設定する
                            SetDataItem = _Information.SXA1IntervalList.IsExistSXA1Data(startDate, AddSamplingTime);
                            offset = _Information.SXA1IntervalList.IsInvalidTime(startDate, AddSamplingTime);
                            if (SetDataItem.StartDate == SetDataItem.EndDate)
                            {
                                // 正常に該当！
                                sxaIndex = _Information.GetSXA1RTIndex(startDate);
                                dateTime = Common.AddDateTimeSampling(_Information.MachineName, _Information.StartDate, index * AddSamplingTime);
                                tempStartDate = dateTime.AddMilliseconds(offset.TotalMilliseconds);
                                dateTime2 = tempStartDate;
                            }
                            else
                            {
                                dateTime2 = SetDataItem.EndDate;
                            }


                            // The end side is resolved the same way into tempEndDate.
                            SetDataItem = _Information.SXA1IntervalList.IsExistSXA1Data(endDate, AddSamplingTime);
                            offset = _Information.SXA1IntervalList.IsInvalidTime(endDate, AddSamplingTime);
                            if (SetDataItem.StartDate == SetDataItem.EndDate)
                            {
                                sxaIndex = _Information.GetSXA1RTIndex(endDate, true);
                                dateTime = Common.AddDateTimeSampling(_Information.MachineName, _Information.StartDate, sxaIndex * AddSamplingTime);
                                tempStartDate = dateTime.AddMilliseconds(offset.TotalMilliseconds);

                                tempEndDate = tempStartDate.AddMilliseconds(AddSamplingTime);
                            }
                            else
                            {
                                tempEndDate = SetDataItem.StartDate;
                            }
                        }
                        else
                        {
                            //<<<次の集計が１ｓとは限らない>>>
                            dateTime2 = Common.AddDateTimeSampling(_Information.MachineName, _Information.StartDate, index * AddSamplingTime);
                            // The start is put on the record grid at index steps from the
                            // recording start, and the next index is used if startDate lies beyond
                            // that grid time plus one sampling cycle. For example, StartDate
                            // 06:00:00, a 60000 ms step and index 3 give 06:03:00. With a 1000 ms
                            // cycle, a startDate of 06:03:30 lies past 06:03:01, so index 4 gives
                            // 06:04:00.
                            tempEndDate = Common.AddDateTimeSampling(_Information.MachineName, dateTime2, _Information.GetSamplingCycle);

                            // 集計する終了日が見つけた途中のインデックス開始の範囲の場合は、間違っているため次のインデックスへ加算する
                            if (startDate > tempEndDate)
                            {
                                ++index;
                                //<<<次の集計が１ｓとは限らない>>>
                                dateTime2 = Common.AddDateTimeSampling(_Information.MachineName, _Information.StartDate, index * AddSamplingTime);
                            }
                        }
                    }
                }

                // The reader seeks only for a positive index; with zero or a negative index,
                // reading starts at the first record.
                if (index > 0)
                {
                    // 集計開始インデックスストリーム開始
                    readFile.SeekPos(index);
                }

                // This branch handles a period with no data: a negative index with endDate before
                // the recording start, or an index past the record count. A placeholder result
                // with float.MinValue values is added and the method returns. StartDateTime is not
                // set in this method, so its stamp is whatever an earlier run left, or the default
                // DateTime.
                if (((index < 0) && (endDate < InformationData.StartDate)) || (index > readFile.DataCount))
                {
                    AS60ConversionItem subItem = new AS60ConversionItem();
                    subItem.EventDateTime = StartDateTime;
                    subItem.Supplement = supList[0];

                    if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                    {
                        subItem.VibrationSupplement[1] = supList[1];
                    }
                    if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                    {
                        subItem.VibrationSupplement[2] = supList[2];
                    }
                    if (flag2)
                    {
                        if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                        {
                            subItem.VibrationSupplement[1] = supList[1];
                        }
                        if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                        {
                            subItem.VibrationSupplement[2] = supList[2];
                        }
                        if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                        {
                            subItem.VibrationSupplement[3] = supList[3];
                        }
                    }
                    else if (flag3)
                    {
                        if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                        {
                            subItem.VibrationSupplement[1] = supList[1];
                        }
                        if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                        {
                            subItem.VibrationSupplement[2] = supList[2];
                        }
                        if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                        {
                            subItem.VibrationSupplement[3] = supList[3];
                        }
                        if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                        {
                            subItem.VibrationSupplement[4] = supList[4];
                        }
                    }

                    // The placeholders use the ReportDisplay property, which is the same list as
                    // _ItemReportDisplay, and the index-only Add overload, stopping at DataIndex
                    // 0.
                    for (int count = 0; count < this.ReportDisplay.Count; count++)
                    {
                        if ((int)this.ReportDisplay[count].DataIndex == 0)
                        {
                            break;
                        }
                        subItem.Add(this.ReportDisplay[count].DataIndex, float.MinValue);
                    }
                    this._Items.AddItem(subItem);
                    // Returning here still runs the finally, so the reader is closed; CalcStart is
                    // never called on this path.
                    return;
                }

                // 集計開始
                CalcStart();

                // 集計開始時間に達していて、終了時間に達していないもの
                TimeSpan timeSpan;
                int progressTotal;
                // The progress total is the number of record steps in the period. DA40Viewer
                // divides Ticks instead of milliseconds, and a tick is 1/10,000 ms, so its total
                // is 10,000 times larger. For example, one hour with 1000 ms steps gives 3600, or
                // 36,000,000 from ticks.
                if (_Information.MachineName == MachineType.DA40Viewer)
                {
                    // なぜかshort型のoverflowが発生する...原因不明
                    timeSpan = (endDate - dateTime2);
                    progressTotal = (int)Math.Ceiling(timeSpan.Ticks / AddSamplingTime);
                }
                else
                {
                    timeSpan = (endDate - dateTime2);
                    progressTotal = (int)Math.Ceiling(timeSpan.TotalMilliseconds / AddSamplingTime);
                }

                // The loop starts at the computed index, which may be negative. Such passes only
                // report progress and read nothing until idx reaches 0, and reading then begins at
                // the first record.
                for (long idx = index; idx < readFile.DataCount; idx++)
                {
                    // Progress counts passes since the start index against progressTotal, and
                    // TallyProcessing caps it at 100 percent.
                    this.TallyProcessing(TallyProcessType.Progress, progressTotal, idx - index);
                    if (idx >= 0)
                    {
                        readItem = readFile.ReadItem();
                        dateTime = readItem.EventDateTime;

                        // Records before the aligned start are read and dropped.
                        if (dateTime2 <= dateTime)
                        {
                            // The first record past endDate closes the period. Its result gets
                            // StartDateTime and the gathered supplements, is added once, and
                            // reading stops.
                            if (endDate < dateTime)
                            {
                                endItem = CalcEnd();
                                endItem.EventDateTime = StartDateTime;
                                endItem.Supplement = supList[0];

                                if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                                {
                                    endItem.VibrationSupplement[1] = supList[1];
                                }
                                if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                                {
                                    endItem.VibrationSupplement[2] = supList[2];
                                }
                                if (flag2)
                                {
                                    if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                                    {
                                        endItem.VibrationSupplement[1] = supList[1];
                                    }
                                    if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                                    {
                                        endItem.VibrationSupplement[2] = supList[2];
                                    }
                                    if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                                    {
                                        endItem.VibrationSupplement[3] = supList[3];
                                    }
                                }
                                else if (flag3)
                                {
                                    if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                                    {
                                        endItem.VibrationSupplement[1] = supList[1];
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                                    {
                                        endItem.VibrationSupplement[2] = supList[2];
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                                    {
                                        endItem.VibrationSupplement[3] = supList[3];
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                                    {
                                        endItem.VibrationSupplement[4] = supList[4];
                                    }
                                }
                                this._Items.AddItem(endItem);
                                break;
                            }
                            else
                            {
                                // Records inside the period are accumulated, and their supplement
                                // flags are OR-ed in by the same rules as in Execute.
                                this.SetStatisticsData(readItem);

                                if ((readItem.Supplement & DataSup.NoData) != DataSup.NoData)
                                {
                                    // 各データチェック
                                    if (_Information.InvalidList.IsExist(dateTime))
                                    {
                                        supList[0] |= DataSup.Invalid;
                                    }
                                    else
                                    {
                                        if (_Information.OverDataList.IsExist(dateTime))
                                        {
                                            supList[0] |= DataSup.Over;
                                        }
                                        if (_Information.UnderDataList.IsExist(dateTime))
                                        {
                                            supList[0] |= DataSup.Under;
                                        }

                                        if ((this._VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                                        {
                                            if (_Information.OverDataVibrationList(VibrationChannel.Y).IsExist(dateTime))
                                            {
                                                supList[1] |= DataSup.Over;
                                            }
                                            if (_Information.UnderDataVibrationList(VibrationChannel.Y).IsExist(dateTime))
                                            {
                                                supList[1] |= DataSup.Under;
                                            }
                                        }
                                        if ((this._VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                                        {
                                            if (_Information.OverDataVibrationList(VibrationChannel.Z).IsExist(dateTime))
                                            {
                                                supList[2] |= DataSup.Over;
                                            }
                                            if (_Information.UnderDataVibrationList(VibrationChannel.Z).IsExist(dateTime))
                                            {
                                                supList[2] |= DataSup.Under;
                                            }
                                        }
                                        // Sound sub-channel flags use slots 1 to 3, plus slot 4
                                        // for Band under flag3, as in Execute.
                                        if (flag2)
                                        {
                                            if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannel.Sub1).IsExist(dateTime))
                                                {
                                                    supList[1] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannel.Sub1).IsExist(dateTime))
                                                {
                                                    supList[1] |= DataSup.Under;
                                                }
                                            }
                                            if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannel.Sub2).IsExist(dateTime))
                                                {
                                                    supList[2] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannel.Sub2).IsExist(dateTime))
                                                {
                                                    supList[2] |= DataSup.Under;
                                                }
                                            }
                                            if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannel.Sub3).IsExist(dateTime))
                                                {
                                                    supList[3] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannel.Sub3).IsExist(dateTime))
                                                {
                                                    supList[3] |= DataSup.Under;
                                                }
                                            }
                                        }
                                        else if (flag3)
                                        {
                                            if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannelRT.Sub1).IsExist(dateTime))
                                                {
                                                    supList[1] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannelRT.Sub1).IsExist(dateTime))
                                                {
                                                    supList[1] |= DataSup.Under;
                                                }
                                            }
                                            if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannelRT.Sub2).IsExist(dateTime))
                                                {
                                                    supList[2] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannelRT.Sub2).IsExist(dateTime))
                                                {
                                                    supList[2] |= DataSup.Under;
                                                }
                                            }
                                            if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannelRT.Sub3).IsExist(dateTime))
                                                {
                                                    supList[3] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannelRT.Sub3).IsExist(dateTime))
                                                {
                                                    supList[3] |= DataSup.Under;
                                                }
                                            }
                                            if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannelRT.Band).IsExist(dateTime))
                                                {
                                                    supList[4] |= DataSup.Over;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Indexの日付を追加
                                if (_SelectStartDate == DateTime.MinValue)
                                    _SelectStartDate = dateTime;

                                // SelectStartDate is set by the first accepted record while it
                                // still holds DateTime.MinValue. SelectEndDate follows every
                                // accepted record, so it ends at the last one.
                                _SelectEndDate = dateTime;

                                // If the period runs to the last record of the file, no later
                                // record will close it, so the result is stored here.
                                if (idx == readFile.DataCount - 1)
                                {
                                    endItem = CalcEnd();
                                    endItem.EventDateTime = StartDateTime;
                                    endItem.Supplement = supList[0];

                                    if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                                    {
                                        endItem.VibrationSupplement[1] = supList[1];
                                    }
                                    if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                                    {
                                        endItem.VibrationSupplement[2] = supList[2];
                                    }
                                    // The sound supplements are copied as in the endDate close
                                    // above.
                                    if (flag2)
                                    {
                                        if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                                        {
                                            endItem.VibrationSupplement[1] = supList[1];
                                        }
                                        if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                                        {
                                            endItem.VibrationSupplement[2] = supList[2];
                                        }
                                        if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                                        {
                                            endItem.VibrationSupplement[3] = supList[3];
                                        }
                                    }
                                    else if (flag3)
                                    {
                                        if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                                        {
                                            endItem.VibrationSupplement[1] = supList[1];
                                        }
                                        if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                                        {
                                            endItem.VibrationSupplement[2] = supList[2];
                                        }
                                        if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                                        {
                                            endItem.VibrationSupplement[3] = supList[3];
                                        }
                                        if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                                        {
                                            endItem.VibrationSupplement[4] = supList[4];
                                        }
                                    }
                                    this._Items.AddItem(endItem);
                                }
                            }
                        }
                    }
                }

                // Nothing was stored, for instance when every record lay before dateTime2. A
                // placeholder like the early-return one is added, so callers find one item.
                if (_Items.Count == 0)
                {
                    AS60ConversionItem subItem = new AS60ConversionItem();
                    subItem.EventDateTime = StartDateTime;
                    subItem.Supplement = supList[0];

                    if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                    {
                        subItem.VibrationSupplement[1] = supList[1];
                    }
                    if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                    {
                        subItem.VibrationSupplement[2] = supList[2];
                    }
                    if (flag2)
                    {
                        if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                        {
                            subItem.VibrationSupplement[1] = supList[1];
                        }
                        if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                        {
                            subItem.VibrationSupplement[2] = supList[2];
                        }
                        if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                        {
                            subItem.VibrationSupplement[3] = supList[3];
                        }
                    }
                    else if (flag3)
                    {
                        if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                        {
                            subItem.VibrationSupplement[1] = supList[1];
                        }
                        if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                        {
                            subItem.VibrationSupplement[2] = supList[2];
                        }
                        if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                        {
                            subItem.VibrationSupplement[3] = supList[3];
                        }
                        if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                        {
                            subItem.VibrationSupplement[4] = supList[4];
                        }
                    }

                    for (int count = 0; count < this.ReportDisplay.Count; count++)
                    {
                        if ((int)this.ReportDisplay[count].DataIndex == 0)
                        {
                            break;
                        }
                        subItem.Add(this.ReportDisplay[count].DataIndex, float.MinValue);
                    }
                    this._Items.AddItem(subItem);
                }
            }
            finally
            {
                // Only the reader is closed here; this variant sends no final 100 percent
                // progress.
                readFile.Close();
            }
        }


        /// <summary>
        /// 集計処理を行います
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="fileName"></param>
        public virtual void ExecuteTimeZone(DateTime startDate, DateTime endDate, string fileName)
        {
            // Splits each report day into the enabled hour bands from ReportConfig and
            // accumulates, per band, every record across the whole range into one result per band
            // in _TimeZoneList. Each band is a separate full pass over the file from the start
            // index. Afterwards the list is padded to four bands, and TimezoneTansLoss computes
            // Lden from it.
            DateTime dateTime;
            AS60ConversionItem readItem, endItem;
            List<DataSup> supList = new List<DataSup>();
            DateTime nextEventDateTime;
            AS60ConversionReadFile readFile = new AS60ConversionReadFile();

            // The band list is rebuilt from scratch on every call.
            _TimeZoneList.Clear();

            bool flag2 = Common.IsNL43Series(this._Information.MachineName);
            bool flag3 = Common.IsNX43RT63RT(this._Information.MachineName);
            supList.Add(DataSup.Non);
            supList.Add(DataSup.Non);
            supList.Add(DataSup.Non);
            if (flag2)
            {
                supList.Add(DataSup.Non);
            }
            else if (flag3)
            {
                supList.Add(DataSup.Non);
                supList.Add(DataSup.Non);
            }

            // 測定機種よりチャンネル情報を設定
            PrepareChannelInfo(this._Information.MachineName);

            // 時間帯設定 
            for (int timeCount = 0; timeCount < AS60Config.Instance().ReportConfig.TimeZoneTime.Count; timeCount++)
            {
                // A new item is made for each configured band, but only enabled bands are added.
                TimeZoneItem item = new TimeZoneItem();

                // 有効設定確認
                if (AS60Config.Instance().ReportConfig.TimeZoneValid[timeCount] == Valid.ON)
                {
                    // 開始時刻設定（１時間単位）
                    item.StartHour = AS60Config.Instance().ReportConfig.TimeZoneTime[timeCount];

                    // 終了時刻設定（１時間単位）
                    // 最終データのみ開始時刻が先頭データの開始時刻になる
                    if ((timeCount + 1) >= AS60Config.Instance().ReportConfig.TimeZoneTime.Count)
                    {
                        // A band ends where the next band starts if that band is enabled. The last
                        // band, or one followed by a disabled band, ends at the first band's start
                        // hour. For example, bands 7, 19 and 22, all enabled, give 7-19, 19-22 and
                        // 22-7.
                        item.EndHour = AS60Config.Instance().ReportConfig.TimeZoneTime[0];
                    }
                    else
                    {
                        if (AS60Config.Instance().ReportConfig.TimeZoneValid[timeCount + 1] == Valid.ON)
                        {
                            item.EndHour = AS60Config.Instance().ReportConfig.TimeZoneTime[timeCount + 1];
                        }
                        else
                        {
                            item.EndHour = AS60Config.Instance().ReportConfig.TimeZoneTime[0];
                        }
                    }

                    // 時間帯集計項目設定（集計のみ）
                    DataAdditionKind dataAdditionKind = DataAdditionKind.Lvx;
                    // Vibration bands get one placeholder per valid channel and report column,
                    // built as in ExecuteDaily.
                    if (_Information.MachineDisplay == MachineDisplayType.Vibration)
                    {
                        if (_Information.MachineName == MachineType.VM55 ||
                            _Information.MachineName == MachineType.VX55RT ||
                            _Information.MachineName == MachineType.VM57 ||
                            _Information.MachineName == MachineType.VX57RT)
                        {
                            for (int count1 = 0; count1 < 6; count1++)
                            {
                                VibrationChannel enable;
                                Common.IndexToVM55ChDak(count1, AppType, out enable, out dataAdditionKind);
                                if (_Information.IsVM55ChannelValid(enable) == true)
                                {
                                    for (int count2 = 0; count2 < _ItemReportDisplay.Count; count2++)
                                    {
                                        if ((int)_ItemReportDisplay[count2].DataIndex == 0)
                                        {
                                            break;
                                        }
                                        item.Add(_ItemReportDisplay[count2].DataIndex, dataAdditionKind, float.MinValue);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // X
                            for (int count1 = 0; count1 < 3; count1++)
                            {
                                if (count1 == 0)
                                {
                                    if (_Information.IsChannelValid(VibrationChannel.X) == false)
                                    {
                                        continue;
                                    }
                                    dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.X, _Information.AttributeFreq);
                                }
                                else if (count1 == 1)
                                {
                                    if (_Information.IsChannelValid(VibrationChannel.Y) == false)
                                    {
                                        continue;
                                    }
                                    dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.Y, _Information.AttributeFreq);
                                }
                                else if (count1 == 2)
                                {
                                    if (_Information.IsChannelValid(VibrationChannel.Z) == false)
                                    {
                                        continue;
                                    }
                                    dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.Z, _Information.AttributeFreq);
                                }

                                for (int count2 = 0; count2 < _ItemReportDisplay.Count; count2++)
                                {
                                    if ((int)_ItemReportDisplay[count2].DataIndex == 0)
                                    {
                                        break;
                                    }
                                    item.Add(_ItemReportDisplay[count2].DataIndex, dataAdditionKind, float.MinValue);
                                }
                            }
                        }
                        _TimeZoneList.AddItem(item);
                    }
                    else
                    {
                        // Sound and other machines add columns by octave validity under flag2 and
                        // flag3, and all columns otherwise.
                        for (int count = 0; count < _ItemReportDisplay.Count; count++)
                        {
                            if ((int)_ItemReportDisplay[count].DataIndex == 0)
                            {
                                break;
                            }
                            if (flag2)
                            {
                                if (_Information.IsSoundChannelValid(_ItemReportDisplay[count].OctaveIndex))
                                {
                                    item.Add(_ItemReportDisplay[count].DataIndex, _ItemReportDisplay[count].OctaveIndex, float.MinValue);
                                }
                            }
                            else if (flag3)
                            {
                                if (_Information.IsSoundChannelValid43RT(_ItemReportDisplay[count].OctaveIndex))
                                {
                                    item.Add(_ItemReportDisplay[count].DataIndex, _ItemReportDisplay[count].OctaveIndex, float.MinValue);
                                }
                            }
                            else
                            {
                                item.Add(_ItemReportDisplay[count].DataIndex, float.MinValue);
                            }
                        }
                        _TimeZoneList.AddItem(item);
                    }
                }
            }

            // ファイルのRead初期化
            if (!readFile.LoadFromFile(fileName, this._Information.DataItem))
            {
                // A load failure throws after the bands are built but before Init, outside the
                // try.
                throw new TallyDataException(TallyError.NotFile);
            }

            // 固有集計処理の初期化
            this.Init();

            try
            {
                // 集計を初期化
                CalcStart();

                // 開始時間の決定
                StartDateTime = new System.DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, startDate.Minute, 0);
                // The start keeps year to minute with seconds cleared. Before CalcStartTime it
                // belongs to the previous report day, and either way StartDateTime becomes that
                // report day's start. EndDateTime here is only provisional, because each band pass
                // sets its own window.
                if (startDate.Hour < AS60Config.Instance().ReportConfig.CalcStartTime)
                {
                    StartDateTime = this.TallyDateTime(StartDateTime, -1);
                    EndDateTime = StartDateTime.AddSeconds(AddCalcTime);
                }
                else
                {
                    StartDateTime = this.TallyDateTime(StartDateTime, 0);
                    EndDateTime = StartDateTime.AddSeconds(AddCalcTime);
                }

                // StartDateTime is already at CalcStartTime, so the daily window begins there and
                // spans one report day.
                this.DailyStartDateTime = this.TallyDateTime(StartDateTime, 0);
                this.DailyEndDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                this.DailyEndDateTime = Common.AddEndDateTime(DailyEndDateTime);

                // 集計開始位置を取得
                long index;
                // Every band pass restarts from this index; a non-positive index means reading
                // from the first record.
                index = InformationData.GetCurrentIndex(StartDateTime);
                if (index > 0)
                {
                    // 集計開始インデックスストリーム開始
                    readFile.SeekPos(index);
                }
                else
                {
                    index = 0;
                }

                // The progress total is bands times records, since each band rereads the file.
                // Progress is reported only every 1000 reads.
                long countMax = (_TimeZoneList.Count * readFile.DataCount);
                long countIdx = 0;

                // 集計開始
                for (int timeCount = 0; timeCount < _TimeZoneList.Count; timeCount++)
                {
                    // 時間帯指定
                    StartDateTime = DailyStartDateTime.Date.AddHours(_TimeZoneList[timeCount].StartHour);
                    // The band window is taken on the report day's date. When the end hour is not
                    // after the start hour, the band crosses midnight and ends on the next date.
                    // For example, 22-7 on day D gives D 22:00 to D+1 07:00, and 7-19 gives D
                    // 07:00 to D 19:00.
                    if (_TimeZoneList[timeCount].EndHour > _TimeZoneList[timeCount].StartHour)
                    {
                        EndDateTime = DailyStartDateTime.Date.AddHours(_TimeZoneList[timeCount].EndHour);
                    }
                    else
                    {
                        EndDateTime = DailyStartDateTime.Date.AddDays(1);
                        EndDateTime = EndDateTime.Date.AddHours(_TimeZoneList[timeCount].EndHour);
                    }
                    EndDateTime = Common.AddEndDateTime(EndDateTime);

                    // Each band reads from the start index up to the last record, and the read
                    // loop breaks after the last record resets the state for the next band.
                    for (long idx = index; idx < readFile.DataCount; idx++)
                    {
                        if ((countIdx % 1000) == 0)
                        {
                            this.TallyProcessing(TallyProcessType.Progress, countMax, countIdx);
                        }
                        countIdx++;
                        Application.DoEvents();

                        readItem = readFile.ReadItem();
                        dateTime = readItem.EventDateTime;

                        // Records outside the requested range are never counted, whatever band
                        // they fall in.
                        bool validCheckData = false;
                        if ((startDate <= dateTime) && (dateTime <= endDate))
                        {
                            validCheckData = true;
                        }

                        // A record that lies in the band and in range is filtered by
                        // AddStatisticsCheck against the current report day, then accumulated with
                        // its supplement flags.
                        if ((StartDateTime <= dateTime) && (dateTime <= EndDateTime) && (validCheckData != false))
                        {
                            // 集計開始
                            if (AddStatisticsCheck(DailyStartDateTime, dateTime))
                            {
                                // ユーザー用の集計を行う！(パワー計算を行う)
                                SetStatisticsData(readItem);

                                // 日報ファイル出力			
                                if ((readItem.Supplement & DataSup.NoData) != DataSup.NoData)
                                {
                                    // 各データチェック
                                    if (InformationData.InvalidList.IsExist(dateTime))
                                    {
                                        // InformationData and _Information are the same object,
                                        // and the lists are checked by record time as in Execute.
                                        supList[0] |= DataSup.Invalid;
                                    }
                                    else
                                    {
                                        if (InformationData.OverDataList.IsExist(dateTime))
                                        {
                                            supList[0] |= DataSup.Over;
                                        }
                                        if (InformationData.UnderDataList.IsExist(dateTime))
                                        {
                                            supList[0] |= DataSup.Under;
                                        }

                                        if ((this._VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                                        {
                                            if (_Information.OverDataVibrationList(VibrationChannel.Y).IsExist(dateTime))
                                            {
                                                supList[1] |= DataSup.Over;
                                            }
                                            if (_Information.UnderDataVibrationList(VibrationChannel.Y).IsExist(dateTime))
                                            {
                                                supList[1] |= DataSup.Under;
                                            }
                                        }
                                        if ((this._VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                                        {
                                            if (_Information.OverDataVibrationList(VibrationChannel.Z).IsExist(dateTime))
                                            {
                                                supList[2] |= DataSup.Over;
                                            }
                                            if (_Information.UnderDataVibrationList(VibrationChannel.Z).IsExist(dateTime))
                                            {
                                                supList[2] |= DataSup.Under;
                                            }
                                        }
                                        // Sound sub-channel flags share slots 1 to 3 with the
                                        // vibration axes.
                                        if (flag2)
                                        {
                                            if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannel.Sub1).IsExist(dateTime))
                                                {
                                                    supList[1] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannel.Sub1).IsExist(dateTime))
                                                {
                                                    supList[1] |= DataSup.Under;
                                                }
                                            }
                                            if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannel.Sub2).IsExist(dateTime))
                                                {
                                                    supList[2] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannel.Sub2).IsExist(dateTime))
                                                {
                                                    supList[2] |= DataSup.Under;
                                                }
                                            }
                                            if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannel.Sub3).IsExist(dateTime))
                                                {
                                                    supList[3] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannel.Sub3).IsExist(dateTime))
                                                {
                                                    supList[3] |= DataSup.Under;
                                                }
                                            }
                                        }
                                        else if (flag3)
                                        {
                                            if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannelRT.Sub1).IsExist(dateTime))
                                                {
                                                    supList[1] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannelRT.Sub1).IsExist(dateTime))
                                                {
                                                    supList[1] |= DataSup.Under;
                                                }
                                            }
                                            if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannelRT.Sub2).IsExist(dateTime))
                                                {
                                                    supList[2] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannelRT.Sub2).IsExist(dateTime))
                                                {
                                                    supList[2] |= DataSup.Under;
                                                }
                                            }
                                            if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannelRT.Sub3).IsExist(dateTime))
                                                {
                                                    supList[3] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataSoundList(SoundChannelRT.Sub3).IsExist(dateTime))
                                                {
                                                    supList[3] |= DataSup.Under;
                                                }
                                            }
                                            if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                                            {
                                                if (_Information.OverDataSoundList(SoundChannelRT.Band).IsExist(dateTime))
                                                {
                                                    supList[4] |= DataSup.Over;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (dateTime > EndDateTime)
                        {
                            // Once a record passes the band end, the band moves to the same hours
                            // on the next day, so the pass goes on collecting that band for each
                            // day of the range.
                            StartDateTime = StartDateTime.AddDays(1);
                            EndDateTime = EndDateTime.AddDays(1);
                            EndDateTime = Common.AddEndDateTime(EndDateTime);
                        }

                        // 次のデータを取得する
                        // データ補充はいらない
                        if (InformationData.GetIntervalTime > 0 && InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                        {
                            nextEventDateTime = Common.AddDateTimeSampling(InformationData.MachineName, dateTime, InformationData.GetIntervalTime);
                        }
                        else
                        {
                            nextEventDateTime = Common.AddDateTimeSampling(InformationData.MachineName, dateTime, InformationData.GetSamplingCycle);
                        }

                        // The report day moves by whole days when the next expected record passes
                        // its end. If that record also passes the band end, the band moves one
                        // more day.
                        if (nextEventDateTime > DailyEndDateTime)
                        {
                            this.DailyStartDateTime = this.DailyStartDateTime.AddDays(1);
                            this.DailyEndDateTime = this.DailyStartDateTime.AddDays(1);
                            this.DailyEndDateTime = Common.AddEndDateTime(DailyEndDateTime);

                            if (nextEventDateTime > EndDateTime)
                            {
                                // ファイルデータ出力項目は次の時間帯へ移行
                                this.StartDateTime = this.StartDateTime.AddDays(1);
                                this.EndDateTime = this.EndDateTime.AddDays(1);
                                this.EndDateTime = Common.AddEndDateTime(EndDateTime);
                            }
                        }

                        // After the last record the band's result is written. Supplements are
                        // merged through SetSupplementTimeZone, values are copied from CalcEnd,
                        // the accumulators are reset, and the reader is rewound to the start index
                        // for the next band.
                        if (idx == readFile.DataCount - 1)
                        {
                            endItem = CalcEnd();

                            // SetSupplementTimeZone's return value replaces the stored flags; that
                            // method decides which flags survive.
                            _TimeZoneList[timeCount].Supplement = this.SetSupplementTimeZone(_TimeZoneList[timeCount].Supplement, supList[0]);
                            if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                            {
                                _TimeZoneList[timeCount].VibrationSupplement[1] = this.SetSupplementTimeZone(_TimeZoneList[timeCount].VibrationSupplement[1], supList[1]);
                            }
                            if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                            {
                                _TimeZoneList[timeCount].VibrationSupplement[2] = this.SetSupplementTimeZone(_TimeZoneList[timeCount].VibrationSupplement[2], supList[2]);
                            }

                            if (flag2)
                            {
                                if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                                {
                                    _TimeZoneList[timeCount].VibrationSupplement[1] = this.SetSupplementTimeZone(_TimeZoneList[timeCount].VibrationSupplement[1], supList[1]);
                                }
                                if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                                {
                                    _TimeZoneList[timeCount].VibrationSupplement[2] = this.SetSupplementTimeZone(_TimeZoneList[timeCount].VibrationSupplement[2], supList[2]);
                                }
                                if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                                {
                                    _TimeZoneList[timeCount].VibrationSupplement[3] = this.SetSupplementTimeZone(_TimeZoneList[timeCount].VibrationSupplement[3], supList[3]);
                                }
                            }
                            else if (flag3)
                            {
                                if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                                {
                                    _TimeZoneList[timeCount].VibrationSupplement[1] = this.SetSupplementTimeZone(_TimeZoneList[timeCount].VibrationSupplement[1], supList[1]);
                                }
                                if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                                {
                                    _TimeZoneList[timeCount].VibrationSupplement[2] = this.SetSupplementTimeZone(_TimeZoneList[timeCount].VibrationSupplement[2], supList[2]);
                                }
                                if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                                {
                                    _TimeZoneList[timeCount].VibrationSupplement[3] = this.SetSupplementTimeZone(_TimeZoneList[timeCount].VibrationSupplement[3], supList[3]);
                                }
                                if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                                {
                                    _TimeZoneList[timeCount].VibrationSupplement[4] = this.SetSupplementTimeZone(_TimeZoneList[timeCount].VibrationSupplement[4], supList[4]);
                                }
                            }

                            // Here every CalcItems entry is copied, with no stop at Index 0.
                            // Vibration and both sound families use the octave overload.
                            foreach (AS60ConversionItems item2 in endItem.CalcItems)
                            {
                                if (_Information.MachineDisplay == MachineDisplayType.Vibration)
                                {
                                    _TimeZoneList[timeCount].SetCalcItems(item2.Index, item2.Octave, item2.Value);
                                }
                                else if (flag2)
                                {
                                    _TimeZoneList[timeCount].SetCalcItems(item2.Index, item2.Octave, item2.Value);
                                }
                                else if (flag3)
                                {
                                    _TimeZoneList[timeCount].SetCalcItems(item2.Index, item2.Octave, item2.Value);
                                }
                                else
                                {
                                    _TimeZoneList[timeCount].SetCalcItems(item2.Index, item2.Value);
                                }

                            }

                            supList[0] = DataSup.Non;
                            supList[1] = DataSup.Non;
                            supList[2] = DataSup.Non;
                            if (flag2)
                            {
                                supList[3] = DataSup.Non;
                            }
                            else if (flag3)
                            {
                                supList[3] = DataSup.Non;
                                supList[4] = DataSup.Non;
                            }

                            // Order matters here: CalcStart clears the totals for the next band
                            // and SeekPos rewinds the reader, both before the window and
                            // report-day bounds are rebuilt from startDate.
                            CalcStart();
                            readFile.SeekPos(index);

                            // 開始時間の決定
                            StartDateTime = new System.DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, startDate.Minute, 0);
                            if (startDate.Hour < AS60Config.Instance().ReportConfig.CalcStartTime)
                            {
                                StartDateTime = this.TallyDateTime(StartDateTime, -1);
                                EndDateTime = StartDateTime.AddSeconds(AddCalcTime);
                            }
                            else
                            {
                                StartDateTime = this.TallyDateTime(StartDateTime, 0);
                                EndDateTime = StartDateTime.AddSeconds(AddCalcTime);
                            }

                            this.DailyStartDateTime = this.TallyDateTime(StartDateTime, 0);
                            this.DailyEndDateTime = this.TallyDateTime(this.DailyStartDateTime, 1);
                            this.DailyEndDateTime = Common.AddEndDateTime(DailyEndDateTime);
                            // This break leaves the read loop, and the outer loop moves to the
                            // next band.
                            break;
                        }
                    }
                }

                // Fewer than four bands are padded with placeholder items up to four, using the
                // index-only Add overload. A longer list is left unchanged.
                if (_TimeZoneList.Count != 4)
                {
                    for (int num = _TimeZoneList.Count; num < 4; num++)
                    {
                        TimeZoneItem item = new TimeZoneItem();
                        for (int count = 0; count < _ItemReportDisplay.Count; count++)
                        {
                            if ((int)_ItemReportDisplay[count].DataIndex == 0)
                            {
                                break;
                            }
                            item.Add(_ItemReportDisplay[count].DataIndex, float.MinValue);
                        }
                        _TimeZoneList.AddItem(item);
                    }
                }

                // TimezoneTansLoss computes Lden and its label from the band results, and both are
                // copied onto the list.
                TimezoneTansLoss ldnCalc = new TimezoneTansLoss();

                ldnCalc.ExecuteLdn(_Information, _TimeZoneList);

                _TimeZoneList.Lden = ldnCalc.Lden;
                _TimeZoneList.LdenName = ldnCalc.LdenName;

                ldnCalc = null;
            }
            finally
            {
                // The final progress and the reader close run in finally, as in Execute.
                this.TallyProcessing(TallyProcessType.Progress, 100, 100);
                readFile.Close();
            }
        }

        /// <summary>
        /// 時間帯集計処理を行います.(時系列)
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="fileName"></param>
        public virtual void ExecuteTimeZoneDaily(DateTime startDate, DateTime endDate, string fileName)
        {
            // Computes band results separately for each report day into _TimeZoneDateList. A band
            // template is built from ReportConfig and copied into one TimeZoneDateItem per day,
            // and the file is reread from the start index for every day and band. Per-day Lden
            // values are then computed, per vibration channel or once for sound.
            DateTime dateTime;
            AS60ConversionItem readItem, endItem;
            List<DataSup> supList = new List<DataSup>();
            TimeZoneItem AddtimeZone;
            int dayCount;
            double AddSamplingTime;
            DateTime nextEventDateTime;
            DataAdditionKind dataAdditionKind;

            AS60ConversionReadFile readFile = new AS60ConversionReadFile();

            bool flag2 = Common.IsNL43Series(this._Information.MachineName);
            bool flag3 = Common.IsNX43RT63RT(this._Information.MachineName);

            supList.Add(DataSup.Non);
            supList.Add(DataSup.Non);
            supList.Add(DataSup.Non);
            if (flag2)
            {
                supList.Add(DataSup.Non);
            }
            else if (flag3)
            {
                supList.Add(DataSup.Non);
                supList.Add(DataSup.Non);
            }

            // AddSamplingTime here only sets how far the range end is pulled back.
            if (InformationData.GetIntervalTime > 0)
            {
                AddSamplingTime = InformationData.GetIntervalTime;
            }
            else
            {
                AddSamplingTime = InformationData.GetSamplingCycle;
            }

            // The start moves to CalcStartTime on its own date.
            startDate = this.TallyDateTime(startDate, 0); // 日付は開始日のうちなのでそのまま使える

            // 開始時刻は00時から23h59ｍ59s999ms、終了時刻は23h59分59s999msと決めているため
            if (startDate.Date == endDate.Date)
            {
                // Single-day and multi-day range ends follow the same rule as in ExecuteDaily,
                // with a pull-back of 100 ms or of StatisticsBaseMinDB ms.
                endDate = startDate.AddDays(1);
                endDate = endDate.AddMilliseconds((AddSamplingTime < 100) ? StatisticsBaseMinDB : -100);
            }
            else
            {
                endDate = this.TallyDateTime(endDate.AddDays(1), 0);
                endDate = endDate.AddMilliseconds((AddSamplingTime < 100) ? StatisticsBaseMinDB : -100);
            }

            // The template list is cleared before the bands are rebuilt.
            _TimeZoneList.Clear();

            // 時間帯設定 
            for (int timeCount = 0; timeCount < AS60Config.Instance().ReportConfig.TimeZoneTime.Count; timeCount++)
            {
                AddtimeZone = new TimeZoneItem();

                // 有効設定確認
                if (AS60Config.Instance().ReportConfig.TimeZoneValid[timeCount] == Valid.ON)
                {
                    // 開始時刻設定（１時間単位）
                    AddtimeZone.StartHour = AS60Config.Instance().ReportConfig.TimeZoneTime[timeCount];

                    // 終了時刻設定（１時間単位）
                    // 最終データのみ開始時刻が先頭データの開始時刻になる
                    if ((timeCount + 1) >= AS60Config.Instance().ReportConfig.TimeZoneTime.Count)
                    {
                        // Band ends wrap to the first band's start hour, as in ExecuteTimeZone.
                        AddtimeZone.EndHour = AS60Config.Instance().ReportConfig.TimeZoneTime[0];
                    }
                    else
                    {
                        if (AS60Config.Instance().ReportConfig.TimeZoneValid[timeCount + 1] == Valid.ON)
                        {
                            AddtimeZone.EndHour = AS60Config.Instance().ReportConfig.TimeZoneTime[timeCount + 1];
                        }
                        else
                        {
                            AddtimeZone.EndHour = AS60Config.Instance().ReportConfig.TimeZoneTime[0];
                        }
                    }

                    // 時間帯集計項目設定（集計のみ）
                    dataAdditionKind = DataAdditionKind.Lvx;
                    if (_Information.MachineDisplay == MachineDisplayType.Vibration)
                    {
                        if (_Information.MachineName == MachineType.VM55 ||
                            _Information.MachineName == MachineType.VX55RT ||
                            _Information.MachineName == MachineType.VM57 ||
                            _Information.MachineName == MachineType.VX57RT)
                        {
                            for (int count1 = 0; count1 < 6; count1++)
                            {
                                VibrationChannel enable;
                                Common.IndexToVM55ChDak(count1, AppType, out enable, out dataAdditionKind);
                                if (_Information.IsVM55ChannelValid(enable) == true)
                                {
                                    for (int count2 = 0; count2 < _ItemReportDisplay.Count; count2++)
                                    {
                                        if ((int)_ItemReportDisplay[count2].DataIndex == 0)
                                        {
                                            break;
                                        }
                                        AddtimeZone.Add(_ItemReportDisplay[count2].DataIndex, dataAdditionKind, float.MinValue);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // X
                            for (int count1 = 0; count1 < 3; count1++)
                            {
                                if (count1 == 0)
                                {
                                    if (_Information.IsChannelValid(VibrationChannel.X) == false)
                                    {
                                        continue;
                                    }
                                    dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.X, _Information.AttributeFreq);
                                }
                                else if (count1 == 1)
                                {
                                    if (_Information.IsChannelValid(VibrationChannel.Y) == false)
                                    {
                                        continue;
                                    }
                                    dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.Y, _Information.AttributeFreq);
                                }
                                else if (count1 == 2)
                                {
                                    if (_Information.IsChannelValid(VibrationChannel.Z) == false)
                                    {
                                        continue;
                                    }
                                    dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.Z, _Information.AttributeFreq);
                                }

                                for (int count2 = 0; count2 < _ItemReportDisplay.Count; count2++)
                                {
                                    if ((int)_ItemReportDisplay[count2].DataIndex == 0)
                                    {
                                        break;
                                    }
                                    AddtimeZone.Add(_ItemReportDisplay[count2].DataIndex, dataAdditionKind, float.MinValue);
                                }
                            }
                        }
                        // Enabled bands are added with their hours.
                        _TimeZoneList.AddItem(AddtimeZone);
                    }
                    else
                    {
                        for (int count = 0; count < _ItemReportDisplay.Count; count++)
                        {
                            if ((int)_ItemReportDisplay[count].DataIndex == 0)
                            {
                                break;
                            }
                            if (flag2)
                            {
                                if (_Information.IsSoundChannelValid(_ItemReportDisplay[count].OctaveIndex))
                                {
                                    AddtimeZone.Add(_ItemReportDisplay[count].DataIndex, _ItemReportDisplay[count].OctaveIndex, float.MinValue);
                                }
                            }
                            else if (flag3)
                            {
                                if (_Information.IsSoundChannelValid43RT(_ItemReportDisplay[count].OctaveIndex))
                                {
                                    AddtimeZone.Add(_ItemReportDisplay[count].DataIndex, _ItemReportDisplay[count].OctaveIndex, float.MinValue);
                                }
                            }
                            else
                            {
                                AddtimeZone.Add(_ItemReportDisplay[count].DataIndex, float.MinValue);
                            }
                        }
                        _TimeZoneList.AddItem(AddtimeZone);
                    }

                }
                else // 夜間時間等の場合は詰める必要はないが、比較用の時間帯集計表示のために出力対象項目を無効にしながら時間帯リストに挿入
                {
                    // 時間帯集計項目設定（集計のみ）
                    dataAdditionKind = DataAdditionKind.Lvx;
                    // Disabled bands are added too, with placeholders but without StartHour and
                    // EndHour assigned here. The per-day loop below stops at the first band whose
                    // StartHour equals int.MinValue.
                    if (_Information.MachineDisplay == MachineDisplayType.Vibration)
                    {
                        if (_Information.MachineName == MachineType.VM55 ||
                            _Information.MachineName == MachineType.VX55RT ||
                            _Information.MachineName == MachineType.VM57 ||
                            _Information.MachineName == MachineType.VX57RT)
                        {
                            for (int count1 = 0; count1 < 6; count1++)
                            {
                                VibrationChannel enable;
                                Common.IndexToVM55ChDak(count1, AppType, out enable, out dataAdditionKind);
                                if (_Information.IsVM55ChannelValid(enable) == true)
                                {
                                    for (int count2 = 0; count2 < _ItemReportDisplay.Count; count2++)
                                    {
                                        if ((int)_ItemReportDisplay[count2].DataIndex == 0)
                                        {
                                            break;
                                        }
                                        AddtimeZone.Add(_ItemReportDisplay[count2].DataIndex, dataAdditionKind, float.MinValue);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // X
                            for (int count1 = 0; count1 < 3; count1++)
                            {
                                if (count1 == 0)
                                {
                                    if (_Information.IsChannelValid(VibrationChannel.X) == false)
                                    {
                                        continue;
                                    }
                                    dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.X, _Information.AttributeFreq);
                                }
                                else if (count1 == 1)
                                {
                                    if (_Information.IsChannelValid(VibrationChannel.Y) == false)
                                    {
                                        continue;
                                    }
                                    dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.Y, _Information.AttributeFreq);
                                }
                                else if (count1 == 2)
                                {
                                    if (_Information.IsChannelValid(VibrationChannel.Z) == false)
                                    {
                                        continue;
                                    }
                                    dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.Z, _Information.AttributeFreq);
                                }

                                for (int count2 = 0; count2 < _ItemReportDisplay.Count; count2++)
                                {
                                    if ((int)_ItemReportDisplay[count2].DataIndex == 0)
                                    {
                                        break;
                                    }
                                    AddtimeZone.Add(_ItemReportDisplay[count2].DataIndex, dataAdditionKind, float.MinValue);
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int count = 0; count < _ItemReportDisplay.Count; count++)
                        {
                            if ((int)_ItemReportDisplay[count].DataIndex == 0)
                            {
                                break;
                            }
                            if (flag2)
                            {
                                if (_Information.IsSoundChannelValid(_ItemReportDisplay[count].OctaveIndex))
                                {
                                    AddtimeZone.Add(_ItemReportDisplay[count].DataIndex, _ItemReportDisplay[count].OctaveIndex, float.MinValue);
                                }
                            }
                            else if (flag3)
                            {
                                if (_Information.IsSoundChannelValid43RT(_ItemReportDisplay[count].OctaveIndex))
                                {
                                    AddtimeZone.Add(_ItemReportDisplay[count].DataIndex, _ItemReportDisplay[count].OctaveIndex, float.MinValue);
                                }
                            }
                            else
                            {
                                AddtimeZone.Add(_ItemReportDisplay[count].DataIndex, float.MinValue);
                            }
                        }
                    }
                    // Each configured position adds exactly one template entry, enabled or not.
                    _TimeZoneList.AddItem(AddtimeZone);
                }
            }

            // ファイルのRead初期化
            if (!readFile.LoadFromFile(fileName, this._Information.DataItem))
            {
                // A load failure throws outside the try.
                throw new TallyDataException(TallyError.NotFile);
            }

            // 測定機種よりチャンネル情報を設定
            PrepareChannelInfo(this._Information.MachineName);

            // 固有集計処理の初期化
            this.Init();

            try
            {

                // 集計を初期化
                CalcStart();

                // 開始と終了時刻の時間指定
                StartDateTime = new System.DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, startDate.Minute, 0);
                // Both branches set StartDateTime to CalcStartTime on the start's date.
                // EndDateTime stays provisional until each band sets its own.
                if (startDate.Hour < AS60Config.Instance().ReportConfig.CalcStartTime)
                {
                    StartDateTime = this.TallyDateTime(StartDateTime, 0);
                    EndDateTime = StartDateTime.AddSeconds(AddCalcTime);
                }
                else
                {
                    StartDateTime = this.TallyDateTime(StartDateTime, 0);
                    EndDateTime = StartDateTime.AddSeconds(AddCalcTime);
                }

                // The report day starts at StartDateTime and ends one day later, after
                // Common.AddEndDateTime.
                DailyStartDateTime = StartDateTime;
                DailyEndDateTime = this.TallyDateTime(StartDateTime, 1);
                DailyEndDateTime = Common.AddEndDateTime(DailyEndDateTime);

                // 開始日数のポジションストリーム取得
                long index;
                // Every band of every day rereads from this index.
                index = InformationData.GetCurrentIndex(StartDateTime);
                if (index > 0)
                {
                    // 集計開始インデックスストリーム開始
                    readFile.SeekPos(index);
                }
                else
                {
                    index = 0;
                }

                // 先頭集計開始日から集計終了の末尾時刻の日数をみて次の日の00:00になるまで集計
                dayCount = (int)(endDate - StartDateTime).TotalDays + 1;

                // 時間帯のItem作成
                _TimeZoneDateList.Clear();
                // dayCount is the whole days between StartDateTime and endDate, plus one. For
                // example, D 07:00 to D+1 06:59:59.900 truncates to 0 days, giving 1.
                for (int count = 0; count < dayCount; count++)
                {
                    TimeZoneDateItem dateItem = new TimeZoneDateItem();
                    // Each day gets its bands copied from the template, and the copy calls repeat
                    // once per template entry. Vibration uses CopyToAll; sound uses CopyToAll
                    // under flag2 or flag3 and CopyTo in every case.
                    for (long countIndex = 0; countIndex < _TimeZoneList.Count; countIndex++)
                    {
                        if (_Information.MachineDisplay == MachineDisplayType.Vibration)
                        {
                            dateItem.CopyToAll(_TimeZoneList);
                        }
                        else
                        {
                            if (flag2)
                            {
                                dateItem.CopyToAll(_TimeZoneList);
                            }
                            if (flag3)
                            {
                                dateItem.CopyToAll(_TimeZoneList);
                            }
                            dateItem.CopyTo(_TimeZoneList);
                        }
                    }
                    // Days start invalid; counting a record marks them valid for the
                    // TimeZoneDateList property.
                    dateItem.Valid = false; // この時点でレポートを出力表示対象がなしでコピー
                    _TimeZoneDateList.AddItem(dateItem);
                }

                // 集計開始
                for (int dayTimeCount = 0; dayTimeCount < _TimeZoneDateList.Count; dayTimeCount++)
                {
                    // 時間帯設定
                    for (int timeCount = 0; timeCount < _TimeZoneList.Count; timeCount++)
                    {
                        // A band with StartHour int.MinValue ends the day's band list.
                        if (_TimeZoneDateList[dayTimeCount][timeCount].StartHour == int.MinValue)
                        {
                            break;
                        }

                        // 時間設定
                        StartDateTime = DailyStartDateTime.Date.AddHours(_TimeZoneDateList[dayTimeCount][timeCount].StartHour);
                        // Bands that start before CalcStartTime belong to the next calendar date
                        // of the report day. For example, with CalcStartTime 7, band 0-7 on day D
                        // runs D+1 00:00 to D+1 07:00. Band 19-7 starts D 19:00 and, since its end
                        // hour is not after CalcStartTime, ends D+1 07:00. Band 7-19 ends D 19:00.
                        if (AS60Config.Instance().ReportConfig.CalcStartTime > _TimeZoneDateList[dayTimeCount][timeCount].StartHour)
                        {
                            StartDateTime = StartDateTime.AddDays(1);
                            EndDateTime = StartDateTime.Date.AddHours(_TimeZoneDateList[dayTimeCount][timeCount].EndHour);
                        }
                        else
                        {
                            if (AS60Config.Instance().ReportConfig.CalcStartTime >= _TimeZoneDateList[dayTimeCount][timeCount].EndHour)
                            {
                                EndDateTime = StartDateTime.AddDays(1);
                            }
                            else
                            {
                                EndDateTime = StartDateTime;
                            }
                            EndDateTime = EndDateTime.Date.AddHours(_TimeZoneDateList[dayTimeCount][timeCount].EndHour);
                        }
                        EndDateTime = Common.AddEndDateTime(EndDateTime);

                        // Each band pass reads from the start index until the band closes or the
                        // file ends.
                        for (long idx = index; idx < readFile.DataCount; idx++)
                        {
                            // Progress is the day index over the day count, reported on every
                            // read.
                            this.TallyProcessing(TallyProcessType.Progress, _TimeZoneDateList.Count, dayTimeCount);
                            Application.DoEvents();

                            readItem = readFile.ReadItem();
                            dateTime = readItem.EventDateTime;

                            bool validCheckData = false;
                            if ((startDate <= dateTime) && (dateTime <= endDate))
                            {
                                validCheckData = true;
                            }

                            // To be counted, a record must lie inside both the band and the
                            // requested range and must pass AddStatisticsCheck. Counting also
                            // marks the day valid.
                            if ((StartDateTime <= dateTime) && (dateTime <= EndDateTime) && (validCheckData != false))
                            {
                                // 集計開始
                                if (AddStatisticsCheck(DailyStartDateTime, dateTime))
                                {
                                    // ユーザー用の集計を行う！(パワー計算を行う)
                                    SetStatisticsData(readItem);
                                    _TimeZoneDateList[dayTimeCount].Valid = true;

                                    // 日報ファイル出力			
                                    if ((readItem.Supplement & DataSup.NoData) != DataSup.NoData)
                                    {
                                        // 各データチェック
                                        if (InformationData.InvalidList.IsExist(readItem.EventDateTime))
                                        {
                                            // The main channel checks use the record's
                                            // EventDateTime, which equals dateTime; the
                                            // sub-channel rules follow Execute.
                                            supList[0] |= DataSup.Invalid;
                                        }
                                        else
                                        {
                                            if (InformationData.OverDataList.IsExist(readItem.EventDateTime))
                                            {
                                                supList[0] |= DataSup.Over;
                                            }
                                            if (InformationData.UnderDataList.IsExist(readItem.EventDateTime))
                                            {
                                                supList[0] |= DataSup.Under;
                                            }

                                            if ((this._VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                                            {
                                                if (_Information.OverDataVibrationList(VibrationChannel.Y).IsExist(dateTime))
                                                {
                                                    supList[1] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataVibrationList(VibrationChannel.Y).IsExist(dateTime))
                                                {
                                                    supList[1] |= DataSup.Under;
                                                }
                                            }
                                            if ((this._VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                                            {
                                                if (_Information.OverDataVibrationList(VibrationChannel.Z).IsExist(dateTime))
                                                {
                                                    supList[2] |= DataSup.Over;
                                                }
                                                if (_Information.UnderDataVibrationList(VibrationChannel.Z).IsExist(dateTime))
                                                {
                                                    supList[2] |= DataSup.Under;
                                                }
                                            }
                                            // Sound sub-channel flags share slots 1 to 3 with the
                                            // vibration axes, with Band in slot 4 under flag3.
                                            if (flag2)
                                            {
                                                if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                                                {
                                                    if (_Information.OverDataSoundList(SoundChannel.Sub1).IsExist(dateTime))
                                                    {
                                                        supList[1] |= DataSup.Over;
                                                    }
                                                    if (_Information.UnderDataSoundList(SoundChannel.Sub1).IsExist(dateTime))
                                                    {
                                                        supList[1] |= DataSup.Under;
                                                    }
                                                }
                                                if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                                                {
                                                    if (_Information.OverDataSoundList(SoundChannel.Sub2).IsExist(dateTime))
                                                    {
                                                        supList[2] |= DataSup.Over;
                                                    }
                                                    if (_Information.UnderDataSoundList(SoundChannel.Sub2).IsExist(dateTime))
                                                    {
                                                        supList[2] |= DataSup.Under;
                                                    }
                                                }
                                                if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                                                {
                                                    if (_Information.OverDataSoundList(SoundChannel.Sub3).IsExist(dateTime))
                                                    {
                                                        supList[3] |= DataSup.Over;
                                                    }
                                                    if (_Information.UnderDataSoundList(SoundChannel.Sub3).IsExist(dateTime))
                                                    {
                                                        supList[3] |= DataSup.Under;
                                                    }
                                                }
                                            }
                                            else if (flag3)
                                            {
                                                if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                                                {
                                                    if (_Information.OverDataSoundList(SoundChannelRT.Sub1).IsExist(dateTime))
                                                    {
                                                        supList[1] |= DataSup.Over;
                                                    }
                                                    if (_Information.UnderDataSoundList(SoundChannelRT.Sub1).IsExist(dateTime))
                                                    {
                                                        supList[1] |= DataSup.Under;
                                                    }
                                                }
                                                if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                                                {
                                                    if (_Information.OverDataSoundList(SoundChannelRT.Sub2).IsExist(dateTime))
                                                    {
                                                        supList[2] |= DataSup.Over;
                                                    }
                                                    if (_Information.UnderDataSoundList(SoundChannelRT.Sub2).IsExist(dateTime))
                                                    {
                                                        supList[2] |= DataSup.Under;
                                                    }
                                                }
                                                if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                                                {
                                                    if (_Information.OverDataSoundList(SoundChannelRT.Sub3).IsExist(dateTime))
                                                    {
                                                        supList[3] |= DataSup.Over;
                                                    }
                                                    if (_Information.UnderDataSoundList(SoundChannelRT.Sub3).IsExist(dateTime))
                                                    {
                                                        supList[3] |= DataSup.Under;
                                                    }
                                                }
                                                if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                                                {
                                                    if (_Information.OverDataSoundList(SoundChannelRT.Band).IsExist(dateTime))
                                                    {
                                                        supList[4] |= DataSup.Over;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // 次のデータを取得する
                            // データ補充はいらない
                            if (InformationData.GetIntervalTime > 0 && InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                            {
                                nextEventDateTime = Common.AddDateTimeSampling(InformationData.MachineName, dateTime, InformationData.GetIntervalTime);
                            }
                            else
                            {
                                nextEventDateTime = Common.AddDateTimeSampling(InformationData.MachineName, dateTime, InformationData.GetSamplingCycle);
                            }

                            // 終了時刻のNextEventDateTime加算の定義は間隔(周期)の次の時間なため！
                            if (nextEventDateTime > EndDateTime)
                            {
                                // 計測終了処理

                                // 集計結果取得
                                endItem = CalcEnd();

                                // The band closes on the first record whose next expected record
                                // passes the band end, whether or not any record was counted. The
                                // merged supplements, the report-day date and the CalcEnd values
                                // are written, the accumulators are reset, and the reader is
                                // rewound for the next band.
                                _TimeZoneDateList[dayTimeCount][timeCount].Supplement = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].Supplement, supList[0]);
                                if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                                {
                                    _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[1] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[1], supList[1]);
                                }
                                if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                                {
                                    _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[2] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[2], supList[2]);
                                }

                                if (flag2)
                                {
                                    if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[1] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[1], supList[1]);
                                    }
                                    if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[2] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[2], supList[2]);
                                    }
                                    if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[3] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[3], supList[3]);
                                    }
                                }
                                else if (flag3)
                                {
                                    if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[1] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[1], supList[1]);
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[2] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[2], supList[2]);
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[3] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[3], supList[3]);
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[4] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[4], supList[4]);
                                    }
                                }

                                // DailyDate is set each time a band of the day closes, so it holds
                                // the report-day start of the current outer pass.
                                _TimeZoneDateList[dayTimeCount].DailyDate = DailyStartDateTime;

                                // Every CalcItems entry is copied. Vibration and both sound
                                // families use the octave overload.
                                foreach (AS60ConversionItems item2 in endItem.CalcItems)
                                {
                                    if (_Information.MachineDisplay == MachineDisplayType.Vibration)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].SetCalcItems(item2.Index, item2.Octave, item2.Value);

                                    }
                                    else if (flag2)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].SetCalcItems(item2.Index, item2.Octave, item2.Value);
                                    }
                                    else if (flag3)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].SetCalcItems(item2.Index, item2.Octave, item2.Value);
                                    }
                                    else
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].SetCalcItems(item2.Index, item2.Value);
                                    }
                                }

                                supList[0] = DataSup.Non;
                                supList[1] = DataSup.Non;
                                supList[2] = DataSup.Non;
                                if (flag2)
                                {
                                    supList[3] = DataSup.Non;
                                }
                                else if (flag3)
                                {
                                    supList[3] = DataSup.Non;
                                    supList[4] = DataSup.Non;
                                }

                                this.CalcStart();
                                // Rewinding makes the next band reread from the start index, so
                                // the cost grows with days times bands times records.
                                readFile.SeekPos(index);

                                break;
                            }
                            
                            // ２：ここにデータがないと判定し続ける。
                            if (idx == readFile.DataCount - 1)
                            {
                                // If the file ends before the band end, the band is closed with
                                // what was accumulated, by the same sequence as above.
                                endItem = CalcEnd();

                                // The merged supplements are written for the current band, as in
                                // the close above.
                                _TimeZoneDateList[dayTimeCount][timeCount].Supplement = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].Supplement, supList[0]);
                                if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                                {
                                    _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[1] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[1], supList[1]);
                                }
                                if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                                {
                                    _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[2] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[2], supList[2]);
                                }

                                if (flag2)
                                {
                                    if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[1] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[1], supList[1]);
                                    }
                                    if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[2] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[2], supList[2]);
                                    }
                                    if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[3] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[3], supList[3]);
                                    }
                                }
                                else if (flag3)
                                {
                                    if ((_SoundChannelRT & SoundChannelRT.Sub1) == SoundChannelRT.Sub1)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[1] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[1], supList[1]);
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Sub2) == SoundChannelRT.Sub2)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[2] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[2], supList[2]);
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Sub3) == SoundChannelRT.Sub3)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[3] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[3], supList[3]);
                                    }
                                    if ((_SoundChannelRT & SoundChannelRT.Band) == SoundChannelRT.Band)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[4] = this.SetSupplementTimeZone(_TimeZoneDateList[dayTimeCount][timeCount].VibrationSupplement[4], supList[4]);
                                    }
                                }

                                _TimeZoneDateList[dayTimeCount].DailyDate = DailyStartDateTime;

                                foreach (AS60ConversionItems item2 in endItem.CalcItems)
                                {
                                    if (_Information.MachineDisplay == MachineDisplayType.Vibration)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].SetCalcItems(item2.Index, item2.Octave, item2.Value);

                                    }
                                    else if (flag2)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].SetCalcItems(item2.Index, item2.Octave, item2.Value);
                                    }
                                    else if (flag3)
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].SetCalcItems(item2.Index, item2.Octave, item2.Value);
                                    }
                                    else
                                    {
                                        _TimeZoneDateList[dayTimeCount][timeCount].SetCalcItems(item2.Index, item2.Value);
                                    }
                                }

                                supList[0] = DataSup.Non;
                                supList[1] = DataSup.Non;
                                supList[2] = DataSup.Non;
                                if (flag2)
                                {
                                    supList[3] = DataSup.Non;
                                }
                                else if (flag3)
                                {
                                    supList[3] = DataSup.Non;
                                    supList[4] = DataSup.Non;
                                }

                                this.CalcStart();
                                readFile.SeekPos(index);

                                break;
                            }
                        }
                    }
                    // The report day moves by one whole day for the next outer pass.
                    DailyStartDateTime = DailyStartDateTime.AddDays(1); // 次の集計用の時間を用意
                }
            }
            finally
            {
                // The reader is closed in finally; the Lden pass below works only on the stored
                // results.
                readFile.Close();
            }

            // 別途日毎のLdenを計算
            for (dayCount = 0; dayCount < _TimeZoneDateList.Count; dayCount++)
            {
                // Vibration days get one Lden per valid channel, and sound days get one overall
                // Lden.
                if (_Information.MachineDisplay == MachineDisplayType.Vibration)
                {
                    TimezoneTansLoss ldnCalc = new TimezoneTansLoss();

                    // Velocity
                    if (_Information.MachineName == MachineType.VM55 ||
                        _Information.MachineName == MachineType.VX55RT ||
                        _Information.MachineName == MachineType.VM57 ||
                        _Information.MachineName == MachineType.VX57RT)
                    {
                        // The four listed machine types compute two Lden values per valid channel,
                        // with kinds from "Lv" and "Lva". These are stored at positions 0 and 1
                        // for X, 2 and 3 for Y, and 4 and 5 for Z in Channel and LdenVibration.
                        // LdenName is overwritten by each run, so the last run's name stays.
                        if (_Information.IsVM55ChannelValid(VibrationChannel.X) == true)
                        {
                            dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.X, "Lv");
                            // The instance made above serves the first run; each later run uses a
                            // fresh TimezoneTansLoss.
                            ldnCalc.ExecuteDayLdn(_Information, _TimeZoneDateList[dayCount], dataAdditionKind);

                            // チャンネル対応表対応
                            _TimeZoneDateList[dayCount].Channel[0] = VibrationChannel.X;
                            _TimeZoneDateList[dayCount].LdenVibration[0] = ldnCalc.Lden;

                            _TimeZoneDateList[dayCount].LdenName = ldnCalc.LdenName;

                            ldnCalc = null;
                            dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.X, "Lva");

                            ldnCalc = new TimezoneTansLoss();
                            ldnCalc.ExecuteDayLdn(_Information, _TimeZoneDateList[dayCount], dataAdditionKind);

                            _TimeZoneDateList[dayCount].Channel[1] = VibrationChannel.X;
                            _TimeZoneDateList[dayCount].LdenVibration[1] = ldnCalc.Lden;

                            _TimeZoneDateList[dayCount].LdenName = ldnCalc.LdenName;

                            ldnCalc = null;
                        }
                        if (_Information.IsVM55ChannelValid(VibrationChannel.Y) == true)
                        {
                            dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.Y, "Lv");
                            ldnCalc = new TimezoneTansLoss();

                            ldnCalc.ExecuteDayLdn(_Information, _TimeZoneDateList[dayCount], dataAdditionKind);

                            // チャンネル対応表対応
                            _TimeZoneDateList[dayCount].Channel[2] = VibrationChannel.Y;
                            _TimeZoneDateList[dayCount].LdenVibration[2] = ldnCalc.Lden;

                            _TimeZoneDateList[dayCount].LdenName = ldnCalc.LdenName;

                            ldnCalc = null;
                            dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.Y, "Lva");

                            ldnCalc = new TimezoneTansLoss();
                            ldnCalc.ExecuteDayLdn(_Information, _TimeZoneDateList[dayCount], dataAdditionKind);

                            _TimeZoneDateList[dayCount].Channel[3] = VibrationChannel.Y;
                            _TimeZoneDateList[dayCount].LdenVibration[3] = ldnCalc.Lden;

                            _TimeZoneDateList[dayCount].LdenName = ldnCalc.LdenName;

                            ldnCalc = null;
                        }
                        if (_Information.IsVM55ChannelValid(VibrationChannel.Z) == true)
                        {
                            dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.Z, "Lv");

                            ldnCalc = new TimezoneTansLoss();
                            ldnCalc.ExecuteDayLdn(_Information, _TimeZoneDateList[dayCount], dataAdditionKind);

                            // チャンネル対応表対応
                            _TimeZoneDateList[dayCount].Channel[4] = VibrationChannel.Z;
                            _TimeZoneDateList[dayCount].LdenVibration[4] = ldnCalc.Lden;

                            _TimeZoneDateList[dayCount].LdenName = ldnCalc.LdenName;

                            ldnCalc = null;
                            dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.Z, "Lva");

                            ldnCalc = new TimezoneTansLoss();
                            ldnCalc.ExecuteDayLdn(_Information, _TimeZoneDateList[dayCount], dataAdditionKind);

                            _TimeZoneDateList[dayCount].Channel[5] = VibrationChannel.Z;
                            _TimeZoneDateList[dayCount].LdenVibration[5] = ldnCalc.Lden;

                            _TimeZoneDateList[dayCount].LdenName = ldnCalc.LdenName;

                            ldnCalc = null;
                        }
                    }
                    else
                    {
                        // Other vibration machines use one kind per channel from AttributeFreq,
                        // stored at position 0 for X, 1 for Y and 2 for Z.
                        if (_Information.IsChannelValid(VibrationChannel.X) == true)
                        {
                            dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.X, _Information.AttributeFreq);
                            ldnCalc.ExecuteDayLdn(_Information, _TimeZoneDateList[dayCount], dataAdditionKind);

                            // チャンネル対応表対応
                            _TimeZoneDateList[dayCount].Channel[0] = VibrationChannel.X;
                            _TimeZoneDateList[dayCount].LdenVibration[0] = ldnCalc.Lden;

                            _TimeZoneDateList[dayCount].LdenName = ldnCalc.LdenName;

                            ldnCalc = null;
                        }
                        if (_Information.IsChannelValid(VibrationChannel.Y) == true)
                        {
                            dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.Y, _Information.AttributeFreq);
                            ldnCalc = new TimezoneTansLoss();

                            ldnCalc.ExecuteDayLdn(_Information, _TimeZoneDateList[dayCount], dataAdditionKind);

                            // チャンネル対応表対応
                            _TimeZoneDateList[dayCount].Channel[1] = VibrationChannel.Y;
                            _TimeZoneDateList[dayCount].LdenVibration[1] = ldnCalc.Lden;

                            _TimeZoneDateList[dayCount].LdenName = ldnCalc.LdenName;

                            ldnCalc = null;
                        }
                        if (_Information.IsChannelValid(VibrationChannel.Z) == true)
                        {
                            dataAdditionKind = Common.ChannelToDataAdditionKind(VibrationChannel.Z, _Information.AttributeFreq);

                            ldnCalc = new TimezoneTansLoss();
                            ldnCalc.ExecuteDayLdn(_Information, _TimeZoneDateList[dayCount], dataAdditionKind);

                            // チャンネル対応表対応
                            _TimeZoneDateList[dayCount].Channel[2] = VibrationChannel.Z;
                            _TimeZoneDateList[dayCount].LdenVibration[2] = ldnCalc.Lden;

                            _TimeZoneDateList[dayCount].LdenName = ldnCalc.LdenName;

                            ldnCalc = null;
                        }
                    }
                }
                else
                {
                    // Sound days keep a single Lden and name from one ExecuteDayLdn run.
                    TimezoneTansLoss ldnCalc = new TimezoneTansLoss();

                    ldnCalc.ExecuteDayLdn(_Information, _TimeZoneDateList[dayCount]);

                    _TimeZoneDateList[dayCount].Lden = ldnCalc.Lden;
                    _TimeZoneDateList[dayCount].LdenName = ldnCalc.LdenName;
                    ldnCalc = null;
                }
            }

            // The final progress call sits outside the try, after the reader is already closed.
            this.TallyProcessing(TallyProcessType.Progress, 100, 100);
        }

        /// <summary>
        /// 時間帯集計用の補足情報を合成する
        /// </summary>
        /// <param name="source"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private DataSup SetSupplementTimeZone(DataSup source, DataSup value)
        {
            // Returns only the Invalid, Over and Under flags that value has and source lacks, and
            // the caller stores the return in place of source. For example, source Over with value
            // Over|Under returns Under, and source Non with value Invalid returns Invalid. Equal
            // flags return Non.
            DataSup result = DataSup.Non;
            if (((value & DataSup.Invalid) == DataSup.Invalid) && ((source & DataSup.Invalid) != DataSup.Invalid))
            {
                result |= DataSup.Invalid;
            }
            if (((value & DataSup.Over) == DataSup.Over) && ((source & DataSup.Over) != DataSup.Over))
            {
                result |= DataSup.Over;
            }
            if (((value & DataSup.Under) == DataSup.Under) && ((source & DataSup.Under) != DataSup.Under))
            {
                result |= DataSup.Under;
            }
            return result;
        }

        #endregion


        #region プロパティ


        /// <summary>
        /// 選択開始時刻プロパティ
        /// </summary>
        public DateTime SelectStartDate
        { 
            get 
            {
                // Time of the first record accepted by ExecuteArbitrarily on this instance, or
                // DateTime.MinValue if none has been accepted.
                return _SelectStartDate;
            }
        }

        /// <summary>
        /// 選択終了時刻プロパティ
        /// </summary>
        public DateTime SelectEndDate
        {
            get
            {
                // Time of the last record accepted by ExecuteArbitrarily.
                return _SelectEndDate;
            }
        }

        /// <summary>
        /// 日報用の前日付分を再計算する
        /// </summary>
        /// <param name="value"></param>
        /// <param name="AddDay"></param>
        /// <returns></returns>
        public DateTime TallyDateTime(DateTime value, short AddDay)
        {
            // Formats the date of value plus AddDay, appends CalcStartTime as the hour with zero
            // minutes and seconds, and parses the text back, so any time of day in value is
            // dropped. For example, CalcStartTime 7 with value D 05:30 and AddDay -1 gives D-1
            // 07:00. Both the formatting and the parsing use the current culture.
            string dateTimeText = value.AddDays(AddDay).ToString("yyy/MM/dd") + " " + AS60Config.Instance().ReportConfig.CalcStartTime.ToString() + ":00:00";

            return DateTime.Parse(dateTimeText);
        }

        /// <summary>
        /// 集計計算を行うか調べる
        /// </summary>
        /// <param name="startDateTime"></param>
        /// <param name="checkDateTime"></param>
        /// <returns></returns>
        private bool AddStatisticsCheck(DateTime startDateTime, DateTime checkDateTime)
        {
            // Decides whether a record counts. The weekday comes from startDateTime, the
            // report-day start the callers pass, not from the record; a weekday present in
            // ReportConfig.InValidWeek rejects it. With InValidTimeZone on, hours of checkDateTime
            // in [InValidTZStartTime, InValidTZEndTime) are rejected, wrapping past midnight when
            // start exceeds end. For example, 22 and 6 reject hours 22, 23 and 0 to 5, 9 and 17
            // reject 9 to 16, and equal values reject none.
            InValidWeek value;
            int startCheck;
            int endCheck;
            bool chk = true;

            // 無効な曜日の計算を調べる
            DayOfWeek cDayWeek = startDateTime.DayOfWeek;
            // All seven days are mapped, so value is never left at Non after the switch.
            value = InValidWeek.Non;

            switch (cDayWeek)
            {
                case DayOfWeek.Sunday:
                    value = InValidWeek.Sunday;
                    break;
                case DayOfWeek.Monday:
                    value = InValidWeek.Monday;
                    break;
                case DayOfWeek.Tuesday:
                    value = InValidWeek.Tuesday;
                    break;
                case DayOfWeek.Wednesday:
                    value = InValidWeek.Wednesday;
                    break;
                case DayOfWeek.Thursday:
                    value = InValidWeek.Thursday;
                    break;
                case DayOfWeek.Friday:
                    value = InValidWeek.Friday;
                    break;
                case DayOfWeek.Saturday:
                    value = InValidWeek.Saturday;
                    break;
            }

            // The flag test requires every bit of value to be set in the configured mask.
            if ((AS60Config.Instance().ReportConfig.InValidWeek & value) == value)
            {
                return false;
            }
            if (AS60Config.Instance().ReportConfig.InValidTimeZone == Valid.ON)
            {
                // chk is still true at this point, and the hour checks can only clear it.
                if (chk == true)
                {
                    startCheck = AS60Config.Instance().ReportConfig.InValidTZStartTime;
                    endCheck = AS60Config.Instance().ReportConfig.InValidTZEndTime;

                    if (startCheck > endCheck)
                    {
                        // Wrapped range: hours from the start up to 23, and from 0 up to just
                        // below the end, are excluded.
                        if (startCheck <= checkDateTime.Hour && 24 > checkDateTime.Hour)
                        {
                            chk = false;
                        }
                        else if (0 <= checkDateTime.Hour && endCheck > checkDateTime.Hour)
                        {
                            chk = false;
                        }
                    }
                    else
                    {
                        // Plain range: the start is inclusive and the end exclusive.
                        if (startCheck <= checkDateTime.Hour && endCheck > checkDateTime.Hour)
                        {
                            chk = false;
                        }
                    }
                }
            }
            return chk;
        }


        /// <summary>
        /// 計測情報を設定するプロパティ
        /// </summary>
        public AS60ConversionInformation InformationData
        {
            set
            {
                // The Execute methods read the machine name, modes, intervals and supplement lists
                // from this object when they start, so it must be assigned before any of them run.
                // The setter replaces the constructor's default object by reference.
                _Information = value;
            }
            get
            {
                return _Information;
            }
        }

        /// <summary>
        /// 集計統計データクラスリストプロパティ
        /// </summary>
        public StatisticsDataList Items
        {
            get
            {
                // Returns the live list that Execute and ExecuteArbitrarily append to, not a copy.
                return _Items;
            }
        }

        /// <summary>
        /// 集計統計データクラスリストプロパティ(日報)
        /// </summary>
        public StatisticsDateList ItemsDate
        {
            get
            {
                // Returns a new list holding copies of only the days marked valid. Days without
                // counted records are dropped, so list positions no longer match the day index
                // used during ExecuteDaily.
                StatisticsDateList Items = new StatisticsDateList();

                for (int cnt = 0; cnt < _ItemsDate.Count; cnt++)
                {
                    if (_ItemsDate[cnt].Valid == true)
                    {
                        StatisticsDateitem Append = new StatisticsDateitem();

                        Append.CopyTo(_ItemsDate[cnt]);

                        Items.AddItem(Append);
                    }
                }
                return Items;
            }
        }

        /// <summary>
        /// 集計統計データクラスリストプロパティ(日報用の表出力確認込み)
        /// (アベレージ計算な表示位置判定用)
        /// </summary>
        public StatisticsDateList GetItemsAveDate
        {
            get
            {
                // Copies every day along with its Valid flag; ItemsAveDate reads the Valid flags
                // from a list of this shape.
                StatisticsDateList Items = new StatisticsDateList();

                for (int cnt = 0; cnt < _ItemsDate.Count; cnt++)
                {
                    StatisticsDateitem Append = new StatisticsDateitem();

                    Append.CopyTo(_ItemsDate[cnt]);
                    Append.Valid = _ItemsDate[cnt].Valid;

                    Items.AddItem(Append);
                }
                return Items;
            }
        }


        /// <summary>
        /// 集計統計データクラスリスト設定プロパティ(日報)
        /// </summary>
        public StatisticsDateList SetItemsAveDate
        {
            set
            {
                // Stores the list reference that ItemsAveDate uses as its validity mask.
                _ItemsAveDate = value;
            }
        }

        /// <summary>
        /// 集計統計データクラスリストプロパティ(日報)
        /// </summary>
        public StatisticsDateList ItemsAveDate
        {
            get
            {
                // Copies each day of this instance whose entry at the same position in
                // _ItemsAveDate is valid, skipping positions past the end of _ItemsAveDate. The
                // day's own Valid flag is not consulted.
                StatisticsDateList Items = new StatisticsDateList();

                for (int cnt = 0; cnt < _ItemsDate.Count; cnt++)
                {
                    if (cnt < _ItemsAveDate.Count)
                    {
                        if (_ItemsAveDate[cnt].Valid == true)
                        {
                            StatisticsDateitem Append = new StatisticsDateitem();

                            Append.CopyTo(_ItemsDate[cnt]);

                            Items.AddItem(Append);
                        }
                    }
                }
                return Items;
            }
        }

        /// <summary>
        /// 時間帯リストプロパティ
        /// </summary>
        public TimeZoneList TimeZoneList
        {
            get
            {
                // Returns the live band list, including the padding bands and the Lden set by
                // ExecuteTimeZone.
                return _TimeZoneList;
            }
        }

        /// <summary>
        /// 時間帯リストプロパティ(日付ごと)
        /// </summary>
        public TimeZoneDateList TimeZoneDateList
        {
            get
            {
                // Returns copies of valid days only, using CopyToAll for vibration days and CopyTo
                // for the others.
                TimeZoneDateList Items = new TimeZoneDateList();

                for (int cnt = 0; cnt < _TimeZoneDateList.Count; cnt++)
                {
                    if (_TimeZoneDateList[cnt].Valid == true)
                    {
                        TimeZoneDateItem Append = new TimeZoneDateItem();

                        if (_Information.MachineDisplay == MachineDisplayType.Vibration)
                        {
                            Append.CopyToAll(_TimeZoneDateList[cnt]);
                        }
                        else
                        {
                            Append.CopyTo(_TimeZoneDateList[cnt]);
                        }

                        Items.AddItem(Append);
                    }
                }

                return Items;

            }
        }

        /// <summary>
        /// AppType プロパティ
        /// </summary>
        public ApplicationType AppType
        {
            get
            {
                // AppType is passed to Common.IndexToVM55ChDak when the placeholder columns are
                // built.
                return _AppType;
            }
            set
            {
                _AppType = value;
            }
        }

        /// <summary>
        /// 集計加算時間を取得、設定するプロパティ
        /// </summary>
        public int AddCalcTime
        {
            get
            {
                // AddCalcTime is in seconds, with a default of 1. Execute and ExecuteDaily
                // multiply it by MSecsPerSec to size windows, and the time-zone variants add it as
                // seconds to a provisional window end.
                return _AddCalcTime;
            }
            set
            {
                _AddCalcTime = value;
            }
        }

        /// <summary>
        /// TallyMode プロパティ
        /// </summary>
        public TallyMode TallyMode
        {
            get
            {
                return _TallyMode;
            }
            set
            {
                _TallyMode = value;
            }
        }

        /// <summary>
        /// TallyType プロパティ
        /// </summary>
        public TallyType TallyType
        {
            get
            {
                return _TallyType;
            }
            set
            {
                _TallyType = value;
            }
        }

        /// <summary>
        /// ReportDisplay プロパティ
        /// </summary>
        public ReportDisplay ReportDisplay
        {
            get
            {
                // The column list for placeholders, where a DataIndex of 0 ends the list.
                // Replacing it changes which columns the next run pre-fills.
                return _ItemReportDisplay;
            }
            set
            {
                _ItemReportDisplay = value;
            }
        }

        /// <summary>
        /// MachineData プロパティ
        /// </summary>
        public bool MachineData
        {
            get
            {
                // MachineData changes window sizing in Execute and ExecuteDaily. It also aligns
                // Execute's start second, and in Leq mode ExecuteDaily's first slot, to the
                // recording start.
                return _MachineData;
            }
            set
            {
                _MachineData = value;
            }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// セッティング
        /// </summary>
        /// <param name="machine"></param>
        private void PrepareChannelInfo(MachineType machine)
        {
            // Channel bits are only OR-ed in, never cleared, so the masks keep bits from earlier
            // runs on the same instance. The four listed vibration types use IsVM55ChannelValid,
            // and the flag2 family fills _SoundChannel. The flag3 family fills _SoundChannelRT and
            // also sets Main and Sub1 to Sub3 in _SoundChannel. All other machines use
            // IsChannelValid for X, Y and Z.
            if (machine == MachineType.VM55 ||
                machine == MachineType.VX55RT ||
                machine == MachineType.VM57 ||
                machine == MachineType.VX57RT)
            {
                if (_Information.IsVM55ChannelValid(VibrationChannel.X) == true)
                {
                    _VibrationChannel |= VibrationChannel.X;
                }
                if (_Information.IsVM55ChannelValid(VibrationChannel.Y) == true)
                {
                    _VibrationChannel |= VibrationChannel.Y;
                }
                if (_Information.IsVM55ChannelValid(VibrationChannel.Z) == true)
                {
                    _VibrationChannel |= VibrationChannel.Z;
                }
            }
            else
            {
                if (Common.IsNL43Series(machine))
                {
                    if (_Information.IsSoundChannelValid(SoundChannel.Main))
                    {
                        _SoundChannel |= SoundChannel.Main;
                    }
                    if (_Information.IsSoundChannelValid(SoundChannel.Sub1))
                    {
                        _SoundChannel |= SoundChannel.Sub1;
                    }
                    if (_Information.IsSoundChannelValid(SoundChannel.Sub2))
                    {
                        _SoundChannel |= SoundChannel.Sub2;
                    }
                    if (_Information.IsSoundChannelValid(SoundChannel.Sub3))
                    {
                        _SoundChannel |= SoundChannel.Sub3;
                    }
                }
                else if (Common.IsNX43RT63RT(machine))
                {
                    if (_Information.IsSoundChannelValid43RT(SoundChannelRT.Main))
                    {
                        _SoundChannelRT |= SoundChannelRT.Main;
                        // The matching SoundChannel bit is set as well, so _SoundChannel reflects
                        // the same sub-channels for these machines.
                        _SoundChannel |= SoundChannel.Main;
                    }
                    if (_Information.IsSoundChannelValid43RT(SoundChannelRT.Sub1))
                    {
                        _SoundChannelRT |= SoundChannelRT.Sub1;
                        _SoundChannel |= SoundChannel.Sub1;
                    }
                    if (_Information.IsSoundChannelValid43RT(SoundChannelRT.Sub2))
                    {
                        _SoundChannelRT |= SoundChannelRT.Sub2;
                        _SoundChannel |= SoundChannel.Sub2;
                    }
                    if (_Information.IsSoundChannelValid43RT(SoundChannelRT.Sub3))
                    {
                        _SoundChannelRT |= SoundChannelRT.Sub3;
                        _SoundChannel |= SoundChannel.Sub3;
                    }
                    if (_Information.IsSoundChannelValid43RT(SoundChannelRT.Band))
                    {
                        // Band has no SoundChannel counterpart here, so only the RT mask gets it.
                        _SoundChannelRT |= SoundChannelRT.Band;
                    }
                }
                else
                {
                    // Machines outside both sound families and the four listed types fall back to
                    // X, Y and Z validity.
                    if (_Information.IsChannelValid(VibrationChannel.X) == true)
                    {
                        _VibrationChannel |= VibrationChannel.X;
                    }
                    if (_Information.IsChannelValid(VibrationChannel.Y) == true)
                    {
                        _VibrationChannel |= VibrationChannel.Y;
                    }
                    if (_Information.IsChannelValid(VibrationChannel.Z) == true)
                    {
                        _VibrationChannel |= VibrationChannel.Z;
                    }

                }
            }
        }

        #endregion
    }
}
