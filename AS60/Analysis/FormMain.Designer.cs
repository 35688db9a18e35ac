namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// FormMain の画面部品: メニュー、オーバービュー操作パネル、グラフ領域、ダイアログ
    /// </summary>
    partial class FormMain
    {
        /// <summary>
        /// メニュー項目を作り、テキストなどをリソースから読み、クリックのハンドラをつなぐ
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem NewMenuItem(System.ComponentModel.ComponentResourceManager resources, string name, System.EventHandler click)
        {
            System.Windows.Forms.ToolStripMenuItem item = new System.Windows.Forms.ToolStripMenuItem();
            item.Name = name;
            resources.ApplyResources(item, name);
            if (click != null)
            {
                item.Click += click;
            }
            return item;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelOverView = new System.Windows.Forms.Panel();
            this.panelMainLeft = new System.Windows.Forms.Panel();
            this.labelOverview = new System.Windows.Forms.Label();
            this.comboBoxOverview = new System.Windows.Forms.ComboBox();
            this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.buttonShowOverview = new System.Windows.Forms.Button();
            this.buttonAllRange = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.panelGraph = new System.Windows.Forms.Panel();
            this.labelNoStoreData = new System.Windows.Forms.Label();
            this.openFileDialogStore = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialogProject = new System.Windows.Forms.FolderBrowserDialog();
            this.passwordProtect1 = new Newtone.ProtectKit.Win.PasswordProtect(this.components);
            this.ToolStripMenuItemFile = NewMenuItem(resources, "ToolStripMenuItemFile", null);
            this.ToolStripMenuItemNewProject = NewMenuItem(resources, "ToolStripMenuItemNewProject", this.ToolStripMenuItemNewProject_Click);
            this.ToolStripMenuItemOpenProject = NewMenuItem(resources, "ToolStripMenuItemOpenProject", this.ToolStripMenuItemOpenProject_Click);
            this.ToolStripMenuItemOpenStore = NewMenuItem(resources, "ToolStripMenuItemOpenStore", this.ToolStripMenuItemOpenStore_Click);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemSave = NewMenuItem(resources, "ToolStripMenuItemSave", this.ToolStripMenuItemSave_Click);
            this.ToolStripMenuItemSaveAs = NewMenuItem(resources, "ToolStripMenuItemSaveAs", this.ToolStripMenuItemSaveAs_Click);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemClose = NewMenuItem(resources, "ToolStripMenuItemClose", this.ToolStripMenuItemClose_Click);
            this.ToolStripMenuItemDisplay = NewMenuItem(resources, "ToolStripMenuItemDisplay", null);
            this.ToolStripMenuItemGraphCount = NewMenuItem(resources, "ToolStripMenuItemGraphCount", null);
            this.ToolStripMenuItemGraphCountGraph1 = NewMenuItem(resources, "ToolStripMenuItemGraphCountGraph1", this.ToolStripMenuItemGraphCountGraph_Click);
            this.ToolStripMenuItemGraphCountGraph2 = NewMenuItem(resources, "ToolStripMenuItemGraphCountGraph2", this.ToolStripMenuItemGraphCountGraph_Click);
            this.ToolStripMenuItemGraphCountGraph4 = NewMenuItem(resources, "ToolStripMenuItemGraphCountGraph4", this.ToolStripMenuItemGraphCountGraph_Click);
            this.ToolStripMenuItemGraphCountGraph8 = NewMenuItem(resources, "ToolStripMenuItemGraphCountGraph8", this.ToolStripMenuItemGraphCountGraph_Click);
            this.ToolStripMenuItemMeasInfo = NewMenuItem(resources, "ToolStripMenuItemMeasInfo", this.ToolStripMenuItemMeasInfo_Click);
            this.toolStripMenuItemCursorPoint = NewMenuItem(resources, "toolStripMenuItemCursorPoint", this.toolStripMenuItemCursorPoint_Click);
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemPrintScreen = NewMenuItem(resources, "ToolStripMenuItemPrintScreen", null);
            this.ToolStripMenuItemPrintScreenAllArea = NewMenuItem(resources, "ToolStripMenuItemPrintScreenAllArea", this.ToolStripMenuItemPrintScreenAllArea_Click);
            this.ToolStripMenuItemPrintScreenGraph1 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph1", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph2 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph2", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph3 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph3", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph4 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph4", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph5 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph5", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph6 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph6", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph7 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph7", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph8 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph8", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph9 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph9", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph10 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph10", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph11 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph11", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph12 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph12", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph13 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph13", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph14 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph14", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph15 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph15", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph16 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph16", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph17 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph17", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph18 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph18", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph19 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph19", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph20 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph20", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph21 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph21", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph22 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph22", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph23 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph23", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph24 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph24", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph25 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph25", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph26 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph26", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph27 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph27", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph28 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph28", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph29 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph29", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph30 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph30", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph31 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph31", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemPrintScreenGraph32 = NewMenuItem(resources, "ToolStripMenuItemPrintScreenGraph32", this.ToolStripMenuItemPrintScreenGraph_Click);
            this.ToolStripMenuItemEdit = NewMenuItem(resources, "ToolStripMenuItemEdit", null);
            this.ToolStripMenuItemMerge = NewMenuItem(resources, "ToolStripMenuItemMerge", this.ToolStripMenuItemMerge_Click);
            this.ToolStripMenuItemChangeMarker = NewMenuItem(resources, "ToolStripMenuItemChangeMarker", null);
            this.ToolStripMenuItemChangeMarkerAllGraph = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerAllGraph", null);
            this.ToolStripMenuItemChangeMarkerAllGraphAll = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerAllGraphAll", this.ToolStripMenuItemChangeMarkerAllGraphALL_Click);
            this.ToolStripMenuItemChangeMarkerAllGraphPause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerAllGraphPause", this.ToolStripMenuItemChangeMarkerAllGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerAllGraph1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerAllGraph1", this.ToolStripMenuItemChangeMarkerAllGraph1_Click);
            this.ToolStripMenuItemChangeMarkerAllGraph2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerAllGraph2", this.ToolStripMenuItemChangeMarkerAllGraph2_Click);
            this.ToolStripMenuItemChangeMarkerAllGraph3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerAllGraph3", this.ToolStripMenuItemChangeMarkerAllGraph3_Click);
            this.ToolStripMenuItemChangeMarkerAllGraph4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerAllGraph4", this.ToolStripMenuItemChangeMarkerAllGraph4_Click);
            this.ToolStripMenuItemChangeMarkerAllGraphUser = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerAllGraphUser", this.ToolStripMenuItemChangeMarkerAllGraphUser_Click);
            this.ToolStripMenuItemChangeMarkerGraph1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph1", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph1All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph1All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph1Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph1Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph1M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph1M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph1M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph1M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph1M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph1M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph1M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph1M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph1UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph1UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph2", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph2All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph2All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph2Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph2Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph2M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph2M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph2M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph2M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph2M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph2M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph2M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph2M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph2UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph2UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph3", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph3All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph3All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph3Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph3Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph3M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph3M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph3M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph3M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph3M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph3M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph3M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph3M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph3UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph3UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph4", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph4All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph4All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph4Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph4Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph4M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph4M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph4M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph4M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph4M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph4M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph4M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph4M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph4UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph4UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph5 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph5", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph5All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph5All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph5Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph5Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph5M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph5M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph5M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph5M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph5M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph5M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph5M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph5M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph5UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph5UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph6 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph6", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph6All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph6All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph6Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph6Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph6M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph6M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph6M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph6M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph6M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph6M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph6M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph6M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph6UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph6UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph7 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph7", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph7All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph7All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph7Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph7Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph7M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph7M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph7M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph7M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph7M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph7M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph7M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph7M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph7UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph7UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph8 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph8", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph8All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph8All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph8Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph8Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph8M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph8M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph8M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph8M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph8M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph8M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph8M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph8M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph8UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph8UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph9 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph9", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph9All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph9All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph9Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph9Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph9M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph9M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph9M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph9M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph9M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph9M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph9M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph9M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph9UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph9UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph10 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph10", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph10All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph10All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph10Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph10Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph10M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph10M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph10M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph10M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph10M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph10M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph10M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph10M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph10UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph10UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph11 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph11", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph11All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph11All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph11Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph11Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph11M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph11M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph11M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph11M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph11M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph11M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph11M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph11M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph11UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph11UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph12 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph12", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph12All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph12All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph12Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph12Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph12M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph12M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph12M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph12M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph12M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph12M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph12M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph12M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph12UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph12UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph13 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph13", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph13All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph13All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph13Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph13Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph13M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph13M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph13M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph13M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph13M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph13M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph13M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph13M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph13UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph13UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph14 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph14", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph14All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph14All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph14Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph14Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph14M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph14M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph14M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph14M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph14M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph14M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph14M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph14M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph14UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph14UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph15 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph15", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph15All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph15All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph15Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph15Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph15M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph15M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph15M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph15M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph15M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph15M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph15M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph15M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph15UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph15UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph16 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph16", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph16All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph16All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph16Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph16Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph16M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph16M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph16M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph16M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph16M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph16M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph16M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph16M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph16UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph16UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph17 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph17", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph17All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph17All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph17Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph17Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph17M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph17M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph17M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph17M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph17M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph17M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph17M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph17M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph17UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph17UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph18 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph18", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph18All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph18All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph18Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph18Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph18M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph18M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph18M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph18M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph18M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph18M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph18M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph18M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph18UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph18UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph19 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph19", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph19All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph19All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph19Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph19Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph19M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph19M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph19M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph19M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph19M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph19M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph19M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph19M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph19UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph19UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph20 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph20", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph20All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph20All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph20Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph20Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph20M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph20M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph20M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph20M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph20M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph20M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph20M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph20M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph20UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph20UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph21 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph21", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph21All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph21All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph21Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph21Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph21M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph21M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph21M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph21M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph21M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph21M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph21M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph21M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph21UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph21UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph22 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph22", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph22All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph22All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph22Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph22Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph22M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph22M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph22M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph22M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph22M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph22M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph22M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph22M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph22UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph22UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph23 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph23", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph23All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph23All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph23Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph23Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph23M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph23M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph23M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph23M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph23M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph23M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph23M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph23M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph23UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph23UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph24 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph24", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph24All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph24All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph24Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph24Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph24M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph24M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph24M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph24M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph24M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph24M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph24M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph24M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph24UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph24UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph25 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph25", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph25All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph25All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph25Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph25Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph25M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph25M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph25M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph25M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph25M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph25M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph25M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph25M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph25UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph25UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph26 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph26", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph26All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph26All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph26Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph26Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph26M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph26M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph26M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph26M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph26M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph26M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph26M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph26M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph26UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph26UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph27 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph27", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph27All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph27All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph27Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph27Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph27M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph27M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph27M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph27M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph27M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph27M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph27M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph27M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph27UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph27UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph28 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph28", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph28All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph28All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph28Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph28Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph28M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph28M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph28M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph28M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph28M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph28M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph28M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph28M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph28UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph28UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph29 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph29", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph29All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph29All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph29Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph29Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph29M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph29M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph29M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph29M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph29M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph29M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph29M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph29M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph29UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph29UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph30 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph30", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph30All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph30All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph30Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph30Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph30M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph30M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph30M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph30M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph30M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph30M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph30M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph30M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph30UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph30UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph31 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph31", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph31All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph31All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph31Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph31Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph31M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph31M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph31M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph31M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph31M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph31M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph31M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph31M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph31UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph31UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.ToolStripMenuItemChangeMarkerGraph32 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph32", this.ToolStripMenuItemChangeMarkerGraph_Click);
            this.ToolStripMenuItemChangeMarkerGraph32All = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph32All", this.ToolStripMenuItemChangeMarkerGraphAll_Click);
            this.ToolStripMenuItemChangeMarkerGraph32Pause = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph32Pause", this.ToolStripMenuItemChangeMarkerGraphPause_Click);
            this.ToolStripMenuItemChangeMarkerGraph32M1 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph32M1", this.ToolStripMenuItemChangeMarkerGraphM1_Click);
            this.ToolStripMenuItemChangeMarkerGraph32M2 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph32M2", this.ToolStripMenuItemChangeMarkerGraphM2_Click);
            this.ToolStripMenuItemChangeMarkerGraph32M3 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph32M3", this.ToolStripMenuItemChangeMarkerGraphM3_Click);
            this.ToolStripMenuItemChangeMarkerGraph32M4 = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph32M4", this.ToolStripMenuItemChangeMarkerGraphM4_Click);
            this.ToolStripMenuItemChangeMarkerGraph32UM = NewMenuItem(resources, "ToolStripMenuItemChangeMarkerGraph32UM", this.ToolStripMenuItemChangeMarkerGraphUM_Click);
            this.settingsToolStripMenuItem = NewMenuItem(resources, "settingsToolStripMenuItem", null);
            this.ToolStripMenuItemGraphSettings = NewMenuItem(resources, "ToolStripMenuItemGraphSettings", this.ToolStripMenuItemGraphSettings_Click);
            this.ToolStripMenuItemProjectSettings = NewMenuItem(resources, "ToolStripMenuItemProjectSettings", this.ToolStripMenuItemProjectSettings_Click);
            this.toolStripMenuItemCalcValuesettings = NewMenuItem(resources, "toolStripMenuItemCalcValuesettings", this.toolStripMenuItemCalcValuesettings_Click);
            this.ToolStripMenuItemGraphicsSettings = NewMenuItem(resources, "ToolStripMenuItemGraphicsSettings", null);
            this.ToolStripMenuItemGraphicsSettingsLarge = NewMenuItem(resources, "ToolStripMenuItemGraphicsSettingsLarge", this.ToolStripMenuItemGraphicsSettings_Click);
            this.ToolStripMenuItemGraphicsSettingsSmall = NewMenuItem(resources, "ToolStripMenuItemGraphicsSettingsSmall", this.ToolStripMenuItemGraphicsSettings_Click);
            this.ToolStripMenuItemOutputStyleSettings = NewMenuItem(resources, "ToolStripMenuItemOutputStyleSettings", this.ToolStripMenuItemOutputStyleSettings_Click);
            this.ToolStripMenuItemHelpTitle = NewMenuItem(resources, "ToolStripMenuItemHelpTitle", null);
            this.ToolStripMenuItemHelp = NewMenuItem(resources, "ToolStripMenuItemHelp", this.ToolStripMenuItemHelp_Click);
            this.ToolStripMenuItemUseful = NewMenuItem(resources, "ToolStripMenuItemUseful", this.ToolStripMenuItemUseful_Click);
            this.toolStripMenuItem4 = NewMenuItem(resources, "toolStripMenuItem4", null);
            this.ToolStripMenuItemVersonInfo = NewMenuItem(resources, "ToolStripMenuItemVersonInfo", this.ToolStripMenuItemVersonInfo_Click);
            this.ToolStripMenuItemFile.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemFile_DropDownOpening);
            this.ToolStripMenuItemGraphCount.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemGraphCount_DropDownOpening);
            this.ToolStripMenuItemPrintScreen.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemPrintScreen_DropDownOpening);
            this.ToolStripMenuItemEdit.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemEdit_DropDownOpening);
            this.ToolStripMenuItemChangeMarker.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarker_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph1.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph2.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph3.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph4.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph5.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph6.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph7.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph8.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph9.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph10.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph11.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph12.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph13.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph14.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph15.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph16.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph17.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph18.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph19.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph20.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph21.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph22.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph23.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph24.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph25.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph26.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph27.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph28.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph29.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph30.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph31.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemChangeMarkerGraph32.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemChangeMarkerGraph_DropDownOpening);
            this.ToolStripMenuItemGraphicsSettings.DropDownOpening += new System.EventHandler(this.ToolStripMenuItemGraphicsSettings_DropDownOpening);
            this.menuStripMain.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelMainLeft.SuspendLayout();
            this.panelGraph.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolStripMenuItemFile
            // 
            this.ToolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemNewProject,
            this.ToolStripMenuItemOpenProject,
            this.ToolStripMenuItemOpenStore,
            this.toolStripMenuItem1,
            this.ToolStripMenuItemSave,
            this.ToolStripMenuItemSaveAs,
            this.toolStripMenuItem2,
            this.ToolStripMenuItemClose});
            // 
            // ToolStripMenuItemDisplay
            // 
            this.ToolStripMenuItemDisplay.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemGraphCount,
            this.ToolStripMenuItemMeasInfo,
            this.toolStripMenuItemCursorPoint,
            this.toolStripMenuItem3,
            this.ToolStripMenuItemPrintScreen});
            // 
            // ToolStripMenuItemGraphCount
            // 
            this.ToolStripMenuItemGraphCount.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemGraphCountGraph1,
            this.ToolStripMenuItemGraphCountGraph2,
            this.ToolStripMenuItemGraphCountGraph4,
            this.ToolStripMenuItemGraphCountGraph8});
            // 
            // ToolStripMenuItemPrintScreen
            // 
            this.ToolStripMenuItemPrintScreen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemPrintScreenAllArea,
            this.ToolStripMenuItemPrintScreenGraph1,
            this.ToolStripMenuItemPrintScreenGraph2,
            this.ToolStripMenuItemPrintScreenGraph3,
            this.ToolStripMenuItemPrintScreenGraph4,
            this.ToolStripMenuItemPrintScreenGraph5,
            this.ToolStripMenuItemPrintScreenGraph6,
            this.ToolStripMenuItemPrintScreenGraph7,
            this.ToolStripMenuItemPrintScreenGraph8,
            this.ToolStripMenuItemPrintScreenGraph9,
            this.ToolStripMenuItemPrintScreenGraph10,
            this.ToolStripMenuItemPrintScreenGraph11,
            this.ToolStripMenuItemPrintScreenGraph12,
            this.ToolStripMenuItemPrintScreenGraph13,
            this.ToolStripMenuItemPrintScreenGraph14,
            this.ToolStripMenuItemPrintScreenGraph15,
            this.ToolStripMenuItemPrintScreenGraph16,
            this.ToolStripMenuItemPrintScreenGraph17,
            this.ToolStripMenuItemPrintScreenGraph18,
            this.ToolStripMenuItemPrintScreenGraph19,
            this.ToolStripMenuItemPrintScreenGraph20,
            this.ToolStripMenuItemPrintScreenGraph21,
            this.ToolStripMenuItemPrintScreenGraph22,
            this.ToolStripMenuItemPrintScreenGraph23,
            this.ToolStripMenuItemPrintScreenGraph24,
            this.ToolStripMenuItemPrintScreenGraph25,
            this.ToolStripMenuItemPrintScreenGraph26,
            this.ToolStripMenuItemPrintScreenGraph27,
            this.ToolStripMenuItemPrintScreenGraph28,
            this.ToolStripMenuItemPrintScreenGraph29,
            this.ToolStripMenuItemPrintScreenGraph30,
            this.ToolStripMenuItemPrintScreenGraph31,
            this.ToolStripMenuItemPrintScreenGraph32});
            // 
            // ToolStripMenuItemEdit
            // 
            this.ToolStripMenuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemMerge,
            this.ToolStripMenuItemChangeMarker});
            // 
            // ToolStripMenuItemChangeMarker
            // 
            this.ToolStripMenuItemChangeMarker.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerAllGraph,
            this.ToolStripMenuItemChangeMarkerGraph1,
            this.ToolStripMenuItemChangeMarkerGraph2,
            this.ToolStripMenuItemChangeMarkerGraph3,
            this.ToolStripMenuItemChangeMarkerGraph4,
            this.ToolStripMenuItemChangeMarkerGraph5,
            this.ToolStripMenuItemChangeMarkerGraph6,
            this.ToolStripMenuItemChangeMarkerGraph7,
            this.ToolStripMenuItemChangeMarkerGraph8,
            this.ToolStripMenuItemChangeMarkerGraph9,
            this.ToolStripMenuItemChangeMarkerGraph10,
            this.ToolStripMenuItemChangeMarkerGraph11,
            this.ToolStripMenuItemChangeMarkerGraph12,
            this.ToolStripMenuItemChangeMarkerGraph13,
            this.ToolStripMenuItemChangeMarkerGraph14,
            this.ToolStripMenuItemChangeMarkerGraph15,
            this.ToolStripMenuItemChangeMarkerGraph16,
            this.ToolStripMenuItemChangeMarkerGraph17,
            this.ToolStripMenuItemChangeMarkerGraph18,
            this.ToolStripMenuItemChangeMarkerGraph19,
            this.ToolStripMenuItemChangeMarkerGraph20,
            this.ToolStripMenuItemChangeMarkerGraph21,
            this.ToolStripMenuItemChangeMarkerGraph22,
            this.ToolStripMenuItemChangeMarkerGraph23,
            this.ToolStripMenuItemChangeMarkerGraph24,
            this.ToolStripMenuItemChangeMarkerGraph25,
            this.ToolStripMenuItemChangeMarkerGraph26,
            this.ToolStripMenuItemChangeMarkerGraph27,
            this.ToolStripMenuItemChangeMarkerGraph28,
            this.ToolStripMenuItemChangeMarkerGraph29,
            this.ToolStripMenuItemChangeMarkerGraph30,
            this.ToolStripMenuItemChangeMarkerGraph31,
            this.ToolStripMenuItemChangeMarkerGraph32});
            // 
            // ToolStripMenuItemChangeMarkerAllGraph
            // 
            this.ToolStripMenuItemChangeMarkerAllGraph.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerAllGraphAll,
            this.ToolStripMenuItemChangeMarkerAllGraphPause,
            this.ToolStripMenuItemChangeMarkerAllGraph1,
            this.ToolStripMenuItemChangeMarkerAllGraph2,
            this.ToolStripMenuItemChangeMarkerAllGraph3,
            this.ToolStripMenuItemChangeMarkerAllGraph4,
            this.ToolStripMenuItemChangeMarkerAllGraphUser});
            // 
            // ToolStripMenuItemChangeMarkerGraph1
            // 
            this.ToolStripMenuItemChangeMarkerGraph1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph1All,
            this.ToolStripMenuItemChangeMarkerGraph1Pause,
            this.ToolStripMenuItemChangeMarkerGraph1M1,
            this.ToolStripMenuItemChangeMarkerGraph1M2,
            this.ToolStripMenuItemChangeMarkerGraph1M3,
            this.ToolStripMenuItemChangeMarkerGraph1M4,
            this.ToolStripMenuItemChangeMarkerGraph1UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph2
            // 
            this.ToolStripMenuItemChangeMarkerGraph2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph2All,
            this.ToolStripMenuItemChangeMarkerGraph2Pause,
            this.ToolStripMenuItemChangeMarkerGraph2M1,
            this.ToolStripMenuItemChangeMarkerGraph2M2,
            this.ToolStripMenuItemChangeMarkerGraph2M3,
            this.ToolStripMenuItemChangeMarkerGraph2M4,
            this.ToolStripMenuItemChangeMarkerGraph2UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph3
            // 
            this.ToolStripMenuItemChangeMarkerGraph3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph3All,
            this.ToolStripMenuItemChangeMarkerGraph3Pause,
            this.ToolStripMenuItemChangeMarkerGraph3M1,
            this.ToolStripMenuItemChangeMarkerGraph3M2,
            this.ToolStripMenuItemChangeMarkerGraph3M3,
            this.ToolStripMenuItemChangeMarkerGraph3M4,
            this.ToolStripMenuItemChangeMarkerGraph3UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph4
            // 
            this.ToolStripMenuItemChangeMarkerGraph4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph4All,
            this.ToolStripMenuItemChangeMarkerGraph4Pause,
            this.ToolStripMenuItemChangeMarkerGraph4M1,
            this.ToolStripMenuItemChangeMarkerGraph4M2,
            this.ToolStripMenuItemChangeMarkerGraph4M3,
            this.ToolStripMenuItemChangeMarkerGraph4M4,
            this.ToolStripMenuItemChangeMarkerGraph4UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph5
            // 
            this.ToolStripMenuItemChangeMarkerGraph5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph5All,
            this.ToolStripMenuItemChangeMarkerGraph5Pause,
            this.ToolStripMenuItemChangeMarkerGraph5M1,
            this.ToolStripMenuItemChangeMarkerGraph5M2,
            this.ToolStripMenuItemChangeMarkerGraph5M3,
            this.ToolStripMenuItemChangeMarkerGraph5M4,
            this.ToolStripMenuItemChangeMarkerGraph5UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph6
            // 
            this.ToolStripMenuItemChangeMarkerGraph6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph6All,
            this.ToolStripMenuItemChangeMarkerGraph6Pause,
            this.ToolStripMenuItemChangeMarkerGraph6M1,
            this.ToolStripMenuItemChangeMarkerGraph6M2,
            this.ToolStripMenuItemChangeMarkerGraph6M3,
            this.ToolStripMenuItemChangeMarkerGraph6M4,
            this.ToolStripMenuItemChangeMarkerGraph6UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph7
            // 
            this.ToolStripMenuItemChangeMarkerGraph7.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph7All,
            this.ToolStripMenuItemChangeMarkerGraph7Pause,
            this.ToolStripMenuItemChangeMarkerGraph7M1,
            this.ToolStripMenuItemChangeMarkerGraph7M2,
            this.ToolStripMenuItemChangeMarkerGraph7M3,
            this.ToolStripMenuItemChangeMarkerGraph7M4,
            this.ToolStripMenuItemChangeMarkerGraph7UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph8
            // 
            this.ToolStripMenuItemChangeMarkerGraph8.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph8All,
            this.ToolStripMenuItemChangeMarkerGraph8Pause,
            this.ToolStripMenuItemChangeMarkerGraph8M1,
            this.ToolStripMenuItemChangeMarkerGraph8M2,
            this.ToolStripMenuItemChangeMarkerGraph8M3,
            this.ToolStripMenuItemChangeMarkerGraph8M4,
            this.ToolStripMenuItemChangeMarkerGraph8UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph9
            // 
            this.ToolStripMenuItemChangeMarkerGraph9.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph9All,
            this.ToolStripMenuItemChangeMarkerGraph9Pause,
            this.ToolStripMenuItemChangeMarkerGraph9M1,
            this.ToolStripMenuItemChangeMarkerGraph9M2,
            this.ToolStripMenuItemChangeMarkerGraph9M3,
            this.ToolStripMenuItemChangeMarkerGraph9M4,
            this.ToolStripMenuItemChangeMarkerGraph9UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph10
            // 
            this.ToolStripMenuItemChangeMarkerGraph10.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph10All,
            this.ToolStripMenuItemChangeMarkerGraph10Pause,
            this.ToolStripMenuItemChangeMarkerGraph10M1,
            this.ToolStripMenuItemChangeMarkerGraph10M2,
            this.ToolStripMenuItemChangeMarkerGraph10M3,
            this.ToolStripMenuItemChangeMarkerGraph10M4,
            this.ToolStripMenuItemChangeMarkerGraph10UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph11
            // 
            this.ToolStripMenuItemChangeMarkerGraph11.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph11All,
            this.ToolStripMenuItemChangeMarkerGraph11Pause,
            this.ToolStripMenuItemChangeMarkerGraph11M1,
            this.ToolStripMenuItemChangeMarkerGraph11M2,
            this.ToolStripMenuItemChangeMarkerGraph11M3,
            this.ToolStripMenuItemChangeMarkerGraph11M4,
            this.ToolStripMenuItemChangeMarkerGraph11UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph12
            // 
            this.ToolStripMenuItemChangeMarkerGraph12.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph12All,
            this.ToolStripMenuItemChangeMarkerGraph12Pause,
            this.ToolStripMenuItemChangeMarkerGraph12M1,
            this.ToolStripMenuItemChangeMarkerGraph12M2,
            this.ToolStripMenuItemChangeMarkerGraph12M3,
            this.ToolStripMenuItemChangeMarkerGraph12M4,
            this.ToolStripMenuItemChangeMarkerGraph12UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph13
            // 
            this.ToolStripMenuItemChangeMarkerGraph13.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph13All,
            this.ToolStripMenuItemChangeMarkerGraph13Pause,
            this.ToolStripMenuItemChangeMarkerGraph13M1,
            this.ToolStripMenuItemChangeMarkerGraph13M2,
            this.ToolStripMenuItemChangeMarkerGraph13M3,
            this.ToolStripMenuItemChangeMarkerGraph13M4,
            this.ToolStripMenuItemChangeMarkerGraph13UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph14
            // 
            this.ToolStripMenuItemChangeMarkerGraph14.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph14All,
            this.ToolStripMenuItemChangeMarkerGraph14Pause,
            this.ToolStripMenuItemChangeMarkerGraph14M1,
            this.ToolStripMenuItemChangeMarkerGraph14M2,
            this.ToolStripMenuItemChangeMarkerGraph14M3,
            this.ToolStripMenuItemChangeMarkerGraph14M4,
            this.ToolStripMenuItemChangeMarkerGraph14UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph15
            // 
            this.ToolStripMenuItemChangeMarkerGraph15.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph15All,
            this.ToolStripMenuItemChangeMarkerGraph15Pause,
            this.ToolStripMenuItemChangeMarkerGraph15M1,
            this.ToolStripMenuItemChangeMarkerGraph15M2,
            this.ToolStripMenuItemChangeMarkerGraph15M3,
            this.ToolStripMenuItemChangeMarkerGraph15M4,
            this.ToolStripMenuItemChangeMarkerGraph15UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph16
            // 
            this.ToolStripMenuItemChangeMarkerGraph16.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph16All,
            this.ToolStripMenuItemChangeMarkerGraph16Pause,
            this.ToolStripMenuItemChangeMarkerGraph16M1,
            this.ToolStripMenuItemChangeMarkerGraph16M2,
            this.ToolStripMenuItemChangeMarkerGraph16M3,
            this.ToolStripMenuItemChangeMarkerGraph16M4,
            this.ToolStripMenuItemChangeMarkerGraph16UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph17
            // 
            this.ToolStripMenuItemChangeMarkerGraph17.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph17All,
            this.ToolStripMenuItemChangeMarkerGraph17Pause,
            this.ToolStripMenuItemChangeMarkerGraph17M1,
            this.ToolStripMenuItemChangeMarkerGraph17M2,
            this.ToolStripMenuItemChangeMarkerGraph17M3,
            this.ToolStripMenuItemChangeMarkerGraph17M4,
            this.ToolStripMenuItemChangeMarkerGraph17UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph18
            // 
            this.ToolStripMenuItemChangeMarkerGraph18.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph18All,
            this.ToolStripMenuItemChangeMarkerGraph18Pause,
            this.ToolStripMenuItemChangeMarkerGraph18M1,
            this.ToolStripMenuItemChangeMarkerGraph18M2,
            this.ToolStripMenuItemChangeMarkerGraph18M3,
            this.ToolStripMenuItemChangeMarkerGraph18M4,
            this.ToolStripMenuItemChangeMarkerGraph18UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph19
            // 
            this.ToolStripMenuItemChangeMarkerGraph19.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph19All,
            this.ToolStripMenuItemChangeMarkerGraph19Pause,
            this.ToolStripMenuItemChangeMarkerGraph19M1,
            this.ToolStripMenuItemChangeMarkerGraph19M2,
            this.ToolStripMenuItemChangeMarkerGraph19M3,
            this.ToolStripMenuItemChangeMarkerGraph19M4,
            this.ToolStripMenuItemChangeMarkerGraph19UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph20
            // 
            this.ToolStripMenuItemChangeMarkerGraph20.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph20All,
            this.ToolStripMenuItemChangeMarkerGraph20Pause,
            this.ToolStripMenuItemChangeMarkerGraph20M1,
            this.ToolStripMenuItemChangeMarkerGraph20M2,
            this.ToolStripMenuItemChangeMarkerGraph20M3,
            this.ToolStripMenuItemChangeMarkerGraph20M4,
            this.ToolStripMenuItemChangeMarkerGraph20UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph21
            // 
            this.ToolStripMenuItemChangeMarkerGraph21.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph21All,
            this.ToolStripMenuItemChangeMarkerGraph21Pause,
            this.ToolStripMenuItemChangeMarkerGraph21M1,
            this.ToolStripMenuItemChangeMarkerGraph21M2,
            this.ToolStripMenuItemChangeMarkerGraph21M3,
            this.ToolStripMenuItemChangeMarkerGraph21M4,
            this.ToolStripMenuItemChangeMarkerGraph21UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph22
            // 
            this.ToolStripMenuItemChangeMarkerGraph22.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph22All,
            this.ToolStripMenuItemChangeMarkerGraph22Pause,
            this.ToolStripMenuItemChangeMarkerGraph22M1,
            this.ToolStripMenuItemChangeMarkerGraph22M2,
            this.ToolStripMenuItemChangeMarkerGraph22M3,
            this.ToolStripMenuItemChangeMarkerGraph22M4,
            this.ToolStripMenuItemChangeMarkerGraph22UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph23
            // 
            this.ToolStripMenuItemChangeMarkerGraph23.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph23All,
            this.ToolStripMenuItemChangeMarkerGraph23Pause,
            this.ToolStripMenuItemChangeMarkerGraph23M1,
            this.ToolStripMenuItemChangeMarkerGraph23M2,
            this.ToolStripMenuItemChangeMarkerGraph23M3,
            this.ToolStripMenuItemChangeMarkerGraph23M4,
            this.ToolStripMenuItemChangeMarkerGraph23UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph24
            // 
            this.ToolStripMenuItemChangeMarkerGraph24.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph24All,
            this.ToolStripMenuItemChangeMarkerGraph24Pause,
            this.ToolStripMenuItemChangeMarkerGraph24M1,
            this.ToolStripMenuItemChangeMarkerGraph24M2,
            this.ToolStripMenuItemChangeMarkerGraph24M3,
            this.ToolStripMenuItemChangeMarkerGraph24M4,
            this.ToolStripMenuItemChangeMarkerGraph24UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph25
            // 
            this.ToolStripMenuItemChangeMarkerGraph25.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph25All,
            this.ToolStripMenuItemChangeMarkerGraph25Pause,
            this.ToolStripMenuItemChangeMarkerGraph25M1,
            this.ToolStripMenuItemChangeMarkerGraph25M2,
            this.ToolStripMenuItemChangeMarkerGraph25M3,
            this.ToolStripMenuItemChangeMarkerGraph25M4,
            this.ToolStripMenuItemChangeMarkerGraph25UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph26
            // 
            this.ToolStripMenuItemChangeMarkerGraph26.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph26All,
            this.ToolStripMenuItemChangeMarkerGraph26Pause,
            this.ToolStripMenuItemChangeMarkerGraph26M1,
            this.ToolStripMenuItemChangeMarkerGraph26M2,
            this.ToolStripMenuItemChangeMarkerGraph26M3,
            this.ToolStripMenuItemChangeMarkerGraph26M4,
            this.ToolStripMenuItemChangeMarkerGraph26UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph27
            // 
            this.ToolStripMenuItemChangeMarkerGraph27.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph27All,
            this.ToolStripMenuItemChangeMarkerGraph27Pause,
            this.ToolStripMenuItemChangeMarkerGraph27M1,
            this.ToolStripMenuItemChangeMarkerGraph27M2,
            this.ToolStripMenuItemChangeMarkerGraph27M3,
            this.ToolStripMenuItemChangeMarkerGraph27M4,
            this.ToolStripMenuItemChangeMarkerGraph27UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph28
            // 
            this.ToolStripMenuItemChangeMarkerGraph28.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph28All,
            this.ToolStripMenuItemChangeMarkerGraph28Pause,
            this.ToolStripMenuItemChangeMarkerGraph28M1,
            this.ToolStripMenuItemChangeMarkerGraph28M2,
            this.ToolStripMenuItemChangeMarkerGraph28M3,
            this.ToolStripMenuItemChangeMarkerGraph28M4,
            this.ToolStripMenuItemChangeMarkerGraph28UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph29
            // 
            this.ToolStripMenuItemChangeMarkerGraph29.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph29All,
            this.ToolStripMenuItemChangeMarkerGraph29Pause,
            this.ToolStripMenuItemChangeMarkerGraph29M1,
            this.ToolStripMenuItemChangeMarkerGraph29M2,
            this.ToolStripMenuItemChangeMarkerGraph29M3,
            this.ToolStripMenuItemChangeMarkerGraph29M4,
            this.ToolStripMenuItemChangeMarkerGraph29UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph30
            // 
            this.ToolStripMenuItemChangeMarkerGraph30.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph30All,
            this.ToolStripMenuItemChangeMarkerGraph30Pause,
            this.ToolStripMenuItemChangeMarkerGraph30M1,
            this.ToolStripMenuItemChangeMarkerGraph30M2,
            this.ToolStripMenuItemChangeMarkerGraph30M3,
            this.ToolStripMenuItemChangeMarkerGraph30M4,
            this.ToolStripMenuItemChangeMarkerGraph30UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph31
            // 
            this.ToolStripMenuItemChangeMarkerGraph31.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph31All,
            this.ToolStripMenuItemChangeMarkerGraph31Pause,
            this.ToolStripMenuItemChangeMarkerGraph31M1,
            this.ToolStripMenuItemChangeMarkerGraph31M2,
            this.ToolStripMenuItemChangeMarkerGraph31M3,
            this.ToolStripMenuItemChangeMarkerGraph31M4,
            this.ToolStripMenuItemChangeMarkerGraph31UM});
            // 
            // ToolStripMenuItemChangeMarkerGraph32
            // 
            this.ToolStripMenuItemChangeMarkerGraph32.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemChangeMarkerGraph32All,
            this.ToolStripMenuItemChangeMarkerGraph32Pause,
            this.ToolStripMenuItemChangeMarkerGraph32M1,
            this.ToolStripMenuItemChangeMarkerGraph32M2,
            this.ToolStripMenuItemChangeMarkerGraph32M3,
            this.ToolStripMenuItemChangeMarkerGraph32M4,
            this.ToolStripMenuItemChangeMarkerGraph32UM});
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemGraphSettings,
            this.ToolStripMenuItemProjectSettings,
            this.toolStripMenuItemCalcValuesettings,
            this.ToolStripMenuItemGraphicsSettings,
            this.ToolStripMenuItemOutputStyleSettings});
            // 
            // ToolStripMenuItemGraphicsSettings
            // 
            this.ToolStripMenuItemGraphicsSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemGraphicsSettingsLarge,
            this.ToolStripMenuItemGraphicsSettingsSmall});
            // 
            // ToolStripMenuItemHelpTitle
            // 
            this.ToolStripMenuItemHelpTitle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemHelp,
            this.ToolStripMenuItemUseful,
            this.ToolStripMenuItemVersonInfo});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemFile,
            this.ToolStripMenuItemDisplay,
            this.ToolStripMenuItemEdit,
            this.settingsToolStripMenuItem,
            this.ToolStripMenuItemHelpTitle});
            resources.ApplyResources(this.menuStripMain, "menuStripMain");
            this.menuStripMain.Name = "menuStripMain";
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.panelOverView);
            this.panelTop.Controls.Add(this.panelMainLeft);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // panelOverView
            // 
            resources.ApplyResources(this.panelOverView, "panelOverView");
            this.panelOverView.Name = "panelOverView";
            // 
            // panelMainLeft
            // 
            this.panelMainLeft.Controls.Add(this.labelOverview);
            this.panelMainLeft.Controls.Add(this.comboBoxOverview);
            this.panelMainLeft.Controls.Add(this.dateTimePickerStart);
            this.panelMainLeft.Controls.Add(this.label2);
            this.panelMainLeft.Controls.Add(this.dateTimePickerEnd);
            this.panelMainLeft.Controls.Add(this.buttonShowOverview);
            this.panelMainLeft.Controls.Add(this.buttonAllRange);
            this.panelMainLeft.Controls.Add(this.listView1);
            resources.ApplyResources(this.panelMainLeft, "panelMainLeft");
            this.panelMainLeft.Name = "panelMainLeft";
            // 
            // labelOverview
            // 
            resources.ApplyResources(this.labelOverview, "labelOverview");
            this.labelOverview.Name = "labelOverview";
            // 
            // comboBoxOverview
            // 
            this.comboBoxOverview.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxOverview, "comboBoxOverview");
            this.comboBoxOverview.Name = "comboBoxOverview";
            this.comboBoxOverview.SelectedIndexChanged += new System.EventHandler(this.comboBoxOverview_SelectedIndexChanged);
            // 
            // dateTimePickerStart
            // 
            this.dateTimePickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            resources.ApplyResources(this.dateTimePickerStart, "dateTimePickerStart");
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            resources.ApplyResources(this.dateTimePickerEnd, "dateTimePickerEnd");
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            // 
            // buttonShowOverview
            // 
            resources.ApplyResources(this.buttonShowOverview, "buttonShowOverview");
            this.buttonShowOverview.Name = "buttonShowOverview";
            this.buttonShowOverview.UseVisualStyleBackColor = true;
            this.buttonShowOverview.Click += new System.EventHandler(this.buttonShowOverview_Click);
            // 
            // buttonAllRange
            // 
            resources.ApplyResources(this.buttonAllRange, "buttonAllRange");
            this.buttonAllRange.Name = "buttonAllRange";
            this.buttonAllRange.UseVisualStyleBackColor = true;
            this.buttonAllRange.Click += new System.EventHandler(this.buttonAllRange_Click);
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Name = "listView1";
            // 
            // panelGraph
            // 
            this.panelGraph.Controls.Add(this.labelNoStoreData);
            resources.ApplyResources(this.panelGraph, "panelGraph");
            this.panelGraph.Name = "panelGraph";
            // 
            // labelNoStoreData
            // 
            resources.ApplyResources(this.labelNoStoreData, "labelNoStoreData");
            this.labelNoStoreData.Name = "labelNoStoreData";
            // 
            // openFileDialogStore
            // 
            resources.ApplyResources(this.openFileDialogStore, "openFileDialogStore");
            // 
            // FormMain
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelGraph);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.menuStripMain);
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "FormMain";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormMain_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormMain_DragEnter);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseWheel);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelMainLeft.ResumeLayout(false);
            this.panelMainLeft.PerformLayout();
            this.panelGraph.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
