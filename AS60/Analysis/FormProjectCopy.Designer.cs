namespace Drameza.ELVERIX.AS60.Analysis
{
	partial class FormProjectCopy
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProjectCopy));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.comboBoxCopy = new System.Windows.Forms.ComboBox();
			this.labelCopy = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = null;
			this.buttonCancel.AccessibleName = null;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BackgroundImage = null;
			this.buttonCancel.Font = null;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleDescription = null;
			this.buttonOK.AccessibleName = null;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.BackgroundImage = null;
			this.buttonOK.Font = null;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// comboBoxCopy
			// 
			this.comboBoxCopy.AccessibleDescription = null;
			this.comboBoxCopy.AccessibleName = null;
			resources.ApplyResources(this.comboBoxCopy, "comboBoxCopy");
			this.comboBoxCopy.BackgroundImage = null;
			this.comboBoxCopy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCopy.Font = null;
			this.comboBoxCopy.FormattingEnabled = true;
			this.comboBoxCopy.Items.AddRange(new object[] {
            resources.GetString("comboBoxCopy.Items"),
            resources.GetString("comboBoxCopy.Items1")});
			this.comboBoxCopy.Name = "comboBoxCopy";
			// 
			// labelCopy
			// 
			this.labelCopy.AccessibleDescription = null;
			this.labelCopy.AccessibleName = null;
			resources.ApplyResources(this.labelCopy, "labelCopy");
			this.labelCopy.Font = null;
			this.labelCopy.Name = "labelCopy";
			// 
			// FormProjectCopy
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.comboBoxCopy);
			this.Controls.Add(this.labelCopy);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormProjectCopy";
			this.Load += new System.EventHandler(this.FormProjectCopy_Load);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ComboBox comboBoxCopy;
		private System.Windows.Forms.Label labelCopy;
	}
}
