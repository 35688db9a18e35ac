/*
 * Edits the Y-axis scale of a graph through a YScaleItem. The caller assigns the item with the
 * YScaleItem property, and optionally calls SetAnotherUnit, before the form loads. On Load,
 * DataLoad copies the item's mode and limits into the combo box and text boxes, and the combo box
 * then decides whether the limit panel can be edited. On OK, CheckData validates the text and
 * throws RangeError or RangeInformation to keep the dialog open. Only when it passes does SetData
 * write the mode, and in manual mode the clamped limits, back into the item.
 */
using System;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Report;

namespace Drameza.ELVERIX.AS60
{
    public partial class FormGraphConfigBasic : FormConfig
    {
        /// <summary>
        /// デフォルトの単位以外に、他の単位を書き込み
        /// </summary>
        private string _AnotherUnit = "";

        /// <summary>
        /// yスケールアイテム
        /// </summary>
        private YScaleItem _YScaleItem;

        public FormGraphConfigBasic()
        {
            InitializeComponent();
        }

        private void FormGraphConfigBasic_Load(object sender, EventArgs e)
        {
            // DataLoad reads _YScaleItem and _AnotherUnit, so the caller must assign YScaleItem
            // and call SetAnotherUnit between construction and showing the form.
            DataLoad();
        }

        /// <summary>
        /// TextBoxの入力制限
        /// </summary>
        /// <param name="sender">イベント送信先</param>
        /// <param name="e">イベント</param>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A decimal point is refused when the box already holds one anywhere in its text or is
            // still empty, so ".5" cannot be typed but "0.5" can.
            if (e.KeyChar == '.')
            {
                if ((sender as TextBox).Text.IndexOf(".") >= 0 || (sender as TextBox).Text.Length == 0)
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                // Backspace and '-' pass at any position, so text such as "1-2" can still reach
                // CheckData, whose TryParse rejects it.
                if (e.KeyChar != Convert.ToChar(Keys.Back) && e.KeyChar != '-')
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// スケールモードが変わる時発生するイベントです。
        /// </summary>
        /// <param name="sender">イベント送信先</param>
        /// <param name="e">イベント</param>
        private void comboBoxScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the Auto entry, matching the mapping in DataLoad; in auto mode the limits
            // are not editable and CheckData skips them.
            if ((sender as ComboBox).SelectedIndex == 0)
            {
                this.panelLimit.Enabled = false;
            }
            else
            {
                this.panelLimit.Enabled = true;
            }
        }

        /// <summary>
        /// Ｏｋボタンをクリックした時の処理
        /// </summary>
        /// <param name="sender">イベント送信先</param>
        /// <param name="e">イベント</param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                CheckData();
            }
            catch (RangeError)
            {
                // Either exception leaves DialogResult unset, and buttonOK has no DialogResult of
                // its own, so the dialog stays open for the user to correct the value.
                return;
            }
            catch (RangeInformation)
            {
                return;
            }

            // This runs only after validation, so double.Parse in manual mode gets text that
            // TryParse accepted.
            SetData();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 「閉じる」ボタンがクリックされたらダイアログを消去する
        /// </summary>
        /// <param name="sender">イベント送信先</param>
        /// <param name="e">イベント</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// データ初期化
        /// </summary>
        private void DataLoad()
        {
            // スケールモード初期化
            switch (this._YScaleItem.YScaleMode)
            {
                // A mode other than Auto or Manual matches no case and leaves both the combo box
                // and the panel untouched.
                case YScaleModeCode.Auto:
                    // Setting SelectedIndex also raises comboBoxScale_SelectedIndexChanged, which
                    // applies the same panel state.
                    this.comboBoxScale.SelectedIndex = 0;
                    this.panelLimit.Enabled = false;
                    break;
                case YScaleModeCode.Manual:
                    this.comboBoxScale.SelectedIndex = 1;
                    this.panelLimit.Enabled = true;
                    break;
            }
            // An empty _AnotherUnit keeps the unit labels from the resources; CheckData also uses
            // it to choose the dB limits of ±500.
            if (_AnotherUnit != "")
            {
                labelLowerLimitUnit.Text = _AnotherUnit;
                labelUpperLimitUnit.Text = _AnotherUnit;
            }

            // 値
            this.textBoxLowerLimit.Text = this._YScaleItem.YScaleLower.ToString();
            // Limits are written with the current culture, the same one TryParse and double.Parse
            // use when reading them back.
            this.textBoxUpperLimit.Text = this._YScaleItem.YScaleUpper.ToString();
        }

        /// <summary>
        /// 値をチェックです。
        /// </summary>
        private void CheckData()
        {
            double lower = double.MinValue;
            double upper = double.MaxValue;
            // TryParse sets its out value to 0 on failure, replacing the initial
            // MinValue/MaxValue, so an unparsable box passes the range checks below as 0 and is
            // reported by the isLower/isUpper checks instead.
            bool isLower = Double.TryParse(textBoxLowerLimit.Text, out lower);
            bool isUpper = Double.TryParse(textBoxUpperLimit.Text, out upper);

            // Auto mode ignores the text entirely, even if it does not parse.
            if (comboBoxScale.SelectedIndex == 0)
            {
                return;
            }
            
            // Without another unit the limits are in dB and each must lie in -500..500 inclusive;
            // for example an upper of 500.5 throws RangeError for textBoxUpperLimit, while 500
            // passes. The upper box is checked before the lower one, so only the first violation
            // is reported.
            if (_AnotherUnit == "")
            {
                if (upper > 500)
                {
                    throw new RangeError(string.Format(CommonResource.UpperUnitError, "dB", 501f), CommonResource.ErrorTitle, textBoxUpperLimit);
                }
                else if (upper < -500)
                {
                    throw new RangeError(String.Format(CommonResource.LowerUnitError, "dB", -501f), CommonResource.ErrorTitle, textBoxUpperLimit);
                }

                if (lower > 500)
                {
                    throw new RangeError(string.Format(CommonResource.UpperUnitError, "dB", 501f), CommonResource.ErrorTitle, textBoxLowerLimit);
                }
                else if (lower < -500)
                {
                    throw new RangeError(String.Format(CommonResource.LowerUnitError, "dB", -501f), CommonResource.ErrorTitle, textBoxLowerLimit);
                }
            }
            else
            {
                // With another unit the bound widens to ±9.999e+99, beyond float range, so
                // accepted values can exceed what SetData can store and are clamped there.
                if (upper > 9.999e+99)
                {
                    throw new RangeError(string.Format(CommonResource.UpperUnitError, _AnotherUnit, 9.999e+99), CommonResource.ErrorTitle, textBoxUpperLimit);
                }
                else if (upper < -9.999e+99)
                {
                    throw new RangeError(String.Format(CommonResource.LowerUnitError, _AnotherUnit, -9.999e+99), CommonResource.ErrorTitle, textBoxUpperLimit);
                }

                if (lower > 9.999e+99)
                {
                    throw new RangeError(string.Format(CommonResource.UpperUnitError, _AnotherUnit, 9.999e+99), CommonResource.ErrorTitle, textBoxLowerLimit);
                }
                else if (lower < -9.999e+99)
                {
                    throw new RangeError(String.Format(CommonResource.LowerUnitError, _AnotherUnit, -9.999e+99), CommonResource.ErrorTitle, textBoxLowerLimit);
                }
            }

            
            if (isLower == false)
            {
                throw new RangeError(CommonResource.LowerLimitUnitError, CommonResource.ErrorTitle, textBoxLowerLimit);
            }

            if(isUpper == false)
            {
                throw new RangeError(CommonResource.UpperLimitUnitError, CommonResource.ErrorTitle, textBoxUpperLimit);
            }

            // Equal limits are refused too, e.g. lower 10 and upper 10; this raises
            // RangeInformation rather than RangeError, but buttonOK_Click handles both the same
            // way.
            if (upper <= lower)
            {
                throw new RangeInformation(CommonResource.UpperThanLowerError, CommonResource.InformationTitle, textBoxUpperLimit);
            }
        }

        /// <summary>
        /// データをアイテムに設定
        /// </summary>
        private void SetData()
        {
            // The cast relies on combo indices 0 and 1 having the same values as
            // YScaleModeCode.Auto and Manual, the mapping DataLoad uses.
            this._YScaleItem.YScaleMode = (YScaleModeCode)comboBoxScale.SelectedIndex;
            // In auto mode only the mode changes; the stored limits are kept for a later switch to
            // manual.
            if (this._YScaleItem.YScaleMode == YScaleModeCode.Manual)
            {
                // Clamping to float range before the cast turns an input such as 1e50 into
                // float.MaxValue instead of infinity.
                this._YScaleItem.YScaleLower = (float)Math.Max(float.MinValue, Math.Min(float.MaxValue, double.Parse(textBoxLowerLimit.Text)));
                this._YScaleItem.YScaleUpper = (float)Math.Max(float.MinValue, Math.Min(float.MaxValue, double.Parse(textBoxUpperLimit.Text)));
            }            
        }

        /// <summary>
        /// 他の単位を書き込むメソッド
        /// </summary>
        /// <param name="anotherUnit">他の単位</param>
        public void SetAnotherUnit(string anotherUnit)
        {
            // Takes effect in the unit labels only if called before the form loads; CheckData
            // reads it again on every OK.
            _AnotherUnit = anotherUnit;
        }

        /// <summary>
        /// y軸アイテムです。
        /// </summary>
        public YScaleItem YScaleItem
        {
            get
            {
                return _YScaleItem;
            }
            set
            {
                _YScaleItem = value;
            }
        }
    }
}
