namespace Drameza.ELVERIX.AS60.Report
{
    partial class FormTallyConfig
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
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTallyConfig));
            this.groupBoxBaseTime = new System.Windows.Forms.GroupBox();
            this.checkBoxTimeZone4 = new System.Windows.Forms.CheckBox();
            this.checkBoxTimeZone3 = new System.Windows.Forms.CheckBox();
            this.checkBoxTimeZone2 = new System.Windows.Forms.CheckBox();
            this.labelTime4 = new System.Windows.Forms.Label();
            this.numericUpDownTimeZone4 = new System.Windows.Forms.NumericUpDown();
            this.labelTime3 = new System.Windows.Forms.Label();
            this.numericUpDownTimeZone3 = new System.Windows.Forms.NumericUpDown();
            this.labelTime2 = new System.Windows.Forms.Label();
            this.numericUpDownTimeZone2 = new System.Windows.Forms.NumericUpDown();
            this.labelTime1 = new System.Windows.Forms.Label();
            this.numericUpDownTimeZone1 = new System.Windows.Forms.NumericUpDown();
            this.labelTimeZone1 = new System.Windows.Forms.Label();
            this.groupBoxInvalidWeek = new System.Windows.Forms.GroupBox();
            this.checkedListBoxInvalidWeek = new System.Windows.Forms.CheckedListBox();
            this.groupBoxInvalidTime = new System.Windows.Forms.GroupBox();
            this.checkBoxInvalidTime = new System.Windows.Forms.CheckBox();
            this.labelInvalidTimeEnd = new System.Windows.Forms.Label();
            this.numericUpDownInvalidTimeEnd = new System.Windows.Forms.NumericUpDown();
            this.labelInvalidTimeStart = new System.Windows.Forms.Label();
            this.numericUpDownInvalidTimeStart = new System.Windows.Forms.NumericUpDown();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxTallyBaseTime = new System.Windows.Forms.GroupBox();
            this.labelTallyBaseTime = new System.Windows.Forms.Label();
            this.numericUpDownTallyStarTime = new System.Windows.Forms.NumericUpDown();
            this.groupBoxBaseTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeZone4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeZone3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeZone2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeZone1)).BeginInit();
            this.groupBoxInvalidWeek.SuspendLayout();
            this.groupBoxInvalidTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInvalidTimeEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInvalidTimeStart)).BeginInit();
            this.groupBoxTallyBaseTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTallyStarTime)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxBaseTime
            // 
            this.groupBoxBaseTime.Controls.Add(this.checkBoxTimeZone4);
            this.groupBoxBaseTime.Controls.Add(this.checkBoxTimeZone3);
            this.groupBoxBaseTime.Controls.Add(this.checkBoxTimeZone2);
            this.groupBoxBaseTime.Controls.Add(this.labelTime4);
            this.groupBoxBaseTime.Controls.Add(this.numericUpDownTimeZone4);
            this.groupBoxBaseTime.Controls.Add(this.labelTime3);
            this.groupBoxBaseTime.Controls.Add(this.numericUpDownTimeZone3);
            this.groupBoxBaseTime.Controls.Add(this.labelTime2);
            this.groupBoxBaseTime.Controls.Add(this.numericUpDownTimeZone2);
            this.groupBoxBaseTime.Controls.Add(this.labelTime1);
            this.groupBoxBaseTime.Controls.Add(this.numericUpDownTimeZone1);
            this.groupBoxBaseTime.Controls.Add(this.labelTimeZone1);
            resources.ApplyResources(this.groupBoxBaseTime, "groupBoxBaseTime");
            this.groupBoxBaseTime.Name = "groupBoxBaseTime";
            this.groupBoxBaseTime.TabStop = false;
            // 
            // checkBoxTimeZone4
            // 
            resources.ApplyResources(this.checkBoxTimeZone4, "checkBoxTimeZone4");
            this.checkBoxTimeZone4.Name = "checkBoxTimeZone4";
            this.checkBoxTimeZone4.UseVisualStyleBackColor = true;
            this.checkBoxTimeZone4.CheckedChanged += new System.EventHandler(this.checkBoxTimeZone4_CheckedChanged);
            // 
            // checkBoxTimeZone3
            // 
            resources.ApplyResources(this.checkBoxTimeZone3, "checkBoxTimeZone3");
            this.checkBoxTimeZone3.Name = "checkBoxTimeZone3";
            this.checkBoxTimeZone3.UseVisualStyleBackColor = true;
            this.checkBoxTimeZone3.CheckedChanged += new System.EventHandler(this.checkBoxTimeZone3_CheckedChanged);
            // 
            // checkBoxTimeZone2
            // 
            resources.ApplyResources(this.checkBoxTimeZone2, "checkBoxTimeZone2");
            this.checkBoxTimeZone2.Name = "checkBoxTimeZone2";
            this.checkBoxTimeZone2.UseVisualStyleBackColor = true;
            this.checkBoxTimeZone2.CheckedChanged += new System.EventHandler(this.checkBoxTimeZone2_CheckedChanged);
            // 
            // labelTime4
            // 
            resources.ApplyResources(this.labelTime4, "labelTime4");
            this.labelTime4.Name = "labelTime4";
            // 
            // numericUpDownTimeZone4
            // 
            resources.ApplyResources(this.numericUpDownTimeZone4, "numericUpDownTimeZone4");
            this.numericUpDownTimeZone4.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDownTimeZone4.Name = "numericUpDownTimeZone4";
            // 
            // labelTime3
            // 
            resources.ApplyResources(this.labelTime3, "labelTime3");
            this.labelTime3.Name = "labelTime3";
            // 
            // numericUpDownTimeZone3
            // 
            resources.ApplyResources(this.numericUpDownTimeZone3, "numericUpDownTimeZone3");
            this.numericUpDownTimeZone3.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDownTimeZone3.Name = "numericUpDownTimeZone3";
            // 
            // labelTime2
            // 
            resources.ApplyResources(this.labelTime2, "labelTime2");
            this.labelTime2.Name = "labelTime2";
            // 
            // numericUpDownTimeZone2
            // 
            resources.ApplyResources(this.numericUpDownTimeZone2, "numericUpDownTimeZone2");
            this.numericUpDownTimeZone2.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDownTimeZone2.Name = "numericUpDownTimeZone2";
            // 
            // labelTime1
            // 
            resources.ApplyResources(this.labelTime1, "labelTime1");
            this.labelTime1.Name = "labelTime1";
            // 
            // numericUpDownTimeZone1
            // 
            this.numericUpDownTimeZone1.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownTimeZone1, "numericUpDownTimeZone1");
            this.numericUpDownTimeZone1.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDownTimeZone1.Name = "numericUpDownTimeZone1";
            this.numericUpDownTimeZone1.ReadOnly = true;
            this.numericUpDownTimeZone1.TabStop = false;
            // 
            // labelTimeZone1
            // 
            resources.ApplyResources(this.labelTimeZone1, "labelTimeZone1");
            this.labelTimeZone1.Name = "labelTimeZone1";
            // 
            // groupBoxInvalidWeek
            // 
            this.groupBoxInvalidWeek.Controls.Add(this.checkedListBoxInvalidWeek);
            resources.ApplyResources(this.groupBoxInvalidWeek, "groupBoxInvalidWeek");
            this.groupBoxInvalidWeek.Name = "groupBoxInvalidWeek";
            this.groupBoxInvalidWeek.TabStop = false;
            // 
            // checkedListBoxInvalidWeek
            // 
            this.checkedListBoxInvalidWeek.BackColor = System.Drawing.SystemColors.Control;
            this.checkedListBoxInvalidWeek.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.checkedListBoxInvalidWeek.CheckOnClick = true;
            resources.ApplyResources(this.checkedListBoxInvalidWeek, "checkedListBoxInvalidWeek");
            this.checkedListBoxInvalidWeek.FormattingEnabled = true;
            this.checkedListBoxInvalidWeek.Items.AddRange(new object[] {
            resources.GetString("checkedListBoxInvalidWeek.Items"),
            resources.GetString("checkedListBoxInvalidWeek.Items1"),
            resources.GetString("checkedListBoxInvalidWeek.Items2"),
            resources.GetString("checkedListBoxInvalidWeek.Items3"),
            resources.GetString("checkedListBoxInvalidWeek.Items4"),
            resources.GetString("checkedListBoxInvalidWeek.Items5"),
            resources.GetString("checkedListBoxInvalidWeek.Items6")});
            this.checkedListBoxInvalidWeek.MultiColumn = true;
            this.checkedListBoxInvalidWeek.Name = "checkedListBoxInvalidWeek";
            // 
            // groupBoxInvalidTime
            // 
            this.groupBoxInvalidTime.Controls.Add(this.checkBoxInvalidTime);
            this.groupBoxInvalidTime.Controls.Add(this.labelInvalidTimeEnd);
            this.groupBoxInvalidTime.Controls.Add(this.numericUpDownInvalidTimeEnd);
            this.groupBoxInvalidTime.Controls.Add(this.labelInvalidTimeStart);
            this.groupBoxInvalidTime.Controls.Add(this.numericUpDownInvalidTimeStart);
            resources.ApplyResources(this.groupBoxInvalidTime, "groupBoxInvalidTime");
            this.groupBoxInvalidTime.Name = "groupBoxInvalidTime";
            this.groupBoxInvalidTime.TabStop = false;
            // 
            // checkBoxInvalidTime
            // 
            resources.ApplyResources(this.checkBoxInvalidTime, "checkBoxInvalidTime");
            this.checkBoxInvalidTime.Name = "checkBoxInvalidTime";
            this.checkBoxInvalidTime.UseVisualStyleBackColor = true;
            this.checkBoxInvalidTime.CheckedChanged += new System.EventHandler(this.checkBoxInvalidTime_CheckedChanged);
            // 
            // labelInvalidTimeEnd
            // 
            resources.ApplyResources(this.labelInvalidTimeEnd, "labelInvalidTimeEnd");
            this.labelInvalidTimeEnd.Name = "labelInvalidTimeEnd";
            // 
            // numericUpDownInvalidTimeEnd
            // 
            resources.ApplyResources(this.numericUpDownInvalidTimeEnd, "numericUpDownInvalidTimeEnd");
            this.numericUpDownInvalidTimeEnd.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDownInvalidTimeEnd.Name = "numericUpDownInvalidTimeEnd";
            // 
            // labelInvalidTimeStart
            // 
            resources.ApplyResources(this.labelInvalidTimeStart, "labelInvalidTimeStart");
            this.labelInvalidTimeStart.Name = "labelInvalidTimeStart";
            // 
            // numericUpDownInvalidTimeStart
            // 
            resources.ApplyResources(this.numericUpDownInvalidTimeStart, "numericUpDownInvalidTimeStart");
            this.numericUpDownInvalidTimeStart.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDownInvalidTimeStart.Name = "numericUpDownInvalidTimeStart";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBoxTallyBaseTime
            // 
            this.groupBoxTallyBaseTime.Controls.Add(this.labelTallyBaseTime);
            this.groupBoxTallyBaseTime.Controls.Add(this.numericUpDownTallyStarTime);
            resources.ApplyResources(this.groupBoxTallyBaseTime, "groupBoxTallyBaseTime");
            this.groupBoxTallyBaseTime.Name = "groupBoxTallyBaseTime";
            this.groupBoxTallyBaseTime.TabStop = false;
            // 
            // labelTallyBaseTime
            // 
            resources.ApplyResources(this.labelTallyBaseTime, "labelTallyBaseTime");
            this.labelTallyBaseTime.Name = "labelTallyBaseTime";
            // 
            // numericUpDownTallyStarTime
            // 
            resources.ApplyResources(this.numericUpDownTallyStarTime, "numericUpDownTallyStarTime");
            this.numericUpDownTallyStarTime.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDownTallyStarTime.Name = "numericUpDownTallyStarTime";
            this.numericUpDownTallyStarTime.ValueChanged += new System.EventHandler(this.numericUpDownTallyStarTime_ValueChanged);
            // 
            // FormTallyConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxTallyBaseTime);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxInvalidTime);
            this.Controls.Add(this.groupBoxInvalidWeek);
            this.Controls.Add(this.groupBoxBaseTime);
            this.Name = "FormTallyConfig";
            this.Load += new System.EventHandler(this.FormTallyConfig_Load);
            this.groupBoxBaseTime.ResumeLayout(false);
            this.groupBoxBaseTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeZone4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeZone3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeZone2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeZone1)).EndInit();
            this.groupBoxInvalidWeek.ResumeLayout(false);
            this.groupBoxInvalidTime.ResumeLayout(false);
            this.groupBoxInvalidTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInvalidTimeEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInvalidTimeStart)).EndInit();
            this.groupBoxTallyBaseTime.ResumeLayout(false);
            this.groupBoxTallyBaseTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTallyStarTime)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxBaseTime;
        private System.Windows.Forms.NumericUpDown numericUpDownTimeZone1;
        private System.Windows.Forms.Label labelTimeZone1;
        private System.Windows.Forms.Label labelTime4;
        private System.Windows.Forms.NumericUpDown numericUpDownTimeZone4;
        private System.Windows.Forms.Label labelTime3;
        private System.Windows.Forms.NumericUpDown numericUpDownTimeZone3;
        private System.Windows.Forms.Label labelTime2;
        private System.Windows.Forms.NumericUpDown numericUpDownTimeZone2;
        private System.Windows.Forms.CheckBox checkBoxTimeZone2;
        private System.Windows.Forms.CheckBox checkBoxTimeZone4;
        private System.Windows.Forms.CheckBox checkBoxTimeZone3;
        private System.Windows.Forms.GroupBox groupBoxInvalidWeek;
        private System.Windows.Forms.GroupBox groupBoxInvalidTime;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelTime1;
        private System.Windows.Forms.Label labelInvalidTimeEnd;
        private System.Windows.Forms.NumericUpDown numericUpDownInvalidTimeEnd;
        private System.Windows.Forms.Label labelInvalidTimeStart;
        private System.Windows.Forms.NumericUpDown numericUpDownInvalidTimeStart;
        private System.Windows.Forms.CheckedListBox checkedListBoxInvalidWeek;
        private System.Windows.Forms.GroupBox groupBoxTallyBaseTime;
        private System.Windows.Forms.Label labelTallyBaseTime;
        private System.Windows.Forms.NumericUpDown numericUpDownTallyStarTime;
        private System.Windows.Forms.CheckBox checkBoxInvalidTime;
    }
}
