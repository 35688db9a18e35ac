/*
 * Holds one shared set of drawing colors for graphs, markers, cursors, selection areas and octave
 * displays, and hands them out through read-only properties of the single ColorInfo object that
 * Instance() returns. The private constructor builds the two color-list objects, and every other
 * color comes from a field initializer. Inside the class, only ChgOverWriteColor changes a color
 * after construction. Array properties return the stored arrays themselves, so several properties
 * share one array and an element written through any of them is seen by all callers. The file also
 * defines DataKindKey, a pair of kind values, and DataKindMatch, which compares and hashes such
 * pairs so they can serve as keys in hashed collections.
 */
using System.Collections.Generic;
using System.Drawing;
using Drameza.ELVERIX.AS60.Analysis;

namespace Drameza.ELVERIX.AS60
{
	/// <summary>
	/// グラフ等で使用される色
	/// </summary>
	public class ColorInfo
	{
		#region プライベート変数
		/// <summary>
		/// Both list objects are created once in the private constructor and never replaced, so the
		/// properties that expose them always return the same instances for the life of the shared
		/// object.
		/// </summary>
		private ValueColorList _ValueColorList = null;
		private MeasMarkerColorList _MeasMarkerColorList = null;
		/// <summary>
		/// Colors built with three components through Color.FromArgb get full alpha, so these
		/// marker and area colors are drawn opaque. Only the fields wrapped in a two-argument
		/// FromArgb call below are translucent.
		/// </summary>
		private Color _UserMarkerColor = Color.FromArgb(201, 150, 32);
		private Color _PauseMarkerColor = Color.FromArgb(67, 37, 17);
		private Color _OverAreaColor = Color.FromArgb(230, 0, 18);
		private Color _UnderAreaColor = Color.FromArgb(0, 0, 139);
		/// <summary>
		/// Passing an alpha and an existing Color keeps that color's RGB and replaces its alpha.
		/// Here the alpha is 130 of 255, so whatever lies under an invalid area stays partly
		/// visible.
		/// </summary>
		private Color _InvalidAreaColor = Color.FromArgb(130, Color.LightGray);
		private Color _SoundAreaColor = Color.Green;
		private Color _CursorColor = Color.Blue;
		/// <summary>
		/// Graph selections use alpha 90 and overview selections use alpha 40, so both overlays let
		/// the plotted data show through. The overview overlay is the fainter of the two.
		/// </summary>
		private Color _GraphSelectColor = Color.FromArgb(90, Color.Red);
		private Color _OverviewSelectColor = Color.FromArgb(40, Color.Blue);
		/// <summary>
		/// Two-element array whose order matters. Element 0 starts as red at alpha 200 and element
		/// 1 as blue at alpha 180. ChgOverWriteColor swaps these assignments in place, and because
		/// OverWriteColor returns this same array, the swap reaches every caller that holds it.
		/// </summary>
		private Color[] _OverWriteColor = new Color[] { Color.FromArgb(200, Color.Red)
			, Color.FromArgb(180, Color.Blue) };
		/// <summary>
		/// The octave colors below are all opaque. _OctSub1Color has the same RGB values as
		/// _OctSubColor, and _OctSub2Color matches _OctPOAColor. They are still separate fields, so
		/// changing one initializer does not change its twin.
		/// </summary>
		private Color _OctCursorColor = Color.Red;			// oct用
		private Color _OctMainColor = Color.FromArgb(0, 24, 255);			// oct用
		private Color _OctSubColor = Color.FromArgb(207, 0, 159);		// oct用
		private Color _OctPOAColor = Color.FromArgb(0, 168, 0);		// oct用
		private Color _OctPOAColor43 = Color.FromArgb(207, 160, 159);	// oct用
		/// <summary>
		/// Opaque defaults returned unchanged by Oct1DefaultColor, Oct3DefaultColor and
		/// Oct3CenterColor.
		/// </summary>
		private Color _Oct1DefaultColor = Color.FromArgb(46, 70, 209);
		private Color _Oct3DefaultColor = Color.FromArgb(0, 239, 239);
		private Color _Oct3CenterColor = Color.FromArgb(0, 152, 239);
		/// <summary>
		/// Defaults for the first and second comparison views. Their values equal the sub and POA
		/// colors above but are kept as separate fields.
		/// </summary>
		private Color _OctSub1Color = Color.FromArgb(207,0,159);	// oct用(連続比較A)
		private Color _OctSub2Color = Color.FromArgb(0,168,0);		// oct用(連続比較B)
		private Color _OctSub3Color = Color.FromArgb(255,127,80);	// oct用
		private Color _OctRT1Color = Color.Red;						// oct用
		private Color _OctRT2Color = Color.Blue;					// oct用
		/// <summary>
		/// Each of the four gradation arrays holds 44 entries. Every entry wraps a packed integer
		/// color in a FromArgb call that sets alpha to 180, so the alpha byte of the inner value
		/// never matters. In this array each packed value is 2 more than the one before it. Code
		/// that indexes these arrays with a band or row number has to stay below 44.
		/// </summary>
		private Color[] _Gradation_Daidai = new Color[]{ Color.FromArgb(180, Color.FromArgb(16089600))
                                                        , Color.FromArgb(180, Color.FromArgb(16089602))
                                                        , Color.FromArgb(180, Color.FromArgb(16089604))
                                                        , Color.FromArgb(180, Color.FromArgb(16089606))
                                                        , Color.FromArgb(180, Color.FromArgb(16089608))
                                                        , Color.FromArgb(180, Color.FromArgb(16089610))
                                                        , Color.FromArgb(180, Color.FromArgb(16089612))
                                                        , Color.FromArgb(180, Color.FromArgb(16089614))
                                                        , Color.FromArgb(180, Color.FromArgb(16089616))
                                                        , Color.FromArgb(180, Color.FromArgb(16089618))
                                                        , Color.FromArgb(180, Color.FromArgb(16089620))
                                                        , Color.FromArgb(180, Color.FromArgb(16089622))
                                                        , Color.FromArgb(180, Color.FromArgb(16089624))
                                                        , Color.FromArgb(180, Color.FromArgb(16089626))
                                                        , Color.FromArgb(180, Color.FromArgb(16089628))
                                                        , Color.FromArgb(180, Color.FromArgb(16089630))
                                                        , Color.FromArgb(180, Color.FromArgb(16089632))
                                                        , Color.FromArgb(180, Color.FromArgb(16089634))
                                                        , Color.FromArgb(180, Color.FromArgb(16089636))
                                                        , Color.FromArgb(180, Color.FromArgb(16089638))
                                                        , Color.FromArgb(180, Color.FromArgb(16089640))
                                                        , Color.FromArgb(180, Color.FromArgb(16089642))
                                                        , Color.FromArgb(180, Color.FromArgb(16089644))
                                                        , Color.FromArgb(180, Color.FromArgb(16089646))
                                                        , Color.FromArgb(180, Color.FromArgb(16089648))
                                                        , Color.FromArgb(180, Color.FromArgb(16089650))
                                                        , Color.FromArgb(180, Color.FromArgb(16089652))
                                                        , Color.FromArgb(180, Color.FromArgb(16089654))
                                                        , Color.FromArgb(180, Color.FromArgb(16089656))
                                                        , Color.FromArgb(180, Color.FromArgb(16089658))
                                                        , Color.FromArgb(180, Color.FromArgb(16089660))
                                                        , Color.FromArgb(180, Color.FromArgb(16089662))
                                                        , Color.FromArgb(180, Color.FromArgb(16089664))
                                                        , Color.FromArgb(180, Color.FromArgb(16089666))
                                                        , Color.FromArgb(180, Color.FromArgb(16089668))
                                                        , Color.FromArgb(180, Color.FromArgb(16089670))
                                                        , Color.FromArgb(180, Color.FromArgb(16089672))
                                                        , Color.FromArgb(180, Color.FromArgb(16089674))
                                                        , Color.FromArgb(180, Color.FromArgb(16089676))
                                                        , Color.FromArgb(180, Color.FromArgb(16089678))
                                                        , Color.FromArgb(180, Color.FromArgb(16089680))
                                                        , Color.FromArgb(180, Color.FromArgb(16089682))
                                                        , Color.FromArgb(180, Color.FromArgb(16089684))
                                                        , Color.FromArgb(180, Color.FromArgb(16089686))};
		/// <summary>
		/// Same layout as the array above: 44 entries at alpha 180, with each packed value 2 more
		/// than the one before it. Color_HikakuB_RT1 returns this exact array.
		/// </summary>
		private Color[] _Gradation_Red = new Color[]{ Color.FromArgb(180, Color.FromArgb(16711680))
                                                        , Color.FromArgb(180, Color.FromArgb(16711682))
                                                        , Color.FromArgb(180, Color.FromArgb(16711684))
                                                        , Color.FromArgb(180, Color.FromArgb(16711686))
                                                        , Color.FromArgb(180, Color.FromArgb(16711688))
                                                        , Color.FromArgb(180, Color.FromArgb(16711690))
                                                        , Color.FromArgb(180, Color.FromArgb(16711692))
                                                        , Color.FromArgb(180, Color.FromArgb(16711694))
                                                        , Color.FromArgb(180, Color.FromArgb(16711696))
                                                        , Color.FromArgb(180, Color.FromArgb(16711698))
                                                        , Color.FromArgb(180, Color.FromArgb(16711700))
                                                        , Color.FromArgb(180, Color.FromArgb(16711702))
                                                        , Color.FromArgb(180, Color.FromArgb(16711704))
                                                        , Color.FromArgb(180, Color.FromArgb(16711706))
                                                        , Color.FromArgb(180, Color.FromArgb(16711708))
                                                        , Color.FromArgb(180, Color.FromArgb(16711710))
                                                        , Color.FromArgb(180, Color.FromArgb(16711712))
                                                        , Color.FromArgb(180, Color.FromArgb(16711714))
                                                        , Color.FromArgb(180, Color.FromArgb(16711716))
                                                        , Color.FromArgb(180, Color.FromArgb(16711718))
                                                        , Color.FromArgb(180, Color.FromArgb(16711720))
                                                        , Color.FromArgb(180, Color.FromArgb(16711722))
                                                        , Color.FromArgb(180, Color.FromArgb(16711724))
                                                        , Color.FromArgb(180, Color.FromArgb(16711726))
                                                        , Color.FromArgb(180, Color.FromArgb(16711728))
                                                        , Color.FromArgb(180, Color.FromArgb(16711730))
                                                        , Color.FromArgb(180, Color.FromArgb(16711732))
                                                        , Color.FromArgb(180, Color.FromArgb(16711734))
                                                        , Color.FromArgb(180, Color.FromArgb(16711736))
                                                        , Color.FromArgb(180, Color.FromArgb(16711738))
                                                        , Color.FromArgb(180, Color.FromArgb(16711740))
                                                        , Color.FromArgb(180, Color.FromArgb(16711742))
                                                        , Color.FromArgb(180, Color.FromArgb(16711744))
                                                        , Color.FromArgb(180, Color.FromArgb(16711746))
                                                        , Color.FromArgb(180, Color.FromArgb(16711748))
                                                        , Color.FromArgb(180, Color.FromArgb(16711750))
                                                        , Color.FromArgb(180, Color.FromArgb(16711752))
                                                        , Color.FromArgb(180, Color.FromArgb(16711754))
                                                        , Color.FromArgb(180, Color.FromArgb(16711756))
                                                        , Color.FromArgb(180, Color.FromArgb(16711758))
                                                        , Color.FromArgb(180, Color.FromArgb(16711760))
                                                        , Color.FromArgb(180, Color.FromArgb(16711762))
                                                        , Color.FromArgb(180, Color.FromArgb(16711764))
                                                        , Color.FromArgb(180, Color.FromArgb(16711766))};
		/// <summary>
		/// 44 entries at alpha 180, with each packed value 512 more than the one before it.
		/// Color_Main_RT1 and Color_HikakuA_RT1 both return this one array, so writing an element
		/// through either property changes what the other returns.
		/// </summary>
		private Color[] _Gradation_Blue = new Color[]{ Color.FromArgb(180, Color.FromArgb(255))
                                                        , Color.FromArgb(180, Color.FromArgb(767))
                                                        , Color.FromArgb(180, Color.FromArgb(1279))
                                                        , Color.FromArgb(180, Color.FromArgb(1791))
                                                        , Color.FromArgb(180, Color.FromArgb(2303))
                                                        , Color.FromArgb(180, Color.FromArgb(2815))
                                                        , Color.FromArgb(180, Color.FromArgb(3327))
                                                        , Color.FromArgb(180, Color.FromArgb(3839))
                                                        , Color.FromArgb(180, Color.FromArgb(4351))
                                                        , Color.FromArgb(180, Color.FromArgb(4863))
                                                        , Color.FromArgb(180, Color.FromArgb(5375))
                                                        , Color.FromArgb(180, Color.FromArgb(5887))
                                                        , Color.FromArgb(180, Color.FromArgb(6399))
                                                        , Color.FromArgb(180, Color.FromArgb(6911))
                                                        , Color.FromArgb(180, Color.FromArgb(7423))
                                                        , Color.FromArgb(180, Color.FromArgb(7935))
                                                        , Color.FromArgb(180, Color.FromArgb(8447))
                                                        , Color.FromArgb(180, Color.FromArgb(8959))
                                                        , Color.FromArgb(180, Color.FromArgb(9471))
                                                        , Color.FromArgb(180, Color.FromArgb(9983))
                                                        , Color.FromArgb(180, Color.FromArgb(10495))
                                                        , Color.FromArgb(180, Color.FromArgb(11007))
                                                        , Color.FromArgb(180, Color.FromArgb(11519))
                                                        , Color.FromArgb(180, Color.FromArgb(12031))
                                                        , Color.FromArgb(180, Color.FromArgb(12543))
                                                        , Color.FromArgb(180, Color.FromArgb(13055))
                                                        , Color.FromArgb(180, Color.FromArgb(13567))
                                                        , Color.FromArgb(180, Color.FromArgb(14079))
                                                        , Color.FromArgb(180, Color.FromArgb(14591))
                                                        , Color.FromArgb(180, Color.FromArgb(15103))
                                                        , Color.FromArgb(180, Color.FromArgb(15615))
                                                        , Color.FromArgb(180, Color.FromArgb(16127))
                                                        , Color.FromArgb(180, Color.FromArgb(16639))
                                                        , Color.FromArgb(180, Color.FromArgb(17151))
                                                        , Color.FromArgb(180, Color.FromArgb(17663))
                                                        , Color.FromArgb(180, Color.FromArgb(18175))
                                                        , Color.FromArgb(180, Color.FromArgb(18687))
                                                        , Color.FromArgb(180, Color.FromArgb(19199))
                                                        , Color.FromArgb(180, Color.FromArgb(19711))
                                                        , Color.FromArgb(180, Color.FromArgb(20223))
                                                        , Color.FromArgb(180, Color.FromArgb(20735))
                                                        , Color.FromArgb(180, Color.FromArgb(21247))
                                                        , Color.FromArgb(180, Color.FromArgb(21759))
                                                        , Color.FromArgb(180, Color.FromArgb(22271))};
		/// <summary>
		/// 44 entries at alpha 180, with each packed value 131072 more than the one before it.
		/// Color_Main_RT2 and Color_HikakuA_RT2 both return this one array, so writing an element
		/// through either property changes what the other returns.
		/// </summary>
		private Color[] _Gradation_Mizu = new Color[]{ Color.FromArgb(180, Color.FromArgb(54527))
                                                        , Color.FromArgb(180, Color.FromArgb(185599))
                                                        , Color.FromArgb(180, Color.FromArgb(316671))
                                                        , Color.FromArgb(180, Color.FromArgb(447743))
                                                        , Color.FromArgb(180, Color.FromArgb(578815))
                                                        , Color.FromArgb(180, Color.FromArgb(709887))
                                                        , Color.FromArgb(180, Color.FromArgb(840959))
                                                        , Color.FromArgb(180, Color.FromArgb(972031))
                                                        , Color.FromArgb(180, Color.FromArgb(1103103))
                                                        , Color.FromArgb(180, Color.FromArgb(1234175))
                                                        , Color.FromArgb(180, Color.FromArgb(1365247))
                                                        , Color.FromArgb(180, Color.FromArgb(1496319))
                                                        , Color.FromArgb(180, Color.FromArgb(1627391))
                                                        , Color.FromArgb(180, Color.FromArgb(1758463))
                                                        , Color.FromArgb(180, Color.FromArgb(1889535))
                                                        , Color.FromArgb(180, Color.FromArgb(2020607))
                                                        , Color.FromArgb(180, Color.FromArgb(2151679))
                                                        , Color.FromArgb(180, Color.FromArgb(2282751))
                                                        , Color.FromArgb(180, Color.FromArgb(2413823))
                                                        , Color.FromArgb(180, Color.FromArgb(2544895))
                                                        , Color.FromArgb(180, Color.FromArgb(2675967))
                                                        , Color.FromArgb(180, Color.FromArgb(2807039))
                                                        , Color.FromArgb(180, Color.FromArgb(2938111))
                                                        , Color.FromArgb(180, Color.FromArgb(3069183))
                                                        , Color.FromArgb(180, Color.FromArgb(3200255))
                                                        , Color.FromArgb(180, Color.FromArgb(3331327))
                                                        , Color.FromArgb(180, Color.FromArgb(3462399))
                                                        , Color.FromArgb(180, Color.FromArgb(3593471))
                                                        , Color.FromArgb(180, Color.FromArgb(3724543))
                                                        , Color.FromArgb(180, Color.FromArgb(3855615))
                                                        , Color.FromArgb(180, Color.FromArgb(3986687))
                                                        , Color.FromArgb(180, Color.FromArgb(4117759))
                                                        , Color.FromArgb(180, Color.FromArgb(4248831))
                                                        , Color.FromArgb(180, Color.FromArgb(4379903))
                                                        , Color.FromArgb(180, Color.FromArgb(4510975))
                                                        , Color.FromArgb(180, Color.FromArgb(4642047))
                                                        , Color.FromArgb(180, Color.FromArgb(4773119))
                                                        , Color.FromArgb(180, Color.FromArgb(4904191))
                                                        , Color.FromArgb(180, Color.FromArgb(5035263))
                                                        , Color.FromArgb(180, Color.FromArgb(5166335))
                                                        , Color.FromArgb(180, Color.FromArgb(5297407))
                                                        , Color.FromArgb(180, Color.FromArgb(5428479))
                                                        , Color.FromArgb(180, Color.FromArgb(5559551))
                                                        , Color.FromArgb(180, Color.FromArgb(5690623))};

		/// <summary>
		/// The static initializer creates the shared object when the type is first used. Instance()
		/// therefore normally returns it without building anything.
		/// </summary>
		private static ColorInfo _Instance = new ColorInfo();

		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		private ColorInfo()
		{
			// Only these two members need construction work. Every other field already holds its
			// value from its initializer before this body runs.
			_ValueColorList = new ValueColorList();
			_MeasMarkerColorList = new MeasMarkerColorList();
		}
		#endregion

		#region Instance
		/// <summary>
		/// オブジェクト取得
		/// </summary>
		/// <returns></returns>
		public static ColorInfo Instance()
		{
			// Builds a new object only if the static field is null. After that, every call returns
			// the same object, so all callers see the same colors and the same arrays.
			if (_Instance == null)
			{
				_Instance = new ColorInfo();
			}
			return _Instance;
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// グラフの表示色リストを返却します
		/// </summary>
		public ValueColorList ValueColorList
		{
			// Returns the list built in the constructor. There is no setter, so callers can use
			// the list but cannot swap it for another one.
			get { return _ValueColorList; }
		}

		/// <summary>
		/// MeasMarker表示用色リストを取得します
		/// </summary>
		public MeasMarkerColorList MeasMarkerColorList
		{
			get { return _MeasMarkerColorList; }
		}

		/// <summary>
		/// ユーザロマーカ表示色
		/// </summary>
		public Color UserMarkerColor
		{
			// This and the following single-color properties return copies of Color values.
			// Changing a returned value never affects the stored field.
			get { return _UserMarkerColor; }
		}

		/// <summary>
		/// ポーズロマーカ表示色
		/// </summary>
		public Color PauseMarkerColor
		{
			get { return _PauseMarkerColor; }
		}

		/// <summary>
		/// レベルエリアオーバー色
		/// </summary>
		public Color OverAreaColor
		{
			get { return _OverAreaColor; }
		}

		/// <summary>
		/// レベルエリアアンダー色
		/// </summary>
		public Color UnderAreaColor
		{
			get { return _UnderAreaColor; }
		}

		/// <summary>
		/// レベルエリア無効色
		/// </summary>
		public Color InvalidAreaColor
		{
			// Returns the translucent light gray set up in the field initializer, so areas drawn
			// in it do not hide what lies underneath.
			get { return _InvalidAreaColor; }
		}

		/// <summary>
		/// 音再生エリアの色
		/// </summary>
		public Color SoundAreaColor
		{
			get { return _SoundAreaColor; }
		}

		/// <summary>
		/// カーソル表示色
		/// </summary>
		public Color CursorColor
		{
			get { return _CursorColor; }
		}

		/// <summary>
		/// グラフ選択色
		/// </summary>
		public Color GraphSelectColor
		{
			// Returns the red selection overlay at alpha 90, which is less see-through than the
			// alpha-40 blue that OverviewSelectColor returns.
			get { return _GraphSelectColor; }
		}

		/// <summary>
		/// 概観の選択色
		/// </summary>
		public Color OverviewSelectColor
		{
			get { return _OverviewSelectColor; }
		}

		/// <summary>
		/// Octカーソル色
		/// </summary>
		public Color OctCursorColor
		{
			get { return _OctCursorColor; }
		}

		/// <summary>
		/// Oct主色
		/// </summary>
		public Color OctMainColor
		{
			get { return _OctMainColor; }
		}

		/// <summary>
		/// Octサブ色
		/// </summary>
		public Color OctSubColor
		{
			get { return _OctSubColor; }
		}

		/// <summary>
		/// POA色
		/// </summary>
		public Color OctPOAColor
		{
			get { return _OctPOAColor; }
		}

		/// <summary>
		/// Returns a pink-toned opaque color. It is held separately from OctPOAColor, which returns
		/// green.
		/// </summary>
		public Color OctPOAColor43
		{
			get{ return _OctPOAColor43; }
		}
		
		/// <summary>
		/// 補助色１
		/// </summary>
		public Color OctSub1Color
		{
			// Returns the opaque color of the first comparison view. Its RGB matches OctSubColor.
			get { return _OctSub1Color; }
		}

		/// <summary>
		/// 補助色２
		/// </summary>
		public Color OctSub2Color
		{
			// Returns the opaque color of the second comparison view. Its RGB matches OctPOAColor.
			get { return _OctSub2Color; }
		}

		/// <summary>
		/// 比較範囲
		/// </summary>
		public Color OctSub3Color
		{
			get { return _OctSub3Color; }
		}

		/// <summary>
		/// MRTA
		/// </summary>
		public Color OctRT1Color
		{
			get { return _OctRT1Color; }
		}

		/// <summary>
		/// MRTB
		/// </summary>
		public Color OctRT2Color
		{
			get { return _OctRT2Color; }
		}

		/// <summary>
		/// Octの主色の範囲データの複数の色
		/// 3Dのオクターブバンドは今までより青More
		/// </summary>
		public Color[] Color_Main_RT1
		{
			// Returns the stored array itself, not a copy. An element assignment by the caller
			// therefore changes the shared gradation for every later reader, including readers of
			// Color_HikakuA_RT1.
			get { return _Gradation_Blue; }
		}

		/// <summary>
		/// Octの主色の範囲データの複数の色
		/// 3Dのオクターブバンドは今までより青More
		/// </summary>
		public Color[] Color_Main_RT2
		{
			// Returns the array whose packed values step by 131072, the same array that
			// Color_HikakuA_RT2 returns.
			get { return _Gradation_Mizu; }
		}

		/// <summary>
		/// 連続比較Aの範囲データのRT1側の色
		/// 3Dのオクターブバンドは今までの青Moreと同じもの
		/// </summary>
		public Color[] Color_HikakuA_RT1
		{
			// Returns the same array as Color_Main_RT1, so the main data and comparison A share
			// their RT1-side gradation.
			get { return _Gradation_Blue; }
		}

		/// <summary>
		/// 連続比較Aの範囲データのRT2側の色
		/// 3Dのオクターブバンドは今までの赤Moreと同じもの
		/// </summary>
		public Color[] Color_HikakuA_RT2
		{
			// Returns the same array as Color_Main_RT2, so the main data and comparison A share
			// their RT2-side gradation.
			get { return _Gradation_Mizu; }
		}

		/// <summary>
		/// 連続比較Bの範囲データのRT1側の色
		/// 3Dのオクターブバンドは今までの黄色Moreと同じもの
		/// </summary>
		public Color[] Color_HikakuB_RT1
		{
			// Returns the array whose packed values step by 2 and start at 16711680. No other
			// property returns this array.
			get { return _Gradation_Red; }
		}

		/// <summary>
		/// 連続比較Bの範囲データのRT2側の色
		/// 3Dのオクターブバンドは今までの紫Moreと同じもの
		/// </summary>
		public Color[] Color_HikakuB_RT2
		{
			// Returns the array whose packed values step by 2 and start at 16089600. No other
			// property returns this array.
			get { return _Gradation_Daidai; }
		}

		/// <summary>
		/// Oct1の色
		/// </summary>
		public Color Oct1DefaultColor
		{
			get { return _Oct1DefaultColor; }
		}

		/// <summary>
		/// Oct3の色
		/// </summary>
		public Color Oct3DefaultColor
		{
			get { return _Oct3DefaultColor; }
		}

		/// <summary>
		/// Oct3の中央色
		/// </summary>
		public Color Oct3CenterColor
		{
			get { return _Oct3CenterColor; }
		}

		/// <summary>
		/// ロード画面の上書手法に関する色リスト(取得)
		/// </summary>
		public Color[] OverWriteColor
		{
			// Returns the live two-element array. Its contents depend on whether ChgOverWriteColor
			// has run, so read the elements after any call to it.
			get { return _OverWriteColor; }
		}
		#endregion

		#region パブリックメソッド
		/// <summary>
		/// ロード画面の上書手法に関する色リスト(変更)
		/// </summary>
		public void ChgOverWriteColor()
		{
			// Overwrites both elements in place rather than replacing the array, so references
			// that callers already hold see the new order. For example, element 0 goes from red at
			// alpha 200 to blue at alpha 180. Calling this again gives the same result, and no
			// member of this class restores the first order.
			_OverWriteColor[0] = Color.FromArgb(180, Color.Blue);
			_OverWriteColor[1] = Color.FromArgb(200, Color.Red);
		}
		#endregion
	}
	/// <summary>
	/// Value type pairing a DataKind with a DataAdditionKind. Two keys are equal under
	/// DataKindMatch only when both members match.
	/// </summary>
	public struct DataKindKey
	{
		public DataKind _kind;
		public DataAdditionKind _addition;
		/// <summary>
		/// Builds a key from its two parts without calling a constructor. The two parts are only
		/// stored, and no other checking is done.
		/// </summary>
		public static DataKindKey MakeKey(DataKind kind, DataAdditionKind addition)
		{
			// The local struct stays unassigned until both fields are set. C# accepts returning it
			// only because every field is assigned first.
			DataKindKey key;
			key._kind = kind;
			key._addition = addition;
			return key;
		}
	}
	/// <summary>
	/// Comparer to pass to a hashed collection such as Dictionary or HashSet so that DataKindKey
	/// lookups compare the two members directly.
	/// </summary>
	public class DataKindMatch : IEqualityComparer<DataKindKey>
	{
		public bool Equals(DataKindKey lhs, DataKindKey rhs)
		{
			// Both members must match. For instance, keys with the same kind but different
			// additions are different entries.
			return lhs._kind == rhs._kind && lhs._addition == rhs._addition;
		}

		public int GetHashCode(DataKindKey key)
		{
			// Multiplies the kind's integer value by 1024 and adds the addition's. For example,
			// kind 2 with addition 3 hashes to 2051. Pairs whose addition value lies in 0 to 1023
			// get distinct hashes. Other pairs may share a hash, and Equals still tells them
			// apart.
			return (int)key._kind * 1024 + (int)key._addition;
		}
	}
}
