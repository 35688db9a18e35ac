/*
 * Edits the three memo names held in AS60Config.Instance().ReportConfig.MemoName at indices 0 to
 * 2. Load copies them into the three text boxes. OK checks each box's length through CheckMemoName
 * and, if all pass, writes the text back to the same slots and calls SaveToXML. Cancel closes
 * without writing.
 */
using System;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.Report.Properties;
using Drameza.ELVERIX.AS60.Analysis;

namespace Drameza.ELVERIX.AS60.Report
{
    /// <summary>
    /// 入力されたメモ名設定をXMLに保存します。
    /// </summary>
    public partial class FormMemoNameConfig : FormConfig
    {
        /// <summary>
        /// Maximum length in characters: 20 is accepted, and 21 makes CheckMemoName throw
        /// RangeError.
        /// </summary>
        const int MemoLength = 20;
	    
        /// <summary>
        /// コンストラクタです
        /// </summary>
        public FormMemoNameConfig()
        {
            InitializeComponent();
        }


        private void FormMemoNameConfig_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                CheckData();
            }
            catch
            {
                // Any exception, not only RangeError, keeps the dialog open without saving;
                // DialogResult.None stops the click from closing the form.
                this.DialogResult = DialogResult.None;
                return;
            }

            SaveData();
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 値が有効かを判定します。
        /// </summary>
        private void CheckData()
        {
            // Checking stops at the first box that is too long, so errors are reported one at a
            // time in the order 1, 2, 3.
            CheckMemoName(textBoxMemo1);
            CheckMemoName(textBoxMemo2);
            CheckMemoName(textBoxMemo3);
        }

        /// <summary>
        /// 入力の初期化メソッド
        /// </summary>
        private void LoadData()
        {
            textBoxMemo1.Text = AS60Config.Instance().ReportConfig.MemoName[0];
            textBoxMemo2.Text = AS60Config.Instance().ReportConfig.MemoName[1];
            textBoxMemo3.Text = AS60Config.Instance().ReportConfig.MemoName[2];
        }

        /// <summary>
        /// 値をシステムに渡して、XMLに保存します。
        /// </summary>
        private void SaveData()
        {
            AS60Config.Instance().ReportConfig.MemoName[0] = textBoxMemo1.Text;
            AS60Config.Instance().ReportConfig.MemoName[1] = textBoxMemo2.Text;
            AS60Config.Instance().ReportConfig.MemoName[2] = textBoxMemo3.Text;
            // The three slots are updated in memory first, then SaveToXML is called after all of
            // them are set.
            AS60Config.Instance().SaveToXML();
        }

        /// <summary>
        /// メモ名を確認します。
        /// </summary>
        /// <param name="textBox">入力のtextBox</param>
        private void CheckMemoName(TextBox textBox)
        {
            if (textBox.Text.Length > MemoLength)
            {
                throw new RangeError(Resources.MemoNameTooLong, CommonResource.ErrorTitle, textBox);
            }
        }
    }
}
