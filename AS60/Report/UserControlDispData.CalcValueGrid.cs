/*
 * Fills the statistics grid dataGridViewCalcValue for one report, using one of five builders; each
 * shown builder handles a different channel layout. Each builder first counts the ReportDisplay
 * entries flagged DataValid. It uses that count and a channel count to set ColumnCount, and sets
 * RowCount to _StatisticsValueList.Count. It then walks the columns once to set headers, widths
 * and alignment, and walks them again for every row to write formatted values. The header walk and
 * the value walk must visit the same groups in the same order, because both advance one shared
 * columnId counter with no other link between header and cell. Every builder ends the same way: it
 * selects row 0, hides labelCalcNoData and switches the grid to automatic column sizing.
 */
using System.Data;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;

//--------------------------------------------------------
// User Control Disp Data
// 統計値データの一覧をDataGridViewで表示するUserControl。
//--------------------------------------------------------
namespace Drameza.ELVERIX.AS60.Report
{
    /// <summary>
    /// Data Grid View を計算値を表示します。
    /// </summary>
    public partial class UserControlDispData : UserControl
    {
        /// <summary>
        /// CalcValueGrid の内容を更新します。(VM55)
        /// </summary>
        private void UpdateCalcValuGridVM55()
        {
            DataAdditionKind dataAdditionKind = DataAdditionKind.Lvx;
            int lvItemCount = 0;
            int columnId;
            // Counts the report items that will get a column per group; entries whose DataValid is
            // false are skipped here and in every later walk, so the count and the walks stay in
            // step.
            for (int dataIndex = 0; dataIndex <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; dataIndex++)
            {
                if ((_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex].DataValid))
                {
                    lvItemCount = (lvItemCount + 1);
                }
            }
            VibrationChannel vibrationChannel;
            int channelCount = this.GetChannelCount();
            // Each channel takes two passing indexes in the loop below, so every valid item
            // appears twice per channel; for example, 3 valid items and 2 channels give 3 × 2 × 2
            // = 12 value columns.
            lvItemCount = (lvItemCount * channelCount * 2);
            // Two fixed columns (start time and time setting), then the value columns, then an
            // over column and an under column per channel, then one invalid-range column; with 12
            // value columns and 2 channels that is 2 + 12 + 4 + 1 = 19. This total matches the
            // header walk only when CheckIndexChFreqVM55 passes exactly 2 × channelCount indexes
            // and they come in even/odd pairs.
            dataGridViewCalcValue.ColumnCount = (2 + lvItemCount + 2 * channelCount + 1);
            // One grid row per statistics entry, so row i always shows _StatisticsValueList[i].
            dataGridViewCalcValue.RowCount = _StatisticsValueList.Count;
            // Column 0 holds the start date-time, left-aligned, and column 1 holds the measuring
            // time, right-aligned; value columns start at index 2.
            dataGridViewCalcValue.Columns[0].Width = 120;
            dataGridViewCalcValue.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCalcValue.Columns[0].HeaderCell.Value = Properties.Resources.HeaderStartDateTime;
            dataGridViewCalcValue.Columns[1].Width = 112;
            dataGridViewCalcValue.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCalcValue.Columns[1].HeaderCell.Value = Properties.Resources.HeaderTimeSetting;
            // columnId is the next free column; every added header advances it by one, so after
            // the loop it points at the invalid-range column.
            columnId = 2;
            dataAdditionKind = DataAdditionKind.Lvx;
            // Six candidate indexes are probed; CheckIndexChFreqVM55 decides which are used and
            // returns the channel and level-type name for each one that is.
            for (int index = 0; index < 6; index++)
            {
                string lvTypeName = "Lv";
                if (this.CheckIndexChFreqVM55(index, out vibrationChannel, out lvTypeName))
                {
                    // The data kind built from the channel and level-type name selects which value
                    // set the header text names, and later which values GetCalcItems returns for
                    // these columns.
                    dataAdditionKind = Common.ChannelToDataAdditionKind(vibrationChannel, lvTypeName);
                    for (int dataIndex2 = 0; dataIndex2 < _AS60ConversionProjectItem.Report.ReportDisplay.Count; dataIndex2++)
                    {
                        if ((_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex2].DataValid))
                        {
                            // One right-aligned column per valid report item, named by
                            // VibrationToStr from the item's DataIndex and the current data kind.
                            dataGridViewCalcValue.Columns[columnId].Width = 120;
                            dataGridViewCalcValue.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            dataGridViewCalcValue.Columns[columnId].HeaderCell.Value = StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex2].DataIndex, dataAdditionKind);
                            columnId = (columnId + 1);
                        }
                    }
                    // Over and under columns are added only after odd indexes, so each pair of
                    // indexes shares one over/under pair, headed with the channel name of the odd
                    // index.
                    if (index % 2 == 1)
                    {
                        dataGridViewCalcValue.Columns[columnId].Width = 80;
                        dataGridViewCalcValue.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridViewCalcValue.Columns[columnId].HeaderCell.Value = vibrationChannel.ToString() + " " + Properties.Resources.HeaderOver;
                        columnId = (columnId + 1);
                        dataGridViewCalcValue.Columns[columnId].Width = 80;
                        dataGridViewCalcValue.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridViewCalcValue.Columns[columnId].HeaderCell.Value = vibrationChannel.ToString() + " " + Properties.Resources.HeaderUnder;
                        columnId = (columnId + 1);
                    }
                }
            }
            // The last column, at the index columnId reached, holds the invalid-range flag; it
            // must equal ColumnCount − 1 or the sizing above was off.
            dataGridViewCalcValue.Columns[columnId].Width = 120;
            dataGridViewCalcValue.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCalcValue.Columns[columnId].HeaderCell.Value = Properties.Resources.HeaderInvalidRange;
            // Every column gets a centred header and sorting turned off, so clicking a header
            // cannot reorder rows away from the order of _StatisticsValueList.
            for (int createColumnId = 0; createColumnId <= dataGridViewCalcValue.ColumnCount - 1; createColumnId++)
            {
                dataGridViewCalcValue.Columns[createColumnId].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCalcValue.Columns[createColumnId].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            for (int rowIndex = 0; rowIndex <= _StatisticsValueList.Count - 1; rowIndex++)
            {
                // Application.DoEvents processes pending window messages, so the form keeps
                // repainting and reacting while a long list is written row by row.
                Application.DoEvents();
                // The first two cells of each row are the event date-time and the measuring time,
                // formatted through StringAdapter.
                dataGridViewCalcValue[0, rowIndex].Value = StringAdapter.DateTimeToString(_StatisticsValueList[rowIndex].EventDateTime, true);
                dataGridViewCalcValue[1, rowIndex].Value = StringAdapter.TimeSpanToString(_StatisticsValueList[rowIndex].MeasTime);
                // columnId and the data kind restart for each row, and the same six-index walk as
                // the header walk runs, so each value lands under the header made for it.
                columnId = 2;
                dataAdditionKind = DataAdditionKind.Lvx;
                for (int index2 = 0; index2 < 6; index2++)
                {
                    string lvTypeName2 = "Lv";
                    if (this.CheckIndexChFreqVM55(index2, out vibrationChannel, out lvTypeName2))
                    {
                        dataAdditionKind = Common.ChannelToDataAdditionKind(vibrationChannel, lvTypeName2);
                        for (int dataIndex3 = 0; dataIndex3 < _AS60ConversionProjectItem.Report.ReportDisplay.Count; dataIndex3++)
                        {
                            if ((_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex3].DataValid))
                            {
                                Application.DoEvents();
                                // GetCalcItems picks the value for this report item under the
                                // current data kind, and MeasDataToString turns it into the cell
                                // text.
                                dataGridViewCalcValue[columnId, rowIndex].Value = StringAdapter.MeasDataToString(_StatisticsValueList[rowIndex].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex3].DataIndex, dataAdditionKind));
                                columnId = (columnId + 1);
                            }
                        }
                        // The over/under flags are written only after odd indexes, mirroring the
                        // header walk, and read for the channel returned by that odd index.
                        if (index2 % 2 == 1)
                        {
                            dataGridViewCalcValue[columnId, rowIndex].Value = StringAdapter.BoolToString(_StatisticsValueList[rowIndex].OverVibrationCalcData(vibrationChannel));
                            columnId = (columnId + 1);
                            dataGridViewCalcValue[columnId, rowIndex].Value = StringAdapter.BoolToString(_StatisticsValueList[rowIndex].UnderVibrationCalcData(vibrationChannel));
                            columnId = (columnId + 1);
                        }
                    }
                }
                // After the channel groups, columnId points at the invalid-range column, which
                // gets the row's InvalidData flag.
                dataGridViewCalcValue[columnId, rowIndex].Value = StringAdapter.BoolToString(_StatisticsValueList[rowIndex].InvalidData);
            }
            // Rows[0] is indexed directly, so this end step needs at least one entry in
            // _StatisticsValueList; it focuses the grid and marks the first row.
            this.dataGridViewCalcValue.Select();
            this.dataGridViewCalcValue.Rows[0].Selected = true;
            this.labelCalcNoData.Visible = false;
            // Column sizing switches to fit every cell and header only after all values are
            // written, replacing the fixed widths set above.
            dataGridViewCalcValue.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// CalcValueGrid の内容を更新します。(VM57)
        /// </summary>
        private void UpdateCalcValuGridVM57()
        {
            // Builds the same layout as UpdateCalcValuGridVM55, with the same counts, the same
            // six-index walk and the same over/under placement; only the time column format
            // differs.
            DataAdditionKind dataAdditionKind = DataAdditionKind.Lvx;
            int lvItemCount = 0;
            int columnId;
            for (int dataIndex = 0; dataIndex <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; dataIndex++)
            {
                if ((_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex].DataValid))
                {
                    lvItemCount = (lvItemCount + 1);
                }
            }
            VibrationChannel vibrationChannel;
            int channelCount = this.GetChannelCount();
            // As in the VM55 grid, each valid item is counted twice per channel; for example, 2
            // valid items and 1 channel give 4 value columns.
            lvItemCount = (lvItemCount * channelCount * 2);
            // With 4 value columns and 1 channel, this gives 2 + 4 + 2 + 1 = 9 columns.
            dataGridViewCalcValue.ColumnCount = (2 + lvItemCount + 2 * channelCount + 1);
            dataGridViewCalcValue.RowCount = _StatisticsValueList.Count;
            dataGridViewCalcValue.Columns[0].Width = 120;
            dataGridViewCalcValue.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCalcValue.Columns[0].HeaderCell.Value = Properties.Resources.HeaderStartDateTime;
            dataGridViewCalcValue.Columns[1].Width = 112;
            dataGridViewCalcValue.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCalcValue.Columns[1].HeaderCell.Value = Properties.Resources.HeaderTimeSetting;
            columnId = 2;
            dataAdditionKind = DataAdditionKind.Lvx;
            for (int index = 0; index < 6; index++)
            {
                string lvTypeName = "Lv";
                // Index selection and channel lookup use the same CheckIndexChFreqVM55 check as
                // the VM55 grid, so both grids yield the same column groups for the same settings.
                if (this.CheckIndexChFreqVM55(index, out vibrationChannel, out lvTypeName))
                {
                    dataAdditionKind = Common.ChannelToDataAdditionKind(vibrationChannel, lvTypeName);
                    for (int dataIndex2 = 0; dataIndex2 < _AS60ConversionProjectItem.Report.ReportDisplay.Count; dataIndex2++)
                    {
                        if ((_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex2].DataValid))
                        {
                            dataGridViewCalcValue.Columns[columnId].Width = 120;
                            dataGridViewCalcValue.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            dataGridViewCalcValue.Columns[columnId].HeaderCell.Value = StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex2].DataIndex, dataAdditionKind);
                            columnId = (columnId + 1);
                        }
                    }
                    // Over and under columns follow each odd index only, exactly as in the VM55
                    // grid.
                    if (index % 2 == 1)
                    {
                        dataGridViewCalcValue.Columns[columnId].Width = 80;
                        dataGridViewCalcValue.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridViewCalcValue.Columns[columnId].HeaderCell.Value = vibrationChannel.ToString() + " " + Properties.Resources.HeaderOver;
                        columnId = (columnId + 1);
                        dataGridViewCalcValue.Columns[columnId].Width = 80;
                        dataGridViewCalcValue.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridViewCalcValue.Columns[columnId].HeaderCell.Value = vibrationChannel.ToString() + " " + Properties.Resources.HeaderUnder;
                        columnId = (columnId + 1);
                    }
                }
            }
            // The invalid-range column sits at whatever index columnId reached after the channel
            // groups.
            dataGridViewCalcValue.Columns[columnId].Width = 120;
            dataGridViewCalcValue.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCalcValue.Columns[columnId].HeaderCell.Value = Properties.Resources.HeaderInvalidRange;
            // Centred headers and no sorting on every column, as in the other grids.
            for (int createColumnId = 0; createColumnId <= dataGridViewCalcValue.ColumnCount - 1; createColumnId++)
            {
                dataGridViewCalcValue.Columns[createColumnId].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCalcValue.Columns[createColumnId].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            for (int rowIndex = 0; rowIndex <= _StatisticsValueList.Count - 1; rowIndex++)
            {
                // DoEvents lets the window handle messages between rows.
                Application.DoEvents();
                dataGridViewCalcValue[0, rowIndex].Value = StringAdapter.DateTimeToString(_StatisticsValueList[rowIndex].EventDateTime, true);
                // Here the measuring time is written with TimeSpanToStringHHMMSSFFF; this is the
                // one point where the VM57 output differs from the VM55 output.
                dataGridViewCalcValue[1, rowIndex].Value = StringAdapter.TimeSpanToStringHHMMSSFFF(_StatisticsValueList[rowIndex].MeasTime);
                // The per-row walk restarts at column 2 and repeats the header walk's index order.
                columnId = 2;
                dataAdditionKind = DataAdditionKind.Lvx;
                for (int index2 = 0; index2 < 6; index2++)
                {
                    string lvTypeName2 = "Lv";
                    if (this.CheckIndexChFreqVM55(index2, out vibrationChannel, out lvTypeName2))
                    {
                        dataAdditionKind = Common.ChannelToDataAdditionKind(vibrationChannel, lvTypeName2);
                        for (int dataIndex3 = 0; dataIndex3 < _AS60ConversionProjectItem.Report.ReportDisplay.Count; dataIndex3++)
                        {
                            if ((_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex3].DataValid))
                            {
                                Application.DoEvents();
                                // Each valid item's value comes from GetCalcItems with the data
                                // kind of the current index.
                                dataGridViewCalcValue[columnId, rowIndex].Value = StringAdapter.MeasDataToString(_StatisticsValueList[rowIndex].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex3].DataIndex, dataAdditionKind));
                                columnId = (columnId + 1);
                            }
                        }
                        // Over/under flags follow odd indexes only, matching the headers.
                        if (index2 % 2 == 1)
                        {
                            dataGridViewCalcValue[columnId, rowIndex].Value = StringAdapter.BoolToString(_StatisticsValueList[rowIndex].OverVibrationCalcData(vibrationChannel));
                            columnId = (columnId + 1);
                            dataGridViewCalcValue[columnId, rowIndex].Value = StringAdapter.BoolToString(_StatisticsValueList[rowIndex].UnderVibrationCalcData(vibrationChannel));
                            columnId = (columnId + 1);
                        }
                    }
                }
                // The row ends with the InvalidData flag in the last column.
                dataGridViewCalcValue[columnId, rowIndex].Value = StringAdapter.BoolToString(_StatisticsValueList[rowIndex].InvalidData);
            }
            // This needs at least one row, because Rows[0] is indexed directly.
            this.dataGridViewCalcValue.Select();
            this.dataGridViewCalcValue.Rows[0].Selected = true;
            this.labelCalcNoData.Visible = false;
            dataGridViewCalcValue.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// CalcValueGrid の内容を更新します。(振動)
        /// </summary>
        private void UpdateCalcValuGridVibration()
        {
            DataAdditionKind dataAdditionKind = DataAdditionKind.Lvx;
            int lvItemCount = 0;
            int columnId;
            for (int dataIndex = 0; dataIndex <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; dataIndex++)
            {
                if ((_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex].DataValid))
                {
                    lvItemCount = (lvItemCount + 1);
                }
            }
            VibrationChannel vibrationChannel;
            int channelCount = this.GetChannelCount();
            // Unlike the VM55 and VM57 grids, each valid item appears once per channel; for
            // example, 4 valid items and 2 channels give 8 value columns.
            lvItemCount = (lvItemCount * channelCount);
            // With 8 value columns and 2 channels, this gives 2 + 8 + 4 + 1 = 15. The total
            // assumes that channelCount equals the number of X/Y/Z channels that are both set in
            // _VibrationChannel and pass IsChannelValid.
            dataGridViewCalcValue.ColumnCount = (2 + lvItemCount + 2 * channelCount + 1);
            dataGridViewCalcValue.RowCount = _StatisticsValueList.Count;
            dataGridViewCalcValue.Columns[0].Width = 120;
            dataGridViewCalcValue.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCalcValue.Columns[0].HeaderCell.Value = Properties.Resources.HeaderStartDateTime;
            dataGridViewCalcValue.Columns[1].Width = 112;
            dataGridViewCalcValue.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCalcValue.Columns[1].HeaderCell.Value = Properties.Resources.HeaderTimeSetting;
            columnId = 2;
            dataAdditionKind = DataAdditionKind.Lvx;
            // The three indexes map to channels X, Y and Z in that fixed order, which fixes the
            // left-to-right order of the channel groups.
            for (int index = 0; index < 3; index++)
            {
                if (index == 0)
                {
                    // _VibrationChannel is tested as a bit set; a channel whose bit is not set is
                    // skipped with continue, so vibrationChannel is only read after one of the
                    // three assignments.
                    if (((_VibrationChannel & VibrationChannel.X) != VibrationChannel.X))
                    {
                        continue;
                    }
                    vibrationChannel = VibrationChannel.X;
                }
                else if (index == 1)
                {
                    if (((_VibrationChannel & VibrationChannel.Y) != VibrationChannel.Y))
                    {
                        continue;
                    }
                    vibrationChannel = VibrationChannel.Y;
                }
                else
                {
                    if (((_VibrationChannel & VibrationChannel.Z) != VibrationChannel.Z))
                    {
                        continue;
                    }
                    vibrationChannel = VibrationChannel.Z;
                }
                // The data kind is built from the channel and the recorded AttributeFreq, so every
                // column of this channel uses one frequency attribute.
                dataAdditionKind = Common.ChannelToDataAdditionKind(vibrationChannel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq);
                //  トリガー条件チャンネル毎の機能
                if (_AS60ConversionProjectItem.Data.InformationData.IsChannelValid(vibrationChannel))
                {
                    // Only channels that IsChannelValid accepts get value columns and an
                    // over/under pair; a selected but invalid channel adds no columns at all.
                    for (int dataIndex2 = 0; dataIndex2 < _AS60ConversionProjectItem.Report.ReportDisplay.Count; dataIndex2++)
                    {
                        if ((_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex2].DataValid))
                        {
                            dataGridViewCalcValue.Columns[columnId].Width = 120;
                            dataGridViewCalcValue.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            dataGridViewCalcValue.Columns[columnId].HeaderCell.Value = StringAdapter.VibrationToStr(_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex2].DataIndex, dataAdditionKind);
                            columnId = (columnId + 1);
                        }
                    }
                    // Every accepted channel, not every second index, gets its own over and under
                    // columns, headed with the channel name.
                    dataGridViewCalcValue.Columns[columnId].Width = 80;
                    dataGridViewCalcValue.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridViewCalcValue.Columns[columnId].HeaderCell.Value = vibrationChannel.ToString() + " " + Properties.Resources.HeaderOver;
                    columnId = (columnId + 1);
                    dataGridViewCalcValue.Columns[columnId].Width = 80;
                    dataGridViewCalcValue.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridViewCalcValue.Columns[columnId].HeaderCell.Value = vibrationChannel.ToString() + " " + Properties.Resources.HeaderUnder;
                    columnId = (columnId + 1);
                }
            }
            // The invalid-range column follows the last accepted channel group.
            dataGridViewCalcValue.Columns[columnId].Width = 120;
            dataGridViewCalcValue.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCalcValue.Columns[columnId].HeaderCell.Value = Properties.Resources.HeaderInvalidRange;
            // All headers are centred and sorting is off, keeping grid rows in list order.
            for (int createColumnId = 0; createColumnId <= dataGridViewCalcValue.ColumnCount - 1; createColumnId++)
            {
                dataGridViewCalcValue.Columns[createColumnId].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCalcValue.Columns[createColumnId].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            for (int rowIndex = 0; rowIndex <= _StatisticsValueList.Count - 1; rowIndex++)
            {
                // DoEvents keeps the UI responsive while rows are filled.
                Application.DoEvents();
                dataGridViewCalcValue[0, rowIndex].Value = StringAdapter.DateTimeToString(_StatisticsValueList[rowIndex].EventDateTime, true);
                dataGridViewCalcValue[1, rowIndex].Value = StringAdapter.TimeSpanToString(_StatisticsValueList[rowIndex].MeasTime);
                // columnId restarts at 2 for every row, and the X, Y, Z walk below repeats the
                // header walk's skips and IsChannelValid checks so the cells line up with the
                // headers.
                columnId = 2;
                dataAdditionKind = DataAdditionKind.Lvx;
                for (int index2 = 0; index2 < 3; index2++)
                {
                    if (index2 == 0)
                    {
                        if (((_VibrationChannel & VibrationChannel.X) != VibrationChannel.X))
                        {
                            continue;
                        }
                        vibrationChannel = VibrationChannel.X;
                    }
                    else if (index2 == 1)
                    {
                        if (((_VibrationChannel & VibrationChannel.Y) != VibrationChannel.Y))
                        {
                            continue;
                        }
                        vibrationChannel = VibrationChannel.Y;
                    }
                    else
                    {
                        if (((_VibrationChannel & VibrationChannel.Z) != VibrationChannel.Z))
                        {
                            continue;
                        }
                        vibrationChannel = VibrationChannel.Z;
                    }
                    // The data kind is rebuilt per channel the same way as in the header walk, so
                    // GetCalcItems reads the values named in the header.
                    dataAdditionKind = Common.ChannelToDataAdditionKind(vibrationChannel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq);
                    //  トリガー条件チャンネル毎の機能
                    if (_AS60ConversionProjectItem.Data.InformationData.IsChannelValid(vibrationChannel))
                    {
                        for (int dataIndex3 = 0; dataIndex3 < _AS60ConversionProjectItem.Report.ReportDisplay.Count; dataIndex3++)
                        {
                            if ((_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex3].DataValid))
                            {
                                Application.DoEvents();
                                // One value cell per valid report item for this channel, formatted
                                // with MeasDataToString.
                                dataGridViewCalcValue[columnId, rowIndex].Value = StringAdapter.MeasDataToString(_StatisticsValueList[rowIndex].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex3].DataIndex, dataAdditionKind));
                                columnId = (columnId + 1);
                            }
                        }
                        // The over and under flags come from OverVibrationCalcData and
                        // UnderVibrationCalcData for this specific channel.
                        dataGridViewCalcValue[columnId, rowIndex].Value = StringAdapter.BoolToString(_StatisticsValueList[rowIndex].OverVibrationCalcData(vibrationChannel));
                        columnId = (columnId + 1);
                        dataGridViewCalcValue[columnId, rowIndex].Value = StringAdapter.BoolToString(_StatisticsValueList[rowIndex].UnderVibrationCalcData(vibrationChannel));
                        columnId = (columnId + 1);
                    }
                }
                // The last cell of the row is the InvalidData flag.
                dataGridViewCalcValue[columnId, rowIndex].Value = StringAdapter.BoolToString(_StatisticsValueList[rowIndex].InvalidData);
            }
            // This requires a non-empty _StatisticsValueList, because the first row is selected by
            // index.
            this.dataGridViewCalcValue.Select();
            this.dataGridViewCalcValue.Rows[0].Selected = true;
            this.labelCalcNoData.Visible = false;
            this.dataGridViewCalcValue.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// CalcValueGrid の内容を更新します。(騒音)
        /// </summary>
        private void UpdateCalcValuGridSound()
        {
            // The sound grid has no channel groups: one column per valid item, then a single over,
            // under and invalid-range column.
            int lvItemCount = 0;
            for (int dataIndex = 0; dataIndex <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; dataIndex++)
            {
                if ((_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex].DataValid))
                {
                    lvItemCount = (lvItemCount + 1);
                }
            }
            // For example, 5 valid items give 2 + 5 + 3 = 10 columns, with over at 7, under at 8
            // and invalid range at 9.
            dataGridViewCalcValue.ColumnCount = (2 + lvItemCount + 3);
            dataGridViewCalcValue.RowCount = _StatisticsValueList.Count;
            dataGridViewCalcValue.Columns[0].Width = 120;
            dataGridViewCalcValue.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCalcValue.Columns[0].HeaderCell.Value = Properties.Resources.HeaderStartDateTime;
            dataGridViewCalcValue.Columns[1].Width = 112;
            dataGridViewCalcValue.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCalcValue.Columns[1].HeaderCell.Value = Properties.Resources.HeaderTimeSetting;
            // Headers are taken from ReportDisplay[0 .. lvItemCount − 1] by position, not by
            // DataValid, so these columns match the counted items only when the valid entries are
            // the first lvItemCount entries of ReportDisplay.
            for (int index = 0; index <= lvItemCount - 1; index++)
            {
                dataGridViewCalcValue.Columns[index + 2].Width = 120;
                dataGridViewCalcValue.Columns[index + 2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // DataKindToStrDisp names the column from the item's DataIndex alone; no channel
                // or data kind is involved in this grid.
                dataGridViewCalcValue.Columns[index + 2].HeaderCell.Value = StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[index].DataIndex, false);
            }
            // The three trailing columns sit at fixed offsets after the value columns, so their
            // positions follow directly from lvItemCount.
            dataGridViewCalcValue.Columns[lvItemCount + 2].Width = 80;
            dataGridViewCalcValue.Columns[lvItemCount + 2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCalcValue.Columns[lvItemCount + 2].HeaderCell.Value = Properties.Resources.HeaderOver;
            dataGridViewCalcValue.Columns[lvItemCount + 3].Width = 80;
            dataGridViewCalcValue.Columns[lvItemCount + 3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCalcValue.Columns[lvItemCount + 3].HeaderCell.Value = Properties.Resources.HeaderUnder;
            dataGridViewCalcValue.Columns[lvItemCount + 4].Width = 120;
            dataGridViewCalcValue.Columns[lvItemCount + 4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCalcValue.Columns[lvItemCount + 4].HeaderCell.Value = Properties.Resources.HeaderInvalidRange;
            // Every header is centred and sorting is off.
            for (int createColumnId = 0; createColumnId <= dataGridViewCalcValue.ColumnCount - 1; createColumnId++)
            {
                dataGridViewCalcValue.Columns[createColumnId].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCalcValue.Columns[createColumnId].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // The 10 ms cycle flag is read once before the row loop and passed to
            // TimeSpanToString2 for every row's time cell.
            bool bLp10msCycle = _AS60ConversionProjectItem.Data.InformationData.IsLp10msCycle();
            for (int rowIndex = 0; rowIndex <= _StatisticsValueList.Count - 1; rowIndex++)
            {
                // DoEvents runs once per row and once per cell, so the window stays responsive
                // during long fills.
                Application.DoEvents();
                dataGridViewCalcValue[0, rowIndex].Value = StringAdapter.DateTimeToString(_StatisticsValueList[rowIndex].EventDateTime, true);
                dataGridViewCalcValue[1, rowIndex].Value = StringAdapter.TimeSpanToString2(_StatisticsValueList[rowIndex].MeasTime, bLp10msCycle);
                for (int index = 0; index <= lvItemCount - 1; index++)
                {
                    Application.DoEvents();
                    // Values are read from the same ReportDisplay positions as the headers,
                    // through GetCalcItems with only a DataIndex.
                    dataGridViewCalcValue[index + 2, rowIndex].Value = StringAdapter.MeasDataToString(_StatisticsValueList[rowIndex].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[index].DataIndex));
                }
                // Over, under and invalid flags come from row-wide properties of the statistics
                // entry, not from per-channel ones.
                dataGridViewCalcValue[lvItemCount + 2, rowIndex].Value = StringAdapter.BoolToString(_StatisticsValueList[rowIndex].OverCalcData);
                dataGridViewCalcValue[lvItemCount + 3, rowIndex].Value = StringAdapter.BoolToString(_StatisticsValueList[rowIndex].UnderCalcData);
                dataGridViewCalcValue[lvItemCount + 4, rowIndex].Value = StringAdapter.BoolToString(_StatisticsValueList[rowIndex].InvalidData);
            }
            // The first row is selected by index, so at least one statistics row must exist.
            this.dataGridViewCalcValue.Select();
            this.dataGridViewCalcValue.Rows[0].Selected = true;
            this.labelCalcNoData.Visible = false;
            dataGridViewCalcValue.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// CalcValueGrid の内容を更新します。(NL43)
        /// </summary>
        private void UpdateCalcValueGridNL43()
        {
            int lvItemCount = 0;
            int columnId;
            // isOct records which of the four sound groups has at least one valid item: slot 0 is
            // set by Main, 1 by Sub1, 2 by Sub2 and 3 by Sub3. Entries with any other OctaveIndex
            // are still counted in lvItemCount but set no slot.
            bool[] isOct = new bool[4];
            for (int dataIndex = 0; dataIndex <= _AS60ConversionProjectItem.Report.ReportDisplay.Count-1; dataIndex++)
            {
                if ((_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex].DataValid))
                {
                    lvItemCount = (lvItemCount + 1);
                    // Each valid entry belongs to exactly one group through its OctaveIndex, so
                    // here the item count is not multiplied by a channel count.
                    switch( _AS60ConversionProjectItem.Report.ReportDisplay[dataIndex].OctaveIndex)
                    {
                        case DataAdditionKind.Main:
                            isOct[0] = true;
                            break;
                        case DataAdditionKind.Sub1:
                            isOct[1] = true;
                            break;
                        case DataAdditionKind.Sub2:
                            isOct[2] = true;
                            break;
                        case DataAdditionKind.Sub3:
                            isOct[3] = true;
                            break;
                    }

                }
            }
            // The channel count comes from GetSoundChannelCount; the ColumnCount below matches the
            // header walk only when that count equals the number of groups actually added there.
            int channelCount = this.GetSoundChannelCount();
            // 計算値の列 + (超過の列 + 下回の列) × チャンネル数 + 範囲外の列
            dataGridViewCalcValue.ColumnCount = (2 + lvItemCount + 2 * channelCount + 1);
            dataGridViewCalcValue.RowCount = _StatisticsValueList.Count;
            dataGridViewCalcValue.Columns[0].Width = 120;
            dataGridViewCalcValue.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCalcValue.Columns[0].HeaderCell.Value = Properties.Resources.HeaderStartDateTime;
            dataGridViewCalcValue.Columns[1].Width = 112;
            dataGridViewCalcValue.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCalcValue.Columns[1].HeaderCell.Value = Properties.Resources.HeaderTimeSetting;
            // Four group indexes are walked in order; GetDataAdditionKindOfIndex maps each index
            // to the OctaveIndex value whose items belong to that group.
            columnId = 2;
            for (int index = 0; index < 4; index++)
            {
                string temp;
                // GetColumnItemHeadOfIndex gives the header prefix for this index and the current
                // _SoundChannel; a null prefix leaves the group out of the headers.
                temp = StringAdapter.GetColumnItemHeadOfIndex(index, _SoundChannel );
                if (null!=temp && isOct[index] ) 
                {
                    for (int dataIndex = 0; dataIndex < _AS60ConversionProjectItem.Report.ReportDisplay.Count; dataIndex++)
                    {
                        // Only valid entries whose OctaveIndex matches this group get a column, so
                        // every valid entry lands in exactly one group's run of columns.
                        if ((_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex].DataValid) &&
                            (_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex].OctaveIndex == GetDataAdditionKindOfIndex(index) ))
                        {
                            dataGridViewCalcValue.Columns[columnId].Width = 120;
                            dataGridViewCalcValue.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            // The header is the group prefix followed by the item's display name
                            // from DataKindToStrDisp.
                            dataGridViewCalcValue.Columns[columnId].HeaderCell.Value = (temp + StringAdapter.DataKindToStrDisp(_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex].DataIndex, false));
                            columnId = (columnId + 1);
                        }
                    }
                    // Each added group is closed by its own over and under columns, both prefixed
                    // with the group header text.
                    dataGridViewCalcValue.Columns[columnId].Width = 80;
                    dataGridViewCalcValue.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridViewCalcValue.Columns[columnId].HeaderCell.Value = temp + Properties.Resources.HeaderOver;
                    columnId = (columnId + 1);
                    dataGridViewCalcValue.Columns[columnId].Width = 80;
                    dataGridViewCalcValue.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridViewCalcValue.Columns[columnId].HeaderCell.Value = temp + Properties.Resources.HeaderUnder;
                    columnId = (columnId + 1);
                }
            }
            // After the last group, columnId points at the invalid-range column.
            dataGridViewCalcValue.Columns[columnId].Width = 120;
            dataGridViewCalcValue.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCalcValue.Columns[columnId].HeaderCell.Value = Properties.Resources.HeaderInvalidRange;
            // All headers are centred and sorting is turned off.
            for (int createColumnId = 0; createColumnId <= dataGridViewCalcValue.ColumnCount - 1; createColumnId++)
            {
                dataGridViewCalcValue.Columns[createColumnId].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCalcValue.Columns[createColumnId].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            _AS60ConversionProjectItem.Data.InformationData.IsLp10msCycle();
            for (int rowIndex = 0; rowIndex < _StatisticsValueList.Count; rowIndex++)
            {
                // DoEvents processes pending window messages between rows.
                Application.DoEvents();
                dataGridViewCalcValue[0, rowIndex].Value = StringAdapter.DateTimeToString(_StatisticsValueList[rowIndex].EventDateTime, true);
                dataGridViewCalcValue[1, rowIndex].Value = StringAdapter.TimeSpanToStringHHMMSSFFF(_StatisticsValueList[rowIndex].MeasTime);
                // The value walk restarts at column 2 and visits the four groups in the same index
                // order as the header walk.
                columnId = 2;
                for (int index = 0; index < 4; index++)
                {
                    // The group's data kind also selects the SoundChannel whose over/under flags
                    // are read. Main, Sub1, Sub2 and Sub3 map to the same-named channels; any
                    // other kind leaves SoundChannel.Non.
                    DataAdditionKind dk = GetDataAdditionKindOfIndex(index);
                    SoundChannel sc = SoundChannel.Non;
                    if (DataAdditionKind.Main == dk)
                    {
                        sc = SoundChannel.Main;
                    }
                    else  if (DataAdditionKind.Sub1 == dk)
                    {
                        sc = SoundChannel.Sub1;
                    }
                    else if (DataAdditionKind.Sub2 == dk)
                    {
                        sc = SoundChannel.Sub2;
                    }
                    else if (DataAdditionKind.Sub3 == dk)
                    {
                        sc = SoundChannel.Sub3;
                    }

                    // In this walk a group is chosen by isOct[index] alone, and the same
                    // OctaveIndex match as the header walk picks its items.
                    if (isOct[index])
                    {
                        for (int dataIndex = 0; dataIndex < _AS60ConversionProjectItem.Report.ReportDisplay.Count; dataIndex++)
                        {
                            if (( _AS60ConversionProjectItem.Report.ReportDisplay[dataIndex].DataValid) &&
                                ( _AS60ConversionProjectItem.Report.ReportDisplay[dataIndex].OctaveIndex == dk ))
                            {
                                Application.DoEvents();
                                // GetCalcItems receives both the item's DataIndex and the group's
                                // data kind, so the same item can hold different values in
                                // different groups.
                                dataGridViewCalcValue[columnId, rowIndex].Value = StringAdapter.MeasDataToString(_StatisticsValueList[rowIndex].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[dataIndex].DataIndex, dk));
                                columnId = (columnId + 1);
                            }
                        }
                        // The over and under flags are read per sound channel through
                        // OverSoundCalcData and UnderSoundCalcData.
                        dataGridViewCalcValue[columnId, rowIndex].Value = StringAdapter.BoolToString(_StatisticsValueList[rowIndex].OverSoundCalcData(sc));
                        columnId = (columnId + 1);
                        dataGridViewCalcValue[columnId, rowIndex].Value = StringAdapter.BoolToString(_StatisticsValueList[rowIndex].UnderSoundCalcData(sc));
                        columnId = (columnId + 1);
                    }
                }
                // The row ends with the InvalidData flag in the column after the last group.
                dataGridViewCalcValue[columnId, rowIndex].Value = StringAdapter.BoolToString(_StatisticsValueList[rowIndex].InvalidData);
            }
            // The first row is selected by index, so this step needs at least one statistics row.
            this.dataGridViewCalcValue.Select();
            this.dataGridViewCalcValue.Rows[0].Selected = true;
            this.labelCalcNoData.Visible = false;
            dataGridViewCalcValue.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

    }
}
