/*
 * Backs a dialog that edits the Y-axis scale of up to 32 graphs, one per item of an
 * AS60ConversionProject, along with vibration overview settings kept in the shared AS60Config
 * instance. Init maps each numbered row of controls to a zero-based index, and the Load handler
 * then fills those rows and the overview controls from the project and the config. Row handlers
 * keep a row's limit boxes read-only unless its scale is Manual and its check box is clear. The
 * bulk-apply group pushes one scale or limit value to every checked row. OK runs CheckData over
 * every row and writes back through SetData only if no row throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class FormGraphConfig : FormConfig
    {
        #region メンバ変数
        /// <summary>
        /// Project whose items each supply one graph row. Load reads it first, so the
        /// AS60ConversionProject property must be set before the form loads, or the first access
        /// throws a NullReferenceException.
        /// </summary>
        private AS60ConversionProject _AS60ConversionProject;

        /// <summary>
        /// These seven dictionaries are created and filled in Init. Each uses key i for the
        /// designer control numbered i+1 and for project item i, so every handler can treat a row
        /// as one index across all of them. Keys run from 0 to 31 only, so the project is expected
        /// to hold at most 32 items.
        /// </summary>
        private Dictionary<int,Panel> _PanelGraphList;
        private Dictionary<int,CheckBox> _CheckedBoxGraphList;
        private Dictionary<int,ComboBox> _ComboBoxScaleList;
        private Dictionary<int, TextBox> _TextBoxUpperLimitList;
        private Dictionary<int, Label> _labelUpperLimitUnitList;
        private Dictionary<int, TextBox> _TextBoxLowerLimitList;
        private Dictionary<int, Label> _labelLowerLimitUnitList;

        #endregion

        #region メソッド
        public FormGraphConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the dialog once the form is loaded. Overview controls are set from AS60Config,
        /// then one row per project item is set from that item's AnalysisScale, and the bulk-apply
        /// group is enabled or disabled last.
        /// </summary>
        private void FormGraphConfig_Load(object sender, EventArgs e)
        {
            // Must run first, because the dictionaries and the combo box items used below are only
            // created inside Init.
            Init();

            // The enum value is used directly as an index, so it relies on Init adding the four
            // machine display types in ALL, Sound, Vibration, Etc order.
            comboBoxMachineType.SelectedIndex = (int)_AS60ConversionProject.ReviewMachineType;

            // Maps the stored channel to the three designer items in X, Y, Z order. Any other
            // value leaves the combo box with no selection.
            switch(AS60Config.Instance().AnalysisConfig.SelectChannel)
            {
                case VibrationChannel.X:
                    comboBoxOverViewChannel.SelectedIndex = 0;
                    break;
                case VibrationChannel.Y:
                    comboBoxOverViewChannel.SelectedIndex = 1;
                    break;
                case VibrationChannel.Z:
                    comboBoxOverViewChannel.SelectedIndex = 2;
                    break;
            }

            // Indices 0 to 7 follow the item order built in Init, where the three fixed kinds come
            // first and LN1 to LN5 follow. SetData uses the same mapping in reverse.
            switch(AS60Config.Instance().AnalysisConfig.VibrationDataType)
            {
                case DataKind.Leq:
                    comboBoxOverViewCalc.SelectedIndex = 0;
                    break;
                case DataKind.Lmax:
                    comboBoxOverViewCalc.SelectedIndex = 1;
                    break;
                case DataKind.Lmin:
                    comboBoxOverViewCalc.SelectedIndex = 2;
                    break;
                case DataKind.LN1:
                    comboBoxOverViewCalc.SelectedIndex = 3;
                    break;
                case DataKind.LN2:
                    comboBoxOverViewCalc.SelectedIndex = 4;
                    break;
                case DataKind.LN3:
                    comboBoxOverViewCalc.SelectedIndex = 5;
                    break;
                case DataKind.LN4:
                    comboBoxOverViewCalc.SelectedIndex = 6;
                    break;
                case DataKind.LN5:
                    comboBoxOverViewCalc.SelectedIndex = 7;
                    break;

            }

            // Only the exact strings "Lv" and "Lva" select an item. Any other stored text leaves
            // no selection, and SetData then keeps the stored string unchanged.
            if (AS60Config.Instance().AnalysisConfig.VibrationLvLva == "Lv")
            {
                comboBoxOverViewLvLva.SelectedIndex = 0;
            }
            else if (AS60Config.Instance().AnalysisConfig.VibrationLvLva == "Lva")
            {
                comboBoxOverViewLvLva.SelectedIndex = 1;
            }
            
            // The band range enum is cast straight to an index. SetData maps index 0 back to
            // Range80Hz and index 1 back to Range160Hz.
            comboBoxOverViewRange.SelectedIndex = (int)AS60Config.Instance().AnalysisConfig.VX55RTBandRange;

            // Only one of the two radio buttons is checked. If the stored value matches neither
            // case, neither button is checked, and SetData then leaves SelectGradation as it was.
            switch (AS60Config.Instance().AnalysisConfig.SelectGradation)
            {
                case VibrationGradation.Channel:
                    radioButtonGradationChannel.Checked = true;
                    break;
                case VibrationGradation.Calc:
                    radioButtonGradationCalc.Checked = true;
                    break;
            }

            // Without the AS60VM flag the whole vibration group is disabled, but its controls
            // still hold the values set above, so SetData writes them back unchanged.
            if( !(HaspInfo.Instance().AS60VM))
            {
                groupBoxVibration.Enabled = false;
            }
            // The range selector is usable only when either the VX55RT flag or DemoMode is set.
            if (!(HaspInfo.Instance().VX55RT) && !(HaspInfo.Instance().DemoMode))
            {
                comboBoxOverViewRange.Enabled = false;
            }
            // With no items there are no rows to edit. The group is disabled and the method
            // returns before the row loop and before CheckApplyControlEnabled runs.
            if(_AS60ConversionProject.Count <= 0)
            {
                groupBoxGraphConfig.Enabled = false;
                return;
            }

            // Only rows 0 to Count-1 are enabled and filled. For example, with 3 items, rows for
            // graphs 1 to 3 become enabled and the other 29 panels are not touched here.
            for(int i=0; i<_AS60ConversionProject.Count; i++)
            {
                _PanelGraphList[i].Enabled = true;

                // Setting SelectedIndex raises comboBoxScale_SelectedIndexChanged. That is how
                // each row's limit boxes become read-only for Auto or editable for Manual, before
                // the limit text is filled in.
                _ComboBoxScaleList[i].SelectedIndex = (int)_AS60ConversionProject[i].Analysis.AnalysisScale.YScaleMode;
                _TextBoxUpperLimitList[i].Text = _AS60ConversionProject[i].Analysis.AnalysisScale.YScaleUpper.ToString();
                _TextBoxLowerLimitList[i].Text = _AS60ConversionProject[i].Analysis.AnalysisScale.YScaleLower.ToString();

                // An empty AnotherUnit keeps the designer's unit label text. A non-empty unit
                // replaces both unit labels of the row, matching the unit that CheckDataItem uses
                // in its range messages.
                if(_AS60ConversionProject[i].Data.InformationData.AnotherUnit != "")
                {
                    _labelUpperLimitUnitList[i].Text = _AS60ConversionProject[i].Data.InformationData.AnotherUnit;
                    _labelLowerLimitUnitList[i].Text = _AS60ConversionProject[i].Data.InformationData.AnotherUnit;
                }
            }
            // No box is checked on first load, so this normally leaves the bulk-apply group
            // disabled.
            CheckApplyControlEnabled();
        }

        /// <summary>
        /// Checks only the rows backed by project items. Each assignment raises
        /// checkBoxGraph_CheckedChanged, which locks that row and updates the bulk-apply group.
        /// </summary>
        private void buttonAll_Click(object sender, EventArgs e)
        {
            for (int i=0; i<_AS60ConversionProject.Count; i++)
            {
                _CheckedBoxGraphList[i].Checked = true;
            }
        }

        /// <summary>
        /// Clears the rows backed by project items. Through checkBoxGraph_CheckedChanged each row
        /// unlocks again according to its own scale mode.
        /// </summary>
        private void buttonAllCancel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _AS60ConversionProject.Count; i++)
            {
                _CheckedBoxGraphList[i].Checked = false;
            }
        }

        /// <summary>
        /// Shared by all 32 check boxes. A checked row is locked so that only the bulk-apply group
        /// changes it, and an unchecked row gets back its own editing state.
        /// </summary>
        private void checkBoxGraph_CheckedChanged(object sender, EventArgs e)
        {
            // The row is found by comparing references against every check box, and the loop stops
            // at the first match.
            for (int i = 0; i < _CheckedBoxGraphList.Count; i++)
            {
                if ((sender as CheckBox) == _CheckedBoxGraphList[i])
                {
                    if ((sender as CheckBox).Checked)
                    {
                        // A checked row ignores direct edits: its scale selector is disabled and
                        // both limit boxes become read-only whatever the mode.
                        _ComboBoxScaleList[i].Enabled = false;
                        _TextBoxUpperLimitList[i].ReadOnly = true;
                        _TextBoxLowerLimitList[i].ReadOnly = true;
                    }
                    else
                    {
                        // After unchecking, the limit boxes follow the row's scale mode. Auto
                        // keeps them read-only, and Manual makes them editable. The items are
                        // YScaleModeCode values, so ToString compares enum names.
                        _ComboBoxScaleList[i].Enabled = true;
                        if (_ComboBoxScaleList[i].SelectedItem.ToString() == YScaleModeCode.Auto.ToString())
                        {
                            _TextBoxUpperLimitList[i].ReadOnly = true;
                            _TextBoxLowerLimitList[i].ReadOnly = true;
                        }
                        else
                        {
                            _TextBoxUpperLimitList[i].ReadOnly = false;
                            _TextBoxLowerLimitList[i].ReadOnly = false;
                        }
                    }
                    break;
                }
            }
            // Recounts every check box so the bulk-apply group is enabled exactly while at least
            // one row is checked.
            CheckApplyControlEnabled();
        }


        /// <summary>
        /// Filters keys for a numeric limit box. A '.' is refused when the text already has one or
        /// is empty, so "12" then '.' gives "12." while '.' in an empty box is dropped. Digits,
        /// backspace and '-' pass, and any other character is marked handled and so discarded.
        /// </summary>
        private void textBoxLimit_KeyPress( object sender, KeyPressEventArgs e )
        {
            // The dot test looks at the whole Text, not at the caret position or the selection.
            if( e.KeyChar == '.')
            {
                if( ( sender as TextBox ).Text.IndexOf( "." ) >= 0 || ( sender as TextBox ).Text.Length == 0)
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    return;
                }
            }
            // Keys outside '0' to '9' are refused unless they are backspace or '-'. Keys inside
            // that range fall through unhandled and are typed normally.
            if( e.KeyChar < '0' || e.KeyChar > '9' )
            {
                if( e.KeyChar != 0x8 && e.KeyChar != '-'  )
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    return;
                }
            }

        }

        /// <summary>
        /// Choosing a bulk scale updates the bulk controls and at once copies the chosen index to
        /// every checked row. Auto makes the bulk limit boxes read-only and disables Apply, and
        /// Manual unlocks both.
        /// </summary>
        private void comboBoxCheckApplyScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxCheckApplyScale.SelectedItem.ToString() == YScaleModeCode.Auto.ToString())
            {
                textBoxCheckApplyUpperLimit.ReadOnly = true;
                textBoxCheckApplyLowerLimit.ReadOnly = true;
                buttonApply.Enabled = false;
            }
            else
            {
                textBoxCheckApplyUpperLimit.ReadOnly = false;
                textBoxCheckApplyLowerLimit.ReadOnly = false;
                buttonApply.Enabled = true;
            }

            // Checked rows take the bulk index and stay locked. Unchecked rows get their own state
            // back, the same way checkBoxGraph_CheckedChanged does it.
            for(int i=0; i<_AS60ConversionProject.Count; i++)
            {
                if (_CheckedBoxGraphList[i].Checked)
                {
                    // Setting the index raises comboBoxScale_SelectedIndexChanged, which makes the
                    // limit boxes editable for Manual. The three lines after it must stay below
                    // this one so the checked row ends up locked again.
                    _ComboBoxScaleList[i].SelectedIndex = comboBoxCheckApplyScale.SelectedIndex;
                    _ComboBoxScaleList[i].Enabled = false;
                    _TextBoxUpperLimitList[i].ReadOnly = true;
                    _TextBoxLowerLimitList[i].ReadOnly = true;
                }
                else
                {
                    // An unchecked row keeps its own scale selection, and its limit boxes follow
                    // that selection.
                    _ComboBoxScaleList[i].Enabled = true;
                    if (_ComboBoxScaleList[i].SelectedItem.ToString() == YScaleModeCode.Auto.ToString())
                    {
                        _TextBoxUpperLimitList[i].ReadOnly = true;
                        _TextBoxLowerLimitList[i].ReadOnly = true;
                    }
                    else
                    {
                        _TextBoxUpperLimitList[i].ReadOnly = false;
                        _TextBoxLowerLimitList[i].ReadOnly = false;
                    }
                }
            }
        }

        /// <summary>
        /// Enter copies the current bulk selection to every checked row. This works even when the
        /// index did not change, which raises no SelectedIndexChanged event.
        /// </summary>
        private void comboBoxCheckApplyScale_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                for (int i = 0; i < _AS60ConversionProject.Count; i++)
                {
                    if (_CheckedBoxGraphList[i].Checked)
                    {
                        _ComboBoxScaleList[i].SelectedIndex = comboBoxCheckApplyScale.SelectedIndex;
                    }
                }
            }
        }

        /// <summary>
        /// 上限値適用時に一括処理を行う処理
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">KeyPressEventArgs</param>
        private void textBoxCheckApplyUpperLimit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The dot rule matches textBoxLimit_KeyPress: a second dot, or a dot in an empty box,
            // is refused.
            if (e.KeyChar == '.')
            {
                if ((sender as TextBox).Text.IndexOf(".") >= 0 || (sender as TextBox).Text.Length == 0)
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    return;
                }
            }
            // Enter copies the bulk text as typed, without parsing or trimming, into the
            // upper-limit box of each checked row. Validation happens only later, in CheckDataItem
            // when OK is pressed.
            if (e.KeyChar == '\r')
            {
                for (int i = 0; i < _AS60ConversionProject.Count; i++)
                {
                    if (_CheckedBoxGraphList[i].Checked)
                    {
                        _TextBoxUpperLimitList[i].Text = textBoxCheckApplyUpperLimit.Text;
                    }
                }
                return;
            }
            // Same filter as textBoxLimit_KeyPress. Since Enter is handled just above, it is never
            // refused here.
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                if (e.KeyChar != 0x8 && e.KeyChar != '-')
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// 下限値適用時に一括処理を行う処理
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">KeyPressEventArgs</param>
        private void textBoxCheckApplyLowerLimit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The dot rule matches the upper-limit bulk box.
            if (e.KeyChar == '.')
            {
                if ((sender as TextBox).Text.IndexOf(".") >= 0 || (sender as TextBox).Text.Length == 0)
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    return;
                }
            }
            // Enter copies the bulk text unparsed into the lower-limit box of each checked row. As
            // with the upper bound, checks happen on OK.
            if (e.KeyChar == '\r')
            {
                for (int i = 0; i < _AS60ConversionProject.Count; i++)
                {
                    if (_CheckedBoxGraphList[i].Checked)
                    {
                        _TextBoxLowerLimitList[i].Text = textBoxCheckApplyLowerLimit.Text;
                    }
                }
                return;
            }
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                if (e.KeyChar != 0x8 && e.KeyChar != '-')
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Validates every row before writing. If any row throws, the dialog stays open with
        /// DialogResult unset, and SetData never runs, so no project or config value is partly
        /// written.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Stops at the first row that fails, so only that row's problem is raised.
                CheckData();
            }
            catch (RangeError)
            {
                return;
            }
            catch (RangeInformation)
            {
                return;
            }
            // Runs only after all rows passed. Setting DialogResult to OK then closes a dialog
            // shown with ShowDialog.
            SetData();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closes without calling SetData, so the project and the config keep their earlier values.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Shared by all 32 scale selectors. It finds the row by reference and makes both limit
        /// boxes read-only for Auto or editable for Manual. It also runs when code sets
        /// SelectedIndex, as Load and the bulk handlers do.
        /// </summary>
        private void comboBoxScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox ThisComboBoxScale = sender as ComboBox;

            for (int i=0;i < _AS60ConversionProject.Count; i++)
            {
                if(ThisComboBoxScale == _ComboBoxScaleList[i])
                {                   
                    if (ThisComboBoxScale.SelectedItem.ToString() == YScaleModeCode.Auto.ToString())
                    {
                        _TextBoxUpperLimitList[i].ReadOnly = true;
                        _TextBoxLowerLimitList[i].ReadOnly = true;
                    }
                    else
                    {
                        _TextBoxUpperLimitList[i].ReadOnly = false;
                        _TextBoxLowerLimitList[i].ReadOnly = false;
                    }
                    break;
                }
            }
        }
        #endregion

        #region プライベート
        /// <summary>
        /// Builds the index-to-control maps and the fixed combo box items. Load calls it exactly
        /// once, before it reads any dictionary or sets any index.
        /// </summary>
        private void Init()
        {
            _PanelGraphList = new Dictionary<int,Panel>();
            _CheckedBoxGraphList = new Dictionary<int,CheckBox>();
            _ComboBoxScaleList = new Dictionary<int,ComboBox>();
            _TextBoxUpperLimitList = new Dictionary<int, TextBox>();
            _labelUpperLimitUnitList = new Dictionary<int, Label>();
            _TextBoxLowerLimitList = new Dictionary<int, TextBox>();
            _labelLowerLimitUnitList = new Dictionary<int, Label>();
            
            // Key 0 maps to the control numbered 1, and so on up to key 31 for control 32. The
            // same offset holds in every dictionary below.
            _PanelGraphList.Add(0,panelGraph1);
            _PanelGraphList.Add(1,panelGraph2);
            _PanelGraphList.Add(2,panelGraph3);
            _PanelGraphList.Add(3,panelGraph4);
            _PanelGraphList.Add(4,panelGraph5);
            _PanelGraphList.Add(5,panelGraph6);
            _PanelGraphList.Add(6,panelGraph7);
            _PanelGraphList.Add(7,panelGraph8);
            _PanelGraphList.Add(8,panelGraph9);
            _PanelGraphList.Add(9,panelGraph10);
            _PanelGraphList.Add(10,panelGraph11);
            _PanelGraphList.Add(11,panelGraph12);
            _PanelGraphList.Add(12,panelGraph13);
            _PanelGraphList.Add(13,panelGraph14);
            _PanelGraphList.Add(14,panelGraph15);
            _PanelGraphList.Add(15,panelGraph16);
            _PanelGraphList.Add(16,panelGraph17);
            _PanelGraphList.Add(17,panelGraph18);
            _PanelGraphList.Add(18,panelGraph19);
            _PanelGraphList.Add(19,panelGraph20);
            _PanelGraphList.Add(20,panelGraph21);
            _PanelGraphList.Add(21,panelGraph22);
            _PanelGraphList.Add(22,panelGraph23);
            _PanelGraphList.Add(23,panelGraph24);
            _PanelGraphList.Add(24,panelGraph25);
            _PanelGraphList.Add(25,panelGraph26);
            _PanelGraphList.Add(26,panelGraph27);
            _PanelGraphList.Add(27,panelGraph28);
            _PanelGraphList.Add(28,panelGraph29);
            _PanelGraphList.Add(29,panelGraph30);
            _PanelGraphList.Add(30,panelGraph31);
            _PanelGraphList.Add(31,panelGraph32);

            _CheckedBoxGraphList.Add(0, checkBoxGraph1);
            _CheckedBoxGraphList.Add(1, checkBoxGraph2);
            _CheckedBoxGraphList.Add(2, checkBoxGraph3);
            _CheckedBoxGraphList.Add(3, checkBoxGraph4);
            _CheckedBoxGraphList.Add(4, checkBoxGraph5);
            _CheckedBoxGraphList.Add(5, checkBoxGraph6);
            _CheckedBoxGraphList.Add(6, checkBoxGraph7);
            _CheckedBoxGraphList.Add(7, checkBoxGraph8);
            _CheckedBoxGraphList.Add(8, checkBoxGraph9);
            _CheckedBoxGraphList.Add(9, checkBoxGraph10);
            _CheckedBoxGraphList.Add(10, checkBoxGraph11);
            _CheckedBoxGraphList.Add(11, checkBoxGraph12);
            _CheckedBoxGraphList.Add(12, checkBoxGraph13);
            _CheckedBoxGraphList.Add(13, checkBoxGraph14);
            _CheckedBoxGraphList.Add(14, checkBoxGraph15);
            _CheckedBoxGraphList.Add(15, checkBoxGraph16);
            _CheckedBoxGraphList.Add(16, checkBoxGraph17);
            _CheckedBoxGraphList.Add(17, checkBoxGraph18);
            _CheckedBoxGraphList.Add(18, checkBoxGraph19);
            _CheckedBoxGraphList.Add(19, checkBoxGraph20);
            _CheckedBoxGraphList.Add(20, checkBoxGraph21);
            _CheckedBoxGraphList.Add(21, checkBoxGraph22);
            _CheckedBoxGraphList.Add(22, checkBoxGraph23);
            _CheckedBoxGraphList.Add(23, checkBoxGraph24);
            _CheckedBoxGraphList.Add(24, checkBoxGraph25);
            _CheckedBoxGraphList.Add(25, checkBoxGraph26);
            _CheckedBoxGraphList.Add(26, checkBoxGraph27);
            _CheckedBoxGraphList.Add(27, checkBoxGraph28);
            _CheckedBoxGraphList.Add(28, checkBoxGraph29);
            _CheckedBoxGraphList.Add(29, checkBoxGraph30);
            _CheckedBoxGraphList.Add(30, checkBoxGraph31);
            _CheckedBoxGraphList.Add(31, checkBoxGraph32);
                        
            _ComboBoxScaleList.Add(0,comboBoxScale1);
            _ComboBoxScaleList.Add(1,comboBoxScale2);
            _ComboBoxScaleList.Add(2,comboBoxScale3);
            _ComboBoxScaleList.Add(3,comboBoxScale4);
            _ComboBoxScaleList.Add(4,comboBoxScale5);
            _ComboBoxScaleList.Add(5,comboBoxScale6);
            _ComboBoxScaleList.Add(6,comboBoxScale7);
            _ComboBoxScaleList.Add(7,comboBoxScale8);
            _ComboBoxScaleList.Add(8,comboBoxScale9);
            _ComboBoxScaleList.Add(9,comboBoxScale10);
            _ComboBoxScaleList.Add(10,comboBoxScale11);
            _ComboBoxScaleList.Add(11,comboBoxScale12);
            _ComboBoxScaleList.Add(12,comboBoxScale13);
            _ComboBoxScaleList.Add(13,comboBoxScale14);
            _ComboBoxScaleList.Add(14,comboBoxScale15);
            _ComboBoxScaleList.Add(15,comboBoxScale16);
            _ComboBoxScaleList.Add(16,comboBoxScale17);
            _ComboBoxScaleList.Add(17,comboBoxScale18);
            _ComboBoxScaleList.Add(18,comboBoxScale19);
            _ComboBoxScaleList.Add(19, comboBoxScale20);
            _ComboBoxScaleList.Add(20, comboBoxScale21);
            _ComboBoxScaleList.Add(21,comboBoxScale22);
            _ComboBoxScaleList.Add(22,comboBoxScale23);
            _ComboBoxScaleList.Add(23,comboBoxScale24);
            _ComboBoxScaleList.Add(24,comboBoxScale25);
            _ComboBoxScaleList.Add(25,comboBoxScale26);
            _ComboBoxScaleList.Add(26,comboBoxScale27);
            _ComboBoxScaleList.Add(27,comboBoxScale28);
            _ComboBoxScaleList.Add(28,comboBoxScale29);
            _ComboBoxScaleList.Add(29, comboBoxScale30);
            _ComboBoxScaleList.Add(30, comboBoxScale31);
            _ComboBoxScaleList.Add(31,comboBoxScale32);
            
            _TextBoxUpperLimitList.Add(0, textBoxUpperLimit1);
            _TextBoxUpperLimitList.Add(1, textBoxUpperLimit2);
            _TextBoxUpperLimitList.Add(2, textBoxUpperLimit3);
            _TextBoxUpperLimitList.Add(3, textBoxUpperLimit4);
            _TextBoxUpperLimitList.Add(4, textBoxUpperLimit5);
            _TextBoxUpperLimitList.Add(5, textBoxUpperLimit6);
            _TextBoxUpperLimitList.Add(6, textBoxUpperLimit7);
            _TextBoxUpperLimitList.Add(7, textBoxUpperLimit8);
            _TextBoxUpperLimitList.Add(8, textBoxUpperLimit9);
            _TextBoxUpperLimitList.Add(9, textBoxUpperLimit10);
            _TextBoxUpperLimitList.Add(10, textBoxUpperLimit11);
            _TextBoxUpperLimitList.Add(11, textBoxUpperLimit12);
            _TextBoxUpperLimitList.Add(12, textBoxUpperLimit13);
            _TextBoxUpperLimitList.Add(13, textBoxUpperLimit14);
            _TextBoxUpperLimitList.Add(14, textBoxUpperLimit15);
            _TextBoxUpperLimitList.Add(15, textBoxUpperLimit16);
            _TextBoxUpperLimitList.Add(16, textBoxUpperLimit17);
            _TextBoxUpperLimitList.Add(17, textBoxUpperLimit18);
            _TextBoxUpperLimitList.Add(18, textBoxUpperLimit19);
            _TextBoxUpperLimitList.Add(19, textBoxUpperLimit20);
            _TextBoxUpperLimitList.Add(20, textBoxUpperLimit21);
            _TextBoxUpperLimitList.Add(21, textBoxUpperLimit22);
            _TextBoxUpperLimitList.Add(22, textBoxUpperLimit23);
            _TextBoxUpperLimitList.Add(23, textBoxUpperLimit24);
            _TextBoxUpperLimitList.Add(24, textBoxUpperLimit25);
            _TextBoxUpperLimitList.Add(25, textBoxUpperLimit26);
            _TextBoxUpperLimitList.Add(26, textBoxUpperLimit27);
            _TextBoxUpperLimitList.Add(27, textBoxUpperLimit28);
            _TextBoxUpperLimitList.Add(28, textBoxUpperLimit29);
            _TextBoxUpperLimitList.Add(29, textBoxUpperLimit30);
            _TextBoxUpperLimitList.Add(30, textBoxUpperLimit31);
            _TextBoxUpperLimitList.Add(31, textBoxUpperLimit32);

            _labelUpperLimitUnitList.Add(0, labelUpperLimitUnit1);
            _labelUpperLimitUnitList.Add(1, labelUpperLimitUnit2);
            _labelUpperLimitUnitList.Add(2, labelUpperLimitUnit3);
            _labelUpperLimitUnitList.Add(3, labelUpperLimitUnit4);
            _labelUpperLimitUnitList.Add(4, labelUpperLimitUnit5);
            _labelUpperLimitUnitList.Add(5, labelUpperLimitUnit6);
            _labelUpperLimitUnitList.Add(6, labelUpperLimitUnit7);
            _labelUpperLimitUnitList.Add(7, labelUpperLimitUnit8);
            _labelUpperLimitUnitList.Add(8, labelUpperLimitUnit9);
            _labelUpperLimitUnitList.Add(9, labelUpperLimitUnit10);
            _labelUpperLimitUnitList.Add(10, labelUpperLimitUnit11);
            _labelUpperLimitUnitList.Add(11, labelUpperLimitUnit12);
            _labelUpperLimitUnitList.Add(12, labelUpperLimitUnit13);
            _labelUpperLimitUnitList.Add(13, labelUpperLimitUnit14);
            _labelUpperLimitUnitList.Add(14, labelUpperLimitUnit15);
            _labelUpperLimitUnitList.Add(15, labelUpperLimitUnit16);
            _labelUpperLimitUnitList.Add(16, labelUpperLimitUnit17);
            _labelUpperLimitUnitList.Add(17, labelUpperLimitUnit18);
            _labelUpperLimitUnitList.Add(18, labelUpperLimitUnit19);
            _labelUpperLimitUnitList.Add(19, labelUpperLimitUnit20);
            _labelUpperLimitUnitList.Add(20, labelUpperLimitUnit21);
            _labelUpperLimitUnitList.Add(21, labelUpperLimitUnit22);
            _labelUpperLimitUnitList.Add(22, labelUpperLimitUnit23);
            _labelUpperLimitUnitList.Add(23, labelUpperLimitUnit24);
            _labelUpperLimitUnitList.Add(24, labelUpperLimitUnit25);
            _labelUpperLimitUnitList.Add(25, labelUpperLimitUnit26);
            _labelUpperLimitUnitList.Add(26, labelUpperLimitUnit27);
            _labelUpperLimitUnitList.Add(27, labelUpperLimitUnit28);
            _labelUpperLimitUnitList.Add(28, labelUpperLimitUnit29);
            _labelUpperLimitUnitList.Add(29, labelUpperLimitUnit30);
            _labelUpperLimitUnitList.Add(30, labelUpperLimitUnit31);
            _labelUpperLimitUnitList.Add(31, labelUpperLimitUnit32);


            _TextBoxLowerLimitList.Add(0, textBoxLowerLimit1);
            _TextBoxLowerLimitList.Add(1, textBoxLowerLimit2);
            _TextBoxLowerLimitList.Add(2, textBoxLowerLimit3);
            _TextBoxLowerLimitList.Add(3, textBoxLowerLimit4);
            _TextBoxLowerLimitList.Add(4, textBoxLowerLimit5);
            _TextBoxLowerLimitList.Add(5, textBoxLowerLimit6);
            _TextBoxLowerLimitList.Add(6, textBoxLowerLimit7);
            _TextBoxLowerLimitList.Add(7, textBoxLowerLimit8);
            _TextBoxLowerLimitList.Add(8, textBoxLowerLimit9);
            _TextBoxLowerLimitList.Add(9, textBoxLowerLimit10);
            _TextBoxLowerLimitList.Add(10, textBoxLowerLimit11);
            _TextBoxLowerLimitList.Add(11, textBoxLowerLimit12);
            _TextBoxLowerLimitList.Add(12, textBoxLowerLimit13);
            _TextBoxLowerLimitList.Add(13, textBoxLowerLimit14);
            _TextBoxLowerLimitList.Add(14, textBoxLowerLimit15);
            _TextBoxLowerLimitList.Add(15, textBoxLowerLimit16);
            _TextBoxLowerLimitList.Add(16, textBoxLowerLimit17);
            _TextBoxLowerLimitList.Add(17, textBoxLowerLimit18);
            _TextBoxLowerLimitList.Add(18, textBoxLowerLimit19);
            _TextBoxLowerLimitList.Add(19, textBoxLowerLimit20);
            _TextBoxLowerLimitList.Add(20, textBoxLowerLimit21);
            _TextBoxLowerLimitList.Add(21, textBoxLowerLimit22);
            _TextBoxLowerLimitList.Add(22, textBoxLowerLimit23);
            _TextBoxLowerLimitList.Add(23, textBoxLowerLimit24);
            _TextBoxLowerLimitList.Add(24, textBoxLowerLimit25);
            _TextBoxLowerLimitList.Add(25, textBoxLowerLimit26);
            _TextBoxLowerLimitList.Add(26, textBoxLowerLimit27);
            _TextBoxLowerLimitList.Add(27, textBoxLowerLimit28);
            _TextBoxLowerLimitList.Add(28, textBoxLowerLimit29);
            _TextBoxLowerLimitList.Add(29, textBoxLowerLimit30);
            _TextBoxLowerLimitList.Add(30, textBoxLowerLimit31);
            _TextBoxLowerLimitList.Add(31, textBoxLowerLimit32);

            _labelLowerLimitUnitList.Add(0, labelLowerLimitUnit1);
            _labelLowerLimitUnitList.Add(1, labelLowerLimitUnit2);
            _labelLowerLimitUnitList.Add(2, labelLowerLimitUnit3);
            _labelLowerLimitUnitList.Add(3, labelLowerLimitUnit4);
            _labelLowerLimitUnitList.Add(4, labelLowerLimitUnit5);
            _labelLowerLimitUnitList.Add(5, labelLowerLimitUnit6);
            _labelLowerLimitUnitList.Add(6, labelLowerLimitUnit7);
            _labelLowerLimitUnitList.Add(7, labelLowerLimitUnit8);
            _labelLowerLimitUnitList.Add(8, labelLowerLimitUnit9);
            _labelLowerLimitUnitList.Add(9, labelLowerLimitUnit10);
            _labelLowerLimitUnitList.Add(10, labelLowerLimitUnit11);
            _labelLowerLimitUnitList.Add(11, labelLowerLimitUnit12);
            _labelLowerLimitUnitList.Add(12, labelLowerLimitUnit13);
            _labelLowerLimitUnitList.Add(13, labelLowerLimitUnit14);
            _labelLowerLimitUnitList.Add(14, labelLowerLimitUnit15);
            _labelLowerLimitUnitList.Add(15, labelLowerLimitUnit16);
            _labelLowerLimitUnitList.Add(16, labelLowerLimitUnit17);
            _labelLowerLimitUnitList.Add(17, labelLowerLimitUnit18);
            _labelLowerLimitUnitList.Add(18, labelLowerLimitUnit19);
            _labelLowerLimitUnitList.Add(19, labelLowerLimitUnit20);
            _labelLowerLimitUnitList.Add(20, labelLowerLimitUnit21);
            _labelLowerLimitUnitList.Add(21, labelLowerLimitUnit22);
            _labelLowerLimitUnitList.Add(22, labelLowerLimitUnit23);
            _labelLowerLimitUnitList.Add(23, labelLowerLimitUnit24);
            _labelLowerLimitUnitList.Add(24, labelLowerLimitUnit25);
            _labelLowerLimitUnitList.Add(25, labelLowerLimitUnit26);
            _labelLowerLimitUnitList.Add(26, labelLowerLimitUnit27);
            _labelLowerLimitUnitList.Add(27, labelLowerLimitUnit28);
            _labelLowerLimitUnitList.Add(28, labelLowerLimitUnit29);
            _labelLowerLimitUnitList.Add(29, labelLowerLimitUnit30);
            _labelLowerLimitUnitList.Add(30, labelLowerLimitUnit31);
            _labelLowerLimitUnitList.Add(31, labelLowerLimitUnit32);


            // Item order decides the cast in Load and in SetData: index 0 is ALL, 1 Sound, 2
            // Vibration, 3 Etc.
            comboBoxMachineType.Items.Add(StringAdapter.MachineDisplayTypeToStr(MachineDisplayType.ALL));
            comboBoxMachineType.Items.Add(StringAdapter.MachineDisplayTypeToStr(MachineDisplayType.Sound));
            comboBoxMachineType.Items.Add(StringAdapter.MachineDisplayTypeToStr(MachineDisplayType.Vibration));
            comboBoxMachineType.Items.Add(StringAdapter.MachineDisplayTypeToStr(MachineDisplayType.Etc));

            // Every row gets Auto at index 0 and Manual at index 1, including rows with no project
            // item. CheckDataItem and SetData rely on these positions.
            for(int i=0;i<=31;i++)
            {
                _ComboBoxScaleList[i].Items.Add(YScaleModeCode.Auto);
                _ComboBoxScaleList[i].Items.Add(YScaleModeCode.Manual);
            }
            // The bulk selector uses the same two items in the same order, so its index can be
            // copied directly into row selectors.
            comboBoxCheckApplyScale.Items.Add(YScaleModeCode.Auto);
            comboBoxCheckApplyScale.Items.Add(YScaleModeCode.Manual);

            // The first three items are the fixed kind names. The last five are "L" plus the
            // configured LN values, so if LN[0] held 5, the fourth item would read "L5" and would
            // still map to DataKind.LN1.
            comboBoxOverViewCalc.Items.Add(DataKind.Leq.ToString());
            comboBoxOverViewCalc.Items.Add(DataKind.Lmax.ToString());
            comboBoxOverViewCalc.Items.Add(DataKind.Lmin.ToString());
            comboBoxOverViewCalc.Items.Add("L" + AS60Config.Instance().CommonConfig.LN[0].ToString());
            comboBoxOverViewCalc.Items.Add("L" + AS60Config.Instance().CommonConfig.LN[1].ToString());
            comboBoxOverViewCalc.Items.Add("L" + AS60Config.Instance().CommonConfig.LN[2].ToString());
            comboBoxOverViewCalc.Items.Add("L" + AS60Config.Instance().CommonConfig.LN[3].ToString());
            comboBoxOverViewCalc.Items.Add("L" + AS60Config.Instance().CommonConfig.LN[4].ToString());
                     
        }

        /// <summary>
        /// Checks rows in index order. The first failing row throws RangeError or RangeInformation
        /// to buttonOK_Click.
        /// </summary>
        private void CheckData()
        {
            for(int i=0; i < _AS60ConversionProject.Count; i++)
            {
                CheckDataItem(i);
            }
        }

        /// <summary>
        /// Validates one row's limits, and only when its scale is Manual. The order is: range for
        /// the unit, then parse success, then upper above lower.
        /// </summary>
        private void CheckDataItem(int itemIndex)
        {
            double chkLowerValue;
            double chkUpperValue;

            //入力値のチェック
            bool lowerLimitOk = double.TryParse(_TextBoxLowerLimitList[itemIndex].Text, out chkLowerValue);
            // A failed TryParse leaves the value at 0, and 0 passes the range tests below, so a
            // bad entry is reported by the parse checks further down.
            bool upperLimitOk = double.TryParse(_TextBoxUpperLimitList[itemIndex].Text, out chkUpperValue);

            //比較対象のデータによって，単位と上下限値の範囲を変える
            //オートを選択していた場合はこの処理はしない
            if(_ComboBoxScaleList[itemIndex].SelectedIndex == 0)
            {
                return;
            }

            // This line is reached only for Manual. Auto rows return above without checking their
            // text, and SetData then ignores that text.
            string anotherUnit = _AS60ConversionProject[itemIndex].Data.InformationData.AnotherUnit;
            // With no AnotherUnit the values are in dB and must lie between -500 and 500. Each
            // bound is checked for both boxes, and the exception names the box that failed.
            if (anotherUnit == "")
            {
                if (chkUpperValue > 500)
                    throw new RangeError(string.Format(CommonResource.UpperUnitError, "dB", 501f), CommonResource.ErrorTitle, _TextBoxUpperLimitList[itemIndex]);

                if (chkUpperValue < -500)
                    throw new RangeError(string.Format(CommonResource.LowerUnitError, "dB", -501f), CommonResource.ErrorTitle, _TextBoxUpperLimitList[itemIndex]);

                if (chkLowerValue > 500)
                    throw new RangeError(string.Format(CommonResource.UpperUnitError, "dB", 501f), CommonResource.ErrorTitle, _TextBoxLowerLimitList[itemIndex]);

                if (chkLowerValue < -500)
                    throw new RangeError(string.Format(CommonResource.LowerUnitError, "dB", -501f), CommonResource.ErrorTitle, _TextBoxLowerLimitList[itemIndex]);

            }
            else
            {
                // With a custom unit the allowed range widens to plus or minus 9.999e+99, and the
                // unit text is passed into the message.
                if (chkUpperValue > 9.999e+99)
                    throw new RangeError(string.Format(CommonResource.UpperUnitError, anotherUnit, 9.999e+99), CommonResource.ErrorTitle, _TextBoxUpperLimitList[itemIndex]);

                if (chkUpperValue < -9.999e+99)
                    throw new RangeError(string.Format(CommonResource.LowerUnitError, anotherUnit, -9.999e+99), CommonResource.ErrorTitle, _TextBoxUpperLimitList[itemIndex]);

                if (chkLowerValue > 9.999e+99)
                    throw new RangeError(string.Format(CommonResource.UpperUnitError, anotherUnit, 9.999e+99), CommonResource.ErrorTitle, _TextBoxLowerLimitList[itemIndex]);

                if (chkLowerValue < -9.999e+99)
                    throw new RangeError(string.Format(CommonResource.LowerUnitError, anotherUnit, -9.999e+99), CommonResource.ErrorTitle, _TextBoxLowerLimitList[itemIndex]);
            }


            // Reports text that is not a number. For example, "abc" fails to parse, passes the
            // range tests as 0, and is caught here.
            if (!lowerLimitOk)
            {
                throw new RangeError(CommonResource.LowerLimitUnitError, CommonResource.ErrorTitle, _TextBoxLowerLimitList[itemIndex]);
            }

            if (!upperLimitOk)
            {
                throw new RangeError(CommonResource.UpperLimitUnitError, CommonResource.ErrorTitle, _TextBoxUpperLimitList[itemIndex]);
            }

            // Equal limits are rejected too. With lower "10" and upper "5", both parse, both lie
            // within ±500 dB, and 5 <= 10 raises RangeInformation on the upper box.
            if (chkUpperValue <= chkLowerValue)
            {
                throw new RangeInformation(CommonResource.UpperThanLowerError, CommonResource.InformationTitle, _TextBoxUpperLimitList[itemIndex]);
            }

        }

        /// <summary>
        /// Writes dialog state back to the project and to AS60Config. buttonOK_Click calls it only
        /// after CheckData succeeded, so Manual rows are known to hold parseable text.
        /// </summary>
        private void SetData()
        {
            // Index order matches the items added in Init, so the cast turns the selection
            // straight back into the display type.
            AS60ConversionProject.ReviewMachineType = (MachineDisplayType)comboBoxMachineType.SelectedIndex;

            for(int i=0 ; i < _AS60ConversionProject.Count; i++)
            {
                _AS60ConversionProject[i].Analysis.AnalysisScale.YScaleMode = (YScaleModeCode)_ComboBoxScaleList[i].SelectedIndex;
                // Only Manual rows take new limits. Auto rows change their mode but keep their
                // earlier YScaleUpper and YScaleLower.
                if (_ComboBoxScaleList[i].SelectedIndex == 1)
                {
                    // The double is clamped into float range before the cast. For example, "1e40"
                    // passes the custom-unit check, Math.Min reduces it to float.MaxValue, and the
                    // float then holds about 3.4e38 rather than infinity.
                    _AS60ConversionProject[i].Analysis.AnalysisScale.YScaleUpper = (float)Math.Max(float.MinValue, Math.Min(float.MaxValue, double.Parse(_TextBoxUpperLimitList[i].Text)));
                    _AS60ConversionProject[i].Analysis.AnalysisScale.YScaleLower = (float)Math.Max(float.MinValue, Math.Min(float.MaxValue, double.Parse(_TextBoxLowerLimitList[i].Text)));
                }
            }

            // This reverses the Load mapping. With no selection the index is -1, no case matches,
            // and the stored channel is kept.
            switch(comboBoxOverViewChannel.SelectedIndex)
            {
                case 0:
                    AS60Config.Instance().AnalysisConfig.SelectChannel = VibrationChannel.X;
                    break;
                case 1:
                    AS60Config.Instance().AnalysisConfig.SelectChannel = VibrationChannel.Y;
                    break;
                case 2:
                    AS60Config.Instance().AnalysisConfig.SelectChannel = VibrationChannel.Z;
                    break;
            }

            switch (comboBoxOverViewCalc.SelectedIndex)
            {
                case 0:
                    AS60Config.Instance().AnalysisConfig.VibrationDataType = DataKind.Leq;
                    break;
                case 1:
                    AS60Config.Instance().AnalysisConfig.VibrationDataType =  DataKind.Lmax;
                    break;
                case 2:
                    AS60Config.Instance().AnalysisConfig.VibrationDataType = DataKind.Lmin;
                    break;
                case 3:
                    AS60Config.Instance().AnalysisConfig.VibrationDataType = DataKind.LN1;
                    break;
                case 4:
                    AS60Config.Instance().AnalysisConfig.VibrationDataType = DataKind.LN2;
                    break;
                case 5:
                    AS60Config.Instance().AnalysisConfig.VibrationDataType = DataKind.LN3;
                    break;
                case 6:
                    AS60Config.Instance().AnalysisConfig.VibrationDataType = DataKind.LN4;
                    break;
                case 7:
                    AS60Config.Instance().AnalysisConfig.VibrationDataType = DataKind.LN5;
                    break;

            }

            // A selection outside 0 and 1, including none, falls to default and leaves the stored
            // string unchanged.
            switch (comboBoxOverViewLvLva.SelectedIndex)
            {
                case 0:
                    AS60Config.Instance().AnalysisConfig.VibrationLvLva = "Lv";
                    break;
                case 1:
                    AS60Config.Instance().AnalysisConfig.VibrationLvLva = "Lva";
                    break;
                default:
                    break;
            }

            switch (comboBoxOverViewRange.SelectedIndex)
            {
                case 0:
                    AS60Config.Instance().AnalysisConfig.VX55RTBandRange = VX55RTBandRange.Range80Hz;
                    break;
                case 1:
                    AS60Config.Instance().AnalysisConfig.VX55RTBandRange = VX55RTBandRange.Range160Hz;
                    break;
                default:
                    break;
            }

            // Only a checked radio button writes a value. If neither is checked, the stored
            // gradation is kept.
            if (radioButtonGradationChannel.Checked)
            {
                AS60Config.Instance().AnalysisConfig.SelectGradation = VibrationGradation.Channel;
            }
            if (radioButtonGradationCalc.Checked)
            {
                AS60Config.Instance().AnalysisConfig.SelectGradation = VibrationGradation.Calc;
            }
        }


        #endregion

        #region プロパティ
        /// <summary>
        /// 現在の波形オブジェクト
        /// </summary>
        public AS60ConversionProject AS60ConversionProject
        {
            get 
            {
                return _AS60ConversionProject;
            }
            // Replaces the reference the dialog edits. Load and SetData both use whatever project
            // is set at that time.
            set 
            {
                _AS60ConversionProject = value;
            }
        }
        #endregion

        /// <summary>
        /// 選択されているグラフの数により，一括適用ボタンのenabledを管理する
        /// </summary>
        private void CheckApplyControlEnabled()
        {
            // Counts checked boxes over all 32 rows, not just the rows backed by project items.
            int checkedCount = 0;
            for (int i = 0; i < _CheckedBoxGraphList.Count; i++)
            {
                if (_CheckedBoxGraphList[i].Checked)
                {
                    checkedCount++;
                }
            }

            // With zero checked rows the whole bulk group, including Apply and the Enter
            // shortcuts, is disabled.
            if( checkedCount == 0)
            {
                groupBoxCheckApply.Enabled = false;
            }
            else
            {
                groupBoxCheckApply.Enabled = true;
            }
        }

        /// <summary>
        /// 「適用」ボタン押下時の処理
        /// チェックの付いているグラフが複数の時に、一括でスケール設定の適用を行う
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントデータ</param>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Copies the bulk limits into every checked row after checking them locally. Range
            // limits are not checked here; they are checked only on OK by CheckDataItem. Errors
            // are thrown and caught inside this method, so nothing is copied when any check fails.
            try
            {
                double upperValue = 0;
                double lowerValue = 0;
                bool lowerLimitOk;
                bool upperLimitOk;
                bool skipLowerLimit = false;
                bool skipUpperLimit = false;

                // Index 0 is Auto, which has no limits to apply. Apply is also disabled in that
                // state by comboBoxCheckApplyScale_SelectedIndexChanged.
                if (comboBoxCheckApplyScale.SelectedIndex == 0)
                {
                    return;
                }

                // The trimmed text is written back to the boxes, so the rows receive it without
                // surrounding spaces.
                textBoxCheckApplyLowerLimit.Text = textBoxCheckApplyLowerLimit.Text.Trim();
                textBoxCheckApplyUpperLimit.Text = textBoxCheckApplyUpperLimit.Text.Trim();

                // An empty box means "leave this bound alone". It counts as valid and is skipped
                // during the copy below.
                if (textBoxCheckApplyLowerLimit.Text.Length == 0)
                {
                    lowerLimitOk = true;
                    skipLowerLimit = true;
                }
                else
                {
                    lowerLimitOk = double.TryParse(textBoxCheckApplyLowerLimit.Text, out lowerValue);
                }
                if(textBoxCheckApplyUpperLimit.Text.Length == 0)
                {
                    upperLimitOk = true;
                    skipUpperLimit = true;
                } 
                else
                {
                    upperLimitOk = double.TryParse(textBoxCheckApplyUpperLimit.Text, out upperValue);
                }

                if (!lowerLimitOk)
                {
                    throw new RangeError(CommonResource.LowerLimitUnitError, CommonResource.ErrorTitle, textBoxCheckApplyLowerLimit);
                }

                if (!upperLimitOk)
                {
                    throw new RangeError(CommonResource.UpperLimitUnitError, CommonResource.ErrorTitle, textBoxCheckApplyUpperLimit);
                }

                // The order test runs only when both bounds were given. For example, lower "" and
                // upper "80" skips this test and copies just "80" into the upper box of each
                // checked row.
                if (!skipLowerLimit && !skipUpperLimit &&  upperValue <= lowerValue)
                {
                    throw new RangeInformation(CommonResource.UpperThanLowerError, CommonResource.InformationTitle, textBoxCheckApplyUpperLimit);
                }


                // Only text is copied. The row scale selectors were already updated when the bulk
                // scale was chosen.
                for (int i = 0; i < _AS60ConversionProject.Count; i++)
                {
                    if (_CheckedBoxGraphList[i].Checked)
                    {
                        if (!skipLowerLimit)
                        {
                            _TextBoxLowerLimitList[i].Text = textBoxCheckApplyLowerLimit.Text;
                        }
                        if (!skipUpperLimit)
                        {
                            _TextBoxUpperLimitList[i].Text = textBoxCheckApplyUpperLimit.Text;
                        }
                    }
                }
            }
            catch (RangeError)
            {
                return;
            }
            catch (RangeInformation)
            {
                return;
            }
        }
    }
}
