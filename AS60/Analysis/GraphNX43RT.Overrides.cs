/*
 * Drives the NX43RT analysis view. It has a time-series chart (tChartGraph) with a vertical cursor
 * and a rectangle shape marking the selected time span. Two octave charts sit beside it:
 * tChartCursor shows values at the cursor and tChartCalc shows the result of a range calculation.
 * Selection changes go through SetSelectRange or SetCursor, which move the graph cursor, redraw
 * the selection and refresh the cursor list and octave cursor chart. Calc runs statistics over the
 * selected span and then enables the calculation-side controls. Several methods cast
 * tChartGraph.Tools[0] to CursorTool or fetch the selection shape from the series list, so they
 * rely on InitGraph having built these.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using Steema.TeeChart;
using Steema.TeeChart.Export;
using Steema.TeeChart.Tools;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart.Styles;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class GraphNX43RT : GraphBase
    {
        /// <summary>
        /// Puts the cursor octave chart on the clipboard in two formats. The BMP saved to memory is
        /// loaded as an Image for the Bitmap format. The same bytes, minus the leading
        /// BITMAPFILEHEADER, go into a second stream for the Dib format, because a DIB entry starts
        /// at the info header rather than at the file header.
        /// </summary>
        private void toolStripMenuItemGraphCaptureCursor_Click(object sender, EventArgs e)
        {
            // Sizing the export bitmap to the control first makes the copied image match what is
            // on screen.
            tChartCursor.Export.Image.Bitmap.Width = tChartCursor.Width;
            tChartCursor.Export.Image.Bitmap.Height = tChartCursor.Height;

            MemoryStream bmpStream = new MemoryStream();
            tChartCursor.Export.Image.Bitmap.Save(bmpStream);
            Image img = System.Drawing.Image.FromStream(bmpStream);
            BITMAPFILEHEADER bitmapFileHeader = new BITMAPFILEHEADER();
            // The file header's marshalled size is how many bytes to skip from the start of the
            // saved BMP.
            int offset = Marshal.SizeOf(bitmapFileHeader);
            MemoryStream dibStream = new MemoryStream();
            // GetBuffer can return a buffer longer than the data written, so the copy length comes
            // from bmpStream.Length, not from data.Length.
            byte[] data = bmpStream.GetBuffer();
            dibStream.Write(data, offset, (int)bmpStream.Length - offset);
            DataObject dataObj = new DataObject();
            dataObj.SetData(DataFormats.Bitmap, img);
            dataObj.SetData(DataFormats.Dib, dibStream);
            // Passing true keeps the data on the clipboard after the application exits.
            Clipboard.SetDataObject(dataObj, true);
        }

        /// <summary>
        /// Same clipboard capture as the cursor chart, applied to the calculation octave chart
        /// tChartCalc.
        /// </summary>
        private void toolStripMenuItemGraphCaptureCalc_Click(object sender, EventArgs e)
        {
            tChartCalc.Export.Image.Bitmap.Width = tChartCalc.Width;
            tChartCalc.Export.Image.Bitmap.Height = tChartCalc.Height;
            MemoryStream bmpStream = new MemoryStream();
            tChartCalc.Export.Image.Bitmap.Save(bmpStream);
            Image img = System.Drawing.Image.FromStream(bmpStream);
            BITMAPFILEHEADER bitmapFileHeader = new BITMAPFILEHEADER();
            int offset = Marshal.SizeOf(bitmapFileHeader);
            MemoryStream dibStream = new MemoryStream();
            byte[] data = bmpStream.GetBuffer();
            dibStream.Write(data, offset, (int)bmpStream.Length - offset);
            DataObject dataObj = new DataObject();
            dataObj.SetData(DataFormats.Bitmap, img);
            dataObj.SetData(DataFormats.Dib, dibStream);
            Clipboard.SetDataObject(dataObj, true);
        }

        /// <summary>
        /// Applies the two date pickers as the selection. Reversed values are swapped and then
        /// clamped to the review range. For example, start 10:05, end 10:00 and review range
        /// 10:02–10:30 gives 10:00–10:05 after the swap, and then 10:02–10:05 after clamping.
        /// </summary>
        private void buttonSelectRangeUpdate_Click(object sender, EventArgs e)
        {
            DateTime dateTime1 = dateTimePickerSelectStart.Value;
            DateTime dateTime2 = dateTimePickerSelectEnd.Value;

            if (dateTime1 > dateTime2)
            {
                DateTime swapTime = dateTime1;
                dateTime1 = dateTime2;
                dateTime2 = swapTime;
            }

            if (dateTime1 < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
            {
                dateTime1 = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            }

            if (dateTime2 > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
            {
                dateTime2 = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
            }

            SetSelectRange(dateTime1, dateTime2);

            // With Sync on, listeners get the new span so other graphs can follow; the last
            // argument repeats the end time.
            if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
            {
                OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, false, _SelectRangeEnd);
            }

            // The selection menu appears only when the selection shape has exactly two points at
            // different X values. A zero-width shape, such as SetCursor builds, returns without
            // showing it.
            Shape shapeAny = (Shape)tChartGraph.Chart.Series[AnalysisConstNX43RT.GraphSelectRange];
            if (shapeAny.XValues.Count != 2)
            {
                return;
            }

            if (shapeAny.XValues[0] == shapeAny.XValues[1])
            {
                return;
            }

            // The menu opens just under the button's bottom-left corner, converted to screen
            // coordinates through the chart control.
            Point pt = new Point();
            pt.X = this.buttonSelectRangeUpdate.Left;
            pt.Y = this.buttonSelectRangeUpdate.Top + this.buttonSelectRangeUpdate.Height;
            this.contextMenuStripGraphSelect.Show(tChartGraph.PointToScreen(pt));
        }

        /// <summary>
        /// Opens the menu that chooses which cursor point (first or second) receives the current
        /// cursor position.
        /// </summary>
        private void buttonCursorPointCursur_Click(object sender, EventArgs e)
        {
            Point pt = new Point();
            pt.X = this.buttonCursorPointCursur.Left;
            pt.Y = this.buttonCursorPointCursur.Top + this.buttonCursorPointCursur.Height;
            this.contextMenuStripCursorPointCursor.Show(panelCursorBottom.PointToScreen(pt));
        }

        /// <summary>
        /// Sends the cursor position as point 0, with the conversion item looked up at _CursorPos
        /// for the visible cut-down type. DateTime.MinValue fills the end slot, where the calc
        /// variants pass a real end time.
        /// </summary>
        private void toolStripMenuItemCursorPoint1Cursor_Click(object sender, EventArgs e)
        {
            if (_OnSetCursorPoint != null)
            {
                AS60ConversionItem conv = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
                _OnSetCursorPoint(_GraphIndex, 0, _CursorPos, DateTime.MinValue, conv);
            }
        }

        /// <summary>
        /// Same as point 1 above, but stores into slot 1.
        /// </summary>
        private void toolStripMenuItemCursorPoint2Cursor_Click(object sender, EventArgs e)
        {
            if (_OnSetCursorPoint != null)
            {
                AS60ConversionItem conv = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);
                _OnSetCursorPoint(_GraphIndex, 1, _CursorPos, DateTime.MinValue, conv);
            }
        }

        /// <summary>
        /// Runs the HASP check first; in demo mode it shows an information message and returns
        /// without copying.
        /// </summary>
        private void buttonCursorCopy_Click(object sender, EventArgs e)
        {
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode)
            {
                MessageBox.Show(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormMain_HaspDemoErrMsg,
                    CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            this.CursorCopy();
        }

        /// <summary>
        /// Opens the point menu for the calculation result, placed below its button on the calc
        /// panel.
        /// </summary>
        private void buttonCursorPointCalc_Click(object sender, EventArgs e)
        {
            Point pt = new Point();
            pt.X = this.buttonCursorPointCalc.Left;
            pt.Y = this.buttonCursorPointCalc.Top + this.buttonCursorPointCalc.Height;
            this.contextMenuStripCursorPointCalc.Show(panelCalcBottom.PointToScreen(pt));
        }

        /// <summary>
        /// Unlike the cursor variants, this sends the calculated span's start and end and the first
        /// statistics item as point 0.
        /// </summary>
        private void toolStripMenuItemCursorPoint1Calc_Click(object sender, EventArgs e)
        {
            if (_OnSetCursorPoint != null)
            {
                _OnSetCursorPoint(_GraphIndex, 0, _AnalysisiStatisticsData.SelectStartDate, _AnalysisiStatisticsData.SelectEndDate, _AnalysisiStatisticsData[0]);
            }
        }

        /// <summary>
        /// Same as the calc point 1 handler, but stores into slot 1.
        /// </summary>
        private void toolStripMenuItemCursorPoint2Calc_Click(object sender, EventArgs e)
        {
            if (_OnSetCursorPoint != null)
            {
                _OnSetCursorPoint(_GraphIndex, 1, _AnalysisiStatisticsData.SelectStartDate, _AnalysisiStatisticsData.SelectEndDate, _AnalysisiStatisticsData[0]);
            }
        }

        /// <summary>
        /// The combo index maps through _Dic_DataDisplayKind to the stored time-level kind. The
        /// main graph is then redrawn with it, and the series selection, cursor info and display
        /// settings are refreshed at the current cursor position.
        /// </summary>
        private void comboBoxTLCalc_SelectedIndexChanged(object sender, EventArgs e)
        {
            _AS60Project[_GraphIndex].Analysis.TimeLevelKind = _Dic_DataDisplayKind[comboBoxTLCalc.SelectedIndex];

            SelectGraphProc().DrawGraph(tChartGraph, _AS60Project, _GraphIndex, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
            SelectGraphSeries();
            DrawCursorInfo(_CursorPos);
            DrawDisplaySettings(_CursorPos);
        }

        /// <summary>
        /// Stores the octave cursor kind, then rebuilds the cursor list and octave cursor chart at
        /// _CursorPos and reselects the list row.
        /// </summary>
        private void comboBoxCursorCalc_SelectedIndexChanged(object sender, EventArgs e)
        {
            _AS60Project[_GraphIndex].Analysis.OctaveCursorKind = _Dic_DataDisplayKind[comboBoxCursorCalc.SelectedIndex];
            DrawCursorGraphList(_CursorPos);
            DrawOctaveGraphCursor();
            SelectCursorList();
        }

        /// <summary>
        /// The calculation kind uses its own map, _Dic_DataDisplayKind_CalcCalc, and only the
        /// calculation info is redrawn.
        /// </summary>
        private void comboBoxCalcCalc_SelectedIndexChanged(object sender, EventArgs e)
        {
            _AS60Project[_GraphIndex].Analysis.OctaveCalculationKind = _Dic_DataDisplayKind_CalcCalc[comboBoxCalcCalc.SelectedIndex];
            DrawCalcInfo();
        }

        /// <summary>
        /// One-shot timer: disabling it first makes each enable produce a single tick.
        /// _CursorControl is true only while SetGraphCursor runs.
        /// </summary>
        private void timerCursor_Tick(object sender, EventArgs e)
        {
            timerCursor.Enabled = false;
            _CursorControl = true;
            SetGraphCursor();
            _CursorControl = false;
        }

        /// <summary>
        /// Same one-shot pattern for the calculation chart, with _CursorControlCalc true only while
        /// SetGraphCursorCalc runs.
        /// </summary>
        private void timerCalc_Tick(object sender, EventArgs e)
        {
            timerCalc.Enabled = false;
            _CursorControlCalc = true;
            SetGraphCursorCalc();
            _CursorControlCalc = false;
        }
        /// <summary>
        /// 表示グラフ更新
        /// </summary>
        protected override void SetGraphIndex()
        {
            // Does nothing without a project or while _NoUpdate is set. Otherwise the stored
            // review range goes through DateTimeRangeCheck by reference and is written back, so
            // any correction it makes is saved in the project.
            if (_AS60Project == null || _NoUpdate)
            {
                return;
            }

            DateTime dataRangeStart = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            DateTime dataRangeEnd = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
            DateTimeRangeCheck(ref dataRangeStart, ref dataRangeEnd);
            _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = dataRangeStart;
            _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = dataRangeEnd;

            // The label shows the graph name derived from _GraphIndex.
            labelGraphNo.Text = StringAdapterAnalysis.GraphIndexToGraphName(this._GraphIndex);
        }
        /// <summary>
        /// 解析グラフ初期化
        /// </summary>
        public override void InitGraph()
        {
            SendMessage(tChartGraph.Handle, WM_SETREDRAW, Win32False, 0);//スクロール中の再描画抑止
            // Both octave scales start as copies of the project's analysis scale, so later zooming
            // on one chart does not change the other.
            _CursorScale.Assign(_AS60Project[_GraphIndex].Analysis.AnalysisScale);
            _CalcScale.Assign(_AS60Project[_GraphIndex].Analysis.AnalysisScale);

            SelectGraphProc().InitGraph(tChartGraph, _AS60Project, _GraphIndex);
            CursorTool cursor;
            // Main chart cursor: vertical, bound to the first series and placed at the review
            // start. SetCursorPos and SetCursor later fetch it as Tools[0].
            cursor = new CursorTool(tChartGraph.Chart);
            cursor.Series = tChartGraph.Series[0];
            cursor.Style = CursorToolStyles.Vertical;
            cursor.Pen.Color = ColorInfo.Instance().CursorColor;
            cursor.Pen.Width = 1;
            cursor.XValue = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();

            // Selection rectangle on the right axis. Both points share the cursor X and span Y
            // −1000 to 1000, so it starts zero-width until a span is selected.
            Shape sm = new Shape(tChartGraph.Chart);
            sm.Style = ShapeStyles.Rectangle;
            sm.Color = ColorInfo.Instance().GraphSelectColor;
            sm.VertAxis = VerticalAxis.Right;
            sm.Add(cursor.XValue, -1000);
            sm.Add(cursor.XValue, 1000);

            // Layers are drawn in this order: data, over/under markers, user markers, invalid
            // areas, sound markers.
            SelectGraphProc().DrawGraph(tChartGraph, _AS60Project, _GraphIndex, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
            SelectGraphProc().DrawOverUnderMarker(tChartGraph, _AS60Project, _GraphIndex);
            SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);
            SelectGraphProc().DrawSoundMarker(tChartGraph, _AS60Project, _GraphIndex);
            InitDisplaySettings();
            
            this.InitHeader();

            // Resets the control ranges, clears the cursor, sets the selection controls and the Y
            // axis. The cursor info and list are then drawn at the review start, where the main
            // cursor was placed.
            this.SetCtrlRange();
            this.ClearCursor();
            this.SetCtrlSelectRange();
            this.ResetGraphYRange();
            SetListViewSize();
            this.DrawCursorInfo(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);
            this.DrawCursorGraphList(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);
            this.DrawOctaveGraphCursor();
            this.DrawlistViewSortMarkCursor();

            // The octave cursor chart gets its own snapping cursor, whose Change event goes to
            // DoCursorChangeEventHandler; _CursorControl is cleared before the list takes focus.
            cursor = new CursorTool(tChartCursor.Chart);
            cursor.Series = tChartCursor.Series[0];
            cursor.Style = CursorToolStyles.Vertical;
            cursor.Pen.Color = ColorInfo.Instance().OctCursorColor;
            cursor.Pen.Width = 1;
            cursor.Snap = true;
            cursor.Change += new CursorChangeEventHandler(this.DoCursorChangeEventHandler);
            _CursorControl = false;
            listViewCursor.Focus();
            this.SelectCursorList();

            // The calculation chart's cursor is created inactive and without a series; its Change
            // event goes to DoCursorCalcChangeEventHandler.
            cursor = new CursorTool(tChartCalc.Chart);
            cursor.Style = CursorToolStyles.Vertical;
            cursor.Pen.Color = ColorInfo.Instance().OctCursorColor; ;
            cursor.Pen.Width = 1;
            cursor.Snap = true;
            cursor.Change += new CursorChangeEventHandler(this.DoCursorCalcChangeEventHandler);
            cursor.Active = false;
            _CursorControlCalc = false;
            this.ComboboxSetting();

            SendMessage(tChartGraph.Handle, WM_SETREDRAW, Win32True, 0);//再描画抑止解除
            // An explicit Refresh is needed because redraws were suppressed during the whole
            // setup.
            this.tChartGraph.Refresh();

            // The octave range combo is enabled only for NX63RT data. When IsDisableLowerFrequency
            // holds for the band frequency, it is forced to index 2 and locked.
            if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NX63RT)
            {
                if (Common.IsDisableLowerFrequency(_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency))
                {
                    //1024バンド計測かつ中心周波数がdBの場合
                    this.comboBoxOctRange.SelectedIndex = 2;
                    this.comboBoxOctRange.Enabled = false;
                }
                else
                {
                    this.comboBoxOctRange.Enabled = true;
                }
            }
            else
            {
                this.comboBoxOctRange.Enabled = false;
            }
            // The label's enabled state follows the combo's.
            this.labelOctaveRange.Enabled = this.comboBoxOctRange.Enabled;

            //前回画面終了時に選択していた表示方法が
            //分析画面の前回起動時立ち上がり時と同じだと
            //再描画されないので再描画させる。
            this.tabControlTimeLevel.SelectedIndex = 0;
            this.tabControlTimeLevel.SelectedIndex = 1;
            this.tabControlTimeLevel.SelectedIndex = 0;
        }
        /// <summary>
        /// グラフ表示日時の範囲設定
        /// </summary>
        /// <param name="Start"></param>
        /// <param name="End"></param>
        public override void SetRangeDateTime(DateTime Start, DateTime End)
        {
            // The two-argument form always clears the length combo.
            SetRangeDateTime(Start, End, true);
        }
        public override void SetRangeDateTime(DateTime Start, DateTime End, bool ClearLengthComboBox)
        {
            // The new review range is stored exactly as given; no swap or range check happens
            // here.
            _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = Start;
            _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = End;

            this.SetCtrlRange();
            this.UpdateComboboxItems();
            this.ClearCursor();
            this.SetCtrlSelectRange();
            // Index −1 leaves the length combo with no selection.
            if (ClearLengthComboBox)
                comboBoxLength.SelectedIndex = -1;
        }

        /// <summary>
        /// Reruns the same refresh sequence as SetRangeDateTime, using the range already stored in
        /// the project, and always clears the length combo.
        /// </summary>
        public override void UpdateRangeDateTime()
        {
            this.SetCtrlRange();
            this.UpdateComboboxItems();
            this.ClearCursor();
            this.SetCtrlSelectRange();
            comboBoxLength.SelectedIndex = -1;
        }

        /// <summary>
        /// 選択範囲設定
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public override void SetSelectRange(DateTime start, DateTime end)
        {
            // Pickers and fields get the same values. The main cursor moves to the start, the
            // selection is redrawn, and the cursor list and octave chart are refreshed at the
            // start time.
            dateTimePickerSelectStart.Value = start;
            dateTimePickerSelectEnd.Value = end;
            _SelectRangeStart = start;
            _SelectRangeEnd = end;
            SetCursorPos(_SelectRangeStart);
            this.DrawSelectRange();

            this.UpdateComboboxItems();

            this.DrawCursorInfo(_SelectRangeStart);
            this.DrawCursorGraphList(_SelectRangeStart);
            this.DrawOctaveGraphCursor();
            this.SelectCursorList();
        }

        /// <summary>
        /// Expects Tools[0] to be the cursor created first in InitGraph; the X axis uses OLE
        /// Automation date values, so the time is converted with ToOADate.
        /// </summary>
        private void SetCursorPos(DateTime cursorPos)
        {
            CursorTool cursor = (CursorTool)tChartGraph.Tools[0];

            cursor.XValue = cursorPos.ToOADate();
        }

        /// <summary>
        /// グラフ縦軸をリセット
        /// </summary>
        public override void ResetGraphYRange()
        {
            // Resets the main Y axis, then re-copies both octave scales from the project and
            // applies them, discarding any local zoom.
            SelectGraphProc().SetAxisY(tChartGraph, _AS60Project, _GraphIndex);
            _CursorScale.Assign(_AS60Project[_GraphIndex].Analysis.AnalysisScale);
            _CalcScale.Assign(_AS60Project[_GraphIndex].Analysis.AnalysisScale);
            this.SetOctaveGraphScale(tChartCursor, _CursorScale);
            this.SetOctaveGraphScale(tChartCalc, _CalcScale);
        }

        public override void SetDateNotation()
        {
            // Days counts only whole 24-hour spans. For example, 10:00 to 09:00 the next day is 23
            // hours, so Days is 0 and the axis shows time only, even though the dates differ.
            if ((_AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate - _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate).Days == 0)
            {
                tChartGraph.Axes.Bottom.Labels.DateTimeFormat = "HH:mm:ss.fff";
            }
            else
            {
                tChartGraph.Axes.Bottom.Labels.DateTimeFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss.fff";
            }

            // All four pickers use the configured date notation with seconds.
            dateTimePickerRangeStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            dateTimePickerRangeEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            dateTimePickerSelectStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            dateTimePickerSelectEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
        }

        public override void ImageToClipboard()
        {
            // Captures the whole client area of this control, not only the charts.
            SetGraphicClipboard(this.CreateGraphics(), this.ClientRectangle.Width, this.ClientRectangle.Height);
        }

        public override void InvalidAreaControl(bool Value)
        {
            // Swapping the fields themselves leaves a reversed selection stored in order after
            // this call.
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                DateTime w = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = w;
            }
            // Marks or unmarks the span as invalid, redraws the invalid areas, then raises
            // OnProjectAction before OnInvalidChanged.
            _AS60Project.InvalidArea(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, Value);

            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);

            if (OnProjectAction != null)
                OnProjectAction();
            if (OnInvalidChanged != null)
                OnInvalidChanged(_GraphIndex);
        }

        public override void DrawInvalidArea()
        {
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);
        }

        public override void UserMarkerControl(bool Value)
        {
            // Same ordering step as InvalidAreaControl, but for user markers. Only OnProjectAction
            // is raised, since invalid areas are unchanged.
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                DateTime w = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = w;
            }
            _AS60Project.UserMarkerArea(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, Value);

            SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);

            if (OnProjectAction != null)
                OnProjectAction();
        }

        public override void DrawMarker()
        {
            SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);
        }

        public override void ChangeMarkerAll()
        {
            // Converts all markers of this graph. The invalid areas are then redrawn and both
            // change events raised, as in InvalidAreaControl.
            _AS60Project.MarkerConvert(_GraphIndex);

            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);

            if (OnProjectAction != null)
                OnProjectAction();
            if (OnInvalidChanged != null)
                OnInvalidChanged(_GraphIndex);
        }

        public override void ChangeMarker(DataSup dSup)
        {
            // Converts only the marker matching dSup, with the same redraw and events as
            // ChangeMarkerAll.
            _AS60Project.MarkerConvert(_GraphIndex, dSup);

            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);

            if (OnProjectAction != null)
                OnProjectAction();
            if (OnInvalidChanged != null)
                OnInvalidChanged(_GraphIndex);
        }
        /// <summary>
        /// 範囲計算実行
        /// </summary>
        public override void Calc()
        {
            DateTime StartTime;
            DateTime EndTime;
            string FileName;

            // Orders the span, builds the data file path from the current folder and store file
            // name, and runs the statistics with a wait cursor and progress dialog. On any
            // exception it shows a message and returns; the finally block still closes the dialog
            // and restores the cursor.
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                DateTime dummy = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = dummy;
            }

            // ローデータ更新
            FileName = AS60Project.CurrentFolderName + AS60Project[this._GraphIndex].CurrentStoreDataFileName;

            StartTime = _SelectRangeStart;
            EndTime = _SelectRangeEnd;

            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // プログレス表示
                RangeCalcProgressDialogShow();
                try
                {
                    // TallyEvent feeds progress to DoRangeCalcEventHandler. The information and
                    // report display settings are copied in before Execute so the result uses this
                    // graph's settings.
                    _AnalysisiStatisticsData.TallyEvent += new TallyStatisticsData.TallyEventHandler(DoRangeCalcEventHandler);
                    _AnalysisiStatisticsData.InformationData.Assign(AS60Project[this._GraphIndex].Data.InformationData);
                    _AnalysisiStatisticsData.ReportDisplay.Assign(AS60Project[this._GraphIndex].Report.ReportDisplay);

                    _AnalysisiStatisticsData.Execute(StartTime, EndTime, FileName);
                }
                catch (TallyDataException err)
                {
                    // エラーメッセージ表示
                    if (err.TallyException == TallyError.CalcError)
                        MessageBox.Show(
                            Drameza.ELVERIX.AS60.Analysis.Properties.Resources.LpCalcError,
                            CommonResource.ErrorTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    else if (err.TallyException == TallyError.Cancel)
                        MessageBox.Show(
                            CommonResource.StoreCancel,
                            CommonResource.ErrorTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    // TallyError values other than CalcError and Cancel return without any
                    // message.
                    return;
                }
                catch (Exception err)
                {
                    MessageBox.Show(
                        err.Message,
                        CommonResource.ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
            }
            finally
            {
                // プログレス クローズ
                RangeCalcProgressDialogClose();
                Cursor.Current = saveCursor;
            }

            // Reached only after a successful Execute.
            _CalcAlready = true;
            // Drawing failures are swallowed so the calculation controls below are still enabled.
            try
            {
                this.DrawCalcRange();
                this.DrawCalcInfo();
                this.UpdateComboboxItemsCalc();
            }
            catch (Exception)
            {
            }

            this.comboBoxCalcCalc.Enabled = true;
            this.buttonCalcCopy.Enabled = true;
            this.buttonCursorPointCalc.Enabled = true;

            // For Octave or 1/3 Octave, the band combo is enabled only when Additional_Band is
            // "On". "Octave + 1/3 Octave" always enables it, and any other mode string leaves it
            // unchanged.
            if ("Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
            {
                if ("On" == _AS60Project[_GraphIndex].Data.InformationData.Additional_Band)
                {
                    comboBoxCalcBand.Enabled = true;
                }
                else
                {
                    comboBoxCalcBand.Enabled = false;
                }
            }
            else if ("1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
            {
                if ("On" == _AS60Project[_GraphIndex].Data.InformationData.Additional_Band)
                {
                    comboBoxCalcBand.Enabled = true;
                }
                else
                {
                    comboBoxCalcBand.Enabled = false;
                }
            }
            else if ("Octave + 1/3 Octave" == _AS60Project[_GraphIndex].Data.InformationData.AnalysisMode)
            {
                comboBoxCalcBand.Enabled = true;
            }
        }

        public override void SetCursor(DateTime CursorPos)
        {

            // Collapses the selection to a single instant. The shape is rebuilt with two points at
            // the same X, a zero-width selection that the range update button treats as having no
            // span.
            _SelectRangeStart = CursorPos;
            _SelectRangeEnd = CursorPos;

            CursorTool cursor = (CursorTool)tChartGraph.Tools[0];

            cursor.XValue = CursorPos.ToOADate();
            Shape sm = (Shape)tChartGraph.Chart.Series[AnalysisConstNX43RT.GraphSelectRange];
            sm.Clear();
            sm.Add(cursor.XValue, -1000);
            sm.Add(cursor.XValue, 1000);

            this.DrawSelectRange();

            this.UpdateComboboxItems();

            this.DrawCursorInfo(CursorPos);
            this.DrawCursorGraphList(CursorPos);
            this.DrawOctaveGraphCursor();
            this.SelectCursorList();
        }
    }
}
