/*
 * Holds the settings for one cursor point: an enabled flag, the index of the target graph, a start
 * and end date for the period, and a conversion item for the data fetched. Clear resets the flag,
 * index and dates but keeps PointData. Assign copies those same four values from another instance
 * and leaves PointData alone, so each instance keeps its own data object.
 */
using System;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>カーソル１点のアクセスパラメータ情報
    /// </summary>
    public class CursorPointInfo
    {
        private bool _Enabled;
        private int _GraphIndex;    //対象グラフのインデックス

        private DateTime _StartDate;    //対象となる期間
        private DateTime _EndDate;

        private DataProcess.AS60ConversionItem _PointData;

        /// <summary>コンストラクタ
        /// </summary>
        public CursorPointInfo()
        {
            // Created once, here only; Clear does not touch it, so the same object survives every
            // Clear and Assign.
            _PointData = new DataProcess.AS60ConversionItem();
            this.Clear();
        }

        /// <summary>情報のクリア
        /// </summary>
        public void Clear()
        {
            _Enabled = false;

            // -1 lies outside any array index, so a cleared point refers to no graph.
            _GraphIndex = -1;
            // DateTime.MinValue is the cleared value for both ends of the period.
            _StartDate = DateTime.MinValue;
            _EndDate = DateTime.MinValue;
        }

        /// <summary>代入処理
        /// </summary>
        /// <param name="Source">代入元オブジェクト</param>
        public void Assign(CursorPointInfo Source)
        {
            // Source must not be null, or the first property read throws NullReferenceException.
            _Enabled = Source.Enabled;
            _GraphIndex = Source.GraphIndex;
            _StartDate = Source.StartDate;
            _EndDate = Source.EndDate;
        }

        /// <summary>アクティブ状態
        /// </summary>
        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }

        /// <summary>表示グラフの配列内のインデックス
        /// </summary>
        public int GraphIndex
        {
            get { return _GraphIndex; }
            set { _GraphIndex = value; }
        }

        /// <summary>取得データの開始日時
        /// </summary>
        public DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        /// <summary>取得データの終了日時
        /// </summary>
        public DateTime EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }

        /// <summary>取得データ
        /// </summary>
        public DataProcess.AS60ConversionItem PointData
        {
            get { return _PointData; }
            set { _PointData = value; }
        }
    }
}
