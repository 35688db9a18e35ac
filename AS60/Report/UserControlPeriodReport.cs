/*
 * Windows Forms user control that shows the period report for one recording. Its data flow runs in
 * a fixed order. The host first calls SetAS60ConversionProject and SetAS60ConversionProjectItem,
 * then UpdateStoreFileData, which fills the data range, the instrument information and the channel
 * check boxes. The user then adjusts the display range with the pickers or the step buttons. The
 * display button runs CheckTimeRange and UpdateData: UpdateData executes a new PeriodStatistics,
 * reports progress through DoPeriodTallyEventHandler, and passes the result to userControlDispData
 * for charts and grids. Channel check boxes narrow what is drawn and whether output is allowed.
 * Print, text and Excel output go through context menus to a printer or exporter picked by machine
 * type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using Steema.TeeChart;
using Steema.TeeChart.Styles;

using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Report.Properties;
using Drameza.ELVERIX.AS60.Analysis;

namespace Drameza.ELVERIX.AS60.Report
{
    /// <summary>
    /// 期間分析レポート表示ユーザコントロール。
    /// </summary>
    public partial class UserControlPeriodReport : UserControl
    {
        #region フィールド
		/// <summary>
		/// ＡＳ６０変換プロジェクトデータのフィールド。
		/// </summary>
		AS60ConversionProject _AS60ConversionProject;

		/// <summary>
		/// ＡＳ６０変換プロジェクトデータのフィールド。
		/// </summary>
		AS60ConversionProjectItem _AS60ConversionProjectItem;

        /// <summary>
        /// 期間統計データのフィールド。
        /// </summary>
        private PeriodStatistics _PeriodStatistics;

        /// <summary>
        /// データプリントのフィールド。
        /// </summary>
        private PrintData _PrintData;
		/// <summary>
		/// VM53Aデータプリントのフィールド。
		/// </summary>
		private PrintDataVM _PrintDataVM;
		/// <summary>
		/// VM55データプリントのフィールド。
		/// </summary>
		private PrintDataVM55 _PrintDataVM55;
		/// <summary>
		/// VM57データプリントのフィールド。
		/// </summary>
		private PrintDataVM57 _PrintDataVM57;
		/// <summary>
		/// テキスト出力クラスのフィールド。
		/// </summary>
		private TextOutput _TextOutput;
		/// <summary>
		/// Excel出力クラスのフィールド。
		/// </summary>
		private ExcelOutput _ExcelOutput;
        /// <summary>
        /// Progress form for the tally run. DoPeriodTallyEventHandler creates it on TallyStart or
        /// DataDisplayStart, and closes it and sets it back to null on TallyEnd. Progress updates
        /// are skipped while it is null.
        /// </summary>
        private FormWait _ProgressDialogForm;
        /// <summary>
        /// The form passed to the constructor. It is activated and refreshed after each modal
        /// progress form closes, so focus returns to the main window.
        /// </summary>
        private Form _ParentForm;
        /// <summary>
        /// データ範囲開始のフィールド。
        /// </summary>
        private DateTime _DataStartDateTime;
        /// <summary>
        /// データ範囲終了のフィールド。
        /// </summary>
        private DateTime _DataEndDateTime;
        /// <summary>
        /// Length of the data range, always _DataEndDateTime minus _DataStartDateTime as set in
        /// UpdateStoreFileData. The period and previous-step methods compare the display width
        /// against it to decide when to pin or widen the range.
        /// </summary>
        private TimeSpan _DataTimeRange;
        /// <summary>
        /// Start of the range last handed to PeriodStatistics.Execute. Each navigation method and
        /// CheckTimeRange copies it back from the start picker after moving the pickers.
        /// </summary>
        private DateTime _DispStartDateTime;
        /// <summary>
        /// End of the range last handed to PeriodStatistics.Execute, kept in step with the end
        /// picker in the same way as the start.
        /// </summary>
        private DateTime _DispEndDateTime;
        /// <summary>
        /// Width of the last synchronised display range. PeriodNext compares it with the current
        /// picker width, so a picker edit that has not been synchronised changes which branch runs.
        /// </summary>
        private TimeSpan _DispTimeRange;
        /// <summary>
        /// Cancel flag. ProgressCancel sets it; TallyStart clears it at the start of each run, so a
        /// cancel from an earlier run is not carried over.
        /// </summary>
        private bool _Canceld;
        #endregion

        #region プロパティ
        /// <summary>
        /// Callback told true when UpdateData starts and false in its outer finally, so the host
        /// can lock and unlock its own buttons around a run.
        /// </summary>
        private GraphRunPeriod _OnCommandRun = null;

        /// <summary>
        /// Callback raised when a memo text box loses validation focus. It receives the text box
        /// and the current project item.
        /// </summary>
        private UpdateMemoPeriod _OnUpdateMemoPeriod = null;

		/// <summary>
		/// [getter/setter] イベントコールバック (メモ更新)
		/// </summary>
		public UpdateMemoPeriod OnUpdateMemoPeriod
		{
			// Null is allowed; textBoxMemo_Validated checks for null before invoking.
			get { return (_OnUpdateMemoPeriod); }
			set { _OnUpdateMemoPeriod = value; }
		}

		/// <summary>
		/// [getter/setter] イベントコールバック (メインフォーム　ボタン制御)
		/// </summary>
		public GraphRunPeriod OnCommandRun
		{
			// Null is allowed; UpdateData checks for null before both invocations.
			get { return (_OnCommandRun); }
			set { _OnCommandRun = value; }
		}
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ。
        /// 全情報。
        /// </summary>
        public UserControlPeriodReport(Form parentForm)
		{
			// InitializeComponent must run first, because Init reads and writes the designer
			// controls; reversing the order would touch controls that do not exist yet.
			InitializeComponent();
            // Kept for reactivation after progress forms close. It is not checked for null before
            // use.
            _ParentForm = parentForm;
			// Init only sets up controls and printer and exporter objects. Project data arrives
			// later through the setters and UpdateStoreFileData.
			Init();
		}
		#endregion

		#region イベント
		/// <summary>
		/// Shared by both pickers. A change only re-enables the display button, and statistics are
		/// not recomputed until that button is clicked. Because the step buttons also move the
		/// pickers, every step lands here as well.
		/// </summary>
		private void dateTimePickerDispRange_ValueChanged(object sender, EventArgs e)
		{
            // UpdateData disables this button at the start of a run, so it stays off until the
            // range changes or a run fails.
            buttonDisplay.Enabled = true;
		}

		/// <summary>
		/// Each step button first normalises the pickers into the data range, because the step
		/// methods assume start is not after end and that both lie near the data bounds.
		/// </summary>
		private void buttonHourNext_Click(object sender, EventArgs e)
		{
            // Swaps or clamps the pickers; it does not update the _Disp fields, which HourNext
            // sets after moving.
            CheckDispDataRange();
            HourNext();
		}

        /// <summary>
        /// Same pattern as the other step buttons: normalise first, then move back one hour.
        /// </summary>
        private void buttonHourPrevious_Click(object sender, EventArgs e)
		{
            CheckDispDataRange();
            HourPrevious();
		}

        /// <summary>
        /// Normalise the pickers, then move forward one day, pinned at the data end.
        /// </summary>
        private void buttonDayNext_Click(object sender, EventArgs e)
		{
            CheckDispDataRange();
            DayNext();
		}

        /// <summary>
        /// Normalise the pickers, then move back one day, pinned at the data start.
        /// </summary>
        private void buttonDayPrevious_Click(object sender, EventArgs e)
		{
            CheckDispDataRange();
            DayPrevious();
		}

		/// <summary>
		/// Normalise the pickers, then move forward by the current display width.
		/// </summary>
		private void buttonRangeNext_Click(object sender, EventArgs e)
		{
            CheckDispDataRange();
            PeriodNext();
		}

        /// <summary>
        /// Normalise the pickers, then move back by the current display width.
        /// </summary>
        private void buttonRangePrevious_Click(object sender, EventArgs e)
		{
            CheckDispDataRange();
            PeriodPrevious();
		}

		/// <summary>
		/// Opens the print menu where the mouse is. Cursor.Position is in screen coordinates, which
		/// is what ContextMenuStrip.Show(Point) expects, so the menu appears under the pointer
		/// rather than relative to this control.
		/// </summary>
		private void buttonPrint_Click(object sender, EventArgs e)
		{
			// The point is filled field by field from the cursor; the menu items choose between
			// measured values and averages.
			Point p = new Point();
            p.X = Cursor.Position.X;
            p.Y = Cursor.Position.Y;
			this.contextMenuStripPrint.Show(p);
		}

		/// <summary>
		/// テキスト出力ボタンクリック処理
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントオブジェクト</param>
		private void buttonTextOutput_Click(object sender, EventArgs e)
		{
			// Same cursor placement as the print button, for the text-output menu.
			Point p = new Point();
            p.X = Cursor.Position.X;
            p.Y = Cursor.Position.Y;
			this.contextMenuStripText.Show(p);
		}

		/// <summary>
		///  Excel出力ボタンクリック処理
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントオブジェクト</param>
		private void buttonExcelOutput_Click(object sender, EventArgs e)
		{
			// Same cursor placement, for the Excel-output menu.
			Point p = new Point();
            p.X = Cursor.Position.X;
            p.Y = Cursor.Position.Y;
			this.contextMenuStripExcel.Show(p);
		}

        /// <summary>
        /// コンテキストメニュー period印刷／計測値クリック
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントオブジェクト</param>
        private void toolStripMenuItemPrintCalc_Click(object sender, EventArgs e)
		{
            // Estimated page count, used to warn before a large print: one page per 50 statistic
            // rows, rounded up, then multiplied by the number of selected outputs for the machine
            // type.
            int alarmCount = 0;
            // Held as a double so the division by 50 is not integer division. For 230 rows, 230/50
            // = 4.6, and Math.Ceiling gives 5.
            double i = _PeriodStatistics.StatisticsData.Count;
            alarmCount = (int)Math.Ceiling(i / 50);
            // Chooses the printer object by machine type. Each branch swaps in a
            // StandardPrintController, which prints without the default printing status dialog,
            // and hands that document to printDialog so the printer chosen in the dialog is
            // applied to it.
            if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53A || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53PA1)
			{
				// VM53A-type printing multiplies pages by the selected X/Y/Z channels. For 5 base
				// pages and 3 channels, the estimate is 15.
				alarmCount = alarmCount * GetChannelCount();
				_PrintDataVM.PrintDocument.PrintController = new StandardPrintController();
				printDialog.Document = _PrintDataVM.PrintDocument;
			}
			else if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT)
			{
				// VM55-type pages multiply by channels and by Lv/Lva choices. For 5 base pages, 3
				// channels and both Lv and Lva, the estimate is 5 × 3 × 2 = 30.
				alarmCount = alarmCount * GetChannelCount() * GetLvLvaCount();
				_PrintDataVM55.PrintDocument.PrintController = new StandardPrintController();
				printDialog.Document = _PrintDataVM55.PrintDocument;
			}
			else if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
			{
				alarmCount = alarmCount * GetChannelCount() * GetLvLvaCount();
				_PrintDataVM57.PrintDocument.PrintController = new StandardPrintController();
				printDialog.Document = _PrintDataVM57.PrintDocument;
			}
			else if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
			{
                // Sound machines multiply by the selected Main and Sub channels, from 0 to 4.
                alarmCount = alarmCount * this.GetSoundCount();
				_PrintData.PrintDocument.PrintController = new StandardPrintController();
				printDialog.Document = _PrintData.PrintDocument;
			}
			else
			{
				// Any other machine keeps the unmultiplied estimate and uses the general printer
				// object.
				_PrintData.PrintDocument.PrintController = new StandardPrintController();
				printDialog.Document = _PrintData.PrintDocument;
			}
            // With 10 or more estimated pages the user must confirm; answering No ends the handler
            // before the print dialog appears. An estimate of 0, when no channel is selected,
            // never asks.
            if (alarmCount >= 10)
            {
                DialogResult ret;
                ret = MessageBox.Show(Resources.PrintAlarmCount,
                    CommonResource.InformationTitle,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Information);
                if (ret == DialogResult.No)
                {
                    return;
                }
            }

			// Cancelling the printer dialog ends the handler before any chart or memo state is
			// touched.
			if (printDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

            // Called with false here and with true in every finally below, so these two calls
            // bracket the print. The second argument is 0 on the measured-value path and 1 on the
            // average path.
            userControlDispData.PaintChartEventHandler(false, 0);
            // Copies the memo boxes into the item before printing, so the pages use the text as
            // currently typed even if the boxes were never validated.
            _AS60ConversionProjectItem.Data.InformationData.Memo1 = textBoxMemo1.Text;
            _AS60ConversionProjectItem.Data.InformationData.Memo2 = textBoxMemo2.Text;
            _AS60ConversionProjectItem.Data.InformationData.Memo3 = textBoxMemo3.Text;

            if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53A || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53PA1)
			{
                // Three per-channel charts are built in print mode, keyed 0 to 2, and handed to
                // the VM printer together with the selected channel flags.
                Dictionary<int, TChart> charts = new Dictionary<int, TChart>();
                charts[0] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 0, PrintMode.Print);
                charts[1] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 1, PrintMode.Print);
                charts[2] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 2, PrintMode.Print);
                _PrintDataVM.SetPeriodData(_PeriodStatistics, _AS60ConversionProject, _AS60ConversionProjectItem, GetSelectVibrationChannel(), charts);
                // The page handler is attached for this print only and removed in finally. Without
                // the removal, each print would add another subscriber and pages would be drawn
                // more than once. Removing a new delegate instance works because delegates compare
                // equal by target and method.
                _PrintDataVM.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintDataVM.pdPeriod_CalcValue);
                FormWait progress = new FormWait(false);
                try
                {
                    progress.Title = Resources.ProgressTitle;
                    progress.Message = Resources.ProgressMsgPrint;
                    progress.Show(this);
                    // Print runs the PrintPage handler synchronously, so the progress form stays
                    // up for the whole job.
                    _PrintDataVM.PrintDocument.Print();
                    // The print mode is stored only when Print returns normally; an exception
                    // jumps to the catch and leaves the previous setting.
                    AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Print;
                }
                catch (Exception exception)
                {
                    // Print failures are shown as a message rather than propagated; finally still
                    // detaches the handler and closes the progress form.
                    MessageBox.Show(
                        exception.Message,
                        CommonResource.ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                finally
                {
                    _PrintDataVM.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintDataVM.pdPeriod_CalcValue);
                    progress.Close();
                    progress.Dispose();
                    // The parent is activated after the progress form closes, so the main window
                    // regains focus.
                    _ParentForm.Activate();
                    _ParentForm.Refresh();
                    userControlDispData.PaintChartEventHandler(true, 0);
                }
			}
			else if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT) 
			{
                // Six charts for VM55 types. The key is channel × 2 plus 0 for Lv and 1 for Lva;
                // for example, channel 1 with Lva uses key 3.
                Dictionary<int, TChart> charts = new Dictionary<int, TChart>();
                charts[0] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 0, VM55LvLva.Lv, PrintMode.Print);
                charts[1] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 0, VM55LvLva.Lva, PrintMode.Print);
                charts[2] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 1, VM55LvLva.Lv, PrintMode.Print);
                charts[3] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 1, VM55LvLva.Lva, PrintMode.Print);
                charts[4] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 2, VM55LvLva.Lv, PrintMode.Print);
                charts[5] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 2, VM55LvLva.Lva, PrintMode.Print);
                // Both the channel flags and the Lv/Lva flags go to the printer, so unselected
                // combinations can be left out of the printout.
                _PrintDataVM55.SetPeriodData(_PeriodStatistics, _AS60ConversionProject, _AS60ConversionProjectItem, GetSelectVibrationChannel(), GetSelectLvLva(), charts);
                // Attached only for this print; the matching removal is in finally.
                _PrintDataVM55.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintDataVM55.pdPeriod_CalcValue);
                FormWait progress = new FormWait(false);
                try
                {
                    progress.Title = Resources.ProgressTitle;
                    progress.Message = Resources.ProgressMsgPrint;
                    progress.Show(this);
                    _PrintDataVM55.PrintDocument.Print();
                    AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Print;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(
                        exception.Message,
                        CommonResource.ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                finally
                {
                    _PrintDataVM55.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintDataVM55.pdPeriod_CalcValue);
                    progress.Close();
                    progress.Dispose();
                    _ParentForm.Activate();
                    _ParentForm.Refresh();
                    userControlDispData.PaintChartEventHandler(true, 0);
                }
			}
			else if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT) 
			{
                // VM57 types use the same six-chart layout and key scheme as VM55 types, but with
                // their own printer object.
                Dictionary<int, TChart> charts = new Dictionary<int, TChart>();
                charts[0] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 0, VM55LvLva.Lv, PrintMode.Print);
                charts[1] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 0, VM55LvLva.Lva, PrintMode.Print);
                charts[2] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 1, VM55LvLva.Lv, PrintMode.Print);
                charts[3] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 1, VM55LvLva.Lva, PrintMode.Print);
                charts[4] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 2, VM55LvLva.Lv, PrintMode.Print);
                charts[5] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 2, VM55LvLva.Lva, PrintMode.Print);
                // Passes the channel flags and the Lv/Lva flags, as in the VM55 path.
                _PrintDataVM57.SetPeriodData(_PeriodStatistics, _AS60ConversionProject, _AS60ConversionProjectItem, GetSelectVibrationChannel(), GetSelectLvLva(), charts);
                _PrintDataVM57.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintDataVM57.pdPeriod_CalcValue);
                FormWait progress = new FormWait(false);
                try
                {
                    progress.Title = Resources.ProgressTitle;
                    progress.Message = Resources.ProgressMsgPrint;
                    progress.Show(this);
                    _PrintDataVM57.PrintDocument.Print();
                    AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Print;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(
                        exception.Message,
                        CommonResource.ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                finally
                {
                    _PrintDataVM57.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintDataVM57.pdPeriod_CalcValue);
                    progress.Close();
                    progress.Dispose();
                    _ParentForm.Activate();
                    _ParentForm.Refresh();
                    userControlDispData.PaintChartEventHandler(true, 0);
                }
			}
			else
			{
				// General printer path. The sound series and the other machine types differ in the
				// charts they pass and in the page handler they attach.
				if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName))
				{
                    // Sound machines pass four charts, keyed 0 for Main through 3 for Sub3,
                    // together with the selected sound flags.
                    Dictionary<int, TChart> charts = new Dictionary<int, TChart>();
                    charts[0] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 0, PrintMode.Print);
                    charts[1] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 1, PrintMode.Print);
                    charts[2] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 2, PrintMode.Print);
                    charts[3] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 3, PrintMode.Print);
					_PrintData.SetPeriodData(_PeriodStatistics, _AS60ConversionProject, _AS60ConversionProjectItem, GetSelectSoundChannel(), charts);
					_PrintData.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintData.pdPeriod_CalcValueNL43);
				}
				else if (Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
				{
					// Only this branch sets the period measurement mode on the printer, before its
					// data is set.
					_PrintData.StoreMeasurementMode_Period = Common.StoreModePeriod;
                    Dictionary<int, TChart> charts = new Dictionary<int, TChart>();
                    charts[0] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 0, PrintMode.Print);
                    charts[1] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 1, PrintMode.Print);
                    charts[2] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 2, PrintMode.Print);
                    charts[3] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 3, PrintMode.Print);
					_PrintData.SetPeriodData(_PeriodStatistics, _AS60ConversionProject, _AS60ConversionProjectItem, GetSelectSoundChannel(), charts);
					_PrintData.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintData.pdPeriod_CalcValue43RT);
				}
				else
				{
					// Other machines pass the single chart at index 0, the measured-value chart.
					_PrintData.SetPeriodData(_PeriodStatistics, _AS60ConversionProject, _AS60ConversionProjectItem, this.userControlDispData.GetChart(0));
					_PrintData.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintData.pdPeriod_CalcValue);
				}
                FormWait progress = new FormWait(false);
                try
                {
                    progress.Title = Resources.ProgressTitle;
                    progress.Message = Resources.ProgressMsgPrint;
                    progress.Show(this);
                    _PrintData.PrintDocument.Print();
                    AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Print;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(
                        exception.Message,
                        CommonResource.ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                finally
                {
                    // Finally detaches whichever handler was attached above, testing the machine
                    // type with the same predicates in the same order. A handler added in one
                    // branch and removed in another would stay subscribed.
                    if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName))
                    {
                        _PrintData.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintData.pdPeriod_CalcValueNL43);
                    }
                    else if (Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
                    {
                        _PrintData.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintData.pdPeriod_CalcValue43RT);
                    }
                    else
                    {
                        _PrintData.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintData.pdPeriod_CalcValue);
                    }
                    progress.Close();
                    progress.Dispose();
                    userControlDispData.PaintChartEventHandler(true, 0);
                }
			}
		}

		/// <summary>
		/// コンテキストメニュー period印刷／演算値クリック
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントオブジェクト</param>
		private void toolStripMenuItemPrintAverage_Click(object sender, EventArgs e)
		{
            // Average print follows the measured-value print step for step, but estimates pages
            // from StatisticsAverage rows and uses chart index 1 and the average page handlers.
            int alarmCount = 0;
            double i = _PeriodStatistics.StatisticsAverage.Count;
            alarmCount = (int)Math.Ceiling(i / 50);
			// Machine dispatch and page multipliers are the same as for measured values.
			if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53A || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53PA1)
			{
				alarmCount = alarmCount * GetChannelCount();
				_PrintDataVM.PrintDocument.PrintController = new StandardPrintController();
				printDialog.Document = _PrintDataVM.PrintDocument;
			}
            else if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT)
			{
				alarmCount = alarmCount * GetChannelCount() * GetLvLvaCount() ;
				_PrintDataVM55.PrintDocument.PrintController = new StandardPrintController();
				printDialog.Document = _PrintDataVM55.PrintDocument;
			}
			else if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
			{
				alarmCount = alarmCount * GetChannelCount() * GetLvLvaCount() ;
				_PrintDataVM57.PrintDocument.PrintController = new StandardPrintController();
				printDialog.Document = _PrintDataVM57.PrintDocument;
			}
			else if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
			{
                alarmCount = alarmCount * GetSoundCount();
				_PrintData.PrintDocument.PrintController = new StandardPrintController();
				printDialog.Document = _PrintData.PrintDocument;
			}
			else
			{
				_PrintData.PrintDocument.PrintController = new StandardPrintController();
				printDialog.Document = _PrintData.PrintDocument;
			}
            // Same threshold: 10 or more estimated pages needs confirmation.
            if (alarmCount >= 10)
            {
                DialogResult ret;
                ret = MessageBox.Show(Resources.PrintAlarmCount,
                    CommonResource.InformationTitle,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Information);
                if (ret == DialogResult.No)
                {
                    return;
                }
            }

			if (printDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

            // Bracketing call with index 1, matched by the true call with index 1 in each finally.
            userControlDispData.PaintChartEventHandler(false, 1);
			_AS60ConversionProjectItem.Data.InformationData.Memo1 = textBoxMemo1.Text;
			_AS60ConversionProjectItem.Data.InformationData.Memo2 = textBoxMemo2.Text;
			_AS60ConversionProjectItem.Data.InformationData.Memo3 = textBoxMemo3.Text;
		
			if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53A || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM53PA1)
			{
                Dictionary<int, TChart> charts = new Dictionary<int, TChart>();
                // Average charts per channel, keyed 0 to 2.
                charts[0] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 0, PrintMode.Print);
                charts[1] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 1, PrintMode.Print);
                charts[2] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 2, PrintMode.Print);
                _PrintDataVM.SetPeriodData(_PeriodStatistics, _AS60ConversionProject, _AS60ConversionProjectItem, GetSelectVibrationChannel(), charts);
                // Attached for this print and removed in finally.
                _PrintDataVM.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintDataVM.pdPeriod_AverageValue);
                FormWait progress = new FormWait(false);
                try
                {
                    progress.Title = Resources.ProgressTitle;
                    progress.Message = Resources.ProgressMsgPrint;
                    progress.Show(this);
                    _PrintDataVM.PrintDocument.Print();
                    AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Print;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(
                        exception.Message,
                        CommonResource.ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                finally
                {
                    _PrintDataVM.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintDataVM.pdPeriod_AverageValue);
                    progress.Close();
                    progress.Dispose();
                    _ParentForm.Activate();
                    _ParentForm.Refresh();
                    userControlDispData.PaintChartEventHandler(true, 1);
                }
			}
			else if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT)
			{
                Dictionary<int, TChart> charts = new Dictionary<int, TChart>();
                // Six average charts using the key scheme channel × 2 plus 0 for Lv and 1 for Lva.
                charts[0] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 0, VM55LvLva.Lv, PrintMode.Print);
                charts[1] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 0, VM55LvLva.Lva, PrintMode.Print);
                charts[2] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 1, VM55LvLva.Lv, PrintMode.Print);
                charts[3] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 1, VM55LvLva.Lva, PrintMode.Print);
                charts[4] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 2, VM55LvLva.Lv, PrintMode.Print);
                charts[5] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 2, VM55LvLva.Lva, PrintMode.Print);
                _PrintDataVM55.SetPeriodData(_PeriodStatistics, _AS60ConversionProject, _AS60ConversionProjectItem, GetSelectVibrationChannel(), GetSelectLvLva(), charts);
                _PrintDataVM55.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintDataVM55.pdPeriod_AverageValue);
                FormWait progress = new FormWait(false);
                try
                {
                    progress.Title = Resources.ProgressTitle;
                    progress.Message = Resources.ProgressMsgPrint;
                    progress.Show(this);
                    _PrintDataVM55.PrintDocument.Print();
                    AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Print;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(
                        exception.Message,
                        CommonResource.ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                finally
                {
                    _PrintDataVM55.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintDataVM55.pdPeriod_AverageValue);
                    progress.Close();
                    progress.Dispose();
                    _ParentForm.Activate();
                    _ParentForm.Refresh();
                    userControlDispData.PaintChartEventHandler(true, 1);
                }
			}
			else if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
			{
                Dictionary<int, TChart> charts = new Dictionary<int, TChart>();
                // VM57 average charts with the same key layout.
                charts[0] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 0, VM55LvLva.Lv, PrintMode.Print);
                charts[1] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 0, VM55LvLva.Lva, PrintMode.Print);
                charts[2] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 1, VM55LvLva.Lv, PrintMode.Print);
                charts[3] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 1, VM55LvLva.Lva, PrintMode.Print);
                charts[4] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 2, VM55LvLva.Lv, PrintMode.Print);
                charts[5] = userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 2, VM55LvLva.Lva, PrintMode.Print);
                _PrintDataVM57.SetPeriodData(_PeriodStatistics, _AS60ConversionProject, _AS60ConversionProjectItem, GetSelectVibrationChannel(), GetSelectLvLva(), charts);
                _PrintDataVM57.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintDataVM57.pdPeriod_AverageValue);
                FormWait progress = new FormWait(false);
                try
                {
                    progress.Title = Resources.ProgressTitle;
                    progress.Message = Resources.ProgressMsgPrint;
                    progress.Show(this);
                    _PrintDataVM57.PrintDocument.Print();
                    AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Print;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(
                        exception.Message,
                        CommonResource.ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                finally
                {
                    _PrintDataVM57.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintDataVM57.pdPeriod_AverageValue);
                    progress.Close();
                    progress.Dispose();
                    _ParentForm.Activate();
                    _ParentForm.Refresh();
                    userControlDispData.PaintChartEventHandler(true, 1);
                }
			}
			else
			{
				if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName))
				{
                    // Four average sound charts, Main through Sub3.
                    Dictionary<int, TChart> charts = new Dictionary<int, TChart>();
                    charts[0] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 0, PrintMode.Print);
                    charts[1] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 1, PrintMode.Print);
                    charts[2] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 2, PrintMode.Print);
                    charts[3] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 3, PrintMode.Print);
					_PrintData.SetPeriodData(_PeriodStatistics, _AS60ConversionProject, _AS60ConversionProjectItem, GetSelectSoundChannel(), charts);
					_PrintData.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintData.pdPeriod_AverageValueNL43);
				}
				else if (Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
				{
					// Same period measurement mode setting as the measured-value path.
					_PrintData.StoreMeasurementMode_Period = Common.StoreModePeriod;
                    Dictionary<int, TChart> charts = new Dictionary<int, TChart>();
                    charts[0] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 0, PrintMode.Print);
                    charts[1] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 1, PrintMode.Print);
                    charts[2] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 2, PrintMode.Print);
                    charts[3] = userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 3, PrintMode.Print);
					_PrintData.SetPeriodData(_PeriodStatistics, _AS60ConversionProject, _AS60ConversionProjectItem, GetSelectSoundChannel(), charts);
					_PrintData.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintData.pdPeriod_AverageValue43RT);
				}
				else
				{
					// Other machines print the average chart at index 1.
					_PrintData.SetPeriodData(_PeriodStatistics, _AS60ConversionProject, _AS60ConversionProjectItem, this.userControlDispData.GetChart(1));
					_PrintData.PrintDocument.PrintPage += new PrintPageEventHandler(_PrintData.pdPeriod_AverageValue);
				}
                FormWait progress = new FormWait(false);
                try
                {
                    progress.Title = Resources.ProgressTitle;
                    progress.Message = Resources.ProgressMsgPrint;
                    progress.Show(this);
                    _PrintData.PrintDocument.Print();
                    AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Print;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(
                        exception.Message,
                        CommonResource.ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                finally
                {
                    // Detaches the same handler chosen above, using the same machine-type tests in
                    // the same order.
                    if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName))
                    {
                        _PrintData.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintData.pdPeriod_AverageValueNL43);
                    }
                    else if (Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
                    {
                        _PrintData.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintData.pdPeriod_AverageValue43RT);
                    }
                    else
                    {
                        _PrintData.PrintDocument.PrintPage -= new PrintPageEventHandler(_PrintData.pdPeriod_AverageValue);
                    }
                    progress.Close();
                    progress.Dispose();
                    _ParentForm.Activate();
                    _ParentForm.Refresh();
                    userControlDispData.PaintChartEventHandler(true, 1);
                }
			}
		}
		/// <summary>
		/// コンテキストメニュー period テキスト形式／計測値クリック
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントオブジェクト</param>
		private void toolStripMenuItemTextCalc_Click(object sender, EventArgs e)
		{
            // The configured output folder is kept so it can be put back if the file check fails.
            String oldFolder = AS60Config.Instance().ReportConfig.OutputFile;
            String fileName;
            // The exporter is loaded and a default name is built before the dialog opens. Any
            // exception here shows a save error and ends the handler without showing the dialog.
            try
            {
                _TextOutput.SetPeriodData(_PeriodStatistics, _AS60ConversionProject, _AS60ConversionProjectItem);
                // Builds a base name without extension; the extension is chosen next from the
                // separator setting.
                fileName = _TextOutput.MakeTextFileName(OutputDataType.TextPeriodCalc, 0);
                saveFileDialog.InitialDirectory = oldFolder;
                // Comma-separated output gets .csv and its filter; any other separator setting
                // falls to .tsv.
                if (AS60Config.Instance().CommonConfig.BreakWord == BreakWord.Csv)
                {
                    saveFileDialog.FileName = fileName + ".csv";
                    saveFileDialog.Filter = Resources.ReportTextOutCSV;
                    saveFileDialog.DefaultExt = ".csv";
                }
                else
                {
                    saveFileDialog.FileName = fileName + ".tsv";
                    saveFileDialog.Filter = Resources.ReportTextOutTSV;
                    saveFileDialog.DefaultExt = ".tsv";
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    CommonResource.SaveFileError + "\r\n" + exception.Message,
                    CommonResource.ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return ;
            }

			// Cancelling the save dialog leaves the memos and the configuration unchanged.
			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// Memos are copied into the item after the dialog so the exported header uses the
			// current text.
			_AS60ConversionProjectItem.Data.InformationData.Memo1 = textBoxMemo1.Text;
			_AS60ConversionProjectItem.Data.InformationData.Memo2 = textBoxMemo2.Text;
			_AS60ConversionProjectItem.Data.InformationData.Memo3 = textBoxMemo3.Text;

            this.saveFileDialog.InitialDirectory = AS60Config.Instance().ReportConfig.OutputFile;
            try
            {
                fileName =saveFileDialog.FileName;
                // Checks that the chosen file can be created before the long write starts. On
                // failure the output folder setting and the dialog directory are restored to the
                // saved folder.
                _TextOutput.CreateTextFileCheck(fileName);
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    CommonResource.SaveFileError + "\r\n" + exception.Message,
                    CommonResource.ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                AS60Config.Instance().ReportConfig.OutputFile = oldFolder;
                saveFileDialog.InitialDirectory = oldFolder;
                return;
            }
            // This try has no catch. An exception from the write still closes the progress form in
            // finally, but then leaves the handler, so the success message and the print-mode
            // update below are skipped.
            FormWait progress = new FormWait(false);
            try
            {
                progress.Title = Resources.ProgressTitle;
                progress.Message = Resources.ProgressMsgTextOutput;
                progress.Show(this);
                // Writes from the measured-value grid of userControlDispData, not from
                // _PeriodStatistics directly.
                _TextOutput.TextOutputPeriodCalc(this.userControlDispData.dataGridViewCalcValue, fileName);
                // The folder setting follows the file just written, so the next save opens there.
                AS60Config.Instance().ReportConfig.OutputFile = Path.GetDirectoryName(fileName);
            }
            finally
            {
                progress.Close();
                progress.Dispose();
                _ParentForm.Activate();
                _ParentForm.Refresh();
            }
			MessageBox.Show(
				Resources.SaveTextOutputMessage,
				CommonResource.InformationTitle,
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);
			// Stored after a successful write so the output-mode choice is remembered.
			AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Text;
        }

		/// <summary>
		/// コンテキストメニュー period テキスト形式／演算値クリック
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントオブジェクト</param>
		private void toolStripMenuItemTextAverage_Click(object sender, EventArgs e)
		{
            // Average text export follows the measured-value text export, but writes two grids.
            String oldFolder = AS60Config.Instance().ReportConfig.OutputFile;
            String fileName;
            try
            {
                // Loaded before the dialog; any failure here, or in building the file name, aborts
                // with a save error.
                _TextOutput.SetPeriodData(_PeriodStatistics, _AS60ConversionProject, _AS60ConversionProjectItem);
                fileName = _TextOutput.MakeTextFileName(OutputDataType.TextPeriodCalc, 0);
                saveFileDialog.InitialDirectory = oldFolder;
                // Same extension choice: .csv for comma separation, otherwise .tsv.
                if (AS60Config.Instance().CommonConfig.BreakWord == BreakWord.Csv)
                {
                    saveFileDialog.FileName = fileName + ".csv";
                    saveFileDialog.Filter = Resources.ReportTextOutCSV;
                    saveFileDialog.DefaultExt = ".csv";
                }
                else
                {
                    saveFileDialog.FileName = fileName + ".tsv";
                    saveFileDialog.Filter = Resources.ReportTextOutTSV;
                    saveFileDialog.DefaultExt = ".tsv";
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    CommonResource.SaveFileError + "\r\n" + exception.Message,
                    CommonResource.ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return ;
            }

			// A cancelled dialog ends the handler before memos or configuration change.
			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			_AS60ConversionProjectItem.Data.InformationData.Memo1 = textBoxMemo1.Text;
			_AS60ConversionProjectItem.Data.InformationData.Memo2 = textBoxMemo2.Text;
			_AS60ConversionProjectItem.Data.InformationData.Memo3 = textBoxMemo3.Text;

            try
            {
                fileName = saveFileDialog.FileName;
                // Pre-checks the chosen file; on failure the saved folder is restored.
                _TextOutput.CreateTextFileCheck(fileName);
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    CommonResource.SaveFileError + "\r\n" + exception.Message,
                    CommonResource.ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                AS60Config.Instance().ReportConfig.OutputFile = oldFolder;
                saveFileDialog.InitialDirectory = oldFolder;
                return;
            }
            FormWait progress = new FormWait(false);
            try
            {
                progress.Title = Resources.ProgressTitle;
                progress.Message = Resources.ProgressMsgTextOutput;
                progress.Show(this);
                // Writes the per-hour average grid and the base time-zone grid into the one file.
                _TextOutput.TextOutputPeriodAverage(userControlDispData.dataGridViewAveragePerHour
                        , userControlDispData.dataGridViewBaseTimeZone, fileName);
                // Both the dialog and the configuration move to the folder just written.
                saveFileDialog.InitialDirectory = Path.GetDirectoryName(fileName);
                AS60Config.Instance().ReportConfig.OutputFile = Path.GetDirectoryName(fileName);
            }
            finally
            {
                progress.Close();
                progress.Dispose();
                _ParentForm.Activate();
                _ParentForm.Refresh();
            }
			MessageBox.Show(
				Resources.SaveTextOutputMessage,
				CommonResource.InformationTitle,
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);
			AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Text;
        }

		/// <summary>
		/// コンテキストメニュー period Excel 形式／計測値クリック
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントオブジェクト</param>
		private void toolStripMenuItemExcelCalc_Click(object sender, EventArgs e)
		{
            // Excel measured-value export. The exporter is loaded with period data and the main
            // chart, then with per-channel charts in numbered slots that depend on machine display
            // type and machine type.
            String oldFolder = AS60Config.Instance().ReportConfig.OutputFile;
            String fileName;
            try
            {
                // The four-argument call loads the statistics and chart 0; the two-argument calls
                // below add charts by slot index.
                _ExcelOutput.SetPeriodData(_PeriodStatistics, _AS60ConversionProject, _AS60ConversionProjectItem, this.userControlDispData.GetChart(0));
                // For vibration display, the channel flags are set before any charts are added.
                if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
                {
                    _ExcelOutput.Channel = GetSelectVibrationChannel();
                    // VM55 and VM57 types fill six slots with the layout channel × 2 plus 0 for Lv
                    // and 1 for Lva, and also pass the Lv/Lva flags.
                    if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                        || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                    {
                        _ExcelOutput.LvLva = GetSelectLvLva();
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 0, VM55LvLva.Lv, PrintMode.Excel), 0);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 0, VM55LvLva.Lva, PrintMode.Excel), 1);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 1, VM55LvLva.Lv, PrintMode.Excel), 2);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 1, VM55LvLva.Lva, PrintMode.Excel), 3);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 2, VM55LvLva.Lv, PrintMode.Excel), 4);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Calc, 2, VM55LvLva.Lva, PrintMode.Excel), 5);
                    }
                    else
                    {
                        // Other vibration machines fill slots 0 to 2, one per channel.
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 0, PrintMode.Excel), 0);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 1, PrintMode.Excel), 1);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 2, PrintMode.Excel), 2);
                    }
                }
                else if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Sound)
                {
                    // Sound display sets the sound flags; only the sound series listed fill slots
                    // 0 to 3. Other sound machines add no channel charts.
                    _ExcelOutput.SoundChannel = GetSelectSoundChannel();
                    if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName)
                        || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
                    {
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 0, PrintMode.Excel), 0);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 1, PrintMode.Excel), 1);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 2, PrintMode.Excel), 2);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Calc, 3, PrintMode.Excel), 3);
                    }
                }
                // Excel files default to .xls with the Excel filter.
                fileName = _ExcelOutput.MakeBookSheetFileName(OutputDataType.ExcelPeriodCalc);
                this.saveFileDialog.InitialDirectory = oldFolder;
                this.saveFileDialog.FileName = fileName;
                this.saveFileDialog.DefaultExt = ".xls";
                this.saveFileDialog.Filter = Resources.ReportExcelOut;
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    CommonResource.SaveFileError + "\r\n" + exception.Message,
                    CommonResource.ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return ;
            }

			// Cancelling ends the handler before the configuration is touched.
			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// Stores the folder browser's SelectedPath, which Init seeded from this same setting.
			// A successful write below replaces it with the written file's folder, and a failed
			// check puts back oldFolder.
			AS60Config.Instance().ReportConfig.OutputFile = folderBrowserDialogTextOutput.SelectedPath;

			_AS60ConversionProjectItem.Data.InformationData.Memo1 = textBoxMemo1.Text;
			_AS60ConversionProjectItem.Data.InformationData.Memo2 = textBoxMemo2.Text;
			_AS60ConversionProjectItem.Data.InformationData.Memo3 = textBoxMemo3.Text;

            try
            {
                fileName = saveFileDialog.FileName;
                // Pre-checks the workbook path; on failure the saved folder is restored and
                // nothing is written.
                _ExcelOutput.CreateBookSheetCheck(fileName);
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    CommonResource.SaveFileError + "\r\n" + exception.Message,
                    CommonResource.ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                AS60Config.Instance().ReportConfig.OutputFile = oldFolder;
                this.saveFileDialog.InitialDirectory = oldFolder;
                return;
            }
            // No catch here, as in the text export: an exception closes the progress form in
            // finally and skips the success message.
            FormWait progress = new FormWait(false);
            try
            {
                progress.Title = Resources.ProgressTitle;
                progress.Message = Resources.ProgressMsgExcelOutput;
                progress.Show(this);
                // Writes from the measured-value grid plus the charts loaded above.
                _ExcelOutput.ExcelOutputPeriodCalc(this.userControlDispData.dataGridViewCalcValue, fileName);
                saveFileDialog.InitialDirectory = Path.GetDirectoryName(fileName);
                AS60Config.Instance().ReportConfig.OutputFile = Path.GetDirectoryName(fileName);
            }
            finally
            {
                progress.Close();
                progress.Dispose();
                _ParentForm.Activate();
                _ParentForm.Refresh();
            }
			MessageBox.Show(
				Resources.SaveExcelOutputMessage,
				CommonResource.InformationTitle,
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);
			// Remembers Excel as the last output mode, only after a successful write.
			AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Excel;
        }

		/// <summary>
		/// コンテキストメニュー period Excel 形式／演算値クリック
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントオブジェクト</param>
		private void toolStripMenuItemExcelAverage_Click(object sender, EventArgs e)
		{
            // Excel average export. The first loading, before the dialog, is inside a try so a
            // failure aborts with a save error.
            String oldFolder = AS60Config.Instance().ReportConfig.OutputFile;
            String fileName;
            try
            {
                // Chart 0 is used for this first loading and the default file name.
                _ExcelOutput.SetPeriodData(_PeriodStatistics, _AS60ConversionProject, _AS60ConversionProjectItem, this.userControlDispData.GetChart(0));
                if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
                {
                    _ExcelOutput.Channel = GetSelectVibrationChannel();
                    if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                        || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                    {
                        _ExcelOutput.LvLva = GetSelectLvLva();
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 0, VM55LvLva.Lv, PrintMode.Excel), 0);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 0, VM55LvLva.Lva, PrintMode.Excel), 1);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 1, VM55LvLva.Lv, PrintMode.Excel), 2);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 1, VM55LvLva.Lva, PrintMode.Excel), 3);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 2, VM55LvLva.Lv, PrintMode.Excel), 4);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 2, VM55LvLva.Lva, PrintMode.Excel), 5);
                    }
                    else
                    {
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 0, PrintMode.Excel), 0);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 1, PrintMode.Excel), 1);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 2, PrintMode.Excel), 2);
                    }
                }
                else if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Sound)
                {
                    _ExcelOutput.SoundChannel = GetSelectSoundChannel();
                    if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName)
                        || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
                    {
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 0, PrintMode.Excel), 0);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 1, PrintMode.Excel), 1);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 2, PrintMode.Excel), 2);
                        _ExcelOutput.SetPeriodData(
                            this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 3, PrintMode.Excel), 3);
                    }
                }
                // The name is built from the same output type as the measured-value export.
                fileName = _ExcelOutput.MakeBookSheetFileName(OutputDataType.ExcelPeriodCalc);
                this.saveFileDialog.InitialDirectory = oldFolder;
                this.saveFileDialog.FileName = fileName;
                this.saveFileDialog.DefaultExt = ".xls";
                this.saveFileDialog.Filter = Resources.ReportExcelOut;
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    CommonResource.SaveFileError + "\r\n" + exception.Message,
                    CommonResource.ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return ;
            }

			// A cancelled dialog leaves everything unchanged.
			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			_AS60ConversionProjectItem.Data.InformationData.Memo1 = textBoxMemo1.Text;
			_AS60ConversionProjectItem.Data.InformationData.Memo2 = textBoxMemo2.Text;
			_AS60ConversionProjectItem.Data.InformationData.Memo3 = textBoxMemo3.Text;

            // After the dialog the exporter is loaded again, this time with chart 1 and the
            // average channel charts. This loading is outside any try, so an exception here is not
            // turned into a save-error message.
            _ExcelOutput.SetPeriodData(_PeriodStatistics, _AS60ConversionProject, _AS60ConversionProjectItem, this.userControlDispData.GetChart(1));
            if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
            {
                _ExcelOutput.Channel = GetSelectVibrationChannel();
                if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT
                    || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    // Same six-slot layout for VM55 and VM57 types, with the Lv/Lva flags set
                    // first.
                    _ExcelOutput.LvLva = GetSelectLvLva();
                    _ExcelOutput.SetPeriodData(
                        this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 0, VM55LvLva.Lv, PrintMode.Excel), 0);
                    _ExcelOutput.SetPeriodData(
                        this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 0, VM55LvLva.Lva, PrintMode.Excel), 1);
                    _ExcelOutput.SetPeriodData(
                        this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 1, VM55LvLva.Lv, PrintMode.Excel), 2);
                    _ExcelOutput.SetPeriodData(
                        this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 1, VM55LvLva.Lva, PrintMode.Excel), 3);
                    _ExcelOutput.SetPeriodData(
                        this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 2, VM55LvLva.Lv, PrintMode.Excel), 4);
                    _ExcelOutput.SetPeriodData(
                        this.userControlDispData.GetChartChannelVM55_57(ReportType.Period, GridDataType.Average, 2, VM55LvLva.Lva, PrintMode.Excel), 5);
                }
                else
                {
                    _ExcelOutput.SetPeriodData(
                        this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 0, PrintMode.Excel), 0);
                    _ExcelOutput.SetPeriodData(
                        this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 1, PrintMode.Excel), 1);
                    _ExcelOutput.SetPeriodData(
                        this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 2, PrintMode.Excel), 2);
                }
            }
            else if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Sound)
            {
                // Sound machines get four average slots, Main through Sub3.
                _ExcelOutput.SoundChannel = GetSelectSoundChannel();
                if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName)
                    || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
                {
                    _ExcelOutput.SetPeriodData(
                        this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 0, PrintMode.Excel), 0);
                    _ExcelOutput.SetPeriodData(
                        this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 1, PrintMode.Excel), 1);
                    _ExcelOutput.SetPeriodData(
                        this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 2, PrintMode.Excel), 2);
                    _ExcelOutput.SetPeriodData(
                        this.userControlDispData.GetChartChannel(ReportType.Period, GridDataType.Average, 3, PrintMode.Excel), 3);
                }
            }
            try
            {
                fileName = saveFileDialog.FileName;
                // Pre-checks the workbook path; on failure the saved folder is restored.
                _ExcelOutput.CreateBookSheetCheck(fileName);
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    CommonResource.SaveFileError + "\r\n" + exception.Message,
                    CommonResource.ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                AS60Config.Instance().ReportConfig.OutputFile = oldFolder;
                this.saveFileDialog.InitialDirectory = oldFolder;
                return;
            }
            FormWait progress = new FormWait(false);
            try
            {
                progress.Title = Resources.ProgressTitle;
                progress.Message = Resources.ProgressMsgExcelOutput;
                progress.Show(this);
                // Writes the per-hour and time-zone average grids.
                _ExcelOutput.ExcelOutputPeriodAverage(userControlDispData.dataGridViewAveragePerHour, userControlDispData.dataGridViewBaseTimeZone, fileName);
                saveFileDialog.InitialDirectory = Path.GetDirectoryName(fileName);
                AS60Config.Instance().ReportConfig.OutputFile = Path.GetDirectoryName(fileName);
            }
            finally
            {
                progress.Close();
                progress.Dispose();
                _ParentForm.Activate();
                _ParentForm.Refresh();
            }
			MessageBox.Show(
				Resources.SaveExcelOutputMessage,
				CommonResource.InformationTitle,
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);
			// Remembers Excel as the last output mode after a successful write.
			AS60Config.Instance().ReportConfig.SelectPrintMode = PrintMode.Excel;
        }

        /// <summary>
        /// Display runs only after CheckTimeRange accepts the picker range. That check may swap,
        /// clamp or widen the pickers, and may ask the user to confirm or reject a range.
        /// </summary>
        private void buttonDisplay_Click(object sender, EventArgs e)
        {
            if (CheckTimeRange() == false)
            {
                return;
            }
            // Recomputes the statistics for the synchronised display range and redraws.
            UpdateData();
            // The combo index is stored as a PeriodMode, which relies on Init adding the items in
            // the order Period, Day, Hour.
            PeriodMode pm = (PeriodMode)comboBoxPeriodMode.SelectedIndex;
            AS60Config.Instance().ReportConfig.SelectPeriodMode = pm;
        }

		/// <summary>
		/// Expand and collapse toggle the right-hand panel. Exactly one of the two buttons is
		/// enabled at a time.
		/// </summary>
		private void buttonExpand_Click(object sender, EventArgs e)
		{
			panelRight.Visible = true;
			buttonCollapse.Enabled = true;
			buttonExpand.Enabled = false;
		}

		private void buttonCollapse_Click(object sender, EventArgs e)
		{
			panelRight.Visible = false;
			buttonCollapse.Enabled = false;
			buttonExpand.Enabled = true;
		}

		/// <summary>
		/// レベル軸変更ボタンクリック処理
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントオブジェクト</param>
		private void buttonYScaleConfig_Click(object sender, EventArgs e)
		{
			// Edits the period Y scale in a modal dialog. The scale is written back only on OK.
			FormGraphConfigBasic graphConfig = new FormGraphConfigBasic();
			graphConfig.YScaleItem = _AS60ConversionProjectItem.Report.PeriodScale;
            graphConfig.SetAnotherUnit(string.Empty);
			if (graphConfig.ShowDialog() == DialogResult.OK)
			{
				_AS60ConversionProjectItem.Report.PeriodScale = graphConfig.YScaleItem;
			}
			// Disposed explicitly, because a form shown with ShowDialog is hidden, not disposed,
			// when it closes.
			graphConfig.Dispose();
		}

		/// <summary>
		/// Shared by all three memo boxes. The sender is passed on as a TextBox with the current
		/// item, so the receiver can tell which memo changed.
		/// </summary>
		private void textBoxMemo_Validated(object sender, EventArgs e)
		{
			if (_OnUpdateMemoPeriod != null)
			{
				_OnUpdateMemoPeriod(sender as TextBox, _AS60ConversionProjectItem);
			}
		}
		#endregion

		#region イベントハンドラ

        /// <summary>
        /// Subscribed to the progress form's StoreEvent on TallyStart. It only raises the flag; the
        /// tally handler turns the flag into a cancel.
        /// </summary>
        public void ProgressCancel(object sender, ConversionEventArgs e)
        {
            _Canceld = true;
        }
		/// <summary>
		/// 期間集計イベントハンドラ。
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントオブジェクト</param>
        private void DoPeriodTallyEventHandler(object sender, TallyEventArgs e)
        {
            // Maps each tally stage to progress-form changes. TallyStart creates a cancellable
            // form; the calculation, hourly-average and time-zone stages raise the upper bound
            // through 30, 60 and 90 and change the message; TallyEnd closes the form.
            switch (e.TallyType)
            {
                case TallyProcessType.TallyStart:
                    // Cleared at each run start, so a cancel from an earlier run is not carried
                    // over.
                    _Canceld = false;
                    _ProgressDialogForm = new FormWait(true);
                    _ProgressDialogForm.Title = Resources.ProgressTitle;
                    // Links the form's cancel to ProgressCancel.
                    _ProgressDialogForm.StoreEvent += this.ProgressCancel;
                    _ProgressDialogForm.Message = CommonResource.S18ErrorMessage;
                    _ProgressDialogForm.Show(this);
                    break;
                case TallyProcessType.CalcStart:
                    _ProgressDialogForm.Title = Resources.ProgressTitle;
                    // The upper bounds rise as each stage starts, so the progress value climbs
                    // across stages within one form.
                    _ProgressDialogForm.ProgressUpperValue = 30;
                    _ProgressDialogForm.Message = CommonResource.S20ErrorMessage;
                    break;
                case TallyProcessType.HourAveStart:
                    _ProgressDialogForm.ProgressUpperValue = 60;
                    _ProgressDialogForm.Title = Resources.ProgressTitle;
                    _ProgressDialogForm.Message = CommonResource.S21ErrorMessage;
                    break;
                case TallyProcessType.TimeZoneStart:
                    _ProgressDialogForm.ProgressUpperValue = 90;
                    _ProgressDialogForm.Title = Resources.ProgressTitle;
                    _ProgressDialogForm.Message = CommonResource.S22ErrorMessage;
                    break;
                case TallyProcessType.ArbitrarilyStart:
                    _ProgressDialogForm.Title = Resources.ProgressTitle;
                    _ProgressDialogForm.Message = CommonResource.S23ErrorMessage;
                    break;
                case TallyProcessType.TallyEnd:
                    // Guarded because TallyEnd may arrive when no form is open; setting the field
                    // to null stops later updates from reaching a closed form.
                    if (_ProgressDialogForm != null)
                    {
                        _ProgressDialogForm.Close();
                        _ProgressDialogForm = null;
                    }
                    break;
                case TallyProcessType.DataDisplayStart:
                    // A fresh form is opened for the data display stage. It has no cancel
                    // subscription, unlike the TallyStart form.
                    _ProgressDialogForm = new FormWait(true);
                    _ProgressDialogForm.Title = Resources.ProgressTitle;
                    _ProgressDialogForm.Message = Resources.ProgressMsgWriteData;
                    _ProgressDialogForm.Show(this);
                    break;
                case TallyProcessType.Progress:
                    _ProgressDialogForm.ProgressUnderValue = e.ProgressIndex;
                    break;
            }

            // Every event, whatever its stage, pushes e.ProgressIndex into the form if one is
            // open.
            if (_ProgressDialogForm != null)
            {
                _ProgressDialogForm.ProgressUnderValue = e.ProgressIndex;
            }
            // Processes pending window messages so the progress form repaints and its cancel
            // button can be clicked while the calculation holds the UI thread.
            Application.DoEvents();
            // A cancel is written back into the event arguments, so the code that raised the event
            // can read it after this handler returns.
            if (_Canceld)
            {
                e.TallyType = TallyProcessType.Cancel;
            }
        }
		#endregion
		
		#region メソッド
		/// <summary>
        /// コンフィグファイル設定値を制御します。
		/// </summary>
		private void Init()
		{
			//レポート表示統計
			_PeriodStatistics = new PeriodStatistics();
			//展開ボタン使用不可に設定
			buttonExpand.Enabled = false;

            // Picker format is the configured date notation plus hours and minutes. Seconds are
            // not shown, which matches the minute truncation used elsewhere.
            dateTimePickerDispRangeStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm";
            dateTimePickerDispRangeEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm";

			//folderBrowserDialogTextOutput
			folderBrowserDialogTextOutput.SelectedPath = AS60Config.Instance().ReportConfig.OutputFile;
			folderBrowserDialogTextOutput.Description = Resources.OutputFolderDescription;

            // Output mode stays disabled until UpdateData has produced data.
            comboBoxOutputMode.Enabled = false;
            comboBoxOutputMode.Items.Clear();
            // The order Print, Text, Excel must match PrintMode, because SelectedIndex is cast to
            // and from PrintMode here and in SelectOutput.
            comboBoxOutputMode.Items.Add(Resources.PrintOut);
            comboBoxOutputMode.Items.Add(Resources.TextOut);
            comboBoxOutputMode.Items.Add(Resources.ExcelOut);
            // Restores the last output mode from the configuration through that same index
            // mapping.
            comboBoxOutputMode.SelectedIndex = (int)AS60Config.Instance().ReportConfig.SelectPrintMode;

            comboBoxPeriodMode.Items.Clear();
            // The order Period, Day, Hour must match PeriodMode, because the next and previous
            // buttons cast SelectedIndex to it.
            comboBoxPeriodMode.Items.Add(Resources.Period);
            comboBoxPeriodMode.Items.Add(Resources.Day);
            comboBoxPeriodMode.Items.Add(Resources.Hour);
            comboBoxPeriodMode.SelectedIndex = (int)AS60Config.Instance().ReportConfig.SelectPeriodMode;

			//印刷ドキュメント
			_PrintData = new PrintData();
			//印刷ドキュメント
			_PrintDataVM = new PrintDataVM();
			//印刷ドキュメント
			_PrintDataVM55 = new PrintDataVM55();
			//印刷ドキュメント
			_PrintDataVM57 = new PrintDataVM57();
			//テキスト出力
			_TextOutput = new TextOutput();
			//Excel出力
			_ExcelOutput = new ExcelOutput();
			// printDialog holds a document before any print path assigns its own.
			printDialog.Document = new PrintDocument();
		}

		/// <summary>
		/// イベントコールバック ファイルロード処理
		/// </summary>
		public void UpdateStoreFileData()
		{

            // Fills the data range and display range from the report dates, then the instrument
            // information, memos and channel controls. Call the two setters first; every line
            // below reads the project item.
            textBoxDataRangeStart.Text = StringAdapter.DateTimeToString(
                _AS60ConversionProjectItem.Report.PeriodStartDate, false);
            // The data start is cut to whole minutes, matching the minute-only pickers.
            _DataStartDateTime = CommonDef.TruncSecond(_AS60ConversionProjectItem.Report.PeriodStartDate);
            // When the recording end has no seconds, the report end is used as is. Otherwise the
            // shown end is the report end plus one minute, and _DataEndDateTime is parsed back
            // from that text, so it holds only what the text shows.
            if (_AS60ConversionProjectItem.Data.InformationData.EndDate.Second == 0)
            {
                textBoxDataRangeEnd.Text = StringAdapter.DateTimeToString(
                    _AS60ConversionProjectItem.Report.PeriodEndDate, false);
                _DataEndDateTime = _AS60ConversionProjectItem.Report.PeriodEndDate;
            }
            else
            {
                textBoxDataRangeEnd.Text = StringAdapter.DateTimeToString(
                    _AS60ConversionProjectItem.Report.PeriodEndDate.AddMinutes(1), false);
                _DataEndDateTime = Common.DateTimeParse(textBoxDataRangeEnd.Text, false);
            }
            // Both navigation pinning and PeriodNext/PeriodPrevious compare widths against this
            // span.
            _DataTimeRange = _DataEndDateTime - _DataStartDateTime;

			// DateTimePicker throws when Value is set outside MinDate and MaxDate. Report dates
			// outside that window fall back to a range from now to one minute short of a day
			// later.
			if (_AS60ConversionProjectItem.Report.PeriodStartDate < dateTimePickerDispRangeStart.MinDate
				|| _AS60ConversionProjectItem.Report.PeriodStartDate > dateTimePickerDispRangeStart.MaxDate
				|| _AS60ConversionProjectItem.Report.PeriodEndDate < dateTimePickerDispRangeEnd.MinDate
				|| _AS60ConversionProjectItem.Report.PeriodEndDate > dateTimePickerDispRangeEnd.MaxDate)
			{
                dateTimePickerDispRangeStart.Value = DateTime.Now;
                dateTimePickerDispRangeEnd.Value = DateTime.Now.AddDays(1).AddMinutes(-1);
			}
			else
			{
                dateTimePickerDispRangeStart.Value = CommonDef.TruncSecond(_AS60ConversionProjectItem.Report.PeriodStartDate);
                // Start is truncated and end rounded to whole minutes, to fit the picker
                // precision.
                dateTimePickerDispRangeEnd.Value = CommonDef.RoundSecond(_AS60ConversionProjectItem.Report.PeriodEndDate);
			}
            // The display fields are synchronised with the pickers just set, so the first display
            // uses this range.
            _DispStartDateTime = dateTimePickerDispRangeStart.Value;
            _DispEndDateTime = dateTimePickerDispRangeEnd.Value;
            _DispTimeRange = dateTimePickerDispRangeEnd.Value - dateTimePickerDispRangeStart.Value;
			
			textBoxMeasure.Text = StringAdapter.MachineTypeToStr(_AS60ConversionProjectItem.Data.InformationData.MachineName);
			textBoxSerialID.Text = _AS60ConversionProjectItem.Data.InformationData.SerialNumber;
			// Machines for which HasIndex4 is true show the instrument ID as a four-digit
			// zero-padded number, so "37" is shown as "0037"; others show the ID text unchanged.
			if (Common.HasIndex4(_AS60ConversionProjectItem.Data.InformationData.MachineName))
			{
				textBoxInstrumentID.Text = String.Format("{0:0000}", int.Parse(_AS60ConversionProjectItem.Data.InformationData.MachineID));
			}
			else
			{
				textBoxInstrumentID.Text = _AS60ConversionProjectItem.Data.InformationData.MachineID;
			}

            // Memo captions come from CommonDef by index 0 to 2, and the boxes take the item's
            // stored memo text.
            labelMemo1.Text = CommonDef.GetMemoName(0, false);
            textBoxMemo1.Text = _AS60ConversionProjectItem.Data.InformationData.Memo1;
            labelMemo2.Text = CommonDef.GetMemoName(1, false);
            textBoxMemo2.Text = _AS60ConversionProjectItem.Data.InformationData.Memo2;
            labelMemo3.Text = CommonDef.GetMemoName(2, false);
            textBoxMemo3.Text = _AS60ConversionProjectItem.Data.InformationData.Memo3;
			labelMemo1.Text = "";
            labelMemo1.Text = CommonDef.GetMemoName(0, false);

			// The display control is given the project, the item and the period report type before
			// it loads its own store-file data.
			this.userControlDispData.OnContextGraphConfigBasic = new ContextGraphConfigBasic(DoContextGraphConfigBasic);
            this.userControlDispData.SetAS60ConversionProject(_AS60ConversionProject);
            this.userControlDispData.SetAS60ConversionProjectItem(_AS60ConversionProjectItem);
            this.userControlDispData.SetReportType(ReportType.Period);
            this.userControlDispData.UpdateStoreFileData(ReportType.Period);
			//OverLabel更新
			OverLabelAll();

            // Navigation is enabled first, then disabled when the recording lasts at most 60000 ms
            // (one minute), since there is nothing to step through. A 45-second recording disables
            // both buttons and the mode combo.
            buttonNext.Enabled = true;
            buttonPrevious.Enabled = true;
            comboBoxPeriodMode.Enabled = true;
            TimeSpan timeSpan = _AS60ConversionProjectItem.Data.InformationData.EndDate - _AS60ConversionProjectItem.Data.InformationData.StartDate;
            if (timeSpan.TotalMilliseconds <= 60000)
            {
                buttonNext.Enabled = false;
                buttonPrevious.Enabled = false;
                comboBoxPeriodMode.Enabled = false;
            }

            // Vibration display shows the X/Y/Z channel boxes. Channels the recording lacks are
            // disabled but keep their designer check, which is harmless because every getter also
            // tests channel validity.
            if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
            {
                groupBoxChannel.Visible = true;
                groupBoxLvLva.Visible = true;

                checkBoxSelectLv.Enabled = true;
                checkBoxSelectLva.Enabled = true;

				// VM55 and VM57 types test validity with IsVM55ChannelValid; other vibration
				// machines use IsChannelValid and also hide the Lv/Lva group.
				if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
				{
					if (_AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.X) == true)
					{
						this.checkBoxSelectX.Checked = true;
					}
					else
					{
						this.checkBoxSelectX.Enabled = false;
					}
					if (_AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Y) == true)
					{
						this.checkBoxSelectY.Checked = true;
					}
					else
					{
						this.checkBoxSelectY.Enabled = false;
					}
					if (_AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z) == true)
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
					if (_AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.X) == true)
					{
						this.checkBoxSelectX.Checked = true;
					}
					else
					{
						this.checkBoxSelectX.Enabled = false;
					}
					if (_AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Y) == true)
					{
						this.checkBoxSelectY.Checked = true;
					}
					else
					{
						this.checkBoxSelectY.Enabled = false;
					}
					if (_AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Z) == true)
					{
						this.checkBoxSelectZ.Checked = true;
					}
					else
					{
						this.checkBoxSelectZ.Enabled = false;
					}
					this.groupBoxLvLva.Visible = false;
				}
                // Sound channel boxes are hidden for every vibration machine.
                this.checkBoxSelectMain.Visible = false;
                this.checkBoxSelectSub1.Visible = false;
                this.checkBoxSelectSub2.Visible = false;
                this.checkBoxSelectSub3.Visible = false;
            }
            else if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
            {
                // Sound machines reuse the channel group: X/Y/Z are hidden and the four sound
                // boxes are relabelled and moved to the X column's horizontal position, keeping
                // their own vertical positions.
                this.checkBoxSelectMain.Text = "ch: Main";
                this.checkBoxSelectSub1.Text = "ch: Sub1";
                this.checkBoxSelectSub2.Text = "ch: Sub2";
                this.checkBoxSelectSub3.Text = "ch: Sub3";
                this.checkBoxSelectX.Visible = false;
                this.checkBoxSelectY.Visible = false;
                this.checkBoxSelectZ.Visible = false;
                this.checkBoxSelectMain.Visible = true;             // main
                this.checkBoxSelectMain.Location = new Point(checkBoxSelectX.Location.X, checkBoxSelectMain.Location.Y);
                this.checkBoxSelectSub1.Visible = true;             // sub1
                this.checkBoxSelectSub1.Location = new Point(checkBoxSelectX.Location.X, checkBoxSelectSub1.Location.Y);
                this.checkBoxSelectSub2.Visible = true;             // sub2
                this.checkBoxSelectSub2.Location = new Point(checkBoxSelectX.Location.X, checkBoxSelectSub2.Location.Y);
                this.checkBoxSelectSub3.Visible = true;             // sub3
                this.checkBoxSelectSub3.Location = new Point(checkBoxSelectX.Location.X, checkBoxSelectSub3.Location.Y);
                this.groupBoxLvLva.Visible = false;
                // Unchecks and disables sound channels the recording lacks.
                DisabledCheckBox();
            }
            else
            {
                // Machines that are neither vibration nor the listed sound series show no channel
                // selection.
                this.groupBoxChannel.Visible = false;
                this.groupBoxLvLva.Visible = false;
            }
		}

		/// <summary>
		/// OverLabel更新処理
		/// </summary>
		private void OverLabelAll()
		{
			// Sets the over-range label's visibility from SelectOverData for the current machine.
			// Vibration passes the selected X/Y/Z flags; the sound series passes the selected
			// sound flags and starts from DailyStartDate; other machines pass only the dates.
			if(this._AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
			{
                // Uses the channels as currently checked, so the label follows the check boxes.
                VibrationChannel ch = GetSelectVibrationChannel();
                labelOver.Visible = this._AS60ConversionProjectItem.Data.InformationData.SelectOverData(
                    this._AS60ConversionProjectItem.Report.PeriodStartDate, this._AS60ConversionProjectItem.Data.InformationData.EndDate, ch);
			}
            else if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName)
                || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
            {
                SoundChannel ch = GetSelectSoundChannel();
                labelOver.Visible = this._AS60ConversionProjectItem.Data.InformationData.SelectOverData(
                    this._AS60ConversionProjectItem.Report.DailyStartDate, this._AS60ConversionProjectItem.Data.InformationData.EndDate, ch);
            }
			else
			{
                labelOver.Visible = this._AS60ConversionProjectItem.Data.InformationData.SelectOverData(
                    this._AS60ConversionProjectItem.Report.PeriodStartDate, this._AS60ConversionProjectItem.Data.InformationData.EndDate);
			}
		}

		/// <summary>
		/// グラフYスケール更新処理
		/// </summary>
		private void UpdateGraphYValue()
		{
			// Redraws the period graphs' Y axes from the stored scale.
			userControlDispData.UpdateGraphYValue(ReportType.Period);
		}

		/// <summary>
		/// データ更新処理
		/// </summary>
		private void UpdateData()
		{
            // Runs one statistics pass for the display range and refreshes the charts and grids.
            // The display button is disabled first, so a second click cannot start a nested run
            // while DoEvents is pumping messages.
            buttonDisplay.Enabled = false;
            if (_OnCommandRun != null)
            {
                // The host is told a run is starting; the outer finally always reports false, even
                // when the statistics fail.
                _OnCommandRun.Invoke(true);
            }

            try
            {
                // A new statistics object for each run, subscribed to the tally handler and given
                // copies of the item's information and display settings.
                _PeriodStatistics = new PeriodStatistics();
                _PeriodStatistics.TallyEvent += new TallyStatisticsData.TallyEventHandler(DoPeriodTallyEventHandler);
                _PeriodStatistics.InformationData.Assign(_AS60ConversionProjectItem.Data.InformationData);
                _PeriodStatistics.ReportDisplay.Assign(_AS60ConversionProjectItem.Report.ReportDisplay);

                // All outputs are disabled during the run. They are re-enabled only after a
                // successful display, so a failed run leaves them off.
                buttonPrint.Enabled = false;
                buttonExcelOutput.Enabled = false;
                buttonTextOutput.Enabled = false;
                buttonOutput.Enabled = false;
                comboBoxOutputMode.Enabled = false;

                try
                {
                    // The store-file path is CurrentFolderName and CurrentStoreDataFileName joined
                    // by plain concatenation, so any separator must already be part of one of
                    // them.
                    _PeriodStatistics.Execute(
                        _DispStartDateTime,
                        _DispEndDateTime,
                        _AS60ConversionProject.CurrentFolderName + _AS60ConversionProjectItem.CurrentStoreDataFileName);
                }
                catch (TallyDataException exception)
                {
                    // A calculation error, a user cancel and any other tally error each get their
                    // own message. The display button is re-enabled so the user can retry, and the
                    // outer finally still notifies the host.
                    if (exception.TallyException == TallyError.CalcError)
                    {
                        MessageBox.Show(Resources.LpCalcError,
                            CommonResource.ErrorTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    else if (exception.TallyException == TallyError.Cancel)
                    {
                        MessageBox.Show(CommonResource.StoreCancel,
                            CommonResource.ErrorTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(
                            Resources.SamplingIntervalError,
                            CommonResource.ErrorTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    buttonDisplay.Enabled = true;
                    return;
                }
				FormWait progress = new FormWait(false);
				try
				{
					progress.Title = Resources.ProgressTitle;
					progress.Message = Resources.ProgressMsgWriteData;
					progress.Show(this);
					// All channels, Lv/Lva and sound flags are switched on before the graphs and
					// grids are built, so every chart gets built. The finally below narrows the
					// display to the user's selection.
					userControlDispData.Channel = VibrationChannel.X | VibrationChannel.Y |VibrationChannel.Z;
					userControlDispData.LvLva = VM55LvLva.Lv | VM55LvLva.Lva;
                    userControlDispData.Sound = SoundChannel.Main | SoundChannel.Sub1 | SoundChannel.Sub2 | SoundChannel.Sub3;
					this.userControlDispData.OnContextGraphConfigBasic = new ContextGraphConfigBasic(DoContextGraphConfigBasic);
					this.userControlDispData.SetAS60ConversionProject(_AS60ConversionProject);
					this.userControlDispData.SetAS60ConversionProjectItem(_AS60ConversionProjectItem);
					this.userControlDispData.SetReportType(ReportType.Period);
					// The display control receives the new statistics before UpdateGraph and
					// UpdateGrid, which draw from them.
					this.userControlDispData.SetPeriodStatisticsData(_PeriodStatistics);
					this.userControlDispData.UpdateGraph(ReportType.Period);
					this.userControlDispData.UpdateGrid(false);
					buttonPrint.Enabled = true;
					buttonExcelOutput.Enabled = true;
					buttonTextOutput.Enabled = true;
					// Vibration machines enable output only when the selection is non-empty; other
					// machines enable it at once.
					if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
					{
                        updateOutputButton();
					}
					else
					{
                        this.buttonOutput.Enabled = true;
                        this.comboBoxOutputMode.Enabled = true;
					}
				}
				finally 
				{
                    // Runs even when the drawing above throws. It reapplies the report display
                    // settings and the selected channels by machine type, so the charts show only
                    // the checked channels before the progress form closes.
                    if (_AS60ConversionProjectItem.Data.InformationData.MachineDisplay == MachineDisplayType.Vibration)
                    {
                        userControlDispData.ReportDisplay.Assign(_AS60ConversionProjectItem.Report.ReportDisplay);
                        userControlDispData.Channel = GetSelectVibrationChannel();
                        if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT)
                        {
                            userControlDispData.LvLva = GetSelectLvLva();
                            userControlDispData.UpdateVM55Channel(ReportType.Period, false);
                        }
                        else if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                        {
                            userControlDispData.LvLva = GetSelectLvLva();
                            userControlDispData.UpdateVM57Channel(ReportType.Period, false);
                        }
                        else
                        {
                            userControlDispData.UpdateVibrationChannel(ReportType.Period, false);
                        }
                    }
                    else if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
                    {
                        userControlDispData.ReportDisplay.Assign(_AS60ConversionProjectItem.Report.ReportDisplay);
                        userControlDispData.Sound = GetSelectSoundChannel();
                        userControlDispData.UpdateSoundChannel(ReportType.Period, false);
                    }
					progress.Close();
					progress.Dispose();
					_ParentForm.Activate();
					_ParentForm.Refresh();
				}
			}
            finally
            {
                if (_OnCommandRun != null)
                {
                    _OnCommandRun.Invoke(false);
                }
                // Lets queued repaints and host updates run before the handler returns.
                Application.DoEvents();
            }
		}

		/// <summary>
		/// コンテキストメニュー印刷処理
		/// </summary>
		private void SelectOutput()
		{
			// Shows the menu that matches the output-mode combo at the cursor. Excel is also the
			// default for any index outside Print and Text.
			Point p = new Point();
            p.X = Cursor.Position.X;
            p.Y = Cursor.Position.Y;
			PrintMode sp = (PrintMode)comboBoxOutputMode.SelectedIndex;
			switch (sp)
			{
				case PrintMode.Print:
					this.contextMenuStripPrint.Show(p);
					break;
				case PrintMode.Text:
					this.contextMenuStripText.Show(p);
					break;
				case PrintMode.Excel:
				default:
					this.contextMenuStripExcel.Show(p);
					break;
			}
		}

		/// <summary>
		/// 表示データ範囲の変更処理（時）
		/// </summary>
        private void HourNext()
        {
            // Steps the display range forward one hour while keeping its width. If the new end
            // would reach the data end, the end is pinned there. For example, with a 2-hour width,
            // a data end of 18:00 and a current end of 17:30, the range becomes 16:00–18:00.
            TimeSpan timeSpan = dateTimePickerDispRangeEnd.Value - dateTimePickerDispRangeStart.Value;
            if (dateTimePickerDispRangeEnd.Value.AddHours(1) >= _DataEndDateTime)
            {
                dateTimePickerDispRangeEnd.Value = _DataEndDateTime;
                dateTimePickerDispRangeStart.Value = _DataEndDateTime - timeSpan;
            }
            else
            {
                dateTimePickerDispRangeStart.Value = dateTimePickerDispRangeStart.Value.AddHours(1);
                dateTimePickerDispRangeEnd.Value = dateTimePickerDispRangeEnd.Value.AddHours(1);
            }
            // After the pickers move, the display fields are recomputed from them, so the next
            // display uses the stepped range.
            _DispStartDateTime = dateTimePickerDispRangeStart.Value;
            _DispEndDateTime = dateTimePickerDispRangeEnd.Value;
            _DispTimeRange = dateTimePickerDispRangeEnd.Value - dateTimePickerDispRangeStart.Value;
        }

		/// <summary>
		/// 表示データ範囲の変更処理（日）
		/// </summary>
		private void DayNext()
		{
            // Same as HourNext with one day. For example, a width of 6 hours and an end 12 hours
            // before the data end gives end = data end and start = data end minus 6 hours.
            TimeSpan timeSpan = dateTimePickerDispRangeEnd.Value - dateTimePickerDispRangeStart.Value;
            if (dateTimePickerDispRangeEnd.Value.AddDays(1) >= _DataEndDateTime)
            {
                dateTimePickerDispRangeEnd.Value = _DataEndDateTime;
                dateTimePickerDispRangeStart.Value = _DataEndDateTime - timeSpan;
            }
            else
            {
                dateTimePickerDispRangeStart.Value = dateTimePickerDispRangeStart.Value.AddDays(1);
                dateTimePickerDispRangeEnd.Value = dateTimePickerDispRangeEnd.Value.AddDays(1);
            }
            _DispStartDateTime = dateTimePickerDispRangeStart.Value;
            _DispEndDateTime = dateTimePickerDispRangeEnd.Value;
            _DispTimeRange = dateTimePickerDispRangeEnd.Value - dateTimePickerDispRangeStart.Value;
		}

		/// <summary>
		/// 表示データ範囲の変更処理（期間）
		/// </summary>
		private void PeriodNext()
		{
            // Steps forward by the current width. If the width covers the whole data range, or one
            // step would pass the data end, the range is pinned to the data end with the same
            // width, so the start may fall before the data start.
            TimeSpan span = dateTimePickerDispRangeEnd.Value - dateTimePickerDispRangeStart.Value;
            if (_DataTimeRange <= span)
            {
                dateTimePickerDispRangeEnd.Value = _DataEndDateTime;
                dateTimePickerDispRangeStart.Value = _DataEndDateTime- span;
            }
            else if (dateTimePickerDispRangeEnd.Value + span >= _DataEndDateTime)
            {
                dateTimePickerDispRangeEnd.Value = _DataEndDateTime;
                dateTimePickerDispRangeStart.Value = _DataEndDateTime - span;
            }
            else if (_DispTimeRange < span)
            {
                dateTimePickerDispRangeStart.Value = _DataStartDateTime;
                dateTimePickerDispRangeEnd.Value = _DataEndDateTime;
            }
            else
            {
                // Normal step. With data 00:00–24:00 and display 06:00–08:00, the new range is
                // 08:00–10:00.
                dateTimePickerDispRangeStart.Value = dateTimePickerDispRangeStart.Value + span;
                dateTimePickerDispRangeEnd.Value = dateTimePickerDispRangeEnd.Value + span;
            }
            _DispStartDateTime = dateTimePickerDispRangeStart.Value;
            _DispEndDateTime = dateTimePickerDispRangeEnd.Value;
            _DispTimeRange = dateTimePickerDispRangeEnd.Value - dateTimePickerDispRangeStart.Value;
		}

		/// <summary>
        /// 表示データ範囲の変更処理（時）
		/// </summary>
		private void HourPrevious()
		{
            // If the display is wider than the data, it is reset to exactly the data range.
            // Otherwise it steps back one hour, pinned at the data start with its width kept.
            TimeSpan timeSpan = dateTimePickerDispRangeEnd.Value - dateTimePickerDispRangeStart.Value;
            if (timeSpan > _DataTimeRange)
            {
                dateTimePickerDispRangeEnd.Value = _DataEndDateTime;
                dateTimePickerDispRangeStart.Value = _DataStartDateTime;
            }
            else
            {
                // Example: data start 08:00, display 08:30–10:30. Going one hour back would pass
                // the start, so the range becomes 08:00–10:00.
                if (dateTimePickerDispRangeStart.Value.AddHours(-1) <= _DataStartDateTime)
                {
                    dateTimePickerDispRangeStart.Value = _DataStartDateTime;
                    dateTimePickerDispRangeEnd.Value = _DataStartDateTime + timeSpan;
                }
                else
                {
                    dateTimePickerDispRangeStart.Value = dateTimePickerDispRangeStart.Value.AddHours(-1);
                    dateTimePickerDispRangeEnd.Value = dateTimePickerDispRangeEnd.Value.AddHours(-1);
                }
            }
            _DispStartDateTime = dateTimePickerDispRangeStart.Value;
            _DispEndDateTime = dateTimePickerDispRangeEnd.Value;
            _DispTimeRange = dateTimePickerDispRangeEnd.Value - dateTimePickerDispRangeStart.Value;
		}

		/// <summary>
        /// 表示データ範囲の変更処理（日）
		/// </summary>
		private void DayPrevious()
		{
            // Same rules as HourPrevious with one day: reset to the data range when wider,
            // otherwise step back one day pinned at the data start.
            TimeSpan timeSpan = dateTimePickerDispRangeEnd.Value - dateTimePickerDispRangeStart.Value;
            if (timeSpan > _DataTimeRange)
            {
                dateTimePickerDispRangeEnd.Value = _DataEndDateTime;
                dateTimePickerDispRangeStart.Value = _DataStartDateTime;
            }
            else
            {
                if (dateTimePickerDispRangeStart.Value.AddDays(-1) <= _DataStartDateTime)
                {
                    dateTimePickerDispRangeStart.Value = _DataStartDateTime;
                    dateTimePickerDispRangeEnd.Value = _DataStartDateTime + timeSpan;
                }
                else
                {
                    dateTimePickerDispRangeStart.Value = dateTimePickerDispRangeStart.Value.AddDays(-1);
                    dateTimePickerDispRangeEnd.Value = dateTimePickerDispRangeEnd.Value.AddDays(-1);
                }
            }
            _DispStartDateTime = dateTimePickerDispRangeStart.Value;
            _DispEndDateTime = dateTimePickerDispRangeEnd.Value;
            _DispTimeRange = dateTimePickerDispRangeEnd.Value - dateTimePickerDispRangeStart.Value;
		}

		/// <summary>
		/// 表示データ範囲の変更処理（期間）
		/// </summary>
		private void PeriodPrevious()
		{
            // Steps back by the current width. When the width is at least the data range, or a
            // step would reach the data start, the range is pinned to the data start with its
            // width kept.
            TimeSpan timeSpan = dateTimePickerDispRangeEnd.Value - dateTimePickerDispRangeStart.Value;
            if (_DataTimeRange <= timeSpan)
            {
                dateTimePickerDispRangeStart.Value = _DataStartDateTime;
                dateTimePickerDispRangeEnd.Value = _DataStartDateTime + timeSpan;
            }
            else if (dateTimePickerDispRangeStart.Value - timeSpan <= _DataStartDateTime)
            {
                dateTimePickerDispRangeStart.Value = _DataStartDateTime;
                dateTimePickerDispRangeEnd.Value = _DataStartDateTime + timeSpan;
            }
            else if (_DataTimeRange < timeSpan)
            {
                dateTimePickerDispRangeStart.Value = _DataStartDateTime;
                dateTimePickerDispRangeEnd.Value = _DataEndDateTime;
            }
            else
            {
                // Normal step. With data 00:00–24:00 and display 10:00–14:00, the new range is
                // 06:00–10:00.
                dateTimePickerDispRangeStart.Value = dateTimePickerDispRangeStart.Value - timeSpan;
                dateTimePickerDispRangeEnd.Value = dateTimePickerDispRangeEnd.Value - timeSpan;
            }
            _DispStartDateTime = dateTimePickerDispRangeStart.Value;
            _DispEndDateTime = dateTimePickerDispRangeEnd.Value;
            _DispTimeRange = dateTimePickerDispRangeEnd.Value - dateTimePickerDispRangeStart.Value;
		}

		/// <summary>
		/// メモ表示更新処理
		/// </summary>
		public void UpdateMemoName()
		{
			// Refreshes only the captions, for example after memo names change in the
			// configuration; the memo text is left as it is.
			labelMemo1.Text = CommonDef.GetMemoName(0, false);
			labelMemo2.Text = CommonDef.GetMemoName(1, false);
			labelMemo3.Text = CommonDef.GetMemoName(2, false);
		}

		/// <summary>
		/// データ期間チェック処理
		/// </summary>
		/// <returns>チェック結果</returns>
        private bool CheckTimeRange()
        {
            // Makes the picker range valid before a display. It swaps a reversed range, clamps to
            // the recording, and widens a zero-length range by one minute. It then asks for
            // confirmation on ranges of 1000 hours or more, and rejects Leq ranges shorter than
            // one storage interval.
            DateTime dispStartDateTime = dateTimePickerDispRangeStart.Value;
            DateTime dispEndDateTime = dateTimePickerDispRangeEnd.Value;
            if (dispStartDateTime > dispEndDateTime)
            {
                dateTimePickerDispRangeStart.Value = dispEndDateTime;
                dateTimePickerDispRangeEnd.Value = dispStartDateTime;
            }

            // A range entirely before or after the recording is replaced by the whole recording,
            // with both ends truncated to the minute.
            if (dateTimePickerDispRangeStart.Value > this._AS60ConversionProjectItem.Data.InformationData.EndDate
                || dateTimePickerDispRangeEnd.Value < this._AS60ConversionProjectItem.Data.InformationData.StartDate)
            {
                dateTimePickerDispRangeStart.Value = CommonDef.TruncSecond(this._AS60ConversionProjectItem.Data.InformationData.StartDate);
                dateTimePickerDispRangeEnd.Value = CommonDef.TruncSecond(this._AS60ConversionProjectItem.Data.InformationData.EndDate);
            }
            else
            {
                // Otherwise each end is clamped on its own: the start is truncated and the end
                // rounded to whole minutes, so they fit the picker precision.
                if (dateTimePickerDispRangeStart.Value < this._AS60ConversionProjectItem.Data.InformationData.StartDate)
                {
                    dateTimePickerDispRangeStart.Value = CommonDef.TruncSecond(this._AS60ConversionProjectItem.Data.InformationData.StartDate);
                }
                else if (dateTimePickerDispRangeStart.Value > this._AS60ConversionProjectItem.Data.InformationData.EndDate)
                {
                    dateTimePickerDispRangeStart.Value = CommonDef.TruncSecond(this._AS60ConversionProjectItem.Data.InformationData.EndDate);
                }

                if (dateTimePickerDispRangeEnd.Value < this._AS60ConversionProjectItem.Data.InformationData.StartDate)
                {
                    dateTimePickerDispRangeEnd.Value = CommonDef.RoundSecond(this._AS60ConversionProjectItem.Data.InformationData.StartDate);
                }
                else if (dateTimePickerDispRangeEnd.Value > this._AS60ConversionProjectItem.Data.InformationData.EndDate)
                {
                    dateTimePickerDispRangeEnd.Value = CommonDef.RoundSecond(this._AS60ConversionProjectItem.Data.InformationData.EndDate);
                }

                // Equal ends would give an empty range. At the recording end the start moves back
                // a minute; elsewhere the end moves forward a minute. For example, 10:00–10:00
                // becomes 10:00–10:01.
                if (dateTimePickerDispRangeStart.Value == dateTimePickerDispRangeEnd.Value)
                {
                    if (dateTimePickerDispRangeStart.Value == this._AS60ConversionProjectItem.Data.InformationData.EndDate)
                    {
                        dateTimePickerDispRangeStart.Value = dateTimePickerDispRangeStart.Value.AddMinutes(-1);
                    }
                    else
                    {
                        dateTimePickerDispRangeEnd.Value = dateTimePickerDispRangeEnd.Value.AddMinutes(1);
                    }
                }
            }
            // Only here do the display fields take the checked range, and UpdateData reads them
            // next.
            _DispStartDateTime = dateTimePickerDispRangeStart.Value;
            _DispEndDateTime = dateTimePickerDispRangeEnd.Value;
            _DispTimeRange = _DispEndDateTime - _DispStartDateTime;

            // For 1000 hours or more, answering No returns false and the display is skipped. The
            // Leq interval check below is not reached in this case.
            if (_DispTimeRange.TotalHours >= 1000)
            {
                DialogResult ret = MessageBox.Show(Resources.TimeRangeCaution,
                    CommonResource.InformationTitle,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Information);
                if (ret == DialogResult.No)
                {
                    return false;
                }
            }
            else if (_AS60ConversionProjectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq
                && _AS60ConversionProjectItem.Data.InformationData.GetIntervalTime > 0
                && _DispTimeRange < TimeSpan.FromMilliseconds(_AS60ConversionProjectItem.Data.InformationData.GetIntervalTime))
            {
                MessageBox.Show(Resources.IntervalError,
                    CommonResource.InformationTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return false;
            }
            // Repaints so the adjusted pickers are visible before the slow statistics run.
            this.Refresh();
            return true;
        }

		/// <summary>
		/// Y軸設定イベントコール処理
		/// </summary>
		/// <param name="yScaleItem">Yスケール情報[in]</param>
		private void DoContextGraphConfigBasic(YScaleItem yScaleItem)
		{
			// Callback from the display control's graph menu. The scale is stored on the item and
			// the Y axes are redrawn at once.
			_AS60ConversionProjectItem.Report.PeriodScale = yScaleItem;
			UpdateGraphYValue();
		}
		/// <summary>
		/// AS60変換プロジェクトファイル処理
		/// </summary>
		/// <param name="aS60ConversionProject">AS60変換プロジェクトファイル</param>
		public void SetAS60ConversionProject(AS60ConversionProject aS60ConversionProject)
		{
			// Must be called before UpdateStoreFileData and any display, which read this project
			// for the folder name and pass it on.
			_AS60ConversionProject = aS60ConversionProject;
		}
		/// <summary>
		/// AS60変換プロジェクトアイテム処理
		/// </summary>
		/// <param name="aS60ConversionProjectItem">AS60変換プロジェクトアイテム</param>
		public void SetAS60ConversionProjectItem(AS60ConversionProjectItem aS60ConversionProjectItem)
		{
			// Must be set before UpdateStoreFileData; nearly every method here reads this item
			// without a null check.
			_AS60ConversionProjectItem = aS60ConversionProjectItem;
		}

		/// <summary>
		/// ファイル（ドキュメント）出力処理（クリップボード出力）
		/// </summary>
		public void CopyChartClipBoard()
		{
			// Delegates to the display control, which holds the charts.
			userControlDispData.CopyChartClipBoard();
		}

		/// <summary>
		/// Normalises the pickers to the data range before a step, without touching the _Disp
		/// fields. It swaps a reversed range; if the range overhangs both data ends it becomes the
		/// data range exactly; otherwise each end outside the range is replaced on its own.
		/// </summary>
		private void CheckDispDataRange()
		{
			DateTime dispStartDateTime = dateTimePickerDispRangeStart.Value;
			DateTime dispEndDateTime = dateTimePickerDispRangeEnd.Value;
			if (dispStartDateTime > dispEndDateTime)
			{
				dateTimePickerDispRangeStart.Value = dispEndDateTime;
				dateTimePickerDispRangeEnd.Value = dispStartDateTime;
			}

            // Only a range that overhangs both ends is replaced as a whole. Example: data
            // 08:00–18:00 and pickers 07:00–19:00 become 08:00–18:00.
            if (dateTimePickerDispRangeStart.Value < _DataStartDateTime
                && dateTimePickerDispRangeEnd.Value > _DataEndDateTime)
            {
                dateTimePickerDispRangeStart.Value = _DataStartDateTime;
                dateTimePickerDispRangeEnd.Value = _DataEndDateTime;
                return;
            }

            // A start outside the data goes to the data start. For example, a start of 19:00 with
            // data ending at 18:00 becomes 08:00, not 18:00.
            if (dateTimePickerDispRangeStart.Value < _DataStartDateTime
                || dateTimePickerDispRangeStart.Value > _DataEndDateTime)
            {
                dateTimePickerDispRangeStart.Value = _DataStartDateTime;
			}

            // An end outside the data goes to the data end.
            if (dateTimePickerDispRangeEnd.Value < _DataStartDateTime
                || dateTimePickerDispRangeEnd.Value > _DataEndDateTime)
            {
                dateTimePickerDispRangeEnd.Value = _DataEndDateTime;
			}
		}

		/// <summary>
		/// ＡＳ６０変換プロジェクトアイテムからのタブ選択処理
		/// </summary>
		/// <param name="aS60ConversionProjectItem">ＡＳ６０変換プロジェクトアイテム</param>
		public void SetPeriodTabSelect(AS60ConversionProjectItem aS60ConversionProjectItem)
		{
            // Asks the display control to select the period tab for the given item.
            this.userControlDispData.SetTabSelect(ReportType.Period, aS60ConversionProjectItem);
		}

		/// <summary>
		/// Memo情報上書き処理
		/// </summary>
		/// <param name="aS60ConversionProjectItem">ＡＳ６０変換プロジェクトアイテム</param>
		public void OverwriteMemo(AS60ConversionProjectItem aS60ConversionProjectItem)
		{
			// Writes the current memo text into the item passed in, which may differ from this
			// control's current item.
			aS60ConversionProjectItem.Data.InformationData.Memo1 = textBoxMemo1.Text;
			aS60ConversionProjectItem.Data.InformationData.Memo2 = textBoxMemo2.Text;
			aS60ConversionProjectItem.Data.InformationData.Memo3 = textBoxMemo3.Text;
		}

		/// <summary>
		/// Memo情報上書きチェック処理
		/// </summary>
		public Boolean CheckOverwriteMemo()
		{
			// Returns true when any of the three memo boxes differs from the stored text, so the
			// caller can decide whether to offer saving.
			if (_AS60ConversionProjectItem.Data.InformationData.Memo1 != textBoxMemo1.Text
				|| _AS60ConversionProjectItem.Data.InformationData.Memo2 != textBoxMemo2.Text
				|| _AS60ConversionProjectItem.Data.InformationData.Memo3 != textBoxMemo3.Text)
			{
				return (true);
			}
			return (false);
		}
	
		/// <summary>
		/// Memo更新処理
		/// </summary>
		public void UpdateMemo(TextBox memo)
		{
			// Matches by control Name rather than by reference, so a memo box from another view
			// with the same designer name updates the matching box here.
			if (memo.Name ==  textBoxMemo1.Name)
			{
				
				textBoxMemo1.Text = memo.Text;
			}
			else if (memo.Name ==  textBoxMemo2.Name)
			{
				textBoxMemo2.Text = memo.Text;
			}
			else if (memo.Name == textBoxMemo3.Name)
			{
				textBoxMemo3.Text = memo.Text;
			}
			// Repaints so the copied text is visible at once.
			this.Refresh();

		}
		/// <summary>
		/// 表示実行ボタンEnable処理
		/// </summary>
		/// <param name="enabled">表示実行ボタンEnable</param>
		public void UpdateButtonDispEnabled(bool enabled)
		{
			// Lets the host enable or disable the display button from outside.
			buttonDisplay.Enabled = enabled;
		}

		#region 印刷・テキスト出力・Excel出力 画面統合
		/// <summary>
		/// 選択モード出力ボタンクリック処理
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントオブジェクト</param>
		private void buttonOutput_Click(object sender, EventArgs e)
		{
			// The combined output button opens the menu chosen in the output-mode combo.
			SelectOutput();
		}

		/// <summary>
		/// 表示データ範囲の変更（進める）。
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントオブジェクト</param>
		private void buttonNext_Click(object sender, EventArgs e)
        {
            // Normalise the pickers first, then step in the unit chosen in the mode combo. Hour is
            // also the default for an unmatched index.
            this.CheckDispDataRange();
            PeriodMode pm = (PeriodMode)this.comboBoxPeriodMode.SelectedIndex;
            switch (pm)
            {
                case PeriodMode.Period:
				    this.PeriodNext();
                    break;
                case PeriodMode.Day:
                    this.DayNext();
                    break;
                case PeriodMode.Hour:
                default:
                    this.HourNext();
                    break;
            }
        }

		/// <summary>
		/// 表示データ範囲の変更（戻す）。
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントオブジェクト</param>
		private void buttonPrevious_Click(object sender, EventArgs e)
        {
            // Same dispatch as buttonNext_Click, stepping backwards.
            this.CheckDispDataRange();
            PeriodMode dm = (PeriodMode)this.comboBoxPeriodMode.SelectedIndex;
            switch (dm)
            {
                case PeriodMode.Period:
                    this.PeriodPrevious();
                    break;
                case PeriodMode.Day:
                    this.DayPrevious();
                    break;
                case PeriodMode.Hour:
                default:
                    this.HourPrevious();
                    break;
            }
        }

        /// <summary>
        /// Builds the selected vibration channels as flags. A channel is included only when it is
        /// both checked and valid for the recording, so disabled but still checked boxes drop out.
        /// For example, X and Z checked and valid give X|Z; none gives Non.
        /// </summary>
        public VibrationChannel GetSelectVibrationChannel()
        {
            VibrationChannel ch = VibrationChannel.Non;
            // VM55 and VM57 types check validity with IsVM55ChannelValid; all others use
            // IsChannelValid, the same split as in UpdateStoreFileData and GetChannelCount.
            if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
            {
                if ((this.checkBoxSelectX.Checked)
                     && (this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.X)))
                {
                    ch |= VibrationChannel.X;
                }
                if ((this.checkBoxSelectY.Checked)
                     && (this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Y)))
                {
                    ch |= VibrationChannel.Y;
                }
                if ((this.checkBoxSelectZ.Checked)
                     && (this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z)))
                {
                    ch |= VibrationChannel.Z;
                }
            }
            else
            {
                if ((this.checkBoxSelectX.Checked)
                     && (this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.X)))
                {
                    ch |= VibrationChannel.X;
                }
                if ((this.checkBoxSelectY.Checked)
                     && (this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Y)))
                {
                    ch |= VibrationChannel.Y;
                }
                if ((this.checkBoxSelectZ.Checked)
                     && (this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Z)))
                {
                    ch |= VibrationChannel.Z;
                }
            }
            return(ch);
        }

        /// <summary>
        /// Same rule for the sound channels Main and Sub1 to Sub3: checked and valid. It returns
        /// Non when none qualifies.
        /// </summary>
        public SoundChannel GetSelectSoundChannel()
        {
            SoundChannel sc = SoundChannel.Non;
            if ((checkBoxSelectMain.Checked) && (_AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Main)))
            {
                sc |= SoundChannel.Main;
            }
            if ((checkBoxSelectSub1.Checked) && (_AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub1)))
            {
                sc |= SoundChannel.Sub1;
            }
            if ((checkBoxSelectSub2.Checked) && (_AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub2)))
            {
                sc |= SoundChannel.Sub2;
            }
            if ((checkBoxSelectSub3.Checked) && (_AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub3)))
            {
                sc |= SoundChannel.Sub3;
            }
            return (sc);
        }

        /// <summary>
        /// 有効なチャンネル以外のCheckBoxを使用不可にする。
        /// </summary>
        private void DisabledCheckBox()
        {
            // For each channel the recording lacks, the box is unchecked before it is disabled.
            // Unchecking fires checkBoxSelectMain_CheckedChanged, which returns at once while
            // StatisticsData is empty.
            if (!_AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Main))
            {
                checkBoxSelectMain.Checked = false;
                checkBoxSelectMain.Enabled = false;
            }
            if (!_AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub1))
            {
                checkBoxSelectSub1.Checked = false;
                checkBoxSelectSub1.Enabled = false;
            }
            if (!_AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub2))
            {
                checkBoxSelectSub2.Checked = false;
                checkBoxSelectSub2.Enabled = false;
            }
            if (!_AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub3))
            {
                checkBoxSelectSub3.Checked = false;
                checkBoxSelectSub3.Enabled = false;
            }
        }

		/// <summary>
		/// Returns the Lv/Lva flags for VM55 and VM57 types only. Other machines always get Non,
		/// whatever the boxes show.
		/// </summary>
		public VM55LvLva GetSelectLvLva()
		{
			VM55LvLva vmlvlva = VM55LvLva.Non;
			if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
			{
				if ((this.checkBoxSelectLv.Checked))
				{
					vmlvlva |= VM55LvLva.Lv;
				}
				if ((this.checkBoxSelectLva.Checked))
				{
					vmlvlva |= VM55LvLva.Lva;
				}
			}
			return vmlvlva;
		}

		/// <summary>
		/// Shared by the X, Y and Z boxes. It is skipped before the first successful display, since
		/// there are no statistics to redraw.
		/// </summary>
		private void checkBoxSelectX_CheckedChanged(object sender, EventArgs e)
		{
            if (this._PeriodStatistics.StatisticsData.Count < 1)
            { 
                return;
            }
            // The group is disabled during the redraw so further clicks cannot re-enter
            // mid-update; finally enables it again even if drawing throws.
            this.groupBoxChannel.Enabled = false;
            try
            {
                // Updates the over-range label for the new selection, then redraws using the
                // machine-specific channel update.
                OverLabelAll();
                userControlDispData.Channel = GetSelectVibrationChannel();
                if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT)
                {
                    userControlDispData.LvLva = GetSelectLvLva();
                    userControlDispData.UpdateVM55Channel(ReportType.Period, false);
                }
                else if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    userControlDispData.LvLva = GetSelectLvLva();
                    userControlDispData.UpdateVM57Channel(ReportType.Period, false);
                }
                else
                {
                    userControlDispData.UpdateVibrationChannel(ReportType.Period, false);
                }
                // Output is enabled only when the new selection is non-empty.
                updateOutputButton();
            }
            finally 
            {
                this.groupBoxChannel.Enabled = true;
            }
		}

		/// <summary>
		/// Shared by the Lv and Lva boxes. It follows the same pattern as the channel handler but
		/// locks the Lv/Lva group during the redraw.
		/// </summary>
		private void checkBoxSelectLv_CheckedChanged(object sender, EventArgs e)
		{
            if (this._PeriodStatistics.StatisticsData.Count < 1)
            { 
                return;
            }
            this.groupBoxLvLva.Enabled = false;
            try
            {
                OverLabelAll();
                userControlDispData.Channel = GetSelectVibrationChannel();
                if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT)
                {
                    userControlDispData.LvLva = GetSelectLvLva();
                    userControlDispData.UpdateVM55Channel(ReportType.Period, false);
                }
                else if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    userControlDispData.LvLva = GetSelectLvLva();
                    userControlDispData.UpdateVM57Channel(ReportType.Period, false);
                }
                else
                {
                    userControlDispData.UpdateVibrationChannel(ReportType.Period, false);
                }
                updateOutputButton();
            }
            finally 
            {
                this.groupBoxLvLva.Enabled = true;
            }
		}

        /// <summary>
        /// Shared by the Main and Sub1 to Sub3 boxes. It redraws the sound charts for the checked
        /// and valid channels and updates output availability, skipping all of this before the
        /// first display.
        /// </summary>
        private void checkBoxSelectMain_CheckedChanged(object sender, EventArgs e)
        {
            if (this._PeriodStatistics.StatisticsData.Count < 1)
            {
                return;
            }
            this.groupBoxChannel.Enabled = false;
            try
            {
                OverLabelAll();
                userControlDispData.Sound = GetSelectSoundChannel();
                userControlDispData.UpdateSoundChannel(ReportType.Period, false);
                updateOutputButton();
            }
            finally 
            { 
                this.groupBoxChannel.Enabled = true;
            }
        }

        /// <summary>
        /// Enables the output button and mode combo only when the selection yields something to
        /// output. VM55 and VM57 types need channels × Lv/Lva above zero, so 2 channels with
        /// neither Lv nor Lva gives 0 and disables output. The sound series needs at least one
        /// sound channel, and other machines need at least one vibration channel.
        /// </summary>
        private void updateOutputButton()
        {
            bool valid = false;
			if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
			{
				valid = (!(this.GetChannelCount() * this.GetLvLvaCount() == 0));
			}
            else if (Common.IsNL43Series(_AS60ConversionProjectItem.Data.InformationData.MachineName) || Common.IsNX43RT63RT(_AS60ConversionProjectItem.Data.InformationData.MachineName))
            {
                valid = (!(this.GetSoundCount() == 0));
            }
			else
			{
                valid = (!(this.GetChannelCount() == 0));
			}
            this.buttonOutput.Enabled = valid;
            this.comboBoxOutputMode.Enabled = valid;
        }

        /// <summary>
        /// Counts checked and valid vibration channels under the same validity split as
        /// GetSelectVibrationChannel, so the count equals the number of flags that method sets. The
        /// print page estimate uses it as a multiplier.
        /// </summary>
        private int GetChannelCount()
        {
            int num = 0;
			if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
			{
                if ((this.checkBoxSelectX.Checked)
                     && (this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.X)))
                {
                    num++;
                }
                if ((this.checkBoxSelectY.Checked)
                     && (this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Y)))
                {
                    num++;
                }
                if ((this.checkBoxSelectZ.Checked)
                     && (this._AS60ConversionProjectItem.Data.InformationData.IsVM55ChannelValid(VibrationChannel.Z)))
                {
                    num++;
                }
			}
			else
			{
                if ((this.checkBoxSelectX.Checked)
                     && (this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.X)))
                {
                    num++;
                }
                if ((this.checkBoxSelectY.Checked)
                     && (this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Y)))
                {
                    num++;
                }
                if ((this.checkBoxSelectZ.Checked)
                     && (this._AS60ConversionProjectItem.Data.InformationData.IsChannelValid(VibrationChannel.Z)))
                {
                    num++;
                }
			}
            return num;
        }

        /// <summary>
        /// Counts checked and valid sound channels, from 0 to 4, matching the flags from
        /// GetSelectSoundChannel.
        /// </summary>
        private int GetSoundCount()
        {
            int num = 0;
            if ((this.checkBoxSelectMain.Checked) &&
                (this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Main)))
            {
                num++;
            }
            if ((this.checkBoxSelectSub1.Checked) &&
                (this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub1)))
            {
                num++;
            }
            if ((this.checkBoxSelectSub2.Checked) &&
                (this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub2)))
            {
                num++;
            }
            if ((this.checkBoxSelectSub3.Checked) &&
                (this._AS60ConversionProjectItem.Data.InformationData.IsSoundChannelValid(SoundChannel.Sub3)))
            {
                num++;
            }
            return num;
        }

        /// <summary>
        /// Counts the checked Lv/Lva boxes for VM55 and VM57 types only; other machines get 0.
        /// Output checks multiply by it only for those types.
        /// </summary>
        private int GetLvLvaCount()
        {
            int num = 0;
			if (_AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM55 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VM57 || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX55RT || _AS60ConversionProjectItem.Data.InformationData.MachineName == MachineType.VX57RT)
			{
                if ((this.checkBoxSelectLv.Checked))
                {
                    num++;
                }
                if ((this.checkBoxSelectLva.Checked))
                {
                    num++;
                }
			}
            return num;
        }
        #endregion

		#endregion
	}
}
