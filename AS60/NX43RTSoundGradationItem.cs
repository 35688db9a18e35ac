/*
 * Represents one gradation entry: a color together with the data kind, addition kind and sound
 * channel it belongs to. It is stored as a pair of numbered XML child elements. SaveToXML writes
 * the color as a signed ARGB integer and the kind as "kind,channel" text, and LoadFromXML reads
 * both back. The addition kind is set only through the constructor or its property, because
 * neither XML method reads or writes it.
 */
namespace Drameza.ELVERIX.AS60 {
    #region using

    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.XPath;
    using System.Drawing;

    #endregion

    /// <summary>
    /// SoundGradationItemクラスです。
    /// 値の抽出を行う際に使用します。
    /// </summary>
    public class NX43RTSoundGradationItem {
		#region field

        private const string NodeGradationColor = "GradationColor";
        private const string NodeGradationKind = "GradationKind";

        /// <summary>
        /// These fields start as an empty color (ARGB 0) and each enum's zero value. An entry keeps
        /// them for any field that the XML does not set.
        /// </summary>
        private Color _Color = new Color();
		private DataKind _DataKind = new DataKind();
		private SoundChannelRT _SoundChannel = new SoundChannelRT();
		private DataAdditionKind _DataAdditionKind = new DataAdditionKind();
		
		#endregion

		#region constructor

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NX43RTSoundGradationItem() {
		}

		/// <summary>
		/// オーバーロードコンストラクタ
		/// </summary>
		/// <param name="setDatakind">DataKindを設定します。</param>
		/// <param name="setDataAdditionKind">DataAdditionKindを設定します。</param>
		/// <param name="channel">チャンネルを設定します。</param>
		/// <param name="setColor">色を設定します。</param>
		public NX43RTSoundGradationItem(DataKind setDatakind, 
										DataAdditionKind setDataAdditionKind, 
										SoundChannelRT channel,
										Color setColor) {
			this._DataKind = setDatakind;
			this._DataAdditionKind = setDataAdditionKind;
			this._SoundChannel = channel;
			this._Color = setColor;
		}

		#endregion

		#region property

		/// <summary>
		/// 色を取得または設定します。
		/// </summary>
		public Color Color {
			get { return this._Color; }
			set { this._Color =value; }
		}

        /// <summary>
        /// DataKindを取得または設定します。
        /// </summary>
		public DataKind DataKind {
			get { return this._DataKind; }
			set { this._DataKind = value; }
        }

        /// <summary>
        /// Channelを取得または設定します。
        /// </summary>
        public SoundChannelRT SoundChannel {
			get { return this._SoundChannel; }
			set { this._SoundChannel = value; }
        }

		/// <summary>
		/// DataAdditionを取得または設定します。
		/// </summary>
		public DataAdditionKind DataAdditionKind {
			get { return this._DataAdditionKind; }
			set { this._DataAdditionKind = value; }
		}	
	
		#endregion

        #region XMLファイルの読み込み
        /// <summary>
        /// XMLファイルの読込を行います。
        /// </summary>
        /// <param name="nav">XPathNavigatorオブジェクト</param>
        /// <param name="index">対象とする要素番号</param>
        public void LoadFromXML(XPathNavigator nav, int index) {
            try {
                SoundGradationItem item = new SoundGradationItem();

                // Index 0 reads the child "GradationColor01", and index 51 reads
                // "GradationColor52".
                string Path = NodeGradationColor + string.Format("{0:D2}", index + 1);
                 // ValueAsInt parses the element text as an int, and FromArgb takes alpha from the
                 // top byte, so -1 yields opaque white.
                 _Color = Color.FromArgb(nav.SelectSingleNode(Path).ValueAsInt);

                Path = NodeGradationKind + string.Format("{0:D2}", index + 1);
                // A missing child makes SelectSingleNode return null, and the resulting exception
                // is swallowed below, leaving the earlier fields already set.
                string str = nav.SelectSingleNode(Path).InnerXml;
                string[] list = str.Split(',');
                // The channel is the second field and the kind the first. Enum.Parse needs exact
                // member names, and text without a comma throws before either field changes. If
                // only the kind fails to parse, the channel has already been updated.
                this._SoundChannel = (SoundChannelRT)Enum.Parse(typeof(SoundChannelRT), list[1]);
                this._DataKind = (DataKind)Enum.Parse(typeof(DataKind), list[0]);

            }
            catch {
            }
        }
        #endregion

        #region XMLファイルへの書き込み
        /// <summary>
        /// XMLファイルへの書込を行います。
        /// </summary>
        /// <param name="xml">XmlDocumentオブジェクト</param>
        /// <param name="parentNode">XmlElementオブジェクト</param>
        /// <param name="index">対象とする要素番号</param>
        public void SaveToXML(XmlDocument xml, XmlElement parentNode, int index) {

            // 色情報
            string Path = NodeGradationColor + string.Format("{0:D2}", index + 1);
            XmlElement xElem = xml.CreateElement(Path);
            // ToArgb produces a signed int; for example, opaque white is written as -1, which the
            // FromArgb call in LoadFromXML turns back into the same color.
            XmlText xText = xml.CreateTextNode( _Color.ToArgb().ToString());

            xElem.AppendChild(xText);
            parentNode.AppendChild(xElem);


            // The kind must come before the channel here, because LoadFromXML reads index 0 of the
            // split as the kind and index 1 as the channel.
            string txtElem = _DataKind.ToString() + "," + _SoundChannel.ToString();

            Path = NodeGradationKind + string.Format("{0:D2}", index + 1);
            xElem = xml.CreateElement(Path);
            xText = xml.CreateTextNode(txtElem);
            xElem.AppendChild(xText);
            parentNode.AppendChild(xElem);

        }
        #endregion
    }
}
