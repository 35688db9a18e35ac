/*
 * Runs the daily statistics tally. Execute first works out AddCalcTime, the calculation span, from
 * the Auto1 report settings in Lp mode or the Auto2 settings otherwise. It rejects a span shorter
 * than the recorded interval or the sampling cycle, repeats the NA28 sampling-cycle check and then
 * calls the base Execute. The results are read back through TimeZoneData, StatisticsData and
 * StatisticsAverage, which expose the base's daily fields, and through ReportDisplay.
 */
using System;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 毎日統計の処理
    /// </summary>
    public class DailyStatisticsData : TallyStatisticsData
    {
        #region Constructor
        /// <summary>
        /// コンストラクタ 
        /// </summary>
        /// <remarks>毎日統計処理を初期化します。</remarks>
        public DailyStatisticsData()
        {
            TallyMode = TallyMode.Daily;
            AppType = ApplicationType.Report;
            // 600 is only a starting value: every branch of Execute overwrites AddCalcTime before
            // the base call.
            AddCalcTime = 600;
        }
        #endregion


        #region Operation
        /// <summary>
        /// 指定期間の統計処理を実行
        /// </summary>
        /// <param name="startDate">開始日時</param>
        /// <param name="endDate">終了日時</param>
        public override void Execute(DateTime startDate, DateTime endDate, string fileName)
        {
            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Reset on every call, so that a previous run which took the sampling-cycle branch
                // does not leave automatic calculation switched on.
                SetAutoCalc = false;
                if (InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                {
                    // 自動演算のタイムスパン
                    // スロー値の場合は、サンプリングインターバルがOFFのとき演算が不可能
                    if (AS60Config.Instance().ReportConfig.Auto1CalcTime500s == Valid.OFF)
                    {
                        // In this branch the span comes from the report settings, either as an
                        // explicit minutes-and-seconds pair or as the configured calculation time.
                        if (AS60Config.Instance().ReportConfig.Auto1SpecifiedCalc == Valid.ON)
                        {
                            // An explicit span is minutes times 60 plus seconds, so 2 minutes and
                            // 30 seconds gives 150.
                            AddCalcTime = AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcTime * 60
                                          + AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcSecond;
                        }
                        else
                        {
                            // Common.CalcTimeToSeconds turns the configured calculation-time
                            // setting into the same seconds unit as the explicit span.
                            AddCalcTime = Common.CalcTimeToSeconds(AS60Config.Instance().ReportConfig.Auto1CalcTime);
                        }
                        // The span in seconds is multiplied by 1000 before it is compared with the
                        // interval. A span of 1 against an interval of 60000 gives 1000 < 60000
                        // and throws CalcTimeOver. An interval of 0 or less skips the check.
                        if (InformationData.GetIntervalTime > 0 && AddCalcTime * 1000d < InformationData.GetIntervalTime)
                        {
                            throw new TallyDataException(TallyError.CalcTimeOver);
                        }
                    }
                    else
                    {
                        // 演算タイム :  0.5秒
                        AddCalcTime = 500;
                    }
                }
                else
                {
                    // 測定モード=振動
                    if (AS60Config.Instance().ReportConfig.Auto2MeasTime == Valid.OFF)
                    {
                        if (AS60Config.Instance().ReportConfig.Auto2SpecifiedCalc == Valid.ON)
                        {
                            AddCalcTime = AS60Config.Instance().ReportConfig.Auto2SpecifiedCalcTime * 60
                                          + AS60Config.Instance().ReportConfig.Auto2SpecifiedCalcSecond;
                        }
                        else
                        {
                            AddCalcTime = Common.CalcTimeToSeconds(AS60Config.Instance().ReportConfig.Auto2CalcTime);
                        }
                        // サンプリングインターバル時間より短いとき
                        if (InformationData.GetIntervalTime > 0 && AddCalcTime * 1000d < InformationData.GetIntervalTime)
                        {
                            // Same interval rule as the Lp branch, so a vibration span shorter
                            // than the recording interval is refused.
                            throw new TallyDataException(TallyError.CalcTimeOver);
                        }
                        // サンプリング周期時間より短いとき
                        if (AddCalcTime < InformationData.GetSamplingCycle / 1000d)
                        {
                            // The span must also cover one sampling cycle, whose value is divided
                            // by 1000. A cycle of 2000 gives 2.0, so a span of 1 throws.
                            throw new TallyDataException(TallyError.CalcTimeOver);
                        }
                    }
                    else
                    {
                        // サンプリング周期
                        AddCalcTime = (int)InformationData.GetSamplingCycle / CommonDef.MSecsPerSec;
                        // Integer division truncates. If MSecsPerSec is 1000, a cycle of 500 gives
                        // 0, which is lifted to 1 here, so the span is never zero.
                        if (AddCalcTime <= 0)
                        {
                            AddCalcTime = 1;
                        }
                        // Only this branch switches automatic calculation on, because here the
                        // span follows the sampling cycle rather than a configured time.
                        SetAutoCalc = true;
                    }
                }
                //サンプリング周期の整数倍か
                if (InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                {
                    if (InformationData.MachineName == MachineType.NA28 || InformationData.MachineName == MachineType.NA28SLM)
                    {
                        // Same divisibility rule as the arbitrary tally. It runs after the span is
                        // chosen, so a span error is reported before a cycle error.
                        if ((CommonDef.MSecsPerSec % (int)InformationData.GetSamplingCycle) != 0)
                        {
                            // 1000 / (サンプリング周期) の余りがゼロでない場合はエラー
                            throw new TallyDataException(TallyError.CalcError);
                        }
                    }
                }
                // The base daily tally runs with the AddCalcTime and SetAutoCalc values set above.
                base.Execute(startDate, endDate, fileName);
            }
            finally
            {
                Cursor.Current = cur;
            }
        }

        #endregion


        #region Value

        /// <summary>
        /// 時間帯のデータ
        /// </summary>
        public TimeZoneDateList TimeZoneData
        {
            set
            {
                _TimeZoneDailyList = value;
            }
            get
            {
                return _TimeZoneDailyList;
            }
        }

        /// <summary>
        /// 統計処理結果データ
        /// </summary>
        public StatisticsDateList StatisticsData
        {
            set
            {
                // StatisticsData and StatisticsAverage expose two separate base fields,
                // _ItemsDaily and _ItemsDailyAve. Setting one does not touch the other.
                _ItemsDaily = value;
            }
            get
            {
                return _ItemsDaily;
            }
        }

        /// <summary>
        /// 統計処理結果平均データ
        /// </summary>
        public StatisticsDateList StatisticsAverage
        {
            set
            {
                _ItemsDailyAve = value;
            }
            get
            {
                return _ItemsDailyAve;
            }
        }
        /// <summary>
        /// レポートデータ
        /// </summary>
        public Drameza.ELVERIX.AS60.DataProcess.ReportDisplay ReportDisplay
        {
            // Shares the base's _ItemReportDisplay field with the other tally classes'
            // ReportDisplay properties.
            get { return _ItemReportDisplay; }
            set { _ItemReportDisplay = value; }
        }
       #endregion
    }
}
