/*
 * Shows a read-only dialog with the measurement information for the files held in an
 * AS60ConversionProject. The caller passes the project in through SetAS60ConversionProject before
 * the form loads. On Load, Init empties the file combo box, and LoadData lists each project entry
 * whose ReportVisble is true, recording in _ProjectDataList which project index each combo row
 * stands for. Picking a row runs comboBoxTargetFile_SelectedIndexChanged, which reads that entry's
 * InformationData and fills, shows, hides, enables or disables each field according to machine
 * type and measurement mode. For NL63-type machines, the cutoff and high-pass text is built
 * channel by channel in MkDspDataLpfNL63 and MkDspDataHpfNL63.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60
{
    public partial class FormMeasInfo : FormConfig
    {
        /// <summary>
        /// Stays null until SetAS60ConversionProject is called; if it is still null at Load,
        /// LoadData disables the whole information group and fills nothing.
        /// </summary>
        private AS60ConversionProject _AS60ConversionProject = null;       //!< このプロジェクトのデータ
        /// <summary>
        /// Key is the combo box row and value is the index into _AS60ConversionProject, because
        /// hidden entries are skipped. For example, if entries 0 and 2 are report-visible and entry
        /// 1 is not, the map is {0→0, 1→2}.
        /// </summary>
        private Dictionary<int, int> _ProjectDataList   // 0～ :プロジェクトデータ連番
                                   = new Dictionary<int, int>();     //!< プロジェクトデータ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormMeasInfo()
        {
            // Builds the designer controls only; no project data is read until the Load event.
            InitializeComponent();
        }

        /// <summary>
        /// フォームのロード時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMeasInfo_Load(object sender, EventArgs e)
        {
            // Init must run before LoadData so the combo rows added next start at index 0, which
            // matches the keys written into _ProjectDataList.
            Init();
            LoadData();
        }

        /// <summary>
        /// ファイル名選択ボックスの選択切り替え処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxTargetFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Turns the selected combo row into the real project index. Every read below goes
            // through _SelectNum, so the map and the combo items must stay in step.
            int _SelectNum = _ProjectDataList[comboBoxTargetFile.SelectedIndex];    // 0～ :プロジェクトデータ連番

            // The machine type decides nearly every show, hide and enable choice that follows, so
            // each block checks InformationData.MachineName again.
            textBoxMachineName.Text = StringAdapter.MachineTypeToStr(_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName);
            // 機械情報 -> Moving間隔時間
            if (Common.IsNL43Series(_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName) &&
                _AS60ConversionProject[_SelectNum].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
            {
                // NL43-series machines show the moving Leq interval only in Leq mode. An
                // NL43-series record in any other mode falls through to the later branches.
                labelMovingLeqInterval.Visible = true;
                textBoxMovingLeqInterval.Visible = true;
                textBoxMovingLeqInterval.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.MovingLeqInterval;
            }
            
            // 機械情報 -> Moving間隔時間
            else if (Common.IsNX43RT63RT(_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName))
            {
                // Hidden first so that this family shows the field only in Leq mode. Without this
                // reset, visibility left over from an earlier selected file would remain.
                labelMovingLeqInterval.Visible = false;
                textBoxMovingLeqInterval.Visible = false;

                // Same Leq-only rule as the NL43 branch, written as a reset followed by a
                // conditional show.
                if (_AS60ConversionProject[_SelectNum].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    // Shown together with its label and filled with the stored interval text.
                    labelMovingLeqInterval.Visible = true;
                    textBoxMovingLeqInterval.Visible = true;
                    // The raw interval string is displayed as stored, with no formatting.
                    textBoxMovingLeqInterval.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.MovingLeqInterval;
                }
            }
            else
            {
                // All other machine types hide the interval field. Its old text is left in the
                // hidden box.
                labelMovingLeqInterval.Visible = false;
                textBoxMovingLeqInterval.Visible = false;
            }


            // 機械情報 -> 製造番号
            switch (_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName)
            {
                // The models listed here show no serial number: the label and box are disabled and
                // the box is cleared so that a previous file's value does not remain.
                case MachineType.NL2X:
                case MachineType.NL21PA1:
                case MachineType.NL22PA1:
                // The VM53 types also get their own measurement-mode and label rules further down.
                case MachineType.VM53A:
                case MachineType.VM53PA1:
                // Both NA28 types are also handled later for the measurement-time and
                // analysis-mode rules.
                case MachineType.NA28:
                case MachineType.NA28SLM:
                // DA40Viewer also leaves the measurement mode empty below.
                case MachineType.DA40Viewer:
                    // The label is disabled together with its box so that the pair looks greyed
                    // out as one unit.
                    labelSerialNoTitle.Enabled = false;
                    textBoxSerialNo.Enabled = false;
                    // Cleared, not just disabled, because the text box keeps its value between
                    // selections.
                    textBoxSerialNo.Text = "";
                    break;

                // Every other machine type shows its stored serial number as is.
                default:
                    labelSerialNoTitle.Enabled = true;
                    textBoxSerialNo.Enabled = true;
                    // The stored string is shown without any change.
                    textBoxSerialNo.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.SerialNumber;
                    break;
            }

            // 機械情報 -> マシンID
            if (Common.HasIndex3(_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName))
            {
                // HasIndex3 is tested first, so a type that matches both checks shows the ID
                // unpadded.
                labelMachineIDTitle.Enabled = true;
                textBoxMachineID.Enabled = true;
                // The stored machine ID is shown as it is.
                textBoxMachineID.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.MachineID;
            }
            else if (Common.HasIndex4(_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName))
            {
                // HasIndex4 types show the ID left-padded with zeros to four characters.
                labelMachineIDTitle.Enabled = true;
                textBoxMachineID.Enabled = true;
                // For example, a stored "12" is shown as "0012". A value that already has four or
                // more characters is left unchanged.
                textBoxMachineID.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.MachineID.PadLeft(4, '0');
            }
            else
            {
                // Types with neither index kind have the machine ID disabled and cleared.
                labelMachineIDTitle.Enabled = false;
                textBoxMachineID.Enabled = false;
                // Clearing here prevents the previous file's ID from showing through.
                textBoxMachineID.Text = "";
            }

            // 機械情報 -> 測定モード
            textBoxMeasMode.Text = "";
            // The box was cleared just above, so DA40Viewer records always show an empty
            // measurement mode.
            if (_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName != MachineType.DA40Viewer)
            {
                // The mode text depends on the machine family; modes that a case below does not
                // list leave the box empty.
                switch (_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName)
                {
                    // On VM53 types, Lp is shown as "Auto1" and Leq as "Auto2".
                    case MachineType.VM53A:
                    case MachineType.VM53PA1:
                        // Any other stored mode matches neither case here, so the box stays empty.
                        switch (_AS60ConversionProject[_SelectNum].Data.InformationData.MeasurementMode)
                        {
                            // Lp on a VM53 type.
                            case StoreMeasurementMode.Lp:
                                // Shown as the device's own label rather than the enum name.
                                textBoxMeasMode.Text = "Auto1";
                                break;

                            // Leq on a VM53 type.
                            case StoreMeasurementMode.Leq:
                                // Shown as the device's second auto label.
                                textBoxMeasMode.Text = "Auto2";
                                break;
                        }
                        // Leaves the outer switch so that the default does not overwrite the text.
                        break;

                    // This family shows Lp as "Lv" and Leq by its enum name.
                    case MachineType.VM55:
                    case MachineType.VX55RT:
                    case MachineType.VM57:
                    case MachineType.VX57RT:

                        // Other modes leave the box empty for this family.
                        switch (_AS60ConversionProject[_SelectNum].Data.InformationData.MeasurementMode)
                        {
                            // Lp on this family.
                            case StoreMeasurementMode.Lp:
                                // Shown as "Lv" instead of the enum name.
                                textBoxMeasMode.Text = "Lv";
                                break;

                            // Leq on this family.
                            case StoreMeasurementMode.Leq:
                                // Shown by its enum name.
                                textBoxMeasMode.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.MeasurementMode.ToString();
                                break;
                        }
                        // Ends the VM55/VM57 case.
                        break;

                    // Every other machine type shows the enum name of its measurement mode.
                    default:
                        // Uses the enum's ToString, so the text is the member name.
                        textBoxMeasMode.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.MeasurementMode.ToString();
                        // Ends the default case.
                        break;
                }
            }

            // 機械情報 -> サンプリングサイクル
            textBoxSamplingCycle.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.SamplingCycle;

            // Only VM53A, and not VM53PA1, gets the seconds unit added to the sampling cycle text.
            if (MachineType.VM53A == _AS60ConversionProject[_SelectNum].Data.InformationData.MachineName)
            {
                // For example, a stored "10" is shown as "10 s".
                textBoxSamplingCycle.Text += " s";
            }

            // 機械情報 -> 測定時間 測定
            textBoxMeasTime.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.MeasurementTime;

            // 機械情報 -> 時間設定
            textBoxCalcTime.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.TimeSetting;

            // 機械情報 -> IntervalTime
            textBoxIntervalTime.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.IntervalTime;

            // 機械情報 -> 解析モード
            textBoxAnalysisMode.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.AnalysisMode.ToString();

            //非表示
            labelSamplingCycleTitle.Visible = false;
            // Sampling cycle and calculation time are both hidden first, and then exactly one pair
            // is shown based on the mode. The VM label swap further down reads the visibility set
            // here, so this step must come before it.
            textBoxSamplingCycle.Visible = false;
            // Hidden here together with its box.
            labelCalcTimeTitle.Visible = false;
            // The box is hidden along with its title.
            textBoxCalcTime.Visible = false;
            // Lp records show the sampling cycle; all other modes show the calculation time.
            if (StoreMeasurementMode.Lp == _AS60ConversionProject[_SelectNum].Data.InformationData.MeasurementMode)
            {
                // Shown for Lp records.
                labelSamplingCycleTitle.Visible = true;
                // The box is shown with its title.
                textBoxSamplingCycle.Visible = true;
            }
            else
            {
                // Shown for every mode other than Lp.
                labelCalcTimeTitle.Visible = true;
                // The box is shown with its title.
                textBoxCalcTime.Visible = true;
            }


            //NA28 or NA28SLM でLeqレコードのみの場合
            if (_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName == MachineType.NA28 ||
                _AS60ConversionProject[_SelectNum].Data.InformationData.MachineName == MachineType.NA28SLM)
            {
                // NA28 types grey out the measurement time when the record is in Leq mode.
                if(_AS60ConversionProject[_SelectNum].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    // Disabled rather than hidden, so the field stays in place.
                    labelMeasTimeTitle.Enabled = false;
                    // Disabled together with its label.
                    textBoxMeasTime.Enabled = false;
                }
                else
                {
                    // Re-enabled because an earlier selection may have disabled it.
                    labelMeasTimeTitle.Enabled = true;
                    // Re-enabled together with its label.
                    textBoxMeasTime.Enabled = true;
                }
            }
            else
            {
                // Every other machine type always has the measurement time enabled.
                labelMeasTimeTitle.Enabled = true;
                // Enabled together with its label.
                textBoxMeasTime.Enabled = true;
            }

            // Analysis mode is enabled only for the machine types listed here. The text was
            // already filled above for every type, so on other types it stays visible but greyed
            // out.
            if (Common.IsNX42RT62RT(_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName) ||
                Common.IsNX43RT63RT(_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName) ||
                _AS60ConversionProject[_SelectNum].Data.InformationData.MachineName == MachineType.NA28 ||
                _AS60ConversionProject[_SelectNum].Data.InformationData.MachineName == MachineType.NA28SLM ||
                _AS60ConversionProject[_SelectNum].Data.InformationData.MachineName == MachineType.SXA1RT ||
                _AS60ConversionProject[_SelectNum].Data.InformationData.MachineName == MachineType.VX55RT)
            {
                // Enabled for the listed types.
                labelAnalysisModeTitle.Enabled = true;
                // Enabled together with its label.
                textBoxAnalysisMode.Enabled = true;
            }
            else
            {
                // Disabled for every other type.
                labelAnalysisModeTitle.Enabled = false;
                // Disabled together with its label.
                textBoxAnalysisMode.Enabled = false;
            }
            // 機械情報 -> 上限周波数
            // 機械情報 -> 下限周波数
            labelUpperLimitFreq.Visible = false;
            // The four limit-frequency controls are hidden first and shown again only for the
            // NX42/NX43 families.
            textBoxUpperLimitFreq.Visible = false;
            // Hidden with the upper-limit pair.
            labelLowerLimitFreq.Visible = false;
            // Hidden with its label.
            textBoxLowerLimitFreq.Visible = false;

            // Only these two families show the power upper and lower limits.
            if (Common.IsNX42RT62RT(_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName) ||
                Common.IsNX43RT63RT(_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName))
            {
                // The stored limit string is shown unchanged.
                textBoxUpperLimitFreq.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.PowerUpperLimit;
                // The lower limit comes from PowerLowerLimit.
                textBoxLowerLimitFreq.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.PowerLowerLimit;
                // All four controls become visible together.
                labelUpperLimitFreq.Visible = true;
                // Visible with its label.
                textBoxUpperLimitFreq.Visible = true;
                // Visible with the upper-limit pair.
                labelLowerLimitFreq.Visible = true;
                // Visible with its label.
                textBoxLowerLimitFreq.Visible = true;
            }


            // 機械情報 -> カットオフ周波数
            switch (_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName)
            {
                // For the NL62 family the cutoff shows the stored LowPassFrequency text directly.
                case MachineType.NL62:
                case MachineType.NL62A:
                case MachineType.NX62RT:
                    // The raw stored string is shown.
                    textBoxCutoffFreq.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.LowPassFrequency;
                    // Visible only for this family and the NL63 family.
                    textBoxCutoffFreq.Visible = true;
                    // Shown together with the box.
                    labelCutoffFreq.Visible = true;
                    break;

                // For the NL63 family the cutoff text is built per channel; see MkDspDataLpfNL63.
                case MachineType.NL63:
                case MachineType.NX63RT:
                    // The text can be empty if no channel or RT condition applies, or if building
                    // it threw.
                    textBoxCutoffFreq.Text = MkDspDataLpfNL63(_SelectNum);
                    // Shown even when the built text is empty.
                    textBoxCutoffFreq.Visible = true;
                    // Shown together with the box.
                    labelCutoffFreq.Visible = true;
                    break;

                // Every other machine type clears and hides the cutoff field.
                default:
                    // Cleared as well as hidden.
                    textBoxCutoffFreq.Text = "";
                    // Hidden together with its label.
                    textBoxCutoffFreq.Visible = false;
                    // Hidden together with the box.
                    labelCutoffFreq.Visible = false;
                    // Ends the cutoff switch.
                    break;
            }


            //VMレコードのみ
            switch(_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName)
            {
                // VM53 types swap the generic sampling-cycle and calc-time titles for VM-specific
                // ones. The VM label copies whatever visibility the Lp/Leq step gave the generic
                // one, and then the generic one is hidden. The text boxes are not touched.
                case MachineType.VM53A:
                case MachineType.VM53PA1:
                    // Copied from the generic title before it is hidden, so this line must stay
                    // above the next one.
                    labelSamplingCycleTitleVM.Visible = labelSamplingCycleTitle.Visible;
                    // Hidden after its visibility has been copied.
                    labelSamplingCycleTitle.Visible = false;
                    // The VM55 variant is not used for VM53 types.
                    labelSamplingCycleTitleVM55.Visible = false;

                    // The calc-time title swaps in the same way, copying first and hiding second.
                    labelCalcTimeTitleVM.Visible = labelCalcTimeTitle.Visible;
                    // Hidden after the copy.
                    labelCalcTimeTitle.Visible = false;
                    // Ends the VM53 case.
                    break;
                // This family uses the VM55 sampling-cycle title and keeps the generic calc-time
                // title, which is why only labelCalcTimeTitleVM is hidden here.
                case MachineType.VM55:
                case MachineType.VX55RT:
                case MachineType.VM57:
                case MachineType.VX57RT:
                    // Copied before the generic title is hidden on the next lines.
                    labelSamplingCycleTitleVM55.Visible = labelSamplingCycleTitle.Visible;
                    // The VM53 variant is not used here.
                    labelSamplingCycleTitleVM.Visible = false;
                    // Hidden after the copy.
                    labelSamplingCycleTitle.Visible = false;

                    // The generic calc-time title stays as the Lp/Leq step set it.
                    labelCalcTimeTitleVM.Visible = false;
                    // Ends this case.
                    break;

                // DA40Viewer is listed but takes the same path as all other types: both
                // VM-specific titles are hidden and the generic ones are left as they were.
                case MachineType.DA40Viewer:
                default:
                    // Hidden for non-VM types.
                    labelSamplingCycleTitleVM.Visible = false;
                    // Hidden for non-VM types.
                    labelSamplingCycleTitleVM55.Visible = false;

                    // Hidden for non-VM types.
                    labelCalcTimeTitleVM.Visible = false;
                    // Ends the label switch.
                    break;
            }

            // 機械情報 -> ハイパス
            switch (_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName)
            {
                // The high-pass rule mirrors the cutoff rule: the NL62 family shows the stored
                // HighPassMode directly.
                case MachineType.NL62:
                case MachineType.NL62A:
                case MachineType.NX62RT:
                    // Made visible together with its box.
                    labelHPFMode.Visible = true;
                    // Shown for the NL62 family.
                    textBoxHPFMode.Visible = true;
                    // The raw stored mode is shown.
                    textBoxHPFMode.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.HighPassMode;
                    // Ends this case.
                    break;

                // The NL63 family builds an On/Off string per channel; see MkDspDataHpfNL63.
                case MachineType.NL63:
                case MachineType.NX63RT:
                    // Made visible together with its box.
                    labelHPFMode.Visible = true;
                    // Shown for the NL63 family.
                    textBoxHPFMode.Visible = true;
                    // The built string may be empty.
                    textBoxHPFMode.Text = MkDspDataHpfNL63(_SelectNum);
                    // Ends this case.
                    break;

                // Every other type clears and hides the high-pass field.
                default:
                    // Cleared as well as hidden.
                    textBoxHPFMode.Text = "";
                    // Hidden together with its box.
                    labelHPFMode.Visible = false;
                    // Hidden together with its label.
                    textBoxHPFMode.Visible = false;
                    // Ends the high-pass switch.
                    break;
            }








            //VX55RT/VX57RTレコードのみ
            switch(_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName)
            {
                // Only the two RT vibration types show the measured frequency band, taken from
                // Band_Frequency.
                case MachineType.VX55RT:
                case MachineType.VX57RT:
                    // The stored band text is shown unchanged.
                    textBoxFreqBandMeas.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.Band_Frequency;
                    // Visible only for these two types.
                    textBoxFreqBandMeas.Visible = true;
                    // Shown together with the box.
                    labelFreqBandMeas.Visible = true;
                    // Ends this case.
                    break;

                // VM57 is listed but shares the default path, so its band field is cleared and
                // hidden.
                case MachineType.VM57:
                default:
                    // Cleared as well as hidden.
                    textBoxFreqBandMeas.Text = "";
                    // Hidden together with its label.
                    textBoxFreqBandMeas.Visible = false;
                    // Hidden together with the box.
                    labelFreqBandMeas.Visible = false;
                    // Ends the band switch.
                    break;
            }

            //VX57RTレコードのみ
            switch (_AS60ConversionProject[_SelectNum].Data.InformationData.MachineName)
            {
                // VM57 and VX57RT show the dB reference value.
                case MachineType.VM57:
                case MachineType.VX57RT:
                    // The stored DBStandard text is shown unchanged.
                    textBoxDBStandard.Text = _AS60ConversionProject[_SelectNum].Data.InformationData.DBStandard;
                    // Visible only for these two types.
                    textBoxDBStandard.Visible = true;
                    // Shown together with the box.
                    labelDBStandard.Visible = true;
                    // Ends this case.
                    break;

                // Other types only hide the field; unlike the blocks above, the old text is not
                // cleared.
                default:
                    // Hidden without clearing its text.
                    textBoxDBStandard.Visible = false;
                    // Hidden together with the box.
                    labelDBStandard.Visible = false;
                    // Ends the last switch.
                    break;
            }
        }

        /// <summary>
        /// OKボタンのクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was opened with ShowDialog. No data is
            // written back, because every field is read-only.
            DialogResult = DialogResult.OK;
        }



        /// <summary>
        /// 初期処理
        /// </summary>
        private void Init()
        {
            // ファイル名選択ボックス
            comboBoxTargetFile.Items.Clear();
        }

        /// <summary>
        /// データ読み込み
        /// </summary>
        private void LoadData()
        {
            // Without a project there is nothing to list, so the group is disabled and the combo
            // box stays empty.
            if (_AS60ConversionProject == null)
            {
                // Disables all the information fields at once.
                groupBoxMeasInfo.Enabled = false;
                // Returns early, so the combo box gets no rows and no selection.
                return;
            }

            // ファイル名選択ボックス
            for (int i = 0; i <= _AS60ConversionProject.Count - 1; i++)
            {
                // Only entries flagged as report-visible become selectable. The others get no
                // combo row and no map entry.
                if (_AS60ConversionProject[i].ReportVisble == true)
                {
                    // The row shows the stored file name of the entry.
                    comboBoxTargetFile.Items.Add(_AS60ConversionProject[i].Data.InformationData.StoreFileName.ToString());
                    // Count - 1 is the index of the row just added, which ties that row to project
                    // index i.
                    _ProjectDataList.Add(comboBoxTargetFile.Items.Count - 1, i);
                }
            }


            // 測定情報内容ボックスの使用可、不可の設定
            if (comboBoxTargetFile.Items.Count <= 0)
            {
                // レポート可視データが存在しない場合
                groupBoxMeasInfo.Enabled = false;
                // With no visible entries, no row exists to select, so the method returns before
                // SelectedIndex is set.
                return;
            }
            else
            {
                // Enabled again for the case where it was turned off earlier.
                groupBoxMeasInfo.Enabled = true;
            }

            // 最初に見つかったデータのファイル名を表示する
            comboBoxTargetFile.SelectedIndex = 0;
        }

        /// <summary>
        /// プロジェクトデータの設定
        /// </summary>
        /// <param name="aS60ConversionProject"></param>
        public void SetAS60ConversionProject(AS60ConversionProject aS60ConversionProject)
        {
            // Must be called before the form is shown, because LoadData reads this field during
            // Load.
            _AS60ConversionProject = aS60ConversionProject;
        }

        /// <summary>
        /// LPFの設定値をモニタ表示用の文字列に変換する(NL-63用)
        /// </summary>
        /// <param name="setting">設定したLPF周波数の文字列</param>
        /// <returns>モニタ表示用の文字列</returns>
        /// 
        private string LpfSettingToString(string setting)
        {
            // Only these two exact strings map to a frequency. Any other value, null included, is
            // shown as "Off".
            switch (setting)
            {
                // Exact match is needed; a different spelling falls to "Off".
                case @"Z(LPF100Hz)":
                    // Shown as the plain frequency.
                    return "100Hz";

                // Exact match for the second setting.
                case @"Z(LPF500Hz)":
                    // Shown as the plain frequency.
                    return "500Hz";

                // Every other value, null included, is shown as "Off".
                default:
                    // Default text for any unmatched value.
                    return "Off";
            }
        }

        #region データセットしてからコールする専用、のメソッド =====================================

        // NL63のHPFのフィルター設定を取得する
        private string MkDspDataHpfNL63(int _SelectNum)
        {
            // Each channel whose attribute is "On" adds a part such as "Main：On", and parts are
            // joined with " / ". High-pass counts as On only when the channel's frequency setting
            // is exactly "Z(HPF)". For example, Main On with "Z(HPF)", Sub1 On with any other
            // value, AnalysisMode "Octave", Additional_Band "Off" and Band_Frequency "Z(HPF)"
            // gives "Main：On / Sub1：Off / RT1：On".
            string _BuffStr = string.Empty;
            // Any exception while reading the record makes the method return an empty string
            // instead of failing.
            try
            {
                // Main
                if ("On" == _AS60ConversionProject[_SelectNum].Data.InformationData.AttributeMainChannel)
                {
                    // The separator is added only when some text is already present, so the result
                    // never starts with " / ".
                    if (string.Empty != _BuffStr)
                    {
                        // Joins this part to the earlier ones.
                        _BuffStr += " / ";
                    }

                    // Adds the Main part with its On/Off state.
                    _BuffStr += @"Main：" +
                        ("Z(HPF)" == _AS60ConversionProject[_SelectNum].Data.InformationData.AttributeFreqMain
                        ?"On"
                        :"Off");
                        
                }
                // Sub1
                if ("On" == _AS60ConversionProject[_SelectNum].Data.InformationData.AttributeSubChannel1)
                {
                    // The separator is added only after an earlier part.
                    if (string.Empty != _BuffStr)
                    {
                        // Joins this part to the earlier ones.
                        _BuffStr += " / ";
                    }

                    // Adds the Sub1 part with its On/Off state.
                    _BuffStr += @"Sub1：" +
                        ("Z(HPF)" == _AS60ConversionProject[_SelectNum].Data.InformationData.AttributeFreqSub1
                        ? "On"
                        : "Off");
                }

                // Sub2
                if ("On" == _AS60ConversionProject[_SelectNum].Data.InformationData.AttributeSubChannel2)
                {
                    // The separator is added only after an earlier part.
                    if (string.Empty != _BuffStr)
                    {
                        // Joins this part to the earlier ones.
                        _BuffStr += " / ";
                    }

                    // Adds the Sub2 part with its On/Off state.
                    _BuffStr += @"Sub2：" +
                        ("Z(HPF)" == _AS60ConversionProject[_SelectNum].Data.InformationData.AttributeFreqSub2
                        ? "On"
                        : "Off");
                }

                // Sub3
                if ("On" == _AS60ConversionProject[_SelectNum].Data.InformationData.AttributeSubChannel3)
                {
                    // The separator is added only after an earlier part.
                    if (string.Empty != _BuffStr)
                    {
                        // Joins this part to the earlier ones.
                        _BuffStr += " / ";
                    }

                    // Adds the Sub3 part with its On/Off state.
                    _BuffStr += @"Sub3：" +
                        ("Z(HPF)" == _AS60ConversionProject[_SelectNum].Data.InformationData.AttributeFreqSub3
                        ? "On"
                        : "Off");
                }

                // RT1/RT2
                if ("Octave" == _AS60ConversionProject[_SelectNum].Data.InformationData.AnalysisMode &&
                        "On" == _AS60ConversionProject[_SelectNum].Data.InformationData.Additional_Band ||
                    "1/3 Octave" == _AS60ConversionProject[_SelectNum].Data.InformationData.AnalysisMode &&
                        "On" == _AS60ConversionProject[_SelectNum].Data.InformationData.Additional_Band ||
                    "Octave + 1/3 Octave" == _AS60ConversionProject[_SelectNum].Data.InformationData.AnalysisMode)
                {
                    // && binds tighter than ||, so this branch covers Octave or 1/3 Octave with
                    // Additional_Band "On", or "Octave + 1/3 Octave" whatever the band flag. These
                    // cases list RT1 and RT2, which share one value.
                    if (string.Empty != _BuffStr)
                    {
                        // Joins the RT part to the channel parts.
                        _BuffStr += " / ";
                    }

                    // One On/Off value from Band_Frequency is used for both RT entries.
                    var tmp = "Z(HPF)" ==
                        _AS60ConversionProject[_SelectNum].Data.InformationData.Band_Frequency
                        ? "On"
                        : "Off";
                    // Adds RT1 with the shared value.
                    _BuffStr += @"RT1：" + tmp;
                    // The " / " is built into this literal, so RT2 always follows RT1 directly.
                    _BuffStr += @" / RT2：" + tmp;
                }
                else if ("Octave" == _AS60ConversionProject[_SelectNum].Data.InformationData.AnalysisMode &&
                        "Off" == _AS60ConversionProject[_SelectNum].Data.InformationData.Additional_Band ||
                    "1/3 Octave" == _AS60ConversionProject[_SelectNum].Data.InformationData.AnalysisMode &&
                        "Off" == _AS60ConversionProject[_SelectNum].Data.InformationData.Additional_Band)
                {
                    // Octave or 1/3 Octave with Additional_Band "Off" lists RT1 only. Any other
                    // analysis mode adds no RT part.
                    if (string.Empty != _BuffStr)
                    {
                        // Joins the RT part to the channel parts.
                        _BuffStr += " / ";
                    }
                    // The RT1 value comes from Band_Frequency.
                    var tmp = "Z(HPF)" ==
                        _AS60ConversionProject[_SelectNum].Data.InformationData.Band_Frequency
                        ? "On"
                        : "Off";
                    // Adds RT1 only.
                    _BuffStr += @"RT1：" + tmp;
                }
            }
            catch (Exception)
            {
                // Discards any partly built text, so the field shows empty instead.
                _BuffStr = string.Empty;
            }

            // Empty when no channel is "On" and the analysis mode matches neither RT branch.
            return _BuffStr;
        }

        // NL63のLPFのフィルター設定を取得する
        private string MkDspDataLpfNL63(int _SelectNum)
        {
            // Same channel and RT structure as MkDspDataHpfNL63, but each value goes through
            // LpfSettingToString. For example, Main On with "Z(LPF500Hz)" and AnalysisMode "Octave
            // + 1/3 Octave" with Band_Frequency "Z(LPF100Hz)" gives "Main：500Hz / RT1：100Hz /
            // RT2：100Hz".
            string _BuffStr = string.Empty;
            // Any exception while reading the record yields an empty string.
            try
            {
                // Main
                if ("On" == _AS60ConversionProject[_SelectNum].Data.InformationData.AttributeMainChannel)
                {
                    // The separator is added only after an earlier part.
                    if (string.Empty != _BuffStr)
                    {
                        // Joins this part to the earlier ones.
                        _BuffStr += " / ";
                    }

                    // Adds the Main part with its LPF text.
                    _BuffStr += @"Main：" + LpfSettingToString(_AS60ConversionProject[_SelectNum].Data.InformationData.AttributeFreqMain);
                }
                // Sub1
                if ("On" == _AS60ConversionProject[_SelectNum].Data.InformationData.AttributeSubChannel1)
                {
                    // The separator is added only after an earlier part.
                    if (string.Empty != _BuffStr)
                    {
                        // Joins this part to the earlier ones.
                        _BuffStr += " / ";
                    }

                    // Adds the Sub1 part with its LPF text.
                    _BuffStr += @"Sub1：" + LpfSettingToString(_AS60ConversionProject[_SelectNum].Data.InformationData.AttributeFreqSub1);
                }

                // Sub2
                if ("On" == _AS60ConversionProject[_SelectNum].Data.InformationData.AttributeSubChannel2)
                {
                    // The separator is added only after an earlier part.
                    if (string.Empty != _BuffStr)
                    {
                        // Joins this part to the earlier ones.
                        _BuffStr += " / ";
                    }

                    // Adds the Sub2 part with its LPF text.
                    _BuffStr += @"Sub2：" + LpfSettingToString(_AS60ConversionProject[_SelectNum].Data.InformationData.AttributeFreqSub2);
                }

                // Sub3
                if ("On" == _AS60ConversionProject[_SelectNum].Data.InformationData.AttributeSubChannel3)
                {
                    // The separator is added only after an earlier part.
                    if (string.Empty != _BuffStr)
                    {
                        // Joins this part to the earlier ones.
                        _BuffStr += " / ";
                    }

                    // Adds the Sub3 part with its LPF text.
                    _BuffStr += @"Sub3：" + LpfSettingToString(_AS60ConversionProject[_SelectNum].Data.InformationData.AttributeFreqSub3);
                }

                // RT1/RT2
                if ("Octave" == _AS60ConversionProject[_SelectNum].Data.InformationData.AnalysisMode &&
                        "On" == _AS60ConversionProject[_SelectNum].Data.InformationData.Additional_Band ||
                    "1/3 Octave" == _AS60ConversionProject[_SelectNum].Data.InformationData.AnalysisMode &&
                        "On" == _AS60ConversionProject[_SelectNum].Data.InformationData.Additional_Band ||
                    "Octave + 1/3 Octave" == _AS60ConversionProject[_SelectNum].Data.InformationData.AnalysisMode)
                {
                    // Same precedence as the high-pass version: "Octave + 1/3 Octave" always lists
                    // both RT entries, whatever Additional_Band says.
                    if (string.Empty != _BuffStr)
                    {
                        // Joins the RT part to the channel parts.
                        _BuffStr += " / ";
                    }

                    // One converted band value is shared by RT1 and RT2.
                    var tmp = LpfSettingToString(_AS60ConversionProject[_SelectNum].Data.InformationData.Band_Frequency);
                    // Adds RT1 with the shared value.
                    _BuffStr += @"RT1：" + tmp;
                    // The separator is built into this literal.
                    _BuffStr += @" / RT2：" + tmp;
                }
                else if ("Octave" == _AS60ConversionProject[_SelectNum].Data.InformationData.AnalysisMode &&
                            "Off" == _AS60ConversionProject[_SelectNum].Data.InformationData.Additional_Band ||
                        "1/3 Octave" == _AS60ConversionProject[_SelectNum].Data.InformationData.AnalysisMode &&
                            "Off" == _AS60ConversionProject[_SelectNum].Data.InformationData.Additional_Band)
                {
                    // The single-RT case for Octave or 1/3 Octave with the extra band off.
                    if (string.Empty != _BuffStr)
                    {
                        // Joins the RT part to the channel parts.
                        _BuffStr += " / ";
                    }

                    // The RT1 value comes from Band_Frequency.
                    var tmp = LpfSettingToString(_AS60ConversionProject[_SelectNum].Data.InformationData.Band_Frequency);
                    // Adds RT1 only.
                    _BuffStr += @"RT1：" + tmp;
                }

            }
            catch (Exception)
            {
                // Discards any partly built text.
                _BuffStr = string.Empty;
            }

            // Empty when nothing applies or an exception was caught.
            return _BuffStr;
        }
        #endregion

    }
}
