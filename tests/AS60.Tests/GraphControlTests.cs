using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.Analysis;
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Xunit;

namespace AS60.Tests
{
    [CollectionDefinition("GraphControls", DisableParallelization = true)]
    public class GraphControlsCollection
    {
    }

    /// <summary>
    /// The graph controls of the analysis window and its overview, each made as the window makes it
    /// (handlers, project, graph index, InitGraph, then placed on a shown form) for a store opened
    /// through AS60ConversionProject.Add: what the chart holds, what the lists show, and the events
    /// the window subscribes to when a range is dragged on the chart. They run apart from every other
    /// test: a project names its work folder by the time to a tenth of a second, and they change
    /// nothing of the settings either.
    /// </summary>
    [Collection("GraphControls")]
    public class GraphControlTests : TestStores
    {
        private static readonly DateTime T0 = new DateTime(2024, 1, 2, 10, 0, 0);

        public GraphControlTests() : base("as60graph_")
        {
        }

        #region stores

        private static string[] Percentiles(string format)
        {
            return Enumerable.Range(0, 5).Select(i => string.Format(format, i + 1, Percentile(i))).ToArray();
        }

        /// <summary>NL-42 Lp store: one record per step from T0 (LAF, LAeq, LAFmax, LAFmin, over, marker 1).</summary>
        private string Nl42LpStore(string interval, params string[] rows)
        {
            string name = "Auto_0001";
            string folder = Path.Combine(_root, name);
            Write(Path.Combine(folder, name + ".RNH"),
                new[] { "[NL-42]", "Serial Number,00456789", "", "", "[Settings]", "Type,NL-42", "Index Number,5", "Store Name,0012",
                    "Lp Data Number," + rows.Length, "Leq Data Number,0", "Lp Store Interval," + interval, "Leq Calculation Interval,Off",
                    "Measurement Start Time,2024/01/02 10:00:00", "Measurement Stop Time,2024/01/02 10:00:30",
                    "Measure Time,00:00:30", "Timer Auto Interval,Off" }
                .Concat(Percentiles("Percentile {0},{1}"))
                .Concat(new[] { "Frequency Weighting,A", "Time Weighting,F", "Ly Type,Off" }).ToArray());
            Write(Path.Combine(folder, "Auto_Lp", "NL_005_SLM_Lp _0012_0001.rnd"),
                new[] { "No.,Date,LAF,LAeq,LAFmax,LAFmin,Ly,Over,Under,Purge,Marker1,Marker2" }
                .Concat(rows.Select((r, i) => (i + 1) + "," + r)).ToArray());
            return folder;
        }

        /// <summary>NL-43 store with its Main channel on: two 100 ms Lp records and one 10 min Leq record.</summary>
        private string Nl43Store()
        {
            return Nl43MainStore("1,2024/01/02 10:00:00,00:10:00,50.0,77.8,70.0,40.0,60.0,55.0,50.0,45.0,41.0,85.0,52.0,50.5,57.0,O,");
        }

        /// <summary>NA-28 1/1 octave Auto2 store: one 10 min record; its Leq line holds Main 50.5 and the
        /// eleven bands 16 Hz..16 kHz at 30..40 dB, the other kinds one dB higher each; over.</summary>
        private string Na28Store()
        {
            string name = "NA28_0001";
            string folder = Path.Combine(_root, name);
            Write(Path.Combine(folder, name + ".RNH"),
                new[] { "[Common]", "Model,NA-28", "Index,1", "Store Name,0001", "Store Mode,Auto2", "SLM/RTA,1/1oct",
                    "Data Number,1", "File Number,1", "Start Time,2024/01/02 10:00:00",
                    "Frequency Weighting(Main),A", "Time Weighting(Main),F", "Sub,OFF",
                    "Frequency Weighting(Sub),C", "Time Weighting(Sub),F", "y,OFF" }
                .Concat(Percentiles("N{0},{1}"))
                .Concat(new[] { "Time Setting(Num),10", "Time Setting(Unit),m", "Trigger,OFF", "Time Trigger Interval,Off" }).ToArray());
            List<string> rows = new List<string> { "NA-28", "Auto2", "", "", "Start,2024/01/02 10:00:00", "Time,00:10:00" };
            for (int kind = 0; kind < 9; kind++)
            {
                rows.Add("K" + kind + ",," + (50 + kind) + ".5," + string.Join(",", Enumerable.Range(0, 11).Select(b => (30 + kind + b) + ".0")));
            }
            rows.AddRange(new[] { "Over,Over", "Under,", "Marker,,,,", "" });
            Write(Path.Combine(folder, "AU2_0000.rnd"), rows.ToArray());
            return folder;
        }

        #endregion

        #region the window's steps and what the controls show

        private static void AssertAxis(Axis axis, DateTime min, DateTime max)
        {
            Assert.Equal(min, DateTime.FromOADate(axis.Minimum), TimeSpan.FromMilliseconds(1));
            Assert.Equal(max, DateTime.FromOADate(axis.Maximum), TimeSpan.FromMilliseconds(1));
        }

        private static void Mouse(Control chart, string raise, int x)
        {
            typeof(Control).GetMethod(raise, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(MouseEventArgs) }, null)
                .Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, chart.Height / 2, 0) });
        }

        /// <summary>Presses the left button at one pixel, drags to the other and lets go.</summary>
        private static void Drag(TChart chart, int from, int to)
        {
            Mouse(chart, "OnMouseDown", from);
            Mouse(chart, "OnMouseMove", to);
            Mouse(chart, "OnMouseUp", to);
        }

        private static int Pixel(TChart chart, DateTime time)
        {
            return chart.Series[0].CalcXPosValue(time.ToOADate());
        }

        #endregion

        [Fact]
        public void GraphNLDrawsAnNl42LpStoreAndListsItsValuesAtTheCursor()
        {
            AS60ConversionProject project = Open(Nl42LpStore("100 ms",
                "2024/01/02 10:00:00.0,60.0,61.0,65.0,55.0,,O,,,1,",
                "2024/01/02 10:00:00.1,62.5,61.5,66.0,56.0,,O,,,1,",
                "2024/01/02 10:00:00.2,64.0,62.0,67.5,57.5,,,,,,"));
            GraphNL graph = Show(new GraphNL(), project, 0);
            TChart chart = Find<TChart>(graph, "tChartGraph");

            // 20 lines per cut-down level, the bars, the period line, the cursor point and the two
            // range shapes. The short span shows the full-rate level (60..): one line per item.
            Assert.Equal(93, chart.Series.Count);
            Assert.Equal(new[] { 60.0, 62.5, 64.0 }, Y(chart.Series[60]));
            Assert.Equal(new[] { 57.5 }, Y(chart.Series[63]).Skip(2));
            Assert.Equal(new[] { T0, T0.AddMilliseconds(100), T0.AddMilliseconds(200) }, X(chart.Series[60]));
            Assert.True(chart.Series[60].Visible);
            Assert.False(chart.Series[0].Visible);
            // The two over rows make one over bar, marker 1 one marker bar.
            Assert.Equal(new[] { T0 }, X(chart.Series[81]));
            Assert.Equal(new[] { T0 }, X(chart.Series[85]));
            AssertAxis(chart.Axes.Bottom, project[0].Analysis.ReviewSelectStartDate, project[0].Analysis.ReviewSelectEndDate);
            Assert.Equal(50, chart.Axes.Left.Minimum);
            Assert.Equal(70, chart.Axes.Left.Maximum);

            Assert.Equal(new[] { "日付=2024/01/02", "時刻=10:00:00.0", "LAF=60.0", "LAeq=61.0", "LAFmax=65.0", "LAFmin=55.0" },
                Rows(Find<ListView>(graph, "listViewCursor")));
            Assert.Equal(new[] { "LAF", "LAeq", "LAFmax", "LAFmin" }, Checked(Find<ListView>(graph, "listViewDisp")));
        }

        [Fact]
        public void GraphNLMarksADraggedRangeAndTellsTheWindow()
        {
            AS60ConversionProject project = Open(Nl42LpStore("1 s", Enumerable.Range(0, 30)
                .Select(i => "2024/01/02 10:00:" + i.ToString("00") + ".0," + (50 + i) + ".0,51.0,60.0,40.0,,,,,,").ToArray()));
            GraphNL graph = new GraphNL();
            List<string> events = new List<string>();
            graph.OnGraphSyncProc = (index, type, sync, nest) => events.Add(index + " " + type);
            graph.OnOverviewSelectRangeChanged = (index, start, end) => events.Add(index + " " + (start - T0).TotalSeconds.ToString("0") + ".." + (end - T0).TotalSeconds.ToString("0"));
            Show(graph, project, 0);
            TChart chart = Find<TChart>(graph, "tChartGraph");

            Drag(chart, Pixel(chart, T0.AddSeconds(5.2)), Pixel(chart, T0.AddSeconds(19.8)));
            Assert.Equal(T0.AddSeconds(5.2), graph.SelectRangeStart, TimeSpan.FromMilliseconds(100));
            Assert.Equal(T0.AddSeconds(19.8), graph.SelectRangeEnd, TimeSpan.FromMilliseconds(100));
            // The cursor follows the drag: its list shows the record it stands in (19 s).
            Assert.Equal("LAF=69.0", Rows(Find<ListView>(graph, "listViewCursor"))[2]);

            // Marking the range draws a user marker bar and tells the window, which passes it to the
            // synchronised graphs; zooming in on it tells the overview.
            Field<ToolStripMenuItem>(graph, "toolStripMenuItemCreateMarker").PerformClick();
            Assert.Equal(1, project[0].Data.InformationData.UserMarkerList.Count);
            Assert.Equal(new[] { T0.AddSeconds(5) }, X(chart.Series[86]));
            Field<ToolStripMenuItem>(graph, "toolStripMenuItemZoom").PerformClick();
            Assert.Equal(new[] { "0 MarkerOn", "0 5..20", "0 5..20" }, events);
            // The graph now shows the range, with the cursor at its start.
            Assert.Equal(graph.SelectRangeStart, project[0].Analysis.ReviewSelectStartDate);
            Assert.Equal(T0.AddSeconds(19.8), project[0].Analysis.ReviewSelectEndDate, TimeSpan.FromMilliseconds(100));
            AssertAxis(chart.Axes.Bottom, project[0].Analysis.ReviewSelectStartDate, project[0].Analysis.ReviewSelectEndDate);
            Assert.Equal(project[0].Analysis.ReviewSelectStartDate, graph.SelectRangeEnd);
        }

        [Fact]
        public void GraphNL43DrawsTheLpAndTheLeqItemOfAnNl43Store()
        {
            AS60ConversionProject project = Open(Nl43Store());
            GraphNL43 lp = Show(new GraphNL43(), project, 0);
            GraphNL43 leq = Show(new GraphNL43(), project, 1);

            // 52 lines per cut-down level, the bars and lines up to 225, and the selection (226); the
            // full-rate level starts at 156, Main's items first.
            TChart lpChart = Find<TChart>(lp, "tChartGraph");
            Assert.Equal(227, lpChart.Series.Count);
            Assert.Equal(new[] { 60.0, 62.0 }, Y(lpChart.Series[156]));
            Assert.Equal(new[] { 63.0, 64.0 }, Y(lpChart.Series[161]));
            // LApeak is not shown until it is chosen in the display list.
            Assert.False(lpChart.Series[160].Visible);
            Assert.True(lpChart.Series[161].Visible);
            Assert.Equal(new[] { T0.AddMilliseconds(100) }, X(lpChart.Series[218]));
            AssertAxis(lpChart.Axes.Bottom, project[0].Analysis.ReviewSelectStartDate, project[0].Analysis.ReviewSelectEndDate);
            Assert.Equal(new[] { "日付=2024/01/02", "時刻=10:00:00.000", "Main LAF=60.0", "Main LAeq=61.0", "Main LAFmax=65.0",
                "Main LAFmin=55.0", "#Main LApeak=80.0", "Main LAIeq=63.0" }, Rows(Find<ListView>(lp, "listViewCursor")));

            TChart leqChart = Find<TChart>(leq, "tChartGraph");
            Assert.Equal(new[] { 50.0 }, Y(leqChart.Series[156]).Take(1));
            Assert.Equal(new[] { 70.0 }, Y(leqChart.Series[158]).Take(1));
            Assert.Equal(new[] { T0 }, X(leqChart.Series[208]));
            Assert.Equal(30, leqChart.Axes.Left.Minimum);
            Assert.Equal(90, leqChart.Axes.Left.Maximum);
            Assert.Equal(new[] { "Main LAeq", "Main LAFmax", "Main L" + Percentile(0) }, Checked(Find<ListView>(leq, "listViewDisp")));
            Assert.Equal("Main LAeq=50.0", Rows(Find<ListView>(leq, "listViewCursor"))[2]);
        }

        [Fact]
        public void GraphNL43DisplayListShowsAndHidesAChannelWithItsOverBars()
        {
            AS60ConversionProject project = Open(Nl43Store());
            GraphNL43 leq = Show(new GraphNL43(), project, 1);
            TChart chart = Find<TChart>(leq, "tChartGraph");
            ListView disp = Find<ListView>(leq, "listViewDisp");

            // All shown, then nothing: no line and no over bar of Main, every cursor row marked hidden.
            CheckBox all = Find<CheckBox>(leq, "checkBoxListViewDisp");
            all.Checked = true;
            Assert.Equal(13, Checked(disp).Length);
            Assert.True(chart.Series[168].Visible);
            all.Checked = false;
            Assert.Empty(Checked(disp));
            Assert.False(chart.Series[156].Visible);
            Assert.False(chart.Series[208].Visible);
            Assert.All(Rows(Find<ListView>(leq, "listViewCursor")).Skip(2), row => Assert.StartsWith("#Main", row));

            // The Main button of the display page shows every Main item again, with Main's over bar.
            TabControl tabs = Find<TabControl>(leq, "tabControlGraphInfo");
            tabs.SelectedTab = Find<TabPage>(leq, "tabPageDisp");
            Application.DoEvents();
            Find<Button>(leq, "buttonDispMain").PerformClick();
            Assert.Equal(13, Checked(disp).Length);
            Assert.True(chart.Series[156].Visible);
            Assert.True(chart.Series[157].Visible);
            Assert.True(chart.Series[208].Visible);
        }

        [Fact]
        public void GraphOctaveDrawsAnNa28StoreAndItsBandsAtTheCursor()
        {
            AS60ConversionProject project = Open(Na28Store());
            GraphOctave graph = Show(new GraphOctave(), project, 0);
            TChart chart = Find<TChart>(graph, "tChartGraph");

            // 250 lines per cut-down level, the bars, the calculation and the selection shape; the
            // full-rate level (750..) holds the Leq of Main and the eleven bands.
            Assert.Equal(1013, chart.Series.Count);
            Assert.Equal(new[] { 50.5, 50.5 }, Y(chart.Series[750]));
            Assert.Equal(new[] { T0, T0.AddMinutes(10) }, X(chart.Series[750]));
            Assert.Equal(Enumerable.Range(30, 11).Select(v => (double)v), Enumerable.Range(751, 11).Select(i => chart.Series[i].YValues[0]));
            Assert.Equal(new[] { T0 }, X(chart.Series[1001]));
            AssertAxis(chart.Axes.Bottom, project[0].Analysis.ReviewSelectStartDate, project[0].Analysis.ReviewSelectEndDate);
            Assert.Equal(20, chart.Axes.Left.Minimum);
            Assert.Equal(70, chart.Axes.Left.Maximum);

            // The bands at the cursor: as a bar each on the cursor chart, in band order on the right
            // list, loudest first on the list below.
            Assert.Equal(Enumerable.Range(30, 11).Select(v => (double)v).Concat(new[] { 50.5 }), Y(Find<TChart>(graph, "tChartCursor").Series[0]));
            string[] right = Rows(Find<ListView>(graph, "listViewCursorRight"));
            Assert.Equal(new[] { "Main=50.5", "oct.=", "16 Hz=30.0", "31.5 Hz=31.0" }, right.Skip(2).Take(4));
            Assert.Equal("16 kHz=40.0", right.Last());
            string[] below = Rows(Find<ListView>(graph, "listViewCursor"));
            Assert.Equal(new[] { "Main=50.5", "oct.=", "16 kHz=40.0", "8 kHz=39.0" }, below.Skip(2).Take(4));
            Assert.Equal(12, Checked(Find<ListView>(graph, "listViewDisp")).Length);
        }

        [Fact]
        public void OverviewSelectsTheRangeItsEdgeIsDraggedToAndKeepsTheMinimumLength()
        {
            AS60ConversionProject project = Open(Nl42LpStore("1 s", Enumerable.Range(0, 30)
                .Select(i => "2024/01/02 10:00:" + i.ToString("00") + ".0," + (50 + i) + ".0,51.0,60.0,40.0,,,,,,").ToArray()));
            Form form = new Form { Width = 1000, Height = 300 };
            _forms.Add(form);
            OverviewOwner overview = new OverviewOwner();
            List<string> ranges = new List<string>();
            overview.OnGraphSelectRangeChanged = (index, start, end) => ranges.Add(index + " " + (start - T0).TotalSeconds.ToString("0") + ".." + (end - T0).TotalSeconds.ToString("0"));
            overview.Parent = form;
            overview.Dock = DockStyle.Fill;
            overview.AS60Project = project;
            form.Show();
            overview.GraphIndex = project.SelectGraphIndex;
            Application.DoEvents();
            TChart chart = Find<TChart>(overview, "tChartAll");

            // The whole store, its level line, and the selection box over all of it.
            Assert.Equal(Enumerable.Range(50, 30).Select(v => (double)v), Y(chart.Series[3]));
            AssertAxis(chart.Axes.Bottom, T0, T0.AddSeconds(30));
            Series box = chart.Series[4];
            Assert.Equal(new[] { T0, T0.AddSeconds(30) }, X(box));

            // The right edge dragged to 20 s selects 0..20 s: the box, the pickers and the window follow.
            Drag(chart, Pixel(chart, T0.AddSeconds(30)) - 1, Pixel(chart, T0.AddSeconds(20)));
            Assert.Equal(T0.AddSeconds(20), project[0].Analysis.ReviewSelectEndDate, TimeSpan.FromMilliseconds(100));
            Assert.Equal(T0.AddSeconds(20), X(box)[1], TimeSpan.FromMilliseconds(100));
            Assert.Equal(project[0].Analysis.ReviewSelectEndDate, Find<DateTimePicker>(overview, "dateTimePickerSelectEnd").Value, TimeSpan.FromSeconds(1));

            // Dragged to 0.4 s, the selection keeps its minimum length, one sampling cycle (1 s).
            Drag(chart, Pixel(chart, project[0].Analysis.ReviewSelectEndDate) - 1, Pixel(chart, T0.AddMilliseconds(400)));
            Assert.Equal(T0.AddSeconds(1), project[0].Analysis.ReviewSelectEndDate);
            Assert.Equal(new[] { "0 0..20", "0 0..1" }, ranges);
        }

        [Fact]
        public void OverviewIgnoresAPressBeforeItShowsAGraph()
        {
            Form form = new Form { Width = 1000, Height = 300 };
            _forms.Add(form);
            OverviewOwner overview = new OverviewOwner();
            List<string> ranges = new List<string>();
            overview.OnGraphSelectRangeChanged = (index, start, end) => ranges.Add(index.ToString());
            overview.Parent = form;
            overview.Dock = DockStyle.Fill;
            form.Show();
            Application.DoEvents();

            // No project and no graph index yet: a click on the empty chart selects nothing.
            TChart chart = Find<TChart>(overview, "tChartAll");
            Mouse(chart, "OnMouseDown", chart.Width / 2);
            Mouse(chart, "OnMouseUp", chart.Width / 2);
            Assert.Empty(ranges);
        }
    }
}
