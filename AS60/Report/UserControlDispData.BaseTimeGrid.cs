/*
 * Rebuilds the time-band grid dataGridViewBaseTimeZone for vibration or sound data, with one row
 * per entry of _TimeZoneData. Each method first clears the grid and adds provisional columns. It
 * then forces exact column and row counts, rewrites every header, and writes the cell values. The
 * vibration method repeats its measurement block for each X, Y, Z channel that is both flagged in
 * _VibrationChannel and valid in the project data. Its header pass and value pass each advance a
 * running column index, so they must visit channels and entries in the same order. The sound
 * method places columns at fixed offsets from _LoopCount. When LdnDisplay is true, an extra row
 * and Lden columns are added, and the Lden values go into row index 4. Both methods end by hiding
 * labelAverageNoData and sizing columns to their contents.
 */
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Report
{
    public partial class UserControlDispData : UserControl
    {
        #region メソッド

        /// <summary>
        /// 【報告書：振動】時間帯別欄に表示する更新
        /// </summary>
        /// <param name="LdnDisplay">Lden列を表示するかどうか</param>
        private void UpdateBaseTimeGridVibration(bool LdnDisplay)
        {
            // Counts the ReportDisplay entries whose DataValid flag is set; only these entries get
            // measurement columns in the header and value passes below.
            int _LoopCount = 0;
            for (int i = 0; i <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; i++)
            {
                if (_AS60ConversionProjectItem.Report.ReportDisplay[i].DataValid)
                {
                    _LoopCount++;
                }
            }
            int ChannelCount = GetChannelCount();
            // _LoopCount becomes the width of the whole measurement block across channels; for
            // example, 3 valid entries and a channel count of 2 give 6. The ColumnCount formulas
            // below rely on ChannelCount equalling the number of channels that pass both checks in
            // the loops; otherwise header and value writes point at the wrong columns or past the
            // last one.
            _LoopCount = _LoopCount * ChannelCount;

            //列を消去
            this.dataGridViewBaseTimeZone.Columns.Clear();

            //ヘッダー作るで！大変や！
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();

            //
            //【Time-Zone】
            //
            column.HeaderText = Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneLong;
            column.Width = 120;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            column.ReadOnly = true;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewBaseTimeZone.Columns.Add(column);

            //
            //X
            //
            VibrationChannel _CurrentChannel;
            // Walks X, Y, Z in that fixed order; i only chooses which flag to test, and a channel
            // whose bit is missing from _VibrationChannel adds no columns. The second header pass
            // and the value pass use the same order, which keeps their columns lined up.
            for (int i = 0; i < 3; i++)
            {
                if (i == 0)
                {
                    if ((_VibrationChannel & VibrationChannel.X) != VibrationChannel.X)
                    {
                        continue;
                    }
                    else
                    {
                        _CurrentChannel = VibrationChannel.X;
                    }
                }
                else if (i == 1)
                {
                    if ((_VibrationChannel & VibrationChannel.Y) != VibrationChannel.Y)
                    {
                        continue;
                    }
                    else
                    {
                        _CurrentChannel = VibrationChannel.Y;
                    }
                }
                else
                {
                    if ((_VibrationChannel & VibrationChannel.Z) != VibrationChannel.Z)
                    {
                        continue;
                    }
                    else
                    {
                        _CurrentChannel = VibrationChannel.Z;
                    }
                }

                //チャンネルが有効の場合のみ描画
                if (_AS60ConversionProjectItem.Data.InformationData.IsChannelValid(_CurrentChannel))
                {
                    DataAdditionKind _TimeFreq = Common.ChannelToDataAdditionKind(_CurrentChannel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq);

                    for (int j = 0; j < _AS60ConversionProjectItem.Report.ReportDisplay.Count; j++)
                    {
                        column = new DataGridViewTextBoxColumn();
                        column.Width = 120;
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;

                        DataKind _NowDataKind = _AS60ConversionProjectItem.Report.ReportDisplay[j].DataIndex;

                        // Both branches give the same '*'-prefixed text. These headers are
                        // provisional: the second header pass rewrites every data column header
                        // with VibrationToStr.
                        switch (_NowDataKind)
                        {
                            case DataKind.LN1:
                            case DataKind.LN2:
                            case DataKind.LN3:
                            case DataKind.LN4:
                            case DataKind.LN5:
                                column.HeaderText = "*" + StringAdapter.DataKindToStrDisp(_NowDataKind, false);
                                break;

                            default:
                                column.HeaderText = "*" + StringAdapter.DataKindToStrDisp(_NowDataKind, false);
                                break;
                        }

                        column.ReadOnly = true;

                        this.dataGridViewBaseTimeZone.Columns.Add(column);
                    }

                    //
                    //チャンネル毎◇上限値
                    //
                    column = new DataGridViewTextBoxColumn();
                    column.Width = 80;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.ReadOnly = true;
                    this.dataGridViewBaseTimeZone.Columns.Add(column);

                    //
                    //チャンネル毎◇下限値
                    //
                    column = new DataGridViewTextBoxColumn();
                    column.Width = 80;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.ReadOnly = true;
                    this.dataGridViewBaseTimeZone.Columns.Add(column);
                }
            }

            //
            //チャンネル毎◇無効範囲日(時)
            //
            column = new DataGridViewTextBoxColumn();
            column.Width = 120;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            column.ReadOnly = true;
            this.dataGridViewBaseTimeZone.Columns.Add(column);

            // LdnDisplay decides both the placeholder column and whether one row beyond the band
            // count is allocated.
            if (LdnDisplay)
            {
                //
                //空白列（列表示用）
                //
                column = new DataGridViewTextBoxColumn();
                column.Width = 120;
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.HeaderText = "";
                this.dataGridViewBaseTimeZone.Columns.Add(column);

                // Setting ColumnCount adds or removes columns at the end so the total is exact:
                // band column, measurement block, over and under per channel, one Lden column per
                // channel, and the invalid-range column. Example: a block of 6 with 2 channels
                // gives 1 + 6 + 4 + 2 + 1 = 14.
                this.dataGridViewBaseTimeZone.ColumnCount = 1 + _LoopCount + (2 * ChannelCount) + ChannelCount + 1;
                this.dataGridViewBaseTimeZone.RowCount = _TimeZoneData.Count + 1;
            }
            else
            {
                // Without Lden, the total is 1 + block + 2 per channel + 1. With a block of 6 and
                // 2 channels that is 11, with one row per band and no extra row.
                this.dataGridViewBaseTimeZone.RowCount = _TimeZoneData.Count;
                this.dataGridViewBaseTimeZone.ColumnCount = 1 + _LoopCount + (2 * ChannelCount) +  1;
            }

            //Time-Zone
            this.dataGridViewBaseTimeZone.Columns[0].Width = 120;
            // Column 0 is set up again after the count change; its cells are left-aligned, while
            // the other headers are centred further down.
            this.dataGridViewBaseTimeZone.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewBaseTimeZone.Columns[0].HeaderCell.Value = " " + Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneLong + " ";

            // Holds the next column index, starting just after the
            // band-label column 0.
            int _CurrentWriteColumn = 1;

            // _AdditionKind is derived from the channel and AttributeFreq. It is passed both to
            // VibrationToStr for the header and to GetCalcItems for the value, so a column's label
            // and contents use the same variant.
            DataAdditionKind _AdditionKind;
            VibrationChannel _DesignatedChannel;

            //
            //X
            //
            for (int i = 0; i < 3; i++)
            {
                if (i == 0)
                {
                    if ((_VibrationChannel & VibrationChannel.X) != VibrationChannel.X)
                    {
                        continue;
                    }
                    else
                    {
                        _DesignatedChannel = VibrationChannel.X;
                    }
                }
                else if (i == 1)
                {
                    if ((_VibrationChannel & VibrationChannel.Y) != VibrationChannel.Y)
                    {
                        continue;
                    }
                    else
                    {
                        _DesignatedChannel = VibrationChannel.Y;
                    }
                }
                else
                {
                    if ((_VibrationChannel & VibrationChannel.Z) != VibrationChannel.Z)
                    {
                        continue;
                    }
                    else
                    {
                        _DesignatedChannel = VibrationChannel.Z;
                    }
                }

                _AdditionKind = Common.ChannelToDataAdditionKind(_DesignatedChannel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq);

                // Each flagged and valid channel takes one column per DataValid entry, plus its
                // over and under columns. Example: 3 valid entries on X and Y put X in columns 1
                // to 5, Y in 6 to 10, and the invalid-range header at 11.
                if (_AS60ConversionProjectItem.Data.InformationData.IsChannelValid(_DesignatedChannel))
                {
                    for (int k = 0; k < _AS60ConversionProjectItem.Report.ReportDisplay.Count; k++)
                    {
                        if (_AS60ConversionProjectItem.Report.ReportDisplay[k].DataValid)
                        {
                            this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].Width = 120;
                            this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                            DataKind _NowDataKind = _AS60ConversionProjectItem.Report.ReportDisplay[k].DataIndex;
                            // Only LN1 to LN5 keep a '*' prefix here. Other kinds show the plain
                            // VibrationToStr text, replacing the '*' the first pass gave every
                            // column.
                            switch (_NowDataKind)
                            {
                                case DataKind.LN1:
                                case DataKind.LN2:
                                case DataKind.LN3:
                                case DataKind.LN4:
                                case DataKind.LN5:
                                    this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].HeaderCell.Value = "*" + StringAdapter.VibrationToStr(_NowDataKind, _AdditionKind);
                                    _CurrentWriteColumn++;
                                    break;

                                default:
                                    this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].HeaderCell.Value = StringAdapter.VibrationToStr(_NowDataKind, _AdditionKind);
                                    _CurrentWriteColumn++;
                                    break;
                            }
                        }
                    }

                    //
                    //チャンネル毎◇上限値
                    //
                    this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].Width = 80;
                    this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    // The enum name of the channel prefixes the over and under headers, so each
                    // channel's flag columns can be told apart.
                    this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].HeaderCell.Value = _DesignatedChannel.ToString() + " " + Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderOver;
                    _CurrentWriteColumn++;

                    //
                    //チャンネル毎◇下限値
                    //
                    this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].Width = 80;
                    this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].HeaderCell.Value = _DesignatedChannel.ToString() + " " + Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderUnder;
                    _CurrentWriteColumn++;
                }
            }

            //
            //チャンネル毎◇無効範囲日(時)
            //
            this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].Width = 120;
            this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].HeaderCell.Value = Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderInvalidRange;

            if (LdnDisplay)
            {
                // One Lden column per flagged and valid channel, in X, Y, Z order, right after the
                // invalid-range column. The value block at the end repeats the same conditions and
                // order.
                if ((_VibrationChannel & VibrationChannel.X) == VibrationChannel.X && _AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.X))
                {
                    _CurrentWriteColumn++;
                    this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].Width = 80;
                    this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].HeaderCell.Value = VibrationChannel.X.ToString() + " " + _TimeZoneData.LdenName;
                }
                if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y && _AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Y))
                {
                    _CurrentWriteColumn++;
                    this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].Width = 80;
                    this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].HeaderCell.Value = VibrationChannel.Y.ToString() + " " + _TimeZoneData.LdenName;
                }
                if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z && _AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Z))
                {
                    _CurrentWriteColumn++;
                    this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].Width = 80;
                    this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    this.dataGridViewBaseTimeZone.Columns[_CurrentWriteColumn].HeaderCell.Value = VibrationChannel.Z.ToString() + " " + _TimeZoneData.LdenName;
                }
            }

            //ヘッダ項目中央
            for (int i = 1; i <= this.dataGridViewBaseTimeZone.ColumnCount - 1; i++)
            {
                // Runs up to the final ColumnCount, so the columns created by that assignment also
                // get centred headers and no sorting.
                this.dataGridViewBaseTimeZone.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dataGridViewBaseTimeZone.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            
            //
            //値
            //
            _CurrentWriteColumn = 1;

            // Value pass: one row per time band. The column index is reset to 1 for each row, and
            // channels and entries are written in the same order as in the header pass.
            for (int i = 0; i <= _TimeZoneData.Count - 1; i++)
            {
                _CurrentWriteColumn = 1;

                //
                //X
                //
                for (int j = 0; j < 3; j++)
                {
                    if (j == 0)
                    {
                        if ((_VibrationChannel & VibrationChannel.X) != VibrationChannel.X)
                        {
                            continue;
                        }
                        else
                        {
                            _DesignatedChannel = VibrationChannel.X;
                        }
                    }
                    else if (j == 1)
                    {
                        if ((_VibrationChannel & VibrationChannel.Y) != VibrationChannel.Y)
                        {
                            continue;
                        }
                        else
                        {
                            _DesignatedChannel = VibrationChannel.Y;
                        }
                    }
                    else
                    {
                        if ((_VibrationChannel & VibrationChannel.Z) != VibrationChannel.Z)
                        {
                            continue;
                        }
                        else
                        {
                            _DesignatedChannel = VibrationChannel.Z;
                        }
                    }

                    _AdditionKind = Common.ChannelToDataAdditionKind(_DesignatedChannel, _AS60ConversionProjectItem.Data.InformationData.AttributeFreq);

                    if (_AS60ConversionProjectItem.Data.InformationData.IsChannelValid(_DesignatedChannel))
                    {
                        // The band label goes into column 0 inside the channel loop, so it is
                        // written once per valid channel with the same text. If no channel passes
                        // the checks, the label stays empty.
                        this.dataGridViewBaseTimeZone[0, i].Value = StringAdapter.BaseTimeFormat(_TimeZoneData[i].StartHour, _TimeZoneData[i].EndHour);

                        for (int k = 0; k < _AS60ConversionProjectItem.Report.ReportDisplay.Count; k++)
                        {
                            if (_AS60ConversionProjectItem.Report.ReportDisplay[k].DataValid)
                            {
                                // DoEvents lets pending window messages and other event handlers
                                // run before each cell is filled. The form stays responsive, but
                                // code can re-enter while the grid is only partly written.
                                Application.DoEvents();
                                // GetCalcItems receives the entry's DataKind and this channel's
                                // _AdditionKind, matching the header of the same column;
                                // MeasDataToString turns the result into cell text.
                                this.dataGridViewBaseTimeZone[_CurrentWriteColumn, i].Value = StringAdapter.MeasDataToString(_TimeZoneData[i].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[k].DataIndex, _AdditionKind));
                                _CurrentWriteColumn++;
                            }
                        }

                        //
                        //チャンネル毎◇上限値
                        //
                        this.dataGridViewBaseTimeZone[_CurrentWriteColumn, i].Value = StringAdapter.BoolToString(_TimeZoneData[i].OverVibrationCalcData(_DesignatedChannel));
                        _CurrentWriteColumn++;

                        //
                        //チャンネル毎◇下限値
                        //
                        this.dataGridViewBaseTimeZone[_CurrentWriteColumn, i].Value = StringAdapter.BoolToString(_TimeZoneData[i].UnderVibrationCalcData(_DesignatedChannel));
                        _CurrentWriteColumn++;
                    }
                }

                //TimeIssue
                this.dataGridViewBaseTimeZone[_CurrentWriteColumn, i].Value = StringAdapter.BoolToString(_TimeZoneData[i].InvalidData);
            }

            // _CurrentWriteColumn still holds the invalid-range column index left by the last band.
            // The Lden cells continue to its right, matching the header pass. With no bands the
            // loop never runs and it stays at 1.
            if (LdnDisplay)
            {
                if ((_VibrationChannel & VibrationChannel.X) == VibrationChannel.X && _AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.X))
                {
                    _CurrentWriteColumn++;
                    // The Lden value always goes to row index 4, whatever _TimeZoneData.Count is.
                    // LdenVibration is indexed 0, 1, 2 for X, Y, Z, while the column advances only
                    // for channels that pass, so with Y absent, Z's value lands in the column
                    // after X's.
                    this.dataGridViewBaseTimeZone[_CurrentWriteColumn, 4].Value = StringAdapter.MeasDataToString(_TimeZoneData.LdenVibration[0]);
                }

                if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y && _AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Y))
                {
                    _CurrentWriteColumn++;
                    this.dataGridViewBaseTimeZone[_CurrentWriteColumn, 4].Value = StringAdapter.MeasDataToString(_TimeZoneData.LdenVibration[1]);
                }

                if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z && _AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Z))
                {
                    _CurrentWriteColumn++;
                    this.dataGridViewBaseTimeZone[_CurrentWriteColumn, 4].Value = StringAdapter.MeasDataToString(_TimeZoneData.LdenVibration[2]);
                }
            }

            // The no-data label is hidden whenever this rebuild runs to the end.
            this.labelAverageNoData.Visible = false;

            // AllCells sizes each column to fit its header and all its cells, so the Width values
            // set above only hold until this point.
            dataGridViewBaseTimeZone.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// 【報告書：騒音】時間帯別欄に表示する更新
        /// </summary>
        /// <param name="LdnDisplay">Lden列を表示するかどうか</param>
        private void UpdateBaseTimeGridSound(bool LdnDisplay)
        {
            // Here _LoopCount is the number of DataValid entries, and each such entry gets a
            // single measurement column with no per-channel repetition.
            int _LoopCount = 0;
            for (int i = 0; i <= _AS60ConversionProjectItem.Report.ReportDisplay.Count - 1; i++)
            {
                if (_AS60ConversionProjectItem.Report.ReportDisplay[i].DataValid)
                {
                    _LoopCount++;
                }
            }

            //列を消去
            this.dataGridViewBaseTimeZone.Columns.Clear();

            //ヘッダー作るで！大変や！
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();

            //
            //【Time-Zone】
            //
            column.HeaderText = Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneLong;
            column.Width = 120;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            column.ReadOnly = true;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewBaseTimeZone.Columns.Add(column);

            // Columns here, headers below and values later all take ReportDisplay entries by
            // position, 0 to _LoopCount - 1, so column j + 1 always belongs to entry j.
            for (int i = 0; i <= _LoopCount - 1; i++)
            {
                column = new DataGridViewTextBoxColumn();
                column.Width = 120;
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;

                DataKind _NowDataKind = _AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex;

                switch (_NowDataKind)
                {
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        column.HeaderText = "*" + StringAdapter.DataKindToStrDisp(_NowDataKind, false);
                        break;
                    
                    default:
                        column.HeaderText = "*" + StringAdapter.DataKindToStrDisp(_NowDataKind, false);
                        break;
                }

                column.ReadOnly = true;

                this.dataGridViewBaseTimeZone.Columns.Add(column);
            }

            if (LdnDisplay)
            {
                //
                //空白列（列表示用）
                //
                column = new DataGridViewTextBoxColumn();
                column.Width = 120;
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.HeaderText = "";
                this.dataGridViewBaseTimeZone.Columns.Add(column);

                // Example: 3 valid entries give 1 + 3 + 4 = 8 columns (band, 3 measurements, over,
                // under, invalid range, Lden) and one extra row. Five columns exist at this point,
                // so setting ColumnCount appends three.
                this.dataGridViewBaseTimeZone.ColumnCount = 1 + _LoopCount + 4;
                this.dataGridViewBaseTimeZone.RowCount = _TimeZoneData.Count + 1;
            }
            else
            {
                this.dataGridViewBaseTimeZone.RowCount = _TimeZoneData.Count;
                // Without Lden, the same 3 entries give 7 columns and exactly one row per band.
                this.dataGridViewBaseTimeZone.ColumnCount = 1 + _LoopCount + 3;
            }

            //Time-Zone
            this.dataGridViewBaseTimeZone.Columns[0].Width = 120;
            this.dataGridViewBaseTimeZone.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewBaseTimeZone.Columns[0].HeaderCell.Value = " " + Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderTimeZoneLong + " ";

            DataKind _CurrentDataKind;

            for (int i = 0; i <= _LoopCount - 1; i++)
            {
                this.dataGridViewBaseTimeZone.Columns[i + 1].Width = 120;
                this.dataGridViewBaseTimeZone.Columns[i + 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                _CurrentDataKind = _AS60ConversionProjectItem.Report.ReportDisplay[i].DataIndex;
                // Headers for LN1 to LN5 carry a '*' prefix; all other kinds get the plain
                // DataKindToStrDisp text, replacing the first-pass header.
                switch (_CurrentDataKind)
                {
                    case DataKind.LN1:
                    case DataKind.LN2:
                    case DataKind.LN3:
                    case DataKind.LN4:
                    case DataKind.LN5:
                        this.dataGridViewBaseTimeZone.Columns[i + 1].HeaderCell.Value = "*" + StringAdapter.DataKindToStrDisp(_CurrentDataKind, false);
                        break;

                    default:
                        this.dataGridViewBaseTimeZone.Columns[i + 1].HeaderCell.Value = StringAdapter.DataKindToStrDisp(_CurrentDataKind, false);
                        break;
                }
            }


            //日(時)が上限外基準値を超えるもの
            this.dataGridViewBaseTimeZone.Columns[_LoopCount + 1].Width = 80;
            this.dataGridViewBaseTimeZone.Columns[_LoopCount + 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewBaseTimeZone.Columns[_LoopCount + 1].HeaderCell.Value = Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderOver;

            //日(時)が下限外基準値を下回るもの
            this.dataGridViewBaseTimeZone.Columns[_LoopCount + 2].Width = 80;
            this.dataGridViewBaseTimeZone.Columns[_LoopCount + 2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewBaseTimeZone.Columns[_LoopCount + 2].HeaderCell.Value = Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderUnder;

            //無効時間帯状態
            this.dataGridViewBaseTimeZone.Columns[_LoopCount + 3].Width = 120;
            this.dataGridViewBaseTimeZone.Columns[_LoopCount + 3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewBaseTimeZone.Columns[_LoopCount + 3].HeaderCell.Value = Drameza.ELVERIX.AS60.Report.Properties.Resources.HeaderInvalidRange;

            if (LdnDisplay)
            {
                this.dataGridViewBaseTimeZone.Columns[_LoopCount + 4].Width = 80;
                this.dataGridViewBaseTimeZone.Columns[_LoopCount + 4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // The single Lden column is at _LoopCount + 4, which exists only because the Lden
                // branch set ColumnCount to 1 + _LoopCount + 4.
                this.dataGridViewBaseTimeZone.Columns[_LoopCount + 4].HeaderCell.Value = _TimeZoneData.LdenName.ToString();
            }

            //ヘッダ項目中央
            for (int i = 1; i <= this.dataGridViewBaseTimeZone.ColumnCount - 1; i++)
            {
                // Covers every column up to the final count, including those appended by the
                // ColumnCount assignment.
                this.dataGridViewBaseTimeZone.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dataGridViewBaseTimeZone.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            //
            //値
            //
            for (int i = 0; i <= _TimeZoneData.Count - 1; i++)
            {
                // Each row starts with the band's start and end hours, formatted by
                // BaseTimeFormat.
                this.dataGridViewBaseTimeZone[0, i].Value = StringAdapter.BaseTimeFormat(_TimeZoneData[i].StartHour, _TimeZoneData[i].EndHour);

                for (int j = 0; j <= _LoopCount - 1; j++)
                {
                    // As in the vibration grid, pending messages are handled before each cell, so
                    // other handlers can run mid-fill.
                    Application.DoEvents();
                    // Here GetCalcItems takes only the DataKind, with no channel-specific addition
                    // kind.
                    this.dataGridViewBaseTimeZone[j + 1, i].Value = StringAdapter.MeasDataToString(_TimeZoneData[i].GetCalcItems(_AS60ConversionProjectItem.Report.ReportDisplay[j].DataIndex));
                }

                //日(時)が上限外基準値を超えるもの
                this.dataGridViewBaseTimeZone[_LoopCount + 1, i].Value = StringAdapter.BoolToString(_TimeZoneData[i].OverCalcData);
                //日(時)が下限外基準値を下回るもの
                this.dataGridViewBaseTimeZone[_LoopCount + 2, i].Value = StringAdapter.BoolToString(_TimeZoneData[i].UnderCalcData);
                //無効時間帯状態
                this.dataGridViewBaseTimeZone[_LoopCount + 3, i].Value = StringAdapter.BoolToString(_TimeZoneData[i].InvalidData);
            }

            if (LdnDisplay)
            {
                // The one Lden value goes to row index 4, the same fixed row the vibration grid
                // uses.
                this.dataGridViewBaseTimeZone[_LoopCount + 4, 4].Value = StringAdapter.MeasDataToString(_TimeZoneData.Lden);
            }

            // The no-data label is hidden once the grid has been filled.
            this.labelAverageNoData.Visible = false;

            // Auto-sizing to all cells replaces the fixed widths assigned above with content-based
            // widths.
            dataGridViewBaseTimeZone.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        #endregion
    }
}
