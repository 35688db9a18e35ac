/*
 * Handles the list views and the main chart of a graph panel with three TeeChart charts (graph,
 * cursor, calc), keeping list rows, chart series and a time-range selection in step. The display
 * list (listViewDisp) maps each checked row to a CalcItem flag and to one series per cut-down
 * type. Rows that are empty or are RT group headers are kept unchecked and drawn without a check
 * box. Mouse handlers on tChartGraph read a time from the X axis, clamp it to the review window
 * and move one edge of the selection shape. Each move redraws the cursor lists and octave charts
 * and, when sync is on, reports the range through OnGraphSelectRangeChanged. Two pairs of guard
 * flags (_CursorControl/_CursorControlCalc and _Flg_EventSkip/_IsCheckBoxSetting) keep selection
 * and check handlers from acting during set-up or from re-entering themselves.
 */
using System;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class GraphNX43RT : GraphBase
    {
        #region <フィールド>

        private YScaleItem _CursorScale = new YScaleItem();
        private YScaleItem _CalcScale = new YScaleItem();
        /// <summary>
        /// Octave shown by the cursor chart. listViewCursor_SelectedIndexChanged compares a newly
        /// picked row's octave against it and calls SetGraphCursor only when the octave differs and
        /// is not NoData.
        /// </summary>
        private DataAdditionKind _SelectCursorOctave = DataAdditionKind.Main;
        /// <summary>
        /// Row that listViewCursor_DrawSubItem paints WhiteSmoke when it is not both selected and
        /// focused, so the active octave stays marked after the list loses focus. It starts at row
        /// 2 and is updated on every selection, NoData rows included.
        /// </summary>
        private int _SelectCursorOctaveIndex = 2;
        /// <summary>
        /// Guard for listViewCursor_SelectedIndexChanged: while true the handler returns at once.
        /// It starts true, so list selections are ignored until the flag is set false. Once past
        /// the check, the handler sets it true during its own work and false again in its finally
        /// block.
        /// </summary>
        private bool _CursorControl = true;
        private bool _FirstCursor = true;
        /// <summary>
        /// Calc-list counterpart of _SelectCursorOctave, compared in
        /// listViewCalc_SelectedIndexChanged before SetGraphCursorCalc is called.
        /// </summary>
        private DataAdditionKind _SelectCursorOctaveCalc = DataAdditionKind.Main;
        /// <summary>
        /// Calc-list counterpart of _SelectCursorOctaveIndex, used for the WhiteSmoke row in
        /// listViewCalc_DrawSubItem. It also starts at row 2.
        /// </summary>
        private int _SelectCursorOctaveIndexCalc = 2;
        /// <summary>
        /// Calc-list counterpart of _CursorControl, with the same start value of true and the same
        /// early return.
        /// </summary>
        private bool _CursorControlCalc = true;
        private bool _FirstCursorCalc = true;
        private SortItemList43RT _SortItemListCursor = new SortItemList43RT();
        private SortItemList43RT _SortItemListCalc = new SortItemList43RT();
        /// <summary>
        /// Starts true so listViewDisp_ItemChecked ignores every check change raised while the form
        /// loads, including the ones from the tab switching in GraphNX43RT_Load. Load sets it false
        /// as its last step before the Leq check, so that check is handled normally.
        /// </summary>
        private bool _Flg_EventSkip = true;
        #endregion


        #region <プロパティ>
        /// <summary>
        /// Callback slot kept in _OnSetCursorPoint. The get and set only read and replace the
        /// stored delegate.
        /// </summary>
        public SetCursorPoint OnSetCursorPoint
        {
            get { return _OnSetCursorPoint; }
            set { _OnSetCursorPoint = value; }
        }
        #endregion


        #region <メソッド>
        /// <summary>
        /// Sets the axis label font of both axes on all three charts to Courier New 8, a
        /// fixed-width font that keeps tick labels aligned. Each font is reached by casting the
        /// axis Labels to TextShape.
        /// </summary>
        public GraphNX43RT()
            : base()
        {
            InitializeComponent();

            ((Steema.TeeChart.Drawing.TextShape)this.tChartGraph.Axes.Left.Labels).Font.Name = "Courier New";
            ((Steema.TeeChart.Drawing.TextShape)this.tChartGraph.Axes.Left.Labels).Font.Size = 8;
            ((Steema.TeeChart.Drawing.TextShape)this.tChartGraph.Axes.Left.Labels).Font.SizeFloat = 8;

            ((Steema.TeeChart.Drawing.TextShape)this.tChartGraph.Axes.Bottom.Labels).Font.Name = "Courier New";
            ((Steema.TeeChart.Drawing.TextShape)this.tChartGraph.Axes.Bottom.Labels).Font.Size = 8;
            ((Steema.TeeChart.Drawing.TextShape)this.tChartGraph.Axes.Bottom.Labels).Font.SizeFloat = 8;

            ((Steema.TeeChart.Drawing.TextShape)this.tChartCursor.Axes.Left.Labels).Font.Name = "Courier New";
            ((Steema.TeeChart.Drawing.TextShape)this.tChartCursor.Axes.Left.Labels).Font.Size = 8;
            ((Steema.TeeChart.Drawing.TextShape)this.tChartCursor.Axes.Left.Labels).Font.SizeFloat = 8;

            ((Steema.TeeChart.Drawing.TextShape)this.tChartCursor.Axes.Bottom.Labels).Font.Name = "Courier New";
            ((Steema.TeeChart.Drawing.TextShape)this.tChartCursor.Axes.Bottom.Labels).Font.Size = 8;
            ((Steema.TeeChart.Drawing.TextShape)this.tChartCursor.Axes.Bottom.Labels).Font.SizeFloat = 8;

            ((Steema.TeeChart.Drawing.TextShape)this.tChartCalc.Axes.Left.Labels).Font.Name = "Courier New";
            ((Steema.TeeChart.Drawing.TextShape)this.tChartCalc.Axes.Left.Labels).Font.Size = 8;
            ((Steema.TeeChart.Drawing.TextShape)this.tChartCalc.Axes.Left.Labels).Font.SizeFloat = 8;

            ((Steema.TeeChart.Drawing.TextShape)this.tChartCalc.Axes.Bottom.Labels).Font.Name = "Courier New";
            ((Steema.TeeChart.Drawing.TextShape)this.tChartCalc.Axes.Bottom.Labels).Font.Size = 8;
            ((Steema.TeeChart.Drawing.TextShape)this.tChartCalc.Axes.Bottom.Labels).Font.SizeFloat = 8;

            // The four RT labels on the cursor and calc panels start hidden.
            this.labelCursorRT1.Visible = false;
            this.labelCursorRT2.Visible = false;
            this.labelCalcRT1.Visible = false;
            this.labelCalcRT2.Visible = false;
        }

        public override void Dispose()
        {
            // Releases the control's window handle before the base disposal runs.
            base.DestroyHandle();

            base.Dispose();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
        }

        private void GraphNX43RT_Load(object sender, EventArgs e)
        {
            // リスト左
            System.Int32 val = 0;
            // Reads the current extended list-view style, ORs in double buffering and writes the
            // value back, so styles already set on the control are kept.
            val = NativeMethods.SendMessage(this.listViewCursorRight.Handle, LVM_GETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)0);
            val |= LVS_EX_DOUBLEBUFFER;
            NativeMethods.SendMessage(this.listViewCursorRight.Handle, LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)val);

            // リスト右
            val = 0;
            val = NativeMethods.SendMessage(this.listViewCursor.Handle, LVM_GETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)0);
            val |= LVS_EX_DOUBLEBUFFER;
            NativeMethods.SendMessage(this.listViewCursor.Handle, LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (IntPtr)val);

            // 計算中は不可
            this.comboBoxCalcCalc.Enabled = false;
            // The calc controls start disabled and stay so until a calculation enables them.
            this.buttonCalcCopy.Enabled = false;
            buttonCursorPointCalc.Enabled = false;
            comboBoxCalcBand.Enabled = false;

            // 点線
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartGraph.Chart.Axes.Left.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Dot;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartGraph.Chart.Axes.Bottom.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Dot;

            // A new statistics data object is created on every Load, replacing any earlier one.
            this._AnalysisiStatisticsData = new Drameza.ELVERIX.AS60.DataProcess.AnalysisiStatisticsData();

            // 日時の表記を設定
            this.SetDateNotation();
            // 時間帯タブを切り替えて、現在のタブを「全体」にしておく。
            // タブの切り替えで実行されるイベントを実行させるために、タブの切り替えを行う。
            this.tabControlTimeLevel.SelectedIndex = 0;     // Index = 0
            // Switching 0 → 1 → 0 raises the tab change event twice, so the "whole" tab's handler
            // runs even though index 0 may already be selected. _Flg_EventSkip is still true here,
            // so check changes raised along the way do not reach listViewDisp_ItemChecked.
            this.tabControlTimeLevel.SelectedIndex = 1;     // Index = 1
            this.tabControlTimeLevel.SelectedIndex = 0;     // Index = 0

            // From here on, check changes in listViewDisp are handled.
            this._Flg_EventSkip = false;

            // In Leq mode the list display check box starts checked. Because the skip flag is
            // already cleared, its change handlers run normally.
            if (this._AS60Project[this._GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
            {
                this.checkBoxListViewDisp.Checked = true;
            }
        }

        private void listViewDisp_ItemActivate(object sender, System.EventArgs e)
        {
            // Clears the check and hides the check box image of every empty row and RT group
            // header row ("RT1 oct.", "RT1 1/3 oct.", "RT2 oct.", "RT2 1/3 oct.") whenever an item
            // is activated.
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                if (listViewDisp.Items[i].Text == string.Empty)
                {
                    listViewDisp.Items[i].Checked = false;
                    listViewDisp.Items[i].StateImageIndex = -1;
                    continue;
                }

                if (listViewDisp.Items[i].Text == "RT1 oct." || listViewDisp.Items[i].Text == "RT1 1/3 oct." || listViewDisp.Items[i].Text == "RT2 oct." || listViewDisp.Items[i].Text == "RT2 1/3 oct.")
                {
                    listViewDisp.Items[i].Checked = false;
                    listViewDisp.Items[i].StateImageIndex = -1;
                    continue;
                }
            }
        }

        private void listViewCursorRight_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void listViewCursorRight_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Column 0 keeps the system look. Every other column is drawn by hand below.
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
                return;
            }
          
            System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
            // Value columns are right-aligned (StringAlignment.Far) within the cell bounds.
            sf.Alignment = System.Drawing.StringAlignment.Far;
            System.Drawing.Brush b;
            
            // 選択された行は色を変える
            if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected)
            {
                e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, e.Bounds);
                b = System.Drawing.SystemBrushes.HighlightText;
            }
            else
            {
                b = System.Drawing.SystemBrushes.WindowText;
            }

            e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, b, e.Bounds, sf);
        }

        // RT、RT1、RT2など
        private void listViewDisp_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        // RT、RT1、RT2など
        private void listViewDisp_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // チェックボックス以外
            if (e.ColumnIndex != 1)
            {
                // Only column 1, the check-box column, is custom drawn. It gets a colour bar that
                // matches the series colour.
                e.DrawDefault = true;
                return;
            }
            
            // チェックボックス
            Rectangle r = e.Bounds;

            // RT1ｵｸﾀｰﾌﾞ、RT1 1/3  RT2ｵｸﾀｰﾌﾞ、RT2 1/3のチェックボックスは無し
            if (string.Empty == ((ListView)sender).Items[e.ItemIndex].Text)
            {
                ((ListView)sender).Items[e.ItemIndex].StateImageIndex = -1;
                // Empty rows get no check box and no colour bar.
                return;
            }

            // RT1ｵｸﾀｰﾌﾞ、RT1 1/3  RT2ｵｸﾀｰﾌﾞ、RT2 1/3のチェックボックスは無し
            if (
                "RT1 oct." == ((ListView)sender).Items[e.ItemIndex].Text
                || "RT2 oct." == ((ListView)sender).Items[e.ItemIndex].Text
                || "RT1 1/3 oct." == ((ListView)sender).Items[e.ItemIndex].Text
                || "RT2 1/3 oct." == ((ListView)sender).Items[e.ItemIndex].Text
                )
            {
                ((ListView)sender).Items[e.ItemIndex].StateImageIndex = -1;
                // RT group header rows get no check box and no colour bar.
                return;
            }

            // 背景色を描画する
            Rectangle cr = new Rectangle(r.Left, e.Bounds.Top + (e.Bounds.Height / 2 - 1), e.Bounds.Width, 2);
            // cr is a 2-pixel-high band across the full cell width, centred vertically. For
            // Bounds.Top 20 and Height 17, it starts at 20 + 8 − 1 = 27 and covers 27–28. The
            // row's Tag must be a CalcItemsBase; it supplies the default DataKind and the octave
            // kind.
            CalcItemsBase ci = (CalcItemsBase)((ListView)sender).Items[e.ItemIndex].Tag;
            DataKind dk = ci.Index;
            // In Leq mode, Main and Sub1–Sub3 rows all use the LAF colour. RT octave groups and
            // POA use their own kinds. Any other octave keeps ci.Index.
            if (_AS60Project[this._GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
            {
                if (ci.Octave == DataAdditionKind.Main)
                {
                    dk = DataKind.LAF;
                }
                else if (ci.Octave == DataAdditionKind.Sub1)
                {
                    dk = DataKind.LAF;
                }
                else if (ci.Octave == DataAdditionKind.Sub2)
                {
                    dk = DataKind.LAF;
                }
                else if (ci.Octave == DataAdditionKind.Sub3)
                {
                    dk = DataKind.LAF;
                }
                else if (Common.IsRT1_Oct(ci.Octave))
                {
                    dk = DataKind.RT1_oct1;
                }
                else if (Common.IsRT1_1_3(ci.Octave))
                {
                    dk = DataKind.RT1_oct3;
                }
                else if (Common.IsRT2_Oct(ci.Octave))
                {
                    dk = DataKind.RT2_oct1;
                }
                else if (Common.IsRT2_1_3(ci.Octave))
                {
                    dk = DataKind.RT2_oct3;
                }
                // POAの色も独自の色を使うようにする。
                else if (ci.Octave == DataAdditionKind.POA)
                {
                    dk = DataKind.POA;
                }
            }
            else
            {
                // Outside Leq mode, Main and Sub rows keep ci.Index. Only RT groups and POA are
                // remapped.
                if (Common.IsRT1_Oct(ci.Octave))
                {
                    dk = DataKind.RT1_oct1;
                }
                else if (Common.IsRT1_1_3(ci.Octave))
                {
                    dk = DataKind.RT1_oct3;
                }
                else if (Common.IsRT2_Oct(ci.Octave))
                {
                    dk = DataKind.RT2_oct1;
                }
                else if (Common.IsRT2_1_3(ci.Octave))
                {
                    dk = DataKind.RT2_oct3;
                }
                // POAの色も独自の色を使うようにする。
                else if (ci.Octave == DataAdditionKind.POA)
                {
                    dk = DataKind.POA;
                }
            }

            // The colour comes from the first entry of the configured 43RT gradation list, looked
            // up by the chosen DataKind and the row's octave.
            SolidBrush sBrush = new SolidBrush(AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(dk, ci.Octave));
            e.Graphics.FillRectangle(sBrush, cr);

            // RT等のチェックボックスは無し
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                // Every repaint of a cell also hides the check box image of all empty and RT
                // header rows, so they stay without a check box after any redraw.
                if (listViewDisp.Items[i].Text == string.Empty)
                {
                    listViewDisp.Items[i].StateImageIndex = -1;
                    continue;
                }

                if (listViewDisp.Items[i].Text == "RT1 oct." || listViewDisp.Items[i].Text == "RT1 1/3 oct." || listViewDisp.Items[i].Text == "RT2 oct." || listViewDisp.Items[i].Text == "RT2 1/3 oct.")
                {
                    listViewDisp.Items[i].StateImageIndex = -1;
                    continue;
                }
            }
        }

        private void listViewDisp_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck runs before the state changes, so e.NewValue holds the new state. An
            // attempt to check an empty row is undone here, and nothing further is changed.
            if (listViewDisp.Items[e.Index].Text == string.Empty)
            {
                if (e.NewValue == CheckState.Checked)
                    listViewDisp.Items[e.Index].Checked = false;
                return;
            }

            // The same undo applies to RT group header rows. These rows do not map to any
            // CalcItem.
            if (listViewDisp.Items[e.Index].Text == "RT1 oct." || listViewDisp.Items[e.Index].Text == "RT1 1/3 oct." || listViewDisp.Items[e.Index].Text == "RT2 oct." || listViewDisp.Items[e.Index].Text == "RT2 1/3 oct.")
            {
                if (e.NewValue == CheckState.Checked)
                    listViewDisp.Items[e.Index].Checked = false;
                return;
            }

            // Converts the list row to a CalcItem index by counting the empty and RT header rows
            // up to and including this row and subtracting that count.
            int emptyCount = 0;

            bool rtCheckBoxIsNotCheck = false;

            // Loop bound e.Index + 1 includes the row itself. The row itself never adds to the
            // count, because empty and header rows already returned above.
            for (int count1 = 0; count1 < e.Index + 1; count1++)
            {
                if (listViewDisp.Items[count1].Text == string.Empty)
                {
                    emptyCount++;
                }
                else if (listViewDisp.Items[count1].Text == "RT1 oct." || listViewDisp.Items[count1].Text == "RT1 1/3 oct." || listViewDisp.Items[count1].Text == "RT2 oct." || listViewDisp.Items[count1].Text == "RT2 1/3 oct.")
                {
                    emptyCount++;
                    rtCheckBoxIsNotCheck = true;
                }
            }

            /* RT、全体の切り替えが有りの場合。 */
            if (_AS60Project[this._GraphIndex].Data.InformationData.Dis_Partial_Over_All == "Off")
            {
                /* True = チェック有り、Flase= チェック無し */
                if (rtCheckBoxIsNotCheck == true)
                {
                    // When Dis_Partial_Over_All is "Off" and an RT header was counted, one fewer
                    // row is subtracted. That header then takes up a CalcItem slot.
                    emptyCount = emptyCount - 1;
                }
            }

            // Example with rows 0 "RT1 oct.", 1 "A", 2 "", 3 "B", checking row 3: the count is 2
            // (rows 0 and 2) and listIndex is 1. When Dis_Partial_Over_All is "Off", the count
            // drops to 1 and listIndex is 2.
            int listIndex = e.Index - emptyCount;
            this._AS60Project[this._GraphIndex].Analysis.CalcItem[listIndex] = e.NewValue == CheckState.Checked;

            // 種別ごとの系列の表示を切り替える
            foreach (CutDownType cutDownType in Enum.GetValues(typeof(CutDownType)))
            {
                // Series are laid out in blocks of 942 per cut-down type, so item k of type t sits
                // at k + t × 942. A series is visible only if its item is checked and its type is
                // the currently visible cut-down type.
                this.tChartGraph.Series[listIndex + (int)cutDownType * 942].Visible = this._AS60Project[this._GraphIndex].Analysis.CalcItem[listIndex] && cutDownType == this._VisibleCutDownType;
            }
        }

        private void listViewDisp_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Ignores check changes while _Flg_EventSkip is set during loading.
            if (_Flg_EventSkip)
            {
                return;
            }

            // 空き行
            if (string.Empty == e.Item.Text)
            {
                // For an empty row, only check box images are refreshed. No item or cursor list
                // changes.
                for (int i = 0; i < listViewDisp.Items.Count; i++)
                {
                    // RTタブのチェックボックスは無し
                    if (listViewDisp.Items[i].Text == string.Empty)
                    {
                        listViewDisp.Items[i].StateImageIndex = -1;
                        continue;
                    }

                    // RTタブ、RT1タブ、RT1 1/3タブ、RT2タブ、RT2 1/3タブのチェックボックスは無し
                    if (listViewDisp.Items[i].Text == "RT1 oct." || listViewDisp.Items[i].Text == "RT1 1/3 oct." || listViewDisp.Items[i].Text == "RT2 oct." || listViewDisp.Items[i].Text == "RT2 1/3 oct.")
                    {
                        listViewDisp.Items[i].StateImageIndex = -1;
                        continue;
                    }
                }

                return;
            }

            // RTタブ、RT1タブ、RT1 1/3タブ、RT2タブ、RT2 1/3タブはアイテムの変更不可
            if (e.Item.Text == "RT1 oct." || e.Item.Text == "RT1 1/3 oct." || e.Item.Text == "RT2 oct." || e.Item.Text == "RT2 1/3 oct.")
            {
                // RTタブ、RT1タブ、RT1 1/3タブ、RT2タブ、RT2 1/3タブのチェックボックスは無し
                for (int i = 0; i < listViewDisp.Items.Count; i++)
                {
                    // RTタブのチェックボックスは無し
                    if (listViewDisp.Items[i].Text == string.Empty)
                    {
                        listViewDisp.Items[i].StateImageIndex = -1;
                        continue;
                    }

                    // RTタブ、RT1タブ、RT1 1/3タブ、RT2タブ、RT2 1/3タブのチェックボックスは無し
                    if (listViewDisp.Items[i].Text == "RT1 oct." || listViewDisp.Items[i].Text == "RT1 1/3 oct." || listViewDisp.Items[i].Text == "RT2 oct." || listViewDisp.Items[i].Text == "RT2 1/3 oct.")
                    {
                        listViewDisp.Items[i].StateImageIndex = -1;
                        continue;
                    }
                }

                return;
            }

            // Rows in listViewCursorRight carry either the plain item text or the text prefixed
            // with "#", and the prefix marks an unchecked item.
            string key      = e.Item.Text;
            string add_key  = "#" + e.Item.Text;

            // _IsCheckBoxSetting is raised around CheckBoxListViewDispControl. Check changes it
            // causes re-enter this handler and skip this block, so the sync runs once per user
            // change.
            if(true != _IsCheckBoxSetting)
            {

            _IsCheckBoxSetting = true;
            CheckBoxListViewDispControl();
            _IsCheckBoxSetting = false;

            /*  カーソル値表示リスト */
            for (int i = 0; i < listViewCursorRight.Items.Count; i++)
            {
                /* 空き行はパス */
                if (listViewCursorRight.Items[i].Text == string.Empty)
                {
                    continue;
                }
                /* Richテキスト文字 と 文字分記号“#”が付いているかを判定する */
                if ((listViewCursorRight.Items[i].Text != key) && (listViewCursorRight.Items[i].Text != add_key))
                {
                    continue;
                }
                /* チェック=trueの場合 */
                if (e.Item.Checked == true)
                {
                    // Only the first row whose text is key or "#key" is renamed: to key when
                    // checked, to "#key" when unchecked. Any later matching rows are left alone.
                    listViewCursorRight.Items[i].Text = key;
                }
                /* チェック=falseの場合 */
                else
                {
                    listViewCursorRight.Items[i].Text = add_key;
                }

                break;
            }

            }

            // RT等のチェックボックスは無し
            for (int i = 0; i < listViewDisp.Items.Count; i++)
            {
                // The check box images of empty and RT header rows are hidden again, since
                // checking other items can redraw them.
                if (listViewDisp.Items[i].Text == string.Empty)
                {
                    listViewDisp.Items[i].StateImageIndex = -1;
                    continue;
                }

                if (listViewDisp.Items[i].Text == "RT1 oct." || listViewDisp.Items[i].Text == "RT1 1/3 oct." || listViewDisp.Items[i].Text == "RT2 oct." || listViewDisp.Items[i].Text == "RT2 1/3 oct.")
                {
                    listViewDisp.Items[i].StateImageIndex = -1;
                    continue;
                }
            }
        }

        private void listViewCursor_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void listViewCursor_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Same layout as the right cursor list: column 0 default, value columns right-aligned.
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
                return;
            }

            System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
            sf.Alignment = System.Drawing.StringAlignment.Far;
            System.Drawing.Brush b;

            // 選択されている行
            if (((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected) && ((e.ItemState & ListViewItemStates.Focused) == ListViewItemStates.Focused))
            {
                // The system highlight is used only when the row is both selected and focused.
                e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, e.Bounds);
                b = System.Drawing.SystemBrushes.HighlightText;
            }
            // 選択された行
            else if (e.ItemIndex == this._SelectCursorOctaveIndex)
            {
                // Otherwise the row holding the active octave is shaded WhiteSmoke, so it stays
                // visible without focus.
                e.Graphics.FillRectangle(System.Drawing.Brushes.WhiteSmoke, e.Bounds);
                b = System.Drawing.SystemBrushes.WindowText;
            }
            else
            {
                b = System.Drawing.SystemBrushes.WindowText;
            }

            e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, b, e.Bounds, sf);
        }

        private void listViewCursor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This check and the assignment below keep SetGraphCursor, which may change the
            // selection itself, from re-entering this handler.
            if (this._CursorControl == true)
                return;

            this._CursorControl = true;

            try
            {
                if (this.listViewCursor.SelectedItems.Count == 0) return;

                // The index is stored before the NoData check, so the row highlight follows the
                // click even when the octave is not changed.
                this._SelectCursorOctaveIndex = this.listViewCursor.SelectedItems[0].Index;
                // Each row's Tag holds its octave as a DataAdditionKind. NoData rows update the
                // highlight index but leave the chart octave unchanged.
                DataAdditionKind octave = (DataAdditionKind)this.listViewCursor.SelectedItems[0].Tag;
                if (octave == DataAdditionKind.NoData)
                    return;
                
                // Re-picking the current octave does not redraw the cursor chart.
                if (this._SelectCursorOctave == octave)
                    return;

                this._SelectCursorOctave = octave;
                SetGraphCursor();


            }
            finally
            {
                // Clears the guard even when SetGraphCursor throws, so later selections are still
                // handled.
                this._CursorControl = false;
            }
        }

        private void listViewCursor_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking column 1 sorts the cursor list by value. Clicking any other column sorts it
            // by type. The header sort mark is then redrawn to match.
            if (e.Column == 1)
            {
                _SortTypeCursor = SortType.Value;
                this.DrawCursorGraphListSort();
            }
            else
            {
                _SortTypeCursor = SortType.Type;
                this.DrawCursorGraphListSort();
            }
            this.DrawlistViewSortMarkCursor();
        }

        private void listViewCalc_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Sorting the calc list does nothing until a calculation has finished (_CalcAlready).
            // After that it follows the same column rule as the cursor list.
            if (!this._CalcAlready) return;
            if (e.Column == 1)
            {
                _SortTypeCalc = SortType.Value;
                this.DrawCalcInfo();
            }
            else
            {
                _SortTypeCalc = SortType.Type;
                this.DrawCalcInfo();
            }
            this.DrawlistViewSortMarkCalc();
        }

        private void listViewCalc_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void listViewCalc_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
                return;
            }

            System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
            sf.Alignment = System.Drawing.StringAlignment.Far;
            System.Drawing.Brush b;

            // 選択されている行
            if (((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected) && ((e.ItemState & ListViewItemStates.Focused) == ListViewItemStates.Focused))
            {
                e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, e.Bounds);
                b = System.Drawing.SystemBrushes.HighlightText;
            }
            // 選択された行
            else if (e.ItemIndex == this._SelectCursorOctaveIndexCalc)
            {
                // Calc-list counterpart of the WhiteSmoke marking, driven by
                // _SelectCursorOctaveIndexCalc.
                e.Graphics.FillRectangle(System.Drawing.Brushes.WhiteSmoke, e.Bounds);
                b = System.Drawing.SystemBrushes.WindowText;
            }
            else
            {
                b = System.Drawing.SystemBrushes.WindowText;
            }

            e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, b, e.Bounds, sf);
        }

        private void listViewCalc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Before any calculation, calc list selections are ignored entirely and no index is
            // stored.
            if (!this._CalcAlready) return;

            // Same guard, NoData rule and duplicate-octave check as
            // listViewCursor_SelectedIndexChanged, for the calc chart.
            if (this._CursorControlCalc == true)
                return;

            this._CursorControlCalc = true;

            try
            {
                if (this.listViewCalc.SelectedItems.Count == 0) return;

                this._SelectCursorOctaveIndexCalc = this.listViewCalc.SelectedItems[0].Index;
                DataAdditionKind octave = (DataAdditionKind)this.listViewCalc.SelectedItems[0].Tag;
                if (octave == DataAdditionKind.NoData)
                    return;

                if (this._SelectCursorOctaveCalc == octave)
                    return;

                this._SelectCursorOctaveCalc = octave;
                SetGraphCursorCalc();


            }
            finally
            {
                this._CursorControlCalc = false;
            }
        }

        private void tChartGraph_Resize(object sender, EventArgs e)
        {
            // Resizes are ignored until a project is assigned and while _NoUpdate is set.
            if (_AS60Project == null)
                return;

            if (this._NoUpdate)
                return;

            // The chart is refreshed first, and the selected graph processor then resizes its
            // Gantt elements against tChartGraph.
            this.tChartGraph.Refresh();
            this.SelectGraphProc().ResetGanttSize(this.tChartGraph);
        }

        private void tChartGraph_ClickSeries(object sender, Series s, int valueIndex, MouseEventArgs e)
        {
            // Only clicks on the sound marker series start playback, and only when a handler is
            // attached.
            if (s == this.tChartGraph[AnalysisConstNX43RT.GraphSoundMarker])
            {
                if (OnPlaySound != null)
                {
                    // The clicked X is an OLE Automation date. The offset is measured from the
                    // start of sound entry valueIndex and floored to whole seconds. For example, a
                    // click at 10:00:05.7 on an entry starting at 10:00:00 gives 5.
                    TimeSpan ts = DateTime.FromOADate(s.XScreenToValue(e.X)) - this._AS60Project[this._GraphIndex].Data.InformationData.SoundList[valueIndex].StartDate;
                    OnPlaySound(this._GraphIndex, valueIndex, (int)Math.Floor(ts.TotalSeconds));
                }
            }
        }

        private void tChartGraph_MouseDown(object sender, MouseEventArgs e)
        {
            // Tool 0 of tChartGraph is the cursor tool that marks the selected time.
            CursorTool cursor = (CursorTool)this.tChartGraph.Tools[0];
            DateTime ts1;

            try
            {
                // A right click at or after the review start opens the selection menu. A right
                // click before it opens the Y-scale dialog instead.
                if (e.Button == MouseButtons.Right)
                {
                    ts1 = DateTime.FromOADate(this.tChartGraph.Chart[0].XScreenToValue(e.X));

                    // 選択開始日時以降ではメニューを表示する
                    if (ts1 >= this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate)
                    {
                        Point p = new Point();
                        p.X = e.X;
                        p.Y = e.Y;

                        this.contextMenuStripGraphSelect.Show(this.tChartGraph.PointToScreen(p));
                        return;
                    }

                    //Y軸の上限下限を設定
                    FormGraphConfigBasic fgc = new FormGraphConfigBasic();
                    // The dialog edits the project's analysis scale object. On OK the Y axis is
                    // rebuilt from it, and listeners are told through OnChangeYScale.
                    fgc.YScaleItem = _AS60Project[this._GraphIndex].Analysis.AnalysisScale;
                    fgc.SetAnotherUnit(_AS60Project[this._GraphIndex].Data.InformationData.AnotherUnit);
                    if (fgc.ShowDialog() == DialogResult.OK)
                    {
                        this.SelectGraphProc().SetAxisY(this.tChartGraph, this._AS60Project, this._GraphIndex);
                        if (this.OnChangeYScale != null) this.OnChangeYScale(this._GraphIndex);
                    }
                    // The right-click path clears _MouseDown so a drag cannot continue after the
                    // dialog closes.
                    this._MouseDown = false;
                    return;
                }
                else if (e.Button != MouseButtons.Left) return;

                // With sync on, only the graph selected in the project reacts to mouse presses.
                // Other synced graphs are updated through the range-changed event instead.
                if (this._AS60Project[this._GraphIndex].Analysis.Sync && this._GraphIndex != this._AS60Project.SelectGraphIndex) return;

                ts1 = DateTime.FromOADate(this.tChartGraph.Chart[0].XScreenToValue(e.X));

                // The clicked time is clamped into the review window [ReviewSelectStartDate,
                // ReviewSelectEndDate], so selections never leave it.
                if (ts1 < this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate)
                {
                    ts1 = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate;
                }

                if (ts1 > this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate)
                {
                    ts1 = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate;
                }

                // Marks a drag in progress, so MouseMove moves a range edge and MouseUp finishes
                // it.
                this._MouseDown = true;

                // The shape series at GraphSelectRange draws the selected range. CheckSelectType
                // tells from the mouse position whether the press is on its left edge, its right
                // edge or elsewhere.
                Steema.TeeChart.Styles.Shape shape = (Steema.TeeChart.Styles.Shape)this.tChartGraph.Chart.Series[AnalysisConstNX43RT.GraphSelectRange];

                this._DragState = this.CheckSelectType(shape, e);

                // A press away from both edges starts a new zero-width selection at the clicked
                // time. The shape is reset to two points at that X, spanning Y −1000 to 1000.
                if (this._DragState == GraphSelectType.Ohter)
                {
                    this._SelectRangeStart = ts1;
                    this._SelectRangeEnd = ts1;
                    cursor.XValue = ts1.ToOADate();
                    shape.Clear();
                    shape.Add(cursor.XValue, -1000);
                    shape.Add(cursor.XValue, 1000);

                    this.DrawCursorInfo(this._SelectRangeStart);
                    this.DrawCursorGraphList(this._SelectRangeStart);
                    this.DrawOctaveGraphCursor();
                    this.SelectCursorList();
                    this.UpdateComboboxItems();

                    // The new selection is then dragged by its end edge, so moving right extends
                    // it.
                    this._DragState = GraphSelectType.Right;
                }
                else
                {
                    // A press on an edge moves only that edge. The cursor lists are redrawn for
                    // the new time.
                    if (this._DragState == GraphSelectType.Left)
                    {
                        this._SelectRangeStart = ts1;
                    }
                    else
                    {
                        this._SelectRangeEnd = ts1;
                    }

                    this.DrawCursorInfo(ts1);
                    this.DrawCursorGraphList(ts1);
                    this.DrawOctaveGraphCursor();
                    this.SelectCursorList();
                    this.UpdateComboboxItems();
                }

                /* 選択範囲は種類に関係なく表示させた方がよい為。*/
                this.DrawSelectRange();
                // With sync on, the new range and the clicked time are passed on so synced graphs
                // can follow.
                if (_AS60Project[this._GraphIndex].Analysis.Sync && this.OnGraphSelectRangeChanged != null)
                {
                    this.OnGraphSelectRangeChanged(this._GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, ts1);
                }
            }
            catch
            {
            }
        }

        private void tChartGraph_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the left button ends a drag. The same project, _NoUpdate and sync checks as
                // the other mouse handlers apply.
                if (e.Button != MouseButtons.Left) return;

                if (_AS60Project == null)
                    return;

                if (this._NoUpdate)
                    return;

                if (this._AS60Project[this._GraphIndex].Analysis.Sync && this._GraphIndex != this._AS60Project.SelectGraphIndex) return;

                this._MouseDown = false;

                // A drag can carry one edge past the other, so the start and end are swapped to
                // keep start ≤ end.
                if (this._SelectRangeStart > this._SelectRangeEnd)
                {
                    DateTime wk = this._SelectRangeStart;

                    this._SelectRangeStart = this._SelectRangeEnd;
                    this._SelectRangeEnd = wk;
                }

                Steema.TeeChart.Styles.Shape shape = (Steema.TeeChart.Styles.Shape)this.tChartGraph.Chart.Series[AnalysisConstNX43RT.GraphSelectRange];

                // The menu opens only when the selection shape has exactly two points at different
                // X values. A plain click that leaves a zero-width range shows nothing.
                if (shape.XValues.Count != 2) return;
                if (((Steema.TeeChart.Styles.Series)(shape)).XValues[0] == ((Steema.TeeChart.Styles.Series)(shape)).XValues[1]) return;

                TChart chart = (TChart)sender;
                Point p = new Point();
                p.X = e.X;
                p.Y = e.Y;
                // The menu opens at the release point, converted to screen coordinates.
                this.contextMenuStripGraphSelect.Show(chart.PointToScreen(p));
            }
            catch
            {
            }
        }

        private void tChartGraph_MouseMove(object sender, MouseEventArgs e)
        {
            // Both axis values are read before the checks below, one for the time range test and
            // one for the Y axis test.
            CursorTool cursor = (CursorTool)this.tChartGraph.Tools[0];
            DateTime ts;
            double selectStartX = tChartGraph.Chart[0].XScreenToValue(e.X);
            double selectStartY = tChartGraph.Chart[0].YScreenToValue(e.Y);

            try
            {
                if (_AS60Project == null)
                    return;

                if (this._NoUpdate)
                    return;

                if (!this._MouseDown)
                {
                    #region マウスの移動

                    // The hover code needs the selection shape series to exist before it casts it.
                    if (tChartGraph.Series.Count < AnalysisConstNX43RT.GraphSelectRange) return;

                    Steema.TeeChart.Styles.Shape shape = (Steema.TeeChart.Styles.Shape)this.tChartGraph.Series[AnalysisConstNX43RT.GraphSelectRange];

                    // カーソル範囲外だったらマウスポインタを×マークにします
                    if (selectStartX < this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate.ToOADate() ||
                        selectStartX > this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate.ToOADate())
                    {
                        // Outside the review window, the pointer goes back to the cursor saved on
                        // mouse enter.
                        tChartGraph.Cursor = this._Cursor;
                        return;
                    }

                    if (selectStartY < tChartGraph.Axes.Left.Minimum ||
                        selectStartY > tChartGraph.Axes.Left.Maximum)
                    {
                        tChartGraph.Cursor = this._Cursor;
                        return;
                    }

                    // Over a range edge the pointer becomes a split cursor to show that the edge
                    // can be dragged. Elsewhere the pointer is left as it is.
                    GraphSelectType type = this.CheckSelectType(shape, e);

                    switch (type)
                    {
                        case GraphSelectType.Left:
                        case GraphSelectType.Right:
                            tChartGraph.Cursor = Cursors.VSplit;
                            break;
                        default:
                            return;
                    }
                    #endregion
                    return;
                }
                else if (e.Button != MouseButtons.Left) return;


                // While dragging, only the project's selected graph moves the range when sync is
                // on.
                if (this._AS60Project[this._GraphIndex].Analysis.Sync && this._GraphIndex != this._AS60Project.SelectGraphIndex) return;

                // マウスダウン

                #region マウスダウン
                if (this._MouseDown)
                {
                    try
                    {
                        // The dragged time is clamped into the review window, as on mouse down.
                        ts = DateTime.FromOADate(this.tChartGraph.Chart[0].XScreenToValue(e.X));

                        if (ts < _AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate)
                        {
                            ts = _AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate;
                        }

                        if (ts > _AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate)
                        {
                            ts = _AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate;
                        }

                        cursor.XValue = ts.ToOADate();

                        // _DragState decides which edge follows the mouse. A fresh selection is
                        // dragged by its end, as set on mouse down.
                        if (this._DragState == GraphSelectType.Left)
                        {
                            this._SelectRangeStart = ts;
                        }
                        else
                        {
                            this._SelectRangeEnd = ts;
                        }

                        this.DrawSelectRange();
                        this.DrawCursorInfo(ts);
                        this.DrawCursorGraphList(ts);
                        this.DrawOctaveGraphCursor();
                        this.SelectCursorList();
                        // TeeChartだけ更新が遅いため、強制的に再描画する。
                        this.Refresh();

                        // Every drag step reports the current range and time to synced graphs.
                        if (this._AS60Project[this._GraphIndex].Analysis.Sync && this.OnGraphSelectRangeChanged != null)
                        {
                            this.OnGraphSelectRangeChanged(this._GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, ts);
                        }
                    }
                    catch
                    {
                    }
                }
                #endregion

            }
            catch
            {
            }
        }

        private void tChartGraph_MouseEnter(object sender, EventArgs e)
        {
            // Saves the chart's pointer on entry, so MouseMove can restore it when the mouse
            // leaves the selectable area.
            _Cursor = tChartGraph.Cursor;
        }


        #endregion

    }
}
