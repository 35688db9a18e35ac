/*
 * Builds the text labels used for list rows and output headings from a measurement kind (DataKind)
 * paired with an addition kind (DataAdditionKind) that names a main/sub slot, a POA entry, an
 * Ly/Ly2 selector or a frequency band. One private table maps POA and every band value to
 * frequency text, and each method ends by looking the addition kind up there, so an addition kind
 * that none of the earlier branches catch and that has no entry throws KeyNotFoundException. The
 * RT list overloads put "RT1 " or "RT2 " in front of the band text using Common.IsRT1/IsRT2, and
 * they return an empty string for anything they don't recognise instead of throwing. The output
 * methods join StringAdapter.DataKindString2 text with the slot or POA text in parentheses.
 * DataKindToListStr with a mode checks the kind against NX42MainKind and SXA1RTMainKind to decide
 * whether a Main label also shows the kind name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 全てのデータ種類を扱う文字列操作クラス（リスト表示、出力等）
    /// </summary>
    public class StringAdapterDataKind
    {
        /// <summary>
        /// Maps POA and each band addition kind (octave, third-octave, X/Y/Z axis third-octave,
        /// RT1/RT2 octave and third-octave) to display text with its unit. Many keys share one
        /// text: Oct_1, OctThird_1, RT1_Oct1_1 and RT2_Oct3_1 all map to "1 Hz", so the text cannot
        /// be turned back into a key. Axis entries put the axis letter first, so OctThird_2_5_Y
        /// gives "Y 2.5 Hz". The collection initializer calls Add, so a duplicated key would fail
        /// type initialization. Main, Sub, Sub1 to Sub3, Ly and Ly2 have no entry.
        /// </summary>
        private static readonly Dictionary<DataAdditionKind, string> _BandFreq = new Dictionary<DataAdditionKind, string>
        {
            {DataAdditionKind.POA        , "P.O.A"    },
            {DataAdditionKind.Oct_0_5    , "0.5 Hz"   },
            {DataAdditionKind.Oct_1      , "1 Hz"     },
            {DataAdditionKind.Oct_2      , "2 Hz"     },
            {DataAdditionKind.Oct_4      , "4 Hz"     },
            {DataAdditionKind.Oct_8      , "8 Hz"     },
            {DataAdditionKind.Oct_16     , "16 Hz"    },
            {DataAdditionKind.Oct_31_5   , "31.5 Hz"  },
            {DataAdditionKind.Oct_63     , "63 Hz"    },
            {DataAdditionKind.Oct_125    , "125 Hz"   },
            {DataAdditionKind.Oct_250    , "250 Hz"   },
            {DataAdditionKind.Oct_500    , "500 Hz"   },
            {DataAdditionKind.Oct_1k     , "1 kHz"    },
            {DataAdditionKind.Oct_2k     , "2 kHz"    },
            {DataAdditionKind.Oct_4k     , "4 kHz"    },
            {DataAdditionKind.Oct_8k     , "8 kHz"    },
            {DataAdditionKind.Oct_16k    , "16 kHz"   },

            {DataAdditionKind.OctThird_0_4,"0.4 Hz"},

            {DataAdditionKind.OctThird_0_5,"0.5 Hz"},

            {DataAdditionKind.OctThird_0_63,"0.63 Hz"},

            {DataAdditionKind.OctThird_0_8,"0.8 Hz"},
            {DataAdditionKind.OctThird_1,"1 Hz"},
            {DataAdditionKind.OctThird_1_25,"1.25 Hz"},
            {DataAdditionKind.OctThird_1_6,"1.6 Hz"},
            {DataAdditionKind.OctThird_2,"2 Hz"},
            {DataAdditionKind.OctThird_2_5,"2.5 Hz"},
            {DataAdditionKind.OctThird_3_15,"3.15 Hz"},
            {DataAdditionKind.OctThird_4,"4 Hz"},
            {DataAdditionKind.OctThird_5,"5 Hz"},
            {DataAdditionKind.OctThird_6_3,"6.3 Hz"},
            {DataAdditionKind.OctThird_8,"8 Hz"},
            {DataAdditionKind.OctThird_10,"10 Hz"},
            {DataAdditionKind.OctThird_12_5,"12.5 Hz"},
            {DataAdditionKind.OctThird_16,"16 Hz"},
            {DataAdditionKind.OctThird_20,"20 Hz"},
            {DataAdditionKind.OctThird_25,"25 Hz"},
            {DataAdditionKind.OctThird_31_5,"31.5 Hz"},
            {DataAdditionKind.OctThird_40,"40 Hz"},
            {DataAdditionKind.OctThird_50,"50 Hz"},
            {DataAdditionKind.OctThird_63,"63 Hz"},
            {DataAdditionKind.OctThird_80,"80 Hz"},
            {DataAdditionKind.OctThird_100,"100 Hz"},
            {DataAdditionKind.OctThird_125,"125 Hz"},
            {DataAdditionKind.OctThird_160,"160 Hz"},
            {DataAdditionKind.OctThird_200,"200 Hz"},
            {DataAdditionKind.OctThird_250,"250 Hz"},
            {DataAdditionKind.OctThird_315,"315 Hz"},
            {DataAdditionKind.OctThird_400,"400 Hz"},
            {DataAdditionKind.OctThird_500,"500 Hz"},
            {DataAdditionKind.OctThird_630,"630 Hz"},
            {DataAdditionKind.OctThird_800,"800 Hz"},
            {DataAdditionKind.OctThird_1k,"1 kHz"},
            {DataAdditionKind.OctThird_1_25k,"1.25 kHz"},
            {DataAdditionKind.OctThird_1_6k,"1.6 kHz"},
            {DataAdditionKind.OctThird_2k,"2 kHz"},
            {DataAdditionKind.OctThird_2_5k,"2.5 kHz"},
            {DataAdditionKind.OctThird_3_15k,"3.15 kHz"},
            {DataAdditionKind.OctThird_4k,"4 kHz"},
            {DataAdditionKind.OctThird_5k,"5 kHz"},
            {DataAdditionKind.OctThird_6_3k,"6.3 kHz"},
            {DataAdditionKind.OctThird_8k,"8 kHz"},
            {DataAdditionKind.OctThird_10k,"10 kHz"},
            {DataAdditionKind.OctThird_12_5k,"12.5 kHz"},
            {DataAdditionKind.OctThird_16k,"16 kHz"},
            {DataAdditionKind.OctThird_20k,"20 kHz"},
            {DataAdditionKind.OctThird_1_X,"X 1 Hz"},
            {DataAdditionKind.OctThird_1_Y,"Y 1 Hz"},
            {DataAdditionKind.OctThird_1_Z,"Z 1 Hz"},
            {DataAdditionKind.OctThird_1_25_X,"X 1.25 Hz"},
            {DataAdditionKind.OctThird_1_25_Y,"Y 1.25 Hz"},
            {DataAdditionKind.OctThird_1_25_Z,"Z 1.25 Hz"},
            {DataAdditionKind.OctThird_1_6_X,"X 1.6 Hz"},
            {DataAdditionKind.OctThird_1_6_Y,"Y 1.6 Hz"},
            {DataAdditionKind.OctThird_1_6_Z,"Z 1.6 Hz"},
            {DataAdditionKind.OctThird_2_X,"X 2 Hz"},
            {DataAdditionKind.OctThird_2_Y,"Y 2 Hz"},
            {DataAdditionKind.OctThird_2_Z,"Z 2 Hz"},
            {DataAdditionKind.OctThird_2_5_X,"X 2.5 Hz"},
            {DataAdditionKind.OctThird_2_5_Y,"Y 2.5 Hz"},
            {DataAdditionKind.OctThird_2_5_Z,"Z 2.5 Hz"},
            {DataAdditionKind.OctThird_3_15_X,"X 3.15 Hz"},
            {DataAdditionKind.OctThird_3_15_Y,"Y 3.15 Hz"},
            {DataAdditionKind.OctThird_3_15_Z,"Z 3.15 Hz"},
            {DataAdditionKind.OctThird_4_X,"X 4 Hz"},
            {DataAdditionKind.OctThird_4_Y,"Y 4 Hz"},
            {DataAdditionKind.OctThird_4_Z,"Z 4 Hz"},
            {DataAdditionKind.OctThird_5_X,"X 5 Hz"},
            {DataAdditionKind.OctThird_5_Y,"Y 5 Hz"},
            {DataAdditionKind.OctThird_5_Z,"Z 5 Hz"},
            {DataAdditionKind.OctThird_6_3_X,"X 6.3 Hz"},
            {DataAdditionKind.OctThird_6_3_Y,"Y 6.3 Hz"},
            {DataAdditionKind.OctThird_6_3_Z,"Z 6.3 Hz"},
            {DataAdditionKind.OctThird_8_X,"X 8 Hz"},
            {DataAdditionKind.OctThird_8_Y,"Y 8 Hz"},
            {DataAdditionKind.OctThird_8_Z,"Z 8 Hz"},
            {DataAdditionKind.OctThird_10_X,"X 10 Hz"},
            {DataAdditionKind.OctThird_10_Y,"Y 10 Hz"},
            {DataAdditionKind.OctThird_10_Z,"Z 10 Hz"},
            {DataAdditionKind.OctThird_12_5_X,"X 12.5 Hz"},
            {DataAdditionKind.OctThird_12_5_Y,"Y 12.5 Hz"},
            {DataAdditionKind.OctThird_12_5_Z,"Z 12.5 Hz"},
            {DataAdditionKind.OctThird_16_X,"X 16 Hz"},
            {DataAdditionKind.OctThird_16_Y,"Y 16 Hz"},
            {DataAdditionKind.OctThird_16_Z,"Z 16 Hz"},
            {DataAdditionKind.OctThird_20_X,"X 20 Hz"},
            {DataAdditionKind.OctThird_20_Y,"Y 20 Hz"},
            {DataAdditionKind.OctThird_20_Z,"Z 20 Hz"},
            {DataAdditionKind.OctThird_25_X,"X 25 Hz"},
            {DataAdditionKind.OctThird_25_Y,"Y 25 Hz"},
            {DataAdditionKind.OctThird_25_Z,"Z 25 Hz"},
            {DataAdditionKind.OctThird_31_5_X,"X 31.5 Hz"},
            {DataAdditionKind.OctThird_31_5_Y,"Y 31.5 Hz"},
            {DataAdditionKind.OctThird_31_5_Z,"Z 31.5 Hz"},
            {DataAdditionKind.OctThird_40_X,"X 40 Hz"},
            {DataAdditionKind.OctThird_40_Y,"Y 40 Hz"},
            {DataAdditionKind.OctThird_40_Z,"Z 40 Hz"},
            {DataAdditionKind.OctThird_50_X,"X 50 Hz"},
            {DataAdditionKind.OctThird_50_Y,"Y 50 Hz"},
            {DataAdditionKind.OctThird_50_Z,"Z 50 Hz"},
            {DataAdditionKind.OctThird_63_X,"X 63 Hz"},
            {DataAdditionKind.OctThird_63_Y,"Y 63 Hz"},
            {DataAdditionKind.OctThird_63_Z,"Z 63 Hz"},
            {DataAdditionKind.OctThird_80_X,"X 80 Hz"},
            {DataAdditionKind.OctThird_80_Y,"Y 80 Hz"},
            {DataAdditionKind.OctThird_80_Z,"Z 80 Hz"},
            {DataAdditionKind.OctThird_100_X,"X 100 Hz"},
            {DataAdditionKind.OctThird_100_Y,"Y 100 Hz"},
            {DataAdditionKind.OctThird_100_Z,"Z 100 Hz"},
            {DataAdditionKind.OctThird_125_X,"X 125 Hz"},
            {DataAdditionKind.OctThird_125_Y,"Y 125 Hz"},
            {DataAdditionKind.OctThird_125_Z,"Z 125 Hz"},
            {DataAdditionKind.OctThird_160_X,"X 160 Hz"},
            {DataAdditionKind.OctThird_160_Y,"Y 160 Hz"},
            {DataAdditionKind.OctThird_160_Z,"Z 160 Hz"},

            {DataAdditionKind.RT1_Oct1_1,"1 Hz"},
            {DataAdditionKind.RT2_Oct1_1,"1 Hz"},
            {DataAdditionKind.RT1_Oct1_2,"2 Hz"},
            {DataAdditionKind.RT2_Oct1_2,"2 Hz"},
            {DataAdditionKind.RT1_Oct1_4,"4 Hz"},
            {DataAdditionKind.RT2_Oct1_4,"4 Hz"},
            {DataAdditionKind.RT1_Oct1_8,"8 Hz"},
            {DataAdditionKind.RT2_Oct1_8,"8 Hz"},
            {DataAdditionKind.RT1_Oct1_16,"16 Hz"},
            {DataAdditionKind.RT2_Oct1_16,"16 Hz"},
            {DataAdditionKind.RT1_Oct1_31_5,"31.5 Hz"},
            {DataAdditionKind.RT2_Oct1_31_5,"31.5 Hz"},
            {DataAdditionKind.RT1_Oct1_63,"63 Hz"},
            {DataAdditionKind.RT2_Oct1_63,"63 Hz"},
            {DataAdditionKind.RT1_Oct1_125,"125 Hz"},
            {DataAdditionKind.RT2_Oct1_125,"125 Hz"},
            {DataAdditionKind.RT1_Oct1_250,"250 Hz"},
            {DataAdditionKind.RT2_Oct1_250,"250 Hz"},
            {DataAdditionKind.RT1_Oct1_500,"500 Hz"},
            {DataAdditionKind.RT2_Oct1_500,"500 Hz"},
            {DataAdditionKind.RT1_Oct1_1k,"1 kHz"},
            {DataAdditionKind.RT2_Oct1_1k,"1 kHz"},
            {DataAdditionKind.RT1_Oct1_2k,"2 kHz"},
            {DataAdditionKind.RT2_Oct1_2k,"2 kHz"},
            {DataAdditionKind.RT1_Oct1_4k,"4 kHz"},
            {DataAdditionKind.RT2_Oct1_4k,"4 kHz"},
            {DataAdditionKind.RT1_Oct1_8k,"8 kHz"},
            {DataAdditionKind.RT2_Oct1_8k,"8 kHz"},
            {DataAdditionKind.RT1_Oct1_16k,"16 kHz"},
            {DataAdditionKind.RT2_Oct1_16k,"16 kHz"},

            {DataAdditionKind.RT1_Oct3_1,"1 Hz"},
            {DataAdditionKind.RT1_Oct3_1_25,"1.25 Hz"},
            {DataAdditionKind.RT1_Oct3_1_6,"1.6 Hz"},
            {DataAdditionKind.RT1_Oct3_2,"2 Hz"},
            {DataAdditionKind.RT1_Oct3_2_5,"2.5 Hz"},
            {DataAdditionKind.RT1_Oct3_3_15,"3.15 Hz"},
            {DataAdditionKind.RT1_Oct3_4,"4 Hz"},
            {DataAdditionKind.RT1_Oct3_5,"5 Hz"},
            {DataAdditionKind.RT1_Oct3_6_3,"6.3 Hz"},
            {DataAdditionKind.RT1_Oct3_8,"8 Hz"},
            {DataAdditionKind.RT1_Oct3_10,"10 Hz"},
            {DataAdditionKind.RT1_Oct3_12_5,"12.5 Hz"},
            {DataAdditionKind.RT1_Oct3_16,"16 Hz"},
            {DataAdditionKind.RT1_Oct3_20,"20 Hz"},
            {DataAdditionKind.RT1_Oct3_25,"25 Hz"},
            {DataAdditionKind.RT1_Oct3_31_5,"31.5 Hz"},
            {DataAdditionKind.RT1_Oct3_40,"40 Hz"},
            {DataAdditionKind.RT1_Oct3_50,"50 Hz"},
            {DataAdditionKind.RT1_Oct3_63,"63 Hz"},
            {DataAdditionKind.RT1_Oct3_80,"80 Hz"},
            {DataAdditionKind.RT1_Oct3_100,"100 Hz"},
            {DataAdditionKind.RT1_Oct3_125,"125 Hz"},
            {DataAdditionKind.RT1_Oct3_160,"160 Hz"},
            {DataAdditionKind.RT1_Oct3_200,"200 Hz"},
            {DataAdditionKind.RT1_Oct3_250,"250 Hz"},
            {DataAdditionKind.RT1_Oct3_315,"315 Hz"},
            {DataAdditionKind.RT1_Oct3_400,"400 Hz"},
            {DataAdditionKind.RT1_Oct3_500,"500 Hz"},
            {DataAdditionKind.RT1_Oct3_630,"630 Hz"},
            {DataAdditionKind.RT1_Oct3_800,"800 Hz"},
            {DataAdditionKind.RT1_Oct3_1k,"1 kHz"},
            {DataAdditionKind.RT1_Oct3_1_25k,"1.25 kHz"},
            {DataAdditionKind.RT1_Oct3_1_6k,"1.6 kHz"},
            {DataAdditionKind.RT1_Oct3_2k,"2 kHz"},
            {DataAdditionKind.RT1_Oct3_2_5k,"2.5 kHz"},
            {DataAdditionKind.RT1_Oct3_3_15k,"3.15 kHz"},
            {DataAdditionKind.RT1_Oct3_4k,"4 kHz"},
            {DataAdditionKind.RT1_Oct3_5k,"5 kHz"},
            {DataAdditionKind.RT1_Oct3_6_3k,"6.3 kHz"},
            {DataAdditionKind.RT1_Oct3_8k,"8 kHz"},
            {DataAdditionKind.RT1_Oct3_10k,"10 kHz"},
            {DataAdditionKind.RT1_Oct3_12_5k,"12.5 kHz"},
            {DataAdditionKind.RT1_Oct3_16k,"16 kHz"},
            {DataAdditionKind.RT1_Oct3_20k,"20 kHz"},

            {DataAdditionKind.RT2_Oct3_1,"1 Hz"},
            {DataAdditionKind.RT2_Oct3_1_25,"1.25 Hz"},
            {DataAdditionKind.RT2_Oct3_1_6,"1.6 Hz"},
            {DataAdditionKind.RT2_Oct3_2,"2 Hz"},
            {DataAdditionKind.RT2_Oct3_2_5,"2.5 Hz"},
            {DataAdditionKind.RT2_Oct3_3_15,"3.15 Hz"},
            {DataAdditionKind.RT2_Oct3_4,"4 Hz"},
            {DataAdditionKind.RT2_Oct3_5,"5 Hz"},
            {DataAdditionKind.RT2_Oct3_6_3,"6.3 Hz"},
            {DataAdditionKind.RT2_Oct3_8,"8 Hz"},
            {DataAdditionKind.RT2_Oct3_10,"10 Hz"},
            {DataAdditionKind.RT2_Oct3_12_5,"12.5 Hz"},
            {DataAdditionKind.RT2_Oct3_16,"16 Hz"},
            {DataAdditionKind.RT2_Oct3_20,"20 Hz"},
            {DataAdditionKind.RT2_Oct3_25,"25 Hz"},
            {DataAdditionKind.RT2_Oct3_31_5,"31.5 Hz"},
            {DataAdditionKind.RT2_Oct3_40,"40 Hz"},
            {DataAdditionKind.RT2_Oct3_50,"50 Hz"},
            {DataAdditionKind.RT2_Oct3_63,"63 Hz"},
            {DataAdditionKind.RT2_Oct3_80,"80 Hz"},
            {DataAdditionKind.RT2_Oct3_100,"100 Hz"},
            {DataAdditionKind.RT2_Oct3_125,"125 Hz"},
            {DataAdditionKind.RT2_Oct3_160,"160 Hz"},
            {DataAdditionKind.RT2_Oct3_200,"200 Hz"},
            {DataAdditionKind.RT2_Oct3_250,"250 Hz"},
            {DataAdditionKind.RT2_Oct3_315,"315 Hz"},
            {DataAdditionKind.RT2_Oct3_400,"400 Hz"},
            {DataAdditionKind.RT2_Oct3_500,"500 Hz"},
            {DataAdditionKind.RT2_Oct3_630,"630 Hz"},
            {DataAdditionKind.RT2_Oct3_800,"800 Hz"},
            {DataAdditionKind.RT2_Oct3_1k,"1 kHz"},
            {DataAdditionKind.RT2_Oct3_1_25k,"1.25 kHz"},
            {DataAdditionKind.RT2_Oct3_1_6k,"1.6 kHz"},
            {DataAdditionKind.RT2_Oct3_2k,"2 kHz"},
            {DataAdditionKind.RT2_Oct3_2_5k,"2.5 kHz"},
            {DataAdditionKind.RT2_Oct3_3_15k,"3.15 kHz"},
            {DataAdditionKind.RT2_Oct3_4k,"4 kHz"},
            {DataAdditionKind.RT2_Oct3_5k,"5 kHz"},
            {DataAdditionKind.RT2_Oct3_6_3k,"6.3 kHz"},
            {DataAdditionKind.RT2_Oct3_8k,"8 kHz"},
            {DataAdditionKind.RT2_Oct3_10k,"10 kHz"},
            {DataAdditionKind.RT2_Oct3_12_5k,"12.5 kHz"},
            {DataAdditionKind.RT2_Oct3_16k,"16 kHz"},
            {DataAdditionKind.RT2_Oct3_20k,"20 kHz"},
        };

        /// <summary>
        /// Kinds whose Main label in manual mode becomes "kind(Main)" in DataKindToListStr: five
        /// equivalent levels, then Fmax/Smax/Imax/10smax and the matching min values for the A, C,
        /// Z and G weightings, 37 entries in all. The field is public and not readonly, so anything
        /// that replaces or edits the array changes which labels get the kind name. Contains does a
        /// linear scan.
        /// </summary>
        public static DataKind[] NX42MainKind = new DataKind[] {
            DataKind.LAeq, DataKind.LAIeq, DataKind.LCeq, DataKind.LZeq, DataKind.LGeq,
            DataKind.LAFmax, DataKind.LASmax, DataKind.LAImax, DataKind.LA10smax,
            DataKind.LCFmax, DataKind.LCSmax, DataKind.LCImax, DataKind.LC10smax,
            DataKind.LZFmax, DataKind.LZSmax, DataKind.LZImax, DataKind.LZ10smax,
            DataKind.LGFmax, DataKind.LGSmax, DataKind.LGImax, DataKind.LG10smax,
            DataKind.LAFmin, DataKind.LASmin, DataKind.LAImin, DataKind.LA10smin,
            DataKind.LCFmin, DataKind.LCSmin, DataKind.LCImin, DataKind.LC10smin,
            DataKind.LZFmin, DataKind.LZSmin, DataKind.LZImin, DataKind.LZ10smin,
            DataKind.LGFmin, DataKind.LGSmin, DataKind.LGImin, DataKind.LG10smin,
        };

        /// <summary>
        /// Same kinds as NX42MainKind, plus 10 ms and 35 ms max and min values for each weighting
        /// and the four peak levels, 57 entries. Public and not readonly, like the other two
        /// arrays.
        /// </summary>
        public static DataKind[] NX43RTMainKind = new DataKind[] {
            DataKind.LAeq, DataKind.LAIeq, DataKind.LCeq, DataKind.LZeq, DataKind.LGeq,
            DataKind.LAFmax, DataKind.LASmax, DataKind.LAImax, DataKind.LA10smax,
            DataKind.LA10msmax, DataKind.LA35msmax,
            DataKind.LCFmax, DataKind.LCSmax, DataKind.LCImax, DataKind.LC10smax,
            DataKind.LC10msmax, DataKind.LC35msmax,
            DataKind.LZFmax, DataKind.LZSmax, DataKind.LZImax, DataKind.LZ10smax,
            DataKind.LZ10msmax, DataKind.LZ35msmax,
            DataKind.LGFmax, DataKind.LGSmax, DataKind.LGImax, DataKind.LG10smax,
            DataKind.LG10msmax, DataKind.LG35msmax,
            DataKind.LAFmin, DataKind.LASmin, DataKind.LAImin, DataKind.LA10smin,
            DataKind.LA10msmin, DataKind.LA35msmin,
            DataKind.LCFmin, DataKind.LCSmin, DataKind.LCImin, DataKind.LC10smin,
            DataKind.LC10msmin, DataKind.LC35msmin,
            DataKind.LZFmin, DataKind.LZSmin, DataKind.LZImin, DataKind.LZ10smin,
            DataKind.LZ10msmin, DataKind.LZ35msmin,
            DataKind.LGFmin, DataKind.LGSmin, DataKind.LGImin, DataKind.LG10smin,
            DataKind.LG10msmin, DataKind.LG35msmin,
            DataKind.LApeak, DataKind.LCpeak, DataKind.LZpeak, DataKind.LGpeak,
        };

        /// <summary>
        /// Peak levels and 630 ms max/min values for each weighting, 12 entries. DataKindToListStr
        /// checks this array after NX42MainKind. The two arrays have no kind in common, and both
        /// branches build the same text, so a kind in either array gets the same label.
        /// </summary>
        public static DataKind[] SXA1RTMainKind = new DataKind[] {
            DataKind.LZpeak, DataKind.LCpeak, DataKind.LApeak, DataKind.LGpeak,
            DataKind.LG630msmax, DataKind.LG630msmin, DataKind.LZ630msmax, DataKind.LZ630msmin,
            DataKind.LC630msmax, DataKind.LC630msmin, DataKind.LA630msmax, DataKind.LA630msmin,
        };

        /// <summary>
        /// Label for a list row, without a measurement mode. Main and Sub give the enum member
        /// name, Ly and Ly2 give the kind's enum name, and every other value goes through the band
        /// table. Sub1 to Sub3 are not matched here, so they reach the final lookup.
        /// </summary>
        public static string DataKindToListStr(DataKind dataKindIdx, DataAdditionKind dataOctaveKindIdx)
        {
            if (dataOctaveKindIdx == DataAdditionKind.Main ||
                dataOctaveKindIdx == DataAdditionKind.Sub)
            {
                // ToString on the enum gives the member name, "Main" or "Sub", so renaming those
                // members changes the label text.
                return dataOctaveKindIdx.ToString();
            }
            if (dataOctaveKindIdx == DataAdditionKind.POA)
            {
                // Gives "P.O.A". This is the same result the final lookup would give, but POA
                // returns early.
                return _BandFreq[dataOctaveKindIdx];
            }
            // For Ly the row shows the measurement kind instead of a band. For example,
            // DataKind.LAeq gives "LAeq".
            if (dataOctaveKindIdx == DataAdditionKind.Ly)
            {
                return dataKindIdx.ToString();
            }
            // Ly2 is handled the same way as Ly.
            if (dataOctaveKindIdx == DataAdditionKind.Ly2)
            {
                return dataKindIdx.ToString();
            }
            // Every remaining addition kind is treated as a band. For example, OctThird_12_5k
            // gives "12.5 kHz".
            return _BandFreq[dataOctaveKindIdx];
        }

        /// <summary>
        /// RT list label with the kind. Main or Sub1 to Sub3 give the slot name, a space and the
        /// kind's display text. POA gives "P.O.A", and RT1/RT2 bands get their prefix. Any other
        /// value, including Sub, Ly, Ly2 and plain octave bands unless Common.IsRT1/IsRT2 accept
        /// them, leaves ret empty, so the method returns "" instead of throwing.
        /// </summary>
        public static string DataKindToListStr43RT(DataKind dataKindIdx, DataAdditionKind dataOctaveKindIdx)
        {
            string ret = string.Empty;

            if (DataAdditionKind.Main == dataOctaveKindIdx ||
                DataAdditionKind.Sub1 == dataOctaveKindIdx ||
                DataAdditionKind.Sub2 == dataOctaveKindIdx ||
                DataAdditionKind.Sub3 == dataOctaveKindIdx)
            {
                // Filled by the switch below. The enclosing if already limits the value to the
                // four cases the switch lists, so the default branch leaves it empty only in
                // theory.
                string strDataAdditionKindMain = "";
                string strKindMain = "";

                // The kind text comes from StringAdapter.DataKindToStrDisp with false as its
                // second argument, not from the enum name that DataKindToListStr uses.
                strKindMain = StringAdapter.DataKindToStrDisp(dataKindIdx, false);
                switch (dataOctaveKindIdx)
                {
                    case DataAdditionKind.Main:
                        // The trailing space separates the slot from the kind text when the two
                        // are joined below.
                        strDataAdditionKindMain = "Main ";
                        break;
                    case DataAdditionKind.Sub1:
                        strDataAdditionKindMain = "Sub1 ";
                        break;
                    case DataAdditionKind.Sub2:
                        strDataAdditionKindMain = "Sub2 ";
                        break;
                    case DataAdditionKind.Sub3:
                        strDataAdditionKindMain = "Sub3 ";
                        break;
                    default:
                        break;
                }

                // For Sub2 this gives "Sub2 " followed by whatever DataKindToStrDisp returned for
                // the kind.
                ret = strDataAdditionKindMain + strKindMain;
            }
            else if (DataAdditionKind.POA == dataOctaveKindIdx)
            {
                // POA shows only "P.O.A", with no RT prefix.
                ret = _BandFreq[dataOctaveKindIdx];
            }
            else if (Common.IsRT1(dataOctaveKindIdx))
            {
                // IsRT1 is tested before IsRT2. For example, RT1_Oct3_1_25k gives "RT1 1.25 kHz".
                // A value IsRT1 accepts that has no table entry would throw here.
                ret = "RT1 " + _BandFreq[dataOctaveKindIdx];
            }
            else if (Common.IsRT2(dataOctaveKindIdx))
            {
                // For example, RT2_Oct1_63 gives "RT2 63 Hz".
                ret = "RT2 " + _BandFreq[dataOctaveKindIdx];
            }

            // Empty when no branch matched.
            return ret;
        }

        /// <summary>
        /// Same as the overload above, without the kind. Slots give only their bare name, with no
        /// trailing space ("Sub1"). POA and RT bands are labelled the same way, and unrecognised
        /// values give "".
        /// </summary>
        public static string DataKindToListStr43RT(DataAdditionKind dataOctaveKindIdx)
        {
            string ret = string.Empty;

            if (DataAdditionKind.Main == dataOctaveKindIdx ||
                DataAdditionKind.Sub1 == dataOctaveKindIdx ||
                DataAdditionKind.Sub2 == dataOctaveKindIdx ||
                DataAdditionKind.Sub3 == dataOctaveKindIdx)
            {
                string strDataAdditionKindMain = "";

                switch (dataOctaveKindIdx)
                {
                    case DataAdditionKind.Main:
                        // There is no trailing space here because nothing is appended after the
                        // slot name.
                        strDataAdditionKindMain = "Main";
                        break;
                    case DataAdditionKind.Sub1:
                        strDataAdditionKindMain = "Sub1";
                        break;
                    case DataAdditionKind.Sub2:
                        strDataAdditionKindMain = "Sub2";
                        break;
                    case DataAdditionKind.Sub3:
                        strDataAdditionKindMain = "Sub3";
                        break;
                    default:
                        break;
                }

                // The slot name alone becomes the label.
                ret = strDataAdditionKindMain;
            }
            else if (DataAdditionKind.POA == dataOctaveKindIdx)
            {
                ret = _BandFreq[dataOctaveKindIdx];
            }
            else if (Common.IsRT1(dataOctaveKindIdx))
            {
                ret = "RT1 " + _BandFreq[dataOctaveKindIdx];
            }
            else if (Common.IsRT2(dataOctaveKindIdx))
            {
                ret = "RT2 " + _BandFreq[dataOctaveKindIdx];
            }

            return ret;
        }

        /// <summary>
        /// RT list label that depends on the measurement mode. In Manual mode a slot label is
        /// "Main" plus a space plus the kind's display text. In any other mode it is only the slot
        /// name, as in the overload without a kind. The POA, RT1 and RT2 branches, and the ""
        /// result for anything else, match the other RT overloads.
        /// </summary>
        public static string DataKindToListStr43RT(DataKind dataKindIdx, DataAdditionKind dataOctaveKindIdx, StoreMeasurementMode mode)
        {
            string ret = string.Empty;

            if (DataAdditionKind.Main == dataOctaveKindIdx ||
                DataAdditionKind.Sub1 == dataOctaveKindIdx ||
                DataAdditionKind.Sub2 == dataOctaveKindIdx ||
                DataAdditionKind.Sub3 == dataOctaveKindIdx)
            {
                string strDataAdditionKindMain = "";
                string strKindMain = "";

                // DataKindToStrDisp is called only in Manual mode. Otherwise strKindMain stays ""
                // and is not used.
                if (mode == StoreMeasurementMode.Manual)
                {
                    strKindMain = StringAdapter.DataKindToStrDisp(dataKindIdx, false);
                }

                switch (dataOctaveKindIdx)
                {
                    case DataAdditionKind.Main:
                        // The slot names have no trailing space. The joining space is added
                        // further down, and only in Manual mode.
                        strDataAdditionKindMain = "Main";
                        break;
                    case DataAdditionKind.Sub1:
                        strDataAdditionKindMain = "Sub1";
                        break;
                    case DataAdditionKind.Sub2:
                        strDataAdditionKindMain = "Sub2";
                        break;
                    case DataAdditionKind.Sub3:
                        strDataAdditionKindMain = "Sub3";
                        break;
                    default:
                        break;
                }

                if (mode == StoreMeasurementMode.Manual)
                {
                    // For example, Sub3 in Manual mode gives "Sub3 " followed by the kind's
                    // display text.
                    ret = strDataAdditionKindMain + " " + strKindMain;
                }
                else
                {
                    // Outside Manual mode the label is the bare slot name, such as "Main".
                    ret = strDataAdditionKindMain;
                }
            }
            else if (DataAdditionKind.POA == dataOctaveKindIdx)
            {
                ret = _BandFreq[dataOctaveKindIdx];
            }
            else if (Common.IsRT1(dataOctaveKindIdx))
            {
                ret = "RT1 " + _BandFreq[dataOctaveKindIdx];
            }
            else if (Common.IsRT2(dataOctaveKindIdx))
            {
                ret = "RT2 " + _BandFreq[dataOctaveKindIdx];
            }

            // Stays empty if the addition kind matched none of the branches.
            return ret;
        }

        /// <summary>
        /// Like the two-argument DataKindToListStr, but a Main label in Manual mode also shows the
        /// kind when the kind is in NX42MainKind or SXA1RTMainKind. For example, Manual, Main and
        /// LZpeak give "LZpeak(Main)", while Manual, Main and LA10msmax (in neither array) give
        /// just "Main". Sub never gets the kind, and the other branches behave as in the
        /// two-argument version.
        /// </summary>
        public static string DataKindToListStr(DataKind dataKindIdx, DataAdditionKind dataOctaveKindIdx, StoreMeasurementMode mode)
        {
            if (dataOctaveKindIdx == DataAdditionKind.Main ||
                dataOctaveKindIdx == DataAdditionKind.Sub)
            {
                // Defaults to the slot name, "Main" or "Sub", and is replaced only when the checks
                // below match.
                string ret = dataOctaveKindIdx.ToString();
                // 指示値
                if (
                   (mode == StoreMeasurementMode.Manual)
                   && (dataOctaveKindIdx == DataAdditionKind.Main)
                   && NX42MainKind.Contains(dataKindIdx)
                   )
                {
                    // Uses the DataKind enum name, not DataKindToStrDisp text. For example, LAFmax
                    // gives "LAFmax(Main)".
                    ret = dataKindIdx.ToString() + "(" + dataOctaveKindIdx.ToString() + ")";
                }
                else if (
                     (mode == StoreMeasurementMode.Manual)
                     && (dataOctaveKindIdx == DataAdditionKind.Main)
                     && SXA1RTMainKind.Contains(dataKindIdx)
                    )
                {
                    // Gives the same format as the branch above. The kind only has to appear in
                    // one of the two arrays.
                    ret = dataKindIdx.ToString() + "(" + dataOctaveKindIdx.ToString() + ")";
                }

                return ret;
            }
            if (dataOctaveKindIdx == DataAdditionKind.POA)
            {
                // Gives "P.O.A", the same as the two-argument overload.
                return _BandFreq[dataOctaveKindIdx];
            }
            if (dataOctaveKindIdx == DataAdditionKind.Ly)
            {
                // Ly shows only the kind's enum name. The mode does not affect this branch.
                return dataKindIdx.ToString();
            }
            if (dataOctaveKindIdx == DataAdditionKind.Ly2)
            {
                return dataKindIdx.ToString();
            }
            // Band fallback. A value with no table entry throws KeyNotFoundException.
            return _BandFreq[dataOctaveKindIdx];
        }

        /// <summary>
        /// Heading text for output. Unlike the list methods, it accepts Sub and Sub1 to Sub3
        /// together as slots. Slot and POA headings both carry the kind text from
        /// StringAdapter.DataKindString2, Ly/Ly2 headings give that text alone, and band headings
        /// give only the frequency, leaving the kind out.
        /// </summary>
        public static string DataKindToOutputStr(DataKind dataKindIdx, DataAdditionKind dataOctaveKindIdx)
        {
            if (dataOctaveKindIdx == DataAdditionKind.Main ||
                dataOctaveKindIdx == DataAdditionKind.Sub ||
                dataOctaveKindIdx == DataAdditionKind.Sub1 ||
                dataOctaveKindIdx == DataAdditionKind.Sub2 ||
                dataOctaveKindIdx == DataAdditionKind.Sub3)
            {
                // For example, Sub1 gives the DataKindString2 text followed by "(Sub1)".
                return StringAdapter.DataKindString2(dataKindIdx) + "(" + dataOctaveKindIdx.ToString() + ")";
            }
            if (dataOctaveKindIdx == DataAdditionKind.POA)
            {
                // POA keeps the kind and puts the table text in parentheses: kind text followed by
                // "(P.O.A)".
                return StringAdapter.DataKindString2(dataKindIdx) + "(" + _BandFreq[dataOctaveKindIdx] + ")";
            }
            if (dataOctaveKindIdx == DataAdditionKind.Ly || dataOctaveKindIdx == DataAdditionKind.Ly2)
            {
                // Ly and Ly2 get no parenthesised suffix.
                return StringAdapter.DataKindString2(dataKindIdx);
            }
            // Every kind not handled above is treated as a band here. It must be a
            // key of _BandFreq, or KeyNotFoundException is thrown.
            return DataKindToOutputBandStr(dataOctaveKindIdx);
        }

        /// <summary>
        /// Same branches as the overload above, but the LN array is passed to DataKindString2 for
        /// the slot, POA and Ly/Ly2 labels. The band case uses neither LN nor the kind.
        /// </summary>
        public static string DataKindToOutputStr(DataKind dataKindIdx, DataAdditionKind dataOctaveKindIdx, float[] LN)
        {
            if (dataOctaveKindIdx == DataAdditionKind.Main ||
                dataOctaveKindIdx == DataAdditionKind.Sub ||
                dataOctaveKindIdx == DataAdditionKind.Sub1 ||
                dataOctaveKindIdx == DataAdditionKind.Sub2 ||
                dataOctaveKindIdx == DataAdditionKind.Sub3)
            {
                // LN goes only into the kind text. The slot suffix is built the same way, for
                // example "(Main)".
                return StringAdapter.DataKindString2(dataKindIdx, LN) + "(" + dataOctaveKindIdx.ToString() + ")";
            }
            if (dataOctaveKindIdx == DataAdditionKind.POA)
            {
                // Kind text built with LN, followed by "(P.O.A)".
                return StringAdapter.DataKindString2(dataKindIdx, LN) + "(" + _BandFreq[dataOctaveKindIdx] + ")";
            }
            if (dataOctaveKindIdx == DataAdditionKind.Ly || dataOctaveKindIdx == DataAdditionKind.Ly2)
            {
                // Ly and Ly2 give the LN-aware kind text with no suffix.
                return StringAdapter.DataKindString2(dataKindIdx, LN);
            }
            // Band fallback shared with the other overload, so the band heading does not change
            // with LN.
            return DataKindToOutputBandStr(dataOctaveKindIdx);
        }

        /// <summary>
        /// Direct lookup with no fallback, used by both DataKindToOutputStr overloads for bands.
        /// For example, Oct_31_5 gives "31.5 Hz", while Main, Sub or Ly throw KeyNotFoundException
        /// because they have no entry.
        /// </summary>
        public static string DataKindToOutputBandStr(DataAdditionKind dataOctaveKindIdx)
        {
            return _BandFreq[dataOctaveKindIdx];
        }
    }
}
