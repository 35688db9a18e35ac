using System;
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
    /// The VM-53 graph control (GraphVM), made as the analysis window makes it for a VM-53PA1 Lp
    /// store and a VM-53A Leq store opened through AS60ConversionProject.Add: what its chart and
    /// lists hold.
    /// </summary>
    [Collection("GraphControls")]
    public class GraphVMTests : TestStores
    {
        private static readonly DateTime T0 = new DateTime(2024, 1, 2, 10, 0, 0);

        public GraphVMTests() : base("as60graphvm_")
        {
        }

        /// <summary>VM-53PA1 Lp store (.rv1): header lines, then per sample X, Y, Z a 12-bit level in tenths and a flag byte (0x80: over).</summary>
        private string Vm53pa1LpStore(float[] x)
        {
            string file = Path.Combine(_root, "PA1", "PA1.rv1");
            Write(file, new[] { "VM-53PA1", "0x00", "p+4", "Auto1", T0.ToString("yyyy/MM/dd HH:mm:ss"),
                T0.AddSeconds(1).ToString("yyyy/MM/dd HH:mm:ss"), "-", "00:00:01", "Lv", "630ms", "0.1",
                "-", "-", "-", "-", x.Length.ToString(), "0", "-", "-", "HeaderEnd" });
            using (FileStream fs = new FileStream(file, FileMode.Append))
            {
                for (int i = 0; i < x.Length; i++)
                {
                    for (int axis = 0; axis < 3; axis++)
                    {
                        int tenths = (int)Math.Round((x[i] - 10 * axis) * 10);
                        fs.WriteByte((byte)(tenths >> 8));
                        fs.WriteByte((byte)(tenths & 0xFF));
                        fs.WriteByte((byte)(i == 0 && axis == 0 ? 0x80 : 0));
                    }
                }
            }
            return file;
        }

        /// <summary>VM-53A Leq store: a header file and one .rvd file of 10-minute rows, 10 columns per axis from column 4.</summary>
        private string Vm53aLeqStore(params float[] x)
        {
            string store = Path.Combine(_root, "Rec01");
            Write(Path.Combine(store, "Rec01.RVH"), new[] { "File name,Rec01", "File number,1", "Data number," + x.Length,
                "Frequency-weight,Lv", "Time-weight,630ms", "Time setting,10min",
                "Start Time," + T0.ToString("yyyy/MM/dd,HH:mm:ss"), "Stop Time," + T0.AddMinutes(10 * x.Length).ToString("yyyy/MM/dd,HH:mm:ss") });
            Write(Path.Combine(store, "Rec_0000.rvd"), new[] { "No,Date,Time,Meas" }.Concat(x.Select((v, r) =>
                string.Join(",", Enumerable.Range(0, 35).Select(i =>
                {
                    DateTime t = T0.AddMinutes(10 * r);
                    if (i == 1) return t.ToString("yyyy/MM/dd");
                    if (i == 2) return t.ToString("HH:mm:ss");
                    if (i == 3) return "00:10:00";
                    int axis = (i - 4) / 10, k = (i - 4) % 10;
                    return i >= 4 && i < 34 && k < 8 ? Num(v - 10 * axis + k) : "";
                })))));
            return store;
        }

        [Fact]
        public void GraphVMDrawsTheLvAndLeqItemsOfVm53Stores()
        {
            AS60ConversionProject project = Open(Vm53pa1LpStore(new[] { 60.0f, 61.0f, 62.0f }));
            project.Add(Vm53aLeqStore(70.0f, 71.0f));

            // Lp: drawn by GraphProcVM53Auto1, 27 lines per cut-down level (X, Y, Z at 0, 9, 18),
            // the bars from 108, the cursor point line 123 and the two shapes 124 and 125. The
            // short store shows the last level (81..).
            GraphVM lv = Show(new GraphVM(), project, 0);
            TChart chart = Find<TChart>(lv, "tChartGraph");
            Assert.Equal(126, chart.Series.Count);
            Assert.Equal(new[] { 60.0, 61, 62 }, Y(chart.Series[81]));
            Assert.Equal(new[] { 50.0, 51, 52 }, Y(chart.Series[90]));
            Assert.Equal(new[] { 40.0, 41, 42 }, Y(chart.Series[99]));
            Assert.True(chart.Series[99].Visible);
            Assert.False(chart.Series[18].Visible);
            // The X over flag of the first sample: one bar on the X over series.
            Assert.Equal(1, chart.Series[111].Count);
            Assert.Equal(new[] { "日付=2024/01/02", "時刻=10:00:00.0", "X Lv=60.0", "Y Lv=50.0", "Z Lv=40.0" },
                Rows(Find<ListView>(lv, "listViewCursor")).Take(5));

            // Leq: drawn by GraphProcVM53Auto2, each axis's eight kinds in the slots of its group;
            // each line ends with a step at its last value. Leq, Lmax and L10 are shown at first.
            GraphVM leq = Show(new GraphVM(), project, 1);
            chart = Find<TChart>(leq, "tChartGraph");
            Assert.Equal(new[] { 70.0, 71, 71 }, Y(chart.Series[81]));
            Assert.Equal(new[] { 54.0, 55, 55 }, Y(chart.Series[103]));
            Assert.Equal(new[] { true, true, false, false, true }, Enumerable.Range(81, 5).Select(i => chart.Series[i].Visible));
            Assert.Equal(new[] { "X Lveq=70.0", "X Lvmax=71.0", "#X Lvmin=72.0" }, Rows(Find<ListView>(leq, "listViewCursor")).Skip(2).Take(3));

            // Checking X Lvmin in the display list shows its line and lists it unmarked.
            Find<ListView>(leq, "listViewDisp").Items[2].Checked = true;
            Assert.True(chart.Series[83].Visible);
            Assert.Equal("X Lvmin=72.0", Rows(Find<ListView>(leq, "listViewCursor"))[4]);
        }
    }
}
