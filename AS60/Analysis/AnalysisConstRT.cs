/*
 * Gives graph and octave-band analysis code shared numbers and tables: line-kind codes, default
 * selection indexes, band boundary values, selectable band lists, and lookup dictionaries keyed by
 * band kind or by axis position. Each band list is paired with an index dictionary that maps every
 * band in it to a position on one common axis grid, where 1/3-octave bands sit on consecutive
 * slots and 1/1-octave bands sit on every third slot, so both band widths line up on the same
 * axis. The center dictionaries flag which 1/3-octave bands fall on a 1/1-octave slot, and the
 * label dictionaries are keyed by those same positions. All members are static, so every reader
 * shares one copy and needs no setup order beyond type initialization.
 */
using System.Collections.Generic;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// 解析のでの定数管理クラス
    /// </summary>
    public class AnalysisConstRT
    {
        /// <summary>
        /// ピークパターンの取得可能最大数
        /// </summary>
        public const int MaxGraphPattern = 250;

        /// <summary>
        /// グラフの線種別
        /// </summary>
        #region 線種別
        /// <summary>
        /// グラフの下限線
        /// </summary>
        public const int GraphUnderMarker = 1000;

        /// <summary>
        /// グラフの超過線
        /// </summary>
        public const int GraphOverMarker = 1001;

        /// <summary>
        /// グラフのマーカー線(分析用)
        /// </summary>
        public const int GraphMarker4 = 1002;

        /// <summary>
        /// グラフのマーカー線(分析用)
        /// </summary>
        public const int GraphMarker3 = 1003;

        /// <summary>
        /// グラフのマーカー線(分析用)
        /// </summary>
        public const int GraphMarker2 = 1004;

        /// <summary>
        /// グラフのマーカー線(分析用)
        /// </summary>
        public const int GraphMarker1 = 1005;

        /// <summary>
        /// グラフのマーカー線(分析用)
        /// </summary>
        public const int GraphUserMarker = 1006;

        /// <summary>
        /// グラフの分析無効線
        /// </summary>
        public const int GraphInvalidArea = 1007;

        /// <summary>
        /// グラフのマーカー線(ファイル連動)
        /// </summary>
        public const int GraphSoundMarker = 1008;

        /// <summary>
        /// グラフのダミークーポン
        /// </summary>
        public const int GraphDummy = 1009;

        /// <summary>
        /// グラフの選択線(クーポン)
        /// </summary>
        public const int GraphSelectSymbol = 1010;

        /// <summary>
        /// グラフの計算データ
        /// </summary>
        public const int GraphCalcRange = 1011;

        /// <summary>
        /// グラフの選択範囲
        /// </summary>
        public const int GraphSelectRange = 1012;
        #endregion

        /// <summary>
        /// 1/1ｵｸﾀｰﾌﾞﾊﾞﾝﾄﾞの標準選択インデックス
        /// </summary>
        public const int OctaveMainIndex = 2;
        /// <summary>
        /// 1/1ｵｸﾀｰﾌﾞﾊﾞﾝﾄﾞの標準サブ選択インデックス
        /// </summary>
        public const int OctaveSubIndex = 0;

        /// <summary>
        /// 1/1ｵｸﾀｰﾌﾞﾊﾞﾝﾄﾞの標準ピーク分析選択インデックス
        /// </summary>
        public const int OctavePOAIndex = 4;

        /// <summary>
        /// 1/1ｵｸﾀｰﾌﾞﾊﾞﾝﾄﾞの帯域境界値 低域ﾋﾟｰｸ
        /// </summary>
        public const int OctaveLowMin = -1;
        /// <summary>
        /// Every low-range index entry adds OctaveLowMax-36, which is zero at this value, so
        /// positions stay as written: Oct_1 is 7, Oct_500 is 34, and OctThird_630 is 35, one below
        /// this bound. Raising this value shifts every low-range index by the same amount. The keys
        /// of OctaveLabelLow are literal numbers without this offset, so they match the low
        /// positions only while the value stays 36. OctaveLowMin, OctaveMidMin and OctaveAllMin all
        /// hold -1.
        /// </summary>
        public const int OctaveLowMax = 36;
        /// <summary>
        /// 1/1ｵｸﾀｰﾌﾞﾊﾞﾝﾄﾞの帯域境界値 中域ﾋﾟｰｸ
        /// </summary>
        public const int OctaveMidMin = -1;
        /// <summary>
        /// Mid-range index entries add OctaveMidMax-39, zero at this value. The 1/1 mid bands then
        /// sit at 7 (Oct_16) through 37 (Oct_16k) in steps of 3. The 1/3 mid bands run from 6
        /// (OctThird_12_5), one slot below Oct_16, to 38 (OctThird_20k), one below this bound. The
        /// OctaveLabelMid keys 7 to 37 are literals and stay in line with these positions only
        /// while the value is 39.
        /// </summary>
        public const int OctaveMidMax = 39;
        /// <summary>
        /// 1/1ｵｸﾀｰﾌﾞﾊﾞﾝﾄﾞの帯域境界値 SXA1
        /// </summary>
        public const int OctaveSXA1Max = 55;
        /// <summary>
        /// 1/1ｵｸﾀｰﾌﾞﾊﾞﾝﾄﾞの帯域境界値 総合ﾋﾟｰｸ
        /// </summary>
        public const int OctaveAllMin = -1;
        /// <summary>
        /// Overall-range index entries add OctaveAllMax-51, zero at this value, so Oct_1 is at 7,
        /// Oct_16k at 49 and OctThird_20k at 50, one below this bound. The SXA1 tables use
        /// OctaveSXA1AllMax (55) instead. Their 1/3 positions run from 7 (OctThird_0_4) to 54
        /// (OctThird_20k), because four extra bands below OctThird_1 push every later band up by 4.
        /// OctThird_1, for example, is at 11 here, against 7 in the overall tables.
        /// </summary>
        public const int OctaveAllMax = 51;

        /// <summary>
        /// 1/1ｵｸﾀｰﾌﾞﾊﾞﾝﾄﾞの帯域境界値 総合ﾋﾟｰｸ(SXA1)
        /// </summary>
        public const int OctaveSXA1AllMax = 55;

        /// <summary>
        /// 1/1ｵｸﾀｰﾌﾞﾊﾞﾝﾄﾞの標準軸ラベル
        /// </summary>
        public const int OctaveLabelMainIndex = 2;
        /// <summary>
        /// This holds the same value as OctaveSubIndex, but the two are separate constants, so
        /// changing one does not change the other.
        /// </summary>
        public const int OctaveLabelSubIndex = 0;
        /// <summary>
        /// Equal to OctavePOAIndex (4), with OctaveLabelMainIndex likewise equal to OctaveMainIndex
        /// (2). Code that reads the label constant does not follow a change made only to the
        /// band-selection constant.
        /// </summary>
        public const int OctaveLabelPOAIndex = 4;

        /// <summary>
        /// 選択可能な1/1ｵｸﾀｰﾌﾞﾊﾞﾝﾄﾞの種類(横軸ﾊﾞﾝﾄﾞ)
        /// </summary>
        public static DataAdditionKind[] Octave1_LowList = new DataAdditionKind[]
        {
      DataAdditionKind.Oct_1,DataAdditionKind.Oct_2,DataAdditionKind.Oct_4,DataAdditionKind.Oct_8,DataAdditionKind.Oct_16
    ,DataAdditionKind.Oct_31_5,DataAdditionKind.Oct_63,DataAdditionKind.Oct_125,DataAdditionKind.Oct_250,DataAdditionKind.Oct_500
        };
        /// <summary>
        /// There are eleven 1/1 mid bands, from Oct_16 up to Oct_16k. Octave1_MidListIndex places
        /// entry i at position 7 + 3*i. For example, Oct_1k is entry 6 and goes to 7 + 18 = 25,
        /// which is the key that OctaveLabelMid labels "1k". Its 1/3 counterpart, Octave3_MidList,
        /// starts one band lower at OctThird_12_5, so the 1/3 mid axis begins one slot before the
        /// first 1/1 mid slot. Octave3_MidCenter flags exactly the eleven 1/3 bands that share a
        /// name with an entry here.
        /// </summary>
        public static DataAdditionKind[] Octave1_MidList = new DataAdditionKind[]
        {
      DataAdditionKind.Oct_16,DataAdditionKind.Oct_31_5,DataAdditionKind.Oct_63,DataAdditionKind.Oct_125,DataAdditionKind.Oct_250
    ,DataAdditionKind.Oct_500,DataAdditionKind.Oct_1k,DataAdditionKind.Oct_2k,DataAdditionKind.Oct_4k,DataAdditionKind.Oct_8k
    ,DataAdditionKind.Oct_16k
        };
        /// <summary>
        /// These fifteen bands are the ten low bands followed by the five bands above Oct_500 from
        /// the mid list, with no duplicates. Octave1_AllListIndex maps entry i to 7 + 3*i. For
        /// example, Octave1_AllList[10] is Oct_1k, giving 7 + 30 = 37, and OctaveLabelAll labels 37
        /// "1k". Because the low and overall dictionaries give the same positions for shared bands,
        /// Oct_250 sits at 31 in both and is labelled "250Hz" in the low labels and "250" in the
        /// overall labels.
        /// </summary>
        public static DataAdditionKind[] Octave1_AllList = new DataAdditionKind[]
        {
      DataAdditionKind.Oct_1,DataAdditionKind.Oct_2,DataAdditionKind.Oct_4,DataAdditionKind.Oct_8,DataAdditionKind.Oct_16
    ,DataAdditionKind.Oct_31_5,DataAdditionKind.Oct_63,DataAdditionKind.Oct_125,DataAdditionKind.Oct_250,DataAdditionKind.Oct_500
    ,DataAdditionKind.Oct_1k,DataAdditionKind.Oct_2k,DataAdditionKind.Oct_4k,DataAdditionKind.Oct_8k,DataAdditionKind.Oct_16k
        };

        /// <summary>
        /// listにあるインデックス番号取得(低域ﾋﾟｰｸ用)※低域は2行で表記しているので飛び飛びになっている
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, int> Octave1_LowListIndex = new Dictionary<DataAdditionKind, int>()
        {
            {DataAdditionKind.Oct_1,   7 + OctaveLowMax-36},   {DataAdditionKind.Oct_2,   10 + OctaveLowMax-36},
            {DataAdditionKind.Oct_4,   13 + OctaveLowMax-36},  {DataAdditionKind.Oct_8,   16 + OctaveLowMax-36},
            {DataAdditionKind.Oct_16,  19 + OctaveLowMax-36},  {DataAdditionKind.Oct_31_5,22 + OctaveLowMax-36},
            {DataAdditionKind.Oct_63,  25 + OctaveLowMax-36},  {DataAdditionKind.Oct_125, 28 + OctaveLowMax-36},
            {DataAdditionKind.Oct_250, 31 + OctaveLowMax-36},  {DataAdditionKind.Oct_500, 34 + OctaveLowMax-36}
        };
        /// <summary>
        /// listにあるインデックス番号取得(中域ﾋﾟｰｸ用)
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, int> Octave1_MidListIndex = new Dictionary<DataAdditionKind, int>()
        {
            {DataAdditionKind.Oct_16,    7 + OctaveMidMax-39},  {DataAdditionKind.Oct_31_5,  10 + OctaveMidMax-39},
            {DataAdditionKind.Oct_63,   13 + OctaveMidMax-39},  {DataAdditionKind.Oct_125,  16 + OctaveMidMax-39},
            {DataAdditionKind.Oct_250,  19 + OctaveMidMax-39},  {DataAdditionKind.Oct_500,  22 + OctaveMidMax-39},
            {DataAdditionKind.Oct_1k,   25 + OctaveMidMax-39},  {DataAdditionKind.Oct_2k,   28 + OctaveMidMax-39},
            {DataAdditionKind.Oct_4k,   31 + OctaveMidMax-39},  {DataAdditionKind.Oct_8k,   34 + OctaveMidMax-39},
            {DataAdditionKind.Oct_16k,  37 + OctaveMidMax-39}
        };

        /// <summary>
        /// listにあるインデックス番号取得(総合ﾋﾟｰｸ用)
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, int> Octave1_AllListIndex = new Dictionary<DataAdditionKind, int>()
        {
            {DataAdditionKind.Oct_1,   7 + OctaveAllMax-51},    {DataAdditionKind.Oct_2,   10 + OctaveAllMax-51},
            {DataAdditionKind.Oct_4,   13 + OctaveAllMax-51},   {DataAdditionKind.Oct_8,   16 + OctaveAllMax-51},
            {DataAdditionKind.Oct_16,  19 + OctaveAllMax-51},   {DataAdditionKind.Oct_31_5,22 + OctaveAllMax-51},
            {DataAdditionKind.Oct_63,  25 + OctaveAllMax-51},   {DataAdditionKind.Oct_125, 28 + OctaveAllMax-51},
            {DataAdditionKind.Oct_250, 31 + OctaveAllMax-51},   {DataAdditionKind.Oct_500, 34 + OctaveAllMax-51},
            {DataAdditionKind.Oct_1k,  37 + OctaveAllMax-51},   {DataAdditionKind.Oct_2k,  40 + OctaveAllMax-51},
            {DataAdditionKind.Oct_4k,  43 + OctaveAllMax-51},   {DataAdditionKind.Oct_8k,  46 + OctaveAllMax-51},
            {DataAdditionKind.Oct_16k, 49 + OctaveAllMax-51}
        };

        /// <summary>
        /// 選択可能な1/3ｵｸﾀｰﾌﾞﾊﾞﾝﾄﾞの種類(横軸ﾊﾞﾝﾄﾞ)
        /// </summary>
        public static DataAdditionKind[] Octave3_LowList = new DataAdditionKind[]
        {
      DataAdditionKind.OctThird_1,DataAdditionKind.OctThird_1_25,DataAdditionKind.OctThird_1_6,DataAdditionKind.OctThird_2,DataAdditionKind.OctThird_2_5,DataAdditionKind.OctThird_3_15
    ,DataAdditionKind.OctThird_4,DataAdditionKind.OctThird_5,DataAdditionKind.OctThird_6_3,DataAdditionKind.OctThird_8,DataAdditionKind.OctThird_10,DataAdditionKind.OctThird_12_5
    ,DataAdditionKind.OctThird_16,DataAdditionKind.OctThird_20,DataAdditionKind.OctThird_25,DataAdditionKind.OctThird_31_5,DataAdditionKind.OctThird_40,DataAdditionKind.OctThird_50
    ,DataAdditionKind.OctThird_63,DataAdditionKind.OctThird_80,DataAdditionKind.OctThird_100,DataAdditionKind.OctThird_125,DataAdditionKind.OctThird_160,DataAdditionKind.OctThird_200
    ,DataAdditionKind.OctThird_250,DataAdditionKind.OctThird_315,DataAdditionKind.OctThird_400,DataAdditionKind.OctThird_500,DataAdditionKind.OctThird_630
        };
        /// <summary>
        /// Octave3_MidList holds 33 bands and Octave3_MidListIndex maps entry i to 6 + i, so
        /// OctThird_12_5 is at 6 and OctThird_20k at 38. The 1/3 bands whose names also appear in
        /// Octave1_MidList land on the same slots as those 1/1 bands. For example, OctThird_1k is
        /// entry 19, giving 25, the same as Oct_1k. Octave3_MidCenter marks exactly those shared
        /// bands true and all others false.
        /// </summary>
        public static DataAdditionKind[] Octave3_MidList = new DataAdditionKind[]
        {
      DataAdditionKind.OctThird_12_5,DataAdditionKind.OctThird_16,DataAdditionKind.OctThird_20,DataAdditionKind.OctThird_25,DataAdditionKind.OctThird_31_5
    ,DataAdditionKind.OctThird_40,DataAdditionKind.OctThird_50,DataAdditionKind.OctThird_63,DataAdditionKind.OctThird_80,DataAdditionKind.OctThird_100
    ,DataAdditionKind.OctThird_125,DataAdditionKind.OctThird_160,DataAdditionKind.OctThird_200,DataAdditionKind.OctThird_250,DataAdditionKind.OctThird_315
    ,DataAdditionKind.OctThird_400,DataAdditionKind.OctThird_500,DataAdditionKind.OctThird_630,DataAdditionKind.OctThird_800,DataAdditionKind.OctThird_1k
    ,DataAdditionKind.OctThird_1_25k,DataAdditionKind.OctThird_1_6k,DataAdditionKind.OctThird_2k,DataAdditionKind.OctThird_2_5k,DataAdditionKind.OctThird_3_15k
    ,DataAdditionKind.OctThird_4k,DataAdditionKind.OctThird_5k,DataAdditionKind.OctThird_6_3k,DataAdditionKind.OctThird_8k,DataAdditionKind.OctThird_10k
    ,DataAdditionKind.OctThird_12_5k,DataAdditionKind.OctThird_16k,DataAdditionKind.OctThird_20k
        };
        /// <summary>
        /// Octave3_AllList holds 44 bands, the 29 low bands from OctThird_1 to OctThird_630
        /// followed by the 15 from OctThird_800 to OctThird_20k. Octave3_AllListIndex maps entry i
        /// to 7 + i, so the 1/1 bands land on every third slot. For example, OctThird_16 is entry
        /// 12, giving 19, the slot of Oct_16. Octave3_AllCenter marks true exactly every third
        /// entry from OctThird_1 through OctThird_16k, so the flags follow that same alignment.
        /// </summary>
        public static DataAdditionKind[] Octave3_AllList = new DataAdditionKind[]
        {
      DataAdditionKind.OctThird_1,DataAdditionKind.OctThird_1_25,DataAdditionKind.OctThird_1_6,DataAdditionKind.OctThird_2,DataAdditionKind.OctThird_2_5,DataAdditionKind.OctThird_3_15
    ,DataAdditionKind.OctThird_4,DataAdditionKind.OctThird_5,DataAdditionKind.OctThird_6_3,DataAdditionKind.OctThird_8,DataAdditionKind.OctThird_10,DataAdditionKind.OctThird_12_5
    ,DataAdditionKind.OctThird_16,DataAdditionKind.OctThird_20,DataAdditionKind.OctThird_25,DataAdditionKind.OctThird_31_5,DataAdditionKind.OctThird_40,DataAdditionKind.OctThird_50
    ,DataAdditionKind.OctThird_63,DataAdditionKind.OctThird_80,DataAdditionKind.OctThird_100,DataAdditionKind.OctThird_125,DataAdditionKind.OctThird_160,DataAdditionKind.OctThird_200
    ,DataAdditionKind.OctThird_250,DataAdditionKind.OctThird_315,DataAdditionKind.OctThird_400,DataAdditionKind.OctThird_500,DataAdditionKind.OctThird_630,DataAdditionKind.OctThird_800
    ,DataAdditionKind.OctThird_1k,DataAdditionKind.OctThird_1_25k,DataAdditionKind.OctThird_1_6k,DataAdditionKind.OctThird_2k,DataAdditionKind.OctThird_2_5k,DataAdditionKind.OctThird_3_15k
    ,DataAdditionKind.OctThird_4k,DataAdditionKind.OctThird_5k,DataAdditionKind.OctThird_6_3k,DataAdditionKind.OctThird_8k,DataAdditionKind.OctThird_10k,DataAdditionKind.OctThird_12_5k,DataAdditionKind.OctThird_16k
    ,DataAdditionKind.OctThird_20k
        };

        /// <summary>
        /// listにあるインデックス番号取得(低域ﾋﾟｰｸ用)
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, int> Octave3_LowListIndex = new Dictionary<DataAdditionKind, int>()
    {
      {DataAdditionKind.OctThird_1,7 + OctaveLowMax-36},      {DataAdditionKind.OctThird_1_25,8 + OctaveLowMax-36},   {DataAdditionKind.OctThird_1_6,9 + OctaveLowMax-36},
      {DataAdditionKind.OctThird_2,10 + OctaveLowMax-36},     {DataAdditionKind.OctThird_2_5,11 + OctaveLowMax-36},   {DataAdditionKind.OctThird_3_15,12 + OctaveLowMax-36},
      {DataAdditionKind.OctThird_4,13 + OctaveLowMax-36},     {DataAdditionKind.OctThird_5,14 + OctaveLowMax-36},     {DataAdditionKind.OctThird_6_3,15 + OctaveLowMax-36},
      {DataAdditionKind.OctThird_8,16 + OctaveLowMax-36},     {DataAdditionKind.OctThird_10,17 + OctaveLowMax-36},    {DataAdditionKind.OctThird_12_5,18 + OctaveLowMax-36},
      {DataAdditionKind.OctThird_16,19 + OctaveLowMax-36},    {DataAdditionKind.OctThird_20,20 + OctaveLowMax-36},    {DataAdditionKind.OctThird_25,21 + OctaveLowMax-36},
      {DataAdditionKind.OctThird_31_5,22 + OctaveLowMax-36},  {DataAdditionKind.OctThird_40,23 + OctaveLowMax-36},   {DataAdditionKind.OctThird_50,24 + OctaveLowMax-36},
      {DataAdditionKind.OctThird_63,25 + OctaveLowMax-36},    {DataAdditionKind.OctThird_80,26 + OctaveLowMax-36},    {DataAdditionKind.OctThird_100,27 + OctaveLowMax-36},
      {DataAdditionKind.OctThird_125,28 + OctaveLowMax-36},   {DataAdditionKind.OctThird_160,29 + OctaveLowMax-36},  {DataAdditionKind.OctThird_200,30 + OctaveLowMax-36},
      {DataAdditionKind.OctThird_250,31 + OctaveLowMax-36},   {DataAdditionKind.OctThird_315,32 + OctaveLowMax-36},  {DataAdditionKind.OctThird_400,33 + OctaveLowMax-36},
      {DataAdditionKind.OctThird_500,34 + OctaveLowMax-36},   {DataAdditionKind.OctThird_630,35 + OctaveLowMax-36}
    };

        /// <summary>
        /// listにあるインデックス番号取得(中域ﾋﾟｰｸ用)
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, int> Octave3_MidListIndex = new Dictionary<DataAdditionKind, int>()
    {
      {DataAdditionKind.OctThird_12_5,6 + OctaveMidMax-39},   {DataAdditionKind.OctThird_16,7 + OctaveMidMax-39},     {DataAdditionKind.OctThird_20,8 + OctaveMidMax-39},
      {DataAdditionKind.OctThird_25,9 + OctaveMidMax-39},     {DataAdditionKind.OctThird_31_5,10 + OctaveMidMax-39},  {DataAdditionKind.OctThird_40,11 + OctaveMidMax-39},
      {DataAdditionKind.OctThird_50,12 + OctaveMidMax-39},    {DataAdditionKind.OctThird_63,13 + OctaveMidMax-39},    {DataAdditionKind.OctThird_80,14 + OctaveMidMax-39},
      {DataAdditionKind.OctThird_100,15 + OctaveMidMax-39},   {DataAdditionKind.OctThird_125,16 + OctaveMidMax-39},  {DataAdditionKind.OctThird_160,17 + OctaveMidMax-39},
      {DataAdditionKind.OctThird_200,18 + OctaveMidMax-39},   {DataAdditionKind.OctThird_250,19 + OctaveMidMax-39},  {DataAdditionKind.OctThird_315,20 + OctaveMidMax-39},
      {DataAdditionKind.OctThird_400,21 + OctaveMidMax-39},   {DataAdditionKind.OctThird_500,22 + OctaveMidMax-39},  {DataAdditionKind.OctThird_630,23 + OctaveMidMax-39},
      {DataAdditionKind.OctThird_800,24 + OctaveMidMax-39},   {DataAdditionKind.OctThird_1k,25 + OctaveMidMax-39},   {DataAdditionKind.OctThird_1_25k,26 + OctaveMidMax-39},
      {DataAdditionKind.OctThird_1_6k,27 + OctaveMidMax-39},  {DataAdditionKind.OctThird_2k,28 + OctaveMidMax-39},   {DataAdditionKind.OctThird_2_5k,29 + OctaveMidMax-39},
      {DataAdditionKind.OctThird_3_15k,30 + OctaveMidMax-39}, {DataAdditionKind.OctThird_4k,31 + OctaveMidMax-39},   {DataAdditionKind.OctThird_5k,32 + OctaveMidMax-39},
      {DataAdditionKind.OctThird_6_3k,33 + OctaveMidMax-39},  {DataAdditionKind.OctThird_8k,34 + OctaveMidMax-39},   {DataAdditionKind.OctThird_10k,35 + OctaveMidMax-39},
      {DataAdditionKind.OctThird_12_5k,36 + OctaveMidMax-39}, {DataAdditionKind.OctThird_16k,37 + OctaveMidMax-39}, {DataAdditionKind.OctThird_20k,38 + OctaveMidMax-39}
    };

        /// <summary>
        /// listにあるインデックス番号取得(総合ﾋﾟｰｸ用)
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, int> Octave3_AllListIndex = new Dictionary<DataAdditionKind, int>()
    {
      {DataAdditionKind.OctThird_1,7 + OctaveAllMax-51},      {DataAdditionKind.OctThird_1_25,8 + OctaveAllMax-51},    {DataAdditionKind.OctThird_1_6,9 + OctaveAllMax-51},
      {DataAdditionKind.OctThird_2,10 + OctaveAllMax-51},     {DataAdditionKind.OctThird_2_5,11 + OctaveAllMax-51},    {DataAdditionKind.OctThird_3_15,12 + OctaveAllMax-51},
      {DataAdditionKind.OctThird_4,13 + OctaveAllMax-51},     {DataAdditionKind.OctThird_5,14 + OctaveAllMax-51},      {DataAdditionKind.OctThird_6_3,15 + OctaveAllMax-51},
      {DataAdditionKind.OctThird_8,16 + OctaveAllMax-51},     {DataAdditionKind.OctThird_10,17 + OctaveAllMax-51},     {DataAdditionKind.OctThird_12_5,18 + OctaveAllMax-51},
      {DataAdditionKind.OctThird_16,19 + OctaveAllMax-51},    {DataAdditionKind.OctThird_20,20 + OctaveAllMax-51},     {DataAdditionKind.OctThird_25,21 + OctaveAllMax-51},
      {DataAdditionKind.OctThird_31_5,22 + OctaveAllMax-51},  {DataAdditionKind.OctThird_40,23 + OctaveAllMax-51},    {DataAdditionKind.OctThird_50,24 + OctaveAllMax-51},
      {DataAdditionKind.OctThird_63,25 + OctaveAllMax-51},    {DataAdditionKind.OctThird_80,26 + OctaveAllMax-51},     {DataAdditionKind.OctThird_100,27 + OctaveAllMax-51},
      {DataAdditionKind.OctThird_125,28 + OctaveAllMax-51},   {DataAdditionKind.OctThird_160,29 + OctaveAllMax-51},   {DataAdditionKind.OctThird_200,30 + OctaveAllMax-51},
      {DataAdditionKind.OctThird_250,31 + OctaveAllMax-51},   {DataAdditionKind.OctThird_315,32 + OctaveAllMax-51},   {DataAdditionKind.OctThird_400,33 + OctaveAllMax-51},
      {DataAdditionKind.OctThird_500,34 + OctaveAllMax-51},   {DataAdditionKind.OctThird_630,35 + OctaveAllMax-51},   {DataAdditionKind.OctThird_800,36 + OctaveAllMax-51},
      {DataAdditionKind.OctThird_1k,37 + OctaveAllMax-51},    {DataAdditionKind.OctThird_1_25k,38 + OctaveAllMax-51},  {DataAdditionKind.OctThird_1_6k,39 + OctaveAllMax-51},
      {DataAdditionKind.OctThird_2k,40 + OctaveAllMax-51},    {DataAdditionKind.OctThird_2_5k,41 + OctaveAllMax-51},   {DataAdditionKind.OctThird_3_15k,42 + OctaveAllMax-51},
      {DataAdditionKind.OctThird_4k,43 + OctaveAllMax-51},    {DataAdditionKind.OctThird_5k,44 + OctaveAllMax-51},     {DataAdditionKind.OctThird_6_3k,45 + OctaveAllMax-51},
      {DataAdditionKind.OctThird_8k,46 + OctaveAllMax-51},    {DataAdditionKind.OctThird_10k,47 + OctaveAllMax-51},    {DataAdditionKind.OctThird_12_5k,48 + OctaveAllMax-51},
      {DataAdditionKind.OctThird_16k,49 + OctaveAllMax-51},   {DataAdditionKind.OctThird_20k,50 + OctaveAllMax-51}
    };

        /// <summary>
        /// ﾊﾞﾝﾄﾞ種類による縦軸のマーカーを2本にするか判断(低域ﾋﾟｰｸ用)
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, bool> Octave3_LowCenter = new Dictionary<DataAdditionKind, bool>
    {
      {DataAdditionKind.OctThird_1,true},      {DataAdditionKind.OctThird_1_25,false},   {DataAdditionKind.OctThird_1_6,false},
      {DataAdditionKind.OctThird_2,true},      {DataAdditionKind.OctThird_2_5,false},   {DataAdditionKind.OctThird_3_15,false},
      {DataAdditionKind.OctThird_4,true},       {DataAdditionKind.OctThird_5,false},     {DataAdditionKind.OctThird_6_3,false},
      {DataAdditionKind.OctThird_8,true},       {DataAdditionKind.OctThird_10,false},     {DataAdditionKind.OctThird_12_5,false},
      {DataAdditionKind.OctThird_16,true},      {DataAdditionKind.OctThird_20,false},     {DataAdditionKind.OctThird_25,false},
      {DataAdditionKind.OctThird_31_5,true},   {DataAdditionKind.OctThird_40,false},     {DataAdditionKind.OctThird_50,false},
      {DataAdditionKind.OctThird_63,true},     {DataAdditionKind.OctThird_80,false},     {DataAdditionKind.OctThird_100,false},
      {DataAdditionKind.OctThird_125,true},    {DataAdditionKind.OctThird_160,false},   {DataAdditionKind.OctThird_200,false},
      {DataAdditionKind.OctThird_250,true},    {DataAdditionKind.OctThird_315,false},   {DataAdditionKind.OctThird_400,false},
      {DataAdditionKind.OctThird_500,true},    {DataAdditionKind.OctThird_630,false}
    };

        /// <summary>
        /// ﾊﾞﾝﾄﾞ種類による縦軸のマーカーを2本にするか判断(中域ﾋﾟｰｸ用)
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, bool> Octave3_MidCenter = new Dictionary<DataAdditionKind, bool>
    {
      {DataAdditionKind.OctThird_12_5,false},  {DataAdditionKind.OctThird_16,true},     {DataAdditionKind.OctThird_20,false},
      {DataAdditionKind.OctThird_25,false},    {DataAdditionKind.OctThird_31_5,true},   {DataAdditionKind.OctThird_40,false},
      {DataAdditionKind.OctThird_50,false},    {DataAdditionKind.OctThird_63,true},     {DataAdditionKind.OctThird_80,false},
      {DataAdditionKind.OctThird_100,false},   {DataAdditionKind.OctThird_125,true},    {DataAdditionKind.OctThird_160,false},
      {DataAdditionKind.OctThird_200,false},   {DataAdditionKind.OctThird_250,true},    {DataAdditionKind.OctThird_315,false},
      {DataAdditionKind.OctThird_400,false},   {DataAdditionKind.OctThird_500,true},    {DataAdditionKind.OctThird_630,false},
      {DataAdditionKind.OctThird_800,false},   {DataAdditionKind.OctThird_1k,true},     {DataAdditionKind.OctThird_1_25k,false},
      {DataAdditionKind.OctThird_1_6k,false},  {DataAdditionKind.OctThird_2k,true},     {DataAdditionKind.OctThird_2_5k,false},
      {DataAdditionKind.OctThird_3_15k,false}, {DataAdditionKind.OctThird_4k,true},     {DataAdditionKind.OctThird_5k,false},
      {DataAdditionKind.OctThird_6_3k,false},  {DataAdditionKind.OctThird_8k,true},     {DataAdditionKind.OctThird_10k,false},
      {DataAdditionKind.OctThird_12_5k,false}, {DataAdditionKind.OctThird_16k,true},    {DataAdditionKind.OctThird_20k,false}
    };

        /// <summary>
        /// ﾊﾞﾝﾄﾞ種類による縦軸のマーカーを2本にするか判断(総合ﾋﾟｰｸ用)
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, bool> Octave3_AllCenter = new Dictionary<DataAdditionKind, bool>
    {
      {DataAdditionKind.OctThird_1,true},      {DataAdditionKind.OctThird_1_25,false},   {DataAdditionKind.OctThird_1_6,false},
      {DataAdditionKind.OctThird_2,true},      {DataAdditionKind.OctThird_2_5,false},   {DataAdditionKind.OctThird_3_15,false},
      {DataAdditionKind.OctThird_4,true},       {DataAdditionKind.OctThird_5,false},     {DataAdditionKind.OctThird_6_3,false},
      {DataAdditionKind.OctThird_8,true},       {DataAdditionKind.OctThird_10,false},     {DataAdditionKind.OctThird_12_5,false},
      {DataAdditionKind.OctThird_16,true},      {DataAdditionKind.OctThird_20,false},     {DataAdditionKind.OctThird_25,false},
      {DataAdditionKind.OctThird_31_5,true},   {DataAdditionKind.OctThird_40,false},     {DataAdditionKind.OctThird_50,false},
      {DataAdditionKind.OctThird_63,true},     {DataAdditionKind.OctThird_80,false},     {DataAdditionKind.OctThird_100,false},
      {DataAdditionKind.OctThird_125,true},    {DataAdditionKind.OctThird_160,false},   {DataAdditionKind.OctThird_200,false},
      {DataAdditionKind.OctThird_250,true},    {DataAdditionKind.OctThird_315,false},   {DataAdditionKind.OctThird_400,false},
      {DataAdditionKind.OctThird_500,true},    {DataAdditionKind.OctThird_630,false},    {DataAdditionKind.OctThird_800,false},
      {DataAdditionKind.OctThird_1k,true},     {DataAdditionKind.OctThird_1_25k,false},  {DataAdditionKind.OctThird_1_6k,false},
      {DataAdditionKind.OctThird_2k,true},     {DataAdditionKind.OctThird_2_5k,false},   {DataAdditionKind.OctThird_3_15k,false},
      {DataAdditionKind.OctThird_4k,true},     {DataAdditionKind.OctThird_5k,false},     {DataAdditionKind.OctThird_6_3k,false},
      {DataAdditionKind.OctThird_8k,true},     {DataAdditionKind.OctThird_10k,false},    {DataAdditionKind.OctThird_12_5k,false},
      {DataAdditionKind.OctThird_16k,true},    {DataAdditionKind.OctThird_20k,false}
    };

        /// <summary>
        /// 選択可能な1/3ｵｸﾀｰﾌﾞﾊﾞﾝﾄﾞの種類(横軸ﾊﾞﾝﾄﾞ) SXA1対応
        /// </summary>
        public static DataAdditionKind[] Octave3_SXA1List = new DataAdditionKind[]
        {
            DataAdditionKind.OctThird_0_4, DataAdditionKind.OctThird_0_5,
            DataAdditionKind.OctThird_0_63, DataAdditionKind.OctThird_0_8,DataAdditionKind.OctThird_1,DataAdditionKind.OctThird_1_25,DataAdditionKind.OctThird_1_6,DataAdditionKind.OctThird_2,DataAdditionKind.OctThird_2_5,DataAdditionKind.OctThird_3_15
    ,DataAdditionKind.OctThird_4,DataAdditionKind.OctThird_5,DataAdditionKind.OctThird_6_3,DataAdditionKind.OctThird_8,DataAdditionKind.OctThird_10,DataAdditionKind.OctThird_12_5
    ,DataAdditionKind.OctThird_16,DataAdditionKind.OctThird_20,DataAdditionKind.OctThird_25,DataAdditionKind.OctThird_31_5,DataAdditionKind.OctThird_40,DataAdditionKind.OctThird_50
    ,DataAdditionKind.OctThird_63,DataAdditionKind.OctThird_80,DataAdditionKind.OctThird_100,DataAdditionKind.OctThird_125,DataAdditionKind.OctThird_160,DataAdditionKind.OctThird_200
    ,DataAdditionKind.OctThird_250,DataAdditionKind.OctThird_315,DataAdditionKind.OctThird_400,DataAdditionKind.OctThird_500,DataAdditionKind.OctThird_630,DataAdditionKind.OctThird_800
    ,DataAdditionKind.OctThird_1k,DataAdditionKind.OctThird_1_25k,DataAdditionKind.OctThird_1_6k,DataAdditionKind.OctThird_2k,DataAdditionKind.OctThird_2_5k,DataAdditionKind.OctThird_3_15k
    ,DataAdditionKind.OctThird_4k,DataAdditionKind.OctThird_5k,DataAdditionKind.OctThird_6_3k,DataAdditionKind.OctThird_8k,DataAdditionKind.OctThird_10k,DataAdditionKind.OctThird_12_5k,DataAdditionKind.OctThird_16k
    ,DataAdditionKind.OctThird_20k
        };

        /// <summary>
        /// listにあるインデックス番号取得
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, int> Octave3_SXA1ListIndex = new Dictionary<DataAdditionKind, int>()
    {
            { DataAdditionKind.OctThird_0_4, 7 }, { DataAdditionKind.OctThird_0_5, 7 + 1},{ DataAdditionKind.OctThird_0_63, 7 + 1 + 1}, { DataAdditionKind.OctThird_0_8, 7 + 1 + 1 + 1},
            {DataAdditionKind.OctThird_1,7 + 4},    { DataAdditionKind.OctThird_1_25,7 + 5},  {DataAdditionKind.OctThird_1_6,7 + 6},
      {DataAdditionKind.OctThird_2,7 + 7},     {DataAdditionKind.OctThird_2_5,7 + 8},   {DataAdditionKind.OctThird_3_15,7 + 9},
      {DataAdditionKind.OctThird_4,7 + 10},     {DataAdditionKind.OctThird_5,7 + 11},     {DataAdditionKind.OctThird_6_3,7 + 12},
      {DataAdditionKind.OctThird_8,7 + 13},     {DataAdditionKind.OctThird_10,7 + 14},     {DataAdditionKind.OctThird_12_5,7 + 15},
      {DataAdditionKind.OctThird_16,7 + 16},    {DataAdditionKind.OctThird_20,7 + 17},     {DataAdditionKind.OctThird_25,7 + 18},
      {DataAdditionKind.OctThird_31_5,7 + 19},  {DataAdditionKind.OctThird_40,7 + 20},    {DataAdditionKind.OctThird_50,7 + 21},
      {DataAdditionKind.OctThird_63,7 + 22},    {DataAdditionKind.OctThird_80,7 + 23},     {DataAdditionKind.OctThird_100,7 + 24},
      {DataAdditionKind.OctThird_125,7 + 25},   {DataAdditionKind.OctThird_160,7 + 26},   {DataAdditionKind.OctThird_200,7 + 27},
      {DataAdditionKind.OctThird_250,7 + 28},   {DataAdditionKind.OctThird_315,7 + 29},   {DataAdditionKind.OctThird_400,7 + 30},
      {DataAdditionKind.OctThird_500,7 + 31},   {DataAdditionKind.OctThird_630,7 + 32},
      {DataAdditionKind.OctThird_800,7 + 33},    {DataAdditionKind.OctThird_1k,7 + 34},      {DataAdditionKind.OctThird_1_25k,7 + 35},
      {DataAdditionKind.OctThird_1_6k,7 + 36},   {DataAdditionKind.OctThird_2k,7 + 37},      {DataAdditionKind.OctThird_2_5k,7 + 38},
      {DataAdditionKind.OctThird_3_15k,7 + 39},  {DataAdditionKind.OctThird_4k,7 + 40},      {DataAdditionKind.OctThird_5k,7 + 41},
      {DataAdditionKind.OctThird_6_3k,7 + 42},   {DataAdditionKind.OctThird_8k,7 + 43},      {DataAdditionKind.OctThird_10k,7 + 44},
      {DataAdditionKind.OctThird_12_5k,7 + 45},  {DataAdditionKind.OctThird_16k,7 + 46},     {DataAdditionKind.OctThird_20k,7 + 47}
    };

        /// <summary>
        /// ﾊﾞﾝﾄﾞ種類による縦軸のマーカーを2本にするか判断
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, bool> Octave3_SXA1Center = new Dictionary<DataAdditionKind, bool>
    {
            { DataAdditionKind.OctThird_0_4, false}, { DataAdditionKind.OctThird_0_5, true},{ DataAdditionKind.OctThird_0_63, false}, { DataAdditionKind.OctThird_0_8, false},
            {DataAdditionKind.OctThird_1,true},      {DataAdditionKind.OctThird_1_25,false},   {DataAdditionKind.OctThird_1_6,false},
      {DataAdditionKind.OctThird_2,true},      {DataAdditionKind.OctThird_2_5,false},   {DataAdditionKind.OctThird_3_15,false},
      {DataAdditionKind.OctThird_4,true},       {DataAdditionKind.OctThird_5,false},     {DataAdditionKind.OctThird_6_3,false},
      {DataAdditionKind.OctThird_8,true},       {DataAdditionKind.OctThird_10,false},     {DataAdditionKind.OctThird_12_5,false},
      {DataAdditionKind.OctThird_16,true},      {DataAdditionKind.OctThird_20,false},     {DataAdditionKind.OctThird_25,false},
      {DataAdditionKind.OctThird_31_5,true},   {DataAdditionKind.OctThird_40,false},     {DataAdditionKind.OctThird_50,false},
      {DataAdditionKind.OctThird_63,true},     {DataAdditionKind.OctThird_80,false},     {DataAdditionKind.OctThird_100,false},
      {DataAdditionKind.OctThird_125,true},    {DataAdditionKind.OctThird_160,false},   {DataAdditionKind.OctThird_200,false},
      {DataAdditionKind.OctThird_250,true},    {DataAdditionKind.OctThird_315,false},   {DataAdditionKind.OctThird_400,false},
      {DataAdditionKind.OctThird_500,true},    {DataAdditionKind.OctThird_630,false},    {DataAdditionKind.OctThird_800,false},
      {DataAdditionKind.OctThird_1k,true},     {DataAdditionKind.OctThird_1_25k,false},  {DataAdditionKind.OctThird_1_6k,false},
      {DataAdditionKind.OctThird_2k,true},     {DataAdditionKind.OctThird_2_5k,false},   {DataAdditionKind.OctThird_3_15k,false},
      {DataAdditionKind.OctThird_4k,true},     {DataAdditionKind.OctThird_5k,false},     {DataAdditionKind.OctThird_6_3k,false},
      {DataAdditionKind.OctThird_8k,true},     {DataAdditionKind.OctThird_10k,false},    {DataAdditionKind.OctThird_12_5k,false},
      {DataAdditionKind.OctThird_16k,true},    {DataAdditionKind.OctThird_20k,false}
    };

        /// <summary>
        /// 選択可能な1/1ｵｸﾀｰﾌﾞﾊﾞﾝﾄﾞの種類(横軸ﾊﾞﾝﾄﾞ) SXA1対応
        /// </summary>
        public static DataAdditionKind[] Octave1_SXA1List = new DataAdditionKind[]
        {
            DataAdditionKind.Oct_0_5,
              DataAdditionKind.Oct_1,DataAdditionKind.Oct_2,DataAdditionKind.Oct_4,DataAdditionKind.Oct_8,DataAdditionKind.Oct_16
    ,DataAdditionKind.Oct_31_5,DataAdditionKind.Oct_63,DataAdditionKind.Oct_125,DataAdditionKind.Oct_250,DataAdditionKind.Oct_500
    ,DataAdditionKind.Oct_1k,DataAdditionKind.Oct_2k,DataAdditionKind.Oct_4k,DataAdditionKind.Oct_8k,DataAdditionKind.Oct_16k
        };

        /// <summary>
        /// listにあるインデックス番号取得(SXA1用)
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, int> Octave1_SXA1ListIndex = new Dictionary<DataAdditionKind, int>()
        {
            {DataAdditionKind.Oct_0_5,   8 + OctaveSXA1AllMax-55},  
            { DataAdditionKind.Oct_1,   8 + 3 + OctaveSXA1AllMax - 55},    {DataAdditionKind.Oct_2,8 + 6 + OctaveSXA1AllMax-55},
          {DataAdditionKind.Oct_4,   8 + 9 + OctaveSXA1AllMax-55},   {DataAdditionKind.Oct_8,   8 + 12 + OctaveSXA1AllMax-55},
          {DataAdditionKind.Oct_16,  8 + 15 + OctaveSXA1AllMax-55},   {DataAdditionKind.Oct_31_5,8 + 18 + OctaveSXA1AllMax-55},
          {DataAdditionKind.Oct_63,  8 + 21 + OctaveSXA1AllMax-55},   {DataAdditionKind.Oct_125, 8 + 24 + OctaveSXA1AllMax-55},
          {DataAdditionKind.Oct_250, 8 + 27 + OctaveSXA1AllMax-55},   {DataAdditionKind.Oct_500, 8 + 30 + OctaveSXA1AllMax-55},  { DataAdditionKind.Oct_1k,   8 + 33 + OctaveSXA1AllMax-55},    {DataAdditionKind.Oct_2k,   8 + 36 + OctaveSXA1AllMax-55},
          {DataAdditionKind.Oct_4k,   8 + 39 + OctaveSXA1AllMax-55},   {DataAdditionKind.Oct_8k,   8 + 42 + OctaveSXA1AllMax-55},
          {DataAdditionKind.Oct_16k, 8 + 45 + OctaveSXA1AllMax-55}
        };

        /// <summary>
        /// 低域ﾋﾟｰｸ用軸ﾗﾍﾞﾙ
        /// </summary>
        public static readonly Dictionary<int, string> OctaveLabelLow = new Dictionary<int, string>()
    {
      {7,  "1"},   {13, "4"},
      {19, "16"},  {25, "63"},  {31, "250Hz"}
    };

        /// <summary>
        /// 中域ﾋﾟｰｸ用軸ﾗﾍﾞﾙ
        /// </summary>
        public static readonly Dictionary<int, string> OctaveLabelMid = new Dictionary<int, string>
    {
      {7,  "16"},   {13, "63"},
      {19, "250"},  {25, "1k"},  {31, "4k"},  {37, "16kHz"}
    };

        /// <summary>
        /// 総合ﾋﾟｰｸ用軸ﾗﾍﾞﾙ
        /// </summary>
        public static readonly Dictionary<int, string> OctaveLabelAll = new Dictionary<int, string>
    {
      {7,  "1"},   {13, "4"},
      {19, "16"},  {25, "63"},
      {31, "250"}, {37, "1k"},   {43, "4k"},   {49, "16kHz"}
    };

        /// <summary>
        /// 総合ピーク用軸ラベル (SXA1対応)
        /// </summary>
        public static readonly Dictionary<int, string> OctaveLabelSXA1 = new Dictionary<int, string>()
    {
      {11,  "1"},   {17, "4"},
      {23, "16"},  {29, "63"},
      {35, "250"}, {41, "1k"},   {47, "4k"},   {53, "16kHz"}
    };
    }
}
