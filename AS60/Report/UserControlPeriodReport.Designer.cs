using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Report
{
    partial class UserControlPeriodReport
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
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlPeriodReport));
            Drameza.ELVERIX.AS60.DataProcess.ReportDisplay reportDisplay1 = new Drameza.ELVERIX.AS60.DataProcess.ReportDisplay();
            this.contextMenuStripPrint = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemPrintCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPrintAverage = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripText = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemTextCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTextAverage = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripExcel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemExcelCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExcelAverage = new System.Windows.Forms.ToolStripMenuItem();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panelFill = new System.Windows.Forms.Panel();
            this.userControlDispData = new UserControlDispData();
            this.panelRight = new System.Windows.Forms.Panel();
            this.groupBoxLvLva = new System.Windows.Forms.GroupBox();
            this.checkBoxSelectLva = new System.Windows.Forms.CheckBox();
            this.checkBoxSelectLv = new System.Windows.Forms.CheckBox();
            this.groupBoxChannel = new System.Windows.Forms.GroupBox();
            this.checkBoxSelectSub3 = new System.Windows.Forms.CheckBox();
            this.checkBoxSelectSub2 = new System.Windows.Forms.CheckBox();
            this.checkBoxSelectSub1 = new System.Windows.Forms.CheckBox();
            this.checkBoxSelectMain = new System.Windows.Forms.CheckBox();
            this.checkBoxSelectZ = new System.Windows.Forms.CheckBox();
            this.checkBoxSelectY = new System.Windows.Forms.CheckBox();
            this.checkBoxSelectX = new System.Windows.Forms.CheckBox();
            this.groupBoxMemo = new System.Windows.Forms.GroupBox();
            this.buttonYScaleConfig = new System.Windows.Forms.Button();
            this.textBoxMemo3 = new System.Windows.Forms.TextBox();
            this.textBoxMemo2 = new System.Windows.Forms.TextBox();
            this.textBoxMemo1 = new System.Windows.Forms.TextBox();
            this.labelMemo3 = new System.Windows.Forms.Label();
            this.labelMemo2 = new System.Windows.Forms.Label();
            this.labelMemo1 = new System.Windows.Forms.Label();
            this.groupBoxMeasureInfo = new System.Windows.Forms.GroupBox();
            this.textBoxInstrumentID = new System.Windows.Forms.TextBox();
            this.textBoxSerialID = new System.Windows.Forms.TextBox();
            this.textBoxMeasure = new System.Windows.Forms.TextBox();
            this.labelInstrumentID = new System.Windows.Forms.Label();
            this.labelSerialID = new System.Windows.Forms.Label();
            this.labelMeasure = new System.Windows.Forms.Label();
            this.panelTop = new System.Windows.Forms.Panel();
            this.comboBoxPeriodMode = new System.Windows.Forms.ComboBox();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.comboBoxOutputMode = new System.Windows.Forms.ComboBox();
            this.buttonOutput = new System.Windows.Forms.Button();
            this.panelDataRange = new System.Windows.Forms.Panel();
            this.labelOver = new System.Windows.Forms.Label();
            this.labelDataRangeFrom = new System.Windows.Forms.Label();
            this.textBoxDataRangeStart = new System.Windows.Forms.TextBox();
            this.labelDataRange = new System.Windows.Forms.Label();
            this.textBoxDataRangeEnd = new System.Windows.Forms.TextBox();
            this.buttonDisplay = new System.Windows.Forms.Button();
            this.buttonExpand = new System.Windows.Forms.Button();
            this.buttonCollapse = new System.Windows.Forms.Button();
            this.buttonExcelOutput = new System.Windows.Forms.Button();
            this.buttonTextOutput = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonRangeNext = new System.Windows.Forms.Button();
            this.buttonDayNext = new System.Windows.Forms.Button();
            this.buttonHourNext = new System.Windows.Forms.Button();
            this.buttonHourPrevious = new System.Windows.Forms.Button();
            this.buttonDayPrevious = new System.Windows.Forms.Button();
            this.buttonRangePrevious = new System.Windows.Forms.Button();
            this.dateTimePickerDispRangeEnd = new System.Windows.Forms.DateTimePicker();
            this.labelDispRangeFrom = new System.Windows.Forms.Label();
            this.dateTimePickerDispRangeStart = new System.Windows.Forms.DateTimePicker();
            this.labelDispRange = new System.Windows.Forms.Label();
            this.folderBrowserDialogTextOutput = new System.Windows.Forms.FolderBrowserDialog();
            this.contextMenuStripPrint.SuspendLayout();
            this.contextMenuStripText.SuspendLayout();
            this.contextMenuStripExcel.SuspendLayout();
            this.panelFill.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.groupBoxLvLva.SuspendLayout();
            this.groupBoxChannel.SuspendLayout();
            this.groupBoxMemo.SuspendLayout();
            this.groupBoxMeasureInfo.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelDataRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripPrint
            // 
            this.contextMenuStripPrint.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemPrintCalc,
            this.toolStripMenuItemPrintAverage});
            this.contextMenuStripPrint.Name = "contextMenuStripPrint";
            resources.ApplyResources(this.contextMenuStripPrint, "contextMenuStripPrint");
            // 
            // toolStripMenuItemPrintCalc
            // 
            this.toolStripMenuItemPrintCalc.Name = "toolStripMenuItemPrintCalc";
            resources.ApplyResources(this.toolStripMenuItemPrintCalc, "toolStripMenuItemPrintCalc");
            this.toolStripMenuItemPrintCalc.Click += new System.EventHandler(this.toolStripMenuItemPrintCalc_Click);
            // 
            // toolStripMenuItemPrintAverage
            // 
            this.toolStripMenuItemPrintAverage.Name = "toolStripMenuItemPrintAverage";
            resources.ApplyResources(this.toolStripMenuItemPrintAverage, "toolStripMenuItemPrintAverage");
            this.toolStripMenuItemPrintAverage.Click += new System.EventHandler(this.toolStripMenuItemPrintAverage_Click);
            // 
            // contextMenuStripText
            // 
            this.contextMenuStripText.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemTextCalc,
            this.toolStripMenuItemTextAverage});
            this.contextMenuStripText.Name = "contextMenuStripPrint";
            resources.ApplyResources(this.contextMenuStripText, "contextMenuStripText");
            // 
            // toolStripMenuItemTextCalc
            // 
            this.toolStripMenuItemTextCalc.Name = "toolStripMenuItemTextCalc";
            resources.ApplyResources(this.toolStripMenuItemTextCalc, "toolStripMenuItemTextCalc");
            this.toolStripMenuItemTextCalc.Click += new System.EventHandler(this.toolStripMenuItemTextCalc_Click);
            // 
            // toolStripMenuItemTextAverage
            // 
            this.toolStripMenuItemTextAverage.Name = "toolStripMenuItemTextAverage";
            resources.ApplyResources(this.toolStripMenuItemTextAverage, "toolStripMenuItemTextAverage");
            this.toolStripMenuItemTextAverage.Click += new System.EventHandler(this.toolStripMenuItemTextAverage_Click);
            // 
            // contextMenuStripExcel
            // 
            this.contextMenuStripExcel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemExcelCalc,
            this.toolStripMenuItemExcelAverage});
            this.contextMenuStripExcel.Name = "contextMenuStripPrint";
            resources.ApplyResources(this.contextMenuStripExcel, "contextMenuStripExcel");
            // 
            // toolStripMenuItemExcelCalc
            // 
            this.toolStripMenuItemExcelCalc.Name = "toolStripMenuItemExcelCalc";
            resources.ApplyResources(this.toolStripMenuItemExcelCalc, "toolStripMenuItemExcelCalc");
            this.toolStripMenuItemExcelCalc.Click += new System.EventHandler(this.toolStripMenuItemExcelCalc_Click);
            // 
            // toolStripMenuItemExcelAverage
            // 
            this.toolStripMenuItemExcelAverage.Name = "toolStripMenuItemExcelAverage";
            resources.ApplyResources(this.toolStripMenuItemExcelAverage, "toolStripMenuItemExcelAverage");
            this.toolStripMenuItemExcelAverage.Click += new System.EventHandler(this.toolStripMenuItemExcelAverage_Click);
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.AutoUpgradeEnabled = false;
            // 
            // panelFill
            // 
            this.panelFill.Controls.Add(this.userControlDispData);
            resources.ApplyResources(this.panelFill, "panelFill");
            this.panelFill.Name = "panelFill";
            // 
            // userControlDispData
            // 
            this.userControlDispData.BackColor = System.Drawing.SystemColors.Control;
            this.userControlDispData.Channel = VibrationChannel.Non;
            resources.ApplyResources(this.userControlDispData, "userControlDispData");
            this.userControlDispData.LvLva = VM55LvLva.Non;
            this.userControlDispData.Name = "userControlDispData";
            this.userControlDispData.OnContextGraphConfigBasic = null;
            this.userControlDispData.OnTabSelectedIndexChanged = null;
            this.userControlDispData.ReportDisplay = reportDisplay1;
            this.userControlDispData.Sound = SoundChannel.Non;
            // 
            // panelRight
            // 
            this.panelRight.BackColor = System.Drawing.SystemColors.Control;
            this.panelRight.Controls.Add(this.groupBoxLvLva);
            this.panelRight.Controls.Add(this.groupBoxChannel);
            this.panelRight.Controls.Add(this.groupBoxMemo);
            this.panelRight.Controls.Add(this.groupBoxMeasureInfo);
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.Name = "panelRight";
            // 
            // groupBoxLvLva
            // 
            this.groupBoxLvLva.Controls.Add(this.checkBoxSelectLva);
            this.groupBoxLvLva.Controls.Add(this.checkBoxSelectLv);
            resources.ApplyResources(this.groupBoxLvLva, "groupBoxLvLva");
            this.groupBoxLvLva.Name = "groupBoxLvLva";
            this.groupBoxLvLva.TabStop = false;
            // 
            // checkBoxSelectLva
            // 
            resources.ApplyResources(this.checkBoxSelectLva, "checkBoxSelectLva");
            this.checkBoxSelectLva.Checked = true;
            this.checkBoxSelectLva.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSelectLva.Name = "checkBoxSelectLva";
            this.checkBoxSelectLva.UseVisualStyleBackColor = true;
            this.checkBoxSelectLva.CheckedChanged += new System.EventHandler(this.checkBoxSelectLv_CheckedChanged);
            // 
            // checkBoxSelectLv
            // 
            resources.ApplyResources(this.checkBoxSelectLv, "checkBoxSelectLv");
            this.checkBoxSelectLv.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxSelectLv.Checked = true;
            this.checkBoxSelectLv.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSelectLv.Name = "checkBoxSelectLv";
            this.checkBoxSelectLv.UseVisualStyleBackColor = false;
            this.checkBoxSelectLv.CheckedChanged += new System.EventHandler(this.checkBoxSelectLv_CheckedChanged);
            // 
            // groupBoxChannel
            // 
            this.groupBoxChannel.Controls.Add(this.checkBoxSelectSub3);
            this.groupBoxChannel.Controls.Add(this.checkBoxSelectSub2);
            this.groupBoxChannel.Controls.Add(this.checkBoxSelectSub1);
            this.groupBoxChannel.Controls.Add(this.checkBoxSelectMain);
            this.groupBoxChannel.Controls.Add(this.checkBoxSelectZ);
            this.groupBoxChannel.Controls.Add(this.checkBoxSelectY);
            this.groupBoxChannel.Controls.Add(this.checkBoxSelectX);
            resources.ApplyResources(this.groupBoxChannel, "groupBoxChannel");
            this.groupBoxChannel.Name = "groupBoxChannel";
            this.groupBoxChannel.TabStop = false;
            // 
            // checkBoxSelectSub3
            // 
            resources.ApplyResources(this.checkBoxSelectSub3, "checkBoxSelectSub3");
            this.checkBoxSelectSub3.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxSelectSub3.Checked = true;
            this.checkBoxSelectSub3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSelectSub3.Name = "checkBoxSelectSub3";
            this.checkBoxSelectSub3.UseVisualStyleBackColor = false;
            this.checkBoxSelectSub3.CheckedChanged += new System.EventHandler(this.checkBoxSelectMain_CheckedChanged);
            // 
            // checkBoxSelectSub2
            // 
            resources.ApplyResources(this.checkBoxSelectSub2, "checkBoxSelectSub2");
            this.checkBoxSelectSub2.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxSelectSub2.Checked = true;
            this.checkBoxSelectSub2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSelectSub2.Name = "checkBoxSelectSub2";
            this.checkBoxSelectSub2.UseVisualStyleBackColor = false;
            this.checkBoxSelectSub2.CheckedChanged += new System.EventHandler(this.checkBoxSelectMain_CheckedChanged);
            // 
            // checkBoxSelectSub1
            // 
            resources.ApplyResources(this.checkBoxSelectSub1, "checkBoxSelectSub1");
            this.checkBoxSelectSub1.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxSelectSub1.Checked = true;
            this.checkBoxSelectSub1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSelectSub1.Name = "checkBoxSelectSub1";
            this.checkBoxSelectSub1.UseVisualStyleBackColor = false;
            this.checkBoxSelectSub1.CheckedChanged += new System.EventHandler(this.checkBoxSelectMain_CheckedChanged);
            // 
            // checkBoxSelectMain
            // 
            resources.ApplyResources(this.checkBoxSelectMain, "checkBoxSelectMain");
            this.checkBoxSelectMain.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxSelectMain.Checked = true;
            this.checkBoxSelectMain.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSelectMain.Name = "checkBoxSelectMain";
            this.checkBoxSelectMain.UseVisualStyleBackColor = false;
            this.checkBoxSelectMain.CheckedChanged += new System.EventHandler(this.checkBoxSelectMain_CheckedChanged);
            // 
            // checkBoxSelectZ
            // 
            resources.ApplyResources(this.checkBoxSelectZ, "checkBoxSelectZ");
            this.checkBoxSelectZ.Checked = true;
            this.checkBoxSelectZ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSelectZ.Name = "checkBoxSelectZ";
            this.checkBoxSelectZ.UseVisualStyleBackColor = true;
            this.checkBoxSelectZ.CheckedChanged += new System.EventHandler(this.checkBoxSelectX_CheckedChanged);
            // 
            // checkBoxSelectY
            // 
            resources.ApplyResources(this.checkBoxSelectY, "checkBoxSelectY");
            this.checkBoxSelectY.Checked = true;
            this.checkBoxSelectY.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSelectY.Name = "checkBoxSelectY";
            this.checkBoxSelectY.UseVisualStyleBackColor = true;
            this.checkBoxSelectY.CheckedChanged += new System.EventHandler(this.checkBoxSelectX_CheckedChanged);
            // 
            // checkBoxSelectX
            // 
            resources.ApplyResources(this.checkBoxSelectX, "checkBoxSelectX");
            this.checkBoxSelectX.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxSelectX.Checked = true;
            this.checkBoxSelectX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSelectX.Name = "checkBoxSelectX";
            this.checkBoxSelectX.UseVisualStyleBackColor = false;
            this.checkBoxSelectX.CheckedChanged += new System.EventHandler(this.checkBoxSelectX_CheckedChanged);
            // 
            // groupBoxMemo
            // 
            this.groupBoxMemo.Controls.Add(this.buttonYScaleConfig);
            this.groupBoxMemo.Controls.Add(this.textBoxMemo3);
            this.groupBoxMemo.Controls.Add(this.textBoxMemo2);
            this.groupBoxMemo.Controls.Add(this.textBoxMemo1);
            this.groupBoxMemo.Controls.Add(this.labelMemo3);
            this.groupBoxMemo.Controls.Add(this.labelMemo2);
            this.groupBoxMemo.Controls.Add(this.labelMemo1);
            resources.ApplyResources(this.groupBoxMemo, "groupBoxMemo");
            this.groupBoxMemo.Name = "groupBoxMemo";
            this.groupBoxMemo.TabStop = false;
            // 
            // buttonYScaleConfig
            // 
            resources.ApplyResources(this.buttonYScaleConfig, "buttonYScaleConfig");
            this.buttonYScaleConfig.Name = "buttonYScaleConfig";
            this.buttonYScaleConfig.UseVisualStyleBackColor = true;
            this.buttonYScaleConfig.Click += new System.EventHandler(this.buttonYScaleConfig_Click);
            // 
            // textBoxMemo3
            // 
            resources.ApplyResources(this.textBoxMemo3, "textBoxMemo3");
            this.textBoxMemo3.Name = "textBoxMemo3";
            this.textBoxMemo3.Validated += new System.EventHandler(this.textBoxMemo_Validated);
            // 
            // textBoxMemo2
            // 
            resources.ApplyResources(this.textBoxMemo2, "textBoxMemo2");
            this.textBoxMemo2.Name = "textBoxMemo2";
            this.textBoxMemo2.Validated += new System.EventHandler(this.textBoxMemo_Validated);
            // 
            // textBoxMemo1
            // 
            resources.ApplyResources(this.textBoxMemo1, "textBoxMemo1");
            this.textBoxMemo1.Name = "textBoxMemo1";
            this.textBoxMemo1.Validated += new System.EventHandler(this.textBoxMemo_Validated);
            // 
            // labelMemo3
            // 
            resources.ApplyResources(this.labelMemo3, "labelMemo3");
            this.labelMemo3.Name = "labelMemo3";
            // 
            // labelMemo2
            // 
            resources.ApplyResources(this.labelMemo2, "labelMemo2");
            this.labelMemo2.Name = "labelMemo2";
            // 
            // labelMemo1
            // 
            resources.ApplyResources(this.labelMemo1, "labelMemo1");
            this.labelMemo1.Name = "labelMemo1";
            // 
            // groupBoxMeasureInfo
            // 
            this.groupBoxMeasureInfo.Controls.Add(this.textBoxInstrumentID);
            this.groupBoxMeasureInfo.Controls.Add(this.textBoxSerialID);
            this.groupBoxMeasureInfo.Controls.Add(this.textBoxMeasure);
            this.groupBoxMeasureInfo.Controls.Add(this.labelInstrumentID);
            this.groupBoxMeasureInfo.Controls.Add(this.labelSerialID);
            this.groupBoxMeasureInfo.Controls.Add(this.labelMeasure);
            resources.ApplyResources(this.groupBoxMeasureInfo, "groupBoxMeasureInfo");
            this.groupBoxMeasureInfo.Name = "groupBoxMeasureInfo";
            this.groupBoxMeasureInfo.TabStop = false;
            // 
            // textBoxInstrumentID
            // 
            resources.ApplyResources(this.textBoxInstrumentID, "textBoxInstrumentID");
            this.textBoxInstrumentID.Name = "textBoxInstrumentID";
            this.textBoxInstrumentID.ReadOnly = true;
            this.textBoxInstrumentID.TabStop = false;
            // 
            // textBoxSerialID
            // 
            resources.ApplyResources(this.textBoxSerialID, "textBoxSerialID");
            this.textBoxSerialID.Name = "textBoxSerialID";
            this.textBoxSerialID.ReadOnly = true;
            this.textBoxSerialID.TabStop = false;
            // 
            // textBoxMeasure
            // 
            resources.ApplyResources(this.textBoxMeasure, "textBoxMeasure");
            this.textBoxMeasure.Name = "textBoxMeasure";
            this.textBoxMeasure.ReadOnly = true;
            this.textBoxMeasure.TabStop = false;
            // 
            // labelInstrumentID
            // 
            resources.ApplyResources(this.labelInstrumentID, "labelInstrumentID");
            this.labelInstrumentID.Name = "labelInstrumentID";
            // 
            // labelSerialID
            // 
            resources.ApplyResources(this.labelSerialID, "labelSerialID");
            this.labelSerialID.Name = "labelSerialID";
            // 
            // labelMeasure
            // 
            resources.ApplyResources(this.labelMeasure, "labelMeasure");
            this.labelMeasure.Name = "labelMeasure";
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.SystemColors.Control;
            this.panelTop.Controls.Add(this.comboBoxPeriodMode);
            this.panelTop.Controls.Add(this.buttonPrevious);
            this.panelTop.Controls.Add(this.buttonNext);
            this.panelTop.Controls.Add(this.comboBoxOutputMode);
            this.panelTop.Controls.Add(this.buttonOutput);
            this.panelTop.Controls.Add(this.panelDataRange);
            this.panelTop.Controls.Add(this.buttonDisplay);
            this.panelTop.Controls.Add(this.buttonExpand);
            this.panelTop.Controls.Add(this.buttonCollapse);
            this.panelTop.Controls.Add(this.buttonExcelOutput);
            this.panelTop.Controls.Add(this.buttonTextOutput);
            this.panelTop.Controls.Add(this.buttonPrint);
            this.panelTop.Controls.Add(this.buttonRangeNext);
            this.panelTop.Controls.Add(this.buttonDayNext);
            this.panelTop.Controls.Add(this.buttonHourNext);
            this.panelTop.Controls.Add(this.buttonHourPrevious);
            this.panelTop.Controls.Add(this.buttonDayPrevious);
            this.panelTop.Controls.Add(this.buttonRangePrevious);
            this.panelTop.Controls.Add(this.dateTimePickerDispRangeEnd);
            this.panelTop.Controls.Add(this.labelDispRangeFrom);
            this.panelTop.Controls.Add(this.dateTimePickerDispRangeStart);
            this.panelTop.Controls.Add(this.labelDispRange);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // comboBoxPeriodMode
            // 
            this.comboBoxPeriodMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPeriodMode.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPeriodMode, "comboBoxPeriodMode");
            this.comboBoxPeriodMode.Name = "comboBoxPeriodMode";
            // 
            // buttonPrevious
            // 
            resources.ApplyResources(this.buttonPrevious, "buttonPrevious");
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // comboBoxOutputMode
            // 
            this.comboBoxOutputMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutputMode.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxOutputMode, "comboBoxOutputMode");
            this.comboBoxOutputMode.Name = "comboBoxOutputMode";
            // 
            // buttonOutput
            // 
            resources.ApplyResources(this.buttonOutput, "buttonOutput");
            this.buttonOutput.Name = "buttonOutput";
            this.buttonOutput.UseVisualStyleBackColor = true;
            this.buttonOutput.Click += new System.EventHandler(this.buttonOutput_Click);
            // 
            // panelDataRange
            // 
            this.panelDataRange.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDataRange.Controls.Add(this.labelOver);
            this.panelDataRange.Controls.Add(this.labelDataRangeFrom);
            this.panelDataRange.Controls.Add(this.textBoxDataRangeStart);
            this.panelDataRange.Controls.Add(this.labelDataRange);
            this.panelDataRange.Controls.Add(this.textBoxDataRangeEnd);
            resources.ApplyResources(this.panelDataRange, "panelDataRange");
            this.panelDataRange.Name = "panelDataRange";
            // 
            // labelOver
            // 
            resources.ApplyResources(this.labelOver, "labelOver");
            this.labelOver.BackColor = System.Drawing.Color.Red;
            this.labelOver.ForeColor = System.Drawing.Color.White;
            this.labelOver.Name = "labelOver";
            // 
            // labelDataRangeFrom
            // 
            resources.ApplyResources(this.labelDataRangeFrom, "labelDataRangeFrom");
            this.labelDataRangeFrom.Name = "labelDataRangeFrom";
            // 
            // textBoxDataRangeStart
            // 
            resources.ApplyResources(this.textBoxDataRangeStart, "textBoxDataRangeStart");
            this.textBoxDataRangeStart.Name = "textBoxDataRangeStart";
            this.textBoxDataRangeStart.ReadOnly = true;
            this.textBoxDataRangeStart.TabStop = false;
            // 
            // labelDataRange
            // 
            resources.ApplyResources(this.labelDataRange, "labelDataRange");
            this.labelDataRange.Name = "labelDataRange";
            // 
            // textBoxDataRangeEnd
            // 
            resources.ApplyResources(this.textBoxDataRangeEnd, "textBoxDataRangeEnd");
            this.textBoxDataRangeEnd.Name = "textBoxDataRangeEnd";
            this.textBoxDataRangeEnd.ReadOnly = true;
            this.textBoxDataRangeEnd.TabStop = false;
            // 
            // buttonDisplay
            // 
            resources.ApplyResources(this.buttonDisplay, "buttonDisplay");
            this.buttonDisplay.ForeColor = System.Drawing.Color.Blue;
            this.buttonDisplay.Name = "buttonDisplay";
            this.buttonDisplay.UseVisualStyleBackColor = true;
            this.buttonDisplay.Click += new System.EventHandler(this.buttonDisplay_Click);
            // 
            // buttonExpand
            // 
            resources.ApplyResources(this.buttonExpand, "buttonExpand");
            this.buttonExpand.Name = "buttonExpand";
            this.buttonExpand.UseVisualStyleBackColor = true;
            this.buttonExpand.Click += new System.EventHandler(this.buttonExpand_Click);
            // 
            // buttonCollapse
            // 
            resources.ApplyResources(this.buttonCollapse, "buttonCollapse");
            this.buttonCollapse.Name = "buttonCollapse";
            this.buttonCollapse.UseVisualStyleBackColor = true;
            this.buttonCollapse.Click += new System.EventHandler(this.buttonCollapse_Click);
            // 
            // buttonExcelOutput
            // 
            resources.ApplyResources(this.buttonExcelOutput, "buttonExcelOutput");
            this.buttonExcelOutput.Name = "buttonExcelOutput";
            this.buttonExcelOutput.UseVisualStyleBackColor = true;
            this.buttonExcelOutput.Click += new System.EventHandler(this.buttonExcelOutput_Click);
            // 
            // buttonTextOutput
            // 
            resources.ApplyResources(this.buttonTextOutput, "buttonTextOutput");
            this.buttonTextOutput.Name = "buttonTextOutput";
            this.buttonTextOutput.UseVisualStyleBackColor = true;
            this.buttonTextOutput.Click += new System.EventHandler(this.buttonTextOutput_Click);
            // 
            // buttonPrint
            // 
            resources.ApplyResources(this.buttonPrint, "buttonPrint");
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonRangeNext
            // 
            resources.ApplyResources(this.buttonRangeNext, "buttonRangeNext");
            this.buttonRangeNext.Name = "buttonRangeNext";
            this.buttonRangeNext.UseVisualStyleBackColor = true;
            this.buttonRangeNext.Click += new System.EventHandler(this.buttonRangeNext_Click);
            // 
            // buttonDayNext
            // 
            resources.ApplyResources(this.buttonDayNext, "buttonDayNext");
            this.buttonDayNext.Name = "buttonDayNext";
            this.buttonDayNext.UseVisualStyleBackColor = true;
            this.buttonDayNext.Click += new System.EventHandler(this.buttonDayNext_Click);
            // 
            // buttonHourNext
            // 
            resources.ApplyResources(this.buttonHourNext, "buttonHourNext");
            this.buttonHourNext.Name = "buttonHourNext";
            this.buttonHourNext.UseVisualStyleBackColor = true;
            this.buttonHourNext.Click += new System.EventHandler(this.buttonHourNext_Click);
            // 
            // buttonHourPrevious
            // 
            resources.ApplyResources(this.buttonHourPrevious, "buttonHourPrevious");
            this.buttonHourPrevious.Name = "buttonHourPrevious";
            this.buttonHourPrevious.UseVisualStyleBackColor = true;
            this.buttonHourPrevious.Click += new System.EventHandler(this.buttonHourPrevious_Click);
            // 
            // buttonDayPrevious
            // 
            resources.ApplyResources(this.buttonDayPrevious, "buttonDayPrevious");
            this.buttonDayPrevious.Name = "buttonDayPrevious";
            this.buttonDayPrevious.UseVisualStyleBackColor = true;
            this.buttonDayPrevious.Click += new System.EventHandler(this.buttonDayPrevious_Click);
            // 
            // buttonRangePrevious
            // 
            resources.ApplyResources(this.buttonRangePrevious, "buttonRangePrevious");
            this.buttonRangePrevious.Name = "buttonRangePrevious";
            this.buttonRangePrevious.UseVisualStyleBackColor = true;
            this.buttonRangePrevious.Click += new System.EventHandler(this.buttonRangePrevious_Click);
            // 
            // dateTimePickerDispRangeEnd
            // 
            resources.ApplyResources(this.dateTimePickerDispRangeEnd, "dateTimePickerDispRangeEnd");
            this.dateTimePickerDispRangeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerDispRangeEnd.Name = "dateTimePickerDispRangeEnd";
            this.dateTimePickerDispRangeEnd.ValueChanged += new System.EventHandler(this.dateTimePickerDispRange_ValueChanged);
            // 
            // labelDispRangeFrom
            // 
            resources.ApplyResources(this.labelDispRangeFrom, "labelDispRangeFrom");
            this.labelDispRangeFrom.Name = "labelDispRangeFrom";
            // 
            // dateTimePickerDispRangeStart
            // 
            resources.ApplyResources(this.dateTimePickerDispRangeStart, "dateTimePickerDispRangeStart");
            this.dateTimePickerDispRangeStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerDispRangeStart.Name = "dateTimePickerDispRangeStart";
            this.dateTimePickerDispRangeStart.ValueChanged += new System.EventHandler(this.dateTimePickerDispRange_ValueChanged);
            // 
            // labelDispRange
            // 
            resources.ApplyResources(this.labelDispRange, "labelDispRange");
            this.labelDispRange.Name = "labelDispRange";
            // 
            // UserControlPeriodReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelFill);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelTop);
            this.Name = "UserControlPeriodReport";
            this.contextMenuStripPrint.ResumeLayout(false);
            this.contextMenuStripText.ResumeLayout(false);
            this.contextMenuStripExcel.ResumeLayout(false);
            this.panelFill.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.groupBoxLvLva.ResumeLayout(false);
            this.groupBoxLvLva.PerformLayout();
            this.groupBoxChannel.ResumeLayout(false);
            this.groupBoxChannel.PerformLayout();
            this.groupBoxMemo.ResumeLayout(false);
            this.groupBoxMemo.PerformLayout();
            this.groupBoxMeasureInfo.ResumeLayout(false);
            this.groupBoxMeasureInfo.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelDataRange.ResumeLayout(false);
            this.panelDataRange.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStripPrint;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPrintCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPrintAverage;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripText;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTextCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTextAverage;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripExcel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExcelCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExcelAverage;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Panel panelFill;
        private UserControlDispData userControlDispData;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Button buttonYScaleConfig;
        private System.Windows.Forms.GroupBox groupBoxMemo;
        private System.Windows.Forms.TextBox textBoxMemo3;
        private System.Windows.Forms.TextBox textBoxMemo2;
        private System.Windows.Forms.TextBox textBoxMemo1;
        private System.Windows.Forms.Label labelMemo3;
        private System.Windows.Forms.Label labelMemo2;
        private System.Windows.Forms.Label labelMemo1;
        private System.Windows.Forms.GroupBox groupBoxMeasureInfo;
        private System.Windows.Forms.TextBox textBoxInstrumentID;
        private System.Windows.Forms.TextBox textBoxSerialID;
        private System.Windows.Forms.TextBox textBoxMeasure;
        private System.Windows.Forms.Label labelInstrumentID;
        private System.Windows.Forms.Label labelSerialID;
        private System.Windows.Forms.Label labelMeasure;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Button buttonExpand;
        private System.Windows.Forms.Button buttonCollapse;
        private System.Windows.Forms.Button buttonExcelOutput;
        private System.Windows.Forms.Button buttonTextOutput;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Button buttonRangeNext;
        private System.Windows.Forms.Button buttonDayNext;
        private System.Windows.Forms.Button buttonHourNext;
        private System.Windows.Forms.Button buttonHourPrevious;
        private System.Windows.Forms.Button buttonDayPrevious;
        private System.Windows.Forms.Button buttonRangePrevious;
        private System.Windows.Forms.DateTimePicker dateTimePickerDispRangeEnd;
        private System.Windows.Forms.Label labelDispRangeFrom;
        private System.Windows.Forms.DateTimePicker dateTimePickerDispRangeStart;
        private System.Windows.Forms.Label labelDispRange;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogTextOutput;
        private System.Windows.Forms.Button buttonDisplay;
        private System.Windows.Forms.Panel panelDataRange;
        private System.Windows.Forms.Label labelOver;
        private System.Windows.Forms.Label labelDataRangeFrom;
        private System.Windows.Forms.TextBox textBoxDataRangeStart;
        private System.Windows.Forms.Label labelDataRange;
        private System.Windows.Forms.TextBox textBoxDataRangeEnd;
        private System.Windows.Forms.ComboBox comboBoxOutputMode;
        private System.Windows.Forms.Button buttonOutput;
        private System.Windows.Forms.ComboBox comboBoxPeriodMode;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.GroupBox groupBoxChannel;
        private System.Windows.Forms.CheckBox checkBoxSelectZ;
        private System.Windows.Forms.CheckBox checkBoxSelectY;
        private System.Windows.Forms.CheckBox checkBoxSelectX;
        private System.Windows.Forms.GroupBox groupBoxLvLva;
        private System.Windows.Forms.CheckBox checkBoxSelectLva;
        private System.Windows.Forms.CheckBox checkBoxSelectLv;
        private System.Windows.Forms.CheckBox checkBoxSelectSub1;
        private System.Windows.Forms.CheckBox checkBoxSelectMain;
        private System.Windows.Forms.CheckBox checkBoxSelectSub3;
        private System.Windows.Forms.CheckBox checkBoxSelectSub2;
    }
}
