/*
 * Handles the main form's menu, overview and graph events, and holds the callbacks that graphs,
 * the overview, the playback form and the data loader call back into. Most menu items open a modal
 * dialog with drag-and-drop turned off while it is shown. Range, cursor and state changes flow
 * from the overview or one graph to every entry in _GraphDispList whose project graph has
 * Analysis.Sync set; the source graph or the selected graph is skipped. Graphs linked by CopyIndex
 * also share invalid-area and marker lists. The code indexes _GraphList by project graph index and
 * keeps _AS60Project.SelectGraphIndex, _Overview and _CursorPointInfo as shared state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60;
using Drameza.ELVERIX.AS60.Analysis.Properties;
using System.IO;
using System.Diagnostics;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
	/// <summary>
	/// メイン画面
	/// </summary>
	public partial class FormMain : Form
	{
		#region "グラフ描画モード設定"

		/// <summary>
		/// グラフ描画モード設定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolStripMenuItemGraphicsSettings_Click(object sender, EventArgs e) 
		{
			// Looks for the menu item that raised the event in the mode map. The matching key
			// becomes the stored LargeMode, and the config is written to XML at once. If no item
			// matches, nothing is saved.
			foreach(KeyValuePair<LargeMode, ToolStripMenuItem> item in _MenuItemGraphicsModeList)
			{
				if(item.Value == sender)
				{
					AS60Config.Instance().AnalysisConfig.LargeMode = item.Key;
					AS60Config.Instance().SaveToXML();
				}
			}
			// Every graph re-lays out its list view, whether or not a mode was matched, so the
			// chosen mode applies without reopening the project.
			for(int loop1 = 0; loop1 < _GraphList.Count; loop1++)
			{
				_GraphList[loop1].SetListViewSize();
			}
		}

		#endregion

		#region "グラフ条件設定"

		/// <summary>
		/// グラフ条件設定クリック
		/// </summary>
		/// <param name="sedner">イベント発生オブジェクト</param>
		/// <param name="e">マウスイベント引数</param>
		private void ToolStripMenuItemGraphSettings_Click(object sender, EventArgs e) 
		{
			// The dialog is kept in the _Config field only while this handler runs. The finally
			// block disposes it and sets the field back to null.
			_Config = new FormGraphConfig();
			try
			{
				_Config.AS60ConversionProject = _AS60Project;
				// Drops are disabled while the modal dialog is up. The finally block turns them
				// back on even if the dialog or the refresh steps throw.
				this.AllowDrop = false;
				if (_Config.ShowDialog() == DialogResult.OK)
				{
					this.AllowDrop = true;
					// _IsSaved records that a project action happened (see DoProjectAction). It
					// does not mean the file was written.
					_IsSaved = true;
					// Both cursor slots are cleared, which needs _CursorPointInfo to hold at least
					// two entries.
					_CursorPointInfo[0].Clear();
					_CursorPointInfo[1].Clear();
					// The selection is reset to graph 0 before the range check, the graph list
					// rebuild and the sync reset, so those steps run with the first graph
					// selected.
					_AS60Project.SelectGraphIndex = 0;
					CheckResumeRangeAllProjectData();
					ResetGraphList();
					ProjectSyncReset();

					// 事象評価グラフからの設定後の更新
					SetGraphControl(false);
				}
			}
			finally
			{
				this.AllowDrop = true;
				_Config.Dispose();
				_Config = null;
			}
		}

		#endregion

		#region "出力形式設定"

		/// <summary>
		/// 出力形式設定クリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolStripMenuItemOutputStyleSettings_Click(object sender, EventArgs e) 
		{
			FormOutputStyleConfig Dlg   = new FormOutputStyleConfig();
			this.AllowDrop = false;
			if (Dlg.ShowDialog() == DialogResult.OK)
			{
				this.AllowDrop = true;

				//日付形式設定
				SetDateNotation();
				// Date formats are refreshed only on OK. The main form's pickers, the overview and
				// each graph in _GraphList are updated in turn.
				_Overview.SetDateNotation();
				for (int graphLoop = 0;graphLoop < _GraphList.Count;graphLoop++)
				{
					_GraphList[graphLoop].SetDateNotation();
				}
			}
			this.AllowDrop = true;
		}

		#endregion

		#region "計算値設定"

		/// <summary>
		/// 計算値設定クリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripMenuItemCalcValuesettings_Click(object sender, EventArgs e)
		{
			// The dialog result is ignored, and nothing on this form is refreshed after it closes.
			FormCalcValue Dlg   = new FormCalcValue();
			this.AllowDrop = false;
			Dlg.ShowDialog();
			this.AllowDrop = true;
		}

		#endregion

		#region "ヘルプ"

		/// <summary>
		/// ヘルプ起動
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolStripMenuItemHelp_Click(object sender, EventArgs e)
		{
			// The path is the executable's folder, a separator, then CommonResource.HelpFileName,
			// opened through Process.Start. Any exception, including one for a missing file, shows
			// the same error message.
			string helpFilePath = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar;
			try
			{
				helpFilePath += CommonResource.HelpFileName;
				Process.Start(helpFilePath);
			}
			catch
			{
				MsgShow(Resources.FormMain_HelpOpenErrMsg, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 知っ得情報のヘルプファイルを開く
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolStripMenuItemUseful_Click(object sender, EventArgs e)
		{
			// Unlike the help handler, this checks that the file exists before opening it. The
			// file is then handed to PdfDdeOpen through open, execute and close in that order. An
			// exception from any of these calls shows the shared error message.
			string helpFilePath = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + CommonResource.HowToFileName;

			if (!File.Exists(helpFilePath))
			{
				MsgShow(Resources.FormMain_HelpOpenErrMsg, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			try
			{
				PdfDdeOpen pdfDde = new PdfDdeOpen();
				pdfDde.open();
				pdfDde.execute(helpFilePath);
				pdfDde.close();
			}
			catch
			{
				MsgShow(Resources.FormMain_HelpOpenErrMsg, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// アプリケーションを終了
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolStripMenuItemClose_Click(object sender, EventArgs e)
		{
			// Close starts the form's normal closing sequence, including any closing handlers.
			Close();
		}
		#endregion

		#region "バージョン情報"

		/// <summary>
		/// バージョン情報表示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolStripMenuItemVersonInfo_Click(object sender, EventArgs e)
		{
			// Common.HaspCheck is called before the HaspInfo flags are read. Each set flag appends
			// a suffix to the title. With both RT and VM set, the title ends in "+ RT + VM ".
			FormAbout Dlg = new FormAbout();

			Common.HaspCheck();
			Dlg.ProductNameVersion = Resources.FormMain_Title;
			if (HaspInfo.Instance().AS60RT)
			{
				Dlg.ProductNameVersion += "+ RT ";
			}
			if (HaspInfo.Instance().AS60VM)
			{
				Dlg.ProductNameVersion += "+ VM ";
			}

			this.AllowDrop = false;
			Dlg.ShowDialog();
			this.AllowDrop = true;
		}

		/// <summary>
		/// グラフを複数切り替えて使うためのオーバービューのリストを変更する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxOverview_SelectedIndexChanged(object sender, EventArgs e)
		{
			//プロジェクトのグラフ選択ポイントを変更
			_AS60Project.SelectGraphIndex = _GraphDispList[comboBoxOverview.SelectedIndex].GraphIndex;

			//オーバービューを作成し直す
			_Overview.Dispose();
			// The overview is rebuilt instead of retargeted. The old one is disposed, and the new
			// one is wired to the range-changed and report callbacks, docked into panelOverView
			// and pointed at the newly selected graph.
			_Overview = new OverviewOwner();
			_Overview.OnGraphSelectRangeChanged = DoGraphSelectRangeChangedOverview;
			_Overview.OnReportButtonClick = DoReportButtonClick;
			_Overview.Parent = panelOverView;
			_Overview.Dock = DockStyle.Fill;
			_Overview.AS60Project = _AS60Project;
			_Overview.GraphIndex = _AS60Project.SelectGraphIndex;
			// The combo index maps through _GraphDispList to a project graph index. The pickers
			// then take that graph's stored review range.
			dateTimePickerStart.Value = _AS60Project[_AS60Project.SelectGraphIndex].Analysis.ReviewStartDate;
			dateTimePickerEnd.Value = _AS60Project[_AS60Project.SelectGraphIndex].Analysis.ReviewEndDate;

			// When _IsProjectOpen is set, only the selected graph's title is updated, with true.
			// Otherwise every graph is updated: true for the selected one and false for the rest.
			for(int loop1 = 0; loop1 < _GraphList.Count; loop1++)
			{
				if (!_IsProjectOpen || loop1 == _AS60Project.SelectGraphIndex)
				{
					_GraphList[loop1].SetTitleFont(loop1 == _AS60Project.SelectGraphIndex);
				}
			}
			// The sync reset is skipped while _IsProjectOpen is set and runs after the selection
			// change otherwise.
			if (_IsProjectOpen)
			{
				return;
			}
			ProjectSyncReset();
		}

		/// <summary>
		/// オーバービューの範囲を変更する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonShowOverview_Click(object sender, EventArgs e)
		{
			// DateTimePickerChange is applied to both pickers before their values are read, so the
			// overview and graphs get whatever values it leaves. Every display entry showing the
			// selected graph gets the range, and more than one entry can match.
			DateTimePickerChange(dateTimePickerStart, dateTimePickerEnd);
			_Overview.SetRange(dateTimePickerStart.Value, dateTimePickerEnd.Value);
			for (int loop1 = 0; loop1 < _GraphDispList.Count; loop1++)
			{
				if (_GraphDispList[loop1].GraphIndex == _AS60Project.SelectGraphIndex)
				{
					_GraphDispList[loop1].SetRangeDateTime(dateTimePickerStart.Value, dateTimePickerEnd.Value);
				}
			}
		}

		/// <summary>
		/// デフォルト表示範囲に戻す
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonAllRange_Click(object sender, EventArgs e)
		{
			// The pickers are set to the data's full start and end. The overview and graphs are
			// given the raw data dates, not the picker values after DateTimePickerChange.
			dateTimePickerStart.Value = _AS60Project[_AS60Project.SelectGraphIndex].Data.InformationData.StartDate;
			dateTimePickerEnd.Value = _AS60Project[_AS60Project.SelectGraphIndex].Data.InformationData.EndDate;
			DateTimePickerChange(dateTimePickerStart, dateTimePickerEnd);
			_Overview.SetRange(_AS60Project[_AS60Project.SelectGraphIndex].Data.InformationData.StartDate, _AS60Project[_AS60Project.SelectGraphIndex].Data.InformationData.EndDate);
			for (int loop1 = 0; loop1 < _GraphDispList.Count; loop1++)
			{
				if (_GraphDispList[loop1].GraphIndex == _AS60Project.SelectGraphIndex)
				{
					_GraphDispList[loop1].SetRangeDateTime(_AS60Project[_AS60Project.SelectGraphIndex].Data.InformationData.StartDate, _AS60Project[_AS60Project.SelectGraphIndex].Data.InformationData.EndDate);
				}
			}
		}

		#endregion

		#region "関数"

		/// <summary>
		/// 日付表示形式の設定
		/// </summary>
		private void SetDateNotation() 
		{
			// Both pickers use the configured date notation followed by " HH:mm:ss". For example,
			// a notation of "yyyy/MM/dd" gives "yyyy/MM/dd HH:mm:ss".
			dateTimePickerStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
			dateTimePickerEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
		}

		/// <summary>
		/// オーバービュー選択範囲変更
		/// </summary>
		/// <param name="graphIndex"></param>
		/// <param name="start"></param>
		/// <param name="end"></param>
		private void DoGraphSelectRangeChangedOverview(int graphIndex, DateTime start, DateTime end)
		{
			// The overview calls this when its selection changes. Entries showing graphIndex
			// re-read their range through UpdateRangeDateTime. Synced entries other than the
			// selected graph are given start and end. The second test compares with
			// SelectGraphIndex, not with graphIndex.
			for (int loop1 = 0; loop1 < _GraphDispList.Count; loop1++)
			{
				if (_GraphDispList[loop1].GraphIndex == graphIndex)
				{
					_GraphDispList[loop1].UpdateRangeDateTime();
				}

				if (_AS60Project[_GraphDispList[loop1].GraphIndex].Analysis.Sync && _GraphDispList[loop1].GraphIndex != _AS60Project.SelectGraphIndex)
				{
					_GraphDispList[loop1].SetRangeDateTime(start, end);
				}
			}
		}

		/// <summary>
		/// グラフ選択範囲変更(オーバービューからのグラフ)
		/// </summary>
		/// <param name="graphIndex"></param>
		/// <param name="start"></param>
		/// <param name="end"></param>
		private void DoGraphSelectRangeChangedOverviewGraph(int graphIndex, DateTime start, DateTime end)
		{
			// This reacts only when the reporting graph is the selected one; changes from other
			// graphs are ignored. The overview then refreshes its selection, and synced
			// non-selected entries follow the new range.
			if (graphIndex == _AS60Project.SelectGraphIndex)
			{
				_Overview.UpdateSelectRange();
				for (int loop1 = 0; loop1 < _GraphDispList.Count; loop1++)
				{
					if (_AS60Project[_GraphDispList[loop1].GraphIndex].Analysis.Sync && _GraphDispList[loop1].GraphIndex != _AS60Project.SelectGraphIndex)
					{
						_GraphDispList[loop1].SetRangeDateTime(start, end);
					}
				}
			}
		}

		/// <summary>
		/// グラフ選択範囲変更
		/// </summary>
		/// <param name="graphIndex"></param>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <param name="moveCursor"></param>
		/// <param name="cursorPos"></param>
		private void DoGraphSelectRangeChanged(int graphIndex, DateTime start, DateTime end, bool moveCursor, DateTime cursorPos)
		{
			// Pushes a selection range, not a display range, to every synced entry whose graph
			// differs from the source, and moves its cursor when moveCursor is true. Refresh
			// repaints each updated entry. The source graph is not touched here.
			for (int loop1 = 0; loop1 < _GraphDispList.Count; loop1++)
			{
				if (_GraphDispList[loop1].GraphIndex != graphIndex)
				{
					if (_AS60Project[_GraphDispList[loop1].GraphIndex].Analysis.Sync)
					{
						_GraphDispList[loop1].SetSelectRange(start, end);
						if (moveCursor)
						{
							_GraphDispList[loop1].UpdateCursorInfo(cursorPos);
						}
						_GraphDispList[loop1].Refresh();
					}
				}
			}
		}

		/// <summary>
		/// 同期コントロールの状態を変更
		/// </summary>
		/// <param name="state"></param>
		private void DoGraphSyncChanged(bool state)
		{
			// When sync is switched off, every non-selected graph has its project Sync flag
			// cleared. In both cases their sync controls are re-evaluated. loop1 indexes both
			// _GraphList and the project, so the two lists must line up.
			for (int loop1 = 0; loop1 < _GraphList.Count; loop1++)
			{
				if (_GraphList[loop1].GraphIndex != _AS60Project.SelectGraphIndex)
				{
					if (!state)
					{
						_AS60Project[loop1].Analysis.Sync = false;
					}
					_GraphList[loop1].SetSyncControlEnabled();
				}
			}
		}

		/// <summary>
		/// 同期処理
		/// </summary>
		/// <param name="graphIndex">起因のグラフのプロジェクトインデックス</param>
		/// <param name="type">処理種別</param>
		/// <param name="sync">同期中かどうか</param>
		/// <param name="nest">入れ子防止</param>
		private void DoGraphSyncProc(int graphIndex, SyncProcType type, bool sync, bool nest)
		{
			// Works in two phases. Phase one runs only when sync is true: each synced entry other
			// than the source performs the action. Phase two runs every time and copies lists
			// between graphs linked by CopyIndex.
			if (sync)
			{
				for (int loop1 = 0; loop1 < _GraphDispList.Count; loop1++)
				{
					if (_AS60Project[_GraphDispList[loop1].GraphIndex].Analysis.Sync && _GraphDispList[loop1].GraphIndex != graphIndex)
					{
						switch (type)
						{
							case SyncProcType.Calc:
								_GraphDispList[loop1].Calc();
								break;
							case SyncProcType.InvalidAreaOff:
								_GraphDispList[loop1].InvalidAreaControl(false);
								// With nest true, phase two is run again for that entry's graph
								// with sync and nest both false. Recursion is therefore one level
								// deep. For example, graph 1 syncs to graph 3, and graph 3's
								// copy-linked graphs also receive graph 3's list.
								if (nest)
								{
									DoGraphSyncProc(_GraphDispList[loop1].GraphIndex, type, false, false);
								}
								break;
							case SyncProcType.InvalidAreaOn:
								_GraphDispList[loop1].InvalidAreaControl(true);
								if (nest)
								{
									DoGraphSyncProc(_GraphDispList[loop1].GraphIndex, type, false, false);
								}
								break;
							case SyncProcType.MarkerOff:
								_GraphDispList[loop1].UserMarkerControl(false);
								if (nest)
								{
									DoGraphSyncProc(_GraphDispList[loop1].GraphIndex, type, false, false);
								}
								break;
							case SyncProcType.MarkerOn:
								_GraphDispList[loop1].UserMarkerControl(true);
								if (nest)
								{
									DoGraphSyncProc(_GraphDispList[loop1].GraphIndex, type, false, false);
								}
								break;
						}
					}
				}
			}

			// Another entry counts as linked in three cases: its CopyIndex equals the source, the
			// source's CopyIndex equals it, or both share a CopyIndex other than -1. For example,
			// graphs 3 and 4 with CopyIndex 1 match each other. Two graphs that both have -1 do
			// not match.
			for (int loop1 = 0; loop1 < _GraphDispList.Count; loop1++)
			{
				if (_GraphDispList[loop1].GraphIndex != graphIndex)
				{
					// This if governs only the switch that follows. Calc has no case there, so
					// nothing is copied for it.
					if (_AS60Project[_GraphDispList[loop1].GraphIndex].CopyIndex == graphIndex ||
						_AS60Project[graphIndex].CopyIndex == _GraphDispList[loop1].GraphIndex ||
						(_AS60Project[graphIndex].CopyIndex == _AS60Project[_GraphDispList[loop1].GraphIndex].CopyIndex && _AS60Project[graphIndex].CopyIndex != -1))
					switch (type)
					{
						case SyncProcType.InvalidAreaOn:
						case SyncProcType.InvalidAreaOff:
							// Assign fills the target graph's list from the source graph's list,
							// and then that entry redraws.
							_AS60Project[_GraphDispList[loop1].GraphIndex].Data.InformationData.InvalidList.Assign(_AS60Project[graphIndex].Data.InformationData.InvalidList);
							_GraphDispList[loop1].DrawInvalidArea();
							break;
						case SyncProcType.MarkerOn:
						case SyncProcType.MarkerOff:
							_AS60Project[_GraphDispList[loop1].GraphIndex].Data.InformationData.UserMarkerList.Assign(_AS60Project[graphIndex].Data.InformationData.UserMarkerList);
							_GraphDispList[loop1].DrawMarker();
							break;
					}
				}
			}
		}

		/// <summary>
		/// 同期範囲取得
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <param name="cursorPos"></param>
		private void DoGraphSyncOwnerSelectRange(ref DateTime start, ref DateTime end, out DateTime cursorPos)
		{
			// Reads only the selected graph's selection and cursor. The incoming start and end
			// values are overwritten without being read.
			start = _GraphList[_AS60Project.SelectGraphIndex].SelectRangeStart;
			end = _GraphList[_AS60Project.SelectGraphIndex].SelectRangeEnd;
			cursorPos = _GraphList[_AS60Project.SelectGraphIndex].CursorPos;
		}

		/// <summary>
		/// 再生
		/// </summary>
		/// <param name="graphIndex"></param>
		/// <param name="soundIndex"></param>
		/// <param name="secPos"></param>
		private void DoPlaySound(int graphIndex, int soundIndex, int secPos)
		{
			// The playback form is owned by the main form and reports cursor moves back through
			// DoMoveCursor. It starts with the graph's current review selection range.
			FormPlaySound play = new FormPlaySound();
			play.Owner = this;
			play.OnMoveCursor = DoMoveCursor;
			play.PlaySound(_AS60Project, graphIndex, soundIndex, secPos, _AS60Project[graphIndex].Analysis.ReviewSelectStartDate, _AS60Project[graphIndex].Analysis.ReviewSelectEndDate);
		}

		/// <summary>
		/// 再生時のカーソル移動
		/// </summary>
		/// <param name="graphIndex"></param>
		/// <param name="pos"></param>
		private void DoMoveCursor(int graphIndex, DateTime pos)
		{
			DateTime start, end;
			TimeSpan ts;

			// The window width ts stays fixed. If pos is before the window, the window shifts back
			// by one width, clamped at ReviewStartDate, and end is recomputed from start. For
			// example, 10:00–10:05 with pos at 09:58 becomes 09:55–10:00. With ReviewStartDate at
			// 09:57, it becomes 09:57–10:02.
			start = _AS60Project[graphIndex].Analysis.ReviewSelectStartDate;
			end = _AS60Project[graphIndex].Analysis.ReviewSelectEndDate;

			ts = end - start;

			if (pos < start)
			{
				start = start.AddSeconds(-ts.TotalSeconds);
				if (start < _AS60Project[graphIndex].Analysis.ReviewStartDate)
				{
					start = _AS60Project[graphIndex].Analysis.ReviewStartDate;
				}
				end = start.AddSeconds(ts.TotalSeconds);
			}
			else if (pos > end)
			{
				end = end.AddSeconds(ts.TotalSeconds);
				if (end > _AS60Project[graphIndex].Analysis.ReviewEndDate)
				{
					end = _AS60Project[graphIndex].Analysis.ReviewEndDate;
				}
				start = end.AddSeconds(-ts.TotalSeconds);
			}

			// The new window is stored in the project. The overview and synced graphs are updated
			// only for the selected graph, while the played graph always gets its range and
			// cursor.
			_AS60Project[graphIndex].Analysis.ReviewSelectStartDate = start;
			_AS60Project[graphIndex].Analysis.ReviewSelectEndDate = end;
			if (graphIndex == _AS60Project.SelectGraphIndex)
			{
				_Overview.SetSelectRange(start, end);
				DoGraphSelectRangeChangedOverview(graphIndex, start, end);
			}
			_GraphList[graphIndex].SetRangeDateTime(start, end);
			_GraphList[graphIndex].SetCursor(pos);
		}

		/// <summary>
		/// 再生中は操作不可にする
		/// </summary>
		/// <param name="running"></param>
		private void DoGraphRun(bool running)
		{
			// Disables the whole main form while playback runs and re-enables it afterwards.
			if (running)
			{
				this.Enabled = false;
			}
			else
			{
				this.Enabled = true;
			}
		}

		/// <summary>
		/// グラフのＹ軸範囲を変更した場合のオーバービュー更新
		/// </summary>
		/// <param name="graphIndex"></param>
		private void DoChangeYScale(int graphIndex)
		{
			// Only the selected graph matters because the overview shows that graph.
			if (_AS60Project.SelectGraphIndex == graphIndex)
			{
				_Overview.ResetGraphYRange();
			}
		}

		/// <summary>
		/// 無効区間が変更された場合のオーバービュー更新
		/// </summary>
		/// <param name="graphIndex"></param>
		private void DoInvalidChanged(int graphIndex)
		{
			// As above, only changes to the selected graph refresh the overview's over/under
			// display.
			if (_AS60Project.SelectGraphIndex == graphIndex)
			{
				_Overview.SetOverUnderVisible();
			}
		}

		/// <summary>
		/// キャンセルボタンが押下された場合の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void ProgressCancel(Object sender, ConversionEventArgs e)
		{
			// Only sets the flag. The loader learns of it on its next progress event, when
			// DoStoreEventHandler rewrites StoreType to Cancel.
			_Canceld = true;
		}

		/// <summary>
		/// Progress dispatcher for the loader. Start and ProjectLoad create a new FormWait wired to
		/// ProgressCancel and reset _Canceld. Close hides it and reactivates the main form, and the
		/// other types move the bars. Every branch except ProjectCount uses _ProgressDialogForm
		/// without a null check, so Start or ProjectLoad must come first. Exceptions are caught and
		/// dropped.
		/// </summary>
		void DoStoreEventHandler(object sender, ConversionEventArgs e)
		{
			try
			{
				switch (e.StoreType)
				{
					case ProcessType.Start:
						_ProgressDialogForm = new FormWait();
						_Canceld = false;
						_ProgressDialogForm.Owner = this;
						_ProgressDialogForm.CancelVisible = true;
						_ProgressDialogForm.StoreEvent += new StoreHandler(ProgressCancel);
						_ProgressDialogForm.Title = CommonResource.ProgressTitle;
						_ProgressDialogForm.Message = CommonResource.ProgressMsgReadStoreData;
						_ProgressDialogForm.Show(this);
						break;
					case ProcessType.ProjectLoad:
						_ProgressDialogForm = new FormWait();
						_Canceld = false;
						_ProgressDialogForm.Owner = this;
						_ProgressDialogForm.CancelVisible = true;
						_ProgressDialogForm.StoreEvent += new StoreHandler(ProgressCancel);
						_ProgressDialogForm.Title = CommonResource.ProgressTitle;
						_ProgressDialogForm.Message = CommonResource.S27ErrorMessage;
						// ProjectLoad also starts the upper bar at 0, ready for the per-project
						// offsets below.
						_ProgressDialogForm.ProgressUpperValue = 0;
						_ProgressDialogForm.Show(this);
						break;
					case ProcessType.Close:
						_ProgressDialogForm.Close();
						this.Focus();
						// DoEvents lets pending messages run before the main form is activated and
						// repainted.
						Application.DoEvents();
						Activate();
						this.Refresh();
						break;
					case ProcessType.ProjectTmep:
						// Sets the upper bar to the index plus 10; index 20 gives 30. DoEvents
						// lets a Cancel click set _Canceld, and rewriting e.StoreType is how the
						// sender sees the cancel.
						_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 10;
						Application.DoEvents();
						if (_Canceld)
						{
							e.StoreType = ProcessType.Cancel;
						}
						break;
					case ProcessType.ProjectCount:
						if(_ProgressDialogForm != null)
						{
							// This is the only step that checks for a missing dialog before
							// setting the upper maximum.
							_ProgressDialogForm.ProgressUpperMaxCount = e.ProgressUpperCount;
						}
						break;
					case ProcessType.Hide:
					default:
						// Hide and every type without its own case land here. Hide matches no
						// test, so only the lower bar moves. Project steps add a fixed offset to
						// ProgressUpperIndex: with index 20, ProjectMarker3 gives 23 and
						// ProjectUnder gives 29.
						if (e.StoreType == ProcessType.FileRead)
						{
							_ProgressDialogForm.ProgressUpperValue = 10;
							_ProgressDialogForm.Message = CommonResource.S13ErrorMessage;
						}
						else if (e.StoreType == ProcessType.FileConvert)
						{
							_ProgressDialogForm.ProgressUpperValue = 80;
							_ProgressDialogForm.Message = CommonResource.S15ErrorMessage;
						}
						else if (e.StoreType == ProcessType.WaveRead)
						{
							_ProgressDialogForm.ProgressUpperValue = 30;
							_ProgressDialogForm.Message = CommonResource.S14ErrorMessage;
						}
						else if (e.StoreType == ProcessType.WaveCopy)
						{
							_ProgressDialogForm.ProgressUpperValue = 40;
						}
						else if (e.StoreType == ProcessType.FileSave)
						{
							_ProgressDialogForm.Message = CommonResource.S17ErrorMessage;
							_ProgressDialogForm.ProgressUpperValue = 90;
						}
						else if (e.StoreType == ProcessType.ProjectMarker1)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 1;
						}
						else if (e.StoreType == ProcessType.ProjectMarker2)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 2;
						}
						else if (e.StoreType == ProcessType.ProjectMarker3)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 3;
						}
						else if (e.StoreType == ProcessType.ProjectMarker4)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 4;
						}
						else if (e.StoreType == ProcessType.ProjectUserMarker)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 5;
						}
						else if (e.StoreType == ProcessType.ProjectInvalid)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 6;
						}
						else if (e.StoreType == ProcessType.ProjectSound)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 7;
						}
						else if (e.StoreType == ProcessType.ProjectOver)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 8;
						}
						else if (e.StoreType == ProcessType.ProjectUnder)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 9;
						}
						// The lower bar always gets ProgressIndex, then messages are pumped and
						// the cancel flag is checked, as in ProjectTmep.
						_ProgressDialogForm.ProgressUnderValue = e.ProgressIndex;
						Application.DoEvents();
						if (_Canceld)
						{
							e.StoreType = ProcessType.Cancel;
						}
						break;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// プロジェクト行動を行ったことを記憶する。
		/// 行動を行っていない場合、レポート作成でAS-60解析ソフトウェアに
		/// 戻ってきた時にプロジェクトを削除するため。
		/// </summary>
		private void DoProjectAction()
		{
			// This is the flag the summary describes. It is also set after the graph-config dialog
			// and when a temporary-folder project is opened at startup.
			_IsSaved = true;
		}

		/// <summary>
		/// アクティブ化する
		/// </summary>
		private void DoActiveForm()
		{
			this.Activate();
		}

		/// <summary>
		/// 初期化のための進捗状況ウィンドウの表示します。
		/// </summary>
		private void DoProgressDisplay()
		{
			// When a progress window exists, it is repainted and messages are pumped so it updates
			// during startup work.
			if (_ProgressDialogForm != null)
			{
				_ProgressDialogForm.Refresh();
				Application.DoEvents();
				Activate();
			}
		}

		/// <summary>
		/// カーソルポイントのセットを行います。
		/// </summary>
		/// <param name="graphIndex">グラフのインデックスを取得または設定</param>
		/// <param name="pointIndex">カーソルポイントのインデックスを取得または設定</param>
		/// <param name="startDateTime">始点の日付を取得または設定</param>
		/// <param name="endDateTime">終点の日時を取得または設定</param>
		/// <param name="pointItem">グラフの1秒値のデータ</param>
		private void DoSetCursorPoint(int graphIndex, int pointIndex, DateTime startDateTime, DateTime endDateTime, AS60ConversionItem pointItem)
		{
			// pointIndex chooses the slot, which is marked enabled and given the graph and dates.
			// Each call then opens a new modeless FormCursorPoint with the whole array, and
			// earlier windows are not closed here.
			_CursorPointInfo[pointIndex].GraphIndex = graphIndex;
			_CursorPointInfo[pointIndex].Enabled = true;
			_CursorPointInfo[pointIndex].StartDate = startDateTime;
			_CursorPointInfo[pointIndex].EndDate = endDateTime;
			_CursorPointInfo[pointIndex].PointData.CopyTo(pointItem);

			FormCursorPoint formPointCursorInfo = new FormCursorPoint();
			formPointCursorInfo.AS60Project = _AS60Project;
			formPointCursorInfo.SetCursorPointInfo(_CursorPointInfo);
			formPointCursorInfo.OnShowDiffForm = DoShowDiffForm;
			formPointCursorInfo.Show(this);
		}

		/// <summary>
		/// VX差分画面またはオクターブ差分画面を表示
		/// </summary>
		private void DoShowDiffForm()
		{
			// The diff form is chosen from the machine type of the first slot's graph: VX55RT,
			// then VX57RT, otherwise the octave form. Each is shown modally with drops disabled.
			// The length test skips an empty array.
			if (_CursorPointInfo.Length > 0)
			{
				if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.VX55RT)
				{
					FormVX55RTDiff formVX55RTDiff = new FormVX55RTDiff();
					formVX55RTDiff.AS60Project = _AS60Project;
					formVX55RTDiff.SetCursorPointInfo(_CursorPointInfo);
					formVX55RTDiff.SetFormDiffInfo();
					this.AllowDrop = false;
					formVX55RTDiff.ShowDialog(this);
					this.AllowDrop = true;
				}
				else if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.VX57RT)
				{
					FormVX57RTDiff formVX57RTDiff = new FormVX57RTDiff();
					formVX57RTDiff.AS60Project = _AS60Project;
					formVX57RTDiff.SetCursorPointInfo(_CursorPointInfo);
					formVX57RTDiff.SetFormDiffInfo();
					this.AllowDrop = false;
					formVX57RTDiff.ShowDialog(this);
					this.AllowDrop = true;
				}
				else
				{
					FormOctaveDiff formOctaveDiff = new FormOctaveDiff();
					formOctaveDiff.AS60Project = _AS60Project;
					formOctaveDiff.SetCursorPointInfo(_CursorPointInfo);
					formOctaveDiff.SetFormDiffInfo();
					this.AllowDrop = false;
					formOctaveDiff.ShowDialog(this);
					this.AllowDrop = true;
				}
			}
		}

		/// <summary>
		/// レポート作成をクリックした際の処理
		/// </summary>
		private void DoReportButtonClick()
		{
			// Demo mode refuses with a message, and a true result from CheckVX55RTError aborts. A
			// project in a temporary folder is saved without asking. Otherwise, if a save is
			// needed, Yes overwrites, No continues unsaved and Cancel aborts the report.
			Common.HaspCheck();
			if (HaspInfo.Instance().DemoMode)
			{
				MsgShow(Resources.FormMain_HaspDemoErrMsg, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			if (CheckVX55RTError())
			{
				return;
			}

			if (_AS60Project.TemporaryFolder)
			{
				// テンポラリフォルダの場合は、保存する
				_AS60Project.SaveProjectFile();
			}
			else if (CheckNeedSave())
			{
				// それ以外の場合で、保存が必要なら保存
				DialogResult dlgResult = MsgShow(Resources.FormMain_SaveMsg, CommonResource.InformationTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				switch (dlgResult)
				{
					case DialogResult.Yes:
						_AS60Project.SaveProjectFileOverwrite();
						break;
					case DialogResult.No:
						break;
					case DialogResult.Cancel:
						return;
				}
			}

			// Saves the form size and runs the project's screen transition before launching the
			// report program from the startup folder with the project's command-line name.
			SaveFormSize();
			_AS60Project.ScreenTransition();
			Process.Start(Path.Combine(Application.StartupPath, "AS-60report.exe"), _AS60Project.CommandLineProjectName);
			// _MoveReport is set before Close, so it is already true when the closing handlers
			// run.
			_MoveReport = true;
			Close();
		}
		/// <summary>
		/// 起動時のパラメータをチェックします。
		/// </summary>
		private void GetStartArgument()
		{
			// Element 0 of GetCommandLineArgs is the executable, so both loops start at 1.
			string[] buf = Environment.GetCommandLineArgs();
			bool isExistsStoreData = false;
			int fileCount = 0;

			for (int loop1 = 1; loop1 < buf.Length; loop1++)
			{
				if (File.Exists(buf[loop1]))
				{
					fileCount++;
				}
			}

			// Two or more existing files give a warning and stop. One file plus any other argument
			// (three or more elements) also stops. For example, app, a.dat and a folder give
			// fileCount 1 and length 3.
			if (fileCount >= 2)
			{
				MsgShow(CommonResource.DragAndDropError, CommonResource.WarnigTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (fileCount > 0 && buf.Length >= 3)
			{
				MsgShow(CommonResource.DragAndDropTypeError, CommonResource.WarnigTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// A project directory opens at once and ends parsing, unless store data was already
			// opened from an earlier argument, in which case parsing ends without opening it. A
			// non-project directory is opened as store data and the loop continues.
			for (int loop1 = 1; loop1 < buf.Length; loop1++)
			{
				if (Directory.Exists(buf[loop1]))
				{
					if (IsProjectDirectory(buf[loop1]))
					{
						if (isExistsStoreData)
						{
							return;
						}
						OpenProject(buf[loop1]);
						// A temporary-folder project is marked as acted on. Otherwise
						// _InitProjectOpen records that a project was opened at startup.
						if (_AS60Project.TemporaryFolder)
						{
							_IsSaved = true;
						}
						else
						{
							_InitProjectOpen = true;
						}
						return;
					}
					else
					{
						isExistsStoreData = true;
						OpenStoreData(buf[loop1]);
					}
				}
				else if (File.Exists(buf[loop1]))
				{
					// By this point at most one file remains. A project file opens its containing
					// folder as the project, and any other file is opened as store data.
					if (IsProjectFile(buf[loop1]))	// プロジェクトファイルのパス
					{
						OpenProject(Path.GetDirectoryName(buf[loop1]));
					}
					else
					{
						OpenStoreData(buf[loop1]);
					}
				}
			}
		}

		#endregion
	}
}
