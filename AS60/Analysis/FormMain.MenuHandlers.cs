/*
 * Handles the main window's closing and resizing, file drag-and-drop, and the File, Edit,
 * graph-count, capture and marker menu commands for the analysis project held in _AS60Project,
 * whose entries are drawn by the graph controls in _GraphList. Every save path runs the same
 * checks in the same order: Common.HaspCheck, a refusal in demo mode, CheckVX55RTError, then
 * SaveProject. Commands that replace or reshape the project first stop or dispose the graphs, then
 * change the project, then rebuild the view through CheckResumeRangeAllProjectData, ResetGraphList
 * and SetGraphControl, with ProjectSyncReset in some paths. A marker edit is applied to a graph
 * whose project entry has CopyIndex -1, and that entry's InvalidList is then copied into each
 * entry whose CopyIndex names it, and those graphs are redrawn. AllowDrop is switched off while
 * dialogs or loads run and is switched back on afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Analysis.Properties;

namespace Drameza.ELVERIX.AS60.Analysis
{
	/// 
	/// ファイル変換アプリケーションクラス
	/// 
	public partial class FormMain : Form
	{

        /// 
		/// フォームのクローズチェック処理
		/// 
		private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{

			// While the wait cursor is showing, a long operation is still in progress, so the
			// close is refused outright and no save prompt appears.
			if (Cursor.Current == Cursors.WaitCursor)
			{
				e.Cancel = true;
				return;
			}

			// When _MoveReport is set, the form closes with no save prompt, and FormClosed also
			// skips its teardown for this case.
			if (_MoveReport) return;

			if (CheckNeedSave())
			{
				// The license state is refreshed before it is read. In demo mode the handler
				// returns without setting e.Cancel, so the window closes and unsaved changes are
				// dropped without a prompt, because demo mode cannot save.
				Common.HaspCheck();
				if (HaspInfo.Instance().DemoMode)
				{
					return;
				}

				DialogResult Ret = MsgShow(Resources.FormMain_SaveMsg, CommonResource.InformationTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

				// Yes closes only if the machine check passes and SaveProject returns true. A
				// failure in either keeps the window open so nothing is lost. No closes without
				// saving, and Cancel keeps the window. Any other result leaves e.Cancel as the
				// framework set it.
				switch (Ret)
				{
					case DialogResult.Yes:
						if (CheckVX55RTError())
						{
							e.Cancel = true;
							return;
						}
						if (!SaveProject())
						{
							e.Cancel = true;
							return;
						}
						e.Cancel = false;
						return;
					case DialogResult.No:
						e.Cancel = false;
						return;
					case DialogResult.Cancel:
						e.Cancel = true;
						return;
				}
			}

		}

        /// <summary>
        /// Runs after the close has been accepted. The teardown is skipped when _MoveReport is set.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (!_MoveReport)
			{
				//ここにきたときはアプリケーションが終了しているため
				//変更を許可つまりどこからでもエラーは返されないはず
				for (int i = 0; i < _GraphList.Count; i++)
				{
					_GraphList[i].NoUpdate = true;
				}

				// Graphs are disabled after NoUpdate is set and before the project they draw is
				// cleaned up. The window size is stored last.
				DisabledGraph();
                // プロジェクトクリア
                _AS60Project.Cleanup();

				SaveFormSize();
			}
		}

		/// 
		/// リサイズ処理
		/// 
		private void FormMain_Resize(object sender, EventArgs e)
		{
			// Graph sizes are recalculated first, and layout is then forced on panelGraph so that
			// the new sizes are applied straight away.
			GraphResize();
			// コントロールの描画の更新を促す
			panelGraph.PerformLayout();
		}

        /// <summary>
        /// DragEnter 時処理
        /// </summary>
        private void FormMain_DragEnter(object sender, DragEventArgs e)
        {
            // Only file-drop data gets the Copy effect. Any other data keeps the default None
            // effect, so DragDrop is raised only for lists of paths.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// DragDrop 時処理(ファイルオープン処理)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_DragDrop(object sender, DragEventArgs e)
        {
            // Each dropped path may be an existing file or a folder. drags holds every path from
            // the drop, in the order the shell provided.
            string[] drags = (string[])e.Data.GetData(DataFormats.FileDrop);
            bool oneload = false;

            // Drops are switched off during the load so a second drop cannot start while this one
            // runs. The finally block switches them back on on every exit path.
            AllowDrop = false;

            try
            {
                // ファイルが2つ以上の場合はエラー
                int projfile_count = 0;
                // Only paths that exist as files are counted. Folders are left out of this count.
                for (int i = 0; i < drags.Length; i++)
                {
                    if (File.Exists(drags[i]))
                    {
                        ++projfile_count;
                    }
                }
                // For example, dropping two files gives projfile_count = 2, so the warning is
                // shown and nothing is opened. One file dropped together with one folder gives 1
                // and a length of 2, so the type warning below fires instead.
                if (2 <= projfile_count)
                {
                    MsgShow(CommonResource.DragAndDropError, CommonResource.WarnigTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // ファイルと他の項目がドラッグされている場合はエラー
                if ((0 < projfile_count) && (1 < drags.Length))
                {
                    MsgShow(CommonResource.DragAndDropTypeError, CommonResource.WarnigTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // After the checks, the list is either exactly one file or folders only. Folders
                // are handled in order. A project folder opens only if no data folder came before
                // it, and it ends the loop. Each data folder is opened in turn.
                for (int i = 0; i < drags.Length; i++)
                {
                    // フォルダ
                    if (Directory.Exists(drags[i]))
                    {
                        // プロジェクトフォルダの場合
                        if (IsProjectDirectory(drags[i]))
                        {
                            // For example, dropping data folder A and then project folder B opens
                            // A as store data and ignores B. Dropping B first opens B as a
                            // project, and the break then ignores A.
                            if (oneload) break;

                            OpenProject(drags[i]);
                            break;
                        }
                        else
                        {
                            // データファイルフォルダを２つ展開しないようにする
                            oneload = true;
                            OpenStoreData(drags[i]);
                        }
                    }
                    // プロジェクトファイルかデータファイルのどちらか
                    else if (File.Exists(drags[i]))
                    {
                        // A project file opens its containing folder as a project. Any other file
                        // is opened as store data.
                        if (IsProjectFile(drags[i]))
                        {
                            // プロジェクトファイルを含む親フォルダ
                            OpenProject(Path.GetDirectoryName(drags[i]));
                        }
                        else
                        {
                            OpenStoreData(drags[i]);
                        }
                    }
                }
            }
            finally
            {
                // This restores drops on every exit path, including the early returns after the
                // warnings.
                AllowDrop = true;
            }
        }

        /// <summary>
        /// 新規プロジェクト処理
        /// </summary>
        private void ToolStripMenuItemNewProject_Click(object sender, EventArgs e)
        {
            // プロジェクトに変更がある場合、保存するかを確認する
            if (CheckNeedSave())
            {
                // The same three-way prompt as on closing. Here, though, demo mode shows an error
                // when Yes is chosen instead of skipping the prompt.
                DialogResult Ret = MsgShow(Resources.FormMain_SaveMsg, CommonResource.InformationTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                
                // Cancel aborts. Yes continues to CloseFunction only when the demo check, the
                // machine check and SaveProject all pass. No leaves the switch and clears the
                // project without saving.
                switch (Ret)
                {
                    case DialogResult.Cancel:
                    {
                        return;
                    }
                    case DialogResult.Yes:
                    {
                        Common.HaspCheck();
                        if (HaspInfo.Instance().DemoMode)
                        {
                            MsgShow(Resources.FormMain_HaspDemoErrMsg,
                                    CommonResource.ErrorTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                            return;
                        }

                        if (CheckVX55RTError())
                        {
                            return;
                        }
                        if (SaveProject())
                        {
                            break;
                        }
                        return;
                    }
                }
            }
            // Reached when nothing needs saving, when No was chosen, or after a successful save.
            // It discards the current project and rebuilds an empty view.
            CloseFunction(); 
        }

        /// <summary>
        /// VX55RTかHaspなしかのチェックをする
        /// </summary>
        /// <returns>true：有, false：無</returns>
        private bool CheckVX55RTError()
        {
            // Returns true and shows one error when HaspInfo lacks the VX55RT flag and at least
            // one project entry comes from a VX55RT or VX57RT. The scan stops at the first such
            // entry. When the flag is set, or the project is empty, it returns false.
            bool Ret = false;

            if (!HaspInfo.Instance().VX55RT)
            {
                for (int i = 0; i < _AS60Project.Count; i++)
                {
                    // For example, with the flag absent and entries of types NL52, VX57RT and
                    // VX55RT, the loop stops at index 1, shows one message and returns true.
                    if (_AS60Project[i].Data.InformationData.MachineName == MachineType.VX55RT ||
                        _AS60Project[i].Data.InformationData.MachineName == MachineType.VX57RT)
                    {
                        MsgShow(CommonResource.HaspSaveErrMsg,
                                CommonResource.ErrorTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        Ret = true;
                        break;
                    }
                }
            }
            return Ret;
        }

        /// <summary>
        /// 画面を再構築する
        /// </summary>
        private void CloseFunction()
        {
            // NoUpdate is set before each graph is disposed so the graph does no further drawing
            // while it is torn down.
            for (int i = 0; i < _GraphList.Count; i++)
            {
                _GraphList[i].NoUpdate = true;
                _GraphList[i].Dispose();
            }
            
            // The two collect-and-wait pairs release the disposed graphs and then the cleaned-up
            // project before new objects are created.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

			// マーカーのチェックメニューを全て非表示に戻す
			for (int i = 8; i < 32; i++)
            {
                // Marker and capture menu items from index 8 up to 31 (24 items) are hidden again.
                // Items 0 to 7 keep their visibility. Both lists must therefore hold keys up to
                // 31.
                _MenuItemChangeMarkerList[i].Visible = false;
                _MenuItemCaptureList[i].Visible = false;
            }

            // Same order as in FormClosed: graphs are disabled, then the project is cleaned up.
            DisabledGraph();
            // プロジェクトクリア
            _AS60Project.Cleanup();

			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();

            // プロジェクト生成
            _AS60Project = new AS60ConversionProject(ApplicationType.Analysis);
            // Both the working project and its copy are replaced by new empty Analysis projects.
            // The store handler is attached to the new object because the old object's
            // subscription does not carry over.
            _AS60ProjectCopy = new AS60ConversionProject(ApplicationType.Analysis);
			// ストア系処理
			_AS60Project.StoreEvent += new StoreHandler(DoStoreEventHandler);
            
            // 概略表示用ウィンドウ

            _Overview.Dispose();
            // The overview control is disposed and rebuilt so it binds to the new project. This
            // must come after the project is created, because the assignment below passes the
            // project's reference to the overview.
            _Overview = new OverviewOwner();
            _Overview.OnGraphSelectRangeChanged = new OverviewSelectRangeChanged(DoGraphSelectRangeChangedOverview);
            _Overview.OnReportButtonClick       = new ReportButtonClick(DoReportButtonClick);
            _Overview.Parent = panelOverView;
            _Overview.Dock = DockStyle.Fill;
            _Overview.AS60Project = _AS60Project;

			// Date notation, the graph list, the graph controls and the window title are rebuilt
			// in turn against the empty project, and the left panel is enabled again.
			SetDateNotation();

			ResetGraphList();

			SetGraphControl(false);

			panelMainLeft.Enabled = true;

			//Form Title再設定
			SetFormTitle();
        }

        /// <summary>
        /// プロジェクトを開く
        /// </summary>
        private void ToolStripMenuItemOpenProject_Click(object sender, EventArgs e)
        {
            // The whole form is disabled for the duration so no other command runs while the
            // folder dialog is open or a project loads. The finally block re-enables it on every
            // exit path.
            Enabled = false;
			AllowDrop = false;
            try
            {
				AllowDrop = false;

                // プロジェクトフォルダ選択
                if (folderBrowserDialogProject.ShowDialog() != DialogResult.OK)
                {
					AllowDrop = true;
                    return;
                }
				AllowDrop = true;

                // プロジェクトフォルダチェック
                if (!IsProjectDirectory(folderBrowserDialogProject.SelectedPath))
                {
                    MsgShow(CommonResource.S01ErrorMessage,
                            CommonResource.ErrorTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    return;
                }

				// The chosen folder is stored in the configuration and written to XML only after
				// it passes the project-folder check, and before the project is opened.
				AS60Config.Instance().CommonConfig.ProjectOpen = folderBrowserDialogProject.SelectedPath;
                AS60Config.Instance().SaveToXML();

                OpenProject(folderBrowserDialogProject.SelectedPath);
            }
            finally
            {
				AllowDrop = true;
                Enabled = true;
                AllowDrop = true;
            }
        }

        /// <summary>
        /// ファイルメニュー押下
        /// </summary>
        private void ToolStripMenuItemFile_DropDownOpening(object sender, EventArgs e)
        {
			// With no project yet, the two items keep whatever enabled state they already had.
			if (_AS60Project == null)
            {
                return;
            }

            // 保存
            ToolStripMenuItemSave.Enabled = _AS60Project.Count > 0;
            // 名前をつけて保存
            ToolStripMenuItemSaveAs.Enabled = _AS60Project.Count > 0;
        }

        /// <summary>
        /// データファイルを選択
        /// </summary>
        private void ToolStripMenuItemOpenStore_Click(object sender, EventArgs e)
        {
            // Same guard pattern as opening a project: the form is disabled and drops are blocked
            // until the finally block.
            Enabled = false;
			AllowDrop = false;
            try
            {
				AllowDrop = false;
                DialogResult Ret = openFileDialogStore.ShowDialog();

                if (Ret != DialogResult.OK)
                {
					AllowDrop = true;
                    return;
                }

                // The configuration keeps the folder of the chosen file, not the file itself. It
                // is saved before the data is loaded.
                AS60Config.Instance().CommonConfig.StoreFile = Path.GetDirectoryName(openFileDialogStore.FileName);
                AS60Config.Instance().SaveToXML();
                
                // The dialog's start folder is set from the configuration after loading, so the
                // next open starts in the folder just used.
                OpenStoreData(openFileDialogStore.FileName);

                // ストアファイルを開いた後は、対象のフォルダが変わるので再設定をしておく
                openFileDialogStore.InitialDirectory = AS60Config.Instance().CommonConfig.StoreFile;
            }
            finally
            {
				AllowDrop = true;
                Enabled = true;
                AllowDrop = true;
            }
        }

        /// <summary>
        /// 上書き保存押下
        /// </summary>
        private void ToolStripMenuItemSave_Click(object sender, EventArgs e)
        {
            // Overwrite save runs the usual chain: refresh the license, refuse in demo mode with
            // an error, refuse on the VX55RT/VX57RT check, then save. The result of SaveProject is
            // not used here.
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {
                MsgShow(Resources.FormMain_HaspDemoErrMsg,
                        CommonResource.ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                return;
            }

            if (CheckVX55RTError())
            {
                return;
            }
            SaveProject();
        }

        /// <summary>
        /// 名前をつけて保存押下
        /// </summary>
        private void ToolStripMenuItemSaveAs_Click(object sender, EventArgs e)
        {
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {
                MsgShow(Resources.FormMain_HaspDemoErrMsg,
                        CommonResource.ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                return;
            }

            if (CheckVX55RTError())
            {
                return;
            }

            // After the same license and machine checks, the save-as dialog receives the current
            // project. The title is updated only after OK.
            FormProjectSave dlgProjectSave = new FormProjectSave(_AS60Project);
			AllowDrop = false;

            if (dlgProjectSave.ShowDialog() != DialogResult.OK)
            {
				AllowDrop = true;

                return;
			}

			AllowDrop = true;
			SetFormTitle();
			

            try
            {
                // After a successful save-as, _AS60ProjectCopy takes a snapshot of the project. If
                // Assign throws, the handler returns without changing _IsSaved. Otherwise _IsSaved
                // is set to false.
                _AS60ProjectCopy.Assign(_AS60Project);
            }
            catch
            {
                return;
            }
            _IsSaved = false;
        }

        /// <summary>
        /// グラフ表示数メニューを
        /// 表示した時の処理
        /// </summary>
        private void ToolStripMenuItemGraphCount_DropDownOpening(object sender, EventArgs e)
        {
            // The check marks are refreshed each time the submenu opens so they match the current
            // graph mode.
            SetMenuItemGraphCountCheck();
        }

        /// <summary>
        /// グラフ表示数メニューを
        /// 選択した時の処理
        /// </summary>
        private void ToolStripMenuItemGraphCountGraph_Click(object sender, EventArgs e)
        {
            // The clicked item is found by comparing it with the values of
            // _MenuItemGraphCountList, and its key becomes the project's GraphMode.
            foreach (KeyValuePair<GraphCountMode, ToolStripMenuItem> kvp in _MenuItemGraphCountList)
            {
                if (kvp.Value == sender)
                {
                    _AS60Project.GraphMode = kvp.Key;
                    _AS60Project.SelectGraphIndex = 0;
                }
            }
            _CursorPointInfo[0].Clear();
			_CursorPointInfo[1].Clear();
            // Both cursor readouts are cleared and the selected graph is reset to 0 even when no
            // item matched. The ranges are then checked before the graphs are rebuilt.
            _AS60Project.SelectGraphIndex = 0;
            CheckResumeRangeAllProjectData();

			// Garbage collection runs before and after ResetGraphList, around the point where the
			// old graph controls are replaced.
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();

            ResetGraphList();

			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();

            // Graph sync is reset after the new graph list exists. SetGraphControl is called with
            // true here, while the other rebuild paths in this file pass false.
            ProjectSyncReset();
			SetGraphControl(true);
        }

        /// <summary>
        /// 計測情報選択ダイアログ
        /// </summary>
        private void ToolStripMenuItemMeasInfo_Click(object sender, EventArgs e)
        {
            // The measurement-info dialog shares the live project. Drops are blocked only while it
            // is open, and the dialog is disposed after it closes.
            FormMeasInfo dlgMeasInfo = new FormMeasInfo();
            dlgMeasInfo.SetAS60ConversionProject(_AS60Project);
			AllowDrop = false;
            dlgMeasInfo.ShowDialog();
			AllowDrop = true;
            dlgMeasInfo.Dispose();
        }

        private void ToolStripMenuItemPrintScreen_DropDownOpening(object sender, EventArgs e)
        {
            // Capture items are enabled or disabled each time the submenu opens.
            SetMenuItemGraphCaptureEnabled();
        }

        private void ToolStripMenuItemPrintScreenAllArea_Click(object sender, EventArgs e)
        {
            this.Refresh();
            // The form is repainted first, and then an Alt+Print Screen keystroke is sent.
            // SendWait waits until the keystroke has been processed.
            System.Windows.Forms.SendKeys.SendWait("%{PRTSC}");
        }

        private void ToolStripMenuItemPrintScreenGraph_Click(object sender, EventArgs e)
        {
            // 全グラフを非表示に
            for (int i = 0; i < _GraphDispList.Count; i++)
            {
                // Every entry in _GraphDispList is hidden, with DoEvents after each one so the
                // change is painted before the capture.
                _GraphDispList[i].Visible = false;
                Application.DoEvents();
            }
            Application.DoEvents();

            // メニューと該当のグラフを突き合わせる
            foreach (KeyValuePair<int, ToolStripMenuItem> kvp in _MenuItemCaptureList)
            {
                // The clicked capture item is matched to its key. The graph at that index in
                // _GraphList is made visible and repainted, and its image is copied to the
                // clipboard.
                if (kvp.Value == sender as ToolStripMenuItem)
                {
                    _GraphList[kvp.Key].Visible = true;
                    Application.DoEvents();

                    this.Refresh();
                    _GraphList[kvp.Key].ImageToClipboard();
                }
            }

            // もとに戻す
            Application.DoEvents();

            // All entries in _GraphDispList are made visible again after the capture.
            for (int i = 0; i < _GraphDispList.Count; i++)
            {
                _GraphDispList[i].Visible = true;
            }
        }

        /// <summary>
        /// マーカー変更押下
        /// </summary>
        private void ToolStripMenuItemChangeMarker_DropDownOpening(object sender, EventArgs e)
        {
            // Marker items are enabled or disabled each time the submenu opens.
            SetMenuItemChangeMarkerEnabled();
        }

        /// <summary>
        /// 全てのグラフのマーカー処理押下
        /// </summary>
        private void ToolStripMenuItemChangeMarkerAllGraphALL_Click(object sender, EventArgs e)
        {
            // For each graph showing an entry with CopyIndex -1, ChangeMarkerAll is applied. That
            // entry's InvalidList is then copied into every entry whose CopyIndex equals its
            // GraphIndex, and the graph at the same index j is redrawn.
            for (int i = 0; i < _GraphList.Count; i++)
            {
				if(_AS60Project[_GraphList[i].GraphIndex].CopyIndex == -1){
					_GraphList[i].ChangeMarkerAll();
					// The same index j is used for both _AS60Project and _GraphList, so project
					// entry j and graph j are treated as matching.
					for(int j = 0; j < _GraphList.Count; j++){
						if (_AS60Project[j].CopyIndex == _GraphList[i].GraphIndex)
						{
							_AS60Project[j].Data.InformationData.InvalidList.Assign(_AS60Project[_GraphList[i].GraphIndex].Data.InformationData.InvalidList);
							_GraphList[j].DrawInvalidArea();
						}
					}
				}
            }
        }

        /// <summary>
        /// 全てのグラフのマーカー処理押下
        /// </summary>
        private void ToolStripMenuItemChangeMarkerAllGraphPause_Click(object sender, EventArgs e)
        {
            // Each of the five handlers below passes one marker kind to the shared
            // ALLGraphMarkerConvert.
            ALLGraphMarkerConvert(DataSup.Pause);
        }

        /// <summary>
        /// 全てのグラフのマーカー1処理押下
        /// </summary>
        private void ToolStripMenuItemChangeMarkerAllGraph1_Click(object sender, EventArgs e)
        {
            ALLGraphMarkerConvert(DataSup.Marker1);
        }
        
        /// <summary>
        /// 全てのグラフのマーカー2処理押下
        /// </summary>
        private void ToolStripMenuItemChangeMarkerAllGraph2_Click(object sender, EventArgs e)
        {
            ALLGraphMarkerConvert(DataSup.Marker2);
        }

        /// <summary>
        /// 全てのグラフのマーカー3処理押下
        /// </summary>
        private void ToolStripMenuItemChangeMarkerAllGraph3_Click(object sender, EventArgs e)
        {
            ALLGraphMarkerConvert(DataSup.Marker3);
        }

        /// <summary>
        /// 全てのグラフのマーカー4処理押下
        /// </summary>
        private void ToolStripMenuItemChangeMarkerAllGraph4_Click(object sender, EventArgs e)
        {
            ALLGraphMarkerConvert(DataSup.Marker4);
        }

        /// <summary>
        /// 全てのグラフのユーザーマーカー処理押下
        /// </summary>
        private void ToolStripMenuItemChangeMarkerAllGraphUser_Click(object sender, EventArgs e)
        {
            ALLGraphMarkerConvert(DataSup.UserMarker);
        }

        /// <summary>
        /// Applies a single marker kind to every graph using the same propagation as the
        /// all-markers handler above. count is taken once from _GraphList.Count and bounds both
        /// loops.
        /// </summary>
        private void ALLGraphMarkerConvert(DataSup dSup)
        {
            int count = _GraphList.Count;
            for (int i = 0; i < count; i++)
            {
                // Only graphs whose entry is not a copy (CopyIndex -1) are changed directly.
                // Copies receive the result through the inner loop.
                if (_AS60Project[_GraphList[i].GraphIndex].CopyIndex == -1)
                {
                    _GraphList[i].ChangeMarker(dSup);
                    // For example, if entry 2 has CopyIndex 0 and graph 0 shows entry 0, then
                    // after graph 0 changes, entry 2 gets entry 0's InvalidList and graph 2
                    // redraws its invalid area.
                    for (int j = 0; j < count; j++)
                    {
                        if (_AS60Project[j].CopyIndex == _GraphList[i].GraphIndex)
                        {
                            _AS60Project[j].Data.InformationData.InvalidList.Assign(_AS60Project[_GraphList[i].GraphIndex].Data.InformationData.InvalidList);
                            _GraphList[j].DrawInvalidArea();
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// グラフのマーク変更押下
        /// </summary>
        private void ToolStripMenuItemChangeMarkerGraph_Click(object sender, EventArgs e)
        {
            // _MenuItemChangeMarkerList is keyed by position in _GraphList. The matching graph
            // gets Marker1, and copies of its entry are updated the same way as in
            // ALLGraphMarkerConvert.
            foreach (KeyValuePair<int, ToolStripMenuItem> kvp in _MenuItemChangeMarkerList)
            {
                if (kvp.Value == sender)
                {
                    _GraphList[kvp.Key].ChangeMarker(DataSup.Marker1);
					for(int i = 0; i < _GraphList.Count; i++){
						if (_AS60Project[i].CopyIndex == _GraphList[kvp.Key].GraphIndex)
						{
							_AS60Project[i].Data.InformationData.InvalidList.Assign(_AS60Project[_GraphList[kvp.Key].GraphIndex].Data.InformationData.InvalidList);
							_GraphList[i].DrawInvalidArea();
						}
					}
                }
            }
        }

        /// <summary>
        /// グラフのマーク変更押下
        /// </summary>
        private void ToolStripMenuItemChangeMarkerGraphAll_Click(object sender, EventArgs e)
        {
            // This is the per-graph form of the all-markers command: ChangeMarkerAll runs on the
            // matched graph, and its InvalidList is then pushed to entries copying it.
            foreach (KeyValuePair<int, ToolStripMenuItem> kvp in _MenuItemChangeMarkerListAll)
            {
                if (kvp.Value == sender)
                {
                    _GraphList[kvp.Key].ChangeMarkerAll();
					for(int i = 0; i < _GraphList.Count; i++){
						if (_AS60Project[i].CopyIndex == _GraphList[kvp.Key].GraphIndex)
						{
							_AS60Project[i].Data.InformationData.InvalidList.Assign(_AS60Project[_GraphList[kvp.Key].GraphIndex].Data.InformationData.InvalidList);
							_GraphList[i].DrawInvalidArea();
						}
					}
                }
            }
        }

        /// <summary>
        /// グラフの一時停止処理押下
        /// </summary>
        private void ToolStripMenuItemChangeMarkerGraphPause_Click(object sender, EventArgs e)
        {
            // The per-graph handlers from here to the user-marker one differ only in the menu
            // dictionary they search and in the DataSup value they pass to ChangeMarker.
            foreach (KeyValuePair<int, ToolStripMenuItem> kvp in _MenuItemChangeMarkerListPause)
            {
                if (kvp.Value == sender)
                {
                    _GraphList[kvp.Key].ChangeMarker(DataSup.Pause);
					for(int i = 0; i < _GraphList.Count; i++){
						if (_AS60Project[i].CopyIndex == _GraphList[kvp.Key].GraphIndex)
						{
							_AS60Project[i].Data.InformationData.InvalidList.Assign(_AS60Project[_GraphList[kvp.Key].GraphIndex].Data.InformationData.InvalidList);
							_GraphList[i].DrawInvalidArea();
						}
					}
                }
            }
        }

        /// <summary>
        /// グラフのM1処理押下
        /// </summary>
        private void ToolStripMenuItemChangeMarkerGraphM1_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<int, ToolStripMenuItem> kvp in _MenuItemChangeMarkerListM1)
            {
                if (kvp.Value == sender)
                {
                    _GraphList[kvp.Key].ChangeMarker(DataSup.Marker1);
					for(int i = 0; i < _GraphList.Count; i++){
						if (_AS60Project[i].CopyIndex == _GraphList[kvp.Key].GraphIndex)
						{
							_AS60Project[i].Data.InformationData.InvalidList.Assign(_AS60Project[_GraphList[kvp.Key].GraphIndex].Data.InformationData.InvalidList);
							_GraphList[i].DrawInvalidArea();
						}
					}
                }
            }
        }

        /// <summary>
        /// グラフのM2処理押下
        /// </summary>
        private void ToolStripMenuItemChangeMarkerGraphM2_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<int, ToolStripMenuItem> kvp in _MenuItemChangeMarkerListM2)
            {
                if (kvp.Value == sender)
                {
                    _GraphList[kvp.Key].ChangeMarker(DataSup.Marker2);
					for(int i = 0; i < _GraphList.Count; i++){
						if (_AS60Project[i].CopyIndex == _GraphList[kvp.Key].GraphIndex)
						{
							_AS60Project[i].Data.InformationData.InvalidList.Assign(_AS60Project[_GraphList[kvp.Key].GraphIndex].Data.InformationData.InvalidList);
							_GraphList[i].DrawInvalidArea();
						}
					}
                }
            }
        }

        /// <summary>
        /// グラフのM3処理押下
        /// </summary>
        private void ToolStripMenuItemChangeMarkerGraphM3_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<int, ToolStripMenuItem> kvp in _MenuItemChangeMarkerListM3)
            {
                if (kvp.Value == sender)
                {
                    _GraphList[kvp.Key].ChangeMarker(DataSup.Marker3);
					for(int i = 0; i < _GraphList.Count; i++){
						if (_AS60Project[i].CopyIndex == _GraphList[kvp.Key].GraphIndex)
						{
							_AS60Project[i].Data.InformationData.InvalidList.Assign(_AS60Project[_GraphList[kvp.Key].GraphIndex].Data.InformationData.InvalidList);
							_GraphList[i].DrawInvalidArea();
						}
					}
                }
            }
        }

        /// <summary>
        /// グラフのM4処理押下
        /// </summary>
        private void ToolStripMenuItemChangeMarkerGraphM4_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<int, ToolStripMenuItem> kvp in _MenuItemChangeMarkerListM4)
            {
                if (kvp.Value == sender)
                {
                    _GraphList[kvp.Key].ChangeMarker(DataSup.Marker4);
					for(int i = 0; i < _GraphList.Count; i++){
						if (_AS60Project[i].CopyIndex == _GraphList[kvp.Key].GraphIndex)
						{
							_AS60Project[i].Data.InformationData.InvalidList.Assign(_AS60Project[_GraphList[kvp.Key].GraphIndex].Data.InformationData.InvalidList);
							_GraphList[i].DrawInvalidArea();
						}
					}
                }
            }
        }

        /// <summary>
        /// グラフのユーザーマーカー変更処理押下
        /// </summary>
        private void ToolStripMenuItemChangeMarkerGraphUM_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<int, ToolStripMenuItem> kvp in _MenuItemChangeMarkerListUM)
            {
                if (kvp.Value == sender)
                {
                    _GraphList[kvp.Key].ChangeMarker(DataSup.UserMarker);
					for(int i = 0; i < _GraphList.Count; i++){
						if (_AS60Project[i].CopyIndex == _GraphList[kvp.Key].GraphIndex)
						{
							_AS60Project[i].Data.InformationData.InvalidList.Assign(_AS60Project[_GraphList[kvp.Key].GraphIndex].Data.InformationData.InvalidList);
							_GraphList[i].DrawInvalidArea();
						}
					}
                }
            }
        }

        /// <summary>
        /// グラフのマーカー変更メニューを表示した時の処理
        /// </summary>
        private void ToolStripMenuItemChangeMarkerGraph_DropDownOpening(object sender, EventArgs e)
        {
            // When the parent item is disabled, the child items keep their current states.
            ToolStripMenuItem parent = (ToolStripMenuItem)sender;
            if (!parent.Enabled)
            {
                return;
            }

            // The opened item is matched by position in _GraphList. The machine type of the entry
            // shown there decides which of the Pause and M1 to M4 items are enabled.
            foreach (KeyValuePair<int, ToolStripMenuItem> kvp in _MenuItemChangeMarkerList)
            {
                if (kvp.Value == sender)
                {
                    int index = _GraphList[kvp.Key].GraphIndex;
                    switch (_AS60Project[index].Data.InformationData.MachineName)
                    {
                        case MachineType.VM53A:
                        case MachineType.VM53PA1:

                            // For VM53A and VM53PA1, Pause is enabled only when the measurement
                            // mode equals the enum's default value. Otherwise all five items are
                            // disabled.
                            if (_AS60Project[index].Data.InformationData.MeasurementMode == default(StoreMeasurementMode))
                            {
                                _MenuItemChangeMarkerListPause[kvp.Key].Enabled = true;
                                _MenuItemChangeMarkerListM1[kvp.Key].Enabled = false;
                                _MenuItemChangeMarkerListM2[kvp.Key].Enabled = false;
                                _MenuItemChangeMarkerListM3[kvp.Key].Enabled = false;
                                _MenuItemChangeMarkerListM4[kvp.Key].Enabled = false;
                            }
                            else
                            {
                                _MenuItemChangeMarkerListPause[kvp.Key].Enabled = false;
                                _MenuItemChangeMarkerListM1[kvp.Key].Enabled = false;
                                _MenuItemChangeMarkerListM2[kvp.Key].Enabled = false;
                                _MenuItemChangeMarkerListM3[kvp.Key].Enabled = false;
                                _MenuItemChangeMarkerListM4[kvp.Key].Enabled = false;
                            }
                            break;

                        // These types enable M1 and M2 only.
                        case MachineType.NL42:
                        case MachineType.NL52:
                        case MachineType.NL62:
						case MachineType.NL42A:
						case MachineType.NL52A:
						case MachineType.NL62A:
						case MachineType.NX42RT:
						case MachineType.NX62RT:
						case MachineType.TYPE1010:
                        case MachineType.VM55:
                        case MachineType.VX55RT:
                            _MenuItemChangeMarkerListPause[kvp.Key].Enabled = false;
                            _MenuItemChangeMarkerListM1[kvp.Key].Enabled = true;
                            _MenuItemChangeMarkerListM2[kvp.Key].Enabled = true;
							_MenuItemChangeMarkerListM3[kvp.Key].Enabled = false;
                            _MenuItemChangeMarkerListM4[kvp.Key].Enabled = false;

                            break;

						// SXA1RT enables M1 only.
						case MachineType.SXA1RT:
							_MenuItemChangeMarkerListPause[kvp.Key].Enabled = false;
							_MenuItemChangeMarkerListM1[kvp.Key].Enabled = true;
							_MenuItemChangeMarkerListM2[kvp.Key].Enabled = false;
							_MenuItemChangeMarkerListM3[kvp.Key].Enabled = false;
							_MenuItemChangeMarkerListM4[kvp.Key].Enabled = false;

							break;

                        // These types enable M1 to M4, with Pause disabled.
                        case MachineType.NA28:
						case MachineType.NA28SLM:
						case MachineType.NL43:
						case MachineType.NL53:
						case MachineType.NL63:
						case MachineType.NX43RT:
						case MachineType.NX63RT:
						case MachineType.VM57:
						case MachineType.VX57RT:
                            _MenuItemChangeMarkerListPause[kvp.Key].Enabled = false;
                            _MenuItemChangeMarkerListM1[kvp.Key].Enabled = true;
                            _MenuItemChangeMarkerListM2[kvp.Key].Enabled = true;
                            _MenuItemChangeMarkerListM3[kvp.Key].Enabled = true;
                            _MenuItemChangeMarkerListM4[kvp.Key].Enabled = true;

                            break;

						// SV50E12, like unlisted types in the default case, changes nothing, so
						// the items keep the states left by the last opening.
						case MachineType.SV50E12:

							break;
                        
                        // These types, and DA40Viewer below, disable all five items.
                        case MachineType.NL2X:
                        case MachineType.NL21PA1:
                        case MachineType.NL22PA1:
                            _MenuItemChangeMarkerListPause[kvp.Key].Enabled = false;
                            _MenuItemChangeMarkerListM1[kvp.Key].Enabled = false;
                            _MenuItemChangeMarkerListM2[kvp.Key].Enabled = false;
                            _MenuItemChangeMarkerListM3[kvp.Key].Enabled = false;
                            _MenuItemChangeMarkerListM4[kvp.Key].Enabled = false;

                            break;

                        case MachineType.DA40Viewer:
                            _MenuItemChangeMarkerListPause[kvp.Key].Enabled = false;
                            _MenuItemChangeMarkerListM1[kvp.Key].Enabled = false;
                            _MenuItemChangeMarkerListM2[kvp.Key].Enabled = false;
                            _MenuItemChangeMarkerListM3[kvp.Key].Enabled = false;
                            _MenuItemChangeMarkerListM4[kvp.Key].Enabled = false;
                            break;

						default:

							break;
                    }
                }
            }
        }

        /// <summary>
        /// メニューを展開する時の無効チェック
        /// </summary>
        private void DropDown_Opening(object sender, CancelEventArgs e)
        {
            // Shared Opening handler: a drop-down whose owner item is disabled is cancelled so it
            // never opens. Drop-downs without an owner item are left alone.
            ToolStripDropDown parent = sender as ToolStripDropDown;
            if (parent != null)
            {
                if (parent.OwnerItem != null)
                {
                    e.Cancel = !parent.OwnerItem.Enabled;
                }
            }
        }
        
        /// <summary>
        /// プロジェクト設定押下
        /// </summary>
        private void ToolStripMenuItemProjectSettings_Click(object sender, EventArgs e)
        {
            // The settings dialog receives the current project. The store handler is attached to
            // the dialog's own project object so store events raised inside the dialog reach this
            // form.
            FormProjectInfo dlgProjectInfo = new FormProjectInfo(_AS60Project);
            dlgProjectInfo.AS60Project.StoreEvent += new StoreHandler(DoStoreEventHandler);
            AllowDrop = false;
            if (dlgProjectInfo.ShowDialog() == DialogResult.OK)
            {
				// On OK the overview is rebuilt against _AS60Project, the same way as in
				// CloseFunction, and DoEvents then lets pending messages run before the project is
				// changed.
				System.GC.Collect();
				System.GC.WaitForPendingFinalizers();

                //概略表示用ウィンドウ
                _Overview.Dispose();
                _Overview = new OverviewOwner();
                _Overview.OnGraphSelectRangeChanged = new OverviewSelectRangeChanged(DoGraphSelectRangeChangedOverview);
                _Overview.OnReportButtonClick       = new ReportButtonClick(DoReportButtonClick);
                _Overview.Parent = panelOverView;
                _Overview.Dock = DockStyle.Fill;
                _Overview.AS60Project = _AS60Project;

				System.Windows.Forms.Application.DoEvents();

                // 更新なし
                _IsSaved = true;

                // As in CloseFunction, marker and capture items 8 to 31 are hidden before the
                // graphs are rebuilt.
                for (int i = 8; i < 32; i++)
                {
                    _MenuItemChangeMarkerList[i].Visible = false;
                    _MenuItemCaptureList[i].Visible = false;
                }

                // The dialog's result is copied into the working project in both branches. The
                // graph-count display is reset only when the number of entries changed.
                if (_AS60Project.Count != dlgProjectInfo.AS60Project.Count)
                {
                    _AS60Project.Assign(dlgProjectInfo.AS60Project);

                    // グラフ表示数表示
                    ResetGraphCount();
                }
                else
                {
                    // プロジェクト情報セット

                    _AS60Project.Assign(dlgProjectInfo.AS60Project);

                }
                // 通知エリアリセット
                _CursorPointInfo[0].Clear();
                _CursorPointInfo[1].Clear();
                // The rebuild then runs in the same order as for a graph-count change, but ends
                // with SetGraphControl(false) and a title and start-folder refresh.
                _AS60Project.SelectGraphIndex = 0;
                CheckResumeRangeAllProjectData();

                ResetGraphList();


                ProjectSyncReset();

                SetGraphControl(false);

                //Form Title再設定
                SetFormTitle();

                // 開くフォルダ情報も合わせてアップデート
                openFileDialogStore.InitialDirectory = AS60Config.Instance().CommonConfig.StoreFile;
            }
            // Drops are re-enabled and the dialog is disposed whether the user chose OK or not.
            AllowDrop = true;
            dlgProjectInfo.Dispose();
        }

        /// <summary>
        /// 編集の表示処理
        /// </summary>
        private void ToolStripMenuItemEdit_DropDownOpening(object sender, EventArgs e)
        {
            // Every machine type listed here increments both counters. SV50E12 and any unlisted
            // type increment neither.
            int cntMerge = 0;
            int cntChangeMarker = 0;
            for (int i = 0; i < _AS60Project.Count; i++)
            {
                switch (_AS60Project[i].Data.InformationData.MachineName)
                {
                    case MachineType.NL2X:
                    case MachineType.NL21PA1:
                    case MachineType.NL22PA1:
						cntMerge++;
						cntChangeMarker++;
						break;

					case MachineType.VM53A:
					case MachineType.VM53PA1:
						cntMerge++;
						cntChangeMarker++;
						break;

					case MachineType.NA28:
					case MachineType.NA28SLM:
					case MachineType.DA40Viewer:
						cntMerge++;
						cntChangeMarker++;
						break;

					case MachineType.SXA1RT:
						cntMerge++;
						cntChangeMarker++;
						break;

					case MachineType.NL42:
					case MachineType.NL52:
					case MachineType.NL62:
						cntMerge++;
						cntChangeMarker++;
						break;

					case MachineType.NL42A:
					case MachineType.NL52A:
					case MachineType.NL62A:
						cntMerge++;
						cntChangeMarker++;
						break;

					case MachineType.NX42RT:
					case MachineType.NX62RT:
						cntMerge++;
						cntChangeMarker++;
						break;

					case MachineType.TYPE1010:
						cntMerge++;
						cntChangeMarker++;
						break;

					case MachineType.NL43:
					case MachineType.NL53:
					case MachineType.NL63:
						cntMerge++;
						cntChangeMarker++;
						break;

					case MachineType.NX43RT:
					case MachineType.NX63RT:
						cntMerge++;
						cntChangeMarker++;
						break;

                    case MachineType.VM55:
                        cntMerge++;
                        cntChangeMarker++;
                        break;

                    case MachineType.VX55RT:
                        cntMerge++;
                        cntChangeMarker++;
						break;

					case MachineType.VM57:
						cntMerge++;
						cntChangeMarker++;
						break;

					case MachineType.VX57RT:
						cntMerge++;
						cntChangeMarker++;
						break;

					case MachineType.SV50E12:
						// merge不可
                        break;
                }
            }
            // Merge needs at least two qualifying entries, and marker change needs at least one.
            // For example, one NL52 entry and one SV50E12 entry give cntMerge 1 and
            // cntChangeMarker 1, so merge is disabled and marker change is enabled.
            ToolStripMenuItemMerge.Enabled = (cntMerge >= 2);
            ToolStripMenuItemChangeMarker.Enabled = (cntChangeMarker >= 1);
        }

        /// <summary>
        /// 計測値表示押下
        /// </summary>
        private void toolStripMenuItemCursorPoint_Click(object sender, EventArgs e)
        {
            // The cursor-point window shares both the project and _CursorPointInfo. It is shown
            // modeless with this form as its owner and is not disposed here.
            FormCursorPoint formPoint = new FormCursorPoint();
            formPoint.AS60Project = _AS60Project;
            formPoint.SetCursorPointInfo(_CursorPointInfo);
            formPoint.OnShowDiffForm = new ShowDiffForm(DoShowDiffForm);
			formPoint.Show(this);
        }

        /// <summary>
        /// マージ押下
        /// </summary>
        private void ToolStripMenuItemMerge_Click(object sender, EventArgs e)
        {
            // The merge dialog is held in _Merge only until the finally block disposes it and
            // clears the field.
            _Merge = new FormMerge(_AS60Project);

            try
            {
                AllowDrop = false;

                // As when graphs are closed, NoUpdate is set on every graph before the dialog
                // changes the project; the graphs are rebuilt after OK and updated again otherwise,
                // their charts drawn again, as paints while the dialog was open left them bare.
                _GraphList.ForEach(g => g.NoUpdate = true);

                if (_Merge.ShowDialog() == DialogResult.OK)
                {
                    AllowDrop = true;

                    // After a merge, ranges are checked, the graph list is rebuilt and graph
                    // controls are set, replacing the graphs that had NoUpdate set.
                    CheckResumeRangeAllProjectData();

                    ResetGraphList();

                    SetGraphControl(false);
                }
                else
                {
                    _GraphList.ForEach(g =>
                    {
                        g.NoUpdate = false;
                        // Controls.Find with true searches every descendant for controls with that
                        // name. Each control found is refreshed.
                        Array.ForEach(g.Controls.Find("tChartGraph", true), c => c.Refresh());
                    });
                }
            }
            finally
            {
                // Runs on every exit path, including an exception from the dialog.
                AllowDrop = true;
                _Merge.Dispose();
                _Merge = null;
            }
        }

        /// <summary>
        /// グラフィックス設定表示押下
        /// </summary>
        private void ToolStripMenuItemGraphicsSettings_DropDownOpening(object sender, EventArgs e)
        {
            // Graphics-mode items are enabled or disabled each time this submenu opens.
            SetMenuItemGraphicsModeEnabled();
        }

    }

}
