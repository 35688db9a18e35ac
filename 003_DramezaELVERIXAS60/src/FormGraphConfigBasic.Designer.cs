namespace Drameza.ELVERIX.AS60
{
    partial class FormGraphConfigBasic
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGraphConfigBasic));
            this.groupBoxYAxisConfig = new System.Windows.Forms.GroupBox();
            this.panelLimit = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit = new System.Windows.Forms.Label();
            this.labelUpperLimitUnit = new System.Windows.Forms.Label();
            this.textBoxLowerLimit = new System.Windows.Forms.TextBox();
            this.textBoxUpperLimit = new System.Windows.Forms.TextBox();
            this.labelLowerLimit = new System.Windows.Forms.Label();
            this.labelUpperLimit = new System.Windows.Forms.Label();
            this.comboBoxScale = new System.Windows.Forms.ComboBox();
            this.labelScale = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxYAxisConfig.SuspendLayout();
            this.panelLimit.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxYAxisConfig
            // 
            resources.ApplyResources(this.groupBoxYAxisConfig, "groupBoxYAxisConfig");
            this.groupBoxYAxisConfig.Controls.Add(this.panelLimit);
            this.groupBoxYAxisConfig.Controls.Add(this.comboBoxScale);
            this.groupBoxYAxisConfig.Controls.Add(this.labelScale);
            this.groupBoxYAxisConfig.Name = "groupBoxYAxisConfig";
            this.groupBoxYAxisConfig.TabStop = false;
            // 
            // panelLimit
            // 
            resources.ApplyResources(this.panelLimit, "panelLimit");
            this.panelLimit.Controls.Add(this.labelLowerLimitUnit);
            this.panelLimit.Controls.Add(this.labelUpperLimitUnit);
            this.panelLimit.Controls.Add(this.textBoxLowerLimit);
            this.panelLimit.Controls.Add(this.textBoxUpperLimit);
            this.panelLimit.Controls.Add(this.labelLowerLimit);
            this.panelLimit.Controls.Add(this.labelUpperLimit);
            this.panelLimit.Name = "panelLimit";
            // 
            // labelLowerLimitUnit
            // 
            resources.ApplyResources(this.labelLowerLimitUnit, "labelLowerLimitUnit");
            this.labelLowerLimitUnit.Name = "labelLowerLimitUnit";
            // 
            // labelUpperLimitUnit
            // 
            resources.ApplyResources(this.labelUpperLimitUnit, "labelUpperLimitUnit");
            this.labelUpperLimitUnit.Name = "labelUpperLimitUnit";
            // 
            // textBoxLowerLimit
            // 
            resources.ApplyResources(this.textBoxLowerLimit, "textBoxLowerLimit");
            this.textBoxLowerLimit.Name = "textBoxLowerLimit";
            this.textBoxLowerLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textBoxUpperLimit
            // 
            resources.ApplyResources(this.textBoxUpperLimit, "textBoxUpperLimit");
            this.textBoxUpperLimit.Name = "textBoxUpperLimit";
            this.textBoxUpperLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // labelLowerLimit
            // 
            resources.ApplyResources(this.labelLowerLimit, "labelLowerLimit");
            this.labelLowerLimit.Name = "labelLowerLimit";
            // 
            // labelUpperLimit
            // 
            resources.ApplyResources(this.labelUpperLimit, "labelUpperLimit");
            this.labelUpperLimit.Name = "labelUpperLimit";
            // 
            // comboBoxScale
            // 
            resources.ApplyResources(this.comboBoxScale, "comboBoxScale");
            this.comboBoxScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale.FormattingEnabled = true;
            this.comboBoxScale.Items.AddRange(new object[] {
            resources.GetString("comboBoxScale.Items"),
            resources.GetString("comboBoxScale.Items1")});
            this.comboBoxScale.Name = "comboBoxScale";
            this.comboBoxScale.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // labelScale
            // 
            resources.ApplyResources(this.labelScale, "labelScale");
            this.labelScale.Name = "labelScale";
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
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormGraphConfigBasic
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxYAxisConfig);
            this.Name = "FormGraphConfigBasic";
            this.Load += new System.EventHandler(this.FormGraphConfigBasic_Load);
            this.groupBoxYAxisConfig.ResumeLayout(false);
            this.panelLimit.ResumeLayout(false);
            this.panelLimit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxYAxisConfig;
        private System.Windows.Forms.Label labelScale;
        private System.Windows.Forms.ComboBox comboBoxScale;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelLimit;
        private System.Windows.Forms.Label labelLowerLimitUnit;
        private System.Windows.Forms.Label labelUpperLimitUnit;
        private System.Windows.Forms.TextBox textBoxLowerLimit;
        private System.Windows.Forms.TextBox textBoxUpperLimit;
        private System.Windows.Forms.Label labelLowerLimit;
        private System.Windows.Forms.Label labelUpperLimit;
    }
}
