/*
 * Holds the program's shared vocabulary: string keys for settings and file-information entries,
 * folder names, file extensions, weighting labels, numeric limits, and static tables that list
 * frequency bands and translate between data kinds, display kinds, channels and sampling-period
 * strings. VX55RTGetChDataKind reads one of the three VX55RTNoCh2ChDataKind dictionaries, chosen
 * by channel, to turn a channel-less data kind into a per-channel one. VX55RTDispKind2CmbIdx and
 * VX55RTCmbIdx2DispKind convert in both directions between a display kind and a position 0 to 7,
 * in the same order as DataDisplayListVX55RT. DispChStr turns a set of channel flags into a
 * comma-separated label. Every member is static, so all callers share the same array and
 * dictionary instances, and field initializers fill these tables before any of them is first read.
 */
using System.Collections.Generic;
using System;
using Steema.TeeChart.Styles;
using Steema.TeeChart;

namespace Drameza.ELVERIX.AS60
{
    /// <summary>
    /// AS-60を開発する前提で判断した共通定数です。
    /// </summary>
    public class CommonConst
    {
        /// <summary>
        /// プログラム名。
        /// </summary>
        public const string ProgramName = "AS-60 ";

        /// <summary>
        /// アプリケーション名。
        /// </summary>
        public const string ApplicationName = "AS-60";

        /// <summary>
        /// プログラム バージョン （BRAVITEC 基本形）
        /// </summary>
        public const string ProgramVersion = "3.3.0";   // $$ ver 3.3.0.0 $$

        /// <summary>
        /// プログラム バージョン （BRAVITEC NL62 指定）
        /// </summary>
        public const string ProgramVersionNL62 = "2.1.0";    // $$ ver 2.1.0.0 $$

        /// <summary>
        /// ファイル バージョン
        /// </summary>
        public const string FileVersion = "2.0.0";  // ファイルバージョンは数字 3 ケタ （X.X.X）のみ

        /// <summary>
        /// プログラム バージョン
        /// </summary>
        public const string ProgramVersion100 = "1.0.0";    // 計測ファイルバージョン(実験機での利用のみなので入れっぱ)

        /// <summary>
        /// プログラム バージョン
        /// </summary>
        public const string ProgramVersion200 = "2.0.0";    // 実験機データをつけてやりたい場合がある

        /// <summary>
        /// 製品版 VM-53/53A/55/57 計測ファイルバージョン
        /// </summary>
        public const string ProgramVersion300 = "3.0.0";    // 実験機データをつけてやりたい場合もある

        /// <summary>
        /// （VX55 次期バージョン対応）
        /// </summary>
        public const string ProgramVersion310 = "3.1.0";

        /// <summary>
        /// AS-60とAS-70の統合系 は FixVer
        /// </summary>
        public const string ProgramVersion320 = "3.2.0";

        /// <summary>
        /// sxa1_20160321_minmax プロジェクト
        /// sxa1 以降で開発された VM-57R5 の対応バージョン。
        /// </summary>
        public const string ProgramVersion330 = "3.3.0";

        /// <summary>
        /// グラフ表示の最大数。
        /// </summary>
        public const int GraphMaxCount = 32;

        /// <summary>
        /// 絶対指標の最大数。音圧レベルのケースです。
        /// </summary>
        public const int CalcMaxCount = 10;

        /// <summary>
        /// 絶対指標の最大数。
        /// NL-43/NL-53 の Main 用はLp+Off+Absolute が該当
        /// </summary>
        public const int CalcMaxCountNL43Lp = 11;
        /// <summary>
        /// 絶対指標の最大数。
        /// NL-43/NL-53 の Main 用はLeq+TM5_Off+Absolute が該当　
        /// </summary>
        public const int CalcMaxCountNL43Leq = 12;

        /// <summary>
        /// いきなりデータ判定計算を
        /// </summary>
        public const string Over = "Over";

        /// <summary>
        /// いきなりデータ判定計算を
        /// </summary>
        public const string Under = "Under";

        /// <summary>
        /// いきなりデータ判定計算を
        /// </summary>
        public const string X_Over = "X_Over";

        /// <summary>
        /// X_Under
        /// </summary>
        public const string X_Under = "X_Under";

        /// <summary>
        /// Y_Over
        /// </summary>
        public const string Y_Over = "Y_Over";

        /// <summary>
        /// Y_Under
        /// </summary>
        public const string Y_Under = "Y_Under";

        /// <summary>
        /// Z_Over
        /// </summary>
        public const string Z_Over = "Z_Over";

        /// <summary>
        /// Z_Under
        /// </summary>
        public const string Z_Under = "Z_Under";

        /// <summary>
        /// マーカー計算に使用。
        /// マーカー１
        /// </summary>
        public const string Marker1 = "Marker1";

        /// <summary>
        /// マーカー計算に使用。
        /// マーカー２
        /// </summary>
        public const string Marker2 = "Marker2";
        /// <summary>
        /// マーカー計算に使用。
        /// マーカー３
        /// </summary>
        public const string Marker3 = "Marker3";
        /// <summary>
        /// マーカー計算に使用。
        /// マーカー４
        /// </summary>
        public const string Marker4 = "Marker4";
        /// <summary>
        /// Marker name kept next to Marker1 through Marker4, and like them its value is the
        /// identifier written out. Invalid, just below, is the separate value that stands for a
        /// marker with no calculation result, so this string and that one must stay distinct.
        /// </summary>
        public const string UserMarker = "UserMarker";

        /// <summary>
        /// マーカー計算に使用
        /// Markerの計算結果がない
        /// </summary>
        public const string Invalid = "Invalid";
        
        /// <summary>
        /// グラフ結合時に使用
        /// グラフ結合時、Joinだったら、結合対象のチャンネル表示設定を優先する。
        /// </summary>
        public const string Join = "Join";

        /// <summary>
        /// グラフ結合時に使用
        /// 結合対象のデータが実験機で収録された音（Sound_*.dat or Sound_*.scf or NX32.dat or NX42.dat)かいなか
        /// </summary>
        public const string ActualSound = "ActualSound";
        /// <summary>
        /// グラフ結合時に使用
        /// 結合対象のデータが実験機で収録された音（Sound_*.dat）かいなか
        /// </summary>
        public const string SXA1Interval = "SXA1Interval";

        /// <summary>
        /// グラフ結合時に使用
        /// 結合対象のデータが収録の中で中断して作られたデータかどうか（Sound_*.dat or Sound_*.scf）
        /// </summary>
        public const string Pause = "Pause";

        /// <summary>
        /// 環境設定のアプリケーション。
        /// </summary>
        public const string Application = "Application";

        /// <summary>
        /// 環境設定のプログラム。
        /// </summary>
        public const string Program = "Program";

        /// <summary>
        /// 環境設定のバージョン。
        /// </summary>
        public const string Version = "Version";

        /// <summary>
        /// 環境設定のフォルダ名。
        /// </summary>
        public const string StoreFolderName = "StoreFolderName";

        /// <summary>
        /// 環境設定のファイル名。
        /// </summary>
        public const string StoreFileName = "StoreFileName";

        /// <summary>
        /// 環境設定の開始時間。
        /// </summary>
        public const string StartDate = "StartDate";

        /// <summary>
        /// 環境設定の終了時間。
        /// </summary>
        public const string EndDate = "EndDate";

        /// <summary>
        /// 環境設定の機器タイプ。
        /// </summary>
        public const string MachineType = "MachineType";

        /// <summary>
        /// 環境設定のグラフモード。
        /// </summary>
        public const string GraphMode = "GraphMode";

        /// <summary>
        /// 環境設定の測定モード。
        /// </summary>
        public const string MeasurementMode = "MeasurementMode";

        /// <summary>
        /// 環境設定の基準。
        /// </summary>
        public const string DBStandard = "dBStandard";

        /// <summary>
        /// 環境設定の属性_周波数。
        /// </summary>
        public const string AttributeFreq = "AttributeFreq";
        /// <summary>
        /// 環境設定の属性_周波数。
        /// VM-55Hz で変数化
        /// </summary>
        public const string AttributeFreqMain = "AttributeFreqMain";
        /// <summary>
        /// 環境設定の属性_周波数。
        /// VM-55Hz で変数化
        /// </summary>
        public const string AttributeFreqSub1 = "AttributeFreqSub1";
        /// <summary>
        /// 環境設定の属性_周波数。
        /// VM-55Hz で変数化
        /// </summary>
        public const string AttributeFreqSub2 = "AttributeFreqSub2";
        /// <summary>
        /// 環境設定の属性_周波数。
        /// VM-55Hz で変数化
        /// </summary>
        public const string AttributeFreqSub3 = "AttributeFreqSub3";

        /// <summary>
        /// 環境設定の属性_主チャンネル。
        /// </summary>
        public const string AttributeMainChannel = "AttributeMainChannel";

        /// <summary>
        /// 環境設定の属性_副チャンネル１。
        /// </summary>
        public const string AttributeSubChannel1 = "AttributeSubChannel1";

        /// <summary>
        /// 環境設定の属性_副チャンネル２。
        /// </summary>
        public const string AttributeSubChannel2 = "AttributeSubChannel2";

        /// <summary>
        /// 環境設定の属性_副チャンネル３。
        /// </summary>
        public const string AttributeSubChannel3 = "AttributeSubChannel3";

        /// <summary>
        /// 環境設定の属性_時間 。
        /// </summary>
        public const string AttributeTime = "AttributeTime";
        /// <summary>
        /// 環境設定の属性_時間。
        /// VM-55Hz で変数化
        /// </summary>
        public const string AttributeTimeMain = "AttributeTimeMain";
        /// <summary>
        /// 環境設定の属性_時間。
        /// VM-55Hz で変数化
        /// </summary>
        public const string AttributeTimeSub1 = "AttributeTimeSub1";
        /// <summary>
        /// 環境設定の属性_時間。
        /// VM-55Hz で変数化
        /// </summary>
        public const string AttributeTimeSub2 = "AttributeTimeSub2";
        /// <summary>
        /// 環境設定の属性_時間。
        /// VM-55Hz で変数化
        /// </summary>
        public const string AttributeTimeSub3 = "AttributeTimeSub3";

        /// <summary>
        /// 環境設定の移動平均間隔 
        /// </summary>
        public const string MovingLeqInterval = "MovingLeqInterval";

        /// <summary>
        /// 環境設定の並び替え順。
        /// </summary>
        public const string SamplingCycle = "SamplingCycle";

        /// <summary>
        /// 環境設定の計測時間設定
        /// </summary>
        public const string TimeSetting = "TimeSetting";
        
        /// <summary>
        /// 環境設定のインターバル時間
        /// </summary>
        public const string IntervalTime = "IntervalTime";

        /// <summary>
        /// 環境設定の計測時間
        /// </summary>
        public const string MeasurementTime = "MeasurementTime";

        /// <summary>
        /// 環境設定のデータ範囲(Lv/h Lv/v系のバリューゲイン)
        /// </summary>
        public const string LevelRange = "LevelRange";

        /// <summary>
        /// 環境設定のオプションフィルタ
        /// </summary>
        public const string OptionFilter = "OptionFilter";

        /// <summary>
        /// 環境設定のフィルタ周波数
        /// </summary>
        public const string FilterFrequency = "FilterFrequency";
        /// <summary>
        /// 環境設定のローパス周波数
        /// </summary>
        public const string LowPassFrequency = "LowPassFrequency";
        /// <summary>
        /// 環境設定のハイパスモード
        /// </summary>
        public const string HighPassMode = "HighPassMode";
        /// <summary>
        /// 環境設定の他計測単位 のトリガーレベル
        /// </summary>
        public const string AnotherUnit = "AnotherUnit";
        
        /// <summary>
        /// 環境設定のシリアル番号。
        /// </summary>
        public const string SerialNumber = "SerialNumber";

        /// <summary>
        /// 環境設定のマシンID。
        /// </summary>
        public const string MachineID = "MachineID";

        /// <summary>
        /// 環境設定の演算モード。（VM-55/VX-55 データでは使っていない）
        /// </summary>
        public const string AnalysisMode = "AnalysisMode";

        /// <summary>
        /// 環境設定のdB基準。（VM-55/VX-55 データでは使っていない）
        /// </summary>
        public const string dBStandard = "dB Standard";

        /// <summary>
        /// 環境設定のメモ１。（VM-55/VX-55 データでは使っていない）
        /// </summary>
        public const string Memo1 = "Memo1";

        /// <summary>
        /// 環境設定のメモ２。（VM-55/VX-55 データでは使っていない）
        /// </summary>
        public const string Memo2 = "Memo2";

        /// <summary>
        /// 環境設定のメモ３。（VM-55/VX-55 データでは使っていない）
        /// </summary>
        public const string Memo3 = "Memo3";

        /// <summary>
        /// ファイルフォルダ名。
        /// プロジェクトファイル上はこれ
        /// </summary>
        public const string Data = "Data";

        /// <summary>
        /// 環境設定の作業フォルダ。
        /// </summary>
        public const string TemporaryFolder = "TemporaryFolder";

        /// <summary>
        /// 環境設定のレビュー。
        /// </summary>
        public const string Review = "Review";

        /// <summary>
        /// 環境設定の選択グラフ。
        /// </summary>
        public const string SelectGraph = "SelectGraph";

        /// <summary>
        /// 環境設定の選択開始時間。 (Common Attributeのグラフで利用)
        /// </summary>
        public const string SelectStartDate = "SelectStartDate";

        /// <summary>
        /// 環境設定の選択終了時間。(Common Attributeのグラフで利用)
        /// </summary>
        public const string SelectEndDate = "SelectEndDate";

        /// <summary>
        /// 日時フォーマット。(Common Attributeのグラフで利用)
        /// </summary>
        public const string DateTimeSupFormat = "yyyy/MM/dd HH:mm:ss.fff";

        /// <summary>
        /// ファイル情報の保管庫。(StoreInformation)
        /// </summary>
        public const string Store = "Store";

        /// <summary>
        /// ファイル情報のコピーソース。
        /// Main Information で指しているデータのことをさすか
        /// </summary>
        public const string CopyIndex = "CopyIndex";

        /// <summary>
        /// ファイル情報の名前。
        /// </summary>
        public const string Name = "Name";

        /// <summary>
        /// ファイル情報のファイル名。
        /// </summary>
        public const string FileName = "FileName";

        /// <summary>
        /// ファイル情報のファイル名。(Main)
        /// 通常計測
        /// "DRAMEZA NA-42XXXXXXX.dat"
        /// </summary>
        public const string SupFileName = "SupFileName";

        /// <summary>
        /// ファイル情報の保管庫。
        /// </summary>
        public const string Graph = "Graph";

        /// <summary>
        /// ファイル情報のグラフSync。
        /// </summary>
        public const string Sync = "Sync";

        /// <summary>
        /// ファイル情報のYスケールモード。
        /// Y Scale Modeに当たる表記は
        /// Thisplotchart 上で設定するのが
        /// DisplayScaleKind YScaleKind 上で
        /// Main が１２４８番目、Sub が１２８８番めで設定
        /// </summary>
        public const string YScaleMode = "YScaleMode";

        /// <summary>
        /// ファイル情報のYスケール最高値
        /// </summary>
        public const string YScaleUpper = "YScaleUpper";

        /// <summary>
        /// ファイル情報のYスケール最小値
        /// </summary>
        public const string YScaleLower = "YScaleLower";

        /// <summary>
        /// ファイル情報のデータ有効文言(Available)。
        /// </summary>
        public const string DataValid = "DataValid";

        /// <summary>
        /// ファイル情報のデータ有効文言(Available)Count。
        /// </summary>
        public const string DataValidCount = "DataValidCount";

        /// <summary>
        /// 属性_周波数。
        /// </summary>
        public const string Sub_AttributeFreq = "Sub_AttributeFreq";

        /// <summary>
        /// 属性_時間。
        /// </summary>
        public const string Sub_AttributeTime = "Sub_AttributeTime";

        //------------------------ Band用

        /// <summary>
        /// 属性_周波数。
        /// </summary>
        public const string Band_AttributeFreq = "Band_AttributeFreq";

        /// <summary>
        /// 属性_時間。
        /// </summary>
        public const string Band_AttributeTime = "Band_AttributeTime";
        //------------------------ Band用

        /// <summary>
        /// 属性_時間。(第二オクターブ)
        /// </summary>
        public const string Band2_AttributeTime = "Band2_AttributeTime";


        //------------------------ グラフ配置レイアウト

        #region グローバル設定_データ表示
        /// <summary>
        /// パワー最小値
        /// </summary>
        public const string PowerLowerLimit = "P.O.ALowerLimit";
        /// <summary>
        /// パワー最大値
        /// </summary>
        public const string PowerUpperLimit = "P.O.AUpperLimit";
        /// <summary>
        /// オクターブ表示帯域
        /// </summary>
        public const string OctaveRange = "OctaveRange";
        #endregion

        #region 時間レベルカーソル
        /// <summary>
        /// カーソルでデータの種類
        /// </summary>
        public const string TimeLevelKind = "TimeLevelKind";

        /// <summary>
        /// オクターブカーソル種別
        /// </summary>
        public const string OctaveCursorKind = "OctaveCursorKind";

        /// <summary>
        /// オクターブ別指標選択設定種別
        /// </summary>
        public const string OctaveCalculationKind = "OctaveCalculationKind";

        /// <summary>
        /// カーソルCh
        /// </summary>
        public const string OctaveCursorCh = "OctaveCursorCh";

        /// <summary>
        /// 別データ選択Ch
        /// </summary>
        public const string OctaveCalculationCh = "OctaveCalculationCh";
        #endregion

        #region グローバル設定_日間変動特性
        /// <summary>
        /// 開始時間
        /// </summary>
        public const string DailyStartDate = "DailyStartDate";
        /// <summary>
        /// 終了時間
        /// </summary>
        public const string DailyEndDate = "DailyEndDate";
        /// <summary>
        /// モード
        /// </summary>
        public const string DailyMode = "DailyMode";

        /// <summary>
        /// (Period)開始時間
        /// </summary>
        public const string PeriodStatDate = "PeriodStatDate";
        /// <summary>
        /// (Period)終了時間
        /// </summary>
        public const string PeriodEndDate = "PeriodEndDate";
        /// <summary>
        /// (Period)モード
        /// </summary>
        public const string PeriodMode = "PeriodMode";

        /// <summary>
        /// (Period)スケール種別（数分の１）
        /// </summary>
        public const string YPeriodScaleMode = "YPeriodScaleMode";
        /// <summary>
        /// (Period)スケール種別MAX
        /// </summary>
        public const string YPeriodScaleUpper = "YPeriodScaleUpper";
        /// <summary>
        /// (Period)スケール種別MIN
        /// </summary>
        public const string YPeriodScaleLower = "YPeriodScaleLower";

        /// <summary>
        /// (Daily)スケール種別（数分の１）
        /// </summary>
        public const string YDailyScaleMode = "YDailyScaleMode";
        /// <summary>
        /// (Daily)スケール種別MAX
        /// </summary>
        public const string YDailyScaleUpper = "YDailyScaleUpper";
        /// <summary>
        /// (Daily)スケール種別MIN
        /// </summary>
        public const string YDailyScaleLower = "YDailyScaleLower";

        #endregion

        #region レポート作成用
        /// <summary>
        /// データID
        /// </summary>
        public const string DataIndex = "DataIndex";
        /// <summary>
        /// データ表示順
        /// </summary>
        public const string DataOrder = "DataOrder";
        /// <summary>従来
        /// オクターブ単体、１／３オクターブ単体で、再生記録したファイルに記録しています。
        /// </summary>
        public const string OctaveIndex = "FreqIndex";
        /// <summary>
        /// レポート
        /// </summary>
        public const string Report = "Report";

        #endregion
        //------------------------ グラフ配置レイアウト 

        /// <summary>
        /// フォルダ。
        /// </summary>
        public const string FolderStore = "STORE";

        /// <summary>
        /// フォルダ。
        /// </summary>
        public const string FolderData = "DATA";

        /// <summary>
        /// フォルダ。
        /// </summary>
        public const string FolderTemp = "TEMP";

        /// <summary>
        /// フォルダ。
        /// </summary>
        public const string FolderDummy = "DUMMY";

        /// <summary>
        /// フォルダ。
        /// </summary>
        public const string FolderSound = "SOUND";

        /// <summary>
        /// フォルダ。
        /// </summary>
        public const string FolderWave = "WAVE";

        /// <summary>
        /// 親ファイルのファイル名。
        /// </summary>
        public const string ParentFileName = "ParentFileName";

        /// <summary>
        /// 子ファイルのファイル名。
        /// </summary>
        public const string ChildFileName = "ChildFileName";

        /// <summary>
        /// プロジェクト拡張子。
        /// </summary>
        public const string ProjectExtension = ".rnp";

        /// <summary>
        /// 情報拡張子。
        /// </summary>
        public const string InformationExtension = ".xml";

        /// <summary>
        /// データ拡張子。
        /// </summary>
        public const string DataExtension = ".dat";

        /// <summary>
        /// CutDownデータ拡張子 1
        /// </summary>
        public const string CutDownDataExtension1 = ".da1";

        /// <summary>
        /// CutDownデータ拡張子 2
        /// </summary>
        public const string CutDownDataExtension2 = ".da2";

        /// <summary>
        /// CutDownデータ拡張子 3
        /// </summary>
        public const string CutDownDataExtension3 = ".da3";

        /// <summary>
        /// CSV拡張子。
        /// </summary>
        public const string CSVExtension = ".csv";

        /// <summary>
        /// 波形拡張子。
        /// </summary>
        public const string WaveExtension = ".wav";

        /// <summary>
        /// 振動拡張子。
        /// </summary>
        public const string VMDataExtension = ".rvd";

        /// <summary>
        /// CSV拡張子
        /// "独自仕様から.acc.csv([.][文字列([A-Za-z]+)]）へ任意リネームされていることも想定
        /// </summary>
        public const string OutputCsvExtension = ".csv";
        /// <summary>
        /// TSV拡張子
        /// "独自仕様から.acc.tsv([.][文字列([A-Za-z]+)]）へ任意リネームされていることも想定
        /// </summary>
        public const string OutputTsvExtension = ".tsv";
        /// <summary>
        /// EXCEL拡張子
        /// "独自仕様から.acc.xlsx([.][文字列([A-Za-z]+)]）へ任意リネームされていることも想定
        /// </summary>
        public const string OutputExcelExtension = ".xls";

        /// <summary>
        /// "Lv"
        /// </summary>
        public const string LvString = "Lv";
        /// <summary>
        /// "Lv/Lva"
        /// </summary>
        public const string LvLvaString = "Lv/Lva";
        /// <summary>
        /// "Lva"
        /// </summary>
        public const string LvaString = "Lva";
        /// <summary>
        /// コピーモード。
        /// </summary>
        public const int InValidCopyMode = -1;

        /// <summary>
        /// 計算間隔。
        /// </summary>
        public const int CalcDiv = 10;

        /// <summary>
        /// 1/10 CalcDiv ごとの集計２０秒を横軸に並べ直し総データ数
        /// カーソル　Lp/Leq　グラフ
        /// </summary>
        public const int LinearCount = 2400;

        /// <summary>
        /// 1/1000sec 計算ごとの集計２０秒を横軸に並べ直し総データ数
        /// フーリエ解析・インパルス応答解析のみ
        /// </summary>
        public const int LinearCount2 = 19200;

        /// <summary>
        /// 1/1000sec 計算ごとの集計４０秒を横軸に並べ直し総データ数
        /// フーリエ解析・インパルス応答解析のみ
        /// </summary>
        public const int LinearCount3 = 38400;

        /// <summary>
        /// 重み特性。
        /// </summary>
        public const string Z_FLAT = "FLAT";

        /// <summary>
        /// 重み特性。
        /// </summary>
        public const string A = "A";

        /// <summary>
        /// 重み特性。
        /// </summary>
        public const string C = "C";

        /// <summary>
        /// 重み特性。
        /// </summary>
        public const string Z = "Z";

        /// <summary>
        /// 重み特性。
        /// </summary>
        public const string G = "G";

        /// <summary>
        /// 重み特性。
        /// </summary>
        public const string Z_HPF = "Z(HPF)";

        /// <summary>
        /// 重み特性。
        /// </summary>
        public const string Z_LPF100 = "Z(LPF100Hz)";
        /// <summary>
        /// 重み特性。
        /// </summary>
        public const string Z_LPF500 = "Z(LPF500Hz)";

        /// <summary>
        /// 時間重み特性。
        /// </summary>
        public const string F = "F";

        /// <summary>
        /// 時間重み特性。
        /// </summary>
        public const string Fast = "Fast";

        /// <summary>
        /// 時間重み特性。
        /// </summary>
        public const string S = "S";

        /// <summary>
        /// 時間重み特性。
        /// </summary>
        public const string Slow = "Slow";

        /// <summary>
        /// 時間重み特性。
        /// </summary>
        public const string I = "I";

        /// <summary>
        /// トリガーレベル。
        /// </summary>
        public const string ms_1 = "1 ms";

        /// <summary>
        /// トリガーレベル。
        /// </summary>
        public const string ms_10 = "10 ms";
        /// <summary>
        /// Unspaced form of ms_10 ("10 ms"). The same spaced and unspaced pairs exist for 630 ms
        /// and 10 s. SamplingCount has both "10ms" and "10 ms" as keys and maps each to 10
        /// milliseconds, so either spelling resolves to the same period there. A third spelling
        /// such as "10 msec" is not a key, and the dictionary indexer would throw
        /// KeyNotFoundException for it.
        /// </summary>
        public const string ms10 = "10ms";

        /// <summary>
        /// トリガーレベル。
        /// </summary>
        public const string ms35 = "35ms";

        /// <summary>
        /// トリガーレベル。
        /// </summary>
        public const string ms_630 = "630 ms";

        /// <summary>
        /// 630 msにおいて、msは抜きにランダム化してある文字列を
        /// ProcessInformationでトリガーレベル定数文字列設定をするための定数。
        /// </summary>
        public const string ms630 = "630ms";

        /// <summary>
        /// トリガーレベル。
        /// </summary>
        public const string s_10 = "10 s";

        /// <summary>
        /// 10 sにおいて、空白は抜きにしてある文字列を
        /// ProcessInformationでトリガーレベル定数文字列設定をするための定数。
        /// </summary>
        public const string s10 = "10s";

        /// <summary>
        /// 判定2000
        /// </summary>
        public const int CutDown1 = 2000;

        /// <summary>
        /// 判定40
        /// </summary>
        public const int CutDown2 = 40;

        /// <summary>
        /// 判定4
        /// </summary>
        public const int CutDown3 = 4;

        /// <summary>
        /// 表示設定)。
        /// </summary>
        public const string ON = "On";

        /// <summary>
        /// X ch で、増強装置になっていた時
        /// 実験機から上がってくる文字列は　"ON" だった
        /// </summary>
        public const string U_ON = "ON";

        /// <summary>
        /// 表示設定)。
        /// </summary>
        public const string OFF = "Off";

        /// <summary>
        /// X ch で、増強装置になっていた時
        /// 実験機から上がってくる文字列は　"OFF" だった
        /// </summary>
        public const string U_OFF = "OFF";

        /// <summary>
        /// 表示設定)。
        /// エネルギー平均値
        /// </summary>
        public const string L = "L";

        /// <summary>
        /// 表示設定)。
        /// エネルギー平均値
        /// </summary>
        public const string Leq = "Leq";

        /// <summary>
        /// Leq ＋5dB
        /// </summary>
        public const string Ltm5 = "Ltm5";

        /// <summary>
        /// 表示設定)。
        /// 最高値
        /// </summary>
        public const string Lpeak = "Lpeak";

        /// <summary>
        /// 表示設定)。
        /// 最高値
        /// </summary>
        public const string Lmax = "Lmax";

        /// <summary>
        /// 表示設定)。
        /// 最低値
        /// </summary>
        public const string Lmin = "Lmin";

        /// <summary>
        /// 表示設定)。
        /// 暴露
        /// </summary>
        public const string LE = "LE";

        /// <summary>
        /// aは算出名はしない
        /// 表示設定)。
        /// Ｌｙ
        /// </summary>
        public const string Ly = "Ly";

        /// <summary>
        /// aは算出名はしない
        /// 表示設定)。
        /// Ｌｙ
        /// </summary>
        public const string Ly2 = "Ly2";

        /// <summary>
        /// イベント解析時間帯平均レベル(時刻で指定した時間で平均レベル
        /// </summary>
        public const string LIeq = "LIeq";

        /// <summary>
        /// 移動平均 LAeq
        /// </summary>
        public const string Leq_mov = "Leq,mov";

        /// <summary>
        /// VM53/53A/55/57方振動計 計測値単位
        /// </summary>
        public const string VM53SamplingUnit = " s";

        /// <summary>
        /// NA-42/43 SF-5536での　Sampling Cycleで使うからか
        /// </summary>
        public const string s063 = "0.63s";

        /// <summary>
        /// VM-57/55/55a/53/53aで使用しているか補間データは
        /// </summary>
        public const string NoData = "-";

        /// <summary>
        /// NA-28でオクターブ指標の入力確認で利用。
        /// </summary>
        public const string NA28Octave1Mode = "1/1oct";

        /// <summary>
        /// NA-28でオクターブ指標の入力確認で利用。
        /// </summary>
        public const string NA28Octave3Mode = "1/3oct";

        /// <summary>
        /// NA-28でオクターブ指標の入力確認で利用。
        /// </summary>
        public const string NA28OctaveBMode = "1/1&1/3oct";

        /// <summary>
        /// NA-28でオクターブ指標の入力確認で利用。
        /// </summary>
        public const string NA28SLMMode = "SLM";

        /// <summary>
        /// Octave-mode label for NX42RT data. Unlike the NA28 labels ("1/1oct", "1/3oct"), it
        /// spells the mode out in words, so a text comparison must use the constant of the matching
        /// device family. The text "Octave" is also the start of NX43RTOctaveBMode, so a StartsWith
        /// or Contains test would match the combined mode too; only an exact comparison keeps the
        /// two apart.
        /// </summary>
        public const string NX42RTOctave1Mode = "Octave";
        /// <summary>
        /// Defined as the NX42 constant rather than its own literal, so both names always hold the
        /// same text, and editing the NX42 value changes this one as well. Both are const, so the
        /// text is copied into calling code at compile time, and callers built against an older
        /// value keep it until they are rebuilt.
        /// </summary>
        public const string NX43RTOctave1Mode = NX42RTOctave1Mode;


        /// <summary>
        /// Third-octave label for NX42RT data, with a space between "1/3" and "Octave". It differs
        /// from NA28Octave3Mode ("1/3oct") in both spacing and wording. It also appears inside
        /// NX43RTOctaveBMode, so a substring test would match the combined mode as well.
        /// </summary>
        public const string NX42RTOctave3Mode = "1/3 Octave";
        /// <summary>
        /// Alias of the NX42 third-octave label, in the same way NX43RTOctave1Mode aliases the
        /// octave label, so the two families always share one third-octave text.
        /// </summary>
        public const string NX43RTOctave3Mode = NX42RTOctave3Mode;


        /// <summary>
        /// Combined octave plus third-octave label, with no NX42 counterpart here. Its text is the
        /// two single-mode labels joined by " + ": "Octave" + " + " + "1/3 Octave". OctaveAllList
        /// is the one band table that mixes both kinds: POA, then the 11 octave bands from Oct_16
        /// to Oct_16k, then the 33 third-octave bands from OctThird_12_5 to OctThird_20k, 45
        /// entries in all.
        /// </summary>
        public const string NX43RTOctaveBMode = "Octave + 1/3 Octave";

        /// <summary>
        /// Milliseconds in one second. SamplingCount stores its periods in milliseconds, so
        /// dividing one of its values by this gives seconds. For example, "1sec" maps to 1000,
        /// equal to this constant, and "5min" maps to 300000, so 300000 / 1000 = 300 seconds. In
        /// int arithmetic "25ms" gives 25 / 1000 = 0. The largest entry, 86400000 for "24hour",
        /// fits in an int, but multiplying it by USEC_PER_SEC in int arithmetic would go past
        /// int.MaxValue.
        /// </summary>
        public const int Sec1 = 1000;
        /// <summary>
        /// 1秒のマイクロ秒数
        /// </summary>
        public const int USEC_PER_SEC = 1000000;
        /// <summary>
        /// MixFile定数
        /// 1/10メモリ、工場出荷値。型式、号機によって違うことがある
        /// </summary>
        public const int SXA1InvalidDta = 2147483600;

        /// <summary>
        /// フォルダ置き換えファイル。
        /// \FolderReplace.fas
        /// </summary>
        public const string FolderReplace = "\\FolderReplace.fas";

        /// <summary>
        /// 連続オクターブの列名用
        /// 注記：見栄えをよくするための記載検討の余地あり
        /// </summary>
        public const string DispRT1_Octave1 = "RT1 oct.";
        /// <summary>
        /// 連続オクターブの列名用
        /// 注記：見栄えをよくするための記載検討の余地あり
        /// </summary>
        public const string DispRT2_Octave1 = "RT2 oct.";
        /// <summary>
        /// 注記：見栄えをよくするための記載検討の余地あり
        /// </summary>
        public const string DispRT1_Octave3 = "RT1 1/3 oct.";
        /// <summary>
        /// 注記：見栄えをよくするための記載検討の余地あり
        /// </summary>
        public const string DispRT2_Octave3 = "RT2 1/3 oct.";

        /// <summary>
        /// POAの列名用
        /// </summary>
        public const string DispPOA = "P.O.A";
        /// <summary>
        /// RT1の列名用
        /// </summary>
        public const string DispRT1 = "RT1";
        /// <summary>
        /// RT2の列名用
        /// </summary>
        public const string DispRT2 = "RT2";

        /// <summary>
        /// 追加演算Band用
        /// </summary>
        public const string Additional_Band = "Additional_Band";

        /// <summary>
        /// 接続されているFilterの種類をチャンネル文字列と組み合わせて判断するときに使用
        /// "FilterKindCH1"を判定するときの"Ch1"文字列部分。
        /// VM-55aの表示・VM-57R5表示の6chリニアスケールの両方のチャンネル情報を
        /// 1chリニアスケール表示の情報から作り出すために使用
        /// </summary>
        public const string Dis_Partial_Over_All = "Dis_Partial_Over_All";  //注記：別名も作っておくとAttribute情報に依存したつくりになっているときに都合がよい。

        /// <summary>
        /// コンボボックスのインデックス（RT1+RT2）
        /// </summary>
        public const int CmbIndex_RT1RT2 = 0;

        /// <summary>
        /// コンボボックスのインデックス（RT1）
        /// </summary>
        public const int CmbIndex_RT1 = 1;

        /// <summary>
        /// チャンネル指定のないデータ種別を、指定チャンネルのデータ種別に変換します。
        /// X/Y/Z 以外は X として扱います。
        /// </summary>
        public static DataAdditionKind VX55RTGetChDataKind(VibrationChannel ch, DataAdditionKind dak)
        {
            // Starting value for the result. Every case below assigns it, so NoData is never what
            // comes back. A data kind that is not a key of the chosen dictionary makes the indexer
            // throw KeyNotFoundException instead of falling back to this value. Each of the three
            // tables has the same 25 keys: Lvx, Lvax, and the channel-less third-octave kinds from
            // OctThird_1 up to OctThird_160. Per-channel inputs such as Lvy or OctThird_1_X, and
            // bands above 160 such as OctThird_200, are not keys.
            DataAdditionKind result = DataAdditionKind.NoData;
            // The channel is compared for equality, not tested bit by bit as DispChStr does. A
            // value with several channel bits set matches no case and goes to the default branch.
            switch (ch)
            {
                // The X table maps each channel-less key to its _X kind. Lvx and Lvax map to
                // themselves, because those two names also serve as the channel-less keys for the
                // overall levels.
                case VibrationChannel.X:
                    // For example, dak = OctThird_31_5 gives OctThird_31_5_X.
                    result = VX55RTNoCh2ChDataKind_X[dak];
                    break;
                // In the Y table, Lvx becomes Lvy and Lvax becomes Lvay. Callers therefore pass
                // the X-named level kinds even when they want the Y channel.
                case VibrationChannel.Y:
                    // For example, dak = OctThird_12_5 gives OctThird_12_5_Y, and dak = Lvx gives
                    // Lvy.
                    result = VX55RTNoCh2ChDataKind_Y[dak];
                    break;
                // The Z table maps the same keys to Lvz, Lvaz and the _Z third-octave kinds. For
                // example, OctThird_160, the highest band in these tables, gives OctThird_160_Z.
                case VibrationChannel.Z:
                    result = VX55RTNoCh2ChDataKind_Z[dak];
                    break;
                // Any value other than exactly X, Y or Z, including a combined or empty channel
                // value, is read through the X table. The result is then an X kind.
                default:
                    result = VX55RTNoCh2ChDataKind_X[dak];
                    break;
            }
            // The reverse step is VX55RTChDataKindXYZ2NoCh, which maps each of the three
            // per-channel kinds, and the channel-less kind itself, back to the channel-less key.
            // So for a valid key, VX55RTChDataKindXYZ2NoCh[VX55RTGetChDataKind(ch, dak)] equals
            // dak, and VX55RTCh gives the channel of the returned kind.
            return result;
        }

        /// <summary>
        /// 表示種別からコンボボックスのインデックスを求めます。
        /// </summary>
        public static int VX55RTDispKind2CmbIdx(DataDisplayKind ddk)
        {
            // Fallback index. Kinds with no case here, such as LE, Leq_mov, Lpeak, LIeq and Ltm5
            // (all listed in DataDisplayList43RT), come back as 0, the Leq slot. A round trip
            // through VX55RTCmbIdx2DispKind therefore turns them into Leq.
            int index = 0;
            // The cases number the kinds 0 to 7 in the same order as DataDisplayListVX55RT. The
            // result is therefore also the kind's position in that array, and the combo box must
            // list its items in that order.
            switch (ddk)
            {
                // Leq at 0 is both a real case and the fallback, so a returned 0 alone does not
                // show that Leq was passed.
                case DataDisplayKind.Leq: index = 0; break;
                // Lmax is 1 and Lmin is 2 here. DataDisplayList puts LE between Leq and Lmax, so
                // positions in that array are one higher than these indexes, with Lmax at 2 and
                // Lmin at 3. Indexing the wrong list with this result selects the neighbouring
                // kind.
                case DataDisplayKind.Lmax: index = 1; break;
                case DataDisplayKind.Lmin: index = 2; break;
                // The five LN kinds take 3 to 7 in numeric order. A kind added after LN5 needs
                // index 8 here, a case 8 in VX55RTCmbIdx2DispKind and a ninth combo entry;
                // otherwise it falls back to 0.
                case DataDisplayKind.LN1: index = 3; break;
                case DataDisplayKind.LN2: index = 4; break;
                case DataDisplayKind.LN3: index = 5; break;
                case DataDisplayKind.LN4: index = 6; break;
                case DataDisplayKind.LN5: index = 7; break;
            }
            // The result is always between 0 and 7, so it fits an eight-item combo box without a
            // range check.
            return index;
        }

        /// <summary>
        /// コンボボックスのインデックスから表示種別を求めます。
        /// </summary>
        public static DataDisplayKind VX55RTCmbIdx2DispKind(int index)
        {
            // Fallback kind. Any index without a case, such as -1 or 8, yields Leq, so an
            // out-of-range selection reads as the first entry instead of throwing.
            DataDisplayKind kind = DataDisplayKind.Leq;
            // This is the exact inverse of VX55RTDispKind2CmbIdx for indexes 0 to 7 and the eight
            // kinds they name. For example, index 4 gives LN2, and LN2 gives 4 back.
            switch (index)
            {
                // Index 0 and every unmatched index both give Leq, so this case and the default
                // above return the same value.
                case 0: kind = DataDisplayKind.Leq; break;
                case 1: kind = DataDisplayKind.Lmax; break;
                case 2: kind = DataDisplayKind.Lmin; break;
                // Indexes 3 to 7 select LN1 to LN5 in order, matching positions 3 to 7 of
                // DataDisplayListVX55RT. DataDisplayList and DataDisplayList43RT both put LE at
                // position 1, so LN1 sits at 4 in those arrays, not 3.
                case 3: kind = DataDisplayKind.LN1; break;
                case 4: kind = DataDisplayKind.LN2; break;
                case 5: kind = DataDisplayKind.LN3; break;
                case 6: kind = DataDisplayKind.LN4; break;
                case 7: kind = DataDisplayKind.LN5; break;
            }
            // The result is always one of the eight kinds in DataDisplayListVX55RT.
            // dictDataDispKind has an entry for each of them, so it can be used to get the
            // matching DataKind without a missing-key error.
            return kind;
        }

        /// <summary>
        /// チャンネルの表示文字列（例 "X,Y,Z"）を作ります。
        /// </summary>
        public static string DispChStr(VibrationChannel ch)
        {
            // Names are collected in X, Y, Z order, so the label never depends on the order in
            // which the flags were combined.
            List<string> names = new List<string>();
            // Bitwise test, so each axis present in a combined value is found on its own. A value
            // holding X and Z adds "X", skips "Y" and later adds "Z".
            if ((ch & VibrationChannel.X) == VibrationChannel.X)
            {
                names.Add("X");
            }
            // Y is checked second, so it always sits between X and Z in the label.
            if ((ch & VibrationChannel.Y) == VibrationChannel.Y)
            {
                names.Add("Y");
            }
            // Z is checked last. With only Z set, the label is just "Z" with no comma.
            if ((ch & VibrationChannel.Z) == VibrationChannel.Z)
            {
                names.Add("Z");
            }
            // string.Join puts a comma only between names, with no spaces. X and Z give "X,Z", all
            // three give "X,Y,Z", and a value with none of the three bits set gives an empty
            // string, not null.
            return string.Join(",", names);
        }

        /// <summary>
        /// NX-43RT の表示種別一覧
        /// </summary>
        public static DataDisplayKind[] DataDisplayList43RT = new DataDisplayKind[]
        {
            DataDisplayKind.Leq, DataDisplayKind.LE, DataDisplayKind.Lmax, DataDisplayKind.Lmin,
            DataDisplayKind.LN1, DataDisplayKind.LN2, DataDisplayKind.LN3, DataDisplayKind.LN4, DataDisplayKind.LN5,
            DataDisplayKind.Leq_mov, DataDisplayKind.Lpeak, DataDisplayKind.LIeq, DataDisplayKind.Ltm5
        };

        /// <summary>
        /// RT1 オクターブ一覧
        /// </summary>
        public static DataAdditionKind[] Octave1_ListRT1 = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.RT1_Oct1_16, DataAdditionKind.RT1_Oct1_31_5, DataAdditionKind.RT1_Oct1_63, DataAdditionKind.RT1_Oct1_125,
            DataAdditionKind.RT1_Oct1_250, DataAdditionKind.RT1_Oct1_500, DataAdditionKind.RT1_Oct1_1k, DataAdditionKind.RT1_Oct1_2k,
            DataAdditionKind.RT1_Oct1_4k, DataAdditionKind.RT1_Oct1_8k, DataAdditionKind.RT1_Oct1_16k
        };

        /// <summary>
        /// RT2 オクターブ一覧
        /// </summary>
        public static DataAdditionKind[] Octave1_ListRT2 = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.RT2_Oct1_16, DataAdditionKind.RT2_Oct1_31_5, DataAdditionKind.RT2_Oct1_63, DataAdditionKind.RT2_Oct1_125,
            DataAdditionKind.RT2_Oct1_250, DataAdditionKind.RT2_Oct1_500, DataAdditionKind.RT2_Oct1_1k, DataAdditionKind.RT2_Oct1_2k,
            DataAdditionKind.RT2_Oct1_4k, DataAdditionKind.RT2_Oct1_8k, DataAdditionKind.RT2_Oct1_16k
        };

        /// <summary>
        /// RT1 1/3オクターブ一覧
        /// </summary>
        public static DataAdditionKind[] Octave3_ListRT1 = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.RT1_Oct3_12_5, DataAdditionKind.RT1_Oct3_16, DataAdditionKind.RT1_Oct3_20, DataAdditionKind.RT1_Oct3_25,
            DataAdditionKind.RT1_Oct3_31_5, DataAdditionKind.RT1_Oct3_40, DataAdditionKind.RT1_Oct3_50, DataAdditionKind.RT1_Oct3_63,
            DataAdditionKind.RT1_Oct3_80, DataAdditionKind.RT1_Oct3_100, DataAdditionKind.RT1_Oct3_125, DataAdditionKind.RT1_Oct3_160,
            DataAdditionKind.RT1_Oct3_200, DataAdditionKind.RT1_Oct3_250, DataAdditionKind.RT1_Oct3_315, DataAdditionKind.RT1_Oct3_400,
            DataAdditionKind.RT1_Oct3_500, DataAdditionKind.RT1_Oct3_630, DataAdditionKind.RT1_Oct3_800, DataAdditionKind.RT1_Oct3_1k,
            DataAdditionKind.RT1_Oct3_1_25k, DataAdditionKind.RT1_Oct3_1_6k, DataAdditionKind.RT1_Oct3_2k, DataAdditionKind.RT1_Oct3_2_5k,
            DataAdditionKind.RT1_Oct3_3_15k, DataAdditionKind.RT1_Oct3_4k, DataAdditionKind.RT1_Oct3_5k, DataAdditionKind.RT1_Oct3_6_3k,
            DataAdditionKind.RT1_Oct3_8k, DataAdditionKind.RT1_Oct3_10k, DataAdditionKind.RT1_Oct3_12_5k, DataAdditionKind.RT1_Oct3_16k,
            DataAdditionKind.RT1_Oct3_20k
        };

        /// <summary>
        /// RT2 1/3オクターブ一覧
        /// </summary>
        public static DataAdditionKind[] Octave3_ListRT2 = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.RT2_Oct3_12_5, DataAdditionKind.RT2_Oct3_16, DataAdditionKind.RT2_Oct3_20, DataAdditionKind.RT2_Oct3_25,
            DataAdditionKind.RT2_Oct3_31_5, DataAdditionKind.RT2_Oct3_40, DataAdditionKind.RT2_Oct3_50, DataAdditionKind.RT2_Oct3_63,
            DataAdditionKind.RT2_Oct3_80, DataAdditionKind.RT2_Oct3_100, DataAdditionKind.RT2_Oct3_125, DataAdditionKind.RT2_Oct3_160,
            DataAdditionKind.RT2_Oct3_200, DataAdditionKind.RT2_Oct3_250, DataAdditionKind.RT2_Oct3_315, DataAdditionKind.RT2_Oct3_400,
            DataAdditionKind.RT2_Oct3_500, DataAdditionKind.RT2_Oct3_630, DataAdditionKind.RT2_Oct3_800, DataAdditionKind.RT2_Oct3_1k,
            DataAdditionKind.RT2_Oct3_1_25k, DataAdditionKind.RT2_Oct3_1_6k, DataAdditionKind.RT2_Oct3_2k, DataAdditionKind.RT2_Oct3_2_5k,
            DataAdditionKind.RT2_Oct3_3_15k, DataAdditionKind.RT2_Oct3_4k, DataAdditionKind.RT2_Oct3_5k, DataAdditionKind.RT2_Oct3_6_3k,
            DataAdditionKind.RT2_Oct3_8k, DataAdditionKind.RT2_Oct3_10k, DataAdditionKind.RT2_Oct3_12_5k, DataAdditionKind.RT2_Oct3_16k,
            DataAdditionKind.RT2_Oct3_20k
        };

        /// <summary>
        /// RT1 オクターブ一覧（1Hz～）
        /// </summary>
        public static DataAdditionKind[] Octave1_63ListRT1 = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.RT1_Oct1_1, DataAdditionKind.RT1_Oct1_2, DataAdditionKind.RT1_Oct1_4, DataAdditionKind.RT1_Oct1_8,
            DataAdditionKind.RT1_Oct1_16, DataAdditionKind.RT1_Oct1_31_5, DataAdditionKind.RT1_Oct1_63, DataAdditionKind.RT1_Oct1_125,
            DataAdditionKind.RT1_Oct1_250, DataAdditionKind.RT1_Oct1_500, DataAdditionKind.RT1_Oct1_1k, DataAdditionKind.RT1_Oct1_2k,
            DataAdditionKind.RT1_Oct1_4k, DataAdditionKind.RT1_Oct1_8k, DataAdditionKind.RT1_Oct1_16k
        };

        /// <summary>
        /// RT2 オクターブ一覧（1Hz～）
        /// </summary>
        public static DataAdditionKind[] Octave1_63ListRT2 = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.RT2_Oct1_1, DataAdditionKind.RT2_Oct1_2, DataAdditionKind.RT2_Oct1_4, DataAdditionKind.RT2_Oct1_8,
            DataAdditionKind.RT2_Oct1_16, DataAdditionKind.RT2_Oct1_31_5, DataAdditionKind.RT2_Oct1_63, DataAdditionKind.RT2_Oct1_125,
            DataAdditionKind.RT2_Oct1_250, DataAdditionKind.RT2_Oct1_500, DataAdditionKind.RT2_Oct1_1k, DataAdditionKind.RT2_Oct1_2k,
            DataAdditionKind.RT2_Oct1_4k, DataAdditionKind.RT2_Oct1_8k, DataAdditionKind.RT2_Oct1_16k
        };

        /// <summary>
        /// RT1 1/3オクターブ一覧（1Hz～）
        /// </summary>
        public static DataAdditionKind[] Octave3_63ListRT1 = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.RT1_Oct3_1, DataAdditionKind.RT1_Oct3_1_25, DataAdditionKind.RT1_Oct3_1_6, DataAdditionKind.RT1_Oct3_2,
            DataAdditionKind.RT1_Oct3_2_5, DataAdditionKind.RT1_Oct3_3_15, DataAdditionKind.RT1_Oct3_4, DataAdditionKind.RT1_Oct3_5,
            DataAdditionKind.RT1_Oct3_6_3, DataAdditionKind.RT1_Oct3_8, DataAdditionKind.RT1_Oct3_10,
            DataAdditionKind.RT1_Oct3_12_5, DataAdditionKind.RT1_Oct3_16, DataAdditionKind.RT1_Oct3_20, DataAdditionKind.RT1_Oct3_25,
            DataAdditionKind.RT1_Oct3_31_5, DataAdditionKind.RT1_Oct3_40, DataAdditionKind.RT1_Oct3_50, DataAdditionKind.RT1_Oct3_63,
            DataAdditionKind.RT1_Oct3_80, DataAdditionKind.RT1_Oct3_100, DataAdditionKind.RT1_Oct3_125, DataAdditionKind.RT1_Oct3_160,
            DataAdditionKind.RT1_Oct3_200, DataAdditionKind.RT1_Oct3_250, DataAdditionKind.RT1_Oct3_315, DataAdditionKind.RT1_Oct3_400,
            DataAdditionKind.RT1_Oct3_500, DataAdditionKind.RT1_Oct3_630, DataAdditionKind.RT1_Oct3_800, DataAdditionKind.RT1_Oct3_1k,
            DataAdditionKind.RT1_Oct3_1_25k, DataAdditionKind.RT1_Oct3_1_6k, DataAdditionKind.RT1_Oct3_2k, DataAdditionKind.RT1_Oct3_2_5k,
            DataAdditionKind.RT1_Oct3_3_15k, DataAdditionKind.RT1_Oct3_4k, DataAdditionKind.RT1_Oct3_5k, DataAdditionKind.RT1_Oct3_6_3k,
            DataAdditionKind.RT1_Oct3_8k, DataAdditionKind.RT1_Oct3_10k, DataAdditionKind.RT1_Oct3_12_5k, DataAdditionKind.RT1_Oct3_16k,
            DataAdditionKind.RT1_Oct3_20k
        };

        /// <summary>
        /// RT2 1/3オクターブ一覧（1Hz～）
        /// </summary>
        public static DataAdditionKind[] Octave3_63ListRT2 = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.RT2_Oct3_1, DataAdditionKind.RT2_Oct3_1_25, DataAdditionKind.RT2_Oct3_1_6, DataAdditionKind.RT2_Oct3_2,
            DataAdditionKind.RT2_Oct3_2_5, DataAdditionKind.RT2_Oct3_3_15, DataAdditionKind.RT2_Oct3_4, DataAdditionKind.RT2_Oct3_5,
            DataAdditionKind.RT2_Oct3_6_3, DataAdditionKind.RT2_Oct3_8, DataAdditionKind.RT2_Oct3_10,
            DataAdditionKind.RT2_Oct3_12_5, DataAdditionKind.RT2_Oct3_16, DataAdditionKind.RT2_Oct3_20, DataAdditionKind.RT2_Oct3_25,
            DataAdditionKind.RT2_Oct3_31_5, DataAdditionKind.RT2_Oct3_40, DataAdditionKind.RT2_Oct3_50, DataAdditionKind.RT2_Oct3_63,
            DataAdditionKind.RT2_Oct3_80, DataAdditionKind.RT2_Oct3_100, DataAdditionKind.RT2_Oct3_125, DataAdditionKind.RT2_Oct3_160,
            DataAdditionKind.RT2_Oct3_200, DataAdditionKind.RT2_Oct3_250, DataAdditionKind.RT2_Oct3_315, DataAdditionKind.RT2_Oct3_400,
            DataAdditionKind.RT2_Oct3_500, DataAdditionKind.RT2_Oct3_630, DataAdditionKind.RT2_Oct3_800, DataAdditionKind.RT2_Oct3_1k,
            DataAdditionKind.RT2_Oct3_1_25k, DataAdditionKind.RT2_Oct3_1_6k, DataAdditionKind.RT2_Oct3_2k, DataAdditionKind.RT2_Oct3_2_5k,
            DataAdditionKind.RT2_Oct3_3_15k, DataAdditionKind.RT2_Oct3_4k, DataAdditionKind.RT2_Oct3_5k, DataAdditionKind.RT2_Oct3_6_3k,
            DataAdditionKind.RT2_Oct3_8k, DataAdditionKind.RT2_Oct3_10k, DataAdditionKind.RT2_Oct3_12_5k, DataAdditionKind.RT2_Oct3_16k,
            DataAdditionKind.RT2_Oct3_20k
        };

        /// <summary>
        /// RT1 オクターブ一覧（HPF）
        /// </summary>
        public static DataAdditionKind[] HPFOctave1_63ListRT1 = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.RT1_Oct1_16, DataAdditionKind.RT1_Oct1_31_5, DataAdditionKind.RT1_Oct1_63, DataAdditionKind.RT1_Oct1_125,
            DataAdditionKind.RT1_Oct1_250, DataAdditionKind.RT1_Oct1_500, DataAdditionKind.RT1_Oct1_1k, DataAdditionKind.RT1_Oct1_2k,
            DataAdditionKind.RT1_Oct1_4k, DataAdditionKind.RT1_Oct1_8k, DataAdditionKind.RT1_Oct1_16k
        };

        /// <summary>
        /// RT2 オクターブ一覧（HPF）
        /// </summary>
        public static DataAdditionKind[] HPFOctave1_63ListRT2 = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.RT2_Oct1_16, DataAdditionKind.RT2_Oct1_31_5, DataAdditionKind.RT2_Oct1_63, DataAdditionKind.RT2_Oct1_125,
            DataAdditionKind.RT2_Oct1_250, DataAdditionKind.RT2_Oct1_500, DataAdditionKind.RT2_Oct1_1k, DataAdditionKind.RT2_Oct1_2k,
            DataAdditionKind.RT2_Oct1_4k, DataAdditionKind.RT2_Oct1_8k, DataAdditionKind.RT2_Oct1_16k
        };

        /// <summary>
        /// RT1 1/3オクターブ一覧（HPF）
        /// </summary>
        public static DataAdditionKind[] HPFOctave3_63ListRT1 = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.RT1_Oct3_12_5, DataAdditionKind.RT1_Oct3_16, DataAdditionKind.RT1_Oct3_20, DataAdditionKind.RT1_Oct3_25,
            DataAdditionKind.RT1_Oct3_31_5, DataAdditionKind.RT1_Oct3_40, DataAdditionKind.RT1_Oct3_50, DataAdditionKind.RT1_Oct3_63,
            DataAdditionKind.RT1_Oct3_80, DataAdditionKind.RT1_Oct3_100, DataAdditionKind.RT1_Oct3_125, DataAdditionKind.RT1_Oct3_160,
            DataAdditionKind.RT1_Oct3_200, DataAdditionKind.RT1_Oct3_250, DataAdditionKind.RT1_Oct3_315, DataAdditionKind.RT1_Oct3_400,
            DataAdditionKind.RT1_Oct3_500, DataAdditionKind.RT1_Oct3_630, DataAdditionKind.RT1_Oct3_800, DataAdditionKind.RT1_Oct3_1k,
            DataAdditionKind.RT1_Oct3_1_25k, DataAdditionKind.RT1_Oct3_1_6k, DataAdditionKind.RT1_Oct3_2k, DataAdditionKind.RT1_Oct3_2_5k,
            DataAdditionKind.RT1_Oct3_3_15k, DataAdditionKind.RT1_Oct3_4k, DataAdditionKind.RT1_Oct3_5k, DataAdditionKind.RT1_Oct3_6_3k,
            DataAdditionKind.RT1_Oct3_8k, DataAdditionKind.RT1_Oct3_10k, DataAdditionKind.RT1_Oct3_12_5k, DataAdditionKind.RT1_Oct3_16k,
            DataAdditionKind.RT1_Oct3_20k
        };

        /// <summary>
        /// RT2 1/3オクターブ一覧（HPF）
        /// </summary>
        public static DataAdditionKind[] HPFOctave3_63ListRT2 = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.RT2_Oct3_12_5, DataAdditionKind.RT2_Oct3_16, DataAdditionKind.RT2_Oct3_20, DataAdditionKind.RT2_Oct3_25,
            DataAdditionKind.RT2_Oct3_31_5, DataAdditionKind.RT2_Oct3_40, DataAdditionKind.RT2_Oct3_50, DataAdditionKind.RT2_Oct3_63,
            DataAdditionKind.RT2_Oct3_80, DataAdditionKind.RT2_Oct3_100, DataAdditionKind.RT2_Oct3_125, DataAdditionKind.RT2_Oct3_160,
            DataAdditionKind.RT2_Oct3_200, DataAdditionKind.RT2_Oct3_250, DataAdditionKind.RT2_Oct3_315, DataAdditionKind.RT2_Oct3_400,
            DataAdditionKind.RT2_Oct3_500, DataAdditionKind.RT2_Oct3_630, DataAdditionKind.RT2_Oct3_800, DataAdditionKind.RT2_Oct3_1k,
            DataAdditionKind.RT2_Oct3_1_25k, DataAdditionKind.RT2_Oct3_1_6k, DataAdditionKind.RT2_Oct3_2k, DataAdditionKind.RT2_Oct3_2_5k,
            DataAdditionKind.RT2_Oct3_3_15k, DataAdditionKind.RT2_Oct3_4k, DataAdditionKind.RT2_Oct3_5k, DataAdditionKind.RT2_Oct3_6_3k,
            DataAdditionKind.RT2_Oct3_8k, DataAdditionKind.RT2_Oct3_10k, DataAdditionKind.RT2_Oct3_12_5k, DataAdditionKind.RT2_Oct3_16k,
            DataAdditionKind.RT2_Oct3_20k
        };

        /// <summary>
        /// 表示種別一覧
        /// </summary>
        public static DataDisplayKind[] DataDisplayList = new DataDisplayKind[]
        {
            DataDisplayKind.Leq, DataDisplayKind.LE, DataDisplayKind.Lmax, DataDisplayKind.Lmin,
            DataDisplayKind.LN1, DataDisplayKind.LN2, DataDisplayKind.LN3, DataDisplayKind.LN4, DataDisplayKind.LN5
        };

        /// <summary>
        /// オクターブ一覧
        /// </summary>
        public static DataAdditionKind[] Octave1List = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.Oct_16, DataAdditionKind.Oct_31_5, DataAdditionKind.Oct_63, DataAdditionKind.Oct_125,
            DataAdditionKind.Oct_250, DataAdditionKind.Oct_500, DataAdditionKind.Oct_1k, DataAdditionKind.Oct_2k,
            DataAdditionKind.Oct_4k, DataAdditionKind.Oct_8k, DataAdditionKind.Oct_16k
        };

        /// <summary>
        /// 1/3オクターブ一覧
        /// </summary>
        public static DataAdditionKind[] Octave3List = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.OctThird_12_5, DataAdditionKind.OctThird_16, DataAdditionKind.OctThird_20, DataAdditionKind.OctThird_25,
            DataAdditionKind.OctThird_31_5, DataAdditionKind.OctThird_40, DataAdditionKind.OctThird_50, DataAdditionKind.OctThird_63,
            DataAdditionKind.OctThird_80, DataAdditionKind.OctThird_100, DataAdditionKind.OctThird_125, DataAdditionKind.OctThird_160,
            DataAdditionKind.OctThird_200, DataAdditionKind.OctThird_250, DataAdditionKind.OctThird_315, DataAdditionKind.OctThird_400,
            DataAdditionKind.OctThird_500, DataAdditionKind.OctThird_630, DataAdditionKind.OctThird_800, DataAdditionKind.OctThird_1k,
            DataAdditionKind.OctThird_1_25k, DataAdditionKind.OctThird_1_6k, DataAdditionKind.OctThird_2k, DataAdditionKind.OctThird_2_5k,
            DataAdditionKind.OctThird_3_15k, DataAdditionKind.OctThird_4k, DataAdditionKind.OctThird_5k, DataAdditionKind.OctThird_6_3k,
            DataAdditionKind.OctThird_8k, DataAdditionKind.OctThird_10k, DataAdditionKind.OctThird_12_5k, DataAdditionKind.OctThird_16k,
            DataAdditionKind.OctThird_20k
        };

        /// <summary>
        /// オクターブ＋1/3オクターブ一覧
        /// </summary>
        public static DataAdditionKind[] OctaveAllList = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.Oct_16, DataAdditionKind.Oct_31_5, DataAdditionKind.Oct_63, DataAdditionKind.Oct_125,
            DataAdditionKind.Oct_250, DataAdditionKind.Oct_500, DataAdditionKind.Oct_1k, DataAdditionKind.Oct_2k,
            DataAdditionKind.Oct_4k, DataAdditionKind.Oct_8k, DataAdditionKind.Oct_16k,
            DataAdditionKind.OctThird_12_5, DataAdditionKind.OctThird_16, DataAdditionKind.OctThird_20, DataAdditionKind.OctThird_25,
            DataAdditionKind.OctThird_31_5, DataAdditionKind.OctThird_40, DataAdditionKind.OctThird_50, DataAdditionKind.OctThird_63,
            DataAdditionKind.OctThird_80, DataAdditionKind.OctThird_100, DataAdditionKind.OctThird_125, DataAdditionKind.OctThird_160,
            DataAdditionKind.OctThird_200, DataAdditionKind.OctThird_250, DataAdditionKind.OctThird_315, DataAdditionKind.OctThird_400,
            DataAdditionKind.OctThird_500, DataAdditionKind.OctThird_630, DataAdditionKind.OctThird_800, DataAdditionKind.OctThird_1k,
            DataAdditionKind.OctThird_1_25k, DataAdditionKind.OctThird_1_6k, DataAdditionKind.OctThird_2k, DataAdditionKind.OctThird_2_5k,
            DataAdditionKind.OctThird_3_15k, DataAdditionKind.OctThird_4k, DataAdditionKind.OctThird_5k, DataAdditionKind.OctThird_6_3k,
            DataAdditionKind.OctThird_8k, DataAdditionKind.OctThird_10k, DataAdditionKind.OctThird_12_5k, DataAdditionKind.OctThird_16k,
            DataAdditionKind.OctThird_20k
        };

        /// <summary>
        /// オクターブ一覧（NL-62）
        /// </summary>
        public static DataAdditionKind[] Octave1_62List = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.Oct_1, DataAdditionKind.Oct_2, DataAdditionKind.Oct_4, DataAdditionKind.Oct_8,
            DataAdditionKind.Oct_16, DataAdditionKind.Oct_31_5, DataAdditionKind.Oct_63, DataAdditionKind.Oct_125,
            DataAdditionKind.Oct_250, DataAdditionKind.Oct_500, DataAdditionKind.Oct_1k, DataAdditionKind.Oct_2k,
            DataAdditionKind.Oct_4k, DataAdditionKind.Oct_8k, DataAdditionKind.Oct_16k
        };

        /// <summary>
        /// 1/3オクターブ一覧（NL-62）
        /// </summary>
        public static DataAdditionKind[] Octave3_62List = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.OctThird_1, DataAdditionKind.OctThird_1_25, DataAdditionKind.OctThird_1_6, DataAdditionKind.OctThird_2,
            DataAdditionKind.OctThird_2_5, DataAdditionKind.OctThird_3_15, DataAdditionKind.OctThird_4, DataAdditionKind.OctThird_5,
            DataAdditionKind.OctThird_6_3, DataAdditionKind.OctThird_8, DataAdditionKind.OctThird_10,
            DataAdditionKind.OctThird_12_5, DataAdditionKind.OctThird_16, DataAdditionKind.OctThird_20, DataAdditionKind.OctThird_25,
            DataAdditionKind.OctThird_31_5, DataAdditionKind.OctThird_40, DataAdditionKind.OctThird_50, DataAdditionKind.OctThird_63,
            DataAdditionKind.OctThird_80, DataAdditionKind.OctThird_100, DataAdditionKind.OctThird_125, DataAdditionKind.OctThird_160,
            DataAdditionKind.OctThird_200, DataAdditionKind.OctThird_250, DataAdditionKind.OctThird_315, DataAdditionKind.OctThird_400,
            DataAdditionKind.OctThird_500, DataAdditionKind.OctThird_630, DataAdditionKind.OctThird_800, DataAdditionKind.OctThird_1k,
            DataAdditionKind.OctThird_1_25k, DataAdditionKind.OctThird_1_6k, DataAdditionKind.OctThird_2k, DataAdditionKind.OctThird_2_5k,
            DataAdditionKind.OctThird_3_15k, DataAdditionKind.OctThird_4k, DataAdditionKind.OctThird_5k, DataAdditionKind.OctThird_6_3k,
            DataAdditionKind.OctThird_8k, DataAdditionKind.OctThird_10k, DataAdditionKind.OctThird_12_5k, DataAdditionKind.OctThird_16k,
            DataAdditionKind.OctThird_20k
        };

        /// <summary>
        /// オクターブ一覧（NL-62 HPF）
        /// </summary>
        public static DataAdditionKind[] HPFOctave1_62List = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.Oct_16, DataAdditionKind.Oct_31_5, DataAdditionKind.Oct_63, DataAdditionKind.Oct_125,
            DataAdditionKind.Oct_250, DataAdditionKind.Oct_500, DataAdditionKind.Oct_1k, DataAdditionKind.Oct_2k,
            DataAdditionKind.Oct_4k, DataAdditionKind.Oct_8k, DataAdditionKind.Oct_16k
        };

        /// <summary>
        /// 1/3オクターブ一覧（NL-62 HPF）
        /// </summary>
        public static DataAdditionKind[] HPFOctave3_62List = new DataAdditionKind[]
        {
            DataAdditionKind.POA,
            DataAdditionKind.OctThird_12_5, DataAdditionKind.OctThird_16, DataAdditionKind.OctThird_20, DataAdditionKind.OctThird_25,
            DataAdditionKind.OctThird_31_5, DataAdditionKind.OctThird_40, DataAdditionKind.OctThird_50, DataAdditionKind.OctThird_63,
            DataAdditionKind.OctThird_80, DataAdditionKind.OctThird_100, DataAdditionKind.OctThird_125, DataAdditionKind.OctThird_160,
            DataAdditionKind.OctThird_200, DataAdditionKind.OctThird_250, DataAdditionKind.OctThird_315, DataAdditionKind.OctThird_400,
            DataAdditionKind.OctThird_500, DataAdditionKind.OctThird_630, DataAdditionKind.OctThird_800, DataAdditionKind.OctThird_1k,
            DataAdditionKind.OctThird_1_25k, DataAdditionKind.OctThird_1_6k, DataAdditionKind.OctThird_2k, DataAdditionKind.OctThird_2_5k,
            DataAdditionKind.OctThird_3_15k, DataAdditionKind.OctThird_4k, DataAdditionKind.OctThird_5k, DataAdditionKind.OctThird_6_3k,
            DataAdditionKind.OctThird_8k, DataAdditionKind.OctThird_10k, DataAdditionKind.OctThird_12_5k, DataAdditionKind.OctThird_16k,
            DataAdditionKind.OctThird_20k
        };

        /// <summary>
        /// オクターブ一覧（SXA1）
        /// </summary>
        public static DataAdditionKind[] Octave1_SXA1List = new DataAdditionKind[]
        {
            DataAdditionKind.Oct_0_5, DataAdditionKind.Oct_1, DataAdditionKind.Oct_2, DataAdditionKind.Oct_4,
            DataAdditionKind.Oct_8, DataAdditionKind.Oct_16, DataAdditionKind.Oct_31_5, DataAdditionKind.Oct_63,
            DataAdditionKind.Oct_125, DataAdditionKind.Oct_250, DataAdditionKind.Oct_500, DataAdditionKind.Oct_1k,
            DataAdditionKind.Oct_2k, DataAdditionKind.Oct_4k, DataAdditionKind.Oct_8k, DataAdditionKind.Oct_16k
        };

        /// <summary>
        /// 1/3オクターブ一覧（SXA1）
        /// </summary>
        public static DataAdditionKind[] Octave3_SXA1List = new DataAdditionKind[]
        {
            DataAdditionKind.OctThird_0_4, DataAdditionKind.OctThird_0_5, DataAdditionKind.OctThird_0_63, DataAdditionKind.OctThird_0_8,
            DataAdditionKind.OctThird_1, DataAdditionKind.OctThird_1_25, DataAdditionKind.OctThird_1_6, DataAdditionKind.OctThird_2,
            DataAdditionKind.OctThird_2_5, DataAdditionKind.OctThird_3_15, DataAdditionKind.OctThird_4, DataAdditionKind.OctThird_5,
            DataAdditionKind.OctThird_6_3, DataAdditionKind.OctThird_8, DataAdditionKind.OctThird_10,
            DataAdditionKind.OctThird_12_5, DataAdditionKind.OctThird_16, DataAdditionKind.OctThird_20, DataAdditionKind.OctThird_25,
            DataAdditionKind.OctThird_31_5, DataAdditionKind.OctThird_40, DataAdditionKind.OctThird_50, DataAdditionKind.OctThird_63,
            DataAdditionKind.OctThird_80, DataAdditionKind.OctThird_100, DataAdditionKind.OctThird_125, DataAdditionKind.OctThird_160,
            DataAdditionKind.OctThird_200, DataAdditionKind.OctThird_250, DataAdditionKind.OctThird_315, DataAdditionKind.OctThird_400,
            DataAdditionKind.OctThird_500, DataAdditionKind.OctThird_630, DataAdditionKind.OctThird_800, DataAdditionKind.OctThird_1k,
            DataAdditionKind.OctThird_1_25k, DataAdditionKind.OctThird_1_6k, DataAdditionKind.OctThird_2k, DataAdditionKind.OctThird_2_5k,
            DataAdditionKind.OctThird_3_15k, DataAdditionKind.OctThird_4k, DataAdditionKind.OctThird_5k, DataAdditionKind.OctThird_6_3k,
            DataAdditionKind.OctThird_8k, DataAdditionKind.OctThird_10k, DataAdditionKind.OctThird_12_5k, DataAdditionKind.OctThird_16k,
            DataAdditionKind.OctThird_20k
        };

        /// <summary>
        /// VX-55RT の表示種別一覧
        /// </summary>
        public static DataDisplayKind[] DataDisplayListVX55RT = new DataDisplayKind[]
        {
            DataDisplayKind.Leq, DataDisplayKind.Lmax, DataDisplayKind.Lmin,
            DataDisplayKind.LN1, DataDisplayKind.LN2, DataDisplayKind.LN3, DataDisplayKind.LN4, DataDisplayKind.LN5
        };

        /// <summary>
        /// VX-55RT 1/3オクターブ一覧（X ch 80Hzまで）
        /// </summary>
        public static DataAdditionKind[] Oct3_VX55RTList80Hz_X = new DataAdditionKind[]
        {
            DataAdditionKind.OctThird_1_X, DataAdditionKind.OctThird_1_25_X, DataAdditionKind.OctThird_1_6_X, DataAdditionKind.OctThird_2_X,
            DataAdditionKind.OctThird_2_5_X, DataAdditionKind.OctThird_3_15_X, DataAdditionKind.OctThird_4_X, DataAdditionKind.OctThird_5_X,
            DataAdditionKind.OctThird_6_3_X, DataAdditionKind.OctThird_8_X, DataAdditionKind.OctThird_10_X, DataAdditionKind.OctThird_12_5_X,
            DataAdditionKind.OctThird_16_X, DataAdditionKind.OctThird_20_X, DataAdditionKind.OctThird_25_X, DataAdditionKind.OctThird_31_5_X,
            DataAdditionKind.OctThird_40_X, DataAdditionKind.OctThird_50_X, DataAdditionKind.OctThird_63_X, DataAdditionKind.OctThird_80_X
        };

        /// <summary>
        /// VX-55RT 1/3オクターブ一覧（X ch）
        /// </summary>
        public static DataAdditionKind[] Oct3_VX55RTList_X = new DataAdditionKind[]
        {
            DataAdditionKind.OctThird_1_X, DataAdditionKind.OctThird_1_25_X, DataAdditionKind.OctThird_1_6_X, DataAdditionKind.OctThird_2_X,
            DataAdditionKind.OctThird_2_5_X, DataAdditionKind.OctThird_3_15_X, DataAdditionKind.OctThird_4_X, DataAdditionKind.OctThird_5_X,
            DataAdditionKind.OctThird_6_3_X, DataAdditionKind.OctThird_8_X, DataAdditionKind.OctThird_10_X, DataAdditionKind.OctThird_12_5_X,
            DataAdditionKind.OctThird_16_X, DataAdditionKind.OctThird_20_X, DataAdditionKind.OctThird_25_X, DataAdditionKind.OctThird_31_5_X,
            DataAdditionKind.OctThird_40_X, DataAdditionKind.OctThird_50_X, DataAdditionKind.OctThird_63_X, DataAdditionKind.OctThird_80_X,
            DataAdditionKind.OctThird_100_X, DataAdditionKind.OctThird_125_X, DataAdditionKind.OctThird_160_X
        };

        /// <summary>
        /// VX-55RT 1/3オクターブ一覧（Y ch）
        /// </summary>
        public static DataAdditionKind[] Oct3_VX55RTList_Y = new DataAdditionKind[]
        {
            DataAdditionKind.OctThird_1_Y, DataAdditionKind.OctThird_1_25_Y, DataAdditionKind.OctThird_1_6_Y, DataAdditionKind.OctThird_2_Y,
            DataAdditionKind.OctThird_2_5_Y, DataAdditionKind.OctThird_3_15_Y, DataAdditionKind.OctThird_4_Y, DataAdditionKind.OctThird_5_Y,
            DataAdditionKind.OctThird_6_3_Y, DataAdditionKind.OctThird_8_Y, DataAdditionKind.OctThird_10_Y, DataAdditionKind.OctThird_12_5_Y,
            DataAdditionKind.OctThird_16_Y, DataAdditionKind.OctThird_20_Y, DataAdditionKind.OctThird_25_Y, DataAdditionKind.OctThird_31_5_Y,
            DataAdditionKind.OctThird_40_Y, DataAdditionKind.OctThird_50_Y, DataAdditionKind.OctThird_63_Y, DataAdditionKind.OctThird_80_Y,
            DataAdditionKind.OctThird_100_Y, DataAdditionKind.OctThird_125_Y, DataAdditionKind.OctThird_160_Y
        };

        /// <summary>
        /// VX-55RT 1/3オクターブ一覧（Z ch）
        /// </summary>
        public static DataAdditionKind[] Oct3_VX55RTList_Z = new DataAdditionKind[]
        {
            DataAdditionKind.OctThird_1_Z, DataAdditionKind.OctThird_1_25_Z, DataAdditionKind.OctThird_1_6_Z, DataAdditionKind.OctThird_2_Z,
            DataAdditionKind.OctThird_2_5_Z, DataAdditionKind.OctThird_3_15_Z, DataAdditionKind.OctThird_4_Z, DataAdditionKind.OctThird_5_Z,
            DataAdditionKind.OctThird_6_3_Z, DataAdditionKind.OctThird_8_Z, DataAdditionKind.OctThird_10_Z, DataAdditionKind.OctThird_12_5_Z,
            DataAdditionKind.OctThird_16_Z, DataAdditionKind.OctThird_20_Z, DataAdditionKind.OctThird_25_Z, DataAdditionKind.OctThird_31_5_Z,
            DataAdditionKind.OctThird_40_Z, DataAdditionKind.OctThird_50_Z, DataAdditionKind.OctThird_63_Z, DataAdditionKind.OctThird_80_Z,
            DataAdditionKind.OctThird_100_Z, DataAdditionKind.OctThird_125_Z, DataAdditionKind.OctThird_160_Z
        };

        /// <summary>
        /// VX-55RT の Lv 表示一覧
        /// </summary>
        public static DataAdditionKind[] VX55RTLvDispList = new DataAdditionKind[]
        {
            DataAdditionKind.Lvx, DataAdditionKind.Lvy, DataAdditionKind.Lvz,
            DataAdditionKind.Lvax, DataAdditionKind.Lvay, DataAdditionKind.Lvaz,
            DataAdditionKind.OctThird_1_X, DataAdditionKind.OctThird_1_25_X, DataAdditionKind.OctThird_1_6_X, DataAdditionKind.OctThird_2_X,
            DataAdditionKind.OctThird_2_5_X, DataAdditionKind.OctThird_3_15_X, DataAdditionKind.OctThird_4_X, DataAdditionKind.OctThird_5_X,
            DataAdditionKind.OctThird_6_3_X, DataAdditionKind.OctThird_8_X, DataAdditionKind.OctThird_10_X, DataAdditionKind.OctThird_12_5_X,
            DataAdditionKind.OctThird_16_X, DataAdditionKind.OctThird_20_X, DataAdditionKind.OctThird_25_X, DataAdditionKind.OctThird_31_5_X,
            DataAdditionKind.OctThird_40_X, DataAdditionKind.OctThird_50_X, DataAdditionKind.OctThird_63_X, DataAdditionKind.OctThird_80_X,
            DataAdditionKind.OctThird_100_X, DataAdditionKind.OctThird_125_X, DataAdditionKind.OctThird_160_X,
            DataAdditionKind.OctThird_1_Y, DataAdditionKind.OctThird_1_25_Y, DataAdditionKind.OctThird_1_6_Y, DataAdditionKind.OctThird_2_Y,
            DataAdditionKind.OctThird_2_5_Y, DataAdditionKind.OctThird_3_15_Y, DataAdditionKind.OctThird_4_Y, DataAdditionKind.OctThird_5_Y,
            DataAdditionKind.OctThird_6_3_Y, DataAdditionKind.OctThird_8_Y, DataAdditionKind.OctThird_10_Y, DataAdditionKind.OctThird_12_5_Y,
            DataAdditionKind.OctThird_16_Y, DataAdditionKind.OctThird_20_Y, DataAdditionKind.OctThird_25_Y, DataAdditionKind.OctThird_31_5_Y,
            DataAdditionKind.OctThird_40_Y, DataAdditionKind.OctThird_50_Y, DataAdditionKind.OctThird_63_Y, DataAdditionKind.OctThird_80_Y,
            DataAdditionKind.OctThird_100_Y, DataAdditionKind.OctThird_125_Y, DataAdditionKind.OctThird_160_Y,
            DataAdditionKind.OctThird_1_Z, DataAdditionKind.OctThird_1_25_Z, DataAdditionKind.OctThird_1_6_Z, DataAdditionKind.OctThird_2_Z,
            DataAdditionKind.OctThird_2_5_Z, DataAdditionKind.OctThird_3_15_Z, DataAdditionKind.OctThird_4_Z, DataAdditionKind.OctThird_5_Z,
            DataAdditionKind.OctThird_6_3_Z, DataAdditionKind.OctThird_8_Z, DataAdditionKind.OctThird_10_Z, DataAdditionKind.OctThird_12_5_Z,
            DataAdditionKind.OctThird_16_Z, DataAdditionKind.OctThird_20_Z, DataAdditionKind.OctThird_25_Z, DataAdditionKind.OctThird_31_5_Z,
            DataAdditionKind.OctThird_40_Z, DataAdditionKind.OctThird_50_Z, DataAdditionKind.OctThird_63_Z, DataAdditionKind.OctThird_80_Z,
            DataAdditionKind.OctThird_100_Z, DataAdditionKind.OctThird_125_Z, DataAdditionKind.OctThird_160_Z
        };

        /// <summary>
        /// VX-55RT のデータ種別とチャンネルの対応
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, VibrationChannel> VX55RTCh = new Dictionary<DataAdditionKind, VibrationChannel>()
        {
            { DataAdditionKind.Lvx, VibrationChannel.X }, { DataAdditionKind.Lvax, VibrationChannel.X },
            { DataAdditionKind.OctThird_1_X, VibrationChannel.X }, { DataAdditionKind.OctThird_1_25_X, VibrationChannel.X },
            { DataAdditionKind.OctThird_1_6_X, VibrationChannel.X }, { DataAdditionKind.OctThird_2_X, VibrationChannel.X },
            { DataAdditionKind.OctThird_2_5_X, VibrationChannel.X }, { DataAdditionKind.OctThird_3_15_X, VibrationChannel.X },
            { DataAdditionKind.OctThird_4_X, VibrationChannel.X }, { DataAdditionKind.OctThird_5_X, VibrationChannel.X },
            { DataAdditionKind.OctThird_6_3_X, VibrationChannel.X }, { DataAdditionKind.OctThird_8_X, VibrationChannel.X },
            { DataAdditionKind.OctThird_10_X, VibrationChannel.X }, { DataAdditionKind.OctThird_12_5_X, VibrationChannel.X },
            { DataAdditionKind.OctThird_16_X, VibrationChannel.X }, { DataAdditionKind.OctThird_20_X, VibrationChannel.X },
            { DataAdditionKind.OctThird_25_X, VibrationChannel.X }, { DataAdditionKind.OctThird_31_5_X, VibrationChannel.X },
            { DataAdditionKind.OctThird_40_X, VibrationChannel.X }, { DataAdditionKind.OctThird_50_X, VibrationChannel.X },
            { DataAdditionKind.OctThird_63_X, VibrationChannel.X }, { DataAdditionKind.OctThird_80_X, VibrationChannel.X },
            { DataAdditionKind.OctThird_100_X, VibrationChannel.X }, { DataAdditionKind.OctThird_125_X, VibrationChannel.X },
            { DataAdditionKind.OctThird_160_X, VibrationChannel.X },
            { DataAdditionKind.Lvy, VibrationChannel.Y }, { DataAdditionKind.Lvay, VibrationChannel.Y },
            { DataAdditionKind.OctThird_1_Y, VibrationChannel.Y }, { DataAdditionKind.OctThird_1_25_Y, VibrationChannel.Y },
            { DataAdditionKind.OctThird_1_6_Y, VibrationChannel.Y }, { DataAdditionKind.OctThird_2_Y, VibrationChannel.Y },
            { DataAdditionKind.OctThird_2_5_Y, VibrationChannel.Y }, { DataAdditionKind.OctThird_3_15_Y, VibrationChannel.Y },
            { DataAdditionKind.OctThird_4_Y, VibrationChannel.Y }, { DataAdditionKind.OctThird_5_Y, VibrationChannel.Y },
            { DataAdditionKind.OctThird_6_3_Y, VibrationChannel.Y }, { DataAdditionKind.OctThird_8_Y, VibrationChannel.Y },
            { DataAdditionKind.OctThird_10_Y, VibrationChannel.Y }, { DataAdditionKind.OctThird_12_5_Y, VibrationChannel.Y },
            { DataAdditionKind.OctThird_16_Y, VibrationChannel.Y }, { DataAdditionKind.OctThird_20_Y, VibrationChannel.Y },
            { DataAdditionKind.OctThird_25_Y, VibrationChannel.Y }, { DataAdditionKind.OctThird_31_5_Y, VibrationChannel.Y },
            { DataAdditionKind.OctThird_40_Y, VibrationChannel.Y }, { DataAdditionKind.OctThird_50_Y, VibrationChannel.Y },
            { DataAdditionKind.OctThird_63_Y, VibrationChannel.Y }, { DataAdditionKind.OctThird_80_Y, VibrationChannel.Y },
            { DataAdditionKind.OctThird_100_Y, VibrationChannel.Y }, { DataAdditionKind.OctThird_125_Y, VibrationChannel.Y },
            { DataAdditionKind.OctThird_160_Y, VibrationChannel.Y },
            { DataAdditionKind.Lvz, VibrationChannel.Z }, { DataAdditionKind.Lvaz, VibrationChannel.Z },
            { DataAdditionKind.OctThird_1_Z, VibrationChannel.Z }, { DataAdditionKind.OctThird_1_25_Z, VibrationChannel.Z },
            { DataAdditionKind.OctThird_1_6_Z, VibrationChannel.Z }, { DataAdditionKind.OctThird_2_Z, VibrationChannel.Z },
            { DataAdditionKind.OctThird_2_5_Z, VibrationChannel.Z }, { DataAdditionKind.OctThird_3_15_Z, VibrationChannel.Z },
            { DataAdditionKind.OctThird_4_Z, VibrationChannel.Z }, { DataAdditionKind.OctThird_5_Z, VibrationChannel.Z },
            { DataAdditionKind.OctThird_6_3_Z, VibrationChannel.Z }, { DataAdditionKind.OctThird_8_Z, VibrationChannel.Z },
            { DataAdditionKind.OctThird_10_Z, VibrationChannel.Z }, { DataAdditionKind.OctThird_12_5_Z, VibrationChannel.Z },
            { DataAdditionKind.OctThird_16_Z, VibrationChannel.Z }, { DataAdditionKind.OctThird_20_Z, VibrationChannel.Z },
            { DataAdditionKind.OctThird_25_Z, VibrationChannel.Z }, { DataAdditionKind.OctThird_31_5_Z, VibrationChannel.Z },
            { DataAdditionKind.OctThird_40_Z, VibrationChannel.Z }, { DataAdditionKind.OctThird_50_Z, VibrationChannel.Z },
            { DataAdditionKind.OctThird_63_Z, VibrationChannel.Z }, { DataAdditionKind.OctThird_80_Z, VibrationChannel.Z },
            { DataAdditionKind.OctThird_100_Z, VibrationChannel.Z }, { DataAdditionKind.OctThird_125_Z, VibrationChannel.Z },
            { DataAdditionKind.OctThird_160_Z, VibrationChannel.Z }
        };

        /// <summary>
        /// チャンネル指定なし → X ch のデータ種別
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, DataAdditionKind> VX55RTNoCh2ChDataKind_X = new Dictionary<DataAdditionKind, DataAdditionKind>()
        {
            { DataAdditionKind.Lvx, DataAdditionKind.Lvx }, { DataAdditionKind.Lvax, DataAdditionKind.Lvax },
            { DataAdditionKind.OctThird_1, DataAdditionKind.OctThird_1_X }, { DataAdditionKind.OctThird_1_25, DataAdditionKind.OctThird_1_25_X },
            { DataAdditionKind.OctThird_1_6, DataAdditionKind.OctThird_1_6_X }, { DataAdditionKind.OctThird_2, DataAdditionKind.OctThird_2_X },
            { DataAdditionKind.OctThird_2_5, DataAdditionKind.OctThird_2_5_X }, { DataAdditionKind.OctThird_3_15, DataAdditionKind.OctThird_3_15_X },
            { DataAdditionKind.OctThird_4, DataAdditionKind.OctThird_4_X }, { DataAdditionKind.OctThird_5, DataAdditionKind.OctThird_5_X },
            { DataAdditionKind.OctThird_6_3, DataAdditionKind.OctThird_6_3_X }, { DataAdditionKind.OctThird_8, DataAdditionKind.OctThird_8_X },
            { DataAdditionKind.OctThird_10, DataAdditionKind.OctThird_10_X }, { DataAdditionKind.OctThird_12_5, DataAdditionKind.OctThird_12_5_X },
            { DataAdditionKind.OctThird_16, DataAdditionKind.OctThird_16_X }, { DataAdditionKind.OctThird_20, DataAdditionKind.OctThird_20_X },
            { DataAdditionKind.OctThird_25, DataAdditionKind.OctThird_25_X }, { DataAdditionKind.OctThird_31_5, DataAdditionKind.OctThird_31_5_X },
            { DataAdditionKind.OctThird_40, DataAdditionKind.OctThird_40_X }, { DataAdditionKind.OctThird_50, DataAdditionKind.OctThird_50_X },
            { DataAdditionKind.OctThird_63, DataAdditionKind.OctThird_63_X }, { DataAdditionKind.OctThird_80, DataAdditionKind.OctThird_80_X },
            { DataAdditionKind.OctThird_100, DataAdditionKind.OctThird_100_X }, { DataAdditionKind.OctThird_125, DataAdditionKind.OctThird_125_X },
            { DataAdditionKind.OctThird_160, DataAdditionKind.OctThird_160_X }
        };

        /// <summary>
        /// チャンネル指定なし → Y ch のデータ種別
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, DataAdditionKind> VX55RTNoCh2ChDataKind_Y = new Dictionary<DataAdditionKind, DataAdditionKind>()
        {
            { DataAdditionKind.Lvx, DataAdditionKind.Lvy }, { DataAdditionKind.Lvax, DataAdditionKind.Lvay },
            { DataAdditionKind.OctThird_1, DataAdditionKind.OctThird_1_Y }, { DataAdditionKind.OctThird_1_25, DataAdditionKind.OctThird_1_25_Y },
            { DataAdditionKind.OctThird_1_6, DataAdditionKind.OctThird_1_6_Y }, { DataAdditionKind.OctThird_2, DataAdditionKind.OctThird_2_Y },
            { DataAdditionKind.OctThird_2_5, DataAdditionKind.OctThird_2_5_Y }, { DataAdditionKind.OctThird_3_15, DataAdditionKind.OctThird_3_15_Y },
            { DataAdditionKind.OctThird_4, DataAdditionKind.OctThird_4_Y }, { DataAdditionKind.OctThird_5, DataAdditionKind.OctThird_5_Y },
            { DataAdditionKind.OctThird_6_3, DataAdditionKind.OctThird_6_3_Y }, { DataAdditionKind.OctThird_8, DataAdditionKind.OctThird_8_Y },
            { DataAdditionKind.OctThird_10, DataAdditionKind.OctThird_10_Y }, { DataAdditionKind.OctThird_12_5, DataAdditionKind.OctThird_12_5_Y },
            { DataAdditionKind.OctThird_16, DataAdditionKind.OctThird_16_Y }, { DataAdditionKind.OctThird_20, DataAdditionKind.OctThird_20_Y },
            { DataAdditionKind.OctThird_25, DataAdditionKind.OctThird_25_Y }, { DataAdditionKind.OctThird_31_5, DataAdditionKind.OctThird_31_5_Y },
            { DataAdditionKind.OctThird_40, DataAdditionKind.OctThird_40_Y }, { DataAdditionKind.OctThird_50, DataAdditionKind.OctThird_50_Y },
            { DataAdditionKind.OctThird_63, DataAdditionKind.OctThird_63_Y }, { DataAdditionKind.OctThird_80, DataAdditionKind.OctThird_80_Y },
            { DataAdditionKind.OctThird_100, DataAdditionKind.OctThird_100_Y }, { DataAdditionKind.OctThird_125, DataAdditionKind.OctThird_125_Y },
            { DataAdditionKind.OctThird_160, DataAdditionKind.OctThird_160_Y }
        };

        /// <summary>
        /// チャンネル指定なし → Z ch のデータ種別
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, DataAdditionKind> VX55RTNoCh2ChDataKind_Z = new Dictionary<DataAdditionKind, DataAdditionKind>()
        {
            { DataAdditionKind.Lvx, DataAdditionKind.Lvz }, { DataAdditionKind.Lvax, DataAdditionKind.Lvaz },
            { DataAdditionKind.OctThird_1, DataAdditionKind.OctThird_1_Z }, { DataAdditionKind.OctThird_1_25, DataAdditionKind.OctThird_1_25_Z },
            { DataAdditionKind.OctThird_1_6, DataAdditionKind.OctThird_1_6_Z }, { DataAdditionKind.OctThird_2, DataAdditionKind.OctThird_2_Z },
            { DataAdditionKind.OctThird_2_5, DataAdditionKind.OctThird_2_5_Z }, { DataAdditionKind.OctThird_3_15, DataAdditionKind.OctThird_3_15_Z },
            { DataAdditionKind.OctThird_4, DataAdditionKind.OctThird_4_Z }, { DataAdditionKind.OctThird_5, DataAdditionKind.OctThird_5_Z },
            { DataAdditionKind.OctThird_6_3, DataAdditionKind.OctThird_6_3_Z }, { DataAdditionKind.OctThird_8, DataAdditionKind.OctThird_8_Z },
            { DataAdditionKind.OctThird_10, DataAdditionKind.OctThird_10_Z }, { DataAdditionKind.OctThird_12_5, DataAdditionKind.OctThird_12_5_Z },
            { DataAdditionKind.OctThird_16, DataAdditionKind.OctThird_16_Z }, { DataAdditionKind.OctThird_20, DataAdditionKind.OctThird_20_Z },
            { DataAdditionKind.OctThird_25, DataAdditionKind.OctThird_25_Z }, { DataAdditionKind.OctThird_31_5, DataAdditionKind.OctThird_31_5_Z },
            { DataAdditionKind.OctThird_40, DataAdditionKind.OctThird_40_Z }, { DataAdditionKind.OctThird_50, DataAdditionKind.OctThird_50_Z },
            { DataAdditionKind.OctThird_63, DataAdditionKind.OctThird_63_Z }, { DataAdditionKind.OctThird_80, DataAdditionKind.OctThird_80_Z },
            { DataAdditionKind.OctThird_100, DataAdditionKind.OctThird_100_Z }, { DataAdditionKind.OctThird_125, DataAdditionKind.OctThird_125_Z },
            { DataAdditionKind.OctThird_160, DataAdditionKind.OctThird_160_Z }
        };

        /// <summary>
        /// X/Y/Z ch のデータ種別 → チャンネル指定なしのデータ種別
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, DataAdditionKind> VX55RTChDataKindXYZ2NoCh = new Dictionary<DataAdditionKind, DataAdditionKind>()
        {
            { DataAdditionKind.Lvx, DataAdditionKind.Lvx }, { DataAdditionKind.Lvy, DataAdditionKind.Lvx }, { DataAdditionKind.Lvz, DataAdditionKind.Lvx },
            { DataAdditionKind.Lvax, DataAdditionKind.Lvax }, { DataAdditionKind.Lvay, DataAdditionKind.Lvax }, { DataAdditionKind.Lvaz, DataAdditionKind.Lvax },
            { DataAdditionKind.OctThird_1_X, DataAdditionKind.OctThird_1 }, { DataAdditionKind.OctThird_1_Y, DataAdditionKind.OctThird_1 },
            { DataAdditionKind.OctThird_1_Z, DataAdditionKind.OctThird_1 }, { DataAdditionKind.OctThird_1, DataAdditionKind.OctThird_1 },
            { DataAdditionKind.OctThird_1_25_X, DataAdditionKind.OctThird_1_25 }, { DataAdditionKind.OctThird_1_25_Y, DataAdditionKind.OctThird_1_25 },
            { DataAdditionKind.OctThird_1_25_Z, DataAdditionKind.OctThird_1_25 }, { DataAdditionKind.OctThird_1_25, DataAdditionKind.OctThird_1_25 },
            { DataAdditionKind.OctThird_1_6_X, DataAdditionKind.OctThird_1_6 }, { DataAdditionKind.OctThird_1_6_Y, DataAdditionKind.OctThird_1_6 },
            { DataAdditionKind.OctThird_1_6_Z, DataAdditionKind.OctThird_1_6 }, { DataAdditionKind.OctThird_1_6, DataAdditionKind.OctThird_1_6 },
            { DataAdditionKind.OctThird_2_X, DataAdditionKind.OctThird_2 }, { DataAdditionKind.OctThird_2_Y, DataAdditionKind.OctThird_2 },
            { DataAdditionKind.OctThird_2_Z, DataAdditionKind.OctThird_2 }, { DataAdditionKind.OctThird_2, DataAdditionKind.OctThird_2 },
            { DataAdditionKind.OctThird_2_5_X, DataAdditionKind.OctThird_2_5 }, { DataAdditionKind.OctThird_2_5_Y, DataAdditionKind.OctThird_2_5 },
            { DataAdditionKind.OctThird_2_5_Z, DataAdditionKind.OctThird_2_5 }, { DataAdditionKind.OctThird_2_5, DataAdditionKind.OctThird_2_5 },
            { DataAdditionKind.OctThird_3_15_X, DataAdditionKind.OctThird_3_15 }, { DataAdditionKind.OctThird_3_15_Y, DataAdditionKind.OctThird_3_15 },
            { DataAdditionKind.OctThird_3_15_Z, DataAdditionKind.OctThird_3_15 }, { DataAdditionKind.OctThird_3_15, DataAdditionKind.OctThird_3_15 },
            { DataAdditionKind.OctThird_4_X, DataAdditionKind.OctThird_4 }, { DataAdditionKind.OctThird_4_Y, DataAdditionKind.OctThird_4 },
            { DataAdditionKind.OctThird_4_Z, DataAdditionKind.OctThird_4 }, { DataAdditionKind.OctThird_4, DataAdditionKind.OctThird_4 },
            { DataAdditionKind.OctThird_5_X, DataAdditionKind.OctThird_5 }, { DataAdditionKind.OctThird_5_Y, DataAdditionKind.OctThird_5 },
            { DataAdditionKind.OctThird_5_Z, DataAdditionKind.OctThird_5 }, { DataAdditionKind.OctThird_5, DataAdditionKind.OctThird_5 },
            { DataAdditionKind.OctThird_6_3_X, DataAdditionKind.OctThird_6_3 }, { DataAdditionKind.OctThird_6_3_Y, DataAdditionKind.OctThird_6_3 },
            { DataAdditionKind.OctThird_6_3_Z, DataAdditionKind.OctThird_6_3 }, { DataAdditionKind.OctThird_6_3, DataAdditionKind.OctThird_6_3 },
            { DataAdditionKind.OctThird_8_X, DataAdditionKind.OctThird_8 }, { DataAdditionKind.OctThird_8_Y, DataAdditionKind.OctThird_8 },
            { DataAdditionKind.OctThird_8_Z, DataAdditionKind.OctThird_8 }, { DataAdditionKind.OctThird_8, DataAdditionKind.OctThird_8 },
            { DataAdditionKind.OctThird_10_X, DataAdditionKind.OctThird_10 }, { DataAdditionKind.OctThird_10_Y, DataAdditionKind.OctThird_10 },
            { DataAdditionKind.OctThird_10_Z, DataAdditionKind.OctThird_10 }, { DataAdditionKind.OctThird_10, DataAdditionKind.OctThird_10 },
            { DataAdditionKind.OctThird_12_5_X, DataAdditionKind.OctThird_12_5 }, { DataAdditionKind.OctThird_12_5_Y, DataAdditionKind.OctThird_12_5 },
            { DataAdditionKind.OctThird_12_5_Z, DataAdditionKind.OctThird_12_5 }, { DataAdditionKind.OctThird_12_5, DataAdditionKind.OctThird_12_5 },
            { DataAdditionKind.OctThird_16_X, DataAdditionKind.OctThird_16 }, { DataAdditionKind.OctThird_16_Y, DataAdditionKind.OctThird_16 },
            { DataAdditionKind.OctThird_16_Z, DataAdditionKind.OctThird_16 }, { DataAdditionKind.OctThird_16, DataAdditionKind.OctThird_16 },
            { DataAdditionKind.OctThird_20_X, DataAdditionKind.OctThird_20 }, { DataAdditionKind.OctThird_20_Y, DataAdditionKind.OctThird_20 },
            { DataAdditionKind.OctThird_20_Z, DataAdditionKind.OctThird_20 }, { DataAdditionKind.OctThird_20, DataAdditionKind.OctThird_20 },
            { DataAdditionKind.OctThird_25_X, DataAdditionKind.OctThird_25 }, { DataAdditionKind.OctThird_25_Y, DataAdditionKind.OctThird_25 },
            { DataAdditionKind.OctThird_25_Z, DataAdditionKind.OctThird_25 }, { DataAdditionKind.OctThird_25, DataAdditionKind.OctThird_25 },
            { DataAdditionKind.OctThird_31_5_X, DataAdditionKind.OctThird_31_5 }, { DataAdditionKind.OctThird_31_5_Y, DataAdditionKind.OctThird_31_5 },
            { DataAdditionKind.OctThird_31_5_Z, DataAdditionKind.OctThird_31_5 }, { DataAdditionKind.OctThird_31_5, DataAdditionKind.OctThird_31_5 },
            { DataAdditionKind.OctThird_40_X, DataAdditionKind.OctThird_40 }, { DataAdditionKind.OctThird_40_Y, DataAdditionKind.OctThird_40 },
            { DataAdditionKind.OctThird_40_Z, DataAdditionKind.OctThird_40 }, { DataAdditionKind.OctThird_40, DataAdditionKind.OctThird_40 },
            { DataAdditionKind.OctThird_50_X, DataAdditionKind.OctThird_50 }, { DataAdditionKind.OctThird_50_Y, DataAdditionKind.OctThird_50 },
            { DataAdditionKind.OctThird_50_Z, DataAdditionKind.OctThird_50 }, { DataAdditionKind.OctThird_50, DataAdditionKind.OctThird_50 },
            { DataAdditionKind.OctThird_63_X, DataAdditionKind.OctThird_63 }, { DataAdditionKind.OctThird_63_Y, DataAdditionKind.OctThird_63 },
            { DataAdditionKind.OctThird_63_Z, DataAdditionKind.OctThird_63 }, { DataAdditionKind.OctThird_63, DataAdditionKind.OctThird_63 },
            { DataAdditionKind.OctThird_80_X, DataAdditionKind.OctThird_80 }, { DataAdditionKind.OctThird_80_Y, DataAdditionKind.OctThird_80 },
            { DataAdditionKind.OctThird_80_Z, DataAdditionKind.OctThird_80 }, { DataAdditionKind.OctThird_80, DataAdditionKind.OctThird_80 },
            { DataAdditionKind.OctThird_100_X, DataAdditionKind.OctThird_100 }, { DataAdditionKind.OctThird_100_Y, DataAdditionKind.OctThird_100 },
            { DataAdditionKind.OctThird_100_Z, DataAdditionKind.OctThird_100 }, { DataAdditionKind.OctThird_100, DataAdditionKind.OctThird_100 },
            { DataAdditionKind.OctThird_125_X, DataAdditionKind.OctThird_125 }, { DataAdditionKind.OctThird_125_Y, DataAdditionKind.OctThird_125 },
            { DataAdditionKind.OctThird_125_Z, DataAdditionKind.OctThird_125 }, { DataAdditionKind.OctThird_125, DataAdditionKind.OctThird_125 },
            { DataAdditionKind.OctThird_160_X, DataAdditionKind.OctThird_160 }, { DataAdditionKind.OctThird_160_Y, DataAdditionKind.OctThird_160 },
            { DataAdditionKind.OctThird_160_Z, DataAdditionKind.OctThird_160 }, { DataAdditionKind.OctThird_160, DataAdditionKind.OctThird_160 }
        };

        /// <summary>
        /// NX-43RT の RT1/RT2 データ種別 → 共通データ種別
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, DataAdditionKind> NX43RT_RT1RT2ToKind = new Dictionary<DataAdditionKind, DataAdditionKind>()
        {
            { DataAdditionKind.RT1_Oct1_1, DataAdditionKind.Oct_1 }, { DataAdditionKind.RT1_Oct1_2, DataAdditionKind.Oct_2 },
            { DataAdditionKind.RT1_Oct1_4, DataAdditionKind.Oct_4 }, { DataAdditionKind.RT1_Oct1_8, DataAdditionKind.Oct_8 },
            { DataAdditionKind.RT1_Oct1_16, DataAdditionKind.Oct_16 }, { DataAdditionKind.RT1_Oct1_31_5, DataAdditionKind.Oct_31_5 },
            { DataAdditionKind.RT1_Oct1_63, DataAdditionKind.Oct_63 }, { DataAdditionKind.RT1_Oct1_125, DataAdditionKind.Oct_125 },
            { DataAdditionKind.RT1_Oct1_250, DataAdditionKind.Oct_250 }, { DataAdditionKind.RT1_Oct1_500, DataAdditionKind.Oct_500 },
            { DataAdditionKind.RT1_Oct1_1k, DataAdditionKind.Oct_1k }, { DataAdditionKind.RT1_Oct1_2k, DataAdditionKind.Oct_2k },
            { DataAdditionKind.RT1_Oct1_4k, DataAdditionKind.Oct_4k }, { DataAdditionKind.RT1_Oct1_8k, DataAdditionKind.Oct_8k },
            { DataAdditionKind.RT1_Oct1_16k, DataAdditionKind.Oct_16k },
            { DataAdditionKind.RT1_Oct3_1, DataAdditionKind.OctThird_1 }, { DataAdditionKind.RT1_Oct3_1_25, DataAdditionKind.OctThird_1_25 },
            { DataAdditionKind.RT1_Oct3_1_6, DataAdditionKind.OctThird_1_6 }, { DataAdditionKind.RT1_Oct3_2, DataAdditionKind.OctThird_2 },
            { DataAdditionKind.RT1_Oct3_2_5, DataAdditionKind.OctThird_2_5 }, { DataAdditionKind.RT1_Oct3_3_15, DataAdditionKind.OctThird_3_15 },
            { DataAdditionKind.RT1_Oct3_4, DataAdditionKind.OctThird_4 }, { DataAdditionKind.RT1_Oct3_5, DataAdditionKind.OctThird_5 },
            { DataAdditionKind.RT1_Oct3_6_3, DataAdditionKind.OctThird_6_3 }, { DataAdditionKind.RT1_Oct3_8, DataAdditionKind.OctThird_8 },
            { DataAdditionKind.RT1_Oct3_10, DataAdditionKind.OctThird_10 }, { DataAdditionKind.RT1_Oct3_12_5, DataAdditionKind.OctThird_12_5 },
            { DataAdditionKind.RT1_Oct3_16, DataAdditionKind.OctThird_16 }, { DataAdditionKind.RT1_Oct3_20, DataAdditionKind.OctThird_20 },
            { DataAdditionKind.RT1_Oct3_25, DataAdditionKind.OctThird_25 }, { DataAdditionKind.RT1_Oct3_31_5, DataAdditionKind.OctThird_31_5 },
            { DataAdditionKind.RT1_Oct3_40, DataAdditionKind.OctThird_40 }, { DataAdditionKind.RT1_Oct3_50, DataAdditionKind.OctThird_50 },
            { DataAdditionKind.RT1_Oct3_63, DataAdditionKind.OctThird_63 }, { DataAdditionKind.RT1_Oct3_80, DataAdditionKind.OctThird_80 },
            { DataAdditionKind.RT1_Oct3_100, DataAdditionKind.OctThird_100 }, { DataAdditionKind.RT1_Oct3_125, DataAdditionKind.OctThird_125 },
            { DataAdditionKind.RT1_Oct3_160, DataAdditionKind.OctThird_160 }, { DataAdditionKind.RT1_Oct3_200, DataAdditionKind.OctThird_200 },
            { DataAdditionKind.RT1_Oct3_250, DataAdditionKind.OctThird_250 }, { DataAdditionKind.RT1_Oct3_315, DataAdditionKind.OctThird_315 },
            { DataAdditionKind.RT1_Oct3_400, DataAdditionKind.OctThird_400 }, { DataAdditionKind.RT1_Oct3_500, DataAdditionKind.OctThird_500 },
            { DataAdditionKind.RT1_Oct3_630, DataAdditionKind.OctThird_630 }, { DataAdditionKind.RT1_Oct3_800, DataAdditionKind.OctThird_800 },
            { DataAdditionKind.RT1_Oct3_1k, DataAdditionKind.OctThird_1k }, { DataAdditionKind.RT1_Oct3_1_25k, DataAdditionKind.OctThird_1_25k },
            { DataAdditionKind.RT1_Oct3_1_6k, DataAdditionKind.OctThird_1_6k }, { DataAdditionKind.RT1_Oct3_2k, DataAdditionKind.OctThird_2k },
            { DataAdditionKind.RT1_Oct3_2_5k, DataAdditionKind.OctThird_2_5k }, { DataAdditionKind.RT1_Oct3_3_15k, DataAdditionKind.OctThird_3_15k },
            { DataAdditionKind.RT1_Oct3_4k, DataAdditionKind.OctThird_4k }, { DataAdditionKind.RT1_Oct3_5k, DataAdditionKind.OctThird_5k },
            { DataAdditionKind.RT1_Oct3_6_3k, DataAdditionKind.OctThird_6_3k }, { DataAdditionKind.RT1_Oct3_8k, DataAdditionKind.OctThird_8k },
            { DataAdditionKind.RT1_Oct3_10k, DataAdditionKind.OctThird_10k }, { DataAdditionKind.RT1_Oct3_12_5k, DataAdditionKind.OctThird_12_5k },
            { DataAdditionKind.RT1_Oct3_16k, DataAdditionKind.OctThird_16k }, { DataAdditionKind.RT1_Oct3_20k, DataAdditionKind.OctThird_20k },
            { DataAdditionKind.RT2_Oct1_1, DataAdditionKind.Oct_1 }, { DataAdditionKind.RT2_Oct1_2, DataAdditionKind.Oct_2 },
            { DataAdditionKind.RT2_Oct1_4, DataAdditionKind.Oct_4 }, { DataAdditionKind.RT2_Oct1_8, DataAdditionKind.Oct_8 },
            { DataAdditionKind.RT2_Oct1_16, DataAdditionKind.Oct_16 }, { DataAdditionKind.RT2_Oct1_31_5, DataAdditionKind.Oct_31_5 },
            { DataAdditionKind.RT2_Oct1_63, DataAdditionKind.Oct_63 }, { DataAdditionKind.RT2_Oct1_125, DataAdditionKind.Oct_125 },
            { DataAdditionKind.RT2_Oct1_250, DataAdditionKind.Oct_250 }, { DataAdditionKind.RT2_Oct1_500, DataAdditionKind.Oct_500 },
            { DataAdditionKind.RT2_Oct1_1k, DataAdditionKind.Oct_1k }, { DataAdditionKind.RT2_Oct1_2k, DataAdditionKind.Oct_2k },
            { DataAdditionKind.RT2_Oct1_4k, DataAdditionKind.Oct_4k }, { DataAdditionKind.RT2_Oct1_8k, DataAdditionKind.Oct_8k },
            { DataAdditionKind.RT2_Oct1_16k, DataAdditionKind.Oct_16k },
            { DataAdditionKind.RT2_Oct3_1, DataAdditionKind.OctThird_1 }, { DataAdditionKind.RT2_Oct3_1_25, DataAdditionKind.OctThird_1_25 },
            { DataAdditionKind.RT2_Oct3_1_6, DataAdditionKind.OctThird_1_6 }, { DataAdditionKind.RT2_Oct3_2, DataAdditionKind.OctThird_2 },
            { DataAdditionKind.RT2_Oct3_2_5, DataAdditionKind.OctThird_2_5 }, { DataAdditionKind.RT2_Oct3_3_15, DataAdditionKind.OctThird_3_15 },
            { DataAdditionKind.RT2_Oct3_4, DataAdditionKind.OctThird_4 }, { DataAdditionKind.RT2_Oct3_5, DataAdditionKind.OctThird_5 },
            { DataAdditionKind.RT2_Oct3_6_3, DataAdditionKind.OctThird_6_3 }, { DataAdditionKind.RT2_Oct3_8, DataAdditionKind.OctThird_8 },
            { DataAdditionKind.RT2_Oct3_10, DataAdditionKind.OctThird_10 }, { DataAdditionKind.RT2_Oct3_12_5, DataAdditionKind.OctThird_12_5 },
            { DataAdditionKind.RT2_Oct3_16, DataAdditionKind.OctThird_16 }, { DataAdditionKind.RT2_Oct3_20, DataAdditionKind.OctThird_20 },
            { DataAdditionKind.RT2_Oct3_25, DataAdditionKind.OctThird_25 }, { DataAdditionKind.RT2_Oct3_31_5, DataAdditionKind.OctThird_31_5 },
            { DataAdditionKind.RT2_Oct3_40, DataAdditionKind.OctThird_40 }, { DataAdditionKind.RT2_Oct3_50, DataAdditionKind.OctThird_50 },
            { DataAdditionKind.RT2_Oct3_63, DataAdditionKind.OctThird_63 }, { DataAdditionKind.RT2_Oct3_80, DataAdditionKind.OctThird_80 },
            { DataAdditionKind.RT2_Oct3_100, DataAdditionKind.OctThird_100 }, { DataAdditionKind.RT2_Oct3_125, DataAdditionKind.OctThird_125 },
            { DataAdditionKind.RT2_Oct3_160, DataAdditionKind.OctThird_160 }, { DataAdditionKind.RT2_Oct3_200, DataAdditionKind.OctThird_200 },
            { DataAdditionKind.RT2_Oct3_250, DataAdditionKind.OctThird_250 }, { DataAdditionKind.RT2_Oct3_315, DataAdditionKind.OctThird_315 },
            { DataAdditionKind.RT2_Oct3_400, DataAdditionKind.OctThird_400 }, { DataAdditionKind.RT2_Oct3_500, DataAdditionKind.OctThird_500 },
            { DataAdditionKind.RT2_Oct3_630, DataAdditionKind.OctThird_630 }, { DataAdditionKind.RT2_Oct3_800, DataAdditionKind.OctThird_800 },
            { DataAdditionKind.RT2_Oct3_1k, DataAdditionKind.OctThird_1k }, { DataAdditionKind.RT2_Oct3_1_25k, DataAdditionKind.OctThird_1_25k },
            { DataAdditionKind.RT2_Oct3_1_6k, DataAdditionKind.OctThird_1_6k }, { DataAdditionKind.RT2_Oct3_2k, DataAdditionKind.OctThird_2k },
            { DataAdditionKind.RT2_Oct3_2_5k, DataAdditionKind.OctThird_2_5k }, { DataAdditionKind.RT2_Oct3_3_15k, DataAdditionKind.OctThird_3_15k },
            { DataAdditionKind.RT2_Oct3_4k, DataAdditionKind.OctThird_4k }, { DataAdditionKind.RT2_Oct3_5k, DataAdditionKind.OctThird_5k },
            { DataAdditionKind.RT2_Oct3_6_3k, DataAdditionKind.OctThird_6_3k }, { DataAdditionKind.RT2_Oct3_8k, DataAdditionKind.OctThird_8k },
            { DataAdditionKind.RT2_Oct3_10k, DataAdditionKind.OctThird_10k }, { DataAdditionKind.RT2_Oct3_12_5k, DataAdditionKind.OctThird_12_5k },
            { DataAdditionKind.RT2_Oct3_16k, DataAdditionKind.OctThird_16k }, { DataAdditionKind.RT2_Oct3_20k, DataAdditionKind.OctThird_20k }
        };

        /// <summary>
        /// NX-43RT の共通データ種別 → RT1 データ種別
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, DataAdditionKind> NX43RT_KindToRT1 = new Dictionary<DataAdditionKind, DataAdditionKind>()
        {
            { DataAdditionKind.Oct_1, DataAdditionKind.RT1_Oct1_1 }, { DataAdditionKind.Oct_2, DataAdditionKind.RT1_Oct1_2 },
            { DataAdditionKind.Oct_4, DataAdditionKind.RT1_Oct1_4 }, { DataAdditionKind.Oct_8, DataAdditionKind.RT1_Oct1_8 },
            { DataAdditionKind.Oct_16, DataAdditionKind.RT1_Oct1_16 }, { DataAdditionKind.Oct_31_5, DataAdditionKind.RT1_Oct1_31_5 },
            { DataAdditionKind.Oct_63, DataAdditionKind.RT1_Oct1_63 }, { DataAdditionKind.Oct_125, DataAdditionKind.RT1_Oct1_125 },
            { DataAdditionKind.Oct_250, DataAdditionKind.RT1_Oct1_250 }, { DataAdditionKind.Oct_500, DataAdditionKind.RT1_Oct1_500 },
            { DataAdditionKind.Oct_1k, DataAdditionKind.RT1_Oct1_1k }, { DataAdditionKind.Oct_2k, DataAdditionKind.RT1_Oct1_2k },
            { DataAdditionKind.Oct_4k, DataAdditionKind.RT1_Oct1_4k }, { DataAdditionKind.Oct_8k, DataAdditionKind.RT1_Oct1_8k },
            { DataAdditionKind.Oct_16k, DataAdditionKind.RT1_Oct1_16k },
            { DataAdditionKind.OctThird_1, DataAdditionKind.RT1_Oct3_1 }, { DataAdditionKind.OctThird_1_25, DataAdditionKind.RT1_Oct3_1_25 },
            { DataAdditionKind.OctThird_1_6, DataAdditionKind.RT1_Oct3_1_6 }, { DataAdditionKind.OctThird_2, DataAdditionKind.RT1_Oct3_2 },
            { DataAdditionKind.OctThird_2_5, DataAdditionKind.RT1_Oct3_2_5 }, { DataAdditionKind.OctThird_3_15, DataAdditionKind.RT1_Oct3_3_15 },
            { DataAdditionKind.OctThird_4, DataAdditionKind.RT1_Oct3_4 }, { DataAdditionKind.OctThird_5, DataAdditionKind.RT1_Oct3_5 },
            { DataAdditionKind.OctThird_6_3, DataAdditionKind.RT1_Oct3_6_3 }, { DataAdditionKind.OctThird_8, DataAdditionKind.RT1_Oct3_8 },
            { DataAdditionKind.OctThird_10, DataAdditionKind.RT1_Oct3_10 }, { DataAdditionKind.OctThird_12_5, DataAdditionKind.RT1_Oct3_12_5 },
            { DataAdditionKind.OctThird_16, DataAdditionKind.RT1_Oct3_16 }, { DataAdditionKind.OctThird_20, DataAdditionKind.RT1_Oct3_20 },
            { DataAdditionKind.OctThird_25, DataAdditionKind.RT1_Oct3_25 }, { DataAdditionKind.OctThird_31_5, DataAdditionKind.RT1_Oct3_31_5 },
            { DataAdditionKind.OctThird_40, DataAdditionKind.RT1_Oct3_40 }, { DataAdditionKind.OctThird_50, DataAdditionKind.RT1_Oct3_50 },
            { DataAdditionKind.OctThird_63, DataAdditionKind.RT1_Oct3_63 }, { DataAdditionKind.OctThird_80, DataAdditionKind.RT1_Oct3_80 },
            { DataAdditionKind.OctThird_100, DataAdditionKind.RT1_Oct3_100 }, { DataAdditionKind.OctThird_125, DataAdditionKind.RT1_Oct3_125 },
            { DataAdditionKind.OctThird_160, DataAdditionKind.RT1_Oct3_160 }, { DataAdditionKind.OctThird_200, DataAdditionKind.RT1_Oct3_200 },
            { DataAdditionKind.OctThird_250, DataAdditionKind.RT1_Oct3_250 }, { DataAdditionKind.OctThird_315, DataAdditionKind.RT1_Oct3_315 },
            { DataAdditionKind.OctThird_400, DataAdditionKind.RT1_Oct3_400 }, { DataAdditionKind.OctThird_500, DataAdditionKind.RT1_Oct3_500 },
            { DataAdditionKind.OctThird_630, DataAdditionKind.RT1_Oct3_630 }, { DataAdditionKind.OctThird_800, DataAdditionKind.RT1_Oct3_800 },
            { DataAdditionKind.OctThird_1k, DataAdditionKind.RT1_Oct3_1k }, { DataAdditionKind.OctThird_1_25k, DataAdditionKind.RT1_Oct3_1_25k },
            { DataAdditionKind.OctThird_1_6k, DataAdditionKind.RT1_Oct3_1_6k }, { DataAdditionKind.OctThird_2k, DataAdditionKind.RT1_Oct3_2k },
            { DataAdditionKind.OctThird_2_5k, DataAdditionKind.RT1_Oct3_2_5k }, { DataAdditionKind.OctThird_3_15k, DataAdditionKind.RT1_Oct3_3_15k },
            { DataAdditionKind.OctThird_4k, DataAdditionKind.RT1_Oct3_4k }, { DataAdditionKind.OctThird_5k, DataAdditionKind.RT1_Oct3_5k },
            { DataAdditionKind.OctThird_6_3k, DataAdditionKind.RT1_Oct3_6_3k }, { DataAdditionKind.OctThird_8k, DataAdditionKind.RT1_Oct3_8k },
            { DataAdditionKind.OctThird_10k, DataAdditionKind.RT1_Oct3_10k }, { DataAdditionKind.OctThird_12_5k, DataAdditionKind.RT1_Oct3_12_5k },
            { DataAdditionKind.OctThird_16k, DataAdditionKind.RT1_Oct3_16k }, { DataAdditionKind.OctThird_20k, DataAdditionKind.RT1_Oct3_20k }
        };

        /// <summary>
        /// NX-43RT の共通データ種別 → RT2 データ種別
        /// </summary>
        public static readonly Dictionary<DataAdditionKind, DataAdditionKind> NX43RT_KindToRT2 = new Dictionary<DataAdditionKind, DataAdditionKind>()
        {
            { DataAdditionKind.Oct_1, DataAdditionKind.RT2_Oct1_1 }, { DataAdditionKind.Oct_2, DataAdditionKind.RT2_Oct1_2 },
            { DataAdditionKind.Oct_4, DataAdditionKind.RT2_Oct1_4 }, { DataAdditionKind.Oct_8, DataAdditionKind.RT2_Oct1_8 },
            { DataAdditionKind.Oct_16, DataAdditionKind.RT2_Oct1_16 }, { DataAdditionKind.Oct_31_5, DataAdditionKind.RT2_Oct1_31_5 },
            { DataAdditionKind.Oct_63, DataAdditionKind.RT2_Oct1_63 }, { DataAdditionKind.Oct_125, DataAdditionKind.RT2_Oct1_125 },
            { DataAdditionKind.Oct_250, DataAdditionKind.RT2_Oct1_250 }, { DataAdditionKind.Oct_500, DataAdditionKind.RT2_Oct1_500 },
            { DataAdditionKind.Oct_1k, DataAdditionKind.RT2_Oct1_1k }, { DataAdditionKind.Oct_2k, DataAdditionKind.RT2_Oct1_2k },
            { DataAdditionKind.Oct_4k, DataAdditionKind.RT2_Oct1_4k }, { DataAdditionKind.Oct_8k, DataAdditionKind.RT2_Oct1_8k },
            { DataAdditionKind.Oct_16k, DataAdditionKind.RT2_Oct1_16k },
            { DataAdditionKind.OctThird_1, DataAdditionKind.RT2_Oct3_1 }, { DataAdditionKind.OctThird_1_25, DataAdditionKind.RT2_Oct3_1_25 },
            { DataAdditionKind.OctThird_1_6, DataAdditionKind.RT2_Oct3_1_6 }, { DataAdditionKind.OctThird_2, DataAdditionKind.RT2_Oct3_2 },
            { DataAdditionKind.OctThird_2_5, DataAdditionKind.RT2_Oct3_2_5 }, { DataAdditionKind.OctThird_3_15, DataAdditionKind.RT2_Oct3_3_15 },
            { DataAdditionKind.OctThird_4, DataAdditionKind.RT2_Oct3_4 }, { DataAdditionKind.OctThird_5, DataAdditionKind.RT2_Oct3_5 },
            { DataAdditionKind.OctThird_6_3, DataAdditionKind.RT2_Oct3_6_3 }, { DataAdditionKind.OctThird_8, DataAdditionKind.RT2_Oct3_8 },
            { DataAdditionKind.OctThird_10, DataAdditionKind.RT2_Oct3_10 }, { DataAdditionKind.OctThird_12_5, DataAdditionKind.RT2_Oct3_12_5 },
            { DataAdditionKind.OctThird_16, DataAdditionKind.RT2_Oct3_16 }, { DataAdditionKind.OctThird_20, DataAdditionKind.RT2_Oct3_20 },
            { DataAdditionKind.OctThird_25, DataAdditionKind.RT2_Oct3_25 }, { DataAdditionKind.OctThird_31_5, DataAdditionKind.RT2_Oct3_31_5 },
            { DataAdditionKind.OctThird_40, DataAdditionKind.RT2_Oct3_40 }, { DataAdditionKind.OctThird_50, DataAdditionKind.RT2_Oct3_50 },
            { DataAdditionKind.OctThird_63, DataAdditionKind.RT2_Oct3_63 }, { DataAdditionKind.OctThird_80, DataAdditionKind.RT2_Oct3_80 },
            { DataAdditionKind.OctThird_100, DataAdditionKind.RT2_Oct3_100 }, { DataAdditionKind.OctThird_125, DataAdditionKind.RT2_Oct3_125 },
            { DataAdditionKind.OctThird_160, DataAdditionKind.RT2_Oct3_160 }, { DataAdditionKind.OctThird_200, DataAdditionKind.RT2_Oct3_200 },
            { DataAdditionKind.OctThird_250, DataAdditionKind.RT2_Oct3_250 }, { DataAdditionKind.OctThird_315, DataAdditionKind.RT2_Oct3_315 },
            { DataAdditionKind.OctThird_400, DataAdditionKind.RT2_Oct3_400 }, { DataAdditionKind.OctThird_500, DataAdditionKind.RT2_Oct3_500 },
            { DataAdditionKind.OctThird_630, DataAdditionKind.RT2_Oct3_630 }, { DataAdditionKind.OctThird_800, DataAdditionKind.RT2_Oct3_800 },
            { DataAdditionKind.OctThird_1k, DataAdditionKind.RT2_Oct3_1k }, { DataAdditionKind.OctThird_1_25k, DataAdditionKind.RT2_Oct3_1_25k },
            { DataAdditionKind.OctThird_1_6k, DataAdditionKind.RT2_Oct3_1_6k }, { DataAdditionKind.OctThird_2k, DataAdditionKind.RT2_Oct3_2k },
            { DataAdditionKind.OctThird_2_5k, DataAdditionKind.RT2_Oct3_2_5k }, { DataAdditionKind.OctThird_3_15k, DataAdditionKind.RT2_Oct3_3_15k },
            { DataAdditionKind.OctThird_4k, DataAdditionKind.RT2_Oct3_4k }, { DataAdditionKind.OctThird_5k, DataAdditionKind.RT2_Oct3_5k },
            { DataAdditionKind.OctThird_6_3k, DataAdditionKind.RT2_Oct3_6_3k }, { DataAdditionKind.OctThird_8k, DataAdditionKind.RT2_Oct3_8k },
            { DataAdditionKind.OctThird_10k, DataAdditionKind.RT2_Oct3_10k }, { DataAdditionKind.OctThird_12_5k, DataAdditionKind.RT2_Oct3_12_5k },
            { DataAdditionKind.OctThird_16k, DataAdditionKind.RT2_Oct3_16k }, { DataAdditionKind.OctThird_20k, DataAdditionKind.RT2_Oct3_20k }
        };

        /// <summary>
        /// 表示種別 → データ種別
        /// </summary>
        public static readonly Dictionary<DataDisplayKind, DataKind> dictDataDispKind = new Dictionary<DataDisplayKind, DataKind>()
        {
            { DataDisplayKind.LE, DataKind.LE }, { DataDisplayKind.Leq, DataKind.Leq },
            { DataDisplayKind.Lmax, DataKind.Lmax }, { DataDisplayKind.Lmin, DataKind.Lmin },
            { DataDisplayKind.LN1, DataKind.LN1 }, { DataDisplayKind.LN2, DataKind.LN2 }, { DataDisplayKind.LN3, DataKind.LN3 },
            { DataDisplayKind.LN4, DataKind.LN4 }, { DataDisplayKind.LN5, DataKind.LN5 }
        };

        /// <summary>
        /// データ種別 → 表示種別
        /// </summary>
        public static readonly Dictionary<DataKind, DataDisplayKind> dak2DispKind = new Dictionary<DataKind, DataDisplayKind>()
        {
            { DataKind.LE, DataDisplayKind.LE }, { DataKind.Leq, DataDisplayKind.Leq },
            { DataKind.Lmax, DataDisplayKind.Lmax }, { DataKind.Lmin, DataDisplayKind.Lmin },
            { DataKind.LN1, DataDisplayKind.LN1 }, { DataKind.LN2, DataDisplayKind.LN2 }, { DataKind.LN3, DataDisplayKind.LN3 },
            { DataKind.LN4, DataDisplayKind.LN4 }, { DataKind.LN5, DataDisplayKind.LN5 }
        };

        /// <summary>
        /// サンプリング周期文字列 → ミリ秒
        /// </summary>
        public static readonly Dictionary<string, int> SamplingCount = new Dictionary<string, int>()
        {
            { "OFF", 0 }, { "Off", 0 }, { "", 0 }, { "-", 0 },
            { "1ms", 1 },
            { "10ms", 10 }, { "10 ms", 10 },
            { "25ms", 25 }, { "25 ms", 25 },
            { "0.1", 100 }, { "0.1sec", 100 }, { "0.1Sec", 100 }, { "100msec", 100 }, { "100ms", 100 }, { "100 ms", 100 },
            { "200msec", 200 }, { "200ms", 200 }, { "200 ms", 200 },
            { "1sec", 1000 }, { "1s", 1000 }, { "1 s", 1000 }, { "1", 1000 }, { "1000ms", 1000 }, { "LAeq1s", 1000 },
            { "10sec", 10000 },
            { "1min", 60000 }, { "Leq_1m", 60000 },
            { "5min", 300000 }, { "5 m", 300000 },
            { "10min", 600000 }, { "10 m", 600000 },
            { "15min", 900000 }, { "15 m", 900000 },
            { "30min", 1800000 }, { "30 m", 1800000 },
            { "1hour", 3600000 }, { "1 h", 3600000 },
            { "8hour", 28800000 }, { "8 h", 28800000 },
            { "24hour", 86400000 }, { "24 h", 86400000 }
        };

        /// <summary>
        /// CutDown種別 → 拡張子
        /// </summary>
        public static readonly Dictionary<CutDownType, string> FileExt = new Dictionary<CutDownType, string>()
        {
            { CutDownType.CutDown1, CutDownDataExtension1 },
            { CutDownType.CutDown2, CutDownDataExtension2 },
            { CutDownType.CutDown3, CutDownDataExtension3 }
        };

        /// <summary>
        /// データ種別の比較
        /// </summary>
        public static readonly DataKindMatch DataKindComp = new DataKindMatch();

        /// <summary>
        /// オクターブグラフのポインタ形状
        /// </summary>
        public static readonly PointerStyles[] octGraphStypes = new PointerStyles[]
        {
            PointerStyles.Diamond, PointerStyles.Triangle, PointerStyles.Circle
        };
    }
}
