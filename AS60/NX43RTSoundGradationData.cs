/*
 * Holds an ordered list of gradation entries, each pairing a data kind and an addition kind with a
 * display color, and answers color lookups for measured data kinds. Entries arrive through Add,
 * the indexer setter, or LoadFromXML, which appends a fixed block read from one numbered XML
 * element. SaveToXML writes them back under the same element name. GetColor first folds the
 * requested kind into a family representative through GetAbbreviateDataKind, so only entries
 * stored under those representative kinds can ever match. The list is the only state, and only
 * Clear removes entries.
 */
namespace Drameza.ELVERIX.AS60 {
	#region using

	using System.Xml;
	using System.Xml.XPath;
	using System.Collections.Generic;
	using System.Drawing;

	#endregion

	/// <summary>
	/// SoundGradationItemのコレクションクラスです。
	/// </summary>
	public class NX43RTSoundGradationData {
		#region field

		private const string NodeSoundGradationData = "SoundGradationData";

		private const int DataCount = 9;
		/// <summary>
		/// Number of entries LoadFromXML appends per call, one for each child index from 0 to 51.
		/// </summary>
		private const int MaxColors = 52;

		/// <summary>
		/// Order matters here: GetColor returns the first matching entry, and SaveToXML numbers the
		/// XML children by their list position.
		/// </summary>
		private List<NX43RTSoundGradationItem> _Items = new List<NX43RTSoundGradationItem>();
		#endregion

		#region constructor

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NX43RTSoundGradationData() {
			this.Init();
		}

		#endregion

		#region method

		/// <summary>
		/// 初期化
		/// </summary>
		private void Init() {
			this.Clear();
		}

		/// <summary>
		/// データをクリアします
		/// </summary>
		public void Clear() {
			this._Items.Clear();
		}

		/// <summary>
		/// データを追加します
		/// </summary>
		/// <param name="value">追加するデータ</param>
		public void Add(NX43RTSoundGradationItem value) {
			// Duplicates are not checked; when two entries share a kind pair, GetColor only ever
			// returns the earlier one.
			this._Items.Add(value);
		}

		/// <summary>
		/// データ毎の表示色を取得します
		/// </summary>
		/// <param name="kind">DataKind</param>
		/// <param name="addKind">DataAdditionKind</param>
		/// <returns>Color</returns>
		public Color GetColor(DataKind kind, DataAdditionKind addKind) {
			// White is the result whenever no entry matches, including when the list is empty.
			Color color = Color.White;

			// Folding means one entry serves a whole family; for example, a request for LCeq_1m is
			// looked up as LAeq.
			kind = GetAbbreviateDataKind(kind);

			for (int i = 0; i < _Items.Count; i++) {
				// Only the kind and the addition kind are compared; the entry's sound channel
				// plays no part in the match.
				if (kind == _Items[i].DataKind &&
					addKind == _Items[i].DataAdditionKind) {
					color = _Items[i].Color;
					break;
				}
			}

			if (color == Color.White) {
				return color;
			}

			return color;
		}

		/// <summary>
		/// Maps each kind to its family representative. Fast, slow, impulse, 10 ms, 10 s and 35 ms
		/// levels of every weighting map to LAF, and their max and min variants map to LAFmax and
		/// LAFmin. Eq variants map to LAeq, exposure to LAE, peaks to LApeak, moving eq to LAeq_mov
		/// and tm5 to LAtm5. LN1 to LN5, LAIeq, POA and the four RT kinds map to themselves.
		/// </summary>
		private DataKind GetAbbreviateDataKind(DataKind data) {
			DataKind returnData = DataKind.LAF;

			switch (data) {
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
					returnData = DataKind.LAF;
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
					returnData = DataKind.LAeq;
					break;
				case DataKind.LAE:
				case DataKind.LCE:
				case DataKind.LZE:
				case DataKind.LGE:
					returnData = DataKind.LAE;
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
					returnData = DataKind.LAFmax;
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
					returnData = DataKind.LAFmin;
					break;
				case DataKind.LCpeak:
				case DataKind.LZpeak:
				case DataKind.LGpeak:
				case DataKind.LApeak:
					returnData = DataKind.LApeak;
					break;
				case DataKind.LN1:
					returnData = DataKind.LN1;
					break;
				case DataKind.LN2:
					returnData = DataKind.LN2;
					break;
				case DataKind.LN3:
					returnData = DataKind.LN3;
					break;
				case DataKind.LN4:
					returnData = DataKind.LN4;
					break;
				case DataKind.LN5:
					returnData = DataKind.LN5;
					break;
				case DataKind.LAeq_mov:
				case DataKind.LCeq_mov:
				case DataKind.LZeq_mov:
				case DataKind.LGeq_mov:
					returnData = DataKind.LAeq_mov;
					break;
				case DataKind.LAIeq:
					returnData = DataKind.LAIeq;
					break;
				case DataKind.LAtm5:
				case DataKind.LCtm5:
				case DataKind.LZtm5:
				case DataKind.LGtm5:
					returnData = DataKind.LAtm5;
					break;
				case DataKind.POA:
					returnData = DataKind.POA;
					break;
				case DataKind.RT1_oct1:
					returnData = DataKind.RT1_oct1;
					break;
				case DataKind.RT2_oct1:
					returnData = DataKind.RT2_oct1;
					break;
				case DataKind.RT1_oct3:
					returnData = DataKind.RT1_oct3;
					break;
				case DataKind.RT2_oct3:
					returnData = DataKind.RT2_oct3;
					break;
				// Any kind not named above shares the color stored for LAF.
				default:
					returnData = DataKind.LAF;
					break;
			}

			return returnData;
		}

		#endregion

        #region property

		/// <summary>
		/// アイテムの取得数を取得します。(読み取り専用)
		/// </summary>
		public int Count {
			get { return this._Items.Count; }
		}

		/// <summary>
		/// 指定インデックスのアイテムを返します。
		/// </summary>
		public NX43RTSoundGradationItem this[int index] {
			// An index outside 0 to Count-1 throws ArgumentOutOfRangeException, as List<T> does.
			get { return this._Items[index]; }
			set { this._Items[index] = value; }
		}

		#endregion

        #region XMLファイルの読み込み
        /// <summary>
        /// XMLファイルの読込を行います。
        /// </summary>
        /// <param name="nav">XPathNavigatorオブジェクト</param>
        /// <param name="count">対象とする要素番号</param>
        public void LoadFromXML(XPathNavigator nav,int count)
        {
            // Each item swallows its own read failure, so a missing element still yields 52
            // entries holding default values. Only a failure in this loop itself, such as a null
            // navigator, leaves fewer entries.
            try
            {
				NX43RTSoundGradationItem item;
                // The element name is the prefix plus count+1 in two digits: count 0 gives
                // "SoundGradationData01", and count 9 gives "SoundGradationData10".
                string path = NodeSoundGradationData + string.Format("{0:D2}", count + 1);
				// Entries are appended without clearing, so a caller who wants a fresh set calls
				// Clear first. The same element is passed on every pass, and each item picks its
				// own child by i.
				for (int i = 0; i < NX43RTSoundGradationData.MaxColors; i++) 
                {
					item = new NX43RTSoundGradationItem();
					item.LoadFromXML(nav.SelectSingleNode(path),i);
					this._Items.Add(item);
				}
            }
            catch
            {
            }
        }
        #endregion

        #region XMLファイルへの書き込み
        /// <summary>
        /// XMLファイルへの書込を行います。
        /// </summary>
        /// <param name="xml">XmlDocumentオブジェクト</param>
        /// <param name="parentNode">XmlElementオブジェクト</param>
        /// <param name="count">対象とする要素番号</param>
        public void SaveToXML(XmlDocument xml, XmlElement parentNode, int count) 
        {
            // This uses the same naming as LoadFromXML, so a block saved with a given count
            // reloads with that same count.
            string path = NodeSoundGradationData + string.Format("{0:D2}", count + 1);
            XmlElement xElem = xml.CreateElement(path);

			// Every entry is written, not a fixed 52, and the children are numbered from 01 by
			// list position.
			for (int i = 0; i < this._Items.Count; i++) 
			{
				this._Items[i].SaveToXML(xml,xElem,i);
			}

            // The new element is attached to the parent only after all of its children are built.
            parentNode.AppendChild(xElem);
        }
        #endregion
    }
}
