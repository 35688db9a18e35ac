/*
 * Runs one analysis view: a main time chart with a selectable time range, plus cursor and
 * calculated-value detail lists, each with its own charts. A left press on the main chart moves
 * the cursor or one edge of the selection, refreshes the cursor lists and charts, redraws the
 * range and, when sync is on, raises OnGraphSelectRangeChanged; the left release puts the range in
 * order and opens the selection menu. The cursor side and the calculated-value side each keep
 * their own selected octave, selected row index and re-entry flag. Both list views are
 * owner-drawn, and the selected octave row stays marked after focus moves away.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class GraphVX55RT : GraphBase
    {
        /// <summary>
        /// Sort order for the cursor detail list. Column 1 sets Value and every other column sets
        /// Type, in listViewCursor_ColumnClick.
        /// </summary>
        SortType _SortTypeCursor;
        /// <summary>
        /// Sort order for the calculated-value list. It is set only after a calculation exists
        /// (_CalcAlready).
        /// </summary>
        SortType _SortTypeCalc;
        Int32 _PrevCursorItemCount;
        YScaleItem _CursorScale = new YScaleItem();
        YScaleItem _CalcScale = new YScaleItem();
        DataAdditionKind _SelBand;
        SelBandGraph   _SelGraph;

        /// <summary>
        /// Octave now chosen in the cursor list. It is compared with the clicked row's Tag, so
        /// clicking the same octave again causes no redraw.
        /// </summary>
        DataAdditionKind _SelectCursorOctave = DataAdditionKind.Lvx;
        /// <summary>
        /// Row index that listViewCursor_DrawSubItem fills with WhiteSmoke when that row is not
        /// both selected and focused.
        /// </summary>
        Int32 _SelectCursorOctaveIndex = 2;		// デフォルト "Lv"
        /// <summary>
        /// Re-entry guard for listViewCursor's SelectedIndexChanged and Enter handlers: while it is
        /// true, both return at once. It starts true, so both do nothing until it is cleared.
        /// </summary>
        Boolean _CursorControl = true;
        Boolean _FirstCursorOct = true;			// カーソルオクターブの初回呼び出し用

        /// <summary>
        /// Calculated-value counterpart of _SelectCursorOctave, compared with the clicked row in
        /// listViewCalc.
        /// </summary>
        DataAdditionKind _SelectCursorOctaveCalc = DataAdditionKind.Lvx;
        /// <summary>
        /// Row of listViewCalc painted WhiteSmoke by listViewCalc_DrawSubItem.
        /// </summary>
        Int32 _SelectCursorOctaveIndexCalc = 2;		// デフォルト "Lv"
        /// <summary>
        /// Re-entry guard for listViewCalc's handlers. It starts true in the same way as
        /// _CursorControl.
        /// </summary>
        Boolean _CursorControlCalc = true;
        Boolean _FirstCursorCalc = true;			// 計算値の初回呼び出し用
        Boolean _FirstCursorCalcOct = true;			// 計算値オクターブの初回呼び出し用

        // マウスイベント情報(オクターブメニュー用（計算値）)
        MouseEventArgs _calcOctMouseEventArg;

        // マウスイベント情報(オクターブメニュー用（カーソル）)
        MouseEventArgs _cursorOctMouseEventArg;

        SortItemList _SortItemListCursor = new SortItemList();
        SortItemList _SortItemListCalc = new SortItemList();

        VibrationChannel _SelCh = (VibrationChannel)7;

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Panel panelTop;
        protected System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Button buttonSelectRangeUpdate;
        protected System.Windows.Forms.DateTimePicker dateTimePickerSelectEnd;
        protected System.Windows.Forms.DateTimePicker dateTimePickerSelectStart;
        protected System.Windows.Forms.Label label3;
        protected Steema.TeeChart.TChart tChartGraph;
        protected System.Windows.Forms.Label label10;
        protected System.Windows.Forms.Panel panelRight;
        protected System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Button buttonCursorNext;
        private System.Windows.Forms.Button buttonCursorPrev;
        private System.Windows.Forms.Label label2;
        protected System.Windows.Forms.Button buttonRangeUpdate;
        protected System.Windows.Forms.CheckBox checkBoxSync;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.DateTimePicker dateTimePickerRangeEnd;
        protected System.Windows.Forms.DateTimePicker dateTimePickerRangeStart;
        protected System.Windows.Forms.Label labelGraphNo;
        protected System.Windows.Forms.TextBox textBoxMemo;
        protected System.Windows.Forms.Label labelMemo;
        protected System.Windows.Forms.TextBox textBoxMeasName;
        protected System.Windows.Forms.Label labelMeasName;
        private System.Windows.Forms.Label labelTLCalc;
        private System.Windows.Forms.ComboBox comboBoxTLCalc;
        private System.Windows.Forms.TabControl tabControlTimeLevel;
        private System.Windows.Forms.TabPage tabPageCursorRight;
        private System.Windows.Forms.ListView listViewCursorRight;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView listViewDisp;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderColor;
        private System.Windows.Forms.Panel panelBottom;
        protected System.Windows.Forms.Panel panelBottomRight;
        private System.Windows.Forms.ListView listViewCalc;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        protected System.Windows.Forms.Panel panelCalcBottom;
        protected System.Windows.Forms.Button buttonCalcCopy;
        protected System.Windows.Forms.Panel panelBottomLeft;
        private System.Windows.Forms.ListView listViewCursor;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        protected System.Windows.Forms.Panel panelCursorBottom;
        protected System.Windows.Forms.Button buttonCursorCopy;
        protected System.Windows.Forms.Panel panelCenterBottm;
        private System.Windows.Forms.Panel panelCursorGraph;
        protected Steema.TeeChart.TChart tChartCursor;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripGraphSelect;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoom;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDisable;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEnable;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCreateMarker;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteMarker;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOutput;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Button buttonCursorPointCalc;
        private System.Windows.Forms.Button buttonCursorPointCursur;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripCursorPointCursor;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCursorPoint1Cursor;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCursorPoint2Cursor;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripCursorPointCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCursorPoint1Calc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCursorPoint2Calc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCapture;
        private System.Windows.Forms.Panel panelAll;
        private System.Windows.Forms.Timer timerCursor;
        private System.Windows.Forms.Timer timerCalc;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripCursor;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCaptureCursor;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCaptureCalc;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCaptureNonCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGraphCaptureOKCalc;
        private System.Windows.Forms.Button buttonSelectEndNext;
        private System.Windows.Forms.Button buttonSelectStartBack;
        private System.Windows.Forms.Button buttonSelectStartNext;
        private System.Windows.Forms.Button buttonSelectEndBack;
        protected System.Windows.Forms.Label labelLength;
        private System.Windows.Forms.ComboBox comboBoxLength;
        private System.Windows.Forms.Button buttonDispUncheck;
        private System.Windows.Forms.Panel panelCursorGraphOct;
        protected Steema.TeeChart.TChart tChartCursorOct;
        protected System.Windows.Forms.TextBox textBoxCursorCh;
        private System.Windows.Forms.Label labelCursorCalc;
        private System.Windows.Forms.ComboBox comboBoxCursorCalc;
        protected System.Windows.Forms.Button buttonCursorChDisp;
        private System.Windows.Forms.Panel panelCalcGraph;
        protected Steema.TeeChart.TChart tChartCalc;
        private System.Windows.Forms.Panel panelCalcGraphOct;
        protected Steema.TeeChart.TChart tChartCalcOct;
        protected System.Windows.Forms.Button buttonCalcChDisp;
        private System.Windows.Forms.ComboBox comboBoxCalcCalc;
        protected System.Windows.Forms.TextBox textBoxCalcCh;
        private System.Windows.Forms.Label labelCalcCalc;
        private System.Windows.Forms.Label labelCalcCh;
        private System.Windows.Forms.Label labelCurosorCh;
        private System.Windows.Forms.Panel panelCenterMiddle;
        private System.Windows.Forms.Panel panelCenterMiddleLeft;
        private System.Windows.Forms.Panel panelCenterMiddleRight;
        private System.Windows.Forms.Label labelCalc;
        private System.Windows.Forms.Label labelCursor;

        /// <summary>
        /// カーソル定位置設定イベント情報
        /// </summary>
        SetCursorPoint _OnSetCursorPoint;
        /// <summary>
        /// カーソル定位置設定イベント情報を取得、設定します。
        /// </summary>
        public SetCursorPoint OnSetCursorPoint
        {
            get
            {
                return this._OnSetCursorPoint;
            }
            set
            {
                this._OnSetCursorPoint = value;
            }
        }

        /// <summary>
        /// Fonts are set after InitializeComponent because the charts exist only after that call.
        /// All five charts get the same 8-point Courier New on their left and bottom axis labels,
        /// and both Size and SizeFloat are assigned.
        /// </summary>
        public GraphVX55RT()
        {
            this.InitializeComponent();

            this.tChartGraph.Axes.Left.Labels.Font.Name = "Courier New";
            this.tChartGraph.Axes.Left.Labels.Font.Size = 8;
            this.tChartGraph.Axes.Left.Labels.Font.SizeFloat = 8f;

            this.tChartGraph.Axes.Bottom.Labels.Font.Name = "Courier New";
            this.tChartGraph.Axes.Bottom.Labels.Font.Size = 8;
            this.tChartGraph.Axes.Bottom.Labels.Font.SizeFloat = 8f;

            this.tChartCursor.Axes.Left.Labels.Font.Name = "Courier New";
            this.tChartCursor.Axes.Left.Labels.Font.Size = 8;
            this.tChartCursor.Axes.Left.Labels.Font.SizeFloat = 8f;

            this.tChartCursor.Axes.Bottom.Labels.Font.Name = "Courier New";
            this.tChartCursor.Axes.Bottom.Labels.Font.Size = 8;
            this.tChartCursor.Axes.Bottom.Labels.Font.SizeFloat = 8f;

            this.tChartCursorOct.Axes.Left.Labels.Font.Name = "Courier New";
            this.tChartCursorOct.Axes.Left.Labels.Font.Size = 8;
            this.tChartCursorOct.Axes.Left.Labels.Font.SizeFloat = 8f;

            this.tChartCursorOct.Axes.Bottom.Labels.Font.Name = "Courier New";
            this.tChartCursorOct.Axes.Bottom.Labels.Font.Size = 8;
            this.tChartCursorOct.Axes.Bottom.Labels.Font.SizeFloat = 8f;

            this.tChartCalc.Axes.Left.Labels.Font.Name = "Courier New";
            this.tChartCalc.Axes.Left.Labels.Font.Size = 8;
            this.tChartCalc.Axes.Left.Labels.Font.SizeFloat = 8f;

            this.tChartCalc.Axes.Bottom.Labels.Font.Name = "Courier New";
            this.tChartCalc.Axes.Bottom.Labels.Font.Size = 8;
            this.tChartCalc.Axes.Bottom.Labels.Font.SizeFloat = 8f;

            this.tChartCalcOct.Axes.Left.Labels.Font.Name = "Courier New";
            this.tChartCalcOct.Axes.Left.Labels.Font.Size = 8;
            this.tChartCalcOct.Axes.Left.Labels.Font.SizeFloat = 8f;

            this.tChartCalcOct.Axes.Bottom.Labels.Font.Name = "Courier New";
            this.tChartCalcOct.Axes.Bottom.Labels.Font.Size = 8;
            this.tChartCalcOct.Axes.Bottom.Labels.Font.SizeFloat = 8f;
        }

        #region ***** Dispose拡張メソッド  排他だめ


        /// <summary>
        /// <see cref="GraphBase.Dispose"/>の処理を拡張
        /// </summary>
        public override void Dispose()
        {
            // The window handle is destroyed before the base disposal runs. In Windows Forms that
            // raises OnHandleDestroyed on this control first.
            this.DestroyHandle();
            base.Dispose();
        }

        /// <summary>
        /// Only forwards to the base class.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
        }
        #endregion

        /// <summary>
        /// Load handler. It turns on list view double buffering, disables the calculated-value
        /// octave combo box, the copy button and the graph-type button, sets dotted grids and
        /// creates a new statistics object.
        /// </summary>
        private void GraphVX55RT_Load(object sender, EventArgs e)
        {
            // カーソルリストビュー、ダブルバッファリング設定
            Int32 dwExStyle = NativeMethods.SendMessage(this.listViewCursorRight.Handle, LVM_GETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)0);
            // Read-modify-write: the current extended style is ORed with the double-buffer bit, so
            // flags already set are kept. The same is then done for listViewCursor. listViewCalc
            // and listViewDisp are not changed here.
            dwExStyle |= LVS_EX_DOUBLEBUFFER;
            NativeMethods.SendMessage(this.listViewCursorRight.Handle, LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)dwExStyle);

            dwExStyle = NativeMethods.SendMessage(this.listViewCursor.Handle, LVM_GETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)0);
            dwExStyle |= LVS_EX_DOUBLEBUFFER;
            NativeMethods.SendMessage(this.listViewCursor.Handle, LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)dwExStyle);

            // 計算値
            // オクターブは、計算値が存在しない為、無効化
            this.comboBoxCalcCalc.Enabled = false;

            // クリップボードにコピー
            this.buttonCalcCopy.Enabled = false;

            // グラフ種別切替
            this.buttonCursorPointCalc.Enabled = false;

            // Dotted grid lines on the main chart's left and bottom axes only; the other charts
            // keep their designer grid style.
            this.tChartGraph.Chart.Axes.Left.Grid.Style = DashStyle.Dot;
            this.tChartGraph.Chart.Axes.Bottom.Grid.Style = DashStyle.Dot;

            // Each load replaces the statistics object with a new, empty one.
            this._AnalysisiStatisticsData = new AnalysisiStatisticsData();

            SetDateNotation();
        }

        /// <summary>
        /// カーソル詳細リストビュー(表示項目)のヘッダー描画イベント処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void listViewCursorRight_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Headers use the system drawing; only the cells are custom-drawn.
            e.DrawDefault = true;
        }

        /// <summary>
        /// カーソル詳細リストビュー(表示項目)の列描画イベント処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void listViewCursorRight_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Column 0 is drawn by the system. Other columns are drawn right-aligned. Here a row
            // is highlighted whenever it is Selected, with or without focus.
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
                return;
            }

            // Far alignment puts the text against the right edge of the cell bounds.
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Far;
            Brush brush;
            if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                brush = SystemBrushes.HighlightText;
            }
            else
            {
                brush = SystemBrushes.WindowText;
            }
            e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, brush, e.Bounds, stringFormat);
        }

        /// <summary>
        /// 表示項目(グラフ色)リストビューのヘッダー描画イベント処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void listViewDisp_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// 表示項目(グラフ色)リストビューの列描画イベント処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void listViewDisp_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Only column 1 is custom-drawn, as a colour swatch; all other columns use the default
            // drawing.
            if (e.ColumnIndex != 1)
            {
                e.DrawDefault = true;
                return;
            }
            // Each row's Tag must hold a CalcItemsBase, which gives both the data kind and the
            // octave used for the colour.
            CalcItemsBase item = ((CalcItemsBase)((ListView)sender).Items[e.ItemIndex].Tag);

            Rectangle rectangle = e.Bounds;
            // The swatch is a 2-pixel line centred on the row. Example: Top 10, Height 17 gives Y
            // = 10 + (17/2 - 1) = 10 + 7 = 17, drawn over the full cell width.
            rectangle = new Rectangle(rectangle.Left, e.Bounds.Top + (e.Bounds.Height / 2 - 1), e.Bounds.Width, 2);

            // Lvだけは特別にDataAdditionKind→DataKindに変換せずDataKind固定。そうしないと、GetColorにt_octが入らない
            DataKind data = item.Index;
            if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
            {
                data = DataKind.Lv;
            }
            // The colour always comes from the first entry of VX55RTGradationList, chosen by data
            // kind and octave.
            SolidBrush brush = new SolidBrush(AS60Config.Instance().AnalysisConfig.VX55RTGradationList[0].GetColor(data, item.Octave));
            e.Graphics.FillRectangle(brush, rectangle);
        }

        /// <summary>
        /// 計算項目(表示、計算)チェック状態変更イベント処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void listViewDisp_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check box changes, so the new state is read from
            // e.NewValue and not from the item.
            Boolean Selected = (e.NewValue == CheckState.Checked);

            CalcItemsBase item = ((CalcItemsBase)((ListView)sender).Items[e.Index].Tag);


            Int32 index = 0;
            // Linear search for the item's octave in VX55RTLvDispList. If nothing matches, index
            // stays 0, so the first entry's series is used.
            for (Int32 i = 0; i < CommonConst.VX55RTLvDispList.Length; i++)
            {
                if (CommonConst.VX55RTLvDispList[i] == item.Octave)
                {
                    index = i;
                    break;
                }
            }

            // The channel comes from the octave. For a channel the measurement says is not valid,
            // the handler returns before the state is stored or any series changes.
            VibrationChannel ch = Common.dak2VCh(item.Octave);
            // IsVM55ChannelValid対策
            if (!(_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch)))
            {
                return;
            }


            // If the band is already shown by IsDispBand, unchecking leaves its series visible.
            // Checking always makes it visible.
            Boolean IsDispBandFlg = false;
            if (this.IsDispBand(ch, item.Octave))
            {
                IsDispBandFlg = true;
            }

            // チェック状態を保持
            this._AS60Project[this._GraphIndex].Analysis.CalcItem[e.Index] = Selected;

            // Series are grouped in blocks of 75 per cut-down type, and the found index is an
            // offset within the block. Example: index 3 with _VisibleCutDownType cast to 1 gives
            // series 3 + 75 = 78.
            Int32 seriesIndex = index + (Int32)this._VisibleCutDownType * 75;
            this.tChartGraph.Series[seriesIndex].Visible = Selected ? true : IsDispBandFlg;
            // item.Disp follows the same visibility rule as the series, so the two stay in step.
            item.Disp = Selected ? true : IsDispBandFlg;
        }

        /// <summary>
        /// カーソル詳細リストビューのヘッダー描画イベント処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void listViewCursor_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// カーソル詳細リストビューの列描画イベント処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void listViewCursor_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Unlike listViewCursorRight, the system highlight needs both Selected and Focused.
            // Once the list loses focus, the chosen octave row (_SelectCursorOctaveIndex) is shown
            // with a WhiteSmoke background instead.
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
                return;
            }

            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Far;
            Brush brush;
            if (((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected) && ((e.ItemState & ListViewItemStates.Focused) == ListViewItemStates.Focused))
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                brush = SystemBrushes.HighlightText;
            }
            else if (e.ItemIndex == this._SelectCursorOctaveIndex)
            {
                e.Graphics.FillRectangle(Brushes.WhiteSmoke, e.Bounds);
                brush = SystemBrushes.WindowText;
            }
            else
            {
                brush = SystemBrushes.WindowText;
            }
            e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, brush, e.Bounds, stringFormat);
        }

        /// <summary>
        /// カーソル詳細リストビュー アイテム選択変更イベント処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void listViewCursor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns while another cursor-list handler is running, or while the guard is still in
            // its initial true state.
            if (this._CursorControl)
            {
                return;
            }

            this._CursorControl = true;
            try
            {
                // SelectedIndexChanged also fires when the selection is cleared; with nothing
                // selected, nothing is changed.
                if (this.listViewCursor.SelectedItems.Count == 0)
                {
                    return;
                }
                // The row index is recorded before the heading-row and same-octave checks. The
                // WhiteSmoke marking in listViewCursor_DrawSubItem therefore follows the clicked
                // row even when nothing else is redrawn.
                this._SelectCursorOctaveIndex = this.listViewCursor.SelectedItems[0].Index;
                // Row Tags in this list hold a DataAdditionKind; heading rows hold NoData.
                DataAdditionKind octave = (DataAdditionKind)this.listViewCursor.SelectedItems[0].Tag;

                // A heading row (NoData) leaves the selected octave unchanged and triggers no redraw.
                if (octave == DataAdditionKind.NoData)
                {
                    return;
                }

                // Reselecting the current octave skips both redraws below.
                if (this._SelectCursorOctave == octave)
                {
                    return;
                }
                // The new octave is stored before SetGraphCursor runs, so the cursor details are
                // drawn for it. The display list's selection is updated after that.
                this._SelectCursorOctave = octave;

                // カーソル詳細一覧更新
                this.SetGraphCursor();

                // 表示項目グラフ色の選択項目更新
                this.UpdateSelSeriesInCursor();
            }
            finally
            {
                // Runs on every exit, including the early returns, so the guard never stays set.
                this._CursorControl = false;
            }
        }

        /// <summary>
        /// カーソル詳細リストビュー Enter
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void listViewCursor_Enter(object sender, EventArgs e)
        {
            // Same guard as SelectionIndexChanged. On focus, only the display list's selection is
            // brought back in line with the chosen octave; the cursor details are not redrawn.
            if (this._CursorControl)
            {
                return;
            }
            this._CursorControl = true;
            try
            {
                if (this.listViewCursor.SelectedItems.Count == 0)
                {
                    return;
                }
                // 表示項目グラフ色の選択項目更新
                this.UpdateSelSeriesInCursor();
            }
            finally
            {
                this._CursorControl = false;
            }
        }

        /// <summary>
        /// カーソル詳細リストビュー クリックイベント処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void listViewCursor_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Column 1 sorts by value and any other column sorts by type. The list is redrawn,
            // then the header sort mark is updated.
            if (e.Column == 1)
            {
                this._SortTypeCursor = SortType.Value;
            }
            else
            {
                this._SortTypeCursor = SortType.Type;
            }
            this.DrawCursorGraphListSort();

            this.DrawlistViewSortMarkCursor();
        }

        /// <summary>
        /// 計算値リストビュー クリックイベント処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void listViewCalc_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Before a calculation has run, column clicks change nothing, including the sort type.
            if (!this._CalcAlready)
            {
                return;
            }

            // Both branches redraw through DrawCalcInfo; only the stored sort type differs.
            if (e.Column == 1)
            {
                this._SortTypeCalc = SortType.Value;
                this.DrawCalcInfo();
            }
            else
            {
                this._SortTypeCalc = SortType.Type;
                this.DrawCalcInfo();
            }

            this.DrawlistViewSortMarkCalc();
        }

        /// <summary>
        /// 計算値詳細リストビューのヘッダー描画イベント処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void listViewCalc_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// 計算値詳細リストビューの列描画イベント処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void listViewCalc_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Drawn the same way as listViewCursor, but the WhiteSmoke row follows
            // _SelectCursorOctaveIndexCalc.
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
                return;
            }

            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Far;
            Brush brush;
            if (((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected) && ((e.ItemState & ListViewItemStates.Focused) == ListViewItemStates.Focused))
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                brush = SystemBrushes.HighlightText;
            }
            else if (e.ItemIndex == this._SelectCursorOctaveIndexCalc)
            {
                e.Graphics.FillRectangle(Brushes.WhiteSmoke, e.Bounds);
                brush = SystemBrushes.WindowText;
            }
            else
            {
                brush = SystemBrushes.WindowText;
            }
            e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, brush, e.Bounds, stringFormat);
        }

        /// <summary>
        /// 計算値詳細リストビュー アイテム選択変更イベント処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void listViewCalc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The calculated-value list reacts only after a calculation (_CalcAlready). After that
            // the re-entry guard applies as on the cursor side.
            if (!this._CalcAlready)
            {
                return;
            }

            if (this._CursorControlCalc)
            {
                return;
            }

            this._CursorControlCalc = true;
            try
            {
                if (this.listViewCalc.SelectedItems.Count == 0)
                {
                    return;
                }
                // As on the cursor side, the row index is stored before the NoData and same-octave
                // checks, so the WhiteSmoke mark follows the clicked row.
                this._SelectCursorOctaveIndexCalc = this.listViewCalc.SelectedItems[0].Index;
                DataAdditionKind octave = (DataAdditionKind)this.listViewCalc.SelectedItems[0].Tag;

                if (octave == DataAdditionKind.NoData)
                {
                    return;
                }

                if (this._SelectCursorOctaveCalc == octave)
                {
                    return;
                }
                // Stored before SetGraphCursorCalc so the calculated-value details are drawn for
                // the new octave. The display-series selection is updated after that.
                this._SelectCursorOctaveCalc = octave;

                // 計算値詳細一覧更新
                this.SetGraphCursorCalc();
                // 表示項目グラフ色の選択項目更新
                this.UpdateSelDispSeriesInCalc();
            }
            finally
            {
                // Clears the guard on every exit path.
                this._CursorControlCalc = false;
            }
        }

        /// <summary>
        /// 計算値詳細リストビュー Enter
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void listViewCalc_Enter(object sender, EventArgs e)
        {
            // Same preconditions as listViewCalc_SelectedIndexChanged: a finished calculation and
            // no handler already running.
            if (!this._CalcAlready)
            {
                return;
            }
            if (this._CursorControlCalc)
            {
                return;
            }
            this._CursorControlCalc = true;
            try
            {
                if (this.listViewCalc.SelectedItems.Count == 0)
                {
                    return;
                }
                // 表示項目グラフ色の選択項目更新
                this.UpdateSelDispSeriesInCalc();
            }
            finally
            {
                this._CursorControlCalc = false;
            }
        }

        /// <summary>
        /// グラフリサイズイベント処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void tChartGraph_Resize(object sender, EventArgs e)
        {
            // Skipped when no project is loaded or updates are suppressed. Otherwise the chart is
            // refreshed first, then the gantt sizes are recomputed for it.
            if (this._AS60Project == null || this._NoUpdate)
            {
                return;
            }
            this.tChartGraph.Refresh();

            // ガント算出
            this.SelectGraphProc().ResetGanttSize(this.tChartGraph);
        }

        /// <summary>
        /// グラフクリックイベント処理
        /// <remarks>振動波形キャンパスをクリックした場合は、シリーズにクリックして下さいを表示</remarks>
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="s">シリーズ</param>
        /// <param name="valueIndex">値のインデックス</param>
        /// <param name="e">イベントパラメータ</param>
        private void tChartGraph_ClickSeries(object sender, Steema.TeeChart.Styles.Series s, int valueIndex, MouseEventArgs e)
        {
            // Only clicks on the sound marker series show the message; clicks on any other series
            // are ignored.
            if (s != this.tChartGraph[AnalysisConstVX55RT.GraphSoundMarker])
            {
                return;
            }

            MessageBox.Show(CommonResource.VibrationWavePlayWarn, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// グラフマウスダウンイベント処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void tChartGraph_MouseDown(object sender, MouseEventArgs e)
        {
            // The main chart's first tool is the vertical cursor that a left press moves.
            Steema.TeeChart.Tools.CursorTool cursorTool = (Steema.TeeChart.Tools.CursorTool)this.tChartGraph.Tools[0];

            double mouseXValue = this.tChartGraph.Chart[0].XScreenToValue(e.X);

            // 早すぎるマウス操作で落ちる対策
            try
            {
                // Right button: at or after ReviewSelectStartDate it opens the selection menu at
                // the pointer. Before that date it opens the Y-scale dialog.
                if (e.Button == MouseButtons.Right)
                {
                    // 表示範囲開始日時位置を求める
                    DateTime dt = DateTime.FromOADate(this.tChartGraph.Chart[0].XScreenToValue(e.X));

                    // 表示終了指定以降の右クリックはセレクトメニューを表示
                    if (dt >= this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate)
                    {
                        Point p = new Point();
                        p.X = e.X;
                        p.Y = e.Y;
                        this.contextMenuStripGraphSelect.Show(this.tChartGraph.PointToScreen(p));
                    }
                    else
                    {
                        FormGraphConfigBasic configForm = new FormGraphConfigBasic();
                        configForm.YScaleItem = this._AS60Project[this._GraphIndex].Analysis.AnalysisScale;
                        // 単位 [m/s2]->[m/s^2]
                        configForm.SetAnotherUnit(this._AS60Project[this._GraphIndex].Data.InformationData.AnotherUnit);
                        if (configForm.ShowDialog() == DialogResult.OK)
                        {
                            // Only when the dialog returns OK is the Y axis reapplied and
                            // OnChangeYScale raised with this graph's index; Cancel changes
                            // nothing.
                            this.SelectGraphProc().SetAxisY(this.tChartGraph, this._AS60Project, this._GraphIndex);
                            if (this.OnChangeYScale != null)
                            {
                                this.OnChangeYScale.Invoke(this._GraphIndex);    // イベント通知
                            }
                        }
                        this._MouseDown = false;    // グラフ上でドラッグ中にmouseup,downが無効になる対策
                        return;
                    }

                    return;
                }
                else if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                // 同期選択時 かつ アクティブのグラフでない場合は操作させない
                if (this._AS60Project[this._GraphIndex].Analysis.Sync && this._GraphIndex != this._AS60Project.SelectGraphIndex)
                {
                    return;
                }

                // The clicked time is clamped into the review selection window. Example: with a
                // window from 10:00 to 11:00, a click at 09:50 becomes 10:00 and a click at 11:20
                // becomes 11:00.
                DateTime time = DateTime.FromOADate(this.tChartGraph.Chart[0].XScreenToValue(e.X));

                if (time < this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate)
                {
                    time = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate;
                }
                if (time > this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate)
                {
                    time = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate;
                }

                // Marks a press in progress. A right press that opens the Y-scale dialog clears it
                // instead.
                this._MouseDown = true;

                Steema.TeeChart.Styles.Shape shp = (Steema.TeeChart.Styles.Shape)this.tChartGraph.Chart.Series[AnalysisConstVX55RT.GraphSelectRange];
                // CheckSelectType decides from the range shape and the pointer whether the press
                // grabs the left edge, the right edge or neither (Ohter).
                this._DragState = this.CheckSelectType(shp, e);
                if (this._DragState == GraphBase.GraphSelectType.Ohter)
                {
                    // Pressing outside both edges starts a new range of zero width at the clamped
                    // time and moves the cursor there.
                    this._SelectRangeStart = time;
                    this._SelectRangeEnd = time;

                    cursorTool.XValue = time.ToOADate();

                    // The range shape is reset to two points at the cursor's X, with Y at -1000
                    // and 1000, so it draws as a vertical line until the range is widened.
                    shp.Clear();
                    shp.Add(cursorTool.XValue, -1000d);
                    shp.Add(cursorTool.XValue, 1000d);

                    // Order of updates: cursor values, then the cursor list, then the octave
                    // chart, then the list selection, then the combo boxes.
                    this.DrawCursorInfo(this._SelectRangeStart);
                    this.DrawCursorGraphList(this._SelectRangeStart);
                    this.DrawOctaveGraphCursor();

                    this.SelectCursorList();

                    this.UpdateComboboxItems();

                    // 右に切替える
                    this._DragState = GraphVX55RT.GraphSelectType.Right;
                }
                else
                {
                    // Grabbing the left edge moves the start of the range and grabbing the right
                    // edge moves its end. The cursor displays are redrawn at the clamped time.
                    if (this._DragState == GraphVX55RT.GraphSelectType.Left)
                    {
                        this._SelectRangeStart = time;
                    }
                    else
                    {
                        this._SelectRangeEnd = time;
                    }
                    this.DrawCursorInfo(time);
                    this.DrawCursorGraphList(time);
                    this.DrawOctaveGraphCursor();

                    this.SelectCursorList();

                    this.UpdateComboboxItems();
                }

                // The range is redrawn after both branches.
                this.DrawSelectRange();

                // 同期処理
                if ((this._AS60Project[this._GraphIndex].Analysis.Sync) && (this.OnGraphSelectRangeChanged != null))
                {
                    this.OnGraphSelectRangeChanged(this._GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, time);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// グラフマウスアップイベント処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void tChartGraph_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the left button finishes a selection.
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                // Same precondition as the resize handler: a project loaded and updates allowed.
                if (this._AS60Project == null || this._NoUpdate)
                {
                    return;
                }

                // 同期選択時 かつ アクティブのグラフでない場合は操作させない
                if (this._AS60Project[this._GraphIndex].Analysis.Sync && this._GraphIndex != this._AS60Project.SelectGraphIndex)
                {
                    return;
                }

                // Cleared before the range checks, so the press state ends even when no menu is
                // shown.
                this._MouseDown = false;

                // Dragging left past the start can leave start after end. The swap restores start
                // ≤ end. Example: a drag from 10:05 back to 10:00 gives start 10:00 and end 10:05.
                if (this._SelectRangeStart > this._SelectRangeEnd)
                {
                    DateTime t = this._SelectRangeStart;
                    this._SelectRangeStart = this._SelectRangeEnd;
                    this._SelectRangeEnd = t;
                }

                Steema.TeeChart.Styles.Shape shp = (Steema.TeeChart.Styles.Shape)this.tChartGraph.Chart.Series[AnalysisConstVX55RT.GraphSelectRange];
                // The menu opens only when the range shape has exactly two points at different X
                // values. A single click, which leaves a zero-width line, shows nothing.
                if (shp.XValues.Count != 2)
                {
                    return;
                }
                if (shp.XValues[0] == shp.XValues[1])
                {
                    return;
                }

                // The sender is the chart that was clicked. Its coordinates are turned into screen
                // coordinates so the menu opens at the pointer.
                Steema.TeeChart.TChart g = (Steema.TeeChart.TChart)sender;
                Point p = new Point();
                p.X = e.X;
                p.Y = e.Y;
                this.contextMenuStripGraphSelect.Show(g.PointToScreen(p));
            }
            catch
            {
            }
        }

    }
}
