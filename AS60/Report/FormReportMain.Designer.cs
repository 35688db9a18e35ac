namespace Drameza.ELVERIX.AS60.Report
{
	partial class FormReportMain
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReportMain));
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.ToolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemOpenProject = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemOpenStoreData = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemOverWrite = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemDisp = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemMeasInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemCopyGraph = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemCopyScreen = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemSetCalc = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemSetDisp = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemSetTally = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemSetMemo = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemHelpDisp = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItemHelpVer = new System.Windows.Forms.ToolStripMenuItem();
			this.panelMain = new System.Windows.Forms.Panel();
			this.textBoxProjectName = new System.Windows.Forms.TextBox();
			this.labelProjectName = new System.Windows.Forms.Label();
			this.buttonMoveDataProcess = new System.Windows.Forms.Button();
			this.panelReport = new System.Windows.Forms.Panel();
			this.tabControlReport = new System.Windows.Forms.TabControl();
			this.tabPagePeriodReport = new System.Windows.Forms.TabPage();
			this.labelPeriodNoData = new System.Windows.Forms.Label();
			this.tabControlPeriodFileName = new System.Windows.Forms.TabControl();
			this.tabPageFile1 = new System.Windows.Forms.TabPage();
			this.tabPageDailyReport = new System.Windows.Forms.TabPage();
			this.labelDailyNoData = new System.Windows.Forms.Label();
			this.tabControlDailyFileName = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.openStoreFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.menuStrip.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.panelReport.SuspendLayout();
			this.tabControlReport.SuspendLayout();
			this.tabPagePeriodReport.SuspendLayout();
			this.tabControlPeriodFileName.SuspendLayout();
			this.tabPageDailyReport.SuspendLayout();
			this.tabControlDailyFileName.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItemFile,
			this.ToolStripMenuItemDisp,
			this.ToolStripMenuItemEdit,
			this.ToolStripMenuItemSetting,
			this.ToolStripMenuItemHelp});
			resources.ApplyResources(this.menuStrip, "menuStrip");
			this.menuStrip.Name = "menuStrip";
			// 
			// ToolStripMenuItemFile
			// 
			this.ToolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItemOpenProject,
			this.ToolStripMenuItemOpenStoreData,
			this.toolStripMenuItem1,
			this.toolStripMenuItemOverWrite,
			this.toolStripMenuItem2,
			this.ToolStripMenuItemClose});
			this.ToolStripMenuItemFile.Name = "ToolStripMenuItemFile";
			resources.ApplyResources(this.ToolStripMenuItemFile, "ToolStripMenuItemFile");
			// 
			// ToolStripMenuItemOpenProject
			// 
			this.ToolStripMenuItemOpenProject.Name = "ToolStripMenuItemOpenProject";
			resources.ApplyResources(this.ToolStripMenuItemOpenProject, "ToolStripMenuItemOpenProject");
			this.ToolStripMenuItemOpenProject.Click += new System.EventHandler(this.ToolStripMenuItemOpenProject_Click);
			// 
			// ToolStripMenuItemOpenStoreData
			// 
			this.ToolStripMenuItemOpenStoreData.Name = "ToolStripMenuItemOpenStoreData";
			resources.ApplyResources(this.ToolStripMenuItemOpenStoreData, "ToolStripMenuItemOpenStoreData");
			this.ToolStripMenuItemOpenStoreData.Click += new System.EventHandler(this.ToolStripMenuItemOpenStoreData_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// toolStripMenuItemOverWrite
			// 
			this.toolStripMenuItemOverWrite.Name = "toolStripMenuItemOverWrite";
			resources.ApplyResources(this.toolStripMenuItemOverWrite, "toolStripMenuItemOverWrite");
			this.toolStripMenuItemOverWrite.Click += new System.EventHandler(this.toolStripMenuItemOverWrite_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			// 
			// ToolStripMenuItemClose
			// 
			this.ToolStripMenuItemClose.Name = "ToolStripMenuItemClose";
			resources.ApplyResources(this.ToolStripMenuItemClose, "ToolStripMenuItemClose");
			this.ToolStripMenuItemClose.Click += new System.EventHandler(this.ToolStripMenuItemClose_Click);
			// 
			// ToolStripMenuItemDisp
			// 
			this.ToolStripMenuItemDisp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItemMeasInfo});
			this.ToolStripMenuItemDisp.Name = "ToolStripMenuItemDisp";
			resources.ApplyResources(this.ToolStripMenuItemDisp, "ToolStripMenuItemDisp");
			// 
			// ToolStripMenuItemMeasInfo
			// 
			this.ToolStripMenuItemMeasInfo.Name = "ToolStripMenuItemMeasInfo";
			resources.ApplyResources(this.ToolStripMenuItemMeasInfo, "ToolStripMenuItemMeasInfo");
			this.ToolStripMenuItemMeasInfo.Click += new System.EventHandler(this.ToolStripMenuItemMeasInfo_Click);
			// 
			// ToolStripMenuItemEdit
			// 
			this.ToolStripMenuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItemCopyGraph,
			this.ToolStripMenuItemCopyScreen});
			this.ToolStripMenuItemEdit.Name = "ToolStripMenuItemEdit";
			resources.ApplyResources(this.ToolStripMenuItemEdit, "ToolStripMenuItemEdit");
			// 
			// ToolStripMenuItemCopyGraph
			// 
			this.ToolStripMenuItemCopyGraph.Name = "ToolStripMenuItemCopyGraph";
			resources.ApplyResources(this.ToolStripMenuItemCopyGraph, "ToolStripMenuItemCopyGraph");
			this.ToolStripMenuItemCopyGraph.Click += new System.EventHandler(this.ToolStripMenuItemCopyGraph_Click);
			// 
			// ToolStripMenuItemCopyScreen
			// 
			this.ToolStripMenuItemCopyScreen.Name = "ToolStripMenuItemCopyScreen";
			resources.ApplyResources(this.ToolStripMenuItemCopyScreen, "ToolStripMenuItemCopyScreen");
			this.ToolStripMenuItemCopyScreen.Click += new System.EventHandler(this.ToolStripMenuItemCopyScreen_Click);
			// 
			// ToolStripMenuItemSetting
			// 
			this.ToolStripMenuItemSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItemSetCalc,
			this.ToolStripMenuItemSetDisp,
			this.ToolStripMenuItemSetTally,
			this.ToolStripMenuItemSetMemo});
			this.ToolStripMenuItemSetting.Name = "ToolStripMenuItemSetting";
			resources.ApplyResources(this.ToolStripMenuItemSetting, "ToolStripMenuItemSetting");
			// 
			// ToolStripMenuItemSetCalc
			// 
			this.ToolStripMenuItemSetCalc.Name = "ToolStripMenuItemSetCalc";
			resources.ApplyResources(this.ToolStripMenuItemSetCalc, "ToolStripMenuItemSetCalc");
			this.ToolStripMenuItemSetCalc.Click += new System.EventHandler(this.ToolStripMenuItemSetCalc_Click);
			// 
			// ToolStripMenuItemSetDisp
			// 
			this.ToolStripMenuItemSetDisp.Name = "ToolStripMenuItemSetDisp";
			resources.ApplyResources(this.ToolStripMenuItemSetDisp, "ToolStripMenuItemSetDisp");
			this.ToolStripMenuItemSetDisp.Click += new System.EventHandler(this.ToolStripMenuItemSetDisp_Click);
			// 
			// ToolStripMenuItemSetTally
			// 
			this.ToolStripMenuItemSetTally.Name = "ToolStripMenuItemSetTally";
			resources.ApplyResources(this.ToolStripMenuItemSetTally, "ToolStripMenuItemSetTally");
			this.ToolStripMenuItemSetTally.Click += new System.EventHandler(this.ToolStripMenuItemSetTally_Click);
			// 
			// ToolStripMenuItemSetMemo
			// 
			this.ToolStripMenuItemSetMemo.Name = "ToolStripMenuItemSetMemo";
			resources.ApplyResources(this.ToolStripMenuItemSetMemo, "ToolStripMenuItemSetMemo");
			this.ToolStripMenuItemSetMemo.Click += new System.EventHandler(this.ToolStripMenuItemSetMemo_Click);
			// 
			// ToolStripMenuItemHelp
			// 
			this.ToolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItemHelpDisp,
			this.toolStripMenuItem3,
			this.ToolStripMenuItemHelpVer});
			this.ToolStripMenuItemHelp.Name = "ToolStripMenuItemHelp";
			resources.ApplyResources(this.ToolStripMenuItemHelp, "ToolStripMenuItemHelp");
			// 
			// ToolStripMenuItemHelpDisp
			// 
			this.ToolStripMenuItemHelpDisp.Name = "ToolStripMenuItemHelpDisp";
			resources.ApplyResources(this.ToolStripMenuItemHelpDisp, "ToolStripMenuItemHelpDisp");
			this.ToolStripMenuItemHelpDisp.Click += new System.EventHandler(this.ToolStripMenuItemHelpDisp_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
			// 
			// ToolStripMenuItemHelpVer
			// 
			this.ToolStripMenuItemHelpVer.Name = "ToolStripMenuItemHelpVer";
			resources.ApplyResources(this.ToolStripMenuItemHelpVer, "ToolStripMenuItemHelpVer");
			this.ToolStripMenuItemHelpVer.Click += new System.EventHandler(this.ToolStripMenuItemHelpVer_Click);
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add(this.textBoxProjectName);
			this.panelMain.Controls.Add(this.labelProjectName);
			this.panelMain.Controls.Add(this.buttonMoveDataProcess);
			resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.Name = "panelMain";
			// 
			// textBoxProjectName
			// 
			resources.ApplyResources(this.textBoxProjectName, "textBoxProjectName");
			this.textBoxProjectName.Name = "textBoxProjectName";
			this.textBoxProjectName.ReadOnly = true;
			// 
			// labelProjectName
			// 
			resources.ApplyResources(this.labelProjectName, "labelProjectName");
			this.labelProjectName.Name = "labelProjectName";
			// 
			// buttonMoveDataProcess
			// 
			resources.ApplyResources(this.buttonMoveDataProcess, "buttonMoveDataProcess");
			this.buttonMoveDataProcess.Name = "buttonMoveDataProcess";
			this.buttonMoveDataProcess.UseVisualStyleBackColor = true;
			this.buttonMoveDataProcess.Click += new System.EventHandler(this.buttonMoveDataProcess_Click);
			// 
			// panelReport
			// 
			this.panelReport.BackColor = System.Drawing.SystemColors.Control;
			this.panelReport.Controls.Add(this.tabControlReport);
			resources.ApplyResources(this.panelReport, "panelReport");
			this.panelReport.Name = "panelReport";
			// 
			// tabControlReport
			// 
			this.tabControlReport.Controls.Add(this.tabPagePeriodReport);
			this.tabControlReport.Controls.Add(this.tabPageDailyReport);
			resources.ApplyResources(this.tabControlReport, "tabControlReport");
			this.tabControlReport.Name = "tabControlReport";
			this.tabControlReport.SelectedIndex = 0;
			// 
			// tabPagePeriodReport
			// 
			this.tabPagePeriodReport.BackColor = System.Drawing.SystemColors.Control;
			this.tabPagePeriodReport.Controls.Add(this.labelPeriodNoData);
			this.tabPagePeriodReport.Controls.Add(this.tabControlPeriodFileName);
			resources.ApplyResources(this.tabPagePeriodReport, "tabPagePeriodReport");
			this.tabPagePeriodReport.Name = "tabPagePeriodReport";
			// 
			// labelPeriodNoData
			// 
			resources.ApplyResources(this.labelPeriodNoData, "labelPeriodNoData");
			this.labelPeriodNoData.Name = "labelPeriodNoData";
			// 
			// tabControlPeriodFileName
			// 
			this.tabControlPeriodFileName.Controls.Add(this.tabPageFile1);
			resources.ApplyResources(this.tabControlPeriodFileName, "tabControlPeriodFileName");
			this.tabControlPeriodFileName.Name = "tabControlPeriodFileName";
			this.tabControlPeriodFileName.SelectedIndex = 0;
			this.tabControlPeriodFileName.SelectedIndexChanged += new System.EventHandler(this.tabControlPeriodFileName_SelectedIndexChanged);
			// 
			// tabPageFile1
			// 
			this.tabPageFile1.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.tabPageFile1, "tabPageFile1");
			this.tabPageFile1.Name = "tabPageFile1";
			// 
			// tabPageDailyReport
			// 
			this.tabPageDailyReport.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageDailyReport.Controls.Add(this.labelDailyNoData);
			this.tabPageDailyReport.Controls.Add(this.tabControlDailyFileName);
			resources.ApplyResources(this.tabPageDailyReport, "tabPageDailyReport");
			this.tabPageDailyReport.Name = "tabPageDailyReport";
			// 
			// labelDailyNoData
			// 
			resources.ApplyResources(this.labelDailyNoData, "labelDailyNoData");
			this.labelDailyNoData.Name = "labelDailyNoData";
			// 
			// tabControlDailyFileName
			// 
			this.tabControlDailyFileName.Controls.Add(this.tabPage1);
			resources.ApplyResources(this.tabControlDailyFileName, "tabControlDailyFileName");
			this.tabControlDailyFileName.Name = "tabControlDailyFileName";
			this.tabControlDailyFileName.SelectedIndex = 0;
			this.tabControlDailyFileName.SelectedIndexChanged += new System.EventHandler(this.tabControlDailyFileName_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			// 
			// openStoreFileDialog
			// 
			resources.ApplyResources(this.openStoreFileDialog, "openStoreFileDialog");
			this.openStoreFileDialog.FilterIndex = 2;
			this.openStoreFileDialog.InitialDirectory = "D:\\Data\\AS60";
			this.openStoreFileDialog.RestoreDirectory = true;
			// 
			// FormReportMain
			// 
			this.AllowDrop = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelReport);
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "FormReportMain";
			this.Load += new System.EventHandler(this.FormReportMain_Load);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormReportMain_DragDrop);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormReportMain_FormClosed);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormReportMain_DragEnter);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormReportMain_FormClosing);
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.panelMain.ResumeLayout(false);
			this.panelMain.PerformLayout();
			this.panelReport.ResumeLayout(false);
			this.tabControlReport.ResumeLayout(false);
			this.tabPagePeriodReport.ResumeLayout(false);
			this.tabControlPeriodFileName.ResumeLayout(false);
			this.tabPageDailyReport.ResumeLayout(false);
			this.tabControlDailyFileName.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemFile;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemEdit;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDisp;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSetting;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemHelp;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemOpenProject;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemOpenStoreData;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemClose;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCopyGraph;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCopyScreen;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemMeasInfo;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSetCalc;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSetDisp;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSetTally;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSetMemo;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemHelpDisp;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemHelpVer;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Label labelProjectName;
		private System.Windows.Forms.Button buttonMoveDataProcess;
		private System.Windows.Forms.TextBox textBoxProjectName;
		private System.Windows.Forms.Panel panelReport;
		private System.Windows.Forms.TabControl tabControlReport;
		private System.Windows.Forms.TabPage tabPagePeriodReport;
		private System.Windows.Forms.TabPage tabPageDailyReport;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOverWrite;
		private System.Windows.Forms.OpenFileDialog openStoreFileDialog;
		public System.Windows.Forms.TabControl tabControlPeriodFileName;
		private System.Windows.Forms.TabPage tabPage1;
		public System.Windows.Forms.TabControl tabControlDailyFileName;
		private System.Windows.Forms.TabPage tabPageFile1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.Label labelPeriodNoData;
		private System.Windows.Forms.Label labelDailyNoData;
	}
}
