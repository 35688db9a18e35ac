/*
 * Shows a daily report for one measurement project item. The host passes in the project and the
 * item, then calls UpdateStoreFileData to fill in the data range, device info, memos and channel
 * checkboxes. The user then picks a day range and presses Display, which runs CheckTimeRange and
 * then UpdateData. UpdateData tallies a fresh DailyStatisticsData and builds one tab, holding a
 * UserControlDispData, for each tallied day. _UserControlDispDataList is keyed 0..n-1 in step with
 * StatisticsData and the tab pages, and every filter, print, text and Excel path walks it by that
 * index. SetAS60ConversionProject and SetAS60ConversionProjectItem must be called before
 * UpdateStoreFileData.
 */
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.Analysis;

namespace Drameza.ELVERIX.AS60.Report
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using Drameza.ELVERIX.AS60.DataProcess;

    /// <summary>
    /// 日報表示UserContrl
    /// </summary>
    /// <remarks>
    /// </remarks>
    public class UserControlDailyReport : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// DispData管理用
        /// </summary>
        private Dictionary<int, UserControlDispData> _UserControlDispDataList;

        /// <summary>
        /// 授受用測定プロジェクトパス
        /// </summary>
        private AS60ConversionProjectItem _AS60ConversionProjectItem;
        /// <summary>
        /// 授受用測定プロジェクト
        /// </summary>
        private AS60ConversionProject _AS60ConversionProject;
        /// <summary>
        /// 日報データ
        /// </summary>
        private DailyStatisticsData _DailyStatisticsData;
        /// <summary>
        /// PrintData
        /// </summary>
        private PrintData _PrintData;
        /// <summary>
        /// PrintDataVibration
        /// </summary>
        private PrintDataVM _PrintDataVM;
        /// <summary>
        /// PrintDataVbriation55
        /// </summary>
        private PrintDataVM55 _PrintDataVM55;
        /// <summary>
        /// PrintDataVibration57
        /// </summary>
        private PrintDataVM57 _PrintDataVM57;
        /// <summary>
        /// テキスト出力データ
        /// </summary>
        private TextOutput _TextOutput;
        /// <summary>
        /// Excel出力データ
        /// </summary>
        private ExcelOutput _ExcelOutput;

        #region 進捗表示用
        /// <summary>
        /// 進捗表示用Dlg
        /// </summary>
        private FormWait _ProgressDialogForm;
        /// <summary>
        /// 親フォーム
        /// </summary>
        private System.Windows.Forms.Form _ParentForm;

        /// <summary>
        /// dateTimePickerDispRangeStart開始時間表示用
        /// </summary>
        private DateTime _DataStartDateTime;
        /// <summary>
        /// dateTimePickerDispRangeEnd開始時間表示用
        /// </summary>
        private DateTime _DataEndDateTime;
        /// <summary>
        /// dateTimePickerDispRange時間レンジ表示用
        /// </summary>
        private TimeSpan _DataTimeRange;
        /// <summary>
        /// Chart表示開始時間表示用
        /// </summary>
        private DateTime _DispStartDateTime;
        /// <summary>
        /// Chart表示終了時間表示用
        /// </summary>
        private DateTime _DispEndDateTime;
        /// <summary>
        /// Chart表示時間レンジ表示用
        /// </summary>
        private TimeSpan _DispTimeRange;

        /// <summary>
        /// 中断ボタン押下フラグ
        /// </summary>
        private bool _Canceld;
        #endregion

        #region テキスト出力用ファイル名一時格納バッファ
        /// <summary>
        /// 確認しなければならないテキストファイル名の文字列リスト
        /// </summary>
        private List<string> _CheckFileNameList = new List<string>();

        /// <summary>
        /// 最後の保存先・ファイル名のバッファ
        /// </summary>
        private string _SavePrefix;

        #endregion

        #region 各種イベントハンドラー
        /// <summary>
        /// 親画面処理呼び出し用デリゲート
        /// </summary>
        private GraphRunDaily _OnCommandRun;
        /// <summary>
        /// メモ更新要求処理
        /// </summary>
        private UpdateMemoDaily _OnUpdateMemoDaily;
        #endregion

        #region コントロール
        /// <summary>
        /// Designer container; Dispose releases it, and with it the three context menus that
        /// InitializeComponent creates against it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripText;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTextCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTextAverage;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripExcel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExcelCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExcelAverage;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPrint;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPrintCalc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPrintAverage;
        /// <summary>
        /// The print handlers swap printDialog's Document on each run to the PrintDocument of the
        /// print helper that matches the machine type, before the dialog is shown.
        /// </summary>
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.Panel panelFill;
        private System.Windows.Forms.TabControl tabControlDate;
        private System.Windows.Forms.TabPage tabPageDate1;
        private System.Windows.Forms.Panel panelRight;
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
        private System.Windows.Forms.Button buttonYAxisConfig;
        /// <summary>
        /// The code shown sets only its SelectedPath and Description; the text and Excel exports
        /// pick their files through saveFileDialog.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogTextOutput;
        private System.Windows.Forms.Label labelDispRange;
        private System.Windows.Forms.DateTimePicker dateTimePickerDispRangeStart;
        private System.Windows.Forms.Label labelDispRangeFrom;
        private System.Windows.Forms.DateTimePicker dateTimePickerDispRangeEnd;
        private System.Windows.Forms.Button buttonDisplay;
        private System.Windows.Forms.Button buttonRangePrevious;
        private System.Windows.Forms.Button buttonDayPrevious;
        private System.Windows.Forms.Button buttonHourPrevious;
        private System.Windows.Forms.Button buttonHourNext;
        private System.Windows.Forms.Button buttonDayNext;
        private System.Windows.Forms.Button buttonRangeNext;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Button buttonTextOutput;
        private System.Windows.Forms.Button buttonExcelOutput;
        private System.Windows.Forms.Button buttonCollapse;
        private System.Windows.Forms.Button buttonExpand;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelDataRange;
        private System.Windows.Forms.Label labelOver;
        private System.Windows.Forms.TextBox textBoxDataRangeEnd;
        private System.Windows.Forms.Label labelDataRangeFrom;
        private System.Windows.Forms.TextBox textBoxDataRangeStart;
        private System.Windows.Forms.Label labelDataRange;
        /// <summary>
        /// Designer-time tab content. The first TabPages.Clear in UpdateStoreFileData removes
        /// tabPageDate1, and this control with it, from the tab control; runtime tabs use the
        /// controls held in _UserControlDispDataList instead.
        /// </summary>
        private UserControlDispData userControlDispData;
        private System.Windows.Forms.Button buttonOutput;
        /// <summary>
        /// Init adds the items in the order Print, Text, Excel, and SelectOutput and Init convert
        /// between SelectedIndex and PrintMode by casting, so that order and the enum values must
        /// stay aligned.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxOutputMode;
        private System.Windows.Forms.ComboBox comboBoxPeriodMode;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Button buttonNext;
        /// <summary>
        /// All four text and Excel export paths share this dialog; its FileOk handler builds the
        /// per-tab text file names only while the text filter is set.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.GroupBox groupBoxChannel;
        /// <summary>
        /// In InitializeComponent, X, Y and Z share checkBoxSelectX_CheckedChanged, Main and Sub1-3
        /// share checkBoxSelectMain_CheckedChanged, and Lv and Lva share
        /// checkBoxSelectLv_CheckedChanged.
        /// </summary>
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
        #endregion

        #region 初期処理
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parentForm">親フォーム</param>
        public UserControlDailyReport(System.Windows.Forms.Form parentForm)
        {
            // Init reads and writes designer controls (pickers, dialogs, combo boxes), so
            // InitializeComponent has to create them first.
            InitializeComponent();
            // Kept so that UpdateData can activate and refresh the parent form after it closes its
            // wait dialog.
            _ParentForm = parentForm;
            Init();
        }
        #endregion

        #region Init メンバー初期化処理
        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Init()
        {
            //日報関連
            _DailyStatisticsData = new DailyStatisticsData();
            // Both the tally and the dictionary start empty, so the checkbox handlers return
            // early, and loops bounded by StatisticsData.Count do nothing, until UpdateData has
            // tallied at least one day.
            _UserControlDispDataList = new Dictionary<int, UserControlDispData>();

            // 日付表示フォーマット
            buttonExpand.Enabled = false;
            // Both pickers show the configured date notation as a custom format;
            // InitializeComponent sets DateTimePickerFormat.Custom so the format takes effect.
            dateTimePickerDispRangeStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation;
            dateTimePickerDispRangeEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation;
            // 前回選択フォルダを初期状態に
            folderBrowserDialogTextOutput.SelectedPath = AS60Config.Instance().ReportConfig.OutputFile;
            folderBrowserDialogTextOutput.Description = Properties.Resources.OutputFolderDescription;
            // 出力選択用コンボボックス初期化
            comboBoxOutputMode.Enabled = false;
            // Items are added in PrintMode order (Print, Text, Excel), because the next lines and
            // SelectOutput treat SelectedIndex and PrintMode as the same number.
            comboBoxOutputMode.Items.Clear();
            comboBoxOutputMode.Items.Add(Properties.Resources.PrintOut);
            comboBoxOutputMode.Items.Add(Properties.Resources.TextOut);
            comboBoxOutputMode.Items.Add(Properties.Resources.ExcelOut);
            // Restores the last used output mode from configuration by casting it to an index; a
            // stored value outside 0..2 would make the ComboBox throw ArgumentOutOfRangeException.
            comboBoxOutputMode.SelectedIndex = (int)AS60Config.Instance().ReportConfig.SelectPrintMode;
            // The period list is filled, fixed at its first entry and left disabled; nothing shown
            // here enables it.
            comboBoxPeriodMode.Items.Clear();
            comboBoxPeriodMode.Items.Add(Properties.Resources.Period);
            comboBoxPeriodMode.Items.Add(Properties.Resources.Day);
            comboBoxPeriodMode.Items.Add(Properties.Resources.Hour);
            comboBoxPeriodMode.Enabled = false;
            comboBoxPeriodMode.SelectedIndex = 0;
            // One print helper per family: PrintData for non-vibration machines, PrintDataVM for
            // VM53A and VM53PA1, PrintDataVM55 for VM55 and VX55RT, and PrintDataVM57 for VM57 and
            // VX57RT. These match the branches in both print handlers.
            _PrintData = new PrintData();
            _PrintDataVM = new PrintDataVM();
            _PrintDataVM55 = new PrintDataVM55();
            _PrintDataVM57 = new PrintDataVM57();
            // The text and Excel helpers are reused across exports, and each export calls
            // SetDailyData on them again before it writes.
            _TextOutput = new TextOutput();
            _ExcelOutput = new ExcelOutput();
            // A placeholder document; each print handler replaces it with the chosen helper's
            // PrintDocument before calling ShowDialog.
            printDialog.Document = new PrintDocument();
        }
        #endregion

        #region To/From Cntrol Method Sets
        #region public void UpdateStoreFileData() メインフォームより渡された情報を画面表示に反映
        /// <summary>
        /// メインフォームより渡された情報を画面表示に反映
        /// </summary>
        public void UpdateStoreFileData()
        {
            // 計算値の時間範囲
            textBoxDataRangeStart.Text = StringAdapter.DateTimeToString(_AS60ConversionProjectItem.Data.InformationData.StartDate, false);
            // The text box above shows the full start timestamp, while the cached data range keeps
            // only whole days, so the move buttons and CheckDispDataRange work in midnight-aligned
            // steps.
            _DataStartDateTime = _AS60ConversionProjectItem.Data.InformationData.StartDate.Date;

            // もし秒が0以外だったら
            if (_AS60ConversionProjectItem.Data.InformationData.EndDate.Second != 0)
            {
                // 指定データの1分後から日報表示ということで。
                textBoxDataRangeEnd.Text = StringAdapter.DateTimeToString(_AS60ConversionProjectItem.Data.InformationData.EndDate.AddMinutes(1), false);
                // Worked example: an EndDate of 23:59:30 on day D becomes D+1 00:00:30, whose Date
                // is D+1, so a record ending partway through the last minute pushes the data end
                // one day forward. An end at 10:15:30 on D still gives D.
                _DataEndDateTime = _AS60ConversionProjectItem.Data.InformationData.EndDate.AddMinutes(1);
                _DataEndDateTime = _DataEndDateTime.Date;
            }
            else
            {
                // A whole-minute end time keeps its own day: 23:59:00 on day D gives D.
                textBoxDataRangeEnd.Text = StringAdapter.DateTimeToString(_AS60ConversionProjectItem.Data.InformationData.EndDate, false);
                _DataEndDateTime = _AS60ConversionProjectItem.Data.InformationData.EndDate.Date;
            }
            // 表示時間範囲のみが変更された場合
            _DataTimeRange = _DataEndDateTime - _DataStartDateTime;
            // DateTimePicker.Value throws ArgumentOutOfRangeException outside MinDate..MaxDate, so
            // the saved report dates are applied only when both lie inside the pickers' limits;
            // otherwise both pickers fall back to the current time. _DataTimeRange above is in
            // whole days, so a start of D and an end of D+3 give 3 days.
            if (_AS60ConversionProjectItem.Report.DailyStartDate < dateTimePickerDispRangeStart.MinDate ||
                    _AS60ConversionProjectItem.Report.DailyStartDate > dateTimePickerDispRangeStart.MaxDate ||
                    _AS60ConversionProjectItem.Report.DailyEndDate < dateTimePickerDispRangeEnd.MinDate ||
                    _AS60ConversionProjectItem.Report.DailyEndDate > dateTimePickerDispRangeEnd.MaxDate)
            {
                dateTimePickerDispRangeStart.Value = System.DateTime.Now;
                dateTimePickerDispRangeEnd.Value = System.DateTime.Now;
            }
            else
            {
                dateTimePickerDispRangeStart.Value = _AS60ConversionProjectItem.Report.DailyStartDate;
                dateTimePickerDispRangeEnd.Value = _AS60ConversionProjectItem.Report.DailyEndDate;
            }
            //Dateの表示修正
            _DispStartDateTime = dateTimePickerDispRangeStart.Value;
            // These cached display bounds are what UpdateData passes to
            // DailyStatisticsData.Execute; the move buttons and CheckTimeRange keep them in step
            // with the pickers.
            _DispEndDateTime = dateTimePickerDispRangeEnd.Value;
            _DispTimeRange = (dateTimePickerDispRangeEnd.Value - dateTimePickerDispRangeStart.Value);

            // 機器情報
            textBoxMeasure.Text = StringAdapter.MachineTypeToStr(this._AS60ConversionProjectItem.Data.InformationData.MachineName);
            textBoxSerialID.Text = this._AS60ConversionProjectItem.Data.InformationData.SerialNumber;
            // For machine types where Common.HasIndex4 is true, the ID is parsed and zero-padded
            // to four digits, so "42" becomes "0042". A MachineID that is not an integer makes
            // int.Parse throw FormatException here.
            if (Common.HasIndex4(this._AS60ConversionProjectItem.Data.InformationData.MachineName))
            {
                textBoxInstrumentID.Text = string.Format("{0:0000}", int.Parse(this._AS60ConversionProjectItem.Data.InformationData.MachineID)); // index=4bit
            }
            else
            {
                textBoxInstrumentID.Text = this._AS60ConversionProjectItem.Data.InformationData.MachineID;
            }

            // メモ
            labelMemo1.Text = CommonDef.GetMemoName(0, false);
            // The captions come from CommonDef.GetMemoName by index 0..2 and the text comes from
            // the item; UpdateMemoName refreshes only the captions.
            textBoxMemo1.Text = this._AS60ConversionProjectItem.Data.InformationData.Memo1;
            labelMemo2.Text = CommonDef.GetMemoName(1, false);
            textBoxMemo2.Text = this._AS60ConversionProjectItem.Data.InformationData.Memo2;
            labelMemo3.Text = CommonDef.GetMemoName(2, false);
            textBoxMemo3.Text = this._AS60ConversionProjectItem.Data.InformationData.Memo3;

            //Refreshしないと反映されないで～編集中にReDrawはNG
            labelMemo1.Text = "";
            labelMemo1.Text = CommonDef.GetMemoName(0, false);

            //画面切り替えを想定
            this.tabControlDate.TabPages.Clear();
            // The day controls from the previous view are disposed before the dictionary is
            // cleared, because clearing TabPages only detaches them.
            foreach (KeyValuePair<int, UserControlDispData> de in this._UserControlDispDataList)
            {
                de.Value.Dispose();
            }
            _UserControlDispDataList.Clear();

            // DispData生成
            UserControlDispData userControlDispData = new UserControlDispData(); // DispData生成
            // A single placeholder tab, keyed 0 and titled with the data start date, is shown
            // until UpdateData tallies the real days.
            this._UserControlDispDataList.Add(0, userControlDispData);
            this.tabControlDate.TabPages.Add(new TabPage(StringAdapter.DateToString(this._AS60ConversionProjectItem.Data.InformationData.StartDate)));
            this.tabControlDate.TabPages[0].Text = StringAdapter.DateToString(this._AS60ConversionProjectItem.Data.InformationData.StartDate);
            this.tabControlDate.TabPages[0].Controls.Add(this._UserControlDispDataList[0]);
            this._UserControlDispDataList[0].Dock = DockStyle.Fill;

            // イベント登録
            this._UserControlDispDataList[0].OnContextGraphConfigBasic = new ContextGraphConfigBasic(DoContextGraphConfigBasic);
            this._UserControlDispDataList[0].OnTabSelectedIndexChanged = new TabSelectedIndexChanged(DoTabSelectedIndexChanged);
            // The project, the item and the report type are handed to the child before its
            // UpdateStoreFileData runs, which uses them.
            this._UserControlDispDataList[0].SetAS60ConversionProject(_AS60ConversionProject);
            this._UserControlDispDataList[0].SetAS60ConversionProjectItem(_AS60ConversionProjectItem);
            this._UserControlDispDataList[0].SetReportType(ReportType.Daily);
            this._UserControlDispDataList[0].UpdateStoreFileData(ReportType.Daily);

            // Runs while the channel checkboxes still hold their previous state, and reads the
            // item's saved daily window rather than the pickers; the branches below then adjust
            // the checkboxes.
            OverLabelAll();

            // Vibration machines show X/Y/Z. The Lv/Lva group stays visible only for VM55, VM57,
            // VX55RT and VX57RT, and is hidden in the else branch below.
            if (this._AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
            {
                this.groupBoxChannel.Visible = true;
                this.groupBoxLvLva.Visible = true;
                checkBoxSelectLv.Enabled = true;
                checkBoxSelectLva.Enabled = true;
                // These four types test axes with IsVM55ChannelValid, while other vibration
                // machines use IsChannelValid. Each valid axis is checked, and each invalid one is
                // disabled, so every valid axis starts out selected.
                if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    if (this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.X))
                    {
                        this.checkBoxSelectX.Checked = true;
                    }
                    else
                    {
                        this.checkBoxSelectX.Enabled = false;
                    }
                    if (this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                    {
                        this.checkBoxSelectY.Checked = true;
                    }
                    else
                    {
                        this.checkBoxSelectY.Enabled = false;
                    }
                    if (this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                    {
                        this.checkBoxSelectZ.Checked = true;
                    }
                    else
                    {
                        this.checkBoxSelectZ.Enabled = false;
                    }
                }
                else
                {
                    if (this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.X))
                    {
                        this.checkBoxSelectX.Checked = true;
                    }
                    else
                    {
                        this.checkBoxSelectX.Enabled = false;
                    }
                    if (this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Y))
                    {
                        this.checkBoxSelectY.Checked = true;
                    }
                    else
                    {
                        this.checkBoxSelectY.Enabled = false;
                    }
                    if (this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Z))
                    {
                        this.checkBoxSelectZ.Checked = true;
                    }
                    else
                    {
                        this.checkBoxSelectZ.Enabled = false;
                    }
                    // Other vibration machines hide Lv/Lva; GetSelectLvLva returns Non for them
                    // whatever the boxes show.
                    this.groupBoxLvLva.Visible = false;
                }
                // The sound channel boxes live in groupBoxChannel next to X/Y/Z, so they are
                // hidden for vibration machines.
                this.checkBoxSelectMain.Visible = false;
                this.checkBoxSelectSub1.Visible = false;
                this.checkBoxSelectSub2.Visible = false;
                this.checkBoxSelectSub3.Visible = false;
            }
            else if (Common.IsNL43Series(this._AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(this._AS60ConversionProjectItem.Data.InformationData.MachineName))
            {
                // Sound machines (the NL43 series or NX43RT/63RT) reuse groupBoxChannel for Main
                // and Sub1-3 with fixed captions.
                this.checkBoxSelectMain.Text = "ch: Main";
                this.checkBoxSelectSub1.Text = "ch: Sub1";
                this.checkBoxSelectSub2.Text = "ch: Sub2";
                this.checkBoxSelectSub3.Text = "ch: Sub3";

                this.checkBoxSelectX.Visible = false;
                this.checkBoxSelectY.Visible = false;
                this.checkBoxSelectZ.Visible = false;
                this.checkBoxSelectMain.Visible = true;
                // Each sound checkbox moves to the X checkbox's column and keeps its own row, so
                // it takes the space of the hidden X/Y/Z boxes.
                this.checkBoxSelectMain.Location = new Point(this.checkBoxSelectX.Location.X, this.checkBoxSelectMain.Location.Y);
                this.checkBoxSelectSub1.Visible = true;
                this.checkBoxSelectSub1.Location = new Point(this.checkBoxSelectX.Location.X, this.checkBoxSelectSub1.Location.Y);
                this.checkBoxSelectSub2.Visible = true;
                this.checkBoxSelectSub2.Location = new Point(this.checkBoxSelectX.Location.X, this.checkBoxSelectSub2.Location.Y);
                this.checkBoxSelectSub3.Visible = true;
                this.checkBoxSelectSub3.Location = new Point(this.checkBoxSelectX.Location.X, this.checkBoxSelectSub3.Location.Y);
                this.groupBoxLvLva.Visible = false;
                // Unchecks and disables any sound channel the data lacks, so the flags and counts
                // used later include only valid channels.
                DisabledCheckBox();
            }
            else
            {
                // Any other machine type shows no channel selection at all.
                this.groupBoxChannel.Visible = false;
                this.groupBoxLvLva.Visible = false;
            }
        }
        #endregion

        #region private void OverLabelAll() オーバーラベルを反映
        /// <summary>
        /// オーバーラベルを反映
        /// </summary>
        private void OverLabelAll()
        {
            // Shows labelOver when InformationData.SelectOverData reports a hit inside the item's
            // saved daily window. Vibration and sound machines pass their selected channel flags;
            // other machines query without channels.
            DateTime to = this._AS60ConversionProjectItem.Report.DailyEndDate;
            // When start and end fall on the same day, the end is stretched to that day's last
            // millisecond, so D 00:00 becomes D 23:59:59.999 and a one-day window covers the whole
            // day.
            if (this._AS60ConversionProjectItem.Report.DailyStartDate.Date == this._AS60ConversionProjectItem.Report.DailyEndDate.Date)
            {
                to = to.AddDays(1);
                to = to.AddMilliseconds(-1);
            }

            if (this._AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
            {
                // The vibration query receives the checked and valid axes, or VibrationChannel.Non
                // when none are selected.
                VibrationChannel channel = this.GetSelectVibrationChannel();
                this.labelOver.Visible = this._AS60ConversionProjectItem.Data.InformationData.SelectOverData(this._AS60ConversionProjectItem.Report.DailyStartDate, to, channel);
            }
            else if (Common.IsNL43Series(this._AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(this._AS60ConversionProjectItem.Data.InformationData.MachineName))
            {
                SoundChannel channel = this.GetSelectSoundChannel();
                this.labelOver.Visible = this._AS60ConversionProjectItem.Data.InformationData.SelectOverData(this._AS60ConversionProjectItem.Report.DailyStartDate, to, channel);
            }
            else
            {
                this.labelOver.Visible = this._AS60ConversionProjectItem.Data.InformationData.SelectOverData(this._AS60ConversionProjectItem.Report.DailyStartDate, to);
            }
        }
        #endregion
        #endregion
        #endregion


        #region 画面ボタン、イベントハンドラ処理
        #region privata void UpdateGraphYValue() 指定Y表示を更新
        /// <summary>
        /// 指定Y表示を更新
        /// </summary>
        private void UpdateGraphYValue()
        {
            // Loops over the tally's day count and expects a dictionary key for each index; this
            // holds after UpdateData, which creates one control per StatisticsData entry.
            for (int i = 0; i <= this._DailyStatisticsData.StatisticsData.Count - 1; i++)
            {
                this._UserControlDispDataList[i].UpdateGraphYValue(ReportType.Daily);
            }
        }
        #endregion

        #region private void UpdateData() 入力に応じた情報の更新
        /// <summary>
        /// 入力に応じた情報の更新
        /// </summary>
        private void UpdateData()
        {
            // Display and every output control are switched off up front. On success the outputs
            // come back, while a tally error re-enables only Display.
            this.buttonDisplay.Enabled = false;
            // A new tally object per run, so no results or TallyEvent subscriptions carry over
            // from the last run; its handler drives the cancellable progress dialog.
            this._DailyStatisticsData = new DailyStatisticsData();
            this._DailyStatisticsData.TallyEvent += new TallyStatisticsData.TallyEventHandler(this.DoPeriodTallyEventHandler);
            // The item's InformationData and ReportDisplay are copied into the tally with Assign
            // before Execute reads them.
            this._DailyStatisticsData.InformationData.Assign(this._AS60ConversionProjectItem.Data.InformationData);
            this._DailyStatisticsData.ReportDisplay.Assign(this._AS60ConversionProjectItem.Report.ReportDisplay);
            this.buttonPrint.Enabled = false;
            this.buttonExcelOutput.Enabled = false;
            this.buttonTextOutput.Enabled = false;
            // 出力チャンネル0だった場合にOutputを押せないように
            this.buttonOutput.Enabled = false;
            this.comboBoxOutputMode.Enabled = false;

            //処理中フラグを立てる
            if (this._OnCommandRun != null)
            {
                // Tells the parent a job is running. The outer finally always sends false,
                // including after the early return on a tally error.
                this._OnCommandRun(true);
            }
            try
            {
                // 画面クリア（処理終了時に更新します）
                try
                {
                    // Tallies the cached display window from the store file. The path is
                    // CurrentFolderName and CurrentStoreDataFileName joined by plain string
                    // concatenation, with no separator added between them.
                    this._DailyStatisticsData.Execute(this._DispStartDateTime, this._DispEndDateTime, this._AS60ConversionProject.CurrentFolderName + this._AS60ConversionProjectItem.CurrentStoreDataFileName);
                }
                catch (TallyDataException exception)
                {
                    // Maps the TallyError to a message: CalcError and Cancel have their own texts,
                    // and any other value falls through to the sampling-interval message.
                    if (exception.TallyException == TallyError.CalcError)
                    {
                        MessageBox.Show(Properties.Resources.LpCalcError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else if (exception.TallyException == TallyError.Cancel)
                    {
                        MessageBox.Show(CommonResource.StoreCancel, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.SamplingIntervalError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    // Only Display is re-enabled so the user can retry. The tabs from the previous
                    // run stay as they were, because they are cleared only after a successful
                    // tally.
                    this.buttonDisplay.Enabled = true;
                    return;
                }
                // 画面表示切替
                this.tabControlDate.TabPages.Clear();
                // Tabs and controls from the previous run are disposed and dropped before the new
                // set is built. Collect, WaitForPendingFinalizers and a second Collect then also
                // reclaim objects that became unreachable only after their finalizers ran.
                foreach (KeyValuePair<int, UserControlDispData> de in this._UserControlDispDataList)
                {
                    de.Value.Dispose();
                }
                _UserControlDispDataList.Clear();
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();
                // A tally with no days still leaves one placeholder tab keyed 0, built as in
                // UpdateStoreFileData, and the output buttons stay disabled.
                if (this._DailyStatisticsData.StatisticsData.Count < 1)
                {
                    UserControlDispData userControlDispData = new UserControlDispData(); // DispData生成
                    this._UserControlDispDataList.Add(0, userControlDispData);
                    this.tabControlDate.TabPages.Add(new TabPage(StringAdapter.DateToString(_AS60ConversionProjectItem.Data.InformationData.StartDate)));
                    this.tabControlDate.TabPages[0].Text = StringAdapter.DateToString(_AS60ConversionProjectItem.Data.InformationData.StartDate);
                    this.tabControlDate.TabPages[0].Controls.Add(this._UserControlDispDataList[0]);
                    this._UserControlDispDataList[0].Dock = DockStyle.Fill;

                    // イベント登録
                    this._UserControlDispDataList[0].OnContextGraphConfigBasic = new ContextGraphConfigBasic(DoContextGraphConfigBasic);
                    this._UserControlDispDataList[0].OnTabSelectedIndexChanged = new TabSelectedIndexChanged(DoTabSelectedIndexChanged);
                    this._UserControlDispDataList[0].SetAS60ConversionProject(_AS60ConversionProject);
                    this._UserControlDispDataList[0].SetAS60ConversionProjectItem(_AS60ConversionProjectItem);
                    this._UserControlDispDataList[0].SetReportType(ReportType.Daily);
                    this._UserControlDispDataList[0].UpdateStoreFileData(ReportType.Daily);
                }
                else
                {
                    // A non-cancellable wait dialog (false) covers the tab building, separate from
                    // the tally's progress dialog.
                    FormWait formWait = new FormWait(false);
                    formWait.Title = Properties.Resources.ProgressTitle;
                    formWait.Message = Properties.Resources.ProgressMsgWriteData;
                    formWait.Show(this);

                    // Gridの表示をする条件を算出
                    bool gridEnable = Common.CultureInfoNotJP();
                    if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
                    {
                        gridEnable = false;
                    }

                    try
                    {
                        // Builds one tab per tallied day at index i. TabPages[i] and key i line up
                        // because both collections started empty and grow together.
                        for (int i = 0; i <= this._DailyStatisticsData.StatisticsData.Count - 1; i++)
                        {

                            this._UserControlDispDataList.Add(i, new UserControlDispData()); // DispData生成
                            this.tabControlDate.TabPages.Add(new TabPage(StringAdapter.DateToString(this._DailyStatisticsData.StatisticsData[i].DailyDate.Date)));
                            // All axis, Lv/Lva and sound flags are set for the first draw; the
                            // finally block below narrows them to the current checkbox selection.
                            this._UserControlDispDataList[i].Channel = VibrationChannel.X | VibrationChannel.Y | VibrationChannel.Z;
                            this._UserControlDispDataList[i].LvLva = VM55LvLva.Lv | VM55LvLva.Lva;
                            this._UserControlDispDataList[i].Sound = SoundChannel.Main | SoundChannel.Sub1 | SoundChannel.Sub2 | SoundChannel.Sub3;
                            this._UserControlDispDataList[i].Dock = DockStyle.Fill;
                            this.tabControlDate.TabPages[i].Controls.Add(this._UserControlDispDataList[i]);
                            this.tabControlDate.TabPages[i].Text = StringAdapter.DateToString(_DailyStatisticsData.StatisticsData[i].DailyDate.Date);

                            // イベント登録
                            this._UserControlDispDataList[i].OnContextGraphConfigBasic = new ContextGraphConfigBasic(DoContextGraphConfigBasic);
                            this._UserControlDispDataList[i].OnTabSelectedIndexChanged = new TabSelectedIndexChanged(DoTabSelectedIndexChanged);
                            this._UserControlDispDataList[i].SetAS60ConversionProject(_AS60ConversionProject);
                            this._UserControlDispDataList[i].SetAS60ConversionProjectItem(_AS60ConversionProjectItem);
                            this._UserControlDispDataList[i].SetReportType(ReportType.Daily);
                            // Binds the child to day i of the shared tally object.
                            this._UserControlDispDataList[i].SetDailyStatisticsData(_DailyStatisticsData, i);
                            // Selecting the tab before UpdateGraph means each chart is drawn while
                            // its own tab is the visible one.
                            this.tabControlDate.SelectedIndex = i; //AFTER表示
                            this._UserControlDispDataList[i].UpdateGraph(ReportType.Daily); // AFTER表示
                            this._UserControlDispDataList[i].UpdateGrid(gridEnable); // 表示切替       
                        }
                        // 先頭はBEFORE表示
                        this.tabControlDate.SelectedIndex = 0;

                        //表示ボタン押下不可
                        this.buttonDisplay.Enabled = false;
                        // On success the print, text and Excel buttons are enabled. For vibration
                        // machines the combined output button follows updateOutputButton, so two
                        // axes with no Lv/Lva type checked leave it disabled.
                        this.buttonPrint.Enabled = true;
                        this.buttonExcelOutput.Enabled = true;
                        this.buttonTextOutput.Enabled = true;
                        if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
                        {
                            this.updateOutputButton();
                        }
                        else
                        {
                            this.buttonOutput.Enabled = true;
                            this.comboBoxOutputMode.Enabled = true;
                        }
                    }
                    finally
                    {
                        // Runs even if the loop above throws. It applies the checkbox selection to
                        // every day and copies the item's ReportDisplay into each child before
                        // redrawing.
                        if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
                        {
                            if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                                || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT)
                            {
                                // VM55/VX55RT and VM57/VX57RT receive both axis and Lv/Lva flags
                                // through their own update methods; other vibration machines
                                // receive axis flags only.
                                for (int i = 0; i <= this._DailyStatisticsData.StatisticsData.Count - 1; i++)
                                {
                                    this._UserControlDispDataList[i].Channel = this.GetSelectVibrationChannel();
                                    this._UserControlDispDataList[i].LvLva = this.GetSelectLvLva();
                                    this._UserControlDispDataList[i].ReportDisplay.Assign(this._AS60ConversionProjectItem.Report.ReportDisplay);
                                    this._UserControlDispDataList[i].UpdateVM55Channel(ReportType.Daily, gridEnable);
                                }
                            }
                            else if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                                || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                            {
                                for (int i = 0; i <= this._DailyStatisticsData.StatisticsData.Count - 1; i++)
                                {
                                    this._UserControlDispDataList[i].Channel = this.GetSelectVibrationChannel();
                                    this._UserControlDispDataList[i].LvLva = this.GetSelectLvLva();
                                    this._UserControlDispDataList[i].ReportDisplay.Assign(this._AS60ConversionProjectItem.Report.ReportDisplay);
                                    this._UserControlDispDataList[i].UpdateVM57Channel(ReportType.Daily, gridEnable);
                                }
                            }
                            else
                            {
                                for (int i = 0; i <= this._DailyStatisticsData.StatisticsData.Count - 1; i++)
                                {
                                    this._UserControlDispDataList[i].Channel = this.GetSelectVibrationChannel();
                                    this._UserControlDispDataList[i].ReportDisplay.Assign(this._AS60ConversionProjectItem.Report.ReportDisplay);
                                    this._UserControlDispDataList[i].UpdateVibrationChannel(ReportType.Daily, gridEnable);
                                }
                            }
                        }
                        else if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
                        {
                            // 画面表示用インスタンス生成処理を呼出し
                            for (int i = 0; i < this._DailyStatisticsData.StatisticsData.Count; i++)
                            {
                                // Sound machines receive the selected sound channels, and the grid
                                // flag passed here is false.
                                this._UserControlDispDataList[i].ReportDisplay.Assign(this._AS60ConversionProjectItem.Report.ReportDisplay);
                                this._UserControlDispDataList[i].Sound = this.GetSelectSoundChannel();
                                this._UserControlDispDataList[i].UpdateSoundChannel(ReportType.Daily, false);
                            }
                        }

                        // The wait dialog is closed and disposed only here, after which the parent
                        // form is activated and refreshed.
                        formWait.Close(); // ProgressDialog 閉じる
                        formWait.Dispose();
                        _ParentForm.Activate();
                        _ParentForm.Refresh();
                    }
                }
            }
            finally
            {
                //処理中フラグを降ろす
                if (_OnCommandRun != null)
                {
                    this._OnCommandRun(false);
                }
            }
        }
        #endregion

        #region public void UpdateMemoName()大分類・中分類名の切替に伴うメモ欄名の更新
        /// <summary>
        /// 大分類・中分類名の切替に伴うメモ欄名の更新
        /// </summary>
        public void UpdateMemoName()
        {
            // Rereads the three memo captions from CommonDef after the category names change; the
            // memo text is left as it is.
            this.labelMemo1.Text = CommonDef.GetMemoName(0, false);
            this.labelMemo2.Text = CommonDef.GetMemoName(1, false);
            this.labelMemo3.Text = CommonDef.GetMemoName(2, false);
        }
        #endregion

        #region private bool CheckTimeRange() 時間ラインの検査を行う
        /// <summary>
        /// 時間ラインの検査を行う
        /// </summary>
        private bool CheckTimeRange()
        {
            // Normalises the pickers to whole days inside the data's day range, updates the cached
            // display window, and returns whether the display should go ahead.
            DateTime start;
            DateTime end;
            start = this.dateTimePickerDispRangeStart.Value;
            end = this.dateTimePickerDispRangeEnd.Value;

            // Swaps a reversed pair; equal values swap into themselves and stay the same.
            if (start >= end)
            {
                this.dateTimePickerDispRangeStart.Value = end;
                this.dateTimePickerDispRangeEnd.Value = start;
            }

            // Each picker is clamped by date to the data's first and last day: a date before the
            // first day becomes that day, and a date after the last day becomes the last day. The
            // end picker follows the same rule just below.
            if (this.dateTimePickerDispRangeStart.Value.Date < this._AS60ConversionProjectItem.Data.InformationData.StartDate.Date)
            {
                this.dateTimePickerDispRangeStart.Value = this._AS60ConversionProjectItem.Data.InformationData.StartDate.Date;
            }
            else
            {
                if (this.dateTimePickerDispRangeStart.Value.Date > this._AS60ConversionProjectItem.Data.InformationData.EndDate.Date)
                {
                    this.dateTimePickerDispRangeStart.Value = this._AS60ConversionProjectItem.Data.InformationData.EndDate.Date;
                }
            }
            if (this.dateTimePickerDispRangeEnd.Value.Date < this._AS60ConversionProjectItem.Data.InformationData.StartDate.Date)
            {
                this.dateTimePickerDispRangeEnd.Value = this._AS60ConversionProjectItem.Data.InformationData.StartDate.Date;
            }
            else
            {
                if (this.dateTimePickerDispRangeEnd.Value.Date > this._AS60ConversionProjectItem.Data.InformationData.EndDate.Date)
                {
                    this.dateTimePickerDispRangeEnd.Value = this._AS60ConversionProjectItem.Data.InformationData.EndDate.Date;
                }
            }

            // Both pickers are cut to midnight, and the cached bounds and span are then taken from
            // them.
            this.dateTimePickerDispRangeStart.Value = this.dateTimePickerDispRangeStart.Value.Date;
            this.dateTimePickerDispRangeEnd.Value = this.dateTimePickerDispRangeEnd.Value.Date;
            _DispStartDateTime = dateTimePickerDispRangeStart.Value;
            _DispEndDateTime = dateTimePickerDispRangeEnd.Value;
            _DispTimeRange = (_DispEndDateTime - _DispStartDateTime);

            // The test comes down to a span of 41 days or more: exactly 41 meets the first clause
            // and anything larger meets the second. So D to D+41 asks for confirmation and D to
            // D+40 does not.
            if ((_DispTimeRange.Days == 41 && _DispTimeRange.Days >= 16) || (_DispTimeRange.Days > 41))
            {
                DialogResult Result = MessageBox.Show(Properties.Resources.TimeRangeCaution,
                                    CommonResource.InformationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                // Only a No answer stops the display; the pickers keep their corrected values
                // either way.
                if (Result == DialogResult.No)
                {
                    return false;
                }
            }
            // The picker assignments above fire ValueChanged, which has already re-enabled
            // Display.
            this.Refresh();
            return true;
        }
        #endregion

        #region プロパティ

        #region ContextGraphConfigBasic()
        /// <summary>
        /// 指定Y目盛処理よりの戻りイベント
        /// </summary>
        /// <param name="yScaleItem">YScaleItem</param>
        private void DoContextGraphConfigBasic(Drameza.ELVERIX.AS60.DataProcess.YScaleItem yScaleItem)
        {
            // Stores the chosen Y scale on the item's daily report settings, then reapplies the Y
            // values on every tab.
            this._AS60ConversionProjectItem.Report.DailyScale = yScaleItem;
            this.UpdateGraphYValue();
        }
        #endregion

        #region DoTabSelectedIndexChanged() 選択されたタブをコントロールに送る
        /// <summary>
        /// 選択されたタブをコントロールに送る
        /// </summary>
        /// <param name="value">状態</param>
        private void DoTabSelectedIndexChanged(bool value)
        {
            // Forwards the child's state to every tab except the selected one; the Count check
            // skips indices the dictionary does not hold.
            for (int i = 0; i <= _DailyStatisticsData.StatisticsData.Count - 1; i++)
            {
                if (this.tabControlDate.SelectedIndex != i && i < _UserControlDispDataList.Count)
                {
                    this._UserControlDispDataList[i].UpdateTabIndex(value);
                }
            }
        }
        #endregion

        #region private Dictionary<int, Steema.TeeChart.TChart> CreateChartList(int selectIndex) 現在表示されているChartList作成
        /// <summary>
        /// 現在表示されているChartList作成
        /// </summary>
        /// <param name="selectIndex">0:Calc 1:Average</param>
        private Dictionary<int, Steema.TeeChart.TChart> CreateChartList(int selectIndex)
        {
            // One chart per tab, keyed by tab index; callers pass 0 for the calc charts and 1 for
            // the average charts.
            Dictionary<int, Steema.TeeChart.TChart> chartList = new Dictionary<int, Steema.TeeChart.TChart>();
            for (int i = 0; i <= _UserControlDispDataList.Count - 1; i++)
            {
                chartList.Add(i, this._UserControlDispDataList[i].GetChart(selectIndex));
            }
            return chartList;
        }
        #endregion

        #region private Dictionary<int, Steema.TeeChart.TChart> CreateChartListChannel(GridDataType gridData, PrintMode pMode) 現在表示されているChartList作成
        /// <summary>
        /// 現在表示されているChartList作成
        /// </summary>
        /// <param name="gridData">0:Calc 1:Average</param>
        /// <param name="pMode">印刷モード</param>
        private Dictionary<int, Steema.TeeChart.TChart> CreateChartListChannel(GridDataType gridData, PrintMode pMode)
        {
            // Four charts per tab (channel indices 0..3) under consecutive keys, key = tab*4 +
            // channel, so tab 2 channel 1 is key 9. The print and Excel helpers that receive this
            // list have to read it with the same stride.
            Dictionary<int, Steema.TeeChart.TChart> chartList = new Dictionary<int, Steema.TeeChart.TChart>();
            int j = 0;
            for (int i = 0; i <= _UserControlDispDataList.Count - 1; i++)
            {
                chartList.Add(j, this._UserControlDispDataList[i].GetChartChannel(ReportType.Daily, gridData, 0, pMode));
                j++;
                chartList.Add(j, this._UserControlDispDataList[i].GetChartChannel(ReportType.Daily, gridData, 1, pMode));
                j++;
                chartList.Add(j, this._UserControlDispDataList[i].GetChartChannel(ReportType.Daily, gridData, 2, pMode));
                j++;
                chartList.Add(j, this._UserControlDispDataList[i].GetChartChannel(ReportType.Daily, gridData, 3, pMode));
                j++;
            }
            return chartList;
        }
        #endregion

        #region private Dictionary<int, Steema.TeeChart.TChart> CreateChartListVibration(GridDataType gridData, PrintMode pMode) 現在表示されているChartList作成
        /// <summary>
        /// 現在表示されているChartList作成
        /// </summary>
        /// <param name="gridData">0:Calc 1:Average</param>
        /// <param name="pMode">印刷モード</param>
        private Dictionary<int, Steema.TeeChart.TChart> CreateChartListVibration(GridDataType gridData, PrintMode pMode)
        {
            // Three charts per tab (axis 0..2), key = tab*3 + axis, so tab 1 axis 2 is key 5.
            Dictionary<int, Steema.TeeChart.TChart> chartList = new Dictionary<int, Steema.TeeChart.TChart>();
            int j = 0;
            for (int i = 0; i <= _UserControlDispDataList.Count - 1; i++)
            {
                chartList.Add(j, this._UserControlDispDataList[i].GetChartChannel(ReportType.Daily, gridData, 0, pMode));
                j++;
                chartList.Add(j, this._UserControlDispDataList[i].GetChartChannel(ReportType.Daily, gridData, 1, pMode));
                j++;
                chartList.Add(j, this._UserControlDispDataList[i].GetChartChannel(ReportType.Daily, gridData, 2, pMode));
                j++;
            }
            return chartList;
        }
        #endregion

        #region private Dictionary<int, Steema.TeeChart.TChart> CreateChartListVM55_57(GridDataType gridData, PrintMode pMode) 現在表示されているChartList作成
        /// <summary>
        /// 現在表示されているChartList作成
        /// </summary>
        /// <param name="gridData">0:Calc 1:Average</param>
        /// <param name="pMode">印刷モード</param>
        private Dictionary<int, Steema.TeeChart.TChart> CreateChartListVM55_57(GridDataType gridData, PrintMode pMode)
        {
            // Six charts per tab, ordered by axis with Lv before Lva: key = tab*6 + axis*2 + (Lva
            // ? 1 : 0). So tab 1, axis 2, Lva is key 11.
            Dictionary<int, Steema.TeeChart.TChart> chartList = new Dictionary<int, Steema.TeeChart.TChart>();
            int j = 0;
            for (int i = 0; i <= _UserControlDispDataList.Count - 1; i++)
            {
                chartList.Add(j, this._UserControlDispDataList[i].GetChartChannelVM55_57(ReportType.Daily, gridData, 0, VM55LvLva.Lv, pMode));
                j++;
                chartList.Add(j, this._UserControlDispDataList[i].GetChartChannelVM55_57(ReportType.Daily, gridData, 0, VM55LvLva.Lva, pMode));
                j++;
                chartList.Add(j, this._UserControlDispDataList[i].GetChartChannelVM55_57(ReportType.Daily, gridData, 1, VM55LvLva.Lv, pMode));
                j++;
                chartList.Add(j, this._UserControlDispDataList[i].GetChartChannelVM55_57(ReportType.Daily, gridData, 1, VM55LvLva.Lva, pMode));
                j++;
                chartList.Add(j, this._UserControlDispDataList[i].GetChartChannelVM55_57(ReportType.Daily, gridData, 2, VM55LvLva.Lv, pMode));
                j++;
                chartList.Add(j, this._UserControlDispDataList[i].GetChartChannelVM55_57(ReportType.Daily, gridData, 2, VM55LvLva.Lva, pMode));
                j++;
            }
            return chartList;
        }
        #endregion

        #region private Dictionary<int, DataGridView> CreateDataGridViewList(GridDataType gridDataType) DataGridのリストを作成
        /// <summary>
        /// DataGridのリストを作成
        /// </summary>
        /// <param name="gridDataType">種類</param>
        private Dictionary<int, DataGridView> CreateDataGridViewList(GridDataType gridDataType)
        {
            // One grid per tab by type: Calc takes the calc grid, Average the hourly average grid,
            // and TimeZone the base time-zone grid. Any other type leaves the result empty.
            Dictionary<int, DataGridView> dataGridViewList = new Dictionary<int, DataGridView>();
            for (int i = 0; i <= _UserControlDispDataList.Count - 1; i++)
            {
                switch (gridDataType)
                {
                    case GridDataType.Calc:
                        {
                            dataGridViewList.Add(i, this._UserControlDispDataList[i].dataGridViewCalcValue);
                        }
                        break;

                    case GridDataType.Average:
                        {
                            dataGridViewList.Add(i, this._UserControlDispDataList[i].dataGridViewAveragePerHour);
                        }
                        break;

                    case GridDataType.TimeZone:
                        {
                            dataGridViewList.Add(i, this._UserControlDispDataList[i].dataGridViewBaseTimeZone);
                        }
                        break;
                }
            }
            return dataGridViewList;
        }
        #endregion

        #region private void SelectOutput() 印刷出力方法の選択
        /// <summary>
        /// 印刷出力方法の選択
        /// </summary>
        private void SelectOutput()
        {
            // Opens the menu for the combo's current mode at the mouse pointer. The index is cast
            // to PrintMode, so 0 is Print, 1 is Text, and 2 or any unmatched value (including -1)
            // falls through to the Excel menu.
            Point pos;
            pos = new Point();
            pos.X = Cursor.Position.X;
            pos.Y = Cursor.Position.Y;

            PrintMode outputMod = (PrintMode)this.comboBoxOutputMode.SelectedIndex;
            switch (outputMod)
            {
                case PrintMode.Print:
                    this.contextMenuStripPrint.Show(pos);
                    break;

                case PrintMode.Text:
                    this.contextMenuStripText.Show(pos);
                    break;

                default:
                    this.contextMenuStripExcel.Show(pos);
                    break;
            }
        }
        #endregion

        #region private void PeriodNext() 表示範囲を前方へ
        /// <summary>
        /// 表示範囲を前方へ移動
        /// </summary>        
        private void PeriodNext()
        {
            // Moves the window forward by its own span plus one day, after CheckDispDataRange has
            // ordered the pickers and pulled them inside the data range.
            TimeSpan sub;
            CheckDispDataRange();
            // Span in whole days, so a window from D to D+2 gives 2 days.
            sub = this.dateTimePickerDispRangeEnd.Value.Date - this.dateTimePickerDispRangeStart.Value.Date;
            // データの範囲より大きい場合
            if (this._DataTimeRange <= sub)
            {
                // A window as wide as the data range or wider is pinned so that it ends on the
                // data's last day.
                this.dateTimePickerDispRangeEnd.Value = this._DataEndDateTime;
                this.dateTimePickerDispRangeStart.Value = this._DataEndDateTime - sub;
            }
            else if (this.dateTimePickerDispRangeEnd.Value + sub >= this._DataEndDateTime)
            {
                // If the step would reach or pass the data end, the window is pinned there and
                // keeps its span: with the data ending on D+10, the window D+6..D+8 (span 2)
                // becomes D+8..D+10.
                this.dateTimePickerDispRangeEnd.Value = this._DataEndDateTime;
                this.dateTimePickerDispRangeStart.Value = this._DataEndDateTime - sub;
            }
            else if (this._DispTimeRange < sub)
            {
                // When the span is wider than the span cached at the last update, the whole data
                // range is shown instead.
                this.dateTimePickerDispRangeStart.Value = this._DataStartDateTime;
                this.dateTimePickerDispRangeEnd.Value = this._DataEndDateTime;
            }
            else
            {
                // Ordinary step: each bound moves by one day plus the span, so D..D+2 becomes
                // D+3..D+5, the next window that does not overlap.
                this.dateTimePickerDispRangeStart.Value = this.dateTimePickerDispRangeStart.Value.AddDays(1) + sub;
                this.dateTimePickerDispRangeEnd.Value = this.dateTimePickerDispRangeEnd.Value.AddDays(1) + sub;
            }

            // The cached display bounds follow the pickers, ready for the next UpdateData.
            _DispStartDateTime = dateTimePickerDispRangeStart.Value;
            _DispEndDateTime = dateTimePickerDispRangeEnd.Value;
            _DispTimeRange = (_DispEndDateTime - _DispStartDateTime);
        }
        #endregion

        #region private void PeriodPrevious() 表示範囲を後方へ
        /// <summary>
        /// 表示範囲を後方へ移動
        /// </summary>
        private void PeriodPrevious()
        {
            // Mirrors PeriodNext toward the start of the data, using the same span and clamping
            // rules.
            TimeSpan sub;
            CheckDispDataRange();
            sub = this.dateTimePickerDispRangeEnd.Value.Date - this.dateTimePickerDispRangeStart.Value.Date;
            // データの範囲より大きい場合
            if (this._DataTimeRange <= sub)
            {
                // A window as wide as the data range or wider is pinned so that it starts on the
                // data's first day.
                this.dateTimePickerDispRangeStart.Value = this._DataStartDateTime;
                this.dateTimePickerDispRangeEnd.Value = this._DataStartDateTime + sub;
            }
            else if (this.dateTimePickerDispRangeStart.Value - sub <= this._DataStartDateTime)
            {
                // If the step would reach or pass the data start, the window starts there and
                // keeps its span: with the data starting on D, the window D+2..D+4 becomes D..D+2.
                this.dateTimePickerDispRangeStart.Value = this._DataStartDateTime;
                this.dateTimePickerDispRangeEnd.Value = this._DataStartDateTime + sub;
            }
            else if (this._DataTimeRange < sub)
            {
                this.dateTimePickerDispRangeStart.Value = this._DataStartDateTime;
                this.dateTimePickerDispRangeEnd.Value = this._DataEndDateTime;
            }
            else
            {
                // Ordinary step back by one day plus the span: D+6..D+8 becomes D+3..D+5.
                this.dateTimePickerDispRangeStart.Value = this.dateTimePickerDispRangeStart.Value.AddDays(-1) - sub;
                this.dateTimePickerDispRangeEnd.Value = this.dateTimePickerDispRangeEnd.Value.AddDays(-1) - sub;
            }
            _DispStartDateTime = dateTimePickerDispRangeStart.Value;
            _DispEndDateTime = dateTimePickerDispRangeEnd.Value;
            _DispTimeRange = (_DispEndDateTime - _DispStartDateTime);
        }
        #endregion

        #region public void SetAS60ConversionProject(AS60ConversionProject aS60ConversionProject) プロジェクト設定
        /// <summary>
        /// 授受用測定プロジェクトを設定
        /// </summary>
        /// <param name="aS60ConversionProject">測定プロジェクト</param>
        public void SetAS60ConversionProject(AS60ConversionProject aS60ConversionProject)
        {
            // Must be set before UpdateStoreFileData or UpdateData, which read its folder name and
            // pass it on to every tab.
            _AS60ConversionProject = aS60ConversionProject;
        }
        #endregion

        #region public void SetAS60ConversionProjectItem(AS60ConversionProjectItem aS60ConversionProjectItem) プロジェクトアイテム設定
        /// <summary>
        /// 授受用測定プロジェクトアイテムを設定
        /// </summary>
        /// <param name="aS60ConversionProjectItem">測定プロジェクトアイテム</param>
        public void SetAS60ConversionProjectItem(AS60ConversionProjectItem aS60ConversionProjectItem)
        {
            // The item is read almost everywhere (data range, machine type, memos, report
            // settings), so set it before UpdateStoreFileData.
            _AS60ConversionProjectItem = aS60ConversionProjectItem;
        }
        #endregion

        #region public void CopyChartClipBoard() クリップボードにチャートをコピー
        /// <summary>
        /// クリップボードにチャートをコピー
        /// </summary>
        public void CopyChartClipBoard()
        {
            // Copies the chart of the selected tab. The selected index has to be a key in the
            // dictionary, so a tab must exist and be selected.
            this._UserControlDispDataList[this.tabControlDate.SelectedIndex].CopyChartClipBoard();
        }
        #endregion

        #region private void CheckDispDataRange() 現在表示されている範囲のチェック
        /// <summary>
        /// 現在表示されている範囲のチェック
        /// </summary>
        private void CheckDispDataRange()
        {
            // Puts the pickers in order and inside the data's day range before a move.
            DateTime tempDate;
            tempDate = dateTimePickerDispRangeStart.Value;
            if (dateTimePickerDispRangeStart.Value > dateTimePickerDispRangeEnd.Value)
            {
                dateTimePickerDispRangeStart.Value = dateTimePickerDispRangeEnd.Value;
                dateTimePickerDispRangeEnd.Value = tempDate;
            }

            //データ範囲が狭く、そのデータ範囲よりも幅を大きく取ろうとしている場合
            if (dateTimePickerDispRangeStart.Value < _DataStartDateTime && dateTimePickerDispRangeEnd.Value > _DataEndDateTime)
            {
                // A window that reaches past both ends of the data is reset to exactly the data
                // range.
                dateTimePickerDispRangeStart.Value = _DataStartDateTime;
                dateTimePickerDispRangeEnd.Value = _DataEndDateTime;
            }
            else
            {
                // Otherwise each bound outside the data range is replaced on its own: a start
                // outside goes to the data start and an end outside goes to the data end. So even
                // a start after the data end moves to the data start.
                if (dateTimePickerDispRangeStart.Value < _DataStartDateTime || dateTimePickerDispRangeStart.Value > _DataEndDateTime)
                {
                    dateTimePickerDispRangeStart.Value = _DataStartDateTime;
                }
                if (dateTimePickerDispRangeEnd.Value < _DataStartDateTime || dateTimePickerDispRangeEnd.Value > _DataEndDateTime)
                {
                    dateTimePickerDispRangeEnd.Value = _DataEndDateTime;
                }
            }

        }
        #endregion

        #region public void SetDailyTabSelect(AS60ConversionProjectItem aS60ConversionProjectItem) タブ位置設定
        /// <summary>
        /// メインコントロールのTabの位置をHourReportにセットする
        /// </summary>
        /// <param name="aS60ConversionProjectItem">設定用プロジェクトアイテム</param>
        public void SetDailyTabSelect(AS60ConversionProjectItem aS60ConversionProjectItem)
        {
            // Before any tab exists there is nothing to select, so the call is ignored.
            if (this._UserControlDispDataList.Count <= 0)
            {
                //データが入っていない場合、初期化していない。
                return;
            }
            // Passes the item to the selected tab's child as a daily report selection.
            this._UserControlDispDataList[this.tabControlDate.SelectedIndex].SetTabSelect(ReportType.Daily, aS60ConversionProjectItem);
        }
        #endregion

        #region メモ処理

        #region public void OverwriteMemo(AS60ConversionProjectItem aS60ConversionProjectItem) 親画面メモ上書
        /// <summary>
        /// 親画面メモ上書
        /// </summary>
        /// <param name="aS60ConversionProjectItem">上書き設定をしたいプロジェクトのアイテム</param>
        public void OverwriteMemo(AS60ConversionProjectItem aS60ConversionProjectItem)
        {
            // Writes the three memo boxes into the item passed in, which need not be the one held
            // by this control.
            aS60ConversionProjectItem.Data.InformationData.Memo1 = this.textBoxMemo1.Text;
            aS60ConversionProjectItem.Data.InformationData.Memo2 = this.textBoxMemo2.Text;
            aS60ConversionProjectItem.Data.InformationData.Memo3 = this.textBoxMemo3.Text;
        }
        #endregion

        #region public bool CheckOverwriteMemo() 入力がされているかを取得
        /// <summary>
        /// 入力がされているかを取得
        /// </summary>
        /// <returns>変更値</returns>
        public bool CheckOverwriteMemo()
        {
            // True as soon as any box differs from the held item's memo; string != compares
            // ordinally, so a change in case or whitespace counts.
            if (this._AS60ConversionProjectItem.Data.InformationData.Memo1 != this.textBoxMemo1.Text ||
                this._AS60ConversionProjectItem.Data.InformationData.Memo2 != this.textBoxMemo2.Text ||
                this._AS60ConversionProjectItem.Data.InformationData.Memo3 != this.textBoxMemo3.Text)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region public void UpdateMemo(TextBox memo) メモ更新
        /// <summary>
        /// メモ更新
        /// </summary>
        public void UpdateMemo(TextBox memo)
        {
            // Matches by control Name, so a memo box from another view with the same Name updates
            // the matching box here, and a name that matches none changes nothing.
            if (memo.Name == this.textBoxMemo1.Name)
            {
                this.textBoxMemo1.Text = memo.Text;
            }
            if (memo.Name == this.textBoxMemo2.Name)
            {
                this.textBoxMemo2.Text = memo.Text;
            }
            if (memo.Name == this.textBoxMemo3.Name)
            {
                this.textBoxMemo3.Text = memo.Text;
            }
            this.Refresh();
        }
        #endregion

        #endregion

        #region public GraphRunDaily OnCommandRun 親画面処理呼び出しデリゲート
        /// <summary>
        /// 親画面処理呼び出しデリゲート
        /// </summary>
        public GraphRunDaily OnCommandRun
        {
            get
            {
                return _OnCommandRun;
            }
            set
            {
                _OnCommandRun = value;
            }
        }
        #endregion

        #region public UpdateMemoDaily OnUpdateMemoDaily 更新メモデリゲート
        /// <summary>
        /// メモ更新要求デリゲート
        /// </summary>
        public UpdateMemoDaily OnUpdateMemoDaily
        {
            get
            {
                return _OnUpdateMemoDaily;
            }
            set
            {
                _OnUpdateMemoDaily = value;
            }
        }
        #endregion

        #region public void UpdateButtonDispEnabled(bool enabled) 更新ボタンEnabled設定
        /// <summary>
        /// 更新ボタンEnabled設定
        /// </summary>
        /// <param name="enabled"></param>
        public void UpdateButtonDispEnabled(bool enabled)
        {
            // Lets the host switch Display on or off from outside this control.
            this.buttonDisplay.Enabled = enabled;
        }
        #endregion

        #region VibrationChannel GetSelectVibrationChannel() 選択されたチャンネルを返す
        /// <summary>
        /// 選択されたチャンネルを返す
        /// </summary>
        /// <returns>VibrationChannel</returns>
        public VibrationChannel GetSelectVibrationChannel()
        {
            // Builds the flags of the axes that are both checked and present in the data; an axis
            // that is checked but invalid is left out, and no selection gives Non.
            VibrationChannel ch = VibrationChannel.Non;

            if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
            {
                if (this.checkBoxSelectX.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.X))
                {
                    ch |= VibrationChannel.X;
                }
                if (this.checkBoxSelectY.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                {
                    ch |= VibrationChannel.Y;
                }
                if (this.checkBoxSelectZ.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                {
                    ch |= VibrationChannel.Z;
                }
            }
            else
            {
                if (this.checkBoxSelectX.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.X))
                {
                    ch |= VibrationChannel.X;
                }
                if (this.checkBoxSelectY.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Y))
                {
                    ch |= VibrationChannel.Y;
                }
                if (this.checkBoxSelectZ.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Z))
                {
                    ch |= VibrationChannel.Z;
                }
            }
            return ch;
        }
        #endregion

        #region SoundChannel GetSelectSoundChannel() 選択されたチャンネルを返す
        /// <summary>
        /// 選択されたチャンネルを返す
        /// </summary>
        /// <returns>SoundChannel</returns>
        public SoundChannel GetSelectSoundChannel()
        {
            // Same rule for sound channels: a channel counts only when it is checked and
            // IsSoundChannelValid agrees.
            SoundChannel ch = SoundChannel.Non;

            if (this.checkBoxSelectMain.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Main))
            {
                ch |= SoundChannel.Main;
            }
            if (this.checkBoxSelectSub1.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub1))
            {
                ch |= SoundChannel.Sub1;
            }
            if (this.checkBoxSelectSub2.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub2))
            {
                ch |= SoundChannel.Sub2;
            }
            if (this.checkBoxSelectSub3.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub3))
            {
                ch |= SoundChannel.Sub3;
            }
            return ch;
        }
        #endregion
        #region private void DisabledCheckBox() 非表示/無効項目のチェックしない
        /// <summary>
        /// 非表示/無効項目のチェックしない
        /// </summary>
        private void DisabledCheckBox()
        {
            // Each missing sound channel is unchecked and disabled, so it stays out of every
            // selection afterwards.
            if (!this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Main))
            {
                this.checkBoxSelectMain.Checked = false;
                this.checkBoxSelectMain.Enabled = false;
            }
            if (!this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub1))
            {
                this.checkBoxSelectSub1.Checked = false;
                this.checkBoxSelectSub1.Enabled = false;
            }
            if (!this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub2))
            {
                this.checkBoxSelectSub2.Checked = false;
                this.checkBoxSelectSub2.Enabled = false;
            }
            if (!this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub3))
            {
                this.checkBoxSelectSub3.Checked = false;
                this.checkBoxSelectSub3.Enabled = false;
            }
        }
        #endregion
        #region VM55LvLva GetSelectLvLva() 選択されたチャンネルを返す
        /// <summary>
        /// 選択されたチャンネルを返す
        /// </summary>
        /// <returns>VM55LvLva</returns>
        public VM55LvLva GetSelectLvLva()
        {
            // Lv/Lva flags exist only for VM55, VM57, VX55RT and VX57RT; every other type gets
            // Non.
            VM55LvLva lvLva = VM55LvLva.Non;

            if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
            {
                if (this.checkBoxSelectLv.Checked)
                {
                    lvLva |= VM55LvLva.Lv;
                }
                if (this.checkBoxSelectLva.Checked)
                {
                    lvLva |= VM55LvLva.Lva;
                }
            }
            return lvLva;
        }
        #endregion

        #region private int GetChannelCount() 選択されているChの数を返す
        /// <summary>
        /// 選択されているChの数を返す
        /// </summary>
        /// <returns>選択Ch数</returns>
        private int GetChannelCount()
        {
            // Counts the same axes that GetSelectVibrationChannel would include, with the same
            // validity check for each family; the page estimates and updateOutputButton multiply
            // by it.
            int selectCount = 0;

            if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
            {
                if (this.checkBoxSelectX.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.X))
                {
                    selectCount++;
                }
                if (this.checkBoxSelectY.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Y))
                {
                    selectCount++;
                }
                if (this.checkBoxSelectZ.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z))
                {
                    selectCount++;
                }
            }
            else
            {
                if (this.checkBoxSelectX.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.X))
                {
                    selectCount++;
                }
                if (this.checkBoxSelectY.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Y))
                {
                    selectCount++;
                }
                if (this.checkBoxSelectZ.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Z))
                {
                    selectCount++;
                }
            }

            return selectCount;
        }
        #endregion

        #region private int GetSoundCount() 選択されているChの数を返す
        /// <summary>
        /// 選択されているChの数を返す
        /// </summary>
        /// <returns>選択Ch数</returns>
        private int GetSoundCount()
        {
            // Counts the selected valid sound channels, so Main and Sub2 checked and valid give 2.
            int selectCount = 0;
            if (this.checkBoxSelectMain.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Main))
            {
                selectCount++;
            }
            if (this.checkBoxSelectSub1.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub1))
            {
                selectCount++;
            }
            if (this.checkBoxSelectSub2.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub2))
            {
                selectCount++;
            }
            if (this.checkBoxSelectSub3.Checked && this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub3))
            {
                selectCount++;
            }
            return selectCount;
        }
        #endregion

        #region private int GetLvLvaCount() 選択されているChの数を返す
        /// <summary>
        /// 選択されているChの数を返す
        /// </summary>
        /// <returns>選択Ch数</returns>
        private int GetLvLvaCount()
        {
            // 0, 1 or 2 for the four Lv/Lva types and always 0 for the others, so the product in
            // updateOutputButton and the page estimate drops to 0 when neither type is checked.
            int selectCount = 0;
            if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
            {
                if (this.checkBoxSelectLv.Checked)
                {
                    selectCount++;
                }
                if (this.checkBoxSelectLva.Checked)
                {
                    selectCount++;
                }
            }
            return selectCount;
        }
        #endregion
        #endregion

        #region 各種イベント処理

        #region private void dateTimePickerDispRange_ValueChanged(object sender, EventArgs e) dateTimePickerDispRangeStart/End ValueChanged event This event is fired from the form.
        /// <summary>
        /// dateTimePickerDispRangeStart/End ValueChanged event
        /// This event is fired from the form.
        /// </summary>
        private void dateTimePickerDispRange_ValueChanged(object sender, EventArgs e)
        {
            // Every picker change, including the ones made in code by CheckTimeRange and the move
            // buttons, enables Display.
            this.buttonDisplay.Enabled = true;
        }
        #endregion

        #region private void buttonRangeNext_Click(object sender, EventArgs e) buttonRangeNext Click event
        /// <summary>
        /// buttonRangeNext Click event
        /// </summary>
        private void buttonRangeNext_Click(object sender, EventArgs e)
        {
            // Performs the same steps as PeriodNext: it orders and clamps the pickers, then steps
            // forward by the span plus one day, or pins the window to the data end.
            TimeSpan sub;
            CheckDispDataRange();
            sub = this.dateTimePickerDispRangeEnd.Value.Date - this.dateTimePickerDispRangeStart.Value.Date;
            // データの範囲より大きい場合
            if (this._DataTimeRange <= sub)
            {
                this.dateTimePickerDispRangeEnd.Value = this._DataEndDateTime;
                this.dateTimePickerDispRangeStart.Value = this._DataEndDateTime - sub;
            }
            else if (this.dateTimePickerDispRangeEnd.Value + sub >= this._DataEndDateTime)
            {
                this.dateTimePickerDispRangeEnd.Value = this._DataEndDateTime;
                this.dateTimePickerDispRangeStart.Value = this._DataEndDateTime - sub;
            }
            else if (this._DispTimeRange < sub)
            {
                this.dateTimePickerDispRangeStart.Value = this._DataStartDateTime;
                this.dateTimePickerDispRangeEnd.Value = this._DataEndDateTime;
            }
            else
            {
                this.dateTimePickerDispRangeStart.Value = this.dateTimePickerDispRangeStart.Value.AddDays(1) + sub;
                this.dateTimePickerDispRangeEnd.Value = this.dateTimePickerDispRangeEnd.Value.AddDays(1) + sub;
            }

            _DispStartDateTime = dateTimePickerDispRangeStart.Value;
            _DispEndDateTime = dateTimePickerDispRangeEnd.Value;
            _DispTimeRange = (_DispEndDateTime - _DispStartDateTime);
        }
        #endregion

        #region private void buttonRangePrevious_Click(object sender, EventArgs e) buttonRangePrevious Click event
        /// <summary>
        /// buttonRangePrevious Click event
        /// </summary>
        private void buttonRangePrevious_Click(object sender, EventArgs e)
        {
            // Performs the same steps as PeriodPrevious, stepping back by the span plus one day or
            // pinning the window to the data start.
            TimeSpan sub;
            CheckDispDataRange();
            sub = this.dateTimePickerDispRangeEnd.Value.Date - this.dateTimePickerDispRangeStart.Value.Date;
            // データの範囲より大きい場合
            if (this._DataTimeRange <= sub)
            {
                this.dateTimePickerDispRangeStart.Value = this._DataStartDateTime;
                this.dateTimePickerDispRangeEnd.Value = this._DataStartDateTime + sub;
            }
            else if (this.dateTimePickerDispRangeStart.Value - sub <= this._DataStartDateTime)
            {
                this.dateTimePickerDispRangeStart.Value = this._DataStartDateTime;
                this.dateTimePickerDispRangeEnd.Value = this._DataStartDateTime + sub;
            }
            else if (this._DataTimeRange < sub)
            {
                this.dateTimePickerDispRangeStart.Value = this._DataStartDateTime;
                this.dateTimePickerDispRangeEnd.Value = this._DataEndDateTime;
            }
            else
            {
                this.dateTimePickerDispRangeStart.Value = this.dateTimePickerDispRangeStart.Value.AddDays(-1) - sub;
                this.dateTimePickerDispRangeEnd.Value = this.dateTimePickerDispRangeEnd.Value.AddDays(-1) - sub;
            }
            _DispStartDateTime = dateTimePickerDispRangeStart.Value;
            _DispEndDateTime = dateTimePickerDispRangeEnd.Value;
            _DispTimeRange = (_DispEndDateTime - _DispStartDateTime);
        }
        #endregion

        #region private void buttonPrint_Click(object sender, EventArgs e) buttonPrint Click event
        ///<summary>
        /// buttonPrint Click event
        ///</summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            // Cursor.Position is in screen coordinates, which is what ContextMenuStrip.Show(Point)
            // expects, so the menu opens under the pointer.
            Point pos;
            pos = new Point();
            pos.X = Cursor.Position.X;
            pos.Y = Cursor.Position.Y;
            this.contextMenuStripPrint.Show(pos);
        }
        #endregion

        #region private void buttonOutput_Click(object sender, EventArgs e) 印刷出力形態の選択
        /// <summary>
        /// 印刷出力形態の選択
        /// </summary>
        private void buttonOutput_Click(object sender, EventArgs e)
        {
            SelectOutput();
        }
        #endregion

        #region private void buttonPrevious_Click(object sender, EventArgs e) Periodの移動
        /// <summary>
        /// Periodの移動
        /// </summary>
        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            PeriodPrevious();
        }
        #endregion

        #region private void buttonNext_Click(object sender, EventArgs e) Periodの移動
        /// <summary>
        /// Periodの移動
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            PeriodNext();
        }
        #endregion

        #region private void buttonTextOutput_Click(object sender, EventArgs e) テキスト出力形態
        /// <summary>
        /// テキスト出力形態
        /// </summary>
        private void buttonTextOutput_Click(object sender, EventArgs e)
        {
            // Same pattern for the text menu: it opens at the pointer, and the chosen item starts
            // the text export.
            Point pos;
            pos = new Point();
            pos.X = Cursor.Position.X;
            pos.Y = Cursor.Position.Y;
            this.contextMenuStripText.Show(pos);
        }
        #endregion

        #region private void buttonExcelOutput_Click(object sender, EventArgs e) Excel出力形式
        /// <summary>
        /// Excel出力形式
        /// </summary>
        private void buttonExcelOutput_Click(object sender, EventArgs e)
        {
            // Same pattern for the Excel menu.
            Point pos;
            pos = new Point();
            pos.X = Cursor.Position.X;
            pos.Y = Cursor.Position.Y;
            this.contextMenuStripExcel.Show(pos);
        }
        #endregion

        #region public void ProgressCancel(object sender, ConversionEventArgs e) 中断ボタン押下
        /// <summary>
        /// 進捗ダイアログの中断ボタン押下
        /// </summary>
        public void ProgressCancel(object sender, ConversionEventArgs e)
        {
            // Only sets the flag. DoPeriodTallyEventHandler reads it after the next tally event
            // and turns that event into a cancel.
            _Canceld = true;
        }
        #endregion

        #region private void DoPeriodTallyEventHandler(object sender, TallyEventArgs e) 集計進捗表示
        /// <summary>
        /// 集計処理の進捗表示
        /// </summary>
        private void DoPeriodTallyEventHandler(object sender, TallyEventArgs e)
        {
            // Drives the tally's progress dialog by stage. TallyStart clears the cancel flag and
            // opens a cancellable dialog, the stage events change the message and raise the upper
            // bar to 30, 60 and 80, Progress moves the lower bar, and TallyEnd closes the dialog.
            switch (e.TallyType)
            {
                case TallyProcessType.TallyStart:
                    _Canceld = false;
                    // The dialog's StoreEvent is wired to ProgressCancel, so its cancel button
                    // sets _Canceld.
                    _ProgressDialogForm = new FormWait(true);
                    _ProgressDialogForm.StoreEvent += new StoreHandler(ProgressCancel);
                    _ProgressDialogForm.Title = Properties.Resources.ProgressTitle;
                    _ProgressDialogForm.Message = CommonResource.S18ErrorMessage;
                    _ProgressDialogForm.Show(this);
                    break;

                case TallyProcessType.CalcStart:
                    // The stage and Progress cases use the dialog without a null check, so they
                    // rely on TallyStart having opened it first.
                    _ProgressDialogForm.Title = Properties.Resources.ProgressTitle;
                    _ProgressDialogForm.Message = CommonResource.S20ErrorMessage;
                    _ProgressDialogForm.ProgressUpperValue = 30;
                    break;

                case TallyProcessType.HourAveStart:
                    _ProgressDialogForm.Title = Properties.Resources.ProgressTitle;
                    _ProgressDialogForm.Message = CommonResource.S21ErrorMessage;
                    _ProgressDialogForm.ProgressUpperValue = 60;
                    break;

                case TallyProcessType.TimeZoneStart:
                    _ProgressDialogForm.Title = Properties.Resources.ProgressTitle;
                    _ProgressDialogForm.Message = CommonResource.S22ErrorMessage;
                    _ProgressDialogForm.ProgressUpperValue = 80;
                    break;

                case TallyProcessType.ArbitrarilyStart:
                    _ProgressDialogForm.Title = Properties.Resources.ProgressTitle;
                    _ProgressDialogForm.Message = CommonResource.S23ErrorMessage;
                    break;

                case TallyProcessType.TallyEnd:
                    // The null check lets a repeated TallyEnd pass; the field is nulled so the
                    // next TallyStart opens a new dialog.
                    if (_ProgressDialogForm != null)
                    {
                        _ProgressDialogForm.Close();
                        _ProgressDialogForm = null;
                    }
                    break;

                case TallyProcessType.Progress:
                    _ProgressDialogForm.ProgressUnderValue = e.ProgressIndex;
                    break;
            }
            // Pumps pending window messages so that a click on the cancel button can run
            // ProgressCancel while the tally is still working.
            Application.DoEvents();
            if (_Canceld)
            {
                // Writing Cancel back into the event arguments is how the request reaches the
                // tally code that raised the event.
                e.TallyType = TallyProcessType.Cancel;
            }
        }
        #endregion

        #region private void checkBoxSelectX_CheckedChanged(object sender, EventArgs e) チャンネル選択用のイベント処理
        /// <summary>
        /// チャンネル選択用のイベント処理
        /// </summary>
        private void checkBoxSelectX_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by X, Y and Z. Until a tally has produced days there are no day controls to
            // update, so the handler returns; this also covers checkboxes changed in code during
            // UpdateStoreFileData before the first Display.
            if (this._DailyStatisticsData.StatisticsData.Count < 1)
            {
                return;
            }
            // Disabling the group blocks further clicks while every tab redraws, and the finally
            // re-enables it even if a redraw throws.
            this.groupBoxChannel.Enabled = false;
            try
            {
                // Refreshes the over label for the new selection before the tabs are redrawn.
                OverLabelAll();
                for (int i = 0; i <= _DailyStatisticsData.StatisticsData.Count - 1; i++)
                {
                    // Every day receives the same axis flags and is redrawn by its family's update
                    // method, with the grid flag false.
                    this._UserControlDispDataList[i].Channel = this.GetSelectVibrationChannel();
                    if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                        || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT)
                    {
                        this._UserControlDispDataList[i].UpdateVM55Channel(ReportType.Daily, false);
                    }
                    else if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                        || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                    {
                        this._UserControlDispDataList[i].UpdateVM57Channel(ReportType.Daily, false);
                    }
                    else
                    {
                        this._UserControlDispDataList[i].UpdateVibrationChannel(ReportType.Daily, false);
                    }
                }
                // 出力ボタンの状態を更新
                this.updateOutputButton();
            }
            finally
            {
                this.groupBoxChannel.Enabled = true;
            }
        }
        #endregion

        #region private void checkBoxSelectLv_CheckedChanged(object sender, EventArgs e) Lv/Lva選択用のイベント処理
        /// <summary>
        /// Lv/Lva選択用のイベント処理
        /// </summary>
        private void checkBoxSelectLv_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by Lv and Lva. It follows the axis handler step by step but writes the Lv/Lva
            // flags instead.
            if (this._DailyStatisticsData.StatisticsData.Count < 1)
            {
                return;
            }
            this.groupBoxLvLva.Enabled = false;
            try
            {
                OverLabelAll();
                for (int i = 0; i <= _DailyStatisticsData.StatisticsData.Count - 1; i++)
                {
                    this._UserControlDispDataList[i].LvLva = this.GetSelectLvLva();
                    if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                        || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT)
                    {
                        this._UserControlDispDataList[i].UpdateVM55Channel(ReportType.Daily, false);
                    }
                    else if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                        || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                    {
                        this._UserControlDispDataList[i].UpdateVM57Channel(ReportType.Daily, false);
                    }
                    else
                    {
                        this._UserControlDispDataList[i].UpdateVibrationChannel(ReportType.Daily, false);
                    }
                }
                // 出力ボタンの状態を更新
                this.updateOutputButton();
            }
            finally
            {
                this.groupBoxLvLva.Enabled = true;
            }
        }
        #endregion

        #region private void checkBoxSelectMain_CheckedChanged(object sender, EventArgs e) チャンネル選択用のイベント処理
        /// <summary>
        /// チャンネル選択用のイベント処理
        /// </summary>
        private void checkBoxSelectMain_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by Main and Sub1-3; same flow, writing the sound channel flags and calling
            // UpdateSoundChannel.
            if (this._DailyStatisticsData.StatisticsData.Count < 1)
            {
                return;
            }
            this.groupBoxChannel.Enabled = false;
            try
            {
                OverLabelAll();
                for (int i = 0; i < this._DailyStatisticsData.StatisticsData.Count; i++)
                {
                    this._UserControlDispDataList[i].Sound = this.GetSelectSoundChannel();
                    this._UserControlDispDataList[i].UpdateSoundChannel(ReportType.Daily, false);
                }
                // 出力ボタンの状態を更新
                this.updateOutputButton();
            }
            finally
            {
                this.groupBoxChannel.Enabled = true;
            }
        }
        #endregion

        #region private void updateOutputButton() チャンネル選択変更時に出力ボタンの状態を有効/無効の状態にする
        /// <summary>
        /// チャンネル選択変更時に出力ボタンの状態を有効/無効の状態にする
        /// </summary>
        private void updateOutputButton()
        {
            // For Lv/Lva machines output needs at least one axis and at least one Lv/Lva type, so
            // 2 axes with 0 types give 0 and disable it. Sound machines need one selected sound
            // channel, and all other types need one checked, valid axis.
            bool buttonEnable = false;
            if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
            {
                buttonEnable = (this.GetChannelCount() * this.GetLvLvaCount() != 0) ? true : false;
            }
            else if (Common.IsNL43Series(this._AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(this._AS60ConversionProjectItem.Data.InformationData.MachineName))
            {
                buttonEnable = (this.GetSoundCount() == 0) ? false : true;
            }
            else
            {
                buttonEnable = (this.GetChannelCount() == 0) ? false : true;
            }

            // The output button and the mode combo are switched together.
            this.buttonOutput.Enabled = buttonEnable;
            this.comboBoxOutputMode.Enabled = buttonEnable;
        }
        #endregion

        #region private void tabControlDate_Selected(object sender, TabControlEventArgs e) タブを切り替えた時に発生するイベント処理
        /// <summary>
        /// タブを切り替えた時に発生するイベント処理
        /// </summary>
        private void tabControlDate_Selected(object sender, TabControlEventArgs e)
        {
            // Index 0 is left out. Any other selected tab runs RefreshGridViewScrollBarsUpdate
            // each time it is selected, not only the first time.
            int i = this.tabControlDate.SelectedIndex;
            //先頭データは、既に描画済みです。他のデータは、表示しようと思った時に、初めて描画処理を行ってやる。
            if (i > 0)
            {
                this._UserControlDispDataList[i].RefreshGridViewScrollBarsUpdate();
            }
        }
        #endregion

        #region private void saveFileDialog_FileOk(object sender, CancelEventArgs e) テキスト出力用保存前点検ファイルOKボタン
        /// <summary>
        /// テキスト出力用保存前点検ファイルOKボタン
        /// </summary>
        private void saveFileDialog_FileOk(object sender, CancelEventArgs e)
        {

            // Raised when the user confirms the save dialog, before ShowDialog returns; setting
            // e.Cancel keeps the dialog open for another choice.
            bool fileFlag;
            string preFileName;
            string fileName;
            string textCSV;
            //=======================テキスト出力===================
            //テスト出力に関しては、各ユーザーコントロール毎に別ファイル名で
            //出力できるようにしておく。ファイルが既に存在する場合は、上書きする
            //前に確認するプロセスをここに書いておく
            //--->
            if (AS60Config.Instance().CommonConfig.BreakWord == BreakWord.Csv)
            {
                // Rebuilds the same filter resource that the text exports set, so the comparison
                // below tells a text save from an Excel save.
                textCSV = Properties.Resources.ReportTextOutCSV;
            }
            else
            {
                textCSV = Properties.Resources.ReportTextOutTSV;
            }
            if (this.saveFileDialog.Filter == textCSV)
            {
                // The list is rebuilt on each confirmation. The text export handlers read it after
                // ShowDialog returns OK, so it holds exactly the names for this save.
                this._CheckFileNameList.Clear();

                fileFlag = false;
                // The prefix is the directory plus the file name without its extension;
                // MakeTextDailyFileName derives one name per tab index from it.
                preFileName = Path.Combine(Path.GetDirectoryName(this.saveFileDialog.FileName), Path.GetFileNameWithoutExtension(this.saveFileDialog.FileName));
                // 最後の保存先・ファイル名を記憶
                this._SavePrefix = this.saveFileDialog.FileName;
                // 必要なファイル名の文字列全てを取得
                for (int i = 0; i <= _UserControlDispDataList.Count - 1; i++)
                {
                    // Any existing target sets the flag, so a single prompt covers all the files.
                    fileName = _TextOutput.MakeTextDailyFileName(preFileName, i);
                    this._CheckFileNameList.Add(fileName);
                    if (File.Exists(fileName))
                    {
                        fileFlag = true;
                    }
                }
                // Answering No cancels the dialog, and Yes lets the export go ahead and overwrite.
                if (fileFlag && MessageBox.Show(Properties.Resources.ReportTxtOut_Overwrite, CommonResource.ErrorTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    // キャンセルされたら終了します
                    e.Cancel = true;
                }
            }
            //<--
        }
        #endregion

        #region contextMenu One
        #region private void toolStripMenuItemPrintCalc_Click(object sender, EventArgs e) 算出値印刷
        /// <summary>
        /// 算出値印刷
        /// </summary>
        private void toolStripMenuItemPrintCalc_Click(object sender, EventArgs e)
        {
            // Estimates the page count, points printDialog at the helper for the machine type,
            // asks for confirmation on large jobs, then prints the calc charts and tables.
            double dataCount;
            int printPaper = 0;

            //印刷枚数の決定
            for (int i = 0; i <= _DailyStatisticsData.StatisticsData.Count - 1; i++)
            {
                //印刷枚数
                dataCount = _DailyStatisticsData.StatisticsData[i].Count;
                // Pages per day are the row count divided by 50, rounded up: days with 120 and 30
                // rows give 3 + 1 = 4 pages.
                printPaper += (int)Math.Ceiling(dataCount / 50d);
            }
            if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53A || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53PA1)
            {

                // The day total is multiplied by the selected axes, by axes × Lv/Lva types, or by
                // sound channels depending on the family, so 4 pages × 3 axes give 12.
                printPaper = printPaper * GetChannelCount();
                // StandardPrintController prints without the default printing status window; the
                // wait dialog below is shown instead.
                _PrintDataVM.PrintDocument.PrintController = new StandardPrintController();
                printDialog.Document = _PrintDataVM.PrintDocument;
            }
            else if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55)
            {
                printPaper = printPaper * GetChannelCount() * GetLvLvaCount();
                _PrintDataVM55.PrintDocument.PrintController = new StandardPrintController();
                printDialog.Document = _PrintDataVM55.PrintDocument;
            }
            else if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57)
            {
                printPaper = printPaper * GetChannelCount() * GetLvLvaCount();
                _PrintDataVM57.PrintDocument.PrintController = new StandardPrintController();
                printDialog.Document = _PrintDataVM57.PrintDocument;
            }
            else if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT)
            {
                printPaper = printPaper * GetChannelCount() * GetLvLvaCount();
                _PrintDataVM55.PrintDocument.PrintController = new StandardPrintController();
                printDialog.Document = _PrintDataVM55.PrintDocument;
            }
            else if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
            {
                printPaper = printPaper * GetChannelCount() * GetLvLvaCount();
                _PrintDataVM57.PrintDocument.PrintController = new StandardPrintController();
                printDialog.Document = _PrintDataVM57.PrintDocument;
            }
            else if (Common.IsNL43Series(this._AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(this._AS60ConversionProjectItem.Data.InformationData.MachineName))
            {
                printPaper = printPaper * GetSoundCount();
                _PrintData.PrintDocument.PrintController = new StandardPrintController();
                printDialog.Document = _PrintData.PrintDocument;
            }
            else
            {
                _PrintData.PrintDocument.PrintController = new StandardPrintController();
                printDialog.Document = _PrintData.PrintDocument;
            }

            // An estimate of 10 or more pages asks first, so the 12 from the example prompts and 9
            // would not.
            if (printPaper >= 10)
            {
                DialogResult Result = MessageBox.Show(Properties.Resources.PrintAlarmCount,
                    CommonResource.InformationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (Result == DialogResult.No)
                {
                    return;
                }
            }
            if (printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                for (int i = 0; i <= _UserControlDispDataList.Count - 1; i++)
                {
                    // Each tab's charts get false with index 0 before printing; the finally passes
                    // true again, so the change is undone even if Print throws.
                    this._UserControlDispDataList[i].PaintChartEventHandler(false, 0);
                }
                // The memo text is copied into the item before SetDailyData receives it.
                this._AS60ConversionProjectItem.Data.InformationData.Memo1 = this.textBoxMemo1.Text;
                this._AS60ConversionProjectItem.Data.InformationData.Memo2 = this.textBoxMemo2.Text;
                this._AS60ConversionProjectItem.Data.InformationData.Memo3 = this.textBoxMemo3.Text;

                if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53A || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53PA1)
                {
                    this._PrintDataVM.SetDailyData(this._DailyStatisticsData, this._AS60ConversionProject, this._AS60ConversionProjectItem, this.GetSelectVibrationChannel(), this.CreateChartListVibration(GridDataType.Calc, PrintMode.Print));
                    // The page handler is attached for this run only and detached in finally.
                    // Removing a new delegate for the same method and target detaches the earlier
                    // one, so repeated prints do not stack handlers on the shared document.
                    this._PrintDataVM.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintDataVM.pdDaily_CalcValue);

                    FormWait formWait = new FormWait(false); // ProgressDialog
                    formWait.Title = Properties.Resources.ProgressTitle;
                    formWait.Message = Properties.Resources.ProgressMsgPrint;
                    formWait.Show(this);

                    try
                    {
                        // A print error is shown as a message box; the saved output mode changes
                        // to Print only after a successful Print.
                        this._PrintDataVM.PrintDocument.Print();
                        AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Print;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    finally
                    {
                        this._PrintDataVM.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintDataVM.pdDaily_CalcValue);
                        formWait.Close(); // ProgressDialog 閉じる
                        formWait.Dispose();
                        for (int i = 0; i <= _UserControlDispDataList.Count - 1; i++)
                        {
                            this._UserControlDispDataList[i].PaintChartEventHandler(true, 0);
                        }
                    }
                }
                else if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT)
                {
                    // VM55 and VX55RT share PrintDataVM55, which receives axis and Lv/Lva flags
                    // plus the six-charts-per-tab list.
                    this._PrintDataVM55.SetDailyData(this._DailyStatisticsData, this._AS60ConversionProject, this._AS60ConversionProjectItem, this.GetSelectVibrationChannel(), this.GetSelectLvLva(), this.CreateChartListVM55_57(GridDataType.Calc, PrintMode.Print));
                    this._PrintDataVM55.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintDataVM55.pdDaily_CalcValue);

                    FormWait formWait = new FormWait(false); // ProgressDialog
                    formWait.Title = Properties.Resources.ProgressTitle;
                    formWait.Message = Properties.Resources.ProgressMsgPrint;
                    formWait.Show(this);
                    try
                    {
                        this._PrintDataVM55.PrintDocument.Print();
                        AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Print;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    finally
                    {
                        this._PrintDataVM55.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintDataVM55.pdDaily_CalcValue);
                        formWait.Close(); // ProgressDialog 閉じる
                        formWait.Dispose();
                        for (int i = 0; i <= _UserControlDispDataList.Count - 1; i++)
                        {
                            this._UserControlDispDataList[i].PaintChartEventHandler(true, 0);
                        }
                    }
                }
                else if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    // VM57 and VX57RT use PrintDataVM57 in the same way.
                    this._PrintDataVM57.SetDailyData(this._DailyStatisticsData, this._AS60ConversionProject, this._AS60ConversionProjectItem, this.GetSelectVibrationChannel(), this.GetSelectLvLva(), this.CreateChartListVM55_57(GridDataType.Calc, PrintMode.Print));
                    this._PrintDataVM57.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintDataVM57.pdDaily_CalcValue);

                    FormWait formWait = new FormWait(false); // ProgressDialog
                    formWait.Title = Properties.Resources.ProgressTitle;
                    formWait.Message = Properties.Resources.ProgressMsgPrint;
                    formWait.Show(this);
                    try
                    {
                        this._PrintDataVM57.PrintDocument.Print();
                        AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Print;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    finally
                    {
                        this._PrintDataVM57.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintDataVM57.pdDaily_CalcValue);
                        formWait.Close(); // ProgressDialog 閉じる
                        formWait.Dispose();
                        for (int i = 0; i <= _UserControlDispDataList.Count - 1; i++)
                        {
                            this._UserControlDispDataList[i].PaintChartEventHandler(true, 0);
                        }
                    }
                }
                else
                {
                    // Non-vibration machines use PrintData with one of three page handlers: NL43
                    // series, NX43RT/63RT (which also gets the daily store mode first), or the
                    // plain handler with one chart per tab.
                    if (Common.IsNL43Series(this._AS60ConversionProjectItem.Data.InformationData.MachineName))
                    {
                        this._PrintData.SetDailyData(this._DailyStatisticsData, this._AS60ConversionProject, this._AS60ConversionProjectItem, this.GetSelectSoundChannel(), this.CreateChartListChannel(GridDataType.Calc, PrintMode.Print));
                        this._PrintData.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintData.pdDaily_CalcValueNL43);
                    }
                    else if (Common.IsNX43RT63RT(this._AS60ConversionProjectItem.Data.InformationData.MachineName))
                    {
                        this._PrintData.StoreMeasurementMode_Daily = Common.StoreModeDaily;
                        this._PrintData.SetDailyData(this._DailyStatisticsData, this._AS60ConversionProject, this._AS60ConversionProjectItem, this.GetSelectSoundChannel(), this.CreateChartListChannel(GridDataType.Calc, PrintMode.Print));
                        this._PrintData.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintData.pdDaily_CalcValue43RT);
                    }
                    else
                    {
                        this._PrintData.SetDailyData(this._DailyStatisticsData, this._AS60ConversionProject, this._AS60ConversionProjectItem, this.CreateChartList(0));
                        this._PrintData.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintData.pdDaily_CalcValue);
                    }

                    FormWait formWait = new FormWait(false); // ProgressDialog
                    formWait.Title = Properties.Resources.ProgressTitle;
                    formWait.Message = Properties.Resources.ProgressMsgPrint;
                    formWait.Show(this);
                    try
                    {
                        this._PrintData.PrintDocument.Print();
                        AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Print;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    finally
                    {
                        // The detach has to pick the same handler as the attach, so it repeats the
                        // same machine tests in the same order.
                        if (Common.IsNL43Series(this._AS60ConversionProjectItem.Data.InformationData.MachineName))
                        {
                            this._PrintData.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintData.pdDaily_CalcValueNL43);
                        }
                        else if (Common.IsNX43RT63RT(this._AS60ConversionProjectItem.Data.InformationData.MachineName))
                        {
                            this._PrintData.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintData.pdDaily_CalcValue43RT);
                        }
                        else
                        {
                            this._PrintData.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintData.pdDaily_CalcValue);
                        }

                        formWait.Close(); // ProgressDialog 閉じる
                        formWait.Dispose();
                        for (int i = 0; i <= _UserControlDispDataList.Count - 1; i++)
                        {
                            this._UserControlDispDataList[i].PaintChartEventHandler(true, 0);
                        }
                    }
                }
            }
        }
        #endregion

        #region private void toolStripMenuItemPrintAverage_Click(object sender, EventArgs e) 平均値印刷
        /// <summary>
        /// 平均値印刷
        /// </summary>
        private void toolStripMenuItemPrintAverage_Click(object sender, EventArgs e)
        {
            // Same flow as the calc print, but the estimate starts from StatisticsAverage.Count
            // with one page per entry and no division by 50.
            int printPaper = 0;

            //印刷枚数の決定
            printPaper = this._DailyStatisticsData.StatisticsAverage.Count;
            if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53A || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53PA1)
            {
                printPaper = printPaper * GetChannelCount();
                _PrintDataVM.PrintDocument.PrintController = new StandardPrintController();
                printDialog.Document = _PrintDataVM.PrintDocument;
            }
            else if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
            || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT)
            {
                printPaper = printPaper * GetChannelCount() * GetLvLvaCount();
                _PrintDataVM55.PrintDocument.PrintController = new StandardPrintController();
                printDialog.Document = _PrintDataVM55.PrintDocument;
            }
            else if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
            || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
            {
                printPaper = printPaper * GetChannelCount() * GetLvLvaCount();
                _PrintDataVM57.PrintDocument.PrintController = new StandardPrintController();
                printDialog.Document = _PrintDataVM57.PrintDocument;
            }
            else if (Common.IsNL43Series(this._AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(this._AS60ConversionProjectItem.Data.InformationData.MachineName))
            {
                printPaper = printPaper * GetSoundCount();
                _PrintData.PrintDocument.PrintController = new StandardPrintController();
                printDialog.Document = _PrintData.PrintDocument;
            }
            else
            {
                _PrintData.PrintDocument.PrintController = new StandardPrintController();
                printDialog.Document = _PrintData.PrintDocument;
            }

            if (printPaper >= 10)
            {
                DialogResult Result = MessageBox.Show(Properties.Resources.PrintAlarmCount,
                    CommonResource.InformationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (Result == DialogResult.No)
                {
                    return;
                }
            }

            if (printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                for (int i = 0; i <= _UserControlDispDataList.Count - 1; i++)
                {
                    // Index 1 selects the average charts, matching the true/1 calls in the finally
                    // blocks below.
                    this._UserControlDispDataList[i].PaintChartEventHandler(false, 1);
                }
                this._AS60ConversionProjectItem.Data.InformationData.Memo1 = this.textBoxMemo1.Text;
                this._AS60ConversionProjectItem.Data.InformationData.Memo2 = this.textBoxMemo2.Text;
                this._AS60ConversionProjectItem.Data.InformationData.Memo3 = this.textBoxMemo3.Text;

                if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53A || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53PA1)
                {
                    this._PrintDataVM.SetDailyData(this._DailyStatisticsData, this._AS60ConversionProject, this._AS60ConversionProjectItem, this.GetSelectVibrationChannel(), this.CreateChartListVibration(GridDataType.Average, PrintMode.Print));
                    this._PrintDataVM.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintDataVM.pdDaily_AverageValue);

                    FormWait formWait = new FormWait(false); // ProgressDialog
                    formWait.Title = Properties.Resources.ProgressTitle;
                    formWait.Message = Properties.Resources.ProgressMsgPrint;
                    formWait.Show(this);

                    try
                    {
                        this._PrintDataVM.PrintDocument.Print();
                        AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Print;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    finally
                    {
                        this._PrintDataVM.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintDataVM.pdDaily_AverageValue);
                        formWait.Close(); // ProgressDialog 閉じる
                        formWait.Dispose();
                        for (int i = 0; i <= _UserControlDispDataList.Count - 1; i++)
                        {
                            this._UserControlDispDataList[i].PaintChartEventHandler(true, 1);
                        }
                    }
                }
                else if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT)
                {
                    this._PrintDataVM55.SetDailyData(this._DailyStatisticsData, this._AS60ConversionProject, this._AS60ConversionProjectItem, this.GetSelectVibrationChannel(), this.GetSelectLvLva(), this.CreateChartListVM55_57(GridDataType.Average, PrintMode.Print));
                    this._PrintDataVM55.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintDataVM55.pdDaily_AverageValue);

                    FormWait formWait = new FormWait(false); // ProgressDialog
                    formWait.Title = Properties.Resources.ProgressTitle;
                    formWait.Message = Properties.Resources.ProgressMsgPrint;
                    formWait.Show(this);
                    try
                    {
                        this._PrintDataVM55.PrintDocument.Print();
                        AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Print;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    finally
                    {
                        this._PrintDataVM55.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintDataVM55.pdDaily_AverageValue);
                        formWait.Close(); // ProgressDialog 閉じる
                        formWait.Dispose();
                        for (int i = 0; i <= _UserControlDispDataList.Count - 1; i++)
                        {
                            this._UserControlDispDataList[i].PaintChartEventHandler(true, 1);
                        }
                    }
                }
                else if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    this._PrintDataVM57.SetDailyData(this._DailyStatisticsData, this._AS60ConversionProject, this._AS60ConversionProjectItem, this.GetSelectVibrationChannel(), this.GetSelectLvLva(), this.CreateChartListVM55_57(GridDataType.Average, PrintMode.Print));
                    this._PrintDataVM57.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintDataVM57.pdDaily_AverageValue);

                    FormWait formWait = new FormWait(false); // ProgressDialog
                    formWait.Title = Properties.Resources.ProgressTitle;
                    formWait.Message = Properties.Resources.ProgressMsgPrint;
                    formWait.Show(this);
                    try
                    {
                        this._PrintDataVM57.PrintDocument.Print();
                        AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Print;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    finally
                    {
                        this._PrintDataVM57.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintDataVM57.pdDaily_AverageValue);
                        formWait.Close(); // ProgressDialog 閉じる
                        formWait.Dispose();
                        for (int i = 0; i <= _UserControlDispDataList.Count - 1; i++)
                        {
                            this._UserControlDispDataList[i].PaintChartEventHandler(true, 1);
                        }
                    }
                }
                else
                {
                    if (Common.IsNL43Series(this._AS60ConversionProjectItem.Data.InformationData.MachineName))
                    {
                        this._PrintData.SetDailyData(this._DailyStatisticsData, this._AS60ConversionProject, this._AS60ConversionProjectItem, this.GetSelectSoundChannel(), this.CreateChartListChannel(GridDataType.Average, PrintMode.Print));
                        this._PrintData.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintData.pdDaily_AverageValueNL43);
                    }
                    else if (Common.IsNX43RT63RT(this._AS60ConversionProjectItem.Data.InformationData.MachineName))
                    {
                        this._PrintData.StoreMeasurementMode_Daily = Common.StoreModeDaily;
                        this._PrintData.SetDailyData(this._DailyStatisticsData, this._AS60ConversionProject, this._AS60ConversionProjectItem, this.GetSelectSoundChannel(), this.CreateChartListChannel(GridDataType.Average, PrintMode.Print));
                        this._PrintData.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintData.pdDaily_AverageValue43RT);
                    }
                    else
                    {
                        this._PrintData.SetDailyData(this._DailyStatisticsData, this._AS60ConversionProject, this._AS60ConversionProjectItem, this.CreateChartList(1));
                        this._PrintData.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintData.pdDaily_AverageValue);
                    }

                    FormWait formWait = new FormWait(false); // ProgressDialog
                    formWait.Title = Properties.Resources.ProgressTitle;
                    formWait.Message = Properties.Resources.ProgressMsgPrint;
                    formWait.Show(this);
                    try
                    {
                        this._PrintData.PrintDocument.Print();
                        AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Print;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    finally
                    {
                        if (Common.IsNL43Series(this._AS60ConversionProjectItem.Data.InformationData.MachineName))
                        {
                            this._PrintData.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintData.pdDaily_AverageValueNL43);
                        }
                        else if (Common.IsNX43RT63RT(this._AS60ConversionProjectItem.Data.InformationData.MachineName))
                        {
                            this._PrintData.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintData.pdDaily_AverageValue43RT);
                        }
                        else
                        {
                            this._PrintData.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintData.pdDaily_AverageValue);
                        }

                        formWait.Close(); // ProgressDialog 閉じる
                        formWait.Dispose();
                        for (int i = 0; i <= _UserControlDispDataList.Count - 1; i++)
                        {
                            this._UserControlDispDataList[i].PaintChartEventHandler(true, 1);
                        }
                    }
                }
            }

        }
        #endregion
        #endregion

        #region contextMenu Two
        #region private void toolStripMenuItemTextCalc_Click(object sender, EventArgs e) 算出値テキスト印刷
        /// <summary>
        /// テキスト印刷
        /// </summary>
        private void toolStripMenuItemTextCalc_Click(object sender, EventArgs e)
        {
            // The configured folder is kept so it can be put back if the file checks fail.
            string outputFile = AS60Config.Instance().ReportConfig.OutputFile;
            string fileName;
            string saveFileName, getFileName;

            try
            {
                // 保存するファイル名を取得
                this._TextOutput.SetDailyData(this._DailyStatisticsData, this._AS60ConversionProject, this._AS60ConversionProjectItem);
                // A default name with index 0 fills the dialog; FileOk then derives the real
                // per-tab names from the name the user confirms.
                fileName = this._TextOutput.MakeTextFileName(OutputDataType.TextDailyCalc, 0); //fileNamePreの作成 3分割したうち左のみを使用する。

                this.saveFileDialog.InitialDirectory = outputFile;

                //データ区切り
                if (AS60Config.Instance().CommonConfig.BreakWord == BreakWord.Csv)
                {
                    // The extension and filter follow the configured separator, and FileOk
                    // compares Filter with the same resource to recognise a text save.
                    this.saveFileDialog.FileName = fileName + ".csv";
                    this.saveFileDialog.Filter = Properties.Resources.ReportTextOutCSV;
                    this.saveFileDialog.DefaultExt = ".csv";
                }
                else // Tab
                {
                    this.saveFileDialog.FileName = fileName + ".tsv";
                    this.saveFileDialog.Filter = Properties.Resources.ReportTextOutTSV;
                    this.saveFileDialog.DefaultExt = ".tsv";
                }
            }
            // 異常処理
            catch (Exception ex)
            {
                // A failure while preparing the name stops here, before any dialog is shown.
                MessageBox.Show(CommonResource.SaveFileError + '\r' + '\n' + ex.Message, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // By the time OK is returned, saveFileDialog_FileOk has filled _CheckFileNameList and
            // _SavePrefix for this save.
            if (this.saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this._AS60ConversionProjectItem.Data.InformationData.Memo1 = this.textBoxMemo1.Text;
                this._AS60ConversionProjectItem.Data.InformationData.Memo2 = this.textBoxMemo2.Text;
                this._AS60ConversionProjectItem.Data.InformationData.Memo3 = this.textBoxMemo3.Text;

                // Every target goes through CreateTextFileCheck before anything is written; a
                // single failure aborts the whole export and restores the previous folder.
                try
                {
                    //上書きの場合は、ファイルを削除しておかない。途中で落ちると、何もできない。ファイル抹消->新規でいい。
                    //追記とは言え、例外処理に乗っかるので
                    for (int i = 0; i <= _CheckFileNameList.Count - 1; i++)
                        this._TextOutput.CreateTextFileCheck(this._CheckFileNameList[i]);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(CommonResource.SaveFileError + '\r' + '\n' + ex.Message, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    AS60Config.Instance().ReportConfig.OutputFile = outputFile;
                    this.saveFileDialog.InitialDirectory = outputFile;
                    return;
                }

                FormWait formWait = new FormWait(false); // ProgressDialog
                formWait.Title = Properties.Resources.ProgressTitle;
                formWait.Message = Properties.Resources.ProgressMsgTextOutput;
                formWait.Show(this);

                try
                {
                    // File i receives tab i's calc grid, so the name list and the tabs must have
                    // the same order and length.
                    for (int i = 0; i <= _CheckFileNameList.Count - 1; i++)
                    {
                        getFileName = this._CheckFileNameList[i]; //ファイル名
                        this._TextOutput.TextOutputDailyCalc(this._UserControlDispDataList[i].dataGridViewCalcValue, i, getFileName);
                    }
                    //以下は落ちても、続開は可能
                    saveFileName = this._SavePrefix; //選択パスとファイル名のバッファ
                    // The prefix is cleared, and the folder of the chosen file becomes both the
                    // dialog's next initial directory and the saved output folder.
                    this._SavePrefix = "";
                    // ダイアログのパスを書き換えて次回は同じフォルダを指すように
                    this.saveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(saveFileName);
                    // 最後に選択したフォルダを記憶
                    AS60Config.Instance().ReportConfig.OutputFile = System.IO.Path.GetDirectoryName(saveFileName);
                }
                finally
                {
                    // An exception while writing is not caught here: the finally only closes the
                    // wait dialog, so the success message and the mode update are skipped.
                    formWait.Close(); // ProgressDialog 閉じる
                    formWait.Dispose();
                }

                // After a successful write, a confirmation is shown and Text becomes the
                // remembered output mode.
                MessageBox.Show(Properties.Resources.SaveTextOutputMessage, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Text;
            }
        }
        #endregion

        #region private void toolStripMenuItemTextAverage_Click(object sender, EventArgs e) 平均値テキスト印刷
        /// <summary>
        /// テキスト印刷
        /// </summary>
        private void toolStripMenuItemTextAverage_Click(object sender, EventArgs e)
        {
            // Same flow as the calc text export; the default name is also built from
            // OutputDataType.TextDailyCalc.
            string outputFile = AS60Config.Instance().ReportConfig.OutputFile;
            string fileName;
            string saveFileName, getFileName;

            try
            {
                // 保存するファイル名を取得
                this._TextOutput.SetDailyData(this._DailyStatisticsData, this._AS60ConversionProject, this._AS60ConversionProjectItem);
                fileName = this._TextOutput.MakeTextFileName(OutputDataType.TextDailyCalc, 0); //fileNamePreの作成 3分割したうち左のみを使用する。
                this.saveFileDialog.InitialDirectory = outputFile;

                //データ区切り
                if (AS60Config.Instance().CommonConfig.BreakWord == BreakWord.Csv)
                {
                    this.saveFileDialog.FileName = fileName + ".csv";
                    this.saveFileDialog.Filter = Properties.Resources.ReportTextOutCSV;
                    this.saveFileDialog.DefaultExt = ".csv";
                }
                else // Tab
                {
                    this.saveFileDialog.FileName = fileName + ".tsv";
                    this.saveFileDialog.Filter = Properties.Resources.ReportTextOutTSV;
                    this.saveFileDialog.DefaultExt = ".tsv";
                }
            }
            // 異常処理
            catch (Exception ex)
            {
                MessageBox.Show(CommonResource.SaveFileError + '\r' + '\n' + ex.Message, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (this.saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this._AS60ConversionProjectItem.Data.InformationData.Memo1 = this.textBoxMemo1.Text;
                this._AS60ConversionProjectItem.Data.InformationData.Memo2 = this.textBoxMemo2.Text;
                this._AS60ConversionProjectItem.Data.InformationData.Memo3 = this.textBoxMemo3.Text;

                try
                {
                    //上書きの場合は、ファイルを削除しておかない。途中で落ちると、何もできない。ファイル抹消->新規でいい。
                    //追記とは言え、例外処理に乗っかるので
                    for (int i = 0; i <= _CheckFileNameList.Count - 1; i++)
                        this._TextOutput.CreateTextFileCheck(this._CheckFileNameList[i]);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(CommonResource.SaveFileError + '\r' + '\n' + ex.Message, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    AS60Config.Instance().ReportConfig.OutputFile = outputFile;
                    // On a failed file check this path puts the previous folder back into the
                    // folder browser's SelectedPath rather than into the dialog's initial
                    // directory.
                    this.folderBrowserDialogTextOutput.SelectedPath = outputFile;
                    return;
                }

                FormWait formWait = new FormWait(false); // ProgressDialog
                formWait.Title = Properties.Resources.ProgressTitle;
                formWait.Message = Properties.Resources.ProgressMsgTextOutput;
                formWait.Show(this);

                try
                {
                    for (int i = 0; i <= _CheckFileNameList.Count - 1; i++)
                    {
                        getFileName = this._CheckFileNameList[i]; //ファイル名
                        // File i receives both the hourly average grid and the time-zone grid of
                        // tab i.
                        this._TextOutput.TextOutputDailyAverage(this._UserControlDispDataList[i].dataGridViewAveragePerHour, this._UserControlDispDataList[i].dataGridViewBaseTimeZone, i, getFileName);
                    }
                    //以下は落ちても、続開は可能
                    saveFileName = this._SavePrefix; //選択パスとファイル名のバッファ
                    this._SavePrefix = "";
                    // ダイアログのパスを書き換えて次回は同じフォルダを指すように
                    this.saveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(saveFileName);
                    // 最後に選択したフォルダを記憶
                    AS60Config.Instance().ReportConfig.OutputFile = System.IO.Path.GetDirectoryName(saveFileName);
                }
                finally
                {
                    formWait.Close(); // ProgressDialog 閉じる
                    formWait.Dispose();
                }
                MessageBox.Show(Properties.Resources.SaveTextOutputMessage, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Text;
            }
        }
        #endregion
        #endregion

        #region Three
        #region private void toolStripMenuItemExcelCalc_Click(object sender, EventArgs e) 算出値Excel出力
        /// <summary>
        /// 算出値Excel出力
        /// </summary>
        private void toolStripMenuItemExcelCalc_Click(object sender, EventArgs e)
        {
            // Loads the helper with data and charts, asks for a book name, checks the target, then
            // writes every tab into one book.
            string outputFile = AS60Config.Instance().ReportConfig.OutputFile;
            string filePath;
            string getFilePath;

            try
            {
                // ExcelOutput クラスにデータをセット
                this._ExcelOutput.SetDailyData(this._DailyStatisticsData, this._AS60ConversionProject, this._AS60ConversionProjectItem, this.CreateChartList(0));
                //振動データのみ記載
                if (this._AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
                {
                    // Vibration and sound machines then pass the channel-wise chart list and their
                    // selected flags through a second SetDailyData overload, after the base call
                    // with one chart per tab.
                    if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55
                        || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                        || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57
                        || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                    {
                        this._ExcelOutput.SetDailyData(this.CreateChartListVM55_57(GridDataType.Calc, PrintMode.Excel));
                        this._ExcelOutput.Channel = this.GetSelectVibrationChannel();
                        this._ExcelOutput.LvLva = this.GetSelectLvLva();
                    }
                    else
                    {
                        this._ExcelOutput.SetDailyData(this.CreateChartListVibration(GridDataType.Calc, PrintMode.Excel));
                        this._ExcelOutput.Channel = this.GetSelectVibrationChannel();
                    }
                }
                else if (this._AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Sound)
                {
                    if (Common.IsNL43Series(this._AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(this._AS60ConversionProjectItem.Data.InformationData.MachineName))
                    {
                        this._ExcelOutput.SetDailyData(this.CreateChartListChannel(GridDataType.Calc, PrintMode.Excel));
                        this._ExcelOutput.SoundChannel = this.GetSelectSoundChannel();
                    }
                }

                // 保存するブック名を取得
                filePath = this._ExcelOutput.MakeBookSheetFileName(OutputDataType.ExcelDailyCalc);
                // The Excel filter differs from the text filter, so FileOk builds no per-tab names
                // for this save and only the single book path is used.
                this.saveFileDialog.InitialDirectory = outputFile;
                this.saveFileDialog.FileName = filePath;
                this.saveFileDialog.Filter = Properties.Resources.ReportExcelOut;
                this.saveFileDialog.DefaultExt = ".xls";
            }
            // 異常処理
            catch (Exception ex)
            {
                MessageBox.Show(CommonResource.SaveFileError + '\r' + '\n' + ex.Message, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (this.saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this._AS60ConversionProjectItem.Data.InformationData.Memo1 = this.textBoxMemo1.Text;
                this._AS60ConversionProjectItem.Data.InformationData.Memo2 = this.textBoxMemo2.Text;
                this._AS60ConversionProjectItem.Data.InformationData.Memo3 = this.textBoxMemo3.Text;

                try
                {
                    // The chosen path is read only after OK, and CreateBookSheetCheck runs before
                    // anything is written; on failure the previous folder is restored.
                    getFilePath = this.saveFileDialog.FileName;
                    //上書きの場合は、ファイルを削除しておかない。途中で落ちると、何もできない。ファイル抹消->新規でいい。
                    //削除処理をして
                    this._ExcelOutput.CreateBookSheetCheck(getFilePath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(CommonResource.SaveFileError + '\r' + '\n' + ex.Message, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    AS60Config.Instance().ReportConfig.OutputFile = outputFile;
                    this.saveFileDialog.InitialDirectory = outputFile;
                    return;
                }
                // The folder browser follows the configured output folder, which still holds the
                // previous choice at this point.
                this.folderBrowserDialogTextOutput.SelectedPath = AS60Config.Instance().ReportConfig.OutputFile;

                FormWait formWait = new FormWait(false); // ProgressDialog
                formWait.Title = Properties.Resources.ProgressTitle;
                formWait.Message = Properties.Resources.ProgressMsgExcelOutput;
                formWait.Show(this);

                try
                {
                    // The calc grids of all tabs go into the single book at getFilePath.
                    this._ExcelOutput.ExcelOutputDailyCalc(CreateDataGridViewList(GridDataType.Calc), getFilePath);
                    //以下は落ちても、続開は可能
                    // ダイアログのパスを変更して次回は同じフォルダを指すことに
                    this.saveFileDialog.InitialDirectory = Path.GetDirectoryName(getFilePath);
                    // 最後に選択したフォルダを記憶
                    AS60Config.Instance().ReportConfig.OutputFile = Path.GetDirectoryName(getFilePath);
                }
                finally
                {
                    formWait.Close(); // ProgressDialog 閉じる
                    formWait.Dispose();
                }
                MessageBox.Show(Properties.Resources.SaveExcelOutputMessage, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Excel;
            }
        }
        #endregion

        #region private void toolStripMenuItemExcelAverage_Click(object sender, EventArgs e) 平均値Excel出力
        /// <summary>
        /// 平均値Excel出力
        /// </summary>
        private void toolStripMenuItemExcelAverage_Click(object sender, EventArgs e)
        {
            // Same flow as the Excel calc export, with the average charts (index 1) and
            // GridDataType.Average lists.
            string outputFile = AS60Config.Instance().ReportConfig.OutputFile;
            string filePath;
            string getFilePath;

            try
            {
                // ExcelOutput クラスにデータをセット
                this._ExcelOutput.SetDailyData(this._DailyStatisticsData, this._AS60ConversionProject, this._AS60ConversionProjectItem, this.CreateChartList(1));
                //振動データのみ記載
                if (this._AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
                {
                    if (this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                        || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || this._AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                    {
                        this._ExcelOutput.SetDailyData(this.CreateChartListVM55_57(GridDataType.Average, PrintMode.Excel));
                        this._ExcelOutput.Channel = this.GetSelectVibrationChannel();
                        this._ExcelOutput.LvLva = this.GetSelectLvLva();
                    }
                    else
                    {
                        this._ExcelOutput.SetDailyData(this.CreateChartListVibration(GridDataType.Average, PrintMode.Excel));
                        this._ExcelOutput.Channel = this.GetSelectVibrationChannel();
                    }
                }
                else if (this._AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Sound)
                {
                    if (Common.IsNL43Series(this._AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(this._AS60ConversionProjectItem.Data.InformationData.MachineName))
                    {
                        this._ExcelOutput.SetDailyData(this.CreateChartListChannel(GridDataType.Average, PrintMode.Excel));
                        this._ExcelOutput.SoundChannel = this.GetSelectSoundChannel();
                    }
                }
                // 保存するブック名を取得
                filePath = this._ExcelOutput.MakeBookSheetFileName(OutputDataType.ExcelDailyAverage);
                this.saveFileDialog.InitialDirectory = outputFile;
                this.saveFileDialog.FileName = filePath;
                this.saveFileDialog.Filter = Properties.Resources.ReportExcelOut;
                this.saveFileDialog.DefaultExt = ".xls";
            }
            // 異常処理
            catch (Exception ex)
            {
                MessageBox.Show(CommonResource.SaveFileError + '\r' + '\n' + ex.Message, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (this.saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this._AS60ConversionProjectItem.Data.InformationData.Memo1 = this.textBoxMemo1.Text;
                this._AS60ConversionProjectItem.Data.InformationData.Memo2 = this.textBoxMemo2.Text;
                this._AS60ConversionProjectItem.Data.InformationData.Memo3 = this.textBoxMemo3.Text;

                try
                {
                    getFilePath = this.saveFileDialog.FileName;
                    //上書きの場合は、ファイルを削除しておかない。途中で落ちると、何もできない。ファイル抹消->新規でいい。
                    //削除処理をしていい
                    this._ExcelOutput.CreateBookSheetCheck(getFilePath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(CommonResource.SaveFileError + '\r' + '\n' + ex.Message, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    AS60Config.Instance().ReportConfig.OutputFile = outputFile;
                    this.saveFileDialog.InitialDirectory = outputFile;
                    return;
                }

                FormWait formWait = new FormWait(false); // ProgressDialog
                formWait.Title = Properties.Resources.ProgressTitle;
                formWait.Message = Properties.Resources.ProgressMsgExcelOutput;
                formWait.Show(this);

                try
                {
                    // Writes the hourly average grids and the time-zone grids, both keyed by tab
                    // index, into one book.
                    this._ExcelOutput.ExcelOutputDailyAverage(this.CreateDataGridViewList(GridDataType.Average), this.CreateDataGridViewList(GridDataType.TimeZone), getFilePath);
                    //以下は落ちても、続開は可能
                    // ダイアログのパスを変更して次回は同じフォルダを指すことに
                    this.saveFileDialog.InitialDirectory = Path.GetDirectoryName(getFilePath);
                    // 最後に選択したフォルダを記憶
                    AS60Config.Instance().ReportConfig.OutputFile = Path.GetDirectoryName(getFilePath);
                }
                finally
                {
                    formWait.Close(); // ProgressDialog 閉じる
                    formWait.Dispose();
                }

                MessageBox.Show(Properties.Resources.SaveExcelOutputMessage, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Excel;
            }
        }
        #endregion
        #endregion
        #endregion

        #region private void buttonDisplay_Click(object sender, EventArgs e) 一覧表示ボタン
        /// <summary>
        /// 一覧表示ボタン
        /// </summary>    
        private void buttonDisplay_Click(object sender, EventArgs e)
        {
            // Only a range that CheckTimeRange accepts reaches UpdateData; when it returns false
            // the current tabs stay as they are.
            if (CheckTimeRange())
            {
                this.UpdateData();
            }
        }
        #endregion

        #region private void buttonExpand_Click(object sender, EventArgs e) 展開ボタン
        /// <summary>
        /// 展開ボタン
        /// </summary>
        private void buttonExpand_Click(object sender, EventArgs e)
        {
            // Expand and Collapse toggle the right panel and keep exactly one of the two buttons
            // enabled; Init starts with Expand disabled.
            this.panelRight.Visible = true;
            this.buttonCollapse.Enabled = true; //縮小ボタン有効化
            this.buttonExpand.Enabled = false; //展開ボタン無効化
        }
        #endregion

        #region private void buttonCollapse_Click(object sender, EventArgs e) 縮小ボタン
        /// <summary>
        /// 縮小ボタン
        /// </summary>
        private void buttonCollapse_Click(object sender, EventArgs e)
        {
            this.panelRight.Visible = false;
            this.buttonCollapse.Enabled = false; //縮小ボタン無効化
            this.buttonExpand.Enabled = true; //展開ボタン有効化
        }
        #endregion

        #region private void buttonYScaleConfig_Click(object sender, EventArgs e) Y目盛指定の変更
        /// <summary>
        /// Y目盛指定の変更
        /// </summary>
        private void buttonYScaleConfig_Click(object sender, EventArgs e)
        {
            // Edits the item's daily Y scale in a modal dialog, which the using block disposes.
            using (FormGraphConfigBasic formGraphConfigBasic = new FormGraphConfigBasic())
            {
                formGraphConfigBasic.YScaleItem = this._AS60ConversionProjectItem.Report.DailyScale;
                formGraphConfigBasic.SetAnotherUnit("");
                if (formGraphConfigBasic.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // ダイアログから値をSetする
                    this._AS60ConversionProjectItem.Report.DailyScale = formGraphConfigBasic.YScaleItem;
                    // Accepting a new scale reruns the range check and, if it passes, the whole
                    // tally.
                    if (this.CheckTimeRange())
                    {
                        this.UpdateData();
                    }
                }
            }
        }
        #endregion

        #region private void textBoxMemo_Validated(object sender, EventArgs e) Memo Validated
        /// <summary>
        /// Memo Validated
        /// </summary>
        /// <param name="sender">送り主</param>
        /// <param name="e">イベント</param>
        private void textBoxMemo_Validated(object sender, EventArgs e)
        {
            //単発でメモ欄にReportから各Dispに飛ばすのは問題	あり	
            if (this._OnUpdateMemoDaily != null)
            {
                // Passes the validated box and the held item to the host; the cast yields null
                // when the sender is not a TextBox.
                this._OnUpdateMemoDaily(sender as TextBox, this._AS60ConversionProjectItem);
            }
        }
        #endregion
        #endregion

        #region public void Clear() 表示データの破棄
        /// <summary>
        /// 表示データの破棄
        /// </summary>
        public void Clear()
        {
            // Disposes each day control but leaves the dictionary entries and the tab pages in
            // place.
            foreach (KeyValuePair<int, UserControlDispData> de in this._UserControlDispDataList)
            {
                de.Value.Dispose();
            }
        }
        #endregion

        #region コンポーネント
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components, then the base class disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlDailyReport));
            Drameza.ELVERIX.AS60.DataProcess.ReportDisplay reportDisplay1 = new Drameza.ELVERIX.AS60.DataProcess.ReportDisplay();
            this.contextMenuStripText = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemTextCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTextAverage = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripExcel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemExcelCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExcelAverage = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripPrint = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemPrintCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPrintAverage = new System.Windows.Forms.ToolStripMenuItem();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.panelFill = new System.Windows.Forms.Panel();
            this.tabControlDate = new System.Windows.Forms.TabControl();
            this.tabPageDate1 = new System.Windows.Forms.TabPage();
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
            this.groupBoxMeasureInfo = new System.Windows.Forms.GroupBox();
            this.textBoxInstrumentID = new System.Windows.Forms.TextBox();
            this.textBoxSerialID = new System.Windows.Forms.TextBox();
            this.textBoxMeasure = new System.Windows.Forms.TextBox();
            this.labelInstrumentID = new System.Windows.Forms.Label();
            this.labelSerialID = new System.Windows.Forms.Label();
            this.labelMeasure = new System.Windows.Forms.Label();
            this.groupBoxMemo = new System.Windows.Forms.GroupBox();
            this.buttonYAxisConfig = new System.Windows.Forms.Button();
            this.textBoxMemo3 = new System.Windows.Forms.TextBox();
            this.textBoxMemo2 = new System.Windows.Forms.TextBox();
            this.textBoxMemo1 = new System.Windows.Forms.TextBox();
            this.labelMemo3 = new System.Windows.Forms.Label();
            this.labelMemo2 = new System.Windows.Forms.Label();
            this.labelMemo1 = new System.Windows.Forms.Label();
            this.folderBrowserDialogTextOutput = new System.Windows.Forms.FolderBrowserDialog();
            this.labelDispRange = new System.Windows.Forms.Label();
            this.dateTimePickerDispRangeStart = new System.Windows.Forms.DateTimePicker();
            this.labelDispRangeFrom = new System.Windows.Forms.Label();
            this.dateTimePickerDispRangeEnd = new System.Windows.Forms.DateTimePicker();
            this.buttonDisplay = new System.Windows.Forms.Button();
            this.buttonRangePrevious = new System.Windows.Forms.Button();
            this.buttonDayPrevious = new System.Windows.Forms.Button();
            this.buttonHourPrevious = new System.Windows.Forms.Button();
            this.buttonHourNext = new System.Windows.Forms.Button();
            this.buttonDayNext = new System.Windows.Forms.Button();
            this.buttonRangeNext = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonTextOutput = new System.Windows.Forms.Button();
            this.buttonExcelOutput = new System.Windows.Forms.Button();
            this.buttonCollapse = new System.Windows.Forms.Button();
            this.buttonExpand = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.comboBoxPeriodMode = new System.Windows.Forms.ComboBox();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.comboBoxOutputMode = new System.Windows.Forms.ComboBox();
            this.buttonOutput = new System.Windows.Forms.Button();
            this.panelDataRange = new System.Windows.Forms.Panel();
            this.labelOver = new System.Windows.Forms.Label();
            this.textBoxDataRangeEnd = new System.Windows.Forms.TextBox();
            this.labelDataRangeFrom = new System.Windows.Forms.Label();
            this.textBoxDataRangeStart = new System.Windows.Forms.TextBox();
            this.labelDataRange = new System.Windows.Forms.Label();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.userControlDispData = new UserControlDispData();
            this.contextMenuStripText.SuspendLayout();
            this.contextMenuStripExcel.SuspendLayout();
            this.contextMenuStripPrint.SuspendLayout();
            this.panelFill.SuspendLayout();
            this.tabControlDate.SuspendLayout();
            this.tabPageDate1.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.groupBoxLvLva.SuspendLayout();
            this.groupBoxChannel.SuspendLayout();
            this.groupBoxMeasureInfo.SuspendLayout();
            this.groupBoxMemo.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelDataRange.SuspendLayout();
            this.SuspendLayout();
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
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // panelFill
            // 
            this.panelFill.Controls.Add(this.tabControlDate);
            resources.ApplyResources(this.panelFill, "panelFill");
            this.panelFill.Name = "panelFill";
            // 
            // tabControlDate
            // 
            this.tabControlDate.Controls.Add(this.tabPageDate1);
            resources.ApplyResources(this.tabControlDate, "tabControlDate");
            this.tabControlDate.Name = "tabControlDate";
            this.tabControlDate.SelectedIndex = 0;
            this.tabControlDate.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlDate_Selected);
            // 
            // tabPageDate1
            // 
            this.tabPageDate1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDate1.Controls.Add(this.userControlDispData);
            resources.ApplyResources(this.tabPageDate1, "tabPageDate1");
            this.tabPageDate1.Name = "tabPageDate1";
            // 
            // panelRight
            // 
            this.panelRight.BackColor = System.Drawing.SystemColors.Control;
            this.panelRight.Controls.Add(this.groupBoxLvLva);
            this.panelRight.Controls.Add(this.groupBoxChannel);
            this.panelRight.Controls.Add(this.groupBoxMeasureInfo);
            this.panelRight.Controls.Add(this.groupBoxMemo);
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
            // groupBoxMemo
            // 
            this.groupBoxMemo.Controls.Add(this.buttonYAxisConfig);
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
            // buttonYAxisConfig
            // 
            resources.ApplyResources(this.buttonYAxisConfig, "buttonYAxisConfig");
            this.buttonYAxisConfig.Name = "buttonYAxisConfig";
            this.buttonYAxisConfig.UseVisualStyleBackColor = true;
            this.buttonYAxisConfig.Click += new System.EventHandler(this.buttonYScaleConfig_Click);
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
            // labelDispRange
            // 
            resources.ApplyResources(this.labelDispRange, "labelDispRange");
            this.labelDispRange.Name = "labelDispRange";
            // 
            // dateTimePickerDispRangeStart
            // 
            resources.ApplyResources(this.dateTimePickerDispRangeStart, "dateTimePickerDispRangeStart");
            this.dateTimePickerDispRangeStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerDispRangeStart.Name = "dateTimePickerDispRangeStart";
            this.dateTimePickerDispRangeStart.ValueChanged += new System.EventHandler(this.dateTimePickerDispRange_ValueChanged);
            // 
            // labelDispRangeFrom
            // 
            resources.ApplyResources(this.labelDispRangeFrom, "labelDispRangeFrom");
            this.labelDispRangeFrom.Name = "labelDispRangeFrom";
            // 
            // dateTimePickerDispRangeEnd
            // 
            resources.ApplyResources(this.dateTimePickerDispRangeEnd, "dateTimePickerDispRangeEnd");
            this.dateTimePickerDispRangeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerDispRangeEnd.Name = "dateTimePickerDispRangeEnd";
            this.dateTimePickerDispRangeEnd.ValueChanged += new System.EventHandler(this.dateTimePickerDispRange_ValueChanged);
            // 
            // buttonDisplay
            // 
            resources.ApplyResources(this.buttonDisplay, "buttonDisplay");
            this.buttonDisplay.ForeColor = System.Drawing.Color.Blue;
            this.buttonDisplay.Name = "buttonDisplay";
            this.buttonDisplay.UseVisualStyleBackColor = true;
            this.buttonDisplay.Click += new System.EventHandler(this.buttonDisplay_Click);
            // 
            // buttonRangePrevious
            // 
            resources.ApplyResources(this.buttonRangePrevious, "buttonRangePrevious");
            this.buttonRangePrevious.Name = "buttonRangePrevious";
            this.buttonRangePrevious.UseVisualStyleBackColor = true;
            this.buttonRangePrevious.Click += new System.EventHandler(this.buttonRangePrevious_Click);
            // 
            // buttonDayPrevious
            // 
            resources.ApplyResources(this.buttonDayPrevious, "buttonDayPrevious");
            this.buttonDayPrevious.Name = "buttonDayPrevious";
            this.buttonDayPrevious.UseVisualStyleBackColor = true;
            // 
            // buttonHourPrevious
            // 
            resources.ApplyResources(this.buttonHourPrevious, "buttonHourPrevious");
            this.buttonHourPrevious.Name = "buttonHourPrevious";
            this.buttonHourPrevious.UseVisualStyleBackColor = true;
            // 
            // buttonHourNext
            // 
            resources.ApplyResources(this.buttonHourNext, "buttonHourNext");
            this.buttonHourNext.Name = "buttonHourNext";
            this.buttonHourNext.UseVisualStyleBackColor = true;
            // 
            // buttonDayNext
            // 
            resources.ApplyResources(this.buttonDayNext, "buttonDayNext");
            this.buttonDayNext.Name = "buttonDayNext";
            this.buttonDayNext.UseVisualStyleBackColor = true;
            // 
            // buttonRangeNext
            // 
            resources.ApplyResources(this.buttonRangeNext, "buttonRangeNext");
            this.buttonRangeNext.Name = "buttonRangeNext";
            this.buttonRangeNext.UseVisualStyleBackColor = true;
            this.buttonRangeNext.Click += new System.EventHandler(this.buttonRangeNext_Click);
            // 
            // buttonPrint
            // 
            resources.ApplyResources(this.buttonPrint, "buttonPrint");
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonTextOutput
            // 
            resources.ApplyResources(this.buttonTextOutput, "buttonTextOutput");
            this.buttonTextOutput.Name = "buttonTextOutput";
            this.buttonTextOutput.UseVisualStyleBackColor = true;
            this.buttonTextOutput.Click += new System.EventHandler(this.buttonTextOutput_Click);
            // 
            // buttonExcelOutput
            // 
            resources.ApplyResources(this.buttonExcelOutput, "buttonExcelOutput");
            this.buttonExcelOutput.Name = "buttonExcelOutput";
            this.buttonExcelOutput.UseVisualStyleBackColor = true;
            this.buttonExcelOutput.Click += new System.EventHandler(this.buttonExcelOutput_Click);
            // 
            // buttonCollapse
            // 
            resources.ApplyResources(this.buttonCollapse, "buttonCollapse");
            this.buttonCollapse.Name = "buttonCollapse";
            this.buttonCollapse.UseVisualStyleBackColor = true;
            this.buttonCollapse.Click += new System.EventHandler(this.buttonCollapse_Click);
            // 
            // buttonExpand
            // 
            resources.ApplyResources(this.buttonExpand, "buttonExpand");
            this.buttonExpand.Name = "buttonExpand";
            this.buttonExpand.UseVisualStyleBackColor = true;
            this.buttonExpand.Click += new System.EventHandler(this.buttonExpand_Click);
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
            this.panelTop.Controls.Add(this.buttonDisplay);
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
            this.panelDataRange.Controls.Add(this.textBoxDataRangeEnd);
            this.panelDataRange.Controls.Add(this.labelDataRangeFrom);
            this.panelDataRange.Controls.Add(this.textBoxDataRangeStart);
            this.panelDataRange.Controls.Add(this.labelDataRange);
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
            // textBoxDataRangeEnd
            // 
            resources.ApplyResources(this.textBoxDataRangeEnd, "textBoxDataRangeEnd");
            this.textBoxDataRangeEnd.Name = "textBoxDataRangeEnd";
            this.textBoxDataRangeEnd.ReadOnly = true;
            this.textBoxDataRangeEnd.TabStop = false;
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
            // saveFileDialog
            // 
            this.saveFileDialog.AutoUpgradeEnabled = false;
            this.saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog_FileOk);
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
            // UserControlDailyReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelFill);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelTop);
            this.Name = "UserControlDailyReport";
            this.contextMenuStripText.ResumeLayout(false);
            this.contextMenuStripExcel.ResumeLayout(false);
            this.contextMenuStripPrint.ResumeLayout(false);
            this.panelFill.ResumeLayout(false);
            this.tabControlDate.ResumeLayout(false);
            this.tabPageDate1.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.groupBoxLvLva.ResumeLayout(false);
            this.groupBoxLvLva.PerformLayout();
            this.groupBoxChannel.ResumeLayout(false);
            this.groupBoxChannel.PerformLayout();
            this.groupBoxMeasureInfo.ResumeLayout(false);
            this.groupBoxMeasureInfo.PerformLayout();
            this.groupBoxMemo.ResumeLayout(false);
            this.groupBoxMemo.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelDataRange.ResumeLayout(false);
            this.panelDataRange.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
