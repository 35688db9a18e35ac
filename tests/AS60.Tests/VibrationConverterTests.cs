/*
 * Tests that write small stores of vibration meters into the test's own temporary root, open them
 * through Open as the analysis window does, and check the items, record times, levels, markers,
 * sounds and over, under and pause periods the project keeps. The row builders compute each cell
 * from a base level, minus ten per axis, plus a column offset, so every expected value can be
 * traced back to the column it came from. Failing stores are checked by the StoreError code
 * carried by the StoreDataException that Open throws. The AS60Config collection keeps these tests
 * from running in parallel with the other tests of that collection. That matters because the
 * configuration is one shared instance, and the last test saves and reloads it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Drameza.ELVERIX.AS60;
using Drameza.ELVERIX.AS60.DataProcess;
using Xunit;

namespace AS60.Tests
{
    /// <summary>
    /// Vibration meters' stores opened through AS60ConversionProject.Add, as the analysis window
    /// opens them. Each test writes a small store in the meter's own format and reads back the
    /// items, times and values the project keeps.
    /// </summary>
    [Collection("AS60Config")]
    public class VibrationConverterTests : TestStores
    {
        /// <summary>
        /// Start of every store written here; most Lv records are expected at 100 ms steps from it,
        /// so T0.AddMilliseconds(100 * k) is sample k + 1.
        /// </summary>
        static readonly DateTime T0 = new DateTime(2020, 1, 2, 10, 0, 0);

        /// <summary>
        /// Each test gets a fresh root named AS60Vib_ plus a Guid under the temporary folder, and
        /// Dispose removes it again.
        /// </summary>
        public VibrationConverterTests() : base("AS60Vib_")
        {
        }

        #region store helpers

        /// <summary>
        /// Date and time with tenths of a second, the form the Lv rows use, so samples 100 ms apart
        /// differ in their text.
        /// </summary>
        static string Time1(DateTime t) { return t.ToString("yyyy/MM/dd HH:mm:ss.f"); }

        /// <summary>
        /// Opens the store expecting it to fail and returns the code the conversion reports.
        /// Assert.Throws needs exactly StoreDataException; a derived type fails the test. Open
        /// registers the project before Add throws, so the partly filled project stays reachable
        /// through _projects and is cleaned up with the rest.
        /// </summary>
        StoreError OpenError(string path)
        {
            StoreDataException e = Assert.Throws<StoreDataException>(() => Open(path));
            return e.StoreException;
        }

        /// <summary>
        /// Conversion data of the project's item at index; a VM-55 style store yields its Lv item
        /// at 0 and its Leq item at 1.
        /// </summary>
        static AS60ConversionData Data(AS60ConversionProject p, int index)
        {
            return p.ProjectList[index].Data;
        }

        /// <summary>
        /// The record list that every assertion reads times and levels from, taken from the
        /// CutDown4 entry of the item's data.
        /// </summary>
        static AS60CutDownList Records(AS60ConversionProject p, int index)
        {
            return p.ProjectList[index].Data.CutDown[CutDownType.CutDown4];
        }

        /// <summary>Control file of the VM-55/57 and VX-55RT/57RT stores: two key,value sections.</summary>
        static List<string> VmControl(string tag, string channel, string lv, string leq, int lvCount, int leqCount, params string[] extra)
        {
            // Key,value lines: the model tag and serial, two empty lines closing that section,
            // then the table heading and the settings. Start is T0 and stop is 20 minutes later,
            // whatever the counts say; extra keys go last. Callers find the entry "Timer Auto
            // Interval,Off" by its exact text to swap the interval, so changing that text here
            // breaks them.
            List<string> l = new List<string> { tag, "Serial Number,00123", "", "", "Data Content Table",
                "Index Number,5", "Store Name,0001", "Measure Channel Setting," + channel,
                "Percentile 1,5", "Percentile 2,10", "Percentile 3,50", "Percentile 4,90", "Percentile 5,95",
                "Lv Store Interval," + lv, "Leq Calculation Interval," + leq, "Timer Auto Interval,Off",
                "Measurement Start Time," + Time(T0), "Measurement Stop Time," + Time(T0.AddMinutes(20)),
                "Lv Data Number," + lvCount, "Leq Data Number," + leqCount, "Measure Time,00:20:00" };
            l.AddRange(extra);
            return l;
        }

        #endregion

        #region VM-53A

        /// <summary>Leq row of a VM-53A .rvd file: 10 columns per axis from column 4, pause at 34.</summary>
        static string Vm53aLeqRow(DateTime t, float x, string xOver, string pause)
        {
            // Column 0 stays empty. With axis = (i - 4) / 10 and k = (i - 4) % 10, columns with k
            // 0 to 7 hold x - 10 * axis + k: X in columns 4 to 11, Y in 14 to 21, Z in 24 to 31.
            // Column 12, the X over flag, is set before that rule. For x = 61.5, column 21 (Y, k
            // 7) is 51.5 + 7, the Y LN5 the first test expects.
            return Row(35, i =>
            {
                if (i == 1) return t.ToString("yyyy/MM/dd");
                if (i == 2) return t.ToString("HH:mm:ss");
                if (i == 3) return "00:10:00";
                if (i == 12) return xOver;
                if (i == 34) return pause;
                int axis = (i - 4) / 10, k = (i - 4) % 10;
                return i >= 4 && k < 8 ? Num(x - 10 * axis + k) : null;
            });
        }

        /// <summary>
        /// A one-file VM-53A Leq store in folder Rec01. The .RVH header names weighting Lv and a 10
        /// min setting, with the date and time of start and stop split by a comma, and the rows go
        /// into Rec_0000.rvd after a heading line. The header's data number is 2 whatever rows are
        /// given; with no rows, only the heading is written.
        /// </summary>
        string Vm53aLeqStore(params string[] rows)
        {
            string store = Folder("Rec01");
            Write(Path.Combine(store, "Rec01.RVH"), new[] { "File name,Rec01", "File number,1", "Data number,2",
                "Frequency-weight,Lv", "Time-weight,630ms", "Time setting,10min",
                "Start Time," + T0.ToString("yyyy/MM/dd,HH:mm:ss"), "Stop Time," + T0.AddMinutes(20).ToString("yyyy/MM/dd,HH:mm:ss") });
            Write(Path.Combine(store, "Rec_0000.rvd"), new[] { "No,Date,Time,Meas" }.Concat(rows));
            return store;
        }

        [Fact]
        public void VM53AStoreGivesOneLeqItemWithEachAxisStatistics()
        {
            // Two 10 min rows: the first has its X over flag set, and the second raises every
            // level by 1.5.
            string store = Vm53aLeqStore(Vm53aLeqRow(T0, 61.5f, "O", ""), Vm53aLeqRow(T0.AddMinutes(10), 63.0f, "", ""));

            AS60ConversionProject p = Open(store);

            Assert.Equal(1, p.Count);
            AS60ConversionData d = Data(p, 0);
            Assert.Equal(MachineType.VM53A, d.InformationData.MachineName);
            Assert.Equal(StoreMeasurementMode.Leq, d.InformationData.MeasurementMode);
            // 24 items: eight values for each of the three axes, as each axis has eight level
            // columns in the row.
            Assert.Equal(24, d.InformationData.DataItem.Count);
            AS60CutDownList r = Records(p, 0);
            Assert.Equal(2, r.Count);
            Assert.Equal(T0, r[0].EventDateTime);
            Assert.Equal(T0.AddMinutes(10), r[1].EventDateTime);
            Assert.Equal(TimeSpan.FromMinutes(10), r[0].MeasTime);
            Assert.Equal(61.5f, r[0].GetCalcItems(DataKind.Leq, DataAdditionKind.Lvx));
            Assert.Equal(62.5f, r[0].GetCalcItems(DataKind.Lmax, DataAdditionKind.Lvx));
            Assert.Equal(51.5f + 7, r[0].GetCalcItems(DataKind.LN5, DataAdditionKind.Lvy));
            // Second row, x = 63: Z starts at 63 - 20 = 43, and Lmin is k 2, giving 45.
            Assert.Equal(43.0f + 2, r[1].GetCalcItems(DataKind.Lmin, DataAdditionKind.Lvz));
            // The X over flag of the first row gives one over period of one Leq interval.
            SupDataList over = d.InformationData.OverDataVibrationList(VibrationChannel.X);
            Assert.Equal(1, over.Count);
            Assert.Equal(T0, over[0].StartDate);
            // The end falls one millisecond short of the next row: 10:00:00 plus 10 min, less 1
            // ms.
            Assert.Equal(T0.AddMinutes(10).AddMilliseconds(-1), over[0].EndDate);
        }

        #endregion

        #region VM-53PA1

        /// <summary>Header of a VM-53PA1 .rv1 file, up to and with the HeaderEnd line.</summary>
        static List<string> Vm53pa1Header(string mode, string channel)
        {
            // Text header of a VM-53PA1 file as twenty entries: model, two fixed fields, the mode,
            // start and stop one second apart, then the settings, with the channel field at index
            // 16 and HeaderEnd last. In these tests Auto1 gives an Lp item and Auto2 a Leq item.
            // Callers overwrite the entries at index 6 and 7 or drop the last one by position, so
            // the order must stay.
            return new List<string> { "VM-53PA1", "0x00", "p+4", mode, Time(T0), Time(T0.AddSeconds(1)),
                "-", "00:00:01", "Lv", "630ms", "0.1", "-", "-", "-", "-", "3", channel, "-", "-", "HeaderEnd" };
        }

        [Fact]
        public void VM53PA1LpStoreReadsThreeBytesPerAxisAndSample()
        {
            // The whole store is this one .rv1 file; the binary samples follow the text header in
            // the same file.
            string file = Path.Combine(Folder("PA1"), "PA1.rv1");
            Write(file, Vm53pa1Header("Auto1", "0"));
            // Three samples of X, Y, Z: a 12-bit level in tenths, then a flag byte (0x80 over).
            byte[] samples = {
                0x02, 0x6B, 0x80,  0x02, 0x00, 0x00,  0x01, 0xF4, 0x00,
                0x02, 0x6C, 0x00,  0x02, 0x01, 0x00,  0x01, 0xF5, 0x00,
                0x02, 0x6D, 0x00,  0x02, 0x02, 0x00,  0x01, 0xF6, 0x00 };
            // Append keeps the header that Write put in, ending with its CRLF, and places the
            // sample bytes right after HeaderEnd.
            using (FileStream fs = new FileStream(file, FileMode.Append)) fs.Write(samples, 0, samples.Length);

            AS60ConversionProject p = Open(file);

            Assert.Equal(1, p.Count);
            AS60ConversionData d = Data(p, 0);
            Assert.Equal(MachineType.VM53PA1, d.InformationData.MachineName);
            Assert.Equal(StoreMeasurementMode.Lp, d.InformationData.MeasurementMode);
            AS60CutDownList r = Records(p, 0);
            // Three samples make three records 100 ms apart, so the third starts at T0 + 200 ms.
            Assert.Equal(3, r.Count);
            Assert.Equal(T0.AddMilliseconds(200), r[2].EventDateTime);
            // Each check reads a different axis of a different sample, so both the axis order
            // within a sample and the sample order are covered.
            Assert.Equal(61.9f, r[0].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvx));
            Assert.Equal(51.3f, r[1].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvy));
            Assert.Equal(50.2f, r[2].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvz));
            SupDataList over = d.InformationData.OverDataVibrationList(VibrationChannel.X);
            Assert.Equal(1, over.Count);
            // Only the first sample is flagged over, so its period ends at T0 + 100 ms - 1 ms.
            Assert.Equal(T0.AddMilliseconds(99), over[0].EndDate);
        }

        #endregion

        #region VM-55

        /// <summary>Lp record row of VM-55 (34 columns) or VM-57 (36 columns).</summary>
        static string VmLpRow(int n, int no, float x, int markerCol, string marker)
        {
            // Sample no is dated T0 + 100 * (no - 1) ms. With axis = (i - 2) / 10 and k = (i - 2)
            // % 10, columns with k 0 to 7 hold x - 10 * axis + k: X in columns 2 to 9, Y in 12 to
            // 19, Z in 22 to 29. The marker text goes into markerCol ahead of the level rule, and
            // every other column is empty. For x = 60, column 23 (Z, k 1) is 41.
            return Row(n, i =>
            {
                if (i == 0) return no.ToString();
                if (i == 1) return Time1(T0.AddMilliseconds(100 * (no - 1)));
                if (i == markerCol) return marker;
                int axis = (i - 2) / 10, k = (i - 2) % 10;
                return i >= 2 && i < 32 && k < 8 ? Num(x - 10 * axis + k) : null;
            });
        }

        [Fact]
        public void VM55StoreGivesAnLvAndALeqItem()
        {
            // VM-55 store of all three axes: three 100 ms Lv samples and one 10 min Leq record,
            // each in its own sub-folder with two lines before its rows.
            string store = Folder("Auto_0001");
            Write(Path.Combine(store, "Auto_0001.RNH"), VmControl("[VM-55]", "XYZ", "100ms", "10m", 3, 1));
            Write(Path.Combine(store, "Auto_Lv", "VM_005_VLM_Lv _0001_0001.rnd"), new[] { "Store Name,0001", "Direction",
                VmLpRow(34, 1, 60.0f, 32, "1"), VmLpRow(34, 2, 61.0f, 32, "1"), VmLpRow(34, 3, 62.0f, 32, "") });
            Write(Path.Combine(store, "Auto_Leq", "VM_005_VLM_Leq_0001_0001.rnd"), new[] { "Store Name,0001", "Direction",
                VmLeqRow(T0, 70.0f) });

            // One recorded sound, listed in the store's wave index.
            Write(Path.Combine(store, "WAVE", "Wave_0001.rwh"), new[] { "VM_005_0001.wav," + Time(T0) + ",00:00:10" });
            File.WriteAllBytes(Path.Combine(store, "WAVE", "VM_005_0001.wav"), new byte[] { 1, 2, 3 });

            AS60ConversionProject p = Open(store);

            // One store gives two items, Lv first and Leq second, each named after the folder with
            // _Lv or _Leq added.
            Assert.Equal(2, p.Count);
            AS60ConversionData lv = Data(p, 0), leq = Data(p, 1);
            Assert.Equal(1, lv.InformationData.SoundList.Count);
            // The sound ends at its index start plus the 00:00:10 length, and the Leq item gets
            // the same sound.
            Assert.Equal(T0.AddSeconds(10), lv.InformationData.SoundList[0].EndDate);
            Assert.Equal(1, leq.InformationData.SoundList.Count);
            Assert.Equal(MachineType.VM55, lv.InformationData.MachineName);
            Assert.Equal(StoreMeasurementMode.Lp, lv.InformationData.MeasurementMode);
            Assert.Equal(StoreMeasurementMode.Leq, leq.InformationData.MeasurementMode);
            Assert.Equal("Auto_0001_Lv", lv.InformationData.StoreFileName);
            AS60CutDownList r = Records(p, 0);
            Assert.Equal(3, r.Count);
            Assert.Equal(T0.AddMilliseconds(200), r[2].EventDateTime);
            Assert.Equal(61.0f, r[1].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvx));
            // Sample 3, x = 62: X at k 7 is Lmin of Lvax. Sample 1, x = 60: Y at k 6 (50 + 6) is
            // Lmax of Lvay, and Z at k 1 (40 + 1) is Leq of Lvz.
            Assert.Equal(62.0f + 7, r[2].GetCalcItems(DataKind.Lmin, DataAdditionKind.Lvax));
            Assert.Equal(50.0f + 6, r[0].GetCalcItems(DataKind.Lmax, DataAdditionKind.Lvay));
            Assert.Equal(40.0f + 1, r[0].GetCalcItems(DataKind.Leq, DataAdditionKind.Lvz));
            // Marker 1 is set on the first two samples.
            Assert.Equal(1, lv.InformationData.Marker1List.Count);
            // The marked samples start at T0 and T0 + 100 ms, so their single period ends at T0 +
            // 200 ms - 1 ms.
            Assert.Equal(T0.AddMilliseconds(199), lv.InformationData.Marker1List[0].EndDate);
            AS60CutDownList q = Records(p, 1);
            Assert.Equal(1, q.Count);
            Assert.Equal(T0, q[0].EventDateTime);
            Assert.Equal(TimeSpan.FromMinutes(10), q[0].MeasTime);
            // VmLeqRow holds 16 values per axis at x - 10 * axis + k. For X, k 7 (77) is LN5 of
            // Lvx and k 8 (78), the first of the second eight, is Leq of Lvax. Z at k 2 is 50 + 2.
            Assert.Equal(70.0f + 7, q[0].GetCalcItems(DataKind.LN5, DataAdditionKind.Lvx));
            Assert.Equal(70.0f + 8, q[0].GetCalcItems(DataKind.Leq, DataAdditionKind.Lvax));
            Assert.Equal(50.0f + 2, q[0].GetCalcItems(DataKind.Lmin, DataAdditionKind.Lvz));
        }

        #endregion
            #region VM-57

        [Fact]
        public void VM57StoreOnOneAxisKeepsThatAxisAndItsFourthMarker()
        {
            // Only Y is measured, and the Lv file has just one line before its rows, unlike the
            // VM-55 files.
            string store = Folder("Auto_0002");
            Write(Path.Combine(store, "Auto_0002.RNH"), VmControl("[VM-57]", "Y", "100ms", "10m", 2, 1, "dB Standard,0.01m/s2"));
            // Rows of 36 columns, with marker 4 in column 35 of the first sample only.
            Write(Path.Combine(store, "Auto_Lv", "VM_0005_VLM_Lv _0001_0001.rnd"), new[] { "Store Name,0001",
                VmLpRow(36, 1, 60.0f, 35, "4"), VmLpRow(36, 2, 61.0f, 35, "") });
            Write(Path.Combine(store, "Auto_Leq", "VM_0005_VLM_Leq_0001_0001.rnd"), new[] { "Store Name,0001", VmLeqRow(T0, 70.0f) });

            AS60ConversionProject p = Open(store);

            Assert.Equal(2, p.Count);
            AS60ConversionData d = Data(p, 0);
            Assert.Equal(MachineType.VM57, d.InformationData.MachineName);
            Assert.Equal("Auto_0002_Leq", Data(p, 1).InformationData.StoreFileName);
            AS60CutDownList q = Records(p, 1);
            Assert.Equal(TimeSpan.FromMinutes(10), q[0].MeasTime);
            // Y starts at 70 - 10 = 60: k 3 is LN1 of Lvy, and k 9, the second of the Lvay eight,
            // is Lmax.
            Assert.Equal(60.0f + 3, q[0].GetCalcItems(DataKind.LN1, DataAdditionKind.Lvy));
            Assert.Equal(60.0f + 9, q[0].GetCalcItems(DataKind.Lmax, DataAdditionKind.Lvay));
            // The row does hold X values, yet X reads float.MinValue because the store measured Y
            // only.
            Assert.Equal(float.MinValue, q[0].GetCalcItems(DataKind.Leq, DataAdditionKind.Lvx));
            // Eight items: one axis times the eight values per axis of an Lv sample.
            Assert.Equal(8, d.InformationData.DataItem.Count);
            AS60CutDownList r = Records(p, 0);
            Assert.Equal(2, r.Count);
            Assert.Equal(T0.AddMilliseconds(100), r[1].EventDateTime);
            // Sample 2, x = 61: Y's first column is 61 - 10 = 51.
            Assert.Equal(51.0f, r[1].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvy));
            Assert.Equal(50.0f + 6, r[0].GetCalcItems(DataKind.Lmax, DataAdditionKind.Lvay));
            Assert.Equal(float.MinValue, r[0].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvx));
            Assert.Equal(1, d.InformationData.Marker4List.Count);
            Assert.Equal(T0, d.InformationData.Marker4List[0].StartDate);
        }

        #endregion

        #region VX-55RT, VX-57RT

        [Fact]
        public void VX55RTStoreGivesLvAndLeqItemsWithTheBandsOfItsAxis()
        {
            // VX-55RT on Z with 1/3 octave bands. Its Lv rows have 103 columns, and its Leq file
            // is made of blocks, each with a number, start, measuring time, title, eight level
            // rows and an over line.
            string store = Folder("Auto_0003");
            Write(Path.Combine(store, "Auto_0003.RNH"), VmControl("[VX-55RT]", "Z", "100ms", "10m", 2, 2,
                "Octave Mode,1/3 Oct", "Frequency Weighting,Lv"));
            Write(Path.Combine(store, "Auto_Lv", "VM_005_OCT_Lv _0001_0001.rnd"), new[] { "Store Name,0001", "Direction",
                VxLpRow(103, T0, 60.0f), VxLpRow(103, T0.AddMilliseconds(100), 61.0f) });
            List<string> leq = new List<string> { "Store Name,0001" };
            // Two blocks 10 minutes apart; block b raises every level by b, and only block 0 sets
            // Z_Over.
            for (int b = 0; b < 2; b++)
            {
                leq.AddRange(new[] { (b + 1).ToString(), "Start Time," + Time(T0.AddMinutes(10 * b)), "Measurement Time,00:10:00", "Title,X_Lv" });
                leq.AddRange(VxLeqRows(60.0f + b));
                leq.AddRange(new[] { "Z_Over," + (b == 0 ? "O" : ""), "" });
            }
            Write(Path.Combine(store, "Auto_Leq", "VM_005_OCT_Leq_0001_0001.rnd"), leq);

            AS60ConversionProject p = Open(store);

            Assert.Equal(2, p.Count);
            Assert.Equal(MachineType.VX55RT, Data(p, 0).InformationData.MachineName);
            AS60CutDownList r = Records(p, 0);
            Assert.Equal(2, r.Count);
            Assert.Equal(T0.AddMilliseconds(100), r[1].EventDateTime);
            // VxLpRow holds 31 values per axis from column 2 at x - 10 * axis + 0.5 * k. Z is axis
            // 2, so sample 2 (x = 61) starts at 41.
            Assert.Equal(41.0f, r[1].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvz));
            Assert.Equal(40.0f + 3, r[0].GetCalcItems(DataKind.Lmax, DataAdditionKind.Lvaz));
            // Sample 1, Z base 40: k 6 gives 43 for Lmax of Lvaz, k 8 gives 44 for the 1 Hz band,
            // and k 30, the last, gives 55 for 160 Hz. So the third-octave bands take k 8 to 30.
            Assert.Equal(40.0f + 4, r[0].GetCalcItems(DataKind.Lv, DataAdditionKind.OctThird_1_Z));
            Assert.Equal(40.0f + 15, r[0].GetCalcItems(DataKind.Lv, DataAdditionKind.OctThird_160_Z));
            AS60ConversionData leqData = Data(p, 1);
            Assert.Equal(StoreMeasurementMode.Leq, leqData.InformationData.MeasurementMode);
            // 200 items: eight level kinds times the 25 values of one axis in each Leq row.
            Assert.Equal(8 * 25, leqData.InformationData.DataItem.Count);
            AS60CutDownList q = Records(p, 1);
            Assert.Equal(2, q.Count);
            Assert.Equal(T0.AddMinutes(10), q[1].EventDateTime);
            Assert.Equal(TimeSpan.FromMinutes(10), q[1].MeasTime);
            // In VxLeqRows, the row of kind r holds x + r - 10 * axis + 0.5 * k. Block 0, x = 60,
            // Z: the Leq row at k 0 is 40, the Lmax row (r 1) at k 1 is 41.5, and the Lmin row (r
            // 2) at k 2 is 43 for the 1 Hz band.
            Assert.Equal(40.0f, q[0].GetCalcItems(DataKind.Leq, DataAdditionKind.Lvz));
            Assert.Equal(41.0f + 0.5f, q[0].GetCalcItems(DataKind.Lmax, DataAdditionKind.Lvaz));
            Assert.Equal(42.0f + 1.0f, q[0].GetCalcItems(DataKind.Lmin, DataAdditionKind.OctThird_1_Z));
            // Block 1, x = 61: LN5 is read from the eighth row, L95 (r 7), so 61 + 7 - 20 = 48,
            // plus 0.5 times k 24 for the 160 Hz band, is 60.
            Assert.Equal(48.0f + 12.0f, q[1].GetCalcItems(DataKind.LN5, DataAdditionKind.OctThird_160_Z));
            SupDataList over = leqData.InformationData.OverDataVibrationList(VibrationChannel.Z);
            Assert.Equal(1, over.Count);
            // Only block 0 has its Z over flag, so the one period ends a millisecond before block
            // 1 starts.
            Assert.Equal(T0.AddMinutes(10).AddMilliseconds(-1), over[0].EndDate);
        }

        [Fact]
        public void VX57RTStoreGivesLvAndLeqItemsWithTheBandsOfItsAxis()
        {
            // VX-57RT on X with a 1 s Lv interval. Its Lv file has one line before the rows, its
            // Leq file starts straight with the block number, and the measuring time carries a day
            // part.
            string store = Folder("Auto_0004");
            Write(Path.Combine(store, "Auto_0004.RNH"), VmControl("[VX-57RT]", "X", "1s", "10m", 2, 1,
                "dB Standard,0.01m/s2", "Frequency Weighting (Band),Lv"));
            Write(Path.Combine(store, "Auto_Lv", "VM_0005_OCT_Lv _0001_0001.rnd"), new[] { "Store Name,0001",
                VxLpRow(105, T0, 60.0f), VxLpRow(105, T0.AddSeconds(1), 61.0f) });
            List<string> leq = new List<string> { "1", "Start Time," + Time(T0), "Measurement Time,1d 00:10:00", "" };
            leq.AddRange(VxLeqRows(70.0f));
            leq.AddRange(new[] { "X_Under,U", "" });
            Write(Path.Combine(store, "Auto_Leq", "VM_0005_OCT_Leq_0001_0001.rnd"), leq);

            AS60ConversionProject p = Open(store);

            Assert.Equal(2, p.Count);
            Assert.Equal(MachineType.VX57RT, Data(p, 0).InformationData.MachineName);
            AS60CutDownList r = Records(p, 0);
            Assert.Equal(2, r.Count);
            Assert.Equal(T0.AddSeconds(1), r[1].EventDateTime);
            Assert.Equal(61.0f, r[1].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvx));
            // Sample 1, X base 60: k 7 (3.5) is Lmin of Lvax and k 8 (4) is the 1 Hz band; sample
            // 2 at k 30 gives 61 + 15 for 160 Hz.
            Assert.Equal(60.0f + 3.5f, r[0].GetCalcItems(DataKind.Lmin, DataAdditionKind.Lvax));
            Assert.Equal(60.0f + 4, r[0].GetCalcItems(DataKind.Lv, DataAdditionKind.OctThird_1_X));
            Assert.Equal(61.0f + 15, r[1].GetCalcItems(DataKind.Lv, DataAdditionKind.OctThird_160_X));
            AS60ConversionData leqData = Data(p, 1);
            AS60CutDownList q = Records(p, 1);
            Assert.Equal(1, q.Count);
            Assert.Equal(T0, q[0].EventDateTime);
            // 1d 00:10:00 is read as one day and ten minutes.
            Assert.Equal(new TimeSpan(1, 0, 10, 0), q[0].MeasTime);
            // x = 70 on X: the Leq row at k 1 is Lvax (70.5), and the L95 row (r 7) at k 24 is 77
            // + 12, LN5 of the 160 Hz band.
            Assert.Equal(70.0f + 0.5f, q[0].GetCalcItems(DataKind.Leq, DataAdditionKind.Lvax));
            Assert.Equal(77.0f + 12.0f, q[0].GetCalcItems(DataKind.LN5, DataAdditionKind.OctThird_160_X));
            // X_Under set on the single block gives one under period on X.
            Assert.Equal(1, leqData.InformationData.UnderDataVibrationList(VibrationChannel.X).Count);
        }

        #endregion
            #region rules the conversions rest on

        [Fact]
        public void VM53ALpStoreStepsTimesAcrossItsFilesAndDropsAnUnusedAxis()
        {
            string store = Folder("Rec02");
            // Multi-file VM-53A Lp store: two .rvd files matching File number 2, Sampling 0.1, and
            // weighting Lva, which puts the levels on the Lva items.
            Write(Path.Combine(store, "Rec02.RVH"), new[] { "File name,Rec02", "File number,2", "Data number,10",
                "Frequency-weight,Lva", "Time-weight,630ms",
                "Start Time," + T0.ToString("yyyy/MM/dd,HH:mm:ss"), "Stop Time," + T0.AddSeconds(1).ToString("yyyy/MM/dd,HH:mm:ss"),
                "Sampling,0.1", "Measurment time,00:00:01" });
            // X level in column 0 and Y level in column 4; Z (column 8) stays 0 and is dropped.
            for (int f = 0; f < 2; f++)
                Write(Path.Combine(store, "Rec_000" + f + ".rvd"), new[] { "X,Ov,Un,P,Y,Ov,Un,-,Z,Ov,Un" }.Concat(
                    Enumerable.Range(0, 5).Select(n => Row(11, i => i == 0 ? Num(60 + f * 5 + n) : i == 4 ? Num(50 + f * 5 + n) : i == 8 ? "0.0" : null))));

            AS60ConversionProject p = Open(store);

            AS60ConversionData d = Data(p, 0);
            Assert.Equal(StoreMeasurementMode.Lp, d.InformationData.MeasurementMode);
            Assert.Equal(2, d.InformationData.DataItem.Count);
            AS60CutDownList r = Records(p, 0);
            // Five rows from each of the two files.
            Assert.Equal(10, r.Count);
            // Record 7 is row 2 of the second file, so times and records run on across files: 7 *
            // 100 ms = 700 ms, X = 60 + 5 + 2 = 67 and Y = 57.
            Assert.Equal(T0.AddMilliseconds(700), r[7].EventDateTime);
            Assert.Equal(67.0f, r[7].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvax));
            Assert.Equal(57.0f, r[7].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvay));
            // Z was zero throughout, so it gets no item and reads float.MinValue.
            Assert.Equal(float.MinValue, r[7].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvaz));
        }

        [Fact]
        public void VM53ALpStoreKeepsTheAxesOfItsFirstFileWithRows()
        {
            string store = Folder("Rec03");
            // Same layout over three files, the first holding no rows.
            Write(Path.Combine(store, "Rec03.RVH"), new[] { "File name,Rec03", "File number,3", "Data number,10",
                "Frequency-weight,Lva", "Time-weight,630ms",
                "Start Time," + T0.ToString("yyyy/MM/dd,HH:mm:ss"), "Stop Time," + T0.AddSeconds(1).ToString("yyyy/MM/dd,HH:mm:ss"),
                "Sampling,0.1", "Measurment time,00:00:01" });
            // File 0 holds only its heading line; Z (column 8) is 0 in file 1 and set in file 2.
            Write(Path.Combine(store, "Rec_0000.rvd"), new[] { "X,Ov,Un,P,Y,Ov,Un,-,Z,Ov,Un" });
            for (int f = 1; f < 3; f++)
                Write(Path.Combine(store, "Rec_000" + f + ".rvd"), new[] { "X,Ov,Un,P,Y,Ov,Un,-,Z,Ov,Un" }.Concat(
                    Enumerable.Range(0, 5).Select(n => Row(11, i => i == 0 ? Num(60 + f * 5 + n) : i == 4 ? Num(50 + f * 5 + n) : i == 8 ? Num(f == 1 ? 0 : 40) : null))));

            AS60ConversionProject p = Open(store);

            AS60ConversionData d = Data(p, 0);
            // Two items: the axes follow file 1, the first file with rows, where Z is zero, even
            // though file 2 sets Z to 40.
            Assert.Equal(2, d.InformationData.DataItem.Count);
            AS60CutDownList r = Records(p, 0);
            Assert.Equal(10, r.Count);
            // File 0 adds no records, so record 7 is row 2 of file 2: X = 60 + 10 + 2 = 72 and Y =
            // 62.
            Assert.Equal(72.0f, r[7].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvax));
            Assert.Equal(62.0f, r[7].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvay));
        }

        [Fact]
        public void VM53PA1LeqStoreReadsTheBlockOfItsOneAxisFromColumnThree()
        {
            string file = Path.Combine(Folder("PA1"), "PA1.rv1");
            // Mode Auto2 with channel field 2 gives a one-axis Leq file whose values land on Y.
            List<string> lines = Vm53pa1Header("Auto2", "2");
            // With the entries at index 6 and 7 set to 00:10:00, the item's TimeSetting is
            // expected to read 10min.
            lines[6] = "00:10:00";
            lines[7] = "00:10:00";
            // Two rows of 17 columns: start, interval, columns 3 to 11 at 60 + n + (i - 3), the
            // under flag in column 13 on row 0 only, and zero elsewhere.
            lines.AddRange(Enumerable.Range(0, 2).Select(n => Row(17, i =>
                i == 1 ? Time(T0.AddMinutes(10 * n)) : i == 2 ? "00:10:00" : i == 13 ? (n == 0 ? "1" : "0") : i >= 3 && i <= 11 ? Num(60 + n + i - 3) : "0")));
            Write(file, lines);

            AS60ConversionProject p = Open(file);

            AS60ConversionData d = Data(p, 0);
            Assert.Equal(StoreMeasurementMode.Leq, d.InformationData.MeasurementMode);
            Assert.Equal("10min", d.InformationData.TimeSetting);
            Assert.Equal(8, d.InformationData.DataItem.Count);
            AS60CutDownList r = Records(p, 0);
            Assert.Equal(2, r.Count);
            Assert.Equal(T0.AddMinutes(10), r[1].EventDateTime);
            // Row 1: column 3 (61) is Leq and column 5 (63) is Lmax; row 0: column 11 (68) is LN5.
            Assert.Equal(61.0f, r[1].GetCalcItems(DataKind.Leq, DataAdditionKind.Lvy));
            Assert.Equal(63.0f, r[1].GetCalcItems(DataKind.Lmax, DataAdditionKind.Lvy));
            Assert.Equal(68.0f, r[0].GetCalcItems(DataKind.LN5, DataAdditionKind.Lvy));
            // Column 13 is the Y under flag.
            SupDataList under = d.InformationData.UnderDataVibrationList(VibrationChannel.Y);
            Assert.Equal(1, under.Count);
            Assert.Equal(T0.AddMinutes(10).AddMilliseconds(-1), under[0].EndDate);
        }

        /// <summary>A pause ends the conversion: the rows before it are kept and the window is told.</summary>
        [Theory]
        [InlineData("VM53A", 1, StoreError.PauseData)]
        [InlineData("VM53A", 0, StoreError.PauseNon)]
        [InlineData("VM53PA1", 1, StoreError.PauseData)]
        [InlineData("VM53PA1", 0, StoreError.PauseNon)]
        public void PauseRowEndsTheConversion(string model, int pauseRow, StoreError expected)
        {
            // Three rows 10 min apart with the pause on row pauseRow: column 34 set to P for
            // VM-53A, or column 14 set to 1 for VM-53PA1.
            string path;
            if (model == "VM53A")
            {
                path = Vm53aLeqStore(Enumerable.Range(0, 3).Select(n => Vm53aLeqRow(T0.AddMinutes(10 * n), 60, "", n == pauseRow ? "P" : "")).ToArray());
            }
            else
            {
                path = Path.Combine(Folder("PA1"), "PA1.rv1");
                List<string> lines = Vm53pa1Header("Auto2", "1");
                lines.AddRange(Enumerable.Range(0, 3).Select(n => Row(17, i =>
                    i == 1 ? Time(T0.AddMinutes(10 * n)) : i == 2 ? "00:10:00" : i == 14 ? (n == pauseRow ? "1" : "0") : "60.0")));
                Write(path, lines);
            }

            // A pause after the first row reports PauseData; a pause on the very first row reports
            // PauseNon.
            Assert.Equal(expected, OpenError(path));

            // The failed Open left its project in _projects. A pause on row 1 keeps one item
            // holding the one row before it; a pause on row 0 keeps no item.
            Assert.Equal(pauseRow, _projects[0].Count);
            if (pauseRow > 0) Assert.Equal(1, Records(_projects[0], 0).Count);
        }

        [Fact]
        public void VM55LvRecordsGoOnAcrossFilesAndFillTheGapsOfAnIntervalStore()
        {
            string store = Folder("Auto_0005");
            // X only, 190 Lv samples and no Leq item; the timer interval is swapped to 1m so that
            // missing samples are filled.
            List<string> control = VmControl("[VM-55]", "X", "100ms", "Off", 190, 0);
            control[control.IndexOf("Timer Auto Interval,Off")] = "Timer Auto Interval,1m";
            Write(Path.Combine(store, "Auto_0005.RNH"), control);
            // 185 samples (more than the 180 kept in memory), then one 300 ms after the last.
            Write(Path.Combine(store, "Auto_Lv", "VM_005_VLM_Lv _0001_0001.rnd"), new[] { "Store Name,0001", "Direction" }.Concat(
                Enumerable.Range(1, 185).Select(n => VmLpRow(34, n, 60.0f + n % 10, 32, ""))));
            // The second file holds only sample 188, dated T0 + 18.7 s, so samples 186 and 187 are
            // missing.
            Write(Path.Combine(store, "Auto_Lv", "VM_005_VLM_Lv _0001_0002.rnd"), new[] { "Store Name,0001", "Direction",
                VmLpRow(34, 188, 70.0f, 32, "") });

            AS60ConversionProject p = Open(store);

            AS60CutDownList r = Records(p, 0);
            // 185 read, two filled and one from the second file: 188 records.
            Assert.Equal(188, r.Count);
            // Sample 184: 60 + 184 % 10 = 64.
            Assert.Equal(64.0f, r[183].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvx));
            // Record 185 is the filled sample 186 at T0 + 185 * 100 ms. Filled records have no
            // level and a MeasTime of TimeSpan.MinValue.
            Assert.Equal(T0.AddMilliseconds(18500), r[185].EventDateTime);
            Assert.Equal(float.MinValue, r[185].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvx));
            Assert.Equal(TimeSpan.MinValue, r[186].MeasTime);
            Assert.Equal(70.0f, r[187].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvx));
            Assert.Equal(T0.AddMilliseconds(18700), r[187].EventDateTime);
        }

        #endregion

        #region error paths

        /// <summary>The four multi-file models: control file tag and keys, first Lv file, lines before its rows, row width.</summary>
        static readonly Dictionary<string, Tuple<string, string[], string, int, int>> Models = new Dictionary<string, Tuple<string, string[], string, int, int>>
        {
            { "VM55", Tuple.Create("[VM-55]", new string[0], "VM_005_VLM_Lv _0001_0001.rnd", 2, 34) },
            { "VM57", Tuple.Create("[VM-57]", new[] { "dB Standard,0.01m/s2" }, "VM_0005_VLM_Lv _0001_0001.rnd", 1, 36) },
            { "VX55RT", Tuple.Create("[VX-55RT]", new[] { "Octave Mode,1/3 Oct", "Frequency Weighting,Lv" }, "VM_005_OCT_Lv _0001_0001.rnd", 2, 103) },
            { "VX57RT", Tuple.Create("[VX-57RT]", new[] { "dB Standard,0.01m/s2", "Frequency Weighting (Band),Lv" }, "VM_0005_OCT_Lv _0001_0001.rnd", 1, 105) },
        };

        /// <summary>A one-axis Lv store of the model; rows null leaves out the Lv file.</summary>
        string MultiFileStore(string model, string channel, int lvCount, string[] rows, string interval = "Off")
        {
            // Folder Auto_0009 with one channel, 100 ms Lv, Leq off and no Leq data; the control
            // file's timer entry is swapped for interval. The Lv file gets Item4 copies of the
            // Store Name line before its rows and is left out when rows is null.
            var m = Models[model];
            string store = Folder("Auto_0009");
            List<string> control = VmControl(m.Item1, channel, "100ms", "Off", lvCount, 0, m.Item2);
            control[control.IndexOf("Timer Auto Interval,Off")] = "Timer Auto Interval," + interval;
            Write(Path.Combine(store, "Auto_0009.RNH"), control);
            if (rows != null)
                Write(Path.Combine(store, "Auto_Lv", m.Item3), Enumerable.Repeat("Store Name,0001", m.Item4).Concat(rows));
            return store;
        }

        /// <summary>
        /// Rows of the model's width for the given sample numbers, or a single sample 1 by default.
        /// VM rows put an empty marker in column 32; VX rows are dated T0 + 100 * (no - 1) ms with
        /// column 0 always 1. Both give X = 60 in the first level column.
        /// </summary>
        static string[] GoodRows(string model, params int[] samples)
        {
            int n = Models[model].Item5;
            return (samples.Length == 0 ? new[] { 1 } : samples).Select(no =>
                model.StartsWith("VM") ? VmLpRow(n, no, 60.0f, 32, "") : VxLpRow(n, T0.AddMilliseconds(100 * (no - 1)), 60.0f)).ToArray();
        }

        /// <summary>With a timer interval, the samples missing between two rows are filled with empty records.</summary>
        [Theory]
        [InlineData("VM55")]
        [InlineData("VM57")]
        [InlineData("VX55RT")]
        [InlineData("VX57RT")]
        public void IntervalStoreFillsMissingSamples(string model)
        {
            // Samples 1 and 4 with a 1m timer: samples 2 and 3 are filled, giving four records.
            AS60ConversionProject p = Open(MultiFileStore(model, "X", 2, GoodRows(model, 1, 4), "1m"));

            AS60CutDownList r = Records(p, 0);
            Assert.Equal(4, r.Count);
            Assert.Equal(T0.AddMilliseconds(200), r[2].EventDateTime);
            Assert.Equal(TimeSpan.MinValue, r[1].MeasTime);
            // Sample 3 is filled: it is dated T0 + 200 ms but has no level, while sample 4 keeps
            // its 60.
            Assert.Equal(float.MinValue, r[2].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvx));
            Assert.Equal(60.0f, r[3].GetCalcItems(DataKind.Lv, DataAdditionKind.Lvx));
        }

        [Theory]
        [InlineData("VM55")]
        [InlineData("VM57")]
        [InlineData("VX55RT")]
        [InlineData("VX57RT")]
        public void MultiFileStoreWithoutItsFirstLvFileIsNonFile(string model)
        {
            // With rows null, the control file has no Lv file beside it.
            Assert.Equal(StoreError.NonFile, OpenError(MultiFileStore(model, "X", 1, null)));
        }

        [Theory]
        [InlineData("VM55")]
        [InlineData("VM57")]
        [InlineData("VX55RT")]
        [InlineData("VX57RT")]
        public void MultiFileStoreWhoseLvFileHasNoReadableRowIsNonFile(string model)
        {
            // A row of three fields is too short to read as a sample.
            Assert.Equal(StoreError.NonFile, OpenError(MultiFileStore(model, "X", 1, new[] { "1,2020/01/02 10:00:00.0,60.0" })));
        }

        [Theory]
        [InlineData("VM55")]
        [InlineData("VM57")]
        [InlineData("VX55RT")]
        [InlineData("VX57RT")]
        public void MultiFileStoreWithNoDataCountIsNonFile(string model)
        {
            // Lv Data Number is 0 while the file holds a good row.
            Assert.Equal(StoreError.NonFile, OpenError(MultiFileStore(model, "X", 0, GoodRows(model))));
        }

        [Theory]
        [InlineData("VM55")]
        [InlineData("VM57")]
        [InlineData("VX55RT")]
        [InlineData("VX57RT")]
        public void MultiFileStoreNamingAnUnknownAxisIsCheckOff(string model)
        {
            // W names no axis.
            Assert.Equal(StoreError.CheckOff, OpenError(MultiFileStore(model, "W", 1, GoodRows(model))));
        }

        /// <summary>
        /// Four failures on one store in turn; each step keeps the changes of the steps before it.
        /// </summary>
        [Fact]
        public void VM53AStoreErrors()
        {
            // No .rvd file beside the header.
            string store = Vm53aLeqStore();
            File.Delete(Path.Combine(store, "Rec_0000.rvd"));
            Assert.Equal(StoreError.NonFile, OpenError(store));
            // An empty .rvd file.
            File.WriteAllText(Path.Combine(store, "Rec_0000.rvd"), "");
            Assert.Equal(StoreError.NonFile, OpenError(store));
            // A frequency weighting other than Lv or Lva.
            string header = Path.Combine(store, "Rec01.RVH");
            // A heading and a good row are put back, so the weighting is what fails.
            Write(Path.Combine(store, "Rec_0000.rvd"), new[] { "No", Vm53aLeqRow(T0, 60, "", "") });
            File.WriteAllText(header, File.ReadAllText(header).Replace("Frequency-weight,Lv", "Frequency-weight,dB"));
            Assert.Equal(StoreError.NonFile, OpenError(store));
            // A header without its data count.
            File.WriteAllText(header, File.ReadAllText(header).Replace("Data number", "Data"));
            // The dB weighting is still in place; with the data count missing as well, the
            // expected code is CheckOff.
            Assert.Equal(StoreError.CheckOff, OpenError(store));
        }

        [Fact]
        public void VM53PA1StoreErrors()
        {
            string file = Path.Combine(Folder("PA1"), "PA1.rv1");
            // A Leq file whose header never ends.
            List<string> lines = Vm53pa1Header("Auto2", "1");
            // Dropping HeaderEnd and padding with five dashes leaves a header with no end.
            lines.RemoveAt(lines.Count - 1);
            lines.AddRange(Enumerable.Repeat("-", 5));
            Write(file, lines);
            Assert.Equal(StoreError.NonFile, OpenError(file));
            // A file of another model.
            lines[0] = "VM-53A";
            Write(file, lines);
            // The header still has no end, yet a VM-53A model line is expected to give CheckOff.
            Assert.Equal(StoreError.CheckOff, OpenError(file));
        }

        #endregion
            #region level colours

        /// <summary>The level colours of the three vibration lists, changed, saved with the settings and read back.</summary>
        [Fact]
        public void LevelColoursAreReadBackAfterTheSettingsAreSaved()
        {
            // The configuration is one shared instance. SystemFolder is pointed at the test's root
            // so that LoadFromXML and SaveToXML work there. The finally block restores the folder
            // and calls Init, so later tests of the collection start from a reset configuration.
            AS60Config config = AS60Config.Instance();
            string system = SystemFolderReplace.Instance().SystemFolder;
            SystemFolderReplace.Instance().SystemFolder = _root;
            try
            {
                config.LoadFromXML();
                // The first index picks the gradation (read back below with Calc for 1 and Channel
                // for 0); the second picks the entry in it.
                config.AnalysisConfig.VibrationGradationList[1][0].Color = Color.FromArgb(255, 1, 2, 3);  // Lv, X
                config.AnalysisConfig.VM55GradationList[1][5].Color = Color.FromArgb(255, 4, 5, 6);       // Leq, Lvz
                config.AnalysisConfig.VX55RTGradationList[0][7].Color = Color.FromArgb(255, 7, 8, 9);     // Lv, 1.25 Hz X
                // Save, Init and load again, so the checks read the colours through a reload of
                // the saved settings.
                config.SaveToXML();
                config.Init();
                config.LoadFromXML();

                AnalysisConfig a = config.AnalysisConfig;
                // Colours are compared by ToArgb because Color equality also compares name and
                // known-colour state, which the set colour and the one read back need not share.
                Assert.Equal(Color.FromArgb(255, 1, 2, 3).ToArgb(), a.VibrationGradationList.GetColor(VibrationGradation.Calc, DataKind.Lv, DataAdditionKind.Lvax).ToArgb());
                Assert.Equal(Color.FromArgb(255, 4, 5, 6).ToArgb(), a.VM55GradationList.GetColor(VibrationGradation.Calc, DataKind.Leq, DataAdditionKind.Lvz).ToArgb());
                Assert.Equal(Color.FromArgb(255, 7, 8, 9).ToArgb(), a.VX55RTGradationList.GetColor(VibrationGradation.Channel, DataKind.Lv, DataAdditionKind.OctThird_1_25_X).ToArgb());
                // An entry left untouched, the Calc Lvx colour of the VX-55RT list, is expected to
                // be white.
                Assert.Equal(Color.White, a.VX55RTGradationList.GetColor(VibrationGradation.Calc, DataKind.Lv, DataAdditionKind.Lvx));
            }
            finally
            {
                SystemFolderReplace.Instance().SystemFolder = system;
                config.Init();
            }
        }

        #endregion
    }
}
