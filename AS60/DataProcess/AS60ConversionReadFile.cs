/*
 * Reads back a stored measurement file. LoadFromFile must succeed first: it parses the header and
 * leaves the reader at the first record. The header holds six name characters, three version
 * characters, a store-type byte, an Int16 item count and a 32-bit record count. Callers then
 * position with SeekPos for full records or SeekCutDownPos for cut-down records, and read with the
 * matching ReadItem or ReadItemCutDown. ReadData, shared by both readers, decodes the values as
 * Int16 dB values or Single EU values.
 */
using System;
using System.IO;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    public class AS60ConversionReadFile
    {
        #region メンバー変数
        /// <summary>
        /// Null until LoadFromFile opens it; SeekPos, SeekCutDownPos and both read methods return
        /// early while it is null.
        /// </summary>
        private FileStream _rfs;
        private Int64 _DataCount;
        private Int64 _SeekPos;
        private StoreDataType _StoreType;
        /// <summary>
        /// The seek methods size each record with this header count, while ReadData reads one value
        /// per DisplayData entry before the first NoData, so the two must match for reads to stay
        /// aligned.
        /// </summary>
        private int _DataItemCount;
        private BinaryReader _binReader;
        private char[] _ProgramName = new char[6];
        private char[] _ProgramVersion = new char[3];
        private DisplayData _DataItem;

        #endregion

        #region 指定したバイナリーファイルからヘッダ情報を読み込みます。
        public bool LoadFromFile(string storeFileName, DisplayData dataItem)
        {
            _DataItem = dataItem;

            try
            {
                //格納用ファイルのオープン
                _rfs = new FileStream(storeFileName, FileMode.Open, FileAccess.Read);

                if (_rfs != null)
                {
                   _binReader = new BinaryReader(_rfs);

                    _ProgramName = _binReader.ReadChars(6);
                    _ProgramVersion = _binReader.ReadChars(3);

                    // Any byte other than the EU value is treated as dB storage.
                    _StoreType = StoreDataType.dB;
                    if (_binReader.ReadByte() == (byte)StoreDataType.EU)
                    {
                        _StoreType = StoreDataType.EU;
                    }

                    _DataItemCount = (int)_binReader.ReadInt16();					// データアイテム数
                    // The signed read is widened through UInt32, so bytes FF FF FF FF give
                    // 4294967295, not -1.
                    _DataCount = (Int64)((UInt32)(_binReader.ReadInt32()));		// データ数

                    return true;
                }

                return false;
            }
            catch
            {
                // Any failure, including a missing file or one shorter than the header, reports
                // false instead of throwing.
                return false;
            }
        }
        #endregion

        #region ファイルポインター移動確認
        public bool FileEOF()
        {
            // Requires a successful LoadFromFile; it becomes true once the reader has consumed the
            // last byte.
            if (_rfs.Length == _rfs.Position)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region ファイルポインター移動
        public void SeekPos(Int64 startIndex)
        {
            if (_rfs == null)
            {
                return;
            }

            // Records start right after the 16-byte header, so index 0 lands at offset 16.
            _SeekPos = 16;

            if (_StoreType == StoreDataType.dB)
            {
                // A dB record is two Int64 times (16 bytes), one Int16 per item and an Int16
                // supplement; with 10 items, index 3 gives 16 + (16 + 20 + 2) × 3 = 130.
                _SeekPos = _SeekPos + ((16 + _DataItemCount * 2 + 2) * startIndex);
            }
            else
            {
                Int64 lLimit = 0;

                lLimit = _DataItemCount * 4;
                // EU values are four-byte Singles: with 10 items a record is 40 + 18 = 58 bytes,
                // so index 3 starts at 16 + 174 = 190.
                lLimit = lLimit + 8 + 8 + 2;

                _SeekPos = _SeekPos + (lLimit * startIndex);

            }

            _binReader.BaseStream.Seek(_SeekPos, SeekOrigin.Begin);
        }

        public void SeekCutDownPos(Int64 startIndex)
        {
            if (_rfs == null)
            {
                return;
            }

            _SeekPos = 16;

            if (_StoreType == StoreDataType.dB)
            {
                // Cut-down records hold only the Int64 event time and the values; dB with 10 items
                // is 28 bytes, so index 3 starts at 100.
                _SeekPos = _SeekPos + ((8 + _DataItemCount * 2) * startIndex);
            }
            else
            {
                Int64 lLimit = 0;

                lLimit = _DataItemCount * 4;
                lLimit = lLimit + 8;

                _SeekPos = _SeekPos + (lLimit * startIndex);

            }

            _binReader.BaseStream.Seek(_SeekPos, SeekOrigin.Begin);
        }
        #endregion

        #region 測定データの読み込み

        /// <summary>
        /// Appends one value per DisplayData entry in order, stopping at the first NoData entry
        /// without reading further bytes.
        /// </summary>
        private void ReadData(AS60ConversionItem value)
        {
            if (_StoreType == StoreDataType.dB)
            {
                for (int i = 0; i < _DataItem.Count; i++)
                {
                    if (_DataItem[i].Index == DataKind.NoData)
                    {
                        return;
                    }

                    //dBデータで格納している場合は、クラス内でSingleに変換する
                    value.Add(_DataItem[i].Index, _DataItem[i].Octave, Common.ReadInt16toSingle(_binReader.ReadInt16()));
                }
            }
            else
            {
                for (int i = 0; i < _DataItem.Count; i++)
                {
                    if (_DataItem[i].Index == DataKind.NoData)
                    {
                        return;
                    }

                    value.Add(_DataItem[i].Index, _DataItem[i].Octave, _binReader.ReadSingle());
                }
            }
        }

        #endregion

        #region 指定したバイナリーファイルから指定行を読み込みます。

        /// <summary>
        /// Reads event time then values, with no measurement time or supplement; returns null when
        /// no file is open.
        /// </summary>
        public AS60ConversionItem ReadItemCutDown()
        {
            AS60ConversionItem item = new AS60ConversionItem();

            if (_rfs == null)
            {
                return null;
            }
            
            item.EventDateTime= DateTime.FromBinary(_binReader.ReadInt64());
            ReadData(item);
           
            return item;
        }

        public AS60ConversionItem ReadItem()
        {
            AS60ConversionItem item = new AS60ConversionItem();
        
            if (_rfs == null)
            {
                return null;
            }

            // Field order must match WriteItem: event time, measurement ticks, values, supplement.
            item.EventDateTime = DateTime.FromBinary(_binReader.ReadInt64());				// イベント時刻
            item.MeasTime = TimeSpan.FromTicks(_binReader.ReadInt64());					// 測定時間
            ReadData(item);
                  
            item.Supplement = (DataSup)_binReader.ReadInt16();							// 補足

            return item;
        }
        #endregion

        #region ストリームを閉じます。
        public void Close()
        {
            // Exceptions are swallowed, so Close after a LoadFromFile that never created the
            // reader returns quietly.
            try
            {
                _binReader.Close();
                _rfs.Close();
                _rfs.Dispose();
            }
            catch
            {
            }
        }
        #endregion

        #region プロパティ
        public Int64 DataCount
        {
            get { return _DataCount; }
        }

        public int DataItemCount
        {
            get { return _DataItemCount; }
        }

        public StoreDataType StoreType
        {
            get { return _StoreType; }
        }
        #endregion

    }
}
