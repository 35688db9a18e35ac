namespace Drameza.ELVERIX.AS60
{
	/// <summary>
	/// オクターブ分析モード
	/// </summary>
	/// <remarks>
	/// <see cref="DataKind"/>, <see cref="DataAdditionKind"/>の値参照可能な項目を分けて定義。
	/// </remarks>
	public enum AnalysisModeOctave : int
	{
		/// <summary>
		/// なし
		/// </summary>
		Non = 0,
		/// <summary>
		/// SLMのみ
		/// </summary>
		SLM = 1,
		/// <summary>
		/// Oct1
		/// </summary>
		Oct1 = 2,
		/// <summary>
		/// Oct3
		/// </summary>
		Oct3 = 3,
		/// <summary>
		/// OctB
		/// </summary>
		OctB = 4,
	}

	/// <summary>
	/// アプリケーションモード
	/// </summary>
	public enum ApplicationType : int
	{
		/// <summary>
		/// 解析モード
		/// </summary>
		Analysis,
		/// <summary>
		/// レポートモード
		/// </summary>
		Report,
		/// <summary>
		/// 計測アプリ
		/// </summary>
		Measurement,
		/// <summary>
		/// NL-53アプリ
		/// </summary>
		NL53,
		/// <summary>
		/// VM-54アプリ
		/// </summary>
		VM_54,
		/// <summary>
		/// van
		/// </summary>
		van,
	}

	/// <summary>
	/// Csv is 0 and therefore the default of an unset field. TsvDot is 1 and TsvComma is 2.
	/// </summary>
	public enum BreakWord : int
	{
		Csv,
		TsvDot,
		TsvComma
	}

	/// <summary>
	/// The values are positions, not durations. Min1 is 0 and Hour1 is 5, so a cast gives 0 to 5,
	/// not 1 to 60 minutes.
	/// </summary>
	public enum CalcTime : int
	{
		Min1,
		Min5,
		Min10,
		Min15,
		Min30,
		/// <summary>
		/// Hour1 is the last and longest step. Adding a longer step after it keeps the list in
		/// rising order of length.
		/// </summary>
		Hour1
	}
	/// <summary>
	/// 範囲限定のタイプ
	/// </summary>
	public enum CutDownType : int
	{
		/// <summary>
		/// The number in each name is one more than its value: CutDown1 is 0 and CutDown4 is 3.
		/// </summary>
		CutDown1,
		CutDown2,
		CutDown3,
		CutDown4,
	}

	/// <summary>
	/// データ付属情報
	/// </summary>
	/// <remarks>
	/// <see cref="AnalysisModeOctave"/>の値参照可能な項目を分けて定義。
	/// </remarks>
	public enum DataAdditionKind : int
	{
		/// <summary>
		/// なし
		/// </summary>
		NoData = 0,
		/// <summary>
		/// Waveデータ
		/// </summary>
		POA = 1,

		#region 1/1オクターブ

		/// <summary>
		/// 1oct_0.5
		/// </summary>
		Oct_0_5,
		/// <summary>
		/// 1oct_1
		/// </summary>
		Oct_1,
		/// <summary>
		/// 1oct_2
		/// </summary>
		Oct_2,
		/// <summary>
		/// 1oct_4
		/// </summary>
		Oct_4,
		/// <summary>
		/// 1oct_8
		/// </summary>
		Oct_8,
		/// <summary>
		/// 1oct_16
		/// </summary>
		Oct_16,
		/// <summary>
		/// 1oct_31.5
		/// </summary>
		Oct_31_5,
		/// <summary>
		/// 1oct_63
		/// </summary>
		Oct_63,
		/// <summary>
		/// 1oct_125
		/// </summary>
		Oct_125,
		/// <summary>
		/// 1oct_250
		/// </summary>
		Oct_250,
		/// <summary>
		/// 1oct_500
		/// </summary>
		Oct_500,
		/// <summary>
		/// 1oct_1k
		/// </summary>
		Oct_1k,
		/// <summary>
		/// 1oct_2k
		/// </summary>
		Oct_2k,
		/// <summary>
		/// 1oct_4k
		/// </summary>
		Oct_4k,
		/// <summary>
		/// 1oct_8k
		/// </summary>
		Oct_8k,
		/// <summary>
		/// 1oct_16k
		/// </summary>
		Oct_16k,

		#endregion

		#region 1/3オクターブ

		/// <summary>
		/// oct_0.4
		/// </summary>
		OctThird_0_4,
		/// <summary>
		/// oct_0.5
		/// </summary>
		OctThird_0_5,
		/// <summary>
		/// oct_0.63
		/// </summary>
		OctThird_0_63,
		/// <summary>
		/// oct_0.8
		/// </summary>
		OctThird_0_8,
		/// <summary>
		/// oct_1
		/// </summary>
		OctThird_1,
		/// <summary>
		/// oct_1.25
		/// </summary>
		OctThird_1_25,
		/// <summary>
		/// oct_1.6
		/// </summary>
		OctThird_1_6,
		/// <summary>
		/// oct_2
		/// </summary>
		OctThird_2,
		/// <summary>
		/// oct_2.5
		/// </summary>
		OctThird_2_5,
		/// <summary>
		/// oct_3.15
		/// </summary>
		OctThird_3_15,
		/// <summary>
		/// oct_4
		/// </summary>
		OctThird_4,
		/// <summary>
		/// oct_5
		/// </summary>
		OctThird_5,
		/// <summary>
		/// oct_6.3
		/// </summary>
		OctThird_6_3,
		/// <summary>
		/// oct_8
		/// </summary>
		OctThird_8,
		/// <summary>
		/// oct_10
		/// </summary>
		OctThird_10,
		/// <summary>
		/// oct_12.5
		/// </summary>
		OctThird_12_5,
		/// <summary>
		/// oct_16
		/// </summary>
		OctThird_16,
		/// <summary>
		/// oct_20
		/// </summary>
		OctThird_20,
		/// <summary>
		/// oct_25
		/// </summary>
		OctThird_25,
		/// <summary>
		/// oct_31.5
		/// </summary>
		OctThird_31_5,
		/// <summary>
		/// oct_40
		/// </summary>
		OctThird_40,
		/// <summary>
		/// oct_50
		/// </summary>
		OctThird_50,
		/// <summary>
		/// oct_63
		/// </summary>
		OctThird_63,
		/// <summary>
		/// oct_80
		/// </summary>
		OctThird_80,
		/// <summary>
		/// oct_100
		/// </summary>
		OctThird_100,
		/// <summary>
		/// oct_125
		/// </summary>
		OctThird_125,
		/// <summary>
		/// oct_160
		/// </summary>
		OctThird_160,
		/// <summary>
		/// oct_200
		/// </summary>
		OctThird_200,
		/// <summary>
		/// oct_250
		/// </summary>
		OctThird_250,
		/// <summary>
		/// oct_315
		/// </summary>
		OctThird_315,
		/// <summary>
		/// oct_400
		/// </summary>
		OctThird_400,
		/// <summary>
		/// oct_500
		/// </summary>
		OctThird_500,
		/// <summary>
		/// oct_630
		/// </summary>
		OctThird_630,
		/// <summary>
		/// oct_800
		/// </summary>
		OctThird_800,
		/// <summary>
		/// oct_1k
		/// </summary>
		OctThird_1k,
		/// <summary>
		/// oct_1.25k
		/// </summary>
		OctThird_1_25k,
		/// <summary>
		/// oct_1.6k
		/// </summary>
		OctThird_1_6k,
		/// <summary>
		/// oct_2k
		/// </summary>
		OctThird_2k,
		/// <summary>
		/// oct_2.5k
		/// </summary>
		OctThird_2_5k,
		/// <summary>
		/// oct_3.15k
		/// </summary>
		OctThird_3_15k,
		/// <summary>
		/// oct_4k
		/// </summary>
		OctThird_4k,
		/// <summary>
		/// oct_5k
		/// </summary>
		OctThird_5k,
		/// <summary>
		/// oct_6.3k
		/// </summary>
		OctThird_6_3k,
		/// <summary>
		/// oct_8k
		/// </summary>
		OctThird_8k,
		/// <summary>
		/// oct_10k
		/// </summary>
		OctThird_10k,
		/// <summary>
		/// oct_12.5k
		/// </summary>
		OctThird_12_5k,
		/// <summary>
		/// oct_16k
		/// </summary>
		OctThird_16k,
		/// <summary>
		/// oct_20k
		/// </summary>
		OctThird_20k,

		#endregion

		/// <summary>
		/// Ly（LAE相当）
		/// </summary>
		Ly,
		/// <summary>
		/// Ly2（LAE 63ms相当）
		/// </summary>
		Ly2,

		/// <summary>
		/// Main
		/// </summary>
		Main,
		/// <summary>
		/// Sub
		/// </summary>
		Sub,
		/// <summary>
		/// Sub1
		/// </summary>
		Sub1,
		/// <summary>
		/// Sub2
		/// </summary>
		Sub2,
		/// <summary>
		/// Sub3
		/// </summary>
		Sub3,
		/// <summary>
		/// Lvx
		/// </summary>
		Lvx,
		/// <summary>
		/// Lvy
		/// </summary>
		Lvy,
		/// <summary>
		/// Lvz
		/// </summary>
		Lvz,
		/// <summary>
		/// Lvax
		/// </summary>
		Lvax,
		/// <summary>
		/// Lvay
		/// </summary>
		Lvay,
		/// <summary>
		/// Lvaz
		/// </summary>
		Lvaz,

		#region 1/3オクターブ単一軸X
		/// <summary>
		/// 1/3 X-1
		/// </summary>
		OctThird_1_X,
		/// <summary>
		/// 1/3 X-1_25
		/// </summary>
		OctThird_1_25_X,
		/// <summary>
		/// 1/3 X-1_6
		/// </summary>
		OctThird_1_6_X,
		/// <summary>
		/// 1/3 X-2
		/// </summary>
		OctThird_2_X,
		/// <summary>
		/// 1/3 X-2_5
		/// </summary>
		OctThird_2_5_X,
		/// <summary>
		/// 1/3 X-3_15
		/// </summary>
		OctThird_3_15_X,
		/// <summary>
		/// 1/3 X-4
		/// </summary>
		OctThird_4_X,
		/// <summary>
		/// 1/3 X-5
		/// </summary>
		OctThird_5_X,
		/// <summary>
		/// 1/3 X-6_3
		/// </summary>
		OctThird_6_3_X,
		/// <summary>
		/// 1/3 X-8
		/// </summary>
		OctThird_8_X,
		/// <summary>
		/// 1/3 X-10
		/// </summary>
		OctThird_10_X,
		/// <summary>
		/// 1/3 X-12_5
		/// </summary>
		OctThird_12_5_X,
		/// <summary>
		/// 1/3 X-16
		/// </summary>
		OctThird_16_X,
		/// <summary>
		/// 1/3 X-20
		/// </summary>
		OctThird_20_X,
		/// <summary>
		/// 1/3 X-25
		/// </summary>
		OctThird_25_X,
		/// <summary>
		/// 1/3 X-31_5
		/// </summary>
		OctThird_31_5_X,
		/// <summary>
		/// 1/3 X-40
		/// </summary>
		OctThird_40_X,
		/// <summary>
		/// 1/3 X-50
		/// </summary>
		OctThird_50_X,
		/// <summary>
		/// 1/3 X-63
		/// </summary>
		OctThird_63_X,
		/// <summary>
		/// 1/3 X-80
		/// </summary>
		OctThird_80_X,
		/// <summary>
		/// 1/3 X-100
		/// </summary>
		OctThird_100_X,
		/// <summary>
		/// 1/3 X-125
		/// </summary>
		OctThird_125_X,
		/// <summary>
		/// 1/3 X-160
		/// </summary>
		OctThird_160_X,
		#endregion

		#region 1/3オクターブ単一軸Y
		/// <summary>
		/// 1/3 Y-1
		/// </summary>
		OctThird_1_Y,
		/// <summary>
		/// 1/3 Y-1_25
		/// </summary>
		OctThird_1_25_Y,
		/// <summary>
		/// 1/3 Y-1_6
		/// </summary>
		OctThird_1_6_Y,
		/// <summary>
		/// 1/3 Y-2
		/// </summary>
		OctThird_2_Y,
		/// <summary>
		/// 1/3 Y-2_5
		/// </summary>
		OctThird_2_5_Y,
		/// <summary>
		/// 1/3 Y-3_15
		/// </summary>
		OctThird_3_15_Y,
		/// <summary>
		/// 1/3 Y-4
		/// </summary>
		OctThird_4_Y,
		/// <summary>
		/// 1/3 Y-5
		/// </summary>
		OctThird_5_Y,
		/// <summary>
		/// 1/3 Y-6_3
		/// </summary>
		OctThird_6_3_Y,
		/// <summary>
		/// 1/3 Y-8
		/// </summary>
		OctThird_8_Y,
		/// <summary>
		/// 1/3 Y-10
		/// </summary>
		OctThird_10_Y,
		/// <summary>
		/// 1/3 Y-12_5
		/// </summary>
		OctThird_12_5_Y,
		/// <summary>
		/// 1/3 Y-16
		/// </summary>
		OctThird_16_Y,
		/// <summary>
		/// 1/3 Y-20
		/// </summary>
		OctThird_20_Y,
		/// <summary>
		/// 1/3 Y-25
		/// </summary>
		OctThird_25_Y,
		/// <summary>
		/// 1/3 Y-31_5
		/// </summary>
		OctThird_31_5_Y,
		/// <summary>
		/// 1/3 Y-40
		/// </summary>
		OctThird_40_Y,
		/// <summary>
		/// 1/3 Y-50
		/// </summary>
		OctThird_50_Y,
		/// <summary>
		/// 1/3 Y-63
		/// </summary>
		OctThird_63_Y,
		/// <summary>
		/// 1/3 Y-80
		/// </summary>
		OctThird_80_Y,
		/// <summary>
		/// 1/3 Y-100
		/// </summary>
		OctThird_100_Y,
		/// <summary>
		/// 1/3 Y-125
		/// </summary>
		OctThird_125_Y,
		/// <summary>
		/// 1/3 Y-160
		/// </summary>
		OctThird_160_Y,
		#endregion

		#region 1/3オクターブ単一軸Z
		/// <summary>
		/// 1/3 Z-1
		/// </summary>
		OctThird_1_Z,
		/// <summary>
		/// 1/3 Z-1_25
		/// </summary>
		OctThird_1_25_Z,
		/// <summary>
		/// 1/3 Z-1_6
		/// </summary>
		OctThird_1_6_Z,
		/// <summary>
		/// 1/3 Z-2
		/// </summary>
		OctThird_2_Z,
		/// <summary>
		/// 1/3 Z-2_5
		/// </summary>
		OctThird_2_5_Z,
		/// <summary>
		/// 1/3 Z-3_15
		/// </summary>
		OctThird_3_15_Z,
		/// <summary>
		/// 1/3 Z-4
		/// </summary>
		OctThird_4_Z,
		/// <summary>
		/// 1/3 Z-5
		/// </summary>
		OctThird_5_Z,
		/// <summary>
		/// 1/3 Z-6_3
		/// </summary>
		OctThird_6_3_Z,
		/// <summary>
		/// 1/3 Z-8
		/// </summary>
		OctThird_8_Z,
		/// <summary>
		/// 1/3 Z-10
		/// </summary>
		OctThird_10_Z,
		/// <summary>
		/// 1/3 Z-12_5
		/// </summary>
		OctThird_12_5_Z,
		/// <summary>
		/// 1/3 Z-16
		/// </summary>
		OctThird_16_Z,
		/// <summary>
		/// 1/3 Z-20
		/// </summary>
		OctThird_20_Z,
		/// <summary>
		/// 1/3 Z-25
		/// </summary>
		OctThird_25_Z,
		/// <summary>
		/// 1/3 Z-31_5
		/// </summary>
		OctThird_31_5_Z,
		/// <summary>
		/// 1/3 Z-40
		/// </summary>
		OctThird_40_Z,
		/// <summary>
		/// 1/3 Z-50
		/// </summary>
		OctThird_50_Z,
		/// <summary>
		/// 1/3 Z-63
		/// </summary>
		OctThird_63_Z,
		/// <summary>
		/// 1/3 Z-80
		/// </summary>
		OctThird_80_Z,
		/// <summary>
		/// 1/3 Z-100
		/// </summary>
		OctThird_100_Z,
		/// <summary>
		/// 1/3 Z-125
		/// </summary>
		OctThird_125_Z,
		/// <summary>
		/// 1/3 Z-160
		/// </summary>
		OctThird_160_Z,
		#endregion


		#region [残響時間 RT1] 1/1オクターブ
		/// <summary>
		/// [Rev1]oct_1
		/// </summary>
		RT1_Oct1_1,
		/// <summary>
		/// [Rev1]oct_2
		/// </summary>
		RT1_Oct1_2,
		/// <summary>
		/// [Rev1]oct_4
		/// </summary>
		RT1_Oct1_4,
		/// <summary>
		/// [Rev1]oct_8
		/// </summary>
		RT1_Oct1_8,
		/// <summary>
		/// [Rev1]oct_16
		/// </summary>
		RT1_Oct1_16,
		/// <summary>
		/// [Rev1]oct_31.5
		/// </summary>
		RT1_Oct1_31_5,
		/// <summary>
		/// [Rev1]oct_63
		/// </summary>
		RT1_Oct1_63,
		/// <summary>
		/// [Rev1]oct_125
		/// </summary>
		RT1_Oct1_125,
		/// <summary>
		/// [Rev1]oct_250
		/// </summary>
		RT1_Oct1_250,
		/// <summary>
		/// [Rev1]oct_500
		/// </summary>
		RT1_Oct1_500,
		/// <summary>
		/// [Rev1]oct_1k
		/// </summary>
		RT1_Oct1_1k,
		/// <summary>
		/// [Rev1]oct_2k
		/// </summary>
		RT1_Oct1_2k,
		/// <summary>
		/// [Rev1]oct_4k
		/// </summary>
		RT1_Oct1_4k,
		/// <summary>
		/// [Rev1]oct_8k
		/// </summary>
		RT1_Oct1_8k,
		/// <summary>
		/// [Rev1]oct_16k
		/// </summary>
		RT1_Oct1_16k,
		#endregion
		#region [残響時間 RT2] 1/1オクターブ
		/// <summary>
		/// [Rev2]oct_1
		/// </summary>
		RT2_Oct1_1,
		/// <summary>
		/// [Rev2]oct_2
		/// </summary>
		RT2_Oct1_2,
		/// <summary>
		/// [Rev2]oct_4
		/// </summary>
		RT2_Oct1_4,
		/// <summary>
		/// [Rev2]oct_8
		/// </summary>
		RT2_Oct1_8,
		/// <summary>
		/// [Rev2]oct_16
		/// </summary>
		RT2_Oct1_16,
		/// <summary>
		/// [Rev2]oct_31.5
		/// </summary>
		RT2_Oct1_31_5,
		/// <summary>
		/// [Rev2]oct_63
		/// </summary>
		RT2_Oct1_63,
		/// <summary>
		/// [Rev2]oct_125
		/// </summary>
		RT2_Oct1_125,
		/// <summary>
		/// [Rev2]oct_250
		/// </summary>
		RT2_Oct1_250,
		/// <summary>
		/// [Rev2]oct_500
		/// </summary>
		RT2_Oct1_500,
		/// <summary>
		/// [Rev2]oct_1k
		/// </summary>
		RT2_Oct1_1k,
		/// <summary>
		/// [Rev2]oct_2k
		/// </summary>
		RT2_Oct1_2k,
		/// <summary>
		/// [Rev2]oct_4k
		/// </summary>
		RT2_Oct1_4k,
		/// <summary>
		/// [Rev2]oct_8k
		/// </summary>
		RT2_Oct1_8k,
		/// <summary>
		/// [Rev2]oct_16k
		/// </summary>
		RT2_Oct1_16k,
		#endregion
		#region [残響時間 RT1] 1/3オクターブ
		/// <summary>
		/// [Rev1] oct_1
		/// </summary>
		RT1_Oct3_1,
		/// <summary>
		/// [Rev1] oct_1_25
		/// </summary>
		RT1_Oct3_1_25,
		/// <summary>
		/// [Rev1] oct_1_6
		/// </summary>
		RT1_Oct3_1_6,
		/// <summary>
		/// [Rev1] oct_2
		/// </summary>
		RT1_Oct3_2,
		/// <summary>
		/// [Rev1] oct_2_5
		/// </summary>
		RT1_Oct3_2_5,
		/// <summary>
		/// [Rev1] oct_3_15
		/// </summary>
		RT1_Oct3_3_15,
		/// <summary>
		/// [Rev1] oct_4
		/// </summary>
		RT1_Oct3_4,
		/// <summary>
		/// [Rev1] oct_5
		/// </summary>
		RT1_Oct3_5,
		/// <summary>
		/// [Rev1] oct_6.3
		/// </summary>
		RT1_Oct3_6_3,
		/// <summary>
		/// [Rev1] oct_8
		/// </summary>
		RT1_Oct3_8,
		/// <summary>
		/// [Rev1] oct_10
		/// </summary>
		RT1_Oct3_10,
		/// <summary>
		/// [Rev1] oct_12.5
		/// </summary>
		RT1_Oct3_12_5,
		/// <summary>
		/// [Rev1] oct_16
		/// </summary>
		RT1_Oct3_16,
		/// <summary>
		/// [Rev1] oct_20
		/// </summary>
		RT1_Oct3_20,
		/// <summary>
		/// [Rev1] oct_25
		/// </summary>
		RT1_Oct3_25,
		/// <summary>
		/// [Rev1] oct_31.5
		/// </summary>
		RT1_Oct3_31_5,
		/// <summary>
		/// [Rev1] oct_40
		/// </summary>
		RT1_Oct3_40,
		/// <summary>
		/// [Rev1] oct_50
		/// </summary>
		RT1_Oct3_50,
		/// <summary>
		/// [Rev1] oct_63
		/// </summary>
		RT1_Oct3_63,
		/// <summary>
		/// [Rev1] oct_80
		/// </summary>
		RT1_Oct3_80,
		/// <summary>
		/// [Rev1] oct_100
		/// </summary>
		RT1_Oct3_100,
		/// <summary>
		/// [Rev1] oct_125
		/// </summary>
		RT1_Oct3_125,
		/// <summary>
		/// [Rev1] oct_160
		/// </summary>
		RT1_Oct3_160,
		/// <summary>
		/// [Rev1] oct_200
		/// </summary>
		RT1_Oct3_200,
		/// <summary>
		/// [Rev1] oct_250
		/// </summary>
		RT1_Oct3_250,
		/// <summary>
		/// [Rev1] oct_315
		/// </summary>
		RT1_Oct3_315,
		/// <summary>
		/// [Rev1] oct_400
		/// </summary>
		RT1_Oct3_400,
		/// <summary>
		/// [Rev1] oct_500
		/// </summary>
		RT1_Oct3_500,
		/// <summary>
		/// [Rev1] oct_630
		/// </summary>
		RT1_Oct3_630,
		/// <summary>
		/// [Rev1] oct_800
		/// </summary>
		RT1_Oct3_800,
		/// <summary>
		/// [Rev1] oct_1k
		/// </summary>
		RT1_Oct3_1k,
		/// <summary>
		/// [Rev1] oct_1.25k
		/// </summary>
		RT1_Oct3_1_25k,
		/// <summary>
		/// [Rev1] oct_1.6k
		/// </summary>
		RT1_Oct3_1_6k,
		/// <summary>
		/// [Rev1] oct_2k
		/// </summary>
		RT1_Oct3_2k,
		/// <summary>
		/// [Rev1] oct_2.5k
		/// </summary>
		RT1_Oct3_2_5k,
		/// <summary>
		/// [Rev1] oct_3.15k
		/// </summary>
		RT1_Oct3_3_15k,
		/// <summary>
		/// [Rev1] oct_4k
		/// </summary>
		RT1_Oct3_4k,
		/// <summary>
		/// [Rev1] oct_5k
		/// </summary>
		RT1_Oct3_5k,
		/// <summary>
		/// [Rev1] oct_6.3k
		/// </summary>
		RT1_Oct3_6_3k,
		/// <summary>
		/// [Rev1] oct_8k
		/// </summary>
		RT1_Oct3_8k,
		/// <summary>
		/// [Rev1] oct_10k
		/// </summary>
		RT1_Oct3_10k,
		/// <summary>
		/// [Rev1] oct_12.5k
		/// </summary>
		RT1_Oct3_12_5k,
		/// <summary>
		/// [Rev1] oct_16k
		/// </summary>
		RT1_Oct3_16k,
		/// <summary>
		/// [Rev1] oct_20k
		/// </summary>
		RT1_Oct3_20k,
		#endregion
		#region [残響時間 RT2] 1/3オクターブ
		/// <summary>
		/// [Rev2] oct_1
		/// </summary>
		RT2_Oct3_1,
		/// <summary>
		/// [Rev2] oct_1_25
		/// </summary>
		RT2_Oct3_1_25,
		/// <summary>
		/// [Rev2] oct_1_6
		/// </summary>
		RT2_Oct3_1_6,
		/// <summary>
		/// [Rev2] oct_2
		/// </summary>
		RT2_Oct3_2,
		/// <summary>
		/// [Rev2] oct_2_5
		/// </summary>
		RT2_Oct3_2_5,
		/// <summary>
		/// [Rev2] oct_3_15
		/// </summary>
		RT2_Oct3_3_15,
		/// <summary>
		/// [Rev2] oct_4
		/// </summary>
		RT2_Oct3_4,
		/// <summary>
		/// [Rev2] oct_5
		/// </summary>
		RT2_Oct3_5,
		/// <summary>
		/// [Rev2] oct_6.3
		/// </summary>
		RT2_Oct3_6_3,
		/// <summary>
		/// [Rev2] oct_8
		/// </summary>
		RT2_Oct3_8,
		/// <summary>
		/// [Rev2] oct_10
		/// </summary>
		RT2_Oct3_10,
		/// <summary>
		/// [Rev2] oct_12.5
		/// </summary>
		RT2_Oct3_12_5,
		/// <summary>
		/// [Rev2] oct_16
		/// </summary>
		RT2_Oct3_16,
		/// <summary>
		/// [Rev2] oct_20
		/// </summary>
		RT2_Oct3_20,
		/// <summary>
		/// [Rev2] oct_25
		/// </summary>
		RT2_Oct3_25,
		/// <summary>
		/// [Rev2] oct_31.5
		/// </summary>
		RT2_Oct3_31_5,
		/// <summary>
		/// [Rev2] oct_40
		/// </summary>
		RT2_Oct3_40,
		/// <summary>
		/// [Rev2] oct_50
		/// </summary>
		RT2_Oct3_50,
		/// <summary>
		/// [Rev2] oct_63
		/// </summary>
		RT2_Oct3_63,
		/// <summary>
		/// [Rev2] oct_80
		/// </summary>
		RT2_Oct3_80,
		/// <summary>
		/// [Rev2] oct_100
		/// </summary>
		RT2_Oct3_100,
		/// <summary>
		/// [Rev2] oct_125
		/// </summary>
		RT2_Oct3_125,
		/// <summary>
		/// [Rev2] oct_160
		/// </summary>
		RT2_Oct3_160,
		/// <summary>
		/// [Rev2] oct_200
		/// </summary>
		RT2_Oct3_200,
		/// <summary>
		/// [Rev2] oct_250
		/// </summary>
		RT2_Oct3_250,
		/// <summary>
		/// [Rev2] oct_315
		/// </summary>
		RT2_Oct3_315,
		/// <summary>
		/// [Rev2] oct_400
		/// </summary>
		RT2_Oct3_400,
		/// <summary>
		/// [Rev2] oct_500
		/// </summary>
		RT2_Oct3_500,
		/// <summary>
		/// [Rev2] oct_630
		/// </summary>
		RT2_Oct3_630,
		/// <summary>
		/// [Rev2] oct_800
		/// </summary>
		RT2_Oct3_800,
		/// <summary>
		/// [Rev2] oct_1k
		/// </summary>
		RT2_Oct3_1k,
		/// <summary>
		/// [Rev2] oct_1.25k
		/// </summary>
		RT2_Oct3_1_25k,
		/// <summary>
		/// [Rev2] oct_1.6k
		/// </summary>
		RT2_Oct3_1_6k,
		/// <summary>
		/// [Rev2] oct_2k
		/// </summary>
		RT2_Oct3_2k,
		/// <summary>
		/// [Rev2] oct_2.5k
		/// </summary>
		RT2_Oct3_2_5k,
		/// <summary>
		/// [Rev2] oct_3.15k
		/// </summary>
		RT2_Oct3_3_15k,
		/// <summary>
		/// [Rev2] oct_4k
		/// </summary>
		RT2_Oct3_4k,
		/// <summary>
		/// [Rev2] oct_5k
		/// </summary>
		RT2_Oct3_5k,
		/// <summary>
		/// [Rev2] oct_6.3k
		/// </summary>
		RT2_Oct3_6_3k,
		/// <summary>
		/// [Rev2] oct_8k
		/// </summary>
		RT2_Oct3_8k,
		/// <summary>
		/// [Rev2] oct_10k
		/// </summary>
		RT2_Oct3_10k,
		/// <summary>
		/// [Rev2] oct_12.5k
		/// </summary>
		RT2_Oct3_12_5k,
		/// <summary>
		/// [Rev2] oct_16k
		/// </summary>
		RT2_Oct3_16k,
		/// <summary>
		/// [Rev2] oct_20k
		/// </summary>
		RT2_Oct3_20k,
		#endregion

	}

	/// <summary>
	/// RT1_RT2 is 0, so it is the value of any field of this type that was never set.
	/// </summary>
	public enum DataDisplayBandKind : int
	{
		RT1_RT2,
		RT1,
		RT2
	}

	/// <summary>
	/// Several names repeat DataKind members (Leq, LE, Lmax, Lmin, LN1 to LN5, Lpeak), but the
	/// values do not match. Here Leq is 0 and Ltm5 is 12, while DataKind.Leq sits far down its own
	/// list. Converting between the two needs a mapping by member, not a cast.
	/// </summary>
	public enum DataDisplayKind : int
	{
		Leq,
		LE,
		Lmax,
		Lmin,
		LN1,
		LN2,
		LN3,
		LN4,
		LN5,
		/// <summary>
		/// Leq_mov, LIeq and Ltm5 have no DataKind member of the same name. DataKind only has
		/// axis-weighted forms such as LAeq_mov, LAIeq and LAtm5.
		/// </summary>
		Leq_mov,
		Lpeak,
		LIeq,
		/// <summary>
		/// Ltm5 is the last member, at 12.
		/// </summary>
		Ltm5,
	}

	/// <summary>
	/// データ種類
	/// </summary>
	/// <remarks>
	/// <see cref="AnalysisModeOctave"/>の値参照可能な項目を分けて定義。
	/// </remarks>
	public enum DataKind : int
	{
		/// <summary>
		/// なしデータ
		/// </summary>
		NoData = 0,

		#region NL-2

		#region 瞬時値

		/// <summary>
		/// ios LAF（profile）
		/// </summary>
		LAF,
		/// <summary>
		/// ios LAS（profile）
		/// </summary>
		LAS,
		/// <summary>
		/// ios LAI（profile）
		/// </summary>
		LAI,

		/// <summary>
		/// ios LCF（profile）
		/// </summary>
		LCF,
		/// <summary>
		/// ios LCS（profile）
		/// </summary>
		LCS,
		/// <summary>
		/// ios LCI（profile）
		/// </summary>
		LCI,


		/// <summary>
		/// ios LZF（profile）
		/// </summary>
		LZF,
		/// <summary>
		/// ios LZS（profile）
		/// </summary>
		LZS,
		/// <summary>
		/// ios LZI（profile）
		/// </summary>
		LZI,


		/// <summary>
		/// ios LGF（profile）
		/// </summary>
		LGF,
		/// <summary>
		/// ios LGS（profile）
		/// </summary>
		LGS,
		/// <summary>
		/// ios LGI（profile）
		/// </summary>
		LGI,

		#endregion


		#region Leq

		/// <summary>
		/// ios LAeq（profile）
		/// </summary>
		LAeq,
		/// <summary>
		/// ios LAIeq（profile）
		/// </summary>
		LAIeq,

		/// <summary>
		/// ios LCeq（profile）
		/// </summary>
		LCeq,

		/// <summary>
		/// ios LZeq（profile）
		/// </summary>
		LZeq,

		/// <summary>
		/// ios LGeq（profile）
		/// </summary>
		LGeq,

		#endregion


		#region Lmax

		/// <summary>
		/// ios LAFmax（profile）
		/// </summary>
		LAFmax,
		/// <summary>
		/// ios LASmax（profile）
		/// </summary>
		LASmax,
		/// <summary>
		/// ios LAImax（profile）
		/// </summary>
		LAImax,

		/// <summary>
		/// ios LCFmax（profile）
		/// </summary>
		LCFmax,
		/// <summary>
		/// ios LCSmax（profile）
		/// </summary>
		LCSmax,
		/// <summary>
		/// ios LCImax（profile）
		/// </summary>
		LCImax,

		/// <summary>
		/// ios LZFmax（profile）
		/// </summary>
		LZFmax,
		/// <summary>
		/// ios LZSmax（profile）
		/// </summary>
		LZSmax,
		/// <summary>
		/// ios LZImax（profile）
		/// </summary>
		LZImax,

		/// <summary>
		/// ios LGFmax（profile）
		/// </summary>
		LGFmax,
		/// <summary>
		/// ios LGSmax（profile）
		/// </summary>
		LGSmax,
		/// <summary>
		/// ios LGImax（profile）
		/// </summary>
		LGImax,

		#endregion


		#region Lmin

		/// <summary>
		/// ios LAFmin（profile）
		/// </summary>
		LAFmin,
		/// <summary>
		/// ios LASmin（profile）
		/// </summary>
		LASmin,
		/// <summary>
		/// ios LAImin（profile）
		/// </summary>
		LAImin,

		/// <summary>
		/// ios LCFmin（profile）
		/// </summary>
		LCFmin,
		/// <summary>
		/// ios LCSmin（profile）
		/// </summary>
		LCSmin,
		/// <summary>
		/// ios LCImin（profile）
		/// </summary>
		LCImin,

		/// <summary>
		/// ios LZFmin（profile）
		/// </summary>
		LZFmin,
		/// <summary>
		/// ios LZSmin（profile）
		/// </summary>
		LZSmin,
		/// <summary>
		/// ios LZImin（profile）
		/// </summary>
		LZImin,

		/// <summary>
		/// ios LGFmin（profile）
		/// </summary>
		LGFmin,
		/// <summary>
		/// ios LGSmin（profile）
		/// </summary>
		LGSmin,
		/// <summary>
		/// ios LGImin（profile）
		/// </summary>
		LGImin,

		#endregion
		

		#region LE

		/// <summary>
		/// ios LAE（profile）
		/// </summary>
		LAE,

		/// <summary>
		/// ios LCE（profile）
		/// </summary>
		LCE,

		/// <summary>
		/// ios LZE（profile）
		/// </summary>
		LZE,

		/// <summary>
		/// ios LGE（profile）
		/// </summary>
		LGE,

		#endregion


		#region LN ～
		/// <summary>
		/// LN_1
		/// </summary>
		LN1,
		/// <summary>
		/// LN_2
		/// </summary>
		LN2,
		/// <summary>
		/// LN_3
		/// </summary>
		LN3,
		/// <summary>
		/// LN_4
		/// </summary>
		LN4,
		/// <summary>
		/// LN_5
		/// </summary>
		LN5,
		#endregion

		#region Lpeak
		/// <summary>
		/// ios Lpeak（profile）
		/// </summary>
		Lpeak,
		/// <summary>
		/// ios LCpeak（profile）
		/// </summary>
		LCpeak,
		/// <summary>
		/// ios LZpeak（profile）
		/// </summary>
		LZpeak,
		/// <summary>
		/// ios LGpeak（profile）
		/// </summary>
		LGpeak,

		#endregion


		#endregion


		#region NL-5

		#region Leq

		/// <summary>
		/// ios LAeq_1s_N1（profile）
		/// </summary>
		LAeq_1s_N1,
		/// <summary>
		/// ios LAeq_1s_N2（profile）
		/// </summary>
		LAeq_1s_N2,
		/// <summary>
		/// ios LAeq_1s_N3（profile）
		/// </summary>
		LAeq_1s_N3,
		/// <summary>
		/// ios LAeq_1s_N4（profile）
		/// </summary>
		LAeq_1s_N4,
		/// <summary>
		/// ios LAeq_1s_N5（profile）
		/// </summary>
		LAeq_1s_N5,

		/// <summary>
		/// LAtm5
		/// </summary>
		LAtm5,
		/// <summary>
		/// Leq
		/// </summary>
		Leq_1s,
		/// <summary>
		/// LAeq
		/// </summary>
		LAeq_1s,
		/// <summary>
		/// LCeq
		/// </summary>
		LCeq_1s,
		/// <summary>
		/// LZeq
		/// </summary>
		LZeq_1s,
		/// <summary>
		/// LGeq
		/// </summary>
		LGeq_1s,

		#endregion


		#region profile

		/// <summary>
		/// LFからプロファイル
		/// </summary>
		LF,

		/// <summary>
		/// LSからプロファイル
		/// </summary>
		LS,

		#endregion


		#region シェア

		/// <summary>
		/// ios Leq
		/// </summary>
		Leq,
		/// <summary>
		/// ios LE
		/// </summary>
		LE,

		/// <summary>
		/// ios Lmax
		/// </summary>
		Lmax,
		/// <summary>
		/// ios Lmin
		/// </summary>
		Lmin,

		/// <summary>
		/// ios LFmax
		/// </summary>
		LFmax,
		/// <summary>
		/// ios LFmin
		/// </summary>
		LFmin,

		/// <summary>
		/// ios LSmax
		/// </summary>
		LSmax,
		/// <summary>
		/// ios LSmin
		/// </summary>
		LSmin,

		#endregion


		#region 統計

		/// <summary>
		/// 単位曝露騒音
		/// </summary>
		EU,
		/// <summary>
		/// Average, Max and Min take implicit values that follow EU. Like every DataKind member
		/// after NoData, they move if any member is inserted above them. They are separate from
		/// Lmax and Lmin in the shared group.
		/// </summary>
		Average,
		Max,
		Min,

		#endregion


		#region 10ms

		/// <summary>
		/// ios LA10ms（profile）
		/// </summary>
		LA10ms,

		/// <summary>
		/// ios LC10ms（profile）
		/// </summary>
		LC10ms,

		/// <summary>
		/// ios LZ10ms（profile）
		/// </summary>
		LZ10ms,

		/// <summary>
		/// ios LG10ms（profile）
		/// </summary>
		LG10ms,

		/// <summary>
		/// ios LA10msmax（profile）
		/// </summary>
		LA10msmax,

		/// <summary>
		/// ios LC10msmax（profile）
		/// </summary>
		LC10msmax,

		/// <summary>
		/// ios LZ10msmax（profile）
		/// </summary>
		LZ10msmax,

		/// <summary>
		/// ios LG10msmax（profile）
		/// </summary>
		LG10msmax,

		/// <summary>
		/// ios LA10msmin（profile）
		/// </summary>
		LA10msmin,

		/// <summary>
		/// ios LC10msmin（profile）
		/// </summary>
		LC10msmin,

		/// <summary>
		/// ios LZ10msmin（profile）
		/// </summary>
		LZ10msmin,

		/// <summary>
		/// ios LG10msmin（profile）
		/// </summary>
		LG10msmin,

		#endregion


		#region 10s

		/// <summary>
		/// ios LA10s（profile）
		/// </summary>
		LA10s,

		/// <summary>
		/// ios LC10s（profile）
		/// </summary>
		LC10s,

		/// <summary>
		/// ios LZ10s（profile）
		/// </summary>
		LZ10s,

		/// <summary>
		/// ios LG10s（profile）
		/// </summary>
		LG10s,

		/// <summary>
		/// ios LA10smax（profile）
		/// </summary>
		LA10smax,

		/// <summary>
		/// ios LC10smax（profile）
		/// </summary>
		LC10smax,

		/// <summary>
		/// ios LZ10smax（profile）
		/// </summary>
		LZ10smax,

		/// <summary>
		/// ios LG10smax（profile）
		/// </summary>
		LG10smax,

		/// <summary>
		/// ios LA10smin（profile）
		/// </summary>
		LA10smin,

		/// <summary>
		/// ios LC10smin（profile）
		/// </summary>
		LC10smin,

		/// <summary>
		/// ios LZ10smin（profile）
		/// </summary>
		LZ10smin,

		/// <summary>
		/// ios LG10smin（profile）
		/// </summary>
		LG10smin,

		#endregion


		#region 1s

		/// <summary>
		/// ios LApeak（profile）
		/// </summary>
		LApeak,
		/// <summary>
		/// ios LCtm5（profile）
		/// </summary>
		LCtm5,
		/// <summary>
		/// ios LZtm5（profile）
		/// </summary>
		LZtm5,
		/// <summary>
		/// ios LGtm5（profile）
		/// </summary>
		LGtm5,
		/// <summary>
		/// ios Lv（profile）
		/// </summary>
		Lv,

		#endregion


		#region 1ms

		/// <summary>
		/// ios LA1ms（profile）
		/// </summary>
		LA1ms,
		/// <summary>
		/// ios LA1ms max（profile）
		/// </summary>
		LA1msmax,
		/// <summary>
		/// ios LA1ms min（profile）
		/// </summary>
		LA1msmin,

		/// <summary>
		/// ios LA630ms（profile）
		/// </summary>
		LA630ms,
		/// <summary>
		/// ios LA630ms max（profile）
		/// </summary>
		LA630msmax,
		/// <summary>
		/// ios LA630ms min（profile）
		/// </summary>
		LA630msmin,

		/// <summary>
		/// ios LC1ms（profile）
		/// </summary>
		LC1ms,
		/// <summary>
		/// ios LC1ms max（profile）
		/// </summary>
		LC1msmax,
		/// <summary>
		/// ios LC1ms min（profile）
		/// </summary>
		LC1msmin,

		/// <summary>
		/// ios LC630ms（profile）
		/// </summary>
		LC630ms,
		/// <summary>
		/// ios LC630ms max（profile）
		/// </summary>
		LC630msmax,
		/// <summary>
		/// ios LC630ms min（profile）
		/// </summary>
		LC630msmin,

		/// <summary>
		/// ios LG630ms（profile）
		/// </summary>
		LG630ms,
		/// <summary>
		/// ios LG630ms max（profile）
		/// </summary>
		LG630msmax,
		/// <summary>
		/// ios LG630ms min（profile）
		/// </summary>
		LG630msmin,


		/// <summary>
		/// ios LZ1ms（profile）
		/// </summary>
		LZ1ms,
		/// <summary>
		/// ios LZ1ms max（profile）
		/// </summary>
		LZ1msmax,
		/// <summary>
		/// ios LZ1ms min（profile）
		/// </summary>
		LZ1msmin,

		/// <summary>
		/// ios LZ630ms（profile）
		/// </summary>
		LZ630ms,
		/// <summary>
		/// ios LZ630ms max（profile）
		/// </summary>
		LZ630msmax,
		/// <summary>
		/// ios LZ630ms min（profile）
		/// </summary>
		LZ630msmin,


		/// <summary>
		/// ios L1ms（profile）
		/// </summary>
		L1ms,
		/// <summary>
		/// ios L1ms max（profile）
		/// </summary>
		L1msmax,
		/// <summary>
		/// ios L1ms min（profile）
		/// </summary>
		L1msmin,

		/// <summary>
		/// ios L10ms（profile）
		/// </summary>
		L10ms,
		/// <summary>
		/// ios L10ms max（profile）
		/// </summary>
		L10msmax,
		/// <summary>
		/// ios L10ms min（profile）
		/// </summary>
		L10msmin,

		/// <summary>
		/// ios L630ms（profile）
		/// </summary>
		L630ms,
		/// <summary>
		/// ios L630ms max（profile）
		/// </summary>
		L630msmax,
		/// <summary>
		/// ios L630ms min（profile）
		/// </summary>
		L630msmin,

		#region NL-42A+
		/// <summary>
		/// ios Leq_1m
		/// </summary>
		Leq_1m,
		/// <summary>
		/// ios LAeq_1m
		/// </summary>
		LAeq_1m,
		/// <summary>
		/// ios LCeq_1m
		/// </summary>
		LCeq_1m,
		/// <summary>
		/// ios LZeq_1m
		/// </summary>
		LZeq_1m,
		/// <summary>
		/// ios LGeq_1m
		/// </summary>
		LGeq_1m,
		#endregion

		#region NL-52+
		/// <summary>
		/// ios LAeq_mov
		/// </summary>
		LAeq_mov,
		/// <summary>
		/// ios LCeq_mov
		/// </summary>
		LCeq_mov,
		/// <summary>
		/// ios LZeq_mov
		/// </summary>
		LZeq_mov,
		/// <summary>
		/// ios LGeq_mov
		/// </summary>
		LGeq_mov,
		#endregion

		#region DynamicRangeMode_35ms
		/// <summary>
		/// LA35ms
		/// </summary>
		LA35ms,
		/// <summary>
		/// LA35ms max
		/// </summary>
		LA35msmax,
		/// <summary>
		/// LA35ms min
		/// </summary>
		LA35msmin,
		/// <summary>
		/// LC35ms
		/// </summary>
		LC35ms,
		/// <summary>
		/// LC35ms max
		/// </summary>
		LC35msmax,
		/// <summary>
		/// LC35ms min
		/// </summary>
		LC35msmin,
		/// <summary>
		/// LZ35ms
		/// </summary>
		LZ35ms,
		/// <summary>
		/// LZ35ms max
		/// </summary>
		LZ35msmax,
		/// <summary>
		/// LZ35ms min
		/// </summary>
		LZ35msmin,
		/// <summary>
		/// LG35ms
		/// </summary>
		LG35ms,
		/// <summary>
		/// LG35ms max
		/// </summary>
		LG35msmax,
		/// <summary>
		/// LG35ms min
		/// </summary>
		LG35msmin,
		/// <summary>
		/// LG1ms max
		/// </summary>
		LG1msmax,
		/// <summary>
		/// LG1ms min
		/// </summary>
		LG1msmin,
		#endregion

		#endregion
		#endregion


		/// <summary>
		/// Waveデータ
		/// </summary>
		POA,

		#region 残響時間

		/// <summary>
		/// 残響評価値1
		/// </summary>
		RT1_oct1,
		/// <summary>
		/// 残響評価値2
		/// </summary>
		RT2_oct1,
		/// <summary>
		/// 残響評価値1
		/// </summary>
		RT1_oct3,
		/// <summary>
		/// 残響評価値2
		/// </summary>
		RT2_oct3,
		#endregion

		#region Lavg
		/// <summary>
		/// Lavg A
		/// </summary>
		Lavg_A,
		/// <summary>
		/// Lavg G
		/// </summary>
		Lavg_G,
		#endregion

		#region Leq,max
		/// <summary>
		/// LAeq,max
		/// </summary>
		LAeqmax,
		/// <summary>
		/// LGeq,max
		/// </summary>
		LGeqmax,
		#endregion
	}

	/// <summary>
	/// ピック箇所
	/// </summary>
	[System.Flags]
	public enum DataSup : int
	{
		/// <summary>
		/// なし
		/// </summary>
		Non = 0,
		/// <summary>
		/// マーカー１
		/// </summary>
		Marker1 = 1 << 0,

		/// <summary>
		/// マーカー２
		/// </summary>
		Marker2 = 1 << 1,

		/// <summary>
		/// マーカー３
		/// </summary>
		Marker3 = 1 << 2,

		/// <summary>
		/// マーカー４
		/// </summary>
		Marker4 = 1 << 3,

		/// <summary>
		/// ユーザーマーカー
		/// </summary>
		UserMarker = 1 << 4,

		/// <summary>
		/// 測定オーバ
		/// </summary>
		Over = 1 << 8,
		/// <summary>
		/// 測定アンダ
		/// </summary>
		Under = 1 << 9,
		/// <summary>
		/// Invalid is 1 &lt;&lt; 10 = 1024. It shares its name with OutPutTextType.Invalid, which
		/// is 20 and is labelled "Excluded". The two enums are numbered separately, so casting one
		/// to the other gives an unrelated member.
		/// </summary>
		Invalid = 1 << 10,

		/// <summary>
		/// データなし
		/// </summary>
		NoData = 1 << 11,

		/// <summary>
		/// Pause is 1 &lt;&lt; 12 = 4096, the highest bit in use. Over, Under, Invalid, NoData and
		/// Pause together make the mask 0x1F00 (7936). The five marker bits make 0x1F (31), and
		/// bits 5 to 7 are free. For example, Marker1 | Over is 257.
		/// </summary>
		Pause = 1 << 12,
	}

	/// <summary>
	/// 表示値種類
	/// </summary>
	public enum DispData : int
	{
		/// <summary>
		/// 無し
		/// </summary>
		NoData,
		/// <summary>
		/// 再生中データ
		/// </summary>
		Project,
		/// <summary>
		/// 表示中のファイルのデータ
		/// </summary>
		StoreFile,
	}

	/// <summary>
	/// オクターブ表示範囲
	/// </summary>
	public enum DisplayOctaveRange : int
	{
		/// <summary>
		/// 低周波帯
		/// </summary>
		Low,
		/// <summary>
		/// 中帯域
		/// </summary>
		Mid,
		/// <summary>
		/// 全周波帯域
		/// </summary>
		All,
	}

	/// <summary>
	/// Cursor is 0, so it is the value of an unset field of this type.
	/// </summary>
	public enum DisplayType : int
	{
		Cursor,
		Calc,
		DispConfig,
	}

	/// <summary>
	/// グラフ分割数
	/// </summary>
	public enum GraphCountMode : int
	{
		/// <summary>
		/// 分割なし
		/// </summary>
		Graph1,
		/// <summary>
		/// 2分割
		/// </summary>
		Graph2,
		/// <summary>
		/// 4分割
		/// </summary>
		Graph4,
		/// <summary>
		/// 8分割
		/// </summary>
		Graph8,
	}

	/// <summary>
	/// データグリッド値分け
	/// </summary>
	public enum GridDataType : int
	{
		/// <summary>
		/// Non is 0, so an unset field of this type reads as Non rather than Calc.
		/// </summary>
		Non,
		Calc,
		Average,
		TimeZone,
	}

	/// <summary>
	/// ライセンスタイプ
	/// </summary>
	[System.Flags]
	public enum HaspState : int
	{
		/// <summary>
		/// AS-60
		/// </summary>
		AS60 = 1 << 0,
		/// <summary>
		/// AS-60 サウンド
		/// </summary>
		Sound = 1 << 1,
		/// <summary>
		/// AS-60RT
		/// </summary>
		AS60RT = 1 << 2,
		/// <summary>
		/// AS-60VM
		/// </summary>
		AS60VM = 1 << 3,
	}

	/// <summary>
	/// 曜日
	/// </summary>
	[System.Flags]
	public enum InValidWeek : int
	{
		/// <summary>
		/// Each day is 1 shifted by that day's number in System.DayOfWeek, which counts Sunday as
		/// 0. So Sunday is 0x01, Wednesday (3) is 0x08 and Saturday (6) is 0x40. All seven days
		/// together make 0x7F (127). Non is 0 and combines with nothing.
		/// </summary>
		Non = 0x00,
		Sunday = 0x01,
		Monday = 0x02,
		Tuesday = 0x04,
		Wednesday = 0x08,
		Thursday = 0x10,
		Friday = 0x20,
		/// <summary>
		/// Saturday holds the top day bit. Any new member needs a value above 0x40, or it will
		/// overlap a day.
		/// </summary>
		Saturday = 0x40,
	}

	/// <summary>
	/// 画面モード
	/// </summary>
	public enum LargeMode : int
	{
		/// <summary>
		/// 小画面
		/// </summary>
		Small,
		/// <summary>
		/// 大画面
		/// </summary>
		Large,
	}

	/// <summary>
	/// The members are implicit 0 to 7, so a value is a step index, not the version in the name.
	/// For example, ver300 is 3 and ver330 is 6.
	/// </summary>
	public enum LoadUpdate : int
	{
		ver100,
		ver200,
		ver210NL62,
		ver300,
		ver310,
		ver320,
		ver330,
		/// <summary>
		/// Lastupdate is 7. It is greater than every version step only while it stays last, so a
		/// new step goes directly before it.
		/// </summary>
		Lastupdate
	}

	/// <summary>
	/// 機器表示種類
	/// </summary>
	public enum MachineDisplayType : int
	{
		/// <summary>
		/// ALL is 0 and the default. Sound, Vibration and Etc are 1 to 3.
		/// </summary>
		ALL,
		Sound,
		Vibration,
		Etc,
	}

	/// <summary>
	/// 機械の種類
	/// </summary>
	public enum MachineType : int
	{
		/// <summary>
		/// あらゆるもの
		/// </summary>
		Non,

		/// <summary>
		/// Hardware NL-2x
		/// </summary>
		NL2X,

		/// <summary>
		/// Hardware NL-21 PA-1
		/// </summary>
		NL21PA1,

		/// <summary>
		/// Hardware NL-22 PA-1
		/// </summary>
		NL22PA1,

		/// <summary>
		/// VM-53
		/// </summary>
		VM53A,

		/// <summary>
		/// VM-53 PA-1
		/// </summary>
		VM53PA1,

		/// <summary>
		/// NA-28
		/// </summary>
		NA28,

		/// <summary>
		/// NA-28SLM
		/// </summary>
		NA28SLM,

		/// <summary>
		/// Hardware DA-40 Viewer
		/// </summary>
		DA40Viewer,

		/// <summary>
		/// SX-A1RT
		/// </summary>
		SXA1RT,

		/// <summary>
		/// NL-42
		/// </summary>
		NL42,

		/// <summary>
		/// NL-52
		/// </summary>
		NL52,

		/// <summary>
		/// NL-62
		/// </summary>
		NL62,

		/// <summary>
		/// NL-42A
		/// </summary>
		NL42A,

		/// <summary>
		/// NL-52A
		/// </summary>
		NL52A,

		/// <summary>
		/// NL-62A
		/// </summary>
		NL62A,

		/// <summary>
		/// NX-42RT
		/// </summary>
		NX42RT,

		/// <summary>
		/// NX-62RT
		/// </summary>
		NX62RT,

		/// <summary>
		/// 測定器以外で出力される場合
		/// </summary>
		TYPE1010,

		/// <summary>
		/// NL-43
		/// </summary>
		NL43,
		
		/// <summary>
		/// NL-53
		/// </summary>
		NL53,
		
		/// <summary>
		/// NL-63
		/// </summary>
		NL63,
		
		/// <summary>
		/// NX-43RT
		/// </summary>
		NX43RT,

		/// <summary>
		/// NX-63RT
		/// </summary>
		NX63RT,

		/// <summary>
		/// VM-55
		/// </summary>
		VM55,

		/// <summary>
		/// VX-55RT
		/// </summary>
		VX55RT,

		/// <summary>
		/// VM-57
		/// </summary>
		VM57,

		/// <summary>
		/// VX-57RT
		/// </summary>
		VX57RT,

		/// <summary>
		/// SV-50E12 (結合できない機種)
		/// </summary>
		SV50E12,
	}

	/// <summary>
	/// ウィンドウ領域
	/// </summary>
	public enum Maximize : int
	{
		/// <summary>
		/// 通常画面サイズ
		/// </summary>
		Normal,
		/// <summary>
		/// 最大化画面サイズ
		/// </summary>
		Maximize,
	}

	/// <summary>
	/// 結合エラー
	/// </summary>
	public enum MergeError : int
	{
		/// <summary>
		/// 長さ不一致
		/// </summary>
		LengthError,
	}

	/// <summary>
	/// Every member has an explicit value, running without gaps from 0 to 37. A new member needs
	/// its own unused number as well as a label. Reusing a number would make two names compare
	/// equal.
	/// </summary>
	public enum OutPutTextType : int
	{
		[LabeledEnum("File Version")]
		FileVersion = 0,
		[LabeledEnum("ProjectName")]
		ProjectName = 1,
		[LabeledEnum("File Name")]
		FileName = 2,
		[LabeledEnum("Period Date")]
		Period = 3,
		[LabeledEnum("Machine Type")]
		MachineType = 4,
		[LabeledEnum("Serial Number")]
		SerialNumber = 5,
		[LabeledEnum("Machine ID")]
		MachineID = 6,
		[LabeledEnum("Measurement Mode")]
		MeasurementMode = 7,
		[LabeledEnum("Measurement Time")]
		MeasurementTime = 8,
		/// <summary>
		/// This member shares its name with the CalcTime enum in this namespace, as MachineType and
		/// DateTime share theirs with types. Outside this enum it is reached only as
		/// OutPutTextType.CalcTime.
		/// </summary>
		[LabeledEnum("Measurement Calc Time")]
		CalcTime = 9,
		/// <summary>
		/// SamplingCycle carries the label "Interval", and IntervalTime carries "Interval Time".
		/// The two labels differ only by the word "Time".
		/// </summary>
		[LabeledEnum("Interval")]
		SamplingCycle = 10,
		[LabeledEnum("Interval Time")]
		IntervalTime = 11,
		[LabeledEnum("dB Standard")]
		DBStandard = 12,
		[LabeledEnum("Memo 1")]
		Memo1 = 13,
		[LabeledEnum("Memo 2")]
		Memo2 = 14,
		[LabeledEnum("Memo 3")]
		Memo3 = 15, 
		/// <summary>
		/// The member is named DateTime but its label is "Date". It is a member of this enum and
		/// not System.DateTime.
		/// </summary>
		[LabeledEnum("Date")]
		DateTime = 16,
		[LabeledEnum("MeasTime")]
		MeasTime = 17,
		[LabeledEnum("Over")]
		Over = 18,
		[LabeledEnum("Under")]
		Under = 19,
		/// <summary>
		/// The label "Excluded" differs from the member name Invalid. Renaming the member leaves
		/// the label as it is, and the label can change without touching code that names Invalid.
		/// </summary>
		[LabeledEnum("Excluded")]
		Invalid = 20, 
		[LabeledEnum("Marker1")]
		Marker1 = 21,
		[LabeledEnum("Marker2")]
		Marker2 = 22,
		[LabeledEnum("Marker3")]
		Marker3 = 23,
		[LabeledEnum("Marker4")]
		Marker4 = 24,
		[LabeledEnum("UserMarker")]
		UserMarker = 25,
		[LabeledEnum("Analysis")]
		Analysis = 26,
		[LabeledEnum("Pause")]
		Pause = 27,

		//---- VM-55/57
		[LabeledEnum("Main Over")]
		MainOver = 28,
		/// <summary>
		/// The channel Over and Under entries run from 28 to 35, with all Over entries before all
		/// Under entries. So each channel's Under value is its Over value plus 4: Main is 28 and
		/// 32, Sub3 is 31 and 35.
		/// </summary>
		[LabeledEnum("Sub1 Over")]
		Sub1Over = 29,
		[LabeledEnum("Sub2 Over")]
		Sub2Over = 30,
		[LabeledEnum("Sub3 Over")]
		Sub3Over = 31,
		[LabeledEnum("Main Under")]
		MainUnder = 32,
		[LabeledEnum("Sub1 Under")]
		Sub1Under = 33,
		[LabeledEnum("Sub2 Under")]
		Sub2Under = 34,
		[LabeledEnum("Sub3 Under")]
		Sub3Under = 35,
		/// <summary>
		/// The values are explicit, so an entry added to the channel block above needs a number
		/// past 37 rather than a slot between. Otherwise it would collide with MovingLeqInterval
		/// (36) or BandOver (37).
		/// </summary>
		[LabeledEnum("Moving Leq Interval")]
		MovingLeqInterval = 36,
		/// <summary>
		/// BandOver is 37, the highest value in this enum.
		/// </summary>
		[LabeledEnum("Band Over")]
		BandOver = 37,
	}

	/// <summary>
	/// Each axis has a Leq layout and an Lv layout. X, Y and Z use the same order, so one value
	/// picks the same quantity on every axis: X_Lvmax, Y_Lvmax and Z_Lvmax are all 1.
	/// </summary>
	public enum OutPutVM55_57TextTypeX_Leq : int
	{
		/// <summary>
		/// Only the first member has an explicit 0, and the rest count up to 15. Inserting a member
		/// here moves every later quantity, so the same insertion has to be made in the Y and Z
		/// layouts.
		/// </summary>
		[LabeledEnum("X Lveq")]		X_Lveq = 0,
		[LabeledEnum("X Lvmax")]	X_Lvmax,
		[LabeledEnum("X Lvmin")]	X_Lvmin,
		[LabeledEnum("X LvN1")]		X_LvN1,
		[LabeledEnum("X LvN2")]		X_LvN2,
		[LabeledEnum("X LvN3")]		X_LvN3,
		[LabeledEnum("X LvN4")]		X_LvN4,
		[LabeledEnum("X LvN5")]		X_LvN5,
		[LabeledEnum("X Lvaeq")]	X_Lvaeq,
		[LabeledEnum("X Lvamax")]	X_Lvamax,
		[LabeledEnum("X Lvamin")]	X_Lvamin,
		[LabeledEnum("X LvaN1")]	X_LvaN1,
		[LabeledEnum("X LvaN2")]	X_LvaN2,
		[LabeledEnum("X LvaN3")]	X_LvaN3,
		[LabeledEnum("X LvaN4")]	X_LvaN4,
		[LabeledEnum("X LvaN5")]	X_LvaN5,
	}

	/// <summary>
	/// The Lv layout does not keep the Leq positions. X_Lveq is 1 here but 0 in
	/// OutPutVM55_57TextTypeX_Leq, so a number from one layout cannot be read as the other.
	/// </summary>
	public enum OutPutVM55_57TextTypeX_Lv : int
	{
		/// <summary>
		/// Putting X_Lv at 0 shifts each shared quantity one place later than in the Leq layout.
		/// The list runs 0 to 7.
		/// </summary>
		[LabeledEnum("X Lv")]		X_Lv = 0,
		[LabeledEnum("X Lveq")]		X_Lveq,
		[LabeledEnum("X Lvmax")]	X_Lvmax,
		[LabeledEnum("X Lvmin")]	X_Lvmin,
		[LabeledEnum("X Lva")]		X_Lva,
		[LabeledEnum("X Lvaeq")]	X_Lvaeq,
		[LabeledEnum("X Lvamax")]	X_Lvamax,
		[LabeledEnum("X Lvamin")]	X_Lvamin,
	}

	/// <summary>
	/// Matches OutPutVM55_57TextTypeX_Leq member for member, with only the axis letter changed.
	/// Keep the three Leq layouts in step.
	/// </summary>
	public enum OutPutVM55_57TextTypeY_Leq : int
	{
		[LabeledEnum("Y Lveq")]		Y_Lveq = 0,
		[LabeledEnum("Y Lvmax")]	Y_Lvmax,
		[LabeledEnum("Y Lvmin")]	Y_Lvmin,
		[LabeledEnum("Y LvN1")]		Y_LvN1,
		[LabeledEnum("Y LvN2")]		Y_LvN2,
		[LabeledEnum("Y LvN3")]		Y_LvN3,
		[LabeledEnum("Y LvN4")]		Y_LvN4,
		[LabeledEnum("Y LvN5")]		Y_LvN5,
		[LabeledEnum("Y Lvaeq")]	Y_Lvaeq,
		[LabeledEnum("Y Lvamax")]	Y_Lvamax,
		[LabeledEnum("Y Lvamin")]	Y_Lvamin,
		[LabeledEnum("Y LvaN1")]	Y_LvaN1,
		[LabeledEnum("Y LvaN2")]	Y_LvaN2,
		[LabeledEnum("Y LvaN3")]	Y_LvaN3,
		[LabeledEnum("Y LvaN4")]	Y_LvaN4,
		[LabeledEnum("Y LvaN5")]	Y_LvaN5,
	}

	/// <summary>
	/// Matches OutPutVM55_57TextTypeX_Lv member for member, with only the axis letter changed. Keep
	/// the three Lv layouts in step.
	/// </summary>
	public enum OutPutVM55_57TextTypeY_Lv : int
	{
		[LabeledEnum("Y Lv")]		Y_Lv = 0,
		[LabeledEnum("Y Lveq")]		Y_Lveq,
		[LabeledEnum("Y Lvmax")]	Y_Lvmax,
		[LabeledEnum("Y Lvmin")]	Y_Lvmin,
		[LabeledEnum("Y Lva")]		Y_Lva,
		[LabeledEnum("Y Lvaeq")]	Y_Lvaeq,
		[LabeledEnum("Y Lvamax")]	Y_Lvamax,
		[LabeledEnum("Y Lvamin")]	Y_Lvamin,
	}

	/// <summary>
	/// Matches OutPutVM55_57TextTypeX_Leq member for member, with only the axis letter changed.
	/// Z_LvaN5 is 15, as on the other axes.
	/// </summary>
	public enum OutPutVM55_57TextTypeZ_Leq : int
	{
		[LabeledEnum("Z Lveq")]		Z_Lveq = 0,
		[LabeledEnum("Z Lvmax")]	Z_Lvmax,
		[LabeledEnum("Z Lvmin")]	Z_Lvmin,
		[LabeledEnum("Z LvN1")]		Z_LvN1,
		[LabeledEnum("Z LvN2")]		Z_LvN2,
		[LabeledEnum("Z LvN3")]		Z_LvN3,
		[LabeledEnum("Z LvN4")]		Z_LvN4,
		[LabeledEnum("Z LvN5")]		Z_LvN5,
		[LabeledEnum("Z Lvaeq")]	Z_Lvaeq,
		[LabeledEnum("Z Lvamax")]	Z_Lvamax,
		[LabeledEnum("Z Lvamin")]	Z_Lvamin,
		[LabeledEnum("Z LvaN1")]	Z_LvaN1,
		[LabeledEnum("Z LvaN2")]	Z_LvaN2,
		[LabeledEnum("Z LvaN3")]	Z_LvaN3,
		[LabeledEnum("Z LvaN4")]	Z_LvaN4,
		[LabeledEnum("Z LvaN5")]	Z_LvaN5,
	}

	/// <summary>
	/// Matches OutPutVM55_57TextTypeX_Lv member for member, with only the axis letter changed.
	/// Z_Lvamin is 7, as on the other axes.
	/// </summary>
	public enum OutPutVM55_57TextTypeZ_Lv : int
	{
		[LabeledEnum("Z Lv")]		Z_Lv = 0,
		[LabeledEnum("Z Lveq")]		Z_Lveq,
		[LabeledEnum("Z Lvmax")]	Z_Lvmax,
		[LabeledEnum("Z Lvmin")]	Z_Lvmin,
		[LabeledEnum("Z Lva")]		Z_Lva,
		[LabeledEnum("Z Lvaeq")]	Z_Lvaeq,
		[LabeledEnum("Z Lvamax")]	Z_Lvamax,
		[LabeledEnum("Z Lvamin")]	Z_Lvamin,
	}

	/// <summary>
	/// テキスト出力コード
	/// </summary>
	public enum OutputCode : int
	{
		/// <summary>
		/// SJIS
		/// </summary>
		SJIS,
		/// <summary>
		/// UTF8
		/// </summary>
		UTF8,
	}

	/// <summary>
	/// 出力データ種別
	/// </summary>
	public enum OutputDataType : int
	{
		/// <summary>
		/// 日単位計算値
		/// </summary>
		PrintDailyCalc = 0,
		/// <summary>
		/// 日単位区間平均値
		/// </summary>
		PrintDailyAverage = 1,

		/// <summary>
		/// 期間単位計算値印刷
		/// </summary>
		PrintPeriodCalc = 2,
		/// <summary>
		/// 期間単位区間平均値印刷
		/// </summary>
		PrintPeriodAverage = 3,

		/// <summary>
		/// Excel日単位計算値
		/// </summary>
		ExcelDailyCalc = 4,
		/// <summary>
		/// Excel日単位区間平均値
		/// </summary>
		ExcelDailyAverage = 5,

		/// <summary>
		/// Excel期間単位計算値
		/// </summary>
		ExcelPeriodCalc = 6,
		/// <summary>
		/// Excel期間単位区間平均値
		/// </summary>
		ExcelPeriodAverage = 7,

		/// <summary>
		/// テキスト日単位計算値 
		/// </summary>
		TextDailyCalc = 8,
		/// <summary>
		/// テキスト日単位区間平均値
		/// </summary>
		TextDailyAverage = 9,
		/// <summary>
		/// テキスト期間単位計算値
		/// </summary>
		TextPeriodCalc = 10,
		/// <summary>
		/// テキスト期間単位区間平均値
		/// </summary>
		TextPeriodAverage = 11
	}

	/// <summary>
	/// プリント表示種類
	/// </summary>
	public enum PeriodMode : int
	{
		/// <summary>
		/// 期間
		/// </summary>
		Period = 0,
		/// <summary>
		/// 日
		/// </summary>
		Day = 1,
		/// <summary>
		/// 時間
		/// </summary>
		Hour = 2,
	}

	/// <summary>
	/// 出力モード
	/// </summary>
	public enum PrintMode : int
	{
		/// <summary>
		/// プリント
		/// </summary>
		Print,
		/// <summary>
		/// テキスト
		/// </summary>
		Text,
		/// <summary>
		/// Excel
		/// </summary>
		Excel,
	}

	/// <summary>
	/// 処理種別
	/// </summary>
	public enum ProcessType : int
	{
		/// <summary>
		/// 初回起動
		/// </summary>
		Start = 0,
		
		/// <summary>
		/// 非表示
		/// </summary>
		Hide,
		
		/// <summary>
		/// クローズ
		/// </summary>
		Close,
		
		/// <summary>
		/// 生ファイルリード中
		/// </summary>
		FileRead,
		
		/// <summary>
		/// コンバート中
		/// </summary>
		FileConvert,
		
		/// <summary>
		/// 生Waveリード中
		/// </summary>
		WaveRead,
		
		/// <summary>
		/// file書き込み
		/// </summary>
		FileCopy,
		
		/// <summary>
		/// Wave書き込み
		/// </summary>
		WaveCopy,
		
		/// <summary>
		/// ファイル保存中
		/// </summary>
		FileSave,

		/// <summary>
		/// キャンセル
		/// </summary>
		Cancel,
		
		/// <summary>
		/// プロジェクト読み込み
		/// </summary>
		ProjectLoad,

		/// <summary>
		/// プロジェクトカウント
		/// </summary>
		ProjectCount,

		/// <summary>
		/// プロジェクトtemp
		/// </summary>
		ProjectTmep,
		
		/// <summary>
		/// 処理
		/// </summary>
		ProjectProcces,
		
		/// <summary>
		/// マーカー１
		/// </summary>
		ProjectMarker1,
		
		/// <summary>
		/// マーカー２
		/// </summary>
		ProjectMarker2,
		
		/// <summary>
		/// マーカー３
		/// </summary>
		ProjectMarker3,
		
		/// <summary>
		/// マーカー４
		/// </summary>
		ProjectMarker4,
		
		/// <summary>
		/// ユーザーマーカー
		/// </summary>
		ProjectUserMarker,
		
		/// <summary>
		/// 除外
		/// </summary>
		ProjectInvalid,
		
		/// <summary>
		/// オーバ
		/// </summary>
		ProjectOver,
		
		/// <summary>
		/// アンダ
		/// </summary>
		ProjectUnder,
		
		/// <summary>
		/// サウンド
		/// </summary>
		ProjectSound,
	}

	/// <summary>
	/// レポート出力種別
	/// </summary>
	public enum ReportType : int
	{
		/// <summary>
		/// 期間
		/// </summary>
		Period = 0,
		/// <summary>
		/// 日
		/// </summary>
		Daily = 1,
	}

	/// <summary>
	/// 出力する対象を選択
	/// </summary>
	public enum SelInterOutTarget : int
	{
		/// <summary>
		/// すべて
		/// </summary>
		All = 0,
		/// <summary>
		/// 表示されているもののみ出力
		/// </summary>
		DispOnly = 1
	}

	/// <summary>
	/// リストのソート種別
	/// </summary>
	/// <remarks>
	/// Value is 0, so an unset field sorts by level.
	/// </remarks>
	public enum SortType : int
	{
		/// <summary>
		/// 値の降順
		/// </summary>
		Value,
		/// <summary>
		/// 種類（オクターブ）の昇順
		/// </summary>
		Type,
	}

	/// <summary>
	/// channels
	/// </summary>
	public enum SoundChannel : int
	{
		/// <summary>
		/// なし
		/// </summary>
		Non = 0,
		/// <summary>
		/// Main
		/// </summary>
		Main = 1 << 0,
		/// <summary>
		/// Sub1
		/// </summary>
		Sub1 = 1 << 1,
		/// <summary>
		/// Sub2
		/// </summary>
		Sub2 = 1 << 2,
		/// <summary>
		/// Sub3
		/// </summary>
		Sub3 = 1 << 3,
	}

	/// <summary>
	/// Channel（RT）
	/// </summary>
	public enum SoundChannelRT : int
	{
		/// <summary>
		/// なし
		/// </summary>
		Non = 0,
		/// <summary>
		/// Main
		/// </summary>
		Main = 1 << 0,
		/// <summary>
		/// Sub1
		/// </summary>
		Sub1 = 1 << 1,
		/// <summary>
		/// Sub2
		/// </summary>
		Sub2 = 1 << 2,
		/// <summary>
		/// Sub3
		/// </summary>
		Sub3 = 1 << 3,
		/// <summary>
		/// Band
		/// </summary>
		Band = 1 << 4,
	}

	/// <summary>
	/// SoundGradation43RT repeats these members with the same values, Channel 0 and Calc 1. A cast
	/// between the two keeps its meaning only while both enums keep this order.
	/// </summary>
	public enum SoundGradation : int
	{
		Channel,
		Calc,
	}

	/// <summary>
	/// 残響時間 データグリッド値分け
	/// </summary>
	public enum SoundGradation43RT : int
	{
		/// <summary>
		/// These values have to stay equal to those in SoundGradation for a cast between the two to
		/// pick the same member.
		/// </summary>
		Channel,
		Calc,
	}

	/// <summary>
	/// dB or EU
	/// </summary>
	public enum StoreDataType : int
	{
		/// <summary>
		/// dB
		/// </summary>
		dB = 0,

		/// <summary>
		/// EU
		/// </summary>
		EU = 1
	}

	/// <summary>
	/// ストア読込エラー
	/// </summary>
	/// <remarks>
	/// The order follows the message numbers the handlers show: DataNon S-01 up to VersionError
	/// S-26. DataNon is 0, so it is also the second code of a StoreDataException made with one
	/// code.
	/// </remarks>
	public enum StoreError : int
	{
		/// <summary>
		/// データなし
		/// </summary>
		DataNon,
		/// <summary>
		/// ポーズデータあり（警告）
		/// </summary>
		PauseData,
		/// <summary>
		/// 範囲外
		/// </summary>
		OverArea,
		/// <summary>
		/// NL-42 範囲外
		/// </summary>
		NL42OverArea,
		/// <summary>
		/// DA-40 範囲外
		/// </summary>
		DA40OverArea,
		/// <summary>
		/// LN設定不一致（警告）
		/// </summary>
		LNConfig,
		/// <summary>
		/// LN設定不一致とポーズデータあり（警告2つ）
		/// </summary>
		LNConfigPause,
		/// <summary>
		/// サウンド変換エラー
		/// </summary>
		SoundConv,
		/// <summary>
		/// チェックオフ
		/// </summary>
		CheckOff,
		/// <summary>
		/// ディスク容量不足
		/// </summary>
		DiskFull,
		/// <summary>
		/// ファイルなし
		/// </summary>
		NonFile,
		/// <summary>
		/// 使用中
		/// </summary>
		Busy,
		/// <summary>
		/// レポート対象外
		/// </summary>
		ReportOff,
		/// <summary>
		/// ポーズなし
		/// </summary>
		PauseNon,
		/// <summary>
		/// バージョンエラー
		/// </summary>
		VersionError,
		/// <summary>
		/// 保存エラー
		/// </summary>
		SaveError,
		/// <summary>
		/// キャンセル
		/// </summary>
		Cancel,
		/// <summary>
		/// その他のエラー
		/// </summary>
		Error,
	}

	/// <summary>
	/// 計測モード
	/// </summary>
	/// <remarks>
	/// Lp is 0 and Leq is 1: the report window turns tab index n into the value n, and each store
	/// gives its Lp item before its Leq item. The project file holds the member name.
	/// </remarks>
	public enum StoreMeasurementMode : int
	{
		/// <summary>
		/// Lp
		/// </summary>
		Lp,
		/// <summary>
		/// Leq
		/// </summary>
		Leq,
		/// <summary>
		/// LXS
		/// </summary>
		LXS,
		/// <summary>
		/// Lv
		/// </summary>
		Lv,
		/// <summary>
		/// マニュアル
		/// </summary>
		Manual,
	}

	/// <summary>
	/// 同期処理種別
	/// </summary>
	public enum SyncProcType : int
	{
		/// <summary>
		/// 演算
		/// </summary>
		Calc,
		/// <summary>
		/// 除外範囲解除
		/// </summary>
		InvalidAreaOff,
		/// <summary>
		/// 除外範囲設定
		/// </summary>
		InvalidAreaOn,
		/// <summary>
		/// マーカー解除
		/// </summary>
		MarkerOff,
		/// <summary>
		/// マーカー設定
		/// </summary>
		MarkerOn,
	}

	/// <summary>
	/// 統計エラー
	/// </summary>
	public enum TallyError : int
	{
		/// <summary>
		/// ファイルなし
		/// </summary>
		NotFile,
		/// <summary>
		/// 演算エラー
		/// </summary>
		CalcError,
		/// <summary>
		/// 演算時間超過
		/// </summary>
		CalcTimeOver,
		/// <summary>
		/// キャンセル
		/// </summary>
		Cancel,
	}

	/// <summary>
	/// 統計処理種類
	/// </summary>
	public enum TallyProcessType : int
	{
		/// <summary>
		/// 統計開始
		/// </summary>
		TallyStart,
		/// <summary>
		/// 演算開始
		/// </summary>
		CalcStart,
		/// <summary>
		/// 時間平均開始
		/// </summary>
		HourAveStart,
		/// <summary>
		/// 時間帯開始
		/// </summary>
		TimeZoneStart,
		/// <summary>
		/// 任意区間開始
		/// </summary>
		ArbitrarilyStart,
		/// <summary>
		/// 任意区間終了
		/// </summary>
		ArbitrarilyEnd,
		/// <summary>
		/// 統計終了
		/// </summary>
		TallyEnd,
		/// <summary>
		/// データ表示開始
		/// </summary>
		DataDisplayStart,
		/// <summary>
		/// 進捗
		/// </summary>
		Progress,
		/// <summary>
		/// キャンセル
		/// </summary>
		Cancel,
	}

	/// <summary>
	/// 時間帯補正値の種類（Lden / Ldn）
	/// </summary>
	/// <remarks>
	/// The member name is printed as the label of the value.
	/// </remarks>
	public enum TimeZoneTransmission : int
	{
		/// <summary>
		/// Lden
		/// </summary>
		Lden,
		/// <summary>
		/// Ldn
		/// </summary>
		Ldn,
	}

	/// <summary>
	/// VM-55 Lv / Lva
	/// </summary>
	[System.Flags]
	public enum VM55LvLva : int
	{
		/// <summary>
		/// なし
		/// </summary>
		Non = 0,
		/// <summary>
		/// Lv
		/// </summary>
		Lv = 1 << 0,
		/// <summary>
		/// Lva
		/// </summary>
		Lva = 1 << 1,
	}

	/// <summary>
	/// 振動計の測定チャンネル設定
	/// </summary>
	/// <remarks>
	/// The store header gives the member name, read with Enum.Parse.
	/// </remarks>
	public enum VMChannel : int
	{
		/// <summary>
		/// X
		/// </summary>
		X,
		/// <summary>
		/// Y
		/// </summary>
		Y,
		/// <summary>
		/// Z
		/// </summary>
		Z,
		/// <summary>
		/// XYZ
		/// </summary>
		XYZ,
	}

	/// <summary>
	/// 表示周波数レンジ（VX55RT）
	/// </summary>
	/// <remarks>
	/// The value is the index of the range combo box: Range80Hz is 0 and Range160Hz is 1.
	/// </remarks>
	public enum VX55RTBandRange : int
	{
		/// <summary>
		/// ～80Hz
		/// </summary>
		Range80Hz,
		/// <summary>
		/// ～160Hz
		/// </summary>
		Range160Hz,
	}

	/// <summary>
	/// 有効 / 無効
	/// </summary>
	/// <remarks>
	/// Settings hold the member name and read back only "ON" as ON. Invalid and Valid are other
	/// names for OFF and ON.
	/// </remarks>
	public enum Valid : int
	{
		/// <summary>
		/// 無効
		/// </summary>
		OFF,
		/// <summary>
		/// 有効
		/// </summary>
		ON,
	}

	/// <summary>
	/// 振動チャンネル
	/// </summary>
	/// <remarks>
	/// X, Y and Z are single bits and combine; DispChStr and the display-channel tests read them
	/// bit by bit. All is the three axes together.
	/// </remarks>
	[System.Flags]
	public enum VibrationChannel : int
	{
		/// <summary>
		/// なし
		/// </summary>
		Non = 0,
		/// <summary>
		/// X
		/// </summary>
		X = 1 << 0,
		/// <summary>
		/// Y
		/// </summary>
		Y = 1 << 1,
		/// <summary>
		/// Z
		/// </summary>
		Z = 1 << 2,
		/// <summary>
		/// X, Y, Z
		/// </summary>
		All = X | Y | Z,
		/// <summary>
		/// 合成
		/// </summary>
		Resultant = 1 << 3,
	}

	/// <summary>
	/// 振動レベル表示色の選択
	/// </summary>
	/// <remarks>
	/// The value is the position of the colour scheme in the gradation lists, in the same order
	/// as SoundGradation: Channel 0, Calc 1.
	/// </remarks>
	public enum VibrationGradation : int
	{
		Channel,
		Calc,
	}

	/// <summary>
	/// Yスケールモード
	/// </summary>
	/// <remarks>
	/// Auto is 0 and Manual 1, the order of the items in the scale combo boxes.
	/// </remarks>
	public enum YScaleModeCode : int
	{
		/// <summary>
		/// 自動
		/// </summary>
		Auto,
		/// <summary>
		/// 手動
		/// </summary>
		Manual,
	}
}
