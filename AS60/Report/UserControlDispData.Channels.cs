/*
 * Decides which chart series and grid columns of the report display are visible for the selected
 * vibration or sound channels, and counts how many selected channels the loaded data really holds.
 * Each Update method resets the legend scroll bars and the range-over panel, then walks the
 * channels in a fixed order while three counters step through chart series, calculated-value grid
 * columns and per-hour/base-time-zone grid columns. A slot is shown only when its channel exists
 * in the data and is selected; VM55-family data also filters on the Lv/Lva selection.
 */
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;
using Drameza.ELVERIX.AS60.DataProcess;


namespace Drameza.ELVERIX.AS60.Report
{
    public partial class UserControlDispData : UserControl
    {
        /// <summary>
        /// 振動チャンネル数を取得
        /// </summary>
        /// <returns>チャンネル数</returns>
        private int GetChannelCount()
        {
            // The result is the number of axes that are both selected and present, from 0 to 3.
            int iCount = 0;
            // VM55, VM57, VX55RT and VX57RT data are tested with IsVM55ChannelValid, every other
            // machine type with IsChannelValid; UpdateVibrationChannel splits its LdnDisplay part
            // the same way.
            if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 ||
                _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 ||
                _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT ||
                _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
            {
                // An axis counts only if its bit is set in _VibrationChannel and the data reports
                // it as valid; for example, with X and Z selected but only X present, the result
                // is 1.
                if ((_VibrationChannel & VibrationChannel.X) == VibrationChannel.X && _AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.X))
                {
                    iCount++;
                }
                if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y && _AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                {
                    iCount++;
                }
                if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z && _AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                {
                    iCount++;
                }
            }
            else
            {
                if ((_VibrationChannel & VibrationChannel.X) == VibrationChannel.X && _AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.X))
                {
                    iCount++;
                }
                if ((_VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y && _AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Y))
                {
                    iCount++;
                }
                if ((_VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z && _AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Z))
                {
                    iCount++;
                }
            }
            return iCount;
        }

        /// <summary>
        /// 音響チャンネル数を取得
        /// </summary>
        /// <returns>チャンネル数</returns>
        private int GetSoundChannelCount()
        {
            // Applies the GetChannelCount rule to the four sound channels Main and Sub1 to Sub3,
            // so the result is 0 to 4.
            int iCount = 0;
            if ((_SoundChannel & SoundChannel.Main) == SoundChannel.Main && _AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Main))
            {
                iCount++;
            }
            if ((_SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1 && _AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub1))
            {
                iCount++;
            }
            if ((_SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2 && _AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub2))
            {
                iCount++;
            }
            if ((_SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3 && _AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub3))
            {
                iCount++;
            }
            return iCount;
        }

        /// <summary>
        /// VM55/VM57用：振動データの各チャンネル（CH1ch～6ch）表示を更新
        /// </summary>
        /// <param name="reportType">帳票種類</param>
        /// <param name="LdnDisplay">騒音レベルは最低値を表示するかどうか</param>
        public void UpdateVM55Channel(ReportType reportType, bool LdnDisplay)
        {
            // Walks six indices, each of which Common.IndexToVM55ChDak turns into an axis and a
            // data kind. The matching series and columns are shown or hidden, and after every
            // second index two separator columns are handled.
            int iIndex;
            VibrationChannel vIndex;
            DataAdditionKind iDak;
            int iSerieaCount, iGridIndex, iGridCo;

            // iSerieaCount indexes the series of both charts, iGridIndex the columns of
            // dataGridViewCalcValue from 2 on, and iGridCo the columns of
            // dataGridViewAveragePerHour and dataGridViewBaseTimeZone from 1 on. Columns before
            // those start values are never touched here.
            iSerieaCount = 0;
            iGridIndex = 2;
            iGridCo = 1;
            // Both legends scroll back to their first entry, because the set of visible series is
            // about to change.
            this.legendScrollCalcBar.Position = 0;
            this.legendScrollAverageBar.Position = 0;
            // The panel is hidden first and turned back on below only for a selected channel that
            // has over-range statistics, so it reflects the current selection alone.
            panelRangeOver.Visible = false;

            for (iIndex = 0; iIndex < 6; iIndex++)
            {
                // The visit order fixes the column order: every later series and column index
                // depends on how many earlier indices were present.
                Common.IndexToVM55ChDak(iIndex, ApplicationType.Report, out vIndex, out iDak);
                // チャンネルが存在するか
                if (this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(vIndex))
                {
                    // Lv/Lvaどちらか一方が選択されているか
                    VM55LvLva vLvLva = GetVM55LvLva(iDak);
                    // Each valid report entry owns one series in both charts and one column in
                    // each grid. The counters therefore advance for every valid entry, whether it
                    // is shown or hidden, while invalid entries take no slot.
                    for (int i = 0; i < _ReportDisplay.Count; i++)
                    {
                        if (_ReportDisplay[i].DataValid)
                        {
                            // A slot is shown only when its axis is selected and the Lv/Lva flag
                            // that GetVM55LvLva returned for this index's kind is also selected in
                            // _VM55LvLva.
                            if ((this._VibrationChannel & vIndex) == vIndex && (this._VM55LvLva & vLvLva) == vLvLva)
                            {
                                tChartCalcValue.Chart.Series[iSerieaCount].Visible = true;              // 算出値グラフ
                                dataGridViewCalcValue.Columns[iGridIndex].Visible = true;               // 測定項目
                                tChartAverageValue.Chart.Series[iSerieaCount].Visible = true;           // 平均値グラフ
                                dataGridViewAveragePerHour.Columns[iGridCo].Visible = true;             // 平均値一覧表
                                dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;               // 基準時間帯比較表
                            }
                            else
                            {
                                tChartCalcValue.Chart.Series[iSerieaCount].Visible = false;             // 算出値グラフ
                                dataGridViewCalcValue.Columns[iGridIndex].Visible = false;              // 測定項目
                                tChartAverageValue.Chart.Series[iSerieaCount].Visible = false;          // 平均値グラフ
                                dataGridViewAveragePerHour.Columns[iGridCo].Visible = false;            // 平均値一覧表
                                dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;              // 基準時間帯比較表
                            }
                            iSerieaCount++;
                            iGridIndex++;
                            iGridCo++;
                        }
                    }
                    // After indices 1, 3 and 5 come two separator columns in the calculated-value
                    // grid and two in each of the other grids. Their visibility depends on the
                    // axis selection alone, regardless of Lv/Lva.
                    if (iIndex % 2 == 1)
                    {
                        // 騒音と加算の間のセパレータの表示
                        if ((this._VibrationChannel & vIndex) == vIndex)
                        {
                            dataGridViewCalcValue.Columns[iGridIndex].Visible = true;                   // 測定項目
                            iGridIndex++;
                            dataGridViewCalcValue.Columns[iGridIndex].Visible = true;                   // 測定項目
                            iGridIndex++;
                            dataGridViewAveragePerHour.Columns[iGridCo].Visible = true;                 // 平均値一覧表
                            dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;                   // 基準時間帯比較表
                            iGridCo++;
                            dataGridViewAveragePerHour.Columns[iGridCo].Visible = true;                 // 平均値一覧表
                            dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;                   // 基準時間帯比較表
                            iGridCo++;
                        }
                        else
                        {
                            dataGridViewCalcValue.Columns[iGridIndex].Visible = false;                  // 測定項目
                            iGridIndex++;
                            dataGridViewCalcValue.Columns[iGridIndex].Visible = false;                  // 測定項目
                            iGridIndex++;
                            dataGridViewAveragePerHour.Columns[iGridCo].Visible = false;                // 平均値一覧表
                            dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;                  // 基準時間帯比較表
                            iGridCo++;
                            dataGridViewAveragePerHour.Columns[iGridCo].Visible = false;                // 平均値一覧表
                            dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;                  // 基準時間帯比較表
                            iGridCo++;
                        }

                        // Any statistics entry with an over-range calculated value for a selected
                        // axis shows the panel. The search stops at the first hit, and a panel
                        // already shown by an earlier axis stays visible.
                        if ((this._VibrationChannel & vIndex) == vIndex)
                        {
                            for (int j = 0; j <= _StatisticsAverageList.Count - 1; j++)
                            {
                                if (_StatisticsAverageList[j].OverVibrationCalcData(vIndex) == true)
                                {
                                    panelRangeOver.Visible = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // LdnDisplayはグラフ表示の列番号が多くなるので、再設定
            if (LdnDisplay)
            {
                // One column is skipped, then the base-time-zone grid gets an Lv column and an Lva
                // column for each existing axis, continuing from where the loop left iGridCo. Any
                // change in the loop's counting moves these columns too.
                iGridCo++;
                // X
                if (this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.X))
                {
                    // The Lv column needs the axis selected and Lv chosen.
                    if ((this._VibrationChannel & VibrationChannel.X) == VibrationChannel.X && (this._VM55LvLva & VM55LvLva.Lv) == VM55LvLva.Lv)
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;               // 基準時間帯比較表
                    }
                    else
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;              // 基準時間帯比較表
                    }
                    iGridCo++;
                    // The Lva column needs the axis selected and Lva chosen. An absent axis adds
                    // no columns, so the next axis moves up by two positions.
                    if ((this._VibrationChannel & VibrationChannel.X) == VibrationChannel.X && (this._VM55LvLva & VM55LvLva.Lva) == VM55LvLva.Lva)
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;               // 基準時間帯比較表
                    }
                    else
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;              // 基準時間帯比較表
                    }
                    iGridCo++;
                }
                // Y
                if (this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                {
                    if ((this._VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y && (this._VM55LvLva & VM55LvLva.Lv) == VM55LvLva.Lv)
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;               // 基準時間帯比較表
                    }
                    else
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;              // 基準時間帯比較表
                    }
                    iGridCo++;
                    if ((this._VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y && (this._VM55LvLva & VM55LvLva.Lva) == VM55LvLva.Lva)
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;               // 基準時間帯比較表
                    }
                    else
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;              // 基準時間帯比較表
                    }
                    iGridCo++;
                }
                // Z
                if (this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                {
                    if ((this._VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z && (this._VM55LvLva & VM55LvLva.Lv) == VM55LvLva.Lv)
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;               // 基準時間帯比較表
                    }
                    else
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;              // 基準時間帯比較表
                    }
                    iGridCo++;
                    if ((this._VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z && (this._VM55LvLva & VM55LvLva.Lva) == VM55LvLva.Lva)
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;               // 基準時間帯比較表
                    }
                    else
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;              // 基準時間帯比較表
                    }
                    iGridCo++;
                }
            }
        }

        /// <summary>
        /// VM57用：振動データの各チャンネル（CH1ch～6ch）表示を更新
        /// VM55と処理は同じなので、UpdateVM55Channelを使用する
        /// </summary>
        /// <param name="reportType">帳票種類</param>
        /// <param name="LdnDisplay">騒音レベルは最低値を表示するかどうか</param>
        public void UpdateVM57Channel(ReportType reportType, bool LdnDisplay)
        {
            // VM57 data uses exactly the VM55 layout, so a change to UpdateVM55Channel affects
            // both machine types.
            UpdateVM55Channel(reportType, LdnDisplay);
        }

        /// <summary>
        /// 振動データの各チャンネル（CH1ch～6ch）表示を更新
        /// </summary>
        /// <param name="reportType">帳票種類</param>
        /// <param name="LdnDisplay">騒音レベルは最低値を表示するかどうか</param>
        public void UpdateVibrationChannel(ReportType reportType, bool LdnDisplay)             
        {
            // Three-axis version for the other machine types: each existing axis gets one series
            // and one column per valid report entry, then two separator columns, with no Lv/Lva
            // filter.
            int iIndex;
            VibrationChannel vIndex;
            int iSerieaCount, iGridIndex, iGridCo;

            // Example with X and Y present, Z absent and two valid report entries. X takes series
            // 0-1, calculated columns 2-3 plus separators 4-5, and grid columns 1-2 plus 3-4. Y
            // takes series 2-3, calculated columns 6-7 plus 8-9, and grid columns 5-6 plus 7-8.
            // iGridCo ends at 9.
            iSerieaCount = 0;
            iGridIndex = 2;
            iGridCo = 1;

            this.legendScrollCalcBar.Position = 0;
            this.legendScrollAverageBar.Position = 0;

            panelRangeOver.Visible = false;

            for (iIndex = 0; iIndex < 3; iIndex++)
            {
                // Common.IndexToVibrationChannel supplies the axis for indices 0 to 2, and that
                // order sets the column order.
                vIndex = Common.IndexToVibrationChannel(iIndex);

                // チャンネルが存在するか
                if (this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(vIndex))
                {
                    // The counters advance for every valid entry even when it is hidden, so the
                    // indices of later axes stay aligned with their series and columns.
                    for (int i = 0; i < _ReportDisplay.Count; i++)
                    {
                        if (_ReportDisplay[i].DataValid)
                        {
                            if ((this._VibrationChannel & vIndex) == vIndex)
                            {
                                tChartCalcValue.Chart.Series[iSerieaCount].Visible = true;          // 算出値グラフ
                                
                                dataGridViewCalcValue.Columns[iGridIndex].Visible = true;           // 測定項目
                                tChartAverageValue.Chart.Series[iSerieaCount].Visible = true;       // 平均値グラフ
                                dataGridViewAveragePerHour.Columns[iGridCo].Visible = true;         // 平均値一覧表
                                dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;           // 基準時間帯比較表
                            }
                            else
                            {
                                tChartCalcValue.Chart.Series[iSerieaCount].Visible = false;         // 算出値グラフ
                                dataGridViewCalcValue.Columns[iGridIndex].Visible = false;          // 測定項目
                                tChartAverageValue.Chart.Series[iSerieaCount].Visible = false;      // 平均値グラフ
                                dataGridViewAveragePerHour.Columns[iGridCo].Visible = false;        // 平均値一覧表
                                dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;          // 基準時間帯比較表
                            }
                            iSerieaCount++;
                            iGridIndex++;
                            iGridCo++;
                        }
                    }

                    // Two separator columns follow every existing axis and are shown or hidden
                    // with that axis.
                    if ((this._VibrationChannel & vIndex) == vIndex)
                    {
                        dataGridViewCalcValue.Columns[iGridIndex].Visible = true;                   // 測定項目
                        iGridIndex++;
                        dataGridViewCalcValue.Columns[iGridIndex].Visible = true;                   // 測定項目
                        iGridIndex++;
                        dataGridViewAveragePerHour.Columns[iGridCo].Visible = true;                 // 平均値一覧表
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;                   // 基準時間帯比較表
                        iGridCo++;
                        dataGridViewAveragePerHour.Columns[iGridCo].Visible = true;                 // 平均値一覧表
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;                   // 基準時間帯比較表
                        iGridCo++;
                    }
                    else
                    {
                        dataGridViewCalcValue.Columns[iGridIndex].Visible = false;                  // 測定項目
                        iGridIndex++;
                        dataGridViewCalcValue.Columns[iGridIndex].Visible = false;                  // 測定項目
                        iGridIndex++;
                        dataGridViewAveragePerHour.Columns[iGridCo].Visible = false;                // 平均値一覧表
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;                  // 基準時間帯比較表
                        iGridCo++;
                        dataGridViewAveragePerHour.Columns[iGridCo].Visible = false;                // 平均値一覧表
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;                  // 基準時間帯比較表
                        iGridCo++;
                    }

                    // The panel shows if any statistics entry is over range for this selected
                    // axis; the search stops at the first match.
                    if ((this._VibrationChannel & vIndex) == vIndex)
                    {
                        for (int j = 0; j <= _StatisticsAverageList.Count - 1; j++)
                        {
                            if (_StatisticsAverageList[j].OverVibrationCalcData(vIndex) == true)
                            {
                                panelRangeOver.Visible = true;
                                break;
                            }
                        }
                    }
                }
            }

            // LdnDisplayはグラフ表示の列番号が多くなるので、再設定
            if (LdnDisplay)
            {
                // One column is skipped first. In the example above the LdnDisplay columns start
                // at 10, so X goes to column 10 and Y to 11.
                iGridCo++;
                // Which axes exist is decided by machine type here: IsVM55ChannelValid for the
                // VM55 family, IsChannelValid otherwise. Each existing axis adds a single column,
                // unlike the Lv/Lva pairs in UpdateVM55Channel.
                if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 ||
                    this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || 
                    this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT ||
                    this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    // X
                    if (this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.X))
                    {
                        if ((this._VibrationChannel & VibrationChannel.X) == VibrationChannel.X)
                        {
                            dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;               // 基準時間帯比較表
                        }
                        else
                        {
                            dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;              // 基準時間帯比較表
                        }
                        iGridCo++;
                    }
                    // Y
                    if (this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                    {
                        if ((this._VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                        {
                            dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;               // 基準時間帯比較表
                        }
                        else
                        {
                            dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;              // 基準時間帯比較表
                        }
                        iGridCo++;
                    }
                    // Z
                    if (this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                    {
                        if ((this._VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                        {
                            dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;               // 基準時間帯比較表
                        }
                        else
                        {
                            dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;              // 基準時間帯比較表
                        }
                        iGridCo++;
                    }
                }
                else
                {
                    // Same one-column-per-axis rule, tested with IsChannelValid; an absent axis
                    // takes no column.
                    if (this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.X))
                    {
                        if ((this._VibrationChannel & VibrationChannel.X) == VibrationChannel.X)
                        {
                            dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;               // 基準時間帯比較表
                        }
                        else
                        {
                            dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;              // 基準時間帯比較表
                        }
                        iGridCo++;
                    }
                    // Y
                    if (this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Y))
                    {
                        if ((this._VibrationChannel & VibrationChannel.Y) == VibrationChannel.Y)
                        {
                            dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;               // 基準時間帯比較表
                        }
                        else
                        {
                            dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;              // 基準時間帯比較表
                        }
                        iGridCo++;
                    }
                    // Z
                    if (this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Z))
                    {
                        if ((this._VibrationChannel & VibrationChannel.Z) == VibrationChannel.Z)
                        {
                            dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;               // 基準時間帯比較表
                        }
                        else
                        {
                            dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;              // 基準時間帯比較表
                        }
                        iGridCo++;
                    }
                }
            }
        }

        /// <summary>
        /// 音響データの各チャンネル（ch-A～ch-D）表示を更新
        /// </summary>
        /// <param name="reportType">帳票種類</param>
        /// <param name="LdnDisplay">騒音レベルは最低値を表示するかどうか</param>
        public void UpdateSoundChannel(ReportType reportType, bool LdnDisplay)
        {
            // Walks the four sound channels. Unlike the vibration paths, a report entry belongs to
            // a channel only when its OctaveIndex equals that channel's data kind from
            // Common.SoundChannelToDataAdditionKind.
            SoundChannel sIndex;
            int iIndex;
            int iSerieaCount, iGridIndex, iGridCo;

            iSerieaCount = 0;
            iGridIndex = 2;
            iGridCo = 1;

            this.legendScrollCalcBar.Position = 0;
            this.legendScrollAverageBar.Position = 0;

            panelRangeOver.Visible = false;
            for (iIndex = 0; iIndex < 4; iIndex++)
            {
                sIndex = Common.IndexToSoundChannel(iIndex);

                // チャンネルが存在するか
                if (this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(sIndex))
                {
                    for (int i = 0; i < _ReportDisplay.Count; i++)
                    {
                        // Invalid entries and entries of other channels take no slot; the counters
                        // advance for each matching entry, whether it is shown or hidden.
                        if (_ReportDisplay[i].DataValid && _ReportDisplay[i].OctaveIndex == Common.SoundChannelToDataAdditionKind(sIndex))
                        {
                            // Example with Main and Sub1 present, each with one matching entry.
                            // Main uses series 0, calculated column 2 with separators 3-4, and
                            // grid column 1 with separators 2-3. Sub1 uses series 1, calculated
                            // column 5 with 6-7, and grid column 4 with 5-6. iGridCo ends at 7.
                            if ((this._SoundChannel & sIndex) == sIndex)
                            {
                                tChartCalcValue.Chart.Series[iSerieaCount].Visible = true;          // 算出値グラフ

                                dataGridViewCalcValue.Columns[iGridIndex].Visible = true;           // 測定項目
                                tChartAverageValue.Chart.Series[iSerieaCount].Visible = true;       // 平均値グラフ
                                dataGridViewAveragePerHour.Columns[iGridCo].Visible = true;         // 平均値一覧表
                                dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;           // 基準時間帯比較表
                            }
                            else
                            {
                                tChartCalcValue.Chart.Series[iSerieaCount].Visible = false;         // 算出値グラフ
                                dataGridViewCalcValue.Columns[iGridIndex].Visible = false;          // 測定項目
                                tChartAverageValue.Chart.Series[iSerieaCount].Visible = false;      // 平均値グラフ
                                dataGridViewAveragePerHour.Columns[iGridCo].Visible = false;        // 平均値一覧表
                                dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;          // 基準時間帯比較表
                            }
                            iSerieaCount++;
                            iGridIndex++;
                            iGridCo++;
                        }
                    }

                    // Two separator columns follow every existing sound channel and are shown or
                    // hidden with its selection.
                    if ((this._SoundChannel & sIndex) == sIndex)
                    {
                        dataGridViewCalcValue.Columns[iGridIndex].Visible = true;                   // 測定項目
                        iGridIndex++;
                        dataGridViewCalcValue.Columns[iGridIndex].Visible = true;                   // 測定項目
                        iGridIndex++;
                        dataGridViewAveragePerHour.Columns[iGridCo].Visible = true;                 // 平均値一覧表
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;                   // 基準時間帯比較表
                        iGridCo++;
                        dataGridViewAveragePerHour.Columns[iGridCo].Visible = true;                 // 平均値一覧表
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;                   // 基準時間帯比較表
                        iGridCo++;
                    }
                    else
                    {
                        dataGridViewCalcValue.Columns[iGridIndex].Visible = false;                  // 測定項目
                        iGridIndex++;
                        dataGridViewCalcValue.Columns[iGridIndex].Visible = false;                  // 測定項目
                        iGridIndex++;
                        dataGridViewAveragePerHour.Columns[iGridCo].Visible = false;                // 平均値一覧表
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;                  // 基準時間帯比較表
                        iGridCo++;
                        dataGridViewAveragePerHour.Columns[iGridCo].Visible = false;                // 平均値一覧表
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;                  // 基準時間帯比較表
                        iGridCo++;
                    }

                    // Same range-over rule as for vibration, tested with OverSoundCalcData; the
                    // first over-range entry shows the panel.
                    if ((this._SoundChannel & sIndex) == sIndex)
                    {
                        for (int j = 0; j <= _StatisticsAverageList.Count - 1; j++)
                        {
                            if (_StatisticsAverageList[j].OverSoundCalcData(sIndex) == true)
                            {
                                panelRangeOver.Visible = true;
                                break;
                            }
                        }
                    }
                }
            }

            // LdnDisplayはグラフ表示の列番号が多くなるので、再設定
            if (LdnDisplay)
            {
                // One column is skipped, then each existing sound channel gets one base-time-zone
                // column in the order Main, Sub1, Sub2, Sub3. In the example above Main lands on
                // column 8 and Sub1 on 9.
                iGridCo++;
                if (this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Main))
                {
                    if ((this._SoundChannel & SoundChannel.Main) == SoundChannel.Main)
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;               // 基準時間帯比較表
                    }
                    else
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;              // 基準時間帯比較表
                    }
                    iGridCo++;
                }
                // Sub1
                if (this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub1))
                {
                    if ((this._SoundChannel & SoundChannel.Sub1) == SoundChannel.Sub1)
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;               // 基準時間帯比較表
                    }
                    else
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;              // 基準時間帯比較表
                    }
                    iGridCo++;
                }
                // Sub2
                if (this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub2))
                {
                    if ((this._SoundChannel & SoundChannel.Sub2) == SoundChannel.Sub2)
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;               // 基準時間帯比較表
                    }
                    else
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;              // 基準時間帯比較表
                    }
                    iGridCo++;
                }
                // Sub3
                if (this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub3))
                {
                    if ((this._SoundChannel & SoundChannel.Sub3) == SoundChannel.Sub3)
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = true;               // 基準時間帯比較表
                    }
                    else
                    {
                        dataGridViewBaseTimeZone.Columns[iGridCo].Visible = false;              // 基準時間帯比較表
                    }
                    iGridCo++;
                }
            }
        }
       
        /// <summary>
        /// VM55/57用:Indexと表示対象のチェック
        /// </summary>
        /// <param name="iIndex">チャンネルのIndex：0～5</param>
        /// <param name="vIndex">取得したVibrationChannel</param>
        /// <param name="freqStr">Lv or Lva</param>
        /// <returns>true：表示対象  false：表示対象外</returns>
        public bool CheckIndexChFreqVM55(int iIndex, out VibrationChannel vIndex, out string freqStr)
        {
            // The result starts as Lv; only indices 1, 3 and 5 switch it to Lva.
            freqStr = "Lv";

            // Indices map in pairs to X (0 and 1) and Y (2 and 3); every other value, including
            // out-of-range ones, falls to Z. For example, 3 gives Y with Lva and 6 gives Z with
            // Lv.
            if (iIndex == 0 || iIndex == 1) // X軸
            {
                if ((this._VibrationChannel & VibrationChannel.X) != VibrationChannel.X)
                {
                    // An unselected axis returns false at once; vIndex is assigned only because C#
                    // requires out parameters to be set before returning.
                    vIndex = VibrationChannel.Z;                // ダミーなので値は何でもいい
                    return false;
                }
                vIndex = VibrationChannel.X;
                if (iIndex == 1)
                {
                    freqStr = "Lva";
                }
            }
            else if (iIndex == 2 || iIndex == 3) // Y軸
            {
                if ((this._VibrationChannel & VibrationChannel.Y) != VibrationChannel.Y)
                {
                    vIndex = VibrationChannel.Z;                // ダミーなので値は何でもいい
                    return false;
                }
                vIndex = VibrationChannel.Y;
                if (iIndex == 3)
                {
                    freqStr = "Lva";
                }
            }
            else                            // Z軸
            {
                if ((this._VibrationChannel & VibrationChannel.Z) != VibrationChannel.Z)
                {
                    vIndex = VibrationChannel.Z;                // ダミーなので値は何でもいい
                    return false;
                }
                vIndex = VibrationChannel.Z;
                if (iIndex == 5)
                {
                    freqStr = "Lva";
                }
            }

            // チャンネルが存在するかチェック
            if (this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(vIndex) == false)
            {
                // A selected axis that is absent from the data is also rejected. The checks run in
                // the order selection, existence, then Lv/Lva.
                return false;
            }

            // Lv/Lvaどちらか一方が選択されているかチェック
            if (freqStr == "Lv")
            {
                // Lv indices need Lv in _VM55LvLva and Lva indices need Lva, so with both chosen,
                // both indices of every selected, existing axis pass.
                if ((this._VM55LvLva & VM55LvLva.Lv) != VM55LvLva.Lv)
                {
                    return false;
                }
            }
            else
            {
                if ((this._VM55LvLva & VM55LvLva.Lva) != VM55LvLva.Lva)
                {
                    return false;
                }
            }

            // 表示対象
            return true;
        }
             
        /// <summary>
        /// VM55/VM57用:Lv/Lvaへ変換する
        /// </summary>
        /// <param name="dak">DataAdditionKind</param>
        /// <returns>入力値がLv/Lvaでなければ、VM55LvLva.Non</returns>
        public VM55LvLva GetVM55LvLva(DataAdditionKind dak)
        {
            // The result starts from Non, so any kind not listed below, such as Main, returns Non.
            // Each listed kind sets exactly one of the two flags.
            VM55LvLva lvLva = VM55LvLva.Non;
            switch (dak)
            {
                case DataAdditionKind.Lvx:
                case DataAdditionKind.Lvy:
                case DataAdditionKind.Lvz:
                    lvLva |= VM55LvLva.Lv;
                    break;

                case DataAdditionKind.Lvax:
                case DataAdditionKind.Lvay:
                case DataAdditionKind.Lvaz:
                    lvLva |= VM55LvLva.Lva;
                    break;
            }
            return lvLva;
        }

        /// <summary>
        /// i_index -> DataAdditionKind
        /// </summary>
        /// <param name="i_index">インデックス</param>
        /// <returns>DataAdditionKind</returns>
        public static DataAdditionKind GetDataAdditionKindOfIndex(int i_index)
        {
            DataAdditionKind vkind;

            // Index 0 to 3 maps to Main, Sub1, Sub2 and Sub3; any other index, negative ones
            // included, gives NoData.
            switch (i_index)
            {
                case 0:
                    vkind = DataAdditionKind.Main;
                    break;
                case 1:
                    vkind = DataAdditionKind.Sub1;
                    break;
                case 2:
                    vkind = DataAdditionKind.Sub2;
                    break;
                case 3:
                    vkind = DataAdditionKind.Sub3;
                    break;
                default:
                    vkind = DataAdditionKind.NoData;
                    break;
            }
            return vkind;
        }
    }
}
