/*
 * Copies chart images to the clipboard and keeps a VX57RT analysis graph's review range, selection
 * range, cursors and statistics in step with the project data at _AS60Project[_GraphIndex].
 * Handlers for menu items, buttons, combo boxes and timers turn user actions into updates of that
 * project entry, then redraw through SelectGraphProc() and the cursor and octave drawing helpers.
 * InitGraph must run before the others, because it creates the chart cursor tool and the
 * select-range shape that SetCursorPos, SetCursor and buttonSelectRangeUpdate_Click later read
 * back by index. Range operations order start and end first, and several report changes through
 * the OnProjectAction, OnInvalidChanged and OnGraphSelectRangeChanged callbacks when they are set.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using Steema.TeeChart.Export;
using Steema.TeeChart.Styles;
using Shape = Steema.TeeChart.Styles.Shape;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Drawing;
using Drameza.ELVERIX.AS60;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Analysis.Properties;

namespace Drameza.ELVERIX.AS60.Analysis
{
	public partial class GraphVX57RT : GraphBase
	{
		/// <summary>
		/// Adds one row to listViewCursorRight for the first calculated item in CursorInfo whose
		/// addition kind equals dak and whose index equals dk. Nothing is added when the channel is
		/// not valid for this project's data. The Lvi argument is overwritten inside, so the
		/// caller's variable does not receive the new row.
		/// </summary>
		protected void AddCursorListView(Line Lines, ListViewItem Lvi, DateTime cursorPos, int DispCount, AS60ConversionItem CursorInfo, VibrationChannel ch, DataKind dk, DataAdditionKind dak)
		{
			if (this._AS60Project[this._GraphIndex].Data.InformationData.IsVM55ChannelValid(ch))
			{
				string str;
				foreach (AS60ConversionItems Items in CursorInfo.CalcItems)
				{
					str = "";

					// The break below stops at the first match, so duplicate items with the same
					// kind and addition never produce a second row.
					if ((Items.Addition == dak) && (Items.Index == dk))
					{
						// A hidden item is still listed but marked with a leading "#" and gets no
						// point on the line series. A shown item adds its point only when
						// DispCount is 1.
						if (this.CheckDisplayItem(Items.Index, Items.Octave) == false)
						{
							str = "#";
						}
						else if (DispCount == 1)
						{
							Lines.Add(cursorPos, (double)Items.Value);
						}
						Lvi = this.listViewCursorRight.Items.Add(str + StringAdapter.VibrationToStr(Items.Index, Items.Octave));
						// The value text comes from the current graph processor, so its format
						// follows whichever processor SelectGraphProc() returns.
						Lvi.SubItems.Add(this.SelectGraphProc().CursorValueToString(Items.Value));
						break;
					}
				}
			}
		}
        #region EventHandlers


        /// <summary>
        /// Copies the main chart to the clipboard as both a Bitmap and a DIB. A menu item whose Tag
        /// is "0" hides the calculated-range shape while the image is exported, then shows it
        /// again.
        /// </summary>
        private void toolStripMenuItemGraphCapture_Click(object sender, EventArgs e)
		{
            Shape serie = (Shape)this.tChartGraph.Chart.Series[AnalysisConstVX57RT.GraphCalcRange];

            if ((string)((ToolStripMenuItem)sender).Tag == "0")
            {
                serie.Visible = false;
            }

            // Sizes the export bitmap to the control so the copy matches what is on screen.
            this.tChartGraph.Export.Image.Bitmap.Width  = this.tChartGraph.Width;
            this.tChartGraph.Export.Image.Bitmap.Height = this.tChartGraph.Height;

            MemoryStream ImageStream = new MemoryStream();
            // Only the size of this header struct is used, to know how many leading bytes of the
            // saved bitmap to skip.
            BITMAPFILEHEADER bmfh = new BITMAPFILEHEADER();
            this.tChartGraph.Export.Image.Bitmap.Save(ImageStream);
            Image img = Image.FromStream(ImageStream);
            MemoryStream ms = new MemoryStream();
            Byte[] aby = ImageStream.GetBuffer();
            // Copies the saved BMP without its file header. What remains starts at the info
            // header, which is the layout the DIB clipboard format expects.
            ms.Write(aby, Marshal.SizeOf(bmfh), (int)ImageStream.Length - Marshal.SizeOf(bmfh));

            DataObject data = new DataObject();
            data.SetData(DataFormats.Bitmap, img);
            data.SetData(DataFormats.Dib, ms);
            // Passing true keeps the data on the clipboard after the application exits.
            Clipboard.SetDataObject(data, true);

            if ((string)((ToolStripMenuItem)sender).Tag == "0")
            {
                serie.Visible = true;
            }
		}

		private void toolStripMenuItemGraphCaptureCursor_Click(object sender, EventArgs e)
		{
			CaptureImage(this.tChartCursor.Bitmap, this.tChartCursorOct.Bitmap, Resources.FormCursorPoint_Cursor, this.labelCursor.Font, this.labelCursor.ForeColor);
		}

		private void toolStripMenuItemGraphCaptureCalc_Click(object sender, EventArgs e)
		{
			CaptureImage(this.tChartCalc.Bitmap, this.tChartCalcOct.Bitmap, Resources.GraphOctave_Calc, this.labelCalc.Font, this.labelCalc.ForeColor);
		}

		/// <summary>
		/// Joins image1 and image2 side by side and draws Str at (15, 5) over them. It puts the
		/// result on the clipboard as a Bitmap and as a DIB that it builds by hand. The height and
		/// pixel format come from image1 only, so image2 is clipped if it is taller. Example:
		/// 300×200 and 250×200 images give a 550×200 result.
		/// </summary>
		private void CaptureImage(Bitmap image1, Bitmap image2, string Str, Font font, Color foreColor)
		{
			// image1, image2を画像連結
			int width = image1.Width + image2.Width;
			int height = image1.Height;
			Bitmap image = new Bitmap(width, height, image1.PixelFormat);
			using (Graphics g = Graphics.FromImage(image))
			{
				g.DrawImage(image1, new Point(0, 0));
				g.DrawImage(image2, new Point(image1.Width, 0));

				using (SolidBrush brush = new SolidBrush(foreColor))
				{
					g.DrawString(Str, font, brush, new Point(15, 5));
				}
			}

			BitmapData aData;
			byte[] aRawData;
			byte[] aFilpRawData;
			int ImageSize;
			// Locks the bitmap once to copy its raw rows out. The lock is released right after the
			// copy, and the BitmapData fields are still read later for stride and height.
			aData = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, image.PixelFormat);
			ImageSize = aData.Stride * aData.Height;

			aRawData = new byte[ImageSize];
			aFilpRawData = new byte[ImageSize];
			Marshal.Copy(aData.Scan0, aFilpRawData, 0, ImageSize);
			image.UnlockBits(aData);

			//配列を逆順に格納
			for (int i = 0; i < aData.Height; i++)
			{
				// GDI+ rows are top-down, but a DIB with a positive biHeight stores them
				// bottom-up, so row i moves to row height-1-i. With 3 rows, row 0 goes to row 2
				// and row 2 to row 0.
				Array.Copy(aFilpRawData, i * aData.Stride, aRawData, ((aData.Height -1)- i) * aData.Stride, aData.Stride);
			}

			BITMAPINFOHEADER bitHeader = new BITMAPINFOHEADER();
			bitHeader.biSize = (uint)Marshal.SizeOf(bitHeader);
			bitHeader.biWidth = width;
			bitHeader.biHeight = height;
			bitHeader.biPlanes = 1;
			// Derives bits per pixel from bytes per row. With width 400 and stride 1600 this gives
			// 4*8 = 32. With width 401 at 24 bits, the stride is 1204 and integer division gives
			// 3*8 = 24.
			bitHeader.biBitCount = (UInt16)((aData.Stride / width) * 8);
			int newInfoSize = Marshal.SizeOf(bitHeader);
			byte[] newInfo = new byte[newInfoSize];

			// Pins the byte array so the header struct can be written into it through a fixed
			// address. The handle is freed once the bytes are in place.
			GCHandle GCHandleInfo = GCHandle.Alloc(newInfo, GCHandleType.Pinned);
			Marshal.StructureToPtr(bitHeader, GCHandleInfo.AddrOfPinnedObject(), false);
			GCHandleInfo.Free();

			// The DIB is the info header followed straight away by the flipped pixel rows, with no
			// file header.
			MemoryStream sw = new MemoryStream(newInfoSize + ImageSize);
			sw.Write(newInfo, 0, newInfoSize);
			sw.Write(aRawData, 0, ImageSize);

			DataObject data = new DataObject();
			data.SetData(DataFormats.Bitmap, image);
			data.SetData(DataFormats.Dib, sw);
			Clipboard.SetDataObject(data, true);
		}

		/// <summary>
		/// Applies the start and end picker values as the selection. If start is later than end
		/// they are swapped, and both are clamped to the project's review range. Example: start
		/// 10:05 and end 10:01 in a 10:00–10:03 review range become 10:01–10:03.
		/// </summary>
		private void buttonSelectRangeUpdate_Click(object sender, EventArgs e)
		{
			DateTime start = dateTimePickerSelectStart.Value;
			DateTime end = dateTimePickerSelectEnd.Value;
			DateTime temp;

			if (start > end)
			{
				temp = start;
				start = end;
				end = temp;
			}

			if (start < _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate)
				start = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
			if (end > _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate)
				end = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;

			SetSelectRange(start, end);
            // Other graphs are notified only when synchronisation is on for this graph and a
            // handler is attached.
            if (_AS60Project[_GraphIndex].Analysis.Sync && OnGraphSelectRangeChanged != null)
                OnGraphSelectRangeChanged(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, false, _SelectRangeEnd);

			// The select menu opens only when the select-range shape holds exactly two distinct X
			// values, that is a real span rather than a single cursor line.
			Shape TempLine = (Shape)this.tChartGraph.Chart.Series[AnalysisConstVX57RT.GraphSelectRange];
			if (TempLine.XValues.Count != 2)
				return;
			if (TempLine.XValues[0] == TempLine.XValues[1])
				return;

			Point CursorPos = new Point();
			CursorPos.X = this.buttonSelectRangeUpdate.Left;
			CursorPos.Y = buttonSelectRangeUpdate.Top + buttonSelectRangeUpdate.Height;
			
			// The menu point is just below the update button, converted through the graph
			// control's screen mapping.
			this.contextMenuStripGraphSelect.Show(tChartGraph.PointToScreen(CursorPos));
		}

		private void buttonCursorPointCursur_Click(object sender, EventArgs e)
		{
			Point pt = new Point();
			pt.X = this.buttonCursorPointCursur.Left;
			pt.Y = this.buttonCursorPointCursur.Top + this.buttonCursorPointCursur.Height;

			this.contextMenuStripCursorPointCursor.Show(this.panelCursorBottom.PointToScreen(pt));
		}

		/// <summary>
		/// Sets cursor point 0 from the current cursor position. DateTime.MinValue as the end means
		/// a single instant, not a range.
		/// </summary>
		private void toolStripMenuItemCursorPoint1Cursor_Click(object sender, EventArgs e)
		{
			if (_OnSetCursorPoint != null)
			{
				AS60ConversionItem CursorConvertedInfo = _AS60Project.CursorLocation(_GraphIndex, this._VisibleCutDownType, _CursorPos, false);
				_OnSetCursorPoint(_GraphIndex, 0, _CursorPos, DateTime.MinValue, CursorConvertedInfo);
			}
		}

		/// <summary>
		/// Same as the point 1 handler above, but sets cursor point index 1.
		/// </summary>
		private void toolStripMenuItemCursorPoint2Cursor_Click(object sender, EventArgs e)
		{
			if (_OnSetCursorPoint != null)
			{
				AS60ConversionItem CursorConvertedInfo = _AS60Project.CursorLocation(_GraphIndex, this._VisibleCutDownType, _CursorPos, false);
				_OnSetCursorPoint(_GraphIndex, 1, _CursorPos, DateTime.MinValue, CursorConvertedInfo);
			}
		}

		/// <summary>
		/// Copying cursor data is refused in demo mode, after Common.HaspCheck has run.
		/// </summary>
		private void buttonCursorCopy_Click(object sender, EventArgs e)
		{
			Common.HaspCheck();
			if (HaspInfo.Instance().DemoMode)
			{
				MessageBox.Show(Resources.FormMain_HaspDemoErrMsg, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			CursorCopy();
		}

		private void buttonCursorPointCalc_Click(object sender, EventArgs e)
		{
			Point pt = new Point();
			pt.X = this.buttonCursorPointCalc.Left;
			pt.Y = this.buttonCursorPointCalc.Top + this.buttonCursorPointCalc.Height;

			this.contextMenuStripCursorPointCalc.Show(this.panelCalcBottom.PointToScreen(pt));
		}

		/// <summary>
		/// Sets cursor point 0 from the statistics selection, passing its start and end dates and
		/// its first entry.
		/// </summary>
		private void toolStripMenuItemCursorPoint1Calc_Click(object sender, EventArgs e)
		{
			if (_OnSetCursorPoint != null)
			{
				_OnSetCursorPoint(_GraphIndex, 0, this._AnalysisiStatisticsData.SelectStartDate, this._AnalysisiStatisticsData.SelectEndDate, this._AnalysisiStatisticsData[0]);
			}
		}

		private void toolStripMenuItemCursorPoint2Calc_Click(object sender, EventArgs e)
		{
			if (_OnSetCursorPoint != null)
			{
				_OnSetCursorPoint(_GraphIndex, 1, this._AnalysisiStatisticsData.SelectStartDate, this._AnalysisiStatisticsData.SelectEndDate, this._AnalysisiStatisticsData[0]);
			}
		}

		/// <summary>
		/// Stores the chosen display kind for the time-level graph, then redraws the main graph,
		/// reselects series and redraws cursor information at the current cursor, in that order.
		/// </summary>
		private void comboBoxTLCalc_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._AS60Project[_GraphIndex].Analysis.TimeLevelKind = CommonConst.VX55RTCmbIdx2DispKind(this.comboBoxTLCalc.SelectedIndex);
			this.SelectGraphProc().DrawGraph(tChartGraph, _AS60Project, _GraphIndex, this._AS60Project[_GraphIndex].Analysis.TimeLevelKind);
			SelectGraphSeries();
			this.DrawCursorInfo(_CursorPos);
		}

		/// <summary>
		/// Changes the octave kind used for the cursor panel and redraws the cursor list, its
		/// octave graph and the list selection.
		/// </summary>
		private void comboBoxCursorCalc_SelectedIndexChanged(object sender, EventArgs e)
		{
			_AS60Project[_GraphIndex].Analysis.OctaveCursorKind = CommonConst.VX55RTCmbIdx2DispKind(this.comboBoxCursorCalc.SelectedIndex);
			this.DrawCursorGraphList(_CursorPos);
			this.DrawOctaveGraphCursor();
			this.SelectCursorList();
		}

		/// <summary>
		/// Changes the octave kind of the statistics panel and redraws that panel only.
		/// </summary>
		private void comboBoxCalcCalc_SelectedIndexChanged(object sender, EventArgs e)
		{
			_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind = CommonConst.VX55RTCmbIdx2DispKind(this.comboBoxCalcCalc.SelectedIndex);
			DrawCalcInfo();
		}

		/// <summary>
		/// A one-shot deferred action. The timer is disabled first so each start gives one tick. A
		/// stored octave-chart mouse event is replayed and cleared. Without one, the graph cursor
		/// is set while _CursorControl is true only for the length of that call.
		/// </summary>
		private void timerCursor_Tick(object sender, EventArgs e)
		{
			timerCursor.Enabled = false;

			if (_cursorOctMouseEventArg != null)
			{
				tChartCursorOct_MouseDown(this.tChartCursorOct, _cursorOctMouseEventArg);
				_cursorOctMouseEventArg = null;
			}
			else
			{
				_CursorControl = true;
				this.SetGraphCursor();
				_CursorControl = false;
			}
		}

		/// <summary>
		/// The statistics-panel counterpart of timerCursor_Tick. It uses _calcOctMouseEventArg,
		/// _CursorControlCalc and SetGraphCursorCalc.
		/// </summary>
		private void timerCalc_Tick(object sender, EventArgs e)
		{
			timerCalc.Enabled = false;

			if (_calcOctMouseEventArg != null)
			{
				tChartCalcOct_MouseDown(this.tChartCalcOct, _calcOctMouseEventArg);
				_calcOctMouseEventArg = null;
			}
			else
			{
				_CursorControlCalc = true;
				this.SetGraphCursorCalc();
				_CursorControlCalc = false;
			}
		}
        #endregion

        #region Method

        /// <summary>
        /// Does nothing without a project or while _NoUpdate is set. Otherwise it passes the stored
        /// review range through DateTimeRangeCheck and writes the result back before updating the
        /// graph label.
        /// </summary>
        protected override void SetGraphIndex()
		{
			if (_AS60Project == null)
				return;

			if (_NoUpdate)
				return;

			DateTime Start = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
			DateTime End = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;

			DateTimeRangeCheck(ref Start, ref End);

			_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = Start;
			_AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = End;

			this.labelGraphNo.Text = StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex);
		}

		/// <summary>
		/// Builds the whole view. Redraw of the main chart is switched off with WM_SETREDRAW during
		/// the setup and switched back on at the end, followed by an explicit Refresh.
		/// </summary>
		public override void InitGraph()
		{
			SendMessage(this.tChartGraph.Handle, WM_SETREDRAW, Win32False, 0);

			// Both octave scales start as copies of the project's analysis scale, and
			// ResetGraphYRange reapplies that same copy.
			_CursorScale.Assign(_AS60Project[_GraphIndex].Analysis.AnalysisScale);
			_CalcScale.Assign(_AS60Project[_GraphIndex].Analysis.AnalysisScale);

			this.SelectGraphProc().InitGraph(tChartGraph, _AS60Project, _GraphIndex);

			// This vertical cursor on the main chart is the tool that SetCursorPos and SetCursor
			// later cast from Tools[0]. It starts at the review-range start.
			CursorTool cursor = new CursorTool(tChartGraph.Chart);
			cursor.Series = tChartGraph.Series[0];
			cursor.Style = CursorToolStyles.Vertical;
			cursor.Pen.Color = ColorInfo.Instance().CursorColor;
			cursor.Pen.Width = 1;
			cursor.XValue = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();

			// A rectangle series on the right axis with two points at the same X, from -1000 to
			// 1000. It draws the selection as a full-height band and is read back through the
			// GraphSelectRange series index.
			Shape line = new Shape(tChartGraph.Chart);
			line.Style = ShapeStyles.Rectangle;
			line.Color = ColorInfo.Instance().GraphSelectColor;
			line.VertAxis = VerticalAxis.Right;

			line.Add(cursor.XValue, -1000.0);
			line.Add(cursor.XValue, 1000.0);

			// Draws the data first, then the over/under, user, invalid-area and sound markers on
			// top of it.
			this.SelectGraphProc().DrawGraph(tChartGraph, _AS60Project, _GraphIndex, this._AS60Project[_GraphIndex].Analysis.TimeLevelKind);
			this.SelectGraphProc().DrawOverUnderMarker(tChartGraph, _AS60Project, _GraphIndex);
			this.SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);
			this.SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);
			this.SelectGraphProc().DrawSoundMarker(tChartGraph, _AS60Project, _GraphIndex);

			this.InitDisplaySettings();

			this.InitHeader();

			this.SetCtrlRange();
			this.ClearCursor();
			this.SetCtrlSelectRange();
			this.ResetGraphYRange();
			this.SetListViewSize();

			this.DrawCursorInfo(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);
			this.DrawCursorGraphList(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);
			this.DrawOctaveGraphCursor();
			this.DrawlistViewSortMarkCursor();

			cursor = new CursorTool(tChartCursor.Chart);
			cursor.Series = tChartCursor.Series[0];
			cursor.Style = CursorToolStyles.Vertical;
			cursor.Pen.Color = ColorInfo.Instance().OctCursorColor;
			cursor.Pen.Width = 1;
			cursor.Snap = true;
			// The cursor chart's tool is active even before any data exists, while the other three
			// start inactive until a cursor is placed or a calculation is done.
			cursor.Active = true; //まだデータがない場合でもカーソルは使用可能とする

			cursor = new CursorTool(tChartCursorOct.Chart);
			cursor.Series = tChartCursorOct.Series[0];
			cursor.Style = CursorToolStyles.Vertical;
			cursor.Pen.Color = ColorInfo.Instance().OctCursorColor;
			cursor.Pen.Width = 1;
			cursor.Snap = true;
			cursor.Active = false; //まだカーソルを配置していない場合はカーソルは使用不可

			cursor = new CursorTool(tChartCalc.Chart);
			cursor.Style = CursorToolStyles.Vertical;
			cursor.Pen.Color = ColorInfo.Instance().OctCursorColor;
			cursor.Pen.Width = 1;
			cursor.Snap = true;
			cursor.Active = false; //まだ集計していない場合はカーソルを使用不可

			cursor = new CursorTool(tChartCalcOct.Chart);
			cursor.Style = CursorToolStyles.Vertical;
			cursor.Pen.Color = ColorInfo.Instance().OctCursorColor;
			cursor.Pen.Width = 1;
			cursor.Snap = true;
			cursor.Active = false; //まだ集計していない場合はカーソルを使用不可

			// Chooses the octave addition kind for both panels. Z-only data always uses the Z
			// kind. Otherwise the configured channel decides, and the "Lv" setting picks Lv kinds
			// while any other value picks Lva kinds. A channel other than X, Y or Z leaves both
			// fields unchanged.
			if (_AS60Project[_GraphIndex].Data.InformationData.VMChannel == VMChannel.Z)
			{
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
			else if (AS60Config.Instance().AnalysisConfig.VibrationLvLva == "Lv")
			{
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

			this._CursorControl = false;
			this.listViewCursor.Focus();
			this.SelectCursorList();

			this._CursorControlCalc = false;
			this.UpdateSelDispSeriesInCalc();

			this.ComboboxSetting();

			// With Z-only data both octave channels are forced to Z and channel switching is
			// disabled. The statistics channel button stays disabled here until Calc enables it
			// for XYZ data.
			if (_AS60Project[_GraphIndex].Data.InformationData.VMChannel == VMChannel.Z)
			{
				this._AS60Project[_GraphIndex].Analysis.OctaveCursorCh = VibrationChannel.Z;
				this._AS60Project[_GraphIndex].Analysis.OctaveCalculationCh = VibrationChannel.Z;
				buttonCursorChDisp.Enabled = false;
			}
			else
			{
				buttonCursorChDisp.Enabled = true;
			}
			buttonCalcChDisp.Enabled = false;

			textBoxCursorCh.Text = _AS60Project[_GraphIndex].Analysis.OctaveCursorChStr();
			textBoxCalcCh.Text = _AS60Project[_GraphIndex].Analysis.OctaveCalculationChStr();
			this._SelCh = this._AS60Project[_GraphIndex].Analysis.OctaveCursorCh;

			SendMessage(this.tChartGraph.Handle, WM_SETREDRAW, Win32True, 0);
			this.tChartGraph.Refresh();
		}

		/// <summary>
		/// Same as the three-argument overload with the length combo box cleared.
		/// </summary>
		public override void SetRangeDateTime(DateTime Start, DateTime End)
		{
            SetRangeDateTime(Start, End, true);
		}

        /// <summary>
        /// Stores the new review range and then refreshes the controls. The cursor is cleared
        /// before the selection range controls are reset. An index of -1 leaves the length combo
        /// box with no selection.
        /// </summary>
        public override void SetRangeDateTime(DateTime Start, DateTime End, bool ClearLengthComboBox)
		{
			_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = Start;
			_AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = End;

			SetCtrlRange();
			UpdateComboboxItems();
			ClearCursor();
			SetCtrlSelectRange();

            if (ClearLengthComboBox)
                this.comboBoxLength.SelectedIndex = -1;
		}

		/// <summary>
		/// Refreshes the same controls as SetRangeDateTime from the range already stored, and
		/// always clears the length combo box.
		/// </summary>
		public override void UpdateRangeDateTime()
		{
			SetCtrlRange();
			UpdateComboboxItems();
			ClearCursor();
			SetCtrlSelectRange();
            comboBoxLength.SelectedIndex = -1;
		}

		/// <summary>
		/// Pickers and fields are set before the cursor moves to the selection start. The drawing
		/// calls then read the new values, and all cursor panels are drawn at the start instant.
		/// </summary>
		public override void SetSelectRange(DateTime start, DateTime end)
		{
			this.dateTimePickerSelectStart.Value = start;
			this.dateTimePickerSelectEnd.Value = end;

			_SelectRangeStart = start;
			_SelectRangeEnd = end;

			SetCursorPos(_SelectRangeStart);

			DrawSelectRange();
			UpdateComboboxItems();
			DrawCursorInfo(_SelectRangeStart);
			DrawCursorGraphList(_SelectRangeStart);
			DrawOctaveGraphCursor();
			SelectCursorList();
		}

		private void SetCursorPos(DateTime cursorPos)
		{
			CursorTool cursor = (CursorTool)this.tChartGraph.Tools[0];
			cursor.XValue = cursorPos.ToOADate();
		}
	
		/// <summary>
		/// Resets the main chart's Y axis and makes both octave scales fresh copies of the analysis
		/// scale. The cursor charts and statistics charts then get their scale.
		/// </summary>
		public override void ResetGraphYRange()
		{
			this.SelectGraphProc().SetAxisY(tChartGraph, _AS60Project, _GraphIndex);
			_CursorScale.Assign(_AS60Project[_GraphIndex].Analysis.AnalysisScale);
			_CalcScale.Assign(_AS60Project[_GraphIndex].Analysis.AnalysisScale);
			
			this.SetOctaveGraphScale(tChartCursor, _CursorScale);
			this.SetOctaveGraphScale(tChartCursorOct, _CursorScale);
			this.SetOctaveGraphScale(tChartCalc, _CalcScale);
			this.SetOctaveGraphScale(tChartCalcOct, _CalcScale);
		}

		public override void SetDateNotation()
		{
			// Days is 0 for any span under 24 hours, so such a span shows only times on the axis.
			// Example: a span of 23:59:59 has Days 0 and gets "HH:mm:ss.fff".
			if ((_AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate - _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate).Days == 0)
				tChartGraph.Axes.Bottom.Labels.DateTimeFormat = "HH:mm:ss.fff";
			else
				tChartGraph.Axes.Bottom.Labels.DateTimeFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss.fff";

			dateTimePickerRangeStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
			dateTimePickerRangeEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
			dateTimePickerSelectStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
			dateTimePickerSelectEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
		}

		public override void ImageToClipboard()
		{
			SetGraphicClipboard(this.CreateGraphics(), this.ClientRectangle.Width, this.ClientRectangle.Height);
		}

		/// <summary>
		/// Orders the selection, then marks it as invalid or valid according to value. It redraws
		/// the invalid areas and raises the project-action and invalid-changed callbacks when set.
		/// </summary>
		public override void InvalidAreaControl(bool value)
		{
			if (_SelectRangeStart > _SelectRangeEnd)
			{
				DateTime temp = _SelectRangeStart;
				_SelectRangeStart = _SelectRangeEnd;
				_SelectRangeEnd = temp;
			}
			_AS60Project.InvalidArea(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, value);
			this.SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);

            if (OnProjectAction != null)
                OnProjectAction();
            if (OnInvalidChanged != null)
                OnInvalidChanged(_GraphIndex);
		}

		public override void DrawInvalidArea()
		{
			this.SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);
		}

		/// <summary>
		/// Orders the selection, then sets or clears a user marker over it, redraws markers and
		/// raises the project-action callback. The invalid-changed callback is not raised here.
		/// </summary>
		public override void UserMarkerControl(bool value)
		{
			if (_SelectRangeStart > _SelectRangeEnd)
			{
				DateTime temp = _SelectRangeStart;
				_SelectRangeStart = _SelectRangeEnd;
				_SelectRangeEnd = temp;
			}

			_AS60Project.UserMarkerArea(_GraphIndex, _SelectRangeStart, _SelectRangeEnd, value);
			this.SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);

			if (OnProjectAction != null)
				OnProjectAction();
		}

		public override void DrawMarker()
		{
			this.SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);
		}

		/// <summary>
		/// Converts all markers for this graph and redraws invalid areas, because the conversion is
		/// reported through OnInvalidChanged.
		/// </summary>
		public override void ChangeMarkerAll()
		{
			_AS60Project.MarkerConvert(_GraphIndex);
			this.SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);

			if (OnProjectAction != null)
				OnProjectAction();
            if (OnInvalidChanged != null)
                OnInvalidChanged(_GraphIndex);
		}

		/// <summary>
		/// Like ChangeMarkerAll but converts only for the given dSup.
		/// </summary>
		public override void ChangeMarker(DataSup dSup)
		{
			_AS60Project.MarkerConvert(_GraphIndex, dSup);
			this.SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);

			if (OnProjectAction != null)
				OnProjectAction();
            if (OnInvalidChanged != null)
                OnInvalidChanged(_GraphIndex);
		}

		/// <summary>
		/// Runs the statistics calculation over the ordered selection range against the stored data
		/// file. The panel is only drawn and enabled after a successful run.
		/// </summary>
		public override void Calc()
		{
			if (_SelectRangeStart > _SelectRangeEnd)
			{
				DateTime temp = _SelectRangeStart;
				_SelectRangeStart = _SelectRangeEnd;
				_SelectRangeEnd = temp;
			}

			string DataFileName = AS60Project.CurrentFolderName + AS60Project[this._GraphIndex].CurrentStoreDataFileName;

			DateTime start = this._SelectRangeStart;
			DateTime end = this._SelectRangeEnd;

			// The wait cursor and progress dialog are undone in the finally block, so both are
			// restored after success, an exception or the early return.
			Cursor temporary = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				RangeCalcProgressDialogShow();

				try
				{
					// The handler is attached on every call before Execute, and Execute receives
					// the graph's information data and report display settings copied in first.
					this._AnalysisiStatisticsData.TallyEvent += new TallyStatisticsData.TallyEventHandler(DoRangeCalcEventHandler);
					this._AnalysisiStatisticsData.InformationData.Assign(AS60Project[_GraphIndex].Data.InformationData);
					this._AnalysisiStatisticsData.ReportDisplay.Assign(AS60Project[_GraphIndex].Report.ReportDisplay);
					this._AnalysisiStatisticsData.Execute(start, end, DataFileName);
				}
				catch (TallyDataException tde)
				{
					// Only calculation errors and cancellation show a message. Any
					// TallyDataException returns without marking the calculation done or touching
					// the panel.
					if (tde.TallyException == TallyError.CalcError)
					{
						MessageBox.Show(Resources.LpCalcError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else if ( tde.TallyException == TallyError.Cancel)
					{
						MessageBox.Show(CommonResource.StoreCancel, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return;
				}
			}
			finally
			{
				RangeCalcProgressDialogClose();

				Cursor.Current = temporary;
			}

			this._CalcAlready = true;

			DrawCalcRange();
			DrawCalcInfo();
			UpdateComboboxItemsCalc();

			comboBoxCalcCalc.Enabled = true;
			buttonCalcCopy.Enabled = true;
			buttonCursorPointCalc.Enabled = true;
			// Channel switching for the statistics panel is allowed only for XYZ data.
			if (_AS60Project[_GraphIndex].Data.InformationData.VMChannel == VMChannel.XYZ)
			{
				buttonCalcChDisp.Enabled = true;
			}
			else
			{
				buttonCalcChDisp.Enabled = false;
			}

			// On the first successful calculation the timer is started once so the statistics
			// cursor is set after this method returns.
			if (this._FirstCursorCalc)
			{
				this._FirstCursorCalc = false;
				this.timerCalc.Enabled = true;
			}
		}

		/// <summary>
		/// Collapses the selection to one instant. The cursor and the select-range shape move to
		/// the same X, and the shape is cleared and given its two points again at that X.
		/// </summary>
		public override void SetCursor(DateTime CursorPos)
		{
			this._SelectRangeStart = CursorPos;
			this._SelectRangeEnd = CursorPos;

			CursorTool cursor = (CursorTool)this.tChartGraph.Tools[0];
			cursor.XValue = CursorPos.ToOADate();

			Shape line = (Shape)this.tChartGraph.Chart.Series[AnalysisConstVX57RT.GraphSelectRange];
			line.Clear();
			line.Add(cursor.XValue, -1000.0);
			line.Add(cursor.XValue, 1000.0);

			DrawSelectRange();
			UpdateComboboxItems();
			DrawCursorInfo(CursorPos);
			DrawCursorGraphList(CursorPos);
			DrawOctaveGraphCursor();
			SelectCursorList();
		}
        #endregion
    }
}
