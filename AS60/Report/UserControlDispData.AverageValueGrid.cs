/*
 * Fills the per-hour average grid, dataGridViewAveragePerHour, from the rows in
 * _StatisticsAverageList, with a column layout chosen by the machine type recorded in the
 * project's InformationData. There are four layouts: the VM55/VX55RT/VM57/VX57RT vibration family,
 * other vibration machines on X/Y/Z, NL43-series and NX43RT63RT sound machines split into Main and
 * Sub1–Sub3 groups, and plain sound. Each builder makes two passes. It counts the ReportDisplay
 * entries marked DataValid, sizes the grid and writes the headers. It then writes each row's cells
 * by walking the channels and entries in the same order, so the running column index lands under
 * the matching header. UpdateBaseTimeGrid picks its builder by the same machine rules.
 */
using System.Windows.Forms;
using System.Data;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Report
{
    public partial class UserControlDispData : UserControl
    {
        /// <summary>
        /// 平均値
        /// </summary>
        private void UpdateAverageValueGrid()
        {

            // VM-55、VX-55RTはMachineDisplayType.Vibrationにセットされるので、
            // ここで判定をする。
            if (this._AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
            {
                // Only these four vibration models take the six-slot layout. Every other
                // vibration-display machine goes to the X/Y/Z layout.
                if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT
                    )
                {
                    this.UpdateAverageValueGridVM55_57();
                }
                else
                {
                    this.UpdateAverageValueGridVibration();
                }
            }
            else
            {
                // Among non-vibration displays, NL43-series and NX43RT63RT machines get one column
                // group per Main/Sub channel. Every other sound machine gets a single block with
                // one over/under pair.
                if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName)
                    || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName)
                    )
                {
                    this.UpdateAverageValueGridNL43();
                }
                else
                {
                    this.UpdateAverageValueGridSound();
                }
            }

            return;
        }

        /// <summary>
        /// Builds the grid by walking six slots through CheckIndexChFreqVM55. Each slot it accepts
        /// contributes one data column per DataValid entry. Odd-numbered slots also add an
        /// over/under pair for their channel. The final column is the invalid-range flag.
        /// </summary>
        private void UpdateAverageValueGridVM55_57()
        {
            int iCnt = 0;
            int DataIndex;
            int i;
            VibrationChannel ch;
            DataAdditionKind k;
            int iCol, iChDefinedCnt;
            int nCh;

            // Only entries with DataValid true produce columns. This count is multiplied below,
            // and the header and data loops skip the same entries.
            for (i = 0; i <= this._AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; i++)
            {
                if (this._AS60ConversionProjectItem.Report.ReportDisplay[i].DataValid == true)
                {
                    iCnt += 1;
                }
            }

            iChDefinedCnt = this.GetChannelCount();
            // The width formula multiplies by channel count and by 2, so every channel has room
            // for two slots of data columns. The 2 * iChDefinedCnt term holds one over/under pair
            // per channel. With 3 valid entries and 2 channels, iCnt = 3 * 2 * 2 = 12 and
            // ColumnCount = 1 + 12 + 4 + 1 = 18.
            iCnt = iCnt * iChDefinedCnt * 2;

            // グリッド列数をセット
            this.dataGridViewAveragePerHour.ColumnCount = (1 + iCnt + (2 * iChDefinedCnt) + 1);

            // 行数はデータ数
            this.dataGridViewAveragePerHour.RowCount = this._StatisticsAverageList.Count;

            // 列幅
            this.dataGridViewAveragePerHour.Columns[0].Width = 120;
            this.dataGridViewAveragePerHour.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // ヘッダ["日時"];
            this.dataGridViewAveragePerHour.Columns[0].HeaderCell.Value = Report.Properties.Resources.HeaderStartDateTime;
            // Column 0 holds the start date-time, so channel columns start at index 1.
            iCol = 1;
            for (nCh = 0; nCh < 6; nCh++)
            {
                // SoundRange is passed as an out argument, so CheckIndexChFreqVM55 always replaces
                // the "Lv" starting value.
                string SoundRange = "Lv";
                // A false result skips the slot completely. The data loop below makes the same
                // call and skips the same slots, which keeps each value under its header.
                bool bValid = this.CheckIndexChFreqVM55(nCh, out ch, out SoundRange);
                if (bValid == true)
                {

                    // The kind depends on both the slot's channel and its range. The same kind
                    // labels the header and selects the value in GetCalcItems.
                    k = Common.ChannelToDataAdditionKind(ch, SoundRange);


                    for (i = 0; i <= this._AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; i++)
                    {
                        if (this._AS60ConversionProjectItem.Report.ReportDisplay[i].DataValid == true)
                        {
                            // 列幅
                            this.dataGridViewAveragePerHour.Columns[iCol].Width = 120;
                            this.dataGridViewAveragePerHour.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            // The header text comes from the entry's DataIndex combined with the
                            // slot's kind. The data pass reads the value with the same pair.
                            this.dataGridViewAveragePerHour.Columns[iCol].HeaderCell.Value = StringAdapter.VibrationToStr(this._AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex, k); ;
                            iCol += 1;
                        }
                    }

                    // Only slots 1, 3 and 5 add over/under columns, labelled with the channel the
                    // check returned for that odd slot. A rejected odd slot adds no pair.
                    if (nCh % 2 == 1)
                    {
                        // 列幅
                        this.dataGridViewAveragePerHour.Columns[iCol].Width = 80;
                        // 上限〜
                        this.dataGridViewAveragePerHour.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        this.dataGridViewAveragePerHour.Columns[iCol].HeaderCell.Value = ch.ToString() + " " + Report.Properties.Resources.HeaderOver;
                        iCol += 1;

                        // 列幅
                        this.dataGridViewAveragePerHour.Columns[iCol].Width = 80;
                        // 下限〜
                        this.dataGridViewAveragePerHour.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        this.dataGridViewAveragePerHour.Columns[iCol].HeaderCell.Value = ch.ToString() + " " + Report.Properties.Resources.HeaderUnder;
                        iCol += 1;
                    }
                }
            }

            // 列幅
            this.dataGridViewAveragePerHour.Columns[iCol].Width = 120;
            // 無効範囲
            this.dataGridViewAveragePerHour.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // iCol now points one past the last channel column. The invalid-range flag takes that
            // position.
            this.dataGridViewAveragePerHour.Columns[iCol].HeaderCell.Value = Report.Properties.Resources.HeaderInvalidRange;

            // ヘッダセル中央
            for (i = 0; i <= this.dataGridViewAveragePerHour.ColumnCount - 1; i++)
            {
                // Header text is centred, and clicking a header does not sort the rows. The rows
                // therefore stay in _StatisticsAverageList order.
                this.dataGridViewAveragePerHour.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dataGridViewAveragePerHour.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }


            // データ
            for (i = 0; i <= this._StatisticsAverageList.Count - 1; i++)
            {
                // Processes pending window messages between rows so the window can repaint while a
                // long list is filled. Other event handlers can run at this point too.
                Application.DoEvents();

                // 時間
                this.dataGridViewAveragePerHour[0, i].Value = StringAdapter.DateTimeToString(this._StatisticsAverageList[i].EventDateTime, true);

                // Resets to the first channel column for each row. From here the loops must
                // advance iCol exactly as the header pass did.
                iCol = 1;

                // Repeats the header pass's slot walk. A slot, entry or flag column added or
                // removed in one loop must be changed in the other as well, or values shift under
                // the wrong headers.
                for (nCh = 0; nCh < 6; nCh++)
                {
                    string SoundRange = "Lv";
                    bool bValid = this.CheckIndexChFreqVM55(nCh, out ch, out SoundRange);
                    if (bValid == true)
                    {

                        k = Common.ChannelToDataAdditionKind(ch, SoundRange);


                        for (DataIndex = 0; DataIndex <= this._AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; DataIndex++)
                        {
                            if (this._AS60ConversionProjectItem.Report.ReportDisplay[DataIndex].DataValid == true)
                            {
                                // Runs once per written cell, so the UI also stays responsive on
                                // rows with many columns.
                                Application.DoEvents();
                                // データ
                                this.dataGridViewAveragePerHour[iCol, i].Value = StringAdapter.MeasDataToString(this._StatisticsAverageList[i].GetCalcItems(this._AS60ConversionProjectItem.Report.ReportDisplay[DataIndex].DataIndex, k));
                                iCol += 1;
                            }
                        }

                        // Follows the header pass's odd-slot rule. The over/under flags are asked
                        // for with the channel returned for this slot and formatted by
                        // BoolToString.
                        if (nCh % 2 == 1)
                        {
                            // 上限超過
                            this.dataGridViewAveragePerHour[iCol, i].Value = StringAdapter.BoolToString(this._StatisticsAverageList[i].OverVibrationCalcData(ch));
                            iCol += 1;

                            // 下限未満
                            this.dataGridViewAveragePerHour[iCol, i].Value = StringAdapter.BoolToString(this._StatisticsAverageList[i].UnderVibrationCalcData(ch));
                            iCol += 1;
                        }
                    }
                }

                // 無効範囲
                this.dataGridViewAveragePerHour[iCol, i].Value = StringAdapter.BoolToString(this._StatisticsAverageList[i].InvalidData);
            }

            // Gives the grid focus so the selection set on the next line is shown.
            this.dataGridViewAveragePerHour.Select();

            // Needs at least one row. With an empty _StatisticsAverageList, RowCount is 0 and
            // Rows[0] throws.
            this.dataGridViewAveragePerHour.Rows[0].Selected = true;
            //グリッドサイズ変更
            this.dataGridViewAveragePerHour.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// Builds the layout for vibration machines outside the VM55/57 family. It walks X, Y and Z
        /// in that order. Each channel that is both selected in _VibrationChannel and valid in
        /// InformationData gets one data column per DataValid entry plus its own over/under pair.
        /// The invalid-range column comes last.
        /// </summary>
        private void UpdateAverageValueGridVibration()
        {
            int iCnt = 0;
            int DataIndex;
            int i;
            VibrationChannel ch;
            DataAdditionKind k;
            int iCol, iChDefinedCnt;

            for (i = 0; i <= this._AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; i++)
            {
                if (this._AS60ConversionProjectItem.Report.ReportDisplay[i].DataValid == true)
                {
                    iCnt += 1;
                }
            }

            iChDefinedCnt = this.GetChannelCount();
            // Each channel takes one column per valid entry here, unlike the two-slot VM55/57
            // layout. With 2 valid entries and 3 channels, ColumnCount = 1 + 6 + 6 + 1 = 14.
            iCnt = iCnt * (iChDefinedCnt);

            // グリッド列数をセット
            this.dataGridViewAveragePerHour.ColumnCount = (1 + iCnt + (2 * iChDefinedCnt) + 1); ;

            // 行数はデータ数
            this.dataGridViewAveragePerHour.RowCount = this._StatisticsAverageList.Count;

            // 列幅
            this.dataGridViewAveragePerHour.Columns[0].Width = 120;
            this.dataGridViewAveragePerHour.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // ヘッダ["日時"];
            this.dataGridViewAveragePerHour.Columns[0].HeaderCell.Value = Report.Properties.Resources.HeaderStartDateTime;
            iCol = 1;
            // The loop index is fixed to an axis: 0 is X, 1 is Y and 2 is Z. An axis whose bit is
            // clear in _VibrationChannel is skipped before any columns are made.
            for (int nCh = 0; nCh < 3; nCh++)
            {
                if (nCh == 0)
                {
                    if ((this._VibrationChannel & VibrationChannel.X) != VibrationChannel.X)
                    {
                        continue;
                    }
                    ch = VibrationChannel.X;
                }
                else if (nCh == 1)
                {
                    if ((this._VibrationChannel & VibrationChannel.Y) != VibrationChannel.Y)
                    {
                        continue;
                    }
                    ch = VibrationChannel.Y;
                }
                else
                {
                    if ((this._VibrationChannel & VibrationChannel.Z) != VibrationChannel.Z)
                    {
                        continue;
                    }
                    ch = VibrationChannel.Z;
                }

                // The kind here depends on the channel and on the machine's AttributeFreq, not on
                // a per-slot range.
                k = Common.ChannelToDataAdditionKind(ch, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq);


                // A channel selected in _VibrationChannel but not valid for the data gets no
                // columns. The data pass makes the same check, so no cells are written for it
                // either.
                if (this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(ch) == true)
                {

                    for (i = 0; i <= this._AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; i++)
                    {
                        if (this._AS60ConversionProjectItem.Report.ReportDisplay[i].DataValid == true)
                        {
                            // 列幅
                            this.dataGridViewAveragePerHour.Columns[iCol].Width = 120;
                            this.dataGridViewAveragePerHour.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            this.dataGridViewAveragePerHour.Columns[iCol].HeaderCell.Value = StringAdapter.VibrationToStr(this._AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex, k);
                            iCol += 1;
                        }
                    }

                    // 列幅
                    this.dataGridViewAveragePerHour.Columns[iCol].Width = 80;
                    // 上限〜
                    this.dataGridViewAveragePerHour.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    // Each over/under header is prefixed with the channel name, for example "X "
                    // followed by the resource text.
                    this.dataGridViewAveragePerHour.Columns[iCol].HeaderCell.Value = ch.ToString() + " " + Report.Properties.Resources.HeaderOver;
                    iCol += 1;

                    // 列幅
                    this.dataGridViewAveragePerHour.Columns[iCol].Width = 80;
                    // 下限〜
                    this.dataGridViewAveragePerHour.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    this.dataGridViewAveragePerHour.Columns[iCol].HeaderCell.Value = ch.ToString() + " " + Report.Properties.Resources.HeaderUnder;
                    iCol += 1;
                }
            }

            // 列幅
            this.dataGridViewAveragePerHour.Columns[iCol].Width = 120;
            // 無効範囲
            this.dataGridViewAveragePerHour.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewAveragePerHour.Columns[iCol].HeaderCell.Value = Report.Properties.Resources.HeaderInvalidRange;

            // ヘッダセル中央
            for (i = 0; i <= this.dataGridViewAveragePerHour.ColumnCount - 1; i++)
            {
                this.dataGridViewAveragePerHour.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dataGridViewAveragePerHour.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }


            // データ
            for (i = 0; i <= this._StatisticsAverageList.Count - 1; i++)
            {
                Application.DoEvents();

                // 時間
                this.dataGridViewAveragePerHour[0, i].Value = StringAdapter.DateTimeToString(this._StatisticsAverageList[i].EventDateTime, true);


                // Starts each row at column 1. The axis walk below must match the header pass
                // channel for channel.
                iCol = 1;
                for (int nCh = 0; nCh < 3; nCh++)
                {
                    if (nCh == 0)
                    {
                        if ((this._VibrationChannel & VibrationChannel.X) != VibrationChannel.X)
                        {
                            continue;
                        }
                        ch = VibrationChannel.X;
                    }
                    else if (nCh == 1)
                    {
                        if ((this._VibrationChannel & VibrationChannel.Y) != VibrationChannel.Y)
                        {
                            continue;
                        }
                        ch = VibrationChannel.Y;
                    }
                    else
                    {
                        if ((this._VibrationChannel & VibrationChannel.Z) != VibrationChannel.Z)
                        {
                            continue;
                        }
                        ch = VibrationChannel.Z;
                    }

                    k = Common.ChannelToDataAdditionKind(ch, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq);

                    // This validity check must stay in step with the header pass. Otherwise iCol
                    // would move past columns that have no headers, or write past the last column.
                    if (this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(ch) == true)
                    {
                        for (DataIndex = 0; DataIndex <= this._AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; DataIndex++)
                        {
                            if (this._AS60ConversionProjectItem.Report.ReportDisplay[DataIndex].DataValid == true)
                            {
                                Application.DoEvents();
                                // データ
                                this.dataGridViewAveragePerHour[iCol, i].Value = StringAdapter.MeasDataToString(this._StatisticsAverageList[i].GetCalcItems(this._AS60ConversionProjectItem.Report.ReportDisplay[DataIndex].DataIndex, k));
                                iCol += 1;
                            }
                        }
                        // 上限超過
                        this.dataGridViewAveragePerHour[iCol, i].Value = StringAdapter.BoolToString(this._StatisticsAverageList[i].OverVibrationCalcData(ch));
                        iCol += 1;

                        // 下限未満
                        this.dataGridViewAveragePerHour[iCol, i].Value = StringAdapter.BoolToString(this._StatisticsAverageList[i].UnderVibrationCalcData(ch));
                        iCol += 1;
                    }
                }

                // 無効範囲
                this.dataGridViewAveragePerHour[iCol, i].Value = StringAdapter.BoolToString(this._StatisticsAverageList[i].InvalidData);
            }

            this.dataGridViewAveragePerHour.Select();

            this.dataGridViewAveragePerHour.Rows[0].Selected = true;
            //グリッドサイズ変更
            this.dataGridViewAveragePerHour.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// Builds the plain sound layout. The columns are the date-time, one column per DataValid
        /// entry, then one shared over-limit, under-limit and invalid-range column. With 4 valid
        /// entries, ColumnCount is 8: data in 1–4, over in 5, under in 6 and invalid in 7.
        /// </summary>
        private void UpdateAverageValueGridSound()
        {
            int iCnt = 0;
            int DataIndex;
            int i;

            for (i = 0; i <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; i++)
            {
                if (this._AS60ConversionProjectItem.Report.ReportDisplay[i].DataValid == true)
                {
                    iCnt += 1;
                }
            }

            // グリッド列数をセット
            this.dataGridViewAveragePerHour.ColumnCount = (1 + iCnt + 3);

            // 行数はデータ数
            this.dataGridViewAveragePerHour.RowCount = this._StatisticsAverageList.Count;

            // 列幅
            this.dataGridViewAveragePerHour.Columns[0].Width = 120;
            this.dataGridViewAveragePerHour.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // ヘッダ["日時"];
            this.dataGridViewAveragePerHour.Columns[0].HeaderCell.Value = Report.Properties.Resources.HeaderStartDateTime;
            // Header i+1 comes from ReportDisplay[i] by position, that is, from the first iCnt
            // entries in the list. The data loop reads the same positions, so header and value
            // stay paired.
            for (i = 0; i <= iCnt - 1; i++)
            {
                // 列幅
                this.dataGridViewAveragePerHour.Columns[i + 1].Width = 120;
                this.dataGridViewAveragePerHour.Columns[i + 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.dataGridViewAveragePerHour.Columns[i + 1].HeaderCell.Value = StringAdapter.DataKindToStrDisp(this._AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex, false);
            }

            // 列幅
            this.dataGridViewAveragePerHour.Columns[iCnt + 1].Width = 80;
            // 上限超過
            this.dataGridViewAveragePerHour.Columns[iCnt + 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The single over/under pair has no channel prefix, since this layout has no separate
            // channels.
            this.dataGridViewAveragePerHour.Columns[iCnt + 1].HeaderCell.Value = Report.Properties.Resources.HeaderOver;

            // 列幅
            this.dataGridViewAveragePerHour.Columns[iCnt + 2].Width = 80;
            // 下限未満
            this.dataGridViewAveragePerHour.Columns[iCnt + 2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewAveragePerHour.Columns[iCnt + 2].HeaderCell.Value = Report.Properties.Resources.HeaderUnder;

            // 列幅
            this.dataGridViewAveragePerHour.Columns[iCnt + 3].Width = 120;
            // 無効範囲
            this.dataGridViewAveragePerHour.Columns[iCnt + 3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The last three columns always sit at iCnt + 1, iCnt + 2 and iCnt + 3, whatever the
            // machine.
            this.dataGridViewAveragePerHour.Columns[iCnt + 3].HeaderCell.Value = Report.Properties.Resources.HeaderInvalidRange;

            // ヘッダセル中央
            for (i = 0; i <= this.dataGridViewAveragePerHour.ColumnCount - 1; i++)
            {
                this.dataGridViewAveragePerHour.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dataGridViewAveragePerHour.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }


            // データ
            for (i = 0; i <= this._StatisticsAverageList.Count - 1; i++)
            {
                Application.DoEvents();

                // 時間
                this.dataGridViewAveragePerHour[0, i].Value = StringAdapter.DateTimeToString(this._StatisticsAverageList[i].EventDateTime, true);

                // Cells are written straight to DataIndex + 1, with no running column index.
                // GetCalcItems is called here without a kind argument.
                for (DataIndex = 0; DataIndex <= iCnt - 1; DataIndex++)
                {
                    Application.DoEvents();
                    // データ
                    this.dataGridViewAveragePerHour[DataIndex + 1, i].Value = StringAdapter.MeasDataToString(this._StatisticsAverageList[i].GetCalcItems(this._AS60ConversionProjectItem.Report.ReportDisplay[DataIndex].DataIndex));
                }

                // 上限超過
                this.dataGridViewAveragePerHour[iCnt + 1, i].Value = StringAdapter.BoolToString(this._StatisticsAverageList[i].OverCalcData);

                // 下限未満
                this.dataGridViewAveragePerHour[iCnt + 2, i].Value = StringAdapter.BoolToString(this._StatisticsAverageList[i].UnderCalcData);

                // 無効範囲
                this.dataGridViewAveragePerHour[iCnt + 3, i].Value = StringAdapter.BoolToString(this._StatisticsAverageList[i].InvalidData);
            }

            this.dataGridViewAveragePerHour.Select();

            this.dataGridViewAveragePerHour.Rows[0].Selected = true;
            //グリッドサイズ変更
            this.dataGridViewAveragePerHour.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// Builds the NL43/NX43RT63RT layout in four groups: Main, Sub1, Sub2 and Sub3. Each group
        /// that has at least one DataValid entry with its OctaveIndex gets those entries' columns,
        /// prefixed by a group header, then an over/under pair. The invalid-range flag closes the
        /// row.
        /// </summary>
        private void UpdateAverageValueGridNL43()
        {
            DataAdditionKind k;
            int iCnt = 0;
            string strHeader;
            int i;

            int n, iCol;
            int DataIndex;
            // Indexes 0 to 3 stand for Main, Sub1, Sub2 and Sub3. A flag is set once any valid
            // entry belongs to that group.
            bool[] bSubChAvailable = new bool[4];
            SoundChannel ch;

            for (i = 0; i < this._AS60ConversionProjectItem.Report.ReportDisplay.Count; i++)
            {
                if (this._AS60ConversionProjectItem.Report.ReportDisplay[i].DataValid == true)
                {
                    iCnt += 1;

                    // A valid entry is counted in iCnt before its group is checked. An OctaveIndex
                    // outside the four kinds raises the column count without setting any flag.
                    if (this._AS60ConversionProjectItem.Report.ReportDisplay[i].OctaveIndex == DataAdditionKind.Main)
                    {
                        bSubChAvailable[0] = true;
                    }
                    else if (this._AS60ConversionProjectItem.Report.ReportDisplay[i].OctaveIndex == DataAdditionKind.Sub1)
                    {
                        bSubChAvailable[1] = true;
                    }
                    else if (this._AS60ConversionProjectItem.Report.ReportDisplay[i].OctaveIndex == DataAdditionKind.Sub2)
                    {
                        bSubChAvailable[2] = true;
                    }
                    else if (this._AS60ConversionProjectItem.Report.ReportDisplay[i].OctaveIndex == DataAdditionKind.Sub3)
                    {
                        bSubChAvailable[3] = true;
                    }
                }
            }
            // Over/under pairs are sized from GetSoundChannelCount, not from the number of flagged
            // groups. Example: 5 valid entries and 2 sound channels give ColumnCount = 1 + 5 + 4 +
            // 1 = 11.
            int SubCnt = GetSoundChannelCount();

            // グリッド列数をセット
            this.dataGridViewAveragePerHour.ColumnCount = 1 + iCnt + 2 * SubCnt + 1;

            // 行数はデータ数
            this.dataGridViewAveragePerHour.RowCount = this._StatisticsAverageList.Count;

            // 列幅
            this.dataGridViewAveragePerHour.Columns[0].Width = 120;
            this.dataGridViewAveragePerHour.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // ヘッダ["日時"];
            this.dataGridViewAveragePerHour.Columns[0].HeaderCell.Value = Report.Properties.Resources.HeaderStartDateTime;

            iCol = 1;
            // Groups are visited in order 0 to 3. GetDataAdditionKindOfIndex(n) gives the kind
            // that an entry's OctaveIndex must equal to belong to group n.
            for (n = 0; n < 4; n++)
            {
                // The group prefix is computed from _SoundChannel even for groups that are
                // skipped. It heads the data columns and the over/under headers alike.
                strHeader = StringAdapter.GetColumnItemHeadOfIndex(n, _SoundChannel);

                if (bSubChAvailable[n] == true)
                {
                    for (i = 0; i < this._AS60ConversionProjectItem.Report.ReportDisplay.Count; i++)
                    {
                        // An entry joins this group only if it is valid and its OctaveIndex equals
                        // the group's kind. The data pass uses the same test.
                        if ((this._AS60ConversionProjectItem.Report.ReportDisplay[i].OctaveIndex == GetDataAdditionKindOfIndex(n))
                            && (this._AS60ConversionProjectItem.Report.ReportDisplay[i].DataValid == true))
                        {
                            // 列幅
                            this.dataGridViewAveragePerHour.Columns[iCol].Width = 120;
                            this.dataGridViewAveragePerHour.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            this.dataGridViewAveragePerHour.Columns[iCol].HeaderCell.Value =
                                strHeader + StringAdapter.DataKindToStrDisp(this._AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex, false);
                            iCol++;
                        }
                    }

                    // 列幅
                    this.dataGridViewAveragePerHour.Columns[iCol].Width = 80;
                    // 上限超過
                    this.dataGridViewAveragePerHour.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    // The over/under pair follows the group's data columns directly, with the
                    // group prefix in front of the resource text.
                    this.dataGridViewAveragePerHour.Columns[iCol].HeaderCell.Value = strHeader + Report.Properties.Resources.HeaderOver;
                    iCol++;

                    // 列幅
                    this.dataGridViewAveragePerHour.Columns[iCol].Width = 80;
                    // 下限未満
                    this.dataGridViewAveragePerHour.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    this.dataGridViewAveragePerHour.Columns[iCol].HeaderCell.Value = strHeader + Report.Properties.Resources.HeaderUnder;
                    iCol++;

                }
            }

            // 列幅
            this.dataGridViewAveragePerHour.Columns[iCol].Width = 120;
            // 無効範囲
            this.dataGridViewAveragePerHour.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewAveragePerHour.Columns[iCol].HeaderCell.Value = Report.Properties.Resources.HeaderInvalidRange;

            // ヘッダセル中央
            for (i = 0; i < this.dataGridViewAveragePerHour.ColumnCount; i++)
            {
                this.dataGridViewAveragePerHour.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dataGridViewAveragePerHour.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            for (i = 0; i < this._StatisticsAverageList.Count; i++)
            {
                Application.DoEvents();

                //時刻
                iCol = 0;
                this.dataGridViewAveragePerHour[iCol, i].Value = StringAdapter.DateTimeToString(this._StatisticsAverageList[i].EventDateTime, true);

                iCol++;
                for (n = 0; n < 4; n++)
                {
                    // Turns the group's kind into the SoundChannel that OverSoundCalcData and
                    // UnderSoundCalcData expect. A kind matching none of the four leaves ch as
                    // SoundChannel.Non.
                    k = GetDataAdditionKindOfIndex(n);
                    ch = SoundChannel.Non;
                    if (DataAdditionKind.Main == k)
                    {
                        ch = SoundChannel.Main;
                    }
                    else if (DataAdditionKind.Sub1 == k)
                    {
                        ch = SoundChannel.Sub1;
                    }
                    else if (DataAdditionKind.Sub2 == k)
                    {
                        ch = SoundChannel.Sub2;
                    }
                    else if (DataAdditionKind.Sub3 == k)
                    {
                        ch = SoundChannel.Sub3;
                    }

                    // Groups are skipped on the same flags as in the header pass, so data, over
                    // and under cells line up with their headers.
                    if (bSubChAvailable[n] == true)
                    {
                        // データ
                        for (DataIndex = 0; DataIndex < this._AS60ConversionProjectItem.Report.ReportDisplay.Count; DataIndex++)
                        {
                            if ((this._AS60ConversionProjectItem.Report.ReportDisplay[DataIndex].DataValid == true)
                                && (this._AS60ConversionProjectItem.Report.ReportDisplay[DataIndex].OctaveIndex == k))
                            {
                                Application.DoEvents();
                                // データ
                                this.dataGridViewAveragePerHour[iCol, i].Value =
                                    StringAdapter.MeasDataToString(this._StatisticsAverageList[i].GetCalcItems(this._AS60ConversionProjectItem.Report.ReportDisplay[DataIndex].DataIndex, k));
                                iCol++;
                            }
                        }

                        // 上限超過
                        this.dataGridViewAveragePerHour[iCol, i].Value = StringAdapter.BoolToString(this._StatisticsAverageList[i].OverSoundCalcData(ch));
                        iCol++;

                        // 下限未満
                        this.dataGridViewAveragePerHour[iCol, i].Value = StringAdapter.BoolToString(this._StatisticsAverageList[i].UnderSoundCalcData(ch));
                        iCol++;
                    }
                }

                // 無効範囲
                this.dataGridViewAveragePerHour[iCol, i].Value = StringAdapter.BoolToString(this._StatisticsAverageList[i].InvalidData);
            }

            // スクロールバーを表示させるため
            // 行選択で選択行を表示させるため
            this.dataGridViewAveragePerHour.Select();

            // 最初の行を選択状態に
            this.dataGridViewAveragePerHour.Rows[0].Selected = true;
            //グリッドサイズ変更
            this.dataGridViewAveragePerHour.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// Chooses a base-time grid builder by the same machine rules as the average grid and
        /// passes LdnDisplay through unchanged.
        /// </summary>
        private void UpdateBaseTimeGrid(bool LdnDisplay)
        {
            // VM-55、VX-55RTはMachineDisplayType.Vibrationにセットされるので、
            // ここで判定をする。
            if (this._AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
            {
                // The same four vibration models go to the VM55/57 base-time builder. Other
                // vibration machines use the vibration builder.
                if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT
                    )
                {
                    this.UpdateBaseTimeGridVM55_57(LdnDisplay);
                }
                else
                {
                    this.UpdateBaseTimeGridVibration(LdnDisplay);
                }
            }
            else
            {
                // NL43-series and NX43RT63RT machines use the NL43 base-time builder, and all
                // other sound machines use the sound builder.
                if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName)
                    || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName)
                    )
                {
                    this.UpdateBaseTimeGridNL43(LdnDisplay);
                }
                else
                {
                    this.UpdateBaseTimeGridSound(LdnDisplay);
                }
            }

            return;
        }
    }
}
