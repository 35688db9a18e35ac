/*
 * A base WinForms user control for the AS60 graph views. It holds the project, the graph index,
 * the selection range and cursor time, and a set of delegate properties through which a graph
 * reports changes to its host. Its helpers drive a cancellable progress dialog for range
 * calculations and file output, and copy the graph's image to the clipboard. The virtual methods
 * have empty bodies here. The file also defines a packed .bmp file header struct and a ListView
 * extension that sets the sort arrow in a column header.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;
#region(DllImport)
using System.Runtime.InteropServices;
#endregion(DllImport)

namespace Drameza.ELVERIX.AS60.Analysis
{
    public class GraphBase : UserControl
    {
        /// <summary>
        /// ProgressCancel calls StopFileOutput on this project, so it must be set before the user
        /// can press Cancel.
        /// </summary>
        protected Drameza.ELVERIX.AS60.DataProcess.AS60ConversionProject _AS60Project;

        /// <summary>
        /// Set through GraphIndex, whose setter also runs the SetGraphIndex hook.
        /// </summary>
        protected int _GraphIndex;

        /// <summary>
        /// This overload passes lParam as an int; NativeMethods below has one that passes an IntPtr
        /// instead.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        [DllImport("gdi32.dll")]
        protected static extern bool BitBlt(IntPtr hdcDest,int nXDest,int nYDest,
                                        int nWidth,int nHeight,IntPtr hdcSrc,
                                        int nXSrc,int nYSrc,int dwRop);

        protected const int LVM_FIRST = 0x1000;
        protected const int LVM_SETEXTENDEDLISTVIEWSTYLE = LVM_FIRST + 54;
        protected const int LVM_GETEXTENDEDLISTVIEWSTYLE = LVM_FIRST + 55;
        protected const int LVS_EX_DOUBLEBUFFER = 0x00010000;
        /// <summary>
        /// WM_SETREDRAW takes 0 or 1 as wParam to turn a window's redrawing off or on, and
        /// Win32False and Win32True name those two values.
        /// </summary>
        public const int WM_SETREDRAW = 11;
        public const int Win32False = 0;
        public const int Win32True = 1;

        /// <summary>
        /// Callers outside the class can only read the selection bounds; only this class and its
        /// subclasses can write the backing fields.
        /// </summary>
        protected DateTime _SelectRangeStart;

        public DateTime SelectRangeStart
        {
            get { return _SelectRangeStart; }
        }

        protected DateTime _SelectRangeEnd;
        public DateTime SelectRangeEnd
        {
            get { return _SelectRangeEnd; }
        }

        protected bool _MouseDown;

        protected GraphBase.GraphSelectType _DragState;
        protected enum GraphSelectType
        {
            Left,
            Right,
            Ohter
        }

        /// <summary>
        /// Copies a clientRectangleWidth by clientRectangleHeight area of ctlGrp into a new bitmap
        /// and puts it on the clipboard. The method disposes ctlGrp itself, so the caller must not
        /// use that Graphics afterwards.
        /// </summary>
        protected void SetGraphicClipboard(Graphics ctlGrp, int clientRectangleWidth, int clientRectangleHeight)
        {
            // The bitmap takes its resolution from ctlGrp. A zero width or height makes this
            // constructor throw before any device context is taken.
            Bitmap copyBitmap = new Bitmap(clientRectangleWidth, clientRectangleHeight, ctlGrp);

            IntPtr srcDeviceContext = ctlGrp.GetHdc();
            Graphics dstGraphicBuf = Graphics.FromImage(copyBitmap);
            IntPtr dstDeviceContext = dstGraphicBuf.GetHdc();

            // This raster operation code is passed straight to BitBlt, which copies the source
            // pixels to the bitmap's device context starting at 0,0.
            int DwCopy = 0xCC0020;
            BitBlt(dstDeviceContext, 0, 0, copyBitmap.Width, copyBitmap.Height, srcDeviceContext, 0, 0, DwCopy);

            // Both device contexts are released before the Graphics objects are disposed, because
            // a Graphics cannot be used while its HDC is held.
            ctlGrp.ReleaseHdc(srcDeviceContext);
            dstGraphicBuf.ReleaseHdc(dstDeviceContext);
            dstGraphicBuf.Dispose();
            ctlGrp.Dispose();

            // The bitmap outlives the disposed Graphics objects, so it is still valid when placed
            // on the clipboard.
            Clipboard.SetData(DataFormats.Bitmap, copyBitmap);
        }

        protected bool _NoUpdate;
        /// <summary>
        /// This property is write-only; only the control itself reads _NoUpdate.
        /// </summary>
        public bool NoUpdate
        {
            set { _NoUpdate = value; }
        }

        protected DateTime _CursorPos;
        public DateTime CursorPos
        {
            get { return _CursorPos; }
        }

        protected Cursor _Cursor;

        protected Drameza.ELVERIX.AS60.DataProcess.AnalysisiStatisticsData _AnalysisiStatisticsData;
        protected bool _CalcAlready;
        protected CutDownType _VisibleCutDownType;

        /// <summary>
        /// Each On... property holds a single delegate, so assigning it replaces any earlier one.
        /// Callers in this class check for null before invoking, as with _OnActiveForm.
        /// </summary>
        protected OverviewSelectRangeChanged _OnOverviewSelectRangeChanged;
        public OverviewSelectRangeChanged OnOverviewSelectRangeChanged
        {
            get { return _OnOverviewSelectRangeChanged; }
            set { _OnOverviewSelectRangeChanged = value; }
        }

        protected GraphSelectRangeChanged _OnGraphSelectRangeChanged;
        public GraphSelectRangeChanged OnGraphSelectRangeChanged
        {
            get { return _OnGraphSelectRangeChanged; }
            set { _OnGraphSelectRangeChanged = value; }
        }
        protected GraphSyncChanged _OnGraphSyncChanged;
        public GraphSyncChanged OnGraphSyncChanged
        {
            get { return _OnGraphSyncChanged; }
            set { _OnGraphSyncChanged = value; }
        }
        protected GraphSyncProc _OnGraphSyncProc;
        public GraphSyncProc OnGraphSyncProc
        {
            get { return _OnGraphSyncProc; }
            set { _OnGraphSyncProc = value; }
        }
        protected GraphSyncOwnerSelectRange _OnGraphSyncOwnerSelectRange;
        public GraphSyncOwnerSelectRange OnGraphSyncOwnerSelectRange
        {
            get { return _OnGraphSyncOwnerSelectRange; }
            set { _OnGraphSyncOwnerSelectRange = value; }
        }
        protected PlaySound _OnPlaySound;
        public PlaySound OnPlaySound
        {
            get { return _OnPlaySound; }
            set { _OnPlaySound = value; }
        }
        protected ChangeYScale _OnChangeYScale;
        public ChangeYScale OnChangeYScale
        {
            get { return _OnChangeYScale; }
            set { _OnChangeYScale = value; }
        }
        protected InvalidChanged _OnInvalidChanged;
        public InvalidChanged OnInvalidChanged
        {
            get { return _OnInvalidChanged; }
            set { _OnInvalidChanged = value; }
        }
        protected GraphRun _OnCommandRun;
        public GraphRun OnCommandRun
        {
            get { return _OnCommandRun; }
            set { _OnCommandRun = value; }
        }

        protected ActiveForm _OnActiveForm;
        public ActiveForm OnActiveForm
        {
            get { return _OnActiveForm; }
            set { _OnActiveForm = value; }
        }
        protected ProgressDisplay _OnProgressDisplay;
        public ProgressDisplay OnProgressDisplay
        {
            get { return _OnProgressDisplay; }
            set { _OnProgressDisplay = value; }
        }

        protected ProjectAction _OnProjectAction;
        public ProjectAction OnProjectAction
        {
            get { return _OnProjectAction; }
            set { _OnProjectAction = value; }
        }

        protected FormWait _ProgressDialogForm;
        /// <summary>
        /// Set by ProgressCancel and cleared at the start of each range calculation or file output.
        /// </summary>
        protected bool _Canceld;

        /// <summary>
        /// Handles the Cancel event of the dialog for both range calculation and file output. It
        /// records the cancel for DoRangeCalcEventHandler and also asks the project to stop file
        /// output.
        /// </summary>
        private void ProgressCancel(object sender, ConversionEventArgs e)
        {
            _Canceld = true;
            _AS60Project.StopFileOutput();
        }

		/// <summary>
		/// Handles tally progress. Start shows the dialog, and End closes it, reactivates the host
		/// form and returns early. Any other event, and Start after showing, updates the progress
		/// bar and checks for a cancel.
		/// </summary>
		public void DoRangeCalcEventHandler(object sender, TallyEventArgs e)
		{
            switch (e.TallyType)
            {
                case TallyProcessType.ArbitrarilyStart:
                    if (_ProgressDialogForm != null)
                    {
                        _ProgressDialogForm.Title = CommonResource.ProgressTitle;
                        _ProgressDialogForm.Message = CommonResource.S28ErrorMessage;
                        _ProgressDialogForm.ProgressUpperVisible = false;
                        _ProgressDialogForm.Show();
                    }
                    break;
                // If no dialog exists, End does not return here. It falls through to the progress
                // and cancel code below like any other event.
                case TallyProcessType.ArbitrarilyEnd:
                    if (_ProgressDialogForm != null)
                    {
                        _ProgressDialogForm.Close();
                        if (_OnActiveForm != null)
                        {
                            _OnActiveForm();
                        }
                        return;
                    }
                    break;
                default:
                    break;
            }

            if (_ProgressDialogForm != null)
            {
                _ProgressDialogForm.ProgressUnderValue = e.ProgressIndex;
            }
            // Pumps pending messages so that a Cancel click in the dialog reaches ProgressCancel
            // during the calculation.
            Application.DoEvents();

            // The handler tells the tally code to stop by rewriting the event's TallyType, not by
            // throwing.
            if (_Canceld) e.TallyType = TallyProcessType.Cancel;
		}

		/// <summary>
		/// Prepares the dialog but does not show it; the ArbitrarilyStart event shows it. Each call
		/// should be paired with RangeCalcProgressDialogClose, which removes the Cancel handler and
		/// disposes the dialog.
		/// </summary>
		public void RangeCalcProgressDialogShow()
		{
            _Canceld = false;
            if (_ProgressDialogForm == null)
            {
                _ProgressDialogForm = new FormWait();
            }
            // A newly constructed delegate can still be removed later, because delegate equality
            // compares target and method, not the instance.
            _ProgressDialogForm.StoreEvent += new StoreHandler(ProgressCancel);
            _ProgressDialogForm.Message = CommonResource.S28ErrorMessage;
            _ProgressDialogForm.CancelVisible = true;
		}

        public void RangeCalcProgressDialogClose()
        {
            // Each Calc adds DoRangeCalcEventHandler to the tally event before its run; it is
            // removed here, so repeated runs do not stack it.
            _AnalysisiStatisticsData.TallyEvent -= new TallyStatisticsData.TallyEventHandler(DoRangeCalcEventHandler);
            if (_ProgressDialogForm != null)
            {
                // The dialog is set to null after disposal, so the next Show or OutPutStart
                // creates a fresh FormWait.
                _ProgressDialogForm.StoreEvent -= new StoreHandler(ProgressCancel);
                _ProgressDialogForm.Dispose();
                _ProgressDialogForm = null;
            }
        }

        /// <summary>
        /// Resets the cancel flag and shows a marquee-style cancellable dialog for file output.
        /// Pair it with _ProgressDialogFormOutPutEnd.
        /// </summary>
        protected void _ProgressDialogFormOutPutStart()
        {
            _Canceld = false;
            if (_ProgressDialogForm == null)
            {
                _ProgressDialogForm = new FormWait();
            }
            _ProgressDialogForm.Title = CommonResource.ProgressTitle;
            _ProgressDialogForm.Message = CommonResource.ProgressMsgFileOutPut;
            _ProgressDialogForm.CancelVisible = true;
            _ProgressDialogForm.ProgressBarMarqueeVisible = true;
            _ProgressDialogForm.StoreEvent += new StoreHandler(ProgressCancel);
            _ProgressDialogForm.Show();

            // Lets the newly shown dialog process its pending messages before the caller begins
            // the long output work on the same thread.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Removes the Cancel handler before closing, so a late cancel cannot reach ProgressCancel.
        /// It does nothing if no dialog is open.
        /// </summary>
        protected void _ProgressDialogFormOutPutEnd()
        {
            if (_ProgressDialogForm != null)
            {
                _ProgressDialogForm.StoreEvent -= new StoreHandler(ProgressCancel);
                _ProgressDialogForm.Close();
                _ProgressDialogForm.Dispose();
                _ProgressDialogForm = null;
            }
        }

        #region public‰¼‘zƒƒ\ƒbƒh

        /// <summary>
        /// ƒOƒ‰ƒt‚̏‰ŠúÝ’è‚ðs‚¢‚Ü‚·
        /// </summary>
        public virtual void InitGraph()
        {
        }

        /// <summary>
        /// As with the other virtual members in this region, the body is empty, so calling it on a
        /// graph that does not override it has no effect.
        /// </summary>
        public virtual void SetRangeDateTime(DateTime Start, DateTime End)
        {
        }

        public virtual void SetRangeDateTime(DateTime Start, DateTime End, bool ClearLengthComboBox)
        {
        }

        public virtual void UpdateRangeDateTime()
        {
        }

        public virtual void SetSelectRange(DateTime start, DateTime end)
        {
        }

        public virtual void ResetGraphYRange()
        {
        }

        /// <summary>
        /// “úŽž•\Ž¦‚ÌÝ’è‚ð”½‰f‚³‚¹‚é
        /// </summary>
        public virtual void SetDateNotation()
        {
        }

		public virtual void ImageToClipboard()
		{
		}

        public virtual void InvalidAreaControl(bool value)
        {
        }

        public virtual void DrawInvalidArea()
        {
        }

        public virtual void UserMarkerControl(bool value)
        {
        }

        public virtual void DrawMarker()
        {
        }

        public virtual void ChangeMarkerAll()
        {
        }

        public virtual void ChangeMarker(DataSup dSup)
        {
        }

		public virtual void Calc()
		{
		}

        public virtual void SetCursor(DateTime CursorPos)
        {
        }

        public virtual void SetSyncControlEnabled()
        {
        }

        public virtual void SetListViewSize()
        {
        }

        public virtual void SetTitleFont(bool value)
        {
        }

        public virtual void DrawCursorInfo(DateTime cursorPos)
        {
        }

        protected virtual void SetGraphIndex()
        {
        }

        /// <summary>
        /// Calls the base parameterless Dispose, which runs the Dispose(bool) override below with
        /// disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            base.Dispose();
        }

        #endregion //public‰¼‘zƒƒ\ƒbƒh

        #region publicƒƒ\ƒbƒh

        /// <summary>
        /// InitializeComponent sets font-based autoscaling at 6 by 12 and a default size of 832 by
        /// 283.
        /// </summary>
        public GraphBase()
        {
            InitializeComponent();
        }

        public Drameza.ELVERIX.AS60.DataProcess.AS60ConversionProject AS60Project
        {
            get { return _AS60Project; }
            set { _AS60Project = value; }
        }

        public int GraphIndex
        {
            get { return _GraphIndex; }
            // The index is stored before the hook runs, so an override of SetGraphIndex sees the
            // new value.
            set { _GraphIndex = value; SetGraphIndex(); }
        }

        /// <summary>
        /// Routes through the virtual DrawCursorInfo, so a subclass can override either the update
        /// step or the drawing step.
        /// </summary>
        public virtual void UpdateCursorInfo(DateTime cursorPos)
        {
            DrawCursorInfo(cursorPos);
        }

        /// <summary>
        /// Both arrays have a fixed length of five and hold zeros until written.
        /// </summary>
        protected float[] _CursorLN = new float[5];
        protected float[] _CalcLN = new float[5];

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, not from a finalizer,
        /// and the base cleanup always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region ƒRƒ“ƒ|[ƒlƒ“ƒg ƒfƒUƒCƒiŠÜ‚Ü‚ê

        private IContainer components;
        #endregion

        #region InitializeComponent

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GraphBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GraphBase";
            this.Size = new System.Drawing.Size(832, 283);
            this.ResumeLayout(false);
        }
        #endregion

        #region class NativeMethods

        [global::System.Runtime.InteropServices.ComVisible(false)]
        internal class NativeMethods
        {
            [System.Runtime.InteropServices.DllImport("user32.dll")]
            public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);
        }
        #endregion
    }

    /// <summary>
    /// The file header of a .bmp file; a clipboard DIB is the file without it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct BITMAPFILEHEADER
    {
        /// <summary>
        /// With Pack = 2 the fields occupy 2+4+2+2+4 = 14 bytes with no padding after bfType,
        /// matching the on-disk header. Default alignment would make the struct 16 bytes.
        /// </summary>
        public ushort bfType;
        public uint bfSize;
        public ushort bfReserved1;
        public ushort bfReserved2;
        public uint bfOffBits;
    }

    /// <summary>
    /// Sort arrow in a list view's column header (the header control's HDF_SORTUP/HDF_SORTDOWN format).
    /// </summary>
    public static class ListViewExtensions
    {
        /// <summary>
        /// Its fields follow the Win32 HDITEM layout in order, because it is passed by reference to
        /// the header control.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct HDITEM
        {
            public int mask;
            public int cxy;
            public IntPtr pszText;
            public IntPtr hbm;
            public int cchTextMax;
            public int fmt;
            public IntPtr lParam;
            public int iImage;
            public int iOrder;
            public uint type;
            public IntPtr pvFilter;
            public uint state;
        }

        private const int LVM_GETHEADER = 0x1000 + 31;
        private const int HDM_GETITEM = 0x1200 + 11;
        private const int HDM_SETITEM = 0x1200 + 12;
        private const int HDI_FORMAT = 0x0004;
        private const int HDF_SORTUP = 0x0400;
        private const int HDF_SORTDOWN = 0x0200;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref HDITEM lParam);

        /// <summary>
        /// Shows the arrow of order on column columnIndex and clears it from the other columns.
        /// </summary>
        public static void SetSortIcon(this ListView listView, int columnIndex, SortOrder order)
        {
            // Reading listView.Handle creates the control's window if it does not exist yet. A
            // zero header handle ends the call without any change.
            IntPtr header = SendMessage(listView.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
            if (header == IntPtr.Zero) return;
            for (int i = 0; i < listView.Columns.Count; i++)
            {
                HDITEM item = new HDITEM();
                item.mask = HDI_FORMAT;
                // Only HDI_FORMAT is set in the mask, so only fmt is read. The other format bits
                // are kept when the item is written back.
                SendMessage(header, HDM_GETITEM, new IntPtr(i), ref item);
                // Both sort bits are cleared on every column first. With four columns, index 2 and
                // Descending, columns 0, 1 and 3 end with neither bit and column 2 gets
                // HDF_SORTDOWN.
                item.fmt &= ~(HDF_SORTUP | HDF_SORTDOWN);
                // SortOrder.None, or a columnIndex outside 0 to Columns.Count-1, matches neither
                // condition, so every arrow is removed.
                if (i == columnIndex && order == SortOrder.Ascending) item.fmt |= HDF_SORTUP;
                if (i == columnIndex && order == SortOrder.Descending) item.fmt |= HDF_SORTDOWN;
                SendMessage(header, HDM_SETITEM, new IntPtr(i), ref item);
            }
        }
    }
}
