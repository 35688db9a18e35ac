/*
 * Drives the analysis window end to end through the same entry points a user would. The
 * constructor points the system and temp folders at fresh folders under the test root and loads
 * the settings. Each test then calls Start, feeds stores or a project folder through Drop, and
 * triggers menu items through Click. A 50 ms timer watches the open forms and answers every modal
 * message box or dialog with the current _messageAnswer or _dialogAnswer, recording the text in
 * _messages and each form in _dialogs. Exceptions raised on the UI thread are collected in
 * _errors, and each helper asserts that this list is still empty after pumping messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60;
using Drameza.ELVERIX.AS60.Analysis;
using Drameza.ELVERIX.AS60.DataProcess;
using Xunit;
using Res = Drameza.ELVERIX.AS60.Analysis.Properties.Resources;

namespace AS60.Tests
{
    /// <summary>
    /// The analysis window (FormMain) driven as a user drives it: started as AS-60analysis.exe starts it
    /// (settings loaded, the licence check runs and the stand-in key refuses: demo mode), then stores and a
    /// project dropped on it and its menus clicked. Each dialog or message the window opens modally is
    /// looked at and answered by a timer, as a user would answer it. The settings and the work folders
    /// point at a temporary folder; the tests run apart from the others (a project names its work
    /// folder by the time).
    /// </summary>
    [Collection("GraphControls")]
    public class AnalysisWindowTests : TestStores
    {
        /// <summary>
        /// The folders in use before the test are captured here so that Dispose can put them back
        /// after the constructor redirects them.
        /// </summary>
        private readonly string _systemFolder = SystemFolderReplace.Instance().SystemFolder;
        private readonly string _tempFolder = SystemFolderReplace.Instance().TempFolder;
        /// <summary>
        /// This is a Windows Forms timer, so AnswerModalForms runs on the UI thread inside the
        /// nested message loop that a modal dialog or message box starts. Without it, a modal form
        /// would wait for input and the test would never return.
        /// </summary>
        private readonly Timer _timer = new Timer { Interval = 50 };
        /// <summary>
        /// Message box texts are kept in the order they appeared, each joined from the box's string
        /// fields with '|'. Tests clear the list before the step they check.
        /// </summary>
        private readonly List<string> _messages = new List<string>();
        /// <summary>
        /// Every modal form already answered is kept here, so a form still closing on a later tick
        /// is not answered twice. The last entry is the most recent dialog.
        /// </summary>
        private readonly List<Form> _dialogs = new List<Form>();
        private readonly List<Exception> _errors = new List<Exception>();
        /// <summary>
        /// This stays null until Start creates it. The timer skips it, so the main window itself is
        /// never answered and closed.
        /// </summary>
        private FormMain _window;

        /// <summary>How the next message box is answered.</summary>
        private DialogResult _messageAnswer = DialogResult.OK;

        /// <summary>What is done in the next modal dialog before it is closed with its answer.</summary>
        private Func<Form, DialogResult> _dialogAnswer = f => DialogResult.Cancel;

        /// <summary>
        /// The system and temp folders are created under _root and redirected before the settings
        /// are loaded and before any window exists. The timer is started before any test opens a
        /// form.
        /// </summary>
        public AnalysisWindowTests() : base("as60win_")
        {
            Directory.CreateDirectory(Path.Combine(_root, "system"));
            Directory.CreateDirectory(Path.Combine(_root, "temp"));
            SystemFolderReplace.Instance().SystemFolder = Path.Combine(_root, "system");
            SystemFolderReplace.Instance().TempFolder = Path.Combine(_root, "temp");
            AS60Config.Instance().LoadFromXML();
            _timer.Tick += AnswerModalForms;
            _timer.Start();
            // An exception in an event handler would end the application on Mono: it is kept for the test.
            Application.ThreadException += KeepError;
        }

        /// <summary>
        /// The exception is collected instead of being rethrown, so the test keeps running and the
        /// next helper's Assert.Empty(_errors) reports it.
        /// </summary>
        private void KeepError(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            _errors.Add(e.Exception);
        }

        public override void Dispose()
        {
            if (_window != null && !_window.IsDisposed)
            {
                // If closing the window asks whether to save, this answers No, so nothing is
                // written.
                _messageAnswer = DialogResult.No;
                _window.Close();
                _window.Dispose();
            }
            // Teardown mirrors the constructor: the timer stops, the handler is removed, the
            // folders are put back and Init is called on the settings, and only then does the base
            // class clean up.
            _timer.Dispose();
            Application.ThreadException -= KeepError;
            SystemFolderReplace.Instance().SystemFolder = _systemFolder;
            SystemFolderReplace.Instance().TempFolder = _tempFolder;
            AS60Config.Instance().Init();
            base.Dispose();
        }

        #region the user's side: stores, answers, clicks

        /// <summary>NL-42 Lp store of one second (ten 100 ms records) from 10:00:0(second) with marker 1 on records 3 to 5.</summary>
        private string Nl42Store(string name, int second = 0)
        {
            // The base helper's 100 ms layout with ten records is used, and then an Lp file is
            // written whose record times start at the given second. With second 1, the times run
            // from 10:00:01.0 to 10:00:01.9. Records 3 to 5 (i = 2 to 4) carry '1' in Marker1. The
            // second is pasted as one digit, so it must be 0 to 9.
            string folder = Nl42Store(name, "100 ms", 10, "Off", 0);
            Write(Path.Combine(folder, "Auto_Lp", "NL_005_SLM_Lp _0012_0001.rnd"),
                new[] { "No.,Date,LAF,LAeq,LAFmax,LAFmin,Ly,Over,Under,Purge,Marker1,Marker2" }
                .Concat(Enumerable.Range(0, 10).Select(i => (i + 1) + ",2024/01/02 10:00:0" + second + "." + i + ",6" + i + ".0,61.0,70.0,50.0,,,,,"
                    + (i >= 2 && i <= 4 ? "1" : "") + ",")));
            return folder;
        }

        /// <summary>Every message box and modal dialog the window opens is answered here.</summary>
        private void AnswerModalForms(object sender, EventArgs e)
        {
            // ToArray copies the open forms first, because closing a form inside the loop changes
            // Application.OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                // Only visible modal forms other than the main window are answered, and each is
                // answered once.
                if (form == _window || form.IsDisposed || !form.Visible || !form.Modal || _dialogs.Contains(form))
                {
                    continue;
                }
                _dialogs.Add(form);
                // Message boxes are recognised by their type name and take the shared
                // _messageAnswer. Any other dialog gets _dialogAnswer, which may fill its controls
                // before returning the result.
                if (form.GetType().Name.Contains("MessageBox"))
                {
                    // The text of Mono's message box is kept in a field of its own.
                    _messages.Add(string.Join("|", form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form))));
                    // The DialogResult set here is what the window's code gets back from the modal
                    // call.
                    form.DialogResult = _messageAnswer;
                }
                else
                {
                    form.DialogResult = _dialogAnswer(form);
                }
                form.Close();
            }
        }

        private void Start()
        {
            _window = new FormMain();
            _window.Show();
            // Pumping messages lets the window finish starting, including the licence check and
            // the message box that the timer answers.
            Application.DoEvents();
            Assert.Empty(_errors);
        }

        private void Drop(params string[] paths)
        {
            DataObject data = new DataObject(DataFormats.FileDrop, paths);
            // The private drop handler is called by reflection with a file-drop data object
            // holding the paths, which is the form a dropped file list takes.
            Private(_window, "FormMain_DragDrop", _window, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            Application.DoEvents();
            Assert.Empty(_errors);
        }

        private void Click(string menuItem)
        {
            // PerformClick runs the item's handler without opening the menu. DoEvents then drains
            // anything the handler queued.
            Field<ToolStripMenuItem>(_window, menuItem).PerformClick();
            Application.DoEvents();
            Assert.Empty(_errors);
        }

        private List<GraphBase> Graphs
        {
            // The list is read by reflection on each access, so it reflects the window's current
            // graphs after drops, merges and new projects.
            get { return Field<List<GraphBase>>(_window, "_GraphList"); }
        }

        private AS60ConversionProject Project
        {
            get { return Field<AS60ConversionProject>(_window, "_AS60Project"); }
        }

        #endregion

        [Fact]
        public void StartRunsTheLicenceCheckAndOpensAnEmptyWindow()
        {
            Start();

            // The stand-in key refuses: the window tells so and runs in demo mode.
            Assert.True(HaspInfo.Instance().DemoMode);
            Assert.Contains(_messages, m => m.Contains(Res.FormMain_HaspDemoMsg));
            Assert.True(_window.Visible);
            // A new window's title is the title resource followed by the new-project resource. An
            // opened project replaces the second part with its folder name.
            Assert.Equal(Res.FormMain_Title + Res.FormMain_NewProject, _window.Text);
            Assert.Empty(Graphs);
            // With no store loaded, the placeholder label shows and the top panel is hidden. A
            // drop swaps both.
            Assert.True(Field<Label>(_window, "labelNoStoreData").Visible);
            Assert.False(Field<Panel>(_window, "panelTop").Visible);
        }

        [Fact]
        public void DroppedStoreIsShownAsItsGraphUnderTheOverview()
        {
            Start();

            Drop(Nl20Store("NL2DATA"));

            GraphBase graph = Assert.Single(Graphs);
            Assert.IsType<GraphNL>(graph);
            Assert.Same(Field<Panel>(_window, "panelGraph"), graph.Parent);
            Assert.True(graph.Visible);
            Assert.Equal(MachineType.NL2X, Project[0].Data.InformationData.MachineName);
            Assert.True(Field<Panel>(_window, "panelTop").Visible);
            Assert.False(Field<Label>(_window, "labelNoStoreData").Visible);
            ComboBox overview = Field<ComboBox>(_window, "comboBoxOverview");
            Assert.Equal(new object[] { "グラフ1" }, overview.Items.Cast<object>().ToArray());
            // The start and end pickers follow the dropped store's period, from 10:00 to 10:20 on
            // the day of its records.
            Assert.Equal(new DateTime(2024, 1, 2, 10, 0, 0), Field<DateTimePicker>(_window, "dateTimePickerStart").Value);
            Assert.Equal(new DateTime(2024, 1, 2, 10, 20, 0), Field<DateTimePicker>(_window, "dateTimePickerEnd").Value);
        }

        [Fact]
        public void ProjectFolderOpensWithAGraphPerStoreAndNewProjectEmptiesTheWindow()
        {
            // The project is built, saved in its own folder and cleaned up before the window
            // starts, so the window has to open it from the saved files.
            string folder = Path.Combine(_root, "Site1");
            AS60ConversionProject saved = new AS60ConversionProject(ApplicationType.Analysis);
            saved.Add(Nl20Store("NL2DATA"));
            saved.Add(Nl20Store("NL2DATB"));
            saved.SaveProjectFile(folder);
            saved.Cleanup();
            Start();

            Drop(folder);

            Assert.Equal(2, Graphs.Count);
            Assert.All(Graphs, g => Assert.IsType<GraphNL>(g));
            // Two stores give the two-graph mode without any menu choice.
            Assert.Equal(GraphCountMode.Graph2, Project.GraphMode);
            Assert.Equal(Res.FormMain_Title + "Site1", _window.Text);

            // Saving is refused in demo mode, and nothing is asked or written.
            _messages.Clear();
            Click("ToolStripMenuItemSave");
            Assert.Contains(Res.FormMain_HaspDemoErrMsg, Assert.Single(_messages));

            // An opened project that was not changed is closed without a question.
            _messages.Clear();
            Click("ToolStripMenuItemNewProject");
            Assert.Empty(_messages);
            Assert.Empty(Graphs);
            Assert.Equal(0, Project.Count);
            Assert.True(Field<Label>(_window, "labelNoStoreData").Visible);
            Assert.Equal(Res.FormMain_Title + Res.FormMain_NewProject, _window.Text);
        }

        [Fact]
        public void NewProjectAfterAStoreAsksToSaveAndCancelKeepsTheStore()
        {
            Start();
            Drop(Nl20Store("NL2DATA"));
            _messages.Clear();

            // Cancel on the save question must leave the store and its graph in place. No then
            // discards the store without saving.
            _messageAnswer = DialogResult.Cancel;
            Click("ToolStripMenuItemNewProject");
            Assert.Contains(_messages, m => m.Contains(Res.FormMain_SaveMsg));
            Assert.Single(Graphs);

            _messageAnswer = DialogResult.No;
            Click("ToolStripMenuItemNewProject");
            Assert.Empty(Graphs);
        }

        [Fact]
        public void GraphCountMenuSetsTheModeAndTheGraphHeights()
        {
            Start();
            Drop(Nl20Store("NL2DATA"));
            Drop(Nl20Store("NL2DATB"));
            Assert.Equal(GraphCountMode.Graph2, Project.GraphMode);
            // This is the height of each graph while two share the panel, the reference for the
            // one-graph mode.
            int half = Graphs[0].Height;

            Click("ToolStripMenuItemGraphCountGraph1");

            Assert.Equal(GraphCountMode.Graph1, Project.GraphMode);
            Assert.Equal(2, Graphs.Count);
            Assert.All(Graphs, g => Assert.True(g.Height > half));
            int menu = Field<MenuStrip>(_window, "menuStripMain").Height;
            int top = Field<Panel>(_window, "panelTop").Height;
            // In one-graph mode, each graph's height is the client height (taken as at least 690)
            // minus the menu strip and the top panel. For example, a 600 px client with a 24 px
            // menu and an 80 px top panel gives 690 - 24 - 80 = 586.
            Assert.Equal(Math.Max(_window.ClientSize.Height, 690) - menu - top, Graphs[0].Height);
        }

        [Fact]
        public void MarkerMenusTurnMarkerPeriodsIntoInvalidAreas()
        {
            Start();
            Drop(Nl42Store("Auto_0001"));
            Drop(Nl42Store("Auto_0002"));
            Assert.All(new[] { 0, 1 }, i => Assert.Equal(0, Project[i].Data.InformationData.InvalidList.Count));

            // Marker 1 of graph 1 only.
            Click("ToolStripMenuItemChangeMarkerGraph1M1");
            // Marker 1 covers records 3 to 5 of the first store, so the single invalid area starts
            // at record 3's time, 10:00:00.200.
            SupDataList invalid = Project[0].Data.InformationData.InvalidList;
            Assert.Equal(1, invalid.Count);
            Assert.Equal(new DateTime(2024, 1, 2, 10, 0, 0, 200), invalid[0].StartDate);
            Assert.Equal(0, Project[1].Data.InformationData.InvalidList.Count);

            // Marker 1 of every graph.
            Click("ToolStripMenuItemChangeMarkerAllGraph1");
            // The second store carries the same marker, so it now gets its own invalid area too.
            Assert.Equal(1, Project[1].Data.InformationData.InvalidList.Count);
        }

        [Fact]
        public void MergeOfTwoStoresThatFollowEachOtherShowsTheMergedGraph()
        {
            Start();
            Drop(Nl42Store("Auto_0001"));
            // Second 1 makes the second store follow the first directly, 10:00:01.0 after
            // 10:00:00.9, so the two can be merged.
            Drop(Nl42Store("Auto_0002", 1));
            // The merge dialog picks the first entry in both lists and confirms. Returning
            // dialog.DialogResult keeps whatever the OK button set.
            _dialogAnswer = dialog =>
            {
                Find<ComboBox>(dialog, "comboBoxMerge1").SelectedIndex = 0;
                Find<ComboBox>(dialog, "comboBoxMerge2").SelectedIndex = 0;
                Find<Button>(dialog, "buttonOK").PerformClick();
                return dialog.DialogResult;
            };

            Click("ToolStripMenuItemMerge");

            Assert.True(_window.Visible);
            GraphBase graph = Assert.Single(Graphs);
            Assert.Equal(1, Project.Count);
            Assert.Equal(new DateTime(2024, 1, 2, 10, 0, 2), Project[0].Data.InformationData.EndDate);
            // Series 60 of the merged chart must hold twenty points, ten records from each store.
            Assert.Equal(20, Find<Steema.TeeChart.TChart>(graph, "tChartGraph").Series[60].Count);
        }

        [Fact]
        public void CancelledMergeDrawsEveryChartAgainWithItsHeader()
        {
            Start();
            Drop(Nl42Store("Auto_0001"));
            Drop(Nl42Store("Auto_0002", 1));
            // A chart drawn while its graph is not under NoUpdate is drawn with its header.
            HashSet<GraphBase> drawnWithHeader = new HashSet<GraphBase>();
            foreach (GraphBase graph in Graphs)
            {
                Find<Steema.TeeChart.TChart>(graph, "tChartGraph").AfterDraw += (chart, canvas) =>
                {
                    // _NoUpdate is read at draw time, so only draws made while the graph is out of
                    // that state count.
                    if (!Field<bool>(graph, "_NoUpdate")) drawnWithHeader.Add(graph);
                };
            }
            _dialogAnswer = dialog =>
            {
                // The set is cleared while the dialog is still open, so only draws after Cancel
                // count. Each graph must then be drawn again outside NoUpdate.
                drawnWithHeader.Clear();
                return DialogResult.Cancel;
            };

            Click("ToolStripMenuItemMerge");

            Assert.Equal(2, Graphs.Count);
            Assert.Equal(Graphs.Count, drawnWithHeader.Count);
        }

        [Fact]
        public void MeasurementInfoDialogShowsTheStoreOfTheWindow()
        {
            Start();
            Drop(Nl20Store("NL2DATA"));
            string machine = null;
            _dialogAnswer = dialog =>
            {
                // The text is read while the dialog is open, before the timer closes it.
                machine = Find<TextBox>(dialog, "textBoxMachineName").Text;
                return DialogResult.OK;
            };

            Click("ToolStripMenuItemMeasInfo");

            Assert.Equal("NL-2x/3x", machine);
            // The last answered dialog must be the measurement info form, not some other modal
            // form.
            Assert.IsType<FormMeasInfo>(_dialogs.Last());
        }

        [Fact]
        public void GraphSettingsApplyFillsTheRowsAndCancelLeavesTheProject()
        {
            Start();
            Drop(Nl20Store("NL2DATA"));
            YScaleModeCode mode = Project[0].Analysis.AnalysisScale.YScaleMode;
            float upper = Project[0].Analysis.AnalysisScale.YScaleUpper;
            string applied = null;
            _dialogAnswer = dialog =>
            {
                Find<CheckBox>(dialog, "checkBoxGraph1").Checked = true;
                // Index 1 of the scale list and limits of 100 and 20 are applied only to the
                // checked graph 1 row. Apply copies them into that row's boxes without closing the
                // dialog.
                Find<ComboBox>(dialog, "comboBoxCheckApplyScale").SelectedIndex = 1;
                Find<TextBox>(dialog, "textBoxCheckApplyUpperLimit").Text = "100";
                Find<TextBox>(dialog, "textBoxCheckApplyLowerLimit").Text = "20";
                Find<Button>(dialog, "buttonApply").PerformClick();
                applied = Find<TextBox>(dialog, "textBoxUpperLimit1").Text;
                return DialogResult.Cancel;
            };

            Click("ToolStripMenuItemGraphSettings");

            Assert.Equal("100", applied);
            // Cancel after Apply must leave the project's scale mode and upper limit as they were.
            Assert.Equal(mode, Project[0].Analysis.AnalysisScale.YScaleMode);
            Assert.Equal(upper, Project[0].Analysis.AnalysisScale.YScaleUpper);
        }

        [Fact]
        public void ProjectSettingsMoveDownWithNoCellSelectedMovesNothing()
        {
            Start();
            Drop(Nl20Store("NL2DATA"));
            Drop(Nl20Store("NL2DATB"));
            string[] stores = { Project[0].Data.InformationData.StoreFileName, Project[1].Data.InformationData.StoreFileName };
            // The project dialog is opened through ShowForm on the window's project rather than
            // through the menu, so its buttons can be pressed directly.
            FormProjectInfo dialog = ShowForm(new FormProjectInfo(Project));
            Find<DataGridView>(dialog, "dataGridViewProject").ClearSelection();

            // With no cell selected, Down has no row to move, so the store order must stay 0, 1.
            Find<Button>(dialog, "buttonDown").PerformClick();

            Assert.Equal(stores, new[] { 0, 1 }.Select(i => dialog.AS60Project[i].Data.InformationData.StoreFileName));
        }

        [Fact]
        public void ReportButtonIsRefusedInDemoModeAndTheWindowStays()
        {
            Start();
            Drop(Nl20Store("NL2DATA"));
            _messages.Clear();

            // The report button sits on the private overview control and is found by name inside
            // it.
            Find<Button>(Field<OverviewOwner>(_window, "_Overview"), "buttonReport").PerformClick();
            Application.DoEvents();

            Assert.Empty(_errors);
            Assert.Contains(_messages, m => m.Contains(Res.FormMain_HaspDemoErrMsg));
            // The refusal message is the only effect: the window stays open with its one graph.
            Assert.True(_window.Visible);
            Assert.Single(Graphs);
        }
    }
}
