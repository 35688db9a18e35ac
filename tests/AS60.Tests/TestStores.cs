using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60;
using Drameza.ELVERIX.AS60.Analysis;
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart.Styles;

namespace AS60.Tests
{
    /// <summary>
    /// What the test classes share: a temporary root folder of each test's own with the stores
    /// written in it, the projects opened on them and the forms shown, all cleaned up after the
    /// test; and the readers of the charts, lists and private fields the window tests look at.
    /// </summary>
    public abstract class TestStores : IDisposable
    {
        protected readonly string _root;
        protected readonly List<AS60ConversionProject> _projects = new List<AS60ConversionProject>();
        protected readonly List<Form> _forms = new List<Form>();

        /// <summary>The root folder is made in the temporary folder under the prefix and a new Guid.</summary>
        protected TestStores(string prefix)
        {
            _root = Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_root);
        }

        public virtual void Dispose()
        {
            foreach (Form form in _forms)
            {
                form.Dispose();
            }
            foreach (AS60ConversionProject project in _projects)
            {
                project.Cleanup();
            }
            try { Directory.Delete(_root, true); } catch { }
        }

        #region stores

        protected string Folder(string name)
        {
            string folder = Path.Combine(_root, name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>The lines, each ended with CRLF, in UTF-8 without a BOM; the folder is made.</summary>
        protected static void Write(string path, IEnumerable<string> lines)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n", new UTF8Encoding(false));
        }

        protected static void Write(string path, params string[] lines)
        {
            Write(path, (IEnumerable<string>)lines);
        }

        /// <summary>The percentiles the suite is set to, so that a store raises no LN warning.</summary>
        protected static string Percentile(int i)
        {
            return AS60Config.Instance().CommonConfig.LN[i].ToString(CultureInfo.InvariantCulture);
        }

        protected static string Time(DateTime t) { return t.ToString("yyyy/MM/dd HH:mm:ss"); }
        protected static string Num(float v) { return v.ToString("0.0", CultureInfo.InvariantCulture); }

        /// <summary>A row of n fields: field i holds f(i), or "" where f gives null.</summary>
        protected static string Row(int n, Func<int, string> f)
        {
            return string.Join(",", Enumerable.Range(0, n).Select(i => f(i) ?? ""));
        }

        /// <summary>The store opened as the analysis window (or the given program) opens it; cleaned up after the test.</summary>
        protected AS60ConversionProject Open(string path, ApplicationType application = ApplicationType.Analysis)
        {
            AS60ConversionProject project = new AS60ConversionProject(application);
            _projects.Add(project);
            project.Add(path);
            return project;
        }

        /// <summary>NL-2x viewer store from start to stop: the header file named after its folder, data in "ABC_0000.rnd".</summary>
        protected string Nl20Store(string name, DateTime start, DateTime stop, IEnumerable<string> rows)
        {
            string folder = Folder(name);
            Write(Path.Combine(folder, name + ".RNH"),
                "File name," + name, "File number,1", "Data number," + rows.Count(),
                "Frequency-weight,A", "Time-weight,F",
                "Time setting,10min",
                "Start Time," + Time(start), "Stop Time," + Time(stop),
                "Lx1,L" + Percentile(0), "Lx2,L" + Percentile(1), "Lx3,L" + Percentile(2),
                "Lx4,L" + Percentile(3), "Lx5,L" + Percentile(4), "Ly,*");
            Write(Path.Combine(folder, name.Substring(0, 3) + "_0000.rnd"),
                new[] { "No.,Date,Time,Leq,SEL,Max,Min,Lx1,Lx2,Lx3,Lx4,Lx5,Ly,Over,Under,Pause" }.Concat(rows));
            return folder;
        }

        /// <summary>NL-2x store of the given rows, from 10:00 to 10:20.</summary>
        protected string Nl20Store(string name, params string[] rows)
        {
            return Nl20Store(name, new DateTime(2024, 1, 2, 10, 0, 0), new DateTime(2024, 1, 2, 10, 20, 0), rows);
        }

        /// <summary>NL-2x store: two 10 min Leq records from 10:00.</summary>
        protected string Nl20Store(string name)
        {
            return Nl20Store(name,
                "1,2024/01/02 10:00:00,00:10:00,60.1,87.9,75.2,40.3,70.0,65.5,58.0,50.0,45.0,,,,",
                "2,2024/01/02 10:10:00,00:10:00,61.2,89.0,76.4,41.0,71.0,66.0,59.0,51.0,46.0,,,,");
        }

        /// <summary>An NL-42 store with its index file only: a first section closed by two empty lines,
        /// one skipped line, then the settings.</summary>
        protected string Nl42Store(string name, string lpInterval, int lpCount, string leqInterval, int leqCount)
        {
            string folder = Folder(name);
            Write(Path.Combine(folder, name + ".RNH"),
                "[NL-42]", "Serial Number,00456789", "", "", "[Settings]",
                "Type,NL-42", "Index Number,5", "Store Name,0012",
                "Lp Data Number," + lpCount, "Leq Data Number," + leqCount,
                "Lp Store Interval," + lpInterval, "Leq Calculation Interval," + leqInterval,
                "Measurement Start Time,2024/01/02 10:00:00", "Measurement Stop Time,2024/01/02 10:00:01",
                "Measure Time,00:00:01", "Timer Auto Interval,Off",
                "Percentile 1," + Percentile(0), "Percentile 2," + Percentile(1), "Percentile 3," + Percentile(2),
                "Percentile 4," + Percentile(3), "Percentile 5," + Percentile(4),
                "Frequency Weighting,A", "Time Weighting,F", "Ly Type,Off");
            return folder;
        }

        /// <summary>An NL-43/53/63 store with its index file only: model and serial in the first section, the settings after it.</summary>
        protected string Nl43Store(string name, string model)
        {
            string folder = Folder(name);
            Write(Path.Combine(folder, name + ".RNH"),
                "[NL-43]", "Type," + model, "Serial Number,00432100", "", "", "[Settings]",
                "Index Number,9", "Store Name,0004", "Lp Data Number,2", "Leq Data Number,1",
                "Lp Store Interval,100 ms", "Leq Calculation Interval,10 m", "Moving Leq Interval,Off",
                "Measurement Start Time,2024/01/02 10:00:00", "Measurement Stop Time,2024/01/02 10:10:00",
                "Total Measurement Time,00:10:00", "Timer Auto Interval,Off",
                "Percentile 1," + Percentile(0), "Percentile 2," + Percentile(1), "Percentile 3," + Percentile(2),
                "Percentile 4," + Percentile(3), "Percentile 5," + Percentile(4),
                "Main Channel,On", "Sub Channel1,Off", "Sub Channel2,Off", "Sub Channel3,Off",
                "Frequency Weighting (Main),A", "Frequency Weighting (Sub1),C", "Frequency Weighting (Sub2),Z", "Frequency Weighting (Sub3),Z",
                "Time Weighting (Main),F", "Time Weighting (Sub1),F", "Time Weighting (Sub2),F", "Time Weighting (Sub3),F");
            return folder;
        }

        /// <summary>NL-43 store with its Main channel on: two 100 ms Lp records (marker 2 on the second) and the given 10 min Leq rows.</summary>
        protected string Nl43MainStore(params string[] leqRows)
        {
            string folder = Nl43Store("Auto_0043", "NL-43");
            // Lp rows: date, the six Main values, over, under, four markers.
            Write(Path.Combine(folder, "Auto_Lp_01", "NL_0009_SLM_Lp _0004_0001.rnd"),
                "No.,Date,LAF,LAeq,LAFmax,LAFmin,LApeak,LAIeq,Over,Under,M1,M2,M3,M4",
                "1,2024/01/02 10:00:00.0,60.0,61.0,65.0,55.0,80.0,63.0,,,,,,",
                "2,2024/01/02 10:00:00.1,62.0,61.5,66.0,56.0,81.0,64.0,,,,2,,");
            // Leq rows: date, measuring time, the thirteen Main values, over, under.
            Write(Path.Combine(folder, "Auto_Leq", "NL_0009_SLM_Leq_0004_0001.rnd"),
                new[] { "No.,Date,Time,LAeq,LAE,LAFmax,LAFmin,L1,L2,L3,L4,L5,LApeak,LAIeq,LAeqmov,LAtm5,Over,Under" }.Concat(leqRows));
            return folder;
        }

        #endregion

        #region vibration stores (VM-55/57, VX-55RT/57RT)

        /// <summary>Leq record row of VM-55/57: 18 columns per axis from column 3.</summary>
        protected static string VmLeqRow(DateTime t, float x)
        {
            return Row(57, i =>
            {
                if (i == 1) return Time(t);
                if (i == 2) return "00:10:00";
                int axis = (i - 3) / 18, k = (i - 3) % 18;
                return i >= 3 && k < 16 ? Num(x - 10 * axis + k) : null;
            });
        }

        /// <summary>Lv row of VX-55RT (103 columns) or VX-57RT (105): 33 columns per axis from column 2.</summary>
        protected static string VxLpRow(int n, DateTime t, float x)
        {
            return Row(n, i =>
            {
                if (i == 0) return "1";
                if (i == 1) return t.ToString("yyyy/MM/dd HH:mm:ss.f");
                int axis = (i - 2) / 33, k = (i - 2) % 33;
                return i >= 2 && i < 101 && k < 31 ? Num(x - 10 * axis + 0.5f * k) : null;
            });
        }

        /// <summary>Leq level rows of VX-55RT/57RT: the eight kinds, 25 columns per axis from column 1.</summary>
        protected static IEnumerable<string> VxLeqRows(float x)
        {
            string[] kinds = { "Leq", "Lmax", "Lmin", "L5", "L10", "L50", "L90", "L95" };
            return kinds.Select((name, r) => Row(76, i => i == 0 ? name : Num(x + r - 10 * ((i - 1) / 25) + 0.5f * ((i - 1) % 25))));
        }

        #endregion

        #region the window's steps and what the controls show

        /// <summary>As FormMain makes a graph: project, index, InitGraph, then docked on a shown form.</summary>
        protected T Show<T>(T graph, AS60ConversionProject project, int index) where T : GraphBase
        {
            graph.TabIndex = index + 1;
            graph.Dock = DockStyle.Top;
            graph.AS60Project = project;
            graph.GraphIndex = index;
            graph.InitGraph();
            Form form = new Form { Width = 1000, Height = 500 };
            _forms.Add(form);
            graph.Parent = form;
            form.Show();
            Application.DoEvents();
            return graph;
        }

        /// <summary>The form shown; disposed after the test.</summary>
        protected T ShowForm<T>(T form) where T : Form
        {
            _forms.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        protected static T Find<T>(Control owner, string name) where T : Control
        {
            return (T)owner.Controls.Find(name, true).Single();
        }

        protected static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Calls an instance method that the type keeps to itself.</summary>
        protected static object Private(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        protected static double[] Y(Series s)
        {
            return Enumerable.Range(0, s.Count).Select(i => s.YValues[i]).ToArray();
        }

        protected static DateTime[] X(Series s)
        {
            return Enumerable.Range(0, s.Count).Select(i => DateTime.FromOADate(s.XValues[i])).ToArray();
        }

        /// <summary>The rows of a list: its text and the text of its second column.</summary>
        protected static string[] Rows(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text + "=" + (i.SubItems.Count > 1 ? i.SubItems[1].Text : "")).ToArray();
        }

        protected static string[] Checked(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Where(i => i.Checked).Select(i => i.Text).ToArray();
        }

        #endregion
    }
}
