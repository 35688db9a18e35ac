/*
 * Converts a VM-57 vibration meter store into conversion items and temporary data files.
 * ConversionHeader reads the store header and creates up to two items, one for Lv (Lp mode) and
 * one for Leq, each only when it is enabled and has rows, and gives each a temp file name and a
 * writer. DataConversion then walks each item's numbered Auto files in order, and
 * ConversionAutoData parses every CSV row into an AS60ConversionItem, fills time gaps for Lp,
 * tracks over, under and marker spans, and writes the buffered rows to the item's writer.
 * LastDateTime and the span arrays are shared across all files of one item, and IniDateTime resets
 * them before each item. Each writer is closed at the end, even when an exception is in flight,
 * and its data count is rewritten when rows were written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Drameza.ELVERIX.AS60.DataProcess
{
	/// <summary>
	/// VM-57標準変換
	/// </summary>
	public class VM57Conversion : ConversionList
	{
		/// <summary>
		/// Buffer limit for Lp items: once an item holds more than 1800 rows, ConversionAutoData
		/// writes them to the item's writer and clears the buffer, while Leq items are written only
		/// at the end of each file.
		/// </summary>
		protected const int WriteCount = 1800;							// Write Item Count
		/// <summary>
		/// Upper bound on the numbered Auto_Lv files tried per Lp item; DataConversion stops
		/// earlier at the first missing file number.
		/// </summary>
		protected const int FileMaxCountLv = 9999;							// Max File Count
		/// <summary>
		/// Same bound for the Auto_Leq files of a Leq item.
		/// </summary>
		protected const int FileMaxCountLeq = 1000;							// Max File Count
		/// <summary>
		/// Size of the kind arrays built in ConversionAutoData: GetDataKind fills 6 channel
		/// additions times 8 kinds, 6 × 8 = 48, for Leq, and 6 × 4 = 24 for Lp, leaving the
		/// remaining slots at their default value.
		/// </summary>
		protected const int _KIND_MAX = 48;

		/// <summary>
		/// Keys of the header dictionaries in ConversionHeader; Serial Number is taken from the
		/// first header section, the others from the second, and a key that is looked up there and
		/// not found throws, which ConversionHeader turns into StoreError.CheckOff.
		/// </summary>
		protected const string Serial_Number = "Serial Number";
		protected const string Store_Name = "Store Name";
		protected const string Index_Number = "Index Number";
		protected const string Measure_Channel_Setting = "Measure Channel Setting";
		/// <summary>
		/// The LN1 to LN5 settings of each item come from the Percentile 1 to 5 header keys.
		/// </summary>
		protected const string Time_Rate_1 = "Percentile 1";
		protected const string Time_Rate_2 = "Percentile 2";
		protected const string Time_Rate_3 = "Percentile 3";
		protected const string Time_Rate_4 = "Percentile 4";
		protected const string Time_Rate_5 = "Percentile 5";
		protected const string DB_Standard = "dB Standard";
		protected const string Freq_Weight_Band = "Frequency Weighting (Band)";
		protected const string Output_Band_Freq = "Output Band Frequency";
		/// <summary>
		/// Both items take SamplingCycle from this key, and its value with spaces removed equal to
		/// Off disables the Lp item.
		/// </summary>
		protected const string Lp_Store_Interval = "Lv Store Interval";
		/// <summary>
		/// Its value with spaces removed equal to Off disables the Leq item; the value also becomes
		/// each item's TimeSetting.
		/// </summary>
		protected const string Leq_Measure_Interval = "Leq Calculation Interval";
		protected const string Timer_Auto_Interval = "Timer Auto Interval";
		protected const string Measure_Time_Start = "Measurement Start Time";
		protected const string Measure_Time_End = "Measurement Stop Time";
		/// <summary>
		/// Row totals used as the progress total in StoreProcessing; a value of at least 1 is also
		/// needed for the matching item to be created.
		/// </summary>
		protected const string Lp_Data_Number = "Lv Data Number";
		protected const string Leq_Data_Number = "Leq Data Number";
		protected const string Measure_Time = "Measure Time";

		/// <summary>
		/// Column positions in one comma-separated row of an Auto_Lv file: address, start time,
		/// then for each axis X, Y and Z the Lv, Lveq, Lvmax and Lvmin values, their Lva
		/// counterparts and the Over and Under flags, followed by four marker columns.
		/// </summary>
		private enum LvData
		{
			Address = 0,
			Start_Time = 1,
			X_Lv = 2,
			X_Lveq = 3,
			X_Lvmax = 4,
			X_Lvmin = 5,
			X_Lva = 6,
			X_Lvaeq = 7,
			X_Lvamax = 8,
			X_Lvamin = 9,
			/// <summary>
			/// Over and Under columns are read as text: SupDataOvrCheck treats a trimmed value
			/// starting with O as over, and SupDataUndCheck treats one starting with U as under.
			/// </summary>
			X_Over = 10,
			X_Under = 11,
			Y_Lv = 12,
			Y_Lveq = 13,
			Y_Lvmax = 14,
			Y_Lvmin = 15,
			Y_Lva = 16,
			Y_Lvaeq = 17,
			Y_Lvamax = 18,
			Y_Lvamin = 19,
			Y_Over = 20,
			Y_Under = 21,
			Z_Lv = 22,
			Z_Lveq = 23,
			Z_Lvmax = 24,
			Z_Lvmin = 25,
			Z_Lva = 26,
			Z_Lvaeq = 27,
			Z_Lvamax = 28,
			Z_Lvamin = 29,
			Z_Over = 30,
			Z_Under = 31,
			/// <summary>
			/// A marker column counts as set when its trimmed text starts with that marker's own
			/// digit, 1 to 4.
			/// </summary>
			Marker_1 = 32,
			Marker_2 = 33,
			Marker_3 = 34,
			Marker_4 = 35,
		}

		/// <summary>
		/// Column positions in an Auto_Leq row; unlike Lv rows it carries a measurement time column
		/// and five percentile values per level kind, and it has no marker columns.
		/// </summary>
		private enum LeqData
		{
			Address = 0,
			Start_Time = 1,
			/// <summary>
			/// Parsed as a TimeSpan, optionally preceded by a day count and the letter d.
			/// </summary>
			Measurement_Time = 2,
			X_Lveq = 3,
			X_Lvmax = 4,
			X_Lvmin = 5,
			X_LvN1 = 6,
			X_LvN2 = 7,
			X_LvN3 = 8,
			X_LvN4 = 9,
			X_LvN5 = 10,
			X_Lvaeq = 11,
			X_Lvamax = 12,
			X_Lvamin = 13,
			X_LvaN1 = 14,
			X_LvaN2 = 15,
			X_LvaN3 = 16,
			X_LvaN4 = 17,
			X_LvaN5 = 18,
			X_Over = 19,
			X_Under = 20,
			Y_Lveq = 21,
			Y_Lvmax = 22,
			Y_Lvmin = 23,
			Y_LvN1 = 24,
			Y_LvN2 = 25,
			Y_LvN3 = 26,
			Y_LvN4 = 27,
			Y_LvN5 = 28,
			Y_Lvaeq = 29,
			Y_Lvamax = 30,
			Y_Lvamin = 31,
			Y_LvaN1 = 32,
			Y_LvaN2 = 33,
			Y_LvaN3 = 34,
			Y_LvaN4 = 35,
			Y_LvaN5 = 36,
			Y_Over = 37,
			Y_Under = 38,
			Z_Lveq = 39,
			Z_Lvmax = 40,
			Z_Lvmin = 41,
			Z_LvN1 = 42,
			Z_LvN2 = 43,
			Z_LvN3 = 44,
			Z_LvN4 = 45,
			Z_LvN5 = 46,
			Z_Lvaeq = 47,
			Z_Lvamax = 48,
			Z_Lvamin = 49,
			Z_LvaN1 = 50,
			Z_LvaN2 = 51,
			Z_LvaN3 = 52,
			Z_LvaN4 = 53,
			Z_LvaN5 = 54,
			Z_Over = 55,
			Z_Under = 56,
		}

		/// <summary>
		/// Pairs a column position with the DataKind under which ConversionAutoData stores that
		/// column's value; the tables below pass positions from both LvData and LeqData.
		/// </summary>
		protected class DataTypePair
		{
			public int ItemIndex { get; set; }
			public DataKind ItemDataKind { get; set; }

			public DataTypePair(int leqData, DataKind dataKind)
			{
				this.ItemIndex = leqData;
				this.ItemDataKind = dataKind;
			}
		}

		#region メンバ変数
		/// <summary>
		/// Header row totals for Lv and Leq, passed to StoreProcessing as the progress total while
		/// reading; 0 when the header value does not parse.
		/// </summary>
		protected long _LpDataCount;
		protected long _LeqDataCount;

		/// <summary>
		/// Parsed from the header's Index Number and used as the first number in Auto file names.
		/// </summary>
		protected int _IndexNumber;							// Index Number
		/// <summary>
		/// Set from the trimmed Store Name header value; used in Auto file names and in the wave
		/// header path.
		/// </summary>
		protected string _StoreNumber;						// Store Number
		/// <summary>
		/// Start time of the current item's previous row; DateTime.MinValue means no row yet, which
		/// suppresses gap filling for the first row. Only IniDateTime resets it, so gaps between
		/// consecutive files of one item are filled too.
		/// </summary>
		protected DateTime LastDateTime;                            // LeqInterval終了時間
		/// <summary>
		/// Base path for temporary data files in the system temp folder, stamped with the
		/// construction time to tenths of a second; each item appends a two-digit index and .dat.
		/// </summary>
		protected string _TempFileSaveName;

		/// <summary>
		/// Start and end of the currently open span for each of the four markers; a start of
		/// DateTime.MinValue means no span is open. The end is the last marked row's time plus one
		/// sampling period minus 1 ms.
		/// </summary>
		protected DateTime[] MrkStaDateTime = new DateTime[4];		// MARKER
		protected DateTime[] MrkEndDateTime = new DateTime[4];

		/// <summary>
		/// Open over spans per axis, indexed 0 for X, 1 for Y and 2 for Z, with the same MinValue
		/// convention as the marker arrays.
		/// </summary>
		protected DateTime[] OvrStaDateTime = new DateTime[3];		// OVER
		protected DateTime[] OvrEndDateTime = new DateTime[3];

		/// <summary>
		/// Open under spans per axis, indexed like the over arrays.
		/// </summary>
		protected DateTime[] UndStaDateTime = new DateTime[3];		// UNDER
		protected DateTime[] UndEndDateTime = new DateTime[3];

		/// <summary>
		/// Rows written so far per item, parallel to _Items; the two slots match the at most two
		/// items ConversionHeader adds, and DataConversion rewrites each writer's data count from
		/// this total.
		/// </summary>
		protected int[] _VMDataCount = new int[2];
		/// <summary>
		/// Writer per item, created in ConversionHeader; SaveToFile is called on the first write of
		/// the first file, and later writes append with WriteItem and Flush.
		/// </summary>
		protected AS60ConversionWriteFile[] _AS60VMFile = new AS60ConversionWriteFile[2];

		/// <summary>
		/// Leq column-to-kind tables: for each axis the Lv values (Leq, max, min, LN1 to LN5) go
		/// under Lvx, Lvy or Lvz, and the Lva values under Lvax, Lvay or Lvaz; the eight kinds
		/// match the Leq kind list in GetDataKind.
		/// </summary>
		private DataTypePair[] Leq_Lv_X = 
		{
			new DataTypePair((int)LeqData.X_Lveq,DataKind.Leq),
			new DataTypePair((int)LeqData.X_Lvmax,DataKind.Lmax),
			new DataTypePair((int)LeqData.X_Lvmin ,DataKind.Lmin),
			new DataTypePair((int)LeqData.X_LvN1,DataKind.LN1),
			new DataTypePair((int)LeqData.X_LvN2,DataKind.LN2),
			new DataTypePair((int)LeqData.X_LvN3,DataKind.LN3),
			new DataTypePair((int)LeqData.X_LvN4,DataKind.LN4),
			new DataTypePair((int)LeqData.X_LvN5,DataKind.LN5),
		};

		private DataTypePair[] Leq_Lv_Y = 
		{
			new DataTypePair((int)LeqData.Y_Lveq,DataKind.Leq),
			new DataTypePair((int)LeqData.Y_Lvmax,DataKind.Lmax),
			new DataTypePair((int)LeqData.Y_Lvmin ,DataKind.Lmin),
			new DataTypePair((int)LeqData.Y_LvN1,DataKind.LN1),
			new DataTypePair((int)LeqData.Y_LvN2,DataKind.LN2),
			new DataTypePair((int)LeqData.Y_LvN3,DataKind.LN3),
			new DataTypePair((int)LeqData.Y_LvN4,DataKind.LN4),
			new DataTypePair((int)LeqData.Y_LvN5,DataKind.LN5),
		};

		private DataTypePair[] Leq_Lv_Z = 
		{
			new DataTypePair((int)LeqData.Z_Lveq,DataKind.Leq),
			new DataTypePair((int)LeqData.Z_Lvmax,DataKind.Lmax),
			new DataTypePair((int)LeqData.Z_Lvmin ,DataKind.Lmin),
			new DataTypePair((int)LeqData.Z_LvN1,DataKind.LN1),
			new DataTypePair((int)LeqData.Z_LvN2,DataKind.LN2),
			new DataTypePair((int)LeqData.Z_LvN3,DataKind.LN3),
			new DataTypePair((int)LeqData.Z_LvN4,DataKind.LN4),
			new DataTypePair((int)LeqData.Z_LvN5,DataKind.LN5),
		};
		
		private DataTypePair[] Leq_Lva_X = 
		{
			new DataTypePair((int)LeqData.X_Lvaeq,DataKind.Leq),
			new DataTypePair((int)LeqData.X_Lvamax,DataKind.Lmax),
			new DataTypePair((int)LeqData.X_Lvamin ,DataKind.Lmin),
			new DataTypePair((int)LeqData.X_LvaN1,DataKind.LN1),
			new DataTypePair((int)LeqData.X_LvaN2,DataKind.LN2),
			new DataTypePair((int)LeqData.X_LvaN3,DataKind.LN3),
			new DataTypePair((int)LeqData.X_LvaN4,DataKind.LN4),
			new DataTypePair((int)LeqData.X_LvaN5,DataKind.LN5),
		};

		private DataTypePair[] Leq_Lva_Y = 
		{
			new DataTypePair((int)LeqData.Y_Lvaeq,DataKind.Leq),
			new DataTypePair((int)LeqData.Y_Lvamax,DataKind.Lmax),
			new DataTypePair((int)LeqData.Y_Lvamin ,DataKind.Lmin),
			new DataTypePair((int)LeqData.Y_LvaN1,DataKind.LN1),
			new DataTypePair((int)LeqData.Y_LvaN2,DataKind.LN2),
			new DataTypePair((int)LeqData.Y_LvaN3,DataKind.LN3),
			new DataTypePair((int)LeqData.Y_LvaN4,DataKind.LN4),
			new DataTypePair((int)LeqData.Y_LvaN5,DataKind.LN5),
		};

		private DataTypePair[] Leq_Lva_Z = 
		{
			new DataTypePair((int)LeqData.Z_Lvaeq,DataKind.Leq),
			new DataTypePair((int)LeqData.Z_Lvamax,DataKind.Lmax),
			new DataTypePair((int)LeqData.Z_Lvamin ,DataKind.Lmin),
			new DataTypePair((int)LeqData.Z_LvaN1,DataKind.LN1),
			new DataTypePair((int)LeqData.Z_LvaN2,DataKind.LN2),
			new DataTypePair((int)LeqData.Z_LvaN3,DataKind.LN3),
			new DataTypePair((int)LeqData.Z_LvaN4,DataKind.LN4),
			new DataTypePair((int)LeqData.Z_LvaN5,DataKind.LN5),
		};

		/// <summary>
		/// Lp tables carry four kinds each, Lv, Leq, max and min, matching the Lp kind list in
		/// GetDataKind.
		/// </summary>
		private DataTypePair[] Lp_Lv_X = 
		{
			new DataTypePair((int)LvData.X_Lv,DataKind.Lv),
			new DataTypePair((int)LvData.X_Lveq,DataKind.Leq),
			new DataTypePair((int)LvData.X_Lvmax,DataKind.Lmax),
			new DataTypePair((int)LvData.X_Lvmin ,DataKind.Lmin),
		};

		private DataTypePair[] Lp_Lv_Y = 
		{
			new DataTypePair((int)LvData.Y_Lv,DataKind.Lv),
			new DataTypePair((int)LvData.Y_Lveq,DataKind.Leq),
			new DataTypePair((int)LvData.Y_Lvmax,DataKind.Lmax),
			new DataTypePair((int)LvData.Y_Lvmin ,DataKind.Lmin),
		};

		private DataTypePair[] Lp_Lv_Z = 
		{
			new DataTypePair((int)LvData.Z_Lv,DataKind.Lv),
			new DataTypePair((int)LvData.Z_Lveq,DataKind.Leq),
			new DataTypePair((int)LvData.Z_Lvmax,DataKind.Lmax),
			new DataTypePair((int)LvData.Z_Lvmin ,DataKind.Lmin),
		};

		private DataTypePair[] Lp_Lva_X = 
		{
			new DataTypePair((int)LvData.X_Lva,DataKind.Lv),
			new DataTypePair((int)LvData.X_Lvaeq,DataKind.Leq),
			new DataTypePair((int)LvData.X_Lvamax,DataKind.Lmax),
			new DataTypePair((int)LvData.X_Lvamin ,DataKind.Lmin),
		};

		private DataTypePair[] Lp_Lva_Y = 
		{
			new DataTypePair((int)LvData.Y_Lva,DataKind.Lv),
			new DataTypePair((int)LvData.Y_Lvaeq,DataKind.Leq),
			new DataTypePair((int)LvData.Y_Lvamax,DataKind.Lmax),
			new DataTypePair((int)LvData.Y_Lvamin ,DataKind.Lmin),
		};

		private DataTypePair[] Lp_Lva_Z = 
		{
			new DataTypePair((int)LvData.Z_Lva,DataKind.Lv),
			new DataTypePair((int)LvData.Z_Lvaeq,DataKind.Leq),
			new DataTypePair((int)LvData.Z_Lvamax,DataKind.Lmax),
			new DataTypePair((int)LvData.Z_Lvamin ,DataKind.Lmin),
		};

		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VM57Conversion()
		{
			// 一時ファイル名取得
			_TempFileSaveName = Path.Combine(SystemFolderReplace.Instance().TempFolder, "VM57Temp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
		}
		#endregion

		#region 共通

		/// <summary>
		/// 日時情報初期化
		/// </summary>
		protected void IniDateTime()
		{
			// Resets LastDateTime and all span arrays to DateTime.MinValue so that spans and gap
			// filling of one item never carry into the next; DataConversion calls this once per
			// item, before that item's first file.
			LastDateTime = DateTime.MinValue;
			MrkStaDateTime = Enumerable.Repeat(DateTime.MinValue, MrkStaDateTime.Length).ToArray();
			MrkEndDateTime = Enumerable.Repeat(DateTime.MinValue, MrkEndDateTime.Length).ToArray();
			OvrStaDateTime = Enumerable.Repeat(DateTime.MinValue, OvrStaDateTime.Length).ToArray();
			OvrEndDateTime = Enumerable.Repeat(DateTime.MinValue, OvrEndDateTime.Length).ToArray();
			UndStaDateTime = Enumerable.Repeat(DateTime.MinValue, UndStaDateTime.Length).ToArray();
			UndEndDateTime = Enumerable.Repeat(DateTime.MinValue, UndEndDateTime.Length).ToArray();
		}

		#region 全体処理
		/// <summary>
		/// VM57データ変換
		/// </summary>
		/// <param name="storeName">ストアファイル名</param>
		/// <returns>ファイルが存在したかどうか</returns>
		public override bool DataConversion(string storeName, ApplicationType appType)
		{
			// Reads the header and creates the items, then converts each item's numbered Auto
			// files in order; the returned value is the last value ConversionAutoData returned,
			// and false if no file was converted.
			string directory;
			bool ret = false;

			ConversionHeader(storeName);
			directory = Path.GetDirectoryName(storeName);
			// Appends a backslash so that the relative names from GetStoreFileName, which begin
			// with a folder name, join onto the store folder.
			if (!directory.EndsWith("\\"))
			{
				directory += @"\";
			}

			try
			{
				string fileName;
				for (int i = 0; i < _Items.Count; i++)
				{
					// Span and gap state start clean for each item.
					IniDateTime();
					int count;
					// Lp items try up to 9999 file numbers; all other modes try up to 1000.
					if (_Items[i].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
					{	// Lv
						count = FileMaxCountLv;
					}
					else
					{	// Leq/Lpeak
						count = FileMaxCountLeq;
					}
					// Auto
					for (int fileId = 0; fileId < count; fileId++)
					{
						// File numbers are 0-based here and 1-based in the name, so fileId 0 maps
						// to the name ending in _0001.rnd.
						fileName = directory + GetStoreFileName(fileId, _Items[i].InformationData.MeasurementMode);

						// ファイル存在チェック
						if (File.Exists(fileName))
						{
							// Auto変換
							ret = ConversionAutoData(fileName, i, fileId, appType);
							// ConversionAutoData returns false when it finishes a file, so the
							// loop goes on to the next file number; a file that fails throws
							// instead.
							if (ret == false) { continue; }

							// 最後のRoverとRunderのチェック
							SupDataLastCheck(i);
							break;	// 無index存在
						}
						else
						{
							// A missing first file means the item has no data and ends the
							// conversion with StoreError.NonFile. A missing later file marks the
							// end of the sequence, so spans still open are stored before the loop
							// is left.
							if (fileId == 0)
							{
								// Auto存在せず
								throw new StoreDataException(StoreError.NonFile);
							}
							else
							{
								// 最後のRoverとRunderのチェック
								SupDataLastCheck(i);
								break;	// 無index存在
							}
						}
					}
				}
				// The wave header is optional and is converted only when its file exists under the
				// WAVE folder beside the store.
				fileName = directory + @"\WAVE\Wave_" + _StoreNumber + ".rwh";
				if (File.Exists(fileName))
				{
					ConversionWaveHeader(fileName);
				}
			}
			finally
			{
				// Runs even after an exception, and a throw here replaces any exception already in
				// flight.
				if (_Items.Count == 0)
				{
					// Auto存在せず
					throw new StoreDataException(StoreError.NonFile);
				}

				for (int i = 0; i < _Items.Count; i++)
				{
					// Rewrites the row count only for items that wrote rows, then closes every
					// item's writer.
					if (_VMDataCount[i] > 0)
					{
						_AS60VMFile[i].DataCountReWrite(_VMDataCount[i]);       // Data Count書き込み
					}
					_AS60VMFile[i].Close();
				}
			}
			return ret;
		}
		#endregion

		#region Auto
		/// <summary>
		/// Auto変換
		/// </summary>
		/// <param name="storeName">ストアファイル名</param>
		/// <param name="dIndex">処理データ添え字</param>
		/// <param name="fIndex">ファイル添え字</param>
		/// <returns></returns>
		private bool ConversionAutoData(string storeName, int dIndex, int fIndex, ApplicationType appType)
		{
			// Converts one Auto file of item dIndex. The kind tables and channel filter are set up
			// first, and then each row after the header line is parsed, gap-filled, split into
			// channel values and span flags, and buffered. The buffer is written out whenever it
			// passes WriteCount, and the finally block writes whatever remains.
			string read, work;
			double addSampling;
			bool check, lvCheck, bSup = false;
			int count = 0;
			float lvValue;
			// GetDataKind fills these arrays in the same order in which the row parsing below adds
			// values for the given appType.
			DataKind[] dataKind = new DataKind[_KIND_MAX];
			DataAdditionKind[] dataAddition = new DataAdditionKind[_KIND_MAX];
			string[] mrkValue = { "1", "2", "3", "4" };
			DataSup[] mrkMode = { DataSup.Marker1, DataSup.Marker2, DataSup.Marker3, DataSup.Marker4 };
			LvData[] mrkPlace = { LvData.Marker_1, LvData.Marker_2, LvData.Marker_3, LvData.Marker_4 };

			// データ種類取得
			GetDataKind(_Items[dIndex].InformationData, dataKind, dataAddition, appType);
			// After InitDisplayData, CheckChannelAutoValid removes the DataItem entries of axes
			// not selected by VMChannel, before any gap rows are built from DataItem.Items.
			_Items[dIndex].InformationData.InitDisplayData(dataKind, dataAddition);

			// Ver3.3対応
			CheckChannelAutoValid(dIndex);

			// Gap filling applies only to Lp items with a positive interval time.
			check = false;
			if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
			{
				if (_Items[dIndex].InformationData.GetIntervalTime > 0)
				{
					check = true;
				}
			}
			// レベル情報取得
			StreamReader sr = new StreamReader(storeName);
			// Sampling cycle in milliseconds; it drives gap filling, the measuring time of Lp rows
			// and the end of every span.
			addSampling = _Items[dIndex].InformationData.GetSamplingCycle;
			try
			{
				// １行目はヘッダ
				sr.ReadLine();

				while ((read = sr.ReadLine()) != null)
				{
					try
					{
						AS60ConversionItem info = new AS60ConversionItem();
						string[] buf = read.Split(',');

						if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Leq)
						{
							// Progress counts the rows already written plus the rows buffered,
							// against the header total for this mode.
							StoreProcessing(ProcessType.FileRead, _VMDataCount[dIndex] + _Items[dIndex].Count, this._LeqDataCount);
							info.EventDateTime = Common.DateTimeParse(buf[(int)LeqData.Start_Time], true);
						}
						else
						{
							StoreProcessing(ProcessType.FileRead, _VMDataCount[dIndex] + _Items[dIndex].Count, this._LpDataCount);
							info.EventDateTime = Common.DateTimeParse(buf[(int)LvData.Start_Time], true);
						}

						if (check)
						{
							// Lpの場合は間を埋める
							if (LastDateTime != DateTime.MinValue)
							{
								// Fills the gap since the previous row. For a 100 ms cycle and a
								// 350 ms gap, (int)(350 / 100) - 1 = 2 rows are added at +100 ms
								// and +200 ms, each with TimeSpan.MinValue as its measuring time
								// and float.MinValue for every DataItem entry.
								TimeSpan sub = info.EventDateTime - LastDateTime;
								DateTime dateTime = LastDateTime;
								if (sub.TotalMilliseconds > addSampling)
								{
									int dataCount = (int)(sub.TotalMilliseconds / addSampling) - 1;
									for (int i = 0; i < dataCount; i++)
									{
										AS60ConversionItem addItem = new AS60ConversionItem();

										dateTime = dateTime.AddMilliseconds(addSampling);
										addItem.EventDateTime = dateTime;
										addItem.MeasTime = TimeSpan.MinValue;

										foreach (var item in _Items[dIndex].InformationData.DataItem.Items)
										{
											addItem.Add(item.Index, item.Octave, float.MinValue);
										}
										_Items[dIndex].AddItem(addItem);

										// Lvの場合は、Listへの追加数が規定以下になると書き込みを行う
										if (_Items[dIndex].Count > WriteCount && _Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
										{
											// Gap rows count toward the buffer limit, so a long
											// gap can trigger several writes within one input row.
											// Only the first write of the first file calls
											// SaveToFile, after taking the item's start date from
											// the first buffered row; later writes and later files
											// only append.
											if (fIndex == 0 && bSup == false)
											{
												_Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;
												if (!_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName, _Items[dIndex].InformationData.DataType,
													_Items[dIndex].InformationData.DataItem.Count, _Items[dIndex].Count))
												{
													throw new StoreDataException(StoreError.NonFile);
												}
												bSup = true;
											}
											_VMDataCount[dIndex] += _Items[dIndex].Count;
											for (int j = 0; j < _Items[dIndex].Count; j++)
											{
												_AS60VMFile[dIndex].WriteItem(_Items[dIndex][j]);
											}
											_AS60VMFile[dIndex].Flush();
											_Items[dIndex].Clear();
										}
									}
								}
							}
						}

						if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Leq)
						{
							// A value such as 2d03:00:00 splits at d into a day count and a time,
							// giving 2 days plus 3 hours; a day count that does not parse adds
							// nothing.
							if (buf[(int)LeqData.Measurement_Time].IndexOf("d") >= 0)
							{
								string[] timer = buf[(int)LeqData.Measurement_Time].Split('d');
								info.MeasTime = TimeSpan.Parse(timer[1]);
								int dateCount;
								int.TryParse(timer[0].Replace("d", "").Trim(), out dateCount);
								info.MeasTime += TimeSpan.FromDays(dateCount);
							}
							else
							{
								info.MeasTime = TimeSpan.Parse(buf[(int)LeqData.Measurement_Time]);
							}
						}
						else
						{
							// Each Lp row measures one sampling cycle.
							info.MeasTime = TimeSpan.FromMilliseconds(_Items[dIndex].InformationData.GetSamplingCycle);
						}
                        // Collects every level parsed from this row, so that the check below can
                        // tell whether all of them are invalid.
                        List<float> lvList = new List<float>();
						// For van, values are added axis by axis for Lv and then axis by axis for
						// Lva, mirroring the van order in GetDataKind; other applications
						// interleave Lv and Lva per axis, mirroring the other order there.
						if (appType == ApplicationType.van)
						{
							if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Leq)
							{
								// An axis's columns are parsed only when IsVM55ChannelValid
								// accepts that axis, so the columns of unused axes are never read.
								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
								{
									foreach (DataTypePair v in Leq_Lv_X)
									{
										lvValue = Common.SingleParse(buf[v.ItemIndex]);
										info.Add(v.ItemDataKind, DataAdditionKind.Lvx, lvValue);
										lvList.Add(lvValue);
									}
								}

								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
								{
									foreach (DataTypePair v in Leq_Lv_Y)
									{
										lvValue = Common.SingleParse(buf[v.ItemIndex]);
										info.Add(v.ItemDataKind, DataAdditionKind.Lvy, lvValue);
										lvList.Add(lvValue);
									}
								}

								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
								{
									foreach (DataTypePair v in Leq_Lv_Z)
									{
										lvValue = Common.SingleParse(buf[v.ItemIndex]);
										info.Add(v.ItemDataKind, DataAdditionKind.Lvz, lvValue);
										lvList.Add(lvValue);
									}
								}

								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
								{
									foreach (DataTypePair v in Leq_Lva_X)
									{
										lvValue = Common.SingleParse(buf[v.ItemIndex]);
										info.Add(v.ItemDataKind, DataAdditionKind.Lvax, lvValue);
										lvList.Add(lvValue);
									}
								}

								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
								{
									foreach (DataTypePair v in Leq_Lva_Y)
									{
										lvValue = Common.SingleParse(buf[v.ItemIndex]);
										info.Add(v.ItemDataKind, DataAdditionKind.Lvay, lvValue);
										lvList.Add(lvValue);
									}
								}

								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
								{
									foreach (DataTypePair v in Leq_Lva_Z)
									{
										lvValue = Common.SingleParse(buf[v.ItemIndex]);
										info.Add(v.ItemDataKind, DataAdditionKind.Lvaz, lvValue);
										lvList.Add(lvValue);
									}
								}

								// ****************************** R O V E R ************************
								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
								{
									// Each valid axis passes the text of its Over and Under
									// columns and its index, 0 for X, 1 for Y and 2 for Z, to the
									// span trackers.
									SupDataOvrCheck(buf[(int)LeqData.X_Over], 0, info, addSampling, dIndex);
									SupDataUndCheck(buf[(int)LeqData.X_Under], 0, info, addSampling, dIndex);
								}
								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
								{
									SupDataOvrCheck(buf[(int)LeqData.Y_Over], 1, info, addSampling, dIndex);
									SupDataUndCheck(buf[(int)LeqData.Y_Under], 1, info, addSampling, dIndex);
								}
								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
								{
									SupDataOvrCheck(buf[(int)LeqData.Z_Over], 2, info, addSampling, dIndex);
									SupDataUndCheck(buf[(int)LeqData.Z_Under], 2, info, addSampling, dIndex);
								}
							}
							else
							{
								// Lp rows for van use the four-kind Lp tables and the LvData
								// column positions.
								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
								{
									foreach (DataTypePair v in Lp_Lv_X)
									{
										lvValue = Common.SingleParse(buf[v.ItemIndex]);
										info.Add(v.ItemDataKind, DataAdditionKind.Lvx, lvValue);
										lvList.Add(lvValue);
									}
								}

								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
								{
									foreach (DataTypePair v in Lp_Lv_Y)
									{
										lvValue = Common.SingleParse(buf[v.ItemIndex]);
										info.Add(v.ItemDataKind, DataAdditionKind.Lvy, lvValue);
										lvList.Add(lvValue);
									}
								}

								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
								{
									foreach (DataTypePair v in Lp_Lv_Z)
									{
										lvValue = Common.SingleParse(buf[v.ItemIndex]);
										info.Add(v.ItemDataKind, DataAdditionKind.Lvz, lvValue);
										lvList.Add(lvValue);
									}
								}

								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
								{
									foreach (DataTypePair v in Lp_Lva_X)
									{
										lvValue = Common.SingleParse(buf[v.ItemIndex]);
										info.Add(v.ItemDataKind, DataAdditionKind.Lvax, lvValue);
										lvList.Add(lvValue);
									}
								}

								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
								{
									foreach (DataTypePair v in Lp_Lva_Y)
									{
										lvValue = Common.SingleParse(buf[v.ItemIndex]);
										info.Add(v.ItemDataKind, DataAdditionKind.Lvay, lvValue);
										lvList.Add(lvValue);
									}
								}

								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
								{
									foreach (DataTypePair v in Lp_Lva_Z)
									{
										lvValue = Common.SingleParse(buf[v.ItemIndex]);
										info.Add(v.ItemDataKind, DataAdditionKind.Lvaz, lvValue);
										lvList.Add(lvValue);
									}
								}

								// ****************************** R O V E R ************************
								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
								{
									SupDataOvrCheck(buf[(int)LvData.X_Over], 0, info, addSampling, dIndex);
									SupDataUndCheck(buf[(int)LvData.X_Under], 0, info, addSampling, dIndex);
								}
								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
								{
									SupDataOvrCheck(buf[(int)LvData.Y_Over], 1, info, addSampling, dIndex);
									SupDataUndCheck(buf[(int)LvData.Y_Under], 1, info, addSampling, dIndex);
								}
								if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
								{
									SupDataOvrCheck(buf[(int)LvData.Z_Over], 2, info, addSampling, dIndex);
									SupDataUndCheck(buf[(int)LvData.Z_Under], 2, info, addSampling, dIndex);
								}
							}
						}
						else if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Leq)
						{
							// VLMのみで、計測モードがLeqの場合はLvの方のデータを取得する
							if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
							{
								// Leq rows outside van read the Lv and Lva values of each axis
								// together.
								foreach (DataTypePair v in Leq_Lv_X)
								{
									lvValue = Common.SingleParse(buf[v.ItemIndex]);
									info.Add(v.ItemDataKind, DataAdditionKind.Lvx, lvValue);
									lvList.Add(lvValue);
								}

								foreach (DataTypePair v in Leq_Lva_X)
								{
									lvValue = Common.SingleParse(buf[v.ItemIndex]);
									info.Add(v.ItemDataKind, DataAdditionKind.Lvax, lvValue);
									lvList.Add(lvValue);
								}
							}

							if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
							{
								foreach (DataTypePair v in Leq_Lv_Y)
								{
									lvValue = Common.SingleParse(buf[v.ItemIndex]);
									info.Add(v.ItemDataKind, DataAdditionKind.Lvy, lvValue);
									lvList.Add(lvValue);
								}

								foreach (DataTypePair v in Leq_Lva_Y)
								{
									lvValue = Common.SingleParse(buf[v.ItemIndex]);
									info.Add(v.ItemDataKind, DataAdditionKind.Lvay, lvValue);
									lvList.Add(lvValue);
								}
							}

							if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
							{
								foreach (DataTypePair v in Leq_Lv_Z)
								{
									lvValue = Common.SingleParse(buf[v.ItemIndex]);
									info.Add(v.ItemDataKind, DataAdditionKind.Lvz, lvValue);
									lvList.Add(lvValue);
								}

								foreach (DataTypePair v in Leq_Lva_Z)
								{
									lvValue = Common.SingleParse(buf[v.ItemIndex]);
									info.Add(v.ItemDataKind, DataAdditionKind.Lvaz, lvValue);
									lvList.Add(lvValue);
								}
							}

							// ****************************** R O V E R ************************
							if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
							{
								SupDataOvrCheck(buf[(int)LeqData.X_Over], 0, info, addSampling, dIndex);
								SupDataUndCheck(buf[(int)LeqData.X_Under], 0, info, addSampling, dIndex);
							}
							if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
							{
								SupDataOvrCheck(buf[(int)LeqData.Y_Over], 1, info, addSampling, dIndex);
								SupDataUndCheck(buf[(int)LeqData.Y_Under], 1, info, addSampling, dIndex);
							}
							if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
							{
								SupDataOvrCheck(buf[(int)LeqData.Z_Over], 2, info, addSampling, dIndex);
								SupDataUndCheck(buf[(int)LeqData.Z_Under], 2, info, addSampling, dIndex);
							}
						}
						else
						{
							if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
							{
								// Lp rows outside van follow the same interleaved order, using the
								// Lp tables.
								foreach (DataTypePair v in Lp_Lv_X)
								{
									lvValue = Common.SingleParse(buf[v.ItemIndex]);
									info.Add(v.ItemDataKind, DataAdditionKind.Lvx, lvValue);
									lvList.Add(lvValue);
								}

								foreach (DataTypePair v in Lp_Lva_X)
								{
									lvValue = Common.SingleParse(buf[v.ItemIndex]);
									info.Add(v.ItemDataKind, DataAdditionKind.Lvax, lvValue);
									lvList.Add(lvValue);
								}
							}

							if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
							{
								foreach (DataTypePair v in Lp_Lv_Y)
								{
									lvValue = Common.SingleParse(buf[v.ItemIndex]);
									info.Add(v.ItemDataKind, DataAdditionKind.Lvy, lvValue);
									lvList.Add(lvValue);
								}

								foreach (DataTypePair v in Lp_Lva_Y)
								{
									lvValue = Common.SingleParse(buf[v.ItemIndex]);
									info.Add(v.ItemDataKind, DataAdditionKind.Lvay, lvValue);
									lvList.Add(lvValue);
								}
							}

							if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
							{
								foreach (DataTypePair v in Lp_Lv_Z)
								{
									lvValue = Common.SingleParse(buf[v.ItemIndex]);
									info.Add(v.ItemDataKind, DataAdditionKind.Lvz, lvValue);
									lvList.Add(lvValue);
								}

								foreach (DataTypePair v in Lp_Lva_Z)
								{
									lvValue = Common.SingleParse(buf[v.ItemIndex]);
									info.Add(v.ItemDataKind, DataAdditionKind.Lvaz, lvValue);
									lvList.Add(lvValue);
								}
							}

							// ****************************** R O V E R ************************
							if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.X))
							{
								SupDataOvrCheck(buf[(int)LvData.X_Over], 0, info, addSampling, dIndex);
								SupDataUndCheck(buf[(int)LvData.X_Under], 0, info, addSampling, dIndex);
							}
							if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Y))
							{
								SupDataOvrCheck(buf[(int)LvData.Y_Over], 1, info, addSampling, dIndex);
								SupDataUndCheck(buf[(int)LvData.Y_Under], 1, info, addSampling, dIndex);
							}
							if (_Items[dIndex].InformationData.IsVM55ChannelValid(VibrationChannel.Z))
							{
								SupDataOvrCheck(buf[(int)LvData.Z_Over], 2, info, addSampling, dIndex);
								SupDataUndCheck(buf[(int)LvData.Z_Under], 2, info, addSampling, dIndex);
							}
						}

						// 全て無効値であれば、計測時間０にする
						lvCheck = false;
						// If no collected value differs from float.MinValue, which includes the
						// case of no valid axis, the row is kept but its measuring time becomes
						// zero.
						foreach (float lv in lvList)
						{
							lvValue = lv;
							if (lvValue != float.MinValue)
							{
								lvCheck = true;
								break;
							}
						}
						if (lvCheck == false)
						{
							info.MeasTime = new TimeSpan();
						}

						#region マーカー情報
						// Only Lv rows carry marker columns.
						if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
						{
							// MARKER
							for (int i = 0; i < MrkStaDateTime.Length; i++)
							{
								work = buf[(int)mrkPlace[i]].Trim();
								// Consecutive marked rows extend one span, the same rule the over
								// and under trackers use. With a 100 ms cycle, a marked row at
								// .000 sets the end to .099. A marked row at .100 is not later
								// than .099 + 1 ms, so the span continues to .199. A marked row at
								// .300 is later than .200, so [.000, .199] is stored and a new
								// span starts.
								if (work.StartsWith(mrkValue[i]))
								{
									if (MrkStaDateTime[i] == DateTime.MinValue)
									{
										MrkStaDateTime[i] = info.EventDateTime;
									}
									else if (MrkEndDateTime[i].AddMilliseconds(1.0d) < info.EventDateTime)
									{
										SupDataItem mrkItem = new SupDataItem();
										mrkItem.StartDate = MrkStaDateTime[i];
										mrkItem.EndDate = MrkEndDateTime[i];
										switch (i)
										{
											case 0:
												_Items[dIndex].InformationData.Marker1List.AddItem(mrkItem);
												break;
											case 1:
												_Items[dIndex].InformationData.Marker2List.AddItem(mrkItem);
												break;
											case 2:
												_Items[dIndex].InformationData.Marker3List.AddItem(mrkItem);
												break;
											case 3:
												_Items[dIndex].InformationData.Marker4List.AddItem(mrkItem);
												break;
										}
										MrkStaDateTime[i] = info.EventDateTime;
									}
									MrkEndDateTime[i] = info.EventDateTime.AddMilliseconds(addSampling);
									MrkEndDateTime[i] = MrkEndDateTime[i].AddMilliseconds(-1.0d);
									info.Supplement |= mrkMode[i];
								}
								else
								{
									// An unmarked row stores the open span and resets that
									// marker's state.
									if (MrkStaDateTime[i] != DateTime.MinValue)
									{
										SupDataItem mrkItem = new SupDataItem();
										mrkItem.StartDate = MrkStaDateTime[i];
										mrkItem.EndDate = MrkEndDateTime[i];
										switch (i)
										{
											case 0:
												_Items[dIndex].InformationData.Marker1List.AddItem(mrkItem);
												break;
											case 1:
												_Items[dIndex].InformationData.Marker2List.AddItem(mrkItem);
												break;
											case 2:
												_Items[dIndex].InformationData.Marker3List.AddItem(mrkItem);
												break;
											case 3:
												_Items[dIndex].InformationData.Marker4List.AddItem(mrkItem);
												break;
										}
										MrkStaDateTime[i] = DateTime.MinValue;
										MrkEndDateTime[i] = DateTime.MinValue;
									}
								}
							}
						}
						#endregion

						// 最後の計測時間を記憶
						_Items[dIndex].InformationData.EndDate = info.EventDateTime.AddMilliseconds(addSampling);
						// The item's EndDate, set just above, ends up one sampling cycle after the
						// last converted row.
						_Items[dIndex].AddItem(info);
						// Kept for gap filling before the next row, including the first row of
						// this item's next file.
						LastDateTime = info.EventDateTime;

						// Lvの場合は、Listへの追加数が規定以下になると書き込みを行う
						if (_Items[dIndex].Count > WriteCount && _Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
						{
							if (fIndex == 0 && bSup == false)
							{
								_Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;
								if (!_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName, _Items[dIndex].InformationData.DataType,
									_Items[dIndex].InformationData.DataItem.Count, _Items[dIndex].Count))
								{
									// ファイル作成不可
									throw new StoreDataException(StoreError.NonFile);
								}
								bSup = true;
							}
							_VMDataCount[dIndex] += _Items[dIndex].Count;
							for (int i = 0; i < _Items[dIndex].Count; i++)
							{
								_AS60VMFile[dIndex].WriteItem(_Items[dIndex][i]);
							}
							_AS60VMFile[dIndex].Flush();
							_Items[dIndex].Clear();
						}

						// Counts only rows that completed; a row that throws is skipped without
						// being counted.
						count++;
					}
					catch (StoreDataException ex)
					{
						// A StoreDataException, such as a failed SaveToFile, ends the file with
						// the same error code. Any other exception, such as a short row or a parse
						// failure, only skips that row, and any gap rows or span changes already
						// made for it stay in place.
						throw new StoreDataException(ex.StoreException);
					}
					catch
					{
						// エラーの場合では、ファイル出力を行わない
					}
				}
			}
			finally
			{
				// A file without a single converted row ends the conversion with
				// StoreError.NonFile, and this throw replaces any exception in flight.
				if (count <= 0)
				{	// Data情報なし
					throw new StoreDataException(StoreError.NonFile);
				}

				// 残りを出力
				if (fIndex == 0 && bSup == false)
				{
					// Reached when nothing was saved yet on the first file, which holds for every
					// Leq item and for Lp items that never buffered more than 1800 rows.
					// SaveToFile then receives the remaining buffer count, and Lp items take their
					// start date from the first buffered row while Leq items keep the header's
					// start time.
					if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
					{
						_Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;
					}
					// ファイル作成
					if (!_AS60VMFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName, _Items[dIndex].InformationData.DataType,
						_Items[dIndex].InformationData.DataItem.Count, _Items[dIndex].Count))
					{
						// ファイル作成不可
						throw new StoreDataException(StoreError.NonFile);
					}
				}
				// Appends the rest to the writer and empties the buffer for the next file.
				_VMDataCount[dIndex] += _Items[dIndex].Count;
				for (int i = 0; i < _Items[dIndex].Count; i++)
				{
					_AS60VMFile[dIndex].WriteItem(_Items[dIndex][i]);
				}
				_AS60VMFile[dIndex].Flush();
				_Items[dIndex].Clear();
				sr.Dispose();
			}

			// Reached after every completed file; DataConversion reads false as the signal to go
			// on to the next file number.
			return false;		// Data終了の場合は、スキップ
		}

        #endregion

        #endregion

        #region Header情報変換
        /// <summary>
		/// HeaderInformation変換
		/// </summary>
		/// <param name="storeName">ストアファイル名</param>
		protected virtual void ConversionHeader(string storeName)
		{
			// Reads the store header in two sections: key/value lines up to the second blank line,
			// of which only Serial Number is used, then, after one skipped line, key/value lines
			// to the end of the file. From the second section it creates an Lp item and a Leq item
			// when each is enabled and has rows, and sets up their temp file names and writers.
			// Any failure, such as a missing or duplicate key or an index or channel that does not
			// parse, is reported as StoreError.CheckOff.
			string read, line, lineLeq, storeNumber;
			int lpCount = 0, leqCount = 0;
			Dictionary<string, string> dictionary = new Dictionary<string, string>();

			StreamReader sr = new StreamReader(storeName);
			try
			{
				// 表示対応
				// ヘッダ部
				int blankCount = 0;
				do
				{
					read = sr.ReadLine();
					if (read == null) break;
					string[] words = read.Split(',');
					// Lines with a comma are stored with the trimmed text after the first comma,
					// and a repeated key throws.
					if (words.Length > 1)
					{
						// データ有り
						dictionary.Add(words[0], words[1].Trim());
					}
					else if (words.Length == 1)
					{
						// データ無し
						if (words[0] == "")
						{
							// Blank lines are counted over the whole section, not only when
							// adjacent, and the second one ends the section.
							blankCount++;
							if (blankCount == 2)
							{
								// 空行２個連続
								break;
							}
						}
					}
				} while (true);

				// Serial Number
				if (dictionary[Serial_Number] != "")
				{
					// An empty serial number is shown as -.
					storeNumber = dictionary[Serial_Number];
				}
				else
				{
					storeNumber = "-";
				}

				// ヘッダ部
				read = sr.ReadLine();
				// The one line after the first section is read and discarded before the dictionary
				// is reused for the second section.
				dictionary.Clear();
				do
				{
					read = sr.ReadLine();
					if (read == null) break;
					string[] words = read.Split(',');
					if (words.Length > 1)
					{
						// Values in this section are kept untrimmed, so the LN, dB standard and
						// measure time values pass on with any surrounding spaces; lines without a
						// comma are ignored.
						dictionary.Add(words[0], words[1]);
					}
				} while (true);

				_IndexNumber = int.Parse(dictionary[Index_Number].Trim());
				_StoreNumber = dictionary[Store_Name].Trim();

				try
				{
					// A row count that cannot be read counts as 0, which keeps the matching item
					// from being created.
					lpCount = int.Parse(dictionary[Lp_Data_Number].Trim());
				}
				catch
				{
					lpCount = 0;
				}
				try
				{
					leqCount = int.Parse(dictionary[Leq_Data_Number].Trim());
				}
				catch
				{
					leqCount = 0;
				}

				// Both item names start from the store file's name without its extension.
				line = Path.GetFileNameWithoutExtension(storeName);
				lineLeq = line;

			    // Suffixes _Lv and _Leq are added only when both intervals are enabled, so the two
			    // names stay distinct; a single item keeps the plain name.
			    if (dictionary[Lp_Store_Interval].Replace(" ", "") != "Off"
			        && dictionary[Leq_Measure_Interval].Replace(" ", "") != "Off")
			    {
			        line += "_Lv";
			        lineLeq = lineLeq + "_" + StoreMeasurementMode.Leq;
			    }
			    // LP
				int index = 0;
				// index is the position of the item being configured: 0 for Lp, and then 0 or 1
				// for Leq depending on whether an Lp item was added.
				if (dictionary[Lp_Store_Interval].Replace(" ", "") != "Off" && lpCount > 0)
				{
					AS60ConversionData work = new AS60ConversionData();
					work.InformationData.MachineName = MachineType.VM57;
					work.InformationData.MachineID = _IndexNumber.ToString();
					work.InformationData.SerialNumber = storeNumber;
					work.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
					work.InformationData.StoreFileName = line;
					_Items.Add(work);

					// The channel setting must parse as a VMChannel name, otherwise Enum.Parse
					// throws and the header fails with CheckOff.
					_Items[index].InformationData.VMChannel = (VMChannel)Enum.Parse(typeof(VMChannel), Common.ReadDataNull(dictionary[Measure_Channel_Setting]));
					_Items[index].InformationData.AttributeFreq = "Lv";
					_Items[index].InformationData.AttributeTime = "630 ms";
					_Items[index].InformationData.LN1 = dictionary[Time_Rate_1];
					_Items[index].InformationData.LN2 = dictionary[Time_Rate_2];
					_Items[index].InformationData.LN3 = dictionary[Time_Rate_3];
					_Items[index].InformationData.LN4 = dictionary[Time_Rate_4];
					_Items[index].InformationData.LN5 = dictionary[Time_Rate_5];
					_Items[index].InformationData.DBStandard = dictionary[DB_Standard];
					_Items[index].InformationData.MeasurementMode = StoreMeasurementMode.Lp;
					// Both items take their SamplingCycle from the Lv Store Interval value.
					_Items[index].InformationData.SamplingCycle = Common.ReadDataNull(dictionary[Lp_Store_Interval]);
					_Items[index].InformationData.TimeSetting = Common.ReadDataNull(dictionary[Leq_Measure_Interval]);
					_Items[index].InformationData.StartDate = Common.DateTimeParse(dictionary[Measure_Time_Start], true);
					_Items[index].InformationData.EndDate = Common.DateTimeParse(dictionary[Measure_Time_End], true);
					_Items[index].InformationData.MeasurementTime = dictionary[Measure_Time];
					_Items[index].InformationData.IntervalTime = Common.ReadDataNull(dictionary[Timer_Auto_Interval]);
					index++;
				}

				// LEQ
				if (dictionary[Leq_Measure_Interval].Replace(" ", "") != "Off" && leqCount > 0)
				{
					AS60ConversionData work = new AS60ConversionData();
					work.InformationData.MachineName = MachineType.VM57;
					work.InformationData.MachineID = _IndexNumber.ToString();
					work.InformationData.SerialNumber = storeNumber;
					work.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
					work.InformationData.StoreFileName = lineLeq;
					_Items.Add(work);

					_Items[index].InformationData.VMChannel = (VMChannel)Enum.Parse(typeof(VMChannel), Common.ReadDataNull(dictionary[Measure_Channel_Setting]));
					_Items[index].InformationData.AttributeTime = "630 ms";
					_Items[index].InformationData.LN1 = dictionary[Time_Rate_1];
					_Items[index].InformationData.LN2 = dictionary[Time_Rate_2];
					_Items[index].InformationData.LN3 = dictionary[Time_Rate_3];
					_Items[index].InformationData.LN4 = dictionary[Time_Rate_4];
					_Items[index].InformationData.LN5 = dictionary[Time_Rate_5];
					_Items[index].InformationData.DBStandard = dictionary[DB_Standard];
					_Items[index].InformationData.MeasurementMode = StoreMeasurementMode.Leq;
					_Items[index].InformationData.SamplingCycle = Common.ReadDataNull(dictionary[Lp_Store_Interval]);
					_Items[index].InformationData.TimeSetting = Common.ReadDataNull(dictionary[Leq_Measure_Interval]);
					_Items[index].InformationData.StartDate = Common.DateTimeParse(dictionary[Measure_Time_Start], true);
					_Items[index].InformationData.EndDate = Common.DateTimeParse(dictionary[Measure_Time_End], true);
					_Items[index].InformationData.MeasurementTime = dictionary[Measure_Time];
					_Items[index].InformationData.IntervalTime = Common.ReadDataNull(dictionary[Timer_Auto_Interval]);
				}
				// Progress totals; TryParse leaves 0 when the value does not parse.
				long.TryParse(dictionary[Lp_Data_Number], out this._LpDataCount);
				long.TryParse(dictionary[Leq_Data_Number], out this._LeqDataCount);

				for (int i = 0; i < _Items.Count; i++)
				{
					// Temp file names get suffix 00 for the first item and 01 for the second, and
					// each item also gets a fresh writer and a zero row count.
					_Items[i].TemporaryFileName = _TempFileSaveName + string.Format("{0:00}", i) + ".dat";
					_AS60VMFile[i] = new AS60ConversionWriteFile();
					_VMDataCount[i] = 0;
				}
			}
			catch
			{
				// Every exception raised while reading the header becomes CheckOff.
				throw new StoreDataException(StoreError.CheckOff);
			}
			finally
			{
				// The reader is disposed on every path.
				sr.Dispose();
			}
		}
		#endregion

		#region ファイル名決定処理
		/// <summary>
		/// OvrのSupDataItem作成処理
		/// </summary>
		/// <param name="value">Over文字列</param>
		/// <param name="index">車軸インデックス</param>
		/// <param name="valueItem">Vibration情報</param>
		/// <param name="addSampling">サンプリング追加情報</param>
		protected void SupDataOvrCheck(string value, int index, AS60ConversionItem valueItem, double addSampling, int itemIndex)
		{
			// Tracks the over span of one axis, index 0 for X, 1 for Y or 2 for Z, for one row. A
			// value starting with O opens or extends the span and flags the row with DataSup.Over.
			// A gap between marked rows stores the previous span and starts a new one, and any
			// other value stores the open span and resets it. Stored spans go to the item's over
			// list for that axis.
			VibrationChannel[] chArray = { VibrationChannel.X, VibrationChannel.Y, VibrationChannel.Z };
			string work = value.Trim();
			if (work.StartsWith("O"))
			{
				if (OvrStaDateTime[index] == DateTime.MinValue)
				{
					OvrStaDateTime[index] = valueItem.EventDateTime;
				}
				else if (OvrEndDateTime[index].AddMilliseconds(1.0d) < valueItem.EventDateTime)
				{
					SupDataItem itemOver = new SupDataItem();
					itemOver.StartDate = OvrStaDateTime[index];
					itemOver.EndDate = OvrEndDateTime[index];
					_Items[itemIndex].InformationData.OverDataVibrationList(chArray[index]).AddItem(itemOver);
					OvrStaDateTime[index] = valueItem.EventDateTime;
				}
				// The end is the row time plus one sampling cycle minus 1 ms, so a row exactly one
				// cycle later still counts as contiguous.
				OvrEndDateTime[index] = valueItem.EventDateTime.AddMilliseconds(addSampling);
				OvrEndDateTime[index] = OvrEndDateTime[index].AddMilliseconds(-1.0d);
				valueItem.Supplement |= DataSup.Over;
			}
			else
			{
				if (OvrStaDateTime[index] != DateTime.MinValue)
				{
					SupDataItem itemOver = new SupDataItem();
					itemOver.StartDate = OvrStaDateTime[index];
					itemOver.EndDate = OvrEndDateTime[index];
					_Items[itemIndex].InformationData.OverDataVibrationList(chArray[index]).AddItem(itemOver);
					OvrStaDateTime[index] = DateTime.MinValue;
					OvrEndDateTime[index] = DateTime.MinValue;
				}
			}
		}

		/// <summary>
		/// UndのSupDataItem作成処理
		/// </summary>
		/// <param name="value">Under文字列</param>
		/// <param name="index">車軸インデックス</param>
		/// <param name="valueItem">Vibration情報</param>
		/// <param name="addSampling">サンプリング追加情報</param>
		protected void SupDataUndCheck(string value, int index, AS60ConversionItem valueItem, double addSampling, int itemIndex)
		{
			// Same span tracking as SupDataOvrCheck, applied to the under flag with the U prefix,
			// the under lists and DataSup.Under.
			VibrationChannel[] chArray = { VibrationChannel.X, VibrationChannel.Y, VibrationChannel.Z };
			string work = value.Trim();
			if (work.StartsWith("U"))
			{
				if (UndStaDateTime[index] == DateTime.MinValue)
				{
					UndStaDateTime[index] = valueItem.EventDateTime;
				}
				else if (UndEndDateTime[index].AddMilliseconds(1.0d) < valueItem.EventDateTime)
				{
					SupDataItem itemUnder = new SupDataItem();
					itemUnder.StartDate = UndStaDateTime[index];
					itemUnder.EndDate = UndEndDateTime[index];
					_Items[itemIndex].InformationData.UnderDataVibrationList(chArray[index]).AddItem(itemUnder);
					UndStaDateTime[index] = valueItem.EventDateTime;
				}
				UndEndDateTime[index] = valueItem.EventDateTime.AddMilliseconds(addSampling);
				UndEndDateTime[index] = UndEndDateTime[index].AddMilliseconds(-1.0d);
				valueItem.Supplement |= DataSup.Under;
			}
			else
			{
				if (UndStaDateTime[index] != DateTime.MinValue)
				{
					SupDataItem itemUnder = new SupDataItem();
					itemUnder.StartDate = UndStaDateTime[index];
					itemUnder.EndDate = UndEndDateTime[index];
					_Items[itemIndex].InformationData.UnderDataVibrationList(chArray[index]).AddItem(itemUnder);
					UndStaDateTime[index] = DateTime.MinValue;
					UndEndDateTime[index] = DateTime.MinValue;
				}
			}
		}

		/// <summary>
		/// SupDataのEnd処理
		/// </summary>
		/// <param name="dIndex">処理Index</param>
		protected void SupDataLastCheck(int dIndex)
		{
			// Stores every span still open when an item's file sequence ends: over and under spans
			// for all three axes, and marker spans for Lp items. Under and marker state are reset
			// here, and IniDateTime resets all state before the next item.
			VibrationChannel[] chArray = { VibrationChannel.X, VibrationChannel.Y, VibrationChannel.Z };
			for (int i = 0; i < chArray.Length; i++)
			{
				// OverEnd処理
				if (OvrStaDateTime[i] != DateTime.MinValue)
				{
					SupDataItem itemOver = new SupDataItem();
					itemOver.StartDate = OvrStaDateTime[i];
					itemOver.EndDate = OvrEndDateTime[i];
					_Items[dIndex].InformationData.OverDataVibrationList(chArray[i]).AddItem(itemOver);
				}

				// Underエンド処理
				if (UndStaDateTime[i] != DateTime.MinValue)
				{
					SupDataItem itemUnder = new SupDataItem();
					itemUnder.StartDate = UndStaDateTime[i];
					itemUnder.EndDate = UndEndDateTime[i];
					_Items[dIndex].InformationData.UnderDataVibrationList(chArray[i]).AddItem(itemUnder);
					UndStaDateTime[i] = DateTime.MinValue;
					UndEndDateTime[i] = DateTime.MinValue;
				}
			}

			// Marker処理
			if (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
			{
				// MarkerEnd処理
				for (int i = 0; i < MrkStaDateTime.Length; i++)
				{
					// Marker spans are flushed into the list that matches the marker number, 0 to
					// 3 for markers 1 to 4.
					if (MrkStaDateTime[i] != DateTime.MinValue)
					{
						SupDataItem mrkItem = new SupDataItem();
						mrkItem.StartDate = MrkStaDateTime[i];
						mrkItem.EndDate = MrkEndDateTime[i];
						switch (i)
						{
							case 0:
								_Items[dIndex].InformationData.Marker1List.AddItem(mrkItem);
								break;
							case 1:
								_Items[dIndex].InformationData.Marker2List.AddItem(mrkItem);
								break;
							case 2:
								_Items[dIndex].InformationData.Marker3List.AddItem(mrkItem);
								break;
							case 3:
								_Items[dIndex].InformationData.Marker4List.AddItem(mrkItem);
								break;
						}
						MrkStaDateTime[i] = DateTime.MinValue;
						MrkEndDateTime[i] = DateTime.MinValue;
					}
				}
			}
		}

		/// <summary>
		/// 対象ファイル名取得
		/// </summary>
		/// <param name="index">指定インデックス</param>
		/// <returns>対象ファイル名</returns>
		private string GetStoreFileName(int index, StoreMeasurementMode mode)
		{
			// Builds the path of Auto file number index + 1, relative to the store folder. For an
			// Index Number of 12, a store name S01 and index 0, the Lp name is
			// Auto_Lv\VM_0012_VLM_Lv _S01_0001.rnd and the Leq name is
			// Auto_Leq\VM_0012_VLM_Leq_S01_0001.rnd.
			if (mode == StoreMeasurementMode.Lp)
			{	// Lv
				return string.Format(@"Auto_Lv\VM_{0:0000}_VLM_Lv _{1}_{2:0000}.rnd", _IndexNumber, _StoreNumber, index + 1);
			}
			else
			{	// Leq/Lpeak
				return string.Format(@"Auto_Leq\VM_{0:0000}_VLM_Leq_{1}_{2:0000}.rnd", _IndexNumber, _StoreNumber, index + 1);
			}
		}
		#endregion

		#region 項目取得
		/// <summary>
		/// データ種取得
		/// </summary>
		/// <param name="Info">設定オブジェ</param>
		/// <param name="value">指定値配列(データ種)</param>
		/// <param name="valueAdd">指定値配列(付加種)</param>
		protected virtual void GetDataKind(AS60ConversionInformation Info, DataKind[] value, DataAdditionKind[] valueAdd, ApplicationType appType)
		{
            // Fills value and valueAdd with every pair of channel addition and data kind, with
            // additions in the outer loop: Leq gives 6 × 8 = 48 pairs and Lp gives 6 × 4 = 24. The
            // addition order depends on appType, and ConversionAutoData parses row values in that
            // same order. Any mode other than Lp and Leq throws StoreError.NonFile.
            List<DataAdditionKind> additionList = new List<DataAdditionKind>();
			if (appType == ApplicationType.van)
			{
				additionList.Add(DataAdditionKind.Lvx);
				additionList.Add(DataAdditionKind.Lvy);
				additionList.Add(DataAdditionKind.Lvz);

				additionList.Add(DataAdditionKind.Lvax);
				additionList.Add(DataAdditionKind.Lvay);
				additionList.Add(DataAdditionKind.Lvaz);
			}
			else
			{
				additionList.Add(DataAdditionKind.Lvx);
				additionList.Add(DataAdditionKind.Lvax);
				additionList.Add(DataAdditionKind.Lvy);
				additionList.Add(DataAdditionKind.Lvay);
				additionList.Add(DataAdditionKind.Lvz);
				additionList.Add(DataAdditionKind.Lvaz);
			}

            List<DataKind> kindList = new List<DataKind>();
			if (Info.MeasurementMode == StoreMeasurementMode.Lp)
			{
				kindList.Add(DataKind.Lv);
				kindList.Add(DataKind.Leq);
				kindList.Add(DataKind.Lmax);
				kindList.Add(DataKind.Lmin);
			}
			else if (Info.MeasurementMode == StoreMeasurementMode.Leq)
			{
				kindList.Add(DataKind.Leq);
				kindList.Add(DataKind.Lmax);
				kindList.Add(DataKind.Lmin);
				kindList.Add(DataKind.LN1);
				kindList.Add(DataKind.LN2);
				kindList.Add(DataKind.LN3);
				kindList.Add(DataKind.LN4);
				kindList.Add(DataKind.LN5);
			}
			else
			{
				throw new StoreDataException(StoreError.NonFile);
			}
			// For example, for Lp outside van, slots 0 to 3 hold Lv, Leq, Lmax and Lmin under Lvx,
			// slots 4 to 7 hold the same kinds under Lvax, and so on up to slot 23.
			int count = 0;
			for (int i = 0; i < additionList.Count; i++)
			{
				for (int j = 0; j < kindList.Count; j++)
				{
					value[count] = kindList[j];
					valueAdd[count] = additionList[i];
					count++;
				}
			}
		}

		/// <summary>
		/// 有効チャンネル処理
		/// </summary>
		/// <param name="dIndex"></param>
		private void CheckChannelAutoValid(int dIndex)
		{
			// Walks DataItem from the end so that RemoveAt never shifts an entry not yet visited.
			// For a single-axis VMChannel of X, Y or Z it removes the Lv and Lva entries of the
			// other two axes, and for any other VMChannel value it removes nothing.
			int index, itemCount = _Items[dIndex].InformationData.DataItem.Count;
			for (index = itemCount - 1; 0 <= index; index--)
			{
				bool del = false;
				switch (_Items[dIndex].InformationData.VMChannel)
				{
					case VMChannel.X:
						if (_Items[dIndex].InformationData.DataItem.Items[index].Octave == DataAdditionKind.Lvy ||
							_Items[dIndex].InformationData.DataItem.Items[index].Octave == DataAdditionKind.Lvay ||
							_Items[dIndex].InformationData.DataItem.Items[index].Octave == DataAdditionKind.Lvz ||
							_Items[dIndex].InformationData.DataItem.Items[index].Octave == DataAdditionKind.Lvaz)
						{
							del = true;
						}
						break;
					case VMChannel.Y:
						if (_Items[dIndex].InformationData.DataItem.Items[index].Octave == DataAdditionKind.Lvx ||
							_Items[dIndex].InformationData.DataItem.Items[index].Octave == DataAdditionKind.Lvax ||
							_Items[dIndex].InformationData.DataItem.Items[index].Octave == DataAdditionKind.Lvz ||
							_Items[dIndex].InformationData.DataItem.Items[index].Octave == DataAdditionKind.Lvaz)
						{
							del = true;
						}
						break;
					case VMChannel.Z:
						if (_Items[dIndex].InformationData.DataItem.Items[index].Octave == DataAdditionKind.Lvx ||
							_Items[dIndex].InformationData.DataItem.Items[index].Octave == DataAdditionKind.Lvax ||
							_Items[dIndex].InformationData.DataItem.Items[index].Octave == DataAdditionKind.Lvy ||
							_Items[dIndex].InformationData.DataItem.Items[index].Octave == DataAdditionKind.Lvay)
						{
							del = true;
						}
						break;
				}
				if (del)
				{
					_Items[dIndex].InformationData.DataItem.Items.RemoveAt(index);
				}
			}
		}
		#endregion
	}
}
