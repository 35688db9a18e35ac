/*
 * Runs the period statistics tally. It works like the daily tally, but fills the flat TimeZoneList
 * and StatisticsDataList fields rather than the dated daily ones. Execute works out AddCalcTime
 * from the Auto1 report settings in Lp mode or the Auto2 settings otherwise. It rejects spans
 * shorter than the interval or the sampling cycle, applies the NA28 cycle-divisibility check and
 * then calls the base Execute. The Lp interval check is skipped for SXA1RT data recorded with an
 * interval and a sampling cycle.
 */
using System;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 期間指定統計処理
    /// </summary>
    public class PeriodStatistics : TallyStatisticsData
    {
        #region Constructor
        /// <summary>
        /// コンストラクタ 
        /// </summary>
        /// <remarks>期間指定統計処理を初期化します。</remarks>
        public PeriodStatistics()
        {
            TallyMode = TallyMode.Period;
            AppType = ApplicationType.Report;
            // Only a starting value: every branch of Execute replaces it before the base call.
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
                // 自動演算機能のパラメータを設定します。
                SetAutoCalc = false;
                // 自動演算のタイムスパン
                if (InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                {
                    // 測定モード=騒音
                    // スロー値の場合は、サンプリングインターバルがOFFのとき演算が不可能
                    if (AS60Config.Instance().ReportConfig.Auto1CalcTime500s == Valid.OFF)
                    {
                        // A span switched on explicitly takes precedence over the configured
                        // calculation time.
                        if (AS60Config.Instance().ReportConfig.Auto1SpecifiedCalc == Valid.ON)
                        {
                            // Minutes times 60 plus seconds, so 1 minute and 5 seconds gives 65.
                            AddCalcTime = AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcTime * 60
                                          + AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcSecond;
                        }
                        else
                        {
                            // Common.CalcTimeToSeconds turns the configured calculation time into
                            // seconds, the same unit as the explicit span.
                            AddCalcTime = Common.CalcTimeToSeconds(AS60Config.Instance().ReportConfig.Auto1CalcTime);
                        }
                        // スロー値について、0.5秒のデータでの演算ができないため変更
                        // SXAだけ、サンプリング 0 otherwise：0.5秒のデータ
                        if (InformationData.MachineName == MachineType.SXA1RT && (InformationData.GetIntervalTime > 0 && InformationData.SamplingCycle != "Off"))
                        {
                            // trap for SXA and スロー値（別途レポート設定）
                        }
                        else
                        {
                            // Reached for every case except SXA1RT with a positive interval and a
                            // SamplingCycle other than "Off". The span times 1000 must not fall
                            // below the interval: a span of 10 against an interval of 60000 throws
                            // CalcTimeOver.
                            if (InformationData.GetIntervalTime > 0 && AddCalcTime * 1000d < InformationData.GetIntervalTime)
                            {
                                throw new TallyDataException(TallyError.CalcTimeOver);
                            }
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
                        // Vibration uses the Auto2 settings in the same way as Lp uses Auto1, but
                        // it also checks the span against the sampling cycle.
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
                            // Same interval rule as the Lp branch.
                            throw new TallyDataException(TallyError.CalcTimeOver);
                        }
                        // サンプリング周期時間より短いとき
                        if (AddCalcTime < InformationData.GetSamplingCycle / 1000d)
                        {
                            // A sampling cycle of 2000 gives 2.0 after the division by 1000, so
                            // any span below 2 seconds throws.
                            throw new TallyDataException(TallyError.CalcTimeOver);
                        }
                    }
                    else
                    {
                        // サンプリング周期
                        AddCalcTime = (int)InformationData.GetSamplingCycle / CommonDef.MSecsPerSec;
                        // The integer division can give 0 for cycles shorter than MSecsPerSec. The
                        // span is then lifted to 1, so it is never zero.
                        if (AddCalcTime <= 0)
                        {
                            AddCalcTime = 1;
                        }
                        // Automatic calculation is switched on only when the span follows the
                        // sampling cycle.
                        SetAutoCalc = true;
                    }
                }
                //サンプリング周期の整数倍か
                if (InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                {
                    if (InformationData.MachineName == MachineType.NA28 || InformationData.MachineName == MachineType.NA28SLM)
                    {
                        // A cycle that does not divide MSecsPerSec evenly throws CalcError. A
                        // cycle that truncates to 0 makes the modulo throw DivideByZeroException
                        // instead.
                        if ((CommonDef.MSecsPerSec % (int)InformationData.GetSamplingCycle) != 0)
                        {
                            // 1000 / (サンプリング周期) の余りがゼロでない場合はエラー
                            throw new TallyDataException(TallyError.CalcError);
                        }
                    }
                }
                // The base period tally runs with the AddCalcTime and SetAutoCalc values set
                // above.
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
        public TimeZoneList TimeZoneData
        {
            set
            {
                _TimeZoneList = value;
            }
            get
            {
                return _TimeZoneList;
            }
        }

        /// <summary>
        /// 統計処理結果データ
        /// </summary>
        public StatisticsDataList StatisticsData
        {
            set
            {
                // StatisticsData and StatisticsAverage point at two separate base fields, _Items
                // and _ItemsAve.
                _Items = value;
            }
            get
            {
                return _Items;
            }
        }
        /// <summary>
        /// 統計処理結果平均データ
        /// </summary>
        public StatisticsDataList StatisticsAverage
        {
            set
            {
                _ItemsAve = value;
            }
            get
            {
                return _ItemsAve;
            }
        }

        /// <summary>
        /// レポートデータ
        /// </summary>
        public Drameza.ELVERIX.AS60.DataProcess.ReportDisplay ReportDisplay
        {
            get { return _ItemReportDisplay; }
            set { _ItemReportDisplay = value; }
        }
        #endregion
    }
}
