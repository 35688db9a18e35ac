/*
 * Holds the fixed lookup data and small helpers for VX55RT-style vibration analysis. Third-octave
 * band kinds are mapped to a zero-based band position within one axis, for either a range up to 80
 * Hz or up to 160 Hz, and to their X, Y or Z channel. Sparse position-to-label tables give axis
 * tick text for the same positions. GetBandCh and GetOctaveLabel each choose between the 80 Hz and
 * 160 Hz tables by reading the shared configuration singleton, so taking both from one unchanged
 * setting keeps them consistent. AnalysisFunc turns a project graph and an addition kind into a
 * DataKind by choosing which frequency/time attribute pair of the graph's information data goes to
 * Common.GetDataKindIndex, with DataKind.NoData as the fallback.
 */
using System.Collections.Generic;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// Every member is const or static, so an instance carries no state. Members are reached
    /// through the type name, or through the derived AnalysisConstVX57RT, which adds nothing.
    /// </summary>
    public class AnalysisConstVX55RT
    {
        /// <summary>
        /// A public const like this one is copied into calling assemblies at compile time, so
        /// changing the value means rebuilding every assembly that uses it; the same holds for all
        /// the const ids below.
        /// </summary>
        public const int MaxGraphPattern = 75;

        #region グラフ上のマーカー
        /// <summary>
        /// The eighteen marker ids in this region run without gaps from 300 to 317. They must stay
        /// distinct, because code that compares marker ids could not tell apart two kinds that
        /// share a value.
        /// </summary>
        public const int GraphUnderXMarker = 300;
        public const int GraphUnderYMarker = 301;
        public const int GraphUnderZMarker = 302;
        public const int GraphOverXMarker = 303;
        public const int GraphOverYMarker = 304;
        public const int GraphOverZMarker = 305;

        /// <summary>
        /// The numbering runs opposite to the names: GraphMarker4 is 306 and GraphMarker1 is 309.
        /// Any code that derives one of these markers by adding an offset must allow for the
        /// reversed order.
        /// </summary>
        public const int GraphMarker4 = 306;
        public const int GraphMarker3 = 307;
        public const int GraphMarker2 = 308;
        public const int GraphMarker1 = 309;

        public const int GraphPauseMarker = 310;
        public const int GraphUserMarker = 311;
        public const int GraphInvalidArea = 312;
        public const int GraphSoundMarker = 313;
        public const int GraphDummy = 314;
        public const int GraphSelectSymbol = 315;

        public const int GraphCalcRange = 316;
        public const int GraphSelectRange = 317;
        #endregion


        public const int GanttChartSize = 3;


        /// <summary>
        /// Gives each third-octave kind its zero-based band position within one axis, from 1 Hz at
        /// 0 to 160 Hz at 22, so 23 positions in all. The X, Y and Z kinds of a band share one
        /// position, so the number locates a band inside a per-axis list and not inside a combined
        /// list of 69; for example OctThird_12_5_Y maps to 11, the twelfth band. static readonly
        /// fixes only the reference, so the entries can still be changed at run time.
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, int> Octave3_AllListIndex = new Dictionary<DataAdditionKind, int>() { 
            /* 1 Hz */
            { DataAdditionKind.OctThird_1_X,    0 },
            { DataAdditionKind.OctThird_1_Y,    0 },
            { DataAdditionKind.OctThird_1_Z,    0 },
            
            /* 1.25 Hz */
            { DataAdditionKind.OctThird_1_25_X, 1 },
            { DataAdditionKind.OctThird_1_25_Y, 1 },
            { DataAdditionKind.OctThird_1_25_Z, 1 },
            
            /* 1.6 Hz */
            { DataAdditionKind.OctThird_1_6_X,  2 },
            { DataAdditionKind.OctThird_1_6_Y,  2 },
            { DataAdditionKind.OctThird_1_6_Z,  2 },
            
            /* 2 Hz */
            { DataAdditionKind.OctThird_2_X,    3 },
            { DataAdditionKind.OctThird_2_Y,    3 },
            { DataAdditionKind.OctThird_2_Z,    3 },
            
            /* 2.5 Hz */
            { DataAdditionKind.OctThird_2_5_X,  4 },
            { DataAdditionKind.OctThird_2_5_Y,  4 },
            { DataAdditionKind.OctThird_2_5_Z,  4 },
            
            /* 3.15 Hz */
            { DataAdditionKind.OctThird_3_15_X, 5 },
            { DataAdditionKind.OctThird_3_15_Y, 5 },
            { DataAdditionKind.OctThird_3_15_Z, 5 },
            
            /* 4 Hz */
            { DataAdditionKind.OctThird_4_X,    6 },
            { DataAdditionKind.OctThird_4_Y,    6 },
            { DataAdditionKind.OctThird_4_Z,    6 },
            
            /* 5 Hz */
            { DataAdditionKind.OctThird_5_X,    7 },
            { DataAdditionKind.OctThird_5_Y,    7 },
            { DataAdditionKind.OctThird_5_Z,    7 },
            
            /* 6.3 Hz */
            { DataAdditionKind.OctThird_6_3_X,  8 },
            { DataAdditionKind.OctThird_6_3_Y,  8 },
            { DataAdditionKind.OctThird_6_3_Z,  8 },
            
            /* 8 Hz */
            { DataAdditionKind.OctThird_8_X,    9 },
            { DataAdditionKind.OctThird_8_Y,    9 },
            { DataAdditionKind.OctThird_8_Z,    9 },
            
            /* 10 Hz */
            { DataAdditionKind.OctThird_10_X,   10 },
            { DataAdditionKind.OctThird_10_Y,   10 },
            { DataAdditionKind.OctThird_10_Z,   10 },
            
            /* 12.5 Hz */
            { DataAdditionKind.OctThird_12_5_X, 11 },
            { DataAdditionKind.OctThird_12_5_Y, 11 },
            { DataAdditionKind.OctThird_12_5_Z, 11 },
            
            /* 16 Hz */
            { DataAdditionKind.OctThird_16_X,   12 },
            { DataAdditionKind.OctThird_16_Y,   12 },
            { DataAdditionKind.OctThird_16_Z,   12 },
            
            /* 20 Hz */
            { DataAdditionKind.OctThird_20_X,   13 },
            { DataAdditionKind.OctThird_20_Y,   13 },
            { DataAdditionKind.OctThird_20_Z,   13 },
            
            /* 25 Hz */
            { DataAdditionKind.OctThird_25_X,   14 },
            { DataAdditionKind.OctThird_25_Y,   14 },
            { DataAdditionKind.OctThird_25_Z,   14 },
            
            /* 31.5 Hz */
            { DataAdditionKind.OctThird_31_5_X, 15 },
            { DataAdditionKind.OctThird_31_5_Y, 15 },
            { DataAdditionKind.OctThird_31_5_Z, 15 },

            /* 40 Hz */
            { DataAdditionKind.OctThird_40_X,   16 },
            { DataAdditionKind.OctThird_40_Y,   16 },
            { DataAdditionKind.OctThird_40_Z,   16 },

            /* 50 Hz */
            { DataAdditionKind.OctThird_50_X,   17 },
            { DataAdditionKind.OctThird_50_Y,   17 },
            { DataAdditionKind.OctThird_50_Z,   17 },

            /* 63 Hz */
            { DataAdditionKind.OctThird_63_X,   18 },
            { DataAdditionKind.OctThird_63_Y,   18 },
            { DataAdditionKind.OctThird_63_Z,   18 },

            /* 80 Hz */
            { DataAdditionKind.OctThird_80_X,   19 },
            { DataAdditionKind.OctThird_80_Y,   19 },
            { DataAdditionKind.OctThird_80_Z,   19 },

            /* 100 Hz */
            { DataAdditionKind.OctThird_100_X,   20 },
            { DataAdditionKind.OctThird_100_Y,   20 },
            { DataAdditionKind.OctThird_100_Z,   20 },

            /* 125 Hz */
            { DataAdditionKind.OctThird_125_X,   21 },
            { DataAdditionKind.OctThird_125_Y,   21 },
            { DataAdditionKind.OctThird_125_Z,   21 },

            /* 160 Hz */
            { DataAdditionKind.OctThird_160_X,   22 },
            { DataAdditionKind.OctThird_160_Y,   22 },
            { DataAdditionKind.OctThird_160_Z,   22 },
        };


        /// <summary>
        /// Uses the same positions as Octave3_AllListIndex but stops at 80 Hz, position 19, giving
        /// 20 positions per axis and 60 entries. The 100, 125 and 160 Hz kinds are not keys: the
        /// indexer throws KeyNotFoundException for them, while TryGetValue returns false. A band's
        /// position is the same in both tables, so either index addresses the same slot among the
        /// first 20 of a per-axis list.
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, int> Octave3_80HzListIndex = new Dictionary<DataAdditionKind, int>() { 
            /* 1 Hz */
            { DataAdditionKind.OctThird_1_X,    0 },
            { DataAdditionKind.OctThird_1_Y,    0 },
            { DataAdditionKind.OctThird_1_Z,    0 },
            
            /* 1.25 Hz */
            { DataAdditionKind.OctThird_1_25_X, 1 },
            { DataAdditionKind.OctThird_1_25_Y, 1 },
            { DataAdditionKind.OctThird_1_25_Z, 1 },
            
            /* 1.6 Hz */
            { DataAdditionKind.OctThird_1_6_X,  2 },
            { DataAdditionKind.OctThird_1_6_Y,  2 },
            { DataAdditionKind.OctThird_1_6_Z,  2 },
            
            /* 2 Hz */
            { DataAdditionKind.OctThird_2_X,    3 },
            { DataAdditionKind.OctThird_2_Y,    3 },
            { DataAdditionKind.OctThird_2_Z,    3 },
            
            /* 2.5 Hz */
            { DataAdditionKind.OctThird_2_5_X,  4 },
            { DataAdditionKind.OctThird_2_5_Y,  4 },
            { DataAdditionKind.OctThird_2_5_Z,  4 },
            
            /* 3.15 Hz */
            { DataAdditionKind.OctThird_3_15_X, 5 },
            { DataAdditionKind.OctThird_3_15_Y, 5 },
            { DataAdditionKind.OctThird_3_15_Z, 5 },
            
            /* 4 Hz */
            { DataAdditionKind.OctThird_4_X,    6 },
            { DataAdditionKind.OctThird_4_Y,    6 },
            { DataAdditionKind.OctThird_4_Z,    6 },
            
            /* 5 Hz */
            { DataAdditionKind.OctThird_5_X,    7 },
            { DataAdditionKind.OctThird_5_Y,    7 },
            { DataAdditionKind.OctThird_5_Z,    7 },
            
            /* 6.3 Hz */
            { DataAdditionKind.OctThird_6_3_X,  8 },
            { DataAdditionKind.OctThird_6_3_Y,  8 },
            { DataAdditionKind.OctThird_6_3_Z,  8 },
            
            /* 8 Hz */
            { DataAdditionKind.OctThird_8_X,    9 },
            { DataAdditionKind.OctThird_8_Y,    9 },
            { DataAdditionKind.OctThird_8_Z,    9 },
            
            /* 10 Hz */
            { DataAdditionKind.OctThird_10_X,   10 },
            { DataAdditionKind.OctThird_10_Y,   10 },
            { DataAdditionKind.OctThird_10_Z,   10 },
            
            /* 12.5 Hz */
            { DataAdditionKind.OctThird_12_5_X, 11 },
            { DataAdditionKind.OctThird_12_5_Y, 11 },
            { DataAdditionKind.OctThird_12_5_Z, 11 },
            
            /* 16 Hz */
            { DataAdditionKind.OctThird_16_X,   12 },
            { DataAdditionKind.OctThird_16_Y,   12 },
            { DataAdditionKind.OctThird_16_Z,   12 },
            
            /* 20 Hz */
            { DataAdditionKind.OctThird_20_X,   13 },
            { DataAdditionKind.OctThird_20_Y,   13 },
            { DataAdditionKind.OctThird_20_Z,   13 },
            
            /* 25 Hz */
            { DataAdditionKind.OctThird_25_X,   14 },
            { DataAdditionKind.OctThird_25_Y,   14 },
            { DataAdditionKind.OctThird_25_Z,   14 },
            
            /* 31.5 Hz */
            { DataAdditionKind.OctThird_31_5_X, 15 },
            { DataAdditionKind.OctThird_31_5_Y, 15 },
            { DataAdditionKind.OctThird_31_5_Z, 15 },

            /* 40 Hz */
            { DataAdditionKind.OctThird_40_X,   16 },
            { DataAdditionKind.OctThird_40_Y,   16 },
            { DataAdditionKind.OctThird_40_Z,   16 },

            /* 50 Hz */
            { DataAdditionKind.OctThird_50_X,   17 },
            { DataAdditionKind.OctThird_50_Y,   17 },
            { DataAdditionKind.OctThird_50_Z,   17 },

            /* 63 Hz */
            { DataAdditionKind.OctThird_63_X,   18 },
            { DataAdditionKind.OctThird_63_Y,   18 },
            { DataAdditionKind.OctThird_63_Z,   18 },

            /* 80 Hz */
            { DataAdditionKind.OctThird_80_X,   19 },
            { DataAdditionKind.OctThird_80_Y,   19 },
            { DataAdditionKind.OctThird_80_Z,   19 },
        };

        /// <summary>
        /// Maps the three Lva kinds and the three Lv kinds to the OctaveX/Y/Z_Lva and _Lv
        /// constants, which gives 0, 1 and 2, then 4, 5 and 6; no entry uses 3. The initializer can
        /// use those constants even though they are declared further down, because const values are
        /// fixed at compile time. A static readonly field used the same way would still hold its
        /// default value when this initializer runs.
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, int> LvLvaListIndex = new Dictionary<DataAdditionKind, int>() { 
            /* Lva */
            { DataAdditionKind.Lvax,    OctaveX_Lva },
            { DataAdditionKind.Lvay,    OctaveY_Lva },
            { DataAdditionKind.Lvaz,    OctaveZ_Lva },

            /* Lv */
            { DataAdditionKind.Lvx,     OctaveX_Lv },
            { DataAdditionKind.Lvy,     OctaveY_Lv },
            { DataAdditionKind.Lvz,     OctaveZ_Lv },
        };

        /// <summary>
        /// Assigns each third-octave kind from 1 Hz to 80 Hz its measurement axis: 20 per axis, 60
        /// in total. Its key set is exactly that of Octave3_80HzListIndex, so ContainsKey returns
        /// false for the 100, 125 and 160 Hz kinds.
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, VibrationChannel>  Band80Ch = new Dictionary<DataAdditionKind, VibrationChannel> {
            { DataAdditionKind.OctThird_1_X,     VibrationChannel.X },
            { DataAdditionKind.OctThird_1_25_X,  VibrationChannel.X },
            { DataAdditionKind.OctThird_1_6_X,   VibrationChannel.X },
            { DataAdditionKind.OctThird_2_X ,    VibrationChannel.X },
            { DataAdditionKind.OctThird_2_5_X,   VibrationChannel.X },
            { DataAdditionKind.OctThird_3_15_X,  VibrationChannel.X },
            { DataAdditionKind.OctThird_4_X,     VibrationChannel.X },
            { DataAdditionKind.OctThird_5_X,     VibrationChannel.X },
            { DataAdditionKind.OctThird_6_3_X,   VibrationChannel.X },
            { DataAdditionKind.OctThird_8_X,     VibrationChannel.X },
            { DataAdditionKind.OctThird_10_X,    VibrationChannel.X },
            { DataAdditionKind.OctThird_12_5_X,  VibrationChannel.X },
            { DataAdditionKind.OctThird_16_X,    VibrationChannel.X},
            { DataAdditionKind.OctThird_20_X,    VibrationChannel.X },
            { DataAdditionKind.OctThird_25_X,    VibrationChannel.X },
            { DataAdditionKind.OctThird_31_5_X,  VibrationChannel.X },
            { DataAdditionKind.OctThird_40_X,    VibrationChannel.X },
            { DataAdditionKind.OctThird_50_X,    VibrationChannel.X },
            { DataAdditionKind.OctThird_63_X,    VibrationChannel.X },
            { DataAdditionKind.OctThird_80_X,    VibrationChannel.X },

            { DataAdditionKind.OctThird_1_Y,     VibrationChannel.Y },
            { DataAdditionKind.OctThird_1_25_Y,  VibrationChannel.Y },
            { DataAdditionKind.OctThird_1_6_Y,   VibrationChannel.Y },
            { DataAdditionKind.OctThird_2_Y ,    VibrationChannel.Y },
            { DataAdditionKind.OctThird_2_5_Y,   VibrationChannel.Y },
            { DataAdditionKind.OctThird_3_15_Y,  VibrationChannel.Y },
            { DataAdditionKind.OctThird_4_Y,     VibrationChannel.Y },
            { DataAdditionKind.OctThird_5_Y,     VibrationChannel.Y },
            { DataAdditionKind.OctThird_6_3_Y,   VibrationChannel.Y },
            { DataAdditionKind.OctThird_8_Y,     VibrationChannel.Y },
            { DataAdditionKind.OctThird_10_Y,    VibrationChannel.Y },
            { DataAdditionKind.OctThird_12_5_Y,  VibrationChannel.Y },
            { DataAdditionKind.OctThird_16_Y,    VibrationChannel.Y},
            { DataAdditionKind.OctThird_20_Y,    VibrationChannel.Y },
            { DataAdditionKind.OctThird_25_Y,    VibrationChannel.Y },
            { DataAdditionKind.OctThird_31_5_Y,  VibrationChannel.Y },
            { DataAdditionKind.OctThird_40_Y,    VibrationChannel.Y },
            { DataAdditionKind.OctThird_50_Y,    VibrationChannel.Y },
            { DataAdditionKind.OctThird_63_Y,    VibrationChannel.Y },
            { DataAdditionKind.OctThird_80_Y,    VibrationChannel.Y },

            { DataAdditionKind.OctThird_1_Z,     VibrationChannel.Z },
            { DataAdditionKind.OctThird_1_25_Z,  VibrationChannel.Z },
            { DataAdditionKind.OctThird_1_6_Z,   VibrationChannel.Z },
            { DataAdditionKind.OctThird_2_Z ,    VibrationChannel.Z },
            { DataAdditionKind.OctThird_2_5_Z,   VibrationChannel.Z },
            { DataAdditionKind.OctThird_3_15_Z,  VibrationChannel.Z },
            { DataAdditionKind.OctThird_4_Z,     VibrationChannel.Z },
            { DataAdditionKind.OctThird_5_Z,     VibrationChannel.Z },
            { DataAdditionKind.OctThird_6_3_Z,   VibrationChannel.Z },
            { DataAdditionKind.OctThird_8_Z,     VibrationChannel.Z },
            { DataAdditionKind.OctThird_10_Z,    VibrationChannel.Z },
            { DataAdditionKind.OctThird_12_5_Z,  VibrationChannel.Z },
            { DataAdditionKind.OctThird_16_Z,    VibrationChannel.Z},
            { DataAdditionKind.OctThird_20_Z,    VibrationChannel.Z },
            { DataAdditionKind.OctThird_25_Z,    VibrationChannel.Z },
            { DataAdditionKind.OctThird_31_5_Z,  VibrationChannel.Z },
            { DataAdditionKind.OctThird_40_Z,    VibrationChannel.Z },
            { DataAdditionKind.OctThird_50_Z,    VibrationChannel.Z },
            { DataAdditionKind.OctThird_63_Z,    VibrationChannel.Z },
            { DataAdditionKind.OctThird_80_Z,    VibrationChannel.Z },
        };

        /// <summary>
        /// Holds the same entries as Band80Ch plus the 100, 125 and 160 Hz kinds for each axis: 23
        /// per axis, 69 in total. Its key set matches Octave3_AllListIndex.
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, VibrationChannel>  Band160Ch = new Dictionary<DataAdditionKind, VibrationChannel> {
            { DataAdditionKind.OctThird_1_X,     VibrationChannel.X },
            { DataAdditionKind.OctThird_1_25_X,  VibrationChannel.X },
            { DataAdditionKind.OctThird_1_6_X,   VibrationChannel.X },
            { DataAdditionKind.OctThird_2_X ,    VibrationChannel.X },
            { DataAdditionKind.OctThird_2_5_X,   VibrationChannel.X },
            { DataAdditionKind.OctThird_3_15_X,  VibrationChannel.X },
            { DataAdditionKind.OctThird_4_X,     VibrationChannel.X },
            { DataAdditionKind.OctThird_5_X,     VibrationChannel.X },
            { DataAdditionKind.OctThird_6_3_X,   VibrationChannel.X },
            { DataAdditionKind.OctThird_8_X,     VibrationChannel.X },
            { DataAdditionKind.OctThird_10_X,    VibrationChannel.X },
            { DataAdditionKind.OctThird_12_5_X,  VibrationChannel.X },
            { DataAdditionKind.OctThird_16_X,    VibrationChannel.X},
            { DataAdditionKind.OctThird_20_X,    VibrationChannel.X },
            { DataAdditionKind.OctThird_25_X,    VibrationChannel.X },
            { DataAdditionKind.OctThird_31_5_X,  VibrationChannel.X },
            { DataAdditionKind.OctThird_40_X,    VibrationChannel.X },
            { DataAdditionKind.OctThird_50_X,    VibrationChannel.X },
            { DataAdditionKind.OctThird_63_X,    VibrationChannel.X },
            { DataAdditionKind.OctThird_80_X,    VibrationChannel.X },
            { DataAdditionKind.OctThird_100_X,   VibrationChannel.X },
            { DataAdditionKind.OctThird_125_X,   VibrationChannel.X },
            { DataAdditionKind.OctThird_160_X,   VibrationChannel.X},

            { DataAdditionKind.OctThird_1_Y,     VibrationChannel.Y },
            { DataAdditionKind.OctThird_1_25_Y,  VibrationChannel.Y },
            { DataAdditionKind.OctThird_1_6_Y,   VibrationChannel.Y },
            { DataAdditionKind.OctThird_2_Y ,    VibrationChannel.Y },
            { DataAdditionKind.OctThird_2_5_Y,   VibrationChannel.Y },
            { DataAdditionKind.OctThird_3_15_Y,  VibrationChannel.Y },
            { DataAdditionKind.OctThird_4_Y,     VibrationChannel.Y },
            { DataAdditionKind.OctThird_5_Y,     VibrationChannel.Y },
            { DataAdditionKind.OctThird_6_3_Y,   VibrationChannel.Y },
            { DataAdditionKind.OctThird_8_Y,     VibrationChannel.Y },
            { DataAdditionKind.OctThird_10_Y,    VibrationChannel.Y },
            { DataAdditionKind.OctThird_12_5_Y,  VibrationChannel.Y },
            { DataAdditionKind.OctThird_16_Y,    VibrationChannel.Y},
            { DataAdditionKind.OctThird_20_Y,    VibrationChannel.Y },
            { DataAdditionKind.OctThird_25_Y,    VibrationChannel.Y },
            { DataAdditionKind.OctThird_31_5_Y,  VibrationChannel.Y },
            { DataAdditionKind.OctThird_40_Y,    VibrationChannel.Y },
            { DataAdditionKind.OctThird_50_Y,    VibrationChannel.Y },
            { DataAdditionKind.OctThird_63_Y,    VibrationChannel.Y },
            { DataAdditionKind.OctThird_80_Y,    VibrationChannel.Y },
            { DataAdditionKind.OctThird_100_Y,   VibrationChannel.Y },
            { DataAdditionKind.OctThird_125_Y,   VibrationChannel.Y },
            { DataAdditionKind.OctThird_160_Y,   VibrationChannel.Y },

            { DataAdditionKind.OctThird_1_Z,     VibrationChannel.Z },
            { DataAdditionKind.OctThird_1_25_Z,  VibrationChannel.Z },
            { DataAdditionKind.OctThird_1_6_Z,   VibrationChannel.Z },
            { DataAdditionKind.OctThird_2_Z ,    VibrationChannel.Z },
            { DataAdditionKind.OctThird_2_5_Z,   VibrationChannel.Z },
            { DataAdditionKind.OctThird_3_15_Z,  VibrationChannel.Z },
            { DataAdditionKind.OctThird_4_Z,     VibrationChannel.Z },
            { DataAdditionKind.OctThird_5_Z,     VibrationChannel.Z },
            { DataAdditionKind.OctThird_6_3_Z,   VibrationChannel.Z },
            { DataAdditionKind.OctThird_8_Z,     VibrationChannel.Z },
            { DataAdditionKind.OctThird_10_Z,    VibrationChannel.Z },
            { DataAdditionKind.OctThird_12_5_Z,  VibrationChannel.Z },
            { DataAdditionKind.OctThird_16_Z,    VibrationChannel.Z},
            { DataAdditionKind.OctThird_20_Z,    VibrationChannel.Z },
            { DataAdditionKind.OctThird_25_Z,    VibrationChannel.Z },
            { DataAdditionKind.OctThird_31_5_Z,  VibrationChannel.Z },
            { DataAdditionKind.OctThird_40_Z,    VibrationChannel.Z },
            { DataAdditionKind.OctThird_50_Z,    VibrationChannel.Z },
            { DataAdditionKind.OctThird_63_Z,    VibrationChannel.Z },
            { DataAdditionKind.OctThird_80_Z,    VibrationChannel.Z },
            { DataAdditionKind.OctThird_100_Z,   VibrationChannel.Z },
            { DataAdditionKind.OctThird_125_Z,   VibrationChannel.Z },
            { DataAdditionKind.OctThird_160_Z,   VibrationChannel.Z },
        };


        /// <summary>
        /// Sparse tick labels keyed by the band positions of Octave3_80HzListIndex. Position 5 is
        /// the 3.15 Hz band, 10 the 10 Hz band, 15 the 31.5 Hz band and 19 the 80 Hz band, so every
        /// fifth band and the last band get a label, and only the last label carries the unit.
        /// Positions without a key have no label, and the indexer throws for them.
        /// </summary>
        public static readonly Dictionary<int, string> OctaveLabel80Hz = new Dictionary<int, string>()
        {
            { 0, "1"},
            { 5, "3.15"},
            { 10, "10"},
            { 15, "31.5"},
            { 19, "80Hz"},         
        };

        /// <summary>
        /// Tick labels for the 160 Hz range, keyed by Octave3_AllListIndex positions. Position 6 is
        /// the 4 Hz band, 12 the 16 Hz band, 18 the 63 Hz band and 22 the 160 Hz band: every sixth
        /// band counting from 1 Hz at 0, plus the last band, which alone carries the unit.
        /// </summary>
        public static readonly Dictionary<int, string> OctaveLabel160Hz = new Dictionary<int, string>()
        {
            { 0, "1"},
            { 6, "4"},
            { 12, "16"},
            { 18, "63"},
            { 22, "160Hz"},         
        };

        /// <summary>
        /// These are the values stored in LvLvaListIndex: Lva for X, Y and Z at 0 to 2, and Lv at 4
        /// to 6, leaving 3 unassigned between the two groups in this file.
        /// </summary>
        public const int OctaveX_Lva = 0;
        public const int OctaveY_Lva = 1;
        public const int OctaveZ_Lva = 2;
        public const int OctaveX_Lv = 4;
        public const int OctaveY_Lv = 5;
        public const int OctaveZ_Lv = 6;
        
        /// <summary>
        /// OctaveAllMin is one below the lowest Lva/Lv position above, which is 0, and OctaveAllMax
        /// is one above the highest, which is 6.
        /// </summary>
        public const int OctaveAllMin = -1;
        public const int OctaveAllMax = 7;


        /// <summary>
        /// Reads the configured band range on every call. Only Range160Hz selects Band160Ch; any
        /// other value falls back to Band80Ch. The shared static dictionary itself is returned, not
        /// a copy, so adding or removing entries through the result changes the table for every
        /// caller.
        /// </summary>
        public static Dictionary<DataAdditionKind, VibrationChannel> GetBandCh()
        {
            Dictionary<DataAdditionKind, VibrationChannel> band_ch = Band80Ch;
            if(AS60Config.Instance().AnalysisConfig.VX55RTBandRange == VX55RTBandRange.Range160Hz)
            {
                band_ch = Band160Ch;
            }
            return band_ch;
        }

        /// <summary>
        /// Applies the same configuration test as GetBandCh, so if the setting does not change
        /// between the two calls, the labels match the band set: 80 Hz labels with the 60-entry
        /// table, 160 Hz labels with the 69-entry table. The shared dictionary is returned, not a
        /// copy.
        /// </summary>
        public static Dictionary<int, string> GetOctaveLabel()
        {
            Dictionary<int, string> label = OctaveLabel80Hz;
            if (AS60Config.Instance().AnalysisConfig.VX55RTBandRange == VX55RTBandRange.Range160Hz)
            {
                label = OctaveLabel160Hz;
            }
            return label;
        }
    }


    /// <summary>
    /// Adds no members. It exposes every constant, table and static method of AnalysisConstVX55RT
    /// under this name, including GetBandCh and GetOctaveLabel, which still decide from
    /// VX55RTBandRange.
    /// </summary>
    public class AnalysisConstVX57RT : AnalysisConstVX55RT
    {
    }

    public class StringAdapterAnalysis
    {
        /// <summary>
        /// 解析グラフ名の文字列を求める
        /// </summary>
        /// <param name="index">解析パターンや解析対象設定のlistBox_Item</param>
        /// <returns>解析グラフ名（例：グラフ30）</returns>
        public static string GraphIndexToGraphName(int index)
        {
            // Turns the zero-based list index into a one-based number appended to the localized
            // graph prefix; index 0 gives the prefix followed by 1. There is no range check, so
            // index -1 puts 0 in the name, and lower indexes give negative numbers.
            return Properties.Resources.StringAdapter_Graph + (index + 1);
        }
    }

    /// <summary>
    /// Static selectors that decide which frequency/time attribute pair of a graph's information
    /// data describes a data kind. The Lp variants call the two-argument Common.GetDataKindIndex,
    /// and the Leq variants also pass the machine name and display kind to the four-argument
    /// overload. The 43RT variants add the Sub1 to Sub3 and POA sources and the split between RT1
    /// and RT2 band kinds.
    /// </summary>
    public class AnalysisFunc
    {
        /// <summary>
        /// Main and Sub map straight to their own attribute pairs, whatever the machine. Every
        /// other kind uses the band pair for NX42RT, NX62RT and SXA1RT, and the main attribute pair
        /// for NA28; any other machine reaches the break and returns DataKind.NoData.
        /// project[graphIndex] is evaluated again for each property read, so graphIndex must be
        /// valid for the project and the indexer must return the same graph each time.
        /// </summary>
        public static DataKind GetDataKindIndexLp(AS60ConversionProject project, int graphIndex, DataAdditionKind kind)
        { 
            switch (kind)
            { 
                case DataAdditionKind.Main:
                    return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.AttributeFreq, project[graphIndex].Data.InformationData.AttributeTime);
                case DataAdditionKind.Sub:
                    return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.Sub_Frequency, project[graphIndex].Data.InformationData.Sub_Time);
                default:
                    // The machine type matters only here, for kinds other than Main and Sub. For
                    // example, a band kind on an NA28 graph is described by AttributeFreq and
                    // AttributeTime, the same pair as Main.
                    if (project[graphIndex].Data.InformationData.MachineName == MachineType.NX42RT ||
                        project[graphIndex].Data.InformationData.MachineName == MachineType.NX62RT)
                    {
                        return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.Band_Frequency, project[graphIndex].Data.InformationData.Band_Time);
                    }
                    else if (project[graphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                    {  
                        return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.Band_Frequency, project[graphIndex].Data.InformationData.Band_Time);
                    }
                    else if (project[graphIndex].Data.InformationData.MachineName == MachineType.NA28)
                    {
                        return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.AttributeFreq, project[graphIndex].Data.InformationData.AttributeTime);
                    }

                    // Machine types not tested above leave the switch here and fall through to the
                    // NoData return.
                    break;
            }

            return DataKind.NoData;
        }

        /// <summary>
        /// For each kind and machine this picks the same attribute pairs as GetDataKindIndexLp, but
        /// it also passes the machine name and display kind, so the four-argument overload can let
        /// the result depend on them. Kinds other than Main and Sub on machines other than NX42RT,
        /// NX62RT, SXA1RT and NA28 give NoData.
        /// </summary>
        public static DataKind GetDataKindIndexLeq(AS60ConversionProject project, int graphIndex, DataDisplayKind dataDisplayKind, DataAdditionKind kind)
        {
            switch (kind)
            {
                case DataAdditionKind.Main:
                    return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.MachineName,
                                                 project[graphIndex].Data.InformationData.AttributeFreq,
                                                 project[graphIndex].Data.InformationData.AttributeTime,
                                                 dataDisplayKind);
                case DataAdditionKind.Sub:
                    return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.MachineName,
                                             project[graphIndex].Data.InformationData.Sub_Frequency,
                                             project[graphIndex].Data.InformationData.Sub_Time,
                                             dataDisplayKind);
                default:
                    if (project[graphIndex].Data.InformationData.MachineName == MachineType.NX42RT ||
                        project[graphIndex].Data.InformationData.MachineName == MachineType.NX62RT)
                    {
                        return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.MachineName,
                                                  project[graphIndex].Data.InformationData.Band_Frequency,
                                                  project[graphIndex].Data.InformationData.Band_Time,
                                                  dataDisplayKind);
                    }
                    else if (project[graphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                    {
                        return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.MachineName,
                                                  project[graphIndex].Data.InformationData.Band_Frequency,
                                                  project[graphIndex].Data.InformationData.Band_Time,
                                                  dataDisplayKind);
                    }
                    else if (project[graphIndex].Data.InformationData.MachineName == MachineType.NA28)
                    {
                        return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.MachineName,
                                                  project[graphIndex].Data.InformationData.AttributeFreq,
                                                  project[graphIndex].Data.InformationData.AttributeTime,
                                                  dataDisplayKind);
                    }
                    break;
            }

            return DataKind.NoData;
        }

        /// <summary>
        /// Main, Sub1, Sub2 and Sub3 each have their own attribute pair, and POA uses the band
        /// pair, all without checking the machine. For every other kind, including plain Sub, which
        /// has no case here, the machine must pass Common.IsNX43RT63RT. An RT1 kind then pairs
        /// Band_Frequency with Band_Time, and an RT2 kind pairs Band_Frequency with Band2_Time, so
        /// the two RT groups share the frequency attribute but not the time attribute.
        /// </summary>
        public static DataKind GetDataKindIndexLp43RT(AS60ConversionProject project, int graphIndex, DataAdditionKind kind)
        {
            switch (kind)
            {
                case DataAdditionKind.Main:
                    return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.AttributeFreqMain, project[graphIndex].Data.InformationData.AttributeTimeMain);
                
                case DataAdditionKind.Sub1:
                    return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.AttributeFreqSub1, project[graphIndex].Data.InformationData.AttributeTimeSub1);

                case DataAdditionKind.Sub2:
                    return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.AttributeFreqSub2, project[graphIndex].Data.InformationData.AttributeTimeSub2);

                case DataAdditionKind.Sub3:
                     return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.AttributeFreqSub3, project[graphIndex].Data.InformationData.AttributeTimeSub3);

                case DataAdditionKind.POA:
                     return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.Band_Frequency, project[graphIndex].Data.InformationData.Band_Time);

                default:
                    if (Common.IsNX43RT63RT(project[graphIndex].Data.InformationData.MachineName))
                    {
                        if (Common.IsRT1(kind))
                        {
                            return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.Band_Frequency, project[graphIndex].Data.InformationData.Band_Time);
                        }
                        else if(Common.IsRT2(kind)){
                            return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.Band_Frequency, project[graphIndex].Data.InformationData.Band2_Time);
                        }
                    }
                    else
                    {
                        // A machine that fails IsNX43RT63RT returns NoData here directly,
                        // whichever kind was asked for.
                        return DataKind.NoData;
                    }
                    // On an NX43RT/63RT machine, a kind that is neither RT1 nor RT2 breaks out
                    // here and also ends as NoData.
                    break;
            }

            return DataKind.NoData;
        }

        /// <summary>
        /// Mirrors GetDataKindIndexLp43RT case for case, adding the machine name and display kind
        /// to each call. The same two routes end in NoData: a machine that fails IsNX43RT63RT, and
        /// a default kind on a passing machine that is neither RT1 nor RT2.
        /// </summary>
        public static DataKind GetDataKindIndexLeq43RT(AS60ConversionProject project, int graphIndex, DataDisplayKind dataDisplayKind, DataAdditionKind kind)
        {
            switch (kind)
            {
                case DataAdditionKind.Main:
                    return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.MachineName,
                                                project[graphIndex].Data.InformationData.AttributeFreqMain,
                                                project[graphIndex].Data.InformationData.AttributeTimeMain,
                                                dataDisplayKind);
                
                case DataAdditionKind.Sub1:
                    return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.MachineName,
                                                project[graphIndex].Data.InformationData.AttributeFreqSub1,
                                                project[graphIndex].Data.InformationData.AttributeTimeSub1,
                                                dataDisplayKind);

                case DataAdditionKind.Sub2:
                    return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.MachineName,
                                               project[graphIndex].Data.InformationData.AttributeFreqSub2,
                                               project[graphIndex].Data.InformationData.AttributeTimeSub2,
                                               dataDisplayKind);

                case DataAdditionKind.Sub3:
                     return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.MachineName,
                                               project[graphIndex].Data.InformationData.AttributeFreqSub3,
                                               project[graphIndex].Data.InformationData.AttributeTimeSub3,
                                               dataDisplayKind);
                case DataAdditionKind.POA:
                     return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.MachineName,
                                               project[graphIndex].Data.InformationData.Band_Frequency,
                                               project[graphIndex].Data.InformationData.Band_Time,
                                               dataDisplayKind);

                default:
                    if (Common.IsNX43RT63RT(project[graphIndex].Data.InformationData.MachineName))
                    {
                        if (Common.IsRT1(kind))
                        {
                            return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.MachineName,
                                                                      project[graphIndex].Data.InformationData.Band_Frequency,
                                                                      project[graphIndex].Data.InformationData.Band_Time,
                                                                      dataDisplayKind);
                        }
                        else if (Common.IsRT2(kind))
                        {
                            // RT2 kinds differ from RT1 only in taking Band2_Time; the frequency
                            // attribute is still Band_Frequency.
                            return Common.GetDataKindIndex(project[graphIndex].Data.InformationData.MachineName,
                                                                     project[graphIndex].Data.InformationData.Band_Frequency,
                                                                     project[graphIndex].Data.InformationData.Band2_Time,
                                                                     dataDisplayKind);
                 
                        }
                    }
                    else
                    {
                        return DataKind.NoData;
                    }
                    break;
            }

            return DataKind.NoData;
        }
    }

    /// <summary>
    /// キーと値が逆のKeyValuePair クラスが欲しい
    /// </summary>
    public class KeyValuePairValueString
    {
        /// <summary>
        /// Both fields are set only in the constructor and are read through get-only properties, so
        /// an instance never changes after it is created.
        /// </summary>
        private int _Key;
        private string _Value;
        public KeyValuePairValueString(int key, string value)
        {
            _Key = key;
            _Value = value;
        }
        public int Key
        {
            get { return _Key; }
        }
        public string Value
        {
            get { return _Value; }
        }

        /// <summary>
        /// Returns Value rather than Key, so any list that shows its items through ToString
        /// displays the text, while the integer stays available through Key. A null value makes
        /// this return null.
        /// </summary>
        public override string ToString()
        {
            return _Value;
        }
    }
}
