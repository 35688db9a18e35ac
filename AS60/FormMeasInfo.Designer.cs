namespace Drameza.ELVERIX.AS60
{
    partial class FormMeasInfo
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMeasInfo));
            this.labelTargetFile = new System.Windows.Forms.Label();
            this.comboBoxTargetFile = new System.Windows.Forms.ComboBox();
            this.groupBoxMeasInfo = new System.Windows.Forms.GroupBox();
            this.textBoxDBStandard = new System.Windows.Forms.TextBox();
            this.labelDBStandard = new System.Windows.Forms.Label();
            this.textBoxMovingLeqInterval = new System.Windows.Forms.TextBox();
            this.labelMovingLeqInterval = new System.Windows.Forms.Label();
            this.textBoxFreqBandMeas = new System.Windows.Forms.TextBox();
            this.labelFreqBandMeas = new System.Windows.Forms.Label();
            this.labelSamplingCycleTitleVM55 = new System.Windows.Forms.Label();
            this.textBoxHPFMode = new System.Windows.Forms.TextBox();
            this.labelHPFMode = new System.Windows.Forms.Label();
            this.labelCalcTimeTitleVM = new System.Windows.Forms.Label();
            this.labelSamplingCycleTitleVM = new System.Windows.Forms.Label();
            this.textBoxCutoffFreq = new System.Windows.Forms.TextBox();
            this.labelCutoffFreq = new System.Windows.Forms.Label();
            this.textBoxUpperLimitFreq = new System.Windows.Forms.TextBox();
            this.labelUpperLimitFreq = new System.Windows.Forms.Label();
            this.textBoxLowerLimitFreq = new System.Windows.Forms.TextBox();
            this.labelLowerLimitFreq = new System.Windows.Forms.Label();
            this.textBoxAnalysisMode = new System.Windows.Forms.TextBox();
            this.labelAnalysisModeTitle = new System.Windows.Forms.Label();
            this.textBoxIntervalTime = new System.Windows.Forms.TextBox();
            this.textBoxCalcTime = new System.Windows.Forms.TextBox();
            this.textBoxMeasTime = new System.Windows.Forms.TextBox();
            this.textBoxSamplingCycle = new System.Windows.Forms.TextBox();
            this.textBoxMeasMode = new System.Windows.Forms.TextBox();
            this.textBoxMachineID = new System.Windows.Forms.TextBox();
            this.textBoxSerialNo = new System.Windows.Forms.TextBox();
            this.textBoxMachineName = new System.Windows.Forms.TextBox();
            this.labelIntervalTimeTitle = new System.Windows.Forms.Label();
            this.labelCalcTimeTitle = new System.Windows.Forms.Label();
            this.labelMeasTimeTitle = new System.Windows.Forms.Label();
            this.labelSamplingCycleTitle = new System.Windows.Forms.Label();
            this.labelMeasModeTitle = new System.Windows.Forms.Label();
            this.labelMachineIDTitle = new System.Windows.Forms.Label();
            this.labelSerialNoTitle = new System.Windows.Forms.Label();
            this.labelMachineNameTitle = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxMeasInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTargetFile
            // 
            resources.ApplyResources(this.labelTargetFile, "labelTargetFile");
            this.labelTargetFile.Name = "labelTargetFile";
            // 
            // comboBoxTargetFile
            // 
            this.comboBoxTargetFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTargetFile.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxTargetFile, "comboBoxTargetFile");
            this.comboBoxTargetFile.Name = "comboBoxTargetFile";
            this.comboBoxTargetFile.SelectedIndexChanged += new System.EventHandler(this.comboBoxTargetFile_SelectedIndexChanged);
            // 
            // groupBoxMeasInfo
            // 
            this.groupBoxMeasInfo.Controls.Add(this.textBoxDBStandard);
            this.groupBoxMeasInfo.Controls.Add(this.labelDBStandard);
            this.groupBoxMeasInfo.Controls.Add(this.textBoxMovingLeqInterval);
            this.groupBoxMeasInfo.Controls.Add(this.labelMovingLeqInterval);
            this.groupBoxMeasInfo.Controls.Add(this.textBoxFreqBandMeas);
            this.groupBoxMeasInfo.Controls.Add(this.labelFreqBandMeas);
            this.groupBoxMeasInfo.Controls.Add(this.labelSamplingCycleTitleVM55);
            this.groupBoxMeasInfo.Controls.Add(this.textBoxHPFMode);
            this.groupBoxMeasInfo.Controls.Add(this.labelHPFMode);
            this.groupBoxMeasInfo.Controls.Add(this.labelCalcTimeTitleVM);
            this.groupBoxMeasInfo.Controls.Add(this.labelSamplingCycleTitleVM);
            this.groupBoxMeasInfo.Controls.Add(this.textBoxCutoffFreq);
            this.groupBoxMeasInfo.Controls.Add(this.labelCutoffFreq);
            this.groupBoxMeasInfo.Controls.Add(this.textBoxUpperLimitFreq);
            this.groupBoxMeasInfo.Controls.Add(this.labelUpperLimitFreq);
            this.groupBoxMeasInfo.Controls.Add(this.textBoxLowerLimitFreq);
            this.groupBoxMeasInfo.Controls.Add(this.labelLowerLimitFreq);
            this.groupBoxMeasInfo.Controls.Add(this.textBoxAnalysisMode);
            this.groupBoxMeasInfo.Controls.Add(this.labelAnalysisModeTitle);
            this.groupBoxMeasInfo.Controls.Add(this.textBoxIntervalTime);
            this.groupBoxMeasInfo.Controls.Add(this.textBoxCalcTime);
            this.groupBoxMeasInfo.Controls.Add(this.textBoxMeasTime);
            this.groupBoxMeasInfo.Controls.Add(this.textBoxSamplingCycle);
            this.groupBoxMeasInfo.Controls.Add(this.textBoxMeasMode);
            this.groupBoxMeasInfo.Controls.Add(this.textBoxMachineID);
            this.groupBoxMeasInfo.Controls.Add(this.textBoxSerialNo);
            this.groupBoxMeasInfo.Controls.Add(this.textBoxMachineName);
            this.groupBoxMeasInfo.Controls.Add(this.labelIntervalTimeTitle);
            this.groupBoxMeasInfo.Controls.Add(this.labelCalcTimeTitle);
            this.groupBoxMeasInfo.Controls.Add(this.labelMeasTimeTitle);
            this.groupBoxMeasInfo.Controls.Add(this.labelSamplingCycleTitle);
            this.groupBoxMeasInfo.Controls.Add(this.labelMeasModeTitle);
            this.groupBoxMeasInfo.Controls.Add(this.labelMachineIDTitle);
            this.groupBoxMeasInfo.Controls.Add(this.labelSerialNoTitle);
            this.groupBoxMeasInfo.Controls.Add(this.labelMachineNameTitle);
            resources.ApplyResources(this.groupBoxMeasInfo, "groupBoxMeasInfo");
            this.groupBoxMeasInfo.Name = "groupBoxMeasInfo";
            this.groupBoxMeasInfo.TabStop = false;
            // 
            // textBoxDBStandard
            // 
            resources.ApplyResources(this.textBoxDBStandard, "textBoxDBStandard");
            this.textBoxDBStandard.Name = "textBoxDBStandard";
            this.textBoxDBStandard.ReadOnly = true;
            // 
            // labelDBStandard
            // 
            resources.ApplyResources(this.labelDBStandard, "labelDBStandard");
            this.labelDBStandard.Name = "labelDBStandard";
            // 
            // textBoxMovingLeqInterval
            // 
            resources.ApplyResources(this.textBoxMovingLeqInterval, "textBoxMovingLeqInterval");
            this.textBoxMovingLeqInterval.Name = "textBoxMovingLeqInterval";
            this.textBoxMovingLeqInterval.ReadOnly = true;
            // 
            // labelMovingLeqInterval
            // 
            resources.ApplyResources(this.labelMovingLeqInterval, "labelMovingLeqInterval");
            this.labelMovingLeqInterval.Name = "labelMovingLeqInterval";
            // 
            // textBoxFreqBandMeas
            // 
            resources.ApplyResources(this.textBoxFreqBandMeas, "textBoxFreqBandMeas");
            this.textBoxFreqBandMeas.Name = "textBoxFreqBandMeas";
            this.textBoxFreqBandMeas.ReadOnly = true;
            // 
            // labelFreqBandMeas
            // 
            resources.ApplyResources(this.labelFreqBandMeas, "labelFreqBandMeas");
            this.labelFreqBandMeas.Name = "labelFreqBandMeas";
            // 
            // labelSamplingCycleTitleVM55
            // 
            resources.ApplyResources(this.labelSamplingCycleTitleVM55, "labelSamplingCycleTitleVM55");
            this.labelSamplingCycleTitleVM55.Name = "labelSamplingCycleTitleVM55";
            // 
            // textBoxHPFMode
            // 
            resources.ApplyResources(this.textBoxHPFMode, "textBoxHPFMode");
            this.textBoxHPFMode.Name = "textBoxHPFMode";
            this.textBoxHPFMode.ReadOnly = true;
            // 
            // labelHPFMode
            // 
            resources.ApplyResources(this.labelHPFMode, "labelHPFMode");
            this.labelHPFMode.Name = "labelHPFMode";
            // 
            // labelCalcTimeTitleVM
            // 
            resources.ApplyResources(this.labelCalcTimeTitleVM, "labelCalcTimeTitleVM");
            this.labelCalcTimeTitleVM.Name = "labelCalcTimeTitleVM";
            // 
            // labelSamplingCycleTitleVM
            // 
            resources.ApplyResources(this.labelSamplingCycleTitleVM, "labelSamplingCycleTitleVM");
            this.labelSamplingCycleTitleVM.Name = "labelSamplingCycleTitleVM";
            // 
            // textBoxCutoffFreq
            // 
            resources.ApplyResources(this.textBoxCutoffFreq, "textBoxCutoffFreq");
            this.textBoxCutoffFreq.Name = "textBoxCutoffFreq";
            this.textBoxCutoffFreq.ReadOnly = true;
            // 
            // labelCutoffFreq
            // 
            resources.ApplyResources(this.labelCutoffFreq, "labelCutoffFreq");
            this.labelCutoffFreq.Name = "labelCutoffFreq";
            // 
            // textBoxUpperLimitFreq
            // 
            resources.ApplyResources(this.textBoxUpperLimitFreq, "textBoxUpperLimitFreq");
            this.textBoxUpperLimitFreq.Name = "textBoxUpperLimitFreq";
            this.textBoxUpperLimitFreq.ReadOnly = true;
            // 
            // labelUpperLimitFreq
            // 
            resources.ApplyResources(this.labelUpperLimitFreq, "labelUpperLimitFreq");
            this.labelUpperLimitFreq.Name = "labelUpperLimitFreq";
            // 
            // textBoxLowerLimitFreq
            // 
            resources.ApplyResources(this.textBoxLowerLimitFreq, "textBoxLowerLimitFreq");
            this.textBoxLowerLimitFreq.Name = "textBoxLowerLimitFreq";
            this.textBoxLowerLimitFreq.ReadOnly = true;
            // 
            // labelLowerLimitFreq
            // 
            resources.ApplyResources(this.labelLowerLimitFreq, "labelLowerLimitFreq");
            this.labelLowerLimitFreq.Name = "labelLowerLimitFreq";
            // 
            // textBoxAnalysisMode
            // 
            resources.ApplyResources(this.textBoxAnalysisMode, "textBoxAnalysisMode");
            this.textBoxAnalysisMode.Name = "textBoxAnalysisMode";
            this.textBoxAnalysisMode.ReadOnly = true;
            // 
            // labelAnalysisModeTitle
            // 
            resources.ApplyResources(this.labelAnalysisModeTitle, "labelAnalysisModeTitle");
            this.labelAnalysisModeTitle.Name = "labelAnalysisModeTitle";
            // 
            // textBoxIntervalTime
            // 
            resources.ApplyResources(this.textBoxIntervalTime, "textBoxIntervalTime");
            this.textBoxIntervalTime.Name = "textBoxIntervalTime";
            this.textBoxIntervalTime.ReadOnly = true;
            // 
            // textBoxCalcTime
            // 
            resources.ApplyResources(this.textBoxCalcTime, "textBoxCalcTime");
            this.textBoxCalcTime.Name = "textBoxCalcTime";
            this.textBoxCalcTime.ReadOnly = true;
            // 
            // textBoxMeasTime
            // 
            resources.ApplyResources(this.textBoxMeasTime, "textBoxMeasTime");
            this.textBoxMeasTime.Name = "textBoxMeasTime";
            this.textBoxMeasTime.ReadOnly = true;
            // 
            // textBoxSamplingCycle
            // 
            resources.ApplyResources(this.textBoxSamplingCycle, "textBoxSamplingCycle");
            this.textBoxSamplingCycle.Name = "textBoxSamplingCycle";
            this.textBoxSamplingCycle.ReadOnly = true;
            // 
            // textBoxMeasMode
            // 
            resources.ApplyResources(this.textBoxMeasMode, "textBoxMeasMode");
            this.textBoxMeasMode.Name = "textBoxMeasMode";
            this.textBoxMeasMode.ReadOnly = true;
            // 
            // textBoxMachineID
            // 
            resources.ApplyResources(this.textBoxMachineID, "textBoxMachineID");
            this.textBoxMachineID.Name = "textBoxMachineID";
            this.textBoxMachineID.ReadOnly = true;
            // 
            // textBoxSerialNo
            // 
            resources.ApplyResources(this.textBoxSerialNo, "textBoxSerialNo");
            this.textBoxSerialNo.Name = "textBoxSerialNo";
            this.textBoxSerialNo.ReadOnly = true;
            // 
            // textBoxMachineName
            // 
            resources.ApplyResources(this.textBoxMachineName, "textBoxMachineName");
            this.textBoxMachineName.Name = "textBoxMachineName";
            this.textBoxMachineName.ReadOnly = true;
            // 
            // labelIntervalTimeTitle
            // 
            resources.ApplyResources(this.labelIntervalTimeTitle, "labelIntervalTimeTitle");
            this.labelIntervalTimeTitle.Name = "labelIntervalTimeTitle";
            // 
            // labelCalcTimeTitle
            // 
            resources.ApplyResources(this.labelCalcTimeTitle, "labelCalcTimeTitle");
            this.labelCalcTimeTitle.Name = "labelCalcTimeTitle";
            // 
            // labelMeasTimeTitle
            // 
            resources.ApplyResources(this.labelMeasTimeTitle, "labelMeasTimeTitle");
            this.labelMeasTimeTitle.Name = "labelMeasTimeTitle";
            // 
            // labelSamplingCycleTitle
            // 
            resources.ApplyResources(this.labelSamplingCycleTitle, "labelSamplingCycleTitle");
            this.labelSamplingCycleTitle.Name = "labelSamplingCycleTitle";
            // 
            // labelMeasModeTitle
            // 
            resources.ApplyResources(this.labelMeasModeTitle, "labelMeasModeTitle");
            this.labelMeasModeTitle.Name = "labelMeasModeTitle";
            // 
            // labelMachineIDTitle
            // 
            resources.ApplyResources(this.labelMachineIDTitle, "labelMachineIDTitle");
            this.labelMachineIDTitle.Name = "labelMachineIDTitle";
            // 
            // labelSerialNoTitle
            // 
            resources.ApplyResources(this.labelSerialNoTitle, "labelSerialNoTitle");
            this.labelSerialNoTitle.Name = "labelSerialNoTitle";
            // 
            // labelMachineNameTitle
            // 
            resources.ApplyResources(this.labelMachineNameTitle, "labelMachineNameTitle");
            this.labelMachineNameTitle.Name = "labelMachineNameTitle";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // FormMeasInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxMeasInfo);
            this.Controls.Add(this.labelTargetFile);
            this.Controls.Add(this.comboBoxTargetFile);
            this.Name = "FormMeasInfo";
            this.Load += new System.EventHandler(this.FormMeasInfo_Load);
            this.groupBoxMeasInfo.ResumeLayout(false);
            this.groupBoxMeasInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTargetFile;
        private System.Windows.Forms.ComboBox comboBoxTargetFile;
        private System.Windows.Forms.GroupBox groupBoxMeasInfo;
        private System.Windows.Forms.Label labelIntervalTimeTitle;
        private System.Windows.Forms.Label labelCalcTimeTitle;
        private System.Windows.Forms.Label labelMeasTimeTitle;
        private System.Windows.Forms.Label labelSamplingCycleTitle;
        private System.Windows.Forms.Label labelMeasModeTitle;
        private System.Windows.Forms.Label labelMachineIDTitle;
        private System.Windows.Forms.Label labelSerialNoTitle;
        private System.Windows.Forms.Label labelMachineNameTitle;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TextBox textBoxMachineName;
        private System.Windows.Forms.TextBox textBoxIntervalTime;
        private System.Windows.Forms.TextBox textBoxCalcTime;
        private System.Windows.Forms.TextBox textBoxMeasTime;
        private System.Windows.Forms.TextBox textBoxSamplingCycle;
        private System.Windows.Forms.TextBox textBoxMeasMode;
        private System.Windows.Forms.TextBox textBoxMachineID;
        private System.Windows.Forms.TextBox textBoxSerialNo;
        private System.Windows.Forms.TextBox textBoxAnalysisMode;
        private System.Windows.Forms.Label labelAnalysisModeTitle;
        private System.Windows.Forms.TextBox textBoxUpperLimitFreq;
        private System.Windows.Forms.Label labelUpperLimitFreq;
        private System.Windows.Forms.TextBox textBoxLowerLimitFreq;
        private System.Windows.Forms.Label labelLowerLimitFreq;
        private System.Windows.Forms.Label labelCutoffFreq;
        private System.Windows.Forms.TextBox textBoxCutoffFreq;
        private System.Windows.Forms.Label labelSamplingCycleTitleVM;
        private System.Windows.Forms.Label labelCalcTimeTitleVM;
        private System.Windows.Forms.TextBox textBoxHPFMode;
        private System.Windows.Forms.Label labelHPFMode;
        private System.Windows.Forms.Label labelSamplingCycleTitleVM55;
        private System.Windows.Forms.TextBox textBoxFreqBandMeas;
        private System.Windows.Forms.Label labelFreqBandMeas;
        private System.Windows.Forms.Label labelMovingLeqInterval;
        private System.Windows.Forms.TextBox textBoxMovingLeqInterval;
        private System.Windows.Forms.TextBox textBoxDBStandard;
        private System.Windows.Forms.Label labelDBStandard;
    }
}
