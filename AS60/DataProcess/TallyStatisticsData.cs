/*
 * Runs a statistics tally over a date range by picking a machine-specific TallyStatisticsBase
 * worker from the stored machine information and collecting the worker's result lists. Execute
 * makes up to three passes in a fixed order, each on a fresh worker: per-sample calculation,
 * hourly averages, then time-zone totals. It chooses the daily or non-daily methods by TallyMode
 * and folds each calculation and average list's range into MaxData and MinData. ExecuteArbitrarily
 * instead builds a machine-specific list of report rows and runs a single arbitrary-range pass.
 * Progress goes out through TallyEvent and an optional BackgroundWorker, and worker events are
 * relayed through DoTallyEvent, whose stored args Execute checks for cancellation after each pass.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 集計統計の自動処理
    /// 機種違いのものを呼び出す処理
    /// </summary>
    public class TallyStatisticsData
    {
        //---------------------------------------------------
        // イベントハンドラー
        //---------------------------------------------------
        public delegate void TallyEventHandler(object sender, TallyEventArgs e);
        /// <summary>
        /// Raised by this class at stage boundaries and, through DoTallyEvent, for every event a
        /// subscribed worker raises. When it has no subscribers, Execute skips its own stage events
        /// and the DoEvents calls that go with them.
        /// </summary>
        public event TallyEventHandler TallyEvent;

        //---------------------------------------------------
        // フィールド
        //---------------------------------------------------
        protected StatisticsDataList _Items = new StatisticsDataList();
        /// <summary>
        /// Non-daily hourly-average results from Execute's second pass. _Items above holds the
        /// non-daily first-pass results, or the items of the last ExecuteArbitrarily run.
        /// </summary>
        protected StatisticsDataList _ItemsAve = new StatisticsDataList();
        /// <summary>
        /// Daily first-pass results, taken from the worker's ItemsDate when TallyMode is Daily;
        /// UpdateYScaleData runs on it before its MaxData and MinData are read.
        /// </summary>
        protected StatisticsDateList _ItemsDaily = new StatisticsDateList();
        /// <summary>
        /// Daily hourly-average results from the second pass, read from the average worker's
        /// ItemsAveDate after the first pass's average-date list has been set on that worker.
        /// </summary>
        protected StatisticsDateList _ItemsDailyAve = new StatisticsDateList();
        /// <summary>
        /// Copied onto every worker before it runs; it is protected and not assigned in this class,
        /// so it keeps its default unless a derived class sets it.
        /// </summary>
        protected ApplicationType AppType;
        /// <summary>
        /// Report display selection handed to workers through Assign. Execute assigns it to all
        /// three of its workers, while ExecuteArbitrarily assigns it only for machines whose row
        /// list is not built locally.
        /// </summary>
        protected ReportDisplay _ItemReportDisplay = new ReportDisplay();
        /// <summary>
        /// Non-daily time-zone results from Execute's third pass; if Execute returns early on a
        /// cancel, it keeps whatever it held before.
        /// </summary>
        protected TimeZoneList _TimeZoneList = new TimeZoneList();
        /// <summary>
        /// Daily time-zone results, taken from the worker's TimeZoneDateList when TallyMode is
        /// Daily.
        /// </summary>
        protected TimeZoneDateList _TimeZoneDailyList = new TimeZoneDateList();

        /// <summary>
        /// Machine and measurement settings. ExecuteNewMachineCalc and ExecuteArbitrarily pick the
        /// worker class from its DataType, MachineName and MeasurementMode, and each worker is
        /// given it through InformationData.Assign.
        /// </summary>
        protected AS60ConversionInformation _Information = new AS60ConversionInformation();
        /// <summary>
        /// Running maximum across result lists. It starts at float.MinValue so the first Math.Max
        /// adopts real data, e.g. Max(float.MinValue, 68.2) gives 68.2.
        /// </summary>
        protected float _MaxData;
        /// <summary>
        /// Running minimum, the mirror of _MaxData. It starts at float.MaxValue so the first
        /// Math.Min adopts the first list's minimum.
        /// </summary>
        protected float _MinData;
        protected bool _InvalidData;
        /// <summary>
        /// Daily selects ExecuteDaily, ExecuteTimeZoneDaily and the date-keyed lists, and any other
        /// value selects the non-daily methods. It is copied to the calculation and average
        /// workers, while the time-zone worker is always given TallyMode.TimeZone.
        /// </summary>
        protected TallyMode TallyMode;
        /// <summary>
        /// Passed to the calculation worker as MachineData; the average and time-zone workers are
        /// not given it.
        /// </summary>
        protected bool SetAutoCalc;

        /// <summary>
        /// Interval given to the calculation worker, 1 by default. The average and time-zone
        /// workers get 3600 instead, whatever this field holds.
        /// </summary>
        protected int AddCalcTime = 1;

        /// <summary>
        /// Optional. When set, Execute reports each stage through ReportProgress with 0 percent and
        /// the stage as the user state.
        /// </summary>
        private BackgroundWorker _bkWorker;

        /// <summary>
        /// Last event args raised here or relayed by DoTallyEvent; Execute's cancel checks read its
        /// TallyType after each pass.
        /// </summary>
        protected TallyEventArgs _TallyEventArgs;
        /// <summary>
        /// Range of the last tally. Execute stores the requested range, while ExecuteArbitrarily
        /// replaces it with the range the worker reports and may move the end later.
        /// </summary>
        private DateTime _SelectStartDate;
        private DateTime _SelectEndDate;

        //---------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        //---------------------------------------------------
        public TallyStatisticsData()
        {
            // Sentinel extremes so the first comparison in Execute adopts real data; until a pass
            // runs, MaxData reads float.MinValue and MinData reads float.MaxValue.
            _MaxData = float.MinValue;
            _MinData = float.MaxValue;
        }

        //---------------------------------------------------
        /// <summary>
        /// 最大値
        /// </summary>
        //---------------------------------------------------
        public float MaxData
        {
            // Reads float.MinValue until a pass has folded in a list; Execute resets it to that
            // value on every call.
            get
            {
                return _MaxData;
            }
            // A value set here is discarded by the next Execute, which resets the running maximum
            // before its first pass; ExecuteArbitrarily leaves it unchanged.
            set
            {
                _MaxData = value;
            }
        }

        //---------------------------------------------------
        /// <summary>
        /// 最小値
        /// </summary>
        //---------------------------------------------------
        public float MinData
        {
            // Reads float.MaxValue until a pass has folded in a list.
            get
            {
                return _MinData;
            }
            // Overwritten by the next Execute before its first pass, so a value set here only
            // holds until then.
            set
            {
                _MinData = value;
            }
        }

        //---------------------------------------------------
        /// <summary>
        /// 不正データあり
        /// </summary>
        //---------------------------------------------------
        public bool InvalidData
        {
            get
            {
                return _InvalidData;
            }
            set
            {
                _InvalidData = value;
            }
        }

        //---------------------------------------------------
        /// <summary>
        /// 機種情報クラス
        /// </summary>
        //---------------------------------------------------
        public AS60ConversionInformation InformationData
        {
            // Returns the live object, so changes made through it affect the next worker selection
            // and the next Assign into a worker.
            get
            {
                return _Information;
            }
            // Replaces the object that ExecuteNewMachineCalc and ExecuteArbitrarily consult; it
            // must be set before calling either, since both read it while choosing the worker
            // class.
            set
            {
                _Information = value;
            }
        }

        //---------------------------------------------------
        /// <summary>
        /// 集計開始日
        /// </summary>
        //---------------------------------------------------
        public DateTime SelectStartDate
        {
            get
            {
                return _SelectStartDate;
            }
            // Execute overwrites this at its start and ExecuteArbitrarily at its end, so a value
            // set here only lasts until the next tally.
            set
            {
                _SelectStartDate = value;
            }
        }

        //---------------------------------------------------
        /// <summary>
        /// 集計終了日
        /// </summary>
        //---------------------------------------------------
        public DateTime SelectEndDate
        {
            // After ExecuteArbitrarily this may be later than the end the worker reported, moved
            // through Common.AddDateTimeSampling and then back by one millisecond.
            get
            {
                return _SelectEndDate;
            }
            // Overwritten by the next Execute or ExecuteArbitrarily.
            set
            {
                _SelectEndDate = value;
            }
        }

        //---------------------------------------------------
        /// <summary>
        /// バックグラウンドワーカー
        /// </summary>
        //---------------------------------------------------
        public BackgroundWorker bkWorker
        {
            get
            {
                return _bkWorker;
            }
            // BackgroundWorker.ReportProgress throws InvalidOperationException unless
            // WorkerReportsProgress is true, so a worker assigned here needs that flag set before
            // Execute runs.
            set
            {
                _bkWorker = value;
            }
        }

        //---------------------------------------------------
        /// <summary>
        /// 集計処理中の情報送出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="value"></param>
        //---------------------------------------------------
        public void DoTallyEvent(object sender, TallyEventArgs value)
        {
            // Relays a worker's event to this class's subscribers with the original sender. It
            // then keeps the same args object, so Execute's cancel checks see its TallyType,
            // including a Cancel the worker sent or a handler wrote during the relay.
            if (TallyEvent != null)
            {
                TallyEvent(sender, value);
            }
            // Stored after the handlers run, so any change a handler makes to the args is what
            // Execute reads next.
            _TallyEventArgs = value;
        }

        //---------------------------------------------------
        /// <summary>
        /// 瞬間値、時間率、最大値の集計処理
        /// </summary>
        /// <param name="startDate">開始日時</param>
        /// <param name="endDate">終了日時</param>
        /// <param name="fileName">出力ファイル名</param>
        //---------------------------------------------------
        public virtual void Execute(DateTime startDate, DateTime endDate, string fileName)
        {
            // Both start null and are filled by ExecuteNewMachineCalc. StatAve holds the average
            // worker and is then replaced by a new worker for the time-zone pass.
            TallyStatisticsBase Stat = null;
            TallyStatisticsBase StatAve = null;
            // In daily mode this receives the first pass's average-date list so it can be set on
            // the average worker. In non-daily mode it stays the empty list created here.
            StatisticsDateList itemsDate = new StatisticsDateList();

            // The finally block raises TallyEnd on every exit, including the early returns after a
            // cancel and an exception thrown by a worker.
            try
            {
                // The requested range is stored before any work, so SelectStartDate and
                // SelectEndDate reflect it even if a pass fails or is cancelled.
                _SelectStartDate = startDate;
                _SelectEndDate = endDate;
                // Resetting the extremes here keeps results from an earlier call out of this
                // call's range.
                _MaxData = float.MinValue;          //最大値
                _MinData = float.MaxValue;          //最小値

                // Stage progress is fixed, out of 100: 0 at the start, 5 at calculation start, 30
                // at hourly average, 60 at time zone and 100 at the end.
                if (TallyEvent != null)
                {
                    // A new args object is made for each stage event, so the object Execute later
                    // inspects is either this one or one relayed from the worker.
                    _TallyEventArgs = new TallyEventArgs();
                    _TallyEventArgs.TallyType = TallyProcessType.TallyStart;
                    _TallyEventArgs.ProgressIndex = 0;
                    _TallyEventArgs.ProgressCount = 100;
                    TallyEvent(this, _TallyEventArgs);
                    // DoEvents processes pending window messages so the form can repaint while the
                    // tally runs on its thread; other UI handlers may also run at this point.
                    System.Windows.Forms.Application.DoEvents();
                }

                // ReportProgress is given 0 percent at every stage; the stage itself travels as
                // the user state for the ProgressChanged handler.
                if (_bkWorker != null)
                {
                    _bkWorker.ReportProgress(0, TallyProcessType.TallyStart);
                }


                if (_bkWorker != null)
                {
                    _bkWorker.ReportProgress(0, TallyProcessType.CalcStart);
                }

                // The BackgroundWorker has already received both TallyStart and CalcStart by the
                // time TallyEvent subscribers see CalcStart.
                if (TallyEvent != null)
                {
                    _TallyEventArgs = new TallyEventArgs();
                    _TallyEventArgs.TallyType = TallyProcessType.CalcStart ;
                    _TallyEventArgs.ProgressIndex = 5;
                    _TallyEventArgs.ProgressCount = 100;
                    TallyEvent(this, _TallyEventArgs);
                    System.Windows.Forms.Application.DoEvents();
                }

                /********************************
                * 瞬間値、時間率、最大値 集計
                *******************************/
                Stat = ExecuteNewMachineCalc();
                // The calculation worker gets this class's interval, mode and SetAutoCalc, and
                // TallyType.Calc for the instantaneous, time-rate and maximum tally named above.
                Stat.AddCalcTime = this.AddCalcTime;
                Stat.AppType = AppType;
                Stat.TallyMode = TallyMode;
                Stat.TallyType = TallyType.Calc;
                Stat.MachineData = this.SetAutoCalc;
                // The worker is filled from this class's machine information and display selection
                // before it runs.
                Stat.InformationData.Assign(this._Information);
                Stat.ReportDisplay.Assign(this._ItemReportDisplay);
                // Subscribing before the run routes the worker's progress and cancel events
                // through DoTallyEvent, which keeps _TallyEventArgs current for the check after
                // the pass.
                Stat.TallyEvent += new TallyStatisticsBase.TallyEventHandler(DoTallyEvent);

                // Daily mode runs ExecuteDaily and keeps date-keyed lists. The final argument is
                // false in this calculation pass and true in the average pass below.
                if (TallyMode == TallyMode.Daily)
                {
                    Stopwatch sw1 = new Stopwatch();
                    sw1.Start();
                    Stat.ExecuteDaily(startDate, endDate, fileName, false);
                    sw1.Stop();
                    
                    // The first pass's average-date list is captured here so it can be set on the
                    // average worker after that worker's own daily run.
                    itemsDate = Stat.GetItemsAveDate;
                    _ItemsDaily = Stat.ItemsDate;
                    // UpdateYScaleData is called before the list's MaxData and MinData are read
                    // below.
                    _ItemsDaily.UpdateYScaleData();

                    // Folds the list's range into the running extremes. For example, a running max
                    // of 71.0 and a list max of 74.3 give 74.3, while a list max of 69.0 leaves
                    // 71.0.
                    _MaxData = Math.Max(_MaxData, _ItemsDaily.MaxData);
                    _MinData = Math.Min(_MinData, _ItemsDaily.MinData);
                }
                else
                {
                    Stopwatch sw1 = new Stopwatch();
                    sw1.Start();
                    Stat.Execute(startDate, endDate, fileName, false);
                    sw1.Stop();
                    
                    // Non-daily results come from Items, and UpdateYScaleData runs on them before
                    // their extremes are folded in.
                    _Items = Stat.Items;
                    _Items.UpdateYScaleData();

                    _MaxData = Math.Max(_MaxData, _Items.MaxData);
                    _MinData = Math.Min(_MinData, _Items.MinData);
                }

                // Here _TallyEventArgs holds either the last args relayed by DoTallyEvent during
                // the pass or the stage args created above. Cancel ends the tally, and the finally
                // block still raises TallyEnd.
                if (_TallyEventArgs.TallyType == TallyProcessType.Cancel)
                {
                    return;
                }

                // Removing with a newly built delegate works because delegates compare equal on
                // target and method. This stops the calculation worker's later events from
                // reaching DoTallyEvent.
                Stat.TallyEvent -= new TallyStatisticsBase.TallyEventHandler(DoTallyEvent);

                /**************************************
                 * 平均値　1時間平均
                 *
                 *************************************/
                StatAve = ExecuteNewMachineCalc();

                // The hourly-average stage is announced at 30 out of 100.
                if (TallyEvent != null)
                {
                    _TallyEventArgs = new TallyEventArgs();
                    _TallyEventArgs.TallyType = TallyProcessType.HourAveStart ;
                    _TallyEventArgs.ProgressIndex = 30;
                    _TallyEventArgs.ProgressCount = 100;
                    TallyEvent(this, _TallyEventArgs);
                    System.Windows.Forms.Application.DoEvents();
                }

                if (_bkWorker != null)
                {
                    _bkWorker.ReportProgress(0, TallyProcessType.HourAveStart);
                }

                // 次集計１時間
                StatAve.AddCalcTime = 3600;
                // The average worker gets the AddCalcTime of 3600 set above for the one-hour
                // average named in the stage comment, plus TallyType.Average. Unlike the
                // calculation pass, MachineData is not set here.
                StatAve.AppType = AppType;
                StatAve.TallyMode = TallyMode;
                StatAve.TallyType = TallyType.Average;
                StatAve.InformationData.Assign(this._Information);
                StatAve.ReportDisplay.Assign(this._ItemReportDisplay);

                // Routes the average worker's events, including any Cancel, through DoTallyEvent
                // for the check after this pass.
                StatAve.TallyEvent += new TallyStatisticsBase.TallyEventHandler(DoTallyEvent);
                

                if (TallyMode == TallyMode.Daily)
                {
                    Stopwatch sw2 = new Stopwatch();
                    sw2.Start();
                    // Daily averages run with the final argument true; the first pass's
                    // average-date list is set on the worker only after this call returns.
                    StatAve.ExecuteDaily(startDate, endDate, fileName, true);
                    sw2.Stop();
                    
                    // Set after ExecuteDaily and before ItemsAveDate is read. In non-daily mode
                    // the captured list is not used.
                    StatAve.SetItemsAveDate = itemsDate;
                    _ItemsDailyAve = StatAve.ItemsAveDate;
                    _ItemsDailyAve.UpdateYScaleData();

                    // Hourly averages widen the same running extremes, so MaxData and MinData
                    // cover both the calculation and average lists.
                    _MaxData = Math.Max(_MaxData, _ItemsDailyAve.MaxData);
                    _MinData = Math.Min(_MinData, _ItemsDailyAve.MinData);
                }
                else
                {
                    Stopwatch sw2 = new Stopwatch();
                    sw2.Start();
                    StatAve.Execute(startDate, endDate, fileName, true);
                    sw2.Stop();
                    
                    // Non-daily averages come from the worker's Items, as in the calculation pass.
                    _ItemsAve = StatAve.Items;
                    _ItemsAve.UpdateYScaleData();

                    _MaxData = Math.Max(_MaxData, _ItemsAve.MaxData);
                    _MinData = Math.Min(_MinData, _ItemsAve.MinData);
                }

                // A Cancel relayed during the average pass ends the tally before the time-zone
                // worker is created.
                if (_TallyEventArgs.TallyType == TallyProcessType.Cancel)
                {
                    return;
                }

                //---------------------------------------------------
                // ﾀｲﾑｿﾞｰﾝ集計処理
                //---------------------------------------------------
                StatAve = ExecuteNewMachineCalc();
                
                // The time-zone stage is announced at 60 out of 100.
                if (TallyEvent != null)
                {
                    _TallyEventArgs = new TallyEventArgs();
                    _TallyEventArgs.TallyType = TallyProcessType.TimeZoneStart ;
                    _TallyEventArgs.ProgressIndex = 60;
                    _TallyEventArgs.ProgressCount = 100;
                    TallyEvent(this, _TallyEventArgs);
                    System.Windows.Forms.Application.DoEvents();
                }

                if (_bkWorker != null)
                {
                    _bkWorker.ReportProgress(0, TallyProcessType.TimeZoneStart);
                }


                // The time-zone worker gets the same 3600 interval as the average worker.
                StatAve.AddCalcTime = 3600;
                StatAve.AppType = AppType;
                StatAve.ReportDisplay.Assign(this._ItemReportDisplay);
                // The worker is forced to TallyMode.TimeZone whatever this class's mode is, while
                // the choice between ExecuteTimeZoneDaily and ExecuteTimeZone below still follows
                // this class's TallyMode.
                StatAve.TallyMode = TallyMode.TimeZone;        //63/44,09のタイムゾーン集計でも、
                // 他の間欠測定モードと同様の処理を
                // 行なってから集計を行なうために、
                // 一旦都度測定時と同じタイプに偽装
                // を行なってからここは処理を行なう。
                StatAve.TallyType = TallyType.TimeZone;
                StatAve.InformationData.Assign(this._Information);
                // Routes the time-zone worker's events through DoTallyEvent so the final cancel
                // check sees them.
                StatAve.TallyEvent += new TallyStatisticsBase.TallyEventHandler(DoTallyEvent);

                if (TallyMode == TallyMode.Daily)
                {
                    Stopwatch sw3 = new Stopwatch();
                    sw3.Start();
                    // Time-zone results are stored as lists of their own and do not change MaxData
                    // or MinData.
                    StatAve.ExecuteTimeZoneDaily(startDate, endDate, fileName);
                    sw3.Stop();
                    
                    _TimeZoneDailyList = StatAve.TimeZoneDateList;
                }
                else
                {
                    Stopwatch sw3 = new Stopwatch();
                    sw3.Start();
                    StatAve.ExecuteTimeZone(startDate, endDate, fileName);
                    sw3.Stop();
                    
                    // Non-daily time-zone results come from the worker's TimeZoneList.
                    _TimeZoneList = StatAve.TimeZoneList;
                }

                // A Cancel after the time-zone pass returns here; both this and normal completion
                // reach the finally block next.
                if (_TallyEventArgs.TallyType == TallyProcessType.Cancel)
                {
                    return;
                }
            }
            finally
            {
                // TallyEnd at 100 of 100 is raised whether the tally finished, was cancelled or
                // threw. The BackgroundWorker gets no end report from this method.
                if (TallyEvent != null)
                {
                    _TallyEventArgs = new TallyEventArgs();
                    _TallyEventArgs.TallyType = TallyProcessType.TallyEnd;
                    _TallyEventArgs.ProgressIndex = 100;
                    _TallyEventArgs.ProgressCount = 100;
                    TallyEvent(this, _TallyEventArgs);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }


        //---------------------------------------------------
        /// <summary>
        /// 機種に応じた集計クラスの生成
        /// </summary>
        //---------------------------------------------------
        private TallyStatisticsBase ExecuteNewMachineCalc()
        {
            // Starts null. Every branch below assigns it, with the NL-62/42 classes as the
            // fallback for any machine not matched earlier.
            TallyStatisticsBase StatWork = null;

            // Tests run top to bottom and the first match wins. A DA40 Viewer gets its class only
            // with EU data; with other data types it falls through to the later tests and, unless
            // one matches it, to the fallback.
            if (_Information.DataType == StoreDataType.EU &&
                _Information.MachineName == MachineType.DA40Viewer)
            {
                //-----------------------------------------------
                // DA40 Viewer
                //-----------------------------------------------
                StatWork = new TallyDA40EUAuto1();
            }
            else if (_Information.MachineName == MachineType.NX42RT)
            {
                //-----------------------------------------------
                // NX42
                //-----------------------------------------------
                if (_Information.MeasurementMode != StoreMeasurementMode.Leq)
                {
                    // In the branches after DA40 Viewer, a non-Leq measurement mode selects the
                    // Auto1 class and Leq selects the Auto2 class. NX42RT, NA28, SXA1RT and NX62RT
                    // all share the RTA pair.
                    StatWork = new TallyRTAAuto1();
                }
                else
                {
                    StatWork = new TallyRTAAuto2();
                }
            }
            else if (_Information.MachineName == MachineType.NA28)
            {
                //-----------------------------------------------
                // NA28
                //-----------------------------------------------
                if (_Information.MeasurementMode != StoreMeasurementMode.Leq)
                {
                    // NA28 uses the same RTA pair as NX42RT.
                    StatWork = new TallyRTAAuto1();
                }
                else
                {
                    StatWork = new TallyRTAAuto2();
                }
            }
            else if (_Information.MachineName == MachineType.SXA1RT)
            {
                //-----------------------------------------------
                // SXA1RT
                //-----------------------------------------------
                if (_Information.MeasurementMode != StoreMeasurementMode.Leq)
                {
                    // SXA1RT uses the same RTA pair.
                    StatWork = new TallyRTAAuto1();
                }
                else
                {
                    StatWork = new TallyRTAAuto2();
                }
            }
            else if (_Information.MachineName == MachineType.NX62RT)
            {
                //-----------------------------------------------
                // NX62RT
                //-----------------------------------------------
                if (_Information.MeasurementMode != StoreMeasurementMode.Leq)
                {
                    // NX62RT uses the same RTA pair.
                    StatWork = new TallyRTAAuto1();
                }
                else
                {
                    StatWork = new TallyRTAAuto2();
                }
            }
            else if (_Information.MachineName == MachineType.NA28SLM)
            {
                //-----------------------------------------------
                // NA28TypeSLM
                //-----------------------------------------------
                if (_Information.MeasurementMode != StoreMeasurementMode.Leq)
                {
                    // The NA28 SLM classes are built with true here, whereas ExecuteArbitrarily
                    // builds them with false.
                    StatWork = new TallyNA28SLMAuto1(true);
                }
                else
                {
                    StatWork = new TallyNA28SLMAuto2(true);
                }
            }
            else if (_Information.MachineName == MachineType.VM53A ||
                     _Information.MachineName == MachineType.VM53PA1)
            {
                //-----------------------------------------------
                // VM53系
                //-----------------------------------------------
                if (_Information.MeasurementMode != StoreMeasurementMode.Leq)
                {
                    // VM53A and VM53PA1 share the VM pair.
                    StatWork = new TallyVMAuto1();
                }
                else
                {
                    StatWork = new TallyVMAuto2();
                }
            }
            else if (_Information.MachineName == MachineType.VM55 ||
                     _Information.MachineName == MachineType.VX55RT)
            {
                //-----------------------------------------------
                // VM55系
                //-----------------------------------------------
                if (_Information.MeasurementMode != StoreMeasurementMode.Leq)
                {
                    // VM55 and VX55RT share the VM55 pair here, although ExecuteArbitrarily gives
                    // VX55RT its own classes.
                    StatWork = new TallyVM55Auto1();
                }
                else
                {
                    StatWork = new TallyVM55Auto2();
                }
            }
            else if (_Information.MachineName == MachineType.VM57 ||
                     _Information.MachineName == MachineType.VX57RT)
            {
                //-----------------------------------------------
                // VM57系
                //-----------------------------------------------
                if (_Information.MeasurementMode != StoreMeasurementMode.Leq)
                {
                    // VM57 and VX57RT share the VM57 pair here, although ExecuteArbitrarily gives
                    // VX57RT its own classes.
                    StatWork = new TallyVM57Auto1();
                }
                else
                {
                    StatWork = new TallyVM57Auto2();
                }
            }
            else if (Common.IsNL43Series(_Information.MachineName))
            {
                //-----------------------------------------------
                // 63RT
                //-----------------------------------------------
                if (_Information.MeasurementMode != StoreMeasurementMode.Leq)
                {
                    // This test comes before the NX43RT/63RT test, so a machine for which both
                    // predicates hold gets the NL43 classes.
                    StatWork = new TallyNL43Auto1();
                }
                else
                {
                    StatWork = new TallyNL43Auto2();
                }
            }
            else if (Common.IsNX43RT63RT(_Information.MachineName))
            {
                //-----------------------------------------------
                // 43RT
                //-----------------------------------------------
                if (_Information.MeasurementMode != StoreMeasurementMode.Leq)
                {
                    // Machines matching Common.IsNX43RT63RT but not the NL43 test get the NX43RT
                    // pair.
                    StatWork = new TallyNX43RTAuto1();
                }
                else
                {
                    StatWork = new TallyNX43RTAuto2();
                }
            }
            else
            {
                //-----------------------------------------------
                // NL-62/42
                //-----------------------------------------------
                if (_Information.MeasurementMode != StoreMeasurementMode.Leq)
                {
                    // Fallback for every machine not matched above, split by measurement mode like
                    // the other branches.
                    StatWork = new TallyNLAuto1();
                }
                else
                {
                    StatWork = new TallyNLAuto2();
                }
            }

            // Every branch constructs a new worker, so Execute's three passes never share a worker
            // instance.
            return StatWork;
        }

        //---------------------------------------------------
        /// <summary>
        /// 無作為抽出集計処理
        /// </summary>
        /// <param name="startDate">開始日時</param>
        /// <param name="endDate">終了日時</param>
        /// <param name="fileName">出力ファイル名</param>
        //---------------------------------------------------
        public virtual void ExecuteArbitrarily(DateTime startDate, DateTime endDate, string fileName)
        {
            // Chosen by machine family below; every path assigns it before the shared setup that
            // follows the branches.
            TallyStatisticsBase Stat;
            // Row list built locally for machines whose report rows come from the data items or
            // constant tables rather than from the caller's display selection.
            ReportDisplay itemReportDisplay = new ReportDisplay();

            // ArbitrarilyStart is raised before the try block, so an exception from a handler here
            // skips the ArbitrarilyEnd raised in the finally block.
            if (TallyEvent != null)
            {
                _TallyEventArgs = new TallyEventArgs();
                _TallyEventArgs.TallyType = TallyProcessType.ArbitrarilyStart;
                _TallyEventArgs.ProgressIndex = 0;
                _TallyEventArgs.ProgressCount = 100;
                TallyEvent(this, _TallyEventArgs);
                System.Windows.Forms.Application.DoEvents();
            }

            try
            {
                // Vibration machines are handled first; any other MachineDisplay value takes the
                // acoustic branch.
                if (_Information.MachineDisplay == MachineDisplayType.Vibration)
                {
                    //----------------------------------
                    // 振動データ
                    //----------------------------------
                    int index;
                    ReportDisplayItem reportDisplay;

                    // VM55 and VM57 build no rows here and receive the caller's display selection
                    // after this chain, while VX55RT and VX57RT build their own.
                    if (_Information.MachineName == MachineType.VM55)
                    {
                        //----------------------------------
                        // VM-55R/S
                        //----------------------------------
                        if (_Information.MeasurementMode != StoreMeasurementMode.Leq)
                        {
                            Stat = new TallyVM55Auto1();
                        }
                        else
                        {
                            Stat = new TallyVM55Auto2();
                        }
                    }
                    else if (_Information.MachineName == MachineType.VM57)
                    {
                        //----------------------------------
                        // VM-57R/S
                        //----------------------------------
                        if (_Information.MeasurementMode != StoreMeasurementMode.Leq)
                        {
                            Stat = new TallyVM57Auto1();
                        }
                        else
                        {
                            Stat = new TallyVM57Auto2();
                        }
                    }
                    else if (_Information.MachineName == MachineType.VX55RT)
                    {
                        //----------------------------------
                        // VX-55RT
                        //----------------------------------
                        if (_Information.MeasurementMode == StoreMeasurementMode.Leq)
                        {
                            //----------------------------------
                            // オクターブ
                            //----------------------------------
                            index = 0;
                            // In Leq mode each configured data item becomes one report row in item
                            // order; for example, three items give DataOrder 0, 1 and 2.
                            foreach (CalcItemsBase item in _Information.DataItem.Items)
                            {
                                reportDisplay = new ReportDisplayItem();
                                reportDisplay.DataIndex = item.Index;
                                reportDisplay.OctaveIndex = item.Octave;
                                reportDisplay.DataOrder = index;
                                reportDisplay.DataValid = true;
                                itemReportDisplay.Add(reportDisplay);
                                index++;
                            }

                            // The built list is assigned right after construction, and the shared
                            // setup below skips _ItemReportDisplay for this machine so the
                            // caller's selection is not assigned over it.
                            Stat = new TallyVX55RTAuto2();
                            Stat.ReportDisplay.Assign(itemReportDisplay);
                        }
                        else
                        {
                            //----------------------------------
                            // 時間率
                            //----------------------------------
                            index = 0;
                            // Time-rate rows pair every display kind with every level band from
                            // the constant tables, e.g. 4 kinds and 3 bands give 12 rows.
                            // DataIndex is looked up in dictDataDispKind, which throws
                            // KeyNotFoundException for a kind it lacks.
                            foreach (DataDisplayKind dataDisplay in CommonConst.DataDisplayListVX55RT)
                            {
                                foreach (DataAdditionKind octave in CommonConst.VX55RTLvDispList)
                                {
                                    reportDisplay = new ReportDisplayItem();
                                    reportDisplay.DataIndex = CommonConst.dictDataDispKind[dataDisplay];
                                    reportDisplay.OctaveIndex = octave;
                                    reportDisplay.DataOrder = index;
                                    reportDisplay.DataValid = true;

                                    itemReportDisplay.Add(reportDisplay);
                                }
                            }

                            // Non-Leq VX55RT uses its Auto1 class with the time-rate rows just
                            // built.
                            Stat = new TallyVX55RTAuto1();
                            Stat.ReportDisplay.Assign(itemReportDisplay);
                        }
                    }
                    else if (_Information.MachineName == MachineType.VX57RT)
                    {
                        //----------------------------------
                        // VX-57RT
                        //----------------------------------
                        if (_Information.MeasurementMode == StoreMeasurementMode.Leq)
                        {
                            //----------------------------------
                            // オクターブ
                            //----------------------------------
                            index = 0;
                            // VX57RT builds its Leq rows from the data items in the same way as
                            // VX55RT.
                            foreach (CalcItemsBase item in _Information.DataItem.Items)
                            {
                                reportDisplay = new ReportDisplayItem();
                                reportDisplay.DataIndex = item.Index;
                                reportDisplay.OctaveIndex = item.Octave;
                                reportDisplay.DataOrder = index;
                                reportDisplay.DataValid = true;
                                itemReportDisplay.Add(reportDisplay);
                                index++;
                            }

                            // The built rows are assigned here and protected from the caller's
                            // selection by the check after this chain.
                            Stat = new TallyVX57RTAuto2();
                            Stat.ReportDisplay.Assign(itemReportDisplay);
                        }
                        else
                        {
                            //----------------------------------
                            // 時間率
                            //----------------------------------
                            index = 0;
                            // Time-rate rows for VX57RT are built from the same constant tables as
                            // for VX55RT.
                            foreach (DataDisplayKind dataDisplay in CommonConst.DataDisplayListVX55RT)
                            {
                                foreach (DataAdditionKind octave in CommonConst.VX55RTLvDispList)
                                {
                                    reportDisplay = new ReportDisplayItem();
                                    reportDisplay.DataIndex = CommonConst.dictDataDispKind[dataDisplay];
                                    reportDisplay.OctaveIndex = octave;
                                    reportDisplay.DataOrder = index;
                                    reportDisplay.DataValid = true;

                                    itemReportDisplay.Add(reportDisplay);
                                }
                            }

                            // Non-Leq VX57RT uses its Auto1 class with the rows just built.
                            Stat = new TallyVX57RTAuto1();
                            Stat.ReportDisplay.Assign(itemReportDisplay);
                        }
                    }
                    else
                    {
                        //----------------------------------
                        // VM-53
                        //----------------------------------
                        if (_Information.MeasurementMode != StoreMeasurementMode.Leq)
                        {
                            // Any other vibration machine uses the VM pair, chosen by measurement
                            // mode.
                            Stat = new TallyVMAuto1();
                        }
                        else
                        {
                            Stat = new TallyVMAuto2();
                        }
                    }

                    // Only AppType and the machine information are set here; TallyMode, TallyType
                    // and AddCalcTime are not set anywhere in this method.
                    Stat.AppType = AppType;
                    Stat.InformationData.Assign(this._Information);

                    // VX55RT and VX57RT are excluded so the caller's selection is not assigned
                    // over the lists built for them above.
                    if (_Information.MachineName != MachineType.VX55RT &&
                        _Information.MachineName != MachineType.VX57RT)
                    {
                        Stat.ReportDisplay.Assign(this._ItemReportDisplay);
                    }
                }
                else
                {
                    //----------------------------------
                    // 音響データ
                    //----------------------------------
                    int index;
                    ReportDisplayItem reportDisplay;
                    DataAdditionKind[] ArListOct;

                    // A DA40 Viewer with EU data keeps the caller's display selection. With other
                    // data types it reaches the final else block and is handled there with the NL
                    // machines.
                    if (_Information.DataType == StoreDataType.EU &&
                        _Information.MachineName == MachineType.DA40Viewer)
                    {
                        //-----------------------------------------------
                        // DA40 Viewer
                        //-----------------------------------------------
                        Stat = new TallyDA40EUAuto1();
                    }
                    else if (_Information.MachineName == MachineType.NX42RT ||
                             _Information.MachineName == MachineType.NA28 ||
                             _Information.MachineName == MachineType.SXA1RT ||
                             _Information.MachineName == MachineType.NX62RT)
                    {
                        //----------------------------------
                        // NX-42RT / NA-28 / SXA1RT / NX62RT
                        //----------------------------------
                        if (_Information.MeasurementMode != StoreMeasurementMode.Leq)
                        {
                            //----------------------------------
                            // 時間率
                            //----------------------------------
                            index = 0;
                            // POA band rows are kept only when the data items include POA; rows
                            // for every other band in the chosen list are always kept.
                            bool bPOA = false;
                            if (_Information.DataItem.IsValid(DataAdditionKind.POA))
                            {
                                bPOA = true;
                            }

                            // For each display kind, rows go Sub (when present), then Main, then
                            // every band of the chosen list, so the report groups rows by display
                            // kind.
                            foreach (DataDisplayKind dataDisplay in CommonConst.DataDisplayList)
                            {
                                if (_Information.DataItem.IsValid(DataAdditionKind.Sub))
                                {
                                    reportDisplay = new ReportDisplayItem();
                                    // Sub rows use the sub-channel frequency and time, Main rows
                                    // the attribute frequency and time, and band rows the band
                                    // settings. Common.GetDataKindIndex maps each setting pair
                                    // plus the kind to the row's data index.
                                    reportDisplay.DataIndex = Common.GetDataKindIndex(_Information.MachineName,
                                                                                    _Information.Sub_Frequency,
                                                                                    _Information.Sub_Time,
                                                                                    dataDisplay);
                                    reportDisplay.OctaveIndex = DataAdditionKind.Sub;
                                    reportDisplay.DataOrder = index;
                                    reportDisplay.DataValid = true;

                                    itemReportDisplay.Add(reportDisplay);
                                }

                                reportDisplay = new ReportDisplayItem();
                                reportDisplay.DataIndex = Common.GetDataKindIndex(_Information.MachineName,
                                                                                _Information.AttributeFreq,
                                                                                _Information.AttributeTime,
                                                                                dataDisplay);
                                reportDisplay.OctaveIndex = DataAdditionKind.Main;
                                reportDisplay.DataOrder = index;
                                reportDisplay.DataValid = true;

                                itemReportDisplay.Add(reportDisplay);

                                // The band list defaults to Octave1List and is replaced only when
                                // a case below matches. An unrecognised AnalysisMode therefore
                                // still yields 1/1-octave rows, even for NX62RT.
                                ArListOct = CommonConst.Octave1List;
                                DataAdditionKind[] ArList1Oct = CommonConst.Octave1List;
                                DataAdditionKind[] ArList3Oct = CommonConst.Octave3List;
                                // NX62RT swaps in its own 1/1 and 1/3 lists, the high-pass
                                // variants when HighPassModeBoolean is set. These only take effect
                                // through the AnalysisMode strings below.
                                if (_Information.MachineName == MachineType.NX62RT)
                                {
                                    if (_Information.HighPassModeBoolean)
                                    {
                                        ArList1Oct = CommonConst.HPFOctave1_62List;
                                        ArList3Oct = CommonConst.HPFOctave3_62List;
                                    }
                                    else
                                    {
                                        ArList1Oct = CommonConst.Octave1_62List;
                                        ArList3Oct = CommonConst.Octave3_62List;
                                    }
                                }

                                // SXA1RT ignores the AnalysisMode string and picks its list from
                                // AnalysisOctaveMode: Oct1 gives the 1/1 list and any other value
                                // gives the 1/3 list.
                                if (_Information.MachineName == MachineType.SXA1RT)
                                {
                                    if (_Information.AnalysisOctaveMode == AnalysisModeOctave.Oct1)
                                    {
                                        ArListOct = CommonConst.Octave1_SXA1List;
                                    }
                                    else
                                    {
                                        ArListOct = CommonConst.Octave3_SXA1List;
                                    }
                                }
                                else
                                {
                                    // AnalysisMode is compared as exact, case-sensitive strings,
                                    // with two spellings accepted for each single mode.
                                    // "1/1&1/3oct" takes OctaveAllList, which has no NX62RT
                                    // variant.
                                    if (_Information.AnalysisMode == "Octave" ||
                                        _Information.AnalysisMode == "1/1oct")
                                    {
                                        ArListOct = ArList1Oct;
                                    }
                                    else if (_Information.AnalysisMode == "1/3 Octave" ||
                                             _Information.AnalysisMode == "1/3oct")
                                    {
                                        ArListOct = ArList3Oct;
                                    }
                                    else if (_Information.AnalysisMode == "1/1&1/3oct")
                                    {
                                        ArListOct = CommonConst.OctaveAllList;
                                    }
                                }

                                // Band rows for one display kind all share the band frequency and
                                // time and differ only in OctaveIndex.
                                foreach (DataAdditionKind octave in ArListOct)
                                {
                                    if (((octave != DataAdditionKind.POA) ||
                                        ((octave == DataAdditionKind.POA) && (bPOA))))
                                    {

                                        reportDisplay = new ReportDisplayItem();
                                        reportDisplay.DataIndex = Common.GetDataKindIndex(_Information.MachineName,
                                                                                        _Information.Band_Frequency,
                                                                                        _Information.Band_Time,
                                                                                        dataDisplay);
                                        reportDisplay.OctaveIndex = octave;
                                        reportDisplay.DataOrder = index;
                                        reportDisplay.DataValid = true;
                                        itemReportDisplay.Add(reportDisplay);
                                    }
                                }
                            }
                            // TallyRTAAuto1Oct serves non-Leq data; the Leq branch below builds
                            // rows from the data items for TallyRTAAuto2Oct.
                            Stat = new TallyRTAAuto1Oct();
                            Stat.ReportDisplay.Assign(itemReportDisplay);
                        }
                        else
                        {
                            //----------------------------------
                            // レベル
                            //----------------------------------
                            index = 0;
                            // Leq rows are taken straight from the configured data items with
                            // consecutive DataOrder values.
                            foreach (CalcItemsBase item in _Information.DataItem.Items)
                            {
                                reportDisplay = new ReportDisplayItem();
                                reportDisplay.DataIndex = item.Index;
                                reportDisplay.OctaveIndex = item.Octave;
                                reportDisplay.DataOrder = index;
                                reportDisplay.DataValid = true;
                                itemReportDisplay.Add(reportDisplay);
                                index++;
                            }

                            // The item-based rows are assigned here; the shared setup skips the
                            // caller's selection for these machines.
                            Stat = new TallyRTAAuto2Oct();
                            Stat.ReportDisplay.Assign(itemReportDisplay);
                        }
                    }
                    else if (_Information.MachineName == MachineType.NA28SLM)
                    {
                        //----------------------------------
                        // NA28 SLM
                        //----------------------------------
                        index = 0;
                        // Leq rows come straight from the data items. The NA28 SLM classes are
                        // built with false here, unlike in ExecuteNewMachineCalc.
                        if (_Information.MeasurementMode == StoreMeasurementMode.Leq)
                        {
                            foreach (CalcItemsBase item in _Information.DataItem.Items)
                            {
                                reportDisplay = new ReportDisplayItem();
                                reportDisplay.DataIndex = item.Index;
                                reportDisplay.OctaveIndex = item.Octave;
                                reportDisplay.DataOrder = index;
                                reportDisplay.DataValid = true;
                                itemReportDisplay.Add(reportDisplay);
                                index++;
                            }
                            Stat = new TallyNA28SLMAuto2(false);
                            Stat.ReportDisplay.Assign(itemReportDisplay);
                        }
                        else
                        {
                            // Non-Leq rows go Main then Sub for each display kind, the reverse of
                            // the RTA group, and DataOrder counts up across all rows; e.g. two
                            // kinds with Sub present give orders 0 to 3.
                            foreach (DataDisplayKind dataDisplay in CommonConst.DataDisplayList)
                            {
                                reportDisplay = new ReportDisplayItem();
                                reportDisplay.DataIndex = Common.GetDataKindIndex(_Information.MachineName,
                                                                                _Information.AttributeFreq,
                                                                                _Information.AttributeTime,
                                                                                dataDisplay);
                                reportDisplay.OctaveIndex = DataAdditionKind.Main;
                                reportDisplay.DataOrder = index;
                                reportDisplay.DataValid = true;

                                itemReportDisplay.Add(reportDisplay);
                                index++;

                                if (_Information.DataItem.IsValid(DataAdditionKind.Sub))
                                {
                                    reportDisplay = new ReportDisplayItem();
                                    reportDisplay.DataIndex = Common.GetDataKindIndex(_Information.MachineName,
                                                                                    _Information.Sub_Frequency,
                                                                                    _Information.Sub_Time,
                                                                                    dataDisplay);
                                    reportDisplay.OctaveIndex = DataAdditionKind.Sub;
                                    reportDisplay.DataOrder = index;
                                    reportDisplay.DataValid = true;

                                    itemReportDisplay.Add(reportDisplay);
                                    index++;
                                }
                            }

                            // The NA28 SLM time-rate class receives the rows just built.
                            Stat = new TallyNA28SLMAuto1(false);
                            Stat.ReportDisplay.Assign(itemReportDisplay);
                        }
                    }
                    else
                    {
                        // The remaining acoustic machines are NL43-series, NX43RT/63RT and the
                        // NL-62/42 fallback, split first by measurement mode.
                        if (_Information.MeasurementMode == StoreMeasurementMode.Leq)
                        {
                            // NL43-series and fallback machines build no rows here and receive the
                            // caller's selection in the shared setup.
                            if (Common.IsNL43Series(_Information.MachineName))
                            {
                                //-----------------------------------------------
                                // NL-63RT
                                //-----------------------------------------------
                                Stat = new TallyNL43Auto2();
                            }
                            else if (Common.IsNX43RT63RT(_Information.MachineName))
                            {
                                //-----------------------------------------------
                                // NX-43RT
                                //-----------------------------------------------
                                index = 0;
                                // Leq NX43RT/63RT rows come from the configured data items,
                                // numbered in item order.
                                foreach (CalcItemsBase item in _Information.DataItem.Items)
                                {
                                    reportDisplay = new ReportDisplayItem();
                                    reportDisplay.DataIndex = item.Index;
                                    reportDisplay.OctaveIndex = item.Octave;
                                    reportDisplay.DataOrder = index;
                                    reportDisplay.DataValid = true;
                                    itemReportDisplay.Add(reportDisplay);
                                    index++;
                                }
                                Stat = new TallyNX43RTAuto2();
                                Stat.ReportDisplay.Assign(itemReportDisplay);
                            }
                            else
                            {
                                //-----------------------------------------------
                                // NL-62/42
                                //-----------------------------------------------
                                Stat = new TallyNLAuto2();
                            }
                        }
                        else
                        {
                            if (Common.IsNL43Series(_Information.MachineName))
                            {
                                //-----------------------------------------------
                                // NL-63RT
                                //-----------------------------------------------
                                Stat = new TallyNL43Auto1();
                            }
                            else if (Common.IsNX43RT63RT(_Information.MachineName))
                            {
                                //-----------------------------------------------
                                // NX-43RT
                                //-----------------------------------------------
                                index = 0;
                                // Rows are built per display kind from the 43RT table. Leq_mov and
                                // Ltm5 are skipped entirely, so they get no channel or band rows.
                                foreach (DataDisplayKind dataDisplay in CommonConst.DataDisplayList43RT)
                                {
                                    bool Lex_8h_Valid = ((dataDisplay == DataDisplayKind.Leq_mov) ||
                                                         (dataDisplay == DataDisplayKind.Ltm5)) ? false : true;
                                    if (Lex_8h_Valid == true)
                                    {
                                        // Channel rows come in the order Main, Sub1, Sub2, Sub3,
                                        // POA, each only when the data items include it and each
                                        // with that channel's own frequency and time settings; POA
                                        // uses the band settings.
                                        if (_Information.DataItem.IsValid(DataAdditionKind.Main))
                                        {
                                            reportDisplay = new ReportDisplayItem();
                                            reportDisplay.DataIndex = Common.GetDataKindIndex(_Information.MachineName,
                                                                            _Information.AttributeFreqMain,
                                                                            _Information.AttributeTimeMain,
                                                                            dataDisplay);
                                            reportDisplay.OctaveIndex = DataAdditionKind.Main;
                                            reportDisplay.DataOrder = index;
                                            reportDisplay.DataValid = true;
                                            itemReportDisplay.Add(reportDisplay);
                                            index++;
                                        }
                                        //----------------------------------
                                        // Subch.1
                                        //----------------------------------
                                        if (_Information.DataItem.IsValid(DataAdditionKind.Sub1))
                                        {
                                            reportDisplay = new ReportDisplayItem();
                                            reportDisplay.DataIndex = Common.GetDataKindIndex(_Information.MachineName,
                                                                            _Information.AttributeFreqSub1,
                                                                            _Information.AttributeTimeSub1,
                                                                            dataDisplay);
                                            reportDisplay.OctaveIndex = DataAdditionKind.Sub1;
                                            reportDisplay.DataOrder = index;
                                            reportDisplay.DataValid = true;
                                            itemReportDisplay.Add(reportDisplay);
                                            index++;
                                        }
                                        //----------------------------------
                                        // Subch.2
                                        //----------------------------------
                                        if (_Information.DataItem.IsValid(DataAdditionKind.Sub2))
                                        {
                                            reportDisplay = new ReportDisplayItem();
                                            reportDisplay.DataIndex = Common.GetDataKindIndex(_Information.MachineName,
                                                                            _Information.AttributeFreqSub2,
                                                                            _Information.AttributeTimeSub2,
                                                                            dataDisplay);
                                            reportDisplay.OctaveIndex = DataAdditionKind.Sub2;
                                            reportDisplay.DataOrder = index;
                                            reportDisplay.DataValid = true;
                                            itemReportDisplay.Add(reportDisplay);
                                            index++;
                                        }
                                        //----------------------------------
                                        // Subch.3
                                        //----------------------------------
                                        if (_Information.DataItem.IsValid(DataAdditionKind.Sub3))
                                        {
                                            reportDisplay = new ReportDisplayItem();
                                            reportDisplay.DataIndex = Common.GetDataKindIndex(_Information.MachineName,
                                                                            _Information.AttributeFreqSub3,
                                                                            _Information.AttributeTimeSub3,
                                                                            dataDisplay);
                                            reportDisplay.OctaveIndex = DataAdditionKind.Sub3;
                                            reportDisplay.DataOrder = index;
                                            reportDisplay.DataValid = true;
                                            itemReportDisplay.Add(reportDisplay);
                                            index++;
                                        }
                                        //----------------------------------
                                        // POA
                                        //----------------------------------
                                        if (_Information.DataItem.IsValid(DataAdditionKind.POA))
                                        {
                                            reportDisplay = new ReportDisplayItem();
                                            reportDisplay.DataIndex = Common.GetDataKindIndex(_Information.MachineName,
                                                                            _Information.Band_Frequency,
                                                                            _Information.Band_Time,
                                                                            dataDisplay);
                                            reportDisplay.OctaveIndex = DataAdditionKind.POA;
                                            reportDisplay.DataOrder = index;
                                            reportDisplay.DataValid = true;
                                            itemReportDisplay.Add(reportDisplay);
                                            index++;
                                        }
                                        //----------------------------------
                                        // Main
                                        //----------------------------------
                                        if ("Octave" == _Information.AnalysisMode)
                                        {
                                            // The AnalysisMode strings here differ from the RTA
                                            // group's: "Octave", "1/3 Octave" and "Octave + 1/3
                                            // Octave". Any other value adds no band rows for the
                                            // kind.
                                            ArListOct = CommonConst.Octave1_ListRT1;
                                            // NX63RT replaces the list with its own, using the
                                            // high-pass variant when
                                            // Common.IsDisableLowerFrequency returns true for the
                                            // band frequency; other machines in this family keep
                                            // the RT1 list.
                                            if (_Information.MachineName == MachineType.NX63RT)
                                            {
                                                if (Common.IsDisableLowerFrequency(_Information.Band_Frequency))
                                                {
                                                    ArListOct = CommonConst.HPFOctave1_63ListRT1;
                                                }
                                                else
                                                {
                                                    ArListOct = CommonConst.Octave1_63ListRT1;
                                                }
                                            }
                                            foreach (DataAdditionKind octave in ArListOct)
                                            {
                                                // POA is skipped inside band lists because it was
                                                // already added as a channel row above when present.
                                                if (octave != DataAdditionKind.POA)
                                                {
                                                    reportDisplay = new ReportDisplayItem();
                                                    reportDisplay.DataIndex = Common.GetDataKindIndex(_Information.MachineName,
                                                                                                    _Information.Band_Frequency,
                                                                                                    _Information.Band_Time,
                                                                                                    dataDisplay);

                                                    reportDisplay.OctaveIndex = octave;
                                                    reportDisplay.DataOrder = index;
                                                    reportDisplay.DataValid = true;
                                                    itemReportDisplay.Add(reportDisplay);
                                                    index++;
                                                }
                                            }
                                            //----------------------------------
                                            // Sub
                                            //----------------------------------
                                            if ("On" == _Information.Additional_Band)
                                            {
                                                // A second set of band rows is added only when
                                                // Additional_Band is exactly "On". It uses the RT2
                                                // list and Band2_Time with the same band frequency.
                                                ArListOct = CommonConst.Octave1_ListRT2;
                                                if (_Information.MachineName == MachineType.NX63RT)
                                                {
                                                    if (Common.IsDisableLowerFrequency(_Information.Band_Frequency))
                                                    {
                                                        ArListOct = CommonConst.HPFOctave1_63ListRT2;
                                                    }
                                                    else
                                                    {
                                                        ArListOct = CommonConst.Octave1_63ListRT2;
                                                    }
                                                }
                                                foreach (DataAdditionKind octave in ArListOct)
                                                {
                                                    if (octave != DataAdditionKind.POA)
                                                    {
                                                        reportDisplay = new ReportDisplayItem();
                                                        reportDisplay.DataIndex = Common.GetDataKindIndex(_Information.MachineName,
                                                                                                        _Information.Band_Frequency,
                                                                                                        _Information.Band2_Time,
                                                                                                        dataDisplay);

                                                        reportDisplay.OctaveIndex = octave;
                                                        reportDisplay.DataOrder = index;
                                                        reportDisplay.DataValid = true;
                                                        itemReportDisplay.Add(reportDisplay);
                                                        index++;
                                                    }
                                                }
                                            }

                                        }
                                        else if ("1/3 Octave" == _Information.AnalysisMode)
                                        {
                                            // The 1/3-octave mode follows the same pattern with
                                            // the 1/3 RT1 list for the first set of rows.
                                            ArListOct = CommonConst.Octave3_ListRT1;
                                            if (_Information.MachineName == MachineType.NX63RT)
                                            {
                                                if (Common.IsDisableLowerFrequency(_Information.Band_Frequency))
                                                {
                                                    ArListOct = CommonConst.HPFOctave3_63ListRT1;
                                                }
                                                else
                                                {
                                                    ArListOct = CommonConst.Octave3_63ListRT1;
                                                }
                                            }
                                            foreach (DataAdditionKind octave in ArListOct)
                                            {
                                                if (octave != DataAdditionKind.POA)
                                                {
                                                    reportDisplay = new ReportDisplayItem();
                                                    reportDisplay.DataIndex = Common.GetDataKindIndex(_Information.MachineName,
                                                                                                    _Information.Band_Frequency,
                                                                                                    _Information.Band_Time,
                                                                                                    dataDisplay);

                                                    reportDisplay.OctaveIndex = octave;
                                                    reportDisplay.DataOrder = index;
                                                    reportDisplay.DataValid = true;
                                                    itemReportDisplay.Add(reportDisplay);
                                                    index++;
                                                }
                                            }
                                            //----------------------------------
                                            // Sub
                                            //----------------------------------
                                            if ("On" == _Information.Additional_Band)
                                            {
                                                // The additional 1/3 rows use the RT2 list with
                                                // Band2_Time, again with NX63RT choosing its
                                                // high-pass or normal variant.
                                                ArListOct = CommonConst.Octave3_ListRT2;
                                                if (_Information.MachineName == MachineType.NX63RT)
                                                {
                                                    if (Common.IsDisableLowerFrequency(_Information.Band_Frequency))
                                                    {
                                                        ArListOct = CommonConst.HPFOctave3_63ListRT2;
                                                    }
                                                    else
                                                    {
                                                        ArListOct = CommonConst.Octave3_63ListRT2;
                                                    }
                                                }
                                                foreach (DataAdditionKind octave in ArListOct)
                                                {
                                                    if (octave != DataAdditionKind.POA)
                                                    {
                                                        reportDisplay = new ReportDisplayItem();
                                                        reportDisplay.DataIndex = Common.GetDataKindIndex(_Information.MachineName,
                                                                                                        _Information.Band_Frequency,
                                                                                                        _Information.Band2_Time,
                                                                                                        dataDisplay);

                                                        reportDisplay.OctaveIndex = octave;
                                                        reportDisplay.DataOrder = index;
                                                        reportDisplay.DataValid = true;
                                                        itemReportDisplay.Add(reportDisplay);
                                                        index++;
                                                    }
                                                }
                                            }

                                        }
                                        else if ("Octave + 1/3 Octave" == _Information.AnalysisMode)
                                        {
                                            //----------------------------------
                                            // オクターブ
                                            //----------------------------------
                                            ArListOct = CommonConst.Octave1_ListRT1;
                                            // The combined mode always adds both sets without
                                            // checking Additional_Band: 1/1 rows from the RT1 list
                                            // with Band_Time, then 1/3 rows from the RT2 list with
                                            // Band2_Time.
                                            if (_Information.MachineName == MachineType.NX63RT)
                                            {
                                                if (Common.IsDisableLowerFrequency(_Information.Band_Frequency))
                                                {
                                                    ArListOct = CommonConst.HPFOctave1_63ListRT1;
                                                }
                                                else
                                                {
                                                    ArListOct = CommonConst.Octave1_63ListRT1;
                                                }
                                            }
                                            foreach (DataAdditionKind octave in ArListOct)
                                            {
                                                if (octave != DataAdditionKind.POA)
                                                {
                                                    reportDisplay = new ReportDisplayItem();
                                                    reportDisplay.DataIndex = Common.GetDataKindIndex(_Information.MachineName,
                                                                                                    _Information.Band_Frequency,
                                                                                                    _Information.Band_Time,
                                                                                                    dataDisplay);

                                                    reportDisplay.OctaveIndex = octave;
                                                    reportDisplay.DataOrder = index;
                                                    reportDisplay.DataValid = true;
                                                    itemReportDisplay.Add(reportDisplay);
                                                    index++;
                                                }
                                            }
                                            //----------------------------------
                                            // 1/3オクターブ
                                            //----------------------------------
                                            ArListOct = CommonConst.Octave3_ListRT2;
                                            // The 1/3 set in combined mode uses the RT2 list, with
                                            // NX63RT choosing its variant the same way.
                                            if (_Information.MachineName == MachineType.NX63RT)
                                            {
                                                if (Common.IsDisableLowerFrequency(_Information.Band_Frequency))
                                                {
                                                    ArListOct = CommonConst.HPFOctave3_63ListRT2;
                                                }
                                                else
                                                {
                                                    ArListOct = CommonConst.Octave3_63ListRT2;
                                                }
                                            }
                                            foreach (DataAdditionKind octave in ArListOct)
                                            {
                                                if (octave != DataAdditionKind.POA)
                                                {
                                                    reportDisplay = new ReportDisplayItem();
                                                    reportDisplay.DataIndex = Common.GetDataKindIndex(_Information.MachineName,
                                                                                                    _Information.Band_Frequency,
                                                                                                    _Information.Band2_Time,
                                                                                                    dataDisplay);

                                                    reportDisplay.OctaveIndex = octave;
                                                    reportDisplay.DataOrder = index;
                                                    reportDisplay.DataValid = true;
                                                    itemReportDisplay.Add(reportDisplay);
                                                    index++;
                                                }
                                            }
                                        }
                                    }
                                }
                                // DataOrder has counted every row across all kinds. For example,
                                // Main, Sub1 and eight bands for the first kind give 0 to 9, and
                                // the next kind continues at 10.
                                Stat = new TallyNX43RTAuto1();
                                Stat.ReportDisplay.Assign(itemReportDisplay);
                            }
                            else
                            {
                              // Non-Leq fallback machines use TallyNLAuto1 with the caller's
                              // selection.
                              Stat = new TallyNLAuto1();
                            }
                        }
                    }

                    
                    // As in the vibration branch, only AppType and the machine information are
                    // set.
                    Stat.AppType = AppType;
                    Stat.InformationData.Assign(this._Information);

                    // Machines whose lists were built in this branch are excluded so the caller's
                    // selection is not assigned over them. DA40 Viewer, NL43-series and NL-62/42
                    // machines take the caller's selection.
                    if (_Information.MachineName != MachineType.NX42RT &&
                        _Information.MachineName != MachineType.NA28SLM &&
                        _Information.MachineName != MachineType.NA28 &&
                        _Information.MachineName != MachineType.SXA1RT &&
                        _Information.MachineName != MachineType.NX43RT &&
                        _Information.MachineName != MachineType.NX63RT &&
                        _Information.MachineName != MachineType.NX62RT)
                    {
                        Stat.ReportDisplay.Assign(this._ItemReportDisplay);
                    }
                }

                // Relays the worker's events through DoTallyEvent; this method does not check the
                // stored args for Cancel afterwards.
                Stat.TallyEvent += new TallyStatisticsBase.TallyEventHandler(DoTallyEvent);

                Stopwatch sw = new Stopwatch();
                sw.Start();
                Stat.ExecuteArbitrarily(startDate, endDate, fileName);
                sw.Stop();
                
                // The items and range are the worker's own, not the requested ones. MaxData and
                // MinData are not updated by this method.
                _Items = Stat.Items;
                _SelectStartDate = Stat.SelectStartDate;
                _SelectEndDate = Stat.SelectEndDate;

                // A single-point range is widened to cover that sample: the end moves to what
                // Common.AddDateTimeSampling returns for the machine and sampling cycle, less one
                // millisecond. For example, if that call turns 10:00:00 into 10:00:01, the end
                // becomes 10:00:00.999.
                if (_SelectStartDate == _SelectEndDate)
                {
                    _SelectEndDate = Common.AddDateTimeSampling(_Information.MachineName, _SelectEndDate, _Information.GetSamplingCycle);

                    _SelectEndDate = _SelectEndDate.AddMilliseconds(-1);
                }
                else if (_Information.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    // Leq ranges always get the same extension of the end, whether or not start
                    // and end differ. Non-Leq ranges with distinct ends are left as reported.
                    _SelectEndDate = Common.AddDateTimeSampling(_Information.MachineName, _SelectEndDate, _Information.GetSamplingCycle);
                    _SelectEndDate = _SelectEndDate.AddMilliseconds(-1);
                }
            }
            finally
            {
                // ArbitrarilyEnd at 100 of 100 is raised on success or failure, but only to
                // TallyEvent; this method makes no BackgroundWorker report.
                if (TallyEvent != null)
                {
                    _TallyEventArgs = new TallyEventArgs();
                    _TallyEventArgs.TallyType = TallyProcessType.ArbitrarilyEnd;
                    _TallyEventArgs.ProgressIndex = 100;
                    _TallyEventArgs.ProgressCount = 100;
                    TallyEvent(this, _TallyEventArgs);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }
    }
}
