/*
 * Writes measurement reports into .xls workbooks with SpreadsheetGear. Each report has a header
 * block of project and instrument settings, chart images captured from TeeChart controls, and rows
 * copied from one or more DataGridView tables. Callers first create an empty book with
 * CreateBookSheet or CreateBookSheetCheck. They then pass data and charts through SetPeriodData or
 * SetDailyData and the channel properties, and finally call one of the four ExcelOutput* methods,
 * which open the saved book, fill it and save it again. The period methods fill one sheet; the
 * daily methods fill one sheet per day.
 */
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.Report.Properties;
using SpreadsheetGear;
using System.Drawing;

namespace Drameza.ELVERIX.AS60.Report
{
    /// <summary>
    /// Holds the report inputs in its fields between calls: the Set* methods replace them, and the
    /// output and paste methods only read them. SetPeriodData sets the daily data to null and
    /// SetDailyData sets the period data to null, so the output method must match the last Set*
    /// call. Charts come from two int-keyed dictionaries: _ChartList holds one chart per sheet, and
    /// _ChartListChannel holds one chart per channel, addressed as chartIndex plus a channel
    /// offset. Below, "the VM55 group" means MachineType VM55, VM57, VX55RT and VX57RT, and "the
    /// NL43 group" means models for which Common.IsNL43Series or Common.IsNX43RT63RT is true.
    /// </summary>
    public class ExcelOutput
    {

        #region《定数》

        /// <summary>
        /// バックスラッシュ
        /// </summary>
        private const string BackSlashPath = @"\";

        /// <summary>
        /// 改行コード
        /// </summary>
        private const string LinefeedCode = "\r\n";

        /// <summary>
        /// 拡張子
        /// </summary>
        private const string XlsFile = ".xls";

        /// <summary>
        /// 計測時間インデックス
        /// </summary>
        private const int MeasTimeIndex = 1;

        /// <summary>
        /// 基準時間インデックス
        /// </summary>
        private const int BaseTimeZoneIndex = 0;

        #endregion

        #region 《メンバ変数》

        /// <summary>
        /// 期間統計データ
        /// </summary>
        private PeriodStatistics _PeriodStatistics;

        /// <summary>
        /// 日報データ
        /// </summary>
        private DailyStatisticsData _DailyStatisticsData;

        /// <summary>
        /// 簡易補正項目
        /// </summary>
        private AS60ConversionProjectItem _AS60ConversionProjectItem;

        /// <summary>
        /// 簡易補正プロジェクト
        /// </summary>
        private AS60ConversionProject _AS60ConversionProject;

        /// <summary>
        /// chartリスト
        /// </summary>
        private Dictionary<int, TChart> _ChartList = new Dictionary<int, TChart>();

        /// <summary>
        /// chartリストのchannel数分
        /// </summary>
        private Dictionary<int, TChart> _ChartListChannel = new Dictionary<int, TChart>();

        /// <summary>
        /// VM-55 振動の測定chにより出力するチャンネル
        /// </summary>
        private VibrationChannel _VibrationChannel;

        /// <summary>
        /// NL-43 音響の測定chにより出力するチャンネル
        /// </summary>
        private SoundChannel _SoundChannel;

        /// <summary>
        /// VM-55 Lv,Lvaを取得
        /// </summary>
        private VM55LvLva _VM55LvLva;

        #endregion

        #region 《コンストラクタ》

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExcelOutput()
        {
            // 初期化
            Init();
        }

        #endregion

        #region 《メソッド》

        #region 【期間データ】

        /// <summary>
        /// 期間集計データExcel出力処理
        /// </summary>
        /// <param name="dataGrid">タグ参照用データグリッド</param>
        /// <param name="fileName">ファイルパス</param>
        public void ExcelOutputPeriodCalc(DataGridView dataGrid, string fileName)
        {
            //SpreadsheetGear
            IWorkbookSet workbookSet = SpreadsheetGear.Factory.GetWorkbookSet();
            // Opens the workbook already saved at fileName, for example by CreateBookSheetCheck;
            // everything below writes into its first sheet, and the same file is saved back at the
            // end.
            IWorkbook workbook = workbookSet.Workbooks.Open(fileName);
            // Names the sheet after the selected range: start and end dates in the file-name date
            // format, joined by " - ".
            workbook.Worksheets[0].Name = _PeriodStatistics.SelectStartDate.ToString(StringAdapter.DateNotationToFileNameFormat())
                            + " - " + _PeriodStatistics.SelectEndDate.ToString(StringAdapter.DateNotationToFileNameFormat());
            // The renamed first sheet receives the header, the chart image, the captions and all
            // data rows.
            IWorksheet sheet = workbook.Worksheets[0];

            // Lets the message loop run once so the window stays responsive; pending UI events may
            // run at this point. Next, the chart routine is chosen by display type and model:
            // PasteGraphVM55 for the VM55 group, PasteGraphVM for other vibration models,
            // PasteGraphNL43 for the NL43 group, and PasteGraph for everything else, all with
            // chart index 0.
            System.Windows.Forms.Application.DoEvents();

            //ヘッダー部出力
            ExcelOutputPeriodHeader(sheet);

            // 測定器種によって部品図の描画を切り替え
            if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
            {
                // VM-55,VX-55,VM-57,VX-57
                if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    // 部品図出力
                    PasteGraphVM55(sheet, 0);
                }
                else
                {
                    // VM-50,VM-53,VM-53A,VX-51RT,VX-53RT,VX-54RT,VX-50,VX-53
                    // 部品図出力
                    PasteGraphVM(sheet, 0);
                }
            }
            else if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Sound)
            {
                // NL-42,NL-52,NL-62,NL-43,NL-53,NX-43RT,NX-53RT,NL-63,NX-63RT
                if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName)
                    || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
                {
                    // 部品図出力
                    PasteGraphNL43(sheet, 0);
                }
                else
                {
                    // NL-21,NL-31,NA-20,NA-30,NA-28,NA-29E,NL-32
                    // グラフ部品図出力
                    PasteGraph(sheet, 0);
                }
            }
            else
            {
                // グラフ部品図出力
                PasteGraph(sheet, 0);
            }

            // データヘッダー出力
            // 測定値説明文
            sheet.Cells[22, 0].NumberFormat = "@";
            // Fixed layout: rows 0 to 11 hold the header block from ExcelOutputPeriodHeader, the
            // chart image starts at row 12, row 22 holds this caption, row 23 the column headers,
            // and data starts at row 24.
            sheet.Cells[22, 0].Value = Resources.HeaderMeasValue;

            // 項目
            int columnIndex = 0;
            // Copies only visible grid columns and packs them left. For example, with grid columns
            // 0 to 4 and column 2 hidden, grid columns 3 and 4 land in sheet columns 2 and 3.
            for (int headerCell = 0; headerCell <= dataGrid.Columns.Count - 1; headerCell++)
            {
                if (dataGrid.Columns[headerCell].Visible)
                {
                    // Text format ("@") keeps header captions as text even when they look like
                    // numbers or dates.
                    sheet.Cells[23, columnIndex].NumberFormat = "@";
                    // HeaderCell.Value must be non-null for every visible column, since ToString
                    // is called on it directly.
                    sheet.Cells[23, columnIndex].Value = dataGrid.Columns[headerCell].HeaderCell.Value.ToString();

                    columnIndex++;
                }
            }

            // データ出力
            for (int rowData = 0; rowData <= dataGrid.Rows.Count - 1; rowData++)
            {
                // columnIndex is the sheet column and restarts at 0 for each row. It differs from
                // the grid index columnData whenever hidden columns come before it.
                columnIndex = 0;
                for (int columnData = 0; columnData <= dataGrid.Columns.Count - 1; columnData++)
                {
                    // A null cell writes nothing but still advances columnIndex, so the later
                    // values in that row stay under their own header.
                    if ((dataGrid.Rows[rowData].Cells[columnData].Value == null) && dataGrid.Columns[columnData].Visible)
                    {
                        columnIndex++;
                    }
                    // Hidden grid columns match neither this test nor the null test above, so they
                    // leave columnIndex unchanged.
                    if ((dataGrid.Rows[rowData].Cells[columnData].Value != null) && dataGrid.Columns[columnData].Visible)
                    {
                        // The special cases test the sheet column, not the grid column. Sheet
                        // column 1 (MeasTimeIndex) gets text format and a leading apostrophe;
                        // sheet column 0 (BaseTimeZoneIndex) gets text format only.
                        if (columnIndex == MeasTimeIndex)//計測時間
                        {
                            sheet.Cells[rowData + 24, columnIndex].NumberFormat = "@";
                            sheet.Cells[rowData + 24, columnIndex].Value = '\'' + dataGrid.Rows[rowData].Cells[columnData].Value.ToString();
                        }
                        else if (columnIndex == BaseTimeZoneIndex)//基準時間帯
                        {
                            sheet.Cells[rowData + 24, columnIndex].NumberFormat = "@";
                            sheet.Cells[rowData + 24, columnIndex].Value =
                                 dataGrid.Rows[rowData].Cells[columnData].Value.ToString();
                        }
                        else
                        {
                            // Other columns are written as the value's ToString text, with no
                            // number format set on the cell.
                            sheet.Cells[rowData + 24, columnIndex].Value = dataGrid.Rows[rowData].Cells[columnData].Value.ToString();
                        }

                        // Together with the null branch above, each visible grid column moves the
                        // sheet column by exactly one, so values stay aligned with the headers in
                        // row 23.
                        columnIndex++;
                    }

                }
            }

            //ファイル保存
            workbook.Save();
            //閉じる
            workbookSet.Workbooks.Close();
        }

        /// <summary>
        /// 期間平均データExcel出力処理
        /// </summary>
        /// <param name="dataGrid">タグ参照用データグリッド</param>
        /// <param name="dataGridTZ">時間率タグ参照用データグリッド</param>
        /// <param name="fileName">ファイルパス</param>
        public void ExcelOutputPeriodAverage(DataGridView dataGrid, DataGridView dataGridTZ, string fileName)
        {

            //SpreadsheetGear
            IWorkbookSet workbookSet = SpreadsheetGear.Factory.GetWorkbookSet();
            // Same open-and-rename steps as ExcelOutputPeriodCalc. This report also adds a
            // time-rate table from dataGridTZ below the averaged rows.
            IWorkbook workbook = workbookSet.Workbooks.Open(fileName);
            workbook.Worksheets[0].Name = _PeriodStatistics.SelectStartDate.ToString(StringAdapter.DateNotationToFileNameFormat())
                            + " - " + _PeriodStatistics.SelectEndDate.ToString(StringAdapter.DateNotationToFileNameFormat());
            IWorksheet sheet = workbook.Worksheets[0];

            System.Windows.Forms.Application.DoEvents();

            //ヘッダー部出力
            ExcelOutputPeriodHeader(sheet);
            // 測定器種によって部品図の描画を切り替え
            if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
            {
                // VM-55,VX-55,VM-57,VX-57
                if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    // 部品図出力
                    PasteGraphVM55(sheet, 0);
                }
                else
                {
                    // VM-50,VM-53,VM-53A,VX-51RT,VX-53RT,VX-54RT,VX-50,VX-53
                    // 部品図出力
                    PasteGraphVM(sheet, 0);
                }
            }
            else if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Sound)
            {
                // NL-42,NL-52,NL-62,NL-43,NL-53,NX-43RT,NX-53RT,NL-63,NX-63RT
                if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName)
                    || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
                {
                    // 部品図出力
                    PasteGraphNL43(sheet, 0);
                }
                else
                {
                    // NL-21,NL-31,NA-20,NA-30,NA-28,NA-29E,NL-32
                    // グラフ部品図出力
                    PasteGraph(sheet, 0);
                }
            }
            else
            {
                // グラフ部品図出力
                PasteGraph(sheet, 0);
            }
            // データヘッダー出力
            // 測定値
            sheet.Cells[22, 0].NumberFormat = "@";
            // Same row 22, 23 and 24 layout as ExcelOutputPeriodCalc, but the caption marks the
            // values as averages.
            sheet.Cells[22, 0].Value = Resources.HeaderAverageValue;

            int colIndex = 0;
            // Visible columns of dataGrid are packed left into row 23, as in the calculation
            // report.
            for (int headerCell = 0; headerCell <= dataGrid.Columns.Count - 1; headerCell++)
            {
                if (dataGrid.Columns[headerCell].Visible)
                {
                    sheet.Cells[23, colIndex].NumberFormat = "@";
                    sheet.Cells[23, colIndex].Value = dataGrid.Columns[headerCell].HeaderCell.Value.ToString();

                    colIndex++;
                }
            }

            // データ出力
            for (int rowData = 0; rowData <= dataGrid.Rows.Count - 1; rowData++)
            {
                colIndex = 0;
                for (int columnData = 0; columnData <= dataGrid.Columns.Count - 1; columnData++)
                {
                    // DoEvents runs once per grid cell here, so a large grid yields to the UI many
                    // times during the copy.
                    System.Windows.Forms.Application.DoEvents();
                    if ((dataGrid.Rows[rowData].Cells[columnData].Value != null) && dataGrid.Columns[columnData].Visible)
                    {
                        // Only sheet column 0 is forced to text here; no column gets the
                        // apostrophe prefix used by the calculation report.
                        if (colIndex == BaseTimeZoneIndex)
                        {
                            sheet.Cells[rowData + 24, colIndex].NumberFormat = "@";
                        }
                        // Values are written as ToString text; columns other than 0 keep the
                        // cell's existing number format.
                        sheet.Cells[rowData + 24, colIndex].Value = dataGrid.Rows[rowData].Cells[columnData].Value.ToString();
                        colIndex++;
                    }
                }

            }

            //時間率欄描画位置
            int rowIndex1 = 24 + dataGrid.Rows.Count;

            // LAeq説明文
            rowIndex1++;
            // Worked layout with 10 rows in dataGrid: data fills rows 24 to 33, row 34 stays
            // empty, the legend goes to row 35, the time-rate headers to row 36, and time-rate
            // data starts at row 37. The legend cell is set to text format first.
            sheet.Cells[rowIndex1, 0].NumberFormat = "@";
            // ExcelOutputSetLegend writes into column 0 of this row and picks its text from the
            // report display settings of the current project item.
            ExcelOutputSetLegend(sheet, dataGridTZ, rowIndex1);

            // 時間率　項目ヘッダー描画位置
            rowIndex1++;
            colIndex = 0;
            // Time-rate headers are packed left the same way as the main headers, one row below
            // the legend.
            for (int headerCell = 0; headerCell <= dataGridTZ.Columns.Count - 1; headerCell++)
            {
                if (dataGridTZ.Columns[headerCell].Visible)
                {
                    sheet.Cells[rowIndex1, colIndex].NumberFormat = "@";
                    // HeaderCell.Value must be non-null for every visible time-rate column.
                    sheet.Cells[rowIndex1, colIndex].Value = dataGridTZ.Columns[headerCell].HeaderCell.Value.ToString();

                    colIndex++;
                }
            }

            // 時間表スタート位置
            rowIndex1++;
            // データ描画
            for (int rowData = 0; rowData <= dataGridTZ.Rows.Count - 1; rowData++)
            {
                colIndex = 0;
                for (int columnData = 0; columnData <= dataGridTZ.Columns.Count - 1; columnData++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    if ((dataGridTZ.Rows[rowData].Cells[columnData].Value == null) && dataGridTZ.Columns[columnData].Visible)
                    {
                        // As in the calculation report, a null visible cell leaves its sheet cell
                        // blank and still moves on to the next sheet column.
                        colIndex++;
                    }
                    if ((dataGridTZ.Rows[rowData].Cells[columnData].Value != null) && dataGridTZ.Columns[columnData].Visible)
                    {
                        // This test uses columnData, the grid column. Grid column 0 therefore gets
                        // text format and a leading apostrophe in whichever sheet column it lands.
                        if (columnData == BaseTimeZoneIndex)
                        {
                            sheet.Cells[rowData + rowIndex1, colIndex].NumberFormat = "@";
                            sheet.Cells[rowData + rowIndex1, colIndex].Value = '\'' +
                                        dataGridTZ.Rows[rowData].Cells[columnData].Value.ToString();
                        }
                        else
                        {
                            sheet.Cells[rowData + rowIndex1, colIndex].Value = dataGridTZ.Rows[rowData].Cells[columnData].Value.ToString();
                        }
                        colIndex++;
                    }
                }

            }
            //ファイル保存
            workbook.Save();
            //閉じる
            workbookSet.Workbooks.Close();
        }

        /// <summary>
        /// 期間集計ヘッダー出力
        /// </summary>
        /// <param name="worksheet">対象シート</param>
        private void ExcelOutputPeriodHeader(IWorksheet worksheet)
        {
            // Writes rows 0 to 11, with the label in one column and the value in the next. The
            // rows are: version, project, file, range, an instrument row, a timing row, then three
            // memo label/value pairs on rows 6 to 11. The chart paste at row 12 relies on this
            // block ending at row 11.
            int rowCnt = 0;

            //プロジェクトファイルバージョン
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            // Labels are read from the resource class, so their text follows the resource culture
            // that is loaded.
            worksheet.Cells[rowCnt, 0].Value = Resources.OutputFileVersion;
            worksheet.Cells[rowCnt, 1].NumberFormat = "@";
            // The version is a fixed literal; the text format keeps Excel from reading it as a
            // number or date.
            worksheet.Cells[rowCnt, 1].Value = "2.0.0";

            rowCnt++;

            //プロジェクト名
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = Resources.OutputHeaderProjectName;
            worksheet.Cells[rowCnt, 1].NumberFormat = "@";
            // Project and file names come from the project and item passed to the last
            // SetPeriodData call.
            worksheet.Cells[rowCnt, 1].Value = _AS60ConversionProject.ProjectName;

            rowCnt++;

            //ファイル名
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = Resources.OutputHeaderFileName;
            worksheet.Cells[rowCnt, 1].NumberFormat = "@";
            worksheet.Cells[rowCnt, 1].Value = _AS60ConversionProjectItem.Data.InformationData.StoreFileName;

            rowCnt++;

            //期間集計範囲
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = Resources.OutputHeaderRange;
            worksheet.Cells[rowCnt, 1].NumberFormat = "@";
            // Both ends of the range are formatted with StringAdapter.DateTimeToString(…, true)
            // and joined by " - ".
            worksheet.Cells[rowCnt, 1].Value = StringAdapter.DateTimeToString(_PeriodStatistics.SelectStartDate, true) + " - " + StringAdapter.DateTimeToString(_PeriodStatistics.SelectEndDate, true);

            rowCnt++;

            //機器名
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = Resources.OutputHeaderMachineType;
            worksheet.Cells[rowCnt, 1].NumberFormat = "@";
            // Row 4 holds four label/value pairs across columns 0 to 7: machine type, serial
            // number, machine ID and measurement mode.
            worksheet.Cells[rowCnt, 1].Value = StringAdapter.MachineTypeToStr(_AS60ConversionProjectItem.Data.InformationData.MachineName);
            // 製造番号
            worksheet.Cells[rowCnt, 2].NumberFormat = "@";
            worksheet.Cells[rowCnt, 2].Value = Resources.OutputHeaderSerialNo;
            worksheet.Cells[rowCnt, 3].NumberFormat = "@";
            worksheet.Cells[rowCnt, 3].Value = _AS60ConversionProjectItem.Data.InformationData.SerialNumber;
            // 機器ID
            worksheet.Cells[rowCnt, 4].NumberFormat = "@";
            worksheet.Cells[rowCnt, 4].Value = Resources.OutputHeaderMachineID;
            // Column 5 is set to text format before the branch, so both ID forms stay text and
            // keep any leading zeros.
            worksheet.Cells[rowCnt, 5].NumberFormat = "@";

            // indexがあるかどうか
            if (Common.HasIndex4(_AS60ConversionProjectItem.Data.InformationData.MachineName))
            {
                // For models where Common.HasIndex4 is true, the ID is parsed as an int and
                // zero-padded to four digits: "7" becomes "0007", and "12345" stays "12345". A
                // non-numeric MachineID makes int.Parse throw a FormatException out of this
                // method.
                worksheet.Cells[rowCnt, 5].Value = string.Format("{0:0000}", int.Parse(_AS60ConversionProjectItem.Data.InformationData.MachineID));

            }
            else
            {
                // Other models show MachineID exactly as stored.
                worksheet.Cells[rowCnt, 5].Value = _AS60ConversionProjectItem.Data.InformationData.MachineID;

            }

            // 測定モード
            worksheet.Cells[rowCnt, 6].NumberFormat = "@";
            // Vibration models convert the mode to text through a Common helper:
            // StoreMeasurementModeToVM55 for the VM55 group and StoreMeasurementModeToVibration
            // for other vibration models. Every other display type writes the enum's ToString
            // name.
            worksheet.Cells[rowCnt, 6].Value = Resources.OutputHeaderStoreMode;
            worksheet.Cells[rowCnt, 7].NumberFormat = "@";
            // 振動レベルの場合、別途関数
            if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
            {
                // VM-55,VM-57
                if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                                   || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                                   || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                                   || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    // VM-55(Lv,Lva,Lvb)
                    worksheet.Cells[rowCnt, 7].Value = Common.StoreMeasurementModeToVM55(_AS60ConversionProjectItem.Data.InformationData.MeasurementMode);
                }
                else
                {
                    // VM-50,VM-53,VM-53A
                    worksheet.Cells[rowCnt, 7].Value = Common.StoreMeasurementModeToVibration(_AS60ConversionProjectItem.Data.InformationData.MeasurementMode);
                }
            }
            else
            {
                // 音響レベルと照度は従来通り
                worksheet.Cells[rowCnt, 7].Value = _AS60ConversionProjectItem.Data.InformationData.MeasurementMode.ToString();
            }


            // Row 5 holds the timing settings. Which labels appear depends on the display type
            // and, for vibration, on whether the model is in the VM55 group.
            rowCnt++;
            // 振動計と音響計で表示が分割
            if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
            {
                // VM-55,VM-57
                if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    //計測時間
                    worksheet.Cells[rowCnt, 0].NumberFormat = "@";
                    worksheet.Cells[rowCnt, 0].Value = Resources.OutputHeaderMeasTime;
                    worksheet.Cells[rowCnt, 1].NumberFormat = "@";
                    // 測定時間("-"はモードが補正時のみ)
                    string timeSetting;

                    // Leq mode shows "-" instead of the stored time setting.
                    timeSetting = _AS60ConversionProjectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq
                                       ? "-"
                                       : _AS60ConversionProjectItem.Data.InformationData.TimeSetting;

                    worksheet.Cells[rowCnt, 1].Value = timeSetting;

                }
                else
                {
                    // 測定時間
                    worksheet.Cells[rowCnt, 0].NumberFormat = "@";
                    // Vibration models outside the VM55 group label this time with the Auto2Cycle
                    // header instead of the measurement-time header.
                    worksheet.Cells[rowCnt, 0].Value = Resources.OutputHeaderAuto2Cycle;
                    worksheet.Cells[rowCnt, 1].NumberFormat = "@";
                    worksheet.Cells[rowCnt, 1].Value = _AS60ConversionProjectItem.Data.InformationData.TimeSetting;

                }
                // VM-55,VM-57
                if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    //サンプリング周期
                    worksheet.Cells[rowCnt, 2].NumberFormat = "@";
                    // In the VM55 group, the sampling cycle is shown as stored, under its own
                    // label.
                    worksheet.Cells[rowCnt, 2].Value = Resources.OutputHeaderSamplingCycleVM55;
                    worksheet.Cells[rowCnt, 3].NumberFormat = "@";
                    worksheet.Cells[rowCnt, 3].Value = _AS60ConversionProjectItem.Data.InformationData.SamplingCycle;
                }
                else
                {
                    // 自動1サイクル
                    worksheet.Cells[rowCnt, 2].NumberFormat = "@";
                    worksheet.Cells[rowCnt, 2].Value = Resources.OutputHeaderAuto1Cycle;
                    worksheet.Cells[rowCnt, 3].NumberFormat = "@";
                    // A "-" value is written unchanged. Otherwise only MachineType.VM53A gets " s"
                    // appended, so "10" becomes "10 s". The "-" test comes first, so VM53A never
                    // shows "- s".
                    if (_AS60ConversionProjectItem.Data.InformationData.SamplingCycle == "-")
                    {
                        worksheet.Cells[rowCnt, 3].Value = _AS60ConversionProjectItem.Data.InformationData.SamplingCycle;
                    }
                    else
                    {
                        // VM-53Aの時のみsサンプリング周期の値に"s"表記
                        if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53A)
                        {
                            worksheet.Cells[rowCnt, 3].Value = _AS60ConversionProjectItem.Data.InformationData.SamplingCycle + " s";
                        }
                        else
                        {
                            worksheet.Cells[rowCnt, 3].Value = _AS60ConversionProjectItem.Data.InformationData.SamplingCycle;
                        }
                        
                    }
                }

            }
            else
            {
                //計測時間
                worksheet.Cells[rowCnt, 0].NumberFormat = "@";
                // Non-vibration displays label the two settings as measurement time and data
                // storage cycle, with no model checks.
                worksheet.Cells[rowCnt, 0].Value = Resources.OutputHeaderMeasTime;
                worksheet.Cells[rowCnt, 1].NumberFormat = "@";
                worksheet.Cells[rowCnt, 1].Value = _AS60ConversionProjectItem.Data.InformationData.TimeSetting;
                //データ保存周期
                worksheet.Cells[rowCnt, 2].NumberFormat = "@";
                worksheet.Cells[rowCnt, 2].Value = Resources.OutputHeaderSamplingCycle;
                worksheet.Cells[rowCnt, 3].NumberFormat = "@";
                worksheet.Cells[rowCnt, 3].Value = _AS60ConversionProjectItem.Data.InformationData.SamplingCycle;

            }

            //計時間隔
            worksheet.Cells[rowCnt, 4].NumberFormat = "@";
            // Interval time always goes in columns 4 and 5 of row 5, whatever the display type.
            worksheet.Cells[rowCnt, 4].Value = Resources.OutputHeaderIntervalTime;
            worksheet.Cells[rowCnt, 5].NumberFormat = "@";
            worksheet.Cells[rowCnt, 5].Value = _AS60ConversionProjectItem.Data.InformationData.IntervalTime;

            // 機種がVM-57,VX-57RTかcheck
            if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
            {
                // dB規格
                worksheet.Cells[rowCnt, 6].NumberFormat = "@";
                // Only VM57 and VX57RT fill columns 6 and 7 of row 5; for other models those cells
                // are left untouched.
                worksheet.Cells[rowCnt, 6].Value = Resources.OutputHeaderDBStandard;
                worksheet.Cells[rowCnt, 7].NumberFormat = "@";
                worksheet.Cells[rowCnt, 7].Value = _AS60ConversionProjectItem.Data.InformationData.DBStandard;
            }
            rowCnt++;

            //メモ1
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            // Memo labels come from CommonDef.GetMemoName with indexes 0, 1 and 2. Each label
            // takes one row and its memo text the next, ending at row 11.
            worksheet.Cells[rowCnt, 0].Value = CommonDef.GetMemoName(0, true);

            rowCnt++;
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = _AS60ConversionProjectItem.Data.InformationData.Memo1;
            rowCnt++;

            //メモ2
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = CommonDef.GetMemoName(1, true);

            rowCnt++;
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = _AS60ConversionProjectItem.Data.InformationData.Memo2;
            rowCnt++;

            //メモ3
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = CommonDef.GetMemoName(2, true);
            rowCnt++;
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = _AS60ConversionProjectItem.Data.InformationData.Memo3;

        }

        #endregion

        #region 【日報集計データ】

        /// <summary>
        /// 日報集計データExcel出力処理
        /// </summary>
        /// <param name="dataGridList">タグ参照用データグリッド</param>
        /// <param name="fileName">ファイルパス</param>
        public void ExcelOutputDailyCalc(Dictionary<int, DataGridView> dataGridList, string fileName)
        {
            //SpreadsheetGear
            IWorkbookSet workbookSet = SpreadsheetGear.Factory.GetWorkbookSet();

            // Opens the created book once and writes one sheet per entry in
            // _DailyStatisticsData.StatisticsData. dataGridList must hold a grid for every day
            // index from 0 to Count - 1.
            IWorkbook workbook = workbookSet.Workbooks.Open(fileName);

            //日報集計のループ
            for (int dailyIndex = 0; dailyIndex <= _DailyStatisticsData.StatisticsData.Count - 1; dailyIndex++)
            {
                // Day 0 uses the book's existing first sheet; each later day adds a sheet and then
                // takes the sheet at its day index.
                if (dailyIndex > 0)
                {
                    workbook.Worksheets.Add();
                }

                IWorksheet sheet = workbook.Worksheets[dailyIndex];

                // Each sheet is named with its day's date in the file-name date format.
                sheet.Name = _DailyStatisticsData.StatisticsData[dailyIndex].DailyDate.ToString(StringAdapter.DateNotationToFileNameFormat());

                // Yields to the UI before each day's sheet. The chart calls below scale the day
                // index by the number of charts per day: six for the VM55 group, three for other
                // vibration models and four for the NL43 group. For example, day index 1 of a
                // VM55-group item uses _ChartListChannel keys 6 to 11. PasteGraph takes
                // _ChartList[dailyIndex] directly. Every non-vibration display goes through the
                // NL43 check here, with no separate Sound test.
                System.Windows.Forms.Application.DoEvents();

                //ヘッダー部出力
                ExcelOutputDailyHeader(sheet, dailyIndex);

                // 測定器種によって部品図の描画を切り替え
                if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
                {
                    // VM-55,VX-55,VM-57,VX-57
                    if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                        || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                        || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                        || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                    {
                        // 部品図出力
                        PasteGraphVM55(sheet, dailyIndex * 6);
                    }
                    else
                    {
                        // VM-50,VM-53,VM-53A,VX-51RT,VX-53RT,VX-54RT,VX-50,VX-53
                        // 部品図出力
                        PasteGraphVM(sheet, dailyIndex * 3);
                    }
                }
                else
                {
                    // NL-42,NL-52,NL-62,NL-43,NL-53,NX-43RT,NX-53RT,NL-63,NX-63RT
                    if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName)
                    || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
                    {
                        // 部品図出力
                        PasteGraphDailyNL43(sheet, dailyIndex * 4);
                    }
                    else
                    {
                        // NL-21,NL-31,NA-20,NA-30,NA-28,NA-29E,NL-32
                        // グラフ部品図出力
                        PasteGraph(sheet, dailyIndex);
                    }
                }



                // データヘッダー出力
                // 測定値
                sheet.Cells[22, 0].NumberFormat = "@";
                // Rows 22 to 24 follow the same layout as the period calculation report; each
                // day's sheet has its own header block above.
                sheet.Cells[22, 0].Value = Resources.HeaderMeasValue;

                //項目
                int columnIndex = 0;
                // Headers come from the day's own grid, so days may differ in their visible
                // columns.
                for (int headerCell = 0; headerCell <= dataGridList[dailyIndex].Columns.Count - 1; headerCell++)
                {
                    if (dataGridList[dailyIndex].Columns[headerCell].Visible)
                    {
                        sheet.Cells[23, columnIndex].NumberFormat = "@";
                        sheet.Cells[23, columnIndex].Value = dataGridList[dailyIndex].Columns[headerCell].HeaderCell.Value.ToString();

                        columnIndex++;
                    }
                }
                // データ描画
                for (int rowData = 0; rowData <= dataGridList[dailyIndex].Rows.Count - 1; rowData++)
                {
                    columnIndex = 0;
                    for (int columnData = 0; columnData <= dataGridList[dailyIndex].Columns.Count - 1; columnData++)
                    {
                        // Yields to the UI once per cell, which makes long grids slow but keeps
                        // the window responsive.
                        System.Windows.Forms.Application.DoEvents();
                        // A null cell writes nothing but still advances columnIndex, so the
                        // later values in that row stay under their own header.
                        if ((dataGridList[dailyIndex].Rows[rowData].Cells[columnData].Value == null) && dataGridList[dailyIndex].Columns[columnData].Visible)
                        {
                            columnIndex++;
                        }
                        if ((dataGridList[dailyIndex].Rows[rowData].Cells[columnData].Value != null) && dataGridList[dailyIndex].Columns[columnData].Visible)
                        {
                            // Sheet column 1 gets text format and an apostrophe prefix, and sheet
                            // column 0 gets text format only, matching ExcelOutputPeriodCalc.
                            if (columnIndex == MeasTimeIndex)//計測時間
                            {
                                sheet.Cells[rowData + 24, columnIndex].NumberFormat = "@";
                                sheet.Cells[rowData + 24, columnIndex].Value = '\'' + dataGridList[dailyIndex].Rows[rowData].Cells[columnData].Value.ToString();
                            }
                            else if (columnIndex == BaseTimeZoneIndex)//基準時間帯
                            {
                                sheet.Cells[rowData + 24, columnIndex].NumberFormat = "@";
                                sheet.Cells[rowData + 24, columnIndex].Value =
                                    dataGridList[dailyIndex].Rows[rowData].Cells[columnData].Value.ToString();
                            }
                            else
                            {
                                sheet.Cells[rowData + 24, columnIndex].Value = dataGridList[dailyIndex].Rows[rowData].Cells[columnData].Value.ToString();
                            }

                            columnIndex++;
                        }

                    }
                }

            }

            // Selects the first sheet before saving, so the book is stored with day 0's sheet
            // selected.
            workbook.Worksheets[0].Select();
            //ファイル保存
            workbook.Save();
            //閉じる
            workbookSet.Workbooks.Close();

        }

        /// <summary>
        /// 日報集計データExcel出力処理
        /// </summary>
        /// <param name="dataGridList">タグ参照用データグリッド</param>
        /// <param name="dataGridTZList">時間率タグ参照用データグリッド</param>
        /// <param name="fileName">ファイルパス</param>
        public void ExcelOutputDailyAverage(Dictionary<int, DataGridView> dataGridList, Dictionary<int, DataGridView> dataGridTZList, string fileName)
        {
            //SpreadsheetGear
            IWorkbookSet workbookSet = SpreadsheetGear.Factory.GetWorkbookSet();

            // Same per-day sheet loop as ExcelOutputDailyCalc. dataGridTZList also needs a grid
            // for every day index.
            IWorkbook workbook = workbookSet.Workbooks.Open(fileName);

            //日報集計のループ
            for (int dailyIndex = 0; dailyIndex <= _DailyStatisticsData.StatisticsData.Count - 1; dailyIndex++)
            {
                System.Windows.Forms.Application.DoEvents();

                if (dailyIndex > 0)
                {
                    workbook.Worksheets.Add();
                }
                IWorksheet sheet = workbook.Worksheets[dailyIndex];

                sheet.Name = _DailyStatisticsData.StatisticsData[dailyIndex].DailyDate.ToString(StringAdapter.DateNotationToFileNameFormat());

                //ヘッダー部出力
                ExcelOutputDailyHeader(sheet, dailyIndex);

                // 測定器種によって部品図の描画を切り替え
                if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
                {
                    // VM-55,VX-55,VM-57,VX-57
                    if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                        || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                        || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                        || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                    {
                        // 部品図出力
                        PasteGraphVM55(sheet, dailyIndex * 6);
                    }
                    else
                    {
                        // VM-50,VM-53,VM-53A,VX-51RT,VX-53RT,VX-54RT,VX-50,VX-53
                        // 部品図出力
                        PasteGraphVM(sheet, dailyIndex * 3);
                    }
                }
                else
                {
                    // NL-43,NL-53,NL-63,NX-43RT,NX-53RT,NX-63WTかcheck
                    if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName)
                    || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
                    {
                        // 部品図出力
                        PasteGraphDailyNL43(sheet, dailyIndex * 4);
                    }
                    else
                    {
                        // グラフ部品図出力
                        PasteGraph(sheet, dailyIndex);
                    }
                }


                // データヘッダー出力
                // 測定値
                sheet.Cells[22, 0].NumberFormat = "@";
                // Average caption on row 22. In the loops below, rowIndex holds the sheet column
                // being written.
                sheet.Cells[22, 0].Value = Resources.HeaderAverageValue;

                // 項目
                int rowIndex = 0;
                for (int headerCell = 0; headerCell <= dataGridList[dailyIndex].Columns.Count - 1; headerCell++)
                {
                    if (dataGridList[dailyIndex].Columns[headerCell].Visible)
                    {
                        sheet.Cells[23, rowIndex].NumberFormat = "@";
                        sheet.Cells[23, rowIndex].Value = dataGridList[dailyIndex].Columns[headerCell].HeaderCell.Value.ToString();
                        rowIndex++;
                    }
                }
                // データ描画
                for (int rowData = 0; rowData <= dataGridList[dailyIndex].Rows.Count - 1; rowData++)
                {
                    rowIndex = 0;
                    for (int columnData = 0; columnData <= dataGridList[dailyIndex].Columns.Count - 1; columnData++)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        if ((dataGridList[dailyIndex].Rows[rowData].Cells[columnData].Value != null) && dataGridList[dailyIndex].Columns[columnData].Visible)
                        {
                            // Only sheet column 0 is forced to text, with no apostrophe, matching
                            // ExcelOutputPeriodAverage.
                            if (rowIndex == BaseTimeZoneIndex)
                            {
                                sheet.Cells[rowData + 24, rowIndex].NumberFormat = "@";
                            }
                            sheet.Cells[rowData + 24, rowIndex].Value =
                                dataGridList[dailyIndex].Rows[rowData].Cells[columnData].Value.ToString();

                            rowIndex++;
                        }

                    }
                }

                //時間率欄描画位置
                int rowIndex1 = 24 + dataGridList[dailyIndex].Rows.Count;

                // LAeq説明文
                rowIndex1++;
                // Same layout as the period average report: one empty row after the day's data,
                // then the legend, the time-rate headers and the time-rate data.
                sheet.Cells[rowIndex1, 0].NumberFormat = "@";
                ExcelOutputSetLegend(sheet, dataGridTZList[dailyIndex], rowIndex1);

                // 時間率　項目ヘッダー描画位置
                rowIndex1++;
                // The sheet column restarts at 0 for the time-rate headers, one row below the
                // legend.
                rowIndex = 0;
                for (int headerCell = 0; headerCell <= dataGridTZList[dailyIndex].Columns.Count - 1; headerCell++)
                {
                    if (dataGridTZList[dailyIndex].Columns[headerCell].Visible)
                    {
                        sheet.Cells[rowIndex1, rowIndex].NumberFormat = "@";
                        sheet.Cells[rowIndex1, rowIndex].Value = dataGridTZList[dailyIndex].Columns[headerCell].HeaderCell.Value.ToString();

                        rowIndex++;
                    }
                }

                // 時間表スタート位置
                rowIndex1++;
                // データ描画
                for (int rowData = 0; rowData <= dataGridTZList[dailyIndex].Rows.Count - 1; rowData++)
                {
                    rowIndex = 0;
                    for (int columnData = 0; columnData <= dataGridTZList[dailyIndex].Columns.Count - 1; columnData++)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        // In this table every visible grid column moves the sheet column by one,
                        // whether or not its value is null, so null values leave blank cells in
                        // place.
                        if (dataGridTZList[dailyIndex].Columns[columnData].Visible)
                        {
                            // Grid column 0 gets text format and an apostrophe prefix when it has
                            // a value.
                            if (columnData == BaseTimeZoneIndex)
                            {
                                if (dataGridTZList[dailyIndex].Rows[rowData].Cells[columnData].Value != null)
                                {
                                    sheet.Cells[rowData + rowIndex1, rowIndex].NumberFormat = "@";
                                    sheet.Cells[rowData + rowIndex1, rowIndex].Value = '\'' +
                                        dataGridTZList[dailyIndex].Rows[rowData].Cells[columnData].Value.ToString();
                                }
                            }
                            else
                            {
                                if (dataGridTZList[dailyIndex].Rows[rowData].Cells[columnData].Value != null)
                                {
                                    sheet.Cells[rowData + rowIndex1, rowIndex].Value = dataGridTZList[dailyIndex].Rows[rowData].Cells[columnData].Value.ToString();
                                }
                            }
                            rowIndex++;
                        }
                    }
                }
            }

            // Selects the first day's sheet before saving, as the calculation variant does.
            workbook.Worksheets[0].Select();
            //ファイル保存
            workbook.Save();
            //閉じる
            workbookSet.Workbooks.Close();
        }

        /// <summary>
        /// 日報集計ヘッダー出力
        /// </summary>
        /// <param name="worksheet">対象シート</param>
        /// <param name="dateIndex">日報のインデックス</param>
        private void ExcelOutputDailyHeader(IWorksheet worksheet, int dateIndex)
        {
            // Same block of rows 0 to 11 as ExcelOutputPeriodHeader; only row 3 differs, showing
            // the single day selected by dateIndex.
            int rowCnt = 0;

            //プロジェクトファイルバージョン
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = Resources.OutputFileVersion;
            worksheet.Cells[rowCnt, 1].NumberFormat = "@";
            worksheet.Cells[rowCnt, 1].Value = "2.0.0";

            rowCnt++;

            //プロジェクト名
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = Resources.OutputHeaderProjectName;
            worksheet.Cells[rowCnt, 1].NumberFormat = "@";
            worksheet.Cells[rowCnt, 1].Value = _AS60ConversionProject.ProjectName;

            rowCnt++;

            //ファイル名
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = Resources.OutputHeaderFileName;
            worksheet.Cells[rowCnt, 1].NumberFormat = "@";
            worksheet.Cells[rowCnt, 1].Value = _AS60ConversionProjectItem.Data.InformationData.StoreFileName;

            rowCnt++;

            //日報集計範囲
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = Resources.OutputHeaderRange;
            worksheet.Cells[rowCnt, 1].NumberFormat = "@";
            // The range runs from DailyDate to the same time one day later. A DailyDate at
            // midnight gives that midnight through the next midnight.
            worksheet.Cells[rowCnt, 1].Value = StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsData[dateIndex].DailyDate, true) + " - "
                                             + StringAdapter.DateTimeToString(_DailyStatisticsData.StatisticsData[dateIndex].DailyDate.AddDays(1), true);

            rowCnt++;

            //機器名
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = Resources.OutputHeaderMachineType;
            worksheet.Cells[rowCnt, 1].NumberFormat = "@";
            worksheet.Cells[rowCnt, 1].Value = StringAdapter.MachineTypeToStr(_AS60ConversionProjectItem.Data.InformationData.MachineName);
            // 製造番号
            worksheet.Cells[rowCnt, 2].NumberFormat = "@";
            worksheet.Cells[rowCnt, 2].Value = Resources.OutputHeaderSerialNo;
            worksheet.Cells[rowCnt, 3].NumberFormat = "@";
            worksheet.Cells[rowCnt, 3].Value = _AS60ConversionProjectItem.Data.InformationData.SerialNumber;

            // 機器ID
            worksheet.Cells[rowCnt, 4].NumberFormat = "@";
            worksheet.Cells[rowCnt, 4].Value = Resources.OutputHeaderMachineID;
            worksheet.Cells[rowCnt, 5].NumberFormat = "@";

            // indexがあるかどうか
            if (Common.HasIndex4(_AS60ConversionProjectItem.Data.InformationData.MachineName))
            {
                // Same zero-padding rule as the period header: "42" becomes "0042" for HasIndex4
                // models, and a non-numeric ID throws a FormatException.
                worksheet.Cells[rowCnt, 5].Value = string.Format("{0:0000}", int.Parse(_AS60ConversionProjectItem.Data.InformationData.MachineID));

            }
            else
            {
                worksheet.Cells[rowCnt, 5].Value = _AS60ConversionProjectItem.Data.InformationData.MachineID;
            }

            // 測定モード
            worksheet.Cells[rowCnt, 6].NumberFormat = "@";
            worksheet.Cells[rowCnt, 6].Value = Resources.OutputHeaderStoreMode;
            worksheet.Cells[rowCnt, 7].NumberFormat = "@";
            // The mode text follows the same split as the period header: VM55 group, other
            // vibration models, then ToString for everything else.
            if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
            {
                // VM-55,VM-57
                if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    // VM-55(Lv,Lva,Lvb)
                    worksheet.Cells[rowCnt, 7].Value = Common.StoreMeasurementModeToVM55(_AS60ConversionProjectItem.Data.InformationData.MeasurementMode);
                }
                else
                {
                    // VM-50,VM-53,VM-53A
                    worksheet.Cells[rowCnt, 7].Value = Common.StoreMeasurementModeToVibration(_AS60ConversionProjectItem.Data.InformationData.MeasurementMode);
                }
            }
            else
            {
                // 音響レベルと照度は従来通り
                worksheet.Cells[rowCnt, 7].Value = _AS60ConversionProjectItem.Data.InformationData.MeasurementMode.ToString();
            }
            // Row 5 holds the timing settings, chosen the same way as in the period header.
            rowCnt++;

            // 振動計と音響計で表示が分割
            if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
            {
                // VM-55,VM-57
                if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    //計測時間
                    worksheet.Cells[rowCnt, 0].NumberFormat = "@";
                    worksheet.Cells[rowCnt, 0].Value = Resources.OutputHeaderMeasTime;
                    worksheet.Cells[rowCnt, 1].NumberFormat = "@";
                    // 測定時間("-"はモードが補正時のみ)
                    string timeSetting;

                    // In the VM55 group, Leq mode shows "-" instead of the stored time setting.
                    timeSetting = _AS60ConversionProjectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq
                                       ? "-"
                                       : _AS60ConversionProjectItem.Data.InformationData.TimeSetting;

                    worksheet.Cells[rowCnt, 1].Value = timeSetting;

                }
                else
                {
                    // 測定時間
                    worksheet.Cells[rowCnt, 0].NumberFormat = "@";
                    worksheet.Cells[rowCnt, 0].Value = Resources.OutputHeaderAuto2Cycle;
                    worksheet.Cells[rowCnt, 1].NumberFormat = "@";
                    worksheet.Cells[rowCnt, 1].Value = _AS60ConversionProjectItem.Data.InformationData.TimeSetting;

                }
                // VM-55,VM-57
                if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    //サンプリング周期
                    worksheet.Cells[rowCnt, 2].NumberFormat = "@";
                    worksheet.Cells[rowCnt, 2].Value = Resources.OutputHeaderSamplingCycleVM55;
                    worksheet.Cells[rowCnt, 3].NumberFormat = "@";
                    worksheet.Cells[rowCnt, 3].Value = _AS60ConversionProjectItem.Data.InformationData.SamplingCycle;
                }
                else
                {
                    // 自動1サイクル
                    worksheet.Cells[rowCnt, 2].NumberFormat = "@";
                    worksheet.Cells[rowCnt, 2].Value = Resources.OutputHeaderAuto1Cycle;
                    worksheet.Cells[rowCnt, 3].NumberFormat = "@";
                    // The "-" test comes first, then the " s" suffix for VM53A only, as in the
                    // period header.
                    if (_AS60ConversionProjectItem.Data.InformationData.SamplingCycle == "-")
                    {
                        worksheet.Cells[rowCnt, 3].Value = _AS60ConversionProjectItem.Data.InformationData.SamplingCycle;
                    }
                    else
                    {
                        // VM-53Aの時のみsサンプリング周期の値に"s"表記
                        if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53A)
                        {
                            worksheet.Cells[rowCnt, 3].Value = _AS60ConversionProjectItem.Data.InformationData.SamplingCycle + " s";
                        }
                        else
                        {
                            worksheet.Cells[rowCnt, 3].Value = _AS60ConversionProjectItem.Data.InformationData.SamplingCycle;
                        }
                    }
                }

            }
            else
            {
                //計測時間
                worksheet.Cells[rowCnt, 0].NumberFormat = "@";
                worksheet.Cells[rowCnt, 0].Value = Resources.OutputHeaderMeasTime;
                worksheet.Cells[rowCnt, 1].NumberFormat = "@";
                worksheet.Cells[rowCnt, 1].Value = _AS60ConversionProjectItem.Data.InformationData.TimeSetting;
                //データ保存周期
                worksheet.Cells[rowCnt, 2].NumberFormat = "@";
                worksheet.Cells[rowCnt, 2].Value = Resources.OutputHeaderSamplingCycle;
                worksheet.Cells[rowCnt, 3].NumberFormat = "@";
                worksheet.Cells[rowCnt, 3].Value = _AS60ConversionProjectItem.Data.InformationData.SamplingCycle;
            }

            //計時間隔
            worksheet.Cells[rowCnt, 4].NumberFormat = "@";
            worksheet.Cells[rowCnt, 4].Value = Resources.OutputHeaderIntervalTime;
            worksheet.Cells[rowCnt, 5].NumberFormat = "@";
            worksheet.Cells[rowCnt, 5].Value = _AS60ConversionProjectItem.Data.InformationData.IntervalTime;

            // 機種がVM-57,VX-57RTかcheck
            if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
            {
                // dB規格
                worksheet.Cells[rowCnt, 6].NumberFormat = "@";
                worksheet.Cells[rowCnt, 6].Value = Resources.OutputHeaderDBStandard;
                worksheet.Cells[rowCnt, 7].NumberFormat = "@";
                worksheet.Cells[rowCnt, 7].Value = _AS60ConversionProjectItem.Data.InformationData.DBStandard;
            }

            // Memo rows 6 to 11 follow, identical to the period header.
            rowCnt++;

            //メモ1
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = CommonDef.GetMemoName(0, true);

            rowCnt++;
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = _AS60ConversionProjectItem.Data.InformationData.Memo1;
            rowCnt++;

            //メモ2
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = CommonDef.GetMemoName(1, true);

            rowCnt++;
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = _AS60ConversionProjectItem.Data.InformationData.Memo2;
            rowCnt++;

            //メモ3
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = CommonDef.GetMemoName(2, true);
            rowCnt++;
            worksheet.Cells[rowCnt, 0].NumberFormat = "@";
            worksheet.Cells[rowCnt, 0].Value = _AS60ConversionProjectItem.Data.InformationData.Memo3;

        }

        #endregion

        #region 【Excel貼り付け】

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Init()
        {
            // Gives both statistics fields empty objects so they are non-null before any Set*
            // call. The project fields stay null until SetPeriodData or SetDailyData runs, so
            // every output and header method needs one of those calls first.
            _PeriodStatistics = new PeriodStatistics();
            _DailyStatisticsData = new DailyStatisticsData();
        }

        /// <summary>
        /// TeeChartからExcelへbitmap送信
        /// </summary>
        /// <param name="worksheet">対象シート</param>
        /// <param name="chartIndex">chartリストのインデックス</param>
        private void PasteGraph(IWorksheet worksheet, int chartIndex)
        {
            //時刻倍率表示用の17ms線印刷(ExcelOutputでは表示しない処理にする)

            ColorLine limitLine = (ColorLine)_ChartList[chartIndex].Tools[0];

            // Tools[0] of the chart must be a ColorLine, or the cast above throws
            // InvalidCastException. The line is hidden only while the image is captured.
            limitLine.Active = false;

            // Redraws without the line so that Bitmap reflects the hidden state.
            _ChartList[chartIndex].Refresh();

            System.Drawing.Image tempBitmap = _ChartList[chartIndex].Bitmap;

            // Placement in points: left edge of column 0 and top of row 12. The width is the
            // distance to column 11 and the height the distance to row 9, both measured from the
            // sheet origin. With uniform cell sizes the image covers columns 0 to 10 and rows 12
            // to 20.
            IWorksheetWindowInfo metrics = worksheet.WindowInfo;

            //貼り付けx位置
            double pasteX = metrics.ColumnToPoints(0);

            //貼り付けY位置
            double pasteY = metrics.RowToPoints(12);

            //貼り付けX幅
            double widthX = metrics.ColumnToPoints(11);

            //貼り付けY幅
            double hightY = metrics.RowToPoints(9);

            // ImageConverter turns the chart bitmap into a byte array, the form Shapes.AddPicture
            // takes here.
            ImageConverter myConv = new ImageConverter();
            byte[] myByteData = (byte[])myConv.ConvertTo(_ChartList[chartIndex].Bitmap, typeof(byte[]));

            // The picture is added as a shape over the cells, so the data rows written from row 22
            // onward are placed independently of it.
            worksheet.Shapes.AddPicture(myByteData, pasteX, pasteY, widthX, hightY);

            // Restores the line and redraws, so the on-screen chart shows it again after the
            // export.
            limitLine.Active = true;
            _ChartList[chartIndex].Refresh();

        }

        /// <summary>
        /// TeeChartからExcelへbitmap送信
        /// </summary>
        /// <param name="worksheet">対象シート</param>
        /// <param name="chartIndex">chartリストのインデックス</param>
        private void PasteGraphVM(IWorksheet worksheet, int chartIndex)
        {
            // 貼付けY位置
            double initPasteY = 0.0;

            // 3チャンネル分ループ
            for (int i = 0; i < 3; i++)
            {
                // VM-53取得可能機種用
                if (i == (int)CommonDef.DegreeVM.VX)
                {
                    // Each of the three offsets is compared with the CommonDef.DegreeVM values and
                    // skipped unless all bits of its axis flag are set in _VibrationChannel, which
                    // the Channel property sets.
                    if ((_VibrationChannel & VibrationChannel.X) != VibrationChannel.X)
                    {
                        // A skipped channel does not advance initPasteY, so the remaining charts
                        // pack to the left.
                        continue;
                    }
                }
                if (i == (int)CommonDef.DegreeVM.VY)
                {
                    if ((_VibrationChannel & VibrationChannel.Y) != VibrationChannel.Y)
                    {
                        continue;
                    }
                }
                if (i == (int)CommonDef.DegreeVM.VZ)
                {
                    if ((_VibrationChannel & VibrationChannel.Z) != VibrationChannel.Z)
                    {
                        continue;
                    }
                }
                //時刻倍率表示用の17ms線印刷(ExcelOutputでは表示しない処理にする)

                ColorLine limitLine = (ColorLine)_ChartListChannel[chartIndex + i].Tools[0];

                // _ChartListChannel must hold key chartIndex + i for each selected channel. For
                // example, chartIndex 3 with all axes selected needs keys 3, 4 and 5; a missing
                // key throws KeyNotFoundException.
                limitLine.Active = false;

                // Refresh before reading Bitmap so the capture leaves out the hidden line.
                _ChartListChannel[chartIndex + i].Refresh();

                System.Drawing.Image tempBitmap = _ChartListChannel[chartIndex + i].Bitmap;

                // initPasteY is used as a column number for the left edge. The first pasted chart
                // starts at column 0, the second at column 12 and the third at column 24; each is
                // 11 columns wide on rows 12 to 20, so they sit side by side.
                IWorksheetWindowInfo metrics = worksheet.WindowInfo;

                //貼り付けx位置
                double pasteX = metrics.ColumnToPoints(initPasteY);

                //貼り付けY位置
                double pasteY = metrics.RowToPoints(12);

                //貼り付けX幅
                double widthX = metrics.ColumnToPoints(11);

                //貼り付けY幅
                double hightY = metrics.RowToPoints(9);

                ImageConverter myConv = new ImageConverter();
                byte[] myByteData =
                    (byte[])myConv.ConvertTo(_ChartListChannel[chartIndex + i].Bitmap, typeof(byte[]));

                worksheet.Shapes.AddPicture(myByteData, pasteX, pasteY, widthX, hightY);

                limitLine.Active = true;
                _ChartListChannel[chartIndex + i].Refresh();

                // 貼り付け位置を12分進める
                initPasteY += 12.0;
            }
        }

        /// <summary>
        /// TeeChartからExcelへbitmap送信
        /// </summary>
        /// <param name="worksheet">対象シート</param>
        /// <param name="chartIndex">chartリストのインデックス</param>
        private void PasteGraphNL43(IWorksheet worksheet, int chartIndex)
        {
            // 貼付けY位置
            double initPasteY = 0.0;

            // Walks offsets 0 to _ChartListChannel.Count - 1 from chartIndex. An offset that
            // equals a CommonDef.Channel value is skipped when the matching SoundChannel flag is
            // clear; an offset equal to none of the four values is pasted.
            for (int i = 0; i < _ChartListChannel.Count; i++)
            {
                // NL-53/43,NL-63
                if (i == (int)CommonDef.Channel.Main)
                {
                    // This test asks only whether the flag overlaps _SoundChannel (result
                    // non-zero); the vibration routines require every bit of their flag.
                    if ((_SoundChannel & SoundChannel.Main) == 0)
                    {
                        continue;
                    }

                }
                if (i == (int)CommonDef.Channel.Sub1)
                {
                    if ((_SoundChannel & SoundChannel.Sub1) == 0)
                    {
                        continue;
                    }
                }
                if (i == (int)CommonDef.Channel.Sub2)
                {
                    if ((_SoundChannel & SoundChannel.Sub2) == 0)
                    {
                        continue;
                    }
                }
                if (i == (int)CommonDef.Channel.Sub3)
                {
                    if ((_SoundChannel & SoundChannel.Sub3) == 0)
                    {
                        continue;
                    }
                }
                //時刻倍率表示用の17ms線印刷(ExcelOutputでは表示しない処理にする)

                ColorLine limitLine = (ColorLine)_ChartListChannel[chartIndex + i].Tools[0];

                limitLine.Active = false;

                _ChartListChannel[chartIndex + i].Refresh();
                // After the refresh, the chart is made 30 pixels taller before its Bitmap is read.
                // This method does not restore the old height, so the chart keeps the added height
                // afterwards.
                _ChartListChannel[chartIndex + i].Size = new Size(_ChartListChannel[chartIndex + i].Size.Width, _ChartListChannel[chartIndex + i].Size.Height + 30);

                System.Drawing.Image tempBitmap = _ChartListChannel[chartIndex + i].Bitmap;

                // Charts are placed side by side at columns 0, 12, 24 and so on, one per pasted
                // channel, as in PasteGraphVM.
                IWorksheetWindowInfo metrics = worksheet.WindowInfo;

                //貼り付けx位置
                double pasteX = metrics.ColumnToPoints(initPasteY);

                //貼り付けY位置
                double pasteY = metrics.RowToPoints(12);

                //貼り付けX幅
                double widthX = metrics.ColumnToPoints(11);

                //貼り付けY幅
                double hightY = metrics.RowToPoints(9);

                ImageConverter myConv = new ImageConverter();
                byte[] myByteData =
                    (byte[])myConv.ConvertTo(_ChartListChannel[chartIndex + i].Bitmap, typeof(byte[]));

                worksheet.Shapes.AddPicture(myByteData, pasteX, pasteY, widthX, hightY);

                limitLine.Active = true;
                _ChartListChannel[chartIndex + i].Refresh();

                // 貼り付け位置を12分進める
                initPasteY += 12.0;
            }

        }

        /// <summary>
        /// TeeChartからExcelへbitmap送信（日報用）
        /// </summary>
        /// <param name="worksheet">対象シート</param>
        /// <param name="chartIndex">chartリストのインデックス</param>
        private void PasteGraphDailyNL43(IWorksheet worksheet, int chartIndex)
        {
            // 貼付けY位置
            double initPasteY = 0.0;

            // checkIndex marks the first key after this day's block of four. For example,
            // chartIndex 8 (day index 2) walks keys 8 to 11 and stops at 12. The loop also stops
            // at _ChartListChannel.Count if fewer keys exist.
            int checkIndex = chartIndex + 4;

            int channelIndex = 0;

            for (int i = chartIndex; i < _ChartListChannel.Count; i++)
            {
                // Uses break, not continue: reaching checkIndex ends this day's charts.
                if (checkIndex == i)
                {
                    break;
                }

                // ex) 1回目i=4,4%4=0...checkIndex=8, 2回目i=5,5%4=1...checkIndex=9, 3回目i=6,6%4=2...checkIndex=10, 4回目i=7,7%4=3...checkIndex=11
                channelIndex = i;
                // channelIndex is the key's position within its block of four, so key 9 maps to
                // channel offset 1. Keys below 4 already equal their offset.
                if (4 <= i)
                {
                    channelIndex = i % 4;
                }

                // NL-53/43,NL-63
                if (channelIndex == (int)CommonDef.Channel.Main)
                {
                    // Same overlap test against _SoundChannel as PasteGraphNL43, applied to the
                    // offset within the day's block.
                    if ((_SoundChannel & SoundChannel.Main) == 0)
                    {
                        continue;
                    }

                }
                if (channelIndex == (int)CommonDef.Channel.Sub1)
                {
                    if ((_SoundChannel & SoundChannel.Sub1) == 0)
                    {
                        continue;
                    }
                }
                if (channelIndex == (int)CommonDef.Channel.Sub2)
                {
                    if ((_SoundChannel & SoundChannel.Sub2) == 0)
                    {
                        continue;
                    }
                }
                if (channelIndex == (int)CommonDef.Channel.Sub3)
                {
                    if ((_SoundChannel & SoundChannel.Sub3) == 0)
                    {
                        continue;
                    }
                }

                //時刻倍率表示用の17ms線印刷(ExcelOutputでは表示しない処理にする)

                ColorLine limitLine = (ColorLine)_ChartListChannel[i].Tools[0];

                limitLine.Active = false;

                _ChartListChannel[i].Refresh();
                // Adds 30 pixels to the chart height before capture; the chart keeps the larger
                // size after this method.
                _ChartListChannel[i].Size = new Size(_ChartListChannel[i].Size.Width, _ChartListChannel[i].Size.Height + 30);

                System.Drawing.Image tempBitmap = _ChartListChannel[i].Bitmap;

                // initPasteY starts at 0 for each call, so each day's first pasted chart sits at
                // column 0 of its own sheet whatever its key.
                IWorksheetWindowInfo metrics = worksheet.WindowInfo;

                //貼り付けx位置
                double pasteX = metrics.ColumnToPoints(initPasteY);

                //貼り付けY位置
                double pasteY = metrics.RowToPoints(12);

                //貼り付けX幅
                double widthX = metrics.ColumnToPoints(11);

                //貼り付けY幅
                double hightY = metrics.RowToPoints(9);

                ImageConverter myConv = new ImageConverter();
                byte[] myByteData =
                    (byte[])myConv.ConvertTo(_ChartListChannel[i].Bitmap, typeof(byte[]));

                worksheet.Shapes.AddPicture(myByteData, pasteX, pasteY, widthX, hightY);

                limitLine.Active = true;
                _ChartListChannel[i].Refresh();

                // 貼り付け位置を12分進める
                initPasteY += 12.0;
            }

        }

        /// <summary>
        /// TeeChartからExcelへbitmap送信
        /// </summary>
        /// <param name="worksheet">対象シート</param>
        /// <param name="chartIndex">chartリストのインデックス</param>
        private void PasteGraphVM55(IWorksheet worksheet, int chartIndex)
        {
            // 貼付けY位置
            double initPasteY = 0.0;

            // 6チャンネル分ループ
            for (int i = 0; i < 6; i++)
            {
                // 振動レベル
                if (i == (int)CommonDef.DegreeVM55.VXLv)
                {
                    // Six offsets are checked against the CommonDef.DegreeVM55 values. Each is
                    // skipped when all bits of its axis flag are not present in _VibrationChannel.
                    if ((_VibrationChannel & VibrationChannel.X) != VibrationChannel.X)
                    {
                        continue;
                    }
                }
                // 振動レベルA
                if (i == (int)CommonDef.DegreeVM55.VXLva)
                {
                    if ((_VibrationChannel & VibrationChannel.X) != VibrationChannel.X)
                    {
                        continue;
                    }
                }
                // 振動レベル
                if (i == (int)CommonDef.DegreeVM55.VYLv)
                {
                    if ((_VibrationChannel & VibrationChannel.Y) != VibrationChannel.Y)
                    {
                        continue;
                    }
                }
                // 振動レベルA
                if (i == (int)CommonDef.DegreeVM55.VYLva)
                {
                    if ((_VibrationChannel & VibrationChannel.Y) != VibrationChannel.Y)
                    {
                        continue;
                    }
                }
                // 振動レベル
                if (i == (int)CommonDef.DegreeVM55.VZLv)
                {
                    if ((_VibrationChannel & VibrationChannel.Z) != VibrationChannel.Z)
                    {
                        continue;
                    }
                }
                // 振動レベルA
                if (i == (int)CommonDef.DegreeVM55.VZLva)
                {
                    if ((_VibrationChannel & VibrationChannel.Z) != VibrationChannel.Z)
                    {
                        continue;
                    }
                }
                // 偶数はLv、奇数はLva
                if (i % 2 == 0)
                {
                    // VM-55のLv,Lva選択が対象とするindex以外は、continue
                    if( (_VM55LvLva & VM55LvLva.Lv) == VM55LvLva.Lv)
                    {
                        // Lvの時
                    }
                    else
                    {
                        // Even offsets need the Lv flag and odd offsets need the Lva flag in
                        // _VM55LvLva. With all three axes set and only Lv selected, offsets 0, 2
                        // and 4 are pasted and 1, 3 and 5 are skipped.
                        continue;
                    }
                }
                else
                {
                    // VM-55のLv,Lva選択が対象とするindex以外は、continue
                    if ((_VM55LvLva & VM55LvLva.Lva) == VM55LvLva.Lva)
                    {
                        // Lvaの時
                    }
                    else
                    {
                        continue;
                    }
                }
                //時刻倍率表示用の17ms線印刷(ExcelOutputでは表示しない処理にする)

                ColorLine limitLine = (ColorLine)_ChartListChannel[chartIndex + i].Tools[0];

                // Chart keys run from chartIndex to chartIndex + 5. Day index 2 of a daily report,
                // passed as 12, uses keys 12 to 17.
                limitLine.Active = false;

                _ChartListChannel[chartIndex + i].Refresh();

                System.Drawing.Image tempBitmap = _ChartListChannel[chartIndex + i].Bitmap;

                // Placement follows PasteGraphVM: each pasted chart sits 12 columns to the right
                // of the previous one, starting at row 12.
                IWorksheetWindowInfo metrics = worksheet.WindowInfo;

                //貼り付けx位置
                double pasteX = metrics.ColumnToPoints(initPasteY);

                //貼り付けY位置
                double pasteY = metrics.RowToPoints(12);

                //貼り付けX幅
                double widthX = metrics.ColumnToPoints(11);

                //貼り付けY幅
                double hightY = metrics.RowToPoints(9);

                ImageConverter myConv = new ImageConverter();
                byte[] myByteData =
                    (byte[])myConv.ConvertTo(_ChartListChannel[chartIndex + i].Bitmap, typeof(byte[]));

                worksheet.Shapes.AddPicture(myByteData, pasteX, pasteY, widthX, hightY);

                limitLine.Active = true;
                _ChartListChannel[chartIndex + i].Refresh();

                // 貼り付け位置を12分進める
                initPasteY += 12.0;
            }
        }

        /// <summary>
        /// 日報・周期レベル変動の「LAeq代表値」に凡例を表示
        /// </summary>
        /// <param name="worksheet">貼付け対象のシート</param>
        /// <param name="dataGrid">貼付け対象のグリッド</param>
        /// <param name="rowIndex">貼付け行位置</param>
        private void ExcelOutputSetLegend(IWorksheet worksheet, DataGridView dataGrid, int rowIndex)
        {
            // Scans the ReportDisplay entries in order. The first entry whose DataIndex is LN1 to
            // LN5 and whose DataValid is true sets the legend to the long time-zone header
            // followed by the Leq average header, and the method returns at once. Otherwise,
            // including when ReportDisplay is empty, only the long time-zone header is written.
            for (int i = 0; i <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; i++)
            {
                switch (_AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex)
                {
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        if (_AS60ConversionProjectItem.Report.ReportDisplay[i].DataValid)
                        {
                            worksheet.Cells[rowIndex, BaseTimeZoneIndex].Value = Resources.HeaderTimeZoneAverageLong + Resources.HeaderLeqAverage;
                            return;
                        }
                        // An LN entry marked invalid does not stop the scan; a later valid LN
                        // entry can still select the longer text.
                        break;
                    default:
                        break;
                }
            }
            worksheet.Cells[rowIndex, BaseTimeZoneIndex].Value = Resources.HeaderTimeZoneAverageLong;
        }

        #endregion

        #region 【ファイル名処理】

        /// <summary>
        /// ファイル名取得処理
        /// </summary>
        /// <param name="outputDataType">出力ファイルの種類</param>
        /// <returns>ファイル名</returns>
        private string GetFilePath(OutputDataType outputDataType)
        {

            // Builds the full output path for CreateBookSheet from the configured output folder, a
            // backslash, a report prefix, the item's stored file name, and a suffix ending in
            // .xls.
            switch (outputDataType)
            {
                case OutputDataType.ExcelPeriodCalc:

                    // Period paths add start and end times formatted as the file-name date format
                    // plus "HHmm". With formatted values S and E this gives "Term_Report_<store>_S
                    // - E_Caluculations.xls". This reads _PeriodStatistics, which SetDailyData
                    // sets to null.
                    return AS60Config.Instance().ReportConfig.OutputFile + BackSlashPath + "Term_Report_"
                            + _AS60ConversionProjectItem.Data.InformationData.StoreFileName + "_" + _PeriodStatistics.SelectStartDate.ToString(StringAdapter.DateNotationToFileNameFormat() + "HHmm") + " - "
                            + _PeriodStatistics.SelectEndDate.ToString(StringAdapter.DateNotationToFileNameFormat() + "HHmm") + "_Caluculations" + XlsFile;

                case OutputDataType.ExcelPeriodAverage:

                    // Same pattern as the calculation path, ending in "_1hourAverage.xls" instead.
                    return AS60Config.Instance().ReportConfig.OutputFile + BackSlashPath + "Term_Report_"
                            + _AS60ConversionProjectItem.Data.InformationData.StoreFileName + "_" + _PeriodStatistics.SelectStartDate.ToString(StringAdapter.DateNotationToFileNameFormat() + "HHmm") + " - "
                            + _PeriodStatistics.SelectEndDate.ToString(StringAdapter.DateNotationToFileNameFormat() + "HHmm") + "_1hourAverage" + XlsFile;

                case OutputDataType.ExcelDailyCalc:

                    // Daily paths contain no dates, so every daily export of the same stored file
                    // uses the same path for its report type.
                    return AS60Config.Instance().ReportConfig.OutputFile + BackSlashPath + "Daily_Report_"
                            + _AS60ConversionProjectItem.Data.InformationData.StoreFileName + "_Caluculations" + XlsFile;

                case OutputDataType.ExcelDailyAverage:

                    return AS60Config.Instance().ReportConfig.OutputFile + BackSlashPath + "Daily_Report_"
                            + _AS60ConversionProjectItem.Data.InformationData.StoreFileName + "_1hourAverage" + XlsFile;

                default:
                    // Any other OutputDataType gives an empty string.
                    return string.Empty;

            }

        }

        /// <summary>
        /// ブックシートファイル名変換
        /// </summary>
        /// <param name="outputDataType">出力ファイルの種類</param>
        /// <returns>ファイル名</returns>
        public string MakeBookSheetFileName(OutputDataType outputDataType)
        {
            // ファイル名
            string path = string.Empty;
            // Returns only a file name, with no folder or dates. Both period types map to
            // "Term_Report_<store>.xls" and both daily types to "Daily_Report_<store>.xls", so the
            // calculation and average variants of a report share a name.
            switch (outputDataType)
            {
                case OutputDataType.ExcelPeriodCalc:

                    path = "Term_Report_"
                            + _AS60ConversionProjectItem.Data.InformationData.StoreFileName + XlsFile;
                    break;
                case OutputDataType.ExcelPeriodAverage:

                    path = "Term_Report_"
                            + _AS60ConversionProjectItem.Data.InformationData.StoreFileName + XlsFile;
                    break;

                case OutputDataType.ExcelDailyCalc:

                    path = "Daily_Report_"
                            + _AS60ConversionProjectItem.Data.InformationData.StoreFileName + XlsFile;
                    break;

                case OutputDataType.ExcelDailyAverage:

                    path = "Daily_Report_"
                            + _AS60ConversionProjectItem.Data.InformationData.StoreFileName + XlsFile;
                    break;
            }
            // Types outside the four cases return string.Empty.
            return path;
        }

        /// <summary>
        /// ブックシート作成
        /// </summary>
        /// <param name="fileName">ファイルパス</param>
        public void CreateBookSheetCheck(string fileName)
        {
            //SpreadsheetGear
            IWorkbookSet workbookSet = SpreadsheetGear.Factory.GetWorkbookSet();
            // Creates a new workbook in a fresh workbook set and saves it to the given path, so
            // the ExcelOutput* methods have a file to open.
            IWorkbook workbook = workbookSet.Workbooks.Add();

            try
            {
                // FileFormat.Excel8 is the Excel 97-2003 .xls format, matching the .xls extension
                // in the generated names. Exceptions from SaveAs, such as an unwritable path,
                // reach the caller.
                workbook.SaveAs(fileName, FileFormat.Excel8);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return;
        }

        /// <summary>
        /// ブックシート作成
        /// </summary>
        /// <param name="outputDataType">出力ファイルの種類</param>
        public void CreateBookSheet(OutputDataType outputDataType)
        {
            // GetFilePath reads the project item for every type and _PeriodStatistics for period
            // types, so the matching Set* method must run before this call.
            string pathName = GetFilePath(outputDataType);

            //SpreadsheetGear
            IWorkbookSet workbookSet = SpreadsheetGear.Factory.GetWorkbookSet();

            IWorkbook workbook = workbookSet.Workbooks.Add();

            try
            {
                // Saves the empty book in .xls (Excel8) format at the derived path; exceptions
                // from SaveAs reach the caller.
                workbook.SaveAs(pathName, FileFormat.Excel8);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        #endregion

        #region 【各データセット処理】

        /// <summary>
        /// 期間データセット
        /// </summary>
        /// <param name="periodStatistics">期間集計データ</param>
        /// <param name="aS60ConversionProject">簡易補正プロジェクトファイル</param>
        /// <param name="aS60ConversionProjectItem">その簡易補正プロジェクトファイルの個々の項目</param>
        /// <param name="chart">TeeChartのチャート</param>
        public void SetPeriodData(PeriodStatistics periodStatistics, AS60ConversionProject aS60ConversionProject, AS60ConversionProjectItem aS60ConversionProjectItem, TChart chart)
        {
            _PeriodStatistics = periodStatistics;
            // With the daily data set to null, the daily output methods cannot be used until
            // SetDailyData runs again.
            _DailyStatisticsData = null;
            _AS60ConversionProject = aS60ConversionProject;
            _AS60ConversionProjectItem = aS60ConversionProjectItem;
            // _ChartList is rebuilt with the single chart at key 0, the index the period reports
            // pass to PasteGraph.
            _ChartList.Clear();
            _ChartList.Add(0, chart);
        }

        /// <summary>
        /// 期間データセット(VM-55用)
        /// </summary>
        /// <param name="chart">TeeChartのチャート</param>
        /// <param name="index">index</param>
        public void SetPeriodData(TChart chart, int index)
        {
            // Only the call with index equal to CommonDef.PeriodSet.List empties
            // _ChartListChannel, so a sequence of calls must start with that index. Each index can
            // then be added only once, because Dictionary.Add throws ArgumentException on a
            // repeated key.
            if (index == (int)CommonDef.PeriodSet.List)
            {
                _ChartListChannel.Clear();
            }
            // Keys are the channel offsets that the period paste routines add to chartIndex 0.
            _ChartListChannel.Add(index, chart);
        }

        /// <summary>
        /// 日報データセット
        /// </summary>
        /// <param name="dailyStatisticsData">日報データ</param>
        /// <param name="aS60ConversionProject">簡易補正プロジェクトファイル</param>
        /// <param name="aS60ConversionProjectItem">その簡易補正プロジェクトファイルの個々の項目</param>
        /// <param name="chart">TeeChartのチャートリスト</param>
        public void SetDailyData(DailyStatisticsData dailyStatisticsData, AS60ConversionProject aS60ConversionProject, AS60ConversionProjectItem aS60ConversionProjectItem, Dictionary<int, TChart> chart)
        {
            // With the period data set to null, the period output methods and period file paths
            // cannot be used until SetPeriodData runs again.
            _PeriodStatistics = null;
            _DailyStatisticsData = dailyStatisticsData;
            _AS60ConversionProject = aS60ConversionProject;
            _AS60ConversionProjectItem = aS60ConversionProjectItem;
            _ChartList.Clear();
            // Copies chart[i] for i from 0 to Count - 1, so the source must use keys 0 upward
            // without gaps; a missing key throws KeyNotFoundException. Key i is the day index that
            // the daily reports pass to PasteGraph.
            for (int i = 0; i <= chart.Count - 1; i++)
            {
                _ChartList.Add(i, chart[i]);
            }

        }

        /// <summary>
        /// 日報データセット(チャンネル別)
        /// </summary>
        /// <param name="chart">TeeChartのチャートリスト</param>
        public void SetDailyData(Dictionary<int, TChart> chart)
        {
            // Replaces all per-channel charts. The daily paste routines expect key = day index ×
            // charts per day + channel offset, for example four per day for the NL43 group.
            _ChartListChannel.Clear();
            for (int i = 0; i <= chart.Count - 1; i++)
            {
                _ChartListChannel.Add(i, chart[i]);
            }

        }
        #endregion

        #endregion

        #region 【プロパティ】

        /// <summary>
        /// 測定ch
        /// </summary>
        public VibrationChannel Channel
        {
            // Read by PasteGraphVM and PasteGraphVM55 as a set of flags; an axis is pasted only
            // when every bit of its flag is present.
            get { return _VibrationChannel; }
            set { _VibrationChannel = value; }
        }

        /// <summary>
        /// NL-43 音響の測定ch
        /// </summary>
        public SoundChannel SoundChannel
        {
            // Read by the two NL43 paste routines; a channel is pasted when its flag overlaps this
            // value.
            get { return _SoundChannel; }
            set { _SoundChannel = value; }
        }

        /// <summary>
        /// VM-55 測定モード Lv,Lva
        /// </summary>
        public VM55LvLva LvLva
        {
            // Read only by PasteGraphVM55 to choose even (Lv) or odd (Lva) chart offsets; setting
            // both flags pastes both.
            get { return _VM55LvLva; }
            set { _VM55LvLva = value; }
        }

        #endregion
    }
}
