namespace Drameza.ELVERIX.AS60
{
    partial class FormGraphConfigBasic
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
            this.groupBoxYAxisConfig.AccessibleDescription = null;
            this.groupBoxYAxisConfig.AccessibleName = null;
            resources.ApplyResources(this.groupBoxYAxisConfig, "groupBoxYAxisConfig");
            this.groupBoxYAxisConfig.BackgroundImage = null;
            this.groupBoxYAxisConfig.Controls.Add(this.panelLimit);
            this.groupBoxYAxisConfig.Controls.Add(this.comboBoxScale);
            this.groupBoxYAxisConfig.Controls.Add(this.labelScale);
            this.groupBoxYAxisConfig.Font = null;
            this.groupBoxYAxisConfig.Name = "groupBoxYAxisConfig";
            this.groupBoxYAxisConfig.TabStop = false;
            // 
            // panelLimit
            // 
            this.panelLimit.AccessibleDescription = null;
            this.panelLimit.AccessibleName = null;
            resources.ApplyResources(this.panelLimit, "panelLimit");
            this.panelLimit.BackgroundImage = null;
            this.panelLimit.Controls.Add(this.labelLowerLimitUnit);
            this.panelLimit.Controls.Add(this.labelUpperLimitUnit);
            this.panelLimit.Controls.Add(this.textBoxLowerLimit);
            this.panelLimit.Controls.Add(this.textBoxUpperLimit);
            this.panelLimit.Controls.Add(this.labelLowerLimit);
            this.panelLimit.Controls.Add(this.labelUpperLimit);
            this.panelLimit.Font = null;
            this.panelLimit.Name = "panelLimit";
            // 
            // labelLowerLimitUnit
            // 
            this.labelLowerLimitUnit.AccessibleDescription = null;
            this.labelLowerLimitUnit.AccessibleName = null;
            resources.ApplyResources(this.labelLowerLimitUnit, "labelLowerLimitUnit");
            this.labelLowerLimitUnit.Font = null;
            this.labelLowerLimitUnit.Name = "labelLowerLimitUnit";
            // 
            // labelUpperLimitUnit
            // 
            this.labelUpperLimitUnit.AccessibleDescription = null;
            this.labelUpperLimitUnit.AccessibleName = null;
            resources.ApplyResources(this.labelUpperLimitUnit, "labelUpperLimitUnit");
            this.labelUpperLimitUnit.Font = null;
            this.labelUpperLimitUnit.Name = "labelUpperLimitUnit";
            // 
            // textBoxLowerLimit
            // 
            this.textBoxLowerLimit.AccessibleDescription = null;
            this.textBoxLowerLimit.AccessibleName = null;
            resources.ApplyResources(this.textBoxLowerLimit, "textBoxLowerLimit");
            this.textBoxLowerLimit.BackgroundImage = null;
            this.textBoxLowerLimit.Font = null;
            this.textBoxLowerLimit.Name = "textBoxLowerLimit";
            this.textBoxLowerLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textBoxUpperLimit
            // 
            this.textBoxUpperLimit.AccessibleDescription = null;
            this.textBoxUpperLimit.AccessibleName = null;
            resources.ApplyResources(this.textBoxUpperLimit, "textBoxUpperLimit");
            this.textBoxUpperLimit.BackgroundImage = null;
            this.textBoxUpperLimit.Font = null;
            this.textBoxUpperLimit.Name = "textBoxUpperLimit";
            this.textBoxUpperLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // labelLowerLimit
            // 
            this.labelLowerLimit.AccessibleDescription = null;
            this.labelLowerLimit.AccessibleName = null;
            resources.ApplyResources(this.labelLowerLimit, "labelLowerLimit");
            this.labelLowerLimit.Font = null;
            this.labelLowerLimit.Name = "labelLowerLimit";
            // 
            // labelUpperLimit
            // 
            this.labelUpperLimit.AccessibleDescription = null;
            this.labelUpperLimit.AccessibleName = null;
            resources.ApplyResources(this.labelUpperLimit, "labelUpperLimit");
            this.labelUpperLimit.Font = null;
            this.labelUpperLimit.Name = "labelUpperLimit";
            // 
            // comboBoxScale
            // 
            this.comboBoxScale.AccessibleDescription = null;
            this.comboBoxScale.AccessibleName = null;
            resources.ApplyResources(this.comboBoxScale, "comboBoxScale");
            this.comboBoxScale.BackgroundImage = null;
            this.comboBoxScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale.Font = null;
            this.comboBoxScale.FormattingEnabled = true;
            this.comboBoxScale.Items.AddRange(new object[] {
            resources.GetString("comboBoxScale.Items"),
            resources.GetString("comboBoxScale.Items1")});
            this.comboBoxScale.Name = "comboBoxScale";
            this.comboBoxScale.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // labelScale
            // 
            this.labelScale.AccessibleDescription = null;
            this.labelScale.AccessibleName = null;
            resources.ApplyResources(this.labelScale, "labelScale");
            this.labelScale.Font = null;
            this.labelScale.Name = "labelScale";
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
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = null;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormGraphConfigBasic
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxYAxisConfig);
            this.Font = null;
            this.Icon = null;
            this.Name = "FormGraphConfigBasic";
            this.Load += new System.EventHandler(this.FormGraphConfigBasic_Load);
            this.groupBoxYAxisConfig.ResumeLayout(false);
            this.panelLimit.ResumeLayout(false);
            this.panelLimit.PerformLayout();
            this.ResumeLayout(false);

        }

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
