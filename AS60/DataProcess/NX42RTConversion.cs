/*
 * Converts one NX-42RT store into AS60 data items. The header is read first and sets up at most
 * two items (Lp and Leq), each with its own temporary file and writer. Then each item's numbered
 * data files are parsed into records, spilled to its writer in batches, and the record count is
 * rewritten at the end. The sub channel, power sum and Ly settings are fields set from the header
 * and read later by both the data kind builders and the row parsers. _LastDateTime and the four
 * supplement trackers are shared by all files of an item and reset before each item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Linq;
using System.Resources;
using System.Threading;

using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// NX42RTコンバートデータクラス
    /// </summary>
    public class NX42RTConversion  : ConversionList
    {
        #region 定数定義
        //最大ファイルカウント
        protected const int FileMaxCount = 9999;
        //10msフォルダ最大数
        protected const int FolderMaxCt10ms = 100;
        //10msファイル最大数
        protected const int FileMaxCt10ms = 1000;
        /// <summary>
        /// 書き込みカウント
        /// </summary>
        protected const int WriteCount = 1800;

        //LPデータ記録時間
        protected const string Lp_Store_Interval = "Lp Store Interval";
        //LEQ計算時間
        protected const string Leq_Measure_Interval = "Leq Calculation Interval";
        //測定開始時間
        protected const string Measure_Time_Start = "Measurement Start Time";
        //測定終了時間
        protected const string Measure_Time_End = "Measurement Stop Time";
        //測定時間
        protected const string Measure_Time = "Measure Time";
        //タイマーオートインターバル
        protected const string Timer_Auto_Interval = "Timer Auto Interval";
        //時間率 L1
        protected const string Time_Rate_1 = "Percentile 1";
        //時間率 L2
        protected const string Time_Rate_2 = "Percentile 2";
        //時間率 L3
        protected const string Time_Rate_3 = "Percentile 3";
        //時間率 L4
        protected const string Time_Rate_4 = "Percentile 4";
        //時間率 L5
        protected const string Time_Rate_5 = "Percentile 5";
        //周波数重み付け
        protected const string Frequency_Weighting = "Frequency Weighting";
        //時間重み付け
        protected const string Time_Weighting = "Time Weighting";
        //サブ周波数重み付け
        protected const string Sub_Frequency_Weighting = "Frequency Weighting (Sub)";
        //サブ時間重み付け
        protected const string Sub_Time_Weighting = "Time Weighting (Sub)";

        //Band周波数重み付け
        protected const string Band_Frequency_Weighting = "Frequency Weighting (Band)";
        //Band時間重み付け
        protected const string Band_Time_Weighting = "Time Weighting (Band)";
        /// LPデータ数
        protected const string Lp_Data_Number = "Lp Data Number";
        /// LEQデータ数
        protected const string Leq_Data_Number = "Leq Data Number";
        /// Ly条件
        protected const string Ly_Type = "Ly Type";
        /// Ly２条件
        protected const string Ly2_Type = "Ly2 Type";
        /// シリアル番号
        protected const string Serial_Number = "Serial Number";
        /// インデックス番号
        protected const string Index_Number = "Index Number";

        /// ストア名
        protected const string Store_Name = "Store Name";
        /// <summary>
        /// Header keys are matched exactly against the first comma field of each line read by
        /// ConversionHeader; a key it reads that is absent from the store file makes the header
        /// step fail with CheckOff.
        /// </summary>
        protected const string Model = "Type";
        protected const string Analysis_Mode = "Octave Mode";
        protected const string Sub_Channel = "Display Sub Channel";
        protected const string HPFMode = "HPF Mode";
        protected const string Display_Power = "Display Partial Over All";

        /// <summary>
        /// Read only when the power sum display is not Off, into each item's power limits as plain
        /// text.
        /// </summary>
        protected const string POALowerLimit = "Lower Limit Frequency";
        protected const string POAUpperLimit = "Upper Limit Frequency";
        protected const string LmaxType = "Lmax Type";
        protected const string NL_42RT_Name = "NX-42RT";
        #endregion

        #region メンバ変数
        /// <summary>
        /// データ数
        /// </summary>
        protected long _LpDataCount;
        /// <summary>
        /// データ数
        /// </summary>
        protected long _LeqDataCount;
        /// <summary>
        /// インデックス番号
        /// </summary>
        protected int _IndexNumber;
        /// <summary>
        /// ストア番号
        /// </summary>
        protected string _StoreNumber;
        /// <summary>
        /// Ly条件
        /// </summary>
        protected string _LyType;
        /// <summary>
        /// Ly2条件
        /// </summary>
        protected string _Ly2Type;
        /// <summary>
        /// サブチャンネル
        /// </summary>
        protected bool _SubChannel;
        /// <summary>
        /// パワーサム
        /// </summary>
        protected bool _PowerSum;
        /// <summary>
        /// 最終保存時間
        /// </summary>
        protected DateTime _LastDateTime;
        /// <summary>
        /// 保存ファイル名（一時）
        /// </summary>
        protected string _TempFileSaveName;

        //補足情報 Over
        protected SupplementData _OverSupplementData = new SupplementData();
        //補足情報 Under
        protected SupplementData _UnderSupplementData = new SupplementData();

        //補足情報 M1
        protected SupplementData _Marker1SupplementData = new SupplementData();
        //補足情報 M2
        protected SupplementData _Marker2SupplementData = new SupplementData();
        //NX42RT書き込みデータカウント
        protected int[] _NX42RTDataCount = new int[2];
        /// <summary>
        /// One writer and one running record count per item, indexed like _Items. ConversionHeader
        /// creates at most two items (Lp and Leq), which the length of two covers. The counts add
        /// up the records already written, so progress display and the final DataCountReWrite see
        /// the full total and not just the current buffer.
        /// </summary>
        protected AS60ConversionWriteFile[] _AS60NX42RTFile = new AS60ConversionWriteFile[2];
        #endregion

        /// <summary>
        /// NX42RTConversionコンストラクタ
        /// </summary>
        public NX42RTConversion() : base()
        {
            // デフォルト保存ファイル名設定（ファイル名は意味なし　拡張子までで処理分ける）
            _TempFileSaveName = Path.Combine(SystemFolderReplace.Instance().TempFolder, "NX42RTTemp" + DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
        }

        /// <summary>
        /// 時間初期化
        /// </summary>
        private void IniDateTime()
        {
            // MinValue marks that no row has been read yet for this item, which turns off gap
            // filling in ConversionAuto1Data for its first row. The value is not reset between
            // files, so a gap across a file boundary of the same item is still filled.
            _LastDateTime = DateTime.MinValue;
            // The supplement trackers gather Over, Under and marker values per item, so they
            // restart here before each item's files are read.
            _OverSupplementData.IniDateTime();
            _UnderSupplementData.IniDateTime();
            _Marker1SupplementData.IniDateTime();
            _Marker2SupplementData.IniDateTime();
        }
        //
        // public
        //
        #region データ変換 DataConversion メソッド(NX42RT)
        /// <summary>
        /// データ変換
        /// </summary>
        /// <param name="storeName">対象ストア名</param>
        /// <returns>データの有無</returns>
        public override bool DataConversion(string storeName)
        {
            // Order of work: ConversionHeader builds the items, temporary names and writers; then
            // each item's numbered data files are converted in turn; the optional sound header is
            // read; and the finally block fixes the record counts and closes the writers. Errors
            // reach the caller as StoreDataException.
            int i;

            // Holds the value last returned by ConversionAuto1Data or ConversionAuto2Data.
            bool retValue = false;

            //Header
            ConversionHeader(storeName);

            //保存フォルダの取得
            string folderName = Path.GetDirectoryName(storeName);
            // Path.GetDirectoryName normally returns the folder without a trailing separator (a
            // drive root keeps one, hence the check), and data file names are appended directly to
            // it.
            if( !folderName.EndsWith("\\") ) 
            {
                folderName = folderName + "\\";
            }
            //LP/LEQデータの変換
            try
            {
                // Items come from ConversionHeader: the Lp item first when present, then the Leq
                // item. Each item's files are scanned from number 0001 until the first missing
                // number.
                for( i = 0; i < _Items.Count; i++ )
                {
                    //時間情報初期化
                    IniDateTime();

                    //10ms自動データ
                    if( _Items[i].InformationData.IsLp10msCycle() )
                    {
                        // Counts existing files handed to ConversionAuto1Data across all folders;
                        // it stays zero only when the very first file is missing.
                        int ctNonFile = 0;
                        // Cleared when a missing file is met, which then ends the folder loop as
                        // well.
                        bool isNonFolder = true;

                        // 10 ms Lp data is spread over up to 100 folders of up to 1000 files each.
                        // The folder loop moves on only when every one of a folder's 1000 files
                        // exists. For example, when file 1000 of Auto_Lp_01 is present, the next
                        // pass starts at Auto_Lp_02 with file 0001.
                        for(int ctFolder = 0; ctFolder < FolderMaxCt10ms; ctFolder++)
                        {
                            for(int ctFile = 0; ctFile < FileMaxCt10ms; ctFile++)
                            {
                                //ファイル名
                                string logFileName = folderName + GetStoreFileName(ctFolder, ctFile, _Items[i].InformationData.MeasurementMode);

                                if( File.Exists(logFileName) )
                                {
                                    // The file indexes are passed so that the first file of folder
                                    // 01 (ctFile 0, ctFolder 0) creates the temporary output file.
                                    // ctFile is 0 again at the start of each later folder; there
                                    // ConversionAuto1Data rebuilds the data kinds, but its
                                    // folderIndex test keeps it from saving a second file.
                                    if(retValue = ConversionAuto1Data(logFileName, i, ctFile, ctFolder))
                                    {
                                        SupDataLastCheck(i);
                                        break;
                                    }
                                    // Reached when ConversionAuto1Data returns false, which it
                                    // does on every normal finish, so each converted file adds one
                                    // here.
                                    ctNonFile++;
                                }
                                else
                                {
                                    // A missing file ends the scan of both loops for this item.
                                    isNonFolder = false;
                                    // Zero means Auto_Lp_01 number 0001 itself is absent, and the
                                    // item has no data at all.
                                    if( ctNonFile == 0 )
                                    {
                                        //ファイルがない
                                        throw new StoreDataException(StoreError.NonFile);
                                    }
                                    else
                                    {
                                        // Example: files 0001 to 0003 exist and 0004 is missing.
                                        // ctNonFile is then 3, the supplement trackers are
                                        // finished and handed to the item, the file loop breaks,
                                        // and isNonFolder being false ends the folder loop.
                                        SupDataLastCheck(i);
                                        break;
                                    }
                                }
                            }
                            // Leaves the folder loop after a missing file. When a folder had all
                            // 1000 files, both flags are unchanged and the next folder is tried.
                            if((retValue == true) || (isNonFolder == false))
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        //ファイル検索
                        for( int fileIndex = 0; fileIndex < FileMaxCount; fileIndex++ )
                        {
                            //ファイル名
                            string logFileName = folderName + GetStoreFileName(fileIndex, _Items[i].InformationData.MeasurementMode);
                            //データあり
                            if( File.Exists(logFileName) )
                            {
                                //モードにより変換方法分け
                                if( _Items[i].InformationData.MeasurementMode == StoreMeasurementMode.Lp )
                                {
                                    // Lp data at other intervals sits in one Auto_Lp folder, so
                                    // folderIndex 0 is passed. ConversionAuto1Data returns false
                                    // on a normal finish, so continue moves on to the next number.
                                    if( !(retValue = ConversionAuto1Data(logFileName, i, fileIndex, 0)))
                                    {
                                        continue;
                                    }
                                    SupDataLastCheck(i);
                                    break;
                                }
                                else
                                {
                                    // Leq files are parsed block by block. This call also returns
                                    // false when it finishes, so the next number is tried.
                                    if( !(retValue = ConversionAuto2Data(logFileName, i, fileIndex)) )
                                    {
                                        continue;
                                    }
                                    SupDataLastCheck(i);
                                    break;
                                }
                            }
                            else
                            {
                                //ファイルがない
                                if( fileIndex == 0 )
                                {
                                    // File 0001 missing means this item has no data, reported as
                                    // NonFile.
                                    throw new StoreDataException(StoreError.NonFile);
                                }
                                else if( retValue )
                                {
                                    // After at least one file, the first gap in numbering ends the
                                    // item; both branches finish its supplement data the same way.
                                    SupDataLastCheck(i);
                                    break;
                                }
                                else
                                {
                                    SupDataLastCheck(i);
                                    break;                                                                        
                                }
                            }
                        }                        
                    }
                }

                //Waveファイル
                string fileName = folderName + "\\SOUND\\Sound_" + _StoreNumber + ".rwh";
                // The sound header lives in a SOUND subfolder named after the store name taken
                // from the header; it is optional and read only when the file exists.
                if( File.Exists(fileName) )
                {
                    ConversionWaveHeader(fileName);
                }                
            }
            finally
            {
                //1件もデータがなし
                if( _Items.Count == 0 )
                {
                    // Runs whether or not the try block threw. With no items (both intervals Off
                    // or both counts zero in the header), NonFile is raised here, in place of any
                    // exception already in flight. ConversionHeader runs before the try, so its
                    // own failure never reaches this block.
                    throw new StoreDataException(StoreError.NonFile);
                }

                // Each item's writer is closed here, including after a failure partway through, so
                // the temporary files are released.
                for( i = 0; i < _Items.Count; i++ )
                {
                    //書き込んだデータがある場合は、データ数が書き込む
                    if( _NX42RTDataCount[i] > 0 )
                    {
                        // SaveToFile was given only the row count of the first spilled buffer, so
                        // the full total is passed to DataCountReWrite. Example: spills of 1801
                        // and 1801 plus a final 500 give SaveToFile 1801 but a total of 4102.
                        _AS60NX42RTFile[i].DataCountReWrite(_NX42RTDataCount[i]);
                    }
                    _AS60NX42RTFile[i].Close();
                }
            }
            // No file scan above assigns anything but the Auto methods' results, so the value
            // returned is whatever the last converted file gave back.
            return retValue;
        }
        /// <summary>
        /// LPデータ取得（Auto1）
        /// </summary>
        /// <param name="storeName">対象ストア名</param>
        /// <returns>データの有無</returns>
        private bool ConversionAuto1Data(string storeName, int dIndex, int fIndex, int folderIndex)
        {
            // Parses one Lp data file into records of _Items[dIndex] and fills timer gaps with
            // empty records. Records are spilled to the item's writer whenever more than
            // WriteCount are buffered, and once more at the end. fIndex and folderIndex tell
            // whether this is the first file, which is the one that creates the temporary file.
            string stringBuffer;
            string[] strBuffers;
            int i, j;
            string supStrBuffer;

            double samplingTime;

            bool intervalFlg;

            // Counts rows handled without an exception; if it is still zero after the loop, the
            // file gave no usable rows and NonFile is raised in the finally block.
            int getColumnNum = 0;

            // Local to one call: it becomes true once this call has created the temporary file, so
            // later spills from the same file only append.
            bool isFileSave = false;

            DataKind[] lpDataKind = new DataKind[10];

            // The DataItem column layout is rebuilt at file index 0 (the first file of each folder
            // for 10 ms data); later files reuse it.
            if (fIndex == 0)
            {
                //LP取得条件
                GetLpDataKind(_Items[dIndex].InformationData);
            }
            int dataKindRowNum = 0;
            for(i = 0; i < 10; i++)
            {
                if (lpDataKind[i] == DataKind.NoData)
                {
                    break;
                }
                dataKindRowNum++;
            }
            // Gap filling applies only to Lp items with a timer auto interval above zero.
            intervalFlg = false;
            if( (_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
             && (_Items[dIndex].InformationData.GetIntervalTime > 0 ) )
            {
                intervalFlg = true;
            }
            bool isData;
            float value;
            // Disposed at the end of the finally block, after the remaining records are written.
            StreamReader sr = new StreamReader(storeName);
            // The sampling cycle is in milliseconds: it sets the spacing of filler rows, each
            // row's MeasTime, and the item's EndDate.
            samplingTime = _Items[dIndex].InformationData.GetSamplingCycle;
            try
            {
                // The first two lines of each data file are headers, not data.
                sr.ReadLine();
                sr.ReadLine();
                while((stringBuffer = sr.ReadLine()) != null)
                {
                    try
                    {
                        //進捗表示
                        StoreProcessing(ProcessType.FileRead, _NX42RTDataCount[dIndex] + _Items[dIndex].Count, _LpDataCount);

                        // One record per comma separated row: column 1 holds the start time and
                        // the values follow from column 2.
                        AS60ConversionItem as60Data = new AS60ConversionItem();
                        strBuffers = stringBuffer.Split(',');

                        // i walks the columns from left to right. Each data item consumes columns
                        // in DataItem order, so that order must match the file's column order.
                        i = 1;
                        //開始時間の取得
                        as60Data.EventDateTime = Common.DateTimeParse(strBuffers[i], true);

                        //インターバル計測の場合は、データを補完する
                        if( intervalFlg && _LastDateTime != DateTime.MinValue )
                        {
                            // Gap filling example: with a 100 ms cycle, a previous row at
                            // 10:00:00.000 and this row at 10:00:00.500, ts is 500 ms, and 500 /
                            // 100 - 1 = 4. Filler rows are therefore added at .100, .200, .300 and
                            // .400.
                            TimeSpan ts = as60Data.EventDateTime - _LastDateTime;
                            DateTime minDate = _LastDateTime;
                            // Rows one cycle apart or closer need no filler.
                            if( ts.TotalMilliseconds > samplingTime )
                            {
                                // The cast truncates any partial cycle: 450 ms at 100 ms gives 4 -
                                // 1 = 3 fillers.
                                int dataCount = (int)(ts.TotalMilliseconds / samplingTime) - 1;
                                for(int idx = 0; idx < dataCount; idx++)
                                {
                                    AS60ConversionItem null_AS60Data = new AS60ConversionItem();

                                    //抜けているデータの補完
                                    minDate = minDate.AddMilliseconds(samplingTime);
                                    null_AS60Data.EventDateTime = minDate;
                                    // Filler rows carry TimeSpan.MinValue as MeasTime and
                                    // float.MinValue for every item. That is the same value the
                                    // row parsing below counts as no data.
                                    null_AS60Data.MeasTime = TimeSpan.MinValue;
                                    //データの取得
                                    foreach (CalcItemsBase calcData in _Items[dIndex].InformationData.DataItem.Items)
                                    {
                                        null_AS60Data.Add(calcData.Index, calcData.Octave, float.MinValue);
                                    }

                                    //データの追加
                                    _Items[dIndex].AddItem(null_AS60Data);

                                    //保存処理
                                    if( _Items[dIndex].Count > WriteCount )
                                    {
                                        // Buffer spill: once more than 1800 records are held (at
                                        // 1801), they are written to the item's file and the
                                        // buffer is cleared, which keeps memory bounded for long
                                        // stores.
                                        bool flg = false;
                                        // flg is true only for the first spill of the first file,
                                        // and for 10 ms data only in folder 01. That spill creates
                                        // the temporary file with SaveToFile, so StartDate must be
                                        // set from the oldest buffered record first.
                                        if (_Items[dIndex].InformationData.IsLp10msCycle())
                                        {
                                            if (fIndex == 0 && folderIndex == 0 && isFileSave == false)
                                            {
                                                flg = true;
                                            }
                                        }
                                        else
                                        {
                                            if (fIndex == 0 && isFileSave == false)
                                            {
                                                flg = true;
                                            }
                                        }
                                        if (flg == true)
                                        {
                                            //開始時間の取得
                                            _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;
                                            //NX42区切りファイル
                                            if (_AS60NX42RTFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                                                                               _Items[dIndex].InformationData.DataType,
                                                                               _Items[dIndex].InformationData.DataItem.Count,
                                                                               _Items[dIndex].Count) == false)
                                            {
                                                // A temporary file that cannot be created ends the
                                                // whole conversion as NonFile.
                                                throw new StoreDataException(StoreError.NonFile);
                                            }
                                            isFileSave = true;
                                        }
                                        // Running total of written records; it also feeds the
                                        // progress count and the final DataCountReWrite in
                                        // DataConversion.
                                        _NX42RTDataCount[dIndex] = _NX42RTDataCount[dIndex] + _Items[dIndex].Count;
                                        for (int listIndex = 0; listIndex < _Items[dIndex].Count; listIndex++)
                                        {
                                            _AS60NX42RTFile[dIndex].WriteItem(_Items[dIndex][listIndex]);
                                        }
                                        _AS60NX42RTFile[dIndex].Flush();
                                        // After clearing, _Items[dIndex][0] is the oldest
                                        // unwritten record. It is used as StartDate only when the
                                        // file is created.
                                        _Items[dIndex].Clear();
                                    }
                                }
                            }
                        }
                        // isData turns true once any column of this row holds a value other than
                        // float.MinValue. Without one, the row keeps its time but gets a zero
                        // MeasTime below.
                        isData = false;
                        as60Data.MeasTime = TimeSpan.FromMilliseconds(_Items[dIndex].InformationData.GetSamplingCycle);
                        i++;

                        //データ取得
                        int lyColumn = 0;
                        int subColumn = i;
                        int powColumn = i;
                        // With the sub channel on, column 2 holds the sub level and, when Ly is
                        // not Off, column 3 holds Ly. Without the sub channel, lyColumn stays 0.
                        if( _SubChannel )
                        {
                            powColumn = subColumn;
                            subColumn = powColumn + 1;
                            // Ly is read by fixed position, not through i, so its column is fixed
                            // before the item loop.
                            if( _Items[dIndex].InformationData.Ly != CommonConst.OFF )
                            {
                                lyColumn = powColumn + 1;
                            }
                        }

                        // Items are consumed in the order GetLpDataKind built them: Sub, then the
                        // Main levels, then the bands, then Ly.
                        for (j = 0; j < _Items[dIndex].InformationData.DataItem.Count; j++)
                        {
                            // Band items, from POA up to the last third-octave band in
                            // DataAdditionKind order, each take the next column.
                            if((_Items[dIndex].InformationData.DataItem[j].Octave >= DataAdditionKind.POA)
                                && (_Items[dIndex].InformationData.DataItem[j].Octave <= DataAdditionKind.OctThird_20k))
                            {
                                value = Common.SingleParse(strBuffers[i]);
                                if( value != float.MinValue )
                                {
                                    isData = true;
                                }
                                as60Data.Add(_Items[dIndex].InformationData.DataItem[j].Index, _Items[dIndex].InformationData.DataItem[j].Octave, value);
                                i++;
                            }
                            else if (_Items[dIndex].InformationData.DataItem[j].Octave == DataAdditionKind.Main)
                            {
                                value = Common.SingleParse(strBuffers[i]);
                                if( value != float.MinValue )
                                {
                                    isData = true;
                                }
                                as60Data.Add(_Items[dIndex].InformationData.DataItem[j].Index, _Items[dIndex].InformationData.DataItem[j].Octave, value);
                                i++;
                            }
                            else if (_Items[dIndex].InformationData.DataItem[j].Octave == DataAdditionKind.Sub)
                            {
                                value = Common.SingleParse(strBuffers[i]);
                                if( value != float.MinValue )
                                {
                                    isData = true;
                                }
                                as60Data.Add(_Items[dIndex].InformationData.DataItem[j].Index, _Items[dIndex].InformationData.DataItem[j].Octave, value);
                                // With Lpeak as Ly, the Ly value sits right after the sub level,
                                // so one extra column is skipped. Example with the sub channel on:
                                // column 2 Sub, column 3 Ly, Main from column 4.
                                if (_Items[dIndex].InformationData.Ly == CommonConst.Lpeak)
                                {
                                    i++;
                                }

                                i++;
                            }
                            else if (_Items[dIndex].InformationData.DataItem[j].Octave == DataAdditionKind.Ly)
                            {
                                // GetLpDataKind adds a Ly item only with the sub channel on and Ly
                                // at Lpeak, so lyColumn is 3 whenever this branch runs.
                                value = Common.SingleParse(strBuffers[lyColumn]);
                                if (value != float.MinValue)
                                {
                                    isData = true;
                                }
                                as60Data.Add(_Items[dIndex].InformationData.DataItem[j].Index, _Items[dIndex].InformationData.DataItem[j].Octave, value);
                            }
                        }
                        //演算項目の無効データチェック
                        if( isData == false )
                        {
                            // A zero MeasTime marks a row in which every value was float.MinValue.
                            as60Data.MeasTime = new TimeSpan();
                        }
                        
                        //Over
                        supStrBuffer = strBuffers[i].Trim();
                        // After the data columns come Over, Under, one column that is stepped
                        // over, Marker1 and Marker2. A row too short for them throws before
                        // AddItem and is dropped by the catch below, although filler rows already
                        // added for it stay.
                        _OverSupplementData.SupplementDataCheck(supStrBuffer, CommonConst.Over, as60Data.EventDateTime, samplingTime);
                        i++;
                        //Under
                        supStrBuffer = strBuffers[i].Trim();
                        _UnderSupplementData.SupplementDataCheck(supStrBuffer, CommonConst.Under, as60Data.EventDateTime, samplingTime);
                        // Steps past Under and the column after it.
                        i += 2;
                        //Marker1
                        supStrBuffer = strBuffers[i].Trim();
                        _Marker1SupplementData.SupplementDataCheck(supStrBuffer, "1", as60Data.EventDateTime, samplingTime);
                        i++;
                        //Marker2
                        supStrBuffer = strBuffers[i].Trim();
                        _Marker2SupplementData.SupplementDataCheck(supStrBuffer, "2", as60Data.EventDateTime, samplingTime);

                        //終了時間の取得
                        _Items[dIndex].InformationData.EndDate = as60Data.EventDateTime.AddMilliseconds(samplingTime);

                        //データの追加
                        _Items[dIndex].AddItem(as60Data);

                        // Kept for the next row's gap check; it carries over into the next file of
                        // the same item.
                        _LastDateTime = as60Data.EventDateTime;

                        // Same spill as for filler rows: at 1801 buffered records they are written
                        // out and the buffer is cleared.
                        if( _Items[dIndex].Count > WriteCount )
                        {
                            bool flg = false;
                            if (_Items[dIndex].InformationData.IsLp10msCycle())
                            {
                                if (fIndex == 0 && folderIndex == 0 && isFileSave == false)
                                {
                                    flg = true;
                                }
                            }
                            else
                            {
                                if (fIndex == 0 && isFileSave == false)
                                {
                                    flg = true;
                                }
                            }
                            if (flg == true)
                            {
                                //開始時間の取得
                                _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;
                                //NX42区切りファイル
                                if (_AS60NX42RTFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                                                               _Items[dIndex].InformationData.DataType,
                                                               _Items[dIndex].InformationData.DataItem.Count,
                                                               _Items[dIndex].Count) == false)
                                {
                                    throw new StoreDataException(StoreError.NonFile);
                                }
                                isFileSave = true;
                            }
                            _NX42RTDataCount[dIndex] = _NX42RTDataCount[dIndex] + _Items[dIndex].Count;
                            for (int listIndex = 0; listIndex < _Items[dIndex].Count; listIndex++)
                            {
                                _AS60NX42RTFile[dIndex].WriteItem(_Items[dIndex][listIndex]);
                            }
                            _AS60NX42RTFile[dIndex].Flush();
                            _Items[dIndex].Clear();
                        }
                        // Counted only for rows that got through without an exception.
                        getColumnNum++;
                    }
                    catch (StoreDataException ex)
                    {
                        //進捗表示中の中止ボタンが押された
                        throw new StoreDataException(ex.StoreException);
                    }
                    catch
                    {
                        // Any other exception while handling a row drops just that row, and
                        // reading goes on with the next line.
                        continue;
                    }
                }
            }
            finally
            {
                // Runs even after an exception. A file that had no rows, or whose rows all failed,
                // raises NonFile.
                if (getColumnNum <= 0)
                {
                    //ファイル無し
                    throw new StoreDataException(StoreError.NonFile);
                }
                else
                {
                    //残りを書く
                    //開始時間の取得
                    bool flg = false;
                    // Same first-file test as in the loop: a first file that never reached 1801
                    // buffered records creates the temporary file here.
                    if(_Items[dIndex].InformationData.IsLp10msCycle())
                    {
                        if(fIndex == 0 && folderIndex == 0 && isFileSave == false)
                        {
                            flg = true;
                        }
                    }
                    else
                    {
                        if(fIndex == 0 && isFileSave == false)
                        {
                            flg = true;
                        }
                    }
                    if(flg == true)
                    {
                        // StartDate comes from the oldest buffered record and is set only when the
                        // file is created.
                        _Items[dIndex].InformationData.StartDate = _Items[dIndex][0].EventDateTime;
                        //NX42区切りファイル
                        if( _AS60NX42RTFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                                                               _Items[dIndex].InformationData.DataType,
                                                               _Items[dIndex].InformationData.DataItem.Count,
                                                               _Items[dIndex].Count) == false)
                        {
                            throw new StoreDataException(StoreError.NonFile);
                        }
                    }
                    // The leftover records, at most 1800, are written so that nothing stays
                    // buffered between files.
                    _NX42RTDataCount[dIndex] = _NX42RTDataCount[dIndex] + _Items[dIndex].Count;

                    for (int listIndex = 0; listIndex < _Items[dIndex].Count; listIndex++)
                    {
                        _AS60NX42RTFile[dIndex].WriteItem(_Items[dIndex][listIndex]);
                    }
                    _AS60NX42RTFile[dIndex].Flush();
                    _Items[dIndex].Clear();
                }
                sr.Dispose();
            }
            // Returning false makes DataConversion move on to the next numbered file.
            return false;
        }
        /// <summary>
        /// LEQデータ取得（Auto2）
        /// </summary>
        /// <param name="storeName">対象ストア名</param>
        /// <returns>データの有無</returns>
        private bool ConversionAuto2Data(string storeName, int dIndex, int fIndex)
        {
            // Parses one Leq data file, made of one block per record, into _Items[dIndex]. All
            // records stay buffered until the finally block, which writes them out. The column
            // mapping is rebuilt only for the first file.
            if (fIndex == 0)
            {
                GetLeqDataKind(_Items[dIndex].InformationData);
            }
            string stringBuffer;
            string[] strBuffers;
            int i, j;
            string supStrBuffer;

            // Disposed at the end of the finally block.
            StreamReader sr = new StreamReader(storeName);

            double samplingTime;

            int subData;
            bool isData;
            float value;

            samplingTime = _Items[dIndex].InformationData.GetSamplingCycle;
            try
            {
                // The first line of the file is a header.
                sr.ReadLine();
                // Any exception other than StoreDataException ends reading of this file quietly.
                // Records parsed until then are kept and written in the finally block.
                try
                {
                    // Each block is a separator line (null at end of file), a start-time line, a
                    // measure-time line, one skipped line, then value rows up to an empty line.
                    while(true)
                    {
                        //進捗表示
                        StoreProcessing(ProcessType.FileRead, _NX42RTDataCount[dIndex] + _Items[dIndex].Count, _LeqDataCount);

                        AS60ConversionItem as60Data = new AS60ConversionItem();
                        stringBuffer = sr.ReadLine();
                        // End of file between blocks is the normal way out.
                        if( stringBuffer == null )
                        {
                            break;
                        }
                        // The line just read is discarded; column 1 of this next line holds the
                        // start time.
                        stringBuffer = sr.ReadLine();
                        strBuffers = stringBuffer.Split(',');

                        //開始時間の取得
                        as60Data.EventDateTime = Common.DateTimeParse(strBuffers[1], true);

                        //測定時間の取得
                        stringBuffer = sr.ReadLine();
                        strBuffers = stringBuffer.Split(',');
                        // Measure times of a day or more carry a day count before a d. For "2d
                        // 03:00:00" the split gives "2" and " 03:00:00"; TimeSpan.Parse reads 3
                        // hours (it allows leading white space), 2 days are added, and the result
                        // is 2.03:00:00.
                        if(strBuffers[1].IndexOf("d") >= 0)
                        {
                            string[] time = strBuffers[1].Split('d');
                            as60Data.MeasTime = TimeSpan.Parse(time[1]);
                            // TryParse leaves subData at 0 when the day count is not a number, so
                            // only the clock part is kept.
                            int.TryParse(time[0].Replace("d", "").Trim(), out subData);
                            as60Data.MeasTime = as60Data.MeasTime + TimeSpan.FromDays(subData);
                        }
                        else
                        {
                            as60Data.MeasTime = TimeSpan.Parse(strBuffers[1]);
                        }
                        isData = false;

                        // This line is skipped before the value rows.
                        stringBuffer = sr.ReadLine();
                        //データ内容の取得
                        int rCount = 0;
                        j = 0;
                        while(true)
                        {
                            // An empty line ends the block. At end of file ReadLine returns null,
                            // so Split throws, the outer catch ends the file, and the partly built
                            // record is not added.
                            stringBuffer = sr.ReadLine();
                            if(stringBuffer == "")
                            {
                                break;
                            }
                            strBuffers = stringBuffer.Split(',');
                            // The first nine rows hold the regular values. From the tenth row on,
                            // rows are labelled by their first column (Ly, Ly2, Over, Under).
                            if(rCount >= 9) 
                            {
                                // Ly and Ly2 each take the next DataItem slot. This matches
                                // GetLeqDataKind, which adds them after all level items, Ly before
                                // Ly2.
                                if ((_Items[dIndex].InformationData.Ly != CommonConst.OFF) && (strBuffers[0] == "Ly"))
                                {
                                    value = Common.SingleParse(strBuffers[1]);
                                    if (value != float.MinValue)
                                    {
                                        isData = true;
                                    }
                                    as60Data.Add(_Items[dIndex].InformationData.DataItem[j].Index, _Items[dIndex].InformationData.DataItem[j].Octave, value);
                                    j++;
                                }
                                else if ((_Items[dIndex].InformationData.Ly2 != CommonConst.OFF) && (strBuffers[0] == "Ly2"))
                                {
                                    value = Common.SingleParse(strBuffers[1]);
                                    if (value != float.MinValue)
                                    {
                                        isData = true;
                                    }
                                    as60Data.Add(_Items[dIndex].InformationData.DataItem[j].Index, _Items[dIndex].InformationData.DataItem[j].Octave, value);
                                    j++;
                                }

                                // Over and Under rows feed the supplement trackers instead of the
                                // record.
                                if( strBuffers[0] == CommonConst.Over )
                                {
                                    supStrBuffer = strBuffers[1].Trim();
                                    _OverSupplementData.SupplementDataCheck(supStrBuffer, CommonConst.Over, as60Data.EventDateTime, samplingTime);
                                }
                                if( strBuffers[0] == CommonConst.Under )
                                {
                                    supStrBuffer = strBuffers[1].Trim();
                                    _UnderSupplementData.SupplementDataCheck(supStrBuffer, CommonConst.Under, as60Data.EventDateTime, samplingTime);
                                }
                            }
                            else
                            {
                                // Column 0 is the row label; with the sub channel on, one more
                                // column is skipped.
                                int startItemColumn = 1;
                                //サブチャンネルがON
                                if( _SubChannel )
                                {
                                    startItemColumn++;
                                }
                                //データ取得
                                for(i = startItemColumn; i < strBuffers.Count() - 1; i++)
                                {
                                    // The last column of each row is left out, and every other
                                    // value goes to the next DataItem entry in turn. Example: with
                                    // the sub channel off, a row of 12 fields fills items from
                                    // columns 1 to 10, which is 10 items.
                                    value = Common.SingleParse(strBuffers[i]);
                                    if (value != float.MinValue)
                                    {
                                        isData = true;
                                    }
                                    as60Data.Add(_Items[dIndex].InformationData.DataItem[j].Index, _Items[dIndex].InformationData.DataItem[j].Octave, value);
                                    j++;
                                }
                            }
                            // Separates the nine value rows from the labelled rows that follow
                            // them.
                            rCount++;
                        }
                        //演算項目の無効データチェック
                        if( isData == false )
                        {
                            // As in ConversionAuto1Data, a block with no valid value gets a zero
                            // MeasTime.
                            as60Data.MeasTime = new TimeSpan();
                        }
                        
                        //終了時間の取得
                        _Items[dIndex].InformationData.EndDate = as60Data.EventDateTime.AddMilliseconds(samplingTime);

                        //データの追加
                        _Items[dIndex].AddItem(as60Data);
                        
                        _LastDateTime = as60Data.EventDateTime;
                    }
                }
                catch (StoreDataException ex)
                {
                    //進捗表示中の中止ボタンが押された
                    throw new StoreDataException(ex.StoreException);
                }
                catch
                {
                }
            }
            finally
            {
                // Count here covers only this file's records, since the buffer is cleared after
                // every file; none at all means NonFile.
                if (_Items[dIndex].Count <= 0)
                {
                    //ファイル無し
                    throw new StoreDataException(StoreError.NonFile);
                }
                // Only the first Leq file creates the temporary file; later files append to the
                // open writer.
                if (fIndex == 0)
                {
                    if (_AS60NX42RTFile[dIndex].SaveToFile(_Items[dIndex].TemporaryFileName,
                                                               _Items[dIndex].InformationData.DataType,
                                                               _Items[dIndex].InformationData.DataItem.Count,
                                                               _Items[dIndex].Count) == false)
                    {
                        throw new StoreDataException(StoreError.NonFile);
                    }
                }
                // Running total used for progress and for DataCountReWrite.
                _NX42RTDataCount[dIndex] = _NX42RTDataCount[dIndex] + _Items[dIndex].Count;

                for (i = 0; i < _Items[dIndex].Count; i++)
                {
                    _AS60NX42RTFile[dIndex].WriteItem(_Items[dIndex][i]);
                }

                _AS60NX42RTFile[dIndex].Flush();
                _Items[dIndex].Clear();

                sr.Dispose();
            }
            return false;
        }
        #endregion

        /// <summary>
        /// ヘッダー情報取得
        /// </summary>
        /// <param name="storeName">ストア名</param>
        protected virtual void ConversionHeader(string storeName)
        {
            // Builds up to two items from the store file's header, Lp then Leq. Each item is built
            // only when its interval is not Off and its data count is above zero. The method then
            // prepares their temporary file names and writers.
            string linedata;
            int i;
            Dictionary<string, string> dataList = new Dictionary<string, string>();
            // The whole store file is read into a key and value table; lines with fewer than two
            // comma fields are ignored.
            StreamReader sr = new StreamReader(storeName);

            string machine;
            string lpFileName;
            string analysisMode;

            string subFreq;
            string subTime;
            string banFreq;
            string banTime;

            try
            {
                dataList.Clear();
                while(true)
                {
                   linedata = sr.ReadLine();
                   if( linedata == null )
                   {
                       break;
                   }
                   string[] strings = linedata.Split(',');
                   if(strings.Length > 1)
                   {
                       // The key is the raw first field and the value is the trimmed second field.
                       // A repeated key makes Add throw, which ends up as CheckOff.
                       dataList.Add(strings[0], strings[1].Trim());
                   }
                }

                string serial;
                // Every header key read below must be present: a missing key throws
                // KeyNotFoundException, and the catch turns any failure into StoreError.CheckOff.
                serial = dataList[Serial_Number];
                // An empty serial becomes "-".
                if (serial != "")
                {
                    machine = serial;
                }
                else
                {
                    machine = "-";
                }

                // _IndexNumber and _StoreNumber are part of every data file name built by
                // GetStoreFileName.
                _IndexNumber = int.Parse(dataList[Index_Number]);
                _StoreNumber = dataList[Store_Name];

                // A count that does not parse becomes 0, which leaves that item out below. The
                // counts also serve as progress totals.
                long.TryParse(dataList[Lp_Data_Number], out _LpDataCount);
                long.TryParse(dataList[Leq_Data_Number], out _LeqDataCount);

                //ファイル名設定
                lpFileName = Path.GetFileNameWithoutExtension(storeName);
                string leqFileName = lpFileName;
                // Spaces are removed before the Off comparison. Only when both Lp and Leq are on
                // do the file names get a suffix to tell the two items apart; for example, a store
                // file named Sample gives Sample_Lp and Sample_Leq.
                if (dataList[Lp_Store_Interval].Replace(" ","") != CommonConst.OFF && dataList[Leq_Measure_Interval].Replace(" ","") != CommonConst.OFF)
                {
                    lpFileName = lpFileName + "_" + StoreMeasurementMode.Lp;
                    leqFileName = leqFileName + "_" + StoreMeasurementMode.Leq;
                }

                //Analysis Mode(Octave/1/3Octave)
                analysisMode = dataList[Analysis_Mode];
                // Any value other than Off turns the sub channel on. The flag decides the sub and
                // Ly columns in both parsers and in the data kind builders.
                if (dataList[Sub_Channel] != CommonConst.OFF)
                {
                    _SubChannel = true;
                }
                subFreq = dataList[Sub_Frequency_Weighting];
                subTime = dataList[Sub_Time_Weighting];
                banFreq = dataList[Band_Frequency_Weighting];
                banTime = dataList[Band_Time_Weighting];

                // パワーサム
                if ( dataList[Display_Power] != CommonConst.OFF )
                {
                    // Power sum lets the POA band into the data kinds and copies the power limits
                    // into each item.
                    _PowerSum = true;
                }

                //Lmax Type(Peak/Slow/Fast/Impulse)
                string lmaxString = dataList[LmaxType];

                // Index of the item being filled; it matches positions in _Items as long as _Items
                // is empty when this method starts.
                int itemNo = 0;

                #region Lpデータ

                //インターバル間隔表示
                if (dataList[Lp_Store_Interval].Replace(" ","") != CommonConst.OFF && _LpDataCount > 0)
                {
                    //計算データ設定
                    AS60ConversionData asDt = new AS60ConversionData();

                    //機種名
                    asDt.InformationData.MachineName = MachineType.NX42RT;
                    //固有ID
                    asDt.InformationData.MachineID = _IndexNumber.ToString();
                    //シリアルナンバー
                    asDt.InformationData.SerialNumber = machine;
                    //ストアフォルダ
                    asDt.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                    //ファイル名
                    asDt.InformationData.StoreFileName = lpFileName;
                    //アナライズモード
                    asDt.InformationData.AnalysisMode = analysisMode;
                    //SUBレベル(周波数)
                    asDt.InformationData.Sub_Frequency = subFreq;
                    //SUBレベル(時間)
                    asDt.InformationData.Sub_Time = subTime;
                    //1/1,1/3オクターブ(周波数)
                    asDt.InformationData.Band_Frequency = banFreq;
                    //1/1,1/3オクターブ(時間)
                    asDt.InformationData.Band_Time = banTime;

                    // Added before the remaining fields are set, so that _Items[itemNo] refers to
                    // this item.
                    _Items.Add(asDt);

                    //周波数重み付け
                    _Items[itemNo].InformationData.AttributeFreq = dataList[Frequency_Weighting].Trim();
                    //時間重み付け
                    _Items[itemNo].InformationData.AttributeTime = dataList[Time_Weighting].Trim();
                    //Lnレート
                    _Items[itemNo].InformationData.LN1 = dataList[Time_Rate_1];
                    _Items[itemNo].InformationData.LN2 = dataList[Time_Rate_2];
                    _Items[itemNo].InformationData.LN3 = dataList[Time_Rate_3];
                    _Items[itemNo].InformationData.LN4 = dataList[Time_Rate_4];
                    _Items[itemNo].InformationData.LN5 = dataList[Time_Rate_5];

                    //計測モード
                    _Items[itemNo].InformationData.MeasurementMode = StoreMeasurementMode.Lp;

                    //周期(Lponly)
                    _Items[itemNo].InformationData.SamplingCycle =  Common.ReadDataNull(dataList[Lp_Store_Interval]);

                    //Ly条件
                    _LyType = dataList[Ly_Type];
                    // The header's Ly type is kept only when IsSamplingCycle100_10ms is true;
                    // otherwise both the item's Ly and _LyType are set to Off.
                    _Items[itemNo].InformationData.Ly = _LyType;

                    //10ms以外は、サブレベルは表示されない
                    if (_Items[itemNo].InformationData.IsSamplingCycle100_10ms() == false)
                    {
                        _Items[itemNo].InformationData.Ly = CommonConst.OFF;
                        _LyType = CommonConst.OFF;
                    }
                    //計算間隔
                    _Items[itemNo].InformationData.TimeSetting = Common.ReadDataNull(dataList[Leq_Measure_Interval]);
                    //計測開始時間
                    _Items[itemNo].InformationData.StartDate = Common.DateTimeParse(dataList[Measure_Time_Start], true);
                    //計測終了時間
                    _Items[itemNo].InformationData.EndDate = Common.DateTimeParse(dataList[Measure_Time_End], true);
                    //Measure時間
                    _Items[itemNo].InformationData.MeasurementTime = dataList[Measure_Time];
                    //インターバル式出時間
                    _Items[itemNo].InformationData.IntervalTime = Common.ReadDataNull(dataList[Timer_Auto_Interval]);

                    //パワーサム
                    if(_PowerSum == true)
                    {
                        // The limits are copied as text.
                        _Items[itemNo].InformationData.PowerLowerLimit = (dataList[POALowerLimit]);
                        _Items[itemNo].InformationData.PowerUpperLimit = (dataList[POAUpperLimit]);
                    }
                    itemNo++;
                }
                #endregion

                #region Leqデータ
                //LEQ表示
                if (dataList[Leq_Measure_Interval].Replace(" ", "") != CommonConst.OFF && _LeqDataCount > 0)
                {
                    //計算データ設定
                    AS60ConversionData asDt = new AS60ConversionData();
                    //機種名
                    asDt.InformationData.MachineName = MachineType.NX42RT;
                    //固有ID
                    asDt.InformationData.MachineID = _IndexNumber.ToString();
                    //シリアルナンバー
                    asDt.InformationData.SerialNumber = machine;
                    //ストアフォルダ
                    asDt.InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
                    //ファイル名
                    asDt.InformationData.StoreFileName = leqFileName;
                    //アナライズモード
                    asDt.InformationData.AnalysisMode = analysisMode;
                    //SUBレベル(周波数)
                    asDt.InformationData.Sub_Frequency = subFreq;
                    //SUBレベル(時間)
                    asDt.InformationData.Sub_Time = subTime;
                    //1/1,1/3オクターブ(周波数)
                    asDt.InformationData.Band_Frequency = banFreq;
                    //1/1,1/3オクターブ(時間)
                    asDt.InformationData.Band_Time = banTime;

                    // The Leq item gets the same identity fields as the Lp item, with its own file
                    // name.
                    _Items.Add(asDt);

                    //周波数重み付け
                    _Items[itemNo].InformationData.AttributeFreq = dataList[Frequency_Weighting].Trim();
                    //時間重み付け
                    _Items[itemNo].InformationData.AttributeTime = dataList[Time_Weighting].Trim();
                    //Lnレート
                    _Items[itemNo].InformationData.LN1 = dataList[Time_Rate_1];
                    _Items[itemNo].InformationData.LN2 = dataList[Time_Rate_2];
                    _Items[itemNo].InformationData.LN3 = dataList[Time_Rate_3];
                    _Items[itemNo].InformationData.LN4 = dataList[Time_Rate_4];
                    _Items[itemNo].InformationData.LN5 = dataList[Time_Rate_5];

                    //Ly条件
                    _LyType = dataList[Ly_Type];
                    _Items[itemNo].InformationData.Ly = _LyType;

                    //10ms以下は、サブレベルは表示されない
                    string lpSampIntg = Common.ReadDataNull(dataList[Lp_Store_Interval]);
                    // Without the sub channel, only _LyType is set to Off and the item's Ly keeps
                    // the header value. GetLeqDataKind adds a Ly item only when the sub channel is
                    // on.
                    if (_SubChannel == false)
                    {
                        _LyType = CommonConst.OFF;
                    }
                    else if ((lpSampIntg == "100 ms") || (lpSampIntg == "10ms"))
                    {
                        // _LyType is shared with the Lp item, which keeps its Ly at these
                        // intervals, so only this item's Ly is turned Off.
                        _Items[itemNo].InformationData.Ly = CommonConst.OFF;
                    }

                    //Ly2条件
                    _Ly2Type = dataList[Ly2_Type];
                    // Ly2 is taken as given here and is checked in GetLeqDataKind.
                    _Items[itemNo].InformationData.Ly2 = _Ly2Type;

                    //計測モード
                    _Items[itemNo].InformationData.MeasurementMode = StoreMeasurementMode.Leq;
                    //周期(Lp ＆ Leq)
                    _Items[itemNo].InformationData.SamplingCycle =  Common.ReadDataNull(dataList[Lp_Store_Interval]);
                    //計算間隔
                    _Items[itemNo].InformationData.TimeSetting = Common.ReadDataNull(dataList[Leq_Measure_Interval]);

                    //計測開始時間
                    _Items[itemNo].InformationData.StartDate = Common.DateTimeParse(dataList[Measure_Time_Start], true);
                    //計測終了時間
                    _Items[itemNo].InformationData.EndDate = Common.DateTimeParse(dataList[Measure_Time_End], true);
                    //Measure時間
                    _Items[itemNo].InformationData.MeasurementTime = dataList[Measure_Time];
                    //インターバル式出時間
                    _Items[itemNo].InformationData.IntervalTime = Common.ReadDataNull(dataList[Timer_Auto_Interval]);

                    //パワーサム
                    if(_PowerSum == true)
                    {
                        _Items[itemNo].InformationData.PowerLowerLimit = (dataList[POALowerLimit]);
                        _Items[itemNo].InformationData.PowerUpperLimit = (dataList[POAUpperLimit]);
                    }
                }
                #endregion

                //書込み用の一時ファイル名を取得
                for(i = 0; i < _Items.Count; i++)
                {
                    // Temporary names share the constructor's timestamped base plus a two-digit
                    // item number: the base followed by 00.dat for the first item and 01.dat for
                    // the second.
                    string saveFileName = _TempFileSaveName + string.Format("{0:00}", i) + ".dat";
                    _Items[i].TemporaryFileName = saveFileName;
                    // A new writer and a zero count per item; the arrays of length two hold the at
                    // most two items created above.
                    _AS60NX42RTFile[i] = new AS60ConversionWriteFile();
                    _NX42RTDataCount[i] = 0;
                }
            }
            catch
            {
                // Any header failure, such as a missing key, a repeated key or an index number
                // that is not a number, is reported as CheckOff.
                throw new StoreDataException(StoreError.CheckOff);
            }
            finally
            {
                sr.Dispose();
            }
        }

        /// <summary>
        /// Last Superとのチェック
        /// </summary>
        /// <param name="dIndex">データIndex番号</param>
        private void SupDataLastCheck(int dIndex)
        {
            // Finishes the Over and Under trackers, then calls CopyTo on the item's list with the
            // tracker's list. It is called once per item, after that item's last file.
            _OverSupplementData.LastSupplementDataCheck();
            _Items[dIndex].InformationData.OverDataList.CopyTo(_OverSupplementData.SupplementList);
            _UnderSupplementData.LastSupplementDataCheck();
            _Items[dIndex].InformationData.UnderDataList.CopyTo(_UnderSupplementData.SupplementList);
            // Marker values are fed only by ConversionAuto1Data, so the marker trackers are
            // finished for Lp items only.
            if(_Items[dIndex].InformationData.MeasurementMode == StoreMeasurementMode.Lp)
            {
                _Marker1SupplementData.LastSupplementDataCheck();
                _Items[dIndex].InformationData.Marker1List.CopyTo(_Marker1SupplementData.SupplementList);
                _Marker2SupplementData.LastSupplementDataCheck();
                _Items[dIndex].InformationData.Marker2List.CopyTo(_Marker2SupplementData.SupplementList);
            }
        }


        /// <summary>
        /// 保存ファイル名取得
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="value">動作モード</param>
        /// <returns>名前</returns>
        private string GetStoreFileName(int index, StoreMeasurementMode value)
        {
            string fileName;
            string mode = value.ToString();
            if( value == StoreMeasurementMode.Lp )
            {
                // For Lp the space goes inside the name part, not into the folder name.
                mode += " ";
            }
            // Example with _IndexNumber 5 and store name 0012: index 0 in Lp mode gives
            // Auto_Lp\NL_005_OCT_Lp _0012_0001.rnd, and index 2 in Leq mode gives
            // Auto_Leq\NL_005_OCT_Leq_0012_0003.rnd.
            fileName = "Auto_" + value.ToString() +
                        "\\" + "NL_" + string.Format("{0:000}", _IndexNumber) +
                        "_OCT_" + mode + "_" + _StoreNumber +
                        "_" + string.Format("{0:0000}", index+1) + ".rnd";

            return fileName;
        }

        /// <summary>
        /// 保存ファイル名作成
        /// </summary>
        /// <param name="idxFolder">フォルダ用index</param>
        /// <param name="idxFile">ファイル用index</param>
        /// <param name="value">動作モード</param>
        /// <returns>名前</returns>
        private string GetStoreFileName(int idxFolder, int idxFile, StoreMeasurementMode value)
        {
            string fileName;
            string mode = value.ToString();
            string folderName = null;

            // Only Lp has numbered folders. idxFolder 0 gives Auto_Lp_01 and idxFolder 99 gives
            // Auto_Lp_100, since {0:00} pads but never cuts digits. Leq ignores idxFolder.
            if( value == StoreMeasurementMode.Lp )
            {
                mode += " ";
                folderName = "Auto_" + value.ToString() + "_" +string.Format("{0:00}", idxFolder+1);
            }
            else
            {
                folderName = "Auto_" + value.ToString();
            }

            // Example with _IndexNumber 5 and store name 0012: folder 0, file 999 in Lp mode gives
            // Auto_Lp_01\NL_005_OCT_Lp _0012_1000.rnd.
            fileName = folderName +
                        "\\" + "NL_" + string.Format("{0:000}", _IndexNumber) +
                        "_OCT_" + mode + "_" + _StoreNumber +
                        "_" + string.Format("{0:0000}", idxFile+1) + ".rnd";

            return fileName;
        }

        #region データ種類設定メソッド(NX42RT)
        /// <summary>
        /// [LEQ]データ情報を設定する。
        /// </summary>
        /// <param name="info">変換情報</param>
        protected virtual void GetLeqDataKind(AS60ConversionInformation info)
        {
            int rowNo = 0;
            // The order in which items are added to displayData becomes the DataItem order, which
            // ConversionAuto2Data fills row by row and column by column.
            DisplayData displayData = new DisplayData();

            //最後がnodata
            DataKind[] leqDataKind = new DataKind[9];

            rowNo = 0;
            // Fills leqDataKind from the band weighting: eq and E, then max and min for the band
            // time weighting. An unmatched time weighting leaves two slots at the default value,
            // and LN1 to LN5 move up.
            switch(info.Band_Frequency)
            {
                case CommonConst.A:
                    leqDataKind[rowNo++] = DataKind.LAeq;
                    leqDataKind[rowNo++] = DataKind.LAE;
                    switch(info.Band_Time)
                    {
                        case CommonConst.F:
                            leqDataKind[rowNo++] = DataKind.LAFmax;
                            leqDataKind[rowNo++] = DataKind.LAFmin;
                            break;
                        case CommonConst.S:
                            leqDataKind[rowNo++] = DataKind.LASmax;
                            leqDataKind[rowNo++] = DataKind.LASmin;
                            break;
                        case CommonConst.I:
                            leqDataKind[rowNo++] = DataKind.LAImax;
                            leqDataKind[rowNo++] = DataKind.LAImin;
                            break;
                    }
                    break;
                case CommonConst.C:
                    leqDataKind[rowNo++] = DataKind.LCeq;
                    leqDataKind[rowNo++] = DataKind.LCE;
                    switch(info.Band_Time)
                    {
                        case CommonConst.F:
                            leqDataKind[rowNo++] = DataKind.LCFmax;
                            leqDataKind[rowNo++] = DataKind.LCFmin;
                            break;
                        case CommonConst.S:
                            leqDataKind[rowNo++] = DataKind.LCSmax;
                            leqDataKind[rowNo++] = DataKind.LCSmin;
                            break;
                        case CommonConst.I:
                            leqDataKind[rowNo++] = DataKind.LCImax;
                            leqDataKind[rowNo++] = DataKind.LCImin;
                            break;
                    }
                    break;
                case CommonConst.Z:
                    leqDataKind[rowNo++] = DataKind.LZeq;
                    leqDataKind[rowNo++] = DataKind.LZE;
                    switch(info.Band_Time)
                    {
                        case CommonConst.F:
                            leqDataKind[rowNo++] = DataKind.LZFmax;
                            leqDataKind[rowNo++] = DataKind.LZFmin;
                            break;
                        case CommonConst.S:
                            leqDataKind[rowNo++] = DataKind.LZSmax;
                            leqDataKind[rowNo++] = DataKind.LZSmin;
                            break;
                        case CommonConst.I:
                            leqDataKind[rowNo++] = DataKind.LZImax;
                            leqDataKind[rowNo++] = DataKind.LZImin;
                            break;
                    }
                    break;
            }

            // The nine slots fit two, two and five entries exactly.
            leqDataKind[rowNo++] = DataKind.LN1;
            leqDataKind[rowNo++] = DataKind.LN2;
            leqDataKind[rowNo++] = DataKind.LN3;
            leqDataKind[rowNo++] = DataKind.LN4;
            leqDataKind[rowNo++] = DataKind.LN5;

            //1/1Oct とLmax tとLp
            foreach (DataDisplayKind d in CommonConst.DataDisplayList)
            {
                DataKind getData;

                //アナライズモードによりデータ分け
                if (info.AnalysisMode == CommonConst.NX42RTOctave1Mode)
                {
                    // For each display entry there is one Main item from the main weighting, then
                    // one item per octave band from the band weighting, with POA kept only when
                    // power sum is on. Octave mode uses Octave1List; any other mode uses
                    // Octave3List.
                    getData = Common.GetDataKindIndex(info.MachineName, info.AttributeFreq, info.AttributeTime, d);

                    displayData.Add(getData, DataAdditionKind.Main);

                    getData = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band_Time, d);

                    foreach (DataAdditionKind o in CommonConst.Octave1List)
                    {
                        if( (o != DataAdditionKind.POA) || (_PowerSum == true) )
                        {
                            displayData.Add(getData, o);
                        }
                    }
                }
                else
                {
                    getData = Common.GetDataKindIndex(info.MachineName, info.AttributeFreq, info.AttributeTime, d);
                    displayData.Add(getData, DataAdditionKind.Main);
                    getData = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band_Time, d);
                    foreach (DataAdditionKind o in CommonConst.Octave3List)
                    {
                        if( (o != DataAdditionKind.POA) || (_PowerSum == true) )
                        {
                            displayData.Add(getData, o);
                        }
                    }
                }
            }

            // Ly needs both a header Ly and the sub channel; GetSubChannelLyDataKind may still
            // turn it Off.
            if ((info.Ly != CommonConst.OFF) && (_SubChannel == true))
            {
                GetSubChannelLyDataKind(info, _LyType, ref displayData);
            }

            if ((info.Ly2 != CommonConst.OFF) && (_SubChannel == true))
            {
                //無効データチェック
                if (displayData.IsValidNotBand(Common.StringToDataKind(info.Ly2)) == false)
                {
                    // Ly2 is added only when IsValidNotBand returns false for its kind. Otherwise
                    // it is turned Off on both the field and info, so ConversionAuto2Data ignores
                    // any Ly2 row.
                    displayData.Add(Common.StringToDataKind(info.Ly2), DataAdditionKind.Ly2);
                }
                else
                {
                    _Ly2Type = CommonConst.OFF;
                    info.Ly2 = CommonConst.OFF;
                }
            }
            //info.DataKindListに格納
            info.DataItem.Assign(displayData);
        }
        /// <summary>
        /// [LP]データ情報を設定する。(NX42RT)
        /// </summary>
        /// <param name="info">変換情報</param>
        protected virtual void GetLpDataKind(AS60ConversionInformation info)
        {
            //実際に処理(NX42RT)
            DisplayData displayData = new DisplayData();

            //サブレベル
            GetSubChannelDataKind(info.Sub_Frequency, info.Sub_Time, ref displayData);

            // DataItem order built here is the Sub level (sub channel only), then the Main levels,
            // then the bands, then Ly. ConversionAuto1Data reads columns in that order, except Ly,
            // which it reads by position. An attribute pair not matched below adds no Main item.
            if (info.AttributeFreq == CommonConst.A)
            {
                if (info.AttributeTime == CommonConst.F)
                {
                    displayData.Add(DataKind.LAF, DataAdditionKind.Main);
                    // When IsSamplingCycle100_10ms is true, the file also holds eq, max and min
                    // for the main weighting, which adds three more Main columns.
                    if (info.IsSamplingCycle100_10ms() == true)
                    {
                        displayData.Add(DataKind.LAeq, DataAdditionKind.Main);
                        displayData.Add(DataKind.LAFmax, DataAdditionKind.Main);
                        displayData.Add(DataKind.LAFmin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == CommonConst.S)
                {
                    displayData.Add(DataKind.LAS, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms() == true)
                    {
                        displayData.Add(DataKind.LAeq, DataAdditionKind.Main);
                        displayData.Add(DataKind.LASmax, DataAdditionKind.Main);
                        displayData.Add(DataKind.LASmin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == CommonConst.I)
                {
                    displayData.Add(DataKind.LAI, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms() == true)
                    {
                        displayData.Add(DataKind.LAeq, DataAdditionKind.Main);
                        displayData.Add(DataKind.LAImax, DataAdditionKind.Main);
                        displayData.Add(DataKind.LAImin, DataAdditionKind.Main);
                    }
                }
            }
            else if (info.AttributeFreq == CommonConst.C)
            {
                if (info.AttributeTime == CommonConst.F)
                {
                    displayData.Add(DataKind.LCF, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms() == true)
                    {
                        displayData.Add(DataKind.LCeq, DataAdditionKind.Main);
                        displayData.Add(DataKind.LCFmax, DataAdditionKind.Main);
                        displayData.Add(DataKind.LCFmin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == CommonConst.S)
                {
                    displayData.Add(DataKind.LCS, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms() == true)
                    {
                        displayData.Add(DataKind.LCeq, DataAdditionKind.Main);
                        displayData.Add(DataKind.LCSmax, DataAdditionKind.Main);
                        displayData.Add(DataKind.LCSmin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == CommonConst.I)
                {
                    displayData.Add(DataKind.LCI, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms() == true)
                    {
                        displayData.Add(DataKind.LCeq, DataAdditionKind.Main);
                        displayData.Add(DataKind.LCImax, DataAdditionKind.Main);
                        displayData.Add(DataKind.LCImin, DataAdditionKind.Main);
                    }
                }
            }
            else if (info.AttributeFreq == CommonConst.Z)
            {
                if (info.AttributeTime == CommonConst.F)
                {
                    displayData.Add(DataKind.LZF, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms() == true)
                    {
                        displayData.Add(DataKind.LZeq, DataAdditionKind.Main);
                        displayData.Add(DataKind.LZFmax, DataAdditionKind.Main);
                        displayData.Add(DataKind.LZFmin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == CommonConst.S)
                {
                    displayData.Add(DataKind.LZS, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms() == true)
                    {
                        displayData.Add(DataKind.LZeq, DataAdditionKind.Main);
                        displayData.Add(DataKind.LZSmax, DataAdditionKind.Main);
                        displayData.Add(DataKind.LZSmin, DataAdditionKind.Main);
                    }
                }
                else if (info.AttributeTime == CommonConst.I)
                {
                    displayData.Add(DataKind.LZI, DataAdditionKind.Main);
                    if (info.IsSamplingCycle100_10ms() == true)
                    {
                        displayData.Add(DataKind.LZeq, DataAdditionKind.Main);
                        displayData.Add(DataKind.LZImax, DataAdditionKind.Main);
                        displayData.Add(DataKind.LZImin, DataAdditionKind.Main);
                    }
                }
            }

            DataKind getData = DataKind.NoData;
            //Band設定
            getData = Common.StringToDataKind("L" + info.Band_Frequency + info.Band_Time);
            if (info.AnalysisMode == CommonConst.NX42RTOctave1Mode)
            {
                foreach (DataAdditionKind o in CommonConst.Octave1List)
                {
                    if( (o != DataAdditionKind.POA) || (_PowerSum == true) )
                    {
                        displayData.Add(getData, o);
                    }
                }
            }
            else
            {
                foreach (DataAdditionKind o in CommonConst.Octave3List)
                {
                    if( (o != DataAdditionKind.POA) || (_PowerSum == true) )
                    {
                        displayData.Add(getData, o);
                    }
                }
            }
            // For Lp data, only Lpeak yields a Ly item, and only with the sub channel on. This
            // matches the extra column ConversionAuto1Data skips after Sub.
            if (info.Ly == CommonConst.Lpeak)
            {
                if (_SubChannel == true)
                {
                    GetSubChannelLyDataKind(info, info.Ly, ref displayData);
                }
            }

            info.DataItem.Assign(displayData);
        }

        /// <summary>
        /// サブチャンネル
        /// </summary>
        /// <param name="frequency">周波数</param>
        /// <param name="time">時間</param>
        /// <param name="dataKindList">表示名称</param>
        protected void GetSubChannelDataKind(string frequency, string time, ref DisplayData dataKindList)
        {
            string getData = "L" + frequency + time;

            // The Sub item's kind is named "L" plus the sub frequency plus the sub time; nothing
            // is added with the sub channel off.
            if (_SubChannel == true)
            {
                DataKind kind;

                kind = Common.StringToDataKind(getData);
                dataKindList.Add(kind, DataAdditionKind.Sub);
            }
         }

        /// <summary>
        /// サブLy2チャンネル(NX-42RT)
        /// </summary>
        /// <param name="info">変換情報</param>
        /// <param name="lyString">LyView値</param>
        /// <param name="dataKindList">表示データ</param>
        protected virtual void GetSubChannelLyDataKind(AS60ConversionInformation info, string lyString, ref DisplayData dataKindList)
        {
            DataKind setData;
            // Each Ly type is allowed only for certain sub weightings, and the kind name is a
            // prefix plus a Substring of the Ly constant's own text. The choice follows the
            // _LyType field, not lyString.
            string getData = "";

            //計算方式変換(LEQ系)
            if (_LyType == CommonConst.Ltm5)
            {
                // Ltm5 only with sub weighting A and time F.
                if ((info.Sub_Frequency == CommonConst.A) && (info.Sub_Time == CommonConst.F))
                {
                    getData = "LA" + CommonConst.Ltm5.Substring(1, 3);
                }
            }
            else if (_LyType == CommonConst.Leq)
            {
                // Leq with A and I, or with C and F or S.
                if ((info.Sub_Frequency == CommonConst.A) && (info.Sub_Time == CommonConst.I))
                {
                    getData = "LAI" + CommonConst.Leq.Substring(1, 2);
                }
                else if ((info.Sub_Frequency == CommonConst.C) && ((info.Sub_Time == CommonConst.F) || (info.Sub_Time == CommonConst.S)))
                {
                    getData = "LC" + CommonConst.Leq.Substring(1, 2);
                }
                //Z無し
            }
            else if (_LyType == CommonConst.Lmax)
            {
                // Lmax only with A and I.
                if ((info.Sub_Frequency == CommonConst.A) && (info.Sub_Time == CommonConst.I))
                {
                    getData = "LAI" + CommonConst.Lmax.Substring(1, 3);
                }
            }
            else if (_LyType == CommonConst.Lpeak)
            {
                // Lpeak with C and F or S, or with Z at any time weighting.
                if ((info.Sub_Frequency == CommonConst.C) && (info.Sub_Time == CommonConst.F))
                {
                    getData = "LC" + CommonConst.Lpeak.Substring(1, 4);
                }
                else if ((info.Sub_Frequency == CommonConst.C) && (info.Sub_Time == CommonConst.S))
                {
                    getData = "LC" + CommonConst.Lpeak.Substring(1, 4);
                }
                else if (info.Sub_Frequency == CommonConst.Z)
                {
                    getData = "LZ" + CommonConst.Lpeak.Substring(1, 4);
                }
            }

            //無効データチェック
            if (getData == "")
            {
                // No allowed combination leaves getData empty and turns Ly Off on both the field
                // and info. For Lp data, this also removes the column skip after Sub in
                // ConversionAuto1Data, since that skip checks info.Ly.
                _LyType = CommonConst.OFF;
                info.Ly = CommonConst.OFF;
            }
            else
            {
                setData = Common.StringToDataKind(getData);

                // The kind is added only when IsValidNotBand returns false for it; otherwise Ly is
                // turned Off the same way.
                if (dataKindList.IsValidNotBand(setData) == false)
                {
                    dataKindList.Add(setData, DataAdditionKind.Ly);
                }
                else
                {
                    _LyType = CommonConst.OFF;
                    info.Ly = CommonConst.OFF;
                }
            }
        }

        /// <summary>
        /// サブLyチャンネル取得
        /// </summary>
        /// <param name="frequency">周波数</param>
        /// <param name="time">時間</param>
        /// <param name="lyString">LyView値</param>
        /// <returns>サブLyチャンネル</returns>
        private string GetSubChannelLyString(string frequency, string time, string lyString)
        {
            //初期化
            string getData = "L" + frequency + time;

            //サブレベル（Ly）表示取得
            if ((_LyType != CommonConst.OFF) && (_SubChannel == true))
            {
                // With Ly and the sub channel on, the name follows _LyType. Leq keeps the time
                // letter before its suffix; Ltm5 and Lpeak drop the time letter; Lmax appends to
                // the full name. Any other _LyType keeps the plain "L" plus frequency plus time.
                if (_LyType == CommonConst.Leq)
                {
                    getData = "L" + frequency + time + CommonConst.Leq.Substring(1, 2);
                }
                else if (_LyType == CommonConst.Ltm5)
                {
                    getData = "L" + frequency + CommonConst.Ltm5.Substring(1, 3);
                }
                else if (_LyType == CommonConst.Lpeak)
                {
                    getData = "L" + frequency + CommonConst.Lpeak.Substring(1, 4);
                }
                else if (_LyType == CommonConst.Lmax)
                {
                    getData += CommonConst.Lmax.Substring(1, 3);
                }
            }

            return getData;
        }

        #endregion
    }
}
