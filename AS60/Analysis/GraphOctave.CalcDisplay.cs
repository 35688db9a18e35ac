/*
 * Builds the calculation view of the octave graph: a TeeChart bar chart plus a list view of
 * calculated values. DrawCalcInfo sets the axis ranges and picks band tables from AnalysisConstRT
 * by machine type and octave range. Once calculated data exists, it adds 1/1 and 1/3 octave bar
 * series and appends the Main, Sub and POA bars at fixed x slots 2, 0 and 4, and SetCalcList with
 * DrawCalcList fills the list. The GetDataKindIndex helpers turn a band into a DataKind from the
 * project's frequency and time attributes, choosing which pair by machine type.
 * DoCursorChangeEventHandler and SetGraphCursor convert between a cursor x position and the
 * selected band in both directions, guarded against re-entry by _CursorControl and by detaching
 * the handler. All of it reads the same shared state: _AS60Project[_GraphIndex] and
 * _AnalysisiStatisticsData[0].
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;
using Steema.TeeChart;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class GraphOctave : GraphBase
    {
        #region ‚“úŒvŽZƒOƒ‰ƒt‚Ö‚Ì“`”d

        /// <summary>
        /// ‚“úŒvŽZƒOƒ‰ƒt‚Ì•`‰æ
        /// </summary>
        private void DrawCalcInfo()
        {
            // ‚“úŒvŽZƒOƒ‰ƒt‚Ì•`‰æ
            tChartCalc.Chart.Series.Clear();
            // Automatic scaling is off on all four axes so the explicit Minimum and Maximum set
            // below stay in force instead of being recomputed from series data.
            tChartCalc.Chart.Axes.Left.Automatic = false;
            tChartCalc.Chart.Axes.Bottom.Automatic = false;
            tChartCalc.Chart.Axes.Right.Automatic = false;
            tChartCalc.Chart.Axes.Top.Automatic = false;

            // The left axis follows the calc scale setting, while the right axis is pinned to a
            // fixed 0 to 100 range.
            SetOctaveGraphScale(tChartCalc, _CalcScale);
            tChartCalc.Chart.Axes.Right.Minimum = 0.0;
            tChartCalc.Chart.Axes.Right.Maximum = 100.0;

            DataKind kind;
            Dictionary<int, string> dLabel = null;
            DataAdditionKind[] d1List = null;
            Dictionary<DataAdditionKind, int> d1IndexList = null;
            DataAdditionKind[] d3List = null;
            Dictionary<DataAdditionKind, int> d3IndexList = null;
            Dictionary<DataAdditionKind, bool> d3CenterList = null;

            // SXA1RT uses its own band tables whatever OctaveRange says. Its x axis runs from -1
            // so that a bar at slot 0 (Sub) lies inside the plot.
            if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
            {
                tChartCalc.Chart.Axes.Bottom.Minimum = -1.0;
                tChartCalc.Chart.Axes.Bottom.Maximum = 55.0;
                // ƒ‰ƒxƒ‹
                dLabel = AnalysisConstRT.OctaveLabelSXA1;
                d1List = AnalysisConstRT.Octave1_SXA1List;
                d1IndexList = AnalysisConstRT.Octave1_SXA1ListIndex;
                d3List = AnalysisConstRT.Octave3_SXA1List;
                d3IndexList = AnalysisConstRT.Octave3_SXA1ListIndex;
                d3CenterList = AnalysisConstRT.Octave3_SXA1Center;
            }
            else
            {
                // Other machines pick Low, Mid or All tables. The upper x limit grows from 36 to
                // 39 to 51 as more bands are shown, and each case sets all five tables together so
                // labels, slots and colours stay consistent.
                switch (_AS60Project[_GraphIndex].Analysis.OctaveRange)
                {
                    case DisplayOctaveRange.Low:
                        tChartCalc.Chart.Axes.Bottom.Minimum = -1.0;
                        tChartCalc.Chart.Axes.Bottom.Maximum = 36.0;
                        // ƒ‰ƒxƒ‹
                        dLabel = AnalysisConstRT.OctaveLabelLow;
                        d1List = AnalysisConstRT.Octave1_LowList;
                        d1IndexList = AnalysisConstRT.Octave1_LowListIndex;
                        d3List = AnalysisConstRT.Octave3_LowList;
                        d3IndexList = AnalysisConstRT.Octave3_LowListIndex;
                        d3CenterList = AnalysisConstRT.Octave3_LowCenter;
                        break;
                    case DisplayOctaveRange.Mid:
                        tChartCalc.Chart.Axes.Bottom.Minimum = -1.0;
                        tChartCalc.Chart.Axes.Bottom.Maximum = 39.0;
                        // ƒ‰ƒxƒ‹
                        dLabel = AnalysisConstRT.OctaveLabelMid;
                        d1List = AnalysisConstRT.Octave1_MidList;
                        d1IndexList = AnalysisConstRT.Octave1_MidListIndex;
                        d3List = AnalysisConstRT.Octave3_MidList;
                        d3IndexList = AnalysisConstRT.Octave3_MidListIndex;
                        d3CenterList = AnalysisConstRT.Octave3_MidCenter;
                        break;
                    case DisplayOctaveRange.All:
                        tChartCalc.Chart.Axes.Bottom.Minimum = -1.0;
                        tChartCalc.Chart.Axes.Bottom.Maximum = 51.0;
                        // ƒ‰ƒxƒ‹
                        dLabel = AnalysisConstRT.OctaveLabelAll;
                        d1List = AnalysisConstRT.Octave1_AllList;
                        d1IndexList = AnalysisConstRT.Octave1_AllListIndex;
                        d3List = AnalysisConstRT.Octave3_AllList;
                        d3IndexList = AnalysisConstRT.Octave3_AllListIndex;
                        d3CenterList = AnalysisConstRT.Octave3_AllCenter;
                        break;
                }
            }
            

            // Each dLabel key is an x slot and its value the text drawn there, so the bottom axis
            // shows band names at the same positions the bars use.
            tChartCalc.Axes.Bottom.Labels.Items.Clear();
            Steema.TeeChart.AxisLabelItem item;
            foreach (KeyValuePair<int, string> pair in dLabel)
            {
                item = tChartCalc.Axes.Bottom.Labels.Items.Add(pair.Key, pair.Value);
                item.Font.Name = "Courier New";
                item.Font.Size = 8;
                item.Font.SizeFloat = 8f;
            }

            // Before any calculation, a single bar at x 0 with value double.MinValue is added and
            // the method returns. Because that value equals Origin, the bar has no height, the
            // chart still holds one series, and the list, cursor and timerCalc are left untouched.
            if(!_CalcAlready)
            {
                // ƒf[ƒ^ƒZƒbƒg‘O‚È‚çA‚±‚±‚Å•Â‚¶‚Ä—‚Æ‚³‚È
                Steema.TeeChart.BarSize series = new Steema.TeeChart.BarSize(this.tChartCalc.Chart);
                // Origin double.MinValue makes bars grow from the bottom of the range, so negative
                // levels still draw as upward bars. MultiBar None keeps each point at its own x
                // slot.
                series.DefaultNullValue = float.MinValue;
                series.BarWidthPercent = 80;
                series.Marks.Visible = false;
                series.Origin = double.MinValue;  // ’l‚ª 0 ˆÈ‰º‚ÌŽž‚à•`‰æ
                series.MultiBar = Steema.TeeChart.Styles.MultiBars.None;		// €–Ú–ˆ‚É•`‰æ
                series.Add(0, double.MinValue);
                return;
            }

            // Slot 2 always gets the main frequency weighting text. Sub at 0 and POA ("P") at 4
            // are labelled only when the statistics hold valid data for them, and these slots
            // match the bars added below and the cursor mapping.
            item = tChartCalc.Axes.Bottom.Labels.Items.Add(2, this._AS60Project[_GraphIndex].Data.InformationData.AttributeFreq);
            item.Font.Name = "Courier New";
            item.Font.Size = 8;
            item.Font.SizeFloat = 8f;
            if (_AnalysisiStatisticsData[0].IsValid(DataAdditionKind.Sub))
            {
                item = tChartCalc.Axes.Bottom.Labels.Items.Add(0, this._AS60Project[_GraphIndex].Data.InformationData.Sub_Frequency);
                item.Font.Name = "Courier New";
                item.Font.Size = 8;
                item.Font.SizeFloat = 8f;
            }
            if (_AnalysisiStatisticsData[0].IsValid(DataAdditionKind.POA))
            {
                item = tChartCalc.Axes.Bottom.Labels.Items.Add(4, "P"); // ‚o
                item.Font.Name = "Courier New";
                item.Font.Size = 8;
                item.Font.SizeFloat = 8f;
            }

            // The list view is filled before any bars are added, and SetCalcList catches its own
            // exceptions, so a failure there does not stop the chart from being drawn.
            SetCalcList();

            NumberFormatInfo culture = null;
            try
            {
                culture = new CultureInfo(CultureInfo.CurrentCulture.Name, false).NumberFormat;
                culture.NumberDecimalSeparator = ".";

                #region €–Úƒ‰ƒxƒ‹“o˜^

                // €–Úƒ‰ƒxƒ‹“o˜^
                if (_AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct1 || _AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.OctB)
                {
                    // For Oct1 or OctB this 1/1 octave series is the first one added, so
                    // tChartCalc.Series[0] refers to it. In Oct3 mode Series[0] is the 1/3 series
                    // instead, and the Main, Sub and POA bars below are appended to whichever came
                    // first.
                    Steema.TeeChart.BarSize series = new Steema.TeeChart.BarSize(this.tChartCalc.Chart);
                    series.DefaultNullValue = float.MinValue;
                    series.BarWidthPercent = 80;
                    series.Marks.Visible = false;
                    series.Origin = double.MinValue;  // ’l‚ª 0 ˆÈ‰º‚ÌŽž‚à•`‰æ
                    series.MultiBar = Steema.TeeChart.Styles.MultiBars.None;		// €–Ú–ˆ‚É•`‰æ
                    Color c = ColorInfo.Instance().Oct1DefaultColor;
                    // d1List fixes the order, d1IndexList gives each band's x slot, and
                    // GetCalcItems returns its value for the DataKind matching the chosen
                    // calculation kind.
                    for (int i = 0; i < d1List.Length; i++)
                    {
                        kind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, d1List[i]);
                        series.Add(d1IndexList[d1List[i]], _AnalysisiStatisticsData[0].GetCalcItems(kind, d1List[i]), c);
                    }
                    // Every 1/1 point gets size value 3, whereas 1/3 points and the Main, Sub and
                    // POA points get 1.
                    for (int i = 0; i < series.Count; i++)
                    {
                        series.SizeValues[i] = 3;
                    }
                }
                // In OctB mode both series exist, and this 1/3 series is the second. Bands flagged
                // true in d3CenterList are coloured Oct3CenterColor and the rest Oct3DefaultColor.
                if (_AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct3 || _AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.OctB)
                {
                    Steema.TeeChart.BarSize series = new Steema.TeeChart.BarSize(this.tChartCalc.Chart);
                    series.DefaultNullValue = float.MinValue;
                    series.BarWidthPercent = 80;
                    series.Marks.Visible = false;
                    series.Origin = double.MinValue;  // ’l‚ª 0 ˆÈ‰º‚ÌŽž‚à•`‰æ
                    series.MultiBar = Steema.TeeChart.Styles.MultiBars.None;		// €–Ú–ˆ‚É•`‰æ
                    for (int i = 0; i < d3List.Length; i++)
                    {
                        Color c = d3CenterList[d3List[i]] ? ColorInfo.Instance().Oct3CenterColor : ColorInfo.Instance().Oct3DefaultColor;
                        kind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, d3List[i]);
                        series.Add(d3IndexList[d3List[i]], _AnalysisiStatisticsData[0].GetCalcItems(kind, d3List[i]), c);
                    }
                    for (int i = 0; i < series.Count; i++)
                    {
                        series.SizeValues[i] = 1;
                    }
                }
                // index counts how many points are appended to series 0: Main always, plus Sub and
                // POA when valid. The loop at the end therefore touches only those new trailing
                // points; with Main and POA valid, index is 2 and only positions Count-2 and
                // Count-1 get size 1.
                int index = 0;
                kind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, DataAdditionKind.Main);
                // Main, Sub and POA share series 0 with the octave bands rather than having a
                // series of their own, so the cursor bound to series 0 can reach all of them.
                Steema.TeeChart.BarSize mainSeries = (Steema.TeeChart.BarSize)tChartCalc.Series[0];
                mainSeries.Add(2, _AnalysisiStatisticsData[0].GetCalcItems(kind, DataAdditionKind.Main), ColorInfo.Instance().OctMainColor);	// —ˆ’nn
                index++;
                if (_AnalysisiStatisticsData[0].IsValid(DataAdditionKind.Sub))
                {
                    kind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, DataAdditionKind.Sub);
                    mainSeries.Add(0, _AnalysisiStatisticsData[0].GetCalcItems(kind, DataAdditionKind.Sub), ColorInfo.Instance().OctSubColor);	// —ˆ’nnfig
                    index++;
                }
                if (_AnalysisiStatisticsData[0].IsValid(DataAdditionKind.POA))
                {
                    kind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, DataAdditionKind.POA);
                    mainSeries.Add(4, _AnalysisiStatisticsData[0].GetCalcItems(kind, DataAdditionKind.POA), ColorInfo.Instance().OctPOAColor);	// ‚o
                    index++;
                }
                for (int i = mainSeries.Count - index; i < mainSeries.Count; i++)
                {
                    mainSeries.SizeValues[i] = 1;
                }

                #endregion

                #region ƒJ[ƒ\ƒ‹•`‰æ
                // The cursor tool is bound to series 0 and activated. timerCalc is enabled only
                // when every earlier step in the try block has completed; any exception skips it.
                Steema.TeeChart.Tools.CursorTool cursor = (Steema.TeeChart.Tools.CursorTool)tChartCalc.Tools[CursorToolIndex];
           
                cursor.Series = tChartCalc.Series[0];
                cursor.Active = true;
                #endregion

                timerCalc.Enabled = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sorts the octave data items into four buckets of _SortItemListCalc. Ly and Ly2 are
        /// dropped, 1/1 and 1/3 bands go to Oct1List and Oct3List, and any other item goes to
        /// FirstList until the first band has been seen, then to LastList. For an input order of
        /// Main, Sub, a 1/1 band, a 1/3 band, POA, the result is FirstList {Main, Sub}, Oct1List
        /// and Oct3List one item each, and LastList {POA}.
        /// </summary>
        private void SetCalcList()
        {
            bool flag = true;
            try
            {
                // Clearing first means repeated calls rebuild the buckets rather than appending to
                // them.
                _SortItemListCalc.Clear();

                foreach (AS60ConversionItems aItm in _AnalysisiStatisticsData[0].OctaveData(_AS60Project[_GraphIndex].Data.InformationData, _AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, false))
                {

                    DataKind kind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, aItm.Octave);
                    switch (aItm.Octave)
                    {
                        case DataAdditionKind.Ly:
                        case DataAdditionKind.Ly2:
                            break;
                        default:
                            DataAdditionKind[] oct1List;
                            DataAdditionKind[] oct3List;
                            // Membership is tested against the SXA1 or the All tables regardless
                            // of OctaveRange, so the list can contain bands outside the range
                            // currently charted.
                            if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                            {
                                oct1List = AnalysisConstRT.Octave1_SXA1List;
                                oct3List = AnalysisConstRT.Octave3_SXA1List;
                            }
                            else
                            {
                                oct1List = AnalysisConstRT.Octave1_AllList;
                                oct3List = AnalysisConstRT.Octave3_AllList;
                            }

                            if (Array.Exists(oct1List, i => i == aItm.Octave))
                            {
                                _SortItemListCalc.Oct1List.Add(aItm);
                                flag = false;
                            }
                            else if (Array.Exists(oct3List, i => i == aItm.Octave))
                            {
                                _SortItemListCalc.Oct3List.Add(aItm);
                                flag = false;
                            }
                            else
                            {
                                // flag turns false at the first band item, which is why the split
                                // depends on the order OctaveData returns items in.
                                if (flag)
                                {
                                    _SortItemListCalc.FirstList.Add(aItm);
                                }
                                else
                                {
                                    _SortItemListCalc.LastList.Add(aItm);
                                }
                            }
                            break;
                    }
                }
                // DrawCalcList runs only when bucketing completes; an exception anywhere leaves
                // the list view as it was.
                DrawCalcList();
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Rebuilds the list view from the sorted buckets in a fixed order: FirstList, an "oct."
        /// header and Oct1List, a "1/3 oct." header and Oct3List, LastList, a blank row, start and
        /// end date and time, and the Invalid, Over and Under flags. Band rows carry their
        /// DataAdditionKind in Tag, while headers and info rows carry NoData, so every Tag can be
        /// read back as a DataAdditionKind.
        /// </summary>
        private void DrawCalcList()
        {
            listViewCalc.Items.Clear();

            // Sorting happens here and not in SetCalcList, so a change of _SortTypeCalc can be
            // shown by calling this method alone.
            _SortItemListCalc.Sort(_SortTypeCalc);

            foreach (AS60ConversionItems aItm in _SortItemListCalc.FirstList)
            {
                DataKind kind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, aItm.Octave);

                // The label comes from the DataKind and band in Leq mode, and the value is
                // formatted by the current graph processor.
                ListViewItem itm = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr(kind, aItm.Octave, StoreMeasurementMode.Leq));
                itm.SubItems.Add(SelectGraphProc().CalcValueToString(aItm.Value));
                itm.Tag = aItm.Octave;
            }
            // A header row is added only when its group has items, so an empty group shows no
            // header.
            if (_SortItemListCalc.Oct1List.Count != 0)
            {
                ListViewItem header = listViewCalc.Items.Add("oct.");
                header.SubItems.Add("");
                header.Tag = DataAdditionKind.NoData;
            }
            for (int i = 0; i < _SortItemListCalc.Oct1List.Count; i++)
            {
                DataKind kind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Oct1List[i].Octave);
                ListViewItem itm = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr(kind, _SortItemListCalc.Oct1List[i].Octave, StoreMeasurementMode.Leq));
                itm.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.Oct1List[i].Value));
                itm.Tag = _SortItemListCalc.Oct1List[i].Octave;
            }
            if (_SortItemListCalc.Oct3List.Count != 0)
            {
                ListViewItem header = listViewCalc.Items.Add("1/3 oct.");
                header.SubItems.Add("");
                header.Tag = DataAdditionKind.NoData;
            }
            for (int i = 0; i < _SortItemListCalc.Oct3List.Count; i++)
            {
                DataKind kind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.Oct3List[i].Octave);
                ListViewItem itm = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr(kind, _SortItemListCalc.Oct3List[i].Octave, StoreMeasurementMode.Leq));
                itm.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.Oct3List[i].Value));
                itm.Tag = _SortItemListCalc.Oct3List[i].Octave;
            }
            for (int i = 0; i < _SortItemListCalc.LastList.Count; i++)
            {
                DataKind kind = GetDataKindIndexLeq(_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind, _SortItemListCalc.LastList[i].Octave);
                ListViewItem itm = listViewCalc.Items.Add(StringAdapterDataKind.DataKindToListStr(kind, _SortItemListCalc.LastList[i].Octave, StoreMeasurementMode.Leq));
                itm.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.LastList[i].Value));
                itm.Tag = _SortItemListCalc.LastList[i].Octave;
            }

            // Start and end times include seconds only when the data uses the 10 ms cycle.
            bool includeSecond = _AS60Project[this.GraphIndex].Data.InformationData.IsLp10msCycle();
            ListViewItem item = listViewCalc.Items.Add("");
            item.Tag = DataAdditionKind.NoData;
            item = listViewCalc.Items.Add(Properties.Resources.GraphOwner_CalcStartDate);
            item.SubItems.Add(StringAdapter.DateToString(_AnalysisiStatisticsData.SelectStartDate));
            item.Tag = DataAdditionKind.NoData;
            item = listViewCalc.Items.Add(Properties.Resources.GraphOwner_CalcStartTime);
            item.SubItems.Add(StringAdapter.LongTimeToString2(_AnalysisiStatisticsData.SelectStartDate, includeSecond));
            item.Tag = DataAdditionKind.NoData;
            item = listViewCalc.Items.Add(Properties.Resources.GraphOwner_CalcEndDate);
            item.SubItems.Add(StringAdapter.DateToString(_AnalysisiStatisticsData.SelectEndDate));
            item.Tag = DataAdditionKind.NoData;
            item = listViewCalc.Items.Add(Properties.Resources.GraphOwner_CalcEndTime);
            item.SubItems.Add(StringAdapter.LongTimeToString2(_AnalysisiStatisticsData.SelectEndDate, includeSecond));
            item.Tag = DataAdditionKind.NoData;

            item = listViewCalc.Items.Add(Properties.Resources.GraphOwner_Invalid);
            string str = Properties.Resources.GraphOwner_OFF;
            // Each flag row shows ON when the matching flag of the first statistics entry is set,
            // otherwise OFF.
            if (_AnalysisiStatisticsData[0].InvalidData)
            {
                str = Properties.Resources.GraphOwner_ON;
            }
            item.SubItems.Add(str);
            item.Tag = DataAdditionKind.NoData;
            item = listViewCalc.Items.Add(Properties.Resources.GraphOwner_CalcOver);
            str = Properties.Resources.GraphOwner_OFF;
            if (_AnalysisiStatisticsData[0].OverCalcData)
            {
                str = Properties.Resources.GraphOwner_ON;
            }
            item.SubItems.Add(str);
            item.Tag = DataAdditionKind.NoData;
            item = listViewCalc.Items.Add(Properties.Resources.GraphOwner_CalcUnder);
            str = Properties.Resources.GraphOwner_OFF;
            if (_AnalysisiStatisticsData[0].UnderCalcData)
            {
                str = Properties.Resources.GraphOwner_ON;
            }
            item.SubItems.Add(str);
            item.Tag = DataAdditionKind.NoData;

            // The saved index counts every row, headers and info rows included, so it points at
            // the same position as long as the row layout is unchanged.
            listViewCalc.Items[_SelectCursorOctaveIndexCalc].Selected = true;
        }

        /// <summary>
        /// In auto mode (YScaleMode 0), the left axis comes from GraphScale's dB auto limits of the
        /// project's min and max data. Otherwise the user's lower and upper limits are used as
        /// given.
        /// </summary>
        private void SetOctaveGraphScale(Steema.TeeChart.TChart chart, YScaleItem item)
        {
            if ((int)item.YScaleMode == 0)  // auto
            {
                chart.Chart.Axes.Left.Minimum = GraphScale.DBAutoScaleMin(_AS60Project[_GraphIndex].Data.MinData);
                chart.Chart.Axes.Left.Maximum = GraphScale.DBAutoScaleMax(_AS60Project[_GraphIndex].Data.MaxData);
            }
            else
            {
                chart.Chart.Axes.Left.Minimum = (double)item.YScaleLower;
                chart.Chart.Axes.Left.Maximum = (double)item.YScaleUpper;
            }
        }

        #endregion

        #region €–ÚŽí•Êæ“¾ˆ—

        /// <summary>
        /// Main uses the attribute frequency and time, and Sub uses the sub pair. Other bands use
        /// the Band pair on NX42RT, NX62RT and SXA1RT, the attribute pair on NA28, and NoData on
        /// any other machine.
        /// </summary>
        private DataKind GetDataKindIndexLp(DataAdditionKind kind)
        {
            switch (kind)
            {
                case DataAdditionKind.Main:
                    return Common.GetDataKindIndex(this._AS60Project[_GraphIndex].Data.InformationData.AttributeFreq, this._AS60Project[_GraphIndex].Data.InformationData.AttributeTime);
                case DataAdditionKind.Sub:
                    return Common.GetDataKindIndex(this._AS60Project[_GraphIndex].Data.InformationData.Sub_Frequency, this._AS60Project[_GraphIndex].Data.InformationData.Sub_Time);
                default:
                    if (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NX42RT || this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NX62RT)
                        return Common.GetDataKindIndex(this._AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, this._AS60Project[_GraphIndex].Data.InformationData.Band_Time);
                    if (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                        return Common.GetDataKindIndex(this._AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, this._AS60Project[_GraphIndex].Data.InformationData.Band_Time);
                    else if (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NA28)
                        return Common.GetDataKindIndex(this._AS60Project[_GraphIndex].Data.InformationData.AttributeFreq, this._AS60Project[_GraphIndex].Data.InformationData.AttributeTime);
                    break;
            }
            return DataKind.NoData;
        }

        /// <summary>
        /// Same machine rule as the default branch of the band-aware overload. It also passes the
        /// machine name and display kind so the result depends on the calculation kind.
        /// </summary>
        private DataKind GetDataKindIndexLeq(DataDisplayKind dataDisplayKind)
        {
            if (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NX42RT || this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NX62RT)
                return Common.GetDataKindIndex(this._AS60Project[_GraphIndex].Data.InformationData.MachineName, this._AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, this._AS60Project[_GraphIndex].Data.InformationData.Band_Time, dataDisplayKind);
            if (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                return Common.GetDataKindIndex(this._AS60Project[_GraphIndex].Data.InformationData.MachineName, this._AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, this._AS60Project[_GraphIndex].Data.InformationData.Band_Time, dataDisplayKind);
            if (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NA28)
                return Common.GetDataKindIndex(this._AS60Project[_GraphIndex].Data.InformationData.MachineName, this._AS60Project[_GraphIndex].Data.InformationData.AttributeFreq, this._AS60Project[_GraphIndex].Data.InformationData.AttributeTime, dataDisplayKind);
            return DataKind.NoData;
        }

        /// <summary>
        /// This overload is the one called throughout this file. Main and Sub always use their own
        /// frequency and time pair, while every other band follows the machine rule, falling back
        /// to NoData.
        /// </summary>
        private DataKind GetDataKindIndexLeq(DataDisplayKind dataDisplayKind, DataAdditionKind kind)
        {
            switch (kind)
            {
                case DataAdditionKind.Main:
                    return Common.GetDataKindIndex(this._AS60Project[_GraphIndex].Data.InformationData.MachineName, this._AS60Project[_GraphIndex].Data.InformationData.AttributeFreq, this._AS60Project[_GraphIndex].Data.InformationData.AttributeTime, dataDisplayKind);
                case DataAdditionKind.Sub:
                    return Common.GetDataKindIndex(this._AS60Project[_GraphIndex].Data.InformationData.MachineName, this._AS60Project[_GraphIndex].Data.InformationData.Sub_Frequency, this._AS60Project[_GraphIndex].Data.InformationData.Sub_Time, dataDisplayKind);
                default:
                    if (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NX42RT || this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NX62RT)
                        return Common.GetDataKindIndex(this._AS60Project[_GraphIndex].Data.InformationData.MachineName, this._AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, this._AS60Project[_GraphIndex].Data.InformationData.Band_Time, dataDisplayKind);
                    if (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                        return Common.GetDataKindIndex(this._AS60Project[_GraphIndex].Data.InformationData.MachineName, this._AS60Project[_GraphIndex].Data.InformationData.Band_Frequency, this._AS60Project[_GraphIndex].Data.InformationData.Band_Time, dataDisplayKind);
                    else if (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.NA28)
                        return Common.GetDataKindIndex(this._AS60Project[_GraphIndex].Data.InformationData.MachineName, this._AS60Project[_GraphIndex].Data.InformationData.AttributeFreq, this._AS60Project[_GraphIndex].Data.InformationData.AttributeTime, dataDisplayKind);
                    break;
            }
            return DataKind.NoData;
        }
        #endregion

        #region ƒJ[ƒ\ƒ‹ˆÊ’u•ÏX

        /// <summary>
        /// Maps a cursor move to a band and updates the list selection only when the band changes.
        /// Slots 2, 0 and 4 are fixed to Main, Sub and POA; any other slot is looked up by value in
        /// the 1/1 table for Oct1 and OctB, or the 1/3 table otherwise. If nothing matches, key
        /// stays Main.
        /// </summary>
        private void DoCursorChangeEventHandler(object sender, Steema.TeeChart.Tools.CursorChangeEventArgs e)
        {
            Steema.TeeChart.Tools.CursorTool cursor = (Steema.TeeChart.Tools.CursorTool)tChartCursor.Tools[CursorToolIndex];

            DataAdditionKind key = DataAdditionKind.Main;   // ŠÖŒW‚È‚¢Žüg”
            // Adding 0.5 before truncating rounds a positive x to the nearest slot: XValue 3.6
            // gives (int)4.1, which is 4, so POA is selected.
            int index = (int)(e.XValue + 0.5);

            // _CursorControl is set while this handler runs, so a change raised from inside it
            // returns at once instead of recursing.
            if (_CursorControl)
            {
                return;
            }

            // The first change is ignored apart from starting timerCursor.
            if (_FirstCursor)
            {
                _FirstCursor = false;
                timerCursor.Enabled = true;
                return;
            }
            _CursorControl = true;

            try
            {
                switch (index)
                {
                    case 2:
                        key = DataAdditionKind.Main;
                        break;
                    case 0:
                        key = DataAdditionKind.Sub;
                        break;
                    case 4:
                        key = DataAdditionKind.POA;
                        break;
                    default:
                        Dictionary<DataAdditionKind, int> d1List = null;
                        Dictionary<DataAdditionKind, int> d3List = null;
                        if (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                        {
                            d1List = AnalysisConstRT.Octave1_SXA1ListIndex;
                            d3List = AnalysisConstRT.Octave3_SXA1ListIndex;
                        }
                        else
                        {
                            switch (this._AS60Project[_GraphIndex].Analysis.OctaveRange)
                            {
                                case DisplayOctaveRange.Low:
                                    d1List = AnalysisConstRT.Octave1_LowListIndex;
                                    d3List = AnalysisConstRT.Octave3_LowListIndex;
                                    break;
                                case DisplayOctaveRange.Mid:
                                    d1List = AnalysisConstRT.Octave1_MidListIndex;
                                    d3List = AnalysisConstRT.Octave3_MidListIndex;
                                    break;
                                case DisplayOctaveRange.All:
                                    d1List = AnalysisConstRT.Octave1_AllListIndex;
                                    d3List = AnalysisConstRT.Octave3_AllListIndex;
                                    break;
                            }
                        }

                        if (this._AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct1 || this._AS60Project[_GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.OctB)
                        {
                            foreach (KeyValuePair<DataAdditionKind, int> entry in d1List)
                            {
                                if (index == entry.Value)
                                {
                                    key = entry.Key;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            foreach (KeyValuePair<DataAdditionKind, int> entry in d3List)
                            {
                                if (index == entry.Value)
                                {
                                    key = entry.Key;
                                    break;
                                }
                            }
                        }
                        break;
                }

                // Returning here still runs the finally block, so _CursorControl is always
                // cleared.
                if (_SelectCursorOctave == key)
                {
                    return;
                }
                _SelectCursorOctave = key;

                SelectCursorList();
            }
            finally
            {
                _CursorControl = false;
            }
        }

        /// <summary>
        /// Scans listViewCursor for the first row whose Tag equals _SelectCursorOctave, then
        /// records its index, selects it and scrolls it into view. If no row matches, the selection
        /// and index stay unchanged, and the cast requires every row's Tag to be a
        /// DataAdditionKind.
        /// </summary>
        private void SelectCursorList()
        {
            for (int i = 0; i < listViewCursor.Items.Count; i++)
            {
                if ((DataAdditionKind)listViewCursor.Items[i].Tag == _SelectCursorOctave)
                {
                    _SelectCursorOctaveIndex = i;
                    listViewCursor.Items[i].Selected = true;
                    listViewCursor.EnsureVisible(i);
                    return;
                }
            }
        }
        #endregion

        /// <summary>
        /// Moves the cursor to the slot of _SelectCursorOctave, the reverse of
        /// DoCursorChangeEventHandler. The handler is detached first so setting XValue cannot feed
        /// back into a selection change, and the finally block reattaches it even on an exception.
        /// </summary>
        private void SetGraphCursor()
        {
            Steema.TeeChart.Tools.CursorTool cursor = (Steema.TeeChart.Tools.CursorTool)tChartCursor.Tools[CursorToolIndex];
            cursor.Change -= DoCursorChangeEventHandler;

            try
            {
                switch (_SelectCursorOctave)
                {
                    // NoData has no slot, so the cursor stays where it is.
                    case DataAdditionKind.NoData:
                        break;
                    case DataAdditionKind.Main:
                        cursor.XValue = 2;
                        break;
                    case DataAdditionKind.Sub:
                        cursor.XValue = 0;
                        break;
                    case DataAdditionKind.POA:
                        cursor.XValue = 4;
                        break;
                    default:
                        Dictionary<DataAdditionKind, int> d1List = null;
                        Dictionary<DataAdditionKind, int> d3List = null;
                        if (this._AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                        {
                            d1List = AnalysisConstRT.Octave1_SXA1ListIndex;
                            d3List = AnalysisConstRT.Octave3_SXA1ListIndex;
                        }
                        else
                        {
                            switch (this._AS60Project[_GraphIndex].Analysis.OctaveRange)
                            {
                                case DisplayOctaveRange.Low:
                                    d1List = AnalysisConstRT.Octave1_LowListIndex;
                                    d3List = AnalysisConstRT.Octave3_LowListIndex;
                                    break;
                                case DisplayOctaveRange.Mid:
                                    d1List = AnalysisConstRT.Octave1_MidListIndex;
                                    d3List = AnalysisConstRT.Octave3_MidListIndex;
                                    break;
                                case DisplayOctaveRange.All:
                                    d1List = AnalysisConstRT.Octave1_AllListIndex;
                                    d3List = AnalysisConstRT.Octave3_AllListIndex;
                                    break;
                            }
                        }
                        // Unlike the change handler, both tables are checked here, 1/1 first. A
                        // band found in neither leaves the cursor unmoved.
                        if (d1List.ContainsKey(_SelectCursorOctave))
                        {
                            cursor.XValue = d1List[_SelectCursorOctave];
                        }
                        else if (d3List.ContainsKey(_SelectCursorOctave))
                        {
                            cursor.XValue = d3List[_SelectCursorOctave];
                        }
                        break;
                }
            }
            finally
            {
                cursor.Change += DoCursorChangeEventHandler;
            }
        }
    }
}
