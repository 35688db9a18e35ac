/*
 * Builds and refreshes a TeeChart time chart for three-axis vibration data. It holds 108 line
 * series in four blocks of 27, each block with nine lines apiece for X, Y and Z. It also holds
 * Gantt bars for over/under, measurement, pause, user, sound and invalid-area spans, plus a
 * transparent line, a point line and a shape. InitGraph must run first, because every other method
 * fetches series by position or by an AnalysisConstVM index and casts them to the types created
 * there. DrawGraph fills the first block from CutDown1, and DrawCutDown refills one block from
 * rows loaded for a time range and then discards those rows. The bar methods rebuild their series
 * from the project's span lists, and ResetGanttSize rescales the right axis they all sit on to the
 * chart's height.
 */
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using System;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// Every method reaches series by their position in the chart, which InitGraph's creation order
    /// fixes, so adding, removing or reordering a series there breaks the indexed lookups in the
    /// other methods.
    /// </summary>
    public class GraphProcVM53Auto1 : GraphProc
    {
        /// <summary>
        /// Rebuilds the chart from nothing: the axes are set to manual ranges, then the series are
        /// created in an order that makes their positions match the layout listed below.
        /// </summary>
        public override void InitGraph(Steema.TeeChart.TChart chart, AS60ConversionProject project, int graphIndex)
        {
            // --- Initial settings ---
            chart.Chart.Series.Clear();
            // Series and tools are both cleared, so a repeated call starts numbering at 0 again
            // instead of appending after the old series.
            chart.Chart.Tools.Clear();
            chart.Chart.Axes.Left.Automatic = false;  // MIn/Max automatic setting disabled
            chart.Chart.Axes.Bottom.Automatic = false; // MIn/Max automatic setting disabled
            chart.Chart.Axes.Right.Automatic = false; // MIn/Max automatic setting disabled
            chart.Chart.Axes.Top.Automatic = false;   // MIn/Max automatic setting disabled
            // The bar methods place their bars at fixed right-axis values (50, 85, 91 and 106.5),
            // measured against this 0 to 100 range until ResetGanttSize changes it.
            chart.Chart.Axes.Right.Minimum = 0;		// MIn initial value
            chart.Chart.Axes.Right.Maximum = 100;	// MAx initial value
            // Must come before the Gantt series below: InitGraphValue creates the 108 cutdown
            // lines, and creating them first is what gives them positions 0 to 107.
            InitGraphValue(chart, project, graphIndex);

            /**
		     * Series layout
		     *
		     * 0-107. cutdown range lines (27 per cutdown: X 0-8, Y 9-17, Z 18-26)
             *
             * bars
		     * 108. under marker X
			 * 109. under marker Y
             * 110. under marker Z
			 * 111. over marker X
             * 112. over marker Y
             * 113. over marker Z
			 * 114. meas marker 4
			 * 115. meas marker 3
			 * 116. meas marker 2
             * 117. meas marker 1
             * 118. pause marker
             * 119. user marker
             * 120. Invalid Area
             * 121. Sound Marker
             * 122. Base line
             * 123. Point line
             * 124. Shape
             */
			new Gantt(chart.Chart) { Pointer = { VertSize = 3 }, VertAxis = VerticalAxis.Right, XValues = { DateTime = true } };
			// Counting the one just above, fourteen Gantt bar series are created here, all on the
			// right axis with date X values; they take positions 108 to 121 in the order of the
			// layout comment.
			new Gantt(chart.Chart) { Pointer = { VertSize = 3 }, VertAxis = VerticalAxis.Right, XValues = { DateTime = true } };
			new Gantt(chart.Chart) { Pointer = { VertSize = 3 }, VertAxis = VerticalAxis.Right, XValues = { DateTime = true } };
			new Gantt(chart.Chart) { Pointer = { VertSize = 3 }, VertAxis = VerticalAxis.Right, XValues = { DateTime = true } };
			new Gantt(chart.Chart) { Pointer = { VertSize = 3 }, VertAxis = VerticalAxis.Right, XValues = { DateTime = true } };
			new Gantt(chart.Chart) { Pointer = { VertSize = 3 }, VertAxis = VerticalAxis.Right, XValues = { DateTime = true } };
            new Gantt(chart.Chart) { Pointer = { VertSize = 3 }, VertAxis = VerticalAxis.Right, XValues = { DateTime = true } };
            new Gantt(chart.Chart) { Pointer = { VertSize = 3 }, VertAxis = VerticalAxis.Right, XValues = { DateTime = true } };
            new Gantt(chart.Chart) { Pointer = { VertSize = 3 }, VertAxis = VerticalAxis.Right, XValues = { DateTime = true } };
			new Gantt(chart.Chart) { Pointer = { VertSize = 3 }, VertAxis = VerticalAxis.Right, XValues = { DateTime = true } };
			new Gantt(chart.Chart) { Pointer = { VertSize = 3 }, VertAxis = VerticalAxis.Right, XValues = { DateTime = true } };
			new Gantt(chart.Chart) { Pointer = { VertSize = 3 }, VertAxis = VerticalAxis.Right, XValues = { DateTime = true } };
			// Thirteenth bar series, position 120, the invalid area: its bar height comes from the
			// chart size and is recomputed by ResetGanttSize after a resize.
			new Gantt(chart.Chart) { Pointer = { VertSize = GetInvalidAreaGanttChartSize(chart) }, VertAxis = VerticalAxis.Right, XValues = { DateTime = true } };
			// Position 121, the sound marker, drawn 12 pixels tall instead of 3.
			new Gantt(chart.Chart) { Pointer = { VertSize = 12 }, VertAxis = VerticalAxis.Right, XValues = { DateTime = true } };

            // Position 122, on the left axis; alpha 0 makes its colour fully transparent.
            new FastLine(chart.Chart) { Color = System.Drawing.Color.FromArgb(00, System.Drawing.Color.Red), VertAxis = VerticalAxis.Left, Active = true, XValues = { DateTime = true } };
            // Position 123: LineHeight 0 with a visible 3 by 3 circle pointer draws points only.
            new Line(chart.Chart) { LineHeight = 0, Pointer = { VertSize = 3, HorizSize = 3, Style = PointerStyles.Circle, Visible = true } };
            // Position 124, a semi-transparent yellow rectangle on the right axis.
            Shape s = new Shape(chart.Chart);
            s.Style = ShapeStyles.Rectangle;
            s.Color = System.Drawing.Color.FromArgb(90, System.Drawing.Color.Yellow);
            s.VertAxis = VerticalAxis.Right;
            // Both corners start at x = double.MinValue, so the rectangle sits at the smallest
            // possible x with zero width, while y from -1000 to 1000 reaches far beyond the 0 to
            // 100 right-axis range.
            s.Add(double.MinValue, -1000);
            s.Add(double.MinValue, 1000);
		}

		/// <summary>
		/// Rescales the right axis in proportion to the chart height, then resizes the invalid-area
		/// bar to match.
		/// </summary>
		public override void ResetGanttSize(Steema.TeeChart.TChart chart)
		{
			// The cast keeps the ratio fractional even if ChartDefaultSize is an integer; a chart
			// at the default height gives 1.0, and one at half that height gives 0.5.
			double percent_value = (((double)chart.Height) / AnalysisConstVM.ChartDefaultSize);

			// Maximum runs from 97 at zero height to 100 at the default height, and Minimum is
			// Maximum times (1 - percent_value). Example: 0.5 gives 98.5 and 49.25, a visible span
			// of 49.25. Right-axis units per pixel therefore stay at Maximum / ChartDefaultSize at
			// any height; above the default, for example 2.0 gives 103 and -103.
			chart.Axes.Right.Maximum = 97 + (3 * percent_value);
			chart.Axes.Right.Minimum = (chart.Axes.Right.Maximum - (chart.Axes.Right.Maximum * percent_value));

			// The bar height is recomputed from the new size, and Refresh repaints with the new
			// axis range and bar size.
			Gantt g = (Gantt)chart[AnalysisConstVM.GraphInvalidArea]; // Invalid Area
			g.Pointer.VertSize = GetInvalidAreaGanttChartSize(chart);
			chart.Refresh();
		}

        /// <summary>
        /// Creates the 108 cutdown lines, positions 0 to 107, coloured by their slot within each
        /// block of 27.
        /// </summary>
        protected override void InitGraphValue(Steema.TeeChart.TChart chart, AS60ConversionProject project, int graphIndex)
        {
            for (int i = 0; i < 108; i++)
            {
                FastLine f = new FastLine(chart.Chart);
                // float.MinValue is the same value the drawing methods add for missing samples.
                f.DefaultNullValue = float.MinValue;
                f.LinePen.Width = 1;
                f.XValues.DateTime = true;
                // i % 27 picks the slot inside a block: 0 to 8 take the X colour, 9 to 17 the Y
                // colour and 18 to 26 the Z colour. Example: i = 40 gives 13, a Y line in the
                // second block. The three ranges cover 0 to 26, so every line gets a colour.
                if ((i % 27 >= 0) && (i % 27 <= 8))
                {
                    // The colour is read once from the gradation chosen by SelectGradation;
                    // nothing here updates it if that setting changes later.
                    f.Color = AS60Config.Instance().AnalysisConfig.VibrationGradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(DataKind.Lv, DataAdditionKind.Lvx);
                }
                else if ((i % 27 >= 9) && (i % 27 <= 17))
                {
                    f.Color = AS60Config.Instance().AnalysisConfig.VibrationGradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(DataKind.Lv, DataAdditionKind.Lvy);
                }
                else if ((i % 27 >= 18) && (i % 27 <= 26))
                {
                    f.Color = AS60Config.Instance().AnalysisConfig.VibrationGradationList[(int)AS60Config.Instance().AnalysisConfig.SelectGradation].GetColor(DataKind.Lv, DataAdditionKind.Lvz);
                }
            }
        }

        public override void DrawGraph(Steema.TeeChart.TChart chart, AS60ConversionProject project, int graphIndex)
        {
	        int index2 = 0;
	        FastLine[] f = new FastLine[108];
            {
                // The line at AnalysisConstVM.GraphDummy is reset to two zero-valued points at the
                // measurement's start and end dates.
                FastLine Line = (FastLine)chart[AnalysisConstVM.GraphDummy];
                Line.Clear();
                Line.Add(project[graphIndex].Data.InformationData.StartDate, 0);
                Line.Add(project[graphIndex].Data.InformationData.EndDate, 0);
	        }

			for (int i = 0; i < 108; i++)
			{
				// BeginUpdate, unordered X values and AutoRepaint off let points be appended in
				// any x order without repainting; the finally block restores all three.
				f[i] = (FastLine)chart[i];
                f[i].BeginUpdate();
                f[i].Clear();
                f[i].XValues.Order = ValueListOrder.None;
                f[i].AutoRepaint = false;
	        }

            try
            {
                // Three passes run over the same rows, one per channel, and each pass restarts
                // index2 at its channel's base for every row.
                for (int i = 0; i < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; i++)
                {
                    index2 = 0;

                    // An invalid channel is skipped entirely, leaving its nine lines empty.
                    if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.X))
                    {
                        foreach (AS60ConversionItems items in project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.X))
                        {
                            // Items after the first NoData entry in a row are ignored.
                            if (items.Index == DataKind.NoData)
                            {
                                break;
                            }
                            // Both branches add a point at the row's EventDateTime; float.MinValue
                            // matches the DefaultNullValue set in InitGraphValue.
                            if (items.Value == float.MinValue)
                            {
                                f[index2].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, float.MinValue);
                            }
                            else
                            {
                                f[index2].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, items.Value);
                            }
                            // index2 counts the items within this row, so the k-th item lands on
                            // the k-th line of the channel.
                            index2++;
                        }

                     }
                }
                for (int i = 0; i < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; i++)
                {
                    index2 = 9;

                    if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.Y))
                    {
                        foreach (AS60ConversionItems items in project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.Y))
                        {
                            if (items.Index == DataKind.NoData)
                            {
                                break;
                            }
                            if (items.Value == float.MinValue)
                            {
                                f[index2].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, float.MinValue);
                            }
                            else
                            {
                                f[index2].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, items.Value);
                            }
                            index2++;
                        }

                    }
                }
                for (int i = 0; i < project[graphIndex].Data.CutDown[CutDownType.CutDown1].Count; i++)
                {
                    index2 = 18;

                    if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.Z))
                    {
                        foreach (AS60ConversionItems items in project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.Z))
                        {
                            if (items.Index == DataKind.NoData)
                            {
                                break;
                            }
                            if (items.Value == float.MinValue)
                            {
                                f[index2].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, float.MinValue);
                            }
                            else
                            {
                                f[index2].Add(project[graphIndex].Data.CutDown[CutDownType.CutDown1][i].EventDateTime, items.Value);
                            }
                            index2++;
                        }

                    }
                }
            } finally 
            {
                // Runs even if reading the data throws, so no line is left with repainting off;
                // setting Ascending and then sorting puts the appended points in x order.
                for (int i = 0; i < 108; i++)
                {
                    f[i].EndUpdate();
                    f[i].AutoRepaint = true;
                    f[i].XValues.Order = ValueListOrder.Ascending;
                    f[i].XValues.Sort();
                }
            }
        }

        public override void DrawCutDown(Steema.TeeChart.TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex)
        {
            base.DrawCutDown(chart, project, start, end, graphIndex, cIndex);

            int c;
			FastLine f;

            int index = (int)cIndex * 27;

            for (; index < ((int)cIndex * 27) + 27; index++)
            {
                // Only repainting and ordering are paused here; unlike DrawGraph, this method does
                // not call BeginUpdate.
                f = (FastLine)chart.Series[index];
                f.Clear();
                f.XValues.Order = ValueListOrder.None;
                f.AutoRepaint = false;
            }

            try
            {
                // CutDown4 is loaded from the start time alone, while the other cutdowns pass
                // start, end and cIndex.
                if (cIndex == CutDownType.CutDown4)
                {
                    project.RawDataSetStartDateTime(graphIndex, start);
                }
                else
                {
                    project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
                }

                // The rows read here come from CutDown[cIndex], after the load call above.
                for (int i = 0; i < project[graphIndex].Data.CutDown[cIndex].Count; i++)
                {
                    if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.X))
                    {
                        c = 0;
                        // index starts at this block's X base and advances with each item, so item
                        // k of the row lands on line block + k; the Y and Z passes use bases block
                        // + 9 and block + 18.
                        index = ((int)cIndex * 27);
                        foreach (AS60ConversionItems items in project[graphIndex].Data.CutDown[cIndex][i].VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.X))
                        {
                            if (items.Index == DataKind.NoData)
                            {
                                break;
                            }

                            f = (FastLine)chart.Series[index];
                            if (items.Value == float.MinValue)
                            {
                                f.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, float.MinValue);
                            }
                            else
                            {
                                // After each real value, a second point holding float.MinValue is
                                // added one sampling cycle later, but only when the interval time
                                // is positive, exceeds the sampling cycle and the mode is Leq.
                                // Example: with a 100 ms cycle, a sample at time t also gets a
                                // null-valued point at t + 100 ms.
                                f.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, items.Value);

                                // Graph Draw Interval Time - Draw more than Space feature setting		
                                if (project[graphIndex].Data.InformationData.GetIntervalTime > 0
                                    && project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle
                                    && project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                                {
                                    f.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                                }
                            }

                            c++;
                            index++;
                        }
                    }

                    if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.Y))
                    {
                        c = 9;
                        // The Y pass for the same row starts at block + 9.
                        index = ((int)cIndex * 27) + 9;
                        foreach (AS60ConversionItems items in project[graphIndex].Data.CutDown[cIndex][i].VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.Y))
                        {
                            if (items.Index == DataKind.NoData)
                            {
                                break;
                            }

                            f = (FastLine)chart.Series[index];
                            if (items.Value == float.MinValue)
                            {
                                f.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, float.MinValue);
                            }
                            else
                            {
                                // The same extra-point rule as for X applies.
                                f.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, items.Value);

                                // Graph Draw Interval Time - Draw more than Space feature setting		
                                if (project[graphIndex].Data.InformationData.GetIntervalTime > 0
                                    && project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle
                                    && project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                                {
                                    f.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                                }
                            }

                            c++;
                            index++;
                        }
                    }

                    if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.Z))
                    {
                        c = 18;
                        // The Z pass for the same row starts at block + 18.
                        index = ((int)cIndex * 27) + 18;
                        foreach (AS60ConversionItems items in project[graphIndex].Data.CutDown[cIndex][i].VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.Z))
                        {
                            if (items.Index == DataKind.NoData)
                            {
                                break;
                            }

                            f = (FastLine)chart.Series[index];
                            if (items.Value == float.MinValue)
                            {
                                f.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, float.MinValue);
                            }
                            else
                            {
                                // The same extra-point rule as for X applies.
                                f.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime, items.Value);

                                // Graph Draw Interval Time - Draw more than Space feature setting		
                                if (project[graphIndex].Data.InformationData.GetIntervalTime > 0
                                    && project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle
                                    && project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                                {
                                    f.Add(project[graphIndex].Data.CutDown[cIndex][i].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
                                }
                            }

                            c++;
                            index++;
                        }
                    }
                }

                // Reached only when every row was plotted without an exception; the rows are then
                // dropped, so a later call relies on the load step to supply them again.
                project[graphIndex].Data.CutDown[cIndex].Clear();
			}
			finally
			{
                //CutDown region (cIndex * 27) + X range.
                index = (int)cIndex * 27;
                // Restores repainting and sorts each line of the block by x, whether or not the
                // loop above threw.
                for (; index < ((int)cIndex * 27) + 27; index++)
                {
                    f = (FastLine)chart.Series[index];

                    f.AutoRepaint = true;
                    f.XValues.Order = ValueListOrder.Ascending;
                    f.XValues.Sort();
                }
			}
		}

		/// <summary>
		/// Rebuilds the six over and under bar series from the per-channel span lists; each bar
		/// runs from a span's start date to its end date at right-axis value 91.
		/// </summary>
		public override void DrawOverUnderMarker(Steema.TeeChart.TChart chart, AS60ConversionProject project, int graphIndex)
		{
			Gantt g;

			// bars
			g = (Gantt)chart[AnalysisConstVM.GraphOverXMarker]; // over marker x
			g.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X).Count; i++)
            {
                g.Add(
                    project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[i].StartDate,
                    project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.X)[i].EndDate,
                    91,
                    ColorInfo.Instance().OverAreaColor);
            }

			g = (Gantt)chart[AnalysisConstVM.GraphOverYMarker]; // over marker y
			g.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y).Count; i++)
            {
                g.Add(
                    project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[i].StartDate,
                    project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Y)[i].EndDate,
                    91,
                    ColorInfo.Instance().OverAreaColor);
            }

			g = (Gantt)chart[AnalysisConstVM.GraphOverZMarker]; // over marker z
			g.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z).Count; i++)
            {
                g.Add(
                    project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[i].StartDate,
                    project[graphIndex].Data.InformationData.OverDataVibrationList(VibrationChannel.Z)[i].EndDate,
                    91,
                    ColorInfo.Instance().OverAreaColor);
            }

			// Under bars sit at the same value, 91, as the over bars and differ only in colour.
			g = (Gantt)chart[AnalysisConstVM.GraphUnderXMarker]; // under marker x
			g.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X).Count; i++)
            {
                g.Add(
                    project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[i].StartDate,
                    project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.X)[i].EndDate,
                 91,
                 ColorInfo.Instance().UnderAreaColor);
            }

			g = (Gantt)chart[AnalysisConstVM.GraphUnderYMarker]; // under marker y
			g.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y).Count; i++)
            {
                g.Add(
                    project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[i].StartDate,
                    project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Y)[i].EndDate,
                 91,
                 ColorInfo.Instance().UnderAreaColor);
            }

			g = (Gantt)chart[AnalysisConstVM.GraphUnderZMarker]; // under marker z
			g.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z).Count; i++)
            {
                g.Add(
                    project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[i].StartDate,
                    project[graphIndex].Data.InformationData.UnderDataVibrationList(VibrationChannel.Z)[i].EndDate,
                 91,
                 ColorInfo.Instance().UnderAreaColor);
			}
		}

		/// <summary>
		/// Rebuilds the measurement-marker, pause and user bars from their lists, all at right-axis
		/// value 85, just below the over and under bars at 91.
		/// </summary>
		public override void DrawMarker(Steema.TeeChart.TChart chart, AS60ConversionProject project, int graphIndex)
		{
			Gantt g;

			g = (Gantt)chart[AnalysisConstVM.GraphMarker4]; // meas marker 4
			g.Clear();
            // MeasMarkerColor is indexed from 0, so marker n uses entry n - 1; marker 4 takes
            // entry 3.
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker4List.Count; i++)
            {
                g.Add(
                    project[graphIndex].Data.InformationData.Marker4List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker4List[i].EndDate,
                 85,
                 ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[3]);
            }

			g = (Gantt)chart[AnalysisConstVM.GraphMarker3]; // meas marker 3
			g.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker3List.Count; i++)
            {
                g.Add(
                    project[graphIndex].Data.InformationData.Marker3List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker3List[i].EndDate,
                 85,
                 ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[2]);
            }

			g = (Gantt)chart[AnalysisConstVM.GraphMarker2]; // meas marker 2
			g.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker2List.Count; i++)
            {
                g.Add(
                    project[graphIndex].Data.InformationData.Marker2List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker2List[i].EndDate,
                 85,
                 ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[1]);
            }

			g = (Gantt)chart[AnalysisConstVM.GraphMarker1]; // meas marker 1
			g.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.Marker1List.Count; i++)
            {
                g.Add(
                    project[graphIndex].Data.InformationData.Marker1List[i].StartDate,
                    project[graphIndex].Data.InformationData.Marker1List[i].EndDate,
                 85,
                 ColorInfo.Instance().MeasMarkerColorList.MeasMarkerColor[0]);
            }

			g = (Gantt)chart[AnalysisConstVM.GraphPauseMarker]; // meas marker pause
			g.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.PauseDataList.Count; i++)
            {
                g.Add(
                    project[graphIndex].Data.InformationData.PauseDataList[i].StartDate,
                    project[graphIndex].Data.InformationData.PauseDataList[i].EndDate,
                 85,
                 ColorInfo.Instance().PauseMarkerColor);
            }

			g = (Gantt)chart[AnalysisConstVM.GraphUserMarker]; // meas marker user
			g.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.UserMarkerList.Count; i++)
            {
                g.Add(
                    project[graphIndex].Data.InformationData.UserMarkerList[i].StartDate,
                    project[graphIndex].Data.InformationData.UserMarkerList[i].EndDate,
                 85,
                 ColorInfo.Instance().UserMarkerColor);
            }
		}

        /// <summary>
        /// Sound spans sit at 106.5, above the 100 that InitGraph sets as the right-axis maximum;
        /// ResetGanttSize raises that maximum above 100 only for charts taller than the default
        /// size.
        /// </summary>
        public override void DrawSoundMarker(Steema.TeeChart.TChart chart, AS60ConversionProject project, int graphIndex)
		{
			Gantt g;

			g = (Gantt)chart[AnalysisConstVM.GraphSoundMarker]; // Sound Marker
			g.Clear();
            for (int i = 0; i < project[graphIndex].Data.InformationData.SoundList.Count; i++)
            {
                g.Add(
                    project[graphIndex].Data.InformationData.SoundList[i].StartDate,
                    project[graphIndex].Data.InformationData.SoundList[i].EndDate,
                    106.5,
                    ColorInfo.Instance().SoundAreaColor);
            }
		}

		/// <summary>
		/// Invalid spans are drawn at 50, the middle of the initial 0 to 100 range, with the
		/// size-dependent bar height set in InitGraph and ResetGanttSize.
		/// </summary>
		public override void DrawInvalidArea(Steema.TeeChart.TChart chart, AS60ConversionProject project, int graphIndex)
		{
			Gantt g;

			g = (Gantt)chart[AnalysisConstVM.GraphInvalidArea]; // Invalid Area
			g.Clear();

            for (int i = 0; i < project[graphIndex].Data.InformationData.InvalidList.Count; i++)
            {
                g.Add(project[graphIndex].Data.InformationData.InvalidList[i].StartDate,
                      project[graphIndex].Data.InformationData.InvalidList[i].EndDate,
                      50,
                      ColorInfo.Instance().InvalidAreaColor);
            }
		}

        /// <summary>
        /// Formats a cursor value for display.
        /// </summary>
        /// <param name="value">Display numbers.</param>
        /// <returns></returns>
		public override string CursorValueToString(float value)
        {
            return StringAdapter.MeasDataToString(value);
        }

        /// <summary>
        /// Uses the same formatter as CursorValueToString, so calculated values and cursor readings
        /// appear alike.
        /// </summary>
        public override string CalcValueToString(float value)
        {
            return StringAdapter.MeasDataToString(value);
        }

        /// <summary>
        /// Fills the list view with the vibration items of the valid channels and sets their check states.
        /// </summary>
        public override void InitDisplaySettings(ListView listView, AS60ConversionProject project, int graphIndex)
        {
            // Items are added X first, then Y, then Z, so list positions depend on which channels
            // are valid.
            listView.Items.Clear();

            if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.X))
            {
                foreach (CalcItemsBase items in project[graphIndex].Data.InformationData.DataItem.VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.X))
                {
                    if (items.Index == DataKind.NoData)
                    {
                        break;
                    }

                    // Each row keeps its CalcItemsBase in Tag for the loop below; setting
                    // UseItemStyleForSubItems to false lets the empty second column be styled on
                    // its own.
                    ListViewItem item = listView.Items.Add(StringAdapter.VibrationToStr(items.Index, items.Octave));
                    item.Tag = items;
                    item.UseItemStyleForSubItems = false;
                    item.SubItems.Add("");
                }
            }

            if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.Y))
            {
                foreach (CalcItemsBase items in project[graphIndex].Data.InformationData.DataItem.VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.Y))
                {
                    if (items.Index == DataKind.NoData)
                    {
                        break;
                    }

                    ListViewItem item = listView.Items.Add(StringAdapter.VibrationToStr(items.Index, items.Octave));
                    item.Tag = items;
                    item.UseItemStyleForSubItems = false;
                    item.SubItems.Add("");
                }
            }

            if (project[graphIndex].Data.InformationData.IsChannelValid(VibrationChannel.Z))
            {
                foreach (CalcItemsBase items in project[graphIndex].Data.InformationData.DataItem.VibrationData(project[graphIndex].Data.InformationData, VibrationChannel.Z))
                {
                    if (items.Index == DataKind.NoData)
                    {
                        break;
                    }

                    ListViewItem item = listView.Items.Add(StringAdapter.VibrationToStr(items.Index, items.Octave));
                    item.Tag = items;
                    item.UseItemStyleForSubItems = false;
                    item.SubItems.Add("");
                }
            }
            // Check states are read from Analysis.CalcItem by list position, so CalcItem must hold
            // at least as many entries as the list, in the same X, Y, Z order; a skipped channel
            // shifts every later position.
            for (int i = 0; i < listView.Items.Count; i++)
            {
                listView.Items[i].Checked = project[graphIndex].Analysis.CalcItem[i];

                // Keep the item's display flag in step with its check state
                CalcItemsBase calc = (CalcItemsBase)listView.Items[i].Tag;
                calc.Disp = project[graphIndex].Analysis.CalcItem[i];
            }

            
        }
    }
}
