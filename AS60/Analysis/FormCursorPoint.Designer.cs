namespace Drameza.ELVERIX.AS60.Analysis
{
    partial class FormCursorPoint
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCursorPoint));
            this.labelCalcType2 = new System.Windows.Forms.Label();
            this.labelCalcTypeTitle2 = new System.Windows.Forms.Label();
            this.buttonDiff = new System.Windows.Forms.Button();
            this.labelStartDateTime2 = new System.Windows.Forms.Label();
            this.labelDateTimeTitle2 = new System.Windows.Forms.Label();
            this.labelGraphNo2 = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelGraphNoTitle2 = new System.Windows.Forms.Label();
            this.buttonDelete2 = new System.Windows.Forms.Button();
            this.labelCalcType1 = new System.Windows.Forms.Label();
            this.groupBoxCursor2 = new System.Windows.Forms.GroupBox();
            this.labelMachineName2 = new System.Windows.Forms.Label();
            this.labelMachineNameTitle2 = new System.Windows.Forms.Label();
            this.labelMeasMode2 = new System.Windows.Forms.Label();
            this.labelMeasModeTitle2 = new System.Windows.Forms.Label();
            this.labelAnalysisMode2 = new System.Windows.Forms.Label();
            this.labelAnalysisModeTitle2 = new System.Windows.Forms.Label();
            this.labelEndDateTime2 = new System.Windows.Forms.Label();
            this.labelCalcTypeTitle1 = new System.Windows.Forms.Label();
            this.buttonDelete1 = new System.Windows.Forms.Button();
            this.labelStartDateTime1 = new System.Windows.Forms.Label();
            this.labelDateTimeTitle1 = new System.Windows.Forms.Label();
            this.groupBoxCursor1 = new System.Windows.Forms.GroupBox();
            this.labelMachineName1 = new System.Windows.Forms.Label();
            this.labelMachineNameTitle1 = new System.Windows.Forms.Label();
            this.labelMeasMode1 = new System.Windows.Forms.Label();
            this.labelMeasModeTitle1 = new System.Windows.Forms.Label();
            this.labelAnalysisMode1 = new System.Windows.Forms.Label();
            this.labelAnalysisModeTitle1 = new System.Windows.Forms.Label();
            this.labelEndDateTime1 = new System.Windows.Forms.Label();
            this.labelGraphNo1 = new System.Windows.Forms.Label();
            this.labelGraphNoTitle1 = new System.Windows.Forms.Label();
            this.groupBoxCursor2.SuspendLayout();
            this.groupBoxCursor1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCalcType2
            // 
            this.labelCalcType2.AccessibleDescription = null;
            this.labelCalcType2.AccessibleName = null;
            resources.ApplyResources(this.labelCalcType2, "labelCalcType2");
            this.labelCalcType2.Font = null;
            this.labelCalcType2.Name = "labelCalcType2";
            // 
            // labelCalcTypeTitle2
            // 
            this.labelCalcTypeTitle2.AccessibleDescription = null;
            this.labelCalcTypeTitle2.AccessibleName = null;
            resources.ApplyResources(this.labelCalcTypeTitle2, "labelCalcTypeTitle2");
            this.labelCalcTypeTitle2.Font = null;
            this.labelCalcTypeTitle2.Name = "labelCalcTypeTitle2";
            // 
            // buttonDiff
            // 
            this.buttonDiff.AccessibleDescription = null;
            this.buttonDiff.AccessibleName = null;
            resources.ApplyResources(this.buttonDiff, "buttonDiff");
            this.buttonDiff.BackgroundImage = null;
            this.buttonDiff.Font = null;
            this.buttonDiff.Name = "buttonDiff";
            this.buttonDiff.UseVisualStyleBackColor = true;
            this.buttonDiff.Click += new System.EventHandler(this.buttonDiff_Click);
            // 
            // labelStartDateTime2
            // 
            this.labelStartDateTime2.AccessibleDescription = null;
            this.labelStartDateTime2.AccessibleName = null;
            resources.ApplyResources(this.labelStartDateTime2, "labelStartDateTime2");
            this.labelStartDateTime2.Font = null;
            this.labelStartDateTime2.Name = "labelStartDateTime2";
            // 
            // labelDateTimeTitle2
            // 
            this.labelDateTimeTitle2.AccessibleDescription = null;
            this.labelDateTimeTitle2.AccessibleName = null;
            resources.ApplyResources(this.labelDateTimeTitle2, "labelDateTimeTitle2");
            this.labelDateTimeTitle2.Font = null;
            this.labelDateTimeTitle2.Name = "labelDateTimeTitle2";
            // 
            // labelGraphNo2
            // 
            this.labelGraphNo2.AccessibleDescription = null;
            this.labelGraphNo2.AccessibleName = null;
            resources.ApplyResources(this.labelGraphNo2, "labelGraphNo2");
            this.labelGraphNo2.Font = null;
            this.labelGraphNo2.Name = "labelGraphNo2";
            // 
            // buttonClose
            // 
            this.buttonClose.AccessibleDescription = null;
            this.buttonClose.AccessibleName = null;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BackgroundImage = null;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Font = null;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelGraphNoTitle2
            // 
            this.labelGraphNoTitle2.AccessibleDescription = null;
            this.labelGraphNoTitle2.AccessibleName = null;
            resources.ApplyResources(this.labelGraphNoTitle2, "labelGraphNoTitle2");
            this.labelGraphNoTitle2.Font = null;
            this.labelGraphNoTitle2.Name = "labelGraphNoTitle2";
            // 
            // buttonDelete2
            // 
            this.buttonDelete2.AccessibleDescription = null;
            this.buttonDelete2.AccessibleName = null;
            resources.ApplyResources(this.buttonDelete2, "buttonDelete2");
            this.buttonDelete2.BackgroundImage = null;
            this.buttonDelete2.Font = null;
            this.buttonDelete2.Name = "buttonDelete2";
            this.buttonDelete2.UseVisualStyleBackColor = true;
            this.buttonDelete2.Click += new System.EventHandler(this.buttonDelete2_Click);
            // 
            // labelCalcType1
            // 
            this.labelCalcType1.AccessibleDescription = null;
            this.labelCalcType1.AccessibleName = null;
            resources.ApplyResources(this.labelCalcType1, "labelCalcType1");
            this.labelCalcType1.Font = null;
            this.labelCalcType1.Name = "labelCalcType1";
            // 
            // groupBoxCursor2
            // 
            this.groupBoxCursor2.AccessibleDescription = null;
            this.groupBoxCursor2.AccessibleName = null;
            resources.ApplyResources(this.groupBoxCursor2, "groupBoxCursor2");
            this.groupBoxCursor2.BackgroundImage = null;
            this.groupBoxCursor2.Controls.Add(this.labelMachineName2);
            this.groupBoxCursor2.Controls.Add(this.labelMachineNameTitle2);
            this.groupBoxCursor2.Controls.Add(this.labelMeasMode2);
            this.groupBoxCursor2.Controls.Add(this.labelMeasModeTitle2);
            this.groupBoxCursor2.Controls.Add(this.labelAnalysisMode2);
            this.groupBoxCursor2.Controls.Add(this.labelAnalysisModeTitle2);
            this.groupBoxCursor2.Controls.Add(this.labelEndDateTime2);
            this.groupBoxCursor2.Controls.Add(this.labelCalcType2);
            this.groupBoxCursor2.Controls.Add(this.labelCalcTypeTitle2);
            this.groupBoxCursor2.Controls.Add(this.labelStartDateTime2);
            this.groupBoxCursor2.Controls.Add(this.labelDateTimeTitle2);
            this.groupBoxCursor2.Controls.Add(this.labelGraphNo2);
            this.groupBoxCursor2.Controls.Add(this.labelGraphNoTitle2);
            this.groupBoxCursor2.Controls.Add(this.buttonDelete2);
            this.groupBoxCursor2.Font = null;
            this.groupBoxCursor2.Name = "groupBoxCursor2";
            this.groupBoxCursor2.TabStop = false;
            // 
            // labelMachineName2
            // 
            this.labelMachineName2.AccessibleDescription = null;
            this.labelMachineName2.AccessibleName = null;
            resources.ApplyResources(this.labelMachineName2, "labelMachineName2");
            this.labelMachineName2.Font = null;
            this.labelMachineName2.Name = "labelMachineName2";
            // 
            // labelMachineNameTitle2
            // 
            this.labelMachineNameTitle2.AccessibleDescription = null;
            this.labelMachineNameTitle2.AccessibleName = null;
            resources.ApplyResources(this.labelMachineNameTitle2, "labelMachineNameTitle2");
            this.labelMachineNameTitle2.Font = null;
            this.labelMachineNameTitle2.Name = "labelMachineNameTitle2";
            // 
            // labelMeasMode2
            // 
            this.labelMeasMode2.AccessibleDescription = null;
            this.labelMeasMode2.AccessibleName = null;
            resources.ApplyResources(this.labelMeasMode2, "labelMeasMode2");
            this.labelMeasMode2.Font = null;
            this.labelMeasMode2.Name = "labelMeasMode2";
            // 
            // labelMeasModeTitle2
            // 
            this.labelMeasModeTitle2.AccessibleDescription = null;
            this.labelMeasModeTitle2.AccessibleName = null;
            resources.ApplyResources(this.labelMeasModeTitle2, "labelMeasModeTitle2");
            this.labelMeasModeTitle2.Font = null;
            this.labelMeasModeTitle2.Name = "labelMeasModeTitle2";
            // 
            // labelAnalysisMode2
            // 
            this.labelAnalysisMode2.AccessibleDescription = null;
            this.labelAnalysisMode2.AccessibleName = null;
            resources.ApplyResources(this.labelAnalysisMode2, "labelAnalysisMode2");
            this.labelAnalysisMode2.Font = null;
            this.labelAnalysisMode2.Name = "labelAnalysisMode2";
            this.labelAnalysisMode2.UseMnemonic = false;
            // 
            // labelAnalysisModeTitle2
            // 
            this.labelAnalysisModeTitle2.AccessibleDescription = null;
            this.labelAnalysisModeTitle2.AccessibleName = null;
            resources.ApplyResources(this.labelAnalysisModeTitle2, "labelAnalysisModeTitle2");
            this.labelAnalysisModeTitle2.Font = null;
            this.labelAnalysisModeTitle2.Name = "labelAnalysisModeTitle2";
            // 
            // labelEndDateTime2
            // 
            this.labelEndDateTime2.AccessibleDescription = null;
            this.labelEndDateTime2.AccessibleName = null;
            resources.ApplyResources(this.labelEndDateTime2, "labelEndDateTime2");
            this.labelEndDateTime2.Font = null;
            this.labelEndDateTime2.Name = "labelEndDateTime2";
            // 
            // labelCalcTypeTitle1
            // 
            this.labelCalcTypeTitle1.AccessibleDescription = null;
            this.labelCalcTypeTitle1.AccessibleName = null;
            resources.ApplyResources(this.labelCalcTypeTitle1, "labelCalcTypeTitle1");
            this.labelCalcTypeTitle1.Font = null;
            this.labelCalcTypeTitle1.Name = "labelCalcTypeTitle1";
            // 
            // buttonDelete1
            // 
            this.buttonDelete1.AccessibleDescription = null;
            this.buttonDelete1.AccessibleName = null;
            resources.ApplyResources(this.buttonDelete1, "buttonDelete1");
            this.buttonDelete1.BackgroundImage = null;
            this.buttonDelete1.Font = null;
            this.buttonDelete1.Name = "buttonDelete1";
            this.buttonDelete1.UseVisualStyleBackColor = true;
            this.buttonDelete1.Click += new System.EventHandler(this.buttonDelete1_Click);
            // 
            // labelStartDateTime1
            // 
            this.labelStartDateTime1.AccessibleDescription = null;
            this.labelStartDateTime1.AccessibleName = null;
            resources.ApplyResources(this.labelStartDateTime1, "labelStartDateTime1");
            this.labelStartDateTime1.Font = null;
            this.labelStartDateTime1.Name = "labelStartDateTime1";
            // 
            // labelDateTimeTitle1
            // 
            this.labelDateTimeTitle1.AccessibleDescription = null;
            this.labelDateTimeTitle1.AccessibleName = null;
            resources.ApplyResources(this.labelDateTimeTitle1, "labelDateTimeTitle1");
            this.labelDateTimeTitle1.Font = null;
            this.labelDateTimeTitle1.Name = "labelDateTimeTitle1";
            // 
            // groupBoxCursor1
            // 
            this.groupBoxCursor1.AccessibleDescription = null;
            this.groupBoxCursor1.AccessibleName = null;
            resources.ApplyResources(this.groupBoxCursor1, "groupBoxCursor1");
            this.groupBoxCursor1.BackgroundImage = null;
            this.groupBoxCursor1.Controls.Add(this.labelMachineName1);
            this.groupBoxCursor1.Controls.Add(this.labelMachineNameTitle1);
            this.groupBoxCursor1.Controls.Add(this.labelMeasMode1);
            this.groupBoxCursor1.Controls.Add(this.labelMeasModeTitle1);
            this.groupBoxCursor1.Controls.Add(this.labelAnalysisMode1);
            this.groupBoxCursor1.Controls.Add(this.labelAnalysisModeTitle1);
            this.groupBoxCursor1.Controls.Add(this.labelEndDateTime1);
            this.groupBoxCursor1.Controls.Add(this.labelCalcType1);
            this.groupBoxCursor1.Controls.Add(this.labelCalcTypeTitle1);
            this.groupBoxCursor1.Controls.Add(this.buttonDelete1);
            this.groupBoxCursor1.Controls.Add(this.labelStartDateTime1);
            this.groupBoxCursor1.Controls.Add(this.labelDateTimeTitle1);
            this.groupBoxCursor1.Controls.Add(this.labelGraphNo1);
            this.groupBoxCursor1.Controls.Add(this.labelGraphNoTitle1);
            this.groupBoxCursor1.Font = null;
            this.groupBoxCursor1.Name = "groupBoxCursor1";
            this.groupBoxCursor1.TabStop = false;
            // 
            // labelMachineName1
            // 
            this.labelMachineName1.AccessibleDescription = null;
            this.labelMachineName1.AccessibleName = null;
            resources.ApplyResources(this.labelMachineName1, "labelMachineName1");
            this.labelMachineName1.Font = null;
            this.labelMachineName1.Name = "labelMachineName1";
            // 
            // labelMachineNameTitle1
            // 
            this.labelMachineNameTitle1.AccessibleDescription = null;
            this.labelMachineNameTitle1.AccessibleName = null;
            resources.ApplyResources(this.labelMachineNameTitle1, "labelMachineNameTitle1");
            this.labelMachineNameTitle1.Font = null;
            this.labelMachineNameTitle1.Name = "labelMachineNameTitle1";
            // 
            // labelMeasMode1
            // 
            this.labelMeasMode1.AccessibleDescription = null;
            this.labelMeasMode1.AccessibleName = null;
            resources.ApplyResources(this.labelMeasMode1, "labelMeasMode1");
            this.labelMeasMode1.Font = null;
            this.labelMeasMode1.Name = "labelMeasMode1";
            // 
            // labelMeasModeTitle1
            // 
            this.labelMeasModeTitle1.AccessibleDescription = null;
            this.labelMeasModeTitle1.AccessibleName = null;
            resources.ApplyResources(this.labelMeasModeTitle1, "labelMeasModeTitle1");
            this.labelMeasModeTitle1.Font = null;
            this.labelMeasModeTitle1.Name = "labelMeasModeTitle1";
            // 
            // labelAnalysisMode1
            // 
            this.labelAnalysisMode1.AccessibleDescription = null;
            this.labelAnalysisMode1.AccessibleName = null;
            resources.ApplyResources(this.labelAnalysisMode1, "labelAnalysisMode1");
            this.labelAnalysisMode1.Font = null;
            this.labelAnalysisMode1.Name = "labelAnalysisMode1";
            this.labelAnalysisMode1.UseMnemonic = false;
            // 
            // labelAnalysisModeTitle1
            // 
            this.labelAnalysisModeTitle1.AccessibleDescription = null;
            this.labelAnalysisModeTitle1.AccessibleName = null;
            resources.ApplyResources(this.labelAnalysisModeTitle1, "labelAnalysisModeTitle1");
            this.labelAnalysisModeTitle1.Font = null;
            this.labelAnalysisModeTitle1.Name = "labelAnalysisModeTitle1";
            // 
            // labelEndDateTime1
            // 
            this.labelEndDateTime1.AccessibleDescription = null;
            this.labelEndDateTime1.AccessibleName = null;
            resources.ApplyResources(this.labelEndDateTime1, "labelEndDateTime1");
            this.labelEndDateTime1.Font = null;
            this.labelEndDateTime1.Name = "labelEndDateTime1";
            // 
            // labelGraphNo1
            // 
            this.labelGraphNo1.AccessibleDescription = null;
            this.labelGraphNo1.AccessibleName = null;
            resources.ApplyResources(this.labelGraphNo1, "labelGraphNo1");
            this.labelGraphNo1.Font = null;
            this.labelGraphNo1.Name = "labelGraphNo1";
            // 
            // labelGraphNoTitle1
            // 
            this.labelGraphNoTitle1.AccessibleDescription = null;
            this.labelGraphNoTitle1.AccessibleName = null;
            resources.ApplyResources(this.labelGraphNoTitle1, "labelGraphNoTitle1");
            this.labelGraphNoTitle1.Font = null;
            this.labelGraphNoTitle1.Name = "labelGraphNoTitle1";
            // 
            // FormCursorPoint
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.buttonDiff);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.groupBoxCursor2);
            this.Controls.Add(this.groupBoxCursor1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCursorPoint";
            this.ShowIcon = false;
            this.Deactivate += new System.EventHandler(this.FormCursorPoint_Deactivate);
            this.Activated += new System.EventHandler(this.FormCursorPoint_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCursorPoint_FormClosing);
            this.groupBoxCursor2.ResumeLayout(false);
            this.groupBoxCursor2.PerformLayout();
            this.groupBoxCursor1.ResumeLayout(false);
            this.groupBoxCursor1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelCalcType2;
        private System.Windows.Forms.Label labelCalcTypeTitle2;
        private System.Windows.Forms.Button buttonDiff;
        private System.Windows.Forms.Label labelStartDateTime2;
        private System.Windows.Forms.Label labelDateTimeTitle2;
        private System.Windows.Forms.Label labelGraphNo2;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelGraphNoTitle2;
        private System.Windows.Forms.Button buttonDelete2;
        private System.Windows.Forms.Label labelCalcType1;
        private System.Windows.Forms.GroupBox groupBoxCursor2;
        private System.Windows.Forms.Label labelCalcTypeTitle1;
        private System.Windows.Forms.Button buttonDelete1;
        private System.Windows.Forms.Label labelStartDateTime1;
        private System.Windows.Forms.Label labelDateTimeTitle1;
        private System.Windows.Forms.GroupBox groupBoxCursor1;
        private System.Windows.Forms.Label labelGraphNo1;
        private System.Windows.Forms.Label labelGraphNoTitle1;
        private System.Windows.Forms.Label labelEndDateTime1;
        private System.Windows.Forms.Label labelEndDateTime2;
        private System.Windows.Forms.Label labelMeasMode1;
        private System.Windows.Forms.Label labelMeasModeTitle1;
        private System.Windows.Forms.Label labelAnalysisMode1;
        private System.Windows.Forms.Label labelAnalysisModeTitle1;
        private System.Windows.Forms.Label labelMeasMode2;
        private System.Windows.Forms.Label labelMeasModeTitle2;
        private System.Windows.Forms.Label labelAnalysisMode2;
        private System.Windows.Forms.Label labelAnalysisModeTitle2;
        private System.Windows.Forms.Label labelMachineName1;
        private System.Windows.Forms.Label labelMachineNameTitle1;
        private System.Windows.Forms.Label labelMachineName2;
        private System.Windows.Forms.Label labelMachineNameTitle2;
    }
}
