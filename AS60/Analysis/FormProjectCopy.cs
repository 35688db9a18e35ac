/*
 * Shows a dialog for choosing the graph that a tab layout is copied from. On load, the combo box
 * lists each graph of the project whose CopyIndex is -1, and stores each graph's project index
 * with its display name. OK stays open until an item is chosen. After the dialog returns OK, the
 * caller reads the chosen index through SelectGraphIndex.
 */
using System;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Analysis.Properties;

namespace Drameza.ELVERIX.AS60.Analysis
{
	/// <summary>
	///  計算済みグラフからのタブレイアウトコピー対象グラフを選択します。
	/// </summary>
	public partial class FormProjectCopy : Form
	{
		#region フィールド

		/// <summary>
		/// プロジェクト
		/// </summary>
		private AS60ConversionProject _AS60Project;

		#endregion

		#region コンストラクタ

		public FormProjectCopy(AS60ConversionProject project)
		{
			InitializeComponent();
			_AS60Project = project;
		}

		#endregion

		#region イベントハンドラ

		private void FormProjectCopy_Load(object sender, System.EventArgs e)
		{
			comboBoxCopy.Items.Clear();
			for (int i = 0; i < _AS60Project.Count; i++)
			{
				// Graphs whose CopyIndex is anything other than -1 are skipped, so they can never
				// be chosen as a copy source.
				if (_AS60Project[i].CopyIndex != -1)
				{
					continue;
				}
				// The key keeps the graph's project index, so it stays correct even when skipped
				// graphs make list positions differ from project positions.
				KeyValuePairValueString newItem = new KeyValuePairValueString(i, StringAdapterAnalysis.GraphIndexToGraphName(i));
				comboBoxCopy.Items.Add(newItem);
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Without a selection, DialogResult is left unset, so the message appears and the
			// dialog stays open.
			if (comboBoxCopy.SelectedIndex == -1)
			{
				MessageBox.Show(Resources.FormProjectCopy_SelectErrMsg,
								CommonResource.InformationTitle,
								MessageBoxButtons.OK);
				return;
			}
			this.DialogResult = DialogResult.OK;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		#endregion

		#region メソッド

		/// <summary>
		/// Call only after OK, which guarantees a selection; a SelectedIndex of -1 would make the
		/// Items lookup throw.
		/// </summary>
		public int SelectGraphIndex()
		{
			return ((KeyValuePairValueString)comboBoxCopy.Items[comboBoxCopy.SelectedIndex]).Key;
		}

		#endregion
	}
}
