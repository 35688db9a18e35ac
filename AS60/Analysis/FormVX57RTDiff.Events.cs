/*
 * Event handlers and list-filling helpers for a form that compares two cursor points of vibration
 * measurement data. SetCursorPointInfo and the AS60Project property must both be set before
 * SetFormDiffInfo runs. SetFormDiffInfo computes the difference data, chooses the first octave
 * kind for the cursor, draws the overwrite and difference graphs and lists, and attaches a
 * vertical, snapping CursorTool to each difference chart. After that, clicks and left-button drags
 * on the difference charts move those cursors and pass the snapped position to the cursor-change
 * handlers, and a click in the difference list moves the cursor to that row's kind. The
 * _CursorControl flag keeps list-selection and cursor updates from triggering each other, and
 * timerCursor puts off the first cursor placement to a later tick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
	public partial class FormVX57RTDiff : System.Windows.Forms.Form
	{
		private AnalysisiStatisticsData[] _AnalysisiStatisticsData = new AnalysisiStatisticsData[2];
		/// <summary>
		/// One scale setting shared by both overwrite charts; the right-click dialog edits it and
		/// it is then applied to the LvLva and band charts alike.
		/// </summary>
		private YScaleItem _OverWriteScale = new YScaleItem();
		/// <summary>
		/// One scale setting shared by both difference charts; SetFormDiffInfo puts it in Auto
		/// mode, and the right-click dialog on the difference chart edits it.
		/// </summary>
		private YScaleItem _DiffScale = new YScaleItem();
		/// <summary>
		/// Holds the difference between the two cursor points, computed by Execute in
		/// SetFormDiffInfo; the mouse handlers return early while it is null.
		/// </summary>
		private OctaveDataDeltaVX55RT _OctaveDataDelta = new OctaveDataDeltaVX55RT();
		/// <summary>
		/// Octave kind the graph cursor is on; listViewDiff_SelectedIndexChanged compares it with
		/// the clicked row so SetGraphCursor runs only when the kind really changes.
		/// </summary>
		private DataAdditionKind _SelectCursorOctave = DataAdditionKind.Lvx;
		/// <summary>
		/// Row of listViewDiff drawn with the WhiteSmoke shading when it is not the focused
		/// selection; it starts at row 1.
		/// </summary>
		private int _SelectCursorOctaveIndex = 1;
		/// <summary>
		/// Re-entrancy guard. It starts true, so list-selection events are ignored until
		/// SetFormDiffInfo clears it at its end, and it is set around each programmatic cursor
		/// move.
		/// </summary>
		private bool _CursorControl = true;
		/// <summary>
		/// One-shot flag: only the first switch to tab index 1 starts timerCursor to place the
		/// cursor.
		/// </summary>
		private bool _FirstCursor = true;
		/// <summary>
		/// One-shot flag: the first left click on the band difference chart is stored and replayed
		/// from timerCursor instead of being handled at once.
		/// </summary>
		private bool _FirstCursorOct = true;
		/// <summary>
		/// Channel flags shown in the overwrite lists; SetFormDiffInfo forces Z when the instrument
		/// channel is Z only.
		/// </summary>
		private VibrationChannel _DispCh = VibrationChannel.All;
		/// <summary>
		/// Channel flags for the difference view, forced to Z in the same case as _DispCh.
		/// </summary>
		private VibrationChannel _DispChDiff = VibrationChannel.All;

		public FormVX57RTDiff()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Legend label colours are taken from the configured A and B comparison graph colours,
			// so they match the plotted series for data A and B.
			labelDiffA.ForeColor =AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorA_Z;
			labelDiffA.Text      =Properties.Resources.FormOctaveDiff_DiffA;

			labelDiffB.ForeColor =AS60Config.Instance().AnalysisConfig.VX55RTCompareGraphColorB_Z;
			labelDiffB.Text      =Properties.Resources.FormOctaveDiff_DiffB;
		}

		private void comboBoxTLCalc_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Turns the combo index into the statistic kind (Leq, Lmax, Lmin or an LN value) that
			// VX55RTOctaveData uses, then redraws every view with the new kind.
			_SelectKind = CommonConst.VX55RTCmbIdx2DispKind( comboBoxTLCalc.SelectedIndex );
			UpdateGraph();
		}

		/// <summary>
		/// Redraws both graphs and both lists, then refreshes the two cursor-point labels for point
		/// indexes 0 and 1.
		/// </summary>
		private void UpdateGraph()
		{
			// Draw
			DrawOverWriteGraph();
			DrawOverWriteList();
			DrawDiffGraph();
			DrawDiffList();

			SetCursorPointAttribute( labelCursorPoint1, 0 );
			SetCursorPointAttribute( labelCursorPoint2, 1 );
		}

		private void tabControlDiff_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// On the first switch to the second tab, cursor placement is left to timerCursor_Tick
			// rather than done here; later switches do nothing.
			if( tabControlDiff.SelectedIndex == 1 && _FirstCursor )
			{
				_FirstCursor = false;
				timerCursor.Enabled = true;
			}
		}

		private void listViewCursorPoint_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			// The list views are owner-drawn, so headers must be handed back to default drawing or
			// they would stay blank.
			e.DrawDefault = true;
		}

		private void listViewCursorPoint_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			// 情報の表示はデフォルトを利用
			if( e.Header.Index == 0 )
			{
				e.DrawDefault = true;
				return;
			}

			// Value columns are drawn right-aligned (StringAlignment.Far) so the numbers line up.
			StringFormat _type = new StringFormat();
			_type.Alignment = StringAlignment.Far;

			Brush textBrush;
			// A selected row gets the system highlight fill and highlight text colour; other rows
			// draw on the existing background.
			if( ( e.ItemState & ListViewItemStates.Selected ) ==  ListViewItemStates.Selected )
			{
				e.Graphics.FillRectangle( SystemBrushes.Highlight , e.Bounds );
				textBrush = SystemBrushes.HighlightText;
			}
			else
			{
				textBrush = SystemBrushes.WindowText;
			}
			e.Graphics.DrawString( e.SubItem.Text , e.Item.Font , textBrush , e.Bounds , _type );
		}

		private void listViewDiff_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
		}

		private void listViewDiff_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			// 情報の表示はデフォルトを利用
			if( e.Header.Index == 0 )
			{
				e.DrawDefault = true;
				return;
			}

			StringFormat _type = new StringFormat();
			_type.Alignment = StringAlignment.Far;

			Brush textBrush;
			// The system highlight is used only when the row is both selected and focused. When
			// focus is elsewhere, the row at _SelectCursorOctaveIndex still stands out with a
			// WhiteSmoke fill.
			if( ( e.ItemState & ListViewItemStates.Selected ) ==  ListViewItemStates.Selected  && ( e.ItemState & ListViewItemStates.Focused )== ListViewItemStates.Focused )
			{
				e.Graphics.FillRectangle( SystemBrushes.Highlight , e.Bounds );
				textBrush = SystemBrushes.HighlightText;
			}
			else if( e.ItemIndex == _SelectCursorOctaveIndex )
			{
				e.Graphics.FillRectangle( Brushes.WhiteSmoke , e.Bounds );
				textBrush = SystemBrushes.WindowText;
			}
			else
			{
				textBrush = SystemBrushes.WindowText;
			}
			e.Graphics.DrawString( e.SubItem.Text , e.Item.Font , textBrush , e.Bounds , _type );
		}

		private void listViewDiff_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Ignores selection changes made while the cursor is being moved in code, or while
			// SetFormDiffInfo has not yet finished.
			if( _CursorControl )
			{
				return;
			}
			_CursorControl = true;

			try
			{
				if( listViewDiff.SelectedItems.Count == 0 )
				{
					return;
				}
				// The row index is stored before the NoData and same-kind checks, so the shaded row
				// in listViewDiff_DrawSubItem follows the click even when the cursor does not
				// move.
				_SelectCursorOctaveIndex = listViewDiff.SelectedItems[ 0 ].Index;
				// The row's Tag must hold a DataAdditionKind. Rows tagged NoData, and clicks on
				// the kind already under the cursor, leave the cursor where it is.
				DataAdditionKind dak = (DataAdditionKind)listViewDiff.SelectedItems[ 0 ].Tag;
				if( dak == DataAdditionKind.NoData )
				{
					return;
				}
				if( _SelectCursorOctave == dak )
				{
					return;
				}
				_SelectCursorOctave = dak;
				SetGraphCursor();
				return;
			}
			finally
			{
				// Runs on every exit, including the early returns, so the guard never stays set.
				_CursorControl = false;
			}
		}

		private void tChartOverWrite_MouseDown( object sender, MouseEventArgs e )
		{
			if( _AS60Project == null || _OctaveDataDelta == null )
			{
				return;
			}

			try
			{
				// Only a right click left of the bottom axis minimum, outside the plotted range,
				// opens the Y-scale dialog. A right click inside the plot returns, and other
				// buttons end with no action.
				switch( e.Button )
				{
				case MouseButtons.Right:
				{
					double endX = tChartOverWriteLvLva.Chart[0].XScreenToValue(e.X);
					if( endX >= tChartOverWriteLvLva.Axes.Bottom.Minimum )
					{
						return;
					}

				}

				FormGraphConfigBasic dlg = new FormGraphConfigBasic();
				dlg.YScaleItem = _OverWriteScale;
				// The unit choice and the graph index used for scaling both come from cursor point
				// 0's graph.
				dlg.SetAnotherUnit( _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnotherUnit );
			
				if( dlg.ShowDialog() == DialogResult.OK )
				{
					// On OK, the shared _OverWriteScale is applied to both overwrite charts so
					// they keep the same Y range.
					SetOctaveGraphScale( tChartOverWriteLvLva , _OverWriteScale , _CursorPointInfo[0].GraphIndex );

					SetOctaveGraphScale( tChartOverWriteBand , _OverWriteScale , _CursorPointInfo[0].GraphIndex );
				}
				return;	// 処理中止
			}//switch

			switch( e.Button )
			{
				case MouseButtons.Left:
					break;

				default:
					return;
			}

			}
			catch{}
		}

		private void tChartOverWriteBand_MouseDown( object sender, MouseEventArgs e )
		{
		}

		private void tChartDiff_MouseDown( object sender, MouseEventArgs e )
		{
			if( _AS60Project == null || _OctaveDataDelta == null )
			{
				return;
			}

			// Tools[0] is the vertical CursorTool that SetFormDiffInfo adds to this chart.
			CursorTool tool = (CursorTool)( tChartDiffLvLva.Tools[0] );
			double startX = tChartDiffLvLva.Chart[0].XScreenToValue( e.X );

			try
			{
				switch( e.Button )
				{
					case MouseButtons.Right:
					{
						double value = tChartDiffLvLva.Chart[0].XScreenToValue( e.X );
						// As on the overwrite chart, only a right click left of the axis minimum
						// opens the scale dialog.
						if( value >= tChartDiffLvLva.Axes.Bottom.Minimum )
						{
							return;
						}
						FormGraphConfigBasic dlg = new FormGraphConfigBasic();
						dlg.YScaleItem = _DiffScale;
						dlg.SetAnotherUnit( _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnotherUnit );
						if( dlg.ShowDialog() == DialogResult.OK )
						{
							// The edited _DiffScale is applied to both difference charts.
							SetOctaveGraphScaleDiff( tChartDiffLvLva , _DiffScale , _CursorPointInfo[0].GraphIndex );

							SetOctaveGraphScaleDiff( tChartDiffBand , _DiffScale , _CursorPointInfo[0].GraphIndex );
						}
						return;	// 処理中止
					}
				}
				switch( e.Button )
				{
					case MouseButtons.Left:
						break;

					default:
						return;
				}

				double value1 = tChartDiffLvLva.Chart[0].XScreenToValue( e.X );
				// The guard is held while the tool is moved so events raised by the tool are not
				// treated as user input. SnapToPoint moves the cursor onto the nearest series
				// point, and that snapped X, not the raw mouse X, is passed on.
				_CursorControl = true;
				tool.XValue = value1;
				tool.SnapToPoint();
				_CursorControl = false;
				CursorChangeEventArgs args = new CursorChangeEventArgs();
				args.XValue = tool.XValue;
				DoLvLvaCursorChangeEventHandler( tChartDiffLvLva , args );
			}
			catch {}
		}

		private void tChartDiffLvLva_MouseMove( object sender , MouseEventArgs e )
		{
			// Dragging counts only while the left button is held. Each move repeats the click
			// logic, so the cursor follows the mouse point by point.
			if( _AS60Project == null || _OctaveDataDelta == null || e.Button != MouseButtons.Left )
			{
				return;
			}

			CursorTool tool = (CursorTool)( tChartDiffLvLva.Tools[0] );

			try
			{
				double value1 = tChartDiffLvLva.Chart[0].XScreenToValue( e.X );
				_CursorControl = true;
				tool.XValue = value1;
				tool.SnapToPoint();
				_CursorControl = false;
				CursorChangeEventArgs args = new CursorChangeEventArgs();
				args.XValue = tool.XValue;
				DoLvLvaCursorChangeEventHandler( tChartDiffLvLva , args );
			}
			catch {}
		}

		private void tChartDiffBand_MouseDown( object sender, MouseEventArgs e )
		{
			if( _AS60Project == null || _OctaveDataDelta == null )
			{
				return;
			}

			// Tools[0] is the band chart's CursorTool from SetFormDiffInfo; any button other than
			// left falls out of the switch with no effect.
			CursorTool tool = ( CursorTool )( tChartDiffBand.Tools[0] );
			double startX = tChartDiffBand.Chart[0].XScreenToValue( e.X );

			try
			{
				switch( e.Button )
				{
					case MouseButtons.Left:
					{
						double value1 = tChartDiffBand.Chart[0].XScreenToValue( e.X );
						// Unlike the LvLva chart, the band chart also sets the Y value before
						// snapping, and passes both X and Y on.
						double value2 = tChartDiffBand.Chart[0].YScreenToValue( e.Y );
						_CursorControl = true;
						tool.XValue = value1;
						tool.YValue = value2;
						tool.SnapToPoint();
						_CursorControl = false;

						CursorChangeEventArgs args = new CursorChangeEventArgs();
						// 初期起動時にそのままマウスダウンするとみぞおちあたりにカーソルが表示されるのでここで調整する
						if( _FirstCursorOct )
						{
							_FirstCursorOct = false;
							// The mouse event is saved for timerCursor_Tick, which calls this
							// handler again; by then _FirstCursorOct is false, so the second call
							// carries on to the cursor-change handler.
							_diffMouseEventArg = e;
							timerCursor.Enabled = true;
							return;
						}
						args.XValue = tool.XValue;
						args.YValue = tool.YValue;
						DoBandCursorChangeEventHandler( tChartDiffBand , args );
						break;
					}
				}
			}
			catch {}
		}

		private void tChartDiffBand_MouseMove( object sender, MouseEventArgs e )
		{
			// Drag handler for the band chart: it follows the left button the same way as
			// tChartDiffLvLva_MouseMove, but with both X and Y.
			if( _AS60Project == null || _OctaveDataDelta == null || e.Button != MouseButtons.Left )
			{
				return;
			}

			CursorTool tool = (CursorTool)( tChartDiffBand.Tools[0] );

			try
			{
				double value1 = tChartDiffBand.Chart[0].XScreenToValue( e.X );
				double value2 = tChartDiffBand.Chart[0].YScreenToValue( e.Y );
				_CursorControl = true;
				tool.XValue = value1;
				tool.YValue = value2;
				tool.SnapToPoint();
				_CursorControl = false;
				CursorChangeEventArgs args = new CursorChangeEventArgs();
				args.XValue = tool.XValue;
				args.YValue = tool.YValue;
				DoBandCursorChangeEventHandler( tChartDiffBand , args );
			}
			catch {}
		}

		private void tChartDiff_AfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
		{
			
			// Writes the "dB" unit caption at pixel (15, 5) of the chart canvas after each redraw.
			g.SetTextAlign(StringAlignment.Near);
			string caption = "dB";
			g.TextOut(15, 5, caption);
		}

		private void buttonDiffCopy_Click(object sender, System.EventArgs e)
		{
			DiffCopy();
		}

		private void timerCursor_Tick(object sender, System.EventArgs e)
		{
			// The timer is one-shot: it is disabled first, so each enable gives exactly one tick.
			timerCursor.Enabled = false;

			// A stored first band click is replayed. Otherwise the tab-switch case places the
			// cursor, with the guard held so the list selection made by SetGraphCursor is not
			// handled again.
			if( _diffMouseEventArg != null )
			{
				tChartDiffBand_MouseDown( tChartDiffBand , _diffMouseEventArg );
				_diffMouseEventArg = null;
			}
			else
			{
				_CursorControl = true;
				SetGraphCursor();
				_CursorControl = false;
			}
		}

		#region Public メソッド
		public void SetCursorPointInfo( CursorPointInfo[] CursorPointInfo )
		{
			// The array is kept as passed; every method here reads indexes 0 and 1, so it needs at
			// least two entries.
			_CursorPointInfo = CursorPointInfo;
		}

		public void SetFormDiffInfo()
		{
			// While _Initalizing is true, DrawOverWriteList returns at once. This covers the
			// redraw that can follow from setting comboBoxTLCalc.SelectedIndex below.
			_Initalizing = true;

			try
			{
				// コンボボックスの更新
				UpdateComboboxItems();
				// The configured vibration data type is mapped to a display kind and then to a
				// combo index; the resulting SelectedIndexChanged also updates _SelectKind.
				comboBoxTLCalc.SelectedIndex = CommonConst.VX55RTDispKind2CmbIdx( CommonConst.dak2DispKind [ AS60Config.Instance().AnalysisConfig.VibrationDataType] );
				// For a single Lp point (no end date) the lists use AddCursorListView, which does
				// not read _SelectKind, so the statistic combo box is hidden.
				if( _AS60Project[ _CursorPointInfo[0].GraphIndex ].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp
					&& _CursorPointInfo[ 0 ].EndDate == DateTime.MinValue )
				{
					// ＬＰ情報の場合はコンボボックスは表示しない
					labelCalc.Visible = false;
					comboBoxTLCalc.Visible = false;
				}

				// The difference data is computed from point 0 and point 1, in that order.
				_OctaveDataDelta.Execute( _CursorPointInfo[ 0 ].PointData , _CursorPointInfo[ 1 ].PointData );

				DiffAutoScaleCheck();	// Auto
				_DiffScale.YScaleMode = YScaleModeCode.Auto;

				// A Z-only instrument pins both channel displays to Z and disables the channel
				// buttons. Otherwise the buttons are enabled and the channel fields keep their
				// values.
				if( _AS60Project[ _CursorPointInfo[ 0 ].GraphIndex ].Data.InformationData.VMChannel == VMChannel.Z )
				{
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

				textBoxCh.Text = CommonConst.DispChStr( _DispCh );
				textBoxChDiff.Text = CommonConst.DispChStr( _DispChDiff );
			}
			finally
			{
				_Initalizing = false;
			}

			// initCursorPos runs after _Initalizing is cleared and before the draws, so
			// _SelectCursorOctave is set when SetGraphCursor runs below.
			initCursorPos();

			// Draw
			DrawOverWriteGraph();
			DrawOverWriteList();

			// The tool is created before DrawDiffGraph, and its Series[0] is assigned only after
			// the graph has been drawn.
			CursorTool tool = new CursorTool( tChartDiffLvLva.Chart );
			DrawDiffGraph();
			DrawDiffList();

			tool.Series = tChartDiffLvLva.Series[0];
			tool.Style = CursorToolStyles.Vertical;
			tool.Pen.Color = ColorInfo.Instance().OctCursorColor;
			tool.Pen.Width = 1;
			// Snap makes the vertical cursor jump to data points; the mouse handlers rely on this
			// through SnapToPoint.
			tool.Snap = true;

			tool = new CursorTool( tChartDiffBand.Chart );
			tool.Series = tChartDiffBand.Series[0];
			tool.Style = CursorToolStyles.Vertical;
			tool.Pen.Color = ColorInfo.Instance().OctCursorColor;
			tool.Pen.Width = 1;
			tool.Snap = true;

			SetGraphCursor();
			// From here on list selection reaches listViewDiff_SelectedIndexChanged; until now the
			// guard has been true since construction.
			_CursorControl = false;

			// Focus matters because listViewDiff_DrawSubItem uses the highlight colour only for a
			// row that is selected and focused.
			listViewDiff.Focus();

			SetCursorPointAttribute( labelCursorPoint1 , 0 );
			SetCursorPointAttribute( labelCursorPoint2 , 1 );
		}

		private void initCursorPos()
		{
			// On a Z-only instrument the starting kind is Lvz or Lvaz, whatever the selected
			// channel. A VibrationLvLva value other than "Lv" chooses the Lva kinds.
			if( _AS60Project[ _CursorPointInfo[ 0 ].GraphIndex ].Data.InformationData.VMChannel == VMChannel.Z )
			{
				if( AS60Config.Instance().AnalysisConfig.VibrationLvLva == "Lv" )
				{
					_SelectCursorOctave = DataAdditionKind.Lvz;
				}
				else
				{
					_SelectCursorOctave = DataAdditionKind.Lvaz;
				}
			}
			else
			{
				if( AS60Config.Instance().AnalysisConfig.VibrationLvLva == "Lv" )
				{
					// A SelectChannel value other than X, Y or Z matches no case and leaves
					// _SelectCursorOctave unchanged (Lvx at first).
					switch( AS60Config.Instance().AnalysisConfig.SelectChannel )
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
					}
				}
				else
				{
					switch( AS60Config.Instance().AnalysisConfig.SelectChannel )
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
					}
				}
			}
		}

		private void UpdateComboboxItems()
		{
			// Clear resets the selection, so the old index is saved and restored afterwards; on
			// the first call it is -1 and nothing stays selected.
			int indexBackUp = comboBoxTLCalc.SelectedIndex; 
			comboBoxTLCalc.Items.Clear();

			string[] item = new String[8];
			item[0] = "Leq";
			item[1] = "Lmax";
			item[2] = "Lmin";
			// Items 3 to 7 come from the five configured LN percentiles; for example, an LN[0] of
			// 10 gives "L10".
			item[3] = "L" + AS60Config.Instance().CommonConfig.LN[0].ToString();
			item[4] = "L" + AS60Config.Instance().CommonConfig.LN[1].ToString();
			item[5] = "L" + AS60Config.Instance().CommonConfig.LN[2].ToString();
			item[6] = "L" + AS60Config.Instance().CommonConfig.LN[3].ToString();
			item[7] = "L" + AS60Config.Instance().CommonConfig.LN[4].ToString();

			for( int i = 0 ; i < item.Length ; i++ )
			{
				comboBoxTLCalc.Items.Add( item[ i ] );
			}

			comboBoxTLCalc.SelectedIndex = indexBackUp;
		}
		#endregion

		#region Public プロパティ
		public AS60ConversionProject AS60Project
		{
			get{ return _AS60Project; }
			set{ _AS60Project = value; }
		}
		#endregion
		
		#region Private メソッド

		private void DrawOverWriteList()
		{
			// Skipped while SetFormDiffInfo is still setting up, since the cursor data and scales
			// are not ready yet.
			if( _Initalizing )
			{
				return;
			}

			// One delegate fills both lists: listViewCursorPoint1 with cursor point 0 and
			// listViewCursorPoint2 with cursor point 1.
			DrawOverWriteDetail action = new DrawOverWriteDetail( delegate (ListView listView , int pointIndex )
			{
				try
				{
					listView.SuspendLayout();
					listView.Items.Clear();

					ListViewItem addListeViewItem;
					// Graph番号
					int GraphIndex =_CursorPointInfo[ pointIndex ].GraphIndex;

					// ピリオドを小数点にする
					NumberFormatInfo dpNumberFormat = new System.Globalization.CultureInfo( System.Globalization.CultureInfo.CurrentCulture.Name , false ).NumberFormat;
					dpNumberFormat.NumberDecimalSeparator = ".";
				
					addListeViewItem = listView.Items.Add( Properties.Resources.FormProjectInfo_GraphNo );
					addListeViewItem.SubItems.Add( ( _CursorPointInfo[ pointIndex ].GraphIndex + 1 ).ToString() );
					// The choice of layout checks point 0's EndDate for both lists. A range gives
					// start and end date and time, then the Lv rows, the Lva rows and the
					// 1/3-octave band rows.
					if( _CursorPointInfo[ 0 ].EndDate != DateTime.MinValue )
					{
						// Start Date
						addListeViewItem = listView.Items.Add( Properties.Resources.GraphOwner_CalcStartDate );
						addListeViewItem.SubItems.Add( StringAdapter.DateToString( _CursorPointInfo[ pointIndex ].StartDate ) );

						// Start Time
						addListeViewItem = listView.Items.Add( Properties.Resources.GraphOwner_CalcStartTime );
						addListeViewItem.SubItems.Add( StringAdapter.LongTimeToStringHHMMSSFFF( _CursorPointInfo[ pointIndex ].StartDate ) );

						// End Date
						addListeViewItem = listView.Items.Add( Properties.Resources.GraphOwner_CalcEndDate );
						addListeViewItem.SubItems.Add( StringAdapter.DateToString( _CursorPointInfo[ pointIndex ].EndDate ) );

						// End Time
						addListeViewItem = listView.Items.Add( Properties.Resources.GraphOwner_CalcEndTime );
						addListeViewItem.SubItems.Add( StringAdapter.LongTimeToStringHHMMSSFFF( _CursorPointInfo[ pointIndex ].EndDate ) );
					
						// Each channel row is added only when the instrument has that channel and
						// _DispCh includes it.
						if( IsValidCh( GraphIndex , VibrationChannel.X , _DispCh ) )
						{
							AddCalcListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.X , DataAdditionKind.Lvx , _DispCh );
						}
						if( IsValidCh( GraphIndex , VibrationChannel.Y , _DispCh ) )
						{
							AddCalcListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.Y , DataAdditionKind.Lvy , _DispCh );
						}
						if( IsValidCh( GraphIndex , VibrationChannel.Z , _DispCh ) )
						{
							AddCalcListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.Z , DataAdditionKind.Lvz , _DispCh );
						}

						if( IsValidCh( GraphIndex , VibrationChannel.X , _DispCh ) )
						{
							AddCalcListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.X , DataAdditionKind.Lvax , _DispCh );
						}
						if( IsValidCh( GraphIndex , VibrationChannel.Y , _DispCh ) )
						{
							AddCalcListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.Y , DataAdditionKind.Lvay , _DispCh );
						}
						if( IsValidCh( GraphIndex , VibrationChannel.Z , _DispCh ) )
						{
							AddCalcListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.Z , DataAdditionKind.Lvaz , _DispCh );
						}

						addListeViewItem = listView.Items.Add( "1/3 oct." );
						addListeViewItem.SubItems.Add( "" );
						addListeViewItem = listView.Items.Add( Properties.Resources.FreqBandTitle );
						addListeViewItem.SubItems.Add( _AS60Project[ GraphIndex ].Data.InformationData.Band_Frequency );
						// GetBandCh pairs each band kind with its channel, and AddCalcListView
						// filters each pair by channel as well.
						Dictionary<DataAdditionKind , VibrationChannel> bandValue = AnalysisConstVX55RT.GetBandCh();
						foreach( KeyValuePair<DataAdditionKind , VibrationChannel> pair in bandValue )
						{
							AddCalcListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , pair.Value , pair.Key , _DispCh );
						}
					}
					else
					{
						addListeViewItem = listView.Items.Add( Properties.Resources.GraphOwner_Date );
						// Without a range on point 0, the date and time come from the point's own
						// event timestamp.
						addListeViewItem.SubItems.Add( StringAdapter.DateToString( _CursorPointInfo[ pointIndex ].PointData.EventDateTime ) );
						addListeViewItem = listView.Items.Add( Properties.Resources.GraphOwner_Time );
						addListeViewItem.SubItems.Add( StringAdapter.LongTimeToStringHHMMSSFFF( _CursorPointInfo[ pointIndex ].PointData.EventDateTime ) );

						// If this point has an end date while point 0 does not, the calculated
						// values are shown; AddCalcListView still filters by channel.
						if( _CursorPointInfo[ pointIndex ].EndDate != DateTime.MinValue )
						{
							AddCalcListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.X , DataAdditionKind.Lvx , _DispCh );
							AddCalcListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.Y , DataAdditionKind.Lvy , _DispCh );
							AddCalcListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.Z , DataAdditionKind.Lvz , _DispCh );

							AddCalcListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.X , DataAdditionKind.Lvax , _DispCh );
							AddCalcListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.Y , DataAdditionKind.Lvay , _DispCh );
							AddCalcListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.Z , DataAdditionKind.Lvaz , _DispCh );

							addListeViewItem = listView.Items.Add( "1/3 oct." );
							addListeViewItem.SubItems.Add( "" );
							addListeViewItem = listView.Items.Add( Properties.Resources.FreqBandTitle );
							addListeViewItem.SubItems.Add( _AS60Project[ GraphIndex ].Data.InformationData.Band_Frequency );
							Dictionary<DataAdditionKind , VibrationChannel> bandValue = AnalysisConstVX55RT.GetBandCh();
							foreach( KeyValuePair<DataAdditionKind , VibrationChannel> pair in bandValue )
							{
								AddCalcListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , pair.Value , pair.Key , _DispCh );
							}
						}
						else
						{
							// Lp points list the stored values straight from CalcItems, and Leq
							// points list values computed for the selected statistic. Other
							// measurement modes add no value rows.
							StoreMeasurementMode mode = _AS60Project[ GraphIndex ].Data.InformationData.MeasurementMode;
							switch( mode )
							{
							case StoreMeasurementMode.Lp:
								AddCursorListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.X , DataAdditionKind.Lvx , _DispCh );
								AddCursorListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.Y , DataAdditionKind.Lvy , _DispCh );
								AddCursorListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.Z , DataAdditionKind.Lvz , _DispCh );
								AddCursorListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.X , DataAdditionKind.Lvax , _DispCh );
								AddCursorListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.Y , DataAdditionKind.Lvay , _DispCh );
								AddCursorListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.Z , DataAdditionKind.Lvaz , _DispCh );

								addListeViewItem = listView.Items.Add( "1/3 oct." );
								addListeViewItem.SubItems.Add( "" );
								addListeViewItem = listView.Items.Add( Properties.Resources.FreqBandTitle );
								addListeViewItem.SubItems.Add( _AS60Project[ GraphIndex ].Data.InformationData.Band_Frequency );
								Dictionary<DataAdditionKind , VibrationChannel> bandValueLp = AnalysisConstVX55RT.GetBandCh();
								foreach( KeyValuePair<DataAdditionKind , VibrationChannel> pair in bandValueLp )
								{
									AddCursorListView( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , pair.Value , pair.Key , _DispCh );
								}
								break;

							case StoreMeasurementMode.Leq:
								AddCursorListViewLeq( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.X , DataAdditionKind.Lvx , _DispCh );
								AddCursorListViewLeq( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.Y , DataAdditionKind.Lvy , _DispCh );
								AddCursorListViewLeq( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.Z , DataAdditionKind.Lvz , _DispCh );

								AddCursorListViewLeq( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.X , DataAdditionKind.Lvax , _DispCh );
								AddCursorListViewLeq( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.Y , DataAdditionKind.Lvay , _DispCh );
								AddCursorListViewLeq( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , VibrationChannel.Z , DataAdditionKind.Lvaz , _DispCh );

								addListeViewItem = listView.Items.Add( "1/3 oct." );
								addListeViewItem.SubItems.Add( "" );
								addListeViewItem = listView.Items.Add( Properties.Resources.FreqBandTitle );
								addListeViewItem.SubItems.Add( _AS60Project[ GraphIndex ].Data.InformationData.Band_Frequency );
								Dictionary<DataAdditionKind , VibrationChannel> bandValueMode = AnalysisConstVX55RT.GetBandCh();
								foreach( KeyValuePair<DataAdditionKind , VibrationChannel> pair in bandValueMode )
								{
									AddCursorListViewLeq( listView , _CursorPointInfo[ pointIndex ].PointData , GraphIndex , pair.Value , pair.Key , _DispCh );
								}
								break;
							}
						}
					}
				}
				catch{}
				// ResumeLayout sits after the empty catch, so layout is resumed even when filling
				// the list throws.
				listView.ResumeLayout();
			} );
			action.Invoke( listViewCursorPoint1 , 0 );
			action.Invoke( listViewCursorPoint2 , 1 );
			return;
		}

		private void AddCalcListView( ListView listView , AS60ConversionItem ConvItem , int GraphIndex , VibrationChannel ch , DataAdditionKind dak , VibrationChannel dispCh )
		{
			ListViewItem addListeViewItem;
			// Returns at most one row: the first item whose Addition matches dak. The row Tag
			// holds the octave, not the kind. The channel check does not depend on the item, so it
			// either passes for all items or for none.
			foreach( AS60ConversionItems item in ConvItem.VX55RTOctaveData( _AS60Project[GraphIndex].Data.InformationData , _SelectKind ) )
			{
				// 振動の全データ項目
				if( IsValidCh( GraphIndex , ch , dispCh ) )
				{
					if( item.Addition == dak )
					{
						addListeViewItem = listView.Items.Add( StringAdapter.VibrationToStr( DataKind.Lv , item.Octave ) );
						addListeViewItem.SubItems.Add( StringAdapter.MeasDataToString( item.Value ) );
						addListeViewItem.Tag = item.Octave;
						break;
					}
				}
			}//foreach
		}

		private bool IsValidCh( int GraphIndex , VibrationChannel Ch , VibrationChannel DispCh )
		{
			bool ret = false;

			// instrumental valid and displayed
			if( _AS60Project[ GraphIndex ].Data.InformationData.IsVM55ChannelValid( Ch ) && ( DispCh & Ch ) == Ch )
			{
				ret = true;
			}

			return ret;
		}

		protected void AddCursorListView( ListView listView , AS60ConversionItem ConvItem , int GraphIndex , VibrationChannel ch , DataAdditionKind dak , VibrationChannel dispCh )
		{
			ListViewItem addListeViewItem;

			// Unlike the Leq and calculated variants, this adds a row for every CalcItems entry
			// that matches dak with index Lv, and does not stop at the first match.
			if( IsValidCh( GraphIndex , ch , dispCh ) )
			{
				foreach( AS60ConversionItems item in ConvItem.CalcItems )
				{
					if( item.Addition == dak && item.Index == DataKind.Lv )
					{
						addListeViewItem = listView.Items.Add( StringAdapter.VibrationToStr( item.Index , item.Octave ) );
						addListeViewItem.SubItems.Add( StringAdapter.MeasDataToString( item.Value ) );
						addListeViewItem.Tag = item.Octave;
					}
				}
			}
		}

		protected void AddCursorListViewLeq( ListView listView , AS60ConversionItem ConvItem , int GraphIndex , VibrationChannel ch , DataAdditionKind dak , VibrationChannel dispCh )
		{
			ListViewItem addListeViewItem;

			if( IsValidCh( GraphIndex , ch , dispCh ) )
			{
				// Same lookup as AddCalcListView, using the statistic chosen in the combo box, but
				// the channel check is made once, before the loop.
				foreach( AS60ConversionItems item in ConvItem.VX55RTOctaveData( _AS60Project[GraphIndex].Data.InformationData , _SelectKind ) )
				{
					if( item.Addition == dak )
					{
						addListeViewItem = listView.Items.Add( StringAdapter.VibrationToStr( DataKind.Lv , item.Octave ) );
						addListeViewItem.SubItems.Add( StringAdapter.MeasDataToString( item.Value ) );
						addListeViewItem.Tag = item.Octave;
						break;
					}
				}
			}
		}
		#endregion
	}
}
