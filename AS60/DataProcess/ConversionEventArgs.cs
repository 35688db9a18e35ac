/*
 * ConversionEventArgs carries a conversion's stage and progress: a ProcessType and two count/index
 * pairs, the "Upper" pair and the plain pair. Converters fill it, and
 * AS60DataProcess.StoreProcessing forwards it to StoreEvent subscribers as the same object.
 */
using System;
using Drameza.ELVERIX.AS60.DataProcess;
using System.Xml.XPath;


namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// ConversionEventArgs
    /// </summary>
    public class ConversionEventArgs : EventArgs
    {
        #region プロパティ

        #region StoreType
        /// <summary>StoreType</summary>
        protected ProcessType _StoreType;
        /// <summary>
        /// A plain field-backed property with no checks; it holds whatever stage the raising
        /// converter assigned.
        /// </summary>
        public ProcessType StoreType
        {
            get { return this._StoreType; }
            set { this._StoreType = value; }
        }
        #endregion

        #region ProgressCount
        /// <summary>ProgressCount</summary>
        protected int _ProgressCount;
        /// <summary>
        /// None of the progress properties validate their values, so any index-to-count relation
        /// depends on the converter that sets them.
        /// </summary>
        public int ProgressCount
        {
            get { return this._ProgressCount; }
            set { this._ProgressCount = value; }
        }
        #endregion

        #region ProgressIndex
        /// <summary>ProgressIndex</summary>
        protected int _ProgressIndex;
        public int ProgressIndex
        {
            get { return this._ProgressIndex; }
            set { this._ProgressIndex = value; }
        }
        #endregion

        #region ProgressUpperCount
        /// <summary>ProgressUpperCount</summary>
        protected int _ProgressUpperCount;
        public int ProgressUpperCount
        {
            get { return this._ProgressUpperCount; }
            set { this._ProgressUpperCount = value; }
        }
        #endregion

        #region ProgressUpperIndex
        /// <summary>ProgressUpperIndex</summary>
        protected int _ProgressUpperIndex;
        public int ProgressUpperIndex
        {
            get { return this._ProgressUpperIndex; }
            set { this._ProgressUpperIndex = value; }
        }
        #endregion
        #endregion
    }
}
