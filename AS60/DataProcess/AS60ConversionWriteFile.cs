/*
 * Writes the stored measurement file that AS60ConversionReadFile reads back. SaveToFile must run
 * first: it creates or truncates the file and writes the 16-byte header. After that, each
 * WriteItem or WriteItemCutDown call appends one record. DataCountReWrite can patch the header's
 * record count later, and Close flushes and releases the stream. The store type fixed in
 * SaveToFile decides whether each value is written as an Int16 (dB) or a Single (EU).
 */
using System;
using System.IO;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    public class AS60ConversionWriteFile
    {
        #region メンバー変数
        private FileStream _wfs;
        private BinaryWriter _binWriter;
        private Int64 _SeekPos;
        private char[] ProgramName = new char[6];
        private char[] ProgramVersion = new char[3];
        private StoreDataType _StoreType;
        #endregion

        #region ユニークなファイル名とストア形式を指定して、バイナリーファイルを作成し、ヘッダを書き込みます。
        
        public bool SaveToFile(String fileName, StoreDataType storeType, int dataItemCount, Int64 dataCount)
        {
            try
            {
                 //格納用ファイルの作成
                _wfs = new FileStream(fileName, FileMode.Create, FileAccess.Write);

                if (_wfs == null)
                {
                    return false;
                }

                _binWriter = new BinaryWriter(_wfs);

                _StoreType = storeType;

                #region プログラム名/バージョンの書き込み
                //プログラム名/バージョンの書き込み
                String pName = "AS-60 ";
                // Six ASCII characters, one byte each under the writer's default UTF-8 encoding,
                // fill header offsets 0 to 5.
                ProgramName = pName.ToCharArray(0, pName.Length);
                _binWriter.Write(ProgramName, 0, 6);

                String pVersion = "3.3.0";
                string[] pVersionSplt = pVersion.Split('.');

                short pVersionN = Convert.ToInt16(pVersionSplt[0], 10);
                // Each version part becomes one character whose code is that number, so "3.3.0"
                // writes codes 3, 3 and 0 at offsets 6 to 8.
                ProgramVersion[0] = Convert.ToChar(pVersionN);
                pVersionN = Convert.ToInt16(pVersionSplt[1], 10);
                ProgramVersion[1] = Convert.ToChar(pVersionN);
                pVersionN = Convert.ToInt16(pVersionSplt[2], 10);
                ProgramVersion[2] = Convert.ToChar(pVersionN);
                _binWriter.Write(ProgramVersion);
        
                #endregion

                // The store-type byte sits at offset 9, then the Int16 item count at 10 and the
                // UInt32 record count at 12, ending the header at 16 where records begin; a
                // dataCount above UInt32.MaxValue is truncated to 32 bits.
                _binWriter.Write((byte)_StoreType);								// ９：格納形式(0:dB 1:EU)

                //データチャンネル数の書き込み
                _binWriter.Write((short)dataItemCount);							// １０：データアイテム数(データ以外)

                //データ件数の書き込み
                _binWriter.Write((UInt32)dataCount);							// １２：データ件数

            }
            catch
            {
                // On failure the writer may be unset, so the write methods must not be called
                // afterwards.
                return false;
            }

            return true;
        }

        #endregion

        #region 現在のファイルにストリームを書き込みます。

        /// <summary>
        /// Writes a full record in the order ReadItem expects: event time, measurement ticks, one
        /// value per CalcItems entry, supplement. The CalcItems count must equal the number of
        /// values the reader will read, or later records fall out of alignment.
        /// </summary>
        public void WriteItem(AS60ConversionItem value)
        { 

            //イベント時刻
            _binWriter.Write(value.EventDateTime.ToBinary());

            //測定時間の書き込み
            _binWriter.Write(value.MeasTime.Ticks);//64bit

            //100msec毎のデータの格納
            foreach (AS60ConversionItems Items in value.CalcItems)
            {
                if (_StoreType == StoreDataType.dB)
                {
                    // dB storage narrows each value to Int16 through Common; EU keeps the full
                    // Single.
                    _binWriter.Write(Common.WriteSingletoInt16(Items.Value));//INT16
                }
                else
                {
                    _binWriter.Write(Items.Value);//Single
                }
            }

            //補足の格納
            Int16 supl;
            supl = (Int16)value.Supplement;
            _binWriter.Write(supl);									// 補足
        }

        public void Flush()
        {
            _binWriter.Flush();
        }

        /// <summary>
        /// Cut-down record: event time and values only, matching ReadItemCutDown.
        /// </summary>
        public void WriteItemCutDown(AS60ConversionItem value)
        {

            //イベント時刻
            _binWriter.Write(value.EventDateTime.ToBinary());

            //100msec毎のデータの格納
            foreach (AS60ConversionItems Items in value.CalcItems)
            {
                if (_StoreType == StoreDataType.dB)
                {
                    _binWriter.Write(Common.WriteSingletoInt16(Items.Value));//INT16
                }
                else
                {
                    _binWriter.Write(Items.Value);//Single
                }
            }
        }

        #endregion

        #region データ件数の書き直し
        // (通算)データ件数の書き直し
        public void DataCountReWrite(Int64 mergeDataCount)
        {
            // Offset 12 is where SaveToFile wrote the UInt32 record count.
            _SeekPos = 12;
            _binWriter.BaseStream.Seek(_SeekPos, SeekOrigin.Begin);
            _binWriter.Write((UInt32)mergeDataCount);
            // Returning to the end keeps later writes appending; without it the next record would
            // overwrite the bytes from offset 16.
            _binWriter.BaseStream.Seek(0, SeekOrigin.End);

        }
        #endregion

        #region ストリームを閉じます。
        /// <summary>
        /// Returns false when the last flush or the release fails, as when the disk is full.
        /// </summary>
        public bool Close()
        {
            try
            {
                if (_binWriter != null)
                {
                    _binWriter.Close();
                }

                if (_wfs != null)
                {
                    _wfs.Close();
                    _wfs.Dispose();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

    }
}
