/*
 * Exports the period and daily statistics grids as delimited text files, each with a metadata
 * header taken from the loaded project. A caller first hands over the data with SetPeriodData or
 * SetDailyData, which fill the shared fields that the header, path and file-name helpers read.
 * CreateTextFile or CreateTextFileCheck can then test that the target can be written, and one of
 * the four TextOutput methods writes the file. Each of those methods opens a StreamWriter in the
 * configured encoding and writes the common header. It then writes a caption line, a quoted header
 * row and unquoted data rows for the visible grid columns. The average variants add a blank line,
 * a legend line and a second table taken from the time-zone grid.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

using Drameza.ELVERIX.AS60.DataProcess;
namespace Drameza.ELVERIX.AS60.Report
{
    /// <summary>
    /// Holds the data for one export at a time; each setter call replaces the shared fields, so the
    /// header always describes whichever data set was given last.
    /// </summary>
    internal class TextOutput
    {
        #region 定数　　
        /// <summary>
        /// Wraps header cells, captions and header values in double quotes; the grids' data cells
        /// are written without quotes.
        /// </summary>
        private const string DblQuote = "\"";
        private const string BackSlashPath = "\\";

        /// <summary>
        /// Every line, blank separator lines included, ends with CR LF on any platform.
        /// </summary>
        private const string LinefeedCode   = "\r\n";
        /// <summary>
        /// Upper-case extensions that ApplyAS60Config appends; MakeTextDailyFileName adds its own
        /// lower-case ones instead.
        /// </summary>
        private const string CSVFile        = ".CSV";
        private const string TSVFile        = ".TSV";

        #endregion


        #region private変数

        /// <summary>期間集計時の情報</summary>
        private Drameza.ELVERIX.AS60.DataProcess.PeriodStatistics _PeriodStatistics;

        /// <summary>日集計時の情報</summary>
        private Drameza.ELVERIX.AS60.DataProcess.DailyStatisticsData _DailyStatisticsData;

        /// <summary>AS-60のProjectに入っているReport情報</summary>
        private AS60ConversionProjectItem _AS60ConversionProjectItem;

        /// <summary>AS-60のProject情報</summary>
        private AS60ConversionProject _AS60ConversionProject;

        #endregion

        //=====================================

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TextOutput()
        {
            // Creates empty statistics objects only; the project and item fields stay null until
            // SetPeriodData or SetDailyData runs, and the header cannot be written before that.
            Init();
        }

        #region 公開関数

        /// <summary>
        /// Textデータを期間集計結果から出力します。
        /// </summary>
        /// <param name="dataGrid">期間集計</param>
        /// <param name="fileName">パス</param>
        public void TextOutputPeriodCalc(DataGridView dataGrid,string fileName)
        {
            String splitter;
            // The separator comes from the configured break word and is used between fields in the
            // header, the tables and the legend-free lines alike.
            splitter = StringAdapter.BreakWordToSplitter(); //区切り文字：


            String buf;

            StreamWriter sw;

            int visCount, i;
            int output_count_max, output_count;
            StringBuilder sb;

            int k, j;

            String bd;

            //csv/tsv出力処理
            OutputCode wOutputCode = AS60Config.Instance().CommonConfig.OutputCode;
            // Code page 932 (Shift_JIS) when SJIS is configured, UTF-8 otherwise; append is false,
            // so an existing file at fileName is overwritten.
            if (wOutputCode == OutputCode.SJIS)
            {
                sw = new StreamWriter(fileName, false, Encoding.GetEncoding(932));
            }
            else
            {
                sw = new StreamWriter(fileName, false, Encoding.GetEncoding("utf-8"));
            }

            //基本ヘッダ出力
            TextOutputCommonHeader(sw, splitter,-1);

            // The header was written with index -1, so its range line shows the selected period;
            // this quoted caption then introduces the measured-value table.
            buf = DblQuote + AS60.Report.Properties.Resources.HeaderMeasValue + DblQuote + "\r\n";
            sw.Write(buf);

            buf = "";

            //列の数を求める
            visCount = 0;
            // Visible columns are counted first so the join loops below know which field is the
            // last and can leave out a trailing separator.
            for (i = 0; i <= dataGrid.Columns.Count - 1; i++)
            {
                if (dataGrid.Columns[i].Visible == true)
                {
                    visCount++;
                }
            }
 
            //--------------------

            output_count_max = visCount;
            output_count = 0;

            //PeriodList
            sb = new StringBuilder();

            for (k = 0; k <= dataGrid.Columns.Count - 1; k++)
            {
                if (dataGrid.Columns[k].Visible == true)
                {
                    sb.Append(DblQuote).Append(dataGrid.Columns[k].HeaderCell.Value.ToString()).Append(DblQuote);

                    output_count++;

                    // Example: 5 columns with 3 visible gives output_count_max 3, so separators
                    // follow the first and second visible header and none follows the third.
                    if (output_count < output_count_max)
                    {
                        sb.Append(splitter);
                    }
                }
            }

            //--------------------
            //Excleは遅い。行数が多いと結構キツイので文字列あつめて出力した方がいい
            buf = sb.ToString();

            //--------------------

            sw.Write(buf);
            // The whole header row is built first and written as one string, followed by CR LF.
            sw.Write(LinefeedCode);


            // Hidden columns are skipped the same way as in the header, so each row lines up with
            // it; Application.DoEvents runs on each pass and lets pending UI messages and their
            // handlers run between rows, so the grid should stay unchanged until the export
            // returns.
            for (j = 0; j <= dataGrid.Rows.Count - 1; j++)
            {
                //オーバーフロー対策
                Application.DoEvents();

                output_count = 0;

                // The builder and counter are reused for every row; clearing both stops the
                // previous row's text and field count from carrying over.
                sb.Length = 0;

                for (k = 0; k <= dataGrid.Columns.Count - 1; k++)
                {
                    if (dataGrid.Columns[k].Visible == true)
                    {
                        // Each visible cell is written through ToString with no null check here,
                        // unlike the time-zone tables, so every such cell needs a non-null Value.
                        sb.Append(dataGrid.Rows[j].Cells[k].Value.ToString());
                    
                        output_count++;

                        if (output_count < output_count_max)
                        {
                            sb.Append(splitter);
                        }
                    }
                }

                //--------------------
                //Excleは遅い。行数が多いと結構キツイので文字列あつめて出力した方がいい
                bd = sb.ToString();

                //--------------------
                //計算値
                sw.Write(bd);
                sw.Write(LinefeedCode);
            }

            //Streemのclose
            sw.Close();


        }

        /// <summary>
        /// Textデータを期間集計結果から出力します。
        /// </summary>
        /// <param name="dataGrid">期間集計</param>
        /// <param name="dataGridTZ">期間集計(時間帯選択)</param>
        /// <param name="fileName">パス</param>
        public void TextOutputPeriodAverage(DataGridView dataGrid, DataGridView dataGridTZ, string fileName)
        {
            // Same separator source as the other exports, used for both tables in this file.
            String splitter;
            splitter = StringAdapter.BreakWordToSplitter(); //区切り文字：

            String buf;

            StreamWriter sw;

            int visCount, i;
            int output_count_max, output_count;
            StringBuilder sb;

            int j, k;

            //csv/tsv出力処理
            OutputCode wOutputCode = AS60Config.Instance().CommonConfig.OutputCode;
            if (wOutputCode == OutputCode.SJIS)
            {
                // Same encoding choice as the other exports; an existing file at fileName is
                // overwritten.
                sw = new StreamWriter(fileName, false, Encoding.GetEncoding(932));
            }
            else
            {
                sw = new StreamWriter(fileName, false, Encoding.GetEncoding("utf-8"));
            }

            //基本ヘッダ出力
            TextOutputCommonHeader(sw, splitter,-1);


            //上部表
            buf = DblQuote + AS60.Report.Properties.Resources.HeaderAverageValue + DblQuote + "\r\n";
            // Caption of the upper table of averages; the header above used index -1, so its range
            // is the selected period.
            sw.Write(buf);

            //列の数を求める
            visCount = 0;
            for (i = 0; i <= dataGrid.Columns.Count - 1; i++)
            {
                if (dataGrid.Columns[i].Visible == true)
                {
                    visCount++;
                }
            }

            //-------------------
            output_count_max = visCount;
            output_count = 0;

            //PeriodList
            sb = new StringBuilder();
            for (k = 0; k <= dataGrid.Columns.Count - 1; k++)
            {
                if (dataGrid.Columns[k].Visible == true)
                {
                    sb.Append(DblQuote);
                    sb.Append(dataGrid.Columns[k].HeaderCell.Value.ToString());
                    sb.Append(DblQuote);


                    output_count++; 
                    if (output_count < output_count_max)
                    {
                        sb.Append(splitter);
                    }
                }  
            }

            //--------------------
            //Excleは遅い。行数が多いと結構キツイので文字列あつめて出力した方がいい
            buf = sb.ToString();

            //--------------------

            sw.Write(buf);
            sw.Write(LinefeedCode);
            // In this loop k walks the rows and j the columns, the reverse of their roles in the
            // header loop above.
            for (k = 0; k <= dataGrid.Rows.Count - 1; k++)
            {
                //オーバーフロー対策
                Application.DoEvents();

                output_count = 0;

                sb.Length = 0;

                for (j = 0; j <= dataGrid.Columns.Count - 1; j++)
                {
                    if (dataGrid.Columns[j].Visible == true)
                    {
                        sb.Append(dataGrid.Rows[k].Cells[j].Value.ToString());

                        output_count++;

                        if (output_count < output_count_max)
                        {
                            sb.Append(splitter);
                        }
                    }
                }
                //--------------------
                //Excleは遅い。行数が多いと結構キツイので文字列あつめて出力した方がいい
                buf = sb.ToString();

                //--------------------

                sw.Write(buf);
                sw.Write(LinefeedCode);
            }
            //--------------------
            sw.Write(LinefeedCode);

            #region 下部表
            //注釈
            buf = DblQuote + AS60.Report.Properties.Resources.HeaderTimeZoneAverageLong;
            // The legend is passed with an opening quote only; TextOutputSetLegend may append the
            // Leq text, then closes the quote and ends the line.
            TextOutputSetLegend(sw, buf, dataGrid, splitter);

            //共通
            buf = "";

            //--------------------------------

            //列の数を求める
            visCount = 0;
            // The time-zone grid can show a different set of columns, so its own visible count
            // drives the separators of the lower table.
            for (i = 0; i <= dataGridTZ.Columns.Count - 1; i++)
            {
                if (dataGridTZ.Columns[i].Visible == true)
                {
                    visCount++;
                }
            }

            output_count_max = visCount;
            output_count = 0;

            //PeriodList
            sb = new StringBuilder();

            for (k = 0; k <= dataGridTZ.Columns.Count - 1; k++)
            {
                if (dataGridTZ.Columns[k].Visible == true)
                {
                    sb.Append(DblQuote).Append(dataGridTZ.Columns[k].HeaderCell.Value.ToString()).Append(DblQuote);

                    output_count++;

                    if (output_count < output_count_max)
                    {
                        sb.Append(splitter);
                    }
                }
            }
            //--------------------
            //Excleは遅い。行数が多いと結構キツイので文字列あつめて出力した方がいい
            buf = sb.ToString();
            //--------------------

            sw.Write(buf);
            sw.Write(LinefeedCode);

            // Unlike the upper table, this loop makes no DoEvents call per row.
            for (j = 0; j <= dataGridTZ.Rows.Count - 1; j++)
            {
                output_count = 0;


                sb.Length = 0;

                for (k = 0; k <= dataGridTZ.Columns.Count - 1; k++)
                {
                    if (dataGridTZ.Columns[k].Visible == true)
                    {                          
                        //nullになる場合があり
                        if (dataGridTZ.Rows[j].Cells[k].Value != null)
                        {
                            // A null cell leaves its field empty, but the separator is still
                            // written; with 3 visible columns and a null middle cell the row is a,
                            // separator, separator, c, so the fields stay aligned with the header.
                            sb.Append(dataGridTZ.Rows[j].Cells[k].Value.ToString());
                        }

                        output_count++;

                        if (output_count < output_count_max)
                        {
                            sb.Append(splitter);
                        }
                    }
                }
                //--------------------
                //Excleは遅い。行数が多いと結構キツイので文字列あつめて出力した方がいい
                buf = sb.ToString();
                //--------------------

                //計算値
                sw.Write(buf);
                sw.Write(LinefeedCode);
            }




            #endregion
            //Streemのclose
            sw.Close();
            
        }

        /// <summary>
        /// Textデータを選択した一日集計結果から出力します。
        /// </summary>
        /// <param name="dataGrid">集計</param>
        /// <param name="index"></param>
        /// <param name="fileName">パス</param>
        public void TextOutputDailyCalc(DataGridView dataGrid, int index,string fileName)
        {
            String splitter;
            splitter = StringAdapter.BreakWordToSplitter(); //区切り文字：

            String buf;

            StreamWriter sw;

            int visCount, i;
            int output_count_max, output_count;
            StringBuilder sb;

            int k, j;

            String bd;

            //csv/tsv出力処理
            OutputCode wOutputCode = AS60Config.Instance().CommonConfig.OutputCode;
            // Same encoding choice as the other exports; an existing file at fileName is
            // overwritten.
            if (wOutputCode == OutputCode.SJIS)
            {
                sw = new StreamWriter(fileName, false, Encoding.GetEncoding(932));
            }
            else
            {
                sw = new StreamWriter(fileName, false, Encoding.GetEncoding("utf-8"));
            }

            //基本ヘッダ出力
            TextOutputCommonHeader(sw, splitter, index);

            // index was passed to the header, so its range line covers that day of the daily data;
            // this needs SetDailyData to be the latest setter, because SetPeriodData sets the
            // daily data to null.
            buf = DblQuote + AS60.Report.Properties.Resources.HeaderMeasValue + DblQuote + "\r\n";
            sw.Write(buf);

            buf = "";

            //列の数を求める
            visCount = 0;
            for (i = 0; i <= dataGrid.Columns.Count - 1; i++)
            {
                if (dataGrid.Columns[i].Visible == true)
                {
                    visCount++;
                }
            }

            //--------------------

            output_count_max = visCount;
            output_count = 0;

            //PeriodList
            sb = new StringBuilder();

            for (k = 0; k <= dataGrid.Columns.Count - 1; k++)
            {
                if (dataGrid.Columns[k].Visible == true)
                {
                    // Writes the same double quote as DblQuote, given as a literal.
                    sb.Append("\"").Append(dataGrid.Columns[k].HeaderCell.Value.ToString()).Append("\"");

                    output_count++;

                    if (output_count < output_count_max)
                    {
                        sb.Append(splitter);
                    }
                }
            }

            //--------------------
            //Excleは遅い。行数が多いと結構キツイので文字列あつめて出力した方がいい
            buf = sb.ToString();

            //--------------------

            sw.Write(buf);
            sw.Write(LinefeedCode);


            // Same row layout as the period export: visible cells only, unquoted, separators
            // between them and none after the last.
            for (j = 0; j <= dataGrid.Rows.Count - 1; j++)
            {
                //オーバーフロー対策
                Application.DoEvents();

                output_count = 0;

                sb.Length = 0;

                for (k = 0; k <= dataGrid.Columns.Count - 1; k++)
                {
                    if (dataGrid.Columns[k].Visible == true)
                    {
                        sb.Append(dataGrid.Rows[j].Cells[k].Value.ToString());

                        output_count++;

                        if (output_count < output_count_max)
                        {
                            sb.Append(splitter);
                        }
                    }
                }

                //--------------------
                //Excleは遅い。行数が多いと結構キツイので文字列あつめて出力した方がいい
                bd = sb.ToString();

                //--------------------
                //計算値
                sw.Write(bd);
                sw.Write(LinefeedCode);
            }

            //Streemのclose
            sw.Close();


        }
        /// <summary>
        /// Textデータを選択した一日集計結果から出力します。
        /// </summary>
        /// <param name="dataGrid">期間集計</param>
        /// <param name="dataGridTZ">期間集計(時間帯選択)</param>
        /// <param name="index"></param>
        /// <param name="fileName">パス</param>
        public void TextOutputDailyAverage(DataGridView dataGrid, DataGridView dataGridTZ, int index, string fileName)
        {
            String splitter;
            splitter = StringAdapter.BreakWordToSplitter(); //区切り文字：

            String buf;

            StreamWriter sw;

            int visCount, i;
            int output_count_max, output_count;
            StringBuilder sb;

            int j, k;

            //csv/tsv出力処理
            OutputCode wOutputCode = AS60Config.Instance().CommonConfig.OutputCode;
            if (wOutputCode == OutputCode.SJIS)
            {
                // Same encoding choice as the other exports; an existing file at fileName is
                // overwritten.
                sw = new StreamWriter(fileName, false, Encoding.GetEncoding(932));
            }
            else
            {
                sw = new StreamWriter(fileName, false, Encoding.GetEncoding("utf-8"));
            }

            //基本ヘッダ出力
            TextOutputCommonHeader(sw, splitter, index);


            //上部表
            buf = DblQuote + AS60.Report.Properties.Resources.HeaderAverageValue  + DblQuote + "\r\n";
            // Caption of the upper table of daily averages; its range line above comes from the
            // day at index.
            sw.Write(buf);
            buf = "";

            //列の数を求める
            visCount = 0;
            for (i = 0; i <= dataGrid.Columns.Count - 1; i++)
            {
                if (dataGrid.Columns[i].Visible == true)
                {
                    visCount++;
                }
            }

            //-------------------
            output_count_max = visCount;
            output_count = 0;

            //PeriodList
            sb = new StringBuilder();
            for (k = 0; k <= dataGrid.Columns.Count - 1; k++)
            {
                if (dataGrid.Columns[k].Visible == true)
                {
                    sb.Append(DblQuote);
                    sb.Append(dataGrid.Columns[k].HeaderCell.Value.ToString());
                    sb.Append(DblQuote);


                    output_count++;
                    if (output_count < output_count_max)
                    {
                        sb.Append(splitter);
                    }
                }
            }

            //--------------------
            //Excleは遅い。行数が多いと結構キツイので文字列あつめて出力した方がいい
            buf = sb.ToString();

            //--------------------

            sw.Write(buf);
            sw.Write(LinefeedCode);
            // As in TextOutputPeriodAverage, k walks the rows and j the columns here.
            for (k = 0; k <= dataGrid.Rows.Count - 1; k++)
            {
                //オーバーフロー対策
                Application.DoEvents();

                output_count = 0;

                sb.Length = 0;

                for (j = 0; j <= dataGrid.Columns.Count - 1; j++)
                {
                    if (dataGrid.Columns[j].Visible == true)
                    {
                        sb.Append(dataGrid.Rows[k].Cells[j].Value.ToString());

                        output_count++;

                        if (output_count < output_count_max)
                        {
                            sb.Append(splitter);
                        }
                    }
                }
                //--------------------
                //Excleは遅い。行数が多いと結構キツイので文字列あつめて出力した方がいい
                buf = sb.ToString();

                //--------------------

                sw.Write(buf);
                sw.Write(LinefeedCode);
            }

            //--------------------
            sw.Write(LinefeedCode);

            #region 下部表
            //注釈
            buf = DblQuote + AS60.Report.Properties.Resources.HeaderTimeZoneAverageLong;
            // The opening quote stays open until TextOutputSetLegend closes it after the optional
            // Leq text.
            TextOutputSetLegend(sw, buf, dataGrid, splitter);

            //--------------------------------

            //列の数を求める
            visCount = 0;
            for (i = 0; i <= dataGridTZ.Columns.Count - 1; i++)
            {
                if (dataGridTZ.Columns[i].Visible == true)
                {
                    visCount++;
                }
            }

            //共通
            buf = "";

            // The lower table's last-field test uses the time-zone grid's visible count, not the
            // upper grid's.
            output_count_max = visCount;
            output_count = 0;

            //PeriodList
            sb = new StringBuilder();

            for (k = 0; k <= dataGridTZ.Columns.Count - 1; k++)
            {
                if (dataGridTZ.Columns[k].Visible == true)
                {
                    sb.Append(DblQuote).Append(dataGridTZ.Columns[k].HeaderCell.Value.ToString()).Append(DblQuote);

                    output_count++;

                    if (output_count < output_count_max)
                    {
                        sb.Append(splitter);
                    }
                }
            }
            //--------------------
            //Excleは遅い。行数が多いと結構キツイので文字列あつめて出力した方がいい
            buf = sb.ToString();
            //--------------------

            sw.Write(buf);
            sw.Write(LinefeedCode);

            // In this method each time-zone row also calls DoEvents.
            for (j = 0; j <= dataGridTZ.Rows.Count - 1; j++)
            {
                //オーバーフロー対策
                Application.DoEvents();

                output_count = 0;


                sb.Length = 0;

                for (k = 0; k <= dataGridTZ.Columns.Count - 1; k++)
                {
                    if (dataGridTZ.Columns[k].Visible == true)
                    {
                        // Null cells become empty fields with their separators kept, as in the
                        // period variant.
                        if (dataGridTZ.Rows[j].Cells[k].Value != null)
                        {
                            sb.Append(dataGridTZ.Rows[j].Cells[k].Value.ToString());
                        }

                        output_count++;

                        if (output_count < output_count_max)
                        {
                            sb.Append(splitter);
                        }
                    }
                }
                //--------------------
                //Excleは遅い。行数が多いと結構キツイので文字列あつめて出力した方がいい
                buf = sb.ToString();
                //--------------------

                //計算値
                sw.Write(buf);
                sw.Write(LinefeedCode);
            }

            #endregion

            //Streemのclose
            sw.Close();

        }


        #region TXT出力用



        /// <summary>
        /// Common Header TXT出力
        /// </summary>
        /// <param name="streamWriter"></param>
        /// <param name="splitter"></param>
        /// <param name="index">日選択の場合は、インデックス</param>
        private void TextOutputCommonHeader(StreamWriter streamWriter, string splitter, int index)
        {
            //注釈
            String buf = "";

            //タイトル
            buf = DblQuote + AS60.Report.Properties.Resources.OutputFileVersion + DblQuote + splitter;
            // First header line: the version label and a fixed version value, each quoted and
            // joined by the separator.
            buf += DblQuote + "2.0.0" + DblQuote + "\r\n";
            streamWriter.Write(buf);

            //プロジェクト名
            buf = DblQuote + AS60.Report.Properties.Resources.OutputHeaderProjectName + DblQuote + splitter;
            // Reads _AS60ConversionProject, which only the two setters assign.
            buf = buf + DblQuote + _AS60ConversionProject.ProjectName + DblQuote + "\r\n";
            streamWriter.Write(buf);

            //ファイル名
            buf = DblQuote + AS60.Report.Properties.Resources.OutputHeaderFileName + DblQuote + splitter;
            buf = buf + DblQuote + _AS60ConversionProjectItem.Data.InformationData.StoreFileName + DblQuote + "\r\n";
            streamWriter.Write(buf);

            //範囲
            DateTime wStart, wEnd;
            // A negative index selects the period range; otherwise the range runs from that day's
            // DailyDate to exactly one day later, so a DailyDate at midnight ends at the following
            // midnight.
            if (index < 0)
            {
                // Needs SetPeriodData to be the latest setter, because SetDailyData sets
                // _PeriodStatistics to null.
                wStart = _PeriodStatistics.SelectStartDate;
                wEnd = _PeriodStatistics.SelectEndDate;

            }
            else
            {
                // index must be a valid position in StatisticsData.
                wStart = _DailyStatisticsData.StatisticsData[index].DailyDate;
                DateTime wD = _DailyStatisticsData.StatisticsData[index].DailyDate;
                wEnd = wD.AddDays(1);
            }
            buf = DblQuote + AS60.Report.Properties.Resources.OutputHeaderRange + DblQuote + splitter;
            // Start and end go into one quoted field, joined by " - ".
            buf = buf + DblQuote + StringAdapter.DateTimeToString(wStart, true) + " - " + StringAdapter.DateTimeToString(wEnd, true) + DblQuote + "\r\n";
            streamWriter.Write(buf);

            //機種名
            buf = DblQuote + AS60.Report.Properties.Resources.OutputHeaderMachineType + DblQuote + splitter;
            // Machine type, serial number, machine ID and store mode all go on one line as label
            // and value pairs; the line ends after the store mode.
            buf = buf + DblQuote + StringAdapter.MachineTypeToStr(_AS60ConversionProjectItem.Data.InformationData.MachineName) + DblQuote + splitter;

            //製造No.
            buf = buf + DblQuote + AS60.Report.Properties.Resources.OutputHeaderSerialNo + DblQuote + splitter;
            buf = buf + DblQuote + _AS60ConversionProjectItem.Data.InformationData.SerialNumber + DblQuote + splitter;

            //製造番号
            buf = buf + DblQuote + AS60.Report.Properties.Resources.OutputHeaderMachineID + DblQuote + splitter;
            if (Common.HasIndex4(_AS60ConversionProjectItem.Data.InformationData.MachineName) == true)
            {
                // When HasIndex4 holds for the machine type, the ID is parsed as an integer and
                // zero-padded to four digits, so "7" becomes "0007" and "12345" stays "12345"; an
                // ID that is not numeric makes int.Parse throw.
                String yId = string.Format("{0:0000}", (int.Parse(_AS60ConversionProjectItem.Data.InformationData.MachineID)));
                
                buf = buf + DblQuote + yId + DblQuote + splitter;
            }
            else
            {
                buf = buf + DblQuote + _AS60ConversionProjectItem.Data.InformationData.MachineID + DblQuote + splitter;
            }

            //記録モード
            buf = buf + DblQuote + AS60.Report.Properties.Resources.OutputHeaderStoreMode + DblQuote + splitter;


            MachineDisplayType wMacType = _AS60ConversionProjectItem.Data.InformationData.MachineDisplay;

            bool isVM55 = false;

            // Vibration machines of the four listed types get the VM55 mode text and set isVM55,
            // other vibration machines get the vibration mode text, and any other display type
            // writes the enum name.
            if (wMacType == MachineDisplayType.Vibration)
            {
                if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    buf = buf + DblQuote + Common.StoreMeasurementModeToVM55(_AS60ConversionProjectItem.Data.InformationData.MeasurementMode) + DblQuote + "\r\n";

                    isVM55 = true;
                }
                else
                {
                    buf = buf + DblQuote + Common.StoreMeasurementModeToVibration(_AS60ConversionProjectItem.Data.InformationData.MeasurementMode) + DblQuote + "\r\n";

                }
            }
            else
            {
                buf = buf + DblQuote + _AS60ConversionProjectItem.Data.InformationData.MeasurementMode.ToString() + DblQuote + "\r\n";
            }

            // Writes the machine and mode line; the next line's layout depends on the same branch.
            streamWriter.Write(buf);

            // Second line: the measurement time and sampling cycle pairs, whose labels depend on
            // the branch, then the interval and, for VM57 and VX57RT only, the DB standard.
            if (wMacType == MachineDisplayType.Vibration)
            {
                if (isVM55 == true)
                {
                    //測定時間、サンプリングサイクル、補正（内容がまるで違う）
                    buf = DblQuote + AS60.Report.Properties.Resources.OutputHeaderMeasTime + DblQuote + splitter;
                    
                    String wVal;
                    // In Leq mode "-" is written instead of TimeSetting, as the VM-55 print does.
                    if (_AS60ConversionProjectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        wVal = "-";
                    }
                    else
                    {
                        wVal = _AS60ConversionProjectItem.Data.InformationData.TimeSetting;
                    }
                    buf = buf + DblQuote + wVal + DblQuote + splitter;

                    // The VM55 branch uses its own sampling-cycle label but writes SamplingCycle
                    // unchanged.
                    buf = buf + DblQuote + AS60.Report.Properties.Resources.OutputHeaderSamplingCycleVM55 + DblQuote + splitter;
                    buf = buf + DblQuote + _AS60ConversionProjectItem.Data.InformationData.SamplingCycle + DblQuote + splitter;
                   
                }
                else
                {
                    //Auto2時間、Auto1サイクル
                    buf = DblQuote + AS60.Report.Properties.Resources.OutputHeaderAuto2Cycle + DblQuote + splitter;
                    buf = buf + DblQuote + _AS60ConversionProjectItem.Data.InformationData.TimeSetting + DblQuote + splitter;
                    buf = buf + DblQuote + AS60.Report.Properties.Resources.OutputHeaderAuto1Cycle + DblQuote + splitter;

                    // A SamplingCycle of "-" is written unchanged; for VM53A any other value gets
                    // " s" appended, so "10" becomes "10 s"; other types write the value as is.
                    if (_AS60ConversionProjectItem.Data.InformationData.SamplingCycle == "-")
                    {
                        buf = buf + DblQuote + _AS60ConversionProjectItem.Data.InformationData.SamplingCycle + DblQuote + splitter;
                    }
                    else if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53A)
                    {
                        buf = buf + DblQuote + _AS60ConversionProjectItem.Data.InformationData.SamplingCycle + " s" + DblQuote + splitter;
                    }
                    else
                    {
                        buf = buf + DblQuote + _AS60ConversionProjectItem.Data.InformationData.SamplingCycle + DblQuote + splitter;
                    }

                }
            }
            else
            {
                //測定時間、サンプリングサイクル、補正
                buf = DblQuote + AS60.Report.Properties.Resources.OutputHeaderMeasTime + DblQuote + splitter;
                // Non-vibration machines write TimeSetting unchanged, with no Leq substitution.
                buf = buf + DblQuote + _AS60ConversionProjectItem.Data.InformationData.TimeSetting + DblQuote + splitter;

                buf = buf + DblQuote + AS60.Report.Properties.Resources.OutputHeaderSamplingCycle + DblQuote + splitter;
                buf = buf + DblQuote + _AS60ConversionProjectItem.Data.InformationData.SamplingCycle + DblQuote + splitter;
            }

            //サンプリング周期
            buf = buf + DblQuote + AS60.Report.Properties.Resources.OutputHeaderIntervalTime + DblQuote + splitter;

            // The interval pair ends without a separator, so the optional DB pair below begins
            // with one.
            buf = buf + DblQuote + _AS60ConversionProjectItem.Data.InformationData.IntervalTime + DblQuote;

            //VM57RTの場合、DB/ISO表示が変わる。共有はDBだが変更できないので表記を変える
            if ((_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57) ||
                (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT))
            {
                // The leading separator joins the DB standard pair to the end of the same line.
                buf = buf + splitter + DblQuote + AS60.Report.Properties.Resources.OutputHeaderDBStandard + DblQuote + splitter;

                buf = buf + DblQuote + _AS60ConversionProjectItem.Data.InformationData.DBStandard + DblQuote ;
            }


            buf = buf + LinefeedCode;

            streamWriter.Write(buf);

            //メモ1
            buf = DblQuote + CommonDef.GetMemoName(0, true) + "\"" + "\r\n";
            streamWriter.Write(buf);
            // Each memo takes two lines: its name from GetMemoName with index 0, 1 or 2, then its
            // text, each in one quoted field.
            buf = DblQuote + _AS60ConversionProjectItem.Data.InformationData.Memo1 + DblQuote + "\r\n";

            streamWriter.Write(buf);

            //メモ2
            buf = DblQuote + CommonDef.GetMemoName(1, true)  + DblQuote + "\r\n";

            streamWriter.Write(buf);
            buf = DblQuote + _AS60ConversionProjectItem.Data.InformationData.Memo2 + DblQuote + "\r\n";
            streamWriter.Write(buf);

            //メモ3
            buf = DblQuote + CommonDef.GetMemoName(2, true) + DblQuote + "\r\n";

            streamWriter.Write(buf);
            buf = DblQuote + _AS60ConversionProjectItem.Data.InformationData.Memo3 + DblQuote + "\r\n";

            // After the third memo, a blank line separates the header from the tables.
            streamWriter.Write(buf);


            //改行
            streamWriter.Write(LinefeedCode);
        }
      


        /// <summary>
        /// 注釈をストリーム上に書込む
        /// </summary>
        /// <param name="streamWriter"></param>
        /// <param name="dt">注釈</param>
        /// <param name="dataGrid">表</param>
        /// <param name="splitter">区切り文字</param>
        private void TextOutputSetLegend(StreamWriter streamWriter, String dt, DataGridView dataGrid, String splitter)
        {
            // Becomes true when any report display entry of kind LN1 to LN5 is marked valid; with
            // no such entry it stays false.
            bool isLEQFlag = false;

            for (int i = 0; i <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; i++)
            {
                // Entries of other kinds reach continue and skip the DataValid check; the LN kinds
                // break out of the switch and reach it.
                switch (_AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex)
                {
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        break;

                    default:
                        continue;
                }
                if (_AS60ConversionProjectItem.Report.ReportDisplay[i].DataValid)
                {
                    isLEQFlag = true;
                }
            }

            // When the flag is set, the Leq average text is appended inside the still-open quoted
            // field.
            if (isLEQFlag == true)
            {
                dt = dt + Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderLeqAverage;
            }

            // Closes the quote that the caller opened and ends the legend line.
            dt += "\"" + "\r\n";

            streamWriter.Write(dt);
        }

        #endregion




        #endregion

        //====================================

        #region 非公開関数

        /// <summary>
        /// クラスの初期化処理
        /// </summary>
        private void Init()
        {
            // Placeholders so the statistics fields are not null before a setter runs; each setter
            // then sets one of them to null.
            _PeriodStatistics = new Drameza.ELVERIX.AS60.DataProcess.PeriodStatistics();
            _DailyStatisticsData = new Drameza.ELVERIX.AS60.DataProcess.DailyStatisticsData();
        }

        /// <summary>
        /// AS-60Configの保存形式を適用します。
        /// </summary>
        /// <param name="sw">出力ストリーム</param>
        /// <param name="filePath">パス</param>
        private void ApplyAS60Config(out StreamWriter sw, ref string filePath)
        {
            // filePath arrives without an extension; the configured break word chooses .CSV or
            // .TSV, and the longer path goes back to the caller through ref.
            BreakWord wBreakWord = AS60Config.Instance().CommonConfig.BreakWord;
            if (wBreakWord == BreakWord.Csv)
            {
                filePath = filePath + CSVFile;
            }
            else
            {
                filePath = filePath + TSVFile;
            }

            //csv/tsv出力処理
            OutputCode wOutputCode = AS60Config.Instance().CommonConfig.OutputCode;
            // Opening with append false creates the file or empties an existing one; the caller
            // owns sw and must close it.
            if (wOutputCode == OutputCode.SJIS)
            {
                sw = new StreamWriter(filePath, false, System.Text.Encoding.GetEncoding(932));
            }
            else
            {
                sw = new StreamWriter(filePath, false, Encoding.GetEncoding("utf-8"));
            }
        }

        /// <summary>
        /// AS-60Configの保存形式を適用します。
        /// </summary>
        /// <param name="outputDataType">出力データ種類</param>
        /// <param name="index"></param>
        /// <returns></returns>
        private String GetFilePath(OutputDataType outputDataType, int index)
        {
            // Builds a path under the configured output folder, without an extension. Period
            // reports carry start and end formatted as the date format plus HHmm, daily reports
            // only the day's date, and any other type yields an empty string.
            switch (outputDataType)
            {
                case OutputDataType.TextPeriodCalc:
                    return AS60Config.Instance().ReportConfig.OutputFile + @"\Term_Report_" +
                        _AS60ConversionProjectItem.Data.InformationData.StoreFileName + "_" + _PeriodStatistics.SelectStartDate.ToString(StringAdapter.DateNotationToFileNameFormat() + "HHmm") + " - "
                        + _PeriodStatistics.SelectEndDate.ToString(StringAdapter.DateNotationToFileNameFormat() + "HHmm") + "_Caluculations";

                case OutputDataType.TextPeriodAverage:
                    return AS60Config.Instance().ReportConfig.OutputFile + @"\Term_Report_" +
                        _AS60ConversionProjectItem.Data.InformationData.StoreFileName + "_" + _PeriodStatistics.SelectStartDate.ToString(StringAdapter.DateNotationToFileNameFormat() + "HHmm") + " - "
                        + _PeriodStatistics.SelectEndDate.ToString(StringAdapter.DateNotationToFileNameFormat() + "HHmm") + "_1hourAverage";

                case OutputDataType.TextDailyCalc:
                    // Daily paths need SetDailyData as the latest setter and a valid index.
                    return AS60Config.Instance().ReportConfig.OutputFile + @"\Daily_Report_" +
                        _AS60ConversionProjectItem.Data.InformationData.StoreFileName + "_" + _DailyStatisticsData.StatisticsData[index].DailyDate.ToString(StringAdapter.DateNotationToFileNameFormat()) +
                        "_Caluculations";

                case OutputDataType.TextDailyAverage:
                    return AS60Config.Instance().ReportConfig.OutputFile + @"\Daily_Report_" +
                        _AS60ConversionProjectItem.Data.InformationData.StoreFileName + "_" + _DailyStatisticsData.StatisticsData[index].DailyDate.ToString(StringAdapter.DateNotationToFileNameFormat())
                        + "_1hourAverage";

                default:
                    return "";
            }
        }


        #endregion

        #region 出力可能チェック用

        /// <summary>
        /// 出力するファイル名を作る
        /// </summary>
        /// <param name="outputDataType">出力タイプ</param>
        /// <param name="index">日選択時のインデックス</param>
        /// <returns></returns>
        public String MakeTextFileName(OutputDataType outputDataType, int index)
        {
            // Returns only the base-name prefix plus the stored file name, with no folder, date or
            // extension; any other output type gives an empty string.
            String outXlsName = "";
            switch (outputDataType)
            {
                case OutputDataType.TextPeriodCalc:
                case OutputDataType.TextPeriodAverage:
                    outXlsName = "Term_Report_" + _AS60ConversionProjectItem.Data.InformationData.StoreFileName;
                    break;

                case OutputDataType.TextDailyCalc:
                case OutputDataType.TextDailyAverage:
                    outXlsName = "Daily_Report_" + _AS60ConversionProjectItem.Data.InformationData.StoreFileName;   
                    break;
            }

            return outXlsName;
        }

        /// <summary>
        /// 集計対象名を付加したファイル名を作る
        /// </summary>
        /// <param name="fileName">元のファイル名</param>
        /// <param name="index">日選択時のインデックス</param>
        /// <returns>出力ファイル名</returns>
        public String MakeTextDailyFileName(String fileName, int index)
        {
            // Drops the extension of fileName but keeps its folder, so dir\name.csv becomes
            // dir\name.
            String retFileName = System.IO.Path.Combine( System.IO.Path.GetDirectoryName(fileName) , System.IO.Path.GetFileNameWithoutExtension(fileName) );

            // Appends an underscore and the selected day in the StringAdapter date format; index
            // must be valid in the daily data.
            retFileName = retFileName + "_" + _DailyStatisticsData.StatisticsData[index].DailyDate.ToString(StringAdapter.DateNotationToFileNameFormat());

            BreakWord wBreakWord = AS60Config.Instance().CommonConfig.BreakWord;
            // The extension is added again in lower case from the break word, so a .tsv name under
            // CSV settings ends in .csv.
            if (wBreakWord == BreakWord.Csv)
            {
                retFileName = retFileName + ".csv";
            }
            else
            {
                retFileName = retFileName + ".tsv";
            }

            return retFileName;
        }

        /// <summary>
        /// フォルダ＋ファイルをテストしておきます
        /// </summary>
        /// <param name="fileName">パス</param>
        public void CreateTextFileCheck(string fileName)
        {
            // Tests that the file can be written by creating it in the configured encoding,
            // closing it and deleting it; a file already there under that name is overwritten and
            // then removed.
            try
            {
                StreamWriter sw;


                //csv/tsv出力処理
                OutputCode wOutputCode = AS60Config.Instance().CommonConfig.OutputCode;
                if (wOutputCode == OutputCode.SJIS)
                {
                    sw = new StreamWriter(fileName, false, System.Text.Encoding.GetEncoding(932));
                }
                else
                {
                    sw = new StreamWriter(fileName, false, Encoding.GetEncoding("utf-8"));
                }

                sw.Close();

                File.Delete(fileName);

            }
            catch (Exception ex)
            {
                // Any failure, such as a missing folder or denied access, reaches the caller as an
                // exception.
                throw ex;     //呼び元へ
            }
        }


        /// <summary>
        /// フォルダ＋ファイルを作成します
        /// </summary>
        /// <param name="outputDataType">出力データ種類</param>
        /// <param name="index"></param>
        /// <returns></returns>
        public String CreateTextFile(OutputDataType outputDataType, int index)
        {
            StreamWriter sw;

            // Only the configured folder is created here; the report file itself is created and
            // deleted again to show that it can be written.
            String filePath = AS60Config.Instance().ReportConfig.OutputFile + @"\";

            try
            {
                if (!Directory.Exists(filePath))
                {
                    //フォルダ作成
                    Directory.CreateDirectory(filePath);
                }

                // filePath is replaced by the full path without an extension, and ApplyAS60Config
                // then adds the extension.
                filePath = GetFilePath(outputDataType, index);

                ApplyAS60Config(out sw, ref filePath);

                sw.Close();

                File.Delete(filePath);
            }
            catch (Exception ex)
            {
                throw ex;     //呼び元へ
            }

            // The returned path includes the extension, but no file remains at it.
            return filePath;
        }

        #endregion

        /// <summary>
        /// 期間連続集計データの設定
        /// </summary>
        /// <param name="periodStatistics"></param>
        public void SetPeriodData(PeriodStatistics periodStatistics, AS60ConversionProject aS60ConversionProject, AS60ConversionProjectItem aS60ConversionProjectItem)
        {
            // Setting the daily data to null makes this object period-only until SetDailyData
            // runs; the header then needs a negative index.
            _PeriodStatistics = periodStatistics;
            _DailyStatisticsData = null;

            _AS60ConversionProject = aS60ConversionProject;
            _AS60ConversionProjectItem = aS60ConversionProjectItem;
        }

        /// <summary>
        /// 指定日集計データの設定
        /// </summary>
        /// <param name="dailyStatisticsData"></param>
        public void SetDailyData(DailyStatisticsData dailyStatisticsData, AS60ConversionProject aS60ConversionProject, AS60ConversionProjectItem aS60ConversionProjectItem)
        {
            // Setting the period data to null makes this object daily-only; the header and daily
            // paths then need a valid non-negative index.
            _PeriodStatistics = null;
            _DailyStatisticsData = dailyStatisticsData;

            _AS60ConversionProject = aS60ConversionProject;
            _AS60ConversionProjectItem = aS60ConversionProjectItem;
        }

    


        
    }
}
