namespace Drameza.ELVERIX.AS60.Analysis
{
	partial class FormProjectSave
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProjectSave));
			this.labelSaveFolder = new System.Windows.Forms.Label();
			this.textBoxSaveFolder = new System.Windows.Forms.TextBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.labelProjectName = new System.Windows.Forms.Label();
			this.textBoxProjectName = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.folderBrowserDialogSave = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// labelSaveFolder
			// 
			resources.ApplyResources(this.labelSaveFolder, "labelSaveFolder");
			this.labelSaveFolder.Name = "labelSaveFolder";
			// 
			// textBoxSaveFolder
			// 
			resources.ApplyResources(this.textBoxSaveFolder, "textBoxSaveFolder");
			this.textBoxSaveFolder.Name = "textBoxSaveFolder";
			// 
			// buttonBrowse
			// 
			resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// labelProjectName
			// 
			resources.ApplyResources(this.labelProjectName, "labelProjectName");
			this.labelProjectName.Name = "labelProjectName";
			// 
			// textBoxProjectName
			// 
			resources.ApplyResources(this.textBoxProjectName, "textBoxProjectName");
			this.textBoxProjectName.Name = "textBoxProjectName";
			this.textBoxProjectName.TextChanged += new System.EventHandler(this.textBoxProjectName_TextChanged);
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// folderBrowserDialogSave
			// 
			resources.ApplyResources(this.folderBrowserDialogSave, "folderBrowserDialogSave");
			// 
			// FormProjectSave
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelSaveFolder);
			this.Controls.Add(this.textBoxSaveFolder);
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.labelProjectName);
			this.Controls.Add(this.textBoxProjectName);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormProjectSave";
			this.Load += new System.EventHandler(this.FormProjectSave_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label labelSaveFolder;
		private System.Windows.Forms.TextBox textBoxSaveFolder;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.Label labelProjectName;
		private System.Windows.Forms.TextBox textBoxProjectName;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogSave;
	}
}
