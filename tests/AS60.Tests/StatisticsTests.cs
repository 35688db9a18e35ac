using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Drameza.ELVERIX.AS60;
using Drameza.ELVERIX.AS60.DataProcess;
using Xunit;

namespace AS60.Tests
{
    /// <summary>
    /// Statistics over converted data, joined as the report and analysis windows join them: a
    /// store opened through AS60ConversionProject.Add, or data written through the suite's own
    /// data writer as its converter writes it, tallied with the project item's information and
    /// report kinds. Expected values are worked out by hand (LN percentages are the defaults 5,
    /// 10, 50, 90 and 95; a percentile is read from the sorted readings at rank n * p / 100).
    /// </summary>
    [Collection("AS60Config")]
    public class StatisticsTests : TestStores
    {
        static readonly DateTime T0 = new DateTime(2024, 5, 1, 10, 0, 0);

        public StatisticsTests() : base("AS60Stat_")
        {
            AS60Config.Instance().ReportConfig.Init();
        }

        public override void Dispose()
        {
            AS60Config.Instance().ReportConfig.Init();
            base.Dispose();
        }

        /// <summary>The tally's data file, named as the report window names it.</summary>
        static string DataFile(AS60ConversionProject p, int index)
        {
            return p.CurrentFolderName + p.ProjectList[index].CurrentStoreDataFileName;
        }

        /// <summary>A VM-53PA1 Lp store (.rv1): header lines, then per sample and axis a level in
        /// tenths (12 bits, high byte first) and a flag byte (0x80: over).</summary>
        string Vm53pa1LpStore(int count, Func<int, int, float> level, Func<int, int, bool> over = null)
        {
            string file = Path.Combine(_root, "PA1", "PA1.rv1");
            Write(file, "VM-53PA1", "0x00", "p+4", "Auto1", T0.ToString("yyyy/MM/dd HH:mm:ss"),
                T0.AddMilliseconds(100 * count).ToString("yyyy/MM/dd HH:mm:ss"), "-", "00:00:20", "Lv", "630ms", "0.1",
                "-", "-", "-", "-", count.ToString(), "0", "-", "-", "HeaderEnd");
            using (FileStream fs = new FileStream(file, FileMode.Append))
            {
                for (int i = 0; i < count; i++)
                {
                    for (int axis = 0; axis < 3; axis++)
                    {
                        int tenths = (int)Math.Round(level(i, axis) * 10);
                        fs.WriteByte((byte)(tenths >> 8));
                        fs.WriteByte((byte)(tenths & 0xFF));
                        fs.WriteByte((byte)(over != null && over(i, axis) ? 0x80 : 0));
                    }
                }
            }
            return file;
        }

        /// <summary>
        /// Converted data written through the suite's data writer as the meter's converter writes
        /// it: the item kinds (and bands) its converter gives for the mode, A weighting and Fast
        /// (Z for the bands), one record per step with that step as measuring time. The project
        /// item then takes its report kinds from ProjectItemSetting, as when a project is opened.
        /// </summary>
        AS60ConversionProjectItem Converted(MachineType machine, StoreMeasurementMode mode, DataKind[] kinds, DataAdditionKind[] bands,
            DateTime start, int count, int stepMs, Func<int, int, float> value)
        {
            AS60ConversionProjectItem item = new AS60ConversionProjectItem();
            AS60ConversionInformation info = item.Data.InformationData;
            info.MachineName = machine;
            info.MeasurementMode = mode;
            info.AttributeFreq = "A";
            info.AttributeTime = "F";
            info.Band_Frequency = "Z";
            info.Band_Time = "F";
            info.SamplingCycle = "100ms";
            info.TimeSetting = "10m";
            info.IntervalTime = "Off";
            info.StartDate = start;
            info.EndDate = start.AddMilliseconds((double)stepMs * count);
            if (bands == null)
            {
                info.InitDisplayData(kinds);
            }
            else
            {
                info.InitDisplayData(kinds, bands);
            }

            string file = Path.Combine(_root, machine + "_" + mode + ".dat");
            AS60ConversionWriteFile writer = new AS60ConversionWriteFile();
            Assert.True(writer.SaveToFile(file, StoreDataType.dB, kinds.Length, count));
            for (int i = 0; i < count; i++)
            {
                AS60ConversionItem record = new AS60ConversionItem();
                record.EventDateTime = start.AddMilliseconds((double)stepMs * i);
                record.MeasTime = TimeSpan.FromMilliseconds(stepMs);
                for (int j = 0; j < kinds.Length; j++)
                {
                    record.Add(kinds[j], bands == null ? DataAdditionKind.NoData : bands[j], value(i, j));
                }
                writer.WriteItem(record);
            }
            writer.Close();
            item.StoreDataFileName = file;
            item.ProjectItemSetting(ApplicationType.Report);
            return item;
        }

        [Fact]
        public void SoundLevelPeriodReportGivesSlotsTimeZonesAndLdn()
        {
            // NL-42 data: two minutes of 100 ms Lp records across 22:00, the default boundary of
            // the day (6-22) and night (22-6) zones. LAF runs 40.0, 40.5, ... 49.5 thirty times a
            // minute in the first minute and 10 dB higher in the second; the stored LAeq is 60
            // then 70.
            DateTime start = new DateTime(2024, 5, 1, 21, 59, 0);
            DataKind[] kinds = { DataKind.LAF, DataKind.LAeq, DataKind.LAFmax, DataKind.LAFmin };
            AS60ConversionProjectItem item = Converted(MachineType.NL42, StoreMeasurementMode.Lp, kinds, null, start, 1200, 100, (i, j) =>
            {
                DataKind kind = kinds[j];
                float laf = (i < 600 ? 40.0f : 50.0f) + (i % 20) * 0.5f;
                switch (kind)
                {
                    case DataKind.LAeq: return i < 600 ? 60.0f : 70.0f;
                    case DataKind.LAFmax: return laf + 5;
                    case DataKind.LAFmin: return laf - 5;
                    default: return laf;
                }
            });
            AS60Config.Instance().ReportConfig.Auto1CalcTime = CalcTime.Min1;

            PeriodStatistics stat = new PeriodStatistics();
            stat.InformationData.Assign(item.Data.InformationData);
            stat.ReportDisplay.Assign(item.Report.ReportDisplay);
            stat.Execute(start, start.AddMinutes(2), item.StoreDataFileName);

            Assert.Equal(2, stat.StatisticsData.Count);
            AS60ConversionItem first = stat.StatisticsData[0], second = stat.StatisticsData[1];
            Assert.Equal(start, first.EventDateTime);
            Assert.Equal(start.AddMinutes(1), second.EventDateTime);
            Assert.Equal(TimeSpan.FromMinutes(1), first.MeasTime);
            Assert.Equal(60.0f, first.GetCalcItems(DataKind.LAeq));
            Assert.Equal(70.0f, second.GetCalcItems(DataKind.LAeq));
            // LAE = 10 lg(600 readings of 10^6 times 0.1 s) = 77.8.
            Assert.Equal(77.8f, first.GetCalcItems(DataKind.LAE));
            Assert.Equal(54.5f, first.GetCalcItems(DataKind.LAFmax));
            Assert.Equal(35.0f, first.GetCalcItems(DataKind.LAFmin));
            // Of 600 readings, L5 is the 570th (49.0), L10 the 540th (48.5), L50 the 300th
            // (44.5), L90 the 60th (40.5) and L95 the 30th (40.0).
            Assert.Equal(49.0f, first.GetCalcItems(DataKind.LN1));
            Assert.Equal(48.5f, first.GetCalcItems(DataKind.LN2));
            Assert.Equal(44.5f, first.GetCalcItems(DataKind.LN3));
            Assert.Equal(40.5f, first.GetCalcItems(DataKind.LN4));
            Assert.Equal(40.0f, first.GetCalcItems(DataKind.LN5));
            Assert.Equal(54.5f, second.GetCalcItems(DataKind.LN3));

            // The day zone holds the first minute, the night zone the second; Ldn weights the
            // night by +10 dB: 10 lg((16 h * 10^6 + 8 h * 10^8) / 24 h) = 75.3.
            Assert.Equal(60.0f, stat.TimeZoneData[0].GetCalcItems(DataKind.LAeq));
            Assert.Equal(70.0f, stat.TimeZoneData[1].GetCalcItems(DataKind.LAeq));
            Assert.Equal(TimeZoneTransmission.Ldn, stat.TimeZoneData.LdenName);
            Assert.Equal(75.3f, stat.TimeZoneData.Lden);
        }

        [Fact]
        public void SoundLeqDailyReportCombinesRecordsIntoItsSlotOfTheDay()
        {
            // NL-42 data: six 10-minute Leq records from 10:00. The first three hold LAeq 50, 60 and 70.
            DataKind[] kinds = { DataKind.LAeq, DataKind.LAE, DataKind.LAFmax, DataKind.LAFmin,
                DataKind.LN1, DataKind.LN2, DataKind.LN3, DataKind.LN4, DataKind.LN5 };
            AS60ConversionProjectItem item = Converted(MachineType.NL42, StoreMeasurementMode.Leq, kinds, null, T0, 6, 600000, (i, j) =>
            {
                DataKind kind = kinds[j];
                switch (kind)
                {
                    case DataKind.LAeq: return i < 3 ? 50.0f + 10 * i : 60.0f;
                    case DataKind.LAE: return 80.0f + 10 * (i % 3);
                    case DataKind.LAFmax: return 60.0f + 10 * (i % 3);
                    case DataKind.LAFmin: return 40.0f + 2 * i;
                    default: return 55.0f + i;
                }
            });
            AS60Config.Instance().ReportConfig.Auto2CalcTime = CalcTime.Min30;

            DailyStatisticsData stat = new DailyStatisticsData();
            stat.InformationData.Assign(item.Data.InformationData);
            stat.ReportDisplay.Assign(item.Report.ReportDisplay);
            stat.Execute(T0.Date, T0.Date.AddDays(1), item.StoreDataFileName);

            // The report day starts at 06:00, so 10:00 opens its ninth half-hour slot.
            AS60ConversionItem slot = stat.StatisticsData[0][8];
            Assert.Equal(T0, slot.EventDateTime);
            Assert.Equal(TimeSpan.FromMinutes(30), slot.MeasTime);
            // 10 lg((10^5 + 10^6 + 10^7) / 3) = 65.7; the exposure levels add up:
            // 10 lg(10^8 + 10^9 + 10^10) = 100.5; LN is the plain mean of 55, 56 and 57.
            Assert.Equal(65.7f, slot.GetCalcItems(DataKind.LAeq));
            Assert.Equal(100.5f, slot.GetCalcItems(DataKind.LAE));
            Assert.Equal(80.0f, slot.GetCalcItems(DataKind.LAFmax));
            Assert.Equal(40.0f, slot.GetCalcItems(DataKind.LAFmin));
            Assert.Equal(56.0f, slot.GetCalcItems(DataKind.LN1));
            Assert.Equal(60.0f, stat.StatisticsData[0][9].GetCalcItems(DataKind.LAeq));
            Assert.Equal(float.MinValue, stat.StatisticsData[0][7].GetCalcItems(DataKind.LAeq));
            // The hour from 10:00 holds all six: 10 lg((10^5 + 4 * 10^6 + 10^7) / 6) = 63.7.
            Assert.Equal(63.7f, stat.StatisticsAverage[0][4].GetCalcItems(DataKind.LAeq));
        }

        [Fact]
        public void SoundLeqDailyReportOverTwoDaysFillsTheSecondDay()
        {
            // NL-42 data only on the second report day: three 10-minute Leq records from 10:00
            // on 2 May, LAeq 50, 60 and 70.
            DateTime start = T0.AddDays(1);
            DataKind[] kinds = { DataKind.LAeq, DataKind.LAE, DataKind.LAFmax, DataKind.LAFmin,
                DataKind.LN1, DataKind.LN2, DataKind.LN3, DataKind.LN4, DataKind.LN5 };
            AS60ConversionProjectItem item = Converted(MachineType.NL42, StoreMeasurementMode.Leq, kinds, null, start, 3, 600000,
                (i, j) => kinds[j] == DataKind.LAeq ? 50.0f + 10 * i : 60.0f);
            AS60Config.Instance().ReportConfig.Auto2CalcTime = CalcTime.Min30;

            DailyStatisticsData stat = new DailyStatisticsData();
            stat.InformationData.Assign(item.Data.InformationData);
            stat.ReportDisplay.Assign(item.Report.ReportDisplay);
            stat.Execute(T0.Date, T0.Date.AddDays(1), item.StoreDataFileName);

            // Only the second day holds data; its 10:00 slot is the ninth of the day from 06:00.
            Assert.Equal(1, stat.StatisticsData.Count);
            Assert.Equal(start, stat.StatisticsData[0][8].EventDateTime);
            Assert.Equal(65.7f, stat.StatisticsData[0][8].GetCalcItems(DataKind.LAeq));
        }

        [Fact]
        public void OctaveLeqPeriodReportTalliesItsLy2Level()
        {
            // NX-42RT Leq data whose sub channel stores LAI as Ly2: three 10-minute records, LAI
            // 50, 60 and 70 beside LAeq 60.
            DataKind[] kinds = { DataKind.LAeq, DataKind.LAE, DataKind.LAFmax, DataKind.LAFmin, DataKind.LN1, DataKind.LAI };
            DataAdditionKind[] bands = { DataAdditionKind.Main, DataAdditionKind.Main, DataAdditionKind.Main,
                DataAdditionKind.Main, DataAdditionKind.Main, DataAdditionKind.Ly2 };
            AS60ConversionProjectItem item = Converted(MachineType.NX42RT, StoreMeasurementMode.Leq, kinds, bands, T0, 3, 600000,
                (i, j) => kinds[j] == DataKind.LAI ? 50.0f + 10 * i : 60.0f);
            AS60Config.Instance().ReportConfig.Auto2CalcTime = CalcTime.Min30;

            PeriodStatistics stat = new PeriodStatistics();
            stat.InformationData.Assign(item.Data.InformationData);
            stat.ReportDisplay.Assign(item.Report.ReportDisplay);
            stat.Execute(T0, T0.AddMinutes(30), item.StoreDataFileName);

            // LAI is averaged in power like the equivalent level: 10 lg((10^5 + 10^6 + 10^7) / 3).
            Assert.Equal(65.7f, stat.StatisticsData[0].GetCalcItems(DataKind.LAI));
            Assert.Equal(60.0f, stat.StatisticsData[0].GetCalcItems(DataKind.LAeq));
        }

        [Fact]
        public void Nl43DailyReportGivesTheLdenOfItsMainChannel()
        {
            // An NL-43 store (Main on) whose Leq item holds one 10-minute record in each of three
            // zones of the report day from 2024/01/02 06:00: LAeq 62 in the day (06-18), 58 in the
            // evening (18-22) and 50 in the night (22-06).
            string folder = Nl43MainStore(
                "1,2024/01/02 10:00:00,00:10:00,62.0,89.8,72.0,52.0,67.0,65.0,62.0,59.0,57.0,87.0,64.0,62.5,69.0,,",
                "2,2024/01/02 19:00:00,00:10:00,58.0,85.8,68.0,48.0,63.0,61.0,58.0,55.0,53.0,83.0,60.0,58.5,65.0,,",
                "3,2024/01/02 23:00:00,00:10:00,50.0,77.8,60.0,40.0,55.0,53.0,50.0,47.0,45.0,75.0,52.0,50.5,57.0,,");
            AS60ConversionProject p = Open(folder, ApplicationType.Report);
            int leq = 1; // the store opens as its Lp item and its Leq item
            ReportConfig config = AS60Config.Instance().ReportConfig;
            config.TimeZoneTime[1] = 18;
            config.TimeZoneTime[2] = 22;
            config.TimeZoneValid[2] = Valid.ON;

            // As the daily report's Display button tallies the chosen day.
            DailyStatisticsData stat = new DailyStatisticsData();
            stat.InformationData.Assign(p.ProjectList[leq].Data.InformationData);
            stat.ReportDisplay.Assign(p.ProjectList[leq].Report.ReportDisplay);
            stat.Execute(new DateTime(2024, 1, 2), new DateTime(2024, 1, 2), DataFile(p, leq));

            // 10 lg((12 h * 10^6.2 + 4 h * 10^((58 + 5) / 10) + 8 h * 10^((50 + 10) / 10)) / 24 h) = 61.6.
            Assert.Equal(TimeZoneTransmission.Lden, stat.TimeZoneData[0].LdenName);
            Assert.Equal(61.6f, stat.TimeZoneData[0].Lden);
        }

        [Fact]
        public void Nl20StoreWhoseLyRepeatsItsLCeqGivesTheLCeqOverTheCursorRange()
        {
            // NL-2x Leq data, C-weighted with Ly LCeq, so the store lists LCeq twice: as its
            // level and as Ly. Two 10-minute records of 60.1 and 61.2 dB.
            DateTime start = new DateTime(2024, 1, 2, 10, 0, 0);
            string folder = Nl20Store("NL2DATC",
                "1,2024/01/02 10:00:00,00:10:00,60.1,87.9,75.2,40.3,70.0,65.5,58.0,50.0,45.0,66.0,,,",
                "2,2024/01/02 10:10:00,00:10:00,61.2,89.0,76.4,41.0,71.0,66.0,59.0,51.0,46.0,67.0,,,");
            string header = Path.Combine(folder, "NL2DATC.RNH");
            File.WriteAllLines(header, File.ReadAllLines(header).Select(l => l == "Frequency-weight,A" ? "Frequency-weight,C" : l == "Ly,*" ? "Ly,LCeq" : l));
            AS60ConversionProject p = Open(folder);

            AnalysisiStatisticsData stat = new AnalysisiStatisticsData();
            stat.InformationData.Assign(p[0].Data.InformationData);
            stat.ReportDisplay.Assign(p[0].Report.ReportDisplay);
            stat.Execute(start, start.AddMinutes(20), DataFile(p, 0));

            // 10 lg((10^6.01 + 10^6.12) / 2) = 60.7
            Assert.Equal(60.7f, stat[0].GetCalcItems(DataKind.LCeq));
        }

        [Fact]
        public void OctaveBandLeqOverTheCursorRangeCombinesEachBand()
        {
            // NX-42RT Leq data: three 10-minute records with Z-weighted band levels.
            DataKind[] kinds = { DataKind.LZeq, DataKind.LZeq, DataKind.LZFmax, DataKind.LN3 };
            DataAdditionKind[] bands = { DataAdditionKind.Oct_63, DataAdditionKind.Oct_1k, DataAdditionKind.Oct_63, DataAdditionKind.Main };
            float[][] values = { new[] { 50.0f, 40.0f, 55.0f, 45.0f }, new[] { 60.0f, 40.0f, 75.0f, 46.0f }, new[] { 70.0f, 40.0f, 65.0f, 47.0f } };
            AS60ConversionProjectItem item = Converted(MachineType.NX42RT, StoreMeasurementMode.Leq, kinds, bands, T0, 3, 600000, (i, j) => values[i][j]);

            AnalysisiStatisticsData stat = new AnalysisiStatisticsData();
            stat.InformationData.Assign(item.Data.InformationData);
            stat.ReportDisplay.Assign(item.Report.ReportDisplay);
            stat.Execute(T0, T0.AddMinutes(20), item.StoreDataFileName);

            Assert.Equal(1, stat.Count);
            // 10 lg((10^5 + 10^6 + 10^7) / 3) = 65.7 in the 63 Hz band; the largest Fast maximum;
            // the plain mean of the percentile levels.
            Assert.Equal(65.7f, stat[0].GetCalcItems(DataKind.LZeq, DataAdditionKind.Oct_63));
            Assert.Equal(40.0f, stat[0].GetCalcItems(DataKind.LZeq, DataAdditionKind.Oct_1k));
            Assert.Equal(75.0f, stat[0].GetCalcItems(DataKind.LZFmax, DataAdditionKind.Oct_63));
            Assert.Equal(46.0f, stat[0].GetCalcItems(DataKind.LN3, DataAdditionKind.Main));
            // The range runs from the first record to the end of the last record's interval.
            Assert.Equal(T0, stat.SelectStartDate);
            Assert.Equal(T0.AddMinutes(30).AddMilliseconds(-1), stat.SelectEndDate);
        }

        /// <summary>
        /// A VM-55 store: the control file, one Lv record and the Leq records. A Leq row holds per
        /// axis 18 columns from column 3: Lveq, Lvmax, Lvmin, LvN1-5, then the same for Lva.
        /// </summary>
        string Vm55Store(int leqCount, Func<int, int, int, float> leq)
        {
            string store = Path.Combine(_root, "Auto_0001");
            Directory.CreateDirectory(Path.Combine(store, "Auto_Lv"));
            Directory.CreateDirectory(Path.Combine(store, "Auto_Leq"));
            string end = T0.AddMinutes(10 * leqCount).ToString("yyyy/MM/dd HH:mm:ss");
            File.WriteAllLines(Path.Combine(store, "Auto_0001.RNH"), new[] { "[VM-55]", "Serial Number,00123", "", "",
                "Data Content Table", "Index Number,5", "Store Name,0001", "Measure Channel Setting,XYZ",
                "Percentile 1,5", "Percentile 2,10", "Percentile 3,50", "Percentile 4,90", "Percentile 5,95",
                "Lv Store Interval,100ms", "Leq Calculation Interval,10m", "Timer Auto Interval,Off",
                "Measurement Start Time," + T0.ToString("yyyy/MM/dd HH:mm:ss"), "Measurement Stop Time," + end,
                "Lv Data Number,1", "Leq Data Number," + leqCount, "Measure Time,00:30:00" });
            string[] lv = new string[34];
            lv[0] = "1";
            lv[1] = T0.ToString("yyyy/MM/dd HH:mm:ss.f");
            for (int c = 2; c < 32; c++) lv[c] = (c - 2) % 10 < 8 ? "60.0" : "";
            File.WriteAllLines(Path.Combine(store, "Auto_Lv", "VM_005_VLM_Lv _0001_0001.rnd"), new[] { "Store Name,0001", "Direction", string.Join(",", lv) });
            List<string> rows = new List<string> { "Store Name,0001", "Direction" };
            for (int i = 0; i < leqCount; i++)
            {
                string[] row = new string[57];
                row[1] = T0.AddMinutes(10 * i).ToString("yyyy/MM/dd HH:mm:ss");
                row[2] = "00:10:00";
                for (int c = 3; c < 57; c++)
                {
                    int axis = (c - 3) / 18, k = (c - 3) % 18;
                    row[c] = k < 16 ? leq(i, axis, k).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) : "";
                }
                rows.Add(string.Join(",", row));
            }
            File.WriteAllLines(Path.Combine(store, "Auto_Leq", "VM_005_VLM_Leq_0001_0001.rnd"), rows);
            return store;
        }

        [Fact]
        public void VibrationLeqOverTheCursorRangeGivesEachAxisAndWeighting()
        {
            // Three 10-minute Leq records. X's Lveq is 60, 70 and 80, its Lvmax one more, its
            // Lvaeq eight more; each other column k of axis a holds 60 + 10 i - 10 a + k.
            string store = Vm55Store(3, (i, axis, k) => 60.0f + 10 * i - 10 * axis + k);
            AS60ConversionProject p = Open(store, ApplicationType.Analysis);
            AS60ConversionData data = p.ProjectList[1].Data;
            Assert.Equal(StoreMeasurementMode.Leq, data.InformationData.MeasurementMode);

            // As the VM-55 graph runs its range calculation.
            AnalysisiStatisticsData stat = new AnalysisiStatisticsData();
            stat.InformationData.Assign(data.InformationData);
            stat.ReportDisplay.Assign(p.ProjectList[1].Report.ReportDisplay);
            stat.Execute(T0, T0.AddMinutes(20), DataFile(p, 1));

            Assert.Equal(1, stat.Count);
            // 10 lg((10^6 + 10^7 + 10^8) / 3) = 75.7; the Lva level is 8 dB up.
            Assert.Equal(75.7f, stat[0].GetCalcItems(DataKind.Leq, DataAdditionKind.Lvx));
            Assert.Equal(83.7f, stat[0].GetCalcItems(DataKind.Leq, DataAdditionKind.Lvax));
            Assert.Equal(81.0f, stat[0].GetCalcItems(DataKind.Lmax, DataAdditionKind.Lvx));
            Assert.Equal(60.0f, stat[0].GetCalcItems(DataKind.Lmin, DataAdditionKind.Lvay));
            // Percentile levels are averaged: Z's LvN3 is 45, 55 and 65.
            Assert.Equal(55.0f, stat[0].GetCalcItems(DataKind.LN3, DataAdditionKind.Lvz));
            // The graph lists the X Lv results: the eight report kinds.
            Assert.Equal(8, stat[0].VM55_57Data(data.InformationData, VibrationChannel.X, DataAdditionKind.Lvx).Count());
        }

        [Fact]
        public void SelectedRangeOutputFileHoldsEachRecordWithItsAxisLevelsAndFlags()
        {
            // Five VM-53PA1 readings; the X axis is over range on the second one.
            string store = Vm53pa1LpStore(5, (i, axis) => 60.0f + i - 10 * axis + 0.5f, (i, axis) => i == 1 && axis == 0);
            AS60ConversionProject p = Open(store, ApplicationType.Analysis);
            string file = Path.Combine(_root, "out", "range.csv");

            // As the analysis window's output button writes the selected range.
            p.SelectionDataFromFile(0, T0.AddMilliseconds(300), T0.AddMilliseconds(100), file, new float[] { 5, 10, 50, 90, 95 });

            string[] lines = File.ReadAllLines(file);
            // Header lines, the column line, then the three readings from 100 to 300 ms.
            Assert.Equal("2.0.0", lines[0].Split(',')[1]);
            // Date and time, measuring time, each axis's Lv, over and under, invalid, user marker.
            Assert.Equal(13, lines[lines.Length - 4].Split(',').Length);
            string[] row = lines[lines.Length - 3].Split(',');
            Assert.Equal(Common.DateTimeToString(T0.AddMilliseconds(100), true), row[0]);
            Assert.Equal("00:00:00.100", row[1]);
            Assert.Equal(new[] { "61.5", "o", "", "51.5", "", "", "41.5", "", "" }, row.Skip(2).Take(9).ToArray());
            Assert.Equal("", lines[lines.Length - 2].Split(',')[3]);
            Assert.Equal("63.5", lines[lines.Length - 1].Split(',')[2]);
        }

        [Fact]
        public void SelectedRangeOutputFileOfIntervalLeqHoldsEveryIntervalOfTheRange()
        {
            // An NL-42 store measuring 10 minutes every hour: Leq records at 10:00, 11:00 and 12:00.
            DateTime start = new DateTime(2024, 1, 2, 10, 0, 0);
            string folder = Nl42Store("Auto_0001", "Off", 0, "10 m", 3);
            string settings = Path.Combine(folder, "Auto_0001.RNH");
            File.WriteAllText(settings, File.ReadAllText(settings).Replace("Timer Auto Interval,Off", "Timer Auto Interval,1h"));
            Write(Path.Combine(folder, "Auto_Leq", "NL_005_SLM_Leq_0012_0001.rnd"), new[] { "No.,Date,Time,LAeq,LAE,LAFmax,LAFmin,Ly,L1,L2,L3,L4,L5,Over,Under" }
                .Concat(Enumerable.Range(0, 3).Select(i => (i + 1) + "," + Time(start.AddHours(i)) + ",00:10:00," + (50 + i) + ".0,78.0,60.0,40.0,,58.0,55.0,50.0,45.0,42.0,,")));
            AS60ConversionProject p = Open(folder);
            string file = Path.Combine(_root, "out", "leq.csv");

            p.SelectionDataFromFile(0, start, start.AddHours(2), file, new float[] { 5, 10, 50, 90, 95 });

            // The last three lines are the three records, from the range's start on.
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(Common.DateTimeToString(start, true), lines[lines.Length - 3].Split(',')[0]);
            Assert.Equal(new[] { "50.0", "51.0", "52.0" }, lines.Skip(lines.Length - 3).Select(l => l.Split(',')[2]).ToArray());
        }

        [Fact]
        public void VibrationLevelPeriodReportGivesEachAxisLeqExtremesAndPercentiles()
        {
            // 200 readings at 100 ms. X runs 60.0, 60.5, ... 69.5 ten times over; Y stays at 50;
            // Z is 40 for the first half and 50 for the second.
            string store = Vm53pa1LpStore(200, (i, axis) => axis == 0 ? 60.0f + (i % 20) * 0.5f : axis == 1 ? 50.0f : (i < 100 ? 40.0f : 50.0f));
            AS60ConversionProject p = Open(store, ApplicationType.Report);
            AS60Config.Instance().ReportConfig.Auto1CalcTime = CalcTime.Min1;

            PeriodStatistics stat = new PeriodStatistics();
            stat.InformationData.Assign(p.ProjectList[0].Data.InformationData);
            stat.ReportDisplay.Assign(p.ProjectList[0].Report.ReportDisplay);
            stat.Execute(T0, T0.AddMinutes(1), DataFile(p, 0));

            // One one-minute slot holds all 200 readings: 20 s of measuring time.
            Assert.Equal(1, stat.StatisticsData.Count);
            AS60ConversionItem slot = stat.StatisticsData[0];
            Assert.Equal(T0, slot.EventDateTime);
            Assert.Equal(TimeSpan.FromSeconds(20), slot.MeasTime);
            // X: Leq = 10 lg(mean of 10^(L/10)) over 60.0..69.5 = 65.7; L5 is the 190th of the
            // 200 sorted readings (69.0), L50 the 100th (64.5), L95 the 10th (60.0).
            Assert.Equal(65.7f, slot.GetCalcItems(DataKind.Leq, DataAdditionKind.Lvx));
            Assert.Equal(69.5f, slot.GetCalcItems(DataKind.Lmax, DataAdditionKind.Lvx));
            Assert.Equal(60.0f, slot.GetCalcItems(DataKind.Lmin, DataAdditionKind.Lvx));
            Assert.Equal(69.0f, slot.GetCalcItems(DataKind.LN1, DataAdditionKind.Lvx));
            Assert.Equal(68.5f, slot.GetCalcItems(DataKind.LN2, DataAdditionKind.Lvx));
            Assert.Equal(64.5f, slot.GetCalcItems(DataKind.LN3, DataAdditionKind.Lvx));
            Assert.Equal(60.5f, slot.GetCalcItems(DataKind.LN4, DataAdditionKind.Lvx));
            Assert.Equal(60.0f, slot.GetCalcItems(DataKind.LN5, DataAdditionKind.Lvx));
            Assert.Equal(50.0f, slot.GetCalcItems(DataKind.Leq, DataAdditionKind.Lvy));
            // Z: 10 lg((10^4 + 10^5) / 2) = 47.4; its median is the 100th reading, the last 40.
            Assert.Equal(47.4f, slot.GetCalcItems(DataKind.Leq, DataAdditionKind.Lvz));
            Assert.Equal(40.0f, slot.GetCalcItems(DataKind.LN3, DataAdditionKind.Lvz));
            Assert.Equal(50.0f, slot.GetCalcItems(DataKind.LN1, DataAdditionKind.Lvz));
        }

        [Fact]
        public void MergedOverAndUnderPeriodsAreFiledUnderTheirOwnChannel()
        {
            // As MergeDataFileForwardVM and ...NL43 pass each merged record's per-channel flags:
            // index i of the flag arrays is channel i (X, Y, Z; Main, Sub1, Sub2, Sub3).
            AS60ConversionItem record = new AS60ConversionItem();
            record.EventDateTime = T0;

            AS60ConversionInformation vm = new AS60ConversionInformation();
            SupDataMergeVM vmMerge = new SupDataMergeVM(vm, 100);
            vmMerge.init();
            vmMerge.setOverUnderVM(new[] { false, false, true }, new[] { false, true, false }, record);
            vmMerge.closeOverUnderPeriod();
            Assert.Equal(1, vm.OverDataVibrationList(VibrationChannel.Z).Count);
            Assert.Equal(T0.AddMilliseconds(99), vm.OverDataVibrationList(VibrationChannel.Z)[0].EndDate);
            Assert.Equal(0, vm.OverDataVibrationList(VibrationChannel.X).Count);
            Assert.Equal(1, vm.UnderDataVibrationList(VibrationChannel.Y).Count);

            AS60ConversionInformation nl = new AS60ConversionInformation();
            SupDataMergeNL43 nlMerge = new SupDataMergeNL43(nl, 100);
            nlMerge.init();
            nlMerge.setOverUnderNL43(new[] { false, false, true, false }, new[] { false, false, false, true }, record);
            nlMerge.closeOverUnderPeriod();
            Assert.Equal(1, nl.OverDataSoundList(SoundChannel.Sub2).Count);
            Assert.Equal(0, nl.OverDataSoundList(SoundChannel.Main).Count);
            Assert.Equal(1, nl.UnderDataSoundList(SoundChannel.Sub3).Count);
            Assert.Equal(0, nl.UnderDataSoundList(SoundChannel.Sub2).Count);
        }
    }
}
