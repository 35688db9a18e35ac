using System;

namespace Drameza.ELVERIX.AS60.Analysis
{
	/// <summary>
	/// 解析用グラフ定数クラス
	/// </summary>
	public class AnalysisConst
	{
		/// <summary>
		/// Lengths are in seconds: 300 is 5 minutes, 600 is 10 minutes and 3600 is 1 hour.
		/// </summary>
		[NonSerialized]
		public static int[] DisplayLengthSec = new int[]{300, 600, 3600};

		// グラフ最大数
		public const int MaxGraphCount = 32;

		/// <summary>間引き設定の最大数</summary>
		public const int MaxCutDown = 4;

		/// <summary>グラフ種類最大数</summary>
		public const int MaxGraphPattern = 20;

		/// <summary>最大時間</summary>
		public const int MaxOverviewHour = 1000;

		/// <summary>最小時間(秒)</summary>
		public const int MinOverviewSeconds = 1;

		/// <summary>グラフOverviewの、SelectRangeのSeriesIndex</summary>
		public const int OverviewSelectRangeSeriesIndex = 4;

		/// <summary>グラフ毎世代のカーソルCursorのインデックス</summary>
		public const int GraphCursorToolsIndex = 0;

		/// <summary>
		/// Series indices follow the graph patterns: the first marker index equals MaxGraphPattern
		/// × 4 (20 × 4 = 80), and the marker indices run without gaps up to 92, so adding or
		/// removing one shifts every index after it.
		/// </summary>
		public const int GraphUnderMarker = 80;	// グラフ下段Marker
		public const int GraphOverMarker = 81;	// グラフ上段Marker
		public const int GraphMarker4 = 82;		// グラフMarker 4
		public const int GraphMarker3 = 83;		// グラフMarker 3
		public const int GraphMarker2 = 84;		// グラフMarker 2
		public const int GraphMarker1 = 85;		// グラフMarker 1
		public const int GraphUserMarker = 86;	// グラフUserMarker
		public const int GraphInvalidArea = 87;	// グラフ無効エリア
		public const int GraphSoundMarker = 88;	// グラフサウンドマーカー
		public const int GraphDummy = 89;		// グラフダミーSeries
		public const int GraphSelectSymbol = 90;// グラフ選択Symbol
		public const int GraphCalcRange = 91;	// グラフ演算範囲Symbol
		public const int GraphSelectRange = 92;	// グラフ選択範囲Symbol

		public const int GanttChartSize = 3;

		public const int ChartDefaultSize = 138;
	}

	/// <summary>
	/// 解析用グラフ定数クラス
	/// </summary>
	public class AnalysisConstNL43
	{
		/// <summary>
		/// As in AnalysisConst, the first marker index is MaxGraphPattern × 4 (52 × 4 = 208) and
		/// the markers run without gaps to 226; keep the count and the indices in step.
		/// </summary>
		public const int MaxGraphPattern = 52;	// グラフ種類最大数

		public const int GraphOverMainMarker = 208;	// グラフ上段ノーマルメーター Marker

		public const int GraphOverSub1Marker = 209;	// グラフ上段 副１ Marker

		public const int GraphOverSub2Marker = 210;	// グラフ上段 副２ Marker

		public const int GraphOverSub3Marker = 211;	// グラフ上段 副３ Marker

		public const int GraphUnderMainMarker = 212;// グラフ下段ノーマルメーター Marker

		public const int GraphUnderSub1Marker = 213;// グラフ下段 副１ Marker

		public const int GraphUnderSub2Marker = 214;// グラフ下段 副２ Marker

		public const int GraphUnderSub3Marker = 215;// グラフ下段 副３ Marker

		public const int GraphMarker4 = 216;		// グラフMarker 4

		public const int GraphMarker3 = 217;		// グラフMarker 3

		public const int GraphMarker2 = 218;		// グラフMarker 2

		public const int GraphMarker1 = 219;		// グラフMarker 1

		public const int GraphUserMarker = 220;	// グラフUserMarker

		public const int GraphInvalidArea = 221;	// グラフ無効エリア

		public const int GraphSoundMarker = 222;	// グラフサウンドマーカー

		public const int GraphDummy = 223;		// グラフダミーSeries

		public const int GraphSelectSymbol = 224;// グラフ選択Symbol

		public const int GraphCalcRange = 225;	// グラフ演算範囲Symbol

		public const int GraphSelectRange = 226;	// グラフ選択範囲Symbol

		public const int ChartDefaultSize = 138;
	}

	/// <summary>
	/// 解析用グラフ定数クラス
	/// </summary>
	public class AnalysisConstNX43RT
	{
		/// <summary>
		/// The first marker index is 942 × 4 = 3768, and the indices run without gaps to 3787, one
		/// more than NL43 because of the band marker.
		/// </summary>
		public const int MaxGraphPattern = 942;	// グラフ種類最大数
		public const int GraphOverMainMarker = 3768;	// グラフ上段ノーマルメーター Marker
		public const int GraphOverSub1Marker = 3769;	// グラフ上段 副１ Marker
		public const int GraphOverSub2Marker = 3770;	// グラフ上段 副２ Marker
		public const int GraphOverSub3Marker = 3771;	// グラフ上段 副３ Marker
		public const int GraphOverBandMarker = 3772;	// グラフ上段 バンド Marker
		public const int GraphUnderMainMarker = 3773;// グラフ下段ノーマルメーター Marker
		public const int GraphUnderSub1Marker = 3774;// グラフ下段 副１ Marker
		public const int GraphUnderSub2Marker = 3775;// グラフ下段 副２ Marker
		public const int GraphUnderSub3Marker = 3776;// グラフ下段 副３ Marker
		public const int GraphMarker4 = 3777;		// グラフMarker 4
		public const int GraphMarker3 = 3778;		// グラフMarker 3
		public const int GraphMarker2 = 3779;		// グラフMarker 2
		public const int GraphMarker1 = 3780;		// グラフMarker 1
		public const int GraphUserMarker = 3781;	// グラフUserMarker
		public const int GraphInvalidArea = 3782;	// グラフ無効エリア
		public const int GraphSoundMarker = 3783;	// グラフサウンドマーカー
		public const int GraphDummy = 3784;		// グラフダミーSeries
		public const int GraphSelectSymbol = 3785;// グラフ選択Symbol
		public const int GraphCalcRange = 3786;	// グラフ演算範囲Symbol
		public const int GraphSelectRange = 3787;	// グラフ選択範囲Symbol

		public const int ChartDefaultSize = 138;
		
		/// <summary>
		/// Positions step by 1.2 from main to POA (0.0, 1.2, 2.4, 3.6, 4.8); the label positions
		/// below hold the same values.
		/// </summary>
		public const double OctaveMainDIndex = 0.0;
		public const double OctaveSub1DIndex = 1.2;
		public const double OctaveSub2DIndex = 2.4;
		public const double OctaveSub3DIndex = 3.6;
		public const double OctavePOADIndex = 4.8;

		public const double OctaveLabelMainDIndex = 0.0;
		public const double OctaveLabelSub1DIndex = 1.2;
		public const double OctaveLabelSub2DIndex = 2.4;
		public const double OctaveLabelSub3DIndex = 3.6;
		public const double OctaveLabelPOADIndex = 4.8;

		/// <summary>
		/// All three ranges share the lower bound -1 and differ only in the upper bound: 36 for
		/// Low, 39 for Mid and 51 for All.
		/// </summary>
		public const int OctaveLowMin = -1;
		public const int OctaveLowMax = 36;
		public const int OctaveMidMin = -1;
		public const int OctaveMidMax = 39;
		public const int OctaveAllMin = -1;
		public const int OctaveAllMax = 51;

}

	/// <summary>
	/// 解析用グラフ定数クラス VM-52
	/// </summary>
	public class AnalysisConstVM
	{
		/// <summary>
		/// The first marker index is 27 × 4 = 108, and the indices run without gaps to 125.
		/// </summary>
		public const int MaxGraphPattern = 27;

		public const int GraphUnderXMarker = 108;	// グラフ下段X方向時系列Marker

		public const int GraphUnderYMarker = 109;	// グラフ下段Y方向時系列Marker

		public const int GraphUnderZMarker = 110;	// グラフ下段Z方向時系列Marker

		public const int GraphOverXMarker = 111;	// グラフ上段X軸方向時系列Marker

		public const int GraphOverYMarker = 112;	// グラフ上段Y軸方向時系列Marker

		public const int GraphOverZMarker = 113;	// グラフ上段Z軸方向時系列Marker

		public const int GraphMarker4 = 114;		// グラフMarker 4

		public const int GraphMarker3 = 115;		// グラフMarker 3

		public const int GraphMarker2 = 116;		// グラフMarker 2

		public const int GraphMarker1 = 117;		// グラフMarker 1

		public const int GraphPauseMarker = 118;	// グラフPauseMarker

		public const int GraphUserMarker = 119;	// グラフUserMarker

		public const int GraphInvalidArea = 120;	// グラフ無効エリア

		public const int GraphSoundMarker = 121;	// グラフサウンドマーカー

		public const int GraphDummy = 122;		// グラフダミーSeries

		public const int GraphSelectSymbol = 123;// グラフ選択Symbol

		public const int GraphCalcRange = 124;	// グラフ演算範囲Symbol

		public const int GraphSelectRange = 125;	// グラフ選択範囲Symbol

		public const int GanttChartSize = 3;

		public const int ChartDefaultSize = 138;
	}

	/// <summary>
	/// 解析用グラフ定数クラス VM-55用
	/// </summary>
	public class AnalysisConstVM55
	{
		/// <summary>
		/// This is twice the VM pattern count, so the marker indices start at 54 × 4 = 216 and run
		/// to 233. AnalysisConstVM57 inherits every value here, so a change applies to both.
		/// </summary>
		public const int MaxGraphPattern = 54;

		public const int GraphUnderXMarker = 216;	// グラフ下段X方向時系列Marker

		public const int GraphUnderYMarker = 217;	// グラフ下段Y方向時系列Marker

		public const int GraphUnderZMarker = 218;	// グラフ下段Z方向時系列Marker

		public const int GraphOverXMarker = 219;	// グラフ上段X軸方向時系列Marker

		public const int GraphOverYMarker = 220;	// グラフ上段Y軸方向時系列Marker

		public const int GraphOverZMarker = 221;	// グラフ上段Z軸方向時系列Marker

		public const int GraphMarker4 = 222;		// グラフMarker 4

		public const int GraphMarker3 = 223;		// グラフMarker 3

		public const int GraphMarker2 = 224;		// グラフMarker 2

		public const int GraphMarker1 = 225;		// グラフMarker 1

		public const int GraphPauseMarker = 226;	// グラフPauseMarker

		public const int GraphUserMarker = 227;	// グラフUserMarker

		public const int GraphInvalidArea = 228;	// グラフ無効エリア

		public const int GraphSoundMarker = 229;	// グラフサウンドマーカー

		public const int GraphDummy = 230;		// グラフダミーSeries

		public const int GraphSelectSymbol = 231;// グラフ選択Symbol

		public const int GraphCalcRange = 232;	// グラフ演算範囲Symbol

		public const int GraphSelectRange = 233;	// グラフ選択範囲Symbol

		public const int GanttChartSize = 3;

		public const int ChartDefaultSize = 138;
	}

	/// <summary>
	/// 解析用グラフ定数クラス VM-57用
	/// </summary>
	public class AnalysisConstVM57 : AnalysisConstVM55
	{
	}
}
