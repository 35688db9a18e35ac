/*
 * Carries out the octave-band graph's range selection, context-menu commands and cursor spectrum
 * drawing, on the entry at _GraphIndex in the shared _AS60Project. Range edits pass through
 * DateTimeRangeCheck or SelectTimeZoom before SetRangeDateTime stores them, and the Mark and
 * calc-range shapes on tChartGraph draw the selection and the calculated span. SelectGraphSeries
 * picks a cut-down tier from the selected span and shows only that tier's block of series. Menu
 * actions for invalid areas, user markers and calculation act locally and then raise
 * OnGraphSyncProc so that linked graphs can follow. CalcCopy and OutputValue export results to the
 * clipboard or to a file, and DrawOctaveGraphCursor rebuilds tChartCursor as bars for the spectrum
 * at _CursorPos.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Steema.TeeChart.Styles;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Analysis.Properties;
using System.IO;

namespace Drameza.ELVERIX.AS60.Analysis
{
	/// <summary>
	/// 1/1, 1/3オクターブバンド分析-演算子（グラフ）
	/// </summary>
	public partial class GraphOctave : GraphBase
	{
		/// <summary>
		/// 範囲設定初期状態
		/// </summary>
		/// <param name="cursor"></param>
		private void ClearSelectShape(Steema.TeeChart.Tools.CursorTool cursor)
		{
			// Both shapes in this file are drawn as two points at fixed y values of -1000 and
			// 1000, so only their x positions carry meaning. Here both points sit at the cursor's
			// x, which collapses the Mark shape to a single vertical line where a new drag begins.
			Steema.TeeChart.Styles.Shape selectShape = (Steema.TeeChart.Styles.Shape)tChartGraph.Chart[(int)GraphSeriesIndex.Mark];
			selectShape.Clear();
			selectShape.Add(cursor.XValue, -1000d);
			selectShape.Add(cursor.XValue, 1000d);
			// Both selection fields are reset from the project's ReviewSelectStartDate, so the
			// local selection has zero width until a drag widens it.
			_SelectRangeStart = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
			_SelectRangeEnd = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
		}

		/// <summary>
		/// 範囲設定描画
		/// </summary>
		private void DrawSelectRange()
		{
			// Redraws the Mark shape from the local _SelectRangeStart/_SelectRangeEnd fields. The
			// start point goes in first at y -1000 and the end point at y 1000, in whatever order
			// the fields hold. SetCtrlSelectRange then brings the controls in line with the
			// redrawn shape.
			Steema.TeeChart.Styles.Shape selectShape = (Steema.TeeChart.Styles.Shape)tChartGraph.Chart[(int)GraphSeriesIndex.Mark];
			selectShape.Clear();
			selectShape.Add(_SelectRangeStart, -1000d);
			selectShape.Add(_SelectRangeEnd, 1000d);
			SetCtrlSelectRange();
		}

		/// <summary>
		/// 演算設定描画
		/// </summary>
		private void DrawCalcRange()
		{
			// The calc-range shape shows the span of the last calculation, read from
			// _AnalysisiStatisticsData. It is separate from the pending selection held in the Mark
			// shape.
			Steema.TeeChart.Styles.Shape calcShape = (Steema.TeeChart.Styles.Shape)tChartGraph.Chart[AnalysisConstRT.GraphCalcRange];
			calcShape.Clear();
			calcShape.Add(_AnalysisiStatisticsData.SelectStartDate, -1000d);
			calcShape.Add(_AnalysisiStatisticsData.SelectEndDate, 1000d);
		}

		/// <summary>
		/// 時刻範囲変更時の下限値チェック
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		private void dateTimePickerRangeChange(DateTimePicker start, DateTimePicker end)
		{
			// The picker values are copied into locals because DateTimeRangeCheck corrects them by
			// ref. The pickers themselves are not written back here.
			DateTime selectStart = start.Value;
			DateTime selectEnd = end.Value;

			//日付範囲チェック
			DateTimeRangeCheck(ref selectStart, ref selectEnd);

			// Only the corrected span reaches SetRangeDateTime, so a reversed or too-short picker
			// entry never gets stored as it stands.
			SetRangeDateTime(selectStart, selectEnd);
		}

		/// <summary>
		/// 日付範囲チェック
		/// </summary>
		/// <param name="start">開始日</param>
		/// <param name="end">終了日</param>
		private void DateTimeRangeCheck(ref DateTime start, ref DateTime end)
		{
			//逆転しているかチェック
			if (start > end)
			{ 
				// The bounds are swapped before clamping so that the comparisons against
				// ReviewStartDate and ReviewEndDate below test the correct end.
				DateTime swapDate;
				swapDate = start;
				start = end;
				end = swapDate;
			}

			//データ範囲チェック
			if (start < _AS60Project[_GraphIndex].Analysis.ReviewStartDate)
			{
				// Each bound is clamped to the reviewed data span, for example a start earlier
				// than ReviewStartDate becomes ReviewStartDate.
				start = _AS60Project[_GraphIndex].Analysis.ReviewStartDate;
			}
			if (end > _AS60Project[_GraphIndex].Analysis.ReviewEndDate)
			{
				end = _AS60Project[_GraphIndex].Analysis.ReviewEndDate;
			}

			//最小値範囲チェック
			if ((end - start).TotalSeconds < _AS60Project[_GraphIndex].MinimumRange)
			{
				// A span shorter than MinimumRange seconds is widened by moving the end, never the
				// start. For example, start 10:00:00, end 10:00:03 and MinimumRange 10 give an end
				// of 10:00:10. This step runs after the clamping, so the widened end is not
				// compared against ReviewEndDate again.
				end = start.AddSeconds(_AS60Project[_GraphIndex].MinimumRange);
			}
		}

		/// <summary>
		/// グラフ処理選択
		/// </summary>
		/// <returns></returns>
		private GraphProc SelectGraphProc()
		{
			// Lp mode maps to GraphProcOctaveAuto1 and Leq mode to GraphProcOctaveAuto2. Any other
			// mode returns null, and the callers in this file dereference the result directly.
			GraphProc graphProc = null;

			switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
			{
				case StoreMeasurementMode.Lp: graphProc = new GraphProcOctaveAuto1(); break;
				case StoreMeasurementMode.Leq: graphProc = new GraphProcOctaveAuto2(); break;
			}
			return graphProc;
		}

		/// <summary>
		/// グラフ系列選択
		/// </summary>
		private void SelectGraphSeries()
		{
			TimeSpan selectSpan;
			// The tier is chosen from the length of the project's review selection, not from the
			// local _SelectRange fields.
			selectSpan = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate - _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;

			//Data1処理
			if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData1LimitMinute(selectSpan, tChartGraph.Series[(int)GraphSeriesIndex.Octave].Count))
			{
				_VisibleCutDownType = CutDownType.CutDown1;
				GraphSeriesVisible(CutDownType.CutDown1, true);
				GraphSeriesVisible(CutDownType.CutDown2, false);
				GraphSeriesVisible(CutDownType.CutDown3, false);
				GraphSeriesVisible(CutDownType.CutDown4, false);
				return;
			}

			if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData2LimitMinute(selectSpan))
			{
				// _VisibleCutDownType is stored before drawing because DrawOctaveGraphCursor later
				// reads it to fetch cursor data from the same tier.
				_VisibleCutDownType = CutDownType.CutDown2;
				switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
				{
					case StoreMeasurementMode.Lp:
						SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project, _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
							_AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate, _GraphIndex, CutDownType.CutDown2);
						break;
					case StoreMeasurementMode.Leq:
						// The Leq overload also passes TimeLevelKind. If the measurement mode is
						// neither Lp nor Leq, nothing is redrawn, but the visibility switch below
						// still runs.
						SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project, _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
							_AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate, _GraphIndex, CutDownType.CutDown2, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
						break;
				}
				GraphSeriesVisible(CutDownType.CutDown1, false);
				GraphSeriesVisible(CutDownType.CutDown2, true);
				GraphSeriesVisible(CutDownType.CutDown3, false);
				GraphSeriesVisible(CutDownType.CutDown4, false);
				return;
			}

			if (_AS60Project[_GraphIndex].Data.InformationData.CheckCutData3LimitMinute(selectSpan))
			{
				_VisibleCutDownType = CutDownType.CutDown3;
				switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
				{
					case StoreMeasurementMode.Lp:
						SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project, _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
							_AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate, _GraphIndex, CutDownType.CutDown3);
						break;
					case StoreMeasurementMode.Leq:
						SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project, _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
							_AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate, _GraphIndex, CutDownType.CutDown3, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
						break;
				}
				GraphSeriesVisible(CutDownType.CutDown1, false);
				GraphSeriesVisible(CutDownType.CutDown2, false);
				GraphSeriesVisible(CutDownType.CutDown3, true);
				GraphSeriesVisible(CutDownType.CutDown4, false);
				return;
			}

			// Any span that passes none of the three checks falls through to CutDown4, so exactly
			// one tier is always left visible.
			_VisibleCutDownType = CutDownType.CutDown4;
			switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
			{
				case StoreMeasurementMode.Lp:
					SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project, _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
						_AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate, _GraphIndex, CutDownType.CutDown4);
					break;
				case StoreMeasurementMode.Leq:
					SelectGraphProc().DrawCutDown(tChartGraph, _AS60Project, _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate,
						_AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate, _GraphIndex, CutDownType.CutDown4, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
					break;
			}
			GraphSeriesVisible(CutDownType.CutDown1, false);
			GraphSeriesVisible(CutDownType.CutDown2, false);
			GraphSeriesVisible(CutDownType.CutDown3, false);
			GraphSeriesVisible(CutDownType.CutDown4, true);
		}

		/// <summary>
		/// グラフの系列を表示
		/// </summary>
		/// <param name="type"></param>
		/// <param name="value"></param>
		private void GraphSeriesVisible(CutDownType type, Boolean value)
		{
			// Each cut-down type owns a contiguous block of ValuePlotMAX series, starting at type
			// times ValuePlotMAX. For example, a type value of 2 covers series 2×ValuePlotMAX
			// through 3×ValuePlotMAX−1.
			for (Int32 line = (Int32)type * (int)ValueCount.ValuePlotMAX; line < (Int32)type * (int)ValueCount.ValuePlotMAX + (int)ValueCount.ValuePlotMAX; line++)
			{
				// line % ValuePlotMAX is the slot within the block. Slots with no matching row in
				// listViewDisp are always hidden, even when value is true.
				if (line % (int)ValueCount.ValuePlotMAX >= listViewDisp.Items.Count)
				{
					tChartGraph.Series[line].Visible = false;
				}
				else
				{
					// A slot that has a row is visible only when the tier is being shown and its
					// CalcItem flag is set. Hiding a tier therefore forces every series in it off.
					tChartGraph.Series[line].Visible = value && _AS60Project[_GraphIndex].Analysis.CalcItem[line % (int)ValueCount.ValuePlotMAX];
				}
			}
		}

		/// <summary>
		/// 選択位置の判定
		/// </summary>
		/// <param name="shape">グラフ</param>
		/// <param name="e">マウスイベント引数</param>
		/// <returns>選択位置</returns>
		private GraphSelectType CheckSelectType(Steema.TeeChart.Styles.Shape shape, MouseEventArgs e)
		{
			// These are 5-pixel hit bands just inside each edge of the shape. With the edges at
			// pixels 100 and 300, X from 295 to 300 gives Right and X from 100 to 105 gives Left.
			int xPixelMin = 5 + tChartGraph.Chart[(int)GraphSeriesIndex.Octave].CalcXPosValue(shape.MinXValue());
			int xPixelMax = -5 + tChartGraph.Chart[(int)GraphSeriesIndex.Octave].CalcXPosValue(shape.MaxXValue());

			// Right is tested first. When the shape is narrower than 10 pixels the two bands
			// overlap, and a click in the overlap reports Right.
			if (e.X >= xPixelMax && e.X <= tChartGraph.Chart[(int)GraphSeriesIndex.Octave].CalcXPosValue(shape.MaxXValue()))
			{
				return GraphSelectType.Right;
			}
			else if (e.X <= xPixelMin && e.X >= tChartGraph.Chart[(int)GraphSeriesIndex.Octave].CalcXPosValue(shape.MinXValue()))
			{
				return GraphSelectType.Left;
			}

			// Ohter covers any press outside both edge bands, including presses inside the range
			// itself.
			return GraphSelectType.Ohter;
		}

		/// <summary>
		/// 無効範囲 メニュー Off
		/// </summary>
		private void SelectTimeEnable()
		{
			// InvalidAreaControl changes this graph first. The sync event then forwards the change
			// with the project's Sync setting, and the same pattern repeats for the marker and
			// calc actions below.
			InvalidAreaControl(false);
			if (this.OnGraphSyncProc != null)
			{
				OnGraphSyncProc(_GraphIndex, SyncProcType.InvalidAreaOff, _AS60Project[_GraphIndex].Analysis.Sync, true);
			}
		}

		/// <summary>
		/// 無効範囲 メニュー On
		/// </summary>
		private void SelectTimeInvalid()
		{
			InvalidAreaControl(true);
			if (this.OnGraphSyncProc != null)
			{
				OnGraphSyncProc(_GraphIndex, SyncProcType.InvalidAreaOn, _AS60Project[_GraphIndex].Analysis.Sync, true);
			}
		}

		/// <summary>
		/// 範囲設定
		/// </summary>
		private void SelectTimeZoom()
		{
			// A drag can end to the left of where it began, so the fields are put back into
			// start-before-end order before use.
			if (_SelectRangeStart > _SelectRangeEnd)
			{
				DateTime buff = _SelectRangeStart;
				_SelectRangeStart = _SelectRangeEnd;
				_SelectRangeEnd = buff;
			}

			TimeSpan ts;
			ts = _SelectRangeEnd - _SelectRangeStart;
			// Unlike DateTimeRangeCheck, a span that is too short is rejected with a message
			// rather than widened, and the existing range stays unchanged.
			if (ts.TotalSeconds < _AS60Project[_GraphIndex].MinimumRange)
			{
				MessageBox.Show(Resources.GraphOwner_RangeErrMsg, CommonResource.ErrorTitle);
				return;
			}

			// These steps run only after validation passes. SetRangeDateTime stores the range,
			// ClearCursor resets the cursor, and SetCtrlSelectRange updates the controls.
			SelectRangeChanged();
			SetRangeDateTime(_SelectRangeStart, _SelectRangeEnd);
			ClearCursor();

			//選択範囲の設定
			SetCtrlSelectRange();

			if (OnOverviewSelectRangeChanged != null)
			{
				// The overview receives the project's ReviewSelectStartDate and
				// ReviewSelectEndDate as they stand after the calls above, not the local fields.
				OnOverviewSelectRangeChanged(_GraphIndex, _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate, _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate);
			}
		}

		/// <summary>
		/// ユーザーマーカー On
		/// </summary>
		private void SelectTimeCreateUserMarker()
		{
			UserMarkerControl(true);

			if (OnGraphSyncProc != null)
			{
				OnGraphSyncProc(_GraphIndex, SyncProcType.MarkerOn, _AS60Project[_GraphIndex].Analysis.Sync, true);
			}
		}

		/// <summary>
		///  ユーザーマーカー Off
		/// </summary>
		private void SelectTimeDeleteUserMarker()
		{
			UserMarkerControl(false);

			if (OnGraphSyncProc != null)
			{
				OnGraphSyncProc(_GraphIndex, SyncProcType.MarkerOff, _AS60Project[_GraphIndex].Analysis.Sync, true);
			}
		}

		/// <summary>
		/// 演算
		/// </summary>
		private void SelectTimeCalc()
		{
			//演算処理
			Calc();

			if (OnGraphSyncProc != null)
			{
				OnGraphSyncProc(_GraphIndex, SyncProcType.Calc, _AS60Project[_GraphIndex].Analysis.Sync, true);
			}
		}

		/// <summary>
		/// 演算結果をコピー
		/// </summary>
		private void CalcCopy()
		{
			String treamString;
			List<String> copyData = new List<String>();
			// The 10 ms cycle flag is passed to LongTimeToString2 below to format the start and
			// end times.
			Boolean isLp10ms = _AS60Project[GraphIndex].Data.InformationData.IsLp10msCycle();

			// Nothing is copied until a calculation has run, and the clipboard is then left as it
			// was.
			if (_CalcAlready == false)
			{
				return;
			}

			// The output is a tab-separated block: the graph name, the start and end date and time
			// rows, a blank line, the value rows, and then the flag rows.
			copyData.Add(StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex));
			treamString = Resources.GraphOwner_CalcStartDate + '\t' + StringAdapter.DateToString(_AnalysisiStatisticsData.SelectStartDate);
			copyData.Add(treamString);

			treamString = Resources.GraphOwner_CalcStartTime + '\t' + StringAdapter.LongTimeToString2(_AnalysisiStatisticsData.SelectStartDate, isLp10ms);
			copyData.Add(treamString);

			treamString = Resources.GraphOwner_CalcEndDate + '\t' + StringAdapter.DateToString(_AnalysisiStatisticsData.SelectEndDate);
			copyData.Add(treamString);

			treamString = Resources.GraphOwner_CalcEndTime + '\t' + StringAdapter.LongTimeToString2(_AnalysisiStatisticsData.SelectEndDate, isLp10ms);
			copyData.Add(treamString);

			copyData.Add("");

			for (Int32 index = 0; index < _SortItemListCalc.FirstList.Count; index++)
			{
				// The data kind for each row comes from the project's OctaveCalculationKind
				// combined with that row's Octave entry. Each row's value text is produced by the
				// graph proc chosen for the current mode.
				DataKind kind = GetDataKindIndexLeq(
					_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.FirstList[index].Octave);

				treamString = StringAdapterDataKind.DataKindToOutputStr(kind, _SortItemListCalc.FirstList[index].Octave, _CalcLN) + '\t'
					+ SelectGraphProc().CursorValueToString(_SortItemListCalc.FirstList[index].Value);
				copyData.Add(treamString);
			}

			for (Int32 index = 0; index < _SortItemListCalc.Oct1List.Count; index++)
			{
				DataKind kind = GetDataKindIndexLeq(
					_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Oct1List[index].Octave);
				// The header row for a group is written only when the group has at least one
				// entry. Its kind text is taken from the first entry, so an empty list adds no
				// header.
				if (index == 0)
				{	
					treamString = "oct." + '\t' + StringAdapter.DataKindString2(kind,_CalcLN);
					copyData.Add(treamString);
				}

				treamString = StringAdapterDataKind.DataKindToOutputStr(kind, _SortItemListCalc.Oct1List[index].Octave, _CalcLN) + '\t'
					+ SelectGraphProc().CursorValueToString(_SortItemListCalc.Oct1List[index].Value);
				copyData.Add(treamString);
			}

			for (Int32 index = 0; index < _SortItemListCalc.Oct3List.Count; index++)
			{
				DataKind kind = GetDataKindIndexLeq(
					_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Oct3List[index].Octave);
				if (index == 0)
				{
					treamString = "1/3 oct." + '\t' + StringAdapter.DataKindString2(kind, _CalcLN);
					copyData.Add(treamString);
				}

				treamString = StringAdapterDataKind.DataKindToOutputStr(kind, _SortItemListCalc.Oct3List[index].Octave, _CalcLN) + '\t'
					+ SelectGraphProc().CursorValueToString(_SortItemListCalc.Oct3List[index].Value);
				copyData.Add(treamString);
			}

			for (Int32 index = 0; index < _SortItemListCalc.LastList.Count; index++)
			{
				DataKind kind = GetDataKindIndexLeq(
					_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.LastList[index].Octave);

				treamString = StringAdapterDataKind.DataKindToOutputStr(kind, _SortItemListCalc.LastList[index].Octave, _CalcLN) + '\t'
					+ SelectGraphProc().CursorValueToString(_SortItemListCalc.LastList[index].Value);
				copyData.Add(treamString);
			}

			//無効
			treamString = Resources.GraphOwner_Invalid + '\t';
			// The invalid, over and under flags are each read from element 0 of the statistics
			// data and printed as the ON or OFF resource text.
			if (_AnalysisiStatisticsData[0].InvalidData)
			{
				treamString = treamString + Resources.GraphOwner_ON;
			}
			else
			{
				treamString = treamString + Resources.GraphOwner_OFF;
			}
			copyData.Add(treamString);

			//オーバー
			treamString = Resources.GraphOwner_CalcOver + '\t';
			if (_AnalysisiStatisticsData[0].OverCalcData)
			{
				treamString = treamString + Resources.GraphOwner_ON;
			}
			else
			{
				treamString = treamString + Resources.GraphOwner_OFF;
			}
			copyData.Add(treamString);

			//アンダー
			treamString = Resources.GraphOwner_CalcUnder + '\t';
			if (_AnalysisiStatisticsData[0].UnderCalcData)
			{
				treamString = treamString + Resources.GraphOwner_ON;
			}
			else
			{
				treamString = treamString + Resources.GraphOwner_OFF;
			}
			copyData.Add(treamString);

			treamString = "";
			StringBuilder sb = new StringBuilder();
			// Lines are joined with CRLF placed between entries, so the text has no trailing line
			// break.
			for (Int32 index = 0; index < copyData.Count; index++)
			{
				if (index != 0)
				{
					sb.Append("\r\n");
				}
				sb.Append(copyData[index]);
			}
			treamString = sb.ToString();

			// The clipboard is written only once the full text is built, so nothing partial is
			// left behind if the build fails.
			Clipboard.SetText(treamString);
		}

		/// <summary>
		/// 出力
		/// </summary>
		private void OutputValue()
		{
			// The dialog starts in the last directory that was saved successfully, and the filter
			// and extension follow the configured BreakWord setting.
			saveFileDialog.InitialDirectory = AS60Config.Instance().AnalysisConfig.OutputContext;

			if (AS60Config.Instance().CommonConfig.BreakWord == BreakWord.Csv)
			{
				saveFileDialog.Filter = Resources.GraphOwner_TextoutCsv;
				saveFileDialog.DefaultExt = ".csv";
			}
			else
			{
				saveFileDialog.Filter = Resources.GraphOwner_TextoutTsv;
				saveFileDialog.DefaultExt = ".tsv";
			}

			// A name kept from an earlier save is rebuilt from its base name and the current
			// DefaultExt, so switching between CSV and TSV changes the suggested extension.
			if (String.IsNullOrEmpty(saveFileDialog.FileName) == false)
			{
				String fileName = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
				saveFileDialog.FileName = fileName + "." + saveFileDialog.DefaultExt;
			}

			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			try
			{
				_ProgressDialogFormOutPutStart();
				// The export covers the local selection fields and passes the cursor's _CursorLN.
				// The directory and config are saved only when this call returns without throwing.
				_AS60Project.SelectionDataFromFile(_GraphIndex, _SelectRangeStart, _SelectRangeEnd,
					saveFileDialog.FileName, _CursorLN);
				AS60Config.Instance().AnalysisConfig.OutputContext = Path.GetDirectoryName(saveFileDialog.FileName);
				AS60Config.Instance().SaveToXML();
			}
			catch (StoreDataException sde)
			{
				// Only StoreError.SaveError shows a message. Any other StoreDataException code is
				// caught without a message and keeps the file name.
				if (sde.StoreException == StoreError.SaveError)
				{
					System.Windows.Forms.MessageBox.Show(CommonResource.SaveFileError, CommonResource.ErrorTitle,
																						MessageBoxButtons.OK, MessageBoxIcon.Error);
					saveFileDialog.FileName = String.Empty;
				}
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show(CommonResource.SaveFileError, CommonResource.ErrorTitle,
																						MessageBoxButtons.OK, MessageBoxIcon.Error);
				// The file name is cleared after a reported failure, so the next dialog opens
				// without a suggested name.
				saveFileDialog.FileName = String.Empty;
			}
			finally
			{
				// The progress dialog is closed in finally, so it is closed whether the export
				// succeeds or throws.
				_ProgressDialogFormOutPutEnd();
			}
		}

		/// <summary>
		/// カーソルグラフの作成
		/// </summary>
		private void DrawOctaveGraphCursor()
		{
			Dictionary<int, string> labellist = null;
			DataAdditionKind[] oct1list = null;
			DataAdditionKind[] oct3list = null;
			Dictionary<DataAdditionKind, int> oct1listii = null;
			Dictionary<DataAdditionKind, int> oct3listii = null;
			Dictionary<DataAdditionKind, Boolean> oct3listCenter = null;

			// All cursor series are removed first. The first bar series created below therefore
			// becomes Series[0], which receives the main, sub and POA bars later.
			tChartCursor.Chart.Series.Clear();

			//目盛りのスケールの固定
			tChartCursor.Chart.Axes.Left.Automatic = false;
			// The axes are fixed rather than automatic so that the band positions line up with the
			// label positions set below.
			tChartCursor.Chart.Axes.Bottom.Automatic = false;
			tChartCursor.Chart.Axes.Right.Automatic = false;
			tChartCursor.Chart.Axes.Top.Automatic = false;

			SetOctaveGraphScale(tChartCursor, _CursorScale);

			tChartCursor.Axes.Right.Minimum = 0d;
			tChartCursor.Axes.Right.Maximum = 100d;

			// The bottom-axis span and the band tables come from the machine type or the display
			// octave range. For SXA1RT the axis runs from -1 to 55. With an OctaveRange outside
			// the three cases the tables stay null, and the label loop then throws before the try
			// block.
			if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
			{
				tChartCursor.Axes.Bottom.Minimum = -1d;
				tChartCursor.Axes.Bottom.Maximum = 55d;
				labellist = AnalysisConstRT.OctaveLabelSXA1;
				oct1list = AnalysisConstRT.Octave1_SXA1List;
				oct3list = AnalysisConstRT.Octave3_SXA1List;
				oct1listii = AnalysisConstRT.Octave1_SXA1ListIndex;
				oct3listii = AnalysisConstRT.Octave3_SXA1ListIndex;
				oct3listCenter = AnalysisConstRT.Octave3_SXA1Center;
			}
			else
			{
				switch (_AS60Project[_GraphIndex].Analysis.OctaveRange)
				{
					case DisplayOctaveRange.Low:
						tChartCursor.Axes.Bottom.Minimum = -1d;
						tChartCursor.Axes.Bottom.Maximum = 36d;
						labellist = AnalysisConstRT.OctaveLabelLow;
						oct1list = AnalysisConstRT.Octave1_LowList;
						oct3list = AnalysisConstRT.Octave3_LowList;
						oct1listii = AnalysisConstRT.Octave1_LowListIndex;
						oct3listii = AnalysisConstRT.Octave3_LowListIndex;
						oct3listCenter = AnalysisConstRT.Octave3_LowCenter;
						break;
					case DisplayOctaveRange.Mid:
						tChartCursor.Axes.Bottom.Minimum = -1d;
						tChartCursor.Axes.Bottom.Maximum = 39d;
						labellist = AnalysisConstRT.OctaveLabelMid;
						oct1list = AnalysisConstRT.Octave1_MidList;
						oct3list = AnalysisConstRT.Octave3_MidList;
						oct1listii = AnalysisConstRT.Octave1_MidListIndex;
						oct3listii = AnalysisConstRT.Octave3_MidListIndex;
						oct3listCenter = AnalysisConstRT.Octave3_MidCenter;
						break;
					case DisplayOctaveRange.All:
						tChartCursor.Axes.Bottom.Minimum = -1d;
						tChartCursor.Axes.Bottom.Maximum = 51d;
						labellist = AnalysisConstRT.OctaveLabelAll;
						oct1list = AnalysisConstRT.Octave1_AllList;
						oct3list = AnalysisConstRT.Octave3_AllList;
						oct1listii = AnalysisConstRT.Octave1_AllListIndex;
						oct3listii = AnalysisConstRT.Octave3_AllListIndex;
						oct3listCenter = AnalysisConstRT.Octave3_AllCenter;
						break;
				}
			}

			//前回値の削除
			tChartCursor.Axes.Bottom.Labels.Items.Clear();

			//メインラベル
			Steema.TeeChart.AxisLabelItem newItem =
				tChartCursor.Axes.Bottom.Labels.Items.Add(2, _AS60Project[_GraphIndex].Data.InformationData.AttributeFreq);
			newItem.Font.Name = "Courier New";
			newItem.Font.Size = 8;
			newItem.Font.SizeFloat = 8f;

			foreach (KeyValuePair<int, string> item in labellist)
			{
				newItem = tChartCursor.Axes.Bottom.Labels.Items.Add(item.Key, item.Value);
				newItem.Font.Name = "Courier New";
				newItem.Font.Size = 8;
				newItem.Font.SizeFloat = 8f;
			}

			//カーソルオクターブデータ
			try
			{
				// Cursor data comes from the cut-down tier currently visible, at _CursorPos. With
				// no data the method returns after the axes and labels are set but before any bars
				// are drawn.
				AS60ConversionItem buff = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
				if (buff == null)
				{
					return; 
				}

				//付加データ：Sub
				if (buff.IsValid(DataAdditionKind.Sub))
				{
					// Sub and POA labels are added only when the data for them is valid. They sit
					// at x 0 and x 4 on either side of the main bar at x 2.
					newItem = tChartCursor.Axes.Bottom.Labels.Items.Add(0, _AS60Project[_GraphIndex].Data.InformationData.Sub_Frequency);
					newItem.Font.Name = "Courier New";
					newItem.Font.Size = 8;
					newItem.Font.SizeFloat = 8f;
				}

				//付加データ：POA
				if (buff.IsValid(DataAdditionKind.POA))
				{
					newItem = tChartCursor.Axes.Bottom.Labels.Items.Add(4, "P");
					newItem.Font.Name = "Courier New";
					newItem.Font.Size = 8;
					newItem.Font.SizeFloat = 8f;
				}

				//主データ：Main
				DataKind dataKind = DataKind.NoData;

				System.Globalization.NumberFormatInfo cultureEnUS = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name, false).NumberFormat;
				cultureEnUS.NumberDecimalSeparator = ".";

				//1/1
				if (_AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct1 ||
					_AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.OctB)
				{
					Steema.TeeChart.BarSize barChart1 = new Steema.TeeChart.BarSize(tChartCursor.Chart);
					// Both band series use the same settings. Bars use a width of 80 percent with
					// marks hidden, and Double.MinValue as the origin.
					barChart1.DefaultNullValue = Single.MinValue;
					barChart1.BarWidthPercent = 80;
					barChart1.Marks.Visible = false;
					barChart1.Origin = Double.MinValue;
					barChart1.MultiBar = MultiBars.None;

					Color lineColor = ColorInfo.Instance().Oct1DefaultColor;

					for (Int32 index = 0; index < oct1list.Length; index++)
					{
						// Each band's kind comes from GetKindCursor, and its x position is looked
						// up in the index table for the active range. 1/1 bars get size 3.
						dataKind = GetKindCursor(oct1list[index]);
						barChart1.Add(oct1listii[oct1list[index]], buff.GetCalcItems(dataKind, oct1list[index]), lineColor);
					}
					for (Int32 index = 0; index < barChart1.Count; index++)
					{
						barChart1.SizeValues[index] = 3d;
					}
				}

				//1/3
				if (_AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct3 ||
					_AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.OctB)
				{
					Steema.TeeChart.BarSize barChart3 = new Steema.TeeChart.BarSize(tChartCursor.Chart);
					barChart3.DefaultNullValue = Single.MinValue;
					barChart3.BarWidthPercent = 80;
					barChart3.Marks.Visible = false;
					barChart3.Origin = Double.MinValue;
					barChart3.MultiBar = MultiBars.None;

					Color lineColor;

					for (Int32 index = 0; index < oct3list.Length; index++)
					{
						// 1/3 bands marked as center in the table take the center color, and all
						// other bands take the default color. These bars get size 1.
						lineColor = oct3listCenter[oct3list[index]] ? ColorInfo.Instance().Oct3CenterColor : ColorInfo.Instance().Oct3DefaultColor;

						dataKind = GetKindCursor(oct3list[index]);
						barChart3.Add(oct3listii[oct3list[index]], buff.GetCalcItems(dataKind, oct3list[index]), lineColor);
					}
					for (Int32 index = 0; index < barChart3.Count; index++)
					{
						barChart3.SizeValues[index] = 1d;
					}
				}

				DataAdditionKind dataAdd;

				Int32 itemNum = 0;
				//メインデータの追加
				dataAdd = DataAdditionKind.Main;
				dataKind = GetKindCursor(dataAdd);
				// Series[0] is the 1/1 series in Oct1 and OctB modes and the 1/3 series in Oct3
				// mode. It is cast to BarSize because it was created as one. If neither band block
				// ran, no series exists and the catch below ends the method.
				Steema.TeeChart.BarSize mainSeries = (Steema.TeeChart.BarSize)tChartCursor.Series[0];
				mainSeries.Add(2, buff.GetCalcItems(dataKind, dataAdd), ColorInfo.Instance().OctMainColor);
				itemNum++;

				//Subに有効データがあるとき
				if (buff.IsValid(DataAdditionKind.Sub))
				{
					dataAdd = DataAdditionKind.Sub;
					dataKind = GetKindCursor(dataAdd);
					mainSeries.Add(0, buff.GetCalcItems(dataKind, dataAdd), ColorInfo.Instance().OctSubColor);
					itemNum++;
				}

				//POAデータの追加
				if (buff.IsValid(DataAdditionKind.POA))
				{
					dataAdd = DataAdditionKind.POA;
					dataKind = GetKindCursor(dataAdd);
					mainSeries.Add(4, buff.GetCalcItems(dataKind, dataAdd), ColorInfo.Instance().OctPOAColor);
					itemNum++;
				}

				// itemNum counts the one to three extra bars just appended, so only those are
				// resized to 1. The band bars already in the series keep their sizes.
				for (Int32 index = mainSeries.Count - itemNum; index < mainSeries.Count; index++)
				{
					mainSeries.SizeValues[index] = 1d;
				}

				//1番目のデータをアクティブにする
				if (tChartCursor.Tools.Count > 0 && tChartCursor.Series.Count > 0)
				{
					// The cursor tool is attached to Series[0]. _CursorControl is true only while
					// SetGraphCursor runs.
					Steema.TeeChart.Tools.CursorTool cursor = (Steema.TeeChart.Tools.CursorTool)tChartCursor.Tools[CursorToolIndex];
					cursor.Series = tChartCursor.Series[0];
					_CursorControl = true;
					SetGraphCursor();
					_CursorControl = false;
				}
			}
			catch
			{
				// Any failure while building the cursor graph ends the method silently, leaving
				// whatever series were added up to that point.
				return;
			}
		}

		/// <summary>
		/// データバンクで使うデータを返す
		/// </summary>
		/// <param name="kind"></param>
		private DataKind GetKindCursor(DataAdditionKind kind)
		{
			// In Lp mode the kind depends only on the addition kind. In Leq mode it also depends
			// on OctaveCursorKind. Any other mode yields NoData.
			switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
			{
				case StoreMeasurementMode.Lp:
					return GetDataKindIndexLp(kind);
				case StoreMeasurementMode.Leq:
					return GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCursorKind, kind);
				default:
					return DataKind.NoData;
			}
		}
	}
}
