/*
 * Base for the overview chart drawers. DrawChart switches all four axes to manual scaling and pins
 * the right axis to 0–100. SetAxisY picks the left axis range, and subclasses add and fill the
 * series through DrawChart and DrawCutDown.
 */
namespace Drameza.ELVERIX.AS60.Analysis {
/// <summary>
/// Overview
/// </summary>
	using System;
	using System.Windows.Forms;

	using Drameza.ELVERIX.AS60.DataProcess;

	using Steema.TeeChart;
	using Steema.TeeChart.Styles;
	using Steema.TeeChart.Drawing;


	public abstract class OverviewProc {
			abstract public void DrawCutDown(TChart chart, AS60ConversionProject project, DateTime start, DateTime end, int graphIndex, CutDownType cIndex );
		/// <summary>
		/// Subclasses call this first, so their series are drawn against fixed axis ranges rather
		/// than ranges the chart fits to the data.
		/// </summary>
		public virtual void DrawChart(TChart chart, AS60ConversionProject project, int graphIndex) {
				 //データの書式が分かってないといけない。
				chart.Chart.Axes.Left.Automatic = false;
				chart.Chart.Axes.Bottom.Automatic = false;
				chart.Chart.Axes.Right.Automatic = false;
				chart.Chart.Axes.Top.Automatic = false;
				chart.Chart.Axes.Right.Minimum = 0;
				chart.Chart.Axes.Right.Maximum = 100;
		}

		/// <summary>
		/// Y軸の設定をします。
		/// </summary>
		public virtual void SetAxisY(TChart chart, AS60ConversionProject project, int graphIndex) {
			// Auto mode derives the left range from the data's MinData and MaxData through
			// GraphScale. Any other mode uses the stored lower and upper limits as given.
			if (project[graphIndex].Analysis.AnalysisScale.YScaleMode == YScaleModeCode.Auto) {
				chart.Chart.Axes.Left.Minimum = GraphScale.DBAutoScaleMin(project[graphIndex].Data.MinData);
				chart.Chart.Axes.Left.Maximum = GraphScale.DBAutoScaleMax(project[graphIndex].Data.MaxData);
			} else {
				chart.Chart.Axes.Left.Minimum = project[graphIndex].Analysis.AnalysisScale.YScaleLower;
				chart.Chart.Axes.Left.Maximum = project[graphIndex].Analysis.AnalysisScale.YScaleUpper;
			}
		}
	}
}
