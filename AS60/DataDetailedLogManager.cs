using System;

namespace Drameza.ELVERIX.AS60
{
    #region StoreDataException
    /// <summary>
    /// Store Exception Handler for the Application
    /// </summary>
    public class StoreDataException : System.ApplicationException
    {
        #region protected Members and Property
        protected StoreError _StoreException;
        protected StoreError _StoreException1;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor that takes a store error.
        /// </summary>
        /// <param name="value">Store error.</param>
        public StoreDataException(StoreError value)
        {

            // No message goes to the base class, so handlers read the code from this field.
            this._StoreException = value;


        }

        /// <summary>
        /// Used when one failure carries two codes, which the indexer reads back as [0] and [1].
        /// </summary>
        public StoreDataException(StoreError value,StoreError value2)
        {

            this._StoreException = value;
            this._StoreException1 = value2;


        }
        #endregion

        #region Public Property



        /// <summary>
        /// Gets the first store error for index 0, otherwise the second one.
        /// </summary>
        public StoreError this[int index]
        {
            get
            {
                // Any index other than 0, negatives included, yields the second error, which stays
                // unset after the single-error constructor.
                if (index == 0)
                {
                    return this._StoreException;
                }
                else
                {
                    return this._StoreException1;
                }
               
            }
            
        }

        /// <summary>
        /// Gets the current store error.
        /// </summary>
        public StoreError StoreException
        {
            // Always the first error; the second is reached only through the indexer.
            get { return this._StoreException; }
        }
        #endregion

    }

    #endregion

    #region TallyDataException
    /// <summary>
    /// Tally Exception Handler for the Application
    /// </summary>
    public class TallyDataException : System.ApplicationException
    {
        #region Protected Members

        protected TallyError _TallyException;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor that takes tally error.
        /// </summary>
        /// <param name="value">Tally error.</param>
        public TallyDataException(TallyError value)
        {

            // Holds the single tally code; no message is passed to the base class.
            this._TallyException = value;
        }

        #endregion

        #region Public Property

        /// <summary>
        /// Gets the current tally error.
        /// </summary>
        public TallyError TallyException
        {
            get { return this._TallyException; }
        }

        #endregion

    }

    #endregion

    #region MergeDataException
    /// <summary>
    /// Merge Exception Handler for the Application
    /// </summary>
    public class MergeDataException : System.ApplicationException
    {
        #region protected Members and Property

        protected MergeError _MergeException;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor that takes merge error.
        /// </summary>
        /// <param name="value">Merge error.</param>
        public MergeDataException(MergeError value)
        {

            // Holds the single merge code read back through MergeException.
            this._MergeException = value;


        }

        #endregion

        #region Public Property

        /// <summary>
        /// Gets the current merge error.
        /// </summary>
        public MergeError MergeException
        {
            get { return this._MergeException; }
        }

        #endregion

    }

    #endregion

}
