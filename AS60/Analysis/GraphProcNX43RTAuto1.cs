/*
 * Builds and refreshes a TeeChart time-series view of one measurement in an AS60ConversionProject.
 * InitGraph creates every series once, and the draw methods later fill those series by position.
 * InitGraphValue adds 4 blocks of 942 FastLine series first, so they take indices 0 to 3767, and
 * the Gantt, line and shape series follow in the order InitGraph creates them. DrawGraph fills the
 * first block from cut-down 1 data, DrawCutDown refills one block for a chosen cut-down type, and
 * the marker methods redraw Gantt bars at fixed heights on a right axis. InitGraph sets that axis
 * to 0–100 and ResetGanttSize rescales it. Every draw method casts chart series by index, so
 * InitGraph must run on the chart before any of them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Steema.TeeChart;
using Steema.TeeChart.Styles;

using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
	/// <summary>
	/// Graph processor that overrides the GraphProc hooks for this chart layout; it declares no
	/// fields, so all state lives in the chart's series and in the project data passed to each
	/// call.
	/// </summary>
	public class GraphProcNX43RTAuto1 : GraphProc
	{
		/// <summary>
		/// グラフ初期化
		/// </summary>
		/// <param name="chart">グラフ</param>
		/// <param name="project">プロジェクト</param>
		/// <param name="graphIndex">グラフ番号</param>
		public override void InitGraph(TChart chart, AS60ConversionProject project, int graphIndex)
		{
			// グラフクリア
			chart.Chart.Series.Clear();
			// Removing all series and tools first means a repeat call rebuilds the layout from
			// scratch instead of appending a second set, which would shift every index the draw
			// methods use.
			chart.Chart.Tools.Clear();

			// グラフ初期設定
			// 縦軸は調整しないで固定
			chart.Chart.Axes.Left.Automatic = false;
			chart.Chart.Axes.Bottom.Automatic = false;
			chart.Chart.Axes.Right.Automatic = false;
			chart.Chart.Axes.Top.Automatic = false;

			// The marker methods place their bars at right-axis values such as 91, 85 and 50,
			// which sit inside this 0–100 range; ResetGanttSize later replaces these limits.
			chart.Chart.Axes.Right.Minimum = 0;
			chart.Chart.Axes.Right.Maximum = 100;

			// Called before any marker series is created so that the 3768 data lines take the
			// lowest series indices; the marker series below then follow in creation order, and
			// moving this call would change the index of every series.
			InitGraphValue(chart, project, graphIndex);

			//----------------------------------------
			// Tag over marker
			//----------------------------------------
			Gantt overmarker = new Gantt(chart.Chart);
			// Each marker series is a Gantt on the right axis with date-time x values, so a bar
			// can run from an interval's start to its end at one fixed height; the blocks below
			// repeat this setup.
			overmarker.Pointer.VertSize = 3;
			overmarker.VertAxis = VerticalAxis.Right;
			overmarker.XValues.DateTime = true;

			Gantt overmarkerSub1 = new Gantt(chart.Chart);
			overmarkerSub1.Pointer.VertSize = 3;
			overmarkerSub1.VertAxis = VerticalAxis.Right;
			overmarkerSub1.XValues.DateTime = true;

			Gantt overmarkerSub2 = new Gantt(chart.Chart);
			overmarkerSub2.Pointer.VertSize = 3;
			overmarkerSub2.VertAxis = VerticalAxis.Right;
			overmarkerSub2.XValues.DateTime = true;

			Gantt overmarkerSub3 = new Gantt(chart.Chart);
			overmarkerSub3.Pointer.VertSize = 3;
			overmarkerSub3.VertAxis = VerticalAxis.Right;
			overmarkerSub3.XValues.DateTime = true;

			// Five over series are created here and only four under series below, matching the
			// five over lists and four under lists drawn in DrawOverUnderMarker.
			Gantt overmarkerBand = new Gantt(chart.Chart);
			overmarkerBand.Pointer.VertSize = 3;
			overmarkerBand.VertAxis = VerticalAxis.Right;
			overmarkerBand.XValues.DateTime = true;

			//----------------------------------------
			// Tag under marker
			//----------------------------------------
			Gantt undermarker = new Gantt(chart.Chart);
			undermarker.Pointer.VertSize = 3;
			undermarker.VertAxis = VerticalAxis.Right;
			undermarker.XValues.DateTime = true;

			Gantt undermarkerSub1 = new Gantt(chart.Chart);
			undermarkerSub1.Pointer.VertSize = 3;
			undermarkerSub1.VertAxis = VerticalAxis.Right;
			undermarkerSub1.XValues.DateTime = true;

			Gantt undermarkerSub2 = new Gantt(chart.Chart);
			undermarkerSub2.Pointer.VertSize = 3;
			undermarkerSub2.VertAxis = VerticalAxis.Right;
			undermarkerSub2.XValues.DateTime = true;

			Gantt undermarkerSub3 = new Gantt(chart.Chart);
			undermarkerSub3.Pointer.VertSize = 3;
			undermarkerSub3.VertAxis = VerticalAxis.Right;
			undermarkerSub3.XValues.DateTime = true;

			//----------------------------------------
			// Tag marker
			//----------------------------------------
			Gantt marker4 = new Gantt(chart.Chart);
			// Marker series are created from 4 down to 1 and then the user marker, so their chart
			// indices rise in that order.
			marker4.Pointer.VertSize = 3;
			marker4.VertAxis = VerticalAxis.Right;
			marker4.XValues.DateTime = true;

			Gantt marker3 = new Gantt(chart.Chart);
			marker3.Pointer.VertSize = 3;
			marker3.VertAxis = VerticalAxis.Right;
			marker3.XValues.DateTime = true;

			Gantt marker2 = new Gantt(chart.Chart);
			marker2.Pointer.VertSize = 3;
			marker2.VertAxis = VerticalAxis.Right;
			marker2.XValues.DateTime = true;

			Gantt marker1 = new Gantt(chart.Chart);
			marker1.Pointer.VertSize = 3;
			marker1.VertAxis = VerticalAxis.Right;
			marker1.XValues.DateTime = true;

			Gantt userMarker = new Gantt(chart.Chart);
			userMarker.Pointer.VertSize = 3;
			userMarker.VertAxis = VerticalAxis.Right;
			userMarker.XValues.DateTime = true;

			//----------------------------------------
			// Tag invalid area
			//----------------------------------------
			Gantt invalidarea = new Gantt(chart.Chart);
			// Unlike the other markers, the invalid-area bar height is computed from the chart's
			// current size; ResetGanttSize recomputes it after a resize.
			invalidarea.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
			invalidarea.VertAxis = VerticalAxis.Right;
			invalidarea.XValues.DateTime = true;

			//----------------------------------------
			// Tag sound marker
			//----------------------------------------
			Gantt soundMarker = new Gantt(chart.Chart);
			// Sound marker bars get a vertical size of 12, four times the 3 used by the other
			// marker bars.
			soundMarker.Pointer.VertSize = 12;
			soundMarker.VertAxis = VerticalAxis.Right;
			soundMarker.XValues.DateTime = true;
			
			//----------------------------------------
			// 左軸目盛り境目線
			//-----------------------------------------
			FastLine left = new FastLine(chart.Chart);
			// An alpha of 0 makes this line fully transparent, so it sits on the left axis while
			// drawing nothing visible.
			left.Color = Color.FromArgb(0, Color.Red);
			left.VertAxis = VerticalAxis.Left;
			left.Active = true;
			left.XValues.DateTime = true;

			Line right = new Line(chart.Chart);
			// LineHeight 0 with visible 3 by 3 circle pointers makes this series show separate
			// points rather than a joined line.
			right.LineHeight = 0;
			right.Pointer.VertSize = 3;
			right.Pointer.HorizSize= 3;
			right.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Circle;
			right.Pointer.VertSize = 3;
			right.Pointer.Visible = true;

			//----------------------------------------
			// Tag Sound Line
			//----------------------------------------
			Shape soundLine = new Shape(chart.Chart);
			soundLine.Style = Steema.TeeChart.Styles.ShapeStyles.Rectangle;
			// Alpha 90 of 255 makes the yellow rectangle semi-transparent so lines beneath it stay
			// visible.
			soundLine.Color = Color.FromArgb(90, Color.Yellow);
			soundLine.VertAxis = VerticalAxis.Right;
			// Both points sit at x double.MinValue, before any date-time value, and span y from
			// -1000 to 1000, far past the 0–100 right-axis range set above.
			soundLine.Add(double.MinValue, -1000);
			soundLine.Add(double.MinValue, 1000);
		}

		/// <summary>
		/// グラフ初期化
		/// </summary>
		/// <param name="chart">グラフ</param>
		/// <param name="project">プロジェクト</param>
		/// <param name="graphIndex">グラフ番号</param>
		protected override void InitGraphValue(TChart chart, AS60ConversionProject project, int graphIndex)
		{
			// Both lists start null, but every branch below assigns them, so the color loop reads
			// their Length with no null check.
			DataAdditionKind[] octaveList1 = null;
			DataAdditionKind[] octaveList2 = null;

			// The lists depend on analysis mode, machine and band: NX63RT gets its own lists, and
			// of those the HPF lists when IsDisableLowerFrequency reports true for Band_Frequency.
			if ("Octave" == project[graphIndex].Data.InformationData.AnalysisMode)
			{
				if (project[graphIndex].Data.InformationData.MachineName == MachineType.NX63RT)
				{
					if (Common.IsDisableLowerFrequency(project[graphIndex].Data.InformationData.Band_Frequency))
					{
						octaveList1 = CommonConst.HPFOctave1_63ListRT1;
						octaveList2 = CommonConst.HPFOctave1_63ListRT2;
					}
					else
					{
						octaveList1 = CommonConst.Octave1_63ListRT1;
						octaveList2 = CommonConst.Octave1_63ListRT2;
					}
				}
				else
				{
					octaveList1 = CommonConst.Octave1_ListRT1;
					octaveList2 = CommonConst.Octave1_ListRT2;
				}
			}
			else if ("1/3 Octave" == project[graphIndex].Data.InformationData.AnalysisMode)
			{
				if (project[graphIndex].Data.InformationData.MachineName == MachineType.NX63RT)
				{
					if (Common.IsDisableLowerFrequency(project[graphIndex].Data.InformationData.Band_Frequency))
					{
						octaveList1 = CommonConst.HPFOctave3_63ListRT1;
						octaveList2 = CommonConst.HPFOctave3_63ListRT2;
					}
					else
					{
						octaveList1 = CommonConst.Octave3_63ListRT1;
						octaveList2 = CommonConst.Octave3_63ListRT2;
					}
				}
				else
				{
					octaveList1 = CommonConst.Octave3_ListRT1;
					octaveList2 = CommonConst.Octave3_ListRT2;
				}
			}
			else
			{
				// Any other mode string, including "Octave + 1/3 Octave", pairs the octave list
				// for RT1 with the 1/3-octave list for RT2, which is the pairing the combined-mode
				// color branch expects.
				if (project[graphIndex].Data.InformationData.MachineName == MachineType.NX63RT)
				{
					if (Common.IsDisableLowerFrequency(project[graphIndex].Data.InformationData.Band_Frequency))
					{
						octaveList1 = CommonConst.HPFOctave1_63ListRT1;
						octaveList2 = CommonConst.HPFOctave3_63ListRT2;
					}
					else
					{
						octaveList1 = CommonConst.Octave1_63ListRT1;
						octaveList2 = CommonConst.Octave3_63ListRT2;
					}
				}
				else
				{
					octaveList1 = CommonConst.Octave1_ListRT1;
					octaveList2 = CommonConst.Octave3_ListRT2;
				}
			}

			// 942 lines per cut-down type times 4 types gives the 3768 series that DrawGraph walks
			// and that DrawCutDown addresses as blocks of 942.
			int seriesCount = 942;
			// グラフの初期化
			for (int cIdx = 0; cIdx < 4; cIdx++)
			{
				// Counters reset for each of the 4 blocks, so every block receives the same color
				// sequence.
				int cntMain = 0;
				int cntSub1 = 0;
				int cntSub2 = 0;
				int cntSub3 = 0;
				int cntPOA = 0;
				// The RT counters start at 1, so entry 0 of octaveList1 and octaveList2 is never
				// used for a color.
				int cntRT1 = 1;
				int cntRT2 = 1;

				// グラフシリーズ初期化
				for (int cnt = 0; cnt < seriesCount; cnt++)
				{
					FastLine l = new FastLine(chart.Chart);
					// float.MinValue is set as the null value, matching the float.MinValue points
					// DrawGraph and DrawCutDown add for missing data and for line breaks.
					l.DefaultNullValue = float.MinValue;
					l.LinePen.Width = 1;
					l.XValues.DateTime = true;

					// Mod演算を行いRGBセット
					int num = 6;
					DataKind dkKind = DataKind.LAeq;
					// The data kind cycles with the series position; for example series 7 gives 7
					// % 6 = 1, LAeq. Only the channel branches below use it.
					switch (cnt % num)
					{
						case 0:
							dkKind = DataKind.LAF;
							break;
						case 1:
							dkKind = DataKind.LAeq;
							break;
						case 2:
							dkKind = DataKind.LAFmax;
							break;
						case 3:
							dkKind = DataKind.LAFmin;
							break;
						case 4:
							dkKind = DataKind.LApeak;
							break;
						case 5:
							dkKind = DataKind.LAIeq;
							break;
					}

					#region Set color

					if ("On" == project[graphIndex].Data.InformationData.AttributeMainChannel
						&& 6 > cntMain)
					{
						l.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(dkKind, DataAdditionKind.Main);
						cntMain++;
					}
					else if ("On" == project[graphIndex].Data.InformationData.AttributeSubChannel1
						&& 6 > cntSub1)
					{
						l.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(dkKind, DataAdditionKind.Sub1);
						cntSub1++;
					}
					else if ("On" == project[graphIndex].Data.InformationData.AttributeSubChannel2
						&& 6 > cntSub2)
					{
						l.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(dkKind, DataAdditionKind.Sub2);
						cntSub2++;
					}
					else if ("On" == project[graphIndex].Data.InformationData.AttributeSubChannel3
						&& 6 > cntSub3)
					{
						l.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(dkKind, DataAdditionKind.Sub3);
						cntSub3++;
					}
					else if (1 > cntPOA)
					{
						l.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.POA, DataAdditionKind.POA);
						cntPOA++;
					}
					else if ("Octave" == project[graphIndex].Data.InformationData.AnalysisMode)
					{
						// RT1 lines take octaveList1 entries from index 1 onward. RT2 lines follow
						// only when Additional_Band is "On", and once both lists are used up,
						// every remaining line in the block is white.
						if (octaveList1.Length > cntRT1)
						{
							l.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.RT1_oct1, octaveList1[cntRT1]);
							cntRT1++;
						}
						else if ("On" == project[graphIndex].Data.InformationData.Additional_Band
							&& octaveList2.Length > cntRT2)
						{
							l.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.RT2_oct1, octaveList2[cntRT2]);
							cntRT2++;
						}
						else
						{
							l.Color = Color.White;
						}
					}
					else if ("1/3 Octave" == project[graphIndex].Data.InformationData.AnalysisMode)
					{
						if (octaveList1.Length > cntRT1)
						{
							l.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.RT1_oct3, octaveList1[cntRT1]);
							cntRT1++;
						}
						else if ("On" == project[graphIndex].Data.InformationData.Additional_Band
							&& octaveList2.Length > cntRT2)
						{
							l.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.RT2_oct3, octaveList2[cntRT2]);
							cntRT2++;
						}
						else
						{
							l.Color = Color.White;
						}
					}
					else if ("Octave + 1/3 Octave" == project[graphIndex].Data.InformationData.AnalysisMode)
					{
						// In the combined mode RT2 colors are assigned without checking
						// Additional_Band, using DataKind.RT1_oct1 for the first list and RT2_oct3
						// for the second.
						if (octaveList1.Length > cntRT1)
						{
							l.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.RT1_oct1, octaveList1[cntRT1]);
							cntRT1++;
						}
						else if (octaveList2.Length > cntRT2)
						{
							l.Color = AS60Config.Instance().AnalysisConfig.SoundGradationList43RT[0].GetColor(DataKind.RT2_oct3, octaveList2[cntRT2]);
							cntRT2++;
						}
						else
						{
							l.Color = Color.White;
						}
					}
					else
					{
						// An unrecognised analysis mode leaves every line after the POA line
						// white.
						l.Color = Color.White;
					}
					#endregion
				}
			}
		}

		/// <summary>
		/// グラフのリサイズ
		/// </summary>
		/// <param name="chart"></param>
		public override void ResetGanttSize(TChart chart)
		{
			// The scale factor is the chart height relative to the default size. At the default
			// height it is 1, giving maximum 97 + 3 = 100 and minimum 100 - 100 = 0, the range
			// InitGraph sets.
			double size = chart.Height / (double)AnalysisConstNX43RT.ChartDefaultSize;

			chart.Axes.Right.Maximum = 97 + 3 * size;
			// The minimum equals maximum × (1 - size). With size 0.5 the range is 49.25 to 98.5,
			// and with size 2 it is -103 to 103, so the fixed marker heights move on screen as the
			// chart height changes.
			chart.Axes.Right.Minimum = chart.Axes.Right.Maximum - chart.Axes.Right.Maximum * size;

			// 非常の大きいゲイン対応
			Gantt invalidAreaGantt = (Gantt)chart[AnalysisConstNX43RT.GraphInvalidArea];
			// The invalid-area bar height is tied to the chart size, so it is recomputed here
			// before the refresh draws it.
			invalidAreaGantt.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);

			chart.Refresh();
		}
		/// <summary>
		/// グラフ描画
		/// </summary>
		/// <param name="chart">グラフ</param>
		/// <param name="project">プロジェクト</param>
		/// <param name="graphIndex">描画するグラフの番号</param>
		/// <param name="kind">データ表示種別</param>
		public override void DrawGraph(TChart chart, AS60ConversionProject project, int graphIndex, DataDisplayKind kind)
		{
			int cnt;
			int chartSeriesCount = 0;
			// Holds all 4 × 942 data lines so they can be suspended before filling and restored
			// afterwards in one pass.
			FastLine[] fastline = new FastLine[942 * 4];

			// The casts below require the first 3768 series to be FastLines, as InitGraph creates
			// them.
			base.DrawGraph(chart, project, graphIndex);

			for (cnt = 0; cnt < (942 * 4); cnt++)
			{
				fastline[cnt] = (FastLine)chart[cnt];
				// Clearing and turning off ordering and auto-repaint lets points be appended
				// without sorting or repainting on each Add; the finally block restores ordering
				// and repaint.
				fastline[cnt].BeginUpdate();
				fastline[cnt].Clear();
				fastline[cnt].XValues.Order = ValueListOrder.None;
				fastline[cnt].AutoRepaint = false;
			}

			try
			{
				// Only cut-down 1 records are plotted here, and series numbering restarts at 0 for
				// each record, so they fill the first block of 942 lines.
				for (int i = 0; i < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; i++)
				{
					chartSeriesCount = 0;
					foreach (var item in project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].CalcItems)
					{
						// NoData ends the record's item list: items [a, b, NoData, c] put a in
						// series 0 and b in series 1, and c is never read.
						if (item.Index == DataKind.NoData)
							break;

						// Missing values are added as float.MinValue, the null value each line was
						// given in InitGraphValue.
						if (item.Value == float.MinValue)
						{
							fastline[chartSeriesCount].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, float.MinValue);
						}
						else
						{
							fastline[chartSeriesCount].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, item.Value);
						}
						chartSeriesCount++;
					}
				}
			}
			finally
			{
				// Runs even if filling throws, so no line is left with auto-repaint off; every
				// line is then re-sorted by time because points were added with ordering off.
				for (cnt = 0; cnt < (942 * 4); cnt++)
				{
					fastline[cnt].EndUpdate();
					fastline[cnt].AutoRepaint = true;
					fastline[cnt].XValues.Order = ValueListOrder.Ascending;
					fastline[cnt].XValues.Sort();
				}
			}
		}

		/// <summary>
		/// グラフ描画
		/// </summary>
		/// <param name="chart">グラフ</param>
		/// <param name="project">プロジェクト</param>
		/// <param name="start">開始時間</param>
		/// <param name="end">終了時間</param>
		/// <param name="graphIndex">描画するグラフの番号</param>
		/// <param name="cIndex">カットダウン種別</param>
		public override void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex)
		{
			// The base call runs first; below, only the block of 942 lines belonging to cIndex is
			// cleared, leaving the other cut-down blocks as they are.
			base.DrawCutDown(chart, project, start, end, graphIndex, cIndex);

			int cnt;
			int chartSeriesCount;
			FastLine fastline;

			// The block starts at the numeric value of cIndex times 942; if cIndex converts to 2,
			// its lines are series 1884 to 2825.
			for (int idx = ((int)cIndex * 942); idx < ((int)cIndex * 942) + 942; idx++)
			{
				fastline = (FastLine)chart.Series[idx];
				fastline.Clear();
				fastline.XValues.Order = ValueListOrder.None;
				fastline.AutoRepaint = false;
			}

			try
			{
				// カットダウン１の件数分ポイント追加
				if (cIndex == CutDownType.CutDown4)
				{
					// CutDown4 is loaded from the start time alone, while the other types pass the
					// start-to-end range and cIndex; either call comes before the loop reads
					// CutDown[cIndex].
					project.RawDataSetStartDateTime(graphIndex, start);
				}
				else
				{
					project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
				}

				for (int i = 0; (i < project[graphIndex].Data.CutDown[cIndex].Count); i++)
				{
					cnt = 0;
					// Numbering restarts at the block's first series for each record, so the n-th
					// item of every record lands on the same line.
					chartSeriesCount = (int)cIndex * 942;
					foreach (var item in project[graphIndex].Data.CutDown[cIndex][i].CalcItems)
					{
						if (item.Index == DataKind.NoData)
							break;

						fastline = (FastLine)chart.Series[chartSeriesCount];
						if (item.Value == float.MinValue)
						{
							fastline.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, float.MinValue);
						}
						else
						{
							fastline.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, item.Value);

							// Leqで1秒でレコーダが止まると、最後のデータが 1秒になるので描画時、表示される1分後ろのポイントを追加記録。
							if (project[graphIndex].Data.InformationData.GetIntervalTime > 0
								&& project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle
								&& project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
							{
								// With a sampling cycle of 1000, a null point is added 1000 ms
								// after each real point, so the line breaks there instead of
								// joining the next record. This happens only in Leq mode, when the
								// interval time is positive and longer than the sampling cycle.
								fastline.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
							}
						}
						cnt++;
						chartSeriesCount++;
					}
				}
				// The cut-down records are dropped once plotted, so drawing them again needs the
				// load calls above; if an exception is thrown before this line, the records stay.
				project[graphIndex].Data.CutDown[cIndex].Clear();
			}
			finally
			{
				// Restores repaint and time ordering for the same block even after an exception;
				// this block had no BeginUpdate, so only those two settings are reset.
				for (int idx = ((int)cIndex * 942); idx < ((int)cIndex * 942) + 942; idx++)
				{
					fastline = (FastLine)chart.Series[idx];
					fastline.AutoRepaint = true;
					fastline.XValues.Order = ValueListOrder.Ascending;
					fastline.XValues.Sort();
				}
			}
		}

		/// <summary>
		/// オーバーマーカーを描画
		/// </summary>
		/// <param name="chart"></param>
		/// <param name="project"></param>
		/// <param name="graphIndex"></param>
		public override void DrawOverUnderMarker(TChart chart, AS60ConversionProject project, int graphIndex)
		{
			// オーバーマーカー
			//------------------------------------------
			// 主系
			//------------------------------------------
			Gantt gant = (Gantt)chart[AnalysisConstNX43RT.GraphOverMainMarker];
			// Each Gantt is cleared before its bars are added, so a repeat call replaces the
			// markers instead of doubling them.
			gant.Clear();

			// Each entry of a channel's over list becomes one bar from its StartDate to its
			// EndDate at right-axis height 91; an empty list leaves the series empty.
			for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Main).Count; i++)
			{
				gant.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Main)[i].StartDate,
							project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Main)[i].EndDate,
							91,
							ColorInfo.Instance().OverAreaColor);
			}

			//------------------------------------------
			// 副系
			//------------------------------------------
			gant = (Gantt)chart[AnalysisConstNX43RT.GraphOverSub1Marker];
			gant.Clear();

			for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub1).Count; i++)
			{
				gant.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub1)[i].StartDate,
							project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub1)[i].EndDate,
							91,
							ColorInfo.Instance().OverAreaColor);
			}

			//------------------------------------------
			// 副系２
			//------------------------------------------
			gant = (Gantt)chart[AnalysisConstNX43RT.GraphOverSub2Marker];
			gant.Clear();

			for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub2).Count; i++)
			{
				gant.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub2)[i].StartDate,
							project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub2)[i].EndDate,
							91,
							ColorInfo.Instance().OverAreaColor);
			}

			//------------------------------------------
			// 副系３
			//------------------------------------------
			gant = (Gantt)chart[AnalysisConstNX43RT.GraphOverSub3Marker];
			gant.Clear();

			for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub3).Count; i++)
			{
				gant.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub3)[i].StartDate,
							project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Sub3)[i].EndDate,
							91,
							ColorInfo.Instance().OverAreaColor);
			}

			//------------------------------------------
			// 部分オーバー
			//------------------------------------------
			gant = (Gantt)chart[AnalysisConstNX43RT.GraphOverBandMarker];
			gant.Clear();

			// The band list has an over series only; InitGraph creates no band under series.
			for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Band).Count; i++)
			{
				gant.Add(project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Band)[i].StartDate,
							project[graphIndex].Data.InformationData.OverDataSoundList(SoundChannelRT.Band)[i].EndDate,
							91,
							ColorInfo.Instance().OverAreaColor);
			}

			// アンダーマーカー
			//------------------------------------------
			// 主系
			//------------------------------------------
			gant = (Gantt)chart[AnalysisConstNX43RT.GraphUnderMainMarker];
			// Under bars use the same height of 91 as the over bars and differ only in color.
			gant.Clear();

			for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Main).Count; i++)
			{
				gant.Add(project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Main)[i].StartDate,
							project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Main)[i].EndDate,
							91,
							ColorInfo.Instance().UnderAreaColor);
			}

			//------------------------------------------
			// 副系
			//------------------------------------------
			gant = (Gantt)chart[AnalysisConstNX43RT.GraphUnderSub1Marker];
			gant.Clear();

			for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub1).Count; i++)
			{
				gant.Add(project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub1)[i].StartDate,
							project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub1)[i].EndDate,
							91,
							ColorInfo.Instance().UnderAreaColor);
			}

			//------------------------------------------
			// 副系２
			//------------------------------------------
			gant = (Gantt)chart[AnalysisConstNX43RT.GraphUnderSub2Marker];
			gant.Clear();

			for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub2).Count; i++)
			{
				gant.Add(project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub2)[i].StartDate,
							project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub2)[i].EndDate,
							91,
							ColorInfo.Instance().UnderAreaColor);
			}

			//------------------------------------------
			// 副系３
			//------------------------------------------
			gant = (Gantt)chart[AnalysisConstNX43RT.GraphUnderSub3Marker];
			gant.Clear();

			for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub3).Count; i++)
			{
				gant.Add(project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub3)[i].StartDate,
							project[graphIndex].Data.InformationData.UnderDataSoundList(SoundChannelRT.Sub3)[i].EndDate,
							91,
							ColorInfo.Instance().UnderAreaColor);
			}
		}

		/// <summary>
		/// マーカーを描画
		/// </summary>
		/// <param name="chart"></param>
		/// <param name="project"></param>
		/// <param name="graphIndex"></param>
		public override void DrawMarker(TChart chart, AS60ConversionProject project, int graphIndex)
		{
			//------------------------------------------
			// 記録パラメータ
			//------------------------------------------
			Gantt gant;
			// Recorded markers are drawn at right-axis height 85, below the over and under bars at
			// 91.
			gant = (Gantt)chart[AnalysisConstNX43RT.GraphMarker4];
			gant.Clear();

			// MarkerN takes color entry N - 1 of MeasMarkerColor, so marker 4 uses index 3 and
			// marker 1 uses index 0.
			for (int i = 0; i < project[graphIndex].Data.InformationData.Marker4List.Count; i++)
			{
				gant.Add(project[graphIndex].Data.InformationData.Marker4List[i].StartDate,
							project[graphIndex].Data.InformationData.Marker4List[i].EndDate,
							85,
							ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[3]);
			}

			gant = (Gantt)chart[AnalysisConstNX43RT.GraphMarker3];
			gant.Clear();

			for (int i = 0; i < project[graphIndex].Data.InformationData.Marker3List.Count; i++)
			{
				gant.Add(project[graphIndex].Data.InformationData.Marker3List[i].StartDate,
							project[graphIndex].Data.InformationData.Marker3List[i].EndDate,
							85,
							ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[2]);
			}

			gant = (Gantt)chart[AnalysisConstNX43RT.GraphMarker2];
			gant.Clear();

			for (int i = 0; i < project[graphIndex].Data.InformationData.Marker2List.Count; i++)
			{
				gant.Add(project[graphIndex].Data.InformationData.Marker2List[i].StartDate,
							project[graphIndex].Data.InformationData.Marker2List[i].EndDate,
							85,
							ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[1]);
			}

			gant = (Gantt)chart[AnalysisConstNX43RT.GraphMarker1];
			gant.Clear();

			for (int i = 0; i < project[graphIndex].Data.InformationData.Marker1List.Count; i++)
			{
				gant.Add(project[graphIndex].Data.InformationData.Marker1List[i].StartDate,
							project[graphIndex].Data.InformationData.Marker1List[i].EndDate,
							85,
							ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[0]);
			}

			//------------------------------------------
			// ユーザーマーカー
			//------------------------------------------
			gant = (Gantt)chart[AnalysisConstNX43RT.GraphUserMarker];
			// User markers share height 85 with the recorded markers and are told apart only by
			// UserMarkerColor.
			gant.Clear();

			for (int i = 0; i < project[graphIndex].Data.InformationData.UserMarkerList.Count; i++)
			{
				gant.Add(project[graphIndex].Data.InformationData.UserMarkerList[i].StartDate,
							project[graphIndex].Data.InformationData.UserMarkerList[i].EndDate,
							85,
							ColorInfo.Instance().UserMarkerColor);
			}

		}

		/// <summary>
		/// 記録音マーカーを描画
		/// </summary>
		/// <param name="chart"></param>
		/// <param name="project"></param>
		/// <param name="graphIndex"></param>
		public override void DrawSoundMarker(TChart chart, AS60ConversionProject project, int graphIndex)
		{
			Gantt gant = (Gantt)chart[AnalysisConstNX43RT.GraphSoundMarker];
			gant.Clear();

			for (int i = 0; i < project[graphIndex].Data.InformationData.SoundList.Count; i++)
			{
				// The value 106.5 lies above the 0–100 right-axis range set in InitGraph.
				// ResetGanttSize moves that range; with a scale factor of 4 the maximum becomes 97
				// + 12 = 109.
				gant.Add(project[graphIndex].Data.InformationData.SoundList[i].StartDate,
				project[graphIndex].Data.InformationData.SoundList[i].EndDate,
				106.5,
				ColorInfo.Instance().SoundAreaColor);
			}
		}

		/// <summary>
		/// 無効領域を描画
		/// </summary>
		/// <param name="project"></param>
		/// <param name="graphIndex"></param>
		public override void DrawInvalidArea(TChart chart, AS60ConversionProject project, int graphIndex)
		{
			//------------------------------------------
			// 無効領域
			//------------------------------------------
			Gantt gant = (Gantt)chart[AnalysisConstNX43RT.GraphInvalidArea];
			gant.Clear();

			for (int i = 0; i < project[graphIndex].Data.InformationData.InvalidList.Count; i++)
			{
				// Invalid intervals are placed at height 50, the middle of the 0–100 range, with
				// the bar height that InitGraph and ResetGanttSize derive from the chart size.
				gant.Add(project[graphIndex].Data.InformationData.InvalidList[i].StartDate,
							project[graphIndex].Data.InformationData.InvalidList[i].EndDate,
							50,
							ColorInfo.Instance().InvalidAreaColor);
			}
		}

		/// <summary>
		/// グラフ設定画面のリスト初期化
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="project"></param>
		/// <param name="graphIndex"></param>
		public override void InitDisplaySettings(ListView listView, AS60ConversionProject project, int graphIndex)
		{
			// The list is rebuilt from scratch on each call; the second pass below matches its
			// rows to project[graphIndex].Analysis.CalcItem.
			listView.Items.Clear();
			DataAdditionKind beforeOctave = DataAdditionKind.NoData;

			// The group header texts depend on analysis mode; for any other mode they stay empty,
			// and the header rows get empty text.
			string rtOctStr = string.Empty;
			string rt2OctStr = string.Empty;
			if ("Octave" == project[graphIndex].Data.InformationData.AnalysisMode)
			{
				rtOctStr = "RT1 oct.";
				rt2OctStr = "RT2 oct.";
			}
			else if ("1/3 Octave" == project[graphIndex].Data.InformationData.AnalysisMode)
			{
				rtOctStr = "RT1 1/3 oct.";
				rt2OctStr = "RT2 1/3 oct.";
			}
			else if ("Octave + 1/3 Octave" == project[graphIndex].Data.InformationData.AnalysisMode)
			{
				rtOctStr = "RT1 oct.";
				rt2OctStr = "RT2 1/3 oct.";
			}

			// Items are read in stored order until the first NoData item, so items after it are
			// never listed.
			foreach (var item in project[graphIndex].Data.InformationData.DataItem.Items)
			{
				if (item.Index == DataKind.NoData)
					break;

				// POA items are left out when Dis_Partial_Over_All is "Off"; they get no row, so
				// they also use no CalcItem entry.
				if (item.Octave == DataAdditionKind.POA && "Off" == project[graphIndex].Data.InformationData.Dis_Partial_Over_All)
				{
					continue;
				}
				else
				{
					DataKind dataKind = item.Index;

					if (item.Octave != beforeOctave)
					{
						// The first item only records its group and gets no header.
						if (beforeOctave == 0)
						{
							beforeOctave = item.Octave;
						}
						else
						{
							// A header row is inserted only when a channel or POA group is
							// followed by an RT1 group, or an RT1 group by an RT2 group; moving
							// between RT1 bands adds nothing.
							if (Common.IsRT1(item.Octave))
							{
								if (DataAdditionKind.Main == beforeOctave
									|| DataAdditionKind.Sub1 == beforeOctave
									|| DataAdditionKind.Sub2 == beforeOctave
									|| DataAdditionKind.Sub3 == beforeOctave
									|| DataAdditionKind.POA == beforeOctave)
								{
									beforeOctave = item.Octave;
									listView.Items.Add(rtOctStr);
								}
							}
							else if (Common.IsRT2(item.Octave))
							{
								if (Common.IsRT1(beforeOctave))
								{
									beforeOctave = item.Octave;
									listView.Items.Add(rt2OctStr);
								}
							}
							else
							{
								// Any other group change records the new group without a header.
								beforeOctave = item.Octave;
							}
						}
					}

					ListViewItem li = listView.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(dataKind, item.Octave));
					li.UseItemStyleForSubItems = false;
					// The row keeps its source data item in Tag, and one empty sub-item is added
					// after the text.
					li.Tag = item;
					li.UseItemStyleForSubItems = false;
					li.SubItems.Add("");
				}
			}

			// conut counts only data rows, so CalcItem[k] sets the check of the k-th data row.
			// With rows LAF, LAeq, "RT1 oct." and one RT1 band, the band takes CalcItem[2].
			int conut = 0;
			for (int i = 0; i < listView.Items.Count; i++)
			{
				// Rows with empty text include the headers added when the mode matched no header
				// text; they and the named headers get StateImageIndex -1 and use no CalcItem
				// entry.
				if (listView.Items[i].Text == string.Empty)
				{
					ListViewItem item = listView.Items[i];
					item.StateImageIndex = -1;
				}
				else if (listView.Items[i].Text == "RT1 oct." || listView.Items[i].Text == "RT1 1/3 oct." || listView.Items[i].Text == "RT2 oct." || listView.Items[i].Text == "RT2 1/3 oct.")
				{
					ListViewItem item = listView.Items[i];
					item.StateImageIndex = -1;
				}
				else
				{
					// CalcItem must have at least as many entries as there are data rows.
					listView.Items[i].Checked = project[graphIndex].Analysis.CalcItem[conut];
					conut++;
				}
			}
		}

		/// <summary>
		/// カーソルの値を表示用文字列に変換する
		/// </summary>
		/// <param name="value">表示する値</param>
		/// <returns>表示用文字列に変換した値</returns>
		public override string CursorValueToString(float value)
		{
			// Cursor values and calculated values share one format through
			// StringAdapter.MeasDataToString.
			return StringAdapter.MeasDataToString(value);
		}

		/// <summary>
		/// 演算を変換用文字列に変換する
		/// </summary>
		/// <param name="value">表示する値</param>
		/// <returns>表示用文字列に変換した値</returns>
		public override string CalcValueToString(float value)
		{
			// Uses the same formatting as CursorValueToString, so calculated values and cursor
			// readouts look alike.
			return StringAdapter.MeasDataToString(value);
		}

	}
}
