/*
 * Carries tally progress to event handlers. The sender fills TallyType with the kind of
 * processing, and ProgressIndex and ProgressCount with the current file's position and the file
 * total. A handler reads those values to report progress.
 */
using System;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// The fields are protected, so a derived class can set them directly. Nothing here checks that
    /// ProgressIndex stays within ProgressCount.
    /// </summary>
    public class TallyEventArgs : EventArgs
    {
        #region Values
        /// <summary>
        /// 統計処理種類
        /// </summary>
        /// <remarks></remarks>
        protected TallyProcessType _TallyType;

        /// <summary>
        /// ファイルの総数
        /// </summary>
        /// <remarks></remarks>
        protected long _ProgressCount;

        /// <summary>
        /// ファイルのインデックス
        /// </summary>
        /// <remarks></remarks>
        protected long _ProgressIndex;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TallyEventArgs()
        {

        }

        #region Properties

        /// <summary>
        /// 統計処理種類設定と取得関数.
        /// </summary>
        /// <remarks></remarks>
        public TallyProcessType TallyType
        {
            get { return _TallyType; }
            set { _TallyType = value; }
        }

        /// <summary>
        /// ファイル総数設定と取得関数.
        /// </summary>
        /// <remarks></remarks>
        public long ProgressCount
        {
            get { return _ProgressCount; }
            set { _ProgressCount = value; }
        }

        /// <summary>
        /// ファイルインデックス設定と取得関数.
        /// </summary>
        /// <remarks></remarks>
        public long ProgressIndex
        {
            get { return _ProgressIndex; }
            set { _ProgressIndex = value; }
        }
        #endregion

    }
}
