/*
 * Plots one calculated value per item against its EventDateTime as green fast lines. DrawChart
 * adds four series and fills only the first, from CutDown1. DrawCutDown later refills one series
 * after asking the project to load that cut-down. SetAxisY replaces the base auto range with the
 * GraphScale EU variants, which take both extremes.
 */
namespace Drameza.ELVERIX.AS60.Analysis {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Drameza.ELVERIX.AS60.DataProcess;

	using Steema.TeeChart;
	using Steema.TeeChart.Styles;
	using Steema.TeeChart.Drawing;


	public class OverviewProcEU : OverviewProc {
        public override void DrawChart(TChart chart, AS60ConversionProject project, int graphIndex) {
            base.DrawChart(chart, project, graphIndex);
			//マスタ
			FastLine Series1 = new FastLine(chart.Chart);
			Series1.Color = Color.Green;
			// Ordering is off while points are added, so each Add appends without sorting. The
			// finally block restores ascending order, sorts once and turns repainting back on,
			// even if reading an item throws.
			Series1.XValues.Order = ValueListOrder.None;
			Series1.AutoRepaint = false;
			CutDownType CIndex = CutDownType.CutDown1;
			try {
				for (int Loop = 0; Loop < project[graphIndex].Data.CutDown[CIndex].Count; Loop++) {
					if (project[graphIndex].Data.CutDown[CIndex][Loop].GetCalcItems(project[graphIndex].Data.CalcFirst) == float.MinValue) {
						Series1.Add(project[graphIndex].Data.CutDown[CIndex][Loop].EventDateTime, float.MinValue);
					} else {
						Series1.Add(project[graphIndex].Data.CutDown[CIndex][Loop].EventDateTime, project[graphIndex].Data.CutDown[CIndex][Loop].GetCalcItems(project[graphIndex].Data.CalcFirst));
					}
				}
			} finally {
				Series1.XValues.Order = ValueListOrder.Ascending;
				Series1.XValues.Sort();
				Series1.AutoRepaint = true;
			}

			// The three further series get no points here. DrawCutDown finds a series by position,
			// so the creation order must keep each position equal to the numeric CutDownType value
			// it is given.
			Series1 = new FastLine(chart.Chart);
			Series1.Color = Color.Green;
			Series1.XValues.Order = ValueListOrder.None;
			Series1.AutoRepaint = false;
			//マスタ
			Series1 = new FastLine(chart.Chart);
			Series1.Color = Color.Green;
			Series1.XValues.Order = ValueListOrder.None;
			Series1.AutoRepaint = false;

			Series1 = new FastLine(chart.Chart);
			Series1.Color = Color.Green;
			Series1.XValues.Order = ValueListOrder.None;
			Series1.AutoRepaint = false;
		}

		public override void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex) {
			// The cast expects the series at position (int)cIndex to be a FastLine, as DrawChart
			// creates them. Clear drops points left from any earlier call.
			FastLine Series1 = (FastLine)chart.Series[(int)cIndex];
			Series1.Clear();
			Series1.XValues.Order = ValueListOrder.None;
			Series1.AutoRepaint = false;
			try {
				// CutDown4 is loaded from start alone, while other cut-downs also pass end and the
				// index. The load must run before the loop reads CutDown[cIndex].
				if (cIndex == CutDownType.CutDown4) {
					project.RawDataSetStartDateTime(graphIndex, start);
				} else {
					project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
				}

				for (int Loop = 0; Loop < project[graphIndex].Data.CutDown[cIndex].Count; Loop++) {
					if (project[graphIndex].Data.CutDown[cIndex][Loop].GetCalcItems(project[graphIndex].Data.CalcFirst) == float.MinValue) {
						Series1.Add(project[graphIndex].Data.CutDown[cIndex][Loop].EventDateTime, float.MinValue);
					} else {
						Series1.Add(project[graphIndex].Data.CutDown[cIndex][Loop].EventDateTime, project[graphIndex].Data.CutDown[cIndex][Loop].GetCalcItems(project[graphIndex].Data.CalcFirst));
					}
				}
			} finally {
				Series1.XValues.Order = ValueListOrder.Ascending;
				Series1.XValues.Sort();
				Series1.AutoRepaint = true;
			}
		}
		
		public override void SetAxisY(TChart chart, AS60ConversionProject project, int graphIndex) {
			if (project[graphIndex].Analysis.AnalysisScale.YScaleMode == YScaleModeCode.Auto) {
				// Each bound receives both MaxData and MinData, unlike the base class, which gives
				// each bound only its own extreme.
				chart.Chart.Axes.Left.Minimum = GraphScale.EUAutoScaleMin(project[graphIndex].Data.MaxData, project[graphIndex].Data.MinData);
				chart.Chart.Axes.Left.Maximum = GraphScale.EUAutoScaleMax(project[graphIndex].Data.MaxData, project[graphIndex].Data.MinData);
			} else {
				chart.Chart.Axes.Left.Minimum = project[graphIndex].Analysis.AnalysisScale.YScaleLower;
				chart.Chart.Axes.Left.Maximum = project[graphIndex].Analysis.AnalysisScale.YScaleUpper;
			}
		}
	}
}
