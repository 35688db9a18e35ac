/*
 * Keeps the ordered list of report items and looks them up by setting order or by data kind. Init
 * and Assign rebuild the list, Add and AddItems append to it, and SortByDataOrder puts it into
 * setting order.
 */
using System;
using System.Collections.Generic;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    // 帳票項目表示
    public class ReportDisplay
    {
        /// <summary>
        /// 要素リスト
        /// </summary>
        private List<ReportDisplayItem> _Items = new List<ReportDisplayItem>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReportDisplay()
        {
        }


        /// <summary>
        /// 初期化
        /// </summary>
        public void Init(int count)
        {
            // Replaces the list with count default items: not valid, NoData, order 0.
            _Items.Clear();
            for (int i = 0; i < count; i++)
            {
                ReportDisplayItem item = new ReportDisplayItem();
                _Items.Add(item);
            }
        }

        /// <summary>
        /// 要素数を返す
        /// </summary>
        public int Count
        {
            get { return _Items.Count; }
        }

        /// <summary>
        /// ソースから設定をコピー
        /// 要素数マイナスの要素はすべて削除される
        /// </summary>
        /// <param name="source">コピー元</param>
        public void Assign(ReportDisplay source)
        {
            _Items.Clear();
            for (int i = 0; i < source.Count; i++)
            {
                ReportDisplayItem item = new ReportDisplayItem();
                // CopyTo fills the new item from its argument, so the list holds copies and never
                // the source's objects.
                item.CopyTo(source[i]);
                _Items.Add(item);
            }
        }

        public void Add(ReportDisplayItem value)
        {
            // The given object is stored as it is, without copying.
            this._Items.Add(value);
        }

        public void AddItems(DataKind dataIndex, DataAdditionKind octaveIndex, int dataOrder, bool dataValid)
        {
            ReportDisplayItem item = new ReportDisplayItem();
            item.DataIndex = dataIndex;
            item.OctaveIndex = octaveIndex;
            item.DataOrder = dataOrder;
            item.DataValid = dataValid;
            this._Items.Add(item);
        }

        public DataKind IndexOfReportDisplayItem(int dataIndex)
        {
            // Linear search for the first valid item whose DataOrder matches; with orders 2
            // (valid), 1 (not valid), 1 (valid), asking for 1 skips the second item and returns
            // the third item's data kind.
            for (int i = 0; i < _Items.Count; i++)
            {
                if (dataIndex == _Items[i].DataOrder && _Items[i].DataValid)
                {
                    return _Items[i].DataIndex;
                }
            }

            return DataKind.NoData;
        }

        public void IndexOfReportDisplayItem(int dataIndex,out DataKind dIndex,out DataAdditionKind oIndex)
        {
            for (int i = 0; i < _Items.Count; i++)
            {
                if (dataIndex == _Items[i].DataOrder && _Items[i].DataValid)
                {
                    dIndex = _Items[i].DataIndex;
                    oIndex = _Items[i].OctaveIndex;
                    return;
                }
            }
            // Both outputs must be assigned on every path; when nothing matches, both are NoData.
            dIndex = DataKind.NoData;
            oIndex = DataAdditionKind.NoData;
        }

        /// <summary>
        /// オクターブをとるインデックスを取得する
        /// </summary>
        /// <param name="dIndex">指標物理量のインデックス</param>
        /// <returns>オクターブをとるチャンネル</returns>
        public DataAdditionKind GetOctaveIndex(DataKind dIndex)
        {
            // DataValid is not checked here, so an item that is not shown can still supply the
            // octave index; with no match, the result is Main.
            for (int i = 0; i < _Items.Count; i++)
            {
                if (dIndex == _Items[i].DataIndex)
                {
                    return _Items[i].OctaveIndex;
                }
            }

            return DataAdditionKind.Main;
        }

        /// <summary>
        /// アクセサ
        /// </summary>
        /// <param name="index">要素インデックス</param>
        /// <returns>帳票項目</returns>
        public ReportDisplayItem this[int index]
        {
            get { return _Items[index]; }
            set { _Items[index] = value; }
        }

        /// <summary>
        /// 設定順にソートする
        /// </summary>
        public void SortByDataOrder()
        {
            // List.Sort is not stable, so items with equal DataOrder can change their order
            // relative to each other.
            _Items.Sort((x, y) => x.DataOrder.CompareTo(y.DataOrder));
        }
    }
}
