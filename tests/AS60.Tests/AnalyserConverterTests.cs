/*
 * Builds small stores in each real-time analyser's own layout under a temporary folder, opens them
 * through Open, and checks the project items, data kinds, record times, values and over and marker
 * lists that result. Each model has a Make method that writes a valid store, an Assert method or
 * test that checks the two items it yields (Lp at index 0, Leq at index 1), and a Theory that
 * damages one part of a fresh store and expects a given StoreError from Refused. Every level is
 * written by a formula in record, block and column index, so the assertions can recompute each
 * expected value from the same indices. Records reopens an item's converted data file so values
 * are checked as stored, not as parsed.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using Drameza.ELVERIX.AS60;
using Drameza.ELVERIX.AS60.DataProcess;
using Xunit;

namespace AS60.Tests
{
    /// <summary>
    /// The real-time analysers' stores (NX-42RT, NX-62RT, NX-43RT, NX-63RT, SX-A1RT) opened through
    /// AS60ConversionProject.Add, as the analysis window opens them. Each test writes a small store of
    /// the meter's own format in a temporary folder. The SX-A1RT marker database is made with
    /// System.Data.SQLite, whose native part must load on this machine (the Linux x64 build that the
    /// package carries is copied beside the library).
    /// </summary>
    public class AnalyserConverterTests : TestStores
    {
        /// <summary>
        /// Local time with no kind; the NX stores write their times as plain text, and records are
        /// expected at this instant plus 100 ms per Lp record or 1 s per Leq block.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2020, 1, 2, 10, 0, 0);

        public AnalyserConverterTests() : base("as60rta_")
        {
        }

        /// <summary>The marker database's pooled connections are closed before the folder goes.</summary>
        public override void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            base.Dispose();
        }

        #region helpers

        /// <summary>
        /// Builds one text column per index, so a row's values can be written from a formula, e.g.
        /// Seq(3, c =&gt; c.ToString()) gives "0", "1", "2".
        /// </summary>
        private static IEnumerable<string> Seq(int count, Func<int, string> text)
        {
            return Enumerable.Range(0, count).Select(text);
        }

        /// <summary>NX-43RT/63RT levels are fixed-width: " 45.3".</summary>
        private static string Db(double value)
        {
            // The "0.0" format plus padding to five characters gives " 45.3" for 45.3 and "100.0"
            // for 100; the values used here stay below 100, so every field is five characters
            // wide.
            return value.ToString("0.0").PadLeft(5);
        }

        private StoreError Refused(string path)
        {
            // Open must throw StoreDataException; the test gets back only its StoreException code
            // so each Theory case can compare it with the expected StoreError.
            return Assert.Throws<StoreDataException>(() => Open(path)).StoreException;
        }

        /// <summary>The records of item index, read back from the suite's own data file.</summary>
        private static List<AS60ConversionItem> Records(AS60ConversionProject project, int index)
        {
            AS60ConversionReadFile file = new AS60ConversionReadFile();
            // LoadFromFile is asserted to succeed before reading, and it is given the item's own
            // DataItem, so each record's CalcItems come back in the order that AssertKinds checks.
            Assert.True(file.LoadFromFile(project.CurrentFolderName + project[index].CurrentStoreDataFileName,
                                          project[index].Data.InformationData.DataItem));
            List<AS60ConversionItem> records = new List<AS60ConversionItem>();
            // DataCount is a long, so the counter is a long as well; every record is read in file
            // order before Close.
            for (long i = 0; i < file.DataCount; i++)
            {
                records.Add(file.ReadItem());
            }
            file.Close();
            return records;
        }

        private static void AssertValues(IEnumerable<double> expected, AS60ConversionItem record)
        {
            // Values are stored as floats, so the comparison is to three decimal places: 60.1 read
            // back as a float differs from the double 60.1 only near the seventh digit.
            float[] actual = record.CalcItems.Select(c => c.Value).ToArray();
            double[] want = expected.ToArray();
            // A length mismatch fails here, before any value is compared, so a wrong band count
            // shows up as a count error, not as a shifted value.
            Assert.Equal(want.Length, actual.Length);
            for (int i = 0; i < want.Length; i++)
            {
                Assert.Equal(want[i], actual[i], 3);
            }
        }

        private static void AssertKinds(AS60ConversionInformation info, DataKind[] main, DataKind band, IEnumerable<DataAdditionKind> bands)
        {
            List<CalcItemsBase> items = info.DataItem.Items;
            // The expected Index list is the main kinds followed by the band kind once per band,
            // e.g. four main kinds and eleven bands give fifteen items, the last eleven all LZF.
            Assert.Equal(main.Concat(bands.Select(b => band)), items.Select(c => c.Index));
            // Octave runs in parallel: Main for each main kind, then the band list entries in
            // order, so both the kind and its band position are checked item by item.
            Assert.Equal(main.Select(m => DataAdditionKind.Main).Concat(bands), items.Select(c => c.Octave));
        }

        #endregion

        #region NX-42RT / NX-62RT

        /// <summary>
        /// Auto_0001\Auto_0001.RNH (settings), Auto_Lp\NL_001_OCT_Lp _0001_0001.rnd (three 100 ms
        /// records) and Auto_Leq\NL_001_OCT_Leq_0001_0001.rnd (two 1 s blocks).
        /// </summary>
        private string MakeNX42Style(string model, int bands)
        {
            // The settings file and its Auto_Lp and Auto_Leq folders all sit in one store folder,
            // whose path is what Open is given.
            string store = Path.Combine(_root, "Auto_0001");
            List<string> header = new List<string> {
                "[" + model + "]", "Type," + model, "Serial Number,00123456", "Index Number,1", "Store Name,0001",
                "Lp Data Number,3", "Leq Data Number,2", "Lp Store Interval,100 ms", "Leq Calculation Interval,1 s",
                "Octave Mode,Octave", "Display Sub Channel,Off", "Frequency Weighting,A", "Time Weighting,F",
                "Frequency Weighting (Sub),C", "Time Weighting (Sub),F", "Frequency Weighting (Band),Z", "Time Weighting (Band),F",
                "Display Partial Over All,Off", "Lmax Type,Time",
                "Percentile 1,5", "Percentile 2,10", "Percentile 3,50", "Percentile 4,90", "Percentile 5,95",
                "Ly Type,Off", "Ly2 Type,Off", "Measurement Start Time,2020/01/02 10:00:00",
                "Measurement Stop Time,2020/01/02 10:00:02", "Measure Time,00:00:02", "Timer Auto Interval,Off" };
            // Only the NX-62RT header gets the filter lines; the refusal test removes "LPF Cutoff
            // Frequency" to make this model's header incomplete.
            if (model == "NX-62RT")
            {
                header.Add("HPF Mode,Off");
                header.Add("LPF Cutoff Frequency,20 kHz");
            }
            Write(Path.Combine(store, "Auto_0001.RNH"), header);

            // Lp: two heading lines; number, time, LAF, LAeq, LAFmax, LAFmin, the bands, over, under, -, marker 1, marker 2.
            List<string> lp = new List<string> { "Lp", "No.,Time" };
            for (int r = 0; r < 3; r++)
            {
                // Time "10:00:00." plus r is read as tenths of a second, so records fall at 0, 100
                // and 200 ms; value column c of record r is 50 + r + 0.5c, e.g. record 1, column 2
                // gives 52.0. Record 1 carries "Over" and record 2 a marker 1 flag.
                lp.Add(r + ",2020/01/02 10:00:00." + r + "," + string.Join(",", Seq(4 + bands, c => (50 + r + c * 0.5).ToString("0.0")))
                       + "," + (r == 1 ? "Over" : "-") + ",-,-," + (r == 2 ? "1" : "-") + ",-");
            }
            Write(Path.Combine(store, "Auto_Lp", "NL_001_OCT_Lp _0001_0001.rnd"), lp);

            // Leq: one heading line; per block a line, the start, the measuring time, a column heading,
            // nine rows (Leq, LE, Lmax, Lmin, LN1-5) of the main value and the bands, Over, Under, a blank line.
            List<string> leq = new List<string> { "Leq" };
            for (int b = 0; b < 2; b++)
            {
                // Block b starts at 10:00:0b, so block 0 is at 10:00:00 and block 1 one second
                // later, each lasting 1 s.
                leq.AddRange(new[] { "Block", "Start Time,2020/01/02 10:00:0" + b, "Measurement Time,00:00:01", "Band" });
                for (int r = 0; r < 9; r++)
                {
                    // Row r of block b has the main value and then the bands, column c being 60 +
                    // b + r + 0.1c, e.g. block 1, row 2, column 3 gives 63.3; each row ends with a
                    // trailing comma.
                    leq.Add("L" + r + "," + string.Join(",", Seq(1 + bands, c => (60 + b + r + c * 0.1).ToString("0.0"))) + ",");
                }
                // Only block 1 is flagged Over, which the Leq assertion expects at Start plus one
                // second.
                leq.AddRange(new[] { "Over," + (b == 1 ? "Over" : "-"), "Under,-", "" });
            }
            Write(Path.Combine(store, "Auto_Leq", "NL_001_OCT_Leq_0001_0001.rnd"), leq);
            return store;
        }

        private void AssertNX42Style(AS60ConversionProject project, MachineType machine, DataAdditionKind[] bandList)
        {
            // The NX-42RT/62RT files written here have no POA column, so POA is dropped from the
            // model's band list before counting bands.
            DataAdditionKind[] bands = bandList.Where(b => b != DataAdditionKind.POA).ToArray();
            Assert.Equal(2, project.Count);

            AS60ConversionInformation lp = project[0].Data.InformationData;
            Assert.Equal(machine, lp.MachineName);
            Assert.Equal(StoreMeasurementMode.Lp, lp.MeasurementMode);
            // Each item's store file name is the store folder name with "_Lp" or "_Leq" added.
            Assert.Equal("Auto_0001_Lp", lp.StoreFileName);
            Assert.Equal("00123456", lp.SerialNumber);
            // Lp items are the four main kinds in file column order, then one LZF item per band.
            AssertKinds(lp, new[] { DataKind.LAF, DataKind.LAeq, DataKind.LAFmax, DataKind.LAFmin }, DataKind.LZF, bands);
            List<AS60ConversionItem> records = Records(project, 0);
            Assert.Equal(3, records.Count);
            for (int r = 0; r < 3; r++)
            {
                Assert.Equal(Start.AddMilliseconds(100 * r), records[r].EventDateTime);
                Assert.Equal(TimeSpan.FromMilliseconds(100), records[r].MeasTime);
                // Expected values use 4 + bands.Length columns, so this only passes if the band
                // list, less POA, has as many entries as the band columns MakeNX42Style wrote.
                AssertValues(Enumerable.Range(0, 4 + bands.Length).Select(c => 50 + r + c * 0.5), records[r]);
            }
            // Record 1 was flagged Over and record 2 carried marker 1, hence the 100 ms and 200 ms
            // starts.
            Assert.Equal(Start.AddMilliseconds(100), lp.OverDataList[0].StartDate);
            Assert.Equal(Start.AddMilliseconds(200), lp.Marker1List[0].StartDate);

            AS60ConversionInformation leq = project[1].Data.InformationData;
            Assert.Equal(machine, leq.MachineName);
            Assert.Equal(StoreMeasurementMode.Leq, leq.MeasurementMode);
            Assert.Equal("Auto_0001_Leq", leq.StoreFileName);
            // Nine rows, each with the main value and every band, e.g. eleven bands give 9 × 12 =
            // 108 items.
            Assert.Equal(9 * (1 + bands.Length), leq.DataItem.Count);
            // The first two items are the Leq row's main value (LAeq) and its first band (LZeq),
            // confirming the Leq layout is row by row, main value first.
            Assert.Equal(new[] { DataKind.LAeq, DataKind.LZeq }, leq.DataItem.Items.Take(2).Select(c => c.Index).ToArray());
            records = Records(project, 1);
            Assert.Equal(2, records.Count);
            for (int b = 0; b < 2; b++)
            {
                Assert.Equal(Start.AddSeconds(b), records[b].EventDateTime);
                Assert.Equal(TimeSpan.FromSeconds(1), records[b].MeasTime);
                // Expected values run row by row, then column by column, the same order in which
                // the rows were written.
                AssertValues(Enumerable.Range(0, 9).SelectMany(r => Enumerable.Range(0, 1 + bands.Length).Select(c => 60 + b + r + c * 0.1)), records[b]);
            }
            Assert.Equal(Start.AddSeconds(1), leq.OverDataList[0].StartDate);
        }

        [Fact]
        public void NX42RTStoreGivesItsLpAndLeqRecords()
        {
            // The eleven band columns written here must match Octave1List with POA removed for the
            // counts to agree.
            AssertNX42Style(Open(MakeNX42Style("NX-42RT", 11)), MachineType.NX42RT, CommonConst.Octave1List);
        }

        [Fact]
        public void NX62RTStoreGivesItsLpAndLeqRecordsFromOneHertz()
        {
            AS60ConversionProject project = Open(MakeNX42Style("NX-62RT", 15));
            // Fifteen band columns for the NX-62RT, matched against its own band list; the
            // low-pass value is taken verbatim from the header's "LPF Cutoff Frequency" line.
            AssertNX42Style(project, MachineType.NX62RT, CommonConst.Octave1_62List);
            Assert.Equal("20 kHz", project[0].Data.InformationData.LowPassFrequency);
        }

        [Theory]
        [InlineData("NX-42RT", "header", StoreError.CheckOff)]
        [InlineData("NX-62RT", "header", StoreError.CheckOff)]
        [InlineData("NX-42RT", "no Lp file", StoreError.NonFile)]
        [InlineData("NX-42RT", "Lp file without records", StoreError.NonFile)]
        [InlineData("NX-42RT", "Leq file without blocks", StoreError.NonFile)]
        public void NX42StyleStoreThatCannotBeReadIsRefused(string model, string fault, StoreError expected)
        {
            // A complete store is written first, so each case breaks exactly one thing; band
            // counts match the two valid-store tests.
            string store = MakeNX42Style(model, model == "NX-62RT" ? 15 : 11);
            string header = Path.Combine(store, "Auto_0001.RNH");
            switch (fault)
            {
                case "header":
                    // NX-42RT needs its index number, NX-62RT also its low-pass setting.
                    string key = model == "NX-62RT" ? "LPF Cutoff Frequency" : "Index Number";
                    // Rewrites the settings file without every line starting with the key, so the
                    // header lacks that setting; this is expected to give CheckOff.
                    File.WriteAllLines(header, File.ReadAllLines(header).Where(l => !l.StartsWith(key)));
                    break;
                case "no Lp file":
                    // Deleting the whole Auto_Lp folder leaves no Lp file; expected to give
                    // NonFile.
                    Directory.Delete(Path.Combine(store, "Auto_Lp"), true);
                    break;
                case "Lp file without records":
                    // Only the two heading lines remain, so the Lp file exists but holds no
                    // records.
                    Write(Path.Combine(store, "Auto_Lp", "NL_001_OCT_Lp _0001_0001.rnd"), new[] { "Lp", "No.,Time" });
                    break;
                case "Leq file without blocks":
                    // Only the "Leq" heading remains, so no block can be read.
                    Write(Path.Combine(store, "Auto_Leq", "NL_001_OCT_Leq_0001_0001.rnd"), new[] { "Leq" });
                    break;
            }
            Assert.Equal(expected, Refused(store));
        }

        #endregion

        #region NX-43RT / NX-63RT

        /// <summary>
        /// Auto_0001\Auto_0001.RNH (settings, main channel only), Auto_Lp_01\NL_0002_OCT_Lp _0001_0001.rnd
        /// (three 100 ms records) and Auto_Leq\NL_0002_OCT_Leq_0001_0001.rnd (two 1 s blocks).
        /// </summary>
        private string MakeNX43Style(string model, int bands)
        {
            // Same folder name as the NX-42RT store, but the Lp file goes into Auto_Lp_01 and both
            // data file names use NL_0002.
            string store = Path.Combine(_root, "Auto_0001");
            Write(Path.Combine(store, "Auto_0001.RNH"), new[] {
                "[" + model + "]", "Type," + model, "Serial Number,00654321", "Index Number,2", "Store Name,0001",
                "Lp Data Number,3", "Leq Data Number,2", "Lp Store Interval,100 ms", "Leq Calculation Interval,1 s",
                "Moving Leq Interval,Off", "Octave Mode,Octave", "Additional Band,Off",
                "Main Channel,On", "Sub Channel1,Off", "Sub Channel2,Off", "Sub Channel3,Off",
                "Frequency Weighting (Main),A", "Frequency Weighting (Sub1),C", "Frequency Weighting (Sub2),C", "Frequency Weighting (Sub3),C",
                "Time Weighting (Main),F", "Time Weighting (Sub1),F", "Time Weighting (Sub2),F", "Time Weighting (Sub3),F",
                "Frequency Weighting (Band),Z", "Time Weighting (Band),F", "Time Weighting (Band2),S",
                "Display Partial Over All,Off", "Lmax Type,Time",
                "Percentile 1,5", "Percentile 2,10", "Percentile 3,50", "Percentile 4,90", "Percentile 5,95",
                "Measurement Start Time,2020/01/02 10:00:00", "Measurement Stop Time,2020/01/02 10:00:02",
                "Total Measurement Time,00:00:02", "Timer Auto Interval,Off" });

            // Lp: one heading line; number, time, six main values, main over, main under, POA, the bands,
            // band over, markers 1-4.
            List<string> lp = new List<string> { "No.,Time" };
            for (int r = 0; r < 3; r++)
            {
                // Six main values Db(50 + r + c), main over (record 1), main under, then POA and
                // the bands as Db(40 + r + 0.5c), band over, and markers 1 to 4 with marker 1 set
                // on record 2; e.g. record 2, band column 3 gives " 43.5".
                lp.Add(r + ",2020/01/02 10:00:00." + r + "," + string.Join(",", Seq(6, c => Db(50 + r + c)))
                       + "," + (r == 1 ? "Over" : "-") + ",-," + string.Join(",", Seq(1 + bands, c => Db(40 + r + c * 0.5)))
                       + ",-," + (r == 2 ? "1" : "-") + ",-,-,-");
            }
            Write(Path.Combine(store, "Auto_Lp_01", "NL_0002_OCT_Lp _0001_0001.rnd"), lp);

            // Leq: per block a heading, the start, the measuring time, [DATA], thirteen rows (main value,
            // then POA and the bands but for Lpeak, LIeq and Ltm5), Over, Under, a blank line.
            List<string> leq = new List<string>();
            for (int b = 0; b < 2; b++)
            {
                // Unlike the NX-42RT file, each block has its own "[Report Of Measurement Data]"
                // heading and a "[DATA]" line, with no file heading.
                leq.AddRange(new[] { "[Report Of Measurement Data]", "Start Time,2020/01/02 10:00:0" + b, "Measurement Time,00:00:01", "[DATA]" });
                for (int r = 0; r < 13; r++)
                {
                    // Rows 0 to 9 carry the main value, POA and the bands (2 + bands values); rows
                    // 10 to 12 carry only the main value, e.g. eleven bands give 13 values and
                    // then 1.
                    leq.Add("L" + r + "," + string.Join(",", Seq(r < 10 ? 2 + bands : 1, c => Db(60 + b + r + c * 0.1))));
                }
                // The Over line has a main and a band flag; only block 1 sets the main one.
                leq.AddRange(new[] { "Over," + (b == 1 ? "Over" : "-") + ",-", "Under,-", "" });
            }
            Write(Path.Combine(store, "Auto_Leq", "NL_0002_OCT_Leq_0001_0001.rnd"), leq);
            return store;
        }

        private void AssertNX43Style(AS60ConversionProject project, MachineType machine, DataAdditionKind[] bandList)
        {
            DataAdditionKind[] bands = bandList.Where(b => b != DataAdditionKind.POA).ToArray();
            Assert.Equal(2, project.Count);

            AS60ConversionInformation lp = project[0].Data.InformationData;
            Assert.Equal(machine, lp.MachineName);
            Assert.Equal(StoreMeasurementMode.Lp, lp.MeasurementMode);
            Assert.Equal("Auto_0001_Lp", lp.StoreFileName);
            // POA is added back as the first band item here because this model's Lp file writes a
            // POA column before the bands.
            AssertKinds(lp, new[] { DataKind.LAF, DataKind.LAeq, DataKind.LAFmax, DataKind.LAFmin, DataKind.LApeak, DataKind.LAIeq },
                        DataKind.LZF, new[] { DataAdditionKind.POA }.Concat(bands));
            List<AS60ConversionItem> records = Records(project, 0);
            Assert.Equal(3, records.Count);
            for (int r = 0; r < 3; r++)
            {
                Assert.Equal(Start.AddMilliseconds(100 * r), records[r].EventDateTime);
                // Six main values 50 + r + c, then POA and the bands 40 + r + 0.5c, in the column
                // order written.
                AssertValues(Enumerable.Range(0, 6).Select(c => 50.0 + r + c)
                             .Concat(Enumerable.Range(0, 1 + bands.Length).Select(c => 40 + r + c * 0.5)), records[r]);
            }
            // Masking the record's Supplement with Marker1 checks that flag alone, whatever other
            // flags the record has.
            Assert.Equal(DataSup.Marker1, records[2].Supplement & DataSup.Marker1);
            Assert.Equal(Start.AddMilliseconds(200), lp.Marker1List[0].StartDate);

            AS60ConversionInformation leq = project[1].Data.InformationData;
            Assert.Equal(StoreMeasurementMode.Leq, leq.MeasurementMode);
            // Ten rows of main, POA and bands plus three main-only rows, e.g. eleven bands give 10
            // × 13 + 3 = 133 items.
            Assert.Equal(10 * (2 + bands.Length) + 3, leq.DataItem.Count);
            records = Records(project, 1);
            Assert.Equal(2, records.Count);
            for (int b = 0; b < 2; b++)
            {
                Assert.Equal(Start.AddSeconds(b), records[b].EventDateTime);
                Assert.Equal(TimeSpan.FromSeconds(1), records[b].MeasTime);
                // Rows 10 to 12 contribute a single value each, mirroring the row lengths
                // MakeNX43Style wrote.
                AssertValues(Enumerable.Range(0, 13).SelectMany(r => Enumerable.Range(0, r < 10 ? 2 + bands.Length : 1).Select(c => 60 + b + r + c * 0.1)), records[b]);
            }
        }

        [Fact]
        public void NX43RTStoreGivesItsLpAndLeqRecords()
        {
            // Eleven band columns; Octave1_ListRT1 less POA must have eleven entries for the item
            // count to match.
            AssertNX43Style(Open(MakeNX43Style("NX-43RT", 11)), MachineType.NX43RT, CommonConst.Octave1_ListRT1);
        }

        [Fact]
        public void NX63RTStoreGivesItsLpAndLeqRecordsFromOneHertz()
        {
            // Fifteen band columns against the NX-63RT list; store layout and checks are otherwise
            // those of the NX-43RT.
            AssertNX43Style(Open(MakeNX43Style("NX-63RT", 15)), MachineType.NX63RT, CommonConst.Octave1_63ListRT1);
        }

        [Theory]
        [InlineData("header", StoreError.CheckOff)]
        [InlineData("no Lp file", StoreError.NonFile)]
        [InlineData("Leq file without blocks", StoreError.NonFile)]
        public void NX43RTStoreThatCannotBeReadIsRefused(string fault, StoreError expected)
        {
            string store = MakeNX43Style("NX-43RT", 11);
            switch (fault)
            {
                case "header":
                    string header = Path.Combine(store, "Auto_0001.RNH");
                    // Dropping "Main Channel" leaves the channel settings incomplete; expected to
                    // give CheckOff.
                    File.WriteAllLines(header, File.ReadAllLines(header).Where(l => !l.StartsWith("Main Channel")));
                    break;
                case "no Lp file":
                    // Only the Lp file is deleted; its Auto_Lp_01 folder stays, and NonFile is
                    // expected all the same.
                    File.Delete(Path.Combine(store, "Auto_Lp_01", "NL_0002_OCT_Lp _0001_0001.rnd"));
                    break;
                case "Leq file without blocks":
                    // The Leq file exists but is empty, so it has no block heading at all.
                    Write(Path.Combine(store, "Auto_Leq", "NL_0002_OCT_Leq_0001_0001.rnd"), new string[0]);
                    break;
            }
            Assert.Equal(expected, Refused(store));
        }

        #endregion

        #region SX-A1RT

        /// <summary>
        /// UTC, because Unix measures from the UTC epoch and the binary files and marker database
        /// store times as milliseconds from it.
        /// </summary>
        private static readonly DateTime SxStart = new DateTime(2020, 1, 2, 10, 0, 0, DateTimeKind.Utc);

        private static long Unix(DateTime time)
        {
            // Milliseconds since 1970-01-01 UTC, e.g. SxStart gives 1577959200000.
            return (long)(time - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        private static void Chars(BinaryWriter w, string text, int count)
        {
            // Pads with spaces or cuts to exactly count ASCII bytes, e.g. "Unit A" in a 40-byte
            // field is followed by 34 spaces, so every fixed field keeps its width.
            w.Write(Encoding.ASCII.GetBytes(text.PadRight(count).Substring(0, count)));
        }

        private static void Shorts(BinaryWriter w, params int[] values)
        {
            foreach (int v in values)
            {
                // Each value is written as a two-byte short; all values passed here fit in that
                // range.
                w.Write((short)v);
            }
        }

        /// <summary>A level as the file stores it, in tenths of a dB: record r, field f (bands from 100).</summary>
        private static short Raw(int r, int f)
        {
            // Record r and field f give 500 + 10r + f tenths of a dB, e.g. record 1, band 2, field
            // 1 is 500 + 10 + 121 = 631, read back as 63.1 dB.
            return (short)(500 + r * 10 + f);
        }

        /// <summary>
        /// One channel's Oct\RT_Short_*.bin (Lp) or RT_Long_*.bin (Leq): RIFF, TYPE, CSET with its channel
        /// item, BAND with the channel's band settings (octave, A, F, percentiles 5/10/50/90/95), PADI and
        /// data, then per record the main item and sixteen octave bands. The first band of record 1 is
        /// overloaded.
        /// </summary>
        private static void WriteSx(string path, bool isLong, long recordTime, int interval)
        {
            // The Oct folder is created here, so WriteSx can write a channel file into a new
            // measurement folder.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                // The RIFF and CSET chunk sizes and the data chunk size are written as zero; TYPE,
                // BAND and PADI get fixed sizes of 16, 38 and 4.
                Chars(w, "RIFF", 4); w.Write(0); Chars(w, "SXA1", 4);
                // The TYPE name decides whether the file is an Lp (RT_Short) or Leq (RT_Long)
                // file.
                Chars(w, "TYPE", 4); w.Write(16); Chars(w, isLong ? "RT_Long" : "RT_Short", 8); w.Write((ushort)1); Chars(w, "", 6);
                Chars(w, "CSET", 4); w.Write(0); Chars(w, "SX-A1RT", 12); w.Write((ushort)1); w.Write((ushort)1);
                // Start time and record length both in milliseconds; recordTime also sets how many
                // records the loop below writes.
                w.Write(Unix(SxStart)); w.Write(recordTime);
                Shorts(w, 1, 1, 0, 3);                                  // channels equipped and enabled, edit flag, unit ID
                Chars(w, "Unit A", 40); Chars(w, "SX-A1", 8); Chars(w, "00777777", 16); w.Write(new byte[16]);
                Shorts(w, 0, 0, 0); w.Write(0); Shorts(w, 0); w.Write(0); Shorts(w, 0);   // no trigger
                w.Write(0L); w.Write(0L); w.Write(0); Shorts(w, 0, 0, 0, 0); Chars(w, "", 22);
                // "Room 1" and "Unit A" come back as Memo1 and Memo2 of each item.
                Chars(w, "Room 1", 40); Shorts(w, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0); Chars(w, "Pa", 8);
                w.Write(1.0); w.Write(1.0); w.Write(0.0); w.Write(20e-6); w.Write((ushort)0); w.Write((ushort)0); Chars(w, "", 10);
                Chars(w, "BAND", 4); w.Write(38); Shorts(w, isLong ? 1 : 0);
                // An Lp file puts the interval in the first field and 1000 in the second; a Leq
                // file puts 100 first and the interval second, so the out-of-range case changes
                // the Lp store interval.
                w.Write(isLong ? 100 : interval); w.Write(isLong ? interval : 1000); Shorts(w, 0, 0); Chars(w, "", 24);
                Shorts(w, 0, 0, 0, 0, 16, 0, 15, 0, 0, 0, 0, 0, 50, 100, 500, 900, 950); Chars(w, "", 10);
                Chars(w, "PADI", 4); w.Write(4); Chars(w, "", 4);
                Chars(w, "data", 4); w.Write(0);
                // Records count = recordTime / interval, e.g. 300 / 100 = 3 Lp and 2000 / 1000 = 2
                // Leq records; the interval > 0 check avoids dividing by zero, and a huge interval
                // yields no records.
                for (int r = 0; interval > 0 && r < recordTime / interval; r++)
                {
                    w.Write((short)0);
                    // Main fields: eighteen in a Leq record, eight in an Lp record, then zero
                    // padding of 44 or 24 bytes.
                    for (int f = 0; f < (isLong ? 18 : 8); f++)
                    {
                        w.Write(Raw(r, f));
                    }
                    Chars(w, "", isLong ? 44 : 24);
                    for (int b = 0; b < 16; b++)
                    {
                        if (b == 0)
                        {
                            // Only band 0 is preceded by a flag short, set to 1 in record 1, which
                            // the test expects as an over entry at 100 ms.
                            w.Write((short)(r == 1 ? 1 : 0));
                        }
                        // Each band has eight fields in a Leq record and three in an Lp record,
                        // numbered from 100 + 10b so band values never overlap the main fields.
                        for (int f = 0; f < (isLong ? 8 : 3); f++)
                        {
                            w.Write(Raw(r, 100 + b * 10 + f));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Proj\Proj.mkr (the marker database), Proj\M001\M001.rnh (settings) and Proj\M001\Oct\ with
        /// three 100 ms Lp records and two 1 s Leq records.
        /// </summary>
        private string MakeSXA1RT()
        {
            string project = Path.Combine(_root, "Proj");
            string measurement = Path.Combine(project, "M001");
            Write(Path.Combine(measurement, "M001.rnh"), new[] {
                "[Common Settings]", "Product Type=SX-A1RT", "Start Time=2020/01/02 10:00:00", "Unit Name=Unit A", "Unit ID=3",
                "Total Enabled Channels=1", "Calculation Interval=1 s" });
            // 300 ms of 100 ms records gives three Lp records; 2000 ms of 1000 ms records gives
            // two Leq records.
            WriteSx(Path.Combine(measurement, "Oct", "RT_Short_0001.bin"), false, 300, 100);
            WriteSx(Path.Combine(measurement, "Oct", "RT_Long_0001.bin"), true, 2000, 1000);

            // The marker database sits in the project folder, one level above the measurement
            // folder.
            using (SQLiteConnection db = new SQLiteConnection("Data Source=" + Path.Combine(project, "Proj.mkr")))
            {
                db.Open();
                new SQLiteCommand("CREATE TABLE category_table (category_id INTEGER PRIMARY KEY, machine TEXT NOT NULL, machine_number INTEGER NOT NULL, group_name TEXT NOT NULL)", db).ExecuteNonQuery();
                new SQLiteCommand("CREATE TABLE data_table (data_id INTEGER PRIMARY KEY, category_id INTEGER, start_time INTEGER, end_time INTEGER)", db).ExecuteNonQuery();
                // Category 1 is named Marker2 and category 2 Marker1, so the marker range is found
                // through its group name, not its category number.
                SQLiteCommand category = new SQLiteCommand("INSERT INTO category_table VALUES (@id, 'SX-A1RT', 1, @group)", db);
                category.Parameters.AddWithValue("@id", 1);
                category.Parameters.AddWithValue("@group", "Marker2");
                category.ExecuteNonQuery();
                // The same command is run again with new parameter values to add the second
                // category.
                category.Parameters["@id"].Value = 2;
                category.Parameters["@group"].Value = "Marker1";
                category.ExecuteNonQuery();
                SQLiteCommand range = new SQLiteCommand("INSERT INTO data_table VALUES (1, @category, @start, @end)", db);
                // The single range belongs to category 2 (Marker1) and runs from 100 to 300 ms
                // after SxStart, stored as Unix milliseconds.
                range.Parameters.AddWithValue("@category", 2);
                range.Parameters.AddWithValue("@start", Unix(SxStart.AddMilliseconds(100)));
                range.Parameters.AddWithValue("@end", Unix(SxStart.AddMilliseconds(300)));
                range.ExecuteNonQuery();
            }
            return project;
        }

        [Fact]
        public void SXA1RTProjectGivesEachChannelsLpAndLeqRecordsAndItsMarkers()
        {
            AS60ConversionProject project = Open(MakeSXA1RT());
            Assert.Equal(2, project.Count);
            DataAdditionKind[] bands = CommonConst.Octave1_SXA1List;

            AS60ConversionInformation lp = project[0].Data.InformationData;
            Assert.Equal(MachineType.SXA1RT, lp.MachineName);
            Assert.Equal(StoreMeasurementMode.Lp, lp.MeasurementMode);
            // The item name is the data file's name with the channel number appended.
            Assert.Equal("RT_Short_0001_1", lp.StoreFileName);
            // Memo3 is expected to be the project folder name, "Proj".
            Assert.Equal(new[] { "Room 1", "Unit A", "Proj" }, new[] { lp.Memo1, lp.Memo2, lp.Memo3 });
            DataKind[] lpKinds = { DataKind.LAF, DataKind.LAeq, DataKind.LAFmax, DataKind.LAFmin, DataKind.LApeak };
            // Each of the five Lp kinds is followed by its band items, so Index repeats each kind
            // 1 + bands.Length times; with sixteen bands, 85 items.
            Assert.Equal(lpKinds.SelectMany(k => Enumerable.Repeat(k, 1 + bands.Length)), lp.DataItem.Items.Select(c => c.Index));
            List<AS60ConversionItem> records = Records(project, 0);
            Assert.Equal(3, records.Count);
            for (int r = 0; r < 3; r++)
            {
                Assert.Equal(SxStart.AddMilliseconds(100 * r), records[r].EventDateTime);
                // Lp, Leq, Lmax with their bands; Lmin and Lpeak have no band values.
                AssertValues(Enumerable.Range(0, 5).SelectMany(f => new[] { Raw(r, f) / 10.0 }
                    .Concat(Enumerable.Range(0, bands.Length).Select(b => f < 3 ? Raw(r, 100 + b * 10 + f) / 10.0 : float.MinValue))), records[r]);
            }
            Assert.Equal(SxStart.AddMilliseconds(100), lp.OverDataList[0].StartDate);
            // The marker range begins at 100 ms, the same instant as the overload on record 1.
            Assert.Equal(SxStart.AddMilliseconds(100), lp.Marker1List[0].StartDate);
            // The database stores the end as 300 ms; the item is expected to end one millisecond
            // earlier, at 299.
            Assert.Equal(SxStart.AddMilliseconds(299), lp.Marker1List[0].EndDate);

            AS60ConversionInformation leq = project[1].Data.InformationData;
            Assert.Equal(StoreMeasurementMode.Leq, leq.MeasurementMode);
            Assert.Equal("RT_Long_0001_1", leq.StoreFileName);
            // The Leq item gets the same single marker from the shared database.
            Assert.Equal(1, leq.Marker1List.Count);
            records = Records(project, 1);
            Assert.Equal(2, records.Count);
            // Main fields: Leq, LE, Lmax, Lmin, (Lpeak), LN1-5; band fields: Leq, LE, Lmax, LN1-5.
            int[] mainField = { 0, 1, 2, 3, 5, 6, 7, 8, 9 };
            // -1 marks Lmin, which has no band value; the other band kinds read band fields 0 to 7
            // in order.
            int[] bandField = { 0, 1, 2, -1, 3, 4, 5, 6, 7 };
            for (int r = 0; r < 2; r++)
            {
                Assert.Equal(SxStart.AddSeconds(r), records[r].EventDateTime);
                AssertValues(Enumerable.Range(0, 9).SelectMany(k => new[] { Raw(r, mainField[k]) / 10.0 }
                    .Concat(Enumerable.Range(0, bands.Length).Select(b => bandField[k] < 0 ? float.MinValue : Raw(r, 100 + b * 10 + bandField[k]) / 10.0))), records[r]);
            }
        }

        [Theory]
        [InlineData("no data files", StoreError.NonFile)]
        [InlineData("unreadable marker database", StoreError.NonFile)]
        [InlineData("no recorded time", StoreError.CheckOff)]
        [InlineData("store interval out of range", StoreError.NonFile)]
        [InlineData("more channels than the project holds", StoreError.DA40OverArea)]
        public void SXA1RTProjectThatCannotBeReadIsRefused(string fault, StoreError expected)
        {
            // A complete project is written first; each case then spoils one part of it.
            string project = MakeSXA1RT();
            string oct = Path.Combine(project, "M001", "Oct");
            switch (fault)
            {
                case "no data files":
                    // Removing the Oct folder leaves the measurement with no channel files.
                    Directory.Delete(oct, true);
                    break;
                case "unreadable marker database":
                    // Releases the pooled connection MakeSXA1RT left on Proj.mkr before the file
                    // is overwritten with text.
                    SQLiteConnection.ClearAllPools();
                    File.WriteAllText(Path.Combine(project, "Proj.mkr"), "not a database");
                    break;
                case "no recorded time":
                    // Record length 0 writes a Leq file with no records; expected to give CheckOff
                    // rather than NonFile.
                    WriteSx(Path.Combine(oct, "RT_Long_0001.bin"), true, 0, 1000);
                    break;
                case "store interval out of range":
                    // 300 / 2147483600 is 0, so no records are written, and the interval itself
                    // goes into the Lp file's BAND chunk.
                    WriteSx(Path.Combine(oct, "RT_Short_0001.bin"), false, 300, 2147483600);
                    break;
                case "more channels than the project holds":
                    // Each enabled channel takes two of the project's 32 items.
                    string settings = Path.Combine(project, "M001", "M001.rnh");
                    // 17 channels need 34 items, beyond the 32 available, while 16 would need
                    // exactly 32.
                    File.WriteAllText(settings, File.ReadAllText(settings).Replace("Total Enabled Channels=1", "Total Enabled Channels=17"));
                    break;
            }
            // Each fault must make Open throw with the listed code, not return a partial project.
            Assert.Equal(expected, Refused(project));
        }

        #endregion
    }
}
