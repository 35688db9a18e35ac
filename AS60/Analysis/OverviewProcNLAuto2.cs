/*
 * Draws the overview series as step lines, with Stairs set on every series so each value holds
 * until the next point's time. Both DrawChart and DrawCutDown choose the GetCalcItems overload by
 * machine type, using DataAdditionKind.Main for NA28SLM and NL43-series data. Each appends a
 * closing point built from LastData when the list is not empty and then empties the project's
 * CutDown list. DrawCutDown reloads one cut-down into the series at position (int)cIndex and adds
 * float.MinValue gap points for Leq interval data.
 */
namespace Drameza.ELVERIX.AS60.Analysis {
	/// <summary>
	/// OverviewProcNLAuto2 の概要の説明です。
	/// </summary>
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Drameza.ELVERIX.AS60.DataProcess;

	using Steema.TeeChart;
	using Steema.TeeChart.Styles;
	using Steema.TeeChart.Drawing;


	public class OverviewProcNLAuto2 : OverviewProc {

		public override void DrawChart(TChart chart, AS60ConversionProject project, int graphIndex) {
			base.DrawChart(chart, project, graphIndex);

			//マスタ
			FastLine Series1 = new FastLine(chart.Chart);
			// With Stairs, each point's value runs horizontally up to the next point's X before
			// stepping. The last value therefore depends on the closing point added after the
			// loop.
			Series1.Stairs = true;
			Series1.Color = Color.Green;
			Series1.XValues.Order = ValueListOrder.None;
			Series1.AutoRepaint = false;
			CutDownType CIndex = CutDownType.CutDown1;
			try {
				if (project[graphIndex].Data.InformationData.MachineName == MachineType.NA28SLM) {
					for (int Loop = 0; Loop < project[graphIndex].Data.CutDown[CIndex].Count; Loop++) {
						if (project[graphIndex].Data.CutDown[CIndex][Loop].GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main) == float.MinValue) {
							Series1.Add(project[graphIndex].Data.CutDown[CIndex][Loop].EventDateTime, float.MinValue);
						} else {
							Series1.Add(project[graphIndex].Data.CutDown[CIndex][Loop].EventDateTime, project[graphIndex].Data.CutDown[CIndex][Loop].GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main));
						}
					}
					//終端
					if (project[graphIndex].Data.CutDown[CIndex].Count != 0) {
						AS60ConversionItem LastData = project[graphIndex].Data.LastData(CIndex);
						Series1.Add(LastData.EventDateTime, LastData.GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main));
					}
				} else if (Common.IsNL43Series(project[graphIndex].Data.InformationData.MachineName)) {
					for (int Loop = 0; Loop < project[graphIndex].Data.CutDown[CIndex].Count; Loop++) {
						if (project[graphIndex].Data.CutDown[CIndex][Loop].GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main) == float.MinValue) {
							Series1.Add(project[graphIndex].Data.CutDown[CIndex][Loop].EventDateTime, float.MinValue);
						} else {
							Series1.Add(project[graphIndex].Data.CutDown[CIndex][Loop].EventDateTime, project[graphIndex].Data.CutDown[CIndex][Loop].GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main));
						}
					}
					//終端
					if (project[graphIndex].Data.CutDown[CIndex].Count != 0) {
						AS60ConversionItem LastData = project[graphIndex].Data.LastData(CIndex);
						Series1.Add(LastData.EventDateTime, LastData.GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main));
					}
				} else {
					for (int Loop = 0; Loop < project[graphIndex].Data.CutDown[CIndex].Count; Loop++) {
						if (project[graphIndex].Data.CutDown[CIndex][Loop].GetCalcItems(project[graphIndex].Data.CalcFirst) == float.MinValue) {
							Series1.Add(project[graphIndex].Data.CutDown[CIndex][Loop].EventDateTime, float.MinValue);
						} else {
							Series1.Add(project[graphIndex].Data.CutDown[CIndex][Loop].EventDateTime, project[graphIndex].Data.CutDown[CIndex][Loop].GetCalcItems(project[graphIndex].Data.CalcFirst));
						}
					}
					//終端
					if (project[graphIndex].Data.CutDown[CIndex].Count != 0) {
						AS60ConversionItem LastData = project[graphIndex].Data.LastData(CIndex);
						Series1.Add(LastData.EventDateTime, LastData.GetCalcItems(project[graphIndex].Data.CalcFirst));
					}
				}
				// This DrawChart empties CutDown1 after plotting, which the EU and NLAuto1
				// DrawChart methods do not. Code reading CutDown1 afterwards finds it empty until
				// it is reloaded.
				project[graphIndex].Data.CutDown[CIndex].Clear();
			} finally {
				Series1.XValues.Order = ValueListOrder.Ascending;
				Series1.XValues.Sort();
				Series1.AutoRepaint = true;
			}

			// Only the second extra series has ordering and repainting set; the third and fourth
			// get just Stairs and the color. DrawCutDown sets ordering and repainting itself on
			// refill.
			Series1 = new FastLine(chart.Chart);
			Series1.Stairs = true;
			Series1.Color = Color.Green;
			Series1.XValues.Order = ValueListOrder.None;
			Series1.AutoRepaint = false;
			//マスタ
			Series1 = new FastLine(chart.Chart);
			Series1.Stairs = true;
			Series1.Color = Color.Green;

			Series1 = new FastLine(chart.Chart);
			Series1.Stairs = true;
			Series1.Color = Color.Green;
		}

		public override void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex) {
			// The series is looked up by the numeric value of cIndex, matching DrawChart's
			// creation order. Its earlier points are cleared before reloading.
			FastLine Series1 = (FastLine)chart.Series[(int)cIndex];
			Series1.Clear();
			Series1.XValues.Order = ValueListOrder.None;
			Series1.AutoRepaint = false;
			try {
				// CutDown4 loads from start alone; other cut-downs pass start, end and the index.
				// This must run before CutDown[cIndex] is read.
				if (cIndex == CutDownType.CutDown4) {
					project.RawDataSetStartDateTime(graphIndex, start);
				} else {
					project.RawDataSetStartDateTimeIndex(graphIndex, start, end, cIndex);
				}
				if (project[graphIndex].Data.InformationData.MachineName == MachineType.NA28SLM) {
					for (int Loop = 0; Loop < project[graphIndex].Data.CutDown[cIndex].Count; Loop++) {
						if (project[graphIndex].Data.CutDown[cIndex][Loop].GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main) == float.MinValue) {
							Series1.Add(project[graphIndex].Data.CutDown[cIndex][Loop].EventDateTime, float.MinValue);
						} else {
							Series1.Add(project[graphIndex].Data.CutDown[cIndex][Loop].EventDateTime, project[graphIndex].Data.CutDown[cIndex][Loop].GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main));
							// Gap point: with GetIntervalTime 60000, GetSamplingCycle 1000 and Leq
							// mode, a value at 10:00:00 is followed by a float.MinValue point at
							// 10:00:01.000. If GetIntervalTime is 0, or not larger than the cycle,
							// or the mode is not Leq, only the value itself is added.
							if (project[graphIndex].Data.InformationData.GetIntervalTime > 0 && project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle
								 && project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq) {
								Series1.Add(project[graphIndex].Data.CutDown[cIndex][Loop].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
							}
						}
					}
					//終端
					if (project[graphIndex].Data.CutDown[cIndex].Count != 0) {
						AS60ConversionItem LastData = project[graphIndex].Data.LastData(cIndex);
						Series1.Add(LastData.EventDateTime, LastData.GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main));
					}
				} else if (Common.IsNL43Series(project[graphIndex].Data.InformationData.MachineName)) {
					for (int Loop = 0; Loop < project[graphIndex].Data.CutDown[cIndex].Count; Loop++) {
						if (project[graphIndex].Data.CutDown[cIndex][Loop].GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main) == float.MinValue) {
							Series1.Add(project[graphIndex].Data.CutDown[cIndex][Loop].EventDateTime, float.MinValue);
						} else {
							Series1.Add(project[graphIndex].Data.CutDown[cIndex][Loop].EventDateTime, project[graphIndex].Data.CutDown[cIndex][Loop].GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main));
							if (project[graphIndex].Data.InformationData.GetIntervalTime > 0 && project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle
								 && project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq) {
								Series1.Add(project[graphIndex].Data.CutDown[cIndex][Loop].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
							}
						}
					}
					//終端
					if (project[graphIndex].Data.CutDown[cIndex].Count != 0) {
						AS60ConversionItem LastData = project[graphIndex].Data.LastData(cIndex);
						Series1.Add(LastData.EventDateTime, LastData.GetCalcItems(project[graphIndex].Data.CalcFirst, DataAdditionKind.Main));
					}
				} else {
					// The fallback branch uses the single-argument GetCalcItems for both the loop
					// and the closing point, with the same gap-point rule.
					for (int Loop = 0; Loop < project[graphIndex].Data.CutDown[cIndex].Count; Loop++) {
						if (project[graphIndex].Data.CutDown[cIndex][Loop].GetCalcItems(project[graphIndex].Data.CalcFirst) == float.MinValue) {
							Series1.Add(project[graphIndex].Data.CutDown[cIndex][Loop].EventDateTime, float.MinValue);
						} else {
							Series1.Add(project[graphIndex].Data.CutDown[cIndex][Loop].EventDateTime, project[graphIndex].Data.CutDown[cIndex][Loop].GetCalcItems(project[graphIndex].Data.CalcFirst));
							if (project[graphIndex].Data.InformationData.GetIntervalTime > 0 && project[graphIndex].Data.InformationData.GetIntervalTime > project[graphIndex].Data.InformationData.GetSamplingCycle
								 && project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq) {
								Series1.Add(project[graphIndex].Data.CutDown[cIndex][Loop].EventDateTime.AddMilliseconds(project[graphIndex].Data.InformationData.GetSamplingCycle), float.MinValue);
							}
						}
					}
					//終端
					if (project[graphIndex].Data.CutDown[cIndex].Count != 0) {
						AS60ConversionItem LastData = project[graphIndex].Data.LastData(cIndex);
						Series1.Add(LastData.EventDateTime, LastData.GetCalcItems(project[graphIndex].Data.CalcFirst));
					}
				}
				// The list is cleared only after every point is added. This runs inside try, so an
				// exception while plotting leaves the loaded items in place.
				project[graphIndex].Data.CutDown[cIndex].Clear();
			} finally {
				// Restoring ascending order, sorting once and re-enabling repaint here keeps the
				// series usable even when loading or plotting throws.
				Series1.XValues.Order = ValueListOrder.Ascending;
				Series1.XValues.Sort();
				Series1.AutoRepaint = true;
			}
		}
	}
}
