/*
 * Keeps records in an in-memory list and moves them between that list and stored measurement
 * files. SaveToFile writes the list as a cut-down file, and the load methods append records read
 * through AS60ConversionReadFile, bounded by the header record count and, in most, by end of file
 * and a per-type cap. The GetCursorLocation methods read a single record for a cursor without
 * touching the list. Cut-down file names are the given base name plus the extension
 * CommonConst.FileExt holds for the CutDownType. Most load loops call StoreProcessing before each
 * record, which throws a Cancel StoreDataException when the optional BackgroundWorker has a
 * cancellation pending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// AS60コンバージョンの切り捨てデータリストを表すクラスです。
    /// </summary>
    public class AS60CutDownList
    {
        #region[メンバー定義]

        #region BackgroundWorkerオブジェクト
        /// <summary>
        /// Optional; while it is null, StoreProcessing never cancels.
        /// </summary>
        private BackgroundWorker _bWorker;
        #endregion

        #region 測定値格納用のリスト
        /// <summary>
        /// Records in the order added; AddCutDownItem and Assign store the item references
        /// themselves.
        /// </summary>
        List<AS60ConversionItem> _Items = new List<AS60ConversionItem>();
        #endregion

        #endregion

        #region[コンストラクタ]
        /// <summary>
        /// AS60CutDownListクラスのインスタンスを初期化します。
        /// </summary>
        public AS60CutDownList()
        {
            Init();
        }
        #region メンバー変数の初期化
        private void Init()
        {
        }
        #endregion
        #endregion

        #region[メソッド]

        #region 現在のリストの内容をクリアします。
        public void Clear()
        {
            _Items.Clear();
        }
        #endregion

        #region 指定したリストの内容をコピーします。
        /// <summary>
        /// Replaces this list's records with the same item objects as source, in order.
        /// </summary>
        public void Assign(AS60CutDownList source)
        {
            _Items.Clear();
            for (int i = 0; i < source.Count; i++)
            {
                this.AddCutDownItem(source[i]);
            }
        }

        #endregion
      
        #endregion

        #region[アクセッサ]

        #region インデックスプロパティ
        /// <summary>
        /// 指定したインデックスのアイテムを取得/設定します。
        /// </summary>
        public AS60ConversionItem this[int index]
        {
            // List indexing: an index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
            get { return _Items[index]; }
            set { _Items[index] = value; }
        }
        #endregion

        #region データアイテムの数プロパティ
        /// <summary>
        /// データアイテムの数を取得します。
        /// </summary>
        public Int32 Count
        {
            get { return _Items.Count; }
        }
        #endregion

        #endregion

        #region BackgroundWorkerオブジェクトのプロパティ
        /// <summary>
        /// _bWorkerを取得/設定します。
        /// </summary>
        public BackgroundWorker bWorker
        {
            get { return _bWorker; }
            set { _bWorker = value; }
        }
        #endregion

        #region 指定したアイテムを、リストの末尾に追加します。
        public void AddCutDownItem(AS60ConversionItem value)
        {
            _Items.Add(value);
        }
        #endregion

        #region 全測定データをバイナリーファイルに書き込みます。
        /// <summary>
        /// Writes every record with WriteItemCutDown, so no measurement time or supplement is
        /// stored. The header gets dataItem.Count as its item count and the list size as its record
        /// count, so each item's CalcItems must hold dataItem.Count values for the file to read
        /// back.
        /// </summary>
        public void SaveToFile(CutDownType index, String fileName, DisplayData dataItem, StoreDataType value)
        {
            String fileFullName;
            Int32 m;
            AS60ConversionWriteFile conversionWriteFile = new AS60ConversionWriteFile();

            fileFullName = fileName + CommonConst.FileExt[index];
            conversionWriteFile.SaveToFile(fileFullName, value, dataItem.Count, _Items.Count);

            // Exceptions while writing records close the file and are passed on to the caller.
            // The file may then hold fewer records than its header states.
            try
            {
                for (m = 0; m < this._Items.Count; m++)
                {
                    conversionWriteFile.WriteItemCutDown(_Items[m]);
                }
                conversionWriteFile.Close();
             }
            catch
            {
                conversionWriteFile.Close();
                throw;
            }
        }
        #endregion

        #region 全測定データをバイナリーファイルから読み込みます。(測定データの切り捨てファイル)
        /// <summary>
        /// 全測定データをバイナリーファイルから読み込みます。(測定データの切り捨てファイル)
        /// </summary>
        public void LoadFromFile(CutDownType index, String storeFileName, DisplayData dataItem)
        {
            // Appends all DataCount cut-down records to the list without clearing it first. A file
            // holding fewer records than its header states fails at the first missing record,
            // which becomes a NonFile error.
            Int64 i;
            String fileFullName;            // 格納先のフルファイル名            
            AS60ConversionReadFile conversionReadFile = new AS60ConversionReadFile();

            fileFullName = storeFileName + CommonConst.FileExt[index];
            try
            {
                if (!conversionReadFile.LoadFromFile(fileFullName, dataItem))
                {
                    // Thrown in the outer try only, so it skips the remapping below, but the
                    // finally still closes the reader.
                    throw new StoreDataException (StoreError.NonFile);							// ファイルなしで終了
                }

                try
                {
                    for (i = 0; i < conversionReadFile.DataCount; i++)
                    {
                        // Checked before each record; a cancel leaves the records already added in
                        // the list.
                        StoreProcessing(ProcessType.FileRead, 0);

                        AS60ConversionItem as60ConversionItem = conversionReadFile.ReadItemCutDown();
                        AddCutDownItem(as60ConversionItem);
                    }
                }
                catch (StoreDataException f)
                {
                    // Store errors, Cancel included, are rethrown with the same code; any other
                    // failure, such as end of stream, becomes NonFile.
                    if (f.StoreException == StoreError.Cancel)
                    {
                        throw new StoreDataException (StoreError.Cancel);		// キャンセルで終了
                    }
                    throw new StoreDataException(f.StoreException);			// 続行できない致命的なエラー
                }
                catch
                {
                    throw new StoreDataException (StoreError.NonFile);					// 継続可能なエラー
                }
            }
            finally
            {
                conversionReadFile.Close();
            }
        }

        /// <summary>
        /// 全測定データをバイナリーファイルから読み込みます。(測定データの切り捨てファイル)
        /// </summary>
        public void LoadFromFile(String storeFileName, Int64 startIndex, DateTime startDate, DateTime endDate, DisplayData dataItem, CutDownType cIndex)
        {
            // Appends cut-down records from startIndex on without clearing the list. It stops at
            // the per-type cap, the header record count, end of file, or the first record whose
            // event time is after endDate, which is read but not kept.
            Int64 i;
            String fileFullName;            // 格納先のフルファイル名            
            Int64 StoreLimt;
            AS60ConversionReadFile conversionReadFile = new AS60ConversionReadFile();

            fileFullName = storeFileName + CommonConst.FileExt[cIndex];

            // Caps the records taken by this call at 19200 for CutDown3, 38400 for CutDown2 and
            // 2400 otherwise.
            if (cIndex == CutDownType.CutDown3)
            {
                StoreLimt = 19200;
            }
            else if (cIndex == CutDownType.CutDown2)
            {
                StoreLimt = 38400;
            }
            else
            {
                StoreLimt = 2400;
            }
            try
            {
                if (!conversionReadFile.LoadFromFile(fileFullName, dataItem))
                {
                    throw new StoreDataException(StoreError.NonFile);							// ファイルなしで終了
                }

                try
                {
                    // Seeks only for an index from 0 to DataCount. The loop bound counts from
                    // startIndex, so with DataCount 150, startIndex 100 and CutDown2, at most 50
                    // records are read despite the 38400 cap.
                    if ((startIndex >= 0) && (startIndex <= conversionReadFile.DataCount))
                    {
                        conversionReadFile.SeekCutDownPos(startIndex);
                    }

                    for (i = 0; i < StoreLimt; i++)
                    {
                        StoreProcessing(ProcessType.FileRead, 0);

                        if (((i + startIndex) >= conversionReadFile.DataCount) || (conversionReadFile.FileEOF()))
                        {
                            break;
                        }

                        AS60ConversionItem as60ConversionItem = conversionReadFile.ReadItemCutDown();

                        // The first record past endDate ends the load; later records are not
                        // examined.
                        if (as60ConversionItem.EventDateTime > endDate)
                        {
                            break;
                        }

                        AddCutDownItem(as60ConversionItem);
                    }
                }
                catch (StoreDataException f)
                {
                    if (f.StoreException == StoreError.Cancel)
                    {
                        throw new StoreDataException (StoreError.Cancel);			// キャンセルで終了
                    }
                    throw new StoreDataException(f.StoreException);				// 続行できない致命的なエラー
                }
                catch
                {
                    throw new StoreDataException (StoreError.NonFile);						// 継続可能なエラー
                }
            }
            finally
            {
                conversionReadFile.Close();
            }
        }


        /// <summary>
        /// 全測定データをバイナリーファイルから読み込みます。(測定データの切り捨てファイル)
        /// </summary>
        public void LoadFromDA40File(String storeFileName, DateTime startDate,
                                  int startIndex, DisplayData dataItem, CutDownType cIndex)
        {
            // Like the ranged LoadFromFile, but records earlier than startDate are read and
            // dropped, and only kept records count toward the cap.
            Int64 i;
            String fileFullName;            // 格納先のフルファイル名            
            Int64 StoreLimt;
            AS60ConversionReadFile conversionReadFile = new AS60ConversionReadFile();

            fileFullName = storeFileName + CommonConst.FileExt[cIndex];

            if (cIndex == CutDownType.CutDown3)
            {
                StoreLimt = 19200;
            }
            else if (cIndex == CutDownType.CutDown2)
            {
                StoreLimt = 38400;
            }
            else
            {
                StoreLimt = 2400;
            }

            try
            {
                if (!conversionReadFile.LoadFromFile(fileFullName, dataItem))
                {
                    throw new StoreDataException (StoreError.NonFile);						// ファイルなしで終了
                }

                try
                {
                    if ((startIndex >= 0) && (startIndex <= conversionReadFile.DataCount))
                    {
                        conversionReadFile.SeekCutDownPos(startIndex);
                    }

                    // i counts kept records, so the DataCount bound compares kept records plus
                    // startIndex, and skipped records only advance the file. Example: startIndex 0
                    // with DataCount 8, where 5 early records are skipped and 3 kept: i reaches 3,
                    // and FileEOF ends the loop.
                    i = 0;
                    do
                    {
                        if (((i + startIndex) >= conversionReadFile.DataCount) || (conversionReadFile.FileEOF()))
                        {
                            break;
                        }

                        AS60ConversionItem as60ConversionItem = conversionReadFile.ReadItemCutDown();

                        if (as60ConversionItem.EventDateTime >= startDate)
                        {
                            AddCutDownItem(as60ConversionItem);
                            i++;
                        }

                    } while (i < StoreLimt);
                }
                catch
                {
                    // This loop never calls StoreProcessing, so it cannot be cancelled, and every
                    // failure, store errors included, becomes NonFile.
                    throw new StoreDataException (StoreError.NonFile);						// 継続可能なエラー
                }
            }
            finally
            {
                conversionReadFile.Close();
            }
        }
        #endregion

        #region 全測定データをバイナリーファイルから読み込みます。
        /// <summary>
        /// 全測定データをバイナリーファイルから読み込みます。
        /// </summary>
        public void LoadFromFile(String storeFileName, Int64 startIndex, AS60ConversionInformation info)
        {
            // Loads full records (ReadItem, with measurement time and supplement) from
            // storeFileName as given, with no extension added. Unlike the cut-down loads, it
            // clears the list first, clamps a negative startIndex to 0 and reads at most 2400
            // records.
            Int64 i;
            AS60ConversionReadFile conversionReadFile = new AS60ConversionReadFile();

            if (!conversionReadFile.LoadFromFile(storeFileName, info.DataItem))
            {
                throw new StoreDataException(StoreError.NonFile);
            }

            _Items.Clear();

            if (startIndex < 0)
            {
                startIndex = 0;
            }

            try
            {
                // A startIndex beyond DataCount reads nothing and leaves the list empty.
                if ((startIndex >= 0) && (startIndex <= conversionReadFile.DataCount))
                {
                    conversionReadFile.SeekPos(startIndex);
                    Int64 lLimit;

                    // Every branch sets 2400, so neither the machine type nor the sampling cycle
                    // changes the limit.
                    if (info.MachineName == MachineType.DA40Viewer)
                    {
                        if (info.GetSamplingCycle < CommonConst.USEC_PER_SEC)
                        {
                            lLimit = 2400;
                        }
                        else
                        {
                            lLimit = 2400;
                        }
                    }
                    else
                    {
                        lLimit = 2400;
                    }

                    for (i = 0; i < lLimit; i++)
                    {
                        StoreProcessing(ProcessType.FileRead, 0);

                        if ((i + startIndex) >= conversionReadFile.DataCount)
                        {
                            break;
                        }

                        if (conversionReadFile.FileEOF())
                        {
                            break;
                        }

                        AS60ConversionItem as60ConversionItem = conversionReadFile.ReadItem();

                        AddCutDownItem(as60ConversionItem);

                    }
                }
            }
            catch (StoreDataException f)
            {
                if (f.StoreException == StoreError.Cancel)
                {
                    throw new StoreDataException (StoreError.Cancel);		// キャンセルで終了
                }
                throw new StoreDataException(f.StoreException);
            }
            catch
            {
                throw new StoreDataException (StoreError.NonFile);
            }
            finally
            {
                conversionReadFile.Close();
            }
        }
        #endregion

        #region カーソル位置のデータを取得します。
        /// <summary>
        /// Returns the full record for a cursor time without changing the list. The index from
        /// info.GetCurrentIndex is clamped: past the last record it reads the last one, and at 0 or
        /// below it reads record 0, where the reader already sits after the header. Example:
        /// DataCount 100 and index 250 seek to record 99.
        /// </summary>
        public AS60ConversionItem GetCursorLocation(String fileName, DateTime cursorDate, AS60ConversionInformation info)
        {
            AS60ConversionReadFile conversionReadFile = new AS60ConversionReadFile();
            conversionReadFile.LoadFromFile(fileName, info.DataItem);
            
            Int64 lNo = info.GetCurrentIndex(cursorDate);

            if (lNo > (conversionReadFile.DataCount - 1))
            {
                conversionReadFile.SeekPos(conversionReadFile.DataCount - 1);
            }
            else if (lNo > 0)
            {
                conversionReadFile.SeekPos(lNo);
            }

            //D/Aカーソルデータの取得
            if (info.MachineName == MachineType.DA40Viewer)
            {
                // For DA40Viewer, scans forward from the seeked record to the first one at or
                // after cursorDate; reaching end of file first returns a new item with MinValue
                // times as the not-found result.
                AS60ConversionItem as60ConversionItem;

                do
                {
                    if (conversionReadFile.FileEOF())
                    {
                        AS60ConversionItem as60ConversionItem2 = new AS60ConversionItem();

                        as60ConversionItem2.EventDateTime = DateTime.MinValue;
                        as60ConversionItem2.MeasTime = TimeSpan.MinValue;

                        return as60ConversionItem2;
                    }

                    as60ConversionItem = conversionReadFile.ReadItem();

                } while (as60ConversionItem.EventDateTime < cursorDate);

                conversionReadFile.Close();

                return as60ConversionItem;
            }
            //AS60解析カーソルデータの取得
            else
            {
                // Other machines take the record at the index as it is, whatever its time.
                AS60ConversionItem as60ConversionItem = conversionReadFile.ReadItem();

                conversionReadFile.Close();

                return as60ConversionItem;
            }

        }

        /// <summary>
        /// Works like GetCursorLocation, but the caller supplies the record index in iIndex instead
        /// of deriving it from cursorDate; cursorDate remains the DA40Viewer scan target.
        /// </summary>
        public AS60ConversionItem GetCursorLocationSXA1(String fileName, DateTime cursorDate, AS60ConversionInformation info, Int64 iIndex)
        {
                AS60ConversionReadFile conversionReadFile = new AS60ConversionReadFile();
                conversionReadFile.LoadFromFile(fileName, info.DataItem);

                if (iIndex > (conversionReadFile.DataCount - 1))
                {
                    conversionReadFile.SeekPos(conversionReadFile.DataCount - 1);
                }
                else if (iIndex > 0)
                {
                    conversionReadFile.SeekPos(iIndex);
                }

                //D/Aカーソルデータの取得
                if (info.MachineName == MachineType.DA40Viewer)
                {
                    AS60ConversionItem as60ConversionItem;

                    do
                    {
                        if (conversionReadFile.FileEOF())
                        {
                            AS60ConversionItem as60ConversionItem2 = new AS60ConversionItem();

                            as60ConversionItem2.EventDateTime = DateTime.MinValue;
                            as60ConversionItem2.MeasTime = TimeSpan.MinValue;

                            return as60ConversionItem2;
                        }

                        as60ConversionItem = conversionReadFile.ReadItem();

                    } while (as60ConversionItem.EventDateTime < cursorDate);

                    conversionReadFile.Close();

                    return as60ConversionItem;
                }
                //AS60解析カーソルデータの取得
                else
                {
                    AS60ConversionItem as60ConversionItem = conversionReadFile.ReadItem();

                    conversionReadFile.Close();

                    return as60ConversionItem;
                }

        }

        /// <summary>
        /// Uses the same clamp, seek and DA40Viewer scan as the first GetCursorLocation, opening
        /// fileName as given.
        /// </summary>
        public AS60ConversionItem GetCursorLocation(String fileName, CutDownType cIndex, DateTime cursorDate, AS60ConversionInformation info)
        {
            AS60ConversionReadFile conversionReadFile = new AS60ConversionReadFile();
            conversionReadFile.LoadFromFile(fileName, info.DataItem);

            Int64 lNo = info.GetCurrentIndex(cursorDate);

            if (lNo > (conversionReadFile.DataCount - 1))
            {
                conversionReadFile.SeekPos(conversionReadFile.DataCount - 1);
            }
            else if (lNo > 0)
            {
                conversionReadFile.SeekPos(lNo);
            }

            if (info.MachineName == MachineType.DA40Viewer)
            {
                AS60ConversionItem as60ConversionItem;

                do
                {
                    if (conversionReadFile.FileEOF())
                    {
                        AS60ConversionItem as60ConversionItem2 = new AS60ConversionItem();

                        as60ConversionItem2.EventDateTime = DateTime.MinValue;
                        as60ConversionItem2.MeasTime = TimeSpan.MinValue;

                        return as60ConversionItem2;
                    }

                    as60ConversionItem = conversionReadFile.ReadItem();
                } while (as60ConversionItem.EventDateTime < cursorDate);

                conversionReadFile.Close();
                return as60ConversionItem;
            }
            else
            {
                AS60ConversionItem as60ConversionItem = conversionReadFile.ReadItem();
                conversionReadFile.Close();
                return as60ConversionItem;
            }
        }
        #endregion

        #region　外部処理中止確認
        /// <summary>
        /// The method's only effect is to throw a Cancel StoreDataException when the assigned
        /// worker has a pending cancellation; the load methods pass it on to their caller as a
        /// Cancel error.
        /// </summary>
        public void StoreProcessing(ProcessType value, int index)
        {
            //（ファイルリーディング中）
            if (_bWorker != null)
            {
                if (_bWorker.CancellationPending == true)
                {
                    // ファイルストア中止
                    throw new StoreDataException(StoreError.Cancel);
                }
            }
        }
        #endregion
    }
}
