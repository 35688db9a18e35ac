using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Report;
using Xunit;

namespace AS60.Tests
{
    /// <summary>
    /// The report window (AS-60report.exe): a project saved through the suite's own classes is dropped
    /// on FormReportMain, and its period and daily reports are tallied with their Display buttons; the
    /// settings dialogs are reached through the window's menu. The store is an NL-2x Leq store of
    /// 10-minute records over 30 hours whose LAeq is 60 dB from 06:00 to 22:00 and 50 dB otherwise, so
    /// each base time zone's LAeq is known by hand (the energy mean of its records).
    /// </summary>
    [Collection("AS60Config")]
    public class ReportWindowTests : TestStores
    {
        static readonly DateTime Day = new DateTime(2024, 1, 2);
        readonly string _system = SystemFolderReplace.Instance().SystemFolder;
        readonly ReportForm _form;

        /// <summary>The window with the drop that Windows Forms hands to it.</summary>
        class ReportForm : FormReportMain
        {
            public void Drop(string path)
            {
                OnDragDrop(new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            }
        }

        public ReportWindowTests() : base("as60report_")
        {
            // The settings as the program's start loads them, from a system folder of the test's own.
            SystemFolderReplace.Instance().SystemFolder = Path.Combine(_root, "system");
            AS60Config.Instance().LoadFromXML();
            _form = new ReportForm();
            _form.Drop(SaveProject());
        }

        public override void Dispose()
        {
            _form.Dispose();
            SystemFolderReplace.Instance().SystemFolder = _system;
            AS60Config.Instance().Init();
            base.Dispose();
        }

        /// <summary>The NL-2x store opened and saved as a project, as the analysis window saves it.</summary>
        string SaveProject()
        {
            string store = Nl20Store("NL2DATA", Day, Day.AddHours(30), Enumerable.Range(0, 180).Select(i =>
            {
                DateTime t = Day.AddMinutes(10 * i);
                int leq = t.Hour >= 6 && t.Hour < 22 ? 60 : 50;
                return string.Format("{0},{1:yyyy/MM/dd HH:mm:ss},00:10:00,{2}.0,80.0,70.0,40.0,65.0,62.0,55.0,48.0,45.0,,,,", i + 1, t, leq);
            }));

            string projectFolder = Path.Combine(_root, "project");
            AS60ConversionProject project = new AS60ConversionProject(ApplicationType.Analysis);
            try
            {
                project.Add(store);
                project.SaveProjectFile(projectFolder);
            }
            finally
            {
                project.Cleanup();
            }
            return projectFolder;
        }

        /// <summary>A click as Windows Forms raises it on the control.</summary>
        static void Click(Control control)
        {
            Private(control, "OnClick", EventArgs.Empty);
            Application.DoEvents();
        }

        /// <summary>Chooses a menu item and works the modal dialog it opens.</summary>
        void Menu<T>(string menu, string item, Action<T> work) where T : Form
        {
            Modal(work, () => ((ToolStripMenuItem)((ToolStripMenuItem)_form.MainMenuStrip.Items[menu]).DropDownItems[item]).PerformClick());
        }

        /// <summary>Works the modal dialog that open shows.</summary>
        static void Modal<T>(Action<T> work, Action open) where T : Form
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    Application.Idle -= idle;
                    work(dialog);
                }
            };
            Application.Idle += idle;
            open();
        }

        Control Report(string tabs)
        {
            return Find<TabControl>(_form, tabs).TabPages[0].Controls[0];
        }

        /// <summary>Tallies the report over its pickers' range with Display and reads its base time zones: name and LAeq.</summary>
        static string[] Display(Control report)
        {
            Click(Find<Button>(report, "buttonDisplay"));
            DataGridView zones = Find<DataGridView>(report, "dataGridViewBaseTimeZone");
            Assert.Equal("LAeq", zones.Columns[1].HeaderText);
            return zones.Rows.Cast<DataGridViewRow>().Where(r => r.Cells[0].Value != null && r.Cells[0].Value.ToString().Contains("-") && !r.Cells[0].Value.ToString().StartsWith("-"))
                .Select(r => r.Cells[0].Value + " " + r.Cells[1].Value).ToArray();
        }

        Control DailyReportOfFirstDay()
        {
            Control daily = Report("tabControlDailyFileName");
            Find<DateTimePicker>(daily, "dateTimePickerDispRangeStart").Value = Day;
            Find<DateTimePicker>(daily, "dateTimePickerDispRangeEnd").Value = Day;
            return daily;
        }

        [Fact]
        public void ADroppedProjectShowsItsPeriodAndDailyReportsWithTheirStatistics()
        {
            Assert.Equal("project", Find<TextBox>(_form, "textBoxProjectName").Text);
            Control period = Report("tabControlPeriodFileName");
            Assert.Equal("NL2DATA", Find<TabControl>(_form, "tabControlPeriodFileName").TabPages[0].Text);

            Assert.Equal(new[] { "06-22 60.0", "22-06 50.0" }, Display(period));
            // The interval list holds the records of the period from its start, each with its LAeq.
            DataGridView calc = Find<DataGridView>(period, "dataGridViewCalcValue");
            Assert.Equal(new object[] { "2024/01/02 00:00:00", "50.0" }, new[] { calc.Rows[0].Cells[0].Value, calc.Rows[0].Cells[2].Value });
            Assert.Equal(new object[] { "2024/01/02 06:00:00", "60.0" }, new[] { calc.Rows[36].Cells[0].Value, calc.Rows[36].Cells[2].Value });
            // ... and ends with its last record, 05:50 on the next day: one row for each of the 180 records.
            Assert.Equal(180, calc.Rows.Count);
            Assert.Equal(new object[] { "2024/01/03 05:50:00", "50.0" }, new[] { calc.Rows[179].Cells[0].Value, calc.Rows[179].Cells[2].Value });

            Control daily = DailyReportOfFirstDay();
            Assert.Equal(new[] { "06-22 60.0", "22-06 50.0" }, Display(daily));
            // The day starts at the tally start time (06:00) and has one tab.
            Assert.Equal(new[] { "2024/01/02" }, Find<TabControl>(daily, "tabControlDate").TabPages.Cast<TabPage>().Select(p => p.Text));
            DataGridView dailyCalc = Find<DataGridView>(daily, "dataGridViewCalcValue");
            Assert.Equal(new object[] { "2024/01/02 06:00:00", "60.0" }, new[] { dailyCalc.Rows[0].Cells[0].Value, dailyCalc.Rows[0].Cells[2].Value });
            // The day ends with the record before the next day's start (05:50): 144 rows.
            Assert.Equal(144, dailyCalc.Rows.Count);
            Assert.Equal("2024/01/03 05:50:00", dailyCalc.Rows[143].Cells[0].Value);
        }

        /// <summary>Right-clicks a report's interval chart and works the scale dialog it opens.</summary>
        static void ChartMenu(Control report, Action<FormGraphConfigBasic> work)
        {
            Modal(work, () => Private(Find<Steema.TeeChart.TChart>(report, "tChartCalcValue"), "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0)));
        }

        [Fact]
        public void EachReportsChartMenuEditsItsOwnScale()
        {
            Control period = Report("tabControlPeriodFileName");
            Display(period);
            Control daily = DailyReportOfFirstDay();
            Display(daily);

            // The period chart's menu sets the period scale to 0-111 dB ...
            ChartMenu(period, dialog =>
            {
                Find<ComboBox>(dialog, "comboBoxScale").SelectedIndex = (int)YScaleModeCode.Manual;
                Find<TextBox>(dialog, "textBoxLowerLimit").Text = "0";
                Find<TextBox>(dialog, "textBoxUpperLimit").Text = "111";
                Click(Find<Button>(dialog, "buttonOK"));
            });
            // ... and the daily chart's menu still shows the daily one.
            string dailyUpper = null;
            ChartMenu(daily, dialog =>
            {
                dailyUpper = Find<TextBox>(dialog, "textBoxUpperLimit").Text;
                Click(Find<Button>(dialog, "buttonCancel"));
            });
            Assert.NotNull(dailyUpper);
            Assert.NotEqual("111", dailyUpper);
        }

        [Fact]
        public void TheTallySettingChangesTheReportsTimeZones()
        {
            Control daily = DailyReportOfFirstDay();
            Assert.Equal(new[] { "06-22 60.0", "22-06 50.0" }, Display(daily));

            // The first time zone starts with the tally, now at 05:00: on the first day it takes one
            // hour of 50 dB (10 log((16 x 10^6 + 10^5) / 17) = 59.8); over the whole period a second
            // one, from 05:00 to 06:00 on the next day (10 log((16 x 10^6 + 2 x 10^5) / 18) = 59.5).
            Menu<FormTallyConfig>("ToolStripMenuItemSetting", "ToolStripMenuItemSetTally", dialog =>
            {
                Find<NumericUpDown>(dialog, "numericUpDownTallyStarTime").Value = 5;
                Click(Find<Button>(dialog, "buttonOK"));
            });

            Assert.True(Find<Button>(daily, "buttonDisplay").Enabled);
            Assert.Equal(new[] { "05-22 59.8", "22-05 50.0" }, Display(DailyReportOfFirstDay()));
            Assert.Equal(new[] { "05-22 59.5", "22-05 50.0" }, Display(Report("tabControlPeriodFileName")));
        }

        [Fact]
        public void MemoNamesSetInTheirDialogLabelBothReportsMemos()
        {
            Menu<FormMemoNameConfig>("ToolStripMenuItemSetting", "ToolStripMenuItemSetMemo", dialog =>
            {
                Find<TextBox>(dialog, "textBoxMemo1").Text = "Site";
                Click(Find<Button>(dialog, "buttonOK"));
            });

            Assert.Equal("Site:", Find<Label>(Report("tabControlPeriodFileName"), "labelMemo1").Text);
            Assert.Equal("Site:", Find<Label>(Report("tabControlDailyFileName"), "labelMemo1").Text);
        }
    }
}
