using System;
using System.IO;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Analysis.Properties;

namespace Drameza.ELVERIX.AS60.Analysis
{
	/// <summary>
	/// プロジェクトを名前を付けて保存します(保存先フォルダとプロジェクト名を選び、そのフォルダにプロジェクトを書きます)。
	/// OK で閉じたときはプロジェクトが保存されています。
	/// </summary>
	public partial class FormProjectSave : Form
	{
		#region フィールド

		/// <summary>
		/// プロジェクト
		/// </summary>
		private AS60ConversionProject _AS60Project;

		#endregion

		#region コンストラクタ

		public FormProjectSave(AS60ConversionProject project)
		{
			InitializeComponent();
			_AS60Project = project;
		}

		#endregion

		#region イベントハンドラ

		private void FormProjectSave_Load(object sender, EventArgs e)
		{
			// 保存先は前回保存したフォルダ、名前は今のプロジェクト名
			textBoxSaveFolder.Text = AS60Config.Instance().CommonConfig.ProjectSave;
			// A project still in its temporary folder shows TempProjectName, so the user starts
			// from that name instead of ProjectName.
			textBoxProjectName.Text = _AS60Project.TemporaryFolder ? _AS60Project.TempProjectName : _AS60Project.ProjectName;
			// The handler is called directly so that OK starts disabled for an empty name.
			// Assigning a Text equal to the current one raises no TextChanged.
			textBoxProjectName_TextChanged(sender, e);
		}

		private void textBoxProjectName_TextChanged(object sender, EventArgs e)
		{
			// 名前がなければ保存先フォルダそのものになるため、保存できない
			buttonOK.Enabled = textBoxProjectName.Text.Trim() != "";
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			folderBrowserDialogSave.SelectedPath = textBoxSaveFolder.Text;
			if (folderBrowserDialogSave.ShowDialog() == DialogResult.OK)
			{
				textBoxSaveFolder.Text = folderBrowserDialogSave.SelectedPath;
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Only the name is trimmed, not the folder. For example, "C:\Data" and " P1 " give
			// "C:\Data\P1".
			string projectFolder = Path.Combine(textBoxSaveFolder.Text, textBoxProjectName.Text.Trim());

			// 同じ名前のプロジェクトがあれば上書きを確認
			if (_AS60Project.ProjectFileOverwriteCheck(projectFolder))
			{
				if (MessageBox.Show(Resources.FormMain_SaveOverwriteMsg, CommonResource.InformationTitle,
									MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					return;
				}
			}

			try
			{
				_AS60Project.SaveProjectFile(projectFolder);
			}
			catch (StoreDataException)
			{
				MessageBox.Show(CommonResource.SaveFileError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The folder is remembered only after a successful save. A declined overwrite or a
			// StoreDataException leaves the config unchanged.
			AS60Config.Instance().CommonConfig.ProjectSave = textBoxSaveFolder.Text;
			AS60Config.Instance().SaveToXML();
			// This closes the modal dialog. The error and "No" paths return without it, so the
			// dialog stays open for another try.
			this.DialogResult = DialogResult.OK;
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		#endregion
	}
}
