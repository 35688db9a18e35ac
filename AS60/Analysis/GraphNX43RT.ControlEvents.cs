/*
 * Keeps the selection in three places in step: the cursor and calculation charts' cursor tools,
 * their list views, and the project's analysis settings. Data-addition kinds map to chart x
 * positions. Main, Sub1, Sub2, Sub3 and POA sit at fixed positions 0 to 4.8. Band kinds take
 * integer positions from AnalysisConstRT tables chosen by the project's OctaveRange.
 * SetGraphCursor and SetGraphCursorCalc turn a kind into a position, and
 * DoCursorCalcChangeEventHandler turns a position back into a kind, so the two mappings must
 * change together. The other handlers step the selected time range, rebuild level-kind combo boxes
 * by measurement mode, and tie list checkboxes to marker series visibility. The flags
 * _CursorControlCalc and _IsCheckBoxSetting keep nested calls from running twice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Tools;

namespace Drameza.ELVERIX.AS60.Analysis
{
	/// <summary>
	/// 集計画面クラス
	/// </summary>
	public partial class GraphNX43RT : GraphBase
	{
		#region メソッド
		#region カーソルグラフに関すること
		/// <summary>
		/// カーソルグラフのカーソルの移動
		/// </summary>
		private void SetGraphCursor()
		{
			// Assumes the first tool of tChartCursor is a CursorTool; the cast throws otherwise.
			CursorTool _cursor = (CursorTool)this.tChartCursor.Tools[0];
			// Detaching Change keeps the XValue assignments below from reaching
			// DoCursorChangeEventHandler; the finally block reattaches it on every return path.
			_cursor.Change -= new CursorChangeEventHandler(this.DoCursorChangeEventHandler);
			try
			{
				// NoData leaves the cursor where it is. The five fixed kinds use positions 1.2
				// apart, and these must match the constants DoCursorCalcChangeEventHandler
				// compares against.
				switch (this._SelectCursorOctave) {
					case DataAdditionKind.NoData:
						return;
					case DataAdditionKind.Main:
						_cursor.XValue = 0;
						return;
					case DataAdditionKind.Sub1:
						_cursor.XValue = 1.2;
						return;
					case DataAdditionKind.Sub2:
						_cursor.XValue = 2.4;
						return;
					case DataAdditionKind.Sub3:
						_cursor.XValue = 3.6;
						return;
					case DataAdditionKind.POA:
						_cursor.XValue = 4.8;
						return;
					default:
						{
							// Band kinds: the 1/1 and 1/3 octave index tables are picked by
							// OctaveRange, and the kind is converted with
							// Common.ChgDataAdditionKind before lookup.
							Dictionary<DataAdditionKind, int> _dic1 = null;
							Dictionary<DataAdditionKind, int> _dic3 = null;
							switch (_AS60Project[this._GraphIndex].Analysis.OctaveRange) {
								case DisplayOctaveRange.Low:
									_dic1 = AnalysisConstRT.Octave1_LowListIndex;
									_dic3 = AnalysisConstRT.Octave3_LowListIndex;
									break;
								case DisplayOctaveRange.Mid:
									_dic1 = AnalysisConstRT.Octave1_MidListIndex;
									_dic3 = AnalysisConstRT.Octave3_MidListIndex;
									break;
								case DisplayOctaveRange.All:
									_dic1 = AnalysisConstRT.Octave1_AllListIndex;
									_dic3 = AnalysisConstRT.Octave3_AllListIndex;
									break;
							}
							// The 1/1 table is tried first, so a key present in both tables takes
							// its 1/1 position; a key in neither leaves the cursor unmoved.
							if (_dic1.ContainsKey(Common.ChgDataAdditionKind(this._SelectCursorOctave)))
								_cursor.XValue = _dic1[Common.ChgDataAdditionKind(this._SelectCursorOctave)];
							else if (_dic3.ContainsKey(Common.ChgDataAdditionKind(this._SelectCursorOctave)))
								_cursor.XValue = _dic3[Common.ChgDataAdditionKind(this._SelectCursorOctave)];

							return;
						}
				}
			}
			finally
			{
				// Runs after each return in the switch, so the handler is never left detached.
				_cursor.Change += new CursorChangeEventHandler(this.DoCursorChangeEventHandler);
			}
		}

		#endregion

		#region 算出グラフに関すること

		/// <summary>
		/// 算出グラフ：カーソル位置変更イベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DoCursorCalcChangeEventHandler(object sender, CursorChangeEventArgs e)
		{
			var ct = (CursorTool)this.tChartCalc.Tools[0];

			var newOctave = DataAdditionKind.Main;
			var xValue = e.XValue;

			// True while an earlier call is still inside its try block, so Change events raised
			// during list selection are ignored rather than processed again.
			if (this._CursorControlCalc == true)
				return;

			//初回設定時は処理をしない
			if (this._FirstCursorCalc == true)
			{
				// The first Change after setup is consumed here; it only clears the flag and
				// enables timerCalc, and does not touch the selection.
				this._FirstCursorCalc = false;
				this.timerCalc.Enabled = true;
				return;
			}

			// Set before the try and cleared in its finally, so an exception in the mapping or
			// list code cannot leave the handler blocked.
			this._CursorControlCalc = true;

			// xValue is compared exactly with the constants SetGraphCursorCalc writes, so a
			// code-placed cursor maps back exactly; e.g. 2.4 gives Sub2. Any other value goes to
			// the table lookup, and if nothing matches newOctave keeps its initial Main.
			try
			{
				// 変更されたカーソル位置（データ加算種別）を取得
				if (xValue == 0)
				{
					newOctave = DataAdditionKind.Main;
				}
				else if (xValue == 1.2)
				{
					newOctave = DataAdditionKind.Sub1;
				}
				else if (xValue == 2.4)
				{
					newOctave = DataAdditionKind.Sub2;
				}
				else if (xValue == 3.6)
				{
					newOctave = DataAdditionKind.Sub3;
				}
				else if (xValue == 4.8)
				{
					newOctave = DataAdditionKind.POA;
				}
				else
				{
					Dictionary<DataAdditionKind, int> dic1 = null;
					Dictionary<DataAdditionKind, int> dic3 = null;

					{
						// Same table choice by OctaveRange as in SetGraphCursor and
						// SetGraphCursorCalc.
						var range = this._AS60Project[this._GraphIndex].Analysis.OctaveRange;
						switch (range) {
							case DisplayOctaveRange.Low:
								dic1 = AnalysisConstRT.Octave1_LowListIndex;
								dic3 = AnalysisConstRT.Octave3_LowListIndex;
								break;
							case DisplayOctaveRange.Mid:
								dic1 = AnalysisConstRT.Octave1_MidListIndex;
								dic3 = AnalysisConstRT.Octave3_MidListIndex;
								break;
							case DisplayOctaveRange.All:
								dic1 = AnalysisConstRT.Octave1_AllListIndex;
								dic3 = AnalysisConstRT.Octave3_AllListIndex;
								break;
						}
					}

					// In 1/1 octave mode only the 1/1 table is searched. The match is tagged "RT2"
					// when the calculation band kind is RT2, and "RT1" otherwise.
					if (this._AS60Project[this._GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct1)
					{
						foreach (var item in dic1)
						{
							string dispBand = "RT1";
							if (this._AS60Project[this._GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT2)
								dispBand = "RT2";

							if (xValue == item.Value)
							{
								newOctave = Common.ChgNormDataAdditionKind(item.Key, dispBand);
								break;
							}
						}
					}
					else if (this._AS60Project[this._GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct3)
					{
						// In 1/3 octave mode only the 1/3 table is searched, with the same RT1/RT2
						// tagging rule.
						string dispBand = "RT1";
						if (this._AS60Project[this._GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT2)
							dispBand = "RT2";

						foreach (var item in dic3)
						{
							if (xValue == item.Value)
							{
								newOctave = Common.ChgNormDataAdditionKind(item.Key, dispBand);
								break;
							}
						}
					}
					else
					{

						// In any other octave mode, the band kind picks the table: RT1 searches
						// the 1/1 table, and RT2 searches the 1/3 table.
						if (this._AS60Project[this._GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT1)
						{
							foreach (var item in dic1)
							{
								if (xValue == item.Value)
								{
									newOctave = Common.ChgNormDataAdditionKind(item.Key, "RT1");
									break;
								}
							}
						}
						else if (this._AS60Project[this._GraphIndex].Analysis.OctaveCalculationDspBandKind == DataDisplayBandKind.RT2)
						{
							foreach (var item in dic3)
							{
								if (xValue == item.Value)
								{
									newOctave = Common.ChgNormDataAdditionKind(item.Key, "RT2");
									break;
								}
							}
						}
						else
						{
							// Neither RT1 nor RT2 selected: the 1/1 table is searched first as
							// RT1, then the 1/3 table as RT2. A position such as 5 present in both
							// therefore resolves to the RT1 kind.
							var isFound = false;
							foreach (var item in dic1)
							{
								if (xValue == item.Value)
								{
									newOctave = Common.ChgNormDataAdditionKind(item.Key, "RT1");
									isFound = true;
									break;
								}
							}
							if (!isFound)
							{
								foreach (var item in dic3)
								{
									if (xValue == item.Value)
									{
										newOctave = Common.ChgNormDataAdditionKind(item.Key, "RT2");
										break;
									}
								}
							}
						}
					}
				}

				// リストとグラフでカーソル位置が同じ場合、処理を抜け
				if (this._SelectCursorOctaveCalc == newOctave)
					return;

				// Only reached when the kind changed; the equal case returns above, and finally
				// still clears the guard.
				this._SelectCursorOctaveCalc = newOctave;
				this.SelectCursorListCalc();
			}
			finally
			{
				this._CursorControlCalc = false;
			}
		}

		/// <summary>
		/// 算出グラフ：リストでカーソルの位置データ行を選択する
		/// </summary>
		private void SelectCursorListCalc()
		{
			// Linear scan that unboxes each item's Tag as a DataAdditionKind until the first
			// match, so every item before the match must carry one. With no match, nothing is
			// selected and _SelectCursorOctaveIndexCalc keeps its old value.
			for (int i = 0; i < this.listViewCalc.Items.Count; i++)
			{
				if ((DataAdditionKind)this.listViewCalc.Items[i].Tag == this._SelectCursorOctaveCalc)
				{
					this._SelectCursorOctaveIndexCalc = i; // 選択中のインデックスを保持する
					this.listViewCalc.Items[i].Selected = true;
					this.listViewCalc.EnsureVisible(i); //指定した項目が表示されるところまでスクロールする
					break;
				}
			}
		}

		/// <summary>
		/// 算出グラフ：カーソルのグラフ移動
		/// </summary>
		private void SetGraphCursorCalc()
		{
			// Unlike SetGraphCursor, the Change handler is not detached here, so any Change this
			// assignment raises reaches DoCursorCalcChangeEventHandler.
			var ct = (CursorTool)this.tChartCalc.Tools[0];

			switch (this._SelectCursorOctaveCalc)
			{
				case DataAdditionKind.NoData:
					//未選択
					//カーソルを移動しない
					return;
				case DataAdditionKind.Main:
					ct.XValue = 0;
					return;
				case DataAdditionKind.Sub1:
					ct.XValue = 1.2;
					return;
				case DataAdditionKind.Sub2:
					ct.XValue = 2.4;
					return;
				case DataAdditionKind.Sub3:
					ct.XValue = 3.6;
					return;
				case DataAdditionKind.POA:
					ct.XValue = 4.8;
					return;
				default:
					{
						Dictionary<DataAdditionKind, int> dic1 = null;
						Dictionary<DataAdditionKind, int> dic3 = null;

						var range = this._AS60Project[this._GraphIndex].Analysis.OctaveRange;
						switch (range) {
							case DisplayOctaveRange.Low:
								dic1 = AnalysisConstRT.Octave1_LowListIndex;
								dic3 = AnalysisConstRT.Octave3_LowListIndex;
								break;
							case DisplayOctaveRange.Mid:
								dic1 = AnalysisConstRT.Octave1_MidListIndex;
								dic3 = AnalysisConstRT.Octave3_MidListIndex;
								break;
							case DisplayOctaveRange.All:
								dic1 = AnalysisConstRT.Octave1_AllListIndex;
								dic3 = AnalysisConstRT.Octave3_AllListIndex;
								break;
						}

						// Same lookup order as SetGraphCursor: the 1/1 table wins over the 1/3
						// table, and a missing key leaves the cursor unmoved.
						if (dic1.ContainsKey(Common.ChgDataAdditionKind(this._SelectCursorOctaveCalc)))
							ct.XValue = dic1[Common.ChgDataAdditionKind(this._SelectCursorOctaveCalc)];
						else if (dic3.ContainsKey(Common.ChgDataAdditionKind(this._SelectCursorOctaveCalc)))
							ct.XValue = dic3[Common.ChgDataAdditionKind(this._SelectCursorOctaveCalc)];

						return;
					}
			}
		}
		#endregion

		#region リストヘッダークリック時処理
		/// <summary>
		/// リストヘッダーのソートマーク表示処理(カーソルグラフ)
		/// </summary>
		private void DrawlistViewSortMarkCursor()
		{
			// The sort mark goes on column 0 when sorting by Type and on column 1 for any other
			// sort type, always drawn as Descending.
			if (this._SortTypeCursor == SortType.Type)
				ListViewExtensions.SetSortIcon(this.listViewCursor, 0, SortOrder.Descending);
			else
				ListViewExtensions.SetSortIcon(this.listViewCursor, 1, SortOrder.Descending);
		}

		/// <summary>
		/// リストヘッダーのソートマーク表示処理(算出面)
		/// </summary>
		private void DrawlistViewSortMarkCalc()
		{
			// Same rule as the cursor list, applied to listViewCalc.
			if (this._SortTypeCalc == SortType.Type)
				ListViewExtensions.SetSortIcon(this.listViewCalc, 0, SortOrder.Descending);
			else
				ListViewExtensions.SetSortIcon(this.listViewCalc, 1, SortOrder.Descending);
		}
		#endregion

		#region コンボボックスに関すること
		/// <summary>
		/// オクターブ範囲コンボボックス選択変更時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxOctRange_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The combo index is cast straight to DisplayOctaveRange, so the item order must match
			// the enum order. Both the octave cursor graph and the calculation info are then
			// redrawn with the new range.
			this._AS60Project[this._GraphIndex].Analysis.OctaveRange = (DisplayOctaveRange)comboBoxOctRange.SelectedIndex;

			DrawOctaveGraphCursor();
			DrawCalcInfo();
		}
		#endregion

		/// <summary>
		/// 選択範囲 開始時刻の前ボタンクリック時のイベント
		/// </summary>
		/// <param name="sender">イベントの発生元</param>
		/// <param name="e">イベントの引数</param>
		private void buttonSelectStartBack_Click(object sender, EventArgs e)
		{
			// Moves the range start one cursor location back. The move is rejected if it passes
			// ReviewSelectStartDate or is not strictly before the end, which keeps the range at
			// least one step wide.
			DateTime newStart = this._AS60Project.PreviousCursorLocation(this._GraphIndex, this._SelectRangeStart);
			if (newStart < this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate) return;
			if (newStart >= this._SelectRangeEnd) return;

			DateTime newEnd = this._SelectRangeEnd;

			// The cursor follows the moved edge: info, cursor position, cursor list and octave
			// cursor are all redrawn at newStart.
			this.SetSelectRange(newStart, newEnd);

			this.DrawCursorInfo(newStart);
			this.SetCursorPos(newStart);
			this.DrawCursorGraphList(newStart);
			this.DrawOctaveGraphCursor();

			// With Sync on, listeners get the _SelectRangeStart/_SelectRangeEnd fields as they
			// stand after SetSelectRange, plus the moved edge as the cursor time.
			if (this._AS60Project[this._GraphIndex].Analysis.Sync)
			{
				if (OnGraphSelectRangeChanged != null)
					OnGraphSelectRangeChanged(this._GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, newStart);
			}
		}

		/// <summary>
		/// 選択範囲 開始時刻の次ボタンクリック時のイベント
		/// </summary>
		/// <param name="sender">イベントの発生元</param>
		/// <param name="e">イベントの引数</param>
		private void buttonSelectStartNext_Click(object sender, EventArgs e)
		{
			// Moves the start one location forward. For example, with the start at 19 s and the
			// end at 20 s, a next location of 20 s is rejected because it would make the range
			// empty.
			DateTime newStart = this._AS60Project.NextCursorLocation(this._GraphIndex, this._SelectRangeStart);
			if (newStart < this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate) return;
			if (newStart >= this._SelectRangeEnd) return;

			DateTime newEnd = this._SelectRangeEnd;

			this.SetSelectRange(newStart, newEnd);

			this.DrawCursorInfo(newStart);
			this.SetCursorPos(newStart);
			this.DrawCursorGraphList(newStart);
			this.DrawOctaveGraphCursor();

			if (this._AS60Project[this._GraphIndex].Analysis.Sync)
			{
				if (OnGraphSelectRangeChanged != null)
					OnGraphSelectRangeChanged(this._GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, newStart);
			}
		}

		/// <summary>
		/// 選択範囲 終了時刻の前ボタンクリック時のイベント
		/// </summary>
		/// <param name="sender">イベントの発生元</param>
		/// <param name="e">イベントの引数</param>
		private void buttonSelectEndBack_Click(object sender, EventArgs e)
		{
			// Mirror of the start handlers: the new end must not exceed ReviewSelectEndDate and
			// must stay strictly after the current start.
			DateTime newEnd = this._AS60Project.PreviousCursorLocation(this._GraphIndex, this._SelectRangeEnd);
			if (newEnd > this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate) return;
			if (newEnd <= this._SelectRangeStart) return;

			DateTime newStart = this._SelectRangeStart;

			this.SetSelectRange(newStart, newEnd);

			this.DrawCursorInfo(newEnd);
			this.SetCursorPos(newEnd);
			this.DrawCursorGraphList(newEnd);
			this.DrawOctaveGraphCursor();

			if (this._AS60Project[this._GraphIndex].Analysis.Sync)
			{
				if (OnGraphSelectRangeChanged != null)
					OnGraphSelectRangeChanged(this._GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, newEnd);
			}
		}

		/// <summary>
		/// 選択範囲 終了時刻の次ボタンクリック時のイベント
		/// </summary>
		/// <param name="sender">イベントの発生元</param>
		/// <param name="e">イベントの引数</param>
		private void buttonSelectEndNext_Click(object sender, EventArgs e)
		{
			// Moves the end one location forward under the same bounds; reaching beyond
			// ReviewSelectEndDate leaves the range unchanged.
			DateTime newEnd = this._AS60Project.NextCursorLocation(this._GraphIndex, this._SelectRangeEnd);
			if (newEnd > this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate) return;
			if (newEnd <= this._SelectRangeStart) return;

			DateTime newStart = this._SelectRangeStart;

			this.SetSelectRange(newStart, newEnd);

			this.DrawCursorInfo(newEnd);
			this.SetCursorPos(newEnd);
			this.DrawCursorGraphList(newEnd);
			this.DrawOctaveGraphCursor();

			if (this._AS60Project[this._GraphIndex].Analysis.Sync)
			{
				if (OnGraphSelectRangeChanged != null)
					OnGraphSelectRangeChanged(this._GraphIndex, this._SelectRangeStart, this._SelectRangeEnd, true, newEnd);
			}
		}

		private void comboBoxLength_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndex is -1 while the combo has no selection (for example after its items
			// are cleared), and that case is ignored.
			if (this.comboBoxLength.SelectedIndex == -1)
			{
				return;
			}
			// The new range always starts at the review start. If the chosen DisplayLengthSec
			// entry is 60, the end becomes start plus 60 s.
			DateTime newStart = this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate;
			DateTime newEnd = newStart.AddSeconds(AnalysisConst.DisplayLengthSec[this.comboBoxLength.SelectedIndex]);
			this.SetRangeDateTime(newStart, newEnd, false);
			// The review dates are read again after SetRangeDateTime, so listeners receive the
			// project's dates as that call left them.
			if (this.OnOverviewSelectRangeChanged != null)
			{
				this.OnOverviewSelectRangeChanged(this._GraphIndex, this._AS60Project[this._GraphIndex].Analysis.ReviewSelectStartDate, this._AS60Project[this._GraphIndex].Analysis.ReviewSelectEndDate);
			}
		}

		/// <summary>
		/// レベル変換択肢更新
		/// </summary>
		private void UpdateComboboxItems()
		{
			// Both selections are saved so they can be restored after the item lists are rebuilt.
			// Restoring assumes each saved index is -1 or still below the new item count, which is
			// 13 in Leq mode and 11 otherwise.
			var indexTL = this.comboBoxTLCalc.SelectedIndex;
			var indexCursor = this.comboBoxCursorCalc.SelectedIndex;

			// Detached so that clearing and refilling comboBoxTLCalc does not run its selection
			// handler; comboBoxCursorCalc is rebuilt without detaching anything.
			this.comboBoxTLCalc.SelectedIndexChanged -= new EventHandler(this.comboBoxTLCalc_SelectedIndexChanged);

			this.comboBoxTLCalc.Items.Clear();
			this.comboBoxCursorCalc.Items.Clear();

			// Refreshes _CursorLN from the common configuration. Entries 0 to 4 label items 4 to
			// 8, so an entry of 5 yields the label "L5".
			AS60Config.Instance().CommonConfig.LN.CopyTo(this._CursorLN);
			string[] leqMode = new string[11];

			// Leq measurement mode adds "Leq,mov" at index 9 and "Ltm5" at the end, which shifts
			// Lpeak and LIeq up by one compared with the other modes.
			if (StoreMeasurementMode.Leq == this._AS60Project[this._GraphIndex].Data.InformationData.MeasurementMode)
			{
				leqMode = new string[13];
				leqMode[0] = "Leq";
				leqMode[1] = "LE";
				leqMode[2] = "Lmax";
				leqMode[3] = "Lmin";
				leqMode[4] = "L" + this._CursorLN[0].ToString();
				leqMode[5] = "L" + this._CursorLN[1].ToString();
				leqMode[6] = "L" + this._CursorLN[2].ToString();
				leqMode[7] = "L" + this._CursorLN[3].ToString();
				leqMode[8] = "L" + this._CursorLN[4].ToString();
				leqMode[9] = "Leq,mov";
				leqMode[10] = "Lpeak";
				leqMode[11] = "LIeq";
				leqMode[12] = "Ltm5";

				// The index-to-kind map is built only when null. A later call under a different
				// measurement mode keeps the mapping from the first call.
				if (this._Dic_DataDisplayKind == null)
				{
					this._Dic_DataDisplayKind = new Dictionary<int, DataDisplayKind>();
					this._Dic_DataDisplayKind.Add(0, DataDisplayKind.Leq);
					this._Dic_DataDisplayKind.Add(1, DataDisplayKind.LE);
					this._Dic_DataDisplayKind.Add(2, DataDisplayKind.Lmax);
					this._Dic_DataDisplayKind.Add(3, DataDisplayKind.Lmin);
					this._Dic_DataDisplayKind.Add(4, DataDisplayKind.LN1);
					this._Dic_DataDisplayKind.Add(5, DataDisplayKind.LN2);
					this._Dic_DataDisplayKind.Add(6, DataDisplayKind.LN3);
					this._Dic_DataDisplayKind.Add(7, DataDisplayKind.LN4);
					this._Dic_DataDisplayKind.Add(8, DataDisplayKind.LN5);
					this._Dic_DataDisplayKind.Add(9, DataDisplayKind.Leq_mov);
					this._Dic_DataDisplayKind.Add(10, DataDisplayKind.Lpeak);
					this._Dic_DataDisplayKind.Add(11, DataDisplayKind.LIeq);
					this._Dic_DataDisplayKind.Add(12, DataDisplayKind.Ltm5);
				}
			}
			else
			{
				leqMode[0] = "Leq";
				leqMode[1] = "LE";
				leqMode[2] = "Lmax";
				leqMode[3] = "Lmin";
				leqMode[4] = "L" + this._CursorLN[0].ToString();
				leqMode[5] = "L" + this._CursorLN[1].ToString();
				leqMode[6] = "L" + this._CursorLN[2].ToString();
				leqMode[7] = "L" + this._CursorLN[3].ToString();
				leqMode[8] = "L" + this._CursorLN[4].ToString();
				leqMode[9] = "Lpeak";
				leqMode[10] = "LIeq";

				if (this._Dic_DataDisplayKind == null)
				{
					this._Dic_DataDisplayKind = new Dictionary<int, DataDisplayKind>();
					this._Dic_DataDisplayKind.Add(0, DataDisplayKind.Leq);
					this._Dic_DataDisplayKind.Add(1, DataDisplayKind.LE);
					this._Dic_DataDisplayKind.Add(2, DataDisplayKind.Lmax);
					this._Dic_DataDisplayKind.Add(3, DataDisplayKind.Lmin);
					this._Dic_DataDisplayKind.Add(4, DataDisplayKind.LN1);
					this._Dic_DataDisplayKind.Add(5, DataDisplayKind.LN2);
					this._Dic_DataDisplayKind.Add(6, DataDisplayKind.LN3);
					this._Dic_DataDisplayKind.Add(7, DataDisplayKind.LN4);
					this._Dic_DataDisplayKind.Add(8, DataDisplayKind.LN5);
					this._Dic_DataDisplayKind.Add(9, DataDisplayKind.Lpeak);
					this._Dic_DataDisplayKind.Add(10, DataDisplayKind.LIeq);
				}
			}

			// Both combos receive the identical list, so the same index means the same level kind
			// in each.
			for (int i = 0; i < leqMode.Length; i++)
			{
				this.comboBoxTLCalc.Items.Add(leqMode[i]);
				this.comboBoxCursorCalc.Items.Add(leqMode[i]);
			}

			this.comboBoxTLCalc.SelectedIndex = indexTL;
			this.comboBoxCursorCalc.SelectedIndex = indexCursor;

			this.comboBoxTLCalc.SelectedIndexChanged += new EventHandler(this.comboBoxTLCalc_SelectedIndexChanged);
		}

		/// <summary>
		/// レベル変換択肢更新(算出面)
		/// </summary>
		private void UpdateComboboxItemsCalc()
		{
			// Same rebuild for the calculation combo. In Leq mode there are 12 items, with Ltm5
			// but no Leq,mov, so index 9 is Lpeak in both modes. No handler is detached here.
			var indexCalcCalc = this.comboBoxCalcCalc.SelectedIndex;

			this.comboBoxCalcCalc.Items.Clear();

			AS60Config.Instance().CommonConfig.LN.CopyTo(this._CalcLN);
			string[] leqMode = new string[11];

			if (StoreMeasurementMode.Leq == this._AS60Project[this._GraphIndex].Data.InformationData.MeasurementMode)
			{
				leqMode = new string[12];
				leqMode[0] = "Leq";
				leqMode[1] = "LE";
				leqMode[2] = "Lmax";
				leqMode[3] = "Lmin";
				leqMode[4] = "L" + this._CalcLN[0].ToString();
				leqMode[5] = "L" + this._CalcLN[1].ToString();
				leqMode[6] = "L" + this._CalcLN[2].ToString();
				leqMode[7] = "L" + this._CalcLN[3].ToString();
				leqMode[8] = "L" + this._CalcLN[4].ToString();
				leqMode[9] = "Lpeak";
				leqMode[10] = "LIeq";
				leqMode[11] = "Ltm5";

				// Built once, like _Dic_DataDisplayKind; its indices must match the item order
				// above.
				if (this._Dic_DataDisplayKind_CalcCalc == null)
				{
					this._Dic_DataDisplayKind_CalcCalc = new Dictionary<int, DataDisplayKind>();
					this._Dic_DataDisplayKind_CalcCalc.Add(0, DataDisplayKind.Leq);
					this._Dic_DataDisplayKind_CalcCalc.Add(1, DataDisplayKind.LE);
					this._Dic_DataDisplayKind_CalcCalc.Add(2, DataDisplayKind.Lmax);
					this._Dic_DataDisplayKind_CalcCalc.Add(3, DataDisplayKind.Lmin);
					this._Dic_DataDisplayKind_CalcCalc.Add(4, DataDisplayKind.LN1);
					this._Dic_DataDisplayKind_CalcCalc.Add(5, DataDisplayKind.LN2);
					this._Dic_DataDisplayKind_CalcCalc.Add(6, DataDisplayKind.LN3);
					this._Dic_DataDisplayKind_CalcCalc.Add(7, DataDisplayKind.LN4);
					this._Dic_DataDisplayKind_CalcCalc.Add(8, DataDisplayKind.LN5);
					this._Dic_DataDisplayKind_CalcCalc.Add(9, DataDisplayKind.Lpeak);
					this._Dic_DataDisplayKind_CalcCalc.Add(10, DataDisplayKind.LIeq);
					this._Dic_DataDisplayKind_CalcCalc.Add(11, DataDisplayKind.Ltm5);
				}
			}
			else
			{
				leqMode[0] = "Leq";
				leqMode[1] = "LE";
				leqMode[2] = "Lmax";
				leqMode[3] = "Lmin";
				leqMode[4] = "L" + this._CalcLN[0].ToString();
				leqMode[5] = "L" + this._CalcLN[1].ToString();
				leqMode[6] = "L" + this._CalcLN[2].ToString();
				leqMode[7] = "L" + this._CalcLN[3].ToString();
				leqMode[8] = "L" + this._CalcLN[4].ToString();
				leqMode[9] = "Lpeak";
				leqMode[10] = "LIeq";

				if (this._Dic_DataDisplayKind_CalcCalc == null)
				{
					this._Dic_DataDisplayKind_CalcCalc = new Dictionary<int, DataDisplayKind>();
					this._Dic_DataDisplayKind_CalcCalc.Add(0, DataDisplayKind.Leq);
					this._Dic_DataDisplayKind_CalcCalc.Add(1, DataDisplayKind.LE);
					this._Dic_DataDisplayKind_CalcCalc.Add(2, DataDisplayKind.Lmax);
					this._Dic_DataDisplayKind_CalcCalc.Add(3, DataDisplayKind.Lmin);
					this._Dic_DataDisplayKind_CalcCalc.Add(4, DataDisplayKind.LN1);
					this._Dic_DataDisplayKind_CalcCalc.Add(5, DataDisplayKind.LN2);
					this._Dic_DataDisplayKind_CalcCalc.Add(6, DataDisplayKind.LN3);
					this._Dic_DataDisplayKind_CalcCalc.Add(7, DataDisplayKind.LN4);
					this._Dic_DataDisplayKind_CalcCalc.Add(8, DataDisplayKind.LN5);
					this._Dic_DataDisplayKind_CalcCalc.Add(9, DataDisplayKind.Lpeak);
					this._Dic_DataDisplayKind_CalcCalc.Add(10, DataDisplayKind.LIeq);
				}
			}

			for (int i = 0; i < leqMode.Length; i++)
			{
				this.comboBoxCalcCalc.Items.Add(leqMode[i]);
			}

			this.comboBoxCalcCalc.SelectedIndex = indexCalcCalc;
		}

		/// <summary>
		///カーソルインフォメーションを更新する
		/// </summary>
		/// <param name="cursorPos"></param>
		public override void UpdateCursorInfo(DateTime cursorPos)
		{
			// Redraws cursor info, the cursor list and the octave cursor for the given time
			// without calling SetCursorPos.
			this.DrawCursorInfo(cursorPos);
			this.DrawCursorGraphList(cursorPos);
			this.DrawOctaveGraphCursor();
		}

		#region 順位、範囲内出力，ばらつき，データ加算リストのチェックボックスに関すること
		/// <summary>
		/// データ加算リストのチェックボックス変更時処理
		/// </summary>
		private void checkBoxListViewDisp_CheckedChanged(object sender, EventArgs e)
		{
			//各項目のチェックを全体のチェックボックスに合わせる
			if (this._IsCheckBoxSetting) return;

			// The flag is true only while this loop writes item checks; this method returns at
			// once if it finds the flag set.
			this._IsCheckBoxSetting = true;
			for (int i = 0; i < this.listViewDisp.Items.Count; i++)
			{
				// Items with empty text or one of the four band header texts lose their checkbox
				// image (StateImageIndex -1) and are not checked. Every other item copies the
				// master checkbox.
				if (this.listViewDisp.Items[i].Text == string.Empty)
				{
					this.listViewDisp.Items[i].StateImageIndex = -1;
				}
				else if (this.listViewDisp.Items[i].Text == "RT1 oct.")
				{
					this.listViewDisp.Items[i].StateImageIndex = -1;
				}
				else if (this.listViewDisp.Items[i].Text == "RT1 1/3 oct.")
				{
					this.listViewDisp.Items[i].StateImageIndex = -1;
				}
				else if (this.listViewDisp.Items[i].Text == "RT2 oct.")
				{
					this.listViewDisp.Items[i].StateImageIndex = -1;
				}
				else if (this.listViewDisp.Items[i].Text == "RT2 1/3 oct.")
				{
					this.listViewDisp.Items[i].StateImageIndex = -1;
				}
				else
				{
					this.listViewDisp.Items[i].Checked = this.checkBoxListViewDisp.Checked;
				}
			}
			this._IsCheckBoxSetting = false;

			// Starts at index 2, so the first two rows are never changed. Other non-header rows
			// get a "#" prefix when the master is unchecked, and lose it when checked. Replace
			// strips any existing "#" first, so "Main" becomes "#Main" and back, and never
			// "##Main".
			for (int i = 2; i < this.listViewCursorRight.Items.Count; i++)
			{
				if (this.listViewCursorRight.Items[i].Text == string.Empty)
					continue;
				if (this.listViewCursorRight.Items[i].Text == "RT1 oct.")
					continue;
				if (this.listViewCursorRight.Items[i].Text == "RT1 1/3 oct.")
					continue;
				if (this.listViewCursorRight.Items[i].Text == "RT2 oct.")
					continue;
				if (this.listViewCursorRight.Items[i].Text == "RT2 1/3 oct.")
					continue;

				if (this.checkBoxListViewDisp.Checked)
					this.listViewCursorRight.Items[i].Text = this.listViewCursorRight.Items[i].Text.Replace("#", "");
				else
					this.listViewCursorRight.Items[i].Text = "#" + this.listViewCursorRight.Items[i].Text.Replace("#", "");
			}

			this.SetVisibleOverUnderMarker();
		}

		/// <summary>
		/// データ種別リストのチェックボックス全体の状態を更新
		/// </summary>
		private void CheckBoxListViewDispControl()
		{
			// Starts true, so a list whose items are all headers, or an empty list, sets the
			// master checkbox to checked.
			bool isAllChecked = true;

			//全ての項目のフラグが全てTrueならチェックボックス全体をチェックする
			for (int i = 0; i < this.listViewDisp.Items.Count; i++)
			{
				if (this.listViewDisp.Items[i].Text == string.Empty)
				{
					this.listViewDisp.Items[i].StateImageIndex = -1;
					continue;
				}
				if (this.listViewDisp.Items[i].Text == "RT1 oct.")
				{
					this.listViewDisp.Items[i].StateImageIndex = -1;
					continue;
				}
				if (this.listViewDisp.Items[i].Text == "RT1 1/3 oct.")
				{
					this.listViewDisp.Items[i].StateImageIndex = -1;
					continue;
				}
				if (this.listViewDisp.Items[i].Text == "RT2 oct.")
				{
					this.listViewDisp.Items[i].StateImageIndex = -1;
					continue;
				}
				if (this.listViewDisp.Items[i].Text == "RT2 1/3 oct.")
				{
					this.listViewDisp.Items[i].StateImageIndex = -1;
					continue;
				}

				// One unchecked data item is enough to clear the master checkbox, so the scan
				// stops at the first one.
				if (!this.listViewDisp.Items[i].Checked)
				{
					isAllChecked = false;
					break;
				}
			}

			this.checkBoxListViewDisp.Checked = isAllChecked;

			this.SetVisibleOverUnderMarker();
		}

		/// <summary>
		/// オーバー/アンダーの印の表示非表示を設定する
		/// </summary>
		private void SetVisibleOverUnderMarker()
		{
			// Flags 0 to 6 stand for Main, Sub1, Sub2, Sub3, P.O.A, RT1 and RT2. A flag becomes
			// true when any checked item's text starts with that label.
			bool[] badDataAddKind = new bool[7];
			for (int i = 0; i < this.listViewDisp.Items.Count; i++)
			{
				if (this.listViewDisp.Items[i].Text == string.Empty)
					continue;
				if (this.listViewDisp.Items[i].Text == "RT1 oct.")
					continue;
				if (this.listViewDisp.Items[i].Text == "RT1 1/3 oct.")
					continue;
				if (this.listViewDisp.Items[i].Text == "RT2 oct.")
					continue;
				if (this.listViewDisp.Items[i].Text == "RT2 1/3 oct.")
					continue;

				// Padding with four spaces keeps Substring from throwing on short texts. Since
				// empty texts are skipped, every padded text has at least 5 characters, so "Sub2
				// x" gives "Sub2" and sets flag 2.
				if (DataAdditionKind.Main.ToString() == (this.listViewDisp.Items[i].Text + "    ").Substring(0, 4))
				{
					if (this.listViewDisp.Items[i].Checked)
						badDataAddKind[0] = true;
					continue;
				}

				if (DataAdditionKind.Sub1.ToString() == (this.listViewDisp.Items[i].Text + "    ").Substring(0, 4))
				{
					if (this.listViewDisp.Items[i].Checked)
						badDataAddKind[1] = true;
					continue;
				}

				if (DataAdditionKind.Sub2.ToString() == (this.listViewDisp.Items[i].Text + "    ").Substring(0, 4))
				{
					if (this.listViewDisp.Items[i].Checked)
						badDataAddKind[2] = true;
					continue;
				}

				if (DataAdditionKind.Sub3.ToString() == (this.listViewDisp.Items[i].Text + "    ").Substring(0, 4))
				{
					if (this.listViewDisp.Items[i].Checked)
						badDataAddKind[3] = true;
					continue;
				}

				// Checked before the RT prefixes, so a text starting with "P.O.A" never reaches
				// the RT1/RT2 tests.
				if ("P.O.A" == (this.listViewDisp.Items[i].Text + "    ").Substring(0, 5))
				{
					if (this.listViewDisp.Items[i].Checked)
						badDataAddKind[4] = true;
					continue;
				}

				if ("RT1" == (this.listViewDisp.Items[i].Text + "    ").Substring(0, 3))
				{
					if (this.listViewDisp.Items[i].Checked)
						badDataAddKind[5] = true;
					continue;
				}

				if ("RT2" == (this.listViewDisp.Items[i].Text + "    ").Substring(0, 3))
				{
					if (this.listViewDisp.Items[i].Checked)
						badDataAddKind[6] = true;
					continue;
				}
			}

			// P.O.A, RT1 and RT2 share the single RangeOver_POA series, shown if any of the three
			// is checked. No range-under series is set here for them.
			bool isBadVisibleOctave = false;
			if (badDataAddKind[4] == true || badDataAddKind[5] == true || badDataAddKind[6] == true)
			{
				isBadVisibleOctave = true;
			}
			this.tChartGraph.Series[(int)SeriesIndex.RangeOver_Main].Visible = badDataAddKind[0];
			this.tChartGraph.Series[(int)SeriesIndex.RangeOver_Sub1].Visible = badDataAddKind[1];
			this.tChartGraph.Series[(int)SeriesIndex.RangeOver_Sub2].Visible = badDataAddKind[2];
			this.tChartGraph.Series[(int)SeriesIndex.RangeOver_Sub3].Visible = badDataAddKind[3];
			this.tChartGraph.Series[(int)SeriesIndex.RangeOver_POA].Visible = isBadVisibleOctave;

			this.tChartGraph.Series[(int)SeriesIndex.RangeUnder_Main].Visible = badDataAddKind[0];
			this.tChartGraph.Series[(int)SeriesIndex.RangeUnder_Sub1].Visible = badDataAddKind[1];
			this.tChartGraph.Series[(int)SeriesIndex.RangeUnder_Sub2].Visible = badDataAddKind[2];
			this.tChartGraph.Series[(int)SeriesIndex.RangeUnder_Sub3].Visible = badDataAddKind[3];

			// The four range-judge series are shown or hidden together: shown if any of Main to
			// Sub3 is checked. P.O.A and RT items do not affect them.
			if (!badDataAddKind[0] && !badDataAddKind[1] && !badDataAddKind[2] && !badDataAddKind[3])
			{
				this.tChartGraph.Series[(int)SeriesIndex.RangeJudge_Main].Visible = false;
				this.tChartGraph.Series[(int)SeriesIndex.RangeJudge_Sub1].Visible = false;
				this.tChartGraph.Series[(int)SeriesIndex.RangeJudge_Sub2].Visible = false;
				this.tChartGraph.Series[(int)SeriesIndex.RangeJudge_Sub3].Visible = false;
			}
			else
			{
				this.tChartGraph.Series[(int)SeriesIndex.RangeJudge_Main].Visible = true;
				this.tChartGraph.Series[(int)SeriesIndex.RangeJudge_Sub1].Visible = true;
				this.tChartGraph.Series[(int)SeriesIndex.RangeJudge_Sub2].Visible = true;
				this.tChartGraph.Series[(int)SeriesIndex.RangeJudge_Sub3].Visible = true;
			}
		}
		#endregion

		/// <summary>
		/// カーソルグラフ領域のリスト表示切替用コンボボックス選択時処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxCursorBand_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The -1 case (no selection) is ignored before anything is stored.
				if (-1 == this.comboBoxCursorBand.SelectedIndex) return;

				// The band kind is stored before the redraws. If a redraw throws, the exception is
				// swallowed below and the new kind stays stored.
				this._AS60Project[this._GraphIndex].Analysis.OctaveCursorDspBandKind = (DataDisplayBandKind)this.comboBoxCursorBand.SelectedIndex;

				this.DrawCursorGraphList(this._CursorPos);
				this.DrawOctaveGraphCursor();
				this.SelectCursorList();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 算出グラフ領域のリスト表示切替用コンボボックス選択時処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxCalcBand_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Same pattern for the calculation side: store the band kind, then redraw the
				// calculation info, with exceptions swallowed.
				if (-1 == this.comboBoxCalcBand.SelectedIndex) return;

				this._AS60Project[this._GraphIndex].Analysis.OctaveCalculationDspBandKind = (DataDisplayBandKind)this.comboBoxCalcBand.SelectedIndex;

				this.DrawCalcInfo();
			}
			catch (Exception)
			{
			}
		}

		#endregion
	}
}
