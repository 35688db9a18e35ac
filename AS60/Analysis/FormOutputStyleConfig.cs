/*
 * Lets the user edit the output-format settings held in the shared AS60Config instance's
 * CommonConfig: date notation, delimiter, character code and selected-interval output target. The
 * constructor builds the controls, then Init copies the current settings into them. OK writes the
 * controls back through SaveData, persists them, and closes with DialogResult.OK. Cancel closes
 * without changing the config.
 */
using System;
using System.Windows.Forms;




namespace Drameza.ELVERIX.AS60.Analysis
{
	/// <summary>
	/// 出力形式設定画面
	/// </summary>
	public partial class FormOutputStyleConfig : FormConfig
	{
		#region 一般処理 public関数

		/// <summary>
		/// コンストラクター
		/// </summary>
		public FormOutputStyleConfig() 
		{
			// InitializeComponent must run before Init, because Init reads the combo box items and
			// sets radio buttons that exist only after it.
			InitializeComponent();
			Init();
		}
		#endregion

		#region イベント処理
		/// <summary>
		/// ボタンクリック(OK)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			SaveData();
			// SaveData runs before DialogResult is set, so when the modal dialog closes the caller
			// already sees the updated config.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// ボタンクリック(キャンセル)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
		#endregion

		#region 一般処理 privateメソッド
		/// <summary>
		/// 初期化処理
		/// </summary>
		private void Init()
		{
            // Selects the combo entry whose text equals the stored DateNotation; if several match,
            // the last one wins. If none matches, no entry is selected, and SaveData then keeps
            // the old notation because SelectedItem is null.
            for (int nLoop = 0; nLoop <= comboBoxDateFormat.Items.Count - 1; nLoop++)
            {
                if (AS60Config.Instance().CommonConfig.DateNotation == comboBoxDateFormat.Items[nLoop].ToString())
                {
                    comboBoxDateFormat.SelectedIndex = nLoop;
                }
            }

			// Each case checks one radio button and clears its siblings. A value with no case
			// leaves the buttons as the designer set them.
			switch (AS60Config.Instance().CommonConfig.BreakWord)
			{
				case BreakWord.Csv:
					radioButtonCsvDot.Checked = true;
					radioButtonTsvDot.Checked = false;
					radioButtonTsvComma.Checked = false;
					break;
				case BreakWord.TsvDot:
					radioButtonCsvDot.Checked = false;
					radioButtonTsvDot.Checked = true;
					radioButtonTsvComma.Checked = false;
					break;
				case BreakWord.TsvComma:
					radioButtonCsvDot.Checked = false;
					radioButtonTsvDot.Checked = false;
					radioButtonTsvComma.Checked = true;
					break;
			}
			switch (AS60Config.Instance().CommonConfig.OutputCode)
			{
				case OutputCode.UTF8:
					radioButtonUTF.Checked = true;
					radioButtonShiftJis.Checked = false;
					break;
				case OutputCode.SJIS:
					radioButtonUTF.Checked = false;
					radioButtonShiftJis.Checked = true;
					break;
			}
            switch (AS60Config.Instance().CommonConfig.SelInterOutTarget)
            {
                case SelInterOutTarget.All:
                    radioButtonAll.Checked = true;
                    radioButtonDispOnly.Checked = false;
                    break;

                case SelInterOutTarget.DispOnly:
                    radioButtonAll.Checked = false;
                    radioButtonDispOnly.Checked = true;
                    break;
            }
		}

		private void SaveData()
		{
            if (comboBoxDateFormat.SelectedItem != null)
            {
                AS60Config.Instance().CommonConfig.DateNotation = comboBoxDateFormat.SelectedItem.ToString();
            }
			// Each if/else chain takes the first checked button. If none is checked, the stored
			// value is left unchanged; the OutputCode and SelInterOutTarget chains below work the
			// same way.
			if (radioButtonCsvDot.Checked == true)
			{
				AS60Config.Instance().CommonConfig.BreakWord = BreakWord.Csv;
			}
			else if (radioButtonTsvDot.Checked == true)
			{
				AS60Config.Instance().CommonConfig.BreakWord = BreakWord.TsvDot;
			}
			else if (radioButtonTsvComma.Checked == true)
			{
				AS60Config.Instance().CommonConfig.BreakWord = BreakWord.TsvComma;
			}
			if (radioButtonUTF.Checked == true)
			{
				AS60Config.Instance().CommonConfig.OutputCode = OutputCode.UTF8;
			}
			else if (radioButtonShiftJis.Checked == true)
			{
				AS60Config.Instance().CommonConfig.OutputCode = OutputCode.SJIS;
			}
            if (radioButtonAll.Checked == true)
            {
                AS60Config.Instance().CommonConfig.SelInterOutTarget = SelInterOutTarget.All;
            }
            else if (radioButtonDispOnly.Checked == true)
            {
                AS60Config.Instance().CommonConfig.SelInterOutTarget = SelInterOutTarget.DispOnly;
            }
		    // Saves only after every field has been assigned, so the XML holds all of this
		    // dialog's choices.
		    AS60Config.Instance().SaveToXML();
		}
		#endregion
	}
}
