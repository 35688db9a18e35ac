/*
 * Builds small NX-43RT, VM-55, VM-57, VX-55RT and VX-57RT stores on disk from generated text lines
 * and opens each one. It then shows the graph control for item 0 (Lp or Lv) or item 1 (Leq) and
 * checks, by series index and list row, what the charts and lists hold. The builders derive values
 * from the record number, axis and band, so each expected number can be traced back to its cell.
 * For the difference windows, Keep collects the two cursor points a graph hands over, and
 * TwoPoints places them at two records. ThroughCursorPointWindow then opens the cursor-point
 * window, whose difference button makes the form under test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.Analysis;
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart;
using Xunit;

namespace AS60.Tests
{
    /// <summary>
    /// The graph controls of the real-time analysers and vibration meters (NX-43RT, VM-55, VM-57,
    /// VX-55RT, VX-57RT) and their difference windows, each made as the analysis window makes it for a
    /// store opened through AS60ConversionProject.Add: what their charts and lists hold. They share
    /// the collection of GraphControlTests, so no two run at once.
    /// </summary>
    [Collection("GraphControls")]
    public class AnalyserAndVibrationGraphTests : TestStores
    {
        /// <summary>
        /// The start of every measurement. The NX-43RT store writes its times as text equal to T0
        /// plus offsets, and the vibration stores derive theirs from T0, so expected X values can
        /// be compared as exact DateTimes.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2024, 1, 2, 10, 0, 0);

        public AnalyserAndVibrationGraphTests() : base("as60graphav_")
        {
        }

        /// <summary>NX-43RT levels are fixed-width: " 45.3".</summary>
        private static string Db(double v) { return v.ToString("0.0", CultureInfo.InvariantCulture).PadLeft(5); }

        /// <summary>NX-43RT octave store, Main channel only: three 100 ms Lp records and two 1 s Leq blocks.</summary>
        private string Nx43rtStore()
        {
            // Eleven 1/1-octave bands, from 16 Hz to 16 kHz as the list rows below show. Each Lp
            // row carries 1 + bands values, the first being the partial overall. Each of the first
            // ten Leq rows carries 2 + bands values.
            const int bands = 11;
            string store = Path.Combine(_root, "Auto_0001");
            // Control file: Main channel only, octave mode, 100 ms Lp and 1 s Leq intervals. Its
            // three Lp and two Leq record counts agree with the rows written below.
            Write(Path.Combine(store, "Auto_0001.RNH"), new[] {
                "[NX-43RT]", "Type,NX-43RT", "Serial Number,00654321", "Index Number,2", "Store Name,0001",
                "Lp Data Number,3", "Leq Data Number,2", "Lp Store Interval,100 ms", "Leq Calculation Interval,1 s",
                "Moving Leq Interval,Off", "Octave Mode,Octave", "Additional Band,Off",
                "Main Channel,On", "Sub Channel1,Off", "Sub Channel2,Off", "Sub Channel3,Off",
                "Frequency Weighting (Main),A", "Frequency Weighting (Sub1),C", "Frequency Weighting (Sub2),C", "Frequency Weighting (Sub3),C",
                "Time Weighting (Main),F", "Time Weighting (Sub1),F", "Time Weighting (Sub2),F", "Time Weighting (Sub3),F",
                "Frequency Weighting (Band),Z", "Time Weighting (Band),F", "Time Weighting (Band2),S",
                "Display Partial Over All,Off", "Lmax Type,Time" }
                .Concat(Enumerable.Range(0, 5).Select(i => "Percentile " + (i + 1) + "," + Percentile(i)))
                .Concat(new[] { "Measurement Start Time,2024/01/02 10:00:00", "Measurement Stop Time,2024/01/02 10:00:02",
                "Total Measurement Time,00:00:02", "Timer Auto Interval,Off" }));
            // Per record r (0..2): number and time r tenths of a second after T0, Main's six
            // levels 50+r..55+r, and the over flag (Over only at r = 1). Then the partial overall
            // 40+r, the bands 40.5+r..45.5+r in 0.5 steps, and the marker column holding 1 only at
            // r = 2.
            List<string> lp = new List<string> { "No.,Time" };
            for (int r = 0; r < 3; r++)
            {
                lp.Add(r + ",2024/01/02 10:00:00." + r + "," + string.Join(",", Enumerable.Range(0, 6).Select(c => Db(50 + r + c)))
                       + "," + (r == 1 ? "Over" : "-") + ",-," + string.Join(",", Enumerable.Range(0, 1 + bands).Select(c => Db(40 + r + c * 0.5)))
                       + ",-," + (r == 2 ? "1" : "-") + ",-,-,-");
            }
            Write(Path.Combine(store, "Auto_Lp_01", "NL_0002_OCT_Lp _0001_0001.rnd"), lp);
            // Two blocks one second apart (b = 0, 1), each with rows L0..L12. Rows L0..L9 hold 13
            // values of 60+b+r+0.1c, and the last three rows one value. Only block 1's Over line
            // reads Over.
            List<string> leq = new List<string>();
            for (int b = 0; b < 2; b++)
            {
                leq.AddRange(new[] { "[Report Of Measurement Data]", "Start Time,2024/01/02 10:00:0" + b, "Measurement Time,00:00:01", "[DATA]" });
                for (int r = 0; r < 13; r++)
                {
                    leq.Add("L" + r + "," + string.Join(",", Enumerable.Range(0, r < 10 ? 2 + bands : 1).Select(c => Db(60 + b + r + c * 0.1))));
                }
                leq.AddRange(new[] { "Over," + (b == 1 ? "Over" : "-") + ",-", "Under,-", "" });
            }
            Write(Path.Combine(store, "Auto_Leq", "NL_0002_OCT_Leq_0001_0001.rnd"), leq);
            return store;
        }

        #region vibration stores (the formats VibrationConverterTests spells out)

        /// <summary>Control file of the VM-55/57 and VX-55RT/57RT stores.</summary>
        private static List<string> VmControl(string tag, string channel, string lv, int lvCount, int leqCount, params string[] extra)
        {
            // Common lines: channel setting, five percentiles, the given Lv interval, a 10 min Leq
            // interval, a 20 min run from T0 and the record counts. The extra lines go last, which
            // is how VM-57 and the VX models add a dB standard, octave mode or weighting.
            List<string> l = new List<string> { tag, "Serial Number,00123", "", "", "Data Content Table",
                "Index Number,5", "Store Name,0001", "Measure Channel Setting," + channel }
                .Concat(Enumerable.Range(0, 5).Select(i => "Percentile " + (i + 1) + "," + Percentile(i)))
                .Concat(new[] { "Lv Store Interval," + lv, "Leq Calculation Interval,10m", "Timer Auto Interval,Off",
                "Measurement Start Time," + Time(T0), "Measurement Stop Time," + Time(T0.AddMinutes(20)),
                "Lv Data Number," + lvCount, "Leq Data Number," + leqCount, "Measure Time,00:20:00" }).ToList();
            l.AddRange(extra);
            return l;
        }

        /// <summary>Lv row of VM-55 (34 columns) or VM-57 (36): 10 columns per axis from column 2, x + 8 kinds.</summary>
        private static string VmLpRow(int n, int no, float x, int markerCol, string marker)
        {
            // Row gets the column count and this selector. Column 0 is the sample number, column 1
            // its time (100 ms per sample after T0, one decimal), and markerCol holds the marker
            // text.
            return Row(n, i =>
            {
                if (i == 0) return no.ToString();
                if (i == 1) return T0.AddMilliseconds(100 * (no - 1)).ToString("yyyy/MM/dd HH:mm:ss.f");
                if (i == markerCol) return marker;
                // Axes 0..2 (X, Y, Z) take columns 2-11, 12-21 and 22-31. The first eight of each
                // ten hold x - 10·axis + k, and the last two, plus anything past column 31, get
                // null. For x = 60: X gives 60..67, Y 50..57, Z 40..47.
                int axis = (i - 2) / 10, k = (i - 2) % 10;
                return i >= 2 && i < 32 && k < 8 ? Num(x - 10 * axis + k) : null;
            });
        }

        /// <summary>VM-55 (XYZ, a direction line in its files) or VM-57 (its dB standard): three Lv samples, one Leq record.</summary>
        private string VmStore(string model, string folder, string prefix, int columns, int markerCol)
        {
            // VM-55 files open with a Store Name and a Direction line, VM-57 files with Store Name
            // only. Only VM-57's control file carries a dB standard.
            bool vm55 = model == "VM-55";
            string store = Path.Combine(_root, folder);
            Write(Path.Combine(store, folder + ".RNH"), vm55 ? VmControl("[VM-55]", "XYZ", "100ms", 3, 1) : VmControl("[VM-57]", "XYZ", "100ms", 3, 1, "dB Standard,0.01m/s2"));
            string[] head = vm55 ? new[] { "Store Name,0001", "Direction" } : new[] { "Store Name,0001" };
            // Three samples at x = 60, 61 and 62. The marker column holds 1 for the first two and
            // is empty for the third. The Leq file holds one row for T0 built from 70.
            Write(Path.Combine(store, "Auto_Lv", prefix + "_VLM_Lv _0001_0001.rnd"), head.Concat(new[] {
                VmLpRow(columns, 1, 60.0f, markerCol, "1"), VmLpRow(columns, 2, 61.0f, markerCol, "1"), VmLpRow(columns, 3, 62.0f, markerCol, "") }));
            Write(Path.Combine(store, "Auto_Leq", prefix + "_VLM_Leq_0001_0001.rnd"), head.Concat(new[] { VmLeqRow(T0, 70.0f) }));
            return store;
        }

        /// <summary>VX-55RT (a direction line and a store name in its files) or VX-57RT: two Lv samples, one Leq block.</summary>
        private string VxStore(string model, string folder, string prefix, int columns, params string[] extra)
        {
            // Two samples at x = 60 and 61, 100 ms apart. The VX-55RT Leq block opens with a store
            // name and ends its header with a Title line, while VX-57RT's has neither and a blank
            // line instead. The X_Over line after VxLeqRows gives the one over mark the VX-57RT
            // test finds.
            bool vx55 = model == "VX-55RT";
            string store = Path.Combine(_root, folder);
            Write(Path.Combine(store, folder + ".RNH"), VmControl("[" + model + "]", "XYZ", "100ms", 2, 1, extra));
            Write(Path.Combine(store, "Auto_Lv", prefix + "_OCT_Lv _0001_0001.rnd"), (vx55 ? new[] { "Store Name,0001", "Direction" } : new[] { "Store Name,0001" })
                .Concat(new[] { VxLpRow(columns, T0, 60.0f), VxLpRow(columns, T0.AddMilliseconds(100), 61.0f) }));
            List<string> leq = vx55 ? new List<string> { "Store Name,0001", "1", "Start Time," + Time(T0), "Measurement Time,00:10:00", "Title,X_Lv" }
                : new List<string> { "1", "Start Time," + Time(T0), "Measurement Time,00:10:00", "" };
            leq.AddRange(VxLeqRows(70.0f));
            leq.AddRange(new[] { "X_Over,O", "" });
            Write(Path.Combine(store, "Auto_Leq", prefix + "_OCT_Leq_0001_0001.rnd"), leq);
            return store;
        }

        #endregion

        /// <summary>As the window keeps the cursor points a graph hands it (DoSetCursorPoint).</summary>
        private static SetCursorPoint Keep(CursorPointInfo[] points)
        {
            // Writes into the slot named by pointIndex, so the two menu clicks in TwoPoints fill
            // points[0] and points[1]. The Octave test reads points[1].StartDate to prove the
            // second click landed at the cursor time.
            return (graphIndex, pointIndex, start, end, item) =>
            {
                points[pointIndex].GraphIndex = graphIndex;
                points[pointIndex].Enabled = true;
                points[pointIndex].StartDate = start;
                points[pointIndex].EndDate = end;
                points[pointIndex].PointData.CopyTo(item);
            };
        }

        /// <summary>The graph's two cursor-point menu items: the first at its first record, the second at the given time.</summary>
        private static void TwoPoints(GraphBase graph, DateTime second)
        {
            // The first click takes the cursor where Show left it, at the first record as the
            // expected values show. DoEvents runs pending window messages between SetCursor and
            // the second click.
            Field<ToolStripMenuItem>(graph, "toolStripMenuItemCursorPoint1Cursor").PerformClick();
            graph.SetCursor(second);
            Application.DoEvents();
            Field<ToolStripMenuItem>(graph, "toolStripMenuItemCursorPoint2Cursor").PerformClick();
        }

        /// <summary>
        /// As the window opens a difference window: the cursor-point window shows the two points
        /// (as on its activation) and its difference button has the window make, fill and show it.
        /// </summary>
        private T ThroughCursorPointWindow<T>(AS60ConversionProject project, CursorPointInfo[] points, Func<T> make) where T : Form
        {
            // The handler is set before the click, so the form that make builds is caught in diff.
            // SetFormCursorInfo follows ShowForm, as on activation. A null diff means the button
            // never reached the handler.
            T diff = null;
            FormCursorPoint window = new FormCursorPoint();
            window.AS60Project = project;
            window.SetCursorPointInfo(points);
            window.OnShowDiffForm = () => diff = ShowForm(make());
            ShowForm(window);
            window.SetFormCursorInfo();
            Find<Button>(window, "buttonDiff").PerformClick();
            Assert.NotNull(diff);
            return diff;
        }

        private static double[] Each(double value, int count)
        {
            return Enumerable.Repeat(value, count).ToArray();
        }

        [Fact]
        public void GraphNX43RTDrawsTheLpAndLeqItemsOfAnNx43rtStore()
        {
            AS60ConversionProject project = Open(Nx43rtStore());
            GraphNX43RT lp = Show(new GraphNX43RT(), project, 0);
            TChart chart = Find<TChart>(lp, "tChartGraph");

            // 942 lines per cut-down level, then the bars, lines and shapes; the full-rate level
            // (2826..) holds Main's six items, then P.O.A and the eleven bands.
            Assert.Equal(3788, chart.Series.Count);
            Assert.Equal(new[] { 50.0, 51, 52 }, Y(chart.Series[2826]));
            Assert.Equal(new[] { 55.0, 56, 57 }, Y(chart.Series[2831]));
            Assert.Equal(new[] { 45.5, 46.5, 47.5 }, Y(chart.Series[2843]));
            Assert.True(chart.Series[2826].Visible);
            Assert.False(chart.Series[0].Visible);
            // Main's over record (100 ms) on the first over bar, marker 1 (200 ms) on its bar.
            Assert.Equal(new[] { T0.AddMilliseconds(100) }, X(chart.Series[3768]));
            Assert.Equal(new[] { T0.AddMilliseconds(200) }, X(chart.Series[3780]));

            // At the cursor: the eleven bands and Main as bars, Main then the bands loudest first below.
            Assert.Equal(Enumerable.Range(0, 11).Select(b => 40.5 + b * 0.5).Concat(new[] { 50.0 }), Y(Find<TChart>(lp, "tChartCursor").Series[0]));
            // These rows come from record 0: 16 kHz is band c = 11 (40 + 5.5) and 8 kHz is band c
            // = 10 (45.0). The list runs from the highest band down.
            Assert.Equal(new[] { "日付=2024/01/02", "時刻=10:00:00.000", "Main=50.0", "RT1 oct.=", "RT1 16 kHz=45.5", "RT1 8 kHz=45.0" },
                Rows(Find<ListView>(lp, "listViewCursor")).Take(6));
            Assert.Equal(new[] { "Main LAF=", "Main LAeq=" }, Rows(Find<ListView>(lp, "listViewDisp")).Take(2));

            // The Leq item: Main's Leq of each block, Main's over bar at the second block; hiding
            // every row of the display list hides it with the over bar, showing them all shows both.
            GraphNX43RT leq = Show(new GraphNX43RT(), project, 1);
            chart = Find<TChart>(leq, "tChartGraph");
            // 60 and 61 are L0's first value, 60 + b, of blocks 0 and 1.
            Assert.Equal(new[] { 60.0, 61 }, Y(chart.Series[2826]).Take(2));
            // Only block 1's Over line says Over, so the one over bar sits at its start, T0 + 1 s.
            Assert.Equal(new[] { T0.AddSeconds(1) }, X(chart.Series[3768]));
            Assert.Equal("Main=60.0", Rows(Find<ListView>(leq, "listViewCursor"))[2]);
            CheckBox all = Find<CheckBox>(leq, "checkBoxListViewDisp");
            Assert.True(all.Checked);
            all.Checked = false;
            Assert.False(chart.Series[2826].Visible);
            Assert.False(chart.Series[3768].Visible);
            all.Checked = true;
            Assert.True(chart.Series[2826].Visible);
            Assert.True(chart.Series[3768].Visible);
        }

        [Fact]
        public void GraphNX43RTCursorBarsKeepTheBandWidthAndGiveMainItsOwn()
        {
            GraphNX43RT lp = Show(new GraphNX43RT(), Open(Nx43rtStore()), 0);

            // The eleven 1/1-octave bands are 3 wide, Main added after them 1.
            BarSize bars = (BarSize)Find<TChart>(lp, "tChartCursor").Series[0];
            // BarSize gives each added point a width of 1, so the width of 3 on the band bars is
            // set by the graph.
            Assert.Equal(Each(3, 11).Concat(new[] { 1.0 }), Enumerable.Range(0, bars.Count).Select(i => bars.SizeValues[i]));
        }

        [Fact]
        public void GraphVM55DrawsTheLvAndLeqItemsOfAVm55Store()
        {
            AS60ConversionProject project = Open(VmStore("VM-55", "Auto_0001", "VM_005", 34, 32));
            GraphVM55 lv = Show(new GraphVM55(), project, 0);
            TChart chart = Find<TChart>(lv, "tChartGraph");

            // 54 lines per cut-down level; the full-rate level (162..) holds X, Y and Z with nine
            // kinds each, then the same for Lva.
            Assert.Equal(234, chart.Series.Count);
            Assert.Equal(new[] { 60.0, 61, 62 }, Y(chart.Series[162]));
            Assert.Equal(new[] { 40.0, 41, 42 }, Y(chart.Series[180]));
            Assert.Equal(new[] { 64.0, 65, 66 }, Y(chart.Series[189]));
            Assert.True(chart.Series[162].Visible);
            // X's first kind starts visible, its second hidden.
            Assert.False(chart.Series[163].Visible);
            // Marker 1 on the first two samples.
            Assert.Equal(new[] { T0 }, X(chart.Series[225]));
            // VM-55 shows the time with one decimal, VM-57 below with three. These rows are X's
            // columns k = 0, 1, 2 of sample 1.
            Assert.Equal(new[] { "日付=2024/01/02", "時刻=10:00:00.0", "X Lv=60.0", "#X Lveq=61.0", "#X Lvmax=62.0" },
                Rows(Find<ListView>(lv, "listViewCursor")).Take(5));

            GraphVM55 leq = Show(new GraphVM55(), project, 1);
            chart = Find<TChart>(leq, "tChartGraph");
            // The one Leq row is drawn as a step of two equal points: X at 70 and Z at 70 - 20 =
            // 50.
            Assert.Equal(new[] { 70.0, 70 }, Y(chart.Series[162]));
            Assert.Equal(new[] { 50.0, 50 }, Y(chart.Series[180]));
            Assert.Equal(new[] { "X Lveq=70.0", "X Lvmax=71.0", "#X Lvmin=72.0" }, Rows(Find<ListView>(leq, "listViewCursor")).Skip(2).Take(3));
        }

        [Fact]
        public void GraphVM57DrawsTheLvAndLeqItemsOfAVm57Store()
        {
            AS60ConversionProject project = Open(VmStore("VM-57", "Auto_0002", "VM_0005", 36, 35));
            GraphVM57 lv = Show(new GraphVM57(), project, 0);
            TChart chart = Find<TChart>(lv, "tChartGraph");

            // The layout is that of VM-55 (234 series, full rate from 162), so Y's first kind at
            // 171 is x - 10 = 50..52. Only the row width, the marker column (35) and the header
            // lines differ.
            Assert.Equal(234, chart.Series.Count);
            Assert.Equal(new[] { 60.0, 61, 62 }, Y(chart.Series[162]));
            Assert.Equal(new[] { 50.0, 51, 52 }, Y(chart.Series[171]));
            Assert.True(chart.Series[162].Visible);
            Assert.Equal(new[] { "時刻=10:00:00.000", "X Lv=60.0", "#X Lveq=61.0" }, Rows(Find<ListView>(lv, "listViewCursor")).Skip(1).Take(3));

            GraphVM57 leq = Show(new GraphVM57(), project, 1);
            chart = Find<TChart>(leq, "tChartGraph");
            Assert.Equal(new[] { 70.0, 70 }, Y(chart.Series[162]));
            Assert.Equal(new[] { "X Lveq=70.0", "X Lvmax=71.0" }, Rows(Find<ListView>(leq, "listViewCursor")).Skip(2).Take(2));
        }

        [Fact]
        public void GraphVX55RTDrawsTheLevelsAndBandsOfAVx55rtStore()
        {
            AS60ConversionProject project = Open(VxStore("VX-55RT", "Auto_0003", "VM_005", 103, "Octave Mode,1/3 Oct", "Frequency Weighting,Lv"));
            GraphVX55RT lv = Show(new GraphVX55RT(), project, 0);
            TChart chart = Find<TChart>(lv, "tChartGraph");

            // 75 lines per cut-down level; the full-rate level (225..) holds the Lv of X, Y and Z,
            // their Lva, then the bands of each axis.
            Assert.Equal(318, chart.Series.Count);
            Assert.Equal(new[] { 60.0, 61 }, Y(chart.Series[225]));
            Assert.Equal(new[] { 40.0, 41 }, Y(chart.Series[227]));
            Assert.Equal(new[] { 64.0, 65 }, Y(chart.Series[231]));
            Assert.True(chart.Series[225].Visible);
            Assert.False(chart.Series[231].Visible);

            // At the cursor: the levels as bars, each axis's bands as a line, the list by axis.
            Assert.Equal(new[] { 62.0, 52, 42, 60, 50, 40 }, Y(Find<TChart>(lv, "tChartCursor").Series[0]));
            TChart bands = Find<TChart>(lv, "tChartCursorOct");
            Assert.Equal(Enumerable.Range(0, 20).Select(b => 64 + b * 0.5), Y(bands.Series[1]));
            Assert.Equal(Enumerable.Range(0, 20).Select(b => 44 + b * 0.5), Y(bands.Series[3]));
            Assert.Equal(new[] { "X Lv=60.0", "Y Lv=50.0", "Z Lv=40.0", "X Lva=62.0" }, Rows(Find<ListView>(lv, "listViewCursor")).Skip(2).Take(4));
            // Row 10 is X's top band, b = 19: 64 + 9.5 = 73.5.
            Assert.Equal("X 80 Hz=73.5", Rows(Find<ListView>(lv, "listViewCursor"))[10]);

            GraphVX55RT leq = Show(new GraphVX55RT(), project, 1);
            Assert.Equal(new[] { 74.0, 74 }, Y(Find<TChart>(leq, "tChartGraph").Series[225]));
            // Each line's last step ends at its own last value.
            Assert.Equal(new[] { 64.0, 64 }, Y(Find<TChart>(leq, "tChartGraph").Series[226]));
            Assert.Equal("X Lv=74.0", Rows(Find<ListView>(leq, "listViewCursor"))[2]);
        }

        [Fact]
        public void GraphVX57RTDrawsTheLevelsAndBandsOfAVx57rtStore()
        {
            // No Direction or Title line, a dB standard in the control file and a differently
            // named band weighting key. The chart layout is still VX-55RT's (318 series, full rate
            // from 225).
            AS60ConversionProject project = Open(VxStore("VX-57RT", "Auto_0004", "VM_0005", 105, "dB Standard,0.01m/s2", "Frequency Weighting (Band),Lv"));
            GraphVX57RT lv = Show(new GraphVX57RT(), project, 0);
            TChart chart = Find<TChart>(lv, "tChartGraph");

            Assert.Equal(318, chart.Series.Count);
            Assert.Equal(new[] { 60.0, 61 }, Y(chart.Series[225]));
            Assert.Equal(new[] { 50.0, 51 }, Y(chart.Series[226]));
            Assert.Equal(new[] { 62.0, 52, 42, 60, 50, 40 }, Y(Find<TChart>(lv, "tChartCursor").Series[0]));
            Assert.Equal(Enumerable.Range(0, 20).Select(b => 54 + b * 0.5), Y(Find<TChart>(lv, "tChartCursorOct").Series[2]));
            Assert.Equal(new[] { "X Lv=60.0", "Y Lv=50.0" }, Rows(Find<ListView>(lv, "listViewCursor")).Skip(2).Take(2));

            // The Leq item is drawn by the VX-55RT Leq processor: X's Leq at 10 min steps.
            GraphVX57RT leq = Show(new GraphVX57RT(), project, 1);
            Assert.Equal(74.0, Y(Find<TChart>(leq, "tChartGraph").Series[225])[0]);
            // Series 303, the fourth mark series, gets the block's X_Over line as one entry at T0.
            Assert.Equal(new[] { T0 }, X(Find<TChart>(leq, "tChartGraph").Series[303]));
            Assert.Equal("X Lv=74.0", Rows(Find<ListView>(leq, "listViewCursor"))[2]);
        }

        [Fact]
        public void FormOctaveDiffShowsTwoCursorPointsOfAnNx43rtStoreAndTheirDifference()
        {
            // Point 1 is record 0 at T0 and point 2 record 2 at T0 + 200 ms. Every value therefore
            // differs by 2 (50 - 52, 40.5 - 42.5).
            AS60ConversionProject project = Open(Nx43rtStore());
            CursorPointInfo[] points = { new CursorPointInfo(), new CursorPointInfo() };
            GraphNX43RT graph = new GraphNX43RT();
            graph.OnSetCursorPoint = Keep(points);
            Show(graph, project, 0);
            TwoPoints(graph, T0.AddMilliseconds(200));
            Assert.Equal(T0.AddMilliseconds(200), points[1].StartDate);
            FormOctaveDiff form = ThroughCursorPointWindow(project, points, () =>
            {
                FormOctaveDiff f = new FormOctaveDiff();
                f.AS60Project = project;
                f.SetCursorPointInfo(points);
                f.SetFormDiffInfo();
                return f;
            });

            // Overlaid: the bands and Main of each point; the lists of both points.
            TChart over = Find<TChart>(form, "tChartOverWrite");
            // Series 0 and 1 are point 1's bands and Main, and 2 and 3 are point 2's.
            Assert.Equal(Enumerable.Range(0, 11).Select(b => 40.5 + b * 0.5), Y(over.Series[0]));
            Assert.Equal(new[] { 50.0 }, Y(over.Series[1]));
            Assert.Equal(Enumerable.Range(0, 11).Select(b => 42.5 + b * 0.5), Y(over.Series[2]));
            Assert.Equal(new[] { 52.0 }, Y(over.Series[3]));
            Assert.Equal(new[] { "時刻=10:00:00.000", "Main=50.0" }, Rows(Find<ListView>(form, "listViewCursorPoint1")).Skip(2).Take(2));
            Assert.Equal(new[] { "時刻=10:00:00.200", "Main=52.0" }, Rows(Find<ListView>(form, "listViewCursorPoint2")).Skip(2).Take(2));
            Assert.Equal("Leq", Find<ComboBox>(form, "comboBoxTLCalc").Text);

            // Difference: point 1 less point 2 for Main and each band.
            Assert.Equal(Each(-2, 12), Y(Find<TChart>(form, "tChartDiff").Series[0]));
            // The difference list starts with Main. After the RT1 oct. row at 7 it runs the bands
            // upward from 16 Hz, unlike the cursor list, which starts at 16 kHz.
            string[] diff = Rows(Find<ListView>(form, "listViewDiff"));
            Assert.Equal(new[] { "RT1 oct.=", "RT1 16 Hz=-2.0" }, diff.Skip(7).Take(2));
            Assert.Equal("Main=-2.0", diff[0]);
        }

        [Fact]
        public void FormVX55RTDiffShowsTwoCursorPointsOfAVx55rtStoreAndTheirDifference()
        {
            // The points are samples 1 and 2 (x = 60 and 61), so every level and band differs by
            // -1.
            AS60ConversionProject project = Open(VxStore("VX-55RT", "Auto_0003", "VM_005", 103, "Octave Mode,1/3 Oct", "Frequency Weighting,Lv"));
            CursorPointInfo[] points = { new CursorPointInfo(), new CursorPointInfo() };
            GraphVX55RT graph = new GraphVX55RT();
            graph.OnSetCursorPoint = Keep(points);
            Show(graph, project, 0);
            TwoPoints(graph, T0.AddMilliseconds(100));
            FormVX55RTDiff form = ThroughCursorPointWindow(project, points, () =>
            {
                FormVX55RTDiff f = new FormVX55RTDiff();
                f.AS60Project = project;
                f.SetCursorPointInfo(points);
                f.SetFormDiffInfo();
                return f;
            });

            TChart levels = Find<TChart>(form, "tChartOverWriteLvLva");
            // Series 0 is point 1 in cursor-chart order (Lva, then Lv), and series 1 is point 2,
            // one higher. The six band series are X, Y, Z of point 1, then of point 2, so 3 is
            // point 2's X from 65.
            Assert.Equal(new[] { 62.0, 52, 42, 60, 50, 40 }, Y(levels.Series[0]));
            Assert.Equal(new[] { 63.0, 53, 43, 61, 51, 41 }, Y(levels.Series[1]));
            TChart bands = Find<TChart>(form, "tChartOverWriteBand");
            Assert.Equal(6, bands.Series.Count);
            Assert.Equal(Enumerable.Range(0, 20).Select(b => 65 + b * 0.5), Y(bands.Series[3]));
            // The channel box joins the axes of the XYZ channel setting with commas.
            Assert.Equal("X,Y,Z", Find<TextBox>(form, "textBoxCh").Text);
            Assert.Equal("X Lv=61.0", Rows(Find<ListView>(form, "listViewCursorPoint2"))[3]);

            Assert.Equal(Each(-1, 6), Y(Find<TChart>(form, "tChartDiffLvLva").Series[0]));
            Assert.Equal(Each(-1, 20), Y(Find<TChart>(form, "tChartDiffBand").Series[1]));
            Assert.Equal(new[] { "X Lv=-1.0", "Y Lv=-1.0" }, Rows(Find<ListView>(form, "listViewDiff")).Take(2));
        }

        [Fact]
        public void FormVX57RTDiffShowsTwoCursorPointsOfAVx57rtStoreAndTheirDifference()
        {
            AS60ConversionProject project = Open(VxStore("VX-57RT", "Auto_0004", "VM_0005", 105, "dB Standard,0.01m/s2", "Frequency Weighting (Band),Lv"));
            CursorPointInfo[] points = { new CursorPointInfo(), new CursorPointInfo() };
            GraphVX57RT graph = new GraphVX57RT();
            graph.OnSetCursorPoint = Keep(points);
            Show(graph, project, 0);
            TwoPoints(graph, T0.AddMilliseconds(100));
            FormVX57RTDiff form = ThroughCursorPointWindow(project, points, () =>
            {
                FormVX57RTDiff f = new FormVX57RTDiff();
                f.AS60Project = project;
                f.SetCursorPointInfo(points);
                f.SetFormDiffInfo();
                return f;
            });

            // Band series 1 is point 1's Y (54..63.5). The difference list's third row is Z's Lv.
            Assert.Equal(new[] { 63.0, 53, 43, 61, 51, 41 }, Y(Find<TChart>(form, "tChartOverWriteLvLva").Series[1]));
            Assert.Equal(Enumerable.Range(0, 20).Select(b => 54 + b * 0.5), Y(Find<TChart>(form, "tChartOverWriteBand").Series[1]));
            Assert.Equal("X Lv=60.0", Rows(Find<ListView>(form, "listViewCursorPoint1"))[3]);
            Assert.Equal(Each(-1, 6), Y(Find<TChart>(form, "tChartDiffLvLva").Series[0]));
            Assert.Equal(Each(-1, 20), Y(Find<TChart>(form, "tChartDiffBand").Series[3]));
            Assert.Equal("Z Lv=-1.0", Rows(Find<ListView>(form, "listViewDiff"))[2]);
        }
    }
}
