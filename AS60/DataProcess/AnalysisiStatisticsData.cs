/*
 * Runs the arbitrary-period statistics tally on top of the shared TallyStatisticsData base. The
 * constructor fixes the tally mode and application type. Execute checks one sampling-cycle rule
 * and then hands the whole period to the base class's ExecuteArbitrarily. Results are read back
 * afterwards through the indexer and Count, which view the base's _Items collection, and through
 * ReportDisplay. Unlike the daily and period tallies, no calculation span is worked out here
 * before the base call.
 */
using System;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 任意の時間の処理
    /// </summary>
    public class AnalysisiStatisticsData : TallyStatisticsData
    {
        #region Constructor
        /// <summary>
        /// コンストラクタ 
        /// </summary>
        /// <remarks>任意の時間の統計処理を初期化します。</remarks>
        public AnalysisiStatisticsData()
        {
            // The mode and application type are the only settings this subclass gives the base;
            // everything else comes from the base defaults.
            TallyMode = TallyMode.Arbitraril;
            AppType = ApplicationType.Analysis;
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
            // The previous cursor is kept so that the finally block can restore it, even when a
            // TallyDataException or any other exception leaves Execute.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                //サンプリング周期の整数倍か
                if (InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                {
                    if (InformationData.MachineName == MachineType.NA28 || InformationData.MachineName == MachineType.NA28SLM)
                    {
                        // For NA28 and NA28SLM in Lp mode, MSecsPerSec must divide evenly by the
                        // truncated cycle. With a divisor of 1000, a cycle of 250 passes and a
                        // cycle of 300 leaves 100 and throws CalcError. A cycle that truncates to
                        // 0 throws DivideByZeroException instead.
                        if ((CommonDef.MSecsPerSec % (int)InformationData.GetSamplingCycle) != 0)
                        {
                            // 1000 / (サンプリング周期) の余りがゼロでない場合はエラー
                            throw new TallyDataException(TallyError.CalcError);
                        }
                    }
                }
                // Arbitrary periods go through ExecuteArbitrarily rather than the base Execute,
                // and AddCalcTime is left as the base holds it.
                base.ExecuteArbitrarily(startDate, endDate, fileName);
            }
            finally
            {
                Cursor.Current = cur;
            }
        }
        #endregion

        #region Value

        /// <summary>
        /// 任意の時間統計結果データ
        /// </summary>
        public AS60ConversionItem this[int index]
        {
            set
            {
                // Reads and writes the base's _Items directly, so the index must lie in 0 to Count
                // - 1.
                this._Items[index] = value;
            }
            get
            {
                return this._Items[index];
            }
        }
        /// <summary>
        /// 任意の時間統計結果データ数
        /// </summary>
        public int Count
        {
            get
            {
                return this._Items.Count;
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
