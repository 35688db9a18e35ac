/*
 * Declares two enums nested in GraphVX57RT, which select a graph type and which band selection is
 * used: the cursor or the calculated line.
 */
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Drameza.ELVERIX.AS60.Analysis.Properties;

namespace Drameza.ELVERIX.AS60.Analysis
{
	public partial class GraphVX57RT : GraphBase
	{
		#region フィールド

		public enum GraphType
		{
			LvLva = 0,
			Band = 1
		};

		/// <summary>
		/// 選択時の帯域数
		///	左：cursor
		///	右：計算直線
		/// </summary>
		public enum SelBandGraph
		{
			Cursor = 0,
			/// <summary>
			/// Takes the next implicit value, 1.
			/// </summary>
			Calc
		};

		#endregion
	}
}
