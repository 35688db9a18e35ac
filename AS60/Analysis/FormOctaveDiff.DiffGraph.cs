/*
 * Draws the octave difference bar chart on tChartDiff from the values in _OctaveDataDelta, for the
 * graph that cursor point 0 belongs to. DrawDiffGraph clears the chart, fixes all four axes and
 * sets the left range through SetOctaveGraphScaleDiff. It then picks the X range and band tables
 * from the machine type and _OctRange, and builds a 1/1 octave series, a 1/3 octave series or
 * both, depending on the analysis mode. It appends the main, sub and overall bars to the first
 * series and binds the cursor tool to that series. GetDataKindIndexDiff decides which DataKind
 * each value is read as, from the machine family, the cursor point's end date and the measurement
 * mode. The two scale methods set the left axis either from an automatic dB range or from the
 * user's fixed lower and upper bounds.
 */
#region using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

using Drameza.ELVERIX.AS60.DataProcess;

using Common = Drameza.ELVERIX.AS60.Common;
#endregion

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// グラフ目盛機能
    /// </summary>
    public partial class FormOctaveDiff : Form
    {        
        #region private void DrawDiffGraph()
        /// <summary>
        /// Diffグラフ描画処理
        /// </summary>
        private void DrawDiffGraph()
        {
            // While _Initalizing is set the method returns at once and the chart is left exactly
            // as it was.
            if (this._Initalizing)
            {
                return;
            }
            // Each call rebuilds the chart from scratch, so Series[0], used near the end, is the
            // first series added by this call.
            this.tChartDiff.Chart.Series.Clear();

            //Fix
            this.tChartDiff.Chart.Axes.Left.Automatic = false;
            // With automatic scaling turned off on all four axes, left included, the Minimum and
            // Maximum set below stay as given instead of being recomputed from the plotted points.
            this.tChartDiff.Chart.Axes.Bottom.Automatic = false;
            this.tChartDiff.Chart.Axes.Right.Automatic = false;
            this.tChartDiff.Chart.Axes.Top.Automatic = false;

            //Y目盛設定
            SetOctaveGraphScaleDiff(
                this.tChartDiff,
                this._DiffScale,
                this._CursorPointInfo[0].GraphIndex);

            // The right axis is pinned to 0..100 whatever data is drawn.
            this.tChartDiff.Chart.Axes.Right.Minimum = 0;
            this.tChartDiff.Chart.Axes.Right.Maximum = 100;

            //X軸設定
            Dictionary<int, string> label = null;
            // label maps X positions to axis text. oct1 and oct3 list the 1/1 and 1/3 octave bands
            // in drawing order. octave1 and octave3 give each band's X position. octave3Center
            // flags the 1/3 bands that take the center color.
            DataAdditionKind[] oct1 = null;
            DataAdditionKind[] oct3 = null;
            Dictionary<DataAdditionKind, int> octave1 = null;
            Dictionary<DataAdditionKind, int> octave3 = null;
            Dictionary<DataAdditionKind, bool> octave3Center = null;
            // The SXA1RT machine always uses its own tables and an X range of -1..55, and
            // _OctRange is ignored for it; the machine is read from the project of cursor point 0.
            if (this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
            {
                //SAS
                this.tChartDiff.Chart.Axes.Bottom.Minimum = -1;
                this.tChartDiff.Chart.Axes.Bottom.Maximum = 55;
                label = AnalysisConstRT.OctaveLabelSXA1;
                oct1 = AnalysisConstRT.Octave1_SXA1List;
                oct3 = AnalysisConstRT.Octave3_SXA1List;
                octave1 = AnalysisConstRT.Octave1_SXA1ListIndex;
                octave3 = AnalysisConstRT.Octave3_SXA1ListIndex;
                octave3Center = AnalysisConstRT.Octave3_SXA1Center;
            }
            else
            {
                // Other machines take their tables from _OctRange. Every case sets the X minimum
                // to -1, leaving one unit of room left of position 0, where a marker bar can sit.
                // The maximum grows with the range: 36 for Low, 39 for Mid, 51 for All.
                switch (this._OctRange)
                {
                    case DisplayOctaveRange.Low:
                        this.tChartDiff.Chart.Axes.Bottom.Minimum = -1;
                        this.tChartDiff.Chart.Axes.Bottom.Maximum = 36;
                        label = AnalysisConstRT.OctaveLabelLow;
                        oct1 = AnalysisConstRT.Octave1_LowList;
                        oct3 = AnalysisConstRT.Octave3_LowList;
                        octave1 = AnalysisConstRT.Octave1_LowListIndex;
                        octave3 = AnalysisConstRT.Octave3_LowListIndex;
                        octave3Center = AnalysisConstRT.Octave3_LowCenter;
                        break;
                    case DisplayOctaveRange.Mid:
                        this.tChartDiff.Chart.Axes.Bottom.Minimum = -1;
                        this.tChartDiff.Chart.Axes.Bottom.Maximum = 39;
                        label = AnalysisConstRT.OctaveLabelMid;
                        oct1 = AnalysisConstRT.Octave1_MidList;
                        oct3 = AnalysisConstRT.Octave3_MidList;
                        octave1 = AnalysisConstRT.Octave1_MidListIndex;
                        octave3 = AnalysisConstRT.Octave3_MidListIndex;
                        octave3Center = AnalysisConstRT.Octave3_MidCenter;
                        break;
                    case DisplayOctaveRange.All:
                        this.tChartDiff.Chart.Axes.Bottom.Minimum = -1;
                        this.tChartDiff.Chart.Axes.Bottom.Maximum = 51;
                        label = AnalysisConstRT.OctaveLabelAll;
                        oct1 = AnalysisConstRT.Octave1_AllList;
                        oct3 = AnalysisConstRT.Octave3_AllList;
                        octave1 = AnalysisConstRT.Octave1_AllListIndex;
                        octave3 = AnalysisConstRT.Octave3_AllListIndex;
                        octave3Center = AnalysisConstRT.Octave3_AllCenter;
                        break;
                }
            }
            ((System.Collections.ArrayList)this.tChartDiff.Axes.Bottom.Labels.Items).Clear();
            // The NX43RT/63RT family, as tested by Common.IsNX43RT63RT, places the overall bars at
            // X 0, 1.2, 2.4, 3.6 and 4.8. Other machines use 2, 0 and 4. The custom bottom labels
            // were cleared just above, so only the labels added here will appear.
            if (Common.IsNX43RT63RT(this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName))
            {
                // Each table entry becomes an 8-point Courier New axis label at its key position;
                // band labels are added before the marker labels in this branch.
                foreach (KeyValuePair<int, string> pair in label)
                {
                    AxisLabelItem item = tChartDiff.Axes.Bottom.Labels.Items.Add(pair.Key, pair.Value);
                    item.Font.Name = "Courier New";
                    item.Font.Size = 8;
                    item.Font.SizeFloat = 8;
                }

                // M is always marked at 0. S1, S2, S3 and P are marked only when cursor point 0's
                // PointData has them, and P also needs Dis_Partial_Over_All to be "On". The bars
                // further down check _OctaveDataDelta.Items instead, so the markers and the bars
                // are decided separately.
                AxisLabelItem mainMarker = tChartDiff.Axes.Bottom.Labels.Items.Add(0, "M");
                mainMarker.Font.Name = "Courier New";
                mainMarker.Font.Size = 8;
                mainMarker.Font.SizeFloat = 8;
                if (this._CursorPointInfo[0].PointData.IsValid(DataAdditionKind.Sub1))
                {
                    AxisLabelItem sub1Marker = tChartDiff.Axes.Bottom.Labels.Items.Add(1.2, "S1");
                    sub1Marker.Font.Name = "Courier New";
                    sub1Marker.Font.Size = 8;
                    sub1Marker.Font.SizeFloat = 8;
                }
                if (this._CursorPointInfo[0].PointData.IsValid(DataAdditionKind.Sub2))
                {
                    AxisLabelItem sub2Marker = tChartDiff.Axes.Bottom.Labels.Items.Add(2.4, "S2");
                    sub2Marker.Font.Name = "Courier New";
                    sub2Marker.Font.Size = 8;
                    sub2Marker.Font.SizeFloat = 8;
                }
                if (this._CursorPointInfo[0].PointData.IsValid(DataAdditionKind.Sub3))
                {
                    AxisLabelItem sub3Marker = tChartDiff.Axes.Bottom.Labels.Items.Add(3.6, "S3");
                    sub3Marker.Font.Name = "Courier New";
                    sub3Marker.Font.Size = 8;
                    sub3Marker.Font.SizeFloat = 8;
                }
                if (this._CursorPointInfo[0].PointData.IsValid(DataAdditionKind.POA)
                    && "On" == this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Dis_Partial_Over_All)
                {
                    AxisLabelItem POAMarker = tChartDiff.Axes.Bottom.Labels.Items.Add(4.8, "P");
                    POAMarker.Font.Name = "Courier New";
                    POAMarker.Font.Size = 8;
                    POAMarker.Font.SizeFloat = 8;
                }

                DataKind kind = DataKind.NoData;

                // oct3Color starts as the default 1/3 color and is reassigned per band inside the
                // 1/3 loops.
                System.Drawing.Color oct3Color = ColorInfo.Instance().Oct3DefaultColor;
                {
                    BarSize bar;

                    // Each band's color is taken from these arrays by its index in oct1 or oct3,
                    // so each array needs at least as many entries as the longest band list drawn
                    // with it.
                    System.Drawing.Color[] colorSelectRT1 = ColorInfo.Instance().Color_HikakuA_RT1;
                    System.Drawing.Color[] colorSelectRT2 = ColorInfo.Instance().Color_HikakuA_RT2;

                    // The three exact strings "Octave", "1/3 Octave" and "Octave + 1/3 Octave"
                    // select which series are built.
                    if ("Octave" == this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisMode)
                    {
                        // DefaultNullValue and Origin are pushed to the lowest float and double
                        // values, so bars start from below the visible axis range rather than from
                        // zero. MultiBars.None keeps the series from being shifted side by side,
                        // so each point is drawn at its own X position.
                        bar = new BarSize(this.tChartDiff.Chart);

                        bar.DefaultNullValue = float.MinValue;
                        bar.Marks.Visible = false;
                        bar.MultiBar = MultiBars.None;
                        bar.Origin = double.MinValue;
                        // Each 1/1 band is read through its RT1-tagged kind. GetDataKindIndexDiff
                        // picks the DataKind and GetCalcItems returns the value, which is plotted
                        // at octave1 of that band. For i = 0 this gives X = octave1[oct1[0]] and
                        // color colorSelectRT1[0].
                        for (int i = 0; i < oct1.Length; i++)
                        {
                            kind = GetDataKindIndexDiff(0, Common.ChgNormDataAdditionKind(oct1[i], "RT1"));
                            bar.Add(octave1[oct1[i]], this._OctaveDataDelta.Items.GetCalcItems(kind, Common.ChgNormDataAdditionKind(oct1[i], "RT1")), colorSelectRT1[i]);
                        }
                        // Every 1/1 point gets size 3, against size 1 for the 1/3 points and the
                        // overall bars.
                        for (int i = 0; i < bar.Count; i++)
                        {
                            bar.SizeValues[i] = 3;
                        }

                        // When Additional_Band is "On", a second series repeats the 1/1 bands at
                        // the same X positions, using RT2-tagged kinds, RT2 colors and an 80% bar
                        // width. The first series stays Series[0].
                        if ("On" == this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Additional_Band)
                        {//付加帯域
                            bar = new BarSize(tChartDiff.Chart);

                            bar.DefaultNullValue = float.MinValue;
                            bar.BarWidthPercent = 80;
                            bar.Marks.Visible = false;
                            bar.Origin = double.MinValue;

                            for (int i = 0; i < oct1.Length; i++)
                            {
                                kind = GetDataKindIndexDiff(0, Common.ChgNormDataAdditionKind(oct1[i], "RT2"));
                                bar.Add(octave1[oct1[i]], this._OctaveDataDelta.Items.GetCalcItems(kind, Common.ChgNormDataAdditionKind(oct1[i], "RT2")), colorSelectRT2[i]);
                            }
                            for (int i = 0; i < bar.Count; i++)
                            {
                                bar.SizeValues[i] = 3;
                            }
                        }
                    }
                    else if ("1/3 Octave" == this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisMode)
                    {
                        // In the 1/3 mode the first series holds the 1/3 bands with RT1-tagged
                        // kinds. Each point has size 1 and takes colorSelectRT1 at its index in
                        // oct3.
                        bar = new BarSize(this.tChartDiff.Chart);

                        bar.DefaultNullValue = float.MinValue;
                        bar.Marks.Visible = false;
                        bar.MultiBar = MultiBars.None;
                        bar.Origin = double.MinValue;
                        for (int i = 0; i < oct3.Length; i++)
                        {
                            if (octave3Center[oct3[i]])
                            {
                                oct3Color = ColorInfo.Instance().Oct3CenterColor;
                            }
                            else
                            {
                                oct3Color = ColorInfo.Instance().Oct3DefaultColor;
                            }
                            kind = GetDataKindIndexDiff(0, Common.ChgNormDataAdditionKind(oct3[i], "RT1"));
                            bar.Add(octave3[oct3[i]], this._OctaveDataDelta.Items.GetCalcItems(kind, Common.ChgNormDataAdditionKind(oct3[i], "RT1")), colorSelectRT1[i]);
                        }
                        for (int i = 0; i < bar.Count; i++)
                        {
                            bar.SizeValues[i] = 1;
                        }

                        // As in the 1/1 mode, "On" for Additional_Band adds a second series with
                        // the RT2-tagged 1/3 values at the same positions.
                        if ("On" == this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Additional_Band)
                        {//付加帯域
                            bar = new BarSize(tChartDiff.Chart);

                            bar.DefaultNullValue = float.MinValue;
                            bar.BarWidthPercent = 80;
                            bar.Marks.Visible = false;
                            bar.Origin = double.MinValue;
                            for (int i = 0; i < oct3.Length; i++)
                            {
                                if (octave3Center[oct3[i]])
                                {
                                    oct3Color = ColorInfo.Instance().Oct3CenterColor;
                                }
                                else
                                {
                                    oct3Color = ColorInfo.Instance().Oct3DefaultColor;
                                }
                                kind = GetDataKindIndexDiff(0, Common.ChgNormDataAdditionKind(oct3[i], "RT2"));
                                bar.Add(octave3[oct3[i]], this._OctaveDataDelta.Items.GetCalcItems(kind, Common.ChgNormDataAdditionKind(oct3[i], "RT2")), colorSelectRT2[i]);
                            }
                            for (int i = 0; i < bar.Count; i++)
                            {
                                bar.SizeValues[i] = 1;
                            }
                        }
                    }
                    else if ("Octave + 1/3 Octave" == this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisMode)
                    {
                        // The combined mode always builds two series: the 1/1 bands with RT1 kinds
                        // first, so they become Series[0], then the 1/3 bands with RT2 kinds.
                        // Additional_Band is not consulted here.
                        bar = new BarSize(this.tChartDiff.Chart);

                        bar.DefaultNullValue = float.MinValue;
                        bar.Marks.Visible = false;
                        bar.MultiBar = MultiBars.None;
                        bar.Origin = double.MinValue;

                        for (int i = 0; i < oct1.Length; i++)
                        {
                            kind = GetDataKindIndexDiff(0, Common.ChgNormDataAdditionKind(oct1[i], "RT1"));
                            bar.Add(octave1[oct1[i]], this._OctaveDataDelta.Items.GetCalcItems(kind, Common.ChgNormDataAdditionKind(oct1[i], "RT1")), colorSelectRT1[i]);
                        }
                        for (int i = 0; i < bar.Count; i++)
                        {
                            bar.SizeValues[i] = 3;
                        }

                        bar = new BarSize(tChartDiff.Chart);

                        bar.DefaultNullValue = float.MinValue;
                        bar.BarWidthPercent = 80;
                        bar.Marks.Visible = false;
                        bar.Origin = double.MinValue;
                        for (int i = 0; i < oct3.Length; i++)
                        {
                            if (octave3Center[oct3[i]])
                            {
                                oct3Color = ColorInfo.Instance().Oct3CenterColor;
                            }
                            else
                            {
                                oct3Color = ColorInfo.Instance().Oct3DefaultColor;
                            }
                            kind = GetDataKindIndexDiff(0, Common.ChgNormDataAdditionKind(oct3[i], "RT2"));
                            bar.Add(octave3[oct3[i]], this._OctaveDataDelta.Items.GetCalcItems(kind, Common.ChgNormDataAdditionKind(oct3[i], "RT2")), colorSelectRT2[i]);
                        }
                        for (int i = 0; i < bar.Count; i++)
                        {
                            bar.SizeValues[i] = 1;
                        }
                    }
                }
                {
                    // The main, sub and POA values are appended to the first series. count records
                    // how many were added, so the size loop below touches only these points and
                    // keeps the band sizes of 3 or 1. If the series held 12 bands and Main plus
                    // Sub1 were added, Count is 14, count is 2, and i runs over 12 and 13.
                    int count = 0;
                    kind = GetDataKindIndexDiff(0, DataAdditionKind.Main);
                    BarSize bar = (BarSize)this.tChartDiff.Series[0];
                    bar.Add(0, this._OctaveDataDelta.Items.GetCalcItems(kind, DataAdditionKind.Main), ColorInfo.Instance().OctMainColor);
                    count++;
                    // Validity here comes from _OctaveDataDelta.Items, the same source that
                    // supplies the values.
                    if (this._OctaveDataDelta.Items.IsValid(DataAdditionKind.Sub1))
                    {
                        kind = GetDataKindIndexDiff(0, DataAdditionKind.Sub1);
                        bar.Add(1.2, this._OctaveDataDelta.Items.GetCalcItems(kind, DataAdditionKind.Sub1), ColorInfo.Instance().OctSub1Color);
                        count++;
                    }
                    if (this._OctaveDataDelta.Items.IsValid(DataAdditionKind.Sub2))
                    {
                        kind = GetDataKindIndexDiff(0, DataAdditionKind.Sub2);
                        bar.Add(2.4, this._OctaveDataDelta.Items.GetCalcItems(kind, DataAdditionKind.Sub2), ColorInfo.Instance().OctSub2Color);
                        count++;
                    }
                    if (this._OctaveDataDelta.Items.IsValid(DataAdditionKind.Sub3))
                    {
                        kind = GetDataKindIndexDiff(0, DataAdditionKind.Sub3);
                        bar.Add(3.6, this._OctaveDataDelta.Items.GetCalcItems(kind, DataAdditionKind.Sub3), ColorInfo.Instance().OctSub3Color);
                        count++;
                    }
                    // As with its marker, the POA bar also needs Dis_Partial_Over_All to be "On".
                    if (this._OctaveDataDelta.Items.IsValid(DataAdditionKind.POA)
                        && "On" == this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Dis_Partial_Over_All)
                    {
                        kind = GetDataKindIndexDiff(0, DataAdditionKind.POA);
                        bar.Add(4.8, this._OctaveDataDelta.Items.GetCalcItems(kind, DataAdditionKind.POA), ColorInfo.Instance().OctPOAColor43);
                        count++;
                    }
                    for (int i = bar.Count - count; i < bar.Count; i++)
                    {
                        bar.SizeValues[i] = 1;
                    }

                    // The series were removed and recreated at the start, so the cursor tool at
                    // Tools[0] is pointed at the new first series before SetGraphCursor runs.
                    CursorTool cursor = (CursorTool)this.tChartDiff.Tools[0];
                    cursor.Series = this.tChartDiff.Series[0];
                    SetGraphCursor();
                }
            }
            else
            {
                // The other machines mark M at 2, S at 0 and P at 4, and add these markers before
                // the band labels. S uses the single Sub kind, and P needs only validity, with no
                // Dis_Partial_Over_All check.
                AxisLabelItem mainMarker = tChartDiff.Axes.Bottom.Labels.Items.Add(2, "M");
                mainMarker.Font.Name = "Courier New";
                mainMarker.Font.Size = 8;
                mainMarker.Font.SizeFloat = 8;
                if (this._CursorPointInfo[0].PointData.IsValid(DataAdditionKind.Sub))
                {
                    AxisLabelItem subMarker = tChartDiff.Axes.Bottom.Labels.Items.Add(0, "S");
                    subMarker.Font.Name = "Courier New";
                    subMarker.Font.Size = 8;
                    subMarker.Font.SizeFloat = 8;
                }
                if (this._CursorPointInfo[0].PointData.IsValid(DataAdditionKind.POA))
                {
                    AxisLabelItem POAMarker = tChartDiff.Axes.Bottom.Labels.Items.Add(4, "P");
                    POAMarker.Font.Name = "Courier New";
                    POAMarker.Font.Size = 8;
                    POAMarker.Font.SizeFloat = 8;
                }
                foreach ( KeyValuePair<int, string> pair in label )
                {
                    AxisLabelItem item = tChartDiff.Axes.Bottom.Labels.Items.Add(pair.Key, pair.Value);
                    item.Font.Name = "Courier New";
                    item.Font.Size = 8;
                    item.Font.SizeFloat = 8;
                }

                DataKind kind = DataKind.NoData;
                System.Drawing.Color oct3Color = ColorInfo.Instance().Oct3DefaultColor;

                // AnalysisOctaveMode Oct1 draws only the 1/1 series, Oct3 only the 1/3 series, and
                // OctB both. With OctB the 1/1 series is created first and so becomes Series[0].
                if (this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct1
                    || this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.OctB)
                {
                    BarSize bar = new BarSize(this.tChartDiff.Chart);

                    bar.DefaultNullValue = float.MinValue;
                    bar.Marks.Visible = false;
                    bar.MultiBar = MultiBars.None;
                    bar.Origin = double.MinValue;

                    // Every 1/1 bar here shares one color, and the band kinds are passed to the
                    // lookups as listed, without RT tagging.
                    System.Drawing.Color oct1Color = ColorInfo.Instance().Oct1DefaultColor;
                    for (int i = 0; i < oct1.Length; i++)
                    {
                        kind = GetDataKindIndexDiff(0, oct1[i]);
                        bar.Add(octave1[oct1[i]], this._OctaveDataDelta.Items.GetCalcItems(kind, oct1[i]), oct1Color);
                    }
                    for (int i = 0; i < bar.Count; i++)
                    {
                        bar.SizeValues[i] = 3;
                    }

                }

                if ( this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct3
                    || this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.OctB)
                {
                    // The 1/3 series uses an 80% bar width. Unlike the first series, it leaves
                    // MultiBar at its default.
                    BarSize bar = new BarSize(this.tChartDiff.Chart);

                    bar.DefaultNullValue = float.MinValue;
                    bar.BarWidthPercent = 80;
                    bar.Marks.Visible = false;
                    bar.Origin = double.MinValue;

                    for (int i = 0; i < oct3.Length; i++)
                    {
                        // A band flagged in octave3Center is drawn in Oct3CenterColor, and every
                        // other band in Oct3DefaultColor.
                        if (octave3Center[oct3[i]])
                        {
                            oct3Color = ColorInfo.Instance().Oct3CenterColor;
                        }
                        else
                        {
                            oct3Color = ColorInfo.Instance().Oct3DefaultColor;
                        }
                        kind = GetDataKindIndexDiff(0, oct3[i]);
                        bar.Add(octave3[oct3[i]], this._OctaveDataDelta.Items.GetCalcItems(kind, oct3[i]), oct3Color);
                    }
                    for (int i = 0; i < bar.Count; i++)
                    {
                        bar.SizeValues[i] = 1;
                    }
                }
                {
                    // Main goes at 2, Sub at 0 and POA at 4, matching the markers above. The
                    // count-bounded loop again sets size 1 only on these appended points.
                    int count = 0;
                    kind = GetDataKindIndexDiff(0, DataAdditionKind.Main);
                    BarSize bar = (BarSize)this.tChartDiff.Series[0];
                    bar.Add(2, this._OctaveDataDelta.Items.GetCalcItems(kind, DataAdditionKind.Main), ColorInfo.Instance().OctMainColor);
                    count++;
                    if (this._OctaveDataDelta.Items.IsValid(DataAdditionKind.Sub))
                    {
                        kind = GetDataKindIndexDiff(0, DataAdditionKind.Sub);
                        bar.Add(0, this._OctaveDataDelta.Items.GetCalcItems(kind, DataAdditionKind.Sub), ColorInfo.Instance().OctSubColor);
                        count++;
                    }
                    if (this._OctaveDataDelta.Items.IsValid(DataAdditionKind.POA))
                    {
                        kind = GetDataKindIndexDiff(0, DataAdditionKind.POA);
                        bar.Add(4, this._OctaveDataDelta.Items.GetCalcItems(kind, DataAdditionKind.POA), ColorInfo.Instance().OctPOAColor);
                        count++;
                    }
                    for (int i = bar.Count - count; i < bar.Count; i++)
                    {
                        bar.SizeValues[i] = 1;
                    }

                    // The cursor tool is rebound to the new first series here too before
                    // SetGraphCursor runs.
                    CursorTool cursor = (CursorTool)this.tChartDiff.Tools[0];
                    cursor.Series = this.tChartDiff.Series[0];
                    SetGraphCursor();
                }
            }
        }
        #endregion

        #region private DataKind GetDataKindIndexDiff()
        /// <summary>
        /// オクターブデータ項目を取得
        /// </summary>
        /// <param name="pointIndex">ポインタ</param>
        /// <param name="octave">データインデックス</param>
        /// <returns>オクターブデータ項目</returns>
        private DataKind GetDataKindIndexDiff( int pointIndex, DataAdditionKind octave )
        {
            // graphIndex comes from the requested cursor point, but the machine family check below
            // always reads the project of cursor point 0.
            int graphIndex = this._CursorPointInfo[pointIndex].GraphIndex;

            if (Common.IsNX43RT63RT(this._AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName))
            {
                // A cursor point whose EndDate is not DateTime.MinValue is always read through the
                // Leq lookup with _SelectKind, whatever MeasurementMode is stored. Only points
                // without an end date go by the mode.
                if (this._CursorPointInfo[pointIndex].EndDate != DateTime.MinValue)
                {
                    return AnalysisFunc.GetDataKindIndexLeq43RT(
                            this._AS60Project,
                            graphIndex,
                            this._SelectKind,
                            octave);
                }
                //測定モード
                switch (this._AS60Project[graphIndex].Data.InformationData.MeasurementMode)
                {
                    //Lp
                    case StoreMeasurementMode.Lp:
                        // The Lp lookup takes no _SelectKind; only the Leq lookups use it.
                        return AnalysisFunc.GetDataKindIndexLp43RT(
                            this._AS60Project,
                            graphIndex,
                            octave);
                    //Leq
                    case StoreMeasurementMode.Leq:
                        return AnalysisFunc.GetDataKindIndexLeq43RT(
                            this._AS60Project,
                            graphIndex,
                            this._SelectKind,
                            octave);
                }
            }
            else
            {
                // The non-43RT path follows the same rule about the end date, mode and
                // _SelectKind, using the general AnalysisFunc lookups.
                if (this._CursorPointInfo[pointIndex].EndDate != DateTime.MinValue)
                {
                    return AnalysisFunc.GetDataKindIndexLeq(
                            this._AS60Project,
                            graphIndex,
                            this._SelectKind,
                            octave);

                }
                //測定モード
                switch (this._AS60Project[graphIndex].Data.InformationData.MeasurementMode)
                {
                    //Lp
                    case StoreMeasurementMode.Lp:
                        return AnalysisFunc.GetDataKindIndexLp(
                            this._AS60Project,
                            graphIndex,
                            octave);
                    //Leq
                    case StoreMeasurementMode.Leq:
                        return AnalysisFunc.GetDataKindIndexLeq(
                            this._AS60Project,
                            graphIndex,
                            this._SelectKind,
                            octave);

                }
            }
            // This is reached only when no end date is set and the mode is neither Lp nor Leq.
            // Callers then pass NoData on to GetCalcItems.
            return DataKind.NoData;
        }
        #endregion

        #region private void SetOctaveGraphScale
        /// <summary>
        /// オクターブグラフ目盛設定処理
        /// </summary>
        /// <param name="chart">対象チャート</param>
        /// <param name="item">Y目盛設定</param>
        /// <param name="graphIndex">グラフインデックス</param>
        private void SetOctaveGraphScale(TChart chart, YScaleItem item, int graphIndex)
        {
            // In Auto mode the left axis range comes from the project's MinData and MaxData
            // through GraphScale.DBAutoScaleMin and DBAutoScaleMax, and the method returns before
            // the manual bounds.
            if (item.YScaleMode == YScaleModeCode.Auto)
            {
                chart.Chart.Axes.Left.Minimum =
                    GraphScale.DBAutoScaleMin(this._AS60Project[graphIndex].Data.MinData);
                        chart.Chart.Axes.Left.Maximum =
                            GraphScale.DBAutoScaleMax(this._AS60Project[graphIndex].Data.MaxData);
                return;
            }
            // In manual mode the user's YScaleLower and YScaleUpper are copied to the axis as
            // given.
            chart.Chart.Axes.Left.Minimum = item.YScaleLower;
            chart.Chart.Axes.Left.Maximum = item.YScaleUpper;
        }

        /// <summary>
        /// This works like SetOctaveGraphScale, except that in Auto mode the bounds come from the
        /// form's _AutoYMin and _AutoYMax rather than from the project's MinData and MaxData.
        /// </summary>
        private void SetOctaveGraphScaleDiff(TChart chart, YScaleItem item, int graphIndex)
        {
            if (item.YScaleMode == YScaleModeCode.Auto)
            {
                chart.Chart.Axes.Left.Minimum =
                    GraphScale.DBAutoScaleMin(this._AutoYMin);
                        chart.Chart.Axes.Left.Maximum =
                            GraphScale.DBAutoScaleMax(this._AutoYMax);
                return;
            }
            // In manual mode the difference chart uses the same user bounds from the YScaleItem
            // passed in, which DrawDiffGraph supplies as _DiffScale.
            chart.Chart.Axes.Left.Minimum = item.YScaleLower;
            chart.Chart.Axes.Left.Maximum = item.YScaleUpper;
        }
        #endregion
    }
}
