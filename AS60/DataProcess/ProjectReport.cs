/*
 * Holds a project's report settings: start and end dates and a mode flag for both the daily data
 * and the period evaluation data, a Y scale for each of the two graphs, and the list of report
 * items. Assign copies another instance into this one and fills the three nested objects in place,
 * so each report keeps its own objects.
 */
using System;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    // 帳票設定
    public class ProjectReport
    {
        /// <summary>
        /// デイリーデータ開始日
        /// </summary>
        private DateTime _DailyStaDate;

        /// <summary>
        /// デイリーデータ終了日
        /// </summary>
        private DateTime _DailyEndDate;

        /// <summary>
        /// デイリーデータの日別(false)または時間単位(true)か
        /// </summary>
        private bool _DailyMode;

        /// <summary>
        /// 期間評価値データ開始日
        /// </summary>
        private DateTime _PeriodStaDate;

        /// <summary>
        /// 期間評価値データ終了日
        /// </summary>
        private DateTime _PeriodEndDate;

        /// <summary>
        /// 期間評価値データの集計データ(false)または全体(true)か
        /// </summary>
        private bool _PeriodMode;

        /// <summary>
        /// 帳票のグラフスケール
        /// </summary>
        private YScaleItem _PeriodScale = new YScaleItem();
        /// <summary>
        /// Y scale of the daily graph; like the period scale, it starts in automatic mode with both
        /// limits at zero.
        /// </summary>
        private YScaleItem _DailyScale = new YScaleItem();

        /// <summary>
        /// 帳票項目
        /// </summary>
        private ReportDisplay _ReportDisplay = new ReportDisplay();


        public ProjectReport()
        {
            Init();
        }

        /// <summary>
        /// Does nothing, so the dates keep DateTime's default of DateTime.MinValue, both modes stay
        /// false and the report item list starts empty.
        /// </summary>
        private void Init()
        {
        }

        /// <summary>
        /// ソースから設定をコピー
        /// </summary>
        /// <param name="source">コピー元</param>
        public void Assign(ProjectReport source)
        {
            this._DailyStaDate = source.DailyStartDate;
            this._DailyEndDate = source.DailyEndDate;
            this._DailyMode = source.DailyMode;

            this._PeriodStaDate = source.PeriodStartDate;
            this._PeriodEndDate = source.PeriodEndDate;
            this._PeriodMode = source.PeriodMode;

            // The nested objects are overwritten through their own Assign and not replaced, so
            // source's PeriodScale, DailyScale and ReportDisplay must be non-null.
            this._PeriodScale.Assign(source.PeriodScale);
            this._DailyScale.Assign(source.DailyScale);

            // ReportDisplay.Assign clears the current items first, so afterwards the item list has
            // exactly the source's count and order.
            this._ReportDisplay.Assign(source.ReportDisplay);
        }

        /// <summary>
        /// 帳票期間の設定値
        /// </summary>
        public YScaleItem PeriodScale
        {
            get { return this._PeriodScale; }
            // The setters of the three nested properties store the given reference, so two reports
            // can share an object after a set, but not after Assign.
            set { this._PeriodScale = value; }
        }

        /// <summary>
        /// デイリーの設定値
        /// </summary>
        public YScaleItem DailyScale
        {
            get { return _DailyScale; }
            set { _DailyScale = value; }
        }

        /// <summary>
        /// 帳票項目クラスのインスタンス
        /// </summary>
        public ReportDisplay ReportDisplay
        {
            get { return this._ReportDisplay; }
            set { this._ReportDisplay = value; }
        }

        /// <summary>
        /// デイリー開始月日
        /// </summary>
        public DateTime DailyStartDate
        {
            get { return _DailyStaDate; }
            set { _DailyStaDate = value; }
        }

        /// <summary>
        /// デイリー終了月日
        /// </summary>
        public DateTime DailyEndDate
        {
            get { return _DailyEndDate; }
            set { _DailyEndDate = value; }
        }

        /// <summary>
        /// デイリーデータの日別(false)または時間単位(true)か
        /// </summary>
        public bool DailyMode
        {
            get { return _DailyMode; }
            set { _DailyMode = value; }
        }

        /// <summary>
        /// 期間評価値データ開始月日
        /// </summary>
        public DateTime PeriodStartDate
        {
            get { return _PeriodStaDate; }
            set { _PeriodStaDate = value; }
        }

        /// <summary>
        /// 期間評価値データ終了月日
        /// </summary>
        public DateTime PeriodEndDate
        {
            get { return _PeriodEndDate; }
            set { _PeriodEndDate = value; }
        }

        /// <summary>
        /// 期間評価値データの集計データ(false)または全体(true)か
        /// </summary>
        public bool PeriodMode
        {
            get { return _PeriodMode; }
            set { _PeriodMode = value; }
        }
    }
}
