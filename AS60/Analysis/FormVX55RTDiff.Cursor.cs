/*
 * Draws the per-band difference data of a VX-55RT analysis as X/Y/Z lines and keeps one selected
 * data kind, _SelectCursorOctave, in step across two chart cursors and the listViewDiff list. The
 * cursor handlers turn a cursor position into a DataAdditionKind, store it, and then call
 * SelectCursorList and SetGraphCursor. While the code moves a cursor itself, _CursorControl makes
 * any re-entry return at once. Values come from _OctaveDataDelta.Items, where float.MinValue marks
 * a missing value, and the project entry is picked by _CursorPointInfo[0].GraphIndex. _DispChDiff
 * masks which channels are drawn, hit-tested and copied. DiffAutoScaleCheck fills
 * _AutoYMin/_AutoYMax for auto Y scaling, and DiffCopy puts tab-separated rows on the clipboard.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;
using System.Collections.Generic;
using System.Text;
using Drameza.ELVERIX.AS60.Analysis;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// VX-55RT用Diff分析画面
    /// </summary>
    public partial class FormVX55RTDiff : System.Windows.Forms.Form
    {
        #region DiffGraphエリア
        /// <summary>
        /// Diffグラフの再表示
        /// </summary>
        public void DrawDiffBandGraph()
        {
            // Every redraw starts from an empty chart, so series are appended in a known order:
            // the invisible placeholder first, then one line per shown channel.
            tChartDiffBand.Chart.Series.Clear();
            // Automatic scaling is switched off on all four axes so the fixed ranges set next stay
            // in place when series are added.
            tChartDiffBand.Chart.Axes.Left.Automatic = false;
            tChartDiffBand.Chart.Axes.Bottom.Automatic = false;
            tChartDiffBand.Chart.Axes.Right.Automatic = false;
            tChartDiffBand.Chart.Axes.Top.Automatic = false;
            // The Y range comes either from the user scale in _DiffScale or, in auto mode, from
            // _AutoYMin/_AutoYMax as last computed by DiffAutoScaleCheck.
            SetOctaveGraphScaleDiff(tChartDiffBand, _DiffScale, _CursorPointInfo[0].GraphIndex);
            tChartDiffBand.Chart.Axes.Bottom.Minimum = 0;
            // The X axis spans band positions 0 to lastIndex-1, where lastIndex is the length of
            // the X-channel band list for the active range; e.g. a list of 10 entries gives an
            // axis from 0 to 9.
            int lastIndex = CommonConst.Oct3_VX55RTList80Hz_X.Length;
            // Only the 160 Hz range switches to the full band list; any other range setting keeps
            // the 80 Hz list length.
            if(AS60Config.Instance().AnalysisConfig.VX55RTBandRange == VX55RTBandRange.Range160Hz)
            {
                lastIndex = CommonConst.Oct3_VX55RTList_X.Length;
            }
            tChartDiffBand.Chart.Axes.Bottom.Maximum = lastIndex - 1;
            int index = _CursorPointInfo[0].GraphIndex;
            // Custom labels replace the automatic numbering of the bottom axis; each key is an
            // axis position and each value is the text drawn there.
            tChartDiffBand.Axes.Bottom.Labels.Items.Clear();
            foreach (KeyValuePair<int, string> it in AnalysisConstVX55RT.GetOctaveLabel())
            {
                // Each label gets its own fixed-width 8 pt font.
                Steema.TeeChart.AxisLabelItem labelItem = tChartDiffBand.Axes.Bottom.Labels.Items.Add(it.Key, it.Value);
                labelItem.Font.Name = "Courier New";
                labelItem.Font.Size = 8;
                labelItem.Font.SizeFloat = 8;
            }

            //1/3オクターブのデータがなくても固定でグラフ表示する
            FastLine placeholderLine = new FastLine(tChartDiffBand.Chart);
            // Alpha 0 makes this line invisible; it only keeps the chart and its axes drawn when
            // no channel line is added.
            placeholderLine.Color = Color.FromArgb(0, Color.Red);
            // float.MinValue is the missing-value sentinel used throughout this file, so it is set
            // as the series' null value.
            placeholderLine.DefaultNullValue = float.MinValue;
            placeholderLine.Active = true;
            placeholderLine.Title = "";

            //日（等価平均） Lp/Leqの場合、「Lp」、「Leq」
            DataKind dk = DataKind.Lv;
            // Lv is the default kind; Leq measurements and cursor points with an end date (an
            // interval) use the kind selected in comboBoxTLCalc instead.
            if (_AS60Project[index].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq || _CursorPointInfo[0].EndDate != DateTime.MinValue )
            {
                dk = CommonConst.dictDataDispKind[CommonConst.VX55RTCmbIdx2DispKind(comboBoxTLCalc.SelectedIndex)];
            }

            // Repainting is suspended while series are built and re-sorted, and resumed at the end
            // of the method.
            tChartDiffBand.Chart.AutoRepaint = false;
            // Passes k = 0, 1, 2 handle X, Y and Z. Each pass picks a colour, title, channel flag
            // and band list, then adds a line only if IsValidCh accepts the channel for this
            // project and _DispChDiff.
            for (int k = 0; k < 3; k++)
            {
                Color lineColorAcceleration;
                string title;
                VibrationChannel vch = VibrationChannel.Non;
                DataAdditionKind[] dak;
                switch (k)
                {
                    case 0:
                        // The colour set depends on whether the project's Band_Frequency is
                        // exactly "Lva"; any other value uses the Lv colours.
                        if ( _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency == "Lva")
                        {
                            lineColorAcceleration = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaX;
                        }
                        else
                        {
                            lineColorAcceleration = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
                        }
                        title = "X";
                        vch = VibrationChannel.X;
                        dak = CommonConst.Oct3_VX55RTList_X;
                        break;
                    case 1:
                        if  (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency == "Lva")
                        {
                            lineColorAcceleration = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaY;
                        }
                        else
                        {
                            lineColorAcceleration = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvY;
                        }
                        title = "Y";
                        vch = VibrationChannel.Y;
                        dak = CommonConst.Oct3_VX55RTList_Y;
                        break;
                    case 2:
                    default:
                        if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency == "Lva")
                        {
                            lineColorAcceleration = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaZ;
                        }
                        else
                        {
                            lineColorAcceleration = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvZ;
                        }
                        title = "Z";
                        vch = VibrationChannel.Z;
                        dak = CommonConst.Oct3_VX55RTList_Z;
                        break;
                }
                // An error while building one channel's line is swallowed, so the remaining
                // channels are still drawn.
                try
                {
                    if (IsValidCh(index, vch, _DispChDiff))
                    {
                        // The new Line is attached to the chart by its constructor and becomes the
                        // last series.
                        Line channelLine = new Line(tChartDiffBand.Chart);
                        channelLine.DefaultNullValue = float.MinValue;
                        channelLine.LinePen.Width = 1;
                        channelLine.Color = lineColorAcceleration;
                        channelLine.Title = title;

                        // The line just constructed is the last series, so it is fetched back by
                        // Count - 1.
                        int cIndex = tChartDiffBand.Series.Count - 1;

                        Line li = (Line)tChartDiffBand.Series[cIndex];
                        li.Clear();
                        // Order None keeps points in insertion order while AddLineSeries fills
                        // them; sorting is done once all channels are built.
                        li.XValues.Order = ValueListOrder.None;

                        li.Pointer.Visible = true;
                        // The channel's index selects its pointer style, so the X, Y and Z lines
                        // differ by marker as well as colour.
                        int vindex = AS60ConversionInformation.VibrationChannelToIndex(vch);
                        li.Pointer.Style = CommonConst.octGraphStypes[vindex];
                        // AddLineSeries fills the line from the diff items for this channel's band
                        // list, using kind dk and lastIndex as the band count.
                        AddLineSeries(tChartDiffBand, vch, _DispChDiff, dak, li, dk, index, _OctaveDataDelta.Items, lastIndex);
                    }
                }
                catch
                {
                }
            }
            // Every series, the placeholder included, is switched to ascending X order and sorted,
            // so each line connects bands from left to right.
            for (int i = 0; i < tChartDiffBand.Series.Count; i++)
            {
                Series ser = tChartDiffBand.Series[i];
                ser.XValues.Order = ValueListOrder.Ascending;
                ser.XValues.Sort();
            }
            tChartDiffBand.Chart.AutoRepaint = true;
        }
        /// <summary>
        /// オクターブグラフのスケール設定
        /// </summary>
        /// <param name="chart">設定するグラフのチャート</param>
        /// <param name="item">設定するグラフのScale情報</param>
        /// <param name="graphIndex">設定するグラフのIndex</param>
        private void SetOctaveGraphScale(Steema.TeeChart.TChart chart, YScaleItem item, int graphIndex)
        {
            // Auto mode derives the range from the project's own MinData/MaxData through
            // GraphScale; manual mode uses the stored lower and upper limits unchanged.
            if (item.YScaleMode == YScaleModeCode.Auto)
            {
                chart.Chart.Axes.Left.Minimum = GraphScale.DBAutoScaleMin(_AS60Project[graphIndex].Data.MinData);
                chart.Chart.Axes.Left.Maximum = GraphScale.DBAutoScaleMax(_AS60Project[graphIndex].Data.MaxData);
            }
            else
            {
                chart.Chart.Axes.Left.Minimum = item.YScaleLower;
                chart.Chart.Axes.Left.Maximum = item.YScaleUpper;
            }
        }
        /// <summary>
        /// Works like SetOctaveGraphScale, except that auto mode uses the diff extremes
        /// _AutoYMin/_AutoYMax. If DiffAutoScaleCheck found no values, _AutoYMin holds
        /// float.MaxValue and _AutoYMax holds float.MinValue.
        /// </summary>
        private void SetOctaveGraphScaleDiff(Steema.TeeChart.TChart chart, YScaleItem item, int graphIndex)
        {
            if (item.YScaleMode == YScaleModeCode.Auto)
            {
                chart.Chart.Axes.Left.Minimum = GraphScale.DBAutoScaleMin(_AutoYMin);
                chart.Chart.Axes.Left.Maximum = GraphScale.DBAutoScaleMax(_AutoYMax);
            }
            else
            {
                chart.Chart.Axes.Left.Minimum = item.YScaleLower;
                chart.Chart.Axes.Left.Maximum = item.YScaleUpper;
            }
        }
        #endregion

        #region カーソルエリア

        /// <summary>
        /// Maps a cursor move on the Lv/Lva chart to a data kind. Positions 0-2 are Lvax/Lvay/Lvaz
        /// and 4-6 are Lvx/Lvy/Lvz, the same positions SetGraphCursor writes back.
        /// </summary>
        private void DoLvLvaCursorChangeEventHandler(object sender, CursorChangeEventArgs e)
        {

            CursorTool tool = (CursorTool)tChartDiffLvLva.Tools[0];
            DataAdditionKind dak = DataAdditionKind.Lvx;

            // Adding 0.5 and truncating rounds a non-negative X to the nearest position; e.g. 4.6
            // becomes 5 and selects Lvy, while 4.4 becomes 4 and selects Lvx.
            int index = (int)(e.XValue + 0.5);

            // This flag is set while the form moves a cursor itself, so a change event raised
            // during that work returns here without re-selecting.
            if (_CursorControl)
            {
                return;
            }
            _CursorControl = true;
            try
            {
                // A position with no case, such as 3, leaves dak at its initial Lvx.
                switch (index)
                {
                    //指定帯域x末尾の標記に変更
                    case (4):
                        {
                            dak = DataAdditionKind.Lvx;
                            break;
                        }
                    case (5):
                        {
                            dak = DataAdditionKind.Lvy;
                            break;
                        }
                    case (6):
                        {
                            dak = DataAdditionKind.Lvz;
                            break;
                        }
                    case (0):
                        {
                            dak = DataAdditionKind.Lvax;
                            break;
                        }
                    case (1):
                        {
                            dak = DataAdditionKind.Lvay;
                            break;
                        }
                    case (2):
                        {
                            dak = DataAdditionKind.Lvaz;
                            break;
                        }
                }
                // An unchanged selection returns early; the finally block still clears the guard.
                if (_SelectCursorOctave == dak)
                {
                    return;
                }
                _SelectCursorOctave = dak;
                // The list selection and the cursor position are both driven from
                // _SelectCursorOctave, so it is stored before either is updated.
                SelectCursorList();
                SetGraphCursor();

            }
            finally
            {
                _CursorControl = false;
            }
        }

        /// <summary>
        /// Maps a band-chart cursor move to one band kind. X, Y and Z can share a band position, so
        /// the cursor's Y value decides which channel's point was meant.
        /// </summary>
        private void DoBandCursorChangeEventHandler(object sender, CursorChangeEventArgs e)
        {

            CursorTool tool = (CursorTool)tChartDiffBand.Tools[0];
            DataAdditionKind dak = DataAdditionKind.OctThird_1_X;
            //カーソルの変化位置がDBかオクターブパラかを判断する
            int index = (int)(e.XValue + 0.5);

            //DB補正
            int yvalue = (int)(Math.Round(e.YValue, MidpointRounding.AwayFromZero) );

            int GraphIndex = _CursorPointInfo[0].GraphIndex;

            // A move made by the form itself is ignored here.
            if (_CursorControl)
            {
                return;
            }
            //初回のカーソル操作を破棄する
            if (_FirstCursorOct == true)
            {
                // The first band-cursor event while _FirstCursorOct is set is dropped. The flag is
                // cleared and timerCursor is started; SetGraphCursor handles the same flag when it
                // first places the band cursor.
                _FirstCursorOct = false;
                timerCursor.Enabled = true;
                return;
            }

            _CursorControl = true;
            try
            {
                List<DataAdditionKind> hitdak = new List<DataAdditionKind>();
                //X,Y.Z　共有バンド幅表示対応

                Dictionary<DataAdditionKind, int> oct3Index = AnalysisConstVX55RT.Octave3_AllListIndex;
                // In the 80 Hz range, the band-to-position table for that range is used for
                // hit-testing; otherwise the table covering all bands is used.
                if (AS60Config.Instance().AnalysisConfig.VX55RTBandRange == VX55RTBandRange.Range80Hz)
                {
                    oct3Index = AnalysisConstVX55RT.Octave3_80HzListIndex;
                }

                // Collects every band kind whose position equals the cursor position and whose
                // channel is shown in _DispChDiff, so one position can give several hits when
                // channels share it.
                foreach (KeyValuePair<DataAdditionKind, int> it in oct3Index)
                {
                    VibrationChannel it2 = Common.dak2VCh(it.Key);
                    if (index == it.Value && ((_DispChDiff & it2) == it2))
                    {
                        hitdak.Add(it.Key);
                    }
                }
                Dictionary<DataAdditionKind, VibrationChannel> sweepCh = AnalysisConstVX55RT.GetBandCh();

                //バンド幅表示を優先する
                float dbmin = float.MaxValue;
                // Chooses the hit whose diff value is closest to the rounded cursor Y; hits with
                // no value (float.MinValue) are skipped.
                for(int i = 0;i < hitdak.Count; ++ i)
                {
                    float value = GetDakCursorValue(sweepCh[hitdak[i]], _AS60Project[GraphIndex].Analysis.OctaveCursorCh, DataKind.Lv, hitdak[i] );
                    if(value != float.MinValue)
                    {
                        // yvalue is e.YValue rounded half away from zero, e.g. 12.5 gives 13. With
                        // hits valued 10 and 14 the distances are 3 and 1, so the second hit wins;
                        // on equal distances the earlier hit stays because the test is strict.
                        float h1 = Math.Abs( yvalue - value);
                        if(h1 < dbmin)
                        {
                            dak = hitdak[i];
                            dbmin = h1;
                        }
                    }
                }
                // dak starts as OctThird_1_X and changes only to a hit that has a value. A
                // non-zero dak becomes the selection unless it already is; a zero dak falls back
                // to the last collected hit.
                if(dak != 0)
                {
                    if (_SelectCursorOctave == dak)
                    {
                        return;
                    }
                    _SelectCursorOctave = dak;
                }
                else
                {
                    _SelectCursorOctave = hitdak[hitdak.Count - 1];
                }
                SelectCursorList();
                SetGraphCursor();
            }
            finally
            {
                _CursorControl = false;
            }

        }

        /// <summary>
        /// オクターブのチャネルごとのDBデータ取得
        /// </summary>
        protected float GetDakCursorValue(VibrationChannel ch, VibrationChannel dispCh, DataKind dk, DataAdditionKind dak)
        {
            // Returns the value of the first item of kind dak in _OctaveDataDelta.Items. It
            // returns float.MinValue when IsValidCh rejects the channel or no item has that kind.
            int GraphIndex = _CursorPointInfo[0].GraphIndex;
            float returnResult = float.MinValue;
            
            //表示、非表示チャネル対応
            if (IsValidCh(GraphIndex, ch, dispCh))
            {
                AS60ConversionItem convitem = null;
                convitem = _OctaveDataDelta.Items;
                
                foreach (AS60ConversionItems it in convitem.CalcItems)
                {
                    if (it.Addition == dak)
                    {
                        returnResult = it.Value;
                        break;
                    }
                }
            }
            return returnResult;
        }

        /// <summary>
        /// Selects the first list row whose Tag equals _SelectCursorOctave, records its position in
        /// _SelectCursorOctaveIndex and scrolls it into view. When no row matches, the earlier
        /// selection and index are left as they were.
        /// </summary>
        private void SelectCursorList()
        {

            for (int idx = 0; idx < listViewDiff.Items.Count; idx++)
            {
                if ((DataAdditionKind)listViewDiff.Items[idx].Tag == _SelectCursorOctave)
                {
                    this._SelectCursorOctaveIndex = idx;
                    listViewDiff.Items[idx].Selected = true;
                    listViewDiff.EnsureVisible(idx);
                    break;
                }
            }

        }

        /// <summary>
        /// Moves a cursor to _SelectCursorOctave. Lv/Lva kinds move the Lv/Lva chart cursor, and
        /// every other kind except NoData moves the band chart cursor. Only the chart holding the
        /// selection keeps an active cursor.
        /// </summary>
        private void SetGraphCursor()
        {
            // Both charts need a cursor tool at index 0; if either is missing, nothing is moved.
            if ((tChartDiffLvLva.Tools.Count <= 0) || (tChartDiffBand.Tools.Count <= 0))
            {
                return;
            }
            CursorTool tool = (CursorTool)tChartDiffLvLva.Tools[0];
            CursorTool tool2 = (CursorTool)tChartDiffBand.Tools[0];
            if (tChartDiffLvLva.Series.Count > 0)
            {
                tool.Series = tChartDiffLvLva.Series[0];
            }
            // Series 0 of the band chart is the invisible placeholder from DrawDiffBandGraph, so
            // the cursor follows series 1, the first channel line, when there is one.
            if (tChartDiffBand.Series.Count > 1)
            {
                tool2.Series = tChartDiffBand.Series[1];

            }
            try
            {

                DataAdditionKind dak = _SelectCursorOctave;
                switch (dak)
                {
                    // NoData leaves both cursors as they are.
                    case DataAdditionKind.NoData:
                        {
                            return;
                        }
                    //指定帯域　x末尾の標記に変更
                    case DataAdditionKind.Lvx:
                        {
                            // These positions mirror DoLvLvaCursorChangeEventHandler: 4, 5, 6 for
                            // Lvx, Lvy, Lvz and 0, 1, 2 for Lvax, Lvay, Lvaz. In each case the
                            // band cursor is switched off.
                            tool.XValue = 4;
                            tool.Active = true;
                            tool2.Active = false;
                            break;
                        }
                    case DataAdditionKind.Lvy:
                        {
                            tool.XValue = 5;
                            tool.Active = true;
                            tool2.Active = false;
                            break;
                        }
                    case DataAdditionKind.Lvz:
                        {
                            tool.XValue = 6;
                            tool.Active = true;
                            tool2.Active = false;
                            break;
                        }
                    case DataAdditionKind.Lvax:
                        {
                            tool.XValue = 0;
                            tool.Active = true;
                            tool2.Active = false;
                            break;
                        }
                    case DataAdditionKind.Lvay:
                        {
                            tool.XValue = 1;
                            tool.Active = true;
                            tool2.Active = false;
                            break;
                        }
                    case DataAdditionKind.Lvaz:
                        {
                            tool.XValue = 2;
                            tool.Active = true;
                            tool2.Active = false;
                            break;
                        }
                    default:
                        {
                            // The band position is looked up in the all-bands table; if the kind
                            // is not in it, tool2 keeps its previous X.
                            foreach (KeyValuePair<DataAdditionKind, int> it in AnalysisConstVX55RT.Octave3_AllListIndex)
                            {
                                if (_SelectCursorOctave == it.Key)
                                {
                                    tool2.XValue = it.Value;
                                    break;
                                }
                            }
                            tool.Active = false;
                            tool2.Active = true;
                            // When the band cursor is placed for the first time, the one-shot flag
                            // is cleared and timerCursor starts, as in
                            // DoBandCursorChangeEventHandler.
                            if (_FirstCursorOct == true)
                            {
                                _FirstCursorOct = false;
                                timerCursor.Enabled = true;
                            }
                            break;

                        }
                }

            }

            catch
            {
                // Any exception while positioning ends the method, leaving the cursors as far as
                // they got.
                return;
            }
        }


        /// <summary>
        /// カーソル情報の表示
        /// </summary>
        /// <param name="label">表示先ラベル</param>
        /// <param name="pointIndex">カーソルインデックス</param>
        private void SetCursorPointAttribute(Label label, int pointIndex)
        {
            string strView;
            // For non-Lp data or an interval cursor, the label is built from the selected display
            // kind with Lvx or Lvax. For an Lp point cursor, the stored Band_Frequency is shown as
            // is.
            int index = _CursorPointInfo[pointIndex].GraphIndex;


            if (_AS60Project[index].Data.InformationData.MeasurementMode != StoreMeasurementMode.Lp || _CursorPointInfo[pointIndex].EndDate != DateTime.MinValue)
            {
                //正時間と逆時間以外ならばバンド幅のみ表示

                DataAdditionKind daks = DataAdditionKind.Lvx;
                // A Band_Frequency of exactly "Lva" selects Lvax; any other value keeps Lvx.
                if (_AS60Project[index].Data.InformationData.Band_Frequency == "Lva")
                {
                    daks = DataAdditionKind.Lvax;
                }
                DataKind dkind = CommonConst.dictDataDispKind[_SelectKind];
                strView = "  Band:" + StringAdapter.VibrationToStr2(dkind, daks);
            }
            else
            {
                strView = "  Band:" + _AS60Project[index].Data.InformationData.Band_Frequency;

            }
            label.Text = strView;

        }
        #endregion
        /// <summary>
        /// Diffの最大値最小値検査
        /// </summary>
        private void DiffAutoScaleCheck()
        {
            // Scans all diff items for their extremes and ignores float.MinValue entries; e.g.
            // values -3, missing and 5 give min -3 and max 5. With no real values, max stays
            // float.MinValue and min stays float.MaxValue.
            float max = float.MinValue;
            float min = float.MaxValue;
            foreach (AS60ConversionItems it in _OctaveDataDelta.Items.CalcItems)
            {
                if( it.Value != float.MinValue )
                {
                    if( max < it.Value)
                    {
                        max = it.Value;
                    }
                    if(min > it.Value)
                    {
                        min = it.Value;
                    }
                }
            }
            // SetOctaveGraphScaleDiff reads these in auto Y-scale mode, so they must be refreshed
            // before the diff chart is redrawn.
            this._AutoYMax = max;
            this._AutoYMin = min;

        }

        #region グラフコピーエリア

        private void DiffCopy()
        {

            // Rows of "label<TAB>value" are collected here; an empty string from a helper means a
            // hidden channel or a missing kind, so that row is skipped.
            List<string> datalist = new List<string>();
            int GraphIndex = _CursorPointInfo[0].GraphIndex;
            try
            {
                {
                    // An interval cursor (EndDate set) reads the display-kind data through
                    // GetCalcListStr, while a point cursor branches on the measurement mode.
                    if (_CursorPointInfo[0].EndDate != DateTime.MinValue)
                    {
                        //通常時（正or逆）は「オクターブ帯域」「Lva,Lv」全表示用
                        string strx = GetCalcListStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvx, _DispChDiff);
                        if (strx != string.Empty)
                        {
                            datalist.Add(strx);
                        }

                        string stry = GetCalcListStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvy, _DispChDiff);
                        if (stry != string.Empty)
                        {
                            datalist.Add(stry);
                        }

                        string strz = GetCalcListStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvz, _DispChDiff);
                        if (strz != string.Empty)
                        {
                            datalist.Add(strz);
                        }
                        string strax = GetCalcListStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvax, _DispChDiff);
                        if (strax != string.Empty)
                        {
                            datalist.Add(strax);
                        }

                        string stray = GetCalcListStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvay, _DispChDiff);
                        if (stray != string.Empty)
                        {
                            datalist.Add(stray);
                        }

                        string straz = GetCalcListStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz, _DispChDiff);
                        if (straz != string.Empty)
                        {
                            datalist.Add(straz);
                        }
                        // The header row holds the octave mode ("1/3 oct." for Oct3, otherwise
                        // "oct.") and the display kind name, and the frequency-band row follows
                        // it.
                        string freq = "oct.";
                        if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct3)
                        {
                            freq = "1/3 oct.";
                        }

                        freq = freq + '\t';
                        freq = freq + StringAdapter.DataDisplayKindString(_SelectKind);

                        //名前
                        datalist.Add(freq);

                        datalist.Add(Properties.Resources.FreqBandTitle + '\t' + _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency);

                        // Next comes one row per band kind from GetBandCh, each checked against
                        // the channel mapped to that kind.
                        Dictionary<DataAdditionKind, VibrationChannel> sweepCh = AnalysisConstVX55RT.GetBandCh();

                        foreach (KeyValuePair<DataAdditionKind, VibrationChannel> it in sweepCh)
                        {
                            string bandstr = GetCalcListStr(_OctaveDataDelta.Items, GraphIndex, it.Value, it.Key, _DispChDiff);
                            if (bandstr != string.Empty)
                            {
                                datalist.Add(bandstr);
                            }
                        }
                    }
                    else
                    {
                        //日（等価平均） Lp/Leqの場合、「Lp」、「Leq」
                        DataKind dk = CommonConst.dictDataDispKind[CommonConst.VX55RTCmbIdx2DispKind(comboBoxTLCalc.SelectedIndex)];
                        // Modes other than Lp and Leq add no rows.
                        switch (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode)
                        {
                            case StoreMeasurementMode.Lp:
                                {
                                    // Lp rows come from GetCursorListStr, which reads only Lv-kind
                                    // items straight from CalcItems.
                                    string strx = GetCursorListStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvx, _DispChDiff);
                                    if (strx != string.Empty)
                                    {
                                        datalist.Add(strx);
                                    }

                                    string stry = GetCursorListStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvy, _DispChDiff);
                                    if (stry != string.Empty)
                                    {
                                        datalist.Add(stry);
                                    }

                                    string strz = GetCursorListStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvz, _DispChDiff);
                                    if (strz != string.Empty)
                                    {
                                        datalist.Add(strz);
                                    }
                                    string strax = GetCursorListStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvax, _DispChDiff);
                                    if (strax != string.Empty)
                                    {
                                        datalist.Add(strax);
                                    }

                                    string stray = GetCursorListStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvay, _DispChDiff);
                                    if (stray != string.Empty)
                                    {
                                        datalist.Add(stray);
                                    }

                                    string straz = GetCursorListStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz, _DispChDiff);
                                    if (straz != string.Empty)
                                    {
                                        datalist.Add(straz);
                                    }
                                    string freq = "oct.";
                                    if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct3)
                                    {
                                        freq = "1/3 oct.";
                                    }

                                    freq = freq + '\t';
                                    // In Lp mode the header's second column is Band_Frequency
                                    // instead of the display kind name.
                                    freq = freq + _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency;

                                    //名前
                                    datalist.Add(freq);

                                    datalist.Add(Properties.Resources.FreqBandTitle + '\t' + _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency);

                                    Dictionary<DataAdditionKind, VibrationChannel> sweepCh = AnalysisConstVX55RT.GetBandCh();

                                    foreach (KeyValuePair<DataAdditionKind, VibrationChannel> it in sweepCh)
                                    {
                                        string bandstr = GetCursorListStr(_OctaveDataDelta.Items, GraphIndex, it.Value, it.Key, _DispChDiff);
                                        if (bandstr != string.Empty)
                                        {
                                            datalist.Add(bandstr);
                                        }
                                    }
                                    break;
                                }
                            case StoreMeasurementMode.Leq:
                                {
                                    // Leq rows use GetCursorListLeqStr, which reads the
                                    // display-kind data as GetCalcListStr does.
                                    string strx = GetCursorListLeqStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvx, _DispChDiff);
                                    if (strx != string.Empty)
                                    {
                                        datalist.Add(strx);
                                    }
                                    string stry = GetCursorListLeqStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvy, _DispChDiff);
                                    if (stry != string.Empty)
                                    {
                                        datalist.Add(stry);
                                    }

                                    string strz = GetCursorListLeqStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvz, _DispChDiff);
                                    if (strz != string.Empty)
                                    {
                                        datalist.Add(strz);
                                    }
                                    string strax = GetCursorListLeqStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.X, DataAdditionKind.Lvax, _DispChDiff);
                                    if (strax != string.Empty)
                                    {
                                        datalist.Add(strax);
                                    }
                                    string stray = GetCursorListLeqStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.Y, DataAdditionKind.Lvay, _DispChDiff);
                                    if (stray != string.Empty)
                                    {
                                        datalist.Add(stray);
                                    }

                                    string straz = GetCursorListLeqStr(_OctaveDataDelta.Items, GraphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz, _DispChDiff);
                                    if (straz != string.Empty)
                                    {
                                        datalist.Add(straz);
                                    }
                                    string freq = "oct.";
                                    if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct3)
                                    {
                                        freq = "1/3 oct.";
                                    }

                                    freq = freq + '\t';
                                    freq = freq + StringAdapter.DataDisplayKindString(_SelectKind);

                                    //名前
                                    datalist.Add(freq);

                                    datalist.Add(Properties.Resources.FreqBandTitle + '\t' + _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency);

                                    Dictionary<DataAdditionKind, VibrationChannel> sweepCh = AnalysisConstVX55RT.GetBandCh();

                                    foreach (KeyValuePair<DataAdditionKind, VibrationChannel> it in sweepCh)
                                    {
                                        string bandstr = GetCursorListLeqStr(_OctaveDataDelta.Items, GraphIndex, it.Value, it.Key, _DispChDiff);
                                        if (bandstr != string.Empty)
                                        {
                                            datalist.Add(bandstr);
                                        }
                                    }

                                    break;
                                }
                        }
                    }
                }
            }
            catch
            {
            }
            // Exceptions above are swallowed, so the rows gathered before a failure are still
            // copied.
            string strdata = "";
            StringBuilder sb = new StringBuilder();
            // Rows are joined with CRLF and no trailing line break; e.g. rows A and B give A,
            // CRLF, B.
            for (int i = 0; i < datalist.Count; i++)
            {
                if (i != 0)
                {
                    sb.Append("\r\n");
                }
                sb.Append(datalist[i]);
            }
            strdata = sb.ToString();
            // The joined text replaces the current clipboard contents.
            Clipboard.SetText(strdata);
        }
        #endregion

        #region 周波数範囲エリア

        private void comboBoxOctRangeDiff_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the octave range redraws the diff chart.
            DrawDiffGraph();
        }

        /// <summary>
        /// データの表示・非表示ボタンの処理
        /// </summary>
        private void buttonChDisp_Click(object sender, System.EventArgs e)
        {
            // Edits _DispCh, the channel mask of the main graphs, in a modal dialog. Only OK
            // applies the new mask and refreshes the text box and graphs, and the dialog is
            // disposed either way.
            FormDispCh frm = new FormDispCh();
            frm.MeasCh = this._DispCh;
            DialogResult diag = frm.ShowDialog(this);
            if (diag == DialogResult.OK)
            {
                this._DispCh = frm.MeasCh;
                this.textBoxCh.Text = CommonConst.DispChStr(this._DispCh);
                UpdateGraph();
            }
            frm.Dispose();

        }

        /// <summary>
        /// データの表示・非表示ボタンの処理
        /// </summary>
        private void buttonDispChDiff_Click(object sender, System.EventArgs e)
        {
            // Same flow for _DispChDiff. After the update, if the selected kind's channel is no
            // longer valid, the selection moves to the same band on another channel and the list
            // and cursors follow it.
            int index = _CursorPointInfo[0].GraphIndex;
            FormDispCh frm = new FormDispCh();
            frm.MeasCh = this._DispChDiff;
            DialogResult diag = frm.ShowDialog(this);
            if (diag == DialogResult.OK)
            {
                this._DispChDiff = frm.MeasCh;
                this.textBoxChDiff.Text = CommonConst.DispChStr(this._DispChDiff);
                UpdateGraph();
                // dak2VCh gives the channel of the current kind, and dak2band gives its band,
                // which GetValidOctave keeps while it changes channel.
                VibrationChannel ch = Common.dak2VCh(_SelectCursorOctave);
                if(!IsValidCh(index, ch, _DispChDiff ))
                {
                    //Z -> Y -> X
                    this._SelectCursorOctave = GetValidOctave(index, ch, Common.dak2band(_SelectCursorOctave), _DispChDiff);
                    this.SelectCursorList();
                    this.SetGraphCursor();
                }
            }

            frm.Dispose();

        }

        /// <summary>
        /// Steps from the given channel through Z to Y, Y to X and X to Z until IsValidCh accepts
        /// one, then maps that channel and the band back to a data kind. E.g. from Z with only X
        /// shown, Y is rejected and X's kind for that band is returned; any other start value tries
        /// X first.
        /// </summary>
        private DataAdditionKind GetValidOctave(int GraphIndex, VibrationChannel ch, DataAdditionKind band, VibrationChannel dispCh)
        {
            do
            {
                switch (ch)
                {
                    case VibrationChannel.Z: ch = VibrationChannel.Y; break;
                    case VibrationChannel.Y: ch = VibrationChannel.X; break;
                    case VibrationChannel.X: ch = VibrationChannel.Z; break;
                    default: ch = VibrationChannel.X; break;
                }
            } while (!IsValidCh(GraphIndex, ch, dispCh));
            // The band is kept and only the channel changes in the returned kind.
            return CommonConst.VX55RTGetChDataKind(ch, band);
        }

        private string GetCalcListStr(AS60ConversionItem ConvItem, int GraphIndex, VibrationChannel ch, DataAdditionKind dak, VibrationChannel dispCh)
        {

            // Reads the display-kind octave data for the project and returns the first item of
            // kind dak as "label<TAB>value". It returns an empty string when IsValidCh rejects the
            // channel or no item matches.
            IEnumerable<AS60ConversionItems> list = ConvItem.VX55RTOctaveData(this._AS60Project[GraphIndex].Data.InformationData, _SelectKind);

            string retstr = "";
            foreach (AS60ConversionItems it in list)
            {

                if (this.IsValidCh(GraphIndex, ch, dispCh))
                {
                    if (it.Addition == dak)
                    {
                        // The row label comes from the item's data kind and octave, and the value
                        // is formatted by MeasDataToString.
                        retstr = StringAdapter.VibrationToStr(it.Index, it.Octave) + '\t'
                            + StringAdapter.MeasDataToString(it.Value);
                        break;
                    }
                }
            }
            return retstr;
        }

        protected string GetCursorListStr(AS60ConversionItem ConvItem, int GraphIndex, VibrationChannel ch, DataAdditionKind dak, VibrationChannel dispCh)
        {
            // Unlike the other helpers, this one reads CalcItems directly and also requires Index
            // to be Lv. It has no break, so the last matching item wins.
            string retstr = "";
            if (this.IsValidCh(GraphIndex, ch, dispCh))
            {
                foreach (AS60ConversionItems it in ConvItem.CalcItems)
                {
                    if (it.Addition == dak && it.Index == DataKind.Lv)
                    {
                        retstr = StringAdapter.VibrationToStr(it.Index, it.Octave) + '\t'
                            + StringAdapter.MeasDataToString(it.Value);
                    }
                }
            }
            return retstr;
        }
        protected string GetCursorListLeqStr(AS60ConversionItem ConvItem, int GraphIndex, VibrationChannel ch, DataAdditionKind dak, VibrationChannel dispCh)
        {
            // Gives the same result shape as GetCalcListStr, but checks the channel once before
            // the data is read.
            string retstr = "";
            if (this.IsValidCh(GraphIndex, ch, dispCh))
            {
                IEnumerable<AS60ConversionItems> list = ConvItem.VX55RTOctaveData(this._AS60Project[GraphIndex].Data.InformationData, _SelectKind);

                foreach (AS60ConversionItems it in list)
                {
                    if (it.Addition == dak)
                    {
                        retstr = StringAdapter.VibrationToStr(it.Index, it.Octave) + '\t'
                            + StringAdapter.MeasDataToString(it.Value);
                        break;
                    }
                }
            }
            return retstr;
        }
        #endregion
        #region Dispose処理
        /// <summary>
        /// Disposeオーバーライド
        /// </summary>
        /// <param name="disposing">Dispose中フラグ</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not on the
            // finalizer path; the base Form then releases the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
