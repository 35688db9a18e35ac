/*
 * Rebuilds the base-time-zone grid with one row per entry of _TimeZoneData. Column 0 holds the
 * time range. Each of six index positions accepted by CheckIndexChFreqVM55 adds a block of the
 * report's valid display items, and odd positions add an over/under pair after that block. An
 * invalid-time column follows, and when LdnDisplay is set there are Lden columns per selected
 * channel and Lv/Lva flag. Columns are added first, then ColumnCount fixes the final number from a
 * formula based on GetChannelCount, and headers and cells are filled by walking the same six
 * positions with running column counters. The count formula, the header pass and the data pass
 * must agree on this layout, and the Lden part continues from the column where the invalid-time
 * flag was placed.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Report
{
    public partial class UserControlDispData : UserControl
    {
        #region UpdateBaseTimeGridVM55_57()

        // ***---------------------------------------------------------------***
        private void UpdateBaseTimeGridVM55_57(bool LdnDisplay)
        {
            // ***---------------------------------------------------------------***

            #region コード
            int nCol = 0;
            // nItem1 always walks the six index positions. nItem2 and nItem3 change roles between
            // sections: display-item index, then column counter or row index, so check which
            // section a use belongs to before changing it.
            int nItem1, nItem2, nItem3;
            int nDisp;
            DataAdditionKind ApplyWith;
            VibrationChannel Channel;
            int nCh;

            // Counts only ReportDisplay entries whose DataValid is set, and the grid size is
            // derived from this count. It is later multiplied by the channel count and by 2.
            // Example: 3 valid entries out of 5 on 2 channels gives 3 * 2 * 2 = 12 data columns.
            for (int i = 0; i <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; i++)
            {
                if (_AS60ConversionProjectItem.Report.ReportDisplay[i].DataValid)
                {
                    nCol++;
                }
            }

            //チャネル数 (2〜3ch)
            nCh = GetChannelCount();

            //データ列
            nCol = nCol * nCh * 2;

            //Column 数を更新
            dataGridViewBaseTimeZone.Columns.Clear();

            //時間帯表示列
            DataGridViewTextBoxColumn dgvcTextBox = new DataGridViewTextBoxColumn();
            // Column 0 carries the time-range text of each row. Its width, alignment and header
            // are set again after ColumnCount is applied.
            dgvcTextBox.HeaderText = Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneLong;
            dgvcTextBox.Width = 120;
            dgvcTextBox.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvcTextBox.ReadOnly = true;
            dgvcTextBox.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dataGridViewBaseTimeZone.Columns.Add(dgvcTextBox);


            //基準時間帯全体の列を追加
            for (nItem1 = 0; nItem1 < 6; nItem1++)
            {

                string strIndexLdenLavMax = "Lv";

                // The call reports whether position nItem1 takes part and returns its channel and
                // measure string through out parameters. A position that fails adds no columns at
                // all.
                if (CheckIndexChFreqVM55(nItem1, out Channel, out strIndexLdenLavMax))
                {
                    ApplyWith = Common.ChannelToDataAdditionKind(Channel, strIndexLdenLavMax);

                    //振動レベルヘッダ部
                    for (nItem2 = 0; nItem2 < _AS60ConversionProjectItem.Report.ReportDisplay.Count; nItem2++)
                    {
                        // Adds one read-only column per ReportDisplay entry for this position. The
                        // header text given here is replaced in the header pass below, and the
                        // final number of columns is decided by the ColumnCount assignment.
                        dgvcTextBox = new DataGridViewTextBoxColumn();
                        dgvcTextBox.Width = 120;
                        dgvcTextBox.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgvcTextBox.SortMode = DataGridViewColumnSortMode.NotSortable;

                        DataKind DataIndex = _AS60ConversionProjectItem.Report.ReportDisplay[nItem2].DataIndex;

                        switch (DataIndex)
                        {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                dgvcTextBox.HeaderText = "*" + StringAdapter.DataKindToStrDisp(DataIndex, false);
                                break;

                            default:
                                dgvcTextBox.HeaderText = "*" + StringAdapter.DataKindToStrDisp(DataIndex, false);
                                break;
                        }

                        dgvcTextBox.ReadOnly = true;
                        dataGridViewBaseTimeZone.Columns.Add(dgvcTextBox);
                    }

                    //振動レベルの超過・下回り時間ヘッダ部
                    if (nItem1 % 2 == 1)
                    {
                        // After each odd position, two narrower columns (80 wide) are reserved for
                        // the over and under flags of that position's channel. Their headers are
                        // written in the header pass.
                        dgvcTextBox = new DataGridViewTextBoxColumn();
                        dgvcTextBox.Width = 80;
                        dgvcTextBox.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgvcTextBox.SortMode = DataGridViewColumnSortMode.NotSortable;
                        dgvcTextBox.ReadOnly = true;
                        dataGridViewBaseTimeZone.Columns.Add(dgvcTextBox);

                        dgvcTextBox = new DataGridViewTextBoxColumn();
                        dgvcTextBox.Width = 80;
                        dgvcTextBox.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgvcTextBox.SortMode = DataGridViewColumnSortMode.NotSortable;
                        dgvcTextBox.ReadOnly = true;

                        dataGridViewBaseTimeZone.Columns.Add(dgvcTextBox);
                    }
                }
            }

            //無効時間ヘッダ部
            dgvcTextBox = new DataGridViewTextBoxColumn();
            // A single column for the invalid-time flag follows all position blocks. The header
            // pass and the data pass both expect it right after the last block.
            dgvcTextBox.Width = 120;
            dgvcTextBox.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvcTextBox.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvcTextBox.ReadOnly = true;
            dataGridViewBaseTimeZone.Columns.Add(dgvcTextBox);


            #region LDen/LDayの列を追加
            // Only one Lden column is added here. The remaining Lden columns come from the
            // ColumnCount assignment below.
            if (LdnDisplay)
            {
                dgvcTextBox = new DataGridViewTextBoxColumn();
                dgvcTextBox.Width = 120;
                dgvcTextBox.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvcTextBox.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvcTextBox.HeaderText = "";
                dataGridViewBaseTimeZone.Columns.Add(dgvcTextBox);
            }
            #endregion

            #region 行数・列数を設定
            if (LdnDisplay)
            {
                // Setting ColumnCount adds or removes trailing columns so the grid ends up with
                // exactly this many. The formula allows the data columns, two over/under columns
                // per channel, two Lden columns per channel and the invalid column. Example: 12
                // data columns on 2 channels give 1 + 12 + 4 + 4 + 1 = 22. With Lden there is one
                // row more than there are time-zone entries.
                dataGridViewBaseTimeZone.ColumnCount = 1 + nCol + 2 * nCh + nCh * 2 + 1;
                dataGridViewBaseTimeZone.RowCount = _TimeZoneData.Count + 1;
            }
            else
            {
                // Without Lden, the row count equals the number of time-zone entries, and the
                // column count drops the 2 * nCh Lden columns. Example: 1 + 12 + 4 + 1 = 18.
                dataGridViewBaseTimeZone.RowCount = _TimeZoneData.Count;
                dataGridViewBaseTimeZone.ColumnCount = 1 + nCol + 2 * nCh + 1;
            }
            #endregion

            //時間帯区分データ表示列のヘッダ文字列を作成
            dataGridViewBaseTimeZone.Columns[0].Width = 120;
            // Column 0 is left-aligned so the time-range text reads from the start, and its header
            // is padded with a space on each side.
            dataGridViewBaseTimeZone.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewBaseTimeZone.Columns[0].HeaderCell.Value = " " + Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneLong + " ";

            //振動レベルのヘッダー部
            nItem3 = 1;
            string strMeasItem1;
            // In the header pass, nItem3 starts at 1 to skip the time column and advances once per
            // header written. The order of positions, valid items and over/under pairs here must
            // match the data pass exactly, or headers and values drift apart.
            for (nItem1 = 0; nItem1 < 6; nItem1++)
            {

                strMeasItem1 = "Lv";
                if (CheckIndexChFreqVM55(nItem1, out Channel, out strMeasItem1))
                {
                    ApplyWith = Common.ChannelToDataAdditionKind(Channel, strMeasItem1);

                    for (nItem2 = 0; nItem2 < _AS60ConversionProjectItem.Report.ReportDisplay.Count; nItem2++)
                    {
                        // Only valid entries get a header. This matches the nCol count, so a
                        // column is consumed only for items that will also receive data.
                        if (_AS60ConversionProjectItem.Report.ReportDisplay[nItem2].DataValid)
                        {
                            dataGridViewBaseTimeZone.Columns[nItem3].Width = 120;
                            dataGridViewBaseTimeZone.Columns[nItem3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            //グリッドビューのヘッダに値をセットする

                            DataKind DataIndex = _AS60ConversionProjectItem.Report.ReportDisplay[nItem2].DataIndex;

                            // LN1 to LN5 headers are prefixed with "*", and every other data kind
                            // gets the plain text. In both cases the text is built from the data
                            // kind together with ApplyWith for the current position.
                            switch (DataIndex)
                            {
                                case DataKind.LN1:
                                case DataKind.LN2:
                                case DataKind.LN3:
                                case DataKind.LN4:
                                case DataKind.LN5:
                                    dataGridViewBaseTimeZone.Columns[nItem3].HeaderCell.Value = "*" + 
                                        StringAdapter.VibrationToStr(DataIndex, ApplyWith);
                                    nItem3++;   //ヘッダーカウンター+1
                                    break;

                                default:
                                    dataGridViewBaseTimeZone.Columns[nItem3].HeaderCell.Value =
                                        StringAdapter.VibrationToStr(DataIndex, ApplyWith);
                                    nItem3++;   //ヘッダーカウンター+1
                                    break;
                            }

                        }
                    }

                    if (nItem1 % 2 == 1)
                    {
                        // The over/under headers use the enum name of Channel followed by the
                        // HeaderOver or HeaderUnder resource text. Both columns are 80 wide and
                        // centered.
                        dataGridViewBaseTimeZone.Columns[nItem3].Width = 80;
                        dataGridViewBaseTimeZone.Columns[nItem3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridViewBaseTimeZone.Columns[nItem3].HeaderCell.Value = Channel + " " + Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderOver;
                        nItem3++;   //ヘッダーカウンター+1

                        dataGridViewBaseTimeZone.Columns[nItem3].Width = 80;
                        dataGridViewBaseTimeZone.Columns[nItem3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridViewBaseTimeZone.Columns[nItem3].HeaderCell.Value = Channel + " " + Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderUnder;
                        nItem3++;   //ヘッダーカウンター+1
                    }
                }
            }


            // 無効時間帯ヘッダ
            dataGridViewBaseTimeZone.Columns[nItem3].Width = 120;
            // nItem3 is not advanced after the invalid-time header, so it still points at that
            // column. For that reason every Lden header below increments first and then writes.
            dataGridViewBaseTimeZone.Columns[nItem3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewBaseTimeZone.Columns[nItem3].HeaderCell.Value = Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderInvalidRange;


            #region Lden ヘッダー部
            //フラグの立っている振動レベル文字列を順に挿入
            if (LdnDisplay)
            {
                // Lden headers are created for X, then Y, then Z. A channel counts only when it is
                // set in _VibrationChannel and IsVM55ChannelValid accepts it, and within a channel
                // Lv comes before Lva when each flag is set in _VM55LvLva. The data section uses
                // the same checks in the same order.
                if ((_VibrationChannel & VibrationChannel.X) == VibrationChannel.X
                    && _AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.X))
                {
                    if ((_VM55LvLva & VM55LvLva.Lv) == VM55LvLva.Lv)
                    {
                        nItem3++;
                        dataGridViewBaseTimeZone.Columns[nItem3].Width = 80;
                        dataGridViewBaseTimeZone.Columns[nItem3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        // The header combines channel name, LdenName and the measure in
                        // parentheses, for example X, a space, LdenName, then "(Lv)".
                        dataGridViewBaseTimeZone.Columns[nItem3].HeaderCell.Value = VibrationChannel.X + " " + _TimeZoneData.LdenName + "("
                            + VM55LvLva.Lv + ")";
                    }

                    if ((_VM55LvLva & VM55LvLva.Lva) == VM55LvLva.Lva)
                    {
                        nItem3++;
                        dataGridViewBaseTimeZone.Columns[nItem3].Width = 80;
                        dataGridViewBaseTimeZone.Columns[nItem3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridViewBaseTimeZone.Columns[nItem3].HeaderCell.Value = VibrationChannel.X + " " + _TimeZoneData.LdenName + "("
                            + VM55LvLva.Lva + ")";
                    }

                }

                if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y
                    && _AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                {
                    if ((_VM55LvLva & VM55LvLva.Lv) == VM55LvLva.Lv)
                    {
                        nItem3++;
                        dataGridViewBaseTimeZone.Columns[nItem3].Width = 80;
                        dataGridViewBaseTimeZone.Columns[nItem3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridViewBaseTimeZone.Columns[nItem3].HeaderCell.Value = VibrationChannel.Y + " " + _TimeZoneData.LdenName + "("
                            + VM55LvLva.Lv + ")";
                    }

                    if ((_VM55LvLva & VM55LvLva.Lva) == VM55LvLva.Lva)
                    {
                        nItem3++;
                        dataGridViewBaseTimeZone.Columns[nItem3].Width = 80;
                        dataGridViewBaseTimeZone.Columns[nItem3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridViewBaseTimeZone.Columns[nItem3].HeaderCell.Value = VibrationChannel.Y + " " + _TimeZoneData.LdenName + "("
                            + VM55LvLva.Lva + ")";
                    }
                }

                if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z
                    && _AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                {
                    if ((_VM55LvLva & VM55LvLva.Lv) == VM55LvLva.Lv)
                    {
                        nItem3++;
                        dataGridViewBaseTimeZone.Columns[nItem3].Width = 80;
                        dataGridViewBaseTimeZone.Columns[nItem3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridViewBaseTimeZone.Columns[nItem3].HeaderCell.Value = VibrationChannel.Z + " " + _TimeZoneData.LdenName + "("
                            + VM55LvLva.Lv + ")";
                    }

                    if ((_VM55LvLva & VM55LvLva.Lva) == VM55LvLva.Lva)
                    {
                        nItem3++;
                        dataGridViewBaseTimeZone.Columns[nItem3].Width = 80;
                        dataGridViewBaseTimeZone.Columns[nItem3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridViewBaseTimeZone.Columns[nItem3].HeaderCell.Value = VibrationChannel.Z + " " + _TimeZoneData.LdenName + "("
                            + VM55LvLva.Lva + ")";
                    }
                }

            }
            #endregion


            //基準時間帯ヘッダー部(Column ヘッダーの配置を設定 )
            for (nItem3 = 1; nItem3 <= dataGridViewBaseTimeZone.ColumnCount - 1; nItem3++)
            {
                // Header alignment and sort mode are applied again to every column except column
                // 0. This also covers columns that were created implicitly by the ColumnCount
                // assignment.
                dataGridViewBaseTimeZone.Columns[nItem3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridViewBaseTimeZone.Columns[nItem3].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            #region データ部
            // In the data pass, nItem3 is the row index and nItem2 the column index. nItem2
            // restarts at 1 for every row, so each row is laid out with the same columns as the
            // headers.
            nItem2 = 1;
            for (nItem3 = 0; nItem3 <= _TimeZoneData.Count - 1; nItem3++)
            {
                nItem2 = 1;
                for (nItem1 = 0; nItem1 < 6; nItem1++)
                {
                    strMeasItem1 = "Lv";
                    if (CheckIndexChFreqVM55(nItem1, out Channel, out strMeasItem1))
                    {
                        ApplyWith = Common.ChannelToDataAdditionKind(Channel, strMeasItem1);

                        // The time-range text is written once for each position that passes, and
                        // each write gives the same value. If no position passes, column 0 of the
                        // row stays empty.
                        dataGridViewBaseTimeZone[0, nItem3].Value = StringAdapter.
                            BaseTimeFormat(_TimeZoneData[nItem3].StartHour, _TimeZoneData[nItem3].EndHour);

                        for (nDisp = 0; nDisp < _AS60ConversionProjectItem.Report.ReportDisplay.Count; nDisp++)
                        {
                            if (_AS60ConversionProjectItem.Report.ReportDisplay[nDisp].DataValid)
                            {
                                // Pending window messages are processed before each valid cell is
                                // filled. This keeps the window responsive during a long fill, but
                                // other event handlers can run in the middle of it.
                                System.Windows.Forms.Application.DoEvents();

                                // The value comes from GetCalcItems on the row's time-zone entry
                                // for the item's data kind and the position's ApplyWith, and is
                                // formatted by MeasDataToString.
                                dataGridViewBaseTimeZone[nItem2, nItem3].Value =
                                    StringAdapter.MeasDataToString(_TimeZoneData[nItem3].
                                    GetCalcItems(_AS60ConversionProjectItem.Report.
                                    ReportDisplay[nDisp].DataIndex, ApplyWith));

                                nItem2++;   //ヘッダーカウンター+1
                            }
                        }

                        if (nItem1 % 2 == 1)
                        {
                            // The over and under flags are the row's results for the position's
                            // channel, converted to display text by BoolToString.
                            dataGridViewBaseTimeZone[nItem2, nItem3].Value = StringAdapter.BoolToString(
                                _TimeZoneData[nItem3].OverVibrationCalcData(Channel));
                            nItem2++;
                            dataGridViewBaseTimeZone[nItem2, nItem3].Value = StringAdapter.BoolToString(
                                _TimeZoneData[nItem3].UnderVibrationCalcData(Channel));
                            nItem2++;
                        }
                    }
                }
                // After the positions, nItem2 points at the invalid-time column, and the row's
                // InvalidData flag is written there.
                dataGridViewBaseTimeZone[nItem2, nItem3].Value = StringAdapter.BoolToString(_TimeZoneData[nItem3].InvalidData);
            }

            // nItem2 keeps the invalid-time column index from the last row, or 1 if _TimeZoneData
            // is empty. It is pre-incremented in the same X/Y/Z and Lv/Lva order as the headers.
            // LdenVibration entries 0 to 5 map to X Lv, X Lva, Y Lv, Y Lva, Z Lv and Z Lva, so a
            // skipped channel or flag skips its entry without shifting the others.
            if (LdnDisplay)
            {
                if ((_VibrationChannel & VibrationChannel.X) == VibrationChannel.X 
                    && _AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.X))
                {
                    if ((_VM55LvLva & VM55LvLva.Lv) == VM55LvLva.Lv)
                    {
                        nItem2++;
                        // Every Lden value is written into row index 4, whatever the number of
                        // time-zone rows.
                        dataGridViewBaseTimeZone[nItem2, 4].Value = StringAdapter.
                            MeasDataToString(_TimeZoneData.LdenVibration[0]);
                    }

                    if ((_VM55LvLva & VM55LvLva.Lva) == VM55LvLva.Lva)
                    {
                        nItem2++;
                        dataGridViewBaseTimeZone[nItem2, 4].Value = StringAdapter.
                            MeasDataToString(_TimeZoneData.LdenVibration[1]);
                    }
                }

                if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y
                    && _AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                {
                    if ((_VM55LvLva & VM55LvLva.Lv) == VM55LvLva.Lv)
                    {
                        nItem2++;
                        dataGridViewBaseTimeZone[nItem2, 4].Value = StringAdapter.
                            MeasDataToString(_TimeZoneData.LdenVibration[2]);
                    }

                    if ((_VM55LvLva & VM55LvLva.Lva) == VM55LvLva.Lva)
                    {
                        nItem2++;
                        dataGridViewBaseTimeZone[nItem2, 4].Value = StringAdapter.
                            MeasDataToString(_TimeZoneData.LdenVibration[3]);
                    }
                }

                if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z
                    && _AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                {
                    if ((_VM55LvLva & VM55LvLva.Lv) == VM55LvLva.Lv)
                    {
                        nItem2++;

                        dataGridViewBaseTimeZone[nItem2, 4].Value = StringAdapter.
                            MeasDataToString(_TimeZoneData.LdenVibration[4]);
                    }

                    if ((_VM55LvLva & VM55LvLva.Lva) == VM55LvLva.Lva)
                    {
                        nItem2++;

                        dataGridViewBaseTimeZone[nItem2, 4].Value = StringAdapter.
                            MeasDataToString(_TimeZoneData.LdenVibration[5]);
                    }

                }
            }

            #endregion

            // The no-data label is hidden because the grid now has content. The AllCells mode then
            // sizes each column to its header and cells, which takes over from the fixed widths
            // set above.
            labelAverageNoData.Visible = false;
            dataGridViewBaseTimeZone.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            #endregion
        }

        #endregion // UpdateBaseTimeGridVM55_57()
    }
}
