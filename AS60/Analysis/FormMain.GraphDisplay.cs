/*
 * Builds, filters, sizes and lays out the main form's graph controls, then brings menus, the
 * window title and saved settings into line with the project. Every graph control goes into
 * _GraphList with the form's handlers attached. ResetGraphDisplayList copies into _GraphDispList
 * only the graphs whose measuring machine belongs to the project's review display type.
 * SetGraphControl runs the rebuild in a fixed order: rebuild the display list, resize it, dock the
 * controls into panelGraph, then refill the overview combo box. The remaining methods read
 * _AS60Project and the two graph lists to set menu check and enabled states, the title text, the
 * save-needed test and the stored window bounds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// メイン(Main)
    /// </summary>
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// VX-55RT グラフを生成する
        /// </summary>
        /// <param name="Index">グラフID</param>
        private void CreateGraphVX55RT(Int32 Index)
        {
            // Add appends, so this only works when Index equals _GraphList.Count on entry;
            // otherwise the lines below configure a different graph or go out of range. Every
            // graph event is routed to a handler on this form, and TabIndex is one more than the
            // graph index.
            _GraphList.Add(new GraphVX55RT());
            _GraphList[Index].TabIndex = Index + 1;
            _GraphList[Index].OnOverviewSelectRangeChanged = new OverviewSelectRangeChanged(this.DoGraphSelectRangeChangedOverviewGraph);
            _GraphList[Index].OnGraphSyncChanged = new GraphSyncChanged(this.DoGraphSyncChanged);
            _GraphList[Index].OnGraphSelectRangeChanged = new GraphSelectRangeChanged(this.DoGraphSelectRangeChanged);
            _GraphList[Index].OnGraphSyncOwnerSelectRange = new GraphSyncOwnerSelectRange(this.DoGraphSyncOwnerSelectRange);
            _GraphList[Index].OnGraphSyncProc = new GraphSyncProc(this.DoGraphSyncProc);
            _GraphList[Index].OnPlaySound = new PlaySound(this.DoPlaySound);
            _GraphList[Index].OnChangeYScale = new ChangeYScale(this.DoChangeYScale);
            _GraphList[Index].OnCommandRun = new GraphRun(this.DoGraphRun);
            _GraphList[Index].OnProjectAction = new ProjectAction(this.DoProjectAction);
            _GraphList[Index].OnActiveForm = new ActiveForm(this.DoActiveForm);
            _GraphList[Index].OnInvalidChanged = new InvalidChanged(this.DoInvalidChanged);

            ((GraphVX55RT)_GraphList[Index]).OnSetCursorPoint = new SetCursorPoint(this.DoSetCursorPoint);

            // Top docking stacks the graphs vertically, and SetGraphControl relies on this when it
            // adds them to panelGraph in reverse order.
            _GraphList[Index].Dock = System.Windows.Forms.DockStyle.Top;
            _GraphList[Index].AS60Project = _AS60Project;
            _GraphList[Index].GraphIndex = Index;

            // Called only after the project and graph index have been assigned, so any use of them
            // during initialization sees these values.
            _GraphList[Index].InitGraph();
        }

        /// <summary>
        /// VX-57RT グラフを生成する
        /// </summary>
        /// <param name="Index">グラフID</param>
        private void CreateGraphVX57RT(Int32 Index)
        {
            // Same wiring as the other creation method but with the other concrete graph type;
            // Index must again equal _GraphList.Count on entry.
            _GraphList.Add(new GraphVX57RT());
            _GraphList[Index].TabIndex = Index + 1;
            _GraphList[Index].OnOverviewSelectRangeChanged = new OverviewSelectRangeChanged(this.DoGraphSelectRangeChangedOverviewGraph);
            _GraphList[Index].OnGraphSyncChanged = new GraphSyncChanged(this.DoGraphSyncChanged);
            _GraphList[Index].OnGraphSelectRangeChanged = new GraphSelectRangeChanged(this.DoGraphSelectRangeChanged);
            _GraphList[Index].OnGraphSyncOwnerSelectRange = new GraphSyncOwnerSelectRange(this.DoGraphSyncOwnerSelectRange);
            _GraphList[Index].OnGraphSyncProc = new GraphSyncProc(this.DoGraphSyncProc);
            _GraphList[Index].OnPlaySound = new PlaySound(this.DoPlaySound);
            _GraphList[Index].OnChangeYScale = new ChangeYScale(this.DoChangeYScale);
            _GraphList[Index].OnCommandRun = new GraphRun(this.DoGraphRun);
            _GraphList[Index].OnProjectAction = new ProjectAction(this.DoProjectAction);
            _GraphList[Index].OnActiveForm = new ActiveForm(this.DoActiveForm);
            _GraphList[Index].OnInvalidChanged = new InvalidChanged(this.DoInvalidChanged);

            ((GraphVX57RT)_GraphList[Index]).OnSetCursorPoint = new SetCursorPoint(this.DoSetCursorPoint);

            _GraphList[Index].Dock = System.Windows.Forms.DockStyle.Top;
            _GraphList[Index].AS60Project = _AS60Project;
            _GraphList[Index].GraphIndex = Index;

            _GraphList[Index].InitGraph();
        }

        /// <summary>
        /// 表示グラフリストの再生成
        /// </summary>
        /// <param name="storeAddFlag">データ追加フラグ</param>
        private void ResetGraphDisplayList(Boolean storeAddFlag)
        {
            //グラフリストを再生成します。
            for (Int32 Index = 0; Index < _GraphDispList.Count; Index++)
            {
                // Each displayed control is detached and hidden first, so that only the controls
                // picked below are shown again.
                _GraphDispList[Index].Parent = null;
                _GraphDispList[Index].Visible = false;
                if (storeAddFlag == false)
                {
                    // When storeAddFlag is true the old controls are kept alive, because the same
                    // objects are still held in _GraphList and may be displayed again.
                    _GraphDispList[Index].Dispose();
                }
            }
            _GraphDispList = null;
            _GraphDispList = new List<GraphBase>();
            _GraphDispList.Clear();
            //再生コントロールのメモリ問題を解決するためにパネル破棄時に一旦メモリ開放
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // _AS60Project is indexed by the same Index as _GraphList, so project items and graphs
            // must line up one to one. For example, with the Vibration display type and three
            // items where item 1 is a sound machine, the displayed list ends up holding graphs 0
            // and 2.
            for (Int32 Index = 0; Index < _GraphList.Count; Index++)
            {
                // If the review display type matches none of the three cases, no filtering happens
                // and every graph is added.
                switch (_AS60Project.ReviewMachineType)
                {
                    case MachineDisplayType.Sound:
                        //騒音系
                        switch (_AS60Project[Index].Data.InformationData.MachineName)
                        {
                            case MachineType.NL2X:
                            case MachineType.NL21PA1:
                            case MachineType.NL22PA1:
                            case MachineType.NA28:
                            case MachineType.NA28SLM:
                            case MachineType.NL42:
                            case MachineType.NL52:
                            case MachineType.NL62:
                            case MachineType.NL42A:
                            case MachineType.NL52A:
                            case MachineType.NL62A:
                            case MachineType.NX42RT:
                            case MachineType.NX62RT:
                            case MachineType.TYPE1010:
                            case MachineType.NL43:
                            case MachineType.NL53:
                            case MachineType.NL63:
                            case MachineType.NX43RT:
                            case MachineType.NX63RT:
                                break;
                            default:
                                // A continue inside the inner switch moves on to the next graph of
                                // the for loop, so this graph is left out of the display list.
                                continue;
                        }
                        break;
                    case MachineDisplayType.Etc:
                        //その他
                        switch (_AS60Project[Index].Data.InformationData.MachineName)
                        {
                            case MachineType.DA40Viewer:
                            case MachineType.SXA1RT:
                                break;
                            default:
                                continue;
                        }
                        break;
                    case MachineDisplayType.Vibration:
                        //振動
                        switch (_AS60Project[Index].Data.InformationData.MachineName)
                        {
                            case MachineType.VM53A:
                            case MachineType.VM53PA1:
                            case MachineType.VM55:
                            case MachineType.VX55RT:
                            case MachineType.VM57:
                            case MachineType.VX57RT:
                                break;
                            default:
                                continue;
                        }
                        break;
                }
                // Reached only when the machine fits the current display type, or when the display
                // type is unhandled.
                _GraphDispList.Add(_GraphList[Index]);
            }
        }

        /// <summary>
        /// オーバービューの再生成
        /// </summary>
        private void ResetOverview()
        {
            // Items are added in display-list order, so a combo box position equals a position in
            // _GraphDispList, not a graph index.
            comboBoxOverview.Items.Clear();
            for (Int32 Index = 0; Index < _GraphDispList.Count; Index++)
            {
                //コンポボックスにはインデックス番号とグラフ名を表示する
                comboBoxOverview.Items.Add(StringAdapterAnalysis.GraphIndexToGraphName(_GraphDispList[Index].GraphIndex));
            }
            //表示グラフのカウントが 0 の場合はここで抜ける
            if (_GraphDispList.Count == 0)
            {
                return;
            }
            // For example, with displayed graph indexes [0, 2, 3] and SelectGraphIndex 2, the
            // combo box selects position 1. If the selected graph was filtered out, the loop finds
            // nothing and the first entry is chosen instead.
            for (Int32 Index = 0; Index < _GraphDispList.Count; Index++)
            {
                //表示グラフのインデックス番号と、プロジェクトで使用されている
                //グラフインデックス番号が一致する場合は
                //コンポボックスに表示するインデックス番号を設定する
                if (_GraphDispList[Index].GraphIndex == _AS60Project.SelectGraphIndex)
                {
                    // Setting SelectedIndex raises the combo box's SelectedIndexChanged event, so
                    // any attached handler runs at this point.
                    comboBoxOverview.SelectedIndex = Index;
                    return;
                }
            }
            comboBoxOverview.SelectedIndex = 0;
        }

        /// <summary>
        /// グラフ制御のセットアップ
        /// </summary>
        private void SetGraphControl(Boolean storeAddFlag)
        {
            // The form stays disabled while controls are being rebuilt, and the finally block
            // re-enables it even if a step throws.
            Enabled = false;
            try
            {
                //グラフリストを再生成します。
                ResetGraphDisplayList(storeAddFlag);
                //ユーサーコントロールをリサイズします。
                GraphResize();
                //操作パネルを使用可能にします。
                panelTop.Visible = !(_GraphDispList.Count == 0);
                //データ無し表示を行います。
                labelNoStoreData.Visible = (_GraphDispList.Count == 0);
                //ユーザーコントロール表示を行います。
                for (Int32 Index = _GraphDispList.Count - 1; Index >= 0; Index--)
                {
                    // This loop runs in reverse because, among Top-docked controls, the one added
                    // later docks above the earlier ones. Adding them in reverse puts display
                    // position 0 at the top of the panel.
                    _GraphDispList[Index].Parent = panelGraph;
                    _GraphDispList[Index].Visible = true;
                    _GraphDispList[Index].Refresh();
                }
                //オーバービューを生成します。
                ResetOverview();
            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// グラフのリサイズ
        /// </summary>
        private void GraphResize()
        {
            try
            {
                // If GraphMode matches none of the cases, count stays 1 and each graph gets the
                // full usable height.
                Int32 count = 1;
                if (_GraphDispList == null)
                {
                    return;
                }
                if (_GraphDispList.Count == 0)
                {
                    return;
                }
                // count is the number of graphs that share the visible height. It is capped by the
                // mode (1, 2, or 4 for both the 4 and 8 modes) and by how many graphs are
                // displayed.
                switch (_AS60Project.GraphMode)
                {
                    case GraphCountMode.Graph1:
                        count = 1;
                        break;
                    case GraphCountMode.Graph2:
                        count = _GraphDispList.Count;
                        if (count > 2)
                        {
                            count = 2;
                        }
                        break;
                    case GraphCountMode.Graph4:
                    case GraphCountMode.Graph8:
                        count = _GraphDispList.Count;
                        if (count > 4)
                        {
                            count = 4;
                        }
                        break;
                }
                // The height is floored at 690 before the menu strip and top panel are taken off,
                // so small windows still give graphs a usable size.
                Int32 MaxHeight = this.ClientSize.Height;
                //表示領域の高さが 690 より小さい場合は 690 として計算する
                if (MaxHeight < 690)
                {
                    MaxHeight = 690;
                }
                MaxHeight -= menuStripMain.Height;
                MaxHeight -= panelTop.Height;
                // Integer division truncates. For example, a client height of 900 with a 24 px
                // menu, a 60 px top panel and three graphs in 4-graph mode gives (900 - 24 - 60) /
                // 3 = 272.
                MaxHeight /= count;
                Int32 subSetHeight;
                for (Int32 Index = 0; Index < _GraphDispList.Count; Index++)
                {
                    subSetHeight = MaxHeight;
                    // These four graph types get a minimum height of 340 and all others a minimum
                    // of 180. In the 272 example, an octave graph is set to 340 and the others to
                    // 272.
                    if (_GraphDispList[Index] is GraphOctave || _GraphDispList[Index] is GraphVX55RT || _GraphDispList[Index] is GraphVX57RT || _GraphDispList[Index] is GraphNX43RT)
                    {
                        if (MaxHeight < 340)
                        {
                            subSetHeight = 340;
                        }
                        _GraphDispList[Index].Height = subSetHeight;
                    }
                    else
                    {
                        if (MaxHeight < 180)
                        {
                            subSetHeight = 180;
                        }
                        _GraphDispList[Index].Height = subSetHeight;
                    }
                }
            }
            finally
            {
                // The finally block also runs on the early returns, so the panel and the no-data
                // label are repainted even when nothing is displayed.
                panelGraph.Refresh();
                labelNoStoreData.Refresh();
            }

        }

        /// <summary>
        /// グラフ表示範囲の確認
        /// </summary>
        private void CheckResumeRangeAllProjectData()
        {
            for (Int32 Index = 0; Index < _AS60Project.Count; Index++)
            {
                // t is computed once, before any change, so both checks below test the original
                // span.
                TimeSpan t = _AS60Project[Index].Analysis.ReviewEndDate - _AS60Project[Index].Analysis.ReviewStartDate;
                // If the span is shorter than MinimumRange seconds, the end is moved to start plus
                // MinimumRange. For example, a start of 10:00:00 with a 5 s span and MinimumRange
                // 60 gives an end of 10:01:00. The selection end follows the new end.
                if (t.TotalSeconds < _AS60Project[Index].MinimumRange)
                {
                    //設定できる最小の時間
                    _AS60Project[Index].Analysis.ReviewEndDate = _AS60Project[Index].Analysis.ReviewStartDate.AddSeconds(_AS60Project[Index].MinimumRange);
                    _AS60Project[Index].Analysis.ReviewSelectEndDate = _AS60Project[Index].Analysis.ReviewEndDate;
                }
                // 3,600,000 seconds equals 1000 hours, the MaxOverviewHour limit that AddHours applies.
                if (t.TotalSeconds > 3600000.0)
                {
                    //設定できる最大の時間
                    _AS60Project[Index].Analysis.ReviewEndDate = _AS60Project[Index].Analysis.ReviewStartDate.AddHours(AnalysisConst.MaxOverviewHour);
                    _AS60Project[Index].Analysis.ReviewSelectEndDate = _AS60Project[Index].Analysis.ReviewEndDate;
                }
            }
        }

        /// <summary>
        /// 表示グラフ数メニューチェックのセット
        /// </summary>
        private void SetMenuItemGraphCountCheck()
        {
            // Works like a radio group: the item whose key equals the current GraphMode is checked
            // and every other item is cleared.
            foreach (KeyValuePair<GraphCountMode, ToolStripMenuItem> pair in _MenuItemGraphCountList)
            {
                if (_AS60Project.GraphMode == pair.Key)
                {
                    pair.Value.Checked = true;
                }
                else
                {
                    pair.Value.Checked = false;
                }
            }
        }

        /// <summary>
        /// キャプチャメニューの有効化
        /// </summary>
        private void SetMenuItemGraphCaptureEnabled()
        {
            // All capture items are disabled first, so only graphs in the current display list end
            // up enabled. The list must hold an entry for every displayed GraphIndex.
            foreach (KeyValuePair<Int32, ToolStripMenuItem> pair in _MenuItemCaptureList)
            {
                pair.Value.Enabled = false;
            }
            for (Int32 Index = 0; Index < _GraphDispList.Count; Index++)
            {
                _MenuItemCaptureList[_GraphDispList[Index].GraphIndex].Enabled = true;
                // Index is the display position, so the items for the ninth and later displayed
                // graphs are made visible. Nothing in this method hides them again.
                if (Index > 7)
                {
                    _MenuItemCaptureList[_GraphDispList[Index].GraphIndex].Visible = true;
                }
            }
        }

        /// <summary>
        /// マーカ変更メニューの有効化
        /// </summary>
        private void SetMenuItemChangeMarkerEnabled()
        {
            foreach (KeyValuePair<Int32, ToolStripMenuItem> pair in _MenuItemChangeMarkerList)
            {
                pair.Value.Enabled = false;
            }
            for (Int32 Index = 0; Index < _GraphDispList.Count; Index++)
            {
                //比較プロジェクトでないグラフの場合は有効にする
                if (_AS60Project[_GraphDispList[Index].GraphIndex].CopyIndex == -1)
                {
                    // Only graphs whose project item has CopyIndex -1 get a usable marker item;
                    // the others stay disabled from the first loop.
                    _MenuItemChangeMarkerList[_GraphDispList[Index].GraphIndex].Enabled = true;
                }
                if (Index > 7)
                {
                    _MenuItemChangeMarkerList[_GraphDispList[Index].GraphIndex].Visible = true;
                }
            }
        }

        /// <summary>
        /// グラフ表示メニューチェックのセット
        /// </summary>
        private void SetMenuItemGraphicsModeEnabled()
        {
            // The same check pattern as the graph-count menu, driven by the LargeMode stored in
            // the configuration instead of the project.
            foreach (KeyValuePair<LargeMode, ToolStripMenuItem> pair in _MenuItemGraphicsModeList)
            {
                if (AS60Config.Instance().AnalysisConfig.LargeMode == pair.Key)
                {
                    pair.Value.Checked = true;
                }
                else
                {
                    pair.Value.Checked = false;
                }
            }
        }

        /// <summary>
        /// プロジェクトの同期リセット
        /// </summary>
        private void ProjectSyncReset()
        {
            // The selected graph keeps its Sync flag, and every other project item is cleared.
            for (Int32 Index = 0; Index < _AS60Project.Count; Index++)
            {
                if (Index != _AS60Project.SelectGraphIndex)
                {
                    _AS60Project[Index].Analysis.Sync = false;
                }
            }
            // This runs after the flags change so every graph, including hidden ones in
            // _GraphList, updates its sync controls to match the new flags.
            for (Int32 Index = 0; Index < _GraphList.Count; Index++)
            {
                _GraphList[Index].SetSyncControlEnabled();
            }
        }

        /// <summary>
        /// タイトルバー文字列の生成
        /// </summary>
        private void SetFormTitle()
        {
            // Called before the license flags below are read.
            Common.HaspCheck();
            //メインタイトル
            String title = Properties.Resources.FormMain_Title;
            //AS60RT機能拡張
            if (HaspInfo.Instance().AS60RT && !HaspInfo.Instance().DemoMode)
            {
                // The two suffixes are added only when the matching feature flag is set and demo
                // mode is off.
                title += "+ RT ";
            }
            //AS60VM機能拡張
            if (HaspInfo.Instance().AS60VM && !HaspInfo.Instance().DemoMode)
            {
                title += "+ VM ";
            }
            //プロジェクトが未保存の場合、(NEW PROJECT)を表示し、保存済みの場合、プロジェクト名を表示する
            if (_AS60Project.TemporaryFolder)
            {
                //テンポラリフォルダの場合、テンポラリプロジェクト名を取得する
                if (_AS60Project.TempProjectName != "")
                {
                    //テンポラリプロジェクト名が空以外はテンポラリプロジェクト名を表示する
                    title += _AS60Project.TempProjectName;
                }
                else
                {
                    //テンポラリプロジェクト名が空はNEW PROJECTを表示する
                    title += Properties.Resources.FormMain_NewProject;
                }
            }
            else
            {
                // A saved project shows its project name; for a temporary folder, the temporary
                // name is shown, or the new-project text when that name is empty.
                title += _AS60Project.ProjectName;
            }
            this.Text = title;
        }

        /// <summary>
        /// プロジェクト保存チェック
        /// </summary>
        /// <returns></returns>
        private Boolean CheckNeedSave()
        {
            //プロジェクトのデータを読み込んでいない場合は必要なし
            if (_AS60Project.Count == 0)
            {
                // Checks run in order: no data means no save; _IsSaved true means a save is
                // needed; then a change in item count; then a per-item comparison with the
                // _AS60ProjectCopy snapshot.
                return false;
            }
            if (_IsSaved == true)
            {
                return true;
            }
            //データを読み込んでプロジェクトを保存してない場合は保存が必要
            if (_AS60Project.Count != _AS60ProjectCopy.Count)
            {
                return true;
            }
            // Only the four review and selection time fields are compared, so other edits to an
            // item do not make this method report a save.
            for (Int32 Index = 0; Index < _AS60Project.Count; Index++)
            {
                //解析プロジェクトの時刻情報を確認する
                if (_AS60Project[Index].Analysis.ReviewStartDate != _AS60ProjectCopy[Index].Analysis.ReviewStartDate)
                {
                    return true;
                }
                if (_AS60Project[Index].Analysis.ReviewEndDate != _AS60ProjectCopy[Index].Analysis.ReviewEndDate)
                {
                    return true;
                }
                if (_AS60Project[Index].Analysis.ReviewSelectStartDate != _AS60ProjectCopy[Index].Analysis.ReviewSelectStartDate)
                {
                    return true;
                }
                if (_AS60Project[Index].Analysis.ReviewSelectEndDate != _AS60ProjectCopy[Index].Analysis.ReviewSelectEndDate)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stores the window state and bounds in the analysis configuration and writes it to XML.
        /// While the window is maximized or minimized, RestoreBounds is used because Top, Left,
        /// Width and Height then describe the maximized or minimized window.
        /// </summary>
        private void SaveFormSize()
        {
            //フォームの表示サイズを取得して設定を保存する
            if (this.WindowState == FormWindowState.Maximized)
            {
                AS60Config.Instance().AnalysisConfig.Maximize = Maximize.Maximize;
                AS60Config.Instance().AnalysisConfig.Top = this.RestoreBounds.Top;
                AS60Config.Instance().AnalysisConfig.Left = this.RestoreBounds.Left;
                AS60Config.Instance().AnalysisConfig.Width = this.RestoreBounds.Width;
                AS60Config.Instance().AnalysisConfig.Height = this.RestoreBounds.Height;
            }
            else if (this.WindowState == FormWindowState.Minimized)
            {
                // A minimized window is stored as Normal with its restore bounds, so the stored
                // state is never minimized.
                AS60Config.Instance().AnalysisConfig.Maximize = Maximize.Normal;
                AS60Config.Instance().AnalysisConfig.Top = this.RestoreBounds.Top;
                AS60Config.Instance().AnalysisConfig.Left = this.RestoreBounds.Left;
                AS60Config.Instance().AnalysisConfig.Width = this.RestoreBounds.Width;
                AS60Config.Instance().AnalysisConfig.Height = this.RestoreBounds.Height;
            }
            else
            {
                AS60Config.Instance().AnalysisConfig.Maximize = Maximize.Normal;
                AS60Config.Instance().AnalysisConfig.Top = this.Top;
                AS60Config.Instance().AnalysisConfig.Left = this.Left;
                AS60Config.Instance().AnalysisConfig.Width = this.Width;
                AS60Config.Instance().AnalysisConfig.Height = this.Height;
            }
            //解析画面設定を保存する
            AS60Config.Instance().SaveToXML();
        }

        /// <summary>
        /// グラフカウントのリセット
        /// </summary>
        private void ResetGraphCount()
        {
            // With no data the current mode is left as it is. One item gives the 1-graph mode, two
            // give the 2-graph mode, and three or more give the 4-graph mode; the 8-graph mode is
            // never chosen here.
            if (_AS60Project.Count == 0)
            {
                return;
            }
            if (_AS60Project.Count <= 1)
            {
                _AS60Project.GraphMode = GraphCountMode.Graph1;
            }
            else if (_AS60Project.Count <= 2)
            {
                _AS60Project.GraphMode = GraphCountMode.Graph2;
            }
            else
            {
                _AS60Project.GraphMode = GraphCountMode.Graph4;
            }
        }

        /// <summary>
        /// ダイアログ表示時の動作に関連するコントロール及びメニュー項目を無効化する
        /// </summary>
        private void DisabledGraph()
        {
            // Every graph in _GraphList is disabled, including ones not currently displayed.
            // Nothing in this method enables them again.
            _Overview.Enabled = false;
            for (Int32 Index = 0; Index < _GraphList.Count; Index++)
            {
                _GraphList[Index].Enabled = false;
            }
            panelMainLeft.Enabled = false;
        }

        /// <summary>
        /// メッセージ表示
        /// </summary>
        /// <param name="text">メッセージ文字列</param>
        /// <param name="caption">キャプション</param>
        /// <param name="buttons">ボタン形状</param>
        /// <param name="icon">アイコン形状</param>
        /// <returns>ダイアログ結果</returns>
        private DialogResult MsgShow(String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            //ドロップ受付を抑止
            this.AllowDrop = false;
            // Dropping onto the form is turned off while the modal box is open, so no
            // drag-and-drop is accepted until the user answers.
            DialogResult result = MessageBox.Show(text, caption, buttons, icon);
            //ドロップを許可
            this.AllowDrop = true;
            return result;
        }

        /// <summary>
        /// ライセンス確認
        /// </summary>
        /// <returns>TRUE:OK FALSE:NG</returns>
        private Boolean CheckLicense()
        {
            return true;
        }


        /// <summary>
        /// リソースの後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and is disposed only on the
            // disposing path, then the base form releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
