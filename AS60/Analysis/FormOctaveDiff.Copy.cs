/*
 * Builds tab-separated text for the octave difference view and puts it on the clipboard; it also
 * holds a POA frequency lookup and the two range combo handlers. DiffCopy picks one of two layouts
 * from the machine type of the first cursor's graph. It then picks a data source from that cursor:
 * a selected range (EndDate set) reads OctaveData filtered by _SelectKind, otherwise the
 * measurement mode chooses between the point's CalcItems (Lp) and OctaveData (Leq). Each branch
 * appends label-tab-value rows to one shared list, inserting a header line before the first row of
 * each group. The list is joined with CRLF and copied, and all lookups go through
 * _CursorPointInfo[0], so at least one cursor entry must exist.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Report;
using Drameza.ELVERIX.AS60;
using System.Linq;

namespace Drameza.ELVERIX.AS60.Analysis
{
	public partial class FormOctaveDiff : Form
	{
		/// <summary>
		/// Fixed pair of octave analysis modes, Oct1 then Oct3; it is static, so every form
		/// instance shares it.
		/// </summary>
		private static AnalysisModeOctave[] _AnalysisModeOctave = new AnalysisModeOctave[]
		{
			AnalysisModeOctave.Oct1, AnalysisModeOctave.Oct3
		};

		#region クリップボードへのコピー
		/// <summary>
		/// クリップボードへのコピー
		/// </summary>
		private void DiffCopy()
		{
			// Rows collected in output order; each entry becomes one clipboard line.
			List<string> lines = new List<string>();
			// bFirstData and bFirstData1 make the "oct." and "1/3 oct." header rows appear once,
			// just before the first row of their band list; only the non-43RT/63RT branch uses
			// them.
			bool bFirstData = true;
			bool bFirstData1 = true;

			// Only the graph of the first cursor decides the layout; other cursors are not read
			// here.
			if (Common.IsNX43RT63RT(this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName))
			{
				// 43RT/63RTのクリップボードへのコピー

                DataKind outputData = DataKind.NoData;

                // pOA1 and pOA2 do the same job for the RT1 and RT2 headers in this branch: each
                // header text is added once, just before the first RT1 or RT2 row.
                bool pOA1 = false;
                bool pOA2 = false;
                // If AnalysisMode matches none of the three strings below, both headers stay empty
                // and an empty line is written in their place.
                string tmpstr1 = string.Empty;
                string tmpstr2 = string.Empty;
                // 分析方式によって、挿入文字列を設定
                if ("Octave" == this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisMode)
                {
                    tmpstr1 = "RT1 oct.";
                    tmpstr2 = "RT2 oct.";
                }
                else if ("1/3 Octave" == this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisMode)
                {
                    tmpstr1 = "RT1 1/3 oct.";
                    tmpstr2 = "RT2 1/3 oct.";
                }
                else if ("Octave + 1/3 Octave" == this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisMode)
                {
                    // The combined mode labels RT1 as 1/1 octave and RT2 as 1/3 octave.
                    tmpstr1 = "RT1 oct.";
                    tmpstr2 = "RT2 1/3 oct.";
                }

				// A set EndDate means a range is selected, so rows come from OctaveData for the
				// selection rather than from a single point.
				if (_CursorPointInfo[0].EndDate != DateTime.MinValue)
				{
					int graphIndex = _CursorPointInfo[0].GraphIndex;
					foreach (var item in _OctaveDataDelta.Items.OctaveData(
							this._AS60Project[graphIndex].Data.InformationData, _SelectKind, false))
					{
						// POA rows are dropped when Dis_Partial_Over_All is "Off"; the empty
						// branch does that by writing nothing.
						if (item.Octave == DataAdditionKind.POA && ("Off" == this._AS60Project[graphIndex].Data.InformationData.Dis_Partial_Over_All))
						{
						}
						else
						{
                            // Only the Leq case filters out main-kind rows; every other mode keeps
                            // them.
                            switch (this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode)
							{
								case StoreMeasurementMode.Leq:
								{
									// For Main and Sub1-Sub3, indices listed in NX43RTMainKind are
									// skipped with continue, which also skips the row appended
									// below.
									if (DataAdditionKind.Main == item.Octave ||
										DataAdditionKind.Sub1 == item.Octave ||
										DataAdditionKind.Sub2 == item.Octave ||
										DataAdditionKind.Sub3 == item.Octave)
									{
										// レベル発生頻度のデータは出力しない
										if (StringAdapterDataKind.NX43RTMainKind.Contains(item.Index))
											continue;
									}
									// outputData lives outside the loop, so an item whose Octave
									// matches none of these kinds is labelled with the index left
									// from the previous row, or NoData for the first row.
									if (item.Octave == DataAdditionKind.Main) outputData = item.Index;
									else if (item.Octave == DataAdditionKind.Sub1) outputData = item.Index;
									else if (item.Octave == DataAdditionKind.Sub2) outputData = item.Index;
									else if (item.Octave == DataAdditionKind.Sub3) outputData = item.Index;
									else if (item.Octave == DataAdditionKind.POA) outputData = item.Index;
									else if (Common.IsRT1(item.Octave))
									{
										// The header must be added here, before the row it
										// introduces, because that row is appended after this
										// switch.
										if (!pOA1)
										{
											pOA1 = true;
											lines.Add(tmpstr1);
										}
										outputData = item.Index;
									}
									else if (Common.IsRT2(item.Octave))
									{
										if (!pOA2)
										{
											pOA2 = true;
											lines.Add(tmpstr2);
										}
										outputData = item.Index;
									}

									break;
								}

								default:
								{
									if (item.Octave == DataAdditionKind.Main) outputData = item.Index;
									else if (item.Octave == DataAdditionKind.Sub1) outputData = item.Index;
									else if (item.Octave == DataAdditionKind.Sub2) outputData = item.Index;
									else if (item.Octave == DataAdditionKind.Sub3) outputData = item.Index;
									else if (item.Octave == DataAdditionKind.POA) outputData = item.Index;
									else if (Common.IsRT1(item.Octave))
									{
										if (!pOA1)
										{
											pOA1 = true;
											lines.Add(tmpstr1);
										}
										outputData = item.Index;
									}
									else if (Common.IsRT2(item.Octave))
									{
										if (!pOA2)
										{
											pOA2 = true;
											lines.Add(tmpstr2);
										}
										outputData = item.Index;
									}
									break;
								}

							}
							// 出力する文字列を組み立て
							lines.Add(StringAdapterDataKind.DataKindToOutputStr(outputData, item.Octave)
									  + '\t'
									  + StringAdapter.MeasDataToString(item.Value));
						}
					}
				}
				else
				{
                    // Without a range only Lp and Leq write rows; any other mode leaves the list
                    // empty, so nothing is copied.
                    switch (this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode)
                    {
                        case StoreMeasurementMode.Lp:
						{
							// Lp reads the point's CalcItems, which are not filtered by
							// _SelectKind.
							foreach (var item in _OctaveDataDelta.Items.CalcItems)
							{
								// POAがOffの場合、データを出力しない
								if (item.Octave == DataAdditionKind.POA && ("Off" == this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Dis_Partial_Over_All))
								{
								}
								else
								{
									// 1/3、1/1時間率騒音レベルのデータは出力しない
									switch (item.Octave)
									{
										case DataAdditionKind.Main:
										case DataAdditionKind.Sub1:
										case DataAdditionKind.Sub2:
										case DataAdditionKind.Sub3:
											// This continue leaves the inner switch and moves to
											// the next item, so the row is not added.
											if (StringAdapterDataKind.NX43RTMainKind.Contains(item.Index))
												continue;
											break;
									}
									if (item.Octave == DataAdditionKind.Main) outputData = item.Index;
									else if (item.Octave == DataAdditionKind.Sub1) outputData = item.Index;
									else if (item.Octave == DataAdditionKind.Sub2) outputData = item.Index;
									else if (item.Octave == DataAdditionKind.Sub3) outputData = item.Index;
									else if (item.Octave == DataAdditionKind.POA) outputData = item.Index;
									else if (Common.IsRT1(item.Octave))
									{
										if (!pOA1)
										{
											pOA1 = true;
											lines.Add(tmpstr1);
										}

										outputData = item.Index;
									}
									else if (Common.IsRT2(item.Octave))
									{
										if (!pOA2)
										{
											pOA2 = true;
											lines.Add(tmpstr2);
										}

										outputData = item.Index;
									}
									// 出力する文字列を組み立て
									lines.Add(StringAdapterDataKind.DataKindToOutputStr(outputData, item.Octave)
											  + '\t'
											  + StringAdapter.MeasDataToString(item.Value));
								}
							}
							break;
						}
						case StoreMeasurementMode.Leq:
						{
							int graphIndex = _CursorPointInfo[0].GraphIndex;
							// Leq uses the same OctaveData source as the range branch but without
							// the main-kind filter.
							foreach (var item in _OctaveDataDelta.Items.OctaveData(
							this._AS60Project[graphIndex].Data.InformationData, _SelectKind, false))
							{
								if (item.Octave == DataAdditionKind.POA && ("Off" == this._AS60Project[graphIndex].Data.InformationData.Dis_Partial_Over_All))
								{
								}
								else
								{
									if (item.Octave == DataAdditionKind.Main) outputData = item.Index;
									else if (item.Octave == DataAdditionKind.Sub1) outputData = item.Index;
									else if (item.Octave == DataAdditionKind.Sub2) outputData = item.Index;
									else if (item.Octave == DataAdditionKind.Sub3) outputData = item.Index;
									else if (item.Octave == DataAdditionKind.POA) outputData = item.Index;
									else if (Common.IsRT1(item.Octave))
									{
										if (!pOA1)
										{
											pOA1 = true;
											lines.Add(tmpstr1);
										}

										outputData = item.Index;
									}
									else if (Common.IsRT2(item.Octave))
									{
										if (!pOA2)
										{
											pOA2 = true;
											lines.Add(tmpstr2);
										}

										outputData = item.Index;
									}
									// 出力する文字列を組み立て
									lines.Add(StringAdapterDataKind.DataKindToOutputStr(outputData, item.Octave)
											  + '\t'
											  + StringAdapter.MeasDataToString(item.Value));
								}
							}
							break;
						}
					}
				}
			}
			else // NX42/62/RT

			{
				// Same range test as above; this layout writes one header per band list instead of
				// RT headers.
				if (_CursorPointInfo[0].EndDate != DateTime.MinValue)
				{
					int graphIndex = _CursorPointInfo[0].GraphIndex;
					// Set when the SXA1RT check below decides the remaining rows must not be
					// written.
					bool bStop = false;
					foreach (AS60ConversionItems item in _OctaveDataDelta.Items.OctaveData(
						this._AS60Project[graphIndex].Data.InformationData, _SelectKind, false))
					{
						//RTの場合は、Lp,Lepだけ表示　START

                        DataKind tmpData;
                        DataAdditionKind[] SXA1_Octave1;
                        DataAdditionKind[] SXA1_Octave3;

						switch (item.Octave)
						{
							// Ly and Ly2 rows are never written in this layout.
							case DataAdditionKind.Ly:
							case DataAdditionKind.Ly2:
								continue;

							default:

								//RTの場合は、Lp,Lepだけ表示　END
                                tmpData = item.Index;
                                if (this._AS60Project[graphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                                {
                                    // 周波数加重、オーバーオール値、時間重み付け
                                    DataKind standardData = _CursorPointInfo[0].PointData.FirstOctaveData();
                                    // selectData is parsed from "L" followed by the frequency and
                                    // time weighting attributes of the graph.
                                    DataKind selectData = Common.StringToDataKind("L"
                                        + this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AttributeFreq
                                        + this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AttributeTime);
                                    // When the cursor's first octave kind equals that weighting
                                    // and the current item has another kind, copying stops: this
                                    // break leaves the switch and bStop then ends the foreach,
                                    // keeping the rows already added.
                                    if (standardData == selectData && selectData != item.Index)
                                    {
                                        bStop = true;
                                        break;
                                    }
                                    // SXA1RT uses its own band lists; other machines use the full
                                    // lists.
                                    SXA1_Octave1 = AnalysisConstRT.Octave1_SXA1List;
                                    SXA1_Octave3 = AnalysisConstRT.Octave3_SXA1List;
                                }
                                else
                                {
                                    SXA1_Octave1 = AnalysisConstRT.Octave1_AllList;
                                    SXA1_Octave3 = AnalysisConstRT.Octave3_AllList;
                                }

								// 第一オクターブ帯域の場合
                                if (SXA1_Octave1.Contains(item.Octave))
								{
									// The header carries the data kind of the first row of the
									// band, via DataKindString2.
									if (bFirstData)
									{
										bFirstData = false;
										lines.Add("oct." + '\t' + StringAdapter.DataKindString2(tmpData));
									}
								}
								// 第三オクターブ帯域の場合
                                else if (SXA1_Octave3.Contains(item.Octave))
								{
									if (bFirstData1)
									{
										bFirstData1 = false;
										lines.Add("1/3 oct." + '\t' + StringAdapter.DataKindString2(tmpData));
									}
								}

								// 出力する文字列を組み立て
								lines.Add(StringAdapterDataKind.DataKindToOutputStr(tmpData, item.Octave)
										  + '\t'
										  + StringAdapter.MeasDataToString(item.Value));
								//RTの場合は、Lp,Lepだけ表示　START

								break;
						}
						// RTの場合は、Lp,Lepだけ表示　END
						if (bStop)
							break;
					}
				}
				else
				{
                    // As in the 43RT/63RT layout, a mode other than Lp or Leq writes no rows and
                    // nothing is copied.
                    switch (this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode)
                    {
                        case StoreMeasurementMode.Lp:
						{
							#region レベルの出力
							foreach (AS60ConversionItems item in _OctaveDataDelta.Items.CalcItems)
							{
								DataKind tmpData = item.Index;
								// 470Value、Safetyを除外
								switch (item.Octave)
								{
									case DataAdditionKind.Main:
                                        // Main items listed in NX42MainKind are excluded, as are
                                        // all Ly and Ly2 items.
                                        if (StringAdapterDataKind.NX42MainKind.Contains(item.Index))
											continue;
										break;
									case DataAdditionKind.Ly:
									case DataAdditionKind.Ly2:
										continue;
								}

								if (item.Octave == DataAdditionKind.Main)
								{
									tmpData = item.Index;
								}

                                DataAdditionKind[] SXA1_Octave1;
                                DataAdditionKind[] SXA1_Octave3;

                                if (this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                                {
                                    // 周波数加重、オーバーオール値、時間重み付け
                                    DataKind standardData = _CursorPointInfo[0].PointData.FirstOctaveData();
                                    DataKind selectData = Common.StringToDataKind("L"
                                        + this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AttributeFreq
                                        + this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AttributeTime);
                                    // This break is inside the foreach, not a switch, so it ends
                                    // the loop at once with the rows added so far.
                                    if (standardData == selectData && selectData != item.Index) break;
                                    SXA1_Octave1 = AnalysisConstRT.Octave1_SXA1List;
                                    SXA1_Octave3 = AnalysisConstRT.Octave3_SXA1List;
                                }
                                else
                                {
                                    // 周波数加重のすべて
                                    SXA1_Octave1 = AnalysisConstRT.Octave1_AllList;
                                    SXA1_Octave3 = AnalysisConstRT.Octave3_AllList;
                                }

                                // 第一オクターブ帯域の場合
								if (SXA1_Octave1.Contains(item.Octave))
								{
									if (bFirstData)
									{
										bFirstData = false;
										lines.Add("oct." + '\t' + StringAdapter.DataKindString2(tmpData));
									}
								}
									// 第三オクターブ帯域の場合
								else if (SXA1_Octave3.Contains(item.Octave))
								{
									if (bFirstData1)
									{
										bFirstData1 = false;
										lines.Add("1/3 oct." + '\t' + StringAdapter.DataKindString2(tmpData));
									}
								}
								lines.Add(StringAdapterDataKind.DataKindToOutputStr(tmpData, item.Octave)
										  + '\t'
										  + StringAdapter.MeasDataToString(item.Value));
							}
							#endregion
							break;
						}
						case StoreMeasurementMode.Leq:
						{
							int graphIndex = _CursorPointInfo[0].GraphIndex;
							// Leq has no SXA1RT stop check; it only picks the band lists.
							foreach (AS60ConversionItems item in _OctaveDataDelta.Items.OctaveData(
							this._AS60Project[graphIndex].Data.InformationData, _SelectKind, false))
							{
								//RTの場合は、Lp,Lepだけ表示　START

                                DataKind tmpData = item.Index;
								switch (item.Octave)
								{
									case DataAdditionKind.Ly:
									case DataAdditionKind.Ly2:
										continue;

									default:

										//RTの場合は、Lp,Lepだけ表示　END
                                        DataAdditionKind[] SXA1_Octave1;
                                        DataAdditionKind[] SXA1_Octave3;
                                        if (this._AS60Project[graphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                                        {
                                            SXA1_Octave1 = AnalysisConstRT.Octave1_SXA1List;
                                            SXA1_Octave3 = AnalysisConstRT.Octave3_SXA1List;
                                        }
                                        else
                                        {
                                            // 周波数加重のすべて
                                            SXA1_Octave1 = AnalysisConstRT.Octave1_AllList;
                                            SXA1_Octave3 = AnalysisConstRT.Octave3_AllList;
                                        }

                                        // 第一オクターブ帯域の場合
                                        if (SXA1_Octave1.Contains(item.Octave))
                                        {
                                            if (bFirstData)
                                            {
                                                bFirstData = false;
                                                lines.Add("oct." + '\t' + StringAdapter.DataKindString2(tmpData));
                                            }
                                        }
                                        // 第三オクターブ帯域の場合
                                        else if (SXA1_Octave3.Contains(item.Octave))
                                        {
                                            if (bFirstData1)
                                            {
                                                bFirstData1 = false;
                                                lines.Add("1/3 oct." + '\t' + StringAdapter.DataKindString2(tmpData));
                                            }
                                        }

										// 出力する文字列を組み立て
										lines.Add(StringAdapterDataKind.DataKindToOutputStr(tmpData, item.Octave)
												  + '\t'
												  + StringAdapter.MeasDataToString(item.Value));
										//RTの場合は、Lp,Lepだけ表示　START

										break;
								}
								// RTの場合は、Lp,Lepだけ表示　END
							}
							break;
						}
					}
				}
			}

			string strClipboard = "";

			{
				// Lines are joined with CRLF between them and no trailing newline; e.g. rows a, b,
				// c give "a\r\nb\r\nc".
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < lines.Count; ++i)
				{
					if (i != 0)
						sb.Append("\r\n");

					sb.Append(lines[i]);
				}

				strClipboard = sb.ToString();
				// Clipboard.SetText needs an STA thread and rejects an empty string with
				// ArgumentNullException, so an empty list is not copied.
				if (strClipboard.Length > 0)
					Clipboard.SetText(strClipboard);
			}
		}
		#endregion

		#region POA用の周波数表示を取得
		/// <summary>
		/// POA用の周波数表示を取得
		/// </summary>
		private string GetPOAFreq()
		{
			// Reads the first cursor's graph like DiffCopy: NA28 gives AttributeFreq, the
			// NX42RT/62RT and NX43RT/63RT families give Band_Frequency, any other machine an empty
			// string.
			if (this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.NA28)
			{
				return this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AttributeFreq;
			}
			else if(Common.IsNX42RT62RT(this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName)
				    || Common.IsNX43RT63RT(this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName))
			{
				return this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency;
			}
			else
			{
				return "";
			}
		}
		#endregion

		#region 上下グラフの選択データが違う場合のイベント

		/// <summary>
		/// Delegate type for a callback taking a ListView and an item index.
		/// </summary>
		private delegate void DrawOverWriteDetail(ListView listView, int Index);

		/// <summary>
		/// 上グラフの表示設定が変更された
		/// </summary>
		private void comboBoxOctRange_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The enum value is the combo's selected position, so the combo item order must match
			// DisplayOctaveRange; both combo handlers write this same field.
			this._OctRange = (DisplayOctaveRange)this.comboBoxOctRange.SelectedIndex;
			this.DrawOverWriteGraph();
		}

		/// <summary>
		/// 下グラフの表示設定が変更された
		/// </summary>
		private void comboBoxOctRangeDiff_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._OctRange = (DisplayOctaveRange)this.comboBoxOctRangeDiff.SelectedIndex;
			// Only the lower difference graph is redrawn here, even though _OctRange is shared
			// with the upper combo's handler.
			this.DrawDiffGraph();
		}

		#endregion
	}
}
