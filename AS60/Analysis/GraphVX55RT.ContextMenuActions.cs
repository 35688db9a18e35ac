/*
 * Implements the context-menu and cursor actions of the VX55RT graph control. Selected and
 * calculated time ranges are drawn as two-point Shape series, and user-entered date ranges are
 * swapped, clamped and widened before being applied. For the current span it picks which of the
 * four CutDown series blocks is visible, and it builds the cursor bar chart and the 1/3-octave
 * line chart from the data at the cursor position. Zoom, invalid area, user marker and calculation
 * first act on this graph and then raise OnGraphSyncProc. Calculated results go to the clipboard
 * as tab-separated lines, and the selected range can be written to a CSV or TSV file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Analysis.Properties;

using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace Drameza.ELVERIX.AS60.Analysis
{
	/// <summary>
	/// VX55RTグラフコントロールクラス
	/// </summary>
	public partial class GraphVX55RT : GraphBase
    {
		#region ■ カーソル操作関連 ■

		/// <summary>
		/// 選択範囲描画シェイプのデータを全て削除(上下は１０００を前提)
		/// </summary>
		/// <param name="cursor">X軸判定用カーソル</param>
		private void ClearSelectShape(CursorTool cursor)
		{
			// The two points of the GraphSelectRange Shape act as opposite corners. Here both
			// share the cursor's X, so the rectangle collapses to a zero-width band at the cursor.
			Shape	SelectShape = (Shape)this.tChartGraph.Chart.Series[AnalysisConstVX55RT.GraphSelectRange];
			SelectShape.Clear();
			SelectShape.Add(cursor.XValue, -1000d);
			SelectShape.Add(cursor.XValue, 1000d);
			// Both range fields take the review selection start, so the stored selection range has
			// zero length after this call.
			this._SelectRangeStart = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
			this._SelectRangeEnd = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
		}

		/// <summary>
		/// グラフ表示に合わせて選択範囲を設定します
		/// </summary>
		private void DrawSelectRange()
		{
			Shape	SelectShape = (Shape)this.tChartGraph.Chart.Series[AnalysisConstVX55RT.GraphSelectRange];
			SelectShape.Clear();
			// Redraws the rectangle from the stored range fields, then calls SetCtrlSelectRange so
			// the related controls follow the same state.
			SelectShape.Add(this._SelectRangeStart, -1000d);
			SelectShape.Add(this._SelectRangeEnd, 1000d);

			SetCtrlSelectRange();
		}


		/// <summary>
		/// 演算範囲を設定する
		/// </summary>
		private void DrawCalcRange( )
		{
			Shape	CalcShape = (Shape)this.tChartGraph.Chart.Series[AnalysisConstVX55RT.GraphCalcRange];
			CalcShape.Clear();
			// Uses the statistics data's SelectStartDate and SelectEndDate, not the _SelectRange
			// fields, so this band can differ from the current selection band.
			CalcShape.Add(this._AnalysisiStatisticsData.SelectStartDate, -1000d);
			CalcShape.Add(this._AnalysisiStatisticsData.SelectEndDate, 1000d);
		}

		/// <summary>
		/// 日付範囲選択コントロールの状態を設定
		/// </summary>
		/// <param name="start">開始日時</param>
		/// <param name="end">終了日時</param>
		private void dateTimePickerRangeChange(DateTimePicker start, DateTimePicker end)
		{
			// The values are copied out of the pickers so the check can adjust them by ref; the
			// pickers themselves are not written back here.
			DateTime sDate = start.Value;
			DateTime eDate = end.Value;
			
			// 日時をチェックする(逆転の場合は入れ替える＆ビューの範囲に収める)
			DateTimeRangeCheck(ref sDate, ref eDate);

			// 正常の範囲
			SetRangeDateTime(sDate, eDate);
		}

		/// <summary>
		/// 日時をチェックする(日時入力コントロール用)
		/// </summary>
		/// <remarks>
		/// 日時の入れ替え処理＆グラフビューの範囲に納める
		/// </remarks>
		/// <param name="start">開始日時</param>
		/// <param name="end">終了日時</param>
		private void DateTimeRangeCheck(ref DateTime start, ref DateTime end)
		{
			// 日時入れ替え
			if (start > end)
			{
				// Swap first so the clamping below sees start <= end. For example, 12:00 to 11:00
				// becomes 11:00 to 12:00.
				DateTime tmp = start;
				start = end;
				end   = tmp;
			}

			// グラフビューの範囲
			if (start < _AS60Project[_GraphIndex].Analysis.ReviewStartDate)
			{
				// Each bound is clamped on its own to the review start and end of the project
				// entry at _GraphIndex.
				start = _AS60Project[_GraphIndex].Analysis.ReviewStartDate;
			}
			if (end > _AS60Project[_GraphIndex].Analysis.ReviewEndDate)
			{
				end = _AS60Project[_GraphIndex].Analysis.ReviewEndDate;
			}

			// 最小範囲
			TimeSpan	minRange = end - start;
			// If the range is too short, end is moved to start plus MinimumRange seconds. With
			// start 10:00:00, end 10:00:04 and MinimumRange 10, end becomes 10:00:10. This step
			// runs after the clamp, so end can land past ReviewEndDate.
			if (minRange.TotalSeconds < _AS60Project[_GraphIndex].MinimumRange)
			{
				// 短い場合は下限値までシフトする
				end = start.AddSeconds(_AS60Project[_GraphIndex].MinimumRange);
			}
		}

		#endregion

		#region ■ 区間描画処理 ■

		/// <summary>
		/// 区間描画処理
		/// </summary>
		/// <returns>区間描画処理クラス</returns>
		private GraphProc SelectGraphProc()
		{
			// Lp maps to GraphProcVX55RTAuto1 and Leq to GraphProcVX55RTAuto2. Any other
			// measurement mode leaves proc null and returns null.
			GraphProc		proc = null;

			// 測定モードに対応する区間描画処理クラス
			switch (this._AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
			{
				case StoreMeasurementMode.Lp:
					proc        = new GraphProcVX55RTAuto1();
					break;
				case StoreMeasurementMode.Leq:
					proc        = new GraphProcVX55RTAuto2();
					break;
			}
			return proc;
		}
		#endregion

		#region ■ グラフ操作関連 ■
		/// <summary>
		/// グラフの表示系列を選択する
		/// </summary>
		private void SelectGraphSeries()
		{
			// 表示中の時間取得
			DateTime sTime = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
			// The span of the review selection decides which CutDown level is shown.
			DateTime eTime = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
			
			// 表示中の範囲
			TimeSpan	span = eTime - sTime;

			// The point count comes from the first valid channel in X, Y, Z order, read from
			// series 0, 1 or 2. It stays 0 when no channel is valid.
			int	cnt = 0;
			if (this._AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.X))
			{
				cnt =this.tChartGraph.Series[0].Count;
			}
			else if (this._AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.Y))
			{
				cnt =  this.tChartGraph.Series[1].Count;
			}
			else if (this._AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z))
			{
				cnt =  this.tChartGraph.Series[2].Count;
			}
			// The CutDown1 test uses both the span and the point count. When it passes, nothing is
			// redrawn here and only the visibility switch below runs.
			if (this._AS60Project[_GraphIndex].Data.InformationData.CheckCutData1LimitMinute(span,cnt))
			{
				// レンジ#1のデータを使用して区間を表示
				this._VisibleCutDownType = CutDownType.CutDown1;
			}
			else
			{
				// レンジ#2の区間判定処理
				if (this._AS60Project[_GraphIndex].Data.InformationData.CheckCutData2LimitMinute(span))
				{
					this._VisibleCutDownType = CutDownType.CutDown2;
				}
				// レンジ#3の区間判定処理
				else if (this._AS60Project[_GraphIndex].Data.InformationData.CheckCutData3LimitMinute(span))
				{
					this._VisibleCutDownType = CutDownType.CutDown3;

				}
				else
				{
					// 区間の取得が必要。
					this._VisibleCutDownType = CutDownType.CutDown4;
				}
				// Only when CutDown2, 3 or 4 is chosen is the data for sTime..eTime redrawn into
				// that block. Leq also passes the TimeLevelKind setting; modes other than Lp and
				// Leq draw nothing.
				switch (this._AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
				{
					case StoreMeasurementMode.Lp:
						this.SelectGraphProc().DrawCutDown(this.tChartGraph, _AS60Project, sTime, eTime, _GraphIndex, _VisibleCutDownType);
						break;
					case StoreMeasurementMode.Leq:
						this.SelectGraphProc().DrawCutDown(this.tChartGraph, _AS60Project, sTime, eTime, _GraphIndex, _VisibleCutDownType, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
						break;
				}
			}

			// 表示系列の切り替え
			GraphSeriesVisibleAll();
		}

		/// <summary>
		/// グラフを表示する
		/// </summary>
		/// <param name="type">切り替える対象のCutDown</param>
		/// <param name="value">表示状態</param>
		private void GraphSeriesVisible(CutDownType type, bool value)
		{
			// Series are laid out in blocks of 75 per CutDownType, and the enum's integer value
			// selects the block. If (int)type were 2, the block would be series 150 to 224.
			int offset = ((int)type) * 75;
			int i = 0;

			// 一応、OFFにしておく
			for (i = offset; i < offset + 75 ;i++)
			{
				// The whole block is hidden first, so only bands re-enabled below remain visible.
				this.tChartGraph.Series[i].Visible = false;
			}
			if (!value)
			{
				// Hiding is enough when the block is not the active one; the list items' Disp
				// flags are then left untouched.
				return;
			}

			int			dispNo = 0;
			// Each listViewDisp item carries a CalcItemsBase in its Tag. Items whose channel is
			// not valid on the logger are skipped and keep their Disp flag.
			for (i = 0; i < this.listViewDisp.Items.Count; i++)
			{
				CalcItemsBase	XYZlv1Oct = (CalcItemsBase)this.listViewDisp.Items[i].Tag;

				//ロガーのレンジで処理する
				VibrationChannel ch	= Common.dak2VCh(XYZlv1Oct.Octave);
				if (this._AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch))
				{
					// 軸毎の制御へ変更
					XYZlv1Oct.Disp = false;

					// 表示バンドはこっちで制御するので、ここで
					// Checkをつける。
					bool	dispFlag = false;
					if (IsDispBand(ch, XYZlv1Oct.Octave))
					{
						dispFlag = true;
					}
					// A band is shown when its item is checked or IsDispBand selects it for the
					// channel. Disp mirrors the resulting visibility.
					if (this.listViewDisp.Items[i].Checked ||
						dispFlag)
					{
						// The series slot within the block is the band's position in
						// VX55RTLvDispList.
						for (int x = 0; x < CommonConst.VX55RTLvDispList.Length; x++)
						{
							if (CommonConst.VX55RTLvDispList[x] == XYZlv1Oct.Octave)
							{
								dispNo = x;
								break;
							}
						}
						// The same (int)type * 75 offset as above is added to the band's position.
						this.tChartGraph.Series[(((int)type) * 75) + dispNo].Visible = true;
						XYZlv1Oct.Disp = true;
					}
				}
			}
		}

		/// <summary>
		/// 各系統のグラフ表示を切り替える
		/// </summary>
		private void GraphSeriesVisibleAll()
		{
			// Exactly one comparison is true, so one block is shown and the other three are
			// hidden.
			GraphSeriesVisible(CutDownType.CutDown1, this._VisibleCutDownType == CutDownType.CutDown1);
			GraphSeriesVisible(CutDownType.CutDown2, this._VisibleCutDownType == CutDownType.CutDown2);
			GraphSeriesVisible(CutDownType.CutDown3, this._VisibleCutDownType == CutDownType.CutDown3);
			GraphSeriesVisible(CutDownType.CutDown4, this._VisibleCutDownType == CutDownType.CutDown4);
		}

		#endregion

		/// <summary>
		/// リサイズしたシェイプ選択の判定
		/// </summary>
		/// <param name="shape">選択シェイプ</param>
		/// <param name="e">イベント引数</param>
		/// <returns>選択種類</returns>
		private GraphSelectType CheckSelectType(Shape shape, MouseEventArgs e)
		{
			// 範囲チェック用にシェイプ座標を算出しておく
			int	 sLeft  = tChartGraph.Chart[0].CalcXPosValue(shape.MinXValue()) + 5;
			int	 sRight = tChartGraph.Chart[0].CalcXPosValue(shape.MaxXValue()) - 5;

			// Each edge has a 5-pixel grip zone inside the shape. With the left edge at pixel 100
			// and the right at 300, Left covers 100 to 105 and Right covers 295 to 300. Right is
			// tested first, so it wins when the zones overlap on a shape narrower than 10 pixels.
			if (e.X >= sRight && e.X <= tChartGraph.Chart[0].CalcXPosValue(shape.MaxXValue()))
			{
				return GraphSelectType.Right;
			}
			else if (e.X <= sLeft && e.X >= tChartGraph.Chart[0].CalcXPosValue(shape.MinXValue()))
			{
				return GraphSelectType.Left;
			}
			// A click anywhere else, including inside the shape away from both edges, returns
			// Ohter.
			return GraphSelectType.Ohter;
		}

		/// <summary>
		/// 選択範囲を元に戻す
		/// </summary>
		private void SelectTimeEnable()
		{
			// The four actions below share one pattern: act on this graph, then raise
			// OnGraphSyncProc with the graph index, the action type, the Sync setting and true.
			this.InvalidAreaControl(false);

			// 同期
			if (OnGraphSyncProc != null)
				OnGraphSyncProc(this._GraphIndex, SyncProcType.InvalidAreaOff, _AS60Project[_GraphIndex].Analysis.Sync, true);
		}

		/// <summary>
		/// 選択範囲は無効
		/// </summary>
		private void SelectTimeInvalid()
		{
			this.InvalidAreaControl(true);

			// 同期
			if (OnGraphSyncProc != null)
				OnGraphSyncProc(this._GraphIndex, SyncProcType.InvalidAreaOn, _AS60Project[_GraphIndex].Analysis.Sync, true);
		}

		/// <summary>
		/// 選択時間へズーム
		/// </summary>
		private void SelectTimeZoom()
		{
			// 入れ替えチェック
			if (this._SelectRangeStart > this._SelectRangeEnd)
			{
				// The selection may have been dragged right to left, so the order is normalized
				// before use.
				DateTime	tmp				= this._SelectRangeStart;
				this._SelectRangeStart		= this._SelectRangeEnd;
				this._SelectRangeEnd		= tmp;
			}
			TimeSpan	minRange		= this._SelectRangeEnd - this._SelectRangeStart;
			// A zoom shorter than MinimumRange seconds is refused with a message, and nothing else
			// changes.
			if (minRange.TotalSeconds < _AS60Project[_GraphIndex].MinimumRange)
			{
				MessageBox.Show(Resources.GraphOwner_RangeErrMsg, CommonResource.ErrorTitle);
				return;
			}

			// 範囲を確定して表示日時を設定
			this.SelectRangeChanged();
			// SelectRangeChanged runs before SetRangeDateTime receives the normalized bounds.
			this.SetRangeDateTime(this._SelectRangeStart, this._SelectRangeEnd);

			// カーソルを消す
			this.ClearCursor( );

			// 選択範囲を再描画
			this.SetCtrlSelectRange();

			// The overview is notified with the project's ReviewSelectStart/EndDate as they stand
			// after the steps above, not with the local fields.
			if( this.OnOverviewSelectRangeChanged != null )
				this.OnOverviewSelectRangeChanged( this._GraphIndex, this._AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate, this._AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate );
		}

		/// <summary>
		/// ユーザーマーカー追加
		/// </summary>
		private void SelectTimeCreateUserMarker()
		{
			// Passing true adds a user marker and false removes one. The sync type is chosen to
			// match.
			this.UserMarkerControl(true);

			// 同期
			if (OnGraphSyncProc != null)
				OnGraphSyncProc(this._GraphIndex, SyncProcType.MarkerOn, _AS60Project[_GraphIndex].Analysis.Sync, true);
		}

		/// <summary>
		/// ユーザーマーカー削除
		/// </summary>
		private void SelectTimeDeleteUserMarker()
		{
			this.UserMarkerControl(false);

			// 同期
			if (OnGraphSyncProc != null)
				OnGraphSyncProc(this._GraphIndex, SyncProcType.MarkerOff, _AS60Project[_GraphIndex].Analysis.Sync, true);
		}

		/// <summary>
		/// 演算を行う
		/// </summary>
		private void SelectTimeCalc()
		{
			// Calc runs first, then SyncProcType.Calc is raised for the other graphs.
			this.Calc();

			// 同期
			if (OnGraphSyncProc != null)
				OnGraphSyncProc(this._GraphIndex, SyncProcType.Calc, _AS60Project[_GraphIndex].Analysis.Sync, true);
		}
        
		#region ■ 演算データの出力 ■

		/// <summary>
		/// 演算データをコピーする
		/// </summary>
		private void CalcCopy()
		{
			string			ws;
			// Lines are collected first and joined with CRLF at the end. Labels and values are
			// separated by tabs so the text pastes into columns.
			List<string>	copyWork	= new List<string>();

			// 演算済みでは無かったら何もしない
			if (!this._CalcAlready)
			{
				// Nothing is copied, and the clipboard is left unchanged, until _CalcAlready is
				// set.
				return;
			}

			// Layout: the graph name, start and end date and time, a blank line, the FirstList
			// values, a 1/3-octave header, the frequency band, the Oct3List values, the invalid
			// flag, then the over/under flags per channel.
			copyWork.Add(StringAdapterAnalysis.GraphIndexToGraphName(this._GraphIndex));

			ws = Resources.GraphOwner_CalcStartDate + '\t' + StringAdapter.DateToString (this._AnalysisiStatisticsData.SelectStartDate);
			copyWork.Add(ws);
			ws = Resources.GraphOwner_CalcStartTime + '\t' + StringAdapter.LongTimeToString(this._AnalysisiStatisticsData.SelectStartDate);
			copyWork.Add(ws);
			ws = Resources.GraphOwner_CalcEndDate + '\t'   + StringAdapter.DateToString (this._AnalysisiStatisticsData.SelectEndDate);
			copyWork.Add(ws);
			ws = Resources.GraphOwner_CalcEndTime + '\t'   + StringAdapter.LongTimeToString(this._AnalysisiStatisticsData.SelectEndDate);
			copyWork.Add(ws);
			copyWork.Add("");
            
			// Each value is formatted by the measurement mode's GraphProc, so Lp and Leq projects
			// format values differently.
			foreach (AS60ConversionItems pair in this._SortItemListCalc.FirstList)
			{
				ws = StringAdapter.VibrationToStr(pair.Index, pair.Octave, this._CalcLN) + '\t'
					+ SelectGraphProc().CalcValueToString(pair.Value);
				copyWork.Add(ws);
			}
			// The header pairs the literal "1/3 oct." with the octave calculation kind text for
			// _CalcLN.
			copyWork.Add(@"1/3 oct." + '\t' + StringAdapter.DataDisplayKindString(this._AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, this._CalcLN));
			copyWork.Add(Resources.FreqBandTitle + '\t' + this._AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);

			foreach (AS60ConversionItems pair in this._SortItemListCalc.Oct3List)
			{
				ws = StringAdapter.VibrationToStr(pair.Index, pair.Octave, this._CalcLN) + '\t'
					+ SelectGraphProc().CalcValueToString(pair.Value);
				copyWork.Add(ws);
			}
			// The invalid flag is read only from the first statistics entry.
			ws = Resources.GraphOwner_Invalid + "\t";
			if (this._AnalysisiStatisticsData[0].InvalidData)
			{
				ws += Resources.GraphOwner_ON;
			}
			else
			{
				ws += Resources.GraphOwner_OFF;
			}
			copyWork.Add(ws);

			// Each call adds its two lines only when the channel passes IsValidCh. A project with
			// one valid axis therefore gets two lines here, not six.
			AddOverUnderCopy(copyWork, @"X ", VibrationChannel.X);
			AddOverUnderCopy(copyWork, @"Y ", VibrationChannel.Y);
			AddOverUnderCopy(copyWork, @"Z ", VibrationChannel.Z);

			ws = "";
			StringBuilder sb = new StringBuilder();
			// The separator is added before every line but the first, so the text has no trailing
			// newline.
			for (int i = 0; i < copyWork.Count; i++)
			{
				if (i != 0)
					sb.Append("\r\n");
				sb.Append(copyWork[i]);
			}
			ws = sb.ToString();
			Clipboard.SetText(ws);
		}

		/// <summary>
		/// Adds "&lt;prefix&gt;over" and "&lt;prefix&gt;under" ON/OFF lines from the first
		/// statistics entry. Channels that fail IsValidCh for OctaveCalculationCh add nothing.
		/// </summary>
		private void AddOverUnderCopy(List<string> StringList, string prefix, VibrationChannel ch)
		{
			if (IsValidCh(_GraphIndex, ch, _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh))
			{
				string ws = prefix + Resources.GraphOwner_CalcOver + '\t';

				if (this._AnalysisiStatisticsData[0].OverVibrationCalcData(ch))
				{
					ws += Resources.GraphOwner_ON;
				}
				else
				{
					ws += Resources.GraphOwner_OFF;
				}
				StringList.Add(ws);

				ws = prefix + Resources.GraphOwner_CalcUnder + '\t';
				if (this._AnalysisiStatisticsData[0].UnderVibrationCalcData(ch))
				{
					ws += Resources.GraphOwner_ON;
				}
				else
				{
					ws += Resources.GraphOwner_OFF;
				}
				StringList.Add(ws);
			}
		}

		/// <summary>
		/// 演算対象のデータ出力
		/// </summary>
		private void OutputValue()
		{
			// 保存ダイアログに拡張子にあわせて初期化する
			this.saveFileDialog.InitialDirectory = AS60Config.Instance ().AnalysisConfig.OutputContext;

			// The BreakWord setting picks the filter and default extension together, csv or tsv.
			if (AS60Config.Instance().CommonConfig.BreakWord == BreakWord.Csv)
			{
				// 保存ダイアログに拡張子にあわせて初期化する
				this.saveFileDialog.Filter = Resources.GraphOwner_TextoutCsv;//テキストファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
				this.saveFileDialog.DefaultExt = ".csv";
			}
			else
			{
				// 保存ダイアログに拡張子にあわせて初期化する
				this.saveFileDialog.Filter = Resources.GraphOwner_TextoutTsv;//テキストファイル(*.tsv)|*.tsv|すべてのファイル(*.*)|*.*";
				this.saveFileDialog.DefaultExt = ".tsv";
			}
			// A name kept from an earlier save is reused with its extension replaced by the
			// current DefaultExt.
			if (!String.IsNullOrEmpty(this.saveFileDialog.FileName))
			{
				string fname = System.IO.Path.GetFileNameWithoutExtension(this.saveFileDialog.FileName);
				this.saveFileDialog.FileName = fname + '.' + this.saveFileDialog.DefaultExt;
			}
			if (this.saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			try
			{
				// The progress dialog opens inside the try, so the finally block closes it on
				// success, on a caught error and on the early returns.
				_ProgressDialogFormOutPutStart();
				// データ選択出力
				this._AS60Project.SelectionDataFromFile(_GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, this.saveFileDialog.FileName,
													this._CursorLN);
				// The output folder is stored and the config saved only after the write succeeds.
				AS60Config.Instance().AnalysisConfig.OutputContext
					= System.IO.Path.GetDirectoryName(this.saveFileDialog.FileName);
				AS60Config.Instance().SaveToXML();
			}
			catch(StoreDataException se)
			{
				// Only SaveError shows a message and clears the remembered file name. Other
				// StoreDataException codes leave this method silently.
				if( se.StoreException == StoreError.SaveError )
				{
					MessageBox.Show(CommonResource.SaveFileError, CommonResource.ErrorTitle,
							MessageBoxButtons.OK, MessageBoxIcon.Hand);
					this.saveFileDialog.FileName = "";
					return;
				}
			}
			catch
			{
				// Any other exception gets the same save-error message and clears the file name.
				MessageBox.Show(CommonResource.SaveFileError, CommonResource.ErrorTitle,
							MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.saveFileDialog.FileName = "";
				return;
			}
			finally
			{
				_ProgressDialogFormOutPutEnd();
			}
		}
		#endregion
			
		#region ■ カーソル表示 ■
		/// <summary>
		/// オクターブグラフのカーソル行を表示する
		/// </summary>
		private void DrawOctaveGraphCursor()
		{
			// 情報表示
			DrawGraphCursor();

			// 系列をクリア
			this.tChartCursorOct.Chart.Series.Clear();

			// 表示範囲を固定する
			tChartCursorOct.Chart.Axes.Left.Automatic = false;
			// All four axes are fixed so the scale set by SetOctaveGraphScale is not recomputed
			// from the data.
			tChartCursorOct.Chart.Axes.Bottom.Automatic = false;
			tChartCursorOct.Chart.Axes.Right.Automatic = false;
			tChartCursorOct.Chart.Axes.Top.Automatic = false;

			this.SetOctaveGraphScale(this.tChartCursorOct, this._CursorScale);

			tChartCursorOct.Chart.Axes.Bottom.Minimum = 0;
			// The band count is the length of the 80 Hz X list unless the config selects
			// Range160Hz. The X axis then runs from 0 to count - 1, one slot per band.
			int maxcount = CommonConst.Oct3_VX55RTList80Hz_X.Length;
			if (AS60Config.Instance().AnalysisConfig.VX55RTBandRange == VX55RTBandRange.Range160Hz)
			{
				maxcount = CommonConst.Oct3_VX55RTList_X.Length;
			}
			tChartCursorOct.Chart.Axes.Bottom.Maximum = maxcount - 1;

			// オクターブ表示用
			this.tChartCursorOct.Axes.Bottom.Labels.Items.Clear();
			AxisLabelItem	label;
			Dictionary<int,string> work;

			// ラベル用に表示文字列を作成しておく
			work = AnalysisConstVX55RT.GetOctaveLabel();
			// Each band label is placed at its integer X position from GetOctaveLabel in an
			// 8-point Courier New font.
			foreach (KeyValuePair<int, String> pair in work) 
			{
				label = this.tChartCursorOct.Axes.Bottom.Labels.Items.Add(pair.Key, pair.Value);
				label.Font.Name = @"Courier New";
				label.Font.Size = 8;
				label.Font.SizeFloat = 8.0f;
			}
			// The FastLine's colour has alpha 0, so it is drawn fully transparent.
			FastLine	LineSeries = new FastLine(this.tChartCursorOct.Chart);
			LineSeries.Color = Color.FromArgb(0, Color.Red);
			LineSeries.DefaultNullValue = float.MinValue;
			LineSeries.Active = true;
			LineSeries.Title = "";

			try
			{
				// The cursor data are looked up in the CutDown block now visible. A null result
				// leaves the chart with axes and labels but no data series.
				AS60ConversionItem	CursorInfo = this._AS60Project.CursorLocation(this._GraphIndex, this._VisibleCutDownType, this._CursorPos, false);
				if (CursorInfo == null)
				{
					return;
				}
				// Lp always plots Lv values. For Leq the kind is mapped from the OctaveCursorKind
				// setting.
				DataKind			dk			  = DataKind.Lv;
				int					CursorIndex;
				if (this._AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
				{
					dk		= CommonConst.dictDataDispKind[this._AS60Project[_GraphIndex].Analysis.OctaveCursorKind];
				}
				// Three passes, one per axis: 0 is X, 1 is Y, and 2 or any other value is Z.
				CursorIndex   = 3;
				VibrationChannel disp = VibrationChannel.Non;
				DataAdditionKind[] dakList;
                // Repainting is suspended while the series are built. The finally block turns it
                // back on even after an exception or the early return.
                tChartCursorOct.Chart.AutoRepaint = false;
				// チャンネル毎に系列を追加する
				for (int ch = 0; ch < CursorIndex; ch++) 
				{
					Color color;
					String legentd;
					switch(ch)
					{
						case 0:
							// A Band_Frequency of "Lva" selects the Lva colour and legend for the
							// axis; any other value selects Lv.
							if (this._AS60Project[_GraphIndex].Data.InformationData.Band_Frequency == @"Lva")
							{
								color   = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaX;
								legentd = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Lv.X_Lva);
							}
							else
							{
								color   = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
								legentd = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Lv.X_Lv);
							}
							disp    = VibrationChannel.X;
							dakList = CommonConst.Oct3_VX55RTList_X;
							break;
						case 1:
							if (this._AS60Project[_GraphIndex].Data.InformationData.Band_Frequency == @"Lva")
							{
								color   = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaY;
								legentd = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Lv.Y_Lva);
							}
							else
							{
								color   = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvY;
								legentd = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Lv.Y_Lv);
							}
							disp    = VibrationChannel.Y;
							dakList = CommonConst.Oct3_VX55RTList_Y;
							break;
						case 2:
						default:
							if (this._AS60Project[_GraphIndex].Data.InformationData.Band_Frequency == @"Lva")
							{
								color   = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaZ;
								legentd = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Lv.Z_Lva);
							}
							else
							{
								color   = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvZ;
								legentd = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Lv.Z_Lv);
							}
							disp    = VibrationChannel.Z;
							dakList = CommonConst.Oct3_VX55RTList_Z;
							break;
					}
					// IsValidCh decides from OctaveCursorCh whether this axis gets a series at
					// all.
					if (this.IsValidCh(this.GraphIndex,disp,this._AS60Project[_GraphIndex].Analysis.OctaveCursorCh))
					{
						Line OctLine = new Line(tChartCursorOct.Chart);
                        OctLine.DefaultNullValue = float.MinValue;
						OctLine.LinePen.Width= 1;
						OctLine.Color = color;
						OctLine.Title = legentd;
						// The Line constructor attaches the series to the chart, so Count - 1 is
						// the series just created.
						int serieidx = this.tChartCursorOct.Series.Count -1;
						OctLine = (Line)this.tChartCursorOct.Series[serieidx];
						OctLine.Clear();
						// X values are left unordered while the points are added, then sorted
						// ascending below.
						OctLine.XValues.Order = ValueListOrder.None;
						OctLine.Pointer.Visible =true;
						int chnum = AS60ConversionInformation.VibrationChannelToIndex(disp);
						OctLine.Pointer.Style = CommonConst.octGraphStypes[chnum];
						this.AddLineSeries(this.tChartCursorOct, disp, this._AS60Project[_GraphIndex].Analysis.OctaveCursorCh, dakList,
										serieidx, OctLine, CursorInfo, dk, maxcount);
					}
				}
				// Sorting makes each series' X values ascending before repainting resumes.
				for (int idx = 0; idx < this.tChartCursorOct.Series.Count; idx++ )
				{
					Series pSeries =this.tChartCursorOct.Series[idx];
					pSeries.XValues.Order = ValueListOrder.Ascending;
					pSeries.XValues.Sort();
				}
			}
			catch
			{
			}
			finally
			{
				// Exceptions in the block above are swallowed. The chart may then show only part
				// of the series, but repainting is always restored.
				this.tChartCursorOct.Chart.AutoRepaint = true;
			}
		}

		/// <summary>
		/// Fills the given Line with maxCount points, X = band index and Y = the cursor value for
		/// dk and dakList[idx]. dakList must hold at least maxCount entries.
		/// </summary>
		private void AddLineSeries(TChart chart,VibrationChannel ch,VibrationChannel dispCh,  DataAdditionKind[] dakList, int SeriesIdx, Line LineSeries, AS60ConversionItem CursorInfo, DataKind dk, int maxCount)
		{
			// VibrationChannel is used as bit flags here. The channel must be valid on the logger
			// and included in dispCh; otherwise the series stays empty.
			if (this._AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch) && (dispCh & ch) == ch)
			{
				LineSeries = (Line)chart.Series[SeriesIdx];

				for (int idx=0; idx < maxCount; idx++)
				{
					// The series is re-fetched from the chart by index, so the LineSeries argument
					// passed in is replaced.
					LineSeries.Add(idx, CursorInfo.GetCalcItems(dk ,dakList[idx]));
				}
			}
		}

		/// <summary>
		/// カーソル行を表示する
		/// </summary>
		private void DrawGraphCursor()
		{
			// 系列をクリア
			this.tChartCursor.Chart.Series.Clear();
			// 表示範囲を固定する
			this.tChartCursor.Chart.Axes.Left.Automatic = false;
			this.tChartCursor.Chart.Axes.Bottom.Automatic = false;
			this.tChartCursor.Chart.Axes.Right.Automatic = false;
			this.tChartCursor.Chart.Axes.Top.Automatic = false;

			this.SetOctaveGraphScale(this.tChartCursor, this._CursorScale);

			// The X axis runs from -1 to 7, with labels only at 1 (Lva) and 5 (Lv). Bar positions
			// come from LvLvaListIndex.
			this.tChartCursor.Chart.Axes.Bottom.Minimum = -1;
			this.tChartCursor.Chart.Axes.Bottom.Maximum = 7;
			this.tChartCursor.Axes.Bottom.Labels.Items.Clear();
			AxisLabelItem	label = tChartCursor.Axes.Bottom.Labels.Items.Add(1, "Lva");
			label.Font.Name = @"Courier New";
			label.Font.Size = 8;
			label.Font.SizeFloat = 8.0f;
			label = tChartCursor.Axes.Bottom.Labels.Items.Add(5, "Lv");
			label.Font.Name = @"Courier New";
			label.Font.Size = 8;
			label.Font.SizeFloat = 8.0f;

			try
			{
				// The same cursor lookup as the octave chart. A null result returns before any bar
				// series is created.
				AS60ConversionItem	CursorInfo = this._AS60Project.CursorLocation(this._GraphIndex, this._VisibleCutDownType, this._CursorPos, false);
				if (CursorInfo == null)
				{
					return;
				}
				BarSize XorZ  = new BarSize(this.tChartCursor.Chart);
				XorZ.DefaultNullValue = float.MinValue;
				XorZ.BarWidthPercent = 80;
				XorZ.Marks.Visible = false;
				// An origin of double.MinValue makes each bar rise from below the visible scale.
				XorZ.Origin = double.MinValue;
				XorZ.MultiBar = MultiBars.None;
				// 色だけはイベントがあるので覚えておく
				Color       LineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
				VibrationChannel ch        = VibrationChannel.Non;
				// Each key fixes the bar's colour and axis, and its value gives the bar's X
				// position.
				foreach (KeyValuePair<DataAdditionKind, int> kvParam in AnalysisConstVX55RT.LvLvaListIndex)
				{
					switch(kvParam.Key)
					{
						case DataAdditionKind.Lvx:
							LineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
							ch        = VibrationChannel.X;
							break;
						case DataAdditionKind.Lvy:
							LineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvY;
							ch        = VibrationChannel.Y;
							break;
						case DataAdditionKind.Lvz:
							LineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvZ;
							ch        = VibrationChannel.Z;
							break;
						case DataAdditionKind.Lvax:
							LineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaX;
							ch        = VibrationChannel.X;
							break;
						case DataAdditionKind.Lvay:
							LineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaY;
							ch        = VibrationChannel.Y;
							break;
						case DataAdditionKind.Lvaz:
							LineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaZ;
							ch        = VibrationChannel.Z;
							break;
					}
					DataKind	dk	  = DataKind.Lv;
					if (this._AS60Project[_GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
					{
						dk		= CommonConst.dictDataDispKind[this._AS60Project[_GraphIndex].Analysis.OctaveCursorKind];
					}
					//-----Channel数追加
					if (this._AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch) && (this._AS60Project[_GraphIndex].Analysis.OctaveCursorCh & ch) == ch)
					{
						// Each bar carries its own colour, so X, Y, Z and Lv/Lva bars can differ
						// within one series.
						XorZ.Add(kvParam.Value, CursorInfo.GetCalcItems(dk, kvParam.Key), LineColor);
					}
				}
				// Every bar's size value is set to 1.
				for (int setDot = 0; setDot < XorZ.Count; setDot++)
				{
					XorZ.SizeValues[setDot] = 1;
				}

				CursorTool cursor;

				// When a tool exists, the first tool is treated as a CursorTool and bound to the
				// bar series.
				if (this.tChartCursor.Tools.Count > 0)
				{
					// 表示点カーソル
					cursor = (CursorTool)this.tChartCursor.Tools[0];
					cursor.Series = this.tChartCursor.Series[0];
					// _CursorControl is true only while SetGraphCursor runs.
					_CursorControl = true;
					this.SetGraphCursor();
					_CursorControl = false;
				}
			}
			catch
			{
			}
		}
		#endregion
	}
}
