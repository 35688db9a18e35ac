/*
 * Implements a WinForms chart view derived from GraphBase: a main time chart (tChartGraph), cursor
 * and calculation panels each with a chart, an octave chart and a list view, and a list of graph
 * items to show. The constructor sets axis label fonts on all five charts, and Load turns on list
 * view double buffering, disables the calculation controls and creates a fresh statistics object.
 * Mouse events on the main chart turn screen X into a date, clamp it to the project's review
 * range, and move either a new cursor or one edge of the selection shape. Each move redraws the
 * cursor info, lists, octave chart and combo boxes, and raises OnGraphSelectRangeChanged when Sync
 * is on. The cursor and calc list views share one pattern: a control flag blocks re-entry, and a
 * stored selected index drives owner-draw highlighting. Both flags start true, so user selection
 * and Enter handlers return at once until the flags are cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Shape = Steema.TeeChart.Styles.Shape;
using Steema.TeeChart.Tools;

using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// VX57RT用のグラフビュー
    /// </summary>
    public partial class GraphVX57RT : GraphBase
    {
        /// <summary>カーソル情報のソート条件</summary>
        private SortType _SortTypeCursor = SortType.Type;

        /// <summary>演算項目をソート条件</summary>
        private SortType _SortTypeCalc = SortType.Type;

        /// <summary>カーソルの表示数を保持する変数</summary>
        private int _PrevCursorItemCount = 0;

        /// <summary>カーソル周波数設定のインスタンス</summary>
        private DataAdditionKind _SelBand = DataAdditionKind.NoData;

        /// <summary>演算周波数が何のグラフなのか？</summary>
        private GraphVX57RT.SelBandGraph _SelGraph = GraphVX57RT.SelBandGraph.Cursor;

        /// <summary>演算オクターブグラフのマウスイベント</summary>
        private MouseEventArgs _calcOctMouseEventArg;

        /// <summary>カーソルオクターブグラフのマウスイベント</summary>
        private MouseEventArgs _cursorOctMouseEventArg;

        /// <summary>
        /// One scale object each for the cursor and calc areas is created with the control, so
        /// neither starts out null.
        /// </summary>
        private Drameza.ELVERIX.AS60.DataProcess.YScaleItem _CursorScale = new Drameza.ELVERIX.AS60.DataProcess.YScaleItem();
        private Drameza.ELVERIX.AS60.DataProcess.YScaleItem _CalcScale = new Drameza.ELVERIX.AS60.DataProcess.YScaleItem();

        #region - 変数（カーソル演算） -

        /// <summary>カーソル情報で選択しているOctave</summary>
        private DataAdditionKind _SelectCursorOctave = DataAdditionKind.Lvx;

        /// <summary>カーソル情報で選択しているOctaveのIndex</summary>
        private int _SelectCursorOctaveIndex = 2;

        /// <summary>カーソル情報のアクションは自動処理かどうか True=自動処理 False=ユーザー操作</summary>
        private bool _CursorControl = true;

        /// <summary>COnstructorで生成したかどうか True=未構築</summary>
        private bool _FirstCursorOct = true;

        #endregion

        #region - 変数（カーソル演算計算結果） -

        /// <summary>演算結果情報で選択しているOctave</summary>
        private DataAdditionKind _SelectCursorOctaveCalc = DataAdditionKind.Lvx;

        /// <summary>演算結果情報で選択しているOctaveのIndex</summary>
        private int _SelectCursorOctaveIndexCalc = 2;

        /// <summary>演算結果情報のアクションは自動処理かどうか True=自動処理 False=ユーザー操作</summary>
        private bool _CursorControlCalc = true;

        /// <summary>Constructorで生成したかどうか True=未構築</summary>
        private bool _FirstCursorCalc = true;

        /// <summary>コンストラクタ経由かのチェック</summary>
        private bool _FirstCursorCalcOct = true;

        /// <summary>カーソル情報ソートの設定を保持しておくBackUp領域 20100107 Add</summary>
        private SortItemList _SortItemListCursor = new SortItemList();
        /// <summary>演算結果情報ソートの設定を保持しておくBackUp領域 20100107 Add</summary>
        private SortItemList _SortItemListCalc = new SortItemList();
        #endregion

        /// <summary>選択したグラフを処理した場合にイベントを発生させる(2010/2/24)</summary>
        private SetCursorPoint _OnSetCursorPoint = null;

        private VibrationChannel _SelCh = VibrationChannel.All;
        /// <summary>イベントからのアクセスマッパー(2010/2/24)</summary>
        public SetCursorPoint OnSetCursorPoint { get { return _OnSetCursorPoint; } set { _OnSetCursorPoint = value; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GraphVX57RT()
        {
            // Must run first: the charts configured below are created here, and touching them
            // earlier would throw a null reference.
            InitializeComponent();

            // プロパティの設定（Axis　Left，Bottom）
            this.tChartGraph.Axes.Left.Labels.Font.Name = "Courier New";					// フォントの設定
            // Courier New is monospaced, so axis digits keep equal widths; both Size and SizeFloat
            // are set to 8 for every axis below.
            this.tChartGraph.Axes.Left.Labels.Font.Size = 8;								//
            this.tChartGraph.Axes.Left.Labels.Font.SizeFloat = 8.0F;						//
            this.tChartGraph.Axes.Bottom.Labels.Font.Name = "Courier New";					// フォントの設定
            this.tChartGraph.Axes.Bottom.Labels.Font.Size = 8;								//
            this.tChartGraph.Axes.Bottom.Labels.Font.SizeFloat = 8.0F;						//

            // The same three font settings repeat for the cursor chart, then its octave chart, the
            // calc chart and the calc octave chart, on left and bottom axes each.
            this.tChartCursor.Axes.Left.Labels.Font.Name = "Courier New";					// フォントの設定
            this.tChartCursor.Axes.Left.Labels.Font.Size = 8;								//
            this.tChartCursor.Axes.Left.Labels.Font.SizeFloat = 8.0F;						//
            this.tChartCursor.Axes.Bottom.Labels.Font.Name = "Courier New";					// フォントの設定
            this.tChartCursor.Axes.Bottom.Labels.Font.Size = 8;								//
            this.tChartCursor.Axes.Bottom.Labels.Font.SizeFloat = 8.0F;						//

            this.tChartCursorOct.Axes.Left.Labels.Font.Name = "Courier New";					// フォントの設定
            this.tChartCursorOct.Axes.Left.Labels.Font.Size = 8;								//
            this.tChartCursorOct.Axes.Left.Labels.Font.SizeFloat = 8.0F;						//
            this.tChartCursorOct.Axes.Bottom.Labels.Font.Name = "Courier New";					// フォントの設定
            this.tChartCursorOct.Axes.Bottom.Labels.Font.Size = 8;								//
            this.tChartCursorOct.Axes.Bottom.Labels.Font.SizeFloat = 8.0F;						//

            this.tChartCalc.Axes.Left.Labels.Font.Name = "Courier New";					// フォントの設定
            this.tChartCalc.Axes.Left.Labels.Font.Size = 8;								//
            this.tChartCalc.Axes.Left.Labels.Font.SizeFloat = 8.0F;						//
            this.tChartCalc.Axes.Bottom.Labels.Font.Name = "Courier New";					// フォントの設定
            this.tChartCalc.Axes.Bottom.Labels.Font.Size = 8;								//
            this.tChartCalc.Axes.Bottom.Labels.Font.SizeFloat = 8.0F;						//

            this.tChartCalcOct.Axes.Left.Labels.Font.Name = "Courier New";					// フォントの設定
            this.tChartCalcOct.Axes.Left.Labels.Font.Size = 8;								//
            this.tChartCalcOct.Axes.Left.Labels.Font.SizeFloat = 8.0F;						//
            this.tChartCalcOct.Axes.Bottom.Labels.Font.Name = "Courier New";					// フォントの設定
            this.tChartCalcOct.Axes.Bottom.Labels.Font.Size = 8;								//
            this.tChartCalcOct.Axes.Bottom.Labels.Font.SizeFloat = 8.0F;						//

        }

        /// <summary>
        /// シリーズを解放してメモリを解放する
        /// </summary>
        public override void Dispose()
        {
            // Destroying the window handle first runs OnHandleDestroyed before the base disposal
            // releases the rest.
            base.DestroyHandle();
            base.Dispose();
        }

        /// <summary>
        /// ハンドルが解放される時に行うこと
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Only forwards to the base; no extra cleanup happens on handle destruction.
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// 画面Load時の処理
        /// </summary>
        private void GraphVX57RT_Load(object sender, EventArgs e)
        {
            // Reads the current extended style and ORs in the double-buffer bit before writing it
            // back, so any other extended bits already set are kept; this cuts flicker while the
            // owner-drawn rows repaint.
            Int32 d1 = (Int32)NativeMethods.SendMessage((IntPtr)this.listViewCursorRight.Handle, LVM_GETEXTENDEDLISTVIEWSTYLE, 0, IntPtr.Zero);
            d1 |= (Int32)LVS_EX_DOUBLEBUFFER;
            NativeMethods.SendMessage((IntPtr)this.listViewCursorRight.Handle, LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)d1);

            // The same read-modify-write is applied to the cursor list view; the calc and display
            // list views are not given this style here.
            d1 = (Int32)NativeMethods.SendMessage((IntPtr)this.listViewCursor.Handle, LVM_GETEXTENDEDLISTVIEWSTYLE, 0, IntPtr.Zero);
            d1 |= (Int32)LVS_EX_DOUBLEBUFFER;
            NativeMethods.SendMessage((IntPtr)this.listViewCursor.Handle, LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)d1);

            //演算設定設定
            this.comboBoxCalcCalc.Enabled = false;
            // The calc combo box, the calc copy button and the calc cursor-point button all start
            // disabled when the control loads.
            this.buttonCalcCopy.Enabled = false;

            this.buttonCursorPointCalc.Enabled = false;

            // グリッド線の設定
            this.tChartGraph.Chart.Axes.Left.Grid.Style = DashStyle.Dot;
            // Only the main chart gets dotted grid lines; the cursor and calc charts keep their
            // designer grid style.
            this.tChartGraph.Chart.Axes.Bottom.Grid.Style = DashStyle.Dot;

            // A new statistics object is created on every Load, replacing any earlier one.
            _AnalysisiStatisticsData = new AnalysisiStatisticsData();

            //20100315追加 日付の表示種別設定
            SetDateNotation();
        }

        #region - 画面描画（カーソル情報） -

        /// <summary>
        /// カーソル情報のリストビューのOwnerDraw処理（ヘッダー）
        /// </summary>
        private void listViewCursorRight_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Headers need no custom look, so the system draws them.
            e.DrawDefault = true;
        }

        /// <summary>
        /// カーソル情報のリストビューのOwnerDraw処理（データ部）
        /// </summary>
        private void listViewCursorRight_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Column 0 (the item name) is drawn by the system; every other column is painted by
            // hand so values can be right-aligned.
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
                return;
            }

            //文字列配置のセット
            StringFormat strFormat = new StringFormat();
            // Far alignment right-aligns left-to-right text, so numbers line up on their last
            // digit.
            strFormat.Alignment = StringAlignment.Far;

            Brush brush;
            // Here a selected row is highlighted whether or not the list has focus, unlike the
            // cursor and calc lists, which need both states.
            if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                brush = SystemBrushes.HighlightText;
            }
            else
            {
                brush = SystemBrushes.WindowText;
            }

            // The text is laid out inside the cell bounds with the right alignment built above.
            e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, brush, e.Bounds, strFormat);
        }

        /// <summary>
        /// 表示グラフ情報のリストビューのOwnerDraw処理（ヘッダー）
        /// </summary>
        private void listViewDisp_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// 表示グラフ情報のリストビューのOwnerDraw処理（データ部）
        /// </summary>
        private void listViewDisp_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Only column 1, the colour sample, is custom drawn; other columns use the default
            // look.
            if (e.ColumnIndex != 1)
            {
                e.DrawDefault = true;
                return;
            }

            // Builds a 2-pixel bar across the full cell width, centred vertically: for bounds Top
            // 20 and Height 17, Y = 20 + (17/2 − 1) = 20 + 7 = 27.
            Rectangle rect = new Rectangle();
            // Each row's Tag must hold a CalcItemsBase, or this cast throws.
            CalcItemsBase item = (CalcItemsBase)((ListView)sender).Items[e.ItemIndex].Tag;
            rect.X = e.Bounds.Left;
            rect.Y = e.Bounds.Top + (e.Bounds.Height / 2 - 1);
            rect.Height = 2;
            rect.Width = e.Bounds.Width;

            //Leqモードの場合は Lv の色で表示する
            DataKind kind = item.Index;
			// In Leq measurement mode every row takes the Lv colour for its octave, whatever the
			// item's own kind.
			if (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq) {
                kind = DataKind.Lv;
            }

            // The colour comes from entry 0 of the gradation list, looked up by kind and octave.
            SolidBrush brush = new SolidBrush(AS60Config.Instance().AnalysisConfig.VX55RTGradationList[0].GetColor(kind,item.Octave));
            e.Graphics.FillRectangle(brush,rect);
        }

        /// <summary>
        /// 表示グラフ情報のリストビューの項目チェック処理
        /// </summary>
        private void listViewDisp_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // NewValue is the state about to be applied; only Checked counts as on, so
            // Indeterminate is treated as off.
            bool check = (e.NewValue == CheckState.Checked);

            CalcItemsBase item = (CalcItemsBase)((ListView)sender).Items[e.Index].Tag;

            // si becomes the position of the item's octave in VX55RTLvDispList; if the octave is
            // not in the list, si stays 0.
            Int32 si = 0;
            for (Int32 i = 0; i < CommonConst.VX55RTLvDispList.Length; i++)
            {
                if (CommonConst.VX55RTLvDispList[i] == item.Octave)
                {
                    si = i;
                    break;
                }
            }

            // The channel comes from the octave. For an invalid channel the method returns before
            // storing anything, so the box still toggles on screen but CalcItem, the series and
            // item.Disp are left unchanged.
            VibrationChannel vch = Common.dak2VCh(item.Octave);

            if (!_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(vch))
            {
                return;
            }

            //周波数設定が含まれていればチェックONにする
            bool band = false;
            // If the channel's band display covers this octave, the series stays visible even when
            // the box is unchecked.
            if (IsDispBand(vch, item.Octave))
            {
                band = true;
            }
            // CalcItem is indexed by list row, so list rows must stay in the same order as the
            // CalcItem entries.
            _AS60Project[_GraphIndex].Analysis.CalcItem[e.Index] = check;
            // Series come in blocks of 75 per cut-down type: with cut-down type 1 and si 3, the
            // series index is 3 + 75 = 78.
            Int32 gi = si + ((Int32)_VisibleCutDownType * 75);
            // The series is visible when checked or band-covered, and item.Disp keeps the same
            // value so both stay in step.
            tChartGraph.Series[gi].Visible = (check ? true : band);
            item.Disp = (check ? true : band);
        }

        /// <summary>
        /// カーソル周波数のリストビューのOwnerDraw処理（ヘッダー）
        /// </summary>
        private void listViewCursor_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Headers need no custom look, so the system draws them.
            e.DrawDefault = true;
        }

        /// <summary>
        /// カーソル周波数のリストビューのOwnerDraw処理（データ部）
        /// </summary>
        private void listViewCursor_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // As in the right-hand list, column 0 is drawn by the system and the value columns by
            // hand.
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
                return;
            }

            //文字列配置のセット
            StringFormat strFormat = new StringFormat();
            // Values are right-aligned in their cells.
            strFormat.Alignment = StringAlignment.Far;

            Brush brush;

            // The system highlight needs both Selected and Focused. Otherwise the row at
            // _SelectCursorOctaveIndex gets a WhiteSmoke fill, so the chosen octave stays marked
            // after the list loses focus.
            if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected
                  && (e.ItemState & ListViewItemStates.Focused) == ListViewItemStates.Focused)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                brush = SystemBrushes.HighlightText;
            }
            else if (e.ItemIndex == this._SelectCursorOctaveIndex)	//強調表示する
            {
                e.Graphics.FillRectangle(Brushes.WhiteSmoke, e.Bounds);
                brush = SystemBrushes.WindowText;
            }
            else
            {
                brush = SystemBrushes.WindowText;
            }
            e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, brush, e.Bounds, strFormat);
        }

        /// <summary>
        /// カーソル周波数の選択したオクターブの再計算を行うイベント処理
        /// </summary>
        private void listViewCursor_SelectedIndexChanged(object sender, EventArgs e)
        {
            //自動処理中は抜ける
            if (_CursorControl == true)
            {
                // Returns while code is updating the list itself, so selection changes made by
                // code do not redraw the graphs a second time.
                return;
            }

            //処理中フラグのOn ２重処理防止
            _CursorControl = true;

            // The finally block clears the flag on every early return inside the try as well, so
            // one aborted pass never leaves the handler locked.
            try
            {
                // While selection is moving, the event can fire with nothing selected; that pass
                // is ignored.
                if (listViewCursor.SelectedItems.Count == 0)
                {
                    return;
                }
                // The index is stored before the tag checks, so the WhiteSmoke highlight follows
                // the clicked row even when the octave below turns out unusable or unchanged.
                _SelectCursorOctaveIndex = listViewCursor.SelectedItems[0].Index;

                // Row Tags must hold a boxed DataAdditionKind, or this cast throws.
                DataAdditionKind dak = (DataAdditionKind)listViewCursor.SelectedItems[0].Tag;
                // A row whose tag is 0 is never made the selected octave, and the graphs are not
                // redrawn for it.
                if ((int)dak == 0) //Octaveの中に0がある可能性あり 
                {
                    return;
                }

                // Clicking the octave that is already selected skips both redraws.
                if (_SelectCursorOctave == dak)
                {
                    return;
                }

                //選択部の更新
                _SelectCursorOctave = dak;

                //カーソルエリアのグラフの描画処理
                SetGraphCursor();

                //アノテーションの対応処理
                UpdateSelSeriesInCursor();
            }
            finally
            {
                //処理中フラグのOff
                _CursorControl = false;
            }
        }

        /// <summary>
        /// カーソル情報が選択状態になったとき
        /// </summary>
        private void listViewCursor_Enter(object sender, EventArgs e)
        {
            //自動処理中は抜ける
            if (_CursorControl == true)
            {
                // Same re-entry guard as the selection handler, so focus moved by code does
                // nothing here.
                return;
            }

            //処理中フラグのOn ２重処理防止
            _CursorControl = true;

            // The finally block clears the flag even when the empty-selection check returns early.
            try
            {
                // With no selected row there is no series to mark, so entering the list only
                // refreshes the annotation when a row is selected.
                if (listViewCursor.SelectedItems.Count == 0)
                {
                    return;
                }

                //アノテーションの対応処理
                UpdateSelSeriesInCursor();
            }
            finally
            {
                //処理中フラグのOff
                _CursorControl = false;
            }
        }

        /// <summary>
        /// カーソル情報のリストビューのヘッダークリック処理（ソートの為）
        /// </summary>
        private void listViewCursor_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Column 1 sorts by value; a click on any other column sorts by type.
            if (e.Column == 1)
            {
                _SortTypeCursor = SortType.Value;
            }
            else
            {
                _SortTypeCursor = SortType.Type;
            }
            //ソートMARKの描画処理
            DrawCursorGraphListSort();
            //ソートMARKの表示切替
            DrawlistViewSortMarkCursor();
        }
        #endregion

        #region - 画面描画（計算式情報）-

        /// <summary>
        /// 演算結果リストビュー用（20081031）
        /// </summary>
        private void listViewCalc_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            //演算結果が無いときは表示情報切り替えをできないようにする
            if (!_CalcAlready)
            {
                // Until a calculation has run, header clicks are ignored and the sort type stays
                // as it was.
                return;
            }
            
            // Both branches rebuild the calc list with DrawCalcInfo after setting the sort type.
            if (e.Column == 1)
            {
                _SortTypeCalc = SortType.Value;
                DrawCalcInfo();
            }
            else
            {
                _SortTypeCalc = SortType.Type;
                DrawCalcInfo();
            }
            //ソートMARKの表示切替
            DrawlistViewSortMarkCalc();
        }

        /// <summary>
        /// 計算式情報のリストビューのOwnerDraw処理（ヘッダー）
        /// </summary>
        private void listViewCalc_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Headers need no custom look, so the system draws them.
            e.DrawDefault = true;
        }

        /// <summary>
        /// 計算式情報のリストビューのOwnerDraw処理（データ部）
        /// </summary>
        private void listViewCalc_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Column 0 is drawn by the system; the value columns are painted by hand.
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
                return;
            }

            //文字列配置のセット
            StringFormat strFormat = new StringFormat();
            // Values are right-aligned in their cells.
            strFormat.Alignment = StringAlignment.Far;

            Brush brush;

            // The highlight rule matches the cursor list, but the WhiteSmoke row here is
            // _SelectCursorOctaveIndexCalc.
            if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected
                  && (e.ItemState & ListViewItemStates.Focused) == ListViewItemStates.Focused)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                brush = SystemBrushes.HighlightText;
            }
            else if (e.ItemIndex == this._SelectCursorOctaveIndexCalc)	//強調表示する
            {
                e.Graphics.FillRectangle(Brushes.WhiteSmoke, e.Bounds);
                brush = SystemBrushes.WindowText;
            }
            else
            {
                brush = SystemBrushes.WindowText;
            }
            e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, brush, e.Bounds, strFormat);
        }

        /// <summary>
        /// 演算結果情報の選択変更
        /// </summary>
        /// <remarks>コードから呼出す場合はイベント発生は抑制される</remarks>
        private void listViewCalc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no calculation result there is nothing to redraw, so this check comes before
            // the re-entry flag is even looked at.
            if (!_CalcAlready)
            {
                return;
            }

            //自動処理中は抜ける
            if (_CursorControlCalc == true)
            {
                // Returns while code is changing the calc list, which blocks recursive redraws.
                return;
            }

            //処理中フラグのOn ２重処理防止
            _CursorControlCalc = true;

            // The finally block clears the flag on every early return inside the try.
            try
            {
                // A pass with nothing selected is ignored.
                if (listViewCalc.SelectedItems.Count == 0)
                {
                    return;
                }
                // Stored before the tag checks, so the highlight follows the click even if no
                // redraw happens.
                _SelectCursorOctaveIndexCalc = listViewCalc.SelectedItems[0].Index;

                // Row Tags must hold a boxed DataAdditionKind, or this cast throws.
                DataAdditionKind dak = (DataAdditionKind)listViewCalc.SelectedItems[0].Tag;
                // A tag of 0 never becomes the selected calc octave.
                if ((int)dak == 0)
                {
                    return;
                }

                // Reselecting the current octave skips the chart redraw.
                if (_SelectCursorOctaveCalc == dak)
                {
                    return;
                }

                //選択部の更新
                _SelectCursorOctaveCalc = dak;

                //カーソルエリアのグラフの描画処理
                SetGraphCursorCalc();

                //アノテーションの対応処理
                UpdateSelDispSeriesInCalc();
            }
            finally
            {
                //処理中フラグのOff
                _CursorControlCalc = false;
            }
        }

        /// <summary>
        /// 演算結果情報が選択状態になったとき
        /// </summary>
        private void listViewCalc_Enter(object sender, EventArgs e)
        {
            // Without a calculation result, entering the list does nothing.
            if (!_CalcAlready)
            {
                return;
            }
            
            //自動処理中は抜ける
            if (_CursorControlCalc == true)
            {
                // Focus moved by code does not trigger the annotation update.
                return;
            }

            //処理中フラグのOn ２重処理防止
            _CursorControlCalc = true;

            // The finally block clears the flag even when the method returns early.
            try
            {
                if (listViewCalc.SelectedItems.Count == 0)
                {
                    // The annotation is updated only when a row is selected.
                    return;
                }

                //アノテーションの対応処理
                UpdateSelDispSeriesInCalc();
            }
            finally
            {
                //処理中フラグのOff
                _CursorControlCalc = false;
            }
        }

        #endregion

        #region - Graphクリック表示(対象:周波数グラフ) -

        /// <summary>
        /// 波形再生の表示を行う処理
        /// </summary>
        private void tChartGraph_ClickSeries(object sender, Series s, int valueIndex, MouseEventArgs e)
        {
            // Only the sound marker series reacts to clicks; any other series is ignored.
            if (s != this.tChartGraph[AnalysisConstVX57RT.GraphSoundMarker])
            {
                return;
            }

            // Clicking the marker shows an information message box and nothing else.
            MessageBox.Show(CommonResource.VibrationWavePlayWarn, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        /// <summary>
        /// 周波数グラフエリアのチャートリサイズ
        /// </summary>
        private void tChartGraph_Resize(object sender, EventArgs e)
        {
            // 一連の動作を行っている最中はReturnされます
            if (_AS60Project == null || _NoUpdate)
            {
                // Skipped with no project loaded or while _NoUpdate is set, so resizes during bulk
                // updates do not touch the series.
                return;
            }

            //再描画する
            tChartGraph.Refresh();

            //ここでガントチャートのサイズを設定します
            SelectGraphProc().ResetGanttSize(tChartGraph);
        }

        /// <summary>
        /// グラフ上でマウスダウン時
        /// </summary>
        private void tChartGraph_MouseDown(object sender, MouseEventArgs e)
        {
            //Axisの表示分表示領域が変ると、クリック位置を取得する際にX値にずれが生じるため、
            //チャートのXScreenToValueでクリック位置を取得する（20090216）

            CursorTool cur = (CursorTool)tChartGraph.Tools[0];
            double dbl = tChartGraph.Chart[0].XScreenToValue(e.X);

            // The empty catch swallows any exception thrown in the handler, so a failing step
            // leaves the range and cursor as far as they had got.
            try
            {
                DateTime dt;

                // Dates are OLE Automation values on the X axis. A right-click at or after
                // ReviewSelectStartDate, even past the end date, opens the range menu; a
                // right-click left of the start opens the Y-scale dialog.
                if (e.Button == MouseButtons.Right)
                {
                    dt = DateTime.FromOADate(tChartGraph.Chart[0].XScreenToValue(e.X));
                    //クリック地点が選択開始日時以降の場合は期間選択のコンテキストメニューを表示（20090216）
                    if (dt >= _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                    {
                        Point point = new Point();
                        point.X = e.X;
                        point.Y = e.Y;
                        contextMenuStripGraphSelect.Show(tChartGraph.PointToScreen(point));
                        return;
                    }

                    // The dialog edits the project's AnalysisScale object. On OK the Y axis is
                    // rebuilt and OnChangeYScale is raised with this graph's index.
                    FormGraphConfigBasic f8 = new FormGraphConfigBasic();
                    f8.YScaleItem = _AS60Project[_GraphIndex].Analysis.AnalysisScale;
                    f8.SetAnotherUnit(_AS60Project[_GraphIndex].Data.InformationData.AnotherUnit);
                    if (f8.ShowDialog() == DialogResult.OK)
                    {
                        // シリーズの設定を更新します
                        SelectGraphProc().SetAxisY(tChartGraph, _AS60Project, _GraphIndex);

                        // Yスケール設定が変更された時にメインフォームに通知する
                        if (OnChangeYScale != null)
                        {
                            OnChangeYScale(_GraphIndex);
                        }
                    }
                    // Any drag flag is cleared after the dialog, whatever its result.
                    _MouseDown = false;
                    return;
                }

                //左クリックで無ければ抜ける（20090216）
                if (e.Button != MouseButtons.Left)
                {
                    // Only the left button goes on to move the cursor or the range.
                    return;
                }

                //同期状態かつ、アクティブグラフで無ければ抜ける
                if (_AS60Project[_GraphIndex].Analysis.Sync && (_GraphIndex != _AS60Project.SelectGraphIndex))
                {
                    // In Sync mode only the graph selected in the project responds, so linked
                    // graphs follow it through the range-changed event.
                    return;
                }

                // The click date is clamped to the review range: with a range of 10:00 to 11:00, a
                // click mapping to 09:58 becomes 10:00 and one at 11:05 becomes 11:00.
                dt = DateTime.FromOADate(tChartGraph.Chart[0].XScreenToValue(e.X));

                //一番左
                if (dt < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
                {
                    dt = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
                }
                //一番右
                if (dt > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
                {
                    dt = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
                }

                // Marks a drag in progress; MouseUp clears it.
                _MouseDown = true;

                Shape series_1 = (Shape)tChartGraph.Chart.Series[AnalysisConstVX57RT.GraphSelectRange];

                // CheckSelectType decides from the shape and mouse position whether an edge of the
                // range was grabbed; Ohter means neither edge, which starts a new range.
                _DragState = CheckSelectType(series_1, e);

                switch (_DragState)
                {
                    // A new range starts with start and end both at the click, and the cursor tool
                    // moves there.
                    case GraphBase.GraphSelectType.Ohter:
                        //固まる対策
                        _SelectRangeStart = dt;
                        _SelectRangeEnd = dt;
                        cur.XValue = dt.ToOADate();

                        // The shape is rebuilt as a zero-width band at the cursor X, spanning Y
                        // −1000 to 1000, so MouseUp sees two equal X values until the user drags.
                        series_1.Clear();
                        series_1.Add(cur.XValue, -1000);
                        series_1.Add(cur.XValue, 1000);

                        DrawCursorInfo(_SelectRangeStart);
                        DrawCursorGraphList(_SelectRangeStart);

                        //オクターブグラフの描画
                        DrawOctaveGraphCursor();

                        //カーソルグラフの選択部の再描画
                        SelectCursorList();

                        //Combobox選択処理
                        UpdateComboboxItems();

                        // After a new click the state is set to Right, so any later drag moves the
                        // end while the start stays at the click.
                        _DragState = GraphBase.GraphSelectType.Right;
                        break;
                    // Dragging the left edge moves only the start; the cursor tool does not move
                    // in this branch.
                    case GraphBase.GraphSelectType.Left:
                        _SelectRangeStart = dt;
                        DrawCursorInfo(dt);
                        //カーソル情報用に表示をかえる
                        DrawCursorGraphList(dt);
                        //オクターブグラフの描画
                        DrawOctaveGraphCursor();
                        //カーソルグラフの選択部の再描画
                        SelectCursorList();

                        //Combobox選択処理
                        UpdateComboboxItems();
                        break;
                    default://右
                        // Dragging the right edge, or continuing a new click, moves only the end
                        // and redraws the cursor views at that date.
                        _SelectRangeEnd = dt;
                        DrawCursorInfo(dt);
                        //カーソル情報用に表示をかえる
                        DrawCursorGraphList(dt);
                        //オクターブグラフの描画
                        DrawOctaveGraphCursor();
                        //カーソルグラフの選択部の再描画
                        SelectCursorList();

                        //Combobox選択処理
                        UpdateComboboxItems();

                        break;
                }

                //対象グラフだけカーソル処理を行う
                DrawSelectRange();

                //計算結果はこの中にいれる
                if (_AS60Project[_GraphIndex].Analysis.Sync)
                {
                    // Raised only in Sync mode and only when a handler is attached; it passes the
                    // new range, true and the clicked date.
                    if (OnGraphSelectRangeChanged != null)
                    {
                        OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, true, dt);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// グラフ上でマウスアップ時
        /// </summary>
        private void tChartGraph_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
               // Only a left-button release ends a range selection.
               if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                // With no project loaded or while _NoUpdate is set, the release is ignored and
                // _MouseDown keeps its value.
                if (_AS60Project == null || _NoUpdate)
                {
                    return;
                }

                //同期状態かつ、アクティブグラフで無ければ抜ける
                if (_AS60Project[_GraphIndex].Analysis.Sync && (_GraphIndex != _AS60Project.SelectGraphIndex))
                {
                    // Same Sync rule as MouseDown: only the project's selected graph finishes a
                    // selection.
                    return;
                }

                // The drag flag is cleared before the shape checks, so it is reset even when no
                // menu follows.
                _MouseDown = false;
                DateTime tmpDT;

                // A right-to-left drag is normalised so start is never after end: dragging from
                // 10:30 back to 10:10 gives start 10:10 and end 10:30.
                if (_SelectRangeStart > _SelectRangeEnd)
                {
                    tmpDT = _SelectRangeStart;
                    _SelectRangeStart = _SelectRangeEnd;
                    _SelectRangeEnd = tmpDT;
                }

                Shape series_1 = (Shape)tChartGraph.Chart.Series[AnalysisConstVX57RT.GraphSelectRange];

                // The range shape must hold exactly two points; any other count ends the method
                // without a menu.
                if (series_1.XValues.Count != 2)
                {
                    return;
                }

                // Equal X values mean a plain click with no drag, so no range menu appears.
                if (series_1.XValues[0] == series_1.XValues[1])
                {
                    return;
                }

                //コンテキストメニューを表示
                TChart tChart = (TChart)sender;

                //クリック位置からコンテキストメニューの表示位置を求める（20090216）
                Point point = new Point();
                point.X = e.X;
                point.Y = e.Y;

                // Mouse coordinates are relative to the chart, so they are converted to screen
                // coordinates for the menu.
                contextMenuStripGraphSelect.Show(tChart.PointToScreen(point));
            }
            catch { }
        }

        #region - コントロール -

        /// <summary>
        /// Designer container for the components created in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Panel panelTop;
        protected System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Button buttonSelectRangeUpdate;
        protected System.Windows.Forms.DateTimePicker dateTimePickerSelectEnd;
        protected System.Windows.Forms.DateTimePicker dateTimePickerSelectStart;
        protected System.Windows.Forms.Label label3;
        /// <summary>
        /// Main time chart: its series are reached by the AnalysisConstVX57RT indexes, in blocks of
        /// 75 per cut-down type, and Tools[0] must be a CursorTool for MouseDown to work.
        /// </summary>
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
        /// <summary>
        /// Owner-drawn list whose value columns are right-aligned; it is double-buffered at Load.
        /// </summary>
        private System.Windows.Forms.ListView listViewCursorRight;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.TabPage tabPage2;
        /// <summary>
        /// Owner-drawn list whose check boxes show or hide main-chart series, with a colour bar
        /// drawn in column 1.
        /// </summary>
        private System.Windows.Forms.ListView listViewDisp;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderColor;
        private System.Windows.Forms.Panel panelBottom;
        protected System.Windows.Forms.Panel panelBottomRight;
        /// <summary>
        /// Calc result list; its clicks and selections are ignored until a calculation result
        /// exists.
        /// </summary>
        private System.Windows.Forms.ListView listViewCalc;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        protected System.Windows.Forms.Panel panelCalcBottom;
        protected System.Windows.Forms.Button buttonCalcCopy;
        protected System.Windows.Forms.Panel panelBottomLeft;
        /// <summary>
        /// Cursor list whose selected octave drives the cursor charts and the WhiteSmoke highlight;
        /// it is double-buffered at Load.
        /// </summary>
        private System.Windows.Forms.ListView listViewCursor;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        protected System.Windows.Forms.Panel panelCursorBottom;
        protected System.Windows.Forms.Button buttonCursorCopy;
        protected System.Windows.Forms.Panel panelCenterBottm;
        private System.Windows.Forms.Panel panelCursorGraph;
        protected Steema.TeeChart.TChart tChartCursor;
        /// <summary>
        /// Range menu, shown after a drag with two distinct X values or on a right-click at or
        /// after the review start date.
        /// </summary>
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
        /// <summary>
        /// Octave chart for the cursor area; it gets the same label fonts as the other charts in
        /// the constructor.
        /// </summary>
        protected Steema.TeeChart.TChart tChartCursorOct;
        protected System.Windows.Forms.TextBox textBoxCursorCh;
        private System.Windows.Forms.Label labelCursorCalc;
        private System.Windows.Forms.ComboBox comboBoxCursorCalc;
        protected System.Windows.Forms.Button buttonCursorChDisp;
        private System.Windows.Forms.Panel panelCalcGraph;
        protected Steema.TeeChart.TChart tChartCalc;
        private System.Windows.Forms.Panel panelCalcGraphOct;
        /// <summary>
        /// Octave chart for the calc area; it gets the same label fonts as the other charts in the
        /// constructor.
        /// </summary>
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

        #endregion
    }
}
