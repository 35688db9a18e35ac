using System;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    // オーバービュー(まとめグラフ)・グラフ 選択範囲変更
    public delegate void OverviewSelectRangeChanged(int graphIndex, DateTime start, DateTime end);
    // オーバービュー レポートボタン
    public delegate void ReportButtonClick();

    // グラフ 選択範囲変更(moveCursor が true のとき cursorPos へカーソル移動)
    public delegate void GraphSelectRangeChanged(int graphIndex, DateTime start, DateTime end, bool moveCursor, DateTime cursorPos);
    // グラフ 同期切替
    public delegate void GraphSyncChanged(bool state);
    // グラフ 同期処理(無効範囲・マーカー・計算)
    public delegate void GraphSyncProc(int graphIndex, SyncProcType type, bool sync, bool nest);
    /// <summary>
    /// Sync owner's select range; handlers overwrite start and end and return the cursor time.
    /// </summary>
    public delegate void GraphSyncOwnerSelectRange(ref DateTime start, ref DateTime end, out DateTime cursorPos);
    // グラフ 音声再生
    public delegate void PlaySound(int graphIndex, int soundIndex, int secPos);
    // 音声再生 カーソル移動
    public delegate void MoveCursor(int graphIndex, DateTime pos);
    // グラフ Yスケール変更
    public delegate void ChangeYScale(int graphIndex);
    // グラフ 無効範囲変更
    public delegate void InvalidChanged(int graphIndex);
    // グラフ 処理中(true:開始 false:終了)
    public delegate void GraphRun(bool running);
    // プロジェクト変更
    public delegate void ProjectAction();
    // メイン画面アクティブ化
    public delegate void ActiveForm();
    // 進捗表示
    public delegate void ProgressDisplay();

    /// <summary>
    /// Cursor point; pointIndex is 0 or 1, endDateTime is DateTime.MinValue for a single cursor time.
    /// </summary>
    public delegate void SetCursorPoint(int graphIndex, int pointIndex, DateTime startDateTime, DateTime endDateTime, AS60ConversionItem pointItem);
    // カーソルポイント 差分画面表示
    public delegate void ShowDiffForm();
}
