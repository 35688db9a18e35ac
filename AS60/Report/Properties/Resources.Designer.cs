namespace Drameza.ELVERIX.AS60.Report.Properties {
    using System;
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Drameza.ELVERIX.AS60.Report.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、
        ///   現在のスレッドの CurrentUICulture プロパティをすべての
        ///   リソース検索に対してオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   現在の表示可能、相殺、以外の値が入っています のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string BaseTimeZoneRangeError {
            get {
                return ResourceManager.GetString("BaseTimeZoneRangeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   現在の表示可能 - 相殺 に一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string BaseTimeZoneSelectError {
            get {
                return ResourceManager.GetString("BaseTimeZoneSelectError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   現在の集計回数が上限値の {0} を超えています。
        ///                詳細設定で、集計回数を {0} 以下に設定して下さい。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string CalcCountOver {
            get {
                return ResourceManager.GetString("CalcCountOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   集計開始日時の時刻設定に誤りがあります。
        ///                時刻は、00:00:00～23:59:59で指定してください。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string CalcStartTimeError {
            get {
                return ResourceManager.GetString("CalcStartTimeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   集計結果が保存されていません。
        ///&lt;cr&gt;&lt;cr&gt;
        ///「キャンセル」を選択すると、集計結果保存画面を表示します。
        ///「OK」を選択すると、集計結果保存は行わずに新規の集計処理に移ります。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfirmNotSaveMessage {
            get {
                return ResourceManager.GetString("ConfirmNotSaveMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル名 {0} が既に存在します。上書きしますか? のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfirmOverwriteMessage {
            get {
                return ResourceManager.GetString("ConfirmOverwriteMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   日 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string Day {
            get {
                return ResourceManager.GetString("Day", resourceCulture);
            }
        }
        
        /// <summary>
        ///   出力結果表示が全て選択されていないため、表示出力されるリストが無い状態です。
        ///                いずれかを選択し再度実行を行ってください。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string DispCalcValueSelectError {
            get {
                return ResourceManager.GetString("DispCalcValueSelectError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   集計結果を Excel形式で保存する のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExcelOut {
            get {
                return ResourceManager.GetString("ExcelOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ライセンス期限切れのため、プログラムを終了します。期限内の保布物を入手して下さい。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExpiredErrMsg {
            get {
                return ResourceManager.GetString("ExpiredErrMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択された項目が一つ以上含まれています。フォルダやファイルをドラッグ＆ドロップして下さい。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileDragAndDropError {
            get {
                return ResourceManager.GetString("FileDragAndDropError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   集計結果を保存しました のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormMain_SaveComplete {
            get {
                return ResourceManager.GetString("FormMain_SaveComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   操作できないライセンスが挿入されている為、プログラムを終了します。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HaspCheckError {
            get {
                return ResourceManager.GetString("HaspCheckError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   平均値 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HeaderAverageValue {
            get {
                return ResourceManager.GetString("HeaderAverageValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   超過度数（計）: のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HeaderInvalidRange {
            get {
                return ResourceManager.GetString("HeaderInvalidRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   レベル非名称 / 1secLeq dB(非名称) のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HeaderLeq1Sec {
            get {
                return ResourceManager.GetString("HeaderLeq1Sec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   レベル非名称 / Average dB(非名称) のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HeaderLeq1secAndAverage {
            get {
                return ResourceManager.GetString("HeaderLeq1secAndAverage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HeaderLeqAverage {
            get {
                return ResourceManager.GetString("HeaderLeqAverage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定値 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HeaderMeasValue {
            get {
                return ResourceManager.GetString("HeaderMeasValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   超過度数(OVER) のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HeaderOver {
            get {
                return ResourceManager.GetString("HeaderOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開始時刻 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HeaderStartDateTime {
            get {
                return ResourceManager.GetString("HeaderStartDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   時間帯設定 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HeaderTimeSetting {
            get {
                return ResourceManager.GetString("HeaderTimeSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   レベル平均 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HeaderTimeZoneAverageLong {
            get {
                return ResourceManager.GetString("HeaderTimeZoneAverageLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   レベル平均 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HeaderTimeZoneAverageShort {
            get {
                return ResourceManager.GetString("HeaderTimeZoneAverageShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   レベル非名称 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HeaderTimeZoneLong {
            get {
                return ResourceManager.GetString("HeaderTimeZoneLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   レベル非名称 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HeaderTimeZoneShort {
            get {
                return ResourceManager.GetString("HeaderTimeZoneShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   超過度数（低）: のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HeaderUnder {
            get {
                return ResourceManager.GetString("HeaderUnder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ヘルプファイルをオープン出来ませんでした。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpOpenErrorMessage {
            get {
                return ResourceManager.GetString("HelpOpenErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   時間 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string Hour {
            get {
                return ResourceManager.GetString("Hour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   集計および出力間隔は、測定間隔を最低単位とし、
        ///               測定間隔の整数倍となるように値を設定して下さい。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string IntervalError {
            get {
                return ResourceManager.GetString("IntervalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   期間外のデータを集計から除外します。
        ///&lt;cr&gt;&lt;cr&gt;
        ///  集計範囲、時間帯設定により除外
        ///  ：　{0}
        ///  特定計測開始前のデータを除外
        ///  ：　{1}
        ///  最初の集計開始時刻～最終の集計終了時刻の範囲外のデータを除外
        ///  ：　{2}
        ///  エラーが発生し測定が中断し、中断時刻以降に測定を再開したデータを除外
        ///  ：　{3}
        ///  計測開始時刻の一致しない測定データを除外
        ///  ：　{4}
        ///  集計開始時刻と終了時刻が逆転している時刻設定を除外
        ///  ：　{5}
        ///  期間内に集計時間帯が設定されていない期間を除外
        ///  ：　{6} のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidTimeRangeError {
            get {
                return ResourceManager.GetString("InvalidTimeRangeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap LOGO {
            get {
                object obj = ResourceManager.GetObject("LOGO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   設定されたLpの周波数重み特性が変更されています。
        ///再度、入力間隔及び出力間隔での集計を再実行して下さい。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string LpCalcError {
            get {
                return ResourceManager.GetString("LpCalcError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メモ名は20文字までしか入力できません のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string MemoNameTooLong {
            get {
                return ResourceManager.GetString("MemoNameTooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データ間隔エラー のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string NegativeIntervalTitle {
            get {
                return ResourceManager.GetString("NegativeIntervalTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DRAMEZA AS-60 Report のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputFileVersion {
            get {
                return ResourceManager.GetString("OutputFileVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   出力先 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputFolderDescription {
            get {
                return ResourceManager.GetString("OutputFolderDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   大特定 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderAuto1Cycle {
            get {
                return ResourceManager.GetString("OutputHeaderAuto1Cycle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   小特定 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderAuto2Cycle {
            get {
                return ResourceManager.GetString("OutputHeaderAuto2Cycle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   日平均値 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderDailyAverage {
            get {
                return ResourceManager.GetString("OutputHeaderDailyAverage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   日測定値 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderDailyValue {
            get {
                return ResourceManager.GetString("OutputHeaderDailyValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   法令基準 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderDBStandard {
            get {
                return ResourceManager.GetString("OutputHeaderDBStandard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル名 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderFileName {
            get {
                return ResourceManager.GetString("OutputHeaderFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   出力集計時間間隔 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderIntervalTime {
            get {
                return ResourceManager.GetString("OutputHeaderIntervalTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   機器ID のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderMachineID {
            get {
                return ResourceManager.GetString("OutputHeaderMachineID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   機器形式 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderMachineType {
            get {
                return ResourceManager.GetString("OutputHeaderMachineType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定時間 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderMeasTime {
            get {
                return ResourceManager.GetString("OutputHeaderMeasTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   出力日時 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderOutputDateTime {
            get {
                return ResourceManager.GetString("OutputHeaderOutputDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   V1/10-V2/10-V3/10 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderPeriodAverage {
            get {
                return ResourceManager.GetString("OutputHeaderPeriodAverage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   V1-V2-V3 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderPeriodValue {
            get {
                return ResourceManager.GetString("OutputHeaderPeriodValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト名 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderProjectName {
            get {
                return ResourceManager.GetString("OutputHeaderProjectName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   範囲 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderRange {
            get {
                return ResourceManager.GetString("OutputHeaderRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定サンプリング間隔 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderSamplingCycle {
            get {
                return ResourceManager.GetString("OutputHeaderSamplingCycle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定サンプリング周期 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderSamplingCycleVM55 {
            get {
                return ResourceManager.GetString("OutputHeaderSamplingCycleVM55", resourceCulture);
            }
        }
        
        /// <summary>
        ///   機器製造番号 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderSerialNo {
            get {
                return ResourceManager.GetString("OutputHeaderSerialNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   記録モード のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputHeaderStoreMode {
            get {
                return ResourceManager.GetString("OutputHeaderStoreMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   小 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string Period {
            get {
                return ResourceManager.GetString("Period", resourceCulture);
            }
        }
        
        /// <summary>
        ///   超過度数 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintAlarmCount {
            get {
                return ResourceManager.GetString("PrintAlarmCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   大特定 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderAuto1Cycle {
            get {
                return ResourceManager.GetString("PrintHeaderAuto1Cycle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   小特定 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderAuto2Cycle {
            get {
                return ResourceManager.GetString("PrintHeaderAuto2Cycle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   日平均値
        ///DailyLeq のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderDailyAverage {
            get {
                return ResourceManager.GetString("PrintHeaderDailyAverage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   日測定値
        ///Daily のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderDailyValue {
            get {
                return ResourceManager.GetString("PrintHeaderDailyValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   法令基準 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderDBStandard {
            get {
                return ResourceManager.GetString("PrintHeaderDBStandard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル名 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderFileName {
            get {
                return ResourceManager.GetString("PrintHeaderFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   印刷集計時間間隔
        ///集計時間間隔 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderIntervalTime {
            get {
                return ResourceManager.GetString("PrintHeaderIntervalTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   機器ID
        ///機器ID のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderMachineID {
            get {
                return ResourceManager.GetString("PrintHeaderMachineID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   機器形式 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderMachineType {
            get {
                return ResourceManager.GetString("PrintHeaderMachineType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定時間
        ///測定時間 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderMeasTime {
            get {
                return ResourceManager.GetString("PrintHeaderMeasTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   V1/10-V2/10-V3/10
        ///1/V1+1/10*V2+1/10V3 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderPeriodAverage {
            get {
                return ResourceManager.GetString("PrintHeaderPeriodAverage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   V1-V2-V3
        ///V1+V2+V3 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderPeriodValue {
            get {
                return ResourceManager.GetString("PrintHeaderPeriodValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   印刷出力日時
        ///出力日時 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderPrintDateTime {
            get {
                return ResourceManager.GetString("PrintHeaderPrintDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト名 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderProjectName {
            get {
                return ResourceManager.GetString("PrintHeaderProjectName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   範囲 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderRange {
            get {
                return ResourceManager.GetString("PrintHeaderRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定サンプリング間隔 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderSamplingCycle {
            get {
                return ResourceManager.GetString("PrintHeaderSamplingCycle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定サンプリング周期 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderSamplingCycleVM55 {
            get {
                return ResourceManager.GetString("PrintHeaderSamplingCycleVM55", resourceCulture);
            }
        }
        
        /// <summary>
        ///   機器製造番号 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderSerialNo {
            get {
                return ResourceManager.GetString("PrintHeaderSerialNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   記録モード のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintHeaderStoreMode {
            get {
                return ResourceManager.GetString("PrintHeaderStoreMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   集計結果を帳票印刷する のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintOut {
            get {
                return ResourceManager.GetString("PrintOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エクセル出力処理中
        ///ファイルへの出力を行っています。
        ///キャンセルを選択すると直近の測定データがキャンセルされます。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressMsgExcelOutput {
            get {
                return ResourceManager.GetString("ProgressMsgExcelOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   出力帳票印刷処理中
        ///帳票印刷を行っています。
        ///キャンセルを選択するとメッセージが送られます。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressMsgPrint {
            get {
                return ResourceManager.GetString("ProgressMsgPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定ファイル読込中
        ///測定ファイルの読込を行っています。
        ///キャンセルを選択すると測定ファイルの読込を中断します。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressMsgReadFile {
            get {
                return ResourceManager.GetString("ProgressMsgReadFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   集計処理中
        ///処理を行っています。
        ///キャンセルを選択すると処理を中止します。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressMsgTallyData {
            get {
                return ResourceManager.GetString("ProgressMsgTallyData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキスト出力処理中
        ///ファイルへの出力を行っています。
        ///キャンセルを選択すると直近の測定データがキャンセルされます。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressMsgTextOutput {
            get {
                return ResourceManager.GetString("ProgressMsgTextOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データ書込中
        ///ファイルへの書込を行っています。
        ///キャンセルを選択すると直近の測定データがキャンセルされます。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressMsgWriteData {
            get {
                return ResourceManager.GetString("ProgressMsgWriteData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計算中 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressTitle {
            get {
                return ResourceManager.GetString("ProgressTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Byte[] 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] ProInfo32_60_dll {
            get {
                object obj = ResourceManager.GetObject("ProInfo32_60_dll", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] ProInfo32_RT_dll {
            get {
                object obj = ResourceManager.GetObject("ProInfo32_RT_dll", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   プロテクトキーの初期化処理でエラーが発生しました。管理者に連絡して下さい。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProtectkitInitError {
            get {
                return ResourceManager.GetString("ProtectkitInitError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パスワードの作成に失敗しました。
        ///管理者に連絡して下さい。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProtectPassErrMsg {
            get {
                return ResourceManager.GetString("ProtectPassErrMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   超過度数(OVER) のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string RangeOverTitle {
            get {
                return ResourceManager.GetString("RangeOverTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   超過度数(低) のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string RangeUnderTitle {
            get {
                return ResourceManager.GetString("RangeUnderTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   集計結果をExcel形式に保存 (*.xls)|*.xls のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ReportExcelOut {
            get {
                return ResourceManager.GetString("ReportExcelOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CSV保存 (*.csv)|*.csv のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ReportTextOutCSV {
            get {
                return ResourceManager.GetString("ReportTextOutCSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TSV保存 (*.tsv)|*.tsv のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ReportTextOutTSV {
            get {
                return ResourceManager.GetString("ReportTextOutTSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキスト保存 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ReportTxtOut_Overwrite {
            get {
                return ResourceManager.GetString("ReportTxtOut_Overwrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定間隔が{0}（秒）より小さい設定は認められていません。
        ///条件の見直しをして下さい。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string SamplingIntervalError {
            get {
                return ResourceManager.GetString("SamplingIntervalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Excelファイルに出力しました。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string SaveExcelOutputMessage {
            get {
                return ResourceManager.GetString("SaveExcelOutputMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキストファイルに出力しました。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string SaveTextOutputMessage {
            get {
                return ResourceManager.GetString("SaveTextOutputMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定された集計時間帯が、期間内に一つもありません。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpecifiedCalcTimeRangeError {
            get {
                return ResourceManager.GetString("SpecifiedCalcTimeRangeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   レベル範囲値の下限値が上限値より大きい値で設定されています。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpecifyCalcAlarmMessage {
            get {
                return ResourceManager.GetString("SpecifyCalcAlarmMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開始時刻 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string StartDateTimeTitle {
            get {
                return ResourceManager.GetString("StartDateTimeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択した開始日と終了日の期間が上限値（{0}日）以上あります。
        ///集計に時間が掛かりメモリーを大量に消費しますが、よろしいでしょうか? のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string StartTimeCautionMessage {
            get {
                return ResourceManager.GetString("StartTimeCautionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   集計結果をテキスト形式で保存する のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string TextOut {
            get {
                return ResourceManager.GetString("TextOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   集計および出力間隔の設定分類は
        ///&lt;cr&gt;
        ///入力間隔　：　{0}
        ///&lt;cr&gt;
        ///出力間隔　：　{1}
        ///
        ///としています。
        ///集計時間範囲の開始時刻と終了時刻が上記の倍数となるように設定して下さい。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string TimeRangeCaution {
            get {
                return ResourceManager.GetString("TimeRangeCaution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   有効測定時間帯 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string ValidMeasureTimeTitle {
            get {
                return ResourceManager.GetString("ValidMeasureTimeTitle", resourceCulture);
            }
        }
    }
}
