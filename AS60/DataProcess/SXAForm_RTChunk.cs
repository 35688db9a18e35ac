/*
 * Reads the RIFF-style chunk structure of a binary measurement file. SXA1RTChunk holds the shared
 * header reader, and each derived chunk class calls it before reading its own fixed-width fields
 * from the same BinaryReader. SXA1RTCSET also reads one SXA1RTCSETItem per equipped channel right
 * after its own fields. SXA1RTData reads only the header and derives a sample count from the chunk
 * size. The caller sets the order by calling each chunk's BinaryRead with the stream at that
 * chunk's start; nothing seeks, so each read leaves the stream where it stopped.
 */
using System.Collections.Generic;
using Drameza.ELVERIX.AS60.DataProcess;
using System.IO;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// チャンクの基底クラスです
    /// </summary>
    public class SXA1RTChunk
    {
        /// <summary>チャンクサイズ</summary>
        protected int _ChunkSize;
        /// <summary>チャンク毎のバイナリ値の読み込み処理</summary>
        public void BinaryReadChunk(BinaryReader br)
        {
            // The header is four characters of ID followed by a 32-bit little-endian payload size.
            // Derived classes rely on the stream sitting right after these two fields when their
            // own reads begin, and SXA1RTData and SXA1RTPadiInformation use _ChunkSize directly.
            this._ChunkID = br.ReadChars(4);
            this._ChunkSize = br.ReadInt32();
        }

        /// <summary>チャンクID</summary>
        protected char[] _ChunkID = new char[4];
    }

    /// <summary>
    /// RIFFチャンク情報クラスです
    /// </summary>
    public class SXA1RTRIFF : SXA1RTChunk
    {
        /// <summary>タイプ</summary>
        private char[] _riffType = new char[4];

        /// <summary>バイナリ値の読み込み処理</summary>
        /// <param name="br">BinaryReaderクラス</param>
        public void BinaryRead(BinaryReader br)
        {
            BinaryReadChunk(br);	// チャンクの読み込み処理
            // Only a four-character type follows the header, so this chunk takes the header plus
            // four characters.
            this._riffType = br.ReadChars(4);
        }
    }

    /// <summary>
    /// TYPEチャンク情報クラスです
    /// </summary>
    public class SXA1RTType : SXA1RTChunk
    {
        /// <summary>ファイルタイプ文字列</summary>
        private char[] _FileType = new char[8];
        /// <summary>リビジョン</summary>
        private ushort _FileRevision;
        /// <summary>予約</summary>
        private char[] _Reserved = new char[6];

        /// <summary>バイナリ値の読み込み処理</summary>
        /// <param name="br">BinaryReaderクラス</param>
        public void BinaryRead(BinaryReader br)
        {
            BinaryReadChunk(br);	// チャンクの読み込み処理
            // Eight characters of file type, an unsigned 16-bit revision and six reserved
            // characters follow the header, in this order.
            this._FileType = br.ReadChars(8);
            this._FileRevision = br.ReadUInt16();
            this._Reserved = br.ReadChars(6);
        }
    }

    /// <summary>
    /// CSETチャンク情報クラスです
    /// </summary>
    public class SXA1RTCSET : SXA1RTChunk
    {
        /// <summary>プロダクト・タイプ</summary>
        private char[] _ProductType = new char[12];
        /// <summary>測定のシリアルナンバー</summary>
        private ushort _RepeatSerialNumber;
        /// <summary>ファイルのシリアルナンバー</summary>
        private ushort _FileSerialNumber;
        /// <summary>測定開始日時</summary>
        private long _StartTime;
        /// <summary>実際の測定時間</summary>
        private long _ActualRecordTime;
        /// <summary>測定ユニットのチャンネル数</summary>
        private short _UnitEquippedChannel;
        /// <summary>本体で有効なチャンネル数</summary>
        private short _TotalEnabledChannels;
        /// <summary>チャンク情報の編集回数</summary>
        private ushort _EditFlag;
        /// <summary>配列番号</summary>
        private short _UnitID;
        /// <summary>機種名</summary>
        private char[] _UnitName = new char[40];
        /// <summary>機種</summary>
        private char[] _UnitType = new char[8];
        /// <summary>機種概略</summary>
        private char[] _UnitSerialNumber = new char[16];
        /// <summary>
        /// These version fields are read as raw bytes with ReadBytes, not as characters, so their
        /// four values are kept exactly as stored.
        /// </summary>
        private byte[] _UnitCPUVersion = new byte[4];
        private byte[] _UnitDSPVersion = new byte[4];
        private byte[] _UnitCPLDVersion = new byte[4];
        private byte[] _UnitSubMiconVersion = new byte[4];
        /// <summary>トリガモード</summary>
        private short _TriggerMode;
        /// <summary>トリガソース</summary>
        private short _TriggerSource;
        /// <summary>トリガチャンネル</summary>
        private short _TriggerChannel;
        /// <summary>トリガレベル(波形)</summary>
        private int _TriggerLevelWave;
        /// <summary>トリガレベル(テコ)</summary>
        private short _TriggerLevel;
        /// <summary>トリガレベル(テコ)</summary>
        private int _TriggerLevelTacho;
        /// <summary>トリガスロープ</summary>
        private short _TriggerSlope;
        /// <summary>トリガ開始日</summary>
        private long _TriggerStartDateTime;
        /// <summary>トリガ終了日</summary>
        private long _TriggerStopDateTime;
        /// <summary>トリガインターバル</summary>
        private int _TriggerInterval;
        /// <summary>予約</summary>
        private char[] _Reserved = new char[22];
        /// <summary>測定周波数域を定義するフレバ</summary>
        private short _MeasureFrequencyRange;
        /// <summary>測定周波数域を定義するフレバの分類</summary>
        private short _MeasureFrequencyRatio;
        /// <summary>回転数測定のコーデック設定</summary>
        private short _TachoCodecMode;
        /// <summary>リアルタイムの同期設定項目</summary>
        private short _SynchronousMode;

        /// <summary>
        /// Filled by BinaryRead, with one entry per equipped channel in file order, and reached
        /// through this class's indexer.
        /// </summary>
        private List<SXA1RTCSETItem> _Items = new List<SXA1RTCSETItem>();

        /// <summary>バイナリ値の読み込み処理</summary>
        /// <param name="br">BinaryReaderクラス</param>
        public void BinaryRead(BinaryReader br)
        {
            // The header comes first, then the unit fields in the order below. _Reserved is
            // declared among the trigger fields but read after _SynchronousMode, and it is this
            // read sequence that defines the layout.
            BinaryReadChunk(br);	// チャンクの読み込み処理
            this._ProductType = br.ReadChars(12);
            this._RepeatSerialNumber = br.ReadUInt16();
            this._FileSerialNumber = br.ReadUInt16();
            this._StartTime = br.ReadInt64();
            this._ActualRecordTime = br.ReadInt64();
            this._UnitEquippedChannel = br.ReadInt16();
            this._TotalEnabledChannels = br.ReadInt16();
            this._EditFlag = br.ReadUInt16();
            this._UnitID = br.ReadInt16();
            this._UnitName = br.ReadChars(40);
            this._UnitType = br.ReadChars(8);
            this._UnitSerialNumber = br.ReadChars(16);
            this._UnitCPUVersion = br.ReadBytes(4);
            this._UnitDSPVersion = br.ReadBytes(4);
            this._UnitCPLDVersion = br.ReadBytes(4);
            this._UnitSubMiconVersion = br.ReadBytes(4);
            this._TriggerMode = br.ReadInt16();
            this._TriggerSource = br.ReadInt16();
            this._TriggerChannel = br.ReadInt16();
            this._TriggerLevelWave = br.ReadInt32();
            this._TriggerLevel = br.ReadInt16();
            this._TriggerLevelTacho = br.ReadInt32();
            this._TriggerSlope = br.ReadInt16();
            this._TriggerStartDateTime = br.ReadInt64();
            this._TriggerStopDateTime = br.ReadInt64();
            this._TriggerInterval = br.ReadInt32();
            this._MeasureFrequencyRange = br.ReadInt16();
            this._MeasureFrequencyRatio = br.ReadInt16();
            this._TachoCodecMode = br.ReadInt16();
            this._SynchronousMode = br.ReadInt16();
            this._Reserved = br.ReadChars(22);

            // CSET_ITEM読み込み
            for (int i = 0; i < this._UnitEquippedChannel; i++)
            {
                // The loop count is the UnitEquippedChannel value just read, so the channel
                // records must follow the reserved block directly; a value of 0 or less adds no
                // items. Each item takes its own fixed-size record. Items are appended, so a
                // second BinaryRead on the same object adds to the earlier entries.
                SXA1RTCSETItem chSetItem = new SXA1RTCSETItem();
                chSetItem.BinaryRead(br);
                this._Items.Add(chSetItem);
            }
        }

        public long StartTime { get { return _StartTime; } }                            // 測定開始日時
        public long ActualRecordTime { get { return _ActualRecordTime; } }              // 実際の測定時間
        public short UnitEquippedChannel { get { return _UnitEquippedChannel; } }        // 測定ユニットのチャンネル数
        public short TotalEnabledChannels { get { return _TotalEnabledChannels; } }     // 本体で有効なチャンネル数
        /// <summary>
        /// Returns the 16-bit unit ID as decimal text, for example 3 becomes "3".
        /// </summary>
        public string UnitID { get { return (_UnitID.ToString()); } }                   // ユニットID
        public short TriggerMode { get { return _TriggerMode; } }                       // トリガモード
        public short TriggerSource { get { return _TriggerSource; } }                   // トリガソース
        public int TriggerInterval { get { return _TriggerInterval; } }                 // トリガインターバル
        /// <summary>
        /// Builds a string from all 40 characters as read, so any padding characters in the data
        /// stay part of the result.
        /// </summary>
        public string UnitName { get { return (new string(_UnitName)); } }              // 機種名
        public string UnitSerialNumber { get { return (new string(_UnitSerialNumber)); } }  // 機種概略

        public SXA1RTCSETItem this[int index]
        {
            get
            {
                // The index is the channel's position in file order, starting at 0; out-of-range
                // values throw ArgumentOutOfRangeException.
                return (_Items[index]);
            }
            set
            {
                _Items[index] = value;
            }
        }
    }

    /// <summary>
    /// CSET_ITEM情報を管理するクラスです
    /// </summary>
    public class SXA1RTCSETItem
    {
        /// <summary>チャンネル名</summary>
        private char[] _ChName = new char[40];
        /// <summary>チャンネル番号</summary>
        private short _ChNumber;
        /// <summary>チャンネル利用フラグ</summary>
        private short _ChEnabled;
        /// <summary>チャンネル演算フラグ</summary>
        private short _ChMeasureEnabled;
        /// <summary>Transducer Sensor Type</summary>
        private short _ChSensorType;
        /// <summary>チャンネルレンジ</summary>
        private short _ChInputRange;
        /// <summary>カップリング状態</summary>
        private short _ChCoupling;
        /// <summary>CCLD</summary>
        private short _ChCCLD;
        /// <summary>極性反転</summary>
        private short _ChInversion;
        /// <summary>HPFカットオフ周波数</summary>
        private short _ChHPFCutoffFrequency;
        /// <summary>LPFカットオフ周波数</summary>
        private short _ChLPFCutoffFrequency;
        /// <summary>Transducer Sensor 単位</summary>
        private char[] _ChMeasurementUnit = new char[8];
        /// <summary>チャンネルビット単位</summary>
        private double _ChValuePerBit;
        /// <summary>ボルト単位</summary>
        private double _ChValuePerVolt;
        /// <summary>オフセット値</summary>
        private double _ChOffsetValue;
        /// <summary>dB基準値</summary>
        private double _ChZerodBReference;
        /// <summary>Overload,Engineering Unit</summary>
        private ushort _ChOverload;
        /// <summary>Discontinuous Report</summary>
        private ushort _ChDiscontinuous;
        /// <summary>予約</summary>
        private char[] _Reserved = new char[10];

        /// <summary>バイナリ値の読み込み処理</summary>
        /// <param name="br">BinaryReaderクラス</param>
        public void BinaryRead(BinaryReader br)
        {
            // A channel record has no chunk header. It holds a 40-character name, ten 16-bit
            // settings, an 8-character unit, four doubles, two unsigned 16-bit values and 10
            // reserved characters, read in exactly this order.
            this._ChName = br.ReadChars(40);
            this._ChNumber = br.ReadInt16();
            this._ChEnabled = br.ReadInt16();
            this._ChMeasureEnabled = br.ReadInt16();
            this._ChSensorType = br.ReadInt16();
            this._ChInputRange = br.ReadInt16();
            this._ChCoupling = br.ReadInt16();
            this._ChCCLD = br.ReadInt16();
            this._ChInversion = br.ReadInt16();
            this._ChHPFCutoffFrequency = br.ReadInt16();
            this._ChLPFCutoffFrequency = br.ReadInt16();
            this._ChMeasurementUnit = br.ReadChars(8);
            this._ChValuePerBit = br.ReadDouble();
            this._ChValuePerVolt = br.ReadDouble();
            this._ChOffsetValue = br.ReadDouble();
            this._ChZerodBReference = br.ReadDouble();
            this._ChOverload = br.ReadUInt16();
            this._ChDiscontinuous = br.ReadUInt16();
            this._Reserved = br.ReadChars(10);
        }

        /// <summary>チャンネル名</summary>
        public string ChName { get { return (new string(_ChName)); } }
    }

    /// <summary>
    /// Dataチャンク情報クラスです
    /// </summary>
    public class SXA1RTData : SXA1RTChunk
    {
        /// <summary>サンプル数</summary>
        private int _Count;

        /// <summary>サンプル数</summary>
        public int Count { get { return this._Count; } }

        /// <summary>バイナリ値の読み込み処理</summary>
        /// <param name="br">BinaryReaderクラス</param>
        public void BinaryRead(BinaryReader br)
        {
            BinaryReadChunk(br);	// チャンクの読み込み処理
            // The payload bytes count as 16-bit samples, so the size is halved with integer
            // division: 1000 bytes give 500 samples, and 1001 also give 500. The payload itself is
            // not read here, so the stream stays right after the header.
            this._Count = this._ChunkSize / 2;
        }
    }

    /// <summary>
    /// PadiInformation
    /// </summary>
    public class SXA1RTPadiInformation : SXA1RTChunk
    {
        /// <summary>ノイズ</summary>
        private char[] _Data;

        /// <summary>バイナリ値の読み込み処理</summary>
        /// <param name="br">BinaryReaderクラス</param>
        public void BinaryRead(BinaryReader br)
        {
            BinaryReadChunk(br);	// チャンクの読み込み処理
            _Data = new char[_ChunkSize];
            // Takes ChunkSize characters to move past the chunk body. ReadChars returns a new
            // array, shorter if the stream ends early, and that array replaces the buffer
            // allocated on the previous line.
            this._Data = br.ReadChars(this._ChunkSize);
        }
    }
}
