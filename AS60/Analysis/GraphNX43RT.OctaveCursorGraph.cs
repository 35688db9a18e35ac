/*
 * Draws the cursor chart of this graph as bars of octave-band levels, plus overall levels, for the
 * data item at the current cursor position. DrawOctaveGraphCursor clears the chart and fixes every
 * axis range. It then picks label, band-list and position tables from AnalysisConstRT by the
 * project's octave range and labels the bottom axis. It adds one BarSize series per shown RT band
 * and appends the overall bars to the first of them. GetKindCursor supplies the DataKind for every
 * bar from the measurement mode. The cursor tool is then bound to that first series and
 * SetGraphCursor runs while _CursorControl is true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Drameza.ELVERIX.AS60.DataProcess;
using Axis = Steema.TeeChart.Axis;


namespace Drameza.ELVERIX.AS60.Analysis
{

	public partial class GraphNX43RT : GraphBase
	{
		/// <summary>
		/// Rebuilds the cursor chart from scratch on every call. Everything after the axis labels
		/// runs inside a try with an empty catch, so an exception ends drawing quietly and leaves
		/// whatever series were already added.
		/// </summary>
		private void DrawOctaveGraphCursor()
		{
			// Chart
			tChartCursor.Chart.Series.Clear();

			// With automatic scaling off on all four axes, the ranges set below are kept instead
			// of being recomputed from the series data.
			tChartCursor.Chart.Axes.Left.Automatic = false;
			tChartCursor.Chart.Axes.Bottom.Automatic = false;
			tChartCursor.Chart.Axes.Right.Automatic = false;
			tChartCursor.Chart.Axes.Top.Automatic = false;

			SetOctaveGraphScale(tChartCursor, _CursorScale);

			// These are set after SetOctaveGraphScale, so they take precedence over any right-axis
			// range that call sets.
			tChartCursor.Chart.Axes.Right.Minimum = 0;
			tChartCursor.Chart.Axes.Right.Maximum = 100;

			Dictionary<int, string> octLabel = null;
			DataAdditionKind[] octCh1List = null;
			Dictionary<DataAdditionKind, int> octCh1Pos = null;
			DataAdditionKind[] octCh3List = null;
			Dictionary<DataAdditionKind, int> octCh3Pos = null;
			// The range selects the bottom-axis span and the four matching tables. Low gives -1.0
			// to 36.0 (13 + 23), Mid gives -1.0 to 39.0 and All gives -1.0 to 51.0. Only these
			// three cases assign the tables.
			DisplayOctaveRange octRange = _AS60Project[_GraphIndex].Analysis.OctaveRange;
			switch (octRange)
			{
				case DisplayOctaveRange.Low:
					tChartCursor.Chart.Axes.Bottom.Minimum = -1.0;
					tChartCursor.Chart.Axes.Bottom.Maximum = 13.0 + 23.0;

					octLabel = AnalysisConstRT.OctaveLabelLow;
					octCh1List = AnalysisConstRT.Octave1_LowList;
					octCh3List = AnalysisConstRT.Octave3_LowList;
					octCh1Pos = AnalysisConstRT.Octave1_LowListIndex;
					octCh3Pos = AnalysisConstRT.Octave3_LowListIndex;
					break;

				case DisplayOctaveRange.Mid:
					tChartCursor.Chart.Axes.Bottom.Minimum = -1.0;
					tChartCursor.Chart.Axes.Bottom.Maximum = 13.0 + 26.0;

					octLabel = AnalysisConstRT.OctaveLabelMid;
					octCh1List = AnalysisConstRT.Octave1_MidList;
					octCh3List = AnalysisConstRT.Octave3_MidList;
					octCh1Pos = AnalysisConstRT.Octave1_MidListIndex;
					octCh3Pos = AnalysisConstRT.Octave3_MidListIndex;
					break;

				case DisplayOctaveRange.All:
					tChartCursor.Chart.Axes.Bottom.Minimum = -1.0;
					tChartCursor.Chart.Axes.Bottom.Maximum = 13.0 + 38.0;

					octLabel = AnalysisConstRT.OctaveLabelAll;
					octCh1List = AnalysisConstRT.Octave1_AllList;
					octCh3List = AnalysisConstRT.Octave3_AllList;
					octCh1Pos = AnalysisConstRT.Octave1_AllListIndex;
					octCh3Pos = AnalysisConstRT.Octave3_AllListIndex;
					break;
			}

			// メイン軸の周波数重み付けラベル表示
			tChartCursor.Axes.Bottom.Labels.Items.Clear();

			// The label at 0.0 shows the main frequency-weighting name. The overall-label
			// positions 0, 1.2, 2.4, 3.6 and 4.8 match the x values where the overall bars are
			// added further down.
			Steema.TeeChart.AxisLabelItem axisLabel = tChartCursor.Axes.Bottom.Labels.Items.Add(0.0, FreqWeightShortName(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreqMain));
			axisLabel.Font.Name = "Courier New";
			axisLabel.Font.Size = 8;
			axisLabel.Font.SizeFloat = 8f;

			// Band labels are placed at the x positions given as keys in the selected label table.
			foreach (var data in octLabel)
			{
				axisLabel = tChartCursor.Axes.Bottom.Labels.Items.Add(data.Key, data.Value);
				axisLabel.Font.Name = "Courier New";
				axisLabel.Font.Size = 8;
				axisLabel.Font.SizeFloat = 8f;
			}

			try
			{
				// If no item is found, the method returns with the axis labels drawn but no series
				// on the chart, so no bars appear.
				AS60ConversionItem item = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
				if (item == null)
				{
					return;
				}

				// Each sub label uses the same IsValid test as its bar below, so labels and bars
				// appear together.
				if (item.IsValid(DataAdditionKind.Sub1))
				{
					axisLabel = tChartCursor.Axes.Bottom.Labels.Items.Add(1.2, FreqWeightShortName(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub1));
					axisLabel.Font.Name = "Courier New";
					axisLabel.Font.Size = 8;
					axisLabel.Font.SizeFloat = 8f;
				}

				if (item.IsValid(DataAdditionKind.Sub2))
				{
					axisLabel = tChartCursor.Axes.Bottom.Labels.Items.Add(2.4, FreqWeightShortName(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub2));
					axisLabel.Font.Name = "Courier New";
					axisLabel.Font.Size = 8;
					axisLabel.Font.SizeFloat = 8f;
				}

				if (item.IsValid(DataAdditionKind.Sub3))
				{
					axisLabel = tChartCursor.Axes.Bottom.Labels.Items.Add(3.6, FreqWeightShortName(_AS60Project[_GraphIndex].Data.InformationData.AttributeFreqSub3));
					axisLabel.Font.Name = "Courier New";
					axisLabel.Font.Size = 8;
					axisLabel.Font.SizeFloat = 8f;
				}

                // The partial overall label needs a valid POA value and Dis_Partial_Over_All equal
                // to exactly "On"; the string comparison is ordinal and case-sensitive.
                if (item.IsValid(DataAdditionKind.POA) &&
                    "On" == _AS60Project[_GraphIndex].Data.InformationData.Dis_Partial_Over_All)
                {
					axisLabel = tChartCursor.Axes.Bottom.Labels.Items.Add(4.8, "P");
					axisLabel.Font.Name = "Courier New";
					axisLabel.Font.Size = 8;
					axisLabel.Font.SizeFloat = 8f;
				}

				// RT1_RT2 shows both band captions, each in the first colour of its band's colour
				// array.
				if (_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT1_RT2)
				{
					labelCursorRT1.Text = DataDisplayBandKind.RT1.ToString();
					labelCursorRT2.Text = DataDisplayBandKind.RT2.ToString();
					labelCursorRT1.ForeColor = ColorInfo.Instance().Color_Main_RT1[0];
					labelCursorRT2.ForeColor = ColorInfo.Instance().Color_Main_RT2[0];
					labelCursorRT1.Visible = true;
					labelCursorRT2.Visible = true;
				}
				else
				{
					// If the band kind is neither RT1_RT2, RT1 nor RT2, both captions keep their
					// previous text and visibility.
					if (_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT1)
					{
						labelCursorRT1.Text = DataDisplayBandKind.RT1.ToString();
						labelCursorRT1.ForeColor = ColorInfo.Instance().Color_Main_RT1[0];
						labelCursorRT1.Visible = true;
						labelCursorRT2.Visible = false;
					}
					else if (_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT2)
					{
						labelCursorRT2.Text = DataDisplayBandKind.RT2.ToString();
						labelCursorRT2.ForeColor = ColorInfo.Instance().Color_Main_RT2[0];
						labelCursorRT1.Visible = false;
						labelCursorRT2.Visible = true;
					}
				}

				// barKind is reassigned before every GetCalcItems call below.
				DataKind barKind = DataKind.NoData; 
				System.Globalization.NumberFormatInfo octNumberFormatInfo = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name, false).NumberFormat;
				octNumberFormatInfo.NumberDecimalSeparator = ".";

				// Both colour arrays are indexed by band position i, so each must hold at least as
				// many entries as the band list. A shorter array throws, and the catch then stops
				// the draw.
				Color[] barRT1Color = ColorInfo.Instance().Color_Main_RT1;
				Color[] barRT2Color = ColorInfo.Instance().Color_Main_RT2;

				// Oct1 draws both bands from the 1/1 tables with size 3.0. Oct3 draws both from
				// the 1/3 tables with size 1.0. OctB draws RT1 from the 1/1 tables and RT2 from
				// the 1/3 tables. Any other mode adds no band series.
				if (_AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct1)
				{
					// RT1
					if ((_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT1_RT2) ||
						(_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT1)) {
						// Constructing the series on tChartCursor.Chart adds it to the chart.
						// MultiBars.None draws each bar at its own x value instead of grouping the
						// series side by side.
						BarSize channel1Item = new BarSize(tChartCursor.Chart);
						channel1Item.DefaultNullValue = Single.MinValue;
						channel1Item.BarWidthPercent = 80;
						channel1Item.Marks.Visible = false;
						channel1Item.Origin = Double.MinValue;
						channel1Item.MultiBar = MultiBars.None;

						for (int i = 0; i < octCh1List.Length; i++)
						{
							// The band entry is converted with the "RT1" tag before the DataKind
							// lookup and again before GetCalcItems, so both use the same converted
							// kind. The x position is looked up with the unconverted entry.
							barKind = GetKindCursor(Common.ChgNormDataAdditionKind(octCh1List[i], "RT1"));
							
							channel1Item.Add(octCh1Pos[octCh1List[i]], item.GetCalcItems(barKind, Common.ChgNormDataAdditionKind(octCh1List[i], "RT1")), barRT1Color[i]);
						}

						// Sizes are assigned after all points exist, so every point added above
						// gets 3.0.
						for (int i = 0; i < channel1Item.Count; i++)
						{
							channel1Item.SizeValues[i] = 3.0;
						}
					}
					// RT2
					if ((_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT1_RT2) ||
						(_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT2)) {
						// Same construction for the RT2 band, using RT2-tagged kinds and the RT2
						// colours.
						BarSize channel1Item = new BarSize(tChartCursor.Chart);
						channel1Item.DefaultNullValue = Single.MinValue;
						channel1Item.BarWidthPercent = 80;
						channel1Item.Marks.Visible = false;
						channel1Item.Origin = Double.MinValue;
						channel1Item.MultiBar = MultiBars.None;

						for (int i = 0; i < octCh1List.Length; i++)
						{
							barKind = GetKindCursor(Common.ChgNormDataAdditionKind(octCh1List[i], "RT2"));

							channel1Item.Add(octCh1Pos[octCh1List[i]], item.GetCalcItems(barKind, Common.ChgNormDataAdditionKind(octCh1List[i], "RT2")), barRT2Color[i]);
						}

						for (int i = 0; i < channel1Item.Count; i++)
						{
							channel1Item.SizeValues[i] = 3.0;
						}
					}
				}
				else if (_AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct3)
				{
					// RT1
					if ((_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT1_RT2) ||
						(_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT1)) {
						// The 1/3-octave RT1 series uses the 1/3 list and positions, with size 1.0
						// for every point.
						BarSize channel3Item = new BarSize(tChartCursor.Chart);
						channel3Item.DefaultNullValue = Single.MinValue;
						channel3Item.BarWidthPercent = 80;
						channel3Item.Marks.Visible = false;
						channel3Item.Origin = Double.MinValue;
						channel3Item.MultiBar = MultiBars.None;

						for (int i = 0; i < octCh3List.Length; i++)
						{
							barKind = GetKindCursor(Common.ChgNormDataAdditionKind(octCh3List[i], "RT1"));
							channel3Item.Add(octCh3Pos[octCh3List[i]], item.GetCalcItems(barKind, Common.ChgNormDataAdditionKind(octCh3List[i], "RT1")), barRT1Color[i]);
						}

						for (int i = 0; i < channel3Item.Count; i++)
						{
							channel3Item.SizeValues[i] = 1.0;
						}
					}
					// RT2
					if ((_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT1_RT2) ||
						(_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT2)) {
						// The 1/3-octave RT2 series mirrors the RT1 one, with RT2 kinds and
						// colours.
						BarSize channel3Item = new BarSize(tChartCursor.Chart);
						channel3Item.DefaultNullValue = Single.MinValue;
						channel3Item.BarWidthPercent = 80;
						channel3Item.Marks.Visible = false;
						channel3Item.Origin = Double.MinValue;
						channel3Item.MultiBar = MultiBars.None;

						for (int i = 0; i < octCh3List.Length; i++)
						{
							barKind = GetKindCursor(Common.ChgNormDataAdditionKind(octCh3List[i], "RT2"));

							channel3Item.Add(octCh3Pos[octCh3List[i]], item.GetCalcItems(barKind, Common.ChgNormDataAdditionKind(octCh3List[i], "RT2")), barRT2Color[i]);
						}

						for (int i = 0; i < channel3Item.Count; i++)
						{
							channel3Item.SizeValues[i] = 1.0;
						}
					}
				}
				else if (_AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.OctB)
				{
					// In OctB mode the RT1 band uses the 1/1 list, positions and size 3.0.
					if ((_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT1_RT2) ||
						(_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT1)) {
						BarSize channel1Item = new BarSize(tChartCursor.Chart);
						channel1Item.DefaultNullValue = Single.MinValue;
						channel1Item.BarWidthPercent = 80;
						channel1Item.Marks.Visible = false;
						channel1Item.Origin = Double.MinValue;
						channel1Item.MultiBar = MultiBars.None;

						for (int i = 0; i < octCh1List.Length; i++)
						{
							barKind = GetKindCursor(Common.ChgNormDataAdditionKind(octCh1List[i], "RT1"));

							channel1Item.Add(octCh1Pos[octCh1List[i]], item.GetCalcItems(barKind, Common.ChgNormDataAdditionKind(octCh1List[i], "RT1")), barRT1Color[i]);

						}

						for (int i = 0; i < channel1Item.Count; i++)
						{
							channel1Item.SizeValues[i] = 3.0;
						}
					}

					// In OctB mode the RT2 band uses the 1/3 list, positions and size 1.0.
					if ((_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT1_RT2) ||
						(_AS60Project[_GraphIndex].Analysis.OctaveCursorDspBandKind == DataDisplayBandKind.RT2)) {
						BarSize channel3Item = new BarSize(tChartCursor.Chart);
						channel3Item.DefaultNullValue = Single.MinValue;
						channel3Item.BarWidthPercent = 80;
						channel3Item.Marks.Visible = false;
						channel3Item.Origin = Double.MinValue;
						channel3Item.MultiBar = MultiBars.None;

						for (int i = 0; i < octCh3List.Length; i++)
						{
							barKind = GetKindCursor(Common.ChgNormDataAdditionKind(octCh3List[i], "RT2"));

							channel3Item.Add(octCh3Pos[octCh3List[i]], item.GetCalcItems(barKind, Common.ChgNormDataAdditionKind(octCh3List[i], "RT2")), barRT2Color[i]);
						}

						for (int i = 0; i < channel3Item.Count; i++)
						{
							channel3Item.SizeValues[i] = 1.0;
						}
					}
				}

				int barCount = 0;
				barKind = GetKindCursor(DataAdditionKind.Main);

				// Series[0] is the first BarSize created above: the RT1 series when RT1 is shown,
				// otherwise the RT2 one. The overall bars are appended to it. If no band series
				// was created, this indexing throws and the catch ends the draw.
				BarSize mainItem = (BarSize)tChartCursor.Series[0];
				mainItem.Add(0, item.GetCalcItems(barKind, DataAdditionKind.Main), ColorInfo.Instance().OctMainColor);
				// barCount counts the overall bars appended. For example, Main, Sub1 and POA give
				// 3.
				barCount++;

				if (item.IsValid(DataAdditionKind.Sub1))
				{
					barKind = GetKindCursor(DataAdditionKind.Sub1);
					mainItem.Add(1.2,  item.GetCalcItems(barKind, DataAdditionKind.Sub1), ColorInfo.Instance().OctSub1Color);
					barCount++;
				}

				if (item.IsValid(DataAdditionKind.Sub2))
				{
					barKind = GetKindCursor(DataAdditionKind.Sub2);
					mainItem.Add(2.4, item.GetCalcItems(barKind, DataAdditionKind.Sub2), ColorInfo.Instance().OctSub2Color);
					barCount++;
				}

				if (item.IsValid(DataAdditionKind.Sub3))
				{
					barKind = GetKindCursor(DataAdditionKind.Sub3);
					mainItem.Add(3.6, item.GetCalcItems(barKind, DataAdditionKind.Sub3), ColorInfo.Instance().OctSub3Color);
					barCount++;
				}

                if (item.IsValid(DataAdditionKind.POA) &&
                    "On" == _AS60Project[_GraphIndex].Data.InformationData.Dis_Partial_Over_All)
                {
					barKind = GetKindCursor(DataAdditionKind.POA);
					mainItem.Add(4.8, item.GetCalcItems(barKind, DataAdditionKind.POA), ColorInfo.Instance().OctPOAColor43);
					barCount++;
				}

				// Only the last barCount points are resized. With 8 band points and 3 overall
				// bars, Count is 11 and i runs from 8 to 10, so the band points keep their 3.0 or
				// 1.0.
				for (int i = mainItem.Count - barCount; i < mainItem.Count; i++)
				{
					mainItem.SizeValues[i] = 1.0;
				}

				// Tools[0] is cast to CursorTool and attached to the series that now holds both
				// band and overall bars.
				if ((tChartCursor.Tools.Count > 0) && (tChartCursor.Series.Count > 0))
				{
					CursorTool cursorTool = (CursorTool)tChartCursor.Tools[0];
					cursorTool.Series = tChartCursor.Series[0];

					// _CursorControl is true only while SetGraphCursor runs and is reset
					// afterwards.
					_CursorControl = true;
					SetGraphCursor();
					_CursorControl = false;
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Maps a display kind to the DataKind used to read its value from the cursor item, based
		/// on the project's measurement mode.
		/// </summary>
		private DataKind GetKindCursor(DataAdditionKind kind)
		{
			switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
			{
				case StoreMeasurementMode.Lp:
					return GetDataKindIndexLp(kind);

				// In Leq mode the result also depends on the chosen OctaveCursorKind; in Lp mode
				// it depends only on the kind.
				case StoreMeasurementMode.Leq:
					return GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCursorKind, kind);

				// Any other measurement mode gives NoData, which is then passed unchanged to
				// GetCalcItems.
				default:
					return DataKind.NoData;
			}
		}

	}
}
