/*
 * Checks the AS-60 data layer through files written under _root: a store written record by record
 * is cut down and read back, a two-store project is saved and reopened, and the settings file is
 * saved and reloaded. Every test goes through the AS60Config singleton, and the class sits in the
 * AS60Config xUnit collection, so it does not run in parallel with other classes in that
 * collection. Each test puts back the shared state it changes: the constructor records the three
 * cut-down sizes and Dispose restores them, while folder overrides are undone in finally blocks. A
 * store must be written by WriteStore, cut down with AS60CutDownData and only then read with
 * CutDownLoadFromFile.
 */
using System;
using System.IO;
using Drameza.ELVERIX.AS60;
using Drameza.ELVERIX.AS60.DataProcess;
using Xunit;

namespace AS60.Tests
{
    /// <summary>The core data layer: the suite's own data files, their cut-down copies and the settings file.</summary>
    [Collection("AS60Config")]
    public class CoreDataTests : TestStores
    {
        /// <summary>
        /// CutDown1 to CutDown3 as they were before the test; ApplicationConfig is shared, so a
        /// change such as CutDown1 = 4 would otherwise reach later tests.
        /// </summary>
        private readonly int[] _CutDown;

        public CoreDataTests() : base("as60core_")
        {
            ApplicationConfig app = AS60Config.Instance().ApplicationConfig;
            _CutDown = new[] { app.CutDown1, app.CutDown2, app.CutDown3 };
        }

        /// <summary>
        /// The sizes are restored before base.Dispose, so the shared config is back to its earlier
        /// state whatever the base does afterwards.
        /// </summary>
        public override void Dispose()
        {
            ApplicationConfig app = AS60Config.Instance().ApplicationConfig;
            app.CutDown1 = _CutDown[0];
            app.CutDown2 = _CutDown[1];
            app.CutDown3 = _CutDown[2];
            base.Dispose();
        }

        /// <summary>A converted NL-43 Lp store with one LAeq item, 100 ms records from 10:00:00, written as a converter writes it.</summary>
        private AS60ConversionData WriteStore(string baseName, StoreDataType type, float[] values)
        {
            var data = new AS60ConversionData();
            data.InformationData.MachineName = MachineType.NL43;
            data.InformationData.MeasurementMode = StoreMeasurementMode.Lp;
            data.InformationData.SamplingCycle = "100ms";
            data.InformationData.DataType = type;
            data.InformationData.StartDate = new DateTime(2024, 5, 1, 10, 0, 0);
            data.InformationData.DataItem.Add(DataKind.LAeq, DataAdditionKind.NoData);

            var file = new AS60ConversionWriteFile();
            // Opens the data file; the test fails at once if it cannot be created.
            Assert.True(file.SaveToFile(baseName + ".dat", type, 1, values.Length));
            for (int i = 0; i < values.Length; i++)
            {
                var item = new AS60ConversionItem();
                // Record i is stamped start + 100 ms × i, e.g. record 3 at 10:00:00.300, which is
                // what the readback test checks against.
                item.EventDateTime = data.InformationData.StartDate.AddMilliseconds(100 * i);
                item.MeasTime = TimeSpan.FromMilliseconds(100);
                item.Add(DataKind.LAeq, DataAdditionKind.NoData, values[i]);
                file.WriteItem(item);
            }
            // The file is closed before the caller reads it back or cuts it down.
            file.Close();
            return data;
        }

        private static void AssertPoint(AS60ConversionItem item, DateTime time, float value)
        {
            Assert.Equal(time, item.EventDateTime);
            // Compares the LAeq value exactly, so a float.MinValue gap must come back unchanged.
            Assert.Equal(value, item.GetCalcItems(DataKind.LAeq, DataAdditionKind.NoData));
        }

        [Fact]
        public void ConvertedDataIsReadBackAndCutDownToEachBlocksMinimumAndMaximum()
        {
            // Sets CutDown1 to 4, so the CutDown1 list is built from blocks of four records.
            AS60Config.Instance().ApplicationConfig.CutDown1 = 4;
            string baseName = Path.Combine(_root, "store");
            // Record 5 holds no value (a gap): it is left out of every minimum.
            float[] values = { 50.0f, 52.5f, 49.1f, 60.3f, 55.0f, float.MinValue, 40.2f, 47.0f, 58.8f, 51.1f };
            AS60ConversionData data = WriteStore(baseName, StoreDataType.dB, values);

            // Writes the cut-down files next to the store's data file; the load on the next line
            // reads them.
            data.AS60CutDownData(data, baseName);
            data.CutDownLoadFromFile(baseName);

            // Every record comes back from the full data file, the gap as float.MinValue.
            AS60CutDownList full = data.CutDown[CutDownType.CutDown4];
            Assert.Equal(values.Length, full.Count);
            for (int i = 0; i < values.Length; i++)
            {
                AssertPoint(full[i], new DateTime(2024, 5, 1, 10, 0, 0).AddMilliseconds(100 * i), values[i]);
            }

            // Blocks of four records give two points each: the earlier extreme at the block's start,
            // the other half a block (200 ms) later.
            AS60CutDownList overview = data.CutDown[CutDownType.CutDown1];
            DateTime t0 = new DateTime(2024, 5, 1, 10, 0, 0);
            // Ten records in blocks of four give blocks 0–3, 4–7 and 8–9, two points each, so 6.
            // Block 0–3: the minimum 49.1 comes before the maximum 60.3, so it sits at t0 and 60.3
            // at +200 ms. Block 4–7 skips the gap: the maximum 55.0 comes first (+400 ms) and the
            // minimum 40.2 after it (+600 ms). In the short block 8–9, 58.8 is at +800 ms and 51.1
            // at +1000 ms, still half a four-record block apart.
            Assert.Equal(6, overview.Count);
            AssertPoint(overview[0], t0, 49.1f);
            AssertPoint(overview[1], t0.AddMilliseconds(200), 60.3f);
            AssertPoint(overview[2], t0.AddMilliseconds(400), 55.0f);
            AssertPoint(overview[3], t0.AddMilliseconds(600), 40.2f);
            AssertPoint(overview[4], t0.AddMilliseconds(800), 58.8f);
            AssertPoint(overview[5], t0.AddMilliseconds(1000), 51.1f);
            Assert.Equal(60.3f, data.MaxData);
            // The overall minimum is 40.2, not float.MinValue, so the gap is left out of MinData
            // too.
            Assert.Equal(40.2f, data.MinData);
        }

        [Fact]
        public void EUDataRangeIsSymmetricAroundZero()
        {
            string baseName = Path.Combine(_root, "eu");
            AS60ConversionData data = WriteStore(baseName, StoreDataType.EU, new[] { 0.25f, -0.4f, 0.3f });

            data.AS60CutDownData(data, baseName);
            data.CutDownLoadFromFile(baseName);

            // The negative EU value is read back unchanged.
            Assert.Equal(-0.4f, data.CutDown[CutDownType.CutDown4][1].GetCalcItems(DataKind.LAeq, DataAdditionKind.NoData));
            // No record holds 0.4: the largest magnitude, 0.4 from -0.4, is mirrored, so MaxData
            // is 0.4 and MinData is -0.4.
            Assert.Equal(0.4f, data.MaxData);
            Assert.Equal(-0.4f, data.MinData);
        }

        [Fact]
        public void ProjectIsSavedToItsFolderAndOpenedAgainWithItsItems()
        {
            string folder = Path.Combine(_root, "Site1");
            string temp = SystemFolderReplace.Instance().TempFolder;
            // Points TempFolder at _root for the project's work files; it is restored in finally.
            SystemFolderReplace.Instance().TempFolder = _root;
            var project = new AS60ConversionProject(ApplicationType.Analysis);
            var opened = new AS60ConversionProject(ApplicationType.Analysis);
            try
            {
                project.Add(Nl20Store("NL2DATA"));
                project.Add(Nl20Store("NL2DATB"));
                project.SaveProjectFile(folder);
                // The saved project is cleaned up before the checks, so everything asserted below
                // has to come from the files on disk.
                project.Cleanup();
                // The project file takes the folder's name: Site1 gives Site1.rnp.
                Assert.True(File.Exists(Path.Combine(folder, "Site1.rnp")));

                // The project opens from its folder, and again from its project file.
                foreach (string path in new[] { folder, Path.Combine(folder, "Site1.rnp") })
                {
                    // The same instance is loaded twice; a Count of 2 after the second load shows
                    // the load does not add to the items already held.
                    opened.LoadProjectFile(path);

                    Assert.Equal(2, opened.Count);
                    Assert.Equal("Site1", opened.ProjectName);
                    for (int i = 0; i < 2; i++)
                    {
                        AS60ConversionData data = opened[i].Data;
                        Assert.Equal(MachineType.NL2X, data.InformationData.MachineName);
                        Assert.Equal(new DateTime(2024, 1, 2, 10, 0, 0), data.InformationData.StartDate);
                        AS60CutDownList records = data.CutDown[CutDownType.CutDown4];
                        Assert.Equal(2, records.Count);
                        Assert.Equal(61.2f, records[1].GetCalcItems(DataKind.LAeq, DataAdditionKind.NoData));
                    }
                }
            }
            finally
            {
                // Only opened needs cleanup here; project was cleaned up right after saving.
                opened.Cleanup();
                SystemFolderReplace.Instance().TempFolder = temp;
            }
        }

        [Fact]
        public void SettingsAreReadBackAfterTheyAreSaved()
        {
            AS60Config config = AS60Config.Instance();
            string system = SystemFolderReplace.Instance().SystemFolder;
            // Redirects the system folder so the settings file is created under _root.
            SystemFolderReplace.Instance().SystemFolder = _root;
            try
            {
                // No settings file yet: loading writes one with the defaults.
                config.LoadFromXML();
                Assert.True(File.Exists(Path.Combine(_root, "DRAMEZA", "AS-60", "SystemFile.XML")));

                config.ApplicationConfig.CutDown1 = 500;
                config.AnalysisConfig.LargeMode = LargeMode.Large;
                config.AnalysisConfig.SelectChannel = VibrationChannel.Z;
                config.AnalysisConfig.VX55RTBandRange = VX55RTBandRange.Range160Hz;
                config.ReportConfig.Auto1SpecifiedCalcSecond = 30;
                config.ReportConfig.Auto2CalcTime = CalcTime.Min15;
                // The ampersand in these paths must survive XML escaping on save and load.
                config.ReportConfig.OutputFile = Path.Combine(_root, "R&D reports");
                config.AnalysisConfig.OutputContext = Path.Combine(_root, "R&D data");
                config.SaveToXML();

                // Changed after saving, so reading 500 back proves the value came from the file.
                config.ApplicationConfig.CutDown1 = 1;
                config.LoadFromXML();

                Assert.Equal("3.3.0", config.ApplicationConfig.Version);
                Assert.Equal(500, config.ApplicationConfig.CutDown1);
                Assert.Equal(LargeMode.Large, config.AnalysisConfig.LargeMode);
                Assert.Equal(VibrationChannel.Z, config.AnalysisConfig.SelectChannel);
                Assert.Equal(VX55RTBandRange.Range160Hz, config.AnalysisConfig.VX55RTBandRange);
                Assert.Equal(30, config.ReportConfig.Auto1SpecifiedCalcSecond);
                Assert.Equal(CalcTime.Min15, config.ReportConfig.Auto2CalcTime);
                Assert.Equal(Path.Combine(_root, "R&D reports"), config.ReportConfig.OutputFile);
                Assert.Equal(Path.Combine(_root, "R&D data"), config.AnalysisConfig.OutputContext);
            }
            finally
            {
                SystemFolderReplace.Instance().SystemFolder = system;
                // Init runs after the folder is restored, so the shared settings do not keep
                // values loaded from _root.
                config.Init();
            }
        }
    }
}
