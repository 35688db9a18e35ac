/*
 * Holds an ordered list of gradation items, each pairing a data kind and sound channel with a
 * color, and persists it as one numbered XML section. LoadFromXML appends one item per slot, read
 * from the section chosen by the count argument, and SaveToXML writes the current list back under
 * the same section name, so both calls need the same count to round-trip. GetColor first folds the
 * requested kind into a group representative and then returns the color of the first item matching
 * that representative and the channel. The loaded items must therefore hold representative kinds
 * to be found by GetColor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.XPath;

namespace Drameza.ELVERIX.AS60
{
    /// <summary>
    /// カラーグラデーション情報を扱うクラス
    /// </summary>
    public class SoundGradationData
    {
        /// <summary>
        /// Base of the section element name; the 1-based count is appended as two digits, so count
        /// 0 gives "SoundGradationData01".
        /// </summary>
        private const String NodeSoundGradationData = "SoundGradationData";
        private const Int32 DataCount = 9;  // データ管理画面と同じ量
        /// <summary>
        /// Number of item slots LoadFromXML reads; SaveToXML writes however many items the list
        /// holds, so items beyond 52 are not read back.
        /// </summary>
        private const Int32 MaxColors = 52;

        /// <summary>
        /// List order decides the saved slot numbers and which duplicate GetColor finds first.
        /// </summary>
        private List<SoundGradationItem> _Items = new List<SoundGradationItem>();
     
        #region プロパティ
        /// <summary>
        /// 格納数
        /// </summary>
        public Int32 Count
        {
            get { return _Items.Count; }
        }
        /// <summary>
        /// 指定Index値のSoundGradationDataItemを取得、またはセット
        /// </summary>
        /// <param name="index">Index番号</param>
        /// <returns>SoundGradationDataItem</returns>
        public SoundGradationItem this[Int32 index]
        {
            // Throws ArgumentOutOfRangeException for an index outside 0 to Count - 1; the setter
            // replaces an item and never adds one.
            get { return this._Items[index]; }
            set { this._Items[index] = value; }            
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SoundGradationData()
        {
            // Leaves the list empty; items come only from LoadFromXML or Add.
            this.Init();
        }
        #endregion

        /// <summary>
        /// 設定ファイルに保存された値の呼び出し
        /// </summary>
        /// <param name="nav">Nodeアクセス用クラスのインスタンス</param>
        /// <param name="count">データにX軸のカウント番号</param>
        public void LoadFromXML(XPathNavigator nav, Int32 count)
        {
            // Any exception ends the load silently, keeping the items already appended before it.
            try
            {
                Int32 i;
                SoundGradationItem item;
                // Example: count 2 selects the child element "SoundGradationData03".
                String strColor =
                    NodeSoundGradationData + (count + 1).ToString("D2");

                // Runs all 52 slots whether or not the section exists, because a missing node only
                // makes the item's own guarded load fail.
                for (i = 0; i < SoundGradationData.MaxColors; i++)
                {
                    item = new SoundGradationItem();
                    // When the section is absent the item receives a null navigator, its own catch
                    // swallows the failure, and it keeps its default color, kind and channel.
                    item.LoadFromXML(nav.SelectSingleNode(strColor), i);
                    // Appends after any items already present, so a second load without Clear
                    // doubles the list.
                    _Items.Add(item);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 設定ファイルに保存処理
        /// </summary>
        /// <param name="xml">設定内容</param>
        /// <param name="parentNode">親Node</param>
        public void SaveToXML(System.Xml.XmlDocument xml, System.Xml.XmlElement parentNode, Int32 count)
        {
            // Builds the same name LoadFromXML looks for with this count.
            String strColor =
                    NodeSoundGradationData + (count + 1).ToString("D2");

            // 設定要素
            System.Xml.XmlElement element = xml.CreateElement(strColor);

            // Passing the list position as the slot index numbers the child elements from 01
            // upward in list order.
            for (Int32 i = 0; i < _Items.Count; i++)
            {
                _Items[i].SaveToXML(xml, element, i);
            }

            // The section is attached only after all items are written into it.
            parentNode.AppendChild(element);
        }


        #region Functionsの記述 
        /// <summary>
        /// 要素の初期化
        /// </summary>
        private void Init()
        {
            this.Clear();
        }
        /// <summary>
        /// 全要素クリア関数
        /// </summary>
        public void Clear()
        {
            this._Items.Clear();
        }

        /// <summary>
        /// 色とデータ種別情報の登録
        /// </summary>
        /// <param name="value">グラデーション種類</param>
        public void Add(SoundGradationItem value)
        {
            // No duplicate check; a later item with the same kind and channel is never reached by
            // GetColor.
            this._Items.Add(value);
        }

        /// <summary>
        /// インスタンスの登録されたデータ種別チャンネルと一致した色とデータ
        /// 種別の色を戻す
        /// </summary>
        /// <param name="kind">データ種別:DataKind</param>
        /// <param name="addKind">チャンネル</param>
        /// <returns>カラー</returns>
        public Color GetColor(DataKind kind, DataAdditionKind addKind)
        {
            // White is the result when nothing matches, so a caller cannot tell a stored white
            // from no match.
            Color ColData = Color.White;
            // Items are compared against the group representative, not the raw kind; for example
            // LCSmax is searched as LAFmax.
            kind = GetAbbreviateDataKind(kind);
            Int32 i;
            // Any addKind other than Main and Sub1 to Sub3 leaves the channel at Main.
            SoundChannel channel = SoundChannel.Main;

            if (addKind == DataAdditionKind.Main)
            {
                channel = SoundChannel.Main;
            }
            else if (addKind == DataAdditionKind.Sub1)
            {
                channel = SoundChannel.Sub1;
            }
            else if (addKind == DataAdditionKind.Sub2)
            {
                channel = SoundChannel.Sub2;
            }
            else if (addKind == DataAdditionKind.Sub3)
            {
                channel = SoundChannel.Sub3;
            }

            // Linear scan in list order; the first item matching both kind and channel wins.
            for (i = 0; i < _Items.Count; i++)
            {
                if (kind == _Items[i].DataKind && channel == _Items[i].SoundChannel)
                {//一致したらリターン
                    ColData = _Items[i].Color;
                    break;
                }
            }

            if (ColData == Color.White)
            {//なかったら
                return ColData;
            }

            return ColData;
        }

        /// <summary>
        /// LAF, LAS, LAI ⇒LAFinstantに集約
        /// LCF, LCS, LCI ⇒LCFinstantに集約
        /// LZF, LZS, LZI ⇒LZFinstantに集約
        /// NULL          ⇒ 設定不能
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private DataKind GetAbbreviateDataKind(DataKind data)
        {
            // Starts at LAF, which is also the result for any kind not listed below.
            DataKind tmpkind = DataKind.LAF;
            DataKind dat = data;
            // Kinds within one group share a single color entry; the first listed member of each
            // group, or the kind itself, is the representative.
            switch (dat)
            {
                case DataKind.LAF:
                case DataKind.LAS:
                case DataKind.LAI:
                case DataKind.LCF:
                case DataKind.LCS:
                case DataKind.LCI:
                case DataKind.LZF:
                case DataKind.LZS:
                case DataKind.LZI:
                case DataKind.LGF:
                case DataKind.LGS:
                case DataKind.LGI:
                case DataKind.LA10ms:
                case DataKind.LC10ms:
                case DataKind.LZ10ms:
                case DataKind.LG10ms:
                case DataKind.LA10s:
                case DataKind.LC10s:
                case DataKind.LZ10s:
                case DataKind.LG10s:
                case DataKind.LA35ms:
                case DataKind.LC35ms:
                case DataKind.LZ35ms:
                case DataKind.LG35ms:
                    // All fast, slow, impulse, 10 ms, 10 s and 35 ms variants of each weighting
                    // map to LAF.
                    tmpkind = DataKind.LAF;
                    break;
                case DataKind.LAeq:
                case DataKind.LCeq:
                case DataKind.LZeq:
                case DataKind.LGeq:
                case DataKind.LAeq_1s:
                case DataKind.LCeq_1s:
                case DataKind.LZeq_1s:
                case DataKind.LGeq_1s:
                case DataKind.LAeq_1m:
                case DataKind.LCeq_1m:
                case DataKind.LZeq_1m:
                case DataKind.LGeq_1m:
                    // All weightings of the plain, 1 s and 1 min eq kinds map to LAeq.
                    tmpkind = DataKind.LAeq;
                    break;
                case DataKind.LAE:
                case DataKind.LCE:
                case DataKind.LZE:
                case DataKind.LGE:
                    tmpkind = DataKind.LAE;
                    break;
                case DataKind.LAFmax:
                case DataKind.LASmax:
                case DataKind.LAImax:
                case DataKind.LCFmax:
                case DataKind.LCSmax:
                case DataKind.LCImax:
                case DataKind.LZFmax:
                case DataKind.LZSmax:
                case DataKind.LZImax:
                case DataKind.LGFmax:
                case DataKind.LGSmax:
                case DataKind.LGImax:
                case DataKind.LA10msmax:
                case DataKind.LC10msmax:
                case DataKind.LZ10msmax:
                case DataKind.LG10msmax:
                case DataKind.LA10smax:
                case DataKind.LC10smax:
                case DataKind.LZ10smax:
                case DataKind.LG10smax:
                case DataKind.LA35msmax:
                case DataKind.LC35msmax:
                case DataKind.LZ35msmax:
                case DataKind.LG35msmax:
                    // All max variants collapse to LAFmax, and all min variants below collapse to
                    // LAFmin.
                    tmpkind = DataKind.LAFmax;
                    break;
                case DataKind.LAFmin:
                case DataKind.LASmin:
                case DataKind.LAImin:
                case DataKind.LCFmin:
                case DataKind.LCSmin:
                case DataKind.LCImin:
                case DataKind.LZFmin:
                case DataKind.LZSmin:
                case DataKind.LZImin:
                case DataKind.LGFmin:
                case DataKind.LGSmin:
                case DataKind.LGImin:
                case DataKind.LA10msmin:
                case DataKind.LC10msmin:
                case DataKind.LZ10msmin:
                case DataKind.LG10msmin:
                case DataKind.LA10smin:
                case DataKind.LC10smin:
                case DataKind.LZ10smin:
                case DataKind.LG10smin:
                case DataKind.LA35msmin:
                case DataKind.LC35msmin:
                case DataKind.LZ35msmin:
                case DataKind.LG35msmin:
                    tmpkind = DataKind.LAFmin;
                    break;
                case DataKind.LCpeak:
                case DataKind.LZpeak:
                case DataKind.LGpeak:
                case DataKind.LApeak:
                    tmpkind = DataKind.LApeak;
                    break;
                // LN1 to LN5 and LAIeq map to themselves, so each keeps a separate color.
                case DataKind.LN1:
                    tmpkind = DataKind.LN1;
                    break;
                case DataKind.LN2:
                    tmpkind = DataKind.LN2;
                    break;
                case DataKind.LN3:
                    tmpkind = DataKind.LN3;
                    break;
                case DataKind.LN4:
                    tmpkind = DataKind.LN4;
                    break;
                case DataKind.LN5:
                    tmpkind = DataKind.LN5;
                    break;
                case DataKind.LAeq_mov:
                case DataKind.LCeq_mov:
                case DataKind.LZeq_mov:
                case DataKind.LGeq_mov:
                    // The moving eq kinds form their own group, distinct from LAeq.
                    tmpkind = DataKind.LAeq_mov;
                    break;
                case DataKind.LAIeq:
                    tmpkind = DataKind.LAIeq;
                    break;
                case DataKind.LAtm5:
                case DataKind.LCtm5:
                case DataKind.LZtm5:
                case DataKind.LGtm5:
                    tmpkind = DataKind.LAtm5;
                    break;
                // Unlisted kinds share the LAF color.
                default:
                    tmpkind = DataKind.LAF;
                    break;
            }
            return tmpkind;
        }
        #endregion
    }        
}
