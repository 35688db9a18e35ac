/*
 * Builds and fills a TeeChart time chart of vibration levels for one graph of a conversion
 * project. InitGraph adds series in a fixed order: first the level lines (through InitGraphValue),
 * then Gantt bands on the right axis, a transparent line, a cursor line and a shape. The other
 * methods find those series by position. DrawGraph fills the first 300 lines from CutDown1
 * records, and DrawCutDown refills one 75-series block per CutDownType after asking the project to
 * load a time range. The marker methods redraw bands from interval lists, and InitDisplaySettings
 * builds a check list whose row order must match Analysis.CalcItem.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Steema.TeeChart;
using Steema.TeeChart.Styles;

using Drameza.ELVERIX.AS60.DataProcess;
using WMPLib;

namespace Drameza.ELVERIX.AS60.Analysis
{
	/// <summary>
	/// Each graph method looks series up by their index in chart.Chart.Series, so it works only on
	/// a chart prepared by InitGraph.
	/// </summary>
	public class GraphProcVX57RTAuto1 : GraphProc
	{
		public override void InitGraph(TChart chart, AS60ConversionProject project, int graphIndex)
		{
			// Clearing first means no series survive from an earlier layout, so indices start
			// again at zero.
			chart.Chart.Series.Clear();
			chart.Chart.Tools.Clear();

			chart.Chart.Axes.Left.Automatic = false;
			chart.Chart.Axes.Bottom.Automatic = false;
			// The right axis is fixed at 0–100 here, and ResetGanttSize later rescales it to the
			// chart height; the Gantt Y values used further down (50, 85, 91, 106.5) are placed on
			// this axis.
			chart.Chart.Axes.Right.Automatic = false;
			chart.Chart.Axes.Top.Automatic = false;
			chart.Chart.Axes.Right.Minimum = 0;
			chart.Chart.Axes.Right.Maximum = 100; 

			/////////////////////////
			///////////// 初期位置の設定
			InitGraphValue(chart, project , graphIndex);

			/////////////////////////////////
			//////// 垂直(オーバー区間軸)
			Gantt ganttOverX = new Gantt(chart.Chart);
			// The twelve Gantt series below are created in the order that the AnalysisConstVX57RT
			// index constants in the Draw methods expect, so inserting or reordering a series
			// shifts every later index.
			ganttOverX.Pointer.VertSize = 3;
			ganttOverX.VertAxis = VerticalAxis.Right;
			ganttOverX.XValues.DateTime = true;
			Gantt ganttOverY = new Gantt(chart.Chart);
			ganttOverY.Pointer.VertSize = 3;
			ganttOverY.VertAxis = VerticalAxis.Right;
			ganttOverY.XValues.DateTime = true;
			Gantt ganttOverZ = new Gantt(chart.Chart);
			ganttOverZ.Pointer.VertSize = 3;
			ganttOverZ.VertAxis = VerticalAxis.Right;
			ganttOverZ.XValues.DateTime = true;
			Gantt ganttUnderX = new Gantt(chart.Chart);
			ganttUnderX.Pointer.VertSize = 3;
			ganttUnderX.VertAxis = VerticalAxis.Right;
			ganttUnderX.XValues.DateTime = true;
			Gantt ganttUnderY = new Gantt(chart.Chart);
			ganttUnderY.Pointer.VertSize = 3;
			ganttUnderY.VertAxis = VerticalAxis.Right;
			ganttUnderY.XValues.DateTime = true;
			Gantt ganttUnderZ = new Gantt(chart.Chart);
			ganttUnderZ.Pointer.VertSize = 3;
			ganttUnderZ.VertAxis = VerticalAxis.Right;
			ganttUnderZ.XValues.DateTime = true;
			Gantt ganttMarkerF1 = new Gantt(chart.Chart);
			ganttMarkerF1.Pointer.VertSize = 3;
			ganttMarkerF1.VertAxis = VerticalAxis.Right;
			ganttMarkerF1.XValues.DateTime = true;
			Gantt ganttMarkerF2 = new Gantt(chart.Chart);
			ganttMarkerF2.Pointer.VertSize = 3;
			ganttMarkerF2.VertAxis = VerticalAxis.Right;
			ganttMarkerF2.XValues.DateTime = true;
			Gantt ganttMarkerF3 = new Gantt(chart.Chart);
			ganttMarkerF3.Pointer.VertSize = 3;
			ganttMarkerF3.VertAxis = VerticalAxis.Right;
			ganttMarkerF3.XValues.DateTime = true;
			Gantt ganttMarkerF4 = new Gantt(chart.Chart);
			ganttMarkerF4.Pointer.VertSize = 3;
			ganttMarkerF4.VertAxis = VerticalAxis.Right;
			ganttMarkerF4.XValues.DateTime = true;
			Gantt ganttMarkerPause = new Gantt(chart.Chart);
			ganttMarkerPause.Pointer.VertSize = 3;
			ganttMarkerPause.VertAxis = VerticalAxis.Right;
			ganttMarkerPause.XValues.DateTime = true;
			Gantt ganttMarkerUser = new Gantt(chart.Chart);
			ganttMarkerUser.Pointer.VertSize = 3;
			ganttMarkerUser.VertAxis = VerticalAxis.Right;
			ganttMarkerUser.XValues.DateTime = true;
			
			Gantt ganttInvalid = new Gantt(chart.Chart);
			// Its bar height comes from GetInvalidAreaGanttChartSize rather than a constant, and
			// ResetGanttSize updates it whenever the chart is resized.
			ganttInvalid.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
			ganttInvalid.VertAxis = VerticalAxis.Right;
			ganttInvalid.XValues.DateTime = true;

			Gantt ganttProgress = new Gantt(chart.Chart);
			ganttProgress.Pointer.VertSize = 12;
			ganttProgress.VertAxis = VerticalAxis.Right;
			ganttProgress.XValues.DateTime = true;

			////////////////////////////////////////////////
			///////////// 水平軸
			FastLine hFastLine = new FastLine(chart.Chart);
			// Alpha 0 makes this left-axis line fully transparent.
			hFastLine.Color = System.Drawing.Color.FromArgb(0, System.Drawing.Color.Red);
			hFastLine.VertAxis = VerticalAxis.Left;
			hFastLine.Active = true;
			hFastLine.XValues.DateTime = true;

			////// 目盛り操作線
			Line cursorLine = new Line(chart.Chart);
			// With LineHeight 0, only the 3×3 circle pointers of this series show.
			cursorLine.LineHeight = 0;
			cursorLine.Pointer.VertSize = 3;
			cursorLine.Pointer.HorizSize = 3;
			cursorLine.Pointer.Style = PointerStyles.Circle;
			cursorLine.Pointer.VertSize = 3;
			cursorLine.Pointer.Visible = true;

			////// 無効カーソル用
			Shape hidecursor = new Shape(chart.Chart);
			hidecursor.Style = ShapeStyles.Rectangle;
			hidecursor.Color = Color.FromArgb(90, Color.Yellow);
			hidecursor.VertAxis = VerticalAxis.Right;
			// Both corners sit at X = -double.MaxValue, so the rectangle starts left of any real
			// date; its Y span of -1000..1000 covers the whole right axis.
			hidecursor.Add(-double.MaxValue, -1000);
			hidecursor.Add(-double.MaxValue,  1000);
		}

		/// <summary>
		/// Keeps the Gantt bands at a fixed pixel position when the chart height changes, by moving
		/// the right axis rather than the bands.
		/// </summary>
		public override void ResetGanttSize(TChart chart)
		{
			// Example: if the height equals ChartDefaultSize, scale is 1, so the maximum is 100
			// and the minimum is 100 - 100 = 0; at twice that height, scale is 2, the maximum is
			// 103 and the minimum is 103 - 206 = -103.
			double scale = chart.Height / (double)AnalysisConst.ChartDefaultSize;
			chart.Axes.Right.Maximum = 97 + 3 * scale;
			chart.Axes.Right.Minimum = chart.Axes.Right.Maximum - (chart.Axes.Right.Maximum * scale);
			// The invalid-area bar height depends on the chart size, so it is recomputed after the
			// axis change and before the refresh.
			Gantt ganttInvalid = (Gantt)(chart[AnalysisConstVX57RT.GraphInvalidArea]);
			ganttInvalid.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
			chart.Refresh();        
		}
		
		/// <summary>
		/// Creates 4 × gradationData.Count FastLine series. Because InitGraph calls this before
		/// adding any Gantt, these lines take the lowest series indices, the ones DrawGraph and
		/// DrawCutDown cast to FastLine.
		/// </summary>
		protected override void InitGraphValue(TChart chart, AS60ConversionProject project, int graphIndex)
		{
			/////////////////////////////////////////////
			///////////// グラフ線
			VX55RTGradationData gradationData = AS60Config.Instance().AnalysisConfig.VX55RTGradationList[0];
			// The four passes match the four per-CutDownType blocks that DrawCutDown addresses as
			// cIndex * 75.
			for (int i = 0; i < 4; i++)
			{
				for (int gcnt = 0; gcnt < gradationData.Count; gcnt++)
				{
					FastLine hFastLine = new FastLine(chart.Chart);
					// float.MinValue is also the value the draw methods add when a sample has no
					// value.
					hFastLine.DefaultNullValue = float.MinValue;
					hFastLine.LinePen.Width = 1;
					hFastLine.XValues.DateTime = true;
					// Colours come from the first gradation entry only, so the same colour
					// sequence repeats in each of the four passes.
					hFastLine.Color = gradationData[gcnt].Color;
				}
			}
		}

		/// <summary>
		/// Appends one point per CutDown1 record to the line for one DataAdditionKind; the target
		/// line is that kind's position in CommonConst.VX55RTLvDispList.
		/// </summary>
		private void AddLineDataCutDown1(
			FastLine[] LineList,
			AS60ConversionProject project,
			int graphIndex,
			VibrationChannel ch, DataAdditionKind dak)
		{
			// Channels the information data reports as invalid add nothing, and their line stays
			// empty.
			if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch) == false) { return; }
			// If dak is not in VX55RTLvDispList, dstIndex stays 0 and the points go to the first
			// line.
			int dstIndex = 0;
			for (int i = 0; i < CommonConst.VX55RTLvDispList.Length; i++)
			{
				if (CommonConst.VX55RTLvDispList[i] == dak)
				{ dstIndex = i;	break; }
			}
			for (int cnt = 0; cnt < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; cnt++)
			{
				// DoEvents runs once per record so the window keeps handling messages during long
				// loads.
				Application.DoEvents();
				foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[CutDownType.CutDown1][cnt].CalcItems)
				{
					// An item with DataKind.NoData ends the used part of CalcItems.
					if (item.Index == DataKind.NoData) { break; }
					if (item.Addition == dak)
					{
						// Both branches add the value unchanged; a float.MinValue sample is passed
						// through as the null value set in InitGraphValue.
						if (item.Value == float.MinValue)
						{ LineList[dstIndex].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][cnt].EventDateTime, float.MinValue); }
						else
						{ LineList[dstIndex].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][cnt].EventDateTime, item.Value); }
						// Only the first item that matches dak in each record is used.
						break;
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds every level line from CutDown1 data. Updates are suspended while points are
		/// appended, and the lines are sorted once at the end.
		/// </summary>
		public override void DrawGraph(TChart chart, AS60ConversionProject project, int graphIndex, DataDisplayKind kind)
		{
			base.DrawGraph(chart, project, graphIndex);

			// The 300 lines here are indices 0–299, which DrawCutDown addresses as four blocks of
			// 75.
			FastLine[] Lines = new FastLine[300];
			for (int i = 0; i < 300; i++)
			{
				Lines[i] = (FastLine)chart[i];
				Lines[i].BeginUpdate();
				Lines[i].Clear();
				// With ordering off, Add appends points without keeping them sorted; the single
				// Sort in the finally block restores ascending time order.
				Lines[i].XValues.Order = ValueListOrder.None;
				Lines[i].AutoRepaint = false;
			}
			// The finally block turns repainting and sorting back on even if loading throws
			// partway through.
			try
			{
				AddLineDataCutDown1(Lines, project, graphIndex, VibrationChannel.X,  DataAdditionKind.Lvx);
				AddLineDataCutDown1(Lines, project, graphIndex, VibrationChannel.Y,  DataAdditionKind.Lvy);
				AddLineDataCutDown1(Lines, project, graphIndex, VibrationChannel.Z,  DataAdditionKind.Lvz);
				AddLineDataCutDown1(Lines, project, graphIndex, VibrationChannel.X,  DataAdditionKind.Lvax);
				AddLineDataCutDown1(Lines, project, graphIndex, VibrationChannel.Y,  DataAdditionKind.Lvay);
				AddLineDataCutDown1(Lines, project, graphIndex, VibrationChannel.Z,  DataAdditionKind.Lvaz);
				// The remaining band kinds come from GetBandCh, each paired with the channel that
				// decides whether it is valid.
				Dictionary<DataAdditionKind, VibrationChannel> dic = AnalysisConstVX55RT.GetBandCh();
				foreach (KeyValuePair<DataAdditionKind, VibrationChannel> pair in dic)
				{ AddLineDataCutDown1(Lines, project, graphIndex, pair.Value, pair.Key);}
			}
			finally
			{
				for (int i = 0; i < 300; i++)
				{
					Lines[i].EndUpdate();
					Lines[i].AutoRepaint = true;
					Lines[i].XValues.Order = ValueListOrder.Ascending;
					Lines[i].XValues.Sort();
				}
			}
		}

		/// <summary>
		/// Adds the value of one DataAdditionKind from one record of the chosen cut-down list to
		/// its line in that cut-down's 75-series block. The passed LineSeries is replaced by a
		/// lookup before it is used.
		/// </summary>
		private void DrawCutDownCommon(
			FastLine LineSeries,
			CutDownType cIndex,
			int pointIndex,
			AS60ConversionProject project, int graphIndex, TChart chart,
			VibrationChannel ch, DataAdditionKind dak)
		{
			if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch) == false) { return; }
			int dstIndex = 0;
			for (int i = 0; i < CommonConst.VX55RTLvDispList.Length; i++)
			{
				if (CommonConst.VX55RTLvDispList[i] == dak)
				{ dstIndex = i;	break; }
			}
			int selectIdx = 0;
			// Example: a cIndex value of 2 with dstIndex 4 selects series 2 * 75 + 4 = 154.
			selectIdx = (int)cIndex * 75
				+ dstIndex;
			foreach (AS60ConversionItems item in project[graphIndex].Data.CutDown[cIndex][pointIndex].CalcItems)
			{
				if (item.Index == DataKind.NoData) { break; }
				// Unlike AddLineDataCutDown1, this matches on item.Octave, not item.Addition.
				if (item.Octave == dak)
				{
					////////////////////////
					///////////// グラフ軸
					LineSeries = (FastLine)chart.Series[selectIdx];
					// After a null sample the method returns without adding the gap point below.
					if (item.Value == float.MinValue)
					{ LineSeries.Add(project[graphIndex].Data.CutDown[cIndex][pointIndex].EventDateTime, float.MinValue); break; }
					else
					{ LineSeries.Add(project[graphIndex].Data.CutDown[cIndex][pointIndex].EventDateTime, item.Value); }
					// In Leq mode, when the interval time is positive and longer than the sampling
					// cycle, a float.MinValue point one sampling cycle after the sample follows
					// each real value, so points do not join across the interval. Example: a cycle
					// of 100 adds the null point 100 ms after EventDateTime.
					if ((project[graphIndex].Data.InformationData.GetIntervalTime > 0) &&
						(project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle) &&
						(project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq))
					{
						LineSeries.Add(
							project[graphIndex].Data.CutDown[cIndex][pointIndex].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle),
							float.MinValue);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Redraws only the 75 lines of one CutDownType for the range start..end, leaving the other
		/// blocks as they were.
		/// </summary>
		public override void DrawCutDown(
			TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex)
		{
			base.DrawCutDown(chart, project, start, end, graphIndex, cIndex);

			FastLine LineSeries = new FastLine();
			// Loops over the block from cIndex * 75 up to, but not including, cIndex * 75 + 75.
			int idx = ((int)cIndex * 75);
			for (; idx < ((int)cIndex * 75) +
				75; idx++)
			{
				LineSeries = (FastLine)chart.Series[idx];
				LineSeries.Clear();
				LineSeries.XValues.Order = ValueListOrder.None;
				LineSeries.AutoRepaint = false;
			}
			try
			{
				// CutDown4 data is loaded from the start time alone, while the other types are
				// loaded with the start, the end and the type.
				if (cIndex == CutDownType.CutDown4)
				{ project.RawDataSetStartDateTime(graphIndex, start); }
				else
				{ project.RawDataSetStartDateTimeIndex(graphIndex,	start, end, cIndex); }
				for (int cnt = 0; cnt < project[graphIndex].Data.CutDown[cIndex].Count; cnt++)
				{
					DrawCutDownCommon(LineSeries, cIndex, cnt, project, graphIndex, chart, VibrationChannel.X,  DataAdditionKind.Lvx);
					DrawCutDownCommon(LineSeries, cIndex, cnt, project, graphIndex, chart, VibrationChannel.Y,  DataAdditionKind.Lvy);
					DrawCutDownCommon(LineSeries, cIndex, cnt, project, graphIndex, chart, VibrationChannel.Z,  DataAdditionKind.Lvz);
					DrawCutDownCommon(LineSeries, cIndex, cnt, project, graphIndex, chart, VibrationChannel.X,  DataAdditionKind.Lvax);
					DrawCutDownCommon(LineSeries, cIndex, cnt, project, graphIndex, chart, VibrationChannel.Y,  DataAdditionKind.Lvay);
					DrawCutDownCommon(LineSeries, cIndex, cnt, project, graphIndex, chart, VibrationChannel.Z,  DataAdditionKind.Lvaz);
					Dictionary<DataAdditionKind, VibrationChannel> dic = AnalysisConstVX55RT.GetBandCh();
					foreach (KeyValuePair<DataAdditionKind, VibrationChannel> pair in dic)
					{ DrawCutDownCommon(LineSeries, cIndex, cnt, project, graphIndex, chart, pair.Value, pair.Key); }
				}
				// The loaded records are dropped after drawing, so the chart's series hold the
				// only copy and a redraw has to load them again.
				project[graphIndex].Data.CutDown[cIndex].Clear();
			}
			finally
			{
				// This block restores repainting and ascending order for the same 75 series,
				// including when loading failed.
				idx = ((int)cIndex * 75);
				for (; idx < ((int)cIndex * 75) +
					75; idx++)
				{
					LineSeries = (FastLine)chart.Series[idx];
					LineSeries.AutoRepaint = true;
					LineSeries.XValues.Order = ValueListOrder.Ascending;
					LineSeries.XValues.Sort();
				}
			}
		}

		/// <summary>
		/// Redraws the over and under bands for each axis at fixed heights on the right axis, using
		/// each interval's StartDate..EndDate.
		/// </summary>
		public override void DrawOverUnderMarker(TChart chart, AS60ConversionProject project, int graphIndex)
		{
			// Clear comes before refilling, so bands from an earlier draw do not pile up.
			Gantt ganttOverX = (Gantt)(chart[AnalysisConstVX57RT.GraphOverXMarker]);
			ganttOverX.Clear();
			for (int index = 0; index < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X).Count; index++)
			{
				ganttOverX.Add(
					project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[index].StartDate,
					project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[index].EndDate,
					91, ColorInfo.Instance().OverAreaColor);
			}
			Gantt ganttOverY = (Gantt)(chart[AnalysisConstVX57RT.GraphOverYMarker]);
			ganttOverY.Clear();
			for (int index = 0; index < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y).Count; index++)
			{
				ganttOverY.Add(
					project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[index].StartDate,
					project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[index].EndDate,
					91, ColorInfo.Instance().OverAreaColor);
			}
			Gantt ganttOverZ = (Gantt)(chart[AnalysisConstVX57RT.GraphOverZMarker]);
			ganttOverZ.Clear();
			for (int index = 0; index < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z).Count; index++)
			{
				ganttOverZ.Add(
					project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[index].StartDate,
					project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[index].EndDate,
					91, ColorInfo.Instance().OverAreaColor);
			}
			Gantt ganttUnderX = (Gantt)(chart[AnalysisConstVX57RT.GraphUnderXMarker]);
			ganttUnderX.Clear();
			for (int index = 0; index < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X).Count; index++)
			{
				ganttUnderX.Add(
					project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[index].StartDate,
					project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[index].EndDate,
					91, ColorInfo.Instance().UnderAreaColor);
			}
			Gantt ganttUnderY = (Gantt)(chart[AnalysisConstVX57RT.GraphUnderYMarker]);
			ganttUnderY.Clear();
			for (int index = 0; index < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y).Count; index++)
			{
				ganttUnderY.Add(
					project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[index].StartDate,
					project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[index].EndDate,
					91, ColorInfo.Instance().UnderAreaColor);
			}
			Gantt ganttUnderZ = (Gantt)(chart[AnalysisConstVX57RT.GraphUnderZMarker]);
			ganttUnderZ.Clear();
			for (int index = 0; index < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z).Count; index++)
			{
				ganttUnderZ.Add(
					project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[index].StartDate,
					project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[index].EndDate,
					91, ColorInfo.Instance().UnderAreaColor);
			}
		}

		/// <summary>
		/// Redraws the measurement, pause and user marker bands at height 85. The series names and
		/// list numbers run in reverse: ganttMarkerF1 takes Marker4List with colour slot 3, and
		/// ganttMarkerF4 takes Marker1List with slot 0.
		/// </summary>
		public override void DrawMarker(TChart chart, AS60ConversionProject project, int graphIndex)
		{
			Gantt ganttMarkerF1 = (Gantt)(chart[AnalysisConstVX57RT.GraphMarker4]);
			ganttMarkerF1.Clear();
			for (int index = 0; index < project[graphIndex].Data.InformationData.Marker4List.Count; index++)
			{
				ganttMarkerF1.Add(
					project[graphIndex].Data.InformationData.Marker4List[index].StartDate,
					project[graphIndex].Data.InformationData.Marker4List[index].EndDate,
					85,
					ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[3]);
			}
			Gantt ganttMarkerF2 = (Gantt)(chart[AnalysisConstVX57RT.GraphMarker3]);
			ganttMarkerF2.Clear();
			for (int index = 0; index < project[graphIndex].Data.InformationData.Marker3List.Count; index++)
			{
				ganttMarkerF2.Add(
					project[graphIndex].Data.InformationData.Marker3List[index].StartDate,
					project[graphIndex].Data.InformationData.Marker3List[index].EndDate,
					85,
					ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[2]);
			}
			Gantt ganttMarkerF3 = (Gantt)(chart[AnalysisConstVX57RT.GraphMarker2]);
			ganttMarkerF3.Clear();
			for (int index = 0; index < project[graphIndex].Data.InformationData.Marker2List.Count; index++)
			{
				ganttMarkerF3.Add(
					project[graphIndex].Data.InformationData.Marker2List[index].StartDate,
					project[graphIndex].Data.InformationData.Marker2List[index].EndDate,
					85,
					ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[1]);
			}
			Gantt ganttMarkerF4 = (Gantt)(chart[AnalysisConstVX57RT.GraphMarker1]);
			ganttMarkerF4.Clear();
			for (int index = 0; index < project[graphIndex].Data.InformationData.Marker1List.Count; index++)
			{
				ganttMarkerF4.Add(
					project[graphIndex].Data.InformationData.Marker1List[index].StartDate,
					project[graphIndex].Data.InformationData.Marker1List[index].EndDate,
					85,
					ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[0]);
			}
			Gantt ganttMarkerPause = (Gantt)(chart[AnalysisConstVX57RT.GraphPauseMarker]);
			ganttMarkerPause.Clear();
			for (int index = 0; index < project[graphIndex].Data.InformationData.PauseDataList.Count; index++)
			{
				ganttMarkerPause.Add(
					project[graphIndex].Data.InformationData.PauseDataList[index].StartDate,
					project[graphIndex].Data.InformationData.PauseDataList[index].EndDate,
					85, ColorInfo.Instance().PauseMarkerColor);
			}
			Gantt ganttMarkerUser = (Gantt)(chart[AnalysisConstVX57RT.GraphUserMarker]);
			ganttMarkerUser.Clear();
			for (int index = 0; index < project[graphIndex].Data.InformationData.UserMarkerList.Count; index++)
			{
				ganttMarkerUser.Add(
					project[graphIndex].Data.InformationData.UserMarkerList[index].StartDate,
					project[graphIndex].Data.InformationData.UserMarkerList[index].EndDate,
					85, ColorInfo.Instance().UserMarkerColor);
			}
		}

		/// <summary>
		/// Draws the sound intervals at height 106.5, which is above the 0–100 range InitGraph sets
		/// on the right axis.
		/// </summary>
		public override void DrawSoundMarker(TChart chart, AS60ConversionProject project, int graphIndex)
		{
			Gantt ganttSound = (Gantt)(chart[AnalysisConstVX57RT.GraphSoundMarker]);
			ganttSound.Clear();
			for (int index = 0; index < project[graphIndex].Data.InformationData.SoundList.Count; index++)
			{
				ganttSound.Add(
					project[graphIndex].Data.InformationData.SoundList[index].StartDate,
					project[graphIndex].Data.InformationData.SoundList[index].EndDate,
					106.5, ColorInfo.Instance().SoundAreaColor);
			}
		}
		
		/// <summary>
		/// The invalid bands sit at height 50, and their thickness comes from the size set by
		/// InitGraph and ResetGanttSize.
		/// </summary>
		public override void DrawInvalidArea(TChart chart, AS60ConversionProject project, int graphIndex)
		{
			Gantt ganttInvalid = (Gantt)(chart[AnalysisConstVX57RT.GraphInvalidArea]);
			ganttInvalid.Clear();
			for (int index = 0; index < project[graphIndex].Data.InformationData.InvalidList.Count; index++)
			{
				ganttInvalid.Add(
					project[graphIndex].Data.InformationData.InvalidList[index].StartDate,
					project[graphIndex].Data.InformationData.InvalidList[index].EndDate,
					50, ColorInfo.Instance().InvalidAreaColor);
			}
		}

		/// <summary>
		/// Adds a row for the first data item matching both dk and dak, and stores that item in Tag
		/// so its Disp flag can be set later. Invalid channels or a kind with no matching item add
		/// no row.
		/// </summary>
		protected void AddDisplayListView(
			System.Windows.Forms.ListView listView,
			AS60ConversionProject project, int graphIndex,
			VibrationChannel ch, DataKind dk, DataAdditionKind dak)
		{
			if (project[graphIndex].Data.InformationData.IsVM55ChannelValid(ch) == false) { return; }
			foreach (CalcItemsBase item in project[graphIndex].Data.InformationData.DataItem.Items)
			{
				if (item.Addition == dak && item.Index == dk)
				{
					ListViewItem viewItem = listView.Items.Add(
						StringAdapter.VibrationToStr(dk, dak));
					viewItem.Tag = item;
					viewItem.UseItemStyleForSubItems = false;
					// The empty subitem reserves a second column for each row.
					viewItem.SubItems.Add("");
					break;
				}
			}
		}

		/// <summary>
		/// Rows are added in the same kind order that DrawGraph uses, so row i lines up with
		/// Analysis.CalcItem[i].
		/// </summary>
		public override void InitDisplaySettings(
			ListView listView,
			AS60ConversionProject project, int graphIndex)
		{
			listView.Items.Clear();
			AddDisplayListView(listView, project, graphIndex, VibrationChannel.X,  DataKind.Lv, DataAdditionKind.Lvx);
			AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y,  DataKind.Lv, DataAdditionKind.Lvy);
			AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z,  DataKind.Lv, DataAdditionKind.Lvz);
			AddDisplayListView(listView, project, graphIndex, VibrationChannel.X,  DataKind.Lv, DataAdditionKind.Lvax);
			AddDisplayListView(listView, project, graphIndex, VibrationChannel.Y,  DataKind.Lv, DataAdditionKind.Lvay);
			AddDisplayListView(listView, project, graphIndex, VibrationChannel.Z,  DataKind.Lv, DataAdditionKind.Lvaz);
			Dictionary<DataAdditionKind, VibrationChannel> dic = AnalysisConstVX55RT.GetBandCh();
			foreach (KeyValuePair<DataAdditionKind, VibrationChannel> pair in dic)
			{
				AddDisplayListView(listView, project, graphIndex, pair.Value, DataKind.Lv, pair.Key);
			}

			// CalcItem must have at least as many entries as the rows added. Because skipped kinds
			// add no rows, later rows take lower CalcItem indices.
			for (int i = 0; i < listView.Items.Count; i++)
			{
				listView.Items[i].Checked = project[graphIndex].Analysis.CalcItem[i];
				
				CalcItemsBase item = (CalcItemsBase)listView.Items[i].Tag;
				// Setting the item's Disp flag keeps it in step with the checkbox.
				item.Disp = project[graphIndex].Analysis.CalcItem[i];
			}
		}

		/// <summary>
		/// Both cursor and calculated values use the same measurement formatter.
		/// </summary>
		public override string CursorValueToString(float value)
		{
			return StringAdapter.MeasDataToString(value);
		}

		public override string CalcValueToString(float value)
		{
			return StringAdapter.MeasDataToString(value);
		}
	}
}
