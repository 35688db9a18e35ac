/*
 * Draws the overwrite comparison chart, where every cursor point's octave-band levels and overall
 * values are plotted as overlapping bar series on one chart. The scale, the bottom-axis range and
 * the band tables all come from the first cursor point's project. The machine type then picks one
 * of two layouts. NX43/RT63-type machines show M, S1–S3 and P overall bars plus RT1/RT2 band
 * series chosen by the analysis mode. Other machines show S, M and P overall bars plus octave or
 * 1/3-octave bands chosen by the mode combo box. Each call rebuilds the chart from scratch.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Drameza.ELVERIX.AS60.DataProcess;
namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class FormOctaveDiff : Form
    {
        /// <summary>
        /// Reads _CursorPointInfo, _AS60Project, _OctRange, _OverWriteScale and comboBoxMode, and
        /// writes only tChartOverWrite. Index 0 of _CursorPointInfo must exist, because all
        /// chart-wide choices come from it.
        /// </summary>
        private void DrawOverWriteGraph()
        {
            // Skips drawing while the form is still initializing, when the fields read below may
            // not be populated yet.
            if (this._Initalizing)
            {
                return;
            }
            // Removes the series and tools left by the previous call, so that redraws replace bars
            // instead of piling new series on top of the old ones.
            this.tChartOverWrite.Chart.Series.Clear();
            this.tChartOverWrite.Chart.Tools.Clear();
            // Turns off automatic axis scaling so the explicit Minimum and Maximum values set
            // below are not recalculated from the data.
            this.tChartOverWrite.Chart.Axes.Left.Automatic = false;
            this.tChartOverWrite.Chart.Axes.Bottom.Automatic = false;
            this.tChartOverWrite.Chart.Axes.Right.Automatic = false;
            this.tChartOverWrite.Chart.Axes.Top.Automatic = false;
            // The vertical scale follows the first cursor point's graph, even when later cursor
            // points belong to other graphs.
            SetOctaveGraphScale(this.tChartOverWrite, this._OverWriteScale, this._CursorPointInfo[0].GraphIndex);
            // The right axis is pinned to a fixed 0 to 100 range, separate from the scale applied
            // to the left axis above.
            this.tChartOverWrite.Chart.Axes.Right.Minimum = 0.0;
            this.tChartOverWrite.Chart.Axes.Right.Maximum = 100.0;

            // These five tables are filled by the machine/range selection below and then drive
            // both the axis labels and the band bar positions.
            Dictionary<int, string> labelData = null;
            DataAdditionKind[] octave1List = null;
            DataAdditionKind[] octave3List = null;
            Dictionary<DataAdditionKind, int> octave1Index = null;
            Dictionary<DataAdditionKind, int> octave3Index = null;

            // SXA1RT machines use their own band tables and ignore _OctRange entirely.
            if (this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
            {
                // The minimum of -1 leaves room to the left of x = 0, where the first overall bar
                // and its label sit.
                this.tChartOverWrite.Chart.Axes.Bottom.Minimum = -1.0;
                this.tChartOverWrite.Chart.Axes.Bottom.Maximum = 55.0;
                labelData = AnalysisConstRT.OctaveLabelSXA1;
                octave1List = AnalysisConstRT.Octave1_SXA1List;
                octave3List = AnalysisConstRT.Octave3_SXA1List;
                octave1Index = AnalysisConstRT.Octave1_SXA1ListIndex;
                octave3Index = AnalysisConstRT.Octave3_SXA1ListIndex;
            }
            else
            {
                // For other machines, the display range picks the band tables. Low and Mid share
                // the same axis width of -1 to 39.
                switch (this._OctRange)
                {
                    case DisplayOctaveRange.Low:
                        this.tChartOverWrite.Chart.Axes.Bottom.Minimum = -1.0;
                        this.tChartOverWrite.Chart.Axes.Bottom.Maximum = 39.0;
                        labelData = AnalysisConstRT.OctaveLabelLow;
                        octave1List = AnalysisConstRT.Octave1_LowList;
                        octave3List = AnalysisConstRT.Octave3_LowList;
                        octave1Index = AnalysisConstRT.Octave1_LowListIndex;
                        octave3Index = AnalysisConstRT.Octave3_LowListIndex;
                        break;

                    case DisplayOctaveRange.Mid:
                        this.tChartOverWrite.Chart.Axes.Bottom.Minimum = -1.0;
                        this.tChartOverWrite.Chart.Axes.Bottom.Maximum = 39.0;
                        labelData = AnalysisConstRT.OctaveLabelMid;
                        octave1List = AnalysisConstRT.Octave1_MidList;
                        octave3List = AnalysisConstRT.Octave3_MidList;
                        octave1Index = AnalysisConstRT.Octave1_MidListIndex;
                        octave3Index = AnalysisConstRT.Octave3_MidListIndex;
                        break;

                    case DisplayOctaveRange.All:
                        this.tChartOverWrite.Chart.Axes.Bottom.Minimum = -1.0;
                        // All covers more bands, so the axis extends to 51 instead of 39.
                        this.tChartOverWrite.Chart.Axes.Bottom.Maximum = 51.0;
                        labelData = AnalysisConstRT.OctaveLabelAll;
                        octave1List = AnalysisConstRT.Octave1_AllList;
                        octave3List = AnalysisConstRT.Octave3_AllList;
                        octave1Index = AnalysisConstRT.Octave1_AllListIndex;
                        octave3Index = AnalysisConstRT.Octave3_AllListIndex;
                        break;
                }
            }

            // Clears the old custom labels before either layout adds its own set.
            this.tChartOverWrite.Axes.Bottom.Labels.Items.Clear();
            // This test picks the layout. The first branch has four fixed overall slots and
            // RT1/RT2 band series, and the else branch has three slots and plain band kinds.
            if (Common.IsNX43RT63RT(this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName))
            {
                // Each dictionary key is used directly as the x coordinate of its label, so the
                // keys must match the positions in the octave index tables.
                foreach (KeyValuePair<int, string> kvp in labelData)
                {
                    AxisLabelItem axisLabel1 = this.tChartOverWrite.Axes.Bottom.Labels.Items.Add((double)kvp.Key, kvp.Value);
                    axisLabel1.Font.Name = "Courier New";
                    axisLabel1.Font.Size = 8;
                    axisLabel1.Font.SizeFloat = 8f;
                }
                // The overall slots sit 1.2 apart: M at 0.0, S1 at 1.2, S2 at 2.4, S3 at 3.6 and P
                // at 4.8. These positions match the bars added in the overall block further down.
                AxisLabelItem axisLabel2 = this.tChartOverWrite.Axes.Bottom.Labels.Items.Add(0.0, "M");
                axisLabel2.Font.Name = "Courier New";
                axisLabel2.Font.Size = 8;
                axisLabel2.Font.SizeFloat = 8f;
                // Sub labels are decided only by the first cursor point's data. If a later cursor
                // point has Sub2 valid while the first does not, its bar at 2.4 is drawn with no
                // S2 label under it.
                if (this._CursorPointInfo[0].PointData.IsValid(DataAdditionKind.Sub1))
                {
                    AxisLabelItem axisLabelSub1 = this.tChartOverWrite.Axes.Bottom.Labels.Items.Add(1.2, "S1");
                    axisLabelSub1.Font.Name = "Courier New";
                    axisLabelSub1.Font.Size = 8;
                    axisLabelSub1.Font.SizeFloat = 8f;
                }
                if (this._CursorPointInfo[0].PointData.IsValid(DataAdditionKind.Sub2))
                {
                    AxisLabelItem axisLabelSub2 = this.tChartOverWrite.Axes.Bottom.Labels.Items.Add(2.4, "S2");
                    axisLabelSub2.Font.Name = "Courier New";
                    axisLabelSub2.Font.Size = 8;
                    axisLabelSub2.Font.SizeFloat = 8f;
                }
                if (this._CursorPointInfo[0].PointData.IsValid(DataAdditionKind.Sub3))
                {
                    AxisLabelItem axisLabelSub3 = this.tChartOverWrite.Axes.Bottom.Labels.Items.Add(3.6, "S3");
                    axisLabelSub3.Font.Name = "Courier New";
                    axisLabelSub3.Font.Size = 8;
                    axisLabelSub3.Font.SizeFloat = 8f;
                }
                // The P label needs both valid POA data and the project's Dis_Partial_Over_All
                // setting equal to "On".
                if (this._CursorPointInfo[0].PointData.IsValid(DataAdditionKind.POA) && "On" == this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.Dis_Partial_Over_All)
                {
                    AxisLabelItem axisLabelPOA = this.tChartOverWrite.Axes.Bottom.Labels.Items.Add(4.8, "P");
                    axisLabelPOA.Font.Name = "Courier New";
                    axisLabelPOA.Font.Size = 8;
                    axisLabelPOA.Font.SizeFloat = 8f;
                }


                // Reused as the lookup result for every bar value below. The initial value is
                // overwritten before each use.
                DataKind kind = DataKind.NoData;


                // Adds one group of series per cursor point. Because every series uses
                // MultiBars.None or overlaps on the same x values, each cursor point's bars are
                // drawn over the previous ones.
                for (int j = 0; j < this._CursorPointInfo.Length; j++)
                {
                    int graphIndex = _CursorPointInfo[j].GraphIndex;
                    // Indexed by cursor position, so OverWriteColor needs at least as many entries
                    // as _CursorPointInfo. This colour is used only for the overall bars.
                    Color color = ColorInfo.Instance().OverWriteColor[j];
                    Color[] hikakuA_RT1 = ColorInfo.Instance().Color_HikakuA_RT1;
                    Color[] hikakuA_RT2 = ColorInfo.Instance().Color_HikakuA_RT2;
                    int barSize = 80;
                    int barSize_Band = 80;
                    // The first cursor point keeps the A palettes, and every later cursor point
                    // shares the B palettes. The bar widths are reassigned to the same value of
                    // 80.
                    if (j != 0)
                    {
                        hikakuA_RT1 = ColorInfo.Instance().Color_HikakuB_RT1;
                        hikakuA_RT2 = ColorInfo.Instance().Color_HikakuB_RT2;
                        barSize = 80;
                        barSize_Band = 80;
                    }
                    // The analysis mode is read from the first cursor point's project, so all
                    // cursor points are drawn in that mode.
                    if ("Octave" == this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisMode)
                    {
                        // MultiBars.None stops TeeChart from placing bars of separate series side
                        // by side, so bars at the same x overlap.
                        BarSize bar1 = new BarSize(this.tChartOverWrite.Chart);
                        // Points with no value fall back to float.MinValue, which is far below any
                        // visible scale.
                        bar1.DefaultNullValue = (double)float.MinValue;
                        bar1.BarWidthPercent = barSize;
                        bar1.Marks.Visible = false;
                        bar1.MultiBar = MultiBars.None;
                        bar1.Origin = double.MinValue;
                        for (int i = 0; i < octave1List.Length; i++)
                        {
                            // Maps the cursor index and the RT1-normalized band kind to the
                            // DataKind passed to GetCalcItems together with the same band kind.
                            kind = GetDataKindIndexDiff(j, Common.ChgNormDataAdditionKind(octave1List[i], "RT1"));
                            // The x position comes from octave1Index, and the colour comes from
                            // the palette at band position i. The palette therefore needs at least
                            // octave1List.Length entries.
                            bar1.Add((double)octave1Index[octave1List[i]], (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, Common.ChgNormDataAdditionKind(octave1List[i], "RT1")), hikakuA_RT1[i]);
                        }

                        // Every octave-band point gets size value 3, while 1/3-octave and overall
                        // points get 1.
                        for (int i = 0; i < bar1.Count; i++)
                        {
                            bar1.SizeValues[i] = 3;
                        }
                        // With the additional band on, a second series is added for RT2 data at
                        // the same x positions, in the RT2 palette. The first series stays on the
                        // chart because it was already attached when constructed.
                        if ("On" == this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.Additional_Band)
                        {
                            // Reusing the variable only drops the reference to the RT1 series. The
                            // series itself remains on tChartOverWrite.
                            bar1 = new BarSize(this.tChartOverWrite.Chart);
                            bar1.DefaultNullValue = (double)float.MinValue;
                            bar1.BarWidthPercent = barSize_Band;
                            bar1.Marks.Visible = false;
                            bar1.Origin = double.MinValue;
                            for (int i = 0; i < octave1List.Length; i++)
                            {
                                kind = GetDataKindIndexDiff(j, Common.ChgNormDataAdditionKind(octave1List[i], "RT2"));
                                bar1.Add((double)octave1Index[octave1List[i]], (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, Common.ChgNormDataAdditionKind(octave1List[i], "RT2")), hikakuA_RT2[i]);
                            }
                            for (int i = 0; i < bar1.Count; i++)
                            {

                                bar1.SizeValues[i] = 3;

                            }

                        }
                    }
                    else if ("1/3 Octave" == this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisMode)
                    {
                        // Same pattern as the octave case, but it uses the 1/3-octave tables, and
                        // every point gets size value 1.
                        BarSize bar3 = new BarSize(this.tChartOverWrite.Chart);
                        bar3.DefaultNullValue = (double)float.MinValue;
                        bar3.BarWidthPercent = barSize;
                        bar3.Marks.Visible = false;
                        bar3.MultiBar = MultiBars.None;
                        bar3.Origin = double.MinValue;
                        for (int i = 0; i < octave3List.Length; i++)
                        {
                            kind = GetDataKindIndexDiff(j, Common.ChgNormDataAdditionKind(octave3List[i], "RT1"));
                            bar3.Add((double)octave3Index[octave3List[i]], (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, Common.ChgNormDataAdditionKind(octave3List[i], "RT1")), hikakuA_RT1[i]);
                        }

                        for (int i = 0; i < bar3.Count; i++)
                        {
                            bar3.SizeValues[i] = 1;
                        }
                        // Adds the optional RT2 series on the 1/3-octave positions, in the RT2
                        // palette.
                        if ("On" == this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.Additional_Band)
                        {
                            bar3 = new BarSize(this.tChartOverWrite.Chart);
                            bar3.DefaultNullValue = (double)float.MinValue;
                            bar3.BarWidthPercent = barSize_Band;
                            bar3.Marks.Visible = false;
                            bar3.Origin = double.MinValue;
                            for (int i = 0; i < octave3List.Length; i++)
                            {
                                kind = GetDataKindIndexDiff(j, Common.ChgNormDataAdditionKind(octave3List[i], "RT2"));
                                bar3.Add((double)octave3Index[octave3List[i]], (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, Common.ChgNormDataAdditionKind(octave3List[i], "RT2")), hikakuA_RT2[i]);
                            }
                            for (int i = 0; i < bar3.Count; i++)
                            {
                                bar3.SizeValues[i] = 1;

                            }
                        }
                    }
                    else if ("Octave + 1/3 Octave" == this._AS60Project[this._CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisMode)
                    {
                        // In the combined mode the combo box picks what to show: Oct1 (RT1 octave
                        // bands only), Oct3 (RT2 1/3-octave bands only) or OctB (both).
                        if (_AnalysisModeOctave[this.comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct1)
                        {
                            BarSize bar1 = new BarSize(this.tChartOverWrite.Chart);
                            bar1.DefaultNullValue = (double)float.MinValue;
                            bar1.BarWidthPercent = barSize;
                            bar1.Marks.Visible = false;
                            bar1.MultiBar = MultiBars.None;
                            bar1.Origin = double.MinValue;
                            for (int i = 0; i < octave1List.Length; i++)
                            {
                                kind = GetDataKindIndexDiff(j, Common.ChgNormDataAdditionKind(octave1List[i], "RT1"));
                                bar1.Add((double)octave1Index[octave1List[i]], (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, Common.ChgNormDataAdditionKind(octave1List[i], "RT1")), hikakuA_RT1[i]);
                            }

                            for (int i = 0; i < bar1.Count; i++)
                            {
                                bar1.SizeValues[i] = 3;
                            }
                        }
                        else if (_AnalysisModeOctave[this.comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct3)
                        {
                            // This series reads RT2-normalized 1/3-octave kinds. If the combo box
                            // selection matches none of the three values, no band series is drawn
                            // for this cursor point.
                            BarSize bar3 = new BarSize(this.tChartOverWrite.Chart);
                            bar3.DefaultNullValue = (double)float.MinValue;
                            bar3.BarWidthPercent = barSize_Band;
                            bar3.Marks.Visible = false;
                            bar3.Origin = double.MinValue;
                            for (int i = 0; i < octave3List.Length; i++)
                            {
                                kind = GetDataKindIndexDiff(j, Common.ChgNormDataAdditionKind(octave3List[i], "RT2"));
                                bar3.Add((double)octave3Index[octave3List[i]], (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, Common.ChgNormDataAdditionKind(octave3List[i], "RT2")), hikakuA_RT1[i]);
                            }
                            for (int i = 0; i < bar3.Count; i++)
                            {

                                bar3.SizeValues[i] = 1;

                            }
                        }
                        else if (_AnalysisModeOctave[this.comboBoxMode.SelectedIndex] == AnalysisModeOctave.OctB)
                        {
                            // OctB first draws the RT1 octave series with size value 3.
                            BarSize bar1 = new BarSize(this.tChartOverWrite.Chart);
                            bar1.DefaultNullValue = (double)float.MinValue;
                            bar1.BarWidthPercent = barSize;
                            bar1.Marks.Visible = false;
                            bar1.MultiBar = MultiBars.None;
                            bar1.Origin = double.MinValue;
                            for (int i = 0; i < octave1List.Length; i++)
                            {
                                kind = GetDataKindIndexDiff(j, Common.ChgNormDataAdditionKind(octave1List[i], "RT1"));
                                bar1.Add((double)octave1Index[octave1List[i]], (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, Common.ChgNormDataAdditionKind(octave1List[i], "RT1")), hikakuA_RT1[i]);
                            }

                            for (int i = 0; i < bar1.Count; i++)
                            {
                                bar1.SizeValues[i] = 3;
                            }


                            // It then adds a second series of RT2 1/3-octave values in the RT2
                            // palette, with size value 1, on top of the octave bars.
                            bar1 = new BarSize(this.tChartOverWrite.Chart);
                            bar1.DefaultNullValue = (double)float.MinValue;
                            bar1.BarWidthPercent = barSize_Band;
                            bar1.Marks.Visible = false;
                            bar1.Origin = double.MinValue;
                            for (int i = 0; i < octave3List.Length; i++)
                            {
                                kind = GetDataKindIndexDiff(j, Common.ChgNormDataAdditionKind(octave3List[i], "RT2"));
                                bar1.Add((double)octave3Index[octave3List[i]], (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, Common.ChgNormDataAdditionKind(octave3List[i], "RT2")), hikakuA_RT2[i]);
                            }
                            for (int i = 0; i < bar1.Count; i++)
                            {

                                bar1.SizeValues[i] = 1;

                            }
                        }
                    }

                    {
                        // The overall bars are added for every cursor point whatever the analysis
                        // mode, in that cursor point's overwrite colour.
                        BarSize bar1 = new BarSize(this.tChartOverWrite.Chart);
                        bar1.DefaultNullValue = (double)float.MinValue;
                        bar1.BarWidthPercent = 80;
                        bar1.Marks.Visible = false;
                        bar1.Origin = double.MinValue;
                        bar1.MultiBar = MultiBars.None;
                        kind = GetDataKindIndexDiff(j, DataAdditionKind.Main);

                        // Main is always plotted at 0.0. The other slots are added only when
                        // valid, so the series can have between 1 and 5 points.
                        bar1.Add(0.0, (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, DataAdditionKind.Main), color);
                        // Example: with Sub1 and Sub3 valid but Sub2 not, the points are 0.0, 1.2
                        // and 3.6, leaving an empty slot at 2.4.
                        if (this._CursorPointInfo[j].PointData.IsValid(DataAdditionKind.Sub1))
                        {
                            kind = GetDataKindIndexDiff(j, DataAdditionKind.Sub1);
                            bar1.Add(1.2, (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, DataAdditionKind.Sub1), color);
                        }
                        if (this._CursorPointInfo[j].PointData.IsValid(DataAdditionKind.Sub2))
                        {
                            kind = GetDataKindIndexDiff(j, DataAdditionKind.Sub2);
                            bar1.Add(2.4, (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, DataAdditionKind.Sub2), color);
                        }
                        if (this._CursorPointInfo[j].PointData.IsValid(DataAdditionKind.Sub3))
                        {
                            kind = GetDataKindIndexDiff(j, DataAdditionKind.Sub3);
                            bar1.Add(3.6, (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, DataAdditionKind.Sub3), color);
                        }
                        // Unlike the label check above, this uses this cursor point's own project
                        // setting through graphIndex.
                        if (this._CursorPointInfo[j].PointData.IsValid(DataAdditionKind.POA) && "On" == this._AS60Project[graphIndex].Data.InformationData.Dis_Partial_Over_All)
                        {
                            kind = GetDataKindIndexDiff(j, DataAdditionKind.POA);

                            bar1.Add(4.8, (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, DataAdditionKind.POA), color);
                        }
                        // Runs over bar1.Count, so only the points actually added receive a size
                        // value.
                        for (int k = 0; k < bar1.Count; k++)
                        {
                            bar1.SizeValues[k] = 1;
                        }
                    }
                }

            }
            else
            {
                // In this layout, M sits at 2.0 between S at 0.0 and P at 4.0.
                AxisLabelItem axisLabel3 = this.tChartOverWrite.Axes.Bottom.Labels.Items.Add(2.0, "M");
                axisLabel3.Font.Name = "Courier New";
                axisLabel3.Font.Size = 8;
                axisLabel3.Font.SizeFloat = 8f;
                foreach (KeyValuePair<int, string> kvp in labelData)
                {
                    AxisLabelItem axisLabel1 = this.tChartOverWrite.Axes.Bottom.Labels.Items.Add((double)kvp.Key, kvp.Value);
                    axisLabel1.Font.Name = "Courier New";
                    axisLabel1.Font.Size = 8;
                    axisLabel1.Font.SizeFloat = 8f;
                }
                // As in the other layout, label presence follows only the first cursor point's
                // data.
                if (this._CursorPointInfo[0].PointData.IsValid(DataAdditionKind.Sub))
                {
                    AxisLabelItem axisLabelSub1 = this.tChartOverWrite.Axes.Bottom.Labels.Items.Add(0.0, "S");
                    axisLabelSub1.Font.Name = "Courier New";
                    axisLabelSub1.Font.Size = 8;
                    axisLabelSub1.Font.SizeFloat = 8f;
                }
                // The P label here depends only on POA being valid. No project setting is checked.
                if (this._CursorPointInfo[0].PointData.IsValid(DataAdditionKind.POA))
                {
                    AxisLabelItem axisLabelPOA = this.tChartOverWrite.Axes.Bottom.Labels.Items.Add(4.0, "P");
                    axisLabelPOA.Font.Name = "Courier New";
                    axisLabelPOA.Font.Size = 8;
                    axisLabelPOA.Font.SizeFloat = 8f;
                }

                // Reused for each lookup in the loop below.
                DataKind kind = DataKind.NoData;
                // Each cursor point again gets its own band series and its own overall series,
                // overlapping those of earlier cursor points.
                for (int j = 0; j < this._CursorPointInfo.Length; j++)
                {
                    int graphIndex = _CursorPointInfo[j].GraphIndex;
                    Color color = ColorInfo.Instance().OverWriteColor[j];
                    // This layout does not check the analysis-mode string. Oct1 shows octave
                    // bands, and any other combo box selection falls through to 1/3-octave bands.
                    if (_AnalysisModeOctave[this.comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct1)
                    {
                        BarSize bar1 = new BarSize(this.tChartOverWrite.Chart);
                        bar1.DefaultNullValue = (double)float.MinValue;
                        // Every point added below is given an explicit colour through Add, in the
                        // cursor point's overwrite colour.
                        bar1.Color = Color.Red;
                        bar1.Marks.Visible = false;
                        bar1.MultiBar = MultiBars.None;
                        bar1.Origin = double.MinValue;
                        for (int i = 0; i < octave1List.Length; i++)
                        {
                            // The band kinds are passed as they are, without the RT1/RT2
                            // normalization used in the other layout.
                            kind = GetDataKindIndexDiff(j, octave1List[i]);
                            bar1.Add((double)octave1Index[octave1List[i]], (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, octave1List[i]), color);
                        }

                        for (int i = 0; i < bar1.Count; i++)
                        {
                            bar1.SizeValues[i] = 3;
                        }
                    }
                    else
                    {
                        // Reached for every non-Oct1 selection, including OctB, so only one band
                        // series is drawn here.
                        BarSize bar3 = new BarSize(this.tChartOverWrite.Chart);
                        bar3.DefaultNullValue = (double)float.MinValue;
                        bar3.BarWidthPercent = 80;
                        bar3.Marks.Visible = false;
                        bar3.Origin = double.MinValue;
                        for (int i = 0; i < octave3List.Length; i++)
                        {
                            kind = GetDataKindIndexDiff(j, octave3List[i]);
                            bar3.Add((double)octave3Index[octave3List[i]], (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, octave3List[i]), color);
                        }
                        for (int i = 0; i < bar3.Count; i++)
                        {
                            bar3.SizeValues[i] = 1;
                        }
                    }
                    {
                        // The overall bars for this layout are always added after the band series
                        // of the same cursor point.
                        BarSize bar1 = new BarSize(this.tChartOverWrite.Chart);
                        bar1.DefaultNullValue = (double)float.MinValue;
                        bar1.BarWidthPercent = 80;
                        bar1.Marks.Visible = false;
                        bar1.Origin = double.MinValue;
                        bar1.MultiBar = MultiBars.None;
                        kind = GetDataKindIndexDiff(j, DataAdditionKind.Main);
                        // Example: with Sub and POA both valid, the points are added in the order
                        // 2.0, 0.0, 4.0, giving the axis order S, M, P.
                        bar1.Add(2.0, (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, DataAdditionKind.Main), color);
                        if (this._CursorPointInfo[j].PointData.IsValid(DataAdditionKind.Sub))
                        {
                            kind = GetDataKindIndexDiff(j, DataAdditionKind.Sub);
                            bar1.Add(0.0, (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, DataAdditionKind.Sub), color);
                        }
                        if (this._CursorPointInfo[j].PointData.IsValid(DataAdditionKind.POA))
                        {
                            kind = GetDataKindIndexDiff(j, DataAdditionKind.POA);

                            bar1.Add(4.0, (double)this._CursorPointInfo[j].PointData.GetCalcItems(kind, DataAdditionKind.POA), color);
                        }
                        // Overall bars get size value 1, like the 1/3-octave bands.
                        for (int k = 0; k < bar1.Count; k++)
                        {
                            bar1.SizeValues[k] = 1;
                        }
                    }
                }
            }
        }
    }
}
