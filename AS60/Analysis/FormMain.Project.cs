/*
 * Opens, resets, extends and saves the analysis project shown in the main form, and builds one
 * graph control per project entry. OpenProject may save the current work first, then loads a
 * project file, takes a snapshot of it into _AS60ProjectCopy and rebuilds the whole graph list.
 * OpenStoreData appends store data and builds graphs only for the entries it added. Both methods
 * turn StoreDataException codes into message boxes, and most error codes in OpenProject fall back
 * to ResetProject, which swaps in a new project, a new copy and a new overview. Each graph is made
 * by a CreateGraph method chosen by the entry's machine type, which appends it to _GraphList so
 * that list positions match project indices. SaveProject either saves through a dialog for a
 * temporary-folder project or overwrites in place, then refreshes the snapshot copy.
 */
#region Using

using System;
using System.IO;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.Analysis.Properties;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Analysis;

#endregion //Using

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// フォーム メイン
    /// </summary>
    public partial class FormMain : Form
    {
        /// <summary>
        /// プロジェクトオープン
        /// </summary>
        /// <param name="path">プロジェクトファイルパス</param>
        private void OpenProject(string path)
        {
            #region 保存確認
            // When CheckNeedSave returns true, the user chooses Yes (save first), No (discard and
            // go on) or Cancel (keep the current project); the new project loads only if no branch
            // below returns.
            if (this.CheckNeedSave() == true)
            {
                DialogResult ret = this.MsgShow(Resources.FormMain_SaveMsg,
                                                CommonResource.InformationTitle,
                                                 MessageBoxButtons.YesNoCancel,
                                                 MessageBoxIcon.Question);

                //--- 保存 ---
                if (ret == DialogResult.Yes)
                {
                    //--- 保存時HASPキーチェック ---
                    Common.HaspCheck();

                    // The demo flag is read after Common.HaspCheck has just run; in demo mode the
                    // save is refused and the whole open is abandoned, so the current project
                    // stays loaded.
                    if (HaspInfo.Instance().DemoMode == true)
                    {
                        this.MsgShow(Resources.FormMain_HaspDemoErrMsg,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Exclamation);
                        return;
                    }
                    //--- VX55RTの旧フォーマットのチェック ---
                    if (this.CheckVX55RTError() == true)
                    {
                        // A true result from the VX55RT format check stops the open before any
                        // save is attempted.
                        return;
                    }


                    // A false result covers both a cancelled save dialog and a save that threw,
                    // and either one cancels the open, so choosing Yes never goes on to load over
                    // an unsaved project.
                    if (this.SaveProject() == false)
                    {
                        return;
                    }

                    //--- 終了 ---
                }
                else if (ret == DialogResult.Cancel)
                {
                    // Cancel leaves everything as it was; the No answer falls through this block
                    // and the current project is replaced without saving.
                    return;
                }
                //--- 保存しない ---
            }

            #endregion

            // A StoreDataException raised anywhere in this block, including the nested graph
            // rebuild, is handled by the catch below; other exception types go up to the caller.
            try
            {
                //グラフ・ファンクションのクローズ
                CloseFunction();

                //プロジェクトファイル読み込み
                this._AS60Project.LoadProjectFile(path);

                //保存済みデータを記憶（存在するデータは保存済み）
                this._AS60ProjectCopy.Assign(this._AS60Project);
                // The snapshot is taken right after loading, so the newly loaded state counts as
                // saved; _IsProjectOpen is true only while the graph list is rebuilt below.
                this._IsProjectOpen = true;

                // This inner finally runs on success and on failure, so both flags are reset
                // before the outer catch handles any StoreDataException from ResetGraphList or the
                // steps after it.
                try
                {
                    //グラフ数リセット
                    this.ResetGraphCount();

                    //グラフリスト作成
                    this.ResetGraphList();

                    //グラフ・ファンクションのクローズ
                    this.SetGraphControl(false);

                    //フォームタイトル設定
                    this.SetFormTitle();

                    //各モードに合わせてグラフ同期コントロールの表示を修正する
                    for (int i = 0; i < this._AS60Project.Count; i++)
                    {
                        // This loop indexes _GraphList by project index. It relies on
                        // ResetGraphList having built one graph per project entry. That method
                        // passes on any exception while it builds, so a failure there ends this
                        // block before the loop runs.
                        this._GraphList[i].SetSyncControlEnabled();
                    }

                   // One repaint after every graph has had its sync control set.
                   this.Refresh();
                }
                finally
                {
                    // Cleared whether the rebuild finished or threw, so _IsProjectOpen is never
                    // left true after this method.
                    this._IsProjectOpen = false;
                    this._IsSaved = false;
                }
            }
            catch (StoreDataException storeEx)
            {
                // Each code maps to a message. PauseData and LNConfig are warnings and, like
                // Cancel, keep the loaded state; every other code, including unlisted ones through
                // default, calls ResetProject and starts over from a new, empty project.
                switch (storeEx.StoreException)
                {
                    case StoreError.DataNon:
                        //S-01
                        this.MsgShow(CommonResource.S01ErrorMessage,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        // Throws away the partly loaded project so the graphs and overview do not
                        // keep entries from the failed load.
                        this.ResetProject();
                        break;
                    case StoreError.PauseData:
                        //S-02
                        this.MsgShow(CommonResource.S02ErrorMessage,
                                     CommonResource.WarnigTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Warning);
                        // A warning only: the project loaded above stays in place and no reset
                        // happens.
                        break;
                    case StoreError.OverArea:
                        //S-03
                        this.MsgShow(CommonResource.S03ErrorMessage,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        this.ResetProject();
                        break;
                    case StoreError.NL42OverArea:
                        //S-04
                        this.MsgShow(CommonResource.S04ErrorMessage,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        this.ResetProject();
                        break;
                    case StoreError.DA40OverArea:
                        //S-05
                        this.MsgShow(CommonResource.S05ErrorMessage,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        this.ResetProject();
                        break;
                    case StoreError.LNConfig:
                        //S-06
                        this.MsgShow(CommonResource.S06ErrorMessage,
                                     CommonResource.WarnigTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Warning);
                        // Also a warning: the loaded project is kept.
                        break;
                    case StoreError.SoundConv:
                        //S-07
                        this.MsgShow(CommonResource.S07ErrorMessage,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        this.ResetProject();
                        break;
                    case StoreError.CheckOff:
                        //S-10
                        this.MsgShow(CommonResource.S08ErrorMessage,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        this.ResetProject();
                        break;
                    case StoreError.DiskFull:
                        //S-12
                        this.MsgShow(CommonResource.S09ErrorMessage,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        this.ResetProject();
                        break;
                    case StoreError.Busy:
                        //S-13
                        //プロジェクトフォルダ読み込み エラーメッセージ　ビジー
                        this.MsgShow(CommonResource.S11ErrorMessage,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        this.ResetProject();
                        break;
                    case StoreError.NonFile:
                        //S-11
                        this.MsgShow(CommonResource.S10ErrorMessage,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        this.ResetProject();
                        break;
                    case StoreError.PauseNon:
                        //S-24
                        this.MsgShow(CommonResource.S24ErrorMessage,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
                        this.ResetProject();
                        break;

                    case StoreError.VersionError:
                        //S-26
                        this.MsgShow(CommonResource.S26ErrorMessage,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
                        this.ResetProject();
                        break;

                    // SaveError and LNConfigPause have no case here, so in this method they reach
                    // default and cause a reset.
                    case StoreError.Cancel:
                        this.MsgShow(CommonResource.StoreCancel,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
                        // A cancelled load shows a message but keeps what was loaded, with no
                        // reset.
                        break;

                    // Any other code shows the exception's own message and resets the project.
                    default:
                        this.MsgShow(storeEx.Message,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        this.ResetProject();
                        break;
                }
                // After an error has been reported the method ends here.
                return;
            }
        }

        /// <summary>
        /// プロジェクトリセット
        /// </summary>
        private void ResetProject()
        {
            //グラフの使用禁止
            this.DisabledGraph();

            //プロジェクトのクリアー
            this._AS60Project.Cleanup();

            //念のためにメモリのクリア
            System.GC.Collect();
            // ResetProject first disables the graphs and cleans up the old project, then forces a
            // collection and waits for finalizers so memory from the released data can be
            // reclaimed before new instances are built.
            System.GC.WaitForPendingFinalizers();

            //新規プロジェクトインスタンス
            this._AS60Project = new AS60ConversionProject(ApplicationType.Analysis);
            // Both the working project and its snapshot copy are replaced. Only the working
            // project is subscribed to StoreEvent below, and it has to be subscribed again because
            // the handler on the old instance does not carry over.
            this._AS60ProjectCopy = new AS60ConversionProject(ApplicationType.Analysis);

            //プロジェクトハンドラーセット
            this._AS60Project.StoreEvent += new StoreHandler(DoStoreEventHandler);

            //オーバービュー生成
            this._Overview.Dispose();
            // The old overview is disposed just above and a new one is built, because it has to
            // refer to the new project instance; its two callbacks are wired back to this form's
            // handlers.
            this._Overview = new OverviewOwner();
            this._Overview.OnGraphSelectRangeChanged = new OverviewSelectRangeChanged(DoGraphSelectRangeChangedOverview);
            this._Overview.OnReportButtonClick = new ReportButtonClick(DoReportButtonClick);
            // Parent and Dock put the overview inside panelOverView and make it fill the panel.
            this._Overview.Parent = this.panelOverView;
            this._Overview.Dock = DockStyle.Fill;
            // This line must come after the project has been replaced above, or the overview would
            // keep reading the discarded instance.
            this._Overview.AS60Project = this._AS60Project;

            // After this, ResetGraphList rebuilds the graph list from the new project and
            // SetGraphControl(false) closes the graph functions, and only then is panelMainLeft
            // enabled again.
            this.SetDateNotation();

            //グラフリストリセット
            this.ResetGraphList();

            //グラフ・ファンクションのクローズ設定
            this.SetGraphControl(false);

            //グラフリストの使用許可
            this.panelMainLeft.Enabled = true;

            // The title is updated last, once the project it describes has been replaced.
            this.SetFormTitle();
        }

        /// <summary>
        /// ストアデータのオープン
        /// </summary>
        /// <param name="path">ストアデータパス</param>
        private void OpenStoreData(string path)
        {
            // The entry count is recorded before Add so AddGraphList builds graphs only for new
            // entries: with 2 entries loaded and one store added, startIndex is 2 and only index 2
            // gets a graph.
            int startIndex = this._AS60Project.Count;
            // The form stays disabled while Add runs; the finally below enables it again,
            // including on every return from the catch.
            this.Enabled = false;
            try
            {
                this._AS60Project.Add(path);
            }
            catch (StoreDataException storeEx)
            {
                // The warning codes PauseData, LNConfig and LNConfigPause break out of the switch
                // and go on to build graphs; every other code, including unlisted ones, returns
                // without touching the graph list or _IsSaved.
                switch (storeEx.StoreException)
                {
                    case StoreError.DataNon:
                        //S-01
                        this.MsgShow(CommonResource.S01ErrorMessage,
                                      CommonResource.ErrorTitle,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Hand);
                        // Returning here skips graph creation; the finally still enables the form
                        // again.
                        return;

                    case StoreError.PauseData:
                        //S-02
                        this.MsgShow(CommonResource.S02ErrorMessage,
                                      CommonResource.WarnigTitle,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Warning);
                        // A warning only: the code after the try still runs.
                        break;

                    case StoreError.OverArea:
                        //S-03
                        this.MsgShow(CommonResource.S03ErrorMessage,
                                      CommonResource.ErrorTitle,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Hand);
                        return;

                    case StoreError.NL42OverArea:
                        //S-04
                        this.MsgShow(CommonResource.S04ErrorMessage,
                                      CommonResource.ErrorTitle,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Hand);
                        return;

                    case StoreError.DA40OverArea:
                        //S-05
                        this.MsgShow(CommonResource.S05ErrorMessage,
                                      CommonResource.ErrorTitle,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Hand);
                        return;

                    case StoreError.LNConfig:
                        //S-06
                        this.MsgShow(CommonResource.S06ErrorMessage,
                                      CommonResource.WarnigTitle,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Warning);
                        // A warning only: the method goes on to build graphs.
                        break;

                    case StoreError.SoundConv:
                        //S-07
                        this.MsgShow(CommonResource.S07ErrorMessage,
                                      CommonResource.ErrorTitle,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Hand);
                        return;

                    case StoreError.CheckOff:
                        //S-10
                        this.MsgShow(CommonResource.S08ErrorMessage,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        return;

                    case StoreError.DiskFull:
                        //S-12
                        this.MsgShow(CommonResource.S09ErrorMessage,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        return;

                    case StoreError.Busy:
                        //S-13
                        //プロジェクトフォルダ読み込み エラーメッセージ　ビジー
                        this.MsgShow(CommonResource.S11ErrorMessage,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        return;

                    case StoreError.NonFile:
                        //S-11
                        this.MsgShow(CommonResource.S10ErrorMessage,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        return;
                    // SaveError is handled only in this method; OpenProject has no case for it.
                    case StoreError.SaveError:
                        this.MsgShow(CommonResource.SaveFileError,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        return;
                    // This code stands for both warnings, so the S-02 message is shown first and
                    // then the S-06 message, and processing continues.
                    case StoreError.LNConfigPause:
                        //S-02
                        this.MsgShow(CommonResource.S02ErrorMessage,
                                      CommonResource.WarnigTitle,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Warning);
                        this.MsgShow(CommonResource.S06ErrorMessage,
                                      CommonResource.WarnigTitle,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Warning);
                        break;
                    case StoreError.Cancel:
                        this.MsgShow(CommonResource.StoreCancel,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        // A cancelled store load reports the cancel and builds no graphs.
                        return;

                    case StoreError.PauseNon:
                        //S-24
                        this.MsgShow(CommonResource.S24ErrorMessage,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        return;

                    // Unlisted codes show the exception's own message and return.
                    default:
                        this.MsgShow(storeEx.Message,
                                     CommonResource.ErrorTitle,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                        return;
                }
            }
            finally
            {
              this.Enabled = true;
            }
            // Reached only after Add succeeded or raised a warning code. Over all entries, the
            // resume ranges are checked and the graph count is reset; then AddGraphList builds
            // graphs for the new entries and SetGraphControl(true) opens the graph functions.
            this._IsSaved = true;

            //再開データチェック
            this.CheckResumeRangeAllProjectData();

            //グラフ数セット
            this.ResetGraphCount();

            //グラフ・ファンクションのオープン設定
            this.AddGraphList(startIndex);

            //グラフ・ファンクションのオープン設定
            this.SetGraphControl(true);

            this.SetFormTitle();
        }

        /// <summary>
        /// パスがプロジェクトディレクトリ（プロジェクトファイルが１つでも存在するディレクトリ）かどうか
        /// </summary>
        /// <param name="path">ディレクトリパス</param>
        /// <returns>true:プロジェクトディレクトリ</returns>
        private bool IsProjectDirectory(string path)
        {
            // The added separator makes the path name a directory. GetFiles searches only this
            // directory, not its subfolders, and throws if the directory does not exist.
            DirectoryInfo directoryInfo = new DirectoryInfo(path + Path.DirectorySeparatorChar);
            FileInfo[] files = directoryInfo.GetFiles("*.rnp");
            // One matching file is enough; the files themselves are not used.
            if (files.Length != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// パスがプロジェクトファイルかどうか
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>true:プロジェクトファイル</returns>
        private bool IsProjectFile(string path)
        {
            // Only the extension is compared, by exact case-sensitive string match, so a path
            // ending in ".RNP" or a null path returns false; the file does not need to exist.
            if (Path.GetExtension(path) == ".rnp")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// プロジェクトセーブ
        /// </summary>
        /// <returns>プロジェクトセーブ処理</returns>
        private bool SaveProject()
        {
            //一時フォルダか
            if (this._AS60Project.TemporaryFolder == true)
            {
                //プロジェクトセーブフォーム
                FormProjectSave form = new FormProjectSave(_AS60Project);
                // A project in a temporary folder is saved through FormProjectSave. Drag-and-drop
                // onto the main form is off while the modal dialog is open and is turned back on
                // at both exits.
                this.AllowDrop = false;
                if (form.ShowDialog() != DialogResult.OK)
                {
                    this.AllowDrop = true;
                    // Any result other than OK counts as a cancelled save, which OpenProject takes
                    // as cancelling the open.
                    return false;
                }
                this.AllowDrop = true;
                this.SetFormTitle();
                try
                {
                    // The copy is refreshed only after the dialog returned OK; if Assign throws,
                    // the method returns false and the completion message of the overwrite path is
                    // not shown.
                    this._AS60ProjectCopy.Assign(this._AS60Project);
                }
                catch
                {
                    return false;
                }
                // Both save paths set _IsSaved to false after a successful save.
                this._IsSaved = false;
            }
            else
            {
                //上書き
                try
                {
                    // Overwrites the project in place. An exception from the save, the title
                    // update or Assign is caught and reported only as false, with no message.
                    this._AS60Project.SaveProjectFileOverwrite();
                    this.SetFormTitle();

                    // Assign runs after the write, so the snapshot copy matches what was just
                    // saved.
                    this._AS60ProjectCopy.Assign(this._AS60Project);

                    // The completion message appears only on this overwrite path, not after the
                    // dialog path.
                    this.MsgShow(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormMain_SaveComplete,
                                 CommonResource.InformationTitle,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Asterisk);
                }
                catch
                {
                    return false;
                }

                this._IsSaved = false;
            }
            // true means a save finished and the snapshot copy was refreshed.
            return true;
        }

        /// <summary>
        /// 開始日時が終了日時を超えないように設定
        /// </summary>
        /// <param name="start">開始日時</param>
        /// <param name="end">終了日時</param>
        private void DateTimePickerChange(DateTimePicker start, DateTimePicker end)
        {
            // Reads both pickers, puts them in order, limits the span to the range allowed for the
            // selected graph and writes both back. MinimumRange is read through SelectGraphIndex,
            // so that index must point at a valid project entry.
            DateTime startTime = start.Value;
            DateTime endTime = end.Value;
            DateTime tmpTime;

            // Reversed picks are swapped rather than rejected: start 12:00:10 and end 12:00:00
            // become 12:00:00 and 12:00:10.
            if (startTime > endTime)
            {
                tmpTime = startTime;
                startTime = endTime;
                endTime = tmpTime;
            }

            TimeSpan sa = endTime - startTime;
            // A span shorter than the selected graph's MinimumRange, in seconds, is widened by
            // moving the end: with MinimumRange 30 and a 10-second span from 12:00:00, the end
            // becomes 12:00:30. The start is never moved.
            if (sa.TotalSeconds < this._AS60Project[this._AS60Project.SelectGraphIndex].MinimumRange)
            {
                endTime = startTime.AddSeconds(this._AS60Project[this._AS60Project.SelectGraphIndex].MinimumRange);
            }
            else if (sa.TotalSeconds > AnalysisConst.MaxOverviewHour * 3600)
            {
                // A span longer than MaxOverviewHour hours is cut so that the end lies exactly
                // MaxOverviewHour hours after the start; a span equal to either limit is left as
                // it is.
                endTime = startTime.AddHours(AnalysisConst.MaxOverviewHour);
            }

            // Writing both values back applies the swap as well as any widening or cutting.
            start.Value = startTime;
            end.Value = endTime;
        }

        /// <summary>
        /// グラフリストリセット
        /// </summary>
        /// <returns>グラフリスト</returns>
        private void ResetGraphList()
        {
            //グラフリスト削除
            for (int i = 0; i < this._GraphList.Count; i++)
            {
                // Old graphs are disposed first; the list object itself is replaced only further
                // down, so until then it still holds the disposed controls.
                this._GraphList[i].NoUpdate = true;
                this._GraphList[i].Dispose();
            }

            //メモリのクリア
            System.GC.Collect();
            // Collects and waits for finalizers so memory from the disposed graphs is released
            // before new graphs are built.
            System.GC.WaitForPendingFinalizers();

            //ProgressBar を始める
            try{
                this._ProgressDialogForm = new FormWait();
                this._ProgressDialogForm.Title = CommonResource.ProgressTitle;
                this._ProgressDialogForm.Message = CommonResource.ProgressMsgFormInit; //表示ファイルを読み込み中...
                // The wait form is shown modeless with this form as owner, and DoEvents lets it
                // paint before the graph build holds the UI thread.
                this._ProgressDialogForm.Show(this);
                Application.DoEvents();

                //グラフ作成
                //　解析はじめでやっている作業
                try
                {
                    //グラフリストを生成
                    this._GraphList = null;
                    // The new list starts empty, which the CreateGraph methods depend on: each one
                    // appends and then reaches its graph by project index, so the graph for entry
                    // i must land at position i.
                    this._GraphList = new System.Collections.Generic.List<GraphBase>();
                    this._GraphList.Clear();

                    for (int i = 0; i < this._AS60Project.Count; i++)
                    {
                        // DoEvents before each entry lets the wait form and the main form process
                        // messages between graph builds.
                        Application.DoEvents();
                        // The entry's machine type picks the graph class; a type not listed here
                        // adds no graph for that entry, which moves every later graph one position
                        // away from its project index.
                        switch (this._AS60Project[i].Data.InformationData.MachineName)
                        {
                            case MachineType.NL2X:
                            case MachineType.NL21PA1:
                            case MachineType.NL22PA1:
                            case MachineType.NA28SLM:
                            case MachineType.DA40Viewer:
                                this.CreateGraphNL(i);
                                break;

                            // This group also builds a GraphNL, like the group above.
                            case MachineType.NL42:
                            case MachineType.NL52:
                            case MachineType.NL62:
                            case MachineType.NL42A:
                            case MachineType.NL52A:
                            case MachineType.NL62A:
                            case MachineType.TYPE1010:
                                this.CreateGraphNL(i);
                                break;

                            case MachineType.NL43:
                            case MachineType.NL53:
                            case MachineType.NL63:
                                this.CreateGraphNL43(i);
                                break;

                            // These four machine types all share the octave graph.
                            case MachineType.NA28:
                            case MachineType.SXA1RT:
                            case MachineType.NX42RT:
                            case MachineType.NX62RT:

                                //NA-28, NX-42RT, NX-62RT
                                this.CreateGraphOctave(i);
                                break;

                            case MachineType.NX43RT:
                            case MachineType.NX63RT:
                                this.CreateGraphNX43RT(i);
                                break;

                            case MachineType.VM53A:
                            case MachineType.VM53PA1:
                                this.CreateGraphVM(i);
                                break;

                            case MachineType.VM55:
                                this.CreateGraphVM55(i);
                                break;

                            case MachineType.VX55RT:
                                this.CreateGraphVX55RT(i);
                                break;

                            case MachineType.VM57:
                                this.CreateGraphVM57(i);
                                break;

                            case MachineType.VX57RT:
                                this.CreateGraphVX57RT(i);
                                break;
                        }
                        // A collection after every entry frees what that graph's build left behind
                        // before the next one starts.
                        System.GC.Collect();
                        System.GC.WaitForPendingFinalizers();
                    }
                }
                catch
                {
                    // Exceptions are passed on unchanged; the outer finally still closes the wait
                    // form, and the cursor-point clearing below is skipped.
                    throw;
                }
            }
            finally
            {
                // The wait form is closed and disposed on success and on failure, and focus and
                // activation then go back to the main form.
                this._ProgressDialogForm.Close();
                this._ProgressDialogForm.Dispose();
                this.Focus();
                Activate();
                this.Refresh();
            }

            // Both cursor-point records are cleared only when the rebuild finishes, since an
            // exception skips these lines.
            this._CursorPointInfo[0].Clear();
            this._CursorPointInfo[1].Clear();
        }

        /// <summary>
        /// グラフリスト追加
        /// </summary>
        /// <returns>グラフリスト</returns>
        private void AddGraphList(int startIndex)
        {
            // Unlike ResetGraphList, existing graphs are kept and no collection is forced. The
            // form is disabled and the wait form shown before the try, and the finally below
            // undoes both.
            this.Enabled = false;

            //ProgressBar を始める
            this._ProgressDialogForm = new FormWait();
            this._ProgressDialogForm.Title = CommonResource.ProgressTitle;
            this._ProgressDialogForm.Message = CommonResource.ProgressMsgFormInit; //表示ファイルを読み込み中...
            this._ProgressDialogForm.Show(this);
            Application.DoEvents();

            // The loop starts at startIndex, which must equal _GraphList.Count for each new graph
            // to land at its project index: with 3 graphs present, startIndex 3 appends at
            // position 3.
            try
            {
                //グラフ作成
                for (int i = startIndex; i < this._AS60Project.Count; i++)
                {
                    // Uses the same machine-type mapping as ResetGraphList, so a new machine type
                    // needs an entry in both switches.
                    switch (this._AS60Project[i].Data.InformationData.MachineName)
                    {
                        case MachineType.NL2X:
                        case MachineType.NL21PA1:
                        case MachineType.NL22PA1:
                        case MachineType.NA28SLM:
                        case MachineType.DA40Viewer:
                            this.CreateGraphNL(i);
                            break;

                        case MachineType.NL42:
                        case MachineType.NL52:
                        case MachineType.NL62:
                        case MachineType.NL42A:
                        case MachineType.NL52A:
                        case MachineType.NL62A:
                        case MachineType.TYPE1010:
                            this.CreateGraphNL(i);
                            break;

                        case MachineType.NL43:
                        case MachineType.NL53:
                        case MachineType.NL63:
                            this.CreateGraphNL43(i);
                            break;

                        case MachineType.NA28:
                        case MachineType.SXA1RT:
                        case MachineType.NX42RT:
                        case MachineType.NX62RT:

                            //NA-28, NX-42RT, NX-62RT
                            this.CreateGraphOctave(i);
                            break;

                        case MachineType.NX43RT:
                        case MachineType.NX63RT:
                            this.CreateGraphNX43RT(i);
                            break;

                        case MachineType.VM53A:
                        case MachineType.VM53PA1:
                            this.CreateGraphVM(i);
                            break;

                        case MachineType.VM55:
                            this.CreateGraphVM55(i);
                            break;

                        case MachineType.VX55RT:
                            this.CreateGraphVX55RT(i);
                            break;

                        case MachineType.VM57:
                            this.CreateGraphVM57(i);
                            break;

                        case MachineType.VX57RT:
                            this.CreateGraphVX57RT(i);
                            break;
                    }
                }
            }
            finally
            {
               this._ProgressDialogForm.Close();
               this._ProgressDialogForm.Dispose();
                // The form is enabled again even if a graph build throws; the exception then goes
                // past OpenStoreData, which calls this method outside its try.
                this.Enabled = true;
                Application.DoEvents();
                this.Focus();
                Activate();
                this.Refresh();
            }
        }

        /// <summary>
        /// グラフリスト作成 NL
        /// </summary>
        /// <param name="Index">プロジェクト番号</param>
        private void CreateGraphNL(int Index)
        {
            //グラフ作成
            this._GraphList.Add(new GraphNL());

            //タブインデックス
            this._GraphList[Index].TabIndex = Index + 1;

            //イベントハンドラー
            this._GraphList[Index].OnOverviewSelectRangeChanged = new OverviewSelectRangeChanged(DoGraphSelectRangeChangedOverviewGraph);
            // Index must equal the list's count before the Add above, so the new graph is the one
            // at _GraphList[Index], and tab order follows project order (entry 0 gets TabIndex 1).
            // These delegates send the graph's events back to this form's Do handlers.
            this._GraphList[Index].OnGraphSyncChanged = new GraphSyncChanged(DoGraphSyncChanged);
            this._GraphList[Index].OnGraphSelectRangeChanged = new GraphSelectRangeChanged(DoGraphSelectRangeChanged);
            this._GraphList[Index].OnGraphSyncOwnerSelectRange = new GraphSyncOwnerSelectRange(DoGraphSyncOwnerSelectRange);
            this._GraphList[Index].OnGraphSyncProc = new GraphSyncProc(DoGraphSyncProc);
            this._GraphList[Index].OnPlaySound = new PlaySound(DoPlaySound);
            this._GraphList[Index].OnChangeYScale = new ChangeYScale(DoChangeYScale);
            this._GraphList[Index].OnCommandRun = new GraphRun(DoGraphRun);
            this._GraphList[Index].OnProjectAction = new ProjectAction(DoProjectAction);
            this._GraphList[Index].OnActiveForm = new ActiveForm(DoActiveForm);
            this._GraphList[Index].OnProgressDisplay = new ProgressDisplay(DoProgressDisplay);
            // InitGraph is called last, after the Dock, project reference and GraphIndex set
            // below.
            this._GraphList[Index].OnInvalidChanged = new InvalidChanged(DoInvalidChanged);

            //グラフ表示

            this._GraphList[Index].Dock = (DockStyle)DockStyle.Top;

            //プロジェクトデータ
            this._GraphList[Index].AS60Project = this._AS60Project;

            //グラフインデックス
            this._GraphList[Index].GraphIndex = Index;

            //グラフ描画
            this._GraphList[Index].InitGraph();
        }

        /// <summary>
        /// グラフリスト作成 NL43
        /// </summary>
        /// <param name="Index">プロジェクト番号</param>
        private void CreateGraphNL43(int Index)
        {
            //グラフ作成
            this._GraphList.Add(new GraphNL43());

            //タブインデックス
            this._GraphList[Index].TabIndex = Index + 1;

            //イベントハンドラー
            this._GraphList[Index].OnOverviewSelectRangeChanged = new OverviewSelectRangeChanged(DoGraphSelectRangeChangedOverviewGraph);
            // Wired the same way as GraphNL, including the progress display handler.
            this._GraphList[Index].OnGraphSyncChanged = new GraphSyncChanged(DoGraphSyncChanged);
            this._GraphList[Index].OnGraphSelectRangeChanged = new GraphSelectRangeChanged(DoGraphSelectRangeChanged);
            this._GraphList[Index].OnGraphSyncOwnerSelectRange = new GraphSyncOwnerSelectRange(DoGraphSyncOwnerSelectRange);
            this._GraphList[Index].OnGraphSyncProc = new GraphSyncProc(DoGraphSyncProc);
            this._GraphList[Index].OnPlaySound = new PlaySound(DoPlaySound);
            this._GraphList[Index].OnChangeYScale = new ChangeYScale(DoChangeYScale);
            this._GraphList[Index].OnCommandRun = new GraphRun(DoGraphRun);
            this._GraphList[Index].OnProjectAction = new ProjectAction(DoProjectAction);
            this._GraphList[Index].OnActiveForm = new ActiveForm(DoActiveForm);
            this._GraphList[Index].OnProgressDisplay = new ProgressDisplay(DoProgressDisplay);
            this._GraphList[Index].OnInvalidChanged = new InvalidChanged(DoInvalidChanged);

            //グラフ表示
            this._GraphList[Index].Dock = (DockStyle)DockStyle.Top;

            //プロジェクトデータ
            this._GraphList[Index].AS60Project = this._AS60Project;

            //グラフインデックス
            this._GraphList[Index].GraphIndex = Index;

            //グラフ描画
            this._GraphList[Index].InitGraph();
        }

        /// <summary>
        /// グラフリスト作成 NX43RT
        /// </summary>
        /// <param name="Index">プロジェクト番号</param>
        private void CreateGraphNX43RT(int Index)
        {
            //グラフ作成
            this._GraphList.Add(new GraphNX43RT());

            //タブインデックス
            this._GraphList[Index].TabIndex = Index + 1;

            //イベントハンドラー
            this._GraphList[Index].OnOverviewSelectRangeChanged = new OverviewSelectRangeChanged(DoGraphSelectRangeChangedOverviewGraph);
            // Same Index rule as CreateGraphNL: the Add above must put this graph at position
            // Index.
            this._GraphList[Index].OnGraphSyncChanged = new GraphSyncChanged(DoGraphSyncChanged);
            this._GraphList[Index].OnGraphSelectRangeChanged = new GraphSelectRangeChanged(DoGraphSelectRangeChanged);
            this._GraphList[Index].OnGraphSyncOwnerSelectRange = new GraphSyncOwnerSelectRange(DoGraphSyncOwnerSelectRange);
            this._GraphList[Index].OnGraphSyncProc = new GraphSyncProc(DoGraphSyncProc);
            this._GraphList[Index].OnPlaySound = new PlaySound(DoPlaySound);
            this._GraphList[Index].OnChangeYScale = new ChangeYScale(DoChangeYScale);
            this._GraphList[Index].OnCommandRun = new GraphRun(DoGraphRun);
            this._GraphList[Index].OnProjectAction = new ProjectAction(DoProjectAction);
            this._GraphList[Index].OnActiveForm = new ActiveForm(DoActiveForm);
            // No OnProgressDisplay handler is set for this graph. OnSetCursorPoint is set through
            // a cast to GraphNX43RT, which holds because the element at Index was just added as
            // that type.
            this._GraphList[Index].OnInvalidChanged = new InvalidChanged(DoInvalidChanged);

            ((GraphNX43RT)this._GraphList[Index]).OnSetCursorPoint = new SetCursorPoint(DoSetCursorPoint);
            
            //グラフ表示
            this._GraphList[Index].Dock = (DockStyle)DockStyle.Top;

            //プロジェクトデータ
            this._GraphList[Index].AS60Project = this._AS60Project;

            //グラフインデックス
            this._GraphList[Index].GraphIndex = Index;

            //グラフ描画
            this._GraphList[Index].InitGraph();
        }

        /// <summary>
        /// グラフリスト作成 Octave
        /// </summary>
        /// <param name="Index">プロジェクト番号</param>
        private void CreateGraphOctave(int Index)
        {
            //グラフ作成
            this._GraphList.Add(new GraphOctave());

            //タブインデックス
            this._GraphList[Index].TabIndex = Index + 1;

            //イベントハンドラー
            this._GraphList[Index].OnOverviewSelectRangeChanged = new OverviewSelectRangeChanged(DoGraphSelectRangeChangedOverviewGraph);
            // Same Index rule as the other CreateGraph methods.
            this._GraphList[Index].OnGraphSyncChanged = new GraphSyncChanged(DoGraphSyncChanged);
            this._GraphList[Index].OnGraphSelectRangeChanged = new GraphSelectRangeChanged(DoGraphSelectRangeChanged);
            this._GraphList[Index].OnGraphSyncOwnerSelectRange = new GraphSyncOwnerSelectRange(DoGraphSyncOwnerSelectRange);
            this._GraphList[Index].OnGraphSyncProc = new GraphSyncProc(DoGraphSyncProc);
            this._GraphList[Index].OnPlaySound = new PlaySound(DoPlaySound);
            this._GraphList[Index].OnChangeYScale = new ChangeYScale(DoChangeYScale);
            this._GraphList[Index].OnCommandRun = new GraphRun(DoGraphRun);
            this._GraphList[Index].OnProjectAction = new ProjectAction(DoProjectAction);
            this._GraphList[Index].OnActiveForm = new ActiveForm(DoActiveForm);
            // As for NX43RT, there is no OnProgressDisplay here, and OnSetCursorPoint is wired
            // through a cast that holds because the element was just added as a GraphOctave.
            this._GraphList[Index].OnInvalidChanged = new InvalidChanged(DoInvalidChanged);

            ((GraphOctave)this._GraphList[Index]).OnSetCursorPoint = new SetCursorPoint(DoSetCursorPoint);


            //グラフ表示
            this._GraphList[Index].Dock = (DockStyle)DockStyle.Top;

            //プロジェクトデータ
            this._GraphList[Index].AS60Project = this._AS60Project;

            //グラフインデックス
            this._GraphList[Index].GraphIndex = Index;

            //グラフ描画
            this._GraphList[Index].InitGraph();
        }

        /// <summary>
        /// グラフリスト作成 VM
        /// </summary>
        /// <param name="Index">プロジェクト番号</param>
        private void CreateGraphVM(int Index)
        {
            //グラフ作成
            this._GraphList.Add(new GraphVM());

            //タブインデックス
            this._GraphList[Index].TabIndex = Index + 1;

            //イベントハンドラー
            this._GraphList[Index].OnOverviewSelectRangeChanged = new OverviewSelectRangeChanged(DoGraphSelectRangeChangedOverviewGraph);
            // Same Index rule as the other CreateGraph methods.
            this._GraphList[Index].OnGraphSyncChanged = new GraphSyncChanged(DoGraphSyncChanged);
            this._GraphList[Index].OnGraphSelectRangeChanged = new GraphSelectRangeChanged(DoGraphSelectRangeChanged);
            this._GraphList[Index].OnGraphSyncOwnerSelectRange = new GraphSyncOwnerSelectRange(DoGraphSyncOwnerSelectRange);
            this._GraphList[Index].OnGraphSyncProc = new GraphSyncProc(DoGraphSyncProc);
            this._GraphList[Index].OnPlaySound = new PlaySound(DoPlaySound);
            this._GraphList[Index].OnChangeYScale = new ChangeYScale(DoChangeYScale);
            this._GraphList[Index].OnCommandRun = new GraphRun(DoGraphRun);
            this._GraphList[Index].OnProjectAction = new ProjectAction(DoProjectAction);
            this._GraphList[Index].OnActiveForm = new ActiveForm(DoActiveForm);
            // VM graphs get neither OnProgressDisplay nor OnSetCursorPoint.
            this._GraphList[Index].OnInvalidChanged = new InvalidChanged(DoInvalidChanged);

            //グラフ表示
            this._GraphList[Index].Dock = DockStyle.Top;

            //プロジェクトデータ
            this._GraphList[Index].AS60Project = this._AS60Project;

            //グラフインデックス
            this._GraphList[Index].GraphIndex = Index;

            //グラフ描画
            this._GraphList[Index].InitGraph();
        }

        /// <summary>
        /// グラフリスト作成 VM55
        /// </summary>
        /// <param name="Index">プロジェクト番号</param>
        private void CreateGraphVM55(int Index)
        {
            //グラフ作成
            this._GraphList.Add(new GraphVM55());

            //タブインデックス
            this._GraphList[Index].TabIndex = Index + 1;

            //イベントハンドラー
            this._GraphList[Index].OnOverviewSelectRangeChanged = new OverviewSelectRangeChanged(DoGraphSelectRangeChangedOverviewGraph);
            // Same Index rule as the other CreateGraph methods.
            this._GraphList[Index].OnGraphSyncChanged = new GraphSyncChanged(DoGraphSyncChanged);
            this._GraphList[Index].OnGraphSelectRangeChanged = new GraphSelectRangeChanged(DoGraphSelectRangeChanged);
            this._GraphList[Index].OnGraphSyncOwnerSelectRange = new GraphSyncOwnerSelectRange(DoGraphSyncOwnerSelectRange);
            this._GraphList[Index].OnGraphSyncProc = new GraphSyncProc(DoGraphSyncProc);
            this._GraphList[Index].OnPlaySound = new PlaySound(DoPlaySound);
            this._GraphList[Index].OnChangeYScale = new ChangeYScale(DoChangeYScale);
            this._GraphList[Index].OnCommandRun = new GraphRun(DoGraphRun);
            this._GraphList[Index].OnProjectAction = new ProjectAction(DoProjectAction);
            this._GraphList[Index].OnActiveForm = new ActiveForm(DoActiveForm);
            // Like GraphVM, this graph gets neither OnProgressDisplay nor OnSetCursorPoint.
            this._GraphList[Index].OnInvalidChanged = new InvalidChanged(DoInvalidChanged);

            //グラフ表示
            this._GraphList[Index].Dock = DockStyle.Top;

            //プロジェクトデータ
            this._GraphList[Index].AS60Project = this._AS60Project;

            //グラフインデックス
            this._GraphList[Index].GraphIndex = Index;

            //グラフ描画
            this._GraphList[Index].InitGraph();
        }

        /// <summary>
        /// グラフリスト作成 VM57
        /// </summary>
        /// <param name="Index">プロジェクト番号</param>
        private void CreateGraphVM57(int Index)
        {
            //グラフ作成
            this._GraphList.Add(new GraphVM57());

            //タブインデックス
            this._GraphList[Index].TabIndex = Index + 1;

            //イベントハンドラー
            this._GraphList[Index].OnOverviewSelectRangeChanged = new OverviewSelectRangeChanged(DoGraphSelectRangeChangedOverviewGraph);
            // Same Index rule as the other CreateGraph methods.
            this._GraphList[Index].OnGraphSyncChanged = new GraphSyncChanged(DoGraphSyncChanged);
            this._GraphList[Index].OnGraphSelectRangeChanged = new GraphSelectRangeChanged(DoGraphSelectRangeChanged);
            this._GraphList[Index].OnGraphSyncOwnerSelectRange = new GraphSyncOwnerSelectRange(DoGraphSyncOwnerSelectRange);
            this._GraphList[Index].OnGraphSyncProc = new GraphSyncProc(DoGraphSyncProc);
            this._GraphList[Index].OnPlaySound = new PlaySound(DoPlaySound);
            this._GraphList[Index].OnChangeYScale = new ChangeYScale(DoChangeYScale);
            this._GraphList[Index].OnCommandRun = new GraphRun(DoGraphRun);
            this._GraphList[Index].OnProjectAction = new ProjectAction(DoProjectAction);
            this._GraphList[Index].OnActiveForm = new ActiveForm(DoActiveForm);
            // Wired like GraphVM55, with no progress display or cursor point handler; InitGraph
            // again comes after the project and GraphIndex are set.
            this._GraphList[Index].OnInvalidChanged = new InvalidChanged(DoInvalidChanged);

            //グラフ表示
            this._GraphList[Index].Dock = (DockStyle)DockStyle.Top;

            //プロジェクトデータ
            this._GraphList[Index].AS60Project = this._AS60Project;

            //グラフインデックス
            this._GraphList[Index].GraphIndex = Index;

            //グラフ描画
            this._GraphList[Index].InitGraph();
        }
    }
}
