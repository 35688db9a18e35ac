/*
 * Keeps the cursor on the octave-difference chart and the selected row of the difference list in
 * step through the shared field _SelectCursorOctave, and builds the channel label and the Y-axis
 * auto-scale bounds. When the user moves the cursor, DoCursorChangeEventHandler maps the X
 * position to a DataAdditionKind, stores it, and calls SelectCursorList to select the matching
 * row. SetGraphCursor works the other way, placing the cursor from the stored kind. Two layouts
 * exist: for machines where Common.IsNX43RT63RT is true, fixed X positions 0, 1.2, 2.4, 3.6 and
 * 4.8 plus band index tables are used; for all others, integer positions 0, 2 and 4 plus tables
 * are used. The machine is always taken from the project of cursor point 0.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Collections.Generic;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
	public partial class FormOctaveDiff : Form
	{
		/// <summary>
		/// カーソル移動
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void DoCursorChangeEventHandler(object sender, Steema.TeeChart.Tools.CursorChangeEventArgs e)
		{
			CursorTool cursortool = (CursorTool)tChartDiff.Tools[0];

			// Main is the fallback: if X matches no fixed position and no table entry, the row for
			// Main is selected.
			DataAdditionKind posOctave = DataAdditionKind.Main;
			// The graph of cursor point 0 picks the project whose octave mode decides which band
			// table is searched below.
			int baseIndex = this._CursorPointInfo[0].GraphIndex;

			// AS-60/RT
			if (Common.IsNX43RT63RT(this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName))
			{
				double posX = e.XValue;

				// _CursorControl is true while this handler runs, so a cursor change raised during
				// the handling (for example from the row selection below) returns here instead of
				// recursing.
				if (this._CursorControl)
				{
					return;
				}

				try
				{
					_CursorControl = true;
					// These exact positions are the values SetGraphCursor writes for Main, Sub1,
					// Sub2, Sub3 and POA, so a cursor placed by code maps back to the same kind.
					if (0 == posX)
					{
						posOctave = DataAdditionKind.Main;
					}
					else if (1.2 == posX)
					{
						posOctave = DataAdditionKind.Sub1;
					}
					else if (2.4 == posX)
					{
						posOctave = DataAdditionKind.Sub2;
					}
					else if (3.6 == posX)
					{
						posOctave = DataAdditionKind.Sub3;
					}
					else if (4.8 == posX)
					{
						posOctave = DataAdditionKind.POA;
					}
					else
					{
						Dictionary<DataAdditionKind, int> dicOct1 = null;		// オクターブインデックス
						Dictionary<DataAdditionKind, int> dicOct3 = null;		// 1/3オクターブインデックス

						// The display range picks the pair of index tables (octave and 1/3 octave)
						// whose integer values are the X positions of each band.
						switch (this._OctRange)
						{
						case DisplayOctaveRange.Low:
							dicOct1 = AnalysisConstRT.Octave1_LowListIndex;
							dicOct3 = AnalysisConstRT.Octave3_LowListIndex;
							break;

						case DisplayOctaveRange.Mid:
							dicOct1 = AnalysisConstRT.Octave1_MidListIndex;
							dicOct3 = AnalysisConstRT.Octave3_MidListIndex;
							break;

						case DisplayOctaveRange.All:
							dicOct1 = AnalysisConstRT.Octave1_AllListIndex;
							dicOct3 = AnalysisConstRT.Octave3_AllListIndex;
							break;
						}

                        // The project's own octave mode is checked first; only when it is neither
                        // Oct1 nor Oct3 does the mode chosen in comboBoxMode decide. Only the
                        // combo-box 1/3 octave case uses the "RT2" base for
                        // ChgNormDataAdditionKind; the other three cases use "RT1".
                        if (this._AS60Project[baseIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct1)
                        {
                            foreach (KeyValuePair<DataAdditionKind, int> kvp in dicOct1)
                            {
                                string bandBase = "RT1";
                                // The table value is an int compared with the double X, so only a
                                // cursor sitting exactly on a band position matches; anything else
                                // keeps Main.
                                if (posX == kvp.Value)
                                {
                                    posOctave = Common.ChgNormDataAdditionKind(kvp.Key, bandBase);
                                    break;
                                }
                            }
                        }
                        else if (this._AS60Project[baseIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct3)
                        {
                            string bandBase = "RT1";
                            foreach (KeyValuePair<DataAdditionKind, int> kvp in dicOct3)
                            {
                                if (posX == kvp.Value)
                                {
                                    posOctave = Common.ChgNormDataAdditionKind(kvp.Key, bandBase);
                                    break;
                                }
                            }
                        }
                        else if (_AnalysisModeOctave[this.comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct1)
                        {
                            foreach (KeyValuePair<DataAdditionKind, int> kvp in dicOct1)
                            {
                                string bandBase = "RT1";
                                if (posX == kvp.Value)
                                {
                                    posOctave = Common.ChgNormDataAdditionKind(kvp.Key, bandBase);
                                    break;
                                }
                            }
                        }
                        else if (_AnalysisModeOctave[this.comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct3)
                        {
                            string bandBase = "RT2";
                            foreach (KeyValuePair<DataAdditionKind, int> kvp in dicOct3)
                            {
                                if (posX == kvp.Value)
                                {
                                    posOctave = Common.ChgNormDataAdditionKind(kvp.Key, bandBase);
                                    break;
                                }
                            }
                        }
                    }

					// カーソル位置のレベル値
					if (this._SelectCursorOctave != posOctave)
					{
						// ユーザー操作によるカーソル移動
						// 一覧のオクターブ行を移動させる。
						this._SelectCursorOctave = posOctave;
						// The row is moved only when the kind changes, so repeated events at the
						// same position do not reselect or scroll the list.
						SelectCursorList();
					}
				}
				finally
				{
					// The guard is cleared in finally so a failed lookup does not block all later
					// cursor events.
					_CursorControl = false;
				}
				return;
			}

			//
			// AS-70/14
			//
			int intPosOct = (int)(e.XValue + 0.5);

			if (this._CursorControl)
			{
				return;
			}

			try
			{
				this._CursorControl = true;
				// The X value was rounded by adding 0.5 and truncating, e.g. 1.6 gives 2 (Main)
				// and 3.7 gives 4 (POA); positions 0, 2 and 4 are the fixed Sub, Main and POA
				// slots, and any other integer is looked up in the band tables.
				switch (intPosOct)
				{
				case 2:
					posOctave = DataAdditionKind.Main;
					break;
				case 0:
					posOctave = DataAdditionKind.Sub;
					break;
				case 4:
					posOctave = DataAdditionKind.POA;
					break;
				default:
					Dictionary<DataAdditionKind, int> dicOct1 = null;		// オクターブインデックス
					Dictionary<DataAdditionKind, int> dicOct3 = null;		// 1/3オクターブインデックス

					// SXA1
					if (this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
					{
						// The SXA1RT machine uses its own index tables regardless of the display
						// range.
						dicOct1 = AnalysisConstRT.Octave1_SXA1ListIndex;
						dicOct3 = AnalysisConstRT.Octave3_SXA1ListIndex;
					}
					else
					{
						switch (this._OctRange)
						{
						case DisplayOctaveRange.Low:
							dicOct1 = AnalysisConstRT.Octave1_LowListIndex;
							dicOct3 = AnalysisConstRT.Octave3_LowListIndex;
							break;

						case DisplayOctaveRange.Mid:
							dicOct1 = AnalysisConstRT.Octave1_MidListIndex;
							dicOct3 = AnalysisConstRT.Octave3_MidListIndex;
							break;

						case DisplayOctaveRange.All:
							dicOct1 = AnalysisConstRT.Octave1_AllListIndex;
							dicOct3 = AnalysisConstRT.Octave3_AllListIndex;
							break;
						}
					}

					// Oct1 and OctB both use the octave table; every other mode uses the 1/3
					// octave table. Keys are stored as they are, with no band-base conversion as
					// in the branch above.
					if (this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct1 ||
						this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.OctB)
					{
						foreach (KeyValuePair<DataAdditionKind, int> kvp in dicOct1)
						{
							if (intPosOct == kvp.Value)
							{
								posOctave = kvp.Key;
								break;
							}
						}
					}
					else
					{
						foreach (KeyValuePair<DataAdditionKind, int> kvp in dicOct3)
						{
							if (intPosOct == kvp.Value)
							{
								posOctave = kvp.Key;
								break;
							}
						}
					}
					break;
				}

				// カーソル位置のレベル値
				if (this._SelectCursorOctave != posOctave)
				{
					// ユーザー操作によるカーソル移動
					// 一覧のオクターブ行を移動させる。
					this._SelectCursorOctave = posOctave;
					SelectCursorList();
				}
			}
			finally
			{
				this._CursorControl = false;
			}
		}

		/// <summary>
		/// Walks the list rows in order and selects the first whose Tag equals _SelectCursorOctave,
		/// records its index in _SelectCursorOctaveIndex and scrolls it into view; if no row
		/// matches, nothing is selected and the index is left unchanged.
		/// </summary>
		void SelectCursorList()
		{
			for (int i = 0; i < this.listViewDiff.Items.Count; i++)
			{
				if (Common.IsNX43RT63RT(this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName))
				{
					// Blank rows and the RT1/RT2 heading rows are passed over before their Tag is
					// cast to DataAdditionKind.
					if (this.listViewDiff.Items[i].Text == string.Empty ||
						this.listViewDiff.Items[i].Text == "RT1 oct." ||
						this.listViewDiff.Items[i].Text == "RT1 1/3 oct." ||
						this.listViewDiff.Items[i].Text == "RT2 oct." ||
						this.listViewDiff.Items[i].Text == "RT2 1/3 oct.")
					{
						continue;
					}

					if ((DataAdditionKind)(this.listViewDiff.Items[i].Tag) == this._SelectCursorOctave)
					{
						this._SelectCursorOctaveIndex = i;

						this.listViewDiff.Items[i].Selected = true;
						this.listViewDiff.EnsureVisible(i);
						return;
					}
				}
				else
				{
					// Here every row's Tag is cast, so each row in this layout must carry a
					// DataAdditionKind.
					if ((DataAdditionKind)(this.listViewDiff.Items[i].Tag) == this._SelectCursorOctave)
					{
						this._SelectCursorOctaveIndex = i;

						this.listViewDiff.Items[i].Selected = true;
						this.listViewDiff.EnsureVisible(i);
						return;
					}
				}
			}
		}

		/// <summary>
		/// カーソル 初期設定
		/// </summary>
		void SetGraphCursor()
		{
			CursorTool cursortool = (CursorTool)tChartDiff.Tools[0];

			// AS-60/RT
			if (Common.IsNX43RT63RT(this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName))
			{
				// Inverse of the cursor handler: the stored kind is turned back into an X
				// position; NoData leaves the cursor where it is.
				switch (this._SelectCursorOctave)
				{
				case DataAdditionKind.NoData:
					return;

				case DataAdditionKind.Main:
					cursortool.XValue = 0;
					return;

				case DataAdditionKind.Sub1:
					cursortool.XValue = 1.2;
					return;

				case DataAdditionKind.Sub2:
					cursortool.XValue = 2.4;
					return;
                
				case DataAdditionKind.Sub3:
					cursortool.XValue = 3.6;
					return;

				case DataAdditionKind.POA:
					cursortool.XValue = 4.8;
					return;
				default:
					Dictionary<DataAdditionKind, int> dicOct1 = null;		// オクターブインデックス
					Dictionary<DataAdditionKind, int> dicOct3 = null;		// 1/3オクターブインデックス

					switch (this._OctRange)
					{
					case DisplayOctaveRange.Low:
						dicOct1 = AnalysisConstRT.Octave1_LowListIndex;
						dicOct3 = AnalysisConstRT.Octave3_LowListIndex;
						break;

					case DisplayOctaveRange.Mid:
						dicOct1 = AnalysisConstRT.Octave1_MidListIndex;
						dicOct3 = AnalysisConstRT.Octave3_MidListIndex;
						break;

					case DisplayOctaveRange.All:
						dicOct1 = AnalysisConstRT.Octave1_AllListIndex;
						dicOct3 = AnalysisConstRT.Octave3_AllListIndex;
						break;
					}

					// The handler stores table keys after ChgNormDataAdditionKind, so the stored
					// kind goes through Common.ChgDataAdditionKind before it is looked up in the
					// same tables. The octave table is tried before the 1/3 octave table; a kind
					// found in neither leaves the cursor unmoved.
					if (dicOct1.ContainsKey(Common.ChgDataAdditionKind(this._SelectCursorOctave)))
					{
						cursortool.XValue = dicOct1[Common.ChgDataAdditionKind(this._SelectCursorOctave)];
						return;
					}
					else if (dicOct3.ContainsKey(Common.ChgDataAdditionKind(this._SelectCursorOctave)))
					{
						cursortool.XValue = dicOct3[Common.ChgDataAdditionKind(this._SelectCursorOctave)];
						return;
					}
					break;
				}
				return;
			}

			//
			// AS-70/14
			//
			switch (this._SelectCursorOctave)
			{
			case DataAdditionKind.NoData:
				return;
			case DataAdditionKind.Main:
				// Main at 2, Sub at 0 and POA at 4 are the positions the handler's rounding switch
				// maps back to these kinds.
				cursortool.XValue = 2;
				return;

			case DataAdditionKind.Sub:
				cursortool.XValue = 0;
				return;

			case DataAdditionKind.POA:
				cursortool.XValue = 4;
				return;
			default:
				Dictionary<DataAdditionKind, int> dicOct1 = null;		// オクターブインデックス
				Dictionary<DataAdditionKind, int> dicOct3 = null;		// 1/3オクターブインデックス

				// SXA1
				if (this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
				{
					dicOct1 = AnalysisConstRT.Octave1_SXA1ListIndex;
					dicOct3 = AnalysisConstRT.Octave3_SXA1ListIndex;
				}
				else
				{
					switch (this._OctRange)
					{
					case DisplayOctaveRange.Low:
						dicOct1 = AnalysisConstRT.Octave1_LowListIndex;
						dicOct3 = AnalysisConstRT.Octave3_LowListIndex;
						break;

					case DisplayOctaveRange.Mid:
						dicOct1 = AnalysisConstRT.Octave1_MidListIndex;
						dicOct3 = AnalysisConstRT.Octave3_MidListIndex;
						break;

					case DisplayOctaveRange.All:
						dicOct1 = AnalysisConstRT.Octave1_AllListIndex;
						dicOct3 = AnalysisConstRT.Octave3_AllListIndex;
						break;
					}
				}

				// Stored kinds in this layout are raw table keys, so they are looked up directly;
				// a kind in neither table leaves the cursor unmoved.
				if (dicOct1.ContainsKey(this._SelectCursorOctave))
				{
					cursortool.XValue = dicOct1[this._SelectCursorOctave];
					return;
				}
				else if (dicOct3.ContainsKey(this._SelectCursorOctave))
				{
					cursortool.XValue = dicOct3[this._SelectCursorOctave];
					return;
				}
				break;
			}

		}

		/// <summary>
		/// 周波数特性名称生成(Z(HPF),…)
		/// </summary>
		/// <param name="freqString">周波数特性文字列</param>
		/// <param name="baseString">周波数特性基データ文字列</param>
		/// <returns></returns>
		private string ReplaceZFreq(string freqString, string baseString)
		{
			// For the three listed base strings every "Z" in freqString is replaced by the full
			// base name, e.g. with base "Z(HPF)" each "Z" becomes "Z(HPF)"; any other base returns
			// freqString unchanged.
			switch (baseString)
			{
			case "Z(HPF)":
				return freqString.Replace("Z", "Z(HPF)");
			case "Z(LPF100Hz)":
				return freqString.Replace("Z", "Z(LPF100Hz)");
			case "Z(LPF500Hz)":
				return freqString.Replace("Z", "Z(LPF500Hz)");
			default:
				break;
			}
			return freqString;
		}

		/// <summary>
		/// カーソル位置の 周波数特性/時間特性ラベル を設定する。
		/// </summary>
		/// <param name="label"></param>
		/// <param name="pointIndex"></param>
		void SetCursorPointAttribute(Label label, int pointIndex)
		{
			// AS-60/RT
			if (Common.IsNX43RT63RT(this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName))
			{
				DataKind kindM   = DataKind.NoData;
				DataKind kindSub1 = DataKind.NoData;
				DataKind kindSub2 = DataKind.NoData;
				DataKind kindSub3 = DataKind.NoData;
				DataKind kindBand0 = DataKind.NoData;
				DataKind kindBand1 = DataKind.NoData;

				// The point's own graph selects the project, so each cursor point can describe a
				// different project, while the layout branch above was chosen from point 0.
				int projIndex = this._CursorPointInfo[pointIndex].GraphIndex;

				// 基準時間
				if (this._AS60Project[projIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp
				 && this._CursorPointInfo[pointIndex].EndDate == DateTime.MinValue
				   )
				{
					// 基準時間 Leq
					kindM = Common.GetDataKindIndex(this._AS60Project[projIndex].Data.InformationData.AttributeFreqMain, this._AS60Project[projIndex].Data.InformationData.AttributeTimeMain);
					kindSub1 = Common.GetDataKindIndex(this._AS60Project[projIndex].Data.InformationData.AttributeFreqSub1, this._AS60Project[projIndex].Data.InformationData.AttributeTimeSub1);
					kindSub2 = Common.GetDataKindIndex(this._AS60Project[projIndex].Data.InformationData.AttributeFreqSub2, this._AS60Project[projIndex].Data.InformationData.AttributeTimeSub2);
					kindSub3 = Common.GetDataKindIndex(this._AS60Project[projIndex].Data.InformationData.AttributeFreqSub3, this._AS60Project[projIndex].Data.InformationData.AttributeTimeSub3);
					kindBand0 = Common.GetDataKindIndex(this._AS60Project[projIndex].Data.InformationData.Band_Frequency, this._AS60Project[projIndex].Data.InformationData.Band_Time);
					kindBand1 = Common.GetDataKindIndex(this._AS60Project[projIndex].Data.InformationData.Band_Frequency, this._AS60Project[projIndex].Data.InformationData.Band2_Time);

					// In the reference-time case (Lp measurement and a point with no end date) the
					// kinds come from the two-argument GetDataKindIndex and are shown with
					// DataKind.ToString, not with StringAdapter as in the normal-time case below.
					string labelString = string.Empty;
					// Main
					if ("On" == this._AS60Project[projIndex].Data.InformationData.AttributeMainChannel)
					{
						// Main starts the text and the later parts begin with two spaces, so if
						// Main is off the label starts with "  Sub1:".
						labelString = "Main:" + ReplaceZFreq(kindM.ToString(), this._AS60Project[projIndex].Data.InformationData.AttributeFreqMain);
					}
					// Sub1
					if ("On" == this._AS60Project[projIndex].Data.InformationData.AttributeSubChannel1)
					{
						labelString += "  Sub1:" + ReplaceZFreq(kindSub1.ToString(), this._AS60Project[projIndex].Data.InformationData.AttributeFreqSub1);
					}

					// Sub2
					if ("On" == this._AS60Project[projIndex].Data.InformationData.AttributeSubChannel2)
					{
						labelString += "  Sub2:" + ReplaceZFreq(kindSub2.ToString(), this._AS60Project[projIndex].Data.InformationData.AttributeFreqSub2);
					}

                    // Sub3
                    if ("On" == this._AS60Project[projIndex].Data.InformationData.AttributeSubChannel3)
                    {
                        labelString += "  Sub3:" + ReplaceZFreq(kindSub3.ToString(), this._AS60Project[projIndex].Data.InformationData.AttributeFreqSub3);
                    }

					// Band
					if (this._AS60Project[projIndex].Data.InformationData.AnalysisMode == "Octave")
					{
						// "Octave" and "1/3 Octave" add RT2 only when Additional_Band is "On";
						// "Octave + 1/3 Octave" always adds both; any other mode adds no band
						// part. RT1 and RT2 share Band_Frequency and differ only in time attribute
						// (Band_Time and Band2_Time).
						labelString += "  RT1:" + ReplaceZFreq(kindBand0.ToString(), this._AS60Project[projIndex].Data.InformationData.Band_Frequency);

						if (this._AS60Project[projIndex].Data.InformationData.Additional_Band == "On")
						{
							labelString += "  RT2:" + ReplaceZFreq(kindBand1.ToString(), this._AS60Project[projIndex].Data.InformationData.Band_Frequency);
						}
					}
					else if (this._AS60Project[projIndex].Data.InformationData.AnalysisMode == "1/3 Octave")
					{
						labelString += "  RT1:" + ReplaceZFreq(kindBand0.ToString(), this._AS60Project[projIndex].Data.InformationData.Band_Frequency);

						if (this._AS60Project[projIndex].Data.InformationData.Additional_Band == "On")
						{
							labelString += "  RT2:" + ReplaceZFreq(kindBand1.ToString(), this._AS60Project[projIndex].Data.InformationData.Band_Frequency);
						}
					}
					else if (this._AS60Project[projIndex].Data.InformationData.AnalysisMode == "Octave + 1/3 Octave")
					{
						labelString += "  RT1:" + ReplaceZFreq(kindBand0.ToString(), this._AS60Project[projIndex].Data.InformationData.Band_Frequency);
						labelString += "  RT2:" + ReplaceZFreq(kindBand1.ToString(), this._AS60Project[projIndex].Data.InformationData.Band_Frequency);
					}
					// The label text is replaced as a whole, not appended to.
					label.Text = labelString;
					return;
				}

				// 通常時間
				kindM = Common.GetDataKindIndex(this._AS60Project[projIndex].Data.InformationData.MachineName, this._AS60Project[projIndex].Data.InformationData.AttributeFreqMain, this._AS60Project[projIndex].Data.InformationData.AttributeTimeMain, this._SelectKind);;
				// Normal-time kinds use the overload that also takes the machine name and the kind
				// chosen in _SelectKind.
				kindSub1 = Common.GetDataKindIndex(this._AS60Project[projIndex].Data.InformationData.MachineName, this._AS60Project[projIndex].Data.InformationData.AttributeFreqSub1, this._AS60Project[projIndex].Data.InformationData.AttributeTimeSub1, this._SelectKind);;
				kindSub2 = Common.GetDataKindIndex(this._AS60Project[projIndex].Data.InformationData.MachineName, this._AS60Project[projIndex].Data.InformationData.AttributeFreqSub2, this._AS60Project[projIndex].Data.InformationData.AttributeTimeSub2, this._SelectKind);;
                kindSub3 = Common.GetDataKindIndex(this._AS60Project[projIndex].Data.InformationData.MachineName, this._AS60Project[projIndex].Data.InformationData.AttributeFreqSub3, this._AS60Project[projIndex].Data.InformationData.AttributeTimeSub3, this._SelectKind);
				kindBand0 = Common.GetDataKindIndex(this._AS60Project[projIndex].Data.InformationData.MachineName, this._AS60Project[projIndex].Data.InformationData.Band_Frequency, this._AS60Project[projIndex].Data.InformationData.Band_Time, this._SelectKind);;
				kindBand1 = Common.GetDataKindIndex(this._AS60Project[projIndex].Data.InformationData.MachineName, this._AS60Project[projIndex].Data.InformationData.Band_Frequency, this._AS60Project[projIndex].Data.InformationData.Band2_Time, this._SelectKind);;

				// The configured LN values are copied into a five-element buffer that is passed to
				// DataKindString2 for every channel below.
				float [] fDBVelocityAcceleration = new float[5];
				AS60Config.Instance().CommonConfig.LN.CopyTo(fDBVelocityAcceleration);

				string labelStringEx = string.Empty;
				// Main
				if ("On" == this._AS60Project[projIndex].Data.InformationData.AttributeMainChannel)
				{
					labelStringEx = "Main:" + ReplaceZFreq(StringAdapter.DataKindString2(kindM, fDBVelocityAcceleration), this._AS60Project[projIndex].Data.InformationData.AttributeFreqMain);
				}
				// Sub1
				if ("On" == this._AS60Project[projIndex].Data.InformationData.AttributeSubChannel1)
				{
					labelStringEx += "  Sub1:" + ReplaceZFreq(StringAdapter.DataKindString2(kindSub1, fDBVelocityAcceleration), this._AS60Project[projIndex].Data.InformationData.AttributeFreqSub1);
				}
				// Sub2
				if ("On" == this._AS60Project[projIndex].Data.InformationData.AttributeSubChannel2)
				{
					labelStringEx += "  Sub2:" + ReplaceZFreq(StringAdapter.DataKindString2(kindSub2, fDBVelocityAcceleration), this._AS60Project[projIndex].Data.InformationData.AttributeFreqSub2);
				}
				// Sub3
				if ("On" == this._AS60Project[projIndex].Data.InformationData.AttributeSubChannel3)
				{
					labelStringEx += "  Sub3:" + ReplaceZFreq(StringAdapter.DataKindString2(kindSub3, fDBVelocityAcceleration), this._AS60Project[projIndex].Data.InformationData.AttributeFreqSub3);
				}

				// Band
				if (this._AS60Project[projIndex].Data.InformationData.AnalysisMode == "Octave")
				{
					labelStringEx += "  RT1:" + ReplaceZFreq(StringAdapter.DataKindString2(kindBand0, fDBVelocityAcceleration), this._AS60Project[projIndex].Data.InformationData.Band_Frequency);

					if (this._AS60Project[projIndex].Data.InformationData.Additional_Band == "On")
					{
						labelStringEx += "  RT2:" + ReplaceZFreq(StringAdapter.DataKindString2(kindBand1, fDBVelocityAcceleration), this._AS60Project[projIndex].Data.InformationData.Band_Frequency);
					}
				}
				else if (this._AS60Project[projIndex].Data.InformationData.AnalysisMode == "1/3 Octave")
				{
					labelStringEx += "  RT1:" + ReplaceZFreq(StringAdapter.DataKindString2(kindBand0, fDBVelocityAcceleration), this._AS60Project[projIndex].Data.InformationData.Band_Frequency);

					if (this._AS60Project[projIndex].Data.InformationData.Additional_Band == "On")
					{
						labelStringEx += "  RT2:" + ReplaceZFreq(StringAdapter.DataKindString2(kindBand1, fDBVelocityAcceleration), this._AS60Project[projIndex].Data.InformationData.Band_Frequency);
					}
				}
				else if (this._AS60Project[projIndex].Data.InformationData.AnalysisMode == "Octave + 1/3 Octave")
				{
					labelStringEx += "  RT1:" + ReplaceZFreq(StringAdapter.DataKindString2(kindBand0, fDBVelocityAcceleration), this._AS60Project[projIndex].Data.InformationData.Band_Frequency);
					labelStringEx += "  RT2:" + ReplaceZFreq(StringAdapter.DataKindString2(kindBand1, fDBVelocityAcceleration), this._AS60Project[projIndex].Data.InformationData.Band_Frequency);
				}

				label.Text = labelStringEx;

				return;
			}

			//
			// AS-70/14
			//
			DataKind kindMain = DataKind.NoData;
			// Kinds start as NoData; for the SXA1RT machine Sub is never computed and stays
			// NoData.
			DataKind kindSub = DataKind.NoData;
			DataKind kindBand = DataKind.NoData;

			int pIndex = this._CursorPointInfo[pointIndex].GraphIndex;

			// 基準時間
			if (this._AS60Project[pIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp
			 && this._CursorPointInfo[pointIndex].EndDate == DateTime.MinValue
			 // 基準時間 Leq
			   )
			{
				// The reference-time test is the same as in the other layout: Lp measurement and
				// an end date of DateTime.MinValue.
				kindMain = Common.GetDataKindIndex(this._AS60Project[pIndex].Data.InformationData.AttributeFreq, this._AS60Project[pIndex].Data.InformationData.AttributeTime);
				if (this._AS60Project[pIndex].Data.InformationData.MachineName != MachineType.SXA1RT)
				{
					kindSub = Common.GetDataKindIndex(this._AS60Project[pIndex].Data.InformationData.Sub_Frequency, this._AS60Project[pIndex].Data.InformationData.Sub_Time);
				}
				kindBand = Common.GetDataKindIndex(this._AS60Project[pIndex].Data.InformationData.Band_Frequency, this._AS60Project[pIndex].Data.InformationData.Band_Time);
			}
			else
			{
				// 通常時間
				kindMain = Common.GetDataKindIndex(this._AS60Project[pIndex].Data.InformationData.MachineName, this._AS60Project[pIndex].Data.InformationData.AttributeFreq, this._AS60Project[pIndex].Data.InformationData.AttributeTime, this._SelectKind);;
				if (this._AS60Project[pIndex].Data.InformationData.MachineName != MachineType.SXA1RT)
				{
					kindSub = Common.GetDataKindIndex(this._AS60Project[pIndex].Data.InformationData.MachineName, this._AS60Project[pIndex].Data.InformationData.Sub_Frequency, this._AS60Project[pIndex].Data.InformationData.Sub_Time, this._SelectKind);;
				}
				kindBand = Common.GetDataKindIndex(this._AS60Project[pIndex].Data.InformationData.MachineName, this._AS60Project[pIndex].Data.InformationData.Band_Frequency, this._AS60Project[pIndex].Data.InformationData.Band_Time, this._SelectKind);;
			}

			// Parts here are separated by a single space, and neither ReplaceZFreq nor the LN
			// buffer is applied; the Sub part is left out for SXA1RT.
			string labelStringMain = "Main:" + StringAdapter.DataKindString2(kindMain);
			if (this._AS60Project[pIndex].Data.InformationData.MachineName != MachineType.SXA1RT)
			{
				labelStringMain += " Sub:" + StringAdapter.DataKindString2(kindSub);
			}
			labelStringMain += " Band:" + StringAdapter.DataKindString2(kindBand);
			label.Text = labelStringMain;

		}

		/// <summary>
		/// 差分値の最大・最小を求める
		/// </summary>
		void DiffAutoScaleCheck()
		{
			// Values equal to float.MinValue are skipped, so they are never taken as the minimum.
			// If there are no items, or every value is skipped, max stays float.MinValue and min
			// stays float.MaxValue, leaving _AutoYMin above _AutoYMax.
			float max = float.MinValue;
			float min = float.MaxValue;

			foreach (AS60ConversionItems calcItem in this._OctaveDataDelta.Items.CalcItems)
			{
				if (calcItem.Value != float.MinValue)
				{
					if (max < calcItem.Value)
					{
						max = calcItem.Value;
					}
					if (min > calcItem.Value)
					{
						min = calcItem.Value;
					}
				}
			}
			// Example: values 3.5, float.MinValue and -1.2 give _AutoYMax 3.5 and _AutoYMin -1.2.
			this._AutoYMax = max;
			this._AutoYMin = min;
		}
	}
}
