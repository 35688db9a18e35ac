/*
 * Draws the calculation bar chart (tChartCalc) and its 1/3-octave line chart (tChartCalcOct),
 * fills the calculation list view, and reacts to cursor moves on the cursor and calculation
 * charts. DrawCalcInfo rebuilds the 1/3-octave chart first through DrawCalcBandInfo. Once
 * _CalcAlready is set, it fills _SortItemListCalc through SetCalcList, which renders it through
 * DrawCalcList, and plots values from _AnalysisiStatisticsData[0]. The cursor handlers round the
 * cursor position to an index, map it to a DataAdditionKind kept in _SelectCursorOctave or
 * _SelectCursorOctaveCalc, and then sync the list selection, the cursor tools and the highlighted
 * series. The flags _CursorControl and _CursorControlCalc make the handlers return at once while
 * code is moving cursors itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.Analysis.Properties;
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace Drameza.ELVERIX.AS60.Analysis {
	/// <summary>
	///VX-55,RTのグラフ出力クラス
	///</summary>
	public partial class GraphVX55RT : GraphBase {

		/// <summary>
		/// 演算グラフ表示
		/// </summary>
		private void DrawCalcInfo() {
			// Call Common
			DrawCalcBandInfo();

			// Series are cleared so each redraw rebuilds the chart rather than stacking series,
			// and automatic axes are turned off so the fixed ranges set below are kept.
			tChartCalc.Chart.Series.Clear();
			tChartCalc.Chart.Axes.Left.Automatic = false;
			tChartCalc.Chart.Axes.Bottom.Automatic = false;
			tChartCalc.Chart.Axes.Right.Automatic = false;
			tChartCalc.Chart.Axes.Top.Automatic = false;

			SetOctaveGraphScale(tChartCalc, _CalcScale);

			// Bar positions 0-2 hold the Lva group and 4-6 the Lv group, the same positions the
			// cursor handlers map back. The range -1..7 leaves a margin, and the two labels sit
			// under the middle bar of each group (1 and 5).
			tChartCalc.Chart.Axes.Bottom.Minimum = -1;
			tChartCalc.Chart.Axes.Bottom.Maximum = 7;
			tChartCalc.Axes.Bottom.Labels.Items.Clear();
			AxisLabelItem calcLabelVa = tChartCalc.Axes.Bottom.Labels.Items.Add(1, "Lva");
			calcLabelVa.Font.Name = "Courier New";
			calcLabelVa.Font.Size = 8;
			calcLabelVa.Font.SizeFloat = 8;

			AxisLabelItem calcLabelV = tChartCalc.Axes.Bottom.Labels.Items.Add(5, "Lv");
			calcLabelV.Font.Name = "Courier New";
			calcLabelV.Font.Size = 8;
			calcLabelV.Font.SizeFloat = 8;

			// Before calculation, one placeholder bar is added whose value and origin are both
			// double.MinValue, so the chart holds a series but draws no visible bar.
			if (!_CalcAlready) {
				//計算未実施

				// ダミーデータ設定
				BarSize dummyCalcBar = new BarSize(tChartCalc.Chart);
				dummyCalcBar.DefaultNullValue = float.MinValue;
				dummyCalcBar.BarWidthPercent = 80;
				dummyCalcBar.Marks.Visible = false;
				dummyCalcBar.Origin = double.MinValue;
				dummyCalcBar.MultiBar = MultiBars.None;
				dummyCalcBar.Add(0, double.MinValue);
			} else {
				//計算実施済

				// チャンネル別データ出力（選別した演算出力データ）
				SetCalcList();

				try {
					// With no conversion item at the cursor position the method returns before any
					// bar series is created, so the chart keeps only the axes and labels set
					// above.
					AS60ConversionItem selectedItem = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
					if (selectedItem == null) {
						return;
					}

					// バーグラフ設定
					BarSize calcBar = new BarSize(tChartCalc.Chart);
					calcBar.DefaultNullValue = float.MinValue;
					calcBar.BarWidthPercent = 80;
					calcBar.Marks.Visible = false;
					calcBar.Origin = double.MinValue;
					calcBar.MultiBar = MultiBars.None;

					// color and ch1 carry over between iterations, so a key not matched by the
					// switch reuses the previous key's colour and channel (initially the LvX
					// colour and Non).
					Color color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
					VibrationChannel ch1 = VibrationChannel.Non;
					foreach (KeyValuePair<DataAdditionKind, int> kv in AnalysisConstVX55RT.LvLvaListIndex) {
						switch (kv.Key) {
						case DataAdditionKind.Lvx:
							color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
							ch1 = VibrationChannel.X;
							break;
						case DataAdditionKind.Lvy:
							color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvY;
							ch1 = VibrationChannel.Y;
							break;
						case DataAdditionKind.Lvz:
							color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvZ;
							ch1 = VibrationChannel.Z;
							break;
						case DataAdditionKind.Lvax:
							color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaX;
							ch1 = VibrationChannel.X;
							break;
						case DataAdditionKind.Lvay:
							color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaY;
							ch1 = VibrationChannel.Y;
							break;
						case DataAdditionKind.Lvaz:
							color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaZ;
							ch1 = VibrationChannel.Z;
							break;
						}
						// A calculation kind missing from dictDataDispKind throws here, and the
						// empty catch below swallows it, leaving the bar series partly filled.
						DataKind dataKind =
							CommonConst.dictDataDispKind[_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind];
						// Only channels enabled by OctaveCalculationCh get a bar, placed at the X
						// index from LvLvaListIndex and valued from the first statistics entry.
						if (IsValidCh(_GraphIndex, ch1, _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh)) {
							calcBar.Add(kv.Value,
								_AnalysisiStatisticsData[0].GetCalcItems(dataKind, kv.Key), color);
						}
					} // foreach
					// Every bar gets size 1, so all bars share the width set by BarWidthPercent.
					for (int i = 0; i < calcBar.Count; i++) {
						calcBar.SizeValues[i] = 1;
					}
					// _CursorControl is raised while SetGraphCursorCalc runs, so
					// DoCursorChangeEventHandler and DoCursorOctChangeEventHandler return at once
					// if they fire meanwhile. Series[0] is the bar series built above.
					if (tChartCalc.Tools.Count > 0) {
						CursorTool tool = (CursorTool)tChartCalc.Tools[0];
						tool.Series = tChartCalc.Series[0];
						_CursorControl = true;
						SetGraphCursorCalc();
						_CursorControl = false;
					}
				} catch {

				} // try - catch
			} // if
		} // DrawCalcInfo()

		/// <summary>
		/// 演算グラフ(Calc1/3oct)表示
		/// </summary>
		private void DrawCalcBandInfo() {

			// Same rebuild as the bar chart: old series go, and fixed axis ranges replace
			// automatic scaling.
			tChartCalcOct.Chart.Series.Clear();
			tChartCalcOct.Chart.Axes.Left.Automatic = false;
			tChartCalcOct.Chart.Axes.Bottom.Automatic = false;
			tChartCalcOct.Chart.Axes.Right.Automatic = false;
			tChartCalcOct.Chart.Axes.Top.Automatic = false;

			SetOctaveGraphScale(tChartCalcOct, _CalcScale);

			tChartCalcOct.Chart.Axes.Right.Minimum = 0;
			tChartCalcOct.Chart.Axes.Right.Maximum = 100;
			tChartCalcOct.Chart.Axes.Bottom.Minimum = 0;
			// The bottom axis spans point indices 0..max-1. max is the length of the 80 Hz X band
			// list, or of the full X list when the range is Range160Hz, and it is also passed to
			// AddLineSeries.
			int max = CommonConst.Oct3_VX55RTList80Hz_X.Length;
			if (AS60Config.Instance().AnalysisConfig.VX55RTBandRange == VX55RTBandRange.Range160Hz) {
				max = CommonConst.Oct3_VX55RTList_X.Length;
			}
			tChartCalcOct.Chart.Axes.Bottom.Maximum = max - 1;

			tChartCalcOct.Axes.Bottom.Labels.Items.Clear();
			AxisLabelItem axisLabel;
			// Each dictionary key is the X position of a tick and its value is the text drawn
			// there.
			Dictionary<int, string> labelItem = AnalysisConstVX55RT.GetOctaveLabel();
			foreach (KeyValuePair<int, string> kv in labelItem) {
				axisLabel = tChartCalcOct.Axes.Bottom.Labels.Items.Add((double)kv.Key, kv.Value);
				axisLabel.Font.Name = "Courier New";
				axisLabel.Font.Size = 8;
				axisLabel.Font.SizeFloat = 8;
			}

			// Before calculation only an empty FastLine is added, so the chart has a series but no
			// points.
			if (!_CalcAlready) {
				//計算未実施

				// ダミーデータ設定
				FastLine dummyCalcLine = new FastLine(tChartCalcOct.Chart);
				dummyCalcLine.DefaultNullValue = float.MinValue;
				dummyCalcLine.LinePen.Width = 1;

			} else {
				//計算実施済

				// ダミーデータ整形
				FastLine dummyCalcLine = new FastLine(tChartCalcOct.Chart);
				dummyCalcLine.Color = Color.FromArgb(0, Color.Red);
				dummyCalcLine.DefaultNullValue = float.MinValue;
				dummyCalcLine.Active = true;
				dummyCalcLine.Title = "";

				try {

					DataKind dataKind = CommonConst.dictDataDispKind[_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind];

					// ch1 here is the loop count, one pass each for X, Y and Z.
					int ch1 = 3;

					VibrationChannel selCh1 = VibrationChannel.Non;

					// Repaint is held off while several series are filled; the finally block turns
					// it back on even after an exception.
					tChartCalcOct.Chart.AutoRepaint = false;
					for (int iPlot = 0; iPlot < ch1; iPlot++) {
						Color color;
						string strCh1Name = "";
						DataAdditionKind[] dak;
						switch (iPlot) {
						case 0:
							// The string "Lva" selects the Lva colours and legend labels, and any
							// other value selects the Lv ones. The band list per channel is the
							// same in both cases.
							if (_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency == "Lva") {
								color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaX;
								strCh1Name = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Lv.X_Lva);
							} else {
								color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
								strCh1Name = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Lv.X_Lv);
							}
							selCh1 = VibrationChannel.X;
							dak = CommonConst.Oct3_VX55RTList_X;
							break;
						case 1:
							if (_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency == "Lva") {
								color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaY;
								strCh1Name = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Lv.Y_Lva);
							} else {
								color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvY;
								strCh1Name = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Lv.Y_Lv);
							}
							selCh1 = VibrationChannel.Y;
							dak = CommonConst.Oct3_VX55RTList_Y;
							break;
						case 2:
						default:
							if (_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency == "Lva") {
								color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaZ;
								strCh1Name = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Lv.Z_Lva);
							} else {
								color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvZ;
								strCh1Name = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Lv.Z_Lv);
							}
							selCh1 = VibrationChannel.Z;
							dak = CommonConst.Oct3_VX55RTList_Z;
							break;
						} // switch
						// A line series is added only for channels enabled by OctaveCalculationCh,
						// so with one channel enabled the chart holds the dummy line plus one
						// line.
						if (IsValidCh(GraphIndex, selCh1, _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh)) {

							Steema.TeeChart.Styles.Line newLine = new Steema.TeeChart.Styles.Line(tChartCalcOct.Chart);
							newLine.DefaultNullValue = float.MinValue;
							newLine.LinePen.Width = 1;
							newLine.Color = color;
							newLine.Title = strCh1Name;

							// The series just created is the last in the collection, so
							// channelIndex points at newLine and visibleChannel is that same line.
							int channelIndex = tChartCalcOct.Series.Count - 1;
							var visibleChannel = (Steema.TeeChart.Styles.Line)tChartCalcOct.Series[channelIndex];
							visibleChannel.Clear();
							// No X ordering while AddLineSeries fills the points, so they keep the
							// order they are added; the loop after all channels sorts them by X.
							visibleChannel.XValues.Order = ValueListOrder.None;
							visibleChannel.Pointer.Visible = true;
							int index = AS60ConversionInformation.VibrationChannelToIndex(selCh1);
							// The pointer style is chosen by channel index, so X, Y and Z stay
							// distinguishable even with similar colours.
							visibleChannel.Pointer.Style = CommonConst.octGraphStypes[index];

							AddLineSeries(tChartCalcOct, selCh1,
								_AS60Project[_GraphIndex].Analysis.OctaveCalculationCh,
								dak, channelIndex, visibleChannel, _AnalysisiStatisticsData[0],
								dataKind, max);
						}
					} // for

					// Every series, the dummy line included, is switched to ascending X and sorted
					// once all points are in.
					for (int i = 0; i < tChartCalcOct.Series.Count; i++) {
						var series = tChartCalcOct.Series[i];
						series.XValues.Order = ValueListOrder.Ascending;
						series.XValues.Sort();
					}

					if (tChartCalcOct.Tools.Count > 0) {
						var tool = (CursorTool)tChartCalcOct.Tools[0];
						tool.Series = tChartCalcOct.Series[0];
					}
				} catch {

				} // try - catch
				finally {
					// Runs whether or not the empty catch swallowed an exception, so the chart
					// never stays with repaint disabled.
					tChartCalcOct.Chart.AutoRepaint = true;
				} // try - finally
			} // if
		} // DrawCalcBandInfo() 

		/// <summary>
		/// 演算チャンネルの表示を行う。
		/// </summary>
		private void SetCalcList() {
			try {
				// FirstList always gets the six Lv/Lva entries with DataKind.Lv. Oct3List gets one
				// entry per GetBandCh pair, using the data kind that follows the project's
				// OctaveCalculationKind.
				_SortItemListCalc.Clear();

				// データ格納
				AddOctCalcList(_SortItemListCalc.FirstList, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvx);
				AddOctCalcList(_SortItemListCalc.FirstList, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvy);
				AddOctCalcList(_SortItemListCalc.FirstList, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvz);
				AddOctCalcList(_SortItemListCalc.FirstList, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvax);
				AddOctCalcList(_SortItemListCalc.FirstList, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvay);
				AddOctCalcList(_SortItemListCalc.FirstList, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvaz);
				DataKind dataKind = CommonConst.dictDataDispKind[_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind];
				
				Dictionary<DataAdditionKind, VibrationChannel> chList = AnalysisConstVX55RT.GetBandCh();
				foreach (KeyValuePair<DataAdditionKind, VibrationChannel> kv in chList) {
					AddOctCalcList(_SortItemListCalc.Oct3List, kv.Value, dataKind, kv.Key);
				}

				// 表示
				DrawCalcList();
			} catch {
			} // try - catch
		} // SetCalcList()

		/// <summary>
		/// カーソル指定位置データ取得
		/// </summary>
		/// <param name="ch"></param>
		/// <param name="dispCh"></param>
		/// <param name="dk"></param>
		/// <param name="dak"></param>
		protected float GetDakCursorValue(VibrationChannel ch, VibrationChannel dispCh, DataKind dk, DataAdditionKind dak) {
			// float.MinValue means no value. It is returned when the channel is not valid, when no
			// item is at the cursor, or when no CalcItems entry has this addition kind.
			// DoCursorOctChangeEventHandler tests for exactly this value.
			float retVal = float.MinValue;
			if (IsValidCh(_GraphIndex, ch, dispCh)) {
				AS60ConversionItem item =
					_AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
				if (item == null) {
					return retVal;
				}
				// The first entry whose Addition matches wins; later duplicates are ignored.
				foreach (AS60ConversionItems items in item.CalcItems) {
					if (items.Addition == dak) {
						retVal = items.Value;
						break;
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// 演算結果データ取得
		/// </summary>
		/// <param name="ch"></param>
		/// <param name="dispCh"></param>
		/// <param name="dk"></param>
		/// <param name="dak"></param>
		protected float GetDakCalcValue(VibrationChannel ch, VibrationChannel dispCh, DataKind dk, DataAdditionKind dak) {
			// Same float.MinValue rule as GetDakCursorValue, but the value comes from the first
			// statistics entry's octave data for the project's information and calculation kind,
			// not from the item at the cursor.
			float retVal = float.MinValue;
			if (IsValidCh(_GraphIndex, ch, dispCh)) {
				foreach (AS60ConversionItems items in _AnalysisiStatisticsData[0].
					VX55RTOctaveData(_AS60Project[_GraphIndex].Data.InformationData,
					_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind)) {
					if (items.Addition == dak) {
						retVal = items.Value;
						break;
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// 演算状態の演算チャンネルを、リストに表示する。
		/// </summary>
		private void DrawCalcList() {
			// Rows are rebuilt after sorting. Order: Lv/Lva values, a "1/3 oct." header, the
			// frequency band, band values, a blank row, start/end date and time, the invalid flag,
			// then over/under rows.
			listViewCalc.Items.Clear();

			_SortItemListCalc.Sort(_SortTypeCalc);

			String strValue;
			ListViewItem item;
			DataKind calcDataKind = DataKind.Lv;
			for (int i = 0; i < _SortItemListCalc.FirstList.Count; i++) {
				item = listViewCalc.Items.Add(StringAdapter.VibrationToStr(calcDataKind, _SortItemListCalc.FirstList[i].Octave));
				item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.FirstList[i].Value));
				// Value rows carry their DataAdditionKind in Tag, while header and information
				// rows are tagged NoData, which sets them apart from selectable value rows.
				item.Tag = _SortItemListCalc.FirstList[i].Octave;
			}
			item = listViewCalc.Items.Add("1/3 oct.");
			item.SubItems.Add("");
			item.Tag = DataAdditionKind.NoData;

			item = listViewCalc.Items.Add(Resources.FreqBandTitle);
			item.SubItems.Add(_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
			item.Tag = DataAdditionKind.NoData;

			for (int i = 0; i < _SortItemListCalc.Oct3List.Count; i++) {
				item = listViewCalc.Items.Add(StringAdapter.VibrationToStr(calcDataKind,
					_SortItemListCalc.Oct3List[i].Octave));
				item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.Oct3List[i].Value));
				item.Tag = _SortItemListCalc.Oct3List[i].Octave;
			}
			// The spacer row has a Tag but no sub-item.
			item = listViewCalc.Items.Add("");
			item.Tag = DataAdditionKind.NoData;

			item = listViewCalc.Items.Add(Resources.GraphOwner_CalcStartDate);
			item.SubItems.Add(StringAdapter.DateToString(_AnalysisiStatisticsData.SelectStartDate));
			item.Tag = DataAdditionKind.NoData;
			item = listViewCalc.Items.Add(Resources.GraphOwner_CalcStartTime);
			item.SubItems.Add(StringAdapter.LongTimeToString(_AnalysisiStatisticsData.SelectStartDate));
			item.Tag = DataAdditionKind.NoData;
			item = listViewCalc.Items.Add(Resources.GraphOwner_CalcEndDate);
			item.SubItems.Add(StringAdapter.DateToString(_AnalysisiStatisticsData.SelectEndDate));
			item.Tag = DataAdditionKind.NoData;
			item = listViewCalc.Items.Add(Resources.GraphOwner_CalcEndTime);
			item.SubItems.Add(StringAdapter.LongTimeToString(_AnalysisiStatisticsData.SelectEndDate));
			item.Tag = DataAdditionKind.NoData;
			// The invalid flag row reads ON when the first statistics entry has InvalidData set,
			// otherwise OFF.
			item = listViewCalc.Items.Add(Resources.GraphOwner_Invalid);

			strValue = Resources.GraphOwner_OFF;
			if (_AnalysisiStatisticsData[0].InvalidData) {
				strValue = Resources.GraphOwner_ON;
			}
			item.SubItems.Add(strValue);
			item.Tag = DataAdditionKind.NoData;

			// Each call adds an over row and an under row, only for channels enabled by
			// OctaveCalculationCh, so the list ends with 0 to 6 such rows.
			AddOverUnder("X ", VibrationChannel.X);
			AddOverUnder("Y ", VibrationChannel.Y);
			AddOverUnder("Z ", VibrationChannel.Z);

			// The rows were just recreated, so the calculation cursor row is selected again.
			SelectCursorListCalc();
		} // DrawCalcList()

		/// <summary>
		/// 演算過大/過小表示項目を追加する。
		/// </summary>
		/// <param name="prefix"></param>
		/// <param name="ch"></param>
		private void AddOverUnder(string prefix, VibrationChannel ch) {
			if (IsValidCh(_GraphIndex, ch, _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh)) {
				var item = listViewCalc.Items.Add(prefix + Resources.GraphOwner_CalcOver);
				var strValue = Resources.GraphOwner_OFF;
				if (_AnalysisiStatisticsData[0].OverVibrationCalcData(ch)) {
					strValue = Resources.GraphOwner_ON;
				}
				item.SubItems.Add(strValue);
				item.Tag = DataAdditionKind.NoData;

				item = listViewCalc.Items.Add(prefix + Resources.GraphOwner_CalcUnder);
				strValue = Resources.GraphOwner_OFF;
				if (_AnalysisiStatisticsData[0].UnderVibrationCalcData(ch)) {
					strValue = Resources.GraphOwner_ON;
				}
				item.SubItems.Add(strValue);
				item.Tag = DataAdditionKind.NoData;
			}
		}

		/// <summary>
		/// オクターブグラフの縦軸スケール設定
		/// </summary>
		/// <param name="chart"></param>
		/// <param name="item"></param>
		private void SetOctaveGraphScale(Steema.TeeChart.TChart chart, YScaleItem item) {
			// Only the left axis is set. Auto mode derives dB bounds from the project's MinData
			// and MaxData, and manual mode uses YScaleLower and YScaleUpper as given.
			if (item.YScaleMode == YScaleModeCode.Auto) {
				chart.Chart.Axes.Left.Minimum = GraphScale.DBAutoScaleMin(_AS60Project[_GraphIndex].Data.MinData);
				chart.Chart.Axes.Left.Maximum = GraphScale.DBAutoScaleMax(_AS60Project[_GraphIndex].Data.MaxData);
			} else {
				chart.Chart.Axes.Left.Minimum = (double)item.YScaleLower;
				chart.Chart.Axes.Left.Maximum = (double)item.YScaleUpper;
			}
		} // SetOctaveGraphScale()

		/// <summary>
		/// Cursorの変化
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DoCursorChangeEventHandler(object sender, Steema.TeeChart.Tools.CursorChangeEventArgs e) {
#pragma warning disable 219
			CursorTool tool = (CursorTool)tChartCursor.Tools[0];
#pragma warning restore 219
			DataAdditionKind nextSelect = DataAdditionKind.Lvx;
			// Rounds half up for positive X. XValue 4.4 gives 4 (Lvx) and 4.6 gives 5 (Lvy). The
			// cast truncates toward zero, so -0.7 becomes -0.2 and then 0 (Lvax).
			int selValue = (int)(e.XValue + 0.5);
			// Set while code itself moves cursors, so a programmatic cursor move does not feed
			// back into the selection.
			if (_CursorControl) {
				return;
			}
			_CursorControl = true;
			try {
				switch (selValue) {
				case 4:
					nextSelect = DataAdditionKind.Lvx;
					break;
				case 5:
					nextSelect = DataAdditionKind.Lvy;
					break;
				case 6:
					nextSelect = DataAdditionKind.Lvz;
					break;
				case 0:
					nextSelect = DataAdditionKind.Lvax;
					break;
				case 1:
					nextSelect = DataAdditionKind.Lvay;
					break;
				case 2:
					nextSelect = DataAdditionKind.Lvaz;
					break;
				// Position 3 (the gap between groups) and anything outside 0-6 leave the selection
				// unchanged. The finally still clears the flag.
				default:
					return;
				}

				// Nothing is redone when this kind is already selected and the cursor graph is the
				// active one.
				if (_SelectCursorOctave == nextSelect && _SelGraph == SelBandGraph.Cursor) {
					return;
				}
				_SelectCursorOctave = nextSelect;

				// The list row is selected first, then the cursor tools are placed, then the
				// series highlight is refreshed.
				SelectCursorList();

				SetGraphCursor();
				UpdateSelSeriesInCursor();
			}
			finally {
				_CursorControl = false;
			}
		} // DoCursorChangeEventHandler()

		/// <summary>
		/// カーソル(1/3oct.)の変化
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DoCursorOctChangeEventHandler(object sender, Steema.TeeChart.Tools.CursorChangeEventArgs e) {
#pragma warning disable 219
			CursorTool tool = (CursorTool)tChartCursorOct.Tools[0];
#pragma warning restore 219
			var selChList = new List<DataAdditionKind>();
			DataAdditionKind searchSelect = DataAdditionKind.NoData;
			// X picks the band index. Y, rounded the same way, decides between bands that share
			// that index.
			int selValue = (int)(e.XValue + 0.5);
			int selValueY = (int)(e.YValue + 0.5);
			if (_CursorControl) {
				return;
			}
			// The first event is swallowed and timerCursor is enabled instead, with no selection
			// change.
			if (_FirstCursorOct) {
				_FirstCursorOct = false;
				timerCursor.Enabled = true;
				return;
			}

			_CursorControl = true;
			try {

				// The index table follows the band range setting: the 80 Hz table for Range80Hz,
				// otherwise the full table.
				var dak = AnalysisConstVX55RT.Octave3_AllListIndex;
				if (AS60Config.Instance().AnalysisConfig.VX55RTBandRange == VX55RTBandRange.Range80Hz) {
					dak = AnalysisConstVX55RT.Octave3_80HzListIndex;
				}

				// Several kinds can share one X index, so every match is collected.
				foreach (KeyValuePair<DataAdditionKind, int> iKv in dak) {
					if (selValue == iKv.Value) {
						selChList.Add(iKv.Key);
					}
				}

				if (selChList.Count > 0) {
					var nextDak = AnalysisConstVX55RT.GetBandCh();
					// maxDiff holds the smallest distance found so far. With a rounded Y of 60 and
					// candidate values 55 and 62, the distances 5 and 2 select the second.
					// Candidates returning float.MinValue are skipped.
					float maxDiff = float.MaxValue;
					for (int i = 0; i < selChList.Count; i++) {
						float dispValue = GetDakCursorValue(nextDak[selChList[i]],
							_AS60Project[_GraphIndex].Analysis.OctaveCursorCh, DataKind.Lv, selChList[i]);
						if (dispValue != float.MinValue) {
							var diff = Math.Abs(selValueY - dispValue);
							if (diff < maxDiff) {
								searchSelect = selChList[i];
								maxDiff = diff;
							}
						}

					} // for
					if (searchSelect != DataAdditionKind.NoData) {
						// Returning inside the try still runs the finally, so _CursorControl is
						// cleared.
						if (_SelectCursorOctave == searchSelect && _SelGraph == SelBandGraph.Cursor) {
							return;
						}
						_SelectCursorOctave = searchSelect;
					}
					else {
						// When no candidate has a value at the cursor, the last collected kind is
						// selected.
						_SelectCursorOctave = selChList[selChList.Count - 1];
					}

					SelectCursorList();

					SetGraphCursor();
					UpdateSelSeriesInCursor();
				}
			}
			finally {
				_CursorControl = false;
			}
		} // DoCursorOctChangeEventHandler()

		/// <summary>
		/// Cursor表示リスト選択
		/// </summary>
		private void SelectCursorList() {
			// Stops at the first row whose Tag matches. With no match the selection, index and
			// scroll position stay as they were. Every row Tag must be a DataAdditionKind for the
			// cast to succeed.
			for (int i = 0; i < listViewCursor.Items.Count; i++) {
				if ((DataAdditionKind)listViewCursor.Items[i].Tag == _SelectCursorOctave) {
					_SelectCursorOctaveIndex = i;
					listViewCursor.Items[i].Selected = true;
					listViewCursor.EnsureVisible(i);
					break;
				}
			}
		}

		/// <summary>
		/// カーソル表示グラフ切替
		/// </summary>
		private void SetGraphCursor() {
			// Tools[0] of both charts is cast to CursorTool, so each chart must already hold a
			// cursor tool. The 1/3-octave tool binds to Series[1], which needs at least two
			// series.
			var toolCursor = (CursorTool)tChartCursor.Tools[0];
			var toolCursorOct = (CursorTool)tChartCursorOct.Tools[0];

			if (tChartCursor.Series.Count > 0) {
				toolCursor.Series = tChartCursor.Series[0];
			}
			if (tChartCursorOct.Series.Count > 1) {
				toolCursorOct.Series = tChartCursorOct.Series[1];
			}

			// Lv/Lva kinds place the bar cursor at the same positions the handlers decode (4-6 and
			// 0-2) and switch the 1/3-octave cursor off. NoData changes nothing.
			switch (_SelectCursorOctave) {
			case DataAdditionKind.NoData:
				break;
			case DataAdditionKind.Lvx:
				toolCursor.XValue = 4;
				toolCursor.Active = true;
				toolCursorOct.Active = false;
				break;
			case DataAdditionKind.Lvy:
				toolCursor.XValue = 5;
				toolCursor.Active = true;
				toolCursorOct.Active = false;
				break;
			case DataAdditionKind.Lvz:
				toolCursor.XValue = 6;
				toolCursor.Active = true;
				toolCursorOct.Active = false;
				break;
			case DataAdditionKind.Lvax:
				toolCursor.XValue = 0;
				toolCursor.Active = true;
				toolCursorOct.Active = false;
				break;
			case DataAdditionKind.Lvay:
				toolCursor.XValue = 1;
				toolCursor.Active = true;
				toolCursorOct.Active = false;
				break;
			case DataAdditionKind.Lvaz:
				toolCursor.XValue = 2;
				toolCursor.Active = true;
				toolCursorOct.Active = false;
				break;
			// Every other kind is treated as a band. Its X comes from the full band table even in
			// 80 Hz mode, and a kind not in the table leaves XValue where it was.
			default:
				foreach (KeyValuePair<DataAdditionKind, int> kv in AnalysisConstVX55RT.Octave3_AllListIndex) {
					if (_SelectCursorOctave == kv.Key) {
						toolCursorOct.XValue = kv.Value;
						break;
					} // if
				} // foreach
				toolCursor.Active = false;
				toolCursorOct.Active = true;
				// Same first-time handling as DoCursorOctChangeEventHandler: the flag is cleared
				// and timerCursor is enabled.
				if (_FirstCursorOct) {
					_FirstCursorOct = false;
					timerCursor.Enabled = true;
				} // if
				break;
			} // switch
		} // SetGraphCursor()

		/// <summary>
		/// Cursorの変化
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DoCursorCalcChangeEventHandler(object sender, Steema.TeeChart.Tools.CursorChangeEventArgs e) {
#pragma warning disable 219
			CursorTool tool = (CursorTool)tChartCalc.Tools[0];
#pragma warning restore 219
			DataAdditionKind nextSelect = DataAdditionKind.Lvx;
			// Same rounding and position mapping as DoCursorChangeEventHandler. This handler uses
			// its own flag _CursorControlCalc, first-event flag _FirstCursorCalc and timer
			// timerCalc.
			int selValue = (int)(e.XValue + 0.5);
			if (_CursorControlCalc) {
				return;
			}
			if (_FirstCursorCalc) {
				_FirstCursorCalc = false;
				timerCalc.Enabled = true;
				return;
			}
			_CursorControlCalc = true;
			try {
				switch (selValue) {
				case 4:
					nextSelect = DataAdditionKind.Lvx;
					break;
				case 5:
					nextSelect = DataAdditionKind.Lvy;
					break;
				case 6:
					nextSelect = DataAdditionKind.Lvz;
					break;
				case 0:
					nextSelect = DataAdditionKind.Lvax;
					break;
				case 1:
					nextSelect = DataAdditionKind.Lvay;
					break;
				case 2:
					nextSelect = DataAdditionKind.Lvaz;
					break;
				default:
					return;
				}


				// Nothing is redone when this kind is already selected and the calculation graph
				// is active. Otherwise the list row, the cursor and the series highlight are
				// updated in that order.
				if (_SelectCursorOctaveCalc == nextSelect && _SelGraph == SelBandGraph.Calc) {
					return;
				}
				_SelectCursorOctaveCalc = nextSelect;

				SelectCursorListCalc();

				SetGraphCursorCalc();
				UpdateSelDispSeriesInCalc();
			}
			finally {
				_CursorControlCalc = false;
			} // try -  finally
		} // DoCursorCalcChangeEventHandler()

	} // public class GraphVX55RT
} // namespace
