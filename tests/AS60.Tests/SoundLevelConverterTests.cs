/*
 * Writes small stores in each meter's file layout, opens them through Open, and reads the
 * converted records back with AS60ConversionReadFile. The tests compare timestamps, values in
 * data-item order, supplement flags, and the over, under and marker period lists. Records reopens
 * an item's converted data file and reads exactly DataCount records, so the count and the contents
 * are checked together. Stores the converters reject are expected to throw StoreDataException,
 * whose StoreError AddFails returns for comparison.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Drameza.ELVERIX.AS60;
using Drameza.ELVERIX.AS60.DataProcess;
using Xunit;

namespace AS60.Tests
{
    /// <summary>
    /// The sound-level meter stores (NL-2x, NL-21/22PA1, NL-42, NL-43, NL-62, NA-28, DA-40 viewer), each
    /// written small in its meter's format and opened through AS60ConversionProject.Add as the analysis
    /// window opens a store; the items come back from the suite's own data files.
    /// </summary>
    public class SoundLevelConverterTests : TestStores
    {
        /// <summary>
        /// Start time of every store written here; all expected event times are offsets from it.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2024, 1, 2, 10, 0, 0);

        public SoundLevelConverterTests() : base("as60slc_")
        {
        }

        #region store writing and reading back

        /// <summary>The converted records of one item, read as the graphs read them.</summary>
        private static List<AS60ConversionItem> Records(AS60ConversionProject project, int index)
        {
            AS60ConversionReadFile file = new AS60ConversionReadFile();
            // The item's data file path is the project's current folder name and the item's store
            // data file name joined as strings. It is read against the item's own data-item list.
            Assert.True(file.LoadFromFile(project.CurrentFolderName + project[index].CurrentStoreDataFileName,
                project[index].Data.InformationData.DataItem));
            List<AS60ConversionItem> records = new List<AS60ConversionItem>();
            try
            {
                // Reads exactly DataCount records; the end-of-file check after the loop fails if
                // the file holds more.
                for (long i = 0; i < file.DataCount; i++)
                {
                    records.Add(file.ReadItem());
                }
                Assert.True(file.FileEOF());
            }
            finally
            {
                // Close runs in finally, so a failed assertion during reading does not leave the
                // file open.
                file.Close();
            }
            return records;
        }

        private static float[] Values(AS60ConversionItem record)
        {
            // One value per data item, in CalcItems order.
            return record.CalcItems.Select(v => v.Value).ToArray();
        }

        private static StoreError AddFails(Action add)
        {
            // Assert.Throws matches StoreDataException exactly, not a derived type, and fails if
            // nothing is thrown; each case compares the error code carried inside.
            return Assert.Throws<StoreDataException>(add).StoreException;
        }

        #endregion

        #region NL-2x

        [Fact]
        public void Nl20StoreOpensAsOneLeqItem()
        {
            // Two 10-minute rows from 10:00; the fourteenth field of the first row carries the
            // over mark O.
            string folder = Nl20Store("NL2DATA",
                "1,2024/01/02 10:00:00,00:10:00,60.1,87.9,75.2,40.3,70.0,65.5,58.0,50.0,45.0,,O,,",
                "2,2024/01/02 10:10:00,00:10:00,61.2,89.0,76.4,41.0,71.0,66.0,59.0,51.0,46.0,,,,");

            AS60ConversionProject project = Open(folder);

            Assert.Equal(1, project.Count);
            AS60ConversionInformation info = project[0].Data.InformationData;
            Assert.Equal(MachineType.NL2X, info.MachineName);
            Assert.Equal(StoreMeasurementMode.Leq, info.MeasurementMode);
            Assert.Equal(T0, info.StartDate);
            // The end is the last row's start, 10:10, plus its 10-minute measuring time.
            Assert.Equal(T0.AddMinutes(20), info.EndDate);
            Assert.Equal(new[] { DataKind.LAeq, DataKind.LAE, DataKind.LAFmax, DataKind.LAFmin, DataKind.LN1, DataKind.LN2, DataKind.LN3, DataKind.LN4, DataKind.LN5 },
                Enumerable.Range(0, info.DataItem.Count).Select(i => info.DataItem[i].Index).ToArray());

            List<AS60ConversionItem> records = Records(project, 0);
            Assert.Equal(2, records.Count);
            Assert.Equal(T0.AddMinutes(10), records[1].EventDateTime);
            Assert.Equal(TimeSpan.FromMinutes(10), records[1].MeasTime);
            // The nine levels keep the column order of the row: Leq, SEL, Max, Min, then the five
            // percentiles.
            Assert.Equal(new[] { 60.1f, 87.9f, 75.2f, 40.3f, 70.0f, 65.5f, 58.0f, 50.0f, 45.0f }, Values(records[0]));
            Assert.Equal(new[] { 61.2f, 89.0f, 76.4f, 41.0f, 71.0f, 66.0f, 59.0f, 51.0f, 46.0f }, Values(records[1]));
            // The over mark of the first row makes one period of one Leq interval.
            Assert.Equal(DataSup.Over, records[0].Supplement & DataSup.Over);
            Assert.Equal(1, info.OverDataList.Count);
            Assert.Equal(T0, info.OverDataList[0].StartDate);
            // A period ends one millisecond before its interval's end: 10:00 + 10 min − 1 ms,
            // which keeps it before the next interval's start at 10:10.
            Assert.Equal(T0.AddMinutes(10).AddMilliseconds(-1), info.OverDataList[0].EndDate);
        }

        [Fact]
        public void Nl20StoreWhoseFirstFileHasNoRowsOpensWithTheRowsOfTheNext()
        {
            // The two records of Nl20Store move to the second data file; the first keeps its
            // column line only.
            string folder = Nl20Store("NL2NEXT");
            string header = Path.Combine(folder, "NL2NEXT.RNH");
            // Raises the header's file number from 1 to 2 and keeps every other line as it is.
            File.WriteAllLines(header, File.ReadAllLines(header).Select(l => l == "File number,1" ? "File number,2" : l));
            File.Move(Path.Combine(folder, "NL2_0000.rnd"), Path.Combine(folder, "NL2_0001.rnd"));
            // The new first data file holds only the column line, so both records must be found in
            // NL2_0001.rnd.
            Write(Path.Combine(folder, "NL2_0000.rnd"), "No.,Date,Time,Leq,SEL,Max,Min,Lx1,Lx2,Lx3,Lx4,Lx5,Ly,Over,Under,Pause");

            AS60ConversionProject project = Open(folder);

            Assert.Equal(T0, project[0].Data.InformationData.StartDate);
            // Both records are read, in file order, past the empty first file.
            Assert.Equal(new[] { 60.1f, 61.2f }, Records(project, 0).Select(r => Values(r)[0]).ToArray());
        }

        [Fact]
        public void Nl20LpStoreOpensAsOneLevelPerRecord()
        {
            string folder = Folder("NL2LEVL");
            // An Lp header for three A-weighted, fast samples 100 ms apart; the data file's rows
            // carry no timestamps.
            Write(Path.Combine(folder, "NL2LEVL.RNH"),
                "File name,NL2LEVL", "File number,1", "Data number,3",
                "Frequency-weight,A", "Time-weight,F",
                "Sampling,100msec", "Measurment time,00:00:00.3",
                "Start Time,2024/01/02 10:00:00", "Stop Time,2024/01/02 10:00:01");
            // Each row is one level followed by three flag fields; the second row's first flag is
            // the over mark.
            Write(Path.Combine(folder, "NL2_0000.rnd"), "55.5,,,", "56.0,O,,", "57.5,,,");

            AS60ConversionProject project = Open(folder);

            AS60ConversionInformation info = project[0].Data.InformationData;
            Assert.Equal(StoreMeasurementMode.Lp, info.MeasurementMode);
            Assert.Equal(new[] { DataKind.LAF }, Enumerable.Range(0, info.DataItem.Count).Select(i => info.DataItem[i].Index).ToArray());
            List<AS60ConversionItem> records = Records(project, 0);
            // Event times are counted from the header's start in steps of the 100 ms sampling:
            // 10:00:00.0, .1 and .2.
            Assert.Equal(new[] { T0, T0.AddMilliseconds(100), T0.AddMilliseconds(200) }, records.Select(r => r.EventDateTime).ToArray());
            Assert.Equal(new[] { 55.5f, 56.0f, 57.5f }, records.Select(r => Values(r)[0]).ToArray());
            Assert.Equal(DataSup.Over, records[1].Supplement & DataSup.Over);
        }

        #endregion

        #region NL-21/22PA1

        [Fact]
        public void Nl22Pa1StoreOpensFromItsRp1File()
        {
            string folder = Folder("PA1");
            string store = Path.Combine(folder, "S0001.rp1");
            // The rp1 file is written in Shift_JIS because its header holds non-ASCII text.
            Encoding sjis = Encoding.GetEncoding("Shift_JIS");
            string[] lines =
            {
                "NL-22PA1", "00123456", "1.0", "Auto2",
                "2024/01/02 10:00:00", "2024/01/02 10:20:00", "00:10:00", "00:20:00",
                "A特性", "Fast", "100msec", "Off", "Off", "Off", "-", "2",
                "No.,Date,Time,Leq,LE,Max,Min,L1,L2,L3,L4,L5,Over,Under,Pause,Noise",
                "1,2024/01/02 10:00:00,00:10:00,55.5,83.3,70.1,40.2,65.0,60.0,54.0,48.0,44.0,0,1,0,0",
                "2,2024/01/02 10:10:00,00:10:00,56.6,84.4,71.2,41.3,66.0,61.0,55.0,49.0,45.0,0,0,0,1",
            };
            // Sixteen header lines in fixed positions, then the column line and the rows, each
            // ended with CRLF.
            File.WriteAllText(store, string.Join("\r\n", lines) + "\r\n", sjis);

            // The .rp1 file itself is opened, not its folder.
            AS60ConversionProject project = Open(store);

            Assert.Equal(1, project.Count);
            AS60ConversionInformation info = project[0].Data.InformationData;
            Assert.Equal(MachineType.NL22PA1, info.MachineName);
            Assert.Equal(StoreMeasurementMode.Leq, info.MeasurementMode);
            Assert.Equal("A", info.AttributeFreq);
            // TimeSetting reads 10min, matching the 10-minute records.
            Assert.Equal("10min", info.TimeSetting);
            Assert.Equal(T0.AddMinutes(20), info.EndDate);

            List<AS60ConversionItem> records = Records(project, 0);
            Assert.Equal(new[] { T0, T0.AddMinutes(10) }, records.Select(r => r.EventDateTime));
            Assert.Equal(new[] { 55.5f, 83.3f, 70.1f, 40.2f, 65.0f, 60.0f, 54.0f, 48.0f, 44.0f }, Values(records[0]));
            Assert.Equal(new[] { 56.6f, 84.4f, 71.2f, 41.3f, 66.0f, 61.0f, 55.0f, 49.0f, 45.0f }, Values(records[1]));
            // Under on the first row, noise (invalid) on the second.
            Assert.Equal(DataSup.Under, records[0].Supplement & DataSup.Under);
            // The last four columns are 0/1 flags. Under is 1 on the first row, and Noise is 1 on
            // the second, which sets Invalid.
            Assert.Equal(DataSup.Invalid, records[1].Supplement & DataSup.Invalid);
            // The one under row makes one under period.
            Assert.Equal(1, info.UnderDataList.Count);
        }

        #endregion

        #region NL-42, NL-62, NL-43

        [Fact]
        public void Nl42StoreOpensItsLpFiles()
        {
            string folder = Nl42Store("Auto_0001", "100 ms", 3, "Off", 0);
            // Lp rows: date, LAF, LAeq, LAFmax, LAFmin, the Ly column (off), over, under, store purge
            // and the two markers.
            Write(Path.Combine(folder, "Auto_Lp", "NL_005_SLM_Lp _0012_0001.rnd"),
                "No.,Date,LAF,LAeq,LAFmax,LAFmin,Ly,Over,Under,Purge,Marker1,Marker2",
                "1,2024/01/02 10:00:00.0,60.0,61.0,65.0,55.0,,O,,,1,",
                "2,2024/01/02 10:00:00.1,62.5,61.5,66.0,56.0,,O,,,1,",
                "3,2024/01/02 10:00:00.2,64.0,62.0,67.5,57.5,,,,,,");

            AS60ConversionProject project = Open(folder);

            Assert.Equal(1, project.Count);
            AS60ConversionInformation info = project[0].Data.InformationData;
            Assert.Equal(MachineType.NL42, info.MachineName);
            Assert.Equal(StoreMeasurementMode.Lp, info.MeasurementMode);
            Assert.Equal("00456789", info.SerialNumber);
            Assert.Equal(T0, info.StartDate);
            // The end is the last sample's time, 10:00:00.2, plus one 100 ms step.
            Assert.Equal(T0.AddMilliseconds(300), info.EndDate);

            List<AS60ConversionItem> records = Records(project, 0);
            Assert.Equal(new[] { T0, T0.AddMilliseconds(100), T0.AddMilliseconds(200) }, records.Select(r => r.EventDateTime));
            Assert.Equal(new[] { 60.0f, 61.0f, 65.0f, 55.0f }, Values(records[0]));
            // Only four values per record: the empty Ly column adds none.
            Assert.Equal(new[] { 64.0f, 62.0f, 67.5f, 57.5f }, Values(records[2]));
            // Two over rows in a row are one period; so is the marker.
            Assert.Equal(1, info.OverDataList.Count);
            // Over on the samples at 0 and 100 ms joins into one period, which ends 1 ms before
            // the third sample at 200 ms.
            Assert.Equal(T0.AddMilliseconds(199), info.OverDataList[0].EndDate);
            // Marker1 is set on the same two rows and likewise gives one period.
            Assert.Equal(1, info.Marker1List.Count);
        }

        [Fact]
        public void Nl62StoreOpensItsLeqFiles()
        {
            string folder = Folder("Auto_0062");
            // The NL-62 header declares no Lp data and two Leq records of 10 minutes, with Ly off.
            Write(Path.Combine(folder, "Auto_0062.RNH"),
                "[NL-62]", "Type,NL-62", "Serial Number,00777777", "Index Number,7", "Store Name,0003",
                "Lp Data Number,0", "Leq Data Number,2", "Lp Store Interval,Off", "Leq Calculation Interval,10 m",
                "Measurement Start Time,2024/01/02 10:00:00", "Measurement Stop Time,2024/01/02 10:20:00",
                "Measure Time,00:20:00", "Timer Auto Interval,Off", "LPF Cutoff Frequency,Off", "HPF Mode,Off",
                "Display Sub Channel,Off", "Frequency Weighting (Sub),C", "Time Weighting (Sub),F",
                "Percentile 1," + Percentile(0), "Percentile 2," + Percentile(1), "Percentile 3," + Percentile(2),
                "Percentile 4," + Percentile(3), "Percentile 5," + Percentile(4),
                "Frequency Weighting,A", "Time Weighting,F", "Ly Type,Off");
            // Leq rows: date, measuring time, LAeq, LAE, LAFmax, LAFmin, the Ly column (off), LN1..LN5,
            // over, under.
            Write(Path.Combine(folder, "Auto_Leq", "NL_007_SLM_Leq_0003_0001.rnd"),
                "No.,Date,Time,LAeq,LAE,LAFmax,LAFmin,Ly,L1,L2,L3,L4,L5,Over,Under",
                "1,2024/01/02 10:00:00,00:10:00,50.5,78.3,60.0,40.0,,58.0,55.0,50.0,45.0,42.0,,",
                "2,2024/01/02 10:10:00,00:10:00,51.5,79.3,61.0,41.0,,59.0,56.0,51.0,46.0,43.0,,U");

            AS60ConversionProject project = Open(folder);

            Assert.Equal(1, project.Count);
            AS60ConversionInformation info = project[0].Data.InformationData;
            Assert.Equal(MachineType.NL62, info.MachineName);
            Assert.Equal(StoreMeasurementMode.Leq, info.MeasurementMode);
            // The end is 10:20, which is both the header's stop time and the second record's start
            // plus 10 minutes.
            Assert.Equal(T0.AddMinutes(20), info.EndDate);

            List<AS60ConversionItem> records = Records(project, 0);
            Assert.Equal(new[] { T0, T0.AddMinutes(10) }, records.Select(r => r.EventDateTime));
            Assert.Equal(TimeSpan.FromMinutes(10), records[0].MeasTime);
            Assert.Equal(new[] { 50.5f, 78.3f, 60.0f, 40.0f, 58.0f, 55.0f, 50.0f, 45.0f, 42.0f }, Values(records[0]));
            Assert.Equal(new[] { 51.5f, 79.3f, 61.0f, 41.0f, 59.0f, 56.0f, 51.0f, 46.0f, 43.0f }, Values(records[1]));
            Assert.Equal(1, info.UnderDataList.Count);
            // Only the second row has U, so the single under period starts at 10:10.
            Assert.Equal(T0.AddMinutes(10), info.UnderDataList[0].StartDate);
        }

        [Fact]
        public void Nl43StoreOpensAsAnLpAndALeqItem()
        {
            // The main store gets one Leq row whose two fields after the 13 levels are O and
            // empty.
            string folder = Nl43MainStore(
                "1,2024/01/02 10:00:00,00:10:00,50.0,77.8,70.0,40.0,60.0,55.0,50.0,45.0,41.0,85.0,52.0,50.5,57.0,O,");

            AS60ConversionProject project = Open(folder);

            // One store yields two items, the Lp item first and the Leq item second, told apart by
            // the _Lp and _Leq suffixes of their names.
            Assert.Equal(2, project.Count);
            AS60ConversionInformation lp = project[0].Data.InformationData;
            AS60ConversionInformation leq = project[1].Data.InformationData;
            Assert.Equal(MachineType.NL43, lp.MachineName);
            Assert.Equal(StoreMeasurementMode.Lp, lp.MeasurementMode);
            Assert.Equal("Auto_0043_Lp", lp.StoreFileName);
            Assert.Equal(StoreMeasurementMode.Leq, leq.MeasurementMode);
            Assert.Equal("Auto_0043_Leq", leq.StoreFileName);

            List<AS60ConversionItem> lpRecords = Records(project, 0);
            Assert.Equal(new[] { T0, T0.AddMilliseconds(100) }, lpRecords.Select(r => r.EventDateTime));
            // Each Lp record carries six values, and the second record has the Marker2 flag behind
            // the one Marker2 period.
            Assert.Equal(new[] { 62.0f, 61.5f, 66.0f, 56.0f, 81.0f, 64.0f }, Values(lpRecords[1]));
            Assert.Equal(DataSup.Marker2, lpRecords[1].Supplement & DataSup.Marker2);
            Assert.Equal(1, lp.Marker2List.Count);

            List<AS60ConversionItem> leqRecords = Records(project, 1);
            Assert.Single(leqRecords);
            Assert.Equal(TimeSpan.FromMinutes(10), leqRecords[0].MeasTime);
            Assert.Equal(new[] { 50.0f, 77.8f, 70.0f, 40.0f, 60.0f, 55.0f, 50.0f, 45.0f, 41.0f, 85.0f, 52.0f, 50.5f, 57.0f }, Values(leqRecords[0]));
            // The one Leq record keeps all 13 levels of its row, and its O gives one over period.
            Assert.Equal(1, leq.OverDataList.Count);
        }

        #endregion

        #region NA-28

        /// <summary>NA-28 store: the settings file named after its folder, Auto2 records in "AU2_0000.rnd"
        /// after four header lines.</summary>
        private string Na28Store(string name, params string[] records)
        {
            string folder = Folder(name);
            // The header sets Auto2 store mode, 1/1 octave analysis, sub channel and Ly off, and a
            // 10-minute time setting.
            Write(Path.Combine(folder, name + ".RNH"),
                "[Common]", "Model,NA-28", "Index,1", "Store Name,0001", "Store Mode,Auto2", "SLM/RTA,1/1oct",
                "Data Number,1", "File Number,1", "Start Time,2024/01/02 10:00:00",
                "Frequency Weighting(Main),A", "Time Weighting(Main),F", "Sub,OFF",
                "Frequency Weighting(Sub),C", "Time Weighting(Sub),F", "y,OFF",
                "N1," + Percentile(0), "N2," + Percentile(1), "N3," + Percentile(2), "N4," + Percentile(3), "N5," + Percentile(4),
                "Time Setting(Num),10", "Time Setting(Unit),m", "Trigger,OFF", "Time Trigger Interval,Off");
            // The record file's four header lines come before any record; with no records given,
            // the file holds only those lines.
            Write(Path.Combine(folder, "AU2_0000.rnd"), new[] { "NA-28", "Auto2", "", "" }.Concat(records).ToArray());
            return folder;
        }

        [Fact]
        public void Na28StoreOpensItsOctaveLeqRecords()
        {
            // One Auto2 record: start, measuring time, then per display kind (Leq, LE, Lmax, Lmin,
            // LN1..LN5) a line "kind,sub,main,16 Hz..16 kHz"; then the over/under/marker lines.
            List<string> rows = new List<string> { "Start,2024/01/02 10:00:00", "Time,00:10:00" };
            for (int kind = 0; kind < 9; kind++)
            {
                // Kind k has the main level 50 + k + 0.5, and band b has the value 30 + k + b. For
                // example, kind 0 gives 50.5, then 30.0 ... 40.0, and kind 8 gives 58.5, then 38.0
                // ... 48.0. The sub field stays empty.
                rows.Add("K" + kind + ",," + (50 + kind) + ".5," + string.Join(",", Enumerable.Range(0, 11).Select(b => (30 + kind + b) + ".0")));
            }
            // The closing lines mark over on this record and leave under and markers empty,
            // followed by a blank line.
            rows.AddRange(new[] { "Over,Over", "Under,", "Marker,,,,", "" });
            string folder = Na28Store("NA28_0001", rows.ToArray());

            AS60ConversionProject project = Open(folder);

            Assert.Equal(1, project.Count);
            AS60ConversionInformation info = project[0].Data.InformationData;
            Assert.Equal(MachineType.NA28, info.MachineName);
            Assert.Equal(StoreMeasurementMode.Leq, info.MeasurementMode);
            Assert.Equal("NA28_0001_Leq", info.StoreFileName);
            // Nine display kinds, each as Main and its eleven 1/1 octave bands.
            Assert.Equal(9 * 12, info.DataItem.Count);
            // Index 1 is the first band after kind 0's main value, 16 Hz.
            Assert.Equal(DataAdditionKind.Oct_16, info.DataItem[1].Octave);

            List<AS60ConversionItem> records = Records(project, 0);
            Assert.Single(records);
            Assert.Equal(T0, records[0].EventDateTime);
            Assert.Equal(T0.AddMinutes(10), info.EndDate);
            float[] values = Values(records[0]);
            // Values follow kind by kind, main then bands, so kind 0 starts at index 0 and kind 8
            // at 8 × 12 = 96.
            Assert.Equal(new[] { 50.5f, 30.0f, 31.0f }, values.Take(3));
            Assert.Equal(new[] { 58.5f, 38.0f }, values.Skip(8 * 12).Take(2));
            // The last index, 107, is kind 8's eleventh band: 30 + 8 + 10 = 48.0.
            Assert.Equal(48.0f, values[12 * 9 - 1]);
            // The Over line gives the one over period.
            Assert.Equal(1, info.OverDataList.Count);
        }

        #endregion

        #region DA-40 viewer

        private string Da40Store(string name, params string[] rows)
        {
            string store = Path.Combine(Folder("DA40"), name);
            // Two channels, channel 1 in dB and channel 2 in Pa. Each data row is a time in
            // seconds followed by one value per channel.
            Write(store, new[]
            {
                "\"DA-40 Viewer\"", "Original File Name:,REC0001.dat", "Product Name:,DA-40", "Index:,0001",
                "Start Time (date time):,2024/01/02 10:00:00", "End Time:,2024/01/02 10:00:00",
                "Recording Time:,00:00:00.30000", "Sampling Frequency [Hz]:,51200", "",
                "Graph:,1,2", "Ch:,1,2", "Input:,AC,AC", "Input Range:,1V,1V", "HPF:,Off,Off", "LPF:,Off,Off",
                "Overload:,0,0", "Unit:,dB,Pa", "Value Per Bit:,0.01,0.001", "dB Reference:,20u,1",
                "Frequency Weighting:,A,A", "Time Weighting:,F,F", "Data Interval [s]:,0.1", "Time,1,2",
            }.Concat(rows).ToArray());
            return store;
        }

        [Fact]
        public void Da40ViewerCsvOpensAsOneItemPerChannel()
        {
            // Three rows 0.1 s apart, closed by the end-of-data line.
            string store = Da40Store("DA40.csv", "0.0,60.5,0.25", "0.1,61.0,0.5", "0.2,62.5,0.75", "end of data");

            AS60ConversionProject project = Open(store);

            // Each channel becomes its own item, named with the channel number after the store's
            // base name.
            Assert.Equal(2, project.Count);
            AS60ConversionInformation db = project[0].Data.InformationData;
            AS60ConversionInformation eu = project[1].Data.InformationData;
            Assert.Equal(MachineType.DA40Viewer, db.MachineName);
            Assert.Equal("DA40_1", db.StoreFileName);
            Assert.Equal(StoreDataType.dB, db.DataType);
            Assert.Equal(DataKind.LAF, db.DataItem[0].Index);
            Assert.Equal("DA40_2", eu.StoreFileName);
            Assert.Equal(StoreDataType.EU, eu.DataType);
            // The Pa channel opens as an EU item, with Pa kept in AnotherUnit.
            Assert.Equal("Pa", eu.AnotherUnit);
            // The end lies 300 ms after the start: three rows of 0.1 s, which matches the
            // recording time in the header.
            Assert.Equal(T0.AddMilliseconds(300), db.EndDate);

            List<AS60ConversionItem> dbRecords = Records(project, 0);
            List<AS60ConversionItem> euRecords = Records(project, 1);
            Assert.Equal(new[] { T0, T0.AddMilliseconds(100), T0.AddMilliseconds(200) }, dbRecords.Select(r => r.EventDateTime));
            Assert.Equal(new[] { 60.5f, 61.0f, 62.5f }, dbRecords.Select(r => Values(r)[0]));
            // Channel 2 values are read as written, not scaled by the header's value per bit.
            Assert.Equal(new[] { 0.25f, 0.5f, 0.75f }, euRecords.Select(r => Values(r)[0]));
        }

        [Fact]
        public void Da40ViewerPartsNumberedFromOneOpenInTurnUpToTheirCommaRow()
        {
            string first = Da40Store("REC001.csv", "0.0,60.5,0.25");
            // The later parts carry rows only, with no header, and continue the times of the first
            // part.
            Write(Path.Combine(Path.GetDirectoryName(first), "REC002.csv"), "0.1,61.0,0.5");
            // The row of bare commas in the third part is where reading stops.
            Write(Path.Combine(Path.GetDirectoryName(first), "REC003.csv"), "0.2,62.5,0.75", ",,,");

            AS60ConversionProject project = Open(first);

            // The rows of all three parts come back as one item, in part order.
            Assert.Equal(new[] { 60.5f, 61.0f, 62.5f }, Records(project, 0).Select(r => Values(r)[0]));
        }

        #endregion

        #region errors

        /// <summary>
        /// The NL-42 case writes the same store as the Lp test but no Lp data file, and the NA-28
        /// case writes the record file's four header lines with no record after them.
        /// </summary>
        [Fact]
        public void StoresTheConvertersRefuseEndInTheirStoreError()
        {
            // An empty store folder.
            Assert.Equal(StoreError.NonFile, AddFails(() => Open(Folder("Empty"))));

            // NL-2x: the first row is a pause, so nothing is left to show.
            Assert.Equal(StoreError.PauseNon, AddFails(() => Open(Nl20Store("NL2PAUSE",
                "1,2024/01/02 10:00:00,00:10:00,60.1,87.9,75.2,40.3,70.0,65.5,58.0,50.0,45.0,,,,P"))));

            // NL-22PA1: a header cut short.
            string rp1 = Path.Combine(Folder("PA1CUT"), "S0002.rp1");
            // Only the first four of the sixteen header lines are written.
            Write(rp1, "NL-22PA1", "00123456", "1.0", "Auto2");
            Assert.Equal(StoreError.CheckOff, AddFails(() => Open(rp1)));

            // NL-42: the index names Lp data that is not there.
            Assert.Equal(StoreError.NonFile, AddFails(() => Open(Nl42Store("Auto_0002", "100 ms", 3, "Off", 0))));

            // NL-43: a model the converter does not know.
            Assert.Equal(StoreError.CheckOff, AddFails(() => Open(Nl43Store("Auto_0044", "NL-99"))));

            // NA-28: a data file without a record.
            Assert.Equal(StoreError.NonFile, AddFails(() => Open(Na28Store("NA28_0002"))));

            // DA-40: a dB value out of the ±500 dB range.
            Assert.Equal(StoreError.CheckOff, AddFails(() => Open(Da40Store("DA40BAD.csv", "0.0,600.0,0.25", "end of data"))));
        }

        #endregion
    }
}
