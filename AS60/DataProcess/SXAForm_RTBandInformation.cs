/*
 * Reads band-analysis records from a binary measurement file into objects: a band information
 * chunk, per-channel band settings, and long and short measurement items for the main and band
 * channels. Each type has a BinaryRead method that pulls fixed-width little-endian fields from a
 * BinaryReader in a set order, so the read sequence defines the record layout. The caller must
 * place the stream at the start of each record and call BinaryRead once per record. Within this
 * file, only SXA1RTBandInformation reads a chunk header first, through its base class. The four
 * item readers take a flag that decides whether a leading 16-bit field is present.
 * SXA1DataKindList is a thin indexed wrapper over a list of DataKind values.
 */
using System.Collections.Generic;
using System.IO;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// バンド情報チャンククラスです
    /// </summary>
    public class SXA1RTBandInformation : SXA1RTChunk
    {
        /// <summary>データ種別</summary>
        private short _DataType;
        /// <summary>保存間隔</summary>
        private int _StoreInterval;
        /// <summary>演算間隔</summary>
        private int _CalculationInterval;
        /// <summary>データ取得制限時間(sec)</summary>
        private int _LimitTime;
        /// <summary>データ取得制限回数</summary>
        private int _LimitCount;
        /// <summary>Pre/Post time</summary>
        private short _PrePostTime;
        /// <summary>Lp bandのトリガレベル</summary>
        private short _TriggerLevelLpBand;
        /// <summary>どのバンドのトリガをかけるか</summary>
        private short _TriggerBand;
        /// <summary>予約</summary>
        private char[] _Reserved = new char[24];

        /// <summary>データ種別</summary>
        public short DataType
        {
            get { return this._DataType; }
            set { this._DataType = value; }
        }

        /// <summary>保存間隔</summary>
        public int StoreInterval
        {
            get { return this._StoreInterval; }
            set { this._StoreInterval = value; }
        }

        /// <summary>演算間隔</summary>
        public int CalculationInterval
        {
            // Read-only: within this class the field is assigned only in BinaryRead, so the value
            // always comes from the file and callers cannot change it.
            get { return this._CalculationInterval; }
        }

        /// <summary>データ取得制限時間(sec)</summary>
        public int LimitTime
        {
            get { return this._LimitTime; }
            set { this._LimitTime = value; }
        }

        /// <summary>データ取得制限回数</summary>
        public int LimitCount
        {
            get { return this._LimitCount; }
            set { this._LimitCount = value; }
        }

        /// <summary>Pre/Post time</summary>
        public short PrePostTime
        {
            get { return this._PrePostTime; }
            set { this._PrePostTime = value; }
        }

        /// <summary>Lp bandのトリガレベル</summary>
        public short TriggerLevelLpBand
        {
            get { return this._TriggerLevelLpBand; }
            set { this._TriggerLevelLpBand = value; }
        }

        /// <summary>どのバンドのトリガをかけるか</summary>
        public short TriggerBand
        {
            get { return this._TriggerBand; }
            set { this._TriggerBand = value; }
        }

        /// <summary>バイナリ値の読み込み処理</summary>
        /// <param name="br">BinaryReaderクラス</param>
        public void BinaryRead(BinaryReader br)
        {
            // The base reader takes the 4-character chunk ID and the 32-bit chunk size first,
            // which leaves the stream at the first payload field. Reading the fields before this
            // would shift every value by the width of the header.
            this.BinaryReadChunk(br);	// チャンクの読み込み処理
            // The payload starts with a 16-bit data type, then two 32-bit intervals, then two
            // 16-bit values, 14 bytes in all (2 + 4 + 4 + 2 + 2) before the reserved block. Each
            // read advances the stream, so swapping two lines swaps which bytes land in which
            // field.
            this._DataType = br.ReadInt16();
            this._StoreInterval = br.ReadInt32();
            this._CalculationInterval = br.ReadInt32();
            this._PrePostTime = br.ReadInt16();
            this._TriggerLevelLpBand = br.ReadInt16();
            // The reserved block is read so the stream moves past it. ReadChars returns a new
            // array that replaces the 24-element initial one, and that array is shorter if the
            // stream ends early.
            this._Reserved = br.ReadChars(24);
        }
    }

    /// <summary>
    /// バンド情報のチャンネル情報を管理するクラスです
    /// </summary>
    public class SXA1RTBandChInformation
    {
        /// <summary>1オクターブモード/1/3オクターブモード</summary>
        private short _OctaveMode;
        /// <summary>バンド演算の周波数補正種別</summary>
        private short _BandFreqencyWeighting;
        /// <summary>バンド演算の時間補正種別</summary>
        private short _BandTimeWeighting;
        /// <summary>Lmaxのみ：周波数演算か時間演算取得かの設定</summary>
        private short _LmaxType;
        /// <summary>測定するバンド数</summary>
        private short _BandNumber;
        /// <summary>測定開始band番号（下限）</summary>
        private short _BandLower;
        /// <summary>測定終了band番号（上限）</summary>
        private short _BandUpper;
        /// <summary>SLMのメインの周波数補正</summary>
        private short _SLMFreqencyWeightingMain;
        /// <summary>SLMのサブの周波数補正</summary>
        private short _SLMFreqencyWeightingSub;
        /// <summary>SLMのメインの時間補正</summary>
        private short _SLMTimeWeightingMain;
        /// <summary>SLMのサブの時間補正</summary>
        private short _SLMTimeWeightingSub;
        /// <summary>POA演算設定バンド番号（下限）</summary>
        private short _POABandLower;
        /// <summary>POA演算設定バンド番号（上限）</summary>
        private short _POABandUpper;
        /// <summary>SLM ＬＮ演算モードかパーセンタイル演算モードか</summary>
        private short _SLMLnMode;
        /// <summary>SLM L palmax /SLM Pdn band5：Percentile1 (%)</summary>
        private short _SLMPercentile1;
        /// <summary>SLM L palmin /SLM Pdn band6：Percentile2 (%)</summary>
        private short _SLMPercentile2;
        /// <summary>SLM L paeq/SLM Pdn band7：Percentile3 (%)</summary>
        private short _SLMPercentile3;
        /// <summary> SLM L pbeq/SLM Pdn band8：Percentile4 (%)</summary>
        private short _SLMPercentile4;
        /// <summary>SLM L pcmax/SLM Pdn band9：Percentile5 (%)</summary>
        private short _SLMPercentile5;
        /// <summary>予約</summary>
        private char[] _Reserved = new char[10];

        /// <summary>1オクターブモード/1/3オクターブモード</summary>
        public short OctaveMode
        {
            get { return this._OctaveMode; }
            set { this._OctaveMode = value; }
        }

        /// <summary>バンド演算の周波数補正種別</summary>
        public short BandFreqencyWeighting
        {
            get { return this._BandFreqencyWeighting; }
            set { this._BandFreqencyWeighting = value; }
        }

        /// <summary>バンド演算の時間補正種別</summary>
        public short BandTimeWeighting
        {
            get { return this._BandTimeWeighting; }
            set { this._BandTimeWeighting = value; }
        }

        /// <summary>Lmaxのみ：周波数演算か時間演算取得かの設定</summary>
        public short LmaxType
        {
            get { return this._LmaxType; }
            set { this._LmaxType = value; }
        }

        /// <summary>測定するバンド数</summary>
        public short BandNumber
        {
            get { return this._BandNumber; }
            set { this._BandNumber = value; }
        }

        /// <summary>測定開始band番号（下限）</summary>
        public short BandLower
        {
            get { return this._BandLower; }
            set { this._BandLower = value; }
        }

        /// <summary>測定終了band番号（上限）</summary>
        public short BandUpper
        {
            get { return this._BandUpper; }
            set { this._BandUpper = value; }
        }

        /// <summary>SLMのメインの周波数補正</summary>
        public short SLMFreqencyWeightingMain
        {
            get { return this._SLMFreqencyWeightingMain; }
            set { this._SLMFreqencyWeightingMain = value; }
        }

        /// <summary>SLMのサブの周波数補正</summary>
        public short SLMFreqencyWeightingSub
        {
            get { return this._SLMFreqencyWeightingSub; }
            set { this._SLMFreqencyWeightingSub = value; }
        }

        /// <summary>SLMのメインの時間補正</summary>
        public short SLMTimeWeightingMain
        {
            get { return this._SLMTimeWeightingMain; }
            set { this._SLMTimeWeightingMain = value; }
        }

        /// <summary>SLMのサブの時間補正</summary>
        public short SLMTimeWeightingSub
        {
            get { return this._SLMTimeWeightingSub; }
            set { this._SLMTimeWeightingSub = value; }
        }

        /// <summary>POA演算設定バンド番号（下限）</summary>
        public short POABandLower
        {
            get { return this._POABandLower; }
            set { this._POABandLower = value; }
        }

        /// <summary>POA演算設定バンド番号（上限）</summary>
        public short POABandUpper
        {
            get { return this._POABandUpper; }
            set { this._POABandUpper = value; }
        }

        /// <summary>SLM ＬＮ演算モードかパーセンタイル演算モードか</summary>
        public short SLMLnMode
        {
            get { return this._SLMLnMode; }
            set { this._SLMLnMode = value; }
        }

        /// <summary>SLM L palmax /SLM Pdn band5：Percentile1 (%)</summary>
        public short SLMPercentile1
        {
            get { return this._SLMPercentile1; }
            set { this._SLMPercentile1 = value; }
        }

        /// <summary>SLM L palmin /SLM Pdn band6：Percentile2 (%)</summary>
        public short SLMPercentile2
        {
            get { return this._SLMPercentile2; }
            set { this._SLMPercentile2 = value; }
        }

        /// <summary>SLM L paeq/SLM Pdn band7：Percentile3 (%)</summary>
        public short SLMPercentile3
        {
            get { return this._SLMPercentile3; }
            set { this._SLMPercentile3 = value; }
        }

        /// <summary> SLM L pbeq/SLM Pdn band8：Percentile4 (%)</summary>
        public short SLMPercentile4
        {
            get { return this._SLMPercentile4; }
            set { this._SLMPercentile4 = value; }
        }

        /// <summary>SLM L pcmax/SLM Pdn band9：Percentile5 (%)</summary>
        public short SLMPercentile5
        {
            get { return this._SLMPercentile5; }
            set { this._SLMPercentile5 = value; }
        }

        /// <summary>バイナリ値の読み込み処理</summary>
        /// <param name="br">BinaryReaderクラス</param>
        public void BinaryRead(BinaryReader br)
        {
            // No header is read here, unlike the chunk classes, so the stream must already sit at
            // the record start. Seventeen 16-bit values (34 bytes) are read in this order, then 10
            // reserved characters. The read order, not the field declaration order, fixes the
            // layout: for example, SLMLnMode is read directly after SLMTimeWeightingSub.
            this._OctaveMode = br.ReadInt16();
            this._BandFreqencyWeighting = br.ReadInt16();
            this._BandTimeWeighting = br.ReadInt16();
            this._LmaxType = br.ReadInt16();
            this._BandNumber = br.ReadInt16();
            this._BandLower = br.ReadInt16();
            this._BandUpper = br.ReadInt16();
            this._SLMFreqencyWeightingMain = br.ReadInt16();
            this._SLMFreqencyWeightingSub = br.ReadInt16();
            this._SLMTimeWeightingMain = br.ReadInt16();
            this._SLMTimeWeightingSub = br.ReadInt16();
            this._SLMLnMode = br.ReadInt16();
            this._SLMPercentile1 = br.ReadInt16();
            this._SLMPercentile2 = br.ReadInt16();
            this._SLMPercentile3 = br.ReadInt16();
            this._SLMPercentile4 = br.ReadInt16();
            this._SLMPercentile5 = br.ReadInt16();
            // The reserved characters are taken so the stream is left at whatever follows the
            // record. Their content is stored, but no property of this class exposes it.
            this._Reserved = br.ReadChars(10);
        }
    }

    /// <summary>ロング（長時間連続）測定Mainchデータを管理するクラス</summary> 
    public class SXA1RTLongMainItem
    {
        private short _InvalidSample;           // サンプル数（無効サンプル数+有効サンプル数）/Lmaxの時、無効サンプル数
        private short _AP_Main_Leq;             // Leq（A-特性　レベルポーズ）周波数補正　Dataは実効値
        private short _AP_Main_LE;              // LE（A-特性　レベルポーズ）時間積分レベルデータ　Dataは実効値
        private short _AP_Main_Lmax;            // Lmax（A-特性　レベルポーズ） 時間指数動特性レベルの最大値　サンプル数には、Lmaxを求めたサンプル数が設定される　Dataは時間重み付き指数動特性レベル（実効値）
        private short _AP_Main_Lmin;            // Lmin（A-特性　レベルポーズ）時間指数動特性レベルの最小値　サンプル数には、無効サンプル数と、Lminを求めたサンプル数が設定される　Dataは時間重み付き指数動特性レベル（実効値）
        private short _AP_Main_Lpeak;           // Lpeak（A-特性　レベルポーズ）　Dataはゲイン0dBの時の値（実効値では無い値）
        private short _AP_Main_LN1;             // LN1（A-特性　レベルポーズ）　設定されているパーセンタイルに対応する瞬時値レベルを出力する　Dataは瞬時値に対応するレベル
        private short _AP_Main_LN2;             // LN2（A-特性　レベルポーズ）　ＬＮ演算設定時は、サンプル数はレベルが入っている上限の個数を設定
        private short _AP_Main_LN3;             // LN3（A-特性　レベルポーズ）　パーセンタイル演算設定時はレベルの小さい方からのサンプル数を設定
        private short _AP_Main_LN4;             // LN4（A-特性　レベルポーズ）　 
        private short _AP_Main_LN5;             // LN5（A-特性　レベルポーズ）　 
        private short _POA_Main_Leq;            // Leq（C-特性　レベルポーズ）　Dataは実効値
        private short _POA_Main_LE;             // LE（C-特性　レベルポーズ）　Dataは実効値
        private short _POA_Main_Lmax;           // Lmax（C-特性　レベルポーズ）　サンプル数には、Lmaxを求めたサンプル数が設定される　Dataは時間重み付き指数動特性レベル（実効値）
        private short _POA_Main_LN1;            // LN1（C-特性　レベルポーズ）　設定されているパーセンタイルに対応する瞬時値レベルを出力する　Dataは瞬時値に対応するレベル
        private short _POA_Main_LN2;            // LN2（C-特性　レベルポーズ）　ＬＮ演算設定時は、サンプル数はレベルが入っている上限個数を設定　レベルの大きい方からの個数
        private short _POA_Main_LN3;            // LN3（C-特性　レベルポーズ）　パーセンタイル演算設定時はレベルの小さい方からのサンプル数を設定　
        private short _POA_Main_LN4;            // LN4（C-特性　レベルポーズ）　
        private short _POA_Main_LN5;            // LN5（C-特性　レベルポーズ）　 
        /// <summary>
        /// Initial value only; BinaryRead replaces it with the 44 characters read from the record.
        /// </summary>
        private char[] _Reserved = new char[44]; // 予約

        /// <summary>バイナリ値の読み込み処理</summary>
        /// <param name="br">BinaryReaderクラス</param>
        public void BinaryRead(BinaryReader br, bool invalidSampleRead)
        {
            // The flag decides the shape of the record. With true, the record starts with a 16-bit
            // count and the 18 level fields follow at byte offset 2. With false, the first 16-bit
            // value is AP_Main_Leq. A flag that does not match the data shifts every later field
            // by two bytes.
            if (invalidSampleRead)
            {
                this._InvalidSample = br.ReadInt16(); //Lmaxの時あり
            }
            // Ten AP values (Leq, LE, Lmax, Lmin, Lpeak, LN1 to LN5) come first, then eight POA
            // values with no Lmin or Lpeak, 36 bytes together.
            this._AP_Main_Leq = br.ReadInt16();
            this._AP_Main_LE = br.ReadInt16();
            this._AP_Main_Lmax = br.ReadInt16();
            this._AP_Main_Lmin = br.ReadInt16();
            this._AP_Main_Lpeak = br.ReadInt16();
            this._AP_Main_LN1 = br.ReadInt16();
            this._AP_Main_LN2 = br.ReadInt16();
            this._AP_Main_LN3 = br.ReadInt16();
            this._AP_Main_LN4 = br.ReadInt16();
            this._AP_Main_LN5 = br.ReadInt16();
            this._POA_Main_Leq = br.ReadInt16();
            this._POA_Main_LE = br.ReadInt16();
            this._POA_Main_Lmax = br.ReadInt16();
            this._POA_Main_LN1 = br.ReadInt16();
            this._POA_Main_LN2 = br.ReadInt16();
            this._POA_Main_LN3 = br.ReadInt16();
            this._POA_Main_LN4 = br.ReadInt16();
            this._POA_Main_LN5 = br.ReadInt16();
            // The 44 reserved characters end the record, so the stream then sits right after it.
            this._Reserved = br.ReadChars(44);
        }

        #region プロパティ
        /// <summary>無効サンプル数</summary>
        public short InvalidSample
        {
            // When BinaryRead ran with the flag false, this keeps its earlier value, which is 0 on
            // a new instance.
            get { return this._InvalidSample; }
            set { this._InvalidSample = value; }
        }

        /// <summary>Leq（A-特性　レベルポーズ）　Dataは実効値</summary>
        public short AP_Main_Leq
        {
            get { return this._AP_Main_Leq; }
            set { this._AP_Main_Leq = value; }
        }

        /// <summary>LE（A-特性　レベルポーズ　Dataは実効値</summary>
        public short AP_Main_LE
        {
            get { return this._AP_Main_LE; }
            set { this._AP_Main_LE = value; }
        }
        
        /// <summary>Lmax（A-特性　レベルポーズ）　Dataは時間重み付き指数動特性レベル（実効値）</summary>
        public short AP_Main_Lmax
        {
            get { return this._AP_Main_Lmax; }
            set { this._AP_Main_Lmax = value; }
        }

        /// <summary>Lmin（A-特性　レベルポーズ）　Dataは時間重み付き指数動特性レベル（実効値）</summary>
        public short AP_Main_Lmin
        {
            get { return this._AP_Main_Lmin; }
            set { this._AP_Main_Lmin = value; }
        }

        /// <summary>Lpeak（A-特性　レベルポーズ）　Dataはゲイン0dBの時の値（実効値では無い値）</summary>
        public short AP_Main_Lpeak
        {
            get { return this._AP_Main_Lpeak; }
            set { this._AP_Main_Lpeak = value; }
        }
        
        /// <summary>LN1（A-特性　レベルポーズ）　Dataは瞬時値に対応するレベル</summary>
        public short AP_Main_LN1
        {
            get { return this._AP_Main_LN1; }
            set { this._AP_Main_LN1 = value; }
        }

        /// <summary>LN2（A-特性　レベルポーズ）</summary>
        public short AP_Main_LN2
        {
            get { return this._AP_Main_LN2; }
            set { this._AP_Main_LN2 = value; }
        }

        /// <summary>LN3（A-特性　レベルポーズ）</summary>
        public short AP_Main_LN3
        {
            get { return this._AP_Main_LN3; }
            set { this._AP_Main_LN3 = value; }
        }

        /// <summary>LN4（A-特性　レベルポーズ）</summary>
        public short AP_Main_LN4
        {
            get { return this._AP_Main_LN4; }
            set { this._AP_Main_LN4 = value; }
        }

        /// <summary>LN5（A-特性　レベルポーズ）</summary>
        public short AP_Main_LN5
        {
            get { return this._AP_Main_LN5; }
            set { this._AP_Main_LN5 = value; }
        }

        /// <summary>Leq（C-特性　レベルポーズ）　Dataは実効値</summary>
        public short POA_Main_Leq
        {
            get { return this._POA_Main_Leq; }
            set { this._POA_Main_Leq = value; }
        }
        
        /// <summary>LE（C-特性　レベルポーズ　Dataは実効値</summary>
        public short POA_Main_LE
        {
            get { return this._POA_Main_LE; }
            set { this._POA_Main_LE = value; }
        }

        /// <summary>Lmax（C-特性　レベルポーズ）　Dataは時間重み付き指数動特性レベル（実効値）</summary>
        public short POA_Main_Lmax
        {
            get { return this._POA_Main_Lmax; }
            set { this._POA_Main_Lmax = value; }
        }

        /// <summary>LN1（C-特性　レベルポーズ）　Dataは瞬時値に対応するレベル</summary>
        public short POA_Main_LN1
        {
            get { return this._POA_Main_LN1; }
            set { this._POA_Main_LN1 = value; }
        }

        /// <summary>LN2（C-特性　レベルポーズ）</summary>
        public short POA_Main_LN2
        {
            get { return this._POA_Main_LN2; }
            set { this._POA_Main_LN2 = value; }
        }

        /// <summary>LN3（C-特性　レベルポーズ）</summary>
        public short POA_Main_LN3
        {
            get { return this._POA_Main_LN3; }
            set { this._POA_Main_LN3 = value; }
        }

        /// <summary>LN4（C-特性　レベルポーズ）</summary>
        public short POA_Main_LN4
        {
            get { return this._POA_Main_LN4; }
            set { this._POA_Main_LN4 = value; }
        }

        /// <summary>LN5（C-特性　レベルポーズ）</summary>
        public short POA_Main_LN5
        {
            get { return this._POA_Main_LN5; }
            set { this._POA_Main_LN5 = value; }
        }
        #endregion
    }

    ///<summary>ロング（長時間連続）測定Bandchデータを管理するクラス</summary>
    public class SXA1RTLongBandItem
    {
        /// <summary>無効サンプル数（無効サンプル数+有効サンプル数）/Lmaxの時、無効サンプル数</summary>
        private short _Overload;
        /// <summary>Leq（レベルポーズ）　Dataは実効値</summary>
        private short _BandLeq;
        /// <summary>LE（レベルポーズ）　Dataは実効値</summary>
        private short _BandLE;
        /// <summary>Lmax（レベルポーズ）　サンプル数には、Lmaxを求めたサンプル数が設定される　Dataは時間重み付き指数動特性レベル（実効値）</summary>
        private short _BandLmax;
        /// <summary>LN1（レベルポーズ）　設定されているパーセンタイルに対応する瞬時値レベルを出力する　Dataは瞬時値に対応するレベル</summary>
        private short _BandLN1;
        /// <summary>LN2（レベルポーズ）　ＬＮ演算設定時は、サンプル数はレベルが入っている上限の個数を設定</summary>
        private short _BandLN2;
        /// <summary>LN3（レベルポーズ）　パーセンタイル演算設定時はレベルの小さい方からのサンプル数を設定</summary>
        private short _BandLN3;
        /// <summary>LN4（レベルポーズ）　</summary>
        private short _BandLN4;
        /// <summary>LN5（レベルポーズ）　</summary>
        private short _BandLN5;

        /// <summary>バイナリ値の読み込み処理</summary>
        /// <param name="br">BinaryReaderクラス</param>
        public void BinaryRead(BinaryReader br, bool overloadRead)
        {
            // The leading-field rule matches the main item. True means a 16-bit value comes before
            // the levels, giving 18 bytes. False gives 16 bytes of eight levels. No reserved block
            // follows, so the stream ends right after BandLN5.
            if (overloadRead)
            {
                this._Overload = br.ReadInt16(); //Lmaxの時あり
            }
            // Leq, LE and Lmax are read first, then LN1 to LN5; this type has no Lmin, Lpeak or Lp
            // fields.
            this._BandLeq = br.ReadInt16();
            this._BandLE = br.ReadInt16();
            this._BandLmax = br.ReadInt16();
            this._BandLN1 = br.ReadInt16();
            this._BandLN2 = br.ReadInt16();
            this._BandLN3 = br.ReadInt16();
            this._BandLN4 = br.ReadInt16();
            this._BandLN5 = br.ReadInt16();
        }

        #region プロパティ

        /// <summary>無効サンプル数（無効サンプル数+有効サンプル数）/Lmaxの時、無効サンプル数</summary>
        public short Overload
        {
            // Assigned only when BinaryRead was called with true; otherwise it stays 0 on a new
            // instance.
            get { return this._Overload; }
            set { this._Overload = value; }
        }

        /// <summary>Leq（レベルポーズ）　Dataは実効値</summary> 
        public short BandLeq
        {
            get { return this._BandLeq; }
            set { this._BandLeq = value; }
        }
        
        /// <summary>LE（レベルポーズ）　Dataは実効値</summary>
        public short BandLE
        {
            get { return this._BandLE; }
            set { this._BandLE = value; }
        }
        
        /// <summary>Lmax（レベルポーズ）　サンプル数には、Lmaxを求めたサンプル数が設定される　Dataは時間重み付き指数動特性レベル（実効値）</summary>
        public short BandLmax
        {
            get { return this._BandLmax; }
            set { this._BandLmax = value; }
        }
        
        /// <summary>LN1（レベルポーズ）　設定されているパーセンタイルに対応する瞬時値レベルを出力する　Dataは瞬時値に対応するレベル</summary>
        public short BandLN1
        {
            get { return this._BandLN1; }
            set { this._BandLN1 = value; }
        }

        /// <summary>LN2（レベルポーズ）　ＬＮ演算設定時は、サンプル数はレベルが入っている上限の個数を設定</summary>
        public short BandLN2
        {
            get { return this._BandLN2; }
            set { this._BandLN2 = value; }
        }

        /// <summary>LN3（レベルポーズ）　パーセンタイル演算設定時はレベルの小さい方からのサンプル数を設定</summary>
        public short BandLN3
        {
            get { return this._BandLN3; }
            set { this._BandLN3 = value; }
        }

        /// <summary>LN4（レベルポーズ）</summary>
        public short BandLN4
        {
            get { return this._BandLN4; }
            set { this._BandLN4 = value; }
        }

        /// <summary>LN5（レベルポーズ）</summary>
        public short BandLN5        {
            get { return this._BandLN5; }
            set { this._BandLN5 = value; }
        }

        #endregion
    }

    /// <summary>ショート（小容量短時間測定）Mainchデータを管理するクラス</summary> 
    public class SXA1RTShortMainItem
    {
        /// <summary>サンプル数（有効サンプル数）</summary>
        private short _InvalidSample;
        /// <summary>Lp（A-特性）　Dataは実効値</summary>
        private short _AP_Main_Lp;
        /// <summary>Leq（A-特性）　Dataは実効値</summary>
        private short _AP_Main_Leq;
        /// <summary>Lmax（A-特性） サンプル数には、Lmaxを求めたサンプル数が設定される　Dataは時間重み付き指数動特性レベル（実効値）</summary>
        private short _AP_Main_Lmax;
        /// <summary>Lmin（A-特性） サンプル数には、Lminを求めたサンプル数が設定される　Dataは時間重み付き指数動特性レベル（実効値）</summary>
        private short _AP_Main_Lmin;
        /// <summary>Lpeak（A-特性） Dataはゲイン0dBの時の値（実効値では無い値）</summary>
        private short _AP_Main_Lpeak;

        /// <summary>Lp（C-特性）　Dataは実効値</summary>
        private short _POA_Main_Lp;
        /// <summary>Leq（C-特性）　Dataは実効値</summary>
        private short _POA_Main_Leq;
        /// <summary>Lmax（C-特性）　サンプル数中に、Lmaxを求めたサンプル数を設定　Dataは時間重み付き指数動特性レベル（実効値）</summary>
        private short _POA_Main_Lmax;
        /// <summary>予約</summary>
        private char[] _Reserved = new char[24];

        /// <summary>バイナリ値の読み込み処理</summary>
        /// <param name="br">BinaryReaderクラス</param>
        public void BinaryRead(BinaryReader br, bool overloadRead)
        {
            // With true, the first 16-bit value is stored in _InvalidSample. With false, the
            // record starts at AP_Main_Lp, so the flag must match the data or every later field
            // shifts by two bytes.
            if (overloadRead)
            {
                this._InvalidSample = br.ReadInt16(); //Lmaxの時あり
            }
            // Five AP values then three POA values are read, eight 16-bit reads or 16 bytes,
            // followed by 24 reserved characters. Compared with the long item, this one has an Lp
            // value but no LE or LN values.
            this._AP_Main_Lp = br.ReadInt16();
            this._AP_Main_Leq = br.ReadInt16();
            this._AP_Main_Lmax = br.ReadInt16();
            this._AP_Main_Lmin = br.ReadInt16();
            this._AP_Main_Lpeak = br.ReadInt16();
            this._POA_Main_Lp = br.ReadInt16();
            this._POA_Main_Leq = br.ReadInt16();
            this._POA_Main_Lmax = br.ReadInt16();
            // The reserved block is taken so the stream is left after the record.
            this._Reserved = br.ReadChars(24);
        }

        #region プロパティ
        /// <summary>サンプル数（無効サンプル数+有効サンプル数）/Lmaxの時、無効サンプル数</summary>
        public short InvalidSample
        {
            // Set only when BinaryRead got true; otherwise 0 on a new instance or the value from
            // an earlier read.
            get { return this._InvalidSample; }
            set { this._InvalidSample = value; }
        }

        /// <summary>Lp（A-特性） Dataは実効値</summary>
        public short AP_Main_Lp
        {
            get { return this._AP_Main_Lp; }
            set { this._AP_Main_Lp = value; }
        }

        /// <summary>Leq（A-特性） Dataは実効値</summary>
        public short AP_Main_Leq
        {
            get { return this._AP_Main_Leq; }
            set { this._AP_Main_Leq = value; }
        }
        
        /// <summary>Lmax（A-特性） サンプル数中に、Lmaxを求めたサンプル数を設定　Dataは時間重み付き指数動特性レベル（実効値）</summary>
        public short AP_Main_Lmax
        {
            get { return this._AP_Main_Lmax; }
            set { this._AP_Main_Lmax = value; }
        }

        /// <summary>Lmin（A-特性） Dataはサンプル数中に、Lminを求めたサンプル数設定　Dataは時間重み付き指数動特性レベル（実効値）</summary>
        public short AP_Main_Lmin
        {
            get { return this._AP_Main_Lmin; }
            set { this._AP_Main_Lmin = value; }
        }

        /// <summary>Lpeak（A-特性） Dataはゲイン0dBの時の値（実効値では無い値）</summary>
        public short AP_Main_Lpeak
        {
            get { return this._AP_Main_Lpeak; }
            set { this._AP_Main_Lpeak = value; }
        }
        
        /// <summary>Lp（C-特性） Dataは実効値</summary>
        public short POA_Main_Lp
        {
            get { return this._POA_Main_Lp; }
            set { this._POA_Main_Lp = value; }
        }
        
        /// <summary>Leq（C-特性） Dataは実効値</summary>
        public short POA_Main_Leq
        {
            get { return this._POA_Main_Leq; }
            set { this._POA_Main_Leq = value; }
        }

        /// <summary>Lmax（C-特性） サンプル数中に、Lmaxを求めたサンプル数を設定　Dataは時間重み付き指数動特性レベル（実効値）</summary>
        public short POA_Main_Lmax
        {
            get { return this._POA_Main_Lmax; }
            set { this._POA_Main_Lmax = value; }
        }
        #endregion
    }

    /// <summary>ショート（小容量短時間測定）のチャンネル情報を管理するクラス</summary>
    public class SXA1RTShortBandItem
    {
        /// <summary>サンプル数（無効サンプル数+有効サンプル数）/Lmaxの時、無効サンプル数</summary>
        private short _Overload;
        /// <summary>Lp（レベルポーズ）　Dataは実効値</summary>
        private short _BandLp;
        /// <summary>Leq（レベルポーズ）　Dataは実効値</summary>
        private short _BandLeq;
        /// <summary>Lmax（レベルポーズ）　サンプル数中に、Lmaxを求めたサンプルを書く　Dataは時間重み付き指数動特性レベル（実効値）</summary>
        private short _BandLmax;

        #region プロパティ
        /// <summary>サンプル数（無効サンプル数+有効サンプル数）/Lmaxの時、無効サンプル数</summary>
        public short Overload
        {
            get { return (short)(this._Overload);}
            set { this._Overload = value;}
        }

        /// <summary>Lp（レベルポーズ）　Dataは実効値</summary>
        public short BandLp
        {
            get { return (short)(this._BandLp); }
            set { this._BandLp = value; }
        }

        /// <summary>Leq（レベルポーズ）　Dataは実効値</summary>
        public short BandLeq
        {
            get { return (short)(this._BandLeq); }
            set { this._BandLeq = value; }
        }
        
        /// <summary>Lmax（レベルポーズ）　サンプル数中に、Lmaxを求めたサンプルを書く　Dataは時間重み付き指数動特性レベル（実効値）</summary>
        public short BandLmax
        {
            get { return (short)(this._BandLmax); }
            set { this._BandLmax = value; }
        }
        #endregion

        /// <summary>バイナリ値の読み込み処理</summary>
        /// <param name="br">BinaryReaderクラス</param>
        public void BinaryRead(BinaryReader br, bool overloadRead)
        {
            // True adds one leading 16-bit value stored in _Overload, making the record 8 bytes
            // (four reads). With false it is 6 bytes: Lp, Leq and Lmax only, with no reserved
            // block after them.
            if (overloadRead)
            {
                this._Overload = br.ReadInt16(); //Lmaxの時あり
            }            
            this._BandLp = br.ReadInt16();
            this._BandLeq = br.ReadInt16();
            this._BandLmax = br.ReadInt16();
        }
    }

    /// <summary>
    /// 測定データ種別クラス
    /// </summary>
    public class SXA1DataKindList
    {
        /// <summary>データリスト</summary>
        private List<DataKind> _Items = new List<DataKind>();

        /// <summary>
        /// A new list starts empty and Clear keeps it so, so Count is 0 after construction.
        /// </summary>
        public SXA1DataKindList()
        {
            this.Clear();
        }

        /// <summary>
        /// リストItemをすべてクリアします
        /// </summary>
        public void Clear()
        {
            // Removes every entry but keeps the same list instance.
            this._Items.Clear();
        }

        /// <summary>
        /// リストCount取得
        /// </summary>
        public int Count
        {
            get { return _Items.Count; }
        }

        /// <summary>
        /// Gives positional access to the stored entries. An index below 0, or at or above Count,
        /// throws ArgumentOutOfRangeException from List&lt;T&gt;.
        /// </summary>
        public DataKind this[int index]
        {
            get
            {
                return (_Items[index]);
            }
            set
            {
                // Replaces the entry at an existing index. It cannot grow the list; Add does that.
                _Items[index] = value;
            }
        }

        /// <summary>
        /// Appends at the end, so indexes follow insertion order. Duplicates are kept as separate
        /// entries.
        /// </summary>
        public void Add(DataKind value)
        {
            this._Items.Add(value);
        }
    }
}
