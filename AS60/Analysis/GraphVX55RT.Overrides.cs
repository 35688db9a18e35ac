/*
 * Code-behind for a graph control that shows a time-series chart with a cursor line and a
 * selection rectangle, plus cursor and calculation octave charts and lists. Clicks, combo boxes
 * and one-shot timers update the selection fields `_SelectRangeStart`/`_SelectRangeEnd` and the
 * cursor position. They then call the `SelectGraphProc()` drawing helpers and raise events such as
 * `OnGraphSelectRangeChanged`, `OnProjectAction` and `OnInvalidChanged` so the owner can react.
 * `InitGraph` must run first, because later code reads chart tool 0 and the selection `Shape`
 * series that it creates. The capture handlers put both a GDI+ image and a raw DIB stream on the
 * clipboard.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class GraphVX55RT : GraphBase
    {
        /// <summary>
        /// GraphをBitmapに保存
        /// </summary>
        private void toolStripMenuItemGraphCapture_Click(object sender, EventArgs e)
        {
            //  選択レンジを透明化
            Shape selectRange = (Shape)tChartGraph.Chart.Series[AnalysisConstVX55RT.GraphCalcRange];
            
            // A menu item whose `Tag` is "0" captures the chart without the calculation-range
            // shape. The shape is hidden only for the capture and shown again afterwards.
            if ((string)((ToolStripMenuItem)sender).Tag == "0")
            {
                selectRange.Visible = false;
                
            }
            // Sizes the exported bitmap to the chart control's current size, so the capture
            // matches what is on screen.
            tChartGraph.Export.Image.Bitmap.Width = this.tChartGraph.Width;
            tChartGraph.Export.Image.Bitmap.Height = this.tChartGraph.Height;

            MemoryStream ms1 = new MemoryStream();
            BITMAPFILEHEADER bmh = new BITMAPFILEHEADER();
            // Saves the chart as a bitmap file into `ms1`. That stream feeds both the `Image` and
            // the DIB copy.
            tChartGraph.Export.Image.Bitmap.Save(ms1);
            Image image = Image.FromStream(ms1);
            
            MemoryStream ms2 = new MemoryStream();
            byte[] renderedBytes = ms1.GetBuffer();
            // Copies everything after the first `Marshal.SizeOf(BITMAPFILEHEADER)` bytes. This
            // drops the file header and leaves the info header and pixel data, which is the layout
            // that `DataFormats.Dib` expects. `GetBuffer` can be longer than the data, so
            // `ms1.Length` bounds the copy.
            ms2.Write(renderedBytes, Marshal.SizeOf(bmh), (int)ms1.Length - Marshal.SizeOf(bmh));
             
            DataObject dt = new DataObject();
            // Offers the same picture in two formats so that a pasting application can pick
            // whichever it supports.
            dt.SetData(DataFormats.Bitmap, image);
            dt.SetData(DataFormats.Dib, ms2);

            // Passing `true` keeps the data on the clipboard after this application exits.
            Clipboard.SetDataObject(dt, true);

            //  選択レンジを元に戻す
            if ((string)((ToolStripMenuItem)sender).Tag == "0")
            {
                selectRange.Visible = true;
            }
        }

        /// <summary>
        /// カーソル部分をBitmapに保存
        /// </summary>
        private void toolStripMenuItemGraphCaptureCursor_Click(object sender, EventArgs e)
        {
            // Joins the 1-octave and 1/3-octave cursor charts into one image, labelled with the
            // cursor caption in the cursor label's font and colour.
            CaptureImage(tChartCursor.Bitmap, tChartCursorOct.Bitmap, Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormCursorPoint_Cursor, this.labelCursor.Font, this.labelCursor.ForeColor);
        }

        /// <summary>
        /// 計算部分をBitmapに保存
        /// </summary>
        private void toolStripMenuItemGraphCaptureCalc_Click(object sender, EventArgs e)
        {
            // Does the same as the cursor capture, for the calculation charts and their label.
            CaptureImage(tChartCalc.Bitmap, tChartCalcOct.Bitmap, Drameza.ELVERIX.AS60.Analysis.Properties.Resources.GraphOctave_Calc, this.labelCalc.Font, this.labelCalc.ForeColor);
        }

        /// <summary>
        /// 画像を保存し、クリップボードにコピーする
        /// </summary>
        /// <param name="image1"></param>
        /// <param name="image2"></param>
        /// <param name="Str"></param>
        private  void CaptureImage(Bitmap image1,Bitmap image2,string Str,Font font,Color foreColor)
        {
            // The output places `image2` to the right of `image1`. For example, 400×300 and
            // 500×250 inputs give a 900×300 image. The height comes from `image1` only, so a
            // taller `image2` is cut off at the bottom.
            int width = image1.Width + image2.Width;
            int height = image1.Height;


            // 保存サイズ調整
            Bitmap image = new Bitmap(width, height, image1.PixelFormat);


            using (Graphics g = Graphics.FromImage(image))
            {
                //  保存画像の作成
                g.DrawImage(image1, new Point(0, 0));
                // `image2` starts at x = `image1.Width`, so the two charts meet edge to edge
                // without overlapping.
                g.DrawImage(image2, new Point(image1.Width , 0));


                //  説明文を入れる
                using (SolidBrush sb = new SolidBrush(foreColor))
                {
                    // The caption is drawn last, so it lies on top of the left chart, 15 pixels in
                    // and 5 pixels down.
                    g.DrawString(Str, font, sb, new PointF(15, 5));
                }
            }




            // 保存画像データ取得
            BitmapData source = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, image.PixelFormat);
            // `Stride` is the byte length of one row, including any padding. Multiplying by
            // `Height` gives the whole pixel buffer.
            int bytesRequired = source.Stride * source.Height;

            byte[] renderedBytes = new byte[bytesRequired];
            byte[] correctedBytes = new byte[bytesRequired];

            // Copies the pixels out of the locked memory into a managed array. This is why the
            // bitmap can be unlocked before the rows are reordered.
            Marshal.Copy(source.Scan0, renderedBytes, 0, bytesRequired);
            // ビットマップをアンロックする
            image.UnlockBits(source);

            // GDI+ rows are top-down, but a DIB with a positive `biHeight` is stored bottom-up, so
            // the row order is reversed. With height 3, source row 0 goes to offset 2×stride and
            // row 2 goes to offset 0.
            for (int i = 0; i < source.Height; i++)
            {
                // Each whole row is moved as `Stride` bytes, so any row padding is kept as it is.
                Array.Copy(renderedBytes, i * source.Stride, correctedBytes, (source.Height - 1 - i) * source.Stride, source.Stride);
            }

            
            // ビットマップをクリップボードに転送する
            // サイズ情報作成
            BITMAPINFOHEADER bmi = new BITMAPINFOHEADER();
            // `biSize` holds the header's own byte size, which is how readers of a DIB find where
            // the pixel data begins.
            bmi.biSize = (uint)Marshal.SizeOf(bmi);
            bmi.biWidth = width;
            // A positive height marks the rows as bottom-up, matching the reversed order built
            // above.
            bmi.biHeight = height;
            bmi.biPlanes = 1;
            // Derives bits per pixel from the row length. For example, width 100 at 32bpp gives a
            // stride of 400 bytes, and 400 / 100 × 8 = 32.
            bmi.biBitCount = (ushort)(source.Stride / width * 8);
            int sizebi = Marshal.SizeOf(bmi);

            byte[] bmiBuffer = new byte[sizebi];
            //  byte配列にさしかえ
            GCHandle handle = GCHandle.Alloc(bmiBuffer, GCHandleType.Pinned);
            // Writes the struct into the pinned byte array in its sequential native layout. The
            // array then holds the header bytes ready to stream, and the pin can be released.
            Marshal.StructureToPtr(bmi, handle.AddrOfPinnedObject(), false);
            handle.Free();

            //  サイズ情報と画像データを結合
            MemoryStream ms = new MemoryStream(sizebi + bytesRequired);
            // The stream holds the info header followed directly by the flipped pixels. That is
            // the DIB layout placed under `DataFormats.Dib`.
            ms.Write(bmiBuffer, 0, sizebi);
            ms.Write(correctedBytes, 0, bytesRequired);

            //  クリップボードへ
            DataObject dt = new DataObject();
            dt.SetData(DataFormats.Bitmap, image);
            dt.SetData(DataFormats.Dib, ms);

            Clipboard.SetDataObject(dt, true);
        }

        //	選択開始/終了-更新ボタン押下時
        private void buttonSelectRangeUpdate_Click(object sender, EventArgs e)
        {
            // UTC
            DateTime UsStart = this.dateTimePickerSelectStart.Value;
            // Both values are read from the pickers and then reordered, so the user may enter the
            // two ends in either order.
            DateTime UsEnd = this.dateTimePickerSelectEnd.Value;

            DateTime bkUsStart;
            
            // Swaps the two ends when start is later than end. For example, 10:05 to 10:00 becomes
            // 10:00 to 10:05.
            if (UsStart > UsEnd)
            {
                bkUsStart = UsStart;
                UsStart = UsEnd;
                UsEnd = bkUsStart;
            }

            //--<OK>---2012/09/19_本来有効データ区間はUTCで数えられているはずではある。200msec単位でデータ検索処理を行っており、切り捨てが発生している。そのため最新データが再記録区間に含まれてしまう場合がある。これで対応する。
            if (UsStart < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate) UsStart = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            // Clamps both ends into the review range stored on the project, so the selection never
            // reaches outside the data currently under review.
            if (UsEnd > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate) UsEnd = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
            //-----------------

            SetSelectRange(UsStart, UsEnd);

            // The change is sent to the owner only when this graph is in sync mode. The end time
            // is passed twice, as the range end and as the last argument.
            if (_AS60Project[_GraphIndex].Analysis.Sync == true)
            {
                //	変更を呼出元に通知する
                if (OnGraphSelectRangeChanged != null)
                {
                    OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, false, _SelectRangeEnd);
                }
            }

            Shape shapeSelect = (Shape)tChartGraph.Chart.Series[AnalysisConstVX55RT.GraphSelectRange];
            // The popup menu is shown only when the selection shape has exactly two X values and
            // they differ, meaning a real range is selected rather than a single cursor point.
            if (shapeSelect.XValues.Count != 2) return;
            if (shapeSelect.XValues[0] == shapeSelect.XValues[1]) return;

            //	ポイントサイズ設定
            Point pDialog = new Point();
            pDialog.X =	buttonSelectRangeUpdate.Left;
            pDialog.Y =	buttonSelectRangeUpdate.Top+buttonSelectRangeUpdate.Height;
            // Opens the selection menu just under the update button. The point is built from the
            // button's left edge and its bottom edge.
            contextMenuStripGraphSelect.Show(this.tChartGraph.PointToScreen(pDialog));
        }

        //	[ｶｰｿﾙ]ボタン押下時
        private void buttonCursorPointCursur_Click(object sender, EventArgs e)
        {
            //	ポイントサイズ設定
            Point pDialog = new Point();
            pDialog.X = buttonCursorPointCursur.Left;
            pDialog.Y = buttonCursorPointCursur.Top + buttonCursorPointCursur.Height;
            // Opens the cursor menu under the cursor button, converting the point from
            // `panelCursorBottom`'s coordinates.
            contextMenuStripCursorPointCursor.Show(panelCursorBottom.PointToScreen(pDialog));
        }

        //	ｶｰｿﾙ時刻表示切替1
        private void toolStripMenuItemCursorPoint1Cursor_Click(object sender, EventArgs e)
        {
            if (_OnSetCursorPoint != null)
            {
                // Looks up the converted values at the current cursor position for the visible
                // cut-down type, so the owner gets the data together with the time.
                AS60ConversionItem CursorInfo = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, this._CursorPos, false);
     
                // Slot 0 receives the cursor time. `DateTime.MinValue` as the end marks this as a
                // single point rather than a range.
                _OnSetCursorPoint(_GraphIndex, 0, this._CursorPos, DateTime.MinValue, CursorInfo);
            }
        }

        //	ｶｰｿﾙ時刻表示切替2
        private void toolStripMenuItemCursorPoint2Cursor_Click(object sender, EventArgs e)
        {
            if (_OnSetCursorPoint != null)
            {
                AS60ConversionItem CursorInfo = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, this._CursorPos, false);

                // Does the same as the first menu item, but targets slot 1.
                _OnSetCursorPoint(_GraphIndex, 1, this._CursorPos, DateTime.MinValue,CursorInfo);
            }
        }

        //	ｶｰｿﾙｺﾋﾟｰ
        private void buttonCursorCopy_Click(object sender, EventArgs e)
        {
            // The check runs before the mode is read, so `DemoMode` reflects the current state of
            // the check.
            Common.HaspCheck();
            if (HaspInfo.Instance().DemoMode == true)
            {
                MessageBox.Show(
                                Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormMain_HaspDemoErrMsg,
                                CommonResource.InformationTitle, 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Information);

                // In demo mode the copy is refused after the message, and `CursorCopy` is not
                // called.
                return;
            }

            CursorCopy();
        }

        //	[計算]ボタン押下時
        private void buttonCursorPointCalc_Click(object sender, EventArgs e)
        {
            Point pDialog = new Point();
            pDialog.X = buttonCursorPointCalc.Left;
            pDialog.Y = buttonCursorPointCalc.Top + buttonCursorPointCalc.Height;
            // Opens the calculation menu under the calculation button, in `panelCalcBottom`'s
            // coordinates.
            contextMenuStripCursorPointCalc.Show(panelCalcBottom.PointToScreen(pDialog));
        }

        //	計算時刻表示切替1
        private void toolStripMenuItemCursorPoint1Calc_Click(object sender, EventArgs e)
        {
            if (_OnSetCursorPoint != null)
            {
                // Unlike the cursor items, this sends the calculated selection's start and end
                // together with the first item of the statistics result, into slot 0.
                _OnSetCursorPoint(_GraphIndex, 0, _AnalysisiStatisticsData.SelectStartDate, _AnalysisiStatisticsData.SelectEndDate, _AnalysisiStatisticsData[0]);
            }
        }

        //	計算時刻表示切替2
        private void toolStripMenuItemCursorPoint2Calc_Click(object sender, EventArgs e)
        {
            if (_OnSetCursorPoint != null)
            {
                // Does the same as the first calculation item, but targets slot 1.
                _OnSetCursorPoint(_GraphIndex, 1, _AnalysisiStatisticsData.SelectStartDate, _AnalysisiStatisticsData.SelectEndDate, _AnalysisiStatisticsData[0]);
            }
        }

        //	[時間レベル]コンビボックス値切替
        private void comboBoxTLCalc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the time-level kind mapped from the combo index, then redraws the main chart
            // with that kind. After that it reselects the series and refreshes the cursor readout.
            _AS60Project[_GraphIndex].Analysis.TimeLevelKind =	CommonConst.VX55RTCmbIdx2DispKind(comboBoxTLCalc.SelectedIndex);
            SelectGraphProc().DrawGraph(tChartGraph, _AS60Project, _GraphIndex, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);
            this.SelectGraphSeries();
            DrawCursorInfo(_CursorPos);
        }

        //	[ｶｰｿﾙ]コンビボックス値切替
        private void comboBoxCursorCalc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the octave cursor kind and redraws the cursor list and octave chart for the
            // current cursor position.
            _AS60Project[_GraphIndex].Analysis.OctaveCursorKind = CommonConst.VX55RTCmbIdx2DispKind(comboBoxCursorCalc.SelectedIndex);
            DrawCursorGraphList(_CursorPos);
            DrawOctaveGraphCursor();
            this.SelectCursorList();
        }

        //	[計算]コンビボックス値切替
        private void comboBoxCalcCalc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the calculation kind, then redraws only the calculation display.
            _AS60Project[_GraphIndex].Analysis.OctaveCalculationKind = CommonConst.VX55RTCmbIdx2DispKind(comboBoxCalcCalc.SelectedIndex);
            this.DrawCalcInfo();
        }

        //	ｶｰｿﾙﾀｲﾏｰ処理
        private void timerCursor_Tick(object sender, EventArgs e)
        {
            // Disabling first makes the timer fire once per arming.
            timerCursor.Enabled = false;
            // If a mouse press on the 1/3-octave cursor chart was stored, it is replayed now and
            // then cleared. Otherwise the graph cursor is updated.
            if (_cursorOctMouseEventArg != null)
            {
                tChartCursorOct_MouseDown(this.tChartCursorOct, _cursorOctMouseEventArg);
                _cursorOctMouseEventArg = null;
            }
            else
            {
                // `_CursorControl` is raised only while `SetGraphCursor` runs, then lowered again.
                _CursorControl = true;
                SetGraphCursor();
                _CursorControl = false;
            }
        }

        //	計算ﾀｲﾏｰ処理
        private void timerCalc_Tick(object sender, EventArgs e)
        {
            // Works the same way as the cursor timer, using the calculation chart's stored mouse
            // press and the `_CursorControlCalc` flag.
            timerCalc.Enabled = false;
            if (_calcOctMouseEventArg != null)
            {
                tChartCalcOct_MouseDown(this.tChartCalcOct, _calcOctMouseEventArg);
                _calcOctMouseEventArg = null;
            }
            else
            {
                _CursorControlCalc = true;
                SetGraphCursorCalc();
                _CursorControlCalc = false;
            }
        }

        //	グラフ内インデックス設定
        protected override void SetGraphIndex()
        {
            // Does nothing before a project is attached, or while updates are held off by
            // `_NoUpdate`.
            if ((_AS60Project == null) || (this._NoUpdate == true)) return;

            //--<OK>---2012/09/19_本来有効データ区間はUTCで数えられているはずではある。200msec単位でデータ検索処理を行っており、切り捨てが発生している。そのため最新データが再記録区間に含まれてしまう場合がある。これで修正処置とする
            DateTime start = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            DateTime end = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;
            // `DateTimeRangeCheck` may change either end through `ref`. The adjusted values are
            // written back, so later code sees the corrected review range.
            DateTimeRangeCheck(ref start, ref end);
            _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = start;
            _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = end;
            //-----------------

            labelGraphNo.Text = StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex);
        }

        //	表示設定初期化
        public override void InitGraph()
        {
            //  再描画停止
            GraphBase.SendMessage(this.tChartGraph.Handle, WM_SETREDRAW, Win32False, 0);

            //  カーソル情報取得
            _CursorScale.Assign(_AS60Project[_GraphIndex].Analysis.AnalysisScale);
            // The cursor and calculation scales start as separate copies of the same project
            // scale.
            _CalcScale.Assign(_AS60Project[_GraphIndex].Analysis.AnalysisScale);

            //  グラフ表示を実施する
            SelectGraphProc().InitGraph(this.tChartGraph, _AS60Project, _GraphIndex);

            // カーソルライン生成
            CursorTool ct = new CursorTool(this.tChartGraph.Chart);
            // This first tool added to the main chart is the one that `SetCursorPos` and
            // `SetCursor` later reach as `Tools[0]`.
            ct.Series = this.tChartGraph.Series[0];
            ct.Style = CursorToolStyles.Vertical;
            ct.Pen.Color = ColorInfo.Instance().CursorColor;
            ct.Pen.Width = 1;
            // カーソル位置設定
            ct.XValue = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();

            //  選択範囲表示系列 生成
            Shape shapeSelect = new Shape(tChartGraph.Chart);
            shapeSelect.Style = ShapeStyles.Rectangle;
            shapeSelect.Color = ColorInfo.Instance().GraphSelectColor;
            // The selection shape uses the right axis. Its Y values of -1000 and 1000 make a
            // rectangle whose width comes only from its X values, and which here starts with zero
            // width at the cursor.
            shapeSelect.VertAxis = VerticalAxis.Right;

            shapeSelect.Add(ct.XValue, -1000); //  四角形の下端
            shapeSelect.Add(ct.XValue, 1000);   //  四角形の上端

            //  グラフ表示
            SelectGraphProc().DrawGraph(this.tChartGraph, _AS60Project, _GraphIndex, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);

            // The layers are drawn over the data after `DrawGraph`: over/under markers, user
            // markers, invalid areas and sound markers.
            SelectGraphProc().DrawOverUnderMarker(this.tChartGraph, _AS60Project, _GraphIndex);
            SelectGraphProc().DrawMarker(this.tChartGraph, _AS60Project, _GraphIndex);
            SelectGraphProc().DrawInvalidArea(this.tChartGraph, _AS60Project, _GraphIndex);
            SelectGraphProc().DrawSoundMarker(this.tChartGraph, _AS60Project, _GraphIndex);

            //  各表示設定初期化
            InitDisplaySettings();		
            InitHeader();

            //  コントロール初期化
            SetCtrlRange();
            // The order below matters. The range controls are set before the cursor is cleared and
            // the selection controls are filled, and the Y range is reset before the list view is
            // sized.
            ClearCursor();
            SetCtrlSelectRange();

            //	グラフ座標の最大値/最小値を更新する
            ResetGraphYRange();

            SetListViewSize();

            //  カーソル座標へのデータ表示
            DrawCursorInfo(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);
            DrawCursorGraphList(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);
            DrawOctaveGraphCursor();
            DrawlistViewSortMarkCursor();

            // カーソルライン1オクターブ生成
            ct = new CursorTool(this.tChartCursor.Chart);
            ct.Series = this.tChartCursor.Series[0];
            ct.Style = CursorToolStyles.Vertical;
            ct.Pen.Color = ColorInfo.Instance().OctCursorColor;
            ct.Pen.Width = 1;
            // Snap makes the line jump to the nearest point of series 0. Only the 1-octave cursor
            // line starts active.
            ct.Snap = true;
            ct.Active = true;
            // カーソルライン1/3オクターブ生成
            ct = new CursorTool(this.tChartCursorOct.Chart);
            ct.Series = this.tChartCursorOct.Series[0];
            ct.Style = CursorToolStyles.Vertical;
            ct.Pen.Color = ColorInfo.Instance().OctCursorColor;
            ct.Pen.Width = 1;
            ct.Snap = true;
            ct.Active = false;

            // カーソルライン生成
            ct = new CursorTool(this.tChartCalc.Chart);
            // The two calculation-chart cursor tools get no series and start inactive.
            ct.Style = CursorToolStyles.Vertical;
            ct.Pen.Color = ColorInfo.Instance().OctCursorColor;
            ct.Pen.Width = 1;
            ct.Snap = true;
            ct.Active = false;

            // カーソルライン1/3オクターブ生成
            ct = new CursorTool(this.tChartCalcOct.Chart);
            ct.Style = CursorToolStyles.Vertical;
            ct.Pen.Color = ColorInfo.Instance().OctCursorColor;
            ct.Pen.Width = 1;
            ct.Snap = true;
            ct.Active = false;

            // カーソル 強制設定
            if (_AS60Project[_GraphIndex].Data.InformationData.VMChannel == VMChannel.Z)  //  Ｚ軸専用
            {
                // Sets the default octave kind for both cursor and calculation. A Z-only recording
                // always uses Z. Otherwise the configured channel is used. The "Lv" setting
                // chooses the Lv kinds and any other value chooses the Lva kinds.
                if (AS60Config.Instance().AnalysisConfig.VibrationLvLva == "Lv")
                {
                    _SelectCursorOctave = DataAdditionKind.Lvz;
                    _SelectCursorOctaveCalc = DataAdditionKind.Lvz;
                }
                else
                {
                    _SelectCursorOctave = DataAdditionKind.Lvaz;
                    _SelectCursorOctaveCalc = DataAdditionKind.Lvaz;
                }
            }
            else
            {
                if (AS60Config.Instance().AnalysisConfig.VibrationLvLva == "Lv")
                {
                    // When `SelectChannel` is none of X, Y or Z, both fields keep their previous
                    // values.
                    switch (AS60Config.Instance().AnalysisConfig.SelectChannel)
                    {
                        case VibrationChannel.X:
                            _SelectCursorOctave = DataAdditionKind.Lvx;
                            _SelectCursorOctaveCalc = DataAdditionKind.Lvx;
                            break;
                        case VibrationChannel.Y:
                            _SelectCursorOctave = DataAdditionKind.Lvy;
                            _SelectCursorOctaveCalc = DataAdditionKind.Lvy;
                            break;
                        case VibrationChannel.Z:
                            _SelectCursorOctave = DataAdditionKind.Lvz;
                            _SelectCursorOctaveCalc = DataAdditionKind.Lvz;
                            break;
                    }
                }
                else
                {
                    switch (AS60Config.Instance().AnalysisConfig.SelectChannel)
                    {
                        case VibrationChannel.X:
                            _SelectCursorOctave = DataAdditionKind.Lvax;
                            _SelectCursorOctaveCalc = DataAdditionKind.Lvax;
                            break;
                        case VibrationChannel.Y:
                            _SelectCursorOctave = DataAdditionKind.Lvay;
                            _SelectCursorOctaveCalc = DataAdditionKind.Lvay;
                            break;
                        case VibrationChannel.Z:
                            _SelectCursorOctave = DataAdditionKind.Lvaz;
                            _SelectCursorOctaveCalc = DataAdditionKind.Lvaz;
                            break;
                    }
                }
            }

            _CursorControl = false;
            // Focus goes to the cursor list before the item is selected in it.
            listViewCursor.Focus();
            this.SelectCursorList();

            _CursorControlCalc = false;

            UpdateSelDispSeriesInCalc();

            //  コンボボックス初期化
            ComboboxSetting();

            //	カーソル/計算-振動チャンネル
            if (_AS60Project[_GraphIndex].Data.InformationData.VMChannel == VMChannel.Z)
            {
                // A Z-only recording forces both octave channels to Z and disables the channel
                // button, because there is nothing to switch to. `Calc` enables the calculation
                // channel button later, and only for XYZ data.
                _AS60Project[_GraphIndex].Analysis.OctaveCursorCh = VibrationChannel.Z;
                _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh = VibrationChannel.Z;
                buttonCursorChDisp.Enabled = false;
            }
            else
            {
                buttonCursorChDisp.Enabled = true;
            }

            //	計算-振動チャンネル
            buttonCalcChDisp.Enabled = false;

            //	振動チャンネル
            this.textBoxCursorCh.Text = _AS60Project[_GraphIndex].Analysis.OctaveCursorChStr();
            this.textBoxCalcCh.Text = _AS60Project[_GraphIndex].Analysis.OctaveCalculationChStr();
            // `_SelCh` starts as the cursor channel, read after the Z-only override above.
            _SelCh = _AS60Project[_GraphIndex].Analysis.OctaveCursorCh;

            //  再描画
            GraphBase.SendMessage(this.tChartGraph.Handle, WM_SETREDRAW, Win32True, 0);
            // Redraw is turned back on only here, after all drawing, and `Refresh` paints the
            // chart once.
            this.tChartGraph.Refresh();
        }

        //	ﾚﾝｼﾞ期間を指定
        public override void SetRangeDateTime(DateTime Start, DateTime End)
        {
            // The short overload always clears the length combo box.
            SetRangeDateTime(Start, End, true);
        }

        //	ﾚﾝｼﾞ期間を指定
        public override void SetRangeDateTime(DateTime Start, DateTime End,bool ClearLengthComboBox)
        {
            _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = Start;
            _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = End;
            // Once new review dates are stored, the range controls, combo items, cursor and
            // selection controls are rebuilt from them, in that order.
            SetCtrlRange();
            UpdateComboboxItems();
            ClearCursor();
            SetCtrlSelectRange();
            if (ClearLengthComboBox)
            {
                // An index of -1 leaves the combo box with nothing selected.
                comboBoxLength.SelectedIndex = -1;
            }
        }

        //	ﾚﾝｼﾞ期間更新
        public override void UpdateRangeDateTime()
        {
            this.SetCtrlRange();
            UpdateComboboxItems();
            ClearCursor();
            SetCtrlSelectRange();
            // Rebuilds the controls the same way as `SetRangeDateTime`, from the review range
            // already stored, and always clears the length selection.
            comboBoxLength.SelectedIndex = -1;
        }

        //	選択範囲を指定
        public override void SetSelectRange(DateTime start,DateTime end)
        {
            // Setting the pickers may raise their change events before the fields below are
            // updated.
            dateTimePickerSelectStart.Value = start;
            dateTimePickerSelectEnd.Value = end;
            _SelectRangeStart = start;
            _SelectRangeEnd = end;
            // The cursor line moves to the start of the new selection, and all cursor readouts use
            // that start time.
            SetCursorPos(_SelectRangeStart);
            DrawSelectRange();
            UpdateComboboxItems();
            DrawCursorInfo(_SelectRangeStart);
            DrawCursorGraphList(_SelectRangeStart);
            DrawOctaveGraphCursor();
            this.SelectCursorList();
        }

        private void SetCursorPos(DateTime cursorPos)
        {
            // Relies on tool 0 being the vertical cursor that `InitGraph` added first. The cast
            // throws if that tool is of another type.
            CursorTool ct = (CursorTool)this.tChartGraph.Tools[0];
            ct.XValue = cursorPos.ToOADate();
        }

        //	Y軸設定初期化
        public override void ResetGraphYRange()
        {
            // Sets the main chart's Y axis, then recopies both scales from the project and applies
            // them to all four octave charts.
            SelectGraphProc().SetAxisY(this.tChartGraph, _AS60Project, _GraphIndex);
            //  カーソル情報取得
            _CursorScale.Assign(_AS60Project[_GraphIndex].Analysis.AnalysisScale);
            _CalcScale.Assign(_AS60Project[_GraphIndex].Analysis.AnalysisScale);
            this.SetOctaveGraphScale(this.tChartCursor, _CursorScale);
            this.SetOctaveGraphScale(this.tChartCursorOct, _CursorScale);
            this.SetOctaveGraphScale(this.tChartCalc, _CalcScale);
            this.SetOctaveGraphScale(this.tChartCalcOct, _CalcScale);
        }

        //	日付表記設定
        public override void SetDateNotation()
        {
            // `Days` is 0 for any span under 24 hours, and then the axis shows only the time. For
            // example, 23:59 long shows times only, while 24:00 long adds the date.
            if ((_AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate - _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate).Days == 0)
            {
                tChartGraph.Axes.Bottom.Labels.DateTimeFormat = "HH:mm:ss.f";
            }
            else
            {
                tChartGraph.Axes.Bottom.Labels.DateTimeFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss.f";
            }

            // The pickers always show the configured date plus seconds, without the tenths that
            // the axis labels use.
            this.dateTimePickerRangeStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            this.dateTimePickerRangeEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            this.dateTimePickerSelectStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            this.dateTimePickerSelectEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
        }

        //	グラフ画像をクリップボードに出力
        public override void ImageToClipboard()
        {
            // Renders this control's whole client area to the clipboard through its own
            // `Graphics`.
            SetGraphicClipboard(this.CreateGraphics(), ClientRectangle.Width, ClientRectangle.Height);
        }

        //	無効設定
        public override void InvalidAreaControl(bool value)
        {
            DateTime tmpDt;

            // The swap is stored in the fields themselves, so after this call the selection stays
            // in start-before-end order.
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                tmpDt = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = tmpDt;
            }

            // Marks the selected span as invalid or valid according to `value`, then redraws the
            // invalid layer. Afterwards both the project-change event and the invalid-change event
            // fire.
            _AS60Project.InvalidArea(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, value);
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);

            if (OnProjectAction != null)
            {
                OnProjectAction();
            }

            //  無効区間変更通知
            if (OnInvalidChanged != null)
            {
                OnInvalidChanged(_GraphIndex);
            }
        }

        //	無効ペインを再描画
        public override void DrawInvalidArea()
        {
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);
        }

        //	マーカ設定
        public override void UserMarkerControl(bool value)
        {
            DateTime tmpDt;

            // Orders the selection fields the same way as `InvalidAreaControl`.
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                tmpDt = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = tmpDt;
            }

            // Sets or clears user markers over the span. Only `OnProjectAction` fires here, not
            // `OnInvalidChanged`.
            _AS60Project.UserMarkerArea(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, value);
            SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);

            if (OnProjectAction != null)
            {
                OnProjectAction();
            }
        }

        //	マーカを再描画
        public override void DrawMarker()
        {
            SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);
        }

        //	ﾏｰｶを反転
        public override void ChangeMarkerAll()
        {
            // Converts the graph's markers, then redraws the invalid-area layer rather than the
            // marker layer, and raises both events.
            _AS60Project.MarkerConvert(_GraphIndex);
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);

            if (OnProjectAction != null)
            {
                OnProjectAction();
            }

            //  無効区間変更通知
            if (OnInvalidChanged != null)
            {
                OnInvalidChanged(_GraphIndex);
            }
        }

        public override void ChangeMarker(DataSup dSup)
        {
            // Does the same as `ChangeMarkerAll`, but converts only what `dSup` selects.
            _AS60Project.MarkerConvert(_GraphIndex, dSup);
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);

            if (OnProjectAction != null)
            {
                OnProjectAction();
            }

            //  無効区間変更通知
            if (OnInvalidChanged != null)
            {
                OnInvalidChanged(_GraphIndex);
            }
        }

        //	統計
        public override void Calc()
        {
            // UTC
            DateTime tmpSelectStart;
            DateTime tmpSelectEnd;
            string fileName;
            DateTime bkTime;


            // The selection is normalized in place before the statistics run, because the tally is
            // given start then end.
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                bkTime = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = bkTime;
            }

            // The data file is the project's current folder name followed by this graph's stored
            // data file name.
            fileName = AS60Project.CurrentFolderName + AS60Project[_GraphIndex].CurrentStoreDataFileName;

            tmpSelectStart = _SelectRangeStart;
            tmpSelectEnd = _SelectRangeEnd;

            Cursor bkc = Cursor.Current;

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                RangeCalcProgressDialogShow();

                try
                {
                    // 集計実行
                    this._AnalysisiStatisticsData.TallyEvent += new TallyStatisticsData.TallyEventHandler(this.DoRangeCalcEventHandler);
                    this._AnalysisiStatisticsData.InformationData.Assign(AS60Project[_GraphIndex].Data.InformationData);
                    this._AnalysisiStatisticsData.ReportDisplay.Assign(AS60Project[_GraphIndex].Report.ReportDisplay);
                    this._AnalysisiStatisticsData.Execute(tmpSelectStart, tmpSelectEnd, fileName);

                }
                catch (TallyDataException ex)
                {
                    // Only a calculation error and a cancel show a message. Other
                    // `TallyDataException` codes return silently, and other exception types pass
                    // on to the caller after the `finally` block.
                    if (ex.TallyException == TallyError.CalcError)
                    {
                        MessageBox.Show(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.LpCalcError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (ex.TallyException == TallyError.Cancel)
                    {
                        MessageBox.Show(CommonResource.StoreCancel, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Returning inside the try still runs the `finally` block, so the progress
                    // dialog closes and the cursor is restored. `_CalcAlready` and the calculation
                    // controls stay as they were.
                    return;
                }
            }
            finally
            {
                RangeCalcProgressDialogClose();
                Cursor.Current = bkc;
            }

            // Reached only after a successful tally. It marks the results as present and enables
            // the calculation views and buttons.
            _CalcAlready = true;

            DrawCalcRange();
            DrawCalcInfo();
            UpdateComboboxItemsCalc();
            comboBoxCalcCalc.Enabled = true;
            buttonCalcCopy.Enabled = true;
            buttonCursorPointCalc.Enabled = true;
            
            if (_AS60Project[_GraphIndex].Data.InformationData.VMChannel ==  VMChannel.XYZ)
            {
                buttonCalcChDisp.Enabled = true;
            }
            else
            {
                buttonCalcChDisp.Enabled = false;
            }

            // On the first successful calculation, the one-shot `timerCalc` is armed to set up the
            // calculation cursor.
            if (_FirstCursorCalc)
            {
                _FirstCursorCalc = false;
                timerCalc.Enabled = true;
            }
        }

        //	指定位置にカーソルを持っていく
        public override void SetCursor(DateTime CursorPos)
        {
            // Collapses the selection to a single instant at the cursor.
            _SelectRangeStart = CursorPos;
            _SelectRangeEnd = CursorPos;
            CursorTool ct = (CursorTool)this.tChartGraph.Tools[0];
            ct.XValue = CursorPos.ToOADate();

            Shape shapeSelect = (Shape)tChartGraph.Chart.Series[AnalysisConstVX55RT.GraphSelectRange];
            // Rebuilds the selection shape as a zero-width rectangle at the cursor X, spanning
            // -1000 to 1000.
            shapeSelect.Clear();

            shapeSelect.Add(ct.XValue, -1000);  //  四角形の下端
            shapeSelect.Add(ct.XValue, 1000);   //  四角形の上端

            DrawSelectRange();
            UpdateComboboxItems();
            DrawCursorInfo(CursorPos);
            DrawCursorGraphList(CursorPos);
            DrawOctaveGraphCursor();
            this.SelectCursorList();
        }

        /// <summary>
        /// Adds one list row for the first conversion item whose addition kind and data kind both
        /// match. It does nothing for a channel the recording does not have.
        /// </summary>
        protected void AddCursorListView(Line Lines, ListViewItem Lvi, DateTime cursorPos, int DispCount, AS60ConversionItem CursorInfo, VibrationChannel ch, DataKind dk, DataAdditionKind dak)
        {
            if (_AS60Project[_GraphIndex].Data.InformationData.IsVM55ChannelValid(ch))
            {
                string fmtFlg;

                foreach (AS60ConversionItems c in CursorInfo.CalcItems)
                {
                    fmtFlg = "";
                    // Items hidden by the display settings get a "#" prefix in the list and are
                    // never plotted.
                    if ((c.Addition == dak) && (c.Index == dk))
                    {
                        if (CheckDisplayItem(c.Index, c.Octave) == false)
                        {
                            fmtFlg = "#";
                        }
                        else
                        {
                            // A point is added to `Lines` only when `DispCount` is 1.
                            if (DispCount == 1)
                            {
                                Lines.Add(cursorPos, c.Value);
                            }
                        }

                        // The new row is stored in the local `Lvi` parameter, so the caller's
                        // variable does not change.
                        Lvi = this.listViewCursorRight.Items.Add(fmtFlg + StringAdapter.VibrationToStr(c.Index, c.Octave));
                        Lvi.SubItems.Add(SelectGraphProc().CursorValueToString(c.Value));
                        // Stops after the first match, so each call adds at most one row.
                        break;
                    }
                }                
            }
        }
    }

    /// <summary>
    /// The header of a device-independent bitmap (CF_DIB), which the graph captures put on the
    /// clipboard in front of their pixel rows.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct BITMAPINFOHEADER
    {
        /// <summary>
        /// Set to `Marshal.SizeOf` of this struct, which with sequential layout is the native
        /// header size.
        /// </summary>
        public uint biSize;
        public int biWidth;
        /// <summary>
        /// Positive means bottom-up rows, which is how `CaptureImage` fills the pixel data.
        /// </summary>
        public int biHeight;
        public ushort biPlanes;
        public ushort biBitCount;
        /// <summary>
        /// The capture leaves this field and the ones after it at zero, meaning uncompressed pixels
        /// and default values.
        /// </summary>
        public uint biCompression;
        public uint biSizeImage;
        public int biXPelsPerMeter;
        public int biYPelsPerMeter;
        public uint biClrUsed;
        public uint biClrImportant;
    }
}
