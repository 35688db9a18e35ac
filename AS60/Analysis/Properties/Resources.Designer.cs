namespace Drameza.ELVERIX.AS60.Analysis.Properties {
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
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Drameza.ELVERIX.AS60.Analysis.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        ///   すべてのリソース参照に対してこのストロングタイプのリソース クラスを使用します。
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
        ///   お渡しした暗号鍵情報と一致しない可能性があるため、製品のアクティベート機能が無効になりました。
        /// </summary>
        internal static string ExpiredErrMsg {
            get {
                return ResourceManager.GetString("ExpiredErrMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択値：
        ///{0}
        ///L = {1}
        ///Lp = {2}
        ///CF = {3}
        ///VDV = {4}
        ///OVL = {5}
        ///TWA = {6}
        ///NR = {7}
        ///
        /// </summary>
        internal static string FormCursorPoint_Calc {
            get {
                return ResourceManager.GetString("FormCursorPoint_Calc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計算開始時刻：{0}
        ///計算終了時刻：{1}
        ///計算期間 = {2}
        ///
        /// </summary>
        internal static string FormCursorPoint_CalcDate {
            get {
                return ResourceManager.GetString("FormCursorPoint_CalcDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カーソル選択値：
        ///{0}
        ///L = {1}
        ///Lp = {2}
        ///CF = {3}
        ///VDV = {4}
        ///OVL = {5}
        ///TWA = {6}
        ///
        /// </summary>
        internal static string FormCursorPoint_Cursor {
            get {
                return ResourceManager.GetString("FormCursorPoint_Cursor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開始時刻：{0}
        ///終了時刻：{1}
        ///
        /// </summary>
        internal static string FormCursorPoint_CursorDate {
            get {
                return ResourceManager.GetString("FormCursorPoint_CursorDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計算値：未設定
        ///
        ///カーソル値未設定
        /// </summary>
        internal static string FormCursorPoint_UnSetting {
            get {
                return ResourceManager.GetString("FormCursorPoint_UnSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計算用Demo版
        ///
        /// </summary>
        internal static string FormMain_HaspDemoCalcMsg {
            get {
                return ResourceManager.GetString("FormMain_HaspDemoCalcMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ライセンスキーが異常です。
        /// </summary>
        internal static string FormMain_HaspDemoErrMsg {
            get {
                return ResourceManager.GetString("FormMain_HaspDemoErrMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   デモ版
        ///
        /// </summary>
        internal static string FormMain_HaspDemoMsg {
            get {
                return ResourceManager.GetString("FormMain_HaspDemoMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ヘルプファイルが開けません！
        /// </summary>
        internal static string FormMain_HelpOpenErrMsg {
            get {
                return ResourceManager.GetString("FormMain_HelpOpenErrMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   新規プロジェクト
        /// </summary>
        internal static string FormMain_NewProject {
            get {
                return ResourceManager.GetString("FormMain_NewProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存完了
        /// </summary>
        internal static string FormMain_SaveComplete {
            get {
                return ResourceManager.GetString("FormMain_SaveComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクトを保存しますか？
        /// </summary>
        internal static string FormMain_SaveMsg {
            get {
                return ResourceManager.GetString("FormMain_SaveMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクトを上書きしますか？
        /// </summary>
        internal static string FormMain_SaveOverwriteMsg {
            get {
                return ResourceManager.GetString("FormMain_SaveOverwriteMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト解析
        /// </summary>
        internal static string FormMain_Title {
            get {
                return ResourceManager.GetString("FormMain_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グラフを削除してよろしいですか？
        /// </summary>
        internal static string FormMerge_DeleteCopy {
            get {
                return ResourceManager.GetString("FormMerge_DeleteCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グラフの時間長が異なるため、結合できません。
        /// </summary>
        internal static string FormMerge_LengthError {
            get {
                return ResourceManager.GetString("FormMerge_LengthError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LEQトレンドグラフはO/BリスナーLpグラフと結合できません。
        /// </summary>
        internal static string FormMerge_LeqError {
            get {
                return ResourceManager.GetString("FormMerge_LeqError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   O/BリスナーLpグラフは、O/BリスナーLpグラフ、LEQトレンドグラフと結合できません。
        /// </summary>
        internal static string FormMerge_LPError {
            get {
                return ResourceManager.GetString("FormMerge_LPError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   結合を実行してよろしいですか？
        /// </summary>
        internal static string FormMerge_MergeNow {
            get {
                return ResourceManager.GetString("FormMerge_MergeNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グラフを選択してください。
        /// </summary>
        internal static string FormMerge_SelectErrMsg {
            get {
                return ResourceManager.GetString("FormMerge_SelectErrMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   オクターブ Diff（A）計算OFF
        /// </summary>
        internal static string FormOctaveDiff_DiffA {
            get {
                return ResourceManager.GetString("FormOctaveDiff_DiffA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   オクターブ Diff（B）計算OFF
        /// </summary>
        internal static string FormOctaveDiff_DiffB {
            get {
                return ResourceManager.GetString("FormOctaveDiff_DiffB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再生できません。
        /// </summary>
        internal static string FormPlaySound_PlayError {
            get {
                return ResourceManager.GetString("FormPlaySound_PlayError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コピー対象グラフを選択してください。
        /// </summary>
        internal static string FormProjectCopy_SelectErrMsg {
            get {
                return ResourceManager.GetString("FormProjectCopy_SelectErrMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト情報
        /// </summary>
        internal static string FormProjectInfo_Copy {
            get {
                return ResourceManager.GetString("FormProjectInfo_Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   折れ線グラフ
        /// </summary>
        internal static string FormProjectInfo_Delete {
            get {
                return ResourceManager.GetString("FormProjectInfo_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   　＊このプロジェクトを削除しますか？＊　
        /// </summary>
        internal static string FormProjectInfo_DeleteMsg {
            get {
                return ResourceManager.GetString("FormProjectInfo_DeleteMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計算終了時刻
        /// </summary>
        internal static string FormProjectInfo_EndDate {
            get {
                return ResourceManager.GetString("FormProjectInfo_EndDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル名
        /// </summary>
        internal static string FormProjectInfo_FileName {
            get {
                return ResourceManager.GetString("FormProjectInfo_FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グラフ数
        /// </summary>
        internal static string FormProjectInfo_GraphNo {
            get {
                return ResourceManager.GetString("FormProjectInfo_GraphNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定モード
        /// </summary>
        internal static string FormProjectInfo_MeasMode {
            get {
                return ResourceManager.GetString("FormProjectInfo_MeasMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   解析結果
        /// </summary>
        internal static string FormProjectInfo_Measure {
            get {
                return ResourceManager.GetString("FormProjectInfo_Measure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メモ１
        /// </summary>
        internal static string FormProjectInfo_Memo1 {
            get {
                return ResourceManager.GetString("FormProjectInfo_Memo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メモ２
        /// </summary>
        internal static string FormProjectInfo_Memo2 {
            get {
                return ResourceManager.GetString("FormProjectInfo_Memo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メモ３
        /// </summary>
        internal static string FormProjectInfo_Memo3 {
            get {
                return ResourceManager.GetString("FormProjectInfo_Memo3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   オクターブバンド
        /// </summary>
        internal static string FormProjectInfo_MemoMsg {
            get {
                return ResourceManager.GetString("FormProjectInfo_MemoMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計算開始時刻
        /// </summary>
        internal static string FormProjectInfo_StartDate {
            get {
                return ResourceManager.GetString("FormProjectInfo_StartDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   音源分析結果
        /// </summary>
        internal static string FreqBandTitle {
            get {
                return ResourceManager.GetString("FreqBandTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択フィルタ：
        ///
        /// </summary>
        internal static string GraphOctave_Calc {
            get {
                return ResourceManager.GetString("GraphOctave_Calc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計算終了時刻：{0}
        /// </summary>
        internal static string GraphOwner_CalcEndDate {
            get {
                return ResourceManager.GetString("GraphOwner_CalcEndDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計算終了時刻：未設定。
        ///
        /// </summary>
        internal static string GraphOwner_CalcEndTime {
            get {
                return ResourceManager.GetString("GraphOwner_CalcEndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   終了時刻が開始時刻より前に設定されています。
        /// </summary>
        internal static string GraphOwner_CalcOver {
            get {
                return ResourceManager.GetString("GraphOwner_CalcOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計算開始時刻：{0}
        /// </summary>
        internal static string GraphOwner_CalcStartDate {
            get {
                return ResourceManager.GetString("GraphOwner_CalcStartDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計算開始時刻：未設定。
        /// </summary>
        internal static string GraphOwner_CalcStartTime {
            get {
                return ResourceManager.GetString("GraphOwner_CalcStartTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   終了時刻が計算対象時刻より前に設定されています。
        /// </summary>
        internal static string GraphOwner_CalcUnder {
            get {
                return ResourceManager.GetString("GraphOwner_CalcUnder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計測日　　　　　　{0}
        /// </summary>
        internal static string GraphOwner_Date {
            get {
                return ResourceManager.GetString("GraphOwner_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル名　　　　{0}
        /// </summary>
        internal static string GraphOwner_FileName {
            get {
                return ResourceManager.GetString("GraphOwner_FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー
        /// </summary>
        internal static string GraphOwner_Invalid {
            get {
                return ResourceManager.GetString("GraphOwner_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   無効
        /// </summary>
        internal static string GraphOwner_OFF {
            get {
                return ResourceManager.GetString("GraphOwner_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   有効
        /// </summary>
        internal static string GraphOwner_ON {
            get {
                return ResourceManager.GetString("GraphOwner_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   表示範囲によってスケールが自動的に変更されます。
        /// </summary>
        internal static string GraphOwner_RangeErrMsg {
            get {
                return ResourceManager.GetString("GraphOwner_RangeErrMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スライダ同調　　{0}
        /// </summary>
        internal static string GraphOwner_Sync {
            get {
                return ResourceManager.GetString("GraphOwner_Sync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   同調グラフ　　　{0}
        /// </summary>
        internal static string GraphOwner_SyncSource {
            get {
                return ResourceManager.GetString("GraphOwner_SyncSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキスト(Semicolon separated)(*.csv)|*.csv
        /// </summary>
        internal static string GraphOwner_TextoutCsv {
            get {
                return ResourceManager.GetString("GraphOwner_TextoutCsv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキスト(Tab delimited)(*.txt)|*.txt
        /// </summary>
        internal static string GraphOwner_TextoutTsv {
            get {
                return ResourceManager.GetString("GraphOwner_TextoutTsv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定開始時刻　　{0}
        ///測定終了時刻　　{1}
        /// </summary>
        internal static string GraphOwner_Time {
            get {
                return ResourceManager.GetString("GraphOwner_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   レベル記録計算 一時停止中
        /// </summary>
        internal static string GraphVM_CalcPause {
            get {
                return ResourceManager.GetString("GraphVM_CalcPause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ・レベルレンジ {0} ～ {1}。
        ///
        /// </summary>
        internal static string GraphVM_DynamicAttr {
            get {
                return ResourceManager.GetString("GraphVM_DynamicAttr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   レベルを入力してください。
        /// </summary>
        internal static string LNRangeError {
            get {
                return ResourceManager.GetString("LNRangeError", resourceCulture);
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
        ///   Lpグラフを計算開始してください。
        /// </summary>
        internal static string LpCalcError {
            get {
                return ResourceManager.GetString("LpCalcError", resourceCulture);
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
        ///     decordを行うPassFileのPassword値の初期設定異常です。
        /// </summary>
        internal static string ProtectkitInitError {
            get {
                return ResourceManager.GetString("ProtectkitInitError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   IDかパスワードの入力エラー
        /// </summary>
        internal static string ProtectPassErrMsg {
            get {
                return ResourceManager.GetString("ProtectPassErrMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}に表示して下さい。
        /// </summary>
        internal static string StringAdapter_Graph {
            get {
                return ResourceManager.GetString("StringAdapter_Graph", resourceCulture);
            }
        }
    }
}
