namespace Drameza.ELVERIX.AS60.Analysis {
	partial class FormOutputStyleConfig {
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOutputStyleConfig));
			this.groupBoxDateFormat = new System.Windows.Forms.GroupBox();
			this.comboBoxDateFormat = new System.Windows.Forms.ComboBox();
			this.groupBoxTextConfig = new System.Windows.Forms.GroupBox();
			this.groupBoxSelInterOutTarget = new System.Windows.Forms.GroupBox();
			this.radioButtonDispOnly = new System.Windows.Forms.RadioButton();
			this.radioButtonAll = new System.Windows.Forms.RadioButton();
			this.groupBoxCharacterCode = new System.Windows.Forms.GroupBox();
			this.radioButtonShiftJis = new System.Windows.Forms.RadioButton();
			this.radioButtonUTF = new System.Windows.Forms.RadioButton();
			this.groupBoxDelimiter = new System.Windows.Forms.GroupBox();
			this.radioButtonTsvComma = new System.Windows.Forms.RadioButton();
			this.radioButtonTsvDot = new System.Windows.Forms.RadioButton();
			this.radioButtonCsvDot = new System.Windows.Forms.RadioButton();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxDateFormat.SuspendLayout();
			this.groupBoxTextConfig.SuspendLayout();
			this.groupBoxSelInterOutTarget.SuspendLayout();
			this.groupBoxCharacterCode.SuspendLayout();
			this.groupBoxDelimiter.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxDateFormat
			// 
			this.groupBoxDateFormat.AccessibleDescription = null;
			this.groupBoxDateFormat.AccessibleName = null;
			resources.ApplyResources(this.groupBoxDateFormat, "groupBoxDateFormat");
			this.groupBoxDateFormat.BackgroundImage = null;
			this.groupBoxDateFormat.Controls.Add(this.comboBoxDateFormat);
			this.groupBoxDateFormat.Font = null;
			this.groupBoxDateFormat.Name = "groupBoxDateFormat";
			this.groupBoxDateFormat.TabStop = false;
			// 
			// comboBoxDateFormat
			// 
			this.comboBoxDateFormat.AccessibleDescription = null;
			this.comboBoxDateFormat.AccessibleName = null;
			resources.ApplyResources(this.comboBoxDateFormat, "comboBoxDateFormat");
			this.comboBoxDateFormat.BackgroundImage = null;
			this.comboBoxDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDateFormat.Font = null;
			this.comboBoxDateFormat.FormattingEnabled = true;
			this.comboBoxDateFormat.Items.AddRange(new object[] {
            resources.GetString("comboBoxDateFormat.Items"),
            resources.GetString("comboBoxDateFormat.Items1"),
            resources.GetString("comboBoxDateFormat.Items2")});
			this.comboBoxDateFormat.Name = "comboBoxDateFormat";
			// 
			// groupBoxTextConfig
			// 
			this.groupBoxTextConfig.AccessibleDescription = null;
			this.groupBoxTextConfig.AccessibleName = null;
			resources.ApplyResources(this.groupBoxTextConfig, "groupBoxTextConfig");
			this.groupBoxTextConfig.BackgroundImage = null;
			this.groupBoxTextConfig.Controls.Add(this.groupBoxSelInterOutTarget);
			this.groupBoxTextConfig.Controls.Add(this.groupBoxCharacterCode);
			this.groupBoxTextConfig.Controls.Add(this.groupBoxDelimiter);
			this.groupBoxTextConfig.Font = null;
			this.groupBoxTextConfig.Name = "groupBoxTextConfig";
			this.groupBoxTextConfig.TabStop = false;
			// 
			// groupBoxSelInterOutTarget
			// 
			this.groupBoxSelInterOutTarget.AccessibleDescription = null;
			this.groupBoxSelInterOutTarget.AccessibleName = null;
			resources.ApplyResources(this.groupBoxSelInterOutTarget, "groupBoxSelInterOutTarget");
			this.groupBoxSelInterOutTarget.BackgroundImage = null;
			this.groupBoxSelInterOutTarget.Controls.Add(this.radioButtonDispOnly);
			this.groupBoxSelInterOutTarget.Controls.Add(this.radioButtonAll);
			this.groupBoxSelInterOutTarget.Font = null;
			this.groupBoxSelInterOutTarget.Name = "groupBoxSelInterOutTarget";
			this.groupBoxSelInterOutTarget.TabStop = false;
			// 
			// radioButtonDispOnly
			// 
			this.radioButtonDispOnly.AccessibleDescription = null;
			this.radioButtonDispOnly.AccessibleName = null;
			resources.ApplyResources(this.radioButtonDispOnly, "radioButtonDispOnly");
			this.radioButtonDispOnly.BackgroundImage = null;
			this.radioButtonDispOnly.Font = null;
			this.radioButtonDispOnly.Name = "radioButtonDispOnly";
			this.radioButtonDispOnly.TabStop = true;
			this.radioButtonDispOnly.UseVisualStyleBackColor = true;
			// 
			// radioButtonAll
			// 
			this.radioButtonAll.AccessibleDescription = null;
			this.radioButtonAll.AccessibleName = null;
			resources.ApplyResources(this.radioButtonAll, "radioButtonAll");
			this.radioButtonAll.BackgroundImage = null;
			this.radioButtonAll.Font = null;
			this.radioButtonAll.Name = "radioButtonAll";
			this.radioButtonAll.TabStop = true;
			this.radioButtonAll.UseVisualStyleBackColor = true;
			// 
			// groupBoxCharacterCode
			// 
			this.groupBoxCharacterCode.AccessibleDescription = null;
			this.groupBoxCharacterCode.AccessibleName = null;
			resources.ApplyResources(this.groupBoxCharacterCode, "groupBoxCharacterCode");
			this.groupBoxCharacterCode.BackgroundImage = null;
			this.groupBoxCharacterCode.Controls.Add(this.radioButtonShiftJis);
			this.groupBoxCharacterCode.Controls.Add(this.radioButtonUTF);
			this.groupBoxCharacterCode.Font = null;
			this.groupBoxCharacterCode.Name = "groupBoxCharacterCode";
			this.groupBoxCharacterCode.TabStop = false;
			// 
			// radioButtonShiftJis
			// 
			this.radioButtonShiftJis.AccessibleDescription = null;
			this.radioButtonShiftJis.AccessibleName = null;
			resources.ApplyResources(this.radioButtonShiftJis, "radioButtonShiftJis");
			this.radioButtonShiftJis.BackgroundImage = null;
			this.radioButtonShiftJis.Font = null;
			this.radioButtonShiftJis.Name = "radioButtonShiftJis";
			this.radioButtonShiftJis.TabStop = true;
			this.radioButtonShiftJis.UseVisualStyleBackColor = true;
			// 
			// radioButtonUTF
			// 
			this.radioButtonUTF.AccessibleDescription = null;
			this.radioButtonUTF.AccessibleName = null;
			resources.ApplyResources(this.radioButtonUTF, "radioButtonUTF");
			this.radioButtonUTF.BackgroundImage = null;
			this.radioButtonUTF.Font = null;
			this.radioButtonUTF.Name = "radioButtonUTF";
			this.radioButtonUTF.TabStop = true;
			this.radioButtonUTF.UseVisualStyleBackColor = true;
			// 
			// groupBoxDelimiter
			// 
			this.groupBoxDelimiter.AccessibleDescription = null;
			this.groupBoxDelimiter.AccessibleName = null;
			resources.ApplyResources(this.groupBoxDelimiter, "groupBoxDelimiter");
			this.groupBoxDelimiter.BackgroundImage = null;
			this.groupBoxDelimiter.Controls.Add(this.radioButtonTsvComma);
			this.groupBoxDelimiter.Controls.Add(this.radioButtonTsvDot);
			this.groupBoxDelimiter.Controls.Add(this.radioButtonCsvDot);
			this.groupBoxDelimiter.Font = null;
			this.groupBoxDelimiter.Name = "groupBoxDelimiter";
			this.groupBoxDelimiter.TabStop = false;
			// 
			// radioButtonTsvComma
			// 
			this.radioButtonTsvComma.AccessibleDescription = null;
			this.radioButtonTsvComma.AccessibleName = null;
			resources.ApplyResources(this.radioButtonTsvComma, "radioButtonTsvComma");
			this.radioButtonTsvComma.BackgroundImage = null;
			this.radioButtonTsvComma.Font = null;
			this.radioButtonTsvComma.Name = "radioButtonTsvComma";
			this.radioButtonTsvComma.TabStop = true;
			this.radioButtonTsvComma.UseVisualStyleBackColor = true;
			// 
			// radioButtonTsvDot
			// 
			this.radioButtonTsvDot.AccessibleDescription = null;
			this.radioButtonTsvDot.AccessibleName = null;
			resources.ApplyResources(this.radioButtonTsvDot, "radioButtonTsvDot");
			this.radioButtonTsvDot.BackgroundImage = null;
			this.radioButtonTsvDot.Font = null;
			this.radioButtonTsvDot.Name = "radioButtonTsvDot";
			this.radioButtonTsvDot.TabStop = true;
			this.radioButtonTsvDot.UseVisualStyleBackColor = true;
			// 
			// radioButtonCsvDot
			// 
			this.radioButtonCsvDot.AccessibleDescription = null;
			this.radioButtonCsvDot.AccessibleName = null;
			resources.ApplyResources(this.radioButtonCsvDot, "radioButtonCsvDot");
			this.radioButtonCsvDot.BackgroundImage = null;
			this.radioButtonCsvDot.Font = null;
			this.radioButtonCsvDot.Name = "radioButtonCsvDot";
			this.radioButtonCsvDot.TabStop = true;
			this.radioButtonCsvDot.UseVisualStyleBackColor = true;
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
			// FormOutputStyleConfig
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxTextConfig);
			this.Controls.Add(this.groupBoxDateFormat);
			this.Font = null;
			this.Icon = null;
			this.Name = "FormOutputStyleConfig";
			this.groupBoxDateFormat.ResumeLayout(false);
			this.groupBoxTextConfig.ResumeLayout(false);
			this.groupBoxSelInterOutTarget.ResumeLayout(false);
			this.groupBoxSelInterOutTarget.PerformLayout();
			this.groupBoxCharacterCode.ResumeLayout(false);
			this.groupBoxCharacterCode.PerformLayout();
			this.groupBoxDelimiter.ResumeLayout(false);
			this.groupBoxDelimiter.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox groupBoxDateFormat;
		private System.Windows.Forms.ComboBox comboBoxDateFormat;
		private System.Windows.Forms.GroupBox groupBoxTextConfig;
		private System.Windows.Forms.GroupBox groupBoxDelimiter;
		private System.Windows.Forms.GroupBox groupBoxCharacterCode;
		private System.Windows.Forms.RadioButton radioButtonTsvComma;
		private System.Windows.Forms.RadioButton radioButtonTsvDot;
		private System.Windows.Forms.RadioButton radioButtonCsvDot;
		private System.Windows.Forms.RadioButton radioButtonShiftJis;
		private System.Windows.Forms.RadioButton radioButtonUTF;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBoxSelInterOutTarget;
        private System.Windows.Forms.RadioButton radioButtonDispOnly;
        private System.Windows.Forms.RadioButton radioButtonAll;

	}
}
