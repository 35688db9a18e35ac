/*
 * Edits a graph's Y-axis scale, which is either automatic or manual with lower and upper limits.
 * The caller assigns the YScaleItem property and calls SetAnotherUnit before showing the dialog;
 * Load copies the item into the controls, and the limit panel is enabled only in Manual mode. OK
 * runs CheckData, which throws RangeError or RangeInformation on bad input and leaves the dialog
 * open. Only valid input reaches SetData, which writes the choices back into _YScaleItem for the
 * caller to read through the same property.
 */
using System;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60
{
    /// <summary>
    /// 基本画面用　グラフ設定ダイアログクラス
    /// </summary>
    public partial class FormGraphConfigBasic : FormConfig
    {
        /// <summary>
        /// An empty string means dB, with limits of ±500; any other text replaces the unit labels
        /// and widens the limits to ±9.999e+99.
        /// </summary>
        private String _AnotherUnit;                // ユーザ指定単位

        private YScaleItem _YScaleItem;             // 設定入力パラメータ

        /// <summary>
        /// フォームクラス
        /// </summary>
        public FormGraphConfigBasic()
        {
            InitializeComponent();
        }

        private void FormGraphConfigBasic_Load(object sender, EventArgs e)
        {

            //入力データ反映
            DataLoad();

        }

        /// <summary>
        /// Allows digits, backspace, '-' and one '.' that is not the first character; e.g. '.' is
        /// rejected in an empty box or after "1.5". Because '-' is accepted anywhere, the text can
        /// still fail to parse, which CheckData reports.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
            {
                // 小数点
                if (((TextBox)sender).Text.IndexOf(".") >= 0 || ((TextBox)sender).Text.Length == 0)
                {
                    // 小数点キー入力禁止
                    // 先頭に小数点入力禁止
                    e.Handled = true;
                }
            }
            else if (e.KeyChar >= '0' && e.KeyChar <= '9')
            {
                // ０から９の入力可能
            }
            else if (e.KeyChar == (char)Keys.Back || e.KeyChar == '-')
            {
                // BackSpaceは入力可能
                // マイナス入力
            }
            else
            {
                // ０から９の入力以外は入力禁止
                e.Handled = true;
            }
        }

        private void comboBoxScale_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Combo indexes equal YScaleModeCode values, so the cast compares directly.
            if (((ComboBox)sender).SelectedIndex == (int)YScaleModeCode.Auto)
            {
                this.panelLimit.Enabled = false;
            }
            else
            {
                this.panelLimit.Enabled = true;
            }

        }

        private void buttonOK_Click(object sender, EventArgs e)
        {

            // チェック
            try
            {
                CheckData();
            }
            catch (RangeError ex)
            {
                // Catching here keeps the dialog open and skips SetData, so rejected input never
                // reaches _YScaleItem.
                return;
            }
            catch (RangeInformation ex)
            {
                return;
            }

            //データ保存
            SetData();

            // This is set only after SetData, so a dialog shown with ShowDialog closes with the
            // item already updated.
            DialogResult = DialogResult.OK;

        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 入力パラメータをフォームに反映
        /// </summary>
        private void DataLoad()
        {
            // A mode other than Auto or Manual leaves the combo with no selection.
            switch (_YScaleItem.YScaleMode)
            {
                case YScaleModeCode.Auto:
                    this.comboBoxScale.SelectedIndex = (int)_YScaleItem.YScaleMode;
                    this.panelLimit.Enabled = false;
                    break;
                case YScaleModeCode.Manual:
                    this.comboBoxScale.SelectedIndex = (int)_YScaleItem.YScaleMode;
                    this.panelLimit.Enabled = true;
                    break;
            }

            // 指定単位がdb以外単位のとき
            if (_AnotherUnit != "")
            {
                this.labelLowerLimitUnit.Text = _AnotherUnit;
                this.labelUpperLimitUnit.Text = _AnotherUnit;
            }

            // Y軸範囲
            this.textBoxLowerLimit.Text = _YScaleItem.YScaleLower.ToString();
            // ToString uses the current culture, matching the parses in CheckData and SetData.
            this.textBoxUpperLimit.Text = _YScaleItem.YScaleUpper.ToString();

        }

        /// <summary>
        /// 入力内容チェック
        /// </summary>
        private void CheckData()
        {
            // TryParse sets the out value to 0 on failure and overwrites these starting values, so
            // unparsed text passes the range checks as 0 and is reported by the parse checks that
            // follow.
            Double lowerLimit = Double.MinValue;
            Double upperLimit = Double.MaxValue;
            Boolean lowerParsed = Double.TryParse(this.textBoxLowerLimit.Text, out lowerLimit);
            Boolean upperParsed = Double.TryParse(this.textBoxUpperLimit.Text, out upperLimit);

            // オートのときはチェックしない
            if (this.comboBoxScale.SelectedIndex == (int)YScaleModeCode.Auto)
            {
                // Auto mode skips every check, including parsing, because SetData then ignores the
                // limits.
                return;
            }

            // Checks run upper before lower and range before parsing, so only the first failure is
            // reported; e.g. upper 600 in dB is flagged on the upper box even when the lower text
            // is invalid.
            if (_AnotherUnit == "")
            {
                // dB単位の範囲
                if (upperLimit > 500d)
                {
                    throw new RangeError(String.Format(Analysis.CommonResource.UpperUnitError, "dB", 501f), Analysis.CommonResource.ErrorTitle, this.textBoxUpperLimit);
                }
                if (upperLimit < -500d)
                {
                    throw new RangeError(String.Format(Analysis.CommonResource.LowerUnitError, "dB", -501f), Analysis.CommonResource.ErrorTitle, this.textBoxUpperLimit);
                }
                if (lowerLimit > 500d)
                {
                    throw new RangeError(String.Format(Analysis.CommonResource.UpperUnitError, "dB", 501f), Analysis.CommonResource.ErrorTitle, this.textBoxLowerLimit);
                }
                if (lowerLimit < -500d)
                {
                    throw new RangeError(String.Format(Analysis.CommonResource.LowerUnitError, "dB", -501f), Analysis.CommonResource.ErrorTitle, this.textBoxLowerLimit);
                }
            }
            else
            {
                // 指定単位の範囲
                if (upperLimit > 9.999e+99)
                {
                    throw new RangeError(String.Format(Analysis.CommonResource.UpperUnitError, _AnotherUnit, 9.999e+99), Analysis.CommonResource.ErrorTitle, this.textBoxUpperLimit);
                }
                if (upperLimit < -9.999e+99)
                {
                    throw new RangeError(String.Format(Analysis.CommonResource.LowerUnitError, _AnotherUnit, -9.999e+99), Analysis.CommonResource.ErrorTitle, this.textBoxUpperLimit);
                }
                if (lowerLimit > 9.999e+99)
                {
                    throw new RangeError(String.Format(Analysis.CommonResource.UpperUnitError, _AnotherUnit, 9.999e+99), Analysis.CommonResource.ErrorTitle, this.textBoxLowerLimit);
                }
                if (lowerLimit < -9.999e+99)
                {
                    throw new RangeError(String.Format(Analysis.CommonResource.LowerUnitError, _AnotherUnit, -9.999e+99), Analysis.CommonResource.ErrorTitle, this.textBoxLowerLimit);
                }
            }

            // 数値変換エラー
            if (!lowerParsed)
            {
                throw new RangeError(Analysis.CommonResource.LowerLimitUnitError, Analysis.CommonResource.ErrorTitle, this.textBoxLowerLimit);
            }
            if (!upperParsed)
            {
                throw new RangeError(Analysis.CommonResource.UpperLimitUnitError, Analysis.CommonResource.ErrorTitle, this.textBoxUpperLimit);
            }

            // 上限は下限より大きいこと
            if (upperLimit <= lowerLimit)
            {
                // Equal limits also fail, e.g. 10 and 10, and this raises the informational
                // exception rather than RangeError.
                throw new RangeInformation(Analysis.CommonResource.UpperThanLowerError, Analysis.CommonResource.InformationTitle, this.textBoxUpperLimit);
            }
        }

        /// <summary>
        /// 入力内容記憶
        /// </summary>
        private void SetData()
        {
            // Ｙ軸表示モード
            _YScaleItem.YScaleMode = (YScaleModeCode)this.comboBoxScale.SelectedIndex;

            // マニュアル指定のときのみ
            if (_YScaleItem.YScaleMode == YScaleModeCode.Manual)
            {
                // Ｙ軸範囲指定
                _YScaleItem.YScaleLower = (Single)Math.Max(Single.MinValue, Math.Min(Single.MaxValue, Double.Parse(this.textBoxLowerLimit.Text)));
                // Parsing cannot fail here because CheckData already required both texts to parse
                // in Manual mode. Values outside the Single range, which the ±9.999e+99 limit
                // allows, are clamped, so 1e50 becomes Single.MaxValue instead of infinity. In
                // Auto mode the stored limits stay as they were.
                _YScaleItem.YScaleUpper = (Single)Math.Max(Single.MinValue, Math.Min(Single.MaxValue, Double.Parse(this.textBoxUpperLimit.Text)));
            }
        }

        /// <summary>
        /// 表示単位作成
        /// </summary>
        public void SetAnotherUnit(String anotherUnit)
        {
            // Must be called before the form loads, since both DataLoad and CheckData read the
            // unit.
            _AnotherUnit = anotherUnit;
        }

        /// <summary>
        /// 設定内容
        /// </summary>
        public YScaleItem YScaleItem
        {
            // Must be assigned before Load; after OK it holds the edited mode and limits.
            get { return _YScaleItem; }
            set { _YScaleItem = value; }
        }
    }
}
