/*
 * Holds a project's analysis-view settings: display and cursor-sync flags, a cursor time, review
 * and selected review date ranges, an octave range, a Y scale, per-item display flags, and the
 * display kind, channel and band kind for the time level, octave cursor and octave calculation.
 * The constructor resets the plain fields through Init. Assign copies another instance into this
 * one, filling the scale and flags into the objects this instance already owns.
 * CommonConst.DispChStr turns the two channel settings into display text.
 */
using System;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    // 解析データ設定
    public class ProjectAnalysis
    {
        private bool _Display = false;        // 解析表
        private bool _Sync = false;          // 時間カーソル同期
        private DateTime _Cursor = DateTime.MinValue;

        private DateTime _ReviewStartDate;
        private DateTime _ReviewEndDate;

        private DateTime _ReviewSelectStartDate;
        private DateTime _ReviewSelectEndDate;

        private DisplayOctaveRange _OctaveRange = DisplayOctaveRange.All;
        /// <summary>
        /// Both nested objects are created here once; Init does not replace them and Assign copies
        /// into them.
        /// </summary>
        private YScaleItem _AnalysisScale = new YScaleItem();
        private AnalysisDisplay _CalcItem = new AnalysisDisplay();

        private DataDisplayKind _TimeLevelKind =  DataDisplayKind.Leq;
        private DataDisplayKind _OctaveCursorKind = DataDisplayKind.Leq;
        private DataDisplayKind _OctaveCalculationKind = DataDisplayKind.Leq;
        private VibrationChannel _OctaveCursorCh = VibrationChannel.All;
        private VibrationChannel _OctaveCalculationCh = VibrationChannel.All;
        /// <summary>
        /// The two band kinds have no initializer and Init does not set them, so they start at the
        /// enum's zero value.
        /// </summary>
        private DataDisplayBandKind _OctaveCursorDspBandKind;
        private DataDisplayBandKind _OctaveCalculationDspBandKind;

        public ProjectAnalysis()
        {
            Init();
        }

        /// <summary>
        /// Resets the scalar settings to the same values the field initializers give; the nested
        /// scale and flag objects and the two band kinds are left as they are.
        /// </summary>
        private void Init()
        {
            _Display = false;        // 解析表
            _Sync = false;          // 時間カーソル同期
            _Cursor = DateTime.MinValue;

            _ReviewStartDate = DateTime.MinValue;
            _ReviewEndDate = DateTime.MinValue;

            _ReviewSelectStartDate = DateTime.MinValue;
            _ReviewSelectEndDate = DateTime.MinValue;

            _OctaveRange = DisplayOctaveRange.All;

            _TimeLevelKind = DataDisplayKind.Leq; 
            _OctaveCursorKind = DataDisplayKind.Leq;
            _OctaveCalculationKind = DataDisplayKind.Leq;
            _OctaveCursorCh = VibrationChannel.All;
            // The calculation channel is taken from the cursor channel, so both start as
            // VibrationChannel.All.
            _OctaveCalculationCh = _OctaveCursorCh;
        }

        /// <summary>
        /// Copies every setting from source. The scale and item flags are written into this
        /// instance's own objects instead of sharing source's objects, so source's AnalysisScale
        /// and CalcItem must not be null, or their Assign calls throw.
        /// </summary>
        public void Assign(ProjectAnalysis source)
        {
            this._Display = source.Display;
            this._Sync = source.Sync;
            this._Cursor = source.Cursor;

            this._ReviewStartDate = source.ReviewStartDate;
            this._ReviewEndDate = source.ReviewEndDate;

            this._ReviewSelectStartDate = source.ReviewSelectStartDate;
            this._ReviewSelectEndDate = source.ReviewSelectEndDate;

            this._AnalysisScale.Assign(source.AnalysisScale);

            // AnalysisDisplay.Assign resizes the flag list to the source's count, so a different
            // number of items is taken over as well.
            this._CalcItem.Assign(source.CalcItem);

            this._OctaveRange = source.OctaveRange;

            this._TimeLevelKind = source.TimeLevelKind;
            this._OctaveCursorKind = source.OctaveCursorKind;
            this._OctaveCalculationKind = source.OctaveCalculationKind;
            this._OctaveCursorCh = source.OctaveCursorCh;
            this._OctaveCalculationCh = source.OctaveCalculationCh;
            this._OctaveCursorDspBandKind = source.OctaveCursorDspBandKind;
            this._OctaveCalculationDspBandKind = source.OctaveCalculationDspBandKind;
        }

        public DateTime ReviewStartDate
        {
            get { return _ReviewStartDate; }
            set { _ReviewStartDate = value; }
        }

        public DateTime ReviewEndDate
        {
            get { return _ReviewEndDate; }
            set { _ReviewEndDate = value; }
        }


        public DateTime ReviewSelectStartDate
        {
            get { return _ReviewSelectStartDate; }
            set { _ReviewSelectStartDate = value; }
        }

        public DateTime ReviewSelectEndDate
        {
            get { return _ReviewSelectEndDate; }
            set { _ReviewSelectEndDate = value; }
        }

        /// <summary>
        /// 解析表示
        /// </summary>
        public bool Display
        {
            get { return this._Display; }
            set { this._Display = value; }
        }

        /// <summary>
        /// カーソル同期
        /// </summary>
        public bool Sync
        {
            get { return this._Sync; }
            set { this._Sync = value; }
        }

        /// <summary>
        /// カーソル
        /// </summary>
        public DateTime Cursor
        {
            get { return this._Cursor; }
            set { this._Cursor = value; }
        }


        /// <summary>
        /// 解析項目
        /// </summary>
        public AnalysisDisplay CalcItem
        {
            get { return this._CalcItem; }
            // The setter stores the given reference, so two instances can share one flag list
            // until Assign copies into it.
            set { this._CalcItem = value; }
        }

        public YScaleItem AnalysisScale
        {
            get { return _AnalysisScale; }
            // Like CalcItem, the setter stores the given reference and does not copy it.
            set { _AnalysisScale = value; }
        }

        public DisplayOctaveRange OctaveRange
        {
            get { return _OctaveRange; }
            set { _OctaveRange = value; }
        }

        public DataDisplayKind TimeLevelKind
        {
            get { return this._TimeLevelKind; }
            set { this._TimeLevelKind = value; }
        }
        public DataDisplayKind OctaveCursorKind
        {
            get { return this._OctaveCursorKind; }
            set { this._OctaveCursorKind = value; }
        }
        public DataDisplayKind OctaveCalculationKind
        {
            get { return this._OctaveCalculationKind; }
            set { this._OctaveCalculationKind = value; }
        }
        public DataDisplayBandKind OctaveCursorDspBandKind
        {
            get { return this._OctaveCursorDspBandKind; }
            set { this._OctaveCursorDspBandKind = value; }
        }
        public DataDisplayBandKind OctaveCalculationDspBandKind
        {
            get { return this._OctaveCalculationDspBandKind; }
            set { this._OctaveCalculationDspBandKind = value; }
        }
        public VibrationChannel OctaveCursorCh
        {
            get { return this._OctaveCursorCh; }
            set { this._OctaveCursorCh = value; }
        }

        public string OctaveCursorChStr()
        {
            // Returns whatever CommonConst.DispChStr produces for the current cursor channel.
            return CommonConst.DispChStr(this.OctaveCursorCh);
        }

        public VibrationChannel OctaveCalculationCh
        {
            get { return this._OctaveCalculationCh; }
            set { this._OctaveCalculationCh = value; }
        }

        public string OctaveCalculationChStr()
        {
            // Same conversion as OctaveCursorChStr, applied to the calculation channel.
            return CommonConst.DispChStr(this.OctaveCalculationCh);
        }
    }
}
