/*
 * Compares two cursor points of a project in one form: each point's values go to their own list
 * view, both are drawn over each other, and their difference is computed, drawn and listed. The
 * caller sets AS60Project and SetCursorPointInfo, with at least two entries, before calling
 * SetFormDiffInfo, which builds the combo, computes the difference, adds the cursor tools and
 * draws everything. _Initalizing holds back list drawing during that setup, and _CursorControl
 * stops list selection events from feeding back while code moves a cursor. Mouse handlers on the
 * difference charts snap a vertical cursor to the nearest point and pass the result to
 * DoLvLvaCursorChangeEventHandler or DoBandCursorChangeEventHandler. A one-shot timer delays the
 * first cursor placement until the difference tab is first shown or the band chart is first
 * clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Analysis.Properties;

using Steema.TeeChart.Tools;
using Steema.TeeChart.Drawing;

namespace Drameza.ELVERIX.AS60.Analysis
{
	/// <summary>
	/// オクターブカーソル比較
	/// </summary>
	public partial class FormVX55RTDiff : Form
	{
		/// <summary>
		/// プロジェクト
		/// </summary>
		private AS60ConversionProject _AS60Project;
		/// <summary>
		/// プロジェクト
		/// </summary>
		public AS60ConversionProject AS60Project
		{
			get { return _AS60Project; }
			set { _AS60Project = value; }
		}
		/// <summary>
		/// カーソルオクターブ情報
		/// </summary>
		private CursorPointInfo[] _CursorPointInfo;

		/// <summary>
		/// 選択種類
		/// </summary>
		private DataDisplayKind _SelectKind;

		/// <summary>
		/// オクターブスケール情報
		/// </summary>
		AnalysisiStatisticsData[] _AnalysisiStatisticsData = new AnalysisiStatisticsData[2];

		/// <summary>
		/// 初期化中か？
		/// </summary>
		private bool _Initalizing;

		/// <summary>
		/// 上書きスケール
		/// </summary>
		private YScaleItem _OverWriteScale = new YScaleItem();
		private float _AutoYMax;
		private float _AutoYMin;

		/// <summary>
		/// 差分スケール
		/// </summary>
		private YScaleItem _DiffScale = new YScaleItem();

		/// <summary>
		/// 差分データ
		/// </summary>
		private OctaveDataDeltaVX55RT _OctaveDataDelta = new OctaveDataDeltaVX55RT();

		/// <summary>
		/// Kind the difference cursor sits on; list selection compares its row Tag against this to
		/// skip needless cursor moves, and initCursorPos replaces it from the config.
		/// </summary>
		private DataAdditionKind _SelectCursorOctave = DataAdditionKind.Lvx;
		/// <summary>
		/// Row of listViewDiff that listViewDiff_DrawSubItem paints WhiteSmoke, so the cursor row
		/// stays marked while the list lacks focus.
		/// </summary>
		private int _SelectCursorOctaveIndex = 1;
		/// <summary>
		/// Starts true so listViewDiff_SelectedIndexChanged ignores every event until
		/// SetFormDiffInfo clears it at its end; code also raises it while it moves a cursor.
		/// </summary>
		private bool _CursorControl = true;
		/// <summary>
		/// Makes the timer start only the first time tab index 1 is selected.
		/// </summary>
		private bool _FirstCursor = true;
		/// <summary>
		/// The first left click on the band chart is stored and replayed by the timer, not handled
		/// at once.
		/// </summary>
		private bool _FirstCursorOct = true;

		/// <summary>
		/// Channel filters for the point lists and the difference view; SetFormDiffInfo forces both
		/// to Z when the project's VMChannel is Z.
		/// </summary>
		private VibrationChannel _DispCh = VibrationChannel.All;
		private VibrationChannel _DispChDiff = VibrationChannel.All;
		/// <summary>
		/// Mouse arguments kept for timerCursor_Tick to replay into tChartDiffBand_MouseDown; null
		/// means the tick came from the tab change.
		/// </summary>
		private MouseEventArgs _diffMouseEventArg;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormVX55RTDiff()
		{
			// Colors are set after InitializeComponent so the config values replace the designer
			// values.
			InitializeComponent();

			this.labelDiffA.ForeColor = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_Z;
			this.labelDiffA.Text = Resources.FormOctaveDiff_DiffA;	// 差分A
			this.labelDiffB.ForeColor = AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_Z;
			this.labelDiffB.Text = Resources.FormOctaveDiff_DiffB;	// 差分B
		}

		/// <summary>
		/// レベル値コンボボックスの変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxTLCalc_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Maps the combo position to a display kind, then redraws both charts, both lists and
			// the labels. While SetFormDiffInfo runs, DrawOverWriteList returns at once because
			// _Initalizing is set.
			_SelectKind = CommonConst.VX55RTCmbIdx2DispKind(comboBoxTLCalc.SelectedIndex);

			UpdateGraph();
		}

		/// <summary>
		/// バンドカーソル及びフォームの表示更新
		/// </summary>
		private void UpdateGraph()
		{
			// Redraws the overlaid view, then the difference view, then the two point labels
			// (index 0 and 1).
			DrawOverWriteGraph();
			DrawOverWriteList();
			DrawDiffGraph();
			DrawDiffList();

			SetCursorPointAttribute(labelCursorPoint1, 0);
			SetCursorPointAttribute(labelCursorPoint2, 1);
		}

		private void tabControlDiff_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only the first switch to tab index 1 starts the timer; with _diffMouseEventArg null,
			// the tick calls SetGraphCursor once with _CursorControl raised.
			if (tabControlDiff.SelectedIndex == 1 && _FirstCursor)
			{
				_FirstCursor = false;
				timerCursor.Enabled = true;
			}
		}

		private void listViewCursorPoint_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			// Headers use the system look; only the cells are drawn here.
			e.DrawDefault = true;
		}

		private void listViewCursorPoint_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			// The first column keeps default drawing; the others are drawn right-aligned
			// (StringAlignment.Far), with the highlight fill when the row is selected.
			if (e.Header.Index == 0)
			{
				e.DrawDefault = true;
			}
			else
			{
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Far;
				System.Drawing.Brush foreBrush;
				if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected)
				{
					e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
					foreBrush = SystemBrushes.HighlightText;
				}
				else
				{
					foreBrush = SystemBrushes.WindowText;
				}

				e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, foreBrush, e.Bounds, sf);
			}
		}

		private void listViewDiff_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
		}

		private void listViewDiff_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			if (e.Header.Index == 0)
			{
				e.DrawDefault = true;
			}
			else
			{
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Far;
				Brush foreBrush;
				// Full highlight needs the row to be both selected and focused; otherwise the row
				// at _SelectCursorOctaveIndex gets a WhiteSmoke fill to mark where the cursor is.
				if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected
					&& (e.ItemState & ListViewItemStates.Focused) == ListViewItemStates.Focused)
				{
					e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
					foreBrush = SystemBrushes.HighlightText;
				}
				else if (e.ItemIndex == _SelectCursorOctaveIndex)
				{
					e.Graphics.FillRectangle(Brushes.WhiteSmoke, e.Bounds);
					foreBrush = SystemBrushes.WindowText;
				}
				else
				{
					foreBrush = SystemBrushes.WindowText;
				}

				e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, foreBrush, e.Bounds, sf);
			}
		}

		private void listViewDiff_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Raised while setup runs or code moves the cursor, so such selection changes do not
			// move it again.
			if (_CursorControl)
			{
				return;
			}

			// Raised for the whole handler so that changes made by SetGraphCursor cannot re-enter;
			// finally lowers it on every return path.
			_CursorControl = true;
			try
			{
				if (listViewDiff.SelectedItems.Count == 0)
				{
					return;
				}

				// The index is stored before the Tag checks, so the WhiteSmoke mark follows the
				// selection even when the cursor does not move.
				_SelectCursorOctaveIndex = listViewDiff.SelectedItems[0].Index;
				DataAdditionKind kind = (DataAdditionKind)listViewDiff.SelectedItems[0].Tag;
				// A row whose Tag is zero has no kind to move to, so the cursor stays where it is.
				if (kind == 0)
				{
					return;
				}

				// The same kind as now needs no redraw of the cursor.
				if (_SelectCursorOctave == kind)
				{
					return;
				}

				_SelectCursorOctave = kind;
				SetGraphCursor();
			}
			finally
			{
				_CursorControl = false;
			}
		}

		/// <summary>
		/// 上書きグラフ マウスダウン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tChartOverWrite_MouseDown(object sender, MouseEventArgs e)
		{
			// Right-click to the left of the plot (X value below the bottom axis minimum) opens
			// the scale dialog bound to _OverWriteScale; on OK the scale goes to both overlaid
			// charts, with the first point's graph index. Any exception in the handler is
			// swallowed.
			if( _AS60Project == null || _OctaveDataDelta == null ) return;

			try
			{
				// 右クリック？
				if( e.Button == MouseButtons.Right )
				{
					double value = tChartOverWriteLvLva.Chart[0].XScreenToValue(e.X);

					if (value >= tChartOverWriteLvLva.Axes.Bottom.Minimum)
					{
						return ;
					}
					
					FormGraphConfigBasic frm = new FormGraphConfigBasic();
					frm.YScaleItem = _OverWriteScale;

					// The dialog gets the unit of the first point's graph, even when the two
					// points come from different graphs.
					frm.SetAnotherUnit(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnotherUnit);
					if( frm.ShowDialog() == DialogResult.OK )
					{
						SetOctaveGraphScale(tChartOverWriteLvLva, _OverWriteScale, _CursorPointInfo[0].GraphIndex);
						SetOctaveGraphScale(tChartOverWriteBand, _OverWriteScale, _CursorPointInfo[0].GraphIndex);
					}

					return;
				}

				// 左クリック以外は何もしない
				if( e.Button != MouseButtons.Left )
				{
					return ;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// 上書きグラフ マウスダウン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tChartOverWriteBand_MouseDown(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// 差分グラフ マウスダウン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tChartDiff_MouseDown(object sender, MouseEventArgs e)
		{
			if (_AS60Project == null || _OctaveDataDelta == null)
			{
				return;
			}

			// Tools[0] is the vertical cursor added in SetFormDiffInfo; it and the X value are
			// fetched before the try block.
			CursorTool cur = (CursorTool)this.tChartDiffLvLva.Tools[0];
			double value = this.tChartDiffLvLva.Chart[0].XScreenToValue(e.X);

			try
			{
				// 右クリック？
				if (e.Button == MouseButtons.Right)
				{
					// Same rule as the overlaid chart: only a right-click left of the bottom axis
					// minimum opens the dialog, here for _DiffScale and SetOctaveGraphScaleDiff on
					// both difference charts.
					double valueR = tChartDiffLvLva.Chart[0].XScreenToValue(e.X);

					if (valueR >= tChartDiffLvLva.Axes.Bottom.Minimum)
					{
						return;
					}

					FormGraphConfigBasic frm = new FormGraphConfigBasic();
					frm.YScaleItem = _DiffScale;

					frm.SetAnotherUnit(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnotherUnit);
					if (frm.ShowDialog() == DialogResult.OK)
					{
						SetOctaveGraphScaleDiff(tChartDiffLvLva, _DiffScale, _CursorPointInfo[0].GraphIndex);
						SetOctaveGraphScaleDiff(tChartDiffBand, _DiffScale, _CursorPointInfo[0].GraphIndex);
					}

					return;
				}

				// 左クリック以外は何もしない
				if (e.Button != MouseButtons.Left)
				{
					return;
				}

				// The cursor moves to the clicked X and snaps to the nearest point, with
				// _CursorControl raised. The snapped X, not the raw one, is then passed on as if
				// the cursor tool had raised a change.
				double dValue = this.tChartDiffLvLva.Chart[0].XScreenToValue(e.X);
				_CursorControl = true;
				cur.XValue = dValue;
				cur.SnapToPoint();
				_CursorControl = false;
				CursorChangeEventArgs sender2 = new CursorChangeEventArgs();
				sender2.XValue = cur.XValue;
				DoLvLvaCursorChangeEventHandler(this.tChartDiffLvLva, sender2);
			}
			catch
			{
			}
		}

		private void tChartDiffLvLva_MouseMove(object sender, MouseEventArgs e)
		{
			// Dragging with the left button repeats the click logic, so the cursor follows the
			// mouse point by point.
			if (_AS60Project == null || _OctaveDataDelta == null || e.Button != MouseButtons.Left)
			{
				return;
			}

			CursorTool cur = (CursorTool)this.tChartDiffLvLva.Tools[0];
			try
			{
				double value = this.tChartDiffLvLva.Chart[0].XScreenToValue(e.X);

				_CursorControl = true;
				cur.XValue = value;
				cur.SnapToPoint();
				_CursorControl = false;
				CursorChangeEventArgs sender2 = new CursorChangeEventArgs();
				sender2.XValue = cur.XValue;
				DoLvLvaCursorChangeEventHandler(this.tChartDiffLvLva, sender2);
			}
			catch
			{
			}
		}

		/// <summary>
		/// バンドグラフ　マウスダウンイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tChartDiffBand_MouseDown(object sender, MouseEventArgs e)
		{
			if (_AS60Project == null || _OctaveDataDelta == null)
			{
				return;
			}

			CursorTool cur = (CursorTool)this.tChartDiffBand.Tools[0];
			double value = this.tChartDiffBand.Chart[0].XScreenToValue(e.X);
			try
			{
				// 左クリック以外は何もしない
				if (e.Button != MouseButtons.Left)
				{
					return;
				}

				// Both X and Y are set before snapping, so the snap can use the vertical position
				// as well as the horizontal one.
				double dValue = this.tChartDiffBand.Chart[0].XScreenToValue(e.X);
				double dValue2 = (double)this.tChartDiffBand.Chart[0].YScreenToValue(e.Y);
				_CursorControl = true;
				cur.XValue = dValue;
				cur.YValue = dValue2;
				cur.SnapToPoint();
				_CursorControl = false;
				CursorChangeEventArgs sender2 = new CursorChangeEventArgs();
				// First click: the event is stored and the timer started. The tick calls this
				// handler again with _FirstCursorOct now false, so the replay reaches the else
				// branch and forwards the snapped position.
				if (_FirstCursorOct)
				{
					_FirstCursorOct = false;
					_diffMouseEventArg = e;
					timerCursor.Enabled = true;
				}
				else
				{
					sender2.XValue = cur.XValue;
					sender2.YValue = cur.YValue;
					DoBandCursorChangeEventHandler(this.tChartDiffBand, sender2);
				}
			}
			catch
			{
			}
		}

		private void tChartDiffBand_MouseMove(object sender, MouseEventArgs e)
		{
			// Same as the band click after the first one: set X and Y, snap, then forward both
			// values.
			if (_AS60Project == null || _OctaveDataDelta == null || e.Button != MouseButtons.Left)
			{
				return;
			}

			CursorTool cur = (CursorTool)this.tChartDiffBand.Tools[0];

			try
			{
				double dValue = this.tChartDiffBand.Chart[0].XScreenToValue(e.X);
				double dValue2 = (double)this.tChartDiffBand.Chart[0].YScreenToValue(e.Y);

				_CursorControl = true;
				cur.XValue = dValue;
				cur.YValue = dValue2;
				cur.SnapToPoint();
				_CursorControl = false;
				CursorChangeEventArgs sender2 = new CursorChangeEventArgs();
				sender2.XValue = cur.XValue;
				sender2.YValue = cur.YValue;

				DoBandCursorChangeEventHandler(this.tChartDiffBand, sender2);
			}
			catch
			{
			}
		}

		/// <summary>
		/// 差分グラフ AfterDraw
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="g"></param>
		private void tChartDiff_AfterDraw(object sender, Graphics3D g)
		{
			// After each redraw the "dB" caption is written at pixel (15, 5), near the top left of
			// the chart.
			g.SetTextAlign(StringAlignment.Near);
			string caption = "dB";
			g.TextOut(15, 5, caption);
		}

		private void buttonDiffCopy_Click(object sender, EventArgs e)
		{
			DiffCopy();
		}

		/// <summary>
		/// カーソル位置設定タイマーイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timerCursor_Tick(object sender, EventArgs e)
		{
			// Disabled first so each Enabled = true gives exactly one tick.
			timerCursor.Enabled = false;
			// Tells the two starters apart: a stored band click is replayed and cleared; otherwise
			// this is the first tab change and the cursor is placed.
			if (_diffMouseEventArg != null)
			{
				tChartDiffBand_MouseDown(tChartDiffBand, _diffMouseEventArg);
				_diffMouseEventArg = null;
			}
			else
			{
				_CursorControl = true;
				SetGraphCursor();
				_CursorControl = false;
			}
		}

		/// <summary>
		/// カーソルポイント情報設定
		/// </summary>
		/// <param name="CursorPointInfo"></param>
		public void SetCursorPointInfo(CursorPointInfo[] CursorPointInfo )
		{
			// Only the array reference is stored; other methods read entries 0 and 1, so it needs
			// at least two entries before SetFormDiffInfo.
			_CursorPointInfo = CursorPointInfo;
		}

		/// <summary>
		/// フォーム情報の設定
		/// </summary>
		public void SetFormDiffInfo()
		{
			// Setting comboBoxTLCalc.SelectedIndex below raises its change event and UpdateGraph;
			// this flag makes DrawOverWriteList skip that pass, and finally clears it even if
			// setup throws.
			_Initalizing = true;
			try
			{
				// Refills the eight items first so the configured index that follows is in range.
				UpdateComboboxItems();
				// 演算言語値
				comboBoxTLCalc.SelectedIndex = CommonConst.VX55RTDispKind2CmbIdx(CommonConst.dak2DispKind[AS60Config.Instance().AnalysisConfig.VibrationDataType]);

				// 積分状態解除表示
				if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode == 0
					&& _CursorPointInfo[0].EndDate == DateTime.MinValue)
				{
					// The level selector is hidden when the measurement mode equals 0 and the
					// first point has no end date.
					labelCalc.Visible = false;
					comboBoxTLCalc.Visible = false;
				}

				// The difference is computed once here, from the first point's data and the second
				// point's data in that order; the charts and lists then read _OctaveDataDelta.
				_OctaveDataDelta.Execute(_CursorPointInfo[0].PointData, _CursorPointInfo[1].PointData);
				DiffAutoScaleCheck();
				// The difference scale starts in Auto mode after DiffAutoScaleCheck has run on the
				// new data.
				_DiffScale.YScaleMode = YScaleModeCode.Auto;
				// 表示サイズ指定
                if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.VMChannel == VMChannel.Z)
                {
					// A Z-only project fixes both filters to Z and disables both toggle buttons;
					// otherwise the buttons are enabled and the filters keep their current values.
					_DispCh = VibrationChannel.Z;
                    buttonChDisp.Enabled = false;
					_DispChDiff = VibrationChannel.Z;
					buttonDispChDiff.Enabled = false;
                }
                else
                {
                    buttonChDisp.Enabled = true;
					buttonDispChDiff.Enabled = true;
                }
				textBoxCh.Text = CommonConst.DispChStr(_DispCh);
				textBoxChDiff.Text = CommonConst.DispChStr(_DispChDiff);
			}
			finally
			{
				_Initalizing = false;
			}
			// Runs after setup and before the drawing and SetGraphCursor below, so the cursor
			// starts on the kind chosen from the config.
			initCursorPos();

			// 上書きグラフ
			DrawOverWriteGraph();
			DrawOverWriteList();

			// 差分グラフ
			CursorTool tool = new CursorTool(tChartDiffLvLva.Chart);
			// The cursor tool is attached to the chart before DrawDiffGraph; its Series is set to
			// series 0 only after drawing.
			DrawDiffGraph();
			DrawDiffList();
			tool.Series = this.tChartDiffLvLva.Series[0];
			tool.Style = CursorToolStyles.Vertical;
			tool.Pen.Color = ColorInfo.Instance().OctCursorColor;
			tool.Pen.Width = 1;
			// With Snap on, the SnapToPoint calls in the mouse handlers move the cursor to a data
			// point of series 0.
			tool.Snap = true;

			// The band chart gets a second, identical vertical cursor on its own series 0.
			tool = new CursorTool(tChartDiffBand.Chart);
			tool.Series = this.tChartDiffBand.Series[0];
			tool.Style = CursorToolStyles.Vertical;
			tool.Pen.Color = ColorInfo.Instance().OctCursorColor;
			tool.Pen.Width = 1;
			tool.Snap = true;

			// カーソル位置の設定
			SetGraphCursor();

			// Cleared only now, so selection events raised during setup and the first cursor
			// placement are ignored.
			_CursorControl = false;

			listViewDiff.Focus();

			// The point labels are set last, after both lists and charts are drawn.
			SetCursorPointAttribute(labelCursorPoint1, 0);
			SetCursorPointAttribute(labelCursorPoint2, 1);
		}

		/// <summary>
		/// カーソル位置の初期化
		/// </summary>
		private void initCursorPos()
		{
			// With a Z-only project the kind is Lvz or Lvaz, depending on whether VibrationLvLva
			// is exactly "Lv". Otherwise the configured channel picks X, Y or Z; Resultant or any
			// other channel leaves the field as it was (Lvx from its initializer unless set
			// earlier).
			if(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.VMChannel == VMChannel.Z)
			{
				if(AS60Config.Instance().AnalysisConfig.VibrationLvLva == "Lv")
				{
					_SelectCursorOctave = DataAdditionKind.Lvz;
				}
				else
				{
					_SelectCursorOctave = DataAdditionKind.Lvaz;
				}
			}
			else
			{	// 計測モード
				if(AS60Config.Instance().AnalysisConfig.VibrationLvLva == "Lv")
				{
					switch(AS60Config.Instance().AnalysisConfig.SelectChannel)
					{
						case VibrationChannel.X:
							_SelectCursorOctave = DataAdditionKind.Lvx;
							break;
						case VibrationChannel.Y:
							_SelectCursorOctave = DataAdditionKind.Lvy;
							break;
						case VibrationChannel.Z:
							_SelectCursorOctave = DataAdditionKind.Lvz;
							break;
						case VibrationChannel.Resultant:
							break;
					}
				}
				else
				{
					switch(AS60Config.Instance().AnalysisConfig.SelectChannel)
					{
						case VibrationChannel.X:
							_SelectCursorOctave = DataAdditionKind.Lvax;
							break;
						case VibrationChannel.Y:
							_SelectCursorOctave = DataAdditionKind.Lvay;
							break;
						case VibrationChannel.Z:
							_SelectCursorOctave = DataAdditionKind.Lvaz;
							break;
						case VibrationChannel.Resultant:
							break;
					}
				}
			}
		}

		private void UpdateComboboxItems()
		{
			// Clear drops the selection, so the old index is saved and set again afterwards;
			// re-setting it raises SelectedIndexChanged and so UpdateGraph.
			int nowIndex = this.comboBoxTLCalc.SelectedIndex;
			this.comboBoxTLCalc.Items.Clear();
			List<string> CalcTLItem = new List<string>();
			CalcTLItem.Add("Leq");
			CalcTLItem.Add("Lmax");
			CalcTLItem.Add("Lmin");
			// The first five LN values each give an item such as "L10" when LN[0] is 10, after the
			// fixed Leq, Lmax and Lmin.
			CalcTLItem.Add("L" + AS60Config.Instance().CommonConfig.LN[0].ToString());
			CalcTLItem.Add("L" + AS60Config.Instance().CommonConfig.LN[1].ToString());
			CalcTLItem.Add("L" + AS60Config.Instance().CommonConfig.LN[2].ToString());
			CalcTLItem.Add("L" + AS60Config.Instance().CommonConfig.LN[3].ToString());
			CalcTLItem.Add("L" + AS60Config.Instance().CommonConfig.LN[4].ToString());
			for (int i = 0; i < CalcTLItem.Count; i++)
			{
				this.comboBoxTLCalc.Items.Add(CalcTLItem[i]);
			}

			this.comboBoxTLCalc.SelectedIndex = nowIndex;
		}

		private void DrawOverWriteList()
		{
			// Skipped while SetFormDiffInfo is running; it calls this method itself once setup is
			// done.
			if (_Initalizing)
			{
				return;
			}

			// One routine fills both point lists; pointIndex 0 and 1 pick the entry of
			// _CursorPointInfo and the graph it came from.
			DrawOverWriteDetail drawDetail = (listView, pointIndex) =>
			{
				try
				{
					listView.SuspendLayout();

					// The list is emptied and rebuilt on every call, so the rows always match the
					// current filter and data.
					listView.Items.Clear();

					int graphIndex = _CursorPointInfo[pointIndex].GraphIndex;

					NumberFormatInfo nfi = new CultureInfo(CultureInfo.CurrentCulture.Name, false).NumberFormat;
					nfi.NumberDecimalSeparator = ".";

					ListViewItem item;
					item = listView.Items.Add(Resources.FormProjectInfo_GraphNo);
					// The stored graph index is zero-based; the list shows it plus one.
					item.SubItems.Add((_CursorPointInfo[pointIndex].GraphIndex + 1).ToString());
					// The layout is chosen by the first point's EndDate for both lists, so both
					// lists show the same kind of rows.
					if (_CursorPointInfo[0].EndDate != DateTime.MinValue)
					{
						item = listView.Items.Add(Resources.GraphOwner_CalcStartDate);
						item.SubItems.Add(StringAdapter.DateToString(_CursorPointInfo[pointIndex].StartDate));

						item = listView.Items.Add(Resources.GraphOwner_CalcStartTime);
						item.SubItems.Add(StringAdapter.LongTimeToString(_CursorPointInfo[pointIndex].StartDate));

						item = listView.Items.Add(Resources.GraphOwner_CalcEndDate);
						item.SubItems.Add(StringAdapter.DateToString(_CursorPointInfo[pointIndex].EndDate));

						item = listView.Items.Add(Resources.GraphOwner_CalcEndTime);
						item.SubItems.Add(StringAdapter.LongTimeToString(_CursorPointInfo[pointIndex].EndDate));

						#region Lv
						// Each channel row is added only when IsValidCh accepts that channel for
						// this graph and the current filter.
						if (IsValidCh(graphIndex, VibrationChannel.X, this._DispCh))
						{
							AddCalcListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.X, DataAdditionKind.Lvx, this._DispCh);
						}
						if (IsValidCh(graphIndex, VibrationChannel.Y, this._DispCh))
						{
							AddCalcListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvy, this._DispCh);
						}
						if (IsValidCh(graphIndex, VibrationChannel.Z, this._DispCh))
						{
							AddCalcListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvz, this._DispCh);
						}
						#endregion

						#region Lva
						if (IsValidCh(graphIndex, VibrationChannel.X, this._DispCh))
						{
							AddCalcListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.X, DataAdditionKind.Lvax, this._DispCh);
						}
						if (IsValidCh(graphIndex, VibrationChannel.Y, this._DispCh))
						{
							AddCalcListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvay, this._DispCh);
						}
						if (IsValidCh(graphIndex, VibrationChannel.Z, this._DispCh))
						{
							AddCalcListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz, this._DispCh);
						}
						#endregion

						// A "1/3 oct." heading row with an empty value, then the band frequency
						// row and one row per entry of GetBandCh, in the dictionary's enumeration
						// order.
						item = listView.Items.Add("1/3 oct.");
						item.SubItems.Add("");

						item = listView.Items.Add(Resources.FreqBandTitle);
						item.SubItems.Add(_AS60Project[graphIndex].Data.InformationData.Band_Frequency);

						Dictionary<DataAdditionKind, VibrationChannel> bandDic = AnalysisConstVX55RT.GetBandCh();
						foreach (KeyValuePair<DataAdditionKind, VibrationChannel> kvp in bandDic)
						{
							AddCalcListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, kvp.Value, kvp.Key, this._DispCh);
						}
					}
					else
					{
						item = listView.Items.Add(Resources.GraphOwner_Date);
						item.SubItems.Add(StringAdapter.DateToString(_CursorPointInfo[pointIndex].PointData.EventDateTime));
						item = listView.Items.Add(Resources.GraphOwner_Time);
						item.SubItems.Add(StringAdapter.LongTimeToString(_CursorPointInfo[pointIndex].PointData.EventDateTime));
						// When the first point has no end date but this point has one, the
						// calculated rows are added with no IsValidCh check.
						if (_CursorPointInfo[pointIndex].EndDate != DateTime.MinValue)
						{
							#region Lv
							AddCalcListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.X, DataAdditionKind.Lvx, this._DispCh);
							AddCalcListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvy, this._DispCh);
							AddCalcListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvz, this._DispCh);
							#endregion
							#region Lva
							AddCalcListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.X, DataAdditionKind.Lvax, this._DispCh);
							AddCalcListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvay, this._DispCh);
							AddCalcListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz, this._DispCh);
							#endregion

							item = listView.Items.Add("1/3 oct.");
							item.SubItems.Add("");

							item = listView.Items.Add(Resources.FreqBandTitle);
							item.SubItems.Add(_AS60Project[graphIndex].Data.InformationData.Band_Frequency);

							Dictionary<DataAdditionKind, VibrationChannel> bandDic = AnalysisConstVX55RT.GetBandCh();
							foreach (KeyValuePair<DataAdditionKind, VibrationChannel> kvp in bandDic)
							{
								AddCalcListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, kvp.Value, kvp.Key, this._DispCh);
							}
						}
						else
						{
							// Otherwise the rows depend on the graph's measurement mode: Lp uses
							// AddCursorListView, Leq uses AddCursorListViewLeq, and any other mode
							// adds only the date and time rows.
							switch (_AS60Project[graphIndex].Data.InformationData.MeasurementMode)
							{
								case StoreMeasurementMode.Lp:
									AddCursorListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.X, DataAdditionKind.Lvx, this._DispCh);
									AddCursorListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvy, this._DispCh);
									AddCursorListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvz, this._DispCh);
									AddCursorListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.X, DataAdditionKind.Lvax, this._DispCh);
									AddCursorListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvay, this._DispCh);
									AddCursorListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz, this._DispCh);

									item = listView.Items.Add("1/3 oct.");
									item.SubItems.Add("");

									item = listView.Items.Add(Resources.FreqBandTitle);
									item.SubItems.Add(_AS60Project[graphIndex].Data.InformationData.Band_Frequency);

									Dictionary<DataAdditionKind, VibrationChannel> bandDic = AnalysisConstVX55RT.GetBandCh();
									foreach (KeyValuePair<DataAdditionKind, VibrationChannel> kvp in bandDic)
									{
										AddCursorListView(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, kvp.Value, kvp.Key, this._DispCh);
									}
									break;
								case StoreMeasurementMode.Leq:
									AddCursorListViewLeq(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.X, DataAdditionKind.Lvx, this._DispCh);
									AddCursorListViewLeq(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvy, this._DispCh);
									AddCursorListViewLeq(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvz, this._DispCh);
									AddCursorListViewLeq(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.X, DataAdditionKind.Lvax, this._DispCh);
									AddCursorListViewLeq(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvay, this._DispCh);
									AddCursorListViewLeq(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz, this._DispCh);

									item = listView.Items.Add("1/3 oct.");
									item.SubItems.Add("");

									item = listView.Items.Add(Resources.FreqBandTitle);
									item.SubItems.Add(_AS60Project[graphIndex].Data.InformationData.Band_Frequency);

									Dictionary<DataAdditionKind, VibrationChannel> bandDicLeq = AnalysisConstVX55RT.GetBandCh();
									foreach (KeyValuePair<DataAdditionKind, VibrationChannel> kvp in bandDicLeq)
									{
										AddCursorListViewLeq(listView, _CursorPointInfo[pointIndex].PointData, graphIndex, kvp.Value, kvp.Key, this._DispCh);
									}
									break;
							}
						}
					}
				}
				catch
				{
				}

				// Runs after the catch, so layout resumes even when building the rows fails
				// partway.
				listView.ResumeLayout();
			};

			// The first list shows point 0 and the second shows point 1.
			drawDetail(this.listViewCursorPoint1, 0);
			drawDetail(this.listViewCursorPoint2, 1);
		}
	}
}
