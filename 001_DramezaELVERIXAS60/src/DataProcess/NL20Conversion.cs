using System;
using System.Collections.Generic;
using System.IO;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 変換済みの自動演算データがあるファイルのコンバートクラス
    /// </summary>
    public class NL20Conversion : AS60ConversionData
    {
        private string _StoreName;
        private int _FileCount;
        private long _DataCount;
        private int _NL20DataCount;
        private bool _LyCalc;
        private DateTime _EventDateTime;
        private DateTime OvrStaDateTime;
        private DateTime OvrEndDateTime;
        private DateTime UndStaDateTime;
        private DateTime UndEndDateTime;

        /// <summary>
        /// 一時ファイル名
        /// </summary>
        private string _TempFileSaveName;
        
        /// <summary>
        /// 書き込みファイルクラスの初期化
        /// </summary>
        private AS60ConversionWriteFile _AS60NL20File = new AS60ConversionWriteFile();
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NL20Conversion()
        {
            //変数等の初期化
            _NL20DataCount = 0;
            //保存ファイル名
            _TempFileSaveName = System.IO.Path.Combine(SystemFolderReplace.Instance().TempFolder, "NL20Temp"
                + System.DateTime.Now.ToString("yyyyMMdd_HHmmssf"));
        }

        /// <summary>
        /// ファイルのデータ開始/終了時刻の初期化
        /// </summary>
        private void InitDateTime()
        {
            OvrStaDateTime = DateTime.MinValue;
            OvrEndDateTime = DateTime.MinValue;
            UndStaDateTime = DateTime.MinValue;
            UndEndDateTime = DateTime.MinValue;
        }

        /// <summary>
        /// ファイルコンバート
        /// </summary>
        /// <param name="storeName">対象のファイル名</param>
        /// <returns>中断したかどうか</returns>
        public override bool DataConversion(string storeName)
        {
            //フォルダ名とファイル名
            string tempFolder, tempName;
            //中断用
            bool pause = false;

            //データ数の初期化
            _NL20DataCount = 0;

            //AXSファイルのコンバート
            ConversionHeader(storeName);

            //指定のファイルからフォルダ名とファイル名を取得
            tempFolder = Path.GetDirectoryName(storeName);
            if (!tempFolder.EndsWith("\\"))
            {
                tempFolder += "\\";
            }
            tempName = Path.GetFileName(storeName);

            //ファイルのデータ開始/終了時刻初期化
            InitDateTime();

            try
            {
                for (int fIndex = 0; fIndex < _FileCount; fIndex++)
                {
                    string fName;

                    //測定モードにより測定値ファイルを開く
                    //自動演算
                    if (InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        //ファイル名
                        fName = tempFolder + tempName.Substring(0, 3) + "_" + fIndex.ToString("0000") + ".rnd";

                        //ファイルの存在を確認
                        if (System.IO.File.Exists(fName))
                        {
                            //測定値ファイルから測定データを取得
                            if ((pause = ConversionAuto1Data(fName, fIndex)) == true)
                            {
                                break;
                            }
                        }
                        else if (fIndex == 0)
                        {
                            //ファイルが無い
                            throw new StoreDataException(StoreError.NonFile);
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        //ファイル名
                        fName = tempFolder + tempName.Substring(0, 3) + "_" + fIndex.ToString("0000") + ".rnd";

                        //ファイルの存在を確認
                        if (System.IO.File.Exists(fName))
                        {
                            //測定値ファイルから測定データを取得
                            if ((pause = ConversionAuto2Data(fName, fIndex)) == true)
                            {
                                break;
                            }
                        }
                        else if (fIndex == 0)
                        {
                            //ファイルが無い
                            throw new StoreDataException(StoreError.NonFile);
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                //ファイルの最終データ以降のデータ有無
                SupDataLastCheck();

                //データ無し
                if (pause == true && _NL20DataCount == 0)
                {
                    throw new StoreDataException(StoreError.PauseNon);
                }
            }
            finally
            {
                if (_NL20DataCount > 0)
                {
                    //作成したファイルのデータ件数を保存しクローズ
                    _AS60NL20File.DataCountReWrite(_NL20DataCount);
                }
                _AS60NL20File.Close();
            }

            return pause;
        }

        /// <summary>
        /// 自動演算データ（2）ファイルのコンバート
        /// </summary>
        /// <param name="storeName">対象のファイル名</param>
        /// <returns>中断したかどうか</returns>
        private bool ConversionAuto2Data(string storeName, int fIndex)
        {
            //ファイルのクローズ可否
            bool fileCloseFlag = false;
            //measdataファイルから抽出したデータ
            string[] dataString;
            //文字列
            string dataStr;
            //ループ用変数
            int i;
            //浮動小数調整用
            double samplingTime = InformationData.GetSamplingCycle;
            //レベル収録か否か
            bool measDataFlg;
            //パーストライ用
            float pData;

            //測定値ファイルMeasDataを開く
            System.IO.StreamReader sr = new System.IO.StreamReader(storeName);
            try
            {
                //最初の行読込み
                if ((dataStr = sr.ReadLine()) == null)
                {
                    //ファイルにデータ無し
                    throw new StoreDataException(StoreError.DataNon);
                }

                //記録データの並び順を取得
                DataKind[] _DataKind = new DataKind[10];
                DataKindConversion.GetDataKind(MachineType.NL2X, InformationData.MeasurementMode
                    , InformationData.AttributeFreq, InformationData.AttributeTime, InformationData.Ly, _DataKind);

                //レベルのグラフなどに使用するデータクラスの初期化
                InformationData.InitDisplayData(_DataKind);

                //1行ごとのデータ
                while ((dataStr = sr.ReadLine()) != null)
                {
                    //１レコードを格納するCSVﾃﾞｰﾀｸﾗｽ
                    AS60ConversionItem item = new AS60ConversionItem();

                    try
                    {
                        //データを分割
                        StoreProcessing(ProcessType.FileRead, _NL20DataCount + Count, _DataCount);
                        dataString = dataStr.Split(',');

                        //開始時刻＋測定時間
                        item.EventDateTime = Common.DateTimeParse(dataString[1], true);
                        item.MeasTime = Common.TimeSpanParse(dataString[2]);

                        //戻り値無効フラグ
                        measDataFlg = false;
                        //記録データの並び順で登録
                        for (i = 0; i < 10; i++)
                        {
                            switch (_DataKind[i])
                            {
                                #region レベル
                                //測定時間
                                case DataKind.LAeq:
                                case DataKind.LZeq:
                                case DataKind.Leq:
                                    pData = Common.SingleParse(dataString[3]);
                                    if (pData != float.MinValue)
                                    {
                                        measDataFlg = true;
                                    }
                                    item.Add(_DataKind[i], pData);
                                    break;
                                //LCEqは「LY算出あり」かつ「LYが測定時間」の時は
                                //一番下（右下）の値を記録
                                case DataKind.LCeq:
                                    if (_LyCalc == true
                                        && InformationData.Ly == "LCeq"
                                        && i != 0)
                                    {
                                        pData = Common.SingleParse(dataString[12]);
                                    }
                                    else
                                    {
                                        pData = Common.SingleParse(dataString[3]);
                                    }
                                    if (pData != float.MinValue)
                                    {
                                        measDataFlg = true;
                                    }
                                    item.Add(_DataKind[i], pData);
                                    break;
                                //LAE
                                case DataKind.LAE:
                                    pData = Common.SingleParse(dataString[4]);
                                    if (pData != float.MinValue)
                                    {
                                        measDataFlg = true;
                                    }
                                    item.Add(_DataKind[i], pData);
                                    break;
                                //LCE
                                case DataKind.LCE:
                                    pData = Common.SingleParse(dataString[4]);
                                    if (pData != float.MinValue)
                                    {
                                        measDataFlg = true;
                                    }
                                    item.Add(_DataKind[i], pData);
                                    break;
                                //LZE
                                case DataKind.LZE:
                                case DataKind.LE:
                                    pData = Common.SingleParse(dataString[4]);
                                    if (pData != float.MinValue)
                                    {
                                        measDataFlg = true;
                                    }
                                    item.Add(_DataKind[i], pData);
                                    break;
                                //Fmax,Smax
                                case DataKind.LAFmax:
                                case DataKind.LASmax:
                                case DataKind.LAImax:
                                case DataKind.LCFmax:
                                case DataKind.LCSmax:
                                case DataKind.LCImax:
                                case DataKind.LZFmax:
                                case DataKind.LZSmax:
                                case DataKind.LZImax:
                                case DataKind.Lmax:
                                    pData = Common.SingleParse(dataString[5]);
                                    if (pData != float.MinValue)
                                    {
                                        measDataFlg = true;
                                    }
                                    item.Add(_DataKind[i], pData);
                                    break;
                                //Fmin,Smin
                                case DataKind.LAFmin:
                                case DataKind.LASmin:
                                case DataKind.LAImin:
                                case DataKind.LCFmin:
                                case DataKind.LCSmin:
                                case DataKind.LCImin:
                                case DataKind.LZFmin:
                                case DataKind.LZSmin:
                                case DataKind.LZImin:
                                case DataKind.Lmin:
                                    pData = Common.SingleParse(dataString[6]);
                                    if (pData != float.MinValue)
                                    {
                                        measDataFlg = true;
                                    }
                                    item.Add(_DataKind[i], pData);
                                    break;
                                //LN1
                                case DataKind.LN1:
                                    pData = Common.SingleParse(dataString[7]);
                                    if (pData != float.MinValue)
                                    {
                                        measDataFlg = true;
                                    }
                                    item.Add(_DataKind[i], pData);
                                    break;
                                //LN2
                                case DataKind.LN2:
                                    pData = Common.SingleParse(dataString[8]);
                                    if (pData != float.MinValue)
                                    {
                                        measDataFlg = true;
                                    }
                                    item.Add(_DataKind[i], pData);
                                    break;
                                //LN3
                                case DataKind.LN3:
                                    pData = Common.SingleParse(dataString[9]);
                                    if (pData != float.MinValue)
                                    {
                                        measDataFlg = true;
                                    }
                                    item.Add(_DataKind[i], pData);
                                    break;
                                //LN4
                                case DataKind.LN4:
                                    pData = Common.SingleParse(dataString[10]);
                                    if (pData != float.MinValue)
                                    {
                                        measDataFlg = true;
                                    }
                                    item.Add(_DataKind[i], pData);
                                    break;
                                //LN5
                                case DataKind.LN5:
                                    pData = Common.SingleParse(dataString[11]);
                                    if (pData != float.MinValue)
                                    {
                                        measDataFlg = true;
                                    }
                                    item.Add(_DataKind[i], pData);
                                    break;
                                #endregion

                                #region Ly
                                //Ly
                                case DataKind.LAI:
                                case DataKind.LAIeq:
                                case DataKind.Lpeak:
                                case DataKind.LCpeak:
                                case DataKind.LZpeak:
                                case DataKind.LAeq_1s_N1:
                                case DataKind.LAeq_1s_N2:
                                case DataKind.LAeq_1s_N3:
                                case DataKind.LAeq_1s_N4:
                                case DataKind.LAeq_1s_N5:
                                case DataKind.LAtm5:
                                    if (_LyCalc == true)
                                    {
                                        pData = Common.SingleParse(dataString[12]);
                                        if (pData != float.MinValue)
                                        {
                                            measDataFlg = true;
                                        }
                                        item.Add(_DataKind[i], pData);
                                    }
                                    break;
                                #endregion

                                default:
                                    break;
                            }
                        }

                        //1行データ全てが無効・欠損
                        if(measDataFlg == false)
                        {
                            item.MeasTime = new TimeSpan();
                        }

                        //超過データ有無　指標データが「O*****」
                        dataStr = dataString[13].Trim();
                        if (dataStr.StartsWith("O") == true)
                        {
                            //開始時間がまだ記録されていない
                            if (OvrStaDateTime == DateTime.MinValue)
                            {
                                OvrStaDateTime = item.EventDateTime;
                            }
                            //開始データと現在データ時間が1ms以上離れている
                            else if (OvrEndDateTime.AddMilliseconds(1) < item.EventDateTime)
                            {
                                //保存
                                SupDataItem supItem = new SupDataItem();
                                supItem.StartDate = OvrStaDateTime;
                                supItem.EndDate = OvrEndDateTime;
                                InformationData.OverDataList.AddItem(supItem);
                                //開始時刻記録
                                OvrStaDateTime = item.EventDateTime;
                            }
                            OvrEndDateTime = item.EventDateTime.AddMilliseconds(samplingTime);
                            OvrEndDateTime = OvrEndDateTime.AddMilliseconds(-1);

                            // フラグ
                            item.Supplement = item.Supplement | DataSup.Over;
                        }
                        //記録されている場合、保存
                        else if (OvrStaDateTime != DateTime.MinValue)
                        {
                            //保存
                            SupDataItem supItem = new SupDataItem();
                            supItem.StartDate = OvrStaDateTime;
                            supItem.EndDate = OvrEndDateTime;
                            InformationData.OverDataList.AddItem(supItem);
                            OvrStaDateTime = DateTime.MinValue;
                            OvrEndDateTime = DateTime.MinValue;
                        }

                        //超過範囲データ有無　指標データが「U*****」
                        dataStr = dataString[14].Trim();
                        if (dataStr.StartsWith("U") == true)
                        {
                            //開始時間がまだ記録されていない
                            if (UndStaDateTime == DateTime.MinValue)
                            {
                                UndStaDateTime = item.EventDateTime;
                            }
                            //開始データと現在データ時間が1ms以上離れている
                            else if (UndEndDateTime.AddMilliseconds(1) < item.EventDateTime)
                            {
                                //保存
                                SupDataItem supItem = new SupDataItem();
                                supItem.StartDate = UndStaDateTime;
                                supItem.EndDate = UndEndDateTime;
                                InformationData.UnderDataList.AddItem(supItem);
                                //開始時刻記録
                                UndStaDateTime = item.EventDateTime;
                            }
                            //終了データに記録されていない時
                            UndEndDateTime = item.EventDateTime.AddMilliseconds(samplingTime);
                            UndEndDateTime = UndEndDateTime.AddMilliseconds(-1);

                            // フラグ
                            item.Supplement = item.Supplement | DataSup.Under;
                        }
                        //記録されている場合
                        else if (UndStaDateTime != DateTime.MinValue)
                        {
                            //保存
                            SupDataItem supItem = new SupDataItem();
                            supItem.StartDate = UndStaDateTime;
                            supItem.EndDate = UndEndDateTime;
                            InformationData.UnderDataList.AddItem(supItem);
                            UndStaDateTime = DateTime.MinValue;
                            UndEndDateTime = DateTime.MinValue;
                        }

                        //一時停止フラグ「P」
                        dataStr = dataString[15].Trim();
                        if (dataStr.StartsWith("P") == true)
                        {
                            //中断が入った
                            fileCloseFlag = true;
                            break;
                        }

                        //計測測定終了時刻
                        InformationData.EndDate = item.EventDateTime.AddMilliseconds(samplingTime);

                        //データ追加
                        AddItem(item);
                    }
                    catch (StoreDataException exp)
                    {
                        //データ処理以外
                        throw new StoreDataException(exp.StoreException);
                    }
#if !DEBUG
                                        catch
                                        {
                                        }
#endif

                    //1データ目と2データ目で間隔を出す
                    if (Count > 1)
                    {
                        TimeSpan sa = this[1].EventDateTime - this[0].EventDateTime;
                        if(InformationData.GetSamplingCycle != sa.TotalMilliseconds
                            && InformationData.IntervalTime == "")
                        {
                            InformationData.IntervalTime = string.Format(
                                "{0:0}:{1:00}:{2:00}", 
                                sa.Hours, sa.Minutes, sa.Seconds);
                        }
                    }
                }
            }
            finally
            {
                //コンバートが成功している場合
                if (Count > 0)
                {
                    //最初のファイルの処理の前
                    if (fIndex == 0)
                    {
                        //ファイルJ名取得とInformationDataにバッファサイズで使用するデータ種類を保存
                        InformationData.StartDate = this[0].EventDateTime;

                        //ファイル書き込みの準備完了
                        if (_AS60NL20File.SaveToFile(TemporaryFileName
                            , InformationData.DataType, InformationData.DataItem.Count, Count) != true)
                        {
                            throw new StoreDataException(StoreError.NonFile);
                        }
                    }

                    //件数を増やす
                    _NL20DataCount += Count;

                    //書き込んだデータをガベコレさせる
                    for (i = 0; i < Count; i++)
                    {
                        _AS60NL20File.WriteItem(this[i]);
                    }

                    //内容ファイルに吐き出す
                    _AS60NL20File.Flush();
                }

                //リスト破棄
                Clear();
                sr.Dispose();
            }

            return fileCloseFlag;
        }

        /// <summary>
        /// 自動演算データ（1）ファイルのコンバート
        /// </summary>
        /// <param name="storeName">対象のファイル名</param>
        /// <returns>中断したかどうか</returns>
        private bool ConversionAuto1Data(string storeName, int fIndex)
        {
            //measdataファイルから抽出したデータ
            string[] dataString;
            DataKind[] _DataKind = new DataKind[10];
            Dictionary<string, int> ms = new Dictionary<string, int>()
            {
                { "100msec", 100 },
                { "200msec", 200 },
                { "1sec", 1000 },
                { "Leq,1sec", 1000 }
            };
            //文字列
            string dataStr;
            //ループ用変数
            int i;
            //浮動小数調整用
            double samplingTime;
            //レベル収録か否か
            bool measDataFlg;
            //パーストライ用
            float pData;
            //中断フラグ
            bool ret = false;

            //サンプリングタイムによる処理の変化
            if (InformationData.SamplingCycle == "Leq,1sec")
            {
                switch (InformationData.AttributeFreq)
                {
                    //A
                    case "A":
                        _DataKind[0] = DataKind.LAeq_1s;
                        break;
                    //C
                    case "C":
                        _DataKind[0] = DataKind.LCeq_1s;
                        break;
                    default:
                        _DataKind[0] = DataKind.Leq_1s;
                        break;
                }
            }
            else
            {
                //記録データの並び順を取得
                DataKindConversion.GetDataKind(MachineType.NL2X, InformationData.MeasurementMode
                    , InformationData.AttributeFreq, InformationData.AttributeTime, InformationData.Ly, _DataKind);
            }

            //レベルのグラフなどに使用するデータクラスの初期化
            InformationData.InitDisplayData(_DataKind);

            //測定値ファイルから抽出したデータ時間
            samplingTime = InformationData.GetSamplingCycle;

            //測定値ファイルMeasDataを開く
            System.IO.StreamReader sr = new System.IO.StreamReader(storeName);
            try
            {
                //1行ごとのデータ
                while ((dataStr = sr.ReadLine()) != null)
                {
                    //１レコードを格納するCSVﾃﾞｰﾀｸﾗｽ
                    AS60ConversionItem item = new AS60ConversionItem();

                    StoreProcessing(ProcessType.FileRead, _NL20DataCount + Count, _DataCount);

                    try
                    {
                        //データを分割
                        dataString = dataStr.Split(',');

                        //開始時刻＋測定時間
                        item.EventDateTime = _EventDateTime;
                        item.MeasTime = TimeSpan.FromMilliseconds(InformationData.GetSamplingCycle);

                        //戻り値無効フラグ
                        measDataFlg = false;
                        //記録データの並び順で登録
                        for (i = 0; i < 10; i++)
                        {
                            switch (_DataKind[i])
                            {
                                #region ゲイン付きレベル
                                case DataKind.LGF:
                                case DataKind.LGS:
                                case DataKind.LGI:
                                case DataKind.LZeq_1s:
                                case DataKind.LGeq_1s:
                                    break;
                                #endregion
                                #region レベル
                                //リアルタイム
                                case DataKind.LAF:
                                case DataKind.LAS:
                                case DataKind.LAI:
                                case DataKind.LCF:
                                case DataKind.LCS:
                                case DataKind.LCI:
                                case DataKind.LZF:
                                case DataKind.LZS:
                                case DataKind.LZI:
                                case DataKind.LF:
                                case DataKind.LS:
                                    pData = Common.SingleParse(dataString[0]);
                                    if (pData != float.MinValue)
                                    {
                                        measDataFlg = true;
                                    }
                                    item.Add(_DataKind[i], pData);
                                    break;

                                //測定時間
                                case DataKind.LAeq:
                                case DataKind.LAIeq:
                                case DataKind.LCeq:
                                case DataKind.LZeq:
                                case DataKind.Leq_1s:
                                case DataKind.LAeq_1s:
                                case DataKind.LCeq_1s:
                                case DataKind.Leq:
                                    pData = Common.SingleParse(dataString[0]);
                                    if (pData != float.MinValue)
                                    {
                                        measDataFlg = true;
                                    }
                                    item.Add(_DataKind[i], pData);
                                    break;
                                #endregion
                                default:
                                    break;
                            }
                        }

                        //1行データ全てが無効・欠損
                        if (measDataFlg == false)
                        {
                            item.MeasTime = new TimeSpan();
                        }

                        //超過データ有無　指標データが「O*****」
                        dataStr = dataString[1].Trim();
                        if (dataStr.StartsWith("O") == true)
                        {
                            //開始時間がまだ記録されていない
                            if (OvrStaDateTime == DateTime.MinValue)
                            {
                                OvrStaDateTime = item.EventDateTime;
                            }
                            OvrEndDateTime = item.EventDateTime.AddMilliseconds(samplingTime);
                            OvrEndDateTime = OvrEndDateTime.AddMilliseconds(-1);

                            // フラグ
                            item.Supplement = item.Supplement | DataSup.Over;
                        }
                        //記録されている場合、保存
                        else if (OvrStaDateTime != DateTime.MinValue)
                        {
                            //保存
                            SupDataItem supItem = new SupDataItem();
                            supItem.StartDate = OvrStaDateTime;
                            supItem.EndDate = OvrEndDateTime;
                            InformationData.OverDataList.AddItem(supItem);
                            OvrStaDateTime = DateTime.MinValue;
                            OvrEndDateTime = DateTime.MinValue;
                        }

                        //超過範囲データ有無　指標データが「U*****」
                        dataStr = dataString[2].Trim();
                        if (dataStr.StartsWith("U") == true)
                        {
                            //開始時間がまだ記録されていない
                            if (UndStaDateTime == DateTime.MinValue)
                            {
                                UndStaDateTime = item.EventDateTime;
                            }
                            //終了データに記録されていない時
                            UndEndDateTime = item.EventDateTime.AddMilliseconds(samplingTime);
                            UndEndDateTime = UndEndDateTime.AddMilliseconds(-1);

                            // フラグ
                            item.Supplement = item.Supplement | DataSup.Under;
                        }
                        //記録されている場合
                        else if (UndStaDateTime != DateTime.MinValue)
                        {
                            //保存
                            SupDataItem supItem = new SupDataItem();
                            supItem.StartDate = UndStaDateTime;
                            supItem.EndDate = UndEndDateTime;
                            InformationData.UnderDataList.AddItem(supItem);
                            UndStaDateTime = DateTime.MinValue;
                            UndEndDateTime = DateTime.MinValue;
                        }

                        //一時停止フラグ「P」
                        dataStr = dataString[3].Trim();
                        if (dataStr.StartsWith("P") == true)
                        {
                            //中断が入った
                            ret = true;
                            break;
                        }

                        //計測測定終了時刻
                        _EventDateTime = _EventDateTime.AddMilliseconds(ms[InformationData.SamplingCycle]);
                        InformationData.EndDate = _EventDateTime;

                        //データ追加
                        AddItem(item);
                    }
                    catch (StoreDataException exp)
                    {
                        //データ処理以外
                        throw new StoreDataException(exp.StoreException);
                    }
#if !DEBUG
                                        catch
                                        {
                                        }
#endif
                }
            }
            finally
            {
                //コンバートが成功している場合
                if (Count > 0)
                {
                    //最初のファイルの処理の前
                    if (fIndex == 0)
                    {
                        //ファイルJ名取得とInformationDataにバッファサイズで使用するデータ種類を保存
                        InformationData.StartDate = this[0].EventDateTime;

                        //ファイル書き込みの準備完了
                        if (_AS60NL20File.SaveToFile(TemporaryFileName
                            , InformationData.DataType, InformationData.DataItem.Count, Count) != true)
                        {
                            throw new StoreDataException(StoreError.NonFile);
                        }
                    }

                    //件数を増やす
                    _NL20DataCount += Count;

                    //書き込んだデータをガベコレさせる
                    for (i = 0; i < Count; i++)
                    {
                        _AS60NL20File.WriteItem(this[i]);
                    }

                    //内容ファイルに吐き出す
                    _AS60NL20File.Flush();
                }

                //リスト破棄
                Clear();
                sr.Dispose();
            }

            return ret;
        }

        /// <summary>
        /// ヘッダ情報からプロパティへ情報格納
        /// </summary>
        /// <param name="storeName">対象のファイル名</param>
        private void ConversionHeader(string storeName)
        {
            #region 定数
            //ヘッダデータ行
            string[] constHeader1 =
	        {
                "File name",
                "File number",
                "Data number",
                "Frequency-weight",
                "Time-weight",
                "Filter",
                "Center/High pass filter cutoff",
                "Low pass filter cutoff",
                "Time setting",
                "Start Time",
                "Stop Time",
                "Interval measurement"
            };
            //Leqモードの取得
            string[] constHeader2 =
	        {
                "Sampling",
                "Measurment time"
            };
            //Lxyの場所
            string[] constHeader3 =
	        {
                "Lx1",
                "Lx2",
                "Lx3",
                "Lx4",
                "Lx5",
                "Ly",
            };
            #endregion

            #region 変数
            //1行のデータ
            string readData;
            //文字列分割用
            string[] strArray;
            //ファイルコンバート判定用
            bool bSoundStart = false;
            //ヘッダ情報値格納用辞書
            Dictionary<string, string> keyList1 = new Dictionary<string, string>();
            Dictionary<string, string> keyList2 = new Dictionary<string, string>();
            #endregion

            //ファイルの収録フォルダを記録
            InformationData.StoreFolderName = Path.GetDirectoryName(storeName);
            InformationData.StoreFileName = Path.GetFileNameWithoutExtension(storeName);

            //AxsFileを読み込みモードで開く
            StreamReader sr = new StreamReader(storeName);
            try
            {
                try
                {
                    //直読みでのヘッダを辞書に登録
                    bSoundStart = false;
                    while ((readData = sr.ReadLine()) != null)
                    {
                        //行ごとのデータをSplitで分割
                        strArray = readData.Split(',');

                        if (strArray.Length > 1)
                        {
                            //サウンドまで
                            if (bSoundStart == false)
                            {
                                //項目が２つ以上
                                if (strArray.Length > 2)
                                {
                                    //分割した値を辞書に登録
                                    keyList1.Add(strArray[0], strArray[1] + "," + strArray[2]);
                                }
                                //項目が2つまで
                                else
                                {
                                    //分割した値を辞書に登録
                                    keyList1.Add(strArray[0], strArray[1]);
                                }
                            }
                            //サウンド時
                            else
                            {
                                //分割した値を辞書に登録
                                keyList2.Add(strArray[0], strArray[1]);
                            }
                        }
                        //項目が1つの場合
                        else if (strArray.Length == 1)
                        {
                            //設定取得
                            if (strArray[0] == "[Sound rec.]")
                            {
                                //サウンド記録開始
                                bSoundStart = true;
                            }
                        }
                    }

                    //元ファイル名
                    _StoreName = keyList1[constHeader1[0]];
                    //ファイル数
                    _FileCount = int.Parse(keyList1[constHeader1[1]]);
                    //データ数
                    _DataCount = long.Parse(keyList1[constHeader1[2]]);
                    //聴感補正
                    InformationData.AttributeFreq = keyList1[constHeader1[3]].Trim();
                    //Fast,Slow
                    InformationData.AttributeTime = keyList1[constHeader1[4]].Trim();

                    //機種名
                    InformationData.MachineName = MachineType.NL2X;

                    //フィルタ関連
                    try
                    {
                        InformationData.OptionFilter = keyList1[constHeader1[5]].Trim();
                        InformationData.FilterFrequency = keyList1[constHeader1[6]].Trim();
                        InformationData.LowPassFrequency = keyList1[constHeader1[7]].Trim();
                    }
                    catch
                    {
                        //無視
                    }

                    //設定時刻
                    InformationData.StartDate = Common.DateTimeParse(keyList1[constHeader1[9]], true);
                    _EventDateTime = InformationData.StartDate;
                    InformationData.EndDate = Common.DateTimeParse(keyList1[constHeader1[10]], true);

                    //Interval
                    try
                    {
                        InformationData.IntervalTime = Common.ReadDataNull(keyList1[constHeader1[11]]);
                    }
                    catch
                    {
                        //無視
                        InformationData.IntervalTime = "";
                    }

                    //モード結果
                    if (keyList1.ContainsKey(constHeader2[0]) == true)
                    {
                        InformationData.TimeSetting = "-";
                        InformationData.MeasurementMode = StoreMeasurementMode.Lp;
                        InformationData.SamplingCycle = Common.ReadDataNull(keyList1[constHeader2[0]]);
                        InformationData.MeasurementTime = Common.ReadDataNull(keyList1[constHeader2[1]]);
                    }
                    else
                    {
                        //設定時間
                        InformationData.TimeSetting = Common.ReadDataNull(keyList1[constHeader1[8]]);
                        InformationData.MeasurementTime = "-";
                        InformationData.SamplingCycle = "-";
                        //測定モード
                        InformationData.MeasurementMode = StoreMeasurementMode.Leq;

                        //L5Lxy
                        InformationData.LN1 = (keyList1[constHeader3[0]]).Trim().Replace("L", "");
                        InformationData.LN2 = (keyList1[constHeader3[1]]).Trim().Replace("L", "");
                        InformationData.LN3 = (keyList1[constHeader3[2]]).Trim().Replace("L", "");
                        InformationData.LN4 = (keyList1[constHeader3[3]]).Trim().Replace("L", "");
                        InformationData.LN5 = (keyList1[constHeader3[4]]).Trim().Replace("L", "");

                        //Ly
                        InformationData.Ly = keyList1[constHeader3[5]].Trim();
                        //Lyの取得
                        if (InformationData.Ly != "*"
                            && InformationData.Ly != "LAI")
                        {
                            _LyCalc = true;
                        }
                        else
                        {
                            InformationData.Ly = "";
                        }
                    }

                    TemporaryFileName = _TempFileSaveName;
                }
                catch
                {
                    throw new StoreDataException(StoreError.CheckOff);
                }
            }
            finally
            {
                sr.Dispose();
            }
        }

        /// <summary>
        /// 最終データ処理時の未記録エラーの処理
        /// </summary>
        private void SupDataLastCheck()
        {
            //超過データ有無　指標データが「O*****」
            if (OvrStaDateTime != DateTime.MinValue)
            {
                //保存
                SupDataItem supItem = new SupDataItem();
                supItem.StartDate = OvrStaDateTime;
                supItem.EndDate = OvrEndDateTime;
                InformationData.OverDataList.AddItem(supItem);
            }
            //記録されている場合
            if (UndStaDateTime != DateTime.MinValue)
            {
                //保存
                SupDataItem supItem = new SupDataItem();
                supItem.StartDate = UndStaDateTime;
                supItem.EndDate = UndEndDateTime;
                InformationData.UnderDataList.AddItem(supItem);
                UndStaDateTime = DateTime.MinValue;
                UndEndDateTime = DateTime.MinValue;
            }
        }
    }
}
