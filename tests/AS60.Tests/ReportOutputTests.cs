/*
 * Builds one project from a twelve-hour NL-2x Leq store, opens its period and daily reports in a
 * real window and presses Display. It then takes each report's statistics, charts and grids out of
 * the controls and feeds them to PrintData, ExcelOutput and TextOutput. Printed pages are captured
 * with a PreviewPrintController, then counted or scanned for colour. Excel books are read back
 * with NPOI, and text files are read with the encoding the configuration selects. Each output
 * object first gets its data through a Set...Data call, and the Excel and text files are prepared
 * with a ...Check call before anything is written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Report;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Steema.TeeChart;
using Xunit;
using Resources = Drameza.ELVERIX.AS60.Report.Properties.Resources;

namespace AS60.Tests
{
    /// <summary>
    /// Print, Excel and text output of the daily and period reports of a made project: an NL-2x
    /// store of 72 ten-minute Leq records from 2024/01/02 20:00, shown in the report window's
    /// controls as FormReportMain places them; its statistics, grids and charts are handed to the
    /// output classes as the print, Excel and text menus hand them, with the file the save dialog
    /// would give.
    /// </summary>
    [Collection("AS60Config")]
    public class ReportOutputTests : TestStores
    {
        /// <summary>
        /// Start of the store. The rows, the range passed to Nl20Store, and every expected date and
        /// sheet name derive from it.
        /// </summary>
        static readonly DateTime T0 = new DateTime(2024, 1, 2, 20, 0, 0);
        readonly AS60ConversionProject _project = new AS60ConversionProject(ApplicationType.Analysis);
        /// <summary>
        /// A form large enough to lay out the report controls; it is passed to each report control
        /// and shown before Display is pressed.
        /// </summary>
        readonly Form _form = new Form { Width = 1200, Height = 900 };

        public ReportOutputTests() : base("AS60Out_")
        {
            // The configuration is a process-wide singleton, so it is reset here. The AS60Config
            // collection keeps xUnit from running these tests in parallel with the other tests
            // that share it.
            AS60Config.Instance().CommonConfig.Init();
            // LAeq runs 50.0 ... 59.0 and again; the other levels follow it.
            List<string> rows = new List<string>();
            for (int i = 0; i < 72; i++)
            {
                // i % 10 cycles through 0..9. So row 0 has LAeq 50.0, row 9 has 59.0, row 10 is
                // back to 50.0, and the last row, 71, has 51.0.
                double leq = 50 + i % 10;
                // Invariant culture writes the decimal point as '.' on any machine culture; the
                // four empty trailing fields follow the nine levels.
                rows.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "{0},{1:yyyy/MM/dd HH:mm:ss},00:10:00,{2:0.0},{3:0.0},{4:0.0},{5:0.0},{6:0.0},{7:0.0},{8:0.0},{9:0.0},{10:0.0},,,,",
                    i + 1, T0.AddMinutes(10 * i), leq, leq + 27.8, leq + 10, leq - 10, leq + 5, leq + 3, leq, leq - 3, leq - 5));
            }
            // 72 records of 10 minutes from 20:00 reach 08:00 the next day, which is the end
            // passed here.
            _project.Add(Nl20Store("NL2DATA", T0, T0.AddHours(12), rows));
            _projects.Add(_project);
            _forms.Add(_form);
        }

        #region the report window

        /// <summary>The period report of the store's whole range, as its Display button shows it.</summary>
        UserControlPeriodReport Period()
        {
            UserControlPeriodReport period = new UserControlPeriodReport(_form) { Dock = DockStyle.Fill };
            _form.Controls.Add(period);
            period.SetAS60ConversionProject(_project);
            period.SetAS60ConversionProjectItem(_project[0]);
            period.UpdateStoreFileData();
            // Button.PerformClick raises Click only when the button can be selected, which needs
            // the form shown, so Show must come before the click.
            _form.Show();
            Find<Button>(period, "buttonDisplay").PerformClick();
            return period;
        }

        /// <summary>The daily report of both days of the store, chosen in its range pickers.</summary>
        UserControlDailyReport Daily()
        {
            UserControlDailyReport daily = new UserControlDailyReport(_form) { Dock = DockStyle.Fill };
            _form.Controls.Add(daily);
            daily.SetAS60ConversionProject(_project);
            daily.SetAS60ConversionProjectItem(_project[0]);
            daily.UpdateStoreFileData();
            _form.Show();
            // A start and end on consecutive dates take in both calendar days that the twelve
            // hours cross.
            Find<DateTimePicker>(daily, "dateTimePickerDispRangeStart").Value = T0.Date;
            Find<DateTimePicker>(daily, "dateTimePickerDispRangeEnd").Value = T0.Date.AddDays(1);
            Find<Button>(daily, "buttonDisplay").PerformClick();
            return daily;
        }

        static ICell Cell(ISheet sheet, int row, int column)
        {
            // NPOI returns null for a row that was never written, so asking for a cell in such a
            // row throws here instead of giving null.
            return sheet.GetRow(row).GetCell(column);
        }

        static string[] ReadText(string file)
        {
            // Uses the same encoding choice the configuration gives the writer: code page 932
            // (Shift-JIS) for SJIS, UTF-8 otherwise.
            Encoding encoding = AS60Config.Instance().CommonConfig.OutputCode == OutputCode.SJIS ? Encoding.GetEncoding(932) : Encoding.UTF8;
            return File.ReadAllLines(file, encoding);
        }

        #endregion

        [Fact]
        public void PeriodReportPrintsItsRowsOnTwoPagesWithTheChartOnTheFirst()
        {
            UserControlPeriodReport period = Period();
            UserControlDispData disp = Find<UserControlDispData>(period, "userControlDispData");
            PrintData print = new PrintData();
            // The statistics come from the control's private field after Display, and the first
            // chart of the display control supplies the picture.
            print.SetPeriodData(Field<PeriodStatistics>(period, "_PeriodStatistics"), _project, _project[0], disp.GetChart(0));
            // The PrintPage handler chosen here decides which page layout Print produces.
            print.PrintDocument.PrintPage += print.pdPeriod_CalcValue;
            PreviewPrintController preview = new PreviewPrintController();
            // PreviewPrintController renders each page to an in-memory image instead of a printer,
            // and GetPreviewPageInfo returns those images.
            print.PrintDocument.PrintController = preview;

            print.PrintDocument.Print();

            // The first page holds the header, the chart and the first rows; the rest of the 72
            // rows go on to the second.
            PreviewPageInfo[] pages = preview.GetPreviewPageInfo();
            Assert.Equal(2, pages.Length);
            // The chart's series are drawn in colour on the first page, and on it alone.
            Func<Bitmap, bool> coloured = page =>
            {
                for (int y = 0; y < page.Height; y += 2)
                    for (int x = 0; x < page.Width; x += 2)
                    {
                        Color c = page.GetPixel(x, y);
                        // A pixel counts as coloured when its channels differ by more than 100.
                        // For example, pure blue (0, 0, 255) has a spread of 255, while black,
                        // grey and white have 0. Sampling every second pixel keeps the scan short.
                        if (Math.Max(c.R, Math.Max(c.G, c.B)) - Math.Min(c.R, Math.Min(c.G, c.B)) > 100) return true;
                    }
                return false;
            };
            Assert.True(coloured((Bitmap)pages[0].Image));
            Assert.False(coloured((Bitmap)pages[1].Image));
        }

        [Fact]
        public void DailyAveragesPrintEachDaysTimeZoneTableOnTheNextPageWhenItDoesNotFit()
        {
            UserControlDailyReport daily = Daily();
            PrintData print = new PrintData();
            // The daily statistics and the per-day chart dictionary built by the control's private
            // CreateChartList are handed over together.
            print.SetDailyData(Field<DailyStatisticsData>(daily, "_DailyStatisticsData"), _project, _project[0],
                (Dictionary<int, TChart>)Private(daily, "CreateChartList", 1));
            print.PrintDocument.PrintPage += print.pdDaily_AverageValue;
            // A page a little shorter than A4: the chart and a day's 24 hourly rows fill it, and
            // the time-zone table goes on to the next page.
            print.PrintDocument.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Custom", 850, 1030);
            PreviewPrintController preview = new PreviewPrintController();
            print.PrintDocument.PrintController = preview;

            print.PrintDocument.Print();

            // For each of the two days: chart and averages, then the time-zone table.
            Assert.Equal(4, preview.GetPreviewPageInfo().Length);
        }

        [Fact]
        public void DailyReportShowsTheStoredDisplayRange()
        {
            // The range is stored on the project item before the control is bound.
            // UpdateStoreFileData is what must carry it into the pickers, since no Display click
            // is made.
            _project[0].Report.DailyStartDate = T0.Date;
            _project[0].Report.DailyEndDate = T0.Date.AddDays(1);
            UserControlDailyReport daily = new UserControlDailyReport(_form) { Dock = DockStyle.Fill };
            _form.Controls.Add(daily);
            daily.SetAS60ConversionProject(_project);
            daily.SetAS60ConversionProjectItem(_project[0]);

            daily.UpdateStoreFileData();

            Assert.Equal(T0.Date, Find<DateTimePicker>(daily, "dateTimePickerDispRangeStart").Value);
            Assert.Equal(T0.Date.AddDays(1), Find<DateTimePicker>(daily, "dateTimePickerDispRangeEnd").Value);
        }

        [Fact]
        public void PeriodReportWrittenToExcelReadsBack()
        {
            UserControlPeriodReport period = Period();
            UserControlDispData disp = Find<UserControlDispData>(period, "userControlDispData");
            ExcelOutput excel = new ExcelOutput();
            excel.SetPeriodData(Field<PeriodStatistics>(period, "_PeriodStatistics"), _project, _project[0], disp.GetChart(0));
            // The book is written into the test root under the name the output class builds
            // itself, which the test later checks as Term_Report_NL2DATA.xls.
            string file = Path.Combine(_root, excel.MakeBookSheetFileName(OutputDataType.ExcelPeriodCalc));
            excel.CreateBookSheetCheck(file);

            // The display control's interval grid supplies the table written below the chart
            // picture.
            excel.ExcelOutputPeriodCalc(disp.dataGridViewCalcValue, file);

            using (FileStream stream = File.OpenRead(file))
            {
                HSSFWorkbook book = new HSSFWorkbook(stream);
                Assert.Equal("Term_Report_NL2DATA.xls", Path.GetFileName(file));
                Assert.Equal(1, book.NumberOfSheets);
                ISheet sheet = book.GetSheetAt(0);
                // The sheet is named after the first and last dates of the range, 20:00 on 2
                // January to 08:00 on 3 January.
                Assert.Equal("20240102 - 20240103", sheet.SheetName);
                Assert.Equal("NL2DATA", Cell(sheet, 2, 1).StringCellValue);
                Assert.Equal("2024/01/02 20:00:00 - 2024/01/03 08:00:00", Cell(sheet, 3, 1).StringCellValue);
                // The chart's picture, then the table: caption, visible column headers, one row a record.
                Assert.Single(book.GetAllPictures());
                Assert.Equal(Resources.HeaderMeasValue, Cell(sheet, 22, 0).StringCellValue);
                Assert.Equal("LAeq", Cell(sheet, 23, 2).StringCellValue);
                Assert.Equal("2024/01/02 20:00:00", Cell(sheet, 24, 0).StringCellValue);
                // Column 1 of a record row is written as text, not as a number, while the level in
                // column 2 is numeric.
                Assert.Equal(CellType.String, Cell(sheet, 24, 1).CellType);
                Assert.Equal(50.0, Cell(sheet, 24, 2).NumericCellValue);
                // Row 24 + i holds record i: record 0 has LAeq 50.0, and record 71 has 50 + 71 %
                // 10 = 51.0.
                Assert.Equal(51.0, Cell(sheet, 24 + 71, 2).NumericCellValue);
                // No row follows the 72nd record, so nothing is written after the table.
                Assert.Null(sheet.GetRow(24 + 72));
            }
        }

        [Fact]
        public void DailyReportWrittenToExcelHasASheetPerDay()
        {
            UserControlDailyReport daily = Daily();
            ExcelOutput excel = new ExcelOutput();
            excel.SetDailyData(Field<DailyStatisticsData>(daily, "_DailyStatisticsData"), _project, _project[0],
                (Dictionary<int, TChart>)Private(daily, "CreateChartList", 1));
            string file = Path.Combine(_root, excel.MakeBookSheetFileName(OutputDataType.ExcelDailyAverage));
            excel.CreateBookSheetCheck(file);
            // The hourly-average grids, one per day index, are kept so the test can work out where
            // each sheet's time-zone table starts.
            Dictionary<int, DataGridView> grids = (Dictionary<int, DataGridView>)Private(daily, "CreateDataGridViewList", GridDataType.Average);

            excel.ExcelOutputDailyAverage(grids, (Dictionary<int, DataGridView>)Private(daily, "CreateDataGridViewList", GridDataType.TimeZone), file);

            using (FileStream stream = File.OpenRead(file))
            {
                HSSFWorkbook book = new HSSFWorkbook(stream);
                // One sheet per day in date order, with the first sheet left active.
                Assert.Equal(new[] { "20240102", "20240103" }, Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i)).ToArray());
                Assert.Equal(0, book.ActiveSheetIndex);
                // Each day's sheet carries its own chart picture, two in all.
                Assert.Equal(2, book.GetAllPictures().Count);
                for (int day = 0; day < 2; day++)
                {
                    ISheet sheet = book.GetSheetAt(day);
                    Assert.Equal(Resources.HeaderAverageValue, Cell(sheet, 22, 0).StringCellValue);
                    Assert.Equal("LAeq", Cell(sheet, 23, 1).StringCellValue);
                    // A blank row after the hours, then the time-zone table under its legend.
                    int legend = 24 + grids[day].Rows.Count + 1;
                    Assert.StartsWith(Resources.HeaderTimeZoneAverageLong, Cell(sheet, legend, 0).StringCellValue);
                    Assert.Equal("LAeq", Cell(sheet, legend + 1, 1).StringCellValue);
                }
                // 20:00 to 20:50 of the first day: 10 lg(mean of 10^5.0 ... 10^5.5) = 52.8.
                ISheet first = book.GetSheetAt(0);
                // The 20:00 row is searched for among the day's hourly rows instead of being taken
                // at a fixed offset.
                int row = Enumerable.Range(24, grids[0].Rows.Count).First(r => Cell(first, r, 0).StringCellValue == "2024/01/02 20:00:00");
                // The precision argument 1 rounds both values to one decimal place before
                // comparing them.
                Assert.Equal(52.8, Cell(first, row, 1).NumericCellValue, 1);
            }
        }

        [Fact]
        public void PeriodReportWrittenAsTextReadsBack()
        {
            UserControlPeriodReport period = Period();
            UserControlDispData disp = Find<UserControlDispData>(period, "userControlDispData");
            TextOutput text = new TextOutput();
            text.SetPeriodData(Field<PeriodStatistics>(period, "_PeriodStatistics"), _project, _project[0]);
            // MakeTextFileName returns the name without an extension, so .csv is added here; the
            // test later checks the name as Term_Report_NL2DATA.csv.
            string file = Path.Combine(_root, text.MakeTextFileName(OutputDataType.TextPeriodAverage, 0) + ".csv");
            text.CreateTextFileCheck(file);

            // The hourly-average grid and the base time zone grid are both written into the one
            // file, hours first.
            text.TextOutputPeriodAverage(disp.dataGridViewAveragePerHour, disp.dataGridViewBaseTimeZone, file);

            string[] lines = ReadText(file);
            Assert.Equal("Term_Report_NL2DATA.csv", Path.GetFileName(file));
            Assert.Equal("\"DRAMEZA AS-60 Report\",\"2.0.0\"", lines[0]);
            Assert.Equal("\"" + Resources.OutputHeaderRange + "\",\"2024/01/02 20:00:00 - 2024/01/03 08:00:00\"", lines[3]);
            int table = Array.IndexOf(lines, "\"" + Resources.HeaderAverageValue + "\"");
            Assert.StartsWith("\"" + Resources.HeaderStartDateTime + "\",\"LAeq\",\"LAE\"", lines[table + 1]);
            // The first hour, 20:00 to 20:50, averages records with LAeq 50.0 to 55.0, which gives
            // 52.8.
            Assert.StartsWith("2024/01/02 20:00:00,52.8,", lines[table + 2]);
            // Twelve hours, a blank line, then the time-zone table: day (6-22) and night (22-6).
            Assert.Equal("", lines[table + 14]);
            // Lines table + 2 to table + 13 hold the twelve hours from 20:00 to 07:00, and table +
            // 14 is blank. The day and night rows sit three and four lines after the blank.
            Assert.StartsWith("06-22,", lines[table + 17]);
            Assert.StartsWith("22-06,", lines[table + 18]);
        }

        [Fact]
        public void DailyReportWrittenAsTextGivesAFilePerDay()
        {
            UserControlDailyReport daily = Daily();
            TextOutput text = new TextOutput();
            text.SetDailyData(Field<DailyStatisticsData>(daily, "_DailyStatisticsData"), _project, _project[0]);
            // The prefix carries no extension; MakeTextDailyFileName adds the day's date and .csv,
            // as the expected names show.
            string prefix = Path.Combine(_root, text.MakeTextFileName(OutputDataType.TextDailyCalc, 0));
            Dictionary<int, DataGridView> grids = (Dictionary<int, DataGridView>)Private(daily, "CreateDataGridViewList", GridDataType.Calc);

            for (int day = 0; day < grids.Count; day++)
            {
                // Each day index from 0 gets its own file, prepared with the check call before it
                // is written.
                string file = text.MakeTextDailyFileName(prefix, day);
                text.CreateTextFileCheck(file);
                text.TextOutputDailyCalc(grids[day], day, file);
            }

            // Sorting the names makes the check independent of the order in which
            // Directory.GetFiles returns them.
            Assert.Equal(new[] { "Daily_Report_NL2DATA_20240102.csv", "Daily_Report_NL2DATA_20240103.csv" },
                Directory.GetFiles(_root, "*.csv").Select(Path.GetFileName).OrderBy(n => n).ToArray());
            string[] first = ReadText(Path.Combine(_root, "Daily_Report_NL2DATA_20240102.csv"));
            string[] second = ReadText(Path.Combine(_root, "Daily_Report_NL2DATA_20240103.csv"));
            Assert.StartsWith("\"" + Resources.OutputHeaderRange + "\",\"2024/01/02", first[3]);
            Assert.StartsWith("\"" + Resources.OutputHeaderRange + "\",\"2024/01/03", second[3]);
            // The 20:00 slot of the first day holds the records from 20:00: LAeq 50.0, 51.0, ...
            Assert.Contains(first, line => line.StartsWith("2024/01/02 20:00:00,"));
            // The second file holds only its own day's rows.
            Assert.DoesNotContain(second, line => line.StartsWith("2024/01/02 20:00:00,"));
        }
    }
}
