/*
 * Holds an ordered list of AS60ConversionProjectItem objects and lets callers add, delete and
 * index into it, or append copies from another list. AddItem stores the caller's own object after
 * setting its application type, while Assign stores new copies, so only items added through Assign
 * are separate from the objects in another list.
 */
using System.Collections.Generic;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    public class AS60ConversionProjectList
    {
        /// <summary>
        /// 下位データ取り込み履歴情報リスト
        /// </summary>
        private List<AS60ConversionProjectItem> _Items = new List<AS60ConversionProjectItem>();

        public AS60ConversionProjectList()
        {
            Clear();
        }

        /// <summary>
        /// リストをクリアする
        /// </summary>
        public void Clear()
        {
            _Items.Clear();
        }

        /// <summary>
        /// リソースを破棄する
        /// </summary>
        public void Dispose()
        {
        }

        public void AddItem(AS60ConversionProjectItem value, ApplicationType appType)
        {
            // The passed item is changed in place, so the caller's object also shows the new
            // ApplicationType.
            value.ApplicationType = appType;
            this._Items.Add(value);
        }

        /// <summary>
        /// 下位データ取り込み履歴情報のための要素数を返す
        /// </summary>
        public int Count
        {
            get { return _Items.Count; }
        }

        /// <summary>
        /// 指定された要素の削除
        /// </summary>
        /// <param name="index">削除する要素のインデックス</param>
        public void Delete(int index)
        {
            _Items.RemoveAt(index);
        }

        /// <summary>
        /// ソースから設定を追加コピー
        /// </summary>
        /// <param name="source">コピー元</param>
        public void Assign(AS60ConversionProjectList source)
        {
            // Items are appended without clearing first: assigning a 2-item source to a list that
            // already holds 3 items leaves 5 items.
            for (int i = 0; i < source.Count; i++)
            {
                AS60ConversionProjectItem item = new AS60ConversionProjectItem();
                // Each entry is a new item filled by its own Assign, so this list never holds the
                // source list's item objects.
                item.Assign(source[i]);
                _Items.Add(item);
            }
        }

        /// <summary>
        /// 下位データ取り込み履歴情報クラスのインスタンスのアクセサ
        /// </summary>
        /// <param name="index">要素インデックス</param>
        /// <returns>下位データ取り込み履歴情報クラスのインスタンス</returns>
        public AS60ConversionProjectItem this[int index]
        {
            get { return _Items[index]; }
            set { _Items[index] = value; }
        }

    }
}
