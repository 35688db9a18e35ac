/*
 * Holds one report item: whether it is shown, its data kind, the octave index paired with it and
 * its setting order. CopyTo takes all four values over from another item.
 */
namespace Drameza.ELVERIX.AS60.DataProcess
{
    public class ReportDisplayItem
    {
        /// <summary>
        /// 表示有効
        /// </summary>
        private bool _DataValid;

        /// <summary>
        /// データ種別
        /// </summary>
        private DataKind _DataIndex;
        private DataAdditionKind _OctaveIndex;

        /// <summary>
        /// 設定順
        /// </summary>
        private int _DataOrder;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReportDisplayItem()
        {
            // _OctaveIndex is not set here, so it keeps the enum's zero value.
            _DataValid = false;
            _DataIndex = DataKind.NoData;
            _DataOrder = 0;
        }

        /// <summary>
        /// 表示有効
        /// </summary>
        public bool DataValid
        {
            get { return _DataValid; }
            set { _DataValid = value; }
        }

        public DataKind DataIndex
        {
            get { return _DataIndex; }
            set { _DataIndex = value; }
        }

        public DataAdditionKind OctaveIndex
        {
            get { return _OctaveIndex; }
            set { _OctaveIndex = value; }
        }

        /// <summary>
        /// 設定順
        /// </summary>
        public int DataOrder
        {
            get { return _DataOrder; }
            set { _DataOrder = value; }
        }

        public void CopyTo(ReportDisplayItem source)
        {
            // Values are read from the argument and written into this instance; the argument is
            // left unchanged.
            this._DataValid = source.DataValid;
            this._DataIndex = source.DataIndex;
            this._OctaveIndex = source.OctaveIndex;
            this._DataOrder = source.DataOrder;
        }
    }
}
