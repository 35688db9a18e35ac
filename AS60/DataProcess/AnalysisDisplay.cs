/*
 * Keeps a resizable list of show/hide flags, one per analysis item, which Init resets and Assign
 * copies from another instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    // 解析項目表示
    public class AnalysisDisplay
    {
        /// <summary>
        /// 要素リスト
        /// </summary>
        private List<bool> _Items = new List<bool>();

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init(int count)
        {
            // Previous flags are dropped and count new entries start as false; a count of zero or
            // less leaves the list empty.
            _Items.Clear();
            for (int i = 0; i < count; i++)
            {
                _Items.Add(false);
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
        /// 要素のアクセサ
        /// </summary>
        /// <param name="index">要素インデックス</param>
        /// <returns>表示有無</returns>
        public bool this[int index]
        {
            get { return _Items[index]; }
            set { _Items[index] = value; }
        }

        /// <summary>
        /// ソースから設定をコピー
        /// 要素数マイナスの要素はすべて削除される
        /// </summary>
        /// <param name="source">コピー元</param>
        public void Assign(AnalysisDisplay source)
        {
            // Resizing to the source's count first makes the loop below cover exactly the source's
            // length; for a source of true, false, true, Init gives three false flags that the
            // loop sets to true, false, true.
            this.Init(source.Count);
            for (int i = 0; i < _Items.Count; i++)
            {
                _Items[i] = source[i];
            }
        }
    }
}
