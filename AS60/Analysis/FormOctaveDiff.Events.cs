/*
 * Compares octave-band data at two cursor points. SetCursorPointInfo and the AS60Project setter
 * must supply the data before SetFormDiffInfo runs, because SetFormDiffInfo reads
 * _CursorPointInfo[0] and [1] and the project entry at _CursorPointInfo[0].GraphIndex.
 * SetFormDiffInfo then shapes the combo boxes by machine type, computes the delta of the two
 * points' PointData, draws the overwrite and difference graphs and lists, and attaches a vertical
 * snapping cursor to tChartDiff. The event handlers redraw when a combo box changes, custom-draw
 * list cells, move the cursor from a list row or a left click, and open a Y-scale dialog on right
 * clicks left of the bottom axis. _CursorControl is shared by all of these as a guard so that
 * moving the cursor from code does not also run the list selection handler.
 */
namespace Drameza.ELVERIX.AS60.Analysis {
    using Steema.TeeChart.Drawing;
    using Steema.TeeChart.Styles;
    using Steema.TeeChart.Tools;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FormOctaveDiff : Form
    {
        /// <summary>
        /// Two-slot array, created with the form.
        /// </summary>
        private Drameza.ELVERIX.AS60.DataProcess.AnalysisiStatisticsData[] _AnalysisiStatisticsData = new Drameza.ELVERIX.AS60.DataProcess.AnalysisiStatisticsData[2];
        /// <summary>
        /// Y-scale settings for tChartOverWrite. The right-click dialog edits this object, and
        /// SetOctaveGraphScale reads it when the dialog returns OK.
        /// </summary>
        private Drameza.ELVERIX.AS60.DataProcess.YScaleItem _OverWriteScale = new Drameza.ELVERIX.AS60.DataProcess.YScaleItem();
        /// <summary>
        /// Y-scale settings for tChartDiff. SetFormDiffInfo resets them to Auto mode after
        /// computing the delta, and the right-click dialog on tChartDiff edits them.
        /// </summary>
        private Drameza.ELVERIX.AS60.DataProcess.YScaleItem _DiffScale = new Drameza.ELVERIX.AS60.DataProcess.YScaleItem();
        /// <summary>
        /// Holds the difference between the two cursor points. SetFormDiffInfo fills it through
        /// Execute, and both chart mouse handlers do nothing while it is null.
        /// </summary>
        private Drameza.ELVERIX.AS60.DataProcess.OctaveDataDelta _OctaveDataDelta = new Drameza.ELVERIX.AS60.DataProcess.OctaveDataDelta();
        /// <summary>
        /// Row kind the graph cursor is on now. listViewDiff_SelectedIndexChanged calls
        /// SetGraphCursor only when a newly chosen row's Tag differs from this value.
        /// </summary>
        private DataAdditionKind _SelectCursorOctave = DataAdditionKind.Main;
        /// <summary>
        /// Index of the row listViewDiff_DrawSubItem paints with a WhiteSmoke background when that
        /// row is not both selected and focused. It starts at row 1.
        /// </summary>
        private int _SelectCursorOctaveIndex = 1;
        /// <summary>
        /// Re-entry guard. It starts true, so listViewDiff_SelectedIndexChanged ignores selections
        /// until SetFormDiffInfo clears it after building the chart cursor. Code that moves the
        /// cursor raises it for the duration of the move.
        /// </summary>
        private bool _CursorControl = true;
        /// <summary>
        /// One-shot flag, so timerCursor is started only on the first switch to tab index 1.
        /// </summary>
        private bool _FirstCursor = true;

        public FormOctaveDiff()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Turns the combo index into a DataDisplayKind. NX43RT/RT63RT machines use
        /// _Dic_DataDisplayKind because their lists insert or drop entries. For example, index 9 is
        /// Lpeak in Lp mode but Leq_mov otherwise. Other machines cast the index directly, so their
        /// combo order must match the enum order. Both graphs, both lists and both cursor labels
        /// are then redrawn.
        /// </summary>
        private void comboBoxTLCalc_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Common.IsNX43RT63RT(this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName))
            {
                this._SelectKind = this._Dic_DataDisplayKind[this.comboBoxTLCalc.SelectedIndex];
            }
            else
            {
                this._SelectKind = (DataDisplayKind)this.comboBoxTLCalc.SelectedIndex;
            }
            this.DrawOverWriteGraph();
            this.DrawOverWriteList();
            this.DrawDiffGraph();
            this.DrawDiffList();
            this.SetCursorPointAttribute(this.labelCursorPoint1, 0);
            this.SetCursorPointAttribute(this.labelCursorPoint2, 1);
        }

        /// <summary>
        /// The mode choice affects only the overwrite view, so the difference graph and list are
        /// not redrawn here.
        /// </summary>
        private void comboBoxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DrawOverWriteGraph();
            this.DrawOverWriteList();
        }

        private void tabControlDiff_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies _OctRange into the range combo of the tab being shown, so both tabs' range
            // combos stay in step.
            if (tabControlDiff.SelectedIndex == 1)
            {
                this.comboBoxOctRangeDiff.SelectedIndex = (int)this._OctRange;
                // The first cursor placement is not done here. It is left to timerCursor_Tick,
                // which runs after this handler has returned.
                if (this._FirstCursor)
                {
                    this._FirstCursor = false;
                    this.timerCursor.Enabled = true;
                }
            }
            else
            {
                this.comboBoxOctRange.SelectedIndex = (int)this._OctRange;
            }
        }

        /// <summary>
        /// Headers keep the standard look. Only the sub-items are owner-drawn.
        /// </summary>
        private void listViewCursorPoint_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Column 0 keeps default drawing. Every other column draws its text right-aligned with the
        /// Far alignment, on a highlight fill when the row is selected.
        /// </summary>
        private void listViewCursorPoint_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
            }
            else
            {
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Far;

                Brush FgBrush;

                if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                    FgBrush = SystemBrushes.HighlightText;
                }
                else
                {
                    FgBrush = SystemBrushes.WindowText;
                }
                e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, FgBrush, e.Bounds, format);
            }

        }

        /// <summary>
        /// Headers keep the standard look. Only the sub-items are owner-drawn.
        /// </summary>
        private void listViewDiff_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Column 0 keeps default drawing. The other columns are right-aligned, and the background
        /// is chosen in this order: system highlight only when the row is both selected and
        /// focused, otherwise WhiteSmoke for the row at _SelectCursorOctaveIndex, otherwise no
        /// fill. This keeps the cursor row marked after the list selection loses its focused state.
        /// </summary>
        private void listViewDiff_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            if (e.Header.Index == 0)
            {
                e.DrawDefault = true;
            }
            else
            {
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Far;

                Brush FgBrush;

                if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected && (e.ItemState & ListViewItemStates.Focused) == ListViewItemStates.Focused)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                    FgBrush = SystemBrushes.HighlightText;
                }
                else if (e.ItemIndex == this._SelectCursorOctaveIndex)
                {
                    e.Graphics.FillRectangle(Brushes.WhiteSmoke, e.Bounds);
                    FgBrush = SystemBrushes.WindowText;
                }
                else
                {
                    FgBrush = SystemBrushes.WindowText;
                }
                e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, FgBrush, e.Bounds, format);
            }
        }

        private void listViewDiff_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler returns at once while a cursor move from code is running. It also raises
            // the flag itself, and the finally block clears it again on every return path, so
            // nested selection changes are ignored.
            if (this._CursorControl)
            {
                return;
            }
            this._CursorControl = true;
            try
            {
                // A selection change can report an empty selection, for example while one row is
                // deselected before the next is selected. Such an event is skipped.
                if (listViewDiff.SelectedItems.Count == 0)
                {
                    return;
                }

                // On NX43RT/RT63RT data, rows with empty text or with one of the four RT labels
                // are ignored. Neither the highlighted index nor the cursor changes for them.
                if (Common.IsNX43RT63RT(this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName))
                {
                    if (listViewDiff.SelectedItems[0].Text == string.Empty)
                    {
                        return;
                    }
                    if (listViewDiff.SelectedItems[0].Text == "RT1 oct.")
                    {
                        return;
                    }
                    if (listViewDiff.SelectedItems[0].Text == "RT1 1/3 oct.")
                    {
                        return;
                    }
                    if (listViewDiff.SelectedItems[0].Text == "RT2 oct.")
                    {
                        return;
                    }
                    if (listViewDiff.SelectedItems[0].Text == "RT2 1/3 oct.")
                    {
                        return;
                    }
                }

                // The row index is stored before the NoData and same-kind checks. A NoData row therefore
                // still takes the light highlight in listViewDiff_DrawSubItem, while the graph
                // cursor stays where it was.
                this._SelectCursorOctaveIndex = listViewDiff.SelectedItems[0].Index;

                // Each selectable row must carry a DataAdditionKind in its Tag for this cast to
                // succeed.
                DataAdditionKind kind = (DataAdditionKind)listViewDiff.SelectedItems[0].Tag;
                if (kind == DataAdditionKind.NoData)
                {
                    return;
                }
                // Choosing another row of the same kind leaves the cursor where it is, so
                // SetGraphCursor runs only when the kind changes.
                if (this._SelectCursorOctave == kind)
                {
                    return;
                }

                this._SelectCursorOctave = kind;
                this.SetGraphCursor();
            }
            finally
            {
                this._CursorControl = false;
            }
        }

        /// <summary>
        /// Reacts only to the right button. The dialog opens only when the click maps to an X value
        /// below the bottom axis minimum, that is, left of the plot area. With a minimum of 1, a
        /// click mapping to 0.5 opens the dialog and one mapping to 2 returns. Any exception from
        /// the dialog or the rescale is caught and dropped.
        /// </summary>
        private void tChartOverWrite_MouseDown(object sender, MouseEventArgs e)
        {
            if ((this._AS60Project == null) || (this._OctaveDataDelta == null))
            {
                return;
            }
            CursorTool tool = (CursorTool) this.tChartDiff.Tools[0];
            this.tChartDiff.Chart[0].XScreenToValue(e.X);
            try
            {
                FormGraphConfigBasic basic;
                if (e.Button == MouseButtons.Right)
                {
                    double num = this.tChartOverWrite.Chart[0].XScreenToValue(e.X);
                    if (num >= this.tChartOverWrite.Axes.Bottom.Minimum)
                    {
                        return;
                    }
                    // The dialog is handed the _OverWriteScale object itself, plus the unit
                    // setting of the first cursor point's project.
                    basic = new FormGraphConfigBasic();
                    basic.YScaleItem = this._OverWriteScale;
                    basic.SetAnotherUnit(this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.AnotherUnit);
                    // The scale is applied to tChartOverWrite only when the dialog returns OK.
                    if (basic.ShowDialog() == DialogResult.OK)
                    {
                        SetOctaveGraphScale(this.tChartOverWrite, this._OverWriteScale, this._CursorPointInfo[0].GraphIndex);
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The right button follows the same rule as tChartOverWrite_MouseDown, except that it
        /// edits _DiffScale and rescales through SetOctaveGraphScaleDiff. The left button moves the
        /// cursor to the clicked X value. Exceptions from either path are caught and dropped.
        /// </summary>
        private void tChartDiff_MouseDown(object sender, MouseEventArgs e)
        {
            if ((this._AS60Project == null) || (this._OctaveDataDelta == null))
            {
                return;
            }
            CursorTool tool = (CursorTool) this.tChartDiff.Tools[0];
            this.tChartDiff.Chart[0].XScreenToValue(e.X);
            try
            {
                double num;
                FormGraphConfigBasic basic;
                CursorChangeEventArgs ee;
                if (e.Button == MouseButtons.Right)
                {
                    num = this.tChartDiff.Chart[0].XScreenToValue(e.X);
                    if (num >= this.tChartDiff.Axes.Bottom.Minimum)
                    {
                        return;
                    }
                    basic = new FormGraphConfigBasic();
                    basic.YScaleItem = this._DiffScale;
                    basic.SetAnotherUnit(this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.AnotherUnit);
                    if (basic.ShowDialog() == DialogResult.OK)
                    {
                        SetOctaveGraphScaleDiff(this.tChartDiff, this._DiffScale, this._CursorPointInfo[0].GraphIndex);
                    }
                }
                else if (e.Button == MouseButtons.Left)
                {
                    // Converts the click position to an axis value, which becomes the cursor's new
                    // X before snapping.
                    num = this.tChartDiff.Chart[0].XScreenToValue(e.X);

                    // The guard is raised while the cursor is moved and snapped onto a point of
                    // its series (tChartDiff.Series[0]). DoCursorChangeEventHandler is then called
                    // once from here with the snapped XValue.
                    this._CursorControl = true;
                    tool.XValue = num;
                    tool.SnapToPoint();
                    this._CursorControl = false;

                    ee = new CursorChangeEventArgs();
                    ee.XValue = tool.XValue;
                    DoCursorChangeEventHandler(tChartDiff, ee);
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Draws overlay text after each repaint: "dB" at (15,5), then the two series captions from
        /// resources at x 50 and x 170, in OverWriteColor[0] and OverWriteColor[1]. SetFormDiffInfo
        /// calls ChgOverWriteColor on NX43RT/RT63RT data before the first draw, which changes these
        /// colours.
        /// </summary>
        private void tChartOverWrite_AfterDraw(object sender, Graphics3D g)
        {
            g.SetTextAlign(StringAlignment.Near);
            string unitText = "dB";
            g.TextOut(15, 5, unitText);

            g.SetTextAlign(StringAlignment.Near);
            g.Font.Color = ColorInfo.Instance().OverWriteColor[0];
            g.TextOut(50, 5, Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormOctaveDiff_DiffA);
            g.Font.Color = ColorInfo.Instance().OverWriteColor[1];
            Point point1 = new Point(170, 5);
            g.TextOut(point1.X, point1.Y, Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormOctaveDiff_DiffB);
        }

        /// <summary>
        /// Only the "dB" unit caption is drawn on the difference chart.
        /// </summary>
        private void tChartDiff_AfterDraw(object sender, Graphics3D g)
        {
            g.SetTextAlign(StringAlignment.Near);
            string unitText = "dB";
            g.TextOut(15, 5, unitText);
        }

        private void buttonDiffCopy_Click(object sender, EventArgs e)
        {
            this.DiffCopy();
        }

        /// <summary>
        /// The timer switches itself off first, so it fires once. It then places the cursor with
        /// the guard raised, so the resulting list selection change is ignored.
        /// </summary>
        private void timerCursor_Tick(object sender, EventArgs e)
        {
            this.timerCursor.Enabled = false;
            this._CursorControl = true;
            SetGraphCursor();
            this._CursorControl = false;
        }

        /// <summary>
        /// Stores the array reference as given. It must hold at least two entries before
        /// SetFormDiffInfo runs, and entry 0's GraphIndex picks the project data used for every
        /// machine check.
        /// </summary>
        public void SetCursorPointInfo(CursorPointInfo[] CursorPointInfo)
        {
            this._CursorPointInfo = CursorPointInfo;
        }

        public void SetFormDiffInfo()
        {
            // _Initalizing stays true until the finally block. That covers the SelectedIndex
            // assignments below, which raise the combo change events.
            this._Initalizing = true;
            try
            {
                // Runs first, so that index 0 exists and, on NX43RT/RT63RT data,
                // _Dic_DataDisplayKind is built before comboBoxTLCalc_SelectedIndexChanged looks
                // it up.
                this.UpdateComboboxItems();
                this.comboBoxTLCalc.SelectedIndex = 0;
                // Lp-mode data whose first cursor point has EndDate equal to DateTime.MinValue
                // hides the calculation selector.
                if ((this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp) && (this._CursorPointInfo[0].EndDate == DateTime.MinValue))
                {
                    this.labelCalc.Visible = false;
                    this.comboBoxTLCalc.Visible = false;
                }
                // On NX43RT/RT63RT data the overwrite colours are switched and both range controls
                // move 40 pixels left. The mode is taken from the AnalysisMode string: "Octave"
                // gives index 0 and "1/3 Octave" gives index 1, both with the mode selector
                // hidden. Any other value gives index 0 with the selector shown.
                if (Common.IsNX43RT63RT(this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName))
                {
                    ColorInfo.Instance().ChgOverWriteColor();
                    this.labelOctaveRange.Location = new Point(this.labelOctaveRange.Location.X - 40, this.labelOctaveRange.Location.Y);
                    this.comboBoxOctRange.Location = new Point(this.comboBoxOctRange.Location.X - 40, this.comboBoxOctRange.Location.Y);
                    if (this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisMode == "Octave")
                    {
                        this.comboBoxMode.SelectedIndex = 0;
                        this.labelMode.Visible = false;
                        this.comboBoxMode.Visible = false;
                    }
                    else if (this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisMode == "1/3 Octave")
                    {
                        this.comboBoxMode.SelectedIndex = 1;
                        this.labelMode.Visible = false;
                        this.comboBoxMode.Visible = false;
                    }
                    else
                    {
                        this.comboBoxMode.SelectedIndex = 0;
                        this.labelMode.Visible = true;
                        this.comboBoxMode.Visible = true;
                    }
                }
                else
                {
                    // On other machines the mode follows AnalysisOctaveMode: Oct3 selects index 1,
                    // anything else keeps 0. The selector stays visible only for OctB.
                    this.comboBoxMode.SelectedIndex = 0;
                    if (this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct3)
                    {
                        this.comboBoxMode.SelectedIndex = 1;
                    }
                    if (this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisOctaveMode != AnalysisModeOctave.OctB)
                    {
                        this.labelMode.Visible = false;
                        this.comboBoxMode.Visible = false;
                    }
                }

                // NL62, NL62A and NX62RT show both range selectors and load the stored
                // OctaveRange. NX43RT hides the selectors but still loads the range. All other
                // machines hide them and use index 1.
                if ((this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.NL62) ||
                    (this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.NL62A) ||
                    (this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.NX62RT)
                    )
                {
                    this.labelOctaveRange.Visible = true;
                    this.comboBoxOctRange.Visible = true;
                    this.labelOctaveRangeDiff.Visible = true;
                    this.comboBoxOctRangeDiff.Visible = true;
                    this._OctRange = this._AS60Project[this._CursorPointInfo[0].GraphIndex].Analysis.OctaveRange;
                    this.comboBoxOctRange.SelectedIndex = (int)this._OctRange;
                    this.comboBoxOctRangeDiff.SelectedIndex = (int)this._OctRange;
                }
                else if (Common.IsNX43RT63RT(this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName))
                {
                    if (this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.NX43RT)
                    {
                        this.labelOctaveRange.Visible = false;
                        this.comboBoxOctRange.Visible = false;
                        this.labelOctaveRangeDiff.Visible = false;
                        this.comboBoxOctRangeDiff.Visible = false;
                    }
                    else
                    {
                        this.labelOctaveRange.Visible = true;
                        this.comboBoxOctRange.Visible = true;
                        this.labelOctaveRangeDiff.Visible = true;
                        this.comboBoxOctRangeDiff.Visible = true;
                    }
                    this._OctRange = this._AS60Project[this._CursorPointInfo[0].GraphIndex].Analysis.OctaveRange;
                    this.comboBoxOctRange.SelectedIndex = (int)this._OctRange;
                    this.comboBoxOctRangeDiff.SelectedIndex = (int)this._OctRange;
                }
                else
                {
                    this.labelOctaveRange.Visible = false;
                    this.comboBoxOctRange.Visible = false;
                    this.labelOctaveRangeDiff.Visible = false;
                    this.comboBoxOctRangeDiff.Visible = false;
                    this.comboBoxOctRange.SelectedIndex = 1;
                    this.comboBoxOctRangeDiff.SelectedIndex = 1;
                }

                // Computes the delta from point 0 to point 1. Both diff drawing calls below depend
                // on this result.
                this._OctaveDataDelta.Execute(this._CursorPointInfo[0].PointData, this._CursorPointInfo[1].PointData);
                // The auto-scale check runs before the diff scale mode is forced to Auto.
                this.DiffAutoScaleCheck();
                this._DiffScale.YScaleMode = YScaleModeCode.Auto;
            }
            finally
            {
                this._Initalizing = false;
            }

            // Drawing happens after _Initalizing is cleared.
            this.DrawOverWriteGraph();
            this.DrawOverWriteList();
            // The cursor tool is created before DrawDiffGraph but attached to tChartDiff.Series[0]
            // only after it, so that series must exist by then. The mouse handlers find this tool
            // as tChartDiff.Tools[0].
            CursorTool tool = new CursorTool(this.tChartDiff.Chart);
            this.DrawDiffGraph();
            this.DrawDiffList();

            tool.Series = this.tChartDiff.Series[0];
            tool.Style = CursorToolStyles.Vertical;
            tool.Pen.Color = ColorInfo.Instance().OctCursorColor;
            tool.Pen.Width = 1;
            tool.Snap = true;
            // Cursor drags on the chart report through DoCursorChangeEventHandler, the same method
            // a left click calls.
            tool.Change += new CursorChangeEventHandler(this.DoCursorChangeEventHandler);

            // From here on, list selections can move the cursor.
            this._CursorControl = false;
            this.listViewDiff.Focus();
            this.SetCursorPointAttribute(this.labelCursorPoint1, 0);
            this.SetCursorPointAttribute(this.labelCursorPoint2, 1);

            
            // When the lower frequencies are unavailable (the band-frequency check on
            // NX43RT/RT63RT, the high-pass flag on other machines), both range combos are forced
            // to index 2 and disabled. Otherwise they are enabled. These assignments run with
            // _Initalizing already false.
            if (Common.IsNX43RT63RT(this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName))
            {
                if (Common.IsDisableLowerFrequency(this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency))
                {
                    this.comboBoxOctRange.SelectedIndex = 2;
                    this.comboBoxOctRangeDiff.SelectedIndex = 2;
                    this.comboBoxOctRange.Enabled = false;
                    this.comboBoxOctRangeDiff.Enabled = false;
                }
                else
                {
                    this.comboBoxOctRange.Enabled = true;
                    this.comboBoxOctRangeDiff.Enabled = true;
                }
            }
            else
            {
                if (this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.HighPassModeBoolean)
                {
                    this.comboBoxOctRange.SelectedIndex = 2;
                    this.comboBoxOctRangeDiff.SelectedIndex = 2;
                    this.comboBoxOctRange.Enabled = false;
                    this.comboBoxOctRangeDiff.Enabled = false;
                }
                else
                {
                    this.comboBoxOctRange.Enabled = true;
                    this.comboBoxOctRangeDiff.Enabled = true;
                }
            }
            // Each range label's enabled state follows its combo.
            this.labelOctaveRange.Enabled = this.comboBoxOctRange.Enabled;
            this.labelOctaveRangeDiff.Enabled = this.comboBoxOctRangeDiff.Enabled;
            

        }

        /// <summary>
        /// Rebuilds the comboBoxTLCalc items while keeping the selected index. On NX43RT/RT63RT
        /// data the list depends on Common.CalcType and the measurement mode. Cursor type gives 11
        /// entries for Lp and 13 otherwise; Calc type gives 11 for Lp and 12 otherwise. Other
        /// machines get the nine base entries.
        /// </summary>
        private void UpdateComboboxItems()
        {
            // The old index is kept and restored after the refill. Before any selection it is -1,
            // which leaves the combo with no selection.
            int graphIndex = this.comboBoxTLCalc.SelectedIndex;

            this.comboBoxTLCalc.Items.Clear();
            // The nine-entry default serves the non-RT branch, which fills every slot.
            string[] strArray_Calc = new string[9];
            if (Common.IsNX43RT63RT(this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName))
            {
                if (Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormCursorPoint_Cursor == Common.CalcType)
                {
                    if (this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        strArray_Calc = new string[11];
                        strArray_Calc[0] = "Leq";
                        strArray_Calc[1] = "LE";
                        strArray_Calc[2] = "Lmax";
                        strArray_Calc[3] = "Lmin";
                        // The percentile labels come from the configured LN values. For example,
                        // an LN[0] of 5 produces the label "L5".
                        strArray_Calc[4] = "L" + AS60Config.Instance().CommonConfig.LN[0].ToString();
                        strArray_Calc[5] = "L" + AS60Config.Instance().CommonConfig.LN[1].ToString();
                        strArray_Calc[6] = "L" + AS60Config.Instance().CommonConfig.LN[2].ToString();
                        strArray_Calc[7] = "L" + AS60Config.Instance().CommonConfig.LN[3].ToString();
                        strArray_Calc[8] = "L" + AS60Config.Instance().CommonConfig.LN[4].ToString();
                        strArray_Calc[9] = "Lpeak";
                        strArray_Calc[10] = "LIeq";

                        // The index-to-kind map is built only while it is null. A map built on an
                        // earlier call is kept, and its keys follow the same order as the labels.
                        if (_Dic_DataDisplayKind == null)
                        {
                            _Dic_DataDisplayKind = new Dictionary<int, DataDisplayKind>();
                            _Dic_DataDisplayKind.Add(0, DataDisplayKind.Leq);
                            _Dic_DataDisplayKind.Add(1, DataDisplayKind.LE);
                            _Dic_DataDisplayKind.Add(2, DataDisplayKind.Lmax);
                            _Dic_DataDisplayKind.Add(3, DataDisplayKind.Lmin);
                            _Dic_DataDisplayKind.Add(4, DataDisplayKind.LN1);
                            _Dic_DataDisplayKind.Add(5, DataDisplayKind.LN2);
                            _Dic_DataDisplayKind.Add(6, DataDisplayKind.LN3);
                            _Dic_DataDisplayKind.Add(7, DataDisplayKind.LN4);
                            _Dic_DataDisplayKind.Add(8, DataDisplayKind.LN5);
                            _Dic_DataDisplayKind.Add(9, DataDisplayKind.Lpeak);
                            _Dic_DataDisplayKind.Add(10, DataDisplayKind.LIeq);
                        }
                    }
                    else
                    {
                        strArray_Calc = new string[13];
                        strArray_Calc[0] = "Leq";
                        strArray_Calc[1] = "LE";
                        strArray_Calc[2] = "Lmax";
                        strArray_Calc[3] = "Lmin";
                        strArray_Calc[4] = "L" + AS60Config.Instance().CommonConfig.LN[0].ToString();
                        strArray_Calc[5] = "L" + AS60Config.Instance().CommonConfig.LN[1].ToString();
                        strArray_Calc[6] = "L" + AS60Config.Instance().CommonConfig.LN[2].ToString();
                        strArray_Calc[7] = "L" + AS60Config.Instance().CommonConfig.LN[3].ToString();
                        strArray_Calc[8] = "L" + AS60Config.Instance().CommonConfig.LN[4].ToString();
                        // The cursor-type non-Lp list inserts Leq,mov at index 9. That shifts
                        // Lpeak and LIeq to 10 and 11 and puts Ltm5 at 12.
                        strArray_Calc[9] = "Leq,mov";
                        strArray_Calc[10] = "Lpeak";
                        strArray_Calc[11] = "LIeq";
                        strArray_Calc[12] = "Ltm5";
                        if (_Dic_DataDisplayKind == null)
                        {
                            _Dic_DataDisplayKind = new Dictionary<int, DataDisplayKind>();
                            _Dic_DataDisplayKind.Add(0, DataDisplayKind.Leq);
                            _Dic_DataDisplayKind.Add(1, DataDisplayKind.LE);
                            _Dic_DataDisplayKind.Add(2, DataDisplayKind.Lmax);
                            _Dic_DataDisplayKind.Add(3, DataDisplayKind.Lmin);
                            _Dic_DataDisplayKind.Add(4, DataDisplayKind.LN1);
                            _Dic_DataDisplayKind.Add(5, DataDisplayKind.LN2);
                            _Dic_DataDisplayKind.Add(6, DataDisplayKind.LN3);
                            _Dic_DataDisplayKind.Add(7, DataDisplayKind.LN4);
                            _Dic_DataDisplayKind.Add(8, DataDisplayKind.LN5);
                            _Dic_DataDisplayKind.Add(9, DataDisplayKind.Leq_mov);
                            _Dic_DataDisplayKind.Add(10, DataDisplayKind.Lpeak);
                            _Dic_DataDisplayKind.Add(11, DataDisplayKind.LIeq);
                            _Dic_DataDisplayKind.Add(12, DataDisplayKind.Ltm5);
                        }
                    }
                }
                else if (Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormCursorPoint_Calc == Common.CalcType)
                {
                    if (this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        strArray_Calc = new string[11];
                        strArray_Calc[0] = "Leq";
                        strArray_Calc[1] = "LE";
                        strArray_Calc[2] = "Lmax";
                        strArray_Calc[3] = "Lmin";
                        strArray_Calc[4] = "L" + AS60Config.Instance().CommonConfig.LN[0].ToString();
                        strArray_Calc[5] = "L" + AS60Config.Instance().CommonConfig.LN[1].ToString();
                        strArray_Calc[6] = "L" + AS60Config.Instance().CommonConfig.LN[2].ToString();
                        strArray_Calc[7] = "L" + AS60Config.Instance().CommonConfig.LN[3].ToString();
                        strArray_Calc[8] = "L" + AS60Config.Instance().CommonConfig.LN[4].ToString();
                        strArray_Calc[9] = "Lpeak";
                        strArray_Calc[10] = "LIeq";

                        if (_Dic_DataDisplayKind == null)
                        {
                            _Dic_DataDisplayKind = new Dictionary<int, DataDisplayKind>();
                            _Dic_DataDisplayKind.Add(0, DataDisplayKind.Leq);
                            _Dic_DataDisplayKind.Add(1, DataDisplayKind.LE);
                            _Dic_DataDisplayKind.Add(2, DataDisplayKind.Lmax);
                            _Dic_DataDisplayKind.Add(3, DataDisplayKind.Lmin);
                            _Dic_DataDisplayKind.Add(4, DataDisplayKind.LN1);
                            _Dic_DataDisplayKind.Add(5, DataDisplayKind.LN2);
                            _Dic_DataDisplayKind.Add(6, DataDisplayKind.LN3);
                            _Dic_DataDisplayKind.Add(7, DataDisplayKind.LN4);
                            _Dic_DataDisplayKind.Add(8, DataDisplayKind.LN5);
                            _Dic_DataDisplayKind.Add(9, DataDisplayKind.Lpeak);
                            _Dic_DataDisplayKind.Add(10, DataDisplayKind.LIeq);
                        }
                    }
                    else
                    {
                        // The calc-type non-Lp list has no Leq,mov, so Lpeak stays at 9, LIeq at
                        // 10 and Ltm5 takes 11.
                        strArray_Calc = new string[12];
                        strArray_Calc[0] = "Leq";
                        strArray_Calc[1] = "LE";
                        strArray_Calc[2] = "Lmax";
                        strArray_Calc[3] = "Lmin";
                        strArray_Calc[4] = "L" + AS60Config.Instance().CommonConfig.LN[0].ToString();
                        strArray_Calc[5] = "L" + AS60Config.Instance().CommonConfig.LN[1].ToString();
                        strArray_Calc[6] = "L" + AS60Config.Instance().CommonConfig.LN[2].ToString();
                        strArray_Calc[7] = "L" + AS60Config.Instance().CommonConfig.LN[3].ToString();
                        strArray_Calc[8] = "L" + AS60Config.Instance().CommonConfig.LN[4].ToString();
                        strArray_Calc[9] = "Lpeak";
                        strArray_Calc[10] = "LIeq";
                        strArray_Calc[11] = "Ltm5";
                        if (_Dic_DataDisplayKind == null)
                        {
                            _Dic_DataDisplayKind = new Dictionary<int, DataDisplayKind>();
                            _Dic_DataDisplayKind.Add(0, DataDisplayKind.Leq);
                            _Dic_DataDisplayKind.Add(1, DataDisplayKind.LE);
                            _Dic_DataDisplayKind.Add(2, DataDisplayKind.Lmax);
                            _Dic_DataDisplayKind.Add(3, DataDisplayKind.Lmin);
                            _Dic_DataDisplayKind.Add(4, DataDisplayKind.LN1);
                            _Dic_DataDisplayKind.Add(5, DataDisplayKind.LN2);
                            _Dic_DataDisplayKind.Add(6, DataDisplayKind.LN3);
                            _Dic_DataDisplayKind.Add(7, DataDisplayKind.LN4);
                            _Dic_DataDisplayKind.Add(8, DataDisplayKind.LN5);
                            _Dic_DataDisplayKind.Add(9, DataDisplayKind.Lpeak);
                            _Dic_DataDisplayKind.Add(10, DataDisplayKind.LIeq);
                            _Dic_DataDisplayKind.Add(11, DataDisplayKind.Ltm5);
                        }
                    }

                }
            }
            else
            { 

                strArray_Calc[0] = "Leq";
                strArray_Calc[1] = "LE";
                strArray_Calc[2] = "Lmax";
                strArray_Calc[3] = "Lmin";
                strArray_Calc[4] = "L" + AS60Config.Instance().CommonConfig.LN[0].ToString();
                strArray_Calc[5] = "L" + AS60Config.Instance().CommonConfig.LN[1].ToString();
                strArray_Calc[6] = "L" + AS60Config.Instance().CommonConfig.LN[2].ToString();
                strArray_Calc[7] = "L" + AS60Config.Instance().CommonConfig.LN[3].ToString();
                strArray_Calc[8] = "L" + AS60Config.Instance().CommonConfig.LN[4].ToString();
            }

            // Items are added in array order, so each combo index equals its array index and its
            // key in _Dic_DataDisplayKind.
            for (int i = 0; i < strArray_Calc.Length; i++)
            {
                this.comboBoxTLCalc.Items.Add(strArray_Calc[i]);
            }
            this.comboBoxTLCalc.SelectedIndex = graphIndex;
        }

        /// <summary>
        /// Gives access to the project array whose entry at _CursorPointInfo[0].GraphIndex supplies
        /// every machine and measurement setting read by this form.
        /// </summary>
        public Drameza.ELVERIX.AS60.DataProcess.AS60ConversionProject AS60Project
        {
            get
            {
                return this._AS60Project;
            }
            set
            {
                this._AS60Project = value;
            }
        }
    }
}
