/*
 * Holds a graph's Y scale setting: a mode plus upper and lower limits. It starts in automatic mode
 * with both limits at zero, and Assign copies all three values from another instance.
 */
namespace Drameza.ELVERIX.AS60.DataProcess
{
    // グラフのY軸スケール
    public class YScaleItem
    {
        private YScaleModeCode  _YScaleMode;
        private float           _YScaleUpper;
        private float           _YScaleLower;

        public YScaleItem()
        {
            _YScaleMode = YScaleModeCode.Auto;   // 自動設定
            _YScaleUpper = 0.0F;                // Yスケール上限値
            _YScaleLower = 0.0F;                // Yスケール下限値

        }

        /// <summary>
        /// ソースから設定をコピー
        /// </summary>
        /// <param name="source">コピー元</param>
        public void Assign(YScaleItem source)
        {
            // The limits are copied as given; nothing here checks that the upper limit is above
            // the lower one.
            this._YScaleMode = source.YScaleMode;
            this._YScaleUpper = source.YScaleUpper;
            this._YScaleLower = source.YScaleLower;
        }

        /// <summary>
        /// Yスケールの設定方法
        /// </summary>
        public YScaleModeCode
            YScaleMode
        {
            get { return _YScaleMode; }
            set { _YScaleMode = value; }
        }

        /// <summary>
        /// Yスケール上限
        /// </summary>
        public float
            YScaleUpper
        {
            get { return _YScaleUpper; }
            set { _YScaleUpper = value; }
        }

        /// <summary>
        /// Yスケール下限
        /// </summary>
        public float
            YScaleLower
        {
            get { return _YScaleLower; }
            set { _YScaleLower = value; }
        }
    }
}
