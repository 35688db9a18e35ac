/*
 * Writes a loaded recording to a delimited text file, with one public exporter per instrument
 * family, all built on one flow. Each exporter turns the requested start time into a lower time
 * bound and a record index, loads the source through AS60ConversionReadFile, opens the target in
 * the configured encoding, and writes HeaderWrite's common header and a column-heading line. It
 * then seeks and writes one line or block per record until endDate or a cancel. The helpers write
 * through the shared _WriteText field, so they must run only after an exporter has opened it.
 * Headings and value cells are picked by the same per-column flags.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;

namespace Drameza.ELVERIX.AS60.DataProcess
{
	/// <summary>
	/// Holds one recording and its column choices across export calls. The public Output methods
	/// are separate entry points that share the writer field and the cancel flag, so two exports on
	/// the same instance must not run at the same time. Each method opens, fills and closes its own
	/// file, and reads everything it needs from _Items.InformationData.
	/// </summary>
	public class AS60DataOutputFile
	{
		/// <summary>
		/// The source of all metadata, item layouts and supplement lists. InformationData is read
		/// for every decision in the exporters, from the start-position arithmetic to which flag
		/// columns exist and which channels are written.
		/// </summary>
		private AS60ConversionData _Items;
		/// <summary>
		/// Assigned by each exporter when it opens the target file, and written to by HeaderWrite
		/// and the heading and row code. A normal run closes it at the end, but the field keeps
		/// pointing at that closed writer until the next export on this instance assigns a new one.
		/// </summary>
		private StreamWriter _WriteText;
		/// <summary>
		/// Static, so a single flag serves every instance: SetFileOutputCancel on any instance
		/// stops whichever export is in its record loop. Each exporter sets it back to false on
		/// entry, so a cancel requested before an export starts has no effect on that export.
		/// </summary>
		private static bool _Canceld;

		/// <summary>
		/// Label table indexed by OutPutTextType. It supplies every fixed heading in this class,
		/// such as the date, time, flag and marker column names and the header-line captions.
		/// </summary>
		private OutPutText _OutPutText = new OutPutText();
        /// <summary>
        /// Read once, when the instance is created, from the configured break word. Later
        /// configuration changes do not reach this field, while MeasToString reads the break word
        /// again on each call to pick its millisecond separator.
        /// </summary>
        private String _Splitter = StringAdapter.BreakWordToSplitter();

        /// <summary>
        /// Its CalcItem list holds one selection flag per column. The exporters index it with a
        /// running counter that advances once per column they visit, so the position of a flag
        /// depends on the order in which each exporter walks its items.
        /// </summary>
        private ProjectAnalysis _Analysis;

		/// <summary>
		/// Takes effect at the next record. Each record loop polls the flag before reading, right
		/// after Application.DoEvents has let the UI handle pending messages, such as a click that
		/// calls this method. Rows already written stay, and the file is closed as on normal
		/// completion.
		/// </summary>
		public void SetFileOutputCancel()
		{
			// Only sets the flag. An exporter clears it again when it starts, so a call made while
			// no export runs is discarded by the next one.
			_Canceld = true;
		}

		/// <summary>
		/// Keeps both objects for later export calls. Nothing is read from them here, and the same
		/// pair serves every Output method called on this instance.
		/// </summary>
		public AS60DataOutputFile(AS60ConversionData value,ProjectAnalysis analysis)
		{
			// All exporters take metadata, item lists and supplement lists from this object's
			// InformationData.
			_Items = value;
			// Consulted through CalcItem for column selection by most exporters; the vibration
			// exporters use the items' own Disp flags instead.
			_Analysis = analysis;
		}

		/// <summary>
		/// Flat layout: one line per record with date, measurement time, the selected item values
		/// and six flag cells (Over, Under, Invalid, Marker1, Marker2, UserMarker). Its interval
		/// branch in the start search applies only to NL42-series machines, so Leq data with
		/// intervals from other machines goes through the sampling branch, where a holds the
		/// interval time.
		/// </summary>
		public void OutputDataFile(DateTime startDate, DateTime endDate,string loadfileName,string fileName,float[] dispLN)
		{
			// ファイル名指定
            AS60ConversionReadFile read = new AS60ConversionReadFile();
            long i;
            String strDirectory;
            String str = "";
			
            // Cleared so that a cancel left over from an earlier export does not stop this one at
            // its first record.
            _Canceld = false;
            try
            {
                //読み込みを行うもとのファイルを設定

                long Count;
                DateTime EndDate;
                DateTime dt;
                Double a;

                // The step for turning record indexes into times: the interval time when the data
                // is Leq with intervals, otherwise the sampling cycle. For example, index 5 with a
                // = 1000 gives AddDateTimeSampling(StartDate, 5000).
                if ((_Items.InformationData.GetIntervalTime > 0) &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    a = _Items.InformationData.GetIntervalTime;
                }
                else
                {
                    a = _Items.InformationData.GetSamplingCycle;
                }

                #region "  再生開始位置検索  "
                // Aligns the start to an interval boundary. pos counts whole intervals from
                // StartDate to startDate. If startDate lies within the time-setting window that
                // opens at that boundary, the start comes from GetCurrentIndex; otherwise it moves
                // to the next boundary, so an interval that is only partly covered is left out.
                if (Common.IsNL42Series(_Items.InformationData.MachineName) &&
                        _Items.InformationData.GetIntervalTime > 0 &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    Int64 index;                                    //検索位置
                    TimeSpan Ts;
                    long pos;
                    double interval;
                    DateTime startDt;

                    // Used as the divisor against TotalMilliseconds below, so it is taken to be in
                    // milliseconds, the same unit AddDateTimeSampling then receives through pos *
                    // interval.
                    interval = _Items.InformationData.GetIntervalTime;

                    //読込む位置を見つける
                    index = _Items.InformationData.GetCurrentIndex(startDate);           //現在位置の検索

                    Ts = startDate - _Items.InformationData.StartDate;                   //差分を取る
                    // The cast truncates. With interval 600000 and startDate 25 minutes after
                    // StartDate, TotalMilliseconds is 1500000, so pos is 2 and dt is the boundary
                    // 20 minutes after StartDate. A startDate before StartDate gives a small
                    // negative quotient that truncates toward zero.
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    // Closes the window that opens at dt. Continuing the example with a 5-minute
                    // time setting, EndDate is 25 minutes after StartDate.
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    // Both ends are inclusive. In the example, a startDate exactly 25 minutes
                    // after StartDate is inside the window and keeps the current interval. A
                    // startDate at 27 minutes is outside it and moves to the boundary at 30
                    // minutes.
                    if (dt <= startDate && EndDate >= startDate)                                              //位置のチェック
                    {
                        // Inside the window the start is the record GetCurrentIndex chose. Here a
                        // equals the interval time, because this branch requires Leq data with an
                        // interval.
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    index * a);
                        EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    startDt, _Items.InformationData.GetSamplingCycle);
                    }
                    else                                                            //位置が違っていればインターバルを足す
                    {
                        // Outside the window the start is the next boundary: (pos + 1) * interval,
                        // which is 30 minutes in the example.
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (pos + 1) * interval);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);             //終了位置の検索

                    Ts = endDate - _Items.InformationData.StartDate;                     //差分を取る
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    // dt is reassigned here from endDate to the interval boundary at or before
                    // endDate, and then set back to startDt, the value derived from startDate,
                    // which sets Count and the lower bound of the row filter below.
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    // From here on dt is the lower bound for both the seek index and the
                    // per-record filter.
                    dt = startDt;

                }
                else if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.LXS)
                {
                    Int64 index;                                                    //検索位置
                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    // LXS data starts exactly at startDate, with no rounding to a record or
                    // interval; the per-record filter below removes anything earlier.
                    dt = startDate;
                }
                else
                {
                    Int64 index;                                                    //検索位置

                    // Starts from the record GetCurrentIndex picks for startDate and rebuilds its
                    // time as StartDate plus index * a, so dt lands on that record's grid point.
                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a);

                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt,
                                _Items.InformationData.GetSamplingCycle);
                    // When the data has an interval time and startDate lies past the end of the
                    // picked record (dt plus one sampling cycle), the start moves to the next
                    // index. With a = 1000 and a 1000 sampling cycle, index 5 spans 5000 to 6000,
                    // so a start at 6500 moves dt to 6000.
                    if (startDate > EndDate && _Items.InformationData.GetIntervalTime > 0)
                    {
                        dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (index + 1) * a);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a + _Items.InformationData.GetSamplingCycle);
                }
                // The seek index is derived from the final dt, so the seek and the row filter
                // agree. A negative result is clamped to 0 just before seeking.
                Count = _Items.InformationData.GetCurrentIndex(dt);
                #endregion

                // Loads the source with the item layout from InformationData. Failure throws
                // NonFile before any output file is created or changed.
                if (read.LoadFromFile(loadfileName, _Items.InformationData.DataItem) == false)
                {
                    throw new StoreDataException(StoreError.NonFile);    //ファイル無し
                }

                // Makes sure the target folder exists. File.Exists reports false for a folder
                // path, so CreateDirectory is always reached; it leaves an existing folder as is
                // and creates any missing parent folders.
                strDirectory = Path.GetDirectoryName(fileName);
                if (File.Exists(strDirectory) == false)
                {
                    Directory.CreateDirectory(strDirectory);
                }
                #region "ターゲット"
                // Opens the target with append off, so an existing file is overwritten. Shift_JIS
                // is used only for the SJIS setting and UTF-8 for any other. Any failure here,
                // such as a bad path or a locked file, is replaced by a SaveError
                // StoreDataException, and the original exception is not passed on.
                try
                {
                    OutputCode oc = AS60Config.Instance().CommonConfig.OutputCode;
                    if (oc == OutputCode.SJIS)
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
                    }
                    else
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("utf-8"));
                    }
                }
                catch
                {
                    throw new StoreDataException(StoreError.SaveError);     //要求ファイル名作成不可
                }
                #endregion

                #region="ヘッダ部書き込み"
                // Must come after the writer is opened, because HeaderWrite writes through
                // _WriteText. false leaves out the analysis-mode line.
                HeaderWrite(false);
                #endregion

                // True when the configuration asks for every column. Each selection test below is
                // then true whatever the CalcItem flag holds.
                Boolean OutputTarget = AS60Config.Instance().CommonConfig.SelInterOutTarget == SelInterOutTarget.All ? true : false;
                // Running index into _Analysis.CalcItem. It advances for every item tested,
                // written or not, so heading and value loops must test the same items in the same
                // order for the columns to line up.
                int count = 0;
                // The heading line starts with the date and measurement-time columns, matching the
                // first two cells of each row.
                str = _OutPutText.OutputText[OutPutTextType.DateTime] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.MeasTime] + _Splitter;
                foreach (CalcItemsBase item in _Items.InformationData.DataItem.Items)
                {
                    // The heading stops at the first NoData item, so no item after it gets a
                    // heading.
                    if (item.Index == DataKind.NoData)
                    {
                        break;
                    }
                    if (_Analysis.CalcItem[count++] || OutputTarget)
                    {
	                    // An EU item is headed by the recording's AnotherUnit text rather than a
	                    // kind label.
	                    if (item.Index == DataKind.EU)
		                {
	                        str += _Items.InformationData.AnotherUnit + _Splitter;
		                }
	                    else
		                {
	                        // Other items are headed by their display label; dispLN is passed to
	                        // DataKindToStrDisp along with the kind.
	                        str += StringAdapter.DataKindToStrDisp(item.Index, false,dispLN) + _Splitter;
		                }
	                }
                }

                // Adds six headings (Over, Under, Invalid, Marker1, Marker2, UserMarker) matching
                // the six flag cells per row. The last heading has no trailing splitter.
                str += SupDataWriteString(false);
                _WriteText.WriteLine(str);

                // Clamps the seek position. Earlier records are still filtered out by time, so
                // seeking to 0 only costs extra reads.
                if (Count < 0)
                {
                    Count = 0;
                }

                //読み込みを始める場所まで移動
                read.SeekPos(Count);

                StringBuilder sb = new StringBuilder(1024);
                // i only limits the reads: each ReadItem returns the next record after the seek,
                // so at most DataCount minus Count records are read.
                for (i = Count; i < read.DataCount; i ++)
                {
                    if (_Canceld == true)
                    {
                        break;
                    }
                    // Lets the UI process pending messages once per record. This is what lets a
                    // cancel click run during the export, and it also means other UI handlers can
                    // run in the middle of this loop.
                    Application.DoEvents();

                    AS60ConversionItem packData = read.ReadItem();
                    // Skips records before dt, which removes the part of an interval or sample
                    // that the start search left out. Records whose MeasTime equals
                    // TimeSpan.MinValue are skipped too and produce no row.
                    if (packData.EventDateTime < dt || packData.MeasTime == TimeSpan.MinValue)
                    {
                        continue;
                    }

                    // A record exactly at endDate is still written. The first record later than
                    // endDate ends the loop, and any records after it are not read.
                    if (endDate < packData.EventDateTime)
                    {
                        break;
                    }
                    // ORs the flags from Common.SetSupplement into the record's own Supplement
                    // before the row is built.
                    packData.Supplement |= Common.SetSupplement(packData.Supplement);

                    // Date and measurement time come first, each followed by the splitter, as in
                    // the heading.
                    sb.Append(Common.DateTimeToString(packData.EventDateTime,true)).Append(_Splitter);
                    sb.Append(MeasToString(packData.MeasTime)).Append(_Splitter);
                    // Restarts the CalcItem index for each record so the same flags pick the same
                    // columns on every row.
                    count = 0;
                    foreach (CalcItemsBase item in _Items.InformationData.DataItem.Items)
                    {
		                if (_Analysis.CalcItem[count++] || OutputTarget)
		                {
                            //Contents Change
                            if (_Items.InformationData.DataType == StoreDataType.dB)
                            {
                                sb.Append(StringAdapter.MeasDataToString(packData.GetCalcItems(item.Index))).Append(_Splitter);
                            }
                            else
                            {
                                sb.Append(StringAdapter.EURealDataToString(packData.GetCalcItems(item.Index))).Append(_Splitter);
                            }
	                    }
                    }
                    // Each flag cell holds "o" when the record's EventDateTime is in that
                    // supplement list. The order matches the headings from
                    // SupDataWriteString(false), and each row ends with a splitter.
                    sb.Append(SupDataString(_Items.InformationData.OverDataList.IsExist(packData.EventDateTime))).Append(_Splitter);
                    sb.Append(SupDataString(_Items.InformationData.UnderDataList.IsExist(packData.EventDateTime))).Append(_Splitter);
                    sb.Append(SupDataString(_Items.InformationData.InvalidList.IsExist(packData.EventDateTime))).Append(_Splitter);
                    sb.Append(SupDataString(_Items.InformationData.Marker1List.IsExist(packData.EventDateTime))).Append(_Splitter);
                    sb.Append(SupDataString(_Items.InformationData.Marker2List.IsExist(packData.EventDateTime))).Append(_Splitter);
                    sb.Append(SupDataString(_Items.InformationData.UserMarkerList.IsExist(packData.EventDateTime))).Append(_Splitter);
                    // Setting Length to 0 clears the builder but keeps its capacity, so one
                    // 1024-character buffer serves every row.
                    _WriteText.WriteLine(sb.ToString());
                    sb.Length = 0;
                }
                
                // Reached after the last record, after endDate is passed, or after a cancel, so a
                // cancelled export still leaves a closed file with its rows so far.
                _WriteText.Close();
                _WriteText.Dispose();
            }
            finally
            {
                // Runs on success, cancel or exception, including the NonFile and SaveError
                // throws, so the source reader is released in each case.
                read.Close();
            }
		}

		/// <summary>
		/// Channel-grouped layout. Main, Sub1, Sub2 and Sub3 item columns appear in that order,
		/// each group followed by its own Over and Under flags, then Invalid, four markers and
		/// UserMarker. Unlike OutputDataFile, the interval branch of the start search applies to
		/// any machine with Leq interval data.
		/// </summary>
		public void OutputNL43DataFile(DateTime startDate, DateTime endDate,string loadfileName,string fileName,float[] dispLN)
		{
			// ファイル名指定
            AS60ConversionReadFile read = new AS60ConversionReadFile();
            long i;
            String strDirectory;
            String str = "";
			
            // Cleared so a cancel left over from an earlier export does not stop this one.
            _Canceld = false;
            try
            {
                //読み込みを行うもとのファイルを設定

                long Count;
                DateTime EndDate;
                DateTime dt;
                Double a;

                // As in OutputDataFile: the interval time for Leq data with intervals, else the
                // sampling cycle.
                if ((_Items.InformationData.GetIntervalTime > 0) &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    a = _Items.InformationData.GetIntervalTime;
                }
                else
                {
                    a = _Items.InformationData.GetSamplingCycle;
                }

                #region "  再生開始位置検索  "
                // The same interval alignment as in OutputDataFile, without the NL42 check: pos
                // whole intervals are counted to startDate, the time-setting window is tested, and
                // the start moves to the next boundary when startDate lies outside it.
                if (_Items.InformationData.GetIntervalTime > 0 &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    Int64 index;                                    //検索位置
                    TimeSpan Ts;
                    long pos;
                    double interval;
                    DateTime startDt;

                    interval = _Items.InformationData.GetIntervalTime;

                    //読込む位置を見つける
                    index = _Items.InformationData.GetCurrentIndex(startDate);           //現在位置の検索

                    Ts = startDate - _Items.InformationData.StartDate;                   //差分を取る
                    // Truncating division. For example, startDate 95 seconds after StartDate with
                    // interval 60000 gives pos = 1 and a boundary at 60 seconds.
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    // Continuing that example with a 30-second time setting, the window runs from
                    // 60 to 90 seconds. 95 is outside it, so the start becomes the boundary at 120
                    // seconds.
                    if (dt <= startDate && EndDate >= startDate)                                              //位置のチェック
                    {
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    index * a);
                        EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    startDt, _Items.InformationData.GetSamplingCycle);
                    }
                    else                                                            //位置が違っていればインターバルを足す
                    {
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (pos + 1) * interval);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);             //終了位置の検索

                    Ts = endDate - _Items.InformationData.StartDate;                     //差分を取る
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    // dt is reassigned here from endDate to the interval boundary at or before
                    // endDate, and then set back to startDt, the value derived from startDate,
                    // which sets Count and the lower bound of the row filter below.
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    dt = startDt;

                }
                else if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.LXS)
                {
                    Int64 index;                                                    //検索位置
                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    // LXS data starts exactly at startDate, with no alignment.
                    dt = startDate;
                }
                else
                {
                    Int64 index;                                                    //検索位置

                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a);

                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt,
                                _Items.InformationData.GetSamplingCycle);
                    // With an interval time present, a start past the picked record's span moves
                    // to the next index, as in OutputDataFile.
                    if (startDate > EndDate && _Items.InformationData.GetIntervalTime > 0)
                    {
                        dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (index + 1) * a);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a + _Items.InformationData.GetSamplingCycle);
                }
                // The seek index is taken from the final dt; a negative value is clamped to 0
                // before the seek.
                Count = _Items.InformationData.GetCurrentIndex(dt);
                #endregion

                // A failed load throws NonFile before the target is touched.
                if (read.LoadFromFile(loadfileName, _Items.InformationData.DataItem) == false)
                {
                    throw new StoreDataException(StoreError.NonFile);    //ファイル無し
                }

                strDirectory = Path.GetDirectoryName(fileName);
                // File.Exists is false for a folder path, so CreateDirectory is always called; it
                // creates the folder or leaves an existing one as is.
                if (File.Exists(strDirectory) == false)
                {
                    Directory.CreateDirectory(strDirectory);
                }
                #region "ターゲット"
                // Overwrites the target in Shift_JIS or UTF-8. Any open failure becomes a
                // SaveError StoreDataException.
                try
                {
                    OutputCode oc = AS60Config.Instance().CommonConfig.OutputCode;
                    if (oc == OutputCode.SJIS)
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
                    }
                    else
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("utf-8"));
                    }
                }
                catch
                {
                    throw new StoreDataException(StoreError.SaveError);     //要求ファイル名作成不可
                }
                #endregion

                #region="ヘッダ部書き込み"
                // Writes the common header through the writer opened just above.
                HeaderWrite(false);
                #endregion

                Boolean OutputTarget = AS60Config.Instance().CommonConfig.SelInterOutTarget == SelInterOutTarget.All ? true : false;
                int count = 0;
                str = _OutPutText.OutputText[OutPutTextType.DateTime] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.MeasTime] + _Splitter;
                // Four buckets by Addition; an item with any other Addition gets no heading. The
                // heading walks the buckets in order while each row walks Items in its own order,
                // and both advance the CalcItem index, so they match only when Items already lists
                // Main, Sub1, Sub2, then Sub3 items.
                List<CalcItemsBase>[] calcitems = new List<CalcItemsBase>[]{ new List<CalcItemsBase>(), new List<CalcItemsBase>(), 
                                                                new List<CalcItemsBase>(), new List<CalcItemsBase>() };
                foreach (CalcItemsBase item in _Items.InformationData.DataItem.Items)
                {
                    if (item.Addition == DataAdditionKind.Main)
                    {
                        calcitems[0].Add(item);
                    }
                    else if (item.Addition == DataAdditionKind.Sub1)
                    {
                        calcitems[1].Add(item);
                    }
                    else if (item.Addition == DataAdditionKind.Sub2)
                    {
                        calcitems[2].Add(item);
                    }
                    else if (item.Addition == DataAdditionKind.Sub3)
                    {
                        calcitems[3].Add(item);
                    }
                }
                for (int j = 0; j < calcitems.Count(); j++)
                {
                    // An empty bucket adds nothing, not even its Over and Under headings, which
                    // matches rows: those only add flags for channels that occur in Items.
                    if (calcitems[j].Count != 0)
                    {
                        foreach (CalcItemsBase item in calcitems[j])
                        {
                            if (item.Index == DataKind.NoData)
                            {
                                // A NoData item ends only this bucket's headings. The bucket's
                                // Over and Under headings are still added below.
                                break;
                            }
                            if (_Analysis.CalcItem[count++] || OutputTarget)
                            {
                                if (item.Index == DataKind.EU)
                                {
                                    str += _Items.InformationData.AnotherUnit + _Splitter;
                                }
                                else
                                {
                                    // Each heading is prefixed by the Addition name and a space,
                                    // so the same quantity on two channels gets two distinct
                                    // headings.
                                    str += item.Addition + " " + StringAdapter.DataKindToStrDisp(item.Index, false, dispLN) + _Splitter;
                                }
                            }
                        }
                        // The bucket's Over and Under headings, chosen from the Addition of its
                        // first item. That item exists because empty buckets are skipped.
                        str += SupDataNL43WriteString (false,calcitems[j][0].Addition);
                    }
                }
                // Invalid, Marker1 to Marker4 and UserMarker headings, the last one without a
                // trailing splitter.
                str += SupDataNL43WriteString();
                _WriteText.WriteLine(str);

                if (Count < 0)
                {
                    Count = 0;
                }

                //読み込みを始める場所まで移動
                read.SeekPos(Count);

                StringBuilder sb = new StringBuilder(1024);
                // Reads from the seek position, filtering by time and stopping after endDate or a
                // cancel, as in OutputDataFile.
                for (i = Count; i < read.DataCount; i ++)
                {
                    if (_Canceld == true)
                    {
                        break;
                    }
                    Application.DoEvents();

                    AS60ConversionItem packData = read.ReadItem();
                    // Records before dt or with MeasTime equal to TimeSpan.MinValue give no row.
                    if (packData.EventDateTime < dt || packData.MeasTime == TimeSpan.MinValue)
                    {
                        continue;
                    }

                    // Records at endDate are included; the first later record ends the export.
                    if (endDate < packData.EventDateTime)
                    {
                        break;
                    }
                    packData.Supplement |= Common.SetSupplement(packData.Supplement);

                    sb.Append(Common.DateTimeToString(packData.EventDateTime,true)).Append(_Splitter);
                    sb.Append(MeasToString(packData.MeasTime)).Append(_Splitter);
                    count = 0;
                    // isFirst and preAdditionKind track the channel of the previous item, so a
                    // channel's Over and Under flags are written as soon as the next channel
                    // begins. changeKind keeps the last item's channel for the flags after the
                    // loop.
                    bool isFirst = true;
                    DataAdditionKind preAdditionKind = DataAdditionKind.NoData;
                    DataAdditionKind changeKind = DataAdditionKind.NoData;
                    foreach (CalcItemsBase item in _Items.InformationData.DataItem.Items)
                    {
                        if (isFirst)
                        {
                            preAdditionKind = item.Addition;
                            isFirst = false;
                        }
                        // Trace for Items Main a, Main b, Sub1 c: at c the Addition changes, so
                        // Main's Over and Under are added after b's value, then c's value. After
                        // the loop Sub1's flags close the row, giving a, b, MainOver, MainUnder,
                        // c, Sub1Over, Sub1Under, as in the heading.
                        if (preAdditionKind != item.Addition)
                        {
                            // Maps the Addition to the sound channel whose over and under lists
                            // are checked at this record's time.
                            SoundChannel soundchannel = _Items.InformationData.DataAdditionalKindToSoundChannel(preAdditionKind);
		                    sb.Append(SupDataString(_Items.InformationData.OverDataSoundList(soundchannel).IsExist(packData.EventDateTime))).Append(_Splitter);
                            sb.Append(SupDataString(_Items.InformationData.UnderDataSoundList(soundchannel).IsExist(packData.EventDateTime))).Append(_Splitter);
                            preAdditionKind = item.Addition;
                        }
                        // The flags above are written whatever the selection says; only value
                        // cells depend on CalcItem and OutputTarget.
                        if (_Analysis.CalcItem[count++] || OutputTarget)
		                {
                            //Contents Change
                            if (_Items.InformationData.DataType == StoreDataType.dB)
                            {
                                // Values are looked up by kind and channel, so the same kind on
                                // two channels gives two cells.
                                sb.Append(StringAdapter.MeasDataToString(packData.GetCalcItems(item.Index,item.Addition))).Append(_Splitter);
                            }
                            else
                            {
                                sb.Append(StringAdapter.EURealDataToString(packData.GetCalcItems(item.Index, item.Addition))).Append(_Splitter);
                            }
	                    }
                        // Records the Addition of every item, selected or not, so after the loop
                        // it names the last channel in Items.
                        changeKind = item.Addition;
                    }
                    {
                        // Flags for the last channel, which the change test inside the loop never
                        // reaches.
                        SoundChannel soundchannel = _Items.InformationData.DataAdditionalKindToSoundChannel(changeKind);
                        sb.Append(SupDataString(_Items.InformationData.OverDataSoundList(soundchannel).IsExist(packData.EventDateTime))).Append(_Splitter);
                        sb.Append(SupDataString(_Items.InformationData.UnderDataSoundList(soundchannel).IsExist(packData.EventDateTime))).Append(_Splitter);
                    }
                    // The remaining six flag cells, in the order of the SupDataNL43WriteString
                    // headings.
                    sb.Append(SupDataString(_Items.InformationData.InvalidList.IsExist(packData.EventDateTime))).Append(_Splitter);
                    sb.Append(SupDataString(_Items.InformationData.Marker1List.IsExist(packData.EventDateTime))).Append(_Splitter);
                    sb.Append(SupDataString(_Items.InformationData.Marker2List.IsExist(packData.EventDateTime))).Append(_Splitter);
                    sb.Append(SupDataString(_Items.InformationData.Marker3List.IsExist(packData.EventDateTime))).Append(_Splitter);
                    sb.Append(SupDataString(_Items.InformationData.Marker4List.IsExist(packData.EventDateTime))).Append(_Splitter);
                    sb.Append(SupDataString(_Items.InformationData.UserMarkerList.IsExist(packData.EventDateTime))).Append(_Splitter);
                    // One line per record, then the builder is cleared for the next.
                    _WriteText.WriteLine(sb.ToString());
                    sb.Length = 0;
                }
                
                // Closes the file after the last record, after endDate, or after a cancel.
                _WriteText.Close();
                _WriteText.Dispose();
            }
            finally
            {
                // Releases the source on every path, including a thrown StoreDataException.
                read.Close();
            }
		}

		/// <summary>
		/// Layout for real-time analyzers with band data. Leq data gives one line per record; other
		/// data gives a block per record with one line per display kind, then optional Ly lines and
		/// the flag lines. SXA1RT Leq data starts exactly at startDate, and when an interval list
		/// exists its seek index comes from GetSXA1RTIndex.
		/// </summary>
		public void OutputRTDataFile(DateTime startDate, DateTime endDate,string loadFileName,string fileName,float[] dispLN)
		{
			// ファイル名指定
            AS60ConversionReadFile read = new AS60ConversionReadFile();
            long i;
            String strDirectory;
            String str = "";

            // Cleared so an earlier cancel does not stop this export.
            _Canceld = false;
            try
            {
                //読み込みを行うもとのファイルを設定

                long Count;
                DateTime EndDate;
                DateTime dt;

                double a;

                // The index-to-time step, as in the other exporters.
                if ((_Items.InformationData.GetIntervalTime > 0) &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    a = _Items.InformationData.GetIntervalTime;
                }
                else
                {
                    a = _Items.InformationData.GetSamplingCycle;
                }

                #region "  再生開始位置検索  "
                // SXA1RT Leq data with an interval time is not aligned to boundaries; dt is
                // startDate itself.
                if (_Items.InformationData.MachineName == MachineType.SXA1RT &&
                        _Items.InformationData.GetIntervalTime > 0 &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    Int64 index;
                    index = _Items.InformationData.GetCurrentIndex(startDate);           //現在位置の検索
                    dt = startDate;
                }
                else if (_Items.InformationData.GetIntervalTime > 0 &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    Int64 index;                                    //検索位置
                    TimeSpan Ts;
                    long pos;
                    double interval;
                    DateTime startDt;

                    interval = _Items.InformationData.GetIntervalTime;

                    //読込む位置を見つける
                    index = _Items.InformationData.GetCurrentIndex(startDate);           //現在位置の検索

                    Ts = startDate - _Items.InformationData.StartDate;                   //差分を取る
                    // Truncating division gives the number of whole intervals before startDate.
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    // An inclusive window test; a start outside the time-setting window moves to
                    // the next boundary.
                    if (dt <= startDate && EndDate >= startDate)                                              //位置のチェック
                    {
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    index * a);
                        EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    startDt, _Items.InformationData.GetSamplingCycle);
                    }
                    else                                                            //位置が違っていればインターバルを足す
                    {
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (pos + 1) * interval);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);             //終了位置の検索

                    Ts = endDate - _Items.InformationData.StartDate;                     //差分を取る
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    // dt is reassigned here from endDate to the interval boundary at or before
                    // endDate, and then set back to startDt, the value derived from startDate,
                    // which sets Count and the lower bound of the row filter below.
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    dt = startDt;

                }
                else if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.LXS)
                {
                    // LXS data starts exactly at startDate.
                    Int64 index;                                                    //検索位置
                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    dt = startDate;
                }
                else if (_Items.InformationData.GetIntervalTime > 0 &&
                            _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq &&
                            _Items.InformationData.MachineName == MachineType.SXA1RT &&
                            _Items.InformationData.SamplingCycle != "Off")
                {//SXA-1RTのインターバル１個目
                    dt = startDate;
                }
                else if (_Items.InformationData.MachineName == MachineType.SXA1RT &&
                    _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq &&
                    _Items.InformationData.SXA1IntervalList.Count > 0)
                {//SXA-1RTのインターバル２個目以降
                    dt = startDate;
                }
                else
                {
                    // The sampling-cycle case: dt is rounded to the record grid and moved one step
                    // on when startDate lies past the picked record's span with an interval time
                    // present.
                    Int64 index;                                                    //検索位置

                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a);

                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt,
                                _Items.InformationData.GetSamplingCycle);
                    if (startDate > EndDate && _Items.InformationData.GetIntervalTime > 0)
                    {
                        dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (index + 1) * a);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a + _Items.InformationData.GetSamplingCycle);
                }

                SupDataItem sup;
                // For SXA1RT Leq data with an interval list, the seek index comes from
                // GetSXA1RTIndex. If startDate falls in a listed interval, the index is that of
                // the interval's EndDate; otherwise it is the index of startDate. Every other case
                // uses GetCurrentIndex on dt.
                if(_Items.InformationData.MachineName == MachineType.SXA1RT &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq &&
                        _Items.InformationData.SXA1IntervalList.Count > 0)
                {
                    if(_Items.InformationData.SXA1IntervalList.IsExist(startDate))
                    {
                        sup = new SupDataItem();
                        // IsExistData returns the list entry that holds startDate; its EndDate
                        // sets the seek position.
                        sup = _Items.InformationData.SXA1IntervalList.IsExistData(startDate);
                        Count = _Items.InformationData.GetSXA1RTIndex(sup.EndDate);
                    }
                    else
                    {
                        Count = _Items.InformationData.GetSXA1RTIndex(startDate);
                    }
                }
                else
                {
                    Count = _Items.InformationData.GetCurrentIndex(dt);
                }
                #endregion

                // A failed load throws NonFile before the output file exists.
                if (read.LoadFromFile(loadFileName, _Items.InformationData.DataItem) == false)
                {
                    throw new StoreDataException(StoreError.NonFile);    //ファイル無し
                }

                // The target folder is created when missing; CreateDirectory does nothing to an
                // existing one.
                strDirectory = Path.GetDirectoryName(fileName);
                if (File.Exists(strDirectory) == false)
                {
                    Directory.CreateDirectory(strDirectory);
                }
                #region "ターゲット"
                // Opens the target for overwrite in the configured encoding; any failure becomes
                // SaveError.
                try
                {
                    OutputCode oc = AS60Config.Instance().CommonConfig.OutputCode;
                    if (oc == OutputCode.SJIS)
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
                    }
                    else
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("utf-8"));
                    }
                }
                catch
                {
                    throw new StoreDataException(StoreError.SaveError);     //要求ファイル名作成不可
                }
                #endregion

                #region="ヘッダ部書き込み"
                // true adds the analysis-mode line after the timing line.
                HeaderWrite(true);
                #endregion

                DataAdditionKind[] octBandList;

                DataKind frequency_weight;
                DataKind sub_weight;
                DataKind band_weight;

                // True when every column is to be written whatever the CalcItem flags say.
                Boolean OutputTarget = AS60Config.Instance().CommonConfig.SelInterOutTarget == SelInterOutTarget.All ? true : false;

                int count = 0;
                // Weighting kinds are built by joining "L" with a frequency and a time weighting
                // name and parsing the result: for example "A" and "F" give "LAF". The main kind
                // also limits SXA1RT items below.
                frequency_weight = Common.StringToDataKind("L" + _Items.InformationData.AttributeFreq + _Items.InformationData.AttributeTime);
                if (_Items.InformationData.MachineName == MachineType.SXA1RT)
                {
                    // SXA1RT has no Sub weighting, so NoData is used for the Sub heading.
                    sub_weight = DataKind.NoData;
                }
                else
                {
                    sub_weight = Common.StringToDataKind("L" + _Items.InformationData.Sub_Frequency + _Items.InformationData.Sub_Time);
                }
                // Appended in parentheses after every band heading.
                band_weight = Common.StringToDataKind("L" + _Items.InformationData.Band_Frequency + _Items.InformationData.Band_Time);

                // AnalysisMode is matched as exact strings. A mode that matches none keeps this
                // default list, and within the "Octave" and "1/3 Octave" modes the machine picks
                // the list.
                octBandList = CommonConst.Octave1List;
                if (_Items.InformationData.AnalysisMode == "Octave")
                {
                    if (_Items.InformationData.MachineName == MachineType.NX62RT)
                    {
                        octBandList = CommonConst.Octave1_62List;
                    }
                    else if (_Items.InformationData.MachineName == MachineType.SXA1RT)
                    {
                        octBandList = CommonConst.Octave1_SXA1List;
                    }
                    else
                    {
                        octBandList = CommonConst.Octave1List;
                    }
                }
                else if (_Items.InformationData.AnalysisMode == "1/3 Octave")
                {
                    if (_Items.InformationData.MachineName == MachineType.NX62RT)
                    {
                        octBandList = CommonConst.Octave3_62List;
                    }
                    else if (_Items.InformationData.MachineName == MachineType.SXA1RT)
                    {
                        octBandList = CommonConst.Octave3_SXA1List;
                    }
                    else
                    {
                        octBandList = CommonConst.Octave3List;
                    }
                }
                else if (_Items.InformationData.AnalysisMode == "1/1oct")
                {
                    octBandList = CommonConst.Octave1List;
                }
                else if (_Items.InformationData.AnalysisMode == "1/3oct")
                {
                    octBandList = CommonConst.Octave3List;
                }
                else if (_Items.InformationData.AnalysisMode == "1/1&1/3oct")
                {
                    octBandList = CommonConst.OctaveAllList;
                }

                // Leq data gets one heading line with a cell per item, followed by the flag
                // headings. Other data gets a heading for the block lines instead.
                if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    #region "Leq.Lzeq.ピーク・BandLeq"
                    str = _OutPutText.OutputText[OutPutTextType.DateTime] + _Splitter;
                    str += _OutPutText.OutputText[OutPutTextType.MeasTime] + _Splitter;
                    // Walks Items in the same order the rows use, so the CalcItem index stays
                    // aligned with the value cells.
                    foreach (CalcItemsBase item in _Items.InformationData.DataItem.Items)
                    {
                        // For SXA1RT the heading stops at the first item whose Index is not the
                        // main weighting kind; the row loop applies the same test, so both cover
                        // the same leading run of items.
                        if (_Items.InformationData.MachineName == MachineType.SXA1RT)
                        {
                            DataKind chnval;
                            chnval = Common.StringToDataKind("L" + _Items.InformationData.AttributeFreq + _Items.InformationData.AttributeTime);
                            if (chnval != item.Index)
                            {
                                break;
                            }
                        }
                        if (_Analysis.CalcItem[count++] || OutputTarget)
                        {
	                        // Items with an Octave value from 1 to 65 get a band heading with the
	                        // band weighting in parentheses; the rest get their kind and octave
	                        // label.
	                        if (1 <= (int)item.Octave && (int)item.Octave <= 65)
	                        {
	                            str += StringAdapterDataKind.DataKindToOutputBandStr (item.Octave) + "(" + band_weight + ")" + _Splitter;
		                    }
	                        else
	                        {
	                            str += StringAdapterDataKind.DataKindToOutputStr (item.Index, item.Octave) + _Splitter;
		                    }
	                    }
                    }

                    #endregion
                }
                else
                {
                    #region "ＦＦＴバンド演算"
                    // The block heading starts with an empty cell above the display-kind labels.
                    // Then come Sub when valid, Main, and each band of the chosen list, with POA
                    // only when POA data is valid. Each adds one CalcItem step, in the order the
                    // block lines use.
                    str = _Splitter;
                    if (_Items.InformationData.DataItem.IsValid (DataAdditionKind.Sub))
		            {
						if (_Analysis.CalcItem[count++] || OutputTarget)
						{
		                    str += StringAdapterDataKind.DataKindToOutputStr (sub_weight, DataAdditionKind.Sub) + _Splitter;
						}
                    }

					// The Main heading takes a CalcItem step whether or not it is written, as the
					// block lines do.
					if (_Analysis.CalcItem[count++] || OutputTarget)
                    str += StringAdapterDataKind.DataKindToOutputStr (frequency_weight, DataAdditionKind.Main) + _Splitter;

                    foreach (DataAdditionKind dak in octBandList)
                    {
                        // A POA entry in the band list is headed only when POA data is valid; the
                        // block lines skip it under the same condition, keeping the index aligned.
                        if (_Items.InformationData.DataItem.IsValid (DataAdditionKind.POA) || dak != DataAdditionKind.POA)
                        {
							if (_Analysis.CalcItem[count++] || OutputTarget)
							{
	                            str += StringAdapterDataKind.DataKindToOutputBandStr (dak) + "(" + band_weight + ")" + _Splitter;
							}
                        }
                        
                    }
                    #endregion
                }

                // Only Leq headings get flag columns. In block form each flag goes on its own
                // labelled line.
                if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    str += SupDataWriteString(true);
                }
                _WriteText.WriteLine(str);
                
                // Clamp before seeking; earlier records are still removed by the time filter.
                if (Count < 0)
                {
                    Count = 0;
                }

                //読み込みを始める場所まで移動
                read.SeekPos(Count);


                // Reads from the seek position, skipping early records and stopping at the first
                // record after endDate or on cancel.
                for (i = Count; i < read.DataCount; i ++)
                {
                    if (_Canceld == true)
                    {
                        break;
                    }
                    Application.DoEvents();

                    AS60ConversionItem packData = read.ReadItem();
                    // Records before dt, or whose MeasTime is TimeSpan.MinValue, are skipped.
                    if (packData.EventDateTime < dt || packData.MeasTime == TimeSpan.MinValue)
                    {
                        continue;
                    }

                    if (endDate < packData.EventDateTime)
                    {
                        break;
                    }

                    // Unlike the other exporters, this one does not change Supplement before
                    // formatting.
                    if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        #region "Leq.Lzeq.ピーク・BandLeqデータ書き込み"
                        // Date, then measurement time, each followed by a splitter.
                        str = Common.DateTimeToString(packData.EventDateTime,true) + _Splitter;
                        str += MeasToString(packData.MeasTime) + _Splitter;
                        count = 0;
                        foreach (CalcItemsBase item in _Items.InformationData.DataItem.Items)
                        {
                            // Same SXA1RT cut-off as in the heading, so values stop at the first
                            // item with another kind.
                            if (_Items.InformationData.MachineName == MachineType.SXA1RT)
                            {
                                DataKind chnval;
                                chnval = Common.StringToDataKind("L" + _Items.InformationData.AttributeFreq + _Items.InformationData.AttributeTime);
                                if (chnval != item.Index)
                                {
                                    break;
                                }
                            }
                            // POA items are skipped unless POA data is valid, and Sub items unless
                            // Sub data is valid. The CalcItem index advances only for items that
                            // pass both tests.
                            if (_Items.InformationData.DataItem.IsValid (DataAdditionKind.POA) || item.Octave != DataAdditionKind.POA)
                            {
                                if (_Items.InformationData.DataItem.IsValid (DataAdditionKind.Sub) || item.Octave != DataAdditionKind.Sub)
                                {
									if (_Analysis.CalcItem[count++] || OutputTarget)
									{
		                                // Values here are always formatted with MeasDataToString,
		                                // whatever the data type.
		                                str += StringAdapter.MeasDataToString (packData.GetCalcItems (item.Index, item.Octave)) + _Splitter;
									}
                                }
                            }
                        }
						// Eight flag cells in the order of SupDataWriteString(true); the row ends
						// with a splitter.
						str += SupDataString(_Items.InformationData.OverDataList.IsExist(packData.EventDateTime));
                        str += _Splitter + SupDataString(_Items.InformationData.UnderDataList.IsExist(packData.EventDateTime));
                        str += _Splitter + SupDataString(_Items.InformationData.InvalidList.IsExist(packData.EventDateTime));
                        str += _Splitter + SupDataString(_Items.InformationData.Marker1List.IsExist(packData.EventDateTime));
                        str += _Splitter + SupDataString(_Items.InformationData.Marker2List.IsExist(packData.EventDateTime));
                        str += _Splitter + SupDataString(_Items.InformationData.Marker3List.IsExist(packData.EventDateTime));
                        str += _Splitter + SupDataString(_Items.InformationData.Marker4List.IsExist(packData.EventDateTime));
                        str += _Splitter + SupDataString(_Items.InformationData.UserMarkerList.IsExist(packData.EventDateTime)) + _Splitter;
                        
                        _WriteText.WriteLine(str);
                        #endregion
                    }
                    else
                    {
                        // Block form: the record's date and its measurement time each take a line
                        // of their own.
                        _WriteText.WriteLine(Common.DateTimeToString(packData.EventDateTime,true));
                        str = MeasToString(packData.MeasTime);
                        _WriteText.WriteLine(str);

                        string[] names = Enum.GetNames(typeof(DataDisplayKind));

                        str = _Splitter;
                        
                        // One line per display kind. The CalcItem index restarts at 0 on each
                        // line, so every line uses the same column selection as the block heading.
                        foreach (DataDisplayKind kind in CommonConst.DataDisplayList)
                        {
                            count = 0;
							str = StringAdapter.DataDisplayKindString(kind,dispLN) + _Splitter;
							
                            #region "ＦＦＴデータ書込み"
                            if (_Items.InformationData.DataItem.IsValid(DataAdditionKind.Sub))
		                    {
		                        DataKind data;
								if (_Analysis.CalcItem[count++] || OutputTarget)
								{
		                            // GetDataKindIndex combines machine, weightings and display
		                            // kind into the DataKind to read for this cell.
		                            data = Common.GetDataKindIndex(_Items.InformationData.MachineName, _Items.InformationData.Sub_Frequency, _Items.InformationData.Sub_Time, kind);
		                            str += StringAdapter.MeasDataToString(packData.GetCalcItems(data, DataAdditionKind.Sub)) + _Splitter;
								}
		                    }

		                    DataKind num;
							if (_Analysis.CalcItem[count++] || OutputTarget)
							{
		                        num = Common.GetDataKindIndex(_Items.InformationData.MachineName, _Items.InformationData.AttributeFreq, _Items.InformationData.AttributeTime, kind);	
		                        str += StringAdapter.MeasDataToString(packData.GetCalcItems(num, DataAdditionKind.Main)) + _Splitter;
							}
                            #endregion

                            #region"バンドデータ書き込み"
                            DataKind data2;
                            // The band kind depends only on the display kind, so it is worked out
                            // once per line and reused for every band.
                            data2 = Common.GetDataKindIndex(_Items.InformationData.MachineName, _Items.InformationData.Band_Frequency, _Items.InformationData.Band_Time, kind);
                            foreach (DataAdditionKind dak in octBandList)
                            {
                                // POA is skipped unless valid, as in the block heading.
                                if (_Items.InformationData.DataItem.IsValid (DataAdditionKind.POA) || dak != DataAdditionKind.POA)
                                {
									if (_Analysis.CalcItem[count++] || OutputTarget)
									{
	                                    str += StringAdapter.MeasDataToString(packData.GetCalcItems(data2, dak)) + _Splitter;
									}
                                }
                            }
                            #endregion

                            _WriteText.WriteLine(str);
                        }

                        // Optional Ly and Ly2 lines. IsDataKind gives the kind stored for that
                        // addition, and the line is headed by the enum name of that kind.
                        if (_Items.InformationData.DataItem.IsValid(DataAdditionKind.Ly))
                        {
                            DataKind eInd = _Items.InformationData.DataItem.IsDataKind(DataAdditionKind.Ly);
                            str = eInd.ToString();
                            str += _Splitter + StringAdapter.MeasDataToString(packData.GetCalcItems(eInd, DataAdditionKind.Ly)) + _Splitter;
                            _WriteText.WriteLine(str);
                        }
                        if (_Items.InformationData.DataItem.IsValid(DataAdditionKind.Ly2))
                        {
                            DataKind eInd2 = _Items.InformationData.DataItem.IsDataKind(DataAdditionKind.Ly2);
                            str = eInd2.ToString();
                            str += _Splitter + StringAdapter.MeasDataToString(packData.GetCalcItems(eInd2, DataAdditionKind.Ly2)) + _Splitter;
                            _WriteText.WriteLine(str);
                        }
 
                        // Each flag has its own line: the label, a splitter, then "o" if the
                        // record's time is in that list.
                        str = _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += SupDataString(_Items.InformationData.OverDataList.IsExist(packData.EventDateTime));
                        _WriteText.WriteLine(str);

                        str = _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                        str += SupDataString(_Items.InformationData.UnderDataList.IsExist(packData.EventDateTime));
                        _WriteText.WriteLine(str);

                        str = _OutPutText.OutputText[OutPutTextType.Invalid] + _Splitter;
                        str += SupDataString(_Items.InformationData.InvalidList.IsExist(packData.EventDateTime));
                        _WriteText.WriteLine(str);

                        str = _OutPutText.OutputText[OutPutTextType.Marker1] + _Splitter;
                        str += SupDataString(_Items.InformationData.Marker1List.IsExist(packData.EventDateTime));
                        _WriteText.WriteLine(str);

                        str = _OutPutText.OutputText[OutPutTextType.Marker2] + _Splitter;
                        str += SupDataString(_Items.InformationData.Marker2List.IsExist(packData.EventDateTime));
                        _WriteText.WriteLine(str);

                        str = _OutPutText.OutputText[OutPutTextType.Marker3] + _Splitter;
                        str += SupDataString(_Items.InformationData.Marker3List.IsExist(packData.EventDateTime));
                        _WriteText.WriteLine(str);

                        str = _OutPutText.OutputText[OutPutTextType.Marker4] + _Splitter;
                        str += SupDataString(_Items.InformationData.Marker4List.IsExist(packData.EventDateTime));
                        _WriteText.WriteLine(str);

                        // The splitter is placed before the flag here rather than after the label;
                        // the resulting text is the same.
                        str = _OutPutText.OutputText[OutPutTextType.UserMarker];
                        str += _Splitter + SupDataString(_Items.InformationData.UserMarkerList.IsExist(packData.EventDateTime));
                        _WriteText.WriteLine(str);

                        // A blank line ends the record's block.
                        _WriteText.WriteLine("");
                    }
                }
                // Closes the file after the last record, after endDate, or after a cancel.
                _WriteText.Close();
                _WriteText.Dispose();
            }
            finally
            {
                // Releases the source on every path.
                read.Close();
            }
		}

		/// <summary>
		/// NX43RT layout. Leq data gets channel columns grouped as in the NL43 layout, plus a fifth
		/// group for POA and the RT1/RT2 bands. Other data gets one block per record. Exceptions are
		/// written to debug output and passed on to the caller.
		/// </summary>
		public void OutputNX43RTDataFile(DateTime startDate, DateTime endDate,string loadfileName,string fileName,float[] dispLN)
		{
			// ファイル名指定
            AS60ConversionReadFile read = new AS60ConversionReadFile();
            long i;
            String strDirectory;
            String str = "";

            // Cleared so an earlier cancel does not stop this export.
            _Canceld = false;
            try
            {
                //読み込みを行うもとのファイルを設定

                long Count;
                DateTime EndDate;
                DateTime dt;
                Double a;

                // The index-to-time step, as in the other exporters.
                if ((_Items.InformationData.GetIntervalTime > 0) &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    a = _Items.InformationData.GetIntervalTime;
                }
                else
                {
                    a = _Items.InformationData.GetSamplingCycle;
                }

                #region "  再生開始位置検索  "
                // The boundary alignment for Leq interval data, as in OutputNL43DataFile.
                if (_Items.InformationData.GetIntervalTime > 0 &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    Int64 index;                                    //検索位置
                    TimeSpan Ts;
                    long pos;
                    double interval;
                    DateTime startDt;

                    interval = _Items.InformationData.GetIntervalTime;

                    //読込む位置を見つける
                    index = _Items.InformationData.GetCurrentIndex(startDate);           //現在位置の検索

                    Ts = startDate - _Items.InformationData.StartDate;                   //差分を取る
                    // For example, startDate 150 seconds after StartDate with interval 60000 gives
                    // pos = 2 and a boundary at 120 seconds.
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    // Continuing, a 60-second time setting makes the window 120 to 180 seconds, so
                    // 150 is inside it and the start comes from GetCurrentIndex.
                    if (dt <= startDate && EndDate >= startDate)                                              //位置のチェック
                    {
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    index * a);
                        EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    startDt, _Items.InformationData.GetSamplingCycle);
                    }
                    else                                                            //位置が違っていればインターバルを足す
                    {
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (pos + 1) * interval);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);             //終了位置の検索

                    Ts = endDate - _Items.InformationData.StartDate;                     //差分を取る
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    // dt is reassigned here from endDate to the interval boundary at or before
                    // endDate, and then set back to startDt, the value derived from startDate,
                    // which sets Count and the lower bound of the row filter below.
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    dt = startDt;

                }
                else if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.LXS)
                {
                    Int64 index;                                                    //検索位置
                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    // LXS data starts exactly at startDate.
                    dt = startDate;
                }
                else
                {
                    Int64 index;                                                    //検索位置

                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a);

                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt,
                                _Items.InformationData.GetSamplingCycle);
                    // The sampling case moves one record on when startDate lies past the picked
                    // record's span and an interval time exists.
                    if (startDate > EndDate && _Items.InformationData.GetIntervalTime > 0)
                    {
                        dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (index + 1) * a);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a + _Items.InformationData.GetSamplingCycle);
                }
                // The seek index comes from the final dt and is clamped to 0 before use.
                Count = _Items.InformationData.GetCurrentIndex(dt);
                #endregion

                // A failed load throws NonFile before the target is opened.
                if (read.LoadFromFile(loadfileName, _Items.InformationData.DataItem) == false)
                {
                    throw new StoreDataException(StoreError.NonFile);    //ファイル無し
                }

                strDirectory = Path.GetDirectoryName(fileName);
                // Always reaches CreateDirectory, which leaves an existing folder as is.
                if (File.Exists(strDirectory) == false)
                {
                    Directory.CreateDirectory(strDirectory);
                }
                #region "ターゲット"
                // Opens the target for overwrite; any failure becomes SaveError.
                try
                {
                    OutputCode oc = AS60Config.Instance().CommonConfig.OutputCode;
                    if (oc == OutputCode.SJIS)
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
                    }
                    else
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("utf-8"));
                    }
                }
                catch
                {
                    throw new StoreDataException(StoreError.SaveError);     //要求ファイル名作成不可
                }
                #endregion

                #region="ヘッダ部書き込み"
                // true adds the analysis-mode line.
                HeaderWrite(true);
                #endregion

                // A list that stays null gives no band columns in headings or block lines, and
                // RT1's list also decides whether the block's Over line gets a Band cell. In the
                // octave modes RT2 stays null unless Additional_Band is "On".
                DataAdditionKind[] octBandListRT1=null;
                DataAdditionKind[] octBandListRT2=null;

                DataKind frequency_weight_main;
                DataKind frequency_weight_sub1;
                DataKind frequency_weight_sub2;
                DataKind frequency_weight_sub3;
                
                DataKind band_weight;
                DataKind band_weight2;

                // One weighting kind per channel, built as "L" plus frequency and time weighting
                // names, for example "L" + "A" + "F".
                frequency_weight_main = Common.StringToDataKind("L" + _Items.InformationData.AttributeFreqMain + _Items.InformationData.AttributeTimeMain);
                frequency_weight_sub1 = Common.StringToDataKind("L" + _Items.InformationData.AttributeFreqSub1 + _Items.InformationData.AttributeTimeSub1);
                frequency_weight_sub2 = Common.StringToDataKind("L" + _Items.InformationData.AttributeFreqSub2 + _Items.InformationData.AttributeTimeSub2);
                frequency_weight_sub3 = Common.StringToDataKind("L" + _Items.InformationData.AttributeFreqSub3 + _Items.InformationData.AttributeTimeSub3);
                
                // Both band weightings share the band frequency but take their time weighting from
                // Band_Time and Band2_Time.
                band_weight = Common.StringToDataKind("L" + _Items.InformationData.Band_Frequency + _Items.InformationData.Band_Time);
                band_weight2 = Common.StringToDataKind("L" + _Items.InformationData.Band_Frequency + _Items.InformationData.Band2_Time);


                // For NX63RT, IsDisableLowerFrequency on the band frequency selects the HPF
                // variants of each list; other machines use the plain RT lists.
                if (_Items.InformationData.AnalysisMode == "Octave")
                {
                    if (_Items.InformationData.MachineName == MachineType.NX63RT)
                    {
                        if (Common.IsDisableLowerFrequency(_Items.InformationData.Band_Frequency))
                        {
                            octBandListRT1 = CommonConst.HPFOctave1_63ListRT1;
                        }
                        else
                        {
                            octBandListRT1 = CommonConst.Octave1_63ListRT1;
                        }
                    }
                    else
                    {
                        octBandListRT1 = CommonConst.Octave1_ListRT1;
                    }
                    // The second list in the octave mode exists only when Additional_Band is
                    // exactly "On".
                    if ("On" == _Items.InformationData.Additional_Band)
                    {
                        if (_Items.InformationData.MachineName == MachineType.NX63RT)
                        {
                            if (Common.IsDisableLowerFrequency(_Items.InformationData.Band_Frequency))
                            {
                                octBandListRT2 = CommonConst.HPFOctave1_63ListRT2;
                            }
                            else
                            {
                                octBandListRT2 = CommonConst.Octave1_63ListRT2;
                            }
                        }
                        else
                        {
                            octBandListRT2 = CommonConst.Octave1_ListRT2;
                        }
                    }
                }
                else if (_Items.InformationData.AnalysisMode == "1/3 Octave")
                {
                    if (_Items.InformationData.MachineName == MachineType.NX63RT)
                    {
                        if (Common.IsDisableLowerFrequency(_Items.InformationData.Band_Frequency))
                        {
                            octBandListRT1 = CommonConst.HPFOctave3_63ListRT1;
                        }
                        else
                        {
                            octBandListRT1 = CommonConst.Octave3_63ListRT1;
                        }
                    }
                    else
                    {
                        octBandListRT1 = CommonConst.Octave3_ListRT1;
                    }
                    if ("On" == _Items.InformationData.Additional_Band)
                    {
                        if (_Items.InformationData.MachineName == MachineType.NX63RT)
                        {
                            if (Common.IsDisableLowerFrequency(_Items.InformationData.Band_Frequency))
                            {
                                octBandListRT2 = CommonConst.HPFOctave3_63ListRT2;
                            }
                            else
                            {
                                octBandListRT2 = CommonConst.Octave3_63ListRT2;
                            }
                        }
                        else
                        {
                            octBandListRT2 = CommonConst.Octave3_ListRT2;
                        }
                    }
                }
                else
                {
                    // In any other analysis mode both lists are set whatever Additional_Band
                    // holds: RT1 from the octave lists and RT2 from the third-octave lists.
                    if (_Items.InformationData.MachineName == MachineType.NX63RT)
                    {
                        if (Common.IsDisableLowerFrequency(_Items.InformationData.Band_Frequency))
                        {
                            octBandListRT1 = CommonConst.HPFOctave1_63ListRT1;
                        }
                        else
                        {
                            octBandListRT1 = CommonConst.Octave1_63ListRT1;
                        }
                    }
                    else
                    {
                        octBandListRT1 = CommonConst.Octave1_ListRT1;
                    }
                    if (_Items.InformationData.MachineName == MachineType.NX63RT)
                    {
                        if (Common.IsDisableLowerFrequency(_Items.InformationData.Band_Frequency))
                        {
                            octBandListRT2 = CommonConst.HPFOctave3_63ListRT2;
                        }
                        else
                        {
                            octBandListRT2 = CommonConst.Octave3_63ListRT2;
                        }
                    }
                    else
                    {
                        octBandListRT2 = CommonConst.Octave3_ListRT2;
                    }
                }

                // True when every column is to be written whatever the CalcItem flags say.
                Boolean OutputTarget = AS60Config.Instance().CommonConfig.SelInterOutTarget == SelInterOutTarget.All ? true : false;

                int count = 0;
                if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    #region "Leq.Lzeq.ピーク・BandLeq"
                    str = _OutPutText.OutputText[OutPutTextType.DateTime] + _Splitter;
                    str += _OutPutText.OutputText[OutPutTextType.MeasTime] + _Splitter;
                    // Five buckets: Main, Sub1, Sub2, Sub3, and a last one for POA and band items.
                    // As in OutputNL43DataFile, the heading advances the CalcItem index in bucket
                    // order while rows use Items order.
                    List<CalcItemsBase>[] calcitems = new List<CalcItemsBase>[]{ new List<CalcItemsBase>(), new List<CalcItemsBase>(), 
                                                                new List<CalcItemsBase>(), new List<CalcItemsBase>(), new List<CalcItemsBase>() };
                    foreach (CalcItemsBase item in _Items.InformationData.DataItem.Items)
                    {
                        if (item.Addition == DataAdditionKind.Main)
                        {
                            calcitems[0].Add(item);
                        }
                        else if (item.Addition == DataAdditionKind.Sub1)
                        {
                            calcitems[1].Add(item);
                        }
                        else if (item.Addition == DataAdditionKind.Sub2)
                        {
                            calcitems[2].Add(item);
                        }
                        else if (item.Addition == DataAdditionKind.Sub3)
                        {
                            calcitems[3].Add(item);
                        }
                        else if (item.Addition == DataAdditionKind.POA)
                        {
                            // POA joins the last bucket only when Dis_Partial_Over_All is exactly
                            // "On".
                            if ("On" == _Items.InformationData.Dis_Partial_Over_All)
                            {
                                calcitems[4].Add(item);
                            }
                        }
                        else if (Common.IsRT1(item.Addition))
                        {
                            calcitems[4].Add(item);
                        }
                        else if (Common.IsRT2(item.Addition))
                        {
                            calcitems[4].Add(item);
                        }
                    }
                    for(int j = 0;j < calcitems.Count();j++)
                    {
                        if (calcitems[j].Count != 0)
                        {
                            foreach (CalcItemsBase item in calcitems[j])
                            {
                                // A NoData item ends only its own bucket's headings.
                                if (item.Index == DataKind.NoData)
                                {
                                    break;
                                }
                                if (_Analysis.CalcItem[count++] || OutputTarget)
                                {
                                    // EU items use AnotherUnit; the rest are labelled by ranges of
                                    // the numeric Addition value.
                                    if (item.Index == DataKind.EU)
                                    {
                                        str += _Items.InformationData.AnotherUnit + _Splitter;
                                    }
                                    else if (148 <= (int)item.Addition && (int)item.Addition <= 162 || 178 <= (int)item.Addition && (int)item.Addition <= 221)
                                    {
                                        str += StringAdapterDataKind.DataKindToOutputBandStr(item.Addition) + "(" + band_weight + ")" + _Splitter;
                                    }
                                    else if (163 <= (int)item.Addition && (int)item.Addition <= 177 || 222 <= (int)item.Addition && (int)item.Addition <= 265)
                                    {
                                        str += StringAdapterDataKind.DataKindToOutputBandStr(item.Addition) + "(" + band_weight2 + ")" + _Splitter;
                                    }
                                    else if (item.Addition == DataAdditionKind.POA)
                                    {
                                        str += StringAdapterDataKind.DataKindToOutputBandStr(item.Addition) + _Splitter;
                                    }
                                    else
                                    {
                                        // Channel items are headed by the Addition name, a space
                                        // and their display label.
                                        str += item.Addition + " " + StringAdapter.DataKindToStrDisp(item.Index, false, dispLN) + _Splitter;
                                    }
                                }
                            }
                            // Main and Sub1 to Sub3 buckets get Over and Under headings. The last
                            // bucket gets only a BandOver heading when its first item is POA or
                            // has an Addition from 148 to 265; otherwise nothing is added.
                            str += SupDataNX43RTWriteString(false, calcitems[j][0].Addition);
                        }
                    }
                    #endregion
                }
                else
                {
                    #region "ＦＦＴバンド演算"
                    // The block heading starts with an empty cell. Then come Main, Sub1 to Sub3
                    // and POA when valid (POA also needs "On"), then RT1 and RT2 bands, each
                    // taking one CalcItem step in the order the block lines use.
                    str = _Splitter;
                    if (_Items.InformationData.DataItem.IsValid (DataAdditionKind.Main))
		            {
                        if (_Analysis.CalcItem[count++] || OutputTarget)
                        {
		                    str += StringAdapterDataKind.DataKindToOutputStr(frequency_weight_main, DataAdditionKind.Main) + _Splitter;
		                }
                    }

					if (_Items.InformationData.DataItem.IsValid (DataAdditionKind.Sub1))
		            {
                        if (_Analysis.CalcItem[count++] || OutputTarget)
                        {
            	            str += StringAdapterDataKind.DataKindToOutputStr(frequency_weight_sub1, DataAdditionKind.Sub1) + _Splitter;
						}
                    }
                    if (_Items.InformationData.DataItem.IsValid (DataAdditionKind.Sub2))
		            {
                        if (_Analysis.CalcItem[count++] || OutputTarget)
                        {
		                    str += StringAdapterDataKind.DataKindToOutputStr(frequency_weight_sub2, DataAdditionKind.Sub2) + _Splitter;
		                }
                    }
                    if (_Items.InformationData.DataItem.IsValid (DataAdditionKind.Sub3))
		            {
                        if (_Analysis.CalcItem[count++] || OutputTarget)
                        {
		                    str += StringAdapterDataKind.DataKindToOutputStr(frequency_weight_sub3, DataAdditionKind.Sub3) + _Splitter;
						}
                    }
                    if (_Items.InformationData.DataItem.IsValid (DataAdditionKind.POA) && "On" == _Items.InformationData.Dis_Partial_Over_All)
                    {
                        if (_Analysis.CalcItem[count++] || OutputTarget)
                        {
		                    str += StringAdapterDataKind.DataKindToOutputBandStr(DataAdditionKind.POA) + _Splitter;
		                }
                    }   
		                
                    // POA entries in a band list are left out here and in the block lines, because
                    // POA has its own column above.
                    if (octBandListRT1 != null)
                    {
                        foreach (DataAdditionKind anRT1Band in octBandListRT1)
                        {
                            if (anRT1Band != DataAdditionKind.POA)
                            {
                                if (_Analysis.CalcItem[count++] || OutputTarget)
                                {
                                    str += StringAdapterDataKind.DataKindToOutputBandStr(anRT1Band) + "(" + band_weight + ")" + _Splitter;
                                }
                            }
                        }
                    }
                    if (octBandListRT2 != null)
                    {
                        foreach (DataAdditionKind anRT2Band in octBandListRT2)
                        {
                            if (anRT2Band != DataAdditionKind.POA)
                            {
                                if (_Analysis.CalcItem[count++] || OutputTarget)
                                {
                                    str += StringAdapterDataKind.DataKindToOutputBandStr(anRT2Band) + "(" + band_weight2 + ")" + _Splitter;
                                }
                            }
                        }
                    }
                    #endregion
                }

                // Only the Leq heading gets the trailing Invalid, marker and UserMarker headings;
                // block form writes those on separate lines.
                if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    str += SupDataNX43RTWriteString();
                }
                _WriteText.WriteLine(str);
                
                // Clamp before seeking; the time filter removes earlier records anyway.
                if (Count < 0)
                {
                    Count = 0;
                }

                //読み込みを始める場所まで移動
                read.SeekPos(Count);

                StringBuilder sb = new StringBuilder(1024);
                // Reads from the seek position, filtering by time and stopping on endDate or
                // cancel.
                for (i = Count; i < read.DataCount; i ++)
                {
                    if (_Canceld == true)
                    {
                        break;
                    }
                    Application.DoEvents();

                    AS60ConversionItem packData = read.ReadItem();
                    // Records before dt, or with MeasTime equal to TimeSpan.MinValue, give no
                    // output.
                    if (packData.EventDateTime < dt || packData.MeasTime == TimeSpan.MinValue)
                    {
                        continue;
                    }

                    if (endDate < packData.EventDateTime)
                    {
                        break;
                    }

                    if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        #region "Leq.Lzeq.ピーク・BandLeqデータ書き込み"
                        // Only the Leq branch ORs SetSupplement flags into the record here.
                        packData.Supplement |= Common.SetSupplement(packData.Supplement);
                        sb.Append(Common.DateTimeToString(packData.EventDateTime,true)).Append (_Splitter);
                        sb.Append(MeasToString(packData.MeasTime)).Append (_Splitter);
                        count = 0;
                        bool isFirst = true;
                        DataAdditionKind preAdditionKind = DataAdditionKind.NoData;
                        DataAdditionKind changeKind = DataAdditionKind.NoData;
                        foreach (CalcItemsBase item in _Items.InformationData.DataItem.Items)
                        {
                            // POA items are left out when Dis_Partial_Over_All is "Off". They are
                            // not counted and do not take part in the channel-change tracking.
                            if (item.Addition != DataAdditionKind.POA || "Off" != _Items.InformationData.Dis_Partial_Over_All)
                            {
                                if (isFirst)
                                {
                                    preAdditionKind = item.Addition;
                                    isFirst = false;
                                }
                                // Trace for Items Main x, Sub1 y, POA p, band b: at y Main's Over
                                // and Under are added; at p Sub1's are added; at b the previous
                                // kind is POA, so nothing is added. After the loop b's channel
                                // gives Over only, matching the BandOver heading of the last
                                // bucket.
                                if (preAdditionKind != item.Addition)
                                {
                                    if (DataAdditionKind.Main == preAdditionKind ||
                                        DataAdditionKind.Sub1 == preAdditionKind ||
                                        DataAdditionKind.Sub2 == preAdditionKind ||
                                        DataAdditionKind.Sub3 == preAdditionKind)
                                    {
                                        // Maps the previous channel to its RT sound channel for
                                        // the over and under lookups at this record's time.
                                        SoundChannelRT soundchannel = _Items.InformationData.DataAdditionalKindToSoundChannel43RT(preAdditionKind);
                                        sb.Append(SupDataString(_Items.InformationData.OverDataSoundList(soundchannel).IsExist(packData.EventDateTime))).Append(_Splitter);
                                        if (DataAdditionKind.Main == preAdditionKind ||
                                            DataAdditionKind.Sub1 == preAdditionKind ||
                                            DataAdditionKind.Sub2 == preAdditionKind ||
                                            DataAdditionKind.Sub3 == preAdditionKind)
                                        {
                                            sb.Append(SupDataString(_Items.InformationData.UnderDataSoundList(soundchannel).IsExist(packData.EventDateTime))).Append(_Splitter);
                                        }
                                    }
                                    preAdditionKind = item.Addition;
                                }
                                if (_Analysis.CalcItem[count++] || OutputTarget)
                                {
                                    if(_Items.InformationData.DataType == StoreDataType.dB)
                                    {
                                        sb.Append(StringAdapter.MeasDataToString(packData.GetCalcItems(item.Index, item.Addition))).Append(_Splitter);
                                    }
                                    else
                                    {
                                        sb.Append(StringAdapter.EURealDataToString(packData.GetCalcItems(item.Index, item.Addition))).Append(_Splitter);
                                    }
                                }
                                // The Addition of the last item that passed the POA test, used for
                                // the flags after the loop.
                                changeKind = item.Addition;
                            }
                        }
                        {
                            // Over is always written for the last channel. Under follows only for
                            // Main and Sub1 to Sub3, so a row that ends in band items gets one
                            // cell, matching the single BandOver heading.
                            SoundChannelRT soundchannel = _Items.InformationData.DataAdditionalKindToSoundChannel43RT(changeKind);
                            sb.Append(SupDataString(_Items.InformationData.OverDataSoundList(soundchannel).IsExist(packData.EventDateTime))).Append(_Splitter);
                            if (DataAdditionKind.Main == changeKind ||
                                DataAdditionKind.Sub1 == changeKind ||
                                DataAdditionKind.Sub2 == changeKind ||
                                DataAdditionKind.Sub3 == changeKind)
                            {
                                sb.Append(SupDataString(_Items.InformationData.UnderDataSoundList(soundchannel).IsExist(packData.EventDateTime))).Append(_Splitter);
                            }
                        }
                        // Six closing flags matching the SupDataNX43RTWriteString headings; the
                        // row ends with a splitter.
                        sb.Append(SupDataString(_Items.InformationData.InvalidList.IsExist(packData.EventDateTime))).Append(_Splitter);
                        sb.Append(SupDataString(_Items.InformationData.Marker1List.IsExist(packData.EventDateTime))).Append(_Splitter);
                        sb.Append(SupDataString(_Items.InformationData.Marker2List.IsExist(packData.EventDateTime))).Append(_Splitter);
                        sb.Append(SupDataString(_Items.InformationData.Marker3List.IsExist(packData.EventDateTime))).Append(_Splitter);
                        sb.Append(SupDataString(_Items.InformationData.Marker4List.IsExist(packData.EventDateTime))).Append(_Splitter);
                        sb.Append(SupDataString(_Items.InformationData.UserMarkerList.IsExist(packData.EventDateTime))).Append(_Splitter);
                        
                        // One line per record; the builder is cleared for reuse.
                        _WriteText.WriteLine(sb.ToString());
                        sb.Length = 0;
                        #endregion
                    }
                    else
                    {
                        // Block form: date line, then measurement-time line.
                        _WriteText.WriteLine(Common.DateTimeToString(packData.EventDateTime, true));
                        str = MeasToString(packData.MeasTime);
                        _WriteText.WriteLine(str);

                        string[] names = Enum.GetNames(typeof(DataDisplayKind));

                        str = _Splitter;
                        
                        foreach (DataDisplayKind kind in CommonConst.DataDisplayList43RT)
                        {
                            // Leq_mov is in the display list but gets no line here.
                            if (DataDisplayKind.Leq_mov != kind)
                            {
                                // The CalcItem index restarts on each display-kind line, matching
                                // the block heading.
                                count = 0;
                                str = StringAdapter.DataDisplayKindString43RT(kind, dispLN) + _Splitter;

                                #region "ＦＦＴデータ書込み"
                                // Each valid channel adds one value looked up with its own
                                // weightings and the display kind.
                                if (_Items.InformationData.DataItem.IsValid(DataAdditionKind.Main))
                                {
                                    DataKind data;
                                    if (_Analysis.CalcItem[count++] || OutputTarget)
                                    {
                                        data = Common.GetDataKindIndex(_Items.InformationData.MachineName, _Items.InformationData.AttributeFreqMain, _Items.InformationData.AttributeTimeMain, kind);
                                        str += StringAdapter.MeasDataToString(packData.GetCalcItems(data, DataAdditionKind.Main)) + _Splitter;
                                    }
                                }

                                if (_Items.InformationData.DataItem.IsValid(DataAdditionKind.Sub1))
                                {
                                    DataKind data;
                                    if (_Analysis.CalcItem[count++] || OutputTarget)
                                    {
                                        data = Common.GetDataKindIndex(_Items.InformationData.MachineName, _Items.InformationData.AttributeFreqSub1, _Items.InformationData.AttributeTimeSub1, kind);
                                        str += StringAdapter.MeasDataToString(packData.GetCalcItems(data, DataAdditionKind.Sub1)) + _Splitter;
                                    }
                                }

                                if (_Items.InformationData.DataItem.IsValid(DataAdditionKind.Sub2))
                                {
                                    DataKind data;
                                    if (_Analysis.CalcItem[count++] || OutputTarget)
                                    {
                                        data = Common.GetDataKindIndex(_Items.InformationData.MachineName, _Items.InformationData.AttributeFreqSub2, _Items.InformationData.AttributeTimeSub2, kind);
                                        str += StringAdapter.MeasDataToString(packData.GetCalcItems(data, DataAdditionKind.Sub2)) + _Splitter;
                                    }
                                }

                                if (_Items.InformationData.DataItem.IsValid(DataAdditionKind.Sub3))
                                {
                                    DataKind data;
                                    if (_Analysis.CalcItem[count++] || OutputTarget)
                                    {
                                        data = Common.GetDataKindIndex(_Items.InformationData.MachineName, _Items.InformationData.AttributeFreqSub3, _Items.InformationData.AttributeTimeSub3, kind);
                                        str += StringAdapter.MeasDataToString(packData.GetCalcItems(data, DataAdditionKind.Sub3)) + _Splitter;
                                    }
                                }

                                // For Lpeak, LIeq and Ltm5 the line ends after the channel values,
                                // with no POA or band cells.
                                if (DataDisplayKind.Lpeak == kind ||
                                    DataDisplayKind.LIeq == kind ||
                                    DataDisplayKind.Ltm5 == kind)
                                {
                                    _WriteText.WriteLine(str);
                                }
                                else
                                {
                                    #endregion
                                    // POA takes a column only when valid and Dis_Partial_Over_All
                                    // is "On", as in the block heading.
                                    if (_Items.InformationData.DataItem.IsValid(DataAdditionKind.POA) && "On" == _Items.InformationData.Dis_Partial_Over_All)
                                    {
                                        DataKind data;
                                        if (_Analysis.CalcItem[count++] || OutputTarget)
                                        {
                                            data = Common.GetDataKindIndex(_Items.InformationData.MachineName, _Items.InformationData.Band_Frequency, _Items.InformationData.Band_Time, kind);
                                            str += StringAdapter.MeasDataToString(packData.GetCalcItems(data, DataAdditionKind.POA)) + _Splitter;
                                        }
                                    }

                                    #region"バンドデータ書き込み(RT-1)"
                                    if (octBandListRT1 != null)
                                    {
                                        DataKind data;
                                        // RT1 values use the band frequency with Band_Time, RT2
                                        // values below use Band2_Time.
                                        data = Common.GetDataKindIndex(_Items.InformationData.MachineName, _Items.InformationData.Band_Frequency, _Items.InformationData.Band_Time, kind);
                                        foreach (DataAdditionKind anRT1Band in octBandListRT1)
                                        {
                                            if (anRT1Band != DataAdditionKind.POA)
                                            {
                                                if (_Analysis.CalcItem[count++] || OutputTarget)
                                                {
                                                    str += StringAdapter.MeasDataToString(packData.GetCalcItems(data, anRT1Band)) + _Splitter;
                                                }
                                            }
                                        }
                                    }
                                    #endregion

                                    #region"バンドデータ書き込み(RT-2)"
                                    if (octBandListRT2 != null)
                                    {
                                        DataKind data;
                                        data = Common.GetDataKindIndex(_Items.InformationData.MachineName, _Items.InformationData.Band_Frequency, _Items.InformationData.Band2_Time, kind);
                                        foreach (DataAdditionKind anRT2Band in octBandListRT2)
                                        {
                                            if (anRT2Band != DataAdditionKind.POA)
                                            {
                                                if (_Analysis.CalcItem[count++] || OutputTarget)
                                                {
                                                    str += StringAdapter.MeasDataToString(packData.GetCalcItems(data, anRT2Band)) + _Splitter;
                                                }
                                            }
                                        }
                                    }
                                    #endregion

                                    _WriteText.WriteLine(str);
                                }
                            }
                        }

                        // The Over line has a cell per valid channel, plus a Band cell when the
                        // RT1 list exists.
                        str = _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        if (_Items.InformationData.DataItem.IsValid(DataAdditionKind.Main))
                        {
                            str += SupDataString(_Items.InformationData.OverDataSoundList(SoundChannelRT.Main).IsExist(packData.EventDateTime)) + _Splitter;
                        }
                        if (_Items.InformationData.DataItem.IsValid(DataAdditionKind.Sub1))
                        {
                            str += SupDataString(_Items.InformationData.OverDataSoundList(SoundChannelRT.Sub1).IsExist(packData.EventDateTime)) + _Splitter;
                        }
                        if (_Items.InformationData.DataItem.IsValid(DataAdditionKind.Sub2))
                        {
                            str += SupDataString(_Items.InformationData.OverDataSoundList(SoundChannelRT.Sub2).IsExist(packData.EventDateTime)) + _Splitter;
                        }
                        if (_Items.InformationData.DataItem.IsValid(DataAdditionKind.Sub3))
                        {
                            str += SupDataString(_Items.InformationData.OverDataSoundList(SoundChannelRT.Sub3).IsExist(packData.EventDateTime)) + _Splitter;
                        }
                        if (octBandListRT1 != null)
                        {
                            str += SupDataString(_Items.InformationData.OverDataSoundList(SoundChannelRT.Band).IsExist(packData.EventDateTime)) + _Splitter;
                        }
                        _WriteText.WriteLine(str);

                        // The Under line has only channel cells and no Band cell.
                        str = _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                        if (_Items.InformationData.DataItem.IsValid(DataAdditionKind.Main))
                        {
                            str += SupDataString(_Items.InformationData.UnderDataSoundList(SoundChannelRT.Main).IsExist(packData.EventDateTime)) + _Splitter;
                        }
                        if (_Items.InformationData.DataItem.IsValid(DataAdditionKind.Sub1))
                        {
                            str += SupDataString(_Items.InformationData.UnderDataSoundList(SoundChannelRT.Sub1).IsExist(packData.EventDateTime)) + _Splitter;
                        }
                        if (_Items.InformationData.DataItem.IsValid(DataAdditionKind.Sub2))
                        {
                            str += SupDataString(_Items.InformationData.UnderDataSoundList(SoundChannelRT.Sub2).IsExist(packData.EventDateTime)) + _Splitter;
                        }
                        if (_Items.InformationData.DataItem.IsValid(DataAdditionKind.Sub3))
                        {
                            str += SupDataString(_Items.InformationData.UnderDataSoundList(SoundChannelRT.Sub3).IsExist(packData.EventDateTime)) + _Splitter;
                        }
                        _WriteText.WriteLine(str);

                        str = _OutPutText.OutputText[OutPutTextType.Invalid] + _Splitter;
                        str += SupDataString(_Items.InformationData.InvalidList.IsExist(packData.EventDateTime));
                        _WriteText.WriteLine(str);

                        str = _OutPutText.OutputText[OutPutTextType.Marker1] + _Splitter;
                        str += SupDataString(_Items.InformationData.Marker1List.IsExist(packData.EventDateTime));
                        _WriteText.WriteLine(str);

                        str = _OutPutText.OutputText[OutPutTextType.Marker2] + _Splitter;
                        str += SupDataString(_Items.InformationData.Marker2List.IsExist(packData.EventDateTime));
                        _WriteText.WriteLine(str);

                        str = _OutPutText.OutputText[OutPutTextType.Marker3] + _Splitter;
                        str += SupDataString(_Items.InformationData.Marker3List.IsExist(packData.EventDateTime));
                        _WriteText.WriteLine(str);

                        str = _OutPutText.OutputText[OutPutTextType.Marker4] + _Splitter;
                        str += SupDataString(_Items.InformationData.Marker4List.IsExist(packData.EventDateTime));
                        _WriteText.WriteLine(str);

                        str = _OutPutText.OutputText[OutPutTextType.UserMarker];
                        str += _Splitter + SupDataString(_Items.InformationData.UserMarkerList.IsExist(packData.EventDateTime));
                        _WriteText.WriteLine(str);

                        // A blank line ends the record's block.
                        _WriteText.WriteLine("");
                    }
                }
                // Closes the file on normal completion; the finally block below closes it again.
                _WriteText.Close();
                _WriteText.Dispose();
            }
            catch(Exception ex)
            {
                // Every exception in this method is written to debug output, including NonFile
                // and SaveError, and then passed on to the caller as in the other exporters.
                Debug.WriteLine(ex.Message);
                // A bare throw passes on the same exception object with its original stack trace.
                throw;
            }
            finally
            {
                // Closes the writer on every path. Closing an already closed StreamWriter has no
                // effect. Any exception here, for example when no writer was ever opened on this
                // instance, is only logged, so read.Close still runs.
                try
                {
                    _WriteText.Close();
                    _WriteText.Dispose();
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                }
                // Releases the source after the writer cleanup.
                read.Close();
            }
		}

        /// <summary>
        /// Flat layout with one line per record. Every item is considered (there is no NoData
        /// stop), and items are looked up by kind and octave. The flag set includes Marker3 and
        /// Marker4, eight cells in all. The start search matches OutputNL43DataFile.
        /// </summary>
        public void OutputNA28SLMDataFile(DateTime startDate, DateTime endDate, string loadfileName, string fileName, float[] dispLN)
        {
            // ファイル名指定
            AS60ConversionReadFile read = new AS60ConversionReadFile();
            long i;
            String strDirectory;
            String str = "";

            // Cleared so a leftover cancel does not stop this export.
            _Canceld = false;
            try
            {
                //読み込みを行うもとのファイルを設定

                long Count;
                DateTime EndDate;
                DateTime dt;
                Double a;

                // The index-to-time step: interval time for Leq interval data, else the sampling
                // cycle.
                if ((_Items.InformationData.GetIntervalTime > 0) &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    a = _Items.InformationData.GetIntervalTime;
                }
                else
                {
                    a = _Items.InformationData.GetSamplingCycle;
                }

                #region "  再生開始位置検索  "
                // Boundary alignment for Leq interval data, as in the other exporters.
                if (_Items.InformationData.GetIntervalTime > 0 &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    Int64 index;                                    //検索位置
                    TimeSpan Ts;
                    long pos;
                    double interval;
                    DateTime startDt;

                    interval = _Items.InformationData.GetIntervalTime;

                    //読込む位置を見つける
                    index = _Items.InformationData.GetCurrentIndex(startDate);           //現在位置の検索
                    Ts = startDate - _Items.InformationData.StartDate;                   //差分を取る
                    // For example, startDate exactly 120 seconds after StartDate with interval
                    // 60000 gives pos = 2, so the boundary equals startDate and the window test
                    // passes.
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    // The test is inclusive at both ends, so a start on a boundary keeps that
                    // interval.
                    if (dt <= startDate && EndDate >= startDate)                                              //位置のチェック
                    {
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    index * a);
                        EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    startDt, _Items.InformationData.GetSamplingCycle);
                    }
                    else                                                            //位置が違っていればインターバルを足す
                    {
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (pos + 1) * interval);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);             //終了位置の検索

                    Ts = endDate - _Items.InformationData.StartDate;                     //差分を取る
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    // dt is reassigned here from endDate to the interval boundary at or before
                    // endDate, and then set back to startDt, the value derived from startDate,
                    // which sets Count and the lower bound of the row filter below.
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    dt = startDt;

                }
                else if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.LXS)
                {
                    Int64 index;                                                    //検索位置
                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    // LXS data starts exactly at startDate.
                    dt = startDate;
                }
                else
                {
                    Int64 index;                                                    //検索位置

                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a);

                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt,
                                _Items.InformationData.GetSamplingCycle);
                    // In the sampling case the start moves one record on when startDate lies past
                    // the picked record's span and an interval time exists.
                    if (startDate > EndDate && _Items.InformationData.GetIntervalTime > 0)
                    {
                        dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (index + 1) * a);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a + _Items.InformationData.GetSamplingCycle);
                }
                // The seek index is taken from the final dt and clamped to 0 before the seek.
                Count = _Items.InformationData.GetCurrentIndex(dt);
                #endregion

                // A failed load throws NonFile before the target is opened.
                if (read.LoadFromFile(loadfileName, _Items.InformationData.DataItem) == false)
                {
                    throw new StoreDataException(StoreError.NonFile);    //ファイル無し
                }

                strDirectory = Path.GetDirectoryName(fileName);
                // CreateDirectory is reached every time and keeps an existing folder.
                if (File.Exists(strDirectory) == false)
                {
                    Directory.CreateDirectory(strDirectory);
                }
                #region "ターゲット"
                // Overwrites the target in the configured encoding; any failure becomes SaveError.
                try
                {
                    OutputCode oc = AS60Config.Instance().CommonConfig.OutputCode;
                    if (oc == OutputCode.SJIS)
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
                    }
                    else
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("utf-8"));
                    }
                }
                catch
                {
                    throw new StoreDataException(StoreError.SaveError);     //要求ファイル名作成不可
                }
                #endregion

                #region="ヘッダ部書き込み"
                // false leaves out the analysis-mode line, although the flag headings below
                // include Marker3 and Marker4.
                HeaderWrite(false);
                #endregion

                Boolean OutputTarget = AS60Config.Instance().CommonConfig.SelInterOutTarget == SelInterOutTarget.All ? true : false;

                int count = 0;
                str = _OutPutText.OutputText[OutPutTextType.DateTime] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.MeasTime] + _Splitter;
                // Every item gets a heading test, in the same order the row loop uses, so CalcItem
                // positions match.
                foreach (CalcItemsBase item in _Items.InformationData.DataItem.Items)
                {
                    if (_Analysis.CalcItem[count++] || OutputTarget)
                    {
	                        // Headings come from the kind and octave with dispLN.
	                        str += StringAdapterDataKind.DataKindToOutputStr(item.Index, item.Octave,dispLN) + _Splitter;
	                }
                }

                // true gives eight flag headings, matching the eight flag cells per row.
                str += SupDataWriteString(true);
                _WriteText.WriteLine(str);

                // Clamp before seeking.
                if (Count < 0)
                {
                    Count = 0;
                }

                //読み込みを始める場所まで移動
                read.SeekPos(Count);

                // Reads from the seek position until endDate, cancel, or the end of the data.
                for (i = Count; i < read.DataCount; i ++)
                {
                    if (_Canceld == true)
                    {
                        break;
                    }
                    Application.DoEvents();

                    AS60ConversionItem packData = read.ReadItem();
                    // Records before dt, or with MeasTime equal to TimeSpan.MinValue, are skipped.
                    if (packData.EventDateTime < dt || packData.MeasTime == TimeSpan.MinValue)
                    {
                        continue;
                    }

                    if (endDate < packData.EventDateTime)
                    {
                        break;
                    }
                    // ORs SetSupplement flags into the record before formatting.
                    packData.Supplement |= Common.SetSupplement(packData.Supplement);

                    str = Common.DateTimeToString(packData.EventDateTime, true) + _Splitter;
                    str += MeasToString(packData.MeasTime) + _Splitter;
                    // The CalcItem index restarts per record.
                    count = 0;
                    foreach (CalcItemsBase item in _Items.InformationData.DataItem.Items)
                    {
		                if (_Analysis.CalcItem[count++] || OutputTarget)
		                {
                            //Contents Change
                            if (_Items.InformationData.DataType == StoreDataType.dB)
                            {
                                str += StringAdapter.MeasDataToString(packData.GetCalcItems(item.Index, item.Octave)) + _Splitter;
                            }
                            else
                            {
                                str += StringAdapter.EURealDataToString(packData.GetCalcItems(item.Index, item.Octave)) + _Splitter;
                            }
	                    }
                    }

                    // Eight flags in heading order; the row ends with a splitter.
                    str += SupDataString(_Items.InformationData.OverDataList.IsExist(packData.EventDateTime));
                    str += _Splitter + SupDataString(_Items.InformationData.UnderDataList.IsExist(packData.EventDateTime));
                    str += _Splitter + SupDataString(_Items.InformationData.InvalidList.IsExist(packData.EventDateTime));
                    str += _Splitter + SupDataString(_Items.InformationData.Marker1List.IsExist(packData.EventDateTime));
                    str += _Splitter + SupDataString(_Items.InformationData.Marker2List.IsExist(packData.EventDateTime));
                    str += _Splitter + SupDataString(_Items.InformationData.Marker3List.IsExist(packData.EventDateTime));
                    str += _Splitter + SupDataString(_Items.InformationData.Marker4List.IsExist(packData.EventDateTime));
                    str += _Splitter + SupDataString(_Items.InformationData.UserMarkerList.IsExist(packData.EventDateTime)) + _Splitter;

                    _WriteText.WriteLine(str);
                }

                // Closes the file after the last record, after endDate, or on cancel.
                _WriteText.Close();
                _WriteText.Dispose();
            }
            finally
            {
                // Releases the source on every path.
                read.Close();
            }
        }

		/// <summary>
		/// Vibration layout for three channels. For each valid channel, its item values are
		/// followed by its Over and Under flags; a Pause flag follows when the data is Leq, then
		/// Invalid and UserMarker. Column choice uses each item's Disp flag rather than _Analysis.
		/// The start search has no interval-boundary branch.
		/// </summary>
		public void OutputVM53DataFile(DateTime startDate, DateTime endDate,string loadfileName,string fileName,float[] dispLN)
		{
			// ファイル名指定
            AS60ConversionReadFile read = new AS60ConversionReadFile();
            long i;
            String strDirectory;
            String str = "";

            // Cleared so a leftover cancel does not stop this export.
            _Canceld = false;
            
            try
            {
                //読み込みを行うもとのファイルを設定

                long Count;
                DateTime EndDate;
                DateTime dt;
                Double a;

                // Interval time for Leq interval data, else the sampling cycle; this sets the grid
                // in the sampling branch below.
                if ((_Items.InformationData.GetIntervalTime > 0) &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    a = _Items.InformationData.GetIntervalTime;
                }
                else
                {
                    a = _Items.InformationData.GetSamplingCycle;
                }

                #region "  再生開始位置検索  "
                // LXS data starts exactly at startDate. All other data, Leq interval data
                // included, is rounded to the record grid.
                if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.LXS)
                {
                    Int64 index;                                                    //検索位置
                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    dt = startDate;
                }
                else
                {
                    Int64 index;                                                    //検索位置

                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a);

                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt,
                                _Items.InformationData.GetSamplingCycle);
                    // With a = 1000 and a 1000 sampling cycle, index 3 spans 3000 to 4000; a start
                    // at 4200 past that span moves dt to 4000 when an interval time exists.
                    if (startDate > EndDate && _Items.InformationData.GetIntervalTime > 0)
                    {
                        dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (index + 1) * a);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a + _Items.InformationData.GetSamplingCycle);
                }
                // The seek index comes from dt; a negative value is clamped to 0 before the seek.
                Count = _Items.InformationData.GetCurrentIndex(dt);
                #endregion

                // A failed load throws NonFile before the target is opened.
                if (read.LoadFromFile(loadfileName, _Items.InformationData.DataItem) == false)
                {
                    throw new StoreDataException(StoreError.NonFile);    //ファイル無し
                }

                strDirectory = Path.GetDirectoryName(fileName);
                // CreateDirectory is reached every time and keeps an existing folder.
                if (File.Exists(strDirectory) == false)
                {
                    Directory.CreateDirectory(strDirectory);
                }
                #region "ターゲット"
                // Overwrites the target in the configured encoding; any failure becomes SaveError.
                try
                {
                    OutputCode oc = AS60Config.Instance().CommonConfig.OutputCode;
                    if (oc == OutputCode.SJIS)
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
                    }
                    else
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("utf-8"));
                    }
                }
                catch
                {
                    throw new StoreDataException(StoreError.SaveError);     //要求ファイル名作成不可
                }
                #endregion

                #region="ヘッダ部書き込み"
                // false leaves out the analysis-mode line.
                HeaderWrite(false);
                #endregion
                // When true, every item is written whatever its Disp flag says.
                Boolean OutputTarget = AS60Config.Instance().CommonConfig.SelInterOutTarget == SelInterOutTarget.All ? true : false;

                str = _OutPutText.OutputText[OutPutTextType.DateTime] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.MeasTime] + _Splitter;
                VibrationChannel eCh;
                // Channels are visited as X, Y, Z by index, both here and in the row loop, so
                // headings and cells appear in the same channel order.
                for (int j = 0; j < 3; j++)               //チャンネルのループ
                {
                    if (j == 0)
                    {
                        eCh = VibrationChannel.X;
                    }
                    else if (j == 1)
                    {
                        eCh = VibrationChannel.Y;
                    }
                    else
                    {
                        eCh = VibrationChannel.Z;
                    }

                    // A channel that IsChannelValid rejects gets no columns at all, including its
                    // Over and Under flags. Rows apply the same test.
                    if (_Items.InformationData.IsChannelValid(eCh))
                    {
                        foreach (CalcItemsBase item in _Items.InformationData.DataItem.VibrationData(_Items.InformationData, eCh))
                        {
                            if (item.Index == DataKind.NoData)
                            {
                                // The heading for a channel stops at its first NoData item.
                                break;
                            }
                            // Selection here is the item's Disp flag or OutputTarget; no running
                            // index is needed because each item carries its own flag.
                            if (item.Disp || OutputTarget)
                            {
                                str += StringAdapter.VibrationToStr(item.Index, item.Octave, dispLN) + _Splitter;
                            }
                        }
                        // Channel flag headings are the channel enum name, a space and the label,
                        // for example "X " followed by the Over label.
                        str += eCh + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += eCh + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                }

                // The Pause column exists only for Leq data, matching the Pause cell in rows.
                if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    str += _OutPutText.OutputText[OutPutTextType.Pause] + _Splitter;
                }
                str += _OutPutText.OutputText[OutPutTextType.Invalid] + _Splitter;
                // The last heading has no trailing splitter, while each row ends with one.
                str += _OutPutText.OutputText[OutPutTextType.UserMarker];
                _WriteText.WriteLine(str);
                
                // Clamp before seeking.
                if (Count < 0)
                {
                    Count = 0;
                }

                //読み込みを始める場所まで移動
                read.SeekPos(Count);

                // Reads from the seek position, filtering by time and stopping after endDate or on
                // cancel.
                for (i = Count; i < read.DataCount; i ++)
                {
                    if (_Canceld == true)
                    {
                        break;
                    }
                    Application.DoEvents();

                    AS60ConversionItem packData = read.ReadItem();
                    // Records before dt, or whose MeasTime is TimeSpan.MinValue, are skipped.
                    if (packData.EventDateTime < dt || packData.MeasTime == TimeSpan.MinValue)
                    {
                        continue;
                    }

                    if (endDate < packData.EventDateTime)
                    {
                        break;
                    }
                    // ORs SetSupplement flags into the record before formatting.
                    packData.Supplement |= Common.SetSupplement(packData.Supplement);

                    str = Common.DateTimeToString(packData.EventDateTime,true) + _Splitter;
                    str += MeasToString(packData.MeasTime) + _Splitter;

                    for (int j = 0; j < 3; j++)               //チャンネルのループ
                    {
                        if (j == 0)
                        {
                            eCh = VibrationChannel.X;
                        }
                        else if (j == 1)
                        {
                            eCh = VibrationChannel.Y;
                        }
                        else
                        {
                            eCh = VibrationChannel.Z;
                        }
                        // The same validity test as in the heading, so the channel's cells match
                        // its headings.
                        if (_Items.InformationData.IsChannelValid(eCh))
                        {
                            foreach (CalcItemsBase item in _Items.InformationData.DataItem.VibrationData(_Items.InformationData, eCh))
                            {
                                if (item.Disp || OutputTarget)
                                {
                                    // dB data uses MeasDataToString, other data
                                    // EURealDataToString.
                                    if (_Items.InformationData.DataType == StoreDataType.dB)
                                    {
                                        str += StringAdapter.MeasDataToString(packData.GetCalcItems(item.Index, item.Octave)) + _Splitter;
                                    }
                                    else
                                    {
                                        str += StringAdapter.EURealDataToString(packData.GetCalcItems(item.Index, item.Octave)) + _Splitter;
                                    }
                                }
                            }

                            // Per-channel flags come from that channel's over and under vibration
                            // lists at this record's time.
                            str += SupDataString(_Items.InformationData.OverDataVibrationList(eCh).IsExist(packData.EventDateTime)) + _Splitter;
                            str += SupDataString(_Items.InformationData.UnderDataVibrationList(eCh).IsExist(packData.EventDateTime)) + _Splitter;
                        }
                    }

                    if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        // The Pause flag is written only for Leq data.
                        str += SupDataString(_Items.InformationData.PauseDataList.IsExist(packData.EventDateTime)) + _Splitter;
                    }
                    str += SupDataString(_Items.InformationData.InvalidList.IsExist(packData.EventDateTime)) + _Splitter;
                    str += SupDataString(_Items.InformationData.UserMarkerList.IsExist(packData.EventDateTime)) + _Splitter;
                    _WriteText.WriteLine(str);
                }
                
                // Closes the file after the last record, after endDate, or on cancel.
                _WriteText.Close();
                _WriteText.Dispose();
            }
            finally
            {
                // Releases the source on every path.
                read.Close();
            }
		}

		/// <summary>
		/// Vibration layout with two item groups per channel (the Lv kind, then the Lva kind), each
		/// channel followed by its Over and Under flags, then Invalid, Marker1, Marker2 and
		/// UserMarker. Headings come from labelled enum members, one per value column, and
		/// MakeVM55_57OutList lines up each label with the Disp flag of the matching item.
		/// </summary>
		public void OutputVM55DataFile(DateTime startDate, DateTime endDate,string loadfileName,string fileName,float[] dispLN)
		{
			// ファイル名指定
            AS60ConversionReadFile read = new AS60ConversionReadFile();
            long i;
            String strDirectory;
            String str = "";

            // Cleared so a leftover cancel does not stop this export.
            _Canceld = false;
            
            try
            {
                //読み込みを行うもとのファイルを設定

                long Count;
                DateTime EndDate;
                DateTime dt;
                Double a;

                // The index-to-time step, as in the other exporters.
                if ((_Items.InformationData.GetIntervalTime > 0) &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    a = _Items.InformationData.GetIntervalTime;
                }
                else
                {
                    a = _Items.InformationData.GetSamplingCycle;
                }

                #region "  再生開始位置検索  "
                // Boundary alignment for Leq interval data, as in OutputNL43DataFile.
                if (_Items.InformationData.GetIntervalTime > 0 &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    Int64 index;                                    //検索位置
                    TimeSpan Ts;
                    long pos;
                    double interval;
                    DateTime startDt;

                    interval = _Items.InformationData.GetIntervalTime;

                    //読込む位置を見つける
                    index = _Items.InformationData.GetCurrentIndex(startDate);           //現在位置の検索

                    Ts = startDate - _Items.InformationData.StartDate;                   //差分を取る
                    // For example, startDate 30 seconds after StartDate with interval 60000 gives
                    // pos = 0, so the first boundary is StartDate itself.
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    // With a 60-second time setting the window runs from 0 to 60 seconds, so that
                    // start is inside it.
                    if (dt <= startDate && EndDate >= startDate)                                              //位置のチェック
                    {
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    index * a);
                        EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    startDt, _Items.InformationData.GetSamplingCycle);
                    }
                    else                                                            //位置が違っていればインターバルを足す
                    {
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (pos + 1) * interval);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);             //終了位置の検索

                    Ts = endDate - _Items.InformationData.StartDate;                     //差分を取る
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    // dt is reassigned here from endDate to the interval boundary at or before
                    // endDate, and then set back to startDt, the value derived from startDate,
                    // which sets Count and the lower bound of the row filter below.
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    dt = startDt;

                }
                else if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.LXS)
                {
                    Int64 index;                                                    //検索位置
                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    // LXS data starts exactly at startDate.
                    dt = startDate;
                }
                else
                {
                    Int64 index;                                                    //検索位置

                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a);

                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt,
                                _Items.InformationData.GetSamplingCycle);
                    // The sampling case steps one record on when startDate lies past the picked
                    // record's span and an interval time exists.
                    if (startDate > EndDate && _Items.InformationData.GetIntervalTime > 0)
                    {
                        dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (index + 1) * a);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a + _Items.InformationData.GetSamplingCycle);
                }
                // The seek index comes from the final dt; a negative value is clamped before the
                // seek.
                Count = _Items.InformationData.GetCurrentIndex(dt);
                #endregion

                // A failed load throws NonFile before the target is opened.
                if (read.LoadFromFile(loadfileName, _Items.InformationData.DataItem) == false)
                {
                    throw new StoreDataException(StoreError.NonFile);    //ファイル無し
                }

                strDirectory = Path.GetDirectoryName(fileName);
                // CreateDirectory is reached every time and keeps an existing folder.
                if (File.Exists(strDirectory) == false)
                {
                    Directory.CreateDirectory(strDirectory);
                }
                #region "ターゲット"
                // Overwrites the target in the configured encoding; any failure becomes SaveError.
                try
                {
                    OutputCode oc = AS60Config.Instance().CommonConfig.OutputCode;
                    if (oc == OutputCode.SJIS)
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
                    }
                    else
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("utf-8"));
                    }
                }
                catch
                {
                    throw new StoreDataException(StoreError.SaveError);     //要求ファイル名作成不可
                }
                #endregion

                #region="ヘッダ部書き込み"
                // false leaves out the analysis-mode line.
                HeaderWrite(false);
                #endregion
                bool[] checkVMX;
                bool[] checkVMY;
                bool[] checkVMZ;
                // When true, every label is written whatever its Disp flag says.
                Boolean OutputTarget = AS60Config.Instance().CommonConfig.SelInterOutTarget == SelInterOutTarget.All ? true : false;

                str = _OutPutText.OutputText[OutPutTextType.DateTime] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.MeasTime] + _Splitter;
                // Leq data and other data use different label enums per channel, so the heading
                // texts differ while the value cells follow the same item lists.
                if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)        //Leqの時
                {
                    #region "Leq出力"
                    // Heading channels follow the VMChannel setting, either all three or just one,
                    // while rows use IsChannelValid; both must pick the same channels for the
                    // columns to match.
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.X)
                    {
                        // The flag array is as long as the label enum. Entry i holds the Disp flag
                        // of the i-th value item, counting Lvx items first and then Lvax items, in
                        // the order the rows write them.
                        checkVMX = MakeVM55_57OutList(VibrationChannel.X,DataAdditionKind.Lvx, DataAdditionKind.Lvax, Enum.GetValues(typeof(OutPutVM55_57TextTypeX_Leq)).Length);
                        int ind = 0;
                        foreach (OutPutVM55_57TextTypeX_Leq item in Enum.GetValues(typeof(OutPutVM55_57TextTypeX_Leq)))
                        {
                            if (checkVMX[ind++] || OutputTarget)
                            {
                                // The enum label may be replaced by a dispLN-specific text from
                                // GetVibrationLNStr when that returns a non-empty string.
                                string strOut = LabeledEnumAttribute.GetLabel(item);
                                string str002 = StringAdapter.GetVibrationLNStr(strOut, dispLN);
                                if (str002.Length > 0)
                                {
                                    strOut = str002;
                                }
                                str += strOut + _Splitter;
                            }
                        }
                        // The channel's flag headings use the VMChannel name, a space and the
                        // label.
                        str += VMChannel.X + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.X + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.Y)
                    {
                        checkVMY = MakeVM55_57OutList(VibrationChannel.Y, DataAdditionKind.Lvy, DataAdditionKind.Lvay, Enum.GetValues(typeof(OutPutVM55_57TextTypeY_Leq)).Length);
                        int ind = 0;
                        foreach (OutPutVM55_57TextTypeY_Leq item in Enum.GetValues(typeof(OutPutVM55_57TextTypeY_Leq)))
                        {
                            if (checkVMY[ind++] || OutputTarget)
                            {
                                string strOut = LabeledEnumAttribute.GetLabel(item);
                                string str002 = StringAdapter.GetVibrationLNStr(strOut, dispLN);
                                if (str002.Length > 0)
                                {
                                    strOut = str002;
                                }
                                str += strOut + _Splitter;
                            }
                        }
                        str += VMChannel.Y + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.Y + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.Z)
                    {
                        checkVMZ = MakeVM55_57OutList(VibrationChannel.Z, DataAdditionKind.Lvz, DataAdditionKind.Lvaz, Enum.GetValues(typeof(OutPutVM55_57TextTypeZ_Leq)).Length);
                        int ind = 0;
                        foreach (OutPutVM55_57TextTypeZ_Leq item in Enum.GetValues(typeof(OutPutVM55_57TextTypeZ_Leq)))
                        {
                            if (checkVMZ[ind++] || OutputTarget)
                            {
                                string strOut = LabeledEnumAttribute.GetLabel(item);
                                string str002 = StringAdapter.GetVibrationLNStr(strOut, dispLN);
                                if (str002.Length > 0)
                                {
                                    strOut = str002;
                                }
                                str += strOut + _Splitter;
                            }
                        }
                        str += VMChannel.Z + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.Z + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    #endregion
                }
                else        //Leqでない時
                {
                    #region "OK/NG判定出力"
                    // Headings for data other than Leq use their own label enums and no dispLN
                    // replacement.
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.X)
                    {
                        checkVMX = MakeVM55_57OutList(VibrationChannel.X, DataAdditionKind.Lvx, DataAdditionKind.Lvax, Enum.GetValues(typeof(OutPutVM55_57TextTypeX_Lv)).Length);
                        int ind = 0;
                        foreach (OutPutVM55_57TextTypeX_Lv item in Enum.GetValues(typeof(OutPutVM55_57TextTypeX_Lv)))
                        {
                            if (checkVMX[ind++] || OutputTarget)
                            {
                                str += LabeledEnumAttribute.GetLabel(item) + _Splitter;
                            }
                        }
                        str += VMChannel.X + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.X + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.Y)
                    {
                        checkVMY = MakeVM55_57OutList(VibrationChannel.Y, DataAdditionKind.Lvy, DataAdditionKind.Lvay, Enum.GetValues(typeof(OutPutVM55_57TextTypeY_Lv)).Length);
                        int ind = 0;
                        foreach (OutPutVM55_57TextTypeY_Lv item in Enum.GetValues(typeof(OutPutVM55_57TextTypeY_Lv)))
                        {
                            if (checkVMY[ind++] || OutputTarget)
                            {
                                str += LabeledEnumAttribute.GetLabel(item) + _Splitter;
                            }
                        }
                        str += VMChannel.Y + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.Y + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.Z)
                    {
                        checkVMZ = MakeVM55_57OutList(VibrationChannel.Z, DataAdditionKind.Lvz, DataAdditionKind.Lvaz, Enum.GetValues(typeof(OutPutVM55_57TextTypeZ_Lv)).Length);
                        int ind = 0;
                        foreach (OutPutVM55_57TextTypeZ_Lv item in Enum.GetValues(typeof(OutPutVM55_57TextTypeZ_Lv)))
                        {
                            if (checkVMZ[ind++] || OutputTarget)
                            {
                                str += LabeledEnumAttribute.GetLabel(item) + _Splitter;
                            }
                        }
                        str += VMChannel.Z + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.Z + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    #endregion
                }
                // The closing headings. The last one has no trailing splitter, while each row ends
                // with one.
                str += _OutPutText.OutputText[OutPutTextType.Invalid] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.Marker1] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.Marker2] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.UserMarker];
                _WriteText.WriteLine(str);
                
                // Clamp before seeking.
                if (Count < 0)
                {
                    Count = 0;
                }

                //読み込みを始める場所まで移動
                read.SeekPos(Count);

                // Reads from the seek position, filtering by time and stopping after endDate or on
                // cancel.
                for (i = Count; i < read.DataCount; i ++)
                {
                    if (_Canceld == true)
                    {
                        break;
                    }
                    Application.DoEvents();

                    AS60ConversionItem packData = read.ReadItem();
                    // Records before dt, or with MeasTime equal to TimeSpan.MinValue, are skipped.
                    if (packData.EventDateTime < dt || packData.MeasTime == TimeSpan.MinValue)
                    {
                        continue;
                    }

                    if (endDate < packData.EventDateTime)
                    {
                        break;
                    }
                    // ORs SetSupplement flags into the record before formatting.
                    packData.Supplement |= Common.SetSupplement(packData.Supplement);

                    str = Common.DateTimeToString(packData.EventDateTime,true) + _Splitter;
                    str += MeasToString(packData.MeasTime) + _Splitter;

                    VibrationChannel eCh;
                    DataAdditionKind EKind;
                    DataAdditionKind EaKind;

                    #region "LEQデータ出力"
                    // Each channel index picks the channel and its two addition kinds, the same
                    // pairs used to build the heading flag arrays.
                    for (int j = 0; j < 3; j++)               //チャンネルのループ
                    {
                        if (j == 0)
                        {
                            eCh = VibrationChannel.X;
                            EKind = DataAdditionKind.Lvx;
                            EaKind = DataAdditionKind.Lvax;
                        }
                        else if (j == 1)
                        {
                            eCh = VibrationChannel.Y;
                            EKind = DataAdditionKind.Lvy;
                            EaKind = DataAdditionKind.Lvay;;
                        }
                        else
                        {
                            eCh = VibrationChannel.Z;
                            EKind = DataAdditionKind.Lvz;
                            EaKind = DataAdditionKind.Lvaz;
                        }
                        if (_Items.InformationData.IsChannelValid(eCh))
                        {
		                    // Lv-kind values first, then Lva-kind values, the order
		                    // MakeVM55_57OutList uses for its flags.
		                    foreach (CalcItemsBase item in _Items.InformationData.DataItem.VM55_57Data(_Items.InformationData, eCh,EKind))
		                    {
		                        if (item.Disp || OutputTarget)
		                        {
									// dB data uses MeasDataToString, other data
									// EURealDataToString.
									if (_Items.InformationData.DataType == StoreDataType.dB)
									{
		                                str += StringAdapter.MeasDataToString(packData.GetCalcItems(item.Index, item.Octave)) + _Splitter;
									}
									else
									{
		                                str += StringAdapter.EURealDataToString(packData.GetCalcItems(item.Index, item.Octave)) + _Splitter;
									}
								}
		                    }
                            foreach (CalcItemsBase item in _Items.InformationData.DataItem.VM55_57Data(_Items.InformationData, eCh,EaKind))
		                    {
		                        if (item.Disp || OutputTarget)
		                        {
									if (_Items.InformationData.DataType == StoreDataType.dB)
									{
		                                str += StringAdapter.MeasDataToString(packData.GetCalcItems(item.Index, item.Octave)) + _Splitter;
									}
									else
									{
		                                str += StringAdapter.EURealDataToString(packData.GetCalcItems(item.Index, item.Octave)) + _Splitter;
									}
								}
		                    }

                            // The channel's Over and Under flags at this record's time.
                            str += SupDataString(_Items.InformationData.OverDataVibrationList(eCh).IsExist(packData.EventDateTime)) + _Splitter;
                            str += SupDataString(_Items.InformationData.UnderDataVibrationList(eCh).IsExist(packData.EventDateTime)) + _Splitter;
                        }
                    }
                    #endregion

                    // Four closing flags in heading order; the row ends with a splitter.
                    str += SupDataString(_Items.InformationData.InvalidList.IsExist(packData.EventDateTime)) + _Splitter;
                    str += SupDataString(_Items.InformationData.Marker1List.IsExist(packData.EventDateTime)) + _Splitter;
                    str += SupDataString(_Items.InformationData.Marker2List.IsExist(packData.EventDateTime)) + _Splitter;
                    str += SupDataString(_Items.InformationData.UserMarkerList.IsExist(packData.EventDateTime)) + _Splitter;
                    _WriteText.WriteLine(str);
                }
                
                // Closes the file after the last record, after endDate, or on cancel.
                _WriteText.Close();
                _WriteText.Dispose();
            }
            finally
            {
                // Releases the source on every path.
                read.Close();
            }
		}

        /// <summary>
        /// Builds the Disp flag array used to pick heading labels: kind1 items fill the first slots
        /// and kind2 items the next, in list order. For example, with len 6, three kind1 items and
        /// two kind2 items, slots 0 to 4 are set and slot 5 stays false, so that label appears only
        /// with OutputTarget. More than len items in total would overrun the array.
        /// </summary>
        private bool[] MakeVM55_57OutList(VibrationChannel ch, DataAdditionKind kind1, DataAdditionKind kind2,int len)
        {
            // New bool arrays start all false, so slots without an item count as not displayed.
            bool [] tmpOutPutList = new bool[len];
            int count = 0;
            foreach (CalcItemsBase item in _Items.InformationData.DataItem.VM55_57Data(_Items.InformationData, ch, kind1))
            {
                tmpOutPutList[count++] = item.Disp;
            }
            foreach (CalcItemsBase item in _Items.InformationData.DataItem.VM55_57Data(_Items.InformationData, ch, kind2))
            {
                tmpOutPutList[count++] = item.Disp;
            }
            return tmpOutPutList;
        }

		/// <summary>
		/// Vibration layout as in OutputVM55DataFile, with Marker3 and Marker4 added to both the
		/// closing headings and the row flags. The start search matches OutputVM55DataFile.
		/// </summary>
		public void OutputVM57DataFile(DateTime startDate, DateTime endDate,string loadfileName,string fileName,float[] dispLN)
		{
			// ファイル名指定
            AS60ConversionReadFile read = new AS60ConversionReadFile();
            long i;
            String strDirectory;
            String str = "";

            // Cleared so a leftover cancel does not stop this export.
            _Canceld = false;
            
            try
            {
                //読み込みを行うもとのファイルを設定

                long Count;
                DateTime EndDate;
                DateTime dt;
                Double a;

                // The index-to-time step, as in the other exporters.
                if ((_Items.InformationData.GetIntervalTime > 0) &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    a = _Items.InformationData.GetIntervalTime;
                }
                else
                {
                    a = _Items.InformationData.GetSamplingCycle;
                }

                #region "  再生開始位置検索  "
                // Boundary alignment for Leq interval data, as in the other exporters.
                if (_Items.InformationData.GetIntervalTime > 0 &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    Int64 index;                                    //検索位置
                    TimeSpan Ts;
                    long pos;
                    double interval;
                    DateTime startDt;

                    interval = _Items.InformationData.GetIntervalTime;

                    //読込む位置を見つける
                    index = _Items.InformationData.GetCurrentIndex(startDate);           //現在位置の検索

                    Ts = startDate - _Items.InformationData.StartDate;                   //差分を取る
                    // The cast truncates toward zero, so any time inside an interval maps to that
                    // interval's opening boundary.
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    // An inclusive window test; outside it the start moves to the next boundary.
                    if (dt <= startDate && EndDate >= startDate)                                              //位置のチェック
                    {
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    index * a);
                        EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    startDt, _Items.InformationData.GetSamplingCycle);
                    }
                    else                                                            //位置が違っていればインターバルを足す
                    {
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (pos + 1) * interval);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);             //終了位置の検索

                    Ts = endDate - _Items.InformationData.StartDate;                     //差分を取る
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    // dt is reassigned here from endDate to the interval boundary at or before
                    // endDate, and then set back to startDt, the value derived from startDate,
                    // which sets Count and the lower bound of the row filter below.
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    dt = startDt;

                }
                else if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.LXS)
                {
                    Int64 index;                                                    //検索位置
                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    // LXS data starts exactly at startDate.
                    dt = startDate;
                }
                else
                {
                    Int64 index;                                                    //検索位置

                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a);

                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt,
                                _Items.InformationData.GetSamplingCycle);
                    // The sampling case moves one record on when startDate lies past the picked
                    // record's span and an interval time exists.
                    if (startDate > EndDate && _Items.InformationData.GetIntervalTime > 0)
                    {
                        dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (index + 1) * a);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a + _Items.InformationData.GetSamplingCycle);
                }
                // The seek index comes from the final dt and is clamped before use.
                Count = _Items.InformationData.GetCurrentIndex(dt);
                #endregion

                // A failed load throws NonFile before the target is opened.
                if (read.LoadFromFile(loadfileName, _Items.InformationData.DataItem) == false)
                {
                    throw new StoreDataException(StoreError.NonFile);    //ファイル無し
                }

                strDirectory = Path.GetDirectoryName(fileName);
                // CreateDirectory is reached every time and keeps an existing folder.
                if (File.Exists(strDirectory) == false)
                {
                    Directory.CreateDirectory(strDirectory);
                }
                #region "ターゲット"
                // Overwrites the target in the configured encoding; any failure becomes SaveError.
                try
                {
                    OutputCode oc = AS60Config.Instance().CommonConfig.OutputCode;
                    if (oc == OutputCode.SJIS)
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
                    }
                    else
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("utf-8"));
                    }
                }
                catch
                {
                    throw new StoreDataException(StoreError.SaveError);     //要求ファイル名作成不可
                }
                #endregion

                #region="ヘッダ部書き込み"
                // false leaves out the analysis-mode line.
                HeaderWrite(false);
                #endregion
                bool[] checkVMX;
                bool[] checkVMY;
                bool[] checkVMZ;
                Boolean OutputTarget = AS60Config.Instance().CommonConfig.SelInterOutTarget == SelInterOutTarget.All ? true : false;

                str = _OutPutText.OutputText[OutPutTextType.DateTime] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.MeasTime] + _Splitter;
                #region "ヘッダー出力"
                if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)        //Leqの時
                {
                    #region "Leq出力"
                    // Heading channels follow the VMChannel setting, while rows use
                    // IsChannelValid, as in OutputVM55DataFile.
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.X)
                    {
                        // The flag array lines up enum labels with the Disp flags of the Lvx items
                        // followed by the Lvax items.
                        checkVMX = MakeVM55_57OutList(VibrationChannel.X, DataAdditionKind.Lvx, DataAdditionKind.Lvax, Enum.GetValues(typeof(OutPutVM55_57TextTypeX_Leq)).Length);
                        int ind = 0;
                        foreach (OutPutVM55_57TextTypeX_Leq item in Enum.GetValues(typeof(OutPutVM55_57TextTypeX_Leq)))
                        {
                            if (checkVMX[ind++] || OutputTarget)
                            {
                                // A dispLN-specific label from GetVibrationLNStr replaces the enum
                                // label when it is non-empty.
                                string strOut = LabeledEnumAttribute.GetLabel(item);
                                string str002 = StringAdapter.GetVibrationLNStr(strOut, dispLN);
                                if (str002.Length > 0)
                                {
                                    strOut = str002;
                                }
                                str += strOut + _Splitter;
                            }
                        }
                        str += VMChannel.X + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.X + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.Y)
                    {
                        checkVMY = MakeVM55_57OutList(VibrationChannel.Y, DataAdditionKind.Lvy, DataAdditionKind.Lvay, Enum.GetValues(typeof(OutPutVM55_57TextTypeY_Leq)).Length);
                        int ind = 0;
                        foreach (OutPutVM55_57TextTypeY_Leq item in Enum.GetValues(typeof(OutPutVM55_57TextTypeY_Leq)))
                        {
                            if (checkVMY[ind++] || OutputTarget)
                            {
                                string strOut = LabeledEnumAttribute.GetLabel(item);
                                string str002 = StringAdapter.GetVibrationLNStr(strOut, dispLN);
                                if (str002.Length > 0)
                                {
                                    strOut = str002;
                                }
                                str += strOut + _Splitter;
                            }
                        }
                        str += VMChannel.Y + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.Y + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.Z)
                    {
                        checkVMZ = MakeVM55_57OutList(VibrationChannel.Z, DataAdditionKind.Lvz, DataAdditionKind.Lvaz, Enum.GetValues(typeof(OutPutVM55_57TextTypeZ_Leq)).Length);
                        int ind = 0;
                        foreach (OutPutVM55_57TextTypeZ_Leq item in Enum.GetValues(typeof(OutPutVM55_57TextTypeZ_Leq)))
                        {
                            if (checkVMZ[ind++] || OutputTarget)
                            {
                                string strOut = LabeledEnumAttribute.GetLabel(item);
                                string str002 = StringAdapter.GetVibrationLNStr(strOut, dispLN);
                                if (str002.Length > 0)
                                {
                                    strOut = str002;
                                }
                                str += strOut + _Splitter;
                            }
                        }
                        str += VMChannel.Z + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.Z + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    #endregion
                }
                else        //Leqでない時
                {
                    #region "OK/NG判定出力"
                    // Headings for data other than Leq use the Lv label enums without dispLN
                    // replacement.
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.X)
                    {
                        checkVMX = MakeVM55_57OutList(VibrationChannel.X, DataAdditionKind.Lvx, DataAdditionKind.Lvax, Enum.GetValues(typeof(OutPutVM55_57TextTypeX_Lv)).Length);
                        int ind = 0;
                        foreach (OutPutVM55_57TextTypeX_Lv item in Enum.GetValues(typeof(OutPutVM55_57TextTypeX_Lv)))
                        {
                            if (checkVMX[ind++] || OutputTarget)
                            {
                                str += LabeledEnumAttribute.GetLabel(item) + _Splitter;
                            }
                        }
                        str += VMChannel.X + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.X + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.Y)
                    {
                        checkVMY = MakeVM55_57OutList(VibrationChannel.Y, DataAdditionKind.Lvy, DataAdditionKind.Lvay, Enum.GetValues(typeof(OutPutVM55_57TextTypeY_Lv)).Length);
                        int ind = 0;
                        foreach (OutPutVM55_57TextTypeY_Lv item in Enum.GetValues(typeof(OutPutVM55_57TextTypeY_Lv)))
                        {
                            if (checkVMY[ind++] || OutputTarget)
                            {
                                str += LabeledEnumAttribute.GetLabel(item) + _Splitter;
                            }
                        }
                        str += VMChannel.Y + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.Y + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.Z)
                    {
                        checkVMZ = MakeVM55_57OutList(VibrationChannel.Z, DataAdditionKind.Lvz, DataAdditionKind.Lvaz, Enum.GetValues(typeof(OutPutVM55_57TextTypeZ_Lv)).Length);
                        int ind = 0;
                        foreach (OutPutVM55_57TextTypeZ_Lv item in Enum.GetValues(typeof(OutPutVM55_57TextTypeZ_Lv)))
                        {
                            if (checkVMZ[ind++] || OutputTarget)
                            {
                                str += LabeledEnumAttribute.GetLabel(item) + _Splitter;
                            }
                        }
                        str += VMChannel.Z + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.Z + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    #endregion
                }
                #endregion
                // Six closing headings, including Marker3 and Marker4, to match the six closing
                // flags per row.
                str += _OutPutText.OutputText[OutPutTextType.Invalid] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.Marker1] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.Marker2] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.Marker3] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.Marker4] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.UserMarker];
                _WriteText.WriteLine(str);
                
                // Clamp before seeking.
                if (Count < 0)
                {
                    Count = 0;
                }

                //読み込みを始める場所まで移動
                read.SeekPos(Count);

                // Reads from the seek position, filtering by time and stopping after endDate or on
                // cancel.
                for (i = Count; i < read.DataCount; i ++)
                {
                    if (_Canceld == true)
                    {
                        break;
                    }
                    Application.DoEvents();

                    AS60ConversionItem packData = read.ReadItem();
                    // Records before dt, or with MeasTime equal to TimeSpan.MinValue, are skipped.
                    if (packData.EventDateTime < dt || packData.MeasTime == TimeSpan.MinValue)
                    {
                        continue;
                    }

                    if (endDate < packData.EventDateTime)
                    {
                        break;
                    }
                    // ORs SetSupplement flags into the record before formatting.
                    packData.Supplement |= Common.SetSupplement(packData.Supplement);

                    str = Common.DateTimeToString(packData.EventDateTime,true) + _Splitter;
                    str += MeasToString(packData.MeasTime) + _Splitter;

                    VibrationChannel eCh;
                    DataAdditionKind EKind;
                    DataAdditionKind EaKind;

                    #region "LEQデータ出力"
                    // Channel order and kind pairs match those used for the heading flag arrays.
                    for (int j = 0; j < 3; j++)               //チャンネルのループ
                    {
                        if (j == 0)
                        {
                            eCh = VibrationChannel.X;
                            EKind = DataAdditionKind.Lvx;
                            EaKind = DataAdditionKind.Lvax;
                        }
                        else if (j == 1)
                        {
                            eCh = VibrationChannel.Y;
                            EKind = DataAdditionKind.Lvy;
                            EaKind = DataAdditionKind.Lvay;
                        }
                        else
                        {
                            eCh = VibrationChannel.Z;
                            EKind = DataAdditionKind.Lvz;
                            EaKind = DataAdditionKind.Lvaz;
                        }
                        if (_Items.InformationData.IsChannelValid(eCh))
                        {
		                    // Lv-kind values, then Lva-kind values, each chosen by the item's Disp
		                    // flag or OutputTarget.
		                    foreach (CalcItemsBase item in _Items.InformationData.DataItem.VM55_57Data(_Items.InformationData, eCh,EKind))
		                    {
		                        if (item.Disp || OutputTarget)
		                        {
									if (_Items.InformationData.DataType == StoreDataType.dB)
									{
		                                str += StringAdapter.MeasDataToString(packData.GetCalcItems(item.Index, item.Octave)) + _Splitter;
									}
									else
									{
		                                str += StringAdapter.EURealDataToString(packData.GetCalcItems(item.Index, item.Octave)) + _Splitter;
									}
								}
		                    }
                            foreach (CalcItemsBase item in _Items.InformationData.DataItem.VM55_57Data(_Items.InformationData, eCh,EaKind))
		                    {
		                        if (item.Disp || OutputTarget)
		                        {
									if (_Items.InformationData.DataType == StoreDataType.dB)
									{
		                                str += StringAdapter.MeasDataToString(packData.GetCalcItems(item.Index, item.Octave)) + _Splitter;
									}
									else
									{
		                                str += StringAdapter.EURealDataToString(packData.GetCalcItems(item.Index, item.Octave)) + _Splitter;
									}
								}
		                    }

                            // The channel's Over and Under flags at this record's time.
                            str += SupDataString(_Items.InformationData.OverDataVibrationList(eCh).IsExist(packData.EventDateTime)) + _Splitter;

                            str += SupDataString(_Items.InformationData.UnderDataVibrationList(eCh).IsExist(packData.EventDateTime)) + _Splitter;

                        }
                    }
                    #endregion

                    // Six closing flags in heading order; the row ends with a splitter.
                    str += SupDataString(_Items.InformationData.InvalidList.IsExist(packData.EventDateTime)) + _Splitter;
                    str += SupDataString(_Items.InformationData.Marker1List.IsExist(packData.EventDateTime)) + _Splitter;
                    str += SupDataString(_Items.InformationData.Marker2List.IsExist(packData.EventDateTime)) + _Splitter;
                    str += SupDataString(_Items.InformationData.Marker3List.IsExist(packData.EventDateTime)) + _Splitter;
                    str += SupDataString(_Items.InformationData.Marker4List.IsExist(packData.EventDateTime)) + _Splitter;
                    str += SupDataString(_Items.InformationData.UserMarkerList.IsExist(packData.EventDateTime)) + _Splitter;
                    _WriteText.WriteLine(str);
                }
                
                // Closes the file after the last record, after endDate, or on cancel.
                _WriteText.Close();
                _WriteText.Dispose();
            }
            finally
            {
                // Releases the source on every path.
                read.Close();
            }
		}

        //VX55RT専用
        public void OutputVX55RTDataFile(DateTime startDate, DateTime endDate, string loadfileName, string fileName, float[] dispLN)
        {
            // ファイル名指定
            AS60ConversionReadFile read = new AS60ConversionReadFile();
            // Layout for the VX55RT vibration analyzer with band data. Leq data gets a block per
            // record with one line per display kind holding X, Y and Z values side by side,
            // followed by flag lines. Other data gets one line per record from
            // MakeVX55_57RTLvText. The number of band columns per channel is set by the configured
            // band range.
            long i;
            String strDirectory;
            String str = "";

            // Cleared so a leftover cancel does not stop this export.
            _Canceld = false;
            try
            {
                //読み込みを行うもとのファイルを設定

                long Count;
                DateTime EndDate;
                DateTime dt;
                Double a;

                // The index-to-time step, as in the other exporters.
                if ((_Items.InformationData.GetIntervalTime > 0) &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    a = _Items.InformationData.GetIntervalTime;
                }
                else
                {
                    a = _Items.InformationData.GetSamplingCycle;
                }

                #region "  再生開始位置検索  "
                // Boundary alignment for Leq interval data, as in the other exporters.
                if (_Items.InformationData.GetIntervalTime > 0 &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    
                    Int64 index;                                    //検索位置
                    TimeSpan Ts;
                    long pos;
                    double interval;
                    DateTime startDt;
                    interval = _Items.InformationData.GetIntervalTime;
                    
                    //読込む位置を見つける
                    index = _Items.InformationData.GetCurrentIndex(startDate);           //現在位置の検索

                    Ts = startDate - _Items.InformationData.StartDate;                   //差分を取る
                    // Truncating division: startDate 59 seconds after StartDate with interval
                    // 60000 still gives pos = 0.
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    // With the window test inclusive, a start inside the time-setting window keeps
                    // its interval, and a start outside it moves to the next boundary.
                    if (dt <= startDate && EndDate >= startDate)                                              //位置のチェック
                    {
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    index * a);
                        EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    startDt, _Items.InformationData.GetSamplingCycle);
                    }
                    else                                                            //位置が違っていればインターバルを足す
                    {
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (pos + 1) * interval);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);             //終了位置の検索

                    Ts = endDate - _Items.InformationData.StartDate;                     //差分を取る
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    // dt is reassigned here from endDate to the interval boundary at or before
                    // endDate, and then set back to startDt, the value derived from startDate,
                    // which sets Count and the lower bound of the row filter below.
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    dt = startDt;

                }
                else if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.LXS)
                {
                    Int64 index;                                                    //検索位置
                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    // LXS data starts exactly at startDate.
                    dt = startDate;
                }
                else
                {
                    Int64 index;                                                    //検索位置

                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a);

                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt,
                                _Items.InformationData.GetSamplingCycle);
                    // The sampling case moves one record on when startDate lies past the picked
                    // record's span and an interval time exists.
                    if (startDate > EndDate && _Items.InformationData.GetIntervalTime > 0)
                    {
                        dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (index + 1) * a);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a + _Items.InformationData.GetSamplingCycle);
                }
                // The seek index comes from the final dt and is clamped before use.
                Count = _Items.InformationData.GetCurrentIndex(dt);
                #endregion

                // A failed load throws NonFile before the target is opened.
                if (read.LoadFromFile(loadfileName, _Items.InformationData.DataItem) == false)
                {
                    throw new StoreDataException(StoreError.NonFile);    //ファイル無し
                }

                strDirectory = Path.GetDirectoryName(fileName);
                // CreateDirectory is reached every time and keeps an existing folder.
                if (File.Exists(strDirectory) == false)
                {
                    Directory.CreateDirectory(strDirectory);
                }
                #region "ターゲット"
                // Overwrites the target in the configured encoding; any failure becomes SaveError.
                try
                {
                    OutputCode oc = AS60Config.Instance().CommonConfig.OutputCode;
                    if (oc == OutputCode.SJIS)
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
                    }
                    else
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("utf-8"));
                    }
                }
                catch
                {
                    throw new StoreDataException(StoreError.SaveError);     //要求ファイル名作成不可
                }
                #endregion

                #region="ヘッダ部書き込み"
                // true adds the analysis-mode line.
                HeaderWrite(true);
                #endregion
                // The band count per channel: the length of the 80 Hz X list when VX55RTBandRange
                // is 0, else the length of the full X list. The same count is used for headings
                // and values on every channel.
                int rangeFreq = (int)AS60Config.Instance().AnalysisConfig.VX55RTBandRange == 0 ? CommonConst.Oct3_VX55RTList80Hz_X.Length : CommonConst.Oct3_VX55RTList_X.Length;
                Boolean OutputTarget = AS60Config.Instance().CommonConfig.SelInterOutTarget == SelInterOutTarget.All ? true : false;
                // Leq data gets a block heading with no date, time or flag columns; other data
                // gets a flat heading that matches the one-line rows.
                if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)        //Leqの時
                {
                    #region "Leq/Lzeq.ピーク・バンドLeq"
                    // Starts with an empty cell above the display-kind labels of the block lines.
                    str = _Splitter;

                    #region "Ｘレベル"
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.X)
                    {
                        // The octave item array holds Lv at index 0, Lva at index 1 and then one
                        // entry per band, so it needs at least rangeFreq + 2 entries.
                        CalcItemsBase[] calcX_leq = _Items.InformationData.DataItem.VX55RTOctaveData(VibrationChannel.X, DataKind.Leq).ToArray();
                        if (calcX_leq[0].Disp || OutputTarget)
                        {
                            // Leq headings reuse the Lv enum labels for the two level columns.
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Lv.X_Lv) + _Splitter;
                        }
                        if (calcX_leq[1].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Lv.X_Lva) + _Splitter;
                        }
                        #region "Ｘバンドデータ"
                        // Appends one band heading per selected band, using the item at j + 2 for
                        // band j.
                        str = MakeVX55_57RTBandList(str,rangeFreq,CommonConst.Oct3_VX55RTList_X,calcX_leq, OutputTarget);
                        #endregion
                    }
                    #endregion
                    #region "Ｙレベル"
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.Y)
                    {
                        CalcItemsBase[] calcY_leq = _Items.InformationData.DataItem.VX55RTOctaveData(VibrationChannel.Y, DataKind.Leq).ToArray();
                        if (calcY_leq[0].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Lv.Y_Lv) + _Splitter;
                        }
                        if (calcY_leq[1].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Lv.Y_Lva) + _Splitter;
                        }
                        #region "Ｙバンドデータ"
                        str = MakeVX55_57RTBandList(str, rangeFreq, CommonConst.Oct3_VX55RTList_Y, calcY_leq, OutputTarget);
                        #endregion
                    }
                    #endregion
                    #region "Ｚレベル"
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.Z)
                    {
                        CalcItemsBase[] calcZ_leq = _Items.InformationData.DataItem.VX55RTOctaveData(VibrationChannel.Z, DataKind.Leq).ToArray();
                        if (calcZ_leq[0].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Lv.Z_Lv) + _Splitter;
                        }
                        if (calcZ_leq[1].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Lv.Z_Lva) + _Splitter;
                        }
                        #region "Ｚバンドデータ"
                        str = MakeVX55_57RTBandList(str, rangeFreq, CommonConst.Oct3_VX55RTList_Z, calcZ_leq, OutputTarget);
                        #endregion
                    }
                    #endregion
                    #endregion
                }
                else
                {
                    #region "判定結果"
                    // The flat heading starts with the date and measurement-time columns, matching
                    // the row layout.
                    str = _OutPutText.OutputText[OutPutTextType.DateTime] + _Splitter;
                    str += _OutPutText.OutputText[OutPutTextType.MeasTime] + _Splitter;
                    #region "Ｘレベル"
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.X)
                    {
                        // The same layout of Lv, Lva, then bands, built here from Lv items.
                        CalcItemsBase[] calcX_Lv = _Items.InformationData.DataItem.VX55RTOctaveData(VibrationChannel.X, DataKind.Lv).ToArray();
                        if (calcX_Lv[0].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Lv.X_Lv) + _Splitter;
                        }
                        if (calcX_Lv[1].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Lv.X_Lva) + _Splitter;
                        }
                        #region "Ｘバンドデータ"
                        str = MakeVX55_57RTBandList(str, rangeFreq, CommonConst.Oct3_VX55RTList_X, calcX_Lv, OutputTarget);
                        #endregion
                        // Each channel's values are followed by its Over and Under headings, as
                        // MakeVX55_57RTLvText writes them.
                        str += VMChannel.X + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.X + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    #endregion
                    #region "Ｙレベル"
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.Y)
                    {
                        CalcItemsBase[] calcY_Lv = _Items.InformationData.DataItem.VX55RTOctaveData(VibrationChannel.Y, DataKind.Lv).ToArray();
                        if (calcY_Lv[0].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Lv.Y_Lv) + _Splitter;
                        }
                        if (calcY_Lv[1].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Lv.Y_Lva) + _Splitter;
                        }
                        #region "Ｙバンドデータ"
                        str = MakeVX55_57RTBandList(str, rangeFreq, CommonConst.Oct3_VX55RTList_Y, calcY_Lv, OutputTarget);
                        #endregion
                        str += VMChannel.Y + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.Y + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    #endregion
                    #region "Ｚレベル"
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.Z)
                    {
                        CalcItemsBase[] calcZ_Lv = _Items.InformationData.DataItem.VX55RTOctaveData(VibrationChannel.Z, DataKind.Lv).ToArray();
                        if (calcZ_Lv[0].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Lv.Z_Lv) + _Splitter;
                        }
                        if (calcZ_Lv[1].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Lv.Z_Lva) + _Splitter;
                        }
                        #region "Ｚバンドデータ"
                        str = MakeVX55_57RTBandList(str, rangeFreq, CommonConst.Oct3_VX55RTList_Z, calcZ_Lv, OutputTarget);
                        #endregion
                        str += VMChannel.Z + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.Z + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    #endregion

                    // Four closing headings; the last has no trailing splitter, while each row
                    // ends with one.
                    str += _OutPutText.OutputText[OutPutTextType.Invalid] + _Splitter;
                    str += _OutPutText.OutputText[OutPutTextType.Marker1] + _Splitter;
                    str += _OutPutText.OutputText[OutPutTextType.Marker2] + _Splitter;
                    str += _OutPutText.OutputText[OutPutTextType.UserMarker];
                    #endregion
                }
                _WriteText.WriteLine(str);
                
                // Clamp before seeking.
                if (Count < 0)
                {
                    Count = 0;
                }

                //読み込みを始める場所まで移動
                read.SeekPos(Count);

                // Reads from the seek position, filtering by time and stopping after endDate or on
                // cancel.
                for (i = Count; i < read.DataCount; i ++)
                {
                    if (_Canceld == true)
                    {
                        break;
                    }
                    Application.DoEvents();

                    AS60ConversionItem packData = read.ReadItem();
                    // Records before dt, or with MeasTime equal to TimeSpan.MinValue, are skipped.
                    if (packData.EventDateTime < dt || packData.MeasTime == TimeSpan.MinValue)
                    {
                        continue;
                    }

                    if (endDate < packData.EventDateTime)
                    {
                        break;
                    }
                    // ORs SetSupplement flags into the record before formatting.
                    packData.Supplement |= Common.SetSupplement(packData.Supplement);

                    if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        #region "Leqデータ"
                        // Block form: date line, then measurement-time line.
                        str = Common.DateTimeToString(packData.EventDateTime,true);
                        _WriteText.WriteLine(str);
                        str = MeasToString(packData.MeasTime);
                        _WriteText.WriteLine(str);
                        StringBuilder sb = new StringBuilder();
                        foreach (DataDisplayKind kind in CommonConst.DataDisplayListVX55RT)
                        {
                            sb.Length = 0;
                            // Each display-kind line starts with its label, then appends X, Y and
                            // Z values through MakeVX55_57RTLeqText, which adds nothing for an
                            // invalid channel.
                            sb.Append(StringAdapter.DataDisplayKindString(kind,dispLN)).Append(_Splitter);
                            // Maps the display kind to the DataKind used for every value on this
                            // line.
                            DataKind dindex = CommonConst.dictDataDispKind[kind];
                            MakeVX55_57RTLeqText(sb, packData, dindex, VibrationChannel.X,rangeFreq,OutputTarget);
                            MakeVX55_57RTLeqText(sb, packData, dindex, VibrationChannel.Y, rangeFreq, OutputTarget);
                            MakeVX55_57RTLeqText(sb, packData, dindex, VibrationChannel.Z, rangeFreq, OutputTarget);
                            str = sb.ToString();
                            _WriteText.WriteLine(str);
                        }

                        // Over and Under lines are written for all three channels, whatever their
                        // validity.
                        str = MakeVX55_57RTLeqOver (packData,VibrationChannel.X);
                        _WriteText.WriteLine(str);

                        str = MakeVX55_57RTLeqUnder(packData, VibrationChannel.X);
                        _WriteText.WriteLine(str);

                        str = MakeVX55_57RTLeqOver (packData,VibrationChannel.Y);
                        _WriteText.WriteLine(str);

                        str = MakeVX55_57RTLeqUnder (packData,VibrationChannel.Y);
                        _WriteText.WriteLine(str);

                        str = MakeVX55_57RTLeqOver(packData, VibrationChannel.Z);
                        _WriteText.WriteLine(str);

                        str = MakeVX55_57RTLeqUnder (packData,VibrationChannel.Z);
                        _WriteText.WriteLine(str);

                        // The same builder is reused for the closing flag lines, each a label, a
                        // splitter and the flag.
                        sb.Length = 0;
                        sb.Append (_OutPutText.OutputText[OutPutTextType.Invalid]).Append (_Splitter);
                        sb.Append (SupDataString(_Items.InformationData.InvalidList.IsExist(packData.EventDateTime)));
                        _WriteText.WriteLine(sb.ToString());

                        sb.Length = 0;
                        sb.Append (_OutPutText.OutputText[OutPutTextType.Marker1]).Append (_Splitter);
                        sb.Append (SupDataString(_Items.InformationData.Marker1List.IsExist(packData.EventDateTime)));
                        _WriteText.WriteLine(sb.ToString());

                        sb.Length = 0;
                        sb.Append (_OutPutText.OutputText[OutPutTextType.Marker2]).Append (_Splitter);
                        sb.Append (SupDataString(_Items.InformationData.Marker2List.IsExist(packData.EventDateTime)));
                        _WriteText.WriteLine(sb.ToString());

                        sb.Length = 0;
                        sb.Append (_OutPutText.OutputText[OutPutTextType.UserMarker]).Append (_Splitter);
                        sb.Append (SupDataString(_Items.InformationData.UserMarkerList.IsExist(packData.EventDateTime)));
                        _WriteText.WriteLine(sb.ToString());

                        // Emptied so the WriteLine after this branch adds a blank line that ends
                        // the block.
                        str = "";
                        #endregion
                    }
                    else
                    {
                        #region "判定結果"
                        // The flat row starts with date and measurement time.
                        str = Common.DateTimeToString(packData.EventDateTime,true) + _Splitter;
                        str += MeasToString(packData.MeasTime) + _Splitter;
                        // Each call appends that channel's level, band and flag cells to the text
                        // passed in, or returns it unchanged for an invalid channel.
                        str = MakeVX55_57RTLvText(str, packData, VibrationChannel.X, DataAdditionKind.Lvx,DataAdditionKind.Lvax, rangeFreq, OutputTarget);
                        str = MakeVX55_57RTLvText(str, packData, VibrationChannel.Y, DataAdditionKind.Lvy, DataAdditionKind.Lvay,rangeFreq, OutputTarget);
                        str = MakeVX55_57RTLvText(str, packData, VibrationChannel.Z, DataAdditionKind.Lvz, DataAdditionKind.Lvaz,rangeFreq, OutputTarget);

                        // Four closing flags in heading order; the row ends with a splitter.
                        str += SupDataString(_Items.InformationData.InvalidList.IsExist(packData.EventDateTime)) + _Splitter;
                        str += SupDataString(_Items.InformationData.Marker1List.IsExist(packData.EventDateTime)) + _Splitter;
                        str += SupDataString(_Items.InformationData.Marker2List.IsExist(packData.EventDateTime)) + _Splitter;
                        str += SupDataString(_Items.InformationData.UserMarkerList.IsExist(packData.EventDateTime)) + _Splitter;
                        #endregion
                    }

                    // Writes the flat row, or the blank line that ends a Leq block.
                    _WriteText.WriteLine(str);
                }
                
                // Closes the file after the last record, after endDate, or on cancel.
                _WriteText.Close();
                _WriteText.Dispose();
            }
            finally
            {
                // Releases the source on every path.
                read.Close();
            }
        }

        //VX55RT専用
        private string MakeVX55_57RTLeqOver(AS60ConversionItem packData, VibrationChannel ch)
        {
            // Builds one flag line for the channel: the channel name, a space, the Over label, a
            // splitter, then "o" when the record's time is in the channel's over list.
            StringBuilder sb = new StringBuilder();
            sb.Append(ch + " " + _OutPutText.OutputText[OutPutTextType.Over]).Append (_Splitter);
            sb.Append (SupDataString(_Items.InformationData.OverDataVibrationList(ch).IsExist(packData.EventDateTime)));
            return sb.ToString();
        }

        //VX55RT専用
        private string MakeVX55_57RTLeqUnder(AS60ConversionItem packData, VibrationChannel ch)
        {
            // The Under counterpart of the method above, using the channel's under list.
            StringBuilder sb = new StringBuilder ();
            sb.Append (ch + " " + _OutPutText.OutputText[OutPutTextType.Under]).Append (_Splitter);
            sb.Append (SupDataString(_Items.InformationData.UnderDataVibrationList(ch).IsExist(packData.EventDateTime)));
            return sb.ToString();
        }

        /// <summary>
        /// Appends one channel's values for a display kind: Lv, Lva, then rangeFreq bands, each
        /// selected by the Disp flag of the item at the same position in the octave list. It
        /// changes and returns the builder passed in, and appends nothing for an invalid channel.
        /// </summary>
        private StringBuilder MakeVX55_57RTLeqText(StringBuilder sb, AS60ConversionItem packData, DataKind dindex,VibrationChannel varChannel,
                                                                int rangeFreq,Boolean outputAll)
        {
            if (_Items.InformationData.IsChannelValid(varChannel))
            {
                // The band order must match the octave item list from index 2 onward, because band
                // j reads calc_leq[j + 2].
                DataAdditionKind[] dak = Common.GetOct3_VX55RTList(varChannel);
                CalcItemsBase[] calc_leq = _Items.InformationData.DataItem.VX55RTOctaveData(varChannel, DataKind.Leq).ToArray();
                // The channel's level addition kind is obtained by name, "Lv" here and "Lva"
                // below.
                DataAdditionKind kind = Common.ChannelToDataAdditionKind(varChannel, "Lv");
                if (calc_leq[0].Disp || outputAll)
                {
                    AppendDataString(sb, packData.GetCalcItems(dindex, kind));
                }
                kind = Common.ChannelToDataAdditionKind(varChannel, "Lva");
                if (calc_leq[1].Disp || outputAll)
                {
                    AppendDataString(sb, packData.GetCalcItems(dindex, kind));
                }
                // For example, with rangeFreq 3 the bands read dak[0..2] with flags from
                // calc_leq[2..4].
                for (int j = 0; j < rangeFreq; j++)
                {
                    if (calc_leq[j + 2].Disp || outputAll)
                    {
                        AppendDataString(sb, packData.GetCalcItems(dindex, dak[j]));
                    }
                }
            }
            // Returns the same builder, so callers may ignore the result.
            return sb;
        }

        //VX55RT専用
        private string MakeVX55_57RTLvText(string dt, AS60ConversionItem packData, VibrationChannel varChannel,
                                        DataAdditionKind dak_lv, DataAdditionKind dak_lva,int rangeFreq, Boolean outputAll)
        {
            // Builds on the text passed in: Lv and Lva values of DataKind.Lv for the given kinds,
            // rangeFreq band values, then the channel's Over and Under flags. An invalid channel
            // leaves the text unchanged. The item list is read before the validity test.
            DataAdditionKind[] dak = Common.GetOct3_VX55RTList(varChannel);
            CalcItemsBase[] calc_leq = _Items.InformationData.DataItem.VX55RTOctaveData(varChannel, DataKind.Lv).ToArray();

            // Starts from the text built so far, so successive calls add the channels in call
            // order.
            StringBuilder sb = new StringBuilder(dt);

            if (_Items.InformationData.IsChannelValid(varChannel))
            {
                if (calc_leq[0].Disp || outputAll)
                {
                    AppendDataString(sb, packData.GetCalcItems(DataKind.Lv, dak_lv));
                }

                if (calc_leq[1].Disp || outputAll)
                {
                    AppendDataString(sb, packData.GetCalcItems(DataKind.Lv, dak_lva));
                }
                // Band j takes its flag from item j + 2 and its addition kind from the channel's
                // band list.
                for (int j = 0; j < rangeFreq; j++)
                {
                    if (calc_leq[j + 2].Disp || outputAll)
                    {
                        AppendDataString(sb, packData.GetCalcItems(DataKind.Lv, dak[j]));
                    }
                }
                //over/under
                sb.Append(SupDataString(_Items.InformationData.OverDataVibrationList(varChannel).IsExist(packData.EventDateTime))).Append(_Splitter);
                sb.Append(SupDataString(_Items.InformationData.UnderDataVibrationList(varChannel).IsExist(packData.EventDateTime))).Append(_Splitter);
            }
            return sb.ToString();
        }

        //VX57RT専用
        public void OutputVX57RTDataFile(DateTime startDate, DateTime endDate, string loadfileName, string fileName, float[] dispLN)
        {
            // ファイル名指定
            AS60ConversionReadFile read = new AS60ConversionReadFile();
            // Layout as in OutputVX55RTDataFile, with Marker3 and Marker4 added to the flat
            // heading, the Leq block flag lines and the flat rows.
            long i;
            String strDirectory;
            String str = "";

            // Cleared so a leftover cancel does not stop this export.
            _Canceld = false;
            try
            {
                //読み込みを行うもとのファイルを設定

                long Count;
                DateTime EndDate;
                DateTime dt;
                Double a;

                // The index-to-time step, as in the other exporters.
                if ((_Items.InformationData.GetIntervalTime > 0) &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    a = _Items.InformationData.GetIntervalTime;
                }
                else
                {
                    a = _Items.InformationData.GetSamplingCycle;
                }

                #region "  再生開始位置検索  "
                // Boundary alignment for Leq interval data, as in the other exporters.
                if (_Items.InformationData.GetIntervalTime > 0 &&
                        _Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    Int64 index;                                    //検索位置
                    TimeSpan Ts;
                    long pos;
                    double interval;
                    DateTime startDt;

                    interval = _Items.InformationData.GetIntervalTime;

                    //読込む位置を見つける
                    index = _Items.InformationData.GetCurrentIndex(startDate);           //現在位置の検索

                    Ts = startDate - _Items.InformationData.StartDate;                   //差分を取る
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    // An inclusive window test; a start outside it moves to the next boundary.
                    if (dt <= startDate && EndDate >= startDate)                                              //位置のチェック
                    {
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    index * a);
                        EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    startDt, _Items.InformationData.GetSamplingCycle);
                    }
                    else                                                            //位置が違っていればインターバルを足す
                    {
                        startDt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (pos + 1) * interval);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);             //終了位置の検索

                    Ts = endDate - _Items.InformationData.StartDate;                     //差分を取る
                    pos = (long)(Ts.TotalMilliseconds / interval);                       //割って位置を求める
                    // dt is reassigned here from endDate to the interval boundary at or before
                    // endDate, and then set back to startDt, the value derived from startDate,
                    // which sets Count and the lower bound of the row filter below.
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                pos * interval);                                       //最初の位置
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt, _Items.InformationData.GetTimeSetting);                   //ウェイト時間を加える
                    dt = startDt;

                }
                else if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.LXS)
                {
                    Int64 index;                                                    //検索位置
                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    // LXS data starts exactly at startDate.
                    dt = startDate;
                }
                else
                {
                    Int64 index;                                                    //検索位置

                    index = _Items.InformationData.GetCurrentIndex(startDate);
                    dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a);

                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                dt,
                                _Items.InformationData.GetSamplingCycle);
                    // The sampling case moves one record on when startDate lies past the picked
                    // record's span and an interval time exists.
                    if (startDate > EndDate && _Items.InformationData.GetIntervalTime > 0)
                    {
                        dt = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                    _Items.InformationData.StartDate,
                                    (index + 1) * a);
                    }

                    index = _Items.InformationData.GetCurrentIndex(endDate);
                    EndDate = Common.AddDateTimeSampling(_Items.InformationData.MachineName,
                                _Items.InformationData.StartDate,
                                index * a + _Items.InformationData.GetSamplingCycle);
                }
                // The seek index comes from the final dt and is clamped before use.
                Count = _Items.InformationData.GetCurrentIndex(dt);
                #endregion

                // A failed load throws NonFile before the target is opened.
                if (read.LoadFromFile(loadfileName, _Items.InformationData.DataItem) == false)
                {
                    throw new StoreDataException(StoreError.NonFile);    //ファイル無し
                }

                strDirectory = Path.GetDirectoryName(fileName);
                // CreateDirectory is reached every time and keeps an existing folder.
                if (File.Exists(strDirectory) == false)
                {
                    Directory.CreateDirectory(strDirectory);
                }
                #region "ターゲット"
                // Overwrites the target in the configured encoding; any failure becomes SaveError.
                try
                {
                    OutputCode oc = AS60Config.Instance().CommonConfig.OutputCode;
                    if (oc == OutputCode.SJIS)
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
                    }
                    else
                    {
                        _WriteText = new StreamWriter(fileName, false, Encoding.GetEncoding("utf-8"));
                    }
                }
                catch
                {
                    throw new StoreDataException(StoreError.SaveError);     //要求ファイル名作成不可
                }
                #endregion

                #region="ヘッダ部書き込み"
                // true adds the analysis-mode line.
                HeaderWrite(true);
                #endregion
                // The band count from the band-range setting, as in OutputVX55RTDataFile, is
                // shared by headings and values.
                int rangeFreq = (int)AS60Config.Instance().AnalysisConfig.VX55RTBandRange == 0 ? CommonConst.Oct3_VX55RTList80Hz_X.Length : CommonConst.Oct3_VX55RTList_X.Length;
                Boolean OutputTarget = AS60Config.Instance().CommonConfig.SelInterOutTarget == SelInterOutTarget.All ? true : false;
                if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)        //Leqの時
                {
                    #region "Leq/Lzeq.ピーク・バンドLeq"
                    // The Leq block heading starts with an empty cell above the display-kind
                    // labels.
                    str = _Splitter;

                    #region "Ｘレベル"
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.X)
                    {
                        // Lv at 0, Lva at 1 and bands from 2; the list needs rangeFreq + 2
                        // entries.
                        CalcItemsBase[] calcX_leq = _Items.InformationData.DataItem.VX55RTOctaveData(VibrationChannel.X, DataKind.Leq).ToArray();
                        if (calcX_leq[0].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Lv.X_Lv) + _Splitter;
                        }
                        if (calcX_leq[1].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Lv.X_Lva) + _Splitter;
                        }
                        #region "Ｘバンドデータ"
                        str = MakeVX55_57RTBandList(str, rangeFreq, CommonConst.Oct3_VX55RTList_X, calcX_leq, OutputTarget);
                        #endregion
                    }
                    #endregion
                    #region "Ｙレベル"
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.Y)
                    {
                        CalcItemsBase[] calcY_leq = _Items.InformationData.DataItem.VX55RTOctaveData(VibrationChannel.Y, DataKind.Leq).ToArray();
                        if (calcY_leq[0].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Lv.Y_Lv) + _Splitter;
                        }
                        if (calcY_leq[1].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Lv.Y_Lva) + _Splitter;
                        }
                        #region "Ｙバンドデータ"
                        str = MakeVX55_57RTBandList(str, rangeFreq, CommonConst.Oct3_VX55RTList_Y, calcY_leq, OutputTarget);
                        #endregion
                    }
                    #endregion
                    #region "Ｚレベル"
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.Z)
                    {
                        CalcItemsBase[] calcZ_leq = _Items.InformationData.DataItem.VX55RTOctaveData(VibrationChannel.Z, DataKind.Leq).ToArray();
                        if (calcZ_leq[0].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Lv.Z_Lv) + _Splitter;
                        }
                        if (calcZ_leq[1].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Lv.Z_Lva) + _Splitter;
                        }
                        #region "Ｚバンドデータ"
                        str = MakeVX55_57RTBandList(str, rangeFreq, CommonConst.Oct3_VX55RTList_Z, calcZ_leq, OutputTarget);
                        #endregion
                    }
                    #endregion
                    #endregion
                }
                else
                {
                    #region "判定結果"
                    // The flat heading starts with date and measurement time.
                    str = _OutPutText.OutputText[OutPutTextType.DateTime] + _Splitter;
                    str += _OutPutText.OutputText[OutPutTextType.MeasTime] + _Splitter;
                    #region "Ｘレベル"
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.X)
                    {
                        CalcItemsBase[] calcX_Lv = _Items.InformationData.DataItem.VX55RTOctaveData(VibrationChannel.X, DataKind.Lv).ToArray();
                        if (calcX_Lv[0].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Lv.X_Lv) + _Splitter;
                        }
                        if (calcX_Lv[1].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Lv.X_Lva) + _Splitter;
                        }
                        #region "Ｘバンドデータ"
                        str = MakeVX55_57RTBandList(str, rangeFreq, CommonConst.Oct3_VX55RTList_X, calcX_Lv, OutputTarget);
                        #endregion
                        // Channel Over and Under headings follow its band headings, matching
                        // MakeVX55_57RTLvText.
                        str += VMChannel.X + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.X + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    #endregion
                    #region "Ｙレベル"
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.Y)
                    {
                        CalcItemsBase[] calcY_Lv = _Items.InformationData.DataItem.VX55RTOctaveData(VibrationChannel.Y, DataKind.Lv).ToArray();
                        if (calcY_Lv[0].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Lv.Y_Lv) + _Splitter;
                        }
                        if (calcY_Lv[1].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Lv.Y_Lva) + _Splitter;
                        }
                        #region "Ｙバンドデータ"
                        str = MakeVX55_57RTBandList(str, rangeFreq, CommonConst.Oct3_VX55RTList_Y, calcY_Lv, OutputTarget);
                        #endregion
                        str += VMChannel.Y + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.Y + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    #endregion
                    #region "Ｚレベル"
                    if (_Items.InformationData.VMChannel == VMChannel.XYZ || _Items.InformationData.VMChannel == VMChannel.Z)
                    {
                        CalcItemsBase[] calcZ_Lv = _Items.InformationData.DataItem.VX55RTOctaveData(VibrationChannel.Z, DataKind.Lv).ToArray();
                        if (calcZ_Lv[0].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Lv.Z_Lv) + _Splitter;
                        }
                        if (calcZ_Lv[1].Disp || OutputTarget)
                        {
                            str += LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Lv.Z_Lva) + _Splitter;
                        }
                        #region "Ｚバンドデータ"
                        str = MakeVX55_57RTBandList(str, rangeFreq, CommonConst.Oct3_VX55RTList_Z, calcZ_Lv, OutputTarget);
                        #endregion
                        str += VMChannel.Z + " " + _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
                        str += VMChannel.Z + " " + _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
                    }
                    #endregion

                    // Six closing headings, including Marker3 and Marker4.
                    str += _OutPutText.OutputText[OutPutTextType.Invalid] + _Splitter;
                    str += _OutPutText.OutputText[OutPutTextType.Marker1] + _Splitter;
                    str += _OutPutText.OutputText[OutPutTextType.Marker2] + _Splitter;
                    str += _OutPutText.OutputText[OutPutTextType.Marker3] + _Splitter;
                    str += _OutPutText.OutputText[OutPutTextType.Marker4] + _Splitter;
                    str += _OutPutText.OutputText[OutPutTextType.UserMarker];
                    #endregion
                }
                _WriteText.WriteLine(str);
                
                // Clamp before seeking.
                if (Count < 0)
                {
                    Count = 0;
                }

                //読み込みを始める場所まで移動
                read.SeekPos(Count);

                // Reads from the seek position, filtering by time and stopping after endDate or on
                // cancel.
                for (i = Count; i < read.DataCount; i ++)
                {
                    if (_Canceld == true)
                    {
                        break;
                    }
                    Application.DoEvents();

                    AS60ConversionItem packData = read.ReadItem();
                    // Records before dt, or with MeasTime equal to TimeSpan.MinValue, are skipped.
                    if (packData.EventDateTime < dt || packData.MeasTime == TimeSpan.MinValue)
                    {
                        continue;
                    }

                    if (endDate < packData.EventDateTime)
                    {
                        break;
                    }
                    // ORs SetSupplement flags into the record before formatting.
                    packData.Supplement |= Common.SetSupplement(packData.Supplement);

                    if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        #region "Leqデータ"
                        // Block form: date line, then measurement-time line.
                        str = Common.DateTimeToString(packData.EventDateTime,true);
                        _WriteText.WriteLine(str);
                        str = MeasToString(packData.MeasTime);
                        _WriteText.WriteLine(str);
                        StringBuilder sb = new StringBuilder();

                        foreach (DataDisplayKind kind in CommonConst.DataDisplayListVX55RT)
                        {
                            sb.Length = 0;
                            sb.Append(StringAdapter.DataDisplayKindString(kind,dispLN)).Append(_Splitter);
                            // The DataKind for every value on this display-kind line.
                            DataKind dindex = CommonConst.dictDataDispKind[kind];
                            MakeVX55_57RTLeqText(sb, packData, dindex, VibrationChannel.X, rangeFreq, OutputTarget);
                            MakeVX55_57RTLeqText(sb, packData, dindex, VibrationChannel.Y, rangeFreq, OutputTarget);
                            MakeVX55_57RTLeqText(sb, packData, dindex, VibrationChannel.Z, rangeFreq, OutputTarget);
                            str = sb.ToString();
                            _WriteText.WriteLine(str);
                        }

                        // Over and Under lines for all three channels, whatever their validity.
                        str = MakeVX55_57RTLeqOver(packData, VibrationChannel.X);
                        _WriteText.WriteLine(str);

                        str = MakeVX55_57RTLeqUnder(packData, VibrationChannel.X);
                        _WriteText.WriteLine(str);

                        str = MakeVX55_57RTLeqOver(packData, VibrationChannel.Y);
                        _WriteText.WriteLine(str);

                        str = MakeVX55_57RTLeqUnder(packData, VibrationChannel.Y);
                        _WriteText.WriteLine(str);

                        str = MakeVX55_57RTLeqOver(packData, VibrationChannel.Z);
                        _WriteText.WriteLine(str);

                        str = MakeVX55_57RTLeqUnder(packData, VibrationChannel.Z);
                        _WriteText.WriteLine(str);
                        // Closing flag lines, including Marker3 and Marker4, reuse one builder.
                        sb.Length = 0;
                        sb.Append(_OutPutText.OutputText[OutPutTextType.Invalid]).Append(_Splitter);
                        sb.Append(SupDataString(_Items.InformationData.InvalidList.IsExist(packData.EventDateTime)));
                        _WriteText.WriteLine(sb.ToString());

                        sb.Length = 0;
                        sb.Append(_OutPutText.OutputText[OutPutTextType.Marker1]).Append(_Splitter);
                        sb.Append(SupDataString(_Items.InformationData.Marker1List.IsExist(packData.EventDateTime)));
                        _WriteText.WriteLine(sb.ToString());

                        sb.Length = 0;
                        sb.Append(_OutPutText.OutputText[OutPutTextType.Marker2]).Append(_Splitter);
                        sb.Append(SupDataString(_Items.InformationData.Marker2List.IsExist(packData.EventDateTime)));
                        _WriteText.WriteLine(sb.ToString());

                        sb.Length = 0;
                        sb.Append(_OutPutText.OutputText[OutPutTextType.Marker3]).Append(_Splitter);
                        sb.Append(SupDataString(_Items.InformationData.Marker3List.IsExist(packData.EventDateTime)));
                        _WriteText.WriteLine(sb.ToString());

                        sb.Length = 0;
                        sb.Append(_OutPutText.OutputText[OutPutTextType.Marker4]).Append(_Splitter);
                        sb.Append(SupDataString(_Items.InformationData.Marker4List.IsExist(packData.EventDateTime)));
                        _WriteText.WriteLine(sb.ToString());

                        sb.Length = 0;
                        sb.Append(_OutPutText.OutputText[OutPutTextType.UserMarker]).Append(_Splitter);
                        sb.Append(SupDataString(_Items.InformationData.UserMarkerList.IsExist(packData.EventDateTime)));
                        _WriteText.WriteLine(sb.ToString());

                        // Emptied so the WriteLine after this branch adds the blank line that ends
                        // the block.
                        str = "";
                        #endregion
                    }
                    else
                    {
                        #region "判定結果"
                        // The flat row: date, measurement time, then each channel through
                        // MakeVX55_57RTLvText.
                        str = Common.DateTimeToString(packData.EventDateTime,true) + _Splitter;
                        str += MeasToString(packData.MeasTime) + _Splitter;
                        str = MakeVX55_57RTLvText(str, packData, VibrationChannel.X, DataAdditionKind.Lvx, DataAdditionKind.Lvax, rangeFreq, OutputTarget);
                        str = MakeVX55_57RTLvText(str, packData, VibrationChannel.Y, DataAdditionKind.Lvy, DataAdditionKind.Lvay, rangeFreq, OutputTarget);
                        str = MakeVX55_57RTLvText(str, packData, VibrationChannel.Z, DataAdditionKind.Lvz, DataAdditionKind.Lvaz, rangeFreq, OutputTarget);

                        // Six closing flags in heading order; the row ends with a splitter.
                        str += SupDataString(_Items.InformationData.InvalidList.IsExist(packData.EventDateTime)) + _Splitter;
                        str += SupDataString(_Items.InformationData.Marker1List.IsExist(packData.EventDateTime)) + _Splitter;
                        str += SupDataString(_Items.InformationData.Marker2List.IsExist(packData.EventDateTime)) + _Splitter;
                        str += SupDataString(_Items.InformationData.Marker3List.IsExist(packData.EventDateTime)) + _Splitter;
                        str += SupDataString(_Items.InformationData.Marker4List.IsExist(packData.EventDateTime)) + _Splitter;
                        str += SupDataString(_Items.InformationData.UserMarkerList.IsExist(packData.EventDateTime)) + _Splitter;
                        #endregion
                    }

                    // Writes the flat row, or the blank separator after a Leq block.
                    _WriteText.WriteLine(str);
                }
                
                // Closes the file after the last record, after endDate, or on cancel.
                _WriteText.Close();
                _WriteText.Dispose();
            }
            finally
            {
                // Releases the source on every path.
                read.Close();
            }
        }


        /// <summary>
        /// Formats one value the way the exporters do inline: MeasDataToString for dB data,
        /// EURealDataToString otherwise. Each value is followed by a splitter.
        /// </summary>
        private StringBuilder AppendDataString(StringBuilder sb, float val)
        {
            // The data type is read on each call, so one builder can collect values of either
            // format as long as the recording's type does not change.
            if (_Items.InformationData.DataType == StoreDataType.dB)
            {
                sb.Append(StringAdapter.MeasDataToString(val)).Append (_Splitter);
            }
            else
            {
                sb.Append(StringAdapter.EURealDataToString(val)).Append (_Splitter);
            }
            return sb;
        }

        //VX55/57RT専用
        private string MakeVX55_57RTBandList(string dt, int rangeFreq, DataAdditionKind[] bandList, CalcItemsBase[] itemList, Boolean outputAll)
        {
            // Builds on the heading text passed in, adding one band heading per selected band: the
            // band label, then the band frequency in parentheses, then a splitter. Band j is
            // selected by itemList[j + 2], so itemList needs at least rangeFreq + 2 entries and
            // bandList at least rangeFreq.
            StringBuilder sb = new StringBuilder (dt);
            for (int j = 0; j < rangeFreq; j++)
            {
                if (itemList[j + 2].Disp || outputAll)
                {
                    DataAdditionKind dak = bandList[j];
					sb.Append (StringAdapterDataKind.DataKindToOutputBandStr(dak)).Append ('(').Append(_Items.InformationData.Band_Frequency).Append (')').Append (_Splitter);
                }
            }
            return sb.ToString();
        }

		/// <summary>
		/// Writes the common header through _WriteText, so the writer must be open. It writes a
		/// version line, the store file name line, a machine line (type, serial number, ID,
		/// measurement mode), a timing line (calc time, sampling cycle, interval time and
		/// model-specific extras) and, when analysisMode is true, the analysis-mode line. Each item
		/// is a label cell followed by its value cell.
		/// </summary>
		private void HeaderWrite(Boolean analysisMode)
		{
            // ファイルバージョン
            string str = _OutPutText.OutputText[OutPutTextType.FileVersion] + _Splitter + "2.0.0";
            // The version text "2.0.0" is fixed here and is not read from the recording.
            _WriteText.WriteLine(str);
            // 要求ファイル名
            str = _OutPutText.OutputText[OutPutTextType.FileName] + _Splitter + _Items.InformationData.StoreFileName ;
            _WriteText.WriteLine(str);

            // 機械種別
            str = _OutPutText.OutputText[OutPutTextType.MachineType] + _Splitter + StringAdapter.MachineTypeToStr (_Items.InformationData.MachineName) + _Splitter;
            // 機械番号
            str += _OutPutText.OutputText[OutPutTextType.SerialNumber] + _Splitter + _Items.InformationData.SerialNumber + _Splitter;

            // 機械ＩＤ
            str += _OutPutText.OutputText[OutPutTextType.MachineID] + _Splitter + _Items.InformationData.MachineID + _Splitter;
            // 測定モード
            if (_Items.InformationData.MachineName == MachineType.VM55 ||
                    _Items.InformationData.MachineName == MachineType.VX55RT ||
                    _Items.InformationData.MachineName == MachineType.VM57 ||
                    _Items.InformationData.MachineName == MachineType.VX57RT)
            {
                // For the VM55, VX55RT, VM57 and VX57RT models the mode is written by its enum
                // name, with Lv written as "Lv".
                String mode = _Items.InformationData.MeasurementMode.ToString();
                if (_Items.InformationData.MeasurementMode == StoreMeasurementMode.Lv)
                {
                    mode = "Lv";
                }
                str += _OutPutText.OutputText[OutPutTextType.MeasurementMode] + _Splitter + mode;
            }
            else
            {
                str += _OutPutText.OutputText[OutPutTextType.MeasurementMode] + _Splitter + _Items.InformationData.MeasurementMode;
            }

            _WriteText.WriteLine(str);

            // 演算時間
            str = _OutPutText.OutputText[OutPutTextType.CalcTime] + _Splitter + _Items.InformationData.TimeSetting + _Splitter;


			// サンプリングサイクル
			if (_Items.InformationData.MachineName == MachineType.VM53A)
			{
				// For VM53A a sampling cycle of "-" is written as is, and any other value gets "
				// s" appended, so "1" is written as "1 s".
				if(_Items.InformationData.SamplingCycle == "-")
				{
					str += _OutPutText.OutputText[OutPutTextType.SamplingCycle] + _Splitter + _Items.InformationData.SamplingCycle + _Splitter;
				}
				else
				{
					str += _OutPutText.OutputText[OutPutTextType.SamplingCycle] + _Splitter + _Items.InformationData.SamplingCycle + " s" + _Splitter;
				}
			}
			else
			{
				str += _OutPutText.OutputText[OutPutTextType.SamplingCycle] + _Splitter + _Items.InformationData.SamplingCycle + _Splitter;
			}

            // インターバル結果時間
            str += _OutPutText.OutputText[OutPutTextType.IntervalTime] + _Splitter + _Items.InformationData.IntervalTime;

            //ＤＢ基準レベルの追加
            if (_Items.InformationData.MachineName == MachineType.VM57 ||
                    _Items.InformationData.MachineName == MachineType.VX57RT)
            {
                // Only VM57 and VX57RT add the DB standard pair to the timing line.
                str += _Splitter + _OutPutText.OutputText[OutPutTextType.DBStandard] + _Splitter + _Items.InformationData.DBStandard;
            }
            // NL43-series and NX43RT/63RT models add the moving Leq interval pair, but only for
            // Leq data.
            if(Common.IsNL43Series(_Items.InformationData.MachineName) || Common.IsNX43RT63RT(_Items.InformationData.MachineName))
            {
                if(_Items.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    str += _Splitter + _OutPutText.OutputText[OutPutTextType.MovingLeqInterval] + _Splitter + _Items.InformationData.MovingLeqInterval;
                }
            }
            // Both optional pairs are preceded by a splitter, so the timing line has no trailing
            // splitter in any case.
            _WriteText.WriteLine(str);

            // Only the RT exporters pass true, adding the analysis mode on a line of its own.
            if (analysisMode)
            {
                str = _OutPutText.OutputText[OutPutTextType.Analysis] + _Splitter + _Items.InformationData.AnalysisMode;
                _WriteText.WriteLine(str);
            }
		}

        /// <summary>
        /// Flag headings for the flat layouts: Over, Under, Invalid, Marker1, Marker2, then Marker3
        /// and Marker4 when analysisMode is true, and UserMarker last without a trailing splitter.
        /// That gives six or eight headings to match the flag cells written per row.
        /// </summary>
        private String SupDataWriteString(Boolean analysisMode)
        {
            String str = _OutPutText.OutputText[OutPutTextType.Over] + _Splitter;
            str += _OutPutText.OutputText[OutPutTextType.Under] + _Splitter;
            str += _OutPutText.OutputText[OutPutTextType.Invalid] + _Splitter;
            str += _OutPutText.OutputText[OutPutTextType.Marker1] + _Splitter;
            str += _OutPutText.OutputText[OutPutTextType.Marker2] + _Splitter;
            if (analysisMode)
            {
                str += _OutPutText.OutputText[OutPutTextType.Marker3] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.Marker4] + _Splitter;
            }
            str += _OutPutText.OutputText[OutPutTextType.UserMarker];
            return str;
        }

        /// <summary>
        /// Over and Under headings for one channel group. Main and Sub1 to Sub3 each give a pair,
        /// and any other kind gives an empty string so nothing is added. analysisMode does not
        /// change the result.
        /// </summary>
        private string SupDataNL43WriteString(Boolean analysisMode,DataAdditionKind kind)
        {
            String str = "";
            if (kind == DataAdditionKind.Main)
            {
                str = _OutPutText.OutputText[OutPutTextType.MainOver] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.MainUnder] + _Splitter;
            }
            if (kind == DataAdditionKind.Sub1)
            {
                str = _OutPutText.OutputText[OutPutTextType.Sub1Over] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.Sub1Under] + _Splitter;
            }
            if (kind == DataAdditionKind.Sub2)
            {
                str = _OutPutText.OutputText[OutPutTextType.Sub2Over] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.Sub2Under] + _Splitter;
            }
            if (kind == DataAdditionKind.Sub3)
            {
                str = _OutPutText.OutputText[OutPutTextType.Sub3Over] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.Sub3Under] + _Splitter;
            }
            return str;
        }
        /// <summary>
        /// The closing headings of the grouped layout: Invalid, Marker1 to Marker4, and UserMarker
        /// without a trailing splitter.
        /// </summary>
        private String SupDataNL43WriteString()
        {
            String str = _OutPutText.OutputText[OutPutTextType.Invalid] + _Splitter;
            str += _OutPutText.OutputText[OutPutTextType.Marker1] + _Splitter;
            str += _OutPutText.OutputText[OutPutTextType.Marker2] + _Splitter;
            str += _OutPutText.OutputText[OutPutTextType.Marker3] + _Splitter;
            str += _OutPutText.OutputText[OutPutTextType.Marker4] + _Splitter;
            str += _OutPutText.OutputText[OutPutTextType.UserMarker];
            return str;
        }

        /// <summary>
        /// Like SupDataNL43WriteString, and also gives a single BandOver heading for POA or any
        /// Addition value from 148 to 265, to match the one Over cell rows write after band items.
        /// </summary>
        private String SupDataNX43RTWriteString(Boolean analysisMode, DataAdditionKind kind)
        {
            String str = "";
            if (kind == DataAdditionKind.Main)
            {
                str = _OutPutText.OutputText[OutPutTextType.MainOver] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.MainUnder] + _Splitter;
            }
            if (kind == DataAdditionKind.Sub1)
            {
                str = _OutPutText.OutputText[OutPutTextType.Sub1Over] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.Sub1Under] + _Splitter;
            }
            if (kind == DataAdditionKind.Sub2)
            {
                str = _OutPutText.OutputText[OutPutTextType.Sub2Over] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.Sub2Under] + _Splitter;
            }
            if (kind == DataAdditionKind.Sub3)
            {
                str = _OutPutText.OutputText[OutPutTextType.Sub3Over] + _Splitter;
                str += _OutPutText.OutputText[OutPutTextType.Sub3Under] + _Splitter;
            }
            if (kind == DataAdditionKind.POA ||
                148 <= (int)kind && (int)kind <= 265)
            {
                str = _OutPutText.OutputText[OutPutTextType.BandOver] + _Splitter;
            }

            return str;
        }
        /// <summary>
        /// The closing headings of the NX43RT Leq layout, the same six cells as in the NL43 layout.
        /// </summary>
        private String SupDataNX43RTWriteString()
        {
            String str = _OutPutText.OutputText[OutPutTextType.Invalid] + _Splitter;
            str += _OutPutText.OutputText[OutPutTextType.Marker1] + _Splitter;
            str += _OutPutText.OutputText[OutPutTextType.Marker2] + _Splitter;
            str += _OutPutText.OutputText[OutPutTextType.Marker3] + _Splitter;
            str += _OutPutText.OutputText[OutPutTextType.Marker4] + _Splitter;
            str += _OutPutText.OutputText[OutPutTextType.UserMarker];
            return str;
        }

        /// <summary>
        /// A flag cell holds "o" when the flag is set; otherwise the cell is left empty, so only
        /// the splitter marks it.
        /// </summary>
        private String SupDataString(Boolean supOn)
        {
            if (supOn)
            {
                return "o";
            }

            return "";
        }

        // 振動のログ時間を文字列に変換
        private String MeasToString(TimeSpan value)
        {
            // Formats hours, minutes and seconds with two digits each and milliseconds with three.
            // For example, 1:02:03.045 becomes "01:02:03.045", or "01:02:03,045" when the break
            // word is TsvComma. TimeSpan.Hours leaves out whole days, so 26 hours is written as
            // 02.
            String str;
            str = value.Hours.ToString("00") + ":" + value.Minutes.ToString("00") + ":" + value.Seconds.ToString("00");
            // The separator is chosen per call from the current configuration, unlike _Splitter,
            // which is fixed when the instance is created.
            if ( AS60Config.Instance().CommonConfig.BreakWord == BreakWord.TsvComma)
            {
                str += "," + value.Milliseconds.ToString("000");
            }
            else
            {
                str += "." + value.Milliseconds.ToString("000");
            }
            return str;
        }
	}
}
