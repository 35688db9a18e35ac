/*
 * Main window of the report viewer: it loads either a project folder or a single store file into a
 * shared conversion project, then builds one daily and one period report control per visible item,
 * each on its own tab. Menu commands, drag and drop, and command-line arguments all go through
 * CheckOverwrite and then OpenSelectFolder or OpenSelectFile, which call ClearData before loading.
 * _ProjectDataList maps each project item index to its report slot, or to -1 when the item is
 * hidden, and memo saving and memo syncing both look up controls through it. Progress events from
 * the project drive a FormWait dialog, and window layout and the selected report tab are saved to
 * the shared config on close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Report;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Drameza.ELVERIX.AS60.Analysis;

namespace Drameza.ELVERIX.AS60.Report
{
	/// <summary>
	/// レポートメイン
	/// </summary>
	public partial class FormReportMain : Form
	{
		#region 定義
		/// <summary>
		/// Executable started by buttonMoveDataProcess_Click; it is resolved against the
		/// application's startup folder.
		/// </summary>
		const string DataManageExe = @"AS-60data_management.exe";
		/// <summary>
		/// Extension that marks a project: a folder holding such a file, or a file with it, is
		/// opened as a project rather than as store data.
		/// </summary>
		const string ProjectFileExtension = ".rnp";
		/// <summary>
		/// GDI raster operation that copies the source pixels unchanged; passed to BitBlt in
		/// SetGraphicClipboard.
		/// </summary>
		const int SRCCOPY = 0x00CC0020;
		#endregion

		#region 変数
		/// <summary>
		/// Set only when the data-management program is being launched; while true, FormClosing
		/// skips the save prompt and FormClosed skips Cleanup.
		/// </summary>
		bool SwitchExe;
		/// <summary>
		/// Replaced with a new instance by Init on every ClearData, so any reference to the old one
		/// goes stale after a new load.
		/// </summary>
		private AS60ConversionProject _AS60ConversionProject;
		/// <summary>
		/// Keyed by report slot 0..n-1; the period dictionary always gets the same keys, so code
		/// indexes both with one slot number.
		/// </summary>
		private Dictionary<int, UserControlDailyReport> _UserControlDailyReportList;
		private Dictionary<int, UserControlPeriodReport> _UserControlPeriodReportList;
		/// <summary>
		/// Project item index to report slot, or -1 for items whose ReportVisble is false; rebuilt
		/// on each load.
		/// </summary>
		private Dictionary<int, int> _ProjectDataList = new Dictionary<int, int>();
		/// <summary>
		/// Exists only between a Start or ProjectLoad event and the following Close event; null
		/// otherwise.
		/// </summary>
		private FormWait _ProgressDialogForm;
		private FormDispConfig _FormDispConfig;
		/// <summary>
		/// Set by the progress dialog's cancel event and polled inside DoStoreEventHandler after
		/// DoEvents.
		/// </summary>
		private bool _Canceld;
		#endregion
    
		#region デザイナの関数
		/// <summary>
		/// Native block copy between device contexts, used to grab the form's on-screen pixels into
		/// a bitmap.
		/// </summary>
		[DllImport("gdi32.dll")]
		protected static extern bool BitBlt(IntPtr hdcDest, int nXDest,
			int nYDest, int nWidth, int nHeight, IntPtr hdcSrc,
			int nXSrc, int nYSrc, int dwRop);
		#endregion

		#region 公開関数

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormReportMain()
		{
			// Must run first, because Init and SetParam use the menu item and dialogs that it
			// creates.
			InitializeComponent();

			Init();
			SetParam();

			// The title gets one suffix per enabled flag, so with both set it ends in " + RT +
			// VM"; the About box later shows this text.
			if (HaspInfo.Instance().AS60RT)
			{
				this.Text += " + RT";
			}
			if (HaspInfo.Instance().AS60VM)
			{
				this.Text += " + VM";
			}
		}
		/// <summary>
		/// ツールストリップメニュー
		/// 「ファイル」：プロジェクトを開くを押した場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ToolStripMenuItemOpenProject_Click(object sender, EventArgs e)
		{
			// Drops are refused while the folder dialog is open, and re-enabled on every exit
			// path.
			AllowDrop = false;
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				// A true result means the user chose to keep the current project, so the open is
				// abandoned.
				if (CheckOverwrite(false))
				{
					AllowDrop = true;
					return;
				}
				OpenSelectFolder(folderBrowserDialog.SelectedPath);
				// The chosen folder is remembered in the config and reused as the dialog's
				// starting folder next time.
				AS60Config.Instance().CommonConfig.ProjectOpen = folderBrowserDialog.SelectedPath;
				folderBrowserDialog.SelectedPath = AS60Config.Instance().CommonConfig.ProjectOpen;
			}
			AllowDrop = true;
		}
		/// <summary>
		/// ツールストリップメニュー
		/// 「ファイル」：ストアデータを開くを押した場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ToolStripMenuItemOpenStoreData_Click(object sender, EventArgs e)
		{
			// Same flow as opening a project, but for a single store file.
			AllowDrop = false;
			if (openStoreFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (CheckOverwrite(false))
				{
					AllowDrop = true;
					return;
				}
				OpenSelectFile(openStoreFileDialog.FileName);
				// Only the file's folder is remembered, so the next dialog starts there.
				AS60Config.Instance().CommonConfig.StoreFile = Path.GetDirectoryName(openStoreFileDialog.FileName);
				openStoreFileDialog.InitialDirectory = AS60Config.Instance().CommonConfig.StoreFile;
			}
			AllowDrop = true;
		}
		/// <summary>
		/// ツールストリップメニュー
		/// 「上書き保存」を押した場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void toolStripMenuItemOverWrite_Click(object sender, EventArgs e)
		{
			// Saving is blocked when the license check rejects an item's machine type.
			if (CheckVX55RTError())
			{
				return;
			}

			// Memo text is copied from the report controls into the project items before they are
			// written.
			OverwriteMemo();
			try
			{
				_AS60ConversionProject.SaveProjectFileOverwrite();
				MessageBox.Show(Properties.Resources.FormMain_SaveComplete, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception)
			{
				// Any exception from the save shows one generic error message; nothing is
				// rethrown.
				MessageBox.Show(CommonResource.SaveFileError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// ツールストリップメニュー
		/// 「終了」のを押した場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ToolStripMenuItemClose_Click(object sender, EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// 画面イメージをクリップボードへコピー
		/// </summary>
		/// <param name="ctlGrp"></param>
		/// <param name="clientRectangleWidth"></param>
		/// <param name="clientRectangleHeight"></param>
		protected void SetGraphicClipboard(Graphics ctlGrp, int clientRectangleWidth, int clientRectangleHeight)
		{
			// The bitmap matches the client size and uses the form graphics' resolution.
			Bitmap bitmap = new Bitmap(clientRectangleWidth, clientRectangleHeight, ctlGrp);
			IntPtr srcHdc = ctlGrp.GetHdc();
			Graphics bitmapGraphics = Graphics.FromImage(bitmap);
			IntPtr destHdc = bitmapGraphics.GetHdc();
			// Copies the whole bitmap area from the top-left of the source device context.
			BitBlt(destHdc, 0, 0, bitmap.Width, bitmap.Height, srcHdc, 0, 0, SRCCOPY);
			// Both device-context handles are released before the Graphics objects are disposed.
			ctlGrp.ReleaseHdc(srcHdc);
			bitmapGraphics.ReleaseHdc(destHdc);
			bitmapGraphics.Dispose();
			// The Graphics passed in is disposed here, so callers must not use it after this call.
			ctlGrp.Dispose();
			Clipboard.SetData(DataFormats.Bitmap, bitmap);
		}
		/// <summary>
		/// ツールストリップメニュー
		/// 「グラフのコピー」を押した場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ToolStripMenuItemCopyGraph_Click(object sender, EventArgs e)
		{
			// Repaints first, so the copy does not pick up a menu drop-down that has just closed.
			Refresh();
			// With no reports loaded there is no chart to copy.
			if (_UserControlDailyReportList.Count <= 0)
			{
				return;
			}
			// Tab 0 of the outer tab control holds the period reports, so its inner tab index
			// selects the period control; tab 1 holds the daily reports.
			if (tabControlReport.SelectedIndex == 0)
			{
				_UserControlPeriodReportList[tabControlPeriodFileName.SelectedIndex].CopyChartClipBoard();
			}
			else
			{
				_UserControlDailyReportList[tabControlDailyFileName.SelectedIndex].CopyChartClipBoard();
			}
		}
		/// <summary>
		/// ツールストリップメニュー
		/// 「画面イメージのコピー」を押した場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ToolStripMenuItemCopyScreen_Click(object sender, EventArgs e)
		{
			Refresh();
			// CreateGraphics gives a new Graphics object, which SetGraphicClipboard disposes.
			SetGraphicClipboard(this.CreateGraphics(), ClientRectangle.Width, ClientRectangle.Height);
		}
		/// <summary>
		/// ツールストリップメニュー
		/// 「測定情報...」を押した場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ToolStripMenuItemMeasInfo_Click(object sender, EventArgs e)
		{
			FormMeasInfo formMeasInfo = new FormMeasInfo();
			// The dialog gets the current project object, not a copy made here.
			formMeasInfo.SetAS60ConversionProject(_AS60ConversionProject);
			AllowDrop = false;
			formMeasInfo.ShowDialog();
			formMeasInfo.Dispose();
			AllowDrop = true;
		}
		/// <summary>
		/// ツールストリップメニュー
		/// 「集計設定...」を押した場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ToolStripMenuItemSetCalc_Click(object sender, EventArgs e)
		{
			FormCalcConfig formCalcConfig = new FormCalcConfig();
			AllowDrop = false;
			// Cancel leaves the report buttons as they were; only OK refreshes them.
			if (formCalcConfig.ShowDialog() == DialogResult.OK)
			{
				if (_UserControlDailyReportList.Count >= 1)
				{
					// Each slot has one daily and one period control, so one loop index updates
					// both.
					for (int i = 0; i <= _UserControlDailyReportList.Count - 1; i++)
					{
						_UserControlDailyReportList[i].UpdateButtonDispEnabled(true);
						_UserControlPeriodReportList[i].UpdateButtonDispEnabled(true);
					}
				}
			}
			formCalcConfig.Dispose();
			formCalcConfig = null;
			AllowDrop = true;
		}
		/// <summary>
		/// ツールストリップメニュー
		/// 「グラフ表示設定...」を押した場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ToolStripMenuItemSetDisp_Click(object sender, EventArgs e)
		{
			// Kept in a field while the dialog is open and set back to null afterwards.
			_FormDispConfig = new FormDispConfig();
			_FormDispConfig.AS60ConversionProject = _AS60ConversionProject;
			// The selected inner tab of whichever report page is showing tells the dialog which
			// item is current.
			if (tabControlReport.SelectedIndex == 0)
			{
				_FormDispConfig.SetSelectNum(tabControlPeriodFileName.SelectedIndex);
			}
			else
			{
				_FormDispConfig.SetSelectNum(tabControlDailyFileName.SelectedIndex);
			}
			AllowDrop = false;
			if (_FormDispConfig.ShowDialog() == DialogResult.OK)
			{
				// On OK the form takes the project reference back from the dialog, since the
				// dialog may have changed it.
				_AS60ConversionProject = _FormDispConfig.AS60ConversionProject;
				if (_UserControlDailyReportList.Count >= 1)
				{
					for (int i = 0; i <= _UserControlDailyReportList.Count - 1; i++)
					{
						_UserControlDailyReportList[i].UpdateButtonDispEnabled(true);
						_UserControlPeriodReportList[i].UpdateButtonDispEnabled(true);
					}
				}
			}
			_FormDispConfig.Dispose();
			_FormDispConfig = null;
			AllowDrop = true;
		}
		/// <summary>
		/// ツールストリップメニュー
		/// 「オーバーオール水準集計区間設定...」を押した場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ToolStripMenuItemSetTally_Click(object sender, EventArgs e)
		{
			FormTallyConfig formTallyConfig = new FormTallyConfig();
			AllowDrop = false;
			if (formTallyConfig.ShowDialog() == DialogResult.OK)
			{
				if (_UserControlDailyReportList.Count >= 1)
				{
					for (int i = 0; i <= _UserControlDailyReportList.Count - 1; i++)
					{
						_UserControlDailyReportList[i].UpdateButtonDispEnabled(true);
						_UserControlPeriodReportList[i].UpdateButtonDispEnabled(true);
					}
				}
			}
			formTallyConfig.Dispose();
			AllowDrop = true;
		}
		/// <summary>
		/// ツールストリップメニュー
		/// 「備考設定...」を押した場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ToolStripMenuItemSetMemo_Click(object sender, EventArgs e)
		{
			FormMemoNameConfig formMemoNameConfig = new FormMemoNameConfig();
			AllowDrop = false;
			if (formMemoNameConfig.ShowDialog() == DialogResult.OK)
			{
				// No count guard is needed here: with no reports the loop body never runs.
				for (int i = 0; i <= _UserControlDailyReportList.Count - 1; i++)
				{
					_UserControlDailyReportList[i].UpdateMemoName();
					_UserControlPeriodReportList[i].UpdateMemoName();
				}
			}
			formMemoNameConfig.Dispose();
			AllowDrop = true;
		}
		/// <summary>
		/// ツールストリップメニュー
		/// 「ヘルプ」を押した場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ToolStripMenuItemHelpDisp_Click(object sender, EventArgs e)
		{
			// The help file is expected next to the executable; any failure to start it, including
			// a missing file, shows the error box.
			string helpFile = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + Path.DirectorySeparatorChar;
			try
			{
				helpFile += CommonResource.HelpFileName;
				System.Diagnostics.Process.Start(helpFile);
			}
			catch (Exception)
			{
				MsgShow(Properties.Resources.HelpOpenErrorMessage,
				CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// ツールストリップメニュー
		/// 「バージョン情報...」を押した場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ToolStripMenuItemHelpVer_Click(object sender, EventArgs e)
		{
			FormAbout FormAbout = new FormAbout();
			// The title, including any licence suffixes, becomes the product text in the About
			// box.
			FormAbout.ProductNameVersion = this.Text;
			AllowDrop = false;
			FormAbout.ShowDialog();
			FormAbout.Dispose();
			AllowDrop = true;
		}
		/// <summary>
		/// プロジェクト出力ボタンを押した場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void buttonMoveDataProcess_Click(object sender, EventArgs e)
		{
			// Set before saving, so the Close() call at the end skips the save prompt in
			// FormClosing and the Cleanup in FormClosed.
			SwitchExe = true;

			// A project still in a temporary folder is saved as a new project file after its memos
			// are written.
			if (_AS60ConversionProject.TemporaryFolder)
			{
				OverwriteMemo();
				_AS60ConversionProject.SaveProjectFile();
			}
			else
			{
				// For a saved project, a true result from CheckOverwrite (Cancel or a licence
				// block) stops the launch and clears the flag again.
				if (CheckOverwrite(true))
				{
					SwitchExe = false;
					return;
				}
				// The project file is rewritten here whether or not the user saved memos in the
				// prompt.
				_AS60ConversionProject.SaveProjectFileOverwrite();
			}

			// Window layout is saved here, because FormClosing skips it while SwitchExe is true.
			SaveXMLFile();

			_AS60ConversionProject.ScreenTransition();
			// With at least one item, the project name goes to the program as its command-line
			// argument; otherwise it starts with no argument.
			if (_AS60ConversionProject.Count > 0)
			{
				Process.Start(Path.Combine(System.Windows.Forms.Application.StartupPath, DataManageExe), _AS60ConversionProject.CommandLineProjectName);
			}
			else
			{
				Process.Start(Path.Combine(System.Windows.Forms.Application.StartupPath, DataManageExe));
			}
			Close();
		}
		/// <summary>
		/// ドラック＆ドロップ：ドラッグが入ったとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void FormReportMain_DragEnter(object sender, DragEventArgs e)
		{
			// Only file drops are accepted; other data leaves the effect at none, so the drop is
			// refused.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
		}
		/// <summary>
		/// ドラック＆ドロップ：ドロップしたとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void FormReportMain_DragDrop(object sender, DragEventArgs e)
		{
			string[] filePaths = (string[])e.Data.GetData(DataFormats.FileDrop);
			// More than one dropped path clears the current data before the error is shown, and
			// leaves overwrite save disabled.
			if (filePaths.Length >= 2)
			{
				ClearData();
				MessageBox.Show(Properties.Resources.FileDragAndDropError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				toolStripMenuItemOverWrite.Enabled = false;
				return;
			}
			if (CheckOverwrite(false))
			{
				return;
			}
			// A folder holding a project file opens as a project, any other folder goes to
			// OpenSelectFile; a project file opens its containing folder.
			if (Directory.Exists(filePaths[0]))
			{
				if (IsProjectDirectory(filePaths[0]))
				{
					OpenSelectFolder(filePaths[0]);
				}
				else
				{
					OpenSelectFile(filePaths[0]);
				}
			}
			else if (File.Exists(filePaths[0]))
			{
				if (IsProjecFile(filePaths[0]))
				{
					OpenSelectFolder(Path.GetDirectoryName(filePaths[0]));
				}
				else
				{
					OpenSelectFile(filePaths[0]);
				}
			}
		}
		/// <summary>
		/// フォームロード時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void FormReportMain_Load(object sender, EventArgs e)
		{
			// The wait cursor is shown only while the saved window layout is applied.
			System.Windows.Forms.Cursor saveCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			SetFormParam();
			System.Windows.Forms.Cursor.Current = saveCursor;
			// Element 0 is the program itself, so a length of 2 means one path was passed and 3 or
			// more means several, which is refused.
			string[] files = System.Environment.GetCommandLineArgs();
			if (files.Length >= 3)
			{
				MsgShow(Properties.Resources.FileDragAndDropError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				toolStripMenuItemOverWrite.Enabled = false;
				return;
			}
			if (files.Length == 2)
			{
				// A path that is neither an existing folder nor an existing file is ignored
				// without a message.
				if (Directory.Exists(files[1]))
				{
					if (IsProjectDirectory(files[1]))
					{
						OpenSelectFolder(files[1]);
					}
					else
					{
						OpenSelectFile(files[1]);
					}
				}
				else if (File.Exists(files[1]))
				{
					if (IsProjecFile(files[1]))
					{
						OpenSelectFolder(Path.GetDirectoryName(files[1]));
					}
					else
					{
						OpenSelectFile(files[1]);
					}
				}
			}
			// With no tabs the index is -1, which is stored as mode 0; otherwise the tab index
			// itself becomes the mode value, e.g. tab 1 gives value 1.
			if (-1 == tabControlPeriodFileName.SelectedIndex)
			{
				Common.StoreModePeriod = (StoreMeasurementMode)Enum.ToObject(typeof(StoreMeasurementMode), 0);
			}
			else
			{
				Common.StoreModePeriod = (StoreMeasurementMode)Enum.ToObject(typeof(StoreMeasurementMode), tabControlPeriodFileName.SelectedIndex);
			}
			if (-1 == tabControlDailyFileName.SelectedIndex)
			{
				Common.StoreModeDaily = (StoreMeasurementMode)Enum.ToObject(typeof(StoreMeasurementMode), 0);
			}
			else
			{
				Common.StoreModeDaily = (StoreMeasurementMode)Enum.ToObject(typeof(StoreMeasurementMode), tabControlDailyFileName.SelectedIndex);
			}
		}
		/// <summary>
		/// フォーム閉じるボタンクリック処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void FormReportMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// When the user is prompted, a true result from CheckOverwrite cancels the close; the
			// layout is saved either way.
			if (!SwitchExe)
			{
				e.Cancel = CheckOverwrite(false);
				SwitchExe = false;
				SaveXMLFile();
			}
		}
		/// <summary>
		/// メモ欄の上書きチェック
		/// </summary>
		private bool CheckOverwriteMemo()
		{
			// Returns true at the first slot whose daily or period control reports a memo change;
			// with no reports it returns false.
			for (int i = 0; i <= _UserControlDailyReportList.Count - 1; i++)
			{
				if (_UserControlDailyReportList[i].CheckOverwriteMemo() || _UserControlPeriodReportList[i].CheckOverwriteMemo())
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// データ選択（フォルダー）
		/// </summary>
		/// <param name="filePath"></param>
		private void OpenSelectFolder(string filePath)
		{
			string msg = "";
			// The old project and all report tabs are discarded before loading, even when the load
			// then fails.
			ClearData();
			AllowDrop = false;
			// The form is disabled while loading; the finally block always enables it again.
			Enabled = false;
			try
			{
				_AS60ConversionProject.LoadProjectFile(filePath);
				// Only a project that is not in a temporary folder can be saved in place.
				if (!_AS60ConversionProject.TemporaryFolder)
				{
					toolStripMenuItemOverWrite.Enabled = true;
				}
				else
				{
					toolStripMenuItemOverWrite.Enabled = false;
				}
			}
			catch (StoreDataException e)
			{
				Activate();
				Refresh();
				// The first switch picks the text for the error; the second picks the icon and
				// title.
				switch (e.StoreException)
				{
					case StoreError.CheckOff:
						msg = CommonResource.S01ErrorMessage;
						break;
					case StoreError.PauseData:
						msg = CommonResource.S02ErrorMessage;
						break;
					case StoreError.PauseNon:
						msg = CommonResource.S24ErrorMessage;
						// This case leaves the whole method once the finally block has run, so the
						// project name and tabs are not rebuilt.
						return;
					case StoreError.LNConfig:
						msg = CommonResource.S06ErrorMessage;
						break;
					case StoreError.SoundConv:
						msg = CommonResource.S07ErrorMessage;
						break;
					case StoreError.DiskFull:
						msg = CommonResource.S09ErrorMessage;
						break;
					case StoreError.NonFile:
						msg = CommonResource.S10ErrorMessage;
						break;
					case StoreError.Busy:
						msg = CommonResource.S11ErrorMessage;
						break;
					case StoreError.ReportOff:
						msg = CommonResource.S12ErrorMessage;
						break;
					case StoreError.VersionError:
						msg = CommonResource.S26ErrorMessage;
						break;
					default:
						msg = e.Message;
						break;
				}
				switch (e.StoreException)
				{
					// These two errors are shown as warnings; loading then continues, and the tabs
					// are built from whatever the project holds.
					case StoreError.PauseData:
					case StoreError.LNConfig:
						MsgShow(msg, CommonResource.WarnigTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;
					// For a cancel, the fixed cancel text is shown instead of the text chosen
					// above.
					case StoreError.Cancel:
						MsgShow(CommonResource.StoreCancel, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
						break;
					default:
						MsgShow(msg, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
						break;
				}
			}
			finally
			{
				Activate();
				Refresh();
				AllowDrop = true;
				Enabled = true;
			}
			// The saved project name wins; the temporary name is used only when the saved name is
			// empty.
			textBoxProjectName.Text = _AS60ConversionProject.ProjectName;
			if (textBoxProjectName.Text == "" && _AS60ConversionProject.TempProjectName != "")
			{
				textBoxProjectName.Text = _AS60ConversionProject.TempProjectName;
			}
			// With no reports the tabs stay empty and the no-data labels stay visible.
			if (_AS60ConversionProject.ReportCount <= 0)
			{
				return;
			}
			labelPeriodNoData.Visible = false;
			labelDailyNoData.Visible = false;
			AllowDrop = false;
			try
			{
				// Example: items with ReportVisble true, false, true give the map {0:0, 1:-1, 2:1}
				// and two tabs in each tab control.
				_ProjectDataList.Clear();
				int reportNum = 0;
				for (int i = 0; i <= _AS60ConversionProject.Count - 1; i++)
				{
					if (_AS60ConversionProject[i].ReportVisble)
					{
						_ProjectDataList.Add(i, reportNum);
						_UserControlDailyReportList.Add(reportNum, new UserControlDailyReport(this));
						// Daily tabs show the store file name as stored; period tabs use only the
						// file-name part.
						tabControlDailyFileName.TabPages.Add(new TabPage(_AS60ConversionProject[i].Data.InformationData.StoreFileName));
						_UserControlDailyReportList[reportNum].Dock = DockStyle.Fill;
						tabControlDailyFileName.TabPages[reportNum].Controls.Add(_UserControlDailyReportList[reportNum]);
						tabControlDailyFileName.TabPages[reportNum].Text = _AS60ConversionProject[i].Data.InformationData.StoreFileName;
						// The memo event lets an edit in one report be copied to its counterpart
						// through UpdateMemo.
						_UserControlDailyReportList[reportNum].OnUpdateMemoDaily += new UpdateMemoDaily(DoUpdateMemoDaily);
						// Report commands disable or enable the whole form through DoOnCommand.
						_UserControlDailyReportList[reportNum].OnCommandRun += new GraphRunDaily(DoOnCommand);
						_UserControlDailyReportList[reportNum].SetAS60ConversionProject(_AS60ConversionProject);
						_UserControlDailyReportList[reportNum].SetAS60ConversionProjectItem(_AS60ConversionProject[i]);
						_UserControlDailyReportList[reportNum].UpdateStoreFileData();
						_UserControlPeriodReportList.Add(reportNum, new UserControlPeriodReport(this));
						tabControlPeriodFileName.TabPages.Add(new TabPage(_AS60ConversionProject[i].Data.InformationData.StoreFileName));
						_UserControlPeriodReportList[reportNum].Dock = DockStyle.Fill;
						tabControlPeriodFileName.TabPages[reportNum].Controls.Add(_UserControlPeriodReportList[reportNum]);
						tabControlPeriodFileName.TabPages[reportNum].Text = Path.GetFileName(_AS60ConversionProject[i].Data.InformationData.StoreFileName);
						_UserControlPeriodReportList[reportNum].OnUpdateMemoPeriod += new UpdateMemoPeriod(DoUpdateMemoPeriod);
						_UserControlPeriodReportList[reportNum].OnCommandRun += new GraphRunPeriod(DoOnCommand);
						_UserControlPeriodReportList[reportNum].SetAS60ConversionProject(_AS60ConversionProject);
						_UserControlPeriodReportList[reportNum].SetAS60ConversionProjectItem(_AS60ConversionProject[i]);
						_UserControlPeriodReportList[reportNum].UpdateStoreFileData();
						reportNum++;
					}
					else
					{
						_ProjectDataList.Add(i, -1);
					}
				}
				// Recomputed here, since adding the first tab selects it and changes the index
				// from -1.
				if (-1 == tabControlPeriodFileName.SelectedIndex)
				{
					Common.StoreModePeriod = (StoreMeasurementMode)Enum.ToObject(typeof(StoreMeasurementMode), 0);
				}
				else
				{
					Common.StoreModePeriod = (StoreMeasurementMode)Enum.ToObject(typeof(StoreMeasurementMode), tabControlPeriodFileName.SelectedIndex);
				}
				if (-1 == tabControlDailyFileName.SelectedIndex)
				{
					Common.StoreModeDaily = (StoreMeasurementMode)Enum.ToObject(typeof(StoreMeasurementMode), 0);
				}
				else
				{
					Common.StoreModeDaily = (StoreMeasurementMode)Enum.ToObject(typeof(StoreMeasurementMode), tabControlDailyFileName.SelectedIndex);
				}
			}
			finally
			{
				AllowDrop = true;
				Activate();
				Refresh();
			}
		}
		/// <summary>
		/// プログレスキャンセル
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void ProgressCancel(object sender, ConversionEventArgs e)
		{
			// Only records the request; DoStoreEventHandler acts on it at its next progress event.
			_Canceld = true;
		}
		/// <summary>
		/// ストアイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void DoStoreEventHandler(object sender, ConversionEventArgs e)
		{
			// Events arrive in sequence: a Start or ProjectLoad opens the dialog, progress events
			// update it, and Close removes it.
			switch (e.StoreType)
			{
				case ProcessType.Start:
					_Canceld = false;
					_ProgressDialogForm = new FormWait(true);
					_ProgressDialogForm.StoreEvent += new StoreHandler(ProgressCancel);
					_ProgressDialogForm.CancelVisible = true;
					_ProgressDialogForm.Title = CommonResource.ProgressTitle;
					_ProgressDialogForm.Message = CommonResource.ProgressMsgReadStoreData;
					// Shown modeless, with this form as owner, so the work that raises these
					// events keeps running.
					_ProgressDialogForm.Show(this);
					break;
				case ProcessType.Close:
					// Assumes a dialog is open; Close without a previous Start or ProjectLoad
					// would find the field null.
					_ProgressDialogForm.Close();
					_ProgressDialogForm = null;
					Focus();
					// Pending messages are processed so the closed dialog disappears before this
					// form repaints.
					System.Windows.Forms.Application.DoEvents();
					Activate();
					Refresh();
					break;

				case ProcessType.ProjectLoad:
					_ProgressDialogForm = new FormWait(true);
					_Canceld = false;
					_ProgressDialogForm.Owner = this;
					_ProgressDialogForm.CancelVisible = true;
					_ProgressDialogForm.StoreEvent += new StoreHandler(ProgressCancel);
					_ProgressDialogForm.Title = CommonResource.ProgressTitle;
					_ProgressDialogForm.Message = CommonResource.S27ErrorMessage;
					// The upper bar starts at 0 for a project load; the count event then sets its
					// maximum.
					_ProgressDialogForm.ProgressUpperValue = 0;
					_ProgressDialogForm.Show(this);
					break;

				case ProcessType.ProjectTmep:
					// Each step sets an absolute value, ProgressUpperIndex plus a fixed offset:
					// with index 20, the markers give 21 to 29 and this temporary step gives 30.
					_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 10;
					System.Windows.Forms.Application.DoEvents();
					if (_Canceld)
					{
						// The event args carry the cancel back to the code that raised the event.
						e.StoreType = ProcessType.Cancel;
					}
					break;
				case ProcessType.ProjectCount:
					if (_ProgressDialogForm != null)
					{
						_ProgressDialogForm.ProgressUpperMaxCount = e.ProgressUpperCount;
					}
					break;
				default:
					// The remaining event types only take effect while a dialog is open.
					if (_ProgressDialogForm != null)
					{
						if (e.StoreType == ProcessType.FileRead)
						{
							// Store-file loading moves the upper bar through fixed points: read
							// 10, wave read 30, wave copy 40, convert 80, save 90.
							_ProgressDialogForm.ProgressUpperValue = 10;
							_ProgressDialogForm.Message = CommonResource.S13ErrorMessage;
						}
						else if (e.StoreType == ProcessType.FileConvert)
						{
							_ProgressDialogForm.ProgressUpperValue = 80;
							_ProgressDialogForm.Message = CommonResource.S15ErrorMessage;
						}
						else if (e.StoreType == ProcessType.WaveRead)
						{
							_ProgressDialogForm.ProgressUpperValue = 30;
							_ProgressDialogForm.Message = CommonResource.S14ErrorMessage;
						}
						else if (e.StoreType == ProcessType.WaveCopy)
						{
							_ProgressDialogForm.ProgressUpperValue = 40;
						}
						else if (e.StoreType == ProcessType.FileSave)
						{
							_ProgressDialogForm.Message = CommonResource.S17ErrorMessage;
							_ProgressDialogForm.ProgressUpperValue = 90;
						}
						else if (e.StoreType == ProcessType.ProjectMarker1)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 1;
						}
						else if (e.StoreType == ProcessType.ProjectMarker2)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 2;
						}
						else if (e.StoreType == ProcessType.ProjectMarker3)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 3;
						}
						else if (e.StoreType == ProcessType.ProjectMarker4)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 4;
						}
						else if (e.StoreType == ProcessType.ProjectUserMarker)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 5;
						}
						else if (e.StoreType == ProcessType.ProjectInvalid)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 6;
						}
						else if (e.StoreType == ProcessType.ProjectSound)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 7;
						}
						else if (e.StoreType == ProcessType.ProjectOver)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 8;
						}
						else if (e.StoreType == ProcessType.ProjectUnder)
						{
							_ProgressDialogForm.ProgressUpperValue = e.ProgressUpperIndex + 9;
						}
						// The lower bar always shows the event's progress index, whichever step is
						// reported.
						_ProgressDialogForm.ProgressUnderValue = e.ProgressIndex;
						// Lets the dialog repaint and its cancel button be handled before the flag
						// is checked.
						System.Windows.Forms.Application.DoEvents();
						if (_Canceld)
						{
							e.StoreType = ProcessType.Cancel;
						}
					}
					break;
			}
		}
		/// <summary>
		/// データ選択（ファイル）
		/// </summary>
		/// <param name="openFileName"></param>
		private void OpenSelectFile(string openFileName)
		{
			string msg = "";
			// As with folders, current data is discarded first; a failed load leaves the form
			// empty.
			ClearData();
			AllowDrop = false;
			Enabled = false;
			try
			{
				// A single store file is added to the fresh project; overwrite save stays disabled
				// because the project has no saved location.
				_AS60ConversionProject.Add(openFileName);
				toolStripMenuItemOverWrite.Enabled = false;
			}
			catch (StoreDataException e)
			{
				Activate();
				Refresh();
				switch (e.StoreException)
				{
					case StoreError.CheckOff:
						msg = CommonResource.S01ErrorMessage;
						break;
					case StoreError.PauseData:
						msg = CommonResource.S02ErrorMessage;
						break;
					case StoreError.PauseNon:
						msg = CommonResource.S24ErrorMessage;
						break;
					case StoreError.LNConfig:
						msg = CommonResource.S06ErrorMessage;
						break;
					case StoreError.SoundConv:
						msg = CommonResource.S07ErrorMessage;
						break;
					case StoreError.DiskFull:
						msg = CommonResource.S09ErrorMessage;
						break;
					case StoreError.NonFile:
						msg = CommonResource.S10ErrorMessage;
						break;
					case StoreError.Busy:
						msg = CommonResource.S11ErrorMessage;
						break;
					case StoreError.ReportOff:
						msg = CommonResource.S12ErrorMessage;
						break;
					case StoreError.Cancel:
						msg = CommonResource.StoreCancel;
						break;
					default:
						msg = e.Message;
						break;
				}
				switch (e.StoreException)
				{
					case StoreError.PauseData:
					case StoreError.LNConfig:
						MsgShow(msg, CommonResource.WarnigTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;
					default:
						// This combined error shows both warnings, one after the other.
						if (e.StoreException == StoreError.LNConfigPause)
						{
							MsgShow(CommonResource.S02ErrorMessage, CommonResource.WarnigTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							MsgShow(CommonResource.S06ErrorMessage, CommonResource.WarnigTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else
						{
							MsgShow(msg, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						break;
				}
			}
			finally
			{
				Activate();
				Refresh();
				AllowDrop = true;
				Enabled = true;
			}
			// Unlike the folder path, the temporary name wins here whenever it is set.
			if (_AS60ConversionProject.TempProjectName != "")
			{
				textBoxProjectName.Text = _AS60ConversionProject.TempProjectName;
			}
			else
			{
				textBoxProjectName.Text = _AS60ConversionProject.ProjectName;
			}
			if (_AS60ConversionProject.ReportCount <= 0)
			{
				return;
			}
			labelPeriodNoData.Visible = false;
			labelDailyNoData.Visible = false;
			AllowDrop = false;
			try
			{
				_ProjectDataList.Clear();
				int idx = 0;
				// Here the report dictionaries and tab pages are addressed by the report counter
				// idx, numbered consecutively from 0 over the visible items only.
				for (int i = 0; i <= _AS60ConversionProject.Count - 1; i++)
				{
					if (_AS60ConversionProject[i].ReportVisble)
					{
						_ProjectDataList.Add(i, idx);
						_UserControlDailyReportList.Add(idx, new UserControlDailyReport(this));
						tabControlDailyFileName.TabPages.Add(new TabPage(_AS60ConversionProject[i].Data.InformationData.StoreFileName));
						_UserControlDailyReportList[idx].Dock = DockStyle.Fill;
						tabControlDailyFileName.TabPages[idx].Controls.Add(_UserControlDailyReportList[idx]);
						tabControlDailyFileName.TabPages[idx].Text = _AS60ConversionProject[i].Data.InformationData.StoreFileName;
						// No memo-update handlers are attached on this path, only the command
						// handler.
						_UserControlDailyReportList[idx].SetAS60ConversionProject(_AS60ConversionProject);
						_UserControlDailyReportList[idx].SetAS60ConversionProjectItem(_AS60ConversionProject[i]);
						_UserControlDailyReportList[idx].UpdateStoreFileData();
						_UserControlDailyReportList[idx].OnCommandRun += new GraphRunDaily(DoOnCommand);
						_UserControlPeriodReportList.Add(idx, new UserControlPeriodReport(this));
						tabControlPeriodFileName.TabPages.Add(new TabPage(_AS60ConversionProject[i].Data.InformationData.StoreFileName));
						_UserControlPeriodReportList[idx].Dock = DockStyle.Fill;
						tabControlPeriodFileName.TabPages[idx].Controls.Add(_UserControlPeriodReportList[idx]);
						tabControlPeriodFileName.TabPages[idx].Text = Path.GetFileName(_AS60ConversionProject[i].Data.InformationData.StoreFileName);
						_UserControlPeriodReportList[idx].SetAS60ConversionProject(_AS60ConversionProject);
						_UserControlPeriodReportList[idx].SetAS60ConversionProjectItem(_AS60ConversionProject[i]);
						_UserControlPeriodReportList[idx].UpdateStoreFileData();
						_UserControlPeriodReportList[idx].OnCommandRun += new GraphRunPeriod(DoOnCommand);
						// Overwrite save stays off for store files, even after the reports are
						// built.
						toolStripMenuItemOverWrite.Enabled = false;
						idx++;
					}
					else
					{
						_ProjectDataList.Add(i, -1);
					}
				}
				if (-1 == tabControlPeriodFileName.SelectedIndex)
				{
					Common.StoreModePeriod = (StoreMeasurementMode)Enum.ToObject(typeof(StoreMeasurementMode), 0);
				}
				else
				{
					Common.StoreModePeriod = (StoreMeasurementMode)Enum.ToObject(typeof(StoreMeasurementMode), tabControlPeriodFileName.SelectedIndex);
				}
				if (-1 == tabControlDailyFileName.SelectedIndex)
				{
					Common.StoreModeDaily = (StoreMeasurementMode)Enum.ToObject(typeof(StoreMeasurementMode), 0);
				}
				else
				{
					Common.StoreModeDaily = (StoreMeasurementMode)Enum.ToObject(typeof(StoreMeasurementMode), tabControlDailyFileName.SelectedIndex);
				}

			}
			finally
			{
				Activate();
				Refresh();
				AllowDrop = true;
			}
		}

		#endregion

		#region 内部関数

		/// <summary>
		/// フォーム初期化
		/// </summary>
		private void Init()
		{
			// Each call makes a new project and new dictionaries, and hooks the progress handler
			// to that new project.
			_AS60ConversionProject = new AS60ConversionProject(ApplicationType.Report);
			_UserControlDailyReportList = new Dictionary<int, UserControlDailyReport>();
			_UserControlPeriodReportList = new Dictionary<int, UserControlPeriodReport>();
			_AS60ConversionProject.StoreEvent += DoStoreEventHandler;
			toolStripMenuItemOverWrite.Enabled = false;
		}
		/// <summary>
		/// iniデータ
		/// </summary>
		private void SetParam()
		{
			// The dialogs start from the folders saved in the config the last time a project or
			// store file was opened.
			folderBrowserDialog.SelectedPath = AS60Config.Instance().CommonConfig.ProjectOpen;
			folderBrowserDialog.Description = CommonResource.ProjectOpenMessage;
			openStoreFileDialog.InitialDirectory = AS60Config.Instance().CommonConfig.StoreFile;
		}
		/// <summary>
		/// フォームのパラメータ設定
		/// </summary>
		private void SetFormParam()
		{
			// When maximized the saved bounds are not applied here; SaveXMLFile stores the restore
			// bounds for that case.
			if (AS60Config.Instance().ReportConfig.Maximize == Maximize.Maximize)
			{
				WindowState = FormWindowState.Maximized;
			}
			else
			{
				Top = AS60Config.Instance().ReportConfig.Top;
				Left = AS60Config.Instance().ReportConfig.Left;
				Height = AS60Config.Instance().ReportConfig.Height;
				Width = AS60Config.Instance().ReportConfig.Width;
			}
			// Uses the same index mapping as SaveXMLFile, so the selected report tab comes back
			// the same on the next start.
			if (AS60Config.Instance().ReportConfig.SelectReportType == ReportType.Daily)
			{
				tabControlReport.SelectedIndex = 0;
			}
			else
			{
				tabControlReport.SelectedIndex = 1;
			}
		}
		/// <summary>
		/// コントロールを画像で取得
		/// </summary>
		/// <param name="ctrl"></param>
		/// <returns></returns>
		public Bitmap CaptureControlFull(Control ctrl)
		{
			//コントロールの座標と大きさを取得
			Rectangle rect = ctrl.Bounds;
			//Bitmapを作成
			Bitmap bmp = new Bitmap(rect.Width, rect.Height, ctrl.CreateGraphics());
			//画像描写
			Graphics g = Graphics.FromImage(bmp);
			//画像描写
			g.CopyFromScreen(rect.X, rect.Y, 0, 0, rect.Size);
			// The bitmap is returned to the caller, who owns it from then on.
			g.Dispose();
			return bmp;
		}
		/// <summary>
		/// 上書きの時の選択されているタブまたはペインを取得
		/// </summary>
		private void GetMode()
		{
			// For project indexes below the number of report slots that map to a slot, the tab
			// selection shown in both controls is written into the project item.
			for (int i = 0; i <= _UserControlDailyReportList.Count - 1; i++)
			{
				if (_ProjectDataList[i] >= 0)
				{
					_UserControlDailyReportList[_ProjectDataList[i]].SetDailyTabSelect(_AS60ConversionProject[i]);
					_UserControlPeriodReportList[_ProjectDataList[i]].SetPeriodTabSelect(_AS60ConversionProject[i]);
				}
			}
		}
		/// <summary>
		/// TabControl Clear
		/// </summary>
		private void ClearData()
		{
			// The project is cleaned up before its report controls are released.
			_AS60ConversionProject.Cleanup();
			foreach (var item in _UserControlDailyReportList)
			{
				// Daily controls are cleared while period controls are disposed; both dictionaries
				// are then emptied.
				item.Value.Clear();
			}
			_UserControlDailyReportList.Clear();
			foreach (var item in _UserControlPeriodReportList)
			{
				item.Value.Dispose();
			}
			_UserControlPeriodReportList.Clear();
			// After this both inner tab controls report SelectedIndex -1 until new tabs are added.
			tabControlDailyFileName.TabPages.Clear();
			tabControlPeriodFileName.TabPages.Clear();
			labelDailyNoData.Visible = true;
			labelPeriodNoData.Visible = true;
			// Reinitialising replaces the project object and hooks the progress handler again.
			Init();
			// The first collect gathers the released controls, the wait lets their finalizers run,
			// and the second collect frees what those finalizers released.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}
		/// <summary>
		/// メモ欄を書込み
		/// </summary>
		private void OverwriteMemo()
		{
			for (int proCount = 0; proCount <= _AS60ConversionProject.Count - 1; proCount++)
			{
				// Hidden items map to -1 and are skipped, so only items with report controls are
				// updated.
				if (_AS60ConversionProject[proCount].ReportVisble && _ProjectDataList[proCount] >= 0)
				{
					_UserControlDailyReportList[_ProjectDataList[proCount]].OverwriteMemo(_AS60ConversionProject[proCount]);
					_UserControlPeriodReportList[_ProjectDataList[proCount]].OverwriteMemo(_AS60ConversionProject[proCount]);
				}
			}
		}
		/// <summary>
		/// 上書きチェック
		/// </summary>
		/// <param name="moveProject"></param>
		private bool CheckOverwrite(bool moveProject)
		{
			// Returns true when the caller should stop: the user cancelled, declined, or the
			// licence check failed; with no reports it returns false without asking.
			if (_AS60ConversionProject.ReportCount > 0)
			{
				DialogResult dret;
				if (moveProject)
				{
					// When moving to the other program, a temporary project is saved without
					// asking, unless the licence check blocks it.
					if (_AS60ConversionProject.TemporaryFolder)
					{
						if (CheckVX55RTError())
						{
							return true;
						}
						_AS60ConversionProject.SaveProjectFile();
					}
					else
					{
						// For a saved project the user is asked only when a memo has changed; No
						// continues without saving, Cancel stops.
						if (CheckOverwriteMemo())
						{
							dret = MsgShow(Properties.Resources.ConfirmOverwriteMessage, CommonResource.InformationTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
							if (dret == DialogResult.Yes)
							{
								if (CheckVX55RTError())
								{
									return true;
								}
								// Tab selections and memos are written into the items before the
								// file is rewritten.
								GetMode();
								OverwriteMemo();
								_AS60ConversionProject.SaveProjectFileOverwrite();
							}
							else if (dret == DialogResult.Cancel)
							{
								return true;
							}
						}
					}
				}
				else
				{
					if (_AS60ConversionProject.TemporaryFolder)
					{
						// Opening other data or closing discards a temporary project, so the user
						// must confirm that; No stops.
						dret = MsgShow(Properties.Resources.ConfirmNotSaveMessage, CommonResource.InformationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
						if (dret == DialogResult.No || dret == DialogResult.Cancel)
						{
							return true;
						}
					}
					else
					{
						if (CheckOverwriteMemo())
						{
							dret = MsgShow(Properties.Resources.ConfirmOverwriteMessage, CommonResource.InformationTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
							if (dret == DialogResult.Yes)
							{
								if (CheckVX55RTError())
								{
									return true;
								}
								GetMode();
								OverwriteMemo();
								_AS60ConversionProject.SaveProjectFileOverwrite();
							}
							else if (dret == DialogResult.Cancel)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// フォームが閉じられた時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormReportMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (!SwitchExe)
			{
				// Cleanup is skipped when the data-management program was launched.
				_AS60ConversionProject.Cleanup();
			}
		}
		/// <summary>
		/// メモ欄の更新
		/// </summary>
		/// <param name="memo"></param>
		/// <param name="aS60ConversionProjectItem"></param>
		private void DoUpdateMemoDaily(TextBox memo, AS60ConversionProjectItem aS60ConversionProjectItem)
		{
			UpdateMemo(ReportType.Daily, memo, aS60ConversionProjectItem);
		}
		/// <summary>
		/// メモ欄の更新
		/// </summary>
		/// <param name="memo"></param>
		/// <param name="aS60ConversionProjectItem"></param>
		private void DoUpdateMemoPeriod(TextBox memo, AS60ConversionProjectItem aS60ConversionProjectItem)
		{
			UpdateMemo(ReportType.Period, memo, aS60ConversionProjectItem);
		}
		/// <summary>
		/// コマンド実行時の制御
		/// </summary>
		/// <param name="setenabled"></param>
		private void DoOnCommand(bool setenabled)
		{
			// True disables the whole form while a report command runs; false enables it again.
			if (setenabled)
			{
				Enabled = false;
			}
			else
			{
				Enabled = true;
			}
		}
		/// <summary>
		/// メモ欄の更新
		/// </summary>
		/// <param name="reportType"></param>
		/// <param name="memo"></param>
		/// <param name="aS60ConversionProjectItem"></param>
		private void UpdateMemo(ReportType reportType, TextBox memo, AS60ConversionProjectItem aS60ConversionProjectItem)
		{
			// CopyIndex is the project index of the item this one is linked to, or -1 when it has
			// none.
			int index = aS60ConversionProjectItem.CopyIndex;
			int itemIndex = -1;
			for (int i = 0; i <= _AS60ConversionProject.Count - 1; i++)
			{
				if (aS60ConversionProjectItem == _AS60ConversionProject[i])
				{
					switch (reportType)
					{
						case ReportType.Daily:
							// An edit in a daily report goes to the period control of the same
							// slot, and the reverse for a period edit.
							_UserControlPeriodReportList[_ProjectDataList[i]].UpdateMemo(memo);
							break;
						case ReportType.Period:
							_UserControlDailyReportList[_ProjectDataList[i]].UpdateMemo(memo);
							break;
					}
					itemIndex = i;
					break;
				}
			}
			// The linked item, if any, gets the memo in both of its controls.
			if (index > -1)
			{
				_UserControlDailyReportList[_ProjectDataList[index]].UpdateMemo(memo);
				_UserControlPeriodReportList[_ProjectDataList[index]].UpdateMemo(memo);
			}
			// Every item that is linked to the edited item or shares its CopyIndex also gets the
			// memo; e.g. if item 2 has CopyIndex 0, items 0 and 2 and any item with CopyIndex 0 or
			// 2 are updated.
			for (int i = 0; i <= _AS60ConversionProject.Count - 1; i++)
			{
				int index2 = _AS60ConversionProject[i].CopyIndex;
				// The range check keeps hidden items (slot -1) and slots without controls from
				// being looked up.
				if (_ProjectDataList[i] >= 0 && _ProjectDataList[i] <= _UserControlPeriodReportList.Count - 1)
				{
					// If the edited item is not found, itemIndex stays -1 and every item with
					// CopyIndex -1 gets the memo.
					if (itemIndex == index2)
					{
						_UserControlDailyReportList[_ProjectDataList[i]].UpdateMemo(memo);
						_UserControlPeriodReportList[_ProjectDataList[i]].UpdateMemo(memo);
					}
					if (index == index2 && index > -1)
					{
						_UserControlDailyReportList[_ProjectDataList[i]].UpdateMemo(memo);
						_UserControlPeriodReportList[_ProjectDataList[i]].UpdateMemo(memo);
					}
				}
			}
		}

		private void SaveXMLFile()
		{
			// When maximized or minimized, the restore bounds are stored so the next start gets
			// the normal window size.
			if (WindowState == FormWindowState.Maximized)
			{
				AS60Config.Instance().ReportConfig.Maximize = Maximize.Maximize;
				AS60Config.Instance().ReportConfig.Top = RestoreBounds.Top;
				AS60Config.Instance().ReportConfig.Left = RestoreBounds.Left;
				AS60Config.Instance().ReportConfig.Width = RestoreBounds.Width;
				AS60Config.Instance().ReportConfig.Height = RestoreBounds.Height;
			}
			else if (WindowState == FormWindowState.Normal)
			{
				AS60Config.Instance().ReportConfig.Maximize = Maximize.Normal;
				AS60Config.Instance().ReportConfig.Top = Top;
				AS60Config.Instance().ReportConfig.Left = Left;
				AS60Config.Instance().ReportConfig.Width = Width;
				AS60Config.Instance().ReportConfig.Height = Height;
			}
			else
			{
				// A minimized window is saved as normal with its restore bounds.
				AS60Config.Instance().ReportConfig.Maximize = Maximize.Normal;
				AS60Config.Instance().ReportConfig.Top = RestoreBounds.Top;
				AS60Config.Instance().ReportConfig.Left = RestoreBounds.Left;
				AS60Config.Instance().ReportConfig.Width = RestoreBounds.Width;
				AS60Config.Instance().ReportConfig.Height = RestoreBounds.Height;
			}
			if (tabControlReport.SelectedIndex == 0)
			{
				AS60Config.Instance().ReportConfig.SelectReportType = ReportType.Daily;
			}
			else
			{
				AS60Config.Instance().ReportConfig.SelectReportType = ReportType.Period;
			}
			// Everything written to the config above, including the dialog folders set when
			// opening, is persisted here.
			AS60Config.Instance().SaveToXML();
		}
		/// <summary>
		/// ディレクトリのチェック
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private bool IsProjectDirectory(string path)
		{
			// Only the top folder is searched, not subfolders.
			DirectoryInfo d = new DirectoryInfo(path + Path.DirectorySeparatorChar);
			FileInfo[] fileinfo = d.GetFiles("*" + ProjectFileExtension);
			if (fileinfo.Length > 0)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// ファイルのチェック
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private bool IsProjecFile(string path)
		{
			// The comparison is exact and case-sensitive, so an upper-case extension does not
			// count as a project file.
			if (Path.GetExtension(path) == ProjectFileExtension)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// メッセージ
		/// </summary>
		/// <param name="text"></param>
		/// <param name="caption"></param>
		/// <param name="buttons"></param>
		/// <param name="icon"></param>
		/// <returns></returns>
		private DialogResult MsgShow(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// Drops are refused while the modal message box is open.
			AllowDrop = false;
			DialogResult result = MessageBox.Show(text, caption, buttons, icon);
			AllowDrop = true;
			return result;
		}
		/// <summary>
		/// AS-60VX55RT用PCの場所で出力可能かチェックを行う
		/// </summary>
		/// <returns></returns>
		private bool CheckVX55RTError()
		{
			//USBKEYのチェック
			Common.HaspCheck();

			// True means output is blocked: without the VX55RT flag, any item measured on a VX55RT
			// or VX57RT shows one error and stops the scan.
			bool ret = false;
			if (HaspInfo.Instance().VX55RT == false)
			{
				for (int i = 0; i < _AS60ConversionProject.Count; i++)
				{
					if (_AS60ConversionProject[i].Data.InformationData.MachineName == MachineType.VX55RT ||
						_AS60ConversionProject[i].Data.InformationData.MachineName == MachineType.VX57RT)
					{
						MsgShow(CommonResource.HaspSaveErrMsg, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
						ret = true;
						break;
					}
				}
			}
			return ret;
		}
		/// <summary>
		/// AS-60RT AS_60VM用PCの場所で出力可能かチェックを行う
		/// </summary>
		/// <returns></returns>
		private bool CheckLicense()
		{
			// Always allows output; it checks nothing.
			return true;
		}

		private void tabControlDailyFileName_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Clearing the tabs raises this event with index -1, which is ignored.
				if (-1 == tabControlDailyFileName.SelectedIndex)
				{
					return;
				}
				// Exceptions from converting the tab index are swallowed, leaving the previous
				// mode in place.
				Common.StoreModeDaily = (StoreMeasurementMode)Enum.ToObject(typeof(StoreMeasurementMode), tabControlDailyFileName.SelectedIndex);
			}
			catch (Exception)
			{
			}
		}

		private void tabControlPeriodFileName_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (-1 == tabControlPeriodFileName.SelectedIndex)
				{
					return;
				}
				// Same rule as the daily handler: the tab index becomes the period mode value.
				Common.StoreModePeriod = (StoreMeasurementMode)Enum.ToObject(typeof(StoreMeasurementMode), tabControlPeriodFileName.SelectedIndex);
			}
			catch (Exception)
			{
			}
		}


		#endregion
	}


}
